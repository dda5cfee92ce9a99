/*
 * Checks the three ranking pop-ups linked from an employer's candidate search. Each test seeds an
 * employer, a job and a candidate through the site fixture and reads the candidate's score on
 * SearchCandidate. It then posts new weights to the pop-up and checks four things: a total over
 * 100 is refused, a valid save closes the window, the stored weights show when the pop-up is
 * reopened, and the re-ranked score shows in the search. ReweightTwoItems holds the flow shared by
 * the characteristics and winning-attributes pop-ups, which differ only in seed SQL, page name and
 * save button.
 */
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

        /// <summary>Opens SearchCandidate from the dashboard, then the pop-up that it links under the given page name.</summary>
        static (Page, Page) Popup(Browser b, string name)
        {
            var dash = b.Get("/en/UI/Company/OpenJob/OpenPositions.aspx");
            // Only the Search button is posted, under the name that the regex finds in the
            // dashboard HTML beside the value "Search".
            var search = b.Post(dash, new Dictionary<string, string> { [Regex.Match(dash.Html, "name=\"([^\"]+)\" value=\"Search\"").Groups[1].Value] = "Search" });
            // The pop-up URL is the first href that ends in the given page name, passed to Get as
            // written in the page.
            return (search, b.Get(Regex.Match(search.Html, "href=\"([^\"]*" + name + ")\"").Groups[1].Value));
        }

        [Fact]
        public void ResponsibilitiesPopupReweightsTheRanking()
        {
            var (b, company, user) = site.Employer();
            int pos = site.SpecJob(company, user);
            // The candidate holds only the responsibility of sid 1, so the score shown after
            // reweighting follows that responsibility's weight.
            site.Scalar("INSERT INTO CandidateResumeItem (candidateSid, kind, itemSid) VALUES (@p0, 'SR', 1)", site.Candidate("Half"));
            var (search, popup) = Popup(b, "RankingDispModifyResp.aspx");
            Assert.DoesNotContain("Half Lee", search.Html);   // 50 of the 70 needed
            Assert.Contains("Grow revenue", popup.Html);
            // goal1 is the goal's weight, and goal1Res1 and goal1Res2 are the weights of its two
            // responsibilities. 80 + 30 = 110 is refused as over 100, and 80 + 20 = 100 is then
            // saved.
            var fields = new Dictionary<string, string> { ["goal1"] = "100", ["goal1Res1"] = "80", ["goal1Res2"] = "30", ["ModifyResponsibilities1$SaveNClose"] = "x" };
            Assert.Contains("should not exceed 100", b.Post(popup, fields).Html);
            fields["goal1Res2"] = "20";
            Assert.Contains("window.close()", b.Post(popup, fields).Html);
            // The saved first weight lands in PositionSearchRating, and one summary row remains
            // for each of the two responsibilities.
            Assert.Equal(80, site.Scalar("SELECT RespWeightage FROM PositionSearchRating WHERE JobPositionSid = @p0 AND OrderInList = 1", pos));
            Assert.Equal(2, site.Scalar("SELECT COUNT(*) FROM PositionResponsibilitySummary WHERE JobPositionSid = @p0", pos));
            // With its responsibility weighted 80, the candidate now appears in the search with
            // the score 80.
            Assert.Matches("Half Lee[\\s\\S]*>80<", b.Get("/en/UI/Company/OpenJob/SearchCandidate.aspx").Html);
            Assert.Contains("name=goal1Res1 size=2 value=80>", b.Get(popup.PathAndQuery).Html);
        }

        /// <summary>A job ranked on its two responsibilities and two more items (sids 1, 2), and a candidate holding
        /// all but the second item: 75 until the pop-up weights the items 80/20 (a total over 100 is refused).</summary>
        void ReweightTwoItems(string items, string held, string page, string button)
        {
            var (b, company, user) = site.Employer();
            // The items SQL runs with the new job's key as @p0, adding the job's two ranked items
            // of sids 1 and 2.
            site.Scalar(items, site.SpecJob(company, user));
            // held gives the candidate the first item only. The appended insert gives both
            // responsibilities, so only the item weights move the score.
            site.Scalar(held + "; INSERT INTO CandidateResumeItem (candidateSid, kind, itemSid) VALUES (@p0, 'SR', 1), (@p0, 'SR', 2)", site.Candidate("Lead"));
            var (search, popup) = Popup(b, page);
            // At the default 50/50 item weights the score is 75, and at 80/20 it is 90. Both fit
            // an even mix of full responsibility credit with the held item's share: (100 + 50) / 2
            // and (100 + 80) / 2.
            Assert.Matches("Lead Lee[\\s\\S]*>75<", search.Html);
            Assert.Contains("txtSearchRating1  size=2 value=50>", popup.Html);
            // 90 + 20 = 110 is refused. 80 + 20 = 100 is saved, and the first input then shows 80
            // when the pop-up is reopened.
            var fields = new Dictionary<string, string> { ["txtSearchRating0"] = "90", ["txtSearchRating1"] = "20", [button] = "x" };
            Assert.Contains("should not exceed 100", b.Post(popup, fields).Html);
            fields["txtSearchRating0"] = "80";
            Assert.Contains("window.close()", b.Post(popup, fields).Html);
            Assert.Matches("Lead Lee[\\s\\S]*>90<", b.Get("/en/UI/Company/OpenJob/SearchCandidate.aspx").Html);
            Assert.Contains("txtSearchRating0  size=2 value=80>", b.Get(popup.PathAndQuery).Html);
        }

        /// <summary>
        /// The characteristic items are strengths 1 and 2 of the job, and the candidate holds
        /// strength 1.
        /// </summary>
        [Fact]
        public void CharacteristicsPopupReweightsTheRanking() => ReweightTwoItems(
            "INSERT INTO PositionCharacter (JobPositionSid, strengthSid, strength, placeInList) VALUES (@p0, 1, 'Leadership', 1), (@p0, 2, 'Patience', 2)",
            "INSERT INTO CandidatePersonality (candidateSid, strengthSid) VALUES (@p0, 1)",
            "RankingDisplayModifyCharacteristics.aspx", "ModifyCharacteristics1$btnSaveNClose");

        /// <summary>
        /// The winning attributes are sids 1 and 2 of the job, and the candidate holds attribute 1
        /// as a resume item of kind SW.
        /// </summary>
        [Fact]
        public void WinningAttributesPopupReweightsTheRanking() => ReweightTwoItems(
            "INSERT INTO PositionWinningAttributes (JobPositionSid, WinningAttributesSid, WinningAttributesSidDescription, OrderInList) VALUES (@p0, 1, 'Team player', 1), (@p0, 2, 'Self-starter', 2)",
            "INSERT INTO CandidateResumeItem (candidateSid, kind, itemSid) VALUES (@p0, 'SW', 1)",
            "RankingDisplayModifyWinAttrib.aspx", "ModifyWinAttributes1$SaveNClose");
    }
}
