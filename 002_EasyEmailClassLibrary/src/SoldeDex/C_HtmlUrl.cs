/*
 * Rewrites the query strings of links in href= and src= attributes of HTML text.
 * ReplaceUrlParameters walks each attribute name over the whole text. FindAttrPos and GetUrlPos
 * locate one value at a time. ReplaceParameters parses that value as a Uri, sets or removes the
 * given parameters and writes the link back. It also returns the new end of the value, so the walk
 * resumes right after it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;

namespace SoldeDex {
    public class C_HtmlUrl {
     
     /// <summary>
     /// Only the keys are used; each includes '=' so that a match is followed directly by the
     /// value.
     /// </summary>
     private NameValueCollection _attrNames = new NameValueCollection();

        public C_HtmlUrl () {
            _attrNames.Add("href=", "");
            _attrNames.Add("src=", "");

        }
     
        /// <summary>
        /// Returns the index just past attrName, accepted only when the character before it is
        /// whitespace; a match at index 0 or after any other character gives -1, and only the first
        /// match from startPosition is tried.
        /// </summary>
        public int FindAttrPos(String source,String attrName, int startPosition = 0) {
            int findPos = source.IndexOf(attrName, startPosition, StringComparison.CurrentCultureIgnoreCase);
            
            if (findPos > 0) {
                try {
                    char c = source[findPos - 1];
                    switch (c) {
                        case ' ':
                        case '\r':
                        case '\n':
                        case '\t':
                        
                            findPos = findPos + attrName.Length;
                            break;
                        default:
                            findPos = -1;
                            break;
                    }


                }
                catch {
                }
            }
            else {
                findPos = -1;
            }
            return findPos;
        }
        /// <summary>
        /// startAttrPos is the first character of the value. A quoted value ends at the next quote
        /// of either kind; an unquoted one ends at the next space or at the tag end, whichever
        /// comes first. A closing quote is included, so for href="a.htm"&gt; the span is "a.htm"
        /// with its quotes.
        /// </summary>
        public bool GetUrlPos(String source, String attrName, out int startAttrPos, out int endAttrPos, int startPosition = 0) {
            bool ret = false;
            endAttrPos = -1;
            startAttrPos = FindAttrPos(source, attrName, startPosition);
            if (startAttrPos >= 0) {
                char firstChar = source[startAttrPos];
                switch (firstChar) {
                    case '\"':
                    case '\'':
                        endAttrPos = source.IndexOfAny(new char[] { '\"', '\'' }, startAttrPos + 1);
                        break;
                    default:
                        int posEndOfTag = source.IndexOf(">", startAttrPos);
                        if (posEndOfTag > startAttrPos && source[posEndOfTag - 1] == '/') {
                            posEndOfTag = posEndOfTag - 1;
                        }
                        endAttrPos = source.IndexOfAny(new char[] { ' ' }, startAttrPos + 1);
                        if (posEndOfTag >= 0 && (endAttrPos < 0 || posEndOfTag < endAttrPos)) {
                            endAttrPos = posEndOfTag;
                        }
                            break;
                }
                char lastChar = source[endAttrPos];
                switch (lastChar) {
                            case '\"':
                            case '\'':
                        endAttrPos = endAttrPos + 1;
                                break;
                }
                if (endAttrPos > startAttrPos) {
                    ret = true;
                }
            }
            return ret;
        }

        public String ReplaceParameters(String source, String attrName, NameValueCollection parameters, Boolean addParameters, out int startAttrPos, out int endAttrPos, int startPosition = 0) {
            String ret = source;
            Uri u = null; ;
            String origLink = null;
            startAttrPos = -1;
            endAttrPos = -1;
            try {
                if (GetUrlPos(ret, attrName, out startAttrPos, out endAttrPos, startPosition)) {
                    origLink = ret.Substring(startAttrPos, endAttrPos - startAttrPos);
                        // Quotes are trimmed and entities such as &amp; decoded before parsing. A
                        // relative link makes the Uri constructor throw; that is caught and leaves
                        // the text unchanged while the found positions still stand, so the
                        // caller's walk moves past it.
                        origLink = origLink.Trim(new char[] { '\"', '\'' });
                        origLink = HttpUtility.HtmlDecode(origLink);
                        u = new Uri(origLink);
                        // File links are left as they are, but the positions are still returned,
                        // so scanning continues after them.
                        if (!u.IsFile) {
                            NameValueCollection origParameters = HttpUtility.ParseQueryString(u.Query);
                            if (addParameters) {
                                foreach (String param in parameters) {
                                    try {
                                        // Set replaces an existing value or adds the parameter;
                                        // the else branch removes each named parameter instead.
                                        origParameters.Set(param, parameters[param]);
                                    }
                                    catch {
                                    }
                                }
                            }
                            else {
                                foreach (String param in parameters) {
                                    try {
                                        origParameters.Remove(param);
                                    }
                                    catch {
                                    }
                                }
                            }

                            int i = 0;
                            // Scheme, user info, host, port and path are carried into the new
                            // link, followed by the rebuilt query and the fragment.
                            String newLink = u.GetLeftPart(UriPartial.Path);
                            foreach (String param in origParameters) {
                                try {
                                    // Query parts without a name come back from ParseQueryString
                                    // under a null key and are left out.
                                    if (param != null) {
                                        if (i > 0) {
                                            // The separator is written as &amp; because the link
                                            // goes back into HTML; values are URL-encoded, then
                                            // HTML-encoded. A value holding a [[...]] variable is
                                            // only HTML-encoded, so the variable is still found
                                            // when the mail is sent.
                                            newLink += "&amp;";
                                        }
                                        else {
                                            newLink += "?";
                                        }
                                        String value = origParameters[param];
                                        if (value != null && !value.Contains("[[")) {
                                            value = HttpUtility.UrlEncode(value);
                                        }
                                        newLink += String.Format("{0}={1}", param, HttpUtility.HtmlEncode(value));
                                        i++;
                                    }
                                }
                                catch {
                                }
                            }
                            newLink += HttpUtility.HtmlEncode(u.Fragment);
                            // The rewritten value is always double-quoted, whatever quoting it had
                            // before.
                            newLink = String.Format("\"{0}\"", newLink);

                        ret = ret.Remove(startAttrPos, endAttrPos - startAttrPos);
                        ret = ret.Insert(startAttrPos, newLink);

                        // Equals startAttrPos + newLink.Length, the end of the rewritten value;
                        // example: start 10, end 20, new length 30 gives 40.
                        endAttrPos = endAttrPos - (endAttrPos - startAttrPos) + newLink.Length;
                        

                    }
                }
            }
            catch {
            }
            return ret;
        }


        public String ReplaceUrlParameters(String source, NameValueCollection parameters, Boolean addParameters) {
            String ret = source;

            int startAttrPos = -1;
            int endAttrPos = -1;
            int startFrom = 0;
            // Each attribute name scans the whole text again from the start.
            foreach (String attrName in _attrNames.Keys) {
                startFrom = 0;
                do {
                    ret = ReplaceParameters(ret, attrName, parameters, addParameters, out startAttrPos, out endAttrPos, startFrom);
                    // A match FindAttrPos rejects leaves startAttrPos at -1; the walk then moves
                    // past that match and stops only when no further match exists.
                    if (startAttrPos < 0) {
                        int nextPos = startFrom < ret.Length ? ret.IndexOf(attrName, startFrom, StringComparison.CurrentCultureIgnoreCase) : -1;
                        if (nextPos < 0) {
                            break;
                        }
                        startFrom = nextPos + 1;
                        continue;
                    }
                    if (endAttrPos < 0) {
                        break;
                    }
                    // Resumes just past the value, so the same link is not processed twice.
                    startFrom = endAttrPos + 1;
                }
                while (true);

            }


            return ret;
        }
    




}
}
