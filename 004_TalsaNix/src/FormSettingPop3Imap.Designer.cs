namespace TalsaNix {
    partial class FormSettingPop3Imap {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettingPop3Imap));
            this.comboBoxServerType = new System.Windows.Forms.ComboBox();
            this.labelServetType = new System.Windows.Forms.Label();
            this.labelServetType2 = new System.Windows.Forms.Label();
            this.checkBoxSSL = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelPort = new System.Windows.Forms.Label();
            this.labelServer = new System.Windows.Forms.Label();
            this.textBoxServer = new System.Windows.Forms.TextBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxLoginName = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxIMAPDirectory = new System.Windows.Forms.TextBox();
            this.labelIMAPDirectory = new System.Windows.Forms.Label();
            this.buttonTestConnection = new System.Windows.Forms.Button();
            this.radioButtonAuthenticationText = new System.Windows.Forms.RadioButton();
            this.radioButtonAuthenticationPassword = new System.Windows.Forms.RadioButton();
            this.radioButtonAuthenticationApop = new System.Windows.Forms.RadioButton();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxAccountName = new System.Windows.Forms.TextBox();
            this.checkBoxDeleteMessages = new System.Windows.Forms.CheckBox();
            this.panelIncoming = new System.Windows.Forms.Panel();
            this.comboBoxPort = new System.Windows.Forms.ComboBox();
            this.linkLabelAutoDetect = new System.Windows.Forms.LinkLabel();
            this.buttonAutoDetect = new System.Windows.Forms.Button();
            this.labelWait = new System.Windows.Forms.Label();
            this.panelIncoming.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxServerType
            // 
            resources.ApplyResources(this.comboBoxServerType, "comboBoxServerType");
            this.comboBoxServerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxServerType.FormattingEnabled = true;
            this.comboBoxServerType.Items.AddRange(new object[] {
            resources.GetString("comboBoxServerType.Items"),
            resources.GetString("comboBoxServerType.Items1")});
            this.comboBoxServerType.Name = "comboBoxServerType";
            this.comboBoxServerType.SelectedIndexChanged += new System.EventHandler(this.comboBoxServerType_SelectedIndexChanged);
            // 
            // labelServetType
            // 
            resources.ApplyResources(this.labelServetType, "labelServetType");
            this.labelServetType.ForeColor = System.Drawing.Color.Black;
            this.labelServetType.Name = "labelServetType";
            // 
            // labelServetType2
            // 
            resources.ApplyResources(this.labelServetType2, "labelServetType2");
            this.labelServetType2.ForeColor = System.Drawing.Color.Black;
            this.labelServetType2.Name = "labelServetType2";
            this.labelServetType2.Click += new System.EventHandler(this.labelServetType2_Click);
            // 
            // checkBoxSSL
            // 
            resources.ApplyResources(this.checkBoxSSL, "checkBoxSSL");
            this.checkBoxSSL.ForeColor = System.Drawing.Color.Black;
            this.checkBoxSSL.Name = "checkBoxSSL";
            this.checkBoxSSL.ThreeState = true;
            this.checkBoxSSL.UseVisualStyleBackColor = true;
            this.checkBoxSSL.CheckedChanged += new System.EventHandler(this.checkBoxSSL_CheckedChanged);
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.BackColor = System.Drawing.Color.DarkGray;
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.ForeColor = System.Drawing.Color.Black;
            this.buttonSave.Image = global::TalsaNix.Properties.Resources.OKW20;
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.Color.DarkGray;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ForeColor = System.Drawing.Color.Black;
            this.buttonCancel.Image = global::TalsaNix.Properties.Resources.CancelW20;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelPort
            // 
            resources.ApplyResources(this.labelPort, "labelPort");
            this.labelPort.ForeColor = System.Drawing.Color.Black;
            this.labelPort.Name = "labelPort";
            // 
            // labelServer
            // 
            resources.ApplyResources(this.labelServer, "labelServer");
            this.labelServer.ForeColor = System.Drawing.Color.Black;
            this.labelServer.Name = "labelServer";
            // 
            // textBoxServer
            // 
            resources.ApplyResources(this.textBoxServer, "textBoxServer");
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.TextChanged += new System.EventHandler(this.textBoxServer_TextChanged);
            // 
            // labelUserName
            // 
            resources.ApplyResources(this.labelUserName, "labelUserName");
            this.labelUserName.ForeColor = System.Drawing.Color.Black;
            this.labelUserName.Name = "labelUserName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Name = "label2";
            // 
            // textBoxLoginName
            // 
            resources.ApplyResources(this.textBoxLoginName, "textBoxLoginName");
            this.textBoxLoginName.Name = "textBoxLoginName";
            this.textBoxLoginName.TextChanged += new System.EventHandler(this.textBoxServer_TextChanged);
            this.textBoxLoginName.Enter += new System.EventHandler(this.textBoxLoginName_Enter);
            this.textBoxLoginName.Leave += new System.EventHandler(this.textBoxLoginName_Leave);
            // 
            // textBoxPassword
            // 
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            // 
            // textBoxIMAPDirectory
            // 
            resources.ApplyResources(this.textBoxIMAPDirectory, "textBoxIMAPDirectory");
            this.textBoxIMAPDirectory.Name = "textBoxIMAPDirectory";
            // 
            // labelIMAPDirectory
            // 
            resources.ApplyResources(this.labelIMAPDirectory, "labelIMAPDirectory");
            this.labelIMAPDirectory.ForeColor = System.Drawing.Color.Black;
            this.labelIMAPDirectory.Name = "labelIMAPDirectory";
            // 
            // buttonTestConnection
            // 
            resources.ApplyResources(this.buttonTestConnection, "buttonTestConnection");
            this.buttonTestConnection.BackColor = System.Drawing.Color.DarkGray;
            this.buttonTestConnection.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonTestConnection.ForeColor = System.Drawing.Color.Black;
            this.buttonTestConnection.Image = global::TalsaNix.Properties.Resources.Start20;
            this.buttonTestConnection.Name = "buttonTestConnection";
            this.buttonTestConnection.UseVisualStyleBackColor = false;
            this.buttonTestConnection.Click += new System.EventHandler(this.buttonTestConnection_Click);
            // 
            // radioButtonAuthenticationText
            // 
            resources.ApplyResources(this.radioButtonAuthenticationText, "radioButtonAuthenticationText");
            this.radioButtonAuthenticationText.Checked = true;
            this.radioButtonAuthenticationText.ForeColor = System.Drawing.Color.Black;
            this.radioButtonAuthenticationText.Name = "radioButtonAuthenticationText";
            this.radioButtonAuthenticationText.TabStop = true;
            this.radioButtonAuthenticationText.UseVisualStyleBackColor = true;
            this.radioButtonAuthenticationText.CheckedChanged += new System.EventHandler(this.radioButtonAuthenticationPassword_CheckedChanged);
            // 
            // radioButtonAuthenticationPassword
            // 
            resources.ApplyResources(this.radioButtonAuthenticationPassword, "radioButtonAuthenticationPassword");
            this.radioButtonAuthenticationPassword.ForeColor = System.Drawing.Color.Black;
            this.radioButtonAuthenticationPassword.Name = "radioButtonAuthenticationPassword";
            this.radioButtonAuthenticationPassword.UseVisualStyleBackColor = true;
            this.radioButtonAuthenticationPassword.CheckedChanged += new System.EventHandler(this.radioButtonAuthenticationPassword_CheckedChanged);
            // 
            // radioButtonAuthenticationApop
            // 
            resources.ApplyResources(this.radioButtonAuthenticationApop, "radioButtonAuthenticationApop");
            this.radioButtonAuthenticationApop.ForeColor = System.Drawing.Color.Black;
            this.radioButtonAuthenticationApop.Name = "radioButtonAuthenticationApop";
            this.radioButtonAuthenticationApop.UseVisualStyleBackColor = true;
            this.radioButtonAuthenticationApop.CheckedChanged += new System.EventHandler(this.radioButtonAuthenticationPassword_CheckedChanged);
            // 
            // textBoxDescription
            // 
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.Name = "textBoxDescription";
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.ForeColor = System.Drawing.Color.Black;
            this.labelDescription.Name = "labelDescription";
            // 
            // textBoxAccountName
            // 
            resources.ApplyResources(this.textBoxAccountName, "textBoxAccountName");
            this.textBoxAccountName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxAccountName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxAccountName.ForeColor = System.Drawing.Color.Black;
            this.textBoxAccountName.Name = "textBoxAccountName";
            this.textBoxAccountName.ReadOnly = true;
            // 
            // checkBoxDeleteMessages
            // 
            resources.ApplyResources(this.checkBoxDeleteMessages, "checkBoxDeleteMessages");
            this.checkBoxDeleteMessages.Checked = true;
            this.checkBoxDeleteMessages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDeleteMessages.ForeColor = System.Drawing.Color.Black;
            this.checkBoxDeleteMessages.Name = "checkBoxDeleteMessages";
            this.checkBoxDeleteMessages.ThreeState = true;
            this.checkBoxDeleteMessages.UseVisualStyleBackColor = true;
            this.checkBoxDeleteMessages.CheckedChanged += new System.EventHandler(this.checkBoxDeleteMessages_CheckedChanged);
            // 
            // panelIncoming
            // 
            resources.ApplyResources(this.panelIncoming, "panelIncoming");
            this.panelIncoming.Controls.Add(this.comboBoxPort);
            this.panelIncoming.Controls.Add(this.linkLabelAutoDetect);
            this.panelIncoming.Controls.Add(this.buttonAutoDetect);
            this.panelIncoming.Controls.Add(this.labelWait);
            this.panelIncoming.Controls.Add(this.textBoxAccountName);
            this.panelIncoming.Controls.Add(this.checkBoxDeleteMessages);
            this.panelIncoming.Controls.Add(this.comboBoxServerType);
            this.panelIncoming.Controls.Add(this.labelServetType);
            this.panelIncoming.Controls.Add(this.labelDescription);
            this.panelIncoming.Controls.Add(this.labelServetType2);
            this.panelIncoming.Controls.Add(this.textBoxDescription);
            this.panelIncoming.Controls.Add(this.checkBoxSSL);
            this.panelIncoming.Controls.Add(this.radioButtonAuthenticationApop);
            this.panelIncoming.Controls.Add(this.buttonCancel);
            this.panelIncoming.Controls.Add(this.radioButtonAuthenticationPassword);
            this.panelIncoming.Controls.Add(this.buttonSave);
            this.panelIncoming.Controls.Add(this.radioButtonAuthenticationText);
            this.panelIncoming.Controls.Add(this.labelPort);
            this.panelIncoming.Controls.Add(this.buttonTestConnection);
            this.panelIncoming.Controls.Add(this.labelIMAPDirectory);
            this.panelIncoming.Controls.Add(this.labelServer);
            this.panelIncoming.Controls.Add(this.textBoxIMAPDirectory);
            this.panelIncoming.Controls.Add(this.textBoxServer);
            this.panelIncoming.Controls.Add(this.textBoxPassword);
            this.panelIncoming.Controls.Add(this.labelUserName);
            this.panelIncoming.Controls.Add(this.textBoxLoginName);
            this.panelIncoming.Controls.Add(this.label2);
            this.panelIncoming.Name = "panelIncoming";
            // 
            // comboBoxPort
            // 
            this.comboBoxPort.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("comboBoxPort.AutoCompleteCustomSource"),
            resources.GetString("comboBoxPort.AutoCompleteCustomSource1"),
            resources.GetString("comboBoxPort.AutoCompleteCustomSource2"),
            resources.GetString("comboBoxPort.AutoCompleteCustomSource3")});
            this.comboBoxPort.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBoxPort.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.comboBoxPort.FormattingEnabled = true;
            this.comboBoxPort.Items.AddRange(new object[] {
            resources.GetString("comboBoxPort.Items"),
            resources.GetString("comboBoxPort.Items1"),
            resources.GetString("comboBoxPort.Items2"),
            resources.GetString("comboBoxPort.Items3")});
            resources.ApplyResources(this.comboBoxPort, "comboBoxPort");
            this.comboBoxPort.Name = "comboBoxPort";
            // 
            // linkLabelAutoDetect
            // 
            this.linkLabelAutoDetect.ForeColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.linkLabelAutoDetect, "linkLabelAutoDetect");
            this.linkLabelAutoDetect.LinkColor = System.Drawing.Color.Black;
            this.linkLabelAutoDetect.Name = "linkLabelAutoDetect";
            this.linkLabelAutoDetect.TabStop = true;
            this.linkLabelAutoDetect.UseCompatibleTextRendering = true;
            this.linkLabelAutoDetect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAutoDetect_LinkClicked);
            // 
            // buttonAutoDetect
            // 
            resources.ApplyResources(this.buttonAutoDetect, "buttonAutoDetect");
            this.buttonAutoDetect.BackColor = System.Drawing.Color.DarkGray;
            this.buttonAutoDetect.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAutoDetect.ForeColor = System.Drawing.Color.White;
            this.buttonAutoDetect.Image = global::TalsaNix.Properties.Resources.AutoconfigW20;
            this.buttonAutoDetect.Name = "buttonAutoDetect";
            this.buttonAutoDetect.UseVisualStyleBackColor = false;
            this.buttonAutoDetect.Click += new System.EventHandler(this.buttonAutoDetect_Click);
            // 
            // labelWait
            // 
            resources.ApplyResources(this.labelWait, "labelWait");
            this.labelWait.ForeColor = System.Drawing.Color.OrangeRed;
            this.labelWait.Name = "labelWait";
            // 
            // FormSettingPop3Imap
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.panelIncoming);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "FormSettingPop3Imap";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSettingPop3Imap_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSettingPop3Imap_FormClosed);
            this.Load += new System.EventHandler(this.FormSettingPop3Imap_Load);
            this.Resize += new System.EventHandler(this.FormSettingPop3Imap_Resize);
            this.panelIncoming.ResumeLayout(false);
            this.panelIncoming.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxServerType;
        private System.Windows.Forms.Label labelServetType;
        private System.Windows.Forms.Label labelServetType2;
        private System.Windows.Forms.CheckBox checkBoxSSL;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.Label labelServer;
        private System.Windows.Forms.TextBox textBoxServer;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxLoginName;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxIMAPDirectory;
        private System.Windows.Forms.Label labelIMAPDirectory;
        private System.Windows.Forms.Button buttonTestConnection;
        private System.Windows.Forms.RadioButton radioButtonAuthenticationText;
        private System.Windows.Forms.RadioButton radioButtonAuthenticationPassword;
        private System.Windows.Forms.RadioButton radioButtonAuthenticationApop;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxAccountName;
        private System.Windows.Forms.CheckBox checkBoxDeleteMessages;
        private System.Windows.Forms.Panel panelIncoming;
        private System.Windows.Forms.Label labelWait;
        private System.Windows.Forms.Button buttonAutoDetect;
        private System.Windows.Forms.LinkLabel linkLabelAutoDetect;
        private System.Windows.Forms.ComboBox comboBoxPort;
    }
}
