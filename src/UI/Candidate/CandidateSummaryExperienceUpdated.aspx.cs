/*
 * Lets a candidate choose achievements, responsibilities, winning attributes and character
 * strengths from paired list boxes, then saves them and marks the resume as submitted. Every load,
 * postbacks included, first reads candidateSid from the session. LoadGRWList then sets positionSid
 * and binds the available lists, and LoadSelectddGRWCList binds the stored selections.
 * RemoveSelectedItems runs last and drops already chosen entries from the available lists. On
 * submit the choices are read from hidden form fields, and each save is recorded as a completed
 * resume step and cached in the session. The handler then creates an applicant record when a
 * position is known, sets candidate status to 1 and redirects.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using Brilabex.Admin.Biz.Entity;



namespace UI.Candidate
{
	/// <summary>
	/// Summary description for CandidateSummaryExperienceUpdated.
	/// </summary>
	public class CandidateSummaryExperienceUpdated : System.Web.UI.Page, BrilaBex.Interfaces.INavMenu
    {
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary2;
        protected System.Web.UI.WebControls.Label lblException;
        protected System.Web.UI.WebControls.ListBox lstAchievement;
        protected System.Web.UI.WebControls.ListBox lstSelectedAchievement;
        protected System.Web.UI.WebControls.CustomValidator Customvalidator3;
        protected System.Web.UI.WebControls.ListBox lstResponsibilities;
        protected System.Web.UI.WebControls.ListBox lstSelectedResponsibilities;
        protected System.Web.UI.WebControls.CustomValidator Customvalidator4;
        protected System.Web.UI.WebControls.ListBox lstWinning;
        protected System.Web.UI.WebControls.ListBox lstSelectedWinning;
        protected System.Web.UI.WebControls.CustomValidator Customvalidator6;
        protected System.Web.UI.WebControls.ListBox lstCharacter;
        protected System.Web.UI.WebControls.ListBox lstSelectedCharacter;
        protected System.Web.UI.WebControls.CustomValidator Customvalidator7;
        protected System.Web.UI.WebControls.Button btnSubmit;
        /// <summary>
        /// InsertGRWCList and CreateEntity read the posted values of these hidden inputs by the
        /// same names from Request.Form, not through the control properties.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden canAchievements;
        protected System.Web.UI.HtmlControls.HtmlInputHidden canWinningAttributes;
        protected System.Web.UI.HtmlControls.HtmlInputHidden canResponsibilities;
        /// <summary>
        /// SaveCharacter reads this input's posted value as "hdRank".
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hdRank;
        protected System.Web.UI.WebControls.PlaceHolder plhHorizontalLineQH;
        protected UI.UserControls.QualificationQuestionnaire QualificationQuestionnaire1;
        protected System.Web.UI.WebControls.PlaceHolder plhQuestionnaireHeader;
        protected System.Web.UI.WebControls.PlaceHolder plhQuestionnaireTD1;
        protected System.Web.UI.WebControls.PlaceHolder plhRewardTxt;

        /// <summary>
        /// Set from the session candidate item on every load. InsertGRWCList skips all saves when
        /// it is 0 or -1.
        /// </summary>
        private int candidateSid = 0;
        /// <summary>
        /// Set by LoadGRWList during Page_Load, to -1 when the session has no POSITION_SID. The
        /// submit handler relies on this value, which works because Load runs before the click
        /// event.
        /// </summary>
        private int positionSid = 0;
        private string positionType = string.Empty;
        /// <summary>
        /// Stays empty unless the destination query value passes IsLocalUrl. When empty, the submit
        /// redirect falls back to the current request path.
        /// </summary>
        private string destinationPage = string.Empty;
        private string positionName = string.Empty;
        private readonly string QUESTIONNAIRE_TD1TXT = "Hiring company has asked all appplicants to answer the following questions. Answers will automatically populate 2030Rx<sup> </sup> Resume and be used for matching.";



        public bool ResReward_Override
        {
            get
            {
                return true;                
            }
        }

        public int ResReward_CurrPage
        {
            get
            {
                int retValue_rm;
                string t_findForRTP_RemarkKeyWord = "NORTP";
                if (t_findForRTP_RemarkKeyWord != "NORTP")
                {
                    retValue_rm = GetAdvancedResumeStep_Reward(0, "Registration Page 2", t_findForRTP_RemarkKeyWord);
                    return retValue_rm;
                }
                else
                {
                    return 0;
                }
            }
        }

        public int ResReward_NextPage
        {
            get
            {
                int retValue_rm ;
                string t_findForRTP_RemarkKeyWord = "NORTP";
                if (t_findForRTP_RemarkKeyWord != "NORTP")
                {
                    retValue_rm = GetAdvancedResumeStep_Reward(0, "Employment History", t_findForRTP_RemarkKeyWord);
                    return retValue_rm;
                }
                else
                {
                    return 0;
                }
            }
        }



        /// <summary>
        /// This function is used to get the reward value.
        /// </summary>
        private int GetAdvancedResumeStep_Reward(int CandidateSid,
                        string AdvancedResumeStep, string rtpNameKeyWord)
        {
            int retValue = 0;

            // Only the first entry of the returned list is used. An empty list gives a reward of
            // 0.
            ArrayList arl = CandidateDBUtil.GetAdvancedResumeStep_SingleReward(CandidateSid, AdvancedResumeStep, rtpNameKeyWord);

            if (arl.Count > 0)
            {
                ResumeRewards rRewards = new ResumeRewards();

                rRewards = (ResumeRewards)arl[0];

                retValue = rRewards.AdvancedResumeStepRewards;
            }
            return retValue;
        }


        

		private void Page_Load(object sender, System.EventArgs e)
		{

            string lingoID = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

            // Kept only to be passed back, URL-encoded, in the redirect query string after submit.
            if (Request.QueryString["positionName"] != null)
            {
                positionName = Request.QueryString["positionName"];
            }

            if (Request.QueryString["destination"] != null && IsLocalUrl(Request.QueryString["destination"]))
            {
                destinationPage = Request.QueryString["destination"];
            }

            candidateSid = System.Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));

            // The loads must run in this order. LoadGRWList sets positionSid, and
            // RemoveSelectedItems needs both the available and the selected lists already bound.
            LoadGRWList(lingoID);

            LoadCharacterList(lingoID);

            LoadSelectddGRWCList(lingoID);

            RemoveSelectedItems();

            // Runs a client-side function before the postback; the server side then reads the
            // hidden fields it leaves in the form.
            btnSubmit.Attributes.Add("OnClick", "PrepareGRWCString();");


            plhRewardTxt.Visible = false;
		}

        private static bool IsLocalUrl(string url)
        {
            for (int k = 0; k < url.Length; k++)
            {
                if (char.IsControl(url[k]))
                    return false;
            }
            if (url.Length > 0 && char.IsWhiteSpace(url[0]))
                return false;
            if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
                return false;
            int colon = url.IndexOf(':');
            if (colon >= 0)
            {
                int delimiter = url.IndexOfAny(new char[] { '/', '\\', '?', '#' });
                if (delimiter < 0 || colon < delimiter)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// For each selected item, removes every available item whose trimmed text matches.
        /// Matching is by display text, not Sid, so duplicate texts are all removed.
        /// </summary>
        private void RemoveSelectedItems()
        {
            int i = 0;

            for (; i < lstSelectedAchievement.Items.Count; i++)
            {
                // Walks backwards so that RemoveAt(j) does not shift an unchecked item into the
                // slot just checked.
                for (int j = lstAchievement.Items.Count - 1; j >= 0; j--)
                {

                    if (lstSelectedAchievement.Items[i].Text.Trim() == lstAchievement.Items[j].Text.Trim())

                        lstAchievement.Items.RemoveAt(j);

                }
            }

            i = 0;

            for ( ; i < lstSelectedResponsibilities.Items.Count; i++)
            {
                for (int j = lstResponsibilities.Items.Count - 1; j >= 0; j--)
                {

                    if (lstSelectedResponsibilities.Items[i].Text.Trim() == lstResponsibilities.Items[j].Text.Trim())

                        lstResponsibilities.Items.RemoveAt(j);

                }
            }

            i = 0;

            for (; i < lstSelectedWinning.Items.Count; i++)
            {
                for (int j = lstWinning.Items.Count - 1; j >= 0; j--)
                {

                    if (lstSelectedWinning.Items[i].Text.Trim() == lstWinning.Items[j].Text.Trim())

                        lstWinning.Items.RemoveAt(j);

                }
            }

            i = 0;
            for (; i < lstSelectedCharacter.Items.Count; i++)
            {
                for (int j = lstCharacter.Items.Count - 1; j >= 0; j--)
                {

                    if (lstSelectedCharacter.Items[i].Text.Trim() == lstCharacter.Items[j].Text.Trim())

                        lstCharacter.Items.RemoveAt(j);

                }
            }
        }

        

        private void LoadSelectddGRWCList(string lingo)
        {
            try
            {

                // The dataset must hold four tables in this order: achievements, responsibilities,
                // winning attributes, character strengths. A null dataset leaves the selected
                // lists unbound.
                DataSet ds = CandidateDBUtil.ListSelectedGRWC(candidateSid);

                if (null != ds)
                {

                    DataView dsAchievement = ds.Tables[0].DefaultView;

                    DataView dsResponsibility = ds.Tables[1].DefaultView;

                    DataView dsWinning = ds.Tables[2].DefaultView;

                    DataView dsCharacter = ds.Tables[3].DefaultView;


                    string ending = "";

                    // For "zh-CN" (any case) the text column gets the suffix "Zh_Cn", so for
                    // example "Achievement" becomes "AchievementZh_Cn". The datasets must carry
                    // both column variants.
                    if (lingo.ToLower() == "zh-cn")
                    { ending = "Zh_Cn"; }

                    lstSelectedAchievement.DataSource = dsAchievement;
                    lstSelectedAchievement.DataValueField = "Sid";
                    lstSelectedAchievement.DataTextField = "Achievement" + ending;
                    lstSelectedAchievement.DataBind();


                    lstSelectedResponsibilities.DataSource = dsResponsibility;
                    lstSelectedResponsibilities.DataValueField = "Sid";
                    lstSelectedResponsibilities.DataTextField = "Description" + ending;
                    lstSelectedResponsibilities.DataBind();

                    lstSelectedWinning.DataSource = dsWinning;
                    lstSelectedWinning.DataValueField = "Sid";
                    lstSelectedWinning.DataTextField = "description" + ending;
                    lstSelectedWinning.DataBind();

                    lstSelectedCharacter.DataSource = dsCharacter;
                    lstSelectedCharacter.DataValueField = "Sid";
                    lstSelectedCharacter.DataTextField = "Strength" + ending;
                    lstSelectedCharacter.DataBind();

                    


                }
            }
            catch (Exception exc)
            {

                ErrorHandler.HandleError(exc);
            }
        }

        private void LoadCharacterList(string lingo)
        {
            string ending = "";

            if (lingo.ToLower() == "zh-cn")
            {
                ending = "Zh_Cn";
            }


            try
            {

                DataSet ds = CandidateDBUtil.ListPersonalityStrengths();

                if (null != ds)
                {

					// R 1.8.4.4	Refilter this list to have more interesting descriptor sub-items, rather than just key Positives.
					DataView dvPersonality = new DataView( ds.Tables[0]);
					// Keeps only rows whose subCatagorySid is 1, 2 or 3, sorted by the same
					// localized column that is shown as text.
					dvPersonality.RowFilter = "subCatagorySid='1' or subCatagorySid='2' or subCatagorySid='3'";
					dvPersonality.Sort = "strengthDesc" + ending;

					lstCharacter.DataSource = dvPersonality;
					lstCharacter.DataValueField = "Sid";
					lstCharacter.DataTextField = "StrengthDesc" + ending;

					lstCharacter.DataBind();

                }

                
            }
            catch (Exception exc)
            {

                ErrorHandler.HandleError(exc);
            }

            
        }

        private void LoadGRWList(string lingo)
        {
            string ending = "";

            // Defaults to -1 so the later checks treat a missing session position as no position.
            positionSid = -1;

            if (Session["POSITION_SID"] != null)
            {
                positionSid = Convert.ToInt32(Session["POSITION_SID"].ToString());

            }

            // Retrieve Candidates industry and job function sids
            string jobFunAndIndustry = CandidateDBUtil.GetCandidateJobFunctionAndIndustry(candidateSid);

            // With no job function and industry, the method returns before any available list is
            // bound, so those list boxes stay empty.
            if (jobFunAndIndustry == null || jobFunAndIndustry.Length <= 0)
                return;

            // The value is two numbers joined by "***". For "12***7", IndexOf gives 2, so the job
            // function is "12" and the industry is Substring(5) = "7". A value without "***"
            // throws here.
            int jobFunctionSid = Convert.ToInt32(jobFunAndIndustry.Substring(0, jobFunAndIndustry.IndexOf("***")));

            int industrySid = Convert.ToInt32(jobFunAndIndustry.Substring(jobFunAndIndustry.IndexOf("***") + 3));


            // Populating list boxes using candidate jobs function and industry
            
            
            if (positionSid > 0)
                positionType = CompanyDBUtil.GetPositionTypeInfo(positionSid, lingo);
            else
                positionType = "Standard";

            // Populate by job functiona and industry
			// Achievements List
            ArrayList al = CandidateDBUtil.GetGRWList_ByJobFunctionAndIndustry(jobFunctionSid, industrySid, positionSid, true, false, false, false, positionType, lingo);
            
			// The three calls differ only in which of the first three boolean flags is true. A
			// null or empty result leaves that list box unbound rather than cleared.
			if( al != null && al.Count > 0)
			{
				lstAchievement.DataSource = al;
				lstAchievement.DataTextField = "Description" + ending;
				lstAchievement.DataValueField = "Sid";
				lstAchievement.DataBind();	
			}


			// Responsibilities List
			ArrayList al2 = CandidateDBUtil.GetGRWList_ByJobFunctionAndIndustry(jobFunctionSid, industrySid, positionSid, false, true, false, false, positionType, lingo);
            
			if( al2 != null && al2.Count > 0)
			{
				lstResponsibilities.DataSource = al2;
				lstResponsibilities.DataTextField = "Description" + ending;
				lstResponsibilities.DataValueField = "Sid";
				lstResponsibilities.DataBind();	
			}
            

			// Winning List
			ArrayList al3 = CandidateDBUtil.GetGRWList_ByJobFunctionAndIndustry(jobFunctionSid, industrySid, positionSid, false, false, true, false, positionType, lingo);
			
			if( al3 != null && al3.Count > 0)
			{
				lstWinning.DataSource = al3;
				lstWinning.DataTextField = "Description" + ending;
				lstWinning.DataValueField = "Sid";
				lstWinning.DataBind();	
			}

		}

        private void InsertGRWCList(string lingo)
        {
            try
            {
                // Nothing is saved for a candidate id of 0 or -1.
                if (-1 != candidateSid && candidateSid != 0)
                {
                    string achievementsListForInsert = Request.Form["canAchievements"];


                    // Each save's result is stored in the session under its own key. Then the
                    // matching resume step is marked complete, so the session reflects what was
                    // inserted.
                    ArrayList insertedList = CandidateDBUtil.InsertCandidateAchievementsSummary(achievementsListForInsert, candidateSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                    // Set selected achievements into the session
                    BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_SELECTED_ACHIEVEMENTS", Session, insertedList);

                    AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid, "Achievement Summary", true, 0, lingo);

                    CandidateProExperienceSummary candProExpSummary = new CandidateProExperienceSummary();

                    candProExpSummary.candidateSid = candidateSid;


                    // Saves the responsibilities through CreateEntity, which finds or creates the
                    // candidate's experience summary first.
                    CreateEntity(candProExpSummary);

                    AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid, "Responsibility Summary", true, 0, lingo);
                    


                    // If this form field is missing, ToString throws. The catch below handles it,
                    // and the winning-attribute, character and later step saves in this method are
                    // skipped.
                    string winningAttributesListForInsert = Request.Form["canWinningAttributes"].ToString();



                    insertedList = CandidateDBUtil.InsertCandidateWinningAttributesSummary(winningAttributesListForInsert, candidateSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                    // Set winning attributes into the session
                    BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_WINNING_ATTRIBUTES", Session, insertedList);

                    AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid, "Winning Attribute Summary", true, 0, lingo);



                    CandidatePersonality candPersonality = new CandidatePersonality();

                    SaveCharacter(candPersonality);


                    // Retrieve the candidate info
                    RetrieveCandidateInfo rtCandidate = new RetrieveCandidateInfo(Session);

                    AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid, "Character Attributes", true, 0, lingo);



                }
            }
            catch (Exception exc)
            {

                ErrorHandler.HandleError(exc);
            }
        }


        /// <summary>
        /// Create new job summary entity and stored it in the session for later background processing.
        /// </summary>
        /// <param name="objBusinessObject"></param>
       
        public void CreateEntity(BaseBusinessObject objBusinessObject)
        {
            try
            {
                // Builds diagnostic text that is passed to the error handler if anything below
                // fails. It is cleared only in the catch block.
                additionalInfo = "objBusinessObject is null? : " + (objBusinessObject == null) +
                    "canResponsibilities is null? : " + (Request.Form["canResponsibilities"] == null);
                // The cast requires the argument to be a CandidateProExperienceSummary or null;
                // otherwise it throws into the catch. The value is then replaced by the stored
                // summary.
                CandidateProExperienceSummary candProObj = (CandidateProExperienceSummary)objBusinessObject;

                candProObj = CandidateDBUtil.RetrieveCandidateProExperienceSummary(candidateSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                if (candProObj == null) // a new candidate has no summary yet
                    candProObj = CandidateDBUtil.InsertCandidateProExperienceSummary(new CandidateProExperienceSummary { candidateSid = candidateSid });



                // The responsibilities are linked to the summary's Sid, so the summary must exist
                // or be inserted first, as the lines above ensure.
                candProObj.summarizedResponsibilities = CandidateDBUtil.InsertJobSummaryResponsibility(Request.Form["canResponsibilities"].ToString(), candProObj.candidateSid, candProObj.Sid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_RESPONSIBILITIES_SUMMARY", Session, candProObj);



            }
            catch (Exception exc)
            {
                ErrorHandler.HandleError(exc, additionalInfo);
                additionalInfo = "";
            }
        }
        
        /// <summary>
        /// Inserting candidate personality into the database.
        /// New candidate personality will be created after new candidate is inserted to the database
        /// </summary>
        /// <param name="objBusinessObject"></param>
        
        public void SaveCharacter(BaseBusinessObject objBusinessObject)
        {
            try
            {

                CandidateDBUtil cText = new CandidateDBUtil();


                // Ranks come from the hdRank hidden field and are saved against the candidate id
                // passed as a string. The inserted list is cached in the session.
                ArrayList at = CandidateDBUtil.InsertCandidatePersonality(Request.Form["hdRank"].ToString(), candidateSid.ToString(), this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PERSONALITY", Session, at);

            }
            catch (Exception exc)
            {
                ErrorHandler.HandleError(exc);

            }
        }

        private void btnSubmit_Click(object sender, System.EventArgs e)
        {
            string lingoID = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            ArrayList arlAchievements = null;
            ArrayList arlResponsibilities = null;
            Brilabex.Admin.Biz.Entity.Candidate candidate = null;
            Applicants applicants = null;
            try
            {
                // Check for valid page.
                if (this.Page.IsValid)
                {
                    // Keep track of the advanced resume steps.
                    AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid, "Registration Page 2", true, 0, lingoID);
                    // Saves all four selection groups before the questionnaire is saved.
                    InsertGRWCList(lingoID);
                    QualificationQuestionnaire1.Save();

                    // An applicant record is added only when both ids are positive and the lookup
                    // returns null. A non-null result, even an empty list, adds nothing.
                    if( candidateSid > 0 && positionSid > 0)
                    {
                        ArrayList arlApplicants = CompanyDBUtil.retrieveApplicants(positionSid, candidateSid, lingoID);

                        if (arlApplicants == null)
                        {
                            applicants = new Applicants();
                            applicants.CandidateSid = candidateSid;
                            applicants.JobPositionSid = positionSid;
                            applicants.DateApplied = DateTime.Now.Date;

                            // Create a new applicants record.
                            Applicants newApplicants = CompanyDBUtil.insertApplicants(applicants);
                        }
                    }


                    if (candidateSid > 0)
                    {


                        // Update the candidate status.
                        candidate = (Brilabex.Admin.Biz.Entity.Candidate)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE", Session);

                        // Falls back to the database when the session has no candidate object. The
                        // updated object is then written back to the session.
                        if (candidate == null)
                        {
                            candidate = CandidateDBUtil.RetrieveCandidate(candidateSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                        }

                        // Status 1 is saved and, together with RESUME_PUBLISHED set to 1, cached
                        // in the session.
                        candidate.status = 1;

                        CandidateDBUtil.UpdateCandidateStatus(candidate, false);

                        // Update the candidate object in the session
                        BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("RESUME_PUBLISHED", Session, 1);
                        BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE", Session, candidate);
                        AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid, "Submit Status", true, 0, lingoID);

                    }

                    // TreeView
                    ComponentArt.Web.UI.TreeView tv = new ComponentArt.Web.UI.TreeView();
                    tv.SiteMapXmlFile = "~/treeData.xml";

                    BrilaBex.UI.Templates.NavMenu nm = new BrilaBex.UI.Templates.NavMenu(tv);
                    nm.SetNode("N19");

                    // The second argument false lets the request finish without aborting the
                    // thread, so the catch block is not entered by the redirect. With no
                    // destination and a position name of "Sales Manager", the target is the
                    // current path plus "?positionName=Sales+Manager".
                    Response.Redirect(String.Format("{0}?positionName={1}",
                        destinationPage.Length > 0 ? destinationPage : Request.Path, HttpUtility.UrlEncode(positionName)), false); // Mono resolves a bare "?..." to the folder
                    
                }
            }
            catch (Exception exc)
            {

                ErrorHandler.HandleError(exc);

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
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        /// <summary>
        /// Diagnostic text from CreateEntity, passed to the error handler with the exception and
        /// then reset.
        /// </summary>
        private string additionalInfo = "";

    }
}
