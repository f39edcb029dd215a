// Rewrites the T-SQL this program sends into SQLite's dialect (queries, DML and the DDL of the
// create script). Only the constructs listed in the project's notes are handled.
using System.Text;

namespace SqlServer;

static class Translator
{
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

    static int Match(List<Token> t, int open)
    {
        int d = 0;
        for (int i = open; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")")) { d--; if (d == 0) return i; }
        }
        return t.Count - 1;
    }

    static Token W(string s) => new(Tk.Word, s);
    static Token Op(string s) => new(Tk.Op, s);
    static Token Raw(string s) => new(Tk.Raw, s);

    public static string Join(IEnumerable<Token> t)
    {
        var sb = new StringBuilder();
        foreach (var x in t) { if (sb.Length > 0) sb.Append(' '); sb.Append(x.Emit()); }
        return sb.ToString();
    }

    /// <summary>Catalog views the statement reads (the session fills their temp tables first).</summary>
    public static List<Token> Query(List<Token> src, HashSet<string> catalogs)
    {
        var t = new List<Token>(src);
        Catalogs(t, catalogs);
        StripDbo(t);
        Hints(t);
        if (t.Count > 0 && t[0].Is("MERGE")) t = Merge(t);
        ForXmlPath(t);
        Top(t);
        Functions(t);
        Casts(t);
        Concat(t);
        CompoundParens(t);
        ColumnComparisons(t);
        return t;
    }

    /// <summary>"a.x = b.y" between two columns compares without case, as SQL Server's CI collation does
    /// (a column of a subquery over LOWER() or a compound SELECT has lost the NOCASE of its table).</summary>
    static void ColumnComparisons(List<Token> t)
    {
        for (int i = 1; i + 1 < t.Count; i++)
        {
            if (t[i].Kind != Tk.Op || t[i].Text is not ("=" or "<>" or "!=" or "<" or ">" or "<=" or ">=")) continue;
            if (!t[i - 1].IsName || (i >= 2 && t[i - 2].IsOp(".") && (i < 3 || !t[i - 3].IsName))) continue;
            if (!t[i + 1].IsName || t[i + 1].Is("NULL") || t[i + 1].Is("SELECT")) continue;
            int end = i + 1;
            if (end + 2 < t.Count && t[end + 1].IsOp(".") && t[end + 2].IsName) end += 2;
            if (end + 1 < t.Count && (t[end + 1].IsOp("(") || t[end + 1].IsOp(".") || t[end + 1].Is("COLLATE"))) continue;
            t.Insert(end + 1, Raw("COLLATE NOCASE"));
        }
    }

    static void Catalogs(List<Token> t, HashSet<string> used)
    {
        for (int i = 0; i < t.Count; i++)
        {
            int start = i, j = i;
            // optional "master ." or "master . ." or "master . dbo ." prefix
            if (t[j].IsName && t[j].Text.Equals("master", StringComparison.OrdinalIgnoreCase) && j + 1 < t.Count && t[j + 1].IsOp("."))
            {
                j += 2;
                if (j < t.Count && t[j].IsOp(".")) j++;
                else if (j + 1 < t.Count && t[j].IsName && t[j].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[j + 1].IsOp(".")) j += 2;
            }
            if (j >= t.Count || !t[j].IsName) continue;
            string a = t[j].Text.ToLowerInvariant();
            string b = j + 2 < t.Count && t[j + 1].IsOp(".") && t[j + 2].IsName ? t[j + 2].Text.ToLowerInvariant() : null;
            string cat = null; int end = j;
            if (a == "sys" && b != null)
            {
                end = j + 2;
                // sys.objects is read from the same table catalog as sys.tables, whereas in SQL
                // Server sys.objects also lists views, procedures, constraints and other
                // schema-scoped objects.
                cat = b switch { "databases" => "sysdatabases", "master_files" => "master_files", "tables" => "tables", "objects" => "tables", "database_files" => "sysfiles", _ => null };
            }
            else if (a == "information_schema" && b == "tables") { end = j + 2; cat = "information_schema_tables"; }
            else if (a == "sysdatabases" || a == "sysfiles" || a == "sysobjects")
            {
                if (j > 0 && t[j - 1].IsOp(".") && start == j) continue; // column or alias-qualified name
                cat = a == "sysobjects" ? "tables" : a;
            }
            if (cat == null) continue;
            used.Add(cat);
            t.RemoveRange(start, end - start + 1);
            t.Insert(start, Raw("temp.__" + cat));
        }
    }

    static void StripDbo(List<Token> t)
    {
        for (int i = 0; i + 1 < t.Count; i++)
            if (t[i].IsName && t[i].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[i + 1].IsOp(".")
                && (i == 0 || !t[i - 1].IsOp(".")))
            {
                t.RemoveRange(i, 2); i--;
            }
    }

    static void Hints(List<Token> t)
    {
        for (int i = 0; i + 2 < t.Count; i++)
            if (t[i].Is("WITH") && t[i + 1].IsOp("(") && t[i + 2].Kind == Tk.Word &&
                t[i + 2].Upper is "NOLOCK" or "READUNCOMMITTED" or "ROWLOCK" or "UPDLOCK" or "HOLDLOCK" or "TABLOCK" or "TABLOCKX" or "READPAST")
            {
                int e = Match(t, i + 1);
                t.RemoveRange(i, e - i + 1); i--;
            }
    }

    /// <summary>MERGE INTO t [a] USING (q) b ON (c) WHEN MATCHED THEN UPDATE SET ... → UPDATE t AS a SET ... FROM (q) AS b WHERE c</summary>
    static List<Token> Merge(List<Token> t)
    {
        // Only the WHEN MATCHED THEN UPDATE form is rewritten, and everything after the first SET
        // becomes the SET list, whereas SQL Server's MERGE also takes WHEN NOT MATCHED ... INSERT
        // and DELETE actions.
        int i = 1;
        if (t[i].Is("INTO")) i++;
        var target = t[i++];
        Token alias = null;
        if (t[i].IsName && !t[i].Is("USING")) alias = t[i++];
        if (t[i].Is("AS")) i++;
        if (!t[i].Is("USING")) throw new TsqlException(102, "Incorrect syntax near 'MERGE'.");
        i++;
        int srcStart = i, srcEnd;
        if (t[i].IsOp("(")) srcEnd = Match(t, i); else srcEnd = i;
        var source = t.GetRange(srcStart, srcEnd - srcStart + 1);
        i = srcEnd + 1;
        if (t[i].Is("AS")) i++;
        Token srcAlias = t[i].Is("ON") ? null : t[i++];
        if (!t[i].Is("ON")) throw new TsqlException(102, "Incorrect syntax near 'ON'.");
        i++;
        int onStart = i;
        while (i < t.Count && !t[i].Is("WHEN")) i++;
        var cond = t.GetRange(onStart, i - onStart);
        // WHEN MATCHED THEN UPDATE SET ...
        while (i < t.Count && !t[i].Is("SET")) i++;
        var sets = t.GetRange(i + 1, t.Count - i - 1);
        var r = new List<Token> { W("UPDATE"), target };
        if (alias != null) { r.Add(W("AS")); r.Add(alias); }
        r.Add(W("SET")); r.AddRange(sets);
        r.Add(W("FROM")); r.AddRange(source);
        if (srcAlias != null) { r.Add(W("AS")); r.Add(srcAlias); }
        r.Add(W("WHERE")); r.AddRange(cond);
        return r;
    }

    /// <summary>(SELECT expr FROM ... FOR XML PATH('')) → (SELECT group_concat(v,'') FROM (SELECT expr AS v FROM ...))</summary>
    static void ForXmlPath(List<Token> t)
    {
        for (int i = 0; i + 2 < t.Count; i++)
        {
            if (!(t[i].Is("FOR") && t[i + 1].Is("XML") && t[i + 2].Is("PATH"))) continue;
            int pOpen = i + 3, pClose = Match(t, pOpen);
            // the enclosing "(" of the subquery
            int d = 0, open = -1;
            for (int k = i - 1; k >= 0; k--)
            {
                if (t[k].IsOp(")")) d++;
                else if (t[k].IsOp("(")) { if (d == 0) { open = k; break; } d--; }
            }
            if (open < 0) continue;
            var inner = t.GetRange(open + 1, i - open - 1);
            // alias the first select expression: before the top-level FROM
            int dd = 0, from = -1;
            for (int k = 0; k < inner.Count; k++)
            {
                if (inner[k].IsOp("(")) dd++; else if (inner[k].IsOp(")")) dd--;
                else if (dd == 0 && inner[k].Is("FROM")) { from = k; break; }
            }
            if (from < 0) continue;
            inner.Insert(from, Raw("AS __v"));
            var repl = new List<Token> { Raw("SELECT group_concat(__v, '') FROM (") };
            repl.AddRange(inner);
            repl.Add(Op(")"));
            t.RemoveRange(open + 1, pClose - open);
            t.InsertRange(open + 1, repl);
            i = open;
        }
    }

    static void Top(List<Token> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (!t[i].Is("SELECT")) continue;
            int j = i + 1;
            if (j < t.Count && (t[j].Is("DISTINCT") || t[j].Is("ALL"))) j++;
            if (j >= t.Count || !t[j].Is("TOP")) continue;
            List<Token> n;
            int after;
            if (t[j + 1].IsOp("(")) { int e = Match(t, j + 1); n = t.GetRange(j + 1, e - j); after = e + 1; }
            else { n = new List<Token> { t[j + 1] }; after = j + 2; }
            // TOP ... PERCENT is refused with error 102 here, whereas SQL Server accepts it and
            // returns that share of the rows.
            if (after < t.Count && t[after].Is("PERCENT")) throw new TsqlException(102, "Incorrect syntax near 'PERCENT'.");
            // end of this SELECT: the ")" closing its level, or the end of the statement
            int d = 0, end = t.Count;
            for (int k = after; k < t.Count; k++)
            {
                if (t[k].IsOp("(")) d++;
                else if (t[k].IsOp(")")) { if (d == 0) { end = k; break; } d--; }
            }
            t.Insert(end, W("LIMIT"));
            t.InsertRange(end + 1, n);
            t.RemoveRange(j, after - j);
        }
    }

    static List<List<Token>> Args(List<Token> t, int open, int close)
    {
        var args = new List<List<Token>>();
        var cur = new List<Token>();
        int d = 0;
        for (int k = open + 1; k < close; k++)
        {
            if (t[k].IsOp("(")) d++; else if (t[k].IsOp(")")) d--;
            if (d == 0 && t[k].IsOp(",")) { args.Add(cur); cur = new List<Token>(); continue; }
            cur.Add(t[k]);
        }
        if (cur.Count > 0 || args.Count > 0) args.Add(cur);
        return args;
    }

    static void Functions(List<Token> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            var x = t[i];
            if (x.Kind == Tk.Param && x.Text.StartsWith("@@"))
            {
                // Only these five @@ functions are known, and any other one raises error 137,
                // whereas SQL Server also has others such as @@ERROR and @@IDENTITY. @@ROWCOUNT
                // maps to SQLite's changes(), which counts only rows changed by INSERT, UPDATE or
                // DELETE, whereas SQL Server also counts the rows a SELECT returned.
                string v = x.Text.ToUpperInvariant() switch
                {
                    "@@VERSION" => "sqlserver_version()", "@@SPID" => "sqlserver_spid()", "@@ROWCOUNT" => "changes()",
"@@SERVERNAME" => "sqlserver_servername()", "@@TRANCOUNT" => "sqlserver_trancount()",
                    _ => throw new TsqlException(137, $"Must declare the scalar variable \"{x.Text}\".")
                };
                t[i] = Raw(v);
                continue;
            }
            if (x.Kind != Tk.Word || i + 1 >= t.Count || !t[i + 1].IsOp("("))
            {
                if (x.Is("CURRENT_TIMESTAMP")) t[i] = Raw("getdate()");
                continue;
            }
            switch (x.Upper)
            {
                case "ISNULL": t[i] = W("ifnull"); break;
                case "SYSDATETIME": t[i] = W("getdate"); break;
                case "SUBSTRING": t[i] = W("substr"); break;
                case "LEN": t[i] = W("sqlserver_len"); break;
                case "LOWER": case "UPPER":
                    // the result keeps SQL Server's case-insensitive comparison when it is compared with a column later
                    t.Insert(Match(t, i + 1) + 1, Raw("COLLATE NOCASE"));
                    break;
            }
        }
    }

    static void Casts(List<Token> t)
    {
        for (int i = 0; i + 1 < t.Count; i++)
        {
            if (!(t[i].Is("CAST") && t[i + 1].IsOp("("))) continue;
            int close = Match(t, i + 1);
            int d = 0, asAt = -1;
            for (int k = i + 2; k < close; k++)
            {
                if (t[k].IsOp("(")) d++; else if (t[k].IsOp(")")) d--;
                else if (d == 0 && t[k].Is("AS")) asAt = k;
            }
            if (asAt < 0) continue;
            string type = t[asAt + 1].Text.ToLowerInvariant();
            var expr = t.GetRange(i + 2, asAt - i - 2);
            List<Token> repl;
            switch (type)
            {
                case "date":
                    repl = new List<Token> { W("date"), Op("(") }; repl.AddRange(expr); repl.Add(Op(")"));
                    // a 'yyyyMMdd' literal compared with it
                    if (close + 2 < t.Count && t[close + 1].Kind == Tk.Op && t[close + 1].Text is "=" or "<" or ">" or "<=" or ">=" or "<>"
                        && t[close + 2].Kind == Tk.Str && t[close + 2].Text.Length == 8 && t[close + 2].Text.All(char.IsDigit))
                    {
                        var s = t[close + 2].Text;
                        t[close + 2] = new Token(Tk.Str, s[..4] + "-" + s[4..6] + "-" + s[6..]);
                    }
                    break;
                case "datetime": case "datetime2": case "smalldatetime":
                    repl = new List<Token> { W("strftime"), Op("("), new Token(Tk.Str, "%Y-%m-%d %H:%M:%f"), Op(",") }; repl.AddRange(expr); repl.Add(Op(")"));
                    break;
                default:
                    // A type not listed here becomes TEXT, whereas SQL Server rejects a CAST to an
                    // unknown type.
                    string st = type switch
                    {
                        "int" or "bigint" or "smallint" or "tinyint" or "bit" => "INTEGER",
                        "float" or "real" => "REAL",
                        "decimal" or "numeric" or "money" => "NUMERIC",
                        "varbinary" or "binary" or "image" => "BLOB",
                        _ => "TEXT"
                    };
                    repl = new List<Token> { W("CAST"), Op("(") }; repl.AddRange(expr); repl.Add(W("AS")); repl.Add(W(st)); repl.Add(Op(")"));
                    break;
            }
            t.RemoveRange(i, close - i + 1);
            t.InsertRange(i, repl);
        }
    }

    /// <summary>String "+" → "||" where one side is a string literal.</summary>
    static void Concat(List<Token> t)
    {
        for (int i = 1; i + 1 < t.Count; i++)
        {
            if (!t[i].IsOp("+")) continue;
            // "+" becomes "||" only next to a string literal or in a chain that already holds one,
            // whereas SQL Server concatenates any two string-typed operands, such as two varchar
            // columns.
            if (t[i - 1].Kind == Tk.Str || t[i + 1].Kind == Tk.Str || (i >= 2 && t[i - 2].IsOp("||")) || (i + 2 < t.Count && t[i + 2].IsOp("+") && i + 3 < t.Count && t[i + 3].Kind == Tk.Str))
                t[i] = Op("||");
        }
    }

    static bool IsSetOp(Token x) => x.Is("UNION") || x.Is("EXCEPT") || x.Is("INTERSECT") || x.Is("ALL");

    /// <summary>SQLite takes no parentheses around the parts of a UNION/EXCEPT: "(SELECT ...)" there becomes "SELECT * FROM (SELECT ...)".</summary>
    static void CompoundParens(List<Token> t)
    {
        for (int i = 0; i + 1 < t.Count; i++)
        {
            if (!t[i].IsOp("(") || !(t[i + 1].Is("SELECT") || t[i + 1].IsOp("("))) continue;
            int close = Match(t, i);
            bool before = i > 0 && IsSetOp(t[i - 1]);
            bool after = close + 1 < t.Count && IsSetOp(t[close + 1]);
            if (!before && !after) continue;
            t.InsertRange(i, new[] { W("SELECT"), Op("*"), W("FROM") });
            i += 3;
        }
    }

    // ---------------- DDL ----------------

    public sealed class TableDdl
    {
        public string Sql;
        public List<string> IdentityColumns = new();
        public string Table;
    }

    static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

    static readonly HashSet<string> TextTypes = new(StringComparer.OrdinalIgnoreCase) { "nvarchar", "varchar", "nchar", "char", "text", "ntext", "sysname", "xml", "uniqueidentifier" };

    /// <summary>CREATE TABLE in SQL Server form → SQLite, with declared types kept (max as -1),
    /// case-insensitive text columns, IDENTITY columns noted (filled by a trigger).</summary>
    public static TableDdl CreateTable(List<Token> src)
    {
        var t = new List<Token>(src);
        StripDbo(t);
        int i = 2;
        string table = t[i].Text; i++;
        if (!t[i].IsOp("(")) throw new TsqlException(102, $"Incorrect syntax near '{t[i].Text}'.");
        int close = Match(t, i);
        var items = Args(t, i, close);
        var res = new TableDdl { Table = table };
        var defs = new List<string>();
        foreach (var item in items)
        {
            if (item.Count == 0) continue;
            if (item[0].Is("CONSTRAINT") || item[0].Is("PRIMARY") || item[0].Is("UNIQUE") || item[0].Is("FOREIGN") || item[0].Is("CHECK"))
            {
                defs.Add(Constraint(item));
                continue;
            }
            defs.Add(ColumnDef(item, res.IdentityColumns));
        }
        res.Sql = "CREATE TABLE " + Q(table) + " (\n  " + string.Join(",\n  ", defs) + "\n)";
        return res;
    }

    static string Constraint(List<Token> item)
    {
        var sb = new StringBuilder();
        for (int k = 0; k < item.Count; k++)
        {
            var x = item[k];
            if (x.Is("CLUSTERED") || x.Is("NONCLUSTERED") || x.Is("ASC")) continue;
            if (x.Is("DESC")) { sb.Append(" DESC"); continue; }
            if (x.Is("WITH") && k + 1 < item.Count && item[k + 1].IsOp("(")) { k = Match(item, k + 1); continue; }
            if (x.Is("ON") && k + 1 < item.Count && (item[k + 1].Is("PRIMARY") || item[k + 1].Text.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase))) { k++; continue; }
            if (x.Is("NOCHECK") || x.Is("NOT") && k + 2 < item.Count && item[k + 1].Is("FOR") && item[k + 2].Is("REPLICATION")) { if (x.Is("NOT")) k += 2; continue; }
            if (sb.Length > 0) sb.Append(' ');
            sb.Append(x.Emit());
        }
        return sb.ToString();
    }

    static string ColumnDef(List<Token> item, List<string> identities)
    {
        string name = item[0].Text;
        int k = 1;
        string type = item[k].Text.ToLowerInvariant(); k++;
        string size = "";
        if (k < item.Count && item[k].IsOp("("))
        {
            int e = Match(item, k);
            var parts = new List<string>();
            for (int m = k + 1; m < e; m++) if (!item[m].IsOp(",")) parts.Add(item[m].Text.Equals("max", StringComparison.OrdinalIgnoreCase) ? "-1" : item[m].Text);
            size = "(" + string.Join(",", parts) + ")";
            k = e + 1;
        }
        var sb = new StringBuilder(Q(name) + " " + type + size);
        bool identity = false, notNull = false;
        string rest = "";
        for (; k < item.Count; k++)
        {
            var x = item[k];
            if (x.Is("IDENTITY")) { identity = true; if (k + 1 < item.Count && item[k + 1].IsOp("(")) k = Match(item, k + 1); continue; }
            if (x.Is("NOT") && k + 1 < item.Count && item[k + 1].Is("NULL")) { notNull = true; k++; continue; }
            if (x.Is("NOT") && k + 2 < item.Count && item[k + 1].Is("FOR")) { k += 2; continue; }
            if (x.Is("NULL")) continue;
            if (x.Is("ROWGUIDCOL") || x.Is("CLUSTERED") || x.Is("NONCLUSTERED") || x.Is("SPARSE")) continue;
            // A declared COLLATE is dropped and text columns always get NOCASE, whereas SQL Server
            // keeps the column's own collation, such as a case-sensitive one.
            if (x.Is("COLLATE")) { k++; continue; }
            if (x.Is("CONSTRAINT")) { k++; continue; }
            if (x.Is("DEFAULT"))
            {
                k++;
                List<Token> expr;
                if (item[k].IsOp("(")) { int e = Match(item, k); expr = item.GetRange(k, e - k + 1); k = e; }
                else expr = new List<Token> { item[k] };
                rest += " DEFAULT (" + DefaultExpr(expr) + ")";
                continue;
            }
            if (x.Is("PRIMARY") && k + 1 < item.Count && item[k + 1].Is("KEY")) { rest += " PRIMARY KEY"; k++; continue; }
            if (x.Is("UNIQUE")) { rest += " UNIQUE"; continue; }
            if (x.Is("FOREIGN") && k + 1 < item.Count && item[k + 1].Is("KEY")) { k++; continue; }
            if (x.Is("REFERENCES"))
            {
                rest += " REFERENCES " + item[k + 1].Emit(); k++;
                if (k + 1 < item.Count && item[k + 1].IsOp("(")) { int e = Match(item, k + 1); rest += " " + Join(item.GetRange(k + 1, e - k)); k = e; }
                continue;
            }
            if (x.Is("ON") && k + 1 < item.Count && (item[k + 1].Is("DELETE") || item[k + 1].Is("UPDATE")))
            {
                rest += " ON " + item[k + 1].Text + " " + item[k + 2].Text;
                k += 2;
                if (item[k].Is("SET") || item[k].Is("NO")) { rest += " " + item[k + 1].Text; k++; }
                continue;
            }
            if (x.Is("CHECK") && k + 1 < item.Count && item[k + 1].IsOp("(")) { int e = Match(item, k + 1); rest += " CHECK " + Join(Query(item.GetRange(k + 1, e - k), new())); k = e; continue; }
            rest += " " + x.Emit();
        }
        if (identity) identities.Add(name);
        if (notNull && !identity) sb.Append(" NOT NULL");
        sb.Append(rest);
        if (TextTypes.Contains(type)) sb.Append(" COLLATE NOCASE");
        else if (type is "datetime" or "datetime2" or "smalldatetime" or "date") sb.Append(" COLLATE SQLDATETIME");
        return sb.ToString();
    }

    static string DefaultExpr(List<Token> expr)
    {
        var q = Query(expr, new HashSet<string>());
        for (int i = 0; i + 1 < q.Count; i++)
        {
            if (q[i].Kind == Tk.Word && q[i + 1].IsOp("("))
            {
                // NEWSEQUENTIALID maps to the same newid() as NEWID, whereas SQL Server's
                // NEWSEQUENTIALID yields GUIDs that increase on that machine.
                if (q[i].Upper is "NEWID" or "NEWSEQUENTIALID") q[i] = Raw("newid()");
                else if (q[i].Upper is "GETDATE" or "SYSDATETIME" or "GETUTCDATE")
                    q[i] = Raw(q[i].Upper == "GETUTCDATE" ? "strftime('%Y-%m-%d %H:%M:%f','now')" : "strftime('%Y-%m-%d %H:%M:%f','now','localtime')");
                else continue;
                if (q[i + 2].IsOp(")")) q.RemoveRange(i + 1, 2);
            }
            else if (q[i].Kind == Tk.Raw && q[i].Text == "getdate()") q[i] = Raw("strftime('%Y-%m-%d %H:%M:%f','now','localtime')");
        }
        return Join(q);
    }

    /// <summary>Column definitions of "ALTER TABLE t ADD a int NULL, b bit NULL".</summary>
    public static List<string> AddColumns(List<Token> items, List<string> identities)
    {
        var res = new List<string>();
        var cur = new List<Token>();
        int d = 0;
        foreach (var x in items)
        {
            if (x.IsOp("(")) d++; else if (x.IsOp(")")) d--;
            if (d == 0 && x.IsOp(",")) { res.Add(ColumnDef(cur, identities)); cur = new List<Token>(); continue; }
            cur.Add(x);
        }
        if (cur.Count > 0) res.Add(ColumnDef(cur, identities));
        return res;
    }

    /// <summary>CREATE [UNIQUE] [NON]CLUSTERED INDEX n ON t (c ASC, ...) [INCLUDE ...] [WITH ...] [ON [PRIMARY]].
    /// A unique index without filter gets two triggers: SQL Server counts NULLs as equal in a unique
    /// index, SQLite's lets any number through, so a row whose key holds a NULL is refused with the
    /// index's own error when a row with the same key (IS) exists.</summary>
    public static List<string> CreateIndex(List<Token> src)
    {
        var t = new List<Token>(src);
        StripDbo(t);
        var sb = new StringBuilder("CREATE ");
        int i = 1;
        bool unique = t[i].Is("UNIQUE");
        if (unique) { sb.Append("UNIQUE "); i++; }
        if (t[i].Is("CLUSTERED") || t[i].Is("NONCLUSTERED")) i++;
        i++; // INDEX
        string name = t[i].Text, table = t[i + 2].Text;
        sb.Append("INDEX ").Append(Q(name)); i++;
        sb.Append(" ON ").Append(Q(table)); i += 2;
        int e = Match(t, i);
        var args = Args(t, i, e);
        var cols = args.Select(a => string.Join(" ", a.Where(x => !x.Is("ASC")).Select(x => x.Emit())));
        sb.Append(" (").Append(string.Join(", ", cols)).Append(')');
        var sqls = new List<string>();
        int w = e + 1;
        if (w < t.Count && t[w].Is("WHERE"))
        {
            int end = w + 1;
            while (end < t.Count && !t[end].Is("WITH") && !t[end].Is("ON")) end++;
            sb.Append(" WHERE ").Append(Join(Query(t.GetRange(w + 1, end - w - 1), new())));
        }
        else if (unique)
        {
            var names = args.Select(a => Q(a[0].Text)).ToList();
            string anyNull = string.Join(" OR ", names.Select(c => $"NEW.{c} IS NULL"));
            string same = string.Join(" AND ", names.Select(c => $"{c} IS NEW.{c}"));
            string raise = $"BEGIN SELECT RAISE(ABORT, 'UNIQUE constraint failed: index ''{name.Replace("'", "''")}'''); END";
            sqls.Add($"CREATE TRIGGER {Q("__null_" + name)} BEFORE INSERT ON {Q(table)} WHEN ({anyNull}) AND EXISTS (SELECT 1 FROM {Q(table)} WHERE {same}) {raise}");
            sqls.Add($"CREATE TRIGGER {Q("__null_u_" + name)} BEFORE UPDATE OF {string.Join(", ", names)} ON {Q(table)} WHEN ({anyNull}) AND EXISTS (SELECT 1 FROM {Q(table)} WHERE {same} AND rowid <> OLD.rowid) {raise}");
        }
        sqls.Insert(0, sb.ToString());
        return sqls;
    }
}

sealed class TsqlException : Exception
{
    public int Number;
    public int Class;
    public TsqlException(int number, string message, int cls = 16) : base(message) { Number = number; Class = cls; }
}
