/*
 * Builds MIME text for a MailMessage by hand from its subject, addresses, body and attachments,
 * with the Date header taken from the time passed to the constructor. Each read of
 * MessageMimeString creates a new Message-ID and, when there are attachments, a new multipart
 * boundary, so two reads return different text. Attachments are written as base64 parts after the
 * body inside a multipart/mixed envelope. Without attachments the result is a single-part text
 * message.
 */
using System;
using System.Text;
using System.Net.Mail;
using System.Net.Mime;

namespace EasyEmailClassLibrary
{
    public class C_MimeSource
    {
        private System.Net.Mail.MailMessage _message;
        /// <summary>
        /// Starts as the current time, but the constructor overwrites it.
        /// </summary>
        private DateTime _messageDate = DateTime.Now;

        public C_MimeSource(MailMessage message, DateTime messageDate)
        {
            _message = message;
            _messageDate = messageDate;
        }

        public MailMessage Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        public string MessageMimeString
        {
            get
            {
                string messageMime = string.Empty;
                string linebreak = "\r\n";

                messageMime += "MIME-Version: 1.0" + linebreak;
                messageMime += "Message-ID: <" + Guid.NewGuid().ToString() + "@Mail.EasyEmail.example>" + linebreak;
                messageMime += "Subject: " + this._message.Subject.ToString() + linebreak;
                messageMime += "From: " + this._message.From + linebreak;
                // The "r" format yields the RFC 1123 day, date and time form ending in GMT.
                messageMime += "Date: " + this._messageDate.ToString("r") + linebreak;
                messageMime += "To: " + this._message.To.ToString() + linebreak;
                // Cc and Bcc lines appear only when their collections render to a non-empty
                // string, that is, when they hold at least one address.
                if (!String.IsNullOrEmpty(this._message.CC.ToString()))
                    messageMime += "Cc: " + this._message.CC.ToString() + linebreak;
                if (!String.IsNullOrEmpty(this._message.Bcc.ToString()))
                    messageMime += "Bcc: " + this._message.Bcc.ToString() + linebreak;
                // Stays null when there are no attachments. It is read again only inside the later
                // attachment branch, which is guarded by the same count check.
                ContentType multipart = null;
                if (this._message.Attachments.Count > 0)
                {
                    multipart = new ContentType("multipart/mixed");
                    // The N format gives 32 hex digits with no hyphens, so the boundary needs no
                    // quoting in the header.
                    multipart.Boundary = Guid.NewGuid().ToString("N");
                    multipart.CharSet = "UTF-8";

                    messageMime += "Content-Type: " + multipart.ToString() + linebreak + linebreak;
                    messageMime += "--" + multipart.Boundary + linebreak;
                }
                ContentType type = new ContentType(this._message.IsBodyHtml ? "text/html" : "text/plain");
                // The body part's charset comes from the message's BodyEncoding web name, such as
                // utf-8. The body text itself is appended with no transfer encoding.
                type.CharSet = Message.BodyEncoding.WebName;
                messageMime += "Content-Type: " + type.ToString() + linebreak + linebreak;

                messageMime += this.Message.Body;
                if (this._message.Attachments.Count > 0)
                {
                    // Ends the body line so the first attachment boundary starts on its own line.
                    messageMime += linebreak;

                    foreach (Attachment attachment in this._message.Attachments)
                    {
                        messageMime += "--" + multipart.Boundary + linebreak;

                        messageMime += "Content-Type: " + attachment.ContentType.ToString() + linebreak;
                        messageMime += "Content-Disposition: attachment; filename=" + attachment.Name + linebreak;
                        messageMime += "Content-Transfer-Encoding: base64" + linebreak;
                        messageMime += "X-Attachment-Id: " + attachment.ContentId + linebreak + linebreak;

                        // Rewinds the stream so an attachment that was already read elsewhere is
                        // still copied from its start. The whole stream is then read in one call
                        // into a buffer of its full length.
                        attachment.ContentStream.Position = 0;
                        byte[] attachmentBytes = new byte[attachment.ContentStream.Length];
                        attachment.ContentStream.Read(attachmentBytes, 0, (int)attachment.ContentStream.Length);

                        // InsertLineBreaks wraps the base64 output at 76 characters per line.
                        messageMime += Convert.ToBase64String(attachmentBytes, Base64FormattingOptions.InsertLineBreaks) + linebreak;
                    }

                    // The closing boundary, with its trailing --, ends the multipart body.
                    messageMime += "--" + multipart.Boundary + "--" + linebreak;
                }
                return messageMime;
            }
        }
    }
}
