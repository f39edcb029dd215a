/*
 * "New message" choice of the campaign editor (FormCampaignEdit.CreateEmail, also opened on a new
 * campaign): start from an empty message or from a stored template. The chosen way is run on the
 * editor passed in, which asks before it overwrites the message.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormNewEmail : I_Form
    {
        private FormCampaignEdit _formCampaignEdit;

        public FormNewEmail(FormCampaignEdit formCampaignEdit)
        {
            InitializeComponent();
            _formCampaignEdit = formCampaignEdit;
        }

        private void buttonEmpty_Click(object sender, EventArgs e)
        {
            try
            {
                _formCampaignEdit.NewEmpyEmail();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void buttonTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult key;
                using (FormEmailTemplate dlg = new FormEmailTemplate(_formCampaignEdit))
                {
                    key = dlg.ShowDialog(this);
                }
                _formCampaignEdit.NewEmailFromTemplate(ref key);
                if (key == DialogResult.Yes)
                {
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }
    }
}
