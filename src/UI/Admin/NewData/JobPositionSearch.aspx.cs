/*
 * Shows the category and subcategory chosen earlier in the session and sends the typed
 * job-position text to the position search results page. The text travels in Context.Items under
 * the key position. It survives Server.Transfer because the target page runs within the same
 * request.
 */
namespace UI.Admin.NewData
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Microsoft.ApplicationBlocks.Data;
    using Brilabex.Admin.Framework;

	/// <summary>
	///		Summary description for JobPositionSearch.
	/// </summary>
	public class JobPositionSearch : System.Web.UI.Page
	{
      
		protected System.Web.UI.WebControls.Label lblCategory;
        protected System.Web.UI.WebControls.Label lblSubcategory;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.TextBox txtJobposition;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected com.brilabex.template.MasterPage MPContainer;
        protected com.brilabex.template.ContentRegion body;
        protected System.Web.UI.WebControls.Label lblException;

		private void Page_Load(object sender, System.EventArgs e)
		{
            

            try
            {
                // If either session value is missing, ToString on null throws and the exception
                // goes to ErrorHandler. A missing category also skips setting the subcategory
                // label.
                lblCategory.Text = Session["category"].ToString();
                lblSubcategory.Text = Session["subcategory"].ToString();
 
            }
            catch (Exception an)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(an);
            }
		}

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            Context.Items.Add("position", txtJobposition.Text);
            // Server.Transfer ends this page's processing and runs the target in the same request;
            // empty text is passed as an empty string.
            Server.Transfer("~/UI/admin/newdata/PositionSearchResults.aspx");
        }
    }
}
