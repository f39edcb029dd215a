using FenmeDor;

namespace TalsaNix
{
    partial class FormGoogleAnalytics
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Label labelCampaignSource;
        private System.Windows.Forms.Label labelCampaignMedium;
        private System.Windows.Forms.Label labelCampaignTerm;
        private System.Windows.Forms.Label labelCampaignName;
        private System.Windows.Forms.Label labelCampaignContent;
        private System.Windows.Forms.Button buttonInsert;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.LinkLabel linkLabelGoogleInfo;
        private System.Windows.Forms.Label labelChangeIn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGoogleAnalytics));
            this.labelInfo = new System.Windows.Forms.Label();
            this.textBoxCampaignSource = new System.Windows.Forms.TextBox();
            this.textBoxCampaignMedium = new System.Windows.Forms.TextBox();
            this.textBoxCampaignTerm = new System.Windows.Forms.TextBox();
            this.textBoxCampaignName = new System.Windows.Forms.TextBox();
            this.textBoxCampaignContent = new System.Windows.Forms.TextBox();
            this.labelCampaignSource = new System.Windows.Forms.Label();
            this.labelCampaignMedium = new System.Windows.Forms.Label();
            this.labelCampaignTerm = new System.Windows.Forms.Label();
            this.labelCampaignName = new System.Windows.Forms.Label();
            this.labelCampaignContent = new System.Windows.Forms.Label();
            this.buttonInsert = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.linkLabelGoogleInfo = new System.Windows.Forms.LinkLabel();
            this.comboBoxChangeIn = new System.Windows.Forms.ComboBox();
            this.labelChangeIn = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.ForeColor = System.Drawing.Color.Black;
            this.labelInfo.Name = "labelInfo";
            // 
            // textBoxCampaignSource
            // 
            resources.ApplyResources(this.textBoxCampaignSource, "textBoxCampaignSource");
            this.textBoxCampaignSource.Name = "textBoxCampaignSource";
            this.textBoxCampaignSource.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxCampaignSource_Validating);
            // 
            // textBoxCampaignMedium
            // 
            resources.ApplyResources(this.textBoxCampaignMedium, "textBoxCampaignMedium");
            this.textBoxCampaignMedium.Name = "textBoxCampaignMedium";
            this.textBoxCampaignMedium.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxCampaignMedium_Validating);
            // 
            // textBoxCampaignTerm
            // 
            resources.ApplyResources(this.textBoxCampaignTerm, "textBoxCampaignTerm");
            this.textBoxCampaignTerm.Name = "textBoxCampaignTerm";
            // 
            // textBoxCampaignName
            // 
            resources.ApplyResources(this.textBoxCampaignName, "textBoxCampaignName");
            this.textBoxCampaignName.Name = "textBoxCampaignName";
            this.textBoxCampaignName.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxCampaignName_Validating);
            // 
            // textBoxCampaignContent
            // 
            resources.ApplyResources(this.textBoxCampaignContent, "textBoxCampaignContent");
            this.textBoxCampaignContent.Name = "textBoxCampaignContent";
            // 
            // labelCampaignSource
            // 
            resources.ApplyResources(this.labelCampaignSource, "labelCampaignSource");
            this.labelCampaignSource.ForeColor = System.Drawing.Color.Black;
            this.labelCampaignSource.Name = "labelCampaignSource";
            // 
            // labelCampaignMedium
            // 
            resources.ApplyResources(this.labelCampaignMedium, "labelCampaignMedium");
            this.labelCampaignMedium.ForeColor = System.Drawing.Color.Black;
            this.labelCampaignMedium.Name = "labelCampaignMedium";
            // 
            // labelCampaignTerm
            // 
            resources.ApplyResources(this.labelCampaignTerm, "labelCampaignTerm");
            this.labelCampaignTerm.ForeColor = System.Drawing.Color.Black;
            this.labelCampaignTerm.Name = "labelCampaignTerm";
            // 
            // labelCampaignName
            // 
            resources.ApplyResources(this.labelCampaignName, "labelCampaignName");
            this.labelCampaignName.ForeColor = System.Drawing.Color.Black;
            this.labelCampaignName.Name = "labelCampaignName";
            // 
            // labelCampaignContent
            // 
            resources.ApplyResources(this.labelCampaignContent, "labelCampaignContent");
            this.labelCampaignContent.ForeColor = System.Drawing.Color.Black;
            this.labelCampaignContent.Name = "labelCampaignContent";
            // 
            // buttonInsert
            // 
            resources.ApplyResources(this.buttonInsert, "buttonInsert");
            this.buttonInsert.BackColor = System.Drawing.Color.DarkGray;
            this.buttonInsert.CausesValidation = false;
            this.buttonInsert.ForeColor = System.Drawing.Color.White;
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.UseVisualStyleBackColor = false;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.BackColor = System.Drawing.Color.DarkGray;
            this.buttonRemove.CausesValidation = false;
            this.buttonRemove.ForeColor = System.Drawing.Color.White;
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = false;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.Color.DarkGray;
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // linkLabelGoogleInfo
            // 
            resources.ApplyResources(this.linkLabelGoogleInfo, "linkLabelGoogleInfo");
            this.linkLabelGoogleInfo.ForeColor = System.Drawing.Color.Black;
            this.linkLabelGoogleInfo.LinkColor = System.Drawing.Color.Black;
            this.linkLabelGoogleInfo.Name = "linkLabelGoogleInfo";
            this.linkLabelGoogleInfo.TabStop = true;
            this.linkLabelGoogleInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGoogleInfo_LinkClicked);
            // 
            // comboBoxChangeIn
            // 
            this.comboBoxChangeIn.ForeColor = System.Drawing.Color.Black;
            this.comboBoxChangeIn.FormattingEnabled = true;
            this.comboBoxChangeIn.Items.AddRange(new object[] {
            resources.GetString("comboBoxChangeIn.Items"),
            resources.GetString("comboBoxChangeIn.Items1"),
            resources.GetString("comboBoxChangeIn.Items2")});
            resources.ApplyResources(this.comboBoxChangeIn, "comboBoxChangeIn");
            this.comboBoxChangeIn.Name = "comboBoxChangeIn";
            this.comboBoxChangeIn.SelectedIndexChanged += new System.EventHandler(this.comboBoxChangeIn_SelectedIndexChanged);
            // 
            // labelChangeIn
            // 
            resources.ApplyResources(this.labelChangeIn, "labelChangeIn");
            this.labelChangeIn.ForeColor = System.Drawing.Color.Black;
            this.labelChangeIn.Name = "labelChangeIn";
            // 
            // FormGoogleAnalytics
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelChangeIn);
            this.Controls.Add(this.comboBoxChangeIn);
            this.Controls.Add(this.linkLabelGoogleInfo);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonInsert);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.labelCampaignContent);
            this.Controls.Add(this.labelCampaignName);
            this.Controls.Add(this.labelCampaignTerm);
            this.Controls.Add(this.labelCampaignMedium);
            this.Controls.Add(this.labelCampaignSource);
            this.Controls.Add(this.textBoxCampaignContent);
            this.Controls.Add(this.textBoxCampaignName);
            this.Controls.Add(this.textBoxCampaignTerm);
            this.Controls.Add(this.textBoxCampaignMedium);
            this.Controls.Add(this.textBoxCampaignSource);
            this.Controls.Add(this.labelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGoogleAnalytics";
            this.ShowFormFirst_IForm += new I_Form.ShowFormFirstFormHandler(this.FormGoogleAnalytics_ShowFormFirst_IForm);
            this.Load += new System.EventHandler(this.FormGoogleAnalytics_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
