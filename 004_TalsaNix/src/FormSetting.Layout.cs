/*
 * Builds the settings window's nested tabs, grids, buttons and event handlers, taking sizes and
 * texts from resources.
 */
namespace TalsaNix
{
    partial class FormSetting
    {
        /// <summary>
        /// Layout stays suspended until all children are added, then resumes once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetting));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            this.c_NBTabControlSettings = new DraleZo.C_TabControl(this.components);
            this.tabPageSMTPSetting = new System.Windows.Forms.TabPage();
            this.c_TabControlSmtp = new DraleZo.C_TabControl(this.components);
            this.tabPageSmtp = new System.Windows.Forms.TabPage();
            this.panelSmtp = new System.Windows.Forms.Panel();
            this.linkLabelWarning465 = new System.Windows.Forms.LinkLabel();
            this.linkLabelSmtpNotWork = new System.Windows.Forms.LinkLabel();
            this.groupBoxFrom = new System.Windows.Forms.GroupBox();
            this.labelFromName = new System.Windows.Forms.Label();
            this.textBoxFromName = new System.Windows.Forms.TextBox();
            this.textBoxEmailFrom = new System.Windows.Forms.TextBox();
            this.labelEmailFrom = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.buttonTurboSmtp = new System.Windows.Forms.Button();
            this.linkLabelSMTP = new System.Windows.Forms.LinkLabel();
            this.groupBoxSMTP = new System.Windows.Forms.GroupBox();
            this.linkLabelExplicitSsl = new System.Windows.Forms.LinkLabel();
            this.comboBoxSMTPPort = new System.Windows.Forms.ComboBox();
            this.panelOutgoingAuthentication = new System.Windows.Forms.Panel();
            this.labelWait = new System.Windows.Forms.Label();
            this.textBoxSMTPLogin = new System.Windows.Forms.TextBox();
            this.labelSMTPLogin = new System.Windows.Forms.Label();
            this.textBoxSMTPPassword = new System.Windows.Forms.TextBox();
            this.labelSMTPPassword = new System.Windows.Forms.Label();
            this.checkBoxOutgoingAuthentication = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxOutgoingSsl = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelSMTPPort = new System.Windows.Forms.Label();
            this.labelServerName = new System.Windows.Forms.Label();
            this.textBoxSMTPServerName = new System.Windows.Forms.TextBox();
            this.groupBoxEmail = new System.Windows.Forms.GroupBox();
            this.textBoxToEmail = new System.Windows.Forms.TextBox();
            this.labelToEmail = new System.Windows.Forms.Label();
            this.buttonTestEmail = new System.Windows.Forms.Button();
            this.tabPageSmtpMode = new System.Windows.Forms.TabPage();
            this.panelSendingSettings = new System.Windows.Forms.Panel();
            this.groupBoxSending = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownGroupInterval = new TalsaNix.C_NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.panelThreadsCount = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownThreadsCount = new TalsaNix.C_NumericUpDown();
            this.numericUpDownGroupSize = new TalsaNix.C_NumericUpDown();
            this.labelInterval = new System.Windows.Forms.Label();
            this.numericUpDownInterval = new TalsaNix.C_NumericUpDown();
            this.radioButtonAsynchronous = new System.Windows.Forms.RadioButton();
            this.radioButtonSynchronous = new System.Windows.Forms.RadioButton();
            this.tabPageEmailHeader = new System.Windows.Forms.TabPage();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.groupBoxHeaderExtensions = new System.Windows.Forms.GroupBox();
            this.dataGridViewHeader = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxEmailHeader = new System.Windows.Forms.GroupBox();
            this.linkLabelListUnsubscribe = new System.Windows.Forms.LinkLabel();
            this.checkBoxListUnsubscribe = new System.Windows.Forms.CheckBox();
            this.textBoxMailerName = new System.Windows.Forms.TextBox();
            this.labelMailerName = new System.Windows.Forms.Label();
            this.labelMailerMode = new System.Windows.Forms.Label();
            this.comboBoxMailerMode = new System.Windows.Forms.ComboBox();
            this.tabPagePopImapSetting = new System.Windows.Forms.TabPage();
            this.linkLabelPop = new System.Windows.Forms.LinkLabel();
            this.buttonIncServerEdit = new System.Windows.Forms.Button();
            this.buttonIncServerTest = new System.Windows.Forms.Button();
            this.labelIncomingServer = new System.Windows.Forms.Label();
            this.buttonIncServerDelete = new System.Windows.Forms.Button();
            this.dataGridViewAccount = new I_DataGridView();
            this.Account = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Pop_Server = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LoginName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonIncServerAdd = new System.Windows.Forms.Button();
            this.tabPageAutoImport = new System.Windows.Forms.TabPage();
            this.labelAutoImport = new System.Windows.Forms.LinkLabel();
            this.buttonAutoImpordEdit = new System.Windows.Forms.Button();
            this.buttonAutoImpordTest = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonAutoImpordDelete = new System.Windows.Forms.Button();
            this.i_DataGridViewAutoImport = new I_DataGridView();
            this.ColumnImportSource = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnImpUri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnImportEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnErrorBreak = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonAutoImpordAdd = new System.Windows.Forms.Button();
            this.tabPageWordSetting = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.buttonDeleteWord = new System.Windows.Forms.Button();
            this.buttonEditWord = new System.Windows.Forms.Button();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.labelWordCaption = new System.Windows.Forms.LinkLabel();
            this.buttonAddWord = new System.Windows.Forms.Button();
            this.i_DataGridViewWord = new I_DataGridView();
            this.ColumnSubject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWordCommand = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnSubscriberList = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnWordSubsLGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUnlocked = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageTestSetting = new System.Windows.Forms.TabPage();
            this.tabPageUserSetting = new System.Windows.Forms.TabPage();
            this.buttonSetOfUsers = new System.Windows.Forms.Button();
            this.buttonPassword = new System.Windows.Forms.Button();
            this.tabPageAdvancedSetting = new System.Windows.Forms.TabPage();
            this.buttonAdvancedSettings = new System.Windows.Forms.Button();
            this.buttonSpamControlSetting = new System.Windows.Forms.Button();
            this.tabPageToolsSetting = new System.Windows.Forms.TabPage();
            this.buttonPageGenerator = new System.Windows.Forms.Button();
            this.tabPageBackupRestoreSetting = new System.Windows.Forms.TabPage();
            this.textBoxBackupOutput = new System.Windows.Forms.TextBox();
            this.panelBackup2 = new System.Windows.Forms.Panel();
            this.buttonBackup2 = new System.Windows.Forms.Button();
            this.buttonRestore2 = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.panelBackup1 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxBackupPath = new System.Windows.Forms.TextBox();
            this.buttonBackupBrowse = new System.Windows.Forms.Button();
            this.buttonBackup = new System.Windows.Forms.Button();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.buttonFolder = new System.Windows.Forms.Button();
            this.groupBoxAutoBackup = new System.Windows.Forms.GroupBox();
            this.numericUpDownBackupLimit = new TalsaNix.C_NumericUpDown();
            this.checkBoxBackupLimit = new System.Windows.Forms.CheckBox();
            this.checkBoxBackupDay = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoBackupQuestion = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoBackup = new System.Windows.Forms.CheckBox();
            this.labelBackupWait = new System.Windows.Forms.Label();
            this.tabPageBasicSetting = new System.Windows.Forms.TabPage();
            this.groupBoxHtmlMode = new System.Windows.Forms.GroupBox();
            this.labelHtmlEmulation = new System.Windows.Forms.Label();
            this.checkBoxHtmlCompatibilityAuto = new System.Windows.Forms.CheckBox();
            this.comboBoxHtmlEditor = new System.Windows.Forms.ComboBox();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.checkBoxSavePositions = new System.Windows.Forms.CheckBox();
            this.checkBoxShowCloseDialog = new System.Windows.Forms.CheckBox();
            this.tabPageLicenseSetting = new System.Windows.Forms.TabPage();
            this.groupBoxHiddenFeatures = new System.Windows.Forms.GroupBox();
            this.buttonCreateDb = new System.Windows.Forms.Button();
            this.buttonImportFactory = new System.Windows.Forms.Button();
            this.buttonExportTemplates = new System.Windows.Forms.Button();
            this.buttonImportFromXml = new System.Windows.Forms.Button();
            this.groupBoxPurchase = new System.Windows.Forms.GroupBox();
            this.buttonPurchaseLicense = new System.Windows.Forms.Button();
            this.groupBoxLicenseActivation = new System.Windows.Forms.GroupBox();
            this.buttonLicenseActivation = new System.Windows.Forms.Button();
            this.groupBoxAboutApp = new System.Windows.Forms.GroupBox();
            this.buttonAboutApp = new System.Windows.Forms.Button();
            this.buttonCheckForUpdate = new System.Windows.Forms.Button();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelLeftButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonBasicSetting = new System.Windows.Forms.Button();
            this.buttonSMTPSetting = new System.Windows.Forms.Button();
            this.buttonPopImapSetting = new System.Windows.Forms.Button();
            this.buttonAutoImport = new System.Windows.Forms.Button();
            this.buttonWordSetting = new System.Windows.Forms.Button();
            this.buttonBackupRestoreSetting = new System.Windows.Forms.Button();
            this.buttonScripts = new System.Windows.Forms.Button();
            this.buttonSpamControl = new System.Windows.Forms.Button();
            this.buttonWebGenerator = new System.Windows.Forms.Button();
            this.buttonUserSetting = new System.Windows.Forms.Button();
            this.buttonLicense = new System.Windows.Forms.Button();
            this.buttonLog = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.c_NBTabControlSettings.SuspendLayout();
            this.tabPageSMTPSetting.SuspendLayout();
            this.c_TabControlSmtp.SuspendLayout();
            this.tabPageSmtp.SuspendLayout();
            this.panelSmtp.SuspendLayout();
            this.groupBoxFrom.SuspendLayout();
            this.groupBoxSMTP.SuspendLayout();
            this.panelOutgoingAuthentication.SuspendLayout();
            this.groupBoxEmail.SuspendLayout();
            this.tabPageSmtpMode.SuspendLayout();
            this.panelSendingSettings.SuspendLayout();
            this.groupBoxSending.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGroupInterval)).BeginInit();
            this.panelThreadsCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreadsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGroupSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).BeginInit();
            this.tabPageEmailHeader.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.groupBoxHeaderExtensions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHeader)).BeginInit();
            this.groupBoxEmailHeader.SuspendLayout();
            this.tabPagePopImapSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAccount)).BeginInit();
            this.tabPageAutoImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.i_DataGridViewAutoImport)).BeginInit();
            this.tabPageWordSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.i_DataGridViewWord)).BeginInit();
            this.tabPageUserSetting.SuspendLayout();
            this.tabPageAdvancedSetting.SuspendLayout();
            this.tabPageToolsSetting.SuspendLayout();
            this.tabPageBackupRestoreSetting.SuspendLayout();
            this.panelBackup2.SuspendLayout();
            this.panelBackup1.SuspendLayout();
            this.groupBoxAutoBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBackupLimit)).BeginInit();
            this.tabPageBasicSetting.SuspendLayout();
            this.groupBoxHtmlMode.SuspendLayout();
            this.tabPageLicenseSetting.SuspendLayout();
            this.groupBoxHiddenFeatures.SuspendLayout();
            this.groupBoxPurchase.SuspendLayout();
            this.groupBoxLicenseActivation.SuspendLayout();
            this.groupBoxAboutApp.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelLeftButtons.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // c_NBTabControlSettings
            // 
            this.c_NBTabControlSettings.Controls.Add(this.tabPageSMTPSetting);
            this.c_NBTabControlSettings.Controls.Add(this.tabPagePopImapSetting);
            this.c_NBTabControlSettings.Controls.Add(this.tabPageAutoImport);
            this.c_NBTabControlSettings.Controls.Add(this.tabPageWordSetting);
            this.c_NBTabControlSettings.Controls.Add(this.tabPageTestSetting);
            this.c_NBTabControlSettings.Controls.Add(this.tabPageUserSetting);
            this.c_NBTabControlSettings.Controls.Add(this.tabPageAdvancedSetting);
            this.c_NBTabControlSettings.Controls.Add(this.tabPageToolsSetting);
            this.c_NBTabControlSettings.Controls.Add(this.tabPageBackupRestoreSetting);
            this.c_NBTabControlSettings.Controls.Add(this.tabPageBasicSetting);
            this.c_NBTabControlSettings.Controls.Add(this.tabPageLicenseSetting);
            resources.ApplyResources(this.c_NBTabControlSettings, "c_NBTabControlSettings");
            this.c_NBTabControlSettings.EnableTabCaptions = true;
            this.c_NBTabControlSettings.Name = "c_NBTabControlSettings";
            this.c_NBTabControlSettings.OrderIndexOfSelectedPage = 9;
            this.c_NBTabControlSettings.SelectedIndex = 0;
            this.c_NBTabControlSettings.ShowBoder = false;
            // 
            // tabPageSMTPSetting
            // 
            this.tabPageSMTPSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tabPageSMTPSetting.Controls.Add(this.c_TabControlSmtp);
            resources.ApplyResources(this.tabPageSMTPSetting, "tabPageSMTPSetting");
            this.tabPageSMTPSetting.Name = "tabPageSMTPSetting";
            this.tabPageSMTPSetting.Click += new System.EventHandler(this.tabPageSMTPSetting_Click);
            this.tabPageSMTPSetting.Enter += new System.EventHandler(this.tabPageSMTPSetting_Enter);
            // 
            // c_TabControlSmtp
            // 
            this.c_TabControlSmtp.Controls.Add(this.tabPageSmtp);
            this.c_TabControlSmtp.Controls.Add(this.tabPageSmtpMode);
            this.c_TabControlSmtp.Controls.Add(this.tabPageEmailHeader);
            resources.ApplyResources(this.c_TabControlSmtp, "c_TabControlSmtp");
            this.c_TabControlSmtp.EnableTabCaptions = true;
            this.c_TabControlSmtp.Name = "c_TabControlSmtp";
            this.c_TabControlSmtp.OrderIndexOfSelectedPage = -1;
            this.c_TabControlSmtp.SelectedIndex = 0;
            this.c_TabControlSmtp.ShowBoder = false;
            this.c_TabControlSmtp.ShowTabCaptions = true;
            this.c_TabControlSmtp.Enter += new System.EventHandler(this.c_TabControlSmtp_Enter);
            // 
            // tabPageSmtp
            // 
            this.tabPageSmtp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tabPageSmtp.Controls.Add(this.panelSmtp);
            resources.ApplyResources(this.tabPageSmtp, "tabPageSmtp");
            this.tabPageSmtp.Name = "tabPageSmtp";
            // 
            // panelSmtp
            // 
            this.panelSmtp.Controls.Add(this.linkLabelWarning465);
            this.panelSmtp.Controls.Add(this.linkLabelSmtpNotWork);
            this.panelSmtp.Controls.Add(this.groupBoxFrom);
            this.panelSmtp.Controls.Add(this.linkLabel1);
            this.panelSmtp.Controls.Add(this.buttonTurboSmtp);
            this.panelSmtp.Controls.Add(this.linkLabelSMTP);
            this.panelSmtp.Controls.Add(this.groupBoxSMTP);
            this.panelSmtp.Controls.Add(this.groupBoxEmail);
            this.panelSmtp.Controls.Add(this.buttonTestEmail);
            resources.ApplyResources(this.panelSmtp, "panelSmtp");
            this.panelSmtp.Name = "panelSmtp";
            // 
            // linkLabelWarning465
            // 
            this.linkLabelWarning465.ForeColor = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.linkLabelWarning465, "linkLabelWarning465");
            this.linkLabelWarning465.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelWarning465.LinkColor = System.Drawing.Color.OrangeRed;
            this.linkLabelWarning465.Name = "linkLabelWarning465";
            this.linkLabelWarning465.TabStop = true;
            this.linkLabelWarning465.UseCompatibleTextRendering = true;
            this.linkLabelWarning465.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSmtpNotWork_LinkClicked);
            // 
            // linkLabelSmtpNotWork
            // 
            resources.ApplyResources(this.linkLabelSmtpNotWork, "linkLabelSmtpNotWork");
            this.linkLabelSmtpNotWork.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabelSmtpNotWork.Name = "linkLabelSmtpNotWork";
            this.linkLabelSmtpNotWork.TabStop = true;
            this.linkLabelSmtpNotWork.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSmtpNotWork_LinkClicked);
            // 
            // groupBoxFrom
            // 
            this.groupBoxFrom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.groupBoxFrom.Controls.Add(this.labelFromName);
            this.groupBoxFrom.Controls.Add(this.textBoxFromName);
            this.groupBoxFrom.Controls.Add(this.textBoxEmailFrom);
            this.groupBoxFrom.Controls.Add(this.labelEmailFrom);
            this.groupBoxFrom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxFrom.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxFrom, "groupBoxFrom");
            this.groupBoxFrom.Name = "groupBoxFrom";
            this.groupBoxFrom.TabStop = false;
            // 
            // labelFromName
            // 
            this.labelFromName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelFromName, "labelFromName");
            this.labelFromName.Name = "labelFromName";
            // 
            // textBoxFromName
            // 
            resources.ApplyResources(this.textBoxFromName, "textBoxFromName");
            this.textBoxFromName.Name = "textBoxFromName";
            // 
            // textBoxEmailFrom
            // 
            resources.ApplyResources(this.textBoxEmailFrom, "textBoxEmailFrom");
            this.textBoxEmailFrom.Name = "textBoxEmailFrom";
            // 
            // labelEmailFrom
            // 
            this.labelEmailFrom.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelEmailFrom, "labelEmailFrom");
            this.labelEmailFrom.Name = "labelEmailFrom";
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // buttonTurboSmtp
            // 
            this.buttonTurboSmtp.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonTurboSmtp, "buttonTurboSmtp");
            this.buttonTurboSmtp.ForeColor = System.Drawing.Color.White;
            this.buttonTurboSmtp.Name = "buttonTurboSmtp";
            this.buttonTurboSmtp.UseVisualStyleBackColor = false;
            this.buttonTurboSmtp.Click += new System.EventHandler(this.buttonTurboSmtp_Click);
            // 
            // linkLabelSMTP
            // 
            resources.ApplyResources(this.linkLabelSMTP, "linkLabelSMTP");
            this.linkLabelSMTP.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabelSMTP.Name = "linkLabelSMTP";
            this.linkLabelSMTP.TabStop = true;
            this.linkLabelSMTP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSMTP_LinkClicked);
            // 
            // groupBoxSMTP
            // 
            this.groupBoxSMTP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.groupBoxSMTP.Controls.Add(this.linkLabelExplicitSsl);
            this.groupBoxSMTP.Controls.Add(this.comboBoxSMTPPort);
            this.groupBoxSMTP.Controls.Add(this.panelOutgoingAuthentication);
            this.groupBoxSMTP.Controls.Add(this.checkBoxOutgoingAuthentication);
            this.groupBoxSMTP.Controls.Add(this.label2);
            this.groupBoxSMTP.Controls.Add(this.checkBoxOutgoingSsl);
            this.groupBoxSMTP.Controls.Add(this.label1);
            this.groupBoxSMTP.Controls.Add(this.labelSMTPPort);
            this.groupBoxSMTP.Controls.Add(this.labelServerName);
            this.groupBoxSMTP.Controls.Add(this.textBoxSMTPServerName);
            this.groupBoxSMTP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxSMTP.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxSMTP, "groupBoxSMTP");
            this.groupBoxSMTP.Name = "groupBoxSMTP";
            this.groupBoxSMTP.TabStop = false;
            // 
            // linkLabelExplicitSsl
            // 
            resources.ApplyResources(this.linkLabelExplicitSsl, "linkLabelExplicitSsl");
            this.linkLabelExplicitSsl.ForeColor = System.Drawing.Color.DimGray;
            this.linkLabelExplicitSsl.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabelExplicitSsl.Name = "linkLabelExplicitSsl";
            this.linkLabelExplicitSsl.TabStop = true;
            this.linkLabelExplicitSsl.UseCompatibleTextRendering = true;
            this.linkLabelExplicitSsl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSmtpNotWork_LinkClicked);
            // 
            // comboBoxSMTPPort
            // 
            this.comboBoxSMTPPort.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("comboBoxSMTPPort.AutoCompleteCustomSource"),
            resources.GetString("comboBoxSMTPPort.AutoCompleteCustomSource1"),
            resources.GetString("comboBoxSMTPPort.AutoCompleteCustomSource2")});
            this.comboBoxSMTPPort.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBoxSMTPPort.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.comboBoxSMTPPort.FormattingEnabled = true;
            this.comboBoxSMTPPort.Items.AddRange(new object[] {
            resources.GetString("comboBoxSMTPPort.Items"),
            resources.GetString("comboBoxSMTPPort.Items1"),
            resources.GetString("comboBoxSMTPPort.Items2")});
            resources.ApplyResources(this.comboBoxSMTPPort, "comboBoxSMTPPort");
            this.comboBoxSMTPPort.Name = "comboBoxSMTPPort";
            this.comboBoxSMTPPort.TextChanged += new System.EventHandler(this.comboBoxSMTPPort_TextChanged);
            // 
            // panelOutgoingAuthentication
            // 
            this.panelOutgoingAuthentication.Controls.Add(this.labelWait);
            this.panelOutgoingAuthentication.Controls.Add(this.textBoxSMTPLogin);
            this.panelOutgoingAuthentication.Controls.Add(this.labelSMTPLogin);
            this.panelOutgoingAuthentication.Controls.Add(this.textBoxSMTPPassword);
            this.panelOutgoingAuthentication.Controls.Add(this.labelSMTPPassword);
            resources.ApplyResources(this.panelOutgoingAuthentication, "panelOutgoingAuthentication");
            this.panelOutgoingAuthentication.Name = "panelOutgoingAuthentication";
            // 
            // labelWait
            // 
            resources.ApplyResources(this.labelWait, "labelWait");
            this.labelWait.ForeColor = System.Drawing.Color.OrangeRed;
            this.labelWait.Name = "labelWait";
            // 
            // textBoxSMTPLogin
            // 
            resources.ApplyResources(this.textBoxSMTPLogin, "textBoxSMTPLogin");
            this.textBoxSMTPLogin.Name = "textBoxSMTPLogin";
            this.textBoxSMTPLogin.TextChanged += new System.EventHandler(this.textBoxSMTPLogin_TextChanged);
            this.textBoxSMTPLogin.Enter += new System.EventHandler(this.textBoxSMTPLogin_Enter);
            this.textBoxSMTPLogin.Leave += new System.EventHandler(this.textBoxSMTPLogin_Leave);
            // 
            // labelSMTPLogin
            // 
            resources.ApplyResources(this.labelSMTPLogin, "labelSMTPLogin");
            this.labelSMTPLogin.ForeColor = System.Drawing.Color.Black;
            this.labelSMTPLogin.Name = "labelSMTPLogin";
            // 
            // textBoxSMTPPassword
            // 
            resources.ApplyResources(this.textBoxSMTPPassword, "textBoxSMTPPassword");
            this.textBoxSMTPPassword.Name = "textBoxSMTPPassword";
            this.textBoxSMTPPassword.UseSystemPasswordChar = true;
            // 
            // labelSMTPPassword
            // 
            resources.ApplyResources(this.labelSMTPPassword, "labelSMTPPassword");
            this.labelSMTPPassword.ForeColor = System.Drawing.Color.Black;
            this.labelSMTPPassword.Name = "labelSMTPPassword";
            // 
            // checkBoxOutgoingAuthentication
            // 
            resources.ApplyResources(this.checkBoxOutgoingAuthentication, "checkBoxOutgoingAuthentication");
            this.checkBoxOutgoingAuthentication.Checked = true;
            this.checkBoxOutgoingAuthentication.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOutgoingAuthentication.ForeColor = System.Drawing.Color.Black;
            this.checkBoxOutgoingAuthentication.Name = "checkBoxOutgoingAuthentication";
            this.checkBoxOutgoingAuthentication.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // checkBoxOutgoingSsl
            // 
            resources.ApplyResources(this.checkBoxOutgoingSsl, "checkBoxOutgoingSsl");
            this.checkBoxOutgoingSsl.Checked = true;
            this.checkBoxOutgoingSsl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOutgoingSsl.ForeColor = System.Drawing.Color.Black;
            this.checkBoxOutgoingSsl.Name = "checkBoxOutgoingSsl";
            this.checkBoxOutgoingSsl.UseVisualStyleBackColor = true;
            this.checkBoxOutgoingSsl.CheckedChanged += new System.EventHandler(this.checkBoxOutgoingSsl_CheckedChanged);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelSMTPPort
            // 
            this.labelSMTPPort.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelSMTPPort, "labelSMTPPort");
            this.labelSMTPPort.Name = "labelSMTPPort";
            // 
            // labelServerName
            // 
            this.labelServerName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelServerName, "labelServerName");
            this.labelServerName.Name = "labelServerName";
            // 
            // textBoxSMTPServerName
            // 
            resources.ApplyResources(this.textBoxSMTPServerName, "textBoxSMTPServerName");
            this.textBoxSMTPServerName.Name = "textBoxSMTPServerName";
            this.textBoxSMTPServerName.TextChanged += new System.EventHandler(this.textBoxSMTPServerName_TextChanged);
            this.textBoxSMTPServerName.Leave += new System.EventHandler(this.textBoxSMTPServerName_Leave);
            // 
            // groupBoxEmail
            // 
            this.groupBoxEmail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.groupBoxEmail.Controls.Add(this.textBoxToEmail);
            this.groupBoxEmail.Controls.Add(this.labelToEmail);
            this.groupBoxEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxEmail.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxEmail, "groupBoxEmail");
            this.groupBoxEmail.Name = "groupBoxEmail";
            this.groupBoxEmail.TabStop = false;
            this.groupBoxEmail.Enter += new System.EventHandler(this.groupBoxEmail_Enter);
            // 
            // textBoxToEmail
            // 
            resources.ApplyResources(this.textBoxToEmail, "textBoxToEmail");
            this.textBoxToEmail.Name = "textBoxToEmail";
            // 
            // labelToEmail
            // 
            this.labelToEmail.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelToEmail, "labelToEmail");
            this.labelToEmail.Name = "labelToEmail";
            // 
            // buttonTestEmail
            // 
            this.buttonTestEmail.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonTestEmail, "buttonTestEmail");
            this.buttonTestEmail.ForeColor = System.Drawing.Color.White;
            this.buttonTestEmail.Name = "buttonTestEmail";
            this.buttonTestEmail.UseVisualStyleBackColor = false;
            this.buttonTestEmail.Click += new System.EventHandler(this.buttonTestEmail_Click);
            // 
            // tabPageSmtpMode
            // 
            this.tabPageSmtpMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tabPageSmtpMode.Controls.Add(this.panelSendingSettings);
            resources.ApplyResources(this.tabPageSmtpMode, "tabPageSmtpMode");
            this.tabPageSmtpMode.Name = "tabPageSmtpMode";
            // 
            // panelSendingSettings
            // 
            this.panelSendingSettings.Controls.Add(this.groupBoxSending);
            this.panelSendingSettings.Controls.Add(this.radioButtonAsynchronous);
            this.panelSendingSettings.Controls.Add(this.radioButtonSynchronous);
            resources.ApplyResources(this.panelSendingSettings, "panelSendingSettings");
            this.panelSendingSettings.Name = "panelSendingSettings";
            // 
            // groupBoxSending
            // 
            this.groupBoxSending.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.groupBoxSending.Controls.Add(this.label7);
            this.groupBoxSending.Controls.Add(this.label6);
            this.groupBoxSending.Controls.Add(this.label5);
            this.groupBoxSending.Controls.Add(this.numericUpDownGroupInterval);
            this.groupBoxSending.Controls.Add(this.label4);
            this.groupBoxSending.Controls.Add(this.panelThreadsCount);
            this.groupBoxSending.Controls.Add(this.numericUpDownGroupSize);
            this.groupBoxSending.Controls.Add(this.labelInterval);
            this.groupBoxSending.Controls.Add(this.numericUpDownInterval);
            this.groupBoxSending.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxSending.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxSending, "groupBoxSending");
            this.groupBoxSending.Name = "groupBoxSending";
            this.groupBoxSending.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Name = "label5";
            // 
            // numericUpDownGroupInterval
            // 
            resources.ApplyResources(this.numericUpDownGroupInterval, "numericUpDownGroupInterval");
            this.numericUpDownGroupInterval.Maximum = new decimal(new int[] {
            1215752192,
            23,
            0,
            0});
            this.numericUpDownGroupInterval.Name = "numericUpDownGroupInterval";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Name = "label4";
            // 
            // panelThreadsCount
            // 
            this.panelThreadsCount.Controls.Add(this.label3);
            this.panelThreadsCount.Controls.Add(this.numericUpDownThreadsCount);
            resources.ApplyResources(this.panelThreadsCount, "panelThreadsCount");
            this.panelThreadsCount.Name = "panelThreadsCount";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Name = "label3";
            // 
            // numericUpDownThreadsCount
            // 
            resources.ApplyResources(this.numericUpDownThreadsCount, "numericUpDownThreadsCount");
            this.numericUpDownThreadsCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownThreadsCount.Name = "numericUpDownThreadsCount";
            this.numericUpDownThreadsCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownThreadsCount.ValueChanged += new System.EventHandler(this.numericUpDownThreadsCount_ValueChanged);
            this.numericUpDownThreadsCount.CausesValidationChanged += new System.EventHandler(this.numericUpDownThreadsCount_CausesValidationChanged);
            this.numericUpDownThreadsCount.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownThreadsCount_Validating);
            // 
            // numericUpDownGroupSize
            // 
            resources.ApplyResources(this.numericUpDownGroupSize, "numericUpDownGroupSize");
            this.numericUpDownGroupSize.Maximum = new decimal(new int[] {
            1215752192,
            23,
            0,
            0});
            this.numericUpDownGroupSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownGroupSize.Name = "numericUpDownGroupSize";
            this.numericUpDownGroupSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelInterval
            // 
            resources.ApplyResources(this.labelInterval, "labelInterval");
            this.labelInterval.ForeColor = System.Drawing.Color.Black;
            this.labelInterval.Name = "labelInterval";
            // 
            // numericUpDownInterval
            // 
            this.numericUpDownInterval.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownInterval, "numericUpDownInterval");
            this.numericUpDownInterval.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownInterval.Name = "numericUpDownInterval";
            // 
            // radioButtonAsynchronous
            // 
            resources.ApplyResources(this.radioButtonAsynchronous, "radioButtonAsynchronous");
            this.radioButtonAsynchronous.Checked = true;
            this.radioButtonAsynchronous.ForeColor = System.Drawing.Color.Black;
            this.radioButtonAsynchronous.Name = "radioButtonAsynchronous";
            this.radioButtonAsynchronous.TabStop = true;
            this.radioButtonAsynchronous.UseVisualStyleBackColor = true;
            this.radioButtonAsynchronous.CheckedChanged += new System.EventHandler(this.radioButtonAsynchronous_CheckedChanged);
            // 
            // radioButtonSynchronous
            // 
            resources.ApplyResources(this.radioButtonSynchronous, "radioButtonSynchronous");
            this.radioButtonSynchronous.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.radioButtonSynchronous.FlatAppearance.BorderSize = 10;
            this.radioButtonSynchronous.FlatAppearance.CheckedBackColor = System.Drawing.Color.Red;
            this.radioButtonSynchronous.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Red;
            this.radioButtonSynchronous.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            this.radioButtonSynchronous.ForeColor = System.Drawing.Color.Black;
            this.radioButtonSynchronous.Name = "radioButtonSynchronous";
            this.radioButtonSynchronous.UseVisualStyleBackColor = true;
            this.radioButtonSynchronous.CheckedChanged += new System.EventHandler(this.radioButtonSynchronous_CheckedChanged);
            // 
            // tabPageEmailHeader
            // 
            this.tabPageEmailHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tabPageEmailHeader.Controls.Add(this.panelHeader);
            resources.ApplyResources(this.tabPageEmailHeader, "tabPageEmailHeader");
            this.tabPageEmailHeader.Name = "tabPageEmailHeader";
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.groupBoxHeaderExtensions);
            this.panelHeader.Controls.Add(this.groupBoxEmailHeader);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // groupBoxHeaderExtensions
            // 
            this.groupBoxHeaderExtensions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.groupBoxHeaderExtensions.Controls.Add(this.dataGridViewHeader);
            this.groupBoxHeaderExtensions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxHeaderExtensions.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxHeaderExtensions, "groupBoxHeaderExtensions");
            this.groupBoxHeaderExtensions.Name = "groupBoxHeaderExtensions";
            this.groupBoxHeaderExtensions.TabStop = false;
            // 
            // dataGridViewHeader
            // 
            resources.ApplyResources(this.dataGridViewHeader, "dataGridViewHeader");
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewHeader.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewHeader.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewHeader.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnValue});
            this.dataGridViewHeader.Name = "dataGridViewHeader";
            this.dataGridViewHeader.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridViewHeader_RowsRemoved);
            this.dataGridViewHeader.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridViewHeader_UserDeletedRow);
            this.dataGridViewHeader.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewHeader_UserDeletingRow);
            // 
            // ColumnName
            // 
            this.ColumnName.DataPropertyName = "Name";
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            // 
            // ColumnValue
            // 
            this.ColumnValue.DataPropertyName = "Value";
            resources.ApplyResources(this.ColumnValue, "ColumnValue");
            this.ColumnValue.Name = "ColumnValue";
            // 
            // groupBoxEmailHeader
            // 
            this.groupBoxEmailHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.groupBoxEmailHeader.Controls.Add(this.linkLabelListUnsubscribe);
            this.groupBoxEmailHeader.Controls.Add(this.checkBoxListUnsubscribe);
            this.groupBoxEmailHeader.Controls.Add(this.textBoxMailerName);
            this.groupBoxEmailHeader.Controls.Add(this.labelMailerName);
            this.groupBoxEmailHeader.Controls.Add(this.labelMailerMode);
            this.groupBoxEmailHeader.Controls.Add(this.comboBoxMailerMode);
            this.groupBoxEmailHeader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxEmailHeader.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxEmailHeader, "groupBoxEmailHeader");
            this.groupBoxEmailHeader.Name = "groupBoxEmailHeader";
            this.groupBoxEmailHeader.TabStop = false;
            // 
            // linkLabelListUnsubscribe
            // 
            resources.ApplyResources(this.linkLabelListUnsubscribe, "linkLabelListUnsubscribe");
            this.linkLabelListUnsubscribe.Name = "linkLabelListUnsubscribe";
            this.linkLabelListUnsubscribe.TabStop = true;
            this.linkLabelListUnsubscribe.UseCompatibleTextRendering = true;
            this.linkLabelListUnsubscribe.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // checkBoxListUnsubscribe
            // 
            resources.ApplyResources(this.checkBoxListUnsubscribe, "checkBoxListUnsubscribe");
            this.checkBoxListUnsubscribe.Name = "checkBoxListUnsubscribe";
            this.checkBoxListUnsubscribe.UseVisualStyleBackColor = true;
            // 
            // textBoxMailerName
            // 
            resources.ApplyResources(this.textBoxMailerName, "textBoxMailerName");
            this.textBoxMailerName.Name = "textBoxMailerName";
            this.textBoxMailerName.TextChanged += new System.EventHandler(this.textBoxMailerName_TextChanged);
            // 
            // labelMailerName
            // 
            this.labelMailerName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelMailerName, "labelMailerName");
            this.labelMailerName.Name = "labelMailerName";
            // 
            // labelMailerMode
            // 
            this.labelMailerMode.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelMailerMode, "labelMailerMode");
            this.labelMailerMode.Name = "labelMailerMode";
            this.labelMailerMode.Click += new System.EventHandler(this.label10_Click);
            // 
            // comboBoxMailerMode
            // 
            this.comboBoxMailerMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMailerMode.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMailerMode, "comboBoxMailerMode");
            this.comboBoxMailerMode.Name = "comboBoxMailerMode";
            this.comboBoxMailerMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMailerMode_SelectedIndexChanged);
            // 
            // tabPagePopImapSetting
            // 
            this.tabPagePopImapSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tabPagePopImapSetting.Controls.Add(this.linkLabelPop);
            this.tabPagePopImapSetting.Controls.Add(this.buttonIncServerEdit);
            this.tabPagePopImapSetting.Controls.Add(this.buttonIncServerTest);
            this.tabPagePopImapSetting.Controls.Add(this.labelIncomingServer);
            this.tabPagePopImapSetting.Controls.Add(this.buttonIncServerDelete);
            this.tabPagePopImapSetting.Controls.Add(this.dataGridViewAccount);
            this.tabPagePopImapSetting.Controls.Add(this.buttonIncServerAdd);
            resources.ApplyResources(this.tabPagePopImapSetting, "tabPagePopImapSetting");
            this.tabPagePopImapSetting.Name = "tabPagePopImapSetting";
            // 
            // linkLabelPop
            // 
            resources.ApplyResources(this.linkLabelPop, "linkLabelPop");
            this.linkLabelPop.ForeColor = System.Drawing.Color.DimGray;
            this.linkLabelPop.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabelPop.Name = "linkLabelPop";
            this.linkLabelPop.TabStop = true;
            this.linkLabelPop.UseCompatibleTextRendering = true;
            this.linkLabelPop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPop_LinkClicked);
            // 
            // buttonIncServerEdit
            // 
            resources.ApplyResources(this.buttonIncServerEdit, "buttonIncServerEdit");
            this.buttonIncServerEdit.BackColor = System.Drawing.Color.DarkGray;
            this.buttonIncServerEdit.ForeColor = System.Drawing.Color.Black;
            this.buttonIncServerEdit.Name = "buttonIncServerEdit";
            this.buttonIncServerEdit.UseVisualStyleBackColor = false;
            this.buttonIncServerEdit.Click += new System.EventHandler(this.buttonIncServerEdit_Click);
            // 
            // buttonIncServerTest
            // 
            resources.ApplyResources(this.buttonIncServerTest, "buttonIncServerTest");
            this.buttonIncServerTest.BackColor = System.Drawing.Color.DarkGray;
            this.buttonIncServerTest.ForeColor = System.Drawing.Color.Black;
            this.buttonIncServerTest.Name = "buttonIncServerTest";
            this.buttonIncServerTest.UseVisualStyleBackColor = false;
            this.buttonIncServerTest.Click += new System.EventHandler(this.buttonIncServerTest_Click);
            // 
            // labelIncomingServer
            // 
            resources.ApplyResources(this.labelIncomingServer, "labelIncomingServer");
            this.labelIncomingServer.ForeColor = System.Drawing.Color.DimGray;
            this.labelIncomingServer.Name = "labelIncomingServer";
            // 
            // buttonIncServerDelete
            // 
            resources.ApplyResources(this.buttonIncServerDelete, "buttonIncServerDelete");
            this.buttonIncServerDelete.BackColor = System.Drawing.Color.DarkGray;
            this.buttonIncServerDelete.ForeColor = System.Drawing.Color.Black;
            this.buttonIncServerDelete.Name = "buttonIncServerDelete";
            this.buttonIncServerDelete.UseVisualStyleBackColor = false;
            this.buttonIncServerDelete.Click += new System.EventHandler(this.buttonIncServerDelete_Click);
            // 
            // dataGridViewAccount
            // 
            this.dataGridViewAccount.AllowUserToAddRows = false;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewAccount.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewAccount, "dataGridViewAccount");
            this.dataGridViewAccount.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAccount.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewAccount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewAccount.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Account,
            this.Description,
            this.Pop_Server,
            this.LoginName});
            this.dataGridViewAccount.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataGridViewAccount.DataSourceFull = null;
            this.dataGridViewAccount.DBNavigator = null;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(81)))), ((int)(((byte)(101)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAccount.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewAccount.EnableHeadersVisualStyles = false;
            this.dataGridViewAccount.I_AutoGenerateColumns = true;
            this.dataGridViewAccount.I_ColumnHeadersHeightMinimal = 30;
            this.dataGridViewAccount.I_SortColumnAndOrder = "";
            this.dataGridViewAccount.IndexStart = 0;
            this.dataGridViewAccount.Name = "dataGridViewAccount";
            this.dataGridViewAccount.ReadOnly = true;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAccount.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewAccount.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewAccount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAccount.SettingsException = null;
            this.dataGridViewAccount.SettingsImage = null;
            this.dataGridViewAccount.SettingsName = "Grid_AccountsIncoming";
            this.dataGridViewAccount.OnInsert += new I_DataGridView.InsertHandler(this.AddIncServer);
            this.dataGridViewAccount.OnEdit += new I_DataGridView.EditHandler(this.EditIncServer);
            this.dataGridViewAccount.OnDelete += new I_DataGridView.DeleteHandler(this.DeleteIncServer);
            this.dataGridViewAccount.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewAccount_DataError);
            // 
            // Account
            // 
            this.Account.DataPropertyName = "Pop_AccountName";
            resources.ApplyResources(this.Account, "Account");
            this.Account.Name = "Account";
            this.Account.ReadOnly = true;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Description.DataPropertyName = "Pop_Description";
            resources.ApplyResources(this.Description, "Description");
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // Pop_Server
            // 
            this.Pop_Server.DataPropertyName = "Pop_Server";
            resources.ApplyResources(this.Pop_Server, "Pop_Server");
            this.Pop_Server.Name = "Pop_Server";
            this.Pop_Server.ReadOnly = true;
            // 
            // LoginName
            // 
            this.LoginName.DataPropertyName = "Pop_LoginName";
            resources.ApplyResources(this.LoginName, "LoginName");
            this.LoginName.Name = "LoginName";
            this.LoginName.ReadOnly = true;
            // 
            // buttonIncServerAdd
            // 
            resources.ApplyResources(this.buttonIncServerAdd, "buttonIncServerAdd");
            this.buttonIncServerAdd.BackColor = System.Drawing.Color.DarkGray;
            this.buttonIncServerAdd.ForeColor = System.Drawing.Color.Black;
            this.buttonIncServerAdd.Name = "buttonIncServerAdd";
            this.buttonIncServerAdd.UseVisualStyleBackColor = false;
            this.buttonIncServerAdd.Click += new System.EventHandler(this.buttonIncServerAdd_Click);
            // 
            // tabPageAutoImport
            // 
            this.tabPageAutoImport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tabPageAutoImport.Controls.Add(this.labelAutoImport);
            this.tabPageAutoImport.Controls.Add(this.buttonAutoImpordEdit);
            this.tabPageAutoImport.Controls.Add(this.buttonAutoImpordTest);
            this.tabPageAutoImport.Controls.Add(this.label10);
            this.tabPageAutoImport.Controls.Add(this.buttonAutoImpordDelete);
            this.tabPageAutoImport.Controls.Add(this.i_DataGridViewAutoImport);
            this.tabPageAutoImport.Controls.Add(this.buttonAutoImpordAdd);
            resources.ApplyResources(this.tabPageAutoImport, "tabPageAutoImport");
            this.tabPageAutoImport.Name = "tabPageAutoImport";
            // 
            // labelAutoImport
            // 
            resources.ApplyResources(this.labelAutoImport, "labelAutoImport");
            this.labelAutoImport.ForeColor = System.Drawing.Color.DimGray;
            this.labelAutoImport.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelAutoImport.Name = "labelAutoImport";
            this.labelAutoImport.TabStop = true;
            this.labelAutoImport.UseCompatibleTextRendering = true;
            this.labelAutoImport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelAutoImport_LinkClicked);
            // 
            // buttonAutoImpordEdit
            // 
            resources.ApplyResources(this.buttonAutoImpordEdit, "buttonAutoImpordEdit");
            this.buttonAutoImpordEdit.BackColor = System.Drawing.Color.DarkGray;
            this.buttonAutoImpordEdit.ForeColor = System.Drawing.Color.Black;
            this.buttonAutoImpordEdit.Name = "buttonAutoImpordEdit";
            this.buttonAutoImpordEdit.UseVisualStyleBackColor = false;
            this.buttonAutoImpordEdit.Click += new System.EventHandler(this.buttonAutoImpordEdit_Click);
            // 
            // buttonAutoImpordTest
            // 
            resources.ApplyResources(this.buttonAutoImpordTest, "buttonAutoImpordTest");
            this.buttonAutoImpordTest.BackColor = System.Drawing.Color.DarkGray;
            this.buttonAutoImpordTest.ForeColor = System.Drawing.Color.Black;
            this.buttonAutoImpordTest.Name = "buttonAutoImpordTest";
            this.buttonAutoImpordTest.UseVisualStyleBackColor = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.DimGray;
            this.label10.Name = "label10";
            // 
            // buttonAutoImpordDelete
            // 
            resources.ApplyResources(this.buttonAutoImpordDelete, "buttonAutoImpordDelete");
            this.buttonAutoImpordDelete.BackColor = System.Drawing.Color.DarkGray;
            this.buttonAutoImpordDelete.ForeColor = System.Drawing.Color.Black;
            this.buttonAutoImpordDelete.Name = "buttonAutoImpordDelete";
            this.buttonAutoImpordDelete.UseVisualStyleBackColor = false;
            this.buttonAutoImpordDelete.Click += new System.EventHandler(this.button3_Click);
            // 
            // i_DataGridViewAutoImport
            // 
            this.i_DataGridViewAutoImport.AllowUserToAddRows = false;
            this.i_DataGridViewAutoImport.AllowUserToDeleteRows = false;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            this.i_DataGridViewAutoImport.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.i_DataGridViewAutoImport, "i_DataGridViewAutoImport");
            this.i_DataGridViewAutoImport.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.i_DataGridViewAutoImport.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.i_DataGridViewAutoImport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.i_DataGridViewAutoImport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnImportSource,
            this.ColumnImpUri,
            this.ColumnImportEnabled,
            this.ColumnErrorBreak,
            this.ColumnEmail});
            this.i_DataGridViewAutoImport.Cursor = System.Windows.Forms.Cursors.Default;
            this.i_DataGridViewAutoImport.DataSourceFull = null;
            this.i_DataGridViewAutoImport.DBNavigator = null;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(81)))), ((int)(((byte)(101)))));
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.i_DataGridViewAutoImport.DefaultCellStyle = dataGridViewCellStyle9;
            this.i_DataGridViewAutoImport.EnableHeadersVisualStyles = false;
            this.i_DataGridViewAutoImport.I_AutoGenerateColumns = true;
            this.i_DataGridViewAutoImport.I_ColumnHeadersHeightMinimal = 30;
            this.i_DataGridViewAutoImport.I_SortColumnAndOrder = "";
            this.i_DataGridViewAutoImport.IndexStart = 0;
            this.i_DataGridViewAutoImport.Name = "i_DataGridViewAutoImport";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.i_DataGridViewAutoImport.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            this.i_DataGridViewAutoImport.RowsDefaultCellStyle = dataGridViewCellStyle11;
            this.i_DataGridViewAutoImport.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.i_DataGridViewAutoImport.SettingsException = null;
            this.i_DataGridViewAutoImport.SettingsImage = null;
            this.i_DataGridViewAutoImport.SettingsName = "Grid_AutoImport";
            this.i_DataGridViewAutoImport.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.i_DataGridViewAutoImport_DataError);
            // 
            // ColumnImportSource
            // 
            this.ColumnImportSource.DataPropertyName = "IMP_TYPE";
            resources.ApplyResources(this.ColumnImportSource, "ColumnImportSource");
            this.ColumnImportSource.Name = "ColumnImportSource";
            this.ColumnImportSource.ReadOnly = true;
            // 
            // ColumnImpUri
            // 
            this.ColumnImpUri.DataPropertyName = "Imp_Uri";
            resources.ApplyResources(this.ColumnImpUri, "ColumnImpUri");
            this.ColumnImpUri.Name = "ColumnImpUri";
            this.ColumnImpUri.ReadOnly = true;
            // 
            // ColumnImportEnabled
            // 
            this.ColumnImportEnabled.DataPropertyName = "Imp_Enabled";
            resources.ApplyResources(this.ColumnImportEnabled, "ColumnImportEnabled");
            this.ColumnImportEnabled.Name = "ColumnImportEnabled";
            this.ColumnImportEnabled.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnImportEnabled.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnErrorBreak
            // 
            this.ColumnErrorBreak.DataPropertyName = "IMP_ErrorBreak";
            resources.ApplyResources(this.ColumnErrorBreak, "ColumnErrorBreak");
            this.ColumnErrorBreak.Name = "ColumnErrorBreak";
            // 
            // ColumnEmail
            // 
            this.ColumnEmail.DataPropertyName = "Imp_Login";
            resources.ApplyResources(this.ColumnEmail, "ColumnEmail");
            this.ColumnEmail.Name = "ColumnEmail";
            this.ColumnEmail.ReadOnly = true;
            // 
            // buttonAutoImpordAdd
            // 
            resources.ApplyResources(this.buttonAutoImpordAdd, "buttonAutoImpordAdd");
            this.buttonAutoImpordAdd.BackColor = System.Drawing.Color.DarkGray;
            this.buttonAutoImpordAdd.ForeColor = System.Drawing.Color.Black;
            this.buttonAutoImpordAdd.Name = "buttonAutoImpordAdd";
            this.buttonAutoImpordAdd.UseVisualStyleBackColor = false;
            this.buttonAutoImpordAdd.Click += new System.EventHandler(this.button4_Click);
            // 
            // tabPageWordSetting
            // 
            this.tabPageWordSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tabPageWordSetting.Controls.Add(this.label11);
            this.tabPageWordSetting.Controls.Add(this.buttonDeleteWord);
            this.tabPageWordSetting.Controls.Add(this.buttonEditWord);
            this.tabPageWordSetting.Controls.Add(this.buttonUnlock);
            this.tabPageWordSetting.Controls.Add(this.labelWordCaption);
            this.tabPageWordSetting.Controls.Add(this.buttonAddWord);
            this.tabPageWordSetting.Controls.Add(this.i_DataGridViewWord);
            resources.ApplyResources(this.tabPageWordSetting, "tabPageWordSetting");
            this.tabPageWordSetting.Name = "tabPageWordSetting";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.DimGray;
            this.label11.Name = "label11";
            // 
            // buttonDeleteWord
            // 
            resources.ApplyResources(this.buttonDeleteWord, "buttonDeleteWord");
            this.buttonDeleteWord.BackColor = System.Drawing.Color.DarkGray;
            this.buttonDeleteWord.ForeColor = System.Drawing.Color.Black;
            this.buttonDeleteWord.Name = "buttonDeleteWord";
            this.buttonDeleteWord.UseVisualStyleBackColor = false;
            this.buttonDeleteWord.Click += new System.EventHandler(this.buttonDeleteWord_Click);
            // 
            // buttonEditWord
            // 
            resources.ApplyResources(this.buttonEditWord, "buttonEditWord");
            this.buttonEditWord.BackColor = System.Drawing.Color.DarkGray;
            this.buttonEditWord.ForeColor = System.Drawing.Color.Black;
            this.buttonEditWord.Name = "buttonEditWord";
            this.buttonEditWord.UseVisualStyleBackColor = false;
            this.buttonEditWord.Click += new System.EventHandler(this.buttonEditWord_Click);
            // 
            // buttonUnlock
            // 
            resources.ApplyResources(this.buttonUnlock, "buttonUnlock");
            this.buttonUnlock.BackColor = System.Drawing.Color.DarkGray;
            this.buttonUnlock.ForeColor = System.Drawing.Color.Black;
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.UseVisualStyleBackColor = false;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // labelWordCaption
            // 
            resources.ApplyResources(this.labelWordCaption, "labelWordCaption");
            this.labelWordCaption.ForeColor = System.Drawing.Color.DimGray;
            this.labelWordCaption.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWordCaption.Name = "labelWordCaption";
            this.labelWordCaption.TabStop = true;
            this.labelWordCaption.UseCompatibleTextRendering = true;
            this.labelWordCaption.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelWordCaption_LinkClicked);
            // 
            // buttonAddWord
            // 
            resources.ApplyResources(this.buttonAddWord, "buttonAddWord");
            this.buttonAddWord.BackColor = System.Drawing.Color.DarkGray;
            this.buttonAddWord.ForeColor = System.Drawing.Color.Black;
            this.buttonAddWord.Name = "buttonAddWord";
            this.buttonAddWord.UseVisualStyleBackColor = false;
            this.buttonAddWord.Click += new System.EventHandler(this.buttonAddWord_Click);
            // 
            // i_DataGridViewWord
            // 
            this.i_DataGridViewWord.AllowUserToAddRows = false;
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
            this.i_DataGridViewWord.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.i_DataGridViewWord, "i_DataGridViewWord");
            this.i_DataGridViewWord.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.i_DataGridViewWord.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.i_DataGridViewWord.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.i_DataGridViewWord.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.i_DataGridViewWord.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSubject,
            this.ColumnWordCommand,
            this.ColumnSubscriberList,
            this.ColumnWordSubsLGuid,
            this.ColumnUnlocked});
            this.i_DataGridViewWord.Cursor = System.Windows.Forms.Cursors.Default;
            this.i_DataGridViewWord.DataSourceFull = null;
            this.i_DataGridViewWord.DBNavigator = null;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(81)))), ((int)(((byte)(101)))));
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.i_DataGridViewWord.DefaultCellStyle = dataGridViewCellStyle14;
            this.i_DataGridViewWord.EnableHeadersVisualStyles = false;
            this.i_DataGridViewWord.I_AutoGenerateColumns = true;
            this.i_DataGridViewWord.I_ColumnHeadersHeightMinimal = 30;
            this.i_DataGridViewWord.I_SortColumnAndOrder = "";
            this.i_DataGridViewWord.IndexStart = 0;
            this.i_DataGridViewWord.Name = "i_DataGridViewWord";
            this.i_DataGridViewWord.ReadOnly = true;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.i_DataGridViewWord.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Black;
            this.i_DataGridViewWord.RowsDefaultCellStyle = dataGridViewCellStyle16;
            this.i_DataGridViewWord.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.i_DataGridViewWord.SettingsException = null;
            this.i_DataGridViewWord.SettingsImage = null;
            this.i_DataGridViewWord.SettingsName = "Grid_Words";
            this.i_DataGridViewWord.ShowCellErrors = false;
            this.i_DataGridViewWord.ShowRowErrors = false;
            this.i_DataGridViewWord.OnEdit += new I_DataGridView.EditHandler(this.CommandWordEdit);
            this.i_DataGridViewWord.OnDelete += new I_DataGridView.DeleteHandler(this.CommandWordDelete);
            this.i_DataGridViewWord.ColumnHeadersBorderStyleChanged += new System.EventHandler(this.i_DataGridViewWord_ColumnHeadersBorderStyleChanged);
            this.i_DataGridViewWord.CellErrorTextChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.i_DataGridViewWord_CellErrorTextChanged);
            this.i_DataGridViewWord.CellErrorTextNeeded += new System.Windows.Forms.DataGridViewCellErrorTextNeededEventHandler(this.i_DataGridViewWord_CellErrorTextNeeded);
            this.i_DataGridViewWord.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.i_DataGridViewWord_DataError);
            this.i_DataGridViewWord.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.i_DataGridViewWord_RowEnter);
            this.i_DataGridViewWord.RowErrorTextChanged += new System.Windows.Forms.DataGridViewRowEventHandler(this.i_DataGridViewWord_RowErrorTextChanged);
            this.i_DataGridViewWord.RowErrorTextNeeded += new System.Windows.Forms.DataGridViewRowErrorTextNeededEventHandler(this.i_DataGridViewWord_RowErrorTextNeeded);
            // 
            // ColumnSubject
            // 
            this.ColumnSubject.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnSubject.DataPropertyName = "Word_SubjectFormat";
            resources.ApplyResources(this.ColumnSubject, "ColumnSubject");
            this.ColumnSubject.Name = "ColumnSubject";
            this.ColumnSubject.ReadOnly = true;
            // 
            // ColumnWordCommand
            // 
            this.ColumnWordCommand.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnWordCommand.DataPropertyName = "Word_Command";
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ColumnWordCommand.DefaultCellStyle = dataGridViewCellStyle17;
            this.ColumnWordCommand.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            resources.ApplyResources(this.ColumnWordCommand, "ColumnWordCommand");
            this.ColumnWordCommand.Name = "ColumnWordCommand";
            this.ColumnWordCommand.ReadOnly = true;
            this.ColumnWordCommand.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnWordCommand.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnSubscriberList
            // 
            this.ColumnSubscriberList.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnSubscriberList.DataPropertyName = "Word_SubscriberListGuid";
            this.ColumnSubscriberList.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            resources.ApplyResources(this.ColumnSubscriberList, "ColumnSubscriberList");
            this.ColumnSubscriberList.Name = "ColumnSubscriberList";
            this.ColumnSubscriberList.ReadOnly = true;
            this.ColumnSubscriberList.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnSubscriberList.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnWordSubsLGuid
            // 
            this.ColumnWordSubsLGuid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnWordSubsLGuid.DataPropertyName = "Word_SubscriberListGuid";
            dataGridViewCellStyle18.Format = "{C}";
            dataGridViewCellStyle18.NullValue = null;
            this.ColumnWordSubsLGuid.DefaultCellStyle = dataGridViewCellStyle18;
            resources.ApplyResources(this.ColumnWordSubsLGuid, "ColumnWordSubsLGuid");
            this.ColumnWordSubsLGuid.Name = "ColumnWordSubsLGuid";
            this.ColumnWordSubsLGuid.ReadOnly = true;
            // 
            // ColumnUnlocked
            // 
            this.ColumnUnlocked.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnUnlocked.DataPropertyName = "Word_Unlocked";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnUnlocked.DefaultCellStyle = dataGridViewCellStyle19;
            resources.ApplyResources(this.ColumnUnlocked, "ColumnUnlocked");
            this.ColumnUnlocked.Name = "ColumnUnlocked";
            this.ColumnUnlocked.ReadOnly = true;
            // 
            // tabPageTestSetting
            // 
            this.tabPageTestSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            resources.ApplyResources(this.tabPageTestSetting, "tabPageTestSetting");
            this.tabPageTestSetting.Name = "tabPageTestSetting";
            // 
            // tabPageUserSetting
            // 
            this.tabPageUserSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tabPageUserSetting.Controls.Add(this.buttonSetOfUsers);
            this.tabPageUserSetting.Controls.Add(this.buttonPassword);
            resources.ApplyResources(this.tabPageUserSetting, "tabPageUserSetting");
            this.tabPageUserSetting.Name = "tabPageUserSetting";
            // 
            // buttonSetOfUsers
            // 
            this.buttonSetOfUsers.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.buttonSetOfUsers, "buttonSetOfUsers");
            this.buttonSetOfUsers.ForeColor = System.Drawing.Color.Black;
            this.buttonSetOfUsers.Name = "buttonSetOfUsers";
            this.buttonSetOfUsers.UseVisualStyleBackColor = false;
            this.buttonSetOfUsers.Click += new System.EventHandler(this.buttonSetOfUsers_Click);
            // 
            // buttonPassword
            // 
            this.buttonPassword.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.buttonPassword, "buttonPassword");
            this.buttonPassword.ForeColor = System.Drawing.Color.Black;
            this.buttonPassword.Name = "buttonPassword";
            this.buttonPassword.UseVisualStyleBackColor = false;
            this.buttonPassword.Click += new System.EventHandler(this.buttonPassword_Click);
            // 
            // tabPageAdvancedSetting
            // 
            this.tabPageAdvancedSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tabPageAdvancedSetting.Controls.Add(this.buttonAdvancedSettings);
            this.tabPageAdvancedSetting.Controls.Add(this.buttonSpamControlSetting);
            resources.ApplyResources(this.tabPageAdvancedSetting, "tabPageAdvancedSetting");
            this.tabPageAdvancedSetting.Name = "tabPageAdvancedSetting";
            // 
            // buttonAdvancedSettings
            // 
            this.buttonAdvancedSettings.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.buttonAdvancedSettings, "buttonAdvancedSettings");
            this.buttonAdvancedSettings.ForeColor = System.Drawing.Color.Black;
            this.buttonAdvancedSettings.Name = "buttonAdvancedSettings";
            this.buttonAdvancedSettings.UseVisualStyleBackColor = false;
            this.buttonAdvancedSettings.Click += new System.EventHandler(this.buttonAdvancedSettings_Click);
            // 
            // buttonSpamControlSetting
            // 
            this.buttonSpamControlSetting.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.buttonSpamControlSetting, "buttonSpamControlSetting");
            this.buttonSpamControlSetting.ForeColor = System.Drawing.Color.Black;
            this.buttonSpamControlSetting.Name = "buttonSpamControlSetting";
            this.buttonSpamControlSetting.UseVisualStyleBackColor = false;
            this.buttonSpamControlSetting.Click += new System.EventHandler(this.buttonSpamControlSetting_Click);
            //
            // tabPageToolsSetting
            //
            this.tabPageToolsSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tabPageToolsSetting.Controls.Add(this.buttonPageGenerator);
            resources.ApplyResources(this.tabPageToolsSetting, "tabPageToolsSetting");
            this.tabPageToolsSetting.Name = "tabPageToolsSetting";
            // 
            // buttonPageGenerator
            // 
            this.buttonPageGenerator.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.buttonPageGenerator, "buttonPageGenerator");
            this.buttonPageGenerator.ForeColor = System.Drawing.Color.Black;
            this.buttonPageGenerator.Name = "buttonPageGenerator";
            this.buttonPageGenerator.UseVisualStyleBackColor = false;
            this.buttonPageGenerator.Click += new System.EventHandler(this.buttonPageGenerator_Click);
            // 
            // tabPageBackupRestoreSetting
            // 
            this.tabPageBackupRestoreSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tabPageBackupRestoreSetting.Controls.Add(this.textBoxBackupOutput);
            this.tabPageBackupRestoreSetting.Controls.Add(this.panelBackup2);
            this.tabPageBackupRestoreSetting.Controls.Add(this.label8);
            this.tabPageBackupRestoreSetting.Controls.Add(this.panelBackup1);
            this.tabPageBackupRestoreSetting.Controls.Add(this.labelBackupWait);
            resources.ApplyResources(this.tabPageBackupRestoreSetting, "tabPageBackupRestoreSetting");
            this.tabPageBackupRestoreSetting.Name = "tabPageBackupRestoreSetting";
            // 
            // textBoxBackupOutput
            // 
            resources.ApplyResources(this.textBoxBackupOutput, "textBoxBackupOutput");
            this.textBoxBackupOutput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxBackupOutput.Name = "textBoxBackupOutput";
            this.textBoxBackupOutput.ReadOnly = true;
            // 
            // panelBackup2
            // 
            this.panelBackup2.Controls.Add(this.buttonBackup2);
            this.panelBackup2.Controls.Add(this.buttonRestore2);
            resources.ApplyResources(this.panelBackup2, "panelBackup2");
            this.panelBackup2.Name = "panelBackup2";
            // 
            // buttonBackup2
            // 
            this.buttonBackup2.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonBackup2, "buttonBackup2");
            this.buttonBackup2.Name = "buttonBackup2";
            this.buttonBackup2.UseVisualStyleBackColor = false;
            this.buttonBackup2.Click += new System.EventHandler(this.buttonBackup2_Click);
            // 
            // buttonRestore2
            // 
            this.buttonRestore2.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonRestore2, "buttonRestore2");
            this.buttonRestore2.Name = "buttonRestore2";
            this.buttonRestore2.UseVisualStyleBackColor = false;
            this.buttonRestore2.Click += new System.EventHandler(this.buttonRestore2_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // panelBackup1
            // 
            this.panelBackup1.Controls.Add(this.label13);
            this.panelBackup1.Controls.Add(this.label9);
            this.panelBackup1.Controls.Add(this.textBoxBackupPath);
            this.panelBackup1.Controls.Add(this.buttonBackupBrowse);
            this.panelBackup1.Controls.Add(this.buttonBackup);
            this.panelBackup1.Controls.Add(this.buttonRestore);
            this.panelBackup1.Controls.Add(this.buttonFolder);
            this.panelBackup1.Controls.Add(this.groupBoxAutoBackup);
            resources.ApplyResources(this.panelBackup1, "panelBackup1");
            this.panelBackup1.Name = "panelBackup1";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.Gray;
            this.label13.Name = "label13";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // textBoxBackupPath
            // 
            resources.ApplyResources(this.textBoxBackupPath, "textBoxBackupPath");
            this.textBoxBackupPath.Name = "textBoxBackupPath";
            // 
            // buttonBackupBrowse
            // 
            this.buttonBackupBrowse.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonBackupBrowse, "buttonBackupBrowse");
            this.buttonBackupBrowse.Name = "buttonBackupBrowse";
            this.buttonBackupBrowse.UseVisualStyleBackColor = false;
            this.buttonBackupBrowse.Click += new System.EventHandler(this.buttonBackupBrowse_Click);
            // 
            // buttonBackup
            // 
            this.buttonBackup.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonBackup, "buttonBackup");
            this.buttonBackup.Name = "buttonBackup";
            this.buttonBackup.UseVisualStyleBackColor = false;
            this.buttonBackup.Click += new System.EventHandler(this.buttonBackup_Click);
            // 
            // buttonRestore
            // 
            this.buttonRestore.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonRestore, "buttonRestore");
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.UseVisualStyleBackColor = false;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // buttonFolder
            // 
            this.buttonFolder.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonFolder, "buttonFolder");
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.UseVisualStyleBackColor = false;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // groupBoxAutoBackup
            // 
            this.groupBoxAutoBackup.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxAutoBackup.Controls.Add(this.numericUpDownBackupLimit);
            this.groupBoxAutoBackup.Controls.Add(this.checkBoxBackupLimit);
            this.groupBoxAutoBackup.Controls.Add(this.checkBoxBackupDay);
            this.groupBoxAutoBackup.Controls.Add(this.checkBoxAutoBackupQuestion);
            this.groupBoxAutoBackup.Controls.Add(this.checkBoxAutoBackup);
            resources.ApplyResources(this.groupBoxAutoBackup, "groupBoxAutoBackup");
            this.groupBoxAutoBackup.Name = "groupBoxAutoBackup";
            this.groupBoxAutoBackup.TabStop = false;
            // 
            // numericUpDownBackupLimit
            // 
            resources.ApplyResources(this.numericUpDownBackupLimit, "numericUpDownBackupLimit");
            this.numericUpDownBackupLimit.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownBackupLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownBackupLimit.Name = "numericUpDownBackupLimit";
            this.numericUpDownBackupLimit.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // checkBoxBackupLimit
            // 
            resources.ApplyResources(this.checkBoxBackupLimit, "checkBoxBackupLimit");
            this.checkBoxBackupLimit.Name = "checkBoxBackupLimit";
            this.checkBoxBackupLimit.UseVisualStyleBackColor = true;
            // 
            // checkBoxBackupDay
            // 
            resources.ApplyResources(this.checkBoxBackupDay, "checkBoxBackupDay");
            this.checkBoxBackupDay.Name = "checkBoxBackupDay";
            this.checkBoxBackupDay.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoBackupQuestion
            // 
            resources.ApplyResources(this.checkBoxAutoBackupQuestion, "checkBoxAutoBackupQuestion");
            this.checkBoxAutoBackupQuestion.Name = "checkBoxAutoBackupQuestion";
            this.checkBoxAutoBackupQuestion.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoBackup
            // 
            resources.ApplyResources(this.checkBoxAutoBackup, "checkBoxAutoBackup");
            this.checkBoxAutoBackup.Name = "checkBoxAutoBackup";
            this.checkBoxAutoBackup.UseVisualStyleBackColor = true;
            // 
            // labelBackupWait
            // 
            resources.ApplyResources(this.labelBackupWait, "labelBackupWait");
            this.labelBackupWait.ForeColor = System.Drawing.Color.Teal;
            this.labelBackupWait.Name = "labelBackupWait";
            // 
            // tabPageBasicSetting
            // 
            this.tabPageBasicSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tabPageBasicSetting.Controls.Add(this.groupBoxHtmlMode);
            this.tabPageBasicSetting.Controls.Add(this.comboBoxLanguage);
            this.tabPageBasicSetting.Controls.Add(this.labelLanguage);
            this.tabPageBasicSetting.Controls.Add(this.checkBoxSavePositions);
            this.tabPageBasicSetting.Controls.Add(this.checkBoxShowCloseDialog);
            resources.ApplyResources(this.tabPageBasicSetting, "tabPageBasicSetting");
            this.tabPageBasicSetting.Name = "tabPageBasicSetting";
            // 
            // groupBoxHtmlMode
            // 
            this.groupBoxHtmlMode.Controls.Add(this.labelHtmlEmulation);
            this.groupBoxHtmlMode.Controls.Add(this.checkBoxHtmlCompatibilityAuto);
            this.groupBoxHtmlMode.Controls.Add(this.comboBoxHtmlEditor);
            resources.ApplyResources(this.groupBoxHtmlMode, "groupBoxHtmlMode");
            this.groupBoxHtmlMode.Name = "groupBoxHtmlMode";
            this.groupBoxHtmlMode.TabStop = false;
            // 
            // labelHtmlEmulation
            // 
            this.labelHtmlEmulation.ForeColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.labelHtmlEmulation, "labelHtmlEmulation");
            this.labelHtmlEmulation.Name = "labelHtmlEmulation";
            // 
            // checkBoxHtmlCompatibilityAuto
            // 
            resources.ApplyResources(this.checkBoxHtmlCompatibilityAuto, "checkBoxHtmlCompatibilityAuto");
            this.checkBoxHtmlCompatibilityAuto.ForeColor = System.Drawing.Color.Black;
            this.checkBoxHtmlCompatibilityAuto.Name = "checkBoxHtmlCompatibilityAuto";
            this.checkBoxHtmlCompatibilityAuto.UseVisualStyleBackColor = true;
            this.checkBoxHtmlCompatibilityAuto.CheckedChanged += new System.EventHandler(this.checkBoxHtmlCompatibilityAuto_CheckedChanged);
            // 
            // comboBoxHtmlEditor
            // 
            this.comboBoxHtmlEditor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHtmlEditor.FormattingEnabled = true;
            this.comboBoxHtmlEditor.Items.AddRange(new object[] {
            resources.GetString("comboBoxHtmlEditor.Items"),
            resources.GetString("comboBoxHtmlEditor.Items1"),
            resources.GetString("comboBoxHtmlEditor.Items2"),
            resources.GetString("comboBoxHtmlEditor.Items3")});
            resources.ApplyResources(this.comboBoxHtmlEditor, "comboBoxHtmlEditor");
            this.comboBoxHtmlEditor.Name = "comboBoxHtmlEditor";
            this.comboBoxHtmlEditor.SelectedIndexChanged += new System.EventHandler(this.comboBoxHtmlEditor_SelectedIndexChanged);
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Items.AddRange(new object[] {
            resources.GetString("comboBoxLanguage.Items"),
            resources.GetString("comboBoxLanguage.Items1"),
            resources.GetString("comboBoxLanguage.Items2"),
            resources.GetString("comboBoxLanguage.Items3")});
            resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguage_SelectedIndexChanged);
            // 
            // labelLanguage
            // 
            resources.ApplyResources(this.labelLanguage, "labelLanguage");
            this.labelLanguage.Name = "labelLanguage";
            // 
            // checkBoxSavePositions
            // 
            resources.ApplyResources(this.checkBoxSavePositions, "checkBoxSavePositions");
            this.checkBoxSavePositions.Checked = true;
            this.checkBoxSavePositions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSavePositions.ForeColor = System.Drawing.Color.Black;
            this.checkBoxSavePositions.Name = "checkBoxSavePositions";
            this.checkBoxSavePositions.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowCloseDialog
            // 
            resources.ApplyResources(this.checkBoxShowCloseDialog, "checkBoxShowCloseDialog");
            this.checkBoxShowCloseDialog.Checked = true;
            this.checkBoxShowCloseDialog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowCloseDialog.ForeColor = System.Drawing.Color.Black;
            this.checkBoxShowCloseDialog.Name = "checkBoxShowCloseDialog";
            this.checkBoxShowCloseDialog.UseVisualStyleBackColor = true;
            // 
            // tabPageLicenseSetting
            // 
            this.tabPageLicenseSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tabPageLicenseSetting.Controls.Add(this.groupBoxHiddenFeatures);
            this.tabPageLicenseSetting.Controls.Add(this.groupBoxPurchase);
            this.tabPageLicenseSetting.Controls.Add(this.groupBoxLicenseActivation);
            this.tabPageLicenseSetting.Controls.Add(this.groupBoxAboutApp);
            resources.ApplyResources(this.tabPageLicenseSetting, "tabPageLicenseSetting");
            this.tabPageLicenseSetting.Name = "tabPageLicenseSetting";
            // 
            // groupBoxHiddenFeatures
            // 
            resources.ApplyResources(this.groupBoxHiddenFeatures, "groupBoxHiddenFeatures");
            this.groupBoxHiddenFeatures.Controls.Add(this.buttonCreateDb);
            this.groupBoxHiddenFeatures.Controls.Add(this.buttonImportFactory);
            this.groupBoxHiddenFeatures.Controls.Add(this.buttonExportTemplates);
            this.groupBoxHiddenFeatures.Controls.Add(this.buttonImportFromXml);
            this.groupBoxHiddenFeatures.Name = "groupBoxHiddenFeatures";
            this.groupBoxHiddenFeatures.TabStop = false;
            // 
            // buttonCreateDb
            // 
            this.buttonCreateDb.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonCreateDb, "buttonCreateDb");
            this.buttonCreateDb.ForeColor = System.Drawing.Color.Black;
            this.buttonCreateDb.Name = "buttonCreateDb";
            this.buttonCreateDb.UseVisualStyleBackColor = false;
            this.buttonCreateDb.Click += new System.EventHandler(this.buttonCreateDb_Click);
            // 
            // buttonImportFactory
            // 
            this.buttonImportFactory.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonImportFactory, "buttonImportFactory");
            this.buttonImportFactory.ForeColor = System.Drawing.Color.Black;
            this.buttonImportFactory.Name = "buttonImportFactory";
            this.buttonImportFactory.UseVisualStyleBackColor = false;
            this.buttonImportFactory.Click += new System.EventHandler(this.buttonImportFactory_Click);
            // 
            // buttonExportTemplates
            // 
            this.buttonExportTemplates.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonExportTemplates, "buttonExportTemplates");
            this.buttonExportTemplates.ForeColor = System.Drawing.Color.Black;
            this.buttonExportTemplates.Name = "buttonExportTemplates";
            this.buttonExportTemplates.UseVisualStyleBackColor = false;
            this.buttonExportTemplates.Click += new System.EventHandler(this.buttonExportTemplates_Click);
            // 
            // buttonImportFromXml
            // 
            this.buttonImportFromXml.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonImportFromXml, "buttonImportFromXml");
            this.buttonImportFromXml.ForeColor = System.Drawing.Color.Black;
            this.buttonImportFromXml.Name = "buttonImportFromXml";
            this.buttonImportFromXml.UseVisualStyleBackColor = false;
            this.buttonImportFromXml.Click += new System.EventHandler(this.buttonImportFromXml_Click);
            // 
            // groupBoxPurchase
            // 
            this.groupBoxPurchase.Controls.Add(this.buttonPurchaseLicense);
            this.groupBoxPurchase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxPurchase.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxPurchase, "groupBoxPurchase");
            this.groupBoxPurchase.Name = "groupBoxPurchase";
            this.groupBoxPurchase.TabStop = false;
            // 
            // buttonPurchaseLicense
            // 
            this.buttonPurchaseLicense.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonPurchaseLicense, "buttonPurchaseLicense");
            this.buttonPurchaseLicense.ForeColor = System.Drawing.Color.Black;
            this.buttonPurchaseLicense.Name = "buttonPurchaseLicense";
            this.buttonPurchaseLicense.UseVisualStyleBackColor = false;
            this.buttonPurchaseLicense.Click += new System.EventHandler(this.buttonPurchaseLicense_Click);
            // 
            // groupBoxLicenseActivation
            // 
            this.groupBoxLicenseActivation.Controls.Add(this.buttonLicenseActivation);
            this.groupBoxLicenseActivation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxLicenseActivation.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxLicenseActivation, "groupBoxLicenseActivation");
            this.groupBoxLicenseActivation.Name = "groupBoxLicenseActivation";
            this.groupBoxLicenseActivation.TabStop = false;
            // 
            // buttonLicenseActivation
            // 
            this.buttonLicenseActivation.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonLicenseActivation, "buttonLicenseActivation");
            this.buttonLicenseActivation.ForeColor = System.Drawing.Color.Black;
            this.buttonLicenseActivation.Name = "buttonLicenseActivation";
            this.buttonLicenseActivation.UseVisualStyleBackColor = false;
            this.buttonLicenseActivation.Click += new System.EventHandler(this.buttonLicenseActivation_Click);
            // 
            // groupBoxAboutApp
            // 
            this.groupBoxAboutApp.Controls.Add(this.buttonAboutApp);
            this.groupBoxAboutApp.Controls.Add(this.buttonCheckForUpdate);
            this.groupBoxAboutApp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxAboutApp.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxAboutApp, "groupBoxAboutApp");
            this.groupBoxAboutApp.Name = "groupBoxAboutApp";
            this.groupBoxAboutApp.TabStop = false;
            // 
            // buttonAboutApp
            // 
            this.buttonAboutApp.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonAboutApp, "buttonAboutApp");
            this.buttonAboutApp.ForeColor = System.Drawing.Color.Black;
            this.buttonAboutApp.Name = "buttonAboutApp";
            this.buttonAboutApp.UseVisualStyleBackColor = false;
            this.buttonAboutApp.Click += new System.EventHandler(this.buttonAboutApp_Click);
            // 
            // buttonCheckForUpdate
            // 
            this.buttonCheckForUpdate.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.buttonCheckForUpdate, "buttonCheckForUpdate");
            this.buttonCheckForUpdate.ForeColor = System.Drawing.Color.Black;
            this.buttonCheckForUpdate.Name = "buttonCheckForUpdate";
            this.buttonCheckForUpdate.UseVisualStyleBackColor = false;
            this.buttonCheckForUpdate.Click += new System.EventHandler(this.buttonCheckForUpdate_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.c_NBTabControlSettings);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.BackColor = System.Drawing.Color.DarkGray;
            this.buttonSave.ForeColor = System.Drawing.Color.White;
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.Color.DarkGray;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelLeftButtons
            // 
            this.panelLeftButtons.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelLeftButtons.Controls.Add(this.buttonBasicSetting);
            this.panelLeftButtons.Controls.Add(this.buttonSMTPSetting);
            this.panelLeftButtons.Controls.Add(this.buttonPopImapSetting);
            this.panelLeftButtons.Controls.Add(this.buttonAutoImport);
            this.panelLeftButtons.Controls.Add(this.buttonWordSetting);
            this.panelLeftButtons.Controls.Add(this.buttonBackupRestoreSetting);
            this.panelLeftButtons.Controls.Add(this.buttonScripts);
            this.panelLeftButtons.Controls.Add(this.buttonSpamControl);
            this.panelLeftButtons.Controls.Add(this.buttonWebGenerator);
            this.panelLeftButtons.Controls.Add(this.buttonUserSetting);
            this.panelLeftButtons.Controls.Add(this.buttonLicense);
            this.panelLeftButtons.Controls.Add(this.buttonLog);
            resources.ApplyResources(this.panelLeftButtons, "panelLeftButtons");
            this.panelLeftButtons.Name = "panelLeftButtons";
            // 
            // buttonBasicSetting
            // 
            this.buttonBasicSetting.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonBasicSetting, "buttonBasicSetting");
            this.panelLeftButtons.SetFlowBreak(this.buttonBasicSetting, true);
            this.buttonBasicSetting.ForeColor = System.Drawing.Color.Black;
            this.buttonBasicSetting.Name = "buttonBasicSetting";
            this.buttonBasicSetting.UseVisualStyleBackColor = true;
            this.buttonBasicSetting.Click += new System.EventHandler(this.buttonChoice_Click);
            // 
            // buttonSMTPSetting
            // 
            this.buttonSMTPSetting.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonSMTPSetting, "buttonSMTPSetting");
            this.panelLeftButtons.SetFlowBreak(this.buttonSMTPSetting, true);
            this.buttonSMTPSetting.ForeColor = System.Drawing.Color.Black;
            this.buttonSMTPSetting.Name = "buttonSMTPSetting";
            this.buttonSMTPSetting.UseVisualStyleBackColor = true;
            this.buttonSMTPSetting.Click += new System.EventHandler(this.buttonChoice_Click);
            // 
            // buttonPopImapSetting
            // 
            this.buttonPopImapSetting.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonPopImapSetting, "buttonPopImapSetting");
            this.panelLeftButtons.SetFlowBreak(this.buttonPopImapSetting, true);
            this.buttonPopImapSetting.ForeColor = System.Drawing.Color.Black;
            this.buttonPopImapSetting.Name = "buttonPopImapSetting";
            this.buttonPopImapSetting.UseVisualStyleBackColor = true;
            this.buttonPopImapSetting.Click += new System.EventHandler(this.buttonChoice_Click);
            // 
            // buttonAutoImport
            // 
            this.buttonAutoImport.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonAutoImport, "buttonAutoImport");
            this.panelLeftButtons.SetFlowBreak(this.buttonAutoImport, true);
            this.buttonAutoImport.ForeColor = System.Drawing.Color.Black;
            this.buttonAutoImport.Name = "buttonAutoImport";
            this.buttonAutoImport.UseVisualStyleBackColor = true;
            this.buttonAutoImport.Click += new System.EventHandler(this.buttonChoice_Click);
            // 
            // buttonWordSetting
            // 
            this.buttonWordSetting.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonWordSetting, "buttonWordSetting");
            this.panelLeftButtons.SetFlowBreak(this.buttonWordSetting, true);
            this.buttonWordSetting.ForeColor = System.Drawing.Color.Black;
            this.buttonWordSetting.Name = "buttonWordSetting";
            this.buttonWordSetting.UseVisualStyleBackColor = true;
            this.buttonWordSetting.Click += new System.EventHandler(this.buttonWord_Click);
            // 
            // buttonBackupRestoreSetting
            // 
            this.buttonBackupRestoreSetting.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonBackupRestoreSetting, "buttonBackupRestoreSetting");
            this.panelLeftButtons.SetFlowBreak(this.buttonBackupRestoreSetting, true);
            this.buttonBackupRestoreSetting.ForeColor = System.Drawing.Color.Black;
            this.buttonBackupRestoreSetting.Name = "buttonBackupRestoreSetting";
            this.buttonBackupRestoreSetting.UseVisualStyleBackColor = true;
            this.buttonBackupRestoreSetting.Click += new System.EventHandler(this.buttonBackupRestore_Click);
            // 
            // buttonScripts
            // 
            this.buttonScripts.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonScripts, "buttonScripts");
            this.panelLeftButtons.SetFlowBreak(this.buttonScripts, true);
            this.buttonScripts.ForeColor = System.Drawing.Color.Black;
            this.buttonScripts.Name = "buttonScripts";
            this.buttonScripts.UseVisualStyleBackColor = true;
            this.buttonScripts.Click += new System.EventHandler(this.buttonAdvancedSettings_Click);
            // 
            // buttonSpamControl
            // 
            this.buttonSpamControl.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonSpamControl, "buttonSpamControl");
            this.panelLeftButtons.SetFlowBreak(this.buttonSpamControl, true);
            this.buttonSpamControl.ForeColor = System.Drawing.Color.Black;
            this.buttonSpamControl.Name = "buttonSpamControl";
            this.buttonSpamControl.UseVisualStyleBackColor = true;
            this.buttonSpamControl.Click += new System.EventHandler(this.buttonSpamControlSetting_Click);
            // 
            // buttonWebGenerator
            // 
            this.buttonWebGenerator.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonWebGenerator, "buttonWebGenerator");
            this.panelLeftButtons.SetFlowBreak(this.buttonWebGenerator, true);
            this.buttonWebGenerator.ForeColor = System.Drawing.Color.Black;
            this.buttonWebGenerator.Name = "buttonWebGenerator";
            this.buttonWebGenerator.UseVisualStyleBackColor = true;
            this.buttonWebGenerator.Click += new System.EventHandler(this.buttonToolsSetting_Click);
            // 
            // buttonUserSetting
            // 
            this.buttonUserSetting.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonUserSetting, "buttonUserSetting");
            this.panelLeftButtons.SetFlowBreak(this.buttonUserSetting, true);
            this.buttonUserSetting.ForeColor = System.Drawing.Color.Black;
            this.buttonUserSetting.Name = "buttonUserSetting";
            this.buttonUserSetting.UseVisualStyleBackColor = true;
            this.buttonUserSetting.Click += new System.EventHandler(this.buttonChoice_Click);
            // 
            // buttonLicense
            // 
            this.buttonLicense.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonLicense, "buttonLicense");
            this.panelLeftButtons.SetFlowBreak(this.buttonLicense, true);
            this.buttonLicense.ForeColor = System.Drawing.Color.Black;
            this.buttonLicense.Name = "buttonLicense";
            this.buttonLicense.UseVisualStyleBackColor = true;
            this.buttonLicense.Click += new System.EventHandler(this.buttonLicense_Click);
            // 
            // buttonLog
            // 
            this.buttonLog.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonLog, "buttonLog");
            this.panelLeftButtons.SetFlowBreak(this.buttonLog, true);
            this.buttonLog.ForeColor = System.Drawing.Color.Black;
            this.buttonLog.Name = "buttonLog";
            this.buttonLog.UseVisualStyleBackColor = true;
            this.buttonLog.Click += new System.EventHandler(this.buttonLog_Click);
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "MelreNoFbBackup.FBK";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Controls.Add(this.buttonSave);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // FormSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelLeftButtons);
            this.Controls.Add(this.panelButtons);
            this.Name = "FormSetting";
            this.ReturnFromChildForm += new I_Form.ReturnFromChildFormHandler(this.FormSetting_ReturnFromChildForm);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSetting_FormClosing);
            this.Load += new System.EventHandler(this.FormSetting_Load);
            this.Shown += new System.EventHandler(this.FormSetting_Shown);
            this.VisibleChanged += new System.EventHandler(this.FormSetting_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSetting_KeyDown);
            this.c_NBTabControlSettings.ResumeLayout(false);
            this.tabPageSMTPSetting.ResumeLayout(false);
            this.c_TabControlSmtp.ResumeLayout(false);
            this.tabPageSmtp.ResumeLayout(false);
            this.panelSmtp.ResumeLayout(false);
            this.panelSmtp.PerformLayout();
            this.groupBoxFrom.ResumeLayout(false);
            this.groupBoxFrom.PerformLayout();
            this.groupBoxSMTP.ResumeLayout(false);
            this.groupBoxSMTP.PerformLayout();
            this.panelOutgoingAuthentication.ResumeLayout(false);
            this.panelOutgoingAuthentication.PerformLayout();
            this.groupBoxEmail.ResumeLayout(false);
            this.groupBoxEmail.PerformLayout();
            this.tabPageSmtpMode.ResumeLayout(false);
            this.panelSendingSettings.ResumeLayout(false);
            this.panelSendingSettings.PerformLayout();
            this.groupBoxSending.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGroupInterval)).EndInit();
            this.panelThreadsCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreadsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGroupSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).EndInit();
            this.tabPageEmailHeader.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.groupBoxHeaderExtensions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHeader)).EndInit();
            this.groupBoxEmailHeader.ResumeLayout(false);
            this.groupBoxEmailHeader.PerformLayout();
            this.tabPagePopImapSetting.ResumeLayout(false);
            this.tabPagePopImapSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAccount)).EndInit();
            this.tabPageAutoImport.ResumeLayout(false);
            this.tabPageAutoImport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.i_DataGridViewAutoImport)).EndInit();
            this.tabPageWordSetting.ResumeLayout(false);
            this.tabPageWordSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.i_DataGridViewWord)).EndInit();
            this.tabPageUserSetting.ResumeLayout(false);
            this.tabPageAdvancedSetting.ResumeLayout(false);
            this.tabPageToolsSetting.ResumeLayout(false);
            this.tabPageBackupRestoreSetting.ResumeLayout(false);
            this.tabPageBackupRestoreSetting.PerformLayout();
            this.panelBackup2.ResumeLayout(false);
            this.panelBackup1.ResumeLayout(false);
            this.panelBackup1.PerformLayout();
            this.groupBoxAutoBackup.ResumeLayout(false);
            this.groupBoxAutoBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBackupLimit)).EndInit();
            this.tabPageBasicSetting.ResumeLayout(false);
            this.tabPageBasicSetting.PerformLayout();
            this.groupBoxHtmlMode.ResumeLayout(false);
            this.groupBoxHtmlMode.PerformLayout();
            this.tabPageLicenseSetting.ResumeLayout(false);
            this.groupBoxHiddenFeatures.ResumeLayout(false);
            this.groupBoxPurchase.ResumeLayout(false);
            this.groupBoxLicenseActivation.ResumeLayout(false);
            this.groupBoxAboutApp.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelLeftButtons.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
