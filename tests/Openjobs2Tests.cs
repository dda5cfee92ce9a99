/*
 * Covers what a company does with a job after candidates are attached: retention of a hire, the
 * applicants page, the print pop-ups, and the full resume with its uploaded file. Tests build data
 * with the Employers helpers and direct inserts. Apply puts a candidate on the job as an
 * applicant. Hired and Uploaded add a hire or an uploaded resume on top. The tests then follow
 * links and buttons scraped from the returned HTML instead of building URLs themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BrilaBex.Tests
{
    /// <summary>A company's open jobs, second part: retention, applicants, print pop-ups, the full resume.</summary>
    [Collection("site")]
    public class Openjobs2Tests
    {
        const string P = "MPContainer$Template$body$";
        readonly Site site;
        public Openjobs2Tests(Site site) { this.site = site; }

        /// <summary>Puts the candidate on the job's long list as an applicant (invitation status given, null for none).</summary>
        void Apply(int pos, int cand, string invitation, bool shortListed)
        {
            // The cast to object lets ?? fall back to DBNull.Value, which AddWithValue sends as
            // SQL NULL. A plain null value would leave the parameter unsupplied.
            site.Scalar("INSERT INTO Applicants (CandidateSid, JobPositionSid, DateApplied, InvitationStatus) VALUES (@p0, @p1, GETDATE(), @p2)", cand, pos, (object)invitation ?? DBNull.Value);
            // IsApplicant and a weighting of 100 are fixed, while shortListed sets IsShortListed.
            site.Scalar("INSERT INTO OpenJobDetails (JobPositionSid, CandidateSid, IsApplicant, IsShortListed, Weighting) VALUES (@p0, @p1, 1, @p2, 100)", pos, cand, shortListed);
        }

        /// <summary>A job in short listing after the given number of searches whose short list holds "Both", hired at 100000; returns (position, candidate).</summary>
        (int, int) Hired(int company, int user, int searchAttempts)
        {
            // The candidate holds both of SpecJob's responsibility sids.
            int pos = site.SpecJob(company, user), cand = site.Candidate("Both", 1, 2);
            Apply(pos, cand, "Active", true);
            // The job has only this one OpenJobDetails row, so this update marks the new candidate
            // as hired. The salary of 100000 is the placement base for the retention charge.
            site.Scalar("UPDATE OpenJobDetails SET IsHired = 1, Salary = 100000, StartDate = @p1, HiredDate = GETDATE() WHERE JobPositionSid = @p0", pos, new DateTime(2027, 3, 1));
            // searchAttempts decides what not retaining does. The tests below expect 1 to reopen
            // the job and 2 to keep the short list.
            site.Scalar("UPDATE Position SET Status = 'Shortlisting', SearchAttempts = @p1, IsFirstBillSent = 1 WHERE positionSid = @p0", pos, searchAttempts);
            // The spec's salary range starts at 80000, the base that the activation share in the
            // retention test is computed from.
            site.Scalar("INSERT INTO PositionBenefits (JobPositionSid, AnnualBaseSalary, AnnualBaseSalaryTo) VALUES (@p0, 80000, 120000)", pos);
            return (pos, cand);
        }

        /// <summary>Opens the job's short list from the dashboard link and clicks Retention on its first row.</summary>
        static Page Retention(Browser b, int pos)
        {
            // For a job in short listing, this URL must end up on ActivatedShortList, so the final
            // path is checked.
            var list = b.Get("/en/UI/Company/OpenJob/CandidateShortList.aspx?positionSid=" + pos);
            Assert.Contains("/OpenJob/ActivatedShortList.aspx", list.PathAndQuery);
            // Regex.Match returns the first Retention button, which belongs to the list's first
            // row.
            string button = Regex.Match(list.Html, "name=\"([^\"]+)\" value=\"Retention\"").Groups[1].Value;
            var page = b.Post(list, new Dictionary<string, string> { [button] = "Retention" });
            // itemIndex=0 shows that the click came from the first row, and the page must name the
            // hired candidate.
            Assert.Contains("/OpenJob/UpdateCandidate.aspx?itemIndex=0", page.PathAndQuery);
            Assert.Contains("Both Lee", page.Html);
            return page;
        }

        [Fact]
        public void RetainingAHiredCandidateChargesTheRetention()
        {
            var (b, company, user) = site.Employer();
            var (pos, cand) = Hired(company, user, 1);
            var page = Retention(b, pos);
            // The radio group takes radRetained as its value, and btnSubmit is sent as the clicked
            // button. Both names carry the P prefix.
            page = b.Post(page, new Dictionary<string, string> { [P + "retention"] = "radRetained", [P + "btnSubmit"] = "Submit" });
            Assert.Contains("/OpenJob/ActivatedShortList.aspx", page.PathAndQuery);
            Assert.Contains("Retained", page.Html);
            // IsRetained must be 1 after retaining. The second-search test expects 2 after not
            // retaining.
            Assert.Equal(1, site.Scalar("SELECT IsRetained FROM OpenJobDetails WHERE JobPositionSid = @p0", pos));
            // 15% placement of 100000 less 5% activation of 15% of the spec's 80000 and the close charge (2250 - 600): 15000 - 600 - 1650.
            Assert.Equal(12750, site.Scalar("SELECT RetentionCharge FROM OpenJobDetails WHERE JobPositionSid = @p0", pos));
            // Only the date part of RetentionDate is compared, so the time of day does not matter.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(site.Scalar("SELECT RetentionDate FROM OpenJobDetails WHERE JobPositionSid = @p0", pos)).Date);
        }

        [Fact]
        public void NotRetainingAfterTheFirstSearchReopensTheJob()
        {
            var (b, company, user) = site.Employer();
            var (pos, cand) = Hired(company, user, 1);
            var page = Retention(b, pos);
            page = b.Post(page, new Dictionary<string, string> { [P + "retention"] = "radNotRetained", [P + "btnSubmit"] = "Submit" });
            Assert.Contains("/OpenJob/NotRetentionReason.aspx?itemIndex=0", page.PathAndQuery);
            Assert.Contains("Both Lee", page.Html);
            Assert.Contains("3/1/2027", page.Html);   // the start date
            // The reason form submits from the page that not retaining led to.
            page = b.Post(page, new Dictionary<string, string> { [P + "txtReason"] = "Left after a week", [P + "btnSubmit"] = "Submit" });
            Assert.EndsWith("/OpenJob/OpenPositions.aspx", page.PathAndQuery);
            // After the first search, not retaining removes every OpenJobDetails row of the job
            // and sets it back to Active, returning to the dashboard.
            Assert.Equal(0, site.Scalar("SELECT COUNT(*) FROM OpenJobDetails WHERE JobPositionSid = @p0", pos));
            Assert.Equal("Active", site.Scalar("SELECT Status FROM Position WHERE positionSid = @p0", pos));
        }

        [Fact]
        public void NotRetainingAfterTheSecondSearchKeepsTheShortList()
        {
            var (b, company, user) = site.Employer();
            var (pos, cand) = Hired(company, user, 2);
            var page = Retention(b, pos);
            page = b.Post(page, new Dictionary<string, string> { [P + "retention"] = "radNotRetained", [P + "btnSubmit"] = "Submit" });
            page = b.Post(page, new Dictionary<string, string> { [P + "txtReason"] = "Left after a week", [P + "btnSubmit"] = "Submit" });
            // After the second search, the browser stays on the short list, the row keeps its
            // reason with IsRetained 2, and the job stays in Shortlisting.
            Assert.EndsWith("/OpenJob/ActivatedShortList.aspx", page.PathAndQuery);
            Assert.Contains("Not Retained", page.Html);
            Assert.Equal("Left after a week", site.Scalar("SELECT NotRetentionReason FROM OpenJobDetails WHERE JobPositionSid = @p0", pos));
            Assert.Equal(2, site.Scalar("SELECT IsRetained FROM OpenJobDetails WHERE JobPositionSid = @p0", pos));
            Assert.Equal("Shortlisting", site.Scalar("SELECT Status FROM Position WHERE positionSid = @p0", pos));
        }

        [Fact]
        public void ApplicantsPageListsTheJobsApplicants()
        {
            var (b, company, user) = site.Employer();
            // Both holds responsibilities 1 and 2 and Half only 1. Other holds both but never
            // applies, so exactly the two applicants must be listed.
            int pos = site.SpecJob(company, user), both = site.Candidate("Both", 1, 2), half = site.Candidate("Half", 1);
            site.Candidate("Other", 1, 2);
            Apply(pos, both, null, false); Apply(pos, half, null, false);
            site.Scalar("UPDATE Position SET Status = 'Active' WHERE positionSid = @p0", pos);
            var dash = b.Get("/en/UI/Company/OpenJob/OpenPositions.aspx");
            Assert.Contains("JobApplicants.aspx?positionSid=" + pos, dash.Html);
            var page = b.Get("/en/UI/Company/OpenJob/JobApplicants.aspx?positionSid=" + pos);
            Assert.Contains("Both Lee", page.Html);
            Assert.Contains("Half Lee", page.Html);
            Assert.DoesNotContain("Other Lee", page.Html);
            Assert.Contains("CandidateResumeAbridgedSummary.aspx?canSid=" + both, page.Html);
            Assert.Contains("Sales Manager", page.Html);
            Assert.Matches("matching the job spec: <span[^>]*>1<", page.Html);   // only "Both" reaches 70%
            // The href is HTML-decoded before use, turning entities such as &amp; back into plain
            // query characters.
            string link = System.Net.WebUtility.HtmlDecode(Regex.Match(page.Html, "href=\"([^\"]*CandidateResumeAbridgedSummary.aspx\\?canSid=" + both + "[^\"]*)\"").Groups[1].Value);
            // Adding to the long list from the pop-up reached through the applicants page must
            // lead to ConfirmLongList marked as an applicant.
            var confirm = b.Post(b.Get(link), new Dictionary<string, string> { ["btnAddToLongList"] = "Add to long list" });
            Assert.Contains("/OpenJob/ConfirmLongList.aspx?", confirm.PathAndQuery);
            Assert.Contains("isApplicant=1", confirm.PathAndQuery);   // the applicants page's link carries none
        }

        [Fact]
        public void PrintShortListShowsTheCandidatesWhoReplied()
        {
            var (b, company, user) = site.Employer();
            int pos = site.SpecJob(company, user), active = site.Candidate("Keen", 1, 2), pending = site.Candidate("Slow", 1);
            Apply(pos, active, "Active", true); Apply(pos, pending, "Pending", true);
            site.Scalar("UPDATE Position SET Status = 'Shortlisting', IsFirstBillSent = 1 WHERE positionSid = @p0", pos);
            var list = b.Get("/en/UI/Company/OpenJob/CandidateShortList.aspx?positionSid=" + pos);   // -> ActivatedShortList, its Print link
            // The Print link appears as a single-quoted script argument, so the match runs on the
            // decoded HTML between single quotes.
            var page = b.Get(Regex.Match(System.Net.WebUtility.HtmlDecode(list.Html), "'([^']*PrintShortList.aspx\\?positionSid=" + pos + ")'").Groups[1].Value);
            Assert.Contains("Sales Manager", page.Html);
            Assert.Contains("Acme", page.Html);
            Assert.Contains("Keen Lee", page.Html);
            // Slow's invitation is Pending, so only Keen, whose invitation is Active, may be
            // printed.
            Assert.DoesNotContain("Slow", page.Html);
        }

        [Fact]
        public void PrintResumePrintsTheJobSpec()
        {
            var (b, company, user) = site.Employer();
            int pos = site.SpecJob(company, user);
            var summary = b.Get("/en/UI/Company/NewJob/CompanySummary.aspx?positionSid=" + pos + "&itemIndex=0");
            // CompanySummary opened with the position and itemIndex renders a PrintResume link,
            // and the test follows its English variant.
            var page = b.Get(Regex.Match(System.Net.WebUtility.HtmlDecode(summary.Html), "'([^']*PrintResume.aspx\\?lingo2=en-US)'").Groups[1].Value);
            Assert.Contains("Sales Manager", page.Html);
            Assert.Contains("Acme", page.Html);
        }

        /// <summary>A candidate with an uploaded English resume (file and upload record).</summary>
        int Uploaded(string first, string text)
        {
            int cand = site.Candidate(first, 1, 2);
            site.Scalar("INSERT INTO CandidateResumeUploadStatus (candidateSid, jobFunctionSid, isUploaded, language, OriginalResumeName) VALUES (@p0, 1, 1, 'Eng', 'cv.doc')", cand);
            // The upload file goes under site.Data's ResumeSaved folder, named from the candidate
            // id and Eng to match the row's language. The download must return its text verbatim.
            System.IO.File.WriteAllText(System.IO.Path.Combine(site.Data, "ResumeSaved", cand + "Eng.doc."), text);
            return cand;
        }

        [Fact]
        public void FullResumeShowsTheCandidateAndDownloadsTheUploadOfApplicants()
        {
            var (b, company, user) = site.Employer();
            // Both applies and has an upload. Other has an upload but neither applies nor is
            // invited.
            int pos = site.SpecJob(company, user), cand = Uploaded("Both", "my resume"), other = Uploaded("Other", "not yours");
            Apply(pos, cand, null, false);
            site.Scalar("UPDATE Position SET Status = 'Active' WHERE positionSid = @p0", pos);
            var search = Employers.Search(b);
            // The pop-up link for Both is found and decoded the same way as on the applicants
            // page.
            string link = System.Net.WebUtility.HtmlDecode(Regex.Match(search.Html, "href=\"([^\"]*CandidateResumeAbridgedSummary.aspx\\?canSid=" + cand + "[^\"]*)\"").Groups[1].Value);
            var popup = b.Get(link);
            // Posting lnkViewUploadedResume as a field name triggers the link's download, and the
            // response body must be exactly the file's text.
            Assert.Equal("my resume", b.Post(popup, new Dictionary<string, string> { ["lnkViewUploadedResume"] = "x" }).Html);
            // The full resume's URL is a single-quoted script argument in the decoded pop-up.
            string full = Regex.Match(System.Net.WebUtility.HtmlDecode(popup.Html), "'([^']*CandidateResumeSummary.aspx[^']*)'").Groups[1].Value;
            var page = b.Get(full);
            Assert.Contains("Both Lee", page.Html);
            Assert.DoesNotContain("Add to long list", page.Html);   // on the long list already
            Assert.Equal("my resume", b.Post(page, new Dictionary<string, string> { ["lnkViewUploadedResume"] = "x" }).Html);
            // Not an applicant and not invited: no name and no uploaded resume.
            page = b.Get(full.Replace("canSid=" + cand, "canSid=" + other));
            Assert.Contains("Potential Candidate", page.Html);
            Assert.DoesNotContain("lnkViewUploadedResume", page.Html);
        }

        [Fact]
        public void SearchListDownloadsTheUploadedResume()
        {
            var (b, company, user) = site.Employer();
            site.SpecJob(company, user);
            int cand = Uploaded("Both", "my resume");
            var search = Employers.Search(b);
            // The lazy [\s\S]*? stops at the first lnkViewResume control name after this
            // candidate's canSid. That name is preceded by either an encoded quote or a single
            // quote.
            var m = Regex.Match(search.Html, "canSid=" + cand + "[\\s\\S]*?(?:&quot;|')([^'&]+lnkViewResume)");
            // Empty form data, with that control named as the event target, makes the postback,
            // and the response must be the uploaded text.
            Assert.Equal("my resume", b.Post(search, new Dictionary<string, string>(), m.Groups[1].Value).Html);
        }
    }
}
