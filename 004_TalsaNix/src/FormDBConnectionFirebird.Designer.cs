namespace TalsaNix
{
    partial class FormDBConnectionFirebird
    {
        /// <summary> 
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true for native resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDBConnectionFirebird));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxLogOn = new System.Windows.Forms.GroupBox();
            this.buttonTestConnection = new System.Windows.Forms.Button();
            this.textBoxConnectionPassword = new System.Windows.Forms.TextBox();
            this.textBoxConnectionUserName = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.radioButtonAuthentWindows = new System.Windows.Forms.RadioButton();
            this.radioButtonAuthentSQLServer = new System.Windows.Forms.RadioButton();
            this.panelServer = new System.Windows.Forms.Panel();
            this.comboBoxServerName = new System.Windows.Forms.ComboBox();
            this.buttonServDetail = new System.Windows.Forms.Button();
            this.labelServerName = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxRememberPassword = new System.Windows.Forms.CheckBox();
            this.buttonOptions = new System.Windows.Forms.Button();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelLogin = new System.Windows.Forms.Label();
            this.labelLPassword = new System.Windows.Forms.Label();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.panelMain = new System.Windows.Forms.Panel();
            this.backgroundWorkerFindServers = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxLogOn.SuspendLayout();
            this.panelServer.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.ForeColor = System.Drawing.Color.Black;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBoxLogOn
            // 
            this.groupBoxLogOn.Controls.Add(this.buttonTestConnection);
            this.groupBoxLogOn.Controls.Add(this.textBoxConnectionPassword);
            this.groupBoxLogOn.Controls.Add(this.textBoxConnectionUserName);
            this.groupBoxLogOn.Controls.Add(this.labelPassword);
            this.groupBoxLogOn.Controls.Add(this.labelUserName);
            this.groupBoxLogOn.Controls.Add(this.radioButtonAuthentWindows);
            this.groupBoxLogOn.Controls.Add(this.radioButtonAuthentSQLServer);
            this.groupBoxLogOn.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxLogOn, "groupBoxLogOn");
            this.groupBoxLogOn.Name = "groupBoxLogOn";
            this.groupBoxLogOn.TabStop = false;
            // 
            // buttonTestConnection
            // 
            resources.ApplyResources(this.buttonTestConnection, "buttonTestConnection");
            this.buttonTestConnection.ForeColor = System.Drawing.Color.Black;
            this.buttonTestConnection.Name = "buttonTestConnection";
            this.buttonTestConnection.UseVisualStyleBackColor = true;
            this.buttonTestConnection.Click += new System.EventHandler(this.buttonTestConnection_Click);
            // 
            // textBoxConnectionPassword
            // 
            this.textBoxConnectionPassword.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxConnectionPassword, "textBoxConnectionPassword");
            this.textBoxConnectionPassword.Name = "textBoxConnectionPassword";
            this.textBoxConnectionPassword.TextChanged += new System.EventHandler(this.textBoxConnectionPassword_TextChanged);
            // 
            // textBoxConnectionUserName
            // 
            this.textBoxConnectionUserName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxConnectionUserName, "textBoxConnectionUserName");
            this.textBoxConnectionUserName.Name = "textBoxConnectionUserName";
            // 
            // labelPassword
            // 
            this.labelPassword.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelPassword, "labelPassword");
            this.labelPassword.Name = "labelPassword";
            // 
            // labelUserName
            // 
            this.labelUserName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelUserName, "labelUserName");
            this.labelUserName.Name = "labelUserName";
            // 
            // radioButtonAuthentWindows
            // 
            resources.ApplyResources(this.radioButtonAuthentWindows, "radioButtonAuthentWindows");
            this.radioButtonAuthentWindows.Checked = true;
            this.radioButtonAuthentWindows.ForeColor = System.Drawing.Color.Black;
            this.radioButtonAuthentWindows.Name = "radioButtonAuthentWindows";
            this.radioButtonAuthentWindows.TabStop = true;
            this.radioButtonAuthentWindows.UseVisualStyleBackColor = true;
            this.radioButtonAuthentWindows.CheckedChanged += new System.EventHandler(this.radioButtonAuthentWindows_CheckedChanged);
            // 
            // radioButtonAuthentSQLServer
            // 
            resources.ApplyResources(this.radioButtonAuthentSQLServer, "radioButtonAuthentSQLServer");
            this.radioButtonAuthentSQLServer.ForeColor = System.Drawing.Color.Black;
            this.radioButtonAuthentSQLServer.Name = "radioButtonAuthentSQLServer";
            this.radioButtonAuthentSQLServer.UseVisualStyleBackColor = true;
            // 
            // panelServer
            // 
            this.panelServer.Controls.Add(this.comboBoxServerName);
            this.panelServer.Controls.Add(this.buttonServDetail);
            this.panelServer.Controls.Add(this.labelServerName);
            this.panelServer.Controls.Add(this.groupBoxLogOn);
            resources.ApplyResources(this.panelServer, "panelServer");
            this.panelServer.Name = "panelServer";
            this.panelServer.VisibleChanged += new System.EventHandler(this.panelServer_VisibleChanged);
            // 
            // comboBoxServerName
            // 
            this.comboBoxServerName.ForeColor = System.Drawing.Color.Black;
            this.comboBoxServerName.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxServerName, "comboBoxServerName");
            this.comboBoxServerName.Name = "comboBoxServerName";
            // 
            // buttonServDetail
            // 
            this.buttonServDetail.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonServDetail, "buttonServDetail");
            this.buttonServDetail.ForeColor = System.Drawing.Color.Black;
            this.buttonServDetail.Image = global::TalsaNix.Properties.Resources.MenuTriangelB16;
            this.buttonServDetail.Name = "buttonServDetail";
            this.buttonServDetail.UseVisualStyleBackColor = false;
            this.buttonServDetail.Click += new System.EventHandler(this.buttonServDetail_Click);
            // 
            // labelServerName
            // 
            this.labelServerName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelServerName, "labelServerName");
            this.labelServerName.Name = "labelServerName";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.label2);
            this.panelBottom.Controls.Add(this.label1);
            this.panelBottom.Controls.Add(this.checkBoxRememberPassword);
            this.panelBottom.Controls.Add(this.buttonOptions);
            this.panelBottom.Controls.Add(this.textBoxUserName);
            this.panelBottom.Controls.Add(this.textBoxPassword);
            this.panelBottom.Controls.Add(this.labelLogin);
            this.panelBottom.Controls.Add(this.labelLPassword);
            this.panelBottom.Controls.Add(this.buttonLogin);
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Name = "label1";
            // 
            // checkBoxRememberPassword
            // 
            resources.ApplyResources(this.checkBoxRememberPassword, "checkBoxRememberPassword");
            this.checkBoxRememberPassword.ForeColor = System.Drawing.Color.Black;
            this.checkBoxRememberPassword.Name = "checkBoxRememberPassword";
            this.checkBoxRememberPassword.UseVisualStyleBackColor = true;
            // 
            // buttonOptions
            // 
            resources.ApplyResources(this.buttonOptions, "buttonOptions");
            this.buttonOptions.ForeColor = System.Drawing.Color.Black;
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.UseVisualStyleBackColor = true;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxUserName, "textBoxUserName");
            this.textBoxUserName.Name = "textBoxUserName";
            this.toolTip1.SetToolTip(this.textBoxUserName, resources.GetString("textBoxUserName.ToolTip"));
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            this.toolTip1.SetToolTip(this.textBoxPassword, resources.GetString("textBoxPassword.ToolTip"));
            // 
            // labelLogin
            // 
            this.labelLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelLogin.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelLogin, "labelLogin");
            this.labelLogin.Name = "labelLogin";
            // 
            // labelLPassword
            // 
            this.labelLPassword.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelLPassword.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelLPassword, "labelLPassword");
            this.labelLPassword.Name = "labelLPassword";
            // 
            // buttonLogin
            // 
            this.buttonLogin.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonLogin, "buttonLogin");
            this.buttonLogin.ForeColor = System.Drawing.Color.Black;
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.UseVisualStyleBackColor = true;
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Controls.Add(this.panelServer);
            this.panelMain.Controls.Add(this.panelBottom);
            this.panelMain.Name = "panelMain";
            // 
            // backgroundWorkerFindServers
            // 
            this.backgroundWorkerFindServers.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFindServers_DoWork);
            this.backgroundWorkerFindServers.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerFindServers_RunWorkerCompleted);
            // 
            // FormDBConnectionFirebird
            // 
            this.AcceptButton = this.buttonLogin;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDBConnectionFirebird";
            this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormDBConnection_ShowFormFirst_IForm);
            this.groupBoxLogOn.ResumeLayout(false);
            this.groupBoxLogOn.PerformLayout();
            this.panelServer.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBoxLogOn;
        private System.Windows.Forms.TextBox textBoxConnectionUserName;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.RadioButton radioButtonAuthentSQLServer;
        private System.Windows.Forms.RadioButton radioButtonAuthentWindows;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Label labelServerName;
        private System.Windows.Forms.Label labelLogin;
        private System.Windows.Forms.Label labelLPassword;
        private System.Windows.Forms.Button buttonLogin;
        private System.Windows.Forms.Button buttonServDetail;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Button buttonOptions;
        private System.ComponentModel.BackgroundWorker backgroundWorkerFindServers;
        public System.Windows.Forms.TextBox textBoxConnectionPassword;
        public System.Windows.Forms.Panel panelServer;
        public System.Windows.Forms.TextBox textBoxUserName;
        public System.Windows.Forms.CheckBox checkBoxRememberPassword;
        public System.Windows.Forms.TextBox textBoxPassword;
        public System.Windows.Forms.ComboBox comboBoxServerName;
        private System.Windows.Forms.Button buttonTestConnection;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
