/*
 * Sends mail through System.Net.Mail's SmtpClient and drives LumiSoft IMAP and POP3 clients. With
 * them it connects with port and login fallbacks, counts new mail, fetches headers and bodies,
 * uploads, flags, copies, moves and deletes messages, and creates, deletes and renames folders.
 * Each downloaded item is wrapped in an EmailMessageEventArgs, which parses the raw bytes into a
 * Mail_Message with several charset and repair fallbacks, and is handed to subscribers through
 * OnHeaderData or OnMessageData. IMAP fetches are callback driven: UID, flags, date and header
 * values arrive as separate fetch-handler events and are parked in instance fields until the
 * next-message callback or the end of the fetch publishes them, so one C_Email instance must not
 * run two fetches at the same time. Account-based overloads connect, run one command and
 * disconnect, while the overloads that take an IMAP_Client reuse a session the caller already
 * opened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.IO;
using System.Text;

using EasyEmailClassLibrary;

using LumiSoft.Net;
using LumiSoft.Net.Mail;
using LumiSoft.Net.MIME;
using LumiSoft.Net.IMAP;
using LumiSoft.Net.IMAP.Client;
using LumiSoft.Net.POP3.Client;

namespace DraleZo
{
    public class C_Email
    {
        /// <summary>
        /// Holder pairing an integer folder id with a SortedList of that folder's message ids; the
        /// list setter swaps the reference, so the holder and the caller then share one list.
        /// </summary>
        public class FolderInfo
		{
            private SortedList _messageIds = new SortedList();
            private int        _folderId;

            public SortedList MessageIds
            {
                get { return _messageIds; }
                set { _messageIds = value; }
            }
            
            public int FolderId
            {
                get { return _folderId; }
                set { _folderId = value; }
            }
		}
    
        /// <summary>
        /// Static, so every C_Email instance sees the same value; the instance SendEmail overloads
        /// that take no account send through it, and they need it set first.
        /// </summary>
        private static C_Account _defaultAccount;
        /// <summary>
        /// Sequence number of the message whose header is being collected; -1 means no message has
        /// started yet, which fetchHandler_NextMessage checks before publishing anything.
        /// </summary>
        private int _currentHeadSeqNumber = -1;
        /// <summary>
        /// Sequence number of the message whose body is being fetched, set by the body-fetch
        /// callbacks and reset to -1 at the start of GetMessagesIMAP.
        /// </summary>
        private int _currentMessageSeqNumber = -1;
               

        public static C_Account DefaultAccount
        {
            get
            {
                return _defaultAccount;
            }
            set
            {
                _defaultAccount = value;
            }
        }

        /// <summary>
        /// Immutable pair of a message's numeric id and its server UID string; both values are
        /// fixed by the constructor and have no setters.
        /// </summary>
        public class MessageId
        {
            public MessageId(int id, string uid)
            {
                _id = id;
                _uid = uid;
            }

            private int _id;
            public int Id
            {
                get { return _id; }
            }
            private string _uid;
            public string Uid
            {
                get { return _uid; }
            }
        }

        /// <summary>
        /// Picks a .NET Encoding for a parsed message. It first reads the charset parameter of the
        /// top-level Content-Type. When that parameter is absent, it reads the charset of the
        /// entity at index 1 of AllEntities. For example, a multipart message with no top-level
        /// charset whose entity at index 1 declares charset=utf-8 yields UTF-8. The result is null
        /// when no charset is found, when the name is unknown to .NET, or when anything throws,
        /// including a null message, so callers must supply their own default.
        /// </summary>
        public static System.Text.Encoding GetMessageEncoding(Mail_Message message)
        {
            System.Text.Encoding messageEncoding = null;

            try
            {
                if (message.ContentType != null)
                {
                    if (message.ContentType.Param_Charset != null)
                    {
                        string messageCharcet = message.ContentType.Param_Charset.ToLower();

                        try
                        {
                            // Encoding.GetEncoding throws ArgumentException for a name it does not
                            // know; the empty catch leaves the result null instead of failing the
                            // whole lookup.
                            messageEncoding = System.Text.Encoding.GetEncoding(messageCharcet);
                        }
                        catch
                        {
                        }
                        
                    }
                    else
                    {
                        // Only the entity at index 1 is consulted; a charset declared on a later
                        // part is not looked at, and a message with a single entity gets no second
                        // chance.
                        if (message.AllEntities.Length > 1)
                        {
                            MIME_Entity mimeEntiry = message.AllEntities[1];

                            if (mimeEntiry != null && mimeEntiry.ContentType != null && mimeEntiry.ContentType.Param_Charset != null)
                            {
                                try
                                {
                                    messageEncoding = System.Text.Encoding.GetEncoding(mimeEntiry.ContentType.Param_Charset);
                                }
                                catch
                                {
                                }
                            }
                        }

                    }
                }
            }
            catch
            {
            }

            return messageEncoding;
        }

        /// <summary>
        /// Holds one downloaded message in several forms: the raw bytes, the LumiSoft parse, the
        /// encoding chosen for it and an optional C_Mime parse used when the LumiSoft parser fails.
        /// Dispose releases both parsed objects.
        /// </summary>
        public class EmailMessageIncoming : IDisposable
        {
            byte[]  _messageSource;
            Mail_Message _mime;
            System.Text.Encoding _messageEncoding;
            C_Mime _mimeContent;

            public C_Mime MimeContent
            {
                get
                {
                    return _mimeContent;
                }
                set
                {
                    _mimeContent = value;
                }
            }

            public Mail_Message Mime
            {
                get
                {
                    return _mime;
                }
                set
                {
                    _mime = value;
                }
            }

            public byte[] MessageSource
            {
                get
                {
                    return _messageSource;
                }
                set
                {
                    _messageSource = value;
                }
            }

            public System.Text.Encoding MessageEncoding
            {
                get
                {
                    return _messageEncoding;
                }
                set
                {
                    _messageEncoding = value;
                }
            }

            /// <summary>
            /// Decodes the raw bytes on every read with the stored encoding, so changing
            /// MessageEncoding changes the text returned here.
            /// </summary>
            public string SourceString
            {
                get
                {
                    return GetSource(_messageEncoding);
                }
            }

            /// <summary>
            /// Decodes the raw source with the given encoding and falls back to UTF-8 when none is
            /// given. It returns null when there are no source bytes. For example, the single byte
            /// 0xE9 (é in code page 1250) decoded this way as UTF-8 becomes the replacement
            /// character U+FFFD, so the right encoding matters for non-ASCII mail.
            /// </summary>
            public string GetSource(System.Text.Encoding encoding)
            {
                System.Text.Encoding encoder = encoding;

                if (encoder == null)
                {
                    encoder = System.Text.Encoding.UTF8;
                }

                if (_messageSource != null)
                {
                    return encoder.GetString(_messageSource);
                }

                return null;
            }

            /// <summary>
            /// Each release step has its own try block, so a failure while disposing the
            /// Mail_Message still lets the C_Mime content be released; because the fields are
            /// nulled, a second call finds nothing to do.
            /// </summary>
            public void Dispose()
            {
                try
                {
                    _messageSource = null;
                    
                    if (_mime != null)
                    {
                        _mime.Dispose();
                    }

                    _mime = null;
                }
                catch
                {
                }

                try
                {
                    if (_mimeContent != null)
                    {
                        _mimeContent.Dispose();
                    }
                    _mimeContent = null;
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Payload for OnHeaderData and OnMessageData: the constructor parses the source
        /// immediately, so by the time a subscriber sees the args the Mail_Message, the encoding
        /// and any fallback C_Mime content are already in place.
        /// </summary>
        public class EmailMessageEventArgs : EventArgs, IDisposable
        {
            private EmailMessageIncoming _email;
            private DataType _dataType;
            private string[] _flags;
            private string _messageUid;
            private bool _dataSent;
            /// <summary>
            /// Defaults to IMAP, but both constructors overwrite it through Init with the value the
            /// caller passes.
            /// </summary>
            private AccountType _accountType = AccountType.IMAP;
            private int _currentSeqNo = -1;
            /// <summary>
            /// Starts as UTF-8; Init replaces it with code page 1250 when the first parse fails, or
            /// with the message's own charset for full messages.
            /// </summary>
            private System.Text.Encoding _messageEncoding = System.Text.Encoding.UTF8;
            private DateTime _internalDate = DateTime.Now;

            /// <summary>
            /// Header text from an IMAP fetch arrives as a string, so it is turned back into UTF-8
            /// bytes before the shared parsing path; a null string makes GetBytes throw
            /// ArgumentNullException out of this constructor.
            /// </summary>
            public EmailMessageEventArgs(AccountType accoutType, DataType dataType, string messageUid, int currenSeqNo, string messageSource, DateTime internalDate)
            {
                byte[] source = System.Text.Encoding.UTF8.GetBytes(messageSource);
                Init(accoutType, dataType, messageUid, currenSeqNo,  source, internalDate);
            }

            public EmailMessageEventArgs(AccountType accoutType, DataType dataType, string messageUid, int currenSeqNo, byte[] messageSource, DateTime internalDate)
            {
                Init(accoutType, dataType, messageUid, currenSeqNo,  messageSource, internalDate);
            }

            /// <summary>
            /// Parses in stages and falls back at each failure. First it parses the bytes as they
            /// are. If that throws, it assumes code page 1250 and tries CorrectMimeSource's line
            /// wrapping. If that also throws, it parses with C_Mime. For full messages it then
            /// re-reads the charset and parses again with it. Every failure is swallowed, so
            /// construction never throws once the bytes exist.
            /// </summary>
            private void Init(AccountType accoutType, DataType dataType, string messageUid, int currenSeqNo, byte[] messageSource, DateTime internalDate)
            {
                _accountType = accoutType;
                _messageUid = messageUid;
                _dataType = dataType;
                _email = new EmailMessageIncoming();
                _email.MessageSource = messageSource;
                _internalDate = internalDate;

                try
                {
                    // A null byte array makes the MemoryStream constructor throw; the outer catch
                    // then leaves Email.Mime null and the encoding at its default.
                    MemoryStream memoryStream = new MemoryStream(messageSource);
                    
                    try
                    {
                        _email.Mime = Mail_Message.ParseFromStream(memoryStream);
                    }
                    catch
                    {
                        // Code page 1250 is assumed for any source the library cannot parse as is,
                        // and it stays in force unless the charset step below replaces it.
                        _messageEncoding = System.Text.Encoding.GetEncoding(1250);

                        try
                        {
                            CorrectMimeSource(messageSource);
                        }
                        catch
                        {
                            ParseMimeContent(messageSource);
                        }
                    }

                    // Only full messages get their charset re-evaluated; header-only args keep
                    // UTF-8, or 1250 after a failed parse, because the header text was already
                    // produced as a string.
                    if (dataType == DataType.Message)
                    {
                        // If every earlier parse failed, Email.Mime is null; GetMessageEncoding
                        // swallows the resulting NullReferenceException and returns null, so the
                        // ISO-8859-2 default below is used.
                        _messageEncoding = C_Email.GetMessageEncoding(_email.Mime);

                        if (_messageEncoding == null)
                        {
                            _messageEncoding = System.Text.Encoding.GetEncoding("iso-8859-2");
                        }

                        // A message that declares a non-UTF-8 charset is parsed again from the
                        // rewound stream with that encoding, and a C_Mime parse is built alongside
                        // it. For example, charset=windows-1250 takes this branch, while UTF-8
                        // messages keep the first parse and get no C_Mime content.
                        if (_messageEncoding.EncodingName != System.Text.Encoding.UTF8.EncodingName)
                        {
                            // The first ParseFromStream call consumed the stream, so without this
                            // rewind the second parse would read nothing.
                            memoryStream.Position = 0;
                            _email.Mime = Mail_Message.ParseFromStream(memoryStream, _messageEncoding);
                            _email.MimeContent = new C_Mime(messageSource, _messageEncoding);
                        }
                    }

                    memoryStream.Close();
                    memoryStream.Dispose();
                    memoryStream = null;
                }
                catch
                {
                }

                // The encoding chosen after every fallback is copied onto the wrapper, so
                // SourceString and GetSource(null) decode with it.
                _email.MessageEncoding = _messageEncoding;
                _currentSeqNo = currenSeqNo;
            }

            /// <summary>
            /// Set by ProcessHeaderData right after raising OnHeaderData, marking that these args
            /// were already delivered.
            /// </summary>
            public bool DataSent
            {
                get
                {
                    return _dataSent;
                }
                set
                {
                    _dataSent = value;
                }
            }

            public DateTime InternalDate
            {
                get
                {
                    return _internalDate;
                }
                set
                {
                    _internalDate = value;
                }
            }

            /// <summary>
            /// Rewrites the source with a forced CRLF whenever 80 bytes have been copied since the
            /// last line break, so the LumiSoft parser gets short lines. The counter resets at each
            /// CR that is followed by LF, and the CR and LF themselves count toward the next line.
            /// Example at the start of the source: a 200-byte line followed by CRLF is written as
            /// 80 bytes, CRLF, 80 bytes, CRLF, 40 bytes and its own CRLF. Every later line gets 78
            /// bytes before a forced break, because the CR and LF already counted 2.
            /// </summary>
            private void CorrectMimeSource(byte[] messageSource)
            {
                MemoryStream messageSourceMemoryStream = new MemoryStream();

                try
                {
                    int lettersCount = 0;
                    int maxCount = 80;

                    for (int l = 0; l < messageSource.Length - 1; l++)
                    {
                        if (messageSource[l] == 13 && messageSource[l + 1] == 10)
                        {
                            lettersCount = 0;
                        }

                        if (lettersCount >= maxCount)
                        {
                            messageSourceMemoryStream.WriteByte(13);
                            messageSourceMemoryStream.WriteByte(10);
                            lettersCount = 0;
                        }

                        messageSourceMemoryStream.WriteByte(messageSource[l]);
                        lettersCount++;
                    }

                    messageSourceMemoryStream.Position = 0;
                    // On success the rewrapped bytes replace MessageSource, so later decoding and
                    // saving use the same text the parser accepted.
                    _email.Mime = Mail_Message.ParseFromStream(messageSourceMemoryStream);
                    _email.MessageSource = messageSourceMemoryStream.ToArray();
                }
                catch
                {
                    // If the rewrapped source still fails to parse, the independent C_Mime parser
                    // is the last resort.
                    ParseMimeContent(messageSource);
                }
                finally
                {
                    messageSourceMemoryStream.Dispose();
                    messageSourceMemoryStream = null;
                }
            }

            /// <summary>
            /// Last-resort path: Email.Mime keeps whatever the failed attempts left (null after a
            /// failed first parse), and the message content is read through C_Mime with code page
            /// 1250 as the starting encoding.
            /// </summary>
            private void ParseMimeContent(byte[] messageSource)
            {
                _messageEncoding = System.Text.Encoding.GetEncoding(1250);
                _email.MimeContent = new C_Mime(messageSource, _messageEncoding);
                _email.MessageEncoding = _email.MimeContent.MessageEncoding;
            }

            public System.Text.Encoding MessageEncoding
            {
                get
                {
                    return _messageEncoding;
                }
            }

            /// <summary>
            /// Prefers the UID supplied by the fetch and falls back to the parsed Message-ID header
            /// when the UID is null or empty; that fallback needs Email.Mime to be set.
            /// </summary>
            public string MessageUid
            {
                get
                {
                    if (!String.IsNullOrEmpty(_messageUid))
                    {
                        return _messageUid;
                    }
                    return this.Email.Mime.MessageID;
                }
                set
                {
                    _messageUid = value;
                }
            }

            public int CurrentSeqNo
            {
                get
                {
                    return _currentSeqNo;
                }
            }

            public DataType DataType
            {
                get
                {
                    return _dataType;
                }
            }

            public string[] Flags
            {
                get
                {
                    return _flags;
                }
                set
                {
                    _flags = value;
                }
            }

            public AccountType AccountType
            {
                get
                {
                    return _accountType;
                }
            }

            public EmailMessageIncoming Email
            {
                get
                {
                    return _email;
                }
                set
                {
                    _email = value;
                }
            }

            /// <summary>
            /// The empty catch absorbs any error from releasing the message, including a null
            /// Email.
            /// </summary>
            public void Dispose()
            {
                try
                {
                    _email.Dispose();
                }
                catch
                {
                }
            }
        }
        
        /// <summary>
        /// Signature shared by both data events; each call carries one message's parsed payload.
        /// </summary>
        public delegate void EmailMessageHandler(EmailMessageEventArgs args);

        /// <summary>
        /// Raised once per message during GetHeadersIMAP, with header-only args.
        /// </summary>
        public event EmailMessageHandler OnHeaderData;
        /// <summary>
        /// Raised once per downloaded message by both the POP3 path (ProcessMessagePOP3) and the
        /// IMAP body fetch (EmailStoringCompletedIMAP).
        /// </summary>
        public event EmailMessageHandler OnMessageData;
        /// <summary>
        /// Raised after a whole batch in both GetMessagesIMAP and GetMessagesPOP3, with the client
        /// object as sender.
        /// </summary>
        public event EventHandler OnReadEmailsDoneIMAP;

        /// <summary>
        /// The most recent args built for each event; each new message replaces the reference, and
        /// these fields do not dispose the old args.
        /// </summary>
        private EmailMessageEventArgs _headerArgs;
        private EmailMessageEventArgs _messageArgs;

        /// <summary>
        /// INTERNALDATE of the message currently being fetched, one field for header fetches and
        /// one for body fetches; both start at construction time and are only overwritten when the
        /// server sends a date.
        /// </summary>
        private DateTime _internalDate = DateTime.Now;
        private DateTime _internalDateMessage = DateTime.Now;

        /// <summary>
        /// Header text and UID collected for the current header-fetch message;
        /// fetchHandler_NextMessage clears them when the next message starts.
        /// </summary>
        private string _currentHeader;
        private string _currentHeaderUID;

        /// <summary>
        /// UID of the current body-fetch message, read by EmailStoringCompletedIMAP when the body
        /// finishes storing.
        /// </summary>
        private string _currentMessageUID;

        /// <summary>
        /// Filtered flag lists for the current header-fetch and body-fetch message; the header list
        /// is cleared on every header NextMessage, and the body list is replaced whenever flags
        /// arrive.
        /// </summary>
        private List<string> _flagsIncomingHeader;
        private List<string> _flagsIncomingBody;

        /// <summary>
        /// Data items requested by the last header and body fetches; each fetch builds a new array.
        /// </summary>
        private IMAP_Fetch_DataItem[] _imapHeadersDataItems;
        private IMAP_Fetch_DataItem[] _imapBodyDataItems;

        /// <summary>
        /// Incremented by each header-fetch NextMessage callback and reset to 0 at the start of
        /// GetMessagesIMAP.
        /// </summary>
        private int _nextMessageCount;

        /// <summary>
        /// Tracks the five IMAP system flags as booleans parsed from free text, and keeps Flags as
        /// the array form of ToString, so both views always agree after Parse, Add or Remove.
        /// </summary>
        public class C_Flags
        {
            private bool _seen;
            private bool _draft;
            private bool _flagged;
            private bool _deleted;
            private bool _answered;
            string[] _flags;

            /// <summary>
            /// Starts from all flags cleared and applies the given text; a null string leaves every
            /// flag false and Flags null.
            /// </summary>
            public C_Flags(string flagsStr)
            {
                Parse(flagsStr);
            }

            public string[] Flags
            {
                get
                {
                    return _flags;
                }
                set
                {
                    _flags = value;
                }
            }

            public bool Seen
            {
                get
                {
                    return _seen;
                }
                set
                {
                    _seen = value;
                }
            }

            public bool Answered
            {
                get
                {
                    return _answered;
                }
                set
                {
                    _answered = value;
                }
            }

            public bool Draft
            {
                get
                {
                    return _draft;
                }
                set
                {
                    _draft = value;
                }
            }

            public bool Deleted
            {
                get
                {
                    return _deleted;
                }
                set
                {
                    _deleted = value;
                }
            }

            public bool Flagged
            {
                get
                {
                    return _flagged;
                }
                set
                {
                    _flagged = value;
                }
            }

            /// <summary>
            /// Clears all five flags and then applies the text with Add, so Parse("\\Seen") leaves
            /// only Seen set, whatever was set before.
            /// </summary>
            public void Parse(string flagsStr)
            {
                _seen = false;
                _draft = false;
                _flagged = false;
                _deleted = false;
                _answered = false;

                Add(flagsStr);
            }

            /// <summary>
            /// Matching is a case-insensitive substring search, so separators and order do not
            /// matter: "\\Seen \\Flagged" and "\\flagged,\\seen" both set Seen and Flagged. Add
            /// only ever sets flags, except Seen, which "\\Unseen" or an empty string clears. A
            /// null string changes nothing, not even Flags.
            /// </summary>
            public void Add(string flagsStr)
            {
                if (flagsStr != null)
                {
                    flagsStr = flagsStr.ToLower();

                    if (!String.IsNullOrEmpty(flagsStr))
                    {
                        if (flagsStr.Contains("\\unseen"))
                        {
                            _seen = false;
                        }

                        if (flagsStr.Contains("\\seen"))
                        {
                            _seen = true;
                        }
                        if (flagsStr.Contains("\\draft"))
                        {
                            _draft = true;
                        }
                        if (flagsStr.Contains("\\flagged"))
                        {
                            _flagged = true;
                        }
                        if (flagsStr.Contains("\\answered"))
                        {
                            _answered = true;
                        }
                        if (flagsStr.Contains("\\deleted"))
                        {
                            _deleted = true;
                        }
                    }
                    else
                    {
                        _seen = false;
                    }

                    // Flags is rebuilt from the canonical text, so it always uses the spellings
                    // and order Seen, Draft, Flagged, Deleted, Answered: Add("\\answered \\seen")
                    // yields ["\\Seen", "\\Answered"].
                    _flags = this.ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                }
            }

            /// <summary>
            /// Clears only the flags whose names appear in the text and leaves the rest; null does
            /// nothing. As in Add, the match is a case-insensitive substring search.
            /// </summary>
            public void Remove(string flagsStr)
            {
                if (flagsStr != null)
                {
                    flagsStr = flagsStr.ToLower();

                    if (flagsStr.Contains("\\seen"))
                    {
                        _seen = false;
                    }

                    if (flagsStr.Contains("\\draft"))
                    {
                        _draft = false;
                    }

                    if (flagsStr.Contains("\\flagged"))
                    {
                        _flagged = false;
                    }

                    if (flagsStr.Contains("\\answered"))
                    {
                        _answered = false;
                    }

                    if (flagsStr.Contains("\\deleted"))
                    {
                        _deleted = false;
                    }

                    _flags = this.ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                }
            }

            /// <summary>
            /// Builds the comma-joined canonical form, for example "\\Seen,\\Flagged", trimming the
            /// trailing comma; with no flags set it returns an empty string, which gives an empty
            /// Flags array.
            /// </summary>
            public override string ToString()
            {
                string flagsStr = string.Empty;

                if (Seen)
                {
                    flagsStr += "\\Seen,";
                }

                if (Draft)
                {
                    flagsStr += "\\Draft,";
                }

                if (Flagged)
                {
                    flagsStr += "\\Flagged,";
                }

                if (Deleted)
                {
                    flagsStr += "\\Deleted,";
                }

                if (Answered)
                {
                    flagsStr += "\\Answered,";
                }

                flagsStr = flagsStr.TrimEnd(',');

                return flagsStr;
            }
        }

        public enum DataType
        {
            /// <summary>
            /// Header args carry only the header text and skip the charset re-evaluation that
            /// Message args get in EmailMessageEventArgs.
            /// </summary>
            Header,
            Message,
            Head = Header
        }

        public enum AccountType
        {
            /// <summary>
            /// Notify(C_Account) picks NotifyIMAP4 for IMAP and NotifyPOP3 for any other value.
            /// </summary>
            POP3,
            IMAP,
            IMAP4 = IMAP
        }

        public enum AuthenticationMethod
        {
            TEXT,
            USERPASS,
            /// <summary>
            /// ConnectClientPOP3 uses APOP for the first login attempt only when the account's
            /// method is APOP; the other values both start with a plain login.
            /// </summary>
            APOP
        }

        public enum EncryptionType
        {
            None,
            SSL,
            TLS
        }

        // Type of autentication to use with SMTP server.
        public enum AutenticationTypeOutgoing
        {
            /// <summary>
            /// SendEmail reuses the incoming LoginName and Password for PASSWORD_INCOMING; both
            /// other values make it use LoginNameOutgoing and PasswordOutgoing.
            /// </summary>
            PASSWORD_INCOMING,
            PASSWORD_OUTGOING,
            PASSWORD_SPA
        }

        public enum BodyType
        {
            TEXT,
            HTML
        }

        /// <summary>
        /// Sends through DefaultAccount; with no default account set, the static overload's failure
        /// is rethrown to the caller.
        /// </summary>
        public System.Exception SendEmail(string to, string subject, string body, Attachment attachment)
        {
            return SendEmail(_defaultAccount, to, subject, body, attachment);
        }

        /// <summary>
        /// Builds a plain MailMessage with the account's address as sender and sends it over one
        /// SmtpClient. System.Net.Mail accepts a comma-separated list in the to argument. Any
        /// failure is stored and then rethrown, so the returned exception is null whenever this
        /// method returns normally.
        /// </summary>
        public static System.Exception SendEmail(C_Account account, string to, string subject, string body, Attachment attachment)
        {
            System.Exception operationException = null;
            try
            {
                System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage(account.EmailAddress, to, subject, body);

                SmtpClient smtpClient = new SmtpClient(account.ServerOutgoing, account.PortOutgoing);

                // Credentials are only attached when the account asks for SMTP authentication;
                // otherwise SmtpClient keeps its defaults.
                if (account.AuthenticationOutgoing == true)
                {
                    if (account.AutenticationTypeOutgoing == AutenticationTypeOutgoing.PASSWORD_INCOMING)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(account.LoginName, account.Password);
                    }
                    else
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(account.LoginNameOutgoing, account.PasswordOutgoing);
                    }
                }

                // SmtpClient's EnableSsl upgrades the plain connection with STARTTLS, so
                // PortOutgoing has to be a port that offers STARTTLS.
                smtpClient.EnableSsl = account.UseSslOutgoing;

                // A null attachment is allowed and simply leaves the message without one.
                if (attachment != null)
                {
                    message.Attachments.Add(attachment);
                }

                smtpClient.Send(message);
            }
            catch (System.Exception e)
            {
                operationException = e;
                throw;
            }

            return operationException;
        }

        public System.Exception SendEmail(System.Net.Mail.MailMessage message)
        {
           return SendEmail(_defaultAccount, message);
        }

        /// <summary>
        /// Unlike the static overload, this one reports failure by returning the exception instead
        /// of throwing, so callers must check the result for null.
        /// </summary>
        public System.Exception SendEmail(C_Account account, System.Net.Mail.MailMessage message)
        {
            System.Exception operationException = null;
            try
            {
                SmtpClient smtpClient = new SmtpClient(account.ServerOutgoing, account.PortOutgoing);

                // The timeout is in milliseconds: 600000 ms is 10 minutes, enough for large
                // attachments on slow links.
                smtpClient.Timeout = 600000;
                // Setting UseDefaultCredentials to false clears any credentials on the client, so
                // it has to come before the Credentials assignment below and not after it.
                smtpClient.UseDefaultCredentials = false;

                if (account.AuthenticationOutgoing == true)
                {
                    if (account.AutenticationTypeOutgoing == AutenticationTypeOutgoing.PASSWORD_INCOMING)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(account.LoginName, account.Password);
                    }
                    else
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(account.LoginNameOutgoing, account.PasswordOutgoing);
                    }
                }

                smtpClient.EnableSsl = account.UseSslOutgoing;

                // A stream already read, for example by an earlier send of the same message, sits
                // at its end and would go out as an empty attachment, so every attachment stream
                // is rewound first.
                foreach (Attachment attachment in message.Attachments)
                {
                    if (attachment.ContentStream != null)
                    {
                        attachment.ContentStream.Position = 0;
                    }
                }

                smtpClient.Send(message);
            }
            catch (System.Exception e)
            {
                operationException = e;
            }

            return operationException;
        }        
        
        /// <summary>
        /// Returns the number of unseen messages in the IMAP inbox, or for any other account type
        /// the total number of messages in the POP3 mailbox, because POP3 keeps no read state;
        /// connection failures propagate.
        /// </summary>
        public int Notify(C_Account account)
        {
            int result = 0;

            AccountType type = account.ServerTypeIncoming;

            if (type == AccountType.IMAP)
            {
                result = NotifyIMAP4(account);
            }
            else
            {
                result = NotifyPOP3(account);
            }
            return result;
        }

        public int Notify(AccountType serverType, string host, int port, bool useSSL, string loginName, string password)
        {
            int result;

            AccountType type = serverType;

            if (type == AccountType.IMAP)
            {
                result = NotifyIMAP4(host, port, useSSL, loginName, password);
            }
            else
            {
                result = NotifyPOP3(host, port, useSSL, loginName, password);
            }

            return result;
        }

        public int NotifyIMAP4(string host, int port, bool useSSL, string loginName, string password)
        {
            int result = 0;

            return result;
        }

        /// <summary>
        /// Connects and authenticates a POP3 client with fallbacks. It first tries the configured
        /// port and SSL setting. If that fails and autoConnect is on, it walks ports 110, 143, 993
        /// and 995, skipping the configured one; each port is tried with the configured SSL setting
        /// and then, for non-SSL accounts, with SSL. Example: if port 110 without SSL fails, port
        /// 143 fails both ways and port 993 with SSL connects, then PortIncomingAuto becomes 993.
        /// It then tries up to five logins and throws the first recorded error if none succeeds,
        /// unless throwErrors is false.
        /// </summary>
        public POP3_Client ConnectClientPOP3(C_Account account, bool autoConnect = true, bool throwErrors = true)
        {
            System.Exception exception = null;
            Pop3Connection pop3Connection = null;
            // Fallback order for the port scan; a port equal to the configured one is skipped
            // because it was already tried.
            int[] autoConnectPorts = new int[] { 110, 143, 993, 995 };

            account.IsConnected = false;
            account.IsAuthenticated = false;
            // PortIncomingAuto starts as the configured port, so it is already correct when the
            // first attempt connects.
            account.PortIncomingAuto = account.PortIncoming;

            try
            {
                pop3Connection = Pop3ClientConnect(account.ServerIncoming, account.PortIncoming, account.UseSslIncoming);
                // Connection errors are read from the connection object as well as caught, so a
                // failure reported either way is kept for the final throw.
                exception = pop3Connection.Exception;
            }
            catch (System.Exception e)
            {
                exception = e;
            }

            int currentConnectionPort = account.PortIncoming;

            if (autoConnect && !pop3Connection.Pop3Client.IsConnected)
            {
                foreach (int port in autoConnectPorts)
                {
                    currentConnectionPort = port;

                    if (port != account.PortIncoming)
                    {
                        try
                        {
                            pop3Connection = Pop3ClientConnect(account.ServerIncoming, port, account.UseSslIncoming);

                            if (exception == null)
                            {
                                exception = pop3Connection.Exception;
                            }
                        }
                        catch (System.Exception e)
                        {
                            if (exception == null)
                            {
                                exception = e;
                            }
                        }

                        if (pop3Connection.Pop3Client.IsConnected)
                        {
                            break;
                        }


                        // Accounts already configured for SSL are never retried without it; only
                        // non-SSL accounts get the extra SSL attempt per port.
                        if (!account.UseSslIncoming)
                        {
                            try
                            {
                                pop3Connection = Pop3ClientConnect(account.ServerIncoming, port, true);

                                if (exception == null)
                                {
                                    exception = pop3Connection.Exception;
                                }
                            }
                            catch (System.Exception e)
                            {
                                if (exception == null)
                                {
                                    exception = e;
                                }
                            }
                        }

                        if (pop3Connection.Pop3Client.IsConnected)
                        {
                            break;
                        }
                    }
                }
            }

            if (pop3Connection.Pop3Client.IsConnected)
            {
                account.PortIncomingAuto = currentConnectionPort;
                
                // Once a connection exists, earlier connection errors no longer matter; clearing
                // them means only a login failure can be thrown below.
                exception = null;

                // The first login uses APOP only when the account is set to APOP;
                // Pop3ClientAuthenticate keeps the earliest error and never throws, so the
                // attempts below still run.
                exception = Pop3ClientAuthenticate(pop3Connection.Connect(), account.LoginName, account.Password, account.AuthenticationMethod == AuthenticationMethod.APOP, exception);

                if (autoConnect)
                {
                    if (pop3Connection.Pop3Client.IsConnected && !pop3Connection.Pop3Client.IsAuthenticated)
                    {
                        // Retry order when still unauthenticated: plain login, then APOP, then
                        // LoginName followed by '@' and DomainIncoming with plain login and
                        // finally with APOP; each step runs only while the previous ones have
                        // failed.
                        exception = Pop3ClientAuthenticate(pop3Connection.Connect(), account.LoginName, account.Password, false, exception);
                    }

                    if (pop3Connection.Pop3Client.IsConnected && !pop3Connection.Pop3Client.IsAuthenticated)
                    {
                        exception = Pop3ClientAuthenticate(pop3Connection.Connect(), account.LoginName, account.Password, true, exception);
                    }
                    
                    if (pop3Connection.Pop3Client.IsConnected && !pop3Connection.Pop3Client.IsAuthenticated)
                    {
                        exception = Pop3ClientAuthenticate(pop3Connection.Connect(), account.LoginName + "@" + account.DomainIncoming, account.Password, false, exception);
                    }

                    if (pop3Connection.Pop3Client.IsConnected && !pop3Connection.Pop3Client.IsAuthenticated)
                    {
                        exception = Pop3ClientAuthenticate(pop3Connection.Connect(), account.LoginName + "@" + account.DomainIncoming, account.Password, true, exception);
                    }

                    // A successful login resets the account's failure counter; this only happens
                    // on the autoConnect path.
                    if (pop3Connection.Pop3Client.IsAuthenticated)
                    {
                        account.NotConnectionCounter = 0;
                    }
                }
            }

            // The account's state mirrors the final client; IsAuthenticated can only be true while
            // the client is still connected.
            account.IsConnected = pop3Connection.Pop3Client.IsConnected;
            account.IsAuthenticated = false;

            if (account.IsConnected)
            {
                account.IsAuthenticated = pop3Connection.Pop3Client.IsAuthenticated;
            }

            // Throws only when login did not succeed and an error was recorded; a client can still
            // be returned unauthenticated when no attempt produced an exception.
            if (!account.IsAuthenticated)
            {
                if (exception != null && throwErrors)
                {
                    throw exception;
                }
            }

            return pop3Connection.Pop3Client;
        }

        /// <summary>
        /// Creates the connection and calls Connect once; the caller checks both the thrown
        /// exception and the connection's Exception property for failures.
        /// </summary>
        private static Pop3Connection Pop3ClientConnect(string serverIncoming, int portIncoming, bool useSslIncoming)
        {
            Pop3Connection pop3Connection = new Pop3Connection(serverIncoming, portIncoming, useSslIncoming);

            pop3Connection.Connect();

            return pop3Connection;
        }

        /// <summary>
        /// First-error-wins accumulator: it runs one login attempt and returns the earlier
        /// exception if there was one, otherwise the new one, and it never throws itself.
        /// </summary>
        private static System.Exception Pop3ClientAuthenticate(POP3_Client pop3Client, string loginName, string password, bool tryApop, System.Exception exception)
        {
            try
            {
                pop3Client.Authenticate(loginName, password, tryApop);
            }
            catch (System.Exception e)
            {
                if (exception == null)
                {
                    exception = e;
                }
            }

            return exception;
        }

        /// <summary>
        /// IMAP twin of Pop3ClientAuthenticate: one LOGIN attempt whose failure is swallowed, and
        /// the earliest exception is returned.
        /// </summary>
        private static System.Exception ImapClientLogin(IMAP_Client imapClient, string loginName, string password, System.Exception exception)
        {
            try
            {
                imapClient.Login(loginName, password);
            }
            catch (System.Exception e)
            {
                if (exception == null)
                {
                    exception = e;
                }
            }

            return exception;
        }

        /// <summary>
        /// Downloads the given messages one after another, raising OnMessageData for each. The
        /// batch event is raised only after all of them, so an exception from one message stops the
        /// loop and suppresses the done event.
        /// </summary>
        public void GetMessagesPOP3(POP3_Client pop3Client, int[] messageIds)
        {
            foreach (int id in messageIds)
            {
                GetMessagePOP3(pop3Client, id);
            }

            if (OnReadEmailsDoneIMAP != null)
            {
                OnReadEmailsDoneIMAP(pop3Client, new System.EventArgs()); 
            }
        }

        public void GetMessagePOP3(POP3_Client pop3Client, int messageId)
        {
            // The integer overload indexes the client's message collection by position; the string
            // overload below looks the message up by its UID.
            POP3_ClientMessage message = pop3Client.Messages[messageId];
            ProcessMessagePOP3(message);
        }

        public void GetMessagePOP3(POP3_Client pop3Client, string uid)
        {
            POP3_ClientMessage message = pop3Client.Messages[uid];
            ProcessMessagePOP3(message);
        }

        /// <summary>
        /// Retrieves one whole POP3 message, repairs its line endings with C_Mime.RepairMessageCrLf
        /// and raises OnMessageData with the repaired bytes. The internal date is DateTime.MinValue
        /// because POP3 supplies no server-side date.
        /// </summary>
        private void ProcessMessagePOP3(POP3_ClientMessage message)
        {
            byte[] messageBytes = message.MessageToByte();

            messageBytes = C_Mime.RepairMessageCrLf(messageBytes, System.Text.Encoding.UTF8);

            MemoryStream messageMemory = new MemoryStream(messageBytes);
            // A message the library cannot parse still reaches OnMessageData, whose args parse
            // the bytes with their own fallbacks.
            Mail_Message email = null;
            try
            {
                email = Mail_Message.ParseFromStream(messageMemory);
            }
            catch
            {
            }

            try
            {
                if (OnMessageData != null)
                {
                    EmailMessageEventArgs messageArgs = new EmailMessageEventArgs(AccountType.POP3, DataType.Message, message.UID, message.SequenceNumber, messageBytes, DateTime.MinValue);
                    OnMessageData(messageArgs);
                }
            }
            finally
            {
                // The finally block releases the stream and the parsed copy even when a subscriber
                // throws, and the exception still reaches the caller.
                messageMemory.Close();
                messageMemory.Dispose();
                messageMemory = null;

                if (email != null)
                {
                    email.Dispose();
                }
                email = null;
                messageBytes = null;
            }            
        }

        /// <summary>
        /// IMAP counterpart of ConnectClientPOP3. It connects on the configured port and SSL
        /// setting, with port fallbacks when autoConnect is on, logs in with LoginName and, on
        /// autoConnect, retries with LoginName followed by '@' and DomainIncoming. It throws the
        /// first recorded error when login does not succeed, unless throwErrors is false.
        /// </summary>
        public IMAP_Client ConnectClientIMAP(C_Account account, bool autoConnect = true, bool throwErrors = true)
        {
            System.Exception exception = null;
            int[] autoConnectPorts = new int[] { 110, 143, 993, 995 };

            account.IsConnected = false;
            account.IsAuthenticated = false;
            account.PortIncomingAuto = account.PortIncoming;

            IMAP_Client imapClient = new IMAP_Client();

            try
            {
                imapClient.Connect(account.ServerIncoming, account.PortIncoming, account.UseSslIncoming);
            }
            catch (System.Exception ee)
            {
                exception = ee;

                try
                {
                    imapClient.Dispose();
                }
                catch
                {
                }
                imapClient = new IMAP_Client();

            }
            if (autoConnect && !imapClient.IsConnected)
            {
                foreach (int port in autoConnectPorts)
                {
                    if (port != account.PortIncoming)
                    {
                        try
                        {
                            imapClient.Connect(account.ServerIncoming, port, account.UseSslIncoming);
                        }
                        catch (System.Exception e)
                        {
                            if (exception == null)
                            {
                                exception = e;
                            }
                        }

                        // PortIncomingAuto records the alternative port that produced the
                        // connection.
                        if (imapClient.IsConnected)
                        {
                            account.PortIncomingAuto = port;
                            break;
                        }


                        if (!account.UseSslIncoming)
                        {
                            try
                            {
                                imapClient.Connect(account.ServerIncoming, port, true);
                            }
                            catch (System.Exception e)
                            {
                                if (exception == null)
                                {
                                    exception = e;
                                }

                            }
                        }

                        if (imapClient.IsConnected)
                        {
                            account.PortIncomingAuto = port;
                            break;
                        }

                    }
                }
            }

            if (imapClient.IsConnected)
            {
                // First login uses the bare LoginName; ImapClientLogin keeps any earlier
                // connection error as the one that will be thrown.
                exception = ImapClientLogin(imapClient, account.LoginName, account.Password, exception);
                

                if (autoConnect)
                {
                    if (imapClient.IsConnected && !imapClient.IsAuthenticated)
                    {
                        exception = ImapClientLogin(imapClient, account.LoginName + "@" + account.DomainIncoming, account.Password, exception);
                    }

                    // The failure counter is reset only on the autoConnect path, as in the POP3
                    // connect.
                    if (imapClient.IsAuthenticated)
                    {
                        account.NotConnectionCounter = 0;
                    }
                }
            }

            account.IsConnected = imapClient.IsConnected;

            // IsAuthenticated was cleared at the start and is only copied from the client while it
            // is connected.
            if (imapClient.IsConnected)
            {
                account.IsAuthenticated = imapClient.IsAuthenticated;
            }

            if (!account.IsAuthenticated)
            {
                if (exception != null && throwErrors)
                {
                    throw exception;
                }
            }

            return imapClient;
        }

        /// <summary>
        /// Selects the folder, which changes the client's selected folder for later commands, and
        /// searches UNSEEN by sequence number (the first argument is false); the array length is
        /// the unseen count.
        /// </summary>
        public int[] GetUnseenIMAP(IMAP_Client imapClient, string folderName)
        {
            imapClient.SelectFolder(folderName);
            return imapClient.Search(false, null, "UNSEEN");
        }

        /// <summary>
        /// Same as GetUnseenIMAP but with the ALL criterion, giving every sequence number in the
        /// folder.
        /// </summary>
        public int[] GetAllMessagesIMAP(IMAP_Client imapClient, string folderName)
        {
            imapClient.SelectFolder(folderName);
            return imapClient.Search(false, null, "ALL");
        }

        /// <summary>
        /// Splits a comma-separated flag list, dropping empty entries, so "\\Seen,,\\Flagged"
        /// stores two flags.
        /// </summary>
        public string UploadMessageIMAP(IMAP_Client imapClient, string folderPath, string flags, DateTime internalDateTime, Stream stream, int count)
        {
            string[] flagsArray = flags.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return UploadMessageIMAP(imapClient, folderPath, flagsArray, internalDateTime, stream, count);
        }

        /// <summary>
        /// Appends a message to a folder and returns the UID it is expected to get. UIDNEXT is read
        /// before the APPEND, so the returned value is the UID the server will give the new
        /// message, provided nothing else adds to that folder in between. It returns null when no
        /// status comes back.
        /// </summary>
        public string UploadMessageIMAP(IMAP_Client imapClient, string folderPath, string[] flags, DateTime internalDateTime, Stream stream, int count)
        {
            string messageUid = null;

            // StoreMessage reads count bytes from the current position, so the stream is rewound
            // first.
            stream.Position = 0;

            IMAP_r_u_Status[] statuses = imapClient.FolderStatus(folderPath);

            imapClient.StoreMessage(folderPath, flags, internalDateTime, stream, count);

            if (statuses.Length > 0)
            {
                messageUid = statuses[0].UidNext.ToString();
            }

            return messageUid;
        }

        /// <summary>
        /// Renders the MailMessage to MIME text with C_MimeSource and encodes it with the message's
        /// BodyEncoding. It then opens an IMAP session for the folder's account, uploads the bytes
        /// and disconnects, returning the predicted UID from UploadMessageIMAP. Exceptions reach
        /// the caller.
        /// </summary>
        public string UploadMessage(System.Net.Mail.MailMessage mailMessage, C_Folder folder, string flagsStr, DateTime messageDate)
        {
            string uid = null;

            try
            {
                C_MimeSource countentSignature = new C_MimeSource(mailMessage, messageDate);
                byte[] messageByteData = mailMessage.BodyEncoding.GetBytes(countentSignature.MessageMimeString);

                MemoryStream messageMemory = new MemoryStream(messageByteData);
                messageMemory.Position = 0;

                IMAP_Client imapClientClient = ConnectClientIMAP(folder.Account);

                uid = UploadMessageIMAP(imapClientClient, folder.FullPath, flagsStr, messageDate, messageMemory, (int)messageMemory.Length);

                if (imapClientClient != null)
                {
                    imapClientClient.Disconnect();
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }

            return uid;
        }

        /// <summary>
        /// Marks each given UID for deletion on a fresh POP3 session and records every UID in
        /// folder.DeletedMessageUid, even one the server no longer lists. The marks belong to this
        /// session, which the disconnect at the end closes.
        /// </summary>
        public void DeleteMessagesPOP3(C_Folder folder, List<string> uids)
        {
            try
            {
                POP3_Client pop3Client = ConnectClientPOP3(folder.Account);

                foreach (string uid in uids)
                {
                    if (pop3Client.Messages[uid] != null)
                    {
                        pop3Client.Messages[uid].MarkForDeletion();
                    }
                    folder.DeletedMessageUid.Add(uid);
                }

                if (pop3Client != null)
                {
                    pop3Client.Disconnect();
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Opens a session for the folder's account, moves the given messages and disconnects.
        /// </summary>
        public void MoveMessagesIMAP(C_Folder folder, string targetFolderFullPath, string messagesStr, bool uid, bool expunge)
        {
            try
            {
                IMAP_Client imapClient = ConnectClientIMAP(folder.Account);
                MoveMessagesIMAP(imapClient, folder, targetFolderFullPath, messagesStr, uid, expunge);

                if (imapClient != null)
                {
                    imapClient.Disconnect();
                }

            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Does nothing when source and target are the same folder, compared case-insensitively, so
        /// moving from "INBOX" to "inbox" is skipped. uid decides whether messagesStr holds UIDs or
        /// sequence numbers. An empty string gives an empty sequence set.
        /// </summary>
        public void MoveMessagesIMAP(IMAP_Client imapClient, C_Folder folder, string targetFolderFullPath, string messagesStr, bool uid, bool expunge)
        {
            if (folder.FullPath.ToLower() != targetFolderFullPath.ToLower())
            {
                imapClient.SelectFolder(folder.FullPath);

                IMAP_SequenceSet seqSet = new IMAP_SequenceSet();

                if (!string.IsNullOrEmpty(messagesStr))
                {
                    // messagesStr uses IMAP sequence-set syntax such as "1,3,5:7".
                    seqSet.Parse(messagesStr);
                }

                imapClient.MoveMessages(uid, seqSet, targetFolderFullPath, expunge);
            }
        }

        public void CopyMessagesIMAP(C_Folder folder, string targetFolderFullPath, string messagesStr, bool uid, bool expunge)
        {
            try
            {
                IMAP_Client imapClient = ConnectClientIMAP(folder.Account);
                CopyMessagesIMAP(imapClient, folder, targetFolderFullPath, messagesStr, uid, expunge);

                if (imapClient != null)
                {
                    imapClient.Disconnect();
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Copies the given messages into another folder after selecting the source, skipping the
        /// copy when source and target match case-insensitively.
        /// </summary>
        public void CopyMessagesIMAP(IMAP_Client imapClient, C_Folder folder, string targetFolderFullPath, string messagesStr, bool uid, bool expunge)
        {
            if (folder.FullPath.ToLower() != targetFolderFullPath.ToLower())
            {
                imapClient.SelectFolder(folder.FullPath);

                IMAP_SequenceSet seqSet = new IMAP_SequenceSet();

                if (!string.IsNullOrEmpty(messagesStr))
                {
                    seqSet.Parse(messagesStr);
                }

                imapClient.CopyMessages(uid, seqSet, targetFolderFullPath);

                // EXPUNGE removes every message flagged \Deleted in the selected source folder,
                // not only the ones just copied.
                if (expunge)
                {
                    imapClient.Expunge();
                }
            }
        }

        #region --- IMAP FOLDERS ---

        /// <summary>
        /// Account overload: opens its own IMAP session, creates the folder and disconnects; the
        /// IMAP_Client overload below reuses an open session.
        /// </summary>
        public void CreateFolderIMAP(C_Account account, string fullPath)
        {
            try
            {
                IMAP_Client imapClient = ConnectClientIMAP(account);
                CreateFolderIMAP(imapClient, fullPath);

                if (imapClient != null)
                {
                    imapClient.Disconnect();
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        public void CreateFolderIMAP(IMAP_Client imapClient, string folderPath)
        {
            imapClient.CreateFolder(folderPath);
        }

        /// <summary>
        /// Account overload: opens its own session, deletes the folder and disconnects.
        /// </summary>
        public void DeleteFolderIMAP(C_Account account, string fullPath)
        {
            try
            {
                IMAP_Client imapClient = ConnectClientIMAP(account);
                DeleteFolderIMAP(imapClient, fullPath);

                if (imapClient != null)
                {
                    imapClient.Disconnect();
                }


            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        public void DeleteFolderIMAP(IMAP_Client imapClient, string folderPath)
        {
            imapClient.DeleteFolder(folderPath);
        }

        /// <summary>
        /// Account overload: opens its own session, renames and disconnects; the newName argument
        /// is passed on as the complete new path.
        /// </summary>
        public void RenameFolderIMAP(C_Account account, string fullPath, string newName)
        {
            try
            {
                IMAP_Client imapClient = ConnectClientIMAP(account);
                RenameFolderIMAP(imapClient, fullPath, newName);

                if (imapClient != null)
                {
                    imapClient.Disconnect();
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// newFullPath is sent as the whole target path, so the folder ends up wherever that path
        /// points in the hierarchy.
        /// </summary>
        public void RenameFolderIMAP(IMAP_Client imapClient, string folderPath, string newFullPath)
        {
            imapClient.RenameFolder(folderPath, newFullPath);
        }
        #endregion

        /// <summary>
        /// Sets \Deleted on the given messages (expunging when asked), then records each
        /// comma-separated entry of messagesStr in folder.DeletedMessageUid. A range such as "5:7"
        /// is recorded as that literal text, not as three UIDs.
        /// </summary>
        public void DeleteMessageIMAP(C_Folder folder, bool uid, string messagesStr, bool expunge)
        {
            StoreMessageFlagsIMAP(folder, uid, messagesStr, IMAP_Flags_SetType.Add, "\\Deleted", expunge);

            string[] messages = messagesStr.Split(new char[] { ',' });

            foreach (string message in messages)
            {
                folder.DeletedMessageUid.Add(message);
            }
        }

        /// <summary>
        /// Same as the full overload with expunge off.
        /// </summary>
        public void StoreMessageFlagsIMAP(C_Folder folder, bool uid, string messagesStr, IMAP_Flags_SetType flagsSetType, string flags)
        {
            StoreMessageFlagsIMAP(folder, uid, messagesStr, flagsSetType, flags, false);
        }

        /// <summary>
        /// Runs on a fresh session: connect, select the folder, store the flags, optionally
        /// expunge, then disconnect.
        /// </summary>
        public void StoreMessageFlagsIMAP(C_Folder folder, bool uid, string messagesStr, IMAP_Flags_SetType flagsSetType, string flags, bool expunge)
        {
            try
            {
                IMAP_Client imapClient = ConnectClientIMAP(folder.Account);
                imapClient.SelectFolder(folder.FullPath);

                StoreMessageFlagsIMAP(imapClient, messagesStr, flagsSetType, flags, uid);

                if (expunge)
                {
                    imapClient.Expunge();
                }

                if (imapClient != null)
                {
                    imapClient.Disconnect();
                }

            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Defaults to UID addressing, so messagesStr must hold UIDs here.
        /// </summary>
        public void StoreMessageFlagsIMAP(IMAP_Client imapClient, string messagesStr, IMAP_Flags_SetType flagsSetType, string flags)
        {
            StoreMessageFlagsIMAP(imapClient, messagesStr, flagsSetType, flags, true);
        }

        /// <summary>
        /// flags is comma separated, for example "\\Seen,\\Flagged" gives two flags; flagsSetType
        /// chooses whether they are added, removed or replace the message's flags. The folder must
        /// already be selected on imapClient.
        /// </summary>
        public void StoreMessageFlagsIMAP(IMAP_Client imapClient, string messagesStr, IMAP_Flags_SetType flagsSetType, string flags, bool uid)
        {
            IMAP_SequenceSet seqSet = new IMAP_SequenceSet();

            if (!string.IsNullOrEmpty(messagesStr))
            {
                seqSet.Parse(messagesStr);
            }

            string[] flagsArray = flags.Split(new char[] { ',' });

            imapClient.StoreMessageFlags(uid, seqSet, flagsSetType, flagsArray);
        }

        /// <summary>
        /// Joins the ids into a set string: [3, 7, 9] becomes "3,7,9". An empty array gives an
        /// empty sequence set, which is still passed on.
        /// </summary>
        public void GetMessagesIMAP(IMAP_Client imapClient, int[] messages, bool uid = false)
        {
            IMAP_SequenceSet seqSet = new IMAP_SequenceSet();
            string messagesStr = string.Empty;

            foreach(int id in messages)
            {
                messagesStr = messagesStr + id.ToString() + ",";
            }
            messagesStr = messagesStr.TrimEnd(',');


            if (!string.IsNullOrEmpty(messagesStr))
            {
                seqSet.Parse(messagesStr);
            }
            GetMessagesIMAP(imapClient, seqSet, uid);
        }

        public void GetMessagesIMAP(IMAP_Client imapClient, string messagesStr, bool uid = false)
        {

            IMAP_SequenceSet seqSet = new IMAP_SequenceSet();

            if (!string.IsNullOrEmpty(messagesStr))
            {
                seqSet.Parse(messagesStr);
            }
            GetMessagesIMAP(imapClient, seqSet, uid);
        }

        /// <summary>
        /// Fetches full messages and raises OnMessageData for each. Per message the server returns
        /// UID, FLAGS, INTERNALDATE and BODY.PEEK[]; the peek form leaves \Seen unchanged on the
        /// server. The UID, flags and date handlers store their values in fields that
        /// EmailStoringCompletedIMAP reads when the body finishes, so each message's metadata must
        /// arrive before its body. Fetch returns once all responses have been handled.
        /// </summary>
        public void GetMessagesIMAP(IMAP_Client imapClient, IMAP_SequenceSet seqSet, bool uid = false)
        {
            try
            {

                _currentMessageSeqNumber = -1;
                _nextMessageCount = 0;

                _imapBodyDataItems = new IMAP_Fetch_DataItem[4];
                _imapBodyDataItems[0] = new IMAP_Fetch_DataItem_Uid();
                _imapBodyDataItems[1] = new IMAP_Fetch_DataItem_Flags();
                _imapBodyDataItems[2] = new IMAP_Fetch_DataItem_InternalDate();
                _imapBodyDataItems[3] = new IMAP_Fetch_DataItem_BodyPeek();

                IMAP_Client_FetchHandler fetchHandler = new IMAP_Client_FetchHandler();

                // Only the UID, flags, date, body and next-message handlers record anything; the
                // header and envelope handlers have empty bodies.
                fetchHandler.Rfc822Header += new EventHandler<LumiSoft.Net.EventArgs<string>>(fetchHandler_Rfc822HeaderMessage);
                fetchHandler.Flags += new EventHandler<LumiSoft.Net.EventArgs<string[]>>(fetchHandler_Flags_Message);
                fetchHandler.UID += new EventHandler<LumiSoft.Net.EventArgs<long>>(fetchHandler_UID_Message);
                fetchHandler.InternalDate += new EventHandler<LumiSoft.Net.EventArgs<DateTime>>(fetchHandler_InternalDateMessage);
                fetchHandler.Body += new EventHandler<IMAP_Client_Fetch_Body_EArgs>(fetchHandler_Body);
                fetchHandler.Envelope += new EventHandler<LumiSoft.Net.EventArgs<IMAP_Envelope>>(fetchHandler_EnvelopeMessage);
                fetchHandler.NextMessage += new EventHandler(fetchHandler_NextMessage_Body);

                imapClient.Fetch(uid, seqSet, _imapBodyDataItems, fetchHandler);


                // A subscriber's exception from the done event is swallowed, so it never turns a
                // finished fetch into a failure.
                if (OnReadEmailsDoneIMAP != null)
                {
                    try
                    {
                        OnReadEmailsDoneIMAP(imapClient, new System.EventArgs());
                    }
                    catch
                    {

                    }
                }
            }
            catch
            {
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Marks the start of a new message's response by recording its sequence number for the
        /// body event args.
        /// </summary>
        private void fetchHandler_NextMessage_Body(object sender, EventArgs e)
        {
            IMAP_Client_FetchHandler fetchHandler = sender as IMAP_Client_FetchHandler;

            _currentMessageSeqNumber = fetchHandler.CurrentSeqNo;
        }

        private void fetchHandler_Rfc822TextMessage(object sender, EventArgs<string> e)
        {
        }

        private void fetchHandler_Rfc822HeaderMessage(object sender, EventArgs<string> e)
        {
        }

        /// <summary>
        /// Stores the server's INTERNALDATE for the message being fetched; if reading the value
        /// throws, the current time is used.
        /// </summary>
        private void fetchHandler_InternalDateMessage(object sender, EventArgs<DateTime> e)
        {
            try
            {
                _internalDateMessage = e.Value;
            }
            catch
            {
                _internalDateMessage = DateTime.Now;
            }
        }

        private void fetchHandler_EnvelopeMessage(object sender, EventArgs<IMAP_Envelope> e)
        {
        }

        private void fetchHandler_Rfc822Text(object sender, EventArgs<string> e)
        {
        }

        /// <summary>
        /// Saves the filtered flag list of the current message; EmailStoringCompletedIMAP copies it
        /// into the event args.
        /// </summary>
        private void fetchHandler_Flags_Message(object sender, EventArgs<string[]> e)
        {
            string flagsStr;
            try
            {
                flagsStr = string.Join(",", e.Value);
            }
            catch
            {
                
            }

            _flagsIncomingBody = ParseFlags(e);
            
        }

        /// <summary>
        /// Gives the library a MemoryStream to write the body into and subscribes to
        /// StoringCompleted, so OnMessageData is raised only after the whole body has been stored.
        /// </summary>
        private void fetchHandler_Body(object sender, IMAP_Client_Fetch_Body_EArgs e)
        {
            IMAP_Client_FetchHandler fetchHandler = sender as IMAP_Client_FetchHandler;

            MemoryStream memoryStream = new MemoryStream();

            e.Stream = memoryStream;
            _currentHeadSeqNumber = fetchHandler.CurrentSeqNo;

            e.StoringCompleted += new EventHandler(EmailStoringCompletedIMAP);
        }

        /// <summary>
        /// Copies the stored body out of its MemoryStream, repairs line endings and raises
        /// OnMessageData. The args carry the UID, sequence number, date and flags recorded earlier
        /// for the same response. Without a subscriber nothing is built.
        /// </summary>
        private void EmailStoringCompletedIMAP(object sender, EventArgs e)
        {
            IMAP_Client_Fetch_Body_EArgs imapBodyArgs = sender as IMAP_Client_Fetch_Body_EArgs;

            if (OnMessageData != null)
            {
                MemoryStream memoryStream = imapBodyArgs.Stream as MemoryStream;
                // The library leaves the stream at its end after writing, so it is rewound before
                // reading.
                memoryStream.Position = 0;

                byte[] messageBytes = new byte[memoryStream.Length];

                // A MemoryStream returns the full requested count in one Read, so this single call
                // copies the whole body.
                memoryStream.Read(messageBytes, 0, (int)memoryStream.Length);
                
                messageBytes = C_Mime.RepairMessageCrLf(messageBytes, System.Text.Encoding.UTF8);

                _messageArgs = new EmailMessageEventArgs(AccountType.IMAP, DataType.Message, CreateUid(_currentMessageUID), _currentMessageSeqNumber, messageBytes, _internalDateMessage);
                _messageArgs.Flags = _flagsIncomingBody.ToArray();
                OnMessageData(_messageArgs);
                imapBodyArgs.Stream.Close();
            }
        }

        /// <summary>
        /// Returns the UID unchanged; every IMAP event args UID passes through here, so this is the
        /// one place to change its format.
        /// </summary>
        public string CreateUid(string currentUid)
        {
            return currentUid;
        }

        /// <summary>
        /// Builds the set in reverse order: [1, 2, 3] becomes "3,2,1". An empty array skips the
        /// fetch entirely, unlike the string overload, which fetches with an empty set.
        /// </summary>
        public void GetHeadersIMAP(IMAP_Client imapClient, int[] messages)
        {
            IMAP_SequenceSet seqSet = new IMAP_SequenceSet();

            string messagesStr = string.Empty;

            for (int l = messages.Length - 1; l >= 0; l--)
            {
                 messagesStr = messagesStr + messages[l].ToString() + ",";
            }

            messagesStr = messagesStr.TrimEnd(',');

            if (!string.IsNullOrEmpty(messagesStr))
            {
                seqSet.Parse(messagesStr);
                GetHeadersIMAP(imapClient, seqSet);
            }
        }

        public void GetHeadersIMAP(IMAP_Client imapClient, string messagesStr)
        {
            IMAP_SequenceSet seqSet = new IMAP_SequenceSet();

            if (!string.IsNullOrEmpty(messagesStr))
            {
                seqSet.Parse(messagesStr);
            }
            GetHeadersIMAP(imapClient, seqSet);
        }

        /// <summary>
        /// Fetches UID, FLAGS, the RFC 822 header and INTERNALDATE by sequence number and raises
        /// one OnHeaderData per message. Each NextMessage callback publishes the message collected
        /// so far and starts a new one, and the call after Fetch publishes the last message. Trace
        /// for messages A, B and C: NextMessage(A) publishes nothing because the sequence number is
        /// -1; NextMessage(B) publishes A; NextMessage(C) publishes B; ProcessHeaderData publishes
        /// C.
        /// </summary>
        public void GetHeadersIMAP(IMAP_Client imapClient, IMAP_SequenceSet seqSet)
        {
            #region --- Download header ---
            _currentHeadSeqNumber = -1;

            _imapHeadersDataItems = new IMAP_Fetch_DataItem[4];
            _imapHeadersDataItems[0] = new IMAP_Fetch_DataItem_Uid();
            _imapHeadersDataItems[1] = new IMAP_Fetch_DataItem_Flags();
            _imapHeadersDataItems[2] = new IMAP_Fetch_DataItem_Rfc822Header();
            _imapHeadersDataItems[3] = new IMAP_Fetch_DataItem_InternalDate();

            IMAP_Client_FetchHandler fetchHandler = new IMAP_Client_FetchHandler();

            fetchHandler.UID += new EventHandler<LumiSoft.Net.EventArgs<long>>(fetchHandler_UID);
           fetchHandler.Flags += new EventHandler<LumiSoft.Net.EventArgs<string[]>>(fetchHandler_Flags);
            fetchHandler.Rfc822Header += new EventHandler<LumiSoft.Net.EventArgs<string>>(fetchHandler_Rfc822Header);
            fetchHandler.InternalDate += new EventHandler<LumiSoft.Net.EventArgs<DateTime>>(fetchHandler_InternalDate);

            fetchHandler.NextMessage += new EventHandler(fetchHandler_NextMessage);

            _currentHeaderUID = null;
            imapClient.Fetch(false, seqSet, _imapHeadersDataItems, fetchHandler);

            ProcessHeaderData();
            #endregion
        }

        /// <summary>
        /// Builds header args from the collected header text, UID, sequence number and date, and
        /// raises OnHeaderData. Missing or empty flags become null instead of an empty array. Any
        /// exception, including one from a subscriber or from a null header string, is swallowed so
        /// the fetch carries on with the next message.
        /// </summary>
        private void ProcessHeaderData()
        {
            try
            {
                _headerArgs = new EmailMessageEventArgs(AccountType.IMAP, DataType.Header, CreateUid(_currentHeaderUID), _currentHeadSeqNumber, _currentHeader, _internalDate);

                if (_flagsIncomingHeader == null || _flagsIncomingHeader.Count == 0)
                {
                    _headerArgs.Flags = null;
                }
                else
                {
                    _headerArgs.Flags = _flagsIncomingHeader.ToArray();
                }

                if (!_headerArgs.DataSent)
                {
                    if (OnHeaderData != null)
                    {
                        OnHeaderData(_headerArgs);
                        _headerArgs.DataSent = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the header fetch's INTERNALDATE; it is not reset between messages, so a message
        /// without a date keeps the previous message's value.
        /// </summary>
        private void fetchHandler_InternalDate(object sender, LumiSoft.Net.EventArgs<DateTime> e)
        {
            try
            {
                _internalDate = e.Value;
            }
            catch
            {
                _internalDate = DateTime.Now;
            }
        }

        /// <summary>
        /// Publishes the previous message (when one has started and someone listens), then records
        /// the new sequence number and clears the per-message fields, so values never leak from one
        /// message into the next.
        /// </summary>
        private void fetchHandler_NextMessage(object sender, EventArgs e)
        {
            _nextMessageCount++;

            IMAP_Client_FetchHandler fetchHandler = sender as IMAP_Client_FetchHandler;
            // The sequence number is still the previous message's at this point, which is why
            // publishing happens before it is overwritten.
            if (_currentHeadSeqNumber >= 0 && OnHeaderData != null)
            {
                ProcessHeaderData();
            }
            _currentHeadSeqNumber = fetchHandler.CurrentSeqNo;

            _currentHeader = null;
            _currentMessageUID = null;
            _currentHeaderUID = null;
            _flagsIncomingHeader = null;
        }

        /// <summary>
        /// Header-fetch UID, kept as text for the event args.
        /// </summary>
        private void fetchHandler_UID(object sender, LumiSoft.Net.EventArgs<long> e)
        {
            _currentHeaderUID = e.Value.ToString();
            OnHeaderDataIfAllReceived(sender);
        }

        /// <summary>
        /// Body-fetch UID, recorded together with the sequence number of the response it belongs
        /// to.
        /// </summary>
        private void fetchHandler_UID_Message(object sender, LumiSoft.Net.EventArgs<long> e)
        {
            IMAP_Client_FetchHandler fetchHandler = sender as IMAP_Client_FetchHandler;
            _currentMessageUID = e.Value.ToString();
            _currentMessageSeqNumber = fetchHandler.CurrentSeqNo;
        }

        /// <summary>
        /// Saves the filtered header-fetch flags; the empty catch around the join only absorbs a
        /// failure there, and the bare rethrow keeps the stack trace of any other error.
        /// </summary>
        private void fetchHandler_Flags(object sender, LumiSoft.Net.EventArgs<string[]> e)
        {
            try
            {
                string flagsStr;
                try
                {
                    flagsStr = string.Join(",", e.Value);
                }
                catch
                {

                }

                _flagsIncomingHeader = ParseFlags(e);
            }
            catch
            {
                throw;
            }
            finally
            {
                OnHeaderDataIfAllReceived(sender);
            }

        }

        /// <summary>
        /// Drops server-specific keywords that start with "XAOL-" or "$hasEmbedded" (compared
        /// case-insensitively) and keeps every other flag in its original order. Example:
        /// ["\\Seen", "XAOL-X", "$HasEmbeddedY", "\\Flagged"] gives ["\\Seen", "\\Flagged"]. The
        /// index only advances when nothing was removed, so adjacent matches are all dropped. A
        /// null value makes the List constructor throw.
        /// </summary>
        private static List<string> ParseFlags(LumiSoft.Net.EventArgs<string[]> e)
        {
            List<string> incomingFlags = new List<string>(e.Value);

            int firstIndex = 0;
            while (firstIndex < incomingFlags.Count)
            {
                if (incomingFlags[firstIndex].StartsWith("XAOL-", StringComparison.CurrentCultureIgnoreCase))
                {
                    incomingFlags.RemoveAt(firstIndex);
                }
                else if (incomingFlags[firstIndex].StartsWith("$hasEmbedded", StringComparison.CurrentCultureIgnoreCase))
                {
                    incomingFlags.RemoveAt(firstIndex);
                }
                else
                {
                    firstIndex++;
                }
            }

            return incomingFlags;
        }

        private void OnHeaderDataIfAllReceived(object sender)
        {
        }

        /// <summary>
        /// Header text of the current message; ProcessHeaderData turns it into the header args.
        /// </summary>
        private void fetchHandler_Rfc822Header(object sender, LumiSoft.Net.EventArgs<string> e)
        {
            _currentHeader = e.Value;
            OnHeaderDataIfAllReceived(sender);
        }

        /// <summary>
        /// Selects the folder, joins the UIDs with commas into a UID set and replaces their flags
        /// with exactly the given ones, clearing any flag not listed. It always returns 0 and
        /// rethrows any failure.
        /// </summary>
        public int ChangeFlags(C_Account account, C_Folder folder, string[] messageUid, string[] flags)
        {
            int result = 0;

            try
            {
                IMAP_Client imapClient = ConnectClientIMAP(account);
                imapClient.SelectFolder(folder.FullPath);

                IMAP_SequenceSet seqSet = new IMAP_SequenceSet();
                string messagesStr = string.Empty;

                foreach (string uid in messageUid)
                {
                    messagesStr = messagesStr + uid + ",";
                }
                messagesStr = messagesStr.TrimEnd(',');

                if (!string.IsNullOrEmpty(messagesStr))
                {
                    seqSet.Parse(messagesStr);
                }

                imapClient.StoreMessageFlags(true, seqSet, IMAP_Flags_SetType.Replace, flags);

                if (imapClient != null)
                {
                    imapClient.Disconnect();
                }

            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Counts unseen messages in the inbox on a fresh IMAP session and disconnects; the server
        /// treats the name INBOX case-insensitively, so "inbox" reaches it.
        /// </summary>
        private int NotifyIMAP4(C_Account account)
        {
            int result = 0;
            try
            {
                IMAP_Client imapClient = ConnectClientIMAP(account);

                int[] unseenMessagesCount = GetUnseenIMAP(imapClient, "inbox");

                if (unseenMessagesCount != null)
                {
                    result = unseenMessagesCount.Length;
                }

                if (imapClient != null)
                {
                    imapClient.Disconnect();
                }

            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Returns the number of messages the POP3 server lists, on a fresh session that is
        /// disconnected afterwards; errors reach the caller.
        /// </summary>
        private int NotifyPOP3(C_Account account)
        {
            int result = 0;

            try
            {
                POP3_Client pop3Client = ConnectClientPOP3(account);

                result = pop3Client.Messages.Count;

                if (pop3Client != null)
                {
                    pop3Client.Disconnect();
                }

            }
            catch
            {
                result = -1;
                throw;
            }

            return result;
        }

        public int NotifyPOP3(string host, int port, bool useSSL, string loginName, string password)
        {
            int result = -1;

            return result;
        }

        /// <summary>
        /// Returns the text after the first '@': "name@host" gives "host", and "a@b@c" gives "b@c".
        /// Null input or text with no '@' gives an empty string.
        /// </summary>
        public static string GetEmailDomain(string emailAddress)
        {
            string result = string.Empty;

            try
            {
                if (emailAddress != null)
                {
                    int index = emailAddress.IndexOf('@');
                    if (index >= 0)
                    {
                        result = emailAddress.Substring(index + 1);
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Splits on commas and semicolons, checks each piece with MailAddress and drops any piece
        /// that does not parse. It returns the survivors in MailAddress's normalised string form.
        /// Null or empty input returns null, as does input where no piece parses, because splitting
        /// the still-null joined string throws and the outer catch swallows it.
        /// </summary>
        public static string[] GetEmailAddresses(string emailAddressesString)
        {
            string[] emailArray = null;
            string emailStr = null;

            try
            {
                if (!string.IsNullOrEmpty(emailAddressesString))
                {
                    string[] tempArray = emailAddressesString.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

                    for (int iN = 0; iN < tempArray.Length; iN++)
                    {
                        try
                        {
                            MailAddress ema = new MailAddress(tempArray[iN]);

                            // The trailing comma this leaves is harmless: RemoveEmptyEntries in
                            // the split below discards the empty last piece.
                            emailStr = emailStr + ema.ToString() + ",";
                        }
                        catch
                        {

                        }
                    }

                    emailArray = emailStr.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

                    return emailArray;
                }
            }
            catch
            {
            }

            return emailArray;
        }

        /// <summary>
        /// Like GetEmailAddresses but keeps every piece. Pieces that parse are replaced by the bare
        /// address, without their display name; pieces that do not parse stay exactly as written,
        /// including their spaces. Null or empty input returns null.
        /// </summary>
        public static string[] GetEmailPureAddresses(string emailAddressesString)
        {
            if (!string.IsNullOrEmpty(emailAddressesString))
            {
                string[] emailArray = emailAddressesString.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

                for (int iN = 0; iN < emailArray.Length; iN++)
                {
                    try
                    {
                        MailAddress ema = new MailAddress(emailArray[iN]);
                        emailArray[iN] = ema.Address;
                    }
                    catch
                    {

                    }
                }

                return emailArray;
            }

            return null;
        }
    }
}
