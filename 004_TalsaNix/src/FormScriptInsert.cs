/*
 * Inserts a stored snippet (Table_Setting, group of C_DataModulScript, e.g. a share button) into
 * the campaign message (FormCampaignEdit.buttonFacebook_Click). The snippets come from
 * FormMain.bindingSourceScript; the chosen one's text is shown in textBoxScript and may be changed
 * before Insert (OK). "Edit snippets" returns Retry, on which the caller opens FormScriptSetting.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormScriptInsert : I_Form
    {
        public FormScriptInsert()
        {
            InitializeComponent();
            Program.FormMain.DataBindScript();
            comboBoxScript.DisplayMember = "Set_Name";
            comboBoxScript.ValueMember = "Set_GUID";
            comboBoxScript.DataSource = Program.FormMain.bindingSourceScript;
            ShowSelectedScript();
        }

        private void comboBoxScript_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSelectedScript();
        }

        private void ShowSelectedScript()
        {
            DataRowView dr = comboBoxScript.SelectedItem as DataRowView;
            textBoxScript.Text = (dr == null) ? "" : dr["Set_Value"].ToString();
            buttonInsert.Enabled = (dr != null);
        }
    }
}
