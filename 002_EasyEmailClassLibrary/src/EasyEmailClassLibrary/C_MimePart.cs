/*
 * Parses one MIME entity from an array of text lines. Header lines are read from a start index up
 * to the first blank line, and each header is stored as a C_MimeProperty under its lower-cased
 * name in Content. The body is then handled according to its Content-Type. Unnamed text/plain and
 * text/html parts become "bodytext" or "bodyhtml" properties. Multipart bodies are split on their
 * boundary into child C_MimePart instances, built recursively over the same line array and parent
 * C_Mime. A message/delivery-status part can set ReturnBackEmail on the parent. Any other part is
 * transfer-decoded into bytes and wrapped in a System.Net.Mail.Attachment. The range fields and
 * the header-buffer fields are shared by the parsing methods, so their call order matters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Mail;
using System.IO;
using System.Collections;
using System.Globalization;

namespace EasyEmailClassLibrary
{
    /// <summary>
    /// Holds the headers, body properties, child parts and decoded attachment of one MIME entity.
    /// Both constructors run the whole parse, so a new instance is already filled in.
    /// </summary>
    public class C_MimePart
    {
        /// <summary>
        /// Property built for the logical header line being stored. It is overwritten on each
        /// stored line and reused by the Content-Type/Content-Disposition parameter pass that
        /// follows.
        /// </summary>
        private C_MimeProperty headPart;
        /// <summary>
        /// Index of the blank line that ends the header block. It stays 0 if no blank line is found
        /// in the range.
        /// </summary>
        private int _endHeadLineNumber;
        private int startBoundary, endBoundary = -1, lenghtBoundary;
        /// <summary>
        /// Encoding supplied by the caller. It is used when the part declares no usable charset and
        /// is passed on to every child part.
        /// </summary>
        private Encoding _defaultEncoding;
        /// <summary>
        /// Encoding actually used to read the body text: the charset encoding when there is one,
        /// otherwise the default.
        /// </summary>
        private Encoding _currentEncoding;
        /// <summary>
        /// Encoding named by the Content-Type charset parameter. It is null when the parameter is
        /// absent or names an encoding that Encoding.GetEncoding rejects.
        /// </summary>
        private Encoding _charSet;

        /// <summary>
        /// Message that owns this part, passed on unchanged to every child part. Report and
        /// delivery-status parsing write into it only when it is not null, and GetBodyText reads
        /// its MessageSource bytes.
        /// </summary>
        private C_Mime _parentMime;
        /// <summary>
        /// Last header stored in Content. Whitespace-led values are appended to it.
        /// </summary>
        private C_MimeProperty _lastMimeProperty;
        /// <summary>
        /// Whether the previous logical header line ended with ';'. It decides whether text
        /// appended to _lastMimeProperty is parsed as further parameters or simply concatenated.
        /// </summary>
        private bool _lineEndIsSeparator;

        private byte[] _attachmentContent;
        private Attachment _attachment;
        private MemoryStream ms;

        /// <summary>
        /// Logical header line being buffered. A header is stored one step late: when the next
        /// non-folded line or the blank line arrives. Folded lines are appended to it in the
        /// meantime.
        /// </summary>
        private string _headerLine;

        /// <summary>
        /// Compared through ToLower against Content keys, which are always stored lower-case.
        /// </summary>
        private string contentTypeName = "Content-Type";
        private string contentDispositionTypeName = "Content-Disposition";

        /// <summary>
        /// Headers keyed by lower-cased name. Only the first header of a given name is kept. The
        /// body parser adds "bodytext" or "bodyhtml" to the same list.
        /// </summary>
        private SortedList<string, C_MimeProperty> _content = new SortedList<string, C_MimeProperty>();
        /// <summary>
        /// Child parts in the order their boundary-delimited sections appear.
        /// </summary>
        private List<C_MimePart> _mimeParts = new List<C_MimePart>();
        /// <summary>
        /// Every Received header in order, including the repeats that Content does not keep.
        /// </summary>
        private List<C_MimeProperty> _received = new List<C_MimeProperty>();

        /// <summary>
        /// Parses from fromLineNumber to the end of the array, as for a whole message.
        /// </summary>
        public C_MimePart(C_Mime parentMime, string[] lines, int fromLineNumber, Encoding defaultEncoding)
        {
            _parentMime = parentMime;
            _defaultEncoding = defaultEncoding;
            Parse(lines, fromLineNumber);

        }

        /// <summary>
        /// Parses only the lines before toLineNumber (exclusive). DoBoundary uses this to confine a
        /// child part to its section.
        /// </summary>
        public C_MimePart(C_Mime parentMime, string[] lines, int fromLineNumber, int toLineNumber, Encoding defaultEncoding)
        {
            _parentMime = parentMime;
            _defaultEncoding = defaultEncoding;
            Parse(lines, fromLineNumber, toLineNumber);

        }
        public byte[] AttachmentContent
        {
            get { return _attachmentContent; }
            set { _attachmentContent = value; }
        }

        public Attachment Attachment { get => _attachment; set => _attachment = value; }

        /// <summary>
        /// Treats the rest of the array as this part.
        /// </summary>
        public void Parse(string[] lines, int fromLineNumber)
        {
            Parse(lines, fromLineNumber, lines.Length);

        }

        /// <summary>
        /// Feeds lines to ParseHeaderLine until it reports the blank line. The body range then runs
        /// from the following line to toLineNumber, and ParseMimePart interprets it. If the range
        /// has no blank line, no body is parsed, and the last buffered header line is not stored
        /// either.
        /// </summary>
        public void Parse(string[] lines, int fromLineNumber, int toLineNumber)
        {
            for (int i = fromLineNumber; i < toLineNumber; i++)
            {
                if (!ParseHeaderLine(lines, i))
                {//end head
                    _endHeadLineNumber = i;
                    startBoundary = i + 1;
                    endBoundary = toLineNumber;
                    lenghtBoundary = endBoundary - startBoundary;
                    // ParseMimePart needs startBoundary and the other range fields set just above.
                    ParseMimePart(this, lines);
                    break;
                }
            }
            // Removes trailing ';' characters from every stored value except the subject and the
            // two body properties. For example, "text/plain;" becomes "text/plain".
            foreach (C_MimeProperty p in _content.Values)
            {
                if (p.Name != "subject" && p.Name != "bodytext" && p.Name != "bodyhtml" && p.Value != null)
                {
                    p.Value = p.Value.TrimEnd(new char[] { ';' });
                }
            }
        }

        /// <summary>
        /// Chooses how to read the body. A part without Content-Type becomes body text. Text parts
        /// become body text unless they are named or marked as attachments. Multipart parts are
        /// split into children, and delivery-status parts are read as fields. A part that none of
        /// these branches marks as parsed, and every inline image, falls through to attachment
        /// building at the end.
        /// </summary>
        private void ParseMimePart(C_MimePart mimePart, string[] lines)
        {
            SortedList<string, C_MimeProperty> content = mimePart.Content;
            bool parsed = false;
            bool itsInlineImage = false;
            // A non-empty Content-ID marks an inline image. Such a part skips the no-Content-Type
            // shortcut below and always reaches the attachment block, even when an earlier branch
            // has set parsed.
            if (content.ContainsKey("content-id"))
            {
                if (string.IsNullOrEmpty(content["content-id"].Value) == false)
                {
                    itsInlineImage = true;
                }
            }
            // Without a Content-Type the whole body is plain text. GetBodyText then gets no
            // content type, so no charset, and uses the default encoding.
            if ((itsInlineImage == false) && content.IndexOfKey(this.contentTypeName.ToLower()).Equals(-1))
            {//body or attachment

                C_MimeProperty bodyText = this.GetBodyText("bodytext", lines, null);
                content.Add("bodytext", bodyText);
                parsed = true;
                return;
            }

            // Fallback used only when the lookup below throws. That can happen only for a
            // Content-ID part with no Content-Type header, since any other part without one has
            // already returned above.
            C_MimeProperty contentType = new C_MimeProperty("Content-Type", "image/jpg");

            try
            {
                contentType = content[contentTypeName.ToLower()];
            }
            catch
            {
                // The "N" format gives 32 hex digits with no dashes. The generated name is set as
                // both name and filename, so the attachment built later has a file name.
                string guidName = Guid.NewGuid().ToString("N").ToLower() + ".jpg";
                contentType.Parameters.Add("name", guidName);
                contentType.Parameters.Add("filename", guidName);
                contentType.Name = guidName;
            }

            if (contentType.ContentTypeToLowerCase() == "text")
            {
                if (contentType.ContentSubTypeToLowerCase() == "plain")
                {
                    try
                    {
                        // Stays true, meaning the part may be body text, unless
                        // Content-Disposition contains the exact lower-case word "attachment".
                        bool isAttachmentBoolean = true;
                        try
                        {
                            if (content.ContainsKey("content-disposition"))
                            {
                                string isAttachment = content["content-disposition"].Value;
                                if (!string.IsNullOrEmpty(isAttachment) && isAttachment.Contains("attachment"))
                                {
                                    isAttachmentBoolean = false;
                                }
                            }
                        }
                        catch
                        {
                        }
                        if (isAttachmentBoolean)
                        {
                            // The name and filename parameters of Content-Type mark a named text
                            // part, which then becomes an attachment and not body text.
                            string fileName;
                            contentType.Parameters.TryGetValue("name", out fileName);
                            if (string.IsNullOrEmpty(fileName))
                            {
                                contentType.Parameters.TryGetValue("filename", out fileName);
                            }
                            if (string.IsNullOrEmpty(fileName))
                            {
                                // The content type is passed so GetBodyText can pick up the
                                // charset parameter.
                                C_MimeProperty bodyText = this.GetBodyText("bodytext", lines, contentType);
                                content.Add("bodytext", bodyText);
                                parsed = true;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // Same rules as the text/plain branch, but the result is stored under "bodyhtml".
                if (contentType.ContentSubTypeToLowerCase() == "html")
                {
                    try
                    {   bool isAttachmentBoolean = true;
                        try
                        {
                            if (content.ContainsKey("content-disposition"))
                            {
                                string isAttachment = content["content-disposition"].Value;
                                if (!string.IsNullOrEmpty(isAttachment) && isAttachment.Contains("attachment"))
                                {
                                    isAttachmentBoolean = false;
                                }
                            }
                        }
                        catch
                        {
                        }
                        if (isAttachmentBoolean)
                        {
                            string fileName;
                            contentType.Parameters.TryGetValue("name", out fileName);
                            if (string.IsNullOrEmpty(fileName))
                            {
                                contentType.Parameters.TryGetValue("filename", out fileName);
                            }
                            if (string.IsNullOrEmpty(fileName))
                            {
                                C_MimeProperty bodyText = this.GetBodyText("bodyhtml", lines, contentType);
                                content.Add("bodyhtml", bodyText);
                                parsed = true;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // Each of the four subtypes listed splits on its boundary parameter, starting at this
            // part's first body line. Any multipart is marked parsed, even one with another
            // subtype or no boundary. Such a part therefore yields neither child parts nor an
            // attachment unless it also carries a Content-ID.
            if (contentType.ContentTypeToLowerCase() == "multipart")
            {
                if (contentType.ContentSubTypeToLowerCase() == "mixed")
                {
                    if (contentType.Parameters.ContainsKey("boundary"))
                    {
                        string boundary = contentType.Parameters["boundary"];
                        // After ParseBoundary returns, the range fields hold its final scan state,
                        // not this part's body range.
                        this.ParseBoundary(lines, boundary, mimePart.startBoundary);//attachment
                    }
                }
                if (contentType.ContentSubTypeToLowerCase() == "alternative")
                {
                    if (contentType.Parameters.ContainsKey("boundary"))
                    {
                        string boundary = contentType.Parameters["boundary"];
                        this.ParseBoundary(lines, boundary, mimePart.startBoundary);//attachment
                    }
                }
                if (contentType.ContentSubTypeToLowerCase() == "related")
                {
                    if (contentType.Parameters.ContainsKey("boundary"))
                    {
                        string boundary = contentType.Parameters["boundary"];
                        this.ParseBoundary(lines, boundary, mimePart.startBoundary);//attachment
                    }
                }
                // A report also records its boundary on the parent message, where a
                // delivery-status part can read it.
                if (contentType.ContentSubTypeToLowerCase() == "report")
                {
                    if (contentType.Parameters.ContainsKey("boundary"))
                    {
                        string boundary = contentType.Parameters["boundary"];
                        if (_parentMime!=null)
                        _parentMime.MultipartBoundary = boundary;
                        this.ParseBoundary(lines, boundary, mimePart.startBoundary);//attachment
                    }

                }
                parsed = true;
            }

            if (contentType.ContentTypeToLowerCase() == "message")
            {
                switch (contentType.ContentSubTypeToLowerCase())
                {
                    // Runs the body lines through ParseHeaderLine, so the delivery fields land in
                    // this part's Content beside its own headers. It then decides whether the
                    // report describes a failed delivery.
                    case "delivery-status":
                        try
                        {
                            string tmPBoundary = null;
                            if (_parentMime != null)
                                tmPBoundary = _parentMime.MultipartBoundary;

                            string boundary = null;
                            try
                            {
                                boundary = contentType.Parameters["boundary"];
                            }
                            catch { }

                            // endBoundary is exclusive. A blank line between field groups flushes
                            // the buffered field and resets the buffer, so each group is read like
                            // a header block.
                            for (int i = mimePart.startBoundary; i < mimePart.endBoundary; i++)
                            {
                                this.ParseHeaderLine(lines, i);
                            }
                            string status = GetContentValue("Status", false);
                            string action = GetContentValue("Action", false);
                            // Uses the full line because the stored Value stops at the first ';'.
                            // For a field such as "Original-Recipient: rfc822;" followed by the
                            // address, the Value is only "rfc822". C_Mime.GetRfcEmailAddress
                            // extracts the address from the full line.
                            string originalRecipient = GetContentValue("original-recipient", true);
                            if (originalRecipient != null)
                            {
                                originalRecipient =
                                    C_Mime.GetRfcEmailAddress(originalRecipient);
                            }
                            // The report counts as a bounce when Action is "failed" in any letter
                            // case, or when the status rule below matches.
                            bool isReturnBack = false;
                            if (!string.IsNullOrEmpty(action))
                            {
                                action = action.ToLower();
                                switch (action)
                                {
                                    case "failed":
                                        isReturnBack = true;
                                        break;
                                }
                            }

                            // Status "5.1.1" counts as a bounce. "5.7.1" does not, through this
                            // rule, and neither does "4.4.1". Surrounding spaces are trimmed
                            // before the check.
                            if (!string.IsNullOrEmpty(status) && status.Trim().StartsWith("5.") &&
                                !status.Trim().StartsWith("5.7."))
                            {//Failed HResult:5.7.1 https://www.iana.org/assignments/smtp-enhanced-status-codes/smtp-enhanced-status-codes.xhtml
                                isReturnBack = true;
                            }

                            // The parent's ReturnBackEmail is set only for a bounce with a
                            // non-empty recipient and a parent present.
                            if (isReturnBack && _parentMime != null && !string.IsNullOrEmpty(originalRecipient))
                            {
                                _parentMime.ReturnBackEmail = originalRecipient;
                            }

                            // An exception before this line leaves parsed false, so the part is
                            // then handled as an attachment.
                            parsed = true;
                        }
                        catch
                        {

                        }
                        break;
                }
            }

            // Builds an attachment for any part no branch above parsed, and for every inline
            // image. Failures anywhere inside leave the part without an attachment.
            if (!parsed || itsInlineImage)

            {
                try
                {
                    string contentName = null;
                    string contentTransferEncodingStr = null;
                    string contentDispositionStr =null;
                    string attachmentContent = null;

                    if (mimePart.Content != null)
                    {
                        #region Read Content Properties
                        if (mimePart.Content.ContainsKey("content-id"))
                        {
                            contentName = mimePart.Content["content-id"].Value;
                        }
                        if (mimePart.Content.ContainsKey("content-transfer-encoding"))
                        {
                            // The value is only lower-cased here. Unlike in GetBodyText, spaces
                            // are not removed before the name is matched in
                            // ContentTransferDecoding.
                            contentTransferEncodingStr = mimePart.Content["content-transfer-encoding"].Value.ToLower();
                        }
                        if (mimePart.Content.ContainsKey("content-disposition"))
                        {
                            contentDispositionStr = mimePart.Content["content-disposition"].Value;
                        }
                        if (contentName != null)
                        {
                            contentName = contentName.Trim(new char[] { '<', '>' });//for outlook 2003 image header name from 51F541A1.8090803 -> <51F541A1.8090803>
                        }
                        #endregion
                    }

                    string mIMEType = null;
                    string name = null;
                    try
                    {
                        #region Read attachment content

                        try
                        {
                           // If reading the name parameter throws, name stays null and the
                           // attachment is built without one.
                           name = contentType.Parameters["name"];
                        }
                        catch
                        {
                        }

                        // When the Content-Type value is empty (ContentTypeToLowerCase has by now
                        // replaced it with "unknown/unknown") and a name is given, the MIME type is
                        // guessed from the name parameter. If that yields null, no attachment is built.
                        if ((string.IsNullOrEmpty(contentType.Value) || contentType.Value == "unknown/unknown") && name != null)
                        {
                            mIMEType = C_MimeType.GetMIMEType(name);
                        }
                        else
                        {
                            // The stored Content-Type value is already cut at the first ';'. For
                            // example, "application/pdf; name=..." yields "application/pdf".
                            mIMEType = contentType.Value;
                        }

                        #endregion
                    }
                    catch
                    {
                    }

                    // With no MIME type, the part keeps no attachment.
                    if (mIMEType != null)
                    {//attachment
                        attachmentContent = null;
                        // Joins the body lines with CRLF. Base64 decoding skips the line breaks,
                        // and quoted-printable and 7bit/8bit content keep them.
                        attachmentContent = String.Join("\r\n", lines, startBoundary, endBoundary - startBoundary);


                        #region Content Transfer Decoding

                       // A part with no Content-Transfer-Encoding header is read as 7bit. When the
                       // value is not one of the names checked in ContentTransferDecoding, the
                       // decoding throws, the outer catch takes over, and the part gets no
                       // attachment.
                       _attachmentContent=ContentTransferDecoding(string.IsNullOrEmpty(contentTransferEncodingStr) ? "7bit" : contentTransferEncodingStr, contentType.PropertyEncoding,ref attachmentContent);


                        #endregion

                        // The stream stays open for the Attachment's lifetime and is released when
                        // Dispose disposes the attachment.
                        MemoryStream attachmentStream = new MemoryStream(_attachmentContent);

                        // A media type string that System.Net.Mail cannot parse makes this
                        // constructor throw. The outer catch then leaves _attachment unset,
                        // although _attachmentContent already holds the decoded bytes.
                        _attachment = new Attachment(attachmentStream, name, mIMEType);
                        if (contentName != null)
                        {
                            _attachment.ContentId = contentName;
                        }
                        // The Content-ID is read here and written back in the finally block below.
                        // Whatever the file-name block does or throws, the attachment ends up with
                        // this value.
                        string attachmentDisposition = null;
                        try
                        {
                            attachmentDisposition = _attachment.ContentId;
                        }
                        catch
                        {
                        }

                        try
                        {

                            try
                            {
                                #region Set Attachment file name
                                // The name comes from Content-Disposition or Content-Type
                                // parameters, looked up in that order by GetAttachmentFileName.
                                // Size is set from the decoded stream length.
                                string attachmentFileName = GetAttachmentFileName(this);
                                _attachment.ContentDisposition.Size = _attachment.ContentStream.Length;
                                _attachment.NameEncoding = Encoding.UTF8;
                                // The same encoded name goes to both the plain filename and the
                                // filename* parameter. Any failure here is ignored, and the
                                // attachment keeps the name given to its constructor.
                                _attachment.ContentDisposition.FileName = C_Mime.FileNameEncoded(attachmentFileName);
                                _attachment.ContentDisposition.Parameters["filename*"] = C_Mime.FileNameEncoded(attachmentFileName);
                                #endregion
                            }
                            catch
                            {
                            }
                        }
                        finally
                        {
                            try
                            {
                                if (_attachment != null)
                                {
                                    _attachment.ContentId = attachmentDisposition;
                                }
                            }
                            catch
                            {
                            }
                        }


                        try
                        {
                            // Inline is decided in order: a Content-Type value that starts with
                            // "inline", then a Content-ID on an image part that no earlier branch
                            // parsed, then a disposition containing "inline". Last, a disposition
                            // containing "attachment" forces false. For example,
                            // "Content-Disposition: attachment" on a part with a Content-ID gives
                            // a non-inline attachment.
                            bool itsInline = false;
                            if (Content.ContainsKey("content-type"))
                            {
                                if (Content["content-type"].ContentTypeToLowerCase().StartsWith("inline"))
                                {
                                    itsInline = true;
                                }
                            }

                            if (Content.ContainsKey("content-id") && !parsed && contentType.ContentTypeToLowerCase()=="image")
                            {
                                //outlook inline jpg v Content-Type: image/jpeg; name="schemafile0024.jpg" kod je attachment z header Content-Disposition: inline
                                itsInline = true;
                            }

                            if (Content.ContainsKey("content-disposition"))
                            {
                                string disposition = this.GetContentValue("content-disposition");
                                if (!string.IsNullOrEmpty(disposition))
                                {
                                    if (disposition.ToLower().Contains("inline"))
                                    {
                                        itsInline = true;
                                    }
                                }
                            }
                            try
                            {
                                string contentDisposition = this.GetContentValue("content-disposition");
                                if (contentDisposition != null)
                                {
                                    contentDisposition = contentDisposition.ToLower();
                                    if (contentDisposition.Contains("attachment"))
                                    {
                                        itsInline = false;
                                    }
                                }
                            }
                            catch
                            {
                            }

                            // Inline is set in both cases. The inline case then also sets
                            // DispositionType to "inline" explicitly.
                            _attachment.ContentDisposition.Inline = itsInline;


                            if (itsInline)
                            {
                                try
                                {
                                    _attachment.ContentDisposition.DispositionType = "inline";
                                    _attachment.ContentDisposition.Inline = true;
                                }
                                catch
                                {
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }

            }
        }
        /// <summary>
        /// Turns transfer-encoded text into bytes. Base64 is decoded directly. Quoted-printable is
        /// decoded to text with the given encoding, which then turns it back into bytes. 7bit, 8bit
        /// and binary are simply encoded. The encoding name must be one of these exact lower-case
        /// strings. Any other name, or base64 that fails to decode, throws. A null or empty name
        /// returns null without throwing. For quoted-printable the ref argument is left holding the
        /// decoded text. For example, "base64" with "SGk=" yields the two bytes 0x48 0x69.
        /// </summary>
        public byte[] ContentTransferDecoding(string contentTransferEncodingStr, Encoding _currentEncoding,
            ref string attachmentContent)
        {
            byte[] _attachmentContent = null;
            bool isEncoded = false;
            if (!string.IsNullOrEmpty(contentTransferEncodingStr))
            {
                if (contentTransferEncodingStr == "base64")
                {
                    try
                    {
                        _attachmentContent = Convert.FromBase64String(attachmentContent);
                        isEncoded = true;
                    }
                    catch
                    {
                    }
                }
                if (contentTransferEncodingStr == "quoted-printable")
                {
                    attachmentContent =
                        C_QuotedPrintable.DecodeQuotedPrintable(attachmentContent, _currentEncoding);


                    _attachmentContent = _currentEncoding.GetBytes(attachmentContent);
                    isEncoded = true;
                }
                if (contentTransferEncodingStr.Equals("7bit"))
                {
                    _attachmentContent = _currentEncoding.GetBytes(attachmentContent);
                    isEncoded = true;
                }
                if (contentTransferEncodingStr.Equals("8bit"))
                {
                    _attachmentContent = _currentEncoding.GetBytes(attachmentContent);
                    isEncoded = true;
                }
                if (contentTransferEncodingStr.Equals("binary"))
                {
                    _attachmentContent = _currentEncoding.GetBytes(attachmentContent);
                    isEncoded = true;
                }
                if (!isEncoded)
                {
                    throw new Exception("Unknow data encoding");
                }
            }
            return _attachmentContent;
        }
        /// <summary>
        /// Disposes the attachment, and with it the stream it was built on. Child parts in
        /// MimeParts are not disposed here.
        /// </summary>
        public void Dispose()
        {
            if (_attachment != null)
            {
                _attachment.Dispose();
            }
            try
            {
                if (ms != null) ms.Dispose();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds a body-text property from this part's body range. The encoding is the charset
        /// from contentType, falling back to the default encoding. The text is then
        /// transfer-decoded according to this part's Content-Transfer-Encoding. A null contentType
        /// means no charset, so the default encoding applies.
        /// </summary>
        private C_MimeProperty GetBodyText(string propertyName, string[] lines, C_MimeProperty contentType)
        {
            _charSet = GetContentEncoding(contentType);
            _currentEncoding = _charSet;
            if (_charSet == null)
            {
                _currentEncoding = _defaultEncoding;
            }

            bool isEncoded=false;

            string contentTransferEncodingStr = null;
            if (this.Content.ContainsKey("content-transfer-encoding"))
            {
                // Lower-cased with spaces removed, so " BASE64" matches "base64".
                contentTransferEncodingStr = this.Content["content-transfer-encoding"].Value.ToLower().Replace(" ", "");
                if (contentTransferEncodingStr == "7bit")//if not after encoding wrong chars
                {
                    isEncoded = true;
                }
                
                if (contentTransferEncodingStr == "8bit")//if not after encoding wrong chars
                {
                    isEncoded = true;
                }
                
            }
            


            C_MimeProperty bodyText=null;
            bool readWithCharSet = false;
            // With a charset other than the default, the parent's raw MessageSource bytes are
            // decoded again with that charset and split on CRLF. The same line indices are then
            // taken from the result. This holds only if the line array came from splitting that
            // same source on CRLF.
            if (_currentEncoding != _defaultEncoding)
            {
                String _currentEncodingString = _currentEncoding.GetString(_parentMime.MessageSource);
                var linesBite = _currentEncodingString.Split(new string[] { "\r\n" }, StringSplitOptions.None);

                bodyText = new C_MimeProperty(propertyName, string.Join("\r\n", linesBite, startBoundary, lenghtBoundary));
                readWithCharSet = true;
            }
            else
            {
                bodyText = new C_MimeProperty(propertyName, string.Join("\r\n", lines, startBoundary, lenghtBoundary));
            }
            if (!string.IsNullOrEmpty(contentTransferEncodingStr))
            {
                if (contentTransferEncodingStr == "base64")
                {
                    try
                    {
                        // The decoded bytes are read with Encoding.Default when no charset is
                        // declared, otherwise with the charset encoding. If decoding throws, the
                        // body keeps its undecoded text.
                        byte[] bodyTextByte = Convert.FromBase64String(bodyText.Value);
                        if (_charSet == null)
                        {
                            bodyText.Value = Encoding.Default.GetString(bodyTextByte);
                        }
                        else
                        {
                            bodyText.Value = _currentEncoding.GetString(bodyTextByte);
                        }


                        isEncoded = true;
                    }
                    catch
                    {

                    }
                }
                if (contentTransferEncodingStr == "quoted-printable")
                {
                    // Quoted-printable text is decoded with the charset when there is one.
                    // Otherwise _currentEncoding, which then holds the default encoding, is used.
                    if (_charSet != null)
                    {
                        bodyText.Value = C_QuotedPrintable.DecodeQuotedPrintable(bodyText.Value, _charSet);
                    }
                        else
                    {
                        bodyText.Value = C_QuotedPrintable.DecodeQuotedPrintable(bodyText.Value, _currentEncoding);

                    }
                    isEncoded = true;
                }
                // These encodings leave the text exactly as it was joined.
                if (contentTransferEncodingStr.Equals("7bit"))
                {
                    isEncoded = true;
                }
                if (contentTransferEncodingStr.Equals("8bit"))
                {
                    isEncoded = true;
                }
                if (contentTransferEncodingStr.Equals("binary"))
                {
                    isEncoded = true;
                }
            }
            else
            {
                // This applies only without a transfer encoding and when the lines were not
                // already read with the declared charset. The text is turned back into
                // bytes with the default encoding and read again with the declared charset. The
                // result is correct only when the default encoding maps each byte one-to-one.
                if (!readWithCharSet && _charSet != null && _charSet != _defaultEncoding)
                {
                    byte[] bodyTextContet = _defaultEncoding.GetBytes(bodyText.Value);
                    bodyText.Value = _charSet.GetString(bodyTextContet);
                }
            }


            return bodyText;
        }

        /// <summary>
        /// Maps the charset parameter to an Encoding. For example, charset=utf-8 gives UTF-8. A
        /// missing parameter, a null content type or a name that Encoding.GetEncoding rejects gives
        /// null, which makes callers use the default encoding.
        /// </summary>
        private static Encoding GetContentEncoding(C_MimeProperty contentType)
        {
            Encoding encoding = null;
            if (contentType != null && contentType.Parameters.ContainsKey("charset"))
            {
                try
                {
                    encoding = Encoding.GetEncoding(contentType.Parameters["charset"]);
                }
                catch
                {
                }
            }
            return encoding;
        }

        public List<C_MimeProperty> Received
        {
            get { return _received; }
            set { _received = value; }
        }
        public Encoding CurrentEncoding { get => _currentEncoding; }
        public Encoding CharSet { get => _charSet; }

        /// <summary>
        /// Splits a multipart body into child parts. Delimiter lines are "--" plus the boundary
        /// with quotes removed, and the closing line adds a trailing "--". Lines must match
        /// exactly, so trailing spaces on a delimiter line stop it from matching. If the closing
        /// delimiter never appears, endBoundary stays -1 for the last section and DoBoundary
        /// creates no part for it.
        /// </summary>
        private void ParseBoundary(string[] lines, string boundary, int fromLineIndex)
        {
            string _boundary = "--" + boundary.Trim(new char[] { '"' });
            string _boundaryEnd = _boundary + "--";

            startBoundary = -1;
            endBoundary = -1;
            lenghtBoundary = 0;

            for (int i = fromLineIndex; i < lines.Length; i++)
            {
                // An open section is ended by the closing delimiter, which stops the scan, or by
                // the next delimiter, which creates the child part at once.
                if (startBoundary >= 0)
                {
                    if (lines[i] == _boundaryEnd)
                    {
                        endBoundary = i;
                        break;
                    }
                    else if (lines[i] == _boundary)
                    {
                        endBoundary = i;
                        int _i = i;
                        DoBoundary(lines);
                        i = _i - 1;
                        this.endBoundary = -1;
                        this.startBoundary = -1;
                        this.lenghtBoundary = 0;
                    }
                    this.lenghtBoundary++;
                }
                if (startBoundary < 0 && lines[i] == _boundary)
                {
                    startBoundary = i + 1;
                }
            }

            // Creates the last section's part, which the closing delimiter ends.
            DoBoundary(lines);
        }
        /// <summary>
        /// Creates a child part for the current section only when it holds at least one line: the
        /// start must be set and lie before the end. A delimiter followed directly by another
        /// delimiter yields no part. The child parses recursively over the same line array.
        /// </summary>
        private void DoBoundary(string[] lines)
        {
            if (this.startBoundary >= 0 && this.endBoundary > this.startBoundary)
            {
                C_MimePart _mimePart = new C_MimePart(this._parentMime, lines, this.startBoundary, endBoundary, _defaultEncoding);
                this._mimeParts.Add(_mimePart);
            }
        }

        public int EndHeadLineNumber
        {
            get { return _endHeadLineNumber; }
        }

        /// <summary>
        /// Starts from the current time and replaces it with the Date header when that parses under
        /// the invariant culture. Any Received header date later than the result then replaces it.
        /// Received dates are never earlier than the Date value they replace, so without a parsable
        /// Date header, only future-dated Received headers can change the current time.
        /// </summary>
        public DateTime DateReceived
        {
            get
            {
                DateTime dateReceived = DateTime.Now;
                try
                {
                    dateReceived = DateTime.Parse(_content["date"].Value, CultureInfo.InvariantCulture);
                }
                catch
                {
                }
                foreach (C_MimeProperty received in Received)
                {
                    if (received.ReceivedDate > dateReceived)
                    {
                        dateReceived = received.ReceivedDate;
                    }
                }

                return dateReceived;
            }
        }

        /// <summary>
        /// Handles one line of a header block and returns false at the blank line that ends it.
        /// Storage lags one line behind. A whitespace-led line is folded into _headerLine. Any
        /// other line stores the previously buffered header and becomes the new buffer. The blank
        /// line stores the last buffered header. A null line returns false without storing
        /// anything.
        /// </summary>
        private bool ParseHeaderLine(string[] lines, int lineNumber)
        {
            bool isEndOFPArt = false;
            try
            {
                bool itsValueFromPrewHeader = false;
                string currentValue = (lines[lineNumber]);
                if (currentValue == null)
                {
                    return false;
                }
                // A line of only whitespace counts as the blank separator.
                if (string.IsNullOrEmpty(currentValue.Trim()))
                {
                    isEndOFPArt = true;
                }
                if (!isEndOFPArt)
                {
                    if (currentValue.StartsWith("\t") | currentValue.StartsWith(" "))
                    {
                        bool isContinue = false;

                        try
                        {
                            // An encoded word folded onto a line that already ends with an encoded
                            // word is joined with no space, as in "...?=" followed by " =?...".
                            // Any other folded line is joined with one space. A fold with nothing
                            // buffered throws here and is dropped.
                            if (
                                (lines[lineNumber].StartsWith("\t=?") | lines[lineNumber].StartsWith(" =?")) && _headerLine.EndsWith("?=")
                                )
                            {
                                isContinue = true;
                            }

                            if (isContinue)
                            {
                                _headerLine += lines[lineNumber].TrimStart(new char[] { '\t', ' ' });
                            }
                            else
                            {
                                _headerLine = _headerLine + " " + lines[lineNumber].TrimStart(new char[] { '\t', ' ' });
                            }
                        }
                        catch
                        {
                        }



                        return true;
                    }
                    // Swaps buffers: the previous logical line is stored now and this line waits.
                    // The first header of a block only fills the buffer.
                    currentValue = _headerLine;
                    _headerLine = lines[lineNumber];
                    if (string.IsNullOrEmpty(currentValue))
                    {
                        return true;
                    }
                }
                else
                {
                    // At the blank line, the buffered header is stored. With nothing buffered, the
                    // null value throws, the catch takes over, and the call still returns false.
                    currentValue = _headerLine;
                }
                string headerName = null;
                string headerValue = null;
                if (currentValue.StartsWith("\t") | currentValue.StartsWith(" ") && _lastMimeProperty != null)
                {
                    itsValueFromPrewHeader = true;
                    headerName = _lastMimeProperty.Name;
                    headerValue = currentValue.Substring(1);
                }
                else
                {
                    // The name is the text before the first colon. The value is the text after it,
                    // with leading spaces and tabs removed. A line without a colon stores nothing.
                    int splitterPos = currentValue.IndexOf(':');
                    if (splitterPos >= 0)
                    {
                        headerName = currentValue.Substring(0, splitterPos);
                        headerValue = currentValue.Substring(splitterPos + 1).TrimStart(new char[] { ' ', '\t' });
                    }
                }

                if (headerName != null)
                {
                    switch (headerName.ToLower())
                    {
                        case "subject":
                            break;
                        default:
                            // Every header except Subject keeps only the text before the first
                            // ';'. For example, "text/plain; charset=utf-8" is stored as
                            // "text/plain", and the rest is read as parameters.
                            int _subHeaderSplitterPos = headerValue.IndexOf(';');
                            if (_subHeaderSplitterPos >= 0)
                            {
                                headerValue = headerValue.Substring(0, _subHeaderSplitterPos);

                            }
                            break;
                    }
                }
                // The whole logical line is split on ';'. Each piece after the first is parsed as
                // a parameter of the new property, for example charset and boundary.
                string[] subHeaders = currentValue.Split(new String[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < subHeaders.Length; i++)
                {
                    subHeaders[i] =
                        subHeaders[i].TrimStart(new char[] { '\t', ' ' });
                }

                string lName = null;
                if (headerName != null)
                {
                    lName = headerName.ToLower();
                    headPart = new C_MimeProperty(lName, headerValue);
                    // FullValue keeps the whole logical line, header name included.
                    headPart.FullValue = currentValue;
                    for (int i = 1; i < subHeaders.Length; i++)
                    {//read subheaders
                        try
                        {
                            ParseParam(headPart, subHeaders[i]);
                        }
                        catch
                        {

                        }
                    }
                }
                if (itsValueFromPrewHeader)
                {
                    // When the previous line ended with ';', the appended text is also parsed as
                    // parameters. Otherwise it is only concatenated to the value, and FullValue is
                    // rebuilt from the result.
                    if (this._lineEndIsSeparator)
                    {
                        _lastMimeProperty.FullValue += "\r\n" + headPart.Value;

                        foreach (string s in subHeaders)
                        {
                            ParseParam(_lastMimeProperty, s);
                        }
                    }
                    else
                    {
                        _lastMimeProperty.Value += headPart.Value;
                        C_MimeProperty fHeaderValue = new C_MimeProperty(_lastMimeProperty.Name, _lastMimeProperty.Value);
                        _lastMimeProperty.FullValue = fHeaderValue.FullValue;
                        _lastMimeProperty.Value = fHeaderValue.Value;
                    }
                }
                else
                {
                    try
                    {

                        // Every Received header goes into the Received list, while Content keeps
                        // only the first header of each name.
                        if (lName == "received")
                        {
                            this.Received.Add(headPart);
                        }

                        if (!_content.ContainsKey(lName))
                        {
                            _content.Add(lName, headPart);
                        }
                        _lastMimeProperty = headPart;


                    }
                    catch
                    {

                    }
                    // Content-Type and Content-Disposition are run through ParseParam a second
                    // time.
                    if (headerName.ToLower() == contentTypeName.ToLower()| headerName.ToLower() == contentDispositionTypeName.ToLower())
                    {
                        for (int i = 1; i < subHeaders.Length; i++)
                        {//read part parametrs
                            ParseParam(headPart, subHeaders[i]);
                        }
                    }
                }
                try
                {
                    if (currentValue != null)
                    {
                        // TrimEnd with an empty array removes trailing whitespace. A line ending
                        // in "multipart/mixed;" sets the flag. An empty line throws on the index,
                        // which sets it to false.
                        string currentValueTrim = currentValue.TrimEnd(new char[] { });
                        try
                        {
                            this._lineEndIsSeparator = currentValueTrim[currentValueTrim.Length - 1] == ';';
                        }
                        catch
                        {
                            this._lineEndIsSeparator = false;
                        }
                    }
                    else
                    {
                        this._lineEndIsSeparator = false;
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }
            // Clearing the buffer at the blank line lets the same instance parse a later field
            // block, as the delivery-status branch does.
            if (isEndOFPArt)
            {
                _headerLine = null;
            }
            return (isEndOFPArt == false);
        }

        /// <summary>
        /// Adds name=value pairs from one parameter text to a property. Encoded words are decoded
        /// first, and the raw text is kept if decoding throws. The name is the text before the
        /// first '=' and the value the text after it. Text with no '=' is read as a date.
        /// </summary>
        private void ParseParam(C_MimeProperty headPart, String param)
        {
            try
            {
                Encoding enc = Encoding.Default;

                try
                {
                    param = C_MimeProperty.DecodeValue(param, ref enc);
                }
                catch
                {
                }
                string[] split = param.Split(new String[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                string[] parameter;
                foreach (string _param in split)
                {
                    parameter = null;
                    int splitIndex = param.IndexOf("=");
                    if (splitIndex >= 0)
                    {
                        parameter = new string[2];
                        parameter[0] = param.Substring(0, splitIndex);
                        parameter[1] = param.Substring(splitIndex + 1);
                    }
                    if (parameter != null && parameter.Length >= 2)
                    {
                        string lparameter0 = parameter[0];

                        //Content-Disposition: attachment; filename=nurtureprogramfrequencysetup.txt;
                        //setup20151201125108=nurtureprogramfrequencysetup20151201125108.txt

                        if (lparameter0.ToLower().Trim(new char[] { ' ', ';', '\t' }) == "boundary")
                        {
                            string boundary = parameter[1].Trim(new char[] { '"', '\t' });
                            for (int i = 2; i < parameter.Length; i++)
                            {
                                boundary += "=" + parameter[i];
                            }
                            try
                            {
                                headPart.Parameters.Add("boundary", boundary);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            try
                            {
                                if (!string.IsNullOrEmpty(lparameter0))
                                {
                                    // The key is lower-cased, and both key and value are trimmed
                                    // of quotes, spaces, ';' and tabs. For example,
                                    // name="report.pdf" gives the key name and the value
                                    // report.pdf. Any failure to add is ignored.
                                    headPart.Parameters.Add(lparameter0.ToLower().Trim(new char[] { '"', ' ', ';', '\t' }), parameter[1].Trim(new char[] { '"', ' ', ';', '\t' }));
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        //its date
                        string receivedDateTxt = null;
                        try
                        {
                            // Typical of the date after the final ';' of a Received header. A
                            // trailing comment starting at " (" is cut off before parsing.
                            receivedDateTxt = _param.Trim();
                            if (!string.IsNullOrEmpty(receivedDateTxt))
                            {
                            if (receivedDateTxt.IndexOf(" (") >= 0)
                                {
                                    receivedDateTxt = receivedDateTxt.Substring(0, receivedDateTxt.IndexOf(" ("));
                                }

                                DateTime receivedDate = DateTime.Now;
                                try

                                {
                                    receivedDate = DateTime.Parse(receivedDateTxt, CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    // If the invariant-culture parse fails, the last four
                                    // characters are dropped and the parse is tried once more. A
                                    // second failure is caught, and nothing is stored.
                                    receivedDateTxt = receivedDateTxt.Substring(0, receivedDateTxt.Length - 4);
                                    receivedDate = DateTime.Parse(receivedDateTxt, CultureInfo.InvariantCulture);

                                }

                                // Only Received headers update ReceivedDate, and only to a later
                                // date. The text itself is stored as the "date" parameter on any
                                // header, replacing an earlier one.
                                if (headPart.Name.ToLower() == "received" &&
                                    headPart.ReceivedDate < receivedDate)
                                {
                                    headPart.ReceivedDate = receivedDate;
                                }

                                if (!(headPart.Parameters.ContainsKey("date")))
                                {
                                    headPart.Parameters.Add("date", receivedDateTxt);
                                }
                                else
                                {
                                    headPart.Parameters["date"] = receivedDateTxt;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }

            }
            catch
            {

            }
        }

        public SortedList<string, C_MimeProperty> Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public List<C_MimePart> MimeParts
        {
            get { return _mimeParts; }
            set { _mimeParts = value; }
        }

        /// <summary>
        /// Looks up a file name in this order: the Content-Disposition filename, its name, the
        /// Content-Type filename, then its name. The result passes through
        /// C_Mime.GetEncodedFileName, and the raw name is kept if that throws. It returns null when
        /// none of the four is present.
        /// </summary>
        public static string GetAttachmentFileName(C_MimePart mimePart)
        {
            string fileName = null;
            try
            {
                if (mimePart.Content.ContainsKey("content-disposition"))
                {
                    if (mimePart.Content["content-disposition"].Parameters.ContainsKey("filename"))
                    {
                        fileName = mimePart.Content["content-disposition"].Parameters["filename"];
                    }
                    else if (mimePart.Content["content-disposition"].Parameters.ContainsKey("name"))
                    {
                        fileName = mimePart.Content["content-disposition"].Parameters["name"];
                    }
                }
            }
            catch
            {
            }
            if (string.IsNullOrEmpty(fileName))
            {
                try
                {
                    if (mimePart.Content.ContainsKey("content-type"))
                    {
                        if (mimePart.Content["content-type"].Parameters.ContainsKey("filename"))
                        {
                            fileName = mimePart.Content["content-type"].Parameters["filename"];
                        }
                        else if (mimePart.Content["content-type"].Parameters.ContainsKey("name"))
                        {
                            fileName = mimePart.Content["content-type"].Parameters["name"];
                        }
                    }
                }
                catch
                {
                }
            }

            if (fileName != null)
            {
                try
                {
                    string fName = C_Mime.GetEncodedFileName(fileName);
                    fileName = fName;
                }
                catch
                {

                }
            }
            return fileName;
        }

        /// <summary>
        /// Finds a header by name in any letter case. It returns the stored Value, which stops at
        /// the first ';' for most headers, or with fullValue set the whole logical line including
        /// the header name. It returns null for a null or missing name.
        /// </summary>
        public string GetContentValue(string contentName, bool fullValue = false)
        {
            string value = null;
            if (contentName != null)
            {
                contentName = contentName.ToLower();
                if (this._content.ContainsKey(contentName))
                {
                    if (fullValue)
                    {
                        return this._content[contentName].FullValue;
                    }
                    else
                    {
                        value = this._content[contentName].Value;
                    }
                }
            }
            return value;
        }
    }
}
