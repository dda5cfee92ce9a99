namespace UI.Candidate.ResumeBuilder.ProfessionalExperience
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Gensx.Web.UI;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Candidate;
	using BrilaBex.CommonClasses;
	using BrilaBex.DBUtils;


	/// <summary>
	/// Summary description for ExperienceSummary.
	/// </summary>
	public class ExperienceSummary : System.Web.UI.Page
	{
		protected Gensx.Web.UI.TabStrip ExpTabs;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected com.brilabex.template.MasterPage MPContainer;
		protected Gensx.Web.UI.TabStrip ExpJobs;
		protected BrilaBex.UI.Candidate.ProExperienceSummary ExperienceSummary1;
		protected System.Web.UI.WebControls.Button btnDelete;

		private void Page_Load(object sender, System.EventArgs e)
		{
			string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();

			BrilaBex.UI.Candidate.BaseCandidate baseCandidate = new BrilaBex.UI.Candidate.BaseCandidate();
			baseCandidate.ShowHelp("CANDIDATE_PROF_EXPERIENCE", this);

			//Get GenDate Current Prof Exp Sid
			int GenexpSid = 0;
			int expSid = 0;
			bool deleteExp = false;
			// GetExpSid fills all three outputs. BuildExpJobTabs can change both sids through ref,
			// so the expSid tested below is the value after building the tabs.
			Services.GetExpSid(out GenexpSid, out expSid, out deleteExp);

			//Get Candidate Sid

			object itmCandidateSid = BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session);
			// With no candidate in session the page stops here, and neither tab strip is filled.
			if (null == itmCandidateSid) return;

			string strTabJobXml = Services.BuildExpJobTabs(itmCandidateSid.ToString(),ref GenexpSid, ref expSid, deleteExp,"",lingo);
			ExpJobs.XmlTabData = strTabJobXml;
						
			// TabStrip Data
			ExpTabs.XmlTabData = BuildXmlTabData();

			// Height Styles
			ExpJobs.ColorScheme =TabColorType.GrayTabs;
			ExpTabs.ColorScheme = TabColorType.BlueTabs;

			//grenerate job exp summaryfor 2 scenarios:
			//page first visit by candidate, no data, don't show
			//or page returns from delete step, do genareta summary if there are remaining jobs
			
			if (!IsPostBack && expSid > 0)
			{
				//Generate Summary if There are Remaining  Jobs		
				CandidateProExperience objCandidateProExp = CandidateDBUtil.RetrieveCandidateProExperienceByPK(expSid, lingo);

				// The summary control and Session CANDIDATE_EXP_SID are set only on a first load
				// with a record found. btnDelete_Click reads that session value.
				if (null != objCandidateProExp)
				{
					// The record fetched by key lacks its child lists and place names, so each is
					// loaded separately before the summary control receives it.
					objCandidateProExp.achievements = CandidateDBUtil.RetrieveCanProExpAchievements(objCandidateProExp.Sid, lingo);

					objCandidateProExp.responsibilities = CandidateDBUtil.RetrieveCanProExpResponsibilities(objCandidateProExp.Sid, lingo);
					objCandidateProExp.winningAttributes = CandidateDBUtil.RetrieveCandidateWinningAttributesForCanExp(objCandidateProExp.Sid, lingo);
					// A sid of 0 or less means no place is stored, so the lookup is skipped and
					// the name field keeps its current value.
					if(objCandidateProExp.hiringProvinceSid > 0)
					{
						objCandidateProExp.hiringDeptProvince = GeneralDBUtil.GetProvinceName(objCandidateProExp.hiringProvinceSid);
					}
					
					if(objCandidateProExp.hiringCountrySid > 0)
					{
						objCandidateProExp.hiringDeptCounrty = GeneralDBUtil.GetCountryName(objCandidateProExp.hiringCountrySid);
					}
					
					if(objCandidateProExp.parentCoProvinceSid > 0)
					{
						objCandidateProExp.parentCompanyProvince = GeneralDBUtil.GetProvinceName(objCandidateProExp.parentCoProvinceSid);
					}
					
					if(objCandidateProExp.parentCoCountrySid > 0)
					{
						objCandidateProExp.parentCompanyCountry = GeneralDBUtil.GetCountryName(objCandidateProExp.parentCoCountrySid);
					}
					 

					 //Generate Summary if it is loaded first time
					
					ExperienceSummary1.objCandidateProExp = objCandidateProExp;


					//Update Session with Exp Sid, in case of possible delete Exp Process
					Session["CANDIDATE_EXP_SID"] = expSid.ToString();
				}
			}			
		}


		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			int expSid = 0;

			try
			{
				//revert back to the last added
				string strExpSid = Session["CANDIDATE_EXP_SID"].ToString();

				// A non-numeric value leaves expSid at 0, so nothing is deleted but the redirect
				// still runs.
				if (GeneralUtil.IsNumeric(strExpSid))
					expSid = Convert.ToInt32(strExpSid);


				if (expSid > 0)
				{
					// DeleteExp handles its own exceptions, so a failed delete still redirects.
					DeleteExp(Convert.ToInt32(expSid));
				}
				//redirect to job title in details
				Response.Redirect("ExperienceTitle.aspx?AddNew=1", false);

			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Tab ids go from 02 to 04. Every label comes from local resources, and a missing key
		/// throws on ToString.
		/// </summary>
		private string BuildXmlTabData()
		{
			string strXmlTabData = "";

			strXmlTabData = "<TabStrip>" +
				"<TabRow level='ExperienceHistory'>" +
				"<Tab id='01' text='" + GetLocalResourceObject("summary.Text").ToString() + "' navigateUrl='#' isSelected='true' ></Tab>" +
				"<Tab id='02' text='" + GetLocalResourceObject("jobTitle.Text").ToString() + "' navigateUrl='ExperienceTitle.aspx' isSelected='false'></Tab>" +			
				"<Tab id='04' text='" + GetLocalResourceObject("comanyInfo.Text").ToString() + "' navigateUrl='ExperienceCompany.aspx' isSelected='false' ></Tab>" +
				"<Tab id='05' text='" + GetLocalResourceObject("details.Text").ToString() + "' navigateUrl='ExperienceDetails.aspx' isSelected='false' ></Tab>" +
				"</TabRow>" +
				"</TabStrip>";

			return strXmlTabData;
		}
		#endregion
		/// <summary>
		/// Exceptions are passed to ErrorHandler and not rethrown, so callers cannot tell whether
		/// the delete succeeded.
		/// </summary>
		public void DeleteExp(int expSid)
		{
			try
			{
				CandidateDBUtil.DeleteCandidateProExperience(expSid);
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
	}
}
