/*
 * Exercises the candidate resume builder against the shared site. Each test creates a fresh
 * candidate with a random email, logs in through the candidate form and posts the builder's pages
 * with the template's field-name prefix. It then checks both where the site redirects and which
 * rows the database holds. Saved values are read back twice where possible: from the database
 * through Value and from the reopened page or the candidate summary. Some tests seed rows with
 * site.Scalar to reach a state that registration or an employer would leave. The last test runs
 * the whole chain from upload registration to the finished resume.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace BrilaBex.Tests
{
    /// <summary>The candidate's resume builder, driven as a logged-in candidate.</summary>
    [Collection("site")]
    public class ResumeTests
    {
        readonly Site site;
        public ResumeTests(Site site) { this.site = site; }
        /// <summary>
        /// B is the prefix that the builder's form fields carry in their posted names, so
        /// F("txtName", ...) posts MPContainer$Template$body$txtName. R is the builder's root path,
        /// and page paths are appended to it.
        /// </summary>
        const string B = "MPContainer$Template$body$", R = "/en/UI/candidate/resumebuilder/";

        /// <summary>
        /// Reads name, value pairs and puts B before each name. A repeated name keeps its last
        /// value, and F() with no pairs gives an empty form, so SavePersonalInfo works without
        /// overrides.
        /// </summary>
        static Dictionary<string, string> F(params string[] nameValues)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < nameValues.Length; i += 2) d[B + nameValues[i]] = nameValues[i + 1];
            return d;
        }

        /// <summary>A new candidate, logged in; returns the browser and the candidate's sid.</summary>
        (Browser, int) LoggedIn()
        {
            // Ten hex digits of a new GUID make the email unique for each call, so tests sharing
            // the database get separate candidate rows.
            string email = Guid.NewGuid().ToString("N").Substring(0, 10) + "@r.example";
            // The candidate row is created directly with status 1 and the password typed below.
            // SCOPE_IDENTITY's decimal result is converted to the int sid.
            int sid = Convert.ToInt32(site.Scalar("INSERT INTO Candidate (emailAddress, password, firstName, lastName, status) VALUES (@p0, 'secret1', 'Ann', 'Lee', 1); SELECT SCOPE_IDENTITY()", email));
            var b = new Browser(site);
            // The login button is an image button, so it is posted as btnLogin.x and btnLogin.y
            // coordinates.
            b.Post(b.Get("/en/UI/candidate/CandidateLoginForm.aspx"), F("txtLoginEmail", email, "txtPassword", "secret1", "btnLogin.x", "5", "btnLogin.y", "5"));
            return (b, sid);
        }

        object Value(string sql, int sid) => site.Scalar(sql, sid);

        [Fact]
        public void TypedCoverLetterIsSavedAndShownAgain()
        {
            var (b, sid) = LoggedIn();
            // An empty letter still moves on to AfterCoverLetter, so the letter is optional. The
            // second post then stores the text, which the reopened page shows.
            Assert.EndsWith("AfterCoverLetter.aspx", b.Post(b.Get(R + "SelfProfiling/CoverLetter.aspx"), F("txtCoverLetter", "", "btnNext", "Next")).Url.AbsolutePath);
            var page = b.Post(b.Get(R + "SelfProfiling/CoverLetter.aspx"), F("txtCoverLetter", "I am a great fit.", "btnNext", "Next"));
            Assert.EndsWith("AfterCoverLetter.aspx", page.Url.AbsolutePath);
            Assert.Equal("I am a great fit.", Value("SELECT CoverLetter FROM Candidate WHERE candidateSid = @p0", sid));
            Assert.Contains("I am a great fit.", b.Get(R + "SelfProfiling/CoverLetter.aspx").Html);
        }

        [Fact]
        public void QualificationsAreAddedShownAndDeleted()
        {
            var (b, sid) = LoggedIn();
            // Add saves the entry and stays on the page, which lists it. The certification goes
            // into ProfessionalCertification and is linked through profCertSid, as the join below
            // reads back.
            var page = b.Post(b.Get(R + "personaldetails/Qualifications.aspx"), F("cmbDegree", "3", "txtSchoolprogram", "Fudan University", "txtMajor", "Physics",
                "txtGradYear", "2001", "txtProfessionalCertification", "CPA", "txtCertYear", "2005", "btnAddanother", "Add"));
            Assert.Contains("Fudan University", page.Html);
            Assert.Equal("CPA", Value("SELECT c.certificationName FROM CandidateQualification q JOIN ProfessionalCertification c ON c.professionalCertificationSid = q.profCertSid WHERE q.candidateSid = @p0", sid));
            // Next also saves the entry in the form before moving on, which gives two
            // qualifications.
            page = b.Post(page, F("cmbDegree", "4", "txtSchoolprogram", "MIT", "txtMajor", "Chemistry", "btnNext", "Next"));
            Assert.EndsWith("CompensationAndBenifits.aspx", page.Url.AbsolutePath);
            page = b.Get(R + "personaldetails/Qualifications.aspx");
            Assert.Contains("Fudan University", page.Html);
            Assert.Contains("MIT", page.Html);
            Assert.Equal(2L, Convert.ToInt64(Value("SELECT COUNT(*) FROM CandidateQualification WHERE candidateSid = @p0", sid)));
            // Posts the page with the delete link of grid row ctl01 as the raising control. The
            // count falling from 2 to 1 shows that exactly one row went.
            b.Post(b.Get(R + "personaldetails/Qualifications.aspx"), new Dictionary<string, string>(), B + "dgQualifications$ctl01$lnkDelete");
            Assert.Equal(1L, Convert.ToInt64(Value("SELECT COUNT(*) FROM CandidateQualification WHERE candidateSid = @p0", sid)));
        }

        [Fact]
        public void QualificationWithoutDegreeIsRefused()
        {
            var (b, sid) = LoggedIn();
            // Next without a degree is refused, and the zero count shows that nothing was written.
            var page = b.Post(b.Get(R + "personaldetails/Qualifications.aspx"), F("txtSchoolprogram", "MIT", "btnNext", "Next"));
            Assert.Contains("Please select a degree", page.Html);
            Assert.Equal(0L, Convert.ToInt64(Value("SELECT COUNT(*) FROM CandidateQualification WHERE candidateSid = @p0", sid)));
        }

        [Fact]
        public void CompensationIsSavedAndShownAgain()
        {
            var (b, sid) = LoggedIn();
            // chkMedical "on" posts the check box as ticked. The salary is read back through
            // Convert, so the check does not depend on the column's numeric type.
            var page = b.Post(b.Get(R + "personaldetails/CompensationAndBenifits.aspx"), F("txtAnnualsalary", "100000", "cmbCurrency", "1", "txtExpectSalary", "120000", "chkMedical", "on", "btnNext", "Next"));
            Assert.EndsWith("References.aspx", page.Url.AbsolutePath);
            Assert.Equal(100000, Convert.ToInt32(Value("SELECT annualBaseSalary FROM CandidateCompensation WHERE candidateSid = @p0", sid)));
            page = b.Get(R + "personaldetails/CompensationAndBenifits.aspx");
            Assert.Contains("value=\"120000\"", page.Html);
            // Clearing the expected salary keeps the page where it is instead of moving to
            // References.
            page = b.Post(page, F("txtExpectSalary", "", "btnNext", "Next"));
            Assert.EndsWith("CompensationAndBenifits.aspx", page.Url.AbsolutePath);
        }

        [Fact]
        public void ReferencesAreAddedShownAndDeleted()
        {
            var (b, sid) = LoggedIn();
            var page = b.Post(b.Get(R + "ProfessionalExperience/References.aspx"), F("txtName", "Bob Smith", "txtPhone", "123456", "txtCompany", "Acme", "btnAddanother", "Add"));
            Assert.Contains("Bob Smith", page.Html);
            // Next saves a second reference that has a name and an email but no phone, then goes
            // on to PublishResume.
            page = b.Post(page, F("txtName", "Eve Wu", "txtEmail", "eve@r.example", "btnNext", "Next"));
            Assert.EndsWith("PublishResume.aspx", page.Url.AbsolutePath);
            page = b.Get(R + "ProfessionalExperience/References.aspx");
            Assert.Contains("Eve Wu", page.Html);
            Assert.Equal(2L, Convert.ToInt64(Value("SELECT COUNT(*) FROM CandidateReference WHERE candidateSid = @p0", sid)));
            // Deleting the reference in grid row ctl01 leaves one of the two.
            b.Post(b.Get(R + "ProfessionalExperience/References.aspx"), new Dictionary<string, string>(), B + "dgReferences$ctl01$lnkDelete");
            Assert.Equal(1L, Convert.ToInt64(Value("SELECT COUNT(*) FROM CandidateReference WHERE candidateSid = @p0", sid)));
        }

        [Fact]
        public void ReferenceWithoutNameIsRefused()
        {
            var (b, sid) = LoggedIn();
            // A phone without a name is refused, and nothing is stored.
            var page = b.Post(b.Get(R + "ProfessionalExperience/References.aspx"), F("txtPhone", "123456", "btnAddanother", "Add"));
            Assert.Contains("fill in the reference", page.Html);
            Assert.Equal(0L, Convert.ToInt64(Value("SELECT COUNT(*) FROM CandidateReference WHERE candidateSid = @p0", sid)));
        }

        [Fact]
        public void EmploymentHistoryIsSavedShownAndDeleted()
        {
            var (b, sid) = LoggedIn();
            const string J = "JobMatrixSelect1$";
            // The title step takes the job title and the four JobMatrixSelect1 drop-downs, then
            // leads to the company step.
            var page = b.Post(b.Get("/en/UI/Candidate/ResumeBuilder/ProfessionalExperience/ExperienceTitle.aspx?SubIx=0"),
                F("txtJobTitle", "Sales Manager", J + "ddnInd", "1", J + "ddnBusFun", "1", J + "ddnLev", "3", J + "ddnMgm", "1", "btnNext", "Next"));
            Assert.EndsWith("ExperienceCompany.aspx", page.Url.AbsolutePath);
            // The company step takes the company, city, country, supervisor and from/to months and
            // years. The summary then shows the start as month-year, 03-2015.
            page = b.Post(page, F("txtNameOfHiringDept", "Acme Ltd", "txtHiringDeptCity", "Shanghai", "txtCountry", "China", "txtFromMonth", "03", "txtFromYear", "2015",
                "txtToMonth", "06", "txtToYear", "2020", "txtDirectSupervisor", "CEO", "btnNext", "Next"));
            Assert.EndsWith("ExperienceDetails.aspx", page.Url.AbsolutePath);
            page = b.Get("/en/UI/Candidate/ResumeBuilder/ProfessionalExperience/ExperienceSummary.aspx");
            Assert.Contains("Acme Ltd", page.Html);
            Assert.Contains("03-2015", page.Html);
            // The typed country is stored as a key, and this country reads back as
            // hiringCountrySid 1.
            Assert.Equal(1L, Convert.ToInt64(Value("SELECT hiringCountrySid FROM CandidateProExperience WHERE candidateSid = @p0", sid)));
            // The summary's Delete button removes the only job, so the count drops to 0.
            b.Post(page, F("btnDelete", "Delete"));
            Assert.Equal(0L, Convert.ToInt64(Value("SELECT COUNT(*) FROM CandidateProExperience WHERE candidateSid = @p0", sid)));
        }

        [Fact]
        public void JobWithoutCompanyNameIsRefused()
        {
            var (b, sid) = LoggedIn();
            const string J = "JobMatrixSelect1$";
            var page = b.Post(b.Get("/en/UI/Candidate/ResumeBuilder/ProfessionalExperience/ExperienceTitle.aspx?SubIx=0"),
                F("txtJobTitle", "Clerk", J + "ddnInd", "1", J + "ddnBusFun", "1", J + "ddnLev", "1", J + "ddnMgm", "1", "btnNext", "Next"));
            // The title step already stored a row, so after the company step refuses the missing
            // name, that row holds an empty hiringDeptName.
            page = b.Post(page, F("txtHiringDeptCity", "Shanghai", "txtCountry", "China", "txtFromMonth", "03", "txtFromYear", "2015", "txtToMonth", "06", "txtToYear", "2020", "txtDirectSupervisor", "CEO", "btnNext", "Next"));
            Assert.Contains("Please enter the company name", page.Html);
            Assert.Equal("", Value("SELECT hiringDeptName FROM CandidateProExperience WHERE candidateSid = @p0", sid));
        }

        /// <summary>Posts the English personal-information form with the given overrides.</summary>
        Page SavePersonalInfo(Browser b, string page, string email, params string[] overrides)
        {
            // Builds a complete valid English form as defaults, with names in both scripts, one
            // home phone, a birth date, mail language zh-CN and one language row with written and
            // spoken levels.
            var f = F("txtFname", "Ann", "txtLname", "Lee", "txtFnameZhCn", "安", "txtLnameZhCn", "李", "txtCity", "Shanghai", "txtEmail", email, "txtHomecountrycode", "86",
                "txtHomenumber", "12345678", "txtBirthday", "07", "txtBirthmonth", "05", "txtBirthyear", "1980", "ddnMailLanguagelist", "zh-CN", "ddnIndustryList", "2", "ddnJobFunction", "1",
                "language$LanguageList0", "1", "language$writtenCompetency0", "2", "language$spokenCompetency0", "2", "btnNext", "Next");
            // Overrides go through F too and replace defaults of the same name. For example,
            // "txtHomenumber", "" empties the phone.
            foreach (var o in F(overrides)) f[o.Key] = o.Value;
            // Each selected city is sid#name ended by ***, so this value names two cities, which
            // become two CandidateAspirationGeoMarket rows. It is posted under both the raw name
            // and the prefixed one.
            f["hdSelectedprovinces"] = f[B + "hdSelectedprovinces"] = "9#Hangzhou***2#Shanghai***"; // city sids (Hangzhou's province is another)
            // Dialects use the same *** ending but are posted only under the raw name.
            f["candidateDialects"] = "Cantonese***";
            // page chooses the English or the Chinese form under personaldetails.
            return b.Post(b.Get(R + "personaldetails/" + page), f);
        }

        [Fact]
        public void PersonalInformationIsSavedAndShownAgain()
        {
            var (b, sid) = LoggedIn();
            string email = (string)Value("SELECT emailAddress FROM Candidate WHERE candidateSid = @p0", sid);
            // Saving leads to AfterPersonalInfoSaved. The values are then checked in Candidate and
            // in its geo-market, language and dialect tables, then on the reopened form and the
            // summary.
            var page = SavePersonalInfo(b, "PersonalInfo.aspx", email);
            Assert.EndsWith("AfterPersonalInfoSaved.aspx", page.Url.AbsolutePath);
            Assert.Equal("zh-CN", Value("SELECT MailLanguage FROM Candidate WHERE candidateSid = @p0", sid));
            Assert.Equal(1980, Convert.ToInt32(Value("SELECT birthYear FROM Candidate WHERE candidateSid = @p0", sid)));
            Assert.Equal(2L, Convert.ToInt64(Value("SELECT COUNT(*) FROM CandidateAspirationGeoMarket WHERE candidateSid = @p0", sid)));
            Assert.Equal(1L, Convert.ToInt64(Value("SELECT COUNT(*) FROM LanguageProficiency WHERE CandidateSid = @p0", sid)));
            Assert.Equal("Cantonese", Value("SELECT dialect FROM CandidateDialects WHERE candidateSid = @p0", sid));
            page = b.Get(R + "personaldetails/PersonalInfo.aspx");
            Assert.Contains("value=\"安\"", page.Html);
            Assert.Contains("value=\"12345678\"", page.Html);
            // The candidate summary names one of the chosen cities, so the geo-market rows are
            // read back by name.
            Assert.Contains("Hangzhou", b.Get(R + "SelfProfiling/CandidateSummary.aspx").Html);
        }

        [Fact]
        public void ChinesePersonalInformationIsSavedAndShownAgain()
        {
            var (b, sid) = LoggedIn();
            // Only the Chinese city is added to the defaults, and it must reach cityZhCn and show
            // again on the Chinese form.
            var page = SavePersonalInfo(b, "PersonalInfoZhCn.aspx", (string)Value("SELECT emailAddress FROM Candidate WHERE candidateSid = @p0", sid), "txtCityZhCn", "上海");
            Assert.EndsWith("AfterPersonalInfoSaved.aspx", page.Url.AbsolutePath);
            Assert.Equal("上海", Value("SELECT cityZhCn FROM Candidate WHERE candidateSid = @p0", sid));
            Assert.Contains("value=\"上海\"", b.Get(R + "personaldetails/PersonalInfoZhCn.aspx").Html);
            Assert.Contains("<option selected=\"selected\" value=\"1\">英语</option>", b.Get(R + "personaldetails/PersonalInfoZhCn.aspx?lingo=zh-CN").Html); // the language read back in Chinese
        }

        [Fact]
        public void PersonalInformationWithBadEmailOrNoPhoneIsRefused()
        {
            var (b, sid) = LoggedIn();
            // An invalid email is refused, and so is the candidate's own email with the home phone
            // emptied.
            var page = SavePersonalInfo(b, "PersonalInfo.aspx", "not-an-address");
            Assert.Contains("Please enter a valid e-mail address", page.Html);
            page = SavePersonalInfo(b, "PersonalInfo.aspx", (string)Value("SELECT emailAddress FROM Candidate WHERE candidateSid = @p0", sid), "txtHomenumber", "");
            Assert.Contains("Please enter at least one phone number", page.Html);
            // birthYear still being DBNull shows that neither refused post saved any of the form.
            Assert.Equal(DBNull.Value, Value("SELECT birthYear FROM Candidate WHERE candidateSid = @p0", sid));
        }

        [Fact]
        public void ResumeIsPublishedHiddenFromAnEmployerAndPreviewed()
        {
            var (b, sid) = LoggedIn();
            // Adds the qualification and the reference that the summary, print and sample pages
            // must later show.
            b.Post(b.Get(R + "personaldetails/Qualifications.aspx"), F("cmbDegree", "3", "txtSchoolprogram", "Fudan University", "txtMajor", "Physics", "btnNext", "Next"));
            b.Post(b.Get(R + "ProfessionalExperience/References.aspx"), F("txtName", "Bob Smith", "txtPhone", "123456", "btnNext", "Next"));
            // rdoYes is posted with its own name as value. Ticking the hide box stores the typed
            // company in CandidateHiddenCompany, and the page then shows it again.
            var page = b.Post(b.Get(R + "SelfProfiling/PublishResume.aspx"), F("rdoYes", "rdoYes", "chkHideResumeCurrentEmployer", "on", "txtHideCompanyName", "Acme Ltd", "btnNext", "Next"));
            Assert.EndsWith("AfterPublishResume.aspx", page.Url.AbsolutePath);
            Assert.Equal(1, Convert.ToInt32(Value("SELECT status FROM Candidate WHERE candidateSid = @p0", sid)));
            Assert.Equal("Acme Ltd", Value("SELECT companyName FROM CandidateHiddenCompany WHERE candidateSid = @p0", sid));
            page = b.Get(R + "SelfProfiling/PublishResume.aspx");
            Assert.Contains("value=\"Acme Ltd\"", page.Html);
            Assert.DoesNotContain("txtHideOtherEmployerIV", page.Html);   // IV and V are never stored
            page = b.Get(R + "SelfProfiling/CandidateSummary.aspx");
            Assert.Contains("Fudan University", page.Html);
            Assert.Contains("Bob Smith", page.Html);
            Assert.Contains("Fudan University", b.Get("/en/UI/Candidate/Popups/PrintCandidateResume.aspx?lingo2=en").Html);
            Assert.Contains("Bob Smith", b.Get(R + "SelfProfiling/ResumeSample.aspx").Html);
        }

        [Fact]
        public void SummariesAndCharacterAttributesArePickedFromTheMastersAndShown()
        {
            var (b, sid) = LoggedIn();
            // Builds a summary page post: the picked items as sid#text*** under the prefixed field
            // name and the raw one, plus the button.
            Dictionary<string, string> Pick(string field, string items, string button = "btnNext")
            {
                var f = F(field, items, button, "Next");
                f[field] = items; // the pages read the raw field too
                return f;
            }
            // Each Next leads to the next summary page in turn: achievements, responsibilities,
            // winning attributes, then character attributes.
            var page = b.Post(b.Get(R + "SelfProfiling/ProfessionalAchievement.aspx"), Pick("canAchievements", "1#a***2#b***"));
            Assert.EndsWith("ResponsibilitesSummary.aspx", page.Url.AbsolutePath);
            page = b.Post(page, Pick("canResponsibilities", "1#a***"));
            Assert.EndsWith("WinningAttributesSummary.aspx", page.Url.AbsolutePath);
            page = b.Post(page, Pick("WinningAttributes", "2#a***"));
            Assert.EndsWith("CharacterAttributes.aspx", page.Url.AbsolutePath);
            // hdRank lists strength 3 before strength 1, so strength 3 is stored with rank 1.
            page = b.Post(page, F("hdRank", "3#a***1#b***", "btnNext", "Next"));
            Assert.EndsWith("Qualifications.aspx", page.Url.AbsolutePath);
            // Two achievements, one responsibility and one winning attribute make the four
            // CandidateResumeItem rows. The ranked strengths go to CandidatePersonality instead.
            Assert.Equal(4L, Convert.ToInt64(Value("SELECT COUNT(*) FROM CandidateResumeItem WHERE candidateSid = @p0", sid)));
            Assert.Equal(3, Convert.ToInt32(Value("SELECT strengthSid FROM CandidatePersonality WHERE candidateSid = @p0 AND rank = 1", sid)));
            // Reads achievement 2's text from the master table, so the check holds whatever the
            // wording is.
            string achievement = (string)site.Scalar("SELECT Achievement FROM PositionAchievementsMaster WHERE positionAchievementSid = 2");
            page = b.Get(R + "SelfProfiling/ProfessionalAchievement.aspx");
            Assert.Contains(achievement, page.Html);
            Assert.Contains(achievement, b.Get(R + "SelfProfiling/CandidateSummary.aspx").Html);
        }

        [Fact]
        public void SummaryPagesGiveTheListScriptTheIdsAndNamesTheCodeUses()
        {
            var (b, _) = LoggedIn();
            // Pairs each summary page with the element ids that its list script and code use. A
            // missing id fails the test.
            foreach (var (page, ids) in new[] {
                ("SelfProfiling/ProfessionalAchievement.aspx", "lstAchievements listSelectedAchievements canAchievements"),
                ("ProfessionalExperience/ResponsibilitesSummary.aspx", "lstResponsibilities lstSelectedResponsibilities canResponsibilities"),
                ("ProfessionalExperience/WinningAttributesSummary.aspx", "lstWinningAttrib lstPrioritize WinningAttributes"),
                ("SelfProfiling/CharacterAttributes.aspx", "lstPersonalityStrengths lstPersonalityStrengths2 lstPersonalityStrengths3 lstRankStrengths hdRank") })
            {
                string html = b.Get(R + page).Html;
                Assert.Contains("/jobspec.js\"", html); // buildHiddenString and the list buttons' functions
                foreach (string id in ids.Split(' ')) Assert.Contains("id=\"" + id + "\"", html);
                if (page.Contains("Achievement")) Assert.Contains("name=\"canAchievements\"", html); // read as Request.Form["canAchievements"]
            }
        }

        [Fact]
        public void SummaryWithNothingPickedIsRefused()
        {
            var (b, sid) = LoggedIn();
            // Next with no list field means nothing was picked, so the page refuses it.
            var page = b.Post(b.Get(R + "SelfProfiling/ProfessionalAchievement.aspx"), F("btnNext", "Next"));
            Assert.Contains("Please choose at least one achievement", page.Html);
        }

        [Fact]
        public void ThankYouPageSubmitsTheResume()
        {
            var (b, sid) = LoggedIn();
            b.Get(R + "SelfProfiling/PublishResume.aspx"); // caches the candidate
            // Sets status to 0 after that visit, so the final check shows that ThankYou itself
            // sets it back to 1.
            site.Scalar("UPDATE Candidate SET status = 0 WHERE candidateSid = @p0", sid);
            var page = b.Get(R + "SelfProfiling/ThankYou.aspx");
            Assert.Contains("Thank you for completing your registration", page.Html);
            Assert.Equal(1, Convert.ToInt32(Value("SELECT status FROM Candidate WHERE candidateSid = @p0", sid)));
        }

        [Fact]
        public void OlderEmploymentChainSavesTheJobAndItsItems()
        {
            var (b, sid) = LoggedIn();
            site.Scalar("INSERT INTO CandidateProExperience (candidateSid, positionName, positionSid) VALUES (@p0, 'Clerk', -1)", sid); // stored before: not the typed job
            const string E = R + "ProfessionalExperience/";
            // The employment chain starts at ProfessionalExperienceTitle and goes on to
            // ProfessionalExperienceDetails, then Responsibilites.
            var page = b.Post(b.Get(E + "ProfessionalExperienceTitle.aspx"), F("txtJobTitle", "Sales Manager", "btnNext", "Next"));
            Assert.EndsWith("ProfessionalExperienceDetails.aspx", page.Url.AbsolutePath);
            page = b.Post(page, F("rbtJobTitle", "1_0", "txtFromMonth", "03", "txtFromYear", "2015", "txtToMonth", "06", "txtToYear", "2020",
                "txtNameOfHiringDept", "Acme", "txtHiringDeptCity", "Shanghai", "txtDirectSupervisor", "CEO", "btnNext", "Next"));
            Assert.EndsWith("Responsibilites.aspx", page.Url.AbsolutePath);
            var f = F("txtReason", "Moved to a bigger company", "btnNext", "Next");
            // Each of the three item lists gets one entry under both the raw and the prefixed
            // name. That gives the three rows linked to the new job through candidateProExpSid.
            foreach (var n in new[] { "canResponsibilities", "canAchievements", "canWinningAttributes" }) f[n] = f[B + n] = "1#x***";
            page = b.Post(page, f);
            Assert.Contains("Your responsibilities", page.Html);
            // positionName <> 'Clerk' skips the row seeded above, so the reason is read from the
            // job just typed.
            Assert.Equal("Moved to a bigger company", Value("SELECT reasonForLeaving FROM CandidateProExperience WHERE candidateSid = @p0 AND positionName <> 'Clerk'", sid));
            Assert.Equal(3L, Convert.ToInt64(Value("SELECT COUNT(*) FROM CandidateResumeItem i JOIN CandidateProExperience e ON e.candidateProExperienceSid = i.candidateProExpSid WHERE e.candidateSid = @p0", sid)));
        }
            [Fact]
        public void UploadedCoverLettersAreStoredReadAndShown()
        {
            var (b, sid) = LoggedIn();
            site.Scalar("INSERT INTO CandidateResumeUploadStatus (candidateSid, isUploaded, language) VALUES (@p0, 1, 'Eng'), (@p0, 1, 'Chin')", sid); // as registration leaves them
            // On the English page the "Chin" box holds the letter of the page's own language.
            var page = b.PostFiles(b.Get(R + "SelfProfiling/CoverLetter.aspx"), F("btnUpdateChin", "Update"), new Dictionary<string, (string, string)> { [B + "coverletterChinPath"] = ("letter.txt", "Dear Sir,\nHire me.") });
            // The English page's btnUpdateChin box takes the upload. The page then lists the file
            // name with no error, and the text lands in CoverLetter.
            Assert.Contains("letter.txt", page.Html);
            Assert.DoesNotContain("Please select a valid file", page.Html);
            Assert.Equal("Dear Sir,\nHire me.", Value("SELECT CoverLetter FROM Candidate WHERE candidateSid = @p0", sid));
            // The saved copy is named from the sid, the language and the uploaded extension. For
            // sid 42, the test expects ResumeSaved/42Eng.txt..cov.
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(site.Data, "ResumeSaved", sid + "Eng.txt..cov")));
            Assert.Contains("Hire me.", b.Get(R + "SelfProfiling/CandidateSummary.aspx").Html);
            // btnUpdateEng on the English page takes the other letter. Its text goes to
            // CoverLetterChinese and its name to the upload-status row of language 'Chin'.
            page = b.PostFiles(b.Get(R + "SelfProfiling/CoverLetter.aspx"), F("btnUpdateEng", "Update"), new Dictionary<string, (string, string)> { [B + "coverletterEngPath"] = ("信.txt", "您好") });
            Assert.Equal("您好", Value("SELECT CoverLetterChinese FROM Candidate WHERE candidateSid = @p0", sid));
            Assert.Equal("信.txt", Value("SELECT OriginalCoverletterName FROM CandidateResumeUploadStatus WHERE candidateSid = @p0 AND language = 'Chin'", sid));
            page = b.Get(R + "SelfProfiling/CoverLetter.aspx");
            Assert.Contains("letter.txt", page.Html);
            // The reopened page first shows the first letter. Posting the radEng radio as the
            // raising control switches the view to the other letter's name and text.
            page = b.Post(page, F("language", "radEng"), B + "radEng");
            Assert.Contains("信.txt", page.Html);
            Assert.Contains("您好", page.Html);            page = b.Get(R + "SelfProfiling/CoverLetter.aspx?lingo=zh-CN"); // the Chinese page opens on its own letter
            Assert.Contains("信.txt", page.Html);
            Assert.Contains("上传中文求职信", page.Html);
        }

        [Fact]
        public void AQualificationIsEditedInTheForm()
        {
            var (b, sid) = LoggedIn();
            var page = b.Post(b.Get(R + "personaldetails/Qualifications.aspx"), F("cmbDegree", "3", "txtSchoolprogram", "Fudan University", "txtMajor", "Physics", "btnAddanother", "Add"));
            page = b.Post(page, F("cmbDegree", "4", "txtSchoolprogram", "MIT", "txtMajor", "Chemistry", "btnAddanother", "Add"));
            // Posts the first edit link found in the qualification grid. The form then loads the
            // first qualification added.
            page = b.Post(page, new Dictionary<string, string>(), System.Text.RegularExpressions.Regex.Match(page.Html, @"[\w$]*dgQualifications\$ctl\d+\$lnkEdit").Value);
            Assert.Contains("value=\"Fudan University\"", page.Html);
            // Only the major changes. Next updates the loaded row instead of adding one, so the
            // count stays 2.
            page = b.Post(page, F("txtMajor", "Astronomy", "btnNext", "Next"));
            Assert.EndsWith("CompensationAndBenifits.aspx", page.Url.AbsolutePath);
            Assert.Equal("Astronomy", Value("SELECT major FROM CandidateQualification WHERE candidateSid = @p0 AND schoolProgName = 'Fudan University'", sid));
            Assert.Equal(2L, Convert.ToInt64(Value("SELECT COUNT(*) FROM CandidateQualification WHERE candidateSid = @p0", sid)));
        }

        [Fact]
        public void AReferenceIsEditedInTheForm()
        {
            var (b, sid) = LoggedIn();
            var page = b.Post(b.Get(R + "ProfessionalExperience/References.aspx"), F("txtName", "Bob Smith", "txtPhone", "123456", "btnAddanother", "Add"));
            page = b.Post(page, F("txtName", "Eve Wu", "txtPhone", "654321", "btnAddanother", "Add"));
            // Collects every edit link of the reference grid, and the last one belongs to the
            // reference added last.
            var edits = System.Text.RegularExpressions.Regex.Matches(page.Html, @"[\w$]*dgReferences\$ctl\d+\$lnkEdit");
            page = b.Post(page, new Dictionary<string, string>(), edits[edits.Count - 1].Value);
            Assert.Contains("value=\"Eve Wu\"", page.Html);
            // Only the phone changes, so the edited reference gets the new phone and the other one
            // keeps its own.
            page = b.Post(page, F("txtPhone", "999999", "btnNext", "Next"));
            Assert.EndsWith("PublishResume.aspx", page.Url.AbsolutePath);
            Assert.Equal("999999", Value("SELECT phone FROM CandidateReference WHERE candidateSid = @p0 AND referenceName = 'Eve Wu'", sid));
            Assert.Equal("123456", Value("SELECT phone FROM CandidateReference WHERE candidateSid = @p0 AND referenceName = 'Bob Smith'", sid));
        }

        [Fact]
        public void AbridgedSummaryShowsTheSavedResumeToAnEmployer()
        {
            var (_, sid) = LoggedIn();
            // Seeds a qualification and a job for the candidate straight into the database, with
            // months stored without leading zeros.
            site.Scalar("INSERT INTO CandidateQualification (candidateSid, degreeSid, gradYear, major, schoolProgName) VALUES (@p0, 3, 2001, 'Physics', 'Fudan University')", sid);
            site.Scalar("INSERT INTO CandidateProExperience (candidateSid, positionName, fromMonth, fromYear, toMonth, toYear, hiringDeptName) VALUES (@p0, 'Sales Manager', '3', '2015', '6', '2020', 'Acme Ltd')", sid);
            int company = Convert.ToInt32(site.Scalar("INSERT INTO Company (Name, Status) VALUES ('Hire Co', 3); SELECT SCOPE_IDENTITY()"));
            string email = "ab" + company + "@hire.example";
            // The employer's password goes through EncryptService, so the plain text can be typed
            // into the login form below.
            site.Scalar("INSERT INTO CompanyUsers (CompanySid, EmailAddress, FirstName, LastName, UserType, IsAdmin, Password) VALUES (@p0, @p1, 'Hal', 'Ng', '2', 1, @p2)", company, email, BrilaBex.DES.EncryptService.Encrypt("secret1"));
            var e = new Browser(site);
            // Here the login fields and button are posted by their plain names, without looking
            // them up in the page.
            e.Post(e.Get("/en/UI/Company/EmployersLogin.aspx"), new Dictionary<string, string> { ["txtEmail"] = email, ["txtPassword"] = "secret1", ["btnEmployerLogin"] = "Login" });
            var page = e.Get("/en/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx?canSid=" + sid + "&lType=1&wt=1&shBtn=1");
            Assert.Contains("Fudan University", page.Html);
            Assert.Contains("Physics", page.Html);
            Assert.Contains("Acme Ltd", page.Html);
            // The stored months and years are shown as month/year pairs joined by a dash.
            Assert.Contains("3/2015 - 6/2020", page.Html);
        }
            /// <summary>The page a link of the page leads to (by its text).</summary>
        Page Follow(Browser b, Page page, string text) =>
            b.Get(new Uri(page.Url, System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(page.Html, "href=\"([^\"]+)\"[^>]*>" + text + "<").Groups[1].Value)).PathAndQuery);

        [Fact]
        public void ANewCandidateBuildsPublishesAndPreviewsTheWholeResume()
        {
            var b = new Browser(site);
            string email = Guid.NewGuid().ToString("N").Substring(0, 10) + "@new.example";
            // Registers through the upload form with an English resume file and an empty second
            // file entry. A valid registration lands on ProcessBar.aspx.
            var page = b.PostFiles(b.Get("/en/UI/candidate/CandidateResumeUpload.aspx"), F("txtFirstMidName", "Ann", "txtLastName", "Lee", "txtCountryCode", "86", "txtAreaCode", "21",
                "txtPhoneNumber", "5551234", "txtExt", "1", "txtEmail", email, "txtPassword", "secret1", "txtConfirmPassword", "secret1", "ddnJobFunction", "1", "ddnIndustryList", "1",
                "ddnHeardFromList", "Friend", "txtJobTitle1", "Sales Manager", "txtNameOfHiringDept1", "Acme", "chkAgreement", "on", "btnSubmit", "Submit",
                "language$LanguageList0", "1", "language$writtenCompetency0", "1", "language$spokenCompetency0", "1"),
                new Dictionary<string, (string, string)> { [B + "resumePath"] = ("resume.txt", "Ann Lee, sales manager at Acme"), [B + "resumeChinPath"] = ("", "") });
            Assert.EndsWith("/ProcessBar.aspx", page.Url.AbsolutePath);
            // The new candidate is found by the unique email given at registration.
            int sid = Convert.ToInt32(site.Scalar("SELECT candidateSid FROM Candidate WHERE emailAddress = @p0", email));
            site.Scalar("UPDATE Candidate SET CVWriteStatus = 1 WHERE candidateSid = @p0", sid); // the CV writer bought (the paid steps follow)
            Assert.Contains("value=\"Ann\"", b.Get(R + "personaldetails/PersonalInfo.aspx").Html);
            // Saves the personal form, with cmbHome added to the defaults and the registration
            // email kept.
            page = SavePersonalInfo(b, "PersonalInfo.aspx", email, "cmbHome", "1");
            // The page after the personal form is passed with Next alone, which leads to the title
            // step prefilled with the registration job.
            page = b.Post(page, F("btnNext", "Next"));
            Assert.Contains("value=\"Sales Manager\"", page.Html); // the job given at registration
            const string J = "JobMatrixSelect1$";
            page = b.Post(page, F("txtJobTitle", "Sales Manager", J + "ddnInd", "1", J + "ddnBusFun", "1", J + "ddnLev", "3", J + "ddnMgm", "1", "btnNext", "Next"));
            Assert.Contains("value=\"Acme\"", page.Html);
            page = b.Post(page, F("txtHiringDeptCity", "Shanghai", "txtCountry", "China", "txtFromMonth", "03", "txtFromYear", "2015", "txtToMonth", "06", "txtToYear", "2020", "txtDirectSupervisor", "CEO", "btnNext", "Next"));
            // The job details page is left by following its links by text instead of posting.
            page = Follow(b, Follow(b, page, "See the job"), "Next");
            Dictionary<string, string> Pick(string field, string items) { var f = F(field, items, "btnNext", "Next"); f[field] = items; return f; }
            // The chain then follows the builder's order, with each Next landing on the next step:
            // achievements, responsibilities, winning attributes, the character ranking,
            // qualifications, compensation, references and publishing.
            page = b.Post(page, Pick("canAchievements", "1#a***"));
            page = b.Post(page, Pick("canResponsibilities", "1#a***"));
            page = b.Post(page, Pick("WinningAttributes", "2#a***"));
            page = b.Post(page, F("hdRank", "3#a***1#b***", "btnNext", "Next"));
            page = b.Post(page, F("cmbDegree", "3", "txtSchoolprogram", "Fudan University", "txtMajor", "Physics", "btnNext", "Next"));
            page = b.Post(page, F("txtAnnualsalary", "100000", "txtOvermonths", "13", "cmbCurrency", "1", "txtExpectSalary", "120000", "btnNext", "Next"));
            page = b.Post(page, F("txtName", "Bob Smith", "txtPhone", "123456", "btnNext", "Next"));
            page = b.Post(page, F("rdoYes", "rdoYes", "btnNext", "Next"));
            Assert.EndsWith("AfterPublishResume.aspx", page.Url.AbsolutePath);
            // The cover letter is written through a link on AfterPublishResume. page still holds
            // that page, so the resume link below is followed from it.
            var letter = b.Post(Follow(b, page, "Write a cover letter"), F("txtCoverLetter", "Dear Sir", "btnNext", "Next"));
            Assert.EndsWith("AfterCoverLetter.aspx", letter.Url.AbsolutePath);
            page = Follow(b, page, "See your resume");
            // Every value entered along the way must show on the resume. The phone joins the
            // registration country and area codes with the home number, giving 86-21-12345678, and
            // the expected salary appears as $120,000.00.
            foreach (var shown in new[] { "Ann", email, "Home:", "86-21-12345678", "Acme", "Shanghai", "Fudan University", "Bob Smith", "100000", "$120,000.00", "Dear Sir",
                (string)site.Scalar("SELECT Achievement FROM PositionAchievementsMaster WHERE positionAchievementSid = 1") })
                Assert.Contains(shown, page.Html);
            // Opening ThankYou finishes registration, and the candidate's status then reads 1.
            Assert.Contains("Thank you", b.Get(R + "SelfProfiling/ThankYou.aspx").Html);
            Assert.Equal(1, Convert.ToInt32(Value("SELECT status FROM Candidate WHERE candidateSid = @p0", sid)));
        }
    }
}
