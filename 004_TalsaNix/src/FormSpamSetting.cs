/*
 * Spam-control settings: the mode of the spam checker the campaign editor runs (LOCAL tests only,
 * or ONLINE with its network tests), with the checker's path and a link to its home page.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormSpamSetting : I_Form
    {
        public FormSpamSetting()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelCenter);
            labelPathValue.Text = Program.Options.AntispamPath;
            // The stored mode is compared case-insensitively, and null counts as empty, so
            // "online" selects network tests while null, "LOCAL" or any other value selects local
            // tests.
            radioButtonOnline.Checked = (Program.Options.AntispamMode ?? "").ToUpper() == "ONLINE";
            // Setting the local button from the online one keeps exactly one choice checked, even
            // for an unrecognised stored mode.
            radioButtonLocal.Checked = !radioButtonOnline.Checked;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the canonical upper-case words are written back, so an unrecognised stored
                // mode becomes "LOCAL" once saved.
                Program.Options.AntispamMode = radioButtonOnline.Checked ? "ONLINE" : "LOCAL";
                Program.Options.SaveOptions();
                // Closing comes after the save, so if saving throws, the error is shown and the
                // form stays open with the choice intact.
                I_FormUtils.CloseForm(this);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            I_FormUtils.CloseForm(this);
        }

        private void linkLabelSpamAssassin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(Properties.Resources.UrlSpamAssassin);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void FormSpamSetting_Resize(object sender, EventArgs e)
        {
            I_FormUtils.PanelHorizontalCenter(this, panelCenter);
        }
    }
}
