/*
 * Confirmation page whose logic lives in ClearCompanySession: that method resets the company's
 * session data while keeping the signed-in company object, then sends the user to the
 * position-title page to start a new job.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;

namespace BrilaBex.UI.Company
{
	/// <summary>
	/// Summary description for ConfirmInfo.
	/// </summary>
	public class ConfirmInfo : System.Web.UI.Page
	{
		protected global::com.brilabex.template.MasterPage MPContainer;
		protected global::com.brilabex.template.ContentRegion title;
		protected global::System.Web.UI.WebControls.Localize resources2;
		protected global::com.brilabex.template.ContentRegion leftpanel;
		protected global::BrilaBex.UI.Templates.CompanyTempNav ResumeBuilder_LeftPanel1;

		
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		
		#region Web Form Designer generated code
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		/// <summary>
		/// COMPANY is read before RemoveCompanyCache because the clear would drop it; afterwards it
		/// is put back together with its CompanySid. If the stored object is not a CompanyUsers,
		/// the failed cast is handled and the session is cleared without restoring it.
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

			// This overload ends the response right away, so no code after it runs.
			Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx");
		}
	}
}
