// Stand-in for the Meow message-bus server (protocol A of src/EN): login, subscribe, unsubscribe,
// route events to subscribers, pong, logout. Usage: MessageBus PORT (0 = any free port); prints
// "listening PORT" first, then one line per request once it has been handled.
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;

var listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 0);
listener.Start();
Console.WriteLine($"listening {((IPEndPoint)listener.LocalEndpoint).Port}");
var clients = new List<Client>();
while (true)
{
    var c = new Client(listener.AcceptSocket());
    lock (clients) clients.Add(c);
    new Thread(() => Serve(c)) { IsBackground = true }.Start();
}

void Serve(Client c)
{
    try
    {
        for (int type = 0; type != 0x06;)
        {
            byte[] head = Read(c.Socket, 64);
            type = BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(4));
            byte[] body = Read(c.Socket, BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(8)));
            int id = type is 0x08 or 0x0B or 0x10 ? BinaryPrimitives.ReadInt32BigEndian(body.AsSpan(type == 0x10 ? 0 : 4)) : 0;
            switch (type)
            {
                case 0x03: c.Send(0x04); break;
                case 0x08: lock (c.Ids) c.Ids.Add(id); c.Send(0x09); break;
                case 0x0B: bool had; lock (c.Ids) had = c.Ids.Remove(id); c.Send(had ? 0x0C : 0x0D); break;
                case 0x14: c.Send(0x15); break;
                case 0x06: c.Send(0x07); break;
                case 0x10:
                    c.Send(0x11);
                    Client[] all; lock (clients) all = clients.ToArray();
                    foreach (var to in all)
                        if (to.Has(id)) to.Send(0x10, body);
                    break;
            }
            Console.WriteLine($"{c.Socket.RemoteEndPoint} type 0x{type:x2} id {id}");
        }
    }
    catch (Exception) { }
    finally
    {
        lock (clients) clients.Remove(c);
        c.Socket.Close();
    }
}

static byte[] Read(Socket s, int n)
{
    var buf = new byte[n];
    for (int got = 0, r; got < n; got += r)
        if ((r = s.Receive(buf, got, n - got, SocketFlags.None)) == 0) throw new EndOfStreamException();
    return buf;
}

class Client(Socket socket)
{
    public Socket Socket = socket;
    public HashSet<int> Ids = new();
    public bool Has(int id) { lock (Ids) return Ids.Contains(id); }

    // One send per message: 64-byte header (crc, type, payload length, big-endian) + payload.
    public void Send(int type, byte[] body = null)
    {
        body ??= [];
        var msg = new byte[64 + body.Length];
        BinaryPrimitives.WriteInt32BigEndian(msg.AsSpan(4), type);
        BinaryPrimitives.WriteInt32BigEndian(msg.AsSpan(8), body.Length);
        BinaryPrimitives.WriteUInt32BigEndian(msg, Crc32(msg, 4, 60));
        body.CopyTo(msg, 64);
        lock (this) try { Socket.Send(msg); } catch (Exception) { }
    }

    static uint Crc32(byte[] buf, int offset, int count)
    {
        uint crc = 0xFFFFFFFF;
        for (int i = offset; i < offset + count; i++)
        {
            crc ^= buf[i];
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
        }
        return ~crc;
    }
}
