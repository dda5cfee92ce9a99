/*
 * Shows the job positions that match a name search and lets the user pick one. On first request it
 * runs the search procedure with the name the previous page put in Context.Items["position"]. It
 * then either binds the rows to a radio list or shows the no-records and back panels, and fills
 * the category labels from Session. Selecting a position transfers to the entry page with the
 * chosen name in Context.Items["jobposition"].
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using scirecdotnet.DataClasses.Admin;
using scirecdotnet.DataClasses.Admin.Parameters;

using BrilaBex.CommonClasses;
using com.brilabex.template;
using BrilaBex.UI.Templates;

namespace UI.Admin.NewData
{
	public class PositionSearchResults : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Label lblCategory;
		protected System.Web.UI.WebControls.Label lblSubcategory;
		protected System.Web.UI.WebControls.RadioButtonList rbtSearchresult;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button btnSelect;
		protected System.Web.UI.WebControls.Panel pnlButton;
		protected System.Web.UI.WebControls.Panel pnlNorecords;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Panel pnlBack;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.Label lblException;
		/// <summary>
		/// Filled by searchJobposition through its ref argument; it stays null if the search
		/// throws.
		/// </summary>
		protected System.Data.DataSet resultDS;
        

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			if (!IsPostBack)
			{
				try
				{
					searchJobposition(this.Context.Items["position"].ToString());
                    
                    // If the search failed, resultDS is null and this line throws, and the catch
                    // below shows the message in lblException.
                    if ((resultDS.Tables[0].Rows.Count <= 0))
                    {

                        this.pnlNorecords.Visible = true;
                        this.pnlBack.Visible = true;
                        this.pnlButton.Visible = false;
                    }
                    else
                    {
                      
                        this.rbtSearchresult.DataSource = resultDS;
                        // Uses whatever the first result column is named as the text field, so the
                        // procedure's first column must hold the position name.
                        this.rbtSearchresult.DataTextField = resultDS.Tables[0].Columns[0].ToString();
                        this.rbtSearchresult.DataBind();

                    }
				}
				catch(Exception ex)
				{
					lblException.Text = ex.Message;
				}
				// These lines sit outside the try, so the labels are set even after a search
				// error. A missing session key throws here.
				lblCategory.Text = Session["category"].ToString();
				lblSubcategory.Text = Session["subcategory"].ToString();

			}
		}
	
		private void btnSelect_Click(object sender, System.EventArgs e)
		{

			// Server.Transfer keeps the current request, so this Context.Items entry reaches the
			// target page, which a redirect would lose. With no selection, SelectedItem is null
			// and this line throws.
			this.Context.Items.Add("jobposition", this.rbtSearchresult.SelectedItem.Text);
			Server.Transfer("~/UI/admin/newdata/AddNewEntry2.aspx");
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{		 
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		/// <summary>
		/// Runs the search procedure with the given text and fills resultDS. Errors go to
		/// ErrorHandler and are not rethrown, so the caller has to check resultDS itself.
		/// </summary>
		protected void searchJobposition(string srchposition)
		{
			spSearchpositionname param = new spSearchpositionname(true);
			scirecdotnet.DataClasses.Admin.StoredProcedures.spSearchpositionname  sproc =  new scirecdotnet.DataClasses.Admin.StoredProcedures.spSearchpositionname(true);

            try
            {
				
                param.SetUpConnection("");
				param.Param_positionname = srchposition;
                sproc.Execute(ref param, ref resultDS);
            }
			catch (SqlException sqlSaveEx)
			{
				//Handling errors
				ErrorHandler.HandleError(sqlSaveEx);
			}
			catch (Exception generalSaveEx)
			{
				//Handling general errors
				ErrorHandler.HandleError(generalSaveEx);
			}
			finally
			{
				//Destroying the sql objects if they are not null
				if (param != null)
				{
					if (param.SqlConnection != null)
					{
						param.SqlConnection.Close();
					}
				}
				if (sproc != null)
				{
					if (sproc.Connection != null)
					{
						sproc.Connection.Close();
					}
				}
			}
		}
	}
}
