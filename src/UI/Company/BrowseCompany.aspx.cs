using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

namespace UI.Company
{
	/// <summary>
	/// Summary description for BrowseCompany.
	/// </summary>
	public class BrowseCompany : System.Web.UI.Page
	{	
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion title;
		protected System.Web.UI.WebControls.Localize resources2;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected BrilaBex.UI.Templates.CompanyTempNav ResumeBuilder_LeftPanel1;
		protected System.Web.UI.HtmlControls.HtmlAnchor A1;
		protected System.Web.UI.HtmlControls.HtmlAnchor A2;
		protected System.Web.UI.WebControls.Label lblTTlJob;
		protected System.Web.UI.WebControls.Label lblTTlClosedJob;
		protected System.Web.UI.WebControls.Label lblCompanyName;

		#region Private Methods

		private void Page_Load(object sender, System.EventArgs e)
		{
            if (!IsPostBack)
            {
                PopulateCompanyInformation();
            }
		}

        /// <summary>
        /// To handle an event Index Link click. event is trapped by the CompanyMenu Control
        /// Redirects to this page after clearing the Company Object in session
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ClearCompanySession(object sender, EventArgs e)
        {
            object objCompany = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
            CompanyUsers companyUser = null;
            if (null != objCompany)
            {
                try
                {
                    companyUser = (CompanyUsers)objCompany;
                }
                catch (Exception exc)
                {
                    ErrorHandler.HandleError(exc);
                }
            }

            // Clearing the cache also removes COMPANY and COMPANY_SID, hence the restore below.
            BrilaBexCommonSession.BrilaBexSession.RemoveCompanyCache(Session);

            if (null != companyUser)
            {
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY", Session, companyUser);
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY_SID", Session, companyUser.CompanySid);
            }
            // This overload ends the response, so nothing after it runs.
            Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx");
        }

        private void PopulateCompanyInformation()
        {
        }

		#endregion
        private static readonly int ERROR = 1;
        private static readonly int OK = 0;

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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
	}
}
