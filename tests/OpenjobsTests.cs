/*
 * Covers the employer's open-job workflow: the dashboard and its print view, candidate search with
 * weights, the long list, short-list activation, hiring, closing, and the closed-jobs history.
 * Tests seed rows straight into the database through Job, LongListed and the Site helpers
 * Employer, SpecJob and Candidate. They then post fields named with the P prefix and check both
 * the HTML and table columns. Mail can arrive after the response, so tests poll Site.Mails for up
 * to about five seconds before asserting. Some pages act on the job chosen by an earlier request,
 * which is why the long list is opened before the short list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BrilaBex.Tests
{
    /// <summary>A company's open jobs (dashboard, search, lists, hire, close) and closed jobs.</summary>
    [Collection("site")]
    public class OpenjobsTests
    {
        /// <summary>
        /// Body controls are posted under their full names, which are this prefix plus the control
        /// id.
        /// </summary>
        const string P = "MPContainer$Template$body$";
        readonly Site site;
        public OpenjobsTests(Site site) { this.site = site; }

        /// <summary>
        /// Inserts a job that is ready to publish and returns the new id. SCOPE_IDENTITY comes back
        /// as decimal, hence Convert.ToInt32.
        /// </summary>
        int Job(int company, int user, string title, string status) => Convert.ToInt32(site.Scalar(
            "INSERT INTO Position (CompanySid, CreatedBy, CreationDate, positionName, Status, IsReadyToPublish) VALUES (@p0, @p1, GETDATE(), @p2, @p3, 1); SELECT SCOPE_IDENTITY()", company, user, title, status));

        [Fact]
        public void DashboardListsOpenJobsWithStatusAndPrints()
        {
            var (b, company, user) = site.Employer();
            int posted = Job(company, user, "Sales Manager", "Posted");
            // A Closed job must stay off the dashboard.
            Job(company, user, "Old Clerk", "Closed");
            var page = b.Get("/en/UI/Company/OpenJob/OpenPositions.aspx");
            Assert.Contains("Sales Manager", page.Html);
            Assert.Contains("Hanna Reed", page.Html);
            Assert.Contains("CompanySummary.aspx?positionSid=" + posted, page.Html);
            Assert.DoesNotContain("Old Clerk", page.Html);
            var print = b.Get("/en/UI/Company/OpenJob/OpenPositionsPrint.aspx");
            Assert.Contains("Sales Manager", print.Html);
            Assert.Contains("Posted", print.Html);
            // An Active job with an applicant gets an applicants link, checked here with its
            // Chinese label.
            int active = Job(company, user, "Buyer", "Active");
            site.Scalar("INSERT INTO Applicants (CandidateSid, JobPositionSid, DateApplied) VALUES (@p0, @p1, GETDATE())", site.Candidate("Both", 1), active);
            Assert.Contains("JobApplicants.aspx?positionSid=" + active + "\">查看</a>", b.Get("/en/UI/Company/OpenJob/OpenPositions.aspx?lingo=zh-CN").Html);
        }
    

        [Fact]
        public void SearchRanksCandidatesAgainstTheSpecAndWeights()
        {
            var (b, company, user) = site.Employer();
            int pos = site.SpecJob(company, user);
            site.Candidate("Both", 1, 2); site.Candidate("Half", 1); site.Candidate("None");
            var page = Employers.Search(b);
            Assert.Contains("Manage the sales team", page.Html);
            Assert.Matches("Both Lee[\\s\\S]*>100<", page.Html);   // 70% threshold: only a full match
            Assert.DoesNotContain("Half Lee", page.Html);
            // Weight responsibility 1 at 80 and 2 at 20: "Half" scores 80, shown with all filters off.
            page = b.Post(page, new Dictionary<string, string> { [P + "searchCandidateSubmitId"] = "saveAllChangesAndConductSearch", [P + "ctrlLongListCriterias$weightValues"] = "responsibilities=100@responsibility1child1=80@responsibility1child2=20", [P + "cmbKSCFilters"] = "Off" });
            // Row 1 of the rating table holds the 80 saved for responsibility 1.
            Assert.Equal(80, site.Scalar("SELECT RespWeightage FROM PositionSearchRating WHERE JobPositionSid = @p0 AND OrderInList = 1", pos));
            Assert.Matches("Half Lee[\\s\\S]*>80<", page.Html);
            Assert.DoesNotContain("None Lee", page.Html);   // the box's 70 % still filters after Go
            var go = new Dictionary<string, string> { [P + "searchCandidateSubmitId"] = "saveAllChangesAndConductSearch", [P + "ctrlLongListCriterias$jobSpecScore"] = "95" };
            // A threshold of 95 drops "Half", whose score is 80.
            Assert.DoesNotContain("Half Lee", b.Post(page, go).Html);
            b.Post(page, new Dictionary<string, string> { [P + "btnDefault"] = "Reset to default" });
            Assert.Matches("Both Lee[\\s\\S]*>100<", b.Get("/en/UI/Company/OpenJob/SearchCandidate.aspx").Html);
            // Resetting to default brings weight 1 back to 50.
            Assert.Equal(50, site.Scalar("SELECT RespWeightage FROM PositionSearchRating WHERE JobPositionSid = @p0 AND OrderInList = 1", pos));
        }

        [Fact]
        public void LongListFromTheResumePopupInvitesAndCanBeReviewed()
        {
            var (b, company, user) = site.Employer();
            int pos = site.SpecJob(company, user);
            int cand = site.Candidate("Both", 1, 2);
            string email = (string)site.Scalar("SELECT emailAddress FROM Candidate WHERE candidateSid = @p0", cand);
            var search = Employers.Search(b);
            // HtmlDecode turns &amp; in the href back into "&" before the popup is requested.
            string link = System.Net.WebUtility.HtmlDecode(Regex.Match(search.Html, "href=\"([^\"]*CandidateResumeAbridgedSummary.aspx\\?canSid=" + cand + "[^\"]*)\"").Groups[1].Value);
            var popup = b.Get(link);
            Assert.Contains("Potential Candidate", popup.Html);
            // The popup's button is posted without the P prefix.
            var confirm = b.Post(popup, new Dictionary<string, string> { ["btnAddToLongList"] = "Add to long list" });
            Assert.Contains("/OpenJob/ConfirmLongList.aspx", confirm.PathAndQuery);
            // The second post confirms the add on ConfirmLongList.
            b.Post(confirm, new Dictionary<string, string> { ["btnAddToLongList"] = "Add to long list" });
            // The full match is stored as a weighting of 100.0, and the job turns Active.
            Assert.Equal(100.0, site.Scalar("SELECT Weighting FROM OpenJobDetails WHERE JobPositionSid = @p0 AND CandidateSid = @p1", pos, cand));
            Assert.Equal("Active", site.Scalar("SELECT Status FROM Position WHERE positionSid = @p0", pos));
            for (int i = 0; i < 50 && !site.Mails().Any(m => m.Contains(email)); i++) System.Threading.Thread.Sleep(100);
            // The invited candidate's mail links to the job summary.
            Assert.Contains(site.Mails(), m => m.Contains(email) && m.Contains("Buffer/JobSummary.aspx?positionSid=" + pos));
            Assert.Contains("CandidateLongList.aspx?positionSid=" + pos, b.Get("/en/UI/Company/OpenJob/OpenPositions.aspx").Html);
            var list = b.Get("/en/UI/Company/OpenJob/CandidateLongList.aspx?positionSid=" + pos);
            Assert.Contains("Both Lee", list.Html);
            // A threshold of 101 sits above any score of 100 and hides the candidate.
            Assert.DoesNotContain("Both Lee", b.Post(list, new Dictionary<string, string> { [P + "candidateLongListSubmitId"] = "saveAllChangesAndConductSearch", [P + "ctrlLongListCriterias$jobSpecScore"] = "101" }).Html);
            // Ticks the RemoveSingle checkbox found in the list's HTML.
            string remove = Regex.Match(list.Html, "name=\"([^\"]+RemoveSingle)\"").Groups[1].Value;
            Assert.EndsWith("/OpenPositions.aspx", b.Post(list, new Dictionary<string, string> { [remove] = "on", [P + "btnRemove"] = "Remove" }).PathAndQuery);
            // No long-list rows remain for the job.
            Assert.Equal(0, site.Scalar("SELECT COUNT(*) FROM OpenJobDetails WHERE JobPositionSid = @p0", pos));
        }
    
        /// <summary>A job whose long list holds an applicant ("Both", full match); returns (position, candidate).</summary>
        (int, int) LongListed(int company, int user)
        {
            // Builds the state the long list expects: an applicant row, a detail row marked as
            // applicant with weighting 100, and an Active job.
            int pos = site.SpecJob(company, user), cand = site.Candidate("Both", 1, 2);
            site.Scalar("INSERT INTO Applicants (CandidateSid, JobPositionSid, DateApplied) VALUES (@p0, @p1, GETDATE())", cand, pos);
            site.Scalar("INSERT INTO OpenJobDetails (JobPositionSid, CandidateSid, IsApplicant, Weighting) VALUES (@p0, @p1, 1, 100)", pos, cand);
            site.Scalar("UPDATE Position SET Status = 'Active' WHERE positionSid = @p0", pos);
            return (pos, cand);
        }

        [Fact]
        public void ShortListActivationNotifiesApplicantsAndStartsSelecting()
        {
            var (b, company, user) = site.Employer();
            var (pos, cand) = LongListed(company, user);
            int invitee = site.Candidate("Both", 1, 2);   // long-listed from the search, not an applicant
            // The invitee has a detail row with IsApplicant 0 and no Applicants row.
            site.Scalar("INSERT INTO OpenJobDetails (JobPositionSid, CandidateSid, IsApplicant, Weighting) VALUES (@p0, @p1, 0, 100)", pos, invitee);
            var list = b.Get("/en/UI/Company/OpenJob/CandidateLongList.aspx?positionSid=" + pos + "&itemIndex=0");
            var fields = new Dictionary<string, string> { [P + "btnNext"] = "Next: short list" };
            // Ticks every CheckSingle box, so both candidates move to the short list.
            foreach (Match check in Regex.Matches(list.Html, "name=\"([^\"]+CheckSingle)\"")) fields[check.Groups[1].Value] = "on";
            var act = b.Post(list, fields);
            Assert.Contains("/OpenJob/ShortListActivation.aspx", act.PathAndQuery);
            Assert.Contains("Both Lee", act.Html);
            Assert.EndsWith("/OpenJob/LongListThankYou.aspx", b.Post(act, new Dictionary<string, string> { [P + "btnConfirmActivation"] = "Activate short list" }).PathAndQuery);
            // Activation sets the job to Selecting, marks the detail row short-listed and makes
            // the invitation Active. Scalar reads the first row only.
            Assert.Equal("Selecting", site.Scalar("SELECT Status FROM Position WHERE positionSid = @p0", pos));
            Assert.Equal(true, site.Scalar("SELECT IsShortListed FROM OpenJobDetails WHERE JobPositionSid = @p0", pos));
            Assert.Equal("Active", site.Scalar("SELECT InvitationStatus FROM Applicants WHERE JobPositionSid = @p0", pos));
            string email = (string)site.Scalar("SELECT emailAddress FROM Candidate WHERE candidateSid = @p0", cand);
            for (int i = 0; i < 50 && !site.Mails().Any(m => m.Contains(email)); i++) System.Threading.Thread.Sleep(100);
            // The applicant gets mail about the short list.
            Assert.Contains(site.Mails(), m => m.Contains(email) && m.Contains("short list"));
            string inviteeEmail = (string)site.Scalar("SELECT emailAddress FROM Candidate WHERE candidateSid = @p0", invitee);
            for (int i = 0; i < 50 && !site.Mails().Any(m => m.Contains(inviteeEmail)); i++) System.Threading.Thread.Sleep(100);
            // The invitee gets the job summary link instead.
            Assert.Contains(site.Mails(), m => m.Contains(inviteeEmail) && m.Contains("Buffer/JobSummary.aspx?positionSid=" + pos));
            Assert.Contains("CandidateShortList.aspx?positionSid=" + pos, b.Get("/en/UI/Company/OpenJob/OpenPositions.aspx").Html);
        }

        [Fact]
        public void HireFromTheShortListStoresSalaryChargeAndClosesTheCandidate()
        {
            var (b, company, user) = site.Employer();
            var (pos, cand) = LongListed(company, user);
            // Puts the job straight into the short-listed Selecting state.
            site.Scalar("UPDATE OpenJobDetails SET IsShortListed = 1 WHERE JobPositionSid = @p0; UPDATE Applicants SET InvitationStatus = 'Active' WHERE JobPositionSid = @p0; UPDATE Position SET Status = 'Selecting' WHERE positionSid = @p0", pos);
            // The range 80000 to 120000 has a midpoint of 100000, which feeds the 750 deduction
            // below.
            site.Scalar("INSERT INTO PositionBenefits (JobPositionSid, AnnualBaseSalary, AnnualBaseSalaryTo) VALUES (@p0, 80000, 120000)", pos);
            b.Get("/en/UI/Company/OpenJob/CandidateLongList.aspx?positionSid=" + pos);   // makes it the dashboard's job
            var list = b.Get("/en/UI/Company/OpenJob/ActivatedShortList.aspx");
            // Finds the name of the Hire button from its value.
            string hire = Regex.Match(list.Html, "name=\"([^\"]+)\" value=\"Hire\"").Groups[1].Value;
            var page = b.Post(list, new Dictionary<string, string> { [hire] = "Hire" });
            Assert.Contains("/OpenJob/HireCandidate.aspx", page.PathAndQuery);
            Assert.Contains("Both Lee", page.Html);
            var f = new Dictionary<string, string> { [P + "txtSalary"] = "abc", [P + "txtMonth"] = "3", [P + "txtDate"] = "1", [P + "txtYear"] = "2027", [P + "btnSubmit"] = "Hire" };
            // A non-numeric salary keeps the page on HireCandidate.
            Assert.Contains("/OpenJob/HireCandidate.aspx", b.Post(page, f).PathAndQuery);   // salary must be a number
            f[P + "txtSalary"] = "100000";
            // A valid salary returns to the activated short list.
            Assert.EndsWith("/OpenJob/ActivatedShortList.aspx", b.Post(page, f).PathAndQuery);
            Assert.Equal(true, site.Scalar("SELECT IsHired FROM OpenJobDetails WHERE JobPositionSid = @p0", pos));
            Assert.Equal(100000, site.Scalar("SELECT Salary FROM OpenJobDetails WHERE JobPositionSid = @p0", pos));
            // 15% placement of 100000 is 15000; charge 15% (5% activation + 10% hire) of it less 5% of the spec's mid-salary placement: 2250 - 750.
            Assert.Equal(1500, site.Scalar("SELECT CloseCharge FROM OpenJobDetails WHERE JobPositionSid = @p0", pos));
            // The candidate's status becomes 2 and the candidate's OpenJobStatus becomes NoRTP.
            Assert.Equal(2, site.Scalar("SELECT status FROM Candidate WHERE candidateSid = @p0", cand));
            Assert.Equal("NoRTP", site.Scalar("SELECT Status FROM OpenJobStatus WHERE CandidateSid = @p0", cand));
        }

        [Fact]
        public void CloseJobFromTheDashboardEndsIt()
        {
            var (b, company, user) = site.Employer();
            int pos = Job(company, user, "Night Porter", "Posted");
            var dash = b.Get("/en/UI/Company/OpenJob/OpenPositions.aspx");
            // Finds the Close button's name from its value.
            string close = Regex.Match(dash.Html, "name=\"([^\"]+)\" value=\"Close\"").Groups[1].Value;
            var page = b.Post(dash, new Dictionary<string, string> { [close] = "Close" });
            Assert.EndsWith("/OpenJob/CloseJob.aspx", page.PathAndQuery);
            Assert.Contains("Night Porter", page.Html);
            page = b.Post(page, new Dictionary<string, string> { [P + "btlCloseJob"] = "Close job" });
            Assert.EndsWith("/OpenJob/CloseJobThankYou.aspx", page.PathAndQuery);
            Assert.Equal("Closed", site.Scalar("SELECT Status FROM Position WHERE positionSid = @p0", pos));
            // Only the date part of ClosingDate is compared with today.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(site.Scalar("SELECT ClosingDate FROM Position WHERE positionSid = @p0", pos)).Date);
            Assert.DoesNotContain("Night Porter", b.Get("/en/UI/Company/OpenJob/OpenPositions.aspx").Html);
        }

        [Fact]
        public void ClosedJobsListTheHistorySortableWithListLinks()
        {
            var (b, company, user) = site.Employer();
            var (pos, cand) = LongListed(company, user);
            site.Scalar("UPDATE Position SET Status = 'Closed' WHERE positionSid = @p0", pos);
            Job(company, user, "Archivist", "Closed");
            // The closed list links each job's long list and applicants.
            var page = b.Get("/en/UI/Company/ClosedJob/ClosedPositions.aspx");
            Assert.Contains("JobLongListing.aspx?positionSid=" + pos, page.Html);
            Assert.Contains("JobApplicants.aspx?positionSid=" + pos, page.Html);
            Assert.True(page.Html.IndexOf("Archivist") < page.Html.IndexOf("Sales Manager"));   // newest first
            // Finds the Job Title header's postback target, whose quotes may be raw or encoded.
            string sort = Regex.Match(page.Html, "__doPostBack\\((?:'|&#39;)([^'&]+)(?:'|&#39;)[^>]*>Job Title<").Groups[1].Value;
            page = b.Post(page, new Dictionary<string, string>(), sort);
            // Takes the text after the first "Sorted by". Its first 200 characters must name Job
            // Title, and Substring throws if fewer remain.
            Assert.Contains("Job Title", page.Html.Split(new[] { "Sorted by" }, 2, StringSplitOptions.None)[1].Substring(0, 200));
            // The order must still put Archivist first after the sort.
            Assert.True(page.Html.IndexOf("Archivist") < page.Html.IndexOf("Sales Manager"));
        }
}
}
