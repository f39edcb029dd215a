/*
 * Builds a settings window: a column of buttons on the left switches the pages of a tab control,
 * and the controls are bound two-way to the shared options object, so each edit reaches that
 * object as it is typed. The constructor fills the language, mailer-mode, import-source and
 * HTML-editor lists. Only in the OK start state does it bind the options, accounts, words,
 * subscriber lists, backup settings and auto-import sets; in other states it hides most pages.
 * SelectedSettingGroup maps a group to its page. Two position handlers keep the account and word
 * buttons in step with the current grid row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Management;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using DraleZo;
using HtmlEditorClassLibrary;
using Ionic.Zip;
using LumiSoft.Net.IMAP.Client;
using LumiSoft.Net.MIME;
using LumiSoft.Net.POP3.Client;
using UsEmailDesigner;
using ZalnoLin;
using LanraLix;
using TalsaNix.Properties;
using FirebirdSql.Data.FirebirdClient;

namespace TalsaNix
{
    public partial class FormSetting : I_Form
    {
        /// <summary>
        /// The same instance as Program.Options, assigned in the constructor's third block.
        /// DataBind binds the controls to it, so DataBind must run after that assignment.
        /// </summary>
        C_Options c_Options;
        /// <summary>
        /// Starts at BasicSetting. The SelectedSettingGroup setter overwrites it, and the
        /// constructor calls that setter only in the OK start state.
        /// </summary>
        private settingGroup _selectedSettingGroup = settingGroup.BasicSetting;
        /// <summary>
        /// Rows of Table_Word. The table is bound to the word grid through _bindingSourceWord
        /// first, and filled only after that binding.
        /// </summary>
        private System.Data.DataTable _tabWord;
        private BindingSource _bindingSourceWord;
        private BindingSource _bindingSourceSubscriberList;

        /// <summary>
        /// The word row that is current in the grid, or null when no row is current. The word
        /// position handler sets it and reads its lock flag and subject format.
        /// </summary>
        private DataRowView _selectedWordRowView;
        /// <summary>
        /// Maps each localized command caption to the code stored in the word row: "U" for
        /// unsubscribe and "S" for subscribe. It feeds the command combo column, which shows the
        /// key and stores the value.
        /// </summary>
        private Dictionary<string, string> _commands;

        /// <summary>
        /// The part of the current word's subject format before the [[ID]] marker; _textWordEnd
        /// holds the part after it. When no row is current, both keep their last values, because
        /// the handler leaves them untouched.
        /// </summary>
        string _textWordBegin = "";
        string _textWordEnd = "";
        private Keys _lastKey;

        /// <summary>
        /// Jazyk na zaciatku
        /// </summary>
        string originalLanguage;

        /// <summary>
        /// Nastavnie na true, az je vsetko nainicializovane
        /// </summary>
        private bool _enableChangeLanguage = false;
        private string _smtpUserName;
        private C_DataModulAutoImport _dataModulAutoImport;
        private C_WebBrowser c_webBrowser;
        private bool _restartIsRequired = false;
        private bool _enableChanges = false;

        /// <summary>
        /// The designer's component container. DataBind also passes it to the two binding sources
        /// it creates.
        /// </summary>
        private IContainer components;
        private C_TabControl c_NBTabControlSettings;
        private TabPage tabPageSMTPSetting;
        private TabPage tabPagePopImapSetting;
        private Button buttonIncServerDelete;
        private Button buttonIncServerAdd;
        private TabPage tabPageTestSetting;
        private TabPage tabPageUserSetting;
        private Button buttonSetOfUsers;
        private Button buttonPassword;
        private TabPage tabPageAdvancedSetting;
        private Button buttonSpamControlSetting;
        private CheckBox checkBoxShowCloseDialog;
        private CheckBox checkBoxSavePositions;
        private Panel panelBottom;
        private Button buttonSave;
        private Button buttonCancel;
        private FlowLayoutPanel panelLeftButtons;
        private Button buttonUserSetting;
        private Button buttonPopImapSetting;
        private Button buttonSMTPSetting;
        private I_DataGridView dataGridViewAccount;
        private TabPage tabPageWordSetting;
        private I_DataGridView i_DataGridViewWord;
        private Button buttonAddWord;
        private LinkLabel labelWordCaption;
        private Button buttonUnlock;
        private GroupBox groupBoxSMTP;
        private Panel panelOutgoingAuthentication;
        private TextBox textBoxSMTPLogin;
        private Label labelSMTPLogin;
        private TextBox textBoxSMTPPassword;
        private Label labelSMTPPassword;
        private CheckBox checkBoxOutgoingAuthentication;
        private Label label2;
        private CheckBox checkBoxOutgoingSsl;
        private Label label1;
        private Label labelSMTPPort;
        private Label labelServerName;
        private TextBox textBoxSMTPServerName;
        private GroupBox groupBoxSending;
        private NumericUpDown numericUpDownInterval;
        private RadioButton radioButtonSynchronous;
        private RadioButton radioButtonAsynchronous;
        private Label labelInterval;
        private TabPage tabPageToolsSetting;
        private Button buttonPageGenerator;
        private Button buttonWebGenerator;
        private TabPage tabPageBackupRestoreSetting;
        private Label label8;
        private SaveFileDialog saveFileDialog;
        private Button buttonBackupRestoreSetting;
        private OpenFileDialog openFileDialog;
        private Button buttonAdvancedSettings;
        private TabPage tabPageBasicSetting;
        private Button buttonBasicSetting;
        private Button buttonEditWord;
        private Label labelIncomingServer;
        private DataGridViewTextBoxColumn Account;
        private DataGridViewTextBoxColumn Description;
        private DataGridViewTextBoxColumn Pop_Server;
        private DataGridViewTextBoxColumn LoginName;
        private Panel panelThreadsCount;
        private Label label3;
        private NumericUpDown numericUpDownThreadsCount;
        private Button buttonLog;
        private ComboBox comboBoxLanguage;
        private Label labelLanguage;
        private Button buttonSpamControl;
        private TabPage tabPageLicenseSetting;
        private Button buttonLicense;
        private GroupBox groupBoxPurchase;
        private Button buttonPurchaseLicense;
        private GroupBox groupBoxLicenseActivation;
        private Button buttonLicenseActivation;
        private GroupBox groupBoxAboutApp;
        private Button buttonAboutApp;
        private Button buttonCheckForUpdate;
        private Panel panelBackup1;
        private Button buttonFolder;
        private GroupBox groupBoxAutoBackup;
        private NumericUpDown numericUpDownBackupLimit;
        private CheckBox checkBoxBackupLimit;
        private CheckBox checkBoxBackupDay;
        private CheckBox checkBoxAutoBackupQuestion;
        private CheckBox checkBoxAutoBackup;
        private Label labelBackupWait;
        private Button buttonRestore;
        private Button buttonBackup;
        private Button buttonBackupBrowse;
        private TextBox textBoxBackupPath;
        private Label label9;
        private Panel panelBackup2;
        private Button buttonBackup2;
        private Button buttonRestore2;
        private Label labelWait;
        private GroupBox groupBoxEmail;
        private TextBox textBoxToEmail;
        private Label labelToEmail;
        private Button buttonScripts;
        private Button buttonTestEmail;
        private ComboBox comboBoxSMTPPort;
        private Button buttonDeleteWord;
        private Button buttonIncServerTest;
        private Button buttonIncServerEdit;
        private GroupBox groupBoxHiddenFeatures;
        private Button buttonCreateDb;
        private Button buttonImportFactory;
        private Button buttonExportTemplates;
        private Button buttonImportFromXml;
        private Label label5;
        private NumericUpDown numericUpDownGroupInterval;
        private Label label4;
        private NumericUpDown numericUpDownGroupSize;
        private Label label7;
        private Label label6;
        private LinkLabel linkLabelSMTP;
        private Button buttonTurboSmtp;
        private LinkLabel linkLabel1;
        private Panel panelButtons;
        private TextBox textBoxBackupOutput;
        private C_TabControl c_TabControlSmtp;
        private TabPage tabPageSmtp;
        private Panel panelSmtp;
        private TabPage tabPageSmtpMode;
        private Panel panelSendingSettings;
        private TabPage tabPageEmailHeader;
        private Panel panelHeader;
        private GroupBox groupBoxFrom;
        private Label labelFromName;
        private TextBox textBoxFromName;
        private TextBox textBoxEmailFrom;
        private Label labelEmailFrom;
        private TextBox textBoxMailerName;
        private ComboBox comboBoxMailerMode;
        private Label labelMailerName;
        private Label labelMailerMode;
        private GroupBox groupBoxEmailHeader;
        private LinkLabel linkLabelListUnsubscribe;
        private CheckBox checkBoxListUnsubscribe;
        private GroupBox groupBoxHeaderExtensions;
        private DataGridView dataGridViewHeader;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnValue;
        private Button buttonAutoImport;
        private TabPage tabPageAutoImport;
        private Button buttonAutoImpordEdit;
        private Button buttonAutoImpordTest;
        private Label label10;
        private Button buttonAutoImpordDelete;
        private I_DataGridView i_DataGridViewAutoImport;
        private Button buttonAutoImpordAdd;
        private LinkLabel labelAutoImport;
        private Label label11;
        private LinkLabel linkLabelPop;
        public Button buttonWordSetting;
        private DataGridViewTextBoxColumn ColumnSubject;
        private DataGridViewComboBoxColumn ColumnWordCommand;
        private DataGridViewComboBoxColumn ColumnSubscriberList;
        private DataGridViewTextBoxColumn ColumnWordSubsLGuid;
        private DataGridViewTextBoxColumn ColumnUnlocked;
        private DataGridViewComboBoxColumn ColumnImportSource;
        private DataGridViewTextBoxColumn ColumnImpUri;
        private DataGridViewCheckBoxColumn ColumnImportEnabled;
        private DataGridViewCheckBoxColumn ColumnErrorBreak;
        private DataGridViewTextBoxColumn ColumnEmail;
        private LinkLabel linkLabelSmtpNotWork;
        private LinkLabel linkLabelExplicitSsl;
        private LinkLabel linkLabelWarning465;
        private ComboBox comboBoxHtmlEditor;
        private CheckBox checkBoxHtmlCompatibilityAuto;
        private GroupBox groupBoxHtmlMode;
        private Label labelHtmlEmulation;
        private Label label13;

        public FormSetting()
        {
            // Each of the three blocks has its own try, so a failure in one is shown and the next
            // still runs. If InitializeComponent throws, however, the later blocks touch controls
            // that may not exist and fail in turn.
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            try
            {
                // The stored language falls back to "auto" both when no value is stored and when
                // the stored value is empty. The combo then preselects the matching entry.
                originalLanguage = C_Functions.GetUserValueString("Language", "auto");
                if (string.IsNullOrEmpty(originalLanguage))
                {
                    originalLanguage = "auto";
                }

                // The keys are the localized captions and the values are culture codes.
                // Dictionary.Add throws on a duplicate key, so two equal captions would abort the
                // rest of this block, including creation of the auto-import module.
                Dictionary<string, string> dictionaryLanguageSourse = new Dictionary<string, string>();
                dictionaryLanguageSourse.Add(Resources.LanguageAuto, "auto");
                dictionaryLanguageSourse.Add(Resources.LanguageCzech, "cs-CZ");
                dictionaryLanguageSourse.Add(Resources.LanguageEn, "en-US");
                dictionaryLanguageSourse.Add(Resources.LanguageSk, "sk-SK");
                comboBoxLanguage.DataSource = new BindingSource(dictionaryLanguageSourse, null);
                comboBoxLanguage.DisplayMember = "Key";
                comboBoxLanguage.ValueMember = "Value";
                comboBoxLanguage.SelectedValue = originalLanguage;

                // Created here, before DataBind. DataBind binds the auto-import grid to this
                // object's binding source and loads Table_ImportSet through it.
                _dataModulAutoImport = new C_DataModulAutoImport(Program.DataModul);

                Dictionary<string, string> dictionaryMailerSourse = new Dictionary<string, string>();
                dictionaryMailerSourse.Add(Resources.MailerNone, "none");
                dictionaryMailerSourse.Add(Resources.MailerDefault, "default");
                dictionaryMailerSourse.Add(Resources.MailerUser, "user");
                dictionaryMailerSourse.Add(Resources.MailerRandom, "random");
                comboBoxMailerMode.DataSource = new BindingSource(dictionaryMailerSourse, null);
                comboBoxMailerMode.DisplayMember = "Key";
                comboBoxMailerMode.ValueMember = "Value";

                ColumnImportSource.DataSource = C_DataModulAutoImport.BindImportSource();
                ColumnImportSource.DisplayMember = "Key";
                ColumnImportSource.ValueMember = "Value";

                c_webBrowser = new C_WebBrowser();
                // The editor versions offered depend on the major version of the embedded browser
                // that has just been created.
                Dictionary<string, int> dicVer = C_WebBrowser.GetAvailableVersions(c_webBrowser.Version.Major);
                comboBoxHtmlEditor.DataSource = new BindingSource(dicVer, null);
                comboBoxHtmlEditor.ValueMember = "Value";
                comboBoxHtmlEditor.DisplayMember = "Key";
                // Setting SelectedIndex to 0 on an empty list throws ArgumentOutOfRangeException;
                // the empty catch keeps that from reaching the outer handler.
                try
                {
                    comboBoxHtmlEditor.SelectedIndex = 0;
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            finally
            {
                // The flag goes up in finally, so it is raised even when filling the lists failed.
                // While the lists were being filled and the start language was preselected, it was
                // still false.
                _enableChangeLanguage = true;
            }

            try
            {
                I_FormUtils.SetColorLineOnControl(this, panelBottom);
                I_FormUtils.SetColorLineOnControl(this, tabPagePopImapSetting);
                I_FormUtils.SetColorLineOnControl(this, tabPageAutoImport);
                I_FormUtils.SetColorLineOnControl(this, tabPageWordSetting);
                I_FormUtils.SetColorLineOnControl(this, tabPageUserSetting);
                I_FormUtils.SetColorLineOnControl(this, tabPageAdvancedSetting);
                I_FormUtils.SetColorLineOnControl(this, panelBackup1);
                I_FormUtils.SetColorLineOnControl(this, panelBackup2);
                I_FormUtils.SetColorLineOnControl(this, tabPageToolsSetting);
                I_FormUtils.SetColorLineOnControl(this, tabPageLicenseSetting);
                I_FormUtils.SetColorLineOnControl(this, tabPageSMTPSetting);
                I_FormUtils.SetColorLineOnControl(this, panelButtons);
                I_FormUtils.SetColorLineOnControl(this, panelSmtp);

                // Bindings and page selection need a working database. With any other start state,
                // the controls stay unbound and VisibleTabsByAfterStartState reduces the window.
                c_Options = Program.Options;
                if (Program.AfterStartStateActual == Program.AfterStartState.OK)
                {
                    DataBind();
                    SelectedSettingGroup = settingGroup.BasicSetting;
                }

                VisibleTabsByAfterStartState(Program.AfterStartStateActual);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Leaves the window unchanged for the OK state. For any other state it hides every
        /// navigation button except Basic Setting. It shows Backup/Restore only for
        /// BadUpgradeDatabase, and swaps the first backup panel for the second one in the same
        /// place.
        /// </summary>
        private void VisibleTabsByAfterStartState(Program.AfterStartState state)
        {
            if (state == Program.AfterStartState.OK) return;
            panelBackup1.Visible = false;
            panelBackup2.Top = panelBackup1.Top;
            panelBackup2.Visible = true;
            // Puts the wait label 10 pixels under the moved panel. For example, if panelBackup2
            // now has Top 20 and Height 100, the label's Top becomes 130.
            labelBackupWait.Top = panelBackup2.Top + panelBackup2.Height + 10;
            buttonScripts.Visible = false;
            buttonBasicSetting.Visible = true;
            buttonSMTPSetting.Visible = false;
            buttonPopImapSetting.Visible = false;
            buttonAutoImport.Visible = false;
            buttonWordSetting.Visible = false;
            buttonUserSetting.Visible = false;
            buttonLog.Visible = false;
            buttonWebGenerator.Visible = false;
            buttonSpamControl.Visible = false;

            buttonBackupRestoreSetting.Visible = (state == Program.AfterStartState.BadUpgradeDatabase);
            buttonSave.Visible = true;
        }

        /// <summary>
        /// Binds every options control with DataSourceUpdateMode.OnPropertyChanged, so each change
        /// is written straight into Program.Options rather than when the control loses focus. It
        /// then loads the accounts, words, subscriber lists, backup settings and auto-import sets.
        /// Each load needs the database, which is why the constructor calls this only in the OK
        /// state.
        /// </summary>
        private void DataBind()
        {
            try
            {
                textBoxSMTPServerName.DataBindings.Add("Text", c_Options.SmtpOptions, "Host", false, DataSourceUpdateMode.OnPropertyChanged);
                // The port is bound through the combo's Text, so the user can type a value or pick
                // a listed one; a text that is not a number leaves the port as it was.
                comboBoxSMTPPort.DataBindings.Add("Text", c_Options.SmtpOptions, "Port", true, DataSourceUpdateMode.OnPropertyChanged);
                textBoxSMTPLogin.DataBindings.Add("Text", c_Options.SmtpOptions, "UserName", false, DataSourceUpdateMode.OnPropertyChanged);
                textBoxSMTPPassword.DataBindings.Add("Text", c_Options.SmtpOptions, "Password", false, DataSourceUpdateMode.OnPropertyChanged);
                checkBoxOutgoingAuthentication.DataBindings.Add("Checked", c_Options.SmtpOptions, "RequireAuthentication", false, DataSourceUpdateMode.OnPropertyChanged);
                checkBoxOutgoingSsl.DataBindings.Add("Checked", c_Options.SmtpOptions, "EnableSsl", false, DataSourceUpdateMode.OnPropertyChanged);
                checkBoxListUnsubscribe.DataBindings.Add("Checked", c_Options.SmtpOptions, "ListUnsubscribe", false, DataSourceUpdateMode.OnPropertyChanged);
                radioButtonAsynchronous.DataBindings.Add("Checked", c_Options.SmtpOptions, "Asynchronously", false, DataSourceUpdateMode.OnPropertyChanged);
                numericUpDownInterval.Visible = true;
                numericUpDownInterval.DataBindings.Add("Value", c_Options.SmtpOptions, "MessageSendInterval", false, DataSourceUpdateMode.OnPropertyChanged);
                numericUpDownThreadsCount.Visible = true;
                numericUpDownThreadsCount.DataBindings.Add("Value", c_Options.SmtpOptions, "ThreadsCount", false, DataSourceUpdateMode.OnPropertyChanged);
                numericUpDownGroupSize.Visible = true;
                numericUpDownGroupSize.DataBindings.Add("Value", c_Options.SmtpOptions, "GroupSize", false, DataSourceUpdateMode.OnPropertyChanged);
                numericUpDownGroupInterval.Visible = true;
                numericUpDownGroupInterval.DataBindings.Add("Value", c_Options.SmtpOptions, "GroupInterval", false, DataSourceUpdateMode.OnPropertyChanged);
                textBoxEmailFrom.DataBindings.Add("Text", c_Options.SmtpOptions, "EmailFrom", false, DataSourceUpdateMode.OnPropertyChanged);
                textBoxFromName.DataBindings.Add("Text", c_Options.SmtpOptions, "NameFrom", false, DataSourceUpdateMode.OnPropertyChanged);
                // The test address is a property of the options object itself, not of its SMTP
                // options.
                textBoxToEmail.DataBindings.Add("Text", c_Options, "TestEmailAddress", false, DataSourceUpdateMode.OnPropertyChanged);
                comboBoxMailerMode.DataBindings.Add("SelectedValue", c_Options.SmtpOptions, "MailerMode", false, DataSourceUpdateMode.OnPropertyChanged);
                textBoxMailerName.DataBindings.Add("Text", c_Options.SmtpOptions, "MailerName", false, DataSourceUpdateMode.OnPropertyChanged);

                // The header grid builds its columns from the HeaderExtensions list, unlike the
                // account, word and auto-import grids, which use designer columns.
                dataGridViewHeader.AutoGenerateColumns = true;
                dataGridViewHeader.DataSource = c_Options.SmtpOptions.HeaderExtensions;

                ShowHideThreadsCountPanel();

                dataGridViewAccount.AutoGenerateColumns = false;
                // The position may still be on the account chosen in an earlier visit (FillAccounts
                // below starts again at the first). Mono's grid, bound before its page shows any
                // row, fails scrolling to a later row, so it is bound on the first.
                Program.FormMain.bindingSourceAccount.Position = 0;
                dataGridViewAccount.DataSource = Program.FormMain.bindingSourceAccount;
                // Removing before adding keeps a single subscription even if DataBind runs again.
                // Removing a handler that was never attached does nothing.
                Program.FormMain.bindingSourceAccount.PositionChanged -= new EventHandler(bindingSourceAccount_PositionChanged);
                Program.FormMain.bindingSourceAccount.PositionChanged += new EventHandler(bindingSourceAccount_PositionChanged);
                // FillAccounts reloads the account source that the grid now shows. Through the
                // handler attached above, any resulting position change updates the Delete, Edit
                // and Test buttons.
                Program.FormMain.FillAccounts();

                _commands = new Dictionary<string, string>();
                _commands.Add(Resources.WordCommandUnsubscribe, "U");
                _commands.Add(Resources.WordCommandSubscribe, "S");

                ColumnWordCommand.DataSource = new BindingSource(_commands, null);
                ColumnWordCommand.DisplayMember = "Key";
                ColumnWordCommand.ValueMember = "Value";

                System.Data.DataTable tabSubscriberList = new System.Data.DataTable("Table_SubscriberList");
                Program.DataModul.Fill(tabSubscriberList, "Select * From Table_SubscriberList", null, 0, int.MaxValue);
                // The subscriber lists are read once here and serve only as the lookup for the
                // word grid's list column, which shows SubsL_Name and stores SubsL_Guid.
                _bindingSourceSubscriberList = new C_BindingSource(components) { DataSource = tabSubscriberList };
                _bindingSourceSubscriberList.AddingNew += new AddingNewEventHandler(bindingSourceSubscriberList_AddingNew);
                // AddNew runs the AddingNew handler to build one extra row, and EndEdit commits it
                // to the in-memory table. The combo column therefore offers that row next to the
                // lists read from the database.
                _bindingSourceSubscriberList.AddNew();

                _bindingSourceSubscriberList.EndEdit();
                ColumnSubscriberList.DataSource = _bindingSourceSubscriberList;
                ColumnSubscriberList.DisplayMember = "SubsL_Name";
                ColumnSubscriberList.ValueMember = "SubsL_Guid";

                _tabWord = new System.Data.DataTable("Table_Word");
                // The position and adding-new handlers are attached, and the grid is bound, before
                // Fill runs. Rows loaded by Fill thus arrive through a source that is already
                // wired.
                _bindingSourceWord = new C_BindingSource(components) { DataSource = _tabWord };
                _bindingSourceWord.PositionChanged += new EventHandler(_bindingSourceWord_PositionChanged);
                _bindingSourceWord.AddingNew += new AddingNewEventHandler(_bindingSourceWord_AddingNew);
                i_DataGridViewWord.AutoGenerateColumns = false;
                i_DataGridViewWord.DataSource = _bindingSourceWord;
                Program.DataModul.Fill(_tabWord, "Select * From Table_Word", null, 0, int.MaxValue);

                // A BackupPath stored for the user wins in every branch. Only the default file
                // name differs: the Firebird database type gets an .FBK file under the data
                // folder's Backup subfolder, and any other type gets a .BAK file there.
                textBoxBackupPath.Text = C_Functions.GetUserValueString("BackupPath", C_Data.DataPath + "\\Backup\\MelreNoFbBackup.FBK");
                var database = C_Data.DatabaseType;
                if (database == C_DataModul.DatabaseTypeEnum.Firebird)
                {
                    textBoxBackupPath.Text = C_Functions.GetUserValueString("BackupPath", C_Data.DataPath + "\\Backup\\MelreNoFbBackup.FBK");
                }
                else
                {
                    textBoxBackupPath.Text = C_Functions.GetUserValueString("BackupPath", C_Data.DataPath + "\\Backup\\MelreNoBackup.BAK");
                }

                LoadBackupSettings();

                // The auto-import part has its own try, so its error is shown on its own. The grid
                // is bound before Load so that it displays the loaded sets.
                try
                {
                    i_DataGridViewAutoImport.AutoGenerateColumns = false;
                    i_DataGridViewAutoImport.DataSource = _dataModulAutoImport.BindingSourceAutoImport;
                    _dataModulAutoImport.Load("Select * From Table_ImportSet");
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Enables Delete, Edit and Test only while the account source has a current row.
        /// Exceptions from the handler are swallowed.
        /// </summary>
        void bindingSourceAccount_PositionChanged(object sender, EventArgs e)
        {
            try
            {
                if (Program.FormMain.bindingSourceAccount.Current != null)
                {
                    buttonIncServerDelete.Enabled = true;
                    buttonIncServerEdit.Enabled = true;
                    buttonIncServerTest.Enabled = true;
                }
                else
                {
                    // The reset raises PositionChanged again (still no current row): not handled twice.
                    Program.FormMain.bindingSourceAccount.PositionChanged -= bindingSourceAccount_PositionChanged;
                    Program.FormMain.bindingSourceAccount.ResetBindings(false);
                    Program.FormMain.bindingSourceAccount.PositionChanged += bindingSourceAccount_PositionChanged;
                    buttonIncServerDelete.Enabled = false;
                    buttonIncServerEdit.Enabled = false;
                    buttonIncServerTest.Enabled = false;
                    // Lets the window process pending messages, such as repaints after the reset,
                    // before the handler returns.
                    Application.DoEvents();
                }
            }
            catch
            {
            }
        }

        public settingGroup SelectedSettingGroup
        {
            get { return _selectedSettingGroup; }
            set
            {
                // NullSetting asks for the page that suits the start state. For example,
                // BadConnection opens the license page, BadUpgradeDatabase opens Backup/Restore,
                // and OK or any other state opens Basic Setting.
                if (value == settingGroup.NullSetting)
                {
                    switch (Program.AfterStartStateActual)
                    {
                        case Program.AfterStartState.BadConnection:
                            value = settingGroup.Licence;
                            break;
                        case Program.AfterStartState.BadUpgradeDatabase:
                            value = settingGroup.BackupRestoreSetting;
                            break;
                        case Program.AfterStartState.OK:
                        default:
                            value = settingGroup.BasicSetting;
                            break;
                    }

                }
                _selectedSettingGroup = value;
                // Defaults to the SMTP button. A group that no case below lists leaves the current
                // tab as it is, yet the SMTP button is highlighted.
                Button buttonActive = buttonSMTPSetting;
                switch (_selectedSettingGroup)
                {
                    case settingGroup.SMTPSetting:
                        buttonActive = buttonSMTPSetting;
                        c_NBTabControlSettings.SelectedTab = tabPageSMTPSetting;
                        // The form must process the tab switch before SwitchToTab cycles the inner
                        // SMTP pages.
                        Application.DoEvents();
                        SwitchToTab();
                        break;

                    case settingGroup.PopImapSetting:
                        buttonActive = buttonPopImapSetting;
                        c_NBTabControlSettings.SelectedTab = tabPagePopImapSetting;
                        break;

                    case settingGroup.AutoImport:
                        buttonActive = buttonAutoImport;
                        c_NBTabControlSettings.SelectedTab = tabPageAutoImport;
                        break;

                    case settingGroup.UserSetting:
                        buttonActive = buttonUserSetting;
                        c_NBTabControlSettings.SelectedTab = tabPageUserSetting;
                        break;

                    case settingGroup.WordSetting:
                        buttonActive = buttonWordSetting;
                        c_NBTabControlSettings.SelectedTab = tabPageWordSetting;
                        break;

                    case settingGroup.ToolsSetting:
                        // The Tools page is marked by the web-generator button, because no button
                        // carries the group's own name.
                        buttonActive = buttonWebGenerator;
                        c_NBTabControlSettings.SelectedTab = tabPageToolsSetting;
                        break;

                    case settingGroup.BasicSetting:
                        buttonActive = buttonBasicSetting;
                        c_NBTabControlSettings.SelectedTab = tabPageBasicSetting;
                        break;

                    case settingGroup.BackupRestoreSetting:
                        buttonActive = buttonBackupRestoreSetting;
                        c_NBTabControlSettings.SelectedTab = tabPageBackupRestoreSetting;
                        break;

                    // The spam-control button opens the page holding the spam and script settings.
                    case settingGroup.Tools:
                        buttonActive = buttonSpamControl;
                        c_NBTabControlSettings.SelectedTab = tabPageAdvancedSetting;
                        break;

                    case settingGroup.Licence:
                        buttonActive = buttonLicense;
                        c_NBTabControlSettings.SelectedTab = tabPageLicenseSetting;
                        break;
                }
                // Only buttons directly inside panelLeftButtons are restyled: the active one gets
                // a 1-pixel flat border and every other one gets none.
                foreach (Control control in panelLeftButtons.Controls)
                {
                    if (control is Button)
                    {
                        if ((control as Button) == buttonActive)
                        {
                            ((Button)control).FlatAppearance.BorderSize = 1;
                        }
                        else
                        {
                            ((Button)control).FlatAppearance.BorderSize = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the form visible, then selects inner SMTP pages 1 and 0 in that order so that each
        /// is shown once, and finally returns to the page that was selected. For example, if the
        /// header page (index 2) was showing, the form visits 1, then 0, then comes back to 2. If
        /// setting an index throws, the inner catch ends the loop and the saved index is still
        /// restored.
        /// </summary>
        private void SwitchToTab()
        {
            try
            {
                if (!this.Visible) this.Visible = true;

                int selectedTab = c_TabControlSmtp.SelectedIndex;
                try
                {
                    for (int i = 1; i >= 0; i--)
                    {
                        c_TabControlSmtp.SelectedIndex = i;
                    }
                }
                catch
                {
                }
                c_TabControlSmtp.SelectedIndex = selectedTab;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The word source, subscriber-list source and command map are public so other code can
        /// reach the same objects this window binds. Replacing one through its setter does not
        /// rebind the grid columns already attached to the old one.
        /// </summary>
        public BindingSource BindingSourceWord
        {
            get { return _bindingSourceWord; }
            set { _bindingSourceWord = value; }
        }

        public BindingSource BindingSourceSubscriberList
        {
            get { return _bindingSourceSubscriberList; }
            set { _bindingSourceSubscriberList = value; }
        }

        public Dictionary<string, string> Commands
        {
            get { return _commands; }
            set { _commands = value; }
        }

        /// <summary>
        /// Filled by the word position handler from the current row's subject format; the setters
        /// overwrite the stored parts directly.
        /// </summary>
        public string TextWordBegin
        {
            get { return _textWordBegin; }
            set { _textWordBegin = value; }
        }

        public string TextWordEnd
        {
            get { return _textWordEnd; }
            set { _textWordEnd = value; }
        }

        /// <summary>
        /// Reloads the auto-backup settings from their store, then copies them into the backup
        /// checkboxes and limit box. A null Options skips the whole copy.
        /// </summary>
        private void LoadBackupSettings()
        {
            try
            {
                if (Program.Options != null)
                {
                    Program.Options.LoadAutobackup();
                    checkBoxAutoBackup.Checked = Program.Options.AutoBackup.Enabled;
                    checkBoxAutoBackupQuestion.Checked = Program.Options.AutoBackup.ShowQuestion;
                    checkBoxBackupDay.Checked = Program.Options.AutoBackup.OnePerDay;
                    checkBoxBackupLimit.Checked = Program.Options.AutoBackup.DeleteOld;
                    // NumericUpDown.Value throws ArgumentOutOfRangeException for a limit outside
                    // the box's Minimum to Maximum range. The catch then shows the error, and the
                    // checkboxes set above keep their new state.
                    numericUpDownBackupLimit.Value = Program.Options.AutoBackup.BackupLimit;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Tracks the current word row and sets the Unlock, Edit and Delete buttons from the row's
        /// Word_Unlocked flag. The local named unlocked holds the negation of that flag.
        /// </summary>
        private void _bindingSourceWord_PositionChanged(object sender, EventArgs e)
        {
            try
            {
                if (_bindingSourceWord.Current != null)
                {
                    _selectedWordRowView = _bindingSourceWord.Current as DataRowView;
                }
                else
                {
                    _selectedWordRowView = null;
                    // The reset raises PositionChanged again (still no current row): not handled twice.
                    _bindingSourceWord.PositionChanged -= _bindingSourceWord_PositionChanged;
                    _bindingSourceWord.ResetBindings(false);
                    _bindingSourceWord.PositionChanged += _bindingSourceWord_PositionChanged;
                }
                // With no current row, the local stays true. Edit and Delete end up disabled, and
                // Unlock is disabled and shows the unlock caption.
                var unlocked = true;
                if (_selectedWordRowView != null)
                {
                    buttonUnlock.Enabled = _bindingSourceWord.Count > 0;
                    buttonDeleteWord.Enabled = _bindingSourceWord.Count > 0;
                    buttonEditWord.Enabled = _bindingSourceWord.Count > 0;
                    try
                    {
                        // Example: Word_Unlocked true gives a local of false, so Edit and Delete
                        // are enabled and the button shows the lock caption. A false flag gives
                        // the opposite. A DBNull value makes Convert.ToBoolean throw
                        // InvalidCastException, and the catch treats that row like a false flag.
                        unlocked = !Convert.ToBoolean(_selectedWordRowView["Word_Unlocked"]);
                    }
                    catch
                    {
                        unlocked = true;
                    }

                    try
                    {
                        string subjectFormat = _selectedWordRowView["Word_SubjectFormat"].ToString();
                        // Splits the subject format around the first [[ID]] marker, using a
                        // case-insensitive current-culture search. Six characters are skipped
                        // after the match because the marker is six characters long. For example,
                        // "Re: [[ID]] ok" gives a beginning of "Re: " and an end of " ok". Text
                        // without the marker becomes the whole beginning, with an empty end.
                        int i = subjectFormat.IndexOf("[[ID]]", StringComparison.CurrentCultureIgnoreCase);
                        if (i >= 0)
                        {
                            _textWordBegin = subjectFormat.Substring(0, i);
                            _textWordEnd = subjectFormat.Substring(i + 6);
                        }
                        else
                        {
                            _textWordBegin = subjectFormat;
                            _textWordEnd = "";
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    buttonUnlock.Enabled = false;
                }

                // These lines set the final state of Edit and Delete from the lock flag, whatever
                // the count checks above set.
                buttonEditWord.Enabled = !unlocked;
                buttonDeleteWord.Enabled = !unlocked;

                if (unlocked)
                {
                    buttonUnlock.Text = Resources.WordUnlockButton;
                }
                else
                {
                    buttonUnlock.Text = Resources.WordLockButton;
                }
            }
            catch
            {
            }
        }
    }
}
