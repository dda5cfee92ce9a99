using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BrilaBex.DES;
using Xunit;

namespace BrilaBex.Tests
{
    [Collection("site")]
    public class CompanyTests
    {
        readonly Site site;
        public CompanyTests(Site site) { this.site = site; }

        /// <summary>Posts the form with fields named by the end of their input name (e.g. "txtEmail"); button = the clicked button.</summary>
        static Page Post(Browser b, Page page, string button, params string[] pairs)
        {
            var names = Regex.Matches(page.Html, "name=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToList();
            string Name(string end) => names.First(n => n == end || n.EndsWith("$" + end));
            var fields = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2) fields[Name(pairs[i])] = pairs[i + 1];
            if (button != null) fields[Name(button)] = "x";
            return b.Post(page, fields);
        }

        Page Register(Browser b, string email)
        {
            var page = b.Get("/en/UI/Company/NewCompanyRegister.aspx");
            page = Post(b, page, "btnSubmit", "txtCompanyName", "Acme", "txtAddress1", "1 Road", "txtBussnessRegistration", "R1", "txtFirstName", "Ann",
                "txtLastName", "Lee", "txtContactEmail", email, "txtPassword", "secret1", "txtRePassword", "secret1", "txtCountryCode", "86", "txtAreaCode", "21",
                "txtPhoneNumber", "5551234", "txtExt", "1", "ddnMailLanguagelist", "en-US", "chkAgreement", "on");
            return page.Html.Contains(">Acme</span>") ? Post(b, page, "btnAccept") : page;
        }

        Page Login(Browser b, string email, string password) =>
            Post(b, b.Get("/en/UI/Company/EmployersLogin.aspx"), "btnEmployerLogin", "txtEmail", email, "txtPassword", password);

        [Fact]
        public void RegisterCreatesCompanyAndAdminUserThenLoginGoesToManageCompany()
        {
            var page = Register(new Browser(site), "reg@acme.com");
            Assert.EndsWith("/UI/Company/RegisterFinish.aspx", page.Url.AbsolutePath);
            Assert.Equal("Acme", site.Scalar("SELECT c.Name FROM Company c JOIN CompanyUsers u ON u.CompanySid = c.companySid WHERE u.EmailAddress = 'reg@acme.com'"));
            Assert.Equal(EncryptService.Encrypt("secret1"), site.Scalar("SELECT Password FROM CompanyUsers WHERE EmailAddress = 'reg@acme.com'"));
            Assert.EndsWith("/UI/Company/ManageCompany.aspx", Login(new Browser(site), "reg@acme.com", "secret1").Url.AbsolutePath);
        }

        [Fact]
        public void RegisterRefusesDuplicateEmail()
        {
            Register(new Browser(site), "dup@acme.com");
            var page = Register(new Browser(site), "dup@acme.com");
            Assert.Contains("already registered", page.Html);
            Assert.Equal(1, site.Scalar("SELECT COUNT(*) FROM CompanyUsers WHERE EmailAddress = 'dup@acme.com'"));
        }

        string Active(string email)
        {
            Register(new Browser(site), email);
            site.Scalar("UPDATE Company SET Status = 3, IsDeleted = 0 WHERE ContactEmail = @p0", email);
            return email;
        }

        [Fact]
        public void LoginOfActiveCompanyGoesHomeAndWrongPasswordIsRefused()
        {
            string email = Active("home@acme.com");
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
            Assert.Contains("old password is wrong", Post(b, page, "btnSave", "oldPassword", "bad", "newPassword1", "newpass1", "newPassword2", "newpass1").Html);
            Post(b, b.Get("/en/UI/Company/ChangePassword.aspx"), "btnSave", "oldPassword", "secret1", "newPassword1", "newpass1", "newPassword2", "newpass1");
            Assert.EndsWith("/CompanyHome.aspx", Login(new Browser(site), email, "newpass1").Url.AbsolutePath);
        }

        [Fact]
        public void RecoverPasswordMailsDecryptedPassword()
        {
            string email = Active("lost@acme.com");
            var b = new Browser(site);
            var page = Post(b, b.Get("/en/UI/Company/RetrieveCompanyPassword.aspx"), "btnSubmit", "txtLoginEmail", email);
            Assert.Contains("has been sent", page.Html);
            Assert.Contains(site.Mails(), m => m.Contains(email) && m.Contains("secret1"));
        }

        [Fact]
        public void ManageUsersAddsListsAndDeletes()
        {
            var b = new Browser(site);
            string email = Active("boss@acme.com");
            Login(b, email, "secret1");
            var page = Post(b, b.Get("/en/UI/Company/ManageCompanyUser.aspx"), "addUser");
            Assert.EndsWith("ManageCompanyUser.aspx", page.Url.AbsolutePath);
            page = Post(b, page, "btnUpdate", "txtFName", "Bob", "txtLname", "Ng", "txtEmail", "bob@acme.com", "txtPassword", "bobpass", "txtConfirmpass", "bobpass");
            Assert.Contains("User Bob was added", page.Html);
            Assert.EndsWith("/CompanyHome.aspx", Login(new Browser(site), "bob@acme.com", "bobpass").Url.AbsolutePath);
            page = b.Get("/en/UI/Company/ManageCompanyUser.aspx");
            Assert.Contains("bob@acme.com", page.Html);
            var check = Regex.Matches(page.Html, "name=\"([^\"]*isDeleted)\"").Cast<Match>().Last().Groups[1].Value;
            Post(b, page, "btnDelete", check, "on");
            Assert.Equal(0, site.Scalar("SELECT COUNT(*) FROM CompanyUsers WHERE EmailAddress = 'bob@acme.com'"));
        }
    }
}
