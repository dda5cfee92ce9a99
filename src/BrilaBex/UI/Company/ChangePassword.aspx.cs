/*
 * Lets a signed-in company user replace their password. On postback, validatePassword's server
 * check looks up the session's "COMPANY" user by email address and the typed old password, and
 * fails the page when no user matches. btnSave_Click acts only when every validator on the page
 * has passed: it encrypts the trimmed new password and stores it against that user's Sid, then
 * shows the message label. Cancel goes to AccountInformation.aspx without saving anything.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;

using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using BrilaBex.DES;

namespace BrilaBex.UI.Company
{
	/// <summary>
	/// Summary description for ChangePassword.
	/// </summary>
	public class ChangePassword : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputText oldPassword;
		protected System.Web.UI.HtmlControls.HtmlInputPassword newPassword1;
		protected System.Web.UI.HtmlControls.HtmlInputPassword newPassword2;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.CustomValidator validatePassword;
		protected System.Web.UI.WebControls.CompareValidator comparePassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator requiredOldPassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator requiredNewPassword;
		protected System.Web.UI.WebControls.RegularExpressionValidator validateLength;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Label message;

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);
			this.validatePassword.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.validatePassword_ServerValidate);

		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
		  // The label is hidden on every load, so it can only become visible later in the same
		  // request, after a successful save.
		  message.Visible = false;
			string script="var msg=document.getElementById('message');msg.visible=true;";
			btnSave.Attributes.Add("onsubmit",script);
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
      try
      {
        // IsValid includes the result of validatePassword_ServerValidate, because ASP.NET runs
        // server validation for a validating button before its Click handler.
        if (Page.IsValid)
        {
          // This assumes a "COMPANY" item is in the session. If it is missing, reading user.Sid
          // throws, and the catch passes the exception to ErrorHandler.
          Brilabex.Admin.Biz.Entity.CompanyUsers user = (Brilabex.Admin.Biz.Entity.CompanyUsers)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);

          string password = newPassword1.Value.Trim();

          // Only the encrypted form of the new password is sent to the database.
          password = EncryptService.Encrypt(password);


          CompanyDBUtil.UpdateCompanyUserPassword(user.Sid, password);

          message.Visible = true;
        }
        else
          message.Visible = false;
      }
      catch (System.Exception ex)
      {
        ErrorHandler.HandleError(ex);
      }
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("AccountInformation.aspx");
		}

		private void validatePassword_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			string oldPasswordEncrypt=oldPassword.Value.Trim();
			// An empty old password passes this check without any database lookup.
			if (oldPasswordEncrypt=="")
			{
				args.IsValid=true;
			}
			else
			{
				oldPasswordEncrypt = EncryptService.Encrypt(oldPasswordEncrypt);
					
				Brilabex.Admin.Biz.Entity.CompanyUsers user = (Brilabex.Admin.Biz.Entity.CompanyUsers)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
				// A null result means no user matches this email address and old password.
				// args.IsValid starts as true, so it changes only here.
				Brilabex.Admin.Biz.Entity.CompanyUsers userSub = CompanyDBUtil.RetrieveCompanySid(user.EmailAddress, oldPassword.Value);
				if (userSub==null)
				{
					args.IsValid=false;
				}
			}
			
		}
	}
}
