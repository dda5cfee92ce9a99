/*
 * Checks on the shared Site that /en/default.aspx redirects to the landing page, turning lingo
 * into a culture code whatever its case and dropping a lingo it does not map.
 */
using Xunit;

namespace BrilaBex.Tests
{
    [Collection("site")]
    public class SiteEntryTests
    {
        readonly Site site;
        public SiteEntryTests(Site site) { this.site = site; }

        [Theory]
        [InlineData("?lingo=zh", "/en/UI/LandingPage.aspx?lingo=zh-CN")]
        [InlineData("?lingo=EN", "/en/UI/LandingPage.aspx?lingo=en-US")]
        [InlineData("?lingo=fr", "/en/UI/LandingPage.aspx")]
        [InlineData("", "/en/UI/LandingPage.aspx")]
        public void DefaultRedirectsToLandingPageByLanguage(string query, string expected)
        {
            // Browser follows the redirect, so PathAndQuery is the landing page's address.
            Assert.Equal(expected, new Browser(site).Get("/en/default.aspx" + query).PathAndQuery);
        }
    }
}
