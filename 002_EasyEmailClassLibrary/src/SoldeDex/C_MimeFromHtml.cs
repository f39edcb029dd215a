/*
 * Turns an HTML string into MIME bytes. MimeFromHtml wraps the HTML in an email content object
 * with fixed sender and recipient addresses and the current Attachments list. It embeds the listed
 * images, then serialises the resulting message through SaveToMime. Each call replaces
 * EmailMessageContent, so afterwards the property exposes the content built from the last HTML.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Collections;

namespace SoldeDex
{
    public class C_MimeFromHtml
    {
        C_HtmlEmail.C_EmailMessageContent _emailMessageContent = null;
        List<Attachment> _attachments = new List<Attachment>();

        public C_MimeFromHtml()
        { }

        public C_HtmlEmail.C_EmailMessageContent EmailMessageContent
        {
            get { return _emailMessageContent; }
            set { _emailMessageContent = value; }
        }

        public List<Attachment> Attachments
        {
            get { return _attachments; }
            set { _attachments = value; }
        }
        public byte[] MimeFromHtml(String html, System.Collections.Generic.SortedList<string, string> EmbeddedImagesUrl)
        {
            byte[] res = null;

            _emailMessageContent = new C_HtmlEmail.C_EmailMessageContent("undefined@undefined.com", "undefined@undefined.com", "", html,null,_attachments);
            _emailMessageContent.CreateEmailMessageEmbeded(EmbeddedImagesUrl, true);

            res = EasyEmailClassLibrary.C_MailMessage.SaveToMime(_emailMessageContent.EmailMessage);

            return res;
        }
    }
}
