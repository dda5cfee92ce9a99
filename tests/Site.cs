/*
 * Runs the site under test for xUnit. Site launches start.sh as a child process on free loopback
 * ports, with its own temporary data directory and its own copy of src, and waits for the ready
 * line before returning; Dispose stops the process and deletes that directory. Browser acts as one
 * visitor against a Site: one cookie container serves all its requests, it follows redirects, and
 * it builds Web Forms postbacks from the fields Page scrapes out of the last response. Page holds
 * the status, final address and HTML of one response and reads its form with regular expressions.
 * Test classes in the "site" collection share a single Site, so their rows stay in one database.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

// One stack at a time: parallel stacks slow each other down and may draw the same free port.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrilaBex.Tests
{
    /// <summary>Starts the stack as start.sh does, on free loopback ports with a fresh database.</summary>
    public sealed class Site : IDisposable
    {
        /// <summary>
        /// Found once per test run by climbing from the test binaries' directory; start.sh runs
        /// from here and src is copied from here.
        /// </summary>
        public static readonly string Root = FindRoot();
        /// <summary>
        /// A unique temp directory for each Site, so every stack gets its own data, mail and site
        /// copy; the constructor creates it and Dispose deletes it recursively.
        /// </summary>
        public readonly string Data = Path.Combine(Path.GetTempPath(), "brilabex-test-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so both ports are already chosen
        /// when the body hands them to start.sh.
        /// </summary>
        public readonly int Port = FreePort(), DbPort = FreePort();
        /// <summary>
        /// The start.sh process; the constructor returns only after it has printed its ready line,
        /// and Dispose kills it.
        /// </summary>
        readonly Process process;

        /// <summary>
        /// Chains with a null array, which the settings loop treats as no settings.
        /// </summary>
        public Site() : this(null) { }

        /// <summary>Starts the stack with extra environment settings of start.sh (NAME=value).</summary>
        internal Site(params string[] settings)
        {
            // stdout is redirected so the ready line can be detected, and stderr so it can be
            // forwarded.
            var psi = new ProcessStartInfo("bash", "start.sh")
            { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            psi.EnvironmentVariables["NO_BUILD"] = "1";
            psi.EnvironmentVariables["DATA"] = Data;
            psi.EnvironmentVariables["SITE"] = Path.Combine(Data, "site"); // a copy: each stack has its own local.config
            // Data must exist before cp runs; because Data/site does not exist yet, cp -a creates
            // it as a copy of src instead of nesting src inside it.
            Directory.CreateDirectory(Data);
            Process.Start("cp", "-a " + Path.Combine(Root, "src") + " " + Path.Combine(Data, "site")).WaitForExit();
            psi.EnvironmentVariables["PORT"] = Port.ToString();
            psi.EnvironmentVariables["DB_PORT"] = DbPort.ToString();
            // Each other service start.sh runs gets its own free port; only Port and DbPort are
            // kept in fields, because Url and ConnectionString need them.
            psi.EnvironmentVariables["SMTP_PORT"] = FreePort().ToString();
            psi.EnvironmentVariables["OPENJOBS_PORT"] = FreePort().ToString();
            psi.EnvironmentVariables["FCGI_PORT"] = FreePort().ToString();
            psi.EnvironmentVariables["PAYMENT_PORT"] = FreePort().ToString();
            // Settings are applied last, so a NAME=value pair replaces any variable of the same
            // name set above.
            foreach (var setting in settings ?? new string[0])
                psi.EnvironmentVariables[setting.Split('=')[0]] = setting.Split('=')[1];
            process = Process.Start(psi);
            // Stderr is echoed to the test's error output line by line; a null Data marks the end
            // of the stream and is skipped.
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine(e.Data); };
            process.BeginErrorReadLine();
            string line;
            // Blocks on stdout until a line starts with "BrilaBex is ready" or the stream ends;
            // earlier lines are discarded, and stdout is not read after this loop.
            while ((line = process.StandardOutput.ReadLine()) != null && !line.StartsWith("BrilaBex is ready")) { }
            // A null line means stdout closed without the ready line, so construction fails
            // instead of returning a Site that cannot serve.
            if (line == null) throw new Exception("start.sh ended before the site was ready");
            new Browser(this).Get("/en/default.aspx"); // first request compiles the site
        }

        /// <summary>
        /// path begins with a slash and may carry a query, e.g. "/en/default.aspx?lingo=zh".
        /// </summary>
        public string Url(string path) => "http://127.0.0.1:" + Port + path;
        public string ConnectionString => "Data Source=127.0.0.1," + DbPort + ";Initial Catalog=BrilaBex;User ID=sa;Password=brilabex";

        /// <summary>Mails the SMTP sink stored, oldest first.</summary>
        public string[] Mails()
        {
            // Reads the .eml files from Data/mail; Directory.GetFiles throws if that directory
            // does not exist yet, and an empty directory gives an empty array.
            var files = Directory.GetFiles(Path.Combine(Data, "mail"), "*.eml");
            // The oldest-first order in the summary comes from sorting by file name alone.
            Array.Sort(files);
            return Array.ConvertAll(files, File.ReadAllText);
        }

        public void Dispose()
        {
            // kill sends SIGTERM to the start.sh process, then the method waits up to 20 seconds
            // for it to exit; any failure is swallowed so Dispose does not throw.
            try { Process.Start("kill", process.Id.ToString()).WaitForExit(); process.WaitForExit(20000); } catch { }
            // Deletes the data, site copy and mail after the stack is stopped; failures are
            // ignored.
            try { Directory.Delete(Data, true); } catch { }
        }

        static int FreePort()
        {
            // Binding to port 0 makes the OS pick an unused loopback port, which is read back and
            // then released for start.sh to bind.
            var l = new TcpListener(IPAddress.Loopback, 0); l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop(); return p;
        }

        static string FindRoot()
        {
            // Climbs one parent at a time until a directory holding start.sh turns up; the
            // trailing slash is trimmed first, because GetDirectoryName("/a/b/") returns "/a/b"
            // and the loop would not move up.
            var d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "start.sh"))) d = Path.GetDirectoryName(d.TrimEnd('/'));
            return d;
        }
    }

    /// <summary>
    /// Classes marked [Collection("site")] get this one Site injected; it is created before their
    /// first test and disposed after their last.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    /// <summary>One visitor: cookies, redirects followed, Web Forms postbacks.</summary>
    public sealed partial class Browser
    {
        readonly Site site;
        /// <summary>
        /// Shared by every request from this Browser, so a cookie set by one response is sent with
        /// the next.
        /// </summary>
        readonly CookieContainer cookies = new CookieContainer();
        public Browser(Site site) { this.site = site; }

        public string UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)";

        /// <summary>
        /// A GET with no body; Send adds cookies, follows redirects and returns the final page.
        /// </summary>
        public Page Get(string path) => Send(WebRequest.CreateHttp(site.Url(path)), null);

        /// <summary>Posts the page's form back: its inputs as rendered, the given fields over them, and
        /// __EVENTTARGET (a button's name goes in fields as name=value instead).</summary>
        public Page Post(Page page, IDictionary<string, string> fields, string eventTarget = "")
        {
            // Starts from the values scraped from page, so hidden inputs such as __VIEWSTATE are
            // posted back as rendered.
            var form = page.FormFields();
            // Set before the caller's fields are copied in, so fields can override these too.
            form["__EVENTTARGET"] = eventTarget;
            form["__EVENTARGUMENT"] = "";
            foreach (var f in fields) form[f.Key] = f.Value;
            var body = new StringBuilder();
            // Entries whose value is null, such as a select with no options, are left out; each
            // key and value is URL-encoded and the pairs are joined with &.
            foreach (var f in form)
                if (f.Value != null) body.Append(body.Length > 0 ? "&" : "").Append(HttpUtility.UrlEncode(f.Key)).Append('=').Append(HttpUtility.UrlEncode(f.Value));
            // The action is resolved against the page's own address, so a relative action stays in
            // the page's folder.
            var req = WebRequest.CreateHttp(new Uri(page.Url, page.FormAction()));
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            return Send(req, Encoding.UTF8.GetBytes(body.ToString()));
        }

        /// <summary>Posts the form with fields named by the end of their input name ("txtEmail"); button = the clicked button.</summary>
        public Page Submit(Page page, string button, params string[] pairs)
        {
            // Collects every distinct name attribute in the HTML, in the order each first appears.
            var names = Regex.Matches(page.Html, "name=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToList();
            // Matches a short name exactly or as the last segment of a Web Forms UniqueID, e.g.
            // "txtEmail" finds "ctl00$Main$txtEmail"; First throws if nothing matches and takes
            // the earliest if several match.
            string Name(string end) => names.First(n => n == end || n.EndsWith("$" + end));
            var fields = new Dictionary<string, string>();
            // pairs alternate name and value, so an odd count makes pairs[i + 1] throw.
            for (int i = 0; i < pairs.Length; i += 2) fields[Name(pairs[i])] = pairs[i + 1];
            // FormFields skips submit inputs, so the clicked button's name is sent only from here,
            // with the value "x"; no event target is set.
            if (button != null) fields[Name(button)] = "x";
            return Post(page, fields);
        }

        Page Send(HttpWebRequest req, byte[] body)
        {
            req.CookieContainer = cookies;
            req.UserAgent = UserAgent;
            req.AllowAutoRedirect = true;
            // Only posts carry a body; Get passes null.
            if (body != null) using (var s = req.GetRequestStream()) s.Write(body, 0, body.Length);
            HttpWebResponse res;
            // Error statuses throw WebException; when a response came back it is used like any
            // other, so a 404 or 500 page is returned with its status, while an error with no
            // response propagates.
            try { res = (HttpWebResponse)req.GetResponse(); }
            catch (WebException e) when (e.Response != null) { res = (HttpWebResponse)e.Response; }
            // ResponseUri is the address after redirects, so Page.Url and PathAndQuery show where
            // the visitor ended up.
            using (res)
            using (var r = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                return new Page(res.ResponseUri.Query.Contains("aspxerrorpath=") ? 500 : (int)res.StatusCode, // customErrors sent an unhandled
                    res.ResponseUri, r.ReadToEnd());                                                          // error to the error page
        }
    }

    public sealed class Page
    {
        public readonly int Status; public readonly Uri Url; public readonly string Html;
        public Page(int status, Uri url, string html) { Status = status; Url = url; Html = html; }
        public string PathAndQuery => Url.PathAndQuery;

        public string FormAction()
        {
            // Takes the action of the first form tag, HTML-decoded so &amp; becomes &; with no
            // form, the post goes to the page's own path and query.
            var m = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : Url.PathAndQuery;
        }

        /// <summary>The values a browser would post: inputs (checked boxes only), selects, textareas.</summary>
        public Dictionary<string, string> FormFields()
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                // type defaults to text and is compared in lower case, so TYPE="Hidden" counts as
                // hidden.
                string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLower();
                // Unnamed inputs, buttons and file inputs are never posted from here.
                if (name == null || type == "submit" || type == "image" || type == "button" || type == "file") continue;
                // A checkbox or radio is sent only when its tag has a checked attribute; a later
                // checked radio with the same name overwrites an earlier one.
                if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(m.Value, "\\schecked", RegexOptions.IgnoreCase)) continue;
                // A checked checkbox with no value posts "on", as browsers do; any other input
                // with no value posts an empty string.
                form[name] = Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match m in Regex.Matches(Html, "<select[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                // The name is read from the opening select tag only, so an attribute on an option
                // cannot be taken for it.
                var name = Attr(m.Value.Substring(0, m.Value.IndexOf('>') + 1), "name");
                string value = null;
                foreach (Match o in Regex.Matches(m.Groups[1].Value, "<option[^>]*>", RegexOptions.IgnoreCase))
                {
                    bool selected = Regex.IsMatch(o.Value, "\\sselected", RegexOptions.IgnoreCase);
                    // Keeps the first option's value as the default and replaces it with the first
                    // selected option, e.g. options A, B (selected), C give B; with no options the
                    // value stays null.
                    if (value == null || selected) value = Attr(o.Value, "value");
                    if (selected) break;
                }
                if (name != null) form[name] = value;
            }
            // The textarea's content and its name are both HTML-decoded; the name must be written
            // as name="..." in the opening tag.
            foreach (Match m in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                form[HttpUtility.HtmlDecode(m.Groups[1].Value)] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            return form;
        }

        static string Attr(string tag, string name)
        {
            // The attribute must follow whitespace and be double-quoted, so "name" does not match
            // inside data-name; single-quoted or unquoted values give null.
            var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
        }
    }
}
