/*
 * Lists the job positions that match a search term as radio buttons and passes the chosen one to
 * the job-position edit page. The term arrives in Context.Items under position1, which lasts only
 * for the current request. It is therefore present only when another page set it before
 * transferring here; otherwise the search runs with an empty string. The search itself is borrowed
 * from PositionSearchResults through the nested subclass. The option query value picks which
 * heading panel shows and which edit-page variant receives the selection.
 */
namespace UI.Admin.ManageData
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Microsoft.ApplicationBlocks.Data;
    using System.Data.SqlClient;
    using BrilaBex.CommonClasses; 

	/// <summary>
	///		Summary description for JobPositionSearchResult.
	/// </summary>
    public class JobPositionSearchResult : System.Web.UI.Page
    {
      
		protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.RadioButtonList rbtSearchresult;
        protected System.Web.UI.WebControls.Panel pnlSearchresult;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Button btnSelect;
        protected System.Web.UI.WebControls.Panel pnlButton;
        protected System.Web.UI.WebControls.HyperLink HyperLink1;
        protected System.Web.UI.WebControls.Panel pnlNorecords;
        protected System.Web.UI.WebControls.Label lblException;

        private DataSet resultDataSet;
        protected System.Data.DataSet resultDS;

        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected com.brilabex.template.MasterPage MPContainer;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
            panelSelector();

            if (this.Context.Items["position1"] != null)
            {
                // The search runs on every request, postbacks included, but its result is bound
                // only on the first load.
                resultDataSet = new searchResultInherit().searchResult(this.Context.Items["position1"].ToString());
            }
            else
            {
                resultDataSet = new searchResultInherit().searchResult("");
            }
			
			if (!IsPostBack)
			{
				//If there is no result found, display error message
				if (resultDataSet.Tables[0].Rows.Count <= 0 )
				{
					pnlSearchresult.Visible =false; 
					pnlButton.Visible =false;
                    pnlNorecords.Visible = true;
				}
				else 
				{
					rbtSearchresult.DataSource = resultDataSet;
					// Columns[0].ToString() yields the first column's name, so each radio item
					// shows that column's value.
					rbtSearchresult.DataTextField=resultDataSet.Tables[0].Columns[0].ToString() ;
				rbtSearchresult.DataBind();
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);                
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnSelect_Click(object sender, System.EventArgs e)
		{

            if (Page.IsValid)
            {
                 //Check if the rbtSearchresult has a selection that has been checked.
				if(rbtSearchresult.SelectedIndex > -1)
				{
                    // Server.Transfer keeps the same HttpContext, so JobPositionEdit can read
                    // jobposition from Context.Items. With no selection, nothing is added.
                    Context.Items.Add("jobposition",rbtSearchresult.SelectedItem.Text);
                }

                // Only the exact value Response picks the first edit variant; any other value, or
                // none, goes to the achivement variant.
                if (Request.QueryString["option"] == "Response")
                {
                    Server.Transfer("~/UI/admin/ManageData/JobPositionEdit.aspx?option=Respose");
                }
                else
                {
                    Server.Transfer("~/UI/admin/ManageData/JobPositionEdit.aspx?option=achivement");
                }
            }
		}

        private void panelSelector()
        {
            // Panel1 shows only for option=achivement; every other value, including a missing
            // option, shows Panel2.
            if (Request.QueryString["option"] == "achivement")
            {
                Panel1.Visible = true;
            }
            else
            {
                Panel2.Visible = true;
            }
        }

        public class searchResultInherit :UI.Admin.NewData.PositionSearchResults
        {
            //This function will perform the search for the matching records in the database
            public DataSet searchResult(string jobposition)
            {
                this.searchJobposition(jobposition);
                // resultDS resolves to the member inherited from PositionSearchResults and is read
                // after searchJobposition has run.
                return resultDS;
            }

        }
    }

}
