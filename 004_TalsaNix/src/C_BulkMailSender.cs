/*
 * Sending queue of a campaign run: messages handed to SendAsync go out over SMTP (System.Net.Mail)
 * with the server, port, SSL, credentials and timeout of the SMTP options, through at most
 * ThreadsCount connections at once (or one by one, synchronously, when the options say so). Each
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
                    try
                    {
                        client.Send(sentMessage.MailMessage);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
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
                    idle.SendCompleted += Client_SendCompleted;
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
        /// Starts the next waiting message on the client, or parks the client when none waits.
        /// </summary>
        private void SendNext(SmtpClient client)
        {
            while (true)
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
                try
                {
                    client.SendAsync(sentMessage.MailMessage, sentMessage);
                    return;
                }
                catch (Exception ex)
                {
                    Completed(sentMessage, ex, false);
                }
            }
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
