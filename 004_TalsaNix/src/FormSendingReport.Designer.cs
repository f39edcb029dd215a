namespace TalsaNix
{
    partial class FormSendingReport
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
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelMessagesCountDesc = new System.Windows.Forms.Label();
            this.labelMessagesCount = new System.Windows.Forms.Label();
            this.labelSentCountDesc = new System.Windows.Forms.Label();
            this.labelSentCount = new System.Windows.Forms.Label();
            this.labelErrorCountDesc = new System.Windows.Forms.Label();
            this.labelErrorCount = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.labelTitle.Location = new System.Drawing.Point(12, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(296, 24);
            this.labelTitle.Text = "Sending has finished";
            // 
            // labelMessagesCountDesc
            // 
            this.labelMessagesCountDesc.Location = new System.Drawing.Point(12, 44);
            this.labelMessagesCountDesc.Name = "labelMessagesCountDesc";
            this.labelMessagesCountDesc.Size = new System.Drawing.Size(160, 20);
            this.labelMessagesCountDesc.Text = "Messages:";
            // 
            // labelMessagesCount
            // 
            this.labelMessagesCount.Location = new System.Drawing.Point(180, 44);
            this.labelMessagesCount.Name = "labelMessagesCount";
            this.labelMessagesCount.Size = new System.Drawing.Size(128, 20);
            // 
            // labelSentCountDesc
            // 
            this.labelSentCountDesc.Location = new System.Drawing.Point(12, 68);
            this.labelSentCountDesc.Name = "labelSentCountDesc";
            this.labelSentCountDesc.Size = new System.Drawing.Size(160, 20);
            this.labelSentCountDesc.Text = "Processed:";
            // 
            // labelSentCount
            // 
            this.labelSentCount.Location = new System.Drawing.Point(180, 68);
            this.labelSentCount.Name = "labelSentCount";
            this.labelSentCount.Size = new System.Drawing.Size(128, 20);
            // 
            // labelErrorCountDesc
            // 
            this.labelErrorCountDesc.Location = new System.Drawing.Point(12, 92);
            this.labelErrorCountDesc.Name = "labelErrorCountDesc";
            this.labelErrorCountDesc.Size = new System.Drawing.Size(160, 20);
            this.labelErrorCountDesc.Text = "Errors:";
            // 
            // labelErrorCount
            // 
            this.labelErrorCount.Location = new System.Drawing.Point(180, 92);
            this.labelErrorCount.Name = "labelErrorCount";
            this.labelErrorCount.Size = new System.Drawing.Size(128, 20);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(218, 122);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 28);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // FormSendingReport
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(320, 162);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelErrorCount);
            this.Controls.Add(this.labelErrorCountDesc);
            this.Controls.Add(this.labelSentCount);
            this.Controls.Add(this.labelSentCountDesc);
            this.Controls.Add(this.labelMessagesCount);
            this.Controls.Add(this.labelMessagesCountDesc);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSendingReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelMessagesCountDesc;
        public System.Windows.Forms.Label labelMessagesCount;
        private System.Windows.Forms.Label labelSentCountDesc;
        public System.Windows.Forms.Label labelSentCount;
        private System.Windows.Forms.Label labelErrorCountDesc;
        public System.Windows.Forms.Label labelErrorCount;
        private System.Windows.Forms.Button buttonOK;
    }
}
