/*
 * Integration tests that drive the site through a Browser helper against a Site fixture and check
 * the rendered HTML or the final path and query. They cover language switching, the logo setting,
 * login gates and their return paths, the error page, tracked links, static pages and the browser
 * gate. SiteFrameTests uses one injected Site, so a test that changes its database must put the
 * change back. SignedIn and LogIn insert a fresh candidate with a random email, so repeated logins
 * never reuse an account. BrowserGateTests builds its own Site with a setting and disposes of it.
 */
using System.Collections.Generic;
using Xunit;

namespace BrilaBex.Tests
{
    /// <summary>
    /// xUnit runs tests in the same collection one after another, so the shared database is never
    /// changed by two of these tests at once.
    /// </summary>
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
            // A lower-case path still serves the page, and the lingo query alone switches it to
            // Chinese.
            Assert.Contains("欢迎来到 BrilaBex", browser.Get("/en/ui/landingpage.aspx?lingo=zh-CN").Html);

            // The page is first forced to en-US, so the Chinese text that follows can only come
            // from posting the CN button field.
            page = browser.Post(browser.Get("/en/UI/LandingPage.aspx?lingo=en-US"), new Dictionary<string, string> { ["MPContainer$Template$body$btnCN"] = "CN" });
            Assert.Contains("欢迎来到 BrilaBex", page.Html);
            // Posting from the Chinese page checks that the EN button switches back.
            page = browser.Post(page, new Dictionary<string, string> { ["MPContainer$Template$body$btnEN"] = "EN" });
            Assert.Contains("Welcome to BrilaBex", page.Html);
        }

        [Fact]
        public void LandingPageShowsLogoByConfiguration()
        {
            Assert.Contains("showLogo\" value=\"1\"", new Browser(site).Get("/en/UI/LandingPage.aspx").Html);
            // This change hits the shared database, so the finally block restores 'true' for later
            // tests in the collection.
            site.Scalar("UPDATE Configuration SET ConfigValue = 'false' WHERE ConfigKey = 'showLogo'");
            try { Assert.DoesNotContain("showLogo\" value=\"1\"", new Browser(site).Get("/en/UI/LandingPage.aspx").Html); }
            finally { site.Scalar("UPDATE Configuration SET ConfigValue = 'true' WHERE ConfigKey = 'showLogo'"); }
        }

        /// <summary>A candidate signed in through the login form.</summary>
        internal Browser SignedIn()
        {
            var b = new Browser(site);
            LogIn(b, b.Get("/en/UI/candidate/CandidateLoginForm.aspx"));
            return b;
        }

        /// <summary>Logs a new candidate in on the given login page; the page the login leads to.</summary>
        Page LogIn(Browser b, Page page)
        {
            string email = "frame" + System.Guid.NewGuid().ToString("N").Substring(0, 8) + "@c.com";
            site.Scalar("INSERT INTO Candidate (emailAddress, password, status) VALUES (@p0, 'secret1', 1)", email);
            // The control prefix is read from the rendered name of the email box, so the posted
            // field names follow whatever naming container the page renders.
            string prefix = System.Text.RegularExpressions.Regex.Match(page.Html, "name=\"([^\"]*)txtLoginEmail\"").Groups[1].Value;
            // An HTML image input submits name.x and name.y, so these two coordinate fields make
            // the post read as a click on btnLogin.
            return b.Post(page, new Dictionary<string, string> { [prefix + "txtLoginEmail"] = email, [prefix + "txtPassword"] = "secret1",
                [prefix + "btnLogin.x"] = "5", [prefix + "btnLogin.y"] = "5" });
        }

        [Fact]
        public void LoginAfterTheGateReturnsToThePageAsked()
        {
            var b = new Browser(site);
            // Asking for a gated page first lands on the login form; logging in there must return
            // to the page that was asked for.
            Assert.Equal("/en/UI/Candidate/CandidateMailLanguage.aspx", LogIn(b, b.Get("/en/UI/Candidate/CandidateMailLanguage.aspx")).PathAndQuery);
        }

        [Fact]
        public void UnhandledErrorShowsTheErrorPage()
        {
            // A non-numeric positionsid is expected to end on ExceptionInfo rather than a raw
            // error.
            var page = new Browser(site).Get("/en/UI/Company/Buffer/JobSummary.aspx?positionsid=x");
            Assert.StartsWith("/en/UI/ExceptionInfo.aspx", page.PathAndQuery);
            Assert.Contains("An error occurred", page.Html);
        }

        [Fact]
        public void LandingPageLogsOutWhoeverWasLoggedIn()
        {
            var b = SignedIn();
            // Before the landing page is visited, the signed-in candidate can reach this gated
            // page.
            Assert.Equal("/en/UI/Candidate/DemoCandidateChn.aspx", b.Get("/en/UI/Candidate/DemoCandidateChn.aspx").PathAndQuery);
            b.Get("/en/UI/LandingPage.aspx");
            var login = b.Get("/en/UI/Candidate/DemoCandidateChn.aspx");
            // Redirects to the login form come back in lower case, so only the prefix is compared.
            Assert.StartsWith("/en/ui/candidate/candidateloginform.aspx", login.PathAndQuery);
            Assert.Contains("txtLoginEmail", login.Html);
        }

        [Fact]
        public void HelpPopupShowsTheHelpRowOfPageAndComponent()
        {
            var page = SignedIn().Get("/en/UI/Common/HelpShow.aspx?PageName=CandidateResumeUpload&ComponentName=imgResumeHelp");
            Assert.Contains("Upload your resume as a Word, PDF or text file.", page.Html);
        }

        [Theory]
        [InlineData("vlgn", "12", "/en/UI/Candidate/CandidateResumeUpload.aspx", 1)]
        [InlineData("vprd", "x1", "/en/ui/landingpage.aspx?lingo=en-US", 0)]
        public void TrackedLinkRecordsTheClickAndRedirects(string p, string sid, string expected, int tracked)
        {
            // Row vlgn/12 expects one Track row and the resume upload page; row vprd/x1 expects no
            // row and the landing page.
            var page = new Browser(site).Get("/en/UI/Dispatcher.aspx?p=" + p + "&sid=" + sid);
            Assert.StartsWith(expected, page.PathAndQuery);
            // The count covers every Track row for p, so it assumes no earlier test recorded that
            // page.
            Assert.Equal(tracked, site.Scalar("SELECT COUNT(*) FROM Track WHERE page = @p0", p));
        }

        [Fact]
        public void LogoutGoesToLandingPage()
        {
            Assert.Equal("/en/UI/LandingPage.aspx", new Browser(site).Get("/en/UI/Common/Logout.aspx").PathAndQuery);
        }

        [Theory]
        [InlineData("/en/UI/Candidate/DemoCandidateChn.aspx?sid=d1", "/en/ui/candidate/candidateloginform.aspx?destination=/en/UI/Candidate/DemoCandidateChn.aspx")]
        [InlineData("/en/UI/Company/UpdateFinish.aspx", "/en/ui/company/employerslogin.aspx?destination=/en/UI/Company/UpdateFinish.aspx")]
        [InlineData("/en/UI/Company/ManageCompanyUser.aspx", "/en/ui/company/employerslogin.aspx?destination=/en/UI/Company/ManageCompanyUser.aspx")]
        [InlineData("/en/UI/Company/OpenJob/CloseJob.aspx", "/en/ui/company/employerslogin.aspx?destination=/en/UI/Company/OpenJob/CloseJob.aspx")]
        [InlineData("/en/MessageDemo.aspx?sid=d1", "/en/UI/LandingPage.aspx")]
        public void LoginGateSendsVisitorToTheLoginPageOfTheArea(string page, string expected)
        {
            // The insert is guarded by NOT EXISTS, so running the rows again never duplicates d1.
            site.Scalar("INSERT INTO DemoMailRecipients (userid) SELECT 'd1' WHERE NOT EXISTS (SELECT 1 FROM DemoMailRecipients WHERE userid = 'd1')");
            Assert.Equal(expected, new Browser(site).Get(page).PathAndQuery);
            // Being turned away by the gate must leave the demo mail unmarked as clicked.
            Assert.Equal(false, site.Scalar("SELECT clicked FROM DemoMailRecipients WHERE userid = 'd1'"));
        }

        [Theory]
        [InlineData("/en/", "Welcome to BrilaBex")]
        [InlineData("/en/UI/ContactUs.aspx", "Contact Us")]
        [InlineData("/en/UI/CandidateUserAgreement.aspx", "Candidate User Agreement")]
        [InlineData("/en/UI/EmployerUserAgreement.aspx?lingo=zh-CN", "雇主用户协议")]
        [InlineData("/en/UI/TermsOfUsage.aspx", "Terms of Usage")]
        [InlineData("/en/UI/PrivacyPolicyen-US.aspx", "Privacy Policy")]
        [InlineData("/en/UI/pop_guide_employers.aspx", "Employers' Guide")]
        [InlineData("/en/UI/sitemap.aspx", "Site Map")]
        [InlineData("/en/UI/ExceptionInfo.aspx", "An error occurred")]
        [InlineData("/en/UI/Candidate/CVsample.aspx?lingo=zh-CN&sid=1", "简历样本")]
        [InlineData("/en/ErrorMessage.aspx", "An error occurred")]
        [InlineData("/en/Partner/ORRedemption.aspx", "Reward Redemption")]
        public void StaticPagesOpenWithTheirTexts(string page, string text)
        {
            var result = new Browser(site).Get(page);
            // Status is taken from the final response, so a page that redirected elsewhere would
            // still need that page to return 200.
            Assert.Equal(200, result.Status);
            Assert.Contains(text, result.Html);
        }
    }

    public class BrowserGateTests : System.IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each one gets its own Site with
        /// LIMIT_BROWSER set, released by Dispose.
        /// </summary>
        readonly Site site = new Site("LIMIT_BROWSER=true");
        public void Dispose() => site.Dispose();

        [Fact]
        public void UnsupportedBrowserGoesToBrowserNotSupportedKeepingLingo()
        {
            var browser = new Browser(site) { UserAgent = "Mozilla/5.0 (X11; Linux x86_64) Chrome/120.0" };
            // The redirect to BrowserNotSupported keeps the lingo query of the request.
            Assert.Equal("/en/BrowserNotSupported.aspx?lingo=zh-CN", browser.Get("/en/UI/LandingPage.aspx?lingo=zh-CN").PathAndQuery);
            // A Browser with its default user agent passes the gate and sees the landing page.
            Assert.Contains("Welcome to BrilaBex", new Browser(site).Get("/en/UI/LandingPage.aspx").Html);
        }
    }
}
