/*
 * Runs an email campaign: Run loads the campaign row and the subscriber lists bound to it, counts
 * the matching subscribers, then reads subscriber rows from a reader on a cloned connection and
 * calls SendTable once per row. SendTable fills a variable list from the campaign and subscriber
 * columns, replaces [[Name]] tags and embedded script results in subject and bodies, copies
 * attachments and hands the message to C_BulkMailSender.SendAsync. Each completion returns through
 * OnMessageSent into _smtpClient_SendCompleted, which writes a Table_SentMessage row, updates the
 * shared C_RunCampaignCount and raises OnSentMessage. Every wait spins Application.DoEvents on the
 * calling thread, so cancel requests and UI messages are handled while Run is still on the stack.
 */
using EasyEmailClassLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using System.Management;
using TalsaNix.Properties;

namespace TalsaNix
{
    public class C_RunCampaign
    {
        #region Private variables

        /// <summary>
        /// Delimiters for substitution tags, for example [[Address_Email format="{0}"]].
        /// InsertVariables uses the start and end tags, and GetParameter uses the quote and equal
        /// sign to read the format parameter inside a tag.
        /// </summary>
        public string _startTag = "[[";
        public string _endTag = "]]";
        public int _maxTagLen = 255;
        public string _paramQuote = "\"";
        public string _paramEqual = "=";

        /// <summary>
        /// Gives the database connection used for queries and the sent-message inserts. It stays
        /// null when the parameterless constructor is used.
        /// </summary>
        C_DataModul _dataModul = null;
        /// <summary>
        /// Reader over the subscriber rows of the current run. Run assigns it, and SendTable reads
        /// Subs_Email and Subs_Guid from this field, so SendTable only works while Run has a
        /// current row open.
        /// </summary>
        private DbDataReader _tabSubscriber;
        private C_Log _log;
        private C_SmtpOptions _smtpOptions;
        private Boolean _checkIsSent = true;
        private System.Text.Encoding _encoding = Encoding.UTF8;
        /// <summary>
        /// Total number of matching subscribers from the count query. It feeds the Count variable
        /// and each C_SentMessage.
        /// </summary>
        private int _recordCount = 0;
        /// <summary>
        /// Incremented once per SendTable call before the message is built, so the first row gets
        /// Position 1.
        /// </summary>
        private int _recordPosition = 0;
        /// <summary>
        /// Counts completions and SendTable failures. When it reaches _maxMessageCount, the
        /// LastMessageSent event is raised.
        /// </summary>
        private int _messagesSent = 0;
        /// <summary>
        /// Test when TestEmail is non-empty and Final otherwise. Only its upper-case first letter
        /// is stored in SentM_SentType and compared in the queries.
        /// </summary>
        private C_SentMessage.SentTypeEnum _sentType;
        /// <summary>
        /// Set by CancelAsyn or by a handler returning Cancel; checked before each row and during
        /// every wait loop.
        /// </summary>
        private Boolean _cancel = false;
        private SendModeEnum _sendMode = SendModeEnum.Asynchronous;
        private Boolean _messageIsSending = false;
        /// <summary>
        /// Passed to event handlers as EnquedCount and polled by the loops that wait for
        /// outstanding messages.
        /// </summary>
        private int _enqueued = 0;
        /// <summary>
        /// New for each Run call, so every Table_SentMessage row written by one run shares the same
        /// series value.
        /// </summary>
        private Guid _seriesGuid = Guid.Empty;
        /// <summary>
        /// While non-empty, every message goes to this address and the run counts as a test. A
        /// caller must clear it to send to the real subscribers.
        /// </summary>
        private string _testEmail = "testmail@testmail.com";
        /// <summary>
        /// Address of the previous real send. It catches duplicates only when the query returns
        /// them next to each other; it is not reset by Run.
        /// </summary>
        private string _lastSentEmail;
        private C_BulkMailSender _bulkMailsender;
        /// <summary>
        /// Substitution variables keyed by name. Campaign and subscriber columns overwrite entries
        /// of the same name on every row.
        /// </summary>
        private SortedList<string, C_Variable> _variables = new SortedList<string, C_Variable>();
        /// <summary>
        /// Upper limit of messages for a run. Run lowers it to _recordCount when fewer subscribers
        /// match.
        /// </summary>
        private int _maxMessageCount = int.MaxValue;
        /// <summary>
        /// The same instance is handed to every event argument, so handlers read live counts rather
        /// than a snapshot.
        /// </summary>
        private C_RunCampaignCount _runCampaignCount = new C_RunCampaignCount(0);
        private string _computerName = System.Environment.MachineName;
        /// <summary>
        /// Messages prepared since the last group pause, compared against _smtpOptions.GroupSize.
        /// </summary>
        private int _groupPosition = 0;

        #endregion Private variables

        #region Constructors Destructor

        /// <summary>
        /// Leaves the data module, log, SMTP options and sender null, so members that touch them
        /// fail on an instance built this way.
        /// </summary>
        public C_RunCampaign()
        {
            SetStandardVariables(true);
        }

        /// <summary>
        /// Subscribes to the sender's completion event before anything is sent. Any exception is
        /// shown to the user and leaves the instance partly built.
        /// </summary>
        public C_RunCampaign(C_DataModul dataModul, C_SmtpOptions smtpOptions )
        {
            try
            {
                _dataModul = dataModul;
                _log = new C_Log(_dataModul);
                _smtpOptions = smtpOptions;
                _bulkMailsender = new C_BulkMailSender(_smtpOptions);
                _bulkMailsender.OnMessageSent += new SendCompletedEventHandler(_bulkMailsender_OnMessageSent);

                SetStandardVariables(true);
            }
            catch (Exception e)
            {
                C_Exception.ShowException(e);
            }
        }

        private void _bulkMailsender_OnMessageSent(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            _smtpClient_SendCompleted(sender, e);
        }
        #endregion  Constructors Destructor

        /// <summary>
        /// Run replaces this object at the start of each run, so handlers holding the old reference
        /// stop seeing updates.
        /// </summary>
        public C_RunCampaignCount RunCampaignCount
        {
            get { return _runCampaignCount; }
            set { _runCampaignCount = value; }
        }

        #region Event OnSentMessage
        /// <summary>
        /// Raised synchronously on the thread that runs Run or the completion callback. A handler
        /// can stop the campaign by setting Cancel on the argument.
        /// </summary>
        public event SentMessageDelegate OnSentMessage;
        public delegate void SentMessageDelegate(object sender, C_SentMessageEventArg arg);
        /// <summary>
        /// Event payload. RecordsCount and RecordsPosition read through to the shared counter
        /// object, so they reflect the value at the time of reading.
        /// </summary>
        public class C_SentMessageEventArg
        {
            private SendEventType _eventType;
            private bool _cancel;
            private Exception _exception;
            private int _enquedCount;
        
            private C_RunCampaignCount _runCampaignCount  = new C_RunCampaignCount(0);

            /// <summary>
            /// eventType defaults to Sent. Cancel always starts false and is read back by the
            /// caller after the event returns.
            /// </summary>
            public C_SentMessageEventArg(Exception exception, C_RunCampaignCount runCampaignCount, int enquedCount, SendEventType eventType = SendEventType.Sent)
            {
                _runCampaignCount = runCampaignCount;
                _enquedCount = enquedCount;
                _exception = exception;
                _eventType = eventType;
            }

            public C_RunCampaignCount RunCampaignCount
            {
                get { return _runCampaignCount; }
                set { _runCampaignCount = value; }
            }

            public int EnquedCount
            {
                get { return _enquedCount; }
                set { _enquedCount = value; }
            }

            /// <summary>
            /// Returns the capped message count, not the raw subscriber count. For example, 500
            /// subscribers with a cap of 100 report 100.
            /// </summary>
            public int RecordsCount
            {
                get { return _runCampaignCount.MaxCount; }
            }

            /// <summary>
            /// Equals SentCount, which also counts failed completions, so it measures progress
            /// rather than successful sends.
            /// </summary>
            public int RecordsPosition
            {
                get { return _runCampaignCount.SentCount;}
            }


            public Exception Exception
            {
                get { return _exception; }
            }

            public SendEventType EventType
            {
                get { return _eventType; }
            }

            /// <summary>
            /// Setting it to true in a Start handler makes Run raise Abort and return. In a Sent
            /// handler it sets _cancel, which stops the read loop at the next row.
            /// </summary>
            public bool Cancel
            {
                get { return _cancel; }
                set { _cancel = value; }
            }
        }
        #endregion

        /// <summary>
        /// Per-run tallies. SentCount rises on every completion, ErrorCount on failed sends, failed
        /// attachment copies and SendTable exceptions, and Duplicate on skipped repeated addresses.
        /// </summary>
        public class C_RunCampaignCount
        {
            private int _maxCount = 0;
            private int _sentCount = 0;
            private int _errorCount = 0;
            private int _duplicate = 0;

            public int Duplicate
            {
                get { return _duplicate; }
                set { _duplicate = value; }
            }

            public int MaxCount
            {
                get { return _maxCount; }
                set { _maxCount = value; }
            }

            public int SentCount
            {
                get { return _sentCount; }
                set { _sentCount = value; }
            }

            public int ErrorCount
            {
                get { return _errorCount; }
                set { _errorCount = value; }
            }
            
            public C_RunCampaignCount(int maxCount)
            {
                _maxCount = maxCount;
            }
        }

        /// <summary>
        /// Only sets flags: the read loop stops at its next row, wait loops break, and the sender
        /// is told to cancel. Exceptions, for example from a missing sender, are shown to the user.
        /// </summary>
        public void CancelAsyn()
        {
            try
            {
                _cancel = true;
                _bulkMailsender.Cancel = true;
            }
            catch (Exception e)
            {
                C_Exception.ShowException(e);
            }
        }

        public enum RunCampaignModeEnum
        {
            Normal,
            Scheduled,
        }

        public enum SendModeEnum { Asynchronous, Synchronous }

        /// <summary>
        /// Start comes before the first message, Sent after each completion or failure, Abort on
        /// cancel or when the campaign is not found, and LastMessageSent when the cap is reached.
        /// </summary>
        public enum SendEventType
        {
            /// <summary>
            /// Campaign start
            /// </summary>
            Start,

            /// <summary>
            /// Email message sent
            /// </summary>
            Sent,

            Abort,

            Exception,

            LastMessageSent,
        }

        public SendModeEnum SendMode
        {
            get { return _sendMode; }
            set { this._sendMode = value; }
        }

        /// <summary>
        /// Pause in milliseconds after each message. It is stored in the SMTP options object, so it
        /// is shared with anything else holding those options.
        /// </summary>
        public int SendInterval
        {
            get { return _smtpOptions.MessageSendInterval; }
            set { _smtpOptions.MessageSendInterval = value; }
        }

        /// <summary>
        /// Completion path for each message: it bumps the counters, records the attempt in
        /// Table_SentMessage, picks the event type and raises OnSentMessage. Every exception inside
        /// is swallowed, and finally always clears _messageIsSending.
        /// </summary>
        private void _smtpClient_SendCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // The completion handler expects the C_SentMessage built by SendTable as the user
            // state.
            C_SentMessage m = e.UserState as C_SentMessage;
            try
            {

                // Incremented before the event is raised, so handlers see the count including this
                // message.
                _runCampaignCount.SentCount += 1;
                if (e.Error != null)
                {
                    _runCampaignCount.ErrorCount += 1;
                    _log.Add(e.Error);
                }
                if (m != null)
                {
                    try
                    {
                        string sql;
                        DbCommand cmd;

                        // One row per attempt, successful or not. The stored error text lets the
                        // checkIsSent filter treat failed rows as not yet sent.
                        sql = "Insert INTO Table_SentMessage ";
                        sql += " (SentM_SeriesGuid, SentM_CampaignGuid, SentM_SubscriberGuid, SentM_Email, SentM_Time, SentM_ComputerName, SentM_SentType, SentM_ErrorMessage) ";
                        sql += " VALUES (";
                        sql += " @SentM_SeriesGuid, @SentM_CampaignGuid, @SentM_SubscriberGuid, @SentM_Email, @SentM_Time, @SentM_ComputerName, @SentM_SentType, @SentM_ErrorMessage ";
                        sql += ") ";

                        // Failures writing the row are logged and do not stop the event from being
                        // raised.
                        cmd = C_DataModul.CreateDbCommand(sql, _dataModul.DbConnection);
                        // GUIDs are written in the "N" form (32 hex digits, no hyphens), the same
                        // form the WHERE clauses in Run and CreateSendSqlFormat compare against.
                        AddParameter(cmd, "SentM_SeriesGuid", m.SeriesGuid.ToString("N"));
                        AddParameter(cmd, "SentM_CampaignGuid", m.CampaignGuid.ToString("N"));
                        AddParameter(cmd, "SentM_SubscriberGuid", m.SubscriberGuid.ToString("N"));
                        AddParameter(cmd, "SentM_Email", m.EmailTo);
                        AddParameter(cmd, "SentM_Time", m.SendingTime);
                        AddParameter(cmd, "SentM_ComputerName", _computerName);
                        // Stores one upper-case letter, for example Test becomes "T". The test-row
                        // delete and the checkIsSent filter match on this letter.
                        AddParameter(cmd, "SentM_SentType", m.SentType.ToString().Substring(0, 1).ToUpper());
                        if (e.Error != null)
                        {
                            AddParameter(cmd, "SentM_ErrorMessage", e.Error.ToString());
                        }
                        else
                        {
                            // Successful sends store NULL so that they match "SentM_ErrorMessage
                            // is null" in the already-sent filter.
                            AddParameter(cmd, "SentM_ErrorMessage", DBNull.Value);
                        }
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        _log.Add(ex);
                    }
                }
                _messagesSent += 1;

                if (OnSentMessage != null)
                {
                    // Later checks override earlier ones: a cancelled message turns Sent into
                    // Abort, and reaching the cap turns either into LastMessageSent. With a cap of
                    // 3, the third completion reports LastMessageSent even if it was cancelled.
                    C_SentMessageEventArg arg = new C_SentMessageEventArg(e.Error, _runCampaignCount, _enqueued, SendEventType.Sent);

                    if (m.Canceled)
                    {
                        arg = new C_SentMessageEventArg(e.Error, _runCampaignCount, _enqueued, SendEventType.Abort);
                    }

                    if (_messagesSent >= _maxMessageCount)
                    {
                        arg = new C_SentMessageEventArg(e.Error, _runCampaignCount, _enqueued, SendEventType.LastMessageSent);
                    }

                    OnSentMessage(this, arg);

                    // A handler's Cancel request only sets the flag; the loops in Run and
                    // SendTable act on it.
                    if (arg.Cancel == true)
                    {
                        _cancel = true;
                    }
                }

                if (e.Cancelled)
                {
                    _log.Add("Message", "MessageSendAbort", Resources.UserAbort);
                }
            }
            catch
            {
            }
            finally
            {
                _messageIsSending = false;
            }
        }

        /// <summary>
        /// Binds a value under "@" plus the name. A null value is replaced by DBNull.Value so the
        /// column receives SQL NULL.
        /// </summary>
        private static void AddParameter(DbCommand dbCommand, string paramName, object paramValue)
        {
            DbParameter param = dbCommand.CreateParameter();
            param.ParameterName = "@" + paramName;
            param.SourceColumn = paramName;
            if (paramValue == null)
            {
                paramValue = DBNull.Value;
            }
            param.Value = paramValue;
            dbCommand.Parameters.Add(param);
        }

        /// <summary>
        /// Sends one campaign. checkIsSent skips subscribers that already have an error-free row of
        /// the same sent type, and maxMessageCount caps how many messages are attempted. The run
        /// ends after the read loop finishes and the wait on _enqueued returns; attachments, the
        /// reader and the campaign table are released in finally.
        /// </summary>
        public void Run(Guid campaignGuid, Boolean checkIsSent, int maxMessageCount = int.MaxValue)
        {
            string sql;
            // Becomes a comma-separated list of quoted list GUIDs for the IN clause of the
            // server-specific query.
            String campaignSubscribers = "";
            // True throughout Run, so in trial and free mode the access time is stamped on every
            // row.
            Boolean isTrialApp = true;
            DataTable tabCampaign = new DataTable("Table_Campaign");
            DataTable tabCampaingSubscribeLists = new DataTable("Table_CampaingSubscribeLists");
            // Empty by default so that C_Mime receives an array even when Camp_Mime is NULL.
            byte[] mime = { };
            C_Mime mimeOriginal = null;

            // Resets the per-run counters. _enqueued and _lastSentEmail keep their values from
            // earlier runs.
            _cancel = false;
            _messagesSent = 0;
            _maxMessageCount = maxMessageCount;
            _recordPosition = 0;
            _recordCount = 0;
            _groupPosition = 0;
            _checkIsSent = checkIsSent;

            try
            {
                _dataModul.Fill(tabCampaingSubscribeLists, "SELECT SubsLB_SubscriberList_GUID FROM Table_SubscriberListBind WHERE SubsLB_Campaign_GUID = '" + campaignGuid.ToString("N") + "' ");

                foreach (DataRow row in tabCampaingSubscribeLists.Rows)
                {
                    // Each list adds a leading comma. For lists g1 and g2 the text is
                    // ",'g1','g2'", and the Remove below turns it into "'g1','g2'".
                    campaignSubscribers += ",'" + row["SubsLB_SubscriberList_GUID"].ToString() + "'";
                }

                // Without any bound list, the user is told and Run returns before any event is
                // raised.
                if (campaignSubscribers.Length == 0)
                {
                    I_MessageBox.Show(Properties.Resources.AddressListIsRequired, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                campaignSubscribers = campaignSubscribers.Remove(0, 1);

                // Holds UTF-8. It is used for the sender display name and passed to SendTable as
                // the body and subject encoding.
                Encoding customMailEncodingUTF7 = System.Text.Encoding.UTF8;

                _seriesGuid = Guid.NewGuid();
                // The default non-empty _testEmail makes a run Test unless the caller cleared
                // TestEmail.
                _sentType = C_SentMessage.SentTypeEnum.Test;
                if (String.IsNullOrEmpty(_testEmail))
                {
                    _sentType = C_SentMessage.SentTypeEnum.Final;
                }


                try
                {
                    // Sets Word_Unlocked to 0 on every row of Table_Word before each run; failures
                    // are ignored.
                    DbCommand command = C_DataModul.CreateDbCommand("Update Table_Word Set Word_Unlocked = 0", _dataModul.DbConnection);
                    command.ExecuteNonQuery();
                }
                catch { }


                // The left join brings in the CampG_ columns, so they become CampaignGroup_
                // variables in SendTable even when the campaign has no group.
                sql = "Select * From Table_Campaign LEFT OUTER JOIN Table_CampaignGroup ON Table_Campaign.Camp_GroupId = Table_CampaignGroup.CampG_ID Where Camp_Guid='" + campaignGuid.ToString("N") + "'";

                _dataModul.Fill(tabCampaign, sql);

                if (tabCampaign != null && tabCampaign.Rows.Count > 0)
                {
                    DataRow rowCampaign = tabCampaign.Rows[0];

                    string subject = Global_FunLib.GetFieldValueString(rowCampaign, "Camp_Subject");

                    string filter = Global_FunLib.GetFieldValueString(rowCampaign, "Camp_EmailFilter");
                    // The stored filter is turned into SQL by ZalnoLin.C_FilterPanel.GetSql; null
                    // becomes an empty string.
                    filter = ZalnoLin.C_FilterPanel.GetSql(filter);
                    if (filter == null)
                    {
                        filter = "";
                    }

                    MailAddress mailAddressFrom = null;
                    // Tries the address with a UTF-8 display name first and falls back to the bare
                    // address. If the address itself is invalid, the fallback throws into the
                    // outer catch.
                    try
                    {
                        mailAddressFrom = new MailAddress(Global_FunLib.GetFieldValueString(rowCampaign, "Camp_FromEmail"),
                            Global_FunLib.GetFieldValueString(rowCampaign, "Camp_FromName"), customMailEncodingUTF7);
                    }
                    catch
                    {
                        mailAddressFrom = new MailAddress(Global_FunLib.GetFieldValueString(rowCampaign, "Camp_FromEmail"));
                    }
                    if (rowCampaign["Camp_Mime"] != DBNull.Value)
                    {
                        mime = (byte[])rowCampaign["Camp_Mime"];
                    }

                    // Parsed once and shared by every message of the run. SendTable copies its
                    // attachment streams per message, and the finally block disposes them.
                    mimeOriginal = new C_Mime(mime, _encoding);

                    DbCommand cmd = null;

                    #region delete test messages

                    // A test run deletes the earlier test rows for this campaign, so its
                    // checkIsSent filter on 'T' rows starts empty.
                    if (_sentType == C_SentMessage.SentTypeEnum.Test)
                    {
                        try
                        {
                            var delSql = "Delete From Table_SentMessage Where ";
                            delSql += " SentM_CampaignGUID='" + campaignGuid.ToString("N") + "' ";
                            delSql += " AND SentM_SentType='T' ";

                            cmd = C_DataModul.CreateDbCommand(delSql, _dataModul.DbConnection);
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            C_Exception.ShowException(ex);
                        }
                    }
                    #endregion

                    try
                    {
                        // The last argument true asks for the count form of the query. The result
                        // is unboxed as Int32, so any other scalar type fails silently, leaving
                        // _recordCount at 0 and the caller's cap unchanged.
                        sql = Program.DataModul.ServerDifference.RunCampaignSql(campaignGuid, campaignSubscribers, checkIsSent, _sentType, 0, int.MaxValue, filter, true);
                        cmd = C_DataModul.CreateDbCommand(sql, _dataModul.DbConnection);
                        object res = cmd.ExecuteScalar();

                        if (res != null)
                        {
                            try
                            {
                                _recordCount = (Int32)res;
                                // Lowers the cap to the real count. For example, a cap of 100 with
                                // 40 matching subscribers gives 40.
                                if (_maxMessageCount > _recordCount)
                                {
                                    _maxMessageCount = _recordCount;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch (Exception es)
                    {
                        _log.Add(es);
                        C_Exception.ShowException(es);
                    }

                    // A fresh counter per run, sized by the final cap.
                    _runCampaignCount = new C_RunCampaignCount(_maxMessageCount);

                    #region OnSentMessage Start
                    // The Start event and the zero-count exit happen only when a handler is
                    // attached. Without one, the loop runs directly.
                    if (OnSentMessage != null)
                    {
                        C_SentMessageEventArg arg = new C_SentMessageEventArg(null, _runCampaignCount, 0, SendEventType.Start);

                        // Nothing to send: handlers get LastMessageSent instead of Start, and Run
                        // returns.
                        if (_maxMessageCount <= 0)
                        {
                            arg = new C_SentMessageEventArg(null, _runCampaignCount, 0, SendEventType.LastMessageSent);
                            OnSentMessage(this, arg);
                            return;
                        }

                        OnSentMessage(this, arg);

                        if (arg.Cancel == true)
                        {
                            C_SentMessageEventArg arg2 = new C_SentMessageEventArg(null, _runCampaignCount, _enqueued, SendEventType.Abort);
                            OnSentMessage(this, arg2);
                            return;
                        }
                    }
                    #endregion

                    // Evaluates to _maxMessageCount. The data query then asks for rows from
                    // position skip + 1, that is 1, with that many rows.
                    int take = Int32.MaxValue;
                    if (take > _maxMessageCount)
                    {
                        take = _maxMessageCount;
                    }
                    int skip = 0;
                    string sql2 = Program.DataModul.ServerDifference.RunCampaignSql(campaignGuid, campaignSubscribers, checkIsSent, _sentType, skip + 1, take, filter, false);
                    // The reader runs on its own cloned connection, which this method opens and
                    // closes, while _dataModul.DbConnection stays free for the inserts and other
                    // commands issued during the loop.
                    var conn = C_DataModul.CloneDbConnection(_dataModul.DbConnection);
                    try
                    {
                        conn.Open();
                        var command = C_DataModul.CreateDbCommand(sql2, conn);

                        _tabSubscriber = command.ExecuteReader();
                        // Clears any cancel flag set before the loop starts.
                        _cancel = false;
                        while (_tabSubscriber.Read())
                        {
                            try
                            {
                                if (_cancel) break;
                                // In trial and free modes, the last stored access time is read
                                // from encrypted user settings. If it holds a date later than
                                // today, the limitations dialog is shown and Run returns, with its
                                // finally block still running. Otherwise the current time is
                                // stored. A missing or unreadable value leaves DateTime.MinValue.
                                switch (C_Data.ApplicationType)
                                {
                                    case C_Data.ApplicationTypeEnum.Trial:
                                    case C_Data.ApplicationTypeEnum.Free:
                                        DateTime accessTime = DateTime.MinValue;
                                        try
                                        {
                                            string strAccessTime = C_Functions.GetUserValueString("TempData", C_AesEncryption.Encrypt(C_Serialization.Serialize(DateTime.MinValue)));
                                            if (!String.IsNullOrEmpty(strAccessTime))
                                            {
                                                string decryptedAccessTime = C_AesEncryption.Decrypt(strAccessTime);
                                                accessTime = (DateTime)C_Serialization.Deserialize(decryptedAccessTime, typeof(DateTime));
                                            }
                                        }
                                        catch { }
                                        if (accessTime.Date > DateTime.Now.Date)
                                        {
                                            FormLimitations.ShowFormDialog(Program.FormMain);
                                            return;
                                        }
                                        else
                                        {
                                            if (isTrialApp)
                                                C_Functions.SetUserValue("TempData", C_AesEncryption.Encrypt(C_Serialization.Serialize(DateTime.Now)));
                                        }
                                        break;
                                }


                                // recordCount is passed as 1 with the current _recordPosition. An
                                // exception escaping SendTable is logged and the loop moves on to
                                // the next row.
                                this.SendTable
                                (
                                       mailAddressFrom
                                    , subject
                                    , mimeOriginal
                                    , rowCampaign
                                    , _tabSubscriber
                                    , 1
                                    , _recordPosition
                                    , customMailEncodingUTF7
                                );
                            }
                            catch (Exception es) // Error while sending email
                            {
                                try
                                {
                                    _log.Add(es);
                                }
                                catch { }
                            }
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (conn != null)
                                conn.Close();
                        }
                        catch { }
                    }
                    // Pumps the message loop until nothing is reported as outstanding, so
                    // completions and UI events keep running.
                    while (_enqueued > 0) // Wait while messages are sending
                    {
                        Application.DoEvents();
                    }
                }
                else // Campaign not found
                {
                    // No campaign row: handlers get Abort and no messages are sent.
                    if (OnSentMessage != null)
                    {
                        C_SentMessageEventArg arg = new C_SentMessageEventArg(null, _runCampaignCount, _enqueued, SendEventType.Abort);
                        OnSentMessage(this, arg);
                    }
                }

            }
            catch (Exception e)
            {
                C_Exception.ShowException(e);
            }
            finally
            {
                try
                {
                    // Closes the parsed MIME attachments, which every message of the run shared as
                    // their source.
                    if (mimeOriginal != null && mimeOriginal.Attachments != null)
                    {
                        foreach (var att in mimeOriginal.Attachments)
                        {
                            att.ContentStream.Close();
                            att.ContentStream.Dispose();
                            att.Dispose();

                        }
                    }
                    mimeOriginal = null;
                }
                catch { }

                try
                {
                    _tabSubscriber.Dispose();
                    _tabSubscriber = null;
                }
                catch { }

                try
                {
                    tabCampaign.Dispose();
                    tabCampaign = null;
                }
                catch { }

                try
                {
                    mime = null;
                }
                catch { }

                GC.Collect();
            }
        }

        /// <summary>
        /// Shortcut that leaves out the already-sent filter and uses the Final sent type.
        /// </summary>
        public static string CreateSendSqlFormat(Guid campaignGuid)
        {
            return CreateSendSqlFormat(campaignGuid, false, C_SentMessage.SentTypeEnum.Final);
        }

        /// <summary>
        /// Builds a subscriber query template. It joins the list binding, subscribers, subscriber
        /// bindings and lists, and excludes blocked addresses. With checkIsSent, it also excludes
        /// subscribers that already have an error-free row of the same sent type. The {0}
        /// placeholder is left for the caller's select list.
        /// </summary>
        public static string CreateSendSqlFormat(Guid campaignGuid, Boolean checkIsSent, C_SentMessage.SentTypeEnum sentType)
        {
            string tables;
            tables = " Table_SubscriberListBind, Table_Subscriber, Table_SubscriberBind";

            string sqlFormat;
            sqlFormat = "Select {0} from {1}, ";
            sqlFormat += " Table_SubscriberList LEFT OUTER JOIN Table_Pop ON SubsL_PopGuid = Pop_Guid ";

            sqlFormat += " Where ";

            sqlFormat += " SubsLB_Campaign_Guid='" + campaignGuid.ToString("N") + "' AND SubsLB_SubscriberList_Guid=SubsB_SubscriberList_Guid ";
            sqlFormat += " AND SubsB_Subscriber_Guid = Subs_Guid ";
            sqlFormat += " AND SubsLB_SubscriberList_Guid = SubsL_Guid ";
            sqlFormat += " AND SubsLB_Campaign_Guid = '" + campaignGuid.ToString("N") + "' ";
            sqlFormat += " AND Subs_Email Not IN ( ";
            sqlFormat += " Select Subs_Email from Table_Subscriber, Table_BlockList ";
            sqlFormat += " Where (Block_Domain = 1 AND Subs_email LIKE '%@' " + Program.DataModul.ServerDifference.PlusOperator + " block_address) ";
            sqlFormat += " OR ((Block_Domain is null Or Block_Domain = 0) AND Subs_Email = Block_Address) ";
            sqlFormat += " ) ";

            if (checkIsSent)
            {
                sqlFormat += " AND NOT Subs_Guid IN( ";
                sqlFormat += " Select SentM_SubscriberGUID From Table_SentMessage Where ";
                sqlFormat += " SentM_CampaignGUID='" + campaignGuid.ToString("N") + "' ";
                // Compared as the upper-case first letter of the sent type, the same letter the
                // completion handler stores.
                sqlFormat += " AND SentM_SentType='" + sentType.ToString().Substring(0, 1).ToUpper() + "' ";
                // Only error-free rows count as sent, so failed recipients are picked up again on
                // the next run.
                sqlFormat += " AND (SentM_ErrorMessage is null OR SentM_ErrorMessage = '') ";
                sqlFormat += " ) ";
            }

            // Fills {1} with the table list and puts "{0}" back for later formatting. The "N"
            // GUIDs contain no braces, so String.Format leaves the rest of the text intact.
            return String.Format(sqlFormat, "{0}", tables);
        }

        /// <summary>
        /// Builds and queues one message for the reader's current row. Position and count come from
        /// the _recordPosition and _recordCount fields. Any exception counts the row as sent and
        /// failed, raises Sent with the exception, and, if that reaches the cap, waits for
        /// outstanding sends and raises LastMessageSent.
        /// </summary>
        public void SendTable(MailAddress emailFrom, String subject, C_Mime mime, DataRow rowCampaign, DbDataReader tabSubscriber, int recordCount, int recordPosition, System.Text.Encoding encoding)
        {
            Boolean isPlainTextOnly = false;
            List<Exception> exceptionList = null;
            EScriptResult eScriptResult;
            Exception loopEx = null;
            try
            {
                // A missing or NULL Camp_PlainTextOnly column leaves the message multipart.
                object oVal = rowCampaign["Camp_PlainTextOnly"];
                if (oVal != DBNull.Value && oVal != null)
                {
                    isPlainTextOnly = (Boolean)oVal;
                }
            }
            catch { }

            // Embedded scripts read the campaign row and the subscriber reader through these
            // static properties.
            I_EmbeddedScripts.DataRowCampaign = rowCampaign;

            try
            {

                #region Inicializácia premenných pre transformáciu

                #region Pripojenie databázy kampane
                _recordPosition++;
                _groupPosition++;

                loopEx = null;
                // Refreshes Date, Time, Count and Position without clearing, so column variables
                // from the previous row remain until overwritten.
                SetStandardVariables(false);
                I_EmbeddedScripts.DataRowSubscriber = tabSubscriber;
                // Campaign columns are added first and subscriber fields second, so a subscriber
                // field that maps to the same variable name wins.
                foreach (DataColumn column in rowCampaign.Table.Columns)
                {
                    try
                    {
                        string variableName = C_Variable.GetVariableName(column.ColumnName);
                        _variables[variableName] = new C_Variable(variableName, rowCampaign[column.ColumnName]);
                    }
                    catch { }
                }
                for (int fieldIndex = 0; fieldIndex < tabSubscriber.FieldCount; fieldIndex++)
                {
                    try
                    {
                        string fieldName = tabSubscriber.GetName(fieldIndex);
                        string variableName = C_Variable.GetVariableName(fieldName);
                        _variables[variableName] = new C_Variable(variableName, tabSubscriber[fieldName]);
                    }
                    catch { }
                }

                #endregion

                #region Pripravenie MailMessage

                MailMessage mailMessage = new MailMessage();

                mailMessage.BodyEncoding = encoding;
                mailMessage.SubjectEncoding = encoding;

                mailMessage.From = emailFrom;
                // Always read from the _tabSubscriber field, which Run keeps on the current row.
                string emailTo = Global_FunLib.GetFieldValueString(_tabSubscriber, "Subs_Email");

                if (String.IsNullOrEmpty(TestEmail))
                {
                    // Prevents Duplicates
                    if (String.Equals(emailTo, _lastSentEmail, StringComparison.CurrentCultureIgnoreCase))
                    {
                        mailMessage.Dispose();
                        _runCampaignCount.Duplicate += 1;
                        return;
                    }

                    // In debug mode every real send goes to the debug address instead.
                    if (FormMain.isDebug)
                        emailTo = FormMain.debugEmail;
                    mailMessage.To.Add(emailTo);
                    _lastSentEmail = emailTo;
                }
                else
                {
                    mailMessage.To.Add(TestEmail);
                }

                // Variables are replaced before scripts run, so script text can contain
                // substituted values.
                mailMessage.Subject = InsertVariables(subject);

                mailMessage.IsBodyHtml = false;

                AlternateView plainView = null;
                AlternateView htmlView = null;

                string bodyText = InsertVariables(mime.BodyText);
                string bodyHtml = InsertVariables(mime.BodyHtml);

                // Script errors from subject and both bodies are gathered. Each is logged with the
                // recipient address, and the last one is thrown so the row counts as failed; a
                // non-null loopEx stops the catch block from logging it again.
                exceptionList = new List<Exception>();
                eScriptResult = InsertEmbeddedSriptsResults(mailMessage.Subject);
                if (eScriptResult.withoutErrors)
                {
                    mailMessage.Subject = eScriptResult.stringResult;
                }
                else
                {
                    exceptionList.AddRange(eScriptResult.exceptionListOfSripts);
                }
                eScriptResult = InsertEmbeddedSriptsResults(bodyHtml);
                if (eScriptResult.withoutErrors)
                {
                    bodyHtml = eScriptResult.stringResult;
                }
                else
                {
                    exceptionList.AddRange(eScriptResult.exceptionListOfSripts);
                }
                eScriptResult = InsertEmbeddedSriptsResults(bodyText);
                if (eScriptResult.withoutErrors)
                {
                    bodyText = eScriptResult.stringResult;
                }
                else
                {
                    exceptionList.AddRange(eScriptResult.exceptionListOfSripts);
                }
                if (exceptionList.Count > 0)
                {
                    foreach (var item in exceptionList)
                    {
                        loopEx = new Exception(String.Format(Resources.EmbScriptErrorOnAddress, emailTo) + Environment.NewLine + item.Message);
                        _log.Add(loopEx);
                    }
                    throw loopEx;
                }

                // Trial and free modes add an advertisement to both bodies.
                switch (C_Data.ApplicationType)
                {
                    case C_Data.ApplicationTypeEnum.Trial:
                    case C_Data.ApplicationTypeEnum.Free:
                        bodyText = C_HtmlAd.InsertAdToPlain(bodyText);
                        bodyHtml = C_HtmlAd.InsertAdToHtml(bodyHtml, C_HtmlAd.ModeEnum.BeforeEndOfBody);
                        break;
                }

                // A view is created only for a part the MIME has. An HTML part also sets
                // IsBodyHtml.
                if (mime.BodyText != null)
                {
                    plainView = AlternateView.CreateAlternateViewFromString(bodyText, encoding, "text/plain");
                }

                if (mime.BodyHtml != null)
                {
                    htmlView = AlternateView.CreateAlternateViewFromString(bodyHtml, encoding, "text/html");
                    mailMessage.IsBodyHtml = true;
                }

                // Copies each shared attachment into a new MemoryStream so every message owns its
                // data. The source stream is sought back to 0 first because it is reused for every
                // recipient.
                mailMessage.Attachments.Clear();

                var attachments = new Attachment[mime.Attachments.Count];
                int fz = 0;
                foreach (var att in mime.Attachments)
                {
                    try
                    {
                        var data = new Byte[att.ContentStream.Length];
                        att.ContentStream.Seek(0, SeekOrigin.Begin);
                        att.ContentStream.Read(data, 0, (int)att.ContentStream.Length);

                        var atsTest = new MemoryStream(data);

                        // The copy keeps the source name, media type and content id.
                        var dstAtt = new System.Net.Mail.Attachment(atsTest, att.Name, att.ContentType.MediaType);
                        dstAtt.ContentId = att.ContentId;
                        dstAtt.ContentStream.Seek(0, SeekOrigin.Begin);

                        if (att.ContentDisposition != null)
                        {
                            dstAtt.ContentDisposition.Inline = att.ContentDisposition.Inline;
                            // With an HTML view, an inline part becomes a LinkedResource on that
                            // view, matched by content id, and is left out of the attachment
                            // array. For example, three parts with one inline image give fz = 2.
                            if (dstAtt.ContentDisposition.Inline)
                            {
                                dstAtt.ContentDisposition.DispositionType = "inline";
                                if (htmlView != null)
                                {
                                    var linkedResource = new System.Net.Mail.LinkedResource(atsTest, dstAtt.ContentType);
                                    linkedResource.ContentId = att.ContentId;
                                    try
                                    {
                                        linkedResource.ContentType.Parameters.Remove("filename");
                                        linkedResource.ContentType.Parameters.Add("filename", att.ContentDisposition.FileName);
                                    }
                                    catch { }
                                    try
                                    {
                                        linkedResource.ContentType.Parameters.Remove("disposition-type");
                                        linkedResource.ContentType.Parameters.Add("disposition-type", "inline");
                                    }
                                    catch { }
                                    htmlView.LinkedResources.Add(linkedResource);
                                    // Skips the slot increment, so the attachment array only holds
                                    // real attachments from index 0 to fz - 1.
                                    continue;
                                }
                            }
                            dstAtt.ContentDisposition.FileName = att.ContentDisposition.FileName;
                        }
                        attachments[fz] = dstAtt;
                        data = null;
                        fz++;
                    }
                    catch (Exception ex)
                    {
                        // A part that cannot be copied is counted as an error and left out; the
                        // message is still sent.
                        _runCampaignCount.ErrorCount += 1;
                        _log.Add(ex);
                        continue;
                    }

                }

                if (plainView != null)
                {
                    mailMessage.AlternateViews.Add(plainView);
                }

                // Plain-text-only campaigns keep only the plain view and clear IsBodyHtml.
                if (!isPlainTextOnly)
                {
                    if (htmlView != null)
                    {
                        mailMessage.AlternateViews.Add(htmlView);
                    }
                }
                else
                {
                    mailMessage.IsBodyHtml = false;
                }

                mailMessage.Attachments.Clear();
                // Adds only the filled slots; an empty slot is never passed to the collection.
                for (int fa = 0; fa < fz; fa++)
                {
                    mailMessage.Attachments.Add(attachments[fa]);
                }
                #endregion

                #region Odoslanie spravy zo servera
                // Both GUIDs are parsed from the row text. An invalid value throws into the
                // failure path below.
                Guid campaignGuid = new Guid(Global_FunLib.GetFieldValueString(rowCampaign, "Camp_Guid"));
                Guid subscriberGuid = new Guid(Global_FunLib.GetFieldValueString(_tabSubscriber, "Subs_Guid"));

                // Carries the message and its run context. The completion handler reads the GUIDs,
                // address, time and sent type from it to write Table_SentMessage.
                var sentMessage = new C_SentMessage(campaignGuid, subscriberGuid, _seriesGuid, _tabSubscriber, _sentType, _recordCount, _recordPosition, _maxMessageCount, mailMessage, _cancel);
                _messageIsSending = true;

                _bulkMailsender.SendAsync(sentMessage);

                sentMessage = null;
                #endregion
                #region SendInterval
                // Waits SendInterval milliseconds while pumping messages, breaking out as soon as
                // a cancel arrives.
                if (!_cancel && SendInterval > 0)
                {
                    DateTime startTime = DateTime.Now;
                    while (DateTime.Now < startTime.AddMilliseconds(SendInterval))
                    {
                        Application.DoEvents();
                        if (_cancel)
                        {
                            break;
                        }
                    }
                }
                #endregion
                #region Group Size
                // After GroupSize messages it pauses GroupInterval milliseconds, for example a
                // minute after every 50 messages. The pause only happens when GroupSize is above
                // 1, but the counter resets in any case. Skipped duplicates also advance the
                // counter, because it is incremented before the duplicate check.
                if (!_cancel && _groupPosition >= _smtpOptions.GroupSize)
                {
                    if (_smtpOptions.GroupInterval > 0 && _smtpOptions.GroupSize > 1)
                    {
                        DateTime startTime = DateTime.Now;
                        while (DateTime.Now < startTime.AddMilliseconds(_smtpOptions.GroupInterval))
                        {
                            Application.DoEvents();
                            if (_cancel)
                            {
                                break;
                            }
                        }
                    }
                    _groupPosition = 0;
                }
                #endregion



                #endregion
            }
            catch (Exception ex)
            {
                // Treats the row as a finished attempt, so the cap is still reached when some rows
                // fail.
                try
                {
                    _messagesSent += 1;
                    _runCampaignCount.ErrorCount += 1;
                    if (loopEx == null)
                    {
                        _log.Add(ex);
                    }
                    if (OnSentMessage != null)
                    {
                        C_SentMessageEventArg arg = new C_SentMessageEventArg(ex, _runCampaignCount, _enqueued, SendEventType.Sent);
                        OnSentMessage(this, arg);
                    }
                }
                catch { }

                try
                {
                    // A failure on the last allowed row would otherwise leave no completion to
                    // raise LastMessageSent, so it is raised here after outstanding sends are
                    // drained.
                    if (_messagesSent >= _maxMessageCount)
                    {
                        while (_enqueued > 0)
                        {
                            Application.DoEvents();
                        }
                        C_SentMessageEventArg lastArg = new C_SentMessageEventArg(null, _runCampaignCount, _enqueued, SendEventType.LastMessageSent);
                        OnSentMessage(this, lastArg);
                    }
                }
                catch { }
            }
        }

        public string TestEmail
        {
            get { return _testEmail; }
            set { _testEmail = value; }
        }

        public string InsertVariables(string sourceText)
        {
            return InsertVariables(sourceText, _variables);
        }

        /// <summary>
        /// Replaces the first occurrence of each variable's tag, longest names first, so
        /// [[DateTime]] is handled by DateTime before the shorter Date prefix can match it. The tag
        /// is found by prefix without regard to case and removed with any parameters. The value is
        /// then formatted with the tag's format parameter or the variable's default. A null value,
        /// or a format that throws, leaves the tag removed with nothing in its place. Unsubscribe
        /// links are rewritten afterwards.
        /// </summary>
        public string InsertVariables(string sourceText, SortedList<string, C_Variable> variables)
        {
            string result = sourceText;

            if (sourceText != null)
            {
                foreach (C_Variable v in variables.Values.OrderByDescending(x => x.Name.Length))
                {
                    string format = v.Format;
                    try
                    {
                        // Prefix match: "[[Date" also finds "[[DateX]]" when no longer variable
                        // claimed it first.
                        int posStartTag = result.IndexOf(_startTag + v.Name, StringComparison.CurrentCultureIgnoreCase);
                        if (posStartTag >= 0)
                        {
                            // The end tag is looked for only after the start tag, and the whole
                            // span including the delimiters is replaced.
                            int posEndTag = result.IndexOf(_endTag, posStartTag + _startTag.Length, StringComparison.CurrentCultureIgnoreCase);
                            if (posEndTag > posStartTag)
                            {
                                format = GetParameter("format", result, posStartTag, posEndTag, format);
                                result = result.Remove(posStartTag, posEndTag - posStartTag + _endTag.Length);
                                string resultTag = null;
                                if (v.Value != null)
                                {
                                    resultTag = String.Format(format, v.Value);
                                }
                                result = result.Insert(posStartTag, resultTag);
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                result = InsertEvraLiaUnsubscribe(result);
            }
            return result;
        }

        /// <summary>
        /// Returns the text with script results plus a success flag and the script exceptions.
        /// </summary>
        public EScriptResult InsertEmbeddedSriptsResults(string sourceText)
        {
            return I_EmbeddedScripts.InsertScriptResults(sourceText);
        }

        /// <summary>
        /// Rewrites the query of every link to the unsubscribe address named in the resources. Hid
        /// and lic values from the application status, plus the current culture's two-letter
        /// language, are appended, and three parameter names are shortened (UnsubscribeEmail=
        /// becomes u=). Variables and scripts are then applied, and the query is replaced by
        /// "unsubscribe=" and the hex string from SoldeDex.C_AesEncryption.EncryptToHexStr.
        /// </summary>
        private string InsertEvraLiaUnsubscribe(string result)
        {
            string findLink = Resources.URL_EvraLiaUnsubscribe + "?";
            int insertPos = 0;
            int foundLink = result.IndexOf(findLink, StringComparison.CurrentCultureIgnoreCase);
            while (foundLink >= 0)
            {
                int findEndTag = result.IndexOf(">", foundLink + findLink.Length);
                if (findEndTag > foundLink)
                {
                    int startLink = foundLink + findLink.Length;
                    int linkLen = findEndTag - foundLink - findLink.Length;
                    string link = result.Substring(startLink, linkLen);
                    if (link != null)
                    {
                        // The text up to ">" usually ends with the closing attribute quote. For
                        // ?u=1"> the last quote is cut, leaving u=1.
                        int findQuote = link.LastIndexOfAny(new char[] { '"', '\'' });
                        if (findQuote >= 0)
                        {
                            link = link.Substring(0, findQuote);
                        }

                        C_UsLib.C_AppInfo.TStatValue v = Program.FormMain.GetStatValue();

                        string parameters = "";

                        // Hid and lic are added only when the status value is available, and lic
                        // only when it is set.
                        if (v != null)
                        {
                            parameters = "&hid=" + v.Hid;
                            if (v.Lic != null)
                                parameters += "&lic=" + v.Lic;
                        }

                        string unencryptedLink = link + parameters;
                        unencryptedLink += "&la=" + System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;

                        unencryptedLink = Global_FunLib.Replace(unencryptedLink, "UnsubscribeEmail=", "u=", false, 1);
                        unencryptedLink = Global_FunLib.Replace(unencryptedLink, "UnsubscribeWord=", "w=", false, 1);
                        unencryptedLink = Global_FunLib.Replace(unencryptedLink, "EmailTo=", "to=", false, 1);
                        // Tags inside the link are resolved before encryption, so the encrypted
                        // query carries the subscriber's real values.
                        unencryptedLink = InsertVariables(unencryptedLink);
                        unencryptedLink = InsertEmbeddedSriptsResults(unencryptedLink).stringResult;

                        string encryptedLink = SoldeDex.C_AesEncryption.EncryptToHexStr(unencryptedLink);
                        string resultLink = "unsubscribe=" + encryptedLink;
                        // Replaces exactly the trimmed query text, leaving the quote and anything
                        // after it in place.
                        result = result.Remove(startLink, link.Length);
                        result = result.Insert(startLink, resultLink);
                        // The next search starts after the inserted text so the rewritten link is
                        // not matched again.
                        insertPos = startLink + resultLink.Length;
                    }
                }

                foundLink = result.IndexOf(findLink, insertPos, StringComparison.CurrentCultureIgnoreCase);
            }
            return result;
        }

        /// <summary>
        /// Reads name="value" within the tag span. For [[Date format="{0:yyyy}"]] with name format
        /// it returns {0:yyyy}. The closing quote is searched from one character past the opening
        /// quote, and the search stays inside the tag. If the parameter is missing or any step
        /// throws, defaultValue is returned.
        /// </summary>
        public string GetParameter(string paramName, string sourceText, int posStartTag, int posEndTag, string defaultValue)
        {
            string result = defaultValue;
            try
            {
                string findParsHeader = paramName + _paramEqual + _paramQuote;
                int findPars = sourceText.IndexOf(findParsHeader, posStartTag, posEndTag - posStartTag, StringComparison.CurrentCultureIgnoreCase);
                if (findPars >= 0)
                {
                    int findParValueSep = sourceText.IndexOf(_paramQuote, findPars + findParsHeader.Length + 1, posEndTag - findPars - findParsHeader.Length - 1, StringComparison.CurrentCultureIgnoreCase);
                    if (findParValueSep > findPars)
                    {
                        result = sourceText.Substring(findPars + findParsHeader.Length, findParValueSep - findPars - findParsHeader.Length);
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        public SortedList<string, C_Variable> Variables
        {
            get { return _variables; }
            set { _variables = value; }
        }

        /// <summary>
        /// Adds or replaces the variable with the default "{0}" format.
        /// </summary>
        public void SetVariable(String variableName, object value)
        {
            _variables[variableName] = new C_Variable(variableName, value);
        }

        public void SetVariable(String variableName, object value, String format)
        {
            _variables[variableName] = new C_Variable(variableName, value, format);
        }

        /// <summary>
        /// DateTime, Date (short date), Time (short time), Count and Position are captured at call
        /// time, so each message shows the moment SendTable prepared it.
        /// </summary>
        public void SetStandardVariables(Boolean clear)
        {
            if (clear)
            {
                _variables.Clear();
            }
            SetVariable("DateTime", DateTime.Now);
            SetVariable("Date", DateTime.Now, "{0:d}");
            SetVariable("Time", DateTime.Now, "{0:t}");
            SetVariable("Count", _recordCount);
            SetVariable("Position", _recordPosition);
        }

        /// <summary>
        /// A named value with a String.Format pattern, used by InsertVariables for the [[Name]]
        /// tags.
        /// </summary>
        public class C_Variable
        {
            private string _name;
            private object _value;
            private string _format = "{0}";

            public C_Variable(String name, object value)
            {
                _name = name;
                _value = value;
            }

            public C_Variable(String name, object value, String format)
                : this(name, value)
            {
                _format = format;
            }

            /// <summary>
            /// Maps a column name to a tag name by the first prefix found anywhere in it, in this
            /// order: SubsL_, Camp_, CampG_, Pop_, Subs_. The new name keeps the text after the
            /// prefix length counted from the start. For example, Subs_Email becomes Address_Email
            /// and Camp_Subject becomes Campaign_Subject, while a name with no listed prefix, such
            /// as SubsB_Subscriber_Guid, is returned unchanged.
            /// </summary>
            public static string GetVariableName(String originalFieldName)
            {
                String subscriberListPrefix = "SubsL_";
                int subscriberListIndex = originalFieldName.IndexOf(subscriberListPrefix, StringComparison.CurrentCultureIgnoreCase);
                if (subscriberListIndex >= 0)
                {
                    return "AddressList_" + originalFieldName.Substring(subscriberListPrefix.Length);
                }

                String campaignPrefix = "Camp_";
                int campaignIndex = originalFieldName.IndexOf(campaignPrefix, StringComparison.CurrentCultureIgnoreCase);
                if (campaignIndex >= 0)
                {
                    return "Campaign_" + originalFieldName.Substring(campaignPrefix.Length);
                }

                String CampGPrefix = "CampG_";
                int CampGIndex = originalFieldName.IndexOf(CampGPrefix, StringComparison.CurrentCultureIgnoreCase);
                if (CampGIndex >= 0)
                {
                    return "CampaignGroup_" + originalFieldName.Substring(CampGPrefix.Length);
                }

                String popPrefix = "Pop_";
                int popIndex = originalFieldName.IndexOf(popPrefix, StringComparison.CurrentCultureIgnoreCase);
                if (popIndex >= 0)
                {
                    return "Incoming_" + originalFieldName.Substring(popPrefix.Length);
                }

                String subscriberPrefix = "Subs_";
                int subscriberIndex = originalFieldName.IndexOf(subscriberPrefix, StringComparison.CurrentCultureIgnoreCase);
                if (subscriberIndex >= 0)
                {
                    return "Address_" + originalFieldName.Substring(subscriberPrefix.Length);
                }

                return originalFieldName;
            }

            public string Name
            {
                get { return _name; }
            }

            public object Value
            {
                get { return _value; }
                set { _value = value; }
            }

            public string Format
            {
                get { return _format; }
                set { _format = value; }
            }
        }
    }
}
