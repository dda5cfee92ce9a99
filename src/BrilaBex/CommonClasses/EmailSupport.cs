using System;
using System.Configuration;
using System.Net;
using System.Net.Mail;

namespace BrilaBexExceptionHandler
{
	/// <summary>
	/// Mails an unhandled exception with its debug details to support (appSettings mailTo2) through
	/// the given SMTP server.
	/// </summary>
	public class EmailSupport
	{
		private string smtpServer;
		private string user;
		private string password;

		public EmailSupport(string smtpServer)
		{
			this.smtpServer = smtpServer;
		}

		public void SetUserPassword(string user, string password)
		{
			this.user = user;
			this.password = password;
		}

		public void SendEmail(Exception exception, string debugString)
		{
			SmtpClient client = new SmtpClient(smtpServer, Convert.ToInt32(ConfigurationManager.AppSettings["smtpPort"]));
			if (user != null)
				client.Credentials = new NetworkCredential(user, password);
			client.Send(user, ConfigurationManager.AppSettings["mailTo2"], "BrilaBex error: " + exception.Message, debugString + "\n" + exception);
		}
	}
}
