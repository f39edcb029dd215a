/*
 * Locates, builds, stores and tests the SQL Server connection string and the local data folders,
 * and opens or creates the program's database at start-up. CheckDatabase is the entry point: local
 * editions go through CreateLocalConnection, and the other editions go through a login dialog.
 * Both paths meet in the ConnectionString property. That property combines a cached or stored
 * string with a password kept apart, encrypted, in the user settings. Most settings are static
 * fields shared by every caller, so the order of calls matters: ApplicationType and DatabaseName
 * should be set before the first connection string is built, because the default string is cached
 * on first use. Nearly every step swallows its own exceptions, so failures show up as false
 * results, null strings or the ConnectionError field rather than as thrown errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel ;
using System.IO;
using System.Data.SqlClient ;
using System.Data;
using System.Data.Common;
using System.Diagnostics ;
using System.Globalization;
using System.Linq;
using System.Windows.Forms ;
using System.Threading;

namespace TalsaNix
{
    public partial class C_Data
    {


        #region Variables

        /// <summary>
        /// Editions of the program; the ApplicationType setter maps them to local or remote server
        /// use, and several switches below group them the same way.
        /// </summary>
        public enum ApplicationTypeEnum { Trial, Free, Professional, ProfessionalWeb, Enterprise, EnterpriseWeb, NGO };
        /// <summary>
        /// Steps recorded in the server history by AddServerHistory; the number of members here
        /// also caps how many history entries are kept.
        /// </summary>
        public enum TConnectionState {
            NoConnection,
            ConnectionOk,
            ServerRequired,
            ServerInstallNeeded,
            DownloadCancelled,
            ServerDownloaded,
            ServerInstallStart,
            ServerInstallResult,
            ServerInstallCancelled
        }
        /// <summary>
        /// Expected server version text, written only through the ServerVersion setter; it is
        /// passed to TestConnection while auto-detecting.
        /// </summary>
        static string _serverVersion = null;

        static string _databaseName = "EvraLiaEmaDB";
        static string _databaseNameTemplate = "DbNes_Template.MDF";
        static string _databaseFileName = "DbEma.MDF";
        /// <summary>
        /// Shared data folder: the machine-wide application data folder, then the company name,
        /// then the product name; DatabasePath, the log file and the upgrade backup folder all hang
        /// off it.
        /// </summary>
        static string _dataPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\" + Application.CompanyName + "\\" + Application.ProductName;
        static string _dataPathEma = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\" + Application.CompanyName + "\\TalsaNix";
        /// <summary>
        /// Folder next to the executable that holds the template database copied by
        /// CreateLocalConnection for the compact database type.
        /// </summary>
        static string _dataPathTemp = Application.StartupPath + "\\AppData";
        /// <summary>
        /// Built from the initial _dataPath only; changing DataPath later does not move the log
        /// file.
        /// </summary>
        static string _localLogFile = _dataPath + "\\LogFile.txt";
        static ApplicationTypeEnum _applicationType = ApplicationTypeEnum.Professional;
        static bool _autodetectServer = true;
        /// <summary>
        /// Set by the ApplicationType setter: true for the Trial, Free and Professional editions,
        /// false for Enterprise, EnterpriseWeb and NGO.
        /// </summary>
        static bool _localServer = true;
        /// <summary>
        /// Allows one round of instance auto-discovery in CreateDefaultConnectionString, which
        /// clears it; CreateLocalConnection sets it back to true or false depending on its outcome.
        /// </summary>
        static bool _autoDetectConnectionString = true;
        static string _connectionUserName = null;

        static string _connectionPassword = null;
        static string _loginUserName = null;
        static string _loginPassword = null;
        static bool _rememberPassword = false;
        static bool _windowsStartUp = false;
        static bool _firstTime = true;
        /// <summary>
        /// Computed once when the type is initialised; that call also writes the new install time
        /// to the user settings as a side effect.
        /// </summary>
        static bool _isNewInstallation = CheckNewInstallation(Application.ExecutablePath);
        static string _UpgradeBackupFolder = "\\BackupUpgrade\\";
        static bool _logedIn = true;
        static Exception _connectionError = null;
        static string _msSqlInstallPath = null;

        /// <summary>
        /// Cache for the plain default connection string, filled by GetDefaultConnectionString when
        /// it is called without a database name.
        /// </summary>
        static String _defaultConnectionStringCached = null;
        /// <summary>
        /// Last connection string given to the ConnectionString setter, without its password; when
        /// set, it takes precedence over the stored setting.
        /// </summary>
        static String _connectionStringCached = null;

        /// <summary>
        /// Instance names from the latest GetLocalServerInstances call made by this class, with the
        /// bare host name last.
        /// </summary>
        static String[] _serverInstances = null;
       
        #endregion

        #region Properties




        /// <summary>
        /// DateTime.MinValue means the internet time has not been fetched yet.
        /// </summary>
        static DateTime _internetTime = DateTime.MinValue;
      

        static DateTime _internetLocalStartTime = DateTime.MinValue;
        /// <summary>
        /// Difference between the local clock and internet time, and that difference rounded to
        /// whole hours; both stay at TimeSpan.MinValue until GetInternetTime succeeds.
        /// </summary>
        static TimeSpan _internetDeltaTime = TimeSpan.MinValue;
        static TimeSpan _timeMoveHours = TimeSpan.MinValue;
        /// <summary>
        /// Local time of the last internet time fetch; InternetTime fetches again once the local
        /// date differs from it.
        /// </summary>
        static DateTime _lastInternetTime = DateTime.Now;
        public static CultureInfo Culture
        {
            get
            {
                return _culture;
            }
            set
            {
                _culture = value;
            }
        }

        public static CultureInfo CultureUI
        {
            get
            {
                return _cultureUI;
            }
            set
            {
                _cultureUI = value;
            }
        }
        /// <summary>
        /// Captured from the thread that first touches this type; the Culture setters replace them
        /// without changing any thread's culture.
        /// </summary>
        static CultureInfo _culture = Thread.CurrentThread.CurrentCulture;
        static CultureInfo _cultureUI = Thread.CurrentThread.CurrentUICulture;
        /// <summary>
        /// Gets the Internet time. If the internet is not connectetd, returns the local time.
        /// </summary>
        public static DateTime InternetTime
        {
            // Takes the date from the internet time and the time of day from the local clock. For
            // example, an internet date of the 5th and a local time of 23:10 give the 5th at
            // 23:10. If no internet time has ever been obtained, _internetTime is MinValue, so the
            // result falls on the first day of year 1.
            get
            {
                DateTime localTime = DateTime.Now;
                try
                {
                    try
                    {
                        // Fetches once at first use and again after the local date changes, so
                        // most reads cost no network call.
                        if (_internetTime == DateTime.MinValue || _lastInternetTime.Date != DateTime.Now.Date)
                        {
                            GetInternetTime();
                            _lastInternetTime = DateTime.Now;
                        }
                    }
                    catch (Exception)
                    {

                    }
                    // Any error while combining the values leaves localTime as the plain local
                    // time.
                    localTime = new DateTime(_internetTime.Year, _internetTime.Month, _internetTime.Day, localTime.Hour, localTime.Minute, localTime.Second, localTime.Millisecond);
                }
                catch (Exception) { }
                return localTime;
            }
        }

        /// <summary>
        /// Fetches the internet date and time, then works out the local offset from it, rounded to
        /// whole hours; on any error the fields keep their previous values.
        /// </summary>
        public static void GetInternetTime()
        {
            try
            {
                _internetTime = C_InternetTime.GetInternetDateTime(false);
                // Any result before the year 1900 is treated as a failed lookup and replaced by
                // the local time, which makes the delta zero.
                if (_internetTime <= new DateTime(1900, 1, 1))
                {
                    _internetTime = DateTime.Now;
                }
                _internetLocalStartTime = DateTime.Now;
                _internetDeltaTime = _internetLocalStartTime - _internetTime;
                // Rounds the offset to the nearest hour using only its minutes part. A delta of
                // 2h40m gives 3 hours; 2h20m gives 2 hours.
                if (_internetDeltaTime.Minutes < 30)
                {
                    _timeMoveHours = new TimeSpan(_internetDeltaTime.Hours, 0, 0);
                }
                else
                {
                    _timeMoveHours = new TimeSpan(_internetDeltaTime.Hours + 1, 0, 0);
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Derives the database engine from the extension of DatabaseName alone: no extension or
        /// .mdf means SQL Server, and any other extension means SQL Server Compact.
        /// </summary>
        public static C_DataModul.DatabaseTypeEnum DatabaseType
        {
            get
            {
                // Path.GetExtension returns an empty string for a name without a dot, which
                // selects the SQL Server branch.
                string dbExtension = Path.GetExtension(_databaseName).ToLower();
                if (string.IsNullOrEmpty(dbExtension) || dbExtension == ".mdf")
                {
                    return C_DataModul.DatabaseTypeEnum.MsSqlServer;
                }
                else
                {
                    return C_DataModul.DatabaseTypeEnum.MsSqlCompact;
                }
            }
        }


        /// <summary>
        /// Setting the edition also decides whether a local server is expected; Trial and Free have
        /// no case below and keep the default of true set just before the switch.
        /// </summary>
        public static ApplicationTypeEnum ApplicationType
        {
            get
            {
                return _applicationType;
            }
            set
            {


                _applicationType = value;
                _localServer = true;
                switch (value)
                {
                    case ApplicationTypeEnum.Professional:
                    case ApplicationTypeEnum.ProfessionalWeb:

                        _localServer = true;
                        break;
                    case ApplicationTypeEnum.Enterprise:
                    case ApplicationTypeEnum.EnterpriseWeb:
                    case ApplicationTypeEnum.NGO:
                        _localServer = false;
                        break;
                }
            }
        }


        /// <summary>
        /// Null until GetLocalServerInstances has been called by CreateDefaultConnectionString or
        /// CreateLocalConnection.
        /// </summary>
        public static String[] ServerInstances
        {
            get
            {
                return _serverInstances;
            }
        }

        public static Exception ConnectionError
        {
            get
            {
                return _connectionError;
            }
            set
            {
                _connectionError = value;
            }
        }

        public static string LoginUserName
        {
            get
            {
                return _loginUserName; 
            }
            set
            {
                _loginUserName = value;
            }
        }

     
        /// <summary>
        /// Write-only; the value is read back through ServerVersionCurrent or used as the expected
        /// version during auto-detection.
        /// </summary>
        public static string ServerVersion
        {
            set {
                _serverVersion = value;
            }
        }
     
        /// <summary>
        /// Parses the stored version text; a null or unparsable value makes the Version constructor
        /// throw, and the result is then 0.0.0.0.
        /// </summary>
        public static Version ServerVersionCurrent
        {
            get
            {
                Version ver = new Version("0.0.0.0");
                try {
                    ver = new Version(_serverVersion);
                } catch { }

                return ver;
            }
        }


        public static string LoginPassword
        {
            get
            {
                return _loginPassword;
            }
            set
            {
                _loginPassword = value;
            }
        }
        public static string DatabaseFileName
        {
            get
            {
                return _databaseFileName;
            }
            set
            {
                _databaseFileName = value;
            }
        }
        /// <summary>
        /// Follows the DataPath property, so it moves when DataPath is reassigned.
        /// </summary>
        public static string DefaultBackupPath
        {
            get { return DataPath + "\\Backup"; }
        }



        public static bool LogedIn
        {
            get
            {
                return _logedIn;
            }
            set
            {
                _logedIn = value;
            }
        }


        public static bool WindowsStartUp
        {
            get
            {
                return _windowsStartUp;
            }
            set
            {
                _windowsStartUp = value;
            }
        }
        public static bool FirstTime
        {
            get
            {
                return _firstTime;
            }
            set
            {
                _firstTime = value;
            }
        }
        public static bool IsNewInstallation
        {
            get
            {
                return _isNewInstallation;
            }
            set
            {
                _isNewInstallation = value;
            }
        }
        public static string ConnectionUserName
        {
            get
            {
                return _connectionUserName;
            }
            set
            {
                _connectionUserName = value;
            }
        }
        public static string ConnectionPassword
        {
            get
            {
                return _connectionPassword;
            }
            set
            {
                _connectionPassword = value;
            }
        }

        public static bool RememberPassword
        {
            get
            {
                return _rememberPassword;
            }
            set
            {
                _rememberPassword = value;
            }
        }

        public static string DataPathTemp
        {
            get
            {
                return _dataPathTemp;
            }
            set
            {
                _dataPathTemp = value;
            }
        }

        public static string DataPath
        {
            get
            {
                return _dataPath;
            }
            set
            {
                _dataPath = value;
            }
        }



        public static string DataPathEma
        {
            get
            {
                return _dataPathEma;
            }
            set
            {
                _dataPathEma = value;
            }
        }

        /// <summary>
        /// Keeps a short comma-separated log of connection steps in the user settings, with the
        /// oldest entry dropped once the log is longer than the number of TConnectionState members.
        /// An optional code is appended as State=code.
        /// </summary>
        public static void AddServerHistory(TConnectionState connectionState, String errorCode = null)
        {
            try
            {
                // An empty stored value splits into one empty element; the Trim below removes the
                // leading comma it leaves after joining. For example, "" plus NoConnection joins
                // to ",NoConnection" and is saved as "NoConnection".
                String serverHistory = C_Functions.GetUserValueString("ServerHistory", "");
                string[] servHist = serverHistory.Split(',');
                List<String> servHistList = new List<string>();
                servHistList.AddRange(servHist);
                
                if (errorCode != null)
                {
                    servHistList.Add(String.Format("{0}={1}", connectionState.ToString(), errorCode.ToString()));
                }
                else
                {
                    servHistList.Add(connectionState.ToString());
                }

                // Only one entry is removed per call, so the cap holds as long as each call adds a
                // single entry. With nine members and nine stored entries, a tenth entry pushes
                // out the first.
                int numbStates = Enum.GetNames(typeof(C_Data.TConnectionState)).Length;
                if (servHistList.Count> numbStates)
                {
                    servHistList.RemoveAt(0);
                }
                serverHistory=String.Join(",",servHistList.ToArray()).Trim(new Char[] { ',' });
                C_Functions.SetUserValue("ServerHistory", serverHistory);
            }
            catch { }
        }
        /// <summary>
        /// Returns the backup folder under the data path only for editions that use a local server;
        /// Enterprise, EnterpriseWeb and NGO get an empty string.
        /// </summary>
        public static string DataPathUpgradeBackup
        {
            get
            {
                
                if (ApplicationType == ApplicationTypeEnum.Trial || ApplicationType == ApplicationTypeEnum.Free || ApplicationType == ApplicationTypeEnum.Professional || ApplicationType == ApplicationTypeEnum.ProfessionalWeb)
                {
                    return _dataPath + _UpgradeBackupFolder;
                }
                else
                {
                    return "";
                }
            }
        }
        public static string DatabaseName
        {
            get
            {
                return _databaseName;
            }
            set
            {


                _databaseName = value;
            }
        }

        public static string LocalLogFile
        {
            get
            {
                return _localLogFile;
            }
            set
            {
                _localLogFile = value;
            }
        }

        /// <summary>
        /// Uses the _dataPath field, so a DataPath assignment changes it as well.
        /// </summary>
        public static string DatabasePath
        {
            get
            {
                return _dataPath + "\\" + _databaseName;
            }
        }

        public static bool AutodetectServer
        {
            get
            {
                return _autodetectServer;
            }
            set
            {
                _autodetectServer = value;
            }
        }
        
        /// <summary>
        /// Getter builds the working connection string. For SQL Server it starts from the cached
        /// string, or else from the stored one, forces UserInstance off and records the user ID. It
        /// then adds the decrypted stored password when a user ID is present. Errors in either part
        /// are swallowed, and the string built so far is returned.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                string connectionString = null;
                try
                {
                    // Computed for every database type; for the compact type it is returned
                    // unchanged, apart from the password step below.
                    connectionString = GetDefaultConnectionString(DatabaseType);

                    if (DatabaseType == C_DataModul.DatabaseTypeEnum.MsSqlServer)
                    {
                        // A string passed to the setter during this run wins over the one saved in
                        // the settings.
                        if (!String.IsNullOrEmpty(_connectionStringCached))
                        {
                            connectionString = _connectionStringCached;
                        }
                        else
                        {
                            connectionString = LoadConnectionString(connectionString);
                        }

                        // Always set "user instance = false" for express SQL server use in this application version
                        SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(connectionString);
                        csb.UserInstance = false;
                        connectionString = csb.ConnectionString;

                        // Take default user name to the memory
                        _connectionUserName = csb.UserID;
                    }
                }
                catch (Exception) { }

                //Password
                try
                {
                    // Decrypts the password saved by the setter; a missing or undecryptable value
                    // throws and skips the rest of this block, leaving the string without a
                    // password.
                    _connectionPassword = SoldeDex.C_AesEncryption.Decrypt(C_Functions.GetUserValueString("ConnectionPassword", null));

                    if (!string.IsNullOrEmpty(_connectionPassword))
                    {
                        SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(connectionString);
                        // A SQL login needs the password inside the string, and
                        // PersistSecurityInfo keeps it in the ConnectionString text of connections
                        // opened with it.
                        if (!string.IsNullOrEmpty(_connectionUserName))
                        {
                            csb.PersistSecurityInfo = true;
                            csb.Password = _connectionPassword;
                        }
                        else
                        {
                            // Without a user ID the local editions use Windows authentication, so
                            // any password key is dropped; the remote editions keep the string as
                            // it is.
                            switch (_applicationType)
                            {
                                case ApplicationTypeEnum.Trial:
                                case ApplicationTypeEnum.Free:
                                case ApplicationTypeEnum.Professional:
                                case ApplicationTypeEnum.ProfessionalWeb:
                                    csb.Remove("password");
                                    break;
                            }
                        }
                        connectionString = csb.ConnectionString;
                    }
                }
                catch (Exception) { }

                return connectionString;
            }
            // Setter splits the string: the text without the password goes to the cache and to the
            // ConnectionString setting, and the password goes encrypted to ConnectionPassword. If
            // the value cannot be parsed, the error is shown, the value is stored as given, and a
            // null password is passed to the encryption.
            set
            {
                string password = null;
                try
                {
                    SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(value);
                    password = csb.Password;
                    _connectionUserName = csb.UserID;
                    _connectionPassword = csb.Password;
                    // The password is removed so that it is never saved in plain text with the
                    // connection string.
                    csb.Remove("Password");
                    value = csb.ConnectionString;
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
                // Overrides the stored string for the rest of this run, since the getter reads the
                // cache first.
                _connectionStringCached = value;
                C_Functions.SetUserValue("ConnectionString", value);
                C_Functions.SetUserValue("ConnectionPassword", SoldeDex.C_AesEncryption.Encrypt(password));
            }
        }


        /// <summary>
        /// Tries the given string, with one round of instance discovery, then the default SQL
        /// Server string. A working result is stored through the ConnectionString setter; the
        /// return value is the last string tried, whether or not it worked.
        /// </summary>
        public static string AutoDetectConnectionString(string connectionString)
        {
            bool connectionOk = false;
            // Create default connevtion string
            connectionString = CreateDefaultConnectionString(connectionString, out connectionOk);
            // The second attempt can only discover instances if the first attempt did not use up
            // the one-time auto-detect flag.
            if (!connectionOk)
            {
                // Try default confuguration
                connectionString = CreateDefaultConnectionString(GetDefaultConnectionString(C_DataModul.DatabaseTypeEnum.MsSqlServer), out connectionOk);
            }


            if (connectionOk)
            {
                // The setter stores the string without its password, and the password apart,
                // encrypted; the next line stores that same string.
                ConnectionString = connectionString;

                C_Functions.SetUserValue("ConnectionString", _connectionStringCached);
            }



            return connectionString;

        }

        /// <summary>
        /// Public entry for the default string of the current database type; pass a database name
        /// such as master to get a string for that database instead.
        /// </summary>
        public static string GetDefaultConnectionString(String defaultDatabaseName = null)
        {
            return GetDefaultConnectionString(DatabaseType, defaultDatabaseName);
        }
        /// <summary>
        /// Builds the default string: a file path for the compact type, or the local SQLEXPRESS
        /// instance for SQL Server. For SQL Server the data source is then replaced by the first
        /// instance found on this machine.
        /// </summary>
        static string GetDefaultConnectionString(C_DataModul.DatabaseTypeEnum DatabaseType, string defaultDatabaseName = null)
        {
            // The cached default is only used and kept for the plain database. A call with an
            // explicit database name always rebuilds the string and leaves the cache as it is.
            if (defaultDatabaseName == null && !String.IsNullOrEmpty(_defaultConnectionStringCached))
            {
                return _defaultConnectionStringCached;
            }
            String connectionString = null;
            // Points the compact engine at DatabasePath, so it depends on the DataPath and
            // DatabaseName values current at the first call.
            if (DatabaseType == C_DataModul.DatabaseTypeEnum.MsSqlCompact)
            {
                connectionString = "Data Source=\"" + DatabasePath + "\";Password=\"<database-password>\";Persist Security Info=True";
            }

            if (DatabaseType == C_DataModul.DatabaseTypeEnum.MsSqlServer)
            {
                if (defaultDatabaseName == null)
                {

                    // Starts from the local SQLEXPRESS instance with Windows authentication and a
                    // 60-second timeout, then the data source is swapped below if an instance list
                    // is available.
                    connectionString = "Data Source=." + @"\" + "SQLEXPRESS;Database=" + DatabaseName + ";Integrated Security=True;Connect Timeout=60;";
                }
                else
                {
                    connectionString = "Data Source=." + @"\" + "SQLEXPRESS;Database=" + defaultDatabaseName + ";Integrated Security=True;Connect Timeout=60;";
                }

                try
                {

                    // Entries come back as HOST\INSTANCE with the bare host name last, so index 0
                    // is a named instance whenever a named instance exists.
                    string[] instances = GetLocalServerInstances();

                  

                    try
                    {
                        if (instances.Length > 0)
                        {
                            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(connectionString);

                            // Rewrites only the data source; database, authentication and timeout
                            // stay as built above.
                            csb.DataSource = instances[0];
                            connectionString = csb.ConnectionString;
                        }
                        else
                        {
                            // With no instance found, the SQLEXPRESS string is kept, but the
                            // start-up state and ConnectionError are set for the caller to report.
                            Program.AfterStartStateActual = Program.AfterStartState.BadConnection;
                            ConnectionError = new Exception(Properties.Resources.ConnectionErrorNoInstance);
                        }
                    }
                    catch { }
                }
                catch { }
            }
            // Only the plain default is cached, so a later call with "master" cannot replace it.
            if (defaultDatabaseName == null)
            {
                _defaultConnectionStringCached = connectionString;
            }
            return connectionString;
        }

        /// <summary>
        /// Returns the string stored in the user settings with the decrypted password inserted when
        /// it has a user ID; if nothing usable is stored, the given default is returned.
        /// </summary>
        static string LoadConnectionString(string connectionString)
        {
            SqlConnectionStringBuilder csb = null;
            // The default argument means a missing setting yields the passed-in string itself.
            string connStrStored = C_Functions.GetUserValueString("ConnectionString", connectionString);
            try
            {
                csb = new SqlConnectionStringBuilder(connStrStored);
            }
            catch
            {
                // An unparsable stored string is replaced by the default before the second parse
                // below.
                connStrStored = connectionString;
            }

            // Decryption errors are swallowed, leaving connPassDecrypted null.
            object connPass = C_Functions.GetUserValue("ConnectionPassword", null);
            string connPassStored = null;
            string connPassDecrypted = null;

            try
            {
                if (connPass != null)
                {
                    connPassStored = connPass.ToString();
                    try
                    {
                        connPassDecrypted = SoldeDex.C_AesEncryption.Decrypt(connPassStored);
                    }
                    catch { }



                }

                if (connStrStored != null)
                {
                    try
                    {
                        csb = new SqlConnectionStringBuilder(connStrStored);

                        // Only SQL logins get the password; an integrated-security string is left
                        // without a Password key.
                        if (!String.IsNullOrEmpty(csb.UserID))
                        {
                            csb["Password"] = connPassDecrypted;
                        }


                    }
                    catch (Exception ex)
                    {
                        C_Exception.ShowException(ex);
                    }
                    // If the second parse fails, csb still holds the first parse of the same text,
                    // so that result is used.
                    if (csb != null)
                    {
                        connectionString = csb.ConnectionString;
                    }
                }
            }
            catch { }


            return connectionString;

        }

        /// <summary>
        /// Lists local SQL Server instances as HOST\INSTANCE in upper case, followed by the bare
        /// machine name for the default instance. The result is an empty array when none are found
        /// or the lookup fails.
        /// </summary>
        public static string[] GetLocalServerInstances()
        {
            String[] servInstancesLocal = new String[0];
            String str = "";

            String hostName = System.Environment.MachineName;
            try
            {
                IList<String> servInstances = SoldeDex.C_SqlInstances.GetLocalSqlServerInstanceNames();
                // The host name is added only when at least one named instance exists, so the
                // result is never just the bare host name.
                if (servInstances.Count > 0)
                {
                    servInstances.Add(hostName);
                }
                if (servInstances != null)
                {
                   
                    servInstancesLocal = servInstances.ToArray();
                }
            }
            catch { }

            if (servInstancesLocal != null)
            {
                // The loop stops one short of the end, so the appended host name stays bare while
                // every instance name before it gets the host prefix.
                for (int a = 0; a < servInstancesLocal.Length-1; a++)
                {

                    servInstancesLocal[a] = hostName.ToUpper() + @"\" + servInstancesLocal[a].ToUpper();
                    str = str + servInstancesLocal[a] + "\r\n";
                }
            }

            // If detection failed, servInstancesLocal is still the empty list here.
            if (servInstancesLocal.Length > 0)
            {
                str = str + hostName + "\r\n";
            }
            return servInstancesLocal;


        }



        /// <summary>
        /// Tests the template first. If it fails and auto-detect is still allowed, each local
        /// instance is tried, first without credentials and UserInstance off, then with
        /// UserInstance on. It returns the first string that connects, or the template, and reports
        /// success through connectionOk.
        /// </summary>
        public static string CreateDefaultConnectionString(string connectionStringTemplate, out bool connectionOk)
        {
            connectionOk = false;
            string connectionString = connectionStringTemplate;

            // A progress form stays on screen during the tests; it is closed and disposed in the
            // finally block even if a test throws.
            FormConnecting formConnecting = new FormConnecting();
            formConnecting.Show();
            try
            {


                formConnecting.Update();

                Application.DoEvents();
                SqlConnectionStringBuilder cscTemplate = new SqlConnectionStringBuilder(connectionStringTemplate);


                // When the template works, or when auto-detect was already used up, no discovery
                // is done and the template is returned.
                if (!TestConnection(cscTemplate.ConnectionString, false, _serverVersion) && _autoDetectConnectionString)
                {

                    // Connection does not work, try autodiscover
                    _autoDetectConnectionString = false; // Disable automatic connection search
                    Application.DoEvents();
                    _serverInstances = GetLocalServerInstances();

                    List<String> instancesList = new List<string>();
                    instancesList.AddRange(_serverInstances);
                    // Both passes reuse the same builder, so the credentials removed in the first
                    // pass stay removed in the second pass.
                    cscTemplate.UserInstance = false;

                    // Each test can take up to the test timeout; DoEvents between tries keeps the
                    // progress form painting.
                    foreach (string instance in instancesList)
                    {
                        cscTemplate.DataSource = instance;
                        // Remove user name and password
                        cscTemplate.Remove("Password");
                        cscTemplate.Remove("UserId");
                       
                        connectionOk = TestConnection(cscTemplate.ConnectionString, false, _serverVersion);
                        if (connectionOk)
                        {
                            connectionString = cscTemplate.ConnectionString;
                            break;
                        }
                        Application.DoEvents();
                    }
                    // Second pass, over the same instance list, with user instances enabled.
                    if (!connectionOk)
                    {
                        cscTemplate.UserInstance = true;
                        foreach (string instance in instancesList)
                        {
                            cscTemplate.DataSource = instance;
                            connectionOk = TestConnection(cscTemplate.ConnectionString, false, _serverVersion);
                            if (connectionOk)
                            {
                                connectionString = cscTemplate.ConnectionString;
                                break;
                            }
                            Application.DoEvents();
                        }
                    }


                }
                else
                {
                    // The template connected, so it is returned unchanged.
                    connectionOk = true;
                }
            }
            catch { }
            finally
            {
                formConnecting.Close();
                formConnecting.Dispose();
            }
            return connectionString;
        }




        #endregion

        #region Connection methods
        public static bool TestConnection(string connectionString, bool toMaster, string serverVersion=null)
        {
            bool connectionOk = false;
           
            try
            {
                DbConnection con = null;
                // For any other database type no connection is built, the Open call below throws,
                // and the catch returns false.
                if (DatabaseType == C_DataModul.DatabaseTypeEnum.MsSqlServer)
                {
                    SqlConnectionStringBuilder cs = new SqlConnectionStringBuilder(connectionString);
                    // Uses the test timeout instead of the string's own timeout, so unreachable
                    // instances fail quickly during detection.
                    cs.ConnectTimeout = C_DataModul.TestConnectionTimeout;
                    if (toMaster)
                    {
                        
                        cs.InitialCatalog = "master";
                    }
                    con = new SqlConnection(cs.ConnectionString);
                }
                con.Open();
                try
                {
                    // The version check makes one round trip to the server; without it only the
                    // connection state counts.
                    if(serverVersion!=null)
                    {
                        DbCommand cmd = C_DataModul.CreateDbCommand("Select @@version", con);
                        object val = cmd.ExecuteScalar();
                        
                        if (val != null)
                        {
                            String valStr = val.ToString();
                            // Takes the word after the first " - " in the @@version text. For
                            // example, "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64) ..."
                            // gives 15.0.2000.5. Text without " - " makes Substring throw, which
                            // yields false.
                            String valStr2=valStr.Substring(0, valStr.IndexOf(" - "));
                            String valStr3 = valStr.Substring(valStr.IndexOf(" - ") + 3);
                            valStr3 = valStr3.Substring(0, valStr3.IndexOf(' '));
                            // The comparison is an exact text match, so "15.0.2000.5" does not
                            // match "15.0".
                            if(!String.IsNullOrEmpty(serverVersion))
                            { 
                                connectionOk=(valStr3==serverVersion);
                            }
                            else
                            {
                                connectionOk = true;
                            }
                        }
                    }
                    else
                    {
                        connectionOk = (con.State == ConnectionState.Open);
                    }
                }
                finally
                {
                    // Closes the connection whether or not the version query succeeds.
                    con.Close();
                }
            }
            catch { }

            return connectionOk;


        }
        #endregion
        /// <summary>
        /// Runs the SQL Server installer check through a single shared installer form, created on
        /// first use. It records the installer's folder so CheckDatabase can delete it after a
        /// later successful connection. The form is hidden again if the check showed it.
        /// </summary>
        private static void CheckMsSqlServer()
        {
            if (C_MsSqlInstaller.FormMsSqlInstall == null)
            {
                C_MsSqlInstaller.FormMsSqlInstall = new FormInstallMsSql();
            }
            C_MsSqlInstaller.FormMsSqlInstall.c_MsSqlInstallerControl.CheckMsSqlServer(true);
            // Read by CheckDatabase, which deletes this folder once a connection works.
            _msSqlInstallPath = C_MsSqlInstaller.FormMsSqlInstall.c_MsSqlInstallerControl.InstallPath;
            // Manual start position lets a later Show keep wherever the form is placed, instead of
            // recentring it.
            if (C_MsSqlInstaller.FormMsSqlInstall.Visible)
            {
                C_MsSqlInstaller.FormMsSqlInstall.Visible = false;
                C_MsSqlInstaller.FormMsSqlInstall.StartPosition = FormStartPosition.Manual;
            }
        }

        /// <summary>
        /// Opens the database for the current edition. Local editions connect, or run the SQL
        /// Server check and try once more. Remote editions go through an optional auto-login and
        /// the connection dialog. connectionIsOk tells whether a connection works. The return value
        /// is false only when the local retry fails or the dialog is cancelled.
        /// </summary>
        public static bool CheckDatabase(out bool connectionIsOk)
        {
            bool ok = true;
            connectionIsOk = false;


            // Credentials are cleared so the ConnectionString getter below records them afresh for
            // this attempt.
            _connectionUserName = null;
            _connectionPassword = null;

            switch (ApplicationType)
            {
                case ApplicationTypeEnum.Trial:

                case ApplicationTypeEnum.Free:
                case ApplicationTypeEnum.Professional:
                case ApplicationTypeEnum.ProfessionalWeb:
                    // Local database
                    connectionIsOk = false;
                    try
                    {
                        Application.DoEvents();
                    }
                    catch { }
                    // First attempt; CreateLocalConnection can find instances, create the database
                    // and store a working string.
                    connectionIsOk = CreateLocalConnection();
                    try
                    {
                        Program.FormWait.labelText.Text = Properties.Resources.ConnectingDb;
                        Application.DoEvents();
                    }
                    catch { }
                   
                    if (!connectionIsOk)
                    {
                        try
                        {
                            // The wait form is hidden while the SQL Server check may show its own
                            // window, and shown again afterwards.
                            Program.FormWait.Visible = false;
                            Application.DoEvents();
                        }
                        catch { }
                        // A failed first attempt is logged here, and the retry's result is logged
                        // again below, so one failure can leave two NoConnection entries.
                        AddServerHistory(TConnectionState.NoConnection, null);
                        C_Data.CheckMsSqlServer();
                        try
                        {
                            Program.FormWait.Visible = true;
                            Application.DoEvents();
                        }
                        catch { }
                        connectionIsOk = CreateLocalConnection();
                        if (!connectionIsOk)
                        {
                
                            ok = false;
                            C_Data.AddServerHistory(TConnectionState.NoConnection);
                        }
                        else
                        {
                            C_Data.AddServerHistory(TConnectionState.ConnectionOk);
                        }
                    }
                    else
                    {
                        C_Data.AddServerHistory(TConnectionState.ConnectionOk);

                    }
                    break;
                    

                case ApplicationTypeEnum.Enterprise:
                case ApplicationTypeEnum.EnterpriseWeb:
                case ApplicationTypeEnum.NGO:

                    // Remembered credentials are loaded into both the static fields and the
                    // dialog's text boxes.
                    bool rmPassword = C_Functions.GetUserValueBoolean("RememberPassword", false);
                    FormDBConnection formDBConnection = new FormDBConnection();
                    formDBConnection.IsRemoteServer = true;
                    formDBConnection.ConnectionStringMsSql = C_Data.ConnectionString;
                    formDBConnection.checkBoxRememberPassword.Checked = rmPassword;

                    if (rmPassword)
                    {
                        ConnectionUserName = C_Functions.GetUserValueString("DefaultUserName", null);
                        try
                        {
                            ConnectionPassword = SoldeDex.C_AesEncryption.Decrypt(C_Functions.GetUserValueString("DefaultPassword", null));
                        }
                        catch { }

                        formDBConnection.textBoxUserName.Text = ConnectionUserName;
                        formDBConnection.textBoxPassword.Text = ConnectionPassword;
                    }

                    // Auto-login is tried only when the program is set to start with Windows.
                    _windowsStartUp = C_Functions.GetWindowsStartUp();


                    // Auto-login opens the shared data module directly; a failure is shown and the
                    // dialog below is used instead.
                    if (_windowsStartUp)
                    {
                        // autologin
                        try
                        {
                            GetLogedInUser();
                            Program.DataModul = new C_DataModul(ConnectionString);
                            // Opens the connection only if the data module created a closed one.
                            if (Program.DataModul != null && Program.DataModul.DbConnection != null && Program.DataModul.DbConnection.State == ConnectionState.Closed)
                            {


                                Program.DataModul.DbConnection.Open();

                            }
                            connectionIsOk = Program.DataModul.DbConnection.State == ConnectionState.Open;
                            Application.DoEvents();
                        }
                        catch (Exception ex)
                        {
                            C_Exception.ShowException(ex);
                        }
                    }
                    // Authentication state comes from the user rights of the loaded options; with
                    // no options loaded the user counts as not logged in.
                    bool logedIn = false;

                    if (Program.Options != null && Program.Options.UserRights != null)
                    {
                        logedIn = Program.Options.UserRights.IsAuthenticated;
                    }


                    // The && binds tighter than the || operators, so the dialog opens when there
                    // is no connection, or when not logged in after the first run, or when not
                    // started with Windows, or when no password is remembered.
                    if (!connectionIsOk || !logedIn && !_firstTime || !_windowsStartUp || !rmPassword)
                    {

                        Program.FormWait.Visible = false;
                        if (formDBConnection.ShowDialog(Program.FormMain) == DialogResult.OK)
                        {
                            Program.FormWait.Visible = true;
                            Application.DoEvents();
                            // The login values are kept even when the server settings are not
                            // saved.
                            _loginUserName = formDBConnection.textBoxUserName.Text;
                            _loginPassword = formDBConnection.textBoxPassword.Text;
                            _rememberPassword = formDBConnection.checkBoxRememberPassword.Checked;
                            // New server settings are accepted only if the server's master
                            // database is reachable with them.
                            if (formDBConnection.SaveServerSetings)
                            {
                                string connectionStringOld = C_Data.ConnectionString;
                                string connectionStringDeafult = formDBConnection.ConnectionString;

                                // Tests against master, so a server without the program's database
                                // still passes this check.
                                if (C_Data.TestConnection(connectionStringDeafult, true))
                                {
                                    C_Data.ConnectionString = connectionStringDeafult;
                                    if (_rememberPassword)
                                    {
                                        C_Functions.SetUserValue("DefaultPassword", SoldeDex.C_AesEncryption.Encrypt(formDBConnection.textBoxPassword.Text));
                                        C_Functions.SetUserValue("RememberPassword", true);
                                    }

                                    // Master works but the program's database does not, so the
                                    // user is asked whether to create it.
                                    if (!C_Data.TestConnection(connectionStringDeafult, false))
                                    {
                                        DialogResult result;
                                        Program.FormWait.Visible = false;
                                        Program.FormWait.Update();
                                        result = I_MessageBox.Show(Program.FormMain,
                                             String.Format(Properties.Resources.CreateDatabase, C_Data.DatabaseName),
                                            Properties.Resources.Warning,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Warning);

                                        Program.FormWait.Visible = true;
                                        Program.FormWait.Update();
                                        if (result == DialogResult.Yes)
                                        {

                                            // A new data module is built from the string just
                                            // stored; drop and create both use its connection.
                                            Program.DataModul = new C_DataModul(C_Data.ConnectionString);

                                            try
                                            {
                                                // An existing database of that name is dropped
                                                // first; errors are ignored so that creation can
                                                // still be tried.
                                                C_DataModul.DropDatabase(Program.DataModul.DbConnection, _databaseName);
                                            }
                                            catch { }

                                            // CreateDatabase closes the connection and may reopen
                                            // it; the close and reopen here leave it open for the
                                            // rest of start-up.
                                            if (CreateDatabase(Program.DataModul.DbConnection))
                                            {
                                                if (Program.DataModul != null && Program.DataModul.DbConnection != null)
                                                {
                                                    try
                                                    {
                                                        Program.DataModul.DbConnection.Close();
                                                    }
                                                    catch { }
                                                    if (Program.DataModul.DbConnection.State == ConnectionState.Closed)
                                                    {
                                                        Program.DataModul.DbConnection.Open();
                                                    }
                                                }
                                            }
                                        }
                                        // Reflects the data module's connection, whether the user
                                        // answered Yes or No.
                                        connectionIsOk = Program.DataModul.DbConnection.State == ConnectionState.Open;
                                        Application.DoEvents();
                                    }
                                    else
                                    {
                                        connectionIsOk = true;
                                    }

                                }
                            }
                            else
                            {
                                // Without saving server settings, the dialog's string is stored
                                // and trusted without a test.
                                C_Data.ConnectionString = formDBConnection.ConnectionStringMsSql;
                                connectionIsOk = true;
                            }
                        }
                        else
                        {
                            // Cancelling the dialog marks the user as logged out and makes the
                            // method return false.
                            ok = false;
                            LogedIn = false;
                        }
                    }
                    break;


            }
            // The installer folder recorded by CheckMsSqlServer is deleted once a connection
            // works.
            if (connectionIsOk)
            {
                try
                {
                    if (_msSqlInstallPath!=null && Directory.Exists(_msSqlInstallPath))
                    {
                        C_Functions.DeleteDirectory(_msSqlInstallPath);
                    }
                }
                catch { }
            }
            
            
                
            


            if (connectionIsOk)
            {
                
                ConnectionError = null;
            }
            // Publishes the outcome for the data module; a stale ConnectionError is cleared only
            // on success.
            C_DataModul.DatabaseIsConnected = connectionIsOk;
            
            // Can be true while connectionIsOk is false, for example when the remote branch gives
            // up without the dialog being cancelled.
            return ok;
        }

        /// <summary>
        /// Loads the default user name, with Admin when none is stored, and the remembered password
        /// when remembering is on.
        /// </summary>
        private static void GetLogedInUser()
        {
            _loginUserName = C_Functions.GetUserValueString("DefaultUserName", "Admin");
            _rememberPassword = C_Functions.GetUserValueBoolean("RememberPassword", false);
            if (_rememberPassword)
            {
                _loginPassword = SoldeDex.C_AesEncryption.Decrypt(C_Functions.GetUserValueString("DefaultPassword", null));
            }
        }

        /// <summary>
        /// Prepares the local database. For the compact type it copies the template file over the
        /// database file. For SQL Server it tests the stored string and, if that fails, looks for a
        /// reachable instance and can create the database there after asking. Any exception is
        /// shown and gives false.
        /// </summary>
        private static bool CreateLocalConnection()
        {
            bool ok = false;
            try
            {
                string dbFileNameWithoutExtension = Path.GetFileNameWithoutExtension(DatabaseFileName);
                string dbFileNameWithoutExtensionTemplate = Path.GetFileNameWithoutExtension(_databaseNameTemplate);

                // The data folder must exist before a database file can be copied or created in
                // it.
                Directory.CreateDirectory(DataPath);

                switch (DatabaseType)
                {
                    case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
                        string dbFileNameTemplate = DataPathTemp + "\\" + _databaseNameTemplate;

                        //***** copy template database to target 
                        File.Copy(dbFileNameTemplate, DatabasePath, true);
                        break;
                    case C_DataModul.DatabaseTypeEnum.MsSqlServer:

                        // Refreshes the shared instance list; with no instances the stored string
                        // is not even tested.
                        _serverInstances = GetLocalServerInstances();
                        if (_serverInstances.Length > 0)
                        {
                            ok = TestConnection(ConnectionString, false);
                        }


                        if (!ok)
                        {
                            // Master string for the default instance, used to learn whether the
                            // server itself is reachable when the program's database is not.
                            string connectionStringMaster = C_Data.GetDefaultConnectionString("master");
                            // A stored SQL Server login reaches master with that login, not with
                            // Windows authentication.
                            SqlConnectionStringBuilder scsbLogin = new SqlConnectionStringBuilder(ConnectionString);
                            if (!String.IsNullOrEmpty(scsbLogin.UserID))
                            {
                                scsbLogin.InitialCatalog = "master";
                                connectionStringMaster = scsbLogin.ConnectionString;
                            }

                            // Discovery and creation run only while the start-up state is
                            // UnknownError; in any other state auto-detection is turned off
                            // instead.
                            if (Program.AfterStartStateActual == Program.AfterStartState.UnknownError)
                            {


                                bool canConnect = false;

                                string connectionStringMasterValidInstance = null;

                                if (_serverInstances.Length > 0)
                                {
                                    // The first check uses the master string as built; a failure
                                    // records the error in _connectionError.
                                    canConnect = C_Data.TestConnection(ref ok, connectionStringMaster);
                                    if (!canConnect)
                                    {
                                        // Search for other instance

                                        try
                                        {
                                            Program.FormWait.labelText.Text = Properties.Resources.ConnectingServer;
                                            Application.DoEvents();
                                        }
                                        catch { }
                                        // Starts at index 1, because index 0 is the instance the
                                        // default string already uses.
                                        for (int i = 1; i < _serverInstances.Length; i++)
                                        {
                                            try
                                            {
                                                String instance = _serverInstances[i];
                                                SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder(connectionStringMaster);
                                                scsb.DataSource = instance;
                                                scsb.InitialCatalog = "master";
                                                // Later candidates use Windows authentication and
                                                // drop user instances, whatever the stored login
                                                // was.
                                                scsb.IntegratedSecurity = true;
                                                scsb.UserInstance = false;
                                                connectionStringMaster = scsb.ConnectionString;

                                                canConnect = C_Data.TestConnection(ref ok, connectionStringMaster);
                                                if (canConnect)
                                                {
                                                    // The first instance whose master opens is kept as a
                                                    // fallback, even if the program's database is not on
                                                    // it.
                                                    if (connectionStringMasterValidInstance == null)//to get at least something valid
                                                    {
                                                        connectionStringMasterValidInstance = connectionStringMaster;
                                                    }
                                                    // The same builder is pointed at the program's
                                                    // database; success there stores that string and
                                                    // ends the search.
                                                    scsb.InitialCatalog = C_Data.DatabaseName;// Test also existence of database
                                                    ok = C_Data.TestConnection(scsb.ConnectionString, false);
                                                    if (ok)
                                                    {
                                                        connectionStringMasterValidInstance = connectionStringMaster;
                                                        C_Data.ConnectionString = scsb.ConnectionString;
                                                    }
                                                }
                                                if (ok)
                                                {
                                                    // Instace is fully working - database is available and user has rights to read database
                                                    break;
                                                }
                                            }
                                            catch { }

                                        }
                                    }
                                }

                                // When a reachable instance was found in the loop, creation below
                                // targets it.
                                if (connectionStringMasterValidInstance != null)
                                {
                                    connectionStringMaster = connectionStringMasterValidInstance;

                                }

                                if (!ok)
                                {
                                    // master is accessible
                                    if (canConnect)
                                    {
                                        try
                                        {

                                            // Tries the program's database on the chosen master
                                            // instance before offering to create it. canConnect
                                            // holds the result for the last instance tested.
                                            string connectionString = connectionStringMaster;
                                            try
                                            {
                                                SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder(connectionString);
                                                scsb.UserInstance = false;
                                                scsb.InitialCatalog = C_Data.DatabaseName;
                                                connectionString = scsb.ConnectionString;
                                            }
                                            catch
                                            {

                                            }
                                            // This connection is closed in the finally block
                                            // below, then passed closed to DropDatabase and
                                            // CreateDatabase.
                                            DbConnection con = new SqlConnection(connectionString);
                                            try
                                            {
                                                con.Open();
                                                ok = con.State == ConnectionState.Open;
                                            }
                                            catch
                                            {

                                                ok = false;
                                            }
                                            finally
                                            {

                                                con.Close();
                                            }

                                            // The server is reachable but the database is not,
                                            // which is the case where creation is offered.
                                            if (canConnect && !ok)
                                            {

                                                DialogResult result = System.Windows.Forms.DialogResult.Yes;
                                                // FirstTime is cleared just before the check, so the
                                                // confirmation prompt is shown.
                                                FirstTime = false;
                                                if (!FirstTime)
                                                {
                                                    Program.FormWait.Visible = false;
                                                    Program.FormWait.Update();
                                                    result = I_MessageBox.Show(Program.FormMain,
                                                        String.Format(Properties.Resources.CreateDatabase, C_Data.DatabaseName),
                                                        Properties.Resources.Warning,
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Warning);

                                                    Program.FormWait.Visible = true;
                                                    Program.FormWait.Update();
                                                }

                                                if (result == DialogResult.Yes)
                                                {

                                                    try
                                                    {
                                                        if (canConnect)
                                                        {
                                                            // Any existing database of that name is dropped
                                                            // before creation; a drop error is ignored.
                                                            C_DataModul.DropDatabase( con, C_Data.DatabaseName);
                                                        }
                                                    }
                                                    catch { }

                                                    // Marks the run as a new installation, so code that
                                                    // reads IsNewInstallation treats the database as
                                                    // new.
                                                    _isNewInstallation = true;
                                                    ok = C_Data.CreateDatabase(con);



                                                }
                                            }
                                            if (ok)
                                            {
                                                // Stores the working string, with its password held
                                                // apart, for later runs.
                                                C_Data.ConnectionString = con.ConnectionString;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            C_Exception.ShowException(ex);

                                        }
                                    }

                                    // After a failed stored string, auto-detection is allowed
                                    // again, whether or not creation succeeded.
                                    _autoDetectConnectionString = true;
                                }

                            }
                            else
                            {
                                // Outside the UnknownError state, or after the stored string
                                // worked, later connection attempts skip instance discovery.
                                _autoDetectConnectionString = false;
                            }
                        }
                        else
                        {

                            _autoDetectConnectionString = false;
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            return ok;
        }

        /// <summary>
        /// Opens and closes a connection with the test timeout and returns whether it opened. On
        /// failure it stores the exception in _connectionError and clears connectionOk; it never
        /// sets connectionOk to true.
        /// </summary>
        private static bool TestConnection(ref bool connectionOk, string connectionStringMaster)
        {
            bool canConnect = false;

            // If the string cannot be parsed, the original timeout is kept.
            connectionStringMaster = ConnectionStringTimeOut(connectionStringMaster, C_DataModul.TestConnectionTimeout);

            DbConnection con = new SqlConnection(connectionStringMaster);
            try
            {
                try
                {
                    con.Open();
                    canConnect = con.State == ConnectionState.Open;
                }
                catch (Exception ex)
                {
                    // Kept for the caller to report; CheckDatabase clears it only after a
                    // successful connection.
                    _connectionError = ex;

                    connectionOk = false;

                }
            }
            finally
            {
                // Closes only when the open succeeded.
                if (con.State == ConnectionState.Open)
                {
                    con.Close();
                }
            }
            return canConnect;
        }

        /// <summary>
        /// Returns a copy of the string with the given connect timeout, in seconds, or the input
        /// unchanged when it cannot be parsed.
        /// </summary>
        public static string ConnectionStringTimeOut(string connectionString, int timeout = 30)
        {
            string connectionStringNew = connectionString;
            try
            {
                SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder(connectionString);
                scsb.ConnectTimeout = timeout;
                connectionStringNew = scsb.ConnectionString;
            }
            catch
            {

            }

            return connectionStringNew;


        }

        /// <summary>
        /// Creates the program's database under the current data path with the current database
        /// name.
        /// </summary>
        public static bool CreateDatabase(DbConnection dbConnection)
        {
            return CreateDatabase(dbConnection, _dataPath, _databaseName);
        }

        /// <summary>
        /// Creates the database through the data module and reconnects to it for up to 60 seconds.
        /// It then writes the program version into the version table. If creation fails, the
        /// start-up state is set to BadConnection and a help page is offered.
        /// </summary>
        public static bool CreateDatabase(DbConnection dbConnection, string databaseDirectory, String databaseName)
        {

            bool isOk = false;
            // The result tells whether the server accepted the creation; the connection is
            // reopened below only in that case.
            bool canConnect = C_DataModul.CreateDatabase(dbConnection, databaseDirectory, databaseName);

            try
            {


                try
                {
                    if (dbConnection.State == ConnectionState.Open)
                    {
                        // The connection is closed and the pools cleared, so the reopen below uses
                        // a fresh physical connection rather than a pooled one.
                        dbConnection.Close();
                    }
                }
                catch { }
                try
                {
                    SqlConnection.ClearAllPools();
                    Application.DoEvents();
                }
                catch { }

                // test connection
                if (canConnect)
                {

                    DateTime startTime = DateTime.Now;
                    // Retries Open until it succeeds or 60 seconds pass. Open errors are ignored,
                    // so a connection that never opens fails at ExecuteNonQuery and is reported by
                    // the outer catch.
                    while (!dbConnection.State.Equals(ConnectionState.Open) && DateTime.Now <= startTime.AddSeconds(60))
                    {



                        Application.DoEvents();


                        try
                        {
                            dbConnection.Open();
                        }
                        catch (Exception) { }

                    }

                    // Stamps the new database with the product version of the running program.
                    string sql = "Update Table_VersionDB Set VerDB_VersionClient=@VersionClient";


                    DbCommand cmd = C_DataModul.CreateDbCommand(sql, dbConnection);
                    DbParameter versionParameter = cmd.CreateParameter();
                    versionParameter.ParameterName = "@VersionClient";
                    versionParameter.Value = Application.ProductVersion;
                    cmd.Parameters.Add(versionParameter);

                    cmd.ExecuteNonQuery();

                    isOk = true;
                }
                else
                {
                    // The help page opens only if the user answers Yes; a failure to open it is
                    // shown but does not change the result.
                    isOk = false;
                    Program.AfterStartStateActual = Program.AfterStartState.BadConnection;
                    if (I_MessageBox.Show(Properties.Resources.BadConnectionToMSSQL, Properties.Resources.Question, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        try
                        {
                            Process.Start(Properties.Resources.URL_HelpMSSql);
                        }
                        catch (Exception ex)
                        {
                            C_Exception.ShowException(ex);
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            return isOk;
        }

        /// <summary>
        /// Same as the two-argument form with null for an empty Guid.
        /// </summary>
        public static String GetGuidStr(Guid guid)
        {
            return GetGuidStr(guid, null);
        }


        /// <summary>
        /// Formats a Guid as 32 hex digits without hyphens, or returns the given value when the
        /// Guid is Guid.Empty.
        /// </summary>
        public static String GetGuidStr(Guid guid, String emtyValue)
        {
            string ret = emtyValue;

            if (guid != Guid.Empty)
            {
                ret = guid.ToString("N");
            }

            return ret;
        }

        /// <summary>
        /// Copies every writable, non-auto-increment column of the source row's table into the new
        /// row by column name; the target must have columns with those names.
        /// </summary>
        public static void CopyDataRowView(DataRowView currentRow, DataRowView newRow)
        {
            foreach (DataColumn col in currentRow.DataView.Table.Columns)
            {

                // Read-only and auto-increment columns are skipped, so keys generated for the new
                // row stay as they are.
                if (!col.ReadOnly && !col.AutoIncrement)
                {
                    newRow[col.ColumnName] = currentRow[col.ColumnName];
                }
            }


        }

        /// <summary>
        /// Reports whether the file's creation time is later than the install time saved for that
        /// file name, and saves a new install time when it is. A missing file, or any error, gives
        /// false.
        /// </summary>
        public static bool CheckNewInstallation(String filePathToCheck)
        {
            bool retVal = false;
            try
            {
                if (File.Exists(filePathToCheck))
                {
                    try
                    {
                        String fileName = Path.GetFileName(filePathToCheck);
                        // The creation time changes when the file is replaced by a new install or
                        // upgrade, which is what this check detects.
                        DateTime fileUpdateDateTime = File.GetCreationTime(filePathToCheck);
                        String instTimeStr;
                        DateTime instTime;
                        String key = "InstallTime_" + fileName;

                        // A missing setting defaults to DateTime.MinValue, so the first run with
                        // an existing file always counts as new.
                        instTimeStr = C_Functions.GetUserValueString(key,
                        DateTime.MinValue.ToString());

                        instTime = DateTime.MinValue;
                        DateTime.TryParse(instTimeStr, out instTime);

                        // The extra second keeps the stored time above the file's own creation
                        // time, so the same file compares as not newer on the next start, even if
                        // the stored text drops fractions of a second.
                        if (fileUpdateDateTime.CompareTo(instTime) > 0)
                        {
                            //Update file creation time
                            C_Functions.SetUserValue("InstallTime_" + fileName,
                                fileUpdateDateTime.AddSeconds(1));
                            retVal = true;

                        }
                    }
                    catch (Exception ex)
                    {
                        C_Exception.ShowException(ex);
                    }

                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Rewrites the src attribute of each img tag through htmlParser_OnHtmlAttributeScript and
        /// returns the changed HTML.
        /// </summary>
        public static string InsertImagesToHtml(string scriptSource)
        {
          SoldeDex.C_HtmlParser htmlParser = new SoldeDex.C_HtmlParser(null);
            htmlParser.OnHtmlAttribute += new SoldeDex.C_HtmlParser.HtmlAttributeHandler(htmlParser_OnHtmlAttributeScript);
            String scriptOut = htmlParser.ParseHtml(scriptSource, "img", "src",false);

            return scriptOut;
        }




        /// <summary>
        /// Turns a relative image src into a full local path under the images folder of DataPath;
        /// absolute URIs are left as they are. For example, "logo.png" becomes
        /// DataPath\images\logo.png. Values that cannot be parsed as a URI are left unchanged.
        /// </summary>
        public static void htmlParser_OnHtmlAttributeScript(object sender, SoldeDex.C_HtmlParser.C_HtmlParserEvent e)
        {
            try
            {
                Uri link = new Uri(e.AttrValue, UriKind.RelativeOrAbsolute);
                // Only relative values are rewritten, so web addresses and full file URIs keep
                // their original form.
                if (!link.IsAbsoluteUri)
                {
                    link = new Uri(C_Data.DataPath + "\\images\\" + link.OriginalString, UriKind.RelativeOrAbsolute);
                    e.AttrValue = link.LocalPath;
                }
            }
            catch { }
        }

       
    }
}
