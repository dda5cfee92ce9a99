/*
 * Drives the company's job specification wizard through a Browser. Employer sets up a company, an
 * admin user and optional posting credits, then logs in. StartJob fills the title page and leaves
 * a new Position row, with later steps requested by URL without a position id. Tests read saved
 * values back with Pos, which takes the company's newest position.
 * WizardStepsSaveInOrderAndShowAgain walks every step in order, checking that each post lands on
 * the next page and writes its own table. The publishing tests start from PublishPage and differ
 * only in the credits given to Employer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BrilaBex.Tests
{
    /// <summary>The company's job specification wizard, publishing and the job ad pop-up.</summary>
    [Collection("site")]
    public class JobspecTests
    {
        /// <summary>
        /// P is the placeholder prefix shared by the wizard's form fields. J and S add the naming
        /// prefixes of the job matrix and position summary user controls.
        /// </summary>
        const string P = "MPContainer$Template$body$", J = P + "JobMatrixSelect1$", S = P + "positionSummary$";
        readonly Site site;
        public JobspecTests(Site site) { this.site = site; }

        /// <summary>
        /// Builds form data from alternating name/value arguments. Each name is prefixed with P
        /// unless it starts with =, in which case the = is dropped and the name is used as is. For
        /// example, F("txtA", "1", "=x", "2") gives P+txtA=1 and x=2. A repeated name keeps its
        /// last value, and an odd count throws at kv[i + 1].
        /// </summary>
        static Dictionary<string, string> F(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < kv.Length; i += 2) d[kv[i].StartsWith("=") ? kv[i].Substring(1) : P + kv[i]] = kv[i + 1];
            return d;
        }

        /// <summary>A logged-in employer of a new company holding the given posting credits.</summary>
        (Browser, int) Employer(int credits)
        {
            int company = Convert.ToInt32(site.Scalar("INSERT INTO Company (Name, Status, Description) VALUES ('Acme', 3, 'We make things.'); SELECT SCOPE_IDENTITY()"));
            string email = "hr" + company + "@acme.example";
            site.Scalar("INSERT INTO CompanyUsers (CompanySid, EmailAddress, FirstName, LastName, MiddleName, UserType, IsAdmin, Password) VALUES (@p0, @p1, 'Hanna', 'Reed', '', '2', 1, @p2)",
                company, email, BrilaBex.DES.EncryptService.Encrypt("secret1"));
            // With zero credits no PostingStatus row is written, which is what the
            // refused-publishing test depends on. The credits go into PlanPurchase of a Kind 1
            // row, while the publishing tests count Kind 0 rows afterwards.
            if (credits > 0) site.Scalar("INSERT INTO PostingStatus (CompanySid, PlanPurchase, Kind) VALUES (@p0, @p1, 1)", company, credits);
            var b = new Browser(site);
            var login = b.Get("/en/UI/Company/EmployersLogin.aspx?destination=/en/UI/Company/CompanyIntro.aspx");
            // Same login check as Employers.Employer, but with a different email prefix and no
            // user id returned.
            Assert.EndsWith("/CompanyIntro.aspx", b.Post(login, new Dictionary<string, string> { ["txtEmail"] = email, ["txtPassword"] = "secret1", ["btnEmployerLogin"] = "Login" }).PathAndQuery);
            return (b, company);
        }

        /// <summary>Starts a new job with its title, job matrix and location; returns the Organisational Attributes page.</summary>
        static Page StartJob(Browser b, string title)
        {
            var page = b.Get("/en/UI/Company/NewJob/CompanyPositionTitle.aspx?AddNew=1");
            // One dictionary carries the whole form through both posts, so the second post sends
            // the matrix choices and the title again, together with the city.
            var m = new Dictionary<string, string> { [J + "ddnInd"] = "1", [J + "ddnBusFun"] = "1", [J + "ddnLev"] = "2", [J + "ddnMgm"] = "1", [J + "ddnCountry"] = "1", [P + "txtJobTitle"] = title };
            // The third argument names the control raising the postback, here the country list, so
            // the returned page has its city list filled.
            page = b.Post(page, m, J + "ddnCountry");
            // City and Next are added only once the city list exists. With city 1, the saved
            // province is later asserted as Beijing.
            m[J + "ddnCity"] = "1"; m[P + "btnNext"] = "Next";
            return b.Post(page, m);
        }

        /// <summary>
        /// ORDER BY positionSid DESC puts the newest position first, and ExecuteScalar returns only
        /// that row's value, or null when the company has none.
        /// RequiredChoicesAreRefusedAndAStartedJobCanBeDiscarded relies on that null.
        /// </summary>
        object Pos(string column, int company) => site.Scalar("SELECT " + column + " FROM Position WHERE CompanySid = @p0 ORDER BY positionSid DESC", company);

        [Fact]
        public void TitleListOffersTheMasterTitlesMatchingTheTypedOne()
        {
            var (b, company) = Employer(0);
            StartJob(b, "Sales Manager");
            var page = b.Get("/en/UI/Company/NewJob/CompanyPositionTitle_B.aspx");
            // Title page B must show master title option 1_0 preselected for the typed title. Next
            // must then save master title sid 1 on the position.
            Assert.Matches("value=\"1_0\" checked=\"checked\" /><label[^>]*>Sales Manager", page.Html);
            Assert.EndsWith("/NewJob/OrganizationalAttributes.aspx", b.Post(page, F("btnNext_title_b", "Next")).PathAndQuery);
            Assert.Equal(1, Pos("CurPositionNameSid", company));
        }

        [Fact]
        public void CompanyHomeShowsWhichWizardStepsHoldData()
        {
            var (b, _) = Employer(0);
            StartJob(b, "Sales Manager");
            string html = b.Get("/en/UI/Company/CompanyHome.aspx").Html;
            // The title step shows check.gif because StartJob saved it. The reporting structure
            // step shows uncheck.gif because nothing was posted there.
            Assert.Matches("Job Title</a></u></b></td><td align=\"center\"><img src=\"/en/UI/images/check.gif", html);
            Assert.Matches("Reporting Structure</a></td><td align=\"center\"><img src=\"/en/UI/images/uncheck.gif", html);
        }

        [Fact]
        public void WizardPageCallingRegisterHiddenFieldRendersOneEventTarget()
        {
            var (b, _) = Employer(0);
            StartJob(b, "Sales Manager");
            string html = b.Get("/en/UI/Company/NewJob/PersonalCharacters.aspx").Html; // its Next is a LinkButton
            // Counts the hidden __EVENTTARGET inputs and requires exactly one, not merely at least
            // one.
            Assert.Equal(1, System.Text.RegularExpressions.Regex.Matches(html, "name=\"__EVENTTARGET\"").Count);
        }

        [Fact]
        public void WizardStepsSaveInOrderAndShowAgain()
        {
            var (b, company) = Employer(0);
            var page = StartJob(b, "Sales Manager");
            Assert.EndsWith("/NewJob/OrganizationalAttributes.aspx", page.PathAndQuery);
            // The first step has already created the Position row as Not Posted, and its city is
            // stored as a province through PositionCompany and its geographies.
            int pos = Convert.ToInt32(Pos("positionSid", company));
            Assert.Equal("Not Posted", Pos("Status", company));
            Assert.Equal("Beijing", site.Scalar("SELECT g.Province FROM PositionCompanyGeographies g JOIN PositionCompany c ON c.positionCompanySid = g.PositionCompanySid WHERE c.JobPositionSid = @p0", pos));

            // Each step is posted from the page the previous post returned, so the form and its
            // state match that step. Each post is followed by a check of the next URL and the row
            // that step wrote.
            page = b.Post(page, F("rdoListComSize", "2", "rdoListOrganizStage", "3", "txtUnitSize", "40", "btnNext_org", "Next"));
            Assert.EndsWith("/NewJob/ReportingStructure.aspx", page.PathAndQuery);
            // Stage comes back as a byte, so the expected value is cast for Assert.Equal to
            // compare equal types.
            Assert.Equal((byte)3, site.Scalar("SELECT Stage FROM PositionCompany WHERE JobPositionSid = @p0", pos));

            // Back must return to the previous step, which must show the saved stage selected
            // again.
            page = b.Post(page, F("btnBack", "Back"));
            Assert.EndsWith("/NewJob/OrganizationalAttributes.aspx", page.PathAndQuery);
            // The Replace folds the other attribute order into the one the assert looks for, so
            // either rendering passes.
            Assert.Contains("value=\"3\" selected", page.Html.Replace("selected=\"selected\" value=\"3\"", "value=\"3\" selected"));
            // Hidden list fields join several entries with *. The second entry, Sales Rep, must
            // land in FirstLineReports2.
            page = b.Post(b.Get("/en/UI/Company/NewJob/ReportingStructure.aspx"), F("txtDirectSupervisor", "VP Sales", "txtTotalNoOfReports", "12", "hiddenFirstLineReports", "Account Manager*Sales Rep", "hiddenOtherKeyRelationships", "CFO", "btnNext", "Next"));
            Assert.EndsWith("/NewJob/JobGoalResponsibilities.aspx", page.PathAndQuery);
            Assert.Equal("Sales Rep", Pos("FirstLineReports2", company));
            Assert.Contains("VP Sales", b.Get("/en/UI/Company/NewJob/ReportingStructure.aspx").Html);
            page = b.Get("/en/UI/Company/NewJob/JobGoalResponsibilities.aspx");

            // Entries end in *** and take the form number and letter, #, text. Naming P+btnNext as
            // the event target fires the Next link button, and both entries must become rows.
            page = b.Post(page, F("positionResponsibilities", "1G#Grow revenue***1R#Manage the sales team***"), P + "btnNext");
            Assert.EndsWith("/NewJob/CompanyProfessionalExp.aspx", page.PathAndQuery);
            Assert.Equal(2, site.Scalar("SELECT COUNT(*) FROM PositionResponsibilities WHERE JobPositionSid = @p0", pos));
            Assert.Contains("Manage the sales team", page.Html);

            // The =hdSelectedProfExp pair sends the field both without and with the P prefix, so
            // either rendered name gets the value.
            page = b.Post(page, F("=hdSelectedProfExp", "1#Manage the sales team***", "hdSelectedProfExp", "1#Manage the sales team***", "cboYearFrom", "5", "btnNext", "Next"));
            Assert.EndsWith("/NewJob/WinningAttributes.aspx", page.PathAndQuery);
            Assert.Equal(5, Pos("YearsFrom", company));

            page = b.Get("/en/UI/Company/NewJob/PersonalCharacters.aspx");
            // The second entry must be stored at placeInList 2 even though its own number is 3, so
            // its place in the string, not the number, decides the order.
            page = b.Post(page, F("hdRank", "1#Works well in a team***3#Leads by example***"), P + "btnNext");
            Assert.EndsWith("/NewJob/CompanyQualifications.aspx", page.PathAndQuery);
            Assert.Equal("Leads by example", site.Scalar("SELECT strength FROM PositionCharacter WHERE JobPositionSid = @p0 AND placeInList = 2", pos));

            const string L = "language$";
            // Language fields sit under the language control's prefix, with row index 0 appended.
            // That row is read back as PlaceInList 0.
            page = b.Post(page, F("cboDegreeRequired", "3", "txtPreferredMajor", "Marketing", "txtProfessionalCertification", "CPA", L + "LanguageList0", "1", L + "writtenCompetency0", "2", L + "spokenCompetency0", "2", "btnNext", "Next"));
            Assert.EndsWith("/NewJob/ProgressionProspects.aspx", page.PathAndQuery);
            Assert.Equal("Marketing", site.Scalar("SELECT PrefMajor FROM PositionQualifications WHERE JobPositionSid = @p0", pos));
            Assert.Equal(1, site.Scalar("SELECT LanguageDialectSid FROM LanguageProficiency WHERE JobPositionSid = @p0 AND PlaceInList = 0", pos));
            // The typed certification is stored as ProfCertSid, which points to a
            // ProfessionalCertification row holding the name.
            Assert.Equal("CPA", site.Scalar("SELECT c.certificationName FROM PositionQualifications q JOIN ProfessionalCertification c ON c.professionalCertificationSid = q.ProfCertSid WHERE q.JobPositionSid = @p0", pos));
            b.Get("/en/UI/Company/NewJob/CompanyQualifications.aspx"); // opening the step loads what the pop-up shows
            // The summary pop-up must then show both the major and the certification.
            var summary = b.Get("/en/UI/company/NewJob/SummarizeCompanyQualifications.aspx").Html;
            Assert.Contains("Marketing", summary);
            Assert.Contains("CPA", summary);

            // The Gets in between do not replace page, so this post still goes from the
            // qualifications step's result.
            page = b.Post(page, F("txtNextJob", "Sales Director", "btnNext", "Next"));
            // EndsWith compares case-sensitively, so the expected path keeps the lowercase j in
            // Newjob.
            Assert.EndsWith("/Newjob/Compensation.aspx", page.PathAndQuery);
            Assert.Equal("Sales Director", Pos("NextPositionName", company));

            page = b.Post(page, F("txtBaseSalaryFrom", "300000", "txtBaseSalaryTo2", "400000", "cmbCurrency", "2", "txtUSEquivalent", "55000", "btnNext", "Next"));
            Assert.EndsWith("/NewJob/JobSpecification.aspx", page.PathAndQuery);
            // The specification page must list the goal, then the responsibility, then the
            // strength, in the order the pattern requires.
            Assert.Matches("Grow revenue[^<]*- Manage the sales team[\\s\\S]*Leads by example", page.Html);
            Assert.Equal("USD", site.Scalar("SELECT CurrencyName FROM PositionBenefits WHERE JobPositionSid = @p0", pos));
            Assert.Contains("300000", b.Get("/en/UI/Company/Newjob/Compensation.aspx").Html);

            page = b.Post(page, F("txtCompanyDescription", "Acme makes things.", "txtGoalsAndRequirements", "Grow sales.", "txtQualifAndRequirements", "A degree.", "txtOtherInfo", "Travel.", "btnNext", "Next"));
            // The short specification redirect carries the position id and option=company in its
            // query.
            Assert.EndsWith("/NewJob/SummarizeShortJobSpec.aspx?positionSid=" + pos + "&option=company", page.PathAndQuery);
            Assert.Equal("Grow sales.", site.Scalar("SELECT GoalsAndRequirements FROM ShortJobSummary WHERE PositionId = @p0", pos));

            // Checking chkBlindAdName sets isBlindAdName, which is read back as a bool.
            page = b.Post(page, F("chkBlindAdName", "on", "btnNext", "Next"));
            Assert.EndsWith("/NewJob/CompanySummary.aspx?PositionSid=" + pos, page.PathAndQuery);
            Assert.Equal(true, Pos("isBlindAdName", company));
            foreach (var shown in new[] { "Sales Manager", "VP Sales", "Grow revenue", "Leads by example", "Sales Director", "Marketing", "Beijing" })
                Assert.Contains(shown, page.Html);

            // These controls sit inside the positionSummary user control, hence S, and the degree
            // box is in the repeater's first item, ctl00. Checking location and degree writes
            // PositionFilters, and the next page must show both as key criteria.
            page = b.Post(page, new Dictionary<string, string> { [S + "chkPositionLocation"] = "on", [S + "rptQualificationFormal$ctl00$chkDegree"] = "on", [P + "btnNext"] = "Next" });
            Assert.EndsWith("/OpenJob/KeySelectionCriteriaConfirmation.aspx", page.PathAndQuery);
            Assert.Equal(true, site.Scalar("SELECT IsGeographicalCoverage1 FROM PositionFilters WHERE JobPositionSid = @p0", pos));
            Assert.Contains("Location: Beijing", page.Html);
            Assert.Contains("Degree: Bachelor", page.Html);

            // Confirming the key criteria leads to the publish step. The test stops there, before
            // any credit is spent.
            page = b.Post(page, F("btnNext", "Next"));
            Assert.EndsWith("/NewJob/PublishPosition.aspx", page.PathAndQuery);
        }

        [Fact]
        public void WinningAttributesAreStoredInTheirOrderAndShownAgain()
        {
            var (b, company) = Employer(0);
            StartJob(b, "Sales Manager");
            var page = b.Get("/en/UI/Company/NewJob/WinningAttributes.aspx");
            // The attribute list must offer the master entry before anything is chosen.
            Assert.Contains(">Proven record of meeting sales targets</option>", page.Html);
            // The number before # is the master sid, and the entry's place in the string gives
            // OrderInList starting at 1. Strong network, with sid 1 and second in the string, is
            // therefore stored at order 2.
            page = b.Post(page, F("hdWinningAttributes", "2#Proven record of meeting sales targets***1#Strong network of customers in the industry***"), P + "btnNext");
            Assert.EndsWith("/NewJob/PersonalCharacters.aspx", page.PathAndQuery);
            Assert.Equal(1, site.Scalar("SELECT WinningAttributesSid FROM PositionWinningAttributes WHERE JobPositionSid = @p0 AND OrderInList = 2", Pos("positionSid", company)));
            string html = b.Get("/en/UI/Company/NewJob/WinningAttributes.aspx").Html;
            // The selected list must show the attributes again in saved order, with the sids as
            // option values.
            Assert.Matches("id=\"lstSelectedWinningAttributes\"[^>]*>\\s*<option value=\"2\">Proven record of meeting sales targets</option>\\s*<option value=\"1\">Strong network", html);
            html = b.Get("/en/UI/Company/NewJob/JobSpecification.aspx").Html;
            Assert.Contains("Proven record of meeting sales targets", html);
            Assert.Contains("Strong network of customers in the industry", html);
        }

        [Fact]
        public void GoalsAreSavedForTheJobBeingWrittenWhileAnOpenJobWasViewed()
        {
            // Uses Employers.Employer so that SpecJob can add a posted job with two
            // responsibilities alongside the job being written.
            var (b, company, user) = site.Employer();
            int open = site.SpecJob(company, user);
            StartJob(b, "Buyer");
            int pos = Convert.ToInt32(Pos("positionSid", company));
            b.Get("/en/UI/Company/OpenJob/JobApplicants.aspx?positionSid=" + open); // sets the dashboard's job
            // The dashboard now points at the open job, yet the goals post must be saved to the
            // job from StartJob. That job gets one row and the open job keeps its two.
            var page = b.Post(b.Get("/en/UI/Company/NewJob/JobGoalResponsibilities.aspx"), F("positionResponsibilities", "1R#Buy well***"), P + "btnNext");
            Assert.Contains("Buy well", page.Html);
            Assert.Equal(1, site.Scalar("SELECT COUNT(*) FROM PositionResponsibilities WHERE JobPositionSid = @p0", pos));
            Assert.Equal(2, site.Scalar("SELECT COUNT(*) FROM PositionResponsibilities WHERE JobPositionSid = @p0", open));
        }

        [Fact]
        public void SummaryOfAJobWithALocationOnlyGoesOnToTheKeyCriteria()
        {
            var (b, _) = Employer(0);
            StartJob(b, "Buyer");
            var page = b.Get("/en/UI/Company/NewJob/CompanySummary.aspx");
            // Only the location box is checked, with no degree or other criteria, and the post
            // must still reach the confirmation page.
            page = b.Post(page, new Dictionary<string, string> { [S + "chkPositionLocation"] = "on", [P + "btnNext"] = "Next" });
            Assert.EndsWith("/OpenJob/KeySelectionCriteriaConfirmation.aspx", page.PathAndQuery);
            Assert.Contains("Location: Beijing", page.Html);
            // lingo=zh-CN renders the same confirmation in Chinese, so the location label must
            // appear in Chinese.
            Assert.Contains("工作地点：", b.Get("/en/UI/Company/OpenJob/KeySelectionCriteriaConfirmation.aspx?lingo=zh-CN").Html);
        }

        [Fact]
        public void CopyAnEarlierJobLeadsToTheClosedJobs()
        {
            var (b, company) = Employer(0);
            StartJob(b, "Sales Manager");
            // The first job's id is kept as text before a second job is started, so the copy
            // request names the earlier job rather than the newest.
            string chosen = Pos("positionSid", company).ToString();
            StartJob(b, "Analyst");
            var page = b.Get("/en/UI/Company/NewJob/CompanyPositionTitle.aspx?AddNew=1");
            // Copy with jobLibrary set to that id must show the earlier job's title and not the
            // latest job's.
            page = b.Post(page, F("jobLibrary", chosen, "buttonCopy", "Copy"));
            Assert.Contains("Sales Manager", page.Html);
            Assert.DoesNotContain("Analyst", page.Html);
        }

        [Fact]
        public void RequiredChoicesAreRefusedAndAStartedJobCanBeDiscarded()
        {
            var (b, company) = Employer(0);
            var page = b.Get("/en/UI/Company/NewJob/CompanyPositionTitle.aspx?AddNew=1");
            // Next without any job matrix choice must stay on the title page, show the industry
            // message and create no position, so Pos returns null.
            page = b.Post(page, F("txtJobTitle", "No matrix", "btnNext", "Next"));
            Assert.Contains("/NewJob/CompanyPositionTitle.aspx", page.PathAndQuery);
            Assert.Contains("You must choose an industry.", page.Html);
            Assert.Null(Pos("positionSid", company));

            page = StartJob(b, "Analyst");
            // Next on the professional experience step with nothing chosen must stay on that step.
            page = b.Post(b.Get("/en/UI/Company/NewJob/CompanyProfessionalExp.aspx"), F("btnNext", "Next"));
            Assert.EndsWith("/NewJob/CompanyProfessionalExp.aspx", page.PathAndQuery);

            // Answering Yes on EditJobSpec discards the started job. The browser goes back to the
            // title page and the company has no position left.
            page = b.Post(b.Get("/en/UI/Company/NewJob/EditJobSpec.aspx"), new Dictionary<string, string> { ["btnYes"] = "Yes" });
            Assert.EndsWith("/NewJob/CompanyPositionTitle.aspx", page.PathAndQuery);
            Assert.Null(Pos("positionSid", company));
        }

        /// <summary>
        /// Starts a job and inserts one responsibility directly, instead of going through the goals
        /// step, then opens the publish page for the publishing tests.
        /// </summary>
        Page PublishPage(Browser b, int company)
        {
            StartJob(b, "Buyer");
            site.Scalar("INSERT INTO PositionResponsibilities (JobPositionSid, ResponsibilitySid, ResponsibilitySidDescription, PlaceInList, Type) VALUES (@p0, 1, 'Buy well', 0, 'R')", Pos("positionSid", company));
            return b.Get("/en/UI/Company/NewJob/PublishPosition.aspx");
        }

        [Fact]
        public void PublishingSpendsACreditAndSendsTheNotice()
        {
            var (b, company) = Employer(1);
            // Mails are counted before publishing, so only messages sent afterwards are searched.
            int mails = site.Mails().Length;
            var page = b.Post(PublishPage(b, company), F("publish", "radYes", "btnNext", "Next"));
            Assert.EndsWith("/UI/Company/ThankYou.aspx", page.PathAndQuery);
            Assert.Equal("Posted", Pos("Status", company));
            // An empty ActivationTime comes back as DBNull, which as DateTime? turns into null.
            // Here it must hold a time.
            Assert.NotNull(Pos("ActivationTime", company) as DateTime?);
            // Spending the single credit must add exactly one Kind 0 row for the company.
            Assert.Equal(1, site.Scalar("SELECT COUNT(*) FROM PostingStatus WHERE CompanySid = @p0 AND Kind = 0", company));
            // Polls up to 50 times at 200 ms intervals, about 10 seconds, for a new mail naming
            // the job.
            for (int i = 0; i < 50 && !site.Mails().Skip(mails).Any(m => m.Contains("Buyer")); i++) System.Threading.Thread.Sleep(200); // sent in the background
            Assert.Contains(site.Mails().Skip(mails), m => m.Contains("Buyer"));
        }

        [Fact]
        public void PublishingWithoutCreditIsRefused()
        {
            var (b, company) = Employer(0);
            // Employer(0) wrote no credit row, so publishing must return to the publish page with
            // the credits message.
            var page = b.Post(PublishPage(b, company), F("publish", "radYes", "btnNext", "Next"));
            Assert.EndsWith("/NewJob/PublishPosition.aspx", page.PathAndQuery);
            Assert.Contains("not have enough job posting credits", page.Html);
            Assert.Equal("Not Posted", Pos("Status", company));
            // Status, activation time and spent rows must all stay as they were before the post.
            Assert.Null(Pos("ActivationTime", company) as DateTime?);
            Assert.Equal(0, site.Scalar("SELECT COUNT(*) FROM PostingStatus WHERE CompanySid = @p0 AND Kind = 0", company));
        }

        [Fact]
        public void JobAdPopupShowsTheSpecification()
        {
            var (b, company) = Employer(0);
            StartJob(b, "Planner");
            var page = b.Get("/en/UI/Company/NewJob/JobSpecification.aspx");
            // Empty qualification and other info fields are posted. Only the saved text is
            // checked, through the pop-up.
            b.Post(page, F("txtCompanyDescription", "Acme plans.", "txtGoalsAndRequirements", "Plan well.", "txtQualifAndRequirements", "", "txtOtherInfo", "", "btnNext", "Next"));
            // The pop-up takes the position id and option=company in its query and must open
            // without an error status.
            page = b.Get("/en/UI/Company/NewJob/SummarizeShortJobPopup.aspx?positionSid=" + Pos("positionSid", company) + "&option=company");
            Assert.Equal(200, page.Status);
            foreach (var shown in new[] { "Planner", "Beijing", "Acme plans.", "Plan well." })
                Assert.Contains(shown, page.Html);
        }
    }
}
