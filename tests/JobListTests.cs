/*
 * Checks the job list on the candidate's job search page. Each test inserts companies and
 * positions directly, logs in a fresh candidate through the login form, and asserts on the
 * returned HTML. Position creates one company per job, so the company's highlight flags follow
 * each job's bold argument. LogIn inserts a new Candidate row on every call, so each test needs
 * its own email.
 */
using System.Collections.Generic;
using Xunit;

namespace BrilaBex.Tests
{
    /// <summary>The job list (AdCopyFooter) on the candidate's job search page.</summary>
    [Collection("site")]
    public class JobListTests
    {
        readonly Site site;
        public JobListTests(Site site) { this.site = site; }
        const string Url = "/en/UI/Candidate/SearchJob/CandidateJobSearch.aspx";

        int Position(string name, string status = "Posted", int bold = 0) => System.Convert.ToInt32(site.Scalar("INSERT INTO Company (Name, IsApplyBold, IsApplyColor) VALUES ('Co', @p2, @p2); INSERT INTO Position (CompanySid, positionName, Status, CreationDate) VALUES (SCOPE_IDENTITY(), @p0, @p1, GETDATE()); SELECT SCOPE_IDENTITY()", name, status, bold));

        Browser LogIn(string email)
        {
            site.Scalar("INSERT INTO Candidate (emailAddress, password, firstName, lastName, mailLanguage, status) VALUES (@p0, 'secret1', 'Ann', 'Lee', 'en-US', 1)", email);
            var b = new Browser(site);
            // The login control is an image button, so its click is posted as .x and .y
            // coordinates instead of a value. Every field name carries the master page's naming
            // prefix.
            b.Post(b.Get("/en/UI/candidate/CandidateLoginForm.aspx"), new Dictionary<string, string> { ["MPContainer$Template$body$txtLoginEmail"] = email, ["MPContainer$Template$body$txtPassword"] = "secret1", ["MPContainer$Template$body$btnLogin.x"] = "5", ["MPContainer$Template$body$btnLogin.y"] = "5" });
            return b;
        }

        [Fact]
        public void ListsPostedJobsHighlightingPaidOnesWithWorkingLinks()
        {
            int paid = Position("Yak Herder", bold: 1);
            Position("Yak Shearer");
            Position("Yak Tamer", "Closed");
            var b = LogIn("list@jl.example");
            var html = b.Get(Url).Html;
            // The paid job must render with the bold red row style and link to its own id. The
            // .{0,700} allows up to 700 characters between the company cell and the title link.
            Assert.Matches("<tr style=\"font-weight:bold;Color:red;\">\\s*<td>Co</td>.{0,700}href=\"CandidateJobSearch.aspx\\?ID=" + paid + "\"[^>]*>Yak Herder</a>", html);
            Assert.Matches("<tr>\\s*<td>Co</td>.{0,700}>Yak Shearer</a>", html);
            // A Closed position must not appear anywhere on the page.
            Assert.DoesNotContain("Yak Tamer", html);
            // Following the ID query from that link must open the job and show its title.
            var page = b.Get(Url + "?ID=" + paid);
            Assert.Equal(200, page.Status);
            Assert.Contains("Yak Herder", page.Html);
        }

        [Fact]
        public void FiltersExcludeOtherJobsAndSayWhenNoneMatch()
        {
            int inCity = Position("Emu Groomer");
            Position("Emu Feeder");
            // Only Emu Groomer gets a PositionCompany row with a Shanghai geography. The keyword
            // matches both jobs, so only the city filter can separate them.
            site.Scalar("INSERT INTO PositionCompany (JobPositionSid) VALUES (@p0); INSERT INTO PositionCompanyGeographies (PositionCompanySid, GeogCoverageSid, Province) VALUES (SCOPE_IDENTITY(), 2, 'Shanghai')", inCity);
            var b = LogIn("filter@jl.example");
            // The lowercase keyword emu is expected to find Emu Groomer, so this also checks that
            // keyword matching ignores case.
            var html = b.Submit(b.Get(Url), "AdCopyFooter1$btnSearch", "txtKeyword", "emu", "dgdCity", "Shanghai").Html;
            Assert.Contains(">Emu Groomer</a>", html);
            Assert.DoesNotContain("Emu Feeder", html);
            // A keyword that no position name contains must show the no-match message and none of
            // the earlier jobs.
            html = b.Submit(b.Get(Url), "AdCopyFooter1$btnSearch", "txtKeyword", "Emu Juggler").Html;
            Assert.DoesNotContain("Emu Groomer", html);
            Assert.Contains("We did not find any job that matches.", html);
        }
    }
}
