/*
 * Modal dialog that collects an image address, alternative text and an alignment. The caller shows
 * it and reads ImageLink, ImageText and ImageAlign when it returns OK. The properties read and
 * write the controls directly, so values set before showing appear as defaults. Alignment starts
 * at Left.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HtmlEditorClassLibrary
{
    /// <summary>
    /// Asks for an image: its address, its alternative text and its alignment.
    /// </summary>
    public class EnterImageForm : Form
    {
        public TextBox textBoxImageLink;
        public TextBox textBoxImageText;
        public ComboBox comboBoxImageAlign;
        public Button buttonOK;
        public Button buttonCancel;

        public string ImageLink
        {
            get { return textBoxImageLink.Text; }
            set { textBoxImageLink.Text = value; }
        }

        public string ImageText
        {
            get { return textBoxImageText.Text; }
            set { textBoxImageText.Text = value; }
        }

        public C_HtmlEditor.ImageAlignOption ImageAlign
        {
            // The list holds only ImageAlignOption values, so the selected item is one of them and
            // the cast unboxes it.
            get { return (C_HtmlEditor.ImageAlignOption)comboBoxImageAlign.SelectedItem; }
            set { comboBoxImageAlign.SelectedItem = value; }
        }

        public EnterImageForm()
        {
            Text = "Insert image";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(420, 145);

            Label labelLink = new Label { Text = "Image address:", Location = new Point(10, 13), AutoSize = true };
            textBoxImageLink = new TextBox { Location = new Point(110, 10), Size = new Size(300, 23), TabIndex = 0 };
            Label labelText = new Label { Text = "Alternative text:", Location = new Point(10, 43), AutoSize = true };
            textBoxImageText = new TextBox { Location = new Point(110, 40), Size = new Size(300, 23), TabIndex = 1 };
            Label labelAlign = new Label { Text = "Alignment:", Location = new Point(10, 73), AutoSize = true };
            comboBoxImageAlign = new ComboBox { Location = new Point(110, 70), Size = new Size(150, 23), DropDownStyle = ComboBoxStyle.DropDownList, TabIndex = 2 };
            // Adds one entry per member of the enum, in the order Enum.GetValues returns them. The
            // combo box shows each by its name.
            foreach (C_HtmlEditor.ImageAlignOption option in Enum.GetValues(typeof(C_HtmlEditor.ImageAlignOption)))
            {
                comboBoxImageAlign.Items.Add(option);
            }
            // Preselects Left so the dialog opens with an alignment already chosen.
            comboBoxImageAlign.SelectedItem = C_HtmlEditor.ImageAlignOption.Left;
            // A button with a DialogResult closes a modal form with that result, so no click
            // handlers are needed.
            buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(234, 110), Size = new Size(85, 25), TabIndex = 3 };
            buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(325, 110), Size = new Size(85, 25), TabIndex = 4 };
            // Enter acts as OK and Escape as Cancel.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            Controls.AddRange(new Control[] { labelLink, textBoxImageLink, labelText, textBoxImageText, labelAlign, comboBoxImageAlign, buttonOK, buttonCancel });
        }
    }
}
