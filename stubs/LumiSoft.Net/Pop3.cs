/*
 * Stand-in for LumiSoft.Net's POP3 client over MailKit's Pop3Client (see Common.cs).
 */
using System;
using System.Collections.Generic;
using System.IO;
using MailKit;
using MailKit.Net.Pop3;

namespace LumiSoft.Net.POP3.Client
{
    /// <summary>POP3 client over MailKit's Pop3Client.</summary>
    public class POP3_Client : LumiSoft.Net.TCP.TCP_Client
    {
        private readonly Pop3Client _client = new Pop3Client();
        private POP3_ClientMessageCollection _messages;

        protected override MailService Service
        {
            get { return _client; }
        }

        internal Pop3Client Client
        {
            get { return _client; }
        }

        /// <summary>Logs in with APOP when tryApop is set and the server offers it, otherwise with USER/PASS.</summary>
        public void Authenticate(string user, string password, bool tryApop)
        {
            _client.AuthenticationMechanisms.Clear();
            if (!tryApop)
            {
                _client.Capabilities &= ~Pop3Capabilities.Apop;
            }
            _client.Authenticate(user, password);
            _messages = new POP3_ClientMessageCollection(this);
        }

        /// <summary>The messages of the mailbox, known after Authenticate.</summary>
        public POP3_ClientMessageCollection Messages
        {
            get { return _messages; }
        }
    }

    public class POP3_ClientMessageCollection
    {
        private readonly POP3_Client _owner;
        private readonly List<POP3_ClientMessage> _messages = new List<POP3_ClientMessage>();
        private IList<string> _uids;

        internal POP3_ClientMessageCollection(POP3_Client owner)
        {
            _owner = owner;
            for (int i = 0; i < owner.Client.Count; i++)
            {
                _messages.Add(new POP3_ClientMessage(owner, i));
            }
        }

        public int Count
        {
            get { return _messages.Count; }
        }

        /// <summary>The message at the 0-based index.</summary>
        public POP3_ClientMessage this[int index]
        {
            get { return _messages[index]; }
        }

        /// <summary>The message with the given UID, or null; the UID list (UIDL) is read once per session,
        /// as the message list is, so the numbers stay those of the session after a DELE.</summary>
        public POP3_ClientMessage this[string uid]
        {
            get
            {
                if (_uids == null)
                {
                    _uids = _owner.Client.GetMessageUids();
                }
                int index = _uids.IndexOf(uid);
                return index < 0 ? null : _messages[index];
            }
        }
    }

    public class POP3_ClientMessage
    {
        private readonly POP3_Client _owner;
        private readonly int _index;

        internal POP3_ClientMessage(POP3_Client owner, int index)
        {
            _owner = owner;
            _index = index;
        }

        public int SequenceNumber
        {
            get { return _index + 1; }
        }

        /// <summary>UIDL of the message; throws when the server has no UIDL.</summary>
        public string UID
        {
            get { return _owner.Client.GetMessageUid(_index); }
        }

        /// <summary>RETR: the whole message.</summary>
        public byte[] MessageToByte()
        {
            return ReadAll(_owner.Client.GetStream(_index, false));
        }

        /// <summary>TOP n 0: the header only.</summary>
        public byte[] HeaderToByte()
        {
            return ReadAll(_owner.Client.GetStream(_index, true));
        }

        /// <summary>DELE; the server removes the message when the session ends with QUIT.</summary>
        public void MarkForDeletion()
        {
            _owner.Client.DeleteMessage(_index);
        }

        private static byte[] ReadAll(Stream stream)
        {
            using (stream)
            using (MemoryStream memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
