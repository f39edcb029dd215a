/*
 * Imports a delimited text file (CSV) or a table of a SQL Server database (a database of the
 * program's server, chosen in C_MsSqlTable) into the address lists or, when opened from the block
 * list, into the block list. The file is read with the delimiter chosen; the first line may hold
 * the column names. Each source column is paired with a target field (columns named like a field are
 * paired at once). Subscribers go through C_DataModulSubscriber.ImportSubscribers into the lists
 * checked; block-list entries (addresses, or domains outside the free edition) are inserted one by
 * one, existing ones skipped. ImportIsBusy is true while an import runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormImport : I_Form
    {
        /// <summary>
        /// Static, so one flag is shared by all instances. buttonImport_Click sets it and its
        /// finally block clears it, even when the import throws.
        /// </summary>
        private static bool _importIsBusy = false;
        /// <summary>
        /// The rows read, replaced on every Read or Browse. Rows read from a file have only string
        /// columns; rows read from a database table keep that table's column types.
        /// </summary>
        private DataTable _tableSource;
        /// <summary>
        /// Its rows match checkedListBoxSubscriberList item by item, by index. ImportSubscribers
        /// relies on that order to copy the check marks back.
        /// </summary>
        private DataTable _tableSubscriberList;
        /// <summary>
        /// Stays AddressList unless the form was opened from FormBlockList.
        /// </summary>
        private importTargetType _target = importTargetType.AddressList;

        public FormImport()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelButtons);
            // Same delimiter choices as the export form. Value is the string SplitLine receives
            // through SelectedValue.
            Dictionary<string, string> delimiters = new Dictionary<string, string>();
            delimiters.Add(Properties.Resources.DelimiterSemicolon, Properties.Resources.CharSemicolon);
            delimiters.Add(Properties.Resources.DelimiterComma, Properties.Resources.CharComma);
            delimiters.Add(Properties.Resources.DelimiterTab, Properties.Resources.CharTab);
            delimiters.Add(Properties.Resources.DelimiterSpace, Properties.Resources.CharSpace);
            comboBoxDelimiter.DataSource = new BindingSource(delimiters, null);
            comboBoxDelimiter.DisplayMember = "Key";
            comboBoxDelimiter.ValueMember = "Value";
        }

        /// <summary>
        /// True while an import is being written.
        /// </summary>
        public static bool ImportIsBusy
        {
            get { return _importIsBusy; }
        }

        private void FormImport_ShowFormFirst(I_Form form)
        {
            // The parent decides the target, before the field list below is built.
            if (ParentI_Form is FormBlockList)
            {
                _target = importTargetType.BlockList;
            }
            List<string> fields = new List<string>();
            // The empty first entry is the "no field" choice. Mapping skips rows that keep it, and
            // ShowSource uses it as its default.
            fields.Add("");
            if (_target == importTargetType.BlockList)
            {
                fields.Add("Block_Address");
                checkedListBoxSubscriberList.Visible = labelSubscriberList.Visible = false;
            }
            else
            {
                // Here the "Subs_" prefix test is case-sensitive.
                foreach (DataColumn column in C_DataModulSubscriber.CreateSubscriberDataTable(false).Columns)
                {
                    if (column.ColumnName.StartsWith("Subs_") && column.ColumnName != "Subs_ID" && column.ColumnName != "Subs_GUID" && column.ColumnName != "Subs_Import_GUID")
                    {
                        fields.Add(column.ColumnName);
                    }
                }
                try
                {
                    _tableSubscriberList = new DataTable("Table_SubscriberList");
                    C_DataModulSubscriber.SubscribeListForImportFill(_tableSubscriberList);
                    Guid currentList = Guid.Empty;
                    if (ParentI_Form is FormAddress)
                    {
                        currentList = ((FormAddress)ParentI_Form).selectedSubscriberListGuid;
                    }
                    foreach (DataRow row in _tableSubscriberList.Rows)
                    {
                        // Adding in row order keeps item i matched to row i. The list the address
                        // form has selected is checked at the start.
                        checkedListBoxSubscriberList.Items.Add(Global_FunLib.GetFieldValueString(row, "SubsL_Name"), Global_FunLib.GuidFromObject(row["SubsL_GUID"]) == currentList);
                    }
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
            }
            // Set last; ShowSource reads this list back by casting DataSource to List<string>.
            ColumnField.DataSource = fields;
        }

        /// <summary>
        /// Splits one line at the delimiter; a value in double quotes may hold the delimiter and
        /// doubled quotes.
        /// </summary>
        public static List<string> SplitLine(string line, string delimiter)
        {
            // Example with ";": a;"b;""c""";d gives a, b;"c" and d. The delimiter inside the
            // quotes is kept, and each doubled quote becomes one.
            List<string> values = new List<string>();
            StringBuilder value = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                // Inside quotes a doubled quote appends one quote and skips the second. A single
                // quote ends quoting, and any text after it is appended unquoted.
                if (quoted)
                {
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        value.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        value.Append(c);
                    }
                }
                else if (c == '"' && value.Length == 0)
                {
                    quoted = true;
                }
                else if (string.CompareOrdinal(line, i, delimiter, 0, delimiter.Length) == 0)
                {
                    // Each value is trimmed, spaces inside quotes at its ends included.
                    values.Add(value.ToString().Trim());
                    value.Length = 0;
                    i += delimiter.Length - 1;
                }
                else
                {
                    value.Append(c);
                }
            }
            // The last value is added even when empty, so a line ending in a delimiter gives one
            // more, empty value. A quote left open takes the rest of the line, since each line is
            // split on its own.
            values.Add(value.ToString().Trim());
            return values;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "CSV (*.csv)|*.csv|Text (*.txt)|*.txt|*.*|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxFile.Text = dialog.FileName;
                    // Choosing a file reads it at once, with the delimiter and header setting
                    // current at that moment.
                    LoadFile();
                }
            }
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            // The source comes from the radio buttons. Read uses the picker's selection or the
            // file box, whichever is active.
            if (radioButtonDatabase.Checked)
            {
                LoadTable();
            }
            else
            {
                LoadFile();
            }
        }

        /// <summary>
        /// The database source shows the picker in place of the file fields; its databases are
        /// read when it is first shown.
        /// </summary>
        private void radioButtonDatabase_CheckedChanged(object sender, EventArgs e)
        {
            bool database = radioButtonDatabase.Checked;
            // Only the file controls are hidden; the Read button serves both sources.
            labelFile.Visible = textBoxFile.Visible = buttonBrowse.Visible = labelDelimiter.Visible = comboBoxDelimiter.Visible = checkBoxHeader.Visible = !database;
            c_MsSqlTable.Visible = database;
            // Assigned only while still null, so only the first switch to the database source sets
            // it.
            if (database && c_MsSqlTable.ConnectionString == null)
            {
                c_MsSqlTable.ConnectionString = C_Data.ConnectionString;
            }
        }

        /// <summary>
        /// Reads the table chosen in the picker into the preview and offers its columns for pairing.
        /// </summary>
        private void LoadTable()
        {
            // Both a database and a table must be chosen before anything is read.
            if (c_MsSqlTable.comboBoxDatabase.SelectedItem == null || c_MsSqlTable.comboBoxTableName.SelectedItem == null)
            {
                I_MessageBox.Show(Properties.Resources.Import_SelectSourceTable, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                _tableSource = new DataTable("Table_Source");
                // Connects with the program's own connection string, then moves to the chosen
                // database on the same server.
                using (SqlConnection connection = new SqlConnection(C_Data.ConnectionString))
                {
                    connection.Open();
                    connection.ChangeDatabase(c_MsSqlTable.comboBoxDatabase.SelectedItem.ToString());
                    string table = c_MsSqlTable.comboBoxTableName.SelectedItem.ToString();
                    // The name is bracketed with any ] doubled, so a]b becomes [a]]b].
                    new SqlDataAdapter("SELECT * FROM [" + table.Replace("]", "]]") + "]", connection).Fill(_tableSource);
                }
                ShowSource();
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Reads the file into the preview and offers its columns for pairing.
        /// </summary>
        private void LoadFile()
        {
            if (string.IsNullOrEmpty(textBoxFile.Text))
            {
                I_MessageBox.Show(Properties.Resources.Import_FileNameIsEmpty, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                string delimiter = (string)comboBoxDelimiter.SelectedValue;
                _tableSource = new DataTable("Table_Source");
                // Lines holding only whitespace are skipped everywhere, including before the
                // header.
                foreach (string line in File.ReadAllLines(textBoxFile.Text, Encoding.UTF8))
                {
                    if (line.Trim().Length == 0)
                    {
                        continue;
                    }
                    List<string> values = SplitLine(line, delimiter);
                    // The first non-blank line fixes the column count.
                    if (_tableSource.Columns.Count == 0)
                    {
                        for (int i = 0; i < values.Count; i++)
                        {
                            // A header value names its column only if it is non-empty and not yet
                            // used. Otherwise the name is "Column" plus the 1-based position. The
                            // header Email;;Email gives Email, Column2, Column3.
                            string name = checkBoxHeader.Checked && values[i].Length > 0 && !_tableSource.Columns.Contains(values[i]) ? values[i] : "Column" + (i + 1);
                            _tableSource.Columns.Add(name, typeof(string));
                        }
                        // With a header, the first line only names columns; without one, it is
                        // also the first data row.
                        if (checkBoxHeader.Checked)
                        {
                            continue;
                        }
                    }
                    DataRow row = _tableSource.NewRow();
                    // Values beyond the column count are dropped, and missing ones stay DBNull.
                    for (int i = 0; i < values.Count && i < _tableSource.Columns.Count; i++)
                    {
                        row[i] = values[i];
                    }
                    _tableSource.Rows.Add(row);
                }
                ShowSource();
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Shows the rows read and pairs each source column with the field of its name.
        /// </summary>
        private void ShowSource()
        {
            // An empty source only warns; the columns are still shown for pairing, and
            // buttonImport_Click refuses to import.
            if (_tableSource.Rows.Count == 0)
            {
                I_MessageBox.Show(Properties.Resources.Import_FileDoesntContainsData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            dataGridViewPreview.DataSource = _tableSource;

            List<string> fields = (List<string>)ColumnField.DataSource;
            dataGridViewMapping.Rows.Clear();
            foreach (DataColumn column in _tableSource.Columns)
            {
                string field = "";
                foreach (string candidate in fields)
                {
                    // A field matches a column by its whole name, or by the part after its first
                    // underscore, ignoring case. "email" matches Subs_Email; a name without "_"
                    // compares whole, since IndexOf gives -1. The loop does not stop, so the last
                    // match wins.
                    if (candidate.Length > 0 && (string.Equals(candidate, column.ColumnName, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(candidate.Substring(candidate.IndexOf('_') + 1), column.ColumnName, StringComparison.OrdinalIgnoreCase)))
                    {
                        field = candidate;
                    }
                }
                // A column of e-mail addresses goes to the address field when none is named.
                if (field == "" && _tableSource.Rows.Count > 0 && I_Functions.isEmailAddress(Global_FunLib.GetFieldValueString(_tableSource.Rows[0], column.ColumnName)))
                {
                    // Only the first row's value is tested.
                    field = _target == importTargetType.BlockList ? "Block_Address" : "Subs_Email";
                }
                // Several columns may get the same field here; Mapping keeps only the first of
                // them.
                dataGridViewMapping.Rows.Add(column.ColumnName, field);
            }
        }

        /// <summary>
        /// Source column → target field, for the pairs made.
        /// </summary>
        private Dictionary<string, string> Mapping()
        {
            // EndEdit commits a combo cell still being edited, so a choice not yet left still
            // counts.
            Dictionary<string, string> mapping = new Dictionary<string, string>();
            dataGridViewMapping.EndEdit();
            foreach (DataGridViewRow row in dataGridViewMapping.Rows)
            {
                string field = row.Cells[ColumnField.Index].Value as string;
                // Rows left on "" are skipped, and a field already taken is ignored. If columns A
                // and B both pick Subs_Email, only A is imported to it.
                if (!string.IsNullOrEmpty(field) && !mapping.ContainsValue(field))
                {
                    mapping.Add((string)row.Cells[ColumnSource.Index].Value, field);
                }
            }
            return mapping;
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            if (_tableSource == null || _tableSource.Rows.Count == 0)
            {
                I_MessageBox.Show(Properties.Resources.Import_FileDoesntContainsData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Dictionary<string, string> mapping = Mapping();
            string addressField = _target == importTargetType.BlockList ? "Block_Address" : "Subs_Email";
            // The address field must be paired: Block_Address for the block list, Subs_Email
            // otherwise.
            if (!mapping.ContainsValue(addressField))
            {
                I_MessageBox.Show(Properties.Resources.Import_YouMustCreatePairsOfFields, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // At least one address list must be checked.
            if (_target == importTargetType.AddressList && checkedListBoxSubscriberList.CheckedItems.Count == 0)
            {
                I_MessageBox.Show(Properties.Resources.Import_YouMustChooseSubsList, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            _importIsBusy = true;
            Cursor = Cursors.WaitCursor;
            int errors = 0;
            try
            {
                if (_target == importTargetType.BlockList)
                {
                    errors = ImportBlockList(mapping);
                }
                else
                {
                    errors = ImportSubscribers(mapping);
                }
            }
            catch (Exception ex)
            {
                // An exception thrown out of an import adds one error. The completion message
                // still follows, with the warning text.
                errors++;
                C_Exception.ShowException(ex);
            }
            finally
            {
                _importIsBusy = false;
                Cursor = Cursors.Default;
            }
            I_MessageBox.Show(errors == 0 ? Properties.Resources.Import_IsCompleted : Properties.Resources.Import_IsCompleted_Errors, "",
                MessageBoxButtons.OK, errors == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            // The form closes after every import, with or without errors.
            I_FormUtils.CloseForm(this);
        }

        /// <summary>
        /// Returns the count of rows not imported.
        /// </summary>
        private int ImportSubscribers(Dictionary<string, string> mapping)
        {
            int errors = 0;
            for (int i = 0; i < _tableSubscriberList.Rows.Count; i++)
            {
                // Copies each check mark to the list row at the same index. That is how the chosen
                // lists reach ImportSubscribers below.
                _tableSubscriberList.Rows[i]["SubsL_Select"] = checkedListBoxSubscriberList.GetItemChecked(i);
            }
            // One GUID marks every row of this run, written in "N" form: 32 hex digits, no
            // hyphens.
            string importGuid = Guid.NewGuid().ToString("N");
            DataTable tableSubscribers = C_DataModulSubscriber.CreateSubscriberDataTable();
            foreach (DataRow sourceRow in _tableSource.Rows)
            {
                try
                {
                    DataRow row = tableSubscribers.NewRow();
                    foreach (KeyValuePair<string, string> pair in mapping)
                    {
                        string value = Global_FunLib.GetFieldValueString(sourceRow, pair.Key);
                        // Empty source values leave the column unset.
                        if (!string.IsNullOrEmpty(value))
                        {
                            DataColumn column = tableSubscribers.Columns[pair.Value];
                            // Non-string columns are converted with Convert.ChangeType in the
                            // current culture. "12" becomes 12, but "abc" throws, and the catch
                            // below counts the row.
                            row[column] = column.DataType == typeof(string) ? (object)value : Convert.ChangeType(value, column.DataType);
                        }
                    }
                    // Rows without a valid address after pairing are counted and never added.
                    if (!I_Functions.isEmailAddress(Global_FunLib.GetFieldValueString(row, "Subs_Email")))
                    {
                        errors++;
                        continue;
                    }
                    // These values are set after the pairing, so they replace anything the mapping
                    // wrote to these columns.
                    row["Subs_GUID"] = Guid.NewGuid().ToString("N");
                    row["Subs_Import_GUID"] = importGuid;
                    row["Subs_DateAdded"] = DateTime.Now;
                    row["Subs_ReturnCount"] = 0;
                    tableSubscribers.Rows.Add(row);
                }
                catch
                {
                    errors++;
                }
            }
            List<Exception> exceptions = new List<Exception>();
            // Per-row failures come back in exceptions rather than as a throw. Their count is
            // added to the result.
            Program.FormMain.DataModulSubscriber.ImportSubscribers(Program.DataModul.DbConnection, _tableSubscriberList, tableSubscribers, true, ref exceptions);
            Program.FormMain.DataModulSubscriber.DeleteLostSubscriberBind(Program.DataModul.DbConnection);
            return errors + exceptions.Count;
        }

        /// <summary>
        /// Returns the count of entries not imported (invalid or already blocked).
        /// </summary>
        private int ImportBlockList(Dictionary<string, string> mapping)
        {
            int errors = 0;
            string sourceColumn = null;
            foreach (KeyValuePair<string, string> pair in mapping)
            {
                // Keeps the last pair's source column. Block_Address is the only field on offer,
                // and Mapping drops repeated targets. buttonImport_Click ensured it is paired, so
                // there is exactly one pair.
                sourceColumn = pair.Key;
            }
            DbConnection connection = Program.DataModul.DbConnection;
            foreach (DataRow sourceRow in _tableSource.Rows)
            {
                // A missing value becomes "" and fails the check below.
                string address = (Global_FunLib.GetFieldValueString(sourceRow, sourceColumn) ?? "").Trim();
                byte addressType = I_Functions.ValidateBlockAddress(address, false);
                // 0 rejects the entry. Type 2 is stored below with Block_Domain true, and is
                // rejected in the free edition.
                if (addressType == 0 || (addressType == 2 && C_Data.ApplicationType == C_Data.ApplicationTypeEnum.Free))
                {
                    errors++;
                    continue;
                }
                try
                {
                    // One parameterised INSERT per entry, so a failing row does not stop the rest.
                    DbCommand command = C_DataModul.CreateDbCommand("INSERT INTO Table_BlockList (Block_GUID, Block_Address, Block_Domain) VALUES (@Block_GUID, @Block_Address, @Block_Domain)", connection);
                    command.Parameters.Add(C_DataModul.CreateDbParameter(connection, "Block_GUID", Guid.NewGuid().ToString("N")));
                    command.Parameters.Add(C_DataModul.CreateDbParameter(connection, "Block_Address", address));
                    command.Parameters.Add(C_DataModul.CreateDbParameter(connection, "Block_Domain", addressType == 2));
                    command.ExecuteNonQuery();
                }
                catch
                {
                    // Already in the block list (unique address).
                    errors++;
                }
            }
            return errors;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without importing; whatever was read is discarded with the form.
            I_FormUtils.CloseForm(this);
        }
    }
}
