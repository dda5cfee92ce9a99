/*
 * Exercises the employer plan purchase against the shared site. Each test creates a company with
 * an administrator, logs in through the employer login form and chooses a plan on Purchase2. It
 * then checks the confirmation page, the chosen payment route and the PostingStatus credits in the
 * database. PayPal and Alipay notifications are posted straight to the site's notify pages, once
 * before and once after the gateway's test endpoint marks the transaction paid, so credits may
 * appear only after that call. The basePrice configuration row is shared, so the test that changes
 * it restores it in a finally block.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using BrilaBex.DES;
using Xunit;

namespace BrilaBex.Tests
{
    /// <summary>
    /// Puts the class in the xUnit "site" collection, so its tests do not run in parallel with the
    /// other classes of that collection and receive the shared Site through the constructor.
    /// </summary>
    [Collection("site")]
    public class PaymentTests
    {
        readonly Site site;
        public PaymentTests(Site site) { this.site = site; }

        /// <summary>Posts the form with fields named by the end of their input name; button = the clicked (image) button.</summary>
        static Page Post(Browser b, Page page, string button, params string[] pairs)
        {
            // Collects each distinct name attribute of the page, in page order, so that a field
            // can be given by the tail of its generated name. For example, "txtEmail" finds a
            // field named a$b$txtEmail.
            var names = Regex.Matches(page.Html, "name=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToList();
            // First throws when no name matches, so a misspelt field fails the test instead of
            // being posted unseen. When several names match, the earliest in the page wins.
            string Name(string end) => names.First(n => n == end || n.EndsWith("$" + end));
            var fields = new Dictionary<string, string>();
            // Pairs are read two at a time as name end, then value. An odd count makes pairs[i +
            // 1] run past the array and throw.
            for (int i = 0; i < pairs.Length; i += 2) fields[Name(pairs[i])] = pairs[i + 1];
            // An image button posts its click point as name.x and name.y, so a button whose end
            // starts with "img" is sent that way. Any other button is sent by name with an
            // arbitrary value.
            if (button.StartsWith("img")) { fields[Name(button) + ".x"] = "1"; fields[Name(button) + ".y"] = "1"; }
            else fields[Name(button)] = "x";
            return b.Post(page, fields);
        }

        /// <summary>A logged-in administrator of a new active company.</summary>
        Browser Admin(string email, out int company)
        {
            // Creates an active company (Status 3, IsDeleted 0) with the email as @p0.
            // SCOPE_IDENTITY returns the new key as a decimal, hence Convert.ToInt32.
            company = System.Convert.ToInt32(site.Scalar("INSERT INTO Company (Name, FirstName, LastName, ContactEmail, Status, IsDeleted) VALUES ('Acme', 'Ann', 'Lee', @p0, 3, 0); SELECT SCOPE_IDENTITY()", email));
            // The user is the company's administrator (IsAdmin 1). The password is stored through
            // EncryptService.Encrypt, and the same plain text is typed into the login form below.
            site.Scalar("INSERT INTO CompanyUsers (CompanySid, CompanyName, EmailAddress, FirstName, LastName, Password, UserType, IsAdmin) VALUES (@p0, 'Acme', @p1, 'Ann', 'Lee', @p2, 3, 1)",
                company, email, EncryptService.Encrypt("secret1"));
            var b = new Browser(site);
            Post(b, b.Get("/en/UI/Company/EmployersLogin.aspx"), "btnEmployerLogin", "txtEmail", email, "txtPassword", "secret1");
            return b;
        }

        /// <summary>Chooses a plan on Purchase2 and lands on the confirmation page.</summary>
        static Page Choose(Browser b, string postings, bool bold) =>
            Post(b, b.Get("/en/UI/Company/Purchase2.aspx"), "btn_Test", bold ? new[] { "txtPostingNo", postings, "chkBold", "on" } : new[] { "txtPostingNo", postings });

        string Gateway(string path) => Regex.Match(File.ReadAllText(Path.Combine(site.Data, "site", "local.config")), "PayPalUrl\" value=\"(http://[^/]+)").Groups[1].Value + path;

        string Send(string url, string body)
        {
            // Posts the body as a form-encoded string and returns the reply text. WebClient throws
            // WebException on an error status, which fails the test.
            using (var w = new WebClient()) { w.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded"; return w.UploadString(url, body); }
        }

        /// <summary>
        /// Sums the company's remaining postings over PostingStatus rows of Kind 1. ISNULL makes a
        /// company without rows read as 0 instead of DBNull.
        /// </summary>
        object Credits(int company) => site.Scalar("SELECT ISNULL(SUM(PlanPurchase), 0) FROM PostingStatus WHERE CompanySid = @p0 AND Kind = 1", company);

        [Fact]
        public void PlanTotalComesFromConfiguredPrices()
        {
            // Two postings with bold make (1000 + 50) × 2 = 2100 at the prices that the zero-total
            // test restores in its finally block.
            var page = Choose(Admin("plan@acme.com", out _), "2", true);
            Assert.EndsWith("/UI/Company/PurchaseConfirm.aspx", page.Url.AbsolutePath);
            Assert.Contains("Postings: 2; total: $2100", page.Html); // (basePrice 1000 + boldStypePrice 50) x 2
        }

        [Fact]
        public void PlanIsRefusedWhileCreditsRemain()
        {
            var b = Admin("left@acme.com", out int company);
            // Gives the company one unused posting of Kind 1, which makes the next plan choice
            // show a refusal instead of a confirmation.
            site.Scalar("INSERT INTO PostingStatus (CompanySid, PlanPurchase, Kind) VALUES (@p0, 1, 1)", company);
            Assert.Contains("You still have job postings", Choose(b, "3", false).Html);
        }

        [Fact]
        public void PayPalGrantsCreditsOnlyForVerifiedPayment()
        {
            var b = Admin("paypal@acme.com", out int company);
            var page = Choose(b, "2", true);
            // The confirmation form must post to the gateway's webscr path built from the
            // configured PayPalUrl.
            Assert.Contains("action=\"" + Gateway("/cgi-bin/webscr") + "\"", page.Html);
            // The hidden custom value is HTML-decoded from the page and then URL-encoded into the
            // notification body, so the site gets back the exact text it rendered.
            string custom = HttpUtility.HtmlDecode(Regex.Match(page.Html, "name=\"custom\" value=\"([^\"]*)\"").Groups[1].Value);
            // The transaction id T plus the company key differs for each company, so this test's
            // payment cannot be confused with another's at the shared gateway. mc_gross 2100
            // matches two bold postings.
            string ipn = "txn_id=T" + company + "&payment_status=Completed&mc_gross=2100&payment_date=13+Dec+2026&custom=" + HttpUtility.UrlEncode(custom);
            Send(site.Url("/en/UI/Payment/Notify.aspx"), ipn);
            // The first notification arrives before the gateway knows the payment, and it must
            // grant nothing.
            Assert.Equal(0, Credits(company));
            // Marks transaction T<company> paid at the gateway's test endpoint. The identical
            // notification sent next must then grant the two postings and set IsApplyBold.
            Send(Gateway("/test/paid?id=T" + company), "");
            Send(site.Url("/en/UI/Payment/Notify.aspx"), ipn);
            Assert.Equal(2, Credits(company));
            Assert.Equal(true, site.Scalar("SELECT IsApplyBold FROM Company WHERE companySid = @p0", company));
            // The same browser session then sees the payment in its history and the amount on the
            // success page.
            Assert.Contains("Ann Lee", b.Get("/en/UI/Company/PaymentHistory.aspx").Html);
            Assert.Contains("2100", b.Get("/en/UI/Payment/Success.aspx").Html);
        }

        [Fact]
        public void AlipayRecordsOrderAndGrantsCreditsOnlyForVerifiedNotify()
        {
            var b = Admin("alipay@acme.com", out int company);
            var page = Post(b, Choose(b, "1", false), "imgAlipay");
            Assert.Contains("Billing stand-in", page.Html);
            // Choosing Alipay leaves a CompanyOrder row of method 'A'. Its TradeNo is the
            // out_trade_no that the notification must name.
            string trade = (string)site.Scalar("SELECT TradeNo FROM CompanyOrder WHERE CompanySid = @p0 AND Method = 'A'", company);
            string fields = "notify_id=N" + company + "&out_trade_no=" + trade + "&trade_status=WAIT_SELLER_SEND_GOODS";
            // The sign is Alipay.GetMD5 over the unsigned fields followed directly by the key
            // string, and sign and sign_type are appended after it.
            string notify = fields + "&sign=" + BrilaBex.CommonClasses.Alipay.GetMD5(fields + "YOUR_MD5_KEY", "utf-8") + "&sign_type=MD5";
            Send(site.Url("/en/UI/Payment/AlipayNotify.aspx"), notify);
            Assert.Equal(0, Credits(company));
            Send(Gateway("/test/paid?id=N" + company), "");
            // After notify N<company> is marked paid, the site must answer with "success".
            Assert.StartsWith("success", Send(site.Url("/en/UI/Payment/AlipayNotify.aspx"), notify));
            // Sends the same notify a third time. The count staying at 1 shows that a repeated
            // verified notification is not credited twice.
            Send(site.Url("/en/UI/Payment/AlipayNotify.aspx"), notify);
            Assert.Equal(1, Credits(company));
        }

        [Fact]
        public void ManualPaymentShowsOrderNumberAndGrantsNothing()
        {
            var b = Admin("manual@acme.com", out int company);
            var page = Post(b, Choose(b, "1", false), "imgManualPay");
            Assert.EndsWith("/UI/Company/ManualPayment.aspx", page.Url.AbsolutePath);
            // The orderSid of the manual order (method 'M') must be the whole text of a span on
            // ManualPayment.aspx.
            Assert.Contains(">" + site.Scalar("SELECT orderSid FROM CompanyOrder WHERE CompanySid = @p0 AND Method = 'M'", company) + "</span>", page.Html);
            Assert.Equal(0, Credits(company));
            // A second plan choice is refused while the manual order is unpaid.
            Assert.Contains("manual payment is still awaited", Choose(b, "1", false).Html);
        }

        [Fact]
        public void ZeroTotalPlanActivatesAccountButPaidPlanIsNotConfirmedThere()
        {
            var b = Admin("zero@acme.com", out int company);
            Choose(b, "1", false);
            // Opens PurchaseConfirm2 directly after choosing a priced plan. Pressing Pay there
            // must not grant the plan.
            Post(b, b.Get("/en/UI/Company/PurchaseConfirm2.aspx"), "btnPay");
            Assert.Equal(0, Credits(company));
            // Marks the company deleted so that the last assert can show the zero-total path
            // reactivating it.
            site.Scalar("UPDATE Company SET IsDeleted = 1 WHERE companySid = @p0", company);
            // With basePrice 0, three plain postings total 0, and Pay on PurchaseConfirm2 leads to
            // Payment/Selection.aspx. The row is shared by every test, so the finally block puts
            // back 1000 even when an assert fails.
            site.Scalar("UPDATE Configuration SET ConfigValue = '0' WHERE ConfigKey = 'basePrice'");
            try
            {
                var page = Choose(b, "3", false);
                Assert.EndsWith("/UI/Company/PurchaseConfirm2.aspx", page.Url.AbsolutePath);
                Assert.EndsWith("/UI/Payment/Selection.aspx", Post(b, page, "btnPay").Url.AbsolutePath);
            }
            finally { site.Scalar("UPDATE Configuration SET ConfigValue = '1000' WHERE ConfigKey = 'basePrice'"); }
            // The zero-total plan grants all three postings and sets IsDeleted back to false.
            Assert.Equal(3, Credits(company));
            Assert.Equal(false, site.Scalar("SELECT IsDeleted FROM Company WHERE companySid = @p0", company));
        }
    }
}
