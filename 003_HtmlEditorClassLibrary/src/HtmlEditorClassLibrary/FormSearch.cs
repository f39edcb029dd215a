/*
 * Collects search text, options and an optional replacement, and raises OnSearch with a new
 * SearchArg on each Find next or Replace click. The handler searches the document and sets Found.
 * The form reads Found right after the event returns, to show or clear the "not found" message.
 * Options travel as bit flags in Mode and as the Forward direction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HtmlEditorClassLibrary
{
    /// <summary>
    /// Modeless find/replace window of the editor. Each Find or Replace click raises OnSearch with
    /// what was entered; the editor searches its document and reports back through SearchArg.Found.
    /// </summary>
    public class FormSearch : Form
    {
        /// <summary>
        /// findText flags of an MSHTML text range.
        /// </summary>
        private const int FIND_WHOLE_WORD = 2;
        /// <summary>
        /// The flags are combined with OR, so checking both options gives 2 | 4 = 6.
        /// </summary>
        private const int FIND_MATCH_CASE = 4;

        public class SearchArg : EventArgs
        {
            public string SearchText { get; set; }
            /// <summary>
            /// Bit flags built from FIND_WHOLE_WORD and FIND_MATCH_CASE; 0 means neither.
            /// </summary>
            public int Mode { get; set; }
            public bool Forward { get; set; }
            /// <summary>
            /// Null for a plain search; the text that replaces the match otherwise.
            /// </summary>
            public string ReplaceText { get; set; }
            /// <summary>
            /// Set by the OnSearch handler, and false until a handler reports a match.
            /// </summary>
            public bool Found { get; set; }
        }

        public event EventHandler<SearchArg> OnSearch;

        public TextBox textBoxFind;
        public TextBox textBoxReplace;
        public CheckBox checkBoxMatchCase;
        public CheckBox checkBoxWholeWord;
        public CheckBox checkBoxBackward;
        public Button buttonFind;
        public Button buttonReplace;
        public Button buttonClose;
        public Label labelResult;

        public FormSearch()
        {
            Text = "Find and replace";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 150);

            Label labelFind = new Label { Text = "Find:", Location = new Point(10, 13), AutoSize = true };
            textBoxFind = new TextBox { Location = new Point(90, 10), Size = new Size(200, 23), TabIndex = 0 };
            Label labelReplace = new Label { Text = "Replace with:", Location = new Point(10, 43), AutoSize = true };
            textBoxReplace = new TextBox { Location = new Point(90, 40), Size = new Size(200, 23), TabIndex = 1 };
            checkBoxMatchCase = new CheckBox { Text = "Match case", Location = new Point(10, 72), AutoSize = true, TabIndex = 2 };
            checkBoxWholeWord = new CheckBox { Text = "Whole word", Location = new Point(110, 72), AutoSize = true, TabIndex = 3 };
            checkBoxBackward = new CheckBox { Text = "Search up", Location = new Point(210, 72), AutoSize = true, TabIndex = 4 };
            labelResult = new Label { Location = new Point(10, 110), Size = new Size(280, 30) };
            buttonFind = new Button { Text = "Find next", Location = new Point(305, 9), Size = new Size(85, 25), TabIndex = 5 };
            buttonReplace = new Button { Text = "Replace", Location = new Point(305, 39), Size = new Size(85, 25), TabIndex = 6 };
            buttonClose = new Button { Text = "Close", Location = new Point(305, 115), Size = new Size(85, 25), TabIndex = 7 };

            // Find passes null, so handlers can tell a search from a replacement by ReplaceText
            // alone.
            buttonFind.Click += delegate { Search(null); };
            // Replace passes the text box as it is. An empty string is still a replacement (with
            // nothing), not a plain search.
            buttonReplace.Click += delegate { Search(textBoxReplace.Text); };
            buttonClose.Click += delegate { Close(); };
            // Enter runs Find next and Escape closes.
            AcceptButton = buttonFind;
            CancelButton = buttonClose;

            Controls.AddRange(new Control[] { labelFind, textBoxFind, labelReplace, textBoxReplace, checkBoxMatchCase,
                checkBoxWholeWord, checkBoxBackward, labelResult, buttonFind, buttonReplace, buttonClose });
        }

        private void Search(string replaceText)
        {
            // Without search text, or without a handler, nothing is raised and the last result
            // message stays.
            if (string.IsNullOrEmpty(textBoxFind.Text) || OnSearch == null)
            {
                return;
            }
            SearchArg arg = new SearchArg
            {
                SearchText = textBoxFind.Text,
                Mode = (checkBoxWholeWord.Checked ? FIND_WHOLE_WORD : 0) | (checkBoxMatchCase.Checked ? FIND_MATCH_CASE : 0),
                Forward = !checkBoxBackward.Checked,
                ReplaceText = replaceText,
            };
            // The event runs synchronously, so Found holds the handlers' answer on the next line.
            // With several handlers, the last one to set it wins.
            OnSearch(this, arg);
            // A match clears the message; otherwise the message names the text that was not found.
            labelResult.Text = arg.Found ? string.Empty : string.Format("\"{0}\" was not found.", arg.SearchText);
        }
    }
}
