using System;
using LumiSoft.Net.POP3.Client;

namespace DraleZo
{
    /// <summary>
    /// One POP3 connection attempt to host:port. A failed connect does not throw: the error is
    /// kept in Exception and the client stays unconnected, so C_Email can try the next port.
    /// </summary>
    public class Pop3Connection
    {
        private readonly string _host;
        private readonly int _port;
        private readonly bool _ssl;
        private readonly POP3_Client _pop3Client = new POP3_Client();
        private Exception _exception;

        public Pop3Connection(string host, int port, bool ssl)
        {
            _host = host;
            _port = port;
            _ssl = ssl;
        }

        /// <summary>
        /// Connects unless already connected and returns the client.
        /// </summary>
        public POP3_Client Connect()
        {
            if (!_pop3Client.IsConnected)
            {
                try
                {
                    _pop3Client.Connect(_host, _port, _ssl);
                }
                catch (Exception e)
                {
                    _exception = e;
                }
            }
            return _pop3Client;
        }

        public POP3_Client Pop3Client
        {
            get { return _pop3Client; }
        }

        /// <summary>
        /// The error of the last failed connect, or null.
        /// </summary>
        public Exception Exception
        {
            get { return _exception; }
        }
    }
}
