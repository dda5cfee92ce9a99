/*
 * A form page that adds a user to the company stored in the session. On first load the user type
 * list is bound from the database. The button handler runs AddUser, which fills the insert
 * procedure's parameters from the text boxes, encrypts the password and executes the procedure.
 * EditUser fills the matching update procedure the same way but sets no company Sid. Failures are
 * shown in lblException rather than rethrown, and success in lblMessage.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Framework.DataClasses.Parameters;
using Brilabex.Admin.Framework.DataClasses.StoredProcedures;

namespace UI.Company
{
	public class CreateCompanyUser : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Localize resources1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected BrilaBex.UI.Templates.Template_Top Template_Top1;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Label lblException;
		protected System.Web.UI.WebControls.TextBox txtFName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox txtMname;
		protected System.Web.UI.WebControls.TextBox txtLname;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator7;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.TextBox txtConfirmpass;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.CheckBox chkAdmin;
		protected System.Web.UI.WebControls.DropDownList ddnUserType;
		protected System.Web.UI.WebControls.Button btnUpdate;
		protected BrilaBex.UI.Templates.Template_Bottom Template_Bottom1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Binds only on first load, because rebinding on a postback would replace the items
			// and lose the user's choice.
			if (!IsPostBack) PopulateUserTypeList();
		}

		private void PopulateUserTypeList()
		{
			try
			{
				// Items show the UserType column and carry the Sid column as their value. That
				// value is later parsed as the user type id.
				ddnUserType.DataSource = BrilaBex.DBUtils.CompanyDBUtil.GetAllUserType();
				ddnUserType.DataTextField = "UserType";
				ddnUserType.DataValueField = "Sid";
				ddnUserType.DataBind();
			}
			catch (Exception ex)
			{
				lblException.Text = (ex as Exception).Message;
			}
		}
		
		protected void btnUpdate_Click(object sender, System.EventArgs e)
		{
			this.AddUser();
		}

		/// <summary>
		/// Builds and executes the update procedure from the same form fields as AddUser, without
		/// the company Sid.
		/// </summary>
		private void EditUser()
		{
			try
			{
				Brilabex.Admin.Framework.DataClasses.Parameters.spU_CompanyUsers Parameters = new Brilabex.Admin.Framework.DataClasses.Parameters.spU_CompanyUsers (true);
				Brilabex.Admin.Framework.DataClasses.StoredProcedures.spU_CompanyUsers storePN = new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spU_CompanyUsers (true);
				Parameters.SetUpConnection("");
								
				Parameters.Param_firstName = txtFName.Text;
				Parameters.Param_middleName = txtMname.Text;
				Parameters.Param_lastName = txtLname.Text;
				Parameters.Param_emailAddress = txtEmail.Text;
				// The password is stored encrypted, through the same call that AddUser uses.
				Parameters.Param_password = BrilaBex.DES.EncryptService.Encrypt(txtPassword.Text);
				// With an empty list SelectedValue is "", so Convert.ToInt32 throws a
				// FormatException; the catch below shows it.
				Parameters.Param_userType = Convert.ToInt32(ddnUserType.SelectedValue);
                Parameters.Param_isAdmin = chkAdmin.Checked;
			
				storePN.Execute(ref Parameters);
				lblMessage.Text =string.Format("User, {0}, information successfully updated.", txtFName.Text);
			}
			catch(System.Data.SqlClient.SqlException sqlE)
			{
				lblException.Text = sqlE.Message;
			}
			catch(Exception ex)
			{
				lblException.Text = ex.Message;
			}
		}

		private void AddUser()
		{
			try
			{
				Brilabex.Admin.Framework.DataClasses.Parameters.spI_CompanyUsers Parameters = new Brilabex.Admin.Framework.DataClasses.Parameters.spI_CompanyUsers(true);
				Brilabex.Admin.Framework.DataClasses.StoredProcedures.spI_CompanyUsers storePN = new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spI_CompanyUsers (true);

				// A missing "CompanyLogined" session entry throws a NullReferenceException, and a
				// non-numeric one a FormatException. Both land in the general catch, and nothing
				// is inserted.
				Parameters.Param_companySid = Convert.ToInt32((Session["CompanyLogined"]).ToString());
				Parameters.SetUpConnection("");
								
				Parameters.Param_firstName = txtFName.Text;
				Parameters.Param_middleName = txtMname.Text;
				Parameters.Param_lastName = txtLname.Text;
				Parameters.Param_emailAddress = txtEmail.Text;
				Parameters.Param_password = BrilaBex.DES.EncryptService.Encrypt(txtPassword.Text);
				Parameters.Param_userType = Convert.ToInt32(ddnUserType.SelectedValue);
                Parameters.Param_isAdmin = chkAdmin.Checked;
			
				// The procedure takes its parameter object by ref.
				storePN.Execute(ref Parameters);
				lblMessage.Text =string.Format("User, {0}, information successfully added.", txtFName.Text);
			}
			catch(System.Data.SqlClient.SqlException sqlE)
			{
				// Database errors are caught first but are displayed the same way as any other
				// exception.
				lblException.Text = sqlE.Message;
			}
			catch(Exception ex)
			{
				lblException.Text = ex.Message;
			}
		}

		
	}
}
