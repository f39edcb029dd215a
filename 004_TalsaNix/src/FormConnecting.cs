/*
 * Window shown while the program looks for a database server: the local instances are tried one
 * after another (C_Data.CreateDefaultConnectionString) or SQL Server is being checked and installed
 * (C_MsSqlInstaller). The callers show, update and close it.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormConnecting : I_Form
    {
        public FormConnecting()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
            labelText.Text = Properties.Resources.ConnectingServer;
        }
    }
}
