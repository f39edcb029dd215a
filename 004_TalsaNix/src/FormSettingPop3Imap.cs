/*
 * Edits the current mail account row through a BindingSource that wraps the main form's account
 * source and copies its position. The constructor binds the controls to the row's "Pop_" columns,
 * using Format and Parse handlers for the server type and the authentication method, and decrypts
 * the stored password into its text box. Save encrypts the password, derives the account name,
 * defaults the folder and ends the edit; Cancel calls CancelEdit. Autoconfiguration looks up
 * settings from the login name and writes them into both the controls and the row. With live
 * detection it tests each incoming server in turn and stops at one that reports success or no
 * password.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SoldeDex;
using DraleZo;
using EasyEmailClassLibrary;


namespace TalsaNix {
    /// <summary>
    /// Form for setup for a POP3 or IMAP mail server
    /// </summary>
    public partial class FormSettingPop3Imap : I_Form {
        /// <summary>
        /// Private Members
        /// </summary>
        System.Data.DataRowView _rowAccount;
        /// <summary>
        /// Lower-cased login name captured on Enter; Leave compares against it so autoconfiguration
        /// runs only when the name really changed.
        /// </summary>
        string _savedLogiName = "";
        /// <summary>
        /// True while GetEmailAutoconfig fills the controls, so textBoxServer_TextChanged does not
        /// recompute the account name or button state halfway through a fill.
        /// </summary>
        bool _autoconfigBusy;
        bool _endEditApplied;
        /// <summary>
        /// Source over the main form's account list; edits made through it land in the same rows
        /// the main form shows.
        /// </summary>
        BindingSource _bindingSourceAccount;
        /// <summary>
        /// Backing field for IsIMAP.
        /// </summary>
        bool _IsIMAP;
        public BindingSource BindingSourceAccount {
            get { return _bindingSourceAccount; }
            set { _bindingSourceAccount = value; }
        }

        /// <summary>
        /// Init form
        /// </summary>
        public FormSettingPop3Imap() {
            try {
                InitializeComponent();

                // The new source has its own position over the shared list, so the position is
                // copied on the next step to point at the same account.
                _bindingSourceAccount = new BindingSource(
                    Program.FormMain.bindingSourceAccount, null);
                // Restore the position
                _bindingSourceAccount.Position =
                    Program.FormMain.bindingSourceAccount.Position;

                I_FormUtils.SetColorLineOnControl(this, 
                    panelIncoming);

                // Row kept for direct writes by the handlers, alongside the bindings.
                _rowAccount = BindingSourceAccount.Current as System.Data.DataRowView;
                // Null flags are replaced with false before the Checked bindings are added, so
                // those bindings start from a boolean.
                if (_rowAccount["Pop_UseSsl"] == System.DBNull.Value)
                    _rowAccount["Pop_UseSsl"] = false;

                if (_rowAccount["Pop_DeleteMessage"] == System.DBNull.Value)
                    _rowAccount["Pop_DeleteMessage"] = false;

                // Writes on every property change; the Format handler shows POP3 when the column
                // is empty.
                Binding serverTypeBinding =
                    new Binding("Text", BindingSourceAccount, "Pop_ServerType", false,
                        DataSourceUpdateMode.OnPropertyChanged);
                serverTypeBinding.Format += new ConvertEventHandler(bindingServerType_Format);
                comboBoxServerType.DataBindings.Add(serverTypeBinding);

                textBoxServer.DataBindings.Add(new Binding("Text", BindingSourceAccount,
                    "Pop_Server", false, DataSourceUpdateMode.OnPropertyChanged));

                comboBoxPort.DataBindings.Add(new Binding("Text", BindingSourceAccount,
                    "Pop_Port", false, DataSourceUpdateMode.OnPropertyChanged));

                checkBoxSSL.DataBindings.Add(new Binding("Checked", BindingSourceAccount,
                    "Pop_UseSsl", false, DataSourceUpdateMode.OnPropertyChanged));

                checkBoxDeleteMessages.DataBindings.Add(new Binding("Checked",
                    BindingSourceAccount,
                    "Pop_DeleteMessage", false, DataSourceUpdateMode.OnPropertyChanged));

                textBoxLoginName.DataBindings.Add(new Binding("Text",
                    BindingSourceAccount,
                    "Pop_LoginName", false, DataSourceUpdateMode.OnPropertyChanged));

                // Never written back: the account name is display only here, and SaveData sets the
                // column itself.
                textBoxAccountName.DataBindings.Add(new Binding("Text", BindingSourceAccount,
                    "Pop_AccountName", false, DataSourceUpdateMode.Never));

                textBoxDescription.DataBindings.Add(new Binding("Text", BindingSourceAccount,
                    "Pop_Description", false, DataSourceUpdateMode.OnPropertyChanged));

                // Bound only to the Text radio with the default update mode; the Format handler
                // sets all three radios and Parse maps them back.
                Binding authenticationMethodBinding = new Binding("Checked",
                    BindingSourceAccount, "Pop_AuthenticationMethod");
                authenticationMethodBinding.Format +=
                    new ConvertEventHandler(bindingAuthenticationMethod_Format);
                authenticationMethodBinding.Parse +=
                    new ConvertEventHandler(bindingAuthenticationMethod_Parse);
                radioButtonAuthenticationText.DataBindings.Add(authenticationMethodBinding);

                // Decrypt before show to the user
                textBoxPassword.Text = SoldeDex.C_AesEncryption.Decrypt(Global_FunLib.GetFieldValueString(_rowAccount, "Pop_Password"));
                // Selects the account's own type and shows the IMAP folder controls only for IMAP.
                IsIMAP = Global_FunLib.GetFieldValueString(_rowAccount, "Pop_ServerType") == "IMAP";
            } catch (Exception ex) {
                // Any failure is shown to the user and the constructor returns, so the form can
                // open with only some bindings in place.
                C_Exception.ShowException(ex);
            }
        }
        /// <summary>
        /// Only the displayed value changes; an empty column stays empty until the user picks a
        /// type.
        /// </summary>
        void bindingServerType_Format(object sender, ConvertEventArgs e) {
            if (e.Value == null || e.Value == System.DBNull.Value)
                e.Value = "POP3";
        }
        /// <summary>
        /// Maps the checked radio to a column value: Text gives null, APOP gives "APOP", password
        /// gives "USERPASS".
        /// </summary>
        void bindingAuthenticationMethod_Parse(object sender, ConvertEventArgs e) {
            if (radioButtonAuthenticationText.Checked)
                e.Value = null;

            if (radioButtonAuthenticationApop.Checked)
                e.Value = "APOP";

            if (radioButtonAuthenticationPassword.Checked)
                e.Value = "USERPASS";
        }
        /// <summary>
        /// Null or DBNull checks the Text radio. Otherwise the value is upper-cased: "TEXT" or
        /// "TRUE" selects Text. For example, "userpass" becomes "USERPASS", which checks the
        /// password radio and returns false for the Text radio.
        /// </summary>
        void bindingAuthenticationMethod_Format(object sender, ConvertEventArgs e) {
            if (e.Value == null || e.Value == System.DBNull.Value) {
                e.Value = true;
            } else {
                string value = e.Value.ToString().ToUpper();

                radioButtonAuthenticationText.Checked =
                    value == "TEXT" || value == Boolean.TrueString.ToUpper();

                radioButtonAuthenticationApop.Checked = value == "APOP";

                radioButtonAuthenticationPassword.Checked =
                    value == "USERPASS";

                e.Value =
                    value == "TEXT" || value == Boolean.TrueString.ToUpper();
            }
        }
        /// <summary>
        /// Setting it selects combo item 1 for IMAP and item 0 otherwise, which can raise
        /// SelectedIndexChanged and write the row. It also shows the IMAP folder controls only for
        /// IMAP.
        /// </summary>
        public bool IsIMAP {
            get { return _IsIMAP; }
            set {
                _IsIMAP = value;
                if (value)
                    comboBoxServerType.SelectedIndex = 1;
                else
                    comboBoxServerType.SelectedIndex = 0;

                textBoxIMAPDirectory.Visible = value;
                labelIMAPDirectory.Visible = value;
            }
        }
        /// <summary>
        /// The guard skips events raised before the constructor has read the current row.
        /// </summary>
        private void comboBoxServerType_SelectedIndexChanged(object sender, EventArgs e) {
            // Mono's drop-down list raises no TextChanged for a chosen item, so its Text binding
            // is written to the row here.
            if (_rowAccount != null) _rowAccount["Pop_ServerType"] = comboBoxServerType.Text;
        }
        /// <summary>
        /// Saves, then closes; the button's DialogResult is OK.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e) {
            SaveData();
            I_FormUtils.CloseForm(this);
        }
        /// <summary>
        /// Order matters: the password and derived columns are written to the row first, and
        /// EndEdit runs last to commit them together. The account name uses the row's server and
        /// login columns, which the bindings have already updated. Pop_Folder and
        /// Pop_FolderFriendly default to INBOX only when Pop_Folder is DBNull.
        /// </summary>
        void SaveData() {
            this._rowAccount["Pop_Password"] =
               SoldeDex.C_AesEncryption.Encrypt(
               this.textBoxPassword.Text);

            this._rowAccount["Pop_AccountName"] =
               GetFriendlyAccountName(Global_FunLib.GetFieldValueString(
               _rowAccount, "Pop_Server"), Global_FunLib.GetFieldValueString(_rowAccount, "Pop_LoginName"));


            if (this._rowAccount["Pop_Folder"] == System.DBNull.Value) {
                this._rowAccount["Pop_Folder"] = "INBOX";
                this._rowAccount["Pop_FolderFriendly"] = "INBOX";
            }
            this.BindingSourceAccount.EndEdit();
        }
        public string GetFriendlyAccountName(string server, string loginName) {
            string writeServer = server;
            int w1, w2;
            try {
                if (server != null) {
                    w1 = writeServer.LastIndexOf('.');
                    if (w1 >= 0) {
                        w2 = writeServer.LastIndexOf('.', w1 - 1);
                        if (w2 >= 0)
                            writeServer = writeServer.Substring(w2 + 1, w1 - w2 - 1);
                        else
                            writeServer = writeServer.Substring(0, w1);
                    }
                }
            } catch { }
            string writeAccount = loginName;
            try {
                if (writeAccount != null) {
                    int w = writeAccount.IndexOf("@");
                    if (w >= 0) {
                        writeAccount = writeAccount.Substring(0, w);
                    }
                }
            } catch { }
            return writeServer + " " + "(" + writeAccount + ")";
        }
        /// <summary>
        /// Discards pending edits on the current item, ignores any error, then closes.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e) {
            try {
                BindingSourceAccount.CancelEdit();
                
            } catch { }
            I_FormUtils.CloseForm(this);
        }

        /// <summary>
        /// Also wired to the login box's TextChanged. It keeps the shown account name current and
        /// enables auto-detect only when both the login and the password are non-empty.
        /// </summary>
        private void textBoxServer_TextChanged(object sender, EventArgs e) {
            if (!_autoconfigBusy) {
                textBoxAccountName.Text =
                    GetFriendlyAccountName(
                        textBoxServer.Text, textBoxLoginName.Text);

                buttonAutoDetect.Enabled = !string.IsNullOrEmpty(textBoxLoginName.Text) &&
                    !string.IsNullOrEmpty(textBoxPassword.Text);
            }
        }
        /// <summary>
        /// Shared by all three radios. It fires for both the unchecked and the newly checked radio,
        /// and writes the code of whichever is checked straight to the row.
        /// </summary>
        private void radioButtonAuthenticationPassword_CheckedChanged(object sender, EventArgs e) {
            if (radioButtonAuthenticationText.Checked)
                _rowAccount["Pop_AuthenticationMethod"] = "TEXT";

            if (radioButtonAuthenticationApop.Checked)
                _rowAccount["Pop_AuthenticationMethod"] = "APOP";

            if (radioButtonAuthenticationPassword.Checked)
                _rowAccount["Pop_AuthenticationMethod"] = "USERPASS";

        }
        private void buttonTestConnection_Click(object sender, EventArgs e) {
            TestConnection(true);
        }
        /// <summary>
        /// Builds a throwaway account and inbox folder and loads them from the row. The row holds
        /// the password only in encrypted form, so the account gets the plain text from the box.
        /// Returns Failed if anything throws.
        /// </summary>
        SoldeDex.C_EmailRead.TConnectionStatus TestConnection(bool showMessage = false) {
            SoldeDex.C_EmailRead.TConnectionStatus connectionStatus =
                SoldeDex.C_EmailRead.TConnectionStatus.Failed;
            try {
                this.Cursor = Cursors.WaitCursor;
                C_Account account = new C_Account();
                C_Folder folder = new C_Folder(account, null,
                    0, 0L, "inbox", "inbox", '/', new string[] { });
                C_FolderTable.LoadFromRow(folder, _rowAccount.Row);
                folder.Account.Password = textBoxPassword.Text;
                connectionStatus = SoldeDex.C_EmailRead.TestConnection(folder.Account, showMessage);
            } catch { } finally {
                this.Cursor = Cursors.Default;
            }
            return connectionStatus;
        }

        private void checkBoxDeleteMessages_CheckedChanged(object sender, EventArgs e) {

        }

        private void labelServetType2_Click(object sender, EventArgs e) {

        }

        private void checkBoxSSL_CheckedChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Keeps the panel horizontally centred whenever the form resizes.
        /// </summary>
        private void FormSettingPop3Imap_Resize(object sender, EventArgs e) {
            I_FormUtils.PanelHorizontalCenter(this,panelIncoming);    
        }

        /// <summary>
        /// Runs a quick lookup without live testing, only for a non-empty login that differs,
        /// ignoring case, from the value on Enter.
        /// </summary>
        private void textBoxLoginName_Leave(object sender, EventArgs e) {
            if (!string.IsNullOrEmpty(textBoxLoginName.Text) &&
                textBoxLoginName.Text.ToLower() != _savedLogiName)
                GetEmailAutoconfig(false);
        }
        /// <summary>
        /// Does nothing when the lookup reports an exception or no incoming servers. Without
        /// findLive only the first server is applied. With findLive each server is applied in turn,
        /// and the loop stops when a test returns Success or NoPassword; otherwise the last server
        /// tried stays applied.
        /// </summary>
        void GetEmailAutoconfig(bool findLive = false) {
            this.Cursor = Cursors.WaitCursor;
            try {
                _autoconfigBusy = true;
                labelWait.Visible = true;
                if (_rowAccount != null) {
                    _rowAccount.BeginEdit();

                    C_EmailAutoconfig emailAutoConfig = new C_EmailAutoconfig();
                    C_EmailAutoconfig.C_EmailSettings settings =
                        emailAutoConfig.GetSettings(textBoxLoginName.Text);
                    if (settings.Exception == null) {
                        if (settings.IncomingServers.Count > 0) {
                            int totSrv = 1;
                            if (findLive) {
                                totSrv = settings.IncomingServers.Count;
                            }
                            for (int i = 0; i < totSrv; i++) {
                                C_EmailAutoconfig.C_EmailServer emailServerIn =
                                    settings.IncomingServers[i];
                                // Each value is set on the control and written to the row
                                // directly, so the row matches even where a control raises no
                                // change event.
                                comboBoxServerType.Text = emailServerIn.ServerType.ToString().ToUpper();
                                _rowAccount["Pop_ServerType"] =
                                    comboBoxServerType.Text = emailServerIn.ServerType.ToString().ToUpper();
                                textBoxServer.Text = emailServerIn.HostName;
                                _rowAccount["Pop_Server"] = emailServerIn.HostName;
                                comboBoxPort.Text = emailServerIn.Port.ToString();
                                _rowAccount["Pop_Port"] = emailServerIn.Port.ToString();
                                // SSL is reset first and set again only for Ssl or SslTls, so a
                                // server without SSL clears a previous server's setting.
                                checkBoxSSL.Checked = false;
                                _rowAccount["Pop_UseSSL"] = 0;
                                switch (emailServerIn.SocketType) {
                                    case C_EmailAutoconfig.C_EmailServer.TSocketType.Ssl:
                                    case C_EmailAutoconfig.C_EmailServer.TSocketType.SslTls:
                                        checkBoxSSL.Checked = true;
                                        _rowAccount["Pop_UseSSL"] = 1;
                                        break;
                                    case C_EmailAutoconfig.C_EmailServer.TSocketType.None:
                                        break;
                                    default:
                                        break;
                                }
                                // Text is the default; Password and EncryptedPassword select
                                // user/password, and every other method keeps Text. Checking a
                                // radio raises its CheckedChanged handler, which writes the row.
                                radioButtonAuthenticationText.Checked = true;
                                switch (emailServerIn.Authentication) {
                                    case C_EmailAutoconfig.C_EmailServer.TAuthentication.EncryptedPassword:
                                    case C_EmailAutoconfig.C_EmailServer.TAuthentication.Password:
                                        radioButtonAuthenticationPassword.Checked = true;
                                        break;
                                    case C_EmailAutoconfig.C_EmailServer.TAuthentication.None:
                                        break;
                                    case C_EmailAutoconfig.C_EmailServer.TAuthentication.Google_Oauth:
                                        break;
                                    case C_EmailAutoconfig.C_EmailServer.TAuthentication.CramMd5:
                                        break;
                                    case C_EmailAutoconfig.C_EmailServer.TAuthentication.GssApi:
                                        break;
                                    case C_EmailAutoconfig.C_EmailServer.TAuthentication.Light:
                                        break;
                                    default:
                                        break;
                                }
                                // Tests the server just applied; NoPassword also counts as found.
                                if (findLive) {
                                    SoldeDex.C_EmailRead.TConnectionStatus conn =
                                        TestConnection();
                                    bool msgFind = false;
                                    switch (conn) {
                                        case SoldeDex.C_EmailRead.TConnectionStatus.NoPassword:
                                            msgFind = true;
                                            break;
                                        case SoldeDex.C_EmailRead.TConnectionStatus.Success:
                                            msgFind = true;
                                            break;
                                        case SoldeDex.C_EmailRead.TConnectionStatus.Failed:
                                            break;
                                        case SoldeDex.C_EmailRead.TConnectionStatus.Invalidfolder:
                                            break;
                                        default:
                                            break;
                                    }
                                    if (msgFind)
                                        break;
                                }
                                // Lets the form repaint and process input between servers during a
                                // multi-server search.
                                Application.DoEvents();
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // Restores the cursor before the error dialog opens.
                this.Cursor = Cursors.Default;
                C_Exception.ShowException(ex);
            } finally {
                // Clears the busy flag so later text edits update the account name again.
                labelWait.Visible = false;
                this.Cursor = Cursors.Default;
                _autoconfigBusy = false;
            }

        }

        private void buttonAutoDetect_Click(object sender, EventArgs e) {
            GetEmailAutoconfig(true);
        }

        /// <summary>
        /// Snapshot for the comparison made in textBoxLoginName_Leave.
        /// </summary>
        private void textBoxLoginName_Enter(object sender, EventArgs e) {
            _savedLogiName = textBoxLoginName.Text.ToLower();
        }

        private void linkLabelAutoDetect_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e) {
            GetEmailAutoconfig(true);
        }

        /// <summary>
        /// Same enable rule as in textBoxServer_TextChanged, re-evaluated when the password
        /// changes.
        /// </summary>
        private void textBoxPassword_TextChanged(object sender, EventArgs e) {
            buttonAutoDetect.Enabled = !string.IsNullOrEmpty(textBoxLoginName.Text) &&
                    !string.IsNullOrEmpty(textBoxPassword.Text);
        }

        private void FormSettingPop3Imap_FormClosing(object sender, FormClosingEventArgs e) {
        }

        private void FormSettingPop3Imap_FormClosed(object sender, FormClosedEventArgs e) {
        }

        /// <summary>
        /// Login gets focus first, so leaving it can trigger autoconfiguration.
        /// </summary>
        private void FormSettingPop3Imap_Load(object sender, EventArgs e) {
            try {
                textBoxLoginName.Focus();
            } catch { }
        }
    }
}
