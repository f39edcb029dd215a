namespace TalsaNix
{
    partial class FormInstallMsSql
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.c_MsSqlInstallerControl = new TalsaNix.C_MsSqlInstallerControl();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 12);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(556, 40);
            this.labelInfo.Text = "No database server was found. Microsoft SQL Server Express is being downloaded and installed; this can take several minutes.";
            // 
            // c_MsSqlInstallerControl
            // 
            this.c_MsSqlInstallerControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.c_MsSqlInstallerControl.Location = new System.Drawing.Point(12, 60);
            this.c_MsSqlInstallerControl.Name = "c_MsSqlInstallerControl";
            this.c_MsSqlInstallerControl.Size = new System.Drawing.Size(556, 31);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(468, 104);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 28);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormInstallMsSql
            // 
            this.ClientSize = new System.Drawing.Size(580, 144);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.c_MsSqlInstallerControl);
            this.Controls.Add(this.labelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInstallMsSql";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInstallMsSql_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelInfo;
        public TalsaNix.C_MsSqlInstallerControl c_MsSqlInstallerControl;
        private System.Windows.Forms.Button buttonCancel;
    }
}
