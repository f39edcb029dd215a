namespace TalsaNix
{
	partial class FormLoginFirebird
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLoginFirebird));
			this.buttonTest = new System.Windows.Forms.Button();
			this.buttonLogin = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelRemoteConnection = new System.Windows.Forms.Panel();
			this.linkLabelCreateDatabase = new System.Windows.Forms.LinkLabel();
			this.labelLoclaPathDescription = new System.Windows.Forms.Label();
			this.comboBoxServerType = new System.Windows.Forms.ComboBox();
			this.labelSrverType = new System.Windows.Forms.Label();
			this.buttonBrowseDb = new System.Windows.Forms.Button();
			this.textBoxDatabase = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.textBoxCharset = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.comboBoxFbServer = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.linkLabelConnectionString = new System.Windows.Forms.LinkLabel();
			this.textBoxUserName = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.textBoxConnectionString = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.openFileDialogDatabase = new System.Windows.Forms.OpenFileDialog();
			this.panelRemoteConnection.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonTest
			// 
			resources.ApplyResources(this.buttonTest, "buttonTest");
			this.buttonTest.BackColor = System.Drawing.Color.DarkGray;
			this.buttonTest.ForeColor = System.Drawing.Color.Black;
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.UseVisualStyleBackColor = false;
			this.buttonTest.Click += new System.EventHandler(this.buttonTestConnection_Click);
			// 
			// buttonLogin
			// 
			resources.ApplyResources(this.buttonLogin, "buttonLogin");
			this.buttonLogin.BackColor = System.Drawing.Color.DarkGray;
			this.buttonLogin.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonLogin.ForeColor = System.Drawing.Color.Black;
			this.buttonLogin.Name = "buttonLogin";
			this.buttonLogin.UseVisualStyleBackColor = false;
			this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackColor = System.Drawing.Color.DarkGray;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ForeColor = System.Drawing.Color.Black;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// panelRemoteConnection
			// 
			resources.ApplyResources(this.panelRemoteConnection, "panelRemoteConnection");
			this.panelRemoteConnection.Controls.Add(this.linkLabelCreateDatabase);
			this.panelRemoteConnection.Controls.Add(this.labelLoclaPathDescription);
			this.panelRemoteConnection.Controls.Add(this.comboBoxServerType);
			this.panelRemoteConnection.Controls.Add(this.labelSrverType);
			this.panelRemoteConnection.Controls.Add(this.buttonBrowseDb);
			this.panelRemoteConnection.Controls.Add(this.textBoxDatabase);
			this.panelRemoteConnection.Controls.Add(this.label22);
			this.panelRemoteConnection.Controls.Add(this.textBoxCharset);
			this.panelRemoteConnection.Controls.Add(this.label21);
			this.panelRemoteConnection.Controls.Add(this.label18);
			this.panelRemoteConnection.Controls.Add(this.comboBoxFbServer);
			this.panelRemoteConnection.Controls.Add(this.label17);
			this.panelRemoteConnection.Controls.Add(this.linkLabelConnectionString);
			this.panelRemoteConnection.Controls.Add(this.textBoxUserName);
			this.panelRemoteConnection.Controls.Add(this.label15);
			this.panelRemoteConnection.Controls.Add(this.textBoxPassword);
			this.panelRemoteConnection.Controls.Add(this.label14);
			this.panelRemoteConnection.Controls.Add(this.textBoxConnectionString);
			this.panelRemoteConnection.Controls.Add(this.label16);
			this.panelRemoteConnection.ForeColor = System.Drawing.Color.Black;
			this.panelRemoteConnection.Name = "panelRemoteConnection";
			// 
			// linkLabelCreateDatabase
			// 
			resources.ApplyResources(this.linkLabelCreateDatabase, "linkLabelCreateDatabase");
			this.linkLabelCreateDatabase.LinkColor = System.Drawing.Color.Blue;
			this.linkLabelCreateDatabase.Name = "linkLabelCreateDatabase";
			this.linkLabelCreateDatabase.TabStop = true;
			this.linkLabelCreateDatabase.UseCompatibleTextRendering = true;
			this.linkLabelCreateDatabase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreateDatabase_LinkClicked);
			// 
			// labelLoclaPathDescription
			// 
			this.labelLoclaPathDescription.ForeColor = System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(this.labelLoclaPathDescription, "labelLoclaPathDescription");
			this.labelLoclaPathDescription.Name = "labelLoclaPathDescription";
			// 
			// comboBoxServerType
			// 
			this.comboBoxServerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxServerType, "comboBoxServerType");
			this.comboBoxServerType.FormattingEnabled = true;
			this.comboBoxServerType.Items.AddRange(new object[] {
			resources.GetString("comboBoxServerType.Items"),
			resources.GetString("comboBoxServerType.Items1"),
			resources.GetString("comboBoxServerType.Items2")});
			this.comboBoxServerType.Name = "comboBoxServerType";
			this.comboBoxServerType.SelectedIndexChanged += new System.EventHandler(this.comboBoxServerType_SelectedIndexChanged);
			// 
			// labelSrverType
			// 
			this.labelSrverType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			resources.ApplyResources(this.labelSrverType, "labelSrverType");
			this.labelSrverType.Name = "labelSrverType";
			// 
			// buttonBrowseDb
			// 
			resources.ApplyResources(this.buttonBrowseDb, "buttonBrowseDb");
			this.buttonBrowseDb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.buttonBrowseDb.Name = "buttonBrowseDb";
			this.buttonBrowseDb.UseVisualStyleBackColor = true;
			this.buttonBrowseDb.Click += new System.EventHandler(this.buttonBrowseDb_Click);
			// 
			// textBoxDatabase
			// 
			resources.ApplyResources(this.textBoxDatabase, "textBoxDatabase");
			this.textBoxDatabase.Name = "textBoxDatabase";
			this.textBoxDatabase.TextChanged += new System.EventHandler(this.textBoxDatabase_TextChanged);
			// 
			// label22
			// 
			this.label22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// textBoxCharset
			// 
			resources.ApplyResources(this.textBoxCharset, "textBoxCharset");
			this.textBoxCharset.Name = "textBoxCharset";
			this.textBoxCharset.TextChanged += new System.EventHandler(this.textBoxCharset_TextChanged);
			// 
			// label21
			// 
			this.label21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// label18
			// 
			this.label18.ForeColor = System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// comboBoxFbServer
			// 
			resources.ApplyResources(this.comboBoxFbServer, "comboBoxFbServer");
			this.comboBoxFbServer.FormattingEnabled = true;
			this.comboBoxFbServer.Items.AddRange(new object[] {
			resources.GetString("comboBoxFbServer.Items"),
			resources.GetString("comboBoxFbServer.Items1"),
			resources.GetString("comboBoxFbServer.Items2")});
			this.comboBoxFbServer.Name = "comboBoxFbServer";
			this.comboBoxFbServer.SelectedIndexChanged += new System.EventHandler(this.comboBoxServer_SelectedIndexChanged);
			this.comboBoxFbServer.TextUpdate += new System.EventHandler(this.comboBoxFbServer_TextUpdate);
			// 
			// label17
			// 
			this.label17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// linkLabelConnectionString
			// 
			resources.ApplyResources(this.linkLabelConnectionString, "linkLabelConnectionString");
			this.linkLabelConnectionString.ForeColor = System.Drawing.Color.Silver;
			this.linkLabelConnectionString.LinkColor = System.Drawing.Color.Blue;
			this.linkLabelConnectionString.Name = "linkLabelConnectionString";
			this.linkLabelConnectionString.TabStop = true;
			this.linkLabelConnectionString.UseCompatibleTextRendering = true;
			this.linkLabelConnectionString.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelConnectionString_LinkClicked);
			// 
			// textBoxUserName
			// 
			resources.ApplyResources(this.textBoxUserName, "textBoxUserName");
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.TextChanged += new System.EventHandler(this.textBoxUserName_TextChanged);
			// 
			// label15
			// 
			this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// textBoxPassword
			// 
			resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
			// 
			// label14
			// 
			this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// textBoxConnectionString
			// 
			resources.ApplyResources(this.textBoxConnectionString, "textBoxConnectionString");
			this.textBoxConnectionString.Name = "textBoxConnectionString";
			this.textBoxConnectionString.TextChanged += new System.EventHandler(this.textBoxConnectionString_TextChanged);
			// 
			// label16
			// 
			this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// openFileDialogDatabase
			// 
			this.openFileDialogDatabase.FileName = "Envelomat.FDB";
			resources.ApplyResources(this.openFileDialogDatabase, "openFileDialogDatabase");
			// 
			// FormLoginFirebird
			// 
			this.AcceptButton = this.buttonLogin;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.panelRemoteConnection);
			this.Controls.Add(this.buttonTest);
			this.Controls.Add(this.buttonLogin);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLoginFirebird";
			this.panelRemoteConnection.ResumeLayout(false);
			this.panelRemoteConnection.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button buttonTest;
		private System.Windows.Forms.Button buttonLogin;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Panel panelRemoteConnection;
		private System.Windows.Forms.Button buttonBrowseDb;
		private System.Windows.Forms.TextBox textBoxDatabase;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox textBoxCharset;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ComboBox comboBoxFbServer;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.LinkLabel linkLabelConnectionString;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox textBoxConnectionString;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.OpenFileDialog openFileDialogDatabase;
		private System.Windows.Forms.ComboBox comboBoxServerType;
		private System.Windows.Forms.Label labelSrverType;
		private System.Windows.Forms.Label labelLoclaPathDescription;
		public System.Windows.Forms.LinkLabel linkLabelCreateDatabase;
	}
}
