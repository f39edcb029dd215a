/*
 * Window of the SQL Server Express download and silent install (C_MsSqlInstaller): it holds the
 * installer control, which shows the download progress. The form is created once and reused, so
 * Cancel and the close box stop the download or install and only hide it.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormInstallMsSql : I_Form
    {
        public FormInstallMsSql()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CancelInstallation();
        }

        private void FormInstallMsSql_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                CancelInstallation();
            }
        }

        private void CancelInstallation()
        {
            try
            {
                c_MsSqlInstallerControl.Cancel();
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            this.Visible = false;
        }
    }
}
