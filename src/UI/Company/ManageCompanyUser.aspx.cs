/*
 * Page hosting two BrowseUsers controls for a company. ClearCompanySession resets the company's
 * session data while keeping the company object, then restarts at the position-title page.
 * btnDelete_Click asks moduleBrowseCompany to delete its selected rows. Page_Load calls
 * PopulateCompanyInformation only on first load.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;


using Microsoft.ApplicationBlocks.Data;

using Brilabex.Admin.Biz.Entity;

using BrilaBex.CommonClasses;



namespace UI.Company
{
	/// <summary>
	/// Summary description for ManageCompanyUser.
	/// </summary>

	public class ManageCompanyUser : System.Web.UI.Page
	{

		private static readonly int ERROR = 1;
		private static readonly int OK = 0;

		protected global::com.brilabex.template.MasterPage MPContainer;
		protected global::com.brilabex.template.ContentRegion title;
		protected System.Web.UI.WebControls.Localize resources1;
		protected global::com.brilabex.template.ContentRegion leftpanel;
		protected global::BrilaBex.UI.Templates.CompanyTempNav ResumeBuilder_LeftPanel1;
		protected System.Web.UI.WebControls.Localize Localize1;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Label lblException;
		protected global::UI.UserControls.BrowseUsers moduleBrowseUsers;
		protected System.Web.UI.HtmlControls.HtmlAnchor A1;
		protected System.Web.UI.HtmlControls.HtmlAnchor A2;
		protected System.Web.UI.WebControls.Label lblTTlJob;
		protected System.Web.UI.WebControls.Label lblTTlClosedJob;
		protected System.Web.UI.WebControls.Label lblCompanyName;
		protected global::UI.UserControls.BrowseUsers moduleBrowseCompany;
	


		private void Page_Load(object sender, System.EventArgs e)
		{
					
			if(!IsPostBack)
			{


				PopulateCompanyInformation();
				
			}

		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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
			this.Load += new System.EventHandler(Page_Load);
		}
		#endregion



		/// <summary>
		/// COMPANY is saved before RemoveCompanyCache wipes the company data, then restored with
		/// its CompanySid. A stored object of another type is handled as an error and is not
		/// restored.
		/// </summary>
		public void ClearCompanySession(Object sender, System.EventArgs e)
		{
			// are we editing?
			object oCompany = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY",Session);

			CompanyUsers objCompany=null;
										
			if(null != oCompany)
			{
				try
				{
					objCompany = (CompanyUsers) oCompany;

				}
				catch(Exception ex)
				{						
					ErrorHandler.HandleError(ex);

				}
			}

			BrilaBexCommonSession.BrilaBexSession.RemoveCompanyCache(Session);



			if(null != objCompany)
			{
				BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY",Session,objCompany);
				BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY_SID",Session,objCompany.CompanySid);
			}

			// The single-argument Redirect ends the response immediately.
			Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx");
		}


		private void PopulateCompanyInformation()
		{

			
		}



		
		public void btnDelete_Click(object sender, System.EventArgs e)
		{
			// Passed by ref, so DeleteSelected can fill this table or replace it with its own.
			System.Collections.Hashtable result = new System.Collections.Hashtable();

			if(moduleBrowseCompany.DeleteSelected(ref result))
			{
			}
		}

	}
}
