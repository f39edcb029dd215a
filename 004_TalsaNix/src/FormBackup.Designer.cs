namespace TalsaNix
{
    partial class FormBackup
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
            this.panelCenter = new System.Windows.Forms.Panel();
            this.labelPath = new System.Windows.Forms.Label();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.buttonBackup = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();
            this.panelCenter.Location = new System.Drawing.Point(20, 20);
            this.panelCenter.Size = new System.Drawing.Size(560, 100);
            this.labelPath.Location = new System.Drawing.Point(10, 13);
            this.labelPath.Size = new System.Drawing.Size(90, 20);
            this.labelPath.Text = "Backup file:";
            this.textBoxPath.Location = new System.Drawing.Point(105, 10);
            this.textBoxPath.Size = new System.Drawing.Size(360, 20);
            this.buttonBrowse.Location = new System.Drawing.Point(470, 8);
            this.buttonBrowse.Size = new System.Drawing.Size(80, 25);
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            this.buttonBackup.Location = new System.Drawing.Point(364, 55);
            this.buttonBackup.Size = new System.Drawing.Size(90, 30);
            this.buttonBackup.Text = "Backup";
            this.buttonBackup.Click += new System.EventHandler(this.buttonBackup_Click);
            this.buttonClose.Location = new System.Drawing.Point(460, 55);
            this.buttonClose.Size = new System.Drawing.Size(90, 30);
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.panelCenter.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelPath, this.textBoxPath, this.buttonBrowse, this.buttonBackup, this.buttonClose });
            this.ClientSize = new System.Drawing.Size(600, 140);
            this.Controls.Add(this.panelCenter);
            this.Name = "FormBackup";
            this.Text = "Backup";
            this.Resize += new System.EventHandler(this.FormBackup_Resize);
            this.panelCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.TextBox textBoxPath;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Button buttonBackup;
        private System.Windows.Forms.Button buttonClose;
    }
}
