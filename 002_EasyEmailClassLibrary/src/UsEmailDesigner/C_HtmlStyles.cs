/*
 * Finds an HTML element by the value of its id attribute and reads or rewrites its opening tag, or
 * wraps the whole element in marker strings, using plain case-insensitive string searches rather
 * than a parsed document. GetIdPos locates the id text. GetStylePosition then takes the span from
 * just after the tag name to the first '>' after the id. GetStyleFromStr and GetStyleStrFromStyle
 * turn that span into a dictionary and back, either as CSS declarations or as attribute pairs,
 * depending on isStyle. GetTagPosition balances open and close tags to find the whole element, and
 * BoxTag, UnBoxTag and IsBoxTag rely on it to add, remove or test markers. Most methods swallow
 * exceptions and hand back the input unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace UsEmailDesigner {
    public class C_HtmlStyles {

        /// <summary>
        /// Quote written around every attribute value when GetStyleStrFromStyle builds attribute
        /// text.
        /// </summary>
        private String quoteChar = "\"";

        //********************************************************
        // ReplaceStyle
        //********************************************************
        public String ReplaceStyle(String source, String tagId, Dictionary<String, String> newStyle, Boolean isStyle) {
            // In attribute mode the rewritten span replaces the whole attribute list, id included,
            // so the id is written back into the caller's dictionary to keep the tag findable
            // afterwards; an existing "id" entry is overwritten.
            if (!isStyle) {
                newStyle["id"] = tagId;
            }
            // Example: isStyle false, tagId "a1", newStyle {width: 10} gives width="10" id="a1"
            // (in the dictionary's enumeration order), which then replaces everything between the
            // tag name and the '>' of that tag.
            string newStyleStr = GetStyleStrFromStyle(newStyle, isStyle);
            String result = ReplaceStyleStr(source, tagId, newStyleStr);
            return result;


        }


        //********************************************************
        // ReplaceStyleStr
        //********************************************************
        public String ReplaceStyleStr(String source, String tagId, String newStyle) {

            String result = source;
            try {
                int posStartStyle = -1;
                int posEndStyle = -1;
                bool isStyle = false;
                string tagName;
                // The span runs from the first character after the tag name to just before the '>'
                // that follows the id, so the entire attribute list is replaced, not only a style
                // attribute.
                GetStylePosition(result, tagId, out isStyle, out posStartStyle, out posEndStyle, out tagName);
                // An id that is not found leaves both positions at -1 and the source comes back
                // unchanged; any exception is swallowed with the same result.
                if (posStartStyle >= 0 && posEndStyle > posStartStyle) {
                    result = result.Remove(posStartStyle, posEndStyle - posStartStyle);
                    // Removal happens before insertion at the same index, so a new text of any
                    // length fits without recomputing positions.
                    result = result.Insert(posStartStyle, newStyle);
                }
            }
            catch {
            }
            return result;



        }



        //********************************************************
        // GetStyle
        // gets tag style as dictionary
        //********************************************************
        public Dictionary<String, String> GetStyle(String source, String tagId, out bool isStyle, out string tagName) {
            Dictionary<String, String> result = new Dictionary<String, String>();
            // GetStyleStr gets isStyle from GetStylePosition, which only ever sets it to false, so
            // the span is parsed as attributes here.
            String styleStr = GetStyleStr(source, tagId, out isStyle, out tagName);
            // A missing id gives an empty dictionary, never null.
            if (!String.IsNullOrEmpty(styleStr)) {
                result = GetStyleFromStr(styleStr, isStyle);
            }

            return result;
        }

        //********************************************************
        // GetStyleStr
        // returns as string
        //********************************************************
        public String GetStyleStr(String source, String tagId, out bool isStyle, out string tagName) {
            String result = null;
            isStyle = false;
            tagName = null;
            try {
                int posStartStyle = -1;
                int posEndStyle = -1;
                GetStylePosition(source, tagId, out isStyle, out posStartStyle, out posEndStyle, out tagName);
                if (posStartStyle >= 0 && posEndStyle > posStartStyle) {
                    // Example: for <td id="x" width="5"> the result is id="x" width="5", the text
                    // from after the first space following '<' up to but not including the '>'.
                    result = source.Substring(posStartStyle, posEndStyle - posStartStyle);
                }
            }
            catch {
            }
            return result;
        }


        //********************************************************
        // GetTagPosition
        //********************************************************
        public void GetTagPosition(String source, String tagId, out int posStartTag, out int posEndTag, out String tagName) {
            posStartTag = -1;
            posEndTag = -1;
            tagName = null;
            if (source != null) {
                // The element is taken to open at the nearest '<' before the id text.
                int posFirtTag = GetIdPos(source, tagId);
                if (posFirtTag >= 0) {
                    posStartTag = source.LastIndexOf("<", posFirtTag);
                    if (posStartTag >= 0) {
                        // The tag name runs from '<' to the first space after it and is
                        // lowercased; with no space later in the text tagName stays null.
                        int posEndTagName = source.IndexOf(" ", posStartTag);
                        if (posEndTagName >= 0) {
                            try {
                                tagName = source.Substring(posStartTag + 1, posEndTagName - (posStartTag + 1)).ToLower();
                            }
                            catch {
                            }
                        }
                        // The first '>' after the id closes the opening tag; if the balancing walk
                        // below never empties its stack, this index is what the caller gets.
                        posEndTag = source.IndexOf(">", posFirtTag);
                        
                        // img and br have no closing tag, so the end is moved just past their '>'
                        // and returned at once.
                        switch(tagName)
                        {
                            case "img":
                            case "br":
                                posEndTag = posEndTag + 1;
                                return;
                        }
                        
                            //check if next ">" belongs to another tag

                            if (posEndTag >= 0)
                            {
                                // Every occurrence, from the element start onward, of the opening
                                // name, the closing tag, '/>' and the comment markers is recorded
                                // by position; the SortedDictionary replays them in document
                                // order.
                                SortedDictionary<int, String> allTags = new SortedDictionary<int, string>();
                                List<string> lookFor = new List<String>();
                                lookFor.Add("<" + tagName);
                                lookFor.Add("</" + tagName + ">");
                                lookFor.Add("/>");
                                lookFor.Add("<!--");
                                lookFor.Add("-->");
                            
                                int searchPos = posStartTag;
                                foreach (string lf in lookFor)
                                {
                                    // Each marker is searched independently from the element
                                    // start, and matching ignores case.
                                    searchPos = posStartTag;
                                    int pos = source.IndexOf(lf, searchPos, StringComparison.CurrentCultureIgnoreCase);
                                    while (pos >= 0)
                                    {
                                        int posAfter = pos + lf.Length;
                                        if (lf != "<" + tagName || posAfter >= source.Length || !Char.IsLetterOrDigit(source[posAfter]))
                                        {
                                            allTags.Add(pos, lf.ToLower());
                                        }
                                        searchPos = pos + lf.Length;
                                        pos = source.IndexOf(lf, searchPos, StringComparison.CurrentCultureIgnoreCase);
                                    }
                                }
                         
                                // Holds the positions of opening tags not yet closed; the element
                                // is complete when the stack empties again after the first push.
                                Stack<int> tagFoundStack = new Stack<int>();
                                int startPos = -1, endPos = -1, endTagPos = -1;
                                // True between '<!--' and '-->', so markers inside comments are
                                // ignored by the balancing below.
                                bool comments = false;

                                foreach (KeyValuePair<int, String> t in allTags)
                                { 
                           
                                    if (t.Value == "<!--")
                                    {
                                        comments = true;
                                    }
                                    if (t.Value == "-->")
                                    {
                                        comments = false;
                                    }

                                    // A '/>' outside a comment that ends the most recent open tag
                                    // closes it, and the end is recorded just past it.
                                    if (t.Value == "/>" && !comments && tagFoundStack.Count > 0 && source.LastIndexOf("<", t.Key) == tagFoundStack.Peek())
                                    {
                                        tagFoundStack.Pop();
                                        endTagPos = t.Key + t.Value.Length;
                                    }
                                    if (!comments)
                                    {
                                        if (t.Value == "<" + tagName)
                                        {
                                            if (startPos < 0)
                                            {
                                                startPos = t.Key;
                                            }
                                            // Example: <div id="a"><div>x</div></div> pushes at 0
                                            // and 12, pops at 18 and 24, and empties with the end
                                            // at 30, the full length.
                                            tagFoundStack.Push(t.Key);
                                        }
                                        if (t.Value == "</" + tagName + ">")
                                        {
                                            tagFoundStack.Pop();
                                            endTagPos = t.Key + t.Value.Length;
                                        }

                                        // The first time the stack is empty, the outermost start
                                        // and the end just past its closing token become the
                                        // result.
                                        if (tagFoundStack.Count == 0)
                                        {
                                            // If no closing token was seen, endPos is still -1,
                                            // and callers that require posEndTag > posStartTag
                                            // treat the element as not found.
                                            if (endTagPos > 0)
                                            {
                                                endPos = endTagPos;
                                            }
                                            posStartTag = startPos;
                                            posEndTag = endPos;
                                            break;
                                        }
                                    }
                                }
                            }
                     
                    }
                }
            }
        }


        //********************************************************
        // GetStylePosition
        //********************************************************
        public void GetStylePosition(String source, String tagId, out bool isStyle, out int posStartStyle, out int posEndStyle, out String tagName) {
            posStartStyle = -1;
            posEndStyle = -1;
            isStyle = false;
            tagName = null;
            if (source != null) {
                int posId = -1;
                // The search keys only on the id text, so the first matching id in the document
                // decides which tag is used.
                posId = GetIdPos(source, tagId);

                if (posId >= 0) {
                    //find style
                    int posTag = source.LastIndexOf("<", posId);
                    if (posTag >= 0) {
                        int posEndTagName = source.IndexOf(" ", posTag);
                        if (posEndTagName >= 0) {
                            try {
                                tagName = source.Substring(posTag + 1, posEndTagName - (posTag + 1)).ToLower();
                            }
                            catch {
                            }
                            // posTag moves past the space after the name, so the tag name is never
                            // part of the span.
                            posTag = posEndTagName + 1;
                        }
                        // The search for '>' starts at the id rather than at '<', so a '>' inside
                        // an attribute value before the id does not end the span.
                        int posEndTag = source.IndexOf(">", posId);
                        if (posEndTag >= 0) {
                            //it is style or id
                            posStartStyle = posTag;
                            posEndStyle = posEndTag;
                        }

                    }
                }
            }

        }

        //********************************************************
        // GetIdPos
        //********************************************************
        private int GetIdPos(String source, String tagId) {
            int posId = -1;
            // Tries id="x", then id='x', then an unquoted id=x followed by a space, '<', '>', '/',
            // CR, LF or tab. A form found anywhere wins over later forms even if they occur
            // earlier in the text, and case is ignored.
            posId = source.IndexOf(String.Format("id=\"{0}\"", tagId, quoteChar), System.StringComparison.CurrentCultureIgnoreCase);
            if (posId < 0)
            {
                posId = source.IndexOf(String.Format("id='{0}'", tagId), System.StringComparison.CurrentCultureIgnoreCase);
            }
            if (posId < 0)
            {
                posId = source.IndexOf(String.Format("id={0} ", tagId), System.StringComparison.CurrentCultureIgnoreCase);
            }
            if (posId < 0)
            {
                posId = source.IndexOf(String.Format("id={0}<", tagId), System.StringComparison.CurrentCultureIgnoreCase);
            }
            if (posId < 0)
            {
                posId = source.IndexOf(String.Format("id={0}>", tagId), System.StringComparison.CurrentCultureIgnoreCase);
            }
            if (posId < 0)
            {
                posId = source.IndexOf(String.Format("id={0}/", tagId), System.StringComparison.CurrentCultureIgnoreCase);
            }
            if (posId < 0)
            {
                posId = source.IndexOf(String.Format("id={0}\r", tagId), System.StringComparison.CurrentCultureIgnoreCase);
            }
            if (posId < 0)
            {
                posId = source.IndexOf(String.Format("id={0}\n", tagId), System.StringComparison.CurrentCultureIgnoreCase);
            }
            if (posId < 0)
            {
                posId = source.IndexOf(String.Format("id={0}\t", tagId), System.StringComparison.CurrentCultureIgnoreCase);
            }
            return posId;
        }


        //********************************************************
        // GetStyleFromStr
        //********************************************************
        public Dictionary<String, String> GetStyleFromStr(String styleStr, Boolean isStyle) {
            Dictionary<String, String> styleDict = new Dictionary<String, String>();
            String[] styleArr = null;
            if (styleStr != null) {
                // The added trailing space makes the attribute parser below flush its last name
                // and value pair.
                styleStr = styleStr + " ";
                if (isStyle) {
                    //split styles
                    styleArr = styleStr.Split(';');
                    //split name and value
                    foreach (String s in styleArr) {
                        // Each declaration is split at ':'. Pieces with no ':' throw on index 1,
                        // and repeated names throw on Add. Both are skipped, so the first
                        // occurrence of a name wins.
                        String[] nameValArr = s.Split(':');
                        try {
                            // Names are trimmed and lowercased; values are only trimmed.
                            styleDict.Add(nameValArr[0].Trim().ToLower(), nameValArr[1].Trim());
                        }
                        catch {
                        }
                    }
                }   
                else {
                    //get all attributes
                    String name = null;
                    String value = null;
                    // st is true while a value is being read, that is, after '=' or an opening
                    // quote.
                    Boolean st = false;
                    // stick is true inside quotes, where spaces and '>' belong to the value
                    // instead of ending it.
                    Boolean stick = false;
                    char quoteOpen = '"';
                    Boolean nameEnded = false;
                    foreach (char c in styleStr) {
                        switch (c) {
                            case '=':
                                st = true;
                                nameEnded = false;
                                break;                           
                            case '"':
                            case '\'':
                                // The quote that opened the value ends quoting; the other kind
                                // inside a quoted value is kept as text.
                                if (!stick) {
                                    quoteOpen = c;
                                    stick = true;
                                }
                                else if (c == quoteOpen) {
                                    stick = false;
                                }
                                else {
                                    value += c;
                                }
                                st = true;
                                break;
                            case ' ':
                            case '>':
                                {
                                    // A space before any value has started ends the name, which
                                    // may still be followed by '='.
                                    if (!st) {
                                        if (!String.IsNullOrEmpty(name)) { nameEnded = true; }
                                        break;
                                    }
                                    if (!stick) {
                                        try {
                                            if (!String.IsNullOrEmpty(name)) {
                                                // Example: id="x" width=5 gives {id: x, width: 5}. A
                                                // repeated name throws on Add and is skipped,
                                                // keeping the first value.
                                                styleDict.Add(name.Trim().ToLower(), value);
                                            }
                                        }
                                        catch {
                                        }
                                        name = null;
                                        value = null;
                                        st = false;
                                        stick = false;
                                        nameEnded = false;
                                    }
                                    else {
                                        value += c;
                                    }
                                    break;
                                }
                            case '!':
                            default: {
                                    if (!st) {
                                        if (nameEnded) {
                                            try {
                                                styleDict.Add(name.Trim().ToLower(), String.Empty);
                                            }
                                            catch {
                                            }
                                            name = null;
                                            nameEnded = false;
                                        }
                                        name += c.ToString();
                                    }
                                    else { value += c.ToString(); }
                                    break;
                                }
                        }
                    }
                }
            }
            return styleDict;
        }

        //********************************************************
        // GetStyleStrFromStyle
        //********************************************************
        public String GetStyleStrFromStyle(Dictionary<String, String> style, Boolean isStyle) {
            String styleStr = "";
            if (isStyle) {
                foreach (KeyValuePair<String, String> kvp in style) {
                    // CSS form gives "name: value; " per entry; Trim drops the final space, so
                    // {color: red} becomes "color: red;".
                    styleStr += String.Format("{0}: {1}; ", kvp.Key, kvp.Value);
                }
            }
            else {
                foreach (KeyValuePair<String, String> kvp in style) {
                    // Attribute form gives name="value" per entry, separated by single spaces.
                    styleStr += String.Format("{0}={2}{1}{2} ", kvp.Key, kvp.Value, quoteChar);
                }
            }
            return styleStr.Trim();
        }

        //********************************************************
        // GetColorFromStyle
        // https://msdn.microsoft.com/en-us/library/ms722796.aspx
        //********************************************************
        public static Color GetColorFromStyle(Dictionary<String, String> style, String styleName) {
            Color retColor = Color.Empty;
            try {
                // Drops the first character, expected to be '#', and prefixes 0xff for full alpha.
                // Convert.ToInt32 with base 16 accepts the 0x prefix. Example: "#336699" becomes
                // 0xff336699, an opaque colour. A missing key or text that is not hex leaves
                // Color.Empty.
                retColor = Color.FromArgb(System.Convert.ToInt32("0xff" + style[styleName].Substring(1), 16));
            }
            catch {
            }
            return retColor;
        }


        //********************************************************
        // BoxTag
        //********************************************************
        public String BoxTag(String source, String tagId, String prefix, String postfix, Boolean checkIfBoxed, out int posStartTag, out int posEndTag, out string tagName) {
            String ret = source;
            // The markers go around the whole element as found by GetTagPosition, not just its
            // opening tag.
            GetTagPosition(source, tagId, out posStartTag, out posEndTag, out tagName);
            if (posStartTag >= 0 && posEndTag > posStartTag) {
                Boolean insertPrefix = false;
                Boolean insertPostfix = false;

                // With checkIfBoxed, markers are added only when the text right after the element
                // does not already start with postfix and the text right before it does not
                // already end with prefix, ignoring case; either both markers go in or neither does.
                if (checkIfBoxed) {
                    //Box tag

                    //post fix
                    String lookPostFix = "";
                    try {
                        // A Substring that runs past the end is swallowed and leaves an empty
                        // string, so an element near the end of the text is always treated as not
                        // yet boxed.
                        lookPostFix = ret.Substring(posEndTag, postfix.Length).ToLower();
                    }
                    catch {
                    }
                    if (lookPostFix != postfix.ToLower()) {
                        insertPostfix = true;
                    }

                    //prefix
                    String lookPreFix = "";
                    try {
                        lookPreFix = ret.Substring(posStartTag - prefix.Length, prefix.Length).ToLower();
                    }
                    catch {
                    }
                    if (lookPreFix != prefix.ToLower()) {
                        insertPrefix = true;
                    }
                }
                else {
                    insertPrefix = true;
                    insertPostfix = true;
                }

                if (insertPrefix) {
                    if (insertPostfix) {

                        // The postfix goes in first so that posStartTag still points at the
                        // element; inserting the prefix first would shift the end position.
                        ret = ret.Insert(posEndTag, postfix);
                        ret = ret.Insert(posStartTag, prefix);

                        //make sure no other prefixes and postfixes are inside new prefix and postfix
                        int pos1 = posStartTag + prefix.Length;
                        // pos1 to pos2 is the original element range, shifted by the length of the
                        // prefix just inserted.
                        int pos2 = posEndTag + prefix.Length;
                        int prefixPos = ret.IndexOf(prefix, pos1);
                        while (prefixPos > pos1 && prefixPos < pos2) {                                                       
                            // Each inner copy of the prefix is removed and the range shrinks with
                            // it. Example: prefix "[" and postfix "]" around <p id=a>[x]</p> end
                            // as [<p id=a>x</p>].
                            ret = ret.Remove(prefixPos, prefix.Length);
                            prefixPos = ret.IndexOf(prefix, prefixPos);
                            pos2 = pos2 - prefix.Length;
                        }
                        prefixPos = ret.IndexOf(postfix, pos1);
                        while (prefixPos > pos1 && prefixPos < pos2) {
                            ret = ret.Remove(prefixPos, postfix.Length);
                            prefixPos = ret.IndexOf(postfix, prefixPos);
                            pos2 = pos2 - postfix.Length;
                        }
                    }
                }
            }
            // The out positions describe the element before any markers were inserted.
            return ret;
        }

        //********************************************************
        // UnBoxTag
        //********************************************************
        public String UnBoxTag(String source, String tagId, String prefix, String postfix, out int posStartTag, out int posEndTag, out string tagName) {
            String ret = source;

            GetTagPosition(source, tagId, out posStartTag, out posEndTag, out tagName);
            if (posStartTag >= 0 && posEndTag > posStartTag) {
                //UnBox
                if (posEndTag + postfix.Length <= ret.Length && ret.Substring(posEndTag, postfix.Length).ToLower() == postfix.ToLower()) {
                    ret = ret.Remove(posEndTag, postfix.Length);
                }
                // The prefix must sit immediately before the element's '<'.
                if (posStartTag >= prefix.Length && ret.Substring(posStartTag - prefix.Length, prefix.Length).ToLower() == prefix.ToLower()) {
                    ret = ret.Remove(posStartTag - prefix.Length, prefix.Length);
                }
            }
            return ret;
        }

        //********************************************************
        // IsBoxTag
        //********************************************************
        public Boolean IsBoxTag(String source, String tagId, String prefix, String postfix, out string tagName) {
            int posStartTag = -1;
            int posEndTag = -1;
            // Convenience overload that discards the element positions.
            return IsBoxTag(source, tagId, prefix, postfix, out posStartTag, out posEndTag, out tagName);
        }

        //********************************************************
        // IsBoxTag
        //********************************************************
        public Boolean IsBoxTag(String source, String tagId, String prefix, String postfix, out int posStartTag, out int posEndTag, out string tagName) {
            Boolean ret = false;
            GetTagPosition(source, tagId, out posStartTag, out posEndTag, out tagName);
            if (posStartTag >= 0 && posEndTag > posStartTag) {
                try {
                    // Both markers must touch the element exactly; an out-of-range Substring is
                    // caught and gives false.
                    if (source.Substring(posEndTag, postfix.Length).ToLower() == postfix.ToLower() && source.Substring(posStartTag - prefix.Length, prefix.Length).ToLower() == prefix.ToLower()) {
                        ret = true;
                    }
                }
                catch {

                }
            }
            return ret;
        }








        //********************************************************
        // IdExists
        //********************************************************
        public Boolean IdExists(String source, String id) {
            Boolean ret = false;
            try {
                // Uses the same id forms as GetIdPos; a null source throws inside and is caught,
                // giving false.
                int posId = GetIdPos(source, id);

                ret = posId >= 0;
            }
            catch {
            }
            return ret;






        }

        //********************************************************
        // IdMaskPos
        // looks for id=003, where 003 can be any number
        // returns for id="003" and id=003, and id='003'
        // quoteChar
        //********************************************************
        public static int IdMaskPos(String source, String idMask, out String quoteChar) {
            // Tries the mask after id=", then directly after id=, then after id=', and quoteChar
            // reports which form matched; when none matches, the result is -1 and quoteChar is
            // left as a single quote.
            int result = -1;
            quoteChar = "";
            try {
                quoteChar = "\"";
                result = source.IndexOf(String.Format("id={1}{0}", idMask, quoteChar), System.StringComparison.CurrentCultureIgnoreCase);
                if (result < 0) {
                    quoteChar = "";
                    result = source.IndexOf(String.Format("id={0}", idMask), System.StringComparison.CurrentCultureIgnoreCase);
                }
                if (result < 0) {
                    quoteChar = "'";
                    result = source.IndexOf(String.Format("id={1}{0}", idMask, quoteChar), System.StringComparison.CurrentCultureIgnoreCase);
                }
            }
            catch {
            }
            return result;


        }

        //********************************************************
        // RemoveId
        //********************************************************
        public static String RemoveId(String source, String idMask) {
            String result = source;
            try {
                String quoteChar = null;
                int pos = IdMaskPos(result, idMask, out quoteChar);
                while (pos >= 0) {
                    // The cut must stop by the first space after the id, or by the next '>' when
                    // no space follows anywhere.
                    int posEndTag = result.IndexOf(" ", pos);
                    if (posEndTag < 0) {
                        posEndTag = result.IndexOf(">", pos);
                    }
                    if (posEndTag >= 0) {
                        int posStartTag = -1; 
                        // Scans from the 'i' of id= for the first space, '<', CR, LF or '>' and
                        // removes everything before it. Example: <td id="003" class=a> becomes <td
                        // class=a>.
                        for(int i = pos;i<=posEndTag;i++)
                        {
                            switch (result[i])
                            {
                                case ' ':
                                case '<':
                                case '\n':
                                case '\r':
                                case '>':
                                    posStartTag = i;
                                    break;
                                default:
                                    break;

                            }
                            if (posStartTag >= 0)
                            {
                                result = result.Remove(pos,posStartTag - pos);
                                break;
                            }
                        }
                    }
                    // The search restarts from the top of the text, because every removal shifts
                    // the positions after it.
                    pos = IdMaskPos(result, idMask, out quoteChar);
                }
                
            }
            catch {
            }
            return result;

        }

        //********************************************************
        // RemoveComments
        //********************************************************
        public static String RemoveComments(String source, String startTag = "<!--[[removed]]", String endTag= "[[removed]]-->") {
            String result = source;
            try {
                // The default markers bound blocks that are deleted together with everything
                // between them, marker text included. Example: a<!--[[removed]]x[[removed]]-->b
                // becomes ab.
                int posStart = result.IndexOf(startTag, System.StringComparison.CurrentCultureIgnoreCase);
                int posEnd = -1;
                int posStart1 = -1;
                if (posStart >= 0) {
                     posEnd = result.IndexOf(endTag, posStart + startTag.Length, System.StringComparison.CurrentCultureIgnoreCase);
                }
                // posStart1 is the next start marker after the current one; removal goes on only
                // while it is absent or lies past the current end marker, so a second start before
                // the end stops the loop.
                while (posStart >= 0 && posEnd > posStart && (posStart1 > posEnd || posStart1 < 0)) {
                    if (posEnd >= 0) {
                        result = result.Remove(posStart, posEnd - posStart + endTag.Length);
                    }
                    // The search restarts from the beginning after each removal, because the
                    // removal shifted every later position.
                    posStart = result.IndexOf(startTag, System.StringComparison.CurrentCultureIgnoreCase);
                    posStart1 = result.IndexOf(startTag, posStart + startTag.Length, System.StringComparison.CurrentCultureIgnoreCase);
                    posEnd = result.IndexOf(endTag, posStart + startTag.Length, System.StringComparison.CurrentCultureIgnoreCase);
                }

            }
            catch {
            }
            return result;
        }

        /// <summary>
        /// Tells whether position lies inside a comment: the last start marker ending at or before
        /// position must come after the last end marker there. A null source counts as commented;
        /// no start marker before position counts as not commented. Example: "&lt;!-- x" at
        /// position 5 gives true.
        /// </summary>
        public static Boolean IsCommented(String source, int position, String startTag = "<!--", String endTag = "-->") {

            Boolean result = false;
            try {
                if (source != null) {
                    int sPos = source.LastIndexOf(startTag, position, System.StringComparison.CurrentCultureIgnoreCase);
                    int ePos = -1;
                    if (sPos >= 0) {
                        ePos = source.LastIndexOf(endTag, position, System.StringComparison.CurrentCultureIgnoreCase);
                        result = ePos < sPos;
                    }
                }
                else {
                    result = true;
                }
            }
            catch {
            }
            return result;
        }




    }
}
