// The server's state: the data folder (one SQLite file per database, "<name>.mdf"), the open sessions.
using Microsoft.Data.Sqlite;

namespace SqlServer;

static class Server
{
    public static string DataDir = "";
    public static readonly Version Version = new(15, 0, 2000, 5);
    public static string ServerName = "127.0.0.1";
    public static readonly object DbLock = new();
    static readonly List<Session> _sessions = new();
    static int _nextSpid = 51;

    public static string VersionText =>
        $"Microsoft SQL Server 2019 (RTM) - {Version} (X64) \n\tStand-in for SQL Server over SQLite {SqliteVersion}\n";

    static string _sqliteVersion;
    static string SqliteVersion
    {
        get
        {
            if (_sqliteVersion == null)
            {
                using var c = new SqliteConnection("Data Source=:memory:");
                c.Open();
                using var cmd = c.CreateCommand();
                cmd.CommandText = "select sqlite_version()";
                _sqliteVersion = (string)cmd.ExecuteScalar();
            }
            return _sqliteVersion;
        }
    }

    /// <summary>
    /// Spids count up from 51 and are never handed out again, while SQL Server reuses the id of a
    /// closed session.
    /// </summary>
    public static int Register(Session s) { lock (_sessions) { _sessions.Add(s); return _nextSpid++; } }
    public static void Unregister(Session s) { lock (_sessions) _sessions.Remove(s); }
    public static List<Session> Sessions { get { lock (_sessions) return new List<Session>(_sessions); } }

    /// <summary>File of a database (names are case-insensitive), or null when there is none.</summary>
    public static string FindDatabase(string name, out string realName)
    {
        realName = null;
        if (string.IsNullOrEmpty(name) || name.IndexOfAny(new[] { '/', '\\', '\0' }) >= 0) return null;
        foreach (var f in Directory.GetFiles(DataDir, "*.mdf"))
        {
            var n = Path.GetFileNameWithoutExtension(f);
            if (string.Equals(n, name, StringComparison.OrdinalIgnoreCase)) { realName = n; return f; }
        }
        return null;
    }

    public static string PathFor(string name) => Path.Combine(DataDir, name + ".mdf");

    public static List<string> DatabaseNames()
    {
        var l = Directory.GetFiles(DataDir, "*.mdf").Select(Path.GetFileNameWithoutExtension).ToList();
        l.Sort(StringComparer.OrdinalIgnoreCase);
        return l;
    }

    /// <summary>Creates an empty database file with the stand-in's own bookkeeping tables.</summary>
    public static void CreateDatabaseFile(string path, string logicalName)
    {
        using var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false }.ToString());
        c.Open();
        using var cmd = c.CreateCommand();
        cmd.CommandText = "PRAGMA journal_mode=WAL; CREATE TABLE IF NOT EXISTS __identity (name TEXT PRIMARY KEY COLLATE NOCASE, last INTEGER, step INTEGER);"
            + "CREATE TABLE IF NOT EXISTS __dbinfo (logical_name TEXT, database_name TEXT);"
            + "DELETE FROM __dbinfo; INSERT INTO __dbinfo VALUES ($l, $l);";
        cmd.Parameters.AddWithValue("$l", logicalName);
        cmd.ExecuteNonQuery();
    }

    public static void DeleteDatabaseFiles(string path)
    {
        SqliteConnection.ClearAllPools();
        foreach (var p in new[] { path, path + "-wal", path + "-shm", path + "-journal" })
            if (File.Exists(p)) File.Delete(p);
    }

    /// <summary>A path the client names (Windows or Unix form); a relative one is taken under DATA/Backup.</summary>
    public static string MapPath(string p)
    {
        p = (p ?? "").Trim().Replace('\\', '/');
        // A drive letter is dropped, so 'D:\Backup\x.bak' becomes /Backup/x.bak on this machine
        // rather than a path on drive D.
        if (p.Length >= 2 && p[1] == ':') p = p.Substring(2);
        if (!p.StartsWith("/")) p = Path.Combine(DataDir, "Backup", p);
        return p;
    }
}
