// Stand-in for SQL Server, used because SQL Server can't be had on this machine.
// T-SQL lexer, statement parser, T-SQL -> SQLite translator and a small interpreter (subset: see Program.cs).
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStub;

enum K { Word, Var, Str, Num, Sym }

/// <summary>A token; Word covers keywords and identifiers ([x] and "x" keep their quotes in T).</summary>
readonly record struct Tok(K K, string T)
{
    public string L => T.ToLowerInvariant();
    public string Name => T.Length > 1 && T[0] is '[' or '"' ? T[1..^1] : T;
    public bool Is(string w) => K == K.Word && T.Equals(w, StringComparison.OrdinalIgnoreCase);
    public bool Sym(string s) => K == K.Sym && T == s;
    public static Tok W(string s) => new(K.Word, s);
    public static Tok S(string s) => new(K.Sym, s);
}

/// <summary>Statement tree node: "s" (simple statement T), "if"/"while" (condition T, Kids = bodies), "block".</summary>
sealed class Node { public string Kind = "s"; public List<Tok> T = []; public List<Node> Kids = []; }
sealed class Var(string type, object v) { public string Type = type; public object V = v; public bool IsStr => Sql.IsStrType(Type); }
sealed record PDef(string Name, string Type, List<Tok> Default, bool Output);
sealed record Proc(string Name, List<PDef> Params, List<Node> Body);
sealed class Arg(string name, object v) { public string Name = name, Target; public object V = v; }
sealed record RpcParam(string Name, bool Out, TType T, object V);
sealed record Rs(string[] Cols, TType[] Types, List<object[]> Rows);

/// <summary>Execution scope: a batch, sp_executesql call or procedure call.</summary>
sealed class Ctx(bool inProc)
{
    public bool InProc = inProc, Returned;
    public int RetStatus;
    public Dictionary<string, Var> Vars = [];
}

static class Engine
{
    public static readonly SemaphoreSlim Gate = new(1, 1);
    public static string ConnStr;
    public static readonly Dictionary<string, Proc> Procs = new(StringComparer.OrdinalIgnoreCase);
    public static Dictionary<string, string> Cols = []; // column name -> declared type, over all tables

    public static void Init(string db, string schema)
    {
        // Each Init deletes the database file and its WAL, shared-memory and journal files before
        // it loads the schema, so no data outlives a restart, unlike SQL Server, which keeps its
        // databases.
        foreach (var f in new[] { db, db + "-wal", db + "-shm", db + "-journal" }) File.Delete(f);
        ConnStr = new SqliteConnectionStringBuilder { DataSource = db, Pooling = false }.ToString();
        using var s = new Session();
        s.Sqlite("PRAGMA journal_mode=WAL");
        foreach (var batch in Regex.Split(File.ReadAllText(schema), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            if (batch.Trim().Length > 0)
                try { s.Batch(batch, new Ctx(false)); }
                catch (Exception e) { throw new Exception($"{Session.ToErr(e).Message}\nin batch:\n{batch.Trim()}"); }
    }

    public static void RefreshCols(SqliteConnection db)
    {
        var m = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        using var cmd = db.CreateCommand();
        cmd.CommandText = "SELECT p.name, p.type FROM sqlite_master t JOIN pragma_table_info(t.name) p WHERE t.type = 'table'";
        using var r = cmd.ExecuteReader();
        while (r.Read()) m[r.GetString(0)] = r.GetString(1).ToLowerInvariant();
        Cols = m;
    }
}

/// <summary>Value helpers and the T-SQL functions registered in SQLite.</summary>
static class Sql
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    public static string Fmt(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
    public static DateTime? ParseDate(object o) =>
        o is string s && DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out var d) ? d : o as DateTime?;
    public static string Str(object v) => v is IFormattable f ? f.ToString(null, Inv) : v?.ToString();
    public static string Base(string type) => Regex.Match(type.ToLowerInvariant(), "^[a-z0-9_]+").Value;
    public static bool IsStrType(string t) => t.Contains("char", StringComparison.OrdinalIgnoreCase) || t.Contains("text", StringComparison.OrdinalIgnoreCase) || Base(t) == "sysname";
    static bool Nul(object o) => o is null or DBNull;

    /// <summary>Converts a value assigned to a variable/parameter of a declared T-SQL type (SQLite form).</summary>
    public static object Coerce(object v, string type)
    {
        if (Nul(v)) return null;
        string b = Base(type);
        try
        {
            // Integer types are not range-checked here, so 300 assigned to a tinyint is kept as
            // 300, whereas SQL Server raises an arithmetic overflow error.
            if (b is "int" or "bigint" or "smallint" or "tinyint")
                return v is string s ? long.Parse(s.Trim(), Inv) : v is double d ? (long)d : v;
            if (b == "bit") return (v is string s2 ? s2.Trim() is "1" || s2.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) : Convert.ToDouble(v, Inv) != 0) ? 1L : 0L;
            if (IsStrType(type)) return v is byte[] ? v : Str(v);
            // Decimal, numeric and money values become doubles and are not rounded to the declared
            // precision and scale, whereas SQL Server stores them as exact values at that scale.
            if (b is "float" or "real" or "decimal" or "numeric" or "money" or "smallmoney" && v is string s3) return double.Parse(s3, Inv);
            if (b.StartsWith("date") || b == "smalldatetime") return ParseDate(v) is DateTime dt ? Fmt(dt) : v;
        }
        catch (Exception e) when (e is FormatException or OverflowException or InvalidCastException)
        {
            throw new SqlErr(245, $"Conversion failed when converting the value '{Str(v)}' to data type {b}.");
        }
        return v;
    }

    static string Part(string p) => p.ToLowerInvariant() switch
    {
        "year" or "yy" or "yyyy" => "y", "quarter" or "qq" or "q" => "q", "month" or "mm" or "m" => "m",
        "dayofyear" or "dy" or "y" => "dy", "day" or "dd" or "d" => "d", "week" or "wk" or "ww" => "w",
        "weekday" or "dw" => "dw", "hour" or "hh" => "h", "minute" or "mi" or "n" => "n",
        "second" or "ss" or "s" => "s", "millisecond" or "ms" => "ms",
        var x => throw new SqlErr(155, $"'{x}' is not a recognized datepart option.")
    };
    static DateTime Add(string p, double n, DateTime d) => Part(p) switch
    {
        "y" => d.AddYears((int)n), "q" => d.AddMonths(3 * (int)n), "m" => d.AddMonths((int)n), "w" => d.AddDays(7 * (int)n),
        "h" => d.AddHours((int)n), "n" => d.AddMinutes((int)n), "s" => d.AddSeconds((int)n), "ms" => d.AddMilliseconds((int)n),
        _ => d.AddDays((int)n)
    };
    static long Diff(string p, DateTime a, DateTime b)
    {
        long Units(long u) => b.Ticks / u - a.Ticks / u; // boundaries crossed, like SQL Server
        return Part(p) switch
        {
            "y" => b.Year - a.Year, "q" => (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3,
            "m" => (b.Year - a.Year) * 12 + b.Month - a.Month,
            "w" => (b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).Days / 7,
            "h" => Units(TimeSpan.TicksPerHour), "n" => Units(TimeSpan.TicksPerMinute), "s" => Units(TimeSpan.TicksPerSecond),
            "ms" => Units(TimeSpan.TicksPerMillisecond), _ => Units(TimeSpan.TicksPerDay)
        };
    }
    static long DatePart(string p, DateTime d) => Part(p) switch
    {
        "y" => d.Year, "q" => (d.Month - 1) / 3 + 1, "m" => d.Month, "dy" => d.DayOfYear, "d" => d.Day,
        "w" => Inv.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday), "dw" => (int)d.DayOfWeek + 1,
        "h" => d.Hour, "n" => d.Minute, "s" => d.Second, _ => d.Millisecond
    };

    public static void Register(SqliteConnection db)
    {
        db.CreateFunction("len", (object s) => Nul(s) ? null : (object)(long)Str(s).TrimEnd(' ').Length);
        // A negative length gives an empty string here, whereas SQL Server's LEFT and RIGHT raise
        // an invalid length parameter error.
        db.CreateFunction("tsql_left", (object s, object n) => Nul(s) || Nul(n) ? null : (object)new string(Str(s).Take((int)Convert.ToInt64(n)).ToArray()));
        db.CreateFunction("tsql_right", (object s, object n) => Nul(s) || Nul(n) ? null : (object)new string(Str(s).TakeLast((int)Convert.ToInt64(n)).ToArray()));
        db.CreateFunction("charindex", (object f, object s) => Nul(f) || Nul(s) ? null : (object)(long)(Str(s).IndexOf(Str(f), StringComparison.OrdinalIgnoreCase) + 1));
        db.CreateFunction("charindex", (object f, object s, object st) => Nul(f) || Nul(s) ? null :
            (object)(long)(Str(s).IndexOf(Str(f), Math.Clamp((int)Convert.ToInt64(st) - 1, 0, Str(s).Length), StringComparison.OrdinalIgnoreCase) + 1));
        db.CreateFunction("ceiling", (object x) => Nul(x) ? null : x is long ? x : Math.Ceiling(Convert.ToDouble(x, Inv)));
        db.CreateFunction("floor", (object x) => Nul(x) ? null : x is long ? x : Math.Floor(Convert.ToDouble(x, Inv)));
        db.CreateFunction("dateadd", (string p, object n, object d) => ParseDate(d) is DateTime v && !Nul(n) ? Fmt(Add(p, Convert.ToDouble(n, Inv), v)) : null);
        db.CreateFunction("datediff", (string p, object a, object b) => ParseDate(a) is DateTime x && ParseDate(b) is DateTime y ? (object)Diff(p, x, y) : null);
        db.CreateFunction("datepart", (string p, object d) => ParseDate(d) is DateTime v ? (object)DatePart(p, v) : null);
        db.CreateFunction("year", (object d) => ParseDate(d) is DateTime v ? (object)(long)v.Year : null);
        db.CreateFunction("month", (object d) => ParseDate(d) is DateTime v ? (object)(long)v.Month : null);
        db.CreateFunction("day", (object d) => ParseDate(d) is DateTime v ? (object)(long)v.Day : null);
    }

    public static List<Tok> Lex(string s)
    {
        var r = new List<Tok>(); int i = 0, n = s.Length;
        bool Id(char ch) => char.IsLetterOrDigit(ch) || ch is '_' or '@' or '#' or '$';
        while (i < n)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; continue; }
            if (c is 'N' or 'n' && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; } // N'..' -> '..'
            int st = i;
            if (c == '\'')
            {
                for (i++; i < n; i++) if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') i++; else break; }
                if (i >= n) throw new SqlErr(105, "Unclosed quotation mark after the character string.");
                r.Add(new(K.Str, s[st..++i])); continue;
            }
            if (c is '[' or '"')
            {
                // A doubled ]] or "" ends the delimited name here, whereas SQL Server reads it as
                // a single ] or " inside the identifier.
                int e = s.IndexOf(c == '[' ? ']' : '"', i + 1); i = e < 0 ? n : e + 1;
                r.Add(new(K.Word, s[st..i])); continue;
            }
            if (c == '0' && i + 1 < n && s[i + 1] is 'x' or 'X')
            {
                for (i += 2; i < n && Uri.IsHexDigit(s[i]); i++) { }
                var hex = s[(st + 2)..i]; r.Add(new(K.Str, "X'" + (hex.Length % 2 == 1 ? "0" : "") + hex + "'")); continue;
            }
            if (char.IsDigit(c) || c == '.' && i + 1 < n && char.IsDigit(s[i + 1]))
            {
                while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '.')) i++;
                r.Add(new(K.Num, s[st..i])); continue;
            }
            if (Id(c))
            {
                while (i < n && Id(s[i])) i++;
                r.Add(new(c == '@' ? K.Var : K.Word, s[st..i])); continue;
            }
            string two = i + 1 < n ? s.Substring(i, 2) : "";
            if (two is "<>" or "<=" or ">=" or "!=" or "||" or "+=" or "-=") { r.Add(Tok.S(two)); i += 2; continue; }
            r.Add(Tok.S(c.ToString())); i++;
        }
        return r;
    }

    /// <summary>Index of the ')' matching the '(' at i.</summary>
    public static int Match(List<Tok> t, int i)
    {
        for (int d = 0; i < t.Count; i++)
            if (t[i].Sym("(")) d++;
            else if (t[i].Sym(")") && --d == 0) return i;
        throw new SqlErr(102, "Incorrect syntax: missing ')'.");
    }
    public static int MatchBack(List<Tok> t, int i)
    {
        for (int d = 0; i >= 0; i--)
            if (t[i].Sym(")")) d++;
            else if (t[i].Sym("(") && --d == 0) return i;
        return -1;
    }
    /// <summary>First index in [a,b) at paren depth 0 satisfying f, else -1.</summary>
    public static int TopIndex(List<Tok> t, int a, int b, Func<Tok, bool> f)
    {
        for (int i = a; i < b; i++)
        {
            if (t[i].Sym("(")) { i = Match(t, i); continue; }
            if (f(t[i])) return i;
        }
        return -1;
    }
    /// <summary>Splits [a,b) at top-level commas into (start, end) ranges.</summary>
    public static List<(int S, int E)> Ranges(List<Tok> t, int a, int b)
    {
        var r = new List<(int, int)>();
        for (int s = a; s < b;)
        {
            int c = TopIndex(t, s, b, x => x.Sym(","));
            int e = c < 0 ? b : c; r.Add((s, e)); s = e + 1;
        }
        return r;
    }
    public static List<List<Tok>> Split(List<Tok> t, int a, int b) => Ranges(t, a, b).Select(x => t.GetRange(x.S, x.E - x.S)).ToList();
    public static string Text(IEnumerable<Tok> t) => string.Concat(t.Select(x => x.T));
}

/// <summary>Splits a token list into statements: on ';' or on a statement keyword at paren/CASE depth 0.</summary>
sealed class Parser(List<Tok> t)
{
    int p;
    static readonly HashSet<string> Starts = ["select", "insert", "update", "delete", "declare", "set", "if", "else", "while", "begin", "end",
        "return", "exec", "execute", "create", "drop", "alter", "truncate", "print", "raiserror", "commit", "rollback", "use", "save"];

    public List<Node> All()
    {
        var l = new List<Node>();
        while (true) { Semis(); if (p >= t.Count) return l; l.Add(Stmt()); }
    }
    void Semis() { while (p < t.Count && t[p].Sym(";")) p++; }

    Node Stmt()
    {
        Semis();
        if (p >= t.Count) throw new SqlErr(102, "Incorrect syntax near the end of the batch.");
        string k = t[p].K == K.Word ? t[p].L : "";
        if (k is "end" or "else") throw new SqlErr(156, $"Incorrect syntax near the keyword '{t[p].T}'.");
        if (k == "begin" && !(p + 1 < t.Count && t[p + 1].L is "tran" or "transaction"))
        {
            var b = new Node { Kind = "block" };
            for (p++; ; b.Kids.Add(Stmt()))
            {
                Semis();
                if (p >= t.Count) throw new SqlErr(102, "Incorrect syntax: BEGIN without END.");
                if (t[p].Is("end")) { p++; return b; }
            }
        }
        if (k is "if" or "while")
        {
            p++;
            var n = new Node { Kind = k, T = Collect(false) };
            n.Kids.Add(Stmt());
            int q = p; while (q < t.Count && t[q].Sym(";")) q++;
            if (k == "if" && q < t.Count && t[q].Is("else")) { p = q + 1; n.Kids.Add(Stmt()); }
            return n;
        }
        return new Node { T = Collect(true) };
    }

    List<Tok> Collect(bool stmt)
    {
        var r = new List<Tok>(); int depth = 0, cases = 0;
        string head = stmt ? t[p].L : "";
        for (; p < t.Count; p++)
        {
            var x = t[p];
            if (depth == 0 && cases == 0 && (r.Count > 0 || !stmt))
            {
                if (x.Sym(";")) { if (stmt) p++; break; }
                if (x.K == K.Word && Starts.Contains(x.L) && !Continues(head, r, x)) break;
            }
            if (x.Sym("(")) depth++; else if (x.Sym(")")) depth--;
            else if (x.Is("case")) cases++; else if (x.Is("end") && cases > 0) cases--;
            r.Add(x);
        }
        if (r.Count == 0) throw new SqlErr(102, $"Incorrect syntax near '{(p < t.Count ? t[p].T : "end of batch")}'.");
        return r;
    }

    static bool Continues(string head, List<Tok> r, Tok x) => x.L switch
    {
        "select" => r.Count > 0 && r[^1].L is "union" or "all" or "except" or "intersect" || head is "with" or "create" or "alter"
                    || head == "insert" && !r.Any(y => y.Is("values")),
        "set" => head == "update",
        _ => false
    };
}
