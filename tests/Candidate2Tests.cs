using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace BrilaBex.Tests
{
    [Collection("site")]
    public class Candidate2Tests
    {
        readonly Site site;
        public Candidate2Tests(Site site) { this.site = site; }
        const string B = "MPContainer$Template$body$";

        static Dictionary<string, string> Fields(params string[] nameValues)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < nameValues.Length; i += 2) d[B + nameValues[i]] = nameValues[i + 1];
            return d;
        }

        int Candidate(string email) => System.Convert.ToInt32(site.Scalar("INSERT INTO Candidate (emailAddress, password, firstName, lastName, mailLanguage, status) VALUES (@p0, 'secret1', 'Ann', 'Lee', 'en-US', 1); SELECT SCOPE_IDENTITY()", email));

        int Position(string name, string status = "Posted") => System.Convert.ToInt32(site.Scalar("INSERT INTO Company (Name, Description) VALUES ('Acme', 'Acme makes things.'); INSERT INTO Position (CompanySid, positionName, Status, CreationDate) VALUES (SCOPE_IDENTITY(), @p0, @p1, GETDATE()); SELECT SCOPE_IDENTITY()", name, status));

        Browser LogIn(string email)
        {
            var b = new Browser(site);
            b.Post(b.Get("/en/UI/candidate/CandidateLoginForm.aspx"), Fields("txtLoginEmail", email, "txtPassword", "secret1", "btnLogin.x", "5", "btnLogin.y", "5"));
            return b;
        }

        Page Search(Browser b, string text) => b.Post(b.Get("/en/UI/Candidate/SearchJob/CandidateJobSearch.aspx"), Fields("txtSearch", text, "lstProvince", null, "btnSearch", "Search"));

        [Fact]
        public void SearchListsOpenJobsAndAppliesFromThePopup()
        {
            int sid = Candidate("search@c2.example"), position = Position("Zebra Keeper");
            Position("Zebra Trainer", "Closed");
            site.Scalar("INSERT INTO LanguageProficiency (CandidateSid, PlaceInList, LanguageDialectSid, WrittenCompetencySid, SpokenCompetencySid) VALUES (@p0, 0, 1, 1, 1)", sid);
            var b = LogIn("search@c2.example");
            var page = Search(b, "Zebra");
            Assert.EndsWith("/CandidateJobSearchResults.aspx", page.Url.AbsolutePath);
            Assert.Contains("Zebra Keeper", page.Html);
            Assert.DoesNotContain("Zebra Trainer", page.Html);
            Assert.Contains("1 Job(s) Found", page.Html);
            page = b.Post(page, new Dictionary<string, string>(), Regex.Match(page.Html, @"__doPostBack\(&#39;([^&]*lbJobTitle)|__doPostBack\('([^']*lbJobTitle)").Groups[1].Value);
            Assert.Contains("option=candidate", page.PathAndQuery);
            page = b.Post(page, new Dictionary<string, string> { ["btnApply"] = "Apply" });
            Assert.EndsWith("/QualificationQuestionnaire.aspx", page.Url.AbsolutePath);
            page = b.Post(page, Fields("btnNext", "Next"));
            page = b.Post(page, new Dictionary<string, string> { ["canAchievements"] = "1#a", ["canResponsibilities"] = "2#b", ["canWinningAttributes"] = "1#d", ["hdRank"] = "2#e", ["btnSubmit"] = "Submit" });
            Assert.Equal(1, site.Scalar("SELECT COUNT(*) FROM Applicants WHERE CandidateSid = @p0 AND JobPositionSid = @p1", sid, position));
            page = b.Get("/en/UI/Request/SearchRequestPageInfo.aspx");
            Assert.Contains("Zebra Keeper", page.Html);
        }

        [Fact]
        public void SearchWithoutMatchShowsNoJobMessage()
        {
            Candidate("nomatch@c2.example");
            var page = Search(LogIn("nomatch@c2.example"), "Astronaut Plumber");
            Assert.Contains("No jobs found.", page.Html);
            Assert.Contains("You have not applied for any job yet.", LogIn("nomatch@c2.example").Get("/en/UI/Request/SearchRequestPageInfo.aspx").Html);
        }
    }
}
