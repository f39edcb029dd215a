/*
 * Start-up splash: the program's name and version, closed by a click or after the timer runs out
 * (FormMain.SplashForm shows it modal).
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormSplash : I_Form
    {
        public FormSplash()
        {
            InitializeComponent();
            labelProduct.Text = Application.ProductName;
            labelVersion.Text = Application.ProductVersion;
        }

        private void FormSplash_Shown(object sender, EventArgs e)
        {
            timerClose.Enabled = true;
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            timerClose.Enabled = false;
            Close();
        }

        private void FormSplash_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
