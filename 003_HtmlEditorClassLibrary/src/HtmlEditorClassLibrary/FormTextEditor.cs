/*
 * Dialog for editing HTML source as plain text: a monospaced, unwrapped text box fills the window
 * above a bottom bar of OK and Cancel, whose DialogResult values close the form when it is shown
 * with ShowDialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace HtmlEditorClassLibrary
{
    /// <summary>
    /// Source editor of the HTML editor: the caller fills textBoxSource and reads it back after OK.
    /// </summary>
    public class FormTextEditor : Form
    {
        public TextBox textBoxSource;
        public Button buttonOK;
        public Button buttonCancel;

        public FormTextEditor()
        {
            Text = "HTML source";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(700, 500);

            // AcceptsReturn and AcceptsTab keep Enter and Tab inside the text, so Enter in the box
            // adds a line rather than pressing OK.
            textBoxSource = new TextBox
            {
                Multiline = true,
                AcceptsReturn = true,
                AcceptsTab = true,
                ScrollBars = ScrollBars.Both,
                WordWrap = false,
                Font = new Font(FontFamily.GenericMonospace, 9F),
                Dock = DockStyle.Fill,
                TabIndex = 0,
            };
            FlowLayoutPanel panelButtons = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                FlowDirection = FlowDirection.RightToLeft,
                AutoSize = true,
                Padding = new Padding(5),
            };
            buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(85, 25), TabIndex = 2 };
            buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(85, 25), TabIndex = 1 };
            // Right-to-left flow puts the first control added at the right edge, so Cancel sits
            // rightmost with OK to its left.
            panelButtons.Controls.AddRange(new Control[] { buttonCancel, buttonOK });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            // The fill text box is added before the bottom panel so the panel docks first and the
            // text box takes only the space left above it.
            Controls.Add(textBoxSource);
            Controls.Add(panelButtons);
        }
    }
}
