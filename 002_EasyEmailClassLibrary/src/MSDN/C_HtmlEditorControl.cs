using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HtmlEditorClassLibrary;

namespace MSDN.Html.Editor
{
    /// <summary>
    /// The HTML editor with the document-level properties the e-mail editors use: the whole
    /// document, the body's HTML and text, a style sheet link, border, toolbar and context menu.
    /// Everything goes through the editor's TextHtml, so it works whether or not the browser
    /// control has a rendering engine; it is read without the contenteditable attribute the
    /// editor puts on the body tag (C_HtmlEditor.SetContentEditableAttribute), so the document
    /// comes back as it was set and edited.
    /// </summary>
    public class C_HtmlEditorControl : C_HtmlEditor
    {
        private static readonly Regex _bodyRegex = new Regex(@"(<body[^>]*>)(.*?)(</body\s*>)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex _editableRegex = new Regex(@"(?<=<body) contenteditable=(""true""|true)", RegexOptions.IgnoreCase);
        private static readonly Regex _documentRegex = new Regex(@"<(html|body)[\s>]", RegexOptions.IgnoreCase);
        private static readonly Regex _blockEndRegex = new Regex(@"<br\s*/?>|</(p|div|li|tr|h[1-6])\s*>", RegexOptions.IgnoreCase);
        private string _stylesheetUrl;
        private bool _toolbarVisible = true;

        /// <summary>
        /// The whole HTML document.
        /// </summary>
        public string DocumentHtml
        {
            get { return Html; }
            set { TextHtml = value; }
        }

        /// <summary>
        /// The HTML of the message body, set and read as a whole document.
        /// </summary>
        public string BodyHtml
        {
            get { return Html; }
            set { TextHtml = value; }
        }

        /// <summary>
        /// The HTML inside the body element; null when the document is empty. A document
        /// without a body element is taken as body content; a whole document set here replaces
        /// the document.
        /// </summary>
        public string InnerHtml
        {
            get
            {
                string html = Html;
                if (string.IsNullOrEmpty(html))
                    return null;
                Match match = _bodyRegex.Match(html);
                return match.Success ? match.Groups[2].Value : html;
            }
            set
            {
                string html = Html;
                Match match = string.IsNullOrEmpty(html) ? Match.Empty : _bodyRegex.Match(html);
                if (value != null && _documentRegex.IsMatch(value))
                    TextHtml = value;
                else if (match.Success)
                    TextHtml = html.Substring(0, match.Groups[2].Index) + value + html.Substring(match.Groups[3].Index);
                else
                    TextHtml = "<html><body>" + value + "</body></html>";
            }
        }

        /// <summary>
        /// The text of the body without tags, as a document's innerText: white space runs are one
        /// space and each block (p, div, br, li, tr, heading) ends its line; setting it puts the
        /// HTML-encoded text in the body.
        /// </summary>
        public string InnerText
        {
            get
            {
                string html = InnerHtml;
                if (html == null)
                    return null;
                string text = _blockEndRegex.Replace(Regex.Replace(html, @"\s+", " "), "$0\r\n");
                text = Regex.Replace(C_HtmlRemoval.StripTagsRegex(text), @" *\r\n *", "\r\n");
                return System.Net.WebUtility.HtmlDecode(text).Trim();
            }
            set { InnerHtml = System.Net.WebUtility.HtmlEncode(value); }
        }

        /// <summary>
        /// Address of a style sheet linked into the document head; null or empty links none.
        /// </summary>
        public string StylesheetUrl
        {
            get { return _stylesheetUrl; }
            set
            {
                _stylesheetUrl = value;
                string html = Html;
                if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(html))
                {
                    string link = "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + value + "\">";
                    Match head = Regex.Match(html, @"<head[^>]*>", RegexOptions.IgnoreCase);
                    if (head.Success)
                        TextHtml = html.Insert(head.Index + head.Length, link);
                    else
                        TextHtml = Regex.Replace(html, @"<html[^>]*>", m => m.Value + "<head>" + link + "</head>", RegexOptions.IgnoreCase);
                }
            }
        }

        /// <summary>
        /// The held document without the editor's contenteditable attribute.
        /// </summary>
        private string Html
        {
            get { return _editableRegex.Replace(TextHtml, "", 1); }
        }

        /// <summary>
        /// Width of the border around the editor, in pixels.
        /// </summary>
        public byte BorderSize
        {
            get { return (byte)Padding.All; }
            set { Padding = new Padding(value); }
        }

        public bool ToolbarVisible
        {
            get { return _toolbarVisible; }
            set
            {
                _toolbarVisible = value;
                toolStripButtons.Visible = value;
            }
        }

        public bool AllowWebBrowserDrop
        {
            get { return webBrowserEditor.AllowWebBrowserDrop; }
            set { webBrowserEditor.AllowWebBrowserDrop = value; }
        }

        /// <summary>
        /// The editor's context menu, to which callers add their own items.
        /// </summary>
        public ContextMenuStrip ContextEditor
        {
            get { return contextMenuStripMessage; }
        }
    }
}
