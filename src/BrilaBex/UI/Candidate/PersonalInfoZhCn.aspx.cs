/*
 * Loads and saves a candidate's personal details, with the candidate identified by session items.
 * The details are English and Chinese names and address, home country and province, four phone
 * rows, email, birth data, ethnicity, citizenship, industry, job function, dialects, preferred
 * provinces and mail language. On the first GET, Page_Load fills the lookup lists, loads the
 * candidate through RetriveEntityByCandidateId, which also caches it in session under "CANDIDATE",
 * and copies it into the controls with BuildGUIFromEntity. On the Next button, the server
 * validators run and matchInput checks character sets. Save then writes the mail language, copies
 * the controls back with BuildEntityFromGUI, creates or updates the candidate row, and saves
 * dialects, provinces, languages and a completion step. Dialects and provinces move between
 * browser and server in two hidden fields as "***"-separated text, and session items keep the last
 * loaded lists between requests.
 */
#region Namespaces

using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using Microsoft.ApplicationBlocks.Data;
using BrilaBex.Interfaces;
using System.Data.SqlTypes;
using scirecdotnet.Web.ListBoxes;
using scirecdotnet.Web.DropDownLists;
using UI.UserControls;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
#endregion Namespaces

namespace BrilaBex.UI.Candidate
{
    using Candidate = Brilabex.Admin.Biz.Entity.Candidate;
    /// <summary>
    /// Personal details page of the candidate's resume, with English and Chinese name and address fields.
    /// </summary>
    public partial class PersonalInfoZhCn : BaseCandidate, ICandidate
    {
        #region Constants

        // Constants for getting index of drop down list items, for zero and minus 1
        private const int ZERO = 0;
        private const int MINUS_ONE = -1;
        /// <summary>
        /// Compared with the ethnicity selection in BuildEntityFromGUI, so that a "0" value leaves
        /// ethnicitySid unchanged.
        /// </summary>
        private const string ZERO_STRING = "0";
        // Path to the CompanySummary.aspx page
        private const string COMPANY_SUMMARY = "~/UI/Candidate/ResumeBuilder/PersonalDetails/CompanySummary.aspx";

        #endregion Constants

        #region Controls

        /// <summary>
        /// Hidden input that carries the candidate's dialects as "***"-terminated text. Page_Load
        /// appends to it on the first GET, and Save reads the posted value by the form name
        /// "candidateDialects".
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden candidateDialects;
        protected DropDownList ddnIndustryList;
        protected DropDownList ddnJobFunction;
        /// <summary>
        /// Mail language list. showLanguage selects "zh-CN" or "en-US" in it, and a selected value
        /// of "0" makes Save stop with a message instead of saving.
        /// </summary>
        protected DropDownList ddnMailLanguagelist;
        protected System.Web.UI.WebControls.CustomValidator CustomValidatorEmail;
        /// <summary>
        /// Shows Save's outcome messages, which are taken from local resources.
        /// </summary>
        protected Label lblmessages;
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
        /// <summary>
        /// Despite the combo-box names, birth country and birth province are free-text boxes, and
        /// their trimmed text is stored as it is.
        /// </summary>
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

        protected System.Web.UI.WebControls.CustomValidator provinceListValidator;

        protected global::UI.UserControls.Language language;
        protected System.Web.UI.WebControls.CustomValidator customValidatorAspiredLocation;
        protected scirecdotnet.Web.ListBoxes.WebListBox_CountryMaster lstCountrytowork;
        protected System.Web.UI.WebControls.ListBox CityListBox1;
        protected System.Web.UI.WebControls.ListBox lstSelectedprovinces;
        /// <summary>
        /// Holds the chosen provinces as "value#text***" entries. It is read on each request to
        /// rebuild lstSelectedprovinces and is posted back for SaveGeogMarkets.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hdSelectedprovinces;
        protected System.Web.UI.HtmlControls.HtmlImage Img1;
        protected System.Web.UI.HtmlControls.HtmlImage Img2;
        protected System.Web.UI.WebControls.PlaceHolder plhRewardTxt;
        protected System.Web.UI.WebControls.CustomValidator ValidatorYear;
        protected System.Web.UI.WebControls.CustomValidator ValidatorMonth;
        protected System.Web.UI.WebControls.CustomValidator ValidatorDay;
        /// <summary>
        /// Receives the message for the first field that fails in matchInput.
        /// </summary>
        protected System.Web.UI.WebControls.Label errormessage;

        #endregion Controls

        #region Variables
        
        
        /// <summary>
        /// Per-request copy of the Session["CandidateLogined"] value, reassigned by showLanguage
        /// and Save before each of their queries.
        /// </summary>
        private string candidatesid = string.Empty;
        /// <summary>
        /// Shared by showLanguage, Save and btnNext_Click. Save sets it to the selected value, and
        /// showLanguage then overwrites it with the stored value when a row is found, keeping the
        /// earlier value otherwise.
        /// </summary>
        private string mailLanguage = string.Empty;



        #endregion Variables

        /// <summary>
        /// Selects the mail language in ddnMailLanguagelist from the stored Candidate row, looked
        /// up by Session["CandidateLogined"], a different key from the "CANDIDATE_SID" item used
        /// elsewhere. If that session entry is missing, ToString throws and the caller's catch
        /// handles it. Only the exact text "zh-CN" selects Chinese; any other stored value,
        /// including empty, selects "en-US".
        /// </summary>
        public void showLanguage()
        {
            //如果之前页面保存过语言,或者是之前就存在语言
            candidatesid = Session["CandidateLogined"].ToString();
            // Opens its own connection from the "ConnectionString" app setting, and the using
            // block disposes it even when the query throws.
            using (SqlConnection con = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
            {
                String sql = "SELECT mailLanguage FROM Candidate  WHERE candidateSid=@candidateSid";
                // The Sid is sent as a parameter rather than spliced into the SQL text.
                DataSet dataset = SqlHelper.ExecuteDataset(con, CommandType.Text, sql, new SqlParameter("@candidateSid", candidatesid));

                // With no matching row, mailLanguage keeps whatever it held before the call. On a
                // fresh page that is empty, so "en-US" is selected.
                if (dataset.Tables[0].Rows.Count > 0)
                {
                    mailLanguage = dataset.Tables[0].Rows[0]["mailLanguage"].ToString();
                }

            }
            if (mailLanguage == "zh-CN") //如果是老的简历，就把enus给判断成英文
            {
                ddnMailLanguagelist.SelectedValue = "zh-CN";
            }
            else
            {
                ddnMailLanguagelist.SelectedValue = "en-US";
            }
        }




        #region Methods

        /// <summary>
        /// Event handler for Page_Load.
        /// </summary>
        /// <param name="sender">
        /// Object invoking the method.
        /// </param>
        /// <param name="e">
        /// Event that was fired.
        /// </param>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // The "Lingo" global resource value is read once here and passed to each lookup and
            // database call below.
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            try
            {
                // Registers, on every request, a hidden field named by the inherited
                // postEventSourceID with the value "btnNext".
                Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
                ShowHelp("CANDIDATE", this);

                // Lists and values are loaded only on the first GET. On postbacks the controls
                // keep their posted state through view state, and only the province list below is
                // rebuilt.
                if (!IsPostBack)
                {
                    showLanguage();
                    // Job function and industry lists are filled before BuildGUIFromEntity,
                    // because that method selects the stored pair in them, and selecting a value
                    // missing from a bound list throws.
                    LoadJobFunction();
                    LoadIndustryList();

                    //Geo Loc
                    cmbCountry.Initialize("");
                    // Country is loaded first because the province list is initialised from the
                    // country's selected record id.
                    cmbCountry.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                    // The province list is filtered by the country selected by default here.
                    // BuildGUIFromEntity reloads it for the stored country when one is set.
                    cmbState.Initialize("", (SqlInt32)cmbCountry.SelectedRecordID.Value);
                    cmbState.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                    // for Ethnicity
                    cmbEthnicity.Initialize("");
                    cmbEthnicity.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                    //phone 
                    cmbHome.Initialize("");
                    cmbHome.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                    // Each phone row gets a default type by list position, so the defaults depend
                    // on the order in which RefreshData loads the types. BuildGUIFromEntity
                    // replaces them with any stored type other than -1.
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
                    //End of Phone

                    Candidate candidate = null;
                    // The candidate is always null at this point, so it is always read from the
                    // database. When no record exists, candidate stays null and BuildGUIFromEntity
                    // returns early; the languages further down are read by the session Sid.
                    if (null == candidate)
                    {
                        // The Sid comes from the "CANDIDATE_SID" session item.
                        // RetriveEntityByCandidateId also stores the found candidate in session
                        // under "CANDIDATE", and Save later reads that copy back.
                        ArrayList candidateList = RetriveEntityByCandidateId(Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session)), lingo);
                        if (null != candidateList)
                        {
                            if (candidateList.Count > 0)
                            {

                                // Only the first element is used; RetriveEntityByCandidateId adds
                                // at most one.
                                candidate = (Candidate)candidateList[0];
                            }
                        }
                    }

                    // Runs even when candidate is null, in which case the method returns at once
                    // and the controls keep their defaults.
                    BuildGUIFromEntity(candidate, lingo);

                    // Dialects are read from session first and fetched from the database only when
                    // the session holds none. Only InvalidCastException is handled locally; other
                    // errors reach the outer catch.
                    ArrayList dialectsList = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("PERSONAL_INFO_CANDIDATE_DIALECT", Session);
                    if (null == dialectsList)
                    {
                        try
                        {
                            dialectsList = CandidateDBUtil.RetrieveCandidateDialects(Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session)), lingo);

                        }
                        catch (InvalidCastException invalidCastEx)
                        {
                            // Log and Handle Error 
                            ErrorHandler.HandleError(invalidCastEx);
                        }
                    }
                    // The page's dialect list is built in the browser from this field ("dialect***...").
                    if (null != dialectsList)
                        foreach (System.Data.DataRowView dialect in dialectsList) candidateDialects.Value += dialect["dialect"] + "***";

                    //Populates location dialog box
                    lstCountrytowork.Initialize("");
                    // The preferred-location country list defaults to its first entry, and its
                    // cities are bound for that country.
                    lstCountrytowork.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                    lstCountrytowork.SelectedIndex = 0;

                    //Bind Cities
                    BindCity(lstCountrytowork.SelectedRecordID.Value);


                    //Verification for Language

                    language.BindLanguage(Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session)), lingo);

                }
                else
                {

                }

                // Runs on every request, postbacks included, so the selected-provinces list box is
                // rebuilt from the hidden field or the database each time.
                RetrieveSelectedAspirationProvincesList(lingo);

                // The reward text placeholder is hidden on every request.
                plhRewardTxt.Visible = false;

            }
            catch (Exception ex)
            {
                //	Log and Handle the Database error.
                ErrorHandler.HandleError(ex);
            }
        }



        /// <summary>
        /// Maps the object to the GUI fields.
        /// </summary>
        /// <param name="objBusinessObject">
        /// Business Object.
        /// </param>
        public void BuildGUIFromEntity(BaseBusinessObject objBusinessObject, string lingo)
        {
            // Copies a Candidate into the controls. Any exception is logged and swallowed, so
            // fields after the failing line keep their earlier values.
            try
            {
                // A null object leaves every control untouched.
                if (null == objBusinessObject)
                    return;

                // The cast throws InvalidCastException for any other BaseBusinessObject type, and
                // the catch below logs it.
                Candidate candidate = (Candidate)objBusinessObject;

                txtFname.Text = candidate.firstName;
                txtLname.Text = candidate.lastName;
                txtHomeaddress1.Text = candidate.homeAddrLine1;
                txtHomeaddress2.Text = candidate.homeAddrLine2;
                txtCity.Text = candidate.city;

                txtFnameZhCn.Text = candidate.firstNameZhCn;
                txtLnameZhCn.Text = candidate.lastNameZhCn;
                txtHomeaddress1ZhCn.Text = candidate.homeAddrLine1ZhCn;
                txtHomeaddress2ZhCn.Text = candidate.homeAddrLine2ZhCn;
                txtCityZhCn.Text = candidate.cityZhCn;


                // -1 marks an id that was never set; such ids leave the list's current selection
                // in place.
                if (-1 != candidate.homeCountrySid)
                {
                    cmbCountry.SelectedValue = candidate.homeCountrySid.ToString();
                    // Called directly with null arguments to reload the province list for the
                    // stored country before the stored province is selected below. Reversing the
                    // two steps would select against the previous country's provinces.
                    cmbCountry_SelectedIndexChanged(null, null);
                }

                if (-1 != candidate.homeProvinceSid)
                {
                    cmbState.SelectedValue = candidate.homeProvinceSid.ToString();
                }

                txtZipcode.Text = candidate.zipCode;

                if (-1 != candidate.phone1TypeId)
                {
                    cmbHome.SelectedValue = candidate.phone1TypeId.ToString();
                }
                txtHomecountrycode.Text = candidate.phone1CountryCode;
                txtHomeareacode.Text = candidate.phone1AreaCode;
                txtHomenumber.Text = candidate.phone1Phone;
                txtHomeext.Text = candidate.phone1Ext;

                if (-1 != candidate.phone2TypeId)
                {
                    cmbFaxNo.SelectedValue = candidate.phone2TypeId.ToString();
                }
                txtFaxcountrycode.Text = candidate.phone2CountryCode;
                txtFaxareacode.Text = candidate.phone2AreaCode;
                txtFaxnumber.Text = candidate.phone2Phone;
                txtFaxext.Text = candidate.phone2Ext;

                if (-1 != candidate.phone3TypeId)
                {
                    cmbMobile.SelectedValue = candidate.phone3TypeId.ToString();
                }
                txtMobilecountrycode.Text = candidate.phone3CountryCode;
                txtMobileareacode.Text = candidate.phone3AreaCode;
                txtMobilenumber.Text = candidate.phone3Phone;
                txtMobileext.Text = candidate.phone3Ext;

                if (-1 != candidate.phone4TypeId)
                {
                    cmbWork.SelectedValue = candidate.phone4TypeId.ToString();
                }
                txtWorkcountrycode.Text = candidate.phone4CountryCode;
                txtWorkareacode.Text = candidate.phone4AreaCode;
                txtWorknumber.Text = candidate.phone4Phone;
                txtWorkext.Text = candidate.phone4Ext;

                txtEmail.Text = candidate.emailAddress;

                // Day and month are zero-padded to two characters, so they pass the length checks
                // in ValidatorDay and ValidatorMonth on the next submit. For example, 7 becomes
                // "07" while 12 stays "12". Values of 0 or less show as empty text.
                if (candidate.birthDay > 0)
                {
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

                // The year is shown as stored, and 0 or less shows as empty, which matches the -1
                // that BuildEntityFromGUI writes for a blank year.
                if (candidate.birthYear > 0)
                {
                    txtBirthyear.Text = candidate.birthYear.ToString();
                }
                else
                {
                    txtBirthyear.Text = string.Empty;
                }

                cmbBirthcountry.Text = candidate.birthCountry;
                cmbBirthState.Text = candidate.birthProvince;

                if (-1 != candidate.ethnicitySid)
                {
                    cmbEthnicity.SelectedValue = candidate.ethnicitySid.ToString();
                }

                // info[0] is the industry id and info[1] the job function id, selected in the
                // lists filled by LoadIndustryList and LoadJobFunction.
                int[] info = RetrieveCandidate(candidate.Sid);

                // If either id is absent from its bound list, setting SelectedValue throws, and
                // the catch below then skips the citizenship line.
                ddnIndustryList.SelectedValue = info[0].ToString();
                ddnJobFunction.SelectedValue = info[1].ToString();


                txtCitizenship.Text = candidate.citizenship;

            }
            catch (Exception ex)
            {
                //Log and Handle Error
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Returns the stored industry and job function pair from CandidateDBUtil. When that call
        /// throws, it returns a new two-element array of zeros, which match the "0" value of the
        /// "*** SELECT ***" placeholders.
        /// </summary>
        private int[] RetrieveCandidate(int candidateSid)
        {
            int[] result;
            try
            {

                result = CandidateDBUtil.RetrieveCandidateIndustry(candidateSid);
            }
            catch (Exception)
            {
                result = new int[2];

            }
            return result;

        }

        /// <summary>
        /// Maps the GUI fields to the object.
        /// </summary>
        /// <param name="objBusinessObject">
        /// Business Object.
        /// </param>
        public void BuildEntityFromGUI(BaseBusinessObject objBusinessObject, string lingo)
        {
            // Copies the controls into the given Candidate, trimming text. Errors are logged and
            // swallowed, so a failure leaves later properties at their earlier values.
            try
            {
                Candidate candidate = (Candidate)objBusinessObject;

                // A Candidate created here is local to this method, so callers see the copied
                // values only when they pass a non-null object, as Save does.
                if (null == candidate)
                    candidate = new Candidate();

                candidate.firstName = txtFname.Text.Trim();
                candidate.lastName = txtLname.Text.Trim();
                candidate.homeAddrLine1 = txtHomeaddress1.Text.Trim();
                candidate.homeAddrLine2 = txtHomeaddress2.Text.Trim();
                candidate.city = txtCity.Text.Trim();

                candidate.firstNameZhCn = txtFnameZhCn.Text.Trim();
                candidate.lastNameZhCn = txtLnameZhCn.Text.Trim();
                candidate.homeAddrLine1ZhCn = txtHomeaddress1ZhCn.Text.Trim();
                candidate.homeAddrLine2ZhCn = txtHomeaddress2ZhCn.Text.Trim();
                candidate.cityZhCn = txtCityZhCn.Text.Trim();



                // Country and province ids are copied only when a selection exists; otherwise the
                // candidate keeps its previous ids.
                if (string.Empty != cmbCountry.SelectedValue)
                {
                    candidate.homeCountrySid = cmbCountry.SelectedRecordID.Value;
                }

                if (string.Empty != cmbState.SelectedValue)
                {
                    candidate.homeProvinceSid = cmbState.SelectedRecordID.Value;
                }

                candidate.zipCode = txtZipcode.Text.Trim();

                // The phone type ids are copied unconditionally, unlike the country, province and
                // ethnicity ids.
                candidate.phone1TypeId = cmbHome.SelectedRecordID.Value;
                candidate.phone1CountryCode = txtHomecountrycode.Text.Trim();
                candidate.phone1AreaCode = txtHomeareacode.Text.Trim();
                candidate.phone1Phone = txtHomenumber.Text.Trim();
                candidate.phone1Ext = txtHomeext.Text.Trim();

                candidate.phone2TypeId = cmbFaxNo.SelectedRecordID.Value;
                candidate.phone2CountryCode = txtFaxcountrycode.Text.Trim();
                candidate.phone2AreaCode = txtFaxareacode.Text.Trim();
                candidate.phone2Phone = txtFaxnumber.Text.Trim();
                candidate.phone2Ext = txtFaxext.Text.Trim();

                candidate.phone3TypeId = cmbMobile.SelectedRecordID.Value;
                candidate.phone3CountryCode = txtMobilecountrycode.Text.Trim();
                candidate.phone3AreaCode = txtMobileareacode.Text.Trim();
                candidate.phone3Phone = txtMobilenumber.Text.Trim();
                candidate.phone3Ext = txtMobileext.Text.Trim();

                candidate.phone4TypeId = cmbWork.SelectedRecordID.Value;
                candidate.phone4CountryCode = txtWorkcountrycode.Text.Trim();
                candidate.phone4AreaCode = txtWorkareacode.Text.Trim();
                candidate.phone4Phone = txtWorknumber.Text.Trim();
                candidate.phone4Ext = txtWorkext.Text.Trim();

                candidate.emailAddress = txtEmail.Text.Trim();

                // An empty birth field stores -1, the value BuildGUIFromEntity shows as blank.
                // Other text goes through Convert.ToInt32, so "07" becomes 7, and non-numeric text
                // throws into the catch below.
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

                // An empty or "0" ethnicity selection leaves ethnicitySid as it was.
                if (string.Empty != cmbEthnicity.SelectedValue)
                {
                    if (ZERO_STRING != cmbEthnicity.SelectedValue)
                    {
                        candidate.ethnicitySid = cmbEthnicity.SelectedRecordID.Value;
                    }
                }

                candidate.nationality = "";

                candidate.citizenship = txtCitizenship.Text.Trim();
                candidate.birthCountry = cmbBirthcountry.Text.Trim();
                candidate.birthProvince = cmbBirthState.Text.Trim();

                // The description is taken from the selected item's text even when the id above
                // was not copied.
                candidate.ethnicityDescription = cmbEthnicity.SelectedItem.Text.Trim();
                // Writes the industry and job function straight to the database for the session
                // Sid, with both values parsed from the list selections. With both placeholders
                // chosen, the call receives 0 and 0.
                CandidateDBUtil.InsertCandidateJobFunction(Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session)), Convert.ToInt32(ddnJobFunction.SelectedValue), Convert.ToInt32(ddnIndustryList.SelectedValue));

            }
            catch (Exception ex)
            {
                //Log and Handle Error
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Add the Candidate to the database.
        /// </summary>
        /// <param name="objBusinessObject">
        /// Business Object.
        /// </param>
        public void CreateEntity(BaseBusinessObject objBusinessObject, string lingo)
        {
            // Inserts the candidate under the session Sid and caches the object returned by
            // InsertCandidate in session under "CANDIDATE". After logging, the exception is
            // rethrown so that Save sees it.
            try
            {
                if (null == objBusinessObject)
                    return;

                Candidate candidate = (Candidate)objBusinessObject;

                candidate.Sid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
                // If InsertCandidate returns a different object, only this local variable and the
                // session copy refer to it. Save goes on using the object it passed in, whose Sid
                // was set on the line above.
                candidate = CandidateDBUtil.InsertCandidate(candidate, lingo);

                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE", Session, candidate);
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE", Session, candidate);
            }
            catch (Exception ex)
            {
                //Log and Handle Error
                ErrorHandler.HandleError(ex);
                throw;
            }
        }

        /// <summary>
        /// Update the record in the database.
        /// </summary>
        /// <param name="objBusinessObject">
        /// Business Object.
        /// </param>
        public void UpdateEntity(BaseBusinessObject objBusinessObject, string lingo)
        {
            // Works like CreateEntity but calls UpdateCandidate. The session Sid always replaces
            // whatever Sid the object held, and the exception is rethrown after logging.
            try
            {
                if (null == objBusinessObject)
                    return;

                Candidate candidate = (Candidate)objBusinessObject;
                candidate.Sid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
                CandidateDBUtil.UpdateCandidate(candidate, lingo);
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE", Session, candidate);

                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE", Session, candidate);
            }
            catch (Exception ex)
            {
                //Log and Handle Error
                ErrorHandler.HandleError(ex);
                throw;
            }
        }

        /// <summary>
        /// Delete the object from the database.
        /// </summary>
        /// <param name="iPrimaryKey">
        /// Primary Key.
        /// </param>
        public void DeleteEntity(int iPrimaryKey)
        {
            try
            {
            }
            catch (Exception ex)
            {
                //Log and Handle Error
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Retrieves the Candidate based upon the Candidate Sid
        /// </summary>
        /// <param name="iCandidateSid">
        /// Candidate Sid
        /// </param>
        public ArrayList RetriveEntityByCandidateId(int iCandidateSid, string lingo)
        {
            // Returns a one-element list with the candidate, or null when none is found or
            // retrieval throws, so callers check for null before indexing. The session copy under
            // "CANDIDATE" is written only on success, so a missing record leaves any earlier copy
            // in place.
            ArrayList objCandidateList = null;
            try
            {

                Candidate candidate = CandidateDBUtil.RetrieveCandidate(iCandidateSid, lingo);

                if (null != candidate)
                {
                    BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE", Session, candidate);

                    objCandidateList = new ArrayList();
                    objCandidateList.Add(candidate);
                }

            }
            catch (Exception ex)
            {
                //Log and Handle Error
                ErrorHandler.HandleError(ex);
            }

            return objCandidateList;
        }

        /// <summary>
        /// Returns the specific business object.
        /// </summary>
        /// <returns>
        /// The <see cref="F:BaseBusinessObject"/> object.
        /// </returns>
        public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey, string lingo)
        {
            BaseBusinessObject Candidate = null;

            return Candidate;
        }

        /// <summary>
        /// Checks ten name and address fields in a fixed order and stops at the first failure,
        /// writing that field's message to errormessage and returning false. Only if all ten pass
        /// does it return true.
        /// </summary>
        public bool matchInput(string lingo)
        {
            bool isTrue = true;
            // asciiRequired needs one or more characters from 0x00 to 0x7F, so an empty English
            // first or last name fails, while asciiOptional allows empty text. For example, "Li"
            // passes, but "李" fails because it lies outside that range.
            string asciiRequired = @"^[\x00-\x7f]+$";
            string asciiOptional = @"^[\x00-\x7f]*$";
            string chineseOrEmpty = @"([\u4e00-\u9fa5])|(^$)";  //汉字  
            // chineseRequired accepts only characters of the CJK unified ideographs block, at
            // least one of them. "张" passes, but an empty field, Latin letters, spaces or a middle
            // dot fail.
            string chineseRequired = @"^[\u4e00-\u9fa5]+$";

            // The checks run on untrimmed text, so leading or trailing spaces are matched like any
            // other character.
            if (!(Regex.IsMatch(txtFname.Text.ToString(), asciiRequired)))
            {
                errormessage.Text = "姓氏[英文]一项包含非英文字符";
                isTrue = false;
                return isTrue;
            }
            else if (!(Regex.IsMatch(txtLname.Text.ToString(), asciiRequired)))
            {
                errormessage.Text = "名字[英文]一项包含非英文字符";
                isTrue = false;
                return isTrue;
            }
            else if (!(Regex.IsMatch(txtHomeaddress1.Text.ToString(), asciiOptional)))
            {
                errormessage.Text = "住宅地址[英文]一项包含非英文字符";
                isTrue = false;
                return isTrue;
            }
            else if (!(Regex.IsMatch(txtHomeaddress2.Text.ToString(), asciiOptional)))
            {
                errormessage.Text = "住宅地址[英文]一项包含非英文字符";
                isTrue = false;
                return isTrue;
            }
            else if (!(Regex.IsMatch(txtCity.Text.ToString(), asciiOptional)))
            {
                errormessage.Text = "城市[英文]一项包含非英文字符";
                isTrue = false;
                return isTrue;
            }

            else if(!(Regex.IsMatch(txtFnameZhCn.Text.ToString(), chineseRequired)))
            {
                // The Chinese first and last names are required here, after the English ones, so
                // both languages must be filled in before anything is saved.
                errormessage.Text = "姓氏一项包含非英文字符";
                isTrue = false;
                return isTrue;
            }
            else if (!(Regex.IsMatch(txtLnameZhCn.Text.ToString(), chineseRequired)))
            {
                errormessage.Text = "名字一项包含非英文字符";
                isTrue = false;
                return isTrue;
            }
            else if (!(Regex.IsMatch(txtHomeaddress1ZhCn.Text.ToString(), chineseOrEmpty)))
            {
                errormessage.Text = "住宅地址一项包含非英文字符";
                isTrue = false;
                return isTrue;
            }
            else if (!(Regex.IsMatch(txtHomeaddress2ZhCn.Text.ToString(), chineseOrEmpty)))
            {
                errormessage.Text = "住宅地址一项包含非英文字符";
                isTrue = false;
                return isTrue;
            }
            else if (!(Regex.IsMatch(txtCityZhCn.Text.ToString(), chineseOrEmpty)))
            {
                errormessage.Text = "城市一项包含非英文字符";
                isTrue = false;
                return isTrue;
            }
            else
                return isTrue;
        }
        #endregion Methods

        #region Event Handler

        /// <summary>
        /// Click event handler for the btnNext.  This method validates the data,
        /// enters it into the database, and then allows the user to move on.
        /// </summary>
        /// <param name="sender">
        /// Object invoking the method.
        /// </param>
        /// <param name="e">
        /// Event that was fired.
        /// </param>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // Page.IsValid reflects the server validators run for this postback, including the
            // custom ones wired in InitializeComponent.
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            try
            {
                if (Page.IsValid)
                {
                    // matchInput runs only after the validators pass. If it fails, the user stays
                    // on the page with errormessage set and nothing is saved.
                    bool isTrue = matchInput(lingo);
                    if(isTrue)
                    {
                        // Save rethrows its errors into this method's catch, so no redirect
                        // happens after a failed save.
                        Save(lingo);
                        mailLanguage = ddnMailLanguagelist.SelectedValue.ToString();
                        // Save has already shown the "0" message itself, so this branch only
                        // decides whether to leave the page.
                        if (mailLanguage == "0")//判断选择语言是否为空
                        {
                        }
                        else
                        {
                            // Passing false lets the request finish rather than ending it with a
                            // thread abort, which the catch below would otherwise receive.
                            Response.Redirect("~/UI/candidate/resumebuilder/personaldetails/AfterPersonalInfoSaved.aspx", false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {   //Handle and Log Error.
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Saves in a fixed order: mail language, candidate row, dialects, provinces, languages and
        /// completion step. The mail language must not be "0"; in that case only a message is shown
        /// and nothing else is written.
        /// </summary>
        private void Save(string lingo)
        {
            try
            {

                // This connection serves only the mail-language update; the other writes go
                // through their own helpers.
                using (SqlConnection con = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
                {

                    candidatesid = Session["CandidateLogined"].ToString();

                    mailLanguage = ddnMailLanguagelist.SelectedValue.ToString();

                    if (mailLanguage == "0")//判断选择语言是否为空
                    {
                        lblmessages.Text = this.GetLocalResourceObject("lblMessages.text").ToString();//"请选择简历语言"
                    }
                    else
                    {
                        string sql = "update Candidate set mailLanguage =@mailLanguage WHERE candidateSid=@candidateSid";
                        int sa = SqlHelper.ExecuteNonQuery(con, CommandType.Text, sql, new SqlParameter("@mailLanguage", mailLanguage), new SqlParameter("@candidateSid", candidatesid));

                        // Re-reads the stored language, so the list shows "zh-CN" or "en-US" as it
                        // was saved.
                        showLanguage();

                        lblmessages.Text = this.GetLocalResourceObject("lblMessages2.text").ToString();//"语言设置成功，可匹配相应语言职位！"

                        // The session copy is the one RetriveEntityByCandidateId stored on the
                        // first load, or the one CreateEntity or UpdateEntity stored on an earlier
                        // save. A new Candidate is used when none is cached.
                        Candidate candidate = (Candidate)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE", Session);

                        if (null == candidate)
                        {
                            candidate = new Candidate();
                        }

                        // BuildEntityFromGUI also writes the industry and job function pair to the
                        // database straight away, under the session Sid, before the candidate row
                        // is created or updated.
                        BuildEntityFromGUI(candidate, lingo);
                        // A Sid of -1 takes the create path and any other Sid updates; both paths
                        // overwrite Sid with the session value before writing.
                        if (-1 == candidate.Sid)
                        {
                            CreateEntity(candidate, lingo);
                        }
                        else
                        {
                            UpdateEntity(candidate, lingo);
                        }

                        // The dialects are read from the raw posted field named "candidateDialects", for a new or stored candidate.
                        ArrayList candidateDialectList = CandidateDBUtil.InsertCandidateDialects(Request.Form["candidateDialects"], candidate.Sid, lingo);
                        // The list returned by InsertCandidateDialects replaces the session copy,
                        // which Page_Load checks before going to the database.
                        BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("PERSONAL_INFO_CANDIDATE_DIALECT", Session, candidateDialectList);

                        // This uses candidate.Sid after the create or update. SaveGeogMarkets
                        // throws again after logging, which skips the language and completion
                        // steps that follow; the catch in this method logs it and throws it on,
                        // so the button stays on this page.
                        SaveGeogMarkets(candidate.Sid, lingo);

                        //Update Language
                        language.UpdateLanguage(candidate.Sid, lingo);
                        //End of Language Update

                        //compute profile completion score and insert into database.
                        RetrieveCandidateInfo objRetrieveCandidateInfo = new RetrieveCandidateInfo(Session);
                        // The completion step is recorded under the Sid from
                        // RetrieveCandidateInfo, a separate lookup from the candidate.Sid used
                        // above.
                        int candidateSid = objRetrieveCandidateInfo.RetrieveCandidateSid();
                        //done to calculate resume completion bar automatically
                        AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid, "Personal Information", true, 0, lingo);
                    }
                }
            }
            catch (Exception ex)
            {
                //	Log and Handle the Database error.
                ErrorHandler.HandleError(ex);
                // The bare throw keeps the original stack trace, and btnNext_Click's catch then
                // logs the error again.
                throw;
            }
        }



        /// <summary>
        /// Checks the three birth fields together. All blank passes; otherwise they are joined as
        /// "month/day/year", parsed with en-US rules, and must fall between 1 January 1900 and the
        /// current time. For example, "02", "30" and "2000" give "02/30/2000", which fails to parse
        /// and so is invalid, and a year alone gives "//1990", which also fails.
        /// </summary>
        private void birthDateValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            try
            {
                string birthDateString;
                string birthMonth = txtBirthmonth.Text;
                string birthDay = txtBirthday.Text;
                string birthYear = txtBirthyear.Text;

                // Concatenating the parts before Trim means one non-blank part is enough to
                // require a full, valid date.
                string date = birthMonth + birthDay + birthYear;

                if (date.Trim().Length > 0)
                {
                    birthDateString = txtBirthmonth.Text + "/" + txtBirthday.Text + "/" + txtBirthyear.Text;

                    CultureInfo provider = new CultureInfo("en-US", true);

                    //Parse the String to DateTime 
                    DateTime birthDate = DateTime.Parse(birthDateString, provider);

                    //minimum birthdate
                    DateTime minBirthDate = new DateTime(1900, 1, 1);

                    // A Compare result below 0 against now means a future date, and above 0
                    // against minBirthDate means a date before 1900.
                    if ((DateTime.Compare(DateTime.Now, birthDate) < 0) || (DateTime.Compare(minBirthDate, birthDate) > 0))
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
                // if there are invalid characters in the date then it will fire an exception
                args.IsValid = false;
            }


        }

        /// <summary>
        /// Reloads the province list for the selected country. It runs on the list's change event
        /// and is also called directly by BuildGUIFromEntity.
        /// </summary>
        private void cmbCountry_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                cmbState.Initialize("", cmbCountry.SelectedRecordID);
                cmbState.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());

            }
            catch (Exception ex)
            {
                //Log and Handle Error
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Needs at least one complete phone, meaning both country code and number, but looks only
        /// at the first row with anything typed in, in the order home, work, fax, mobile. For
        /// example, a home country code "86" with no home number fails even when the mobile row is
        /// complete, and four blank rows also fail. Area codes and extensions are not looked at.
        /// </summary>
        private void phoneValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            if (string.Empty == txtHomecountrycode.Text.Trim() && string.Empty == txtHomenumber.Text.Trim())
            {
                if (string.Empty == txtWorkcountrycode.Text.Trim() && string.Empty == txtWorknumber.Text.Trim())
                {
                    if (string.Empty == txtFaxcountrycode.Text.Trim() && string.Empty == txtFaxnumber.Text.Trim())
                    {
                        if (string.Empty == txtMobilecountrycode.Text.Trim() && string.Empty == txtMobilenumber.Text.Trim())
                        {
                            args.IsValid = false;
                        }
                        else
                        {
                            if (string.Empty == txtMobilecountrycode.Text.Trim() || string.Empty == txtMobilenumber.Text.Trim())
                            {
                                args.IsValid = false;
                            }
                            else
                            {
                                args.IsValid = true;
                            }
                        }
                    }
                    else
                    {
                        if (string.Empty == txtFaxcountrycode.Text.Trim() || string.Empty == txtFaxnumber.Text.Trim())
                        {
                            args.IsValid = false;
                        }
                        else
                        {
                            args.IsValid = true;
                        }
                    }
                }
                else
                {
                    if (string.Empty == txtWorkcountrycode.Text.Trim() || string.Empty == txtWorknumber.Text.Trim())
                    {
                        args.IsValid = false;
                    }
                    else
                    {
                        args.IsValid = true;
                    }
                }
            }
            else
            {
                if (string.Empty == txtHomecountrycode.Text.Trim() || string.Empty == txtHomenumber.Text.Trim())
                {
                    args.IsValid = false;
                }
                else
                {
                    args.IsValid = true;
                }
            }
        }

        /// <summary>
        /// Passes the session Sid and the trimmed email to CheckCandidateEmailAddress and uses its
        /// answer as the result. A missing session item makes ToString throw.
        /// </summary>
        private void CustomValidatorEmail_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            int candidateSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session).ToString());//get sid
            CandidateDBUtil CandidateValid = new CandidateDBUtil();
            args.IsValid = CandidateValid.CheckCandidateEmailAddress(candidateSid, txtEmail.Text.Trim());
        }

        #endregion Event Handler

        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the handlers, Page_Load included, are
        /// attached before the Load event fires.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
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
            btnNext.Click += new System.EventHandler(this.btnNext_Click);
            customValidatorAspiredLocation.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.customValidatorAspiredLocation_ServerValidate);
            this.lstCountrytowork.SelectedIndexChanged += new System.EventHandler(this.lstCountrytowork_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Rebinds the cities whenever the preferred-location country changes.
        /// </summary>
        private void lstCountrytowork_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            BindCity(lstCountrytowork.SelectedRecordID.Value);
        }

        /// <summary>
        /// Always passes. When the posted hidden provinces field is empty, it only clears the
        /// selected-provinces list box.
        /// </summary>
        private void customValidatorAspiredLocation_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            //Check if Aspired Locations are provided.
            string selectedProvinces = Request.Form["hdSelectedprovinces"];
            if (selectedProvinces.Length == 0)
            {
                lstSelectedprovinces.Items.Clear();
            }

            args.IsValid = true;

        }

        /// <summary>
        /// Stores the posted provinces for the candidate only when the hidden field is non-empty,
        /// so an empty field leaves previously stored provinces untouched. The returned list
        /// replaces the session copy, and errors are logged and thrown again.
        /// </summary>
        public void SaveGeogMarkets(int CandidateSid, string lingo)
        {
            try
            {
                string selectedProvinces = Request.Form["hdSelectedprovinces"];

                if (selectedProvinces.Length > 0)
                {
                    // as there is only one primary key - checking for more than one record is not 	necessary
                    ArrayList candidateGeogMarketsList = CandidateDBUtil.InsertAspirationGeoMarket(selectedProvinces, CandidateSid, lingo);
                    // update the geog mkt lookup table too
                    BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("ASPIRATION_GEOG_MARKETS", Session, candidateGeogMarketsList);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                throw ex;
            }

        }

        /// <summary>
        /// Fills lstSelectedprovinces from one of two sources. A non-empty hidden field is parsed
        /// by BrilaBexStringParser, whose items bind through SelectedText and SelectedValue.
        /// Otherwise the list is reloaded from the database by geoName and provinceSid, cached in
        /// session, and written back into the hidden field so the next postback can use it without
        /// a database trip.
        /// </summary>
        private void RetrieveSelectedAspirationProvincesList(string lingo)
        {
            try
            {
                ArrayList candidateGeogMarketsList = null;

                if (hdSelectedprovinces.Value.Length > 0)
                {
                    candidateGeogMarketsList = BrilaBexStringParser.ParseString(hdSelectedprovinces.Value, lingo);

                    //if any record populate the listbox
                    if (candidateGeogMarketsList.Count > 0)
                    {
                        lstSelectedprovinces.DataSource = candidateGeogMarketsList;
                        lstSelectedprovinces.DataTextField = "SelectedText";
                        lstSelectedprovinces.DataValueField = "SelectedValue";
                        lstSelectedprovinces.DataBind();
                    }
                }
                else
                {
                    // Binding an empty list first clears any items left from view state, so the
                    // box stays empty when the database returns nothing.
                    lstSelectedprovinces.DataSource = new ArrayList();
                    lstSelectedprovinces.DataBind();

                    candidateGeogMarketsList = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("ASPIRATION_GEOG_MARKETS", Session);
                    candidateGeogMarketsList = CandidateDBUtil.RetrieveAspirationGeoMarket(Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session)), lingo);

                    //if any record populate the listbox
                    if (null != candidateGeogMarketsList)
                    {
                        if (candidateGeogMarketsList.Count > 0)
                        {
                            lstSelectedprovinces.DataSource = candidateGeogMarketsList;
                            lstSelectedprovinces.DataTextField = "geoName";
                            lstSelectedprovinces.DataValueField = "provinceSid";
                            lstSelectedprovinces.DataBind();

                            //update session for later use
                            BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("ASPIRATION_GEOG_MARKETS", Session, candidateGeogMarketsList);

                            //to save server trips update hidden variable to have complete list
                            if (!(hdSelectedprovinces.Value.Length > 0))
                            {
                                for (int i = 0; i < lstSelectedprovinces.Items.Count; i++)
                                {
                                    // Each province is written as "value#text***", the form
                                    // BrilaBexStringParser reads back on the next postback. For
                                    // example, a province with id 12 and name "A" becomes
                                    // "12#A***".
                                    hdSelectedprovinces.Value = hdSelectedprovinces.Value + lstSelectedprovinces.Items[i].Value + "#" + lstSelectedprovinces.Items[i].Text + "***";
                                }
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Cities are bound only for an id above 0; for 0 or less, the list box keeps whatever
        /// items it had.
        /// </summary>
        private void BindCity(int countryID)
        {
            DataSet cities = null;
            // only when a country is selected
            if (countryID > 0)
            {
                //Retrieve CityList  
                cities = GeneralDBUtil.GetCityList(countryID, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                CityListBox1.DataSource = cities;
                CityListBox1.DataValueField = "Sid";
                CityListBox1.DataTextField = "CityName";
                CityListBox1.DataBind();
            }
        }

        /// <summary>
        /// These three checks only ever set IsValid to false and otherwise leave the default of
        /// true. A non-empty year shorter than four characters fails, as does a one-character month
        /// or day, so "5" fails while "05" passes. They check length only; digits and range are
        /// left to birthDateValidator.
        /// </summary>
        protected void ValidatorYear_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            if ((this.txtBirthyear.Text.Length > 0) && (this.txtBirthyear.Text.Length < 4))
                args.IsValid = false;
        }

        protected void ValidatorMonth_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            if ((this.txtBirthmonth.Text.Length > 0) && (this.txtBirthmonth.Text.Length < 2))
                args.IsValid = false;
        }

        protected void ValidatorDay_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            if ((this.txtBirthday.Text.Length > 0) && (this.txtBirthday.Text.Length < 2))
                args.IsValid = false;
        }

        /// <summary>
        /// The "*** SELECT ***" item with value "0" is inserted at the top whether or not data came
        /// back, so the list always has at least that entry and an unchosen function posts 0.
        /// </summary>
        private void LoadJobFunction()
        {
            ArrayList lovRes = GeneralDBUtil.RetrieveManagementFunctionList(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            if (lovRes != null && lovRes.Count > 0)
            {
                ddnJobFunction.DataSource = lovRes;
                ddnJobFunction.DataTextField = "description";
                ddnJobFunction.DataValueField = "Sid";
                ddnJobFunction.DataBind();

                ddnJobFunction.Items.Insert(0, new ListItem("*** SELECT ***", "0"));
            }
            else
            {
                ddnJobFunction.Items.Insert(0, new ListItem("*** SELECT ***", "0"));
            }
        }

        /// <summary>
        /// Unlike LoadJobFunction, the placeholder is added only when industries were returned, so
        /// an empty result leaves this list with no items.
        /// </summary>
        private void LoadIndustryList()
        {
            ArrayList lovRes = GeneralDBUtil.RetrieveIndustryList(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            if (lovRes != null && lovRes.Count > 0)
            {
                ddnIndustryList.DataSource = lovRes;
                ddnIndustryList.DataTextField = "description";
                ddnIndustryList.DataValueField = "industrySid";
                ddnIndustryList.DataBind();

                ddnIndustryList.Items.Insert(0, new ListItem("*** SELECT ***", "0"));
            }
        }
    }
}
