/*
 * Modal dialog asking for the row and column counts of a new table, each from 1 to 100 and
 * starting at 2. OK or Cancel close it with their DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;

namespace HtmlEditorClassLibrary
{
    /// <summary>
    /// Asks for the size of a new table; the caller reads numericUpDownRows and numericUpDownColums
    /// after buttonClose (OK).
    /// </summary>
    public class FormInsertTable : Form
    {
        public NumericUpDown numericUpDownRows;
        public NumericUpDown numericUpDownColums;
        public Button buttonClose;
        public Button buttonCancel;

        public FormInsertTable()
        {
            Text = "Insert table";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(250, 115);

            Label labelRows = new Label { Text = "Rows:", Location = new Point(10, 13), AutoSize = true };
            // Value is a decimal the control keeps between Minimum and Maximum. The caller
            // therefore gets 1 to 100 and converts it to an integer itself.
            numericUpDownRows = new NumericUpDown { Location = new Point(90, 10), Size = new Size(70, 23), Minimum = 1, Maximum = 100, Value = 2, TabIndex = 0 };
            Label labelColumns = new Label { Text = "Columns:", Location = new Point(10, 43), AutoSize = true };
            numericUpDownColums = new NumericUpDown { Location = new Point(90, 40), Size = new Size(70, 23), Minimum = 1, Maximum = 100, Value = 2, TabIndex = 1 };
            // OK closes with DialogResult.OK. Enter presses it and Escape presses Cancel.
            buttonClose = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(64, 80), Size = new Size(85, 25), TabIndex = 2 };
            buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(155, 80), Size = new Size(85, 25), TabIndex = 3 };
            AcceptButton = buttonClose;
            CancelButton = buttonCancel;

            Controls.AddRange(new Control[] { labelRows, numericUpDownRows, labelColumns, numericUpDownColums, buttonClose, buttonCancel });
        }
    }
}
