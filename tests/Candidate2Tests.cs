/*
 * Exercises the candidate side of the site end to end: builder navigation, job search and
 * applying, CV writer purchase by trial, Alipay and PayPal, sample CV requests with their mail,
 * click-tracking redirects, partner job pages and rewards. Candidate and Position write fixture
 * rows straight to the database through site.Scalar and return the new ids, and LogIn signs a
 * fresh Browser in with the password those rows carry. The payment tests post notifications to the
 * site and mark the payment as paid at the gateway named in the site's local.config, so the
 * outcome depends on what that gateway reports.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace BrilaBex.Tests
{
    [Collection("site")]
    public class Candidate2Tests
    {
        readonly Site site;
        public Candidate2Tests(Site site) { this.site = site; }
        /// <summary>
        /// Name prefix of the controls in the page body, which the posted form keys need in order
        /// to match the names the pages render.
        /// </summary>
        const string B = "MPContainer$Template$body$";

        /// <summary>
        /// Builds form fields from name, value pairs and prefixes each name with B:
        /// Fields("txtSearch", "Zebra") gives one entry keyed MPContainer$Template$body$txtSearch.
        /// An odd count throws IndexOutOfRangeException for the last name's missing value, and a
        /// repeated name keeps its last value.
        /// </summary>
        static Dictionary<string, string> Fields(params string[] nameValues)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < nameValues.Length; i += 2) d[B + nameValues[i]] = nameValues[i + 1];
            return d;
        }

        /// <summary>
        /// One batch inserts the candidate and reads SCOPE_IDENTITY, so the result is the new
        /// candidateSid; Convert is needed because Scalar returns object. The password secret1 is
        /// the one LogIn posts.
        /// </summary>
        int Candidate(string email) => System.Convert.ToInt32(site.Scalar("INSERT INTO Candidate (emailAddress, password, firstName, lastName, mailLanguage, status) VALUES (@p0, 'secret1', 'Ann', 'Lee', 'en-US', 1); SELECT SCOPE_IDENTITY()", email));

        /// <summary>
        /// Each call inserts its own Company row and links the position to it through the first
        /// SCOPE_IDENTITY, then returns the second one, the positionSid.
        /// </summary>
        int Position(string name, string status = "Posted") => System.Convert.ToInt32(site.Scalar("INSERT INTO Company (Name) VALUES ('Acme'); INSERT INTO Position (CompanySid, positionName, Status, CreationDate) VALUES (SCOPE_IDENTITY(), @p0, @p1, GETDATE()); SELECT SCOPE_IDENTITY()", name, status));

        Browser LogIn(string email)
        {
            var b = new Browser(site);
            b.Post(b.Get("/en/UI/candidate/CandidateLoginForm.aspx"), Fields("txtLoginEmail", email, "txtPassword", "secret1", "btnLogin.x", "5", "btnLogin.y", "5"));
            return b;
        }

        Page Search(Browser b, string text) => b.Post(b.Get("/en/UI/Candidate/SearchJob/CandidateJobSearch.aspx"), Fields("txtSearch", text, "lstProvince", null, "btnSearch", "Search"));

        [Fact]
        public void CandidateHomeShowsTheBuilderStepsDone()
        {
            Candidate("steps@c2.example");
            var b = LogIn("steps@c2.example");
            b.Post(b.Get("/en/UI/Candidate/ResumeBuilder/SelfProfiling/CoverLetter.aspx"), Fields("txtCoverLetter", "Hello.", "btnNext", "Next"));
            string html = b.Get("/en/UI/Candidate/CandidateHome.aspx").Html;
            // The gap allows up to 200 characters, and since . does not match a newline, the tick
            // image must follow the link on the same line.
            Assert.Matches("Cover letter</a></td>.{0,200}check.gif", html);
            Assert.Matches("PurchaseCVWriter.aspx\" class=body_text>References</a></td>.{0,200}square.jpg", html); // locked until the CV writer is bought
        }

        [Fact]
        public void NavigationOffersThePaidStepsOnlyOnceTheCVWriterIsBought()
        {
            int sid = Candidate("nav@c2.example");
            var b = LogIn("nav@c2.example");
            string[] paid = { "ExperienceTitle.aspx", "Qualifications.aspx", "CompensationAndBenifits.aspx", "References.aspx", "ProfessionalAchievement.aspx", "CharacterAttributes.aspx" };
            // Joins the HTML of two pages so that each check below covers the navigation of both.
            string Pages() => b.Get("/en/UI/Candidate/CandidateMailLanguage.aspx").Html + b.Get("/en/UI/Candidate/ResumeBuilder/PersonalDetails/AfterPersonalInfoSaved.aspx").Html;
            string unpaid = Pages();
            Assert.Contains("/en/UI/candidate/PurchaseCVWriter.aspx\">Qualifications", unpaid);
            foreach (string page in paid) Assert.DoesNotContain(page, unpaid);
            site.Scalar("UPDATE Candidate SET CVWriteStatus = 1 WHERE candidateSid = @p0", sid);
            string bought = Pages();
            foreach (string page in paid) Assert.Contains(page, bought);
            Assert.Contains("btnNext", bought);
        }

        [Fact]
        public void SearchListsOpenJobsAndAppliesFromThePopup()
        {
            int sid = Candidate("search@c2.example"), position = Position("Zebra Keeper");
            // A closed position with the same word must be left out of the results, as checked
            // below.
            Position("Zebra Trainer", "Closed");
            site.Scalar("INSERT INTO LanguageProficiency (CandidateSid, PlaceInList, LanguageDialectSid, WrittenCompetencySid, SpokenCompetencySid) VALUES (@p0, 0, 1, 1, 1)", sid);
            var b = LogIn("search@c2.example");
            var page = Search(b, "Zebra");
            Assert.EndsWith("/CandidateJobSearchResults.aspx", page.Url.AbsolutePath);
            Assert.Contains("Zebra Keeper", page.Html);
            Assert.DoesNotContain("Zebra Trainer", page.Html);
            Assert.Contains("1 Job(s) Found", page.Html);
            // Follows the job title link by posting its postback target, read from the encoded
            // __doPostBack call.
            page = b.Post(page, new Dictionary<string, string>(), Regex.Match(page.Html, @"__doPostBack\(&#39;([^&]*lbJobTitle)|__doPostBack\('([^']*lbJobTitle)").Groups[1].Value);
            Assert.Contains("option=candidate", page.PathAndQuery);
            page = b.Post(page, new Dictionary<string, string> { ["btnApply"] = "Apply" });
            Assert.EndsWith("/QualificationQuestionnaire.aspx", page.Url.AbsolutePath);
            page = b.Post(page, Fields("btnNext", "Next"));
            page = b.Post(page, new Dictionary<string, string> { ["canAchievements"] = "1#a", ["canResponsibilities"] = "2#b", ["canWinningAttributes"] = "1#d", ["hdRank"] = "2#e", ["btnSubmit"] = "Submit" });
            // Exactly one Applicants row must link this candidate to this position after the
            // questionnaire is submitted.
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

        /// <summary>
        /// Takes the gateway's scheme, host and port from the PayPalUrl setting in the site's
        /// local.config and appends path, so the tests reach the gateway the site is set up to
        /// call.
        /// </summary>
        string Gateway(string path) => Regex.Match(File.ReadAllText(Path.Combine(site.Data, "site", "local.config")), "PayPalUrl\" value=\"(http://[^/]+)").Groups[1].Value + path;
        /// <summary>
        /// Posts body as a form to url and returns the response text; WebClient throws WebException
        /// on an error status.
        /// </summary>
        static string Send(string url, string body) { using (var w = new WebClient()) { w.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded"; return w.UploadString(url, body); } }
        object CVWriter(int sid) => site.Scalar("SELECT CVWriteStatus FROM Candidate WHERE candidateSid = @p0", sid);

        [Fact]
        public void CVWriterTrialIsGrantedWhenTrialIsOn()
        {
            int sid = Candidate("trial@c2.example");
            // The trial switch is global, so the finally block turns it off again even if the
            // purchase fails; CVWriterAlipayAndPayPalEnableOnlyAPaidPayment expects no free trial
            // button.
            site.Scalar("UPDATE Configuration SET ConfigValue = 'true' WHERE ConfigKey = 'isTrialStatus'");
            try
            {
                var b = LogIn("trial@c2.example");
                // imgFreeTrial is an image button, so a click is posted as its .x and .y
                // coordinates.
                var page = b.Post(b.Get("/en/UI/Candidate/PurchaseCVWriter2.aspx"), new Dictionary<string, string> { ["imgFreeTrial.x"] = "1", ["imgFreeTrial.y"] = "1" });
                Assert.Contains("Thank you for your purchase", page.Html);
            }
            finally { site.Scalar("UPDATE Configuration SET ConfigValue = 'false' WHERE ConfigKey = 'isTrialStatus'"); }
            Assert.Equal(1, CVWriter(sid));
            Assert.Equal(true, site.Scalar("SELECT CVWriteTrial FROM Candidate WHERE candidateSid = @p0", sid));
        }

        [Fact]
        public void CVWriterAlipayAndPayPalEnableOnlyAPaidPayment()
        {
            int sid = Candidate("buy@c2.example");
            var b = LogIn("buy@c2.example");
            var page = b.Get("/en/UI/Candidate/PurchaseCVWriter2.aspx");
            Assert.DoesNotContain("imgFreeTrial", page.Html);
            Assert.Contains("action=\"" + Gateway("/cgi-bin/webscr") + "\"", page.Html);
            Assert.Contains("Billing stand-in", b.Post(page, new Dictionary<string, string> { ["imgAlipay.x"] = "1", ["imgAlipay.y"] = "1" }).Html);
            // The notification fields, listed in name order, form the string that is signed;
            // out_trade_no is the trade number the site stored when Alipay was chosen.
            string fields = "notify_id=N" + sid + "&out_trade_no=" + site.Scalar("SELECT AlipayTradeNo FROM Candidate WHERE candidateSid = @p0", sid) + "&trade_status=TRADE_SUCCESS";
            // The sign is GetMD5 of those fields with the key appended, so the signature is valid
            // and only the payment state decides between fail and success.
            string notify = fields + "&sign=" + BrilaBex.CommonClasses.Alipay.GetMD5(fields + "SECURITY_KEY_PLACEHOLDER", "utf-8") + "&sign_type=MD5";
            // While the gateway does not yet know the payment as paid, the notice is rejected and
            // the flag stays 0.
            Assert.StartsWith("fail", Send(site.Url("/en/UI/Candidate/AlipayNotify.aspx"), notify));
            Assert.Equal(0, CVWriter(sid));
            // Marks payment N plus the sid as paid at the gateway, after which the identical
            // notice succeeds.
            Send(Gateway("/test/paid?id=N" + sid), "");
            Assert.StartsWith("success", Send(site.Url("/en/UI/Candidate/AlipayNotify.aspx"), notify));
            Assert.Equal(1, CVWriter(sid));
            int other = Candidate("paypal@c2.example");
            // custom carries the candidate's sid, and txn_id is the payment id that the gateway is
            // told about below.
            string ipn = "txn_id=P" + other + "&payment_status=Completed&payer_status=verified&custom=" + other;
            Send(site.Url("/en/UI/Candidate/Notify.aspx"), ipn);
            // The unconfirmed notice changes nothing; only after the gateway marks this payment as
            // paid does the same notice set the flag.
            Assert.Equal(0, CVWriter(other));
            Send(Gateway("/test/paid?id=P" + other), "");
            Send(site.Url("/en/UI/Candidate/Notify.aspx"), ipn);
            Assert.Equal(1, CVWriter(other));
        }

        string Mail(string to)
        {
            // Waits up to 50 times 100 ms, about five seconds, for a mail to that address to
            // appear in site.Mails().
            for (int i = 0; i < 50 && !System.Linq.Enumerable.Any(site.Mails(), m => m.Contains("To: " + to)); i++) System.Threading.Thread.Sleep(100);
            // Single throws if no mail or more than one mail matches, so each test must mail an
            // address of its own.
            return System.Linq.Enumerable.Single(site.Mails(), m => m.Contains("To: " + to));
        }

        Page RequestSample(string page, string email) => new Browser(site).Post(new Browser(site).Get(page), new Dictionary<string, string> {
            ["txtFirstName"] = "Bo", ["txtLastName"] = "Wu", ["txtContactEmail"] = email, ["ddnInd"] = "1", ["ddnMgm"] = "1", ["btnSave"] = "Send" });

        [Fact]
        public void SampleCVRequestIsStoredMailedAndConfirmed()
        {
            Assert.Contains("Your sample CV has been sent", RequestSample("/en/UI/Candidate/InfoCollection.aspx?param=fair", "sample@c2.com").Html);
            // The English page stores requestLanguage E and the param value as campaign; the zh-cn
            // page below stores S.
            Assert.Equal("E", site.Scalar("SELECT requestLanguage FROM PreCandidate WHERE emailAddress = 'sample@c2.com' AND campaign = 'fair'"));
            var mail = Mail("sample@c2.com");
            Assert.Contains("sale_sam.jpg", mail);
            Assert.Contains("p2=fair", mail);
            Assert.Contains("简历范例已发送", RequestSample("/en/UI/Candidate/InfoCollection.zh-cn.aspx", "yangben@c2.com").Html);
            Assert.Equal("S", site.Scalar("SELECT requestLanguage FROM PreCandidate WHERE emailAddress = 'yangben@c2.com'"));
            Mail("yangben@c2.com");
        }

        [Fact]
        public void SampleCVRequestWithoutEmailIsRefused()
        {
            var page = RequestSample("/en/UI/Candidate/InfoCollection.aspx", "");
            Assert.Contains("Enter your e-mail address.", page.Html);
            // No PreCandidate row with an empty address may be stored.
            Assert.Equal(0, site.Scalar("SELECT COUNT(*) FROM PreCandidate WHERE emailAddress = ''"));
        }

        /// <summary>The Location a tracking page redirects to (not followed: it names an outside site).</summary>
        string Location(string path)
        {
            var req = WebRequest.CreateHttp(site.Url(path));
            // Without this the request would follow the redirect to the outside host; a 3xx
            // response is returned rather than thrown, so its header can be read.
            req.AllowAutoRedirect = false;
            using (var res = (HttpWebResponse)req.GetResponse()) return res.Headers["Location"];
        }

        [Fact]
        public void TrackedClicksAreRecordedAndCountedBeforeRedirect()
        {
            object Clicks(string page) => site.Scalar("SELECT COUNT(*) FROM VisitInfo WHERE kind = 'Click' AND page = @p0", page);
            Assert.Equal("http://www.jobsite.example/Cand-E.html", Location("/en/Cand-E.aspx"));
            Assert.Equal("http://cn.jobsite.example/m/chinese/Cand-C.html", Location("/en/Chinese/Cand-C.aspx"));
            Assert.Equal(1, Clicks("/en/Cand-E.aspx"));
            Assert.Equal(1, Clicks("/en/Chinese/Cand-C.aspx"));
            // Packs both counters into one number, English times 1000 plus Chinese: 3 and 7 give
            // 3007, so one click on each page adds 1001. This holds only while ChineseCount stays
            // under 1000.
            var before = site.Scalar("SELECT EnglishCount * 1000 + ChineseCount FROM Counts");
            Assert.StartsWith("http://cvpartner.example/", Location("/en/zennovex/en/For-CV-Writer.aspx"));
            Assert.StartsWith("http://partner-site.example/", Location("/en/zennovex/cn/For-CV-Writer.aspx"));
            Assert.Equal(System.Convert.ToInt32(before) + 1001, site.Scalar("SELECT EnglishCount * 1000 + ChineseCount FROM Counts"));
        }

        [Fact]
        public void PartnerJobPageAppliesThroughRegistration()
        {
            int position = Position("Partner Analyst");
            var b = new Browser(site);
            Assert.DoesNotContain("btnApply", b.Get("/en/Partner/DraraTia.aspx").Html);
            var page = b.Post(b.Get("/en/Partner/DraraTia.aspx?positionSid=" + position), new Dictionary<string, string> { ["btnApply"] = "Apply" });
            // Applying without an account leads to the resume upload page, with the position sid
            // carried along.
            Assert.EndsWith("/CandidateResumeUpload.aspx?positionSid=" + position, page.PathAndQuery);
        }

        [Fact]
        public void RewardsAreShownAndRedeemedOnceCredentialsAreSaved()
        {
            int sid = Candidate("reward@c2.example"), position = Position("Reward Hunter");
            // An open job row worth 250 for this candidate, which RewardsBalance shows once the
            // credentials are saved.
            site.Scalar("INSERT INTO OpenJobStatus (CandidateSid, JobPositionSid, Reward) VALUES (@p0, @p1, 250)", sid, position);
            var b = LogIn("reward@c2.example");
            var page = b.Get("/en/UI/Candidate/RTPSelection.aspx");
            // Reads the radio button's rendered name from the page; selecting it stores RTPSid 1,
            // as the next check asserts.
            page = b.Post(page, new Dictionary<string, string> { [Regex.Match(page.Html, "name=\"([^\"]*rbRTP)\"").Groups[1].Value] = "rbRTP", ["btnSelectRTP"] = "Select RTP" });
            Assert.Equal(1, site.Scalar("SELECT RTPSid FROM Candidate WHERE candidateSid = @p0", sid));
            Assert.Contains("Enter your membership credentials", b.Get("/en/UI/Candidate/Rewards/RewardsBalance.aspx").Html);
            page = b.Get("/en/UI/Candidate/Octopus/OctopusMemberCredentials.aspx");
            // Without a passport number the credentials are refused; the second post adds one and
            // is accepted.
            Assert.Contains("Please fill in Identity", b.Post(page, Fields("txtCardNumber", "C1", "txtMembershipNumber", "M1", "btnSubmit", "Submit")).Html);
            Assert.Contains("You succesfully entered your credentials", b.Post(page, Fields("txtCardNumber", "C1", "txtMembershipNumber", "M1", "txtPassportNumber", "P1", "btnSubmit", "Submit")).Html);
            page = b.Get("/en/UI/Candidate/Rewards/RewardsBalance.aspx");
            Assert.Contains(">250</span>", page.Html);
            Assert.Contains("Reward Hunter", page.Html);
            Assert.Contains("Your rewards have been redeemed", b.Post(page, Fields("btnIssueRewards", "Redeem my rewards")).Html);
            Assert.Equal(true, site.Scalar("SELECT IsRedeemed FROM OpenJobStatus WHERE CandidateSid = @p0", sid));
            Assert.Contains("pts", new Browser(site).Get("/en/UI/Candidate/RTPInformation.aspx?ID=1").Html);
        }
    }
}
