// One client connection: login, SQL batches, RPC sp_executesql, transactions, attention; each
// statement runs on the SQLite file of the session's current database.
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer;

sealed partial class Session
{
    readonly TcpClient _client;
    readonly TdsStream _tds;
    public int Spid;
    public volatile string CurrentDb;   // real name of the current database
    string _loginDb = "master", _user = "";
    SqliteConnection _conn;
    bool _inTran;
    long _tranId, _nextTranId = 1;
    bool _fmtOnly, _noBrowse;

    public Session(TcpClient client)
    {
        _client = client;
        _tds = new TdsStream(client.GetStream());
    }

    readonly object _work = new();   // held while a request is processed

    /// <summary>Ends the connection (ALTER DATABASE ... WITH ROLLBACK IMMEDIATE); its database file is closed at once when it is idle.</summary>
    public void Kill()
    {
        CurrentDb = null;
        try { _client.Close(); } catch { }
        if (Monitor.TryEnter(_work, 2000))
        {
            try { _conn?.Dispose(); _conn = null; _inTran = false; }
            finally { Monitor.Exit(_work); }
        }
    }

    public void Run()
    {
        Spid = Server.Register(this);
        try
        {
            while (true)
            {
                var msg = _tds.Read();
                lock (_work)
                {
                if (_conn == null && msg.Type is 0x01 or 0x03 or 0x0E) return; // killed
                if (msg.ResetConnection && msg.Type != 0x06) Reset();
                switch (msg.Type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: if (!Login(msg.Data)) return; break;
                    case 0x01: SqlBatch(msg.Data); break;
                    case 0x03: Rpc(msg.Data); break;
                    case 0x0E: TransactionManager(msg.Data); break;
                    case 0x06:
                    {
                        var w = new TokenWriter();
                        w.Done(0xFD, TokenWriter.DoneAttn, 0, 0);
                        _tds.Write(4, w.ToArray());
                        break;
                    }
                    default: return;
                }
                }
            }
        }
        catch (EndOfStreamException) { }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine($"session {Spid}: {e}"); }
        finally
        {
            Server.Unregister(this);
            lock (_work)
            {
                try { if (_inTran) Exec("ROLLBACK"); } catch { }
                _conn?.Dispose();
                _conn = null;
            }
            try { _client.Close(); } catch { }
        }
    }

    // ---------------- login ----------------

    void PreLogin()
    {
        // options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
        var opts = new (byte tok, byte[] data)[]
        {
            (0, new byte[] { (byte)Server.Version.Major, (byte)Server.Version.Minor, (byte)(Server.Version.Build >> 8), (byte)Server.Version.Build, 0, 0 }),
            (1, new byte[] { 2 }),
            (2, new byte[] { 0 }),
            (3, Array.Empty<byte>()),
            (4, new byte[] { 0 }),
        };
        var ms = new MemoryStream();
        int off = opts.Length * 5 + 1;
        foreach (var o in opts)
        {
            ms.WriteByte(o.tok); ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off);
            ms.WriteByte((byte)(o.data.Length >> 8)); ms.WriteByte((byte)o.data.Length);
            off += o.data.Length;
        }
        ms.WriteByte(0xFF);
        foreach (var o in opts) ms.Write(o.data);
        _tds.Write(4, ms.ToArray());
    }

    static string LoginString(byte[] d, int pos)
    {
        int off = BitConverter.ToUInt16(d, pos), len = BitConverter.ToUInt16(d, pos + 2);
        return len == 0 ? "" : Encoding.Unicode.GetString(d, off, len * 2);
    }

    bool Login(byte[] d)
    {
        // Only the user name and the database are read; the password is never checked, so any
        // login that names an existing database is accepted.
        _user = LoginString(d, 40);
        string db = LoginString(d, 68);
        if (db == "") db = "master";
        var w = new TokenWriter();
        lock (Server.DbLock)
        {
            if (Server.FindDatabase(db, out var real) == null)
            {
                w.Message(true, 4060, 1, 11, $"Cannot open database \"{db}\" requested by the login. The login failed.");
                w.Message(true, 18456, 1, 14, $"Login failed for user '{_user}'.");
                w.Done(0xFD, TokenWriter.DoneError, 0, 0);
                _tds.Write(4, w.ToArray());
                return false;
            }
            Open(real);
        }
        _loginDb = CurrentDb;
        w.EnvChange(1, CurrentDb, "master");
        w.Message(false, 5701, 2, 0, $"Changed database context to '{CurrentDb}'.");
        w.EnvChangeBytes(7, TokenWriter.Collation, Array.Empty<byte>());
        w.EnvChange(2, "us_english", "");
        w.Message(false, 5703, 1, 0, "Changed language setting to us_english.");
        w.LoginAck();
        w.EnvChange(4, "4096", "4096");
        w.Done(0xFD, 0, 0, 0);
        _tds.Write(4, w.ToArray());
        return true;
    }

    /// <summary>RESETCONNECTION: back to the login state (open transaction rolled back, login database, SET options).</summary>
    void Reset()
    {
        if (_inTran) { try { Exec("ROLLBACK"); } catch { } _inTran = false; }
        _fmtOnly = _noBrowse = false;
        if (!string.Equals(CurrentDb, _loginDb, StringComparison.OrdinalIgnoreCase))
        {
            lock (Server.DbLock)
                if (Server.FindDatabase(_loginDb, out var real) != null) Open(real);
        }
    }

    // ---------------- SQLite connection ----------------

    void Open(string realName)
    {
        _conn?.Dispose();
        _conn = null;
        var path = Server.PathFor(realName);
        var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadWrite, Pooling = false, DefaultTimeout = 25 }.ToString());
        c.Open();
        RegisterFunctions(c);
        using (var cmd = c.CreateCommand())
        {
            // a lock held by another connection is waited for 25 s (less than SqlClient's 30 s command timeout)
            cmd.CommandText = "PRAGMA foreign_keys=ON; PRAGMA busy_timeout=25000;";
            cmd.ExecuteNonQuery();
        }
        _conn = c;
        CurrentDb = realName;
    }

    void RegisterFunctions(SqliteConnection c)
    {
        RegisterCollations(c);
        // getdate and getutcdate are registered as non-deterministic and return text, so SQLite
        // calls them for each row and one query can see several times; SQL Server evaluates
        // getdate once per reference in a query and returns a datetime.
        c.CreateFunction("getdate", () => DateTime.Now.ToString(Translator.DateFormat, CultureInfo.InvariantCulture), false);
        c.CreateFunction("getutcdate", () => DateTime.UtcNow.ToString(Translator.DateFormat, CultureInfo.InvariantCulture), false);
        c.CreateFunction("newid", () => Guid.NewGuid().ToString("D").ToUpperInvariant(), false);
        c.CreateFunction("sqlserver_version", () => Server.VersionText, true);
        c.CreateFunction("sqlserver_spid", () => (long)Spid, true);
        c.CreateFunction("sqlserver_servername", () => Server.ServerName, true);
        c.CreateFunction("sqlserver_trancount", () => _inTran ? 1L : 0L, false);
        c.CreateFunction("sqlserver_len", (string s) => s == null ? (long?)null : s.TrimEnd(' ').Length, true);
        c.CreateFunction("lower", (string s) => s?.ToLowerInvariant(), true);
        c.CreateFunction("upper", (string s) => s?.ToUpperInvariant(), true);
        c.CreateFunction("like", (string pattern, string value) => Like(pattern, value, null), true);
        c.CreateFunction("like", (string pattern, string value, string escape) => Like(pattern, value, escape), true);
        c.CreateFunction("serverproperty", (string p) => ServerProperty(p), true);
        c.CreateFunction("charindex", (object[] a) =>
        {
            if (a.Length < 2 || a[0] is DBNull || a[1] is DBNull || a[0] == null || a[1] == null) return (object)DBNull.Value;
            string find = Convert.ToString(a[0], CultureInfo.InvariantCulture), s = Convert.ToString(a[1], CultureInfo.InvariantCulture);
            int start = a.Length > 2 && a[2] is long l && l > 1 ? (int)l - 1 : 0;
            if (start > s.Length) return 0L;
            return (long)(s.IndexOf(find, start, StringComparison.OrdinalIgnoreCase) + 1);
        }, true);
        c.CreateFunction("stuff", (object[] a) =>
        {
            if (a.Length != 4 || a[0] == null || a[0] is DBNull) return (object)DBNull.Value;
            string s = Convert.ToString(a[0], CultureInfo.InvariantCulture);
            int start = (int)Convert.ToInt64(a[1]) - 1, len = (int)Convert.ToInt64(a[2]);
            if (start < 0 || start >= s.Length || len < 0) return DBNull.Value;
            len = Math.Min(len, s.Length - start);
            return s.Substring(0, start) + (a[3] is string r ? r : "") + s.Substring(start + len);
        }, true);
    }

    /// <summary>NOCASE: SQL Server's case-insensitive comparison; SQLDATETIME: datetime text compared as
    /// points in time whatever form it was written in ('yyyy-MM-dd', 'yyyyMMdd', with or without milliseconds).</summary>
    public static void RegisterCollations(SqliteConnection c)
    {
        try { c.CreateCollation("NOCASE", (a, b) => string.Compare(a, b, StringComparison.OrdinalIgnoreCase)); } catch { }
        c.CreateCollation("SQLDATETIME", (a, b) => string.CompareOrdinal(NormalDate(a), NormalDate(b)));
    }

    static string NormalDate(string s)
    {
        s = s.Trim();
        if (s.Length == 8 && s.All(char.IsDigit)) s = s[..4] + "-" + s[4..6] + "-" + s[6..];
        if (s.Length > 10 && s[10] == 'T') s = s[..10] + " " + s[11..];
        return s.Length switch
        {
            10 => s + " 00:00:00.000",
            16 => s + ":00.000",
            19 => s + ".000",
            > 20 when s[19] == '.' => (s + "00").Substring(0, 23),
            _ => s
        };
    }

    static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Regex> LikeCache = new();

    /// <summary>T-SQL LIKE: % _ [set] [^set], case-insensitive for all letters (SQLite's own is ASCII-only).</summary>
    static long? Like(string pattern, string value, string escape)
    {
        if (pattern == null || value == null) return null;
        var rx = LikeCache.GetOrAdd(pattern + "\0" + escape, _ =>
        {
            var sb = new StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char ch = pattern[i];
                if (escape != null && escape.Length == 1 && ch == escape[0] && i + 1 < pattern.Length) { sb.Append(Regex.Escape(pattern[++i].ToString())); continue; }
                if (ch == '%') sb.Append(".*");
                else if (ch == '_') sb.Append('.');
                else if (ch == '[' && pattern.IndexOf(']', i + 1) > i + 1)
                {
                    int e = pattern.IndexOf(']', i + 1);
                    string set = pattern.Substring(i + 1, e - i - 1);
                    bool neg = set.StartsWith("^");
                    if (neg) set = set.Substring(1);
                    sb.Append('[').Append(neg ? "^" : "").Append(set.Replace("\\", "\\\\")).Append(']');
                    i = e;
                }
                else sb.Append(Regex.Escape(ch.ToString()));
            }
            return new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
        });
        return rx.IsMatch(value) ? 1 : 0;
    }

    static object ServerProperty(string p) => (p ?? "").ToLowerInvariant() switch
    {
        "productversion" => Server.Version.ToString(),
        "productlevel" => "RTM",
        "edition" => "Express Edition (64-bit)",
        "engineedition" => 4L,
        "collation" => "SQL_Latin1_General_CP1_CI_AS",
        "servername" => Server.ServerName,
        "machinename" => Environment.MachineName,
        "isintegratedsecurityonly" => 0L,
        _ => DBNull.Value
    };

    void Exec(string sql)
    {
        using var cmd = _conn.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    // ---------------- requests ----------------

    static int SkipAllHeaders(byte[] d)
    {
        if (d.Length < 4) return 0;
        int total = BitConverter.ToInt32(d, 0);
        return total >= 4 && total <= d.Length ? total : 0;
    }

    void SqlBatch(byte[] d)
    {
        int p = SkipAllHeaders(d);
        string sql = Encoding.Unicode.GetString(d, p, d.Length - p);
        var w = new TokenWriter();
        RunBatch(sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), w, false);
        if (!w.FinishLastDone()) w.Done(0xFD, 0, 0, 0);
        _tds.Write(4, w.ToArray());
    }

    void Rpc(byte[] d)
    {
        var r = new Rd(d) { P = SkipAllHeaders(d) };
        var w = new TokenWriter();
        int nameLen = r.U16();
        int procId = -1;
        string procName = null;
        if (nameLen == 0xFFFF) procId = r.U16(); else procName = r.Str(nameLen);
        r.U16(); // option flags
        var args = new List<(string name, object value)>();
        while (r.P < d.Length && d[r.P] != 0x80 && d[r.P] != 0xFF)
        {
            string name = r.Str(r.U8());
            r.U8(); // status
            args.Add((name, r.Value()));
        }
        // Only sp_executesql runs; any other procedure, named or numbered, gets error 2812, no
        // output parameter is ever sent back, and the return status is always 0.
        if (procId == 10 || string.Equals(procName, "sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            string stmt = args.Count > 0 ? args[0].value as string : null;
            var ps = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 2; i < args.Count; i++) ps[args[i].name.StartsWith("@") ? args[i].name : "@" + args[i].name] = args[i].value;
            RunBatch(stmt ?? "", ps, w, true);
        }
        else
        {
            w.Message(true, 2812, 62, 16, $"Could not find stored procedure '{procName ?? procId.ToString()}'.");
        }
        w.ReturnStatus(0);
        w.Done(0xFE, 0, 0xE0, 0);
        _tds.Write(4, w.ToArray());
    }

    void TransactionManager(byte[] d)
    {
        var r = new Rd(d) { P = SkipAllHeaders(d) };
        int type = r.U16();
        var w = new TokenWriter();
        try
        {
            switch (type)
            {
                case 5: Begin(w); break;
                case 7: Commit(w); if (r.P < d.Length) { r.Str(r.U8()); if (r.P < d.Length && (r.U8() & 1) != 0) Begin(w); } break;
                case 8: Rollback(w); if (r.P < d.Length) { r.Str(r.U8()); if (r.P < d.Length && (r.U8() & 1) != 0) Begin(w); } break;
                // Save points and any other request type are refused, and the isolation level that
                // a begin request carries is not read.
                default: throw new TsqlException(50000, "Transaction request not supported.");
            }
            w.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e)
        {
            WriteError(w, e);
            w.Done(0xFD, TokenWriter.DoneError, 0, 0);
        }
        _tds.Write(4, w.ToArray());
    }

    void Begin(TokenWriter w)
    {
        // A nested BEGIN is ignored, and one COMMIT or ROLLBACK ends the whole transaction; SQL
        // Server counts nesting in @@TRANCOUNT, and only the outermost COMMIT commits.
        if (_inTran) return;
        // BEGIN IMMEDIATE takes SQLite's write lock on the whole file at once, so another
        // session's writes wait (up to the 25 s busy timeout) until this transaction ends; SQL
        // Server locks only the rows and tables a transaction touches.
        Exec("BEGIN IMMEDIATE");
        _inTran = true;
        _tranId = _nextTranId++ + ((long)Spid << 32);
        w.EnvChangeBytes(8, BitConverter.GetBytes(_tranId), Array.Empty<byte>());
    }

    void Commit(TokenWriter w)
    {
        if (!_inTran) throw new TsqlException(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        Exec("COMMIT");
        _inTran = false;
        w.EnvChangeBytes(9, Array.Empty<byte>(), BitConverter.GetBytes(_tranId));
    }

    void Rollback(TokenWriter w)
    {
        if (!_inTran) throw new TsqlException(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        Exec("ROLLBACK");
        _inTran = false;
        w.EnvChangeBytes(10, Array.Empty<byte>(), BitConverter.GetBytes(_tranId));
    }

    // ---------------- statements ----------------

    void RunBatch(string sql, Dictionary<string, object> ps, TokenWriter w, bool rpc)
    {
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        List<List<Token>> stmts;
        try { stmts = Lexer.Split(Lexer.Lex(sql)); }
        catch (Exception e) { WriteError(w, e); w.Done(done, TokenWriter.DoneError | TokenWriter.DoneMore, 0, 0); return; }
        foreach (var st in stmts)
        {
            try
            {
                Statement(st, ps, w, done);
            }
            catch (Exception e)
            {
                WriteError(w, e);
                w.Done(done, TokenWriter.DoneError | TokenWriter.DoneMore, 0, 0);
                if (e is TsqlException { Class: >= 20 }) break;
            }
        }
    }

    void WriteError(TokenWriter w, Exception e)
    {
        switch (e)
        {
            case TsqlException t: w.Message(true, t.Number, 1, t.Class, t.Message); break;
            case MultiError m: foreach (var x in m.Errors) w.Message(true, x.Number, 1, x.Class, x.Message); break;
            case SqliteException s:
            {
                var (num, cls, text) = MapSqliteError(s);
                w.Message(true, num, 1, cls, text);
                break;
            }
            default: w.Message(true, 50000, 1, 16, e.Message); break;
        }
    }

    void Statement(List<Token> st, Dictionary<string, object> ps, TokenWriter w, byte done)
    {
        var f = st[0];
        string k = f.Kind == Tk.Word ? f.Upper : "";
        string k2 = st.Count > 1 && st[1].Kind == Tk.Word ? st[1].Upper : "";
        switch (k)
        {
            case "SET": SetOption(st); return;
            case "USE": Use(st[1].Text, w); w.Done(done, TokenWriter.DoneMore, 0, 0); return;
            case "BEGIN" when k2 is "TRAN" or "TRANSACTION" || st.Count == 1: Begin(w); w.Done(done, TokenWriter.DoneMore, 0, 0); return;
            case "COMMIT": Commit(w); w.Done(done, TokenWriter.DoneMore, 0, 0); return;
            case "ROLLBACK": Rollback(w); w.Done(done, TokenWriter.DoneMore, 0, 0); return;
            case "CREATE" when k2 == "DATABASE": CreateDatabase(st, w); w.Done(done, TokenWriter.DoneMore, 0, 0); return;
            case "DROP" when k2 == "DATABASE": DropDatabase(st); w.Done(done, TokenWriter.DoneMore, 0, 0); return;
            case "ALTER" when k2 == "DATABASE": AlterDatabase(st); w.Done(done, TokenWriter.DoneMore, 0, 0); return;
            case "BACKUP": Backup(st, w); w.Done(done, TokenWriter.DoneMore, 0, 0); return;
            case "RESTORE": Restore(st, w, done); return;
            case "DBCC": Dbcc(st, w); w.Done(done, TokenWriter.DoneMore, 0, 0); return;
            case "CREATE": case "DROP": case "ALTER": case "TRUNCATE":
                if (!_fmtOnly) Ddl(st, k, k2);
                w.Done(done, TokenWriter.DoneMore, 0, 0);
                return;
        }
        RunSql(st, ps, w, done, k);
    }

    void SetOption(List<Token> st)
    {
        if (st.Count < 3) return;
        string opt = st[1].Upper;
        bool on = st[^1].Is("ON");
        // Only FMTONLY and NO_BROWSETABLE have an effect; other options such as NOCOUNT,
        // XACT_ABORT or DATEFORMAT are accepted and ignored, so row counts still follow each
        // statement after SET NOCOUNT ON.
        if (opt == "FMTONLY") _fmtOnly = on;
        else if (opt == "NO_BROWSETABLE") _noBrowse = on;
    }

    void Use(string name, TokenWriter w)
    {
        string old = CurrentDb;
        lock (Server.DbLock)
        {
            if (Server.FindDatabase(name, out var real) == null)
                throw new TsqlException(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
            // SQL Server lets a transaction go on across databases; here the open transaction
            // belongs to the current SQLite file, so USE is refused while one is open.
            if (_inTran) throw new TsqlException(3902, "USE is not allowed in an open transaction of the stand-in.");
            Open(real);
        }
        w.EnvChange(1, CurrentDb, old);
        w.Message(false, 5701, 2, 0, $"Changed database context to '{CurrentDb}'.");
    }

    void EnsureDb()
    {
        if (_conn == null || CurrentDb == null || !File.Exists(Server.PathFor(CurrentDb)))
            throw new TsqlException(911, $"Database '{CurrentDb}' does not exist. Make sure that the name is entered correctly.");
    }

    static readonly Regex ParamRx = new(@"^@\w+$");

    void RunSql(List<Token> st, Dictionary<string, object> ps, TokenWriter w, byte done, string kind)
    {
        EnsureDb();
        var cats = new HashSet<string>();
        var tr = Translator.Query(st, cats);
        if (tr.Count > 0 && tr[0].Is("UPDATE") && kind == "MERGE") kind = "UPDATE";
        bool isQuery = kind is "SELECT" or "WITH" or "" ;
        if (_fmtOnly && !isQuery) { w.Done(done, TokenWriter.DoneMore, 0, 0); return; }
        FillCatalogs(cats);
        string sql = Translator.Join(tr);
        using var cmd = _conn.CreateCommand();
        cmd.CommandText = sql;
        var bound = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var t in tr)
        {
            if (t.Kind != Tk.Param || bound.Contains(t.Text)) continue;
            if (!ps.TryGetValue(t.Text, out var v))
                throw new TsqlException(137, $"Must declare the scalar variable \"{t.Text}\".", 15);
            bound.Add(t.Text);
            cmd.Parameters.AddWithValue(t.Text, ToSqlite(v));
        }
        // an ATTENTION packet arriving while the statement runs interrupts it
        using var watch = new Timer(_ =>
        {
            try { if (_client.Available > 0) SQLitePCL.raw.sqlite3_interrupt(_conn.Handle); } catch { }
        }, null, 200, 200);
        using var reader = cmd.ExecuteReader();
        if (reader.FieldCount > 0)
        {
            var cols = Columns(reader);
            var rows = new List<object[]>();
            if (!_fmtOnly)
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++) row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    rows.Add(row);
                }
            for (int i = 0; i < cols.Count; i++)
                if (!cols[i].DeclaredSet)
                {
                    int ci = i;
                    cols[i].Info.Infer(rows.Select(r => r[ci]));
                }
            WriteResult(w, cols.Select(c => c.Info).ToList(), rows, done);
        }
        else
        {
            while (reader.Read()) { }
            reader.Close();
            int n = reader.RecordsAffected;
            // Only INSERT, UPDATE and DELETE, and a MERGE that translates to an UPDATE, report a
            // row count; any other statement that changes rows sends none.
            int cur = kind switch { "INSERT" => 0xC3, "UPDATE" => 0xC5, "DELETE" => 0xC4, _ => 0 };
            w.Done(done, TokenWriter.DoneMore | (cur != 0 ? TokenWriter.DoneCount : 0), cur, Math.Max(n, 0));
        }
    }

    void WriteResult(TokenWriter w, List<ColumnInfo> cols, List<object[]> rows, byte done)
    {
        ColumnInfo.WriteColMetadata(w, cols);
        if (_noBrowse) ColumnInfo.WriteKeyInfo(w, cols);
        foreach (var r in rows) ColumnInfo.WriteRow(w, cols, r);
        w.Done(done, TokenWriter.DoneMore | TokenWriter.DoneCount, 0xC1, rows.Count);
    }

    /// <summary>
    /// A decimal parameter is stored as a double, so digits beyond a double's precision are lost,
    /// unlike SQL Server's exact decimal; a DateTime goes to SQLite as text.
    /// </summary>
    static object ToSqlite(object v) => v switch
    {
        null => DBNull.Value,
        DateTime d => d.ToString(Translator.DateFormat, CultureInfo.InvariantCulture),
        bool b => b ? 1L : 0L,
        Guid g => g.ToString("D"),
        decimal m => (double)m,
        _ => v
    };

    sealed class ResultColumn
    {
        public ColumnInfo Info = new();
        public string BaseTable => Info.BaseTable;
        public bool DeclaredSet;
    }

    static readonly Regex ExpressionName = new(@"[()'*+/,=<>|]|^-?[\d.]+$|^-|^NULL$", RegexOptions.IgnoreCase);

    List<ResultColumn> Columns(SqliteDataReader reader)
    {
        var list = new List<ResultColumn>();
        System.Data.DataTable schema = null;
        try { schema = reader.GetSchemaTable(); } catch { }
        var tableCache = new Dictionary<string, TableMeta>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < reader.FieldCount; i++)
        {
            var rc = new ResultColumn();
            rc.Info.Name = reader.GetName(i);
            // an expression without an alias has no name in SQL Server (SQLite names it by its text)
            if (ExpressionName.IsMatch(rc.Info.Name)) rc.Info.Name = "";
            if (schema != null)
            {
                var row = schema.Rows[i];
                string bt = row["BaseTableName"] as string, bc = row["BaseColumnName"] as string;
                string cat = schema.Columns.Contains("BaseCatalogName") ? row["BaseCatalogName"] as string : null;
                if (!string.IsNullOrEmpty(bt) && !string.IsNullOrEmpty(bc))
                {
                    string key = (cat ?? "main") + "." + bt;
                    if (!tableCache.TryGetValue(key, out var meta)) tableCache[key] = meta = TableMeta.Load(_conn, cat ?? "main", bt);
                    var col = meta?.Find(bc);
                    if (col != null)
                    {
                        rc.DeclaredSet = rc.Info.SetDeclared(col.Type);
                        // A column made a key from a unique index (TableMeta.Load does this when
                        // there is no primary key) is also reported NOT NULL, though SQL Server
                        // allows NULL in a nullable column of a unique index.
                        rc.Info.Nullable = !col.NotNull && !col.Identity && !col.Key;
                        rc.Info.Identity = col.Identity;
                        rc.Info.Key = col.Key;
                        if (!meta.Name.StartsWith("__"))
                        {
                            rc.Info.BaseTable = meta.Name;
                            rc.Info.BaseColumn = col.Name;
                        }
                    }
                }
            }
            list.Add(rc);
        }
        return list;
    }
}

/// <summary>Columns of a table: declared type, NOT NULL, key (primary key, else the first unique index), identity.</summary>
sealed class TableMeta
{
    public string Name;
    public List<Col> Cols = new();
    public sealed class Col { public string Name, Type; public bool NotNull, Key, Identity; }
    public Col Find(string n) => Cols.FirstOrDefault(c => string.Equals(c.Name, n, StringComparison.OrdinalIgnoreCase));

    public static TableMeta Load(SqliteConnection c, string schema, string table)
    {
        var m = new TableMeta { Name = table };
        using (var cmd = c.CreateCommand())
        {
            cmd.CommandText = $"PRAGMA \"{schema}\".table_info(\"{table.Replace("\"", "\"\"")}\")";
            using var r = cmd.ExecuteReader();
            while (r.Read())
                m.Cols.Add(new Col { Name = r.GetString(1), Type = r.IsDBNull(2) ? "" : r.GetString(2), NotNull = r.GetInt64(3) != 0, Key = r.GetInt64(5) > 0 });
        }
        if (m.Cols.Count == 0) return null;
        if (!m.Cols.Any(x => x.Key))
        {
            foreach (var ix in Indexes(c, schema, table))
                if (ix.unique && !ix.partial)
                {
                    foreach (var cn in ix.cols) { var col = m.Find(cn); if (col != null) col.Key = true; }
                    break;
                }
        }
        if (schema == "main")
        {
            try
            {
                using var cmd = c.CreateCommand();
                cmd.CommandText = "SELECT name FROM __identity WHERE lower(substr(name, 1, length($t) + 1)) = lower($t || '.')";
                cmd.Parameters.AddWithValue("$t", table);
                using var r = cmd.ExecuteReader();
                while (r.Read())
                {
                    var col = m.Find(r.GetString(0).Substring(table.Length + 1));
                    if (col != null) col.Identity = true;
                }
            }
            catch (SqliteException) { }
        }
        return m;
    }

    public static List<(string name, bool unique, bool partial, string origin, List<string> cols)> Indexes(SqliteConnection c, string schema, string table)
    {
        var res = new List<(string, bool, bool, string, List<string>)>();
        using (var cmd = c.CreateCommand())
        {
            cmd.CommandText = $"PRAGMA \"{schema}\".index_list(\"{table.Replace("\"", "\"\"")}\")";
            using var r = cmd.ExecuteReader();
            while (r.Read()) res.Add((r.GetString(1), r.GetInt64(2) != 0, r.GetInt64(4) != 0, r.GetString(3), new List<string>()));
        }
        res.Reverse(); // index_list lists the newest first
        foreach (var ix in res)
        {
            using var cmd = c.CreateCommand();
            cmd.CommandText = $"PRAGMA \"{schema}\".index_info(\"{ix.Item1.Replace("\"", "\"\"")}\")";
            using var r = cmd.ExecuteReader();
            while (r.Read()) if (!r.IsDBNull(2)) ix.Item5.Add(r.GetString(2));
        }
        return res;
    }
}

sealed class MultiError : Exception
{
    public List<TsqlException> Errors;
    public MultiError(params TsqlException[] e) : base(e[0].Message) { Errors = e.ToList(); }
}

/// <summary>Reader over a request's bytes, with the parameter values of an RPC.</summary>
sealed class Rd
{
    readonly byte[] _d;
    public int P;
    public Rd(byte[] d) { _d = d; }
    public int U8() => _d[P++];
    public int U16() { int v = BitConverter.ToUInt16(_d, P); P += 2; return v; }
    public int I32() { int v = BitConverter.ToInt32(_d, P); P += 4; return v; }
    public long I64() { long v = BitConverter.ToInt64(_d, P); P += 8; return v; }
    public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(_d, P, b, 0, n); P += n; return b; }
    public string Str(int chars) { var s = Encoding.Unicode.GetString(_d, P, chars * 2); P += chars * 2; return s; }

    byte[] Plp()
    {
        long total = I64();
        if (total == -1) return null;
        var ms = new MemoryStream();
        while (true)
        {
            int n = I32();
            if (n == 0) break;
            ms.Write(_d, P, n); P += n;
        }
        return ms.ToArray();
    }

    static readonly DateTime Epoch1900 = new(1900, 1, 1);

    static object Int(byte[] b) => b.Length switch { 1 => (long)b[0], 2 => (long)BitConverter.ToInt16(b), 4 => (long)BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };

    static DateTime DateTimeOf(byte[] b) => b.Length == 4
        ? Epoch1900.AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
        : Epoch1900.AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10.0 / 3.0));

    static decimal Money(byte[] b) => b.Length == 4 ? BitConverter.ToInt32(b) / 10000m
        : (((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;

    static DateTime Date3(byte[] b, int off) => new DateTime(1, 1, 1).AddDays(b[off] | (b[off + 1] << 8) | (b[off + 2] << 16));

    static TimeSpan Time(byte[] b, int len, int scale)
    {
        long v = 0;
        for (int i = len - 1; i >= 0; i--) v = (v << 8) | b[i];
        for (int i = scale; i < 7; i++) v *= 10;
        return new TimeSpan(v);
    }

    /// <summary>TYPE_INFO + value of one RPC parameter, as a .NET value (null for NULL).</summary>
    public object Value()
    {
        int type = U8();
        switch (type)
        {
            case TdsType.Int1: return (long)U8();
            case TdsType.Int2: return Int(Bytes(2));
            case TdsType.Int4: return Int(Bytes(4));
            case TdsType.Int8: return Int(Bytes(8));
            case TdsType.Bit: return U8() != 0;
            case TdsType.Flt4: return (double)BitConverter.ToSingle(Bytes(4));
            case TdsType.Flt8: return BitConverter.ToDouble(Bytes(8));
            case TdsType.DateTime: return DateTimeOf(Bytes(8));
            case TdsType.DateTim4: return DateTimeOf(Bytes(4));
            case TdsType.Money: return Money(Bytes(8));
            case TdsType.Money4: return Money(Bytes(4));
            case TdsType.IntN: case TdsType.BitN: case TdsType.FltN: case TdsType.MoneyN: case TdsType.DateTimeN: case TdsType.Guid:
            {
                U8();
                int n = U8();
                if (n == 0) return null;
                var b = Bytes(n);
                return type switch
                {
                    TdsType.IntN => Int(b),
                    TdsType.BitN => b[0] != 0,
                    TdsType.FltN => n == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
                    TdsType.MoneyN => Money(b),
                    TdsType.DateTimeN => DateTimeOf(b),
                    _ => new Guid(b)
                };
            }
            case TdsType.DecimalN: case TdsType.NumericN:
            {
                U8(); U8(); int scale = U8();
                int n = U8();
                if (n == 0) return null;
                var b = Bytes(n);
                var mag = new System.Numerics.BigInteger(b.AsSpan(1), isUnsigned: true, isBigEndian: false);
                decimal v = (decimal)mag;
                for (int i = 0; i < scale; i++) v /= 10;
                return b[0] == 0 ? -v : v;
            }
            case TdsType.DateN:
            {
                int n = U8();
                return n == 0 ? null : Date3(Bytes(3), 0);
            }
            case TdsType.TimeN: case TdsType.DateTime2N: case TdsType.DateTimeOffsetN:
            {
                int scale = U8();
                int n = U8();
                if (n == 0) return null;
                var b = Bytes(n);
                int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                var time = Time(b, tl, scale);
                // A time parameter reaches SQLite as the TimeSpan's text, not as a time value.
                if (type == TdsType.TimeN) return time.ToString();
                var dt = Date3(b, tl) + time;
                // TDS sends a datetimeoffset as UTC together with its offset in minutes; adding
                // the offset gives the local wall-clock time, and the offset itself is then
                // dropped, so the parameter arrives as a plain DateTime.
                if (type == TdsType.DateTimeOffsetN) dt = dt.AddMinutes(BitConverter.ToInt16(b, tl + 3));
                return dt;
            }
            case TdsType.NVarChar: case TdsType.NChar: case TdsType.BigVarChar: case TdsType.BigChar:
            {
                int max = U16(); Bytes(5);
                byte[] b;
                if (max == 0xFFFF) b = Plp();
                else { int n = U16(); b = n == 0xFFFF ? null : Bytes(n); }
                if (b == null) return null;
                // The collation bytes skipped above are not used: varchar and char text is read as
                // Latin-1, whatever code page the client's collation names.
                return type is TdsType.NVarChar or TdsType.NChar ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
            }
            case TdsType.BigVarBinary: case TdsType.BigBinary:
            {
                int max = U16();
                if (max == 0xFFFF) return Plp();
                int n = U16();
                return n == 0xFFFF ? null : Bytes(n);
            }
            case TdsType.NText: case TdsType.Text: case TdsType.Image:
            {
                I32();
                if (type != TdsType.Image) Bytes(5);
                int n = I32();
                if (n == -1) return null;
                var b = Bytes(n);
                return type == TdsType.Image ? b : type == TdsType.NText ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
            }
            case TdsType.Xml:
            {
                if (U8() != 0) { Str(U8()); Str(U8()); Str(U16()); }
                var b = Plp();
                return b == null ? null : Encoding.Unicode.GetString(b);
            }
        }
        // sql_variant, user-defined types and table-valued parameters have no case above and end
        // with this error.
        throw new TsqlException(8016, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Data type 0x{type:X2} is unknown.");
    }
}
