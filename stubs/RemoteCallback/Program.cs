// Stand-in for the remote-callback server (protocol B of src/EN): answers Subscribe/Unsubscribe
// and sends an event to the clients subscribed to its id. Usage: RemoteCallback PORT (0 = any free
// port); prints "listening PORT", then "subscribed NAME IDS" per client. Each stdin line
// "ID MESSAGE" sends event ID with MESSAGE (SendEvent) to its subscribers.
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;

const int SendEvent = 257, Subscribe = 258, Unsubscribe = 259, SubscribeReply = 260, UnsubscribeReply = 261;
var listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 0);
listener.Start();
Console.WriteLine($"listening {((IPEndPoint)listener.LocalEndpoint).Port}");
var subs = new Dictionary<Socket, uint[]>();
new Thread(() =>
{
    while (true)
    {
        var s = listener.AcceptSocket();
        new Thread(() => Serve(s)) { IsBackground = true }.Start();
    }
}) { IsBackground = true }.Start();

for (string line; (line = Console.ReadLine()) != null;)
{
    var parts = line.Split(' ', 2);
    if (!uint.TryParse(parts[0], out uint id)) continue;
    var text = Encoding.UTF8.GetBytes(parts.Length > 1 ? parts[1] : "");
    var body = new byte[4 + text.Length + 1];
    BinaryPrimitives.WriteUInt32BigEndian(body, id);
    text.CopyTo(body, 4);
    int n = 0;
    lock (subs)
        foreach (var (s, ids) in subs)
            if (ids.Contains(id)) { Send(s, SendEvent, body); n++; }
    Console.WriteLine($"sent {id} to {n}");
}
Thread.Sleep(Timeout.Infinite);

void Serve(Socket s)
{
    try
    {
        while (true)
        {
            byte[] head = Read(s, 8);
            int cmd = BinaryPrimitives.ReadUInt16BigEndian(head.AsSpan(6));
            byte[] body = Read(s, (int)BinaryPrimitives.ReadUInt32BigEndian(head));
            if (cmd == Subscribe)
            {
                // body: user id, form name (NUL-terminated), uint32 count, uint32 ids
                int user = Array.IndexOf(body, (byte)0), name = Array.IndexOf(body, (byte)0, user + 1);
                int count = (int)BinaryPrimitives.ReadUInt32BigEndian(body.AsSpan(name + 1));
                var ids = Enumerable.Range(0, count).Select(i => BinaryPrimitives.ReadUInt32BigEndian(body.AsSpan(name + 5 + 4 * i))).ToArray();
                lock (subs) subs[s] = ids;
                Console.WriteLine($"subscribed {Encoding.UTF8.GetString(body, user + 1, name - user - 1)} {string.Join(",", ids)}");
                Send(s, SubscribeReply, []);
            }
            else if (cmd == Unsubscribe)
            {
                lock (subs) subs.Remove(s);
                Send(s, UnsubscribeReply, []);
            }
        }
    }
    catch (Exception) { }
    lock (subs) subs.Remove(s);
    s.Close();
}

static byte[] Read(Socket s, int n)
{
    var buf = new byte[n];
    for (int got = 0, r; got < n; got += r)
        if ((r = s.Receive(buf, got, n - got, SocketFlags.None)) == 0) throw new EndOfStreamException();
    return buf;
}

// 8-byte header: uint32 body length, uint16 cookie 0x4C50, uint16 command (big-endian), then body.
static void Send(Socket s, int cmd, byte[] body)
{
    var msg = new byte[8 + body.Length];
    BinaryPrimitives.WriteUInt32BigEndian(msg, (uint)body.Length);
    BinaryPrimitives.WriteUInt16BigEndian(msg.AsSpan(4), 0x4C50);
    BinaryPrimitives.WriteUInt16BigEndian(msg.AsSpan(6), (ushort)cmd);
    body.CopyTo(msg, 8);
    lock (s) try { s.Send(msg); } catch (Exception) { }
}
