/*
 * Shows a dialog that collects campaign tracking values (source, medium, term, name, content) and
 * reports the user's choice through DialogResult. Insert returns Yes, but only once the required
 * source, medium and name boxes pass their Validating handlers. Remove returns No without any
 * check, and Cancel closes the dialog. The caller reads the values from the public text boxes and
 * combo box.
 */
using FenmeDor;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormGoogleAnalytics : I_Form
    {
        /// <summary>
        /// Public, so code outside the form can read and set the entered values.
        /// </summary>
        public System.Windows.Forms.TextBox textBoxCampaignSource;
        public System.Windows.Forms.TextBox textBoxCampaignMedium;
        public System.Windows.Forms.TextBox textBoxCampaignTerm;
        public System.Windows.Forms.TextBox textBoxCampaignName;
        public System.Windows.Forms.TextBox textBoxCampaignContent;
        public System.Windows.Forms.ComboBox comboBoxChangeIn;

        public FormGoogleAnalytics()
        {
            InitializeComponent();
            // Selects the first of the three resource-loaded items, so the combo box never starts
            // with no choice (index -1).
            comboBoxChangeIn.SelectedIndex = 0;
            I_FormUtils.SetColorLineOnControl(this, null);
            // If the main form, its current row or the Camp_NAME column is unavailable, the
            // exception is swallowed and the name box stays empty; Insert then demands a value.
            try
            {
                linkLabelGoogleInfo.Text = TalsaNix.Properties.Resources.URL_GoogleAnalyticsInfoPage;
                textBoxCampaignName.Text = ((DataRowView)Program.FormMain.bindingSourceCampaign.Current).Row["Camp_NAME"].ToString();
            }
            catch
            {                
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {
            Process.Start(TalsaNix.Properties.Resources.URL_GoogleAnalyticsInfoPage);
        }

        private void FormGoogleAnalytics_Load(object sender, EventArgs e)
        {
          
        }

        private void FormGoogleAnalytics_ShowFormFirst_IForm(I_Form form)
        {
           
        }

        #region Events

        #region Cancel events

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            errorProvider.Clear();
            Close();
        }

        #endregion

        #region TextBox validating

        /// <summary>
        /// Empty text cancels the event, which keeps focus in the box and makes ValidateChildren
        /// return false; text made only of spaces passes. Setting the error to "" removes the icon.
        /// </summary>
        private void textBoxCampaignSource_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxCampaignSource.Text))
            {
                e.Cancel = true;
                errorProvider.SetError(textBoxCampaignSource, TalsaNix.Properties.Resources.ValueIsRequired);
            }
            else
            {                
                errorProvider.SetError(textBoxCampaignSource, "");
            }
        }

        private void textBoxCampaignMedium_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxCampaignMedium.Text))
            {
                e.Cancel = true;
                errorProvider.SetError(textBoxCampaignMedium, TalsaNix.Properties.Resources.ValueIsRequired);
            }
            else
            {                
                errorProvider.SetError(textBoxCampaignMedium, "");
            }
        }

        private void textBoxCampaignName_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxCampaignName.Text))
            {
                e.Cancel = true;
                errorProvider.SetError(textBoxCampaignName, TalsaNix.Properties.Resources.ValueIsRequired);
            }
            else
            {               
                errorProvider.SetError(textBoxCampaignName, "");
            }
        }

        #endregion
        #region Insert events

        /// <summary>
        /// The buttons have CausesValidation false, so a click is never blocked by the box being
        /// left. ValidateChildren runs Validating on each enabled child, so even boxes never
        /// focused are checked. Clearing first drops icons left from an earlier attempt.
        /// </summary>
        private void buttonInsert_Click(object sender, EventArgs e)
        {
            errorProvider.Clear();
            if (this.ValidateChildren(ValidationConstraints.Enabled))
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                this.Close();
            }
        }

        #endregion
        #region Remove events

        /// <summary>
        /// Closes with No even when required boxes are empty, because no validation runs here.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.No;
            this.Close();
        }

        #endregion


        #endregion

        /// <summary>
        /// Failures to open the page are ignored.
        /// </summary>
        private void linkLabelGoogleInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(TalsaNix.Properties.Resources.URL_GoogleAnalyticsInfoPage);
            }
            catch
            {                
            }
        }

        private void comboBoxChangeIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
    }
}
