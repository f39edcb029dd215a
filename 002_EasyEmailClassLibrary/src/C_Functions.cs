/*
 * Static helpers for a Windows Forms app: registry storage of control bounds, autorun entries and
 * named settings, reads of DataRow fields that tolerate missing columns and DBNull, a
 * comma-delimited flag string editor, temp directory removal, and a grid position snapshot.
 * Registry paths are built from the company name and the entry assembly's file name, so the
 * per-user Controls and Settings keys and the machine-wide Settings key all sit under
 * Software\<company>\<app>. Most registry writers catch failures and return the Exception, with
 * null meaning success. C_GridPosition works in two steps: construct it before the grid's data is
 * reloaded, then call LoadGridPosition afterwards.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using DraleZo;

public class C_Functions
{
    /// <summary>
    /// Read once when the type is initialised and embedded in every registry path below, so all
    /// stored positions and settings are grouped under this company name.
    /// </summary>
    private static string _companyName = Application.CompanyName;
    //
    private static string GetAppName()
    {
        // Entry assembly file name without its extension, e.g. a path ending in App.exe gives App;
        // used both as the registry subkey and as the autorun value name.
        return Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
    }
    //
    public static Exception SaveControlPosition(Control control)
    {
        Exception result = null;
        try
        {
            string appName = GetAppName();
            // CreateSubKey opens the key or creates it, so the first save for a control makes
            // HKCU\Software\<company>\<app>\Controls\<name>; controls that share a Name share one
            // entry.
            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\" + _companyName + "\\" + appName + "\\Controls\\" + control.Name);
            // The int bounds are written as DWORD values, and LoadControlPosition reads them back
            // as text before parsing.
            key.SetValue("Left", control.Left);
            key.SetValue("Top", control.Top);
            key.SetValue("Width", control.Width);
            key.SetValue("Height", control.Height);
            key.Close();
        }
        catch (Exception ex)
        {
            // Failures are returned rather than thrown, so callers must check for a non-null
            // result.
            result = ex;
        }
        return result;
    }
    //
    public static Exception LoadControlPosition(Control control)
    {
        Exception result = null;
        try
        {
            string appName = GetAppName();
            // CreateSubKey rather than OpenSubKey means a first run with nothing saved still gets
            // a key, and each GetValue below then returns null, which the parse fallbacks handle.
            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\" + _companyName + "\\" + appName + "\\Controls\\" + control.Name);
            //
            int left = Screen.PrimaryScreen.Bounds.Width - control.Width;
            // A missing or non-numeric Left docks the control to the right edge of the primary
            // screen: with a 1920-wide screen and a 400-wide control, left becomes 1520.
            if (!int.TryParse(Convert.ToString(key.GetValue("Left")), out left))
            {
                left = Screen.PrimaryScreen.Bounds.Width - control.Width;
            }
            // Left is clamped at 0, and a value past the screen width falls back to the same
            // right-edge position, e.g. a stored 2500 on a 1920-wide screen gives 1520; only the
            // primary screen's bounds are used.
            if (left < 0)
            {
                left = 0;
            }
            if (left > Screen.PrimaryScreen.Bounds.Width)
            {
                left = Screen.PrimaryScreen.Bounds.Width - control.Width;
            }
            control.Left = left;
            //
            int top = 0;
            // A missing or bad Top leaves 0 from TryParse; a negative Top becomes 0, and one below
            // the screen bottom is moved so the control ends at the bottom edge, e.g. 1200 on a
            // 1080-high screen with a 300-high control gives 780.
            int.TryParse(Convert.ToString(key.GetValue("Top")), out top);
            if (top < 0)
            {
                top = 0;
            }
            if (top > Screen.PrimaryScreen.Bounds.Height)
            {
                top = Screen.PrimaryScreen.Bounds.Height - control.Height;
            }
            control.Top = top;
            //
            int width = 0;
            if (!int.TryParse(Convert.ToString(key.GetValue("Width")), out width))
            {
                // A missing width keeps the control's own width.
                width = control.Width;
            }
            control.Width = width;
            //
            int height = 0;
            if (!int.TryParse(Convert.ToString(key.GetValue("Height")), out height))
            {
                // With no stored height the control is sized to the screen height less 40, e.g.
                // 1040 on a 1080-high screen.
                height = Screen.PrimaryScreen.Bounds.Height - 40;
            }
            control.Height = height;
            key.Close();
        }
        catch (Exception ex)
        {
            result = ex;
        }
        return result;
    }
    //
    public static bool GetWindowsStartUp()
    {
        // Reports whether the per-user Run key holds a value named after the app; any failure,
        // including a missing Run key, leaves the result false.
        bool result = false;
        try
        {
            string appName = GetAppName();
            RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            if (key != null)
            {
                object value = key.GetValue(appName);
                // Only the presence of the value counts, not whether its path matches the current
                // executable.
                result = value != null;
            }
            key.Close();
        }
        catch
        {
        }
        return result;
    }
    //
    public static Exception SetWindowsStartUp(bool autorun)
    {
        // Removes any existing autorun entry for the app and, when autorun is true, writes the
        // entry assembly's full path under the app name in the per-user Run key.
        Exception result = null;
        try
        {
            string appName = GetAppName();
            RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            try
            {
                // The loop matches value names case-insensitively against the app name, but the
                // deletion always targets the exact app-named value, which is removed at most once
                // because GetValue returns null afterwards.
                string[] valueNames = key.GetValueNames();
                foreach (string valueName in valueNames)
                {
                    if (valueName.ToLower().Contains(appName.ToLower()) && key.GetValue(appName) != null)
                    {
                        key.DeleteValue(appName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors in the removal or the write are passed to C_Exception.ShowException and
                // do not stop the other step; only failures outside both, such as in Close, are
                // returned.
                C_Exception.ShowException(ex);
            }
            //
            try
            {
                if (autorun)
                {
                    // The full path is stored, so moving the executable leaves the entry pointing
                    // at the old location.
                    key.SetValue(appName, Assembly.GetEntryAssembly().Location);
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
            result = ex;
        }
        return result;
    }
    //
    public static Exception SetValue(string valueName, object value)
    {
        Exception result = null;
        try
        {
            string appName = GetAppName();
            // Machine-wide settings live under HKLM, unlike SetUserValue's HKCU; creating this key
            // usually needs administrator rights, and a denied write comes back as the returned
            // exception.
            RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\" + _companyName + "\\" + appName + "\\Settings\\");
            key.SetValue(valueName, value);
        }
        catch (Exception ex)
        {
            result = ex;
        }
        return result;
    }
    //
    public static Exception SetUserValue(string valueName, object value)
    {
        Exception result = null;
        try
        {
            string appName = GetAppName();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\" + _companyName + "\\" + appName + "\\Settings\\"))
            {
                // A null value deletes the name instead of writing it; deleting a name that does
                // not exist throws, which is caught and returned.
                if (value != null)
                {
                    key.SetValue(valueName, value);
                }
                else
                {
                    key.DeleteValue(valueName);
                }
            }
        }
        catch (Exception ex)
        {
            result = ex;
        }
        return result;
    }
    //
    public static int GetIntegerValue(string valueName, int defaultValue)
    {
        // GetValue hands back defaultValue when the key or name is missing, and text that does not
        // parse as an int, such as "abc", yields 0 from TryParse rather than defaultValue.
        object value = GetValue(valueName, defaultValue);
        if (value != null)
        {
            int result = 0;
            int.TryParse(value.ToString(), out result);
            return result;
        }
        return defaultValue;
    }
    //
    public static bool GetBooleanValue(string valueName, bool defaultValue)
    {
        object value = GetValue(valueName, defaultValue);
        if (value != null)
        {
            // bool.Parse accepts only "True" or "False" in any case, so a stored 1 or 0 throws to
            // the caller.
            return bool.Parse(value.ToString());
        }
        return defaultValue;
    }
    //
    public static object GetValue(string valueName, object defaultValue)
    {
        object result = null;
        try
        {
            string appName = GetAppName();
            // Reads the same HKLM Settings key that SetValue writes; a missing key or name gives
            // defaultValue, and on failure the caught exception object itself is returned as the
            // value.
            RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\" + _companyName + "\\" + appName + "\\Settings\\");
            if (key != null)
            {
                result = key.GetValue(valueName, defaultValue);
            }
            else
            {
                result = defaultValue;
            }
        }
        catch (Exception ex)
        {
            result = ex;
        }
        return result;
    }
    //
    public static object GetUserValue(string valueName, object defaultValue)
    {
        object result = null;
        try
        {
            string appName = GetAppName();
            // Per-user counterpart of GetValue, reading the HKCU Settings key that SetUserValue
            // writes; the key is disposed through using.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\" + _companyName + "\\" + appName + "\\Settings\\"))
            {
                if (key != null)
                {
                    result = key.GetValue(valueName, defaultValue);
                }
                else
                {
                    result = defaultValue;
                }
            }
        }
        catch (Exception ex)
        {
            result = ex;
        }
        return result;
    }
    //
    public static string GetUserValueString(string valueName, string defaultValue)
    {
        string result = defaultValue;
        object value = GetUserValue(valueName, defaultValue);
        if (value != null)
        {
            // Any non-null object from GetUserValue is converted with ToString, so defaultValue is
            // kept only when the lookup returns null.
            result = value.ToString();
        }
        return result;
    }
    //
    public static string GetFieldValueString(DataRow row, string fieldName)
    {
        string result = null;
        try
        {
            // Null comes back when the column is missing or holds DBNull; other errors, such as a
            // null row, are swallowed and also give null.
            if (row.Table.Columns.Contains(fieldName) && row[fieldName] != DBNull.Value)
            {
                result = row[fieldName].ToString();
            }
        }
        catch
        {
        }
        return result;
    }
    //
    public static string GetFieldValueString(DataRowView row, string fieldName)
    {
        string result = null;
        try
        {
            // Column existence is checked on the underlying row's table, while the value is read
            // through the view's own indexer.
            if (row.Row.Table.Columns.Contains(fieldName) && row[fieldName] != DBNull.Value)
            {
                result = row[fieldName].ToString();
            }
        }
        catch
        {
        }
        return result;
    }
    //
    public static bool GetFieldValueBoolean(DataRowView row, string fieldName, bool defaultValue = false)
    {
        bool result = defaultValue;
        if (row != null && row.Row != null)
        {
            // Delegates to the DataRow overload; a null view or a view without a row keeps
            // defaultValue.
            result = GetFieldValueBoolean(row.Row, fieldName, defaultValue);
        }
        return result;
    }
    //
    public static bool GetFieldValueBoolean(DataRow row, string fieldName, bool defaultValue = false)
    {
        bool result = defaultValue;
        if (row != null && row.Table.Columns.Contains(fieldName) && row[fieldName] != DBNull.Value)
        {
            // Convert.ToBoolean takes bool cells directly and treats any non-zero number as true;
            // a string cell must read "True" or "False".
            result = Convert.ToBoolean(row[fieldName]);
        }
        return result;
    }
    //
    public static string GetFieldBlobString(DataRow row, string fieldName, Encoding encoding)
    {
        string result = null;
        if (row.Table.Columns.Contains(fieldName) && row[fieldName] != DBNull.Value)
        {
            // The cell is cast to byte[], so the column must hold binary data; the caller's
            // encoding decides how those bytes become text.
            result = encoding.GetString((byte[])row[fieldName]);
        }
        return result;
    }
    //
    public static int GetFieldValueInteger(DataRow row, string fieldName)
    {
        // Narrows the long result with a cast, so it shares GetFieldValueLong's 0 for missing,
        // DBNull or unparsable cells.
        return (int)GetFieldValueLong(row, fieldName);
    }
    //
    public static long GetFieldValueLong(DataRow row, string fieldName)
    {
        long result = 0L;
        if (row != null && row.Table.Columns.Contains(fieldName) && row[fieldName] != DBNull.Value)
        {
            // The cell's text is parsed rather than the value converted, so a decimal such as 12.5
            // fails and yields 0, as does a missing column or DBNull.
            long.TryParse(row[fieldName].ToString(), out result);
        }
        return result;
    }
    //
    public static object GetFieldValueEnum(DataRow row, string fieldName, object defaultValue)
    {
        // The enum type comes from defaultValue's runtime type, so defaultValue must be a non-null
        // boxed enum member; an empty cell falls back to its name, and parsing ignores case, e.g.
        // "trial" gives AppMode.Trial for an AppMode default.
        Type enumType = defaultValue.GetType();
        string text = GetFieldValueString(row, fieldName);
        if (string.IsNullOrEmpty(text))
        {
            text = defaultValue.ToString();
        }
        object result = Enum.Parse(enumType, text, true);
        return result;
    }
    //
    public static int StrToInt(string text, int defaultValue)
    {
        int result = defaultValue;
        // TryParse overwrites result with 0 on failure, hence the explicit return of defaultValue.
        if (int.TryParse(text, out result))
        {
            return result;
        }
        return defaultValue;
    }
    //
    public static string AddRemoveStatValue(string stat, string flag, bool value)
    {
        // Flags are kept as upper-cased text with a comma before and after each one, e.g. ",P,S,";
        // value true adds the flag once, false removes it, and matching ignores case because both
        // sides are upper-cased.
        if (!string.IsNullOrEmpty(stat))
        {
            if (flag != null)
            {
                flag = flag.ToUpper();
            }
            stat = stat.ToUpper();
            if (value)
            {
                // Adding relies on stat already ending in a comma: ",P," plus S gives ",P,S,"; a
                // flag already present leaves stat unchanged apart from upper-casing.
                if (!stat.Contains("," + flag + ","))
                {
                    stat = stat + flag + ",";
                }
            }
            else if (stat.Contains("," + flag + ","))
            {
                stat = stat.Replace("," + flag + ",", ",").TrimEnd(',');
                // After removal, e.g. ",P,S,X," minus S gives ",P,X" and then ",P,X,". Removing the
                // last flag leaves "" and gives null.
                if (!string.IsNullOrEmpty(stat))
                {
                    stat = stat + ",";
                }
                else
                {
                    stat = null;
                }
            }
        }
        else if (value)
        {
            // A stat that is empty gets just the flag, e.g. ",S,", when a flag is set. Clearing on
            // an empty stat returns it unchanged.
            stat = ("," + flag + ",").ToUpper();
        }
        return stat;
    }
    //
    public static void DeleteDirectory(string _tempPath)
    {
        try
        {
            if (Directory.Exists(_tempPath))
            {
                // The tree is deleted only when the path contains "temp\" after its first
                // character, matched case-sensitively, e.g. C:\data\temp\job1; other paths are
                // left alone and all errors are ignored.
                int tempIndex = _tempPath.IndexOf("temp\\");
                if (tempIndex > 0)
                {
                    // Files are deleted one by one with failures ignored before the recursive
                    // Directory.Delete; a file that could not be removed makes that final delete
                    // throw, which is ignored too.
                    string[] files = Directory.GetFiles(_tempPath, "*.*", SearchOption.AllDirectories);
                    foreach (string file in files)
                    {
                        try
                        {
                            File.Delete(file);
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
    //
    public class C_GridPosition
    {
        /// <summary>
        /// Snapshot taken at construction: the top displayed row index, the id-column values of
        /// that row and of the current row, and the sort column and direction, so LoadGridPosition
        /// can find the same rows again by id after the grid is refilled.
        /// </summary>
        private int _scrollIndex;
        private object _currentId;
        private object _scrollToId;
        private string _columnIdName;
        private DataGridView _dataGridView;
        private DataGridViewColumn _sortedColumn;
        private SortOrder _sortOrder;
        private int _defaultColumnIndex;
        //
        public C_GridPosition(DataGridView dataGridView, string columnIdName, int defaultColumnIndex)
        {
            _dataGridView = dataGridView;
            _columnIdName = columnIdName;
            _defaultColumnIndex = defaultColumnIndex;
            // FirstDisplayedScrollingRowIndex is -1 when no row is displayed, and then no scroll
            // id is recorded.
            _scrollIndex = dataGridView.FirstDisplayedScrollingRowIndex;
            if (_scrollIndex >= 0)
            {
                // The columnIdName column must exist, because the cell lookup here runs outside
                // any catch.
                _scrollToId = dataGridView.Rows[_scrollIndex].Cells[columnIdName].Value;
            }
            if (dataGridView.CurrentRow != null)
            {
                _currentId = dataGridView.CurrentRow.Cells[columnIdName].Value;
            }
            _sortedColumn = dataGridView.SortedColumn;
            _sortOrder = dataGridView.SortOrder;
        }
        //
        public DataGridViewRow LoadGridPosition(bool setCurrentCell)
        {
            DataGridViewRow result = null;
            if (_currentId != null)
            {
                try
                {
                    // The saved sort is re-applied first so the row order, and with it the scroll
                    // position, matches what the user saw; SortOrder.None re-sorts nothing.
                    if (_sortedColumn != null)
                    {
                        if (_sortOrder == SortOrder.Ascending)
                        {
                            _dataGridView.Sort(_sortedColumn, ListSortDirection.Ascending);
                        }
                        if (_sortOrder == SortOrder.Descending)
                        {
                            _dataGridView.Sort(_sortedColumn, ListSortDirection.Descending);
                        }
                    }
                    //
                    bool found = false;
                    // The scroll index is updated only for rows visited before the current row is
                    // found, because the loop breaks there; if the top row comes later, the index
                    // captured at construction is used.
                    foreach (DataGridViewRow row in _dataGridView.Rows)
                    {
                        // Ids are compared as values, so id cells of any type match, and the empty
                        // new row or a null scroll id matches nothing.
                        if (object.Equals(row.Cells[_columnIdName].Value, _scrollToId))
                        {
                            _scrollIndex = row.Index;
                        }
                        if (object.Equals(row.Cells[_columnIdName].Value, _currentId))
                        {
                            _dataGridView.FirstDisplayedScrollingRowIndex = _scrollIndex;
                            result = row;
                            if (setCurrentCell)
                            {
                                // The new current cell stays in the leftmost displayed column, or
                                // in defaultColumnIndex when no column is in view (-1).
                                int columnIndex = _dataGridView.FirstDisplayedScrollingColumnIndex;
                                if (columnIndex < 0)
                                {
                                    columnIndex = _defaultColumnIndex;
                                }
                                _dataGridView.CurrentCell = row.Cells[columnIndex];
                            }
                            found = true;
                            break;
                        }
                    }
                    //
                    if (!found)
                    {
                        // When the current id is no longer in the grid, the view scrolls to the
                        // remembered top row, with -1 raised to 0.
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
            // Returns the matched row, or null when no current id was saved, the id was not found
            // or an error was swallowed.
            return result;
        }
    }
    //
    public enum AppMode : int
    {
        Notifier = 0,
        Trial = 1,
        Basic = 2,
        Standard = 3,
        Manager = 4,
    }
}
