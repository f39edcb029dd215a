/*
 * Web helpers of the maker's function library, beside Global_FunLib: only what C_ExceptionSender
 * calls to pack its key and report for the LogError web service.
 */
using System;
using System.Text;

public static class Global_Fun_Web
{
    /// <summary>
    /// URL-friendly encoding with the length in front: the length of text in characters,
    /// zero-padded to lengthWidth digits, then the UTF-8 bytes of text in Base64 with '-' and '_'
    /// for '+' and '/'. The receiver checks the length against the decoded text. Null gives null.
    /// </summary>
    public static string UfEncodeStrLen(string text, int lengthWidth)
    {
        if (text == null)
            return null;
        string base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).Replace('+', '-').Replace('/', '_');
        return text.Length.ToString().PadLeft(lengthWidth, '0') + base64;
    }
}
