/*
 * Exercises connection tests, message reading and deletion on the server for IMAP and POP3
 * accounts, against the mail server that the shared DovecotFixture runs. Each test takes a fresh
 * user from the fixture, so no test sees another's messages. Each test builds an inbox folder with
 * Inbox. Results are checked both through the reader's events and by counting the user's message
 * files on the server.
 */
using System.Collections.Generic;
using System.Threading;
using DraleZo;
using SoldeDex;
using Xunit;

namespace TalsaNix.Tests
{
    // Reading, testing and cleaning incoming-mail accounts against dovecot on loopback ports.
    public class MailAccountTests : IClassFixture<DovecotFixture>
    {
        readonly DovecotFixture _server;

        public MailAccountTests(DovecotFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// The port follows the account type, so one helper serves both protocols; the password
        /// defaults to the fixture's shared one.
        /// </summary>
        C_Folder Inbox(C_Email.AccountType type, string user, string password = DovecotFixture.Password)
        {
            C_Account account = new C_Account();
            account.ServerTypeIncoming = type;
            account.ServerIncoming = "127.0.0.1";
            account.PortIncoming = type == C_Email.AccountType.IMAP ? _server.ImapPort : _server.Pop3Port;
            account.LoginName = user;
            account.Password = password;
            return new C_Folder(account, null, 0, 0, "inbox", "inbox", '/');
        }

        static string Message(int n)
        {
            // The Date minute is 0 followed by n, so n must stay a single digit for a valid
            // header; n = 1 gives 10:01:00.
            return "From: Sender <sender@example.test>\nTo: list@example.test\nSubject: Message " + n +
                   "\nMessage-ID: <m" + n + "@example.test>\nDate: Fri, 18 Dec 2026 10:0" + n + ":00 +0000\nContent-Type: text/plain; charset=utf-8\n\nBody of message " + n + "\n";
        }

        [Theory]
        [InlineData(C_Email.AccountType.IMAP)]
        [InlineData(C_Email.AccountType.POP3)]
        public void TestConnection_TellsGoodLoginFromBadPassword(C_Email.AccountType type)
        {
            string user = _server.AddUser();

            Assert.Equal(C_EmailRead.TConnectionStatus.ConnectionOk, C_EmailRead.TestConnection(Inbox(type, user).Account, false));
            // The same user with a wrong password must give NotAuthenticated, which is a different
            // result from a failed connection.
            Assert.Equal(C_EmailRead.TConnectionStatus.NotAuthenticated, C_EmailRead.TestConnection(Inbox(type, user, "wrong").Account, false));
        }

        // The reader gets every header, asks for the bodies, and the read messages are then deleted on
        // the server, as the program's incoming-mail reader does.
        [Theory]
        [InlineData(C_Email.AccountType.IMAP)]
        [InlineData(C_Email.AccountType.POP3)]
        public void ReadEmailAccounts_ReadsHeadersAndBodies_AndReadMailIsDeletedOnServer(C_Email.AccountType type)
        {
            string user = _server.AddUser(Message(1), Message(2), Message(3));
            C_Folder inbox = Inbox(type, user);
            List<string> subjects = new List<string>();
            List<string> uids = new List<string>();
            List<string> bodies = new List<string>();
            ManualResetEvent done = new ManualResetEvent(false);

            C_EmailRead reader = new C_EmailRead(true);
            // Each header adds its subject and UID, and setting ProcessMessageBody asks for that
            // message's body, so OnMessageData has bodies to report.
            reader.OnHeaderData += arg =>
            {
                subjects.Add(arg.Args.Email.Mime.Subject);
                uids.Add(arg.Args.MessageUid);
                arg.ProcessMessageBody = true;
            };
            reader.OnMessageData += arg => bodies.Add(arg.Args.Email.Mime.BodyText.Trim());
            // Every UID seen in the headers is handed back as the list to download, so all three
            // bodies are requested.
            reader.OnFolderHeads += (C_Folder folder, ref List<string> download) => download = new List<string>(uids);
            // The test waits on this signal, for up to 30 seconds, before it reads the lists
            // filled by the other handlers.
            reader.OnFolderFinish += (C_Folder folder, ref List<string> download) => done.Set();
            reader.ReadEmailAccounts(new List<C_Folder> { inbox });

            Assert.True(done.WaitOne(30000));
            Assert.Equal(new[] { "Message 1", "Message 2", "Message 3" }, subjects.ToArray());
            Assert.Equal(new[] { "Body of message 1", "Body of message 2", "Body of message 3" }, bodies.ToArray());

            C_Email email = new C_Email();
            // IMAP deletes one UID per call, while POP3 takes the whole list in one call. Either
            // way the fixture must then find no files in new or cur.
            if (type == C_Email.AccountType.IMAP)
                uids.ForEach(uid => email.DeleteMessageIMAP(inbox, true, uid, true));
            else
                email.DeleteMessagesPOP3(inbox, uids);
            Assert.Equal(0, _server.MessageCount(user));
        }
    }
}
