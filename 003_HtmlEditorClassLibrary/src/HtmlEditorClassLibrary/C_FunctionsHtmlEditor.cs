using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace HtmlEditorClassLibrary
{
    /// <summary>
    /// The editor's access to the program's user settings: the same store as C_Functions.SetUserValue
    /// of the mail library and the program, HKCU\Software\&lt;company&gt;\&lt;exe name&gt;\Settings.
    /// </summary>
    public static class C_FunctionsHtmlEditor
    {
        public static Exception SetUserValue(string valueName, object value)
        {
            Exception result = null;
            try
            {
                string appName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\" + Application.CompanyName + "\\" + appName + "\\Settings\\");
                if (value != null)
                {
                    key.SetValue(valueName, value);
                }
                else
                {
                    // Null removes the value; DeleteValue throws when it is absent and that is returned.
                    key.DeleteValue(valueName);
                }
            }
            catch (Exception ex)
            {
                result = ex;
            }
            return result;
        }
    }
}
