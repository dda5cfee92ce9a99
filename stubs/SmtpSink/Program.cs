// Stand-in for a mail server, used because no real SMTP server can be had here:
// it accepts every message and stores it as a file (<dir>/<yyyyMMddHHmmssfff>-<counter>.eml,
// raw DATA preceded by X-Envelope-From / X-Envelope-To header lines).
// Usage: dotnet SmtpSink.dll --port <port> --dir <folder>   (listens on 127.0.0.1 only)
using System.Net;
using System.Net.Sockets;
using System.Text;

string? portArg = null, dir = null;
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--port") portArg = args[i + 1];
    else if (args[i] == "--dir") dir = args[i + 1];
}
if (portArg == null || dir == null || !int.TryParse(portArg, out var port))
{
    Console.Error.WriteLine("usage: dotnet SmtpSink.dll --port <port> --dir <folder>");
    return 2;
}
Directory.CreateDirectory(dir);
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"listening on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}");
Console.Out.Flush();
long counter = 0;
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(async () =>
    {
        try { using (client) await Session(client.GetStream()); }
        catch (Exception e) { Console.Error.WriteLine($"session error: {e.Message}"); }
    });
}

async Task Session(NetworkStream net)
{
    var latin1 = Encoding.Latin1; // byte-preserving
    var input = new BufferedStream(net);
    async Task Reply(string s) { var b = latin1.GetBytes(s + "\r\n"); await net.WriteAsync(b); }
    // Reads one line including its terminator; null at end of stream.
    byte[]? ReadRaw()
    {
        var ms = new MemoryStream();
        int c;
        while ((c = input.ReadByte()) >= 0) { ms.WriteByte((byte)c); if (c == '\n') break; }
        return ms.Length == 0 ? null : ms.ToArray();
    }
    string? ReadLine() { var b = ReadRaw(); return b == null ? null : latin1.GetString(b).TrimEnd('\r', '\n'); }
    static string Addr(string arg)
    {
        arg = arg.Trim();
        int lt = arg.IndexOf('<'), gt = arg.IndexOf('>');
        if (lt >= 0 && gt > lt) return arg.Substring(lt + 1, gt - lt - 1);
        int sp = arg.IndexOf(' ');
        return sp < 0 ? arg : arg[..sp];
    }

    string? from = null;
    var rcpts = new List<string>();
    await Reply("220 localhost SmtpSink ready");
    string? line;
    while ((line = ReadLine()) != null)
    {
        var cmd = line.Length >= 4 ? line[..4].ToUpperInvariant() : line.ToUpperInvariant();
        var arg = line.Length > 4 ? line[4..].Trim() : "";
        switch (cmd)
        {
            case "EHLO":
                await Reply("250-localhost greets " + arg);
                await Reply("250-AUTH LOGIN PLAIN");
                await Reply("250 HELP");
                from = null; rcpts.Clear();
                break;
            case "HELO": await Reply("250 localhost"); from = null; rcpts.Clear(); break;
            case "AUTH":
                var parts = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var mech = parts.Length > 0 ? parts[0].ToUpperInvariant() : "";
                if (mech == "LOGIN")
                {
                    if (parts.Length < 2) { await Reply("334 VXNlcm5hbWU6"); if (ReadLine() is null or "*") { await Reply("501 cancelled"); break; } }
                    await Reply("334 UGFzc3dvcmQ6");
                    if (ReadLine() is null or "*") { await Reply("501 cancelled"); break; }
                    await Reply("235 2.7.0 Authentication successful");
                }
                else if (mech == "PLAIN")
                {
                    if (parts.Length < 2) { await Reply("334 "); if (ReadLine() is null or "*") { await Reply("501 cancelled"); break; } }
                    await Reply("235 2.7.0 Authentication successful");
                }
                else await Reply("504 5.5.4 Unrecognized authentication type");
                break;
            case "MAIL":
                if (!arg.StartsWith("FROM:", StringComparison.OrdinalIgnoreCase)) { await Reply("501 Syntax: MAIL FROM:<address>"); break; }
                from = Addr(arg[5..]); rcpts.Clear();
                await Reply("250 2.1.0 OK");
                break;
            case "RCPT":
                if (!arg.StartsWith("TO:", StringComparison.OrdinalIgnoreCase)) { await Reply("501 Syntax: RCPT TO:<address>"); break; }
                if (from == null) { await Reply("503 5.5.1 MAIL first"); break; }
                rcpts.Add(Addr(arg[3..]));
                await Reply("250 2.1.5 OK");
                break;
            case "DATA":
                if (from == null || rcpts.Count == 0) { await Reply("503 5.5.1 MAIL and RCPT first"); break; }
                await Reply("354 End data with <CR><LF>.<CR><LF>");
                var body = new MemoryStream();
                var hdr = latin1.GetBytes($"X-Envelope-From: {from}\r\nX-Envelope-To: {string.Join(", ", rcpts)}\r\n");
                body.Write(hdr);
                bool ended = false;
                byte[]? raw;
                while ((raw = ReadRaw()) != null)
                {
                    int len = raw.Length;
                    if (len > 0 && raw[len - 1] == '\n') len--;
                    if (len > 0 && raw[len - 1] == '\r') len--;
                    if (len == 1 && raw[0] == '.') { ended = true; break; }
                    int skip = raw[0] == '.' ? 1 : 0; // dot-unstuffing
                    body.Write(raw, skip, raw.Length - skip);
                }
                if (!ended) return;
                var name = $"{DateTime.Now:yyyyMMddHHmmssfff}-{Interlocked.Increment(ref counter)}.eml";
                var tmp = Path.Combine(dir!, "." + name + ".tmp");
                await File.WriteAllBytesAsync(tmp, body.ToArray());
                File.Move(tmp, Path.Combine(dir!, name));
                Console.WriteLine($"stored {name} from {from} to {string.Join(", ", rcpts)}");
                from = null; rcpts.Clear();
                await Reply("250 2.0.0 OK queued as " + name);
                break;
            case "RSET": from = null; rcpts.Clear(); await Reply("250 2.0.0 OK"); break;
            case "NOOP": await Reply("250 2.0.0 OK"); break;
            case "QUIT": await Reply("221 2.0.0 Bye"); return;
            default: await Reply("502 5.5.2 Command not recognized"); break;
        }
    }
}
