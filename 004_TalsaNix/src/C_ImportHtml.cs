/*
 * Loads an HTML file and rewrites local image references in it to file-system paths. ReadHtmlFile
 * picks the text encoding by letting a hidden WebBrowser load the file, then reads the text with
 * that encoding. ParseHtml runs SoldeDex.C_HtmlParser over meta, img and v:imagedata tags, and the
 * attribute callback rewrites each image source. _importHtmlPath, set from the file's directory
 * before parsing, is the base the callback joins relative sources onto.
 */
using System;
using System.IO;
using System.Web;
using System.Text;
using System.Windows.Forms;

namespace TalsaNix {  
    public class C_ImportHtml
    {

        private string _importHtmlPath;
        private System.Text.Encoding _importHtmlEncoding = System.Text.Encoding.UTF8;


        public string ImportHtml(string fileName,bool ignoreCommendedTags)
        {
            _importHtmlPath = Path.GetDirectoryName(fileName);

            // The detected encoding is stored in the field and passed by reference to ParseHtml,
            // which reads the file again with it.
            string htmlText = ReadHtmlFile(fileName, out _importHtmlEncoding);

            string htmlText2 = ParseHtml(htmlText, ref _importHtmlEncoding,ignoreCommendedTags, fileName);

            return htmlText2;

        }


        /// <summary>
        /// Blocks for up to five seconds, pumping messages with Application.DoEvents while the
        /// browser loads. If loading, the encoding lookup or anything else fails, UTF-8 is used.
        /// url must also be a path File.ReadAllText accepts, since the same string is read from
        /// disk.
        /// </summary>
        public static string ReadHtmlFile(string url, out Encoding _importHtmlEncoding)
        {
            _importHtmlEncoding = Encoding.UTF8;

            try
            {
                using (WebBrowser wb = new WebBrowser())
                {
                    Uri uri = new Uri(url);
                    wb.Navigate(uri);
                    DateTime waitUntil = DateTime.Now.AddSeconds(5);
                    while (wb.ReadyState != WebBrowserReadyState.Complete && DateTime.Now < waitUntil)
                    {
                        Application.DoEvents();
                    }
                    _importHtmlEncoding = Encoding.GetEncoding(wb.Document.Encoding);
                }

            }
            catch
            {
            }

            string htmlText = File.ReadAllText(url, _importHtmlEncoding);
            return htmlText;

        }


        public string ParseHtml(string htmlText, ref Encoding _htmlEncoding, bool ignoreCommentedTags, string fileName = null)
        {

            SoldeDex.C_HtmlParser htmlParser = new SoldeDex.C_HtmlParser(fileName);
            htmlParser.OnHtmlAttribute += new SoldeDex.C_HtmlParser.HtmlAttributeHandler(htmlParser_OnHtmlAttribute);

            // The meta pass runs on the text passed in; when fileName is given, the img passes
            // below run on a fresh read of the file rather than on this result.
            htmlText = htmlParser.ParseHtml(htmlText, "meta", "content", ignoreCommentedTags);

            if (fileName != null)
            {
                try
                {
                    _importHtmlPath = Path.GetDirectoryName(fileName);

                }
                catch
                {
                }


                htmlText = File.ReadAllText(fileName, _htmlEncoding);

                htmlText = htmlParser.ParseHtml(htmlText, "img", "src", ignoreCommentedTags);
                htmlText = htmlParser.ParseHtml(htmlText, "v:imagedata", "src", ignoreCommentedTags);

            }

            return htmlText;
        }

        /// <summary>
        /// Only img and v:imagedata sources are changed, and any failure leaves e.AttrValue as it
        /// was.
        /// </summary>
        private void htmlParser_OnHtmlAttribute(object sender, SoldeDex.C_HtmlParser.C_HtmlParserEvent e)
        {


            try
            {

                if (e.TagName.ToLower() == "img" | e.TagName.ToLower() == "v:imagedata" )
                {
                    Uri _uri = null;

                    // Tries three resolutions in turn: the value as an absolute URI, then a file
                    // URI built from the parser's HtmlDirectoryPath with backslashes turned to
                    // slashes, then the value's full path from the current directory.
                    try
                    {
                        _uri = new Uri(e.AttrValue);
                    }
                    catch
                    {

                        try
                        {
                            string s;
                            s = e.HtmlDirectoryPath; 
                            if ( s != null)
                            {
                                s = s.Replace("\\", "/");
                            }
                            _uri = new Uri("file:///" + s + "/" + e.AttrValue);
                        }
                        catch
                        {

                            //try get full path
                            try
                            {
                                _uri =new Uri(Path.GetFullPath( e.AttrValue));
                            }
                            catch
                            {
                            }
                            
                        }
                    }

                    // Non-file URIs, such as http sources, are left alone. A relative
                    // "images/a.png" with _importHtmlPath "C:\docs" becomes
                    // "C:\docs\images\a.png". A rooted "C:\x.png" stays as it is, because
                    // Path.Combine returns a rooted second argument unchanged. If _importHtmlPath
                    // is null, Path.Combine throws and the outer catch keeps the value.
                    if (_uri != null && _uri.IsFile)
                    {
                        if (e.AttrValue.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                        {
                            e.AttrValue = _uri.LocalPath;
                        }
                        else
                        {
                            e.AttrValue = Path.Combine(_importHtmlPath, e.AttrValue.Replace(@"/", @"\"));
                        }
                    }


                }

            }
            catch
            {

            }
        }
    }

}
