namespace TalsaNix
{
	partial class FormDBConnection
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDBConnection));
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
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ForeColor = System.Drawing.Color.Black;
			this.buttonCancel.Name = "buttonCancel";
			this.toolTip1.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// groupBoxLogOn
			// 
			resources.ApplyResources(this.groupBoxLogOn, "groupBoxLogOn");
			this.groupBoxLogOn.Controls.Add(this.buttonTestConnection);
			this.groupBoxLogOn.Controls.Add(this.textBoxConnectionPassword);
			this.groupBoxLogOn.Controls.Add(this.textBoxConnectionUserName);
			this.groupBoxLogOn.Controls.Add(this.labelPassword);
			this.groupBoxLogOn.Controls.Add(this.labelUserName);
			this.groupBoxLogOn.Controls.Add(this.radioButtonAuthentWindows);
			this.groupBoxLogOn.Controls.Add(this.radioButtonAuthentSQLServer);
			this.groupBoxLogOn.ForeColor = System.Drawing.Color.Black;
			this.groupBoxLogOn.Name = "groupBoxLogOn";
			this.groupBoxLogOn.TabStop = false;
			this.toolTip1.SetToolTip(this.groupBoxLogOn, resources.GetString("groupBoxLogOn.ToolTip"));
			// 
			// buttonTestConnection
			// 
			resources.ApplyResources(this.buttonTestConnection, "buttonTestConnection");
			this.buttonTestConnection.ForeColor = System.Drawing.Color.Black;
			this.buttonTestConnection.Name = "buttonTestConnection";
			this.toolTip1.SetToolTip(this.buttonTestConnection, resources.GetString("buttonTestConnection.ToolTip"));
			this.buttonTestConnection.UseVisualStyleBackColor = true;
			this.buttonTestConnection.Click += new System.EventHandler(this.buttonTestConnection_Click);
			// 
			// textBoxConnectionPassword
			// 
			resources.ApplyResources(this.textBoxConnectionPassword, "textBoxConnectionPassword");
			this.textBoxConnectionPassword.ForeColor = System.Drawing.Color.Black;
			this.textBoxConnectionPassword.Name = "textBoxConnectionPassword";
			this.toolTip1.SetToolTip(this.textBoxConnectionPassword, resources.GetString("textBoxConnectionPassword.ToolTip"));
			this.textBoxConnectionPassword.TextChanged += new System.EventHandler(this.textBoxConnectionPassword_TextChanged);
			// 
			// textBoxConnectionUserName
			// 
			resources.ApplyResources(this.textBoxConnectionUserName, "textBoxConnectionUserName");
			this.textBoxConnectionUserName.ForeColor = System.Drawing.Color.Black;
			this.textBoxConnectionUserName.Name = "textBoxConnectionUserName";
			this.toolTip1.SetToolTip(this.textBoxConnectionUserName, resources.GetString("textBoxConnectionUserName.ToolTip"));
			// 
			// labelPassword
			// 
			resources.ApplyResources(this.labelPassword, "labelPassword");
			this.labelPassword.ForeColor = System.Drawing.Color.Black;
			this.labelPassword.Name = "labelPassword";
			this.toolTip1.SetToolTip(this.labelPassword, resources.GetString("labelPassword.ToolTip"));
			// 
			// labelUserName
			// 
			resources.ApplyResources(this.labelUserName, "labelUserName");
			this.labelUserName.ForeColor = System.Drawing.Color.Black;
			this.labelUserName.Name = "labelUserName";
			this.toolTip1.SetToolTip(this.labelUserName, resources.GetString("labelUserName.ToolTip"));
			// 
			// radioButtonAuthentWindows
			// 
			resources.ApplyResources(this.radioButtonAuthentWindows, "radioButtonAuthentWindows");
			this.radioButtonAuthentWindows.Checked = true;
			this.radioButtonAuthentWindows.ForeColor = System.Drawing.Color.Black;
			this.radioButtonAuthentWindows.Name = "radioButtonAuthentWindows";
			this.radioButtonAuthentWindows.TabStop = true;
			this.toolTip1.SetToolTip(this.radioButtonAuthentWindows, resources.GetString("radioButtonAuthentWindows.ToolTip"));
			this.radioButtonAuthentWindows.UseVisualStyleBackColor = true;
			this.radioButtonAuthentWindows.CheckedChanged += new System.EventHandler(this.radioButtonAuthentWindows_CheckedChanged);
			// 
			// radioButtonAuthentSQLServer
			// 
			resources.ApplyResources(this.radioButtonAuthentSQLServer, "radioButtonAuthentSQLServer");
			this.radioButtonAuthentSQLServer.ForeColor = System.Drawing.Color.Black;
			this.radioButtonAuthentSQLServer.Name = "radioButtonAuthentSQLServer";
			this.toolTip1.SetToolTip(this.radioButtonAuthentSQLServer, resources.GetString("radioButtonAuthentSQLServer.ToolTip"));
			this.radioButtonAuthentSQLServer.UseVisualStyleBackColor = true;
			// 
			// panelServer
			// 
			resources.ApplyResources(this.panelServer, "panelServer");
			this.panelServer.Controls.Add(this.comboBoxServerName);
			this.panelServer.Controls.Add(this.buttonServDetail);
			this.panelServer.Controls.Add(this.labelServerName);
			this.panelServer.Controls.Add(this.groupBoxLogOn);
			this.panelServer.Name = "panelServer";
			this.toolTip1.SetToolTip(this.panelServer, resources.GetString("panelServer.ToolTip"));
			this.panelServer.VisibleChanged += new System.EventHandler(this.panelServer_VisibleChanged);
			// 
			// comboBoxServerName
			// 
			resources.ApplyResources(this.comboBoxServerName, "comboBoxServerName");
			this.comboBoxServerName.ForeColor = System.Drawing.Color.Black;
			this.comboBoxServerName.FormattingEnabled = true;
			this.comboBoxServerName.Name = "comboBoxServerName";
			this.toolTip1.SetToolTip(this.comboBoxServerName, resources.GetString("comboBoxServerName.ToolTip"));
			// 
			// buttonServDetail
			// 
			resources.ApplyResources(this.buttonServDetail, "buttonServDetail");
			this.buttonServDetail.BackColor = System.Drawing.Color.WhiteSmoke;
			this.buttonServDetail.ForeColor = System.Drawing.Color.Black;
			this.buttonServDetail.Image = global::TalsaNix.Properties.Resources.MenuTriangelB16;
			this.buttonServDetail.Name = "buttonServDetail";
			this.toolTip1.SetToolTip(this.buttonServDetail, resources.GetString("buttonServDetail.ToolTip"));
			this.buttonServDetail.UseVisualStyleBackColor = false;
			this.buttonServDetail.Click += new System.EventHandler(this.buttonServDetail_Click);
			// 
			// labelServerName
			// 
			resources.ApplyResources(this.labelServerName, "labelServerName");
			this.labelServerName.ForeColor = System.Drawing.Color.Black;
			this.labelServerName.Name = "labelServerName";
			this.toolTip1.SetToolTip(this.labelServerName, resources.GetString("labelServerName.ToolTip"));
			// 
			// panelBottom
			// 
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.panelBottom.Controls.Add(this.checkBoxRememberPassword);
			this.panelBottom.Controls.Add(this.buttonOptions);
			this.panelBottom.Controls.Add(this.textBoxUserName);
			this.panelBottom.Controls.Add(this.textBoxPassword);
			this.panelBottom.Controls.Add(this.labelLogin);
			this.panelBottom.Controls.Add(this.labelLPassword);
			this.panelBottom.Controls.Add(this.buttonLogin);
			this.panelBottom.Controls.Add(this.buttonCancel);
			this.panelBottom.ForeColor = System.Drawing.Color.Black;
			this.panelBottom.Name = "panelBottom";
			this.toolTip1.SetToolTip(this.panelBottom, resources.GetString("panelBottom.ToolTip"));
			// 
			// checkBoxRememberPassword
			// 
			resources.ApplyResources(this.checkBoxRememberPassword, "checkBoxRememberPassword");
			this.checkBoxRememberPassword.ForeColor = System.Drawing.Color.Black;
			this.checkBoxRememberPassword.Name = "checkBoxRememberPassword";
			this.toolTip1.SetToolTip(this.checkBoxRememberPassword, resources.GetString("checkBoxRememberPassword.ToolTip"));
			this.checkBoxRememberPassword.UseVisualStyleBackColor = true;
			// 
			// buttonOptions
			// 
			resources.ApplyResources(this.buttonOptions, "buttonOptions");
			this.buttonOptions.ForeColor = System.Drawing.Color.Black;
			this.buttonOptions.Name = "buttonOptions";
			this.toolTip1.SetToolTip(this.buttonOptions, resources.GetString("buttonOptions.ToolTip"));
			this.buttonOptions.UseVisualStyleBackColor = true;
			this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
			// 
			// textBoxUserName
			// 
			resources.ApplyResources(this.textBoxUserName, "textBoxUserName");
			this.textBoxUserName.ForeColor = System.Drawing.Color.Black;
			this.textBoxUserName.Name = "textBoxUserName";
			this.toolTip1.SetToolTip(this.textBoxUserName, resources.GetString("textBoxUserName.ToolTip"));
			// 
			// textBoxPassword
			// 
			resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
			this.textBoxPassword.ForeColor = System.Drawing.Color.Black;
			this.textBoxPassword.Name = "textBoxPassword";
			this.toolTip1.SetToolTip(this.textBoxPassword, resources.GetString("textBoxPassword.ToolTip"));
			// 
			// labelLogin
			// 
			resources.ApplyResources(this.labelLogin, "labelLogin");
			this.labelLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.labelLogin.ForeColor = System.Drawing.Color.Black;
			this.labelLogin.Name = "labelLogin";
			this.toolTip1.SetToolTip(this.labelLogin, resources.GetString("labelLogin.ToolTip"));
			// 
			// labelLPassword
			// 
			resources.ApplyResources(this.labelLPassword, "labelLPassword");
			this.labelLPassword.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.labelLPassword.ForeColor = System.Drawing.Color.Black;
			this.labelLPassword.Name = "labelLPassword";
			this.toolTip1.SetToolTip(this.labelLPassword, resources.GetString("labelLPassword.ToolTip"));
			// 
			// buttonLogin
			// 
			resources.ApplyResources(this.buttonLogin, "buttonLogin");
			this.buttonLogin.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonLogin.ForeColor = System.Drawing.Color.Black;
			this.buttonLogin.Name = "buttonLogin";
			this.toolTip1.SetToolTip(this.buttonLogin, resources.GetString("buttonLogin.ToolTip"));
			this.buttonLogin.UseVisualStyleBackColor = true;
			this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
			// 
			// panelMain
			// 
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.Controls.Add(this.panelServer);
			this.panelMain.Controls.Add(this.panelBottom);
			this.panelMain.Name = "panelMain";
			this.toolTip1.SetToolTip(this.panelMain, resources.GetString("panelMain.ToolTip"));
			// 
			// backgroundWorkerFindServers
			// 
			this.backgroundWorkerFindServers.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFindServers_DoWork);
			this.backgroundWorkerFindServers.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerFindServers_RunWorkerCompleted);
			// 
			// FormDBConnection
			// 
			this.AcceptButton = this.buttonLogin;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.panelMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDBConnection";
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ShowFormFirst_IForm += new I_Form.ShowFormFirstFormHandler(this.FormDBConnection_ShowFormFirst_IForm);
			this.groupBoxLogOn.ResumeLayout(false);
			this.groupBoxLogOn.PerformLayout();
			this.panelServer.ResumeLayout(false);
			this.panelServer.PerformLayout();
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
	}
}
