/*
 * Left navigation panel for company pages. On the first load it shows the company name from
 * session and stores pageName in session as the current page title. The arrow fields and pageName
 * are public so a hosting page can set them.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BrilaBex.CommonClasses;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using Brilabex.Admin.Biz.Entity;


namespace UI.Templates
{
	/// <summary>
	///		Summary description for CompanyMain_LeftPanel.
	/// </summary>
	public class CompanyMain_LeftPanel : System.Web.UI.UserControl
	{
		public string arrowHome;
		public string arrowJobTitle;
		public string arrowOranisationAttributes;
		public string arrowReportingStruct;
		public string arrowJobObjective;
		public string arrowJobResponsibility;
		public string arrowProfessionalExperience;
		public string arrowWinningAttributes;
		public string arrowPersonalCharacter;
		public string arrowFormalQualifications;
		public string arrowProgressionProspects;
		public string arrowCompensation;
		public string arrowPublishing;
		public string arrowCompanySummary;
		protected System.Web.UI.WebControls.Label lblCompanyName;
		public string arrowShortJob;

		/// <summary>
		/// Must be set before Load for it to be stored as the current page title.
		/// </summary>
		public string pageName;


		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{

				// With no company in session, the label keeps its markup text.
				if(null != BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session))
				{
					CompanyUsers company = (CompanyUsers)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
					if(null !=  company)
					{
						lblCompanyName.Text = company.CompanyName;
					}
					else
					{
						lblCompanyName.Text = "My Company";
					}
				}

				// A null or empty pageName leaves any earlier currentPageTitle in session
				// unchanged.
				if(pageName != null && pageName.Length>0)
				{
					Session["currentPageTitle"]=pageName;
				}
			}

		}

		private void ShowNode()
		{
			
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
