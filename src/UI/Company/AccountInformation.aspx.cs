/*
 * Loads and saves a company's account details and the signed-in company user's own profile on one
 * Web Forms page. On first load, setupPages reads the company record for the session's company id
 * into the form, caches any stored logo bytes in session, and picks the admin panel or a panel
 * naming the admins to contact, based on the user type. Page_Load then locks the name and email
 * fields when the user's email matches the company contact email. The update button checks any
 * uploaded logos, writes the company through a stored-procedure wrapper, then calls EditUser to
 * save the user's name, email and password and refresh the session copy. The session keys
 * "companyLogo" and "companyMiniLogo" carry serialized logo bytes between postbacks, so the
 * country-change and update handlers can show the logos again.
 */
#region Namespaces Resources

using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Resources;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing;
using Microsoft.ApplicationBlocks.Data;
using System.Configuration;
using System.Collections.Generic;

using BrilaBex.DBUtils;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Framework.DataClasses.Parameters;
using Brilabex.Admin.Framework.DataClasses.StoredProcedures;
using com.brilabex.template;
using BrilaBex.CommonClasses;
using UI.Common;

#endregion

namespace UI.Company
{
	/// <summary>
    /// Class       :   AccountInformation
    /// Description :   Update company account information.  
    /// </summary>
    public class AccountInformation : System.Web.UI.Page
    {

        #region Web Controls

        protected System.Web.UI.WebControls.TextBox txtCompanyname;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtDivision;
        protected System.Web.UI.WebControls.TextBox txtAddress;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox txtAddress1;
        protected System.Web.UI.WebControls.TextBox txtAddress2;
        protected System.Web.UI.WebControls.TextBox txtCity;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.TextBox txtZip;
        protected System.Web.UI.WebControls.TextBox txtPh1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected System.Web.UI.WebControls.TextBox txtPh2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected System.Web.UI.WebControls.TextBox txtPh3;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
        protected System.Web.UI.WebControls.TextBox txtExt;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected System.Web.UI.WebControls.TextBox txtFax1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator7;
        protected System.Web.UI.WebControls.TextBox txtFax2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator8;
        protected System.Web.UI.WebControls.TextBox txtFax3;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator9;
        protected System.Web.UI.WebControls.Button btnNext;
        protected System.Web.UI.WebControls.Label lblUniquecompany;
        /// <summary>
        /// The country and province lists cascade: the province list is always initialized with the
        /// country list's selected record id, so the country list must be filled first, both in
        /// setupPages and when the country changes.
        /// </summary>
        protected scirecdotnet.Web.DropDownLists.WebDropDownList_CountryMaster cmbCountry;
        protected scirecdotnet.Web.DropDownLists.WebDropDownList_ProvinceMaster cmbStates;
        protected System.Web.UI.WebControls.Label lblException;
        protected System.Web.UI.WebControls.Label lblmessages;
        protected System.Web.UI.WebControls.Panel pnlNext;
        protected System.Web.UI.WebControls.Button btnUpdate;
        protected System.Web.UI.WebControls.Button btnUpdate2;
        protected System.Web.UI.WebControls.Panel pnlUpdate;
        protected System.Web.UI.WebControls.TextBox txtCompanyDescription;
        protected System.Web.UI.WebControls.Button btnBrowse;
        /// <summary>
        /// UploadFile reads Request.Files by position, index 0 for this input and index 1 for the
        /// mini logo input, so the two file inputs are matched to logos by their order in the
        /// posted form and not by name.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputFile txtLogo;
        protected System.Web.UI.HtmlControls.HtmlInputFile txtMiniLogo;
        protected System.Web.UI.WebControls.Panel pnlCompanyUser;
        protected System.Web.UI.WebControls.Panel pnlAdminUser;
        protected System.Web.UI.WebControls.Image logoImage;
        protected UI.UserControls.DynamicImage dynamicImage;
        protected UI.UserControls.DynamicImage minidynamicImage;
        protected UI.UserControls.DynamicImage dynamicImage2;
        protected System.Web.UI.WebControls.Label lblMessage;
        /// <summary>
        /// The code sets these custom validators to invalid when an uploaded logo breaks the size,
        /// type or dimension rules. This makes Page.IsValid false, and btnUpdate_Click then skips
        /// the save.
        /// </summary>
        protected System.Web.UI.WebControls.CustomValidator IncorrectSpecs;
        protected System.Web.UI.WebControls.CustomValidator IncorrectMiniSpecs;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularexpressionvalidatortxtPh1;
        protected System.Web.UI.WebControls.DropDownList rdoListComSize;
        protected System.Web.UI.WebControls.DropDownList rdoListOrganizEnviron;
        protected System.Web.UI.WebControls.DropDownList rdoListOrganizStage;
        protected System.Web.UI.WebControls.DropDownList rdoListOrganizStyle;
        protected System.Web.UI.WebControls.DropDownList rdoListCoverage;
        protected System.Web.UI.WebControls.DropDownList rdoListIndustryType;
        protected System.Web.UI.WebControls.DropDownList ddnMailLanguagelist;
        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected com.brilabex.template.MasterPage MPContainer;
        protected System.Web.UI.WebControls.Label lblCompanyname;
        protected System.Web.UI.WebControls.Label lblCompanyName1;
        protected System.Web.UI.WebControls.Label lblDescription;
        protected System.Web.UI.WebControls.TextBox txtFName;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator5;
        protected System.Web.UI.WebControls.TextBox txtMname;
        protected System.Web.UI.WebControls.TextBox txtLname;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator7;
        protected System.Web.UI.WebControls.TextBox txtEmail;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator9;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
        protected System.Web.UI.WebControls.TextBox txtPassword;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator10;
        protected System.Web.UI.WebControls.TextBox txtConfirmpass;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator11;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label lblAdminPeople;
        /// <summary>
        /// The hidden fields carry ids in the form, but the handlers shown read the company and
        /// user ids from session instead.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenCompanySid;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hdCompanyUserSid;
        protected System.Web.UI.WebControls.CustomValidator provinceListValidator;
        protected System.Web.UI.WebControls.TextBox txtMob;
        protected System.Web.UI.WebControls.TextBox txtBlindAdName;
        protected System.Web.UI.WebControls.TextBox txtRegNo;
        protected System.Web.UI.WebControls.TextBox txtPostingNo;
        protected System.Web.UI.WebControls.TextBox txtWebsite;
        protected System.Web.UI.WebControls.TextBox txtContactName;
        protected System.Web.UI.WebControls.TextBox txtPositionTitle;
        protected System.Web.UI.WebControls.TextBox txtContactEmail;
        protected System.Web.UI.WebControls.GridView PostingStatusGridView;
        protected System.Web.UI.WebControls.Panel pnlPostingStatus;

        #endregion

        #region Global and Local Variables

        public System.Drawing.Bitmap bitmapp = null;
        /// <summary>
        /// Holds the decoded company logo, set either by UploadFile from a fresh upload or by
        /// LogoFromDB from stored bytes. CompanyLogo returns this before it falls back to session.
        /// </summary>
        public System.Drawing.Bitmap companyLogo = null;
        public System.Drawing.Bitmap companyMiniLogo = null;
        /// <summary>
        /// Defaults to false, so CompanyLogo and CompanyMiniLogo return null until a caller sets
        /// EditMode to true.
        /// </summary>
        private bool editMode = false;

        #endregion

        #region Events

        /// <summary>
        ///This function is invoked when this object(page) is loaded
        /// </summary>
        /// <param name="sender">Sender,in this case its the page itself</param>
        /// <param name="e">Event arguments</param>
        private void Page_Load(object sender, System.EventArgs e)
		{
            // Runs on every request, postbacks included, so the shared title and the page's
            // binding expressions stay current whichever handler fires afterwards.
            Session["currentPageTitle"] = "Account Info";
            Page.DataBind();

            // The form is filled only on the first GET. On a postback the controls keep the user's
            // edits from view state, and a reload here would overwrite what btnUpdate_Click is
            // about to save.
            if (!IsPostBack)
			{
				try
				{
                    showLanguage();
                    // Clears logo bytes left by an earlier visit, so that setupPages stores a
                    // session entry only when the current company record has a logo.
                    Session.Remove("companyLogo");
                    Session.Remove("companyMiniLogo");
                    // Must run before the email check below, because setupPages copies the session
                    // user's email into txtEmail, and that is the value compared.
                    setupPages();

                    using (SqlConnection DbConnection = new
                                            SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
                    {
                        string query = ""; string companyEmail = "";
                        // Finds the contact email of the company that owns the signed-in company
                        // user. Example: if the company's ContactEmail is the same string as this
                        // user's email, the four identity fields are disabled, so this user cannot
                        // change the name or email tied to the company contact.
                        string companyUserSid = Session["companyUserSid"].ToString();
                        query = "SELECT ContactEmail FROM Company c WHERE c.companySid IN ";
                        query += "(SELECT companySid FROM CompanyUsers WHERE companyUserSid=@companyUserSid)";
                        companyEmail = SqlHelper.ExecuteScalar(DbConnection, CommandType.Text, query, new SqlParameter("@companyUserSid", companyUserSid)).ToString();
                        if (companyEmail == txtEmail.Text.ToString())
                        {
                            txtFName.Enabled = false;
                            txtMname.Enabled = false;
                            txtLname.Enabled = false;
                            txtEmail.Enabled = false;
                        }
                    }
				}
				catch(Exception exception)
				{
                    // Any failure during first-load setup, including a missing session entry or
                    // database error, is shown in lblException rather than thrown, so the page can
                    // still render partly filled.
                    lblException.Text = exception.Message;
				}
			}
        }

        #endregion

        #region Web Form Designer generated code

        override protected void OnInit(EventArgs e)
        {
            // Handlers are wired before base.OnInit so the Load handler is attached before the
            // page raises Load. btnUpdate2_Click is not wired here.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            ((ListControl)this.cmbCountry).SelectedIndexChanged += new System.EventHandler(this.cmbCountry_SelectedIndexChanged);
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion

        #region Methods

        //Method to edit a user that is associated with a company.
		private void EditUser()
		{
            // Saves the signed-in user's profile from the form and then mirrors the saved values
            // into the session user object. It is called only from btnUpdate_Click, after the
            // company row has been written and the page has passed validation.
            try
			{
				Brilabex.Admin.Framework.DataClasses.Parameters.spU_CompanyUsers dbReqUser = new Brilabex.Admin.Framework.DataClasses.Parameters.spU_CompanyUsers(true);
				Brilabex.Admin.Framework.DataClasses.StoredProcedures.spU_CompanyUsers DBLoader = new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spU_CompanyUsers(true);
                CompanyUsers companyUser = (CompanyUsers)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
                // A session user with no positive Sid stops the method silently, with no message
                // and no database call.
                if (companyUser.Sid < 1) { return; }

                dbReqUser.Param_companyUserSid = new SqlInt32(companyUser.Sid);
				
				// Sets up the connection on the parameter object before the wrapper executes it.
				// btnUpdate_Click follows the same order for the company wrapper.
				dbReqUser.SetUpConnection("");
				dbReqUser.Param_firstName = new SqlString(txtFName.Text); 
				dbReqUser.Param_middleName= new SqlString(txtMname.Text); 
				dbReqUser.Param_lastName= new SqlString(txtLname.Text) ;
				dbReqUser.Param_emailAddress = new SqlString(txtEmail.Text);
				// A blank password box keeps the stored password by reading it back with
				// CompanyDBUtil.RetrieveCompanySid. Any other input is run through
				// EncryptService.Encrypt before it is stored. setupPages turns off the password
				// required validators when the session user already has a password, which is what
				// lets the box be left blank.
				dbReqUser.Param_password= new SqlString(txtPassword.Text.Length == 0 ? CompanyDBUtil.RetrieveCompanySid(companyUser.Sid).Password : BrilaBex.DES.EncryptService.Encrypt(txtPassword.Text)); 
				DBLoader.Execute(ref dbReqUser);
                //Updating session with the current values
                companyUser.FirstName = txtFName.Text;
                companyUser.MiddleName = txtMname.Text;
                companyUser.LastName = txtLname.Text;
                companyUser.EmailAddress = txtEmail.Text ;
                // The session copy gets the password as typed, not the encrypted value sent to the
                // stored procedure. It is left unchanged when the box was blank.
                companyUser.Password =   txtPassword.Text.Length == 0 ? companyUser.Password : txtPassword.Text;
                BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY", Session, companyUser);
                // The display name is rebuilt as "First Last". For example, "Ann" and "Lee" give
                // "Ann Lee", and the middle name is left out.
                Session["LOGIN_USERNAME"] = companyUser.FirstName + " " + companyUser.LastName;                
                lblMessage.Text = "<font face='Verdana' color='maroon'  size='2'>Information successfully updated.</font>";
			}
			catch(SqlException sqlEx)
			{
				lblException.Text = sqlEx.Message;
			}
			catch(Exception exception)
			{
				lblException.Text  = exception.Message;
			}
		}


		#endregion

		#region Web Controls Events

		/// <summary>
		/// Event  Name : "btnUpdate_Click"
		/// Details		: Saves the details about the company and the details of the
		///				  logged-in user.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			// Writes the company row and then the user profile. The logo uploads are checked
			// first, because a failed check marks a custom validator invalid, and the Page.IsValid
			// test then stops the whole save.
			try
			{
                Brilabex.Admin.Framework.DataClasses.Parameters.spU_Company DBReqComp = new Brilabex.Admin.Framework.DataClasses.Parameters.spU_Company(true);
				Brilabex.Admin.Framework.DataClasses.StoredProcedures.spU_Company DbResComp= new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spU_Company(true);
				DBReqComp.SetUpConnection("");
                // The company id comes from the session, never from the form, so this handler can
                // only update the signed-in user's own company.
                int nComSid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session));  
                
                DBReqComp.Param_companySid = new SqlInt32(nComSid);
                DBReqComp.Param_Address1 = new SqlString(txtAddress.Text);
                DBReqComp.Param_Address2 = new SqlString(txtAddress1.Text);
                DBReqComp.Param_Address3 = new SqlString(txtAddress2.Text);
                DBReqComp.Param_city = new SqlString(txtCity.Text);
                DBReqComp.Param_countrySid = new SqlInt32(Convert.ToInt32(cmbCountry.SelectedValue));
                DBReqComp.Param_description = new SqlString(txtCompanyDescription.Text.ToString()); 
                // An empty Value means no file was chosen. The logo parameter is then not set, and
                // the stored logo is left as the stored procedure handles an unset parameter.
                if (txtLogo.Value.Length > 0)
                {
                    DBReqComp.Param_logo = new SqlBinary(UploadFile());
                }
                if (txtMiniLogo.Value.Length > 0)
                {
                    DBReqComp.Param_minilogo = new SqlBinary(UploadMiniFile());
                }
                if (this.Page.IsValid) //Added for validation.
                {
                    DBReqComp.Param_Division = new SqlString(txtDivision.Text);
                    DBReqComp.Param_Fax1Countrycode = new SqlString(txtFax1.Text);
                    DBReqComp.Param_Fax2Areacode = new SqlString(txtFax2.Text);
                    DBReqComp.Param_Fax3Fax = new SqlString(txtFax3.Text);
                    DBReqComp.Param_name = new SqlString(txtCompanyname.Text);
                    DBReqComp.Param_Phone1Countrycode = new SqlString(txtPh1.Text);
                    DBReqComp.Param_Phone2Areacode = new SqlString(txtPh2.Text);
                    DBReqComp.Param_Phone3Phone = new SqlString(txtPh3.Text);
                    DBReqComp.Param_PhoneExt = new SqlString(txtExt.Text);
                    DBReqComp.Param_ProvinceSid = new SqlInt32(Convert.ToInt32(cmbStates.SelectedValue));
                    DBReqComp.Param_ZipCode = new SqlString(txtZip.Text);
                    // Byte.Parse needs each selected item's value to be a number from 0 to 255. A
                    // non-numeric value throws FormatException, which the SqlException-only catch
                    // below does not handle.
                    DBReqComp.Param_size= new SqlByte(Byte.Parse(this.rdoListComSize.SelectedItem.Value));
                    DBReqComp.Param_environment = new SqlByte(Byte.Parse(this.rdoListOrganizEnviron.SelectedItem.Value)); 
                    
                    DbResComp.Execute(ref DBReqComp);
                    //Converting the byte to bitmap
                    LogoFromDB((SqlBinary)(Session["companyLogo"] as byte[]));
                    MiniLogoFromDB((SqlBinary)(Session["companyMiniLogo"] as byte[]));
                    // The user update runs only after the company update succeeds. A SqlException
                    // from the company update goes to the catch below, so EditUser is never
                    // reached.
                    EditUser();
                }
            }
            catch (SqlException sqlEx)
			{
                // Only SqlException is caught here. Other exceptions from parsing the drop-down
                // values or the country id leave this handler.
                lblException.Text = sqlEx.Message;
			}
		}

        #endregion

        #region Common Company Logo Functions

		/// <summary>
        /// Event  Name :   "UploadFile"
        /// Details		:   Reads the uploaded company logo and returns it serialized as bytes.
        /// </summary>
		public byte[] UploadFile()   
		{
            // Checks the upload in this order: a file name is present, the file is 10000 bytes or
            // less, the content type is "image/gif", and the image is at most 120 pixels wide and
            // high. For example, a 9000-byte GIF of 100 by 130 pixels passes the first three
            // checks and fails on height.
            HttpPostedFile UploadFile = this.Request.Files.Get(0);  

			if(UploadFile.FileName.Length > 0)  
			{
                
                if(UploadFile.ContentLength <= 10000)  
				{ 
                    // This if has no braces, so it governs the whole try/catch statement, and the
                    // else further down pairs with this content-type test.
                    if (UploadFile.ContentType == "image/gif")
                    try
                    {
                        companyLogo = new Bitmap(UploadFile.InputStream);

                        if (companyLogo.Width <= 120 && companyLogo.Height <= 120)
                        {
                            byte[] bitmapInBytes = UI.UserControls.SerializationHelper.ObjectToByteArray(companyLogo);
                            dynamicImage.BitmapImage = companyLogo;
                            // The serialized bytes are cached in session so that later postbacks,
                            // such as a country change, can show the new logo again before it is
                            // reloaded from the database.
                            Session["companyLogo"] = bitmapInBytes;
                            dynamicImage.Visible = true;
                            return bitmapInBytes;
                        }
                        else
                        {
                            IncorrectSpecs.IsValid = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // On a decode failure, the inner exception's message is shown when there
                        // is one. The method returns null without marking IncorrectSpecs invalid,
                        // unlike the rule failures.
                        lblException.Text = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                        return null;
                    }
                    else
                    {
                        IncorrectSpecs.IsValid = false;
                    }
				}
				else  
				{ 
					IncorrectSpecs.IsValid = false  ; 
				}  
			}  
			else  
			{ 
                IncorrectSpecs.IsValid = false;
			}
            // Every rule failure ends here with null after marking IncorrectSpecs invalid.
            // btnUpdate_Click still assigns the null to the logo parameter, but the invalid page
            // stops the save.
            return null;
        }

        /// <summary>
        /// Event  Name :   "UploadMiniFile"
        /// Details		:   Reads the uploaded company mini logo and returns it serialized as bytes.
        /// </summary>
        public byte[] UploadMiniFile()
        {
            // Follows the same steps as UploadFile but reads the second posted file and marks
            // IncorrectMiniSpecs. Only the width is limited, to 50 pixels or less; the height is
            // not checked. For example, a 40 by 300 pixel GIF under 10000 bytes is accepted.
            HttpPostedFile UploadFile = this.Request.Files.Get(1);

            if (UploadFile.FileName.Length > 0)
            {

                if (UploadFile.ContentLength <= 10000)
                {
                    if (UploadFile.ContentType == "image/gif")
                        try
                        {
                            companyMiniLogo = new Bitmap(UploadFile.InputStream);

                            // A width of exactly 50 is accepted, because the test rejects only
                            // widths greater than 50.
                            if (!(companyMiniLogo.Width > 50))
                            {
                                byte[] bitmapInBytes = UI.UserControls.SerializationHelper.ObjectToByteArray(companyMiniLogo);
                                minidynamicImage.BitmapImage = companyMiniLogo;
                                // Cached for later postbacks in the same way as the main logo,
                                // under its own session key.
                                Session["companyMiniLogo"] = bitmapInBytes;
                                minidynamicImage.Visible = true;

                                return bitmapInBytes;
                            }
                            else
                            {
                                IncorrectMiniSpecs.IsValid = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            lblException.Text = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                            return null;
                        }
                    else
                    {
                        IncorrectMiniSpecs.IsValid = false;
                    }
                }
                else
                {
                    IncorrectMiniSpecs.IsValid = false;
                }
            }
            else
            {
                IncorrectMiniSpecs.IsValid = false;
            }
            return null;
        }

        /// <summary>
        /// Shows the company logo stored as serialized bytes.
        /// </summary>
        /// <param name="logoBinary"></param>
        private void LogoFromDB(SqlBinary logoBinary)
        {            
            // Turns serialized logo bytes back into a Bitmap and shows it in both the main and the
            // second image controls. Null input returns at once, and any decode or cast error is
            // shown in lblException instead of being thrown.
            try
            {
                if (logoBinary.IsNull)
                {
                    return;
                }
                // The bytes must have been produced by SerializationHelper.ObjectToByteArray, as
                // in UploadFile, because the result is cast straight to Bitmap.
                Object obj = UI.UserControls.SerializationHelper.ByteArrayToObject(logoBinary);

                //Logo is converted from byte array to bitmap and binded to the image conrol.                 
                companyLogo = (Bitmap)obj;
                dynamicImage.BitmapImage = companyLogo;
                dynamicImage2.BitmapImage = companyLogo;
                dynamicImage.Visible = true;
                dynamicImage2.Visible = true;
            }
            catch (Exception ex)
            {
                lblException.Text = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
            }
        }

        /// <summary>
        /// Shows the company mini logo stored as serialized bytes.
        /// </summary>
        /// <param name="logoBinary"></param>
        private void MiniLogoFromDB(SqlBinary logoBinary)
        {            
            // Works like LogoFromDB but only for the mini image control. Null input returns at
            // once, and errors go to lblException.
            try
            {
                if (logoBinary.IsNull)
                {
                    return;
                }
                Object obj = UI.UserControls.SerializationHelper.ByteArrayToObject(logoBinary);
                //Logo is converted from byte array to bitmap and binded to the image conrol.                 
                companyMiniLogo = (Bitmap)obj;
                minidynamicImage.BitmapImage = companyMiniLogo;
                minidynamicImage.Visible = true;
            }
            catch (Exception ex)
            {
                lblException.Text = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
            }
        }
        

		/// <summary>
        /// Edit mode controls access to company logo uploading.
        /// </summary>
		public bool EditMode
		{
		    get { return editMode; }
		    set { editMode = value; }
		}

        /// <summary>
        /// Gets the company Logo.
        /// </summary>
		public Bitmap CompanyLogo
		{
		    get
		    {
		        // When edit mode is off, the property returns null even if a logo is loaded.
		        if (!EditMode) return null;

                // A bitmap the page already holds is preferred. The session entry is consulted
                // only when the field is still null.
                if (this.companyLogo == null)
                {
                    if (Session["companyLogo"] == null)
                    {
                        return null;
                    }

                    if ((int)Session["companySid"] != int.Parse(Session["companySid"].ToString()))
                    {
                        return null;
                    }

                    this.companyLogo = (Bitmap)Session["companyLogo"];
                }
                return this.companyLogo;
            }
		}

        /// <summary>
        /// Gets the company mini Logo.
        /// </summary>
        public Bitmap CompanyMiniLogo
        {
            get
            {
                // Follows the same order as CompanyLogo: edit mode first, then the page's own
                // bitmap, then the session entry.
                if (!EditMode) return null;

                if (this.companyMiniLogo == null)
                {
                    if (Session["companyMiniLogo"] == null)
                    {
                        return null;
                    }

                    if ((int)Session["companySid"] != int.Parse(Session["companySid"].ToString()))
                    {
                        return null;
                    }
                    this.companyMiniLogo = (Bitmap)Session["companyMiniLogo"];
                }
                return this.companyMiniLogo;
            }
        }

        #endregion        

        #region Update Language Select value
        /// <summary>
        /// Saves the chosen mail language for the signed-in user. The value "0" is treated as no
        /// selection and only shows a prompt message.
        /// </summary>
        protected void btnUpdate2_Click(object sender, System.EventArgs e)
        {
            string strusersid = string.Empty;
            string strLanguage = string.Empty;
            using (SqlConnection DbConnection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
            {
                strusersid = Session["companyUserSid"].ToString();
                strLanguage = ddnMailLanguagelist.SelectedValue.ToString();

                if (strLanguage == "0")
                {
                    // The message texts come from the page's local resources, so the keys
                    // "lblMessages.text" and "lblMessages2.text" must exist in them.
                    lblmessages.Text = GetLocalResourceObject("lblMessages.text").ToString();
                }
                else
                {
                    string mysql = "update CompanyUsers set mailLanguage =@mailLanguage WHERE companyUserSid=@companyUserSid";
                    int count = SqlHelper.ExecuteNonQuery(DbConnection, CommandType.Text, mysql, new SqlParameter("@mailLanguage", strLanguage), new SqlParameter("@companyUserSid", strusersid));
                    // Reads the language back from the database so the drop-down shows what was
                    // actually stored.
                    showLanguage();
                    lblmessages.Text = GetLocalResourceObject("lblMessages2.text").ToString();
                }
            }
            // Refills the form from the database on this postback, so unsaved edits in the other
            // fields are replaced by the stored values.
            setupPages();
        }

        /// <summary>
        /// Selects the user's stored mail language in the drop-down. Only "zh-CN" is recognized;
        /// any other stored value, a null, or a missing row selects "en-US".
        /// </summary>
        public void showLanguage()
        {
            string strusersid = string.Empty;
            string strLanguage = string.Empty;

            strusersid = Session["companyUserSid"].ToString();
            using (SqlConnection DbConnection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
            {
                string mysql = "SELECT mailLanguage FROM CompanyUsers  WHERE companyUserSid=@companyUserSid";
                System.Data.DataSet ds = SqlHelper.ExecuteDataset(DbConnection, CommandType.Text, mysql, new SqlParameter("@companyUserSid", strusersid));
                if (ds.Tables[0].Rows.Count > 0)
                {
                    strLanguage = ds.Tables[0].Rows[0]["mailLanguage"].ToString();
                }
            }
            if (strLanguage == "zh-CN")
            {
                ddnMailLanguagelist.SelectedValue = "zh-CN";
            }
            else
            {
                ddnMailLanguagelist.SelectedValue = "en-US";
            }
        }
        #endregion
        /// <summary>
        ///Method to populate the various type of data to the page controls like Country,States
        ///Status of posting etc 
        /// </summary>
       
        private void setupPages()
        {
            // to get the company id from session
            int nComSid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session));  
            // A company id of 0 or less skips the company fields, but the user fields and the
            // admin panel logic below still run.
            if (nComSid > 0)
			{
				//To get the company details according to the user selected language
				ArrayList list1 = CompanyDBUtil.RetrieveCompany(nComSid,GetGlobalResourceObject("Resources","Lingo").ToString());
				
				if (list1.Count > 0)
				{
                    Brilabex.Admin.Biz.Entity.Company comp =(Brilabex.Admin.Biz.Entity.Company) list1[0];
					this.txtCompanyname.Text = comp.Name;
                    lblCompanyName1.Text = comp.Name;
					this.txtCompanyDescription.Text = comp.Description;
                    lblDescription.Text = comp.Description;
					this.txtDivision.Text = comp.Division;
					this.txtAddress.Text = comp.Address1;					
					this.txtAddress1.Text = comp.Address2;
					this.txtAddress2.Text = comp.Address3;
					this.txtCity.Text = comp.City;
                    this.txtBlindAdName.Text = comp.BlindAdName;
                    this.txtMob.Text = comp.MobilePhone;
                    
                    this.txtRegNo.Text = comp.RegNo;
                    // PostingNo is converted with ToString, so it is not nullable like the other
                    // text fields.
                    this.txtPostingNo.Text = comp.PostingNo.ToString();
                    this.txtWebsite.Text = comp.Website;
                    this.txtContactName.Text = comp.ContactName;
                    this.txtPositionTitle.Text = comp.PositionTitle;
                    this.txtContactEmail.Text = comp.ContactEmail;
					//To fill the countries drop down by default
					if(comp.CountrySid>0)//A different country was selected by user
					{
						this.cmbCountry.Initialize("");
                        this.cmbCountry.RefreshData(new SqlInt32(comp.CountrySid), GetGlobalResourceObject("Resources", "Lingo").ToString());
					}
					else
					{
						this.cmbCountry.Initialize("");
                        this.cmbCountry.RefreshData(GetGlobalResourceObject("Resources", "Lingo").ToString());
					}
					//To fill the states,provinces drop down by default
					if(comp.ProvinceSid>0)//A different state was selected by user
					{
						// The province list is initialized from the country list's selected
						// record, so the country refresh above must run first. The cast of
						// SelectedRecordID.Value needs the country list to have a selection.
						this.cmbStates.Initialize("",(SqlInt32)this.cmbCountry.SelectedRecordID.Value);
                        this.cmbStates.RefreshData(new SqlInt32(comp.ProvinceSid), GetGlobalResourceObject("Resources", "Lingo").ToString());
					}
					else
					{ 
						this.cmbStates.Initialize("",(SqlInt32)this.cmbCountry.SelectedRecordID.Value);
                        this.cmbStates.RefreshData(GetGlobalResourceObject("Resources", "Lingo").ToString());
					}

					//To fill the zip code in the zipcode field
					this.txtZip.Text = comp.ZipCode;

					//To display the telephone numbers country code,area code and the phone number
					//in their respective fields
					this.txtPh1.Text = comp.Phone1Countrycode;
					this.txtPh2.Text = comp.Phone2Areacode;
					this.txtPh3.Text = comp.Phone3Phone;
					this.txtExt.Text = comp.PhoneExt;
					//To display the fax numbers country code,area code and the number segment
					//in their respective fields
					this.txtFax1.Text = comp.Fax1Countrycode;
					this.txtFax2.Text = comp.Fax2Areacode;
					this.txtFax3.Text = comp.Fax3Fax;

                    // A value of 0 or less leaves the list's default selection. Otherwise the
                    // stored number must match an item's value, because FindByValue returns null
                    // when nothing matches and setting Selected on it would throw.
                    if (comp.Size > 0)
                    {
                        this.rdoListComSize.ClearSelection();
                        this.rdoListComSize.Items.FindByValue(comp.Size.ToString()).Selected = true;
                    }
                    if (comp.Environment > 0)
                    {
                        this.rdoListOrganizEnviron.ClearSelection();
                        this.rdoListOrganizEnviron.Items.FindByValue(comp.Environment.ToString()).Selected = true;
                    }
                    if (comp.Stage > 0)
                    {
                        this.rdoListOrganizStage.ClearSelection();
                        this.rdoListOrganizStage.Items.FindByValue(comp.Stage.ToString()).Selected = true;
                    }
                    if (comp.Style > 0)
                    {
                        this.rdoListOrganizStyle.ClearSelection();
                        this.rdoListOrganizStyle.Items.FindByValue(comp.Style.ToString()).Selected = true;
                    }
                    if (comp.Coverage > 0)
                    {
                        this.rdoListCoverage.ClearSelection();
                        this.rdoListCoverage.Items.FindByValue(comp.Coverage.ToString()).Selected = true;
                    }
                    if (comp.TypeOfIndustry > 0)
                    {
                        this.rdoListIndustryType.ClearSelection();
                        this.rdoListIndustryType.Items.FindByValue(comp.TypeOfIndustry.ToString()).Selected = true;
                    }

                    // Only a non-empty stored logo is shown and cached. Its bytes go into session
                    // so later postbacks can show it again without reading the company again.
                    if (comp.Logo != null)
                    {
                        if (comp.Logo.Length > 0)
                        {
                            LogoFromDB(comp.Logo);
                            Session["companyLogo"] = comp.Logo;
                        }
                    }
                    if (comp.MiniLogo != null)
                    {
                        if (comp.MiniLogo.Length > 0)
                        {
                            MiniLogoFromDB(comp.MiniLogo);
                            Session["companyMiniLogo"] = comp.MiniLogo;
                        }
                    }
                    // The posting status grid is always bound here, but it is made visible only
                    // for admin users further down.
                    ArrayList postingstatus = CompanyDBUtil.RetrievePostingStatus(nComSid);
                    PostingStatusGridView.DataSource = postingstatus;
                    PostingStatusGridView.DataBind();
				}
			}

            //Populating the non-common fields in UI.
            CompanyUsers companyUsr = (CompanyUsers)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
            // Each user field is copied only when it is not empty, so an empty value leaves
            // whatever the text box already holds.
            if (companyUsr.FirstName != "")
            {
                txtFName.Text = companyUsr.FirstName;
            }
            if (companyUsr.LastName != "")
            {
                txtLname.Text = companyUsr.LastName;
            }
            if (companyUsr.MiddleName != "")
            {
                txtMname.Text = companyUsr.MiddleName;
            }
            if (companyUsr.EmailAddress != "")                    
            {
                txtEmail.Text = companyUsr.EmailAddress;
            }
            // An existing password makes the password and confirm fields optional, because
            // EditUser keeps the stored password when the box is blank.
            if (companyUsr.Password != "")                
            {
                // A blank password on update keeps the stored one
                Requiredfieldvalidator10.Enabled = false;
                Requiredfieldvalidator11.Enabled = false;
            }
            
            // Admin users see the editable admin panel and the posting status. Every other user
            // type gets the company-user panel with a note naming the admins to contact.
            if (companyUsr.UserType == "CompanyAdminUser")
            {
                pnlAdminUser.Visible = true;
                pnlCompanyUser.Visible = false;

                //To show company posting status
                pnlPostingStatus.Visible = true;
            }
            else
            {
                // The admin names are joined with commas and ", or " before the last. For example,
                // three admins A, B, C give "A, B, or C"; two give "A, or B"; one gives just "A".
                // With no admins, the label is left unchanged.
                ArrayList companyadmins = CompanyDBUtil.GetAllAdminUsers(nComSid);
                if (companyadmins.Count > 0)
                {
                    string adminPeople = companyadmins[0].ToString();
                    if (companyadmins.Count > 1)
                    {
                        // The loop stops before the last index because the last name is added on
                        // its own with ", or ".
                        for (int i = 1; i < companyadmins.Count - 1; i++)
                        {
                            adminPeople += ", " + companyadmins[i].ToString();
                        }
                        adminPeople += ", or " + companyadmins[companyadmins.Count - 1].ToString();
                    }
                    lblAdminPeople.Text = "Contact " + adminPeople + " to modify.";
                }
                pnlCompanyUser.Visible = true;
                pnlAdminUser.Visible = false;
                pnlPostingStatus.Visible = false;
            }
        }

        /// <summary>
        /// Populates the states of the selected country.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void cmbCountry_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				//Populate the States corresponding to the selected country only
				this.cmbStates.Initialize("",(SqlInt32)this.cmbCountry.SelectedRecordID);
				this.cmbStates.RefreshData(GetGlobalResourceObject("Resources","Lingo").ToString());
                // The logos are shown again from session on this postback, using the same bytes
                // cached by setupPages or UploadFile. The earlier success message is cleared so it
                // does not stay after a country change.
                LogoFromDB((SqlBinary)(Session["companyLogo"] as byte[]));
                MiniLogoFromDB((SqlBinary)(Session["companyMiniLogo"] as byte[]));
                lblMessage.Text = "";
			}
			catch(Exception exception)
			{
				lblException.Text  = exception.Message;
			}
		}
    }
}
