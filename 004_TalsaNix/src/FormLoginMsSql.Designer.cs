namespace TalsaNix
{
	partial class FormLoginMsSql
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLoginMsSql));
			this.c_TabControl1 = new DraleZo.C_TabControl(this.components);
			this.tabPageDatabase = new System.Windows.Forms.TabPage();
			this.groupBoxLoginServer = new System.Windows.Forms.GroupBox();
			this.checkBoxDatabasePasswordRemember = new System.Windows.Forms.CheckBox();
			this.textBoxDatabasePassword = new System.Windows.Forms.TextBox();
			this.textBoxDatabaseUser = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.radioButtonDatabaseWindows = new System.Windows.Forms.RadioButton();
			this.radioButtonDatabaseMsSql = new System.Windows.Forms.RadioButton();
			this.comboBoxDatabaseName = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tabPageDatabaseFile = new System.Windows.Forms.TabPage();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.groupBoxLogOn = new System.Windows.Forms.GroupBox();
			this.checkBoxPassword = new System.Windows.Forms.CheckBox();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.textBoxUserName = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.labelUserName = new System.Windows.Forms.Label();
			this.radioButtonAuthentWindows = new System.Windows.Forms.RadioButton();
			this.radioButtonAuthentSQLServer = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxDatabaseFile = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.comboBoxServer = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxDatabaseType = new System.Windows.Forms.ComboBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonLogin = new System.Windows.Forms.Button();
			this.buttonTest = new System.Windows.Forms.Button();
			this.backgroundWorkerServers = new System.ComponentModel.BackgroundWorker();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.label7 = new System.Windows.Forms.Label();
			this.labelConnectionString = new System.Windows.Forms.Label();
			this.labelError = new System.Windows.Forms.Label();
			this.c_TabControl1.SuspendLayout();
			this.tabPageDatabase.SuspendLayout();
			this.groupBoxLoginServer.SuspendLayout();
			this.tabPageDatabaseFile.SuspendLayout();
			this.groupBoxLogOn.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// c_TabControl1
			// 
			this.c_TabControl1.Controls.Add(this.tabPageDatabase);
			this.c_TabControl1.Controls.Add(this.tabPageDatabaseFile);
			resources.ApplyResources(this.c_TabControl1, "c_TabControl1");
			this.c_TabControl1.EnableTabCaptions = true;
			this.c_TabControl1.Name = "c_TabControl1";
			this.c_TabControl1.OrderIndexOfSelectedPage = -1;
			this.c_TabControl1.SelectedIndex = 0;
			this.c_TabControl1.ShowBoder = false;
			// 
			// tabPageDatabase
			// 
			this.tabPageDatabase.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageDatabase.Controls.Add(this.groupBoxLoginServer);
			this.tabPageDatabase.Controls.Add(this.comboBoxDatabaseName);
			this.tabPageDatabase.Controls.Add(this.label3);
			resources.ApplyResources(this.tabPageDatabase, "tabPageDatabase");
			this.tabPageDatabase.Name = "tabPageDatabase";
			// 
			// groupBoxLoginServer
			// 
			this.groupBoxLoginServer.Controls.Add(this.checkBoxDatabasePasswordRemember);
			this.groupBoxLoginServer.Controls.Add(this.textBoxDatabasePassword);
			this.groupBoxLoginServer.Controls.Add(this.textBoxDatabaseUser);
			this.groupBoxLoginServer.Controls.Add(this.label5);
			this.groupBoxLoginServer.Controls.Add(this.label6);
			this.groupBoxLoginServer.Controls.Add(this.radioButtonDatabaseWindows);
			this.groupBoxLoginServer.Controls.Add(this.radioButtonDatabaseMsSql);
			this.groupBoxLoginServer.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.groupBoxLoginServer, "groupBoxLoginServer");
			this.groupBoxLoginServer.Name = "groupBoxLoginServer";
			this.groupBoxLoginServer.TabStop = false;
			// 
			// checkBoxDatabasePasswordRemember
			// 
			resources.ApplyResources(this.checkBoxDatabasePasswordRemember, "checkBoxDatabasePasswordRemember");
			this.checkBoxDatabasePasswordRemember.ForeColor = System.Drawing.Color.Black;
			this.checkBoxDatabasePasswordRemember.Name = "checkBoxDatabasePasswordRemember";
			this.checkBoxDatabasePasswordRemember.UseVisualStyleBackColor = true;
			// 
			// textBoxDatabasePassword
			// 
			resources.ApplyResources(this.textBoxDatabasePassword, "textBoxDatabasePassword");
			this.textBoxDatabasePassword.Name = "textBoxDatabasePassword";
			this.textBoxDatabasePassword.TextChanged += new System.EventHandler(this.textBoxDatabasePassword_TextChanged);
			// 
			// textBoxDatabaseUser
			// 
			resources.ApplyResources(this.textBoxDatabaseUser, "textBoxDatabaseUser");
			this.textBoxDatabaseUser.Name = "textBoxDatabaseUser";
			this.textBoxDatabaseUser.TextChanged += new System.EventHandler(this.textBoxDatabaseUser_TextChanged);
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// radioButtonDatabaseWindows
			// 
			resources.ApplyResources(this.radioButtonDatabaseWindows, "radioButtonDatabaseWindows");
			this.radioButtonDatabaseWindows.Checked = true;
			this.radioButtonDatabaseWindows.ForeColor = System.Drawing.Color.Black;
			this.radioButtonDatabaseWindows.Name = "radioButtonDatabaseWindows";
			this.radioButtonDatabaseWindows.TabStop = true;
			this.radioButtonDatabaseWindows.UseVisualStyleBackColor = true;
			this.radioButtonDatabaseWindows.CheckedChanged += new System.EventHandler(this.radioButtonDatabaseWindows_CheckedChanged);
			// 
			// radioButtonDatabaseMsSql
			// 
			resources.ApplyResources(this.radioButtonDatabaseMsSql, "radioButtonDatabaseMsSql");
			this.radioButtonDatabaseMsSql.ForeColor = System.Drawing.Color.Black;
			this.radioButtonDatabaseMsSql.Name = "radioButtonDatabaseMsSql";
			this.radioButtonDatabaseMsSql.UseVisualStyleBackColor = true;
			this.radioButtonDatabaseMsSql.CheckedChanged += new System.EventHandler(this.radioButtonDatabaseMsSql_CheckedChanged);
			// 
			// comboBoxDatabaseName
			// 
			this.comboBoxDatabaseName.BackColor = System.Drawing.Color.White;
			this.comboBoxDatabaseName.ForeColor = System.Drawing.Color.Black;
			this.comboBoxDatabaseName.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxDatabaseName, "comboBoxDatabaseName");
			this.comboBoxDatabaseName.Name = "comboBoxDatabaseName";
			this.comboBoxDatabaseName.SelectedIndexChanged += new System.EventHandler(this.comboBoxDatabaseName_SelectedIndexChanged);
			this.comboBoxDatabaseName.Enter += new System.EventHandler(this.comboBoxDatabaseName_Enter);
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// tabPageDatabaseFile
			// 
			this.tabPageDatabaseFile.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageDatabaseFile.Controls.Add(this.buttonBrowse);
			this.tabPageDatabaseFile.Controls.Add(this.groupBoxLogOn);
			this.tabPageDatabaseFile.Controls.Add(this.label2);
			this.tabPageDatabaseFile.Controls.Add(this.textBoxDatabaseFile);
			resources.ApplyResources(this.tabPageDatabaseFile, "tabPageDatabaseFile");
			this.tabPageDatabaseFile.Name = "tabPageDatabaseFile";
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.BackColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
			this.buttonBrowse.ForeColor = System.Drawing.Color.Black;
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.UseVisualStyleBackColor = false;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// groupBoxLogOn
			// 
			this.groupBoxLogOn.Controls.Add(this.checkBoxPassword);
			this.groupBoxLogOn.Controls.Add(this.textBoxPassword);
			this.groupBoxLogOn.Controls.Add(this.textBoxUserName);
			this.groupBoxLogOn.Controls.Add(this.labelPassword);
			this.groupBoxLogOn.Controls.Add(this.labelUserName);
			this.groupBoxLogOn.Controls.Add(this.radioButtonAuthentWindows);
			this.groupBoxLogOn.Controls.Add(this.radioButtonAuthentSQLServer);
			this.groupBoxLogOn.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.groupBoxLogOn, "groupBoxLogOn");
			this.groupBoxLogOn.Name = "groupBoxLogOn";
			this.groupBoxLogOn.TabStop = false;
			// 
			// checkBoxPassword
			// 
			resources.ApplyResources(this.checkBoxPassword, "checkBoxPassword");
			this.checkBoxPassword.ForeColor = System.Drawing.Color.Black;
			this.checkBoxPassword.Name = "checkBoxPassword";
			this.checkBoxPassword.UseVisualStyleBackColor = true;
			// 
			// textBoxPassword
			// 
			resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
			// 
			// textBoxUserName
			// 
			resources.ApplyResources(this.textBoxUserName, "textBoxUserName");
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.TextChanged += new System.EventHandler(this.textBoxUserName_TextChanged);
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
			this.radioButtonAuthentSQLServer.CheckedChanged += new System.EventHandler(this.radioButtonAuthentSQLServer_CheckedChanged);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// textBoxDatabaseFile
			// 
			this.textBoxDatabaseFile.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.textBoxDatabaseFile, "textBoxDatabaseFile");
			this.textBoxDatabaseFile.Name = "textBoxDatabaseFile";
			this.textBoxDatabaseFile.TextChanged += new System.EventHandler(this.textBoxDatabaseFile_TextChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.Controls.Add(this.comboBoxServer);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.comboBoxDatabaseType);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// comboBoxServer
			// 
			this.comboBoxServer.BackColor = System.Drawing.Color.White;
			this.comboBoxServer.ForeColor = System.Drawing.Color.Black;
			this.comboBoxServer.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxServer, "comboBoxServer");
			this.comboBoxServer.Name = "comboBoxServer";
			this.comboBoxServer.SelectedIndexChanged += new System.EventHandler(this.comboBoxServer_SelectedIndexChanged_1);
			this.comboBoxServer.TextChanged += new System.EventHandler(this.comboBoxServer_TextChanged);
			this.comboBoxServer.Leave += new System.EventHandler(this.comboBoxServer_Leave);
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// comboBoxDatabaseType
			// 
			this.comboBoxDatabaseType.BackColor = System.Drawing.Color.White;
			this.comboBoxDatabaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDatabaseType.ForeColor = System.Drawing.Color.Black;
			this.comboBoxDatabaseType.FormattingEnabled = true;
			this.comboBoxDatabaseType.Items.AddRange(new object[] {
            resources.GetString("comboBoxDatabaseType.Items"),
            resources.GetString("comboBoxDatabaseType.Items1")});
			resources.ApplyResources(this.comboBoxDatabaseType, "comboBoxDatabaseType");
			this.comboBoxDatabaseType.Name = "comboBoxDatabaseType";
			this.comboBoxDatabaseType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDatabaseType_SelectedIndexChanged);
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
			// buttonLogin
			// 
			resources.ApplyResources(this.buttonLogin, "buttonLogin");
			this.buttonLogin.BackColor = System.Drawing.Color.DarkGray;
			this.buttonLogin.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonLogin.ForeColor = System.Drawing.Color.Black;
			this.buttonLogin.Name = "buttonLogin";
			this.buttonLogin.UseVisualStyleBackColor = false;
			// 
			// buttonTest
			// 
			resources.ApplyResources(this.buttonTest, "buttonTest");
			this.buttonTest.BackColor = System.Drawing.Color.DarkGray;
			this.buttonTest.ForeColor = System.Drawing.Color.Black;
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.UseVisualStyleBackColor = false;
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// backgroundWorkerServers
			// 
			this.backgroundWorkerServers.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerServers_DoWork);
			this.backgroundWorkerServers.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerServers_RunWorkerCompleted);
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "*.MDF";
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// labelConnectionString
			// 
			this.labelConnectionString.ForeColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.labelConnectionString, "labelConnectionString");
			this.labelConnectionString.Name = "labelConnectionString";
			// 
			// labelError
			// 
			this.labelError.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.labelError, "labelError");
			this.labelError.Name = "labelError";
			// 
			// FormLoginMsSql
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.labelError);
			this.Controls.Add(this.labelConnectionString);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.buttonTest);
			this.Controls.Add(this.buttonLogin);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.c_TabControl1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLoginMsSql";
			this.c_TabControl1.ResumeLayout(false);
			this.tabPageDatabase.ResumeLayout(false);
			this.groupBoxLoginServer.ResumeLayout(false);
			this.groupBoxLoginServer.PerformLayout();
			this.tabPageDatabaseFile.ResumeLayout(false);
			this.tabPageDatabaseFile.PerformLayout();
			this.groupBoxLogOn.ResumeLayout(false);
			this.groupBoxLogOn.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

    }
}
