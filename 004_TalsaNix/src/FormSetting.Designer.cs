namespace TalsaNix {
    /// <summary>
    /// Formulář umožňuje nastavit parametry programu.
    /// </summary>
    public partial class FormSetting {
        private void bindingSourceSubscriberList_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e) {
            System.Data.DataView dw = _bindingSourceSubscriberList.List as System.Data.DataView;
            System.Data.DataRowView drw = dw.AddNew();
            drw["SubsL_GUID"] = System.DBNull.Value;
            drw["SubsL_Name"] = Properties.Resources.WordNoneSubscriberList;
            e.NewObject = drw;
            _bindingSourceSubscriberList.Position = _bindingSourceSubscriberList.List.IndexOf(drw);
        }

        private void _bindingSourceWord_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e) {
            System.Data.DataView dw = _bindingSourceWord.List as System.Data.DataView;
            System.Data.DataRowView drw = dw.AddNew();
            drw["Word_GUID"] = System.Guid.NewGuid().ToString("N");
            drw["Word_Command"] = "U";
            drw["Word_Unlocked"] = 1;
            drw["Word_SubjectFormat"] = Properties.Resources.WordDefaultUnsubscribe;
            drw["Word_SubscriberListGUID"] = System.DBNull.Value;


            e.NewObject = drw;
            _bindingSourceWord.Position = _bindingSourceWord.List.IndexOf(drw);
            _bindingSourceWord_PositionChanged(sender, e);
        }

        /// <summary>
        /// Načítá hodnoty z konfiguračního objektu do ovládacích prvků.
        /// </summary>
        private void LoadOptions() {
            try {
                if (Program.AfterStartStateActual == Program.AfterStartState.OK) {

                    // Settings.
                    Program.Options.LoadOptions();
                    comboBoxMailerMode_SelectedIndexChanged(this, new System.EventArgs());
                }
            }
            catch (System.Exception exc) {
                C_Exception.ShowException(exc);
            }
        }

        /// <summary>
        /// Event handler that occurs when click Cancel button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c_MetroButtonCancel_Click(object sender, System.EventArgs e) {

        }

        /// <summary>
        /// Event handler that occurs when click OK button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c_MetroButtonOK_Click(object sender, System.EventArgs e) {

        }

        /// <summary>
        /// Event handler that occurs after click Cancel button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, System.EventArgs e) {

            // Reject all changes to account data set if there are some.
            try {
                Program.FormMain.bindingSourceAccount.EndEdit();
                var dw = Program.FormMain.bindingSourceAccount.List as System.Data.DataView;
                if (dw.Table.GetChanges() != null)
                {
                    dw.Table.RejectChanges();
                }
            }
            catch
            {
            }

            LoadOptions();

            // Close the form.
            I_FormUtils.CloseForm(this);
        }

        /// <summary>
        /// Posluchač události vzniklé stiskem tlačítka OK.
        /// </summary>
        /// <param name="sender">Objekt, který událost vyvolal.</param>
        /// <param name="e">Parametr události.</param>
        private void buttonSave_Click(object sender, System.EventArgs e) {
            bool saved = true;
            try {
                // *****************************************************
                // !!!Toto je jediný způsob jak zabránit uložení bad dat.
                this.dataGridViewHeader.EndEdit();
                // *****************************************************

                if (Program.AfterStartStateActual == Program.AfterStartState.OK) {

                    // Settings.
                    c_Options.SaveOptions();

                    // Uložení nastavení POP3.
                    SavePop3Settings();

                    // Word list save
                    SaveWord();

                    // Save BakupSettings
                    SaveBackupSettings();

                    // Save AutoImport
                    SaveAutoImport();

                    // Save Configuration
                    SaveConfig();
                }

                // Save html compatibility
                SaveHtmlCompatibility();

                if (comboBoxLanguage.SelectedItem != null) {
                    var kvp = (System.Collections.Generic.KeyValuePair<string, string>)comboBoxLanguage.SelectedItem;
                    if (kvp.Value != "auto") {

                        if (System.Globalization.CultureInfo.CurrentCulture.ToString() != kvp.Value) {

                            C_Functions.SetUserValue("Language", kvp.Value);
                        }
                    }
                    else {
                        C_Functions.SetUserValue("Language", "");
                    }

                    if (originalLanguage != kvp.Value) {
                        _restartIsRequired = true;
                    }
                }

                RestartIfRequired();
            }
            catch (System.Exception exc) {
                saved = false;
                C_Exception.ShowException(exc);
            }
            finally {
                if (saved) {
                    try {
                        // Load new options and close the form.
                        c_Options.LoadOptions();
                        I_FormUtils.CloseForm(this);
                    }
                    catch (System.Exception exc) {
                        C_Exception.ShowException(exc);
                    }
                }
            }
        }

        /// <summary>
        /// Restartuje aplikaci.
        /// </summary>
        private void RestartIfRequired() {
            if (_restartIsRequired) {
                if (I_MessageBox.Show(Properties.Resources.Restart, Properties.Resources.ConfirmationTitle, System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK) {
                    Program.FormMain.QuestionOnClose = false;
                    Program.FormMain.Close();

                    try {
                        while (!Program.FormMain.IsDisposed) {
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    catch { ;}

                    // Restart the app.
                    System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath, "/restart");
                }
            }
        }

        /// <summary>
        /// Save html compatibility values from controls.
        /// </summary>
        public void SaveHtmlCompatibility() {
            try {
                C_Functions.SetUserValue("HtmlCompatibilityAuto", checkBoxHtmlCompatibilityAuto.Checked);

                int version = c_webBrowser.Version.Major;
                try {
                    if (!checkBoxHtmlCompatibilityAuto.Checked) {
                        version = (int)comboBoxHtmlEditor.SelectedValue;
                    }

                }
                catch {;}

                C_WebBrowser.SetHtmlCompatibility(version, checkBoxHtmlCompatibilityAuto.Checked);
            }
            catch (System.Exception exc) {
                C_Exception.ShowException(exc);
            }            
        }

        /// <summary>
        /// Load html compatibility values to controls.
        /// </summary>
        public void LoadHtmlCompatibility() {
            try {
                bool autoCompatibility = false;
                autoCompatibility = C_Functions.GetUserValueBoolean("HtmlCompatibilityAuto", true);
                checkBoxHtmlCompatibilityAuto.Checked = autoCompatibility;

                int value = C_WebBrowser.GetEmulationBrowserVersion();
                comboBoxHtmlEditor.SelectedValue = value;

                checkBoxHtmlCompatibilityAuto_CheckedChanged(checkBoxHtmlCompatibilityAuto, new System.EventArgs());
            }
            catch (System.Exception exc) {
                C_Exception.ShowException(exc);
            }
        }

        /// <summary>
        /// Uloží nastavené hodnoty z ovládacích prvků do konfiguračního objektu.
        /// </summary>
        public void SaveConfig() {
            try {
                C_Functions.SetUserValue("FormSavePostion", checkBoxSavePositions.Checked);

                C_Functions.SetUserValue("ShowCloseDialog", checkBoxShowCloseDialog.Checked);
            }
            catch (System.Exception exc) {
                C_Exception.ShowException(exc);
            }
        }

        /// <summary>
        /// Načítá z konfigurace hodnoty uživatelského nastavení FormPosition do ovládacího prvku.
        /// </summary>
        public void LoadConfig() {
            try {
                checkBoxSavePositions.Checked = C_Functions.GetUserValueBoolean("FormSavePostion", true);
                checkBoxShowCloseDialog.Checked = C_Functions.GetUserValueBoolean("ShowCloseDialog", true);
            }
            catch (System.Exception exc) {
                C_Exception.ShowException(exc);
            }
        }

        /// <summary>
        /// Save setting of account to cache in memory, after close of form will be save to DB.
        /// </summary>
        private static void SavePop3Settings() {

            Program.FormMain.DataModulAccount.Update(Program.FormMain.c_DataSetAccount);
            Program.FormMain.c_DataSetAccount.AcceptChanges();
        }

        /// <summary>
        /// Posluchač události vzniklé kliknutím na ověřené odchozího serveru.
        /// </summary>
        /// <param name="sender">Objekt, který událost vyvolal.</param>
        /// <param name="e">Parametr události.</param>
        private void checkBoxOutgoingAuthentication_CheckedChanged(object sender, System.EventArgs e) {
            panelOutgoingAuthentication.Enabled = checkBoxOutgoingAuthentication.Checked;
        }

        /// <summary>
        /// Posluchač události vzniklé stiskem tlačítka pro změnu hesla.
        /// </summary>
        /// <param name="sender">Objekt, který událost vyvolal.</param>
        /// <param name="e">Parametr události.</param>
        private void buttonPassword_Click(object sender, System.EventArgs e) {
            I_FormUtils.ShowForm(formTypeIndex.PasswordChange, formOpenState.Edit, this);
        }

        /// <summary>
        /// Posluchač události vzniklé stiskem tlačítka pro nastavení uživatelů.
        /// </summary>
        /// <param name="sender">Objekt, který událost vyvolal.</param>
        /// <param name="e">Parametr události.</param>
        private void buttonSetOfUsers_Click(object sender, System.EventArgs e) {
            if (Program.Options.UserRights.SetUsersEnabled) {
                I_FormUtils.ShowForm(formTypeIndex.User, formOpenState.Browse, this);
            } else {
                FormUserRestriction.ShowFormDialog();
            }
        }

        /// <summary>
        /// Posluchač události vzniklé stiskem tlačítka pro nastavení spam controlu.
        /// </summary>
        /// <param name="sender">Objekt, který událost vyvolal.</param>
        /// <param name="e">Parametr události.</param>
        private void buttonSpamControlSetting_Click(object sender, System.EventArgs e) {

            // Focus Control.
            if (sender as System.Windows.Forms.Button != null) {
                ((System.Windows.Forms.Button)sender).Focus();
            }

            // Show spam form.
            I_FormUtils.ShowForm(formTypeIndex.SpamSetting, formOpenState.Browse, this);
        }

        /// <summary>
        /// Posluchač události vzniklé stiskem tlačítka pro přidání účtu.
        /// </summary>
        /// <param name="sender">Objekt, který událost vyvolal.</param>
        /// <param name="e">Parametr události.</param>
        private void buttonIncServerAdd_Click(object sender, System.EventArgs e) {
            AddIncServer();
        }

        /// <summary>
        /// Přidá příchozí účet.
        /// </summary>
        private void AddIncServer() {

            // Add inc server account.
            Program.FormMain.bindingSourceAccount.AddNew();

            // Edit new account.
            I_FormUtils.ShowForm(formTypeIndex.SettingPOP3IMAP, formOpenState.Insert, this);
        }

        /// <summary>
        /// Posluchač události vzniklé stiskem tlačítka pro editaci serveru.
        /// </summary>
        /// <param name="sender">Objekt, který událost vyvolal.</param>
        /// <param name="e">Parametr události.</param>
        private void buttonIncServerEdit_Click(object sender, System.EventArgs e) {
            EditIncServer();
        }

        /// <summary>
        /// Editace příchozího účtu.
        /// </summary>
        private void EditIncServer() {

            // Show form only if current row not null.
            if (Program.FormMain.bindingSourceAccount.Current != null)
            {
                I_FormUtils.ShowForm(formTypeIndex.SettingPOP3IMAP, formOpenState.Edit, this);
            }
        }

        /// <summary>
        /// Posluchač události vzniklé po zavedení prototypu.
        /// </summary>
        /// <param name="sender">Objekt, který událost vyvolal.</param>
        /// <param name="e">Parametr události.</param>
        private void FormSetting_Load(object sender, System.EventArgs e) {
            
            // Load settings.
            LoadConfig();
            LoadOptions();

            // Load html compatibility
            LoadHtmlCompatibility();

            _enableChanges = true;
        }

        /// <summary>
        /// Posluchač události vzniklé stiskem tlačítka pro smazání účtu.
        /// </summary>
        /// <param name="sender">Objekt, který událost vyvolal.</param>
        /// <param name="e">Parametr události.</param>
        private void buttonIncServerDelete_Click(object sender, System.EventArgs e) {
            DeleteIncServer();
        }

        /// <summary>
        /// Smaže příchozí účet.
        /// </summary>
        private void DeleteIncServer() {            
            if (I_MessageBox.Show(Properties.Resources.DeleteAccount, Properties.Resources.DeleteAccountTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                try {

                    // Delete recored form binding source.
                    if (Program.FormMain.bindingSourceAccount.Current != null) {
                        Program.FormMain.bindingSourceAccount.RemoveCurrent();
                    }
                }
                catch (System.Exception exc) {
                    C_Exception.ShowException(exc);
                }
            }
        }

        /// <summary>
        /// Posluchač události vzniklé stiskem tlačítka pro test serveru.
        /// </summary>
        /// <param name="sender">Objekt, který událost vyvolal.</param>
        /// <param name="e">Parametr události.</param>
        private void buttonIncServerTest_Click(object sender, System.EventArgs e) {
            try {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                Program.FormMain.bindingSourceAccount.EndEdit();

                if (Program.FormMain.bindingSourceAccount.Current != null) {
                    var drw = Program.FormMain.bindingSourceAccount.Current as System.Data.DataRowView;

                    var account = new DraleZo.C_Account();
                    var folder = new DraleZo.C_Folder(account, null, 0, 0, "inbox", "inbox", '/');
                    SoldeDex.C_FolderTable.LoadFromRow(folder, drw.Row);

                    // Test ímap connection.
                    SoldeDex.C_EmailRead.TestConnection(folder.Account, true);
                }
            }
            catch (System.Exception exc) {
                C_Exception.ShowException(exc);
            }
            finally {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Posluchač události vzniklé na vyvolání dvojitého kliknutí na řádku účtu.
        /// </summary>
        /// <param name="sender">Objekt, který událost vyvolal.</param>
        /// <param name="e">Parametr události.</param>
        private void dataGridViewAccount_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
            EditIncServer();
        }

        /// <summary>
        /// Posluchač události vzniklé stiskem tlačítka skupiny nastavení.
        /// </summary>
        /// <param name="sender">Objekt, který událost vyvolal.</param>
        /// <param name="e">Parametr události.</param>
        private void buttonChoice_Click(object sender, System.EventArgs e) {
            ChoiceSettingGroup(sender);
        }

        public void ChoiceSettingGroup(object sender) {
            if (sender == buttonSMTPSetting) {
                // SMTP Setting (SMTP Account)
                if (!Program.Options.UserRights.ChangingServerSettings) {
                    FormUserRestriction.ShowFormDialog();
                    return;
                }

                SelectedSettingGroup = settingGroup.SMTPSetting;
                return;

            } else if (sender == buttonPopImapSetting) {
                // POP3/IMAP Setting (POP3/IMAP Account)
                if (!Program.Options.UserRights.ChangingServerSettings) {
                    FormUserRestriction.ShowFormDialog();
                    return;
                }

                SelectedSettingGroup = settingGroup.PopImapSetting;
                return;

            } else if (sender == buttonAutoImport) {
                // Automatic import setting (Automatic Import)
                SelectedSettingGroup = settingGroup.AutoImport;
                return;

            } else if (sender == buttonUserSetting) {
                // Users setting (perset User, Max of sending mails per day, etc)
                // Trial and free cann't do it
                switch (C_Data.ApplicationType) {
                    case C_Data.ApplicationTypeEnum.Trial:
                    case C_Data.ApplicationTypeEnum.Free:
                    case C_Data.ApplicationTypeEnum.Professional:
                    case C_Data.ApplicationTypeEnum.ProfessionalWeb:
                        var formLimitations = new FormLimitations();
                        formLimitations.ShowDialog(this);
                        break;
                    default:
                        SelectedSettingGroup = settingGroup.UserSetting;
                        break;
                }
                return;

            } else if (sender == buttonWordSetting) {
                // Command words setting
                SelectedSettingGroup = settingGroup.WordSetting;
                return;
            
            } else if (sender == buttonWebGenerator) {
                // Tools setting
                SelectedSettingGroup = settingGroup.ToolsSetting;
                return;
            
            } else if (sender == buttonBasicSetting) {
                // Basic settings (Sender name, E-mail)
                SelectedSettingGroup = settingGroup.BasicSetting;
                return;
            
            } else if (sender == buttonBackupRestoreSetting) {
                // Backup and restore settings (Backup Restore) and Automatic backup setting
                SelectedSettingGroup = settingGroup.BackupRestoreSetting;
                return;
            
            } else if (sender == buttonSpamControl) {
                // Spam control settings
                SelectedSettingGroup = settingGroup.Tools;
                return;
            } else if (sender == buttonLicense) {
                // Licensing and product update (about application, checking for a new version)
                SelectedSettingGroup = settingGroup.Licence;
                return;
            }
        }

        private void buttonExportTemplates_Click(object sender, System.EventArgs e) {
            // Templates
            try {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                var xmlTemplate = new C_XmlDbTemplate(Program.DataModul.DbConnection);
                xmlTemplate.ExportToXmlTables(C_Data.DataPath + "\\DbTemplates");
                System.Diagnostics.Process.Start(C_Data.DataPath + "\\DbTemplates");
            }
            catch (System.Exception exc) {
                C_Exception.ShowException(exc);
            }
            finally {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void buttonImportFromXml_Click(object sender, System.EventArgs e) {
            // Templates
            try {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                var xmlTemplate = new C_XmlDbTemplate(Program.DataModul.DbConnection);
                xmlTemplate.ImportFromXmlTables(C_Data.DataPath + "\\DbTemplates", true);
            }
            catch (System.Exception exc) {
                C_Exception.ShowException(exc);
            }
            finally {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void buttonWord_Click(object sender, System.EventArgs e) {
            ChoiceSettingGroup(sender);
        }
                        
        private void buttonAddWord_Click(object sender, System.EventArgs e) {
            CommandWordAdd();
        }

        private void CommandWordAdd() {
            _bindingSourceWord.AddNew();
            I_FormUtils.ShowForm(formTypeIndex.CommandWordEdit, formOpenState.Edit, this);
            _textWordBegin = Properties.Resources.WordDefaultUnsubscribe;
        }

        /// <summary>
        /// Handles the Click event of the buttonDeleteWord control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonDeleteWord_Click(object sender, System.EventArgs e) {
            CommandWordDelete();
        }

        private void CommandWordDelete() {
            if (buttonDeleteWord.Enabled) {
                try {
                    if (_bindingSourceWord.Current != null) {
                        if (I_MessageBox.Show(this, Properties.Resources.WordDelete, Properties.Resources.WordDeleteTitle, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                            _bindingSourceWord.RemoveCurrent();
                            _bindingSourceWord_PositionChanged(this, new System.EventArgs());
                        }
                    }                        
                }
                catch
                {
                    
                } // Nothing to do.
            }
        }

        /// <summary>
        /// Uloží word list.
        /// </summary>
        public void SaveWord() {
            i_DataGridViewWord.EndEdit();
            _bindingSourceWord.EndEdit();

            foreach (System.Data.DataRow r in _tabWord.Rows) {
                if (r.RowState == System.Data.DataRowState.Added | r.RowState == System.Data.DataRowState.Modified) {
                    if (string.IsNullOrEmpty(Global_FunLib.GetFieldValueString(r, "Word_SubscriberListGuid"))) {
                        r["Word_SubscriberListGuid"] = System.DBNull.Value;
                    }
                }
            }

            Program.DataModul.Update(_tabWord);
        }

        /// <summary>
        /// Uloží dataset AutoImport.
        /// </summary>
        public void SaveAutoImport() {
            i_DataGridViewAutoImport.EndEdit();
            _dataModulAutoImport.BindingSourceAutoImport.EndEdit();
            _dataModulAutoImport.Save(_dataModulAutoImport.DataTableAutoImport);            
        }

        /// <summary>
        /// Handles the DataError event of the i_DataGridViewWord control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewDataErrorEventArgs"/> instance containing the event data.</param>
        private void i_DataGridViewWord_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e) {
        }

        /// <summary>
        /// Handles the RowEnter event of the i_DataGridViewWord control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void i_DataGridViewWord_RowEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
            try {
                if (e.RowIndex >= 0 && e.RowIndex < i_DataGridViewWord.Rows.Count) {
                    var row = i_DataGridViewWord.Rows[e.RowIndex];

                    System.Data.DataRowView drw = null;
                    try {
                        drw = row.DataBoundItem as System.Data.DataRowView;
                    }
                    catch {
                        return;
                    }

                    if ((drw != null) && (row != null)) {
                        bool unlocked = false;
                        try {
                            unlocked = System.Convert.ToBoolean(drw["Word_Unlocked"]);
                        }
                        catch {
                            unlocked = false;
                        }

                        row.ReadOnly = !unlocked;
                    }
                }
            }
            catch { ;}
        }

        /// <summary>
        /// Handles the Click event of the buttonUnlock control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonUnlock_Click(object sender, System.EventArgs e) {
            if (_selectedWordRowView != null) {
                bool unlocked = false;
                try {
                    unlocked = System.Convert.ToBoolean(_selectedWordRowView["Word_Unlocked"]);
                }
                catch {
                    unlocked = false;
                }

                if (!unlocked) {
                    if (I_MessageBox.Show(Properties.Resources.WordUnlockWarning) == System.Windows.Forms.DialogResult.OK) {
                        _selectedWordRowView["Word_Unlocked"] = true;
                        _bindingSourceWord.EndEdit();

                        buttonUnlock.Text = Properties.Resources.WordLockButton;

                        buttonDeleteWord.Enabled = true;
                        buttonEditWord.Enabled = true;
                    }
                }
                else {
                    _selectedWordRowView["Word_Unlocked"] = false;
                    _bindingSourceWord.EndEdit();

                    buttonUnlock.Text = Properties.Resources.WordUnlockButton;

                    buttonDeleteWord.Enabled = false;
                    buttonEditWord.Enabled = false;
                }
            }
        }

        private void buttonCreateDb_Click(object sender, System.EventArgs e) {
            try {
                var strSql = System.IO.File.ReadAllText("App_Data\\Sql\\CreateDb.sql");
                C_DataModul.ExecuteNonQueryMsSqlScript(Program.DataModul.DbConnection, strSql);
            }
            catch (System.Exception exc) {
                C_Exception.ShowException(exc);
            }
        }

        private void buttonPageGenerator_Click(object sender, System.EventArgs e) {
            I_FormUtils.ShowForm(formTypeIndex.WebPageGener, formOpenState.Browse, this);
        }

        private void buttonImportFactory_Click(object sender, System.EventArgs e) {
            try {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                C_DataModul.ImportFactorySettings(Program.DataModul.DbConnection);
                Program.FormMain.DataBindScript();
            }
            finally {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void buttonBackup_Click(object sender, System.EventArgs e) {
            StartBackUp(textBoxBackupPath.Text);
        }

        private void StartBackUp(string backupPath = "") {
            textBoxBackupOutput.Text = "";

            if (string.IsNullOrEmpty(backupPath)) {
                switch (C_Data.DatabaseType) {
                    case C_DataModul.DatabaseTypeEnum.Firebird:
                        backupPath = C_Functions.GetUserValueString("BackupPath", C_Data.DataPath + "\\Backup\\MelreNoFbBackup.FBK");
                        break;
                    default:
                        backupPath = C_Functions.GetUserValueString("BackupPath", C_Data.DataPath + "\\Backup\\MelreNoBackup.BAK");
                        break;
                }
            }

            switch (C_Data.ApplicationType) {
                // Trial and Free version, change name of backup file.
                case C_Data.ApplicationTypeEnum.Trial:
                case C_Data.ApplicationTypeEnum.Free:
                case C_Data.ApplicationTypeEnum.Professional:
                case C_Data.ApplicationTypeEnum.ProfessionalWeb:
                    saveFileDialog.FileName = System.IO.Path.GetFileName(backupPath);
                    saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(backupPath);

                    switch (C_Data.DatabaseType) {
                        case C_DataModul.DatabaseTypeEnum.MsSqlServer:
                            saveFileDialog.Filter = Properties.Resources.BackupFilterMsSql;
                            break;
                        case C_DataModul.DatabaseTypeEnum.Firebird:
                            saveFileDialog.Filter = Properties.Resources.BackupFilterFirebird;
                            break;
                    }

                    if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        backupPath = saveFileDialog.FileName;
                    }
                    else {
                        return;
                    }

                    break;
            }


            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try {
                labelBackupWait.Text = Properties.Resources.BackupMessage;
                labelBackupWait.Update();

                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(backupPath));

                C_DataModul.OnBackup -= C_DataModul_OnBackup;
                C_DataModul.OnBackup += C_DataModul_OnBackup;

                C_DataModul.BackupDatabase(Program.DataModul.DbConnection, backupPath);
            }
            catch (System.Exception exc) {
                C_Exception.ShowException(exc);
            }
            finally {
                labelBackupWait.Text = null;
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }

        }

        private void C_DataModul_OnBackup(object sender, FirebirdSql.Data.Services.ServiceOutputEventArgs e) {
            try {
                if (!this.IsDisposed) {
                    textBoxBackupOutput.AppendText(e.Message + "\r\n");
                }
            }
            catch {; }
        }

        private void C_DataModul_OnRestore(object sender, FirebirdSql.Data.Services.ServiceOutputEventArgs e) {
            try {
                if (!this.IsDisposed) {
                    textBoxBackupOutput.AppendText(e.Message + "\r\n");
                }
            }
            catch {; }
        }

        private void buttonBackupBrowse_Click(object sender, System.EventArgs e) {
            saveFileDialog.FileName = System.IO.Path.GetFileName(textBoxBackupPath.Text);
            saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(textBoxBackupPath.Text);
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                textBoxBackupPath.Text = saveFileDialog.FileName;
            }
        }

        private void buttonBackupRestore_Click(object sender, System.EventArgs e) {
            ChoiceSettingGroup(sender);
        }

        private void buttonRestore_Click(object sender, System.EventArgs e) {
            StartRestore(textBoxBackupPath.Text);
        }

        private void StartRestore(string restorePath = "") {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.Update();
            try {
                textBoxBackupOutput.Text = "";

                if (string.IsNullOrEmpty(restorePath)) {
                    switch (C_Data.DatabaseType) {
                        case C_DataModul.DatabaseTypeEnum.Firebird:
                            restorePath = C_Functions.GetUserValueString("BackupPath", C_Data.DataPath + "\\Backup\\MelreNoFbBackup.FBK");
                            break;
                        default:
                            restorePath = C_Functions.GetUserValueString("BackupPath", C_Data.DataPath + "\\Backup\\MelreNoBackup.BAK");
                            break;
                    }
                }

                openFileDialog.FileName = System.IO.Path.GetFileName(restorePath);
                openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(restorePath);

                switch (C_Data.DatabaseType) {
                    case C_DataModul.DatabaseTypeEnum.MsSqlServer:
                        openFileDialog.Filter = Properties.Resources.BackupFilterMsSql;
                        break;
                    case C_DataModul.DatabaseTypeEnum.Firebird:
                        openFileDialog.Filter = Properties.Resources.BackupFilterFirebird;
                        break;
                }

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                    labelBackupWait.Text = Properties.Resources.BackupMessage;
                    labelBackupWait.Update();
                    try {
                        C_DataModul.OnRestore -= C_DataModul_OnRestore;
                        C_DataModul.OnRestore += C_DataModul_OnRestore;

                        int rest = C_DataModul.RestoreDatabase(Program.DataModul.DbConnection, openFileDialog.FileName, null, C_Data.DatabaseName);
                        if (rest >= 0) {
                            Program.AfterStartStateActual = Program.AfterStartState.OK;

                            I_FormUtils.topForm.CheckDBVersion();
                        }
                        else {
                            Program.AfterStartStateActual = Program.AfterStartState.BadConnection;
                        }
                    }
                    catch (System.Exception exc) {
                        C_Exception.ShowException(exc);
                    }
                    finally {
                        labelBackupWait.Text = null;
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                }
            }
            finally {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Uloží (do konfigurace ini) hodnoty z ovládacích prvků záložky Backup.
        /// </summary>
        private void SaveBackupSettings() {
            try {
                C_Functions.SetUserValue("BackupPath", textBoxBackupPath.Text);
                Program.Options.AutoBackup.BackupLimit = (int)numericUpDownBackupLimit.Value;
                Program.Options.AutoBackup.DeleteOld = checkBoxBackupLimit.Checked;
                Program.Options.AutoBackup.OnePerDay = checkBoxBackupDay.Checked;
                Program.Options.AutoBackup.ShowQuestion = checkBoxAutoBackupQuestion.Checked;
                Program.Options.AutoBackup.Enabled = checkBoxAutoBackup.Checked;
                Program.Options.SaveAutobackup();
            }
            catch (System.Exception exc) {
                C_Exception.ShowException(exc);
            }
        }

        private void buttonFolder_Click(object sender, System.EventArgs e) {
            try {
                System.Diagnostics.Process.Start(System.IO.Path.GetDirectoryName(textBoxBackupPath.Text));
            }
            catch { ;}
        }

        private void checkBoxOutgoingSsl_CheckedChanged(object sender, System.EventArgs e) {
            try {
                linkLabelExplicitSsl.Visible = checkBoxOutgoingSsl.Checked;
            }
            catch { ;}

            // Show warning
            ShowPortWarning();
        }

        private void buttonAdvancedSettings_Click(object sender, System.EventArgs e) {

            // Focus Control.
            if (sender as System.Windows.Forms.Button != null)
            {
                ((System.Windows.Forms.Button)sender).Focus();
                System.Windows.Forms.Application.DoEvents();
            }

            // Show script editor and others customize form.
            I_FormUtils.ShowForm(formTypeIndex.ScriptSetting, formOpenState.Browse, this);
        }

        private void buttonEditWord_Click(object sender, System.EventArgs e) {
            CommandWordEdit();
        }

        private void CommandWordEdit() {
            if (buttonEditWord.Enabled) {
                I_FormUtils.ShowForm(formTypeIndex.CommandWordEdit, formOpenState.Edit, this);
            }
        }
         
        private void i_DataGridViewWord_ColumnHeadersBorderStyleChanged(object sender, System.EventArgs e) {}

        private void radioButtonAsynchronous_CheckedChanged(object sender, System.EventArgs e) {
            ShowHideThreadsCountPanel();
        }

        private void ShowHideThreadsCountPanel() {
            radioButtonAsynchronous.Checked = true;
            panelThreadsCount.Visible = radioButtonAsynchronous.Checked;
            radioButtonSynchronous.Checked = !radioButtonAsynchronous.Checked;
        }
        
        private void radioButtonSynchronous_CheckedChanged(object sender, System.EventArgs e) {
            ShowHideThreadsCountPanel();
        }

        private void buttonLog_Click(object sender, System.EventArgs e) {
            I_FormUtils.ShowForm(formTypeIndex.Log, formOpenState.Browse, this);
        }

        private void FormSetting_ReturnFromChildForm(I_Form form) {
            buttonSave.Focus();
        }

        private void FormSetting_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {

            if (e.Alt && e.Control) {
                if (_lastKey == System.Windows.Forms.Keys.S && e.KeyCode == System.Windows.Forms.Keys.T) {
                        groupBoxHiddenFeatures.Visible = !groupBoxHiddenFeatures.Visible;
                    }
                _lastKey = e.KeyCode;
            }
            else {
                _lastKey = System.Windows.Forms.Keys.None;
            }
        }

        private void buttonTools_Click(object sender, System.EventArgs e) {
            ChoiceSettingGroup(sender);
        }

        private void comboBoxLanguage_SelectedIndexChanged(object sender, System.EventArgs e) {
            
            // Vyřešení problému, že při vstupu a opuštění jednotky, je vyvolána událost SelectedIndexChanged.
            if (_enableChangeLanguage) {

                if (comboBoxLanguage.SelectedItem != null) {
                    var kvp = (System.Collections.Generic.KeyValuePair<string, string>)comboBoxLanguage.SelectedItem;
                }
            }
        }

        private void buttonLicense_Click(object sender, System.EventArgs e) {
            ChoiceSettingGroup(sender);
        }

        private void buttonAboutApp_Click(object sender, System.EventArgs e) {
            ShowAbout();
        }

        public static void ShowAbout() {
            try {
                if (Program.FormMain.GetStatValue() == null) {
                    Program.FormMain.LoadModule();
                }

                if (Program.FormMain.GetStatValue() != null) {
                    FormAboutEma.ShowDialog(Program.FormMain, Program.FormMain.GetStatValue(), true, 0, Program.FormMain.GetStatValue().ApplicationName + " - " + C_Data.ApplicationType.ToString());
                }
            }
            catch { ;}
        }

        private void buttonCheckForUpdate_Click(object sender, System.EventArgs e) {
            Program.CheckForUpdate();
        }

        private void buttonLicenseActivation_Click(object sender, System.EventArgs e) {
            ActivateLic();
        }


        public static void ActivateLic() {
            if (Program.FormMain.GetStatValue() == null) {
                Program.FormMain.LoadModule();
            }

            if (Program.FormMain.GetStatValue() != null) {
                FenmeDor.FormActivation.ShowDialog(Program.FormMain.GetStatValue(), true);
            }
        }


        private void buttonPurchaseLicense_Click(object sender, System.EventArgs e) {
            try {
                if (Program.FormMain.GetStatValue() != null) {
                    System.Diagnostics.Process.Start(Program.FormMain.GetStatValue().PurchaseUrl);
                }
            }
            catch (System.Exception exc) {
                I_MessageBox.Show(exc.Message);
            }
        }

        private void numericUpDownThreadsCount_ValueChanged(object sender, System.EventArgs e) {

        }

        private void numericUpDownThreadsCount_CausesValidationChanged(object sender, System.EventArgs e) {
        }

        private void numericUpDownThreadsCount_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
        }

        private void buttonBackup2_Click(object sender, System.EventArgs e) {
            StartBackUp();
        }

        private void buttonRestore2_Click(object sender, System.EventArgs e) {
            StartRestore();
        }

        private void textBoxToEmail_TextChanged(object sender, System.EventArgs e) {
            if (string.IsNullOrEmpty(textBoxToEmail.Text))
            {
                textBoxToEmail.Text = "";
            }
        }

        private void textBoxSMTPServerName_TextChanged(object sender, System.EventArgs e) {

        }

        private void textBoxSMTPServerName_Leave(object sender, System.EventArgs e) {

        }
    }
}
