/*
 * Runs the candidate page where one employment-history entry gets its job title and job matrix
 * selection. On first load, Page_Load builds the two tab strips and fills the form from the record
 * named by Brilabex.Candidate.Services.GetExpSid. It also stores that record's id and tab index in
 * Session. On Next, the validators must pass, and CustomValidator needs a matrix that resolves to
 * a non-zero id. Save then inserts or updates the record using those Session keys and marks the
 * "Employment History" step complete, and the user is redirected only if saving raised no error.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using BrilaBex.BusinessRules;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Entity.Common;

using Gensx.Web.UI;
namespace BrilaBex.UI.Candidate
{
	/// <summary>
	/// The ICandidate members are empty or return null, so the page does its own loading and saving
	/// in Page_Load and Save.
	/// </summary>
	public class ExperienceTitle : BaseCandidate, BrilaBex.Interfaces.ICandidate, BrilaBex.Interfaces.INavMenu
	{
		#region Web Form Designer generated code

        /// <summary>
        /// Set from the tab index only during a first load; on postbacks it stays 0 and ExpSubIx
        /// falls back to Session.
        /// </summary>
        private Int32 expsubix = 0;
        private bool saveFailed = false;
        /// <summary>
        /// Example: with expsubix at 0 and Session["CANDIDATE_EXP_SUB"] of "3" this returns 3; a
        /// missing or non-numeric value such as "abc" gives 0.
        /// </summary>
        public int ExpSubIx { // This is to pass a value from server to client
            get {
                Int32 rt = 0;
                if ( expsubix == 0 ) {
                    if ( Session["CANDIDATE_EXP_SUB"] != null ) {
                        String strExpSubId = Session["CANDIDATE_EXP_SUB"].ToString();
                        if ( strExpSubId.Length > 0 && GeneralUtil.IsNumeric( strExpSubId ) )
                            rt = Convert.ToInt32( strExpSubId );
                    }
                } else
                    rt = expsubix;
                return rt;
            }
        }

        /// <summary>
        /// Returns the AdvancedResumeStepRewards of the first row the lookup returns, or 0 when it
        /// returns no rows.
        /// </summary>
        private Int32 GetAdvancedResumeStep_Reward(Int32 CandidateSid, String AdvancedResumeStep, String rtpNameKeyWord) {
            Int32 intRt = 0;
            ArrayList list = BrilaBex.DBUtils.CandidateDBUtil.GetAdvancedResumeStep_SingleReward(CandidateSid, AdvancedResumeStep, rtpNameKeyWord);
            if ( list.Count > 0 ) {
                ResumeRewards objReward = (ResumeRewards)list[0];
                intRt = objReward.AdvancedResumeStepRewards;
            }
            return intRt;
        }
        public Boolean ResReward_Override { get { return true; } }
        /// <summary>
        /// For sub-index 0 or 1 the reward lookup is skipped because reKeyWord is "NORTP", so the
        /// result is 0; for 2 or more it is also 0.
        /// </summary>
        public Int32 ResReward_CurrPage {
            get {
                if ( this.ExpSubIx < 2 ) {
                    Int32 intRt = 0;
                    String AdvancedResumeStep = "Employment History", reKeyWord= "NORTP"; // This is never changed!
                    if ( reKeyWord != "NORTP" ) intRt = this.GetAdvancedResumeStep_Reward(0, AdvancedResumeStep, reKeyWord);
                    return intRt;
                } else return 0;
            }
        }
        /// <summary>
        /// Same shape as ResReward_CurrPage but for the "Company Information" step, and it yields 0
        /// in both branches as written.
        /// </summary>
        public Int32 ResReward_NextPage {
            get {
                if ( this.ExpSubIx < 2 ) {
                    Int32 intRt = 0;
                    String AdvancedResumeStep = "Company Information", reKeyWord = "NORTP"; // This is never changed!
                    if ( reKeyWord != "NORTP" ) intRt = this.GetAdvancedResumeStep_Reward(0, AdvancedResumeStep, reKeyWord);
                    return intRt;
                } else return 0;
            }
        } 

		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;        
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected System.Web.UI.WebControls.TextBox txtJobTitle;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.HtmlControls.HtmlTable Table1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected Gensx.Web.UI.TabStrip ExpJobs;
		protected Gensx.Web.UI.TabStrip ExpTabs;
		
		protected Brilabex.UserControls.Common.JobMatrixSelect JobMatrixSelect1;
		protected System.Web.UI.WebControls.Panel uploadedResumeTips;
		protected System.Web.UI.WebControls.Panel noUploadedResumeTips;
		protected System.Web.UI.WebControls.Panel uploadedResumeDelete;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator;
		protected System.Web.UI.WebControls.PlaceHolder plhRewardTxt;

        #region ICandidate Members

        public void BuildGUIFromEntity(BaseBusinessObject objBusinessObject, string lingo) { }

        public void BuildEntityFromGUI(BaseBusinessObject objBusinessObject, string lingo) { }

        public void CreateEntity(BaseBusinessObject objBusinessObject, string lingo) { }

        public void UpdateEntity(BaseBusinessObject objBusinessObject, string lingo) { }

        public void DeleteEntity(int iPrimaryKey) { }

        public ArrayList RetriveEntityByCandidateId(int iCandidateSid, string lingo) { return null; }

        public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey, string lingo) { return null; }

        #endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			string lingo=GetGlobalResourceObject("Resources","Lingo").ToString();
			try
			{

                this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext"); // For server-side prc'ing by client Java, which uses this as a flag

				// Shows the help entry for this page through the base page's ShowHelp.
				ShowHelp("CANDIDATE_PROF_EXP_TITLE",this); //incident #3453				

                // Cleared on every request so a message from an earlier postback is not shown
                // again.
                lblMessage.Text = "";    // Incident#:3393
				object objUploadedResume;
				objUploadedResume = Request.QueryString["UploadedResume"];
				// The UploadedResume query value picks the tip panel: "0" shows the no-upload
				// tips, "1" the upload tips, "2" the delete notice, and any other value hides all
				// three.
				if(objUploadedResume != null)
				{
					if(objUploadedResume.ToString() == "0")
					{
						noUploadedResumeTips.Visible   = true;
						uploadedResumeTips.Visible     = false;
						uploadedResumeDelete.Visible   = false;
					}
					else if(objUploadedResume.ToString() == "1")
					{
						uploadedResumeTips.Visible     = true;
						noUploadedResumeTips.Visible   = false;
						uploadedResumeDelete.Visible   = false;
					}
					else if(objUploadedResume.ToString() == "2")
					{
						uploadedResumeDelete.Visible    = true;
						uploadedResumeTips.Visible      = false;
						noUploadedResumeTips.Visible    = false;
					}
					else 
					{
						uploadedResumeTips.Visible      = false;
						noUploadedResumeTips.Visible    = false;
						uploadedResumeDelete.Visible    = false;
					}
				}
				else
				{
					// When the query value is absent, only two panels are hidden;
					// uploadedResumeDelete keeps whatever visibility the markup gives it.
					uploadedResumeTips.Visible   = false;
					noUploadedResumeTips.Visible = false;
				}
				int tabIndex=0;
				int recordId=0;
				bool isNew=false;
				// Supplies the tab index, record id and new-entry flag that the first load uses to
				// build the job tabs and choose a record.
				Brilabex.Candidate.Services.GetExpSid(out tabIndex,out recordId,out isNew);
				object objCandSid=BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session);
				// Without a candidate in session, the page stops here, before the suggest-matrix
				// startup script is registered.
				if(objCandSid==null)
					return;						
				if (!IsPostBack)
				{
					string strText=GetGlobalResourceObject("Resources","tabAddNew").ToString();
					// tabIndex and recordId are passed by ref, so the tab builder can change which
					// tab and record are treated as current before they are used below.
					ExpJobs.XmlTabData = Brilabex.Candidate.Services.BuildExpJobTabs(objCandSid.ToString(),ref tabIndex,ref recordId,isNew,strText,GetGlobalResourceObject("Resources","Lingo").ToString());
					expsubix = tabIndex;
					ExpTabs.XmlTabData = BuildXmlTabData();
					ExpJobs.ColorScheme = TabColorType.Beveled;
					ExpTabs.ColorScheme = TabColorType.Golden;
					// A positive recordId means an existing entry: its title is shown, and the
					// matrix comes either from its saved JobMatrixSID or from the candidate's job
					// function and industry.
					if (recordId > 0)
					{
						CandidateProExperience objResume = CandidateDBUtil.RetrieveCandidateProExperienceByPK(recordId, lingo);
						txtJobTitle.Text = objResume.positionName;
						if (objResume.JobMatrixSID > 0)
						{
							BuildJobMatrixUI(objResume.JobMatrixSID);
						}
						else
						{
							BuildMatrixJobFunctionAndIndustry(Convert.ToInt32(objCandSid));
						}
						// Save and ExpSubIx read these keys on later postbacks, so they must match
						// the record loaded here.
						Session["CANDIDATE_EXP_SID"]=recordId.ToString();
						Session["CANDIDATE_EXP_SUB"]=tabIndex.ToString();
					}
                    this.plhRewardTxt.Visible = false;
				}
				else
				{
					// On postback the typed title is passed to a position-name lookup, and the
					// returned list is not read.
					ArrayList list = CandidateDBUtil.RetrieveCandidatePositionName(txtJobTitle.Text, lingo);
				}
				// Registered on every request that gets this far, so the matrix suggest pop-up
				// script is present after postbacks as well.
				String sJScript = GeneralUtil.createSuggestMatrixPopUp("JobMatrixSelect1");
				this.Page.ClientScript.RegisterStartupScript(this.GetType(),"StartUp",sJScript,false);
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		private string BuildXmlTabData()
		{
			string tabStr="";
			// A new entry (Session["IsNew"] true) gets only the job title tab. Otherwise the strip
			// has four tabs, ids 01, 02, 04 and 05, with the job title tab (02) selected.
			if(Session["IsNew"]!=null && (bool)Session["IsNew"])
			{
				tabStr	= "<TabStrip>"
					+   "<TabRow level='ExperienceHistory'>"
					+   "<Tab id='02' text='" +  this.GetLocalResourceObject("jobTitle2.Text").ToString() + "' navigateUrl='#' isSelected='true'></Tab>"   					
					+   "</TabRow>"
					+   "</TabStrip>";  
			}
			else
			{
				tabStr	= "<TabStrip>"
					+   "<TabRow level='ExperienceHistory'>"
					+   "<Tab id='01' text='" + this.GetLocalResourceObject("summary.Text").ToString() + "' navigateUrl='ExperienceSummary.aspx' isSelected='false' ></Tab>"   					
					+   "<Tab id='02' text='" + this.GetLocalResourceObject("jobTitle2.Text").ToString() +"' navigateUrl='#' isSelected='true'></Tab>"
					+   "<Tab id='04' text='" + this.GetLocalResourceObject("comanyInfo.Text").ToString() + "' navigateUrl='ExperienceCompany.aspx' isSelected='false' ></Tab>"
					+   "<Tab id='05' text='" + this.GetLocalResourceObject("details.Text").ToString() +"' navigateUrl='ExperienceDetails.aspx' isSelected='false' ></Tab>"
					+   "</TabRow>"
					+   "</TabStrip>";  
			}
			return tabStr;
		}

		/// <summary>
		/// Loads the entry named by Session["CANDIDATE_EXP_SID"], or starts a new one when that is
		/// missing or not numeric. It then inserts or updates the entry and marks the "Employment
		/// History" step as done. Errors go to ErrorHandler and are not rethrown; saveFailed is set
		/// so btnNext_Click stays on the page when saving fails.
		/// </summary>
		private void Save()
		{
			int sid=0;
			CandidateProExperience  objResume=null;
			string lingo=GetGlobalResourceObject("Resources","Lingo").ToString();
			try
			{
				if(Session["CANDIDATE_EXP_SID"]!=null)
				{
					// sid stays 0 for a missing, empty or non-numeric id, which makes Save start a
					// new CandidateProExperience.
					string strId=Session["CANDIDATE_EXP_SID"].ToString();
					if(strId!=null && strId.Length>0 && GeneralUtil.IsNumeric(strId))
						sid=Convert.ToInt32(strId);
				}
				if(sid>0)
				{
					objResume=CandidateDBUtil.RetrieveCandidateProExperienceByPK(sid, lingo);
				}
				else
				{
					objResume=new CandidateProExperience();
				}

				objResume.positionName=txtJobTitle.Text;
				// Convert.ToInt32 of a null object gives 0, so a missing candidate id is stored as
				// 0 rather than throwing.
				objResume.candidateSid= Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));

                    objResume.JobMatrixSID = GetJobMatrixSid();

				// A missing IsNew flag counts as new. After the insert, the new id and IsNew=false
				// are stored so a later save on this page updates instead of inserting again.
				if(Session["IsNew"]==null || (bool)Session["IsNew"])
				{					
					objResume=CandidateDBUtil.InsertCandidateProExperience(objResume);
					// Stored as an int, while Page_Load stores a string; Save reads it with
					// ToString, so either form parses.
					Session["CANDIDATE_EXP_SID"]=objResume.Sid;
					Session["IsNew"]=false;
				}
				else
				{
                    // Incident#:7631
                    objResume.Sid = sid;
					CandidateDBUtil.UpdateCandidateProExperience(objResume,lingo);
				}

                // Incident#:7631-changes done for Advanced_Resume_Progress_Bar
                CommonClasses.RetrieveCandidateInfo rci = new CommonClasses.RetrieveCandidateInfo(Session);
                // The step record uses the candidate id from RetrieveCandidateInfo, not the one
                // read into objResume above.
                int iCandidateSid = rci.RetrieveCandidateSid();
                AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(iCandidateSid, "Employment History", true, objResume.Sid, lingo);
			}
			catch(Exception ex)
			{
				saveFailed = true;
				ErrorHandler.HandleError(ex);
			}
		}


		/// <summary>
		/// Build the Job Matrix UI with existing JobMatrix data.
		/// The matrix UI control will use the jobMatrixSID to load the existing data from DB then and Build the UI.
		/// Here the Matrix UI control will merely accept the jobMatrix Entity object which he constructs from DB                 
		/// </summary>
		/// <param name="jobMatrixSID"></param>
		private void BuildJobMatrixUI(Int32 jobMatrixSID)
		{
			// A non-positive id or a null result from the service leaves the control's
			// in_JobMatrix unchanged.
			JobMatrix jobMatrixFromDB = null;
			if (jobMatrixSID > 0)
			{
				jobMatrixFromDB = JobMatrixService.GetJobMatrixDataSet(jobMatrixSID);
			}

			if (jobMatrixFromDB != null)
			{
				JobMatrixSelect1.in_JobMatrix = jobMatrixFromDB;
			}
		}


		/// <summary>
		/// Build the Job Matrix UI with existing job function and industry selected in
		/// Candidate's Qualification Work Section
		/// </summary>
		/// <param name="candidateSid"></param>
		private void BuildMatrixJobFunctionAndIndustry(Int32 candidateSid)
		{
			// Used when the loaded entry has no saved matrix, so the control starts from the
			// candidate's qualification choices.
			JobMatrixSelect1.jobFunctionAndIndustry = CandidateDBUtil.GetCandidateJobFunctionAndIndustry(candidateSid);
		}
		
		#endregion Web Form Designer generated code

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the Load, Click and ServerValidate
			// handlers are attached before those events fire.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.CustomValidator.ServerValidate += new ServerValidateEventHandler(CustomValidator_ServerValidate);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Page.IsValid covers the required title field and CustomValidator, so a missing
			// matrix blocks saving.
			if (Page.IsValid)
			{
				Save();
				// Response.Redirect with false does not end the response, so the rest of the page
				// lifecycle still runs after this call.
				if (!saveFailed)
					Response.Redirect("ExperienceCompany.aspx", false);
			}
		}

		private Int32 GetJobMatrixSid()
		{
			Int32 jobMatrixSid = 0;
			// Only the four matrix fields are copied into a new JobMatrix; the id is read back
			// from the same object after GeneralDBUtil.GetJobMatrixSid.
			JobMatrix jobMatrix = new JobMatrix();
			// With no control or no out_JobMatrix, the result is 0, which CustomValidator treats
			// as invalid.
			if (JobMatrixSelect1 != null && null != JobMatrixSelect1.out_JobMatrix)
			{
				jobMatrix.BusinessFunctionSid	= JobMatrixSelect1.out_JobMatrix.BusinessFunctionSid;
				jobMatrix.LevelSid				= JobMatrixSelect1.out_JobMatrix.LevelSid;
				jobMatrix.ManagementFunctionSid = JobMatrixSelect1.out_JobMatrix.ManagementFunctionSid;
				jobMatrix.IndustrySid			= JobMatrixSelect1.out_JobMatrix.IndustrySid;

				GeneralDBUtil.GetJobMatrixSid(jobMatrix);
				jobMatrixSid = jobMatrix.Sid;
			}

			return jobMatrixSid;
		}


		private void CustomValidator_ServerValidate(object source, ServerValidateEventArgs args)
		{
			// args.IsValid is only ever set to false here, so a non-zero matrix id leaves it
			// valid. The lookup runs again inside Save on the same click.
			if (GetJobMatrixSid() == 0)
			{
				args.IsValid = false;
			}
		}

	}
}
