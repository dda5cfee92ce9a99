using System.Collections.Generic;
using Xunit;

namespace BrilaBex.Tests
{
    [Collection("site")]
    public class SiteFrameTests
    {
        readonly Site site;
        public SiteFrameTests(Site site) { this.site = site; }

        [Fact]
        public void LandingPageSwitchesLanguageByQueryAndButtons()
        {
            var browser = new Browser(site);
            var page = browser.Get("/en/UI/LandingPage.aspx");
            Assert.Contains("Welcome to BrilaBex", page.Html);
            Assert.Contains("欢迎来到 BrilaBex", browser.Get("/en/ui/landingpage.aspx?lingo=zh-CN").Html);

            page = browser.Post(browser.Get("/en/UI/LandingPage.aspx?lingo=en-US"), new Dictionary<string, string> { ["MPContainer$Template$body$btnCN"] = "CN" });
            Assert.Contains("欢迎来到 BrilaBex", page.Html);
            page = browser.Post(page, new Dictionary<string, string> { ["MPContainer$Template$body$btnEN"] = "EN" });
            Assert.Contains("Welcome to BrilaBex", page.Html);
        }

        [Fact]
        public void LandingPageShowsLogoByConfiguration()
        {
            Assert.Contains("showLogo\" value=\"1\"", new Browser(site).Get("/en/UI/LandingPage.aspx").Html);
            site.Scalar("UPDATE Configuration SET ConfigValue = 'false' WHERE ConfigKey = 'showLogo'");
            try { Assert.DoesNotContain("showLogo\" value=\"1\"", new Browser(site).Get("/en/UI/LandingPage.aspx").Html); }
            finally { site.Scalar("UPDATE Configuration SET ConfigValue = 'true' WHERE ConfigKey = 'showLogo'"); }
        }

        [Fact]
        public void LogoutGoesToLandingPage()
        {
            Assert.Equal("/en/UI/LandingPage.aspx", new Browser(site).Get("/en/UI/Common/Logout.aspx").PathAndQuery);
        }

        [Theory]
        [InlineData("/en/UI/Candidate/DemoCandidateChn.aspx?sid=d1", "/en/ui/candidate/candidateloginform.aspx?destination=/en/UI/Candidate/DemoCandidateChn.aspx")]
        [InlineData("/en/UI/Company/UpdateFinish.aspx", "/en/ui/company/employerslogin.aspx?destination=/en/UI/Company/UpdateFinish.aspx")]
        [InlineData("/en/MessageDemo.aspx?sid=d1", "/en/UI/LandingPage.aspx")]
        public void LoginGateSendsVisitorToTheLoginPageOfTheArea(string page, string expected)
        {
            site.Scalar("INSERT INTO DemoMailRecipients (userid) SELECT 'd1' WHERE NOT EXISTS (SELECT 1 FROM DemoMailRecipients WHERE userid = 'd1')");
            Assert.Equal(expected, new Browser(site).Get(page).PathAndQuery);
            Assert.Equal(false, site.Scalar("SELECT clicked FROM DemoMailRecipients WHERE userid = 'd1'"));
        }

        [Theory]
        [InlineData("/en/UI/ContactUs.aspx", "Contact Us")]
        [InlineData("/en/UI/CandidateUserAgreement.aspx", "Candidate User Agreement")]
        [InlineData("/en/UI/EmployerUserAgreement.aspx?lingo=zh-CN", "雇主用户协议")]
        [InlineData("/en/UI/TermsOfUsage.aspx", "Terms of Usage")]
        [InlineData("/en/UI/PrivacyPolicyen-US.aspx", "Privacy Policy")]
        [InlineData("/en/UI/pop_guide_employers.aspx", "Employers' Guide")]
        [InlineData("/en/UI/sitemap.aspx", "Site Map")]
        [InlineData("/en/UI/ExceptionInfo.aspx", "An error occurred")]
        [InlineData("/en/ErrorMessage.aspx", "An error occurred")]
        [InlineData("/en/Partner/ORRedemption.aspx", "Reward Redemption")]
        public void StaticPagesOpenWithTheirTexts(string page, string text)
        {
            var result = new Browser(site).Get(page);
            Assert.Equal(200, result.Status);
            Assert.Contains(text, result.Html);
        }
    }

    public class BrowserGateTests : System.IDisposable
    {
        readonly Site site = new Site("LIMIT_BROWSER=true");
        public void Dispose() => site.Dispose();

        [Fact]
        public void UnsupportedBrowserGoesToBrowserNotSupportedKeepingLingo()
        {
            var browser = new Browser(site) { UserAgent = "Mozilla/5.0 (X11; Linux x86_64) Chrome/120.0" };
            Assert.Equal("/en/BrowserNotSupported.aspx?lingo=zh-CN", browser.Get("/en/UI/LandingPage.aspx?lingo=zh-CN").PathAndQuery);
            Assert.Contains("Welcome to BrilaBex", new Browser(site).Get("/en/UI/LandingPage.aspx").Html);
        }
    }
}
