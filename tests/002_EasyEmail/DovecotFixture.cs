using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TalsaNix.Tests
{
    /// <summary>
    /// Debian's dovecot (dovecot-imapd, dovecot-pop3d) on two free loopback ports, with users in a
    /// passwd file and a maildir per user in a temp folder; started for the tests, stopped after.
    /// </summary>
    public sealed class DovecotFixture : IDisposable
    {
        public const string Password = "secret";
        public readonly string Root = Path.Combine(Path.GetTempPath(), "dovecot-" + Guid.NewGuid().ToString("N"));
        public readonly int ImapPort = FreePort();
        public readonly int Pop3Port = FreePort();
        const int UserCount = 8;
        int _usedUsers;

        public DovecotFixture()
        {
            Directory.CreateDirectory(Path.Combine(Root, "run"));
            Directory.CreateDirectory(Path.Combine(Root, "mail"));
            // All users are in the passwd file before dovecot starts: it may not see a change made
            // within the same second as the last one.
            StringBuilder passwd = new StringBuilder();
            for (int i = 1; i <= UserCount; i++)
                passwd.Append("user" + i + ":{PLAIN}" + Password + "\n");
            File.WriteAllText(Path.Combine(Root, "passwd"), passwd.ToString());
            // No failure delay and no auth penalty (an anvil socket nobody may open), so the
            // login fallbacks after a wrong password run at once.
            File.WriteAllText(Conf, string.Join("\n",
                "base_dir = " + Root + "/run",
                "state_dir = " + Root + "/run",
                "log_path = " + Root + "/dovecot.log",
                "protocols = imap pop3",
                "listen = 127.0.0.1",
                "ssl = no",
                "disable_plaintext_auth = no",
                "auth_failure_delay = 0",
                "mail_location = maildir:" + Root + "/mail/%u",
                "pop3_uidl_format = %08Xu%08Xv",
                "passdb {", "  driver = passwd-file", "  args = scheme=PLAIN username_format=%u " + Root + "/passwd", "}",
                "userdb {", "  driver = static", "  args = uid=65534 gid=65534 home=" + Root + "/mail/%u", "}",
                "service imap-login {", "  inet_listener imap {", "    port = " + ImapPort, "  }", "  inet_listener imaps {", "    port = 0", "  }", "}",
                "service anvil {", "  unix_listener anvil-auth-penalty {", "    mode = 0", "  }", "}",
                "service pop3-login {", "  inet_listener pop3 {", "    port = " + Pop3Port, "  }", "  inet_listener pop3s {", "    port = 0", "  }", "}",
                ""));
            Run("dovecot", "-c \"" + Conf + "\"");
            for (int i = 0; i < 50 && !(Listening(ImapPort) && Listening(Pop3Port)); i++)
                Thread.Sleep(100);
        }

        string Conf
        {
            get { return Path.Combine(Root, "dovecot.conf"); }
        }

        /// <summary>
        /// A user of its own for a test, with the given messages in the inbox.
        /// </summary>
        public string AddUser(params string[] messages)
        {
            string user = "user" + Interlocked.Increment(ref _usedUsers);
            string inbox = Path.Combine(Root, "mail", user);
            foreach (string sub in new[] { "cur", "new", "tmp" })
                Directory.CreateDirectory(Path.Combine(inbox, sub));
            for (int i = 0; i < messages.Length; i++)
                File.WriteAllText(Path.Combine(inbox, "new", "10" + i + ".test"), messages[i].Replace("\r\n", "\n").Replace("\n", "\r\n"));
            Run("chown", "-R nobody:nogroup \"" + inbox + "\"");
            return user;
        }

        /// <summary>
        /// Number of messages in the user's inbox on the server.
        /// </summary>
        public int MessageCount(string user)
        {
            string inbox = Path.Combine(Root, "mail", user);
            return Directory.GetFiles(Path.Combine(inbox, "new")).Length + Directory.GetFiles(Path.Combine(inbox, "cur")).Length;
        }

        public void Dispose()
        {
            Run("doveadm", "-c \"" + Conf + "\" stop");
            try { Directory.Delete(Root, true); } catch { }
        }

        static void Run(string file, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false }))
                p.WaitForExit();
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static bool Listening(int port)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
