/*
 * Stand-in for the LumiSoft.Net mail library, which no registry serves: only the LumiSoft types and
 * members that 002_EasyEmailClassLibrary and 004_TalsaNix call, under their LumiSoft names, doing
 * their work through MailKit/MimeKit.
 */
using System;
using System.Net.Security;

namespace LumiSoft.Net
{
    /// <summary>Event data carrying one value.</summary>
    public class EventArgs<T> : EventArgs
    {
        private readonly T _value;

        public EventArgs(T value)
        {
            _value = value;
        }

        public T Value
        {
            get { return _value; }
        }
    }
}

namespace LumiSoft.Net.TCP
{
    /// <summary>Base of the IMAP and POP3 clients: one MailKit service, connected without or with SSL.</summary>
    public abstract class TCP_Client : IDisposable
    {
        protected abstract MailKit.MailService Service { get; }

        public bool IsConnected
        {
            get { return Service.IsConnected; }
        }

        public bool IsAuthenticated
        {
            get { return Service.IsConnected && Service.IsAuthenticated; }
        }

        /// <summary>Connects to host:port, with SSL from the first byte when ssl is set; any server certificate is accepted.</summary>
        public void Connect(string host, int port, bool ssl)
        {
            Service.ServerCertificateValidationCallback = delegate { return true; };
            Service.Connect(host, port, ssl ? MailKit.Security.SecureSocketOptions.SslOnConnect : MailKit.Security.SecureSocketOptions.None);
        }

        /// <summary>Logs out and closes the connection.</summary>
        public void Disconnect()
        {
            if (Service.IsConnected)
            {
                Service.Disconnect(true);
            }
        }

        public void Dispose()
        {
            try
            {
                Disconnect();
            }
            catch
            {
            }
            Service.Dispose();
        }
    }
}
