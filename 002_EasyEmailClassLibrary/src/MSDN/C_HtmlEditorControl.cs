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
    /// control has a rendering engine.
    /// </summary>
    public class C_HtmlEditorControl : C_HtmlEditor
    {
        private static readonly Regex _bodyRegex = new Regex(@"(<body[^>]*>)(.*?)(</body\s*>)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private string _stylesheetUrl;
        private bool _toolbarVisible = true;

        /// <summary>
        /// The whole HTML document.
        /// </summary>
        public string DocumentHtml
        {
            get { return TextHtml; }
            set { TextHtml = value; }
        }

        /// <summary>
        /// The HTML of the message body, set and read as a whole document.
        /// </summary>
        public string BodyHtml
        {
            get { return TextHtml; }
            set { TextHtml = value; }
        }

        /// <summary>
        /// The HTML inside the body element; null when the document is empty. A document
        /// without a body element is taken as body content.
        /// </summary>
        public string InnerHtml
        {
            get
            {
                string html = TextHtml;
                if (string.IsNullOrEmpty(html))
                    return null;
                Match match = _bodyRegex.Match(html);
                return match.Success ? match.Groups[2].Value : html;
            }
            set
            {
                string html = TextHtml;
                Match match = string.IsNullOrEmpty(html) ? Match.Empty : _bodyRegex.Match(html);
                if (match.Success)
                    TextHtml = html.Substring(0, match.Groups[2].Index) + value + html.Substring(match.Groups[3].Index);
                else
                    TextHtml = "<html><body>" + value + "</body></html>";
            }
        }

        /// <summary>
        /// The text of the body without tags; setting it puts the HTML-encoded text in the body.
        /// </summary>
        public string InnerText
        {
            get
            {
                string html = InnerHtml;
                return html == null ? null : System.Net.WebUtility.HtmlDecode(C_HtmlRemoval.StripTagsRegex(html));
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
                string html = TextHtml;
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
