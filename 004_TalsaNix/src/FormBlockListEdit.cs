/*
 * Edits one block-list address on the row currently selected in the main form's shared block-list
 * binding source. The constructor binds the text box to that row's Block_Address, so typing writes
 * straight into the row. Save validates and classifies the address, commits the edit and passes
 * the table to the data module; Save-and-add does the same and then starts a new row in the same
 * window. Cancel, Escape and closing the window all pass through the closing handler, which
 * commits or discards the pending edit and may ask whether to save.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormBlockListEdit : I_Form
    {
        /// <summary>
        /// Row being edited. Save sets its Block_Domain flag, and the "No" answer on closing rolls
        /// it back. It is re-read after each AddNew so it follows the binding source's current
        /// item.
        /// </summary>
        private DataRowView currentRow;

        public FormBlockListEdit()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelCenter);
            // Must run after InitializeComponent, which creates the text box being bound.
            BindData();
            textBoxAddress.Focus();
        }

        private void BindData()
        {
            // OnPropertyChanged pushes every keystroke into the row, so the row already holds the
            // typed text before EndEdit.
            textBoxAddress.DataBindings.Add("Text", Program.FormMain.bindingSourceBlockList, "Block_Address", false, DataSourceUpdateMode.OnPropertyChanged);

            // Read once at construction, so the caller must position the binding source, or add
            // the row, before creating this form.
            currentRow = Program.FormMain.bindingSourceBlockList.Current as DataRowView;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The pending edit is dropped before closing. This button's DialogResult is
                // Cancel, which the closing handler checks to skip its save prompt.
                Cancel();
                I_FormUtils.CloseForm(this);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private static void Cancel()
        {
            Program.FormMain.bindingSourceBlockList.CancelEdit();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The form closes only when SaveAddress returns true; a refused or invalid address
                // leaves it open with the text intact.
                if (SaveAddress()) I_FormUtils.CloseForm(this);
            }
            catch (Exception ex)
            {
                // An error whose message contains the address index name after its first character
                // is shown as a duplicate entry; every other error goes to the general handler.
                if (ex.Message.IndexOf("IX_Table_BlockList_Address") > 0)
                    I_MessageBox.Show(string.Format(I_Functions.getResourceString("EntryAlreadyExists"), textBoxAddress.Text), "",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    C_Exception.ShowException(ex);
            }
        }

        private bool SaveAddress()
        {
            bool isAddressValid = true;

            // Without block-list edit rights nothing is validated or committed.
            if (!Program.Options.UserRights.BlockListEditEnabled)
            {
                FormUserRestriction.ShowFormDialog();
                return  false;
            }

            // Validate checks Address and set block_Domain to false/true on valid email/domainaddress
            byte addressType = I_Functions.ValidateBlockAddress(textBoxAddress.Text, true);
            // A result of 1 stores Block_Domain = false, and 2 stores true unless the edition is
            // Free. Any other value, such as 0, marks the address invalid and commits nothing.
            switch (addressType)
            {
                case 1:
                    currentRow["Block_Domain"] = false;
                    break;
                case 2:
                    // Only pro or higher Blocklist Domains allowed 
                    C_Data.ApplicationTypeEnum app = C_Data.ApplicationType;
                    if (app == C_Data.ApplicationTypeEnum.Free)
                    {
                        isAddressValid = false;
                        FormLimitations.ShowFormDialog(this, Properties.Resources.FunctionalityIsEnabledInProEd);
                    }
                    else
                        currentRow["Block_Domain"] = true;
                    break;
                default:
                    isAddressValid = false;
                    break;
            }

            // EndEdit commits the bound text into the row; Update is then given the whole
            // Table_BlockList table.
            if (isAddressValid)
            {
                Program.FormMain.bindingSourceBlockList.EndEdit();
                Program.DataModul.Update(Program.FormMain.c_DataSetBlockList.Tables["Table_BlockList"]);
            }

            return isAddressValid;
        }

        private void buttonSaveAndAdd_Click(object sender, EventArgs e)
        {
            // Clears the previous confirmation so a failed save does not leave an earlier message
            // showing.
            SaveInfo("");
            // Captured before saving because AddNew moves the binding to a blank row, which
            // changes the text box.
            string info = textBoxAddress.Text;
            try
            {
                if (SaveAddress())
                {
                    // The new blank row becomes current, so currentRow is refreshed to point the
                    // next save at it.
                    Program.FormMain.bindingSourceBlockList.AddNew();
                    currentRow = Program.FormMain.bindingSourceBlockList.Current as DataRowView;
                    SaveInfo(info);
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.IndexOf("IX_Table_BlockList_Address") > 0)
                    I_MessageBox.Show(string.Format(I_Functions.getResourceString("EntryAlreadyExists"), info), Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else C_Exception.ShowException(ex);
            }

            textBoxAddress.Focus();
            textBoxAddress.Select(textBoxAddress.Text.Length, 0);
        }

        private  void FormBlockListEdit_ShowFormFirst(I_Form form)
        {
            // In Insert mode Enter triggers save-and-add; otherwise Enter triggers a plain save.
            if (FormOpenState == formOpenState.Insert)
            {
                AcceptButton = buttonSaveAndAdd;
                I_FormUtils.SetColorLineToButton(buttonSaveAndAdd, true);
            }
            else
            {
                AcceptButton = buttonSave;
                I_FormUtils.SetColorLineToButton(buttonSave, true);
            }

            textBoxAddress.Focus();
            textBoxAddress.Select(textBoxAddress.Text.Length, 0);
        }

        private void SaveInfo(string Entry)
        {
            if (Entry != "")
            {
                if (I_Functions.isEmailAddress(Entry))
                    Entry = string.Format(I_Functions.getResourceString("BlockListEmailSaveInfo"), Entry);
                else
                    Entry = string.Format(I_Functions.getResourceString("BlockListDomainSaveInfo"), Entry);
            }
            labelSaveInfo.Text = Entry;
            labelSaveInfo.Visible = true;
        }

        private void FormBlockListEdit_Resize(object sender, EventArgs e)
        {
            I_FormUtils.PanelHorizontalCenter(this, panelCenter);
        }

        private void FormBlockListEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An empty address cancels the edit so no blank row is kept. Otherwise the edit is
            // committed so HasChanges can see it.
            if (string.IsNullOrEmpty(textBoxAddress.Text))
                Cancel();
            else
                Program.FormMain.bindingSourceBlockList.EndEdit();
            // The prompt appears only if the data set has unsaved changes, the form was not closed
            // through Cancel, and the address is not empty.
            if ((Program.FormMain.bindingSourceBlockList.DataSource as DataSet).HasChanges() && DialogResult != DialogResult.Cancel && !string.IsNullOrEmpty(textBoxAddress.Text))
            {
                DialogResult res = I_MessageBox.Show(Properties.Resources.SaveData, Properties.Resources.Question, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (res)
                {
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                    case DialogResult.No:
                        // Discards the unsaved change on the shared table, which outlives
                        // this dialog.
                        Cancel();
                        currentRow.Row.RejectChanges();
                        break;
                    case DialogResult.Yes:
                        // Keeps the dialog open when saving is refused or fails, so the input is not lost.
                        try
                        {
                            if (!SaveAddress())
                                e.Cancel = true;
                        }
                        catch (Exception ex)
                        {
                            e.Cancel = true;
                            if (ex.Message.IndexOf("IX_Table_BlockList_Address") > 0)
                                I_MessageBox.Show(string.Format(I_Functions.getResourceString("EntryAlreadyExists"), textBoxAddress.Text), "",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            else
                                C_Exception.ShowException(ex);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private void FormBlockListEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes through the same closing handler, so unsaved changes still prompt.
            if (e.KeyCode == Keys.Escape)
                I_FormUtils.CloseForm(this);
        }
    }
}
