/*
 * Checks an employer's pages for a closed job and the reuse of its specification as a new job.
 * Helpers insert a closed job and candidates with responsibility items, and ClosedSpec adds a row
 * to each section table plus two long-list rows, one short-listed and hired. Tests read pages
 * through an employer Browser and compare per-table row counts between the closed job and its
 * copy. Reuse finds the job's link on the closed-jobs list, opens it, ticks section boxes and
 * posts, then reads the new job's key from a hidden field.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace BrilaBex.Tests
{
    /// <summary>A company's closed jobs: the read-only pages of a job and reusing its specification.</summary>
    [Collection("site")]
    public class ClosedjobsTests
    {
        readonly Site site;
        public ClosedjobsTests(Site site) { this.site = site; }

        /// <summary>
        /// Always closed and ready to publish, with "VP Sales" as supervisor, which the summary and
        /// Copy all asserts look for.
        /// </summary>
        int Job(int company, int user, string title) => Convert.ToInt32(site.Scalar(
            "INSERT INTO Position (CompanySid, CreatedBy, CreationDate, positionName, Status, IsReadyToPublish, DirectSupervisor) VALUES (@p0, @p1, GETDATE(), @p2, 'Closed', 1, 'VP Sales'); SELECT SCOPE_IDENTITY()", company, user, title));

        int Candidate(string first, params int[] responsibilities)
        {
            // A GUID in the address lets the same first name be used again; each responsibility
            // becomes an SR resume item.
            int sid = Convert.ToInt32(site.Scalar("INSERT INTO Candidate (emailAddress, password, firstName, lastName, status) VALUES (@p0, 'secret1', @p1, 'Lee', 1); SELECT SCOPE_IDENTITY()", first + Guid.NewGuid().ToString("N") + "@mail.example", first));
            foreach (int r in responsibilities) site.Scalar("INSERT INTO CandidateResumeItem (candidateSid, kind, itemSid) VALUES (@p0, 'SR', @p1)", sid, r);
            return sid;
        }

        /// <summary>A closed job with a section of each kind and a long list of "Both" (short-listed, hired at 100000) and "Half".</summary>
        int ClosedSpec(int company, int user)
        {
            // "Both" holds responsibilities 1 and 2, matching both of the job's responsibilities;
            // "Half" holds only 1.
            int pos = Job(company, user, "Sales Manager"), both = Candidate("Both", 1, 2), half = Candidate("Half", 1);
            // The PositionCompany and PositionFilters keys are kept as parents for the geography
            // and qualification-filter rows.
            int pc = Convert.ToInt32(site.Scalar("INSERT INTO PositionCompany (JobPositionSid, Size) VALUES (@p0, 2); SELECT SCOPE_IDENTITY()", pos));
            int pf = Convert.ToInt32(site.Scalar("INSERT INTO PositionFilters (JobPositionSid, IsSalaryRange) VALUES (@p0, 1); SELECT SCOPE_IDENTITY()", pos));
            // Parameters are @p0 job, @p1 company row, @p2 filters row, @p3 company, @p4 Both, @p5
            // Half; Both has weighting 100 and Half 50.
            site.Scalar(@"INSERT INTO PositionCompanyGeographies (PositionCompanySid, GeogCoverageSid, Province) VALUES (@p1, 7, 'Shanghai');
                INSERT INTO PositionQualificationFilters (PositionFiltersSid, DegreeSid, IsDegree) VALUES (@p2, 2, 1);
                INSERT INTO PositionResponsibilities (JobPositionSid, ResponsibilitySid, ResponsibilitySidDescription, PlaceInList, Type) VALUES (@p0, 1, 'Manage the sales team', 1, 'R'), (@p0, 2, 'Grow revenue', 2, 'R');
                INSERT INTO PositionCharacter (JobPositionSid, strengthSid, strength, placeInList) VALUES (@p0, 3, 'Driven', 1);
                INSERT INTO CandidatePersonality (candidateSid, strengthSid) VALUES (@p4, 3);
                INSERT INTO PositionBenefits (JobPositionSid, AnnualBaseSalary, AnnualBaseSalaryTo, Notes) VALUES (@p0, 80000, 120000, 'Car allowance');
                INSERT INTO ShortJobSummary (PositionId, CompanyId, CompDescription) VALUES (@p0, @p3, 'Great place');
                INSERT INTO Applicants (CandidateSid, JobPositionSid, DateApplied) VALUES (@p4, @p0, GETDATE());
                INSERT INTO OpenJobDetails (JobPositionSid, CandidateSid, IsApplicant, IsShortListed, IsHired, Salary, StartDate, Weighting) VALUES (@p0, @p4, 1, 1, 1, 100000, GETDATE(), 100), (@p0, @p5, 0, 0, 0, 0, NULL, 50)",
                pos, pc, pf, company, both, half);
            return pos;
        }

        /// <summary>
        /// Table and key column are joined into the SQL text and only the key value is a parameter;
        /// every caller passes literal names.
        /// </summary>
        int Count(string table, int pos, string key = "JobPositionSid") => Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + key + " = @p0", pos));

        /// <summary>Follows the job history's Reuse link (Choose sections / Copy all) and posts the form with the boxes; returns the new job.</summary>
        (int, Page) Reuse(Browser b, int pos, string linkText, params string[] boxes)
        {
            var list = b.Get("/en/UI/Company/ClosedJob/ClosedPositions.aspx");
            // The trailing "&" after the key keeps job 5 from matching job 57's link, and the link
            // text must start with linkText; HtmlDecode turns "&amp;" into "&".
            string link = WebUtility.HtmlDecode(Regex.Match(list.Html, "href=\"(MigrateJobSpecProperties.aspx\\?[^\"]*positionSid=" + pos + "&[^\"]*)\">" + linkText).Groups[1].Value);
            var form = b.Get("/en/UI/Company/ClosedJob/" + link);
            var fields = new Dictionary<string, string> { ["migrateFeaturesAndOpenSubmitId"] = "migrateFeaturesAndOpen" };
            // Each chosen section is posted as a ticked checkbox; Copy all passes no boxes.
            foreach (string box in boxes) fields["jobSpecProperties$" + box] = "on";
            var page = b.Post(form, fields);
            // The new job's key comes from a hidden field; if it is absent the empty match makes
            // ToInt32 throw.
            return (Convert.ToInt32(Regex.Match(page.Html, "id=\"hiddenJobPositionSid\" type=\"hidden\" value=\"(\\d+)\"").Groups[1].Value), page);
        }

        [Fact]
        public void ClosedJobShowsItsSummaryApplicantsAndListsReadOnly()
        {
            var (b, company, user) = site.Employer();
            int pos = ClosedSpec(company, user);
            // Each call names the job in its query, which the hire-list check below depends on.
            string Page(string name, int job) => b.Get("/en/UI/Company/ClosedJob/" + name + ".aspx?positionSid=" + job).Html;
            Assert.Contains("VP Sales", Page("positionSummary", pos));
            Assert.Matches("Sales Manager[\\s\\S]*Both Lee", Page("JobApplicants", pos));
            string longList = Page("JobLongListing", pos);
            Assert.Contains("Both Lee", longList);
            Assert.DoesNotContain("Half Lee", longList);   // the long list shows those ranked at 70 and over
            Assert.Matches("Both Lee[\\s\\S]*Pending", Page("ShortListing", pos));
            Assert.Matches("Both Lee[\\s\\S]*100,000[\\s\\S]*Not Retained", Page("HireList", pos));
            // The hire list shows the job asked for, not the one the earlier pages kept in the session.
            int other = Job(company, user, "Night Porter"), hired = Candidate("Other");
            site.Scalar("INSERT INTO OpenJobDetails (JobPositionSid, CandidateSid, IsShortListed, IsHired, Salary, StartDate) VALUES (@p0, @p1, 1, 1, 30000, GETDATE())", other, hired);
            string hires = Page("HireList", other);
            Assert.Contains("Other Lee", hires);
            Assert.DoesNotContain("Both Lee", hires);
            // An active candidate of a billed job links to the full resume in Chinese as in English.
            site.Scalar("UPDATE Applicants SET InvitationStatus = 'Active' WHERE JobPositionSid = @p0; UPDATE Position SET IsFirstBillSent = 1 WHERE positionSid = @p0", pos);
            object both = site.Scalar("SELECT CandidateSid FROM Applicants WHERE JobPositionSid = @p0", pos);
            // The lType=0 link appears with its "&" escaped as "&amp;" in the HTML.
            Assert.Contains("canSid=" + both + "&amp;lType=0", Page("ShortListing", pos));
            Assert.Contains("canSid=" + both + "&amp;lType=0", b.Get("/en/UI/Company/ClosedJob/ShortListing.aspx?positionSid=" + pos + "&lingo=zh-CN").Html);
        }

        [Fact]
        public void ReusingChosenSectionsMakesANewJobThatOpensInTheWizard()
        {
            var (b, company, user) = site.Employer();
            int pos = ClosedSpec(company, user);
            // Only responsibilities and compensation are chosen.
            var (copy, page) = Reuse(b, pos, "Choose sections", "jobResponsibilities", "compensation");
            // The copy belongs to the same company and user, is "Not Posted", keeps the name, and
            // gets no supervisor because that section was not chosen.
            Assert.Equal(1, site.Scalar("SELECT COUNT(*) FROM Position WHERE positionSid = @p0 AND CompanySid = @p1 AND CreatedBy = @p2 AND Status = 'Not Posted' AND positionName = 'Sales Manager' AND DirectSupervisor IS NULL", copy, company, user));
            // Two responsibilities and one benefits row are copied, no character or long-list
            // rows, and one PositionCompany row exists.
            Assert.Equal(new[] { 2, 1, 0, 0, 1 }, new[] { Count("PositionResponsibilities", copy), Count("PositionBenefits", copy), Count("PositionCharacter", copy), Count("OpenJobDetails", copy), Count("PositionCompany", copy) });
            Assert.Equal("Car allowance", site.Scalar("SELECT Notes FROM PositionBenefits WHERE JobPositionSid = @p0", copy));
            // Follows the page's openCopy link into the new-job wizard.
            var wizard = b.Get(WebUtility.HtmlDecode(Regex.Match(page.Html, "id=\"openCopy\" href=\"([^\"]+)\"").Groups[1].Value));
            Assert.EndsWith("/NewJob/CompanySummary.aspx?positionSid=" + copy, wizard.PathAndQuery);
            Assert.Matches("Sales Manager[\\s\\S]*80000 to 120000[\\s\\S]*Shanghai", wizard.Html);
        }

        [Fact]
        public void CopyAllCopiesEverySectionAndTheLongListAsNew()
        {
            var (b, company, user) = site.Employer();
            int pos = ClosedSpec(company, user);
            int copy = Reuse(b, pos, "Copy all").Item1;
            Assert.Equal("VP Sales", site.Scalar("SELECT DirectSupervisor FROM Position WHERE positionSid = @p0", copy));
            // Every section is copied, including both long-list rows.
            Assert.Equal(new[] { 2, 1, 1, 1, 1, 2 }, new[] { Count("PositionResponsibilities", copy), Count("PositionCharacter", copy), Count("PositionBenefits", copy),
                Count("ShortJobSummary", copy, "PositionId"), Count("PositionFilters", copy), Count("OpenJobDetails", copy) });
            Assert.Equal(7, site.Scalar("SELECT g.GeogCoverageSid FROM PositionCompanyGeographies g JOIN PositionCompany c ON c.positionCompanySid = g.PositionCompanySid WHERE c.JobPositionSid = @p0", copy));
            Assert.Equal(2, site.Scalar("SELECT q.DegreeSid FROM PositionQualificationFilters q JOIN PositionFilters f ON f.positionFiltersSid = q.PositionFiltersSid WHERE f.JobPositionSid = @p0", copy));
            // The copied long-list rows come over with short-listed and hired both cleared.
            Assert.Equal(0, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM OpenJobDetails WHERE JobPositionSid = @p0 AND (IsShortListed = 1 OR IsHired = 1)", copy)));
            Assert.Equal(2, Count("PositionResponsibilities", pos));   // the closed job keeps its own
        }

        [Fact]
        public void DummyCloseAndClosedShortListPagesOpen()
        {
            var (b, _, _) = site.Employer();
            // The page is expected to stay at its own address rather than redirect.
            Assert.EndsWith("/OpenJob/DummyClose.aspx", b.Get("/en/UI/Company/OpenJob/DummyClose.aspx").PathAndQuery);
            var page = b.Get("/en/UI/Company/ClosedJob/ClosedJobsShortList1.aspx");
            Assert.Equal(200, page.Status);
            Assert.EndsWith("/ClosedJob/ClosedJobsShortList1.aspx", page.PathAndQuery);
        }
    }
}
