/*
 * Represents one parsed header: its name, its value with any "=?charset?X?text?=" encoded words
 * decoded, and the raw text in FullValue. Decoding runs once in the constructor and records in
 * PropertyEncoding the charset of the last encoded word. The content-type helpers split the
 * current Value at '/' and ';' on every call, so they follow later changes to Value. Parameters,
 * PropertyIndex and ReceivedDate are only stored by this class.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace EasyEmailClassLibrary
{
    public class C_MimeProperty
    {
        private string _name;
        private string _value;
        private string _contentType;
        private string _contentSubType;
        private string _fullValue;
        private int _propertyIndex;
        private Encoding _propertyEncoding = Encoding.UTF8;
        private DateTime _receivedDate = DateTime.MinValue;
        private SortedList<string, string> _parameters = new SortedList<string, string>();

        public C_MimeProperty(string name, string value)
        {
            _name = name;
            _value = value;
            _fullValue = value;
            // PropertyEncoding is passed by reference, so it ends as the charset of the last
            // encoded word decoded, or stays UTF-8 when there is none.
            value = DecodeValue(value, ref _propertyEncoding);
            _value = value;
        }

        /// <summary>
        /// Each pass finds the first "=?" and the next "?=", replaces that token with its decoded
        /// text, then searches again from the start of the changed string, so decoded text that
        /// itself holds such a token is decoded too; null returns null.
        /// </summary>
        public static string DecodeValue(string value, ref Encoding propertyEncoding)
        {
            if (value != null)
            {
                int ch1 = value.IndexOf("=?");
                int ch2 = -1;
                if (ch1 >= 0)
                    ch2 = value.IndexOf("?=", ch1);

                while (ch1 >= 0 && ch1 < ch2)
                {
                    string myOldString = value.Substring(ch1 + 2, ch2 - ch1 - 2);
                    string[] myOldStringParts = myOldString.Split(new string[] { "?" }, StringSplitOptions.None);
                    // A Q-encoded text that starts with '=' puts a "?=" right after the encoding
                    // letter. In "=?utf-8?Q?=C3=A9?=" the first match leaves "utf-8?Q", two parts
                    // with a one-letter second part, so the end moves to the next "?=" and the
                    // inner text becomes "utf-8?Q?=C3=A9".
                    if (myOldStringParts.Length == 2 && myOldStringParts[1].Length == 1 && value.IndexOf("?=", ch2 + 1) >= 0)
                    {
                        ch2 = value.IndexOf("?=", ch2 + 1);
                        myOldString = value.Substring(ch1 + 2, ch2 - ch1 - 2);
                        myOldStringParts = myOldString.Split(new string[] { "?" }, StringSplitOptions.None);

                    }
                    string newString = myOldString;
                    if (myOldStringParts.Length > 0)
                    {
                        try
                        {
                            try
                            {
                                // The charset is tried as a name, then as a numeric code page, and
                                // falls back to UTF-8.
                                propertyEncoding = Encoding.GetEncoding(myOldStringParts[0]);
                            }
                            catch
                            {
                                try
                                {
                                    int codePage = int.Parse(myOldStringParts[0]);
                                    propertyEncoding = Encoding.GetEncoding(codePage);
                                }
                                catch
                                {
                                    propertyEncoding = Encoding.UTF8;
                                }
                            }

                            // With fewer than three parts, or when decoding throws, newString
                            // stays the raw inner text; any parts after the third are not used.
                            if (myOldStringParts.Length > 2)
                            {
                                if (myOldStringParts[1].ToUpper() == "Q")
                                {
                                    newString = C_QuotedPrintable.DecodeQuotedPrintable(myOldStringParts[2], propertyEncoding, true);
                                }
                                if (myOldStringParts[1].ToUpper() == "B")
                                {
                                    byte[] decodedString = null;
                                    try
                                    {
                                        decodedString = System.Convert.FromBase64String(myOldStringParts[2]);
                                    }
                                    catch
                                    {
                                        // The retry pads with "==", which repairs text whose
                                        // length is 2 more than a multiple of 4, so "QQ" becomes
                                        // "QQ=="; a remainder of 3 still fails and falls to the
                                        // outer catch.
                                        decodedString = System.Convert.FromBase64String(myOldStringParts[2] + "==");
                                    }
                                    newString = propertyEncoding.GetString(decodedString);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    // The token spans the inner text plus the 2-character "=?" and "?=" markers,
                    // hence the +4.
                    value = value.Remove(ch1, myOldString.Length + 4);
                    value = value.Insert(ch1, newString);
                    ch1 = value.IndexOf("=?");
                    if (ch1 >= 0)
                        ch2 = value.IndexOf("?=", ch1);
                    else
                        ch2 = -1;

                }
            }

            return value;
        }

        public SortedList<string, string> Parameters
        {
            get { return _parameters; }
        }

        public int PropertyIndex
        {
            get { return _propertyIndex; }
            set { _propertyIndex = value; }
        }

        public string FullValue
        {
            get { return _fullValue; }
            set { _fullValue = value; }
        }

        public DateTime ReceivedDate
        {
            get { return _receivedDate; }
            set { _receivedDate = value; }
        }

        public Encoding PropertyEncoding
        {
            get { return _propertyEncoding; }
            set { _propertyEncoding = value; }
        }

        private void ParseValue(string value)
        {
            if (value != null)
            {
                int i = value.IndexOf('/');
                // Type and subtype are split only when '/' comes after position 0 and before any
                // ';'. So "text/html; charset=utf-8" gives "text" and "html", while "inline;
                // name=a/b" keeps the whole value as the type with no subtype.
                if (i > 0 && (value.IndexOf(';') < 0 || value.IndexOf(';') > i))
                {
                    int j = value.IndexOf(';');
                    _contentType = value.Substring(0, i);
                    if (j >= 0)
                    {
                        _contentSubType = value.Substring(i + 1, j - i - 1);
                    }
                    else
                    {
                        _contentSubType = value.Substring(i + 1);
                    }
                }
                else
                {
                    _contentType = value;
                    _contentSubType = null;
                }
            }
            else
            {
                _contentType = null;
                _contentSubType = null;
            }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string ToLowerCase()
        {
            if (_value != null)
                return _value.ToLower();
            else
                return null;
        }

        public string ContentTypeToLowerCase()
        {
            // An empty Value is replaced for good by "unknown/unknown", so Value reads differently
            // after this call and a later ContentSubTypeToLowerCase returns "unknown".
            if (String.IsNullOrEmpty(_value))
                _value = "unknown/unknown";

            ParseValue(_value);
            if (_contentType != null)
                return _contentType.ToLower();
            else
                return null;
        }

        public string ContentSubTypeToLowerCase()
        {
            // No default is applied here, so a null Value gives null.
            ParseValue(_value);
            if (_contentSubType != null)
                return _contentSubType.ToLower();
            else
                return null;
        }
    }
}
