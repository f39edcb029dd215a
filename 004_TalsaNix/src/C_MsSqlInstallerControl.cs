/*
 * A progress-bar control that configures the one static C_MsSqlInstaller shared by all instances
 * of the control, relays its events and answers its install request. Init clears and refills the
 * installer's Conditions with two rules and subscribes this control's handlers; the Disposed
 * handler removes them again. CheckMsSqlServer runs the installer's Check, which may raise
 * OnInstall; the handler then raises OnInstallationNeeded and, unless cancelled meanwhile, calls
 * Install with the rule's URL and command line. Download progress arrives through SetProgressBar,
 * which moves to the UI thread when needed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net;

namespace TalsaNix
{
    public partial class C_MsSqlInstallerControl : UserControl
    {
        /// <summary>
        /// Static, so every control on every form shares one installer, its Conditions and its
        /// event subscribers.
        /// </summary>
        static C_MsSqlInstaller _msSqlInstaller = new C_MsSqlInstaller();


        /// <summary>
        /// Passed to Install, which deletes the downloaded installer in its finally block when
        /// true.
        /// </summary>
        bool _deleteInstallationFiles = true;


        public C_MsSqlInstallerControl()
        {
            InitializeComponent();
            Init();
        }


        public event EventHandler OnInstallationNeeded;
        public event EventHandler OnDownloadStart;
        public event AsyncCompletedEventHandler OnDownloadCompleted;
        public event C_MsSqlInstaller.EventHandlerInstallationDone OnInstallationDone;

        public void CheckMsSqlServer(bool checkDatabaseConnection)
        {

            _msSqlInstaller.Check(checkDatabaseConnection);
        }

        void Init()
        {
            try
            {
                // Clearing first lets a second control repeat this setup on the shared installer
                // without the duplicate-key exception SortedList throws on Add.
                _msSqlInstaller.Conditions.Clear();

                //The OS version needs sql expr
                C_MsSqlInstaller.C_InstallerItem condition1 = new C_MsSqlInstaller.C_InstallerItem(new Version("5.1"));
                // Any server at or above this version satisfies the rule, since AllowAnyHigher is
                // set below; Check compares against the value of the pair.
                condition1.ItemVersionsAllowed.Add(
                    new Version("10.00.1600.22"), new Version("10.00.1600.22"));
                condition1.AllowAnyHigher = true;

                condition1.Install32Url = "https://download.microsoft.com/download/0/4/B/04BE03CD-EAF3-4797-9D8D-2E08E316C998/SQLEXPR32_x86_ENU.exe";
                condition1.Install64Url = "https://download.microsoft.com/download/0/4/B/04BE03CD-EAF3-4797-9D8D-2E08E316C998/SQLEXPR_x64_ENU.exe";
                condition1.CommandLineParameters = C_MsSqlInstaller.MsSqlInstallCommandLine2008;

                // Keyed by the OS threshold 5.1, so it sits below the 6.1.7601 rule and is chosen
                // only for OS versions from 5.1 up to below 6.1.7601.
                _msSqlInstaller.Conditions.Add(condition1.OsVersionFrom, condition1);


                //The OS version needs sql expr 2012
                C_MsSqlInstaller.C_InstallerItem condition2 =
                    new C_MsSqlInstaller.C_InstallerItem(new Version("6.1.7601"));
                condition2.ItemVersionsAllowed.Add(
                    new Version("11.0.0.0"), new Version("11.0.0.0"));
                condition2.AllowAnyHigher = true;
                condition2.Install32Url = "https://download.microsoft.com/download/8/D/D/8DD7BDBA-CEF7-4D8E-8C16-D9F69527F909/ENU/x86/SQLEXPR_x86_ENU.exe";
                condition2.Install64Url = "https://download.microsoft.com/download/8/D/D/8DD7BDBA-CEF7-4D8E-8C16-D9F69527F909/ENU/x64/SQLEXPR_x64_ENU.exe";
                condition2.CommandLineParameters = C_MsSqlInstaller.MsSqlInstallCommandLine2012;

                // The higher threshold places this rule last in the SortedList, so Check tries it
                // first.
                _msSqlInstaller.Conditions.Add(condition2.OsVersionFrom, condition2);

                // Each control instance adds its own handlers to the shared installer, so with two
                // live controls every event reaches both.
                _msSqlInstaller.OnInstall += new EventHandler(_msSqlInstaller_OnInstall);
                _msSqlInstaller.OnDownloadProgressChanged += 
                    new DownloadProgressChangedEventHandler(_msSqlInstaller_OnDownloadProgressChanged);

                _msSqlInstaller.OnDownloadStart += new EventHandler(_msSqlInstaller_OnDownloadStart);


                _msSqlInstaller.OnDownloadCompleted += new AsyncCompletedEventHandler(_msSqlInstaller_OnDownloadCompleted);
                _msSqlInstaller.OnInstallationDone += new C_MsSqlInstaller.EventHandlerInstallationDone(_msSqlInstaller_OnInstallationDone);

                this.Disposed += new EventHandler(C_MsSqlInstallerControl_Disposed);

            }
            catch (Exception ex) { C_Exception.ShowException(ex); }
        }

        /// <summary>
        /// Removing with new delegates works because delegate equality compares target and method;
        /// without this the static installer would keep disposed controls referenced and call into
        /// them.
        /// </summary>
        private void C_MsSqlInstallerControl_Disposed(object sender, EventArgs e)
        {
            _msSqlInstaller.OnInstall -= new EventHandler(_msSqlInstaller_OnInstall);
            _msSqlInstaller.OnDownloadProgressChanged -=
                new DownloadProgressChangedEventHandler(_msSqlInstaller_OnDownloadProgressChanged);
            _msSqlInstaller.OnDownloadStart -= new EventHandler(_msSqlInstaller_OnDownloadStart);
            _msSqlInstaller.OnDownloadCompleted -= new AsyncCompletedEventHandler(_msSqlInstaller_OnDownloadCompleted);
            _msSqlInstaller.OnInstallationDone -= new C_MsSqlInstaller.EventHandlerInstallationDone(_msSqlInstaller_OnInstallationDone);
        }


        [Browsable(true)]
        public bool DeleteInstallationFiles { get { return _deleteInstallationFiles; } set { _deleteInstallationFiles = value; } }

    




        /// <summary>
        /// Read-only view of the static path shared with C_MsSqlInstaller.
        /// </summary>
        public string InstallPath { get { return C_MsSqlInstaller.InstallPath; } }


        public static C_MsSqlInstaller MsSqlInstaller
        {
            get { return _msSqlInstaller; }
            set
            {
                _msSqlInstaller = value;
            }
        }




        void _msSqlInstaller_OnDownloadStart(object sender, EventArgs e)
        {
            // Reshows the bar, which SetProgressBar hides once progress reaches 100.
            progressBar.Visible = true;
            if (OnDownloadStart != null)
            {
                OnDownloadStart.Invoke(sender, e);
            }

        }

        void _msSqlInstaller_OnInstallationDone(Object sender, C_MsSqlInstaller.EventArgInstallatioDone e)
        {
            if (OnInstallationDone != null)
            {
                OnInstallationDone.Invoke(sender, e);
            }
        }

        void _msSqlInstaller_OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Only errors of a download that was not cancelled are shown, so Cancel does not
            // produce an error message.
            if (!e.Cancelled && e.Error != null)
            {
                C_Exception.ShowException(e.Error);
            }
            if (OnDownloadCompleted !=  null)
            {
                OnDownloadCompleted.Invoke(sender, e);
            }


        }


        private delegate void SetProgressBarCallback(int percentage, long bytesReceived, long totalBytesToReceive);
        long _totalBytes;


        private void SetProgressBar(int percentage, long bytesReceived, long totalBytesToReceive)
        {

            try
            {
                // Re-enters this method on the control's thread with the same arguments when
                // called from another thread.
                if (progressBar.InvokeRequired)
                {
                    SetProgressBarCallback c = new SetProgressBarCallback(SetProgressBar);
                    this.Invoke(c, new object[] { percentage, bytesReceived, totalBytesToReceive });
                }
                else
                {
                    // Keeps the last total reported; a percentage of 100 hides the bar until the
                    // next OnDownloadStart shows it.
                    _totalBytes = totalBytesToReceive;
                    progressBar.Value = percentage;
                    if (percentage >= 100)
                    {
                        progressBar.Visible = false;
                    }
                    try
                    {

                        // The DowloadProgress resource receives bytesReceived and
                        // totalBytesToReceive as its two format arguments; a formatting error
                        // leaves the label unchanged.
                        labelDetail.Text = string.Format(Properties.Resources.DowloadProgress, bytesReceived, totalBytesToReceive);

                    }
                    catch { }

                }

            }
            catch { }

        }

        void _msSqlInstaller_OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            SetProgressBar(e.ProgressPercentage, e.BytesReceived, e.TotalBytesToReceive);
        }


        void _msSqlInstaller_OnInstall(object sender, EventArgs e)
        {

            // Check passes the chosen C_InstallerItem as the event argument; other argument types
            // are ignored.
            C_MsSqlInstaller.C_InstallerItem item = e as C_MsSqlInstaller.C_InstallerItem;
            if (item != null)
            {
                if (OnInstallationNeeded != null)
                {
                    // Subscribers are told first and may call Cancel, which Canceled reflects
                    // before the install below starts.
                    OnInstallationNeeded.Invoke(sender, item);
                }


                if (!_msSqlInstaller.Canceled)
                {
                    // Install blocks until download and setup finish, so the installer's OnInstall
                    // call returns only afterwards.
                    _msSqlInstaller.Install(item.InstallUrl(), item.CommandLineParameters, _deleteInstallationFiles);

                }


            }

        }

        /// <summary>
        /// cancel all operations
        /// </summary>
        public void Cancel()
        {
            // After asking the installer to cancel, waits with DoEvents until the download's
            // completion handler has cleared DownloadIsBusy.
            _msSqlInstaller.Cancel();

            while (_msSqlInstaller.DownloadIsBusy)
            {
                Application.DoEvents();
            }
        }




    }
}
