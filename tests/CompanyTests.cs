/*
 * Drives the employer-side company pages end to end through a Browser against the shared site
 * fixture, and checks each outcome both in the returned HTML and in the database through
 * Site.Scalar. Register fills the registration form and, when the confirmation step echoes the
 * company name, presses accept. Active calls Register and then writes Status 3 and IsDeleted 0 on
 * the company row, after which login lands on CompanyHome instead of ManageCompany. Tests build on
 * Register, Active and Login, and each test uses its own email because the database and the
 * captured mail outlive individual tests. PostFiles assembles a multipart body by hand for the
 * logo uploads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;
using BrilaBex.DES;
using Xunit;

namespace BrilaBex.Tests
{
    /// <summary>
    /// Joins the xUnit collection named site, so these tests run serially with the other classes in
    /// that collection and receive the Site instance through the constructor.
    /// </summary>
    [Collection("site")]
    public class CompanyTests
    {
        /// <summary>
        /// The same Site, and so the same database and mail store, is shared by every test in the
        /// collection, so rows from earlier tests may still be present.
        /// </summary>
        readonly Site site;
        public CompanyTests(Site site) { this.site = site; }

        /// <summary>
        /// Upload payload for the logo fields. PostFiles sends it as image/gif, and the oversize
        /// case copies it to the front of a larger buffer.
        /// </summary>
        static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==");

        /// <summary>Posts the form as multipart/form-data with one file per field (for the logo uploads).</summary>
        static string PostFiles(Browser b, Page page, string button, Dictionary<string, byte[]> files, params string[] pairs)
        {
            // Collects every distinct name attribute on the page so that short control ids can be
            // mapped to the full names the server expects.
            var names = Regex.Matches(page.Html, "name=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToList();
            // Returns the first collected name that equals the id or ends with "$" plus the id, so
            // "btnUpdate" matches "x$btnUpdate". If nothing matches, First throws and the test
            // fails.
            string Name(string end) => names.First(n => n == end || n.EndsWith("$" + end));
            // Starts from the values FormFields reads from the page. The pairs below then
            // overwrite entries by their resolved name.
            var form = page.FormFields();
            // The pairs alternate name and value, so an odd count would read past the end of the
            // array.
            for (int i = 0; i < pairs.Length; i += 2) form[Name(pairs[i])] = pairs[i + 1];
            // Adds the pressed button as a field. Its value "x" is only a placeholder.
            form[Name(button)] = "x";
            // Format "N" gives 32 hex digits with no dashes, which serves as the part delimiter.
            string boundary = Guid.NewGuid().ToString("N");
            var body = new MemoryStream();
            // Encodes text as UTF-8 and appends it to the buffered body.
            void Write(string text) { var bytes = Encoding.UTF8.GetBytes(text); body.Write(bytes, 0, bytes.Length); }
            // Fields whose value is null are left out entirely. Every other field becomes a part
            // made of a delimiter line, a Content-Disposition header, a blank line, the value and
            // a CRLF.
            foreach (var f in form.Where(f => f.Value != null)) Write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
            foreach (var f in files)
            {
                // File parts use the resolved field name with a fixed filename and content type,
                // whatever the bytes are.
                Write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + Name(f.Key) + "\"; filename=\"logo.gif\"\r\nContent-Type: image/gif\r\n\r\n");
                // The raw bytes are written without encoding and then followed by a CRLF before
                // the next delimiter.
                body.Write(f.Value, 0, f.Value.Length);
                Write("\r\n");
            }
            // The closing delimiter carries a trailing "--", which ends the multipart body.
            Write("--" + boundary + "--\r\n");
            // The form action is resolved relative to the page URL, so a relative action posts
            // back to the same folder.
            var req = WebRequest.CreateHttp(new Uri(page.Url, page.FormAction()));
            req.Method = "POST";
            req.ContentType = "multipart/form-data; boundary=" + boundary;
            // Reads Browser's non-public cookies field by reflection so the request carries the
            // session from the earlier Login. If the field were renamed, GetField would return
            // null and GetValue would throw.
            req.CookieContainer = (CookieContainer)typeof(Browser).GetField("cookies", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(b);
            // MemoryStream.WriteTo copies the whole buffer regardless of its current position.
            using (var s = req.GetRequestStream()) body.WriteTo(s);
            // Returns the response body as text. A non-success HTTP status makes GetResponse throw
            // a WebException.
            using (var res = req.GetResponse()) using (var r = new StreamReader(res.GetResponseStream())) return r.ReadToEnd();
        }

        /// <summary>
        /// Fills every registration field and returns the page the flow stops on: the finish page
        /// after accept, or the form itself with its error when the submit was refused, for example
        /// on a duplicate email.
        /// </summary>
        Page Register(Browser b, string email)
        {
            var page = b.Get("/en/UI/Company/NewCompanyRegister.aspx");
            page = b.Submit(page, "btnSubmit", "txtCompanyName", "Acme", "txtAddress1", "1 Road", "txtBussnessRegistration", "R1", "txtFirstName", "Ann",
                "txtLastName", "Lee", "txtContactEmail", email, "txtPassword", "secret1", "txtRePassword", "secret1", "txtCountryCode", "86", "txtAreaCode", "21",
                "txtPhoneNumber", "5551234", "txtExt", "1", "ddnMailLanguagelist", "en-US", "chkAgreement", "on");
            // The company name inside a span marks the confirmation step, which is the only case
            // where btnAccept is pressed.
            return page.Html.Contains(">Acme</span>") ? b.Submit(page, "btnAccept") : page;
        }

        /// <summary>
        /// The tests read the URL of the returned page to see which page the login ended on.
        /// </summary>
        Page Login(Browser b, string email, string password) =>
            b.Submit(b.Get("/en/UI/Company/EmployersLogin.aspx"), "btnEmployerLogin", "txtEmail", email, "txtPassword", password);

        /// <summary>
        /// Covers the full registration: the finish page, the company joined to its admin user, the
        /// password stored as EncryptService.Encrypt output, and a first login that lands on
        /// ManageCompany.
        /// </summary>
        [Fact]
        public void RegisterCreatesCompanyAndAdminUserThenLoginGoesToManageCompany()
        {
            var page = Register(new Browser(site), "reg@acme.com");
            Assert.EndsWith("/UI/Company/RegisterFinish.aspx", page.Url.AbsolutePath);
            Assert.Equal("Acme", site.Scalar("SELECT c.Name FROM Company c JOIN CompanyUsers u ON u.CompanySid = c.companySid WHERE u.EmailAddress = 'reg@acme.com'"));
            Assert.Equal(EncryptService.Encrypt("secret1"), site.Scalar("SELECT Password FROM CompanyUsers WHERE EmailAddress = 'reg@acme.com'"));
            Assert.EndsWith("/UI/Company/ManageCompany.aspx", Login(new Browser(site), "reg@acme.com", "secret1").Url.AbsolutePath);
        }

        /// <summary>
        /// The accept button must be missing both on a fresh form and after a submit that supplies
        /// only the company name.
        /// </summary>
        [Fact]
        public void AcceptIsNotOnTheRegistrationPageBeforeAValidSubmit()
        {
            var b = new Browser(site);
            var page = b.Get("/en/UI/Company/NewCompanyRegister.aspx");
            Assert.DoesNotContain("btnAccept", page.Html);
            Assert.DoesNotContain("btnAccept", b.Submit(page, "btnSubmit", "txtCompanyName", "Acme").Html);
        }

        /// <summary>
        /// Registering the same email twice must show the error and leave exactly one user row.
        /// </summary>
        [Fact]
        public void RegisterRefusesDuplicateEmail()
        {
            Register(new Browser(site), "dup@acme.com");
            var page = Register(new Browser(site), "dup@acme.com");
            Assert.Contains("already registered", page.Html);
            Assert.Equal(1, site.Scalar("SELECT COUNT(*) FROM CompanyUsers WHERE EmailAddress = 'dup@acme.com'"));
        }

        /// <summary>
        /// Scalar is used here only for its side effect, and its result is ignored.
        /// </summary>
        string Active(string email)
        {
            Register(new Browser(site), email);
            site.Scalar("UPDATE Company SET Status = 3, IsDeleted = 0 WHERE ContactEmail = @p0", email);
            return email;
        }

        /// <summary>
        /// A wrong password keeps the login page with its message, and the right one goes to
        /// CompanyHome.
        /// </summary>
        [Fact]
        public void LoginOfActiveCompanyGoesHomeAndWrongPasswordIsRefused()
        {
            string email = Active("home@acme.com");
            Assert.Contains("btnEmployerLogin", new Browser(site).Get("/en/ui/company/employerslogin.aspx").Html); // Web.config's spelling
            Assert.Contains("Wrong e-mail or password", Login(new Browser(site), email, "nope12").Html);
            Assert.EndsWith("/UI/Company/CompanyHome.aspx", Login(new Browser(site), email, "secret1").Url.AbsolutePath);
        }

        [Fact]
        public void ChangePasswordChecksOldPassword()
        {
            var b = new Browser(site);
            string email = Active("pw@acme.com");
            Login(b, email, "secret1");
            var page = b.Get("/en/UI/Company/ChangePassword.aspx");
            // A wrong old password must be refused before anything is saved.
            Assert.Contains("old password is wrong", b.Submit(page, "btnSave", "oldPassword", "bad", "newPassword1", "newpass1", "newPassword2", "newpass1").Html);
            // Loads a fresh form rather than reusing the error page, then changes the password.
            b.Submit(b.Get("/en/UI/Company/ChangePassword.aspx"), "btnSave", "oldPassword", "secret1", "newPassword1", "newpass1", "newPassword2", "newpass1");
            // A new Browser has no session, so this login proves the new password was stored.
            Assert.EndsWith("/CompanyHome.aspx", Login(new Browser(site), email, "newpass1").Url.AbsolutePath);
        }

        [Fact]
        public void RecoverPasswordMailsDecryptedPassword()
        {
            string email = Active("lost@acme.com");
            var b = new Browser(site);
            var page = b.Submit(b.Get("/en/UI/Company/RetrieveCompanyPassword.aspx"), "btnSubmit", "txtLoginEmail", email);
            Assert.Contains("has been sent", page.Html);
            // Polls up to 50 times at 100 ms, about 5 seconds, before the final assertion.
            for (int i = 0; i < 50 && !site.Mails().Any(m => m.Contains(email) && m.Contains("secret1")); i++) System.Threading.Thread.Sleep(100); // mail goes out on the thread pool
            Assert.Contains(site.Mails(), m => m.Contains(email) && m.Contains("secret1"));
        }

        [Fact]
        public void ManageUsersAddsListsAndDeletes()
        {
            var b = new Browser(site);
            string email = Active("boss@acme.com");
            Login(b, email, "secret1");
            // The addUser postback stays on ManageCompanyUser and shows the empty user form.
            var page = b.Submit(b.Get("/en/UI/Company/ManageCompanyUser.aspx"), "addUser");
            Assert.EndsWith("ManageCompanyUser.aspx", page.Url.AbsolutePath);
            page = b.Submit(page, "btnUpdate", "txtFName", "Bob", "txtLname", "Ng", "txtEmail", "bob@acme.com", "txtPassword", "bobpass", "txtConfirmpass", "bobpass");
            Assert.Contains("User Bob was added", page.Html);
            // The added user can log in with a separate Browser.
            Assert.EndsWith("/CompanyHome.aspx", Login(new Browser(site), "bob@acme.com", "bobpass").Url.AbsolutePath);
            page = b.Get("/en/UI/Company/ManageCompanyUser.aspx");
            Assert.Contains("bob@acme.com", page.Html);
            // Takes the last lnkUpdate postback target in the grid, with quotes encoded as &#39;,
            // on the basis that the newest user appears last.
            var link = Regex.Matches(page.Html, "__doPostBack\\(&#39;([^&]*lnkUpdate)&#39;").Cast<Match>().Last().Groups[1].Value;
            // Turns the client id into a postback name by replacing every underscore with "$",
            // which only works while no id segment contains an underscore of its own.
            var edit = b.Post(page, new Dictionary<string, string>(), link.Replace('_', '$'));
            // The edit form must not echo the stored password.
            Assert.DoesNotContain("bobpass", edit.Html);
            // Only first name and password are changed. The other fields keep their loaded values.
            b.Submit(edit, "btnUpdate", "txtFName", "Robert", "txtPassword", "bobpass2", "txtConfirmpass", "bobpass2");
            Assert.Equal("Robert", site.Scalar("SELECT FirstName FROM CompanyUsers WHERE EmailAddress = 'bob@acme.com'"));
            Assert.EndsWith("/CompanyHome.aspx", Login(new Browser(site), "bob@acme.com", "bobpass2").Url.AbsolutePath);
            page = b.Get("/en/UI/Company/ManageCompanyUser.aspx");
            // Picks the last isDeleted checkbox, which belongs to the same last row.
            var check = Regex.Matches(page.Html, "name=\"([^\"]*isDeleted)\"").Cast<Match>().Last().Groups[1].Value;
            b.Submit(page, "btnDelete", check, "on");
            // A count of 0 shows the row is removed rather than only flagged.
            Assert.Equal(0, site.Scalar("SELECT COUNT(*) FROM CompanyUsers WHERE EmailAddress = 'bob@acme.com'"));
        }
        [Fact]
        public void ManageCompanySavesTheProfile()
        {
            var b = new Browser(site);
            Register(b, "prof@acme.com");
            var page = Login(b, "prof@acme.com", "secret1");
            // Registered but not made active, so the login lands on ManageCompany and the update
            // is submitted there. Size option "2" should be stored as 2.
            page = b.Submit(page, "btnUpdate", "txtCompanyDescription", "We make widgets", "txtCity", "Suzhou", "rdoListComSize", "2");
            Assert.Contains("Update successful", page.Html);
            Assert.Equal("We make widgets", site.Scalar("SELECT Description FROM Company WHERE ContactEmail = 'prof@acme.com'"));
            // Convert.ToInt32 accepts whichever numeric type the Size column returns.
            Assert.Equal(2, Convert.ToInt32(site.Scalar("SELECT Size FROM Company WHERE ContactEmail = 'prof@acme.com'")));
        }

        [Fact]
        public void ManageCompanyChineseFormSavesTheChineseProfile()
        {
            var b = new Browser(site);
            Register(b, "zh@acme.com");
            // The lingo=zh-CN query switches the pages to the Chinese form with its ZhCn fields.
            var page = b.Submit(b.Get("/en/UI/Company/EmployersLogin.aspx?lingo=zh-CN"), "btnEmployerLogin", "txtEmail", "zh@acme.com", "txtPassword", "secret1");
            b.Submit(page, "btnUpdate", "txtCompanynameZhCn", "艾克米", "txtCompanyDescriptionZhCn", "我们制造", "txtFirstNameZhCn", "安", "txtLastNameZhCn", "李");
            Assert.Equal("我们制造", site.Scalar("SELECT DescriptionZhCn FROM Company WHERE ContactEmail = 'zh@acme.com'"));
        }

        [Fact]
        public void AccountInformationUploadsLogosAndRefusesLargeOnes()
        {
            var b = new Browser(site);
            string email = Active("logo@acme.com");
            Login(b, email, "secret1");
            // Alternating name/value pairs, reused for both uploads.
            string[] fields = { "txtDivision", "Sales", "txtCity", "Suzhou", "txtPh1", "86", "txtPh3", "555", "cmbCountry", "1" };
            var form = b.Get("/en/UI/Company/AccountInformation.aspx");
            // The account form must not echo the password.
            Assert.DoesNotContain("secret1", form.Html);
            string html = PostFiles(b, form, "btnUpdate", new Dictionary<string, byte[]> { { "txtLogo", Gif }, { "txtMiniLogo", Gif } }, fields);
            // The response shows the saved logo inline as a data URI.
            Assert.Contains("data:image/gif;base64,", html);
            Assert.Equal(EncryptService.Encrypt("secret1"), site.Scalar("SELECT Password FROM CompanyUsers WHERE EmailAddress = @p0", email)); // left blank: kept
            Assert.Equal("Sales", site.Scalar("SELECT Division FROM Company WHERE ContactEmail = @p0", email));
            // The CASE expression gives 1 only when both Logo and MiniLogo are stored.
            Assert.Equal(1L, Convert.ToInt64(site.Scalar("SELECT CASE WHEN Logo IS NULL OR MiniLogo IS NULL THEN 0 ELSE 1 END FROM Company WHERE ContactEmail = @p0", email)));
            var sid = site.Scalar("SELECT companySid FROM Company WHERE ContactEmail = @p0", email);
            // ViewImage returns the stored bytes, so the body must start with the GIF signature.
            Assert.StartsWith("GIF8", b.Get("/en/UI/Common/ViewImage.aspx?compSid=" + sid).Html);
            // A buffer of 10001 bytes holds the image at the front and zeros after it. The test
            // expects this size to be refused.
            var big = new byte[10001]; Array.Copy(Gif, big, Gif.Length);
            html = PostFiles(b, b.Get("/en/UI/Company/AccountInformation.aspx"), "btnUpdate", new Dictionary<string, byte[]> { { "txtLogo", big } }, fields);
            Assert.Contains("The logo must be a GIF of at most 10 KB", html);
        }

        [Fact]
        public void MailLanguagePagesChangeTheUsersMailLanguage()
        {
            var b = new Browser(site);
            string email = Active("lang@acme.com");
            Login(b, email, "secret1");
            // The TrafficLightMailLanguage page and AccountInformation's second button both write
            // MailLanguage.
            Assert.Contains("has been changed", b.Submit(b.Get("/en/UI/Company/CompanyTrafficLightMailLanguage.aspx"), "btnUpdate", "ddnMailLanguagelist", "zh-CN").Html);
            Assert.Equal("zh-CN", site.Scalar("SELECT MailLanguage FROM CompanyUsers WHERE EmailAddress = @p0", email));
            b.Submit(b.Get("/en/UI/Company/AccountInformation.aspx"), "btnUpdate2", "ddnMailLanguagelist", "en-US");
            Assert.Equal("en-US", site.Scalar("SELECT MailLanguage FROM CompanyUsers WHERE EmailAddress = @p0", email));
        }

        [Fact]
        public void ConfirmationEmailIsSavedAndShownAgain()
        {
            var b = new Browser(site);
            Login(b, Active("conf@acme.com"), "secret1");
            b.Submit(b.Get("/en/UI/Company/ConfirmationEmail.aspx"), "btnSave", "content", "Thank you for applying to Acme.");
            Assert.Contains("Thank you for applying to Acme.", b.Get("/en/UI/Company/ConfirmationEmail.aspx").Html);
        }

        [Fact]
        public void FaqPagesOpen()
        {
            Assert.Contains("Employer FAQ", new Browser(site).Get("/en/UI/Company/CompanyFAQ.aspx").Html);
            // Checks the Chinese FAQ page by its heading text.
            Assert.Contains("雇主常见问题", new Browser(site).Get("/en/UI/Company/CompanyFAQzh-cn.aspx").Html);
        }
    }
}
