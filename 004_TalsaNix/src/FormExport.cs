/*
 * Exports the subscribers the address screen shows (its list, view and filter) into a text file:
 * the fields chosen, separated by the delimiter chosen, optionally with the field names as the
 * first line. Values holding the delimiter, a quote or a line break are quoted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormExport : I_Form
    {
        /// <summary>
        /// Filled only in FormExport_ShowFormFirst. It stays null if reading the subscribers
        /// failed, and then buttonExport_Click does nothing.
        /// </summary>
        private DataTable _tableSubscribers;

        public FormExport()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelCenter);
            // Maps each display name (Key) to its delimiter string (Value). Dictionary.Add throws
            // on a repeated key, so the four resource names must differ. The combo box shows Key,
            // and its SelectedValue, which ExportText receives, is Value.
            Dictionary<string, string> delimiters = new Dictionary<string, string>();
            delimiters.Add(Properties.Resources.DelimiterSemicolon, Properties.Resources.CharSemicolon);
            delimiters.Add(Properties.Resources.DelimiterComma, Properties.Resources.CharComma);
            delimiters.Add(Properties.Resources.DelimiterTab, Properties.Resources.CharTab);
            delimiters.Add(Properties.Resources.DelimiterSpace, Properties.Resources.CharSpace);
            comboBoxDelimiter.DataSource = new BindingSource(delimiters, null);
            comboBoxDelimiter.DisplayMember = "Key";
            comboBoxDelimiter.ValueMember = "Value";
        }

        private void FormExport_ShowFormFirst(I_Form form)
        {
            try
            {
                // Reads through the address form that opened this one. Any other parent makes the
                // cast throw, and the catch below shows the error, leaving the table null.
                FormAddress formAddress = (FormAddress)ParentI_Form;
                // Passes 0 and Int32.MaxValue with "*", and the address form's filter only while
                // Filtered is set. The export therefore holds the same list, list type and filter
                // as that screen.
                _tableSubscribers = Program.FormMain.DataModulSubscriber.GetSubscribers(Program.DataModul.DbConnection, formAddress.selectedSubscriberListGuid,
                    formAddress.StateAddressListType, 0, Int32.MaxValue, "*", formAddress.Filtered ? formAddress.Filter : null);
                labelCountValue.Text = _tableSubscribers.Rows.Count.ToString();
                checkedListBoxFields.Items.Clear();
                foreach (DataColumn column in _tableSubscribers.Columns)
                {
                    // Offers every column starting with "Subs_" (case-insensitive) except the
                    // three identifier columns. Those exclusions compare case-sensitively.
                    if (column.ColumnName.StartsWith("Subs_", StringComparison.OrdinalIgnoreCase) && column.ColumnName != "Subs_ID" && column.ColumnName != "Subs_GUID" && column.ColumnName != "Subs_Import_GUID")
                    {
                        // Only Subs_Email is checked at first, so a plain export gives one address
                        // per line.
                        checkedListBoxFields.Items.Add(column.ColumnName, column.ColumnName == "Subs_Email");
                    }
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Quotes only when needed and doubles inner quotes. With ";" as the delimiter, a;b becomes
        /// "a;b" and say "hi" becomes "say ""hi""". An empty value stays empty.
        /// </summary>
        private static string Quote(string value, string delimiter)
        {
            if (value.Contains(delimiter) || value.Contains("\"") || value.Contains("\n") || value.Contains("\r"))
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }

        /// <summary>
        /// The text of the export: one line per subscriber.
        /// </summary>
        private string ExportText(List<string> fields, string delimiter)
        {
            StringBuilder text = new StringBuilder();
            if (checkBoxHeader.Checked)
            {
                // The header joins the raw field names without Quote.
                text.AppendLine(string.Join(delimiter, fields.ToArray()));
            }
            foreach (DataRow row in _tableSubscribers.Rows)
            {
                List<string> values = new List<string>();
                foreach (string field in fields)
                {
                    // A null field value is written as an empty value, so every line has as many
                    // delimiters as the header.
                    values.Add(Quote(Global_FunLib.GetFieldValueString(row, field) ?? "", delimiter));
                }
                text.AppendLine(string.Join(delimiter, values.ToArray()));
            }
            return text.ToString();
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            // Returns silently when loading failed or no field is checked.
            if (_tableSubscribers == null || checkedListBoxFields.CheckedItems.Count == 0)
            {
                return;
            }
            List<string> fields = new List<string>();
            // CheckedItems follows list order, so the columns come in list order, not in the order
            // they were checked.
            foreach (object item in checkedListBoxFields.CheckedItems)
            {
                fields.Add(item.ToString());
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "CSV (*.csv)|*.csv|Text (*.txt)|*.txt|*.*|*.*";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    // File.WriteAllText with Encoding.UTF8 writes a byte order mark before the
                    // text.
                    File.WriteAllText(dialog.FileName, ExportText(fields, (string)comboBoxDelimiter.SelectedValue), Encoding.UTF8);
                    I_MessageBox.Show(Properties.Resources.SuccessfullyCompleted, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The form closes only after a successful write; after an error it stays open
                    // for another try.
                    I_FormUtils.CloseForm(this);
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            I_FormUtils.CloseForm(this);
        }

        private void FormExport_Resize(object sender, EventArgs e)
        {
            // Re-centres the panel horizontally on every resize.
            I_FormUtils.PanelHorizontalCenter(this, panelCenter);
        }
    }
}
