/*
 * Drives a company registration form that can also run in an edit layout. The first request picks
 * panels from EditMode and IsRejectPage, sets a default mail language and, in edit mode, fills the
 * boxes from the stored company. Submit validates the input, copies HTML-encoded values onto a
 * confirmation panel and parks the password in Session["regPassword"]. Accept then calls
 * InsertCompany, which rejects an email that already exists, stores a temporary company and its
 * user, sends a confirmation to the contact and a notice to a configured address, and redirects.
 * The Session keys companySid, loginName and regPassword carry state between these postbacks.
 */
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
namespace UI.UserControls {
    public class CompanyUserAccount : System.Web.UI.UserControl {
        protected Panel palMain;
        protected Panel plRegistration;
        protected Localize Localize1;
        protected Localize Localize2;
        protected Localize Localize3;
        protected Panel plReject;
        protected Localize Localize43;
        protected Localize Localize45;
        protected Localize Localize46;
        protected Panel plAccept;
        protected Localize Localize44;
        protected Localize Localize47;
        protected ValidationSummary ValidationSummary2;
        protected Label lblException;
        protected Localize Localize4;
        protected Localize Localize5;
        protected Localize Localize6;
        protected Localize Localize7;
        protected Localize Localize8;
        protected Localize Localize9;
        protected Localize Localize10;
        protected Localize Localize11;
        protected Localize Localize12;
        protected TextBox txtCompanyName;
        protected RequiredFieldValidator vldCompanyName;
        protected Localize Localize13;
        protected TextBox txtAddress1;
        protected Localize Localize14;
        protected RequiredFieldValidator Address1Validator;
        protected TextBox txtAddress2;
        protected Localize Localize15;
        protected TextBox txtAddress3;
        protected Localize Localize16;
        protected Localize Localize17;
        protected TextBox txtCompanyWebsite;
        protected Localize Localize18;
        protected TextBox txtBussnessRegistration;
        protected RequiredFieldValidator vldBussnessRegistration;
        protected Localize Localize19;
        protected Localize Localize20;
        protected Localize Localize21;
        protected Localize Localize22;
        protected Localize Localize23;
        protected TextBox txtFirstName;
        protected TextBox txtMiddleName;
        protected TextBox txtLastName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected CustomValidator CustomValidatorName;
        protected Localize Localize24;
        protected TextBox txtContactEmail;
        protected RequiredFieldValidator vldContactEmail;
        protected CustomValidator CustomValidatorEmail;
        protected CustomValidator CustomValidatorFormat;
        protected Localize Localize25;
        protected Localize Localize26;
        protected TextBox txtPassword;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected Localize Localize27;
        protected Localize Localize28;
        protected TextBox txtRePassword;
        protected Label lblPassword;
        protected CustomValidator CustomValidatorPassword;
        protected Localize Localize29;
        protected TextBox txtCountryCode;
        protected TextBox txtAreaCode;
        protected TextBox txtPhoneNumber;
        protected TextBox txtExt;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected CustomValidator CustomValidatorPhone;
        protected Localize Localize30;
        protected Panel Panel1;
        protected Localize Localize48;
        protected Localize Localize56;
        protected Localize Localize53;
        protected DropDownList ddnMailLanguagelist;
        protected CustomValidator Customvalidator4;
        protected Panel plUserAgreement;
        protected Localize Localize31;
        protected Localize Localize32;
        protected Localize Localize33;
        protected CheckBox chkAgreement;
        protected CustomValidator CustomValidatorAgree;
        protected PlaceHolder plhRewardTxt;
        protected Button btnCancel;
        protected Button btnSubmit;
        protected Panel palConfirm;
        protected Localize Localize35;
        protected Localize Localize42;
        protected Localize Localize34;
        protected Label lblComapnyName;
        protected Localize Localize36;
        protected Label lblAddress;
        protected Localize Localize37;
        protected Label lblCompanyWebsite;
        protected Localize Localize41;
        protected Label lblRegNo;
        protected Localize Localize38;
        protected Label lblContactName;
        protected Localize Localize39;
        protected Label lblContactEmail;
        protected Localize Localize40;
        protected Label lblPhoneNumber;
        protected Button btnEdit;
        protected Button btnAccept;
        protected RequiredFieldValidator RequiredFieldValidator2;
        /// <summary>
        /// InsertCompany or UpdateCompany sets this to the record's timestamp. ReplaceEmailMessage
        /// reads it for the registration date, so it must be assigned before SendEmail runs.
        /// </summary>
        private DateTime updateTime;
        /// <summary>
        /// InsertCompany fills this from Session["regPassword"], and it is used for the ${passWord}
        /// token. The field keeps its value after the session entry is removed, so the emails still
        /// carry it.
        /// </summary>
        private string regPassword = string.Empty;

        private string companySid = string.Empty;
        private string companyName = string.Empty;
        private string companyUserSid = string.Empty;
        /// <summary>
        /// Page_Load reads this only on the first request, so the host has to set it before this
        /// control's Load event for the edit layout to apply. CheckAgreement also reads it on every
        /// validation.
        /// </summary>
        private bool editMode = false;
        public bool EditMode {
            get { return editMode; }
            set { editMode = value; }
        }
        private bool readMode = false;

        private bool accepted = false;
        /// <summary>
        /// In edit mode, true shows the reject panel; false shows the accept panel and the cancel
        /// button.
        /// </summary>
        public bool rejectPage = false;

        public bool Accepted {
            get { return accepted; }
            set { accepted = value; }
        }
        public bool IsRejectPage {
            get { return rejectPage; }
            set { rejectPage = value; }
        }


        public bool ReadMode {
            get { return readMode; }
            set { readMode = value; }
        }
        private void Page_Load(System.Object sender, System.EventArgs e) {
            // The handler is attached on every request because event subscriptions are not kept
            // between postbacks, and the phone check needs it on the submitting postback.
            CustomValidatorPhone.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(checkPhone);

            if (!IsPostBack) {


                // The value is lowercased before comparing, so any casing of zh-CN or en-US
                // matches. Any other value leaves the drop-down at its markup default.
                string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower();
                if (lingo == "zh-cn") {
                    ddnMailLanguagelist.SelectedValue = "zh-CN";
                }
                if (lingo == "en-us") {
                    ddnMailLanguagelist.SelectedValue = "en-US";
                }
                // The edit layout hides the registration, agreement and accept panels, then shows
                // either the reject panel or the accept panel with cancel.
                if (editMode) {
                    btnSubmit.Text = "Submit";
                    plUserAgreement.Visible = false;
                    plRegistration.Visible = false;
                    plAccept.Visible = false;
                    if (rejectPage) {
                        plReject.Visible = true;
                    } else {
                        btnCancel.Visible = true;
                        plAccept.Visible = true;
                    }
                    // The login name is set first. PopulateCompanyInformation then overwrites it
                    // with the stored contact email when a record loads, and leaves it unchanged
                    // if loading throws. The box is then locked.
                    txtContactEmail.Text = this.Session["loginName"].ToString();
                    PopulateCompanyInformation();
                    txtContactEmail.Enabled = false;
                    txtContactEmail.BackColor = System.Drawing.Color.LightGray;
                } else {
                    plRegistration.Visible = true;
                }
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent attaches Page_Load to Load before the base OnInit runs.
        /// </summary>
        override protected void OnInit(EventArgs e) {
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
        private void InitializeComponent() {
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void PopulateUserTypeList() {

        }
        protected void CheckAgreement(object source, ServerValidateEventArgs args) {
            // Edit mode hides the agreement panel, so the checkbox is only required for new
            // registrations.
            if (editMode || chkAgreement.Checked) {
                args.IsValid = true;
            } else {
                args.IsValid = false;
            }
        }
        protected void ValidateMailLanguage(object source, ServerValidateEventArgs args) {
            // A selection of "0" fails validation; any other value passes.
            if (ddnMailLanguagelist.SelectedValue == "0")
            {
                args.IsValid = false;
            }
            else
            {
                args.IsValid = true;
            }
        }



        protected void CheckPassword(object source, ServerValidateEventArgs args) {
            // The comparison is exact and case-sensitive. Two empty boxes compare equal and pass
            // this check.
            args.IsValid = txtPassword.Text == txtRePassword.Text;
        }
        protected void CheckEmail(object source, ServerValidateEventArgs args) {
            // Validity is exactly the result that CheckDuplicateEmail returns for the trimmed
            // address.
            bool b = CompanyDBUtil.CheckDuplicateEmail(txtContactEmail.Text.Trim());
            args.IsValid = b;
        }
        protected void CheckEmailFormat(object source, ServerValidateEventArgs args) {
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\\.[A-Za-z]{2,4}$");
            args.IsValid = r.IsMatch(txtContactEmail.Text.Trim());
        }
        private void PopulateCompanyInformation() {


            // A value of -1 means no usable id. Only a non-empty numeric session value replaces
            // it, and only a positive id leads to a lookup.
            int tempCompanySid = -1;
            System.Collections.ArrayList l_arrlst = null;

            Brilabex.Admin.Biz.Entity.Company l_company = null;
            try {
                string _strCompanySid = System.Convert.ToString(this.Session["companySid"]);
                if (_strCompanySid != null && _strCompanySid.Length > 0 && BrilaBex.CommonClasses.GeneralUtil.IsNumeric(_strCompanySid)) {
                    tempCompanySid = System.Convert.ToInt32(_strCompanySid);
                }
                if (tempCompanySid > 0)
                    l_arrlst = CompanyDBUtil.RetrieveTempCompany(tempCompanySid);
                // Only the first returned record is used.
                if (l_arrlst != null && l_arrlst.Count > 0) {
                    l_company = (Brilabex.Admin.Biz.Entity.Company)l_arrlst[0];
                }
                // If nothing was loaded, l_company is still null and this access throws. The catch
                // puts that exception's message in lblException and leaves the remaining boxes as
                // they were.
                this.txtCompanyName.Text = l_company.Name;
                this.txtBussnessRegistration.Text = l_company.RegNo;
                this.txtFirstName.Text = l_company.ContactName;
                this.txtMiddleName.Text = "";
                this.txtLastName.Text = "";
                this.txtContactEmail.Text = l_company.ContactEmail;
                this.txtCompanyWebsite.Text = l_company.Website;
                this.txtCountryCode.Text = l_company.Phone1Countrycode;
                this.txtAddress1.Text = l_company.Address1;
                this.txtAddress2.Text = l_company.Address2;
                this.txtAddress3.Text = l_company.Address3;

                this.txtAreaCode.Text = l_company.Phone2Areacode;
                // These overwrite the ContactName and the empty values written above, so the
                // separate first, middle and last names end up in the boxes.
                this.txtFirstName.Text = l_company.FirstName;
                this.txtMiddleName.Text = l_company.MiddleName;
                this.txtLastName.Text = l_company.LastName;
                this.txtPhoneNumber.Text = l_company.Phone3Phone;
                this.txtExt.Text = l_company.PhoneExt;

            } catch (Exception ex) {
                this.lblException.Text = ex.Message;
            }


        }



        protected void Submit_Click(object sender, System.EventArgs e) {
            // These custom validators are run explicitly before Page.IsValid is read, so a failed
            // agreement, password match, duplicate or format check stops the submit.
            CustomValidatorAgree.Validate();
            CustomValidatorPassword.Validate();
            CustomValidatorEmail.Validate();
            CustomValidatorFormat.Validate();
            if (!Page.IsValid)
                return;
            // Every value is HTML-encoded before it is shown on the confirmation panel.
            lblComapnyName.Text = HttpUtility.HtmlEncode(txtCompanyName.Text);
            lblRegNo.Text = HttpUtility.HtmlEncode(txtBussnessRegistration.Text);
            string firstName = txtFirstName.Text;
            string middleName = txtMiddleName.Text;
            string lastName = txtLastName.Text;
            string fullName = txtFirstName.Text;
            // A single space is added only when a middle name exists: "Ann","","Lee" gives "Ann
            // Lee", and "Ann","B","Lee" gives "Ann B Lee".
            if (middleName.Length > 0) {
                fullName = fullName + " " + middleName;
            }
            fullName = fullName + " " + lastName;
            lblContactName.Text = HttpUtility.HtmlEncode(fullName); ;
            lblContactEmail.Text = HttpUtility.HtmlEncode(txtContactEmail.Text);
            lblCompanyWebsite.Text = HttpUtility.HtmlEncode(txtCompanyWebsite.Text);
            Address addr = new Address(txtAddress1.Text, txtAddress2.Text, txtAddress3.Text);
            lblAddress.Text = addr.ToHtmlString();

            string countryCode = txtCountryCode.Text;
            string areaCode = txtAreaCode.Text;
            string phoneNum = txtPhoneNumber.Text;
            string ext = txtExt.Text;
            // The country code is always followed by "-". The area code and extension are added
            // only when present: 86/21/5555/12 gives "86-21-5555(12)", and 86/""/5555/"" gives
            // "86-5555".
            string phoneNumber = countryCode + "-";
            if (areaCode.Length > 0) {
                phoneNumber = phoneNumber + areaCode + "-";
            }

            phoneNumber += phoneNum;

            if (ext.Length > 0) {
                phoneNumber = phoneNumber + "(" + ext + ")";
            }


            lblPhoneNumber.Text = HttpUtility.HtmlEncode(phoneNumber);
            // The password is kept in session because InsertCompany runs on a later postback, from
            // the accept button on the confirmation panel.
            Session["regPassword"] = txtPassword.Text;
            // This switches to the confirmation view; btnEdit_Click switches back.
            palConfirm.Visible = true;
            palMain.Visible = false;

        }
        protected void btnAccept_Click(object sender, EventArgs e) {
            InsertCompany();
        }
        private void SendEmail() {
            string companyName = txtCompanyName.Text.Trim();

            #region EmailContent_utf_8
            #region EmailContent_utf_8
            // These are the customer confirmation templates in English and Chinese;
            // ReplaceEmailMessage fills each ${name} token.
            string subject = "2030Rx:Confirmation of Company Registration";
            string emailEng = @"<html><body><img src='http://recruit.example/en/UI/images/company%20logo.png' border='0'><br> Dear Sirs,<br><br>Thank you for registering with 2030Rx.<br><br>We shall advise activation of our service, upon verification of your company status.<br>The following information was entered upon registration:<br><br>Company Information<ol><li>Company name: ${companyName}</li><li>Address: ${address}</li><li>Website: ${website}</li><li>Business Registration #: ${regNo}</li></ol>Contact Information<ol start='5'><li>Contact Name: ${contactName}</li><li>Contact Email: ${contactEmail}</li><li>Password: ${passWord}</li><li>Phone Number: ${phoneNumber}</li></ol>You will receive another confirmation email upon our validation of above information. Thank you for choosing 2030Rx system as your partner in search.<br/><br/>Best Regards,<br>2030Rx</body></html>";
            string subject2 = "2030Rx:确认公司注册信息";
            string emailCN = @"<html><body><img src='http://recruit.example/en/UI/images/company%20logo.png' border='0'><br> 尊敬的先生/女士：<br><br>感谢您注册2030Rx账户。<br><br>我们正在验证您的账户资料，验证完成后，我们将通知您启动账户。<br>以下是您于注册时输入的信息:<br>公司信息<ol><li>公司名称: ${companyName}</li><li>公司地址: ${address}</li><li>公司网页: ${website}</li><li>营业执照号: ${regNo}</li></ol>联系信息<ol start='5'><li>联系人姓名: ${contactName}</li><li>联系电邮: ${contactEmail}</li><li>密码: ${passWord}</li><li>电话号码: ${phoneNumber}</li></ol>资料经核对后，你将会收到有关验证成功的电子邮件。<br><br>感谢你选择 2030Rx系统作为您的招聘伙伴。<br/><br/><br>2030Rx</body></html>";
            #endregion
            #endregion

            // Only an exact "zh-CN" selection sends the Chinese template; every other value gets
            // the English one.
            if (ddnMailLanguagelist.SelectedValue == "zh-CN") {
                string emailNew2 = ReplaceEmailMessage(emailCN);
                BrilaBex.CommonClasses.Email.SendHtmlMail(txtContactEmail.Text.Trim(), subject2, emailNew2);
            } else {
                string emailNew = ReplaceEmailMessage(emailEng);
                BrilaBex.CommonClasses.Email.SendHtmlMail(txtContactEmail.Text.Trim(), subject, emailNew);
            }
            // The admin notice puts the trimmed company name in its subject. Its body lists the
            // same details plus ${registrationDate} but has no ${passWord} token.
            subject = "2030Rx - New Registration : ${companyName}";
            subject = subject.Replace("${companyName}", txtCompanyName.Text.Trim());
            #region EmailContent_utf_8
            string emailnew = @"<html><body><img src='http://recruit.example/en/UI/images/company%20logo.png' border='0'><br> Dear Administrator,<br><br>You have just received a registration from ${companyName}, please go to the admin page to validate the company information and respond. The following information was entered upon registration:<br>Company Information<ol><li>Company name: ${companyName}</li><li>Address: ${address}</li><li>Website: ${website}</li><li>Business Registration #: ${regNo}</li></ol>Contact Information<ol start='5'><li>Contact Name: ${contactName}</li><li>Contact Email: ${contactEmail}</li><li>Phone Number: ${phoneNumber}</li><li>Registration Date: ${registrationDate}</li></ol>Thank you,<br><br>Best Regards,<br>2030Rx</body></html>";
            #endregion
            string adminEmail = ReplaceEmailMessage(emailnew);

            // The admin copy goes to the mailTo2 app setting. If that setting is missing, ToString
            // throws here, after the customer mail has already been sent.
            string temp = System.Configuration.ConfigurationManager.AppSettings["mailTo2"].ToString();

            BrilaBex.CommonClasses.Email.SendHtmlMail(temp, subject, adminEmail);
        }

        /// <summary>
        /// Fills each known token with an HTML-encoded form value. Replace changes every
        /// occurrence, so the company name that appears twice in the admin template is filled in
        /// both places, and tokens absent from a template are simply skipped.
        /// </summary>
        private string ReplaceEmailMessage(string content) {
            string emailNew = content;
            emailNew = emailNew.Replace("${companyName}", HttpUtility.HtmlEncode(txtCompanyName.Text.Trim())); ;
            emailNew = emailNew.Replace("${address}", HttpUtility.HtmlEncode(new Address(txtAddress1.Text, txtAddress2.Text, txtAddress3.Text).ToString())); ;
            emailNew = emailNew.Replace("${website}", HttpUtility.HtmlEncode(txtCompanyWebsite.Text.Trim()));
            emailNew = emailNew.Replace("${regNo}", HttpUtility.HtmlEncode(txtBussnessRegistration.Text.Trim())); ;
            emailNew = emailNew.Replace("${contactName}", HttpUtility.HtmlEncode(new Person(this.txtFirstName.Text, txtMiddleName.Text, txtLastName.Text).GetEmailName()));
            emailNew = emailNew.Replace("${contactEmail}", HttpUtility.HtmlEncode(this.txtContactEmail.Text.Trim())); ;
            emailNew = emailNew.Replace("${passWord}", HttpUtility.HtmlEncode(regPassword)); ;
            emailNew = emailNew.Replace("${phoneNumber}", HttpUtility.HtmlEncode(new Telephone(this.txtCountryCode.Text, this.txtAreaCode.Text, txtPhoneNumber.Text, txtExt.Text).ToString())); ;
            // If neither InsertCompany nor UpdateCompany ran first, updateTime is still
            // default(DateTime), which is DateTime.MinValue.
            emailNew = emailNew.Replace("${registrationDate}", HttpUtility.HtmlEncode(new BrilaBexDate(updateTime).ToString())); ;
            return emailNew;
        }
        /// <summary>
        /// Saves the trimmed form values under the session's companySid. A missing or non-numeric
        /// session id leaves Sid at -1.
        /// </summary>
        protected void UpdateCompany() {
            int tempCompanySid = -1;

            string _strCompanySid = System.Convert.ToString(this.Session["companySid"]);
            if (_strCompanySid != null && _strCompanySid.Length > 0 && BrilaBex.CommonClasses.GeneralUtil.IsNumeric(_strCompanySid)) {
                tempCompanySid = System.Convert.ToInt32(_strCompanySid);
            }
            Brilabex.Admin.Biz.Entity.Company l_company = new Brilabex.Admin.Biz.Entity.Company();
            l_company.Sid = tempCompanySid;
            l_company.Name = txtCompanyName.Text.Trim();
            l_company.RegNo = txtBussnessRegistration.Text.Trim();
            l_company.ContactName = txtFirstName.Text.Trim();
            l_company.ContactEmail = txtContactEmail.Text.Trim();
            l_company.Website = txtCompanyWebsite.Text.Trim();
            l_company.Phone1Countrycode = txtCountryCode.Text.Trim();
            l_company.Phone2Areacode = txtAreaCode.Text.Trim();
            l_company.Phone3Phone = txtPhoneNumber.Text.Trim();
            l_company.PhoneExt = txtExt.Text.Trim();
            l_company.Address1 = txtAddress1.Text.Trim();
            l_company.Address2 = txtAddress2.Text.Trim();
            l_company.Address3 = txtAddress3.Text.Trim();
            l_company.IsDeleted = true;
            l_company.Date = DateTime.Now;
            // The timestamp is recorded so a later ReplaceEmailMessage call reports it.
            updateTime = l_company.Date;

            CompanyDBUtil.UpdateCompany(l_company);
            // Passing false lets the rest of the request finish instead of ending the response at
            // this call.
            Response.Redirect("~/UI/Company/UpdateFinish.aspx", false);
        }

        protected void InsertCompany() {
              // A company user that already has this email stops the insert and shows a message,
              // and the confirmation panel stays visible.
              CompanyUsers l_user = CompanyDBUtil.RetrieveCompanySid(txtContactEmail.Text.Trim());
              if (l_user != null) 
              {
                  lblException.Text = "Email already exist!";
              }
             else
            {
            lblException.Text = "";
            // An empty value means no password was stored by Submit_Click in this session, for
            // example after the session expired. The form is shown again instead of inserting.
            regPassword = System.Convert.ToString(Session["regPassword"]);
            if (regPassword.Length == 0) {
                palMain.Visible = true;
                palConfirm.Visible = false;
                return;
            }
            Brilabex.Admin.Biz.Entity.Company l_company = new Brilabex.Admin.Biz.Entity.Company();
            l_company.Status = Brilabex.Admin.Biz.Entity.Company.STATUS_NEW;
            l_company.Name = txtCompanyName.Text;
            l_company.ContactEmail = txtContactEmail.Text;
            l_company.Website = txtCompanyWebsite.Text;
            l_company.BusinessRegristration = txtBussnessRegistration.Text;
            l_company.Phone1Countrycode = txtCountryCode.Text;
            l_company.Phone2Areacode = txtAreaCode.Text;
            l_company.Phone3Phone = txtPhoneNumber.Text;
            l_company.PhoneExt = txtExt.Text;
            l_company.Address1 = txtAddress1.Text.Trim();
            l_company.Address2 = txtAddress2.Text.Trim();
            l_company.Address3 = txtAddress3.Text.Trim();
            l_company.MiddleName = txtMiddleName.Text;
            l_company.LastName = txtLastName.Text;
            l_company.ContactName = txtFirstName.Text;
            l_company.IsDeleted = true;
            l_company.Date = DateTime.Now;
            l_company.MailLanguage = ddnMailLanguagelist.SelectedValue;

            updateTime = l_company.Date;
            // The returned company id links the user record built next and becomes the session's
            // companySid.
            int tempCompanySid = CompanyDBUtil.InsertTempCompany(l_company);

            l_user = new CompanyUsers();
            
            l_user.CompanySid = tempCompanySid;
            l_user.EmailAddress = l_company.ContactEmail;
            l_user.FirstName = txtFirstName.Text;
            l_user.MiddleName = txtMiddleName.Text;
            l_user.LastName = txtLastName.Text;
            // The stored password is encrypted, and the session copy is dropped right after. The
            // regPassword field still holds the entered value for SendEmail.
            l_user.Password = BrilaBex.DES.EncryptService.Encrypt(regPassword.Trim());
            Session.Remove("regPassword");
            l_user.UserType = "3";
            l_user.IsAdmin = false;
            l_user.MailLanguage = ddnMailLanguagelist.SelectedValue;
            int l_companyUserSid = CompanyDBUtil.InsertCompanyUser2(l_user);
            // The new login name and company id are put in session so the pages that follow see
            // this registration.
            Session["loginName"] = txtContactEmail.Text;
            Session["companySid"] = tempCompanySid;
            // This runs after both inserts and after updateTime and regPassword are set, which
            // ReplaceEmailMessage depends on.
            SendEmail();

            Response.Redirect("~/UI/Company/RegisterFinish.aspx", false);
              }
        }
        protected void Cancel_Click(object sender, System.EventArgs e) {
            // The one-argument overload ends the response at this call.
            Response.Redirect("CompanyApplicationConfirmation.aspx");
        }



        protected void btnEdit_Click(object source, System.EventArgs e) {
            // This returns to the editable form; the text boxes keep their posted values.
            palMain.Visible = true;
            palConfirm.Visible = false;
        }

        private void checkPhone(object source, ServerValidateEventArgs args) {


            // The check passes only when Utility.IsNumeric accepts all four trimmed fields,
            // including area code and extension. Whether an empty box passes therefore depends on
            // how that method treats an empty string.
            if (Brilabex.Admin.Framework.Utility.IsNumeric(txtCountryCode.Text.Trim()) &&
                Brilabex.Admin.Framework.Utility.IsNumeric(txtAreaCode.Text.Trim()) &&
                Brilabex.Admin.Framework.Utility.IsNumeric(txtPhoneNumber.Text.Trim())
                && Brilabex.Admin.Framework.Utility.IsNumeric(txtExt.Text.Trim())
                ) {
                args.IsValid = true;

            } else {
                args.IsValid = false;
            }
        }
    }
}
