/*
 * Seeds companies and positions straight into the shared stack's database, then loads pages
 * through Browser and checks which positions each one shows. Position inserts one row with a fixed
 * creation date and returns the new id, which tests use to build the links they expect. Redirect
 * posts a Web Forms event back without following the redirect and returns its Location header, so
 * a test learns where a link leads without loading the target. GUID suffixes keep names unique,
 * because rows from earlier tests remain in the shared database.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace BrilaBex.Tests
{
    [Collection("site")]
    public class WebserviceTests
    {
        readonly Site site;
        public WebserviceTests(Site site) { this.site = site; }

        int Position(int company, string name, string status) => Convert.ToInt32(site.Scalar(
            "INSERT INTO Position (CompanySid, positionName, Status, CreationDate) VALUES (@p0, @p1, @p2, '2026-11-05'); SELECT SCOPE_IDENTITY()", company, name, status));

        [Fact]
        public void ExamplePageListsCompanyOpenJobsThroughService()
        {
            // The example page shows company 4 (the OpenJobs control's companySid).
            site.Scalar("SET IDENTITY_INSERT Company ON; INSERT INTO Company (companySid, Name) SELECT 4, 'Example Co' WHERE NOT EXISTS (SELECT 1 FROM Company WHERE companySid = 4)");
            int open = Position(4, "Open Chemist " + Guid.NewGuid().ToString("N"), "Active");
            string draft = "Draft " + Guid.NewGuid().ToString("N"), closed = "Closed " + Guid.NewGuid().ToString("N");
            // Only the Active row should be listed; the Not Posted and Closed rows exist to be
            // filtered out.
            Position(4, draft, "Not Posted"); Position(4, closed, "Closed");
            var page = new Browser(site).Get("/en/WebServiceTest1/OpenJob.aspx");
            // The fixed creation date from Position appearing shows that the list was rendered.
            Assert.Contains("2026-11-05", page.Html);
            Assert.DoesNotContain(draft, page.Html);
            Assert.DoesNotContain(closed, page.Html);
            // Cuts out the table row holding the active job; the tempered pattern stops at the
            // first </tr>, so the match cannot span rows.
            var row = Regex.Match(page.Html, "<tr>(?:(?!</tr>).)*Open Chemist(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
            // Reads the event target of the row's __doPostBack link, with the quote either
            // HTML-encoded as &#39; or plain.
            string view = Regex.Match(row, "__doPostBack\\(&#39;([^&]+)&#39;|__doPostBack\\('([^']+)'").Groups[1].Value;
            Assert.Equal(site.Url("/en/UI/Company/Buffer/JobSummary.aspx?positionsid=" + open), Redirect(page, view));
            // The apply link in the same row has the same control path, with lnkView replaced by
            // lnkApply.
            Assert.Equal(site.Url("/en/UI/candidate/CandidateRegistration.aspx?positionSid=" + open), Redirect(page, view.Replace("lnkView", "lnkApply")));
        }

        [Fact]
        public void OctopusJobFeedShowsPostedJobs()
        {
            string open = "Feed Open " + Guid.NewGuid().ToString("N"), draft = "Feed Draft " + Guid.NewGuid().ToString("N");
            int sid = Position(1, open, "Posted"); Position(1, draft, "Not Posted");
            var html = new Browser(site).Get("/en/Partner/OctopusJobFeed.aspx").Html;
            // Includes the closing quote and > so the check proves the title is the link text for
            // that id.
            Assert.Contains("JobSummary.aspx?positionsid=" + sid + "\">" + open, html);
            Assert.DoesNotContain(draft, html);
        }

        [Fact]
        public void JobSummaryShowsTheJobsCompanyOrThatItIsClosed()
        {
            // A new company for this test, so its name can appear only through the position
            // created here.
            int company = Convert.ToInt32(site.Scalar("INSERT INTO Company (Name) VALUES ('Buffer Co'); SELECT SCOPE_IDENTITY()"));
            var html = new Browser(site).Get("/en/UI/Company/Buffer/JobSummary.aspx?positionsid=" + Position(company, "Tester", "Active")).Html;
            Assert.Contains("Buffer Co", html);
            Assert.DoesNotContain("This position is closed.", html);
            // The closed position is requested with positionSid, the open one with positionsid;
            // the page shows the closed notice and not the company.
            html = new Browser(site).Get("/en/UI/Company/Buffer/JobSummary.aspx?positionSid=" + Position(company, "Tester", "Closed")).Html;
            Assert.Contains("This position is closed.", html);
            Assert.DoesNotContain("Buffer Co", html);
        }

        /// <summary>Posts the page back with the event target and gives the redirect's address (not followed).</summary>
        string Redirect(Page page, string target)
        {
            // Builds the same fields as Browser.Post, but sends no cookies and posts null values
            // as empty strings rather than dropping them.
            var form = page.FormFields();
            form["__EVENTTARGET"] = target; form["__EVENTARGUMENT"] = "";
            var body = string.Join("&", Array.ConvertAll(new System.Collections.Generic.List<string>(form.Keys).ToArray(),
                k => HttpUtility.UrlEncode(k) + "=" + HttpUtility.UrlEncode(form[k] ?? "")));
            using (var client = new NoRedirectClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                // Sends Browser's default user agent, the same one pages are loaded with.
                client.Headers[HttpRequestHeader.UserAgent] = new Browser(site).UserAgent;
                client.UploadString(new Uri(page.Url, page.FormAction()), body);
                // The redirect response is returned, not followed, so Location holds its target;
                // it is null when no Location header was sent.
                return client.ResponseHeaders["Location"];
            }
        }

        class NoRedirectClient : WebClient
        {
            protected override WebRequest GetWebRequest(Uri address)
            {
                // Turns off automatic redirects on each request this WebClient builds.
                var r = (HttpWebRequest)base.GetWebRequest(address); r.AllowAutoRedirect = false; return r;
            }
        }
    }
}
