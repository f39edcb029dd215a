/*
 * Sends one mail campaign to the subscribers of its bound address lists and records each message.
 * Run loads the block list, the bound lists and the campaign row with its MIME template, counts
 * recipients, collects all subscriber GUIDs, then reloads each subscriber row for SendTable.
 * SendTable turns campaign and subscriber columns into variables, fills tags, unsubscribe links
 * and script results into subject and bodies, and queues the message on C_BulkMailSender. The
 * completion handler writes a Table_SentMessage row, updates the shared counters and raises
 * OnSentMessage; _enqueued counts queued messages and Run waits until it reaches zero. _cancel
 * stops the remaining recipients.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using C_UsLib;
using EasyEmailClassLibrary;
using TalsaNix;
using C_Data = TalsaNix.C_Data;
using TalsaNix.Properties;
using UsEmailDesigner;
using SoldeDex;
using ZalnoLin;


namespace MelreNoPublic
{
    public class C_RunCampaign
    {
        /// <summary>
        /// Tags in subject and bodies take the form start tag, variable name, optional parameters,
        /// end tag; e.g. "[[Address_Email]]" is replaced by the subscriber's Subs_Email value,
        /// because GetVariableName maps "Subs_Email" to "Address_Email".
        /// </summary>
        public string _startTag = "[[";
        public string _endTag = "]]";
        public int _maxTagLen = 255;
        /// <summary>
        /// A tag parameter is written as name, _paramEqual, _paramQuote, value, _paramQuote;
        /// GetParameter builds its search text from these two fields, so changing them changes the
        /// syntax every stored template must use.
        /// </summary>
        public string _paramQuote = "*";
        public string _paramEqual = "=";

        bool _checkIsSent = true;
        readonly Encoding _encoding = Encoding.UTF8;

        /// <summary>
        /// Replaced by a new GUID at the start of each Run and written as SentM_SeriesGuid, so all
        /// sent-message rows of one run share it.
        /// </summary>
        Guid _seriesGuid = Guid.Empty;
        /// <summary>
        /// While this holds a non-empty address, a run is a Test run: SendTable addresses every
        /// message to it, skips the duplicate check, and the rows are stored with type "T". The
        /// initial value is not empty, so a caller needs TestEmail set to null or "" for a Final
        /// run to the subscribers themselves.
        /// </summary>
        string _testEmail = "testmail@testmail.com";

        /// <summary>
        /// Run replaces this with a new object once the recipient count is known; event arguments
        /// keep a reference to it, so a handler reading it later sees the counters as they keep
        /// changing.
        /// </summary>
        C_RunCampaignCount _runCampaignCount = new C_RunCampaignCount(0);
        /// <summary>
        /// Holds a single subscriber row at a time: Run clears it and refills it through
        /// _dbDataAdapterSend before each SendTable call.
        /// </summary>
        private DataTable _tableSend = new DataTable();
        /// <summary>
        /// Starts as the caller's limit, is lowered to the counted recipients, and is decremented
        /// for each blocked address and each skipped duplicate; comparing _messagesSent against it
        /// is how the last message is detected. Example: 40 recipients with 2 blocked give 38, so
        /// once the 38 queued messages are done the count matches.
        /// </summary>
        private int _maxMessageCount = Int32.MaxValue;
        /// <summary>
        /// Written into SentM_ComputerName of every sent-message row.
        /// </summary>
        readonly string _computerName = Environment.MachineName;

        /// <summary>
        /// One entry per variable name; assigning an existing name replaces the entry, so
        /// subscriber columns overwrite campaign columns that map to the same name.
        /// </summary>
        private SortedList<string, C_Variable> _variables = new SortedList<string, C_Variable>();

        TalsaNix.C_DataModul _dataModul;

        /// <summary>
        /// File paths attached to the current message; SendTable clears the list for each
        /// recipient, so only paths added after that point and before the message is assembled
        /// reach that recipient's message.
        /// </summary>
        List<string> _dynamicAttachments = new List<string>();

        /// <summary>
        /// Used only while Run collects subscriber GUIDs; the using block disposes it before any
        /// message is sent.
        /// </summary>
        DbDataReader _dataReaderSubscriber;
        TalsaNix.C_Log _log;
        TalsaNix.C_SmtpOptions _smtpOptions;
        /// <summary>
        /// Filled in Run from Table_BlockList in lower case; domains are compared with the
        /// recipient's MailAddress.Host and addresses with MailAddress.Address, both by exact list
        /// match, so a blocked domain does not cover its subdomains.
        /// </summary>
        List<string> _blockedDomains = new List<string>();
        List<string> _blockedEmails = new List<string>();
        /// <summary>
        /// Recipient count from the count query; published to templates as the "Count" variable.
        /// </summary>
        int _recordCount;
        /// <summary>
        /// Incremented by SendTable for each row it processes, including skipped duplicates and
        /// failures; published as the "Position" variable and stored in each C_SentMessage.
        /// </summary>
        int _recordPosition;
        /// <summary>
        /// Incremented by the completion handler and by the failure paths in Run and SendTable, so
        /// recipients that fail before being queued still move it toward _maxMessageCount.
        /// </summary>
        int _messagesSent;
        TalsaNix.C_SentMessage.SentTypeEnum _sentType;
        /// <summary>
        /// Set by CancelAsyn, by an OnSentMessage handler's Cancel, or by a failed log insert; Run
        /// and SendTable check it between recipients and during pauses. Cleared at the start of Run
        /// and again before the send loop.
        /// </summary>
        private bool _cancel;
        SendModeEnum _sendMode = SendModeEnum.Asynchronous;
        bool _messageIsSending;
        /// <summary>
        /// Messages handed to the bulk sender and not yet reported back: incremented just before
        /// SendAsync, decremented in the completion handler's finally. Run and the failure path in
        /// SendTable spin on it until it reaches zero.
        /// </summary>
        int _enqueued;
        /// <summary>
        /// Only the immediately preceding recipient is compared, so a repeated address is caught as
        /// a duplicate only when the query returns the two rows next to each other.
        /// </summary>
        string _lastSentEmail = null;
        /// <summary>
        /// The final GUID of the collected list; its message is queued with TMessageSendMode.Last,
        /// which the completion handler turns into a LastMessageSent event.
        /// </summary>
        Guid _lastSubscriberGuid = Guid.Empty;

        TalsaNix.C_BulkMailSender _bulkMailsender;

        /// <summary>
        /// Messages processed since the last group pause; SendTable resets it to zero once it
        /// reaches _smtpOptions.GroupSize.
        /// </summary>
        int _groupPosition = 0;

        /// <summary>
        /// Created in Run; its select text is replaced with a lookup by Subs_Guid before every
        /// Fill.
        /// </summary>
        DbDataAdapter _dbDataAdapterSend;
        /// <summary>
        /// None for ordinary recipients, Last for the final GUID, and Cancel when _cancel is found
        /// set after the subscriber row is loaded.
        /// </summary>
        TalsaNix.C_SentMessage.TMessageSendMode _messageSendMode;
        /// <summary>
        /// Fetched in Init when the full constructor is used; stays null if that fails, in which
        /// case unsubscribe links get no "hid" parameter.
        /// </summary>
        C_UsLib.C_AppInfo.TStatValue statValue;


        //=========================================================================
        // Class C_SentMessageEventArg
        //=========================================================================
        /// <summary>
        /// Třída pro předávání parametrů v události OnSentMessage.
        /// </summary>
        public class C_SentMessageEventArg
        {
            private SendEventType _eventType;
            private bool _cancel;
            private Exception _exception;
            private int _enquedCount;
            private C_RunCampaignCount _runCampaignCount = new C_RunCampaignCount(0);

            /// <summary>
            /// Keeps a reference to the shared C_RunCampaignCount rather than copying its values,
            /// so RecordsCount and RecordsPosition read MaxCount and SentCount as they are at the
            /// moment of access.
            /// </summary>
            public C_SentMessageEventArg(Exception exception, C_RunCampaignCount runCampaignCount, int enquedCount, SendEventType eventType = SendEventType.Sent)
            {
                _runCampaignCount = runCampaignCount;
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

            public int RecordsCount
            {
                get { return _runCampaignCount.MaxCount; }
            }

            public int RecordsPosition
            {
                get { return _runCampaignCount.SentCount; }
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
            /// Set by an OnSentMessage handler: after a Start event it makes Run raise Abort and
            /// return before sending; after a Sent event from the completion handler it sets
            /// _cancel so the remaining recipients are skipped.
            /// </summary>
            public bool Cancel
            {
                get { return _cancel; }
                set { _cancel = value; }
            }
        }

        public delegate void SentMessageDelegate(object sender, C_SentMessageEventArg arg);
        public event SentMessageDelegate OnSentMessage = null;

        //=========================================================================
        // Class C_Variable
        //=========================================================================
        /// <summary>
        /// Třída obsahující jméno proměnné a hodnotu proměnné.
        /// </summary>
        public class C_Variable
        {
            string _name;
            object _value;
            /// <summary>
            /// The composite format passed to String.Format; "{0}" inserts the value's plain text,
            /// while SetStandardVariables uses "{0:d}" and "{0:t}" for Date and Time.
            /// </summary>
            string _format = "{0}";

            /// <summary>
            /// Konstruktor.
            /// </summary>
            public C_Variable(string name, object value)
            {
                _name = name;
                _value = value;
            }

            public C_Variable(string name, object value, string format) : this(name, value)
            {
                _format = format;
            }

            //------------------------------------------------------------------
            // GetVariableName
            //------------------------------------------------------------------
            public static String GetVariableName(string originalFieldName)
            {
                // Maps a column name to the variable name used in tags by replacing a known
                // prefix. The prefixes are tried in this order and the first one found anywhere in
                // the name wins, e.g. "SubsL_PopGuid" becomes "AddressList_PopGuid" because
                // "SubsL_" is tested before "Pop_". The remainder is taken after the prefix's
                // length from the start of the name, which fits names that begin with the prefix.
                string txt1 = "SubsL_";
                int pos1 = originalFieldName.IndexOf(txt1, System.StringComparison.CurrentCultureIgnoreCase);
                if (pos1 >= 0)
                    return "AddressList_" + originalFieldName.Substring(txt1.Length);

                string txt2 = "Camp_";
                int pos2 = originalFieldName.IndexOf(txt2, System.StringComparison.CurrentCultureIgnoreCase);
                if (pos2 >= 0)
                    return "Campaign_" + originalFieldName.Substring(txt2.Length);

                string txt3 = "CampG_";
                int pos3 = originalFieldName.IndexOf(txt3, System.StringComparison.CurrentCultureIgnoreCase);
                if (pos3 >= 0)
                    return "CampaignGroup_" + originalFieldName.Substring(txt3.Length);

                string txt4 = "Pop_";
                int pos4 = originalFieldName.IndexOf(txt4, System.StringComparison.CurrentCultureIgnoreCase);
                if (pos4 >= 0)
                    return "Incoming_" + originalFieldName.Substring(txt4.Length);

                string txt5 = "Subs_";
                int pos5 = originalFieldName.IndexOf(txt5, System.StringComparison.CurrentCultureIgnoreCase);
                if (pos5 >= 0)
                    return "Address_" + originalFieldName.Substring(txt5.Length);

                // Names containing none of the prefixes are used unchanged as variable names.
                return originalFieldName;
            }

            //------------------------------------------------------------------
            // Name
            //------------------------------------------------------------------
            public string Name
            {
                get { return _name; }
            }

            //------------------------------------------------------------------
            // Value
            //------------------------------------------------------------------
            public object Value
            {
                get { return _value; }
                set { _value = value; }
            }

            //------------------------------------------------------------------
            // Format
            //------------------------------------------------------------------
            public string Format
            {
                get { return _format; }
                set { _format = value; }
            }

            public string ToString()
            {
                return ToString(Format);
            }

            /// <summary>
            /// On a format string that String.Format rejects, such as "{1}" for a single value, the
            /// FormatException is swallowed and the plain "{0}" text computed first is returned.
            /// </summary>
            public string ToString(string format)
            {
                string txt = string.Format("{0}", Value);

                try
                {
                    txt = string.Format(format, Value);
                }
                catch
                {
                }
                return txt;
            }
        }

        //=========================================================================
        // Class C_RunCampaignCount
        //=========================================================================
        /// <summary>
        /// Třída předávající informace o počtu poštovních zpráv o počtu rozesílaných zpráv.
        /// </summary>
        public class C_RunCampaignCount
        {
            /// <summary>
            /// MaxCount is the planned number of messages, SentCount the completions reported by
            /// the sender plus recipients that failed in Run's loop, ErrorCount the failed, blocked
            /// and attachment-error cases, and Duplicate the addresses skipped as repeats.
            /// </summary>
            private int _maxCount;
            private int _sentCount;
            private int _errorCount;
            private int _duplicate;

            public int Duplicate { get { return _duplicate; } set { _duplicate=value; } }
            public int MaxCount { get { return _maxCount; } set { _maxCount = value; } }
            public int SentCount { get { return _sentCount; } set { _sentCount = value; } }
            public int ErrorCount { get { return _errorCount; } set { _errorCount = value; } }

            public C_RunCampaignCount(int maxCount)
            {
                _maxCount = maxCount;
            }
        }

        //=========================================================================
        // Class RunCampaignModeEnum
        //=========================================================================
        /// <summary>
        /// Režim pro rozesílání hromadných zpráv.
        /// </summary>
        public enum RunCampaignModeEnum
        {
            Normal,
            Scheduled
        }

        //=========================================================================
        // Class SendEventType
        //=========================================================================
        /// <summary>
        /// Událost odesílání hromadné zprávy.
        /// </summary>
        public enum SendEventType
        {
            /// <summary>
            /// Start is raised once before the first message, Sent after each completed message and
            /// after a recipient fails inside SendTable, Abort when a run is cancelled or the
            /// campaign row is missing, and LastMessageSent when the planned count is reached.
            /// </summary>
            Start,
            Sent,
            Abort,
            Exception,
            LastMessageSent
        }

        //=========================================================================
        // Class SendModeEnum
        //=========================================================================
        /// <summary>
        /// Režim odesílání hromadných zpráv.
        /// </summary>
        public enum SendModeEnum
        {
            Asynchronous,
            Synchronous
        }

        //=========================================================================
        // Konstruktor
        //=========================================================================
        public C_RunCampaign()
        {
            // Builds only the standard variables; the data module, log, SMTP options and bulk
            // sender are set up by the other constructor alone.
            SetStandardVariables(true);
            Init(false);
        }
        //=========================================================================
        // Konstruktor
        //=========================================================================
        public C_RunCampaign(string connectionString, C_SmtpOptions smtpOptions)
        {
            // Init(true) runs first to fetch the statistics value; its errors are swallowed, so
            // construction continues without it.
            Init(true);

            try
            {
                _dataModul = new TalsaNix.C_DataModul(connectionString);
                _log = new C_Log(_dataModul);
                _smtpOptions = smtpOptions;
                _bulkMailsender = new C_BulkMailSender(_smtpOptions);
                // Completion of each queued message comes back through
                // _bulkMailsender_OnMessageSent to _smtpClient_SendCompleted, where counters, log
                // rows and OnSentMessage events are handled.
                _bulkMailsender.OnMessageSent += new System.Net.Mail.SendCompletedEventHandler(_bulkMailsender_OnMessageSent);
                SetStandardVariables(true);
            }
            catch (Exception ex)
            {
                // Any failure here is shown to the user and not rethrown, so the object can be
                // left with only some of its members set.
                C_Exception.ShowException(ex);
            }
        }

        private void Init(bool statValueIsRequired)
        {
            try
            {
                if (statValueIsRequired)
                {
                    // Errors from FormMain.GetStatValue are ignored and statValue stays null.
                    statValue = TalsaNix.Program.FormMain.GetStatValue();
                }
            }
            catch { }
        }

        /// <summary>
        /// Forwards the bulk sender's completion event unchanged.
        /// </summary>
        void _bulkMailsender_OnMessageSent(object sender,  System.ComponentModel.AsyncCompletedEventArgs e)
        {
            _smtpClient_SendCompleted(sender, e);
        }

        //=========================================================================
        // DynamicAttachments
        //=========================================================================
        /// <summary>
        /// Dynamické přílohy.
        /// </summary>
        public List<string> DynamicAttachments
        {
            get { return _dynamicAttachments; }
            set { _dynamicAttachments = value; }
        }

        //=========================================================================
        // RunCampaignCount
        //=========================================================================
        /// <summary>
        /// Informace o dokončených hromadných zprávách.
        /// </summary>
        public C_RunCampaignCount RunCampaignCount
        {
            get { return _runCampaignCount; }
            set { _runCampaignCount = value; }
        }

        //=========================================================================
        // CancelAsyn
        //=========================================================================
        public void CancelAsyn()
        {
            try
            {
                // _cancel is read between recipients and inside the send pauses; Cancel on the
                // bulk sender is set as well. Messages already queued are still reported through
                // the completion handler, which decrements _enqueued.
                _cancel = true;
                _bulkMailsender.Cancel = true;
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        //=========================================================================
        // SendMode
        //=========================================================================
        /// <summary>
        /// Režim odesílání hromadných zpráv.
        /// </summary>
        public SendModeEnum SendMode
        {
            get { return _sendMode; }
            set { _sendMode = value; }
        }

        //=========================================================================
        // SendInterval
        //=========================================================================
        public int SendInterval
        {
            // Pause in milliseconds between two messages, used with AddMilliseconds in SendTable;
            // 0 or less disables the pause. The value lives in the shared C_SmtpOptions, which
            // this property reads and writes directly.
            get { return _smtpOptions.MessageSendInterval; }
            set { _smtpOptions.MessageSendInterval = value; }
        }

        //=========================================================================
        // _smtpClient_SendCompleted
        //=========================================================================
        private void _smtpClient_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The as-cast gives null when UserState is not a C_SentMessage; the logging block is
            // then skipped.
            C_SentMessage sentMessage = e.UserState as C_SentMessage;

            try
            {
                // Counted for every completion, successful or failed; ErrorCount rises only when
                // the sender reports an error.
                _runCampaignCount.SentCount++;

                if (e.Error != null)
                {
                    _runCampaignCount.ErrorCount++;
                    _log.Add(e.Error);
                }

                //==================================
                // Záznam o odeslané zprávě
                //==================================
                if (sentMessage != null)
                {
                    // The shared connection of the data module is used and opened again if it was
                    // closed.
                    DbConnection connection = _dataModul.DbConnection;

                    try
                    {
                        if (connection.State != ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        // Parameterised insert; AddParameter names each parameter "@" plus the
                        // column name, matching the placeholders here.
                        string sql = "Insert INTO Table_SentMessage ";
                        sql = sql + " (SentM_Guid, SentM_SeriesGuid, SentM_CampaignGuid, SentM_SubscriberGuid, SentM_Email, SentM_Time, SentM_ComputerName, SentM_SentType, SentM_ErrorMessage) ";
                        sql = sql + " VALUES (";
                        sql = sql + " @SentM_Guid, @SentM_SeriesGuid, @SentM_CampaignGuid, @SentM_SubscriberGuid, @SentM_Email, @SentM_Time, @SentM_ComputerName, @SentM_SentType, @SentM_ErrorMessage ";
                        sql = sql + ") ";

                        DbCommand command = C_DataModul.CreateDbCommand(sql, connection);
                        // GUIDs are stored as 32 lower-case hex digits without hyphens ("N"
                        // format), the same form the queries in Run and CreateSendSqlFormat
                        // compare against.
                        AddParameter(command, "SentM_Guid", Guid.NewGuid().ToString("N").ToLower());
                        AddParameter(command, "SentM_SeriesGuid", sentMessage.SeriesGuid.ToString("N").ToLower());
                        AddParameter(command, "SentM_CampaignGuid", sentMessage.CampaignGuid.ToString("N").ToLower());
                        AddParameter(command, "SentM_SubscriberGuid", sentMessage.SubscriberGuid.ToString("N").ToLower());
                        AddParameter(command, "SentM_Email", sentMessage.EmailTo);
                        AddParameter(command, "SentM_Time", sentMessage.SendingTime);
                        AddParameter(command, "SentM_ComputerName", _computerName);
                        // The type is stored as its first letter upper-cased, e.g. Test gives "T"
                        // and Final gives "F"; the test-row delete in Run and the already-sent
                        // filter in CreateSendSqlFormat match on this letter.
                        AddParameter(command, "SentM_SentType", sentMessage.SentType.ToString().Substring(0, 1).ToUpper());

                        // A successful send stores NULL; CreateSendSqlFormat counts only rows with
                        // a null or empty error message as sent, so recipients with a stored error
                        // are picked up again when checkIsSent is used.
                        if (e.Error != null)
                        {
                            AddParameter(command, "SentM_ErrorMessage", e.Error.ToString());
                        }
                        else
                        {
                            AddParameter(command, "SentM_ErrorMessage", DBNull.Value);
                        }

                        if (connection.State != ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        command.ExecuteNonQuery();
                    }
                    catch(Exception ex)
                    {
                        // If the row cannot be written, the message is marked Canceled; below,
                        // this turns the event into Abort and sets _cancel, so the rest of the run
                        // is skipped.
                        _log.Add(ex);
                        sentMessage.Canceled = true;
                    }
                }

                //==================================
                // Událost : Zpráva odeslána.
                //==================================
                _messagesSent++;

                bool debug = FormMain.isDebug;

                
                
                // The event type is chosen in three steps and later steps overwrite earlier ones:
                // Sent by default, Abort when the message was queued in Cancel mode or marked
                // Canceled, and LastMessageSent when it is the final GUID or _messagesSent reached
                // _maxMessageCount. Example: a final message whose log insert failed is reported
                // as LastMessageSent, though _cancel is still set.
                if (OnSentMessage != null)
                {
                    var arg = new C_SentMessageEventArg(e.Error, _runCampaignCount, _enqueued, SendEventType.Sent);

                    if(sentMessage.MessageSendMode == C_SentMessage.TMessageSendMode.Cancel | sentMessage.Canceled)
                    {
                        arg = new C_SentMessageEventArg(e.Error, _runCampaignCount, _enqueued, SendEventType.Abort);
                    }

                    if(sentMessage.MessageSendMode == C_SentMessage.TMessageSendMode.Last | _messagesSent >= _maxMessageCount)
                    {
                        arg = new C_SentMessageEventArg(e.Error, _runCampaignCount, _enqueued, SendEventType.LastMessageSent);
                    }

                    OnSentMessage(this, arg);
                    // A handler that sets Cancel, or a message marked Canceled, sets _cancel so
                    // the send loop skips the remaining recipients.
                    if(arg.Cancel || sentMessage.Canceled)
                    {
                        _cancel = true;
                    }
                }

                // A message the sender reports as cancelled is logged as a user abort in addition
                // to the event.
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
                // Runs even when logging or an event handler throws, so _enqueued still falls and
                // the wait loops in Run and SendTable can end.
                _messageIsSending = false;
                _enqueued--;
            }
        }

        //=========================================================================
        // AddParameter
        //=========================================================================
        static void AddParameter(DbCommand dbCommand, string paramName, object paramValue)
        {
            // Names the parameter "@" plus paramName and sets SourceColumn to paramName; a null
            // value is stored as DBNull.Value, which ADO.NET providers require for SQL NULL.
            var parameter = dbCommand.CreateParameter();
            parameter.ParameterName = "@" + paramName;
            parameter.SourceColumn = paramName;

            if (paramValue == null)
            {
                paramValue = DBNull.Value;
            }

            parameter.Value = paramValue;

            dbCommand.Parameters.Add(parameter);
        }

        //=========================================================================
        // Run - < SmtpOptions >
        //=========================================================================
        /// <summary>
        /// Spuštění rozesílky
        /// </summary>
        /// <remarks>
        /// - campaignGuid = GUID kampaně.
        /// </remarks>
        public void Run(Guid campaignGuid, bool checkIsSent, RunCampaignModeEnum runCampaignMode, int maxMessageCount = Int32.MaxValue)
        {
            // Resets the per-run state; the counter object is replaced later once the recipient
            // count is known.
            _cancel = false;
            _messagesSent = 0;
            _maxMessageCount = maxMessageCount;
            _recordPosition = 0;
            _recordCount = 0;
            _groupPosition = 0;
            _checkIsSent = checkIsSent;
            // Clears the duplicate check so the first recipient of this run is not compared with
            // the last one of a previous run.
            _lastSentEmail = null;

            //==============================
            // List všech ids adresářů
            //==============================
            string subscriberListIds = "";

            // isRunning stays true for the whole method, so the trial and free branch below stores
            // the current time for each recipient.
            bool debug = true;
            bool isRunning = true;

            //==============================
            // Datové tabulky
            //==============================
            DataTable tableCampaign = new DataTable("Table_Campaign");
            DataTable tableSubscriberListBind = new DataTable("Table_CampaingSubscribeLists");

            //==============================
            // Dat
            //==============================
            byte[] campMimeInBytes = new byte[0];

            // Declared outside the try so the finally block can close the template's attachment
            // streams whichever way the method is left.
            C_Mime mime = null;

            try
            {
                //==============================================
                // Připojení k databázi
                //==============================================
                if (_dataModul.DbConnection.State != ConnectionState.Open)
                {
                    _dataModul.DbConnection.Open();
                }

                //==============================
                // Blokované adresy
                //==============================
                try
                {
                    // Loads blocked domains and addresses into the in-memory lists that the send
                    // loop checks. A failing row is logged and skipped; a failure of the whole
                    // step shows the error and ends the run before anything is sent.
                    DataTable table = new DataTable();
                    string sqlBlockList = "select block_address, Block_Domain from Table_BlockList";
                    _dataModul.Fill(table, sqlBlockList);
                    if (table != null)
                    {
                        foreach (DataRow rowBlock in table.Rows)
                        {
                            try
                            {
                                var isDomain = false;

                                try
                                {
                                    // A missing or unconvertible Block_Domain value treats the row
                                    // as an address entry.
                                    isDomain = rowBlock["Block_Domain"] != DBNull.Value && Convert.ToBoolean(rowBlock["Block_Domain"]);
                                }
                                catch { }
                                // Lower-cased so entries compare with recipient addresses, which
                                // the send loop lower-cases too.
                                string blockAddress = Global_FunLib.GetFieldValueString(rowBlock, "Block_Address");

                                if (blockAddress != null)
                                {
                                    blockAddress = blockAddress.ToLower();
                                }

                                #region Doména

                                // Domain entries are stored as their raw text and matched against
                                // MailAddress.Host; the continue skips the address parsing below.
                                if (isDomain)
                                {
                                    try
                                    {
                                        _blockedDomains.Add(blockAddress);
                                        continue;
                                    }
                                    catch (Exception ex)
                                    {
                                        try
                                        {
                                            _log.Add(ex);
                                        }
                                        catch { }
                                        continue;
                                    }
                                }
                                #endregion

                                #region E-mailová adresa

                                try
                                {
                                    // Address entries are parsed into MailAddress and only the
                                    // parsed Address is kept; entries that fail to parse are
                                    // logged and left out.
                                    var email = TalsaNix.C_Functions.MailAddress(blockAddress, null, null, true);
                                    _blockedEmails.Add(email.Address);
                                }
                                catch (Exception ex)
                                {
                                    try
                                    {
                                        _log.Add(ex);
                                    }
                                    catch { }
                                }
                                #endregion

                            }
                            catch (Exception ex)
                            {
                                try
                                {
                                    _log.Add(ex);
                                }
                                catch { }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                    return;
                }

                //==============================
                // Adresáře kampaně
                //==============================
                _dataModul.Fill(tableSubscriberListBind, "SELECT SubsLB_SubscriberList_GUID FROM Table_SubscriberListBind WHERE SubsLB_Campaign_GUID = '" + campaignGuid.ToString("N") + "' ");

                // Builds a quoted, comma-separated GUID list for an IN clause: two bound lists
                // give ",'a','b'", and removing the leading comma below gives "'a','b'".
                foreach (DataRow rowSubscriberListBind in tableSubscriberListBind.Rows)
                {
                    subscriberListIds = subscriberListIds + ",'" + rowSubscriberListBind["SubsLB_SubscriberList_GUID"].ToString() + "'";
                }

                // A campaign without address lists is reported with a message box and the run ends
                // without any OnSentMessage event.
                if (subscriberListIds.Length == 0)
                {
                    I_MessageBox.Show(Resources.AddressListIsRequired, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                subscriberListIds = subscriberListIds.Remove(0, 1);

                #region 1. EmailFrom
                // Encoding for headers and bodies of the outgoing messages; _encoding is the one
                // used to parse the stored MIME template.
                Encoding encoding = Encoding.UTF8;

                //=====================================
                // Výchozí nastavení spouštění kampaně
                //=====================================

                _seriesGuid = Guid.NewGuid();
                // A run is a Test run unless TestEmail is null or empty, in which case it is
                // Final.
                _sentType = C_SentMessage.SentTypeEnum.Test;

                if (string.IsNullOrEmpty(_testEmail))
                {
                    _sentType = C_SentMessage.SentTypeEnum.Final;
                }

                //=====================================
                // Zrušení odemčení slov
                //=====================================
                try
                {
                    // Resets Word_Unlocked to 0 in every Table_Word row at the start of each run;
                    // failures are ignored.
                    DbCommand command = C_DataModul.CreateDbCommand("Update Table_Word Set Word_Unlocked = 0", _dataModul.DbConnection);
                    command.ExecuteNonQuery();
                }
                catch { }

                //=====================================
                // Parametry kampaně
                //=====================================
                string sql = "Select * From Table_Campaign LEFT OUTER JOIN Table_CampaignGroup ON Table_Campaign.Camp_GroupId = Table_CampaignGroup.CampG_ID Where Camp_Guid='" + campaignGuid.ToString("N") + "'";
                // The campaign is joined with its group, so group columns become CampaignGroup_
                // variables next to the Campaign_ ones.
                _dataModul.Fill(tableCampaign, sql);

                // Without a matching campaign row the else branch raises Abort and nothing is
                // sent.
                if (tableCampaign != null && tableCampaign.Rows.Count > 0)
                {
                    DataRow rowCampaign = tableCampaign.Rows[0];

                    #region Příprava dat
                    
                    //==============================
                    // Subjekt zprávy
                    //==============================
                    string subject = Global_FunLib.GetFieldValueString(rowCampaign, "Camp_Subject");

                    // The stored filter is translated to SQL by C_FilterPanel.GetSql; a null
                    // result becomes "" before it is passed to the query builder.
                    string emailFilter = Global_FunLib.GetFieldValueString(rowCampaign, "Camp_EmailFilter");

                    //==============================
                    // Filtr e-mailové adresy
                    //==============================
                    emailFilter = ZalnoLin.C_FilterPanel.GetSql(emailFilter);
                    if (emailFilter == null)
                        emailFilter = "";

                    //==============================
                    // E-mailová adresa odesílatele
                    //==============================
                    MailAddress emailFrom = null;

                    try
                    {
                        // Sender address with display name encoded in UTF-8; if that throws, it is
                        // built again from the address alone.
                        emailFrom = TalsaNix.C_Functions.MailAddress(Global_FunLib.GetFieldValueString(rowCampaign, "Camp_FromEmail"), Global_FunLib.GetFieldValueString(rowCampaign, "Camp_FromName"), encoding, true);
                    }
                    catch
                    {
                        emailFrom = TalsaNix.C_Functions.MailAddress(Global_FunLib.GetFieldValueString(rowCampaign, "Camp_FromEmail"), null, null, true);
                    }

                    //==============================
                    // Mime
                    //==============================

                    if (rowCampaign["Camp_Mime"] != DBNull.Value)
                    {
                        // A NULL Camp_Mime leaves the empty byte array, which C_Mime then parses
                        // as the template.
                        campMimeInBytes = (byte[])rowCampaign["Camp_Mime"];
                    }

                    mime = new C_Mime(campMimeInBytes, _encoding);
                    #endregion

                    //==============================
                    // Smazat adresy odeslaných testů.
                    //==============================
                    DbCommand dbCommand = null;

                    // A Test run first deletes the campaign's earlier "T" rows, with a 300-second
                    // timeout; an error here is shown but the run continues.
                    if (_sentType == C_SentMessage.SentTypeEnum.Test)
                    {
                        try
                        {
                            string sqlDelete = "Delete From Table_SentMessage Where ";
                            sqlDelete = sqlDelete + " SentM_CampaignGUID='" + campaignGuid.ToString("N") + "' ";
                            sqlDelete = sqlDelete + " AND SentM_SentType='T' ";

                            dbCommand = C_DataModul.CreateDbCommand(sqlDelete, _dataModul.DbConnection);
                            dbCommand.CommandTimeout = 300;
                            dbCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            C_Exception.ShowException(ex);
                        }
                    }

                    //==============================
                    // Celkový počet zpráv pro odeslání
                    //==============================
                    try
                    {
                        // Counts the recipients with the same builder, lists and filter as the
                        // selection below, differing only in the range and the last two flags.
                        string sqlCount = Program.DataModul.ServerDifference.RunCampaignSql(campaignGuid, subscriberListIds, checkIsSent, _sentType, 0, Int32.MaxValue, emailFilter, true, false);

                        if (_dataModul.DbConnection.State != ConnectionState.Open)
                        {
                            _dataModul.DbConnection.Open();
                        }

                        dbCommand = C_DataModul.CreateDbCommand(sqlCount, _dataModul.DbConnection);
                        dbCommand.CommandTimeout = C_DataModul.ConnectionTimeout;
                        Object value = dbCommand.ExecuteScalar();  
                      
                        if (value != null)
                        {
                            try
                            {
                                try
                                {
                                    _recordCount = (Int32)(value);
                                }
                                catch { }

                                // The run is capped at the smaller of the caller's limit and the
                                // counted recipients; e.g. a limit of 100 with 40 recipients gives
                                // 40.
                                if (_maxMessageCount > _recordCount)
                                {
                                    _maxMessageCount = _recordCount;
                                }
                            }
                            catch { }
                        }
                    }
                    catch (Exception ex)
                    {
                        _log.Add(ex);
                        C_Exception.ShowException(ex);
                    }

                    // MaxCount of the new counter is the capped message count that the events
                    // report.
                    _runCampaignCount = new C_RunCampaignCount(_maxMessageCount);

                    //==============================
                    // Událost : Start rozesílky.
                    //==============================
                    if (OnSentMessage != null)
                    {
                        C_SentMessageEventArg arg = new C_SentMessageEventArg(null, _runCampaignCount, 0, SendEventType.Start);

                        // With nothing to send, a handler gets LastMessageSent instead of Start
                        // and the run ends; this check is made only when a handler is attached.
                        if (_maxMessageCount <= 0)
                        {
                            arg = new C_SentMessageEventArg(null, _runCampaignCount, 0, SendEventType.LastMessageSent);
                            OnSentMessage(this, arg);
                            return;
                        }

                        OnSentMessage(this, arg);
                        // A handler that cancels the Start event gets an Abort event and the run
                        // ends before any message is queued.
                        if (arg.Cancel)
                        {
                            C_SentMessageEventArg abortArg = new C_SentMessageEventArg(null, _runCampaignCount, _enqueued, SendEventType.Abort);
                            OnSentMessage(this, abortArg);
                            _cancel = true;
                            return;
                        }
                    }


                    // The interval is the capped count, so the selection returns rows 1 through
                    // _maxMessageCount in one query; e.g. a cap of 40 selects rows 1 to 40.
                    int interval = Int32.MaxValue;

                    if (interval > _maxMessageCount)
                    {
                        interval = _maxMessageCount;
                    }

                    int intervalStart = 0;

                    sql = Program.DataModul.ServerDifference.RunCampaignSql(campaignGuid, subscriberListIds, checkIsSent, _sentType, intervalStart + 1, interval, emailFilter, false, true);
                    // The selection is read on a cloned connection, which is closed as soon as the
                    // GUIDs are collected.
                    DbConnection connectionDataReader = TalsaNix.C_DataModul.CloneDbConnection(_dataModul.DbConnection);

                    try
                    {
                        if (connectionDataReader.State != ConnectionState.Open)
                        {
                            connectionDataReader.Open();
                        }

                        DbCommand dbCommandDataReader = C_DataModul.CreateDbCommand(sql, connectionDataReader);
                        debug = FormMain.isDebug;

                        // All subscriber GUIDs are read first and the reader closed before sending
                        // starts; each row is then reloaded by GUID. Rows whose Subs_Guid does not
                        // parse are skipped.
                        List<Guid> subscriberIds = new List<Guid>();

                        try
                        {
                            dbCommandDataReader.CommandTimeout = C_DataModul.ConnectionTimeout;

                            using (_dataReaderSubscriber = dbCommandDataReader.ExecuteReader())
                            {
                                while (_dataReaderSubscriber.Read())
                                {
                                    try
                                    {
                                        subscriberIds.Add(new Guid(_dataReaderSubscriber["Subs_Guid"].ToString()));
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        catch
                        {
                            throw;
                        }
                        finally
                        {
                            try
                            {
                                if (connectionDataReader != null)
                                {
                                    connectionDataReader.Close();
                                }
                            }
                            catch { }
                        }

                        try
                        {
                            // Last throws on an empty list; that is caught and _lastSubscriberGuid
                            // keeps its previous value.
                            _lastSubscriberGuid =  subscriberIds.Last();
                        }
                        catch { }

                        _cancel = false;


                        // The adapter is built once on the shared connection; only its select text
                        // changes per subscriber.
                        _dbDataAdapterSend = C_DataModul.CreateDataAdapter("Select * From Table_Subsriber where 0 = 1", _dataModul.DbConnection);

                        foreach (Guid subscriberId in subscriberIds)
                        {
                            try
                            {
                                try
                                {
                                    // Marks the final GUID of the list, so its completion is
                                    // reported as LastMessageSent even when earlier recipients
                                    // were skipped.
                                    if (_lastSubscriberGuid == subscriberId)
                                    {
                                        _messageSendMode = C_SentMessage.TMessageSendMode.Last;
                                    }
                                    else
                                    {
                                        _messageSendMode = C_SentMessage.TMessageSendMode.None;
                                    }
                                }
                                catch { }

                                // After cancellation the loop keeps running but skips each
                                // remaining GUID without loading or sending it.
                                if (_cancel)
                                {
                                    continue;
                                }

                                _dbDataAdapterSend.SelectCommand.CommandText = String.Format("Select * From Table_Subscriber Where Subs_Guid = '{0}'", subscriberId.ToString("N"));
                                _tableSend.Clear();
                                _dbDataAdapterSend.Fill(_tableSend);

                                try
                                {
                                    // The flag is read again after the row is loaded; if set, the
                                    // message is queued in Cancel mode and its completion is
                                    // reported as Abort.
                                    if (_cancel)
                                    {
                                        _messageSendMode = C_SentMessage.TMessageSendMode.Cancel;
                                    }

                                    try
                                    {
                                        // Rows[0] throws when the subscriber row no longer exists;
                                        // that exception is logged, rethrown and counted as a
                                        // failed recipient by the outer catch.
                                        var to = Global_FunLib.GetFieldValueString(_tableSend.Rows[0], "Subs_Email");

                                        if (to != null)
                                        {
                                            to = to.ToLower();
                                        }

                                        var emailTO = TalsaNix.C_Functions.MailAddress(to,null, null, true);

                                        // Blocked recipients are not sent: the cap is decremented
                                        // so the last-message check still matches, ErrorCount
                                        // rises and the block is logged.
                                        if (_blockedEmails.IndexOf(emailTO.Address) >= 0 | _blockedDomains.IndexOf(emailTO.Host) >= 0)
                                        {
                                            _maxMessageCount--;
                                            _runCampaignCount.ErrorCount++;
                                            _log.Add(new Exception(String.Format(Resources.BlockedEmail, to)));
                                            continue;
                                        }
                                    }
                                    catch
                                    {
                                        throw;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    try
                                    {
                                        _log.Add(ex);
                                    }
                                    catch { }

                                    throw ex;
                                }


                                // Trial and Free editions: a stored last-sending date later than
                                // today ends the run with FormLimitations; otherwise the current
                                // time is stored. Read errors leave DateTime.MinValue, which
                                // passes the check.
                                switch (C_Data.ApplicationType)
                                {
                                    case C_Data.ApplicationTypeEnum.Trial:
                                    case C_Data.ApplicationTypeEnum.Free:

                                        var c_lastDateOfSending = DateTime.MinValue;
                                        try
                                        {
                                            string lastDateValue = C_Functions.GetUserValueString("TempData", C_AesEncryption.Encrypt(C_Serialization.Serialize(DateTime.MinValue)));
                                            if (!string.IsNullOrEmpty(lastDateValue))
                                            {
                                                c_lastDateOfSending = (DateTime)C_Serialization.Deserialize(C_AesEncryption.Decrypt(lastDateValue), typeof(DateTime));
                                            }
                                        }
                                        catch { }


                                        if (c_lastDateOfSending.Date > DateTime.Now.Date)
                                        {
                                            FormLimitations.ShowFormDialog(Program.FormMain);
                                            return;
                                        }

                                        if (isRunning)
                                        {
                                            C_Functions.SetUserValue("TempData", C_AesEncryption.Encrypt(C_Serialization.Serialize(DateTime.Now)));
                                        }

                                        break;
                                }


                                // SendTable is handed the single loaded row; it advances
                                // _recordPosition itself and then skips, fails or queues the
                                // recipient.
                                SendTable(
                                            emailFrom,
                                            subject,
                                            mime,
                                            rowCampaign,
                                            _tableSend,
                                            1,
                                            _recordPosition,
                                            encoding,
                                            _messageSendMode
                                        );

                            }
                            catch (Exception ex)
                            {
                                // A failure for one recipient counts it as sent and as an error so
                                // the cap can still be reached, and the loop continues with the
                                // next GUID.
                                try
                                {
                                    _messagesSent++;
                                    _runCampaignCount.SentCount++;
                                    _runCampaignCount.ErrorCount++;
                                    _log.Add(ex);
                                }
                                catch { }

                            }
                        }

                        // Raised here when completed and failed recipients have reached the cap by
                        // the time the loop ends, e.g. when the last recipients were blocked and
                        // lowered the cap after the earlier completions had already been reported.
                        if (_messagesSent >= _maxMessageCount && OnSentMessage != null)
                        {
                            C_SentMessageEventArg arg = null;

                            if (_messagesSent >= _maxMessageCount)
                            {
                                arg = new C_SentMessageEventArg(null, _runCampaignCount, _enqueued, SendEventType.LastMessageSent);
                            }

                            OnSentMessage(this, arg);
                        }
                    }
                    catch (Exception ex)
                    {
                        _log.Add(ex);

                        // Normal runs show the error to the user; scheduled runs only log it.
                        if (runCampaignMode == RunCampaignModeEnum.Normal)
                        {
                            C_Exception.ShowException(ex);
                        }
                    }
                    finally
                    {
                        try
                        {
                            if(connectionDataReader != null)
                            {
                                connectionDataReader.Close();
                            }
                        }
                        catch { }
                    }


                    // Pumps Windows messages until every queued message has been reported, so this
                    // branch is left only after the last completion has been handled.
                    while (_enqueued > 0)
                    {
                        Application.DoEvents();
                    }
                }
                else
                {
                    // A missing campaign row is reported to a handler as Abort.
                    if (OnSentMessage != null)
                    {
                        C_SentMessageEventArg arg = new C_SentMessageEventArg(null, _runCampaignCount, _enqueued,SendEventType.Abort);
                        OnSentMessage(this, arg);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            finally
            {
                //==============================
                // Uvolnění příloh a dat
                //==============================
                try
                {
                    // Closes and disposes the template's attachment streams; outgoing messages use
                    // their own copies made in SendTable.
                    if (mime != null && mime.Attachments != null)
                    {
                        foreach (Attachment attachment in mime.Attachments)
                        {
                            attachment.ContentStream.Close();
                            attachment.ContentStream.Dispose();
                            attachment.Dispose();
                        }
                    }
                    mime = null;
                }
                catch { }

                try
                {
                    tableCampaign.Dispose();
                    tableCampaign = null;
                }
                catch { }

                campMimeInBytes = null;

                // A full garbage collection is forced at the end of every run.
                GC.Collect();
            }
        }

        //=========================================================================
        // CreateSendSqlFormat
        //=========================================================================
        /// <summary>
        /// Formát SQL dotazu pro výběr adres kampaně
        /// </summary>
        public static string CreateSendSqlFormat(Guid campaignGuid)
        {
            // Shortcut without the already-sent filter, with Final as the type.
            return CreateSendSqlFormat(campaignGuid, false, C_SentMessage.SentTypeEnum.Final);
        }

        //=========================================================================
        // CreateSendSqlFormat
        //=========================================================================
        /// <summary>
        /// Formát SQL dotazu pro výběr adres kampaně
        /// </summary>
        public static string CreateSendSqlFormat(Guid campaignGuid, bool checkIsSent, C_SentMessage.SentTypeEnum sentType)
        {
            // Returns a format string, not runnable SQL: {1} receives the table list here and {0}
            // is written back as "{0}" for the caller's select list. Example: formatting the
            // result with "Count(*)" gives a recipient count query.
            string tables = " Table_SubscriberListBind, Table_Subscriber, Table_SubscriberBind";
            string sql = "Select {0} from {1}, ";
            sql = sql + " Table_SubscriberList LEFT OUTER JOIN Table_Pop ON SubsL_PopGuid = Pop_Guid ";
            sql = sql + " Where ";
            // Joins campaign to bound lists, lists to subscriber binds and binds to subscribers;
            // Table_SubscriberList supplies the list columns, and the left join keeps lists
            // without a Pop row.
            sql = sql + " SubsLB_Campaign_Guid='" + campaignGuid.ToString("N") + "' AND SubsLB_SubscriberList_Guid=SubsB_SubscriberList_Guid ";
            sql = sql + " AND SubsB_Subscriber_Guid = Subs_Guid ";
            sql = sql + " AND SubsLB_SubscriberList_Guid = SubsL_Guid ";
            sql = sql + " AND SubsLB_Campaign_Guid = '" + campaignGuid.ToString("N") + "' ";

            //==============================
            // Blokované adresy a domény
            //==============================
            sql = sql + " AND Subs_Email Not IN ( ";
            // Excludes subscribers whose address ends with "@" plus a blocked domain, or equals a
            // blocked address when Block_Domain is NULL or 0; ServerDifference.PlusOperator
            // supplies the string concatenation operator of the database in use.
            sql = sql + " Select Subs_Email from Table_Subscriber, Table_BlockList ";
            sql = sql + " Where (Block_Domain = 1 AND Subs_email LIKE '%@' " + Program.DataModul.ServerDifference.PlusOperator + " block_address) ";
            sql = sql + " OR ((Block_Domain is null Or Block_Domain = 0) AND Subs_Email = Block_Address) ";
            sql = sql + " ) ";

            //==============================
            // Již odeslané zprávy
            //==============================
            if (checkIsSent)
            {
                // Excludes subscribers with an error-free row of the same type letter for this
                // campaign, so failed sends are retried.
                sql = sql + " AND NOT Subs_Guid IN( ";
                sql = sql + " Select SentM_SubscriberGUID From Table_SentMessage Where ";
                sql = sql + " SentM_CampaignGUID='" + campaignGuid.ToString("N") + "' ";
                sql = sql + " AND SentM_SentType='" + sentType.ToString().Substring(0, 1).ToUpper() + "' ";
                sql = sql + " AND (SentM_ErrorMessage is null OR SentM_ErrorMessage = '') ";
                sql = sql + " ) ";
            }

            // Formatting with "{0}" as the first argument leaves the select-list placeholder in
            // place while filling in the tables.
            return string.Format(sql, "{0}", tables);
        }

        //=========================================================================
        // SendTable
        //=========================================================================
        /// <summary>
        /// Hromadné odesílání zpráv hromadné kampaně a naplnění tabulky zpráv
        /// </summary>
        /// <remarks></remarks>
        public void SendTable
                    (
                        MailAddress emailFrom,
                        string subject,
                        C_Mime mime,
                        DataRow rowCampaign,
                        DataTable tabSubscriber,
                        int recordCount,
                        int recordPosition,
                        Encoding encoding,
                        TalsaNix.C_SentMessage.TMessageSendMode messageSendMode
                    )
        {
            //=========================
            // Text zprávy obyčejný (bez html)
            //=========================
            bool campResponseTextOnly = false;

            List<Exception> listOfException = null;

            EScriptResult eScriptResult;
            Exception exception = null;

            //=========================
            // Text zprávy obyčejný (bez html)
            //=========================
            try
            {
                // A true Camp_PlainTextOnly keeps the HTML view out of the message; a NULL or
                // unconvertible value leaves HTML enabled.
                object campaingpResponseTextOnlyObj = rowCampaign["Camp_PlainTextOnly"];
                if (campaingpResponseTextOnlyObj != DBNull.Value && campaingpResponseTextOnlyObj != null)
                {
                    campResponseTextOnly = Convert.ToBoolean(campaingpResponseTextOnlyObj);
                }
            }
            catch { }

            #region Odesílání loop

            //=========================
            // Loop pro každou zprávu
            //=========================
           
            I_EmbeddedScripts.DataRowCampaign = rowCampaign;
            
            // Run passes a single row, but any number of rows are processed the same way, each
            // with its own try block.
            foreach (DataRow rowSubscriber in tabSubscriber.Rows)
            {
                try  
                {
                    // Paths added for the previous recipient are dropped before this recipient's
                    // variables and scripts are processed.
                    DynamicAttachments.Clear();

                    // Both counters advance before any skip or failure, so Position counts every
                    // processed row and group pauses count skipped rows too.
                    _recordPosition++;
                    _groupPosition++;
                    exception = null;

                    // Refreshes DateTime, Date, Time, Count and Position without clearing, so each
                    // recipient's message carries its own send time and position.
                    SetStandardVariables(false);

                    // Embedded scripts see this object and the current campaign and subscriber
                    // rows.
                    I_EmbeddedScripts.RunCampaign = this;
                    I_EmbeddedScripts.DataRowSubscriber = rowSubscriber;

                    // Column values of the current rows become variables, overwriting those of the
                    // previous recipient.
                    SetVariablesFromTable(rowCampaign, rowSubscriber);

                    //======================================
                    // vytvoření objektu e-mailové zprávy
                    //======================================
                    var messageId = Guid.NewGuid();
                    // The Message-ID is the new GUID in hex plus "@" and the sender's host; if
                    // emailFrom is null, the host part is left out. The same value goes to
                    // Message-ID and X-Message-ID.
                    string messageIdVal = messageId.ToString("N").ToLower();

                    try
                    {
                        messageIdVal = messageIdVal + "@" + emailFrom.Host;
                    }
                    catch
                    {

                    }

                    MailMessage messageMail = new MailMessage();
                    messageMail.BodyEncoding = encoding;
                    messageMail.SubjectEncoding = encoding;
                    messageMail.From = emailFrom;
                    messageMail.Headers.Add("Message-ID", messageIdVal);
                    messageMail.Headers.Add("X-Message-ID", messageIdVal);

                    //==============================
                    // E-mail adresa příjemce
                    //============================== 
                    string to = Global_FunLib.GetFieldValueString(rowSubscriber, "Subs_Email");

                    // Final run: a recipient equal, ignoring case, to the previous one is skipped,
                    // counted as Duplicate and removed from the cap; in debug mode the address is
                    // replaced by FormMain.debugEmail. Test run: the message goes to TestEmail
                    // with no duplicate check.
                    if (string.IsNullOrEmpty(TestEmail))
                    {
                        if (string.Equals(to, _lastSentEmail, StringComparison.CurrentCultureIgnoreCase))
                        {
                            messageMail.Dispose();
                            _runCampaignCount.Duplicate++;
                            _maxMessageCount--;
                            continue;
                        }

                        _lastSentEmail = to;

                        if (FormMain.isDebug)
                        {
                            to = FormMain.debugEmail;
                        }
                        messageMail.To.Add(to);
                    }
                    else
                    {
                        messageMail.To.Add(TestEmail);
                    }


                    Encoding encodingUni = Encoding.UTF8;

                    //==============================
                    // Předmět zprávy
                    //==============================
                    messageMail.Subject = InsertVariables(subject);

                    //==============================
                    // Vytvoření textové a html části těla zprávy
                    //==============================
                    messageMail.IsBodyHtml = false;

                    AlternateView plainView = null;
                    AlternateView htmlView = null;

                    //==============================
                    // Vložení proměnných a embedded scriptu.
                    //==============================

                    var bodyPlainText = InsertVariables(mime.BodyText);
                    // Variables are filled in before the HTML clean-up calls and before the
                    // embedded scripts run, so scripts see the substituted text.
                    var bodyHtml = InsertVariables(mime.BodyHtml);

                    // The two C_HtmlStyles calls run on the HTML body only; the plain text is left
                    // as it is.
                    bodyHtml = UsEmailDesigner.C_HtmlStyles.RemoveId(bodyHtml, "Design_");
                    bodyHtml = UsEmailDesigner.C_HtmlStyles.RemoveComments(bodyHtml, "<!--[[removed]]", "[[removed]]-->");

                    #region embedded script

                    // Script errors from subject, HTML and plain text are collected first; each is
                    // logged with the recipient's address and the last one is thrown, so the
                    // recipient is counted as failed and nothing is queued. Setting exception
                    // keeps the catch block from logging it again.
                    listOfException = new List<Exception>();

                    //==============================
                    // Vložení proměnných a embedded scriptu do předmětu zprávy.
                    //==============================
                    eScriptResult = I_EmbeddedScripts.InsertScriptResults(messageMail.Subject);
                    if(eScriptResult.withoutErrors)
                    {
                        messageMail.Subject = eScriptResult.stringResult;
                    }
                    else
                    {
                        listOfException.AddRange(eScriptResult.exceptionListOfSripts);
                    }

                    //==============================
                    // Vložení proměnných a embedded scriptu do html těla zprávy.
                    //==============================
                    eScriptResult = I_EmbeddedScripts.InsertScriptResults(bodyHtml);
                    if (eScriptResult.withoutErrors)
                    {
                        bodyHtml = eScriptResult.stringResult;
                    }
                    else
                    {
                        listOfException.AddRange(eScriptResult.exceptionListOfSripts);
                    }
                    
                    //==============================
                    // Vložení proměnných a embedded scriptu do textového těla zprávy.
                    //==============================
                    eScriptResult = I_EmbeddedScripts.InsertScriptResults(bodyPlainText);
                    if (eScriptResult.withoutErrors)
                    {
                        bodyPlainText = eScriptResult.stringResult;
                    }
                    else
                    {
                        listOfException.AddRange(eScriptResult.exceptionListOfSripts);
                    }

                    if(listOfException.Count > 0)
                    {
                        foreach (Exception ex in listOfException)
                        {
                            exception = new Exception(String.Format(Resources.EmbScriptErrorOnAddress, to) + Environment.NewLine + ex.Message);
                            _log.Add(exception);
                        }
                        throw (exception);
                    }

                    #endregion

                    //==============================
                    // Vložení reklamy do obsahu html a plain textu
                    //==============================
                    switch (C_Data.ApplicationType)
                    {
                        // Trial, Free and NGO editions get C_HtmlAd content in both bodies; the
                        // HTML gets it before the end of the body.
                        case C_Data.ApplicationTypeEnum.Trial:
                        case C_Data.ApplicationTypeEnum.Free:
                        case C_Data.ApplicationTypeEnum.NGO:

                            bodyPlainText = C_HtmlAd.InsertAdToPlain(bodyPlainText);
                            bodyHtml = C_HtmlAd.InsertAdToHtml(bodyHtml, C_HtmlAd.ModeEnum.BeforeEndOfBody);

                            break;
                    }

                    //==============================
                    // Vytvoření plainView
                    //==============================
                    if (mime.BodyText != null)
                    {
                        // A view is created only when the template has that part; the test is on
                        // the template's text, not on the substituted body.
                        plainView = AlternateView.CreateAlternateViewFromString(
                                                                bodyPlainText,
                                                                encoding,
                                                                System.Net.Mime.MediaTypeNames.Text.Plain
                        );
                    }

                    //==============================
                    // Vytvoření htmlView
                    //==============================
                    if (mime.BodyHtml != null)
                    {
                        // IsBodyHtml is set only here; Camp_PlainTextOnly resets it below.
                        htmlView = AlternateView.CreateAlternateViewFromString(
                                                                bodyHtml,
                                                                encoding,
                                                                System.Net.Mime.MediaTypeNames.Text.Html
                        );
                        messageMail.IsBodyHtml = true;
                    }

                    //==============================
                    // Vytvoření zprávy pro _bulkMailsender
                    //==============================
                    messageMail.Attachments.Clear();
                    // Each template attachment is copied into a new MemoryStream per message, so
                    // messages do not share or consume the template's streams.
                    List<Attachment> attachments = new List<Attachment>();
                    var attachmentCount = 0;

                    foreach (Attachment atachment in mime.Attachments)
                    {
                        try
                        {
                            // An inline attachment is dropped when the HTML has no "cid:"
                            // reference to its ContentId, e.g. ContentId "img1" is kept only if
                            // the HTML contains "cid:img1". If this check throws, the error is
                            // saved and the attachment is kept.
                            try
                            {
                                // přeskočit Inline atachment, které nejsou obsažené v body jako cid link
                                if (atachment.ContentDisposition.Inline && bodyHtml.IndexOf("cid:" + atachment.ContentId, StringComparison.CurrentCultureIgnoreCase) < 0)
                                {
                                    continue;
                                }
                            }
                            catch (Exception ex)
                            {
                                C_Exception.ExceptionSave(ex);
                            }

                            // Copies the template stream from its start into a byte array; the
                            // MemoryStream built on it is also used for the linked resource when
                            // the attachment becomes inline.
                            byte[] bitArray = new  byte[atachment.ContentStream.Length];
                            atachment.ContentStream.Seek(0, SeekOrigin.Begin);
                            atachment.ContentStream.Read(bitArray,0,(Int32)atachment.ContentStream.Length);
                            MemoryStream memoryStream = new MemoryStream(bitArray);

                            Attachment createdAttachment = new Attachment(memoryStream, atachment.Name, atachment.ContentType.MediaType);
                            createdAttachment.ContentId = atachment.ContentId;
                            createdAttachment.ContentStream.Seek(0, SeekOrigin.Begin);

                            bool inlineAttachment = false;
                            try
                            {
                                inlineAttachment = atachment.ContentDisposition.Inline;
                            }
                            catch
                            {
                            }

                            // A src attribute pointing at "cid:" plus the ContentId makes the
                            // attachment inline even when the template marked it otherwise.
                            int pos = SoldeDex.C_HtmlParser.GetAttributePos(bodyHtml, "src", "cid:" + createdAttachment.ContentId, 0, StringComparison.CurrentCultureIgnoreCase);
                            if(pos >= 0)
                            {
                                inlineAttachment = true;
                            }

                            createdAttachment.ContentDisposition.Inline = inlineAttachment;

                            // Inline attachments with an HTML view are not added as normal
                            // attachments: when referenced by src they become linked resources of
                            // the HTML view, otherwise the continue drops them. Without an HTML
                            // view they fall through and are attached with inline disposition.
                            if (createdAttachment.ContentDisposition.Inline)
                            {
                                createdAttachment.ContentDisposition.DispositionType = System.Net.Mime.DispositionTypeNames.Inline;
                                if (htmlView != null)
                                {
                                    try
                                    {
                                        if(pos >= 0)
                                        {
                                            LinkedResource resource = new LinkedResource(memoryStream, createdAttachment.ContentType);
                                            resource.ContentId = atachment.ContentId;

                                            try
                                            {
                                                // When the content type already has a "filename"
                                                // parameter it is replaced by
                                                // C_Mime.FileNameEncoded, and "filename*" is added
                                                // URL-encoded in UTF-8; errors leave the resource
                                                // without these.
                                                string fileName = C_Attachment.GetAttachmentFileName(atachment);
                                                if(resource.ContentType.Parameters.ContainsKey("filename"))
                                                {
                                                    resource.ContentType.Parameters["filename"] = C_Mime.FileNameEncoded(fileName);
                                                }
                                                resource.ContentType.Parameters.Add("filename*", System.Web.HttpUtility.UrlEncode(fileName, System.Text.Encoding.UTF8));
                                            }
                                            catch { }

                                            try
                                            {
                                                // The disposition type is stored as a content-type
                                                // parameter, replacing any earlier value.
                                                resource.ContentType.Parameters.Remove("disposition-type");
                                                resource.ContentType.Parameters.Add("disposition-type", System.Net.Mime.DispositionTypeNames.Inline);
                                            }
                                            catch { }

                                            
                                            htmlView.LinkedResources.Add(resource);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    continue;
                                }
                            }

                            attachments.Add(createdAttachment);
                            bitArray = null;
                            attachmentCount++;
                        }
                        catch (Exception ex)
                        {
                            _runCampaignCount.ErrorCount++;
                            _log.Add(ex);
                        }
                    }

                    // The plain view is added before the HTML view; under the
                    // multipart/alternative rules of MIME, mail clients prefer the last view they
                    // can display.
                    if(plainView != null)
                    {
                        messageMail.AlternateViews.Add(plainView);
                    }

                    // In plain-text-only mode the HTML view is left out and the body is marked as
                    // not HTML.
                    if (!campResponseTextOnly)
                    {
                        if (htmlView != null)
                        {
                            messageMail.AlternateViews.Add(htmlView);
                        }
                    }
                    else
                    {
                        messageMail.IsBodyHtml = false;
                    }

                    messageMail.Attachments.Clear();
                    // attachments and attachmentCount grow together, so this adds every copied
                    // attachment.
                    for (var addAttachmentNo = 0; addAttachmentNo < attachmentCount; addAttachmentNo++)
                    {
                        messageMail.Attachments.Add(attachments[addAttachmentNo]);
                    }

                    // Dynamic attachments are read from their file paths with a MIME type from
                    // C_MimeType.GetMIMEType; a missing file throws and fails the whole recipient.
                    foreach (string fileName in DynamicAttachments)
                    {
                        Attachment attachment = new Attachment(fileName, C_MimeType.GetMIMEType(fileName));
                        messageMail.Attachments.Add(attachment);
                    }

                    //==============================
                    // Rozšíření hlavičky zprávy
                    //==============================
                    try
                    {
                        // Extra headers from the SMTP options are added to each message; a header
                        // that cannot be added is skipped.
                        foreach (C_SmtpOptions.NameValue headerExtension in _smtpOptions.HeaderExtensions)
                        {
                            try
                            {
                                messageMail.Headers.Add(headerExtension.Name, headerExtension.Value);
                            }
                            catch { }
                        }

                    }
                    catch { }

                    try
                    {
                        // When enabled, a List-Unsubscribe header is built from unsubscribe links
                        // found in the final bodies.
                        if (_smtpOptions.ListUnsubscribe)
                        {
                            AddUnsubscribeToHead(messageMail, bodyPlainText, bodyHtml);
                        }
                    }
                    catch { }

                    //==============================
                    // Odeslání zprávy
                    //==============================
                    var campaingGuid = new Guid(Global_FunLib.GetFieldValueString(rowCampaign, "Camp_Guid"));
                    // Both GUIDs are parsed from the rows; a missing or malformed value throws and
                    // fails the recipient before it is queued.
                    var subscriberGuid = new Guid(Global_FunLib.GetFieldValueString(rowSubscriber, "Subs_Guid"));
                    // The C_SentMessage carries what the completion handler needs to write the log
                    // row and choose the event type, including the send mode and the current
                    // _cancel.
                    var sentMessage = new C_SentMessage(campaingGuid, subscriberGuid, _seriesGuid, rowSubscriber, _sentType, _recordCount, _recordPosition, _maxMessageCount, messageMail, _cancel, messageSendMode);
                    _messageIsSending = true;

                    // Incremented before SendAsync, so the counter already includes this message
                    // when its completion decrements it.
                    _enqueued++;
                    _bulkMailsender.SendAsync(sentMessage);
                    sentMessage = (null);

                    //==============================
                    // Mezera mezi odeslánáním zpráv 
                    //==============================
                    if (_cancel == false && SendInterval > 0)
                    {
                        // Busy-waits for SendInterval milliseconds while pumping Windows messages,
                        // leaving early when _cancel is set.
                        DateTime now = DateTime.Now;
                        while (DateTime.Now < now.AddMilliseconds(SendInterval))
                        {
                            Application.DoEvents();

                            if (_cancel)
                            {
                                break;
                            }
                        }
                    }

                    // After GroupSize messages a longer pause of GroupInterval milliseconds
                    // follows, but only when GroupSize is above 1; e.g. GroupSize 50 and
                    // GroupInterval 60000 pause one minute after every 50 messages.
                    if (_cancel == false && _groupPosition >= _smtpOptions.GroupSize)
                    {
                        if (_smtpOptions.GroupInterval > 0 && _smtpOptions.GroupSize > 1)
                        {
                            DateTime now = DateTime.Now;
                            while (DateTime.Now < now.AddMilliseconds(_smtpOptions.GroupInterval))
                            {
                                Application.DoEvents();

                                if (_cancel)
                                {
                                    break;
                                }
                            }
                        }

                        // Reset even when no pause was taken, so counting starts again for the
                        // next group.
                        _groupPosition = 0;
                    }
                }
                catch (Exception exc)
                {
                    try
                    {
                        recordPosition++;
                        _messagesSent++;
                        _runCampaignCount.ErrorCount++;

                        // Errors already logged by the script step are not logged twice.
                        if(exception == null)
                        {
                            _log.Add(exc);
                        }

                        //==============================
                        // Událost : Chyba při odesílání zprávy.
                        //==============================
                        if (OnSentMessage != null)
                        {
                            // The failure is reported as a Sent event carrying the exception.
                            C_SentMessageEventArg arg = new C_SentMessageEventArg(exc, _runCampaignCount, _enqueued, SendEventType.Sent);
                            OnSentMessage(this, arg);
                        }
                    }
                    catch { }
                    try
                    {
                        //==============================
                        // Událost : poslední zpráva odeslána.
                        //==============================
                        if (_messagesSent >= _maxMessageCount)
                        {
                            while (_enqueued > 0)
                            {
                                Application.DoEvents();
                            }

                            C_SentMessageEventArg arg = new C_SentMessageEventArg(null, _runCampaignCount, _enqueued, SendEventType.LastMessageSent);
                            OnSentMessage(this, arg);
                        }
                    }
                    catch { }
                }
            }

            #endregion

        }


        //=========================================================================
        // Metoda : AddUnsubscribeToHead
        //=========================================================================
        public static void AddUnsubscribeToHead(MailMessage mailMessage, string bodyPlainText, string bodyHtml)
        {
            // Collects unsubscribe URLs from the HTML body first and then the plain text, each
            // without surrounding quotes and wrapped in angle brackets, and appends them to any
            // existing List-Unsubscribe value. Example: one URL U and no existing header give
            // "<U>"; an existing "<A>" gives "<A>,<U>". Errors leave the header as it was.
            try
            {
                List<string> unsubscribeUrl = new List<string>();


                AddUnsubscriptionUrl(bodyHtml, unsubscribeUrl);
                AddUnsubscriptionUrl(bodyPlainText, unsubscribeUrl);


                string newUnsubscribeTxt = null;

                foreach (string urlTxt in unsubscribeUrl)
                {
                    newUnsubscribeTxt = newUnsubscribeTxt + String.Format("<{0}>, ", urlTxt.Trim(new char[] { '"', '\'' }));
                }

                if (String.IsNullOrEmpty(newUnsubscribeTxt) == false)
                {
                    newUnsubscribeTxt = newUnsubscribeTxt.Trim(new char[] {',', ' '});
                    var value = mailMessage.Headers.Get("List-Unsubscribe");
                    var newValue = value + "," + newUnsubscribeTxt;
                    newValue = newValue.Trim(new char[] { ',', ' ' });
                    mailMessage.Headers.Set("List-Unsubscribe", newValue);
                }
            }
            catch { }
        }

        //=========================================================================
        // Metoda : AddUnsubscriptionUrl
        //=========================================================================
        public static void AddUnsubscriptionUrl(string source, List<string> unsubscribeUrl)
        {
            int pos = -1;

            if (source != null)
            {
                // "UnsubscribeWord=" is looked for first and "Unsubscribe=" only when it is
                // absent; links rewritten by InsertEvraLiaUnsubscribe carry "?unsubscribe=", so
                // they are found by the second search.
                pos = source.IndexOf("UnsubscribeWord=", StringComparison.CurrentCultureIgnoreCase);

                if(pos < 0)
                {
                    pos = source.IndexOf("Unsubscribe=", StringComparison.CurrentCultureIgnoreCase);
                }

                // Only the first unsubscribe marker in a text is used, and a marker at position 0
                // is ignored. Of "href=" and "src=", whichever appears last before the marker is
                // taken as the attribute that holds the URL; a text with neither (plain text) adds none.
                if (pos > 0)
                {
                    List<string> aTxtList = new List<string>();
                    aTxtList.Add("href=");
                    aTxtList.Add("src=");

                    string selectedTxt = null;
                    int foundElementPos = -1;

                    foreach (string tag in aTxtList)
                    {
                        // LastIndexOf searches backwards from the marker, so this finds the
                        // nearest preceding occurrence of each attribute.
                        int aPos = source.LastIndexOf(tag, pos, StringComparison.CurrentCultureIgnoreCase);

                        if(aPos > foundElementPos)
                        {
                            foundElementPos = aPos;
                            selectedTxt = tag;
                        }
                    }

                    //========================================
                    // Omezit text na první text <a href
                    //========================================
                    int urlTextStartPos = -1;
                    int urlTextEndPos = -1;

                    SoldeDex.C_HtmlUrl htmlUrl = new SoldeDex.C_HtmlUrl();

                    // C_HtmlUrl.GetUrlPos supplies the start and end of the attribute's URL; the
                    // text between them is added once, and repeats are ignored.
                    if (selectedTxt != null && htmlUrl.GetUrlPos(source, selectedTxt, out urlTextStartPos, out urlTextEndPos, foundElementPos))
                    {
                        string urlStr = source.Substring(urlTextStartPos, urlTextEndPos - urlTextStartPos);

                        if (!String.IsNullOrEmpty(urlStr))
                        {
                            if (!unsubscribeUrl.Contains(urlStr))
                            {
                                unsubscribeUrl.Add(urlStr);
                            }
                        }
                    }
                }
            }
        }

        //=========================================================================
        // SetVariable - < new >
        //=========================================================================
        /// <summary>
        /// Nastaví proměnné ze zdroje, který je ve formě tabulky Campaign
        /// </summary>
        /// <remarks></remarks>
        public void SetVariablesFromTable(DataRow rowCampaign,  DataRow rowSubscriber)
        {
            // Campaign columns are set first and subscriber columns second, so a subscriber column
            // mapped to the same variable name wins. Names go through GetVariableName, e.g.
            // "Camp_Subject" becomes "Campaign_Subject". A column that fails is skipped.
            foreach (DataColumn column in rowCampaign.Table.Columns)
            {
                try
                {
                    string name = C_Variable.GetVariableName(column.ColumnName);
                    _variables[name] = new C_RunCampaign.C_Variable(name, rowCampaign[column.ColumnName]);
                }
                catch
                {
                }
            }

            foreach (DataColumn column in rowSubscriber.Table.Columns)
            {
                try
                {
                    string name = C_Variable.GetVariableName(column.ColumnName);
                    _variables[name] = new C_RunCampaign.C_Variable(name, rowSubscriber[column.ColumnName]);
                }
                catch {}
            }
        }

        //=========================================================================
        // TestEmail
        //=========================================================================
        /// <summary>
        /// Testovací email, který se použije jako výchozí email pro odeslání zprávy.
        /// </summary>
        public string TestEmail
        {
            get { return _testEmail; }
            set { _testEmail = value; }
        }

        //=========================================================================
        // InsertVariables
        //=========================================================================
        /// <summary>
        /// Vložení proměnného do textu 
        /// </summary>
        public string InsertVariables(string sourceText)
        {
            // Uses the instance's variable list, i.e. what SetStandardVariables and
            // SetVariablesFromTable last stored.
            return InsertVariables(sourceText, _variables);
        }

        //=========================================================================
        // InsertVariables
        //=========================================================================
        /// <summary>
        /// Vložení proměnného do textu 
        /// </summary>
        public string InsertVariables(string sourceText, SortedList<string, C_Variable> variables)
        {
            string result = sourceText;

            // A null source is returned as null.
            if(sourceText != null)
            {
                // Unsubscribe links are rewritten first; the rewrite fills tags inside the link
                // parameters itself before encrypting them, since tags inside the encrypted text
                // could not be found afterwards.
                result = InsertEvraLiaUnsubscribe(result); 

                // Variables are applied in the list's key order, and all tags of one variable are
                // replaced before the next is handled.
                foreach (C_Variable variable in variables.Values)
                {
                    try
                    {
                        int cycleCount = 200;
                        // The format starts from the variable's own, and a format= parameter found
                        // in one tag stays in effect for later tags of the same variable in this
                        // text. Example: "[[Date format=*{0:yyyy}*]] and [[Date]]" prints the year
                        // twice. The parameter must be a composite format with "{0}", because
                        // String.Format receives it directly.
                        string format = variable.Format;

                        // Variables are matched by the start tag plus the name as a
                        // case-insensitive prefix not followed by a further name character, so a
                        // tag may carry extra text such as a format
                        // parameter before the end tag. The cap of 200 replacements per variable
                        // stops the loop when an inserted value itself contains the same tag,
                        // which would otherwise be found again forever.
                        var pos = FindVariableTag(result, variable.Name);
                        while (pos >= 0 && cycleCount > 0)
                        {
                            cycleCount -= 1;
                            // A tag without an end tag leaves pos unchanged, so the loop ends only
                            // when the 200 rounds are used up and the tag stays in the text.
                            var posEnd = result.IndexOf(_endTag, pos + _startTag.Length, StringComparison.CurrentCultureIgnoreCase);
                            if (posEnd > pos)
                            {
                                format = GetParameter("format", result, pos, posEnd, format);
                                
                                // The whole tag, parameters included, is removed before the value
                                // is inserted at the same position.
                                result = result.Remove(pos, posEnd - pos + _endTag.Length);
                                string variableText = null;
                                if(variable.Value != null)
                                {
                                    // A database NULL arrives as DBNull.Value, which formats as an
                                    // empty string.
                                    variableText = String.Format(format, variable.Value);
                                }
                                result = result.Insert(pos, variableText);
                                pos = FindVariableTag(result, variable.Name);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return result;
        }

        //=========================================================================
        // InsertEmbeddedSriptsResults
        //=========================================================================
        /// <summary>
        /// Vložení výsledků vykonání embedded scriptů do textu
        /// </summary>
        public EScriptResult InsertEmbeddedSriptsResults(string sourceText)
        {
            // Passes the text straight to I_EmbeddedScripts.InsertScriptResults.
            return I_EmbeddedScripts.InsertScriptResults(sourceText);
        }

        private int FindVariableTag(string text, string name)
        {
            // Finds the first "[[" plus name, ignoring case, that is not followed by a letter,
            // digit or underscore; e.g. for "Date" the text "[[DateTime]]" is passed over while
            // "[[Date]]" and "[[Date format=...]]" match. Returns -1 when none is found.
            string tag = _startTag + name;
            int pos = text.IndexOf(tag, StringComparison.CurrentCultureIgnoreCase);
            while (pos >= 0 && pos + tag.Length < text.Length && (char.IsLetterOrDigit(text[pos + tag.Length]) || text[pos + tag.Length] == '_'))
            {
                pos = text.IndexOf(tag, pos + 1, StringComparison.CurrentCultureIgnoreCase);
            }
            return pos;
        }

        private string InsertEvraLiaUnsubscribe(string result)
        {
            // Rewrites each link that starts with the URL in Resources.URL_EvraLiaUnsubscribe
            // followed by "?": selected query parameters are moved into one encrypted
            // "unsubscribe" parameter and the link is HTML-encoded. Links that cannot be parsed
            // are left as they are.
            string urlPrefix = Resources.URL_EvraLiaUnsubscribe + "?";

            int pos = 0;

            int posUrl = result.IndexOf(urlPrefix, StringComparison.CurrentCultureIgnoreCase);
            while (posUrl >= 0) 
            {
                // The URL is taken to end at the next quote, whitespace or '>', so this works for a
                // link inside an HTML tag. The surrounding quotes are trimmed off below.
                int posUrlEnd = result.IndexOfAny(new char[] { '>', '"', '\'', ' ', '\t', '\r', '\n' }, posUrl + urlPrefix.Length);

                // A link with no terminating character after it, at the very end of the text, ends
                // the rewriting and stays unchanged.
                if (posUrlEnd < 0)
                {
                    break;
                }

                if(posUrlEnd > posUrl)
                {
                    string urlWithPara = result.Substring(posUrl, posUrlEnd - posUrl);

                    if (urlWithPara != null)
                    {
                        urlWithPara = urlWithPara.Trim(new char[] { '"' });
                    }

                    if (urlWithPara != null)
                    {
                        urlWithPara = urlWithPara.Trim(new char[] { '\'' });
                    }

                    posUrlEnd = posUrl + urlWithPara.Length;

                    Uri url = null;

                    try
                    {
                        // A text that does not parse as an absolute URI throws and is skipped by
                        // the catch below.
                        url = new Uri(urlWithPara);

                        string par = url.Query;

                        // The query is HTML-decoded and then URL-decoded before parsing, because
                        // links in an HTML body carry "&amp;" between parameters.
                        par = System.Web.HttpUtility.HtmlDecode(par);
                        par = System.Web.HttpUtility.UrlDecode(par);
                        System.Collections.Specialized.NameValueCollection parList = System.Web.HttpUtility.ParseQueryString(par);

                        // The current thread culture's two-letter language code and, when
                        // available, the hardware ID are added to the parameters.
                        parList.Add("la", System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName); //cs , en

                        //=============================================================
                        // HID - Hardware ID
                        //=============================================================
                        if (statValue != null)
                        {
                            parList.Add("hid", statValue.Hid);
                        }

                        // Long parameter names are renamed to the short keys that the switch below
                        // sorts into the encrypted part.
                        RenameParameter(parList, "unsubscribeEmail", "u");
                        RenameParameter(parList, "UnsubscribeWord", "w");
                        RenameParameter(parList, "EmailTo", "to");

                        string encryptedPar = "";
                        string rawPar = "";
                        // Keys u, w, to, la, lic and hid go into the encrypted text and all others
                        // stay readable. Example without a hardware ID: "?EmailTo=a&id=7" gives
                        // readable "&id=7" and encrypted "la=<language>&to=a", and the new query
                        // is "?unsubscribe=" plus the hex text plus "&id=7".
                        foreach (String key in parList.Keys)
                        {
                            try
                            {
                                switch (key.ToLower())
                                {
                                    case "u":   //UnsubscribeEmail
                                    case "w":   //UnsubscribeWord
                                    case "to":  //Email
                                    case "la":  //Language
                                    case "lic":  //Licence type
                                    case "hid":  //HID - Hardware ID
                                        encryptedPar += String.Format("&{0}={1}", key, parList[key]);
                                        break;
                                    default:
                                        rawPar += String.Format("&{0}={1}", key, parList[key]);
                                        break;
                                }
                            }
                            catch { }
                        }

                        if (encryptedPar != null)
                        {
                            // Only the encrypted text loses its leading "&"; the readable part
                            // keeps it because it is appended after the unsubscribe parameter.
                            encryptedPar = encryptedPar.Trim(new char[] { '&' });
                        }

                        // Tags and scripts in both parts are resolved now, so the encrypted text
                        // holds the recipient's actual values.
                        encryptedPar = InsertVariables(encryptedPar);
                        encryptedPar = InsertEmbeddedSriptsResults(encryptedPar).stringResult;

                        rawPar = InsertVariables(rawPar);
                        rawPar = InsertEmbeddedSriptsResults(rawPar).stringResult;

                        // C_AesEncryption.EncryptToHexStr turns the parameters into hex text,
                        // which needs no escaping in a query string.
                        string encryptedParHex = SoldeDex.C_AesEncryption.EncryptToHexStr(encryptedPar);
                        string newUrlPar = "?unsubscribe=" + encryptedParHex + rawPar;

                        // The new link keeps the scheme, host and path of the original and
                        // replaces its whole query.
                        string newUrl = url.Scheme + "://" + url.Host + url.AbsolutePath + newUrlPar;

                        Uri convertUrl = new Uri(newUrl);
                        // HTML-encoding turns "&" into "&amp;"; the HtmlDecode above undoes this
                        // if a rewritten link is processed again.
                        string netUrlStr = System.Web.HttpUtility.HtmlEncode(convertUrl.AbsoluteUri);

                        result = result.Remove(posUrl, urlWithPara.Length);
                        result = result.Insert(posUrl, netUrlStr);

                        // Searching resumes after the inserted link, so the rewritten link, which
                        // can start with the same prefix, is not rewritten again.
                        pos = posUrl + netUrlStr.Length;
                    }
                    catch
                    {
                        // On failure the search continues just past the prefix of the link that
                        // could not be rewritten.
                        pos = posUrl + urlPrefix.Length;
                    }
                }

                posUrl = result.IndexOf(urlPrefix, pos, StringComparison.CurrentCultureIgnoreCase);
            }
            return result;
        }

        private static void RenameParameter(System.Collections.Specialized.NameValueCollection parList, string fromName, string toName)
        {
            try
            {
                // Get returns repeated values comma-joined, and null when the key is absent, in
                // which case nothing changes.
                string Value = parList.Get(fromName);
                if (Value != null)
                {
                    parList.Add(toName, Value);
                    parList.Remove(fromName);
                }
            }
            catch { }
        }

        //=========================================================================
        // GetParameter
        //=========================================================================
        /// <summary>
        /// Získání parametru z textového tagu
        /// Parameter probíhá mezi uvozovkami takto:
        ///  format=*dd.MM.yyyy*
        /// </summary>
        public string GetParameter(string paramName, string sourceText, int posStartTag, int posEndTag, string defaultValue)
        {
            // Returns defaultValue unless the tag between posStartTag and posEndTag contains the
            // parameter. Example: for "[[Date format=*{0:yyyy}*]]" and "format" the result is
            // "{0:yyyy}".
            string result = defaultValue;

            try
            {
                string everal = paramName + _paramEqual + _paramQuote;
                int pos = sourceText.IndexOf(everal, posStartTag, posEndTag - posStartTag, StringComparison.CurrentCultureIgnoreCase);
                if (pos >= 0)
                {
                    // The closing quote is searched only up to the end tag, so a parameter without
                    // its closing quote falls back to the default.
                    int pos2 = sourceText.IndexOf(_paramQuote, pos + everal.Length + 1, posEndTag - pos - everal.Length - 1, StringComparison.CurrentCultureIgnoreCase);
                    if (pos2 > pos)
                    {
                        result = sourceText.Substring(pos + everal.Length, pos2 - pos - everal.Length);
                        if (result != null)
                        {
                            // Line breaks are removed, so a parameter value wrapped across lines
                            // still works as a format.
                            result = result.Replace("\r", "").Replace("\n", "");
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        //=========================================================================
        // Variables
        //=========================================================================
        /// <summary>
        /// Proměnné
        /// </summary>
        public SortedList<string, C_Variable> Variables
        {
            // Replacing the list changes what InsertVariables(string) and the Set and Get methods
            // work on.
            get { return _variables; }
            set { _variables = value; }
        }

        //=========================================================================
        // SetVariable
        //=========================================================================
        /// <summary>
        /// Nastavení proměnné 
        /// </summary>
        public void SetVariable(string variableName, object value)
        {
            // Replaces any entry of that name, with the default "{0}" format.
            _variables[variableName] = new C_Variable(variableName, value);
        }

        //=========================================================================
        // SetVariable
        //=========================================================================
        /// <summary>
        /// Nastavení proměnné 
        /// </summary>
        public void SetVariable(string variableName, object value, string format)
        {
            _variables[variableName] = new C_Variable(variableName, value, format);
        }

        //=========================================================================
        // GetVariable
        //=========================================================================
        /// <summary>
        /// Vrácení hodnoty proměnné
        /// </summary>
        public object GetVariable(string variableName)
        {
            object result = null;

            try
            {
                // A missing name throws inside and yields null, the same result as a variable
                // whose value is null.
                result = Variables[variableName].Value;
            }
            catch {}

            return result;
        }

        //=========================================================================
        // SetStandardVariables
        //=========================================================================
        /// <summary>
        /// Nastavení výchozích proměnných
        /// </summary>
        public void SetStandardVariables(bool clear)
        {
            if(clear)
            {
                // The constructors clear the list; SendTable passes false, so column variables
                // remain and are overwritten by the next recipient's.
                _variables.Clear();
            }
            // DateTime.Now is read on each call, so per-recipient calls give each message its own
            // send time.
            SetVariable("DateTime", DateTime.Now);
            SetVariable("Date", DateTime.Now, "{0:d}");
            SetVariable("Time", DateTime.Now, "{0:t}");
            // Count and Position are copied from the fields at the time of the call.
            SetVariable("Count", _recordCount);
            SetVariable("Position", _recordPosition);
        }
    }
}
