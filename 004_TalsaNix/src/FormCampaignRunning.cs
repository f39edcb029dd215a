/*
 * Progress of a running campaign (FormMain.RunCampaign): FormMain.runCampaign_OnSentMessage fills
 * the counters and the progress bar. Cancel raises OnCancelClick, on which FormMain stops the run.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormCampaignRunning : I_Form
    {
        public event EventHandler OnCancelClick;

        public FormCampaignRunning()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Pressed once: the run stops after the message being sent.
            buttonCancel.Enabled = false;
            if (OnCancelClick != null)
            {
                OnCancelClick(this, e);
            }
        }

        private void FormCampaignRunning_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close box cancels the run like the button; FormMain hides the window when the
            // run has ended.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                if (buttonCancel.Enabled)
                {
                    buttonCancel_Click(sender, e);
                }
            }
        }
    }
}
