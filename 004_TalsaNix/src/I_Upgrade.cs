/*
 * Upgrades the application's database schema on a background thread and reports progress and
 * outcome through events. DBVersionCheck must run first: it loads the stored version into
 * DBVersionCurrent and sets StepCount. DoUpgrade then raises OnStartUpgrade and starts the
 * BackgroundWorker. Its DoWork handler runs UpgradeSequence with a connection string and a culture
 * captured on the calling thread. For SQL Server, UpgradeSequence makes a backup, applies each
 * newer script in order, records the version after each one, and restores the backup if any step
 * fails. Progress flows through StepUpgrade to OnStepUpgrade, and the completion handler raises
 * OnStopUpgrade with an empty string on success or an error text.
 */
namespace TalsaNix
{
    using System;
    using System.Windows.Forms;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Data;
    using System.ComponentModel;
    using System.Globalization;
    using System.Threading;
    using FirebirdSql.Data.FirebirdClient;
    using System.Text.RegularExpressions;

    public partial class I_Upgrade : System.ComponentModel.Component
    {
        #region Constructors

        /// <summary>
        /// Both constructors wire the worker's handlers, so DoUpgrade works whichever constructor
        /// built the component.
        /// </summary>
        public I_Upgrade ()
        {
            InitializeComponent();
            InitializeBackgroundWorker();
        }

        /// <summary>
        /// Adding to the container lets the container dispose this component along with its other
        /// members.
        /// </summary>
        public I_Upgrade (IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///

            container.Add(this);
            InitializeComponent();
            InitializeBackgroundWorker();
        }
        #endregion

        #region Threads

        /// <summary>
        /// One worker per component, so only one upgrade can run at a time; DoUpgrade checks IsBusy
        /// against it.
        /// </summary>
        private BackgroundWorker upgradeBackWorker = new BackgroundWorker();

        /// <summary>
        /// Set up the BackgroundWorker object by 
        /// attaching event handlers. 
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            // Progress reporting must be enabled, or the ReportProgress call in StepUpgrade
            // throws. With cancellation off, an upgrade runs to the end once started.
            upgradeBackWorker.WorkerReportsProgress = true;
            upgradeBackWorker.WorkerSupportsCancellation = false;
            upgradeBackWorker.ProgressChanged += new ProgressChangedEventHandler(this.UpgradeBackWorker_ProgressChanged);
            upgradeBackWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.UpgradeBackWorker_RunWorkerCompleted);
            upgradeBackWorker.DoWork += new DoWorkEventHandler(this.UpgradeBackWorker_DoWork);
        }

        /// <summary>
        /// Upgrade metod - upgrade of Database.
        /// </summary>
        /// <param name="connectionString">Connection string to Database.</param>
        /// <returns>Empty string if success, otherwise Error string</returns>
        private string UpgradeSequence(string connectionString)
        {
            // Stays empty unless the SQL Server path records a failure; EndUpgrade and its
            // listeners treat an empty text as success.
            string resultString = "";

            DbConnection threadDBConnection = null;
            try
            {
                //Culture needed in thread
                Thread.CurrentThread.CurrentCulture = Program.CurrentCulture;
                // These override the cultures DoWork set from the argument, so messages and
                // version formatting follow Program.CurrentCulture.
                Thread.CurrentThread.CurrentUICulture = Program.CurrentCulture;

                //Create Connection
                switch (C_Data.DatabaseType)
                {
                    // The connection type follows C_Data.DatabaseType; it is created closed and
                    // opened just before the first command.
                    case C_DataModul.DatabaseTypeEnum.MsSqlServer:
                        threadDBConnection = new SqlConnection(connectionString);
                        break;
                    case C_DataModul.DatabaseTypeEnum.Firebird:
                        threadDBConnection = new FbConnection(connectionString);
                        break;
                    case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
                        break;
                    default:
                        break;
                }

                //Replacing words for end bach in sql statements
                string replaceWord = "\r\nGO";
                Regex replaceRegex = new Regex(replaceWord, RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);

                // The lock is released in the finally blocks of the database-specific branches
                // below.
                UpgradeLock();
                //Current db version                
                Version currentVersion = DBVersionCurrent;
                //Max Db version for client
                Version maxVersion = C_Database.VersionRequiredByClient;
                Version scriptVersion = new Version(0, 0, 0, 0);

                // This one command object is reused for the backup, the session settings, every
                // script and the restore, all on the same connection.
                DbCommand threadDBCommand = threadDBConnection.CreateCommand();
                //Backup
                string strCmd;
                // The timestamp in the name gives each run a distinct backup file; the SQL Server
                // branch replaces this name with its own.
                string strBackup = C_Data.DataPathUpgradeBackup + string.Format("MelreNo-v{0}-{1:yyyy-MM-dd_HH-mm-ss}.FBK", currentVersion.ToString(), DateTime.Now);
                
                if (threadDBConnection is FbConnection)
                {
                    try
                    {
                    }
                    finally
                    {
                        UpgradeUnLock();
                    }
                }

                if (threadDBConnection is SqlConnection)
                {
                    // The backup folder is created only when one is configured and missing;
                    // CreateDirectory also creates any missing parent folders.
                    if (!string.IsNullOrEmpty(C_Data.DataPathUpgradeBackup))
                    {
                        bool exists = System.IO.Directory.Exists(C_Data.DataPathUpgradeBackup);
                        if (!exists)
                        {
                            System.IO.Directory.CreateDirectory(C_Data.DataPathUpgradeBackup);
                        }
                    }

                    // The same name is used later by RESTORE, so restoring reads exactly the file
                    // this run wrote.
                    strBackup = string.Format("TalsaNix-v{0}-{1:yyyy-MM-dd_HH-mm-ss}.BAK", currentVersion.ToString(), DateTime.Now);
                    // Doubling ] lets the name sit inside [ ] brackets; for example, a]b becomes
                    // [a]]b]. A null name becomes empty.
                    string databaseName = (C_Data.DatabaseName ?? "").Replace("]", "]]");
                    //Backup
                    try
                    {
                        strCmd = "BACKUP DATABASE [" + databaseName + "] TO DISK = '" + strBackup + "'";
                        threadDBCommand.CommandText = strCmd;
                        threadDBCommand.CommandType = CommandType.Text;
                        if ((threadDBCommand.Connection.State == ConnectionState.Open) == false)
                        {
                            threadDBCommand.Connection.Open();
                        }
                        // 600 seconds gives the backup ten minutes instead of the provider's
                        // 30-second default.
                        threadDBCommand.CommandTimeout = 600;
                        threadDBCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // If the backup fails, the method returns its message at once, so no
                        // script runs against a database that has no backup.
                        return ex.Message;
                    }

                    try
                    {
                        // These session options are set once on this connection and stay in effect
                        // for every script executed after it.
                        strCmd = "SET QUOTED_IDENTIFIER ON SET ARITHABORT ON SET NUMERIC_ROUNDABORT OFF SET CONCAT_NULL_YIELDS_NULL ON SET ANSI_NULLS ON SET ANSI_PADDING ON SET ANSI_WARNINGS ON ";
                        threadDBCommand.CommandText = strCmd;
                        threadDBCommand.ExecuteNonQuery();
                        //For each script
                        for (int i = 0; i < (C_Database.databaseUpdateScripts.Length / 2); i++)
                        {
                            try
                            {
                                string scriptName = C_Database.databaseUpdateScripts[i, 0];
                                int ind = scriptName.IndexOf("_");
                                string scriptVersionString = scriptName.Substring(ind + 1);
                                //Actual script version
                                scriptVersion = new Version(scriptVersionString);
                                //Update database if needed
                                if (currentVersion < scriptVersion)
                                {
                                    //Upgrade sql command
                                    strCmd = C_Database.databaseUpdateScripts[i, 1];

                                    // Each match of replaceRegex becomes " ; " so the whole script
                                    // can be sent as a single command text.
                                    strCmd = replaceRegex.Replace(strCmd, " ; ");

                                    threadDBCommand.CommandText = strCmd;
                                    threadDBCommand.ExecuteNonQuery();

                                    //Record new new dbversion
                                    DBVersionSave(threadDBConnection, scriptVersion);

                                    // Progress advances only after the script has run and its
                                    // version has been written.
                                    StepUpgrade();
                                }
                            }
                            catch
                            {
                                // Rethrowing sends any script failure to the outer catch, which
                                // restores the backup.
                                throw;
                            }
                        }
                        // This repair runs once, after all scripts, and only when the upgrade
                        // started below 0.0.0.12.
                        if (currentVersion < new Version("0.0.0.12"))
                        {
                            C_Upgrade.RepairSubscriberUniqueEmail(threadDBConnection);
                        }

                        // The factory-settings import runs after every successful pass, including
                        // one where no script was newer.
                        C_DataModul.ImportFactorySettingsIfNeeded(threadDBConnection);

                        resultString = "";
                    }
                    catch (Exception ex)
                    {
                        // The message uses the starting version, the client's required version and
                        // the last parsed script version, followed by the exception text.
                        resultString = string.Format(TalsaNix.Properties.Resources.UpgradeDBError, currentVersion.ToString(), maxVersion.ToString(), scriptVersion.ToString());
                        resultString += "\r\n" + ex.Message;

                        //Restore
                        if ((threadDBCommand.Connection.State == ConnectionState.Open) == false)
                        {
                            // The failure may have left the connection closed, and the restore
                            // commands need it open.
                            threadDBCommand.Connection.Open();
                        }

                        try
                        {
                            // The session leaves the database before restoring it. SINGLE_USER
                            // WITH ROLLBACK IMMEDIATE rolls back and disconnects other sessions so
                            // RESTORE gets exclusive access, and MULTI_USER reopens the database
                            // afterwards.
                            strCmd = "use master";
                            threadDBCommand.CommandText = strCmd;
                            threadDBCommand.ExecuteNonQuery();

                            strCmd = "ALTER DATABASE [" + databaseName + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE";
                            threadDBCommand.CommandText = strCmd;
                            threadDBCommand.ExecuteNonQuery();

                            strCmd = "restore database [" + databaseName + "] from disk = '" + strBackup + "'";
                            threadDBCommand.CommandText = strCmd;
                            threadDBCommand.CommandTimeout = 600;
                            threadDBCommand.ExecuteNonQuery();

                            strCmd = "ALTER DATABASE [" + databaseName + "] SET MULTI_USER";
                            threadDBCommand.CommandText = strCmd;
                            threadDBCommand.ExecuteNonQuery();

                            threadDBCommand.Dispose();
                        }
                        catch (Exception exr)
                        {
                            // If the restore also fails, both errors are reported, and the text
                            // then names the backup file so the database can still be recovered
                            // from it.
                            resultString += "\r\n\r\n" + exr.Message;
                            resultString += "\r\n\r\n" + string.Format(TalsaNix.Properties.Resources.BackupFileLocation, strBackup);
                        }
                    }
                    finally
                    {
                        UpgradeUnLock();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                try
                {
                    // Runs on every exit path, including the early return after a failed backup;
                    // errors from closing are ignored.
                    if ((threadDBConnection != null) && (threadDBConnection.State == ConnectionState.Open))
                    {
                        threadDBConnection.Close();
                    }
                }
                catch
                {
                }
            }
            return resultString;
        }

        /// <summary>
        /// Check available update, fire start of upgrade event, start working thread for upgrade Database.
        /// </summary>
        /// <returns>True if success, otherwise False.</returns>
        public bool DoUpgrade()
        {
            // When an upgrade is already running, no second one starts; the method returns true
            // either way.
            if (this.upgradeBackWorker.IsBusy != true)
            {
                //Fire start
                StartUpgrade();

                //Run background worker process by run background thread
                C_DbUpgradeArg arg = new C_DbUpgradeArg(Program.DataModul.ConnectionString);
                // The argument carries the connection string plus the cultures of the thread
                // calling DoUpgrade.
                upgradeBackWorker.RunWorkerAsync(arg);
                return true;
            }
            else
                return true;
        }

        /// <summary>
        /// The culture fields are initialized as the object is constructed, so they hold the
        /// cultures of whichever thread creates it.
        /// </summary>
        public class C_DbUpgradeArg
        {
            private string _connectionString;
            private CultureInfo _culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            private CultureInfo _cultureUI = System.Threading.Thread.CurrentThread.CurrentUICulture;

            public C_DbUpgradeArg(string connectionString)
            {
                _connectionString = connectionString;
            }

            public CultureInfo Culture
            {
                get { return _culture; }
            }

            public CultureInfo CultureUI
            {
                get { return _cultureUI; }
            }

            public string ConnectionString
            {
                get { return _connectionString; }
            }
        }

        // Starts the Upgrade Database and reporting progress to 
        // Main thread by notifying.
        private void UpgradeBackWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //Fire step of upgrade
            if (OnStepUpgrade != null)
                OnStepUpgrade(e.ProgressPercentage);
        }

        // This event handler deals with the results of the
        // background operation in Main thread. 
        private void UpgradeBackWorker_RunWorkerCompleted(
            object sender, RunWorkerCompletedEventArgs e)
        {
            // An empty result is the default, so a run that produced no result text ends looking
            // like a success.
            string strResult = "";
            try
            {
                if (OnStepUpgrade != null)
                    OnStepUpgrade(100);

                if (e.Result != null) strResult = e.Result.ToString();

                if (e.Error != null)
                {
                    // When DoWork threw, the error is shown, and its message replaces any result
                    // text passed to EndUpgrade.
                    I_MessageBox.Show(e.Error.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    strResult = (e.Error.Message);
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            finally
            {
                //Fire end of upgrade
                EndUpgrade(strResult);
            }
        }

        // This event handler is where the time-consuming work is done.
        private void UpgradeBackWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // With any other argument type, no upgrade runs and Result stays null, so
                // completion passes an empty result.
                C_DbUpgradeArg arg = e.Argument as C_DbUpgradeArg;
                if (arg != null)
                {
                    Thread.CurrentThread.CurrentCulture = arg.Culture;
                    Thread.CurrentThread.CurrentUICulture = arg.CultureUI;

                    e.Result = UpgradeSequence(arg.ConnectionString);
                }
            }
            catch (Exception ex)
            {
                // Rethrowing makes the worker deliver the exception to the completion handler as
                // e.Error.
                e.Result = ex;
                throw;
            }
        }
        #endregion Threads

        #region DB version
        /// <summary>
        /// older means the database is below the client's required version, latter means it is
        /// above it, and unknown means the version could not be loaded.
        /// </summary>
        public enum dbVersionState : int { older, equal, latter, locked, unknown };

        /// <summary>
        /// Null until DBVersionLoad runs, and UpgradeSequence reads it, which is why DBVersionCheck
        /// must run before DoUpgrade.
        /// </summary>
        public Version _DBVersionCurrent;
        /// <summary>
        /// Current database version
        /// </summary>
        public Version DBVersionCurrent { get { return _DBVersionCurrent; } }
        /// <summary>
        /// Defaults to equal until DBVersionCheck stores a result.
        /// </summary>
        private dbVersionState _CheckedDBVersionState = dbVersionState.equal;

        public dbVersionState CheckedDBVersionState
        {
            get { return _CheckedDBVersionState; }
            set { _CheckedDBVersionState = value; }
        }

        /// <summary>
        /// Check database version.
        /// </summary>
        /// <returns>dbVersionState</returns>
        public dbVersionState DBVersionCheck()
        {
            // When loading fails, unknown is returned, and CheckedDBVersionState keeps its
            // previous value.
            dbVersionState dbStatus = dbVersionState.unknown;

            //Database not found
            if (DBVersionLoad() == false)
                return dbStatus;

            //Finally check
            if (DBVersionCurrent == C_Database.VersionRequiredByClient)
                dbStatus = dbVersionState.equal;
            else
                if (DBVersionCurrent < C_Database.VersionRequiredByClient)
                {
                    // The locked state is only possible when the database is older and
                    // UpgradeLockedCheck reports a lock.
                    if (UpgradeLockedCheck())
                        dbStatus = dbVersionState.locked;
                    else
                        dbStatus = dbVersionState.older;
                }
                else
                    dbStatus = dbVersionState.latter;

            CheckedDBVersionState = dbStatus;
            return dbStatus;
        }

        /// <summary>
        /// Load current version from database.
        /// </summary>
        /// <returns>True if Ok.</returns>
        private bool DBVersionLoad()
        {
            bool ret = false;
            if (Program.DataModul != null)
            {
                // MAX over the version column is read back as text and parsed into a Version.
                DbCommand dbCommand = C_DataModul.CreateDbCommand(@"SELECT  MAX(VerDB_VersionDB) VerDB_VersionDB  FROM Table_VersionDB", Program.DataModul.DbConnection);
                try
                {
                    try
                    {
                        if ((dbCommand.Connection.State == ConnectionState.Open) == false)
                        {
                            dbCommand.Connection.Open();
                        }
                    }
                    catch
                    {
                        // If the connection cannot be opened, the method returns false and leaves
                        // DBVersionCurrent and StepCount untouched.
                        return false;
                    }

                    // The "as string" cast yields null for DBNull, so an empty table or a table of
                    // null versions takes the seeding branch.
                    string actualVersion = dbCommand.ExecuteScalar() as string;
                    if (string.IsNullOrEmpty(actualVersion))
                    {
                        dbCommand.CommandText = @"SELECT  Count(*) Cnt  FROM Table_VersionDB";
                        dbCommand.CommandType = CommandType.Text;
                        // The "as int?" cast gives null when the count is not a boxed Int32, and
                        // that is treated like 0. With no row, one row is inserted; if rows exist
                        // with null versions, every row is updated.
                        int? cnt = dbCommand.ExecuteScalar() as int?;
                        // A database without a recorded version is assumed to be at the
                        // create-script version.
                        _DBVersionCurrent = C_Database.VersionOfCreateScript;
                        if ((cnt == 0 && cnt != null) || cnt == null)
                        {
                            dbCommand = C_DataModul.CreateDbCommand(@"INSERT INTO Table_VersionDB (VerDB_VersionDB) VALUES ('" + C_Database.VersionOfCreateScript + @"')", Program.DataModul.DbConnection);
                            if ((dbCommand.Connection.State == ConnectionState.Open) == false)
                            {
                                dbCommand.Connection.Open();
                            }
                            dbCommand.ExecuteNonQuery();
                        }
                        else
                        {
                            dbCommand = C_DataModul.CreateDbCommand(@"UPDATE Table_VersionDB SET VerDB_VersionDB = '" + C_Database.VersionOfCreateScript + @"'", Program.DataModul.DbConnection);
                            if ((dbCommand.Connection.State == ConnectionState.Open) == false)
                            {
                                dbCommand.Connection.Open();
                            }
                            dbCommand.ExecuteNonQuery();
                        }
                    }
                    else
                        _DBVersionCurrent = new Version(actualVersion);

                    ret = true;
                }
                catch (Exception e)
                {
                    // On any other error the version is assumed current, so StepCount becomes 0.
                    // Because the method still returns false, DBVersionCheck reports unknown.
                    C_Exception.ShowException(e);
                    //Database not exists - supose actual version
                    _DBVersionCurrent = C_Database.VersionRequiredByClient;
                }
                finally
                {
                    dbCommand.Dispose();
                }
                StepCount = C_Database.VersionRequiredByClient.MinorRevision - _DBVersionCurrent.MinorRevision;
            }
            return ret;
        }

        /// <summary>
        /// Save acutal version in database
        /// </summary>
        /// <param name="threadDBConnection">DB connection</param>
        /// <param name="ver">Version</param>
        /// <returns>True if OK</returns>
        private static bool DBVersionSave(DbConnection threadDBConnection, Version ver)
        {
            // The UPDATE has no WHERE clause, so every row gets the new database version and the
            // client's ProductVersion. On failure the error is shown and the method returns false.
            bool ret = true;
            try
            {
                DbCommand dbCommand = threadDBConnection.CreateCommand();
                dbCommand.CommandText = @"UPDATE Table_VersionDB SET  VerDB_VersionClient = '" + Application.ProductVersion.ToString() + "', VerDB_VersionDB = '" + ver.ToString() + "'";
                dbCommand.CommandType = CommandType.Text;
                if (dbCommand.Connection.State == ConnectionState.Closed)
                {
                    dbCommand.Connection.Open();
                }
                dbCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                ret = false;
                C_Exception.ShowException(e);
            }
            return ret;
        }
        #endregion DB version

        #region Upgrade lock
        private bool UpgradeLockedCheck()
        {
            return false;
        }

        private void UpgradeLock()
        {
        }

        private void UpgradeUnLock()
        {
        }
        #endregion Upgrade lock

        #region Events
        public delegate void OnStartUpgradeHandler();
        /// <summary>
        /// Event for started Upgrade.
        /// </summary>
        public event OnStartUpgradeHandler OnStartUpgrade;
        protected void StartUpgrade()
        {
            // Resetting the counter makes each run's percentages start from zero.
            stepCurrentNo = 0;
            //Fire started Upgrade
            if (OnStartUpgrade != null)
                OnStartUpgrade();
        }

        public delegate void OnStopUpgradeHandler (string updateResult);
        /// <summary>
        /// Event for stoped Upgrade.
        /// </summary>
        public event OnStopUpgradeHandler OnStopUpgrade;
        protected void EndUpgrade(string updateResult)
        {
            //Fire ended Upgrade
            if (!string.IsNullOrEmpty(updateResult)) C_Log.AddToLocalLogFile(updateResult);
            if (OnStopUpgrade != null)
                OnStopUpgrade(updateResult);
        }

        public delegate void OnStepUpgradeHandler(int progressPercentage);
        /// <summary>
        /// Event for step of Upgrade.
        /// </summary>
        public event OnStepUpgradeHandler OnStepUpgrade;
        protected void StepUpgrade()
        {
            // A StepCount of zero becomes 100, which keeps the division below valid and makes each
            // step count as 1%.
            if (StepCount == 0) StepCount = 100;

            //Fire step Upgrade
            // Pass the progress to BackgroundWorker.
            stepCurrentNo++;
            // With StepCount 3, the steps report 33, 66 and 100; Math.Min caps the value if more
            // scripts run than were counted.
            int progressPercentage = Math.Min(100, (stepCurrentNo * 100) / StepCount);

            // ReportProgress raises ProgressChanged on the context of the thread that started the
            // worker, which then raises OnStepUpgrade.
            upgradeBackWorker.ReportProgress(progressPercentage);
        }

        /// <summary>
        /// Shared by StartUpgrade, which resets it, and StepUpgrade, which increments it.
        /// </summary>
        int stepCurrentNo = 0;
        int _StepCount = 0;

        /// <summary>
        /// Pocet kroku - predpokladany, aktualni se nastavi podle zjisteni potrebnych aktualizaci
        /// </summary>
        public int StepCount
        {
            get { return _StepCount; }
            set { _StepCount = value; }
        }
        #endregion Events
    }

    #region UpgradeExceptions
    /// <summary>
    /// Carries a message and an optional inner exception through to the base Exception
    /// constructors.
    /// </summary>
    public class UpgradeException : Exception
    {
        public UpgradeException()
        {
        }

        public UpgradeException(string message) : base(message)
        {
        }

        public UpgradeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
    #endregion UpgradeExceptions
}
