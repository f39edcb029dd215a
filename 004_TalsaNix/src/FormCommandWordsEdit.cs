/*
 * Lets the user edit one command word row held by the parent settings form: which command it
 * triggers, which subscriber list it targets and the subject text it produces. On first show,
 * Binding takes the binding sources and command dictionary from the parent FormSetting and ties
 * the combo boxes and the read-only format box to the word row's columns, so edits go straight
 * into the shared row. Typing in the begin or end box rebuilds the format preview, and choosing a
 * command rebuilds the subscriber list and may swap the default subscribe or unsubscribe word. On
 * closing, the row edit is committed when the dialog result is OK and cancelled otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace TalsaNix
{
    public partial class FormCommandWordsEdit : I_Form
    {
        #region Property
        /// <summary>
        /// Shared with the parent form; the row being edited is its current item, which
        /// FormCommandWordsEdit_FormClosing commits or rolls back.
        /// </summary>
        private BindingSource _bindingSourceWord;
        private BindingSource _bindingSourceSubscriberList;
        private DataRowView _selectedWordRowView;
        /// <summary>
        /// Maps display names to command codes: Key is shown in the combo box and Value is what
        /// gets stored in Word_Command.
        /// </summary>
        private Dictionary<string, string> _commands;
        private DataTable _tabWord;
        #endregion Property

        #region Constructor
        public FormCommandWordsEdit()
		{
			this.InitializeComponent();

			// Runs after InitializeComponent because it needs panelWordSettings to exist.
			I_FormUtils.SetColorLineOnControl(this, this.panelWordSettings);
		}
		#endregion Constructor

		#region Events
		private void buttonCancel_Click(object sender, EventArgs e)
        {
            I_FormUtils.CloseForm(this);
        }
        private void FormCommandWordsEdit_Resize(object sender, EventArgs e)
        {
            // Keeps the settings panel horizontally centred whenever the form size changes.
            I_FormUtils.PanelHorizontalCenter(this, this.panelWordSettings);
        }
        private void comboBoxWordType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ("")
            {
                case "AutoresponderSubscribe":
                case "AutoresponderUnsubscribe":
                    this.labelAddresslistCaption.Visible = this.comboBoxSubscriberList.Visible = false;
                    break;
                default:
                    this.labelAddresslistCaption.Visible = this.comboBoxSubscriberList.Visible= true;
                    break;
            }

            this.ShowWordFormat();
        }
        /// <summary>
        /// Builds the text that reaches Word_SubjectFormat through textBoxWordFormat's binding,
        /// plus an example caption. In the autoresponder branch a begin text "X" becomes "X(", an
        /// empty end gets ")", the format is "X([[ID]])", and the example swaps [[ID]] for a fresh
        /// 32-digit GUID in "N" form. In the default branch the format is the begin text alone.
        /// </summary>
        private void ShowWordFormat()
        {
            switch ("")
            {
                case "AutoresponderSubscribe":
                case "AutoresponderUnsubscribe":
                    // Changing Text fires TextChanged, which re-enters this method; on that pass
                    // the EndsWith and empty checks are already satisfied, so the recursion stops.
                    if (!this.textBoxWordBegin.Text.EndsWith("("))
                        this.textBoxWordBegin.Text += "(";
                    if (string.IsNullOrEmpty(this.textBoxWordEnd.Text))
                        this.textBoxWordEnd.Text += ")";
                  
                    this.labelWordBegin.Text = Properties.Resources.WordBeginCaption;
                    this.textBoxWordFormat.Text = string.Format("{0}[[ID]]{1}", this.textBoxWordBegin.Text, this.textBoxWordEnd.Text);
                    Guid guid = Guid.NewGuid();
                    this.labelExample.Text = string.Format(Properties.Resources.WordUnsubscribeExampleGuid, this.textBoxWordFormat.Text.Replace("[[ID]]", guid.ToString("N")), guid.ToString("N"));
                    this.panelWordEnd.Visible = true;
                    break;
                default:
                    // Each change re-enters this method through TextChanged and strips one more
                    // trailing "(", until none is left.
                    if (this.textBoxWordBegin.Text.EndsWith("("))
                        this.textBoxWordBegin.Text = this.textBoxWordBegin.Text.Substring(0, this.textBoxWordBegin.Text.Length - 1);
                    
                    this.labelWordBegin.Text = Properties.Resources.WordCaption;
                    this.textBoxWordFormat.Text = string.Format("{0}", this.textBoxWordBegin.Text, this.textBoxWordEnd.Text);
                    this.labelExample.Text = string.Format(Properties.Resources.WordUnsubscribeExampleWord, this.textBoxWordFormat.Text);
                    this.panelWordEnd.Visible = false;
                    break;
            }
        }
        /// <summary>
        /// Wired to both the begin and end boxes, so an edit in either one refreshes the format.
        /// </summary>
        private void textBoxWordBegin_TextChanged(object sender, EventArgs e)
        {
            this.ShowWordFormat();
        }
        private void FormCommandWordsEdit_ShowFormFirst_IForm(I_Form form)
        {
            // Runs on first show rather than in the constructor because it reads ParentI_Form.
            this.Binding();
        }
        private void Binding()
        {
            // The parent must be a FormSetting; with any other parent the as-cast yields null and
            // the member access throws NullReferenceException.
            this._bindingSourceSubscriberList = (this.ParentI_Form as FormSetting).BindingSourceSubscriberList;
            this._bindingSourceWord = (this.ParentI_Form as FormSetting).BindingSourceWord;
            this._commands = (this.ParentI_Form as FormSetting).Commands;

            // Gives the subscriber combo its DataSource and ValueMember before its SelectedValue
            // binding is added below.
            this.BindSubscriberList(null);
            this.comboBoxWordCommand.DataSource = new BindingSource(this._commands, null);
            this.comboBoxWordCommand.DisplayMember = "Key";
            this.comboBoxWordCommand.ValueMember = "Value";

            // OnPropertyChanged pushes every selection or text change into the current word row at
            // once; FormClosing later decides whether the edit is kept.
            this.comboBoxWordCommand.DataBindings.Add("SelectedValue", this._bindingSourceWord, "Word_Command", false, DataSourceUpdateMode.OnPropertyChanged);
            this.comboBoxSubscriberList.DataBindings.Add("SelectedValue", this._bindingSourceWord, "Word_SubscriberListGuid", false, DataSourceUpdateMode.OnPropertyChanged);
            this.textBoxWordFormat.DataBindings.Add("Text", this._bindingSourceWord, "Word_SubjectFormat", false, DataSourceUpdateMode.OnPropertyChanged);

            // Set after the bindings, so TextChanged runs ShowWordFormat and overwrites
            // Word_SubjectFormat from the parent's begin and end texts.
            this.textBoxWordBegin.Text = (this.ParentI_Form as FormSetting).TextWordBegin;
            this.textBoxWordEnd.Text = (this.ParentI_Form as FormSetting).TextWordEnd;
        }
        private void BindSubscriberList(string value)
        {
            // Works on a copy of the parent's table, so removing a row here leaves the shared
            // subscriber list untouched; a null or unlisted value binds the full copy.
            DataView dv = this._bindingSourceSubscriberList.List as DataView;
            DataTable tabSubscriberList = dv.Table.Copy();

            BindingSource bindingSourceSubscriberList = new BindingSource(tabSubscriberList, null);
            if (!string.IsNullOrEmpty(value))
            {
                switch (value)
                {
                    case "S":
                        int indexSubscriberList = bindingSourceSubscriberList.Find("SubsL_Guid", null);
                        if (indexSubscriberList >= 0)
                            bindingSourceSubscriberList.RemoveAt(indexSubscriberList);

                        break;
                }
            }
            this.comboBoxSubscriberList.DataSource = bindingSourceSubscriberList;
            this.comboBoxSubscriberList.DisplayMember = "SubsL_Name";
            this.comboBoxSubscriberList.ValueMember = "SubsL_Guid";
        }
        private void buttonSave_Click(object sender, EventArgs e)
        {
            I_FormUtils.CloseForm(this);
        }
        private void FormCommandWordsEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by a button, Enter, Esc or the window box all lead here; only an OK result
            // commits the word row, and any other result rolls it back.
            if (this.DialogResult == DialogResult.OK)
            {
                this._bindingSourceWord.EndEdit();
                this._bindingSourceWord.EndEdit();
            }
            else
            {
                this._bindingSourceWord.CancelEdit();
                this._bindingSourceWord.CancelEdit();
            }
        }
        private void comboBoxWordCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is a KeyValuePair because the combo's DataSource wraps the command
            // Dictionary.
            KeyValuePair<string, string> kvp = (KeyValuePair<string, string>)this.comboBoxWordCommand.SelectedItem;
            string value = kvp.Value;

            // Address list 
            this.BindSubscriberList(kvp.Value);

            // Label list
            switch (value)
            {
                // For "S" the caption reads as subscribe, and a begin text equal to the
                // unsubscribe word (compared case-insensitively) is replaced by the subscribe
                // word; any other code does the reverse. Words the user typed are left alone, and
                // a replacement re-runs ShowWordFormat through TextChanged.
                case "S":
                    this.labelAddresslistCaption.Text = Properties.Resources.WordSubscribeTo;
                    if (this.textBoxWordBegin.Text.ToLower() == Properties.Resources.WordCommandUnsubscribe.ToLower())
                        this.textBoxWordBegin.Text = Properties.Resources.WordCommandSubscribe;
                    break;
                default:
                    this.labelAddresslistCaption.Text = Properties.Resources.WordUnsubscribeFrom;
                    if (this.textBoxWordBegin.Text.ToLower() == Properties.Resources.WordCommandSubscribe.ToLower())
                        this.textBoxWordBegin.Text = Properties.Resources.WordCommandUnsubscribe;
                    break;
            }
        }
        #endregion Events
    }
}
