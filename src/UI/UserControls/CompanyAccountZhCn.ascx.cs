/*
 * Edits one company's profile through a form with paired English and Simplified Chinese fields,
 * plus logo images and the number of job postings purchased. On first load, Page_Load fills the
 * form from the database through PopulateCompanyInformation when EditMode is set and a companySid
 * is in session. It then locks or reveals fields from the Accepted and Actived session flags. On
 * update, btnUpdate_Click checks the new posting count against the one saved in
 * Session["OldPostingNo"]. UpdateCompanyInformationfromGUI then checks character sets with
 * matchInput, runs the upload methods, copies the form into a Company and saves it. A rise in
 * postings is logged as a PostingStatus row attributed to Session["AdminUser"].
 */
namespace UI.UserControls
{
	using System;
	using System.Data.SqlTypes;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Text.RegularExpressions;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

	using BrilaBex.CommonClasses;
	using BrilaBex.DBUtils;
	using BrilaBex.Web.DropDownLists;

	using Brilabex.Admin.Biz.Entity;
    /// <summary>
    /// Code-behind for the user control; all state between requests lives in Session (companySid,
    /// OldPostingNo, AdminUser, Accepted, Actived and the uploaded bitmaps), since the fields below
    /// are rebuilt on every request.
    /// </summary>
    public class CompanyAccountZhCn : System.Web.UI.UserControl
    {


		#region Controls

		protected System.Web.UI.WebControls.Localize Localize44;

		protected System.Web.UI.WebControls.Localize Localize2555;
		protected System.Web.UI.WebControls.Localize Localize2666;


		protected System.Web.UI.WebControls.Label lblUniquecompany;
		protected System.Web.UI.WebControls.Label lblMessage;

		protected System.Web.UI.WebControls.Label lblException;
		protected System.Web.UI.WebControls.Localize Localize45;
		protected System.Web.UI.WebControls.Localize Localize50;
		protected System.Web.UI.WebControls.Localize Localize27;
		protected System.Web.UI.WebControls.Localize Localize28;
		protected System.Web.UI.WebControls.Localize Localize29;
		protected System.Web.UI.WebControls.Localize Localize43;




		protected System.Web.UI.WebControls.Label errormessage;

		protected System.Web.UI.WebControls.Localize Localize1;
		protected System.Web.UI.WebControls.Panel palUnAccepted;
		protected System.Web.UI.WebControls.Localize Localize2;
		protected System.Web.UI.WebControls.Panel palAccepted;
		protected System.Web.UI.WebControls.Localize Localize30;
		protected System.Web.UI.WebControls.Localize Localize31;
		protected System.Web.UI.WebControls.Localize Localize3;
		protected System.Web.UI.WebControls.Localize Localize4;
		/// <summary>
		/// Carries the company's IsDeleted flag across the postback as "1" or "0";
		/// PopulateCompanyInformation writes it and btnUpdate_Click reads it back into the new
		/// Company, since that flag is not otherwise shown on the form.
		/// </summary>
		protected System.Web.UI.WebControls.HiddenField txtIsDeleted;
		protected System.Web.UI.WebControls.TextBox txtCompanynameZhCn;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Localize Localize5;
		protected System.Web.UI.WebControls.TextBox txtAddressZhCn;
		protected System.Web.UI.WebControls.TextBox txtAddress1ZhCn;
		protected System.Web.UI.WebControls.TextBox txtAddress2ZhCn;
		protected System.Web.UI.WebControls.Localize Localize6;
		protected System.Web.UI.WebControls.TextBox txtWebsite;
		protected System.Web.UI.WebControls.Localize Localize7;
		protected System.Web.UI.WebControls.TextBox txtRegNo;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.Localize Localize8;
		protected System.Web.UI.WebControls.TextBox txtBlindAdNameZhCn;
		protected System.Web.UI.WebControls.Localize Localize9;
		protected System.Web.UI.WebControls.TextBox txtCompanyDescriptionZhCn;
		protected System.Web.UI.WebControls.Localize Localize23;
		/// <summary>
		/// Marked invalid by UploadFile when the logo cannot be accepted, which makes Page.IsValid
		/// false for the rest of the request.
		/// </summary>
		protected System.Web.UI.WebControls.CustomValidator IncorrectSpecs;
		protected System.Web.UI.WebControls.Localize Localize10;
		protected System.Web.UI.WebControls.Localize Localize11;
		protected System.Web.UI.WebControls.Localize Localize12;
		protected System.Web.UI.WebControls.Localize Localize13;
		/// <summary>
		/// UploadFile reads Request.Files index 0 instead of this control, so the logo input must
		/// be the first file input posted by the form.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputFile txtLogo;
		protected System.Web.UI.WebControls.PlaceHolder plhMiniLogo;
		protected System.Web.UI.WebControls.Localize Localize14;
		/// <summary>
		/// Marked invalid by UploadMiniFile when the mini logo is wider than 50 pixels or has no
		/// file name.
		/// </summary>
		protected System.Web.UI.WebControls.CustomValidator IncorrectMiniSpecs;
		protected System.Web.UI.WebControls.Localize Localize15;
		protected System.Web.UI.WebControls.Localize Localize16;
		protected System.Web.UI.WebControls.Localize Localize17;
		protected System.Web.UI.WebControls.Localize Localize18;
		/// <summary>
		/// UploadMiniFile reads Request.Files index 1, so this must be the second file input in the
		/// posted form.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputFile txtMiniLogo;
		protected System.Web.UI.WebControls.Localize Localize32;
		protected System.Web.UI.WebControls.CheckBox chkBold;
		protected System.Web.UI.WebControls.Localize Localize33;
		protected System.Web.UI.WebControls.CheckBox chkColor;
		protected System.Web.UI.WebControls.Localize Localize34;
		protected System.Web.UI.WebControls.CheckBox chkAvator;
		protected System.Web.UI.WebControls.Localize Localize35;
		protected System.Web.UI.WebControls.CheckBox chkFlash;
		protected System.Web.UI.WebControls.Localize Localize24;
		/// <summary>
		/// Marked invalid by UploadFlashFile for a non-GIF upload, an upload over 10000 bytes, or
		/// an image larger than 150 by 150 pixels.
		/// </summary>
		protected System.Web.UI.WebControls.CustomValidator IncorrectFlashSpecs;
		protected System.Web.UI.WebControls.Localize Localize19;
		protected System.Web.UI.WebControls.Localize Localize20;
		protected System.Web.UI.WebControls.Localize Localize21;
		protected System.Web.UI.WebControls.Localize Localize22;
		/// <summary>
		/// UploadFlashFile reads Request.Files index 2, so this must be the third file input
		/// posted.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputFile txtFlash;
		protected System.Web.UI.WebControls.Localize Localize36;
		protected System.Web.UI.WebControls.Localize Localize37;
		protected System.Web.UI.WebControls.TextBox txtDivision;
		protected System.Web.UI.WebControls.Localize Localize38;
		protected System.Web.UI.WebControls.TextBox txtCity;
		protected System.Web.UI.WebControls.Localize Localize39;
		protected BrilaBex.Web.DropDownLists.WebDropDownList_CountryMaster cmbCountry;
		protected System.Web.UI.WebControls.Localize Localize40;
		protected BrilaBex.Web.DropDownLists.WebDropDownList_ProvinceMaster cmbStates;
		protected System.Web.UI.WebControls.Localize Localize41;
		protected System.Web.UI.WebControls.TextBox txtZip;
		protected System.Web.UI.WebControls.TextBox txtPositionTitle;
		protected System.Web.UI.WebControls.TextBox txtMob;
		protected System.Web.UI.WebControls.TextBox txtFax1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator7;
		protected System.Web.UI.WebControls.TextBox txtFax2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator8;
		protected System.Web.UI.WebControls.TextBox txtFax3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator9;
		protected System.Web.UI.WebControls.Localize Localize25;
		protected System.Web.UI.WebControls.Localize Localize26;
		protected System.Web.UI.WebControls.TextBox txtContactName;
		protected System.Web.UI.WebControls.TextBox txtFirstNameZhCn;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
		protected System.Web.UI.WebControls.TextBox txtMiddleNameZhCn;
		protected System.Web.UI.WebControls.TextBox txtLastNameZhCn;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator12;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator10;
		protected System.Web.UI.WebControls.TextBox txtPh1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularexpressionvalidatortxtPh1;
		protected System.Web.UI.WebControls.TextBox txtPh2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected System.Web.UI.WebControls.TextBox txtPh3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
		protected System.Web.UI.WebControls.TextBox txtExt;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
		protected System.Web.UI.WebControls.HiddenField HiddenField1ZhCn;
		protected System.Web.UI.WebControls.TextBox txtCompanyname;
		protected System.Web.UI.WebControls.TextBox txtAddress;
		protected System.Web.UI.WebControls.TextBox txtAddress1;
		protected System.Web.UI.WebControls.TextBox txtAddress2;
		protected System.Web.UI.WebControls.Localize Localize48;
		protected System.Web.UI.WebControls.TextBox txtBlindAdName;
		protected System.Web.UI.WebControls.Localize Localize49;
		protected System.Web.UI.WebControls.TextBox txtCompanyDescription;
		protected System.Web.UI.WebControls.PlaceHolder Placeholder1;
		protected System.Web.UI.WebControls.Localize Localize60;
		protected System.Web.UI.WebControls.CheckBox CheckBox1;
		protected System.Web.UI.WebControls.Localize Localize61;
		protected System.Web.UI.WebControls.CheckBox CheckBox2;
		protected System.Web.UI.WebControls.Localize Localize62;
		protected System.Web.UI.WebControls.CheckBox CheckBox3;
		protected System.Web.UI.WebControls.Localize Localize63;
		protected System.Web.UI.WebControls.CheckBox CheckBox4;
		protected System.Web.UI.WebControls.Localize Localize69;
		protected System.Web.UI.WebControls.Localize Localize70;
		protected System.Web.UI.WebControls.TextBox txtDivisionZhCn;
		protected System.Web.UI.WebControls.Localize Localize388;
		protected System.Web.UI.WebControls.TextBox txtCityZhCn;
		protected System.Web.UI.WebControls.Localize Localize399;
		protected BrilaBex.Web.DropDownLists.WebDropDownList_CountryMaster cmbCountryZhCn;
		protected System.Web.UI.WebControls.Localize Localize400;
		protected BrilaBex.Web.DropDownLists.WebDropDownList_ProvinceMaster cmbStatesZhCn;
		protected System.Web.UI.WebControls.Localize Localize4111;
		protected System.Web.UI.WebControls.TextBox txtZipZhCn;
		protected System.Web.UI.WebControls.TextBox txtPositionTitleZhCn;
		protected System.Web.UI.WebControls.TextBox txtMobZhCn;
		protected System.Web.UI.WebControls.TextBox txtFax1ZhCn;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator7ZhCn;
		protected System.Web.UI.WebControls.TextBox txtFax2ZhCn;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator8ZhCn;
		protected System.Web.UI.WebControls.TextBox txtFax3ZhCn;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator9ZhCn;
		protected System.Web.UI.WebControls.TextBox txtContactNameZhCn;
		protected System.Web.UI.WebControls.TextBox txtFirstName;
		protected System.Web.UI.WebControls.TextBox txtMiddleName;
		protected System.Web.UI.WebControls.TextBox txtLastName;
		/// <summary>
		/// Its selected value is converted with Convert.ToByte on save, so every item value must be
		/// a whole number from 0 to 255.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList rdoListComSize;
		protected System.Web.UI.WebControls.Localize Localize42;
		/// <summary>
		/// Holds the total postings purchased; btnUpdate_Click compares it with
		/// Session["OldPostingNo"] and rejects any value lower than the stored one.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtPostingNo;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		/// <summary>
		/// Set invalid by btnUpdate_Click when the new posting count is smaller than the old one;
		/// its error message is rewritten there to quote the rejected number.
		/// </summary>
		protected System.Web.UI.WebControls.CustomValidator CustomValidatePlanAddition2;
		protected System.Web.UI.WebControls.PlaceHolder plhPlanAddition;
		protected System.Web.UI.WebControls.CheckBox chkPlanAddition;
		/// <summary>
		/// Set invalid by btnUpdate_Click when the posting count changed but chkPlanAddition is not
		/// checked.
		/// </summary>
		protected System.Web.UI.WebControls.CustomValidator CustomValidatePlanAddition1;
		protected System.Web.UI.WebControls.DropDownList rdoListOrganizStage;
		protected System.Web.UI.WebControls.DropDownList rdoListOrganizStyle;
		protected System.Web.UI.WebControls.DropDownList rdoListCoverage;
		protected System.Web.UI.WebControls.DropDownList rdoListIndustryType;
		protected System.Web.UI.WebControls.Panel pnlPostingStatus;
		protected System.Web.UI.WebControls.GridView PostingStatusGridView;
		protected System.Web.UI.WebControls.Panel pnlNext;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.Panel pnlUpdate;
		protected System.Web.UI.WebControls.Button btnUpdate;

		#endregion Controls

		#region Private Variables

		/// <summary>
		/// Each bitmap is set by its upload method and also put in Session; companyLogo and
		/// companyMiniLogo are the per-request caches that the CompanyLogo and CompanyMiniLogo
		/// getters fill from Session.
		/// </summary>
		public Bitmap companyLogo = null; // This variable is used to store the images that is uploaded
		public Bitmap  companyMiniLogo = null; // This variable is used to store the images that is uploaded
		public Bitmap companyFlash = null; // This variable is used to store the images that is uploaded
		/// <summary>
		/// Read in Page_Load on first load; the host must set EditMode before the Load event for
		/// the form to be filled from the database.
		/// </summary>
		private bool editMode	=	false;
		/// <summary>
		/// Return codes of UpdateCompanyInformationfromGUI; btnUpdate_Click stops without logging
		/// postings when it gets ERROR.
		/// </summary>
		private readonly int ERROR = 1 ;
		private readonly int OK = 0 ;
		/// <summary>
		/// Filled from Session["Accepted"] during OnInit, so it reflects the session at init time
		/// unless the host sets Accepted later.
		/// </summary>
		private bool accepted = false;

		#endregion Private Variables

		#region Properties
        /// <summary>
        /// When true at first load, Page_Load greys out and disables the company name, address and
        /// registration number fields in both languages and shows palAccepted.
        /// </summary>
        public bool Accepted
        {
            get { return accepted; }
            set { accepted = value; }
        }
		public bool EditMode
		{
			get{return this.editMode;}
			set{this.editMode = value;}
		}

		/// <summary>
		/// Returns null outside edit mode; otherwise loads the bitmap once from
		/// Session["companyLogo"], which UploadFile stores and Page_Load removes on first load, so
		/// it is null until a logo has been uploaded in this session.
		/// </summary>
		public System.Drawing.Bitmap CompanyLogo
		{
			get
			{
				if (!EditMode)
					return null;

				if (this.companyLogo == null) // not loaded as yet, so load the image from session
				{
					if (Session["companyLogo"] == null)
					{
						return null;
					}

					// Unboxes Session["companySid"] as an int and compares it with its own parsed
					// string; the cached image is taken only when both agree, and a value stored
					// as anything other than a boxed int throws here.
					if (!((int)Session["companySid"] == int.Parse(Session["companySid"].ToString())))
					{
						return null;
					}

					this.companyLogo = (Bitmap)Session["companyLogo"];


				}

				return this.companyLogo;
			}
		}

		/// <summary>
		/// Same lazy session load as CompanyLogo, reading Session["companyMiniLogo"] that
		/// UploadMiniFile stores; Page_Load does not clear this key, so a mini logo uploaded
		/// earlier in the session stays available.
		/// </summary>
		public System.Drawing.Bitmap CompanyMiniLogo
		{
			get
			{
				if (!EditMode)
					return null;

				if (this.companyMiniLogo == null) // not loaded as yet, so load the image from session
				{
					if (Session["companyMiniLogo"] == null)
					{
						return null;
					}

					if (!((int)Session["companySid"] == int.Parse(Session["companySid"].ToString())))
					{
						return null;
					}

					this.companyMiniLogo = (Bitmap)Session["companyMiniLogo"];


				}

				return this.companyMiniLogo;
			}
		}


		#endregion Properties

		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Accepted flag is read from session
		/// and the Load and update handlers are attached before the Load event fires.
		/// </summary>
		protected override void OnInit(System.EventArgs e)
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
            if (Session["Accepted"] != null && Session["Accepted"].ToString() == "true")
            {
                accepted = true;
            }
			this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);     
			this.Load += new System.EventHandler(this.Page_Load);
		}


		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Adds a hidden __EVENTTARGET field holding "btnNext" to the page on every request,
            // postbacks included.
            this.Page.ClientScript.RegisterHiddenField("__EVENTTARGET", "btnNext");
            // Binds the whole page on every request, before the first-load block, so markup
            // binding expressions are evaluated even when the form is then filled from the
            // database.
            this.Page.DataBind();
            if (!IsPostBack)
			{
				try
				{
					// Clears any logo bitmap from an earlier visit so that CompanyLogo returns
					// null until UploadFile stores a new one.
					Session.Remove("companyLogo");

					// When the query string has a "b" parameter, the form is left unfilled, but
					// the field locking below still applies.
					if(Request.QueryString["b"]!=null)
					{
					}
					// populate only if the user is signed in and we are editing the company information
					else if(EditMode)
					{
						if (Session["companySid"] != null)
						{
							PopulateCompanyInformation();
						}
						else
						{
							// Reached in edit mode with no company id in session; the form stays
							// empty and only this message shows.
							this.lblException.Text = "Company Id not found.";
						}
					}


                    // An accepted company keeps its legal identity fixed: names, addresses and
                    // registration number become read-only in both languages, and palAccepted
                    // replaces palUnAccepted.
                    if (accepted)
                    {
                            txtCompanyname.BackColor = System.Drawing.Color.LightGray;
                            txtAddress.BackColor = System.Drawing.Color.LightGray;
                            txtAddress1.BackColor = System.Drawing.Color.LightGray;
                            txtAddress2.BackColor = System.Drawing.Color.LightGray;


                            txtRegNo.BackColor = System.Drawing.Color.LightGray;

                            txtCompanynameZhCn.BackColor = System.Drawing.Color.LightGray;
                            txtAddressZhCn.BackColor = System.Drawing.Color.LightGray;
                            txtAddress1ZhCn.BackColor = System.Drawing.Color.LightGray;
                            txtAddress2ZhCn.BackColor = System.Drawing.Color.LightGray;



                            txtCompanynameZhCn.Enabled = false;
                            txtAddressZhCn.Enabled = false;
                            txtAddress1ZhCn.Enabled = false;
                            txtAddress2ZhCn.Enabled = false;



                            txtCompanyname.Enabled = false;
                            txtAddress.Enabled = false;
                            txtAddress1.Enabled = false;
                            txtAddress2.Enabled = false;
                            txtRegNo.Enabled = false;

                            
                            palUnAccepted.Visible = false;
                            palAccepted.Visible = true;

                    }
                    else
                    {
                        palUnAccepted.Visible = true;
                        palAccepted.Visible = false;
                    }
                    // The contact email is never editable from this control, whatever the accepted
                    // state.
                    txtEmail.Enabled = false;
                    txtEmail.BackColor = System.Drawing.Color.LightGray;

                    // An active company hides both status panels, overriding the choice made just
                    // above.
                    if (Session["Actived"] != null && Session["Actived"].ToString() == "true")
                    {
                        palAccepted.Visible = false;
                        palUnAccepted.Visible = false;
                    }
           


				}
				catch(Exception ex)
				{
					// Any failure while loading, including one thrown from
					// PopulateCompanyInformation's own handler-free paths, ends up as text in
					// lblException instead of an error page.
					lblException.Text = ex.Message ;
				}
			}


		}

		/// <summary>
		/// Loads the company whose id is in Session["companySid"] and copies its fields into the
		/// English and Chinese controls, the location dropdowns and the option lists. It also saves
		/// the current posting count to session for the later update check. Errors are shown in
		/// lblException.
		/// </summary>
		private void PopulateCompanyInformation()
		{
			// Stays -1 unless the session value is a numeric string, so a missing or non-numeric
			// id skips the database call.
			int companySid = -1  ;
			System.Collections.ArrayList arrCompanies = null;
			Company company  = null;


			try
			{

				string tempSid = Convert.ToString(Session["companySid"]);

				if(tempSid != null && tempSid.Length >0 && BrilaBex.CommonClasses.GeneralUtil.IsNumeric(tempSid))
				{
					companySid = Convert.ToInt32(tempSid);
				}

				if(companySid > 0)
					arrCompanies = BrilaBex.DBUtils.CompanyDBUtil.RetrieveCompany(companySid,GetGlobalResourceObject("Resources", "Lingo").ToString());


				if(arrCompanies != null && arrCompanies.Count >0)
				{
					// Only the first returned company is used.
					company = (Company) arrCompanies[0] ;
					this.txtIsDeleted.Value = company.IsDeleted ? "1" :"0";
				}

				// When no company was returned, company is still null here, so this access throws
				// and the catch below shows the message with the form partly filled.
				this.txtCompanyname.Text = company.Name ;

				this.txtCompanyDescription.Text = company.Description ;
				this.txtDivision.Text = company.Division  ;
				this.txtAddress.Text = company.Address1 ;
				this.txtAddress1.Text = company.Address2  ;
				this.txtAddress2.Text = company.Address3;
				this.txtPh1.Text =   company.Phone1Countrycode ;
				this.txtPh2.Text =   company.Phone2Areacode ;
				this.txtPh3.Text =   company.Phone3Phone ;
				this.txtExt.Text = company.PhoneExt ;
				this.txtFax1.Text =   company.Fax1Countrycode ;
				this.txtFax2.Text =  company.Fax2Areacode ;
				this.txtFax3.Text =   company.Fax3Fax ;
				this.txtCity.Text =   company.City ;
				this.txtZip.Text =   company.ZipCode ;
				this.txtMob.Text =   company.MobilePhone;
				this.txtRegNo.Text =   company.RegNo ;
				txtPostingNo.Text =   company.PostingNo.ToString();
				// btnUpdate_Click reads this back to check the new posting count; without it the
				// update handler returns early and saves nothing.
				Session["OldPostingNo"] = company.PostingNo;// To be used at limit comparison at the time of update.

				this.txtWebsite.Text =   company.Website ;
				this.txtPositionTitle.Text = company.PositionTitle ;
				this.txtEmail.Text = company.ContactEmail ;
				this.txtContactName.Text = company.ContactName  ;

				// The first-name box and the contact-name box both show ContactName; on save,
				// ContactName is taken from txtFirstName, so the first-name box is the one that
				// persists.
				this.txtFirstName.Text = company.ContactName  ;
				this.txtMiddleName.Text = company.MiddleName ;
				this.txtLastName.Text =company.LastName  ;




				this.txtCompanynameZhCn.Text =  company.NameZhCn;
				this.txtAddressZhCn.Text = company.Address1ZhCn ;
				this.txtAddress1ZhCn.Text =  company.Address2ZhCn ;
				this.txtAddress2ZhCn.Text = company.Address3ZhCn ;
				this.txtBlindAdNameZhCn.Text =  company.BlindAdNameZhCn   ;
				this.txtCompanyDescriptionZhCn.Text = company.DescriptionZhCn ;
				this.txtContactNameZhCn.Text =   company.ContactNameZhCn ;
				// Same pairing for the Chinese fields: txtFirstNameZhCn is filled from
				// ContactNameZhCn and is the box saved back to it.
				this.txtFirstNameZhCn.Text =   company.ContactNameZhCn ;
				this.txtMiddleNameZhCn.Text =   company.MiddleNameZhCn ;
				this.txtLastNameZhCn.Text =  company.LastNameZhCn ;
            
				if(company.CountrySid > 0 )
				{
					// The country list is always initialized; a positive CountrySid preselects
					// that country, otherwise the list loads with its default selection.
					cmbCountry.Initialize("");
					cmbCountry.RefreshData( (SqlInt32) company.CountrySid  );

				}
				else
				{
					cmbCountry.Initialize("");
					cmbCountry.RefreshData();
				}
            
				if(company.ProvinceSid > 0 )
				{
					// The province list is filtered by the country chosen just above, so the
					// country dropdown must be refreshed first; SelectedRecordID.Value is used
					// directly and throws if no country ended up selected.
					cmbStates.Initialize("", (SqlInt32)cmbCountry.SelectedRecordID.Value );
					cmbStates.RefreshData( (SqlInt32) company.ProvinceSid  );

				}
				else
				{
					this.cmbStates.Initialize( "",(SqlInt32)cmbCountry.SelectedRecordID.Value  );
					this.cmbStates.RefreshData();


				}
            
				//If the size attribute is not set dont fetch the value from the company table 

				if (company.Size >0 )
				{
					// Each option list is set only for a positive stored value; zero leaves the
					// dropdown's markup default. SelectedValue must match an existing item value
					// or the assignment throws and the catch reports it.
					this.rdoListComSize.SelectedValue = company.Size.ToString() ;
				}
            
				if (company.Stage > 0 )
				{
					this.rdoListOrganizStage.SelectedValue = company.Stage.ToString() ;
				}
				if (company.Style > 0 )
				{
					this.rdoListOrganizStyle.SelectedValue = company.Style.ToString() ;
				}
				if (company.Coverage > 0 )
				{
					this.rdoListCoverage.SelectedValue = company.Coverage.ToString() ;
				}
				if (company.TypeOfIndustry > 0 )
				{
					this.rdoListIndustryType.SelectedValue = company.TypeOfIndustry.ToString() ;
				}

				// An empty blind-ad name leaves whatever text the box already had.
				if (company.BlindAdName != null && company.BlindAdName.Length > 0 )
					this.txtBlindAdName.Text = company.BlindAdName ;


				// These four flags come back to the database through both UpdateCompany and
				// UpdateCompanyBoldColor on save.
				chkBold.Checked = company.IsApplyBold ;
				chkColor.Checked = company.IsApplyColor ;
				chkAvator.Checked = company.IsApplyAvator ;
				chkFlash.Checked = company.IsApplyFlash ;

				
				


			}
			catch(Exception ex)
			{
				// Only the message is shown; controls filled before the failure keep their values.
				lblException.Text = ex.Message;

			}




           
		}

		/// <summary>
		/// Rebuilds the province list for the newly chosen country so that a province from another
		/// country cannot stay selected; no province is preselected after the change.
		/// </summary>
		protected void cmbCountry_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				cmbStates.Initialize("", cmbCountry.SelectedRecordID);
				cmbStates.RefreshData();
			}
			catch(Exception ex){lblException.Text = ex.Message;}
		}

		protected void btnNext_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Checks the posting count, then saves the form through UpdateCompanyInformationfromGUI
		/// and logs any increase. For example, old 10 and new 15 with chkPlanAddition checked
		/// passes both checks and logs a purchase of 5. Old 10 and new 8 fails
		/// CustomValidatePlanAddition2, and also CustomValidatePlanAddition1 if the box is
		/// unchecked.
		/// </summary>
		public void btnUpdate_Click(Object sender, EventArgs e)
		{
			int OldPostingNo;
			int NewPostingNo;
			// A missing stored count or a non-numeric entry ends the handler silently: no
			// validator is set, nothing is saved and no message appears.
			if (Session["OldPostingNo"] == null || !int.TryParse(Session["OldPostingNo"].ToString(), out OldPostingNo) || !int.TryParse(txtPostingNo.Text, out NewPostingNo))
			{
				return;
			}
			// Any change in the posting count, up or down, must be confirmed with the
			// plan-addition checkbox.
			if (OldPostingNo != NewPostingNo  && !chkPlanAddition.Checked)
			{
				CustomValidatePlanAddition1.IsValid = false;
			}
			else
			{
				CustomValidatePlanAddition1.IsValid = true;
			}

			if (OldPostingNo > NewPostingNo)
			{
				CustomValidatePlanAddition2.ErrorMessage = "Invalid entry - " + NewPostingNo.ToString() + " cannot be smaller than Total Postings Purchased.";
				CustomValidatePlanAddition2.IsValid = false;
			}
			else
			{
				CustomValidatePlanAddition2.IsValid = true;
			}

			// The custom validator results set above take part in Page.IsValid alongside the
			// page's other validators.
			if (this.Page.IsValid)
			{

				// Starts from a fresh Company carrying only the deleted flag; every other field is
				// filled from the form inside UpdateCompanyInformationfromGUI.
				Company company = new Company();
				company.IsDeleted = txtIsDeleted.Value=="1";

				int result = UpdateCompanyInformationfromGUI(company);

				if ( result == ERROR )
				{
					return ;
				}

				//Now insert values to Post Status table
				if (OldPostingNo < NewPostingNo)
				{
					// Only an increase is logged; an equal count logs nothing, and a decrease
					// never reaches here because it made the page invalid.
					PostingStatus postingstatus = new PostingStatus();
					postingstatus.CompanySid = Convert.ToInt32(Session["companySid"].ToString());
					// Requires an AdminUser object in session; if it is missing, the name lookup
					// throws and the handler does not catch it.
					CompanyUsers adminUser=(CompanyUsers)Session["AdminUser"];
					postingstatus.UserName = "Admin: " + adminUser.FirstName + " " + adminUser.LastName;
					// The purchase is the difference, so old 10 and new 15 records 5 postings.
					postingstatus.PlanPurchase =NewPostingNo-OldPostingNo;//No of Postings (newVal-oldVal).
					CompanyDBUtil.insertPostingStatus(postingstatus,1);
				}
			}
			// Validity is checked again because the upload methods called during the save can mark
			// validators invalid after the first check.
			if(this.Page.IsValid)
			{
				lblMessage.Text = this.GetLocalResourceObject("Updatesuccessful.Text").ToString();
			}
		}

        /// <summary>
        /// Checks the form's text boxes in a fixed order and stops at the first failure, writing a
        /// field-specific message to errormessage and returning false. English fields must be ASCII
        /// only and Chinese fields may hold only CJK ideographs; empty fields pass both checks.
        /// </summary>
        public bool matchInput(string lingo) 
        
        {

            string oregularExpressionpattern = @"^[\x00-\x7f]+$";
            // Matches zero or more characters in the 0x00 to 0x7F range, so an empty English field
            // passes.
            string oregularExp= @"^[\x00-\x7f]*$";
            
            string zregularExp =@"([\u4e00-\u9fa5])|(^$)";
            
            // Matches zero or more characters from U+4E00 to U+9FA5 and nothing else, so a Chinese
            // field holding a digit, space or any punctuation fails.
            string zregularExpZhCn = @"^[\u4e00-\u9fa5]*$";
            
            string zregularExpZhCnOnly = @"^[\u4e00-\u9fa5]+$";


           
            bool result = true;

            // English-language fields are checked first; a failure here means the Chinese fields
            // are not checked at all on this attempt.
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtCompanyname.Text.ToString(), oregularExp))
            {
                errormessage.Text = "公司名称[英文]一项包含非英文字符";
                result = false;
                return result;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtAddress.Text.ToString(), oregularExp))
            {
                errormessage.Text = "地址[英文]一项包含非英文字符";
                result = false;
                return result;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtAddress1.Text.ToString(), oregularExp))
            {
                errormessage.Text = "地址[英文]一项包含非英文字符";
                result = false;
                return result;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtAddress2.Text.ToString(), oregularExp))
            {
                errormessage.Text = "地址[英文]一项包含非英文字符";
                result = false;
                return result;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtBlindAdName.Text.ToString(), oregularExp))
            {
                errormessage.Text = "使用匿名广告时的公司名称 [英文]一项包含非英文字符";
                result = false;
                return result;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtFirstName.Text.ToString(), oregularExp))
            {
                errormessage.Text = "姓名[英文]一项包含非英文字符";
                result = false;
                return result;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtMiddleName.Text.ToString(), oregularExp))
            {
                errormessage.Text = "姓名[英文]一项包含非英文字符";
                result = false;
                return result;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtLastName.Text.ToString(), oregularExp))
            {
                errormessage.Text = "姓名[英文]一项包含非英文字符";
                result = false;
                return result;
            }
            // Chinese-language fields follow, each needing only characters in the CJK range or
            // nothing.
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtCompanynameZhCn.Text.ToString(), zregularExpZhCn))
            {
                errormessage.Text = "公司名称一项包含非英文字符";
                result = false;
                return result;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtAddressZhCn.Text.ToString(), zregularExpZhCn))
            {
                errormessage.Text = "地址一项包含非英文字符";
                result = false;
                return result;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtAddress1ZhCn.Text.ToString(), zregularExpZhCn))
            {
                errormessage.Text = "地址一项包含非英文字符";
                result = false;
                return result;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtAddress2ZhCn.Text.ToString(), zregularExpZhCn))
            {
                errormessage.Text = "地址一项包含非英文字符";
                result = false;
                return result;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtBlindAdNameZhCn.Text.ToString(), zregularExpZhCn))
            {
                errormessage.Text = "使用匿名广告时的公司名称一项包含非英文字符";
                result = false;
                return result;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtFirstNameZhCn.Text.ToString(), zregularExpZhCn))
            {
                errormessage.Text = "姓名一项包含非英文字符";
                result = false;
                return result;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtLastNameZhCn.Text.ToString(), zregularExpZhCn))
            {
                errormessage.Text = "姓名一项包含非英文字符";
                result = false;
                return result;
            }
            return result;

        }

        /// <summary>
        /// Fills the given Company from the form and writes it to the database, returning OK (0) or
        /// ERROR (1). A character-set failure, a rejected logo or mini logo, or any exception
        /// yields ERROR. Nothing is saved when Sid is not positive or when a validator became
        /// invalid during the uploads.
        /// </summary>
        private int UpdateCompanyInformationfromGUI(Company company)
        {
            // A null company counts as success without touching the database.
            if (company == null)
                return OK;

            bool chekerror = true;
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
            // On false, matchInput has already put the reason in errormessage, so this method just
            // returns ERROR.
            chekerror = matchInput(lingo);
            if (chekerror == true)
            {
                try
                {

                    

                    // Throws when the session has no company id; the catch below then reports the
                    // error and returns ERROR.
                    company.Sid = Convert.ToInt32 (Session["companySid"].ToString());

                    // A zero or negative id skips everything below and falls through to return OK.
                    if (company.Sid > 0)
                    {







                        company.Address1 = this.txtAddress.Text;

                        company.Address2 = this.txtAddress1.Text;
                        company.Address3 = this.txtAddress2.Text;
                        company.City = this.txtCity.Text;
                        company.ZipCode = this.txtZip.Text;
                        // Both dropdowns must hold integer values; an empty selection makes
                        // Convert.ToInt32 throw, which ends in ERROR.
                        company.ProvinceSid = (Convert.ToInt32(this.cmbStates.SelectedValue));

                        company.CountrySid = (Convert.ToInt32(this.cmbCountry.SelectedValue));
                        company.Description = this.txtCompanyDescription.Text ;

                        company.Address1ZhCn = this.txtAddressZhCn.Text;

                        company.Address2ZhCn = this.txtAddress1ZhCn.Text;
                        company.Address3ZhCn = this.txtAddress2ZhCn.Text;

                        company.DescriptionZhCn = this.txtCompanyDescriptionZhCn.Text ;

                        // Logo processing runs only when a file path was posted; otherwise
                        // company.Logo is not assigned here.
                        if (txtLogo.Value.Length > 0)
                        {
                            byte[] arrBytes  =  UploadFile();


                            // UploadFile returns null after showing its own message or marking
                            // IncorrectSpecs invalid, so a rejected logo stops the whole update.
                            if (arrBytes == null)
                            {
                                return ERROR ;

                            }

                            company.Logo = arrBytes ;
                        }


                        if (txtMiniLogo.Value.Length > 0)
                        {
                            byte[] arrBytes  =  this.UploadMiniFile();

                            // A rejected mini logo also stops the update, as with the main logo.
                            if (arrBytes == null)
                            {
                                return ERROR ;

                            }

                            company.MiniLogo = arrBytes ;
                        }

                        // Reads IsApplyFlash on the object as passed in, since chkFlash is copied
                        // onto it only further down.
                        if (company.IsApplyFlash == false)
                        {
                            txtFlash.Disabled = true ;
                        }

                        if (txtFlash.Value.Length > 0)
                        {
                            byte[] arrBytes  =  this.UploadFlashFile();


                            // Unlike the two logos, a rejected flash image does not return ERROR;
                            // it leaves FlashImage unset and may have marked IncorrectFlashSpecs
                            // invalid.
                            if (arrBytes != null)
                            {
                                company.FlashImage = arrBytes;

                            }


                        }



                        // The upload methods can mark custom validators invalid, so validity is
                        // checked again; when false, none of the fields below are set and no
                        // database write occurs, yet the method still returns OK.
                        if (this.Page.IsValid )
                        {
                            company.Division = this.txtDivision.Text;
                            company.Fax1Countrycode = this.txtFax1.Text;
                            company.Fax2Areacode = this.txtFax2.Text;
                            company.Fax3Fax = this.txtFax3.Text;

                            company.Name = this.txtCompanyname.Text;
                            company.NameZhCn = this.txtCompanynameZhCn.Text;

                            company.Phone1Countrycode = this.txtPh1.Text;
                            company.Phone2Areacode = this.txtPh2.Text;
                            company.Phone3Phone = this.txtPh3.Text;
                            company.PhoneExt = this.txtExt.Text;

                            // Each option value is narrowed to a byte; a value outside 0 to 255 or
                            // a non-number throws and ends in ERROR.
                            company.Size = Convert.ToByte(this.rdoListComSize.SelectedItem.Value)  ;
                            company.Stage = Convert.ToByte(this.rdoListOrganizStage.SelectedItem.Value)  ;
                            company.Style = Convert.ToByte(this.rdoListOrganizStyle.SelectedItem.Value)  ;
                            company.Coverage = Convert.ToByte(this.rdoListCoverage.SelectedItem.Value)  ;
                            company.TypeOfIndustry = Convert.ToByte(this.rdoListIndustryType.SelectedItem.Value)  ;

                            company.MobilePhone = this.txtMob.Text ;
                            company.RegNo = this.txtRegNo.Text ;
                            // Already known to parse, because btnUpdate_Click returned early on a
                            // non-numeric count.
                            company.PostingNo =  int.Parse(txtPostingNo.Text );

                            company.Website = this.txtWebsite.Text ;

                            company.PositionTitle = this.txtPositionTitle.Text ;
                            company.ContactEmail = this.txtEmail.Text ;
                            // ContactName is taken from the first-name box, mirroring how
                            // PopulateCompanyInformation fills that box.
                            company.ContactName = this.txtFirstName.Text  ;

                            company.MiddleName = this.txtMiddleName.Text ;
                            company.LastName =this.txtLastName.Text  ;


                            company.BlindAdName =  Convert.ToString (this.txtBlindAdName.Text ) ;


                            company.ContactNameZhCn = this.txtFirstNameZhCn.Text  ;

                            company.MiddleNameZhCn = this.txtMiddleNameZhCn.Text ;
                            company.LastNameZhCn =this.txtLastNameZhCn.Text  ;


                            company.BlindAdNameZhCn =  Convert.ToString (this.txtBlindAdNameZhCn.Text ) ;

                            company.IsApplyBold = chkBold.Checked;
                            company.IsApplyColor = chkColor.Checked;
                            company.IsApplyAvator = chkAvator.Checked ;
                            company.IsApplyFlash = chkFlash.Checked ;


                            string updateLingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
                            
                            // Two writes per save: the full record with the current language
                            // resource, then the display flags and flash image; FlashImage is only
                            // set above when a GIF was accepted.
                            BrilaBex.DBUtils.CompanyDBUtil.UpdateCompany(company, updateLingo) ;
                            BrilaBex.DBUtils.CompanyDBUtil.UpdateCompanyBoldColor(company.Sid , chkBold.Checked , chkColor.Checked ,chkAvator.Checked, company.IsApplyFlash, company.FlashImage ) ;

                        }

                    }
                }// End try block
                catch (System.Exception e)
                {
                    // The error goes to the shared handler and not to lblException, so the user
                    // sees no message from this path.
                    BrilaBex.CommonClasses.ErrorHandler.HandleError(e);
                    return ERROR;
                } // End Catch Block
            }
            else
            {
                return ERROR;
            }

            return OK;

        }// End UpdateCompanyInformationfromGUI Method


        /// <summary>
        /// Validates and stores the second uploaded file as the mini logo: a JPEG of at most 5120
        /// bytes and at most 50 pixels wide. It returns the serialized bitmap, or null after
        /// showing a message or marking IncorrectMiniSpecs invalid. An accepted file is also saved
        /// to disk.
        /// </summary>
        public byte[] UploadMiniFile()
        {
            System.Web.HttpPostedFile myFile = Request.Files.Get(1);
            // 5 * 1024 = 5120 bytes, so a 5200-byte JPEG is rejected with the MiniLogoSize
            // message.
            int fileSize = 5*1024;
            // Only the image/jpeg and image/pjpeg content types are allowed; the type is the one
            // the browser reported.
            if (myFile.ContentType !="image/pjpeg" && myFile.ContentType !="image/jpeg")
            {
                this.lblException.Text = this.GetLocalResourceObject("Pleaseupload.Text").ToString();
                return null ;
            }
            else if (myFile.ContentLength >fileSize)
            {
                this.lblException.Text = this.GetLocalResourceObject("MiniLogoSize.Text").ToString();
                return null ;
            }
            else
            {
                // Repeats the type and size checks and adds a non-empty file name; an empty name
                // marks IncorrectMiniSpecs invalid and returns null.
                if ( myFile.FileName.Length > 0  &&  myFile.ContentLength <= fileSize && (myFile.ContentType =="image/pjpeg" || myFile.ContentType =="image/jpeg"))
                {
                    try
                    {
                        // A file that is not a readable image throws here and is reported through
                        // the catch.
                        this.companyMiniLogo = new System.Drawing.Bitmap(myFile.InputStream);

                        // Only width is limited; a 40 by 200 image passes, while a 60 by 40 image
                        // marks the validator invalid and falls through to return null.
                        if (this.companyMiniLogo.Width > 50)
                        {

                            this.IncorrectMiniSpecs.IsValid =false;
                        }
                        else
                        {
                            byte[]  arrBytes ;

                            arrBytes = SerializationHelper.ObjectToByteArray(this.companyMiniLogo);


                            // Feeds the CompanyMiniLogo getter on later requests.
                            Session["companyMiniLogo"] = this.companyMiniLogo ;

                            
                            //Upload the Original Logo to the server also
                            string LongNm = "\\50w_" + Session["companySid"].ToString() ;
                            
                            string PhyPath = System.Configuration.ConfigurationManager.AppSettings["CompanyImagePath"] ;

                            // For company 42 this is the configured CompanyImagePath followed by
                            // "\50w_42.jpg"; the same company's earlier file is overwritten.
                            String savePath = PhyPath + LongNm + ".jpg";

                            // Saves the bytes as uploaded, not the re-encoded bitmap.
                            myFile.SaveAs(savePath);

                            return arrBytes ;
                        }
                    }
                    catch(Exception e)
                    {
                        // Prefers the inner exception's message when one exists.
                        this.lblException.Text = e.InnerException != null ? e.InnerException.Message : e.Message ;
                        return null ;
                    }
                }
                else 
                {
                    this.IncorrectMiniSpecs.IsValid =false;
                }
                // Reached when the image was too wide or the file name was empty, after the
                // validator was marked invalid.
                return null;
            }
        }





        /// <summary>
        /// Validates and stores the first uploaded file as the main logo: a JPEG of at most 10240
        /// bytes and no larger than 120 by 120 pixels. It returns the serialized bitmap or null.
        /// Unlike the other two upload methods, it writes no copy to disk.
        /// </summary>
        public byte[] UploadFile()
        {
            System.Web.HttpPostedFile myFile = Request.Files.Get(0);
            // 10 * 1024 = 10240 bytes.
            int fileSize = 10*1024;
            if (myFile.ContentType !="image/pjpeg" && myFile.ContentType !="image/jpeg")
            {
                this.lblException.Text = this.GetLocalResourceObject("Pleaseupload.Text").ToString();
                return null ;
            }
            else if (myFile.ContentLength >fileSize)
            {
                this.lblException.Text = this.GetLocalResourceObject("LogoSize.Text").ToString();
                return null ;
            }
            else
            {



                if ( myFile.FileName.Length > 0  &&  myFile.ContentLength <= fileSize && (myFile.ContentType =="image/pjpeg" || myFile.ContentType =="image/jpeg"))
                {
                    try
                    {

                        this.companyLogo = new System.Drawing.Bitmap(myFile.InputStream);


                        // Both dimensions are limited, so 130 by 100 fails, while 120 by 120
                        // passes.
                        if (this.companyLogo.Width > 120 || this.companyLogo.Height > 120 )
                        {

                            this.IncorrectSpecs.IsValid =false;
                        }
                        else
                        {

                            byte[]  arrBytes ;

                            arrBytes = SerializationHelper.ObjectToByteArray(this.companyLogo);


                            // Feeds the CompanyLogo getter; Page_Load clears this key on the next
                            // first load.
                            Session["companyLogo"] = this.companyLogo ;


                            return arrBytes ;
                        }
                    }
                    catch(Exception e)
                    {
                        this.lblException.Text = e.InnerException != null ? e.InnerException.Message : e.Message ;
                        return null ;
                    }
                }
                else 
                {
                    // An empty file name marks the logo validator invalid and the method returns
                    // null.
                    this.IncorrectSpecs.IsValid =false;
                }
                return null;
            }
        }


        /// <summary>
        /// Validates and stores the third uploaded file as the flash image: a GIF under the size
        /// limits, no larger than 150 by 150 pixels. It returns the serialized bitmap, or null
        /// after marking IncorrectFlashSpecs invalid or showing a message. An accepted file is also
        /// saved to disk as a GIF.
        /// </summary>
        public byte[] UploadFlashFile()
        {
            System.Web.HttpPostedFile myFile = Request.Files.Get(2);
            int fileSize = 10*1024;
            // A wrong type marks the validator invalid instead of writing to lblException as the
            // JPEG uploads do.
            if (myFile.ContentType !="image/gif")
            {
                this.IncorrectFlashSpecs.IsValid =false;
                return null ;
            }
            else if (myFile.ContentLength >fileSize)
            {
                this.lblException.Text = this.GetLocalResourceObject("FlashLogo.Text").ToString();
                return null ;
            }
            else
            {
                // This check uses 10000 bytes, while the one above uses 10240; a 10100-byte GIF
                // passes the first, fails here and marks IncorrectFlashSpecs invalid.
                if ( myFile.FileName.Length > 0  &&  myFile.ContentLength <= 10000 && (myFile.ContentType =="image/gif"))
                {
                    try
                    {

                        this.companyFlash = new System.Drawing.Bitmap(myFile.InputStream);


                        // Both sides may be at most 150 pixels, so 150 by 150 passes and 151 by 10
                        // fails.
                        if (this.companyFlash.Width <= 150 && this.companyFlash.Height <= 150 )
                         {

                            byte[]  arrBytes ;

                            arrBytes = SerializationHelper.ObjectToByteArray(this.companyFlash);

                            // Kept in session under companyFlash; no property in this control
                            // reads it back.
                            Session["companyFlash"] = this.companyFlash ;

                           

                            //Upload the Original Logo to the server also
                            string LongNm = "\\50f_" + Session["companySid"].ToString() ;
                            
                            string PhyPath = System.Configuration.ConfigurationManager.AppSettings["CompanyImagePath"] ; 

                            // For company 42 this is the configured CompanyImagePath followed by
                            // "\50f_42.gif", overwritten on each accepted upload.
                            String savePath = PhyPath + LongNm + ".gif";

                            myFile.SaveAs(savePath);

                            return arrBytes ;

                        }
                        else
                        {
                            // An oversized image only marks the validator invalid and falls
                            // through to return null below.
                            this.IncorrectFlashSpecs.IsValid =false;
                        }
                    }
                    catch(Exception e)
                    {
                        this.lblException.Text = e.InnerException != null ? e.InnerException.Message : e.Message ;
                        return null ;
                    }
                }
                else 
                {
                    this.IncorrectFlashSpecs.IsValid =false;
                }
                // Reached after a size or file-name failure here or a dimension failure above,
                // once the validator has been marked invalid.
                return null;
            }
        }
    }
}
