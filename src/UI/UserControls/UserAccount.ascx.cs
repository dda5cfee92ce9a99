/*
 * Adds a user to a company or edits an existing company user. On the first load it reads the
 * company and user details from Context.Items, keeps the ids and user type in hidden inputs so
 * they survive postbacks, and in edit mode fills the form from the stored record. btnUpdate_Click
 * dispatches on EditMode to EditUser, which runs the update stored-procedure wrapper, or to
 * AddUser, which runs the insert wrapper. Both encrypt a typed password and report results in
 * lblMessage or lblException.
 */
namespace UI.UserControls
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Brilabex.Admin.Framework.Helper;
    using Microsoft.ApplicationBlocks.Data;
    using System.Data.SqlClient;
    using Brilabex.Admin.Framework.AbstractClasses;
    using System.Data.SqlTypes;
    using Brilabex.Admin.Framework.DataClasses.Parameters;
    using Brilabex.Admin.Framework.DataClasses.StoredProcedures;


	/// <summary>
	///		Summary description for UserAccount.
	/// </summary>
	public class UserAccount : System.Web.UI.UserControl
	{
        /// <summary>
        /// Hidden inputs carry the company id, user id and numeric user type across postbacks,
        /// since the private string fields below are filled only on the first load.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenCompanySid;
        protected System.Web.UI.WebControls.Label lblCompanyname;
        protected System.Web.UI.WebControls.Localize Localize1;
        protected System.Web.UI.WebControls.TextBox txtFName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Localize Localize2;
        protected System.Web.UI.WebControls.TextBox txtMname;
        protected System.Web.UI.WebControls.Localize Localize3;
        protected System.Web.UI.WebControls.TextBox txtLname;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator7;
        protected System.Web.UI.WebControls.Localize Localize4;
        protected System.Web.UI.WebControls.TextBox txtEmail;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Localize Localize5;
        protected System.Web.UI.WebControls.TextBox txtPassword;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.Localize Localize6;
        protected System.Web.UI.WebControls.TextBox txtConfirmpass;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.Button btnUpdate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hdCompanyUserSid;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hdUserType;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblException;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        /// <summary>
        /// Set only in Page_Load on the first load. On postback they are empty again, so the click
        /// handlers read the hidden inputs instead.
        /// </summary>
        private string companySid = string.Empty;
        private string companyName = string.Empty;
        private string companyUserSid = string.Empty;
        private string companyUserType = string.Empty;
        /// <summary>
        /// Backs EditMode and starts false on every request.
        /// </summary>
        private bool editMode = false;
    

        private void Page_Load(object sender, System.EventArgs e)
        {
            //Put user code to initialize the page here
            if (!IsPostBack)
            {
                try
                {
                    // Any missing Context.Items key makes ToString throw, and the catch shows the
                    // message; keys read after the failing one are skipped.
                    lblCompanyname.Text = Context.Items["companyname"].ToString();
                    companySid = Context.Items["companysid"].ToString() ;
                    companyName = Context.Items["companyname"].ToString() ;
                    hiddenCompanySid.Value = companySid;

                    PopulateUserTypeList();

                    // Both branches read companyusersid and companyUserType, so the host must
                    // supply them in add mode too.
                    if (EditMode)
                    {
                         companyUserSid = Context.Items["companyusersid"].ToString();
                         hdCompanyUserSid.Value = companyUserSid;
                         companyUserType = Context.Items["companyUserType"].ToString();
                         // The comparison ignores case, so COMPANYADMINUSER also gives 3, while
                         // any other text, including empty, gives 2. EditUser later parses this
                         // hidden value as the user type to save.
                         hdUserType.Value = companyUserType.ToLower().Equals("companyadminuser") ? "3" : "2"; // UserType: 3 CompanyAdminUser (as NewCompanyRegister stores it), 2 CompanyUser

                        PopulateCompanyInformation();
                    }
                    else
                    {
                         companyUserSid = Context.Items["companyusersid"].ToString();
                         hdCompanyUserSid.Value = companyUserSid;
                         companyUserType = Context.Items["companyUserType"].ToString();

                        // In add mode, the button text switches to the localized Add label.
                        btnUpdate.Text = GetLocalResourceObject("Add.Text").ToString();
                    }

                }
                catch (Exception exc)
                {
                    lblException.Text = exc.Message;
                }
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
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

 
        private void PopulateUserTypeList()
        {
         }

        private void PopulateCompanyInformation()
        {
           
            try
            {
                // Loads the user by companyUserSid. Convert.ToInt32 throws on an empty or
                // non-numeric id, and the catch shows the message.
                Abstract_CompanyUsers objCompanyUsers = new Abstract_CompanyUsers("");
                objCompanyUsers.Reset();
                SqlInt32 sqlCompanyUserSid = new SqlInt32(Convert.ToInt32(companyUserSid));
                objCompanyUsers.Refresh(sqlCompanyUserSid);

                if (!objCompanyUsers.Col_firstName.IsNull)
                {
                    txtFName.Text = objCompanyUsers.Col_firstName.Value ;
                }
                if (!objCompanyUsers.Col_middleName.IsNull)
                {
                    txtMname.Text = objCompanyUsers.Col_middleName.Value;
                }
                if (!objCompanyUsers.Col_lastName.IsNull)
                {
                    txtLname.Text = objCompanyUsers.Col_lastName.Value ;
                }
                if (!objCompanyUsers.Col_emailAddress.IsNull)
                {
                    txtEmail.Text = objCompanyUsers.Col_emailAddress.Value ;
                }
                // When no password is stored, both password validators stay enabled and a password
                // must be entered.
                if (!objCompanyUsers.Col_password.IsNull)
                {
                    // A blank password on edit keeps the stored one
                    RequiredFieldValidator5.Enabled = false;
                    RequiredFieldValidator6.Enabled = false;
                }
                if (!objCompanyUsers.Col_userType.IsNull)
                {
                    // The stored type's text must equal CompanyAdminUser exactly for the update
                    // button to be disabled.
                    if (objCompanyUsers.Col_userType.ToString().Equals("CompanyAdminUser"))
                    {
                        btnUpdate.Enabled = false;
                    }
                }
            }
            catch (Exception exc)
            {
                lblException.Text = exc.Message;
            }
        }

        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            lblException.Text = "";
            // The host must set EditMode on postbacks too; otherwise the click always takes the
            // add path.
            if (EditMode)
            {
                EditUser();
            }
            else
            {
                AddUser();
            }

            // Writing the typed values into the value attribute renders them back into the
            // password inputs after the postback.
            txtPassword.Attributes.Add("value", txtPassword.Text);
            txtConfirmpass.Attributes.Add("value", txtConfirmpass.Text);
        }

        private void EditUser()
        {
            // This is parsed outside the try, so an empty or non-numeric hidden value throws out
            // of the click handler rather than showing in lblException.
            int intUserType = int.Parse(hdUserType.Value.ToString());
              
            try
            {
                 Brilabex.Admin.Framework.DataClasses.Parameters.spU_CompanyUsers objUCompanyUsers = new Brilabex.Admin.Framework.DataClasses.Parameters.spU_CompanyUsers(true);
                 Brilabex.Admin.Framework.DataClasses.StoredProcedures.spU_CompanyUsers spUCompanyUsers = new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spU_CompanyUsers(true);

                 objUCompanyUsers.Param_companyUserSid = new SqlInt32(int.Parse(hdCompanyUserSid.Value));
                objUCompanyUsers.SetUpConnection("");

                // The password pair is checked here as well. A mismatch marks CompareValidator1
                // invalid, and nothing is saved.
                if (txtPassword.Text != txtConfirmpass.Text)
                {
                    CompareValidator1.IsValid = false;
                    return;
                }
                // A blank password reuses the value already stored, so it is written back
                // unchanged rather than encrypted again.
                string EncryptedPwd = txtPassword.Text.Length == 0 ? GetStoredPassword() : BrilaBex.DES.EncryptService.Encrypt(txtPassword.Text);

                objUCompanyUsers.Param_firstName = new SqlString(txtFName.Text );
                objUCompanyUsers.Param_middleName = new SqlString(txtMname.Text );
                objUCompanyUsers.Param_lastName = new SqlString(txtLname.Text );
                objUCompanyUsers.Param_emailAddress = new SqlString(txtEmail.Text );
                objUCompanyUsers.Param_password = new SqlString(EncryptedPwd);
                objUCompanyUsers.Param_userType = new SqlInt32(intUserType);
                // isAdmin is always saved as false; the admin distinction rests on the numeric
                // user type.
                objUCompanyUsers.Param_isAdmin = new SqlBoolean(false);

               spUCompanyUsers.Execute( ref objUCompanyUsers);

                // The localized success text is used as a format string with the first name as its
                // argument.
                lblMessage.Text = string.Format(GetLocalResourceObject("successfullyupdated.Text").ToString(), txtFName.Text) ;
            }
            catch (SqlException exsql)
            {
                lblException.Text = exsql.Message;
            }
            catch (Exception exc)
            {
                lblException.Text = exc.Message;
            }
         }

        private string GetStoredPassword()
        {
            Abstract_CompanyUsers objCompanyUsers = new Abstract_CompanyUsers("");
            objCompanyUsers.Reset();
            objCompanyUsers.Refresh(new SqlInt32(int.Parse(hdCompanyUserSid.Value)));
            // If no password is stored, reading Value on a null SqlString throws
            // SqlNullValueException, which EditUser's general catch shows.
            return objCompanyUsers.Col_password.Value;
        }

        private void AddUser()
        {
            // Set up and insert a row into the companyusers table
            int intUserType =(int)(UserType.CompanyManualInputUser);
              
            try
            {
                Brilabex.Admin.Framework.DataClasses.Parameters.spI_CompanyUsers params_CompanyUsers = new Brilabex.Admin.Framework.DataClasses.Parameters.spI_CompanyUsers(true);
                Brilabex.Admin.Framework.DataClasses.StoredProcedures.spI_CompanyUsers spI_CompanyUsers = new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spI_CompanyUsers(true);

                // The company comes from the hidden input because companySid is empty on postback.
                // Since int.Parse is inside the try, a bad value shows in lblException.
                params_CompanyUsers.Param_companySid = new SqlInt32(int.Parse(hiddenCompanySid.Value));
                params_CompanyUsers.SetUpConnection("");

                // A new user always gets the encrypted typed password, as there is no stored value
                // to fall back on.
                string EncryptedPwd = BrilaBex.DES.EncryptService.Encrypt(txtPassword.Text);

                params_CompanyUsers.Param_firstName = new SqlString(txtFName.Text);
                params_CompanyUsers.Param_middleName = new SqlString(txtMname.Text);
                params_CompanyUsers.Param_lastName = new SqlString(txtLname.Text);
                params_CompanyUsers.Param_emailAddress = new SqlString(txtEmail.Text);
                params_CompanyUsers.Param_password = new SqlString(EncryptedPwd);
                // Added users always get the manual-input user type and isAdmin false, whatever
                // type was passed in Context.Items.
                params_CompanyUsers.Param_userType = new SqlInt32(intUserType);
                params_CompanyUsers.Param_isAdmin = new SqlBoolean(false);

                spI_CompanyUsers.Execute(ref params_CompanyUsers);

                lblMessage.Text = string.Format(GetLocalResourceObject("successfully.Text").ToString(), txtFName.Text);
              }
            catch (SqlException exsql)
            {
                string strException = exsql.Message.ToString();
                // A SQL error whose lower-cased message mentions ix_companyusers is replaced by
                // the localized hasbeenused text; other SQL errors show their own message.
                if (strException.ToLower().Contains("ix_companyusers"))
                {
                   strException  = GetLocalResourceObject("hasbeenused.Text").ToString();
                }
                lblException.Text = strException;
            }
            catch (Exception exc)
            {
                string strException = exc.Message.ToString();
                lblException.Text = strException;
            }
        }

        /// <summary>
        /// Set by the hosting page and read both in Page_Load and in btnUpdate_Click.
        /// </summary>
        public bool EditMode
        {
            get
            {
                return editMode;
            }
            set
            {
                editMode = value;
            }
        }
    }
}
