/*
 * Registers a company and its first user in the second step of an admin flow. On the first
 * request, Page_Load copies step 1's values from Context.Items into view state, because they exist
 * only for that request. Country, province, phone, fax, description and logo are read from Session
 * instead. On Create, the page checks validity and the e-mail, inserts the company, updates it
 * with the remaining fields, then inserts a user linked by the new company Sid.
 */
namespace UI.Admin.CompanyRegistration
{
	using System;
	using System.Web.UI.WebControls;
	using Brilabex.Admin.Biz.Entity;
	using BrilaBex.DBUtils;

	/// <summary>
	/// Step 2 of the admin's company registration: NewRegistration hands the company on in
	/// Context.Items and Session; this page takes the company's first user and stores both.
	/// </summary>
	public class CreateCompanyUser : System.Web.UI.Page
	{
		/// <summary>
		/// The click reads only companyname, division, address, address1, address2, city and
		/// zipcode from these.
		/// </summary>
		static readonly string[] ItemKeys = { "companyname", "division", "address", "address1", "address2", "city", "country", "state", "zipcode", "phone", "fax" };

		protected TextBox txtFName;
		protected TextBox txtMname;
		protected TextBox txtLname;
		protected TextBox txtEmail;
		protected TextBox txtPassword;
		protected TextBox txtConfirmpass;
		protected Button btnCreate;
		protected Label lblMessage;
		protected Label lblException;

		override protected void OnInit(EventArgs e)
		{
			this.Load += new EventHandler(this.Page_Load);
			this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
			base.OnInit(e);
		}

		/// <summary>The values of step 1 live only in the transferred request: they are kept in the view state.</summary>
		private void Page_Load(object sender, EventArgs e)
		{
			// Runs only on the first request; on postbacks the values come back from view state. A
			// missing key is stored as "" because Convert.ToString(null) returns "".
			if (!IsPostBack)
				foreach (string key in ItemKeys) ViewState[key] = Convert.ToString(Context.Items[key]);
		}

		/// <summary>A value handed on by step 1.</summary>
		protected string Item(string key)
		{
			// A key that was never stored gives "".
			return Convert.ToString(ViewState[key]);
		}

		/// <summary>A list's chosen id as step 1 keeps it (SqlInt32); 0 when none.</summary>
		static int ListSid(object id)
		{
			// Gives 0 for anything other than a boxed, non-null SqlInt32, including a missing
			// session entry.
			return id is System.Data.SqlTypes.SqlInt32 sid && !sid.IsNull ? sid.Value : 0;
		}

		private void btnCreate_Click(object sender, EventArgs e)
		{
			if (!Page.IsValid) return;
			// A false result means the e-mail is already registered, and the page stops with a
			// message.
			if (!CompanyDBUtil.CheckDuplicateEmail(txtEmail.Text.Trim()))
			{
				lblException.Text = "This e-mail is already registered.";
				return;
			}
			// The same lingo becomes the company's and the user's mail language and is passed to
			// UpdateCompany.
			string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
			Company company = new Company();
			company.Status = Company.STATUS_NEW;
			company.Name = Item("companyname");
			company.Division = Item("division");
			// The keys shift by one: "address" fills Address1, "address1" fills Address2 and
			// "address2" fills Address3.
			company.Address1 = Item("address");
			company.Address2 = Item("address1");
			company.Address3 = Item("address2");
			company.City = Item("city");
			company.ZipCode = Item("zipcode");
			company.CountrySid = ListSid(Session["countrySid"]);
			company.ProvinceSid = ListSid(Session["provinceSid"]);
			company.Description = Convert.ToString(Session["CompanyDescription"]);
			// Null when the session holds no byte array.
			company.Logo = Session["COMPANY_LOGO"] as byte[];
			company.Phone1Countrycode = Convert.ToString(Session["phone1"]);
			company.Phone2Areacode = Convert.ToString(Session["phone2"]);
			company.Phone3Phone = Convert.ToString(Session["phone3"]);
			company.PhoneExt = Convert.ToString(Session["ext"]);
			company.Fax1Countrycode = Convert.ToString(Session["fax1"]);
			company.Fax2Areacode = Convert.ToString(Session["fax2"]);
			company.Fax3Fax = Convert.ToString(Session["fax3"]);
			company.ContactEmail = txtEmail.Text.Trim();
			company.ContactName = txtFName.Text.Trim();
			company.MiddleName = txtMname.Text.Trim();
			company.LastName = txtLname.Text.Trim();
			company.IsDeleted = true;
			company.Date = DateTime.Now;
			company.MailLanguage = lingo;
			// The returned Sid must be set before UpdateCompany and before the user is linked to
			// it.
			company.Sid = CompanyDBUtil.InsertTempCompany(company);
			CompanyDBUtil.UpdateCompany(company, lingo); // the values InsertTempCompany has no column for: division, city, country, fax, logo ...

			CompanyUsers user = new CompanyUsers();
			user.CompanySid = company.Sid;
			user.EmailAddress = company.ContactEmail;
			user.FirstName = company.ContactName;
			user.MiddleName = company.MiddleName;
			user.LastName = company.LastName;
			user.Password = BrilaBex.DES.EncryptService.Encrypt(txtPassword.Text.Trim());
			user.UserType = "3";
			user.IsAdmin = false;
			user.MailLanguage = lingo;
			CompanyDBUtil.InsertCompanyUser2(user);
			lblException.Text = "";
			// Both values are HTML-encoded because they come from user input and go into label
			// markup.
			lblMessage.Text = string.Format("Company {0} and its user {1} have been stored.", Server.HtmlEncode(company.Name), Server.HtmlEncode(user.EmailAddress));
		}
	}
}
