/*
 * Find / replace window of the campaign editor for the text box it names (HTML source or plain
 * text, FormCampaignEdit.SearchedTextBox). ShowSearch shows only the find part, ShowReplace also
 * the replace part. Finding goes on from the caret and wraps round to the start once.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormSearchReplace : I_Form
    {
        private TextBox _searchedTextBox;

        public FormSearchReplace()
        {
            InitializeComponent();
        }

        public TextBox SearchedTextBox
        {
            get { return _searchedTextBox; }
            set
            {
                _searchedTextBox = value;
                bool enabled = (_searchedTextBox != null);
                buttonFindNext.Enabled = enabled;
                buttonReplace.Enabled = enabled;
                buttonReplaceAll.Enabled = enabled;
            }
        }

        public void ShowSearch(IWin32Window owner)
        {
            ShowPart(owner, false);
        }

        public void ShowReplace(IWin32Window owner)
        {
            ShowPart(owner, true);
        }

        private void ShowPart(IWin32Window owner, bool replace)
        {
            labelReplace.Visible = replace;
            textBoxReplace.Visible = replace;
            buttonReplace.Visible = replace;
            buttonReplaceAll.Visible = replace;
            this.Text = replace ? "Replace" : "Find";
            labelResult.Text = "";
            if (_searchedTextBox != null && _searchedTextBox.SelectionLength > 0)
            {
                textBoxFind.Text = _searchedTextBox.SelectedText;
            }
            if (!this.Visible)
            {
                // An embedded screen cannot own a window, so its main window does.
                Control ownerControl = owner as Control;
                Form ownerForm = (ownerControl == null) ? null : ownerControl.TopLevelControl as Form;
                this.Show(ownerForm);
            }
            this.Activate();
            textBoxFind.Focus();
        }

        private StringComparison Comparison
        {
            get { return checkBoxMatchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase; }
        }

        /// <summary>
        /// Selects the next occurrence after the selection, wrapping round once. False when the
        /// text does not occur.
        /// </summary>
        private bool FindNext()
        {
            labelResult.Text = "";
            string find = textBoxFind.Text;
            if (_searchedTextBox == null || find.Length == 0)
            {
                return false;
            }
            string text = _searchedTextBox.Text;
            int start = Math.Min(_searchedTextBox.SelectionStart + _searchedTextBox.SelectionLength, text.Length);
            int index = text.IndexOf(find, start, Comparison);
            if (index < 0)
            {
                index = text.IndexOf(find, 0, Comparison);
            }
            if (index < 0)
            {
                labelResult.Text = "Text not found.";
                return false;
            }
            _searchedTextBox.Select(index, find.Length);
            _searchedTextBox.ScrollToCaret();
            return true;
        }

        private void buttonFindNext_Click(object sender, EventArgs e)
        {
            FindNext();
        }

        private void buttonReplace_Click(object sender, EventArgs e)
        {
            if (_searchedTextBox == null || textBoxFind.Text.Length == 0)
            {
                return;
            }
            // The selection is replaced only when it is the searched text; then the next one is
            // selected.
            if (string.Equals(_searchedTextBox.SelectedText, textBoxFind.Text, Comparison))
            {
                _searchedTextBox.SelectedText = textBoxReplace.Text;
            }
            FindNext();
        }

        private void buttonReplaceAll_Click(object sender, EventArgs e)
        {
            string find = textBoxFind.Text;
            if (_searchedTextBox == null || find.Length == 0)
            {
                return;
            }
            string text = _searchedTextBox.Text;
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            int count = 0;
            int position = 0;
            int index;
            while ((index = text.IndexOf(find, position, Comparison)) >= 0)
            {
                result.Append(text, position, index - position).Append(textBoxReplace.Text);
                position = index + find.Length;
                count++;
            }
            result.Append(text, position, text.Length - position);
            if (count > 0)
            {
                _searchedTextBox.Text = result.ToString();
            }
            labelResult.Text = string.Format("Replaced: {0}", count);
        }

        private void FormSearchReplace_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The editor keeps this window, so closing only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Visible = false;
            }
        }
    }
}
