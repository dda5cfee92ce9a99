/*
 * Drives the candidate side of the site through a Browser that posts its forms, then checks the
 * resulting pages, database rows read through site.Scalar, saved resume files and captured mails.
 * A partial Browser adds multipart posting so registration can upload a resume. Helpers seed
 * candidates and positions straight into the database, log in, and register with a full set of
 * form fields whose names carry the page's control prefix. Each test uses its own email address,
 * which every lookup by email and every MailTo call relies on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Xunit;

namespace BrilaBex.Tests
{
    public sealed partial class Browser
    {
        /// <summary>Posts the page's form as multipart/form-data with the given files (field name -> file name, content).</summary>
        public Page PostFiles(Page page, IDictionary<string, string> fields, IDictionary<string, (string name, string content)> files)
        {
            // Starts from the form's own fields and blanks the postback event pair, so no control
            // event is named and the posted button field picks the handler; the caller's fields
            // then override any same-named field.
            var form = page.FormFields();
            form["__EVENTTARGET"] = form["__EVENTARGUMENT"] = "";
            foreach (var f in fields) form[f.Key] = f.Value;
            // The boundary is a GUID in "N" format (32 hex digits, no hyphens), so it is unlikely
            // to occur inside any value.
            string boundary = "----b" + Guid.NewGuid().ToString("N"), body = "";
            // Fields with a null value are skipped; each part is a delimiter line, a
            // Content-Disposition header, a blank line, the value and a CRLF.
            foreach (var f in form.Where(f => f.Value != null))
                body += "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n";
            // Every file part is typed text/plain whatever its name; an empty name and content, as
            // Register sends for the Chinese resume, still yields a part with filename="".
            foreach (var f in files)
                body += "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"; filename=\"" + f.Value.name + "\"\r\nContent-Type: text/plain\r\n\r\n" + f.Value.content + "\r\n";
            // The form action is resolved against the page URL, so a relative action such as
            // "X.aspx" stays in the page's folder.
            var req = WebRequest.CreateHttp(new Uri(page.Url, page.FormAction()));
            req.Method = "POST";
            req.ContentType = "multipart/form-data; boundary=" + boundary;
            // The closing delimiter ends with "--"; the whole body is UTF-8 encoded and handed to
            // Send, whose page is returned.
            return Send(req, Encoding.UTF8.GetBytes(body + "--" + boundary + "--\r\n"));
        }
    }

    [Collection("site")]
    public class CandidateTests
    {
        readonly Site site;
        public CandidateTests(Site site) { this.site = site; }
        /// <summary>
        /// Prefix that the posted names of the pages' server controls carry; Fields prepends it to
        /// every name.
        /// </summary>
        const string B = "MPContainer$Template$body$";

        /// <summary>
        /// Reads arguments as name, value pairs: Fields("txtPassword", "x") gives {
        /// "MPContainer$Template$body$txtPassword": "x" }. A repeated name keeps its last value,
        /// and an odd count throws on the final name.
        /// </summary>
        static Dictionary<string, string> Fields(params string[] nameValues)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < nameValues.Length; i += 2) d[B + nameValues[i]] = nameValues[i + 1];
            return d;
        }

        /// <summary>The decoded body of the one mail sent to the address.</summary>
        string MailTo(string email)
        {
            // Requires a line break right after the address, so a mail to a longer address that
            // merely starts with this one does not match.
            System.Func<string, bool> to = m => m.Contains("To: " + email + "\n") || m.Contains("To: " + email + "\r\n");
            // Polls up to 50 times at 100 ms (about 5 seconds) in case the mail is written after
            // the response; Single then throws unless exactly one matching mail exists.
            for (int i = 0; i < 50 && !site.Mails().Any(to); i++) System.Threading.Thread.Sleep(100);
            var mail = site.Mails().Single(to);
            // The body starts at the first blank line, LF-LF tried before CRLF-CRLF, and Trim
            // drops the separator; with neither present IndexOf gives -1 and Substring throws.
            var body = mail.Substring(mail.IndexOf("\n\n") >= 0 ? mail.IndexOf("\n\n") : mail.IndexOf("\r\n\r\n")).Trim();
            // If "base64" appears anywhere in the mail, such as a transfer-encoding header, the
            // body is decoded as UTF-8 text.
            return mail.Contains("base64") ? System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(body)) : body;
        }

        /// <summary>
        /// Inserts a candidate with status 1 and password "secret1" and returns the new key,
        /// converted from the numeric SCOPE_IDENTITY.
        /// </summary>
        int NewCandidate(string email, string mailLanguage = "en-US") =>
            System.Convert.ToInt32(site.Scalar("INSERT INTO Candidate (emailAddress, password, firstName, lastName, mailLanguage, status) VALUES (@p0, 'secret1', 'Ann', 'Lee', @p1, 1); SELECT SCOPE_IDENTITY()", email, mailLanguage));

        Page LogIn(Browser b, string email, string password, string query = "")
        {
            var page = b.Get("/en/UI/candidate/CandidateLoginForm.aspx" + query);
            // The image button is posted as its click coordinates (btnLogin.x and .y); the query,
            // such as a positionSid, is carried on the login URL.
            return b.Post(page, Fields("txtLoginEmail", email, "txtPassword", password, "btnLogin.x", "5", "btnLogin.y", "5"));
        }

        Page Register(Browser b, string email, string query = "")
        {
            var page = b.Get("/en/UI/candidate/CandidateResumeUpload.aspx" + query);
            // Fills one language row and a graduation year and uploads an English resume, while
            // the Chinese resume field goes up empty.
            return b.PostFiles(page, Fields("txtFirstMidName", "Ann", "txtLastName", "Lee", "txtCountryCode", "86", "txtAreaCode", "21", "txtPhoneNumber", "5551234",
                "txtExt", "1", "txtEmail", email, "txtPassword", "secret1", "txtConfirmPassword", "secret1", "ddnJobFunction", "1", "ddnIndustryList", "1",
                "ddnHeardFromList", "Friend", "txtJobTitle1", "Sales Manager", "txtNameOfHiringDept1", "Acme", "chkAgreement", "on", "btnSubmit", "Submit",
                "language$LanguageList0", "1", "language$writtenCompetency0", "1", "language$spokenCompetency0", "1", "QualificationEducation1$txtGradYear", "2005"),
                new Dictionary<string, (string, string)> { [B + "resumePath"] = ("resume.txt", "Ann Lee, sales manager at Acme"), [B + "resumeChinPath"] = ("", "") });
        }

        [Fact]
        public void RegisterUploadsResumeAndScores()
        {
            var b = new Browser(site);
            var page = Register(b, "reg@c.example");
            // A successful registration lands on the processing page before the summary page.
            Assert.EndsWith("/ProcessBar.aspx", page.Url.AbsolutePath);
            int sid = System.Convert.ToInt32(site.Scalar("SELECT candidateSid FROM Candidate WHERE emailAddress = 'reg@c.example'"));
            Assert.Equal("resume.txt", site.Scalar("SELECT OriginalResumeName FROM CandidateResumeUploadStatus WHERE candidateSid = @p0 AND language = 'Eng'", sid));
            // Saved as the candidate key plus "Eng.txt.": for key 42, ResumeSaved/42Eng.txt.
            Assert.True(File.Exists(Path.Combine(site.Data, "ResumeSaved", sid + "Eng.txt.")));
            Assert.Equal("Sales Manager", site.Scalar("SELECT positionName FROM CandidateProExperience WHERE candidateSid = @p0", sid));
            Assert.Contains("secret1", MailTo("reg@c.example"));
            // Reposts the processing page every 500 ms, up to 20 times (about 10 seconds), until
            // it moves on to another page.
            for (int i = 0; i < 20 && page.Url.AbsolutePath.EndsWith("/ProcessBar.aspx"); i++)
            {
                System.Threading.Thread.Sleep(500);
                page = b.Post(page, new Dictionary<string, string>());
            }
            Assert.EndsWith("/CandidateRegistrationSummarizeExperience.aspx", page.Url.AbsolutePath);
            Assert.Contains("href=\"/en/UI/Candidate/CandidateHome.aspx\"", page.Html); // the way on from page 2
            Assert.Contains("<td>English</td><td>resume.txt</td>", b.Get("/en/UI/candidate/ManageUploadedResume.aspx").Html); // the home table's Resume row
            // A fresh Browser carries no session from the registration.
            Assert.Contains("Email or Password entered is incorrect", LogIn(new Browser(site), "reg@c.example", "wrong").Html);
            Assert.Contains("already registered", Register(new Browser(site), "reg@c.example").Html);
        }

        /// <summary>
        /// SCOPE_IDENTITY after the second insert gives the position key, and that one is returned.
        /// </summary>
        int NewPosition(string name) =>
            System.Convert.ToInt32(site.Scalar("INSERT INTO Company (Name) VALUES ('Acme'); INSERT INTO Position (CompanySid, positionName, Status) VALUES (SCOPE_IDENTITY(), @p0, 'Open'); SELECT SCOPE_IDENTITY()", name));

        /// <summary>
        /// Values are "sid#text" items joined by "***": canResponsibilities "2#b***3#c" saves items
        /// 2 and 3 as SR rows, and hdRank "2#e***1#f" gives strength 2 rank 1, as the asserts below
        /// check.
        /// </summary>
        static Dictionary<string, string> Choices() => new Dictionary<string, string> { ["canAchievements"] = "1#a", ["canResponsibilities"] = "2#b***3#c",
            ["canWinningAttributes"] = "1#d", ["hdRank"] = "2#e***1#f", ["btnSubmit"] = "Submit" };

        [Fact]
        public void RegistrationPage2SavesChoicesAndApplication()
        {
            int position = NewPosition("Page Two Manager");
            var b = new Browser(site);
            // The positionSid query makes registration also apply to that position, which the
            // Applicants count checks.
            Register(b, "page2@c.example", "?positionSid=" + position);
            var page = b.Post(b.Get("/en/UI/candidate/CandidateSummaryExperienceUpdated.aspx"), Choices());
            Assert.Equal(200, page.Status);
            int sid = System.Convert.ToInt32(site.Scalar("SELECT candidateSid FROM Candidate WHERE emailAddress = 'page2@c.example'"));
            // Posting page 2 leaves the status at 1.
            Assert.Equal(1, site.Scalar("SELECT status FROM Candidate WHERE candidateSid = @p0", sid));
            Assert.Equal(2, site.Scalar("SELECT COUNT(*) FROM CandidateResumeItem WHERE candidateSid = @p0 AND kind = 'SR' AND itemSid IN (2, 3)", sid));
            // Achievements and winning attributes each send item 1, giving one SA and one SW row.
            Assert.Equal(2, site.Scalar("SELECT COUNT(*) FROM CandidateResumeItem WHERE candidateSid = @p0 AND kind IN ('SA', 'SW') AND itemSid = 1", sid));
            Assert.Equal(2, site.Scalar("SELECT strengthSid FROM CandidatePersonality WHERE candidateSid = @p0 AND rank = 1", sid));
            Assert.Equal(1, site.Scalar("SELECT COUNT(*) FROM Applicants WHERE CandidateSid = @p0 AND JobPositionSid = @p1", sid, position));
        }

        /// <summary>A job with location, degree, salary and a winning attribute as key criteria (certificate and major ticked, none named); three candidates answer its
        /// questionnaire on page 2 all yes, the degree no, the salary no: the ranking's key-criteria filter keeps the first.</summary>
        [Fact]
        public void Page2QuestionnaireAnswersFilterTheRanking()
        {
            var (e, company, user) = site.Employer();
            int pos = site.SpecJob(company, user);
            // Key criteria: a Beijing location, a Bachelor degree, a 50000 salary and a winning
            // attribute with 3 years, with the location, salary and degree filters switched on.
            site.Scalar(@"INSERT INTO PositionCompany (JobPositionSid) VALUES (@p0); INSERT INTO PositionCompanyGeographies (PositionCompanySid, GeogCoverageSid, Province) VALUES (SCOPE_IDENTITY(), 1, 'Beijing');
                INSERT INTO PositionQualifications (JobPositionSid, DegreeSid, DegreeName) VALUES (@p0, 1, 'Bachelor'); INSERT INTO PositionBenefits (JobPositionSid, usEquivalent) VALUES (@p0, 50000);
                INSERT INTO PositionWinningAttributes (JobPositionSid, WinningAttributesSid, WinningAttributesSidDescription, OrderInList) VALUES (@p0, 1, 'Team player', 1);
                INSERT INTO PositionWinningAttributesFilters (JobPositionSid, WinningAttributesSid, YearsOfExperience) VALUES (@p0, 1, 3);
                INSERT INTO PositionFilters (JobPositionSid, IsGeographicalCoverage1, IsSalaryRange) VALUES (@p0, 1, 1); INSERT INTO PositionQualificationFilters (PositionFiltersSid, IsDegree, IsProfCert, ProfCertId, IsPrefMajor, PrefMajor) VALUES (SCOPE_IDENTITY(), 1, 1, 0, 1, '')", pos);   // certificate and major ticked, none named
            foreach (var no in new[] { "", "rdDegree", "rdSalary" })
            {
                var b = new Browser(site);
                Register(b, no + pos + "@c.example", "?positionSid=" + pos);
                var page = b.Get("/en/UI/candidate/CandidateSummaryExperienceUpdated.aspx");
                Assert.Contains(">50000</span>", page.Html);
                Assert.Contains("Team player?</b> with at least 3 years of experience", page.Html);
                var fields = Choices();
                fields["canResponsibilities"] = "1#a***2#b";
                foreach (var q in new[] { "rdLocation", "rdDegree", "rdCertification", "rdSalary", "rdWinningAttributes1" })   // "Continue" left unanswered
                    fields["QualificationQuestionnaire1$" + q] = System.Text.RegularExpressions.Regex.Match(page.Html, "<input[^>]*_" + q + (q == no ? "No" : "Yes") + "\"[^>]*?value=\"([^\"]*)\"").Groups[1].Value;
                b.Post(page, fields);
            }
            // Only one answer row is expected to match, with the salary read back as a double.
            Assert.Equal(50000.0, site.Scalar("SELECT SalaryRangeId FROM KeyCriteriaQuestionAnswer WHERE PositionSid = @p0 AND DegreeSid = 1 AND GeographicalCoverageId1 = 1 AND SalaryRangeId > 0", pos));
            var search = Employers.Search(e);
            // With the key-criteria filter off all three applicants are counted; on, only the
            // all-yes candidate remains.
            foreach (var (ksc, found) in new[] { ("Off", 3), ("On", 1) })
                Assert.Contains("Candidates found: <span id=\"MPContainer_Template_body_lblNoOfCandidates\">" + found + "<",
                    e.Post(search, Fields("cmbCandidateFilters", "Applicants", "cmbKSCFilters", ksc, "btnGo", "Go")).Html);
        }

        [Fact]
        public void LogInToOpenPositionAppliesThroughQuestionnaire()
        {
            int position = NewPosition("Sales Director"), sid = NewCandidate("apply@c.example");
            // A language row set up before applying, which must not be duplicated by the
            // application flow.
            site.Scalar("INSERT INTO LanguageProficiency (CandidateSid, PlaceInList, LanguageDialectSid, WrittenCompetencySid, SpokenCompetencySid) VALUES (@p0, 0, 1, 1, 1)", sid);
            var b = new Browser(site);
            // Logging in with a positionSid skips home and goes to the questionnaire, creating an
            // Active application and mailing the candidate about the job.
            var page = LogIn(b, "apply@c.example", "secret1", "?positionSid=" + position);
            Assert.EndsWith("/QualificationQuestionnaire.aspx", page.Url.AbsolutePath);
            Assert.Equal("Active", site.Scalar("SELECT InvitationStatus FROM Applicants WHERE CandidateSid = @p0 AND JobPositionSid = @p1", sid, position));
            Assert.Contains("Sales Director", MailTo("apply@c.example"));
            page = b.Post(page, Fields("btnNext", "Next"));
            Assert.EndsWith("/CandidateSummaryExperienceUpdated.aspx", page.Url.AbsolutePath);
            page = b.Post(page, Choices());
            Assert.Contains("Thank you for your application", page.Html);
            // Still exactly one row for that language after applying.
            Assert.Equal(1, site.Scalar("SELECT COUNT(*) FROM LanguageProficiency WHERE CandidateSid = @p0 AND LanguageDialectSid = 1", sid));
        }

        [Fact]
        public void OldRegistrationPageRedirectsToUpload()
        {
            Assert.EndsWith("/CandidateResumeUpload.aspx", new Browser(site).Get("/en/UI/candidate/CandidateRegistration.aspx").Url.AbsolutePath);
        }

        [Fact]
        public void LogInGoesHome()
        {
            NewCandidate("login@c.example");
            var page = LogIn(new Browser(site), "login@c.example", "secret1");
            Assert.EndsWith("/UI/candidate/CandidateHome.aspx", page.Url.AbsolutePath);
        }

        [Fact]
        public void WrongPasswordShowsError()
        {
            NewCandidate("wrong@c.example");
            var page = LogIn(new Browser(site), "wrong@c.example", "nope");
            Assert.Contains("Email or Password entered is incorrect", page.Html);
            Assert.EndsWith("CandidateLoginForm.aspx", page.Url.AbsolutePath);
        }

        [Fact]
        public void MailLanguageIsChangedAndWelcomePagesOpen()
        {
            NewCandidate("lang@c.example");
            var b = new Browser(site);
            LogIn(b, "lang@c.example", "secret1");
            var page = b.Get("/en/UI/Candidate/CandidateMailLanguage.aspx");
            // These fields sit inside the CandidateMailLanguage1 control, so their names carry
            // that extra segment after the prefix.
            page = b.Post(page, Fields("CandidateMailLanguage1$ddnMailLanguagelist", "zh-CN", "CandidateMailLanguage1$btnUpdate", "Update"));
            Assert.Contains("Your mail language has been updated", page.Html);
            Assert.Equal("zh-CN", site.Scalar("SELECT mailLanguage FROM Candidate WHERE emailAddress = 'lang@c.example'"));
            Assert.Contains("Welcome to BrilaBex", b.Get("/en/UI/candidate/CandidateWelComepage.aspx").Html);
            Assert.Contains("Thank you", b.Get("/en/UI/candidate/CandidateThanksForm.aspx").Html);
        }

        [Fact]
        public void PasswordRecoveryMailsInCandidatesLanguage()
        {
            // Seeded with zh-CN so the recovery mail's language comes from the candidate record
            // rather than from the /en/ page.
            NewCandidate("forgot@c.example", "zh-CN");
            var b = new Browser(site);
            var page = b.Get("/en/UI/Candidate/RetrieveCandidatePassword.aspx");
            page = b.Post(page, Fields("txtLoginEmail", "forgot@c.example", "btnSubmit", "Submit"));
            Assert.Contains("An e-mail with your password has been sent", page.Html);
            var mail = MailTo("forgot@c.example");
            Assert.Contains("secret1", mail);
            Assert.Contains("Lingo=zh-CN", mail);
        }

        [Fact]
        public void PasswordRecoveryReportsUnknownEmail()
        {
            var b = new Browser(site);
            var page = b.Post(b.Get("/en/UI/Candidate/RetrieveCandidatePassword.aspx"), Fields("txtLoginEmail", "nobody@c.example", "btnSubmit", "Submit"));
            Assert.Contains("Your record was not found", page.Html);
        }
    }
}
