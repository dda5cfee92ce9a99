/*
 * Password recovery page. On submit it fetches the candidate's password by e-mail address through
 * CandidateDBUtil and reads the candidate's mail language from the Candidate table. When a
 * password was found, it e-mails the password in a localized HTML message and shows a
 * confirmation; otherwise it shows a no-record message. SendMail picks the template and the
 * landing-page language from the mail language.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using Microsoft.ApplicationBlocks.Data;

using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;

namespace UI.Candidate
{
	/// <summary>
	/// Summary description for RetrieveCandidatePassword.
	/// </summary>
	public class RetrieveCandidatePassword : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtLoginEmail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Label lblMsg;
	
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{				InitializeComponent();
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

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{		
			lblMsg.Text="";
			// A null or empty result is treated as no matching account.
			string password= CandidateDBUtil.RetrieveCandidatePassword(txtLoginEmail.Text);
			string mailLanguage= string.Empty;
			string connectionString =System.Configuration.ConfigurationManager.AppSettings["ConnectionString"].ToString();					
			using(SqlConnection conn = new SqlConnection(connectionString))
			{
				string strSelect = "SELECT mailLanguage FROM Candidate "+
					 " WHERE emailAddress=@emailAddress";
				
				DataSet ds = SqlHelper.ExecuteDataset(conn, CommandType.Text, strSelect, new SqlParameter("@emailAddress", txtLoginEmail.Text));
				// Only the first matching row is read; with no row, mailLanguage stays empty,
				// which later selects the default template and the en-US link.
				if(ds.Tables[0].Rows.Count > 0)
				{
					mailLanguage=ds.Tables[0].Rows[0]["mailLanguage"].ToString();
				}
			}

			if(password!= null && password.Length > 0) 
			{
				if (mailLanguage != "" || mailLanguage != null)
				{
					SendMail(txtLoginEmail.Text, password.ToString(),mailLanguage.ToString());
					// The confirmation is shown once SendMail returns, even if SendMail logged an
					// error and sent nothing.
					lblMsg.Text=GetLocalResourceObject("Emailwith.text").ToString();
				}

			}
			else
			{
				lblMsg.Text=GetLocalResourceObject("yourrecord.text").ToString();
			}																			
			
		}

		private void SendMail(string userName, string password,string maillanguage)
		{
			try
			{
				MailMessages objMailMsg = null;
				object objMsg = null;

				// Pick mail messages based on the candidate's mail language
                if (maillanguage == "zh-CN")
                {
                    // Only the exact value "zh-CN" selects the Chinese template; any other value,
                    // empty included, uses PasswordRecovery.
                    objMsg = Global.MailMessages["PasswordRecovery_zh_CN"];
                }
                else
                {
                    objMsg = Global.MailMessages["PasswordRecovery"];
                }

				// Perform the following only if the retrieved object is valid
				if(null != objMsg)
				{
					// A missing template key leaves objMailMsg null, so no mail is sent and no
					// error is raised.
					objMailMsg = (MailMessages)objMsg;
				}

				// Perform the following only if the mail message instance is valid
				if(null != objMailMsg)
				{
					// The link is SiteURL plus "/en/ui/landingpage.aspx" and a Lingo query value,
					// either zh-CN or en-US.
					string link = ConfigurationManager.AppSettings["SiteURL"].ToString() + "/en/ui/landingpage.aspx";
					if(maillanguage == "zh-CN")
					{
						link += "?Lingo=zh-CN";
					}
					else
					{
						link += "?Lingo=en-US";
					}

					string strContent=BrilaBex.CommonClasses.GeneralUtil.CreatePasswordRecoveryEmail(objMailMsg.MailMessage, userName, password, link);


					// Send the HTML formatted mail
					BrilaBex.CommonClasses.Email.SendHtmlMail(userName, objMailMsg.MailSubject, strContent);
				}
			}
			catch(Exception ex)
			{
				// Errors are logged and not rethrown, so the caller cannot tell a failed send from
				// a successful one.
				ErrorHandler.HandleError(ex);
			}
		}
	}
}
