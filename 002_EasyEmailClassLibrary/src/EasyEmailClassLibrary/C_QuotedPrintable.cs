/*
 * Decodes MIME encoded-word header values and quoted-printable text into strings.
 * DecodeEncodedWordValue finds each =?charset?B|Q?value?= token. It decodes B tokens from base64
 * and passes Q tokens to DecodeQuotedPrintable, which treats underscores as spaces in that case.
 * DecodeQuotedPrintable turns =XX hex escapes into raw bytes, drops soft line breaks, and decodes
 * all gathered bytes with the given encoding at the end. UTF8Decode separately replaces pairs of
 * =XX escapes with the UTF-8 character they form.
 */
using System;
using System.Text;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace EasyEmailClassLibrary
{
    internal class C_QuotedPrintable
    {
        public static string DecodeEncodedWordValue(string mimeString)
        {
            // The lazy groups stop at the first question mark, so each match covers one encoded
            // word. The encoding letter may be upper or lower case.
            Regex regex = new Regex("=\\?(?<charset>.*?)\\?(?<encoding>[qQbB])\\?(?<value>.*?)\\?=");
            string mimeText = mimeString;
            string decodedText = string.Empty;
            while (mimeText.Length > 0)
            {
                Match match = regex.Match(mimeText);
                if (match.Success)
                {
                    // Text before a match is kept on the first pass, and later only if it holds
                    // more than whitespace. Spaces between adjacent encoded words are therefore
                    // dropped: "=?UTF-8?Q?a?= =?UTF-8?Q?b?=" decodes to "ab".
                    if (mimeText == mimeString || mimeText.Substring(0, match.Index).Trim().Length > 0)
                        decodedText += mimeText.Substring(0, match.Index);

                    string charset = match.Groups["charset"].Value;
                    string encoding = match.Groups["encoding"].Value.ToUpper();
                    string value = match.Groups["value"].Value;

                    if (encoding.Equals("B"))
                    {
                        byte[] dBytes = Convert.FromBase64String(value);
                        // GetEncoding throws for a charset name the runtime does not know, and
                        // FromBase64String throws on malformed base64. Neither exception is caught
                        // here.
                        decodedText += System.Text.Encoding.GetEncoding(charset).GetString(dBytes);
                    }
                    else if (encoding.Equals("Q"))
                    {
                        decodedText += DecodeQuotedPrintable(charset, value);
                    }
                    else
                    {
                        decodedText += mimeText;
                        break;
                    }
                    // Continues after the consumed token. Text after the last token is appended
                    // whole by the no-match branch.
                    mimeText = mimeText.Substring(match.Index + match.Length);
                }
                else
                {
                    decodedText += mimeText;
                    break;
                }
            }
            return decodedText;
        }
        public static string DecodeQuotedPrintable(string charset, string value)
        {
            return DecodeQuotedPrintable(value, Encoding.GetEncoding(charset), true);
        }

        public static string DecodeQuotedPrintable(string value, Encoding encoding, bool encodedWord = false)
        {
            int index = 0;
            List<byte> bytes = new List<byte>();
            char c1 = '\0';
            char c2 = '\0';

            while (index < value.Length)
            {
                // A lone = as the very last character is dropped.
                if (value[index] == '=' && index == value.Length - 1)
                {
                    break;
                }

                // c1 and c2 hold the next two characters, or NUL past the end, so the checks below
                // never index out of range.
                if (index < value.Length - 1)
                {
                    c1 = value[index + 1];
                }
                else
                {
                    c1 = '\0';
                }

                if (index < value.Length - 2)
                {
                    c2 = value[index + 2];
                }
                else
                {
                    c2 = '\0';
                }

                // Soft line breaks (= followed by CRLF or LF) are removed so that wrapped lines
                // join.
                if (value[index] == '=' && c1 == '\r' && c2 == '\n')
                {
                    index += 3;
                }
                else if (value[index] == '=' && c1 == '\n')
                {
                    index += 2;
                }
                else if (value[index] == '=')
                {
                    byte charByte = 0x00;
                    string charString = null;
                    try
                    {
                        charString = c1.ToString() + c2;
                        // "=3D" becomes byte 0x3D. If the two characters are not hex, as in "=G1",
                        // the = is kept as a byte and decoding resumes at the next character.
                        if (byte.TryParse(charString, System.Globalization.NumberStyles.AllowHexSpecifier, null, out charByte))
                        {
                            bytes.Add(charByte);
                            index += 3;
                        }
                        else
                        {
                            bytes.Add((byte)value[index]);
                            ++index;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                {
                    // Q encoding ( http://tools.ietf.org/html/rfc2047 )
                    // In an encoded word (not in a body) a SPACE is represented by an "_" (underscore).
                    char c = value[index];
                    // Underscore stands for a space only in encoded words. In body text it stays
                    // an underscore.
                    if (c == '_' && encodedWord)
                    {
                        try
                        {
                            bytes.AddRange(encoding.GetBytes(" "));
                        }
                        catch
                        {
                            bytes.Add(((byte)0x20));
                        }
                    }
                    else
                    {
                        try
                        {
                            // Literal characters are re-encoded with the target encoding so they
                            // join the escaped bytes. If that throws, the character's low byte is
                            // used instead.
                            bytes.AddRange(encoding.GetBytes(value[index].ToString()));
                        }
                        catch
                        {
                            bytes.Add(((byte)value[index]));
                        }
                    }
                    ++index;
                }
            }
            // All bytes are decoded together, so a multi-byte sequence split across escapes, such
            // as =C3=A9 in UTF-8, forms one character.
            return encoding.GetString(bytes.ToArray());
        }
        public static string UTF8Decode(string sInput)
        {
            string strOut, strTemp;
            byte[] byt = new byte[2];
            int i = sInput.IndexOf("=");
            if (i == -1)
            {
                return sInput;
            }
            System.Text.UTF8Encoding utfd = new System.Text.UTF8Encoding();
            // Each pass looks at the five characters after an =, such as C3=A9. If they split on =
            // into exactly two parts, they are decoded as two UTF-8 bytes and every occurrence is
            // replaced. Only two-byte sequences are recognised.
            for (; i >= 0 && i < sInput.Length; i = sInput.IndexOf("=", i + 1))
            {
                if (sInput.IndexOf("=", i) > (-1) && i + 5 < sInput.Length)
                {
                    strOut = sInput.Substring(i + 1, 5);
                    string[] h = strOut.Split(new Char[] { '=' });
                    if (h.Length == 2)
                    {
                        byt[0] = Convert.ToByte(int.Parse(h[0], System.Globalization.NumberStyles.HexNumber));
                        byt[1] = Convert.ToByte(int.Parse(h[1], System.Globalization.NumberStyles.HexNumber));
                        strTemp = utfd.GetString(byt);
                        sInput = sInput.Replace("=" + strOut, strTemp);
                    }
                }
            }
            return sInput;
        }
    }
}
