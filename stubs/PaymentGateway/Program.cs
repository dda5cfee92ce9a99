// Billing stand-in for the payment gateways (PayPal's IPN validation and checkout page, Alipay's
// gateway.do: trade creation page and notify_verify), used because no real gateway can be had here.
// It answers unpaid for every payment (IPN "INVALID", notify_verify "false") except the ids that a
// test itself marked paid with POST /test/paid?id=<PayPal txn_id or Alipay notify_id>.
// Usage: dotnet PaymentGateway.dll <port>   (listens on 127.0.0.1 only; 0 = any free port)
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;

int port = args.Length > 0 ? int.Parse(args[0]) : 0;
if (port == 0) { var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop(); }
var paid = new ConcurrentDictionary<string, bool>();
var http = new HttpListener();
http.Prefixes.Add($"http://127.0.0.1:{port}/");
http.Start();
Console.WriteLine($"billing stand-in listening on 127.0.0.1:{port}");
while (true)
{
    var ctx = await http.GetContextAsync();
    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
    var q = HttpUtility.ParseQueryString(ctx.Request.Url!.Query);
    var f = HttpUtility.ParseQueryString(body);
    string path = ctx.Request.Url.AbsolutePath, type = "text/plain", answer;
    if (path == "/test/paid" && ctx.Request.HttpMethod == "POST") { paid[q["id"] ?? ""] = true; answer = "ok"; }
    else if (f["cmd"] == "_notify-validate") answer = paid.ContainsKey(f["txn_id"] ?? "") ? "VERIFIED" : "INVALID";
    else if (q["service"] == "notify_verify") answer = paid.ContainsKey(q["notify_id"] ?? "") ? "true" : "false";
    else
    {
        type = "text/html; charset=utf-8";
        answer = "<html><body><h1>Billing stand-in</h1><p>No payment is taken here: the order stays unpaid.</p><pre>"
            + HttpUtility.HtmlEncode(path + ctx.Request.Url.Query + "\n" + body) + "</pre></body></html>";
    }
    var bytes = Encoding.UTF8.GetBytes(answer);
    ctx.Response.ContentType = type;
    ctx.Response.OutputStream.Write(bytes);
    ctx.Response.Close();
}
