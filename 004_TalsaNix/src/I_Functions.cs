/*
 * Small helpers the screens share: resource texts by name, the delete confirmation, e-mail
 * address checks and extraction, block-list entry validation and index-to-enum conversion.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TalsaNix
{
    public static class I_Functions
    {
        static readonly Regex _emailInText = new Regex(@"[A-Za-z0-9._%+\-']+@[A-Za-z0-9\-]+(\.[A-Za-z0-9\-]+)+", RegexOptions.Compiled);
        static readonly Regex _domain = new Regex(@"^[A-Za-z0-9](?:[A-Za-z0-9\-]*[A-Za-z0-9])?(\.[A-Za-z0-9](?:[A-Za-z0-9\-]*[A-Za-z0-9])?)+$", RegexOptions.Compiled);

        /// <summary>
        /// Text of the named resource in the program's culture; null when there is none.
        /// </summary>
        public static string getResourceString(string name)
        {
            return Properties.Resources.ResourceManager.GetString(name, Properties.Resources.Culture);
        }

        /// <summary>
        /// Asks whether the selected record may be deleted.
        /// </summary>
        public static bool DeleteRecordConfirmation()
        {
            return I_MessageBox.Show(Properties.Resources.DeleteRecordConfirmation, Properties.Resources.ConfirmationTitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// True when the text is one e-mail address whose host has a dot.
        /// </summary>
        public static bool isEmailAddress(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            try
            {
                return C_Functions.MailAddress(text.Trim(), null, null, false) != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Every distinct e-mail address found in the text, in order of appearance.
        /// </summary>
        public static string[] ExtractEmailsFromText(string text)
        {
            List<string> emails = new List<string>();
            if (!string.IsNullOrEmpty(text))
            {
                foreach (Match match in _emailInText.Matches(text))
                {
                    string email = match.Value.Trim('.', '\'');
                    if (isEmailAddress(email) && !emails.Exists(x => string.Equals(x, email, StringComparison.OrdinalIgnoreCase)))
                    {
                        emails.Add(email);
                    }
                }
            }
            return emails.ToArray();
        }

        /// <summary>
        /// 1 = an e-mail address, 2 = a domain (blocks every address of it), 0 = neither (with
        /// showMessage the user is told so).
        /// </summary>
        public static byte ValidateBlockAddress(string address, bool showMessage)
        {
            string text = (address ?? "").Trim();
            if (isEmailAddress(text))
            {
                return 1;
            }
            if (text.IndexOf('@') < 0 && _domain.IsMatch(text))
            {
                return 2;
            }
            if (showMessage)
            {
                I_MessageBox.Show(string.Format(Properties.Resources.NotValidEmailOrDomain, text), Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return 0;
        }

        /// <summary>
        /// The enum member with the given index value (e.g. a combo box index).
        /// </summary>
        public static T NumToEnum<T>(int value)
        {
            return (T)Enum.ToObject(typeof(T), value);
        }
    }
}
