// Stand-in for Microsoft SQL Server: a TDS 7.4 endpoint on 127.0.0.1 for the program's
// System.Data.SqlClient (Mono), which hands each statement on to SQLite (one file "<name>.mdf" per
// database in the data folder), rewriting the T-SQL the program sends and answering the
// server-level statements (databases, backup/restore, catalog views) itself.
// Start: dotnet SqlServer.dll --port 14330 --data /path/to/folder
using System.Net;
using System.Net.Sockets;

namespace SqlServer;

static class Program
{
    static int Main(string[] args)
    {
        int port = 14330;
        string data = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--port") port = int.Parse(args[i + 1]);
            else if (args[i] == "--data") data = args[i + 1];
        }
        if (data == null)
        {
            Console.Error.WriteLine("usage: SqlServer --port PORT --data FOLDER");
            return 2;
        }
        Server.DataDir = Path.GetFullPath(data);
        Directory.CreateDirectory(Server.DataDir);
        Directory.CreateDirectory(Path.Combine(Server.DataDir, "Backup"));
        if (Server.FindDatabase("master", out _) == null) Server.CreateDatabaseFile(Server.PathFor("master"), "master");

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {Server.DataDir}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            var session = new Session(client);
            new Thread(session.Run) { IsBackground = true }.Start();
        }
    }
}
