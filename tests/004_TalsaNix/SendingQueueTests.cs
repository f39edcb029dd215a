using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace TalsaNix.Tests
{
    public class SendingQueueTests
    {
        static C_SentMessage Message(DataTable subscribers, int i)
        {
            DataRow row = subscribers.Rows.Add("to" + i + "@example.com");
            var mail = new MailMessage("from@example.com", "to" + i + "@example.com", "Subject " + i, "Body " + i);
            return new C_SentMessage(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), row, C_SentMessage.SentTypeEnum.Test,
                3, i, 3, mail, false, C_SentMessage.TMessageSendMode.None);
        }

        [Fact]
        public void EveryMessageIsReportedOnceWithTheErrorWhenTheServerIsDown()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            var sender = new C_BulkMailSender(new C_SmtpOptions { Host = "127.0.0.1", Port = port, ThreadsCount = 2 });
            var reports = new List<AsyncCompletedEventArgs>();
            sender.OnMessageSent += (s, e) => { lock (reports) reports.Add(e); };
            var subscribers = new DataTable();
            subscribers.Columns.Add("Subs_Email");
            for (int i = 0; i < 3; i++)
            {
                sender.SendAsync(Message(subscribers, i));
            }
            DateTime end = DateTime.Now.AddSeconds(30);
            while (reports.Count < 3 && DateTime.Now < end)
            {
                Application.DoEvents();
            }

            Assert.Equal(3, reports.Count);
            Assert.All(reports, e => Assert.NotNull(e.Error));
            Assert.Equal(3, new HashSet<object>(reports.ConvertAll(e => e.UserState)).Count);
        }
    }
}
