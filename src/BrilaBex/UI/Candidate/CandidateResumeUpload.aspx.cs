/*
 * Registers a job candidate from one ASP.NET form and hands the uploaded resume off to scoring.
 * InitializeCulture and Page_Load set the culture, read query-string state and fill the
 * drop-downs. The custom validators wired in InitializeComponent check names, phone, agreement and
 * dates on postback. On submit, btnSubmit_Click calls InsertRecord, which inserts or updates the
 * candidate and writes the login keys into session. Only when that leaves candidateSid above zero
 * does it go on to employment history, education, the English and Chinese resume uploads, the
 * duplicate-email check, step tracking, the welcome mail and the score run. The fields candidate,
 * candidateSid and isPageUpdating carry state from InsertRecord to those later steps, so
 * InsertRecord must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Brilabex.Admin.Biz.Entity;
using UI.UserControls;
using En.InsertInfo;
using Brilabex.UserControls.Common;
using Brilabex.Admin.Framework;
using BrilaBex.BusinessRules;


namespace BrilaBex.UI.Candidate
{
    public class CandidateResumeUpload : System.Web.UI.Page, BrilaBex.Interfaces.INavMenu
    {
        /// <summary>
        /// Query-string key read by GetPositionSid; Page_Load appends the same key to the login
        /// link.
        /// </summary>
        public const string QRYSTRING_JOBSID = "positionSid";
        private const int ZERO = 0;
        /// <summary>
        /// Value that ClosePorcessBar stores for this candidate in Global.ScoreStatus when no
        /// resume URL is found to score.
        /// </summary>
        private const int ScoreClosedStatus = 11;

        /// <summary>
        /// Each protected control field is bound by ASP.NET to the control with the same ID in the
        /// page markup, so renaming one means changing the markup too.
        /// </summary>
        protected DropDownList ddnJobFunction;
        protected ValidationSummary ValidationSummary2;
        protected TextBox txtEmail;
        protected TextBox txtFirstMidName;
        protected TextBox txtLastName;
        protected TextBox txtLastNameChin;
        protected TextBox txtFirstNameChin;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtCountryCode;
        protected TextBox txtAreaCode;
        protected TextBox txtPhoneNumber;
        protected TextBox txtExt;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected TextBox txtPassword;
        protected TextBox txtConfirmPassword;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected CompareValidator CompareValidator1;
        protected RequiredFieldValidator RequiredFieldValidator8;
        protected Label lblException;
        protected scirecdotnet.Web.DropDownLists.WebDropDownList_PhoneTypeMaster ddnPhoneType;
        protected CustomValidator CustomValidator5;
        protected CustomValidator Customvalidator1;
        protected CustomValidator CustomValidatorName;
        protected CustomValidator CustomValidatorPhone;
        protected DropDownList ddnIndustryList;
        protected DropDownList ddnHeardFromList;
        protected DropDownList ddnMailLanguagelist;
        protected CustomValidator Customvalidator2;
        protected HtmlInputHidden canAchievements;
        protected HtmlInputHidden canWinningAttributes;
        protected HtmlInputHidden canResponsibilities;
        protected HtmlInputText txtWhereDidYouLearn;
        protected Localize lblWhereDidYouLearn;
        protected Button btnSubmit;
        protected TextBox txtNameOfHiringDept1;
        protected TextBox txtJobTitle1;
        protected TextBox txtFromMonth1;
        protected TextBox txtFromYear1;
        protected TextBox txtToMonth1;
        protected TextBox txtToYear1;
        protected TextBox txtNameOfHiringDept2;
        protected TextBox txtJobTitle2;
        protected TextBox txtFromMonth2;
        protected TextBox txtFromYear2;
        protected TextBox txtToMonth2;
        protected TextBox txtToYear2;
        protected RegularExpressionValidator Regularexpressionvalidator1;
        protected RegularExpressionValidator Regularexpressionvalidator4;
        protected RegularExpressionValidator Regularexpressionvalidator5;
        protected RegularExpressionValidator Regularexpressionvalidator6;
        protected RegularExpressionValidator Regularexpressionvalidator7;
        protected RegularExpressionValidator Regularexpressionvalidator8;
        protected RegularExpressionValidator Regularexpressionvalidator9;
        protected RegularExpressionValidator Regularexpressionvalidator10;
        protected HtmlInputHidden hdRank;
        /// <summary>
        /// English and Chinese resume inputs; btnSubmit_Click uploads them in that order, and
        /// CheckFileName inspects only the English one.
        /// </summary>
        protected HtmlInputFile resumePath;
        protected HtmlInputFile resumeChinPath;
        protected HyperLink lnkLogin;
        protected Panel pnlHidden;
        protected Panel pnlPrepare;
        protected BrilaBex.UI.UserControls.QualificationEducation QualificationEducation1;
        protected CustomValidator resumeValidator;
        protected PlaceHolder plhRewardTxt;
        protected CustomValidator birthDateValidator;
        protected CustomValidator ValidatortxtToYear1;
        protected CustomValidator ValidatortxtToYear2;
        protected CustomValidator ValidatortxtFromYear1;
        protected CustomValidator ValidatortxtFromYear2;
        protected TextBox txtBirthmonth;
        protected TextBox txtBirthday;
        protected TextBox txtBirthyear;
        protected CustomValidator ValidatorYear;
        protected CustomValidator ValidatorMonth;
        protected CustomValidator ValidatorDay;
        protected CheckBox chkCurrent;
        private bool isValid;
        protected global::UI.UserControls.Language language;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected CustomValidator CustomValidatorAgree;
        protected CheckBox chkAgreement;
        protected Brilabex.UserControls.Common.HideCandidateResume HideCandidateResume1;

        /// <summary>
        /// Set only by InsertRecord after the insert or update. It stays 0 when InsertRecord
        /// catches a non-SQL error before that point, and btnSubmit_Click then skips every later
        /// step.
        /// </summary>
        private int candidateSid = 0;
        /// <summary>
        /// Working entity for one request. It is filled from session by BuildGUIFromEntity or
        /// InsertRecord, written from the form by BuildEntityFromGUI, and stored back into session
        /// at the end of InsertRecord.
        /// </summary>
        private Brilabex.Admin.Biz.Entity.Candidate candidate = null;
        /// <summary>
        /// Set when InsertRecord updated a candidate already held in session; btnSubmit_Click then
        /// skips the duplicate-email check.
        /// </summary>
        private bool isPageUpdating = false;
        /// <summary>
        /// Filled from the query string by GetPositionSid in Page_Load; stays 0 when the value is
        /// missing or not numeric.
        /// </summary>
        private int positionSid = 0;

        #region Culture

        /// <summary>
        /// Both constants are lower case and are only compared with lower-cased strings.
        /// </summary>
        private const string lingoChinese = "zh-cn";
        private const string lingoEnglish = "en-us";

        /// <summary>
        /// Holds the query-string value after InitializeCulture, or null when it is absent.
        /// Page_Load then overwrites it with the lower-cased global resource "Lingo", and that is
        /// the value BuildGUIFromEntity, BuildEntityFromGUI and InsertEmploymentHistory see.
        /// </summary>
        protected string lingo = "en-US";
        /// <summary>
        /// Set by Page_Load from the param query value: 1, 2 or 3 for the recognized sources,
        /// otherwise left at 0. It is protected, so the page markup has access to it.
        /// </summary>
        protected int source = 0;

        //load locale resource file
        protected override void InitializeCulture()
        {
            // InitializeCulture runs before the controls are loaded, so the language can only come
            // from the raw query string here.
            lingo = Request.QueryString["lingo"];
            if (!string.IsNullOrEmpty(lingo))
            {
                // "zh" and "zh-cn" in any case become zh-CN, and "en" becomes en-US. Any other
                // non-empty value reaches CultureInfo unchanged, and a name it does not recognize
                // throws.
                if (lingo.ToLower() == lingoChinese || lingo.ToLower() == "zh")
                {
                    lingo = "zh-CN";
                }
                else if (lingo.ToLower() == "en-US" || lingo.ToLower() == "en")
                {
                    lingo = "en-US";
                }
                // CreateSpecificCulture turns a neutral name such as "fr" into a specific culture
                // such as fr-FR, which CurrentCulture uses for number and date formatting.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(lingo);
                System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(lingo);
            }
        }

        #endregion


        #region Advanced Reward at Registration Page 1 and Page 2
        /// <summary>
        /// Looks up the reward rows for one step and key word and returns AdvancedResumeStepRewards
        /// from the first row, or 0 when no rows come back.
        /// </summary>
        private int GetAdvancedResumeStep_Reward(int CandidateSid, string AdvancedResumeStep, string rtpNameKeyWord)
        {
            int intADvancedResumeReward = 0;

            try
            {
                System.Collections.ArrayList al = BrilaBex.DBUtils.CandidateDBUtil.GetAdvancedResumeStep_SingleReward(CandidateSid, AdvancedResumeStep, rtpNameKeyWord);
                if (al.Count > 0)
                {
                    Brilabex.Admin.Biz.Entity.ResumeRewards rewards = new Brilabex.Admin.Biz.Entity.ResumeRewards();
                    rewards = (Brilabex.Admin.Biz.Entity.ResumeRewards)al[0];

                    intADvancedResumeReward = rewards.AdvancedResumeStepRewards;
                }
            }
            catch (Exception ex)
            {
                string exErrMsg = ex.Message + ",";
                exErrMsg += "CandidateSid=" + CandidateSid.ToString();
                exErrMsg += ",AdvancedResumeStep=" + AdvancedResumeStep;
                exErrMsg += ",rtpNameKeyWord=" + rtpNameKeyWord;
                // Rethrows with the three arguments appended to the message and the original kept
                // as the inner exception, so a log shows which lookup failed.
                throw new Exception(exErrMsg, ex);
            }
            return intADvancedResumeReward;
        }
        #endregion



        #region validate agree

        /// <summary>
        /// Server side of CustomValidatorAgree: valid exactly when chkAgreement is ticked.
        /// btnSubmit_Click also calls this validator's Validate directly before reading
        /// Page.IsValid.
        /// </summary>
        private void checkAgreement(Object source, ServerValidateEventArgs args)
        {

            if (chkAgreement.Checked)
            {
                args.IsValid = true;

            }
            else
            {
                args.IsValid = false;
            }
        }

        #endregion

        #region validate name

        /// <summary>
        /// All four name boxes and both employer boxes must pass their Utility checks. One failing
        /// box marks the whole validator invalid, so its message cannot say which box failed.
        /// </summary>
        private void checkName(Object source, ServerValidateEventArgs args)
        {
            if (Utility.isValidateName(txtFirstMidName.Text) &&
                Utility.isValidateName(txtFirstNameChin.Text) &&
                Utility.isValidateName(txtLastName.Text) &&
                Utility.isValidateName(txtLastNameChin.Text) &&
                Utility.isValidateCompanyName(txtNameOfHiringDept1.Text) &&
                Utility.isValidateCompanyName(txtNameOfHiringDept2.Text)
                )
            {
                args.IsValid = true;//valid,return true

            }
            else
            {
                args.IsValid = false;//not valid,return false
            }
        }
        #endregion

        #region validate phone
        /// <summary>
        /// Each of the four phone parts, the extension included, is trimmed and must pass
        /// Utility.IsNumeric; whether a blank part passes depends on that helper.
        /// </summary>
        private void checkPhone(Object source, ServerValidateEventArgs args)
        {
            if (
                Utility.IsNumeric(txtCountryCode.Text.Trim()) &&
                Utility.IsNumeric(txtAreaCode.Text.Trim()) &&
                Utility.IsNumeric(txtPhoneNumber.Text.Trim()) &&
                Utility.IsNumeric(txtExt.Text.Trim()))
            {
                args.IsValid = true;//valid,return true

            }
            else
            {
                args.IsValid = false;//not valid,return false
            }
        }
        #endregion

        #region advancedResumeReward

        /// <summary>
        /// Constant true, whatever the candidate or request.
        /// </summary>
        public bool ResReward_Override
        {
            get
            {
                return true;//Override all current page reward value
            }
        }

        public int ResReward_CurrPage
        {
            get
            {
                // With candidateRTP set to "NORTP", this getter returns 0.
                string candidateRTP = "NORTP";

                if (candidateRTP == "") //Session expired
                {
                    throw new Exception("Session Expired. candidateRTP is empty");
                }
                if (candidateRTP != "NORTP") //NORTP
                {
                    return GetAdvancedResumeStep_Reward(0, "Registration Page 1", candidateRTP);
                }
                else
                    return 0;
            }
        }

        public int ResReward_NextPage
        {
            get
            {
                // Same pattern as ResReward_CurrPage but for Registration Page 2; with "NORTP" it
                // returns 0.
                string candidateRTP = "NORTP";
                if (candidateRTP != "NORTP") //NORTP
                {
                    return GetAdvancedResumeStep_Reward(0, "Registration Page 2", candidateRTP);
                }
                else
                    return 0;
            }
        }

        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Replaces the value InitializeCulture took from the query string with the lower-cased
            // resource "Lingo" of the active UI culture.
            lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower();
            this.lnkLogin.NavigateUrl = "~/UI/candidate/CandidateLoginForm.aspx";
            positionSid = GetPositionSid();
            // A numeric positionSid shows pnlHidden instead of pnlPrepare, keeps the Sid in
            // session as POSITION_SID, and carries it on the login link as ?positionSid=N.
            if (positionSid > 0)
            {
                this.pnlHidden.Visible = true;
                this.pnlPrepare.Visible = false;
                Session["POSITION_SID"] = positionSid;
                this.lnkLogin.NavigateUrl += "?positionSid=" + positionSid.ToString();
            }
            if (Request.QueryString.Get("jobMatrixSid") != null)
            {
                // Stored as the raw query-string text, unparsed.
                Session["JobMatrixSid"] = Request.QueryString.Get("jobMatrixSid");
            }
            // Cleared on every request so that an error from an earlier postback is not shown
            // again.
            this.lblException.Text = "";
            if (!this.Page.IsPostBack)
            {
                // Only on first load: drops the candidate and company login markers left in
                // session. InsertRecord sets CandidateLogined again after a successful save.
                if (Session["CandidateLogined"] != null)
                    Session.Remove("CandidateLogined");
                if (Session["CompanyLogined"] != null)
                    Session.Remove("CompanyLogined");
                // The drop-downs are filled only on first load; postbacks rely on view state for
                // their items and selections.
                LoadPhoneType();
                LoadJobFunction();
                LoadIndustryList();
                LoadHeardFromList();
                BuildGUIFromEntity();
                this.language.BindLanguage(-1, lingo);
                this.ddnHeardFromList.Attributes.Add("onchange", "sourceChangeFunc()");
                InsertInfoByRegister insertInfo = new InsertInfoByRegister();
                insertInfo.Insert(insertInfo, this.Page);
                // The mail language defaults to the site language; any other resource value leaves
                // the markup's default selection.
                if (this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == lingoChinese)
                {
                    this.ddnMailLanguagelist.SelectedValue = "zh-CN";
                }
                if (this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == lingoEnglish)
                {
                    this.ddnMailLanguagelist.SelectedValue = "en-US";
                }
            }
            // Runs on every request, postbacks included, so the locked "heard from" choice and
            // source are set again each time. Example: ?param=Dynamic lower-cases to "dynamic",
            // selects the item with value "dynamic", disables the list and sets source to 3. Two
            // branches select fixed display-style values, while the others select the lower-cased
            // param itself.
            string param = Request.QueryString["param"];
            if (!string.IsNullOrEmpty(param))
            {
                if (param.ToLower() == "eassol")
                {
                    this.ddnHeardFromList.SelectedValue = param.ToLower();
                    this.ddnHeardFromList.Enabled = false;
                    source = 1;
                }
                else if (param.ToLower() == "asianetchina")
                {
                    this.ddnHeardFromList.SelectedValue = "AsiaNet China";
                    this.ddnHeardFromList.Enabled = false;
                    source = 2;
                }
                else if (param.ToLower() == "dynamicresources")
                {
                    this.ddnHeardFromList.SelectedValue = "Dynamic Resources";
                    this.ddnHeardFromList.Enabled = false;
                    source = 3;
                }
                else if (param.ToLower() == "asianet")
                {
                    this.ddnHeardFromList.SelectedValue = param.ToLower();
                    this.ddnHeardFromList.Enabled = false;
                    source = 2;
                }
                else if (param.ToLower() == "dynamic")
                {
                    this.ddnHeardFromList.SelectedValue = param.ToLower();
                    this.ddnHeardFromList.Enabled = false;
                    source = 3;
                }
            }
            // Hidden on every request, postbacks included.
            this.plhRewardTxt.Visible = false;
        }

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // base.OnInit runs after InitializeComponent, so the Load handler and the validator
            // handlers are attached before the events they listen to fire.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            this.CustomValidatorAgree.ServerValidate +=
                new ServerValidateEventHandler(this.checkAgreement);
            this.CustomValidatorName.ServerValidate +=
                new ServerValidateEventHandler(this.checkName);
            this.CustomValidatorPhone.ServerValidate +=
                new ServerValidateEventHandler(this.checkPhone);
            this.ValidatorYear.ServerValidate += new ServerValidateEventHandler(this.ValidatorYear_ServerValidate);
            this.ValidatorMonth.ServerValidate += new ServerValidateEventHandler(this.ValidatorMonth_ServerValidate);
            this.ValidatorDay.ServerValidate += new ServerValidateEventHandler(this.ValidatorDay_ServerValidate);
            this.birthDateValidator.ServerValidate += new ServerValidateEventHandler(this.birthDateValidator_ServerValidate);
            this.ValidatortxtToYear1.ServerValidate += new ServerValidateEventHandler(this.ValidatortxtToYear1_ServerValidate);
            this.ValidatortxtToYear2.ServerValidate += new ServerValidateEventHandler(this.ValidatortxtToYear2_ServerValidate);
            this.ValidatortxtFromYear1.ServerValidate += new ServerValidateEventHandler(this.ValidatortxtFromYear1_ServerValidate);
            this.ValidatortxtFromYear2.ServerValidate += new ServerValidateEventHandler(this.ValidatortxtFromYear2_ServerValidate);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
        #region Utilities
        /// <summary>
        /// Fills job functions in the resource language. The "0" prompt item is inserted whether or
        /// not rows come back, so SelectedValue is always a number for the Convert.ToInt32 calls in
        /// InsertRecord and btnSubmit_Click.
        /// </summary>
        private void LoadJobFunction()
        {
            System.Collections.ArrayList jobFunctionArrayList = BrilaBex.DBUtils.GeneralDBUtil.RetrieveManagementFunctionList(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            if (jobFunctionArrayList != null && jobFunctionArrayList.Count > 0)
            {
                this.ddnJobFunction.DataSource = jobFunctionArrayList;
                this.ddnJobFunction.DataTextField = "description";
                this.ddnJobFunction.DataValueField = "Sid";
                this.ddnJobFunction.DataBind();
                this.ddnJobFunction.Items.Insert(0, new ListItem(this.GetGlobalResourceObject("Resources", "select").ToString(), "0"));
            }
            else
            {
                this.ddnJobFunction.Items.Insert(0, new ListItem(this.GetGlobalResourceObject("Resources", "select").ToString(), "0"));
            }
        }
        /// <summary>
        /// Unlike LoadJobFunction, this adds the prompt item only when rows come back; an empty
        /// result leaves the list with no items.
        /// </summary>
        private void LoadIndustryList()
        {
            System.Collections.ArrayList IndustryArrayList = BrilaBex.DBUtils.GeneralDBUtil.RetrieveIndustryList(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            if (IndustryArrayList != null && IndustryArrayList.Count > 0)
            {
                this.ddnIndustryList.DataSource = IndustryArrayList;
                this.ddnIndustryList.DataTextField = "description";
                this.ddnIndustryList.DataValueField = "industrySid";
                this.ddnIndustryList.DataBind();
                this.ddnIndustryList.Items.Insert(0, new ListItem(this.GetGlobalResourceObject("Resources", "select").ToString(), "0"));
            }
        }
        private void LoadHeardFromList()
        {
        }
        /// <summary>
        /// Shows the free-text box only for "Other Media" and "Others", the same two values for
        /// which CheckWhereYouLearn requires that box to be filled.
        /// </summary>
        protected void ddnHeardFromList_Changed(Object sender, EventArgs e)
        {
            if (this.ddnHeardFromList.SelectedValue == "Other Media" || this.ddnHeardFromList.SelectedValue == "Others")
            {
                this.lblWhereDidYouLearn.Visible = true;
                this.txtWhereDidYouLearn.Visible = true;
            }
            else
            {
                this.lblWhereDidYouLearn.Visible = false;
                this.txtWhereDidYouLearn.Visible = false;
            }
        }
        /// <summary>
        /// Index 1 preselects the second entry after the refresh.
        /// </summary>
        private void LoadPhoneType()
        {
            this.ddnPhoneType.Initialize("");
            this.ddnPhoneType.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            this.ddnPhoneType.SelectedIndex = 1;
        }
        /// <summary>
        /// Pre-fills the form from the candidate stored in session; returns with the form untouched
        /// unless the CandidateLogined session marker is present.
        /// </summary>
        private void BuildGUIFromEntity()
        {
            if (Session["CandidateLogined"] == null)
                return;

            // Reads the entity stored under the CANDIDATE key, the same key InsertRecord writes at
            // its end.
            candidate = (Brilabex.Admin.Biz.Entity.Candidate)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE, Session);
            if (candidate != null)
            {
                // For English the name boxes map one to one. For any other language the four
                // values are laid out in a different order, and BuildEntityFromGUI uses the exact
                // inverse mapping, so a value loaded here is saved back to the same property.
                // Example: in Chinese, firstName goes into txtLastNameChin here, and
                // txtLastNameChin goes back into firstName there.
                if (lingo.ToLower() == lingoEnglish)
                {
                    txtFirstMidName.Text = candidate.firstName;
                    txtLastName.Text = candidate.lastName;
                    txtLastNameChin.Text = candidate.lastNameZhCn;
                    txtFirstNameChin.Text = candidate.firstNameZhCn;
                }
                else
                {
                    txtLastNameChin.Text = candidate.firstName;
                    txtFirstNameChin.Text = candidate.lastName;
                    txtFirstMidName.Text = candidate.lastNameZhCn;
                    txtLastName.Text = candidate.firstNameZhCn;
                }
                this.ddnPhoneType.SelectedValue = candidate.phone1TypeId.ToString();
                this.txtCountryCode.Text = candidate.phone1CountryCode;
                this.txtAreaCode.Text = candidate.phone1AreaCode;
                this.txtPhoneNumber.Text = candidate.phone1Phone;
                this.txtExt.Text = candidate.phone1Ext;
                this.txtEmail.Text = candidate.emailAddress;
                this.txtPassword.Text = candidate.password;
                // A jobFunctionSid value that matches no item in ddnJobFunction makes the
                // SelectedValue setter throw.
                object jobFunctionSidInQueryString = Request.QueryString["jobFunctionSid"];
                if (jobFunctionSidInQueryString != null)
                {
                    this.ddnJobFunction.SelectedValue = jobFunctionSidInQueryString.ToString();
                }
                // retrieve candidate birth data from database for candidate update
                if (candidate.birthDay > 0)
                {
                    // Day and month get a leading zero so they pass the two-character rule in
                    // ValidatorDay and ValidatorMonth on resubmit: 7 becomes "07", and 12 stays
                    // "12". Values of 0 or below show as blank, matching the -1 that
                    // BuildEntityFromGUI stores for a blank box.
                    txtBirthday.Text = ((candidate.birthDay.ToString().Length == 1) ? "0" : "") + candidate.birthDay.ToString();
                }
                else
                {
                    txtBirthday.Text = string.Empty;
                }
                if (candidate.birthMonth > 0)
                {
                    txtBirthmonth.Text = ((candidate.birthMonth.ToString().Length == 1) ? "0" : "") + candidate.birthMonth.ToString();
                }
                else
                {
                    txtBirthmonth.Text = string.Empty;
                }
                // The year is shown as stored, with no padding; ValidatorYear expects four
                // characters.
                if (candidate.birthYear > 0)
                {
                    txtBirthyear.Text = candidate.birthYear.ToString();
                }
                else
                {
                    txtBirthyear.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Checks the uploaded English resume name for characters above code 255. The name is cut
        /// after the last '/' or '\', whichever comes later, so a full client path of either style
        /// is reduced to the bare file name.
        /// </summary>
        private bool CheckFileName()
        {
            string fileName = resumePath.PostedFile.FileName;
            int p = fileName.LastIndexOf('/');
            int q = fileName.LastIndexOf('\\');
            p = (q > p) ? q : p;
            string file = fileName.Substring(p + 1);
            string fileString = "";
            // Example: "C:\cv\résumé.doc" passes because é is code 233. A name with CJK characters
            // collects them here and fails with the NonEnglisfilename message.
            foreach (char ch in file.ToCharArray())
            {
                if (ch > 255)
                {
                    fileString = fileString + ch;
                }
            }
            if (fileString.Length > 0)
            {
                this.lblException.Text = this.GetLocalResourceObject("NonEnglisfilename.Text").ToString();
                return false;
            }

            return true;
        }
        /// <summary>
        /// Returns false in two cases. An other-media choice with an empty trimmed text box fails
        /// without setting a message; the prompt at index 0 fails and puts the language-dependent
        /// message in lblException. Any other choice passes.
        /// </summary>
        private bool CheckWhereYouLearn()
        {
            string message = "";
            string chineseMessage = "";
            if (this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == lingoChinese)
            {
                message = "请回答您从何得知2030Rx";
                chineseMessage = "请回答您从何得知2030Rx";
            }
            else
            {
                message = "Please answer where did you learn about pelbeRo";
                chineseMessage = "Please answer where did you learn about pelbeRo";
            }
            if ((this.ddnHeardFromList.SelectedValue == "Other Media" || this.ddnHeardFromList.SelectedValue == "Others"))
            {
                if (this.txtWhereDidYouLearn.Value.ToString().Trim().Length > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            else if (ddnHeardFromList.SelectedIndex == 0)
            {
                this.lblException.Text = message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Copies the form into the candidate field, which must already be non-null; InsertRecord
        /// sets it first on both of its paths.
        /// </summary>
        private void BuildEntityFromGUI()
        {
            if (lingo.ToLower() == lingoEnglish)
            {
                candidate.firstName = txtFirstMidName.Text.Trim();
                candidate.lastName = txtLastName.Text.Trim();
                candidate.lastNameZhCn = txtLastNameChin.Text.Trim();
                candidate.firstNameZhCn = txtFirstNameChin.Text.Trim();
            }
            else
            {
                candidate.firstName = txtLastNameChin.Text.Trim();
                candidate.lastName = txtFirstNameChin.Text.Trim();
                candidate.lastNameZhCn = txtFirstMidName.Text.Trim();
                candidate.firstNameZhCn = txtLastName.Text.Trim();
            }
            candidate.phone1TypeId = Convert.ToInt32(this.ddnPhoneType.SelectedValue);
            candidate.phone1CountryCode = this.txtCountryCode.Text;
            candidate.phone1AreaCode = this.txtAreaCode.Text;
            candidate.phone1Phone = this.txtPhoneNumber.Text;
            candidate.phone1Ext = this.txtExt.Text;
            candidate.emailAddress = this.txtEmail.Text.Trim();
            candidate.password = this.txtPassword.Text;
            // The form collects only the first phone, so phone slots 2 to 4 get the fixed type ids
            // 2, 3 and 4, and the RTP Sid is always 0 here.
            candidate.phone2TypeId = 2;

            candidate.phone3TypeId = 3;
            candidate.phone4TypeId = 4;
            candidate.HeardFrom = this.ddnHeardFromList.SelectedValue;
            candidate.MailLanguage = this.ddnMailLanguagelist.SelectedValue;
            candidate.HeardFromOthers = this.txtWhereDidYouLearn.Value;
            candidate.isHiddenFromAllEmployers = this.HideCandidateResume1.IsHidden;
            candidate.RTPSid = 0;
            candidate.UserAgreeYes = this.chkAgreement.Checked;


            // support candidate birth data
            if (string.Empty != txtBirthday.Text)
            {
                candidate.birthDay = Convert.ToInt32(txtBirthday.Text.Trim());
            }
            else
            {
                candidate.birthDay = -1;
            }
            if (string.Empty != txtBirthmonth.Text)
            {
                candidate.birthMonth = Convert.ToInt32(txtBirthmonth.Text.Trim());
            }
            else
            {
                candidate.birthMonth = -1;
            }
            if (string.Empty != txtBirthyear.Text)
            {
                candidate.birthYear = Convert.ToInt32(txtBirthyear.Text.Trim());
            }
            else
            {
                candidate.birthYear = -1;
            }
        }
        /// <summary>
        /// Inserts a new candidate, or updates the one found in session, always with inactive
        /// status. It then records the login in session and saves the job function and industry
        /// choice.
        /// </summary>
        private void InsertRecord()
        {
            try
            {
                candidate = (Brilabex.Admin.Biz.Entity.Candidate)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE, Session);
                if (candidate == null)
                {
                    candidate = new Brilabex.Admin.Biz.Entity.Candidate();
                    this.BuildEntityFromGUI();
                    candidate.status = (int)BrilaBex.DBUtils.enumCandidateStatus.INACTIVE;// candidate status = 0, inactive
                    candidate.firstName = candidate.firstName.Trim();
                    // On a new entity BuildEntityFromGUI does not set middleName, so it may be
                    // null; ?? keeps Trim from throwing.
                    candidate.middleName = (candidate.middleName ?? "").Trim();
                    candidate.lastName = candidate.lastName.Trim();
                    BrilaBex.DBUtils.CandidateDBUtil.InsertCandidate(candidate);
                }
                else
                {
                    // isPageUpdating is set only on this path, and it is what later makes
                    // btnSubmit_Click skip the duplicate-email check.
                    this.BuildEntityFromGUI();
                    candidate.status = (int)BrilaBex.DBUtils.enumCandidateStatus.INACTIVE;// candidate status = 0, inactive
                    candidate.firstName = candidate.firstName.Trim();
                    candidate.middleName = (candidate.middleName ?? "").Trim();
                    candidate.lastName = candidate.lastName.Trim();
                    BrilaBex.DBUtils.CandidateDBUtil.UpdateCandidate(candidate);
                    isPageUpdating = true;
                }
                BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("RESUME_PUBLISHED", Session, 0);
                // candidateSid takes candidate.Sid as it stands after the insert or update;
                // btnSubmit_Click only proceeds when this is above 0.
                candidateSid = candidate.Sid;
                BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE_SID, Session, candidate.Sid);
                // The display name always joins txtFirstMidName and txtLastName, whichever
                // language's names those boxes hold.
                this.Session["LOGIN_USERNAME"] = this.txtFirstMidName.Text.Trim() + " " + this.txtLastName.Text;
                this.Session["CandidateLogined"] = candidate.Sid;
                BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.IS_LOGGEDIN, Session, true);
                // The prompt value "0" is passed through when no job function or industry was
                // chosen.
                BrilaBex.DBUtils.CandidateDBUtil.InsertCandidateJobFunction(candidate.Sid, Convert.ToInt32(this.ddnJobFunction.SelectedValue), Convert.ToInt32(this.ddnIndustryList.SelectedValue));
                // The entity is written to session last. A later submit in the same session
                // therefore finds it and takes the update path.
                BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE, Session, candidate);
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                throw sqlEx;
            }
            catch (Exception ex)
            {
                lblException.Text = ex.Message;
            }
        }
        #endregion
        #region Event Handling methods
        /// <summary>
        /// Runs the whole registration. The local lingo is the resource value as returned, not
        /// lower-cased, and it is what the education save, resume upload, step record and score run
        /// receive; InsertEmploymentHistory uses the lower-cased field instead.
        /// </summary>
        private void btnSubmit_Click(object sender, System.EventArgs e)
        {
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

            // Checked before Page.IsValid, so when it fails the method returns before the
            // validators' result is even read.
            if (!CheckWhereYouLearn())
            {
                return;
            }

            CustomValidatorAgree.Validate();

            string resultResume = "";
            string strLang = "";
            // Index 0 pairs "Eng" with resumePath, and index 1 pairs "Chin" with resumeChinPath.
            string[] resumListLang = new string[] { "Eng", "Chin" };

            if (!Page.IsValid)
                return;
            try
            {
                InsertRecord();
                if (candidateSid > 0)
                {
                    InsertEmploymentHistory();

                    QualificationEducation1.Save(lingo);

                    for (int i = 0; i < resumListLang.Length; i++)
                    {
                        strLang = resumListLang[i];

                        HtmlInputFile htmlInputFileResume;
                        if (i == 0)
                        {
                            htmlInputFileResume = this.resumePath;
                        }
                        else
                        {
                            htmlInputFileResume = this.resumeChinPath;
                        }

                        // An upload-status row is written for each language before SaveResume
                        // runs. When SaveResume returns false, its message is thrown and shown by
                        // the general catch, with the candidate, history and education already
                        // saved.
                        BrilaBex.DBUtils.CandidateResumeUploadStatusDBUtils.InsertCandidateResumeUploadStatus(candidateSid,
                            Convert.ToInt32(this.ddnJobFunction.SelectedValue), true, strLang);
                        HtmlInputFile htmlInputFileLetter = null;
                        if (!BrilaBex.CommonClasses.FileUploadUtil.SaveResume(candidateSid, htmlInputFileResume, htmlInputFileLetter,
                            out resultResume, lingo, strLang))
                            throw new Exception(resultResume);
                    }
                    { // check duplicated email
                        bool dup;
                        // Runs only for new candidates, after the candidate and resumes are
                        // already stored. On a duplicate the redirect uses endResponse false, so
                        // the return is what stops the remaining steps.
                        if (!isPageUpdating)
                        {
                            dup = BrilaBex.CommonClasses.GeneralUtil.CheckDuplicateLogin(txtEmail.Text.Trim(), Session, Context);
                            if (dup)
                            {
                                Response.Redirect("~/UI/Common/DuplicateLogin.aspx", false);
                                return;
                            }

                        }
                    }


                    // Marks Registration Page 1 as completed for this candidate.
                    BrilaBex.DBUtils.AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(
                        candidateSid, "Registration Page 1", true, 0, lingo);

                    this.language.UpdateLanguage(candidateSid, lingo);

                    // The email is passed as both user name and address. SendMail swallows its own
                    // errors, so a mail failure never reaches the catch blocks here.
                    SendMail(txtEmail.Text.Trim(), txtPassword.Text, txtEmail.Text.Trim(), ddnMailLanguagelist.SelectedValue);

                    // calculate the resume score
                    CandidateUploadResume resume = new CandidateUploadResume();
                    string resumeUrl = "";
                    bool bRst = resume.GetResumeUrl(candidateSid, false, ref resumeUrl, GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower());
                    // When a resume URL is found, it is scored by IndustryScoreHelper against
                    // Global.ScoreStatus; otherwise ClosePorcessBar writes ScoreClosedStatus for
                    // this candidate into that same table.
                    if (false != bRst && resumeUrl.Length > 0)
                    {
                        resumeUrl = resumeUrl.ToLower();
                        string tempUploadPath = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ResumeViewedPath"]);
                        tempUploadPath = tempUploadPath.ToLower();
                        HttpServerUtility srv = System.Web.HttpContext.Current.Server;
                        string AppUrl = srv.MapPath("/en").ToLower();
                        // When the configured ResumeViewedPath contains the physical path of /en,
                        // everything before its first "en", minus one more character, becomes a
                        // prefix. Example: ResumeViewedPath c:\web\en\viewed with /en mapped to
                        // c:\web\en gives the prefix c:\web, to which the lower-cased resumeUrl is
                        // appended.
                        if (tempUploadPath.IndexOf(AppUrl) >= 0)//file name contains valid url path
                            resumeUrl = tempUploadPath.Substring(0, tempUploadPath.IndexOf("en") - 1) + resumeUrl;
                        KWLApp.IndustryScoreHelper h = new KWLApp.IndustryScoreHelper();
                        h.DisposeResumeOnUploadResume(candidateSid, resumeUrl, Global.ScoreStatus, lingo);
                    }
                    else//no data show error bar
                        ClosePorcessBar(Global.ScoreStatus);
                    // Reached on both branches; endResponse false lets the method finish normally
                    // instead of aborting the request thread.
                    Response.Redirect("ProcessBar.aspx", false);
                }
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                // Resets this session's progress flag in application state, so a failed submit is
                // not left marked as running.
                Application["progress_isrunning_" + Session.SessionID] = false;
                if (sqlEx.Number == 2601 || sqlEx.Number == 2627) // unique index or unique constraint
                {
                    // Unique index or constraint violations are reported with the page's local
                    // emailExist message.
                    this.lblException.Text = this.GetLocalResourceObject("emailExist.Text").ToString();
                }
                else if (sqlEx.Message != "" && null != this.Session)
                {
                    this.lblException.Text = sqlEx.Message;
                }
                else
                {
                    this.lblException.Text = "";
                }
            }
            catch (Exception ex)
            {
                Application["progress_isrunning_" + Session.SessionID] = false;
                if (null != this.Session)
                    this.lblException.Text = ex.Message;
            }
        }
        #endregion
        #region Pending

        /// <summary>
        /// Saves up to two jobs. Each is saved only when its job title is non-blank, and blank
        /// optional boxes leave the entity's defaults.
        /// </summary>
        private void InsertEmploymentHistory()
        {

            Brilabex.Admin.Biz.Entity.CandidateProExperience employment = null;
            try
            {


                if (txtJobTitle1.Text.Trim() != "")
                {
                    employment = new Brilabex.Admin.Biz.Entity.CandidateProExperience();
                    employment.positionName = txtJobTitle1.Text.Trim();
                    employment.candidateSid = candidateSid;
                    if (txtNameOfHiringDept1.Text.Trim() != "") employment.hiringDeptName = txtNameOfHiringDept1.Text.Trim();
                    if (txtFromMonth1.Text.Trim() != "") employment.fromMonth = txtFromMonth1.Text.Trim();
                    if (txtToMonth1.Text.Trim() != "") employment.toMonth = txtToMonth1.Text.Trim();
                    if (txtFromYear1.Text.Trim() != "") employment.fromYear = txtFromYear1.Text.Trim();
                    if (txtToYear1.Text.Trim() != "") employment.toYear = txtToYear1.Text.Trim();
                    // Only the first job takes the chkCurrent flag and gets the extra
                    // UpdateCandidateProExperience call with the language; the second job is only
                    // inserted. Each saved job records an Employment History step with the Sid
                    // returned by the insert.
                    employment.Current = this.chkCurrent.Checked;
                    employment = BrilaBex.DBUtils.CandidateDBUtil.InsertCandidateProExperience(employment);
                    BrilaBex.DBUtils.CandidateDBUtil.UpdateCandidateProExperience(employment, this.lingo);
                    BrilaBex.DBUtils.AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(
                    candidateSid, "Employment History", true, employment.Sid, this.lingo);
                }
                if (txtJobTitle2.Text.Trim() != "")
                {
                    employment = new Brilabex.Admin.Biz.Entity.CandidateProExperience();
                    employment.positionName = txtJobTitle2.Text.Trim();
                    employment.candidateSid = candidateSid;
                    if (txtNameOfHiringDept2.Text.Trim() != "") employment.hiringDeptName = txtNameOfHiringDept2.Text.Trim();
                    if (txtFromMonth2.Text.Trim() != "") employment.fromMonth = txtFromMonth2.Text.Trim();
                    if (txtToMonth2.Text.Trim() != "") employment.toMonth = txtToMonth2.Text.Trim();
                    if (txtFromYear2.Text.Trim() != "") employment.fromYear = txtFromYear2.Text.Trim();
                    if (txtToYear2.Text.Trim() != "") employment.toYear = txtToYear2.Text.Trim();
                    employment = BrilaBex.DBUtils.CandidateDBUtil.InsertCandidateProExperience(employment);
                    BrilaBex.DBUtils.AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(
                        candidateSid, "Employment History", true, employment.Sid, this.lingo);
                }
            }
            catch (Exception ex)
            {
                // Errors go to ErrorHandler and are not rethrown, so a failed history save does
                // not stop btnSubmit_Click; a failure in the first job also skips the second.
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }

        }


        /// <summary>
        /// Picks the welcome template by mail language: "Welcome_zh_CN" for zh-CN and "Welcome"
        /// otherwise. Nothing is sent when Global.MailMessages has no such entry.
        /// </summary>
        private void SendMail(string userName, string password, string email, string mailLanguage)
        {
            // Neither catch block rethrows, so no error from this method reaches the caller.
            try
            {
                try
                {

                    Brilabex.Admin.Biz.Entity.MailMessages mm = null;
                    object temp = null;

                    if (mailLanguage == "zh-CN")
                    {
                        temp = Global.MailMessages["Welcome_zh_CN"];
                    }
                    else
                    {
                        temp = Global.MailMessages["Welcome"];
                    }
                    if (null != temp)
                    {
                        mm = (Brilabex.Admin.Biz.Entity.MailMessages)temp;
                    }
                    if (null != mm)
                    {
                        string mailBody = string.Empty;
                        // The link always points at the landing page, with a Lingo query value
                        // matching the mail language. A missing SiteURL setting makes ToString
                        // throw here, and the outer catch swallows it, so no mail is sent.
                        string siteLink = ConfigurationManager.AppSettings["SiteURL"].ToString();
                        siteLink += "/en/UI/landingpage.aspx";// redirect to the landing page by default
                        if (mailLanguage == "zh-CN")
                        {
                            siteLink += "?Lingo=zh-CN";
                        }
                        else
                        {
                            siteLink += "?Lingo=en-US";
                        }
                        mailBody = BrilaBex.CommonClasses.GeneralUtil.CreateWelcomeEmail(mm.MailMessage
                                    , null
                                    , userName
                                    , password
                                    , siteLink);

                        BrilaBex.CommonClasses.Email.SendHtmlMail(
                                    email,
                                    mm.MailSubject,
                                    mailBody);
                    }
                }
                catch (System.Web.HttpException ex)
                {
                    if (-2147467259 == ex.ErrorCode) // something wrong is sending
                    {

                    }
                }
            }
            catch
            {
            }

        }


        /// <summary>
        /// Parses positionSid only when it is present, non-empty and passes GeneralUtil.IsNumeric;
        /// otherwise the field keeps its previous value, which is 0 on a fresh request.
        /// </summary>
        private int GetPositionSid()
        {
            if (null != Request.QueryString[QRYSTRING_JOBSID])
            {
                string strPositionSid = Request.QueryString[QRYSTRING_JOBSID].ToString();
                if (strPositionSid.Length > 0 && BrilaBex.CommonClasses.GeneralUtil.IsNumeric(strPositionSid))
                    positionSid = Convert.ToInt32(strPositionSid);
            }
            return positionSid;
        }


        #endregion
        // Validate candidate birth date
        private void birthDateValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {

            // While any part is typed but too short, this check reports valid and leaves that case
            // to ValidatorYear, ValidatorMonth or ValidatorDay.
            if ((txtBirthyear.Text.Length > 0 && txtBirthyear.Text.Length < 4)
                || (txtBirthmonth.Text.Length > 0 && txtBirthmonth.Text.Length < 2)
                || (txtBirthday.Text.Length > 0 && txtBirthday.Text.Length < 2))
            {
                args.IsValid = true;

            }
            else
            {
                try
                {
                    string strDate;
                    DateTime dInputDate;
                    DateTime dMinDate;
                    string dd = txtBirthmonth.Text + txtBirthday.Text + txtBirthyear.Text;
                    // All three blank passes. Otherwise the parts are joined as month/day/year and
                    // parsed with en-US rules; a date before 1 January 1900 or after now fails,
                    // and a parse error fails through the catch. Example: 02/30/1990 does not
                    // parse, and a blank month gives /15/1990, which fails as well.
                    if (dd.Trim().Length > 0)
                    {
                        strDate = strDate = txtBirthmonth.Text + "/" + txtBirthday.Text + "/" + txtBirthyear.Text;
                        CultureInfo EnUS = new CultureInfo("en-US", true);
                        dInputDate = DateTime.Parse(strDate, EnUS);
                        dMinDate = new DateTime(1900, 1, 1);
                        if (DateTime.Compare(DateTime.Now, dInputDate) < 0 ||
                                DateTime.Compare(dMinDate, dInputDate) > 0)
                        {
                            args.IsValid = false;
                        }
                        else
                        {
                            args.IsValid = true;
                        }
                    }
                    else
                        args.IsValid = true;
                }
                catch
                {
                    args.IsValid = false;
                }
            }
        }

        /// <summary>
        /// A blank box counts as year 0 and passes; only a year after the current one fails. The
        /// handler never sets IsValid to true and relies on the default true in
        /// ServerValidateEventArgs, and the same holds for the three handlers below.
        /// </summary>
        private void ValidatortxtFromYear1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (Convert.ToInt32((txtFromYear1.Text == "") ? "0" : txtFromYear1.Text) > DateTime.Now.Year)
            {
                args.IsValid = false;
            }
        }

        private void ValidatortxtFromYear2_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (Convert.ToInt32((txtFromYear2.Text == "") ? "0" : txtFromYear2.Text) > DateTime.Now.Year)
            {
                args.IsValid = false;
            }
        }

        private void ValidatortxtToYear1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (Convert.ToInt32((txtToYear1.Text == "") ? "0" : txtToYear1.Text) > DateTime.Now.Year)
            {
                args.IsValid = false;
            }
        }

        private void ValidatortxtToYear2_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (Convert.ToInt32((txtToYear2.Text == "") ? "0" : txtToYear2.Text) > DateTime.Now.Year)
            {
                args.IsValid = false;
            }
        }

        /// <summary>
        /// Once anything is typed, the year needs four characters: "99" fails, while "" and "1999"
        /// pass.
        /// </summary>
        private void ValidatorYear_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (txtBirthyear.Text.Length > 0 && txtBirthyear.Text.Length < 4)
                args.IsValid = false;
        }
        /// <summary>
        /// Once anything is typed, the month needs two characters: "7" fails and "07" passes.
        /// ValidatorDay applies the same rule to the day.
        /// </summary>
        private void ValidatorMonth_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (txtBirthmonth.Text.Length > 0 && txtBirthmonth.Text.Length < 2)
                args.IsValid = false;
        }
        private void ValidatorDay_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (txtBirthday.Text.Length > 0 && txtBirthday.Text.Length < 2)
                args.IsValid = false;
        }


        /// <summary>
        /// Sets this candidate's entry in the shared poll table to ScoreClosedStatus, adding the
        /// key when it is missing. The key is the int candidateSid that InsertRecord set earlier in
        /// the same submit.
        /// </summary>
        private void ClosePorcessBar(System.Collections.Hashtable poll)
        {
            if (poll.Contains(candidateSid))
            {
                poll[candidateSid] = ScoreClosedStatus;
            }
            else
            {
                poll.Add(candidateSid, ScoreClosedStatus);
            }
        }
    }
}
