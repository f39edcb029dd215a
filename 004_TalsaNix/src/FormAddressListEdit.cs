/*
 * Names a new address list or renames the current one (the current row of the main form's
 * subscriber-list binding source, added by FormAddressList before an insert).
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormAddressListEdit : I_Form
    {
        public FormAddressListEdit()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelCenter);
            // Binds to the row that is current in the list binding source when the form is built,
            // so an insert's new row must already be current. Edits reach that row on every Text
            // change.
            textBoxName.DataBindings.Add("Text", Program.FormMain.bindingSourceSubscriberList, "SubsL_Name", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // A name made only of spaces is rejected too. The bound row keeps its edit so the user
            // can correct it.
            if (string.IsNullOrEmpty(textBoxName.Text.Trim()))
            {
                I_MessageBox.Show(Properties.Resources.AddressListNameIsEmpty, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxName.Focus();
                return;
            }
            try
            {
                // EndEdit must run first so the typed name is in the table when Update writes it.
                // On failure the form stays open.
                Program.FormMain.bindingSourceSubscriberList.EndEdit();
                Program.DataModul.Update(Program.FormMain.c_DataSetSubscriberList.Tables["Table_SubscriberList"]);
                I_FormUtils.CloseForm(this);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Program.FormMain.bindingSourceSubscriberList.CancelEdit();
            I_FormUtils.CloseForm(this);
        }

        private void FormAddressListEdit_Resize(object sender, EventArgs e)
        {
            // Keeps the panel horizontally centred whenever the form is resized.
            I_FormUtils.PanelHorizontalCenter(this, panelCenter);
        }

        private void FormAddressListEdit_ShowFormFirst(I_Form form)
        {
            // Makes Enter in the name box trigger Save.
            AcceptButton = buttonSave;
            textBoxName.Focus();
        }
    }
}
