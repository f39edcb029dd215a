namespace TalsaNix
{
    partial class FormAutoImportResult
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
            this.c_AutoImportPanel = new C_AutoImportPanel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.c_AutoImportPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.c_AutoImportPanel.Location = new System.Drawing.Point(12, 12);
            this.c_AutoImportPanel.Size = new System.Drawing.Size(460, 420);
            this.c_AutoImportPanel.OnShowLog += new System.EventHandler(this.c_AutoImportPanel_OnShowLog);
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(382, 442);
            this.buttonOK.Size = new System.Drawing.Size(90, 27);
            this.buttonOK.Text = "OK";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(484, 480);
            this.Controls.Add(this.c_AutoImportPanel);
            this.Controls.Add(this.buttonOK);
            this.MinimizeBox = false;
            this.Name = "FormAutoImportResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Automatic import";
            this.ResumeLayout(false);
        }

        public C_AutoImportPanel c_AutoImportPanel;
        private System.Windows.Forms.Button buttonOK;
    }
}
