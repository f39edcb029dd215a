/*
 * Decodes a raw message with a chosen encoding, UTF-8 unless another is given, and rewrites the
 * header block's line endings to CRLF. It then splits the text into lines, builds a root
 * C_MimePart from them and flattens that part's tree into MimeParts in depth-first order. Body,
 * BodyText, BodyHtml and Attachments are computed from that flat list each time they are read.
 * IsReturnedMessage checks the parts and their headers against the bounce signatures the
 * constructor loads, and it stores any failed recipient it finds in ReturnBackEmail. Static
 * helpers convert and clean attachment file names, read a charset from HTML, pick an address out
 * of header text and repair line endings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Web;
using System.Xml.Serialization;

namespace EasyEmailClassLibrary
{
    public class C_Mime : IDisposable
    {
        /// <summary>
        /// GetValidFileName turns every character in this set into '_': the platform's invalid
        /// file-name and path characters, plus '%'.
        /// </summary>
        private static string _invalidPathChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars()) + "%";
        /// <summary>
        /// Holds the decoded, line-end-repaired text of the whole message; IsReturnedMessage
        /// searches it for delivery-status codes and Dispose clears it.
        /// </summary>
        private string _messageText;
        private byte[] _messageSource;
        /// <summary>
        /// The body searches set this through the property, but IsReturnedMessage assigns it
        /// directly when the address comes from GetRfcEmailAddress, which skips the MailAddress
        /// step.
        /// </summary>
        private string _returnBackEmail;
        private string _multipartBoundary;

        public string[] ContentTypes = new[] { "text/plain", "text/html", "multipart/mixed", "multipart/alternative", "multipart/related", "multipart/report" };
        private Encoding _messageEncoding = Encoding.UTF8;
        /// <summary>
        /// Holds every part of the parsed tree, each parent before its children, in the order
        /// AddMimePart builds.
        /// </summary>
        private List<C_MimePart> _mimeParts = new List<C_MimePart>();
        /// <summary>
        /// Replaced on each read of Attachments; Dispose closes the streams of the most recent
        /// list.
        /// </summary>
        private List<Attachment> _attachments = new List<Attachment>();
        /// <summary>
        /// Bounce signatures, loaded by the constructor and tried in list order against every
        /// header of every part.
        /// </summary>
        List<C_ReturnBackHead> _returnBackHeadsItems = new List<C_ReturnBackHead>();

        /// <summary>
        /// One bounce signature: a header name written with its trailing colon, an optional
        /// substring the header value must contain, whether a match needs the body processed, and a
        /// nested condition. IsReturnedMessage only tests AdditionalCondition for null. A name-only
        /// signature counts only when it has no nested condition. A value signature that has a
        /// nested condition and no body requirement does not mark the message returned on its own.
        /// </summary>
        public class C_ReturnBackHead
        {
            private string _propertyName;
            private string _propertyValue;
            private C_ReturnBackHead _additionalCondition;
            private bool _messageBodyIsRequired;

            public C_ReturnBackHead(string propertyName, string propertyValue = null, bool messageBodyIsRequired = false, C_ReturnBackHead additionalCondition = null)
            {
                _propertyName = propertyName;
                _propertyValue = propertyValue;
                _messageBodyIsRequired = messageBodyIsRequired;
                _additionalCondition = additionalCondition;
            }

            public string PropertyName
            {
                get { return _propertyName; }
                set { _propertyName = value; }
            }

            public string PropertyValue
            {
                get { return _propertyValue; }
                set { _propertyValue = value; }
            }

            public bool MessageBodyIsRequired
            {
                get { return _messageBodyIsRequired; }
                set { _messageBodyIsRequired = value; }
            }

            /// <summary>
            /// Additional condition must be found after main condition (if required)
            /// </summary>
            public C_ReturnBackHead AdditionalCondition
            {
                get { return _additionalCondition; }
                set { _additionalCondition = value; }
            }
        }

        /// <summary>
        /// Every constructor path, the byte-array one included through this(), loads the signatures
        /// before any parsing starts.
        /// </summary>
        public C_Mime()
        {
            AddReturnBackHeads(_returnBackHeadsItems);
        }

        /// <summary>
        /// Appends without clearing, so a second call on the same list doubles every entry. Order
        /// matters because each header is tested against every entry in turn. For example, a
        /// Content-Type of "multipart/report; report-type=delivery-status" contains the values of
        /// all three Content-Type entries. Only the two entries with MessageBodyIsRequired set flag
        /// the message and the body.
        /// </summary>
        public static void AddReturnBackHeads(List<C_ReturnBackHead> returnBackHeadsItems)
        {
            // The first four entries match on the header name alone, and IsReturnedMessage returns
            // true as soon as any part has one of them.
            returnBackHeadsItems.Add(new C_ReturnBackHead("X-Failed-Recipients:"));
            returnBackHeadsItems.Add(new C_ReturnBackHead("Failed-Recipients:"));
            returnBackHeadsItems.Add(new C_ReturnBackHead("Failed-Recipient:"));
            returnBackHeadsItems.Add(new C_ReturnBackHead("X-Failed-Delivery:"));
            returnBackHeadsItems.Add(new C_ReturnBackHead("Content-Type:", "report-type=delivery-status", false, new C_ReturnBackHead("Action:", "failed")));
            returnBackHeadsItems.Add(new C_ReturnBackHead("Content-Type:", "multipart/report; report-type=delivery-status", true, new C_ReturnBackHead("Action:", "failed")));
            returnBackHeadsItems.Add(new C_ReturnBackHead("Content-Type:", "multipart/report", true, new C_ReturnBackHead("Action:", "failed")));
            returnBackHeadsItems.Add(new C_ReturnBackHead("Action:", "failed"));
            
            // Status values are matched as substrings, so "5.1.1" matches "5.1."; codes starting
            // "5.7." and 4.x codes have no entry.
            returnBackHeadsItems.Add(new C_ReturnBackHead("Status:", "5.0."));
            returnBackHeadsItems.Add(new C_ReturnBackHead("Status:", "5.1."));
            returnBackHeadsItems.Add(new C_ReturnBackHead("Status:", "5.2."));
            returnBackHeadsItems.Add(new C_ReturnBackHead("Status:", "5.3."));
            returnBackHeadsItems.Add(new C_ReturnBackHead("Status:", "5.4."));
            returnBackHeadsItems.Add(new C_ReturnBackHead("Status:", "5.5."));
            returnBackHeadsItems.Add(new C_ReturnBackHead("Status:", "5.6."));
        }

        /// <summary>
        /// The source and the encoding are stored before Parse runs because Parse decodes with
        /// _messageEncoding.
        /// </summary>
        public C_Mime(byte[] messageSource, Encoding messageEncoding) : this()
        {
            _messageSource = messageSource;
            _messageEncoding = messageEncoding;
            Parse(messageSource);
        }

        /// <summary>
        /// Each call adds a new root and its descendants to MimeParts without removing the parts
        /// from earlier calls.
        /// </summary>
        public void Parse(byte[] messageSource)
        {
            _messageText = _messageEncoding.GetString(messageSource);
            if (_messageText != null)
            {
                // Only the header block is normalized, so any body line that ends in a bare LF
                // stays inside one array element after the CRLF split below.
                _messageText = RepairMessageCrLf(_messageText);

                string[] messageLines = _messageText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                var mimePart = new C_MimePart(this, messageLines, 0, _messageEncoding);
                AddMimePart(mimePart);
            }
        }

        /// <summary>
        /// A recursive pre-order walk: a root with children A and B, where A has the child A1, is
        /// stored as root, A, A1, B.
        /// </summary>
        private void AddMimePart(C_MimePart mimePart)
        {
            _mimeParts.Add(mimePart);
            foreach (var mp in mimePart.MimeParts)
            {
                AddMimePart(mp);
            }
        }

        public Encoding MessageEncoding
        {
            get { return _messageEncoding; }
            set { _messageEncoding = value; }
        }

        public List<C_MimePart> MimeParts
        {
            get { return _mimeParts; }
            set { _mimeParts = value; }
        }

        public string Body
        {
            get
            {
                // HTML is preferred; the text body is used only when the HTML is null or empty.
                string bodyHtml = BodyHtml;
                if (String.IsNullOrEmpty(bodyHtml))
                    return BodyText;
                else
                    return bodyHtml;
            }
        }

        public string BodyText
        {
            // BodyText and BodyHtml join the matching values of every part in list order, so two
            // text parts give their contents back to back.
            get { return GetMimeProperty("bodytext", true); }
        }

        public string BodyHtml
        {
            get { return GetMimeProperty("bodyhtml", true); }
        }

        public byte[] MessageSource
        {
            get { return _messageSource; }
            set { _messageSource = value; }
        }

        public string ReturnBackEmail
        {
            get { return _returnBackEmail; }
            set
            {
                try
                {
                    // MailAddress reduces a form like "Name <user@host>" to "user@host"; when
                    // parsing throws, null included, the value is kept as given.
                    var address = new MailAddress(value);
                    _returnBackEmail = address.Address;
                }
                catch
                {
                    _returnBackEmail = value;
                }
            }
        }

        public string MultipartBoundary
        {
            get { return _multipartBoundary; }
            set { _multipartBoundary = value; }
        }

        public List<Attachment> Attachments
        {
            get
            {
                // The list is rebuilt on every read from the parts whose Attachment is set, and it
                // replaces the list Dispose would close.
                _attachments = new List<Attachment>();
                foreach (C_MimePart mp in MimeParts)
                {
                    if (mp.Attachment != null)
                        _attachments.Add(mp.Attachment);
                }
                return _attachments;
            }
        }

        /// <summary>
        /// Returns null when there are no parts or when no part has the key. With allWihtThisName
        /// false it returns the first match's value; otherwise it concatenates all matches. Because
        /// C# concatenates null as empty, a single match with a null value gives "" rather than
        /// null.
        /// </summary>
        private string GetMimeProperty(string propertyName, bool allWihtThisName = false)
        {
            string ret = null;
            if (_mimeParts.Count > 0)
            {
                foreach (var mp in _mimeParts)
                {
                    if (mp.Content.ContainsKey(propertyName))
                    {
                        if (allWihtThisName)
                        {
                            ret += mp.Content[propertyName].Value;
                        }
                        else
                        {
                            return mp.Content[propertyName].Value;
                        }
                    }
                }
            }
            else
                return null;

            return ret;
        }

        /// <summary>
        /// Converts message encoded file name to ordinrary file name
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetEncodedFileName(string fileName)
        {
            string ret = fileName;
            try
            {
                // The text before the last "''" is taken as the charset name and the rest is
                // URL-decoded with it, so "UTF-8''a%20b.txt" gives "a b.txt". An unknown charset
                // falls back to UTF-8, a name without "''" is returned as it is, and a null name
                // comes back null through the catch.
                int ind = fileName.LastIndexOf("''");
                if (ind >= 0)
                {
                    String encoding = fileName.Substring(0, ind);
                    Encoding encod = Encoding.UTF8;
                    try
                    {
                        encod = Encoding.GetEncoding(encoding);
                    }
                    catch
                    {
                    }

                    ret = HttpUtility.UrlDecode(fileName.Substring(ind + 2), encod);
                }
                else
                {
                    ret = fileName;
                }
            }
            catch
            {
            }

            return ret;
        }

        /// <summary>
        /// Cehcks and returns valid file name. Not valid chars are replaced with "_"
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetValidFileName(string fileName, int maxLenght = 110)
        {
            string ret = fileName;
            try
            {
                // Each listed character is replaced everywhere in the name, so "50%.txt" becomes
                // "50_.txt"; a null name throws into the outer catch and comes back null.
                foreach (char badC in _invalidPathChars)
                {
                    ret = ret.Replace(badC.ToString(), "_");
                }
                try
                {
                    // Only the part before the extension is cut: a 120-character name ending in
                    // ".pdf" keeps the extension and 106 characters of the stem, 110 in all. When
                    // the extension alone is longer than maxLenght, Substring throws and the inner
                    // catch returns the name untruncated.
                    if (ret.Length > maxLenght)
                    {
                        string ext = Path.GetExtension(ret);
                        string retFile = Path.GetFileNameWithoutExtension(ret);
                        retFile = retFile.Substring(0, maxLenght - ext.Length);
                        ret = retFile + ext;
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }

            return ret;
        }

        public static Encoding GetHtmlEncoding(byte[] bytes)
        {
            Encoding encoding = Encoding.UTF8;
            try
            {
                // Only the first 512 bytes are read, as UTF-8, so a charset declared later is not
                // seen and UTF-8 is returned.
                string body = Encoding.UTF8.GetString(bytes, 0, Math.Min(512, bytes.Length));
                int i = body.IndexOf("Content-Type", StringComparison.CurrentCultureIgnoreCase);
                if (i >= 0)
                {
                    int j = body.IndexOf(">", i, StringComparison.CurrentCultureIgnoreCase);
                    if (j > i)
                    {
                        // The slice runs from "Content-Type" to one character past the next '>';
                        // if that '>' is the last character read, Substring throws and the result
                        // stays UTF-8.
                        body = body.Substring(i, j - i + 2);
                        int k = body.IndexOf("charset=", StringComparison.CurrentCultureIgnoreCase);
                        // The terminator search starts 3 characters into the charset name. For
                        // charset=iso-8859-2 followed by a quote, k+8 is the start of the name and
                        // the quote ends it, so "iso-8859-2" goes to GetEncoding; an unknown name
                        // throws and leaves UTF-8.
                        int l = body.IndexOfAny(new[] { ' ', '"', '\'', '?' }, k + 11);
                        if (l > k)
                        {
                            string encodingStr = body.Substring(k + 8, l - k - 8).Trim(new[] { ' ', '"', '\'' });
                            encoding = Encoding.GetEncoding(encodingStr);
                        }
                    }
                }
            }
            catch
            {
            }

            return encoding;
        }

        /// <summary>
        /// Returns true at once, with processMessageBody false, when ReturnBackEmail is already
        /// set, so a repeat call does not rescan. Otherwise each part in MimeParts is checked first
        /// as a delivery-status report and then header by header against the signatures.
        /// processMessageBody becomes true only through a signature with MessageBodyIsRequired.
        /// Exceptions are swallowed at each level and the result gathered so far is returned.
        /// </summary>
        public bool IsReturnedMessage(ref bool processMessageBody)
        {
            bool isReturnedMessage = false;
            processMessageBody = false;
            try
            {
                if (!string.IsNullOrEmpty(ReturnBackEmail))
                    return true;

                foreach (C_MimePart mp in MimeParts)
                {
                    string contentType = mp.GetContentValue("content-type", false);
                    if (contentType != null)
                    {
                        contentType = contentType.ToLower();
                        // A part whose content type mentions delivery-status is read as a report.
                        // It counts as failed when Action is "failed" or Status is a 5.x code
                        // other than 5.7.x, so "5.1.1" fails while "5.7.1" and "4.4.1" do not.
                        if (contentType.Contains("delivery-status"))
                        {
                            bool isfailed = false;
                            string action = mp.GetContentValue("action", false);
                            if (action != null && action.ToLower() == "failed")
                                isfailed = true;

                            string status = mp.GetContentValue("status", false);
                            if (status != null)
                            {
                                status = status.Trim();
                                if (status.StartsWith("5.") && !status.StartsWith("5.7."))
                                    isfailed = true;
                            }

                            if (isfailed)
                                isReturnedMessage = true;

                            // The recipient is taken from Final-Recipient, then
                            // X-Failed-Recipients, then X-Failed-Delivery, and reduced to the word
                            // around its last '@'.
                            string returnBackEmail = mp.GetContentValue("final-recipient", true);
                            if (string.IsNullOrEmpty(returnBackEmail))
                                returnBackEmail = mp.GetContentValue("x-failed-recipients", true);
                            if (string.IsNullOrEmpty(returnBackEmail))
                                returnBackEmail = mp.GetContentValue("x-failed-delivery", true);

                            if (!string.IsNullOrEmpty(returnBackEmail))
                                returnBackEmail = GetRfcEmailAddress(returnBackEmail);

                            // Only a failed report that has a recipient ends the scan here. A
                            // failed report without one marks the message returned and the scan
                            // goes on, so a later header or part can still supply the address.
                            if (isfailed && !string.IsNullOrEmpty(returnBackEmail))
                            {
                                _returnBackEmail = returnBackEmail;
                                isReturnedMessage = true;
                                return isReturnedMessage;
                            }
                        }
                    }

                    foreach (C_MimeProperty header in mp.Content.Values)
                    {
                        try
                        {
                            string key = header.Name;
                            string value = header.Value;
                            if (key != null)
                            {
                                key = key.ToLower();
                                foreach (C_ReturnBackHead returnBackHead in _returnBackHeadsItems)
                                {
                                    try
                                    {
                                        // Signature names keep their colon, so it is trimmed
                                        // before the name is compared with the lowercased header
                                        // name.
                                        string propertyName = returnBackHead.PropertyName.ToLower().TrimEnd(':');
                                        if (propertyName == key)
                                        {
                                            if (String.IsNullOrEmpty(returnBackHead.PropertyValue))
                                            {
                                                // A name-only signature with no nested condition
                                                // ends the call with true; for the four
                                                // failed-recipient headers the address is first
                                                // extracted from the value.
                                                if (returnBackHead.AdditionalCondition == null)
                                                {
                                                    switch (key)
                                                    {
                                                        case "x-failed-delivery":
                                                        case "x-failed-recipients":
                                                        case "failed-recipient":
                                                        case "failed-recipients":
                                                            string email = GetRfcEmailAddress(value);
                                                            _returnBackEmail = email;
                                                            break;
                                                    }
                                                    return true;
                                                }
                                            }
                                            else
                                            {
                                                // A null header value throws here, and the
                                                // per-signature catch skips that signature.
                                                int ind = value.IndexOf(returnBackHead.PropertyValue, StringComparison.CurrentCultureIgnoreCase);
                                                if (ind >= 0)
                                                {
                                                    switch (key)
                                                    {
                                                        case "from":
                                                        case "action":
                                                        case "status":
                                                            {
                                                                // For Action, Status and From matches, and only when
                                                                // a text body exists, the raw message text is
                                                                // searched for a code written like "5.1.1
                                                                // <user@host>", where the '<' sits 6 characters
                                                                // after the start of the code. Codes are tried from
                                                                // 5.0 to 5.6, only the first occurrence of each code
                                                                // is checked, and the first hit is used.
                                                                bool useMessageText = BodyText != null;
                                                                if (useMessageText)
                                                                {
                                                                    string body = _messageText;
                                                                    var headStrs = new[] { "5.0.", "5.1.", "5.2.", "5.3.", "5.4.", "5.5.", "5.6." };
                                                                    int headInd = -1;
                                                                    string headStr = "";
                                                                    foreach (var indHeadStr in headStrs)
                                                                    {
                                                                        headStr = indHeadStr;
                                                                        int headTestInd = body.IndexOf(headStr, StringComparison.CurrentCultureIgnoreCase);
                                                                        if (headTestInd >= 0)
                                                                        {
                                                                            int adrInd = body.IndexOf("<", headTestInd);
                                                                            if (adrInd >= 0 && adrInd == headTestInd + 6)
                                                                            {
                                                                                headInd = headTestInd;
                                                                                break;
                                                                            }
                                                                        }
                                                                    }

                                                                    if (headInd >= 0)
                                                                    {
                                                                        int endInd = body.IndexOf(">", headInd + headStr.Length, StringComparison.CurrentCultureIgnoreCase);
                                                                        if (endInd > headInd && string.IsNullOrEmpty(ReturnBackEmail))
                                                                            ReturnBackEmail = body.Substring(headInd + 6, endInd - headInd - headStr.Length);

                                                                        if (string.IsNullOrEmpty(ReturnBackEmail))
                                                                        {
                                                                            // When no address has been found yet, the last
                                                                            // embedded "MIME-Version:" header marks the returned
                                                                            // copy. Its header block runs from the last blank
                                                                            // line before that header, or from the start of the
                                                                            // message when there is none, up to the next blank
                                                                            // line. That block is searched for To, then
                                                                            // Original-Recipient, then Final-Recipient.
                                                                            int mimeHeadInd = body.LastIndexOf("\r\nMIME-Version:", StringComparison.CurrentCultureIgnoreCase);
                                                                            int mimeEmptyLine = body.LastIndexOf("\r\n\r\n", mimeHeadInd);
                                                                            if (mimeHeadInd > 0 && mimeEmptyLine < 0)
                                                                                mimeEmptyLine = 0;

                                                                            if (mimeEmptyLine >= 0)
                                                                            {
                                                                                int endMimeHead = body.IndexOf("\r\n\r\n", mimeHeadInd);
                                                                                if (endMimeHead < 0)
                                                                                    endMimeHead = body.Length;

                                                                                string posToText = "\r\nTo: ";
                                                                                FindReturnBackEmail(body, mimeEmptyLine, endMimeHead, posToText);
                                                                                if (string.IsNullOrEmpty(ReturnBackEmail))
                                                                                {
                                                                                    posToText = "\r\nOriginal-Recipient: ";
                                                                                    FindReturnBackEmail(body, mimeEmptyLine, endMimeHead, posToText);
                                                                                }
                                                                                if (string.IsNullOrEmpty(ReturnBackEmail))
                                                                                {
                                                                                    posToText = "\r\nFinal-Recipient: ";
                                                                                    FindReturnBackEmail(body, mimeEmptyLine, endMimeHead, posToText);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            break;
                                                    }

                                                    // Body-required signatures set both outputs.
                                                    // Signatures with neither a body requirement nor a
                                                    // nested condition, such as Action failed and the
                                                    // Status codes, set only the returned flag.
                                                    if (returnBackHead.MessageBodyIsRequired)
                                                    {
                                                        processMessageBody = true;
                                                        isReturnedMessage = true;
                                                    }

                                                    if (!returnBackHead.MessageBodyIsRequired && returnBackHead.AdditionalCondition == null)
                                                        isReturnedMessage = true;
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                switch (key)
                                {
                                    case "content-type":
                                        // Only a value equal to "message/delivery-status",
                                        // compared in lowercase, ends the call here; a value with
                                        // parameters does not match this case.
                                        if (value != null && value.ToLower() == "message/delivery-status")
                                        {
                                            isReturnedMessage = true;
                                            return isReturnedMessage;
                                        }
                                        break;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    // After each part the scan stops only when the message is flagged and an
                    // address is known; otherwise the remaining parts are still examined.
                    if (isReturnedMessage && !string.IsNullOrEmpty(ReturnBackEmail))
                        return isReturnedMessage;
                }
            }
            catch
            {
            }

            return isReturnedMessage;
        }

        /// <summary>
        /// Searches for the label only between startMimeHead and endMimeHead and passes the rest of
        /// that line to the ReturnBackEmail setter, so "\r\nTo: Name &lt;user@host&gt;\r\n" yields
        /// "user@host". A match at position 0 is ignored, and an endMimeHead before startMimeHead
        /// throws to the caller.
        /// </summary>
        private void FindReturnBackEmail(string messageBody, int startMimeHead, int endMimeHead, string posToText)
        {
            int ind = messageBody.IndexOf(posToText, startMimeHead, endMimeHead - startMimeHead, StringComparison.CurrentCultureIgnoreCase);
            if (ind > 0)
            {
                int pose = messageBody.IndexOf("\r\n", ind + posToText.Length, StringComparison.CurrentCultureIgnoreCase);
                if (pose < 0)
                    pose = messageBody.Length;
                ReturnBackEmail = messageBody.Substring(ind + posToText.Length, pose - ind - posToText.Length);
            }
        }

        /// <summary>
        /// Takes the run of characters around the last '@', bounded on each side by a space, ';',
        /// ',' or ':', so "rfc822; user@host" gives "user@host". Angle brackets are not boundaries,
        /// so "&lt;user@host&gt;" keeps them.
        /// </summary>
        public static string GetRfcEmailAddress(string value)
        {
            int at = value.LastIndexOf("@");
            int esp = value.LastIndexOfAny(new char[] { ' ', ';', ',', ':' }, at);
            if (esp < 0)
                esp = 0;
            else
                esp++;

            int esp2 = value.IndexOfAny(new char[] { ' ', ';', ',', ':' }, at);
            if (esp2 < 0)
                esp2 = value.Length;
            string email = value.Substring(esp, esp2 - esp);
            return email;
        }

        public static byte[] RepairMessageCrLf(byte[] messageSource, Encoding encoding)
        {
            byte[] result = messageSource;
            try
            {
                // Decodes, repairs and re-encodes the text; any failure returns the original
                // array.
                string messageText = encoding.GetString(messageSource);
                messageText = RepairMessageCrLf(messageText);
                result = encoding.GetBytes(messageText);
            }
            catch
            {
            }

            return result;
        }

        public static string RepairMessageCrLf(string messageText)
        {
            string result = messageText;
            try
            {
                // The header block ends at the first "\n\r", as found in a CRLF blank line, or
                // else at the first "\n\n"; when that end is at position 0 or is not found, the
                // text is returned unchanged.
                int headerEnd = messageText.IndexOf("\n\r");
                if (headerEnd < 0)
                    headerEnd = messageText.IndexOf("\n\n");

                if (headerEnd >= 1)
                {
                    // Worked example: "A: 1\nB: 2\n\nbody" ends its headers at the "\n\n". The
                    // headers become "A: 1\r\nB: 2", the body start becomes "\n\r\nbody", and the
                    // "\r" added between them gives "A: 1\r\nB: 2\r\n\r\nbody". CRLF input goes
                    // through the same steps and comes out unchanged.
                    string headers = messageText.Substring(0, headerEnd);
                    string content = messageText.Substring(headerEnd);
                    if (content.StartsWith("\n\n", StringComparison.Ordinal))
                        content = "\n\r" + content.Substring(1);
                    headers = headers.Replace("\r", "");
                    headers = headers.Replace("\n", "\r\n");
                    result = headers + "\r" + content;
                }
            }
            catch
            {
            }

            return result;
        }

        public static string FileNameEncoded(string fileName)
        {
            // URL-encodes the name as UTF-8 behind the "UTF-8''" prefix that GetEncodedFileName
            // reads; a space becomes '+', and that method's URL decoding turns it back into a
            // space.
            return "UTF-8''" + HttpUtility.UrlEncode(fileName);
        }

        /// <summary>
        /// Closes the streams of the last Attachments list and of every part's Attachment, each
        /// inside its own try so one failure does not stop the rest. It also drops the message
        /// source, the message text and each part's attachment content, but the parts stay in
        /// MimeParts.
        /// </summary>
        public void Dispose()
        {
            try
            {
                foreach (Attachment att in _attachments)
                {
                    try
                    {
                        att.ContentStream.Close();
                        att.ContentStream.Dispose();
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            try
            {
                _messageSource = null;
                _messageText = null;

                foreach (C_MimePart mp in _mimeParts)
                {
                    try
                    {
                        mp.AttachmentContent = null;
                    }
                    catch
                    {
                    }

                    try
                    {
                        if (mp.Attachment != null)
                        {
                            mp.Attachment.ContentStream.Close();
                            mp.Attachment.ContentStream.Dispose();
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
}
