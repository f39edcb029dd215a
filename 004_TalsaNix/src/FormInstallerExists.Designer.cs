namespace TalsaNix
{
    partial class FormInstallerExists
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
            this.labelText = new System.Windows.Forms.Label();
            this.buttonDownload = new System.Windows.Forms.Button();
            this.buttonUseExisting = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.Location = new System.Drawing.Point(12, 12);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(396, 56);
            this.labelText.Text = "The SQL Server installer has already been downloaded. Download it again, or install from the file already on this computer?";
            // 
            // buttonDownload
            // 
            this.buttonDownload.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonDownload.Location = new System.Drawing.Point(92, 80);
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Size = new System.Drawing.Size(150, 28);
            this.buttonDownload.Text = "Download again";
            // 
            // buttonUseExisting
            // 
            this.buttonUseExisting.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonUseExisting.Location = new System.Drawing.Point(258, 80);
            this.buttonUseExisting.Name = "buttonUseExisting";
            this.buttonUseExisting.Size = new System.Drawing.Size(150, 28);
            this.buttonUseExisting.Text = "Use downloaded file";
            // 
            // FormInstallerExists
            // 
            this.AcceptButton = this.buttonDownload;
            this.CancelButton = this.buttonUseExisting;
            this.ClientSize = new System.Drawing.Size(420, 120);
            this.Controls.Add(this.buttonUseExisting);
            this.Controls.Add(this.buttonDownload);
            this.Controls.Add(this.labelText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInstallerExists";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.Button buttonDownload;
        private System.Windows.Forms.Button buttonUseExisting;
    }
}
