/*
 * Registers the running machine in Table_Computer and decides which machine may run scheduled
 * work. RegisterComputer reads the database server time and finds or creates the row keyed by a
 * machine Guid kept in a user setting. It stamps the row's check times and interval, writes it
 * back and stores the Guid again, keeping the table and server time in fields.
 * GetActiveSchedulerGuid and IsSchedulingEnabled read the rows' scheduling stamps and last check
 * times to pick or block a scheduler. SetCampaignFinisched records a campaign's last run time.
 */
using System;
using System.Data;
using System.Data.Common;

namespace TalsaNix
{
    public class C_DataModulComputer
    {
        private C_DataModul _dataModul;
        /// <summary>
        /// Fallback interval applied by RegisterComputer while _intervalSeconds is still negative.
        /// </summary>
        private int _defaultIntervalSeconds = 180; // 3 Min
        /// <summary>
        /// -1 means not yet known; RegisterComputer replaces it with the stored Pc_CheckInterval or
        /// the default.
        /// </summary>
        private int _intervalSeconds = -1;

        public DateTime ServerTime
        {
            get 
            { 
                return _serverTime; 
            }
        }
        /// <summary>
        /// Server time of the latest RegisterComputer or IsSchedulingEnabled call, and MinValue
        /// before either runs.
        /// </summary>
        private DateTime _serverTime = DateTime.MinValue;

        private DataTable _tableComputers;

        /// <summary>
        /// None leaves Pc_SchedulingEnabled unchanged, EnableScheduling sets it to the server time
        /// and DisableScheduling clears it.
        /// </summary>
        public enum SaveModeEnum
        {
            None,
            EnableScheduling,
            DisableScheduling,
        }

        public C_DataModulComputer(C_DataModul dataModul)
        {
            _dataModul = dataModul;
        }
        public DataTable TableComputers
        {
            get
            {
                return _tableComputers;
            }
        }

        public int IntervalSeconds
        {
            get
            {
                return _intervalSeconds;
            }
            set
            {
                _intervalSeconds = value;
            }
        }

        /// <summary>
        /// Returns null and does nothing when dataModul is null. It works on the module passed in,
        /// not the one given to the constructor, and rethrows every error.
        /// </summary>
        public DataRow RegisterComputer(C_DataModul dataModul, bool firstTime, C_DataModulComputer.SaveModeEnum saveMode)
        {
            DataRow rowComputer = null;
            try
            {
                if (dataModul != null)
                {
                    _serverTime = dataModul.GetServerTime();
                    Guid guidComputer = Guid.NewGuid();
                    string machineName = Environment.MachineName;

                    // A stored Guid is reused unless it is missing, equals the empty Guid or
                    // cannot be parsed. In those cases the fresh Guid created above becomes this
                    // machine's identity.
                    string guidString = C_Functions.GetUserValueString("ComputerGuid", null);
                    if (guidString != null)
                    {
                        if (guidString != Guid.Empty.ToString("N"))
                        {
                            try
                            {
                                guidComputer = new Guid(guidString);
                            }
                            catch
                            {
                            }
                        }
                    }

                    _tableComputers = C_DataModulComputer.CreateTableComputer();
                    string sql = "Select * From Table_Computer ";
                    // All computer rows are loaded, and the matching one is looked up in memory by
                    // its Guid in N format, 32 hex digits without dashes.
                    dataModul.Fill(_tableComputers, sql);

                    DataRow[] rowsComputer = _tableComputers.Select("Pc_ComputerGuid = '" + guidComputer.ToString("N") + "'");
                    if (rowsComputer.Length > 0)
                    {
                        rowComputer = rowsComputer[0];
                        try
                        {
                            // A null or non-integer interval makes the cast throw. The error is
                            // ignored and _intervalSeconds keeps its current value.
                            _intervalSeconds = (int)rowComputer["Pc_CheckInterval"];
                        }
                        catch
                        {
                        }
                        
                        rowComputer["Pc_ComputerGuid"] = guidComputer.ToString("N");
                        rowComputer["Pc_ComputerName"] = machineName;
                        // The login time is stamped only when firstTime is set; otherwise the
                        // stored value stays.
                        if (firstTime)
                        {
                            rowComputer["Pc_DateTimeLogin"] = _serverTime;
                        }
                    }
                    else
                    {
                        // A fresh empty table replaces the loaded one, so the following Update
                        // submits only this new row.
                        _tableComputers = C_DataModulComputer.CreateTableComputer();
                        rowComputer = _tableComputers.NewRow();

                        rowComputer["Pc_Guid"] = Guid.NewGuid().ToString("N");
                        rowComputer["Pc_ComputerGuid"] = guidComputer.ToString("N");
                        rowComputer["Pc_ComputerName"] = machineName;
                        rowComputer["Pc_SchedulingEnabled"] = DBNull.Value;
                        rowComputer["Pc_DateTimeLogin"] = _serverTime;
                        rowComputer["Pc_CommandName"] = DBNull.Value;
                        rowComputer["Pc_CommandStartTime"] = DBNull.Value;
                        _tableComputers.Rows.Add(rowComputer);
                    }

                    // For example, a new row with no known interval gets 180 seconds.
                    if (_intervalSeconds < 0)
                    {
                        _intervalSeconds = _defaultIntervalSeconds;
                    }

                    switch (saveMode)
                    { 
                        case SaveModeEnum.EnableScheduling:
                            rowComputer["Pc_SchedulingEnabled"] = ServerTime;
                            break;
                        case SaveModeEnum.DisableScheduling:
                            rowComputer["Pc_SchedulingEnabled"] = DBNull.Value;
                            break;
                    }
                    rowComputer["Pc_CheckInterval"] = _intervalSeconds;
                    rowComputer["Pc_LastTimeCheck"] = _serverTime;
                    // The next check is the server time plus the interval, e.g. 12:00:00 with 180
                    // seconds gives 12:03:00.
                    rowComputer["Pc_NextTimeCheck"] = _serverTime.AddSeconds(_intervalSeconds);
                    dataModul.Update(_tableComputers);
                    // The Guid is saved only after Update succeeds, so a failed write leaves the
                    // stored setting unchanged.
                    C_Functions.SetUserValue("ComputerGuid", guidComputer.ToString("N"));
                }
            }
            catch
            {
                throw;
            }
            return rowComputer;
        }

        /// <summary>
        /// Returns the Guid of the enabled machine with the latest Pc_SchedulingEnabled stamp among
        /// those that checked in within two intervals. It returns Guid.Empty when none qualifies or
        /// the table is null. For example, a server time of 12:10:00 and 180 seconds accept last
        /// checks from 12:04:00 on.
        /// </summary>
        public static Guid GetActiveSchedulerGuid(DataTable tableComputers, DateTime serverTime, int intervalSeconds)
        {
            Guid schedulerGuid = Guid.Empty;
            if (tableComputers != null)
            {
                DateTime dateTimeMin = serverTime.AddSeconds(-2 * intervalSeconds);
                DataRow[] rowsEnebaled = tableComputers.Select("Pc_SchedulingEnabled Is Not null " + 
                    "AND (Pc_LastTimeCheck >= '" + dateTimeMin.ToString("yyyy-MM-dd HH:mm:ss") + "')",
                    "Pc_SchedulingEnabled desc");
                if (rowsEnebaled.Length > 0)
                {
                    schedulerGuid = Global_FunLib.GuidFromObject(Global_FunLib.GetFieldValueString(rowsEnebaled[0], "Pc_ComputerGuid") );
                }
            }
            return schedulerGuid;
        }

        /// <summary>
        /// Pc_Guid
        /// Pc_ComputerGuid
        /// Pc_SchedulingEnabled
        /// Pc_SchedulingEnabledDate
        /// Pc_DateTimeLogin
        /// Pc_CommandName
        /// Pc_CommandStartTime
        /// Pc_CheckInterval
        /// Pc_LastTimeCheck
        /// Pc_NextTimeCheck
        /// Pc_TaskName
        /// Pc_TaskGuid
        /// Pc_TaskStartTime
        /// </summary>
        public static DataTable CreateTableComputer()
        {
            // Columns given by name only are string columns; the others carry the listed types, so
            // filters can compare them as times and numbers.
            return new DataTable("Table_Computer")
            {
                Columns = 
                               { 
                                    "Pc_Guid", 
                                    "Pc_ComputerGuid", 
                                    "Pc_ComputerName", 
                                    { "Pc_SchedulingEnabled", typeof(DateTime) }, 
                                    { "Pc_SchedulingEnabledDate", typeof(DateTime) }, 
                                    { "Pc_SchedulingOrderNo", typeof(int) }, 
                                    { "Pc_DateTimeLogin", typeof(DateTime) }, 
                                    "Pc_CommandName", 
                                    "Pc_CommandStartTime", 
                                    { "Pc_CheckInterval", typeof(int) }, 
                                    { "Pc_LastTimeCheck", typeof(DateTime) }, 
                                    { "Pc_NextTimeCheck", typeof(DateTime) }, 
                                    "Pc_TaskName", 
                                    "Pc_TaskGuid", 
                                    { "Pc_TaskStartTime", typeof(DateTime) }, 
                               },   
            };
        }

        /// <summary>
        /// Returns true unless some row's Pc_SchedulingEnabled lies at or after the current server
        /// time; then the row with the latest stamp is judged. That row counts as stale, and true
        /// is returned, once more than its interval plus 90 seconds have passed since its last
        /// check, e.g. 180 seconds and a last check at 12:00:00 give true from just after 12:04:30.
        /// Any error, including a null interval or check time, also yields true.
        /// </summary>
        public bool IsSchedulingEnabled()
        {
            bool enabled = true;
            try
            {
                _serverTime = _dataModul.GetServerTime();
                string sql = "Select * From Table_Computer";
                DataTable tableComputers = new DataTable("Table_Computer");
                _dataModul.Fill(tableComputers, sql);
                if (tableComputers != null)
                {
                    DataRow[] rowsEnebaled = tableComputers.Select("Pc_SchedulingEnabled >= '" + _serverTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "Pc_SchedulingEnabled desc" );
                    if (rowsEnebaled != null)
                    {
                        if (rowsEnebaled.Length > 0)
                        {
                            DataRow rowComputer = rowsEnebaled[0];

                            enabled = false;
                            int checkInterval = (int)rowComputer["Pc_CheckInterval"];
                            DateTime lastCheck = (DateTime)rowComputer["Pc_LastTimeCheck"];

                            if (_serverTime.Subtract(lastCheck).TotalSeconds > checkInterval + 90)
                            {
                                enabled = true;
                            }
                        }
                    }
                }
            }
            catch
            {
                enabled = true;
            }
            return enabled;
        }

        /// <summary>
        /// Sets the campaign's Camp_DateLastRun to serverTime and returns the number of changed
        /// rows. Any error is swallowed, and 0 is returned.
        /// </summary>
        public static int SetCampaignFinisched(C_DataModul dataModul, Guid campaignGuid, DateTime serverTime)
        {
            int rows = 0;
            try
            {
                string sql = "Update Table_Campaign Set Camp_DateLastRun = '" + serverTime.ToString("yyyy-MM-dd HH:mm:ss") + "' ";
                sql += " WHERE Camp_Guid = '" + campaignGuid.ToString("N") + "'";
                rows = dataModul.ExecuteNonQuery(sql);
            }
            catch
            {
            }
            return rows;
        }
    }
}
