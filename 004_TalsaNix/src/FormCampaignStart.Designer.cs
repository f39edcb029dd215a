namespace TalsaNix
{
    partial class FormCampaignStart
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

        private System.Windows.Forms.Label NewLabel(string name, string text, int x, int y, int width)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Location = new System.Drawing.Point(x, y);
            label.Name = name;
            label.Size = new System.Drawing.Size(width, 20);
            label.Text = text;
            this.Controls.Add(label);
            return label;
        }

        private void InitializeComponent()
        {
            this.numericUpDownBlockSize = new TalsaNix.C_NumericUpDown();
            this.numericUpDownTestMaximum = new TalsaNix.C_NumericUpDown();
            this.checkBoxCheckAddresses = new System.Windows.Forms.CheckBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.buttonTest = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlockSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestMaximum)).BeginInit();
            this.SuspendLayout();
            NewLabel("labelCampaignNameDesc", "Campaign:", 12, 12, 150);
            this.labelCampaignName = NewLabel("labelCampaignName", "", 170, 12, 258);
            NewLabel("labelSubjectDesc", "Subject:", 12, 36, 150);
            this.labelSubject = NewLabel("labelSubject", "", 170, 36, 258);
            NewLabel("labelBlockSizeDesc", "Messages to send (0 = all):", 12, 66, 150);
            // 
            // numericUpDownBlockSize
            // 
            this.numericUpDownBlockSize.Location = new System.Drawing.Point(170, 64);
            this.numericUpDownBlockSize.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.numericUpDownBlockSize.Name = "numericUpDownBlockSize";
            this.numericUpDownBlockSize.Size = new System.Drawing.Size(100, 20);
            // 
            // checkBoxCheckAddresses
            // 
            this.checkBoxCheckAddresses.Location = new System.Drawing.Point(12, 92);
            this.checkBoxCheckAddresses.Name = "checkBoxCheckAddresses";
            this.checkBoxCheckAddresses.Size = new System.Drawing.Size(416, 22);
            this.checkBoxCheckAddresses.Text = "Read incoming mail (returned, unsubscribed) first";
            NewLabel("labelTestEmailDesc", "Test address:", 12, 126, 150);
            this.labelTestEmail = NewLabel("labelTestEmail", "", 170, 126, 258);
            NewLabel("labelTestMaximumDesc", "Test messages:", 12, 152, 150);
            // 
            // numericUpDownTestMaximum
            // 
            this.numericUpDownTestMaximum.Location = new System.Drawing.Point(170, 150);
            this.numericUpDownTestMaximum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownTestMaximum.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDownTestMaximum.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownTestMaximum.Name = "numericUpDownTestMaximum";
            this.numericUpDownTestMaximum.Size = new System.Drawing.Size(100, 20);
            // 
            // buttonSend
            // 
            this.buttonSend.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSend.Location = new System.Drawing.Point(118, 186);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(100, 28);
            this.buttonSend.Text = "Send";
            // 
            // buttonTest
            // 
            this.buttonTest.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonTest.Location = new System.Drawing.Point(223, 186);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(100, 28);
            this.buttonTest.Text = "Send test";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(328, 186);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 28);
            this.buttonCancel.Text = "Cancel";
            // 
            // FormCampaignStart
            // 
            this.AcceptButton = this.buttonSend;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(440, 226);
            this.Controls.Add(this.numericUpDownBlockSize);
            this.Controls.Add(this.checkBoxCheckAddresses);
            this.Controls.Add(this.numericUpDownTestMaximum);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCampaignStart";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlockSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestMaximum)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelCampaignName;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.Label labelTestEmail;
        public System.Windows.Forms.NumericUpDown numericUpDownBlockSize;
        public System.Windows.Forms.NumericUpDown numericUpDownTestMaximum;
        public System.Windows.Forms.CheckBox checkBoxCheckAddresses;
        private System.Windows.Forms.Button buttonSend;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.Button buttonCancel;
    }
}
