/*
 * Main window logic for a bulk e-mail program. The constructor creates the shared C_DataModul and
 * log. BindData checks the database version, waits for any upgrade, and then builds the per-table
 * data modules, so that order has to be kept. Tile and shortcut clicks open child forms through
 * I_FormUtils, and the chosen tile's colour is stored in ColorLine for the header. Two long jobs
 * share the BusyMode flag and refuse to overlap: reading mail (ReadEmails, which calls
 * ReadAutoImport) and sending a campaign (RunCampaign, then runCampaign_OnSentMessage and
 * SendingFinished). Lup sets C_Data.ApplicationType from the licence code, and that type later
 * decides the daily sending limit and which footer labels are shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using C_UsLib;
using FenmeDor;
using EasyEmailClassLibrary;
using TalsaNix.Properties;
using FirebirdSql.Data.FirebirdClient;
using static Global_FunLib;
using HtmlEditorClassLibrary;
using MelreNoPublic;
using SoldeDex;
using LanraLix;
using Application = System.Windows.Forms.Application;
using Size = System.Drawing.Size;
using SizeF = System.Drawing.SizeF;
using DraleZo;
using System.Net;

namespace TalsaNix
{
    public partial class FormMain : I_Form
    {
        #region class variables ()

        /// <summary>
        /// Set once by LoadModule during construction. If it or its Instance is null there,
        /// LoadModule exits the UI thread's message loop.
        /// </summary>
        private C_UsLib.C_UsLibClientPublic _usLibClientPublic;

        #region DataSet
        /// <summary>
        /// Created when the field is initialised, so it exists before BindData. BindData makes it
        /// the data source of bindingSourceSubscriber, which is what gives
        /// bindingSourceSubscriber_AddingNew a DataView to add rows to.
        /// </summary>
        private DataTable _tabSubscriber = C_DataModulSubscriber.CreateSubscriberDataTable(true);
        /// <summary>
        /// Written only by bindingSourceCampaignView_CurrentChanged. Guid.Empty means the campaign
        /// view has no current row, or that row has a null Camp_GUID.
        /// </summary>
        private Guid _selectedCampaignGuid = Guid.Empty;
        #endregion DataSet  

        #region bool variables
        /// <summary>
        /// Gates the updates of the per-run progress form in runCampaign_OnSentMessage. The main
        /// ProgressInfo bar is updated whatever its value.
        /// </summary>
        private bool _showSendingReport = true;
        /// <summary>
        /// Lup shows FormExpire only while this is true. It is cleared when that dialog returns OK,
        /// or after the about dialog has been shown once.
        /// </summary>
        protected bool first = true;
        #endregion

        #region DataTable
        /// <summary>
        /// Filled by DataBindScript from the settings store and written back by SaveScript. It is
        /// also the data source of bindingSourceScript.
        /// </summary>
        private DataTable _tableScript;
        /// <summary>
        /// Not filled anywhere in this class; it is read and written only through the TableTemplate
        /// property.
        /// </summary>
        private DataTable _tableTemplate;
        /// <summary>
        /// Filled by DataBindEmbeddedScript, which adds a unique constraint on Set_Name.
        /// RunCampaign reads it through TableEmbeddedScript to prepare the scripts a campaign uses.
        /// </summary>
        private DataTable _tableEmbeddedScript;
        #endregion DataTable

        #region C_DataModul instances
        /// <summary>
        /// Built from C_Data.ConnectionString in BindDataModul. It is shared by the log,
        /// GetTableWord, CheckScheduler, RunCampaign and the close-time backup. If its construction
        /// throws, it stays null, and BindData then skips all database work.
        /// </summary>
        private C_DataModul _dataModul;
        /// <summary>
        /// These three modules are created in BindData only after the version check and the upgrade
        /// wait have finished. The subscriber and campaign modules take the bare connection; the
        /// account module takes the whole C_DataModul.
        /// </summary>
        private C_DataModulSubscriber _dataModulSubscriber;
        private C_DataModulCampaign _dataModulCampaign;
        private C_DataModulAccount _dataModulAccount;
        /// <summary>
        /// Created by DataBindScript only when the settings connection is open. It supplies
        /// GroupName for new script rows and performs SaveScript's update.
        /// </summary>
        private C_DataModulScript _dataModulScript;
        private C_DataModulEmbeddedScript _dataModulEmbeddedScript;
        /// <summary>
        /// Created by CheckScheduler. SetToNormalMode and SetToSchedulingMode call RegisterComputer
        /// on it, so CheckScheduler has to run before either of them.
        /// </summary>
        private C_DataModulComputer _dataModulComputer;
        #endregion data modul instances

        #region Enumerations
        /// <summary>
        /// None means idle. ReadEmails sets EmailReader for the length of a read, and RunCampaign
        /// sets EmailSender just before sending starts. IsBusy refuses a new job whenever the value
        /// is not None.
        /// </summary>
        public enum BusyModeEnum
        {
            None, EmailReader, EmailSender
        }
        #endregion Enumerations

        #region String variables
        /// <summary>
        /// When true, FormMain_Load shows labelDebug, with debugEmail appended to the text "Debug:
        /// ".
        /// </summary>
        public static bool isDebug = false;
        public static string debugEmail = "tester@mailbox.example";

        private string _selectedCampaignGroupId;
        #endregion

        /// <summary>
        /// Kept equal to bindingSourceUser.Current by bindingSourceUser_PositionChanged; it is null
        /// when there is no current row.
        /// </summary>
        private DataRowView _selectedUserRow;

        private BusyModeEnum _busyMode;

        /// <summary>
        /// Lup hands it the licence data and enables it. Nothing else in this class touches it.
        /// </summary>
        FenmeDor.C_Adwords adwords = new FenmeDor.C_Adwords();
        /// <summary>
        /// Set true by i_UpgradeDB_OnStartUpgrade and false by i_UpgradeDB_OnStopUpgrade. While it
        /// is true, BindData keeps pumping messages, reading mail is refused, and closing the
        /// window is cancelled.
        /// </summary>
        private bool _upgradeInProgress;

        /// <summary>
        /// A new instance is created for every send in RunCampaign. The running form's cancel
        /// button reaches it through _formCampaignRunning_OnCancelClick.
        /// </summary>
        private C_RunCampaign runCampaign;
        /// <summary>
        /// A new form is created per run. runCampaign_OnSentMessage fills it and shows it on the
        /// first Sent or Start event, and SendingFinished hides it.
        /// </summary>
        private FormCampaignRunning _formCampaignRunning;
        /// <summary>
        /// Reused from run to run; it is re-created only when it is null or has been disposed.
        /// </summary>
        private FormSendingReport formSendingReport;
        /// <summary>
        /// Stored because SendingFinished gets only the event arguments. It needs the mode to
        /// decide whether to show the "no messages" box and the sending report.
        /// </summary>
        private C_RunCampaign.RunCampaignModeEnum _runCampaignMode;
        private C_Log _log;

        /// <summary>
        /// The licence data object passed to Lup. GetStatValue rewrites its ApplicationDetails, and
        /// ShowWebPage reads its Code.
        /// </summary>
        protected C_UsLib.C_AppInfo.TStatValue _statValue = null;
        /// <summary>
        /// The previous key event and the previous Ctrl+Alt key. FormMain_KeyDown compares against
        /// them to detect two-key chords.
        /// </summary>
        private KeyEventArgs _lastKeyArg = null;
        private Keys _lastKey;
        /// <summary>
        /// When false, FormMain_FormClosing returns straight away: no confirmation, no handling of
        /// open child forms and no auto-backup.
        /// </summary>
        private bool _questionOnClose = true;
        /// <summary>
        /// Caches the rows of GetStatValue's statistics query. The query runs only while this list
        /// is empty, so after one successful read every later call reuses the same values.
        /// </summary>
        private List<string> counts = new List<string>();
        #endregion class variables

 

        #region Constructors
        /// <summary>
        /// Order matters here. Controls must exist before the data work, and the data module must
        /// exist before LoadModule and the header set-up.
        /// </summary>
        public FormMain()
        {
            #region .

            InitializeComponent();

            #region Create data
            // Any exception from BindDataModul or LoadModule is swallowed here, so the form is
            // still built. BindDataModul reports its own failures before this point.
            try
            {
                BindDataModul();

                #region Load Module

                LoadModule();
                #endregion
            }
            catch
            {
            }
            #endregion create data

            try
            {
                // Registers this form as the top form for I_FormUtils before any navigation can
                // happen.
                I_FormUtils.topForm = this;

                #region Initialization
                EasyEmailClassLibrary.C_IeSettings.IENavigationSound(false);

                // Assigning through the property runs its setter. That sets labelOpenAgend,
                // decides whether the back and help buttons are visible, and sets the header
                // colour for the start screen.
                OpenFormsText = "";
                #endregion
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }


            #endregion
        }
        #endregion

 
        #region Databinding
        /// <summary>
        /// Creates only the connection wrapper and the log that shares it. The table modules wait
        /// for BindData, which first checks and upgrades the schema.
        /// </summary>
        public void BindDataModul()
        {
            #region .
            try
            { 
             
                _dataModul = new C_DataModul(C_Data.ConnectionString);
                _log = new C_Log(_dataModul);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            #endregion
        }
        public DataTable TableEmbeddedScript
        {
            get { return _tableEmbeddedScript; }
            set { _tableEmbeddedScript = value; }
        }

        /// <summary>
        /// Returns true only when CheckDBVersion finished without throwing. It returns false when
        /// _dataModul or its connection is missing, in which case nothing else runs. The module
        /// set-up, FillAccounts and LoadConfiguration still run after a failed version check, as
        /// long as the connection exists.
        /// </summary>
        public bool BindData()
        {
            #region .
            bool ret = false;
            try
            {
                #region Open database

                if (_dataModul != null && _dataModul.DbConnection != null)
                {
                    try
                    {
                        // For an older schema this starts i_UpgradeDB.DoUpgrade. Its
                        // OnStartUpgrade event sets UpgradeInProgress, which the wait loop below
                        // depends on.
                        CheckDBVersion();
                        ret = true;
                    }
                    catch (Exception ex)
                    {
                        ret = false;
                        C_Exception.ShowException(ex);
                    }


                    #region show progress info
                    // Holds the wait form's current text, so it can be put back once the upgrade
                    // message is no longer needed.
                    string waitText = null;
                    try
                    {
                        if (UpgradeInProgress)
                        {
                            // The shared wait form is re-created if an earlier step closed it,
                            // because the upgrade message needs a live window.
                            if (Program.FormWait == null || Program.FormWait.IsDisposed)
                            {
                                Program.FormWait = new FormWait();
                            }
                            waitText = Program.FormWait.labelText.Text;
                            Program.FormWait.labelText.Text = Resources.UpgradeDBIsRunning;
                            Program.FormWait.progressBarWait.Visible = true;
                            Program.FormWait.Visible = true;
                        }
                    }
                    catch
                    {
                    }

                    // Pumps messages until i_UpgradeDB_OnStopUpgrade clears the flag. The upgrade
                    // events run on this UI thread, so without DoEvents the flag could never
                    // change. The loop ends only through that event.
                    while (UpgradeInProgress)
                    {
                        Application.DoEvents();
                    }

                    try
                    {
                        // The old text is restored only when one was saved, that is, only when an
                        // upgrade was in progress. The progress bar is hidden in either case.
                        if (!string.IsNullOrEmpty(waitText))
                        {
                            Program.FormWait.labelText.Text = waitText;
                        }
                        Program.FormWait.progressBarWait.Visible = false;
                    }
                    catch
                    {
                    }
                    #endregion

                    #region C_DataModul objects
                    try
                    {
                        // These modules are built after the wait loop, so they are never created
                        // while the schema is being changed.
                        _dataModulSubscriber = new C_DataModulSubscriber(_dataModul.DbConnection);
                        _dataModulCampaign = new C_DataModulCampaign(_dataModul.DbConnection);
                        _dataModulAccount = new C_DataModulAccount(_dataModul);
                    }
                    catch (Exception ex)
                    {
                        C_Exception.ShowException(ex);
                    }

                    #endregion

 
                    // Loads the account table before anything reads it. FillAccounts reports its
                    // own failure, for example when _dataModulAccount could not be built above.
                    FillAccounts();
                    bindingSourceSubscriber.DataSource = _tabSubscriber;

                    // Restores the saved window size and position once the data is ready.
                    LoadConfiguration();
                }
                #endregion
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }


            #endregion
            return ret;
        }
        #endregion

        public C_UsLib.C_UsLibClientPublic UsLibClientPublic
        {
            get { return _usLibClientPublic; }
        }

        /// <summary>
        /// C_Data.ApplicationType is global state. CheckScheduler, ShowLicense and RunCampaign's
        /// free and trial limit all read it.
        /// </summary>
        protected void SetAppMode(C_Data.ApplicationTypeEnum appMode)
        {
            C_Data.ApplicationType = appMode;
        }

        #region Lup

        #region GetStatValue
        /// <summary>
        /// Adds diagnostic details to the licence object and returns that same object. When
        /// _statValue is null it does nothing and returns null.
        /// </summary>
        public C_UsLib.C_AppInfo.TStatValue GetStatValue()
        {
            #region .
            try
            {
                if (_statValue != null)
                {
                    string statMore = "";

                    #region count
                    // The counts are gathered only when Program.DataModul's connection is open.
                    // Otherwise the details read "No connected".
                    if (Program.DataModul != null && Program.DataModul.DbConnection != null
                        && Program.DataModul.DbConnection.State == ConnectionState.Open)
                    {
 
                        // The query runs only once counts is empty again, so a failed attempt is
                        // retried on the next call and a successful one is never repeated.
                        if (_dataModul != null && counts.Count <= 0)
                        {
                            string conBack = _dataModul.ConnectionString;
                            // The connection string gets a 10-second ConnectTimeout so an
                            // unreachable server does not block for long. If
                            // SqlConnectionStringBuilder cannot parse the string, the original
                            // string is kept.
                            try
                            {
                                conBack = new SqlConnectionStringBuilder(conBack) { ConnectTimeout = 10 }.ConnectionString;
                            }
                            catch
                            {
                            }

                            {
                                // A separate short-lived connection is used for this query. If
                                // opening or querying fails, the empty catch below leaves counts
                                // empty.
                                DbConnection con = new SqlConnection(conBack);
                                try
                                {
                                    con.Open();
                                    string sql = "";


                                    // The SQL Server query returns 13 single-column rows: the
                                    // server product version, the highest schema version, and then
                                    // eleven table counts. The Firebird query has no
                                    // server-version row and returns 12.
                                    switch (C_Data.DatabaseType)
                                    {
                                        case C_DataModul.DatabaseTypeEnum.MsSqlServer:
                                            sql = @"
SELECT SERVERPROPERTY('productversion') CNT
UNION ALL
SELECT MAX(VerDB_VersionDB) CNT FROM Table_VersionDB
UNION ALL
SELECT COUNT(*) CNT FROM Table_Campaign
UNION ALL
SELECT COUNT(*) CNT FROM Table_Subscriber
UNION ALL
SELECT COUNT(*) CNT FROM Table_SubscriberList
UNION ALL
SELECT COUNT(*) CNT FROM Table_BlockList
UNION ALL
SELECT COUNT(*) CNT FROM Table_Pop
UNION ALL
SELECT COUNT(*) CNT FROM Table_SentMessage Where SentM_SentType = 'F'
UNION ALL
SELECT COUNT(*) CNT FROM Table_SentMessage Where SentM_SentType Is Null OR SentM_SentType <> 'F'
UNION ALL
SELECT COUNT(*) CNT FROM Table_IncomingEmail
UNION ALL
SELECT COUNT(*) CNT FROM Table_Template
UNION ALL
SELECT COUNT(*) CNT FROM Table_Imported
UNION ALL
SELECT COUNT(*) CNT FROM table_unsubscribe
";
                                            break;
                                        case C_DataModul.DatabaseTypeEnum.Firebird:
                                            sql = @"
SELECT MAX(VerDB_VersionDB) CNT FROM Table_VersionDB
UNION ALL
SELECT COUNT(*) CNT FROM Table_Campaign
UNION ALL
SELECT COUNT(*) CNT FROM Table_Subscriber
UNION ALL
SELECT COUNT(*) CNT FROM Table_SubscriberList
UNION ALL
SELECT COUNT(*) CNT FROM Table_BlockList
UNION ALL
SELECT COUNT(*) CNT FROM Table_Pop
UNION ALL
SELECT COUNT(*) CNT FROM Table_SentMessage Where SentM_SentType = 'F'
UNION ALL
SELECT COUNT(*) CNT FROM Table_SentMessage Where SentM_SentType Is Null OR SentM_SentType <> 'F'
UNION ALL
SELECT COUNT(*) CNT FROM Table_IncomingEmail
UNION ALL
SELECT COUNT(*) CNT FROM Table_Template
UNION ALL
SELECT COUNT(*) CNT FROM Table_Imported
UNION ALL
SELECT COUNT(*) CNT FROM table_unsubscribe
";
                                            break;
                                        // For MsSqlCompact, and for any other type, sql stays
                                        // empty. The command then fails inside the try, and counts
                                        // stays empty.
                                        case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
                                            break;
                                        default:
                                            break;
                                    }

                                    DbCommand cmd = C_DataModul.CreateDbCommand(sql, con);
                                    DbDataReader dr = cmd.ExecuteReader();
                                    while (dr.Read())
                                    {
                                        // Each row's single CNT value is stored as text, in the
                                        // order the query returned it.
                                        counts.Add(dr[0].ToString());
                                    }

                                }
                                catch
                                {
                                }
                                finally
                                {
                                    // The connection is closed even after a failed read, and any
                                    // error while closing is ignored.
                                    try
                                    {
                                        if (con != null && con.State == ConnectionState.Open)
                                        {
                                            con.Close();
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        // Labels are attached by position. For example, counts {"x", "42", "7"}
                        // gives "Srv=x, DataV=42, Camp=7". Rows beyond the thirteenth get no
                        // label.
                        for (int i = 0; i < counts.Count; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    statMore += string.Format("Srv={0}", counts[i]);
                                    break;
                                case 1:
                                    statMore += string.Format(", DataV={0}", counts[i]);
                                    break;
                                case 2:
                                    statMore += string.Format(", Camp={0}", counts[i]);
                                    break;
                                case 3:
                                    statMore += string.Format(", Addr={0}", counts[i]);
                                    break;
                                case 4:
                                    statMore += string.Format(", List={0}", counts[i]);
                                    break;
                                case 5:
                                    statMore += string.Format(", Block={0}", counts[i]);
                                    break;
                                case 6:
                                    statMore += string.Format(", Pop={0}", counts[i]);
                                    break;
                                case 7:
                                    statMore += string.Format(", Sent={0}", counts[i]);
                                    break;
                                case 8:
                                    statMore += string.Format(", Test={0}", counts[i]);
                                    break;
                                case 9:
                                    statMore += string.Format(", In={0}", counts[i]);
                                    break;
                                case 10:
                                    statMore += string.Format(", Templ={0}", counts[i]);
                                    break;
                                case 11:
                                    statMore += string.Format(", Aim={0}", counts[i]);
                                    break;
                                case 12:
                                    statMore += string.Format(", Un={0}", counts[i]);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {
                        statMore += "No connected";
                    }
                    #endregion

                    try
                    {
                        // Reads the auto-import statistics that ReadAutoImport stores under the
                        // same key, and adds them as AI=… only when they are not empty.
                        string s = C_Functions.GetUserValueString("AutoImport", "");
                        if (!string.IsNullOrEmpty(s))
                        {
                            statMore += ", AI=" + s;
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        // The history value is always appended, even when it is empty.
                        statMore += ", History= " + C_Functions.GetUserValueString("ServerHistory", "");
                    }
                    catch
                    {
                    }

                    try
                    {
                        string unknownDesign = C_Functions.GetUserValueString("UnknownDesignObject", null);
                        if (!string.IsNullOrEmpty(unknownDesign))
                        {
                            statMore += ", " + unknownDesign;
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        // HTML-encodes the collected text so characters such as <, > and & become
                        // entities before the text goes into ApplicationDetails.
                        statMore = HttpUtility.HtmlEncode(statMore);
                    }
                    catch  
                    {
                    }

                    string exceptionString = C_Exception.GetLastException();

                    // Final shape: "Server=<version>, <encoded details>, <last exception text>".
                    string ap = string.Format("Server={0}, {1}, {2}", C_Data.ServerVersionCurrent, statMore, exceptionString);
                    _statValue.ApplicationDetails = ap;
                }
               
            }
            catch
            {
            }

            return _statValue;
            #endregion
        }
        #endregion

       
        /// <summary>
        /// Receives the licence state, sets the application type from it, and updates the licence
        /// panel. It also shows FormExpire and the about dialog, but only on the first call.
        /// </summary>
        public void Lup(C_UsLib.C_AppInfo.TStatValue statValue)
        {
            _statValue = statValue;
            if (first)
            {
                DialogResult result = FormExpire.ShowModal(statValue, 14);
                // If FormExpire returns OK, first becomes false and the about dialog below is
                // skipped. Any other result keeps first true, so the about dialog is shown once
                // and then clears it.
                first = !(result == DialogResult.OK);
            }
            if (_statValue != null)
            {
                if (_statValue.Valid)
                {

                    #region check demo

                    // The code is upper-cased so that, for example, "emp" still matches "EMP". Any
                    // code not listed falls through to Free.
                    string stringCode = _statValue.Code.ToUpper();

                    switch (stringCode)
                    {
                        case "EMT":
                            SetAppMode(C_Data.ApplicationTypeEnum.Trial);
                            break;
                        case "EMP":
                            SetAppMode(C_Data.ApplicationTypeEnum.Professional);
                            break;

                        case "EMPW":
                            SetAppMode(C_Data.ApplicationTypeEnum.ProfessionalWeb);
                            break;
                        case "EMN":
                            SetAppMode(C_Data.ApplicationTypeEnum.Enterprise);
                            break;
                        case "EMNW":
                            SetAppMode(C_Data.ApplicationTypeEnum.EnterpriseWeb);
                            break;
                        case "EMG":
                            SetAppMode(C_Data.ApplicationTypeEnum.NGO);
                            break;
                        default:
                            SetAppMode(C_Data.ApplicationTypeEnum.Free);
                            break;
                    }

                    #endregion

                  
                    ShowLicense(_statValue);
                }
                else
                {
                    // An invalid licence still fills the licence panel, but the program runs as
                    // Free.
                    SetAppMode(C_Data.ApplicationTypeEnum.Free);
                    ShowLicense(_statValue);
                }

                // Random.Next excludes its upper bound, so the interval lands between 240000 and
                // 899999 ms, which is 4 to just under 15 minutes.
                Random r = new Random();
                timerAdwords.Interval = r.Next(240000, 900000);
                timerAdwords.Enabled = true;
                try
                {
                    adwords.StatValue = _statValue;
                    adwords.Enabled = true;
                }
                catch
                {
                }
            }
            else
            {
                // With no licence data at all, the program runs as Trial.
                SetAppMode(C_Data.ApplicationTypeEnum.Trial);
            }

            if (first)
            {
                #region ShowAbout

                first = false;
                if (_statValue == null)
                {
                    GetStatValue();
                }
                // The caption is built from the licence's application name and the application
                // type that was just set.
                FormAboutEma.ShowDialog(this, _statValue, true, 3000, _statValue.ApplicationName + " - " + C_Data.ApplicationType);
                #endregion
            }
        }

        public void LBad()
        {
        }
        /// <summary>
        /// CloseWithoutQuestion and c_UpdateProgram_OnExitApplication clear this, so those paths
        /// close without any prompt.
        /// </summary>
        public bool QuestionOnClose
        {
            get { return _questionOnClose; }
            set { _questionOnClose = value; }
        }

        #endregion Lup

        #region Scheduler
        /// <summary>
        /// Registers this computer and, if it is marked as the scheduler, switches to tray mode
        /// without asking. Both branches run the same steps, so the application type does not
        /// change the result here.
        /// </summary>
        public void CheckScheduler()
        {
            switch (C_Data.ApplicationType)
            {
                case C_Data.ApplicationTypeEnum.Enterprise:
                case C_Data.ApplicationTypeEnum.EnterpriseWeb:
                case C_Data.ApplicationTypeEnum.NGO:
                    #region Enterprise
                    try
                    {
                        _dataModulComputer = new C_DataModulComputer(_dataModul);
                        // The registered row is stored on the scheduler component before
                        // IsScheduler is read on the next line.
                        c_EmaScheduler.CurrentComputerRow =
                            _dataModulComputer.RegisterComputer(_dataModul, true, C_DataModulComputer.SaveModeEnum.None);
                        if(c_EmaScheduler.IsScheduler)
                        {
                            SetToSchedulingMode(true);
                        }

                    }
                    catch (Exception ex)
                    {
                        C_Exception.ShowException(ex);
                    }
                    #endregion

                    break;

                default:
                    #region not
                    try
                    {
                        _dataModulComputer = new C_DataModulComputer(_dataModul);
                        c_EmaScheduler.CurrentComputerRow = _dataModulComputer.RegisterComputer(_dataModul, true, C_DataModulComputer.SaveModeEnum.None);
                        if (c_EmaScheduler.IsScheduler)
                        {
                            SetToSchedulingMode(true);
                        }
                    }
                    catch (Exception ex)
                    {
                        C_Exception.ShowException(ex);
                    }

                    #endregion
                    break;
            }
            return;
        }

        /// <summary>
        /// Forwards to the scheduler component. ReadEmails, ReadAutoImport and SetToNormalMode read
        /// or change it to keep dialogs out of unattended runs.
        /// </summary>
        public bool SchedulingMode
        {
            get
            {
                return c_EmaScheduler.SchedulingEnabled;
            }
            set
            {
                c_EmaScheduler.SchedulingEnabled = value;
            }
        }

        #endregion

        #region ColorLine

        /// <summary>
        /// Each tile and shortcut click sets this to the clicked tile's BackColor.
        /// ShowTopHeaderColorLine reads it the next time the header is recoloured.
        /// </summary>
        private Color _colorLine = SystemColors.Control;

        public Color ColorLine
        {
            get { return _colorLine; }
            set { _colorLine = value; }
        }

        /// <summary>
        /// Called from the OpenFormsText setter. When true, the header, the back button and the
        /// progress strip take ColorLine, with the back button's ForeColor equal to its BackColor.
        /// When false, the header and progress strip take panelMain's colour and the back button
        /// keeps its last colours.
        /// </summary>
        private void ShowTopHeaderColorLine(bool showCL)
        {

            if (showCL)
            {

                panelTopHeader.BackColor = this.ColorLine;
                buttonTopBack.BackColor = this.ColorLine;
                buttonTopBack.ForeColor = this.ColorLine;
                panelTopHeader.BackColor = this.ColorLine;
                ProgressInfo.ColorLine = this.ColorLine;
                
            }
            else
            {
                panelTopHeader.BackColor = panelMain.BackColor;
                ProgressInfo.ColorLine = panelMain.BackColor;
            }
        }
        #endregion ColorLine

        #region UpgradeInProgress
        public bool UpgradeInProgress
        {
            get
            {
                return _upgradeInProgress;
            }
            set
            {
                _upgradeInProgress = value;
            }
        }
        #endregion

        #region FillDataSets

        #region FillAccounts
        /// <summary>
        /// The data set is cleared first, so that repeated calls, such as the one ReadEmails makes
        /// before every read, do not add the accounts twice.
        /// </summary>
        public void FillAccounts()
        {
            #region .
            try
            {
                c_DataSetAccount.Clear();
                this._dataModulAccount.Fill(c_DataSetAccount, null);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            #endregion
        }
        #endregion

        #region BusyMode
        public BusyModeEnum BusyMode
        {
            get
            {
                return _busyMode;
            }
            set 
            { 
                _busyMode = value; 
            }
        }

        #endregion

        #endregion

        #region FormMain EventHandlers
        #region Start

        #region Load
 
        /// <summary>
        /// Blocks until the splash form closes, then disposes it.
        /// </summary>
        private void SplashForm()
        {
            #region .
            FormSplash f = new FormSplash();
            f.ShowDialog();
            
            f.Dispose();

            #endregion
        }

        #endregion Load

        #region LoadConfiguration

        /// <summary>
        /// Restores the size and position saved by SaveConfiguration when the form last closed.
        /// </summary>
        private void LoadConfiguration()
        {
            SettingUtils.LoadSizeAndPostion(this);
        }

        #endregion LoadConfiguration

        #endregion start

        #region SaveConfiguration
        private void SaveConfiguration()
        {
            SettingUtils.SaveSizeAndPostion(this);
        }
        #endregion
        #region selections
        public DataRowView SelectedUserRow
        {
            get { return _selectedUserRow; }
        }
        /// <summary>
        /// Id of selected campaign group
        /// </summary>
        public string SelectedCampaignGroupId
        {
            // Only stored here; nothing in this class reads it.
            get { return _selectedCampaignGroupId; }
            set { _selectedCampaignGroupId = value; }
        }
        /// <summary>
        /// Guid of selected campaign
        /// </summary>
        public Guid SelectedCampaignGuid
        {
            get { return _selectedCampaignGuid; }
        }

        #endregion

        #region Closing
        /// <summary>
        /// FormClosed fires only when FormMain_FormClosing did not cancel. It saves the layout
        /// first, then deletes the temporary folder.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {

            SaveConfiguration();
            DeleteTempFolders();
        }

        public void DeleteTempFolders()
        {

            try
            {
                // Path.GetTempPath already ends with a separator, so this gives the temp path plus
                // a fixed folder, plus Application.ProductName, with a trailing backslash. Any
                // failure while deleting is ignored.
                string tempFolder = Path.GetTempPath() + @"EvraLia\"+ Application.ProductName+ @"\";
                C_Functions.DeleteDirRecursively(tempFolder);
            }
            catch
            {
            }
        }
        #endregion 

        private string _openFormsText;
        public string OpenFormsText
        {
            get { return _openFormsText; }
            set
            {
                _openFormsText = value;
                labelOpenAgend.Text = value;
                // The back button shows when the shortcut bar is visible or the text is not empty,
                // and help follows it. For example, with the bar hidden and "" assigned, both hide
                // and the header matches panelMain. The bar's visibility is read only here, so set
                // this after ShowPanelTopButtons.
                buttonTopBack.Visible = panelTopButtons.Visible || !string.IsNullOrEmpty(value);
                buttonTopHelp.Visible = buttonTopBack.Visible;
                
                ShowTopHeaderColorLine(buttonTopBack.Visible);
            }
        }

        private bool _metroPanelVisible;
        /// <summary>
        /// Shows or hides the tile panel and the bottom panel together.
        /// </summary>
        public bool MetroPanelVisible
        {
            get
            {
                return _metroPanelVisible;
            }
            set
            {
                _metroPanelVisible = value;


                flowLayoutPanelMetro.Visible = _metroPanelVisible;
                panelBottom.Visible = _metroPanelVisible;

            }
        }


 
        #region PanelTop
        /// <summary>
        /// For the five listed form types the shortcut bar is shown, minus the button for the
        /// current form. For example, Campaign hides buttonTopCampaign and panelTopCampaignLeft and
        /// shows the other three buttons and panels. Noname shows all four. Every other form type
        /// hides the whole bar.
        /// </summary>
        public void ShowPanelTopButtons(formTypeIndex aktualFormType)
        {
            #region .
            Button ColoringButton = null;


            switch (aktualFormType)
            {
                case formTypeIndex.Noname:
                case formTypeIndex.Campaign:
                case formTypeIndex.Address:
                case formTypeIndex.Statistics:
                case formTypeIndex.BlockList:
                    #region Create buttons with color lines
                    panelTopCampaignLeft.Visible = true;
                    panelTopAddressListLeft.Visible = true;
                    panelTopStatisticsLeft.Visible = true;
                    panelTopBlockListLeft.Visible = true;
                    if (aktualFormType == formTypeIndex.Campaign)
                    {
                        ColoringButton = buttonTopCampaign;
                        panelTopCampaignLeft.Visible = false;
                    }

                    if (aktualFormType == formTypeIndex.Address)
                    {
                        ColoringButton = buttonTopAddressList;
                        panelTopAddressListLeft.Visible = false;
                    }

                    if (aktualFormType == formTypeIndex.BlockList)
                    {
                        ColoringButton = buttonTopBlockList;
                        panelTopBlockListLeft.Visible = false;
                    }
                    if (aktualFormType == formTypeIndex.Statistics)
                    {
                        ColoringButton = buttonTopStatistics;
                        panelTopStatisticsLeft.Visible = false;
                    }


                    // Only Button controls are touched here; the left-hand spacer panels were
                    // already set above.
                    foreach (Control ctr in panelTopButtons.Controls)
                    {
                        if (ctr is Button && ctr != ColoringButton)
                        {
                            ctr.Visible = true;
                        }
                    }
                    // The hidden button is chosen last, so the loop cannot bring it back.
                    if (ColoringButton != null)
                    {
                        ColoringButton.Visible = false;
                    }
                    panelTopButtons.Visible = true;
                    break;
                #endregion
                default:
                    panelTopButtons.Visible = false;//hide panel
                    break;
            }

            #region Enable - Disable panelTopButtons
            // Keeps the bar disabled whenever it is hidden.
            this.panelTopButtons.Enabled = this.panelTopButtons.Visible;
            #endregion
            #endregion .
        }

        /// <summary>
        /// Also wired to buttonTopCampaign, c_MetroLineCampaign and c_MetroLineStart. Nothing
        /// happens unless I_FormUtils.CheckAvailability returns true. The colour is stored before
        /// the form is shown.
        /// </summary>
        private void c_MetroButtonCampaign_Click(object sender, EventArgs e)
        {
            if (I_FormUtils.CheckAvailability())
            {
                this.ColorLine = c_MetroButtonCampaign.BackColor;
                I_FormUtils.ShowForm(formTypeIndex.Campaign);
            }
        }

        /// <summary>
        /// Shared with buttonTopBlockList.
        /// </summary>
        private void c_MetroButtonBlockList_Click(object sender, EventArgs e)
        {
            if (I_FormUtils.CheckAvailability())
            {
                this.ColorLine = c_MetroButtonBlockList.BackColor;

                I_FormUtils.ShowForm(formTypeIndex.BlockList);
            }



        }

        private void c_MetroButtonHelp_Click(object sender, EventArgs e)
        {
            #region .

            ShowWebHelp();
            #endregion .
        }

        /// <summary>
        /// There is no try here, so a failure to start the help URL goes up to the click handler
        /// that called this. The link handlers further down catch their failures instead.
        /// </summary>
        private static void ShowWebHelp()
        {
            Process.Start(Resources.URL_TalsaNixHelpPage);
        }

        /// <summary>
        /// Closes the child form that is currently shown; the true argument is passed through to
        /// I_FormUtils.CloseActualForm.
        /// </summary>
        private void buttonTopBack_Click(object sender, EventArgs e)
        {
            I_FormUtils.CloseActualForm(true);
        }
        #endregion
        /// <summary>
        /// Settings are blocked only when Options and UserRights both exist and SettingsEditEnabled
        /// is false. If the check itself throws, the error is shown and the settings form still
        /// opens.
        /// </summary>
        private void c_MetroButtonSettings_Click(object sender, EventArgs e)
        {

            #region .
            try
            {
                if (Program.Options != null && Program.Options.UserRights != null && !Program.Options.UserRights.SettingsEditEnabled)
                {
                    FormUserRestriction.ShowFormDialog();
                    return;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            this.ColorLine = c_MetroButtonSettings.BackColor;
            I_FormUtils.ShowForm(formTypeIndex.Setting);
            #endregion

        }
        /// <summary>
        /// Shared with buttonTopAddressList and c_MetroLineAddress.
        /// </summary>
        private void c_MetroButtonAddressList_Click(object sender, EventArgs e)
        {
            if (I_FormUtils.CheckAvailability())
            {
                this.ColorLine = c_MetroButtonAddressList.BackColor;
                I_FormUtils.ShowForm(formTypeIndex.Address);
            }
        }
        /// <summary>
        /// The tile colour is set even when an upgrade then stops the read. ReadEmails is asked to
        /// show both the start-date dialog and the result dialogs.
        /// </summary>
        private void c_MetroButtonIncomingData_Click(object sender, EventArgs e)
        {
            if (I_FormUtils.CheckAvailability())
            {

                this.ColorLine = c_MetroButtonIncomingData.BackColor;
                if (UpgradeIsRunning())
                {
                    return;
                }


                ReadEmails(true, true);
            }

            
        }
        private void c_MetroButtonStatistics_Click(object sender, EventArgs e)
        {
            if (I_FormUtils.CheckAvailability())
            {
                this.ColorLine = c_MetroButtonStatistics.BackColor;
                I_FormUtils.ShowForm(formTypeIndex.Statistics);
            }
        }
        #region FormMain_FormClosing
        /// <summary>
        /// Decides in this order. A running upgrade cancels the close. A Windows shutdown with
        /// fewer than two child forms open closes at once. A cleared QuestionOnClose closes at
        /// once. An open child form is closed and the close cancelled, so each request closes one
        /// form. With no child forms the user may be asked to confirm. The auto-backup runs last.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region .
            try
            {
                #region base

                // The close is allowed by default; each branch below only needs to set Cancel to
                // true.
                e.Cancel = false;
                #endregion

                #region IsRunning
                try
                {
                    if (UpgradeIsRunning())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                catch
                {
                }

                #endregion

                try
                {
                    // During shutdown with two or more child forms open, the branch further down
                    // cancels the close without closing any form.
                    if (e.CloseReason == CloseReason.WindowsShutDown && I_FormUtils.openFormsOrder.Count < 2)
                    {
                        return;
                    }
                }
                catch  
                {
                }

                #region question on close
                if (!this.QuestionOnClose)
                {
                    return;
                }
                #endregion

                if (I_FormUtils.openFormsOrder.Count > 0)
                {
                    if (e.CloseReason != CloseReason.WindowsShutDown)
                    {
                        I_FormUtils.CloseActualForm(true);
                    }
                    e.Cancel = true;
                }
                else
                {
                    // The confirmation can be turned off through the ShowCloseDialog user value,
                    // which defaults to true.
                    bool showCloseDialog = C_Functions.GetUserValueBoolean("ShowCloseDialog", true);
                    if (showCloseDialog && I_MessageBox.Show(this, I_Functions.getResourceString("CloseApplicationDialog"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }

                if (!e.Cancel)
                {
                    try
                    {
                        // The backup runs only when options exist, AutoBackup is enabled, and the
                        // main connection is open.
                        if (_dataModul != null && _dataModul.DbConnection != null && Program.Options != null && Program.Options.AutoBackup !=null && Program.Options.AutoBackup.Enabled && _dataModul.DbConnection.State == ConnectionState.Open)
                        {
                            // Starts as Yes, so when ShowQuestion is off the backup runs without
                            // asking.
                            DialogResult autBackupDR = DialogResult.Yes;
                            if(Program.Options.AutoBackup.ShowQuestion)
                            {
                                autBackupDR = I_MessageBox.Show(this,Resources.AutoBackup,Resources.Question,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                            }
                            if (autBackupDR == DialogResult.Yes)
                            {
                                FormWait f = new FormWait();
                                f.labelText.Text = Resources.AutoBackupProgress;
                                try
                                {
                                    f.Show();
                                    // Lets the wait form paint before the backup blocks the
                                    // thread.
                                    Application.DoEvents();

                                    string folder = C_Functions.GetUserValueString("BackupPath", C_Data.DefaultBackupPath);
                                    // Passed with its {0} placeholder still in place; this method
                                    // does not fill it.
                                    string fileName = "TalsaNixBackup_{0}.BAK";
                                    // Only the directory part of the stored path is kept. For
                                    // example, "C:\Backups\db.bak" becomes "C:\Backups".
                                    if (folder != null) { folder = Path.GetDirectoryName(folder); }

                                    C_DataModul.BackupDatabaseAuto(_dataModul.DbConnection, folder, fileName, Program.Options.AutoBackup.OnePerDay, Program.Options.AutoBackup.BackupLimit);
                                    
                                }
                                catch
                                {
                                    // The rethrow reaches the catch around this block, which shows
                                    // the error. Cancel stays false, so the application still
                                    // closes.
                                    throw;
                                }
                                finally
                                {
                                    try
                                    {
                                        f.Visible = false;
                                        f.Dispose();
                                    }catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exclose)
                    {
                        C_Exception.ShowException(exclose);
                    }
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            #endregion region
        }
        #endregion

        /// <summary>
        /// Every AddingNew handler here follows one pattern. The row is created in the bound
        /// DataView, its key is filled, and it is returned in e.NewObject so the BindingSource uses
        /// this row instead of making its own. The handler then moves Position onto it. GUIDs use
        /// the "N" format: 32 hex digits with no hyphens.
        /// </summary>
        private void bindingSourceCampaign_AddingNew(object sender,
                                                     System.ComponentModel.AddingNewEventArgs e)
        {
            #region .
            // The cast works because the designer binds this source to Table_Campaign of
            // c_DataSetCampaign. Without a DataView list, tableView would be null.
            DataView tableView = bindingSourceCampaign.List as DataView;
            DataRowView newRow = tableView.AddNew(); //this creates a new row in the data row.

            newRow["Camp_GUID"] = Guid.NewGuid().ToString("N");
            // The created and modified stamps both start at the same local time.
            newRow["Camp_DateCreated"] = DateTime.Now;
            newRow["Camp_DateModified"] = DateTime.Now;
            e.NewObject = newRow;

            bindingSourceCampaign.Position = bindingSourceCampaign.List.IndexOf(newRow);

            #endregion
        }

        private void bindingSourceSubscriberList_AddingNew(object sender, AddingNewEventArgs e)
        {
            #region .
            DataView tableView = bindingSourceSubscriberList.List as DataView;
            DataRowView newRow = tableView.AddNew(); //this creates a new row in the data row.

            newRow["SubsL_GUID"] = Guid.NewGuid().ToString("N");
            e.NewObject = newRow;

            bindingSourceSubscriberList.Position = bindingSourceSubscriberList.List.IndexOf(newRow);


            #endregion
        }

        /// <summary>
        /// Unlike the other handlers, this one does not move Position to the new row.
        /// </summary>
        private void bindingSourceBlockList_AddingNew(object sender, AddingNewEventArgs e)
        {
            DataRowView newRow = ((DataView)bindingSourceBlockList.List).AddNew();
            newRow["Block_GUID"] = Guid.NewGuid().ToString("N");
            e.NewObject = newRow;
        }

        private void bindingSourceSubscriber_AddingNew(object sender, AddingNewEventArgs e)
        {
            #region .
            DataView tableView = bindingSourceSubscriber.List as DataView;
            DataRowView newRow = tableView.AddNew(); //this creates a new row in the data row.

            newRow["Subs_GUID"] = Guid.NewGuid().ToString("N");
            // New subscribers start with a ReturnCount of 0.
            newRow["Subs_ReturnCount"] = 0;
            e.NewObject = newRow;

            bindingSourceSubscriber.Position = bindingSourceSubscriber.List.IndexOf(newRow);

            #endregion
        }
        public C_DataModulAccount DataModulAccount
        {
            get { return _dataModulAccount; }
            set { _dataModulAccount = value; }
        }

        public C_DataModulCampaign DataModulCampaign
        {
            get { return _dataModulCampaign; }
        }

        public C_DataModulSubscriber DataModulSubscriber
        {
            get { return _dataModulSubscriber; }
        }

        public C_DataModulScript DataModulScript
        {
            get { return _dataModulScript; }
        }


        public DataTable TabSubscriber
        {
            get { return _tabSubscriber; }
            set { _tabSubscriber = value; }
        }
        #region TableTemplate
        /// <summary>
        /// Browsable and Bindable let the template table be picked and bound at design time.
        /// </summary>
        [Browsable(true), Bindable(true)]
        public DataTable TableTemplate
        {
            get { return _tableTemplate; }
            set { _tableTemplate = value; }
        }

        #endregion

        private void bindingSourceCampaignGroup_AddingNew(object sender, AddingNewEventArgs e)
        {
            #region .

            DataView tableView = bindingSourceCampaignGroup.List as DataView;
            DataRowView newRow = tableView.AddNew(); //this creates a new row in the data row.

            newRow["CampG_GUID"] = Guid.NewGuid().ToString("N");
            
            e.NewObject = newRow;

            bindingSourceCampaignGroup.Position = bindingSourceCampaignGroup.List.IndexOf(newRow);

            #endregion

        }
        private void bindingSourceCampaign_CurrentChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The designer also wires MaximizedBoundsChanged, MaximumSizeChanged and
        /// MinimumSizeChanged here, so each of them resizes the current child form.
        /// </summary>
        private void FormMain_ResizeEnd(object sender, EventArgs e)
        {
            I_FormUtils.ResizeEndActualForm();
        }

        private void bindingSourceAccount_AddingNew(object sender, AddingNewEventArgs e)
        {
            #region .
            DataView tableView = bindingSourceAccount.List as DataView;
            DataRowView newRow = tableView.AddNew(); //this creates a new row in the data row.

            // A new account starts on the INBOX folder, shown as "Inbox", leaves messages on the
            // server, remembers the password and uses TEXT authentication.
            newRow["Pop_GUID"] = Guid.NewGuid().ToString("N");
            newRow["Pop_Folder"] = "INBOX";
            newRow["Pop_FolderFriendly"] = "Inbox";
            newRow["Pop_DeleteMessage"] = false;
            newRow["Pop_RememberPassword"] = true;

            newRow["Pop_AuthenticationMethod"] = "TEXT";
            e.NewObject = newRow;

            bindingSourceAccount.Position = bindingSourceAccount.List.IndexOf(newRow);
            #endregion
        }
        #region ProgressInfo event handlers

        /// <summary>
        /// Opens the progress detail form through I_FormUtils.
        /// </summary>
        private void i_ProgressInfo1_Click(object sender, EventArgs e)
        {
            I_FormUtils.ProgressInfoShowDetailForm();
        }

        #endregion

        private void labelAbout_Click(object sender, EventArgs e)
        {
            I_FormUtils.ShowForm(formTypeIndex.About);
        }

        /// <summary>
        /// Reading this has a side effect. When a job is running, it shows the reader or sender
        /// message before returning true, so callers do not need to tell the user themselves.
        /// </summary>
        public bool IsBusy
        {
            get
            {

                #region first check
                bool ret = BusyMode != BusyModeEnum.None;
                switch (BusyMode)
                {
                    case BusyModeEnum.EmailReader:
                        I_MessageBox.Show(Resources.ReaderIsRunning);
                        break;
                    case BusyModeEnum.EmailSender:
                        I_MessageBox.Show(Resources.SenderIsRunning);
                        break;

                }
                return ret;
                #endregion
            }
        }

        /// <summary>
        /// Runs the auto-import reader and returns its oneErrorOnly result. That value starts true,
        /// so a failure before ReadAsync fills it makes ReadEmails treat the run as failed.
        /// cancelled also starts true, so logging the counter and the result dialogs happen only
        /// after ReadAsync sets it to false.
        /// </summary>
        private bool ReadAutoImport(DataTable tableWord,bool showInfoDialog)
        {

            bool oneErrorOnly =true;
            bool cancelled = true;
            Dictionary<string, int> accountEmailMissingDictionary = null;

            try
            {

                List<Exception> exceptions = new List<Exception>();
                C_AutoReader c_AutoReader = new C_AutoReader(_dataModul,tableWord, SchedulingMode);

                try
                {
                    // Gets, for each account, how many e-mails are missing. If this throws, the
                    // dictionary stays null, the foreach below fails inside its own empty catch,
                    // and no warnings are added.
                    accountEmailMissingDictionary = c_AutoReader.TestCount(c_DataSetAccount.Tables["Table_Pop"]);
                }
                catch
                {
                }
                // The out values are read straight after this call, to decide the logging and the
                // dialogs.
                c_AutoReader.ReadAsync(exceptions, out oneErrorOnly, out cancelled, true);

                #region dictionary
                try
                {
                    foreach (KeyValuePair<string, int> info in accountEmailMissingDictionary)
                    {
                       // Each dictionary entry becomes an AutorunException, with the count as the
                       // first format argument and the account key as the second.
                       exceptions.Add(new C_AutoReader.C_AutorunException(string.Format(Resources.AutoImportEmailMissing, info.Value, info.Key)));

                    }
                }
                catch 
                {
                }
                #endregion

                try
                {
                    #region
                    foreach (Exception ex in exceptions)
                    {
                        try
                        {
                            // Each exception is logged separately, so one failed log write does
                            // not skip the others.
                            _log.Add(ex);
                        }
                        catch 
                        {
                       
                        }
                    }

                    if (!cancelled)
                    {
                        _log.Add("Message", "AutoImport", c_AutoReader.AutoReaderCounter.ToString());
                    }
                    #endregion
                }
                catch  
                {
                }

                try
                {
                    // The statistics are stored under "AutoImport", where GetStatValue reads them
                    // back for the AI= entry.
                    C_Functions.SetUserValue("AutoImport", c_AutoReader.AutoReaderCounter.Statistics);
                }
                catch  
                {
                }


                // The progress strip is hidden before any result dialog appears.
                ProgressInfo.Visible = false;
                if (!cancelled)
                {
                    #region
                    // The dialogs appear only when the caller asked for them and no unattended
                    // scheduling run is active. Of the collected exceptions, only AutorunException
                    // ones are shown.
                    if (showInfoDialog && !SchedulingMode)
                    {
                        try
                        {
                            #region show exception only if not here


                            if (exceptions.Count > 0)
                            {
                                foreach (Exception ex in exceptions)
                                {
                                    if (ex is C_AutoReader.C_AutorunException)
                                    {
                                        C_Exception.ShowException(ex);
                                    }
                                }
                                
                            }
                            #endregion
                        }
                        catch 
                        {
                        }

                        FormAutoImportResult f = new FormAutoImportResult();
                        f.c_AutoImportPanel.AutoReaderCouner = c_AutoReader.AutoReaderCounter;
                        f.ShowDialog(this);
                    }
                    #endregion
                }
                 
            }
            catch (Exception ex)
            {
                try
                {
                    // Interactive runs show the error. Scheduled runs save it and log it, so no
                    // dialog blocks the tray mode.
                    if (!SchedulingMode)
                    {
                        C_Exception.ShowException(ex);
                    }
                    else
                    {
                        C_Exception.ExceptionSave(ex);
                        _log.Add(ex);
                    }
                }
                catch 
                {
                }
            }
            return oneErrorOnly;
        }


        /// <summary>
        /// Returns false when the run should stop: the auto-import failed and the user did not
        /// choose to continue, or the user chose to open the settings. Otherwise it returns true.
        /// For example, cancelling the start-date dialog skips the read and still returns true, and
        /// so does being busy.
        /// </summary>
        public bool ReadEmails(bool showDateDialog, bool showInfoDialog)
        {
            bool ret = true;
            // Reading IsBusy already shows the reader or sender message when a job is running.
            if (!IsBusy)
            {
                BusyMode = BusyModeEnum.EmailReader;

                try
                {
           
                    // The dialog object is created even when it is not shown, because its
                    // StartDate is passed to the e-mail reader below.
                    FormEmailReader f = new FormEmailReader();
                    #region first event handlers and etc.

                    DialogResult formEmailReaderResult = DialogResult.OK;
                    bool autoImport = true;
                    // Without the dialog, the read always goes ahead with auto-import on.
                    if (showDateDialog)
                    {
                        formEmailReaderResult = f.ShowDialog();
                        autoImport = f.checkBoxAutoImport.Checked;
                    }
                    #endregion


                    if (formEmailReaderResult == DialogResult.OK)
                    {
                        // Taken before the auto-import, so the read counter's time span covers
                        // both phases.
                        DateTime readerStartTime = DateTime.Now;
                        #region progressinfo initialization
                        ProgressInfo.LabelInfo.Text = Resources.RunningAutoImport;
                        ProgressInfo.ProgressBar.Style = ProgressBarStyle.Marquee;
                        ProgressInfo.Visible = true;
                        ProgressInfo.BringToFront();
                        #endregion

                        #region c_EmailReader

                        // Loaded once and shared by the auto-import and the e-mail reader.
                        DataTable tableWord = GetTableWord();
                        
                        {
                            if (autoImport)
                            {
                                bool oneErrorOnly = ReadAutoImport(tableWord, showInfoDialog);

                                if (oneErrorOnly)
                                {
                                    #region Error occurs - ask user - show error
                                    DialogResult result = DialogResult.No;

                                    // Only an interactive run asks. Otherwise result stays No and
                                    // the read is logged as stopped.
                                    if (showDateDialog && !SchedulingMode)
                                    {
                                        result = I_MessageBox.Show(this, Resources.ContinueReadingEmail, Resources.ConfirmationTitle, MessageBoxButtons.YesNo);
                                    }

                                    if (result != DialogResult.Yes)
                                    {
                                        try
                                        {
                                            _log.Add("Break", "AutoImport", Resources.SendingBreak);
                                        }
                                        catch
                                        {
                                        }

                                        // Returning inside the try still runs the finally block,
                                        // which hides the progress strip and resets BusyMode.
                                        return false;
                                    }
                                    #endregion
                                }
                            }

                            ProgressInfo.LabelInfo.Text = Resources.EmailReaderProgress;
                            ProgressInfo.Visible = true;
                            // The accounts are reloaded just before the empty check, so accounts
                            // added since the last load are included.
                            Program.FormMain.FillAccounts();
                            if (c_DataSetAccount != null && c_DataSetAccount.Tables.Count > 0 && c_DataSetAccount.Tables[0].Rows.Count > 0)
                            {
                                C_EmailReader c_EmailReader = new C_EmailReader(Program.FormMain.DataModulAccount.Folders, C_Data.ConnectionString, f.StartDate, true, true, tableWord);


                                c_EmailReader.EmailReadCounter.StartTime = readerStartTime;
                                // Pumps messages while the reader works, which keeps the window
                                // responsive while this method waits.
                                while (c_EmailReader.IsBusy)
                                {
                                    Application.DoEvents();
                                }

                                c_EmailReader.EmailReadCounter.EndTime = DateTime.Now;

                                #region EmailReader finished
                                ProgressInfo.Visible = false;

                                try
                                {
                                    _log.Add("Message", "EmailReader", c_EmailReader.EmailReadCounter.ToString());
                                }
                                catch
                                {
                                }
                                if (showInfoDialog)
                                {
                                    FormEmailReaderInfo eri = new FormEmailReaderInfo();
                                    eri.EmailReaderCounter = c_EmailReader.EmailReadCounter;
                                    eri.ShowDialog();
 
                                }
                                #endregion
                            }
                            else if (!SchedulingMode)
                            {
                                // With no accounts in an interactive run, answering Yes opens the
                                // POP/IMAP settings and returns false. No leaves the result true.
                                if (I_MessageBox.Show(Resources.EmailReaderNoAccount, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                {
                                    ret = false;
                                    I_FormUtils.ShowSettingForm(this, settingGroup.PopImapSetting);
                                }
                            }
                            else
                            {
                                ret = true;
                            }

                        }
                        #endregion



                    }
                }
                catch (Exception ex)
                {

                    // This error is recognised by comparing its message with the WordNoSequence
                    // resource text.
                    if (ex.Message == Resources.WordNoSequence)
                    {
                        if (!SchedulingMode)
                        {
                            if (I_MessageBox.Show(Resources.WordNoSequence, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                ret = false;
                                I_FormUtils.ShowSettingForm(this, settingGroup.WordSetting);
                            }
                        }
                        else
                        {
                            ret = true;
                        }
                    }
                    else
                    {
                        C_Exception.ShowException(ex);
                    }
                }
                finally
                {
                    // Always hides the progress strip and frees BusyMode, whatever path the read
                    // took.
                    ProgressInfo.Visible = false;
                    BusyMode = BusyModeEnum.None;
                }
            }
            return ret;
        }

        /// <summary>
        /// Loads every row of Table_Word. The 0 and int.MaxValue arguments ask Fill for the full
        /// range. The method returns the table that Fill gives back.
        /// </summary>
        public DataTable GetTableWord()
        {
            #region dtWord

            DataTable tableWord = new DataTable("Table_Word");
            string sqlCommandWord = "Select * From Table_Word ";
            tableWord.Clear();
            tableWord = _dataModul.Fill(tableWord, sqlCommandWord, null, 0, int.MaxValue);
            return tableWord;

            #endregion dtWord
        }

        /// <summary>
        /// Opens the word settings, then closes the sender if it is a FormMessageLink, and pumps
        /// messages so that form disappears at once.
        /// </summary>
        private void formMessageLink_OnClickLink(object sender, EventArgs e)
        {
            try
            {
                I_FormUtils.ShowSettingForm(this, settingGroup.WordSetting);

                FormMessageLink f = sender as FormMessageLink;
                if(f!=null)
                {
                    f.Close();
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            try
            {
                // The main connection is opened only when C_DataModul reports a connected
                // database. The script tables below check their own connection.
                if (C_DataModul.DatabaseIsConnected)
                {
                    _dataModul.Open();
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            DataBindScript();
            DataBindEmbeddedScript();
            if (isDebug)
            {
                labelDebug.Visible = isDebug;
                labelDebug.Text = "Debug: " + debugEmail;
            }
        }
        #endregion FormMain EventHandlers

        #region Methods

        /// <summary>
        /// Binds only when the settings store's connection is open. Otherwise bindingSourceScript
        /// has no data and _dataModulScript stays null. Rows are sorted by Set_Name.
        /// </summary>
        public void DataBindScript()
        {
            #region .
            try
            {
                if (Program.Options != null && Program.Options.Settings != null && Program.Options.Settings.DbConnection != null && Program.Options.Settings.DbConnection.State == ConnectionState.Open)
                {

                    _dataModulScript = new C_DataModulScript(Program.Options.Settings);
                    _tableScript = _dataModulScript.GetScript();
                    bindingSourceScript.DataSource = _tableScript;
                    bindingSourceScript.Sort = "Set_Name";
                }

            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            #endregion  
        }

        private void bindingSourceScript_AddingNew(object sender, AddingNewEventArgs e)
        {
            #region .
            try
            {


                DataView tableView = bindingSourceScript.List as DataView;
                DataRowView newRow = tableView.AddNew(); //this creates a new row in the data row.

                // New scripts get the module's GroupName, the name "New script", an empty value,
                // and "System.String" as their data type, which is typeof(string).ToString().
                newRow["Set_GUID"] = Guid.NewGuid().ToString("N");
                newRow["Set_GroupName"] = _dataModulScript.GroupName;
                newRow["Set_Name"] = "New script";
                newRow["Set_Value"] = "";
                Type typeReduce = typeof(string);
                newRow["Set_DataType"] = typeReduce.ToString();

                e.NewObject = newRow;

                bindingSourceScript.Position = bindingSourceScript.List.IndexOf(newRow);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            #endregion
        }

        /// <summary>
        /// Saves changes of the scripts.
        /// </summary>
        public int SaveScript()
        {
            #region .
            // EndEdit first commits the row being edited; without it, that row's pending changes
            // would not reach Update. The method returns Update's result, or 0 when anything
            // throws.
            int ret = 0;
            try
            {
                bindingSourceScript.EndEdit();


                ret = _dataModulScript.Update(_tableScript);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            return ret;
            #endregion
        }

        #endregion


        #region C_EmbeddedScript

        private void bindingSourceEmbeddedScript_AddingNew(object sender, AddingNewEventArgs e)
        {
            #region .
            try
            {


                DataView tableView = bindingSourceEmbeddedScript.List as DataView;
                DataRowView newRow = tableView.AddNew(); //this creates a new row in the data row.

                newRow["Set_GUID"] = Guid.NewGuid().ToString("N");
                newRow["Set_GroupName"] = C_DataModulEmbeddedScript.GroupName;
                // Names come from GetNewEmbeddedScriptName, and the body from the default C#
                // script code. Because of the unique constraint on Set_Name, committing a
                // duplicate name throws; a throw in this handler is shown by the catch below.
                newRow["Set_Name"] = I_EmbeddedScripts.GetNewEmbeddedScriptName();
                newRow["Set_Value"] = I_EmbeddedScripts.csScriptDefaultCode;
                Type typeReduce = typeof(string);
                newRow["Set_DataType"] = typeReduce.ToString();

                e.NewObject = newRow;

                bindingSourceEmbeddedScript.Position = bindingSourceEmbeddedScript.List.IndexOf(newRow);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            #endregion
        }

        public void DataBindEmbeddedScript()
        {
            #region .
            try
            {
                if (Program.Options != null && Program.Options.Settings != null && Program.Options.Settings.DbConnection != null && Program.Options.Settings.DbConnection.State == ConnectionState.Open)
                {

                    _dataModulEmbeddedScript = new C_DataModulEmbeddedScript(Program.Options.Settings);
                    _tableEmbeddedScript = _dataModulEmbeddedScript.GetScript();
                    bindingSourceEmbeddedScript.DataSource = _tableEmbeddedScript;
                    bindingSourceEmbeddedScript.Sort = "Set_Name";
                    
                    // From here on the table rejects two rows with the same Set_Name. The table is
                    // replaced by GetScript on each call, so each call adds the constraint to a
                    // new table.
                    UniqueConstraint uniq = new UniqueConstraint(new DataColumn[] { _tableEmbeddedScript.Columns["Set_Name"] });

                    _tableEmbeddedScript.Constraints.Add(uniq);
                }
                 
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            #endregion
        }
        public int SaveEmbeddedScript()
        {
            #region .
            // Commits the edit, writes the changes, and then marks all rows unchanged. If Update
            // throws, AcceptChanges is skipped, so the changes stay pending for another try.
            // Returns 0 on failure.
            int ret = 0;
            try
            {
                bindingSourceEmbeddedScript.EndEdit();


                ret = _dataModulEmbeddedScript.Update(_tableEmbeddedScript);

                _tableEmbeddedScript.AcceptChanges();
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            return ret;
            #endregion
        }

        #endregion

        #region CheckDBVersion
        /// <summary>
        /// Reacts to how the schema version compares with this client. Older starts an upgrade.
        /// "latter" warns with UpgradeDBClient, checks for a program update and closes. Locked
        /// informs the user and closes. Unknown offers to drop and rebuild the database. Equal does
        /// nothing. Program.FormWait must exist for the latter and locked cases.
        /// </summary>
        public void CheckDBVersion()
        {
            #region .
            I_Upgrade.dbVersionState stav = i_UpgradeDB.DBVersionCheck();


            switch (stav)
            {
                case I_Upgrade.dbVersionState.older:
                    i_UpgradeDB.DoUpgrade();
                    break;
                case I_Upgrade.dbVersionState.latter:
                    Program.FormWait.Visible = false;
                    I_MessageBox.Show(this,Resources.UpgradeDBClient, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.CheckForUpdate();
                    CloseWithoutQuestion();
                    break;
                case I_Upgrade.dbVersionState.locked:
                    Program.FormWait.Visible = false;
                    I_MessageBox.Show(this, Resources.UpgradeDBLock, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    CloseWithoutQuestion();
                    break;
                case I_Upgrade.dbVersionState.unknown:
                    if (I_MessageBox.Show(this,Resources.DatabaseCorrupted,"",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)==DialogResult.Yes)
                    {
                        #region conn
                        // The connection type matches the main connection. If it is neither
                        // SqlConnection nor FbConnection, null is passed to DropDatabase.
                        DbConnection conn = null;
                        try
                        {
                            if (Program.DataModul.DbConnection is SqlConnection)
                            {
                                conn = new SqlConnection(C_Data.ConnectionString);
                            }
                            if (Program.DataModul.DbConnection is FbConnection)
                            {
                                conn = new FbConnection(C_Data.ConnectionString);
                            }
                        }
                        catch
                        {
                        }
                        #endregion
                        C_DataModul.DropDatabase(conn, C_Data.DatabaseName);
                        
                        bool redone = false;

                        try
                        {
                            // The main connection is closed before CheckDatabase runs, and any
                            // error from closing is ignored.
                            Program.DataModul.DbConnection.Close();
                        }
                        catch
                        {
                        }
                        C_Data.CheckDatabase(out redone);
                        // The upgrade runs only when CheckDatabase reports that the database was
                        // redone.
                        if(redone)
                        {
                            i_UpgradeDB.DoUpgrade();
                        }

                    }
                    break;
                case I_Upgrade.dbVersionState.equal:
                    break;
            }

            #endregion .
        }

        #region i_UpgradeDB events
        /// <summary>
        /// Sets the strip up as a 0–100 continuous bar and raises UpgradeInProgress. BindData waits
        /// on that flag, and the close and mail-reading paths check it.
        /// </summary>
        private void i_UpgradeDB_OnStartUpgrade()
        {
            #region Start info
            ProgressInfo.LabelInfo.Text = Resources.UpgradeDBIsRunning;
            ProgressInfo.ProgressBar.Style = ProgressBarStyle.Continuous;
            ProgressInfo.ProgressBar.Maximum = 100;

            ProgressInfo.Visible = true;
            ProgressInfo.BringToFront();
            UpgradeInProgress = true;
            #endregion
        }

        private void i_UpgradeDB_OnStepUpgrade(int progressPercentage)
        {
            // The percentage must stay between 0 and 100. Maximum was set to 100 on start, and
            // ProgressBar throws ArgumentOutOfRangeException outside that range.
            ProgressInfo.ProgressBar.Value = progressPercentage;
        }
        /// <summary>
        /// Clears the upgrade flag and resets the strip. A non-empty updateResult means the upgrade
        /// failed: it is shown as an UpgradeException, followed by the failure message, and Program
        /// is marked BadUpgradeDatabase.
        /// </summary>
        private void i_UpgradeDB_OnStopUpgrade(string updateResult)
        {
            #region .
            try
            {
                if (this != null)
                {
                    try
                    {
                        this.Focus();
                    }
                    catch
                    {
                    }
                }


                ProgressInfo.LabelInfo.Text = Resources.EmailReaderProgress;
                ProgressInfo.Visible = false;
                UpgradeInProgress = false;
            }
            catch  
            {
            }

            if (!string.IsNullOrEmpty(updateResult))
            {
                UpgradeException upEx = new UpgradeException(updateResult);
                C_Exception.ShowException(upEx);
                I_MessageBox.Show(Resources.UpgradeDBFailure);
                Program.AfterStartStateActual = Program.AfterStartState.BadUpgradeDatabase;
            }
            #endregion
        }

        /// <summary>
        /// Tells the user when an upgrade is running and returns the flag, so callers just return
        /// when it is true.
        /// </summary>
        private bool UpgradeIsRunning()
        {
            if (UpgradeInProgress)
            {
                I_MessageBox.Show(Resources.UpgradeDBIsRunning, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return UpgradeInProgress;
        }

        #endregion
        #endregion

        private void CloseWithoutQuestion()
        {
            #region .

            // Cleared before Close, so FormMain_FormClosing returns early, with no prompt and no
            // backup.
            QuestionOnClose = false;
            this.Close();

            #endregion
        }

        #region user

        /// <summary>
        /// Unlike the other save methods, this one rethrows, so the caller has to handle a failed
        /// save.
        /// </summary>
        public int SaveUser()
        {
            #region  .
            int ret = 0;
            try
            {

                ret = C_DataModulUser.Update(c_DataSetUser);
            }
            catch
            {
                throw;
            }

            return ret;
            #endregion
        }
        private void bindingSourceUser_PositionChanged(object sender, EventArgs e)
        {
            #region .
            try
            {

                if (bindingSourceUser.Current != null)
                {
                    _selectedUserRow = bindingSourceUser.Current as DataRowView;
                }
                else
                {
                    _selectedUserRow = null;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            #endregion
        }

        /// <summary>
        /// New users start active and without admin rights.
        /// </summary>
        private void bindingSourceUser_AddingNew(object sender, AddingNewEventArgs e)
        {
            #region .
            DataView tableView = bindingSourceUser.List as DataView;
            DataRowView newRow = tableView.AddNew(); //this creates a new row in the data row.

            newRow["User_GUID"] = Guid.NewGuid().ToString("N");
            newRow["User_Active"] = true;
            newRow["User_Admin"] = false;
            e.NewObject = newRow;

            bindingSourceUser.Position = bindingSourceUser.List.IndexOf(newRow);
            #endregion

        }
        #endregion

        /// <summary>
        /// Converts the current row's Camp_GUID with GuidFromObject. With no row, or a null GUID,
        /// SelectedCampaignGuid becomes Guid.Empty.
        /// </summary>
        private void bindingSourceCampaignView_CurrentChanged(object sender, EventArgs e)
        {
            #region set GUID
            try
            {
                DataRowView campaignRow = this.bindingSourceCampaignView.Current as DataRowView;
                if (campaignRow != null && campaignRow["Camp_GUID"] != DBNull.Value)
                {
                    _selectedCampaignGuid = Global_FunLib.GuidFromObject(campaignRow["Camp_GUID"]);
                }
                else
                {
                    _selectedCampaignGuid = Guid.Empty;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            #endregion
        }

        #region UsLibClientPublic
        /// <summary>
        /// The designer wires the overload that takes a result string; this parameterless one is
        /// empty.
        /// </summary>
        private void i_UpgradeDB_OnStopUpgrade()
        {
        }
        #endregion
        #region c_SchedulerSend
        private void c_SchedulerSend_OnSchedule(object sender, EventArgs e)
        {
             
            // Shows the current time in a message box each time this scheduler component fires.
            I_MessageBox.Show("Scheduler " + DateTime.Now);
        }
        #endregion

        #region notifyIconEma mode back event handlers
        private void notifyIconEma_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SetToNormalMode();
        }
        /// <summary>
        /// Leaves tray mode. The computer is registered with scheduling disabled, the Windows
        /// startup entry is removed, the window is shown and the tray icon hidden. If any step
        /// throws, the remaining steps are skipped silently. The wait form is hidden in every case.
        /// </summary>
        private void SetToNormalMode()
        {
            #region .

            try
            {

                _dataModulComputer.RegisterComputer(_dataModul, false, C_DataModulComputer.SaveModeEnum.DisableScheduling);
                C_Functions.SetWindowsStartUp(false);
                Program.FormMain.Visible = true;
                notifyIconEma.Visible = false;
                SchedulingMode = false;
            }
            catch  
            {
            }
            finally
            {
                try
                {
                    Program.FormWait.Visible = false;
                }
                catch  
                {
                }
            }
            #endregion
        }
        #endregion

        #region set mode scheduler
        private void c_MetroButtonScheduler_Click(object sender, EventArgs e)
        {
            if (I_FormUtils.CheckAvailability())
            {
                this.ColorLine = c_MetroButtonScheduler.BackColor;
                // Passes false, so the user is asked to confirm first.
                SetToSchedulingMode(false);
            }

        }

        /// <summary>
        /// autostart true, as used by CheckScheduler, skips the confirmation. The computer is
        /// registered for scheduling and added to Windows startup. The window is then replaced by
        /// the tray icon, which shows its balloon tip with a 1000 ms timeout.
        /// </summary>
        private void SetToSchedulingMode(bool autostart)
        {
            #region .
            try
            {
                if (autostart || I_MessageBox.Show(Resources.SchedulingModeConfirm, Resources.WarningTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    _dataModulComputer.RegisterComputer(_dataModul, false, C_DataModulComputer.SaveModeEnum.EnableScheduling);
                    C_Functions.SetWindowsStartUp(true);
                    SchedulingMode = true;
                    notifyIconEma.Visible = true;
                    this.Visible = false;
                    notifyIconEma.ShowBalloonTip(1000);
                    c_EmaScheduler.ShowScheduledTasks = true;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            #endregion
        }
        private void contextMenuStripNotifyIcon_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void setToNormalModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetToNormalMode();
        }

        #endregion

        #region autostart
        private void FormMain_Shown(object sender, EventArgs e)
        {
            #region .
            try
            {
                try
                {
                    // A scheduler computer starts hidden; CheckScheduler has already put it in
                    // tray mode.
                    if (Program.FormMain.c_EmaScheduler.IsScheduler)
                    {
                        this.Visible = false;
                    }
                }
                catch  
                {
                }
                // The update check runs at every start, whether or not the window is hidden.
                c_UpdateProgram.AutoUpdate(true);
            }
            catch  
            {
            }
            #endregion
        }

        #endregion

        #region run campaign
        /// <summary>
        /// Runs one campaign. It loads the row, checks the unsubscribe link and the embedded
        /// scripts, and asks for the send options in Normal mode. It then enforces user rights and
        /// the free or trial daily limit, optionally reads incoming mail first, sends, and stamps
        /// Camp_DateLastRun. The finally block always resets the cursor, the progress strip and
        /// BusyMode.
        /// </summary>
        public void RunCampaign(C_RunCampaign.RunCampaignModeEnum runCampaignMode,Guid campaignGuid)
        {
            #region .
            if (!Program.FormMain.IsBusy)
            {
                try
                {

                    #region Initialize
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        _log.Add("Start","Send",Resources.SendingStarted);
                    }
                    catch  
                    {
                    }
                    // Options are reloaded so that the rights, SMTP settings and test address read
                    // below are current.
                    Program.Options.LoadOptions();
                    _runCampaignMode = runCampaignMode;
                    _formCampaignRunning = new FormCampaignRunning();
                    _formCampaignRunning.OnCancelClick += new EventHandler(_formCampaignRunning_OnCancelClick);
                    // The campaign is loaded fresh by its GUID in "N" format, separate from any
                    // bound campaign table.
                    string sqlCommand = "Select * From Table_Campaign Where Camp_Guid = '" + campaignGuid.ToString("N") +"'";
                    DataTable  cTable = new DataTable("Table_Campaign");
                    cTable = _dataModul.Fill(cTable, sqlCommand, null, 0, int.MaxValue);
                    // A local BindingSource over the fresh table; its Current is the first, and
                    // only, row.
                    BindingSource c_bindingSourceCampaing = new BindingSource(cTable, null);
                    DataView dv =c_bindingSourceCampaing.List as DataView;

                    #region enabled/disabled navigation
                    if (dv != null)
                    {
                        // Program.Options.UserRights must exist here, because it is read without a
                        // null check.
                        dv.AllowDelete = Program.Options.UserRights.CampaignEditEnabled;
                        dv.AllowNew = Program.Options.UserRights.CampaignEditEnabled;
                        
                    }
                    #endregion

                    #endregion

                    if (cTable != null && cTable.Rows.Count > 0)
                    {
                        bool unsubError = false;
                        DataRowView currentCampaign = c_bindingSourceCampaing.Current as DataRowView;
                        // Only Normal runs check the unsubscribe link; a true result means the
                        // user chose not to send.
                        if (runCampaignMode == C_RunCampaign.RunCampaignModeEnum.Normal)
                        {
                           unsubError= CheckUnsubscriptionLink(currentCampaign);
                            if (unsubError)
                            {
                                return;
                            }
                        }
                        #region checkEmbeddedScripts
                        List<Exception> exs = null;


                        List<string> embTables = I_EmbeddedScripts.GetListOfEmbeddedScriptsInString(currentCampaign["Camp_Scripts"].ToString());



                        // Stops on the first preparation error and shows only that message.
                        exs = I_EmbeddedScripts.EmbeddedScriptsPrepare(embTables, Program.FormMain.TableEmbeddedScript);
                        if (exs.Count > 0)
                        {
                            I_MessageBox.Show(exs[0].Message, Resources.ErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        #endregion
                        if (currentCampaign != null)
                        {
                            #region send Managment
                            // Scheduled and other non-Normal runs show no dialog. They keep OK and
                            // autoImport true, so they run as a full send.
                            DialogResult dialogSendResult = DialogResult.OK;
                            bool autoImport = true;
                            FormCampaignStart f = new FormCampaignStart(c_bindingSourceCampaing);
                            if (runCampaignMode == C_RunCampaign.RunCampaignModeEnum.Normal)
                            {
                                dialogSendResult = f.ShowDialog();
                                if (dialogSendResult == DialogResult.OK)
                                {
                                    autoImport = f.checkBoxCheckAddresses.Checked;
                                }
                                else
                                {
                                    autoImport = false;
                                }
                            }
                            #endregion

                            #region Run campaing
                            // OK from the dialog means a full send. Yes means a test send; see the
                            // else branch below.
                            if (dialogSendResult == DialogResult.OK || dialogSendResult == DialogResult.Yes)
                            {

                                // Only full sends check CampaignSendingEnabled; test sends skip
                                // it.
                                if (dialogSendResult == DialogResult.OK && !Program.Options.UserRights.CampaignSendingEnabled)
                                {
                                    FormUserRestriction.ShowFormDialog();
                                    return;
                                }

                                runCampaign = new C_RunCampaign(C_Data.ConnectionString, Program.Options.SmtpOptions);
                                runCampaign.OnSentMessage += runCampaign_OnSentMessage;
                                runCampaign.TestEmail = Program.Options.TestEmailAddress;
                                // int.MaxValue means no block limit. For example, a block size of
                                // 500 in the dialog sends at most 500, while 0 keeps the limit
                                // off.
                                int blockSize = int.MaxValue;
                                if (dialogSendResult == DialogResult.OK)
                                {
                                    runCampaign.TestEmail = null;
                                    if (f.numericUpDownBlockSize.Value > 0)
                                    {
                                        blockSize = (int)f.numericUpDownBlockSize.Value;
                                    }
                                }
                                else   //test campaign
                                {
                                    // Only Normal test sends take their count from the test
                                    // maximum field. The campaign's own test address, when set,
                                    // replaces the one from the options.
                                    if (runCampaignMode == C_RunCampaign.RunCampaignModeEnum.Normal)
                                    {
                                        blockSize = (int)f.numericUpDownTestMaximum.Value;
                                    }
                                    if (currentCampaign["Camp_TestEmail"] != DBNull.Value)
                                    {
                                        runCampaign.TestEmail = currentCampaign["Camp_TestEmail"].ToString();
                                    }

                                }
                                // Internet time sets the day boundary for the daily count below.
                                C_Data.GetInternetTime();
                                DateTime inetTime = C_Data.InternetTime;

                                #region Controls in mode Free or Trial

                                // Only Trial and Free are limited, and only for full sends; Yes,
                                // meaning a test send, skips the check.
                                switch (C_Data.ApplicationType)
                                {
                                    case C_Data.ApplicationTypeEnum.Trial:
                                    case C_Data.ApplicationTypeEnum.Free:
                                        try
                                        {
                                            if (dialogSendResult != DialogResult.Yes)
                                            {
                                                // Falls back to one message if the count query
                                                // fails. The catch below does the same.
                                                blockSize = 1;
                                                // Counts today's messages with type 'F'. SQL Server
                                                // compares with a yyyyMMdd string; Firebird casts a
                                                // yyyy-MM-dd string to a date.
                                                sqlCommand = string.Format("Select Count(SentM_Id) From Table_SentMessage Where SentM_SentType='F' AND Cast(SentM_Time as Date) = '{0}'", inetTime.ToString("yyyyMMdd"));
                                                if (C_Data.DatabaseType == C_DataModul.DatabaseTypeEnum.Firebird)
                                                {
                                                    sqlCommand=string.Format("Select Count(SentM_Id) From Table_SentMessage Where SentM_SentType='F' AND Cast(SentM_Time as Date) = Cast('{0}' as Date)", inetTime.ToString("yyyy-MM-dd"));

                                                }
                                                DbCommand cmd = C_DataModul.CreateDbCommand(sqlCommand, _dataModul.DbConnection);
                                                object objCount = cmd.ExecuteScalar();
                                                long cont = long.MaxValue;
                                                // COUNT can come back as long or int depending on
                                                // the provider, and both are accepted.
                                                if (objCount != null)
                                                {
                                                    if (objCount is long)
                                                    {
                                                        cont = (long)objCount;
                                                    }
                                                    if (objCount is int)
                                                    {
                                                        cont = (int)objCount;
                                                    }
                                                }

                                                // Remaining quota is the daily maximum minus what
                                                // was sent today. For example, a limit of 50 with 45
                                                // sent leaves 5. At 50 sent the result is 0, so the
                                                // limitation dialog shows and the run stops.
                                                blockSize = C_Data.C_Limitations.MaxEmailsPerDay - (int)cont;
                                                if (blockSize <= 0)
                                                {
                                                    #region message
                                                    string mText = Resources.FreewareLimitExceed;
                                                    try
                                                    {

                                                        mText =
                                                            string.Format(
                                                                Resources.FreewareLimitExceed, C_Data.C_Limitations.MaxEmailsPerDay);
                                                    }
                                                    catch  
                                                    {
                                                    }

                                                    FormLimitations.ShowFormDialog(Program.FormMain, mText);
                                                    #endregion

                                                    return;
                                                }


                                                #region message 

                                                // Normal runs tell the user how many messages are
                                                // left today.
                                                if (runCampaignMode == C_RunCampaign.RunCampaignModeEnum.Normal)
                                                {
                                                    try
                                                    {
                                                        FormLimitations.ShowFormDialog(Program.FormMain, string.Format(Resources.FreeLimit, blockSize));
                                                    }
                                                    catch  
                                                    {
                                                    }
                                                }


                                                #endregion

                                                if (dialogSendResult == DialogResult.OK)
                                                {
                                                    // The user's block size applies only if it is
                                                    // positive and below the quota. For example, with a
                                                    // quota of 5, a field value of 3 gives 3 and a value
                                                    // of 10 gives 5.
                                                    if (f.numericUpDownBlockSize.Value > 0 && f.numericUpDownBlockSize.Value < blockSize)
                                                    {
                                                        blockSize = (int) f.numericUpDownBlockSize.Value;
                                                    }
                                                }

                                            }
                                        }
                                        catch
                                        {
                                            blockSize = 1;
                                        }

                                        break;
                                }
                                #endregion

                                #region read again - after campaign dialog
                                // Holds ReadEmails' result; false stops the run. It stays true
                                // when auto-import is off.
                                bool cancelled = true;
                                if (autoImport)
                                {
                                    // Only Normal runs show the start-date dialog; result dialogs
                                    // are always off here.
                                    cancelled = ReadEmails(_runCampaignMode == C_RunCampaign.RunCampaignModeEnum.Normal, false);
                                }

                                #endregion

                                if (!cancelled)
                                {
                                    return;
                                }

                                #region start sending

                                // Set only after ReadEmails returns. ReadEmails refuses to run
                                // while BusyMode is not None, and it resets BusyMode when it
                                // finishes.
                                Program.FormMain.BusyMode = BusyModeEnum.EmailSender;
                                Program.FormMain.ProgressInfo.LabelInfo.Text = Resources.EmailSenderProgress;
                                Program.FormMain.ProgressInfo.ProgressBar.Style = ProgressBarStyle.Blocks;

                                Program.FormMain.ProgressInfo.Visible = true;
                                ProgressInfo.BringToFront();
                                // runCampaign_OnSentMessage drives the progress display and calls
                                // SendingFinished while the send runs.
                                runCampaign.Run(campaignGuid, true, _runCampaignMode, blockSize);
                                #endregion

                                #region End sending, save Campaign info
                                #region end edit data-bindingSource
                                try
                                {
                                    // Drops any edit pending on the local copy. The last-run date
                                    // is written separately below.
                                    c_bindingSourceCampaing.CancelEdit();
                                }
                                catch  
                                { 
                                
                                }
                                #endregion

                                #region save campinfo
                                DbConnection conn = null;
                                try
                                {
                                    // A separate connection stamps Camp_DateLastRun with the
                                    // server's time. A failure is logged and saved, not shown.
                                    conn = C_DataModul.CreateDbConnection(C_Data.ConnectionString);
                                    conn.Open();

                                    Dictionary<string,object> dic = new Dictionary<string, object>();
                                    dic.Add("Camp_DateLastRun",  _dataModul.GetServerTime());
                                    _dataModul.UpdateFields(conn, "Table_Campaign", "Camp_Guid",
                                                                        campaignGuid.ToString("N"), dic, null);

                                }
                                catch (Exception ex)
                                {
                                    try
                                    {
                                        _log.Add(ex);
                                        C_Exception.ExceptionSave(ex);
                                    }
                                    catch  
                                    {
                                    }
                                }
                                finally
                                {
                                    // If creating the connection failed, conn is null; the
                                    // resulting error here is ignored.
                                    try
                                    {
                                        conn.Close();
                                        conn.Dispose();
                                    }
                                    catch  
                                    {
                                    }
                                }
                                #endregion

                                #endregion
                            }
                            #endregion

                        }


                    }
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
                finally
                {
                    Program.FormMain.ProgressInfo.Visible = false;
                    this.Cursor = Cursors.Default;
                    Program.FormMain.BusyMode = BusyModeEnum.None;
                }
            }
            #endregion .
        }

        /// <summary>
        /// Returns true when the run should stop. isHtml holds Camp_PlainTextOnly; when it is true,
        /// only the text body needs the "UnsubscribeWord=" marker. Otherwise the text body is
        /// checked and the user is asked about an HTML body without the marker. The marker counts
        /// only at an index above 0. If the stored content cannot be read, the catch leaves the
        /// result false.
        /// </summary>
        public bool CheckUnsubscriptionLink(DataRowView currentCampaign)
        {
            #region .
            bool ret = false;
            bool isHtml = false;
            bool missingPlainText = false;
            bool isError = true;
            if (currentCampaign != null)
            {
                try
                {
                    isHtml = false;
                    try
                    {
                        isHtml = Convert.ToBoolean(currentCampaign["Camp_PlainTextOnly"]);
                    }
                    catch  
                    {
                    }
                    // Camp_Mime must hold bytes. A DBNull makes this cast throw into the outer
                    // catch, and the method returns false.
                    byte[] mime = (byte[])currentCampaign["Camp_Mime"];

                    // The stored message is parsed as UTF-8 so its HTML and text bodies can be
                    // searched.
                    C_Mime testMime = new C_Mime(mime, Encoding.UTF8);
                    C_Unsubscription un = new  C_Unsubscription();
                    int indexHtml = -1;
                    int indexText = -1;
                    string body = testMime.BodyHtml;
                    string text = testMime.BodyText;

                    
                    if(!isHtml)
                    {
                        try
                        {
                            indexHtml = body.IndexOf("UnsubscribeWord=", StringComparison.CurrentCultureIgnoreCase);
                        }
                        catch  
                        {
                        }
                    }
                    try
                    {
                        indexText = text.IndexOf("UnsubscribeWord=", StringComparison.CurrentCultureIgnoreCase);
                    }
                    catch  
                    {
                    }
                    
                    

                    // Worked case: an HTML body with the marker and an empty text body.
                    // missingPlainText and isError are both true, so the user is asked
                    // UnsubscriptionMissedPlain and then PlainTextRequired. Any answer other than
                    // Yes returns true.
                    if(isHtml)
                    {
                        if(indexText > 0)
                        {
                            isError = false;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(text))
                        {
                            if (indexText > 0)
                            {
                                isError = false;
                            }
                        }
                        else
                        {
                            missingPlainText = true;
                        }

                        if (!string.IsNullOrEmpty(body))
                        {
                            if (indexHtml <= 0)
                            {

                                if (I_MessageBox.Show(this, Resources.UnsubscriptionMissedHtml, Resources.WarningTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                                {
                                    ret = true;
                                }
                            }
                        } 
                    }

                    if(!ret)
                    {
                        if (isError)
                        {

                            if (I_MessageBox.Show(this, Resources.UnsubscriptionMissedPlain, Resources.WarningTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                            {
                                ret = true;
                            }
                        }
                    }

                    #region no text in mime
                    if (!ret)
                    {
                        if (missingPlainText)
                        {
                            if (I_MessageBox.Show(this, Resources.PlainTextRequired, Resources.Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            {
                                ret = true;
                            }
                        }
                    }
                    #endregion
                    
                    
                }
                catch 
                {
                }

            }
            return ret;
            #endregion .
        }

        /// <summary>
        /// Asks the current sender to stop, if one exists.
        /// </summary>
        void _formCampaignRunning_OnCancelClick(object sender, EventArgs e)
        {
            if (runCampaign != null)
            {
                runCampaign.CancelAsyn();
            }
        }

        private void readEmail_OnHeaderData(DraleZo.C_Email.EmailMessageEventArgs args)
        {
        }
        #region runCampaign_OnSentMessage
        /// <summary>
        /// Every event updates the main strip; Maximum is set before Value so Value never goes
        /// above it. Sent and Start events also update, and first show, the running form. The send
        /// counts as finished on a Sent event with an empty queue and either all records reached or
        /// a cancel, for example 100 of 100 with 0 queued. LastMessageSent or Abort also finish it.
        /// </summary>
        private void runCampaign_OnSentMessage(object sender, C_RunCampaign.C_SentMessageEventArg arg)
        {
            #region .
            try
            {
                Program.FormMain.ProgressInfo.ProgressBar.Maximum = arg.RecordsCount;
                Program.FormMain.ProgressInfo.ProgressBar.Value = arg.RecordsPosition;
                Program.FormMain.ProgressInfo.ProgressBar.Update();

                if ((arg.EventType == C_RunCampaign.SendEventType.Sent || arg.EventType == C_RunCampaign.SendEventType.Start) && _showSendingReport)
                {
                    _formCampaignRunning.progressBar.Maximum = arg.RecordsCount;
                    _formCampaignRunning.progressBar.Value = arg.RecordsPosition;
                    _formCampaignRunning.labelMessagesCount.Text = arg.RecordsCount.ToString();
                    _formCampaignRunning.labelSentCount.Text = arg.RecordsPosition.ToString();
                    _formCampaignRunning.labelDuplicated.Text = arg.RunCampaignCount.Duplicate.ToString();
                    _formCampaignRunning.labelErrorCount.Text = arg.RunCampaignCount.ErrorCount.ToString();

                    if (!_formCampaignRunning.Visible)
                    {
                        _formCampaignRunning.StartPosition = FormStartPosition.CenterParent;
                        _formCampaignRunning.Show(this);
                        _formCampaignRunning.Update();
                    }
                }

                if (arg.EventType == C_RunCampaign.SendEventType.Sent && arg.EnquedCount <= 0 && (arg.RecordsCount <= arg.RecordsPosition || arg.Cancel))
                {
                    SendingFinished(arg);
                }

                if (arg.EventType == C_RunCampaign.SendEventType.LastMessageSent || arg.EventType == C_RunCampaign.SendEventType.Abort)
                {
                    SendingFinished(arg);
                }
            }
            catch 
            {

            }
            #endregion
        }
        /// <summary>
        /// Logs the totals, hides the progress displays, and reports. With zero records, Normal
        /// runs get the "no messages" box. Otherwise the report is centred on this form: Left =
        /// Left + Width/2 − report.Width/2. For example, 100 + 800/2 − 400/2 = 300. The report is
        /// visible only for Normal runs.
        /// </summary>
        private void SendingFinished(C_RunCampaign.C_SentMessageEventArg arg)
        {
            #region .
            Form formMain = this;
            #region log
            try
            {
                _log.Add("End", "Send", string.Format(Resources.SendingDone, arg.RecordsCount, arg.RecordsPosition, arg.RunCampaignCount.ErrorCount));
            }
            catch  
            {
            }
            #endregion
            _formCampaignRunning.Visible = false;
            Program.FormMain.ProgressInfo.Visible = false;
            this.Cursor = Cursors.Default;

            if (arg.RecordsCount <= 0)
            {
                if (_runCampaignMode == C_RunCampaign.RunCampaignModeEnum.Normal)
                {
                    I_MessageBox.Show(Resources.NoMessages, Resources.Information
                    , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                
                if (formSendingReport == null || formSendingReport.IsDisposed)
                {
                    formSendingReport = new FormSendingReport();
                }

                formSendingReport.labelMessagesCount.Text = arg.RecordsCount.ToString();
                formSendingReport.labelSentCount.Text = arg.RecordsPosition.ToString();

                formSendingReport.labelErrorCount.Text = arg.RunCampaignCount.ErrorCount.ToString();

                formSendingReport.TopMost = true;
                formSendingReport.Left = formMain.Left + formMain.Width / 2 - formSendingReport.Width / 2;
                formSendingReport.Top = formMain.Top + formMain.Height / 2 - formSendingReport.Height / 2;

                formSendingReport.Visible = _runCampaignMode == C_RunCampaign.RunCampaignModeEnum.Normal;

            }
            #endregion
        }

        #endregion

        private void c_EmaScheduler_OnScheduledTime(object sender, C_EmaScheduler.C_ScheduledArgs args)
        {
            #region .

            // If the sender is busy, RunCampaign does nothing, but the task is still ended on the
            // next line.
            Program.FormMain.RunCampaign(C_RunCampaign.RunCampaignModeEnum.Scheduled,args.ScheduledItem.CampaignGuid);
            args.EmaScheduler.EndTask(_dataModul,args.ScheduledItem);

            #endregion
        }

        private void showHideScheduledCampaignsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips whether the scheduler shows its scheduled tasks.
            c_EmaScheduler.ShowScheduledTasks = !c_EmaScheduler.ShowScheduledTasks;
        }

        private void closeTalsaNixToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Goes through FormMain_FormClosing, so the close question and the backup still apply.
            Close();
        }

        #endregion run campaign

        private void buttonTopHelp_Click_1(object sender, EventArgs e)
        {
            ShowWebHelp();

            
        }

        private void panelTopButtons_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panelTopHeader_Paint(object sender, PaintEventArgs e)
        {

        }

        #region FormMain_KeyDown
        /// <summary>
        /// Two-key chords are checked against the previous key event. Ctrl+E then Ctrl+A opens the
        /// e-mail analyser. Ctrl+Y then Ctrl+1 sets the window to 1280×720, and Ctrl+Y then Ctrl+2
        /// to 854×480. Ctrl+Alt+D then Ctrl+Alt+V shows the schema version.
        /// </summary>
        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            #region .
            if (e.Control && e.KeyCode == Keys.A && _lastKeyArg != null && _lastKeyArg.Control && _lastKeyArg.KeyCode ==Keys.E)
            {
                FormEmailAnalyser f = new FormEmailAnalyser();
                f.ShowDialog();
            }
            if (e.Control && e.KeyCode == Keys.D1 && _lastKeyArg != null && _lastKeyArg.Control && _lastKeyArg.KeyCode == Keys.Y)
            {
                this.Width = 1280;
                this.Height = 720;
            }

            if (e.Control && e.KeyCode == Keys.D2 && _lastKeyArg != null && _lastKeyArg.Control && _lastKeyArg.KeyCode == Keys.Y)
            {
                this.Width = 854;
                this.Height = 480;
            }


            if (e.Control && e.Alt)
            {
                if (e.KeyCode == Keys.V && _lastKey == Keys.D)
                {
                    DbConnection con = null;
                    #region database version
                    try
                    {
                        con = C_DataModul.CreateDbConnection(C_Data.ConnectionString);
                        con.Open();
                        // VerDb_Guid is upper-cased before the comparison, so
                        // C_DataModul.VersionGuid has to be upper-case to match.
                        DbCommand cmd = C_DataModul.CreateDbCommand("Select VERDB_VERSIONDB From Table_VersionDb where Upper(VerDb_Guid) = '" + C_DataModul.VersionGuid + "' ", con);
                        object o = cmd.ExecuteScalar();
                        string dbVersion = "";
                        if (o != null)
                        {
                            dbVersion = o.ToString();
                        }


                        MessageBox.Show(Resources.DatabaseVersion + dbVersion);
                        
                    }
                    catch (Exception ex)
                    {
                        C_Exception.ShowException(ex);
                    }
                    finally
                    {
                        try
                        {
                            // If CreateDbConnection failed, con is null; the resulting error here
                            // is ignored.
                            con.Close();
                        }
                        catch  
                        {
                        }
                    }


                    #endregion

                }

                // Only Ctrl+Alt keys are remembered here, so the D then V chord ignores other keys
                // pressed in between.
                _lastKey = e.KeyCode;
            }
            _lastKeyArg = e;
            #endregion
        }
        #endregion
        #region c_UpdateProgram
        private void c_UpdateProgram_OnExitApplication(object sender, EventArgs e)
        {
            try
            {
                // The field is cleared directly so the updater's exit closes with no prompt and no
                // backup. Close is skipped if the form is already disposed.
                _questionOnClose = false;
                if (!IsDisposed)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void c_UpdateProgram_OnUpdateRequired(object sender, EventArgs e)
        {
            try
            {
                // Starts the automatic update when the updater reports that one is required.
                c_UpdateProgram.AutoUpdate(true);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        #endregion

        #region UsLibClientPublic

        #region linkLabelContact_LinkClicked
        private void linkLabelContact_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            #region .
            try
            {
                // Any failure to open the contact link is ignored.
                Process.Start(Resources.UrlContact);
            }
            catch  
            {
            }
            #endregion
        }

        #endregion
        /// <summary>
        /// Fills the licence panel. The detail panel shows only when Lic is not empty, and then the
        /// purchase link is hidden. The owner is trimmed of commas and spaces at both ends, so ",
        /// Owner ," becomes "Owner". Only Enterprise, EnterpriseWeb and NGO show the current-user
        /// labels.
        /// </summary>
        public void ShowLicense(C_UsLib.C_AppInfo.TStatValue statValue)
        {
             
            #region .
            try
            {
                panelLicenceDetail.Visible = false;

                labelApplicationName.Text = Application.ProductName + " - " + C_Data.ApplicationType.ToString();
                if (statValue != null)
                {
                    labelVersion.Text = statValue.ApplicationVersion.ToString();
                    labelLicenseType.Text = statValue.Name;
                    
                    if(!string.IsNullOrEmpty(statValue.Lic))
                    {
                        labelLicense.Text = statValue.Lic;
                        if (statValue.LicenseOwner != null)
                        {
                            labelLicenseOwner.Text = statValue.LicenseOwner.Trim(new char[]{',',' '});
                        }
                        
                        panelLicenceDetail.Visible = true;
                        linkLabelPurchase.Visible = false;
                    }
                    panelLicense.Visible = true;
                }
                else
                {
                    // With no licence data the whole licence panel is hidden.
                    panelLicense.Visible = false;
                }

                switch (C_Data.ApplicationType)
                {
                    case C_Data.ApplicationTypeEnum.Enterprise:
                    case C_Data.ApplicationTypeEnum.EnterpriseWeb:
                    case C_Data.ApplicationTypeEnum.NGO:
                        labelCurrentUserDesc.Visible = true;
                        labelCurrentUser.Visible = true;
                        break;
                    default:
                        labelCurrentUser.Visible = false;
                        labelCurrentUserDesc.Visible = false;
                        break;
                }
            }
            catch  
            {
            }

            #endregion
        }

        public void LoadModule()
        {
            #region .
            // The built-in purchase address carries the current culture's two-letter language
            // code. The resource address replaces it only if UrlExists reaches that address, which
            // is a network check during construction.
            string urlPurchaseDef = "http://www.evralia.com/?Command=Order&AppCode=EM&Product=SM&Lang="+Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
            string urlPurchase = Resources.UrlPurchase;
            if (UrlExists(urlPurchase))
            {
                urlPurchaseDef = urlPurchase;
            }
            // The comma-separated codes match the cases Lup maps to the paid and trial types.
            _usLibClientPublic = new C_UsLib.C_UsLibClientPublic(this, "EMT,EMP,EMPW,EMN,EMNW,EMG", urlPurchaseDef);
            if (_usLibClientPublic == null || _usLibClientPublic.Instance == null)
            {
                // Ends the UI thread's message loop when the licence client could not be created.
                Application.ExitThread();
            }
            #endregion
        }
        private void linkLabelAboutLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the licence group of the settings form with the settings tile's colour.
                this.ColorLine = c_MetroButtonSettings.BackColor;
                I_FormUtils.ShowSettingForm(this, settingGroup.Licence);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        #endregion

        private void flowLayoutPanelMetro_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sets the cursor on the whole form, not just the panel.
        /// </summary>
        private void panelLicense_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;

        }

        private void panelLicense_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// A click anywhere on the licence panel opens the licence settings, the same as the
        /// about-licence link.
        /// </summary>
        private void panelLicense_Click(object sender, EventArgs e)
        {
            #region .
            try
            {
                this.ColorLine = c_MetroButtonSettings.BackColor;
                I_FormUtils.ShowSettingForm(this, settingGroup.Licence);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            #endregion
        }

        private void labelLicenceNumber_Click(object sender, EventArgs e)
        {

        }

        private void labelLicenceOwner_Click(object sender, EventArgs e)
        {

        }

        private void labelCurrentUser_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the resource purchase address directly, not the checked default that LoadModule
        /// built. Failures are ignored.
        /// </summary>
        private void linkLabelPurchase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(Resources.UrlPurchase);

            }
            catch  
            {
            }
        }

        private void labelTypeOfLicence_Click(object sender, EventArgs e)
        {

        }

        private void labelCurrentUserDesc_Click(object sender, EventArgs e)
        {

        }

        #region static functions

        public static string CreateCampaignName()
        {
            string ret = null;
            try
            {

                // The timestamp is 12 digits, two each for year, month, day, 24-hour hour, minute
                // and second. The method returns null if the format resource cannot be applied.
                ret = string.Format(Resources.CampaigNameFormat, DateTime.Now.ToString("yyMMddHHmmss"));
            }
            catch  
            {
            }
            return ret;
        }
        #endregion


        private void c_MetroButtonCampaign_SizeChanged(object sender, EventArgs e)
        {
            // The cast result is not used, so resizing the tile has no effect here.
            C_MetroButton metroButton = sender as C_MetroButton;
        }

        private void FormMain_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Shows NoPressRelease when ShowWebPage cannot reach the page or cannot open it.
                if (!ShowWebPage(Resources.URL_PressRelease, null))
                {
                    I_MessageBox.Show(this, Resources.NoPressRelease);
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        #region web pages
        
        /// <summary>
        /// Checks whether the url is reachable
        /// </summary>
        public bool UrlExists(string url, string parameter = null)
        {
            // Delegates the reachability check to C_Functions.UrlExists.
            return C_Functions.UrlExists(url, parameter);
        }

        #region show web page
        /// <summary>
        /// Show web page 
        /// </summary>
        /// <param name="url"> url address </param>
        public bool ShowWebPage(string url,string parameter)
        {
            #region .
            // Downloads the page first only as a reachability test and throws the content away;
            // any failure returns false. It then appends lang, app and ver, plus &t= when a
            // parameter is given, and opens the result. For example:
            // ?lang=en&app=EMP&ver=<version>&t=x. With no licence data, app uses the code Lup maps
            // to Trial.
            bool ret = false;
            try
            {
                WebClient wc = new WebClient();

                string helpsOut = wc.DownloadString(url);

                if (_statValue != null)
                {
                    url += string.Format("?lang={0}&app={1}&ver={2}", Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName, _statValue.Code, this.ProductVersion);
                }
                else
                {
                    url += string.Format("?lang={0}&app={1}&ver={2}", Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName, "EMT", this.ProductVersion);
                }

                if (!string.IsNullOrEmpty(parameter))
                {
                    url += string.Format("&t={0}", parameter);
                }
                Process.Start(url);
                ret = true;
            }
            catch  
            {
            }
            #endregion
            return ret;
        }
        #endregion

        #endregion

        private void linkLabelMelreNo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the link stored in this resource. Unlike the contact and purchase links,
                // failures here are shown.
                Process.Start(Resources.UrlFacebook);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void labelLicenseType_Click(object sender, EventArgs e)
        {

        }

        private void panelLicense_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Opens the settings form in Browse state on the SMTP group, with the settings tile's
        /// colour.
        /// </summary>
        private void c_MetroLineOutgoing_OnClickButton(object sender, EventArgs e)
        {
            #region
            if (I_FormUtils.CheckAvailability())
            {
                this.ColorLine = c_MetroButtonSettings.BackColor;

                I_FormUtils.ShowForm(formTypeIndex.Setting, formOpenState.Browse, this, settingGroup.SMTPSetting);
            }
            #endregion
        }

        /// <summary>
        /// Opens the settings form in Browse state on the POP/IMAP group, the same group ReadEmails
        /// opens when no account is configured.
        /// </summary>
        private void c_MetroLineIncomming_OnClickButton(object sender, EventArgs e)
        {
            #region
            if (I_FormUtils.CheckAvailability())
            {
                this.ColorLine = c_MetroButtonSettings.BackColor;

                I_FormUtils.ShowForm(formTypeIndex.Setting, formOpenState.Browse, this, settingGroup.PopImapSetting);
            }
            #endregion
        }

        /// <summary>
        /// Opens the settings form in Browse state on the word group, the same group ReadEmails
        /// opens for the WordNoSequence error.
        /// </summary>
        private void c_MetroLineWord_OnClickButton(object sender, EventArgs e)
        {
            #region
            if (I_FormUtils.CheckAvailability())
            {
                this.ColorLine = c_MetroButtonSettings.BackColor;

                I_FormUtils.ShowForm(formTypeIndex.Setting, formOpenState.Browse, this, settingGroup.WordSetting);
            }
            #endregion
        }
    }
}
