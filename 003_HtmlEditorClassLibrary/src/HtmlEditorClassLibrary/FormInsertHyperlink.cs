/*
 * Modal dialog with one text box for a link address. OK and Cancel close it with their
 * DialogResult, and HyperLink reads or presets the text box.
 */
using System.Drawing;
using System.Windows.Forms;

namespace HtmlEditorClassLibrary
{
    /// <summary>
    /// Asks for the address of a link; HyperLink holds what was entered, buttonClose confirms.
    /// </summary>
    public class FormInsertHyperlink : Form
    {
        public TextBox textBoxHyperLink;
        public Button buttonClose;
        public Button buttonCancel;

        public string HyperLink
        {
            get { return textBoxHyperLink.Text; }
            set { textBoxHyperLink.Text = value; }
        }

        public FormInsertHyperlink()
        {
            Text = "Insert link";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(420, 85);

            Label labelHyperLink = new Label { Text = "Address (URL):", Location = new Point(10, 13), AutoSize = true };
            textBoxHyperLink = new TextBox { Location = new Point(110, 10), Size = new Size(300, 23), TabIndex = 0 };
            // DialogResult.OK on buttonClose is what the caller checks before reading HyperLink.
            buttonClose = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(234, 50), Size = new Size(85, 25), TabIndex = 1 };
            buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(325, 50), Size = new Size(85, 25), TabIndex = 2 };
            // Enter confirms and Escape cancels.
            AcceptButton = buttonClose;
            CancelButton = buttonCancel;

            Controls.AddRange(new Control[] { labelHyperLink, textBoxHyperLink, buttonClose, buttonCancel });
        }
    }
}
