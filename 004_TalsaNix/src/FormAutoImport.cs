/*
 * Edits one source of the automatic import (the current row of the settings form's auto-import
 * binding source; the settings form adds the row before an insert and writes the sources on
 * Save): its type, address (web-service account or URI of a text file), login, password, code
 * page, whether an error stops the import, and whether it is used.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormAutoImport : I_Form
    {
        private BindingSource _bindingSourceAutoImport;

        public FormAutoImport()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelCenter);
            comboBoxType.DataSource = C_DataModulAutoImport.BindImportSource();
            comboBoxType.DisplayMember = "Key";
            comboBoxType.ValueMember = "Value";
        }

        private void FormAutoImport_ShowFormFirst(I_Form form)
        {
            try
            {
                _bindingSourceAutoImport = ((FormSetting)ParentI_Form).BindingSourceAutoImport;
                comboBoxType.DataBindings.Add("SelectedValue", _bindingSourceAutoImport, "IMP_TYPE", true, DataSourceUpdateMode.OnPropertyChanged);
                textBoxUri.DataBindings.Add("Text", _bindingSourceAutoImport, "IMP_URI", true, DataSourceUpdateMode.OnPropertyChanged, "");
                textBoxLogin.DataBindings.Add("Text", _bindingSourceAutoImport, "IMP_Login", true, DataSourceUpdateMode.OnPropertyChanged, "");
                textBoxPassword.DataBindings.Add("Text", _bindingSourceAutoImport, "IMP_PASSWORD", true, DataSourceUpdateMode.OnPropertyChanged, "");
                numericUpDownCodePage.DataBindings.Add("Value", _bindingSourceAutoImport, "IMP_CODEPAGE", true, DataSourceUpdateMode.OnPropertyChanged, 65001);
                checkBoxErrorBreak.DataBindings.Add("Checked", _bindingSourceAutoImport, "IMP_ERRORBREAK", true, DataSourceUpdateMode.OnPropertyChanged, false);
                checkBoxEnabled.DataBindings.Add("Checked", _bindingSourceAutoImport, "IMP_Enabled", true, DataSourceUpdateMode.OnPropertyChanged, false);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            AcceptButton = buttonOK;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                System.Text.Encoding.GetEncoding((int)numericUpDownCodePage.Value);
                _bindingSourceAutoImport.EndEdit();
                I_FormUtils.CloseForm(this);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (_bindingSourceAutoImport != null)
            {
                _bindingSourceAutoImport.CancelEdit();
            }
            I_FormUtils.CloseForm(this);
        }

        private void FormAutoImport_Resize(object sender, EventArgs e)
        {
            I_FormUtils.PanelHorizontalCenter(this, panelCenter);
        }
    }
}
