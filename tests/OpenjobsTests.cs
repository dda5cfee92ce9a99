using System;
using System.Collections.Generic;
using Xunit;

namespace BrilaBex.Tests
{
    /// <summary>A company's open jobs (dashboard, search, lists, hire, close) and closed jobs.</summary>
    [Collection("site")]
    public class OpenjobsTests
    {
        const string P = "MPContainer$Template$body$";
        readonly Site site;
        public OpenjobsTests(Site site) { this.site = site; }

        /// <summary>A logged-in employer of a new company; returns the browser, the company and its user.</summary>
        (Browser, int, int) Employer()
        {
            int company = Convert.ToInt32(site.Scalar("INSERT INTO Company (Name, Status, Description) VALUES ('Acme', 3, 'We make things.'); SELECT SCOPE_IDENTITY()"));
            string email = "oj" + company + "@acme.example";
            int user = Convert.ToInt32(site.Scalar("INSERT INTO CompanyUsers (CompanySid, EmailAddress, FirstName, LastName, MiddleName, UserType, IsAdmin, Password) VALUES (@p0, @p1, 'Hanna', 'Reed', '', '2', 1, @p2); SELECT SCOPE_IDENTITY()",
                company, email, BrilaBex.DES.EncryptService.Encrypt("secret1")));
            var b = new Browser(site);
            var login = b.Get("/en/UI/Company/EmployersLogin.aspx?destination=/en/UI/Company/CompanyIntro.aspx");
            Assert.EndsWith("/CompanyIntro.aspx", b.Post(login, new Dictionary<string, string> { ["txtEmail"] = email, ["txtPassword"] = "secret1", ["btnEmployerLogin"] = "Login" }).PathAndQuery);
            return (b, company, user);
        }

        int Job(int company, int user, string title, string status) => Convert.ToInt32(site.Scalar(
            "INSERT INTO Position (CompanySid, CreatedBy, CreationDate, positionName, Status, IsReadyToPublish) VALUES (@p0, @p1, GETDATE(), @p2, @p3, 1); SELECT SCOPE_IDENTITY()", company, user, title, status));

        [Fact]
        public void DashboardListsOpenJobsWithStatusAndPrints()
        {
            var (b, company, user) = Employer();
            int posted = Job(company, user, "Sales Manager", "Posted");
            Job(company, user, "Old Clerk", "Closed");
            var page = b.Get("/en/UI/Company/OpenJob/OpenPositions.aspx");
            Assert.Contains("Sales Manager", page.Html);
            Assert.Contains("Hanna Reed", page.Html);
            Assert.Contains("CompanySummary.aspx?positionSid=" + posted, page.Html);
            Assert.DoesNotContain("Old Clerk", page.Html);
            var print = b.Get("/en/UI/Company/OpenJob/OpenPositionsPrint.aspx");
            Assert.Contains("Sales Manager", print.Html);
            Assert.Contains("Posted", print.Html);
        }
    }
}
