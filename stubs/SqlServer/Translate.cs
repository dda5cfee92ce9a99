// Stand-in for SQL Server, used because SQL Server can't be had on this machine.
// T-SQL statement -> SQLite SQL text (token rewriting; subset listed in Program.cs).
using System.Text;
using static SqlServerStub.Sql;

namespace SqlServerStub;

sealed partial class Session
{
    /// <summary>Translates a statement; returns the SQL and the (lower-case) variables it uses.</summary>
    (string, HashSet<string>) Translate(List<Tok> t, Ctx c)
    {
        var used = new HashSet<string>();
        return (Tr(t, 0, t.Count, c, used), used);
    }

    /// <summary>Translates tokens [a,b) of one parenthesis level; nested parentheses recurse.</summary>
    string Tr(List<Tok> t, int a, int b, Ctx c, HashSet<string> used)
    {
        var sb = new StringBuilder(); string limit = null;
        var concat = ConcatPlus(t, a, b, c);
        for (int i = a; i < b; i++)
        {
            var x = t[i]; string l = x.L, o = x.T;
            bool call = i + 1 < b && t[i + 1].Sym("(");
            if (x.Sym("("))
            {
                int m = Match(t, i);
                if (m == i + 2 && Hints.Contains(t[i + 1].L)) { i = m; continue; } // (NOLOCK)
                o = "(" + Tr(t, i + 1, m, c, used) + ")"; i = m;
            }
            else if (x.K == K.Word)
            {
                if (l is "dbo" or "[dbo]" && i + 1 < b && t[i + 1].Sym(".")) { i++; continue; }
                if (l == "with" && call && i + 2 < b && Hints.Contains(t[i + 2].L)) { i = Match(t, i + 1); continue; }
                if (l == "top" && i > a && t[i - 1].L is "select" or "distinct")
                {
                    if (call) { int m = Match(t, i + 1); limit = Tr(t, i + 2, m, c, used); i = m; }
                    else limit = t[++i].T;
                    // TOP n PERCENT is refused here, while SQL Server accepts it and returns that
                    // percentage of the result rows.
                    if (i + 1 < b && t[i + 1].Is("percent")) throw new SqlErr(50000, "TOP ... PERCENT is not supported by this stand-in.");
                    continue;
                }
                if (l == "current_timestamp") o = Now;
                else if (call && Func(t, i, c, used) is string f) { o = f; i = Match(t, i + 1); }
                else if (call) o = l switch
                {
                    "isnull" => "ifnull", "substring" => "substr", "scope_identity" => "last_insert_rowid",
                    "left" => "tsql_left", "right" => "tsql_right", _ => o
                };
            }
            else if (x.K == K.Var)
            {
                // @@ERROR is always 0 and @@SPID always 51 here, unlike SQL Server, where @@ERROR
                // is the error number of the previous statement and @@SPID is the id of the
                // current session.
                o = l switch
                {
                    "@@identity" => "last_insert_rowid()", "@@rowcount" => rowCount.ToString(), "@@trancount" => TranCount.ToString(),
                    "@@error" => "0", "@@spid" => "51", "@@version" => "'Microsoft SQL Server (stand-in)'", _ => null
                };
                if (o == null) { o = l; used.Add(l); }
            }
            else if (concat.Contains(i)) o = "||";
            sb.Append(o).Append(' ');
        }
        if (limit != null) sb.Append("LIMIT ").Append(limit);
        return sb.ToString();
    }

    /// <summary>Functions whose call is rewritten as a whole (name at i, '(' at i+1); null if none.</summary>
    string Func(List<Tok> t, int i, Ctx c, HashSet<string> used)
    {
        int m = Match(t, i + 1);
        var args = Ranges(t, i + 2, m);
        string A(int k) => Tr(t, args[k].S, args[k].E, c, used);
        switch (t[i].L)
        {
            case "getdate" or "sysdatetime": return Now;
            case "getutcdate" or "sysutcdatetime": return "strftime('%Y-%m-%d %H:%M:%f','now')";
            case "newid": return NewId;
            case "freetext" when args.Count == 2: return FreeText(A(0), Sql.Str(Eval(t.GetRange(args[1].S, args[1].E - args[1].S), c)));
            case "convert" when args.Count >= 2: return Cast(A(1), t.GetRange(args[0].S, args[0].E - args[0].S));
            case "cast":
                int asAt = TopIndex(t, i + 2, m, x => x.Is("as"));
                if (asAt < 0) throw new SqlErr(102, "Incorrect syntax near CAST.");
                return Cast(Tr(t, i + 2, asAt, c, used), t.GetRange(asAt + 1, m - asAt - 1));
            case "dateadd" or "datediff" or "datepart" when args.Count > 1 && args[0].E == args[0].S + 1:
                return $"{t[i].L}('{t[args[0].S].Name}'," + string.Join(",", args.Skip(1).Select(r => Tr(t, r.S, r.E, c, used))) + ")";
        }
        return null;
    }

    /// <summary>CAST/CONVERT target type -> SQLite expression.</summary>
    static string Cast(string e, List<Tok> type)
    {
        string ty = type[0].L;
        var nums = type.Where(x => x.K == K.Num).Select(x => int.Parse(x.T)).ToList();
        // A character type with no length keeps the whole text here, while SQL Server's CAST and
        // CONVERT give such a type a length of 30 and cut longer values.
        if (IsStrType(ty)) return nums.Count > 0 ? $"substr(CAST({e} AS TEXT),1,{nums[0]})" : $"CAST({e} AS TEXT)";
        return ty switch
        {
            "int" or "bigint" or "smallint" or "tinyint" => $"CAST({e} AS INTEGER)",
            "bit" => $"(CAST({e} AS REAL) <> 0)",
            "decimal" or "numeric" => nums.Count > 1 ? $"round(CAST({e} AS REAL),{nums[1]})" : $"CAST({e} AS REAL)",
            "money" or "smallmoney" => $"round(CAST({e} AS REAL),4)",
            "float" or "real" => $"CAST({e} AS REAL)",
            "datetime" or "smalldatetime" or "datetime2" => $"strftime('%Y-%m-%d %H:%M:%f',{e})",
            "date" => $"strftime('%Y-%m-%d 00:00:00.000',{e})",
            "varbinary" or "binary" or "image" => $"CAST({e} AS BLOB)",
            _ => $"CAST({e} AS TEXT)"
        };
    }

    /// <summary>
    /// Which '+' in [a,b) (depth 0) are string concatenation: within a run of operands (split at commas,
    /// comparisons and keywords), all '+' become '||' if any '+' there has a string-typed neighbour.
    /// </summary>
    HashSet<int> ConcatPlus(List<Tok> t, int a, int b, Ctx c)
    {
        var res = new HashSet<int>(); var run = new List<int>(); bool str = false;
        void Flush() { if (str) res.UnionWith(run); run.Clear(); str = false; }
        for (int i = a; i < b; i++)
        {
            var x = t[i];
            if (x.Sym("(")) { i = Match(t, i); continue; }
            if (x.Sym("+"))
            {
                run.Add(i);
                str |= i > a && Stringy(t, i - 1, c, true) || i + 1 < b && Stringy(t, i + 1, c, false);
            }
            else if (x.K == K.Sym && x.T is "," or "=" or "<" or ">" or "<>" or "<=" or ">=" or "!=" || x.K == K.Word && Bounds.Contains(x.L)) Flush();
        }
        Flush();
        return res;
    }

    bool Stringy(List<Tok> t, int k, Ctx c, bool left)
    {
        var x = t[k];
        switch (x.K)
        {
            case K.Str: return true;
            case K.Var: return c.Vars.TryGetValue(x.L, out var v) && v.IsStr;
            case K.Word:
                if (!left && k + 1 < t.Count && t[k + 1].Sym("(")) return StrFunc(t, k, c);
                return Engine.Cols.TryGetValue(x.Name, out var ty) && IsStrType(ty);
            default:
                if (!left || !x.Sym(")")) return false;
                int o = MatchBack(t, k);
                return o > 0 && t[o - 1].K == K.Word && StrFunc(t, o - 1, c);
        }
    }

    bool StrFunc(List<Tok> t, int k, Ctx c)
    {
        switch (t[k].L)
        {
            case "left" or "right" or "substring" or "ltrim" or "rtrim" or "upper" or "lower" or "replace" or "char" or "nchar"
                or "space" or "replicate" or "str" or "newid" or "reverse": return true;
            case "convert": return k + 2 < t.Count && IsStrType(t[k + 2].L);
            case "cast":
                int asAt = TopIndex(t, k + 2, Match(t, k + 1), x => x.Is("as"));
                return asAt > 0 && IsStrType(t[asAt + 1].L);
            case "isnull" or "coalesce": return k + 2 < t.Count && Stringy(t, k + 2, c, false);
            default: return false;
        }
    }

    /// <summary>
    /// CREATE TABLE: IDENTITY column -> INTEGER PRIMARY KEY AUTOINCREMENT (its separate PRIMARY KEY constraint is
    /// dropped, another one becomes UNIQUE), char columns get COLLATE NOCASE, (max) sizes, CLUSTERED, COLLATE x
    /// and anything after the column list (ON [PRIMARY] ...) are dropped, DEFAULT f() is parenthesised.
    /// </summary>
    static List<Tok> CreateTable(List<Tok> t)
    {
        int open = t.FindIndex(x => x.Sym("(")), close = Match(t, open);
        var cols = new List<List<Tok>>(); var cons = new List<List<Tok>>(); string idCol = null;
        foreach (var it in Split(t, open + 1, close))
        {
            if (it[0].L is "constraint" or "primary" or "unique" or "foreign" or "check" or "index")
            { cons.Add(it.Where(x => x.L is not ("clustered" or "nonclustered")).ToList()); continue; }
            var col = new List<Tok>(); bool ident = false;
            for (int k = 0; k < it.Count; k++)
            {
                var x = it[k];
                bool call = k + 1 < it.Count && it[k + 1].Sym("(");
                if (x.Is("identity")) { ident = true; if (call) k = Match(it, k + 1); continue; }
                if (x.L is "clustered" or "nonclustered" or "rowguidcol") continue;
                // The named collation is dropped, and character columns get NOCASE below, so a
                // column that SQL Server would compare case-sensitively is compared without regard
                // to case here.
                if (x.Is("collate")) { k++; continue; }
                if (x.Sym("(") && k + 2 < it.Count && it[k + 1].Is("max") && it[k + 2].Sym(")")) { k += 2; continue; }
                if (x.Is("default") && k + 2 < it.Count && it[k + 1].K == K.Word && it[k + 2].Sym("("))
                {
                    int e = Match(it, k + 2);
                    col.AddRange([x, Tok.S("("), .. it.GetRange(k + 1, e - k), Tok.S(")")]); k = e; continue;
                }
                col.Add(x);
            }
            if (ident) { idCol = col[0].Name; col = [col[0], Tok.W("INTEGER"), Tok.W("PRIMARY"), Tok.W("KEY"), Tok.W("AUTOINCREMENT")]; }
            else if (col.Count > 1 && IsStrType(col[1].L)) col.AddRange([Tok.W("COLLATE"), Tok.W("NOCASE")]);
            cols.Add(col);
        }
        if (idCol != null)
            for (int k = cons.Count - 1; k >= 0; k--)
            {
                int pk = cons[k].FindIndex(x => x.Is("primary"));
                if (pk < 0) continue;
                var keyCols = cons[k].Skip(pk).Where(x => x.K == K.Word && x.L is not ("primary" or "key" or "asc" or "desc")).ToList();
                if (keyCols.Count == 1 && keyCols[0].Name.Equals(idCol, StringComparison.OrdinalIgnoreCase)) cons.RemoveAt(k);
                else { cons[k][pk] = Tok.W("UNIQUE"); cons[k].RemoveAt(pk + 1); }
            }
        var r = t.GetRange(0, open + 1);
        foreach (var item in cols.Concat(cons)) { if (r.Count > open + 1) r.Add(Tok.S(",")); r.AddRange(item); }
        r.Add(Tok.S(")"));
        return r;
    }

    /// <summary>CREATE [UNIQUE] [NON]CLUSTERED INDEX n ON t (cols): drops CLUSTERED and INCLUDE/WITH/ON options.</summary>
    static List<Tok> CreateIndex(List<Tok> t)
    {
        int open = t.FindIndex(x => x.Sym("("));
        // Everything after the column list is dropped, a WHERE filter included, so a filtered
        // unique index here constrains every row, while SQL Server's applies only to the rows that
        // meet the filter.
        return t.Take(Match(t, open) + 1).Where(x => x.L is not ("clustered" or "nonclustered")).ToList();
    }
}
