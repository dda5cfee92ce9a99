// Stand-in for SQL Server, used because SQL Server can't be had on this machine.
// Per-connection session: runs batches, RPCs and transaction requests against its own SQLite connection.
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using static SqlServerStub.Sql;

namespace SqlServerStub;

sealed partial class Session : IDisposable
{
    public readonly SqliteConnection Db;
    public TdsOut Out = new();
    public int TranCount;
    long tranId, rowCount;
    bool noCount;
    const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
    const string NewId = "(hex(randomblob(4))||'-'||hex(randomblob(2))||'-'||hex(randomblob(2))||'-'||hex(randomblob(2))||'-'||hex(randomblob(6)))";
    static readonly HashSet<string> Hints = ["nolock", "readuncommitted", "readpast", "rowlock", "updlock", "holdlock", "tablock", "paglock"];
    static readonly HashSet<string> Bounds = ["select", "from", "where", "and", "or", "set", "when", "then", "else", "end", "as", "on", "values",
        "case", "not", "like", "in", "is", "order", "group", "by", "having", "return", "between", "join", "into", "top", "distinct"];

    public Session() { Db = new SqliteConnection(Engine.ConnStr); Db.Open(); Register(Db); }
    public void Dispose() => Db.Dispose();
    public void Sqlite(string sql) { using var c = Db.CreateCommand(); c.CommandText = sql; c.ExecuteNonQuery(); }
    /// <summary>Pooled connection reuse (reset flag): roll back, restore session options.</summary>
    public void Reset(bool rollback) { if (rollback && TranCount > 0) Rollback(false); noCount = false; }

    // ---- requests ----

    public void RunBatch(string sql)
    {
        try { Batch(sql, new Ctx(false)); Out.Done(0xFD, 0, 0, 0); }
        catch (Exception e) { Out.Error(ToErr(e)); Out.Done(0xFD, 2, 0, 0); }
    }

    public void Batch(string sql, Ctx c)
    {
        var t = Lex(sql);
        if (t.Count > 1 && t[0].L is "create" or "alter" && t[1].L is "proc" or "procedure") DefineProc(t);
        else Exec(new Parser(t).All(), c);
    }

    /// <summary>RPC: sp_executesql (ProcID 10 or by name) or a stored procedure by name.</summary>
    public void RunRpc(Rd r)
    {
        try
        {
            while (!r.End)
            {
                int nl = r.U16(), procId = 0; string name = null;
                if (nl == 0xFFFF) procId = r.U16(); else name = r.Chars(nl);
                r.U16(); // option flags
                var ps = new List<RpcParam>();
                while (!r.End && r.B[r.P] is not (0xFF or 0xFE or 0x80))
                {
                    string pn = r.BVar(); int flags = r.U8(); var ty = TType.Read(r);
                    ps.Add(new RpcParam(pn.Length == 0 || pn[0] == '@' ? pn : "@" + pn, (flags & 1) != 0, ty, ty.ReadValue(r)));
                }
                if (!r.End) r.U8(); // batch separator
                Rpc(procId, name == null ? "" : Lex(name).Last().Name, ps);
            }
        }
        catch (Exception e) { Out.Error(ToErr(e)); Out.Done(0xFE, 2, 0, 0); }
    }

    void Rpc(int procId, string name, List<RpcParam> ps)
    {
        var c = new Ctx(true);
        var args = ps.Select(p => new Arg(p.Name.Length > 0 ? p.Name.ToLowerInvariant() : null, p.V) { Target = p.Name.ToLowerInvariant() }).ToList();
        if (procId == 10 || name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            for (int i = 2; i < ps.Count; i++) c.Vars[args[i].Target] = new Var(ps[i].T.SqlName, ps[i].V);
            if (ps.Count > 1 && ps[1].V is string decl) // declared types, e.g. "@id int, @name nvarchar(50) OUTPUT"
                foreach (var d in Split(Lex(decl), 0, Lex(decl).Count))
                    if (d.Count > 1 && c.Vars.TryGetValue(d[0].L, out var v)) v.Type = Text(d.Skip(1).Where(x => !x.Is("output") && !x.Is("out")));
            bool saved = noCount;
            try { if (ps.Count > 0) Batch(Str(ps[0].V) ?? "", c); } finally { noCount = saved; }
        }
        else if (!name.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase))
        {
            if (procId != 0) throw new SqlErr(2812, $"Could not find stored procedure with id {procId}.");
            var p = Engine.Procs.GetValueOrDefault(name) ?? throw new SqlErr(2812, $"Could not find stored procedure '{name}'.");
            c = Call(p, args);
        }
        Out.ReturnStatus(c.RetStatus);
        for (int i = 0; i < ps.Count; i++)
            if (ps[i].Out) Out.ReturnValue(i, ps[i].Name, ps[i].T.ForOutput(), args[i].Target is string tg ? c.Vars.GetValueOrDefault(tg)?.V : null);
        Out.Done(0xFE, 0, 0, 0);
    }

    /// <summary>Transaction manager request (SqlConnection.BeginTransaction, SqlTransaction.Commit/Rollback).</summary>
    public void RunTm(Rd r)
    {
        try
        {
            switch (r.U16())
            {
                case 5: Begin(); break;                                                        // TM_BEGIN_XACT
                case 7: r.BVar(); if ((r.U8() & 1) != 0) { Commit(); Begin(); } else Commit(); break; // TM_COMMIT_XACT
                case 8: r.BVar(); if ((r.U8() & 1) != 0) { Rollback(true); Begin(); } else Rollback(true); break;
                case 9: break;                                                                 // TM_SAVE_XACT: ignored
                default: throw new SqlErr(8017, "Unsupported transaction manager request.");
            }
            Out.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e) { Out.Error(ToErr(e)); Out.Done(0xFD, 2, 0, 0); }
    }

    byte[] Tid => BitConverter.GetBytes(tranId);
    void Begin() { if (TranCount++ == 0) { Sqlite("BEGIN"); tranId++; Out.EnvBytes(8, Tid, []); } }
    void Commit()
    {
        if (TranCount == 0) throw new SqlErr(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--TranCount == 0) { Sqlite("COMMIT"); Out.EnvBytes(9, [], Tid); }
    }
    public void Rollback(bool notify)
    {
        if (TranCount == 0) throw new SqlErr(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        TranCount = 0;
        try { Sqlite("ROLLBACK"); } catch (SqliteException) { } // SQLite may already have rolled back
        if (notify) Out.EnvBytes(10, [], Tid);
    }

    public static SqlErr ToErr(Exception e)
    {
        if (e is SqlErr s) return s;
        if (e is not SqliteException q) return new SqlErr(50000, e.Message);
        var mm = Regex.Match(q.Message, @"^SQLite Error \d+: '(.*)'\.?$", RegexOptions.Singleline);
        string m = mm.Success ? mm.Groups[1].Value : q.Message;
        var tc = Regex.Match(m, @"failed: (\w+)\.(\w+)");
        string tbl = tc.Groups[1].Value, col = tc.Groups[2].Value;
        int ext = q.SqliteExtendedErrorCode;
        return ext switch
        {
            2067 or 1555 => new SqlErr(2627, $"Violation of {(ext == 1555 ? "PRIMARY KEY" : "UNIQUE KEY")} constraint on column '{col}'. Cannot insert duplicate key in object 'dbo.{tbl}'.", 14),
            1299 => new SqlErr(515, $"Cannot insert the value NULL into column '{col}', table '{tbl}'; column does not allow nulls. INSERT fails."),
            787 or 275 => new SqlErr(547, $"The statement conflicted with a constraint ({m})."),
            _ when m.StartsWith("no such table: ") => new SqlErr(208, $"Invalid object name '{m[15..]}'."),
            _ when m.StartsWith("no such column: ") => new SqlErr(207, $"Invalid column name '{m[16..]}'."),
            _ when m.Contains("syntax error") => new SqlErr(102, $"Incorrect syntax ({m})."),
            _ => new SqlErr(50000, m)
        };
    }

    // ---- interpreter ----

    void Exec(List<Node> nodes, Ctx c) { foreach (var n in nodes) { Exec(n, c); if (c.Returned) return; } }

    void Exec(Node n, Ctx c)
    {
        switch (n.Kind)
        {
            case "block": Exec(n.Kids, c); break;
            case "if": if (Cond(n.T, c)) Exec(n.Kids[0], c); else if (n.Kids.Count > 1) Exec(n.Kids[1], c); break;
            case "while":
                for (int i = 0; !c.Returned && Cond(n.T, c); i++)
                    if (i >= 1_000_000) throw new SqlErr(50000, "WHILE loop limit exceeded."); else Exec(n.Kids[0], c);
                break;
            default: Stmt(n.T, c); break;
        }
    }

    void Stmt(List<Tok> t, Ctx c)
    {
        string h = t[0].L, h2 = t.Count > 1 ? t[1].L : "";
        switch (h)
        {
            case "declare": Declare(t, c); return;
            case "set":
                if (t[1].K == K.Var) SetVar(t, c);
                else if (h2 == "nocount") noCount = t.Count > 2 && t[2].Is("on");
                return; // other SET options are ignored
            case "select":
                if (AssignSelect(t, c)) return;
                var rs = Query(t, c);
                Out.ColMetadata(rs.Cols, rs.Types);
                foreach (var row in rs.Rows) Out.Row(rs.Types, row);
                Out.Done(c.InProc ? 0xFF : 0xFD, noCount ? 1 : 0x11, 0xC1, rowCount = rs.Rows.Count);
                return;
            case "return":
                c.RetStatus = t.Count > 1 ? (int)Convert.ToInt64(Eval(t.GetRange(1, t.Count - 1), c) ?? 0L) : 0;
                c.Returned = true; return;
            case "exec" or "execute": ExecProc(t, c); return;
            case "begin": Begin(); return; // BEGIN TRAN
            case "commit": Commit(); return;
            case "rollback": Rollback(true); return;
            case "save" or "print" or "use": return;
            case "raiserror":
                var a = Split(t, 2, Match(t, 1));
                int sev = a.Count > 1 ? (int)Convert.ToInt64(Eval(a[1], c)) : 16;
                if (sev > 10) throw new SqlErr(50000, Str(Eval(a[0], c)), sev);
                return;
            case "create" when h2 is "proc" or "procedure": throw new SqlErr(111, "'CREATE PROCEDURE' must be the first statement in a query batch.");
            case "create" when h2 == "table": t = CreateTable(t); break;
            case "create" when t.Any(x => x.Is("index")): t = CreateIndex(t); break;
            case "drop" when h2 is "proc" or "procedure": Engine.Procs.Remove(t[^1].Name); return;
            case "alter" when t.Any(x => x.Is("constraint")): return; // constraints added later are not enforced
            case "truncate": t = [Tok.W("DELETE"), Tok.W("FROM"), .. t.Skip(2)]; break;
        }
        var (sql, used) = Translate(t, c);
        using var cmd = Cmd(sql, used, c);
        int n = cmd.ExecuteNonQuery();
        if (h is "create" or "alter" or "drop") Engine.RefreshCols(Db);
        int cur = h switch { "insert" => 0xC3, "delete" or "truncate" => 0xC4, "update" => 0xC5, _ => 0 };
        rowCount = cur != 0 ? n : 0;
        Out.Done(c.InProc ? 0xFF : 0xFD, cur != 0 && !noCount ? 0x11 : 1, cur, rowCount);
    }

    void Declare(List<Tok> t, Ctx c)
    {
        foreach (var d in Split(t, 1, t.Count))
        {
            if (d.Count < 2 || d[0].K != K.Var) throw new SqlErr(102, "Incorrect syntax near DECLARE.");
            int eq = d.FindIndex(x => x.Sym("="));
            string type = Text(d.GetRange(1, (eq < 0 ? d.Count : eq) - 1).Where(x => !x.Is("as")));
            if (type.Equals("table", StringComparison.OrdinalIgnoreCase) || type.StartsWith("cursor", StringComparison.OrdinalIgnoreCase))
                throw new SqlErr(50000, "Table variables and cursors are not supported by this stand-in.");
            c.Vars[d[0].L] = new Var(type, eq < 0 ? null : Coerce(Eval(d.GetRange(eq + 1, d.Count - eq - 1), c), type));
        }
    }

    Var GetVar(Ctx c, Tok v) => c.Vars.GetValueOrDefault(v.L) ?? throw new SqlErr(137, $"Must declare the scalar variable \"{v.T}\".", 15);

    void SetVar(List<Tok> t, Ctx c)
    {
        var v = GetVar(c, t[1]);
        var e = t.GetRange(3, t.Count - 3);
        if (t[2].T is "+=" or "-=") e = [t[1], Tok.S(t[2].T[..1]), Tok.S("("), .. e, Tok.S(")")];
        else if (!t[2].Sym("=")) throw new SqlErr(102, "Incorrect syntax near SET.");
        v.V = Coerce(Eval(e, c), v.Type);
    }

    /// <summary>SELECT @a = expr, @b = expr [FROM ...]: assigns from the last row; no result set.</summary>
    bool AssignSelect(List<Tok> t, Ctx c)
    {
        int i = 1;
        if (i < t.Count && t[i].Is("top")) i = t[i + 1].Sym("(") ? Match(t, i + 1) + 1 : i + 2;
        if (!(i + 1 < t.Count && t[i].K == K.Var && !t[i].T.StartsWith("@@") && t[i + 1].Sym("="))) return false;
        int end = TopIndex(t, i, t.Count, x => x.L is "from" or "where" or "group" or "order" or "having" or "union");
        if (end < 0) end = t.Count;
        var q = t.GetRange(0, i); var targets = new List<Var>();
        foreach (var item in Split(t, i, end))
        {
            if (item.Count < 3 || item[0].K != K.Var || !item[1].Sym("=")) throw new SqlErr(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.", 15);
            targets.Add(GetVar(c, item[0]));
            if (q.Count > i) q.Add(Tok.S(","));
            q.AddRange(item.Skip(2));
        }
        q.AddRange(t.Skip(end));
        var rows = Query(q, c).Rows;
        if (rows.Count > 0) for (int j = 0; j < targets.Count; j++) targets[j].V = Coerce(rows[^1][j], targets[j].Type);
        rowCount = rows.Count;
        return true;
    }

    /// <summary>EXEC [@ret =] name [@p =] value [OUTPUT], ...</summary>
    void ExecProc(List<Tok> t, Ctx c)
    {
        int i = 1; Var ret = null;
        if (t.Count > 3 && t[1].K == K.Var && t[2].Sym("=")) { ret = GetVar(c, t[1]); i = 3; }
        if (i >= t.Count || t[i].K != K.Word) throw new SqlErr(102, "Incorrect syntax near EXEC.");
        string name = t[i++].Name;
        while (i + 1 < t.Count && t[i].Sym(".")) { name = t[i + 1].Name; i += 2; }
        var p = Engine.Procs.GetValueOrDefault(name) ?? throw new SqlErr(2812, $"Could not find stored procedure '{name}'.");
        var args = new List<Arg>(); var outs = new List<(Arg, Var)>();
        foreach (var a0 in Split(t, i, t.Count))
        {
            var e = a0; string pn = null;
            if (e.Count > 2 && e[0].K == K.Var && e[1].Sym("=")) { pn = e[0].L; e = e.GetRange(2, e.Count - 2); }
            bool isOut = e.Count > 1 && e[^1].L is "output" or "out";
            if (isOut) e = e.GetRange(0, e.Count - 1);
            var arg = new Arg(pn, Eval(e, c)); args.Add(arg);
            if (isOut && e.Count == 1 && e[0].K == K.Var) outs.Add((arg, GetVar(c, e[0])));
        }
        var pc = Call(p, args);
        foreach (var (a, v) in outs) v.V = Coerce(pc.Vars[a.Target].V, v.Type);
        if (ret != null) ret.V = (long)pc.RetStatus;
    }

    /// <summary>Runs a procedure in a new scope; fills each Arg.Target with the parameter it bound to.</summary>
    Ctx Call(Proc p, List<Arg> args)
    {
        var pc = new Ctx(true); int pos = 0;
        foreach (var a in args)
        {
            var d = a.Name != null
                ? p.Params.Find(x => x.Name == a.Name) ?? throw new SqlErr(8145, $"{a.Name} is not a parameter for procedure {p.Name}.")
                : pos < p.Params.Count ? p.Params[pos] : throw new SqlErr(8144, $"Procedure or function {p.Name} has too many arguments specified.");
            pos++; a.Target = d.Name;
            pc.Vars[d.Name] = new Var(d.Type, Coerce(a.V, d.Type));
        }
        foreach (var d in p.Params.Where(d => !pc.Vars.ContainsKey(d.Name)))
            pc.Vars[d.Name] = d.Default != null ? new Var(d.Type, Coerce(Eval(d.Default, pc), d.Type))
                : throw new SqlErr(201, $"Procedure or function '{p.Name}' expects parameter '{d.Name}', which was not supplied.");
        bool saved = noCount; // SET options made in a procedure end with it
        try { Exec(p.Body, pc); } finally { noCount = saved; }
        return pc;
    }

    /// <summary>CREATE|ALTER PROC[EDURE] name [(] @p type [= default] [OUTPUT], ... [)] [WITH ...] AS body</summary>
    void DefineProc(List<Tok> t)
    {
        int i = 2; string name = t[i++].Name;
        while (i + 1 < t.Count && t[i].Sym(".")) { name = t[i + 1].Name; i += 2; }
        int asAt = TopIndex(t, i, t.Count, x => x.Is("as"));
        if (asAt < 0) throw new SqlErr(102, "Incorrect syntax: CREATE PROCEDURE without AS.");
        var head = t.GetRange(i, asAt - i);
        int with = TopIndex(head, 0, head.Count, x => x.Is("with"));
        if (with >= 0) head = head.GetRange(0, with);
        if (head.Count > 0 && head[0].Sym("(") && Match(head, 0) == head.Count - 1) head = head.GetRange(1, head.Count - 2);
        var ps = new List<PDef>();
        foreach (var d0 in Split(head, 0, head.Count))
        {
            bool isOut = d0.Any(x => x.L is "output" or "out");
            var d = d0.Where(x => x.L is not ("output" or "out" or "readonly")).ToList();
            int eq = d.FindIndex(x => x.Sym("="));
            ps.Add(new PDef(d[0].L, Text(d.GetRange(1, (eq < 0 ? d.Count : eq) - 1).Where(x => !x.Is("as"))),
                eq < 0 ? null : d.GetRange(eq + 1, d.Count - eq - 1), isOut));
        }
        Engine.Procs[name] = new Proc(name, ps, new Parser(t.GetRange(asAt + 1, t.Count - asAt - 1)).All());
    }

    // ---- running SQL on SQLite ----

    SqliteCommand Cmd(string sql, HashSet<string> used, Ctx c)
    {
        var cmd = Db.CreateCommand(); cmd.CommandText = sql;
        foreach (var n in used)
            cmd.Parameters.AddWithValue(n, GetVar(c, new Tok(K.Var, n)).V ?? DBNull.Value);
        return cmd;
    }

    object Eval(List<Tok> e, Ctx c)
    {
        if (e.Count == 0) throw new SqlErr(102, "Incorrect syntax: missing expression.");
        var (sql, used) = Translate([Tok.W("SELECT"), .. e], c);
        using var cmd = Cmd(sql, used, c);
        var v = cmd.ExecuteScalar();
        return v is DBNull ? null : v;
    }

    bool Cond(List<Tok> e, Ctx c) =>
        Convert.ToInt64(Eval([Tok.W("CASE"), Tok.W("WHEN"), .. e, Tok.W("THEN"), new(K.Num, "1"), Tok.W("ELSE"), new(K.Num, "0"), Tok.W("END")], c)) == 1;

    Rs Query(List<Tok> t, Ctx c)
    {
        var (sql, used) = Translate(t, c);
        using var cmd = Cmd(sql, used, c);
        using var rd = cmd.ExecuteReader();
        int n = rd.FieldCount;
        var rows = new List<object[]>();
        while (rd.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++) row[i] = rd.IsDBNull(i) ? null : rd.GetValue(i);
            rows.Add(row);
        }
        var cols = new string[n]; var types = new TType[n];
        for (int i = 0; i < n; i++)
        {
            string name = rd.GetName(i), decl;
            try { decl = rd.GetDataTypeName(i); } catch (Exception) { decl = null; }
            // SQL Server leaves expression columns unnamed; SQLite names them by their text
            cols[i] = Regex.IsMatch(name, @"^[A-Za-z_#][\w#$]*$") || sql.Contains("[" + name + "]") || sql.Contains("'" + name + "'") ? name : "";
            types[i] = TypeFor(decl, name, rows.Select(r => r[i]).Where(v => v != null).ToList());
        }
        return new Rs(cols, types, rows);
    }

    /// <summary>Result column type: from the declared column type, else from the values.</summary>
    static TType TypeFor(string decl, string col, List<object> vals)
    {
        string d = Base(decl ?? "");
        TType Text() => new(0xE7, vals.Any(v => v is string s && s.Length > 4000) ? 0xFFFF : 8000);
        TType Bin() => new(0xA5, vals.Any(v => v is byte[] b && b.Length > 8000) ? 0xFFFF : 8000);
        TType Int() => new(0x26, vals.Any(v => v is long l && (l > int.MaxValue || l < int.MinValue)) ? 8 : 4);
        switch (d)
        {
            case "int": return Int();
            case "bigint": return new(0x26, 8);
            case "smallint": return new(0x26, 2);
            case "tinyint": return new(0x26, 1);
            case "bit": return new(0x68, 1);
            case "float": return new(0x6D, 8);
            case "datetime" or "smalldatetime" or "date" or "datetime2": return new(0x6F, 8);
            case "uniqueidentifier": return new(0x24, 16);
            case "varbinary" or "binary" or "image" or "timestamp" or "rowversion": return Bin();
            case "decimal" or "numeric" or "money" or "smallmoney":
                var full = Engine.Cols.GetValueOrDefault(col) ?? "";
                var m = Regex.Match(full, @"\(\s*\d+\s*,\s*(\d+)\s*\)");
                int scale = d.EndsWith("money") ? 4 : m.Success ? int.Parse(m.Groups[1].Value)
                    : vals.Select(v => Str(v).Split('.') is var p && p.Length > 1 ? Math.Min(p[1].Length, 10) : 0).DefaultIfEmpty(0).Max();
                return new(0x6A, 17, 38, (byte)scale);
        }
        if (d.Contains("char") || d is "ntext" or "xml" or "sysname") return Text();
        // no usable declared type (expression, or SQLite's INTEGER/REAL/TEXT/BLOB): decide from the values
        if (vals.Count == 0) return new(0xE7, 8000);
        if (vals.Any(v => v is string)) return vals.All(v => v is string s && Regex.IsMatch(s, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d+)?$")) ? new(0x6F, 8) : Text();
        if (vals.Any(v => v is byte[])) return Bin();
        return vals.Any(v => v is double) ? new(0x6D, 8) : Int();
    }
}
