/*
 * Shows the company name from the session's COMPANY entry in a side panel. ClearCompanySession
 * empties the company session cache, puts the company profile and its id back, and redirects to
 * the position title page.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


using Brilabex.Admin.Biz.Entity;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBex.CommonClasses;

namespace UI.Templates
{
	/// <summary>
	///		Summary description for CompanyHome_LeftPanel.
	/// </summary>
	public class CompanyHome_LeftPanel : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblCompanyName;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// When there is no COMPANY entry, the label keeps the text from the markup.
			if(null!=BrilaBexSession.GetCompanyItem("COMPANY",Session))
			{
				CompanyUsers compUser = (CompanyUsers)BrilaBexSession.GetCompanyItem("COMPANY",Session);
				if(null!=compUser)
				{
					lblCompanyName.Text = compUser.CompanyName;
				}
				else
				{
					lblCompanyName.Text="My Company";
				}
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		public void ClearCompanySession(object sender,EventArgs e)
		{
			
			
			// The profile is read before RemoveCompanyCache, which would otherwise remove it along
			// with the rest of the cache.
			object theCompany = BrilaBexSession.GetCompanyItem("COMPANY",Session);
			CompanyUsers copmaProfile=null;
			if(null!=theCompany)
			{
				try
				{
					copmaProfile =  (CompanyUsers)theCompany;
				}
				catch (Exception ex)
				{
					// A failed cast leaves the profile null, so the profile is not restored below.
					ErrorHandler.HandleError(ex);
				}
			}
			BrilaBexSession.RemoveCompanyCache(Session);
			if(null!=copmaProfile)
			{
				BrilaBexSession.SetCompanyItem("COMPANY",Session,copmaProfile);
				BrilaBexSession.SetCompanyItem("COMPANY_SID",Session,copmaProfile.CompanySid);
			}
			// Called without the second argument, Response.Redirect ends the response, so nothing
			// after this line runs.
			Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx");
			
			
		}
	}
}
