/*
 * Looks up a company user's stored password by login email, decrypts it and emails it in the
 * user's mail language. The label then shows either the email-sent message or the no-record
 * message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.DBUtils;

namespace UI.Company
{
	/// <summary>
	/// Summary description for RetrieveCompanyPassword.
	/// </summary>
	public class RetrieveCompanyPassword : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblMsg;
		protected System.Web.UI.WebControls.TextBox txtLoginEmail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Button btnSubmit;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
		}

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			lblMsg.Text = "";
			// A null or empty result means no account matches the email address, which leads to
			// the no-record message.
			string objCompanyPassword = CompanyDBUtil.RetrieveCompanyPassword(txtLoginEmail.Text);
			string maillanguage = string.Empty;
			// The mail language is read with a parameterized query on the same email address; when
			// no row is found, it stays empty.
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.AppSettings["ConnectionString"].ToString()))
			{
				string strSql = "SELECT mailLanguage FROM CompanyUsers " +
					" WHERE emailAddress=@emailAddress";
				DataSet ds = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteDataset(conn, CommandType.Text, strSql, new System.Data.SqlClient.SqlParameter("@emailAddress", txtLoginEmail.Text));
				if (ds.Tables[0].Rows.Count > 0)
				{
					maillanguage = ds.Tables[0].Rows[0]["mailLanguage"].ToString();
				}
			}

			if (objCompanyPassword != null && objCompanyPassword.Length > 0)
			{
                if (maillanguage != "" || maillanguage != null)
                {
                    // The password is stored encrypted and is decrypted here before it is emailed.
                    objCompanyPassword = BrilaBex.DES.EncryptService.Decrypt(objCompanyPassword);
                    SendMail(txtLoginEmail.Text, objCompanyPassword.ToString(), maillanguage);
                    lblMsg.Text = GetLocalResourceObject("Emailwith.text").ToString();
                }
            }
			else
			{
				lblMsg.Text = GetLocalResourceObject("yourrecord.text").ToString();
			}
			return;
		}

		/// <summary>
		/// Picks the zh-CN template for "zh-CN" and the default template for any other language,
		/// then mails it with a landing-page link. Errors are logged and swallowed, so the caller
		/// still shows the sent message.
		/// </summary>
		private void SendMail(string userName, string password, string maillanguage)
		{
			try
			{
				Brilabex.Admin.Biz.Entity.MailMessages mailMessages = null;

				object dictValue = null;
				if (maillanguage == "zh-CN")
				{
					dictValue = Global.MailMessages["PasswordRecovery_zh_CN"];
				}
				else
				{
					dictValue = Global.MailMessages["PasswordRecovery"];
				}
	
				if (null != dictValue)
				{
					mailMessages = (Brilabex.Admin.Biz.Entity.MailMessages)dictValue;
				}

				if (null != mailMessages)
				{
					// The link carries Lingo=zh-CN or Lingo=en-US to match the template that was
					// chosen.
					string strURL = System.Configuration.ConfigurationManager.AppSettings["SiteURL"].ToString() + "/en/ui/landingpage.aspx";
					if (maillanguage == "zh-CN")
					{
						strURL += "?Lingo=zh-CN";
					}
					else
					{
						strURL += "?Lingo=en-US";
					}
					string body = BrilaBex.CommonClasses.GeneralUtil.CreatePasswordRecoveryEmail(mailMessages.MailMessage, userName, password, strURL);

					BrilaBex.CommonClasses.Email.SendHtmlMail(userName, mailMessages.MailSubject, body);
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {    
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
