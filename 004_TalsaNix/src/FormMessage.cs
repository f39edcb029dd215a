/*
 * Modeless message of the campaign editor: it shows what must be filled in before the campaign
 * can be saved (FormCampaignEdit.ValidatingMessage). The button, and the close box, raise
 * OnClickButton; the editor then takes the user to the missing part and closes the message.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormMessage : I_Form
    {
        public event EventHandler OnClickButton;

        public FormMessage()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (OnClickButton != null)
            {
                OnClickButton(this, e);
            }
            else
            {
                Close();
            }
        }

        private void FormMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && OnClickButton != null)
            {
                e.Cancel = true;
                this.BeginInvoke((MethodInvoker)delegate { buttonOK_Click(this, EventArgs.Empty); });
            }
        }
    }
}
