/*
 * Sending queue of a campaign run: messages handed to SendAsync go out over SMTP with the server,
 * port, SSL, credentials and timeout of the SMTP options (held by a System.Net.Mail SmtpClient),
 * through at most ThreadsCount connections at once (or one by one, synchronously, when the options
 * say so). MimeKit writes each MailMessage and MailKit sends it: Mono's SmtpClient drops the linked
 * images of an HTML-only message. Each
 * message is reported once through OnMessageSent, with the C_SentMessage as user state and the
 * error or cancellation, and is disposed afterwards. Setting Cancel drops the messages still
 * waiting, each reported as cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using System.Threading;
using MailKit.Security;

namespace TalsaNix
{
    public class C_BulkMailSender
    {
        private C_SmtpOptions _smtpOptions;
        private Queue<C_SentMessage> _queue = new Queue<C_SentMessage>();
        private List<SmtpClient> _idleClients = new List<SmtpClient>();
        private int _clientCount;
        private bool _cancel;
        private object _lock = new object();

        public event SendCompletedEventHandler OnMessageSent;

        public C_BulkMailSender(C_SmtpOptions smtpOptions)
        {
            _smtpOptions = smtpOptions;
        }

        /// <summary>
        /// Setting true cancels the messages not yet being sent.
        /// </summary>
        public bool Cancel
        {
            get { return _cancel; }
            set
            {
                _cancel = value;
                if (value)
                {
                    List<C_SentMessage> dropped = new List<C_SentMessage>();
                    lock (_lock)
                    {
                        dropped.AddRange(_queue);
                        _queue.Clear();
                    }
                    foreach (C_SentMessage sentMessage in dropped)
                    {
                        Completed(sentMessage, null, true);
                    }
                }
            }
        }

        public void SendAsync(C_SentMessage sentMessage)
        {
            C_SmtpOptions.SetStandardHeader(_smtpOptions, sentMessage.MailMessage);
            if (!_smtpOptions.Asynchronously)
            {
                Exception error = null;
                using (SmtpClient client = CreateClient())
                {
                    error = Send(client, sentMessage.MailMessage);
                }
                Completed(sentMessage, error, false);
                return;
            }

            SmtpClient idle = null;
            lock (_lock)
            {
                _queue.Enqueue(sentMessage);
                if (_idleClients.Count > 0)
                {
                    idle = _idleClients[_idleClients.Count - 1];
                    _idleClients.RemoveAt(_idleClients.Count - 1);
                }
                else if (_clientCount < _smtpOptions.ThreadsCount)
                {
                    idle = CreateClient();
                    _clientCount++;
                }
            }
            if (idle != null)
            {
                SendNext(idle);
            }
        }

        private SmtpClient CreateClient()
        {
            SmtpClient client = new SmtpClient(_smtpOptions.Host, _smtpOptions.Port);
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            client.EnableSsl = _smtpOptions.EnableSsl;
            client.Timeout = _smtpOptions.Timeout;
            if (_smtpOptions.RequireAuthentication)
            {
                client.UseDefaultCredentials = false;
                client.Credentials = string.IsNullOrEmpty(_smtpOptions.Domain)
                    ? new NetworkCredential(_smtpOptions.UserName, _smtpOptions.Password)
                    : new NetworkCredential(_smtpOptions.UserName, _smtpOptions.Password, _smtpOptions.Domain);
            }
            return client;
        }

        /// <summary>
        /// Sends the message with the client's server, port, SSL (STARTTLS), timeout and credentials;
        /// returns the error, or null.
        /// </summary>
        private static Exception Send(SmtpClient settings, MailMessage mailMessage)
        {
            try
            {
                using (MailKit.Net.Smtp.SmtpClient client = new MailKit.Net.Smtp.SmtpClient())
                {
                    client.Timeout = settings.Timeout;
                    client.Connect(settings.Host, settings.Port, settings.EnableSsl ? SecureSocketOptions.StartTls : SecureSocketOptions.None);
                    if (settings.Credentials != null)
                    {
                        client.Authenticate((ICredentials)settings.Credentials);
                    }
                    client.Send(MimeKit.MimeMessage.CreateFromMailMessage(mailMessage));
                    client.Disconnect(true);
                }
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }

        /// <summary>
        /// Starts the next waiting message on the client, or parks the client when none waits.
        /// </summary>
        private void SendNext(SmtpClient client)
        {
            C_SentMessage sentMessage;
            lock (_lock)
            {
                if (_queue.Count == 0)
                {
                    _idleClients.Add(client);
                    return;
                }
                sentMessage = _queue.Dequeue();
            }
            // Sent on a pool thread; the completion is handled where SmtpClient.SendAsync raises
            // SendCompleted: on this thread's synchronization context, if it has one.
            SynchronizationContext context = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(state =>
            {
                var e = new AsyncCompletedEventArgs(Send(client, sentMessage.MailMessage), false, sentMessage);
                if (context != null)
                    context.Post(s => Client_SendCompleted(client, e), null);
                else
                    Client_SendCompleted(client, e);
            });
        }

        private void Client_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            Completed(e.UserState as C_SentMessage, e.Error, e.Cancelled);
            // The client counts as busy until this handler has returned, so the next message is
            // started afterwards: on the sender's thread when it has a message loop, else on the
            // thread pool.
            SmtpClient client = (SmtpClient)sender;
            SynchronizationContext context = SynchronizationContext.Current;
            if (context != null)
            {
                context.Post(state => SendNext(client), null);
            }
            else
            {
                ThreadPool.QueueUserWorkItem(state => SendNext(client));
            }
        }

        private void Completed(C_SentMessage sentMessage, Exception error, bool cancelled)
        {
            try
            {
                if (OnMessageSent != null)
                {
                    OnMessageSent(this, new AsyncCompletedEventArgs(error, cancelled, sentMessage));
                }
            }
            finally
            {
                if (sentMessage != null && sentMessage.MailMessage != null)
                {
                    sentMessage.MailMessage.Dispose();
                }
            }
        }
    }
}
