/*
 * Wraps a mail message in a designer component and fills it from sender, recipient, subject, text
 * and HTML strings plus caller attachments. The nested content class builds the message in its
 * constructor, tracks which bodies exist, and on CreateEmailMessageEmbeded copies attachments,
 * rewrites local image sources in the HTML to cid references, and attaches the bodies as alternate
 * views. The path-to-content-id map and the HTML alternate view are shared between
 * CreateEmailMessageEmbeded and the attribute handler that the HTML parser calls during parsing.
 * Dispose releases both the caller's attachments and the message's own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net.Mail;
using System.ComponentModel;

namespace SoldeDex
{
    /// <summary>
    /// Represents a simple HTML email.
    /// </summary>
    public class C_HtmlEmail : System.ComponentModel.Component
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public C_HtmlEmail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Container constructor.
        /// </summary>
        /// <param name="container">The parent container.</param>
        public C_HtmlEmail(IContainer container)
        {
            // Registering with the container lets the container dispose this component along with
            // its other members.
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// Dispose method.
        /// </summary>
        /// <param name="disposing">True/False</param>
        protected override void Dispose(bool disposing)
        {
            // Only a true disposing flag releases managed members; the base call runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Component Designer Generated Code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        #region Private Vars.

        /// <summary>
        /// Holds child components; it is created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Enums

        #region MessageModeEnum
        /// <summary>
        /// Defines all possible Message Modes
        /// </summary>
        public enum MessageModeEnum
        {
            /// <summary>
            /// No body set.
            /// </summary>
            None,
            /// <summary>
            /// MessageBody is Text.
            /// </summary>
            Text,
            /// <summary>
            /// MessageBody is HTML.
            /// </summary>
            Html,
            /// <summary>
            /// MessageBody is Text and HTML.
            /// </summary>
            TextHtml,
            BodyHtml = Html,
            Normal = TextHtml
        }
        #endregion

        #endregion

        #region Public Classes

        #region EmailMessageContent
        /// <summary>
        /// Represents a simple email message contents.
        /// </summary>
        public class C_EmailMessageContent : IDisposable
        {
            #region Public Constructors

            /// <summary>
            /// Overloaded Constructor
            /// </summary>
            /// <param name="from"></param>
            /// <param name="to"></param>
            /// <param name="subject"></param>
            /// <param name="bodyHtml"></param>
            /// <param name="bodyText"></param>
            /// <param name="attachments"></param>
            public C_EmailMessageContent(string from, string to, string subject, string bodyHtml, string bodyText,
                List<Attachment> attachments)
            {
                // The map starts empty; CreateEmailMessageEmbeded later replaces it with the
                // caller's map.
                _embeddedImagesUrl = new SortedList<string, string>();
                _from = from;
                _to = to;
                _subject = subject;
                _bodyHtml = bodyHtml;
                _bodyText = bodyText;
                _attachments = attachments;

                try
                {
                    // The address constructor throws on null, empty or malformed addresses, and
                    // the catch then falls back to a message with no sender or recipient, so
                    // construction never fails on bad addresses.
                    _emailMessage = new MailMessage(From, To);
                }
                catch
                {
                    _emailMessage = new System.Net.Mail.MailMessage();
                }
                // Every instance gets a fresh GUID-based Message-ID header, so two messages built
                // from the same content still carry distinct ids.
                _emailMessage.Headers["Message-ID"] = "<" + Guid.NewGuid().ToString() + "@undefined.undefined>";
                try
                {
                    // An empty or null text body yields no plain view; the view is encoded with
                    // the UTF-8 field value.
                    if (!string.IsNullOrEmpty(_bodyText))
                    {
                        _textPlainAlternateView = AlternateView.CreateAlternateViewFromString(_bodyText, _encoding, "text/plain");
                    }
                    else
                    {
                        _textPlainAlternateView = null;
                    }
                }
                catch { }
                try
                {
                    // The HTML view built here holds the raw HTML; CreateEmailMessageEmbeded
                    // replaces it with one built from the cid-rewritten body.
                    if (!string.IsNullOrEmpty(_bodyHtml))
                    {
                        _textHtmlAlternateView = AlternateView.CreateAlternateViewFromString(_bodyHtml, _encoding, "text/html");
                    }
                    else
                    {
                        _textHtmlAlternateView = null;
                    }
                }
                catch { }
                // Must run after both bodies are stored, because the mode depends only on which of
                // them is null.
                DetectMessageMode();
            }

            #endregion

            #region Private Methods
            /// <summary>
            /// Detects the message mode based on the body Contents and loads the EmailMessage.
            /// </summary>
            private void DetectMessageMode()
            {
                try
                {
                    // Mode and IsBodyHtml are reset first, so a body set to null later moves the
                    // message back to a lower mode.
                    _messageMode = C_HtmlEmail.MessageModeEnum.None;
                    _emailMessage.IsBodyHtml = false;
                    // The checks test null, not emptiness: an empty text body still gives Text
                    // mode, even though the constructor made no plain view for it. For example,
                    // text "hi" with HTML null gives Text and IsBodyHtml false, while both
                    // non-null give TextHtml.
                    if (_bodyText != null)
                    {
                        _messageMode = C_HtmlEmail.MessageModeEnum.Text;
                        if (_bodyHtml != null)
                        {
                            _messageMode = C_HtmlEmail.MessageModeEnum.TextHtml;
                            _emailMessage.IsBodyHtml = true;
                        }
                    }
                    else if (_bodyHtml != null)
                    {
                        _messageMode = C_HtmlEmail.MessageModeEnum.Html;
                        _emailMessage.IsBodyHtml = true;
                    }
                }
                catch { }
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Gets the message mode based on the body contents.
            /// </summary>
            public C_HtmlEmail.MessageModeEnum MessageMode
            {
                get { return _messageMode; }
            }

            /// <summary>
            /// Gets the attachments.
            /// </summary>
            public List<Attachment> Attachments
            {
                get { return _attachments; }
            }

            /// <summary>
            /// Gets or sets the embed imagesUrl src converted to cidxxxxxx@domain.com
            /// </summary>
            public SortedList<string, string> EmbededImagesUrl
            {
                get { return _embeddedImagesUrl; }
                // Replacing the map discards earlier path-to-id entries, so images seen before are
                // treated as new on the next parse.
                set { _embeddedImagesUrl = value; }
            }

            /// <summary>
            /// Gets or sets the message body as html.
            /// </summary>
            public string BodyHtml
            {
                get { return _bodyHtml; }
                set
                {
                    _bodyHtml = value;
                    // Rebuilds the HTML alternate view from the new body, then re-detects the mode.
                    _textHtmlAlternateView = string.IsNullOrEmpty(_bodyHtml) ? null : AlternateView.CreateAlternateViewFromString(_bodyHtml, _encoding, "text/html");
                    DetectMessageMode();
                }
            }

            /// <summary>
            /// Gets or sets the message body as text.
            /// </summary>
            public string BodyText
            {
                get { return _bodyText; }
                set
                {
                    _bodyText = value;
                    DetectMessageMode();
                }
            }

            /// <summary>
            /// Gets or sets the from.
            /// </summary>
            public string From
            {
                get { return _from; }
                // The setter changes only the stored string; the message's sender was fixed when
                // the constructor built the message.
                set { _from = value; }
            }

            /// <summary>
            /// Gets or sets the to.
            /// </summary>
            public string To
            {
                get { return _to; }
                // As with From, the recipients already in the message are not changed by this
                // setter.
                set { _to = value; }
            }

            /// <summary>
            /// Gets or sets the message subject.
            /// </summary>
            public string Subject
            {
                get { return _subject; }
                set { _subject = value; }
            }

            /// <summary>
            /// Gets or sets the message body as html.
            /// </summary>
            public bool IsBodyHtml
            {
                get { return _isBodyHtml; }
                // Stored only; DetectMessageMode sets the message's own IsBodyHtml flag instead of
                // this value.
                set { _isBodyHtml = value; }
            }

            /// <summary>
            /// Gets the message email class
            /// </summary>
            public System.Net.Mail.MailMessage EmailMessage
            {
                get { return _emailMessage; }
            }

            /// <summary>
            /// Creates the EmailMessage ready for sending
            /// </summary>
            /// <returns></returns>
            public System.Net.Mail.MailMessage CreateEmailMessageEmbeded(SortedList<string, string> embededImagesUrl, bool ignoreCommentedTags)
            {
                // Uses UTF-8 for the subject and body encoding.
                return CreateEmailMessageEmbeded(embededImagesUrl, Encoding.UTF8, ignoreCommentedTags);
            }
            public System.Net.Mail.MailMessage CreateEmailMessageEmbeded(SortedList<string, string> embededImagesUrl, Encoding encoding, bool ignoreCommentedTags)
            {
                // The caller's map becomes the shared cache that the attribute handler reads and
                // fills, so passing a map with entries makes those paths reuse the stored content
                // ids.
                _embeddedImagesUrl = embededImagesUrl;
                // This encoding applies to body and subject only; the alternate views are always
                // built with the UTF-8 field.
                _emailMessage.BodyEncoding = encoding;
                _emailMessage.SubjectEncoding = _emailMessage.BodyEncoding;
                _emailMessage.Subject = Subject;
                _bodyEmbeded = null;
                // Clearing first lets the method be called again without duplicating the caller's
                // attachments in the message.
                _emailMessage.Attachments.Clear();

                if (Attachments != null)
                {
                    foreach (Attachment att in Attachments)
                    {
                        try
                        {
                            // Rewinds the stream in case an earlier build or send already read it;
                            // streams that cannot seek are left as they are.
                            try { att.ContentStream.Position = 0; } catch { }
                            try
                            {
                                string attContentID = att.ContentId;
                                if (string.IsNullOrEmpty(attContentID))
                                {
                                    // Each attachment gets a GUID content id when it has none, so
                                    // it can be told apart when copied below.
                                    att.ContentId = Guid.NewGuid().ToString();
                                }
                            }
                            catch { }
                            // Caller attachments are always marked as not inline, so they reach
                            // the second loop as regular attachments.
                            att.ContentDisposition.Inline = false;
                            _emailMessage.Attachments.Add(att);
                        }
                        catch { }
                    }
                }

                C_HtmlParser htmlParser = new C_HtmlParser(null);
                htmlParser.OnHtmlAttribute += new C_HtmlParser.HtmlAttributeHandler(htmlParser_OnHtmlAttribute);
                // Parses img tags first, then the result again for VML imagedata; each src value
                // goes through htmlParser_OnHtmlAttribute, which may rewrite it to a cid reference
                // and add a linked resource to the current HTML view.
                _bodyEmbeded = htmlParser.ParseHtml(_bodyHtml, "img", "src" , ignoreCommentedTags);
                _bodyEmbeded = htmlParser.ParseHtml(_bodyEmbeded, "v:imagedata", "src", ignoreCommentedTags); // VML support

                {
                    LinkedResourceCollection textHTMLLinkedResourcesCol = null;
                    if (_textHtmlAlternateView != null)
                    {
                        // The linked resources were added to the old HTML view during parsing, so
                        // they are saved before that view is replaced.
                        textHTMLLinkedResourcesCol = _textHtmlAlternateView.LinkedResources;
                        try
                        {
                            _textHtmlAlternateView.ContentStream.Close();
                            _textHtmlAlternateView.ContentStream.Dispose();
                        }
                        catch { }
                        // Rebuilds the HTML view from the rewritten body so its img sources point
                        // at the cid ids of the linked resources.
                        _textHtmlAlternateView = AlternateView.CreateAlternateViewFromString(_bodyEmbeded, _encoding, "text/html");

                        // Moves every resource gathered during parsing onto the new view; without
                        // this the cid references would point at nothing.
                        foreach (LinkedResource attLinkedResource in textHTMLLinkedResourcesCol)
                        {
                            _textHtmlAlternateView.LinkedResources.Add(attLinkedResource);
                        }
                        textHTMLLinkedResourcesCol=null;
                        _textHtmlAlternateView.ContentStream.Position = 0;
                    }

                    Attachment[] attTmp;
                    {
                        // The array is sized to the current count; only its first j slots are
                        // filled, because inline items are skipped and failed copies are dropped.
                        attTmp = new Attachment[_emailMessage.Attachments.Count];
                        {
                            int j = 0;
                            foreach (Attachment att in _emailMessage.Attachments)
                            {
                                try
                                {
                                    // Copies the whole stream into memory so the new attachment no
                                    // longer depends on the position or lifetime of the original
                                    // stream.
                                    byte[] ContentAsArray = new byte[att.ContentStream.Length];
                                    att.ContentStream.Position = 0;
                                    att.ContentStream.Read(ContentAsArray, 0, (int)att.ContentStream.Length);
                                    MemoryStream memStream = new MemoryStream(ContentAsArray);
                                    Attachment newAtt = new Attachment(memStream, att.Name, att.ContentType.MediaType);

                                    // Keeps the content id, so a cid reference and its resource
                                    // still match after copying.
                                    try { newAtt.ContentId = att.ContentId; }catch { }
                                    newAtt.ContentStream.Position = 0; 
                                    bool iDisposition = false;
                                    try { iDisposition = att.ContentDisposition.Inline; } catch { }
                                    newAtt.ContentDisposition.Inline = iDisposition;

                                    // if image is embeded in the html then we attach into alternateViews (linkedresources)
                                    if (newAtt.ContentDisposition.Inline)
                                    {
                                        newAtt.ContentDisposition.DispositionType = "inline";
                                        if (_textHtmlAlternateView != null)
                                        {                                            
                                            // create a linked resource
                                            LinkedResource att2 = new LinkedResource(memStream, newAtt.ContentType);
                                            att2.ContentId = att.ContentId;
                                            try
                                            {
                                                if (!string.IsNullOrEmpty(att.ContentDisposition.FileName))
                                                {
                                                    // Any existing filename parameter is removed first,
                                                    // because adding a key that already exists to the
                                                    // parameter dictionary throws.
                                                    if (att2.ContentType.Parameters.ContainsKey("filename")) { att2.ContentType.Parameters.Remove("filename"); }
                                                    att2.ContentType.Parameters.Add("filename", att.ContentDisposition.FileName);
                                                }
                                            }
                                            catch{}
                                            try
                                            {
                                                att2.ContentType.Parameters.Remove("disposition-type");
                                                att2.ContentType.Parameters.Add("disposition-type", "inline");
                                            }
                                            catch{}
                                            _textHtmlAlternateView.LinkedResources.Add(att2);
                                            // Skips the increment of j, so an item moved into the
                                            // HTML view does not stay in the attachment list.
                                            continue;
                                        }
                                    }

                                    newAtt.ContentDisposition.FileName = att.ContentDisposition.FileName;
                                    try { newAtt.ContentStream.Position = 0; }catch { }
                                    // Only successful copies reach the array; a copy that throws
                                    // is skipped by the empty catch and that attachment is dropped
                                    // from the message.
                                    attTmp[j] = newAtt;
                                    ContentAsArray = null;
                                    j++;
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // Swaps the originals for the memory-backed copies; the originals stay
                            // in the caller's list, where Dispose closes them.
                            _emailMessage.Attachments.Clear();
                            int attCtr;
                            for (attCtr = 0; attCtr < j; attCtr++)
                            {
                                _emailMessage.Attachments.Add(attTmp[attCtr]);
                            }

                            //Now add the AlternateViews.
                            _emailMessage.AlternateViews.Clear();
                            if (_textPlainAlternateView != null){ _emailMessage.AlternateViews.Add(_textPlainAlternateView); }
                            if (_textHtmlAlternateView != null){ _emailMessage.AlternateViews.Add(_textHtmlAlternateView); }
                        }
                    }

                    return _emailMessage;
                }
            }
            /// <summary>
            /// Holds the HTML after cid rewriting; it is null until CreateEmailMessageEmbeded runs.
            /// </summary>
            string _bodyEmbeded;
            /// <summary>
            /// Gets the message body html when parsed as embeded files to display in explorer with the new cid @domain.com format
            /// </summary>
            public string BodyEmbeded
            {
                get { return _bodyEmbeded; }
            }
            #endregion

            private void htmlParser_OnHtmlAttribute(object sender, C_HtmlParser.C_HtmlParserEvent e)
            {
                try
                {
                    // Sources that are already cid references are left as they are, so parsing the
                    // same HTML twice does not embed images twice.
                    if (e.AttrValue.StartsWith("cid:", StringComparison.CurrentCultureIgnoreCase))
                    {
                        return;
                    }
                    Uri attrAsUri = null;
                    try { attrAsUri = new System.Uri(e.AttrValue); } catch
                    {
                        try {
                            string replaceAttValue = e.HtmlDirectoryPath;
                            if (replaceAttValue != null) { replaceAttValue = replaceAttValue.Replace("\\", "/"); }
                            attrAsUri = new System.Uri("file:///" + replaceAttValue+ "/" + e.AttrValue); }catch
                            {
                                try { attrAsUri = new System.Uri(System.IO.Path.GetFullPath(e.AttrValue)); } catch
                                {
                                }
                            }
                    }
                    // Only sources without a host, which are local files, are embedded; remote
                    // http images keep their original URL.
                    if (string.IsNullOrEmpty(attrAsUri.Host))
                    {
                        // The extension picks the image subtype. For example, photo.JPG gives
                        // "jpg", which maps to "jpeg" for image/jpeg; no extension also gives
                        // jpeg, and an unlisted one such as gif passes through as image/gif.
                        string attLocalPathExtn = Path.GetExtension(attrAsUri.LocalPath).ToLower();
                        string mediaType = attLocalPathExtn.TrimStart('.');
                        switch (mediaType)
                        {
                            case "":
                                {
                                    mediaType = "jpeg";
                                    break;
                                }
                            case "jpg":
                            case "jpeg":
                            case "jpe":
                                {
                                    mediaType = "jpeg";
                                    break;
                                }
                            case "tif":
                            case "tiff":
                                {
                                    mediaType = "tiff";
                                    break;
                                }
                            case "xbm":
                                {
                                    mediaType = "x-xbitmap";
                                    break;
                                }
                            case "png":
                                {
                                    mediaType = "png";
                                    break;
                                }
                        }
                        // The lowercased local path is the map key, so the same file referenced
                        // with different letter case is embedded only once.
                        string testDirInfoEmbededImage = @""+attrAsUri.LocalPath.ToLower();
                        if (!_embeddedImagesUrl.Keys.Contains(testDirInfoEmbededImage))
                            {
                            if (!_embeddedImagesUrl.Keys.Contains(testDirInfoEmbededImage))
                            {
                                _embeddedImagesUrl.Add(testDirInfoEmbededImage, "");
                            }

                            // This attachment is built from the file only to compare its type and
                            // length with the message's existing attachments.
                            Attachment attach = new Attachment(attrAsUri.LocalPath, "image/" + mediaType);
                            string attachContentId = attach.ContentId;

                            bool imageAlreadyExists = false;
                            foreach (Attachment attachImgExt in _emailMessage.Attachments)
                            {
                                // Two files count as the same image when their content type text,
                                // stream length and bytes match; a match reuses that attachment's
                                // content id and frees the temporary stream.
                                if (attach.ContentType.ToString() == attachImgExt.ContentType.ToString()
                                    && attach.ContentStream.Length == attachImgExt.ContentStream.Length
                                    && SameContent(attach.ContentStream, attachImgExt.ContentStream)
                                    )
                                {
                                    imageAlreadyExists = true;
                                    attach.ContentStream.Dispose();
                                    attach = null;
                                    attach = attachImgExt;
                                    attachContentId = attach.ContentId;
                                }
                            }
                            if (imageAlreadyExists == false)
                            {
                                attach.Dispose();
                                // New images become linked resources of the HTML view, carrying
                                // the encoded file name and an inline disposition parameter.
                                LinkedResource imgAttachment = new LinkedResource(attrAsUri.LocalPath, "image/" + mediaType);
                                // Mono leaves ContentId empty where .NET makes up a GUID on first read.
                                imgAttachment.ContentId = Guid.NewGuid().ToString();
                                imgAttachment.ContentType.Parameters.Add("name", EasyEmailClassLibrary.C_Mime.FileNameEncoded(Path.GetFileName(attrAsUri.LocalPath)));
                                imgAttachment.ContentType.Parameters.Add("filename*", EasyEmailClassLibrary.C_Mime.FileNameEncoded(Path.GetFileName(attrAsUri.LocalPath)));
                                imgAttachment.ContentType.Parameters.Add("disposition-type", "inline");
                                attachContentId = imgAttachment.ContentId;
                                _textHtmlAlternateView.LinkedResources.Add(imgAttachment);
                            }
                            // Records the content id against the path, so later references to the
                            // same file take the branch below and reuse it.
                            EmbededImagesUrl[testDirInfoEmbededImage] = attachContentId;
                            // The parser receives the rewritten value through the event argument,
                            // and it replaces the src in the returned HTML.
                            e.AttrValue = "cid:" + attachContentId;
                        }
                        else
                        {
                            // A path seen before gets the content id stored for it, so repeated
                            // references to one image share a single resource.
                            e.AttrValue = "cid:" + EmbededImagesUrl[testDirInfoEmbededImage];
                        }
                    }

                }
                catch {
                }
                
            }
            private static bool SameContent(Stream a, Stream b)
            {
                long posA = a.Position, posB = b.Position;
                try
                {
                    a.Position = 0;
                    b.Position = 0;
                    int x;
                    while ((x = a.ReadByte()) != -1)
                    {
                        if (x != b.ReadByte()) { return false; }
                    }
                    return b.ReadByte() == -1;
                }
                finally
                {
                    a.Position = posA;
                    b.Position = posB;
                }
            }

            #region IDisposable Members
            
            public void Dispose()
            {
                try
                {
                    // Closes and disposes the caller's attachments, then empties the list, so the
                    // caller must not reuse them after Dispose.
                    foreach (Attachment att in Attachments)
                    {
                        try
                        {
                            att.ContentStream.Close();
                            att.ContentStream.Dispose();
                            att.Dispose();
                        }
                        catch { }
                    }
                    Attachments.Clear();
                }catch { }
                try
                {
                    
                    // The message's own attachments are the memory-backed copies made in
                    // CreateEmailMessageEmbeded, or the originals if it never ran.
                    foreach (Attachment att in _emailMessage.Attachments)
                    {
                        try
                        {
                            att.ContentStream.Close();
                            att.ContentStream.Dispose();
                            att.Dispose();
                        }
                        catch { }
                    }
                    _emailMessage.Attachments.Clear();
                }
                catch { }
                try
                {
                    // Disposing the message also releases its alternate views and their linked
                    // resources.
                    _emailMessage.Dispose();
                }
                catch { }
                // Forces a full collection so released streams and file handles are finalized
                // right away.
                GC.Collect();
            }

            #endregion

            #region Private Vars
            /// <summary>
            /// The field initializer is overwritten by the constructor argument, which may be null;
            /// the build step checks for null, while Dispose relies on its catch.
            /// </summary>
            private List<Attachment> _attachments = new List<Attachment>();
            /// <summary>
            /// Maps a lowercased local image path to the content id of the resource embedded for
            /// it.
            /// </summary>
            private SortedList<string, string> _embeddedImagesUrl = new SortedList<string, string>();
                   
            private string _from;
            private string _to;
            private string _subject;
            private string _bodyHtml;
            private string _bodyText;
            private bool _isBodyHtml;
            private MailMessage _emailMessage;
            /// <summary>
            /// Used for every alternate view, whatever encoding is passed to
            /// CreateEmailMessageEmbeded.
            /// </summary>
            private Encoding _encoding = Encoding.UTF8;
            private MessageModeEnum _messageMode;
            private AlternateView _textPlainAlternateView;
            /// <summary>
            /// The HTML view is replaced during the build; the attribute handler adds linked
            /// resources to whichever instance is current.
            /// </summary>
            private AlternateView _textHtmlAlternateView;

            #endregion
        }
        #endregion


        #endregion
    }
}
