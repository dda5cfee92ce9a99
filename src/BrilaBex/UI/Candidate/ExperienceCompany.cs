/*
 * Drives the company-information step of a candidate's experience history. It loads one
 * professional-experience record and its other key relationships into form controls, and when Next
 * is clicked it validates the form, writes the data back and moves to the details page. Page_Load
 * runs on every request: it gets the selected job from Services and the candidate sid from
 * session, then reloads objCandidateProfExp before any postback handler uses it. Lists of
 * first-line reports and key relationships travel as '*'-joined strings in hidden fields, and
 * saving reads those fields. The server validators check the month and year boxes before Save
 * runs.
 */
using System;
using System.Net.Mail;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections;

using BrilaBex.Interfaces;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;
using Gensx.Web.UI;


namespace BrilaBex.UI.Candidate
{
    /// <summary>
    /// Keeps only per-request state: objCandidateProfExp, otherKeyRelationshipsList and expsubix
    /// are refilled by Page_Load on each request, so across postbacks only session and form values
    /// carry data.
    /// </summary>
    public class ExperienceCompany : BaseCandidate, INavMenu
    {
        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected System.Web.UI.WebControls.Image imgQuestion;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.TextBox txtFromMonth;
        protected System.Web.UI.WebControls.TextBox txtFromYear;
        protected System.Web.UI.WebControls.TextBox txtToMonth;
        protected System.Web.UI.WebControls.TextBox txtToYear;
        protected System.Web.UI.WebControls.Label lblCurrent;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator_name;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator3;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator4;
        protected System.Web.UI.WebControls.TextBox txtNameOfHiringDept;
        protected System.Web.UI.WebControls.TextBox txtHiringDeptCity;
        protected System.Web.UI.WebControls.TextBox txtDirectSupervisor;
        protected System.Web.UI.WebControls.TextBox txtFirstLineReports1;
        protected System.Web.UI.WebControls.TextBox txtFirstLineReports2;
        protected System.Web.UI.WebControls.TextBox txtFirstLineReports3;
        protected System.Web.UI.WebControls.TextBox txtFirstLineReports4;
        protected System.Web.UI.WebControls.TextBox txtFirstLineReports5;
        protected System.Web.UI.WebControls.TextBox txtFirstLineReports6;
        protected System.Web.UI.WebControls.TextBox txtFirstLineReports7;
        protected System.Web.UI.WebControls.TextBox txtFirstLineReports8;
        protected System.Web.UI.WebControls.TextBox txtFirstLineReports9;
        protected System.Web.UI.WebControls.TextBox txtFirstLineReports10;
        protected System.Web.UI.WebControls.TextBox txtTotalNoOfReports;
        protected System.Web.UI.WebControls.Button btnNext;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.CustomValidator ValidatorFromToYear;
        protected System.Web.UI.WebControls.CustomValidator ValidatorFromToDate;
        protected System.Web.UI.WebControls.CustomValidator ValidatorFourDigits;
        protected System.Web.UI.WebControls.CustomValidator ValidatorFromToMonth;
        protected System.Web.UI.WebControls.CustomValidator ValidatorFromToYearDigits;
        protected System.Web.UI.WebControls.CustomValidator ValidatorFromYearLessCurrent;

        protected com.brilabex.template.ContentRegion body;
        protected com.brilabex.template.MasterPage MPContainer;
        protected Gensx.Web.UI.TabStrip ExpTabs;
        protected Gensx.Web.UI.TabStrip ExpJobs;

        /// <summary>
        /// Zero means not yet set for this request; Page_Load assigns it from firstTabFirst, and
        /// ExpSubIx falls back to session until then or while it stays 0.
        /// </summary>
        private int expsubix = 0; // page number of the experience pages
        /// <summary>
        /// Returns expsubix once it is non-zero, otherwise parses the CANDIDATE_EXP_SUB session
        /// value written on first load; a missing or non-numeric session value gives 0, e.g.
        /// session "3" with expsubix still 0 gives 3.
        /// </summary>
        public int ExpSubIx
        {
            get
            {
                int ret = 0;
                if (expsubix == 0)
                {
                    if (Session["CANDIDATE_EXP_SUB"] != null)
                    {
                        string strExpSubIx = Session["CANDIDATE_EXP_SUB"].ToString();
                        if (BrilaBex.CommonClasses.GeneralUtil.IsNumeric(strExpSubIx))
                            ret = Convert.ToInt32(strExpSubIx);
                    }
                }
                else
                    ret = expsubix;

                return ret;
            }
        }

        /// <summary>
        /// Asks CandidateDBUtil for the reward rows of one resume step and returns
        /// AdvancedResumeStepRewards of the first row; an empty list yields 0, and rows after the
        /// first are ignored.
        /// </summary>
        private int GetAdvancedResumeStep_Reward(int CandidateSid, string AdvancedResumeStep, string rtpNameKeyWord)
        {
            int ret = 0;
            System.Collections.ArrayList resumeRewardsList =
                CandidateDBUtil.GetAdvancedResumeStep_SingleReward(CandidateSid, AdvancedResumeStep, rtpNameKeyWord);

            if (resumeRewardsList.Count > 0)
            {
                ResumeRewards reward = new ResumeRewards();
                reward = (ResumeRewards)resumeRewardsList[0];

                ret = reward.AdvancedResumeStepRewards;
            }

            return ret;
        }

        public bool ResReward_Override
        {
            get { return true; }
        }

        /// <summary>
        /// Yields 0 whenever ExpSubIx is 2 or more; below that it compares a local keyword with
        /// "NORTP", and only a different keyword would look up the "Company Information" reward.
        /// </summary>
        public int ResReward_CurrPage
        {
            get
            {
                if ((ExpSubIx < 2))
                {
                    string rtpNameKeyWord = "NORTP";
                    if (rtpNameKeyWord != "NORTP")
                        return GetAdvancedResumeStep_Reward(0, "Company Information", rtpNameKeyWord);
                    else
                        return 0;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Same pattern as ResReward_CurrPage for the "Company Details" step; the reward lookup
        /// passes candidate sid 0.
        /// </summary>
        public int ResReward_NextPage
        {
            get
            {
                if ((ExpSubIx < 2))
                {
                    string rtpNameKeyWord = "NORTP";
                    if (rtpNameKeyWord != "NORTP")
                        return GetAdvancedResumeStep_Reward(0, "Company Details", rtpNameKeyWord);
                    else
                        return 0;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Record being edited; stays null when no candidate sid is in session or firstTabSecond is
        /// not above 0, and Save and both Build methods then do nothing.
        /// </summary>
        private Brilabex.Admin.Biz.Entity.CandidateProExperience objCandidateProfExp;
        /// <summary>
        /// Filled only when a record is loaded; a null value is treated as empty by
        /// BuildGUIOfOtherKeyRelationships.
        /// </summary>
        private ArrayList otherKeyRelationshipsList = null;
        protected System.Web.UI.WebControls.ListBox lstSelectedFirstLineReports;
        protected System.Web.UI.WebControls.ListBox lstSelectedOtherKeyRelationships;
        protected System.Web.UI.WebControls.TextBox txtDirectSupervisor1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenTemp;
        /// <summary>
        /// Holds first-line report names joined with '*', e.g. "Ann*Bob"; BuildEntityFromGUI splits
        /// it into the ten report slots of the record.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenFirstLineReports;
        /// <summary>
        /// Same '*'-joined format for key relationships; SaveOtherKeyRelationshipsFromGUI writes
        /// one row per piece.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenOtherKeyRelationships;
        protected System.Web.UI.WebControls.Label positionName;
        protected System.Web.UI.WebControls.TextBox txtCountry;
        protected System.Web.UI.WebControls.TextBox txtState;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator6;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator3;
        protected System.Web.UI.WebControls.CheckBox chkHideCompanyName;
        protected System.Web.UI.WebControls.PlaceHolder plhRewardTxt;
        protected System.Web.UI.WebControls.CheckBox chkCurrent;
        protected System.Web.UI.WebControls.CustomValidator CustomValidatorName;
        protected System.Web.UI.WebControls.CustomValidator CustomValidatorCity;
        protected System.Web.UI.WebControls.CustomValidator CustomValidatorProvince;
        protected System.Web.UI.WebControls.CustomValidator CustomValidatorCountry;

        /// <summary>
        /// Runs before btnNext_Click in the page life cycle, so the entity it loads here is the one
        /// Save later updates. Exceptions inside the try go to ErrorHandler.HandleError, and the
        /// page then renders with whatever was set before the failure.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Language code from the global resources, passed on to the record lookup below.
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

            try
            {
                // register a hidden field naming the Next button as the event source
                Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");

                // show context sensitive help
                BaseCandidate baseCandidate = new BaseCandidate();
                baseCandidate.ShowHelp("CANDIDATE_PROF_EXPERIENCE", this);

                // initialize parameters
                ExpTabs.XmlTabData = BuildXmlTabData();

                // GetExpSid fills these; BuildExpJobTabs then takes the first two by ref and may
                // change them. The values it leaves are used below: firstTabFirst as the page
                // index and firstTabSecond as the primary key of the experience record.
                int firstTabFirst = 0;
                int firstTabSecond = 0;
                bool ShowTheTab = false;

                Brilabex.Candidate.Services.GetExpSid(out firstTabFirst, out firstTabSecond, out ShowTheTab);
                
                object objCanSid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session);

                // Without a candidate sid the method stops before the job tabs and the record are
                // loaded, which leaves objCandidateProfExp null.
                if (objCanSid == null)
                    return;

  
                ExpJobs.XmlTabData = Brilabex.Candidate.Services.BuildExpJobTabs(objCanSid.ToString(), ref firstTabFirst,
                     ref firstTabSecond, ShowTheTab,
                     this.GetGlobalResourceObject("Resources", "tabAddNew").ToString(), this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                // Caches the page index so that ExpSubIx stops reading session for the rest of
                // this request.
                expsubix = firstTabFirst;

                ExpJobs.ColorScheme = TabColorType.Plum;
                ExpTabs.ColorScheme = TabColorType.Green;

                // retrieve the object
                if (firstTabSecond > 0)
                {
                    // Country and province names are looked up only for positive sids, and a
                    // province only under a positive country sid, so a record with country sid 0
                    // gets no province name even if its province sid is set.
                    objCandidateProfExp = CandidateDBUtil.RetrieveCandidateProExperienceByPK(firstTabSecond, lingo);
                    otherKeyRelationshipsList = CandidateDBUtil.RetrieveOtherKeyRelationships(firstTabSecond);

                    if (objCandidateProfExp.hiringCountrySid > 0)
                    {
                        objCandidateProfExp.hiringDeptCounrty = GeneralDBUtil.RetrieveCountryByPK(objCandidateProfExp.hiringCountrySid);
                        if (objCandidateProfExp.hiringProvinceSid > 0)
                        {
                            objCandidateProfExp.hiringDeptProvince = GeneralDBUtil.RetrieveProvinceByPK(objCandidateProfExp.hiringProvinceSid, objCandidateProfExp.hiringCountrySid);

                        }
                    }

                    if (objCandidateProfExp.parentCoCountrySid > 0)
                    {
                        objCandidateProfExp.parentCompanyCountry = GeneralDBUtil.RetrieveCountryByPK(objCandidateProfExp.parentCoCountrySid);
                        if (objCandidateProfExp.parentCoProvinceSid > 0)
                        {
                            objCandidateProfExp.parentCompanyProvince = GeneralDBUtil.RetrieveProvinceByPK(objCandidateProfExp.parentCoProvinceSid, objCandidateProfExp.parentCoCountrySid);

                        }
                    }
                }

                // On first load the controls are filled from the record. On postbacks both list
                // boxes are instead rebuilt from the hidden fields, so the lists match the strings
                // that came back with the form.
                if (!IsPostBack)
                {
                    if (null != objCandidateProfExp)
                    {
                        BuildGUIFromEntity();
                    }

                    BuildGUIOfOtherKeyRelationships();
                    // Stored as a string; ExpSubIx parses it back on later requests until
                    // Page_Load assigns expsubix.
                    Session["CANDIDATE_EXP_SUB"] = firstTabFirst.ToString();
                    plhRewardTxt.Visible = false;

                }
                else
                {
                    RetrieveFirstLineReports();
                    RetrieveOtherKeyRelationships();
                }


            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Page.Validate runs every validator, including the server handlers wired in
        /// InitializeComponent; only a valid page is saved and sent on to ExperienceDetails.aspx.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            Page.Validate();
            if (Page.IsValid)
            {
                Save(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                Response.Redirect("ExperienceDetails.aspx");
            }
        }

        /// <summary>
        /// Order matters here. BuildEntityFromGUI copies the controls into the entity before
        /// UpdateCandidateProExperience writes it. The key-relationship rows, the country and
        /// province text and the step record are then written against objCandidateProfExp.Sid. With
        /// no loaded record nothing is written, but btnNext_Click still redirects.
        /// </summary>
        private void Save(string lingo)
        {
            if (null != objCandidateProfExp)
            {
                BuildEntityFromGUI();
                CandidateDBUtil.UpdateCandidateProExperience(objCandidateProfExp, lingo);
                SaveOtherKeyRelationshipsFromGUI();
                // Country and state go in as the typed text, keyed by the record sid, with empty
                // strings for the last two arguments.
                GeneralDBUtil.UpdateCountryAndProvince(objCandidateProfExp.Sid, txtCountry.Text, txtState.Text, "", "");

                // Records the "Company Information" step with flag true for this candidate and
                // experience record.
                AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(objCandidateProfExp.candidateSid,
                    "Company Information", true, objCandidateProfExp.Sid, lingo);
            }
        }

        /// <summary>
        /// Replaces the list box items with the pieces of the '*'-joined hidden field, using each
        /// piece as both text and value; e.g. "Ann*Bob" gives items Ann and Bob. An empty hidden
        /// field leaves the existing items untouched.
        /// </summary>
        private void RetrieveFirstLineReports()
        {
            try
            {
                System.Array arrFirstLineReport = null;

                if (hiddenFirstLineReports.Value.Length > 0)
                {
                    arrFirstLineReport = hiddenFirstLineReports.Value.Split('*');

                    if (arrFirstLineReport.Length > 0)
                    {
                        lstSelectedFirstLineReports.Items.Clear();
                        for (int j = 0; j < arrFirstLineReport.Length; j++)
                        {
                            lstSelectedFirstLineReports.Items.Add(new ListItem(arrFirstLineReport.GetValue(j).ToString(), arrFirstLineReport.GetValue(j).ToString()));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorHandler.HandleError(exc);
            }
        }

        /// <summary>
        /// Same rebuild as RetrieveFirstLineReports, applied to the key-relationships list box and
        /// its hidden field.
        /// </summary>
        private void RetrieveOtherKeyRelationships()
        {
            try
            {
                System.Array arrOtherkeyRelationships = null;

                if (hiddenOtherKeyRelationships.Value.Length > 0)
                {
                    arrOtherkeyRelationships = hiddenOtherKeyRelationships.Value.Split('*');

                    if (arrOtherkeyRelationships.Length > 0)
                    {
                        lstSelectedOtherKeyRelationships.Items.Clear();
                        for (int j = 0; j < arrOtherkeyRelationships.Length; j++)
                        {
                            lstSelectedOtherKeyRelationships.Items.Add(new ListItem(arrOtherkeyRelationships.GetValue(j).ToString(), arrOtherkeyRelationships.GetValue(j).ToString()));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorHandler.HandleError(exc);
            }
        }

        /// <summary>
        /// Display the other key relationship if exists
        /// </summary>
        private void BuildGUIOfOtherKeyRelationships()
        {
            // Adds each stored relationship to the list box and appends it to the hidden field,
            // placing a '*' before it only once the field already holds more than one character.
            if (otherKeyRelationshipsList == null || otherKeyRelationshipsList.Count == 0)
                return;
            foreach (OtherKeyRelationships otherKeyRelationships in otherKeyRelationshipsList)
            {
                lstSelectedOtherKeyRelationships.Items.Add(new ListItem(otherKeyRelationships.KeyRelationships, ""));
                if (hiddenOtherKeyRelationships.Value.Length > 1)
                {
                    hiddenOtherKeyRelationships.Value += "*";
                }
                hiddenOtherKeyRelationships.Value += otherKeyRelationships.KeyRelationships;
            }
        }

        /// <summary>
        /// save the other key relationships
        /// </summary>
        private void SaveOtherKeyRelationshipsFromGUI()
        {
            // Rewrites the record's key relationships: one call with an empty KeyRelationships
            // value comes first, then one call per '*'-separated name. Example: hidden
            // "Board*Auditors" gives calls with "", "Board" and "Auditors"; an empty hidden field
            // gives only the empty call.
            Brilabex.Admin.Biz.Entity.OtherKeyRelationships keyRelationships = null;

            // If empty need to clean up the original data
            if (hiddenOtherKeyRelationships.Value.Length == 0)
            {
                keyRelationships = new Brilabex.Admin.Biz.Entity.OtherKeyRelationships();
                keyRelationships.CandidateProExpSid = objCandidateProfExp.Sid;
                keyRelationships.KeyRelationships = "";
                CandidateDBUtil.UpdateCandidateOtherKeyRelations(keyRelationships);

            }
            else
            {
                string strOtherKeyRelationships = hiddenOtherKeyRelationships.Value;
                string[] arrOtherKeyRelationships = strOtherKeyRelationships.Split('*');

                if (arrOtherKeyRelationships.Length > 0)
                {
                    // Clean up the original data. Assumes that we will get user 
                    // input of the complete data set
                    keyRelationships = new Brilabex.Admin.Biz.Entity.OtherKeyRelationships();
                    keyRelationships.CandidateProExpSid = objCandidateProfExp.Sid;
                    keyRelationships.KeyRelationships = "";
                    CandidateDBUtil.UpdateCandidateOtherKeyRelations(keyRelationships);

                    foreach (string s in arrOtherKeyRelationships)
                    {
                        keyRelationships = new Brilabex.Admin.Biz.Entity.OtherKeyRelationships();
                        keyRelationships.CandidateProExpSid = objCandidateProfExp.Sid;
                        keyRelationships.KeyRelationships = s;
                        CandidateDBUtil.UpdateCandidateOtherKeyRelations(keyRelationships);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the loaded record into the controls on first load; Page_Load calls it only when
        /// objCandidateProfExp is set, and the null check repeats that guard.
        /// </summary>
        private void BuildGUIFromEntity()
        {
            try
            {
                if (null == objCandidateProfExp)
                    return;

                positionName.Text = objCandidateProfExp.positionName;
                // Single-character months get a leading zero, e.g. "3" becomes "03", which meets
                // the two-character rule in ValidatorFromToMonth_ServerValidate.
                txtFromMonth.Text = objCandidateProfExp.fromMonth.Length == 1 ? "0" + objCandidateProfExp.fromMonth : objCandidateProfExp.fromMonth;
                txtFromYear.Text = objCandidateProfExp.fromYear;
                txtToMonth.Text = objCandidateProfExp.toMonth.Length == 1 ? "0" + objCandidateProfExp.toMonth : objCandidateProfExp.toMonth; ;
                txtToYear.Text = objCandidateProfExp.toYear;
               
                chkHideCompanyName.Checked = objCandidateProfExp.hideCompanyName;

                txtNameOfHiringDept.Text = objCandidateProfExp.hiringDeptName;
                txtHiringDeptCity.Text = objCandidateProfExp.hiringDeptCity;
                // Country and state text are shown only for positive sids, the same conditions
                // under which Page_Load looked the names up.
                if (objCandidateProfExp.hiringCountrySid > 0)
                {
                    txtCountry.Text = objCandidateProfExp.hiringDeptCounrty;
                }
                if (objCandidateProfExp.hiringProvinceSid > 0)
                {
                    txtState.Text = objCandidateProfExp.hiringDeptProvince;
                }
                
                txtDirectSupervisor.Text = objCandidateProfExp.directSupervisor;
                txtDirectSupervisor1.Text = objCandidateProfExp.otherdirectSupervisor;

                // Builds both the list box and the '*'-joined hidden field from the ten report
                // slots in order, skipping empty slots; e.g. slots "Ann", "Bob", empty, "Cy" give
                // hidden "Ann*Bob*Cy". The first slot's item gets an empty value and the others
                // use the name as their value.
                if (objCandidateProfExp.firstLineReports.Length > 0)
                {
                    lstSelectedFirstLineReports.Items.Add(new ListItem(objCandidateProfExp.firstLineReports, ""));
                    hiddenFirstLineReports.Value += objCandidateProfExp.firstLineReports;
                }

                if (objCandidateProfExp.firstLineReport2.Length > 0)
                {
                    lstSelectedFirstLineReports.Items.Add(new ListItem(objCandidateProfExp.firstLineReport2, objCandidateProfExp.firstLineReport2));
                    hiddenFirstLineReports.Value = hiddenFirstLineReports.Value + "*" + objCandidateProfExp.firstLineReport2;
                }

                if (objCandidateProfExp.firstLineReport3.Length > 0)
                {
                    lstSelectedFirstLineReports.Items.Add(new ListItem(objCandidateProfExp.firstLineReport3, objCandidateProfExp.firstLineReport3));
                    hiddenFirstLineReports.Value = hiddenFirstLineReports.Value + "*" + objCandidateProfExp.firstLineReport3;
                }

                if (objCandidateProfExp.firstLineReport4.Length > 0)
                {
                    lstSelectedFirstLineReports.Items.Add(new ListItem(objCandidateProfExp.firstLineReport4, objCandidateProfExp.firstLineReport4));
                    hiddenFirstLineReports.Value = hiddenFirstLineReports.Value + "*" + objCandidateProfExp.firstLineReport4;
                }

                if (objCandidateProfExp.firstLineReport5.Length > 0)
                {
                    lstSelectedFirstLineReports.Items.Add(new ListItem(objCandidateProfExp.firstLineReport5, objCandidateProfExp.firstLineReport5));
                    hiddenFirstLineReports.Value = hiddenFirstLineReports.Value + "*" + objCandidateProfExp.firstLineReport5;
                }

                if (objCandidateProfExp.firstLineReport6.Length > 0)
                {
                    lstSelectedFirstLineReports.Items.Add(new ListItem(objCandidateProfExp.firstLineReport6, objCandidateProfExp.firstLineReport6));
                    hiddenFirstLineReports.Value = hiddenFirstLineReports.Value + "*" + objCandidateProfExp.firstLineReport6;
                }

                if (objCandidateProfExp.firstLineReport7.Length > 0)
                {
                    lstSelectedFirstLineReports.Items.Add(new ListItem(objCandidateProfExp.firstLineReport7, objCandidateProfExp.firstLineReport7));
                    hiddenFirstLineReports.Value = hiddenFirstLineReports.Value + "*" + objCandidateProfExp.firstLineReport7;
                }

                if (objCandidateProfExp.firstLineReport8.Length > 0)
                {
                    lstSelectedFirstLineReports.Items.Add(new ListItem(objCandidateProfExp.firstLineReport8, objCandidateProfExp.firstLineReport8));
                    hiddenFirstLineReports.Value = hiddenFirstLineReports.Value + "*" + objCandidateProfExp.firstLineReport8;
                }

                if (objCandidateProfExp.firstLineReport9.Length > 0)
                {
                    lstSelectedFirstLineReports.Items.Add(new ListItem(objCandidateProfExp.firstLineReport9, objCandidateProfExp.firstLineReport9));
                    hiddenFirstLineReports.Value = hiddenFirstLineReports.Value + "*" + objCandidateProfExp.firstLineReport9;
                }

                if (objCandidateProfExp.firstLineReport10.Length > 0)
                {
                    lstSelectedFirstLineReports.Items.Add(new ListItem(objCandidateProfExp.firstLineReport10, objCandidateProfExp.firstLineReport10));
                    hiddenFirstLineReports.Value = hiddenFirstLineReports.Value + "*" + objCandidateProfExp.firstLineReport10;
                }

                txtTotalNoOfReports.Text = objCandidateProfExp.totalNumberOfReports;

                // For a current job the to-date boxes are hidden and set to "01" and "0001". These
                // values pass the month-length, to-year-length and not-after-this-year server
                // checks, and ValidatorFromToYear skips its check while chkCurrent is checked.
                if (objCandidateProfExp.Current) 
                {
                    chkCurrent.Checked = true;
                    // Hide the "to year" and "to month"
                    txtToMonth.Attributes.Add("style", "display:none");
                    txtToYear.Attributes.Add("style", "display:none");
                    txtToMonth.Text = "01";
                    txtToYear.Text = "0001";
                }
                else
                {
                    chkCurrent.Checked = false;
                    // hide the "present" label
                    lblCurrent.Attributes.Add("style", "display:none");
                }
            }
            catch (Exception exc)
            {
                ErrorHandler.HandleError(exc);
            }
        }

        /// <summary>
        /// Copies the form into objCandidateProfExp ahead of the database update and does nothing
        /// when no record is loaded. Country, state and key relationships are not copied here; Save
        /// writes them with separate calls.
        /// </summary>
        public void BuildEntityFromGUI()
        {
            try
            {
                if (null == objCandidateProfExp)
                    return;

                objCandidateProfExp.fromMonth = txtFromMonth.Text;
                objCandidateProfExp.fromYear = txtFromYear.Text;
                objCandidateProfExp.toMonth = txtToMonth.Text;
                objCandidateProfExp.toYear = txtToYear.Text;

                objCandidateProfExp.hiringDeptName = txtNameOfHiringDept.Text;
                objCandidateProfExp.hiringDeptCity = txtHiringDeptCity.Text;

                objCandidateProfExp.hideCompanyName = chkHideCompanyName.Checked;
                objCandidateProfExp.directSupervisor = txtDirectSupervisor.Text;
                objCandidateProfExp.otherdirectSupervisor = txtDirectSupervisor1.Text;

                if (chkCurrent.Checked)
                {
                    objCandidateProfExp.Current = true;
                }
                else
                {
                    objCandidateProfExp.Current = false;

                }
                
       
                // All ten report slots are cleared first so that a shorter list removes names
                // saved earlier. The first ten '*'-separated pieces then fill the slots in order
                // and any further pieces are dropped; e.g. "Ann*Bob*Cy" sets slots 1 to 3 and
                // leaves 4 to 10 empty.
                objCandidateProfExp.firstLineReports = "";
                objCandidateProfExp.firstLineReport2 = "";
                objCandidateProfExp.firstLineReport3 = "";
                objCandidateProfExp.firstLineReport4 = "";
                objCandidateProfExp.firstLineReport5 = "";
                objCandidateProfExp.firstLineReport6 = "";
                objCandidateProfExp.firstLineReport7 = "";
                objCandidateProfExp.firstLineReport8 = "";
                objCandidateProfExp.firstLineReport9 = "";
                objCandidateProfExp.firstLineReport10 = "";

                if (hiddenFirstLineReports.Value.Length > 0)
                {
                    string[] arrFirstLineReports = hiddenFirstLineReports.Value.Split('*');

                    if (arrFirstLineReports.Length > 0)
                    {

                        if (!(arrFirstLineReports.Length < 1))
                        {
                            objCandidateProfExp.firstLineReports = arrFirstLineReports[0];
                        }

                        if (!(arrFirstLineReports.Length < 2))
                        {
                            objCandidateProfExp.firstLineReport2 = arrFirstLineReports[1];
                        }

                        if (!(arrFirstLineReports.Length < 3))
                        {
                            objCandidateProfExp.firstLineReport3 = arrFirstLineReports[2];
                        }

                        if (!(arrFirstLineReports.Length < 4))
                        {
                            objCandidateProfExp.firstLineReport4 = arrFirstLineReports[3];
                        }

                        if (!(arrFirstLineReports.Length < 5))
                        {
                            objCandidateProfExp.firstLineReport5 = arrFirstLineReports[4];
                        }

                        if (!(arrFirstLineReports.Length < 6))
                        {
                            objCandidateProfExp.firstLineReport6 = arrFirstLineReports[5];
                        }

                        if (!(arrFirstLineReports.Length < 7))
                        {
                            objCandidateProfExp.firstLineReport7 = arrFirstLineReports[6];
                        }

                        if (!(arrFirstLineReports.Length < 8))
                        {
                            objCandidateProfExp.firstLineReport8 = arrFirstLineReports[7];
                        }

                        if (!(arrFirstLineReports.Length < 9))
                        {
                            objCandidateProfExp.firstLineReport9 = arrFirstLineReports[8];
                        }

                        if (!(arrFirstLineReports.Length < 10))
                        {
                            objCandidateProfExp.firstLineReport10 = arrFirstLineReports[9];
                        }
                    }
                }

                objCandidateProfExp.totalNumberOfReports = txtTotalNoOfReports.Text;
            }
            catch (Exception exc)
            {
                ErrorHandler.HandleError(exc);
            }
        }

        /// <summary>
        /// Builds the XML for the ExpTabs strip: four tabs with localized captions. The
        /// company-information tab is marked selected and uses navigateUrl '#' so it stays on this
        /// page; the others link to the sibling experience pages.
        /// </summary>
        private string BuildXmlTabData()
        {
            string xmlTabData = "";
            xmlTabData = "<TabStrip><TabRow level='ExperienceHistory'>" +
                "<Tab id='01' text='" + this.GetLocalResourceObject("summary.Text").ToString() + "' navigateUrl='ExperienceSummary.aspx' isSelected='false' ></Tab>" +
                "<Tab id='02' text='" + this.GetLocalResourceObject("jobTitle.Text").ToString() + "' navigateUrl='ExperienceTitle.aspx' isSelected='false'></Tab>" +
                "<Tab id='04' text='" + this.GetLocalResourceObject("comanyInfo.Text").ToString() + "' navigateUrl='#' isSelected='true' ></Tab>" +
                "<Tab id='05' text='" + this.GetLocalResourceObject("details.Text").ToString() + "' navigateUrl='ExperienceDetails.aspx' isSelected='false' ></Tab>" +
                "</TabRow></TabStrip>";

            return xmlTabData;
        }

        #region Server Side Validation
        /// <summary>
        /// An unset args.IsValid stays true, so each handler here sets it only to false on failure.
        /// With chkCurrent checked the year order is not checked. Otherwise a from year later than
        /// the to year fails, and an empty to year counts as 0, so e.g. from 2010 with no to year
        /// fails. Non-numeric text makes Convert.ToInt32 throw.
        /// </summary>
        private void ValidatorFromToYear_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            if (chkCurrent.Checked)
                args.IsValid = true;
            else
            {
                if (Convert.ToInt32(txtFromYear.Text) > Convert.ToInt32(txtToYear.Text == "" ? "0" : txtToYear.Text))
                    args.IsValid = false;
            }

        }

        /// <summary>
        /// Compares months only when both years are equal, counting an empty to year or month as 0;
        /// e.g. 2015-06 to 2015-03 fails, while 2015-03 to 2016-01 passes. This handler does not
        /// look at chkCurrent.
        /// </summary>
        private void ValidatorFromToDate_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            if (Convert.ToInt32(txtFromYear.Text) == Convert.ToInt32(txtToYear.Text == "" ? "0" : txtToYear.Text))
            {
                if (Convert.ToInt32(txtFromMonth.Text) > Convert.ToInt32(txtToMonth.Text == "" ? "0" : txtToMonth.Text))
                    args.IsValid = false;
            }

        }

        /// <summary>
        /// Fails when the from year has fewer than four characters, e.g. "99"; it counts
        /// characters, not digits.
        /// </summary>
        private void ValidatorFourDigits_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            if (txtFromYear.Text.Length < 4)
                args.IsValid = false;
        }

        /// <summary>
        /// Same four-character length rule, applied to the to year.
        /// </summary>
        private void ValidatorFromToYearDigits_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            if (txtToYear.Text.Length < 4)
                args.IsValid = false;
        }

        /// <summary>
        /// Compares the to year with DateTime.Now.Year: an empty to year counts as 0 and passes,
        /// and any year after the current one fails.
        /// </summary>
        private void ValidatorFromYearLessCurrent_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            if (Convert.ToInt32(txtToYear.Text == "" ? "0" : txtToYear.Text) > DateTime.Now.Year)
            {
                args.IsValid = false;
            }

        }

        /// <summary>
        /// Requires both month boxes to hold at least two characters, so "3" fails and "03" passes;
        /// BuildGUIFromEntity pads stored months to meet this rule.
        /// </summary>
        private void ValidatorFromToMonth_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            if (txtToMonth.Text.Length < 2 || txtFromMonth.Text.Length < 2)
            {
                args.IsValid = false;
            }
        }
        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the handlers it attaches, including
        /// Page_Load on the Load event, are in place before those events fire.
        /// </summary>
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
            this.ValidatorFromToYear.ServerValidate += new ServerValidateEventHandler(this.ValidatorFromToYear_ServerValidate);
            this.ValidatorFromToDate.ServerValidate += new ServerValidateEventHandler(this.ValidatorFromToDate_ServerValidate);
            this.ValidatorFourDigits.ServerValidate += new ServerValidateEventHandler(this.ValidatorFourDigits_ServerValidate);
            this.ValidatorFromToMonth.ServerValidate += new ServerValidateEventHandler(this.ValidatorFromToMonth_ServerValidate);
            this.ValidatorFromToYearDigits.ServerValidate += new ServerValidateEventHandler(this.ValidatorFromToYearDigits_ServerValidate);
            this.ValidatorFromYearLessCurrent.ServerValidate += new ServerValidateEventHandler(this.ValidatorFromYearLessCurrent_ServerValidate);
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.Load += new System.EventHandler(this.Page_Load);
            CustomValidatorName.ServerValidate += new ServerValidateEventHandler(this.checkName);
            CustomValidatorCity.ServerValidate += new ServerValidateEventHandler(this.checkCity);
            CustomValidatorProvince.ServerValidate += new ServerValidateEventHandler(this.checkProvince);
            CustomValidatorCountry.ServerValidate += new ServerValidateEventHandler(this.checkCountry);

        }
        #endregion

        /// <summary>
        /// Validity is exactly the result of isValidateCompanyName on the department name; the
        /// city, province and country handlers below do the same with isValidateName on their own
        /// boxes.
        /// </summary>
        private void checkName(Object source, ServerValidateEventArgs args)
        {
            if (Brilabex.Admin.Framework.Utility.isValidateCompanyName(txtNameOfHiringDept.Text))
            {
                args.IsValid = true;
            }
            else
            {
                args.IsValid = false;
            }
        }

        private void checkCity(Object source, ServerValidateEventArgs args)
        {
            if (Brilabex.Admin.Framework.Utility.isValidateName(txtHiringDeptCity.Text))
            {
                args.IsValid = true;
            }
            else
            {
                args.IsValid = false;
            }
        }

        private void checkProvince(Object source, ServerValidateEventArgs args)
        {
            if (Brilabex.Admin.Framework.Utility.isValidateName(txtState.Text))
            {
                args.IsValid = true;
            }
            else
            {
                args.IsValid = false;
            }
        }

        /// <summary>
        /// Country text is held to the same name rule as city and province.
        /// </summary>
        private void checkCountry(Object source, ServerValidateEventArgs args)
        {
            if (Brilabex.Admin.Framework.Utility.isValidateName(txtCountry.Text))
            {
                args.IsValid = true;
            }
            else
            {
                args.IsValid = false;
            }
        }
    }
}
