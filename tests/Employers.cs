/*
 * Sets up the company-side starting state by inserting rows through Site.Scalar and then driving a
 * Browser as a user would. Employer creates a company and an admin user, logs in through the
 * employers form and returns the logged-in browser with the new ids. SpecJob and Candidate take
 * those ids to add a posted job and a candidate whose resume items use the same responsibility
 * sids 1 and 2. Search expects a browser from Employer and a job already on the dashboard.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace BrilaBex.Tests
{
    /// <summary>Companies, employers and jobs that the company-side tests start from.</summary>
    public static class Employers
    {
        /// <summary>A logged-in employer of a new company; returns the browser, the company and its user.</summary>
        public static (Browser, int, int) Employer(this Site site)
        {
            // SCOPE_IDENTITY() comes back as a decimal, hence Convert.ToInt32. The new company id
            // then goes into the email below, which keeps every login email distinct across calls.
            int company = Convert.ToInt32(site.Scalar("INSERT INTO Company (Name, Status, Description) VALUES ('Acme', 3, 'We make things.'); SELECT SCOPE_IDENTITY()"));
            string email = "oj" + company + "@acme.example";
            // The stored password goes through EncryptService.Encrypt, but the login form is sent
            // the plain text, so both places must use the same literal.
            int user = Convert.ToInt32(site.Scalar("INSERT INTO CompanyUsers (CompanySid, EmailAddress, FirstName, LastName, MiddleName, UserType, IsAdmin, Password) VALUES (@p0, @p1, 'Hanna', 'Reed', '', '2', 1, @p2); SELECT SCOPE_IDENTITY()",
                company, email, BrilaBex.DES.EncryptService.Encrypt("secret1")));
            var b = new Browser(site);
            // The login page is fetched first so that Post has its form to submit. The destination
            // parameter names the page that the redirect below must end at.
            var login = b.Get("/en/UI/Company/EmployersLogin.aspx?destination=/en/UI/Company/CompanyIntro.aspx");
            // A failed login stops the test here rather than in a later step, because the final
            // path must end at the intro page.
            Assert.EndsWith("/CompanyIntro.aspx", b.Post(login, new Dictionary<string, string> { ["txtEmail"] = email, ["txtPassword"] = "secret1", ["btnEmployerLogin"] = "Login" }).PathAndQuery);
            return (b, company, user);
        }

        /// <summary>A posted job with two responsibilities (master sids 1 and 2).</summary>
        public static int SpecJob(this Site site, int company, int user)
        {
            // The job is inserted directly as Posted and ready to publish, skipping the wizard.
            // CreatedBy is the user from Employer.
            int pos = Convert.ToInt32(site.Scalar("INSERT INTO Position (CompanySid, CreatedBy, CreationDate, positionName, Status, IsReadyToPublish) VALUES (@p0, @p1, GETDATE(), 'Sales Manager', 'Posted', 1); SELECT SCOPE_IDENTITY()", company, user));
            // A single statement inserts both rows, reusing @p0 for the position id. PlaceInList
            // orders them, and their sids 1 and 2 are the ones passed to Candidate.
            site.Scalar("INSERT INTO PositionResponsibilities (JobPositionSid, ResponsibilitySid, ResponsibilitySidDescription, PlaceInList, Type) VALUES (@p0, 1, 'Manage the sales team', 1, 'R'), (@p0, 2, 'Grow revenue', 2, 'R')", pos);
            return pos;
        }

        /// <summary>A candidate whose resume holds the given responsibilities (master sids).</summary>
        public static int Candidate(this Site site, string first, params int[] responsibilities)
        {
            // A Guid in the email keeps candidates with the same first name distinct. The password
            // is stored as given, not through EncryptService.
            int sid = Convert.ToInt32(site.Scalar("INSERT INTO Candidate (emailAddress, password, firstName, lastName, status) VALUES (@p0, 'secret1', @p1, 'Lee', 1); SELECT SCOPE_IDENTITY()", first + Guid.NewGuid().ToString("N") + "@mail.example", first));
            // Each sid becomes one resume item of kind SR. Passing no sids leaves the resume
            // empty.
            foreach (int r in responsibilities) site.Scalar("INSERT INTO CandidateResumeItem (candidateSid, kind, itemSid) VALUES (@p0, 'SR', @p1)", sid, r);
            return sid;
        }

        /// <summary>Opens SearchCandidate for the dashboard's first job with its Search button.</summary>
        public static Page Search(Browser b)
        {
            var dash = b.Get("/en/UI/Company/OpenJob/OpenPositions.aspx");
            // Regex.Match returns only the first input whose value is Search, which is the
            // dashboard's first job.
            string button = System.Text.RegularExpressions.Regex.Match(dash.Html, "name=\"([^\"]+)\" value=\"Search\"").Groups[1].Value;
            // Posting only that button's name as a form field makes the server treat the post as a
            // click on it.
            var page = b.Post(dash, new Dictionary<string, string> { [button] = "Search" });
            Assert.Contains("/OpenJob/SearchCandidate.aspx", page.PathAndQuery);
            return page;
        }
    }
}
