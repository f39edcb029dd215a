/*
 * Covers the MIME side of the mail code. It parses a windows-1250 multipart message with an
 * encoded subject and a base64 attachment, and tells a delivery-status bounce and its failed
 * recipient apart from ordinary mail. It embeds a local image as a cid: linked resource when
 * building an HTML message, and it checks the editor's list of attachments that the HTML does not
 * show. Test messages are written as strings and parsed from their ASCII bytes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Mail;
using System.Text;
using EasyEmailClassLibrary;
using SoldeDex;
using Xunit;

namespace TalsaNix.Tests
{
    // Parsing incoming MIME, telling bounces apart, and building MIME from the campaign's HTML.
    public class MimeTests
    {
        /// <summary>
        /// The subject is an encoded word and the body is quoted-printable, both in windows-1250,
        /// so the parser has to honour the declared charset for the expected text to come out. The
        /// second part is a base64 file.
        /// </summary>
        const string Ordinary =
            "From: Sender <sender@example.test>\r\nTo: list@example.test\r\nSubject: =?windows-1250?Q?=DAdr=9Eba_dnes?=\r\n" +
            "MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"b1\"\r\n\r\n" +
            "--b1\r\nContent-Type: text/plain; charset=windows-1250\r\nContent-Transfer-Encoding: quoted-printable\r\n\r\n" +
            "P=F8=EDli=9A =9Elu=9Dou=E8k=FD k=F9=F2 [[Address_Name]]\r\n" +
            "--b1\r\nContent-Type: application/octet-stream; name=\"report.txt\"\r\n" +
            "Content-Disposition: attachment; filename=\"report.txt\"\r\nContent-Transfer-Encoding: base64\r\n\r\n" +
            "SGVsbG8gYXR0YWNobWVudA==\r\n--b1--\r\n";

        /// <summary>
        /// A multipart/report whose delivery-status part names the Final-Recipient that failed. The
        /// test expects that address back as ReturnBackEmail.
        /// </summary>
        const string DeliveryFailure =
            "From: MAILER-DAEMON@example.test\r\nTo: sender@example.test\r\nSubject: Undelivered Mail Returned to Sender\r\n" +
            "MIME-Version: 1.0\r\nContent-Type: multipart/report; report-type=delivery-status; boundary=\"r1\"\r\n\r\n" +
            "--r1\r\nContent-Type: text/plain\r\n\r\nYour message could not be delivered.\r\n" +
            "--r1\r\nContent-Type: message/delivery-status\r\n\r\nReporting-MTA: dns; mx.example.test\r\n\r\n" +
            "Final-Recipient: rfc822; lost@example.test\r\nAction: failed\r\nStatus: 5.1.1\r\n--r1--\r\n";

        static C_Mime Parse(string message)
        {
            // ASCII bytes are enough here because every test message is 7-bit; any non-ASCII text
            // travels inside its encoding.
            return new C_Mime(Encoding.ASCII.GetBytes(message), Encoding.UTF8);
        }

        [Fact]
        public void Mime_ParsesNonUtf8MultipartWithAttachment()
        {
            C_Mime mime = Parse(Ordinary);

            // "_" is a space only in an encoded header word, not in a quoted-printable body.
            Assert.Contains("Příliš žluťoučký kůň [[Address_Name]]", mime.BodyText);
            // The decoded subject is read from the first MIME part's headers.
            Assert.Equal("Údržba dnes", mime.MimeParts[0].GetContentValue("Subject"));
            Attachment attachment = Assert.Single(mime.Attachments);
            Assert.Equal("report.txt", C_Attachment.GetAttachmentFileName(attachment));
            // The attachment's stream holds the decoded base64 content.
            Assert.Equal("Hello attachment", new StreamReader(attachment.ContentStream).ReadToEnd());

            // A text part named on its Content-Type, with no disposition, is an attachment too.
            C_Mime named = Parse(Ordinary.Replace("application/octet-stream", "text/plain")
                .Replace("Content-Disposition: attachment; filename=\"report.txt\"\r\n", ""));
            // In the second parse the part's type is text/plain and its disposition line is gone,
            // so only the name on Content-Type marks it as a file. Its text must stay out of the
            // body.
            Assert.DoesNotContain("Hello attachment", named.BodyText);
            Assert.Equal("report.txt", C_Attachment.GetAttachmentFileName(Assert.Single(named.Attachments)));
        }

        [Fact]
        public void IsReturnedMessage_TellsDeliveryFailureFromOrdinaryMessage()
        {
            // processBody is passed by ref; its value after the calls is not checked.
            bool processBody = false;
            C_Mime bounce = Parse(DeliveryFailure);
            Assert.True(bounce.IsReturnedMessage(ref processBody));
            Assert.Equal("lost@example.test", bounce.ReturnBackEmail);

            Assert.False(Parse(Ordinary).IsReturnedMessage(ref processBody));
        }

        // A local image in the HTML becomes a linked resource referenced by cid:, and the MIME text
        // of the message carries it.
        [Fact]
        public void HtmlEmail_EmbedsLocalImageAsCid_AndMimeFromHtmlGivesItsMime()
        {
            // A random folder under temp holds a 4 by 4 PNG, so the HTML points at a real local
            // file by its absolute path.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string image = Path.Combine(dir, "logo.png");
            using (Bitmap bitmap = new Bitmap(4, 4))
                bitmap.Save(image, ImageFormat.Png);
            string html = "<html><body><p>Hello</p><img src=\"" + image + "\"></body></html>";

            C_HtmlEmail.C_EmailMessageContent content = new C_HtmlEmail.C_EmailMessageContent(
                "sender@example.test", "list@example.test", "News", html, "Hello", new List<Attachment>());
            // Building the message must turn the local image into a linked resource of the HTML
            // alternate view.
            MailMessage message = content.CreateEmailMessageEmbeded(new SortedList<string, string>(), false);

            // The message must have exactly one HTML view with exactly one linked resource, and
            // that resource is the logo.
            LinkedResource logo = Assert.Single(Assert.Single(message.AlternateViews, v => v.ContentType.MediaType == "text/html").LinkedResources);
            Assert.Equal("image/png", logo.ContentType.MediaType);
            Assert.False(string.IsNullOrEmpty(logo.ContentId));
            // BodyEmbeded must refer to the resource by the same content id, so that the image
            // resolves inside the message.
            Assert.Contains("src=\"cid:" + logo.ContentId + "\"", content.BodyEmbeded);

            // MimeFromHtml builds raw MIME from the same HTML. Parsing it back shows the image as
            // an attachment whose content id the HTML body refers to.
            C_Mime mime = new C_Mime(new C_MimeFromHtml().MimeFromHtml(html, new SortedList<string, string>()), Encoding.UTF8);
            Assert.Contains("<p>Hello</p><img src=\"cid:" + Assert.Single(mime.Attachments).ContentId + "\"", mime.BodyHtml);
            Directory.Delete(dir, true);
        }

        // The editor lists the attachments that the HTML does not show for the message shown now only.
        [Fact]
        public void AttachmentsOutsideTheHtmlAreListedForTheShownMessageOnly()
        {
            using (C_EmailEditorControl editor = new C_EmailEditorControl())
            {
                editor.TempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                // Two messages are shown one after the other, each with one attachment. A list
                // that kept growing across messages would hold two items and fail Assert.Single.
                foreach (string body in new[] { "<p>First</p>", "<p>Second</p>" })
                {
                    editor.InnerHtml = body;
                    editor.ShowEmbededImages(new List<Attachment> { new Attachment(new MemoryStream(new byte[] { 1 }), "report.txt") });
                }
                Assert.Single(editor.AttachmentsNoEmbeded);
            }
        }
    }
}
