/*
 * Stand-in for LumiSoft.Net's MIME and mail message types over MimeKit (see Common.cs).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;
using MimeKit.Utils;

namespace LumiSoft.Net.MIME
{
    /// <summary>One MIME entity.</summary>
    public class MIME_Entity
    {
        private readonly MimeEntity _entity;

        internal MIME_Entity(MimeEntity entity)
        {
            _entity = entity;
        }

        /// <summary>The Content-Type header field, or null when the entity has none.</summary>
        public MIME_h_ContentType ContentType
        {
            get
            {
                if (_entity == null || !_entity.Headers.Contains(HeaderId.ContentType)) return null;
                return new MIME_h_ContentType(_entity.ContentType);
            }
        }

        /// <summary>The Content-Disposition header field, or null when the entity has none.</summary>
        public MIME_h_ContentDisposition ContentDisposition
        {
            get
            {
                if (_entity == null || _entity.ContentDisposition == null) return null;
                return new MIME_h_ContentDisposition(_entity.ContentDisposition);
            }
        }

        public MIME_h_Collection Header
        {
            get { return new MIME_h_Collection(_entity.Headers); }
        }
    }

    /// <summary>One header field.</summary>
    public class MIME_h
    {
        private readonly Header _header;

        internal MIME_h(Header header)
        {
            _header = header;
        }

        public string Name
        {
            get { return _header.Field; }
        }

        public string ValueToString()
        {
            return _header.Value;
        }
    }

    public class MIME_h_Collection : IEnumerable<MIME_h>
    {
        private readonly HeaderList _headers;

        internal MIME_h_Collection(HeaderList headers)
        {
            _headers = headers;
        }

        public IEnumerator<MIME_h> GetEnumerator()
        {
            return _headers.Select(h => new MIME_h(h)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class MIME_h_ContentType
    {
        private readonly ContentType _contentType;

        internal MIME_h_ContentType(ContentType contentType)
        {
            _contentType = contentType;
        }

        public string Param_Charset
        {
            get { return _contentType.Charset; }
        }

        public string Param_Name
        {
            get { return _contentType.Name; }
        }

        /// <summary>For example "text/plain".</summary>
        public string TypeWithSubtype
        {
            get { return _contentType.MimeType; }
        }
    }

    public class MIME_h_ContentDisposition
    {
        private readonly ContentDisposition _disposition;

        internal MIME_h_ContentDisposition(ContentDisposition disposition)
        {
            _disposition = disposition;
        }

        public string Param_FileName
        {
            get { return _disposition.FileName; }
        }
    }
}

namespace LumiSoft.Net.Mail
{
    using LumiSoft.Net.MIME;

    /// <summary>A mail message (RFC 5322) parsed with MimeKit.</summary>
    public class Mail_Message : MIME_Entity, IDisposable
    {
        private MimeMessage _message;

        /// <summary>
        /// Base is given the message body, so the Header and ContentType of a Mail_Message come
        /// from the body part, which MimeKit gives only the Content-* fields. In LumiSoft, a
        /// Mail_Message's Header holds all its top-level fields, such as From and Subject.
        /// </summary>
        private Mail_Message(MimeMessage message) : base(message.Body)
        {
            _message = message;
        }

        public static Mail_Message ParseFromStream(Stream stream)
        {
            return new Mail_Message(MimeMessage.Load(stream));
        }

        /// <summary>Parses with headerEncoding as the charset of unencoded 8-bit header text.</summary>
        public static Mail_Message ParseFromStream(Stream stream, Encoding headerEncoding)
        {
            ParserOptions options = new ParserOptions();
            options.CharsetEncoding = headerEncoding;
            return new Mail_Message(MimeMessage.Load(options, stream));
        }

        /// <summary>The message and all its nested entities, depth-first; index 0 is the message itself.</summary>
        public MIME_Entity[] AllEntities
        {
            get
            {
                List<MIME_Entity> result = new List<MIME_Entity>();
                result.Add(this);
                AddChildren(_message.Body as Multipart, result);
                return result.ToArray();
            }
        }

        private static void AddChildren(Multipart multipart, List<MIME_Entity> result)
        {
            if (multipart == null) return;
            foreach (MimeEntity child in multipart)
            {
                result.Add(new MIME_Entity(child));
                AddChildren(child as Multipart, result);
            }
        }

        public MIME_Entity[] Attachments
        {
            get { return _message.Attachments.Select(a => new MIME_Entity(a)).ToArray(); }
        }

        /// <summary>The Date header as local time, or DateTime.MinValue when there is none.</summary>
        public DateTime Date
        {
            get
            {
                if (!_message.Headers.Contains(HeaderId.Date)) return DateTime.MinValue;
                return _message.Date.LocalDateTime;
            }
        }

        /// <summary>The Message-ID with its angle brackets, or null.</summary>
        public string MessageID
        {
            get { return _message.MessageId == null ? null : "<" + _message.MessageId + ">"; }
        }

        public string Subject
        {
            get { return _message.Subject; }
        }

        /// <summary>The From mailboxes, or null when the header is missing.</summary>
        public Mail_t_MailboxList From
        {
            get
            {
                if (!_message.Headers.Contains(HeaderId.From)) return null;
                return new Mail_t_MailboxList(_message.From);
            }
        }

        /// <summary>The Received header fields, newest first as in the message.</summary>
        public Mail_h_Received[] Received
        {
            get
            {
                List<Mail_h_Received> result = new List<Mail_h_Received>();
                foreach (Header header in _message.Headers)
                {
                    if (header.Id != HeaderId.Received) continue;
                    string value = header.Value;
                    int index = value.LastIndexOf(';');
                    DateTimeOffset time;
                    if (index >= 0 && DateUtils.TryParse(value.Substring(index + 1).Trim(), out time))
                    {
                        result.Add(new Mail_h_Received(time.LocalDateTime));
                    }
                    else
                    {
                        result.Add(new Mail_h_Received(DateTime.MinValue));
                    }
                }
                return result.ToArray();
            }
        }

        /// <summary>The text/plain body, or null.</summary>
        public string BodyText
        {
            get { return _message.TextBody; }
        }

        /// <summary>The text/html body, or null.</summary>
        public string BodyHtmlText
        {
            get { return _message.HtmlBody; }
        }

        public void Dispose()
        {
            if (_message != null)
            {
                _message.Dispose();
                _message = null;
            }
        }
    }

    /// <summary>A list of mailboxes such as the From field.</summary>
    public class Mail_t_MailboxList
    {
        private readonly InternetAddressList _list;

        internal Mail_t_MailboxList(InternetAddressList list)
        {
            _list = list;
        }

        public override string ToString()
        {
            return _list.ToString();
        }
    }

    /// <summary>One Received header field.</summary>
    public class Mail_h_Received
    {
        /// <summary>
        /// This stub keeps only the time. LumiSoft's Mail_h_Received also parses the other parts of
        /// the field, such as from and by.
        /// </summary>
        public Mail_h_Received(DateTime time)
        {
            Time = time;
        }

        /// <summary>The date-time after the ';'.</summary>
        public DateTime Time { get; private set; }
    }
}
