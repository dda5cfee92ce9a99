/*
 * Drives the candidate personal-information form. On first load it fills the lookup lists
 * (countries, provinces, phone types, ethnicity, industries, job functions, work countries and
 * cities), reads the stored candidate and its dialects, and copies them into the controls; on
 * every request it rebuilds the aspired-province list from the hidden field or the database. The
 * Next button runs the page validators and matchInput, then Save stores the mail language and,
 * unless the "0" choice is selected, builds a Candidate from the controls, inserts or updates it,
 * saves dialects, aspired markets and languages, and records a step completion before redirecting.
 * The candidate travels between requests through the session: RetriveEntityByCandidateId caches it
 * under CANDIDATE and Save reads it back. The mail-language SQL keys on
 * Session["CandidateLogined"], while most other calls use BrilaBexSession's CANDIDATE_SID item.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using System.Data.SqlClient;

namespace BrilaBex.UI.Candidate
{
    using Candidate = Brilabex.Admin.Biz.Entity.Candidate;

    /// <summary>
    /// Summary description for PersonalInfo.
    /// </summary>
    public class PersonalInfo : BaseCandidate, BrilaBex.Interfaces.ICandidate
    {
        const int ZERO = 0;
        /// <summary>
        /// Marks an unset lookup Sid on the Candidate; BuildGUIFromEntity selects no list item for
        /// any Sid equal to it, so that list keeps the default selection made in Page_Load.
        /// </summary>
        const int MINUS_ONE = -1;
        /// <summary>
        /// Value of the "*** SELECT ***" item inserted first in the industry and job-function
        /// lists. BuildEntityFromGUI also skips an ethnicity value equal to it, leaving the stored
        /// ethnicitySid unchanged.
        /// </summary>
        const string ZERO_STRING = "0";
        const string COMPANY_SUMMARY = "~/UI/Candidate/ResumeBuilder/PersonalDetails/CompanySummary.aspx";
        /// <summary>
        /// Filled by LoadIndustryList; BuildEntityFromGUI converts its selected value to int for
        /// InsertCandidateJobFunction, so a non-numeric value throws there and is logged.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddnIndustryList;
        protected System.Web.UI.WebControls.DropDownList ddnJobFunction;
        /// <summary>
        /// Its selected value drives Save: "0" stops the save and shows a message, and any other
        /// value is written to Candidate.mailLanguage. showLanguage selects only "zh-CN" or
        /// "en-US".
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddnMailLanguagelist;
        protected System.Web.UI.WebControls.Label lblmessages;
        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected System.Web.UI.WebControls.Image imgQuestion;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.TextBox txtFname;
        protected System.Web.UI.WebControls.TextBox txtFnameZhCn;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtLname;
        protected System.Web.UI.WebControls.TextBox txtLnameZhCn;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox txtHomeaddress1;
        protected System.Web.UI.WebControls.TextBox txtHomeaddress1ZhCn;
        protected System.Web.UI.WebControls.TextBox txtHomeaddress2;
        protected System.Web.UI.WebControls.TextBox txtHomeaddress2ZhCn;
        protected System.Web.UI.WebControls.TextBox txtCity;
        protected System.Web.UI.WebControls.TextBox txtCityZhCn;
        protected scirecdotnet.Web.DropDownLists.WebDropDownList_ProvinceMaster cmbState;
        protected System.Web.UI.WebControls.TextBox txtZipcode;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected scirecdotnet.Web.DropDownLists.WebDropDownList_PhoneTypeMaster cmbHome;
        protected System.Web.UI.WebControls.TextBox txtHomecountrycode;
        protected System.Web.UI.WebControls.TextBox txtHomeareacode;
        protected System.Web.UI.WebControls.TextBox txtHomenumber;
        protected System.Web.UI.WebControls.TextBox txtHomeext;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator5;
        protected scirecdotnet.Web.DropDownLists.WebDropDownList_PhoneTypeMaster cmbFaxNo;
        protected System.Web.UI.WebControls.TextBox txtFaxcountrycode;
        protected System.Web.UI.WebControls.TextBox txtFaxareacode;
        protected System.Web.UI.WebControls.TextBox txtFaxnumber;
        protected System.Web.UI.WebControls.TextBox txtFaxext;
        protected scirecdotnet.Web.DropDownLists.WebDropDownList_PhoneTypeMaster cmbMobile;
        protected System.Web.UI.WebControls.TextBox txtMobilecountrycode;
        protected System.Web.UI.WebControls.TextBox txtMobileareacode;
        protected System.Web.UI.WebControls.TextBox txtMobilenumber;
        protected System.Web.UI.WebControls.TextBox txtMobileext;
        protected scirecdotnet.Web.DropDownLists.WebDropDownList_PhoneTypeMaster cmbWork;
        protected System.Web.UI.WebControls.TextBox txtWorkcountrycode;
        protected System.Web.UI.WebControls.TextBox txtWorkareacode;
        protected System.Web.UI.WebControls.TextBox txtWorknumber;
        protected System.Web.UI.WebControls.TextBox txtWorkext;
        protected System.Web.UI.WebControls.TextBox txtEmail;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.TextBox txtBirthmonth;
        protected System.Web.UI.WebControls.TextBox txtBirthday;
        protected System.Web.UI.WebControls.TextBox txtBirthyear;
        protected System.Web.UI.WebControls.TextBox cmbBirthcountry;
        protected System.Web.UI.WebControls.TextBox cmbBirthState;
        protected scirecdotnet.Web.DropDownLists.WebDropDownList_EthnicityMaster cmbEthnicity;
        protected System.Web.UI.WebControls.TextBox txtNationality;
        protected System.Web.UI.WebControls.TextBox txtCitizenship;
        protected System.Web.UI.WebControls.Button btnNext;
        protected com.brilabex.template.MasterPage MPContainer;
        protected scirecdotnet.Web.DropDownLists.WebDropDownList_CountryMaster cmbCountry;
        protected System.Web.UI.WebControls.CustomValidator birthDateValidator;
        protected System.Web.UI.WebControls.CustomValidator phoneValidator;
        protected com.brilabex.template.ContentRegion body;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator7;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator8;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator9;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator10;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator11;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator12;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator13;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator14;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator15;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator16;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator17;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator18;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator19;
        protected System.Web.UI.WebControls.TextBox txtHideCompanyName;
        /// <summary>
        /// Posted back as Request.Form["candidateDialects"] and passed unchanged to
        /// InsertCandidateDialects in Save.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden candidateDialects;
        protected System.Web.UI.WebControls.CustomValidator CustomValidatorEmail;
        protected System.Web.UI.WebControls.CustomValidator provinceListValidator;
        protected global::UI.UserControls.Language language;
        protected System.Web.UI.WebControls.CustomValidator customValidatorAspiredLocation;
        protected scirecdotnet.Web.ListBoxes.WebListBox_CountryMaster lstCountrytowork;
        protected System.Web.UI.WebControls.ListBox		CityListBox1;
        protected System.Web.UI.WebControls.ListBox lstSelectedprovinces;
        /// <summary>
        /// Holds the aspired provinces as "value#text***" entries.
        /// RetrieveSelectedAspirationProvincesList reads it on every load and writes it in that
        /// form. SaveGeogMarkets and the aspired-location validator read its posted value.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hdSelectedprovinces;
        protected System.Web.UI.HtmlControls.HtmlImage Img1;
        protected System.Web.UI.HtmlControls.HtmlImage Img2;
        /// <summary>
        /// Set from Session["CandidateLogined"] by showLanguage and Save and used only as the key
        /// of the mailLanguage SQL; other lookups take the Sid from the CANDIDATE_SID session item
        /// instead.
        /// </summary>
        private string candidatesid = string.Empty;
        /// <summary>
        /// Shared by showLanguage, Save and btnNext_Click. Save and btnNext_Click overwrite it
        /// before reading it; showLanguage leaves it as it was when no row is found.
        /// </summary>
        private string mailLanguage = string.Empty;
        protected System.Web.UI.WebControls.PlaceHolder plhRewardTxt;
        protected System.Web.UI.WebControls.CustomValidator ValidatorYear;
        protected System.Web.UI.WebControls.CustomValidator ValidatorMonth;
        protected System.Web.UI.WebControls.CustomValidator ValidatorDay;
        /// <summary>
        /// Shows the message of the first check that fails in matchInput.
        /// </summary>
        protected System.Web.UI.WebControls.Label errormessage;
       
        public void showLanguage()
        {

            // The Session indexer returns null for a missing key, so ToString throws
            // NullReferenceException when CandidateLogined is absent. On first load that happens
            // before any list is filled, and Page_Load's catch logs it.
            candidatesid = Session["CandidateLogined"].ToString();
            using (SqlConnection con = new SqlConnection(System.Configuration.ConfigurationManager.AppSettings["ConnectionString"].ToString())) 
            {
 
            string cmdtext = "SELECT mailLanguage FROM Candidate  WHERE candidateSid=@candidateSid";
            DataSet ds = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteDataset(con, CommandType.Text, cmdtext, new SqlParameter("@candidateSid", candidatesid));
                

            // With no matching row mailLanguage keeps what it held before: empty on first load, or
            // the just-saved list value when called from Save.
            if (ds.Tables[0].Rows.Count > 0)
            {
                mailLanguage = ds.Tables[0].Rows[0]["mailLanguage"].ToString();
                    
            }
            }
            // Only an exact "zh-CN" selects Chinese. Any other stored value, including empty (a
            // DBNull column gives "" through ToString), selects "en-US". Both values must be items
            // of the list, since setting SelectedValue to a value missing from a populated list
            // throws ArgumentOutOfRangeException.
            if (mailLanguage == "zh-CN")
            {
                ddnMailLanguagelist.SelectedValue = "zh-CN";
            }
            else
            {
                ddnMailLanguagelist.SelectedValue = "en-US";
            }
        }

        #region EventHandlers

        private void Page_Load(object sender, System.EventArgs e)
        {
            // The Lingo global resource is the language key passed to every lookup and DB call
            // below; the list calls re-read the same resource inline rather than using this
            // variable.
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            try
            {
                // Registers, on every request, a hidden field named by postEventSourceID with the
                // value "btnNext".
                Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
                ShowHelp("CANDIDATE", this);

                // Lists and stored data are loaded only on the first request. Running
                // BuildGUIFromEntity again on a postback would overwrite the text the user just
                // posted with the stored values.
                if (!IsPostBack)
                {

                    showLanguage();

                    LoadJobFunction();
                    LoadIndustryList();
                    // Country must be bound before the province list, because cmbState is
                    // initialized with the country list's SelectedRecordID, which after binding is
                    // the country list's default item.
                    cmbCountry.Initialize("");
                    cmbCountry.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                    cmbState.Initialize("", (System.Data.SqlTypes.SqlInt32)cmbCountry.SelectedRecordID.Value);
                    cmbState.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                    cmbEthnicity.Initialize("");
                    cmbEthnicity.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                    cmbHome.Initialize("");
                    cmbHome.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                    // Default phone-type choices by index: home 1, fax 3, mobile 2, work 0.
                    // BuildGUIFromEntity replaces each one whose stored type id differs from
                    // MINUS_ONE.
                    cmbHome.SelectedIndex = 1;
                    cmbFaxNo.Initialize("");
                    cmbFaxNo.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                    cmbFaxNo.SelectedIndex = 3;
                    cmbMobile.Initialize("");
                    cmbMobile.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                    cmbMobile.SelectedIndex = 2;
                    cmbWork.Initialize("");
                    cmbWork.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                    cmbWork.SelectedIndex = 0;
                    // objCandidate starts null, so the lookup below always runs.
                    // RetriveEntityByCandidateId also caches a found candidate in the session
                    // under CANDIDATE, and Save later reads it from there.
                    Candidate objCandidate = null;
                    if (null == objCandidate)
                    {
                        ArrayList arrCandidates = RetriveEntityByCandidateId(Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE_SID, Session)), lingo);

                        // A null or empty result leaves objCandidate null; BuildGUIFromEntity then
                        // returns at once and the controls keep the defaults set above.
                        if (null != arrCandidates)
                        {
                            if (arrCandidates.Count > 0)
                            {
                                objCandidate = (Candidate)arrCandidates[0];
                            }
                        }
                    }
                    // Must follow the list loading above, so that the stored country, province,
                    // phone types, ethnicity, industry and job function can be selected among
                    // bound items.
                    BuildGUIFromEntity(objCandidate, lingo);
                    // Dialects come from the session when present, since Save stores the inserted
                    // list there, and from the database otherwise.
                    ArrayList candidateDialects = (ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.PERSONAL_INFO_CANDIDATE_DIALECT, Session);
                    if (null == candidateDialects)
                    {
                        try
                        {
                            candidateDialects = CandidateDBUtil.RetrieveCandidateDialects(Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE_SID, Session)), lingo);
                        }
                        catch (InvalidCastException ex)
                        {
                            BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
                        }
                    }
                    // The page's dialect list is built in the browser from this field ("dialect***...").
                    if (null != candidateDialects)
                        foreach (System.Data.DataRowView dialect in candidateDialects) this.candidateDialects.Value += dialect["dialect"] + "***";
                    // The work-country list starts on its first item and the city list is bound
                    // for that country; lstCountrytowork_SelectedIndexChanged rebinds it when the
                    // choice changes.
                    lstCountrytowork.Initialize("");
                    lstCountrytowork.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                    lstCountrytowork.SelectedIndex = 0;
                    BindCity(lstCountrytowork.SelectedRecordID.Value);

                    // The language user control loads its own rows for the same session candidate.
                    language.BindLanguage(Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE_SID, Session)), lingo);
                
                }
                else
                {
                }
                // Runs on every request, postbacks included. The aspired-province list is
                // therefore rebuilt during Load, before the validators and the Next click handler
                // run later in the page cycle.
                RetrieveSelectedAspirationProvincesList(lingo);
                plhRewardTxt.Visible = false;
            }
            catch (Exception ex)
            {
                // Any error is logged and swallowed, so the page still renders with whatever was
                // filled before the failure.
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }
        #endregion

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs first so that the handlers, Page_Load included, are
            // attached before base.OnInit raises Init.
            base.OnInit(e);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbCountry.SelectedIndexChanged += new System.EventHandler(this.cmbCountry_SelectedIndexChanged);
            this.phoneValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.phoneValidator_ServerValidate);
            this.CustomValidatorEmail.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.CustomValidatorEmail_ServerValidate);
            this.birthDateValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.birthDateValidator_ServerValidate);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.customValidatorAspiredLocation.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.customValidatorAspiredLocation_ServerValidate);
            this.lstCountrytowork.SelectedIndexChanged += new System.EventHandler(this.lstCountrytowork_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        #endregion

        #region ICandidate Members

        /// <summary>
        /// Method to copy the property values from Candidate Object to the UI fields
        /// </summary>
        /// <param name="objBusinessObject"></param>
        public void BuildGUIFromEntity(BaseBusinessObject objBusinessObject, string lingo)
        {
            // A null object returns early and leaves the controls untouched. An exception, such as
            // a stored id that is not an item of its list, is logged and ends the copy at that
            // field, so later controls keep their defaults.
            try
            {
                if (null == objBusinessObject)
                    return;
                Candidate objCandidate = (Candidate)objBusinessObject;

                txtFname.Text = objCandidate.firstName;
                txtLname.Text = objCandidate.lastName;
                txtHomeaddress1.Text = objCandidate.homeAddrLine1;
                txtHomeaddress2.Text = objCandidate.homeAddrLine2;
                txtCity.Text = objCandidate.city;

                txtFnameZhCn.Text = objCandidate.firstNameZhCn;
                txtLnameZhCn.Text = objCandidate.lastNameZhCn;
                txtHomeaddress1ZhCn.Text = objCandidate.homeAddrLine1ZhCn;
                txtHomeaddress2ZhCn.Text = objCandidate.homeAddrLine2ZhCn;
                txtCityZhCn.Text = objCandidate.cityZhCn;
                if (MINUS_ONE != objCandidate.homeCountrySid)
                {
                    cmbCountry.SelectedValue = objCandidate.homeCountrySid.ToString();
                    // Called directly, with null arguments, to rebind cmbState to this country's
                    // provinces before homeProvinceSid is selected. Without it the province list
                    // would still hold the default country's provinces, and the stored province
                    // might not be among them.
                    cmbCountry_SelectedIndexChanged(null, null);
                }
                if (MINUS_ONE != objCandidate.homeProvinceSid)
                {
                    cmbState.SelectedValue = objCandidate.homeProvinceSid.ToString();
                }
                txtZipcode.Text = objCandidate.zipCode;
                if (MINUS_ONE != objCandidate.phone1TypeId)
                {
                    cmbHome.SelectedValue = objCandidate.phone1TypeId.ToString();
                }
                txtHomecountrycode.Text = objCandidate.phone1CountryCode;
                txtHomeareacode.Text = objCandidate.phone1AreaCode;
                txtHomenumber.Text = objCandidate.phone1Phone;
                txtHomeext.Text = objCandidate.phone1Ext;
                if (MINUS_ONE != objCandidate.phone2TypeId)
                {
                    cmbFaxNo.SelectedValue = objCandidate.phone2TypeId.ToString();
                }
                txtFaxcountrycode.Text = objCandidate.phone2CountryCode;
                txtFaxareacode.Text = objCandidate.phone2AreaCode;
                txtFaxnumber.Text = objCandidate.phone2Phone;
                txtFaxext.Text = objCandidate.phone2Ext;
                if (MINUS_ONE != objCandidate.phone3TypeId)
                {
                    cmbMobile.SelectedValue = objCandidate.phone3TypeId.ToString();
                }
                txtMobilecountrycode.Text = objCandidate.phone3CountryCode;
                txtMobileareacode.Text = objCandidate.phone3AreaCode;
                txtMobilenumber.Text = objCandidate.phone3Phone;
                txtMobileext.Text = objCandidate.phone3Ext;
                if (MINUS_ONE != objCandidate.phone4TypeId)
                {
                    cmbWork.SelectedValue = objCandidate.phone4TypeId.ToString();
                }
                txtWorkcountrycode.Text = objCandidate.phone4CountryCode;
                txtWorkareacode.Text = objCandidate.phone4AreaCode;
                txtWorknumber.Text = objCandidate.phone4Phone;
                txtWorkext.Text = objCandidate.phone4Ext;
                txtEmail.Text = objCandidate.emailAddress;

                if (objCandidate.birthDay > 0)
                {
                    // Day and month are zero-padded to two digits, e.g. 7 becomes "07", so
                    // ValidatorDay and ValidatorMonth, which reject one-character input, accept
                    // the values shown. Values of 0 or less, including the -1 that
                    // BuildEntityFromGUI writes for an empty field, show as empty.
                    txtBirthday.Text = (objCandidate.birthDay.ToString().Length == 1 ? "0" : "") + objCandidate.birthDay.ToString();
                }
                else
                {
                    txtBirthday.Text = string.Empty;
                }

                if (objCandidate.birthMonth > 0)
                {
                    txtBirthmonth.Text = (objCandidate.birthMonth.ToString().Length == 1 ? "0" : "") + objCandidate.birthMonth.ToString();
                }
                else
                {
                    txtBirthmonth.Text = string.Empty;
                }

                if (objCandidate.birthYear > 0)
                {
                    txtBirthyear.Text = (objCandidate.birthYear).ToString();
                }
                else
                {
                    txtBirthyear.Text = string.Empty;
                }
                // Birth country and province are text boxes despite the cmb prefix; the stored
                // text is copied as is.
                cmbBirthcountry.Text = objCandidate.birthCountry;
                cmbBirthState.Text = objCandidate.birthProvince;
                if (MINUS_ONE != objCandidate.ethnicitySid)
                {
                    cmbEthnicity.SelectedValue = objCandidate.ethnicitySid.ToString();
                }
                // RetrieveCandidate returns {industry, jobFunction}. When the lookup fails both
                // are 0, the "*** SELECT ***" value, so each list falls back to that item wherever
                // it was inserted.
                int[] ind = RetrieveCandidate(objCandidate.Sid);

                ddnIndustryList.SelectedValue = ind[0].ToString();
                ddnJobFunction.SelectedValue = ind[1].ToString();
                txtCitizenship.Text = objCandidate.citizenship;
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// Method to build the Candidate - Job Function - Industry list
        /// </summary>
        /// <param name="candidateSid"></param>
        /// <returns></returns>
        private int[] RetrieveCandidate(int candidateSid)
        {
            int[] indfunction;
            try
            {
                // Any exception from the lookup yields new int[2], that is {0, 0}, so
                // BuildGUIFromEntity can index [0] and [1] without a null check.
                indfunction = CandidateDBUtil.RetrieveCandidateIndustry(candidateSid);
            }
            catch (Exception)
            {
                indfunction = new int[2];
            }
            return indfunction;
        }

        /// <summary>
        /// Method to retrieve the property values from UI fields and set the corresponding Entity property values
        /// </summary>
        /// <param name="objBusinessObject">BusinessObject</param>
        public void BuildEntityFromGUI(BaseBusinessObject objBusinessObject, string lingo)
        {
            try
            {
                // Fills the Candidate passed in, in place: Save passes its own object and reads
                // the copied fields from it afterwards.
                Candidate objCandidate = (Candidate)objBusinessObject;
                if (null == objCandidate)
                    objCandidate = new Candidate();
                objCandidate.firstName = txtFname.Text.Trim();
                objCandidate.lastName = txtLname.Text.Trim();
                objCandidate.homeAddrLine1 = txtHomeaddress1.Text.Trim();
                objCandidate.homeAddrLine2 = txtHomeaddress2.Text.Trim();
                objCandidate.city = txtCity.Text.Trim();
                objCandidate.firstNameZhCn = txtFnameZhCn.Text.Trim();
                objCandidate.lastNameZhCn = txtLnameZhCn.Text.Trim();
                objCandidate.homeAddrLine1ZhCn = txtHomeaddress1ZhCn.Text.Trim();
                objCandidate.homeAddrLine2ZhCn = txtHomeaddress2ZhCn.Text.Trim();
                objCandidate.cityZhCn = txtCityZhCn.Text.Trim();
                // Country and province are copied only when a value is selected; an empty
                // selection keeps the Candidate's previous Sid.
                if (string.Empty != cmbCountry.SelectedValue)
                {
                    objCandidate.homeCountrySid = cmbCountry.SelectedRecordID.Value;
                }
                if (string.Empty != cmbState.SelectedValue)
                {
                    objCandidate.homeProvinceSid = cmbState.SelectedRecordID.Value;
                }
                objCandidate.zipCode = txtZipcode.Text.Trim();
                // Phone type ids are copied unconditionally from each list's current record.
                objCandidate.phone1TypeId = cmbHome.SelectedRecordID.Value;
                objCandidate.phone1CountryCode = txtHomecountrycode.Text.Trim();
                objCandidate.phone1AreaCode = txtHomeareacode.Text.Trim();
                objCandidate.phone1Phone = txtHomenumber.Text.Trim();
                objCandidate.phone1Ext = txtHomeext.Text.Trim();
                objCandidate.phone2TypeId = cmbFaxNo.SelectedRecordID.Value;
                objCandidate.phone2CountryCode = txtFaxcountrycode.Text.Trim();
                objCandidate.phone2AreaCode = txtFaxareacode.Text.Trim();
                objCandidate.phone2Phone = txtFaxnumber.Text.Trim();
                objCandidate.phone2Ext = txtFaxext.Text.Trim();
                objCandidate.phone3TypeId = cmbMobile.SelectedRecordID.Value;
                objCandidate.phone3CountryCode = txtMobilecountrycode.Text.Trim();
                objCandidate.phone3AreaCode = txtMobileareacode.Text.Trim();
                objCandidate.phone3Phone = txtMobilenumber.Text.Trim();
                objCandidate.phone3Ext = txtMobileext.Text.Trim();
                objCandidate.phone4TypeId = cmbWork.SelectedRecordID.Value;
                objCandidate.phone4CountryCode = txtWorkcountrycode.Text.Trim();
                objCandidate.phone4AreaCode = txtWorkareacode.Text.Trim();
                objCandidate.phone4Phone = txtWorknumber.Text.Trim();
                objCandidate.phone4Ext = txtWorkext.Text.Trim();
                objCandidate.emailAddress = txtEmail.Text.Trim();
                // Empty birth fields store -1. Because the empty check runs before Trim, a day of
                // two spaces passes ValidatorDay and this check, trims to "", and Convert.ToInt32
                // throws FormatException. The catch logs it, and the fields after that point, the
                // job-function insert included, are not set.
                if (string.Empty != txtBirthday.Text)
                {
                    objCandidate.birthDay = Convert.ToInt32(txtBirthday.Text.Trim());

                }
                else
                {
                    objCandidate.birthDay = -1;
                }
                if (string.Empty != txtBirthmonth.Text)
                {
                    objCandidate.birthMonth = Convert.ToInt32(txtBirthmonth.Text.Trim());
                }
                else
                {
                    objCandidate.birthMonth = -1;
                }
                if (string.Empty != txtBirthyear.Text)
                {
                    objCandidate.birthYear = Convert.ToInt32(txtBirthyear.Text.Trim());
                }
                else
                {
                    objCandidate.birthYear = -1;
                }
                // Ethnicity is set only for a non-empty value other than "0"; otherwise the
                // earlier ethnicitySid stays.
                if (string.Empty != cmbEthnicity.SelectedValue)
                {
                    if (ZERO_STRING != cmbEthnicity.SelectedValue)
                    {
                        objCandidate.ethnicitySid = cmbEthnicity.SelectedRecordID.Value;
                    }
                }
                // nationality is always written as empty; txtNationality is not read.
                objCandidate.nationality = "";
                objCandidate.citizenship = txtCitizenship.Text.Trim();
                objCandidate.birthCountry = cmbBirthcountry.Text.Trim();
                objCandidate.birthProvince = cmbBirthState.Text.Trim();
                // The description takes the selected item's text even when the Sid above was not
                // copied.
                objCandidate.ethnicityDescription = cmbEthnicity.SelectedItem.Text.Trim();
                // Writes the job function and industry to the database at once, before the
                // candidate row is created or updated, so under the session Sid as those do.
                // Non-numeric list values throw and are logged.
                BrilaBex.DBUtils.CandidateDBUtil.InsertCandidateJobFunction(Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE_SID, Session)), Convert.ToInt32(ddnJobFunction.SelectedValue), Convert.ToInt32(ddnIndustryList.SelectedValue));
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Method to save the input to the database as a new record
        /// </summary>
        /// <param name="objBusinessObject"></param>
        public void CreateEntity(BaseBusinessObject objBusinessObject, string lingo)
        {
            try
            {
                // Returns quietly on null. The Sid comes from the session CANDIDATE_SID before the
                // insert, and the Candidate that InsertCandidate returns replaces the session
                // copy.
                if (null == objBusinessObject)
                    return;
                
                Candidate objCandidate = (Candidate)objBusinessObject;

                objCandidate.Sid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE_SID, Session));
                objCandidate = CandidateDBUtil.InsertCandidate(objCandidate, lingo);


                BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE, Session, objCandidate);
                BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE, Session, objCandidate);
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
                // Rethrown so Save stops before dialects, markets and languages are written.
                throw;
            }
        }

        /// <summary>
        /// Method to save the input from UI field to the database as an existing record
        /// </summary>
        /// <param name="objBusinessObject">Business Object</param>
        public void UpdateEntity(BaseBusinessObject objBusinessObject, string lingo)
        {
            try
            {
                if (null == objBusinessObject)
                    return;
                
                // Same flow as CreateEntity, but through UpdateCandidate; the passed object itself
                // is stored in the session afterwards.
                Candidate objCandidate = (Candidate)objBusinessObject;
                objCandidate.Sid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE_SID, Session));
                BrilaBex.DBUtils.CandidateDBUtil.UpdateCandidate(objCandidate, lingo);
                BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE, Session, objCandidate);
                BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE, Session, objCandidate);
                
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
                // Rethrown so Save stops before the later steps run.
                throw;
            }
        }


        /// <summary>
        /// This entity is never used
        /// </summary>
        /// <param name="iPrimaryKey"></param>
        public void DeleteEntity(int iPrimaryKey)
        {
            try
            {
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// Method to fetch the candidate details from database and return as a collection of candidate objects
        /// </summary>
        /// <param name="iCandidateSid"></param>
        /// <returns></returns>
        public ArrayList RetriveEntityByCandidateId(int iCandidateSid, string lingo)
        {
            System.Collections.ArrayList arrEntity = null;
            try
            {
                // Returns null when no candidate is found or when the lookup throws, and logs the
                // error in that case; otherwise it returns a one-item list. A found candidate is
                // also cached in the session under CANDIDATE, which is where Save reads it.
                Candidate objCandidate = CandidateDBUtil.RetrieveCandidate(iCandidateSid, lingo);
                if (null != objCandidate)
                {
                    BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE, Session, objCandidate);                  
                    arrEntity = new System.Collections.ArrayList();
                    arrEntity.Add(objCandidate);
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
            return arrEntity;
        }

        /// <summary>
        /// This entity is never used
        /// </summary>
        /// <param name="iPrimaryKey"></param>
        /// <returns></returns>
        public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey, string lingo)
        {
            // Returns null for every key.
            return null;
        }

        #endregion

        #region help Methods
        public bool matchInput(string lingo)
        {
            // Checks the ten name and address boxes in order and stops at the first failure,
            // writing its message to errormessage and returning false; lingo is not used. English
            // names must be one or more ASCII characters, so an empty first or last name fails.
            // English address lines and city may be empty. Chinese names must be one or more
            // characters in U+4E00–U+9FA5 and nothing else.
            bool aa = true;
            if (System.Text.RegularExpressions.Regex.IsMatch(txtFname.Text.ToString(), "^[\\x00-\\x7f]+$") == false)
            {
                errormessage.Text = "First Name contains non-Engilsh characters";
                aa = false;
                return aa;

            }
            if (System.Text.RegularExpressions.Regex.IsMatch(txtLname.Text.ToString(), "^[\\x00-\\x7f]+$") == false)
            {
                errormessage.Text = "Last Name contains non-Engilsh characters";
                aa = false;
                return aa;
            }

            if (System.Text.RegularExpressions.Regex.IsMatch(txtHomeaddress1.Text.ToString(), "^[\\x00-\\x7f]*$") == false)
            {
                errormessage.Text = "Home Address contains non-Engilsh characters";
                aa = false;
                return aa;
            }

            if (System.Text.RegularExpressions.Regex.IsMatch(txtHomeaddress2.Text.ToString(), "^[\\x00-\\x7f]*$") == false)
            {
                errormessage.Text = "Home Address contains non-Engilsh characters";
                aa = false;
                return aa;
            }

            if (System.Text.RegularExpressions.Regex.IsMatch(txtCity.Text.ToString(), "^[\\x00-\\x7f]*$") == false)
            {
                errormessage.Text = "City contains non-Engilsh characters";
                aa = false;
                return aa;
            }

            if (System.Text.RegularExpressions.Regex.IsMatch(txtFnameZhCn.Text.ToString(), "^[\\u4e00-\\u9fa5]+$") == false)
            {
                errormessage.Text = "First Name (Chinese) contains non-chinese characters";
                aa = false;
                return aa;
            }

            if (System.Text.RegularExpressions.Regex.IsMatch(txtLnameZhCn.Text.ToString(), "^[\\u4e00-\\u9fa5]+$") == false)
            {
                errormessage.Text = "Last Name (Chinese) contains non-chinese characters";
                aa = false;
                return aa;
            }

            // This pattern is not anchored around the character class. It passes when the text is
            // empty or holds at least one character in U+4E00–U+9FA5 anywhere, so "Room 5 中"
            // passes because of its last character.
            if (System.Text.RegularExpressions.Regex.IsMatch(txtHomeaddress1ZhCn.Text.ToString(), "([\\u4e00-\\u9fa5])|(^$)") == false)
            {
                errormessage.Text = "Home Address (Chinese) contains non-Chinese characters";
                aa = false;
                return aa;
            }

            if (System.Text.RegularExpressions.Regex.IsMatch(txtHomeaddress2ZhCn.Text.ToString(), "([\\u4e00-\\u9fa5])|(^$)") == false)
            {
                errormessage.Text = "Home Address (Chinese) contains non-Chinese characters";
                aa = false;
                return aa;

            }

            if (System.Text.RegularExpressions.Regex.IsMatch(txtCityZhCn.Text.ToString(), "([\\u4e00-\\u9fa5])|(^$)") == false)
            {
                errormessage.Text = "City (Chinese) contains non-Chinese characters";
                aa = false;
                return aa;

            }
            return aa;
        }

        #endregion

        #region Button Events
        /// <summary>
        /// Event handler to save the candidate information and navigate to next page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            try
            {
                // Page.IsValid reflects the validators ASP.NET ran before this click handler;
                // matchInput then adds the character-set checks.
                if (Page.IsValid)
                {
                    bool aa = matchInput(lingo);
                    if (aa)
                    {
                        Save(lingo);
                        // Save has already run by this point. With the "0" choice it only set
                        // lblmessages, so no redirect happens and that message shows on this page.
                        mailLanguage = ddnMailLanguagelist.SelectedValue.ToString();

                        if (mailLanguage == "0")
                        {
                        }
                        else
                        {
                            string alert = "Changes have been saved.";
                            // Passing false for endResponse lets the request finish without
                            // aborting the thread, so the redirect does not raise an exception
                            // into the catch below.
                            Response.Redirect("~/UI/candidate/resumebuilder/personaldetails/AfterPersonalInfoSaved.aspx", false);
                        }                        
                    }
                }
            }
            catch (Exception ex)
            {
                // Save rethrows its errors; they are logged here and the page is shown again
                // without a redirect.
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }

        private void Save(string lingo)
        {
            try
            {
                
                // The connection serves only the mailLanguage update; the candidate, dialects,
                // markets and step record go through the DB utility classes.
                using (SqlConnection con = new SqlConnection(System.Configuration.ConfigurationManager.AppSettings["ConnectionString"].ToString()))
                {
                    candidatesid = Session["CandidateLogined"].ToString();
                    mailLanguage = ddnMailLanguagelist.SelectedValue.ToString();

                    // "0" stops the whole save: nothing about the candidate is written, and only
                    // the localized lblMessages.text message is shown.
                    if (mailLanguage == "0")
                    {
                        lblmessages.Text = this.GetLocalResourceObject("lblMessages.text").ToString();
                    }
                    else
                    {

                        string cmdtext = "update Candidate set mailLanguage =@mailLanguage WHERE candidateSid=@candidateSid";
                        // The mail language is written first and on its own, so it is stored even
                        // if a later step throws. showLanguage then reads it back into the list.
                        int isModified = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(con, CommandType.Text, cmdtext, new SqlParameter("@mailLanguage", mailLanguage), new SqlParameter("@candidateSid", candidatesid));
                        showLanguage();
                        lblmessages.Text = this.GetLocalResourceObject("lblMessages2.text").ToString();

                        // Reuses the candidate cached in the session by RetriveEntityByCandidateId
                        // or an earlier save, so fields the form never sets keep their stored
                        // values; a new Candidate is used only when none is cached.
                        Candidate objCandidate = (Candidate)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE, Session);
                        if (null == objCandidate)
                        {
                            objCandidate = new Candidate();
                        }

                        BuildEntityFromGUI(objCandidate, lingo);
                        // A Sid equal to BrilaBexConstants.MINUS_ONE goes to CreateEntity and any
                        // other Sid to UpdateEntity; both overwrite Sid from the session before
                        // writing.
                        if (BrilaBex.CommonClasses.BrilaBexConstants.MINUS_ONE == objCandidate.Sid)
                        {

                            CreateEntity(objCandidate, lingo);

                        }
                        else
                        {

                            UpdateEntity(objCandidate, lingo);
                        }

                        //Save the candidate dialect information (new or stored candidate)
                        ArrayList arrCandidateDialectList = CandidateDBUtil.InsertCandidateDialects(Request.Form["candidateDialects"], objCandidate.Sid, lingo);
                        // The list returned by the insert replaces the session item that Page_Load
                        // reads dialects from on the next first load.
                        BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.PERSONAL_INFO_CANDIDATE_DIALECT, Session, arrCandidateDialectList);

                        // SaveGeogMarkets rethrows, so a failure here skips the language and
                        // step-completion steps; the catch below logs it and throws it on, so the
                        // button stays on this page.
                        SaveGeogMarkets(objCandidate.Sid, lingo);
                        // The language user control saves its own rows under the same Sid.
                        language.UpdateLanguage(objCandidate.Sid, lingo);                    

                        // The step-completion record takes its Sid from RetrieveCandidateInfo,
                        // built from the session, rather than from objCandidate.Sid.
                        BrilaBex.CommonClasses.RetrieveCandidateInfo objCandidateInfo = new BrilaBex.CommonClasses.RetrieveCandidateInfo(Session);
                        int intCandidateSid = objCandidateInfo.RetrieveCandidateSid();
                        BrilaBex.DBUtils.AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(intCandidateSid, "Personal Information", true, 0, lingo);
                    }
                } 
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
                // Rethrown so btnNext_Click skips the redirect.
                throw;
            }
        }
        #endregion

        #region Validator Events

        /// <summary>
        /// Validation method for validating the birth date
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        private void birthDateValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            try
            {
                // Day, month and year all empty is valid. Otherwise the text is parsed as
                // month/day/year in en-US and must lie between 1 January 1900 and now; a parse
                // failure counts as invalid. Example: month "02", day "30", year "1990" gives
                // "02/30/1990", which does not parse, so the date is rejected.
                string birthDate = txtBirthmonth.Text + txtBirthday.Text + txtBirthyear.Text;
                if (birthDate.Trim().Length > 0)
                {
                    string strDate = txtBirthmonth.Text + "/" + txtBirthday.Text + "/" + txtBirthyear.Text;
                    CultureInfo enCulture = new CultureInfo("en-US", true);
                    DateTime DateTobeTested = DateTime.Parse(strDate, enCulture);
                    DateTime dtLower = new DateTime(1900, 1, 1);
                    // DateTime.Now is later than today's midnight, so a birth date of today is
                    // still accepted.
                    if ((DateTime.Compare(DateTime.Now, DateTobeTested) < 0)
                        || (DateTime.Compare(dtLower, DateTobeTested) > 0)
                        )
                    {
                        args.IsValid = false;
                    }
                    else
                    {
                        args.IsValid = true;
                    }
                }
                else
                {
                    args.IsValid = true;
                }
            }
            catch
            {
                args.IsValid = false;
            }

        }

        /// <summary>
        /// Custom event handler to filter the States
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbCountry_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Rebinds the province list for the selected country. BuildGUIFromEntity also
                // calls this handler directly with null arguments, which it does not read.
                cmbState.Initialize("", cmbCountry.SelectedRecordID);
                cmbState.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }


        /// <summary>
        /// Validation method for validating the home / mobile / fax/ work numbers
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        private void phoneValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            // Checks the pairs in the order home, work, fax, mobile. The first pair with either
            // its country code or its number filled decides the result, and it is valid only when
            // both are filled; later pairs are not looked at. All four pairs empty is invalid.
            // Example: home empty and work code "86" with no number is invalid even if the mobile
            // pair is complete. Area codes and extensions are ignored.
            if (string.Empty == txtHomecountrycode.Text.Trim()
                && string.Empty == txtHomenumber.Text.Trim())
            {
                if (string.Empty == txtWorkcountrycode.Text.Trim()
                    && string.Empty == txtWorknumber.Text.Trim())
                {
                    if (string.Empty == txtFaxcountrycode.Text.Trim()
                        && string.Empty == txtFaxnumber.Text.Trim())
                    {
                        if (string.Empty == txtMobilecountrycode.Text.Trim()
                            && string.Empty == txtMobilenumber.Text.Trim())
                        {
                            args.IsValid = false;
                        }
                        else if (string.Empty == txtMobilecountrycode.Text.Trim()
                            || string.Empty == txtMobilenumber.Text.Trim())
                        {
                            args.IsValid = false;
                        }
                        else
                        {
                            args.IsValid = true;
                        }
                    }
                    else if (string.Empty == txtFaxcountrycode.Text.Trim()
                        || string.Empty == txtFaxnumber.Text.Trim())
                    {
                        args.IsValid = false;
                    }
                    else
                    {
                        args.IsValid = true;
                    }
                }
                else if (string.Empty == txtWorkcountrycode.Text.Trim()
                    || string.Empty == txtWorknumber.Text.Trim())
                {
                    args.IsValid = false;
                }
                else
                {
                    args.IsValid = true;
                }
            }
            else if (string.Empty == txtHomecountrycode.Text.Trim()
                || string.Empty == txtHomenumber.Text.Trim())
            {
                args.IsValid = false;
            }
            else
            {
                args.IsValid = true;
            }
        }
        /// <summary>
        /// Validation method for validating the email address
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        private void CustomValidatorEmail_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            int intCandidateSid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE_SID, Session).ToString());
            CandidateDBUtil objUtil = new CandidateDBUtil();
            // The result is whatever CheckCandidateEmailAddress returns for the session candidate
            // and the trimmed address; this handler has no catch of its own.
            args.IsValid = objUtil.CheckCandidateEmailAddress(intCandidateSid, txtEmail.Text.Trim());
        }

        /// <summary>
        /// Event handler to filter the cities based on the selected country
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstCountrytowork_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Rebinds the city list to the newly chosen work country.
            BindCity(lstCountrytowork.SelectedRecordID.Value);
        }

        private void customValidatorAspiredLocation_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            // Never fails validation; it only empties lstSelectedprovinces when the posted
            // hdSelectedprovinces value is empty.
            string aspiredGeoMarkets = Request.Form["hdSelectedprovinces"];
            if (aspiredGeoMarkets.Length == 0)
            {
                lstSelectedprovinces.Items.Clear();
            }
            args.IsValid = true;
        }

        /// <summary>
        /// Method to save the aspired geograpahic market information
        /// </summary>
        /// <param name="CandidateSid"></param>
        public void SaveGeogMarkets(int CandidateSid, string lingo)
        {
            try
            {
                string aspiredGeoMarkets = Request.Form["hdSelectedprovinces"];
                // Markets are written only when the posted hidden field is non-empty, so with no
                // provinces posted this method does not touch the stored markets. The returned
                // list replaces the session copy.
                if (aspiredGeoMarkets.Length > 0)
                {
                    ArrayList arrCandidateGeoMarkets = BrilaBex.DBUtils.CandidateDBUtil.InsertAspirationGeoMarket(aspiredGeoMarkets, CandidateSid, lingo);
                    BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.ASPIRATION_GEOG_MARKETS, Session, arrCandidateGeoMarkets);
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
                // Rethrown so Save stops before the language and step-completion writes.
                throw;
            }
        }

        private void RetrieveSelectedAspirationProvincesList(string lingo)
        {
            try
            {
                System.Collections.ArrayList arrList = null;
                // A non-empty hidden field takes priority, so on postback the list shows the
                // posted choices even before they are saved; ParseString's items expose
                // SelectedText and SelectedValue for binding.
                if (hdSelectedprovinces.Value.Length > 0)
                {
                    arrList = Brilabex.Admin.Biz.Entity.BrilaBexStringParser.ParseString(hdSelectedprovinces.Value, lingo);
                    if (arrList.Count > 0)
                    {
                        lstSelectedprovinces.DataSource = arrList;
                        lstSelectedprovinces.DataTextField = "SelectedText";
                        lstSelectedprovinces.DataValueField = "SelectedValue";
                        lstSelectedprovinces.DataBind();
                    }
                }
                else
                {
                    // With no hidden value the list is first emptied, then filled from the
                    // database for the session candidate, and the result is cached in the session.
                    lstSelectedprovinces.DataSource = new ArrayList();
                    lstSelectedprovinces.DataBind();
                    arrList = (ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.ASPIRATION_GEOG_MARKETS, Session);
                    arrList = BrilaBex.DBUtils.CandidateDBUtil.RetrieveAspirationGeoMarket(Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.CANDIDATE_SID, Session)), lingo);
                    if (null != arrList)
                    {
                        if (arrList.Count > 0)
                        {
                            lstSelectedprovinces.DataSource = arrList;
                            lstSelectedprovinces.DataTextField = "geoName";
                            lstSelectedprovinces.DataValueField = "provinceSid";
                            lstSelectedprovinces.DataBind();
                            BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem(BrilaBex.CommonClasses.BrilaBexConstants.ASPIRATION_GEOG_MARKETS, Session, arrList);
                            // In this branch the hidden field was empty, so the loop always
                            // rebuilds it from the bound items. For example, provinceSid 12 with
                            // name X becomes "12#X***", and the next postback then takes the first
                            // branch.
                            if (hdSelectedprovinces.Value.Length > 0)
                            { }
                            else
                            {
                                for (int intcount = 0; intcount < lstSelectedprovinces.Items.Count; intcount++)
                                {
                                    hdSelectedprovinces.Value = hdSelectedprovinces.Value + lstSelectedprovinces.Items[intcount].Value + "#" + lstSelectedprovinces.Items[intcount].Text + "***";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }

        private void BindCity(int countryID)
        {
            System.Data.DataSet ds = null;
            // A country id of 0 or less binds nothing, and the city list keeps its previous items.
            if (countryID > 0)
            {
                ds = BrilaBex.DBUtils.GeneralDBUtil.GetCityList(countryID, this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                CityListBox1.DataSource = ds;
                CityListBox1.DataValueField = "Sid";
                CityListBox1.DataTextField = "CityName";
                CityListBox1.DataBind();
            }
        }
        #endregion


        protected void ValidatorYear_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {

            // Rejects only a year of 1 to 3 characters. An empty year or any other length leaves
            // IsValid unchanged, and ServerValidateEventArgs starts it as true.
            if (txtBirthyear.Text.Length > 0 && txtBirthyear.Text.Length < 4)
                args.IsValid = false;
        }

        protected void ValidatorMonth_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {

            // Rejects a one-character month, e.g. "7"; an empty month passes here and is handled
            // by birthDateValidator.
            if (txtBirthmonth.Text.Length > 0 && txtBirthmonth.Text.Length < 2)
                args.IsValid = false;
        }

        protected void ValidatorDay_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {

            // Rejects a one-character day, e.g. "5"; an empty day passes here and is handled by
            // birthDateValidator.
            if (txtBirthday.Text.Length > 0 && txtBirthday.Text.Length < 2)
                args.IsValid = false;
        }

        private void LoadJobFunction()
        {
            // The "*** SELECT ***" item with value "0" goes in at index 0 whether or not data came
            // back, so the list always holds the value that RetrieveCandidate's {0, 0} fallback
            // selects.
            ArrayList arrData = BrilaBex.DBUtils.GeneralDBUtil.RetrieveManagementFunctionList(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            if (arrData != null && arrData.Count > 0)
            {
                ddnJobFunction.DataSource = arrData;
                ddnJobFunction.DataTextField = "description";
                ddnJobFunction.DataValueField = "Sid";
                ddnJobFunction.DataBind();
                ddnJobFunction.Items.Insert(0, new ListItem("*** SELECT ***", ZERO_STRING));
            }
            else
            {
                ddnJobFunction.Items.Insert(0, new ListItem("*** SELECT ***", ZERO_STRING));
            }
        }
        private void LoadIndustryList()
        {
            // Unlike the job-function list, the placeholder is added only when industries are
            // returned. With none the list stays empty, and selecting a stored industry in
            // BuildGUIFromEntity cannot find an item.
            ArrayList arrData = BrilaBex.DBUtils.GeneralDBUtil.RetrieveIndustryList(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            if (arrData != null && arrData.Count > 0)
            {
                ddnIndustryList.DataSource = arrData;
                ddnIndustryList.DataTextField = "description";
                ddnIndustryList.DataValueField = "industrySid";
                ddnIndustryList.DataBind();
                ddnIndustryList.Items.Insert(0, new ListItem("*** SELECT ***", ZERO_STRING));
            }
        }
    }
}
