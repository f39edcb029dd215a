/*
 * Question asked when the SQL Server installer was downloaded before (C_MsSqlInstaller): OK
 * deletes it and downloads it again, Cancel installs from the file already there.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormInstallerExists : I_Form
    {
        public FormInstallerExists()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
        }
    }
}
