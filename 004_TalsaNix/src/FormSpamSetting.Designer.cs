namespace TalsaNix
{
    partial class FormSpamSetting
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
            this.labelPathValue = new System.Windows.Forms.Label();
            this.radioButtonLocal = new System.Windows.Forms.RadioButton();
            this.radioButtonOnline = new System.Windows.Forms.RadioButton();
            this.linkLabelSpamAssassin = new System.Windows.Forms.LinkLabel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();
            this.panelCenter.Location = new System.Drawing.Point(20, 20);
            this.panelCenter.Size = new System.Drawing.Size(520, 170);
            this.labelPath.Location = new System.Drawing.Point(10, 13);
            this.labelPath.Size = new System.Drawing.Size(100, 20);
            this.labelPath.Text = "Spam checker:";
            this.labelPathValue.Location = new System.Drawing.Point(115, 13);
            this.labelPathValue.Size = new System.Drawing.Size(395, 20);
            this.radioButtonLocal.Location = new System.Drawing.Point(115, 40);
            this.radioButtonLocal.Size = new System.Drawing.Size(395, 20);
            this.radioButtonLocal.Text = "Local tests only";
            this.radioButtonOnline.Location = new System.Drawing.Point(115, 65);
            this.radioButtonOnline.Size = new System.Drawing.Size(395, 20);
            this.radioButtonOnline.Text = "Local and network tests";
            this.linkLabelSpamAssassin.Location = new System.Drawing.Point(115, 95);
            this.linkLabelSpamAssassin.Size = new System.Drawing.Size(200, 20);
            this.linkLabelSpamAssassin.Text = "SpamAssassin";
            this.linkLabelSpamAssassin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSpamAssassin_LinkClicked);
            this.buttonSave.Location = new System.Drawing.Point(324, 128);
            this.buttonSave.Size = new System.Drawing.Size(90, 30);
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonCancel.Location = new System.Drawing.Point(420, 128);
            this.buttonCancel.Size = new System.Drawing.Size(90, 30);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.panelCenter.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelPath, this.labelPathValue, this.radioButtonLocal, this.radioButtonOnline,
                this.linkLabelSpamAssassin, this.buttonSave, this.buttonCancel });
            this.ClientSize = new System.Drawing.Size(560, 210);
            this.Controls.Add(this.panelCenter);
            this.Name = "FormSpamSetting";
            this.Text = "Spam control";
            this.Resize += new System.EventHandler(this.FormSpamSetting_Resize);
            this.panelCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.Label labelPathValue;
        private System.Windows.Forms.RadioButton radioButtonLocal;
        private System.Windows.Forms.RadioButton radioButtonOnline;
        private System.Windows.Forms.LinkLabel linkLabelSpamAssassin;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
