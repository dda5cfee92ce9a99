/*
 * Opens each campaign landing page with a recipient's sid and checks that only that recipient's
 * clicked flag gets set in DemoMailRecipients.
 */
using Xunit;

namespace BrilaBex.Tests
{
    [Collection("site")]
    public class CampaignTests
    {
        readonly Site site;
        public CampaignTests(Site site) { this.site = site; }

        [Theory]
        [InlineData("/en/UI/Company/DemoCompany.aspx", "c1")]
        [InlineData("/en/Admin/DemoEmployer.aspx", "e1")]
        [InlineData("/en/UI/Candidate/DemoCandidateChn.aspx", "k1")]
        [InlineData("/en/MessageDemo.aspx", "m1")]
        public void CampaignLinkMarksRecipientClicked(string page, string sid)
        {
            site.Scalar("INSERT INTO DemoMailRecipients (userid, emailAddress) VALUES (@p0, 'a@b.example')", sid);
            // This recipient's id extends the first one, so the flag must be set by an exact
            // userid match and not by a prefix.
            site.Scalar("INSERT INTO DemoMailRecipients (userid, emailAddress) VALUES (@p0, 'o@b.example')", sid + "x");

            Assert.Equal(200, new SiteFrameTests(site).SignedIn().Get(page + "?sid=" + sid).Status);
            Assert.Equal(true, site.Scalar("SELECT clicked FROM DemoMailRecipients WHERE userid = @p0", sid));
            Assert.Equal(false, site.Scalar("SELECT clicked FROM DemoMailRecipients WHERE userid = @p0", sid + "x"));
            // Rows from the other theory cases may already be clicked, so the check leaves out
            // those four ids.
            Assert.Equal(0, site.Scalar("SELECT COUNT(*) FROM DemoMailRecipients WHERE clicked = 1 AND userid NOT IN ('c1', 'e1', 'k1', 'm1')"));
        }
    }
}
