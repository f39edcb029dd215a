/*
 * Appends a short promotional footer to outgoing messages in HTML or plain-text form. The footer's
 * language follows a culture's two-letter ISO code, by default the current thread's: Slovak and
 * Czech have their own text and every other language gets English. Plain text gets the footer
 * added at its end. HTML gets it placed just before the closing body tag, and any closing tags the
 * markup lacks are added around it. Null input, unknown modes and exceptions all return the source
 * unchanged.
 */
using TalsaNix;
using System;
using System.Management;
using System.Net.Sockets;
using System.Windows.Forms;
using FenmeDor.XmlData;

namespace TalsaNix
{
	/// <summary>
	/// Vkládání inzerce do odesílaných zpráv
	/// </summary>
	public class C_HtmlAd
	{
        /// <summary>
        /// Řetězec HTML pro inzerci v HTML
        /// bude se vkládat nakonec před závorku "</body>"
        /// </summary>
        public static string AdTextHtmlEn = "<div><br /></div>"
                                        + "<p style=\"padding: 2px 0px 6px 0px; background-color: #ffffff;\">" 
                                        + "<a href=\"http://en.mailtool.example/\">"
                                        + "<font size=\"1\" color=\"#888888\" face=\"verdana\">Sent by MelreNo</font></a></p>";
        /// <summary>
        /// Same markup as the English footer, with Slovak text and link.
        /// </summary>
        public static string AdTextHtmlSk = "<div><br /></div>" 
                                        + "<p style=\"padding: 2px 0px 6px 0px; background-color: #ffffff;\">" 
                                        + "<a href=\"http://sk.mailtool.example/\">" 
                                        + "<font size=\"1\" color=\"#888888\" face=\"verdana\">Odoslané softvérom MelreNo</font></a></p>";
        public static string AdTextHtmlCz = "<div><br /></div>" 
                                        + "<p style=\"padding: 2px 0px 6px 0px; background-color: #ffffff;\">" 
                                        + "<a href=\"http://cz.mailtool.example/\">" 
                                        + "<font size=\"1\" color=\"#888888\" face=\"verdana\">Odesláno softwarem MelreNo</font></a></p>";

        /// <summary>
        /// Řetězec pro inzerci
        /// bude se vkládat nakonec
        /// </summary>
        public static string AdTextPlainEn = "\r\n_________________\r\nSent by MelreNo";
        /// <summary>
        /// Plain footers begin with a line break and an underscore rule, so they sit on their own
        /// lines below the message.
        /// </summary>
        public static string AdTextPlainSk = "\r\n___________________________\r\nOdoslané softvérom MelreNo";
        public static string AdTextPlainCz = "\r\n____________________________\r\nOdesláno softwarem MelreNo";

        /// <summary>
        /// Vrátí HTML inzerce do textu podle CurrentCultureName
        /// </summary>
        /// <returns></returns>
        public static string GetHtmlAdText()
        {
            // Uses the calling thread's culture, so the footer language depends on the thread that
            // builds the message.
            return GetHtmlAdText(System.Threading.Thread.CurrentThread.CurrentCulture);
        }

        public static string GetHtmlAdText(System.Globalization.CultureInfo cultureInfo)
        {
            // A culture sk-SK gives "sk" and the Slovak footer, and cs-CZ gives "cs" and the Czech
            // one; de-DE falls through to English.
            switch (cultureInfo.TwoLetterISOLanguageName.ToLower())
            {
                case "sk":
                    return AdTextHtmlSk;
                case "cs":
                    return AdTextHtmlCz;
                default:
                    return AdTextHtmlEn;
            }
        }

        /// <summary>
        /// Vrátí Text inzerce do textu
        /// </summary>
        public static string GetPlainAdText()
        {
            return GetPlainAdText(System.Threading.Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// Same language rule as the HTML footer.
        /// </summary>
        public static string GetPlainAdText(System.Globalization.CultureInfo cultureInfo)
        {
            switch (cultureInfo.TwoLetterISOLanguageName.ToLower())
            {
                case "sk":
                    return AdTextPlainSk;
                case "cs":
                    return AdTextPlainCz;
                default:
                    return AdTextPlainEn;
            }
        }

        /// <summary>
        /// Vloží do HTML kódu inzerci podle aktuální lokalizace
        /// </summary>
        /// <param name="htmlSource"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string InsertAdToHtml(string htmlSource, ModeEnum mode = ModeEnum.BeforeEndOfBody)
        {
            // Picks the footer for the current thread's culture and inserts it using the given
            // mode.
            return InsertAdToHtml(htmlSource, GetHtmlAdText(), mode);
        }

        /// <summary>
        /// Vloží do HTML kódu inzerci
        /// Neřeší nějak vložení před konec CC, pokud existují
        /// </summary>
        /// <param name="htmlSource"></param>
        /// <param name="adTemplate"></param>
        /// <returns></returns>
        public static string InsertAdToHtml(string htmlSource, string adTemplate, ModeEnum mode = ModeEnum.BeforeEndOfBody)
        {
            // Starts as the source, so null input, unknown modes and exceptions all return the
            // source as given.
            string result = htmlSource;
            try
            {
                switch (mode)
                {
                    case ModeEnum.BeforeEndOfBody:
                        // A null source is returned unchanged.
                        if (htmlSource != null)
                        {
                            // Konec Body je před koncem html, což je nejpozději a nebo na posledním konci </body>

                            // Nejhorší kombinace, je když je body až za koncem html

                            int iStart = htmlSource.IndexOf("<html>",StringComparison.CurrentCultureIgnoreCase);
                            // iStart marks the opening html tag, iEndB the opening body tag, iEnd
                            // the closing html tag and iEndC the closing body tag; -1 means not
                            // found. Only bare tags match, so <body class="x"> is not found as an
                            // opening body tag. Case is ignored under the current culture.
                            int iEnd = -1;
                            int iEndB = -1;
                            int iEndC = -1;

                            if (iStart >= 0)
                            {
                                // Closing tags are searched only from the opening body tag onward,
                                // so matches earlier in the text are ignored.
                                iEndB = htmlSource.IndexOf("<body>", iStart, StringComparison.CurrentCultureIgnoreCase);
                                if (iEndB >= 0)
                                {
                                    iEnd = htmlSource.IndexOf("</html>", iEndB, StringComparison.CurrentCultureIgnoreCase);
                                    iEndC = htmlSource.IndexOf("</body>", iEndB, StringComparison.CurrentCultureIgnoreCase);
                                }
                                else
                                {
                                    // Without a bare opening body tag, both closing tags are
                                    // searched from the opening html tag.
                                    iEnd = htmlSource.IndexOf("</html>", iStart, StringComparison.CurrentCultureIgnoreCase);
                                    iEndC = htmlSource.IndexOf("</body>", iStart, StringComparison.CurrentCultureIgnoreCase);
                                }
                            }
                            else
                            {
                                // Without an opening html tag, both closing tags are searched from
                                // the start of the text.
                                iEnd = htmlSource.IndexOf("</html>", StringComparison.CurrentCultureIgnoreCase);
                                iEndC = htmlSource.IndexOf("</body>", StringComparison.CurrentCultureIgnoreCase);
                            }

                            if (iStart >= 0)
                            {
                                if ((iEnd >= 0) && (iEnd > iStart))
                                {
                                    if (iEndB >= 0)
                                    {
                                        // The usual case. For "<html><body>Hi</body></html>",
                                        // iEndB is 6 and iEndC is 14, so the footer lands at index
                                        // 14, giving "<html><body>Hi" + footer + "</body></html>".
                                        if ((iEndC >= 0) && (iEndC > iEndB))
                                        {
                                            result = result.Insert(iEndC, adTemplate);
                                        }
                                        else
                                        {
                                            // No closing body tag after the opening one: a closing
                                            // body tag plus the footer are inserted before
                                            // </html>.
                                            result = result.Insert(iEnd, "</body>" + adTemplate);
                                        }
                                    }
                                    else
                                    {
                                        if (iEndC >= 0)
                                        {
                                            result = result.Insert(iEndC, adTemplate);
                                        }
                                        else
                                        {
                                            result = result.Insert(iEnd, "</body>" + adTemplate);
                                        }
                                    }
                                }
                                else
                                {
                                    // Reached only when no closing html tag follows the opening
                                    // one.
                                    if (iEnd >= 0)
                                    {
                                        result = result.Insert(iEnd, "</body>" + adTemplate);
                                    }
                                    else
                                    {
                                        // With neither closing tag present, both are appended and
                                        // the footer follows them.
                                        result = result + "</body></html>" + adTemplate;
                                    }
                                }
                            }
                            else
                            {
                                // Covers plain text and fragments that have no opening html tag.
                                if ((iEnd >= 0) && (iEndC >= 0) && (iEndC < iEnd))
                                {
                                    result = result.Insert(iEndC, adTemplate);
                                }
                                else if (iEnd >= 0)
                                {
                                    result = result.Insert(iEnd, "</body>" + adTemplate);
                                }
                                else
                                {
                                    // For example, "Hi" becomes "Hi</body></html>" followed by the
                                    // footer.
                                    result = result + "</body></html>" + adTemplate;
                                }
                            }
                        }
                        break;
                    // Any other mode value leaves the text unchanged.
                    default:

                        break;
                }

            }
            catch (Exception ex) { /* NIC */ }
            return result;
        }


        /// <summary>
        /// Vloží do Plain text kódu inzerci
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string InsertAdToPlain(string source)
        {
            return InsertAdToPlain(source, GetPlainAdText());
        }


        /// <summary>
        /// Vloží do Plain text kódu inzerci
        /// </summary>
        /// <param name="source"></param>
        /// <param name="adTemplate"></param>
        /// <returns></returns>
        public static string InsertAdToPlain(string source, string adTemplate)
        {
            string result = source;
            try
            {
                // Plain concatenation; a null source yields just the footer.
                result = source + adTemplate;   
            }
            catch (Exception ex) { /* NIC */ }
            return result;
        }

        /// <summary>
        /// Info kam se vloží inzerce v Html kódu
        /// </summary>
        public enum ModeEnum
        {
            /// <summary>
            /// The only member, and the default mode of both InsertAdToHtml overloads.
            /// </summary>
            [XmlDataGroup(Name="Přidat před konec CC Body")]
            BeforeEndOfBody
        }
	}
}
