/*
 * Detects local SQL Server instances and, when none meets the version rule for the running OS,
 * downloads and runs an installer. Check starts backgroundWorkerGetServers and pumps messages
 * until it ends. It then walks Conditions from the highest minimum OS version down and takes the
 * first rule the OS satisfies; if no installed version matches that rule, it raises OnInstall with
 * the rule, and a subscriber such as C_MsSqlInstallerControl answers by calling Install. Install
 * downloads through DownloadFile into the static InstallPath, waits on _downloadIsBusy, starts the
 * installer with its command line, waits for it and reports the exit code through
 * OnInstallationDone. Cancel sets _canceled and aborts the WebClient; Check and Install read that
 * flag before acting.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Data.SqlClient;

namespace TalsaNix
{
    /// <summary>
    /// A Component so it can be placed in a designer container; the static fields below are shared
    /// by every instance, so InstallPath, the command lines and ServerVersionCurrent are
    /// process-wide.
    /// </summary>
    public class C_MsSqlInstaller : System.ComponentModel.Component
    {

        /// <summary>
        /// Download folder for installers: GetTempPath already ends in a backslash, so this yields
        /// the temp folder plus EvraLia\Download\MsSql\ plus the product name, with no trailing
        /// separator; Install appends a backslash and the file name.
        /// </summary>
        private static string _installPath = System.IO.Path.GetTempPath() + @"EvraLia\Download\MsSql\" + Application.ProductName;
        /// <summary>
        /// Written by the server scan for each instance queried, so after a scan it holds the
        /// result for the last instance in the list, which is null if that one could not be read.
        /// </summary>
        private static Version _serverVersionCurrent = null;
        private static string _msSqlConfig2008 = null;
        private static FormInstallMsSql _formMsSqlInstall = null;

        /// <summary>
        /// Setup switches passed verbatim to the downloaded installer by Install: an unattended
        /// install of the database engine only into the instance SQLEXPRESS, with a fixed collation
        /// and SQL authentication with an sa password; this set also carries /QUIETSIMPLE=1.
        /// </summary>
        private static string _msSqlInstallCommandLine2008 = "/QS /ACTION=Install /InstanceName=SQLEXPRESS" +
                " /IACCEPTSQLSERVERLICENSETERMS" +
                " /SQLCOLLATION=SQL_Latin1_General_CP1_CI_AI" +
                " /FEATURES=SQLENGINE" +
                " /ERRORREPORTING=1" + 
               " /QUIETSIMPLE=1" +              
                " /SECURITYMODE=SQL" +
                " /SAPWD=CHANGE_ME_SA_PASSWORD";

            /// <summary>
            /// Same install as the set above, but with /UpdateEnabled=0 and /HideConsole=0 in place
            /// of /QUIETSIMPLE; Init in C_MsSqlInstallerControl pairs it with the higher OS rule.
            /// </summary>
            private static string _msSqlInstallCommandLine2012 = "/QS" +
                " /ACTION=Install /InstanceName=SQLEXPRESS /IACCEPTSQLSERVERLICENSETERMS" +
                " /SQLCOLLATION=SQL_Latin1_General_CP1_CI_AI" +
                " /FEATURES=SQLENGINE" +
                " /UpdateEnabled=0" +
                " /HideConsole=0" +
              " /ERRORREPORTING=1" + 
                  " /SECURITYMODE=SQL" +
                " /SAPWD=CHANGE_ME_SA_PASSWORD";

        /// <summary>
        /// True from DownloadFile until the completion handler's finally runs; DownloadInstaller
        /// and C_MsSqlInstallerControl.Cancel spin on it, and the catch in DownloadFile also clears
        /// it so a download that never starts does not leave them waiting.
        /// </summary>
        bool _downloadIsBusy;
        /// <summary>
        /// Current download client; created per download and set to null after completion, so
        /// Cancel only aborts while a download is running.
        /// </summary>
        WebClient _webClient;
        /// <summary>
        /// Reset at the start of each Check and set by Cancel; Install skips starting the installer
        /// when it is set.
        /// </summary>
        bool _canceled;

        private System.ComponentModel.IContainer components;
        private System.ComponentModel.BackgroundWorker backgroundWorkerGetServers;

        public C_MsSqlInstaller()
        {
            InitializeComponent();
        }

        public C_MsSqlInstaller(IContainer container)
        {
            // Adding to the container first makes the container dispose this component along with
            // itself.
            container.Add(this);
            InitializeComponent();
        }

        
 /// <summary>
 /// Carries the result of Install: the installer's process exit code, 0 if starting the installer
 /// was skipped by cancellation, or an HRESULT if an exception escaped.
 /// </summary>
 public  class EventArgInstallatioDone : EventArgs
        {
            int _errorCode;
            public EventArgInstallatioDone(int errorCode)
            {
                _errorCode = errorCode;
            }

            public int ErrorCode { get { return _errorCode; } }

        }

       /// <summary>
       /// One install rule, keyed in Conditions by OsVersionFrom; it derives from EventArgs so
       /// Check can pass the chosen rule directly as the OnInstall argument.
       /// </summary>
       public class C_InstallerItem: EventArgs
        {


            System.Version _osVersionFrom;
            bool _allowAnyHigher;
            string _install32Url;
            string _install64Url;
            string _commandLineParameters;
            /// <summary>
            /// Check reads only the values of this list as the server versions to accept; the keys
            /// just keep it ordered.
            /// </summary>
            SortedList<Version, Version> _itemVersionsAllowed = new SortedList<Version, Version>();

            public C_InstallerItem(Version osVersionFrom)
            {
                _osVersionFrom = osVersionFrom;
            }
            /// <summary>
            /// When true, any installed version greater than or equal to an allowed version counts
            /// as present; when false only an exact Version match counts, so an installed
            /// 11.0.2100.60 would not match an allowed 11.0.0.0.
            /// </summary>
            public bool AllowAnyHigher
            {
                get { return _allowAnyHigher; }
                set { _allowAnyHigher = value; }
            }

            public Version OsVersionFrom { get { return _osVersionFrom; } set { _osVersionFrom = value; } }
            public SortedList<Version, Version> ItemVersionsAllowed { get { return _itemVersionsAllowed; } set { _itemVersionsAllowed = value; } }
            public string CommandLineParameters { get { return _commandLineParameters; } set { _commandLineParameters = value; } }
            public string Install32Url { get { return _install32Url; } set { _install32Url = value; } }
            public string Install64Url { get { return _install64Url; } set { _install64Url = value; } }

            /// <summary>
            /// Picks the 64- or 32-bit URL from
            /// EasyEmailClassLibrary.Global_Fun.is64BitOperatingSystem; if reading that flag
            /// throws, the exception goes to C_Exception.ShowException and null is returned.
            /// </summary>
            public string InstallUrl()
            {
                string install = null;
                try
                {

               
                if ( EasyEmailClassLibrary.Global_Fun.is64BitOperatingSystem)
                {
                    install = Install64Url;
                }
                else
                {
                     install = Install32Url;
               
                }

                      }
                catch(Exception ex) {C_Exception.ShowException(ex);}
                return install;
            }



        }
       /// <summary>
       /// Signature for OnInstallationDone, which Install raises in its finally block whether the
       /// install succeeded, failed or was skipped.
       /// </summary>
       public delegate void EventHandlerInstallationDone(Object sender, EventArgInstallatioDone arg);

        /// <summary>
        /// fires on installation needed. Suppose that u have sqlexr x64 installed
        /// and use sm.exe x32. Now sm.exe x32 needs sqlexr x32. Therefore first the 
        /// function will try to load the servers list. It will fail because there
        /// are no x32 version of sql express. and we need to install the x32 one.
        /// </summary>
       public event EventHandler OnInstall;
       /// <summary>
       /// Forwarded from the WebClient's progress events during a download.
       /// </summary>
       public event System.Net.DownloadProgressChangedEventHandler OnDownloadProgressChanged;
       /// <summary>
       /// Raised by Install just before each download attempt.
       /// </summary>
       public event EventHandler OnDownloadStart;
       /// <summary>
       /// Raised on download completion, and also by Install with empty arguments when an existing
       /// installer is reused, so listeners see one completion per attempt.
       /// </summary>
       public event System.ComponentModel.AsyncCompletedEventHandler OnDownloadCompleted;
       public event EventHandlerInstallationDone OnInstallationDone;

       /// <summary>
       /// SortedList keeps rules in ascending OsVersionFrom order, which Check relies on by walking
       /// from the last index; adding a second rule with the same OS version throws.
       /// </summary>
       SortedList<Version, C_InstallerItem> _conditions = new SortedList<Version, C_InstallerItem>();
        /// <summary>
        /// List of installer
        /// </summary>
        [Browsable(true)]
        public SortedList<Version, C_InstallerItem> Conditions { get { return _conditions; } set { _conditions = value; } }

        /// <summary>
        /// Progress window shown by DownloadFile; created on first download and kept in this static
        /// field for later ones.
        /// </summary>
        public static FormInstallMsSql FormMsSqlInstall { get { return C_MsSqlInstaller._formMsSqlInstall; } set { C_MsSqlInstaller._formMsSqlInstall = value; } }
        public static string MsSqlInstallCommandLine2012 { get { return _msSqlInstallCommandLine2012; } }
        /// <summary>
        /// Read by C_MsSqlInstallerControl after raising OnInstallationNeeded to decide whether to
        /// call Install.
        /// </summary>
        public bool Canceled { get { return _canceled; } }
        public static string MsSqlInstallCommandLine2008 { get { return _msSqlInstallCommandLine2008; } }
        public static string MsSqlConfig2008 { get { return _msSqlConfig2008; } set { _msSqlConfig2008 = value; } }
        /// <summary>
        /// The default installation path. If installers have to download from server,
        /// the savepath will be this. The user can change this property.
        /// </summary>
        public static string InstallPath { get { return C_MsSqlInstaller._installPath; } set { C_MsSqlInstaller._installPath = value; } }
        public static Version ServerVersionCurrent { get { return C_MsSqlInstaller._serverVersionCurrent; } set { C_MsSqlInstaller._serverVersionCurrent = value; } }
        public bool DownloadIsBusy { get { return _downloadIsBusy; } }


        /// <summary>
        /// Checks all conditions and will install the servers if they are not present
        /// </summary>
        public void Check(bool checkDatabaseConnection)
        {
            // Cleared so a Cancel from an earlier run does not suppress this one.
            _canceled = false;

 // Wait window; shown only when the server scan runs, and closed in the finally block on every
 // exit.
 FormConnecting _formatConnecting = new FormConnecting();

            if (checkDatabaseConnection)
            {  _formatConnecting.Show();
                _formatConnecting.Update();
            }
            try
            {
                // The running version is compared against each rule's OsVersionFrom below.
                Version osVersion = Environment.OSVersion.Version;

                if (checkDatabaseConnection)
                {
                    _formatConnecting.Update();
                    // The scan runs on the worker thread; this loop pumps messages until it ends,
                    // which also lets RunWorkerCompleted store its list in _installedServers on
                    // this thread before the rules are checked.
                    backgroundWorkerGetServers.RunWorkerAsync();
                    while (backgroundWorkerGetServers.IsBusy)
                    {
                        Application.DoEvents();
                    }                }

         
                // Walks from the highest OS threshold down so the newest rule the OS satisfies
                // wins: on OS 6.0.6002 the 6.1.7601 rule is skipped and the 5.1 rule is used,
                // while on 10.0 the 6.1.7601 rule is taken first. Every branch that reaches a
                // compatible rule breaks, so at most one rule is evaluated.
                for (int i = _conditions.Count-1; i  >= 0 ; i--)
                {

                    C_InstallerItem item = _conditions.Values[i] ;
                    if (item.OsVersionFrom <= osVersion)
                    {
                        //this os is compatible with the setup found

                        bool found = false;
                        // Without a connection check found stays false, so the first compatible
                        // rule is always offered for install.
                        if (checkDatabaseConnection)
                        {

                            foreach (KeyValuePair<Version, Version> items in item.ItemVersionsAllowed)
                            {
                                // Example with AllowAnyHigher: an installed 11.0.2100.60 against
                                // an allowed 10.0.1600.22 sets found.
                                foreach (Version v in _installedServers)
                                {
                                    if (item.AllowAnyHigher)
                                    {
                                        if (v >= items.Value)
                                        {
                                            found = true;
                                            // break leaves only this inner loop; found stays true,
                                            // so the remaining allowed versions cannot reset it.
                                            break;

                                        }
                                    }
                                    else
                                    {
                                        if (v == items.Value)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // Hides the wait window before OnInstall, whose handler may show dialogs
                        // or run a long install.
                        _formatConnecting.Visible = false;
                        if (!found)
                        {

                            //if the sm installer is 32 bit and the sql express is 64bit,
                            //trying to install the 64 one seems to work, but the sm cant load the 
                            //bits files (x32 tried) and crash. Therefore do not install the 
                            //otherwise found sql server.


                            if (_canceled || OnInstall == null)
                            {
                                // With no subscriber or a cancelled run the check ends without
                                // installing.
                                break;
                            }


                            // The handler runs synchronously, so Check returns only after any
                            // download and install it performs.
                            OnInstall.Invoke(this, item);
                            break;
                        }
                        else
                        {
                            //the installation was done. There will be nothing to be 
                            //done afterwarts



                            try
                            {

                                // A suitable server is present, so leftover installers in
                                // InstallPath are removed; if the folder does not exist or a file
                                // cannot be deleted, the exception ends the cleanup and is
                                // ignored.
                                string[] filesToBeDeleted = 
                                    Directory.GetFiles(C_MsSqlInstaller.InstallPath, "*.exe");
                                foreach (string file in filesToBeDeleted)
                                {
                                    File.Delete(file);
                                }

                            }
                            catch
                            {
                            }

                            break;


                        }

                    }
                }


            }




            finally
            {
                // Runs on every exit, including exceptions from the scan or from the OnInstall
                // handler.
                _formatConnecting.Close();
                _formatConnecting.Dispose();
                _formatConnecting = null;

            }


        }

        public void Cancel()
        {
            try
            {
                // The flag is set before aborting so Install sees it once its download wait ends;
                // CancelAsync makes the WebClient raise its completion with Cancelled set, which
                // clears _downloadIsBusy.
                _canceled = true;
                if (_webClient != null)
                {
                    _webClient.CancelAsync();
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Starts an asynchronous download and returns at once; the end is signalled only by
        /// _downloadIsBusy turning false in client_DownloadFileCompleted, which DownloadInstaller
        /// waits for.
        /// </summary>
        public void DownloadFile(string sourceUrl, string targetPath)
        {
            if (_formMsSqlInstall == null)
            {
                _formMsSqlInstall = new FormInstallMsSql();

            }
            _formMsSqlInstall.Visible = true;

            // A new client per call; its handlers are attached to this instance only and it is
            // disposed on completion.
            _webClient = new WebClient();
            try
            {
                _downloadIsBusy = true;
                _webClient.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(Client_DownloadProgressChanged);
                _webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);


                System.Uri uri = new Uri(sourceUrl);
                _webClient.DownloadFileAsync(uri, targetPath);

            }
            catch
            {
                // If setup throws, for example on a malformed URL, no completion event follows, so
                // the flag is cleared here to end the caller's wait.
                _downloadIsBusy = false;
            }

        }

       


        /// <summary>
        /// fires on complete downloading
        /// </summary>
        void client_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            try
            {
                try
                {
                    // Subscriber exceptions are ignored so that disposal and the busy-flag reset
                    // below still happen.
                    if (OnDownloadCompleted != null)
                    {
                        OnDownloadCompleted.Invoke(sender, e);
                    }
                }
                catch { }
                try
                {
                    _webClient.Dispose();
                    _webClient = null;
                }
                catch { }
            }
            finally
            {
                // Clearing the flag last releases the wait loops in DownloadInstaller and
                // C_MsSqlInstallerControl.Cancel.
                _downloadIsBusy = false;
            }


        }

        /// <summary>
        /// start the installation with the installer from sourceUrl
        /// </summary>
        /// <param name="sourceUrl"></param>
        public void Install(string sourceUrl, string commandLineParameters, bool deleteInstallationFiles)
        {


            int errorCode = 0;
            // The installer keeps the last segment of the URL as its file name, so the same URL
            // always maps to the same file in InstallPath.
            string fileName = Path.GetFileName(sourceUrl);
            try
            {
                bool downloadInstaller = true;


                //delete old installer. It can be the x32
                //version. Currently we have the x64. Old
                //x32 would cause a installation file that does not work

                if (!Directory.Exists(C_MsSqlInstaller.InstallPath))
                {
                    Directory.CreateDirectory(C_MsSqlInstaller.InstallPath);
                }
                else if (File.Exists(C_MsSqlInstaller.InstallPath + @"\" + fileName))
                {
                    // An installer from an earlier run may be present; OK deletes it and downloads
                    // again, any other answer reuses the file as it is.
                    FormInstallerExists formExists = new FormInstallerExists();
                    DialogResult answer = formExists.ShowDialog();
                    formExists.Dispose();

                    if (answer == DialogResult.OK)
                    {
                        DeleteFile(C_MsSqlInstaller.InstallPath + @"\" + fileName);

                    }
                    else
                    {
                        downloadInstaller = false;
                    }
                }








                // Loops until the installer was started or the run was cancelled; a start failure
                // loops back with downloadInstaller set, so the file is downloaded again.
                bool notInstalled = false;
                while (!notInstalled)
                {

                    if (downloadInstaller)
                    {
                        if (OnDownloadStart != null)
                        {
                            OnDownloadStart.Invoke(this, new EventArgs());
                        }
                        // Blocks, pumping messages, until the download completes or is cancelled.
                        DownloadInstaller(sourceUrl, fileName);



                    }
                    else if (OnDownloadCompleted != null)
                    {
                        //empty
                        AsyncCompletedEventArgs arg = new AsyncCompletedEventArgs(null, false, null);
                        // Signals completion with no error and no cancellation when the existing
                        // file is reused, so listeners behave as after a download.
                        OnDownloadCompleted.Invoke(this, arg);
                    }





                    try
                    {

                        // After a cancelled download no installer is started; the loop still ends
                        // and errorCode stays 0.
                        if (!_canceled)
                        {

                            string many = commandLineParameters;
                            Process p = System.Diagnostics.Process.Start(C_MsSqlInstaller.InstallPath + @"\" + fileName,
                            many);
                            // Waits for setup to finish; its exit code becomes the ErrorCode
                            // reported through OnInstallationDone.
                            p.WaitForExit();
                            errorCode = p.ExitCode;

                        }

                        notInstalled = true;
                    }
                    catch (Exception ex)
                    {
                        // Some system messages carry a %1 placeholder; it is turned into {0} and
                        // filled with the installer file name, then the InstallerReload text is
                        // appended.
                        string error = string.Format(ex.Message.Replace("%1", "{0}"), fileName) +
                            "\r\n" + TalsaNix.Properties.Resources.InstallerReload;
                        I_MessageBox.Show(error, TalsaNix.Properties.Resources.Warning, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        downloadInstaller = true;
                    }


                }

            }
            catch (Exception ex)
            {
                // Any exception outside the start loop is reported as its HRESULT instead of an
                // exit code.
                errorCode = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
            }
            finally
            {
                // Runs whatever happened, so with deleteInstallationFiles the installer is removed
                // even after a failure, and OnInstallationDone is raised whenever it has
                // subscribers.
                if (deleteInstallationFiles)
                {
                    DeleteFile(C_MsSqlInstaller.InstallPath + @"\" + fileName);
                }
                if (OnInstallationDone != null)
                {
                    EventArgInstallatioDone eventArg2 = new EventArgInstallatioDone( errorCode);
                    OnInstallationDone(this, eventArg2);
                }
            }
        }


        /// <summary>
        /// Synchronous wrapper over DownloadFile: returns only once _downloadIsBusy is false,
        /// keeping the UI responsive through DoEvents.
        /// </summary>
        void DownloadInstaller(string sourceUrl, string fileName)
        {

            //Download the file
            DownloadFile(sourceUrl, C_MsSqlInstaller.InstallPath + @"\" + fileName);
            while (DownloadIsBusy)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Removes one file, ignoring a missing file or any deletion error.
        /// </summary>
        private static void DeleteFile(string installPath)
        {
            try
            {
                if (File.Exists(installPath))
                {
                    File.Delete(installPath);
                }
            }
            catch { }
        }

        /// <summary>
        /// Relays WebClient progress unchanged, with the WebClient as sender.
        /// </summary>
        void Client_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            if (OnDownloadProgressChanged != null)
            {
                OnDownloadProgressChanged.Invoke(sender, e);

            }
        }



        /// <summary>
        /// Get the version from the sql server of this instance.
        /// 
        /// </summary>
        /// <param name="serverInstance"></param>
        /// <returns>
        /// Returns the version || null on error
        /// </returns>
        public static Version GetServerVersion(string serverInstance)
        {
            Version version = null;
            string connectionString = string.Format("Data Source={0};Integrated Security=True;",
                serverInstance);

            GetServerVersion(connectionString, out version);
            return version;
        }


        /// <summary>
        /// Returns true only when the connection opens, the query yields a value and that value
        /// parses as a Version; every failure is swallowed and reported as false with serverVersion
        /// null.
        /// </summary>
        public static bool GetServerVersion(string connectionString, out Version serverVersion)
        {
            bool result = false;
            serverVersion = null;
            try
            {
                connectionString = C_Data.ConnectionStringTimeOut(connectionString, C_DataModul.TestConnectionTimeout);


                SqlConnection con = new SqlConnection(connectionString);
                // Open is outside the try/finally, so Close runs only after a successful open; a
                // failed open goes straight to the outer catch.
                con.Open();
                try
                {

                    try
                    {

                        // SERVERPROPERTY('productversion') returns the engine version as text,
                        // such as 11.0.2100.60, which System.Version can parse.
                        SqlCommand c = new SqlCommand("SELECT SERVERPROPERTY('productversion')", con);
                        object scalar = c.ExecuteScalar();
                        if (scalar != null)
                        {
                            try
                            {
                                string version = scalar.ToString();

                                serverVersion = new Version(version);
                                result = true;
                            }
                            catch { }

                        }

                    }
                    catch { }




                }
                finally
                {
                    con.Close();
                }
            }
            catch { }


            return result;
        }



        /// <summary>
        /// List read by Check; replaced by RunWorkerCompleted after each scan and empty until the
        /// first one.
        /// </summary>
        List<Version> _installedServers = new List<Version>();

        /// <summary>
        /// Runs on the worker thread: applies the cultures from C_Data, then asks each instance
        /// from C_Data.GetLocalServerInstances for its version and collects those that answered.
        /// </summary>
        private void backgroundWorkerGetServers_DoWork(object sender, DoWorkEventArgs e)
        {
            List<Version> installedServers = new List<Version>();
            // Assigned before any work so e.Result is an empty list, not null, if the enumeration
            // fails; an empty list makes Check treat no server as installed.
            e.Result = installedServers;
            try
            {


                try
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = C_Data.Culture;
                    System.Threading.Thread.CurrentThread.CurrentUICulture = C_Data.CultureUI;
                }
                catch { }



                string[] servers = C_Data.GetLocalServerInstances();
                if (servers != null)
                {
                    foreach (string s in servers)
                    {
                        try
                        {
                            // Also updates the shared ServerVersionCurrent, which ends the scan
                            // holding the result of the last instance tried.
                            _serverVersionCurrent = GetServerVersion(s);
                            if (_serverVersionCurrent != null)
                            {
                                installedServers.Add(_serverVersionCurrent);
                            }
                        }
                        catch { }

                    }
                }
            }
            catch { }

        }

        private void backgroundWorkerGetServers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the thread that started the worker, so the list is swapped in while Check is
            // pumping messages.
            _installedServers = e.Result as List<Version>;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the worker's DoWork and RunWorkerCompleted handlers; both constructors call it, so
        /// Check can start the worker.
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundWorkerGetServers = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerGetServers.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerGetServers_DoWork);
            this.backgroundWorkerGetServers.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerGetServers_RunWorkerCompleted);
        }

    }
}
