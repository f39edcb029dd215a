namespace TalsaNix
{
    partial class FormCampaignRunning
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
            this.labelMessagesCountDesc = new System.Windows.Forms.Label();
            this.labelMessagesCount = new System.Windows.Forms.Label();
            this.labelSentCountDesc = new System.Windows.Forms.Label();
            this.labelSentCount = new System.Windows.Forms.Label();
            this.labelDuplicatedDesc = new System.Windows.Forms.Label();
            this.labelDuplicated = new System.Windows.Forms.Label();
            this.labelErrorCountDesc = new System.Windows.Forms.Label();
            this.labelErrorCount = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessagesCountDesc
            // 
            this.labelMessagesCountDesc.Location = new System.Drawing.Point(12, 12);
            this.labelMessagesCountDesc.Name = "labelMessagesCountDesc";
            this.labelMessagesCountDesc.Size = new System.Drawing.Size(160, 20);
            this.labelMessagesCountDesc.Text = "Messages:";
            // 
            // labelMessagesCount
            // 
            this.labelMessagesCount.Location = new System.Drawing.Point(180, 12);
            this.labelMessagesCount.Name = "labelMessagesCount";
            this.labelMessagesCount.Size = new System.Drawing.Size(100, 20);
            this.labelMessagesCount.Text = "0";
            // 
            // labelSentCountDesc
            // 
            this.labelSentCountDesc.Location = new System.Drawing.Point(12, 36);
            this.labelSentCountDesc.Name = "labelSentCountDesc";
            this.labelSentCountDesc.Size = new System.Drawing.Size(160, 20);
            this.labelSentCountDesc.Text = "Processed:";
            // 
            // labelSentCount
            // 
            this.labelSentCount.Location = new System.Drawing.Point(180, 36);
            this.labelSentCount.Name = "labelSentCount";
            this.labelSentCount.Size = new System.Drawing.Size(100, 20);
            this.labelSentCount.Text = "0";
            // 
            // labelDuplicatedDesc
            // 
            this.labelDuplicatedDesc.Location = new System.Drawing.Point(12, 60);
            this.labelDuplicatedDesc.Name = "labelDuplicatedDesc";
            this.labelDuplicatedDesc.Size = new System.Drawing.Size(160, 20);
            this.labelDuplicatedDesc.Text = "Duplicate addresses:";
            // 
            // labelDuplicated
            // 
            this.labelDuplicated.Location = new System.Drawing.Point(180, 60);
            this.labelDuplicated.Name = "labelDuplicated";
            this.labelDuplicated.Size = new System.Drawing.Size(100, 20);
            this.labelDuplicated.Text = "0";
            // 
            // labelErrorCountDesc
            // 
            this.labelErrorCountDesc.Location = new System.Drawing.Point(12, 84);
            this.labelErrorCountDesc.Name = "labelErrorCountDesc";
            this.labelErrorCountDesc.Size = new System.Drawing.Size(160, 20);
            this.labelErrorCountDesc.Text = "Errors:";
            // 
            // labelErrorCount
            // 
            this.labelErrorCount.Location = new System.Drawing.Point(180, 84);
            this.labelErrorCount.Name = "labelErrorCount";
            this.labelErrorCount.Size = new System.Drawing.Size(100, 20);
            this.labelErrorCount.Text = "0";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 112);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(376, 20);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(288, 142);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 28);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormCampaignRunning
            // 
            this.ClientSize = new System.Drawing.Size(400, 182);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelErrorCount);
            this.Controls.Add(this.labelErrorCountDesc);
            this.Controls.Add(this.labelDuplicated);
            this.Controls.Add(this.labelDuplicatedDesc);
            this.Controls.Add(this.labelSentCount);
            this.Controls.Add(this.labelSentCountDesc);
            this.Controls.Add(this.labelMessagesCount);
            this.Controls.Add(this.labelMessagesCountDesc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCampaignRunning";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCampaignRunning_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelMessagesCountDesc;
        public System.Windows.Forms.Label labelMessagesCount;
        private System.Windows.Forms.Label labelSentCountDesc;
        public System.Windows.Forms.Label labelSentCount;
        private System.Windows.Forms.Label labelDuplicatedDesc;
        public System.Windows.Forms.Label labelDuplicated;
        private System.Windows.Forms.Label labelErrorCountDesc;
        public System.Windows.Forms.Label labelErrorCount;
        public System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button buttonCancel;
    }
}
