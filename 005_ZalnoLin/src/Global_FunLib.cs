/*
 * Static helpers that read row or reader fields as text, select a ComboBox item by value, turn an
 * object into a Guid, cut the text between two markers, and replace substrings with optional
 * case-insensitivity, start position and count. The helpers share no state and can be called in
 * any order. Several of them turn missing or unreadable input into null, Guid.Empty or a default
 * value instead of an exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;


public static class Global_FunLib
{
    /// <summary>
    /// Returns the field as text, or null when the column does not exist or holds DBNull. Reading
    /// the current version of a deleted row throws, so for deleted rows the Original version is
    /// read instead.
    /// </summary>
    public static string GetFieldValueString(this DataRow row, string fieldName)
    {
        string s = null;
        if (row.Table.Columns.Contains(fieldName))
        {
            if (row.RowState == DataRowState.Deleted)
            {
                if (row[fieldName, DataRowVersion.Original] != System.DBNull.Value)
                {
                    s = row[fieldName, DataRowVersion.Original].ToString();
                }
            }
            else
            {
                if (row[fieldName] != System.DBNull.Value)
                {
                    s = row[fieldName].ToString();
                }
            }
        }
        return s;
    }

    /// <summary>
    /// Follows the same null rules as the DataRow overload, checking the column on the view's
    /// underlying table; it has no separate branch for deleted rows.
    /// </summary>
    public static String GetFieldValueString(DataRowView row, String fieldName)
    {
        String s = null;
        if (row.Row.Table.Columns.Contains(fieldName))
        {
            if (row[fieldName] != System.DBNull.Value)
            {
                s = row[fieldName].ToString();
            }
        }
        return s;
    }
    /// <summary>
    /// There is no column check here: any exception from the lookup, such as one for an unknown
    /// field name, is swallowed and null is returned.
    /// </summary>
    public static String GetFieldValueString(DbDataReader row, String fieldName)
    {
        String s = null;
        try
        {
            if (row[fieldName] != System.DBNull.Value)
            {
                s = row[fieldName].ToString();
            }
        }
        catch { ; }
        return s;
    }

    /// <summary>
    /// Selects the first item that matches value. A KeyValuePair&lt;string,string&gt; or
    /// DictionaryEntry is compared by its Value, and any other item by itself. The index counts
    /// every item passed, so with items "a","b" and value "b" the selection becomes 1.
    /// </summary>
    public static void FindByValue(ComboBox comboBox, object value)
    {
        // The selection is cleared first, so when nothing matches, the box ends with nothing
        // selected.
        comboBox.SelectedIndex = -1;
        int i = 0;
        foreach (Object o in comboBox.Items)
        {
            if (o.GetType() == typeof(KeyValuePair<String, String>))
            {
                KeyValuePair<String, String> kString = (KeyValuePair<String, String>)o;
                // string.Equals(object) is true only when value is a string with the same
                // characters, so a value of another type never matches.
                if (!kString.Value.Equals(value))
                {
                    i++;
                    continue;
                }
                comboBox.SelectedIndex = i;
                return;
            }
            if (o.GetType() == typeof(DictionaryEntry))
            {
                DictionaryEntry de = (DictionaryEntry)o;
                if (!de.Value.Equals(value))
                {
                    i++;
                    continue;
                }
                comboBox.SelectedIndex = i;
                return;
            }

            Object os = o;
            if (!os.Equals(value))
            {
                i++;
                continue;
            }
            comboBox.SelectedIndex = i;
            break;
        }
    }

    /// <summary>
    /// Parses the object's text as a Guid; null, or text that is not a Guid, yields Guid.Empty.
    /// </summary>
    public static Guid GuidFromObject(this object o)
    {
        Guid result = Guid.Empty;
        if (o != null)
        {
            try
            {
                result = new Guid(o.ToString());
            }
            catch { ; }
        }
        return result;
    }
    /// <summary>
    /// Returns the text between the first startString and the next endString after it, matching
    /// both while ignoring case under the current culture. A missing end means the text runs to the
    /// end of the string, and a missing start returns defaultValue. Example: "a=1;b=2" with "b="
    /// and ";" gives s=4 and no ';' after index 6, so e=7 and the result is Substring(6, 1) = "2".
    /// </summary>
    public static string GetValueFromString(string sourceString, string startString, string endString, string defaultValue = null)
    {
        string result = defaultValue;
        int s = sourceString.IndexOf(startString, StringComparison.CurrentCultureIgnoreCase);
        if (s >= 0)
        {
            int e = sourceString.IndexOf(endString, s + startString.Length, StringComparison.CurrentCultureIgnoreCase);
            if (e < 0)
            {
                e = sourceString.Length;
            }
            if (e > s)
            {
                result = sourceString.Substring(s + startString.Length, e - s - startString.Length);
            }
        }
        return result;
    }

    /// <summary>
    /// Replaces up to Count occurrences of Find, where -1 means all of them. Start is 1-based, and
    /// the characters before it are dropped from the returned text rather than kept.
    /// </summary>
    public static string Replace(string Text, string Find, string Replacement, bool CaseInsensitive = false, int Start = 1, int Count = -1)
    {
        // handle optional case-insensitive replacements
        string sText, sReplacement;
        int lnCharPos;

        if (Start != 1)
            Text = Text.Substring(Start - 1);

        if (Text == null || Find == null)
            return null;
        int x;
        if (!CaseInsensitive)
        {
            lnCharPos = 0;
            x = 1;
            while (true)
            {
                lnCharPos = Text.IndexOf(Find, lnCharPos);
                if (lnCharPos == -1)
                    break;
                Text = Text.Substring(0, lnCharPos) + Replacement + Text.Substring(lnCharPos + Find.Length);

                // x counts the replacements made so far, and the loop stops once it equals a
                // non-negative Count.
                if (Count > -1 && Count == x)
                    break;
                x++;

                // The search resumes after the inserted text, so a Replacement that contains Find
                // is not matched again. Example: "aXbX" with "X" replaced by "YY" gives "aYYbYY".
                lnCharPos += Replacement.Length;
            }
            return Text;
        }

        // Matches are found in a lowercased copy that is never edited, while the edits go into
        // Text. lnOffset carries the total length change so far, which maps a position in sText to
        // the same position in Text.
        Find = Find.ToLower();
        sReplacement = Replacement;

        int lnReplacementLength = sReplacement.Length - Find.Length;
        int lnOffset = 0;
        sText = Text.ToLower();
        lnCharPos = 0;
        int lnPos = 0;
        x = 1;

        while (true)
        {
            lnCharPos = sText.IndexOf(Find, lnCharPos);
            if (lnCharPos == -1)
                break;

            // Example: "AbAb" with "a" replaced by "xx" finds the first match at 0, giving "xxbAb"
            // with offset 1. The next match, at 2 in sText, maps to 3 in Text, giving "xxbxxb".
            lnPos = lnCharPos + lnOffset;
            Text = Text.Substring(0, lnPos) + Replacement + Text.Substring(lnPos + Find.Length);

            lnOffset = lnOffset + lnReplacementLength;

            if (Count > -1 && Count == x)
                break;
            x++;
            // Advancing by at least one character keeps an empty Find from matching the same
            // position over and over.
            lnCharPos += Math.Max(Find.Length, 1);
        }
        return Text;

    }
}
