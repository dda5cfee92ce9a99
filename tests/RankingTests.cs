using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace BrilaBex.Tests
{
    /// <summary>The ranking pop-ups that SearchCandidate links: goals and responsibilities, characteristics, winning attributes.</summary>
    [Collection("site")]
    public class RankingTests
    {
        readonly Site site;
        public RankingTests(Site site) { this.site = site; }

        // Setup helpers as in OpenjobsTests.
        (Browser, int, int) Employer()
        {
            int company = Convert.ToInt32(site.Scalar("INSERT INTO Company (Name, Status, Description) VALUES ('Acme', 3, 'We make things.'); SELECT SCOPE_IDENTITY()"));
            string email = "rk" + company + "@acme.example";
            int user = Convert.ToInt32(site.Scalar("INSERT INTO CompanyUsers (CompanySid, EmailAddress, FirstName, LastName, MiddleName, UserType, IsAdmin, Password) VALUES (@p0, @p1, 'Hanna', 'Reed', '', '2', 1, @p2); SELECT SCOPE_IDENTITY()",
                company, email, BrilaBex.DES.EncryptService.Encrypt("secret1")));
            var b = new Browser(site);
            var login = b.Get("/en/UI/Company/EmployersLogin.aspx?destination=/en/UI/Company/CompanyIntro.aspx");
            Assert.EndsWith("/CompanyIntro.aspx", b.Post(login, new Dictionary<string, string> { ["txtEmail"] = email, ["txtPassword"] = "secret1", ["btnEmployerLogin"] = "Login" }).PathAndQuery);
            return (b, company, user);
        }

        /// <summary>A posted job with two responsibilities (master sids 1 and 2).</summary>
        int SpecJob(int company, int user)
        {
            int pos = Convert.ToInt32(site.Scalar("INSERT INTO Position (CompanySid, CreatedBy, CreationDate, positionName, Status, IsReadyToPublish) VALUES (@p0, @p1, GETDATE(), 'Sales Manager', 'Posted', 1); SELECT SCOPE_IDENTITY()", company, user));
            site.Scalar("INSERT INTO PositionResponsibilities (JobPositionSid, ResponsibilitySid, ResponsibilitySidDescription, PlaceInList, Type) VALUES (@p0, 1, 'Manage the sales team', 1, 'R'), (@p0, 2, 'Grow revenue', 2, 'R')", pos);
            return pos;
        }

        int Candidate(string first) => Convert.ToInt32(site.Scalar("INSERT INTO Candidate (emailAddress, password, firstName, lastName, status) VALUES (@p0, 'secret1', @p1, 'Lee', 1); SELECT SCOPE_IDENTITY()",
            first + Guid.NewGuid().ToString("N") + "@mail.example", first));

        /// <summary>Opens SearchCandidate from the dashboard, then the pop-up that it links under the given page name.</summary>
        static (Page, Page) Popup(Browser b, string name)
        {
            var dash = b.Get("/en/UI/Company/OpenJob/OpenPositions.aspx");
            var search = b.Post(dash, new Dictionary<string, string> { [Regex.Match(dash.Html, "name=\"([^\"]+)\" value=\"Search\"").Groups[1].Value] = "Search" });
            return (search, b.Get(Regex.Match(search.Html, "href=\"([^\"]*" + name + ")\"").Groups[1].Value));
        }

        [Fact]
        public void ResponsibilitiesPopupReweightsTheRanking()
        {
            var (b, company, user) = Employer();
            int pos = SpecJob(company, user);
            site.Scalar("INSERT INTO CandidateResumeItem (candidateSid, kind, itemSid) VALUES (@p0, 'SR', 1)", Candidate("Half"));
            var (search, popup) = Popup(b, "RankingDispModifyResp.aspx");
            Assert.DoesNotContain("Half Lee", search.Html);   // 50 of the 70 needed
            Assert.Contains("Grow revenue", popup.Html);
            var fields = new Dictionary<string, string> { ["goal1"] = "100", ["goal1Res1"] = "80", ["goal1Res2"] = "30", ["ModifyResponsibilities1$SaveNClose"] = "x" };
            Assert.Contains("should not exceed 100", b.Post(popup, fields).Html);
            fields["goal1Res2"] = "20";
            Assert.Contains("window.close()", b.Post(popup, fields).Html);
            Assert.Equal(80, site.Scalar("SELECT RespWeightage FROM PositionSearchRating WHERE JobPositionSid = @p0 AND OrderInList = 1", pos));
            Assert.Equal(2, site.Scalar("SELECT COUNT(*) FROM PositionResponsibilitySummary WHERE JobPositionSid = @p0", pos));
            Assert.Matches("Half Lee[\\s\\S]*>80<", b.Get("/en/UI/Company/OpenJob/SearchCandidate.aspx").Html);
            Assert.Contains("name=goal1Res1 size=2 value=80>", b.Get(popup.PathAndQuery).Html);
        }

        /// <summary>A job ranked on its two responsibilities and two more items (sids 1, 2), and a candidate holding
        /// all but the second item: 75 until the pop-up weights the items 80/20 (a total over 100 is refused).</summary>
        void ReweightTwoItems(string items, string held, string page, string button)
        {
            var (b, company, user) = Employer();
            site.Scalar(items, SpecJob(company, user));
            site.Scalar(held + "; INSERT INTO CandidateResumeItem (candidateSid, kind, itemSid) VALUES (@p0, 'SR', 1), (@p0, 'SR', 2)", Candidate("Lead"));
            var (search, popup) = Popup(b, page);
            Assert.Matches("Lead Lee[\\s\\S]*>75<", search.Html);
            Assert.Contains("txtSearchRating1  size=2 value=50>", popup.Html);
            var fields = new Dictionary<string, string> { ["txtSearchRating0"] = "90", ["txtSearchRating1"] = "20", [button] = "x" };
            Assert.Contains("should not exceed 100", b.Post(popup, fields).Html);
            fields["txtSearchRating0"] = "80";
            Assert.Contains("window.close()", b.Post(popup, fields).Html);
            Assert.Matches("Lead Lee[\\s\\S]*>90<", b.Get("/en/UI/Company/OpenJob/SearchCandidate.aspx").Html);
            Assert.Contains("txtSearchRating0  size=2 value=80>", b.Get(popup.PathAndQuery).Html);
        }

        [Fact]
        public void CharacteristicsPopupReweightsTheRanking() => ReweightTwoItems(
            "INSERT INTO PositionCharacter (JobPositionSid, strengthSid, strength, placeInList) VALUES (@p0, 1, 'Leadership', 1), (@p0, 2, 'Patience', 2)",
            "INSERT INTO CandidatePersonality (candidateSid, strengthSid) VALUES (@p0, 1)",
            "RankingDisplayModifyCharacteristics.aspx", "ModifyCharacteristics1$btnSaveNClose");

        [Fact]
        public void WinningAttributesPopupReweightsTheRanking() => ReweightTwoItems(
            "INSERT INTO PositionWinningAttributes (JobPositionSid, WinningAttributesSid, WinningAttributesSidDescription, OrderInList) VALUES (@p0, 1, 'Team player', 1), (@p0, 2, 'Self-starter', 2)",
            "INSERT INTO CandidateResumeItem (candidateSid, kind, itemSid) VALUES (@p0, 'SW', 1)",
            "RankingDisplayModifyWinAttrib.aspx", "ModifyWinAttributes1$SaveNClose");
    }
}
