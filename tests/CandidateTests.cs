using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BrilaBex.Tests
{
    [Collection("site")]
    public class CandidateTests
    {
        readonly Site site;
        public CandidateTests(Site site) { this.site = site; }
        const string B = "MPContainer$Template$body$";

        static Dictionary<string, string> Fields(params string[] nameValues)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < nameValues.Length; i += 2) d[B + nameValues[i]] = nameValues[i + 1];
            return d;
        }

        /// <summary>The decoded body of the one mail sent to the address.</summary>
        string MailTo(string email)
        {
            System.Func<string, bool> to = m => m.Contains("To: " + email + "\n") || m.Contains("To: " + email + "\r\n");
            for (int i = 0; i < 50 && !site.Mails().Any(to); i++) System.Threading.Thread.Sleep(100);
            var mail = site.Mails().Single(to);
            var body = mail.Substring(mail.IndexOf("\n\n") >= 0 ? mail.IndexOf("\n\n") : mail.IndexOf("\r\n\r\n")).Trim();
            return mail.Contains("base64") ? System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(body)) : body;
        }

        int NewCandidate(string email, string mailLanguage = "en-US") =>
            System.Convert.ToInt32(site.Scalar("INSERT INTO Candidate (emailAddress, password, firstName, lastName, mailLanguage, status) VALUES (@p0, 'secret1', 'Ann', 'Lee', @p1, 1); SELECT SCOPE_IDENTITY()", email, mailLanguage));

        Page LogIn(Browser b, string email, string password, string query = "")
        {
            var page = b.Get("/en/UI/candidate/CandidateLoginForm.aspx" + query);
            return b.Post(page, Fields("txtLoginEmail", email, "txtPassword", password, "btnLogin.x", "5", "btnLogin.y", "5"));
        }

        [Fact]
        public void LogInGoesHome()
        {
            NewCandidate("login@c.example");
            var page = LogIn(new Browser(site), "login@c.example", "secret1");
            Assert.EndsWith("/UI/candidate/CandidateHome.aspx", page.Url.AbsolutePath);
        }

        [Fact]
        public void WrongPasswordShowsError()
        {
            NewCandidate("wrong@c.example");
            var page = LogIn(new Browser(site), "wrong@c.example", "nope");
            Assert.Contains("Email or Password entered is incorrect", page.Html);
            Assert.EndsWith("CandidateLoginForm.aspx", page.Url.AbsolutePath);
        }

        [Fact]
        public void PasswordRecoveryMailsInCandidatesLanguage()
        {
            NewCandidate("forgot@c.example", "zh-CN");
            var b = new Browser(site);
            var page = b.Get("/en/UI/Candidate/RetrieveCandidatePassword.aspx");
            page = b.Post(page, Fields("txtLoginEmail", "forgot@c.example", "btnSubmit", "Submit"));
            Assert.Contains("An e-mail with your password has been sent", page.Html);
            var mail = MailTo("forgot@c.example");
            Assert.Contains("secret1", mail);
            Assert.Contains("Lingo=zh-CN", mail);
        }

        [Fact]
        public void PasswordRecoveryReportsUnknownEmail()
        {
            var b = new Browser(site);
            var page = b.Post(b.Get("/en/UI/Candidate/RetrieveCandidatePassword.aspx"), Fields("txtLoginEmail", "nobody@c.example", "btnSubmit", "Submit"));
            Assert.Contains("Your record was not found", page.Html);
        }
    }
}
