// Stand-in for SQL Server, used because SQL Server can't be had on this machine.
// TDS wire helpers: packet framing, TYPE_INFO, value encoding/decoding and response tokens (TDS 7.2+).
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStub;

/// <summary>A TDS TYPE_INFO (type code, max length, precision, scale); collation is always the fixed one.</summary>
sealed class TType(byte code, int len = 0, byte prec = 0, byte scale = 0)
{
    public byte Code = code, Prec = prec, Scale = scale;
    public int Len = len;
    public static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34]; // Latin1_General CI_AS, LCID 1033
    public bool IsString => Code is 0xE7 or 0xEF or 0xA7 or 0xAF or 0x63 or 0x23;
    bool UShortLen => IsString && Code is not (0x63 or 0x23) || Code is 0xA5 or 0xAD;
    public bool Plp => UShortLen && Len == 0xFFFF;

    public static TType Read(Rd r)
    {
        var t = new TType((byte)r.U8());
        switch (t.Code)
        {
            case 0x26 or 0x68 or 0x6D or 0x6E or 0x6F or 0x24: t.Len = r.U8(); break;          // INTN BITN FLTN MONEYN DATETIMN GUIDN
            case 0x6A or 0x6C: t.Len = r.U8(); t.Prec = (byte)r.U8(); t.Scale = (byte)r.U8(); break;       // DECIMALN NUMERICN
            case 0xE7 or 0xEF or 0xA7 or 0xAF: t.Len = r.U16(); r.Skip(5); break;              // n/var/char + collation
            case 0xA5 or 0xAD: t.Len = r.U16(); break;                                           // (var)binary
            case 0x63 or 0x23: t.Len = r.I32(); r.Skip(5); break;                               // ntext, text
            case 0x22: t.Len = r.I32(); break;                                                   // image
            case 0x28: break;                                                                    // date
            case 0x2A: t.Scale = (byte)r.U8(); break;                                                  // datetime2
            // Other type codes are refused here with error 8016, among them time, datetimeoffset,
            // xml and table-valued parameters, whereas SQL Server accepts them as RPC parameters.
            default: throw new SqlErr(8016, $"Unsupported parameter type 0x{t.Code:X2}.");
        }
        return t;
    }

    /// <summary>Reads a parameter value and returns it in SQLite form (long, double, string, byte[] or null).</summary>
    public object ReadValue(Rd r)
    {
        if (Plp) return ReadPlp(r);
        int n;
        switch (Code)
        {
            case 0xE7 or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD:
                n = r.U16(); return n == 0xFFFF ? null : Decode(r.Bytes(n));
            case 0x63 or 0x23 or 0x22:
                n = r.I32(); return n == -1 ? null : Decode(r.Bytes(n));
        }
        n = r.U8();
        if (n == 0) return null;
        switch (Code)
        {
            case 0x26: return n switch { 1 => (long)r.U8(), 2 => (long)(short)r.U16(), 4 => (long)r.I32(), _ => r.I64() };
            case 0x68: return r.U8() != 0 ? 1L : 0L;
            case 0x6D: return n == 4 ? (double)BitConverter.ToSingle(r.Bytes(4)) : BitConverter.ToDouble(r.Bytes(8));
            // Decimal and numeric parameters end up as doubles, so digits beyond double precision
            // are lost, unlike SQL Server, which keeps the exact value.
            case 0x6A or 0x6C:
                int sign = r.U8();
                var mag = new BigInteger(r.Bytes(n - 1), isUnsigned: true);
                return (double)((decimal)mag / Pow10(Scale)) * (sign == 0 ? -1 : 1);
            case 0x6E: return n == 4 ? r.I32() / 10000.0 : (((long)r.I32() << 32) | (uint)r.I32()) / 10000.0;
            case 0x6F:
                if (n == 4) { int d = r.U16(), m = r.U16(); return Sql.Fmt(new DateTime(1900, 1, 1).AddDays(d).AddMinutes(m)); }
                int days = r.I32(); uint ticks = (uint)r.I32();
                return Sql.Fmt(new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3)));
            case 0x24: return new Guid(r.Bytes(16)).ToString().ToUpperInvariant();
            case 0x28: return Sql.Fmt(DateTime.MinValue.AddDays(Days3(r)));
            case 0x2A:
                var tb = r.Bytes(n - 3); long t = 0;
                for (int i = tb.Length - 1; i >= 0; i--) t = t << 8 | tb[i];
                return Sql.Fmt(DateTime.MinValue.AddDays(Days3(r)).AddTicks(t * (long)Math.Pow(10, 7 - Scale)));
        }
        throw new SqlErr(8016, "Unsupported parameter value.");
    }

    static int Days3(Rd r) => r.U8() | r.U8() << 8 | r.U8() << 16;
    static decimal Pow10(int s) { decimal p = 1; while (s-- > 0) p *= 10; return p; }
    object Decode(byte[] b) => Code switch
    {
        0xE7 or 0xEF or 0x63 => Encoding.Unicode.GetString(b),
        0xA7 or 0xAF or 0x23 => Encoding.Latin1.GetString(b),
        _ => b
    };
    object ReadPlp(Rd r)
    {
        if (r.I64() == -1) return null;
        var ms = new MemoryStream();
        for (int n; (n = r.I32()) != 0;) ms.Write(r.Bytes(n));
        return Decode(ms.ToArray());
    }

    /// <summary>The type an OUTPUT parameter is sent back as (types we cannot write are widened).</summary>
    public TType ForOutput() => Code switch
    {
        0x63 or 0x23 => new TType(0xE7, 0xFFFF),
        0xA7 or 0xAF => new TType(0xE7, Len == 0xFFFF || Len > 4000 ? 0xFFFF : Len * 2),
        0x22 => new TType(0xA5, 0xFFFF),
        0x28 or 0x2A => new TType(0x6F, 8),
        _ => this
    };

    /// <summary>T-SQL type name, used for variables bound from RPC parameters.</summary>
    public string SqlName => Code switch
    {
        0x26 => Len switch { 1 => "tinyint", 2 => "smallint", 8 => "bigint", _ => "int" },
        0x68 => "bit", 0x6D => "float", 0x6A or 0x6C => "decimal", 0x6E => "money",
        0x6F or 0x28 or 0x2A => "datetime", 0x24 => "uniqueidentifier",
        0xA5 or 0xAD or 0x22 => "varbinary", _ => "nvarchar"
    };

    /// <summary>Converts a SQLite/.NET value to the CLR type written for this TDS type; null when impossible.</summary>
    public object Norm(object v)
    {
        if (v is null or DBNull) return null;
        var inv = CultureInfo.InvariantCulture;
        try
        {
            return Code switch
            {
                0x26 => v is double d ? (long)d : Convert.ToInt64(v is string s ? s.Trim() : v, inv),
                0x68 => v is string s ? (s.Trim() == "1" || s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase)) : Convert.ToDouble(v, inv) != 0,
                0x6D => Convert.ToDouble(v, inv),
                0x6A or 0x6C or 0x6E => v is string s ? decimal.Parse(s, NumberStyles.Float, inv) : Convert.ToDecimal(v, inv),
                0x6F => v as DateTime? ?? Sql.ParseDate(v) ?? throw new FormatException(),
                0x24 => v is byte[] g && g.Length == 16 ? new Guid(g) : Guid.Parse(Sql.Str(v)),
                0xA5 or 0xAD or 0x22 => v as byte[] ?? Encoding.UTF8.GetBytes(Sql.Str(v)),
                _ => v is byte[] b ? Encoding.UTF8.GetString(b) : Sql.Str(v)
            };
        }
        catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException) { return null; }
    }
}

/// <summary>Little-endian reader over a request payload.</summary>
sealed class Rd(byte[] b, int pos = 0)
{
    public byte[] B = b; public int P = pos;
    public bool End => P >= B.Length;
    public int U8() => B[P++];
    public int U16() { int v = B[P] | B[P + 1] << 8; P += 2; return v; }
    public int I32() { int v = BitConverter.ToInt32(B, P); P += 4; return v; }
    public long I64() { long v = BitConverter.ToInt64(B, P); P += 8; return v; }
    public void Skip(int n) => P += n;
    public byte[] Bytes(int n) { var r = B[P..(P + n)]; P += n; return r; }
    public string Chars(int n) => Encoding.Unicode.GetString(Bytes(n * 2));
    public string BVar() => Chars(U8());
    /// <summary>Skips ALL_HEADERS (present in batch, RPC and transaction requests since TDS 7.2).</summary>
    public void SkipHeaders() => P += BitConverter.ToInt32(B, P);
}

/// <summary>Builds a tabular response (token stream).</summary>
sealed class TdsOut
{
    public MemoryStream M = new();
    public void U8(int v) => M.WriteByte((byte)v);
    public void U16(int v) { U8(v); U8(v >> 8); }
    public void I32(int v) { U16(v); U16(v >> 16); }
    public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
    public void Raw(byte[] b) => M.Write(b);
    public void BVar(string s) { U8(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    public void UsVar(string s) { U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

    /// <summary>Writes a token whose body starts with a 2-byte length.</summary>
    void Sized(int token, Action<TdsOut> body) { var t = new TdsOut(); body(t); U8(token); U16((int)t.M.Length); Raw(t.M.ToArray()); }

    public void Done(int token, int status, int curCmd, long count) { U8(token); U16(status); U16(curCmd); I64(count); }
    public void Error(SqlErr e) => Sized(0xAA, t =>
    {
        t.I32(e.Number); t.U8(1); t.U8(e.Class); t.UsVar(e.Message.Length > 4000 ? e.Message[..4000] : e.Message);
        // The server name is always STANDIN, the procedure name is empty and the line number is 1,
        // whereas SQL Server sends its own server name and the procedure and line where the error
        // arose.
        t.BVar("STANDIN"); t.BVar(""); t.I32(1);
    });
    public void EnvStr(int type, string nw, string old) => Sized(0xE3, t => { t.U8(type); t.BVar(nw); t.BVar(old); });
    public void EnvBytes(int type, byte[] nw, byte[] old) => Sized(0xE3, t => { t.U8(type); t.U8(nw.Length); t.Raw(nw); t.U8(old.Length); t.Raw(old); });
    public void LoginAck(uint tdsVersion) => Sized(0xAD, t =>
    {
        t.U8(1); t.U8((int)(tdsVersion >> 24)); t.U8((int)(tdsVersion >> 16)); t.U8((int)(tdsVersion >> 8)); t.U8((int)tdsVersion);
        t.BVar("Microsoft SQL Server"); t.U8(15); t.U8(0); t.U8(0x07); t.U8(0xD0); // version 15.0.2000
    });
    public void ReturnStatus(int v) { U8(0x79); I32(v); }
    public void ReturnValue(int ordinal, string name, TType t, object v)
    {
        U8(0xAC); U16(ordinal); BVar(name); U8(1); I32(0); U16(1); TypeInfo(t); Value(t, v);
    }

    public void ColMetadata(string[] names, TType[] types)
    {
        U8(0x81); U16(names.Length);
        for (int i = 0; i < names.Length; i++)
        {
            // Every column is sent with user type 0 and flagged nullable whatever its definition,
            // whereas SQL Server reports each column's actual nullability.
            I32(0); U16(0x0009); TypeInfo(types[i]); // user type, flags: nullable | updatable-unknown
            BVar(names[i].Length > 128 ? names[i][..128] : names[i]);
        }
    }
    public void Row(TType[] types, object[] row) { U8(0xD1); for (int i = 0; i < types.Length; i++) Value(types[i], row[i]); }

    public void TypeInfo(TType t)
    {
        U8(t.Code);
        switch (t.Code)
        {
            // The DECIMALN/NUMERICN length is always 17 here, whereas SQL Server sends 5, 9, 13 or
            // 17 depending on the precision.
            case 0x6A or 0x6C: U8(17); U8(t.Prec); U8(t.Scale); break;
            case 0xE7 or 0xEF or 0xA7 or 0xAF: U16(t.Len); Raw(TType.Collation); break;
            case 0xA5 or 0xAD: U16(t.Len); break;
            default: U8(t.Len); break; // INTN BITN FLTN MONEYN DATETIMN GUIDN
        }
    }

    public void Value(TType t, object v)
    {
        v = t.Norm(v);
        bool fixedLen = t.Code is 0x26 or 0x68 or 0x6D or 0x6A or 0x6C or 0x6E or 0x6F or 0x24;
        if (v == null && fixedLen) { U8(0); return; }
        switch (t.Code)
        {
            case 0x26:
                long l = (long)v; U8(t.Len);
                if (t.Len == 1) U8((int)l); else if (t.Len == 2) U16((int)l); else if (t.Len == 4) I32((int)l); else I64(l);
                return;
            case 0x68: U8(1); U8((bool)v ? 1 : 0); return;
            case 0x6D:
                if (t.Len == 4) { U8(4); Raw(BitConverter.GetBytes((float)(double)v)); } else { U8(8); Raw(BitConverter.GetBytes((double)v)); }
                return;
            case 0x6A or 0x6C:
                var d = (decimal)v; decimal p = 1; for (int i = 0; i < t.Scale; i++) p *= 10;
                var mag = new BigInteger(Math.Round(Math.Abs(d) * p)).ToByteArray();
                Array.Resize(ref mag, 16); U8(17); U8(d < 0 ? 0 : 1); Raw(mag);
                return;
            case 0x6E:
                long x = (long)Math.Round((decimal)v * 10000);
                if (t.Len == 4) { U8(4); I32((int)x); } else { U8(8); I32((int)(x >> 32)); I32((int)x); }
                return;
            case 0x6F:
                var dt = (DateTime)v; int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                if (t.Len == 4) { U8(4); U16(days); U16((int)dt.TimeOfDay.TotalMinutes); return; }
                U8(8); I32(days); I32((int)Math.Min(25919999, Math.Round(dt.TimeOfDay.Ticks / 10000.0 * 0.3)));
                return;
            case 0x24: U8(16); Raw(((Guid)v).ToByteArray()); return;
        }
        // Varchar and char bytes are encoded as Latin-1 here, whereas SQL Server uses the
        // collation's code page, 1252 for Latin1_General, which differs from Latin-1 for bytes
        // 0x80 to 0x9F.
        var b = v == null ? null : v as byte[] ?? (t.Code is 0xA7 or 0xAF ? Encoding.Latin1 : Encoding.Unicode).GetBytes((string)v);
        if (!t.Plp) { if (b == null) U16(0xFFFF); else { U16(b.Length); Raw(b); } return; }
        if (b == null) { I64(-1); return; }
        I64(b.Length); if (b.Length > 0) { I32(b.Length); Raw(b); }
        I32(0);
    }

    /// <summary>Sends the token stream as packets of type 4 (tabular result).</summary>
    public void Send(Stream s, int packetSize, int type = 4)
    {
        var data = M.ToArray(); int max = packetSize - 8, off = 0, id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off); bool last = off + n >= data.Length;
            var pkt = new byte[n + 8];
            // Header bytes 4 and 5 stay 0 here, whereas SQL Server puts the session's SPID there.
            pkt[0] = (byte)type; pkt[1] = (byte)(last ? 1 : 0); pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8); pkt[6] = (byte)id++;
            Array.Copy(data, off, pkt, 8, n); s.Write(pkt); off += n;
        } while (off < data.Length);
        s.Flush(); M = new MemoryStream();
    }
}

/// <summary>An error sent to the client as an ERROR token (SqlException.Number = Number).</summary>
sealed class SqlErr(int number, string message, int cls = 16) : Exception(message)
{
    public int Number = number, Class = cls;
}
