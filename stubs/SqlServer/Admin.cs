// Server-level statements (CREATE/DROP/ALTER DATABASE, BACKUP, RESTORE, DBCC), the DDL of tables and
// indexes, the catalog views, and SQL Server's error numbers for SQLite's errors.
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer;

sealed partial class Session
{
    static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

    /// <summary>The string after "KEYWORD =" (e.g. FILENAME = N'...'), all occurrences.</summary>
    static List<string> Values(List<Token> st, string key)
    {
        var l = new List<string>();
        for (int i = 0; i + 2 < st.Count; i++)
            if (st[i].Is(key) && st[i + 1].IsOp("=") && st[i + 2].Kind == Tk.Str) l.Add(st[i + 2].Text);
        return l;
    }

    static bool Has(List<Token> st, params string[] words)
    {
        for (int i = 0; i + words.Length <= st.Count; i++)
        {
            bool ok = true;
            for (int k = 0; k < words.Length && ok; k++) ok = st[i + k].Is(words[k]);
            if (ok) return true;
        }
        return false;
    }

    static bool Used(string realName, Session except) =>
        Server.Sessions.Any(s => s != except && string.Equals(s.CurrentDb, realName, StringComparison.OrdinalIgnoreCase));

    void CreateDatabase(List<Token> st, TokenWriter w)
    {
        string name = st[2].Text;
        lock (Server.DbLock)
        {
            if (Server.FindDatabase(name, out var real) != null)
                throw new TsqlException(1801, $"Database '{real}' already exists. Choose a different database name.");
            if (name.IndexOfAny(new[] { '/', '\\', '\0', ':' }) >= 0 || name.Trim() == "")
                throw new TsqlException(5105, $"A file activation error occurred. The physical file name '{name}' may be incorrect.");
            var path = Server.PathFor(name);
            var logical = Values(st, "NAME").FirstOrDefault() ?? name;
            if (Has(st, "FOR", "ATTACH"))
            {
                var file = Values(st, "FILENAME").FirstOrDefault();
                var src = file == null ? null : Server.MapPath(file);
                if (src == null || !File.Exists(src))
                    throw new TsqlException(5120, $"Unable to open the physical file \"{file}\". Operating system error 2: \"2(The system cannot find the file specified.)\".");
                using var from = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = src, Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString());
                from.Open();
                using var to = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false }.ToString());
                to.Open();
                from.BackupDatabase(to);
                return;
            }
            Server.CreateDatabaseFile(path, logical);
        }
    }

    void DropDatabase(List<Token> st)
    {
        for (int i = 2; i < st.Count; i++)
        {
            if (st[i].IsOp(",")) continue;
            string name = st[i].Text;
            lock (Server.DbLock)
            {
                var path = Server.FindDatabase(name, out var real);
                if (path == null || real.Equals("master", StringComparison.OrdinalIgnoreCase))
                    throw new TsqlException(3701, $"Cannot drop the database '{name}', because it does not exist or you do not have permission.", 11);
                if (Used(real, null))
                    throw new TsqlException(3702, $"Cannot drop database \"{real}\" because it is currently in use.");
                Server.DeleteDatabaseFiles(path);
            }
        }
    }

    void AlterDatabase(List<Token> st)
    {
        string name = st[2].Text;
        lock (Server.DbLock)
        {
            if (Server.FindDatabase(name, out var real) == null)
                throw new TsqlException(5011, $"User does not have permission to alter database '{name}', the database does not exist, or the database is not in a state that allows access checks.", 14);
            // Only SINGLE_USER is acted on, and no user mode is kept afterwards. SQL Server
            // applies the other ALTER DATABASE options; here they are accepted and change nothing.
            if (Has(st, "SINGLE_USER") && Has(st, "ROLLBACK", "IMMEDIATE"))
            {
                // other connections to the database are ended, as SQL Server does
                foreach (var s in Server.Sessions)
                    if (s != this && string.Equals(s.CurrentDb, real, StringComparison.OrdinalIgnoreCase)) s.Kill();
            }
            else if (Has(st, "SINGLE_USER") && Used(real, this))
                throw new TsqlException(5064, $"Changes to the state or options of database '{real}' cannot be made at this time. The database is in single-user mode, and a user is currently connected to it.");
        }
    }

    void Backup(List<Token> st, TokenWriter w)
    {
        // Any BACKUP other than BACKUP DATABASE, such as BACKUP LOG, fails here with error 4208
        // whatever the database's settings. SQL Server accepts BACKUP LOG when the recovery model
        // is FULL or BULK_LOGGED.
        if (!st[1].Is("DATABASE"))
            throw new TsqlException(4208, "The statement BACKUP LOG is not allowed while the recovery model is SIMPLE. Use BACKUP DATABASE or change the recovery model using ALTER DATABASE.");
        string name = st[2].Text;
        var disk = Values(st, "DISK").FirstOrDefault();
        lock (Server.DbLock)
        {
            var path = Server.FindDatabase(name, out var real);
            if (path == null)
                throw new MultiError(new TsqlException(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly."),
                    new TsqlException(3013, "BACKUP DATABASE is terminating abnormally."));
            var target = Server.MapPath(disk);
            var dir = Path.GetDirectoryName(target);
            if (string.IsNullOrEmpty(disk) || !Directory.Exists(dir))
                throw new MultiError(new TsqlException(3201, $"Cannot open backup device '{disk}'. Operating system error 3(The system cannot find the path specified.)."),
                    new TsqlException(3013, "BACKUP DATABASE is terminating abnormally."));
            var tmp = target + ".tmp";
            if (File.Exists(tmp)) File.Delete(tmp);
            using (var from = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString()))
            using (var to = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = tmp, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false }.ToString()))
            {
                from.Open(); to.Open();
                from.BackupDatabase(to);
                using var cmd = to.CreateCommand();
                cmd.CommandText = "PRAGMA journal_mode=DELETE; CREATE TABLE IF NOT EXISTS __dbinfo (logical_name TEXT, database_name TEXT); UPDATE __dbinfo SET database_name = $n; INSERT INTO __dbinfo SELECT $n, $n WHERE NOT EXISTS (SELECT 1 FROM __dbinfo);";
                cmd.Parameters.AddWithValue("$n", real);
                cmd.ExecuteNonQuery();
            }
            File.Move(tmp, target, true);
            // The page count is the backup file's size in 8192-byte units plus one, so a
            // 40,960-byte file gives 6. It is not the number of pages SQL Server would report as
            // read.
            long pages = new FileInfo(target).Length / 8192 + 1;
            w.Message(false, 4035, 1, 0, $"Processed {pages} pages for database '{real}', file '{real}' on file 1.");
            w.Message(false, 3014, 1, 0, $"BACKUP DATABASE successfully processed {pages} pages.");
        }
    }

    /// <summary>Logical name and original database name kept in a backup file.</summary>
    static (string logical, string db) BackupInfo(string file)
    {
        using var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString());
        c.Open();
        using var cmd = c.CreateCommand();
        cmd.CommandText = "SELECT logical_name, database_name FROM __dbinfo LIMIT 1";
        using var r = cmd.ExecuteReader();
        if (!r.Read()) throw new SqliteException("no backup set", 1);
        return (r.GetString(0), r.GetString(1));
    }

    void Restore(List<Token> st, TokenWriter w, byte done)
    {
        var disk = Values(st, "DISK").FirstOrDefault();
        var file = Server.MapPath(disk);
        (string logical, string db) info;
        try
        {
            if (!File.Exists(file)) throw new FileNotFoundException();
            info = BackupInfo(file);
        }
        catch (Exception)
        {
            throw new MultiError(new TsqlException(3201, $"Cannot open backup device '{disk}'. Operating system error 2(The system cannot find the file specified.)."),
                new TsqlException(3013, "RESTORE " + st[1].Upper + " is terminating abnormally."));
        }
        if (st[1].Is("FILELISTONLY"))
        {
            var cols = new List<ColumnInfo>
            {
                new() { Name = "LogicalName", Kind = ColKind.NVarChar, Length = 128 },
                new() { Name = "PhysicalName", Kind = ColKind.NVarChar, Length = 260 },
                new() { Name = "Type", Kind = ColKind.NVarChar, Length = 1 },
                new() { Name = "FileGroupName", Kind = ColKind.NVarChar, Length = 128 },
                new() { Name = "Size", Kind = ColKind.Decimal, Precision = 20, Scale = 0 },
                new() { Name = "FileId", Kind = ColKind.BigInt },
            };
            // FILELISTONLY gives one data-file row with six columns. SQL Server also lists the log
            // file and returns many more columns per row.
            var rows = new List<object[]> { new object[] { info.logical, Server.PathFor(info.db), "D", "PRIMARY", new FileInfo(file).Length, 1L } };
            WriteResult(w, cols, rows, done);
            return;
        }
        // RESTORE forms other than FILELISTONLY and DATABASE, such as HEADERONLY, VERIFYONLY or
        // LOG, throw 3032 in this stub, while SQL Server runs them.
        if (!st[1].Is("DATABASE"))
            throw new TsqlException(3032, "One or more of the options are not supported for this statement in the stand-in.");
        string name = st[2].Text;
        lock (Server.DbLock)
        {
            var path = Server.FindDatabase(name, out var real);
            if (path != null)
            {
                if (!Has(st, "REPLACE") && !string.Equals(real, info.db, StringComparison.OrdinalIgnoreCase))
                    throw new MultiError(new TsqlException(3154, $"The backup set holds a backup of a database other than the existing '{real}' database."),
                        new TsqlException(3013, "RESTORE DATABASE is terminating abnormally."));
                if (Used(real, null))
                    throw new MultiError(new TsqlException(3101, "Exclusive access could not be obtained because the database is in use."),
                        new TsqlException(3013, "RESTORE DATABASE is terminating abnormally."));
                Server.DeleteDatabaseFiles(path);
            }
            else path = Server.PathFor(name);
            using (var from = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString()))
            using (var to = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false }.ToString()))
            {
                from.Open(); to.Open();
                from.BackupDatabase(to);
                using var cmd = to.CreateCommand();
                cmd.CommandText = "PRAGMA journal_mode=WAL;";
                cmd.ExecuteNonQuery();
            }
            long pages = new FileInfo(path).Length / 8192 + 1;
            w.Message(false, 4035, 1, 0, $"Processed {pages} pages for database '{name}', file '{info.logical}' on file 1.");
            w.Message(false, 3014, 1, 0, $"RESTORE DATABASE successfully processed {pages} pages.");
        }
        w.Done(done, TokenWriter.DoneMore, 0, 0);
    }

    void Dbcc(List<Token> st, TokenWriter w)
    {
        // DBCC commands other than SHRINKDATABASE throw 2526 in this stub, though SQL Server runs
        // many others, such as CHECKDB. Any target-percent argument is ignored and the whole file
        // is vacuumed.
        if (!st[1].Is("SHRINKDATABASE")) throw new TsqlException(2526, $"Incorrect DBCC statement. Check the documentation for the correct DBCC syntax and options.");
        var arg = st.Count > 3 ? st[3] : null;
        string name = arg == null || arg.Kind == Tk.Num ? CurrentDb : arg.Text;
        string path;
        lock (Server.DbLock) path = Server.FindDatabase(name, out _);
        if (path == null) throw new TsqlException(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        if (_inTran) throw new TsqlException(3023, "DBCC SHRINKDATABASE cannot run inside a user transaction.");
        using var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadWrite, Pooling = false, DefaultTimeout = 60 }.ToString());
        c.Open();
        RegisterCollations(c);
        using var cmd = c.CreateCommand();
        cmd.CommandText = "PRAGMA wal_checkpoint(TRUNCATE); VACUUM;";
        cmd.ExecuteNonQuery();
        w.Message(false, 2528, 1, 0, "DBCC execution completed. If DBCC printed error messages, contact your system administrator.");
    }

    void Ddl(List<Token> st, string k, string k2)
    {
        EnsureDb();
        var sqls = new List<string>();
        if (k == "CREATE" && k2 == "TABLE")
        {
            var t = Translator.CreateTable(st);
            sqls.Add(t.Sql);
            foreach (var c in t.IdentityColumns)
            {
                string key = (t.Table + "." + c).Replace("'", "''");
                sqls.Add("CREATE TABLE IF NOT EXISTS __identity (name TEXT PRIMARY KEY COLLATE NOCASE, last INTEGER, step INTEGER)");
                sqls.Add($"INSERT OR REPLACE INTO __identity VALUES ('{key}', 0, 1)");
                sqls.Add(IdentityTrigger(t.Table, c));
            }
        }
        else if (k == "CREATE" && (k2 is "INDEX" or "UNIQUE" or "CLUSTERED" or "NONCLUSTERED"))
            sqls.AddRange(Translator.CreateIndex(st));
        else if (k == "CREATE" && k2 == "VIEW")
        {
            int asAt = st.FindIndex(x => x.Is("AS"));
            sqls.Add("CREATE VIEW " + Q(st[2].Text) + " AS " + Translator.Join(Translator.Query(st.GetRange(asAt + 1, st.Count - asAt - 1), new HashSet<string>())));
        }
        else if (k == "DROP" && (k2 is "TABLE" or "VIEW"))
        {
            int i = 2;
            bool ifExists = st.Count > 3 && st[2].Is("IF") && st[3].Is("EXISTS");
            if (ifExists) i = 4;
            for (; i < st.Count; i++)
            {
                if (st[i].IsOp(",") || st[i].IsOp(".") || (i + 1 < st.Count && st[i + 1].IsOp("."))) continue;
                sqls.Add($"DROP {k2} {(ifExists ? "IF EXISTS " : "")}{Q(st[i].Text)}");
                if (k2 == "TABLE") sqls.Add($"DELETE FROM __identity WHERE lower(substr(name, 1, {st[i].Text.Length + 1})) = lower('{st[i].Text.Replace("'", "''")}.')");
            }
        }
        else if (k == "DROP" && k2 == "INDEX")
        {
            // DROP INDEX ix ON t | DROP INDEX t.ix
            string ix = st.Count > 4 && st[3].IsOp(".") ? st[4].Text : st[2].Text;
            sqls.Add("DROP INDEX " + Q(ix));
            sqls.Add("DROP TRIGGER IF EXISTS " + Q("__null_" + ix));
            sqls.Add("DROP TRIGGER IF EXISTS " + Q("__null_u_" + ix));
        }
        else if (k == "ALTER" && k2 == "TABLE")
        {
            string table = st[2].Text;
            int i = 3;
            if (st[i].Is("WITH")) i += 2; // WITH CHECK / NOCHECK
            // Only ADD CONSTRAINT ... UNIQUE, adding columns and DROP COLUMN are handled. SQL
            // Server's other forms, such as ALTER COLUMN, adding keys or checks, or dropping
            // constraints, end in an error here.
            if (st[i].Is("ADD") && st[i + 1].Is("CONSTRAINT") && st.Count > i + 3 && st[i + 3].Is("UNIQUE"))
            {
                var rest = st.GetRange(i + 4, st.Count - i - 4).Where(x => !x.Is("CLUSTERED") && !x.Is("NONCLUSTERED")).ToList();
                var idx = new List<Token> { new(Tk.Word, "CREATE"), new(Tk.Word, "UNIQUE"), new(Tk.Word, "INDEX"), st[i + 2], new(Tk.Word, "ON"), st[2] };
                idx.AddRange(rest);
                sqls.AddRange(Translator.CreateIndex(idx));
            }
            else if (st[i].Is("ADD") && !st[i + 1].Is("CONSTRAINT") && !st[i + 1].Is("PRIMARY") && !st[i + 1].Is("FOREIGN"))
            {
                var ids = new List<string>();
                foreach (var def in Translator.AddColumns(st.GetRange(i + 1, st.Count - i - 1), ids))
                    sqls.Add($"ALTER TABLE {Q(table)} ADD COLUMN {def}");
                // SQL Server can add an IDENTITY column to an existing table, but this stub
                // refuses. It throws before any of the collected statements run, so no column is
                // added.
                if (ids.Count > 0) throw new TsqlException(50000, "Adding an IDENTITY column to an existing table is not supported by the stand-in.");
            }
            else if (st[i].Is("DROP") && st[i + 1].Is("COLUMN"))
            {
                for (int j = i + 2; j < st.Count; j++)
                    if (!st[j].IsOp(",")) sqls.Add($"ALTER TABLE {Q(table)} DROP COLUMN {Q(st[j].Text)}");
            }
            else throw new TsqlException(50000, "This form of ALTER TABLE is not supported by the stand-in (SQLite cannot add or drop constraints of an existing table).");
        }
        else if (k == "TRUNCATE")
            sqls.Add("DELETE FROM " + Q(st[2].Text));
        else throw new TsqlException(156, $"Incorrect syntax near the keyword '{st[0].Text}'.", 15);

        bool own = !_inTran;
        if (own) Exec("BEGIN IMMEDIATE");
        try
        {
            foreach (var s in sqls) Exec(s);
            if (own) Exec("COMMIT");
        }
        catch
        {
            if (own) try { Exec("ROLLBACK"); } catch { }
            throw;
        }
    }

    static string IdentityTrigger(string table, string col)
    {
        string key = (table + "." + col).Replace("'", "''");
        return $"CREATE TRIGGER {Q("__identity_" + table + "_" + col)} AFTER INSERT ON {Q(table)} FOR EACH ROW WHEN NEW.{Q(col)} IS NULL BEGIN "
             + $"UPDATE __identity SET last = last + step WHERE name = '{key}'; "
             + $"UPDATE {Q(table)} SET {Q(col)} = (SELECT last FROM __identity WHERE name = '{key}') WHERE rowid = NEW.rowid; END";
    }

    /// <summary>Fills the temp tables that stand for the catalog views the statement reads.</summary>
    void FillCatalogs(HashSet<string> cats)
    {
        foreach (var cat in cats)
        {
            var sql = new List<string>();
            var ps = new List<(string, object)>();
            switch (cat)
            {
                case "tables":
                    sql.Add("CREATE TEMP TABLE IF NOT EXISTS __tables (name nvarchar(128), object_id int, type nvarchar(2), xtype nvarchar(2), type_desc nvarchar(60))");
                    sql.Add("DELETE FROM temp.__tables");
                    sql.Add("INSERT INTO temp.__tables SELECT name, rowid, 'U', 'U', 'USER_TABLE' FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' AND substr(name, 1, 2) <> '__'");
                    break;
                case "information_schema_tables":
                    sql.Add("CREATE TEMP TABLE IF NOT EXISTS __information_schema_tables (TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128), TABLE_NAME nvarchar(128), TABLE_TYPE nvarchar(10))");
                    sql.Add("DELETE FROM temp.__information_schema_tables");
                    sql.Add("INSERT INTO temp.__information_schema_tables SELECT $db, 'dbo', name, CASE type WHEN 'view' THEN 'VIEW' ELSE 'BASE TABLE' END FROM main.sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite%' AND substr(name, 1, 2) <> '__'");
                    ps.Add(("$db", CurrentDb));
                    break;
                case "sysdatabases":
                case "master_files":
                case "sysfiles":
                {
                    string table = "__" + cat;
                    sql.Add(cat == "sysdatabases"
                        ? "CREATE TEMP TABLE IF NOT EXISTS __sysdatabases (name nvarchar(128), dbid smallint, database_id int, filename nvarchar(260), state_desc nvarchar(60))"
                        : cat == "master_files"
                            ? "CREATE TEMP TABLE IF NOT EXISTS __master_files (database_id int, file_id int, type tinyint, type_desc nvarchar(60), name nvarchar(128), physical_name nvarchar(260))"
                            : "CREATE TEMP TABLE IF NOT EXISTS __sysfiles (fileid smallint, groupid smallint, name nvarchar(128), filename nvarchar(260))");
                    sql.Add($"DELETE FROM temp.{table}");
                    var names = Server.DatabaseNames();
                    names.RemoveAll(n => n.Equals("master", StringComparison.OrdinalIgnoreCase));
                    names.Insert(0, "master");
                    for (int i = 0; i < names.Count; i++)
                    {
                        string n = names[i], p = Server.PathFor(n);
                        // Only master and the user databases are listed, with master as 1 and the
                        // rest numbered from 5 up. SQL Server also lists tempdb, model and msdb,
                        // which hold ids 2 to 4.
                        int id = i == 0 ? 1 : i + 4;
                        if (cat == "sysdatabases")
                            sql.Add($"INSERT INTO temp.__sysdatabases VALUES ($n{i}, {id}, {id}, $p{i}, 'ONLINE')");
                        else if (cat == "master_files")
                            sql.Add($"INSERT INTO temp.__master_files VALUES ({id}, 1, 0, 'ROWS', $n{i}, $p{i})");
                        else if (string.Equals(n, CurrentDb, StringComparison.OrdinalIgnoreCase))
                            sql.Add($"INSERT INTO temp.__sysfiles VALUES (1, 1, $n{i}, $p{i})");
                        ps.Add(($"$n{i}", n)); ps.Add(($"$p{i}", p));
                    }
                    break;
                }
            }
            foreach (var s in sql)
            {
                using var cmd = _conn.CreateCommand();
                cmd.CommandText = s;
                foreach (var (n, v) in ps) if (s.Contains(n + ")") || s.Contains(n + ",") || s.Contains(n + " ")) cmd.Parameters.AddWithValue(n, v);
                cmd.ExecuteNonQuery();
            }
        }
    }

    (int, int, string) MapSqliteError(SqliteException s)
    {
        string m = s.Message;
        var inner = Regex.Match(m, @"SQLite Error \d+: '(.*)'\.?$", RegexOptions.Singleline);
        string msg = inner.Success ? inner.Groups[1].Value : m;
        Match x;
        if ((x = Regex.Match(msg, @"^UNIQUE constraint failed: (?:index '([^']+)'|(.+))$")).Success)
        {
            string index = x.Groups[1].Success && x.Groups[1].Value != "" ? x.Groups[1].Value : null;
            string table = null, origin = "c";
            if (index == null)
            {
                var parts = x.Groups[2].Value.Split(',').Select(p => p.Trim()).ToList();
                table = parts[0].Split('.')[0];
                var cols = parts.Select(p => p.Substring(p.IndexOf('.') + 1)).ToList();
                foreach (var ix in TableMeta.Indexes(_conn, "main", table))
                    if (ix.unique && ix.cols.Count == cols.Count && ix.cols.All(c => cols.Contains(c, StringComparer.OrdinalIgnoreCase)))
                    { index = ix.name; origin = ix.origin; break; }
            }
            else
            {
                using var cmd = _conn.CreateCommand();
                cmd.CommandText = "SELECT tbl_name FROM sqlite_master WHERE type = 'index' AND name = $n";
                cmd.Parameters.AddWithValue("$n", index);
                table = cmd.ExecuteScalar() as string;
            }
            if (origin == "pk")
                return (2627, 14, $"Violation of PRIMARY KEY constraint '{PrimaryKeyName(table)}'. Cannot insert duplicate key in object 'dbo.{table}'.");
            // SQL Server names the violated UNIQUE constraint itself, but this stub always reports
            // UQ_ followed by the table name.
            if (origin == "u")
                return (2627, 14, $"Violation of UNIQUE KEY constraint 'UQ_{table}'. Cannot insert duplicate key in object 'dbo.{table}'.");
            return (2601, 14, $"Cannot insert duplicate key row in object 'dbo.{table}' with unique index '{index}'.");
        }
        if ((x = Regex.Match(msg, @"^no such table: (?:main\.|temp\.)?(.+)$")).Success) return (208, 16, $"Invalid object name '{x.Groups[1].Value}'.");
        if ((x = Regex.Match(msg, @"^no such column: (.+)$")).Success) return (207, 16, $"Invalid column name '{x.Groups[1].Value.Split('.').Last()}'.");
        if ((x = Regex.Match(msg, @"^table ""?(.+?)""? already exists$")).Success) return (2714, 16, $"There is already an object named '{x.Groups[1].Value}' in the database.");
        if ((x = Regex.Match(msg, @"^index (.+) already exists$")).Success) return (1913, 16, $"The operation failed because an index or statistics with name '{x.Groups[1].Value}' already exists.");
        if ((x = Regex.Match(msg, @"^NOT NULL constraint failed: (.+)\.(.+)$")).Success)
            return (515, 16, $"Cannot insert the value NULL into column '{x.Groups[2].Value}', table '{CurrentDb}.dbo.{x.Groups[1].Value}'; column does not allow nulls. INSERT fails.");
        if (msg.StartsWith("FOREIGN KEY constraint failed")) return (547, 16, "The statement conflicted with a FOREIGN KEY constraint. The statement has been terminated.");
        if ((x = Regex.Match(msg, @"near ""(.+?)"": syntax error")).Success) return (102, 15, $"Incorrect syntax near '{x.Groups[1].Value}'.");
        if (msg.Contains("database is locked") || msg.Contains("database table is locked")) return (1222, 16, "Lock request time out period exceeded.");
        return (50000, 16, msg);
    }

    string PrimaryKeyName(string table)
    {
        using var cmd = _conn.CreateCommand();
        cmd.CommandText = "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = $t";
        cmd.Parameters.AddWithValue("$t", table ?? "");
        var sql = cmd.ExecuteScalar() as string ?? "";
        var m = Regex.Match(sql, @"CONSTRAINT\s+""?([^""\s]+)""?\s+PRIMARY\s+KEY", RegexOptions.IgnoreCase);
        return m.Success ? m.Groups[1].Value : "PK_" + table;
    }
}
