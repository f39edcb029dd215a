using System;
using System.Text.RegularExpressions;

namespace EasyEmailClassLibrary
{
    /// <summary>
    /// Small text and system helpers shared by the HTML-to-text code and by the program.
    /// </summary>
    public static class Global_Fun
    {
        /// <summary>
        /// Replaces every occurrence of find in src with replacement, ignoring case (HTML tags and
        /// entities may be written in either case). A null src gives null.
        /// </summary>
        public static string ReplaceStrEx(string src, string find, string replacement)
        {
            if (src == null || string.IsNullOrEmpty(find))
                return src;
            return Regex.Replace(src, Regex.Escape(find), (replacement ?? string.Empty).Replace("$", "$$"), RegexOptions.IgnoreCase);
        }

        public static bool is64BitOperatingSystem
        {
            get { return Environment.Is64BitOperatingSystem; }
        }
    }
}
