/*
 * Provides static helpers for a Windows Forms application: email address checks, control positions
 * and settings stored in the registry, the per-user autostart entry, typed reads of DataRow
 * fields, HTML whitespace compression, comma-delimited flag lists, URL query rewriting inside href
 * attributes, gzip files and directory trees. Registry helpers share one path built from
 * _companyName and GetAppName. Machine-wide settings go through SetValue and GetValue under
 * LocalMachine, and per-user ones through SetUserValue and GetUserValue under CurrentUser. The
 * typed readers call these and fall back to a default. Many methods return the caught exception
 * instead of throwing. C_GridPosition captures a DataGridView's top row, current row and sort in
 * its constructor, and LoadGridPosition restores them after the grid is refilled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Specialized;
using System.IO.Compression;
using System.Net;

namespace TalsaNix
{
    public class C_Functions
    {
        #region General
        /// <summary>
        /// Returns the entry executable's file name without path or extension, e.g.
        /// C:\Apps\Tool.exe gives "Tool"; every registry path in this class and the autostart value
        /// name are built from it, so renaming the executable makes earlier settings and positions
        /// unreachable.
        /// </summary>
        public static string GetAppName()
        {
            return System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly().Location);
        }

        /// <summary>
        /// Gets the email address. Letter case is also checked and returned corresponding. 
        /// </summary>
        public static string GetEmailAddress(string email, bool throwException = true)
        {
            string ret = null;
            // With throwException false a host without a dot or an unparsable address yields
            // null here.
            var mailAddress = C_Functions.MailAddress(email, null, null, throwException);
            if (mailAddress != null)
            {
                // Address holds only the user@host part, so any display name in the input is
                // dropped from the result.
                ret = mailAddress.Address;
            }
            return ret;
        }

        /// <summary>
        /// Create MailAddress with special format correction
        /// </summary>
        public static MailAddress MailAddress(string email, string displayName = null, Encoding encoding = null, bool throwException = true)
        {
            // Stays null when the address is unparsable or its host has no dot and throwException
            // is false, so callers must handle a null return.
            MailAddress ret = null;
            try
            {
                // The constructor throws on null, empty or unparsable text, and all of those land
                // in the catch below.
                var mailAddress = new MailAddress(email, displayName, encoding);
                // A parsable address whose host has no dot, such as one ending in @localhost, is
                // still rejected.
                if (mailAddress.Host.Contains("."))
                {
                    ret = mailAddress;
                }
                else if (throwException)
                {
                    throw new Exception(Properties.Resources.WrongEmailFormat);
                }
            }
            catch
            {
                // With throwException set, every failure, including a null or empty input, is
                // reported under this one message, and the original exception is not kept as
                // InnerException.
                if (throwException)
                {
                    throw new Exception(string.Format(Properties.Resources.WrongEmailAddress, email));
                }
            }
            return ret;
        }       
        
        /// <summary>
        /// Stores the control's bounds as four values under
        /// HKCU\Software\&lt;company&gt;\&lt;app&gt;\Controls\&lt;control name&gt;, the key
        /// LoadControlPosition reads; controls sharing a Name overwrite each other's entry. Returns
        /// null on success or the caught exception, and never throws.
        /// </summary>
        public static Exception SaveControlPosition(Control control)
        {
            Exception ret = null;
            try
            {
                var domain = AppDomain.CurrentDomain;
                string appName = GetAppName();
                // CreateSubKey opens the key, or creates it together with any missing parent keys.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + _companyName + "\\" + appName + "\\Controls\\" + control.Name + "");
                key.SetValue("Left", control.Left);
                key.SetValue("Top", control.Top);
                key.SetValue("Width", control.Width);
                key.SetValue("Height", control.Height);
                key.Close();

            }
            catch (Exception ex)
            {
                ret = ex;
            }
            return ret;
        }

        /// <summary>
        /// Restores bounds saved by SaveControlPosition and keeps the control on the primary
        /// screen; missing or unreadable values fall back to defaults, and any exception is
        /// returned instead of thrown.
        /// </summary>
        public static Exception LoadControlPosition(Control control)
        {
            Exception ret = null;
            try
            {
                var domain = AppDomain.CurrentDomain;
                string appName = GetAppName();
                // Opening with CreateSubKey means the very first load creates an empty key, so
                // every value below falls back to its default.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + _companyName + "\\" + appName + "\\Controls\\" + control.Name + "");

                int value = Screen.PrimaryScreen.Bounds.Width - control.Width;
                // TryParse sets value to 0 on failure, so the right-aligned default is assigned
                // again inside the branch. Example with a 1920-pixel-wide screen and a 400-pixel
                // control: a missing Left gives 1520, a stored 2500 gives 1520 through the check
                // below, and a stored -30 gives 0.
                if (!int.TryParse(Convert.ToString(key.GetValue("Left")), out value))
                {
                    value = Screen.PrimaryScreen.Bounds.Width - control.Width;
                }
                if (value < 0)
                {
                    value = 0;
                }
                if (value > Screen.PrimaryScreen.Bounds.Width)
                {
                    value = Screen.PrimaryScreen.Bounds.Width - control.Width;
                }
                control.Left = value;

                int iTop = 0;
                // A missing Top leaves iTop at 0, placing the control at the top edge.
                int.TryParse(Convert.ToString(key.GetValue("Top")), out iTop);
                if (iTop < 0)
                {
                    iTop = 0;
                }
                // Only a Top beyond the screen height is moved, e.g. 1200 on a 1080-pixel screen
                // with a 600-pixel control becomes 480; a Top of 1000 is kept even if the control
                // then reaches below the screen.
                if (iTop > Screen.PrimaryScreen.Bounds.Height)
                {
                    iTop = Screen.PrimaryScreen.Bounds.Height - control.Height;
                }
                control.Top = iTop;

                int iWidth = 0;
                if (!int.TryParse(Convert.ToString(key.GetValue("Width")), out iWidth))
                {
                    // A missing Width keeps the control's own width.
                    iWidth = control.Width;
                }
                control.Width = iWidth;
                int iHeight = 0;
                if (!int.TryParse(Convert.ToString(key.GetValue("Height")), out iHeight))
                {
                    // A missing Height fills the screen height less 40 pixels, e.g. 1040 on a
                    // 1080-pixel screen.
                    iHeight = Screen.PrimaryScreen.Bounds.Height - 40;
                }
                control.Height = iHeight;
                key.Close();
            }
            catch (Exception ex)
            {
                ret = ex;
            }
            return ret;
        }

        /// <summary>
        /// Reports whether the current user's Run key holds a value named after the application;
        /// any exception, including one from a missing key, yields false.
        /// </summary>
        public static bool GetWindowsStartUp()
        {
            bool ret = false;
            try
            {
                string appName = GetAppName();
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                if (key != null)
                {
                    var checkValue = key.GetValue(appName);
                    ret = checkValue != null;
                }
                key.Close();
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Rewrites the autostart entry. An existing value named after the application is deleted
        /// first; then, when autorun is true, it is written again with the current executable path,
        /// so switching it on also refreshes a moved executable. Errors inside either step are
        /// shown through C_Exception.ShowException and not returned. Failures outside them, such as
        /// when opening or closing the key, come back as the result.
        /// </summary>
        public static Exception SetWindowsStartUp(bool autorun)
        {
            Exception ret = null;
            try
            {
                string appName = GetAppName();
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                try
                {
                    var valueNames = key.GetValueNames();
                    foreach (var valueName in valueNames)
                    {
                        // The name test is a case-insensitive substring match, but the deletion
                        // targets the exact application name. Registry value names ignore case, so
                        // after one deletion GetValue returns null and any further matching names
                        // are left alone.
                        if ((valueName.ToLower().Contains(appName.ToLower())) && (key.GetValue(appName) != null))
                        {
                            key.DeleteValue(appName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }

                try
                {
                    if (autorun)
                    {
                        // The stored data is the executable's full path, which Windows runs at the
                        // user's logon.
                        key.SetValue(appName, System.Reflection.Assembly.GetEntryAssembly().Location);
                    }

                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }

                key.Close();
            }
            catch (Exception ex)
            {
                ret = ex;
            }
            return ret;
        }

        /// <summary>
        /// Writes machine-wide settings under HKLM\Software\&lt;company&gt;\&lt;app&gt;\Settings;
        /// without write rights to HKEY_LOCAL_MACHINE the access exception is returned rather than
        /// thrown. GetValue and its typed wrappers read this key.
        /// </summary>
        public static Exception SetValue(string valueName, object value)
        {
            Exception ret = null;
            try
            {
                var domain = AppDomain.CurrentDomain;
                string appName = C_Functions.GetAppName();
                var key = Registry.LocalMachine.CreateSubKey(@"Software\" + _companyName + "\\" + appName + "\\Settings\\");
                key.SetValue(valueName, value);
            }
            catch (Exception ex)
            {
                ret = ex;
            }
            return ret;
        }

        /// <summary>
        /// Per-user counterpart of SetValue under HKCU; a null value deletes the entry instead of
        /// storing it. Returns null on success or the caught exception.
        /// </summary>
        public static Exception SetUserValue(string valueName, object value)
        {
            Exception ret = null;
            try
            {
                var domain = AppDomain.CurrentDomain;
                string appName = C_Functions.GetAppName();
                using (var key = Registry.CurrentUser.CreateSubKey(@"Software\" + _companyName + "\\" + appName + "\\Settings\\"))
                {
                    if (value != null)
                    {
                        key.SetValue(valueName, value);
                    }
                    else
                    {
                        // DeleteValue throws when the value does not exist, so clearing an unset
                        // setting returns an ArgumentException.
                        key.DeleteValue(valueName);
                    }
                }
            }
            catch (Exception ex)
            {
                ret = ex;
            }
            return ret;
        }

        /// <summary>
        /// Reads an integer from the machine-wide settings; the default is also handed to GetValue,
        /// so a missing key or value yields it.
        /// </summary>
        public static int GetIntegerValue(string valueName, int defaultValue)
        {
            int ret;
            var value = C_Functions.GetValue(valueName, defaultValue);
            if (value != null)
            {
                int valueInt = 0;
                // Text that is not an integer becomes 0 rather than the default, e.g. a stored
                // "abc" gives 0 while a stored 42 gives 42.
                int.TryParse(value.ToString(), out valueInt);
                ret = valueInt;
            }
            else
            {
                ret = defaultValue;
            }
            return ret;
        }

        /// <summary>
        /// bool.Parse accepts True or False in any letter case, and other text such as 1 throws
        /// FormatException out of this method. A value stored by SetValue(name, true) is saved as
        /// the text True and parses back.
        /// </summary>
        public static bool GetBooleanValue(string valueName, bool defaultValue)
        {
            bool ret;
            var value = C_Functions.GetValue(valueName, defaultValue);
            if (value != null)
            {
                ret = bool.Parse(value.ToString());
            }
            else
            {
                ret = defaultValue;
            }
            return ret;
        }

        /// <summary>
        /// Reads a machine-wide setting. The default comes back when the key or the value is
        /// missing, and a caught exception is returned as the value itself, so the caller then
        /// receives an Exception object instead of the setting.
        /// </summary>
        public static object GetValue(string valueName, object defaultValue)
        {
            object ret = null;
            try
            {
                var domain = AppDomain.CurrentDomain;
                string appName = C_Functions.GetAppName();
                var key = Registry.LocalMachine.OpenSubKey(@"Software\" + _companyName + "\\" + appName + "\\Settings\\");
                if (key != null)
                {
                    ret = key.GetValue(valueName, defaultValue);
                }
                else
                {
                    ret = defaultValue;
                }
            }
            catch (Exception ex)
            {
                ret = ex;
            }
            return ret;
        }

        /// <summary>
        /// Parse failures are caught, so unreadable text keeps the default.
        /// </summary>
        public static bool GetUserValueBoolean(string valueName, bool defaultValue)
        {
            bool ret = defaultValue;
            var value = C_Functions.GetUserValue(valueName, defaultValue);
            try
            {
                if (value != null)
                {
                    ret = bool.Parse(value.ToString());
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// TryParse writes straight into ret and sets it to 0 on failure, so "12" gives 12 but "x"
        /// gives 0, not the default.
        /// </summary>
        public static int GetUserValueInteger(string valueName, int defaultValue)
        {
            int ret = defaultValue;
            var value = C_Functions.GetUserValue(valueName, defaultValue);
            if (value != null)
            {
                int.TryParse(value.ToString(), out ret);
            }
            return ret;
        }

        /// <summary>
        /// Any stored type becomes text, e.g. a DWORD 5 gives "5".
        /// </summary>
        public static string GetUserValueString(string valueName, string defaultValue)
        {
            string ret = defaultValue;
            var value = C_Functions.GetUserValue(valueName, defaultValue);
            if (value != null)
            {
                ret = value.ToString();
            }
            return ret;
        }

        /// <summary>
        /// defaultValue is split before the read and must not be null. Splitting keeps empty
        /// entries, so "a;;b" gives three items and an empty string gives one empty item.
        /// </summary>
        public static string[] GetUserValueStrings(string valueName, string defaultValue, string separator = ";")
        {
            string[] ret = defaultValue.Split(new string[] { separator }, StringSplitOptions.None);
            var value = C_Functions.GetUserValue(valueName, defaultValue);
            if (value != null)
            {
                ret = value.ToString().Split(new string[] { separator }, StringSplitOptions.None);
            }
            return ret;
        }

        /// <summary>
        /// Reads from the per-user settings key, opened read-only and disposed after the read; a
        /// missing key or value gives the default, and a caught exception is returned as the value.
        /// </summary>
        public static object GetUserValue(string valueName, object defaultValue)
        {
            object ret = null;
            try
            {
                var domain = AppDomain.CurrentDomain;
                string appName = C_Functions.GetAppName();
                using (var key = Registry.CurrentUser.OpenSubKey(@"Software\" + _companyName + "\\" + appName + "\\Settings\\"))
                {
                    if (key != null)
                    {
                        ret = key.GetValue(valueName, defaultValue);
                    }
                    else
                    {
                        ret = defaultValue;
                    }
                }
            }
            catch (Exception ex)
            {
                ret = ex;
            }
            return ret;
        }

        /// <summary>
        /// Returns the field as text, or null when the column is missing, the field holds DBNull or
        /// any exception occurs, e.g. with a null row.
        /// </summary>
        public static string GetFieldValueString(DataRow row, string fieldName)
        {
            string ret = null;
            try
            {
                if ((row.Table.Columns.Contains(fieldName)) && (row[fieldName] != (object)DBNull.Value))
                {
                    ret = row[fieldName].ToString();
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Follows the same rules as the DataRow overload, reading through the view.
        /// </summary>
        public static string GetFieldValueString(DataRowView row, string fieldName)
        {
            string ret = null;
            try
            {
                if ((row.Row.Table.Columns.Contains(fieldName)) && (row[fieldName] != (object)DBNull.Value))
                {
                    ret = row[fieldName].ToString();
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Decodes a byte-array field with the given encoding. Unlike GetFieldValueString it has no
        /// catch, so a null encoding or a field that is not a byte array throws to the caller.
        /// </summary>
        public static string GetFieldBlobString(DataRow row, string fieldName, Encoding encoding)
        {
            string ret = null;
            if ((row.Table.Columns.Contains(fieldName)) && (row[fieldName] != (object)DBNull.Value))
            {
                ret = encoding.GetString((byte[])row[fieldName]);
            }
            return ret;
        }

        public static int GetFieldValueInteger(DataRow row, string fieldName)
        {
            var val = GetFieldValueLong(row, fieldName);
            // Values outside the int range wrap in the default unchecked context, e.g. 4294967297
            // becomes 1.
            int ret = (int)val;
            return ret;
        }

        /// <summary>
        /// Returns 0 for a null row, a missing column, DBNull or text that is not a whole number;
        /// the value goes through ToString, so a decimal 12.5 also gives 0.
        /// </summary>
        public static long GetFieldValueLong(DataRow row, string fieldName)
        {
            long ret = 0;
            if ((row != null) && (row.Table.Columns.Contains(fieldName)) && (row[fieldName] != (object)DBNull.Value))
            {
                long.TryParse(row[fieldName].ToString(), out ret);
            }
            return ret;
        }

        /// <summary>
        /// Returns defaultValue for a null view or row, and otherwise delegates to the DataRow
        /// overload.
        /// </summary>
        public static bool GetFieldValueBoolean(DataRowView row, string fieldName, bool defaultValue = false)
        {
            bool ret = defaultValue;
            if ((row != null) && (row.Row != null))
            {
                ret = GetFieldValueBoolean(row.Row, fieldName, defaultValue);
            }
            return ret;
        }

        public static bool GetFieldValueBoolean(DataRow row, string fieldName, bool defaultValue = false)
        {
            bool ret = defaultValue;
            if ((row != null) && (row.Table.Columns.Contains(fieldName)) && (row[fieldName] != (object)DBNull.Value))
            {
                // Convert.ToBoolean treats nonzero numbers as true and parses True/False text;
                // other text, such as "1", throws FormatException to the caller.
                ret = Convert.ToBoolean(row[fieldName]);
            }
            return ret;
        }

        /// <summary>
        /// The enum type is taken from defaultValue, which must be a non-null enum value. An empty
        /// or missing field falls back to the default's name. Parsing ignores case and also accepts
        /// numbers, e.g. "2" gives the member with value 2, while an unknown name throws
        /// ArgumentException.
        /// </summary>
        public static object GetFieldValueEnum(DataRow row, string fieldName, object defaultValue)
        {
            var polozkaTyp = defaultValue.GetType();
            var value = C_Functions.GetFieldValueString(row, fieldName);
            if (string.IsNullOrEmpty(value))
            {
                value = defaultValue.ToString();
            }
            var ret = Enum.Parse(polozkaTyp, value, true);
            return ret;
        }

        /// <summary>
        /// None leaves the HTML untouched. Spaces collapses runs of spaces and the spaces between
        /// tags. Rows additionally drops lines holding a single space and joins tags split across
        /// lines.
        /// </summary>
        public enum HtmlCompressionMode
        {
            None,
            Spaces,
            Rows
        }

        /// <summary>
        /// Replacements repeat until no rule matches, e.g. "&lt;b&gt;    &lt;i&gt;" becomes
        /// "&lt;b&gt;  &lt;i&gt;", then "&lt;b&gt; &lt;i&gt;", then "&lt;b&gt;&lt;i&gt;". Every
        /// replacement value is shorter than its key, so the loops end. A null source or None mode
        /// returns the input as it is, and an exception is shown and the partly compressed text
        /// returned.
        /// </summary>
        public static string CompressHtml(string htmlSource, HtmlCompressionMode compressionMode = HtmlCompressionMode.Spaces)
        {
            // Parameter "compressionLevel": 1 ... odstraní se prázdné mezery (konce řádků a odřádkování) - to také zamezi horizontálnímu rolování mnoha map..., 2 ... predstava je, ze se pri kompresi zachova formatovani vychozeho htmlSource po radcich

            try
            {
                if ((compressionMode != HtmlCompressionMode.None) && (htmlSource != null))
                {
                    Dictionary<string, string> removeString = new Dictionary<string, string>();
                    // \r\n mezera mezera... za jednu mezeru je to na obrazovce i v mailu stejne
                    removeString.Add("  ", " ");
                    removeString.Add("> <", "><");
                    removeString.Add(">\r\n <", ">\r\n<");
                    if (compressionMode == HtmlCompressionMode.Rows)
                    {
                        removeString.Add("\r\n \r\n", "\r\n");
                        removeString.Add(">\r\n<", "><");
                    }
                    // The outer pass runs again after any replacement, because a later rule can
                    // create a match for an earlier one.
                    bool jeNutnoRevizeHtmlSource = true;
                    while (jeNutnoRevizeHtmlSource)
                    {
                        jeNutnoRevizeHtmlSource = false;
                        foreach (KeyValuePair<string, string> removeParameters in removeString)
                        {
                            // Replace already swaps every occurrence; this inner loop catches
                            // matches formed by the swap itself, as when three spaces become two.
                            var pozice = htmlSource.IndexOf(removeParameters.Key);
                            while (pozice >= 0)
                            {
                                htmlSource = htmlSource.Replace(removeParameters.Key, removeParameters.Value);
                                pozice = htmlSource.IndexOf(removeParameters.Key);

                                jeNutnoRevizeHtmlSource = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            return htmlSource;
        }

        /// <summary>
        /// TryParse sets ret to 0 on failure, so the default is returned explicitly, e.g. "7" gives
        /// 7 and "seven" gives defaultValue.
        /// </summary>
        public static int StrToInt(string text, int defaultValue)
        {
            int ret = defaultValue;
            if (Int32.TryParse(text, out ret))
            {
                return ret;
            }
            return defaultValue;
        }

        /// <summary>
        /// Keeps a comma-delimited flag list of the form ",A,B," in upper case: value true appends
        /// the flag unless it is present, and false removes it. Example: adding "b" to ",a," gives
        /// ",A,B,". The list is uppercased even when nothing changes, and a null or empty list with
        /// value false comes back unchanged. Flags are matched with commas on both sides, so lists
        /// are expected to start and end with a comma.
        /// </summary>
        public static string AddRemoveStatValue(string stat, string flag, bool value)
        {
            if (!string.IsNullOrEmpty(stat))
            {
                if (flag != null)
                {
                    flag = flag.ToUpper();
                }
                stat = stat.ToUpper();
                if (value)
                {
                    if (!stat.Contains("," + flag + ","))
                    {
                        stat = stat + flag + ",";
                    }
                }
                else
                {
                    if (stat.Contains("," + flag + ","))
                    {
                        // Removing ",X," from ",P,X,S," leaves ",P,S" and the trailing comma is
                        // added back; removing the last flag leaves an empty string, which turns
                        // into null.
                        stat = stat.Replace("," + flag + ",", ",").TrimEnd(',');
                        if (!string.IsNullOrEmpty(stat))
                        {
                            stat = stat + ',';
                        }
                        else
                        {
                            stat = null;
                        }
                    }
                }
            }
            else
            {
                if (value)
                {
                    // An empty list gets just the requested flag, e.g. ",X,".
                    stat = ("," + flag + ",").ToUpper();
                }
            }
            return stat;
        }

        /// <summary>
        /// Deletes only if the path contains lowercase "temp\" after its first character, e.g. a
        /// path ending in \AppData\Local\temp\job is removed but C:\Temp\job is not. Files that
        /// cannot be deleted are skipped; the final recursive delete then fails on them, that
        /// failure is ignored and the directory stays.
        /// </summary>
        public static void DeleteDirectory(string _tempPath)
        {
            try
            {
                if (Directory.Exists(_tempPath))
                {
                    // aby případně nedošlo k vymazání nějakého důležitého adresáře - ověření, zda je v tempPath slovo temp, tak je mazání asi proveditelné
                    int pos = _tempPath.IndexOf("temp\\");
                    if (pos > 0)
                    {
                        string[] files = Directory.GetFiles(_tempPath, "*.*", SearchOption.AllDirectories);
                        foreach (string delFile in files)
                        {
                            try
                            {
                                // někdy je stahovaný soubor zarezervován a není možné ho smazat
                                File.Delete(delFile);
                            }
                            catch
                            {
                            }
                        }
                        Directory.Delete(_tempPath, true);
                    }
                }
            }
            catch
            {
            }
        }

        #region Url
        /// <summary>
        /// Rewrites the URL of every href= attribute; the match is case-insensitive and the value
        /// ends at its closing quote, or unquoted at white space or the next '&gt;'.
        /// </summary>
        public static string AddRemoveUrlParametersFromHtml(string sourceString, NameValueCollection parameters, bool remove = false, List<string> ignoreParameters = null)
        {
            string ret = sourceString;
            string hrefStr = "href=";
            string htmlEndChar = ">";
            string oldUrl = null;
            int iPos = 0;
            string hrefQuotes = "";
            // ret changes length as URLs are replaced, while positions come from the unchanged
            // sourceString; offset holds the total change so far, e.g. a URL growing from 10 to 18
            // characters shifts every later position in ret by 8.
            int offset = 0;
            while (iPos >= 0)
            {
                // Searching always runs on sourceString, never on ret, so inserted URLs are not
                // scanned again.
                int iHref = sourceString.IndexOf(hrefStr, iPos, StringComparison.CurrentCultureIgnoreCase);
                if (iHref >= 0)
                {

                    // The search for the value's end starts after "href=" and stops at the tag's
                    // next '>'.
                    int iEndChar = sourceString.IndexOf(htmlEndChar, iHref + hrefStr.Length, StringComparison.CurrentCultureIgnoreCase);
                    if (iEndChar < 0)
                    {
                        iEndChar = sourceString.Length - 1;
                    }
                    if (iEndChar > iHref)
                    {
                        // The value is cut below at its end, before any further attributes of the
                        // tag.
                        oldUrl = sourceString.Substring(iHref + hrefStr.Length, iEndChar - iHref - hrefStr.Length);
                        // Resuming at that '>' moves the scan past this attribute, so each href is
                        // handled once.
                        iPos = iEndChar;
                        hrefQuotes = "";
                        if (oldUrl.StartsWith("\""))
                        {
                            hrefQuotes = "\"";
                        }
                        if (oldUrl.StartsWith("'"))
                        {
                            hrefQuotes = "'";
                        }
                        if (!string.IsNullOrEmpty(hrefQuotes))
                        {
                            // The value ends at its closing quote, so later attributes stay out of
                            // it; the remove and insert positions below add one quote length to
                            // skip the opening quote.
                            oldUrl = oldUrl.Substring(1).Split(hrefQuotes[0])[0];
                        }
                        else
                        {
                            // An unquoted value ends at the first white space.
                            oldUrl = oldUrl.Split(' ', '\t', '\r', '\n')[0];
                        }

                        var newUrl = AddRemoveUrlParameters(oldUrl, parameters, remove, ignoreParameters);
                        // The old value is cut out of ret at its shifted position and the new one
                        // is inserted in its place; quotes around it stay untouched.
                        ret = ret.Remove(iHref + offset + hrefStr.Length + hrefQuotes.Length, oldUrl.Length);
                        ret = ret.Insert(iHref + offset + hrefStr.Length + hrefQuotes.Length, newUrl);
                        offset += newUrl.Length - oldUrl.Length;


                    }
                }
                else
                {
                    iPos = -1;
                }
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds a URL's query. The part after the first '?' is parsed, and parameters are
        /// removed (remove true) or set (remove false), then written again. If the URL already has
        /// any parameter named in ignoreParameters, in any case, it comes back unchanged. Example:
        /// "p.aspx?a=1&amp;amp;b=2" with c=x added gives "p.aspx?a=1&amp;b=2&amp;c=x". Any
        /// exception returns the input URL.
        /// </summary>
        public static string AddRemoveUrlParameters(string url, NameValueCollection parameters, bool remove = false, List<string> ignoreParameters = null)
        {
            string ret = url;
            try
            {
                if (url != null)
                {
                    string[] urlParts = url.Split('?');
                    NameValueCollection paramCollection = new NameValueCollection();
                    if (urlParts.Length > 1)
                    {
                        // Entities such as &amp; are decoded first, so HTML-escaped separators
                        // split parameters correctly.
                        paramCollection = HttpUtility.ParseQueryString(HttpUtility.HtmlDecode(urlParts[1]));
                    }
                    bool hasAllParameters = true;
                    if (ignoreParameters != null)
                    {
                        foreach (string key in paramCollection.Keys)
                        {
                            foreach (string ignoreParamName in ignoreParameters)
                            {
                                if (key.ToLower() == ignoreParamName.ToLower())
                                {
                                    hasAllParameters = false;
                                    break;
                                }
                            }
                        }
                    }

                    if (hasAllParameters){
                        if (remove)
                        {
                            foreach (string key in parameters.AllKeys)
                            {
                                // Remove ignores names that are not present.
                                paramCollection.Remove(key);
                            }
                        }
                        else
                        {
                            foreach (string key in parameters.AllKeys)
                            {
                                // In add mode an empty or null value is skipped, so it neither
                                // sets nor clears a parameter; existing names are overwritten, and
                                // new ones are appended at the end.
                                if (!String.IsNullOrEmpty(parameters[key]))
                                {
                                    paramCollection[key] = parameters[key];
                                }
                            }
                        }
                        string paramText = null;
                        bool first = true;
                        // Keys are written as they are and only values are encoded, with UrlEncode
                        // writing a space as '+'.
                        for (int i = 0; i < paramCollection.Count; i++)
                        {
                            if (!first)
                            {
                                paramText = paramText + '&';
                            }
                            // Values decoded by ParseQueryString are URL-encoded again, so an
                            // encoded '&', '=', space or quote stays inside its value; a value
                            // holding a [[...]] variable is kept as it is, so the variable is still
                            // found when the mail is sent.
                            string paramValue = paramCollection[i];
                            if (paramValue != null && !paramValue.Contains("[["))
                            {
                                paramValue = HttpUtility.UrlEncode(paramValue);
                            }
                            paramText = paramText + paramCollection.Keys[i] + '=' + paramValue;
                            first = false;
                        }
                        // When no parameters remain the '?' is dropped too, e.g. removing a from
                        // "p.aspx?a=1" gives "p.aspx".
                        if (paramText != null)
                        {
                            ret = urlParts[0] + "?" + paramText;
                        }
                        else
                        {
                            ret = urlParts[0];
                        }

                    }
                }
            }
            catch
            {
            }
            return ret;
        }
        #endregion

        #region Compress
        public static void Compress(FileInfo fi)
        {
            // Get the stream of the source file.
            using (FileStream inFile = fi.OpenRead())
            {
                // Prevent compressing hidden and 
                // already compressed files.
                if ((File.GetAttributes(fi.FullName)
                    & FileAttributes.Hidden)
                    != FileAttributes.Hidden & fi.Extension != ".gz")
                {
                    // Create the compressed file.
                    using (FileStream outFile =
                                File.Create(fi.FullName + ".gz"))
                    {
                        // Disposing the GZipStream writes the gzip trailer, and the nesting makes
                        // that happen before outFile closes.
                        using (GZipStream Compress =
                            new GZipStream(outFile,
                            CompressionMode.Compress))
                        {
                            // Copy the source file into 
                            // the compression stream.
                            byte[] buffer = new byte[4096];
                            int numRead;
                            while ((numRead = inFile.Read(buffer, 0,
                                    buffer.Length)) != 0)
                            {
                                Compress.Write(buffer, 0, numRead);

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the decompressed bytes to the input path minus its last extension, replacing any
        /// file there. The input must have an extension, such as .gz, for the two names to differ.
        /// </summary>
        public static void Decompress(FileInfo fi)
        {
            // Get the stream of the source file.
            using (FileStream inFile = fi.OpenRead())
            {
                // Get original file extension, for example
                // "doc" from report.doc.gz.
                string curFile = fi.FullName;
                string origName = curFile.Remove(
                                curFile.Length - fi.Extension.Length);

                //Create the decompressed file.
                using (FileStream outFile = File.Create(origName))
                {
                    using (GZipStream Decompress = new GZipStream(inFile,
                            CompressionMode.Decompress))
                    {
                        // Copy the decompression stream 
                        // into the output file.
                        byte[] buffer = new byte[4096];
                        int numRead;
                        while ((numRead = Decompress.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            outFile.Write(buffer, 0, numRead);
                        }

                    }
                }
            }
        }
        #endregion

        #region Directory
        /// <summary>
        /// Replaces the tree's nodes with one root node for path, named after the folder itself; an
        /// unreadable subfolder throws out of here after the old nodes are already cleared.
        /// </summary>
        public static void ListDirectory(TreeView treeView, string path)
        {
            treeView.Nodes.Clear();
            var rootDirectory = new DirectoryInfo(path);
            treeView.Nodes.Add(CreateDirectoryNode(rootDirectory));
        }

        /// <summary>
        /// Builds each level recursively with subfolder nodes first and file nodes after, each by
        /// name only, so nodes carry no full path.
        /// </summary>
        private static TreeNode CreateDirectoryNode(DirectoryInfo directoryInfo)
        {
            var directoryNode = new TreeNode(directoryInfo.Name);
            foreach (var directory in directoryInfo.GetDirectories())
                directoryNode.Nodes.Add(CreateDirectoryNode(directory));
            foreach (var file in directoryInfo.GetFiles())
                directoryNode.Nodes.Add(new TreeNode(file.Name));
            return directoryNode;
        }

        #endregion
        #endregion

        #region Other functions
        public static string ReplaceCrLf(string source, string crLf = "\r\n")
        {
            // result .. replace any end of line from the source to "\r\n"
            string ret = source;
            if (source != null)
            {
                // The alternation tries "\r\n" first, so a Windows line break counts once, e.g.
                // "a\r\nb\rc\nd" with crLf "<br>" gives "a<br>b<br>c<br>d".
                Regex regexCrLf = new Regex("(\r\n|\r|\n)");
                ret = regexCrLf.Replace(source, crLf);
            }
            return ret;
        }

        /// <summary>
        /// Returns true only when the full response body downloads without an exception; an HTTP
        /// error status such as 404, a timeout or a malformed URL gives false.
        /// </summary>
        public static bool UrlExists(string url, string parameter = null)
        {
            bool ret = false;
            try
            {
                WebClient myWebClient = new WebClient();
                myWebClient.DownloadString(url);
                ret = true;
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Parses the leading number of GetWindowsVersionStr, e.g. "10 Pro" gives 10 and "7
        /// Professional" gives 7. Names that start with a word, such as "Vista Business" or "XP",
        /// fail to parse and give 0.
        /// </summary>
        public static int GetWindowsVersion()
        {
            int ret = 0;
            try
            {
                string windowsMajorVersion = GetWindowsVersionStr();
                int iSpacePos = windowsMajorVersion.IndexOf(" ");
                if (iSpacePos >= 0)
                {
                    windowsMajorVersion = windowsMajorVersion.Substring(0, iSpacePos);
                }
                windowsMajorVersion = windowsMajorVersion.Trim();
                ret = int.Parse(windowsMajorVersion);
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Reads ProductName from the machine's Windows NT CurrentVersion key and strips its first
        /// eight characters, the length of "Windows ", e.g. "Windows 10 Pro" gives "10 Pro". Any
        /// failure, such as a missing key or a shorter name, gives an empty string.
        /// </summary>
        public static string GetWindowsVersionStr()
        {
            // For Windows XP, Vista and 7 32-bit
            string sRegPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

            string ret = "";
            RegistryKey key = null;
            try
            {
                key = Registry.LocalMachine.OpenSubKey(sRegPath);
                string sProductName = (string)key.GetValue("ProductName");
                var startIndex = "Windows ".Length;
                string codeName = sProductName.Substring(startIndex);
                ret = codeName;
            }
            catch
            {
            }
            finally
            {
                try
                {
                    if (key != null) { key.Close(); }
                }
                catch
                {
                }
            }
            return ret;
        }
        #endregion

        #region File
        /// <summary>
        /// Empties the folder bottom-up: files are deleted first, then each subfolder after its own
        /// contents, while FolderName itself is kept. An exception, such as one from a read-only or
        /// locked file, stops the method and propagates.
        /// </summary>
        public static void DeleteDirRecursively(string FolderName)
        {
            DirectoryInfo folder = new DirectoryInfo(FolderName);

            // first delete all files in the selected folder 
            foreach (FileInfo i in folder.GetFiles())
            {
                i.Delete();
            }

            foreach (DirectoryInfo i in folder.GetDirectories())
            {
                // this method searches through all folders in all sub - folders of selected folder for files and returns them to foreach loop above 
                // to search for first loop 
                DeleteDirRecursively(i.FullName);

                //Now you deleted all the files in sub folders so is the time delete them. Remove Directory will delete only empty folders so this is why you should you this method 
                i.Delete();
            }

        }
        #endregion

        /// <summary>
        /// Read from the application's assembly information and used as the second level of every
        /// registry path in this class; static initialization sets it before any method here reads
        /// it.
        /// </summary>
        private static string _companyName = Application.CompanyName;

        /// <summary>
        /// Grid position on actual row
        /// </summary>
        public class C_GridPosition
        {

            /// <summary>
            /// Index of the first displayed row at capture, -1 when there is none; LoadGridPosition
            /// replaces it with the index where _scrollToId is found.
            /// </summary>
            private int _scrollIndex;
            private object _currentId;
            /// <summary>
            /// ID column value of the first displayed row, so the same record can be brought back
            /// to the top after a refill.
            /// </summary>
            private object _scrollToId;
            private string _columnIdName;
            private DataGridView _dataGridView;
            private DataGridViewColumn _sortedColumn;
            private SortOrder _sortOrder;
            /// <summary>
            /// Column that receives the current cell when no column is scrolled into view.
            /// </summary>
            private int _defaultColumnIndex;

            /// <summary>
            /// Takes a snapshot before the grid is refilled: the ID column values of the first
            /// displayed row and the current row, plus the sort column and order. columnIdName must
            /// name a grid column, otherwise the cell lookup throws from the constructor.
            /// </summary>
            public C_GridPosition(DataGridView dataGridView, string columnIdName, int defaultColumnIndex)
            {
                _dataGridView = dataGridView;
                _columnIdName = columnIdName;
                _defaultColumnIndex = defaultColumnIndex;
                _scrollIndex = dataGridView.FirstDisplayedScrollingRowIndex;

                if (_scrollIndex >= 0)
                {
                    _scrollToId = dataGridView.Rows[_scrollIndex].Cells[columnIdName].Value;
                }

                if (dataGridView.CurrentRow != null)
                {
                    _currentId = dataGridView.CurrentRow.Cells[columnIdName].Value;
                }

                _sortedColumn = dataGridView.SortedColumn;
                _sortOrder = dataGridView.SortOrder;
            }

            /// <summary>
            /// Restores the snapshot after a refill. It reapplies the sort, scrolls the row with
            /// the saved top ID back to the top, and returns the row with the saved current ID,
            /// making it current when setCurrentCell is true. Returns null when no current row was
            /// saved or it is not found.
            /// </summary>
            public DataGridViewRow LoadGridPosition(bool setCurrentCell)
            {
                DataGridViewRow ret = null;
                if (_currentId != null)
                {
                    try
                    {
                        // The saved sort is applied first so the row indexes found below match the
                        // order shown; SortOrder.None applies no sort.
                        if (_sortedColumn != null)
                        {
                            if (_sortOrder == SortOrder.Ascending)
                            {
                                _dataGridView.Sort(_sortedColumn, System.ComponentModel.ListSortDirection.Ascending);
                            }
                            if (_sortOrder == SortOrder.Descending)
                            {
                                _dataGridView.Sort(_sortedColumn, System.ComponentModel.ListSortDirection.Descending);
                            }
                        }

                        bool currentIdFound = false;
                        foreach (DataGridViewRow row in _dataGridView.Rows)
                        {
                            // IDs are compared as values, so ID cells of any type match, and the
                            // empty new row or a null scroll ID matches nothing.
                            if (object.Equals(row.Cells[_columnIdName].Value, _scrollToId))
                            {
                                // Because the loop stops at the current row, a top row found only
                                // after it keeps the index saved at capture.
                                _scrollIndex = row.Index;
                            }
                            if (object.Equals(row.Cells[_columnIdName].Value, _currentId))
                            {
                                _dataGridView.FirstDisplayedScrollingRowIndex = _scrollIndex;
                                ret = row;
                                if (setCurrentCell)
                                {
                                    // Using the first displayed column keeps the horizontal scroll
                                    // where it is; -1 means no column is visible, so the default
                                    // column is used.
                                    int columnIndex = _dataGridView.FirstDisplayedScrollingColumnIndex;
                                    if (columnIndex < 0)
                                    {
                                        columnIndex = _defaultColumnIndex;
                                    }
                                    _dataGridView.CurrentCell = row.Cells[columnIndex];
                                }
                                currentIdFound = true;
                                break;
                            }
                        }

                        if (!currentIdFound)
                        {
                            // With the current row gone, the saved index is reused and clamped to
                            // 0, e.g. -1 from a grid that was empty at capture becomes 0. An index
                            // beyond the new row count throws, and the catch below ignores it.
                            int scrollIndex = _scrollIndex;
                            if (scrollIndex < 0)
                            {
                                scrollIndex = 0;
                            }
                            _dataGridView.FirstDisplayedScrollingRowIndex = scrollIndex;
                        }
                    }
                    catch
                    {
                    }
                }

                return ret;
            }
        }
    }
}
