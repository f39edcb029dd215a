/*
 * Starts the Windows Forms application. It registers exit and thread-exception handlers, resets
 * settings, and picks a culture: a stored language if one is set, then narrowed to Czech, Slovak
 * or en-US. It shows a wait form, then loops connecting to the database, binding data and loading
 * user rights; enterprise-type editions can repeat the loop to log in again, while other editions
 * leave after one pass. Unless startup failed, it shows the main form and runs the message loop.
 * The static properties hold state shared with the rest of the program, such as the data module,
 * the options, the culture that upgrade threads read and the startup outcome.
 */
using System;
using System.Windows.Forms;
using LanraLix;
using System.Globalization;
using System.Threading;

namespace TalsaNix
{
    static class Program
    {
        /// <summary>
        /// These fields are filled during Main and read through the static properties by the rest
        /// of the program.
        /// </summary>
        static FormMain _formMain = null;
        static C_DataModul _dataModul = null;
        static C_Options _options = null;
        static bool _shootDown = false;
        static FormWait _formWait = null;
        /// <summary>
        /// Holds the culture chosen in Main; worker threads such as the database upgrade apply it
        /// to themselves.
        /// </summary>
        static CultureInfo _currentCulture;

        public static CultureInfo CurrentCulture
        {
            get { return Program._currentCulture; }
            set { Program._currentCulture = value; }
        }

        public static C_UsLib.C_UsLibClientPublic UsLibClientPublic
        {
            // Null until Main has created the main form.
            get { return (_formMain == null) ? null : _formMain.UsLibClientPublic; }
        }

        /// <summary>
        /// Global options
        /// </summary>
        public static C_Options Options
        {
            get { return Program._options; }
        }

        public static C_DataModul DataModul
        {
            get { return Program._dataModul; }
            set { Program._dataModul = value; }
        }

        public static FormWait FormWait
        {
            get { return Program._formWait; }
            set { Program._formWait = value; }
        }

        public static FormMain FormMain
        {
            get { return Program._formMain; }
            set { Program._formMain = value; }
        }

        public static void CheckForUpdate()
        {
            // Messages appear only for a lost connection or an up-to-date program; NeedUpdate,
            // IsBusy and any other status show nothing here.
            FormMain.c_UpdateProgram.AutoUpdate(true);
            switch (FormMain.c_UpdateProgram.UpdateStatus)
            {
                case FenmeDor.C_UpdateProgram.UpdateStatEnum.NotConnected:
                    I_MessageBox.Show(TalsaNix.Properties.Resources.UpdateNoConnection);
                    break;
                case FenmeDor.C_UpdateProgram.UpdateStatEnum.IsCurrentVersion:
                case FenmeDor.C_UpdateProgram.UpdateStatEnum.IsNewest:
                    I_MessageBox.Show(TalsaNix.Properties.Resources.UpdateIsUpdated);
                    break;
                case FenmeDor.C_UpdateProgram.UpdateStatEnum.NeedUpdate:
                case FenmeDor.C_UpdateProgram.UpdateStatEnum.IsBusy:
                default:
                    break;
            }
        }
        [STAThread]
        static void Main()
        {
            //Initial setup
            try
            {
                // Must run before any window is created, because Windows Forms throws if it is
                // called afterwards.
                Application.SetCompatibleTextRenderingDefault(false);
                Application.EnableVisualStyles();
                Application.ApplicationExit += Application_ApplicationExit;
                // Unhandled exceptions on the UI thread are shown, and then the application exits.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                try
                {
                    // Settings are reset to their defaults at every start, and a failure to reset
                    // is ignored.
                    Properties.Settings.Default.Reset();
                }
                catch
                {
                }

                try
                {
                    C_MelreNo.UpdateToMelreNo();
                }
                catch
                {
                }

                try
                {
                    // The value auto keeps the system culture; any other stored name, such as
                    // cs-CZ, is applied everywhere. An unknown name throws, the error is shown,
                    // and the culture stays unchanged.
                    _currentCulture = Application.CurrentCulture;
                    string lang = C_Functions.GetUserValueString("Language", "auto");
                    if (string.IsNullOrEmpty(lang)) lang = "auto";
                    if (lang != "auto")
                    {
                        CultureInfo ci = CultureInfo.GetCultureInfo(lang);
                        Application.CurrentCulture = ci;
                        Thread.CurrentThread.CurrentCulture = ci;
                        Thread.CurrentThread.CurrentUICulture = ci;
                    }
                }
                catch (Exception e)
                {
                    C_Exception.ShowException(e);
                }

                try
                {
                    // Only Czech and Slovak are kept; any other language, for example de-DE, falls
                    // back to en-US. The fallback changes the thread cultures and _currentCulture
                    // but not Application.CurrentCulture.
                    _currentCulture = Application.CurrentCulture;
                    string currentLanguage = _currentCulture.TwoLetterISOLanguageName.ToLower();
                    switch (currentLanguage)
                    {
                        case "cs":
                        case "sk":
                            break;
                        default:
                            _currentCulture = new CultureInfo("en-US");
                            break;
                    }
                    Thread.CurrentThread.CurrentCulture = _currentCulture;
                    Thread.CurrentThread.CurrentUICulture = _currentCulture;
                }
                catch (Exception e)
                {
                    C_Exception.ShowException(e);
                }

                try
                {
                    // The data layer keeps its own copy of the final cultures.
                    C_Data.Culture = Thread.CurrentThread.CurrentCulture;
                    C_Data.CultureUI = Thread.CurrentThread.CurrentUICulture;
                }
                catch { }

                C_Data.ApplicationType = C_Data.ApplicationTypeEnum.Professional;

                try
                {
                    // A failure to create or dispose the browser is shown, but startup continues.
                    C_WebBrowser webBrowser = new C_WebBrowser();
                    webBrowser.Dispose();
                }
                catch (Exception e)
                {
                    C_Exception.ShowException(e);
                }
                _formMain = new FormMain();
                Application.DoEvents();

                // Update paints the wait form straight away, since the message loop is not running
                // yet.
                _formWait = new FormWait();
                _formWait.Visible = true;
                _formWait.Update();
                bool isEnterpriseVersion = false;
                
                bool autoSelectDatabase = false;

                // The loop repeats until a login exists and the options carry authenticated user
                // rights, or until a break or return leaves it.
                while ((!C_Data.LogedIn) ||
                    (_options == null) ||
                    (_options.UserRights == null) ||
                    (_options.UserRights.IsAuthenticated == false))
                {
                    //Test connection
                    try
                    {
                        if ((C_Data.ApplicationType == C_Data.ApplicationTypeEnum.Enterprise)
                            || (C_Data.ApplicationType == C_Data.ApplicationTypeEnum.EnterpriseWeb)
                            || (C_Data.ApplicationType == C_Data.ApplicationTypeEnum.NGO)
                            )
                        {
                            // When logging in again, the previous open connection is closed and
                            // the data module dropped, so a new one is built.
                            if ((_dataModul != null) && (_dataModul.DbConnection != null) && (_dataModul.DbConnection.State == System.Data.ConnectionState.Open))
                            {
                                //close old connection
                                try
                                {
                                    _dataModul.DbConnection.Close();
                                    _dataModul = null;
                                }
                                catch
                                {
                                }
                            }

                            // CheckDatabase runs until a connection opens. A false result ends
                            // startup, silently if a login already exists, otherwise after the
                            // not-logged-in dialog.
                            while ((_dataModul == null) || (_dataModul.DbConnection.State != System.Data.ConnectionState.Open))
                            {
                                _shootDown = ((C_Data.CheckDatabase(out autoSelectDatabase)) == false);
                                if (_shootDown)
                                {
                                    if (C_Data.LogedIn) return;
                                    FormNotLoggedIn fNotLoggedIn = new FormNotLoggedIn();
                                    fNotLoggedIn.ShowDialog(_formMain);
                                    return;
                                }
                                if (autoSelectDatabase)
                                {
                                    _dataModul = new C_DataModul(C_Data.ConnectionString);
                                    try
                                    {
                                        // The short minimum timeout is used only for the
                                        // server-version probe; the connection is then reopened
                                        // with the normal timeout.
                                        _dataModul.DbConnection = C_DataModul.CloneDbConnection(_dataModul.DbConnection, C_DataModul.MinConnectionTimeout);
                                        _dataModul.DbConnection.Open();
                                        GetServerVersion();
                                        _dataModul.DbConnection.Close();
                                        _dataModul.DbConnection = C_DataModul.CloneDbConnection(_dataModul.DbConnection, C_DataModul.ConnectionTimeout);
                                        _dataModul.DbConnection.Open();
                                        if (_dataModul.DbConnection.State == System.Data.ConnectionState.Open)
                                        {
                                            AfterStartStateActual = AfterStartState.OK;
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        C_Exception.ShowException(e);
                                    }
                                }
                            }
                        }
                        else
                        {
                            //type <> Enterprise
                            try
                            {
                                _formWait.labelText.Text = TalsaNix.Properties.Resources.ConnectingDb;
                                Application.DoEvents();
                            }
                            catch { }

                            // If the check fails, the state becomes BadConnection, the recorded
                            // error (or a generic one) is shown, and the login loop is left.
                            if (C_Data.CheckDatabase(out autoSelectDatabase) == false)
                            {
                                AfterStartStateActual = AfterStartState.BadConnection;
                                if (C_Data.ConnectionError != null)
                                    C_Exception.ShowException(new Exception(string.Format(TalsaNix.Properties.Resources.ConnectionError, C_Data.ConnectionError), C_Data.ConnectionError));
                                else
                                    C_Exception.ShowException(new Exception(TalsaNix.Properties.Resources.ConnectionErrorUnknown));
                                break;
                            }
                            try
                            {
                                // If opening fails, the default connection string goes through
                                // auto-detection and is tried once more; a second failure lands in
                                // the catch below as BadConnection.
                                _dataModul = new C_DataModul(C_Data.ConnectionString);
                                _dataModul.DbConnection.Open();
                                if (_dataModul.DbConnection.State != System.Data.ConnectionState.Open)
                                    throw new Exception("Not connected");
                                GetServerVersion();
                            }
                            catch
                            {
                                C_Data.ConnectionString = C_Data.GetDefaultConnectionString();
                                C_Data.ConnectionString = C_Data.AutoDetectConnectionString(C_Data.ConnectionString);
                                _dataModul = new C_DataModul(C_Data.ConnectionString);
                                _dataModul.DbConnection.Open();
                            }
                            AfterStartStateActual = AfterStartState.OK;
                        }
                    }

                    catch (Exception e)
                    {
                        C_Data.ConnectionError = e;
                        AfterStartStateActual = AfterStartState.BadConnection;
                        C_Exception.ShowException(e);
                    }

                    //Connected to database - bind data and load user rights
                    try
                    {
                        // Data is bound only after a clean connection; any error recorded in
                        // C_Data.ConnectionError skips this block.
                        if ((AfterStartStateActual == Program.AfterStartState.OK) && C_Data.ConnectionError == null)
                        {
                            _formMain.BindDataModul();

                            bool result = _formMain.BindData();
                            Application.DoEvents();

                            //Import factory settings, source, recipients, etc.
                            if (result) C_DataModul.ImportFactorySettingsIfNeeded(_dataModul.DbConnection);

                            _options = new C_Options();

                            // _options must exist first, because GetRights assigns its UserRights.
                            GetRights();
                            C_Data.FirstTime = false;

                            // A user whose rights disable login sees the restriction dialog, and
                            // the UI thread's message loop is ended.
                            if (!Options.UserRights.LoginEnabled)
                            {
                                FormUserRestriction.ShowFormDialog(TalsaNix.Properties.Resources.LoginRestricted);
                                System.Windows.Forms.Application.ExitThread();
                            }

                            _options.LoadOptions();
                        }
                    }
                    catch (Exception e)
                    {
                        C_Exception.ShowException(e);
                    }
                    finally
                    {
                        // Runs even when binding fails, so every pass decides whether the loop may
                        // repeat.
                        switch (C_Data.ApplicationType)
                        {
                            case C_Data.ApplicationTypeEnum.Enterprise:
                            case C_Data.ApplicationTypeEnum.EnterpriseWeb:
                            case C_Data.ApplicationTypeEnum.NGO:
                                isEnterpriseVersion = true;
                                break;
                        }
                    }
                    //Enterprise version allow relogin 
                    if (isEnterpriseVersion == false) break;
                }
            }
            catch (Exception e)
            {
                C_Exception.ShowException(e);
                // Any startup exception stops the main form from being shown.
                _shootDown = true;
            }

            try
            {
                if (!_shootDown)
                {
                    try
                    {
                        try
                        {
                            // A new installation opens the welcome page; errors there are ignored.
                            if (C_Data.IsNewInstallation)
                                _formMain.ShowWebPage(TalsaNix.Properties.Resources.URL_PressRelease, "welcome");
                        }
                        catch { }

                        _formWait.Visible = false;
                        FormMain.labelCurrentUser.Text = Options.UserRights.UserLogin;
                        _formMain.CheckScheduler();
                        // The main form stays hidden when the scheduler reports that this instance
                        // runs as the scheduler.
                        _formMain.Visible = !_formMain.c_EmaScheduler.IsScheduler;
                        if (FormMain.isDebug) I_MessageBox.Show("Debug");
                    }
                    catch { }

                    // The message loop starts only for a main form that still exists and has not
                    // been disposed.
                    if (_formMain != null && !_formMain.IsDisposed)
                    {
                        SetWebBrowserMode();
                        Application.Run(_formMain);
                    }
                }
            }
            catch (Exception e)
            {
                C_Exception.ShowException(e);
            }
        }

        private static void SetWebBrowserMode()
        {
            C_WebBrowser webBrowser = null;
            try
            {
                // Compatibility is set only when the HtmlCompatibilityAuto user value is true,
                // which is the default; the browser's major version is passed on, and errors from
                // creating or disposing the browser are ignored.
                bool auto = C_Functions.GetUserValueBoolean("HtmlCompatibilityAuto", true);
                if (auto)
                {
                    webBrowser = new C_WebBrowser();
                    C_WebBrowser.SetHtmlCompatibility(webBrowser.Version.Major, auto);
                }
            }
            catch { }
            finally
            {
                try
                {
                    webBrowser.Dispose();
                }
                catch { }
            }
        }

        public static void GetRights()
        {
            // Single-user editions load rights for a fixed built-in account, while multi-user
            // editions use the entered login name and password. An edition not listed leaves
            // UserRights unchanged.
            switch (C_Data.ApplicationType)
            {
                case C_Data.ApplicationTypeEnum.Professional:
                case C_Data.ApplicationTypeEnum.ProfessionalWeb:
                case C_Data.ApplicationTypeEnum.Free:
                case C_Data.ApplicationTypeEnum.Trial:
                    _options.UserRights = C_DataModulUser.GetRights("admin", "admin", C_Data.RememberPassword);
                    break;
                case C_Data.ApplicationTypeEnum.NGO:
                case C_Data.ApplicationTypeEnum.Enterprise:
                case C_Data.ApplicationTypeEnum.EnterpriseWeb:
                    _options.UserRights = C_DataModulUser.GetRights(C_Data.LoginUserName, C_Data.LoginPassword, C_Data.RememberPassword);
                    break;
            }
        }

        private static void GetServerVersion()
        {
            try
            {
                // SERVERPROPERTY('productversion') is a SQL Server query. It needs DataModul to be
                // set and its connection open; on any error, ServerVersion keeps its previous
                // value.
                System.Data.Common.DbCommand dbCommand = C_DataModul.CreateDbCommand(@"SELECT SERVERPROPERTY('productversion')", DataModul.DbConnection);
                C_Data.ServerVersion = dbCommand.ExecuteScalar().ToString();
            }
            catch { }
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            C_Exception.ShowException(e.Exception);
            System.Windows.Forms.Application.Exit();
        }

        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            // Setting the flag at exit keeps the rest of Main from showing or running the main
            // form.
            _shootDown = true;
        }

        public enum AfterStartState
        {
            UnknownError, // no start step has set a state yet
            OK,
            BadConnection,
            BadUpgradeDatabase
        }

        public static AfterStartState AfterStartStateActual
        {
            get { return Program._AfterStartStateActual; }
            set { Program._AfterStartStateActual = value; }
        }
        /// <summary>
        /// This field has no initializer, so it starts at the enum's zero member, UnknownError.
        /// </summary>
        static AfterStartState _AfterStartStateActual;
    }
}
