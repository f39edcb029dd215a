/*
 * Screen for the stored snippets that FormScriptInsert puts into a message (Table_Setting rows of
 * the C_DataModulScript group, held by FormMain.bindingSourceScript). New adds a row (FormMain's
 * AddingNew handler fills its keys), Delete removes the current one, Save writes the changes
 * through FormMain.SaveScript. Close drops changes not saved.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormScriptSetting : I_Form
    {
        public FormScriptSetting()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelButtons);
            Program.FormMain.DataBindScript();
            listBoxScripts.DisplayMember = "Set_Name";
            listBoxScripts.DataSource = Program.FormMain.bindingSourceScript;
            textBoxName.DataBindings.Add("Text", Program.FormMain.bindingSourceScript, "Set_Name", false, DataSourceUpdateMode.OnValidation);
            textBoxValue.DataBindings.Add("Text", Program.FormMain.bindingSourceScript, "Set_Value", false, DataSourceUpdateMode.OnValidation);
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            try
            {
                Program.FormMain.bindingSourceScript.EndEdit();
                Program.FormMain.bindingSourceScript.AddNew();
                textBoxName.Focus();
                textBoxName.SelectAll();
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (Program.FormMain.bindingSourceScript.Current == null)
            {
                return;
            }
            if (I_MessageBox.Show(this, Properties.Resources.DeleteScript, Properties.Resources.ConfirmationTitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Program.FormMain.bindingSourceScript.RemoveCurrent();
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            this.Validate();
            Program.FormMain.SaveScript();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                Program.FormMain.bindingSourceScript.CancelEdit();
                // Reloads the rows, so changes not saved are dropped.
                Program.FormMain.DataBindScript();
                I_FormUtils.CloseForm(this);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }
    }
}
