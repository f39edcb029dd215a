/*
 * Tests three parts of mail sending: the send scheduler's timer, the bulk sender's error reports
 * when nothing listens on the SMTP port, and the MIME output of an HTML-only message. `Message`
 * builds one numbered message and adds a matching row to the subscriber table the caller passes
 * in. The server-down test waits by pumping the Windows Forms message loop until three reports
 * arrive or 30 seconds pass. The image test runs a Python aiosmtpd server that stores each mail in
 * a maildir, then parses the stored mail with MimeKit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TalsaNix.Tests
{
    public class SendingQueueTests
    {
        /// <summary>
        /// Builds message number i: its recipient, subject and body all carry i, and the GUIDs are
        /// new on each call.
        /// </summary>
        static C_SentMessage Message(DataTable subscribers, int i)
        {
            // The table needs a column before this call, since Rows.Add throws when given more
            // values than there are columns; callers add Subs_Email first. The row is returned and
            // handed to the message.
            DataRow row = subscribers.Rows.Add("to" + i + "@example.com");
            var mail = new MailMessage("from@example.com", "to" + i + "@example.com", "Subject " + i, "Body " + i);
            return new C_SentMessage(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), row, C_SentMessage.SentTypeEnum.Test,
                3, i, 3, mail, false, C_SentMessage.TMessageSendMode.None);
        }

        // The send scheduler's clock: a time already past, set after another, arms nothing.
        [Fact]
        public void ASendTimeAlreadyPastLeavesTheSchedulerIdle()
        {
            // Disposing the scheduler at the end of the block releases its timer.
            using (var scheduler = new C_Scheduler())
            {
                scheduler.ScheduledTime = DateTime.Now.AddMinutes(5);
                scheduler.ScheduledTime = DateTime.Now.AddMinutes(-5);
                scheduler.Enabled = true;
                // The inner timer is read directly, because the scheduler's own Enabled was just
                // set to true and proves nothing about arming.
                Assert.False(scheduler.timerSheduler.Enabled);
            }
        }

        [Fact]
        public void EveryMessageIsReportedOnceWithTheErrorWhenTheServerIsDown()
        {
            // Binding port 0 makes the system pick an unused port. Stopping the listener again
            // leaves that port closed, so every connection the sender tries is refused.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            // Two threads share three messages, so the counts below cover more messages than
            // threads.
            var sender = new C_BulkMailSender(new C_SmtpOptions { Host = "127.0.0.1", Port = port, ThreadsCount = 2 });
            var reports = new List<AsyncCompletedEventArgs>();
            // The lock matters because reports may be raised from the sender's threads, and
            // List<T> does not support concurrent adds.
            sender.OnMessageSent += (s, e) => { lock (reports) reports.Add(e); };
            var subscribers = new DataTable();
            subscribers.Columns.Add("Subs_Email");
            for (int i = 0; i < 3; i++)
            {
                sender.SendAsync(Message(subscribers, i));
            }
            // Waits at most 30 seconds. DoEvents keeps the message loop running in case reports
            // are delivered through it; a timeout falls through to the count check.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (reports.Count < 3 && DateTime.Now < end)
            {
                Application.DoEvents();
            }

            // Exactly three reports, each carrying an exception, and three distinct UserState
            // values. No message was reported twice and none was left out.
            Assert.Equal(3, reports.Count);
            Assert.All(reports, e => Assert.NotNull(e.Error));
            Assert.Equal(3, new HashSet<object>(reports.ConvertAll(e => e.UserState)).Count);
        }

        // A campaign without plain text goes out HTML-only: its linked image must arrive as a related part.
        [Fact]
        public void AnHtmlOnlyMessageKeepsItsLinkedImage()
        {
            // The fixture supplies an unused port for the server to bind.
            int port = ProgramFixture.FreePort();
            string maildir = Path.Combine(Path.GetTempPath(), "talsanix-smtp-" + Guid.NewGuid().ToString("N"));
            // The Mailbox handler writes each received mail as one file under the maildir's "new"
            // subfolder, which is read below.
            Process smtp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox " + maildir) { UseShellExecute = false });
            try
            {
                // Polls up to 100 times at 100 ms, about 10 seconds, until the server accepts
                // connections.
                for (int i = 0; i < 100 && !ProgramFixture.Listening(port); i++) Thread.Sleep(100);
                // Sending is synchronous, so the report is expected to have been set when
                // SendAsync returns. If it was not, report stays null and the error check throws.
                var sender = new C_BulkMailSender(new C_SmtpOptions { Host = "127.0.0.1", Port = port, Asynchronously = false });
                AsyncCompletedEventArgs report = null;
                sender.OnMessageSent += (s, e) => report = e;
                var subscribers = new DataTable();
                subscribers.Columns.Add("Subs_Email");
                C_SentMessage message = Message(subscribers, 0);
                // The HTML refers to the image by "cid:logo". The linked resource carries that
                // same ContentId, which the received part must keep.
                AlternateView html = AlternateView.CreateAlternateViewFromString("<img src=\"cid:logo\">", null, "text/html");
                html.LinkedResources.Add(new LinkedResource(new MemoryStream(new byte[] { 1, 2, 3 }), "image/png") { ContentId = "logo" });
                // Without a body, the alternate view is the only content, which makes the message
                // HTML-only.
                message.MailMessage.Body = null;
                message.MailMessage.AlternateViews.Add(html);
                sender.SendAsync(message);

                Assert.Null(report.Error);
                // Single fails unless exactly one mail was stored.
                string received = File.ReadAllText(Directory.GetFiles(Path.Combine(maildir, "new")).Single());
                // Selects the single MIME leaf part whose media type is "image". Zero or several
                // such parts fail the test.
                var related = MimeKit.MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(received))).BodyParts.OfType<MimeKit.MimePart>().Single(p => p.ContentType.MediaType == "image");
                Assert.Equal("logo", related.ContentId);
            }
            finally
            {
                // The server is killed even when an assertion failed. A maildir that cannot be
                // deleted is ignored.
                smtp.Kill();
                try { Directory.Delete(maildir, true); } catch { }
            }
        }
    }
}
