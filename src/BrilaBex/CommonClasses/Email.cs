/*
 * Sends HTML email in the background. The public SendHtmlMail overloads pack the recipient,
 * subject, body, Bcc and server type into an ArrayList and queue it on the ThreadPool. SendMail
 * unpacks that list on a pool thread and calls SendHtmlMail1, which builds a System.Net.Mail
 * message and sends it over SMTP. The host, port and password come from appSettings. Callers
 * return at once and never see a send result or error, because failures are caught and discarded.
 */
using System;
using System.Collections;
using System.Threading;

namespace BrilaBex.CommonClasses
{
    public class Email
    {
        public Email()
        {
        }


        /// <summary>
        /// Passing SMTP_PELBERO_ORG switches the sender account and password key; any other value,
        /// including DEFAULT_SMTP_SERVER, uses the default account.
        /// </summary>
        public const int SMTP_PELBERO_ORG = 1;
        public const int DEFAULT_SMTP_SERVER = 0;

        /// <summary>
        /// sends the email using html mail format
        /// </summary>
        /// <param name="mailTo">To</param>
        /// <param name="mailSubject">Subject</param>
        /// <param name="mailBody">Message</param>

        public static void SendHtmlMail(string mailTo, string mailSubject, string mailBody)
        {
            SendHtmlMail(mailTo, mailSubject, mailBody, DEFAULT_SMTP_SERVER);
        }

        public static void SendHtmlMail(string mailTo, string mailSubject, string mailBody, int mailServerType)
        {
            try
            {
                // The item order is the contract with SendMail: 0 recipient, 1 subject, 2 body, 3
                // Bcc (empty here), 4 server type.
                ArrayList mailInfo = new ArrayList(3);
                mailInfo.Add(mailTo);
                mailInfo.Add(mailSubject);
                mailInfo.Add(mailBody);
                mailInfo.Add(string.Empty);
                mailInfo.Add(mailServerType);


                // QueueUserWorkItem returns before the mail is sent, so this catch only covers
                // failures to queue.
                ThreadPool.QueueUserWorkItem(new WaitCallback(SendMail), mailInfo);
                return;
            }
            catch
            { }            
            
        }




        /// <summary>
        /// sends the email using html mail format with bcc
        /// </summary>
        /// <param name="mailTo">To</param>
        /// <param name="mailSubject">Subject</param>
        /// <param name="mailBody">Message</param>
        /// <param name="mailBcc">BCC</param>

        public static void SendHtmlMail(string mailTo, string mailSubject, string mailBody, string mailBcc)
        {
            SendHtmlMail(mailTo, mailSubject, mailBody, mailBcc, DEFAULT_SMTP_SERVER);
        }




        public static void SendHtmlMail(string mailTo, string mailSubject, string mailBody, string mailBcc, int mailServerType)
        {
            try
            {
                ArrayList mailInfo = new ArrayList(4);
                mailInfo.Add(mailTo);
                mailInfo.Add(mailSubject);
                mailInfo.Add(mailBody);
                mailInfo.Add(mailBcc);
                mailInfo.Add(mailServerType);


                ThreadPool.QueueUserWorkItem(new WaitCallback(SendMail), mailInfo);
                return;
            }
            catch
            { }
        }




        private static void SendMail(object mailInfo)
        {
            // A null state object is ignored rather than cast.
            if (mailInfo == null)
                return;

            ArrayList mailInfoArray = (ArrayList)mailInfo;
            string mailTo = mailInfoArray[0].ToString();
            string mailSubject = mailInfoArray[1].ToString();
            string mailBody = mailInfoArray[2].ToString();
            
            string mailBcc = "";
            int mailServerType = DEFAULT_SMTP_SERVER;

            // The count checks let a shorter list fall back to no Bcc and the default server.
            if(mailInfoArray.Count>=4)
                mailBcc = mailInfoArray[3].ToString();
            
            if(mailInfoArray.Count>=5)
                mailServerType = int.Parse(mailInfoArray[4].ToString());

            // Send exceptions are swallowed here because an unhandled exception on a ThreadPool
            // thread terminates the process.
            try
            {
                if (mailBcc.Length == 0)
                {
                    SendHtmlMail1(mailTo, mailSubject, mailBody, string.Empty, mailServerType);
                }
                else
                {
                    SendHtmlMail1(mailTo, mailSubject, mailBody, mailBcc, mailServerType);
                }
            }
            catch
            { }
        }

        private static void SendHtmlMail1(string mailTo, string mailSubject, string mailBody, string mailBcc)
        {
            SendHtmlMail1(mailTo, mailSubject, mailBody, mailBcc, DEFAULT_SMTP_SERVER);
        }

        private static void SendHtmlMail1(string mailTo, string mailSubject, string mailBody, string mailBcc, int mailServerType)
        {
            string strFrom = "info@jobsite.example"; //From
            string strHost = System.Configuration.ConfigurationManager.AppSettings["smtpServerName"]; //Host
            string strUserName = "info@jobsite.example"; //user name
            string strPassword = System.Configuration.ConfigurationManager.AppSettings["SmtpPassword"]; //password

            // Only the sender, user name and password key change; the host is read from the same
            // smtpServerName key either way.
            if (mailServerType == SMTP_PELBERO_ORG)
            {
                strFrom = "info@jobsite-org.example"; //From
                strHost = System.Configuration.ConfigurationManager.AppSettings["smtpServerName"]; //Host
                strUserName = "info@jobsite-org.example"; //user name
                strPassword = System.Configuration.ConfigurationManager.AppSettings["OrgSmtpPassword"]; //password
            }


            // Exceptions from building or sending are rethrown to SendMail, which discards them.
            try
            {

                //Create the MailMessage
                System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
                message.To.Add(mailTo);

                // An empty Bcc adds no Bcc recipient.
                if (string.Empty != mailBcc)
                {
                    message.Bcc.Add(mailBcc);
                }

                message.From = new System.Net.Mail.MailAddress(strFrom);
                message.Subject = mailSubject;
                message.Body = mailBody;
                message.IsBodyHtml = true; //Since we are sending HTML e-Mail, set this property to true.
                message.Headers.Add("X-Mailer", "BrilaBex-Mail");

                try
                {
                    System.Net.Mail.SmtpClient smtpClient = new System.Net.Mail.SmtpClient();
                    smtpClient.Host = strHost;
                    // A missing smtpPort key makes Convert.ToInt32 return 0, and the Port setter
                    // rejects 0 with an exception.
                    smtpClient.Port = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["smtpPort"]);

                    // The user name is always set, so credentials are attached only when the
                    // password key exists in appSettings.
                    if (strUserName != null && strPassword != null)
                    {

                        smtpClient.Credentials = new System.Net.NetworkCredential(strUserName, strPassword);
                    }

                    smtpClient.Send(message);
                }
                catch (System.Web.HttpException httpEx)
                {
                    throw httpEx;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        private static void SendTextMail(string mailTo, string mailSubject, string mailBody)
        {
        }
    }
}
