/*
 * Template choice of the campaign editor (FormCampaignEdit.NewEmailFromTemplate): it loads
 * Table_Template into FormMain's template data set and lists the templates by name. OK leaves the
 * chosen one current in FormMain.bindingSourceTemplates, from where the editor loads its MIME
 * content. Delete removes a template the user saved; factory templates stay.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormEmailTemplate : I_Form
    {
        private FormCampaignEdit _formCampaignEdit;
        private C_DataModulTemplates _dataModulTemplates;

        public FormEmailTemplate(FormCampaignEdit formCampaignEdit)
        {
            InitializeComponent();
            _formCampaignEdit = formCampaignEdit;
            _dataModulTemplates = new C_DataModulTemplates(Program.DataModul);
            LoadTemplates();
            listBoxTemplates.DisplayMember = "Eml_Name";
            listBoxTemplates.DataSource = Program.FormMain.bindingSourceTemplates;
        }

        private void LoadTemplates()
        {
            DataTable tableTemplate = Program.FormMain.c_DataSetTemplate.Tables["Table_Template"];
            tableTemplate.Clear();
            _dataModulTemplates.Fill(tableTemplate);
            // The fill adds the columns the typed table lacks, so the bound list learns them anew.
            Program.FormMain.bindingSourceTemplates.ResetBindings(true);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView dr = Program.FormMain.bindingSourceTemplates.Current as DataRowView;
                if (dr == null)
                {
                    return;
                }
                string name = dr["Eml_Name"].ToString();
                if (I_MessageBox.Show(_formCampaignEdit, string.Format(Properties.Resources.DeleteTemplate, name), Properties.Resources.DeleteTemplateTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                if (_dataModulTemplates.DeleteTemplate(Program.DataModul.DbConnection, name, true) <= 0)
                {
                    I_MessageBox.Show(_formCampaignEdit, Properties.Resources.NotUserTemplate);
                }
                LoadTemplates();
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void listBoxTemplates_DoubleClick(object sender, EventArgs e)
        {
            if (Program.FormMain.bindingSourceTemplates.Current != null)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
