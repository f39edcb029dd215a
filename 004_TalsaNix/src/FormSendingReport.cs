/*
 * Report shown when a campaign run ends (FormMain.SendingFinished fills the counters): how many
 * messages the run had, how many were processed and how many failed. OK closes it; the sending
 * log is in Settings > Log.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormSendingReport : I_Form
    {
        public FormSendingReport()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
