/*
 * Fires scheduled campaigns on the one computer chosen as the active scheduler. Turning
 * SchedulingEnabled on, and each tick of timerGetTasks, runs RunTaskIfAny. That method reads the
 * server time, loads the due campaigns and the computer list on a BackgroundWorker while pumping
 * UI messages, and then calls RunTask. RunTask merges the rows into _scheduledItems, picks the
 * earliest enabled item as CurrentlySheduled, and arms c_Scheduler or fires at once when this
 * computer's GUID equals the active scheduler's GUID. Firing raises OnScheduledTime, and server
 * times are turned into local times by adding their distance from ServerTime to DateTime.Now.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

namespace TalsaNix
{
    /// <summary>
    /// EmaScheduler
    /// Start tasks to run at a scheduled time
    /// at all run computers running the EmaScheduler instance
    /// </summary>
    public partial class C_EmaScheduler : Component
    {
        #region private Variables
        /// <summary>
        /// Changed only through SchedulingEnabled, and RunTask returns at once while this is false.
        /// </summary>
        private bool _schedulingEnabled = false;
        private bool _isScheduler = false;
        private DataTable _tableComputer;
        private DataTable _tableTasks;
        /// <summary>
        /// Refreshed at the start of each RunTaskIfAny, and set by GetTasks only while it is still
        /// MinValue. It is the reference point for every conversion from server time to local time.
        /// </summary>
        private DateTime _serverTime = DateTime.MinValue;
        private DataRow _currentComputerRow = null;
        /// <summary>
        /// Set by GetTasksAsyn and cleared in RunWorkerCompleted; RunTaskIfAny spins on it.
        /// </summary>
        private bool _isBusy = false;
        /// <summary>
        /// Keyed by campaign GUID, so a campaign appears at most once. Enumeration follows GUID
        /// order, not schedule order.
        /// </summary>
        private SortedList<Guid, C_ScheduledItem> _scheduledItems = new SortedList<Guid, C_ScheduledItem>();
        private C_ScheduledItem _currentlySheduled = null;
        private FormScheduledTasks _formScheduledTask = null;

        private bool _showScheduledTasks = true;
        #endregion

        public C_EmaScheduler()
        {
            InitializeComponent();
        }

        public C_EmaScheduler(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        #region Events and delegates
        /// <summary>
        /// Raised by DoScheduledTask with the item that is due.
        /// </summary>
        public event C_ScheduledHandler OnScheduledTime;
        public delegate void C_ScheduledHandler(object sender, C_ScheduledArgs args);

        /// <summary>
        /// To note when emaScheduler is running a prefetch task
        /// </summary>
        public class C_ScheduledArgs : EventArgs
        {
            private C_ScheduledItem _scheduledItem;
            private C_EmaScheduler _emaScheduler;

            public C_ScheduledArgs(C_EmaScheduler emaScheduler, C_ScheduledItem scheduledItem)
            {
                _emaScheduler = emaScheduler;
                _scheduledItem = scheduledItem;
            }

            public C_ScheduledItem ScheduledItem
            {
                get
                {
                    return _scheduledItem;
                }
            }

            public C_EmaScheduler EmaScheduler
            {
                get
                {
                    return _emaScheduler;
                }
            }
        }
        #endregion

        /// <summary>
        /// If scheduling should show scheduled tasks 
        /// </summary>
        public bool ShowScheduledTasks
        {
            get { return _showScheduledTasks; }
            set
            {
                _showScheduledTasks = value;

                // Turning the window on shows it only while scheduling is enabled and closes it
                // otherwise; turning it off closes it only if it exists.
                if (_showScheduledTasks)
                {
                    if (_schedulingEnabled) ShowTaskWindow();
                    else CloseTaskWindow();
                }
                else
                {
                    if (_formScheduledTask != null) CloseTaskWindow();
                }
            }
        }

        /// <summary>
        /// Get sorted list of scheduled items
        /// </summary>
        public SortedList<Guid, C_ScheduledItem> ScheduledItems
        {
            get
            {
                return _scheduledItems;
            }
        }

        /// <summary>
        /// The schedules item that will run next
        /// </summary>
        public C_ScheduledItem CurrentlySheduled
        {
            get { return _currentlySheduled; }
            set
            {
                _currentlySheduled = value;

                // The timer is disarmed first, so assigning null leaves nothing armed.
                this.c_Scheduler.Enabled = false;

                if (_currentlySheduled != null)
                {
                    DateTime scheduledTime;

                    // Example: with ServerTime 10:00:00, an item at 10:05:00 and a local clock of
                    // 09:58:30, the local fire time is 10:03:30.
                    scheduledTime = DateTime.Now.Add(_currentlySheduled.ScheduledServerTime.Subtract(ServerTime));

                    this.c_Scheduler.ScheduledTime = scheduledTime;
                    this.c_Scheduler.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The SQL Server time
        /// </summary>
        public DateTime ServerTime
        {
            get
            {
                return _serverTime;
            }
        }

        /// <summary>
        /// Server time at start of ema scheduler start of tasks
        /// </summary>
        public DateTime StartServerTime
        {
            get
            {
                // The result is the earliest enabled item time, but never later than ServerTime,
                // and it equals ServerTime when no item is enabled. Example: ServerTime 12:00 with
                // enabled items at 11:50 and 12:10 gives 11:50.
                DateTime startTime = ServerTime;
                if (_scheduledItems != null && _scheduledItems.Count > 0)
                {
                    foreach (C_ScheduledItem scheduledItem in _scheduledItems.Values)
                    {
                        if (scheduledItem.Enabled)
                        {
                            if (scheduledItem.ScheduledServerTime < startTime)
                                startTime = scheduledItem.ScheduledServerTime;
                        }
                    }
                }
                return startTime;
            }
        }

        /// <summary>
        /// Get currently scheduled task from scheduled items
        /// </summary>
        /// <returns></returns>
        private C_ScheduledItem GetCurrentlyScheduled()
        {
            C_ScheduledItem retVal = null;
            // Starting at MaxValue lets the first enabled item win. On equal times the item met
            // first in GUID order is kept, and the result is null when none are enabled.
            DateTime maxTime = DateTime.MaxValue;
            if (_scheduledItems != null && _scheduledItems.Count > 0)
            {
                foreach (C_ScheduledItem scheduledItem in _scheduledItems.Values)
                {
                    if (scheduledItem.Enabled)
                    {
                        if (scheduledItem.ScheduledServerTime < maxTime)
                        {
                            maxTime = scheduledItem.ScheduledServerTime;
                            retVal = scheduledItem;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Get Tasks table
        /// </summary>
        public DataTable TableTasks
        {
            get
            {
                return _tableTasks;
            }
        }

        public bool IsScheduler
        {
            get { return _isScheduler; }
            set { _isScheduler = value; }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
        }

        public DataRow CurrentComputerRow
        {
            get { return _currentComputerRow; }
            set
            {
                _currentComputerRow = value;

                if (_currentComputerRow != null)
                {
                    try
                    {
                        // Any non-null value in Pc_SchedulingEnabled sets _isScheduler. A missing
                        // column throws and is caught, which clears it.
                        if (_currentComputerRow["Pc_SchedulingEnabled"] != DBNull.Value)
                        {
                            _isScheduler = true;
                        }
                        else
                        {
                            _isScheduler = false;
                        }
                    }
                    catch
                    {
                        _isScheduler = false;
                    }
                }
                else
                {
                    _isScheduler = false;
                }
            }
        }

        public DataTable TableComputer
        {
            get { return _tableComputer; }
            set { _tableComputer = value; }
        }

        /// <summary>
        /// Hidden from the designer's property grid.
        /// </summary>
        [Browsable(false)]
        public bool SchedulingEnabled
        {
            get
            {
                return _schedulingEnabled;
            }
            set
            {
                // Only a real change does anything. Switching on runs a full fetch-and-schedule
                // cycle at once and starts the fetch timer; switching off stops the fetch timer.
                if (value != _schedulingEnabled)
                {
                    _schedulingEnabled = value;

                    if (_schedulingEnabled)
                    {
                        RunTaskIfAny();
                    }
                    else
                    {
                        // Stop timer
                        timerGetTasks.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// This blocks in a DoEvents loop until RunWorkerCompleted clears _isBusy. That event is
        /// raised on the thread that started the worker, so the method has to run on the UI thread.
        /// </summary>
        private void RunTaskIfAny()
        {
            // First get server time from server
            _serverTime = Program.DataModul.GetServerTime();

            // Now start work
            C_GetTasksData data = new C_GetTasksData(
                Program.DataModul,
                StartServerTime,
                timerGetTasks.Interval);
            // StartServerTime and the timer interval are passed on, so that GetTasks looks back
            // one interval plus 100 ms before the earliest pending item.
            GetTasksAsyn(data);

            // Wait for backgroundWorder
            while (IsBusy)
            {
                // DoEvents lets the completion event and other UI messages be processed while
                // waiting, and the flag is polled every 100 ms.
                Application.DoEvents();
                Thread.Sleep(100);
            }
            // Start timer for next run
            timerGetTasks.Enabled = true;

            // Now start tasks if any
            RunTask();
        }

        public void RunTask()
        {
            if (!_schedulingEnabled)
                return;

            try
            {
                // First mark all scheduled task as diabled
                foreach (C_ScheduledItem scheduledItem in _scheduledItems.Values)
                {
                    // Every known item is marked disabled here. Rows fetched below re-enable or
                    // add items, and whatever is still disabled afterwards is removed.
                    scheduledItem.Enabled = false;
                }

                // New or changed scheduled and enabled tasks
                if (_tableTasks != null)
                {
                    foreach (DataRow row in _tableTasks.Rows)
                    {
                        // Last run
                        string lastRunString = Global_FunLib.GetFieldValueString(row, "Camp_DateLastRun");
                        DateTime lastRun = DateTime.MinValue;
                        // An empty or unparsable last-run value leaves MinValue, which the code
                        // below treats as never run.
                        DateTime.TryParse(lastRunString, out lastRun);

                        // Get Schedule
                        string scheduledTimeString = Global_FunLib.GetFieldValueString(row, "Camp_DateSchedule");
                        DateTime scheduledTime = DateTime.MinValue;
                        // Rows whose schedule does not parse are skipped, so a matching known item
                        // stays disabled and is removed.
                        if (DateTime.TryParse(scheduledTimeString, out scheduledTime))
                        {
                            Guid campaignGuid = Global_FunLib.GuidFromObject(Global_FunLib.GetFieldValueString(row, "Camp_Guid"));
                            string campaignName = Global_FunLib.GetFieldValueString(row, "Camp_Name");

                            if (_scheduledItems.Keys.Contains(campaignGuid))
                            {
                                // All items were just disabled, and only items at or after the
                                // reference are re-enabled or added, so StartServerTime equals
                                // ServerTime throughout this loop. A known campaign whose new time
                                // is already past is dropped; otherwise it takes the new time and
                                // is kept.
                                if (scheduledTime < StartServerTime)
                                {
                                    _scheduledItems.Remove(campaignGuid);
                                }
                                else
                                {
                                    _scheduledItems[campaignGuid].ScheduledServerTime = scheduledTime;
                                    _scheduledItems[campaignGuid].Enabled = true;
                                }
                            }
                            else
                            {
                                // Ignore every task that overdue
                                if (DateTime.Compare(scheduledTime, StartServerTime) >= 0)
                                {
                                    // Never run OR shoud run again 
                                    if ((lastRun == DateTime.MinValue) || (DateTime.Compare(lastRun, scheduledTime) <= 0))
                                    {                  
                                        // A new item is added only when the schedule is not past
                                        // and the campaign has never run or last ran at or before
                                        // its schedule. Example: with ServerTime 12:00 and a
                                        // schedule of 12:30, a last run of 11:00 adds an item, but
                                        // a last run of 12:45 does not.
                                        C_ScheduledItem scheduledItem = new C_ScheduledItem(
                                            campaignGuid, scheduledTime, campaignName);
                                        _scheduledItems.Add(campaignGuid, scheduledItem);
                                    }
                                }
                            }
                        }
                    }

                    // Now delete not enabled/removed tasks
                    for (int i = _scheduledItems.Count - 1; i >= 0; i--)
                    {
                        // Walking backwards by index means a removal does not shift the entries
                        // still to be visited.
                        C_ScheduledItem scheduledItem = _scheduledItems[_scheduledItems.Keys[i]];
                        if (!scheduledItem.Enabled)
                            _scheduledItems.Remove(scheduledItem.CampaignGuid);
                    }

                    // Get new current task
                    this.CurrentlySheduled = GetCurrentlyScheduled();

                    // Show task ?
                    try
                    {
                        // Errors from the window are swallowed so that they cannot stop the
                        // scheduling that follows.
                        if (_showScheduledTasks)
                            ShowTaskWindow();
                        else
                            CloseTaskWindow();
                    }
                    catch { }

                    // No task to run
                    this.c_Scheduler.Enabled = false;

                    // New current task to run?
                    if (CurrentlySheduled != null)
                    {
                        // Who is responsible for scheduling
                        Guid responsible = C_DataModulComputer.GetActiveSchedulerGuid(_tableComputer, this.ServerTime, timerGetTasks.Interval / 1000);
                        // Only the computer whose Pc_ComputerGuid equals the GUID returned for the
                        // active scheduler arms or fires the item. Every other instance keeps the
                        // list but does nothing. The look-back passed is the timer interval in
                        // seconds, 180 for the designer's 180000 ms.
                        Guid myGuid = Guid.Empty;

                        if( CurrentComputerRow != null )
                            myGuid = Global_FunLib.GuidFromObject(Global_FunLib.GetFieldValueString(CurrentComputerRow, "Pc_ComputerGuid"));

                        if ( responsible == myGuid )
                        {
                            // A future item is armed at its local fire time; an item at or before
                            // ServerTime fires immediately.
                            if (_currentlySheduled.ScheduledServerTime > this.ServerTime)
                            {
                                c_Scheduler.ScheduledTime = System.DateTime.Now.Add(CurrentlySheduled.ScheduledServerTime - this.ServerTime);
                                c_Scheduler.Enabled = true;
                            }
                            else
                            {
                                // Outdatet - run now!!
                                DoScheduledTask(this);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        #region Get task and computer background worker
        private void ShowTaskWindow()
        {
            // The form is rebuilt when it was never created or has been disposed, for example
            // after the user closed it.
            if (_formScheduledTask == null || _formScheduledTask.IsDisposed)
            {
                _formScheduledTask = new FormScheduledTasks(this);
            }

            _formScheduledTask.ScheduleItems = ScheduledItems;
            _formScheduledTask.Visible = true;
        }

        private void CloseTaskWindow()
        {
            if (_formScheduledTask != null)
            {
                _formScheduledTask.Visible = false;
                // The form is disposed and the field nulled, so the next ShowTaskWindow builds a
                // new form.
                _formScheduledTask.Dispose();
                _formScheduledTask = null;
            }
        }

        /// <summary>
        /// Carries the inputs for the worker thread. That includes the cultures of the thread that
        /// creates the object, because field initializers run at construction time.
        /// </summary>
        public class C_GetTasksData
        {
            private C_DataModul _dataModul;
            private int _intervalMiliseconds;
            private DateTime _serverTime = DateTime.MinValue;
            private CultureInfo _culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            private CultureInfo _cultureUI = System.Threading.Thread.CurrentThread.CurrentUICulture;

            public C_GetTasksData(C_DataModul dataModul, DateTime serverTime, int intervalMiliseconds)
            {
                _dataModul = dataModul;
                _serverTime = serverTime;
                _intervalMiliseconds = intervalMiliseconds;
            }

            public CultureInfo Culture
            {
                get { return _culture; }
                set { _culture = value; }
            }

            public CultureInfo CultureUI
            {
                get { return _cultureUI; }
                set { _cultureUI = value; }
            }

            public C_DataModul DataModul
            {
                get { return _dataModul; }
                set { _dataModul = value; }
            }

            public DateTime ServerTime
            {
                get { return _serverTime; }
                set { _serverTime = value; }
            }

            public int IntervalMiliseconds
            {
                get { return _intervalMiliseconds; }
                set { _intervalMiliseconds = value; }
            }
        }

        /// <summary>
        /// Run the GetTask on a seperat thread
        /// </summary>
        /// <param name="getTasksData"></param>
        public void GetTasksAsyn(C_GetTasksData getTasksData)
        {
            try
            {
                // Both tables are cleared before the worker starts, so they read null until
                // RunWorkerCompleted fills them. If a worker is already busy no new run starts,
                // _isBusy stays true, and the running worker's completion clears it.
                _isBusy = true;
                _tableComputer = null;
                _tableTasks = null;

                if (!backgroundWorkerGetTasks.IsBusy)
                {
                    backgroundWorkerGetTasks.RunWorkerAsync(getTasksData);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Get scheduled tasks
        /// </summary>
        public DataTable GetTasks(C_GetTasksData getTasksData)
        {
            // This runs on the worker thread, and any failure returns null instead of throwing.
            DataTable tableCamapaign = null;
            try
            {
                tableCamapaign = new DataTable("Table_Tasks");
                if (this._serverTime == DateTime.MinValue)
                    this._serverTime = getTasksData.ServerTime;

                // Tasks that already are activated
                string sql = "Select Camp_Name, Camp_Guid, Camp_DateSchedule, Camp_DateLastRun ";
                sql += "From Table_Campaign ";
                sql += "Where Camp_DateSchedule >= @Camp_DateSchedule ";
                // Only campaigns never run, or last run before their schedule, are returned, with
                // the newest schedule first.
                sql += " AND (Camp_DateLastRun is null OR Camp_DateLastRun < Camp_DateSchedule) ";
                sql += " ORDER BY Camp_DateSchedule desc ";

                using (DbDataAdapter adapter = C_DataModul.CreateDataAdapter(sql, getTasksData.DataModul.DbConnection, true, null))
                {
                    try
                    {
                        // The lower bound is StartServerTime minus one timer interval and 100 ms.
                        // For example, 12:00:00 with the 180000 ms interval gives 11:56:59.900.
                        adapter.SelectCommand.Parameters.Add(C_DataModul.CreateDbParameter(getTasksData.DataModul.DbConnection, "@Camp_DateSchedule", this.StartServerTime.AddMilliseconds(-getTasksData.IntervalMiliseconds - 100)));

                        adapter.Fill(tableCamapaign);
                    }
                    finally
                    {
                        // The select command is disposed explicitly, on top of the adapter's own
                        // using block.
                        if (adapter.SelectCommand != null)
                            adapter.SelectCommand.Dispose();
                    }
                }
            }
            catch
            {
                tableCamapaign = null;
            }
            return tableCamapaign;
        }

        /// <summary>
        /// Hold tasks amd computer result
        /// </summary>
        public class C_EmaShedulerResult
        {
            private DataTable _tableTasks;
            private DataTable _tableComputers;

            /// <summary>
            /// Either table may be null, since GetTasks returns null on failure.
            /// </summary>
            public C_EmaShedulerResult(DataTable tableTasks, DataTable tableComputers)
            {
                _tableTasks = tableTasks;
                _tableComputers = tableComputers;
            }

            public DataTable TableTasks
            {
                get { return _tableTasks; }
            }

            public DataTable TableComputers
            {
                get { return _tableComputers; }
            }
        }

        /// <summary>
        /// Scheduled and running tasks
        /// </summary>
        public class C_ScheduledItem
        {
            private string _campaignName;
            /// <summary>
            /// Set to true by DoScheduledTask, which then refuses to fire the same item again.
            /// </summary>
            private bool _isRunning;
            private DateTime _scheduledServerTime = DateTime.MinValue;
            private Guid _campaignGuid = Guid.Empty;
            /// <summary>
            /// New items start enabled, and RunTask uses Enabled as a keep mark during each
            /// refresh.
            /// </summary>
            private bool _enabled = true;

            public C_ScheduledItem(
                Guid campaignGuid, 
                DateTime scheduledTime,
                string campaignName)
            {
                _enabled = true;
                _campaignGuid = campaignGuid;
                _scheduledServerTime = scheduledTime;
                _campaignName = campaignName;
            }

            public DateTime ScheduledServerTime
            {
                get { return _scheduledServerTime; }
                set { _scheduledServerTime = value; }
            }

            public Guid CampaignGuid
            {
                get { return _campaignGuid; }
                set { _campaignGuid = value; }
            }

            public bool Enabled
            {
                get { return _enabled; }
                set { _enabled = value; }
            }

            public bool IsRunning
            {
                get { return _isRunning; }
                set { _isRunning = value; }
            }

            public string CampaignName
            {
                get { return _campaignName; }
            }
        }

        /// <summary>
        /// Run the GetTask in a new thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorkerGetTasks_DoWork(object sender, DoWorkEventArgs e)
        {
            // A null or wrongly typed argument leaves the result null.
            C_GetTasksData dataArgument = e.Argument as C_GetTasksData;
            C_EmaShedulerResult retVal = null;

            try
            {
                if (dataArgument != null)
                {
                    // Set current user culture info, otherwise sorted list cannot be found
                    Thread.CurrentThread.CurrentCulture = dataArgument.Culture;
                    Thread.CurrentThread.CurrentUICulture = dataArgument.CultureUI;

                    DataTable tableCampaign = GetTasks(dataArgument);

                    C_DataModulComputer dataModulComputer = new C_DataModulComputer(dataArgument.DataModul);
                    // The computer list is taken from TableComputers after RegisterComputer has
                    // been called with SaveModeEnum.None.
                    dataModulComputer.RegisterComputer(dataArgument.DataModul, false, C_DataModulComputer.SaveModeEnum.None);
                    
                    retVal = new C_EmaShedulerResult(tableCampaign, dataModulComputer.TableComputers);
                }
            }
            catch
            {
                // The rethrown exception reaches RunWorkerCompleted through its Error property.
                throw;
            }
            e.Result = retVal;
        }

        /// <summary>
        /// All tasks and computers is Got
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorkerGetTasks_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // If DoWork threw, reading e.Result throws; if the result is null, reading its
                // tables throws. Either way the catch leaves both tables null.
                C_EmaShedulerResult result = e.Result as C_EmaShedulerResult;

                _tableTasks = result.TableTasks;
                _tableComputer = result.TableComputers;

            }
            catch
            {
            }
            finally
            {
                // Clearing the flag in finally ensures the wait loop in RunTaskIfAny always ends.
                _isBusy = false;
            }
        }
        #endregion

        /// <summary>
        /// How to reset an marked as schduled task to a task not scheduled
        /// </summary>
        /// <param name="dataModul"></param>
        /// <param name="scheduledItem"></param>
        public void EndTask(
            C_DataModul dataModul, 
            C_ScheduledItem scheduledItem)
        {
            // GetTasks returns only campaigns last run before their schedule, so once the stamp is
            // at or after the scheduled time the campaign drops out of later fetches. Errors are
            // shown rather than thrown.
            try
            {
                // Mark Table_Campaign.Camp_DateLastRun to now
                C_DataModulComputer.SetCampaignFinisched(dataModul, scheduledItem.CampaignGuid, dataModul.GetServerTime());
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Run a the current sceduled task
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c_Scheduler_OnSchedule(object sender, EventArgs e)
        {
            DoScheduledTask(sender);
        }

        private void DoScheduledTask (object sender) 
        {
            // An item fires at most once, because IsRunning is set before the handlers run. A
            // later timer event or RunTask call for the same item then does nothing.
            if (CurrentlySheduled != null && !CurrentlySheduled.IsRunning)
            {
                CurrentlySheduled.IsRunning = true;

                // Send to the External system
                // Mark item as running
                if (_formScheduledTask != null)
                {
                    _formScheduledTask.ScheduleItems = this.ScheduledItems;
                }
                
                if (OnScheduledTime != null)
                {
                    C_ScheduledArgs scheduledArgument = new C_ScheduledArgs(this,CurrentlySheduled);
                    // Handlers receive the original sender, which is either c_Scheduler or this
                    // component, together with the current item.
                    OnScheduledTime(sender, scheduledArgument);
                }
            }
        }

        private void timerGetTasks_Tick(object sender, EventArgs e)
        {
            // Every 180000 ms, the interval set in the designer, the whole fetch-and-schedule
            // cycle runs again.
            RunTaskIfAny();
        }
    }
}
