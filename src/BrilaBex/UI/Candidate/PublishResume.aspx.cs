/*
 * Lets a candidate choose whether their resume is published, whether it is hidden from all
 * employers, and which named employers it is hidden from. On first load, Page_Load takes the
 * candidate from session or, failing that, from the database, and caches it back. It then sets the
 * Yes/No radios and the hide control, and calls BindHiddenCompany to fill the employer boxes. Next
 * calls Save, which writes the status, the hide flag and each ticked employer name, then refreshes
 * the session copy before the redirect. The Search buttons act only in the browser and open a
 * company picker window.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;
using System.Web.UI;
using BrilaBex.CommonClasses;

using Brilabex.Admin.Framework;
using Brilabex.Admin.Biz.Entity;
using Brilabex.UserControls.Common;

using BrilaBex.DBUtils;
using com.brilabex.template;

using Gensx.Web.UI;

using System.Resources;


namespace BrilaBex.UI.Candidate
{
    public class PublishResume : BaseCandidate
    {
        private const int ZERO = 0;
        /// <summary>
        /// Picker path whose {0} receives the ClientID of the text box a Search button is paired
        /// with, for example fill= followed by txtHideCompanyName's ClientID for the
        /// current-employer search.
        /// </summary>
        public const string COMPANY_SUMMARY = "~/UI/Candidate/ResumeBuilder/PersonalDetails/CompanySummary.aspx?fill={0}";

        protected Brilabex.UserControls.Common.HideCandidateResume HideCandidateResume1;
        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected System.Web.UI.WebControls.Button btnNext;
        protected System.Web.UI.WebControls.Button btnBack;
        protected System.Web.UI.WebControls.RadioButton rdoYes;
        protected System.Web.UI.WebControls.RadioButton rdoNo;
        protected com.brilabex.template.ContentRegion body;
        protected System.Web.UI.WebControls.Image imgQuestion;
        protected System.Web.UI.WebControls.TextBox txtHideCompanyName;
        protected System.Web.UI.WebControls.Button btnCurrentEmployerSearch;
        protected System.Web.UI.WebControls.CustomValidator validateCurrentemployeer;
        protected System.Web.UI.WebControls.Button btnOtherEmployerISearch;
        protected System.Web.UI.WebControls.Button btnOtherEmployerIISearch;
        protected System.Web.UI.WebControls.Button btnOtherEmployerIVSearch;
        protected System.Web.UI.WebControls.Button btnOtherEmployerVSearch;
        protected System.Web.UI.WebControls.CheckBox chkHideResumeCurrentEmployer;
        protected System.Web.UI.WebControls.CheckBox chkHideResumeOtherEmployerI;
        protected System.Web.UI.WebControls.CheckBox chkHideResumeOtherEmployerII;
        protected System.Web.UI.WebControls.Button btnOtherEmployerIIISearch;
        protected System.Web.UI.WebControls.CheckBox chkHideResumeOtherEmployerIII;
        protected System.Web.UI.WebControls.CheckBox chkHideResumeOtherEmployerIV;
        protected System.Web.UI.WebControls.CheckBox chkHideResumeOtherEmployerV;
        protected System.Web.UI.WebControls.TextBox txtHideOtherEmployerI;
        protected System.Web.UI.WebControls.TextBox txtHideOtherEmployerII;
        protected System.Web.UI.WebControls.TextBox txtHideOtherEmployerIII;
        protected System.Web.UI.WebControls.TextBox txtHideOtherEmployerIV;
        protected System.Web.UI.WebControls.TextBox txtHideOtherEmployerV;
        protected com.brilabex.template.MasterPage MPContainer;

        private void Page_Load(object sender, System.EventArgs e)
        {   
            // Adds a hidden form field, named by the inherited postEventSourceID and holding
            // btnNext, on every request, postbacks included.
            Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
            // Each Search button opens the company picker for the box beside it.
            Page.ClientScript.RegisterStartupScript(GetType(), "openWindow", GeneralUtil.createOpenWindowJavascript("CompanySummary"), false);
            // The two arrays are parallel: searches[i] is paired with boxes[i], so adding a button
            // or box means adding it at the same position in both.
            Button[] searches = { btnCurrentEmployerSearch, btnOtherEmployerISearch, btnOtherEmployerIISearch, btnOtherEmployerIIISearch, btnOtherEmployerIVSearch, btnOtherEmployerVSearch };
            TextBox[] boxes = { txtHideCompanyName, txtHideOtherEmployerI, txtHideOtherEmployerII, txtHideOtherEmployerIII, txtHideOtherEmployerIV, txtHideOtherEmployerV };
            // Each OnClientClick ends with return false, so Search opens the window without
            // posting the page back.
            for (int i = 0; i < searches.Length; i++)
                searches[i].OnClientClick = "openWindow('" + ResolveUrl(string.Format(COMPANY_SUMMARY, boxes[i].ClientID)) + "', 400, 400, 100, 100, 1, 1); return false;";
            if (!IsPostBack)
            {
                ShowHelp("CANDIDATE_PUBLISHING", this); // display help information associated to this page
                try
                {
                    // Session is read first, and the database is queried only when the session
                    // holds no candidate; the result is stored back even when it is null.
                    Brilabex.Admin.Biz.Entity.Candidate candidate = (Brilabex.Admin.Biz.Entity.Candidate)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE", Session);
                    if (null == candidate)
                    {
                        int candidateSid = this.GetCandidateSidFromSession();
                        // The query uses the session candidate sid and the culture string from the
                        // global Resources entry Lingo.
                        candidate = CandidateDBUtil.RetrieveCandidate(candidateSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                        BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE", Session, candidate);
                    }
                    if (null != candidate)
                    {
                        // A status of 1 selects Yes; any other value, 0 included, selects No. The
                        // session item RESUME_PUBLISHED is set to the same 1 or 0.
                        if (candidate.status == 1)
                        {
                            rdoYes.Checked = true;
                            BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("RESUME_PUBLISHED", Session, 1);
                        }
                        else
                        {
                            rdoNo.Checked = true;
                            BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("RESUME_PUBLISHED", Session, 0);
                        }
                        HideCandidateResume1.IsHidden = candidate.isHiddenFromAllEmployers;
                    }

                    BindHiddenCompany(candidate.Sid);
                }
                catch (Exception ex)
                {
                    // Exceptions are handed to ErrorHandler.HandleError and not rethrown, so the
                    // page still renders with whatever controls were set before the failure.
                    ErrorHandler.HandleError(ex);
                }
            }
        }

        #region Web Form Designer generated code

        /// <summary>
        /// This call is required by the ASP.NET Web Form Designer.
        /// </summary>
        protected override void OnInit(EventArgs e)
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
            this.rdoNo.CheckedChanged += new System.EventHandler(this.rdoNo_CheckedChanged);
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// bind a hidden company
        /// </summary>
        /// <param name="candidateSid"></param>
        private void BindHiddenCompany(int candidateSid)
        {
            ArrayList resultList = CandidateDBUtil.HideCompany(-1, "", candidateSid, true, false, false);
            HideCompanyEntity hideCompany = null;
            if (resultList != null)
            {
                if (resultList.Count > 0 && resultList[0] != null)
                {
                    hideCompany = (HideCompanyEntity)resultList[0];
                    this.chkHideResumeCurrentEmployer.Checked = true;
                    this.txtHideCompanyName.Text = hideCompany.CompanyName;
                }

                if (resultList.Count > 1 && resultList[1] != null)
                {
                    hideCompany = (HideCompanyEntity)resultList[1];
                    this.chkHideResumeOtherEmployerI.Checked = true;
                    this.txtHideOtherEmployerI.Text = hideCompany.CompanyName;
                }

                if (resultList.Count > 2 && resultList[2] != null)
                {
                    hideCompany = (HideCompanyEntity)resultList[2];
                    this.chkHideResumeOtherEmployerII.Checked = true;
                    this.txtHideOtherEmployerII.Text = hideCompany.CompanyName;
                }

                if (resultList.Count > 3 && resultList[3] != null)
                {
                    hideCompany = (HideCompanyEntity)resultList[3];
                    this.chkHideResumeOtherEmployerIII.Checked = true;
                    this.txtHideOtherEmployerIII.Text = hideCompany.CompanyName;
                }
            }
        }

        #region events

        /// <summary>
        /// Save passes on any failure, so a failed save ends in this catch and the redirect is
        /// skipped; when Page.IsValid is false nothing is saved.
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {   
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            try
            {
                if (Page.IsValid)
                {
                    this.Save(lingo);
                    string msgContent = "Changes have been saved.";

                    // Passing false does not end the response here, so the rest of the page
                    // lifecycle still runs.
                    Response.Redirect("~/UI/candidate/resumebuilder/SelfProfiling/AfterPublishResume.aspx", false);

                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Writes in a fixed order: candidate status and hide flag, then one HideCompany call with
        /// the second flag, then one call per ticked employer box, then the session copy, and for
        /// published resumes the Submit Status step.
        /// </summary>
        private void Save(string lingo)
        {
            try
            {
                Brilabex.Admin.Biz.Entity.Candidate candidate = (Brilabex.Admin.Biz.Entity.Candidate)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE", Session);
                if (null == candidate) candidate = new Brilabex.Admin.Biz.Entity.Candidate();
                if (rdoYes.Checked)
                {
                    candidate.status = 1;
                    BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("RESUME_PUBLISHED", Session, 1);
                }
                else
                {
                    candidate.status = 0;
                    BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("RESUME_PUBLISHED", Session, 0);
                }
                candidate.isHiddenFromAllEmployers = this.HideCandidateResume1.IsHidden;

                // The sid always comes from session, overriding the cached object's value. A sid
                // below 1 returns before any database write, though RESUME_PUBLISHED has already
                // been set above.
                candidate.Sid = GetCandidateSidFromSession();
                if (candidate.Sid < 1) return;

                CandidateDBUtil.UpdateCandidateStatus(candidate, false);
                // Runs once before the per-box calls below, each of which passes one company name
                // with the third flag set.
                CandidateDBUtil.HideCompany(-1, "", candidate.Sid, false, true, false);

                // A box is sent only when its check box is ticked and its text is non-empty; a
                // ticked box with empty text is skipped, while text made of spaces has a length
                // above zero and is sent.
                if (this.chkHideResumeCurrentEmployer.Checked && this.txtHideCompanyName.Text.Length > 0)
                {
                    CandidateDBUtil.HideCompany(-1, this.txtHideCompanyName.Text, candidate.Sid, false, false, true);
                }
                if (this.chkHideResumeOtherEmployerI.Checked && this.txtHideOtherEmployerI.Text.Length > 0)
                {
                    CandidateDBUtil.HideCompany(-1, this.txtHideOtherEmployerI.Text, candidate.Sid, false, false, true);
                }
                if (this.chkHideResumeOtherEmployerII.Checked && this.txtHideOtherEmployerII.Text.Length > 0)
                {
                    CandidateDBUtil.HideCompany(-1, this.txtHideOtherEmployerII.Text, candidate.Sid, false, false, true);
                }
                if (this.chkHideResumeOtherEmployerIII.Checked && this.txtHideOtherEmployerIII.Text.Length > 0)
                {
                    CandidateDBUtil.HideCompany(-1, this.txtHideOtherEmployerIII.Text, candidate.Sid, false, false, true);
                }
                // Reached only after the writes above return, so a later Page_Load finds the saved
                // status and hide flag in session without a database query.
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE", Session, candidate);

                // Only a published resume records the Submit Status step; choosing No records
                // nothing here.
                if (candidate.status == 1)
                    AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidate.Sid, "Submit Status", true, 0, lingo);

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                // Rethrown after handling so that btnNext_Click skips its redirect.
                throw;
            }
        }

        private void btnBack_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Back also requires the page validators to pass; on invalid input the page is
                // shown again.
                if (Page.IsValid)
                {
                    Response.Redirect("~/UI/candidate/resumebuilder/SelfProfiling/CandidateSummary.aspx", false);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        private void rdoNo_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoNo.Checked)
            {
            }
        }
        #endregion

    }

}
