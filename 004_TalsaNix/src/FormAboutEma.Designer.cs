namespace TalsaNix
{
    partial class FormAboutEma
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
            this.components = new System.ComponentModel.Container();
            this.labelApplicationName = new System.Windows.Forms.Label();
            this.labelVersionDesc = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.panelLicense = new System.Windows.Forms.Panel();
            this.labelLicenseTypeDesc = new System.Windows.Forms.Label();
            this.labelLicenseType = new System.Windows.Forms.Label();
            this.labelLicenseDesc = new System.Windows.Forms.Label();
            this.labelLicense = new System.Windows.Forms.Label();
            this.labelLicenseOwnerDesc = new System.Windows.Forms.Label();
            this.labelLicenseOwner = new System.Windows.Forms.Label();
            this.linkLabelPurchase = new System.Windows.Forms.LinkLabel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.panelLicense.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelApplicationName
            // 
            this.labelApplicationName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.labelApplicationName.Location = new System.Drawing.Point(12, 12);
            this.labelApplicationName.Name = "labelApplicationName";
            this.labelApplicationName.Size = new System.Drawing.Size(396, 30);
            // 
            // labelVersionDesc
            // 
            this.labelVersionDesc.Location = new System.Drawing.Point(12, 50);
            this.labelVersionDesc.Name = "labelVersionDesc";
            this.labelVersionDesc.Size = new System.Drawing.Size(110, 20);
            this.labelVersionDesc.Text = "Version:";
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(128, 50);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(280, 20);
            // 
            // panelLicense
            // 
            this.panelLicense.Controls.Add(this.labelLicenseTypeDesc);
            this.panelLicense.Controls.Add(this.labelLicenseType);
            this.panelLicense.Controls.Add(this.labelLicenseDesc);
            this.panelLicense.Controls.Add(this.labelLicense);
            this.panelLicense.Controls.Add(this.labelLicenseOwnerDesc);
            this.panelLicense.Controls.Add(this.labelLicenseOwner);
            this.panelLicense.Location = new System.Drawing.Point(12, 76);
            this.panelLicense.Name = "panelLicense";
            this.panelLicense.Size = new System.Drawing.Size(396, 70);
            // 
            // labelLicenseTypeDesc
            // 
            this.labelLicenseTypeDesc.Location = new System.Drawing.Point(0, 0);
            this.labelLicenseTypeDesc.Name = "labelLicenseTypeDesc";
            this.labelLicenseTypeDesc.Size = new System.Drawing.Size(110, 20);
            this.labelLicenseTypeDesc.Text = "Licence type:";
            // 
            // labelLicenseType
            // 
            this.labelLicenseType.Location = new System.Drawing.Point(116, 0);
            this.labelLicenseType.Name = "labelLicenseType";
            this.labelLicenseType.Size = new System.Drawing.Size(280, 20);
            this.labelLicenseType.Text = "No valid licence";
            // 
            // labelLicenseDesc
            // 
            this.labelLicenseDesc.Location = new System.Drawing.Point(0, 24);
            this.labelLicenseDesc.Name = "labelLicenseDesc";
            this.labelLicenseDesc.Size = new System.Drawing.Size(110, 20);
            this.labelLicenseDesc.Text = "Licence:";
            // 
            // labelLicense
            // 
            this.labelLicense.Location = new System.Drawing.Point(116, 24);
            this.labelLicense.Name = "labelLicense";
            this.labelLicense.Size = new System.Drawing.Size(280, 20);
            // 
            // labelLicenseOwnerDesc
            // 
            this.labelLicenseOwnerDesc.Location = new System.Drawing.Point(0, 48);
            this.labelLicenseOwnerDesc.Name = "labelLicenseOwnerDesc";
            this.labelLicenseOwnerDesc.Size = new System.Drawing.Size(110, 20);
            this.labelLicenseOwnerDesc.Text = "Owner:";
            // 
            // labelLicenseOwner
            // 
            this.labelLicenseOwner.Location = new System.Drawing.Point(116, 48);
            this.labelLicenseOwner.Name = "labelLicenseOwner";
            this.labelLicenseOwner.Size = new System.Drawing.Size(280, 20);
            // 
            // linkLabelPurchase
            // 
            this.linkLabelPurchase.AutoSize = true;
            this.linkLabelPurchase.Location = new System.Drawing.Point(12, 162);
            this.linkLabelPurchase.Name = "linkLabelPurchase";
            this.linkLabelPurchase.TabStop = true;
            this.linkLabelPurchase.Text = "Purchase a licence";
            this.linkLabelPurchase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPurchase_LinkClicked);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(318, 156);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 28);
            this.buttonOK.Text = "OK";
            // 
            // timerClose
            // 
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // FormAboutEma
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(420, 196);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.linkLabelPurchase);
            this.Controls.Add(this.panelLicense);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelVersionDesc);
            this.Controls.Add(this.labelApplicationName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAboutEma";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panelLicense.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelApplicationName;
        private System.Windows.Forms.Label labelVersionDesc;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Panel panelLicense;
        private System.Windows.Forms.Label labelLicenseTypeDesc;
        private System.Windows.Forms.Label labelLicenseType;
        private System.Windows.Forms.Label labelLicenseDesc;
        private System.Windows.Forms.Label labelLicense;
        private System.Windows.Forms.Label labelLicenseOwnerDesc;
        private System.Windows.Forms.Label labelLicenseOwner;
        private System.Windows.Forms.LinkLabel linkLabelPurchase;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Timer timerClose;
    }
}
