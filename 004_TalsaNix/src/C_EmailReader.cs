/*
 * Reads mail folders through SoldeDex.C_EmailRead, stores new messages as rows of
 * Table_IncomingEmail, turns keywords found in stored subjects into subscribe or unsubscribe
 * calls, and counts bounced messages per subscriber. The constructor opens the database, loads the
 * word table and bounce-detection rules, wires the reader's events and starts a first read at
 * once. For each folder, the folder-changed handler loads the UIDs already stored; the exists,
 * header and body handlers then decide which messages are new, whether a body must be downloaded,
 * and when to insert. The folder-finish handler runs the commands, soft-deletes rows whose message
 * left the server and deletes read messages from the server. The per-folder UID lists are shared
 * by these handlers and rebuilt at each folder change, and all tallies go into one
 * C_EmailReaderCounter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using FirebirdSql.Data.FirebirdClient;
using DraleZo;
using System.Net.Mail;
using EasyEmailClassLibrary;
using LumiSoft.Net.Mail;

namespace TalsaNix
{
  public class C_EmailReader
  {
    /// <summary>
    /// Public event field with the standard sender/args signature; C_ReturnBackMessage below is an
    /// args type that carries one address.
    /// </summary>
    public System.EventHandler OnReturnBackMessage;
    /// <summary>
    /// Event arguments that carry a single bounced-back address, set by the constructor and
    /// replaceable through the property.
    /// </summary>
    public class C_ReturnBackMessage : EventArgs
    {
      private string _returnBackEmail;

      public C_ReturnBackMessage(string returnBackEmail)
      {
        _returnBackEmail = returnBackEmail;
      }

      public string ReturnBackEmail
      {
        get { return _returnBackEmail; }
        set { _returnBackEmail = value; }
      }
    }

    /// <summary>
    /// Set to true here and passed to the SoldeDex reader in the constructor; it gates the "[#]"
    /// body handling in the header, body and insert paths.
    /// </summary>
    private bool _processMessageBodiesEnabled = true;
    /// <summary>
    /// Copied from the constructor; when true, bounce headers are loaded, bounces may get their
    /// body stored, and DoCommands runs the return-count MERGE.
    /// </summary>
    private bool _processReturnBackMessages;
    /// <summary>
    /// Maximum number of characters kept from the text and the HTML body; longer bodies are cut to
    /// this length before insert.
    /// </summary>
    private int _bodyLenStored = 2096;
    List<DraleZo.C_Folder> _folders;
    SoldeDex.C_EmailRead _readEmail ;
    /// <summary>
    /// Keyword rows (Word_SubjectFormat, Word_Command, Word_SubscriberListGuid); replaced by the
    /// table passed to the constructor, which must hold at least one row.
    /// </summary>
    private DataTable _tabWord = new DataTable("Table_Word");
    /// <summary>
    /// Filled in the constructor with the Table_Pop rows for the first folder's server and login;
    /// Pop_ReturnConditions is read from them.
    /// </summary>
    private DataTable _tabPop = new DataTable("Table_Pop");
    /// <summary>
    /// Reused buffer for the full-unsubscribe lookup; it is cleared before every fill so rows from
    /// an earlier address never remain.
    /// </summary>
    private DataTable _FullUnsubscribeAddress = new DataTable("Table_FullUnsubscribeAddress");
    private C_DataModul _dataModul;
    private C_Log _log;
    private C_DataModulSubscriber _dataModulSubscriber;
    /// <summary>
    /// Placeholder inside Word_SubjectFormat marking where a list GUID sits in the subject; it is
    /// matched case-insensitively.
    /// </summary>
    private string _guidFormat = "[[id]]";
    /// <summary>
    /// Fixed count of characters taken after the prefix when a format has a placeholder and no
    /// suffix; it equals the length of a GUID written with ToString("N").
    /// </summary>
    private int _guidLen = 32;
    /// <summary>
    /// Run statistics filled by the event handlers; ToString renders them through a resource format
    /// string.
    /// </summary>
    public class C_EmailReaderCounter 
    {
      /// <summary>
      /// Receives every exception passed to the exception handler; ReadEmails clears the reader's
      /// own list but not this one.
      /// </summary>
      List<Exception> _exceptions = new List<Exception>();
      public List<Exception> Exceptions
      {
        get { return _exceptions; }
      }
      public int ExceptionsCount
      {
        get { return _exceptions.Count; }
      }
      private int _returnBackCount;
      public int ReturnBackCount
      {
        get { return _returnBackCount; }
        set { _returnBackCount = value; }
      }
      private int _emailReadCount;
      public int EmailReadCount
      {
        get { return _emailReadCount; }
        set { _emailReadCount = value; }
      }
      private int _emailStoredCount;
      public int EmailStoredCount
      {
        get { return _emailStoredCount; }
        set { _emailStoredCount = value; }
      }
      private int _emailCommandCount;
      public int EmailCommandCount
      {
        get { return _emailCommandCount; }
        set { _emailCommandCount = value; }
      }
      private int _subscribedCount;
      public int SubscribedCount
      {
        get { return _subscribedCount; }
        set { _subscribedCount = value; }
      }
      private int _unsubscribedCount;
      public int UnsubscribedCount
      {
        get { return _unsubscribedCount; }
        set { _unsubscribedCount = value; }
      }
      private int _emailDeletedCount;
      public int EmailDeletedCount
      {
        get { return _emailDeletedCount; }
        set { _emailDeletedCount = value; }
      }
      private int _processedEmailFromDB;
      public int ProcessedEmailFromDB
      {
        get { return _processedEmailFromDB; }
        set { _processedEmailFromDB = value; }
      }
      /// <summary>
      /// Initialised straight from DateTime.Now, so this starting value keeps its milliseconds;
      /// only values assigned through the setter are truncated.
      /// </summary>
      private DateTime _startTime = DateTime.Now;
      public DateTime StartTime
      {
        get { return _startTime; }
        set
        {
          _startTime = value;
          // Strips the millisecond part, e.g. 10:15:30.742 becomes 10:15:30.000, so the printed
          // start and end times and their difference show whole seconds.
          _startTime = _startTime.AddMilliseconds(-_startTime.Millisecond);
        }
      }

      private DateTime _endTime = DateTime.Now;
      public DateTime EndTime
      {
        get { return _endTime; }
        set
        {
          _endTime = value;
          _endTime = _endTime.AddMilliseconds(-_endTime.Millisecond);
        }
      }

      /// <summary>
      /// Elapsed time expressed as a DateTime counted from 1 Jan 0001, with one millisecond added;
      /// e.g. a 90-second run gives 0001-01-01 00:01:30.001.
      /// </summary>
      public DateTime Time
      {
        get
        {
          DateTime time;

          try
          {
            // When EndTime is earlier than StartTime the span is negative and the DateTime
            // constructor throws, which the catch turns into today's midnight.
            TimeSpan span = EndTime.Subtract(this.StartTime);
            DateTime dt = new DateTime(span.Ticks).AddMilliseconds(1);
            time = dt;
          }
          catch
          {
            DateTime dt = DateTime.Now;
            var dt2 = new DateTime(dt.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            time = dt2;
          }
          return time;
        }
      }

      /// <summary>
      /// Builds a plain key=value text first, then replaces it with the formatted resource text; if
      /// String.Format throws, the plain text is returned instead.
      /// </summary>
      public override string ToString()
      {
        string result = string.Empty;
        result += "Start=" + StartTime.ToString() + " \r\n";
        result += "End=" + EndTime.ToString() + " \r\n";
        result += "Time=" + (EndTime - StartTime).ToString() + " \r\n";
        result += "Messages=" + EmailReadCount.ToString() + " \r\n";
        result += "Processed=" + ProcessedEmailFromDB.ToString() + " \r\n";
        result += "Commands=" + EmailCommandCount.ToString() + " \r\n";
        result += "Stored=" + EmailStoredCount.ToString() + " \r\n";
        result += "Subscribed=" + SubscribedCount.ToString() + " \r\n";
        result += "Unsubscribed=" + UnsubscribedCount.ToString() + " \r\n";
        result += "Deleted=" + EmailDeletedCount.ToString() + " \r\n";
        result += "Errors=" + ExceptionsCount.ToString() + " \r\n";

        try
        {
          // The resource format expects placeholders 0 to 10 in this argument order: start, end,
          // duration, read, processed, commands, stored, subscribed, unsubscribed, deleted,
          // errors.
          result = string.Format(TalsaNix.Properties.Resources.EmailReaderResult
              , StartTime
              , EndTime
              , (EndTime - StartTime)
              , EmailReadCount
              , ProcessedEmailFromDB
              , EmailCommandCount
              , EmailStoredCount
              , SubscribedCount
              , UnsubscribedCount
              , EmailDeletedCount
              , ExceptionsCount
              );
        }
        catch
        {
        }
        return result;
      }
    }
    private C_EmailReaderCounter _emailReadCounter = new C_EmailReaderCounter();
    /// <summary>
    /// UIDs of the current folder that already have a non-deleted row; loaded at folder change and
    /// extended after each successful insert.
    /// </summary>
    private List<string> _storedMessages = new List<string>();
    /// <summary>
    /// UIDs reported on the server for the current folder during this pass; compared with
    /// _storedMessages to find rows to soft-delete.
    /// </summary>
    private List<string> _serverMessages = new List<string>();
    /// <summary>
    /// UIDs inserted during this pass in a folder flagged DeleteMessageAfterRead; they are removed
    /// from the server when the folder finishes.
    /// </summary>
    private List<string> _serverDeleteMessages = new List<string>();
    /// <summary>
    /// UIDs whose header arrived, plus POP3 UIDs whose body arrived while body processing is on;
    /// entries are only added.
    /// </summary>
    private List<string> _headsIncoming = new List<string>();
    /// <summary>
    /// UIDs whose full message arrived through the body event.
    /// </summary>
    private List<string> _bodiesIncoming = new List<string>();
    /// <summary>
    /// IMAP UIDs whose body must be downloaded; handed to the reader by reference in the
    /// folder-heads and folder-finish handlers.
    /// </summary>
    private List<string> _downloadImapMessagesBodyUid = new List<string>();
    /// <summary>
    /// Written to Down_DateRead on every insert; reset at the start of ReadEmails, so rows from one
    /// call share one value.
    /// </summary>
    DateTime _dateRead = DateTime.Now;
    /// <summary>
    /// Lower bound on Down_DateRead for the rows that DoCommands turns into subscribe and
    /// unsubscribe actions.
    /// </summary>
    DateTime _dateCommandFrom = DateTime.Now;
    DraleZo.C_Email _email = new C_Email();
    /// <summary>
    /// One value per reader instance, stored in Down_DownloadSerial so all rows inserted by this
    /// instance can be grouped.
    /// </summary>
    Guid _downloadSerial = Guid.NewGuid();
    /// <summary>
    /// Bounce-detection rules: the built-in ones added by C_Mime plus one per "Name:value" line of
    /// Pop_ReturnConditions.
    /// </summary>
    List<C_Mime.C_ReturnBackHead> _returnBackHeadItems = new List<C_Mime.C_ReturnBackHead>();
    List<Exception> _exceptions = new List<Exception>();

    /// <summary>
    /// The order matters: the connection is opened before the subscriber module and the log are
    /// built on it, the handlers are wired before the first read, and an empty word table throws
    /// before any mail is read.
    /// </summary>
    public C_EmailReader(List<C_Folder> folders, string connectionString,
            DateTime dateCommandFrom, bool processMessageBody, bool processReturnedMessages, DataTable tableWord)
    {
      _processReturnBackMessages = processReturnedMessages;
      _folders = folders;
      _dataModul = new C_DataModul(connectionString);

      if (_dataModul != null)
      {
        _dataModul.Open();
      }

      _dateCommandFrom = dateCommandFrom;

      _dataModulSubscriber = new C_DataModulSubscriber(_dataModul.DbConnection);
      _log = new C_Log(_dataModul);

      _tabWord = tableWord;

      if (processReturnedMessages)
      {
        // Built-in bounce rules go in first; rules from Table_Pop are appended after them.
        C_Mime.AddReturnBackHeads(_returnBackHeadItems);
        if (folders != null)
        {
          // Only the account of the first folder is used to look up Table_Pop.
          if (folders[0].Account != null)
          {
            C_Account account = folders[0].Account;
            string sqlPop = @"Select * From Table_Pop Where Pop_Server=@Pop_Server And Pop_LoginName=@Pop_LoginName ";
            DbDataAdapter dadPop = C_DataModul.CreateDataAdapter(sqlPop, _dataModul.DbConnection, false, null);
            // Prefixing string.Empty turns a null server or login into an empty string, so the
            // parameter gets a value instead of null.
            dadPop.SelectCommand.Parameters.Add(C_DataModul.CreateDbParameter(_dataModul.DbConnection, "Pop_Server", string.Empty + account.ServerIncoming));
            dadPop.SelectCommand.Parameters.Add(C_DataModul.CreateDbParameter(_dataModul.DbConnection, "Pop_LoginName", string.Empty + account.LoginName));
            dadPop.Fill(_tabPop);
            if (_tabPop != null)
            {
              foreach (DataRow r in _tabPop.Rows)
              {
                string Pop_ReturnConditions = Global_FunLib.GetFieldValueString(r,"Pop_ReturnConditions");
                if (Pop_ReturnConditions != null)
                {
                  string[] lines = Pop_ReturnConditions.Split(new string[] { "\r\n","\n","\r" }, StringSplitOptions.RemoveEmptyEntries);
                  foreach (string line in lines)
                  {
                    // Each line is cut at its first colon and the name keeps that colon; e.g.
                    // "Subject:Undelivered" gives name "Subject:" and value "Undelivered". Lines
                    // without a colon are skipped.
                    string[] splits = line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    var indexOf = line.IndexOf(':');
                    if (indexOf >= 0)
                    {
                      C_Mime.C_ReturnBackHead item = new C_Mime.C_ReturnBackHead(line.Substring(0, indexOf + 1), line.Substring(indexOf + 1), false, null);
                      _returnBackHeadItems.Add(item);
                    }
                  }

                }
              }
            }
          }
        }
      }

      // The reader raises the events below while ReadEmailAccounts runs, so these handlers carry
      // out all storing and command work.
      _readEmail = new SoldeDex.C_EmailRead(_processMessageBodiesEnabled);
      _readEmail.OnException += new SoldeDex.C_EmailRead.ExceptionDelegate(_readEmail_OnException);
      _readEmail.OnHeaderData += new SoldeDex.C_EmailRead.ReadEmailDelegate(_readEmail_OnHeaderData);
      _readEmail.OnMessageData += new SoldeDex.C_EmailRead.ReadEmailDelegate(_readEmail_OnMessageData);
      _readEmail.OnReadEmailsDoneIMAP += new EventHandler(_readEmail_OnReadEmailsDoneIMAP);
      _readEmail.OnMessageExists += new SoldeDex.C_EmailRead.MessageExistDelegate(_readEmail_OnMessageExists);
      _readEmail.OnFolderChanged += new SoldeDex.C_EmailRead.FolderChangedDelegate(_readEmail_OnFolderChanged);
      _readEmail.OnFolderFinish += new SoldeDex.C_EmailRead.FolderFinishDelegate(_readEmail_OnFolderFinish);
      _readEmail.OnFolderHeads += new SoldeDex.C_EmailRead.FolderHeadsDelegate(_readEmail_OnFolderHeads);

      // Checked after the reader exists but before reading, so a missing keyword table is logged
      // and aborts construction.
      if (_tabWord == null || _tabWord.Rows.Count == 0)
      {
        Exception ex = new Exception(TalsaNix.Properties.Resources.WordNoSequence);
        _log.Add(ex);
        throw ex;
      }
      try
      {
        // First read pass at construction; an exception from it is recorded and logged rather than
        // thrown to the caller.
        _readEmail.ReadEmailAccounts(folders);
      }
      catch (Exception ex)
      {
        _readEmail_OnException(ex);
      }
    }

    /// <summary>
    /// Gives the reader the shared list of IMAP UIDs queued in the header handler, so it knows
    /// which message bodies to fetch.
    /// </summary>
    void _readEmail_OnFolderHeads(C_Folder folder,ref List<string> downloadMessagesBodyUid)
    {
      downloadMessagesBodyUid = _downloadImapMessagesBodyUid;
    }

    /// <summary>
    /// Records an exception in the counter, in the Exceptions list and in the log; a failure while
    /// logging is swallowed so the reader is not interrupted.
    /// </summary>
    void _readEmail_OnException(Exception ex)
    {
      try
      {
        _emailReadCounter.Exceptions.Add(ex);
        _exceptions.Add(ex);
        _log.Add(ex);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Runs after a folder's messages were processed: commands first, then database rows whose
    /// message left the server are flagged, then read messages are deleted from the server; the
    /// per-folder lists are still intact here and are rebuilt at the next folder change.
    /// </summary>
    void _readEmail_OnFolderFinish(C_Folder folder, ref List<string> downloadMessagesBodyUid)
    {
      DoCommands(folder);
      DeleteDatabaseMessages(folder);
      DeleteMessagesFromServer(folder);
      downloadMessagesBodyUid = _downloadImapMessagesBodyUid;
    }

        public List<Exception> Exceptions
        {
            get { return _exceptions; }
        }

        /// <summary>
        /// Adds the three key columns (server, lowercased short login, folder id) with the same
        /// values the insert writes, so queries match the rows stored by AddMessageToDatabase.
        /// </summary>
        private void AddFolderParameters(DbCommand cmd, C_Folder folder)
        {
            cmd.Parameters.Add(C_DataModul.CreateDbParameter(_dataModul.DbConnection, "Down_Server", string.Empty + folder.Account.ServerIncoming));
            cmd.Parameters.Add(C_DataModul.CreateDbParameter(_dataModul.DbConnection, "Down_LoginName", string.Empty + folder.Account.LoginNameToLowerShort));
            cmd.Parameters.Add(C_DataModul.CreateDbParameter(_dataModul.DbConnection, "Down_FolderUid", string.Empty + folder.FolderId));
        }

        /// <summary>
        /// Turns stored messages into subscriber actions, then, when bounce processing is on, adds
        /// bounce counts to Table_Subscriber; any failure is logged and not rethrown.
        /// </summary>
        private void DoCommands(C_Folder folder)
        {
            try
            {
                string sql = @" Select Down_Subject, Down_EmailFrom, Down_BodyText, Down_BodyHtml From Table_IncomingEmail Where ";
                sql += " Down_server = @Down_Server ";
                sql += " AND Down_LoginName = @Down_LoginName ";
                sql += " AND Down_FolderUid = @Down_FolderUid ";
                // The start date goes into the SQL as a yyyy-MM-dd HH:mm:ss literal; messages read
                // before it are not processed again.
                sql += " AND Down_DateRead >= '" + _dateCommandFrom.ToString("yyyy-MM-dd HH:mm:ss") + "' ";
                sql += " AND ((Down_ReturnBack is null) OR (Down_ReturnBack = '0'))";
                sql += " ORDER BY Down_DateReceived ";
                DataTable tab = new DataTable("Table_IncomingEmail");
                DbDataAdapter dad = C_DataModul.CreateDataAdapter(sql, _dataModul.DbConnection, false, null);
                AddFolderParameters(dad.SelectCommand, folder);
                dad.Fill(tab);
                // Counts rows selected, whether or not a keyword matches them.
                _emailReadCounter.ProcessedEmailFromDB += tab.Rows.Count;
                foreach (DataRow row in tab.Rows)
                {
                    string subject = Global_FunLib.GetFieldValueString(row,"Down_Subject");
                    string emailFrom = Global_FunLib.GetFieldValueString(row,"Down_EmailFrom");
                    string bodyText = Global_FunLib.GetFieldValueString(row,"Down_BodyText");
                    string bodyHtml = Global_FunLib.GetFieldValueString(row,"Down_BodyHtml");
                    string returnBackStr = Global_FunLib.GetFieldValueString(row,"Down_ReturnBack");
                    var returnBack = (returnBackStr is string && returnBackStr == "1");
                    if (!returnBack)
                    {
                      DataTable wordRows;
                      // Passing true makes every matched word row raise EmailCommandCount; the
                      // returned parameter is the text after the last matching format.
                      var parameter = GetParameterFromSubject(subject, out wordRows, true);
                      // An address written as "[u=...]" in the subject replaces the sender address
                      // for the actions below.
                      emailFrom = GetEmailFromSubject(subject, emailFrom);
                      if (wordRows != null && wordRows.Rows.Count > 0)
                      {
                          // Every matching word row triggers its own action, so one subject can
                          // both subscribe and unsubscribe.
                          foreach (DataRow wordRow in wordRows.Rows)
                          {
                              DoParameter(wordRow, emailFrom, parameter, subject, bodyText, bodyHtml);
                          }
                      }
                    }
                }
                if (_processReturnBackMessages)
                {
                    if (_dataModul.DbConnection is SqlConnection)
                    {
                        // SQL Server form: per bounce address it counts the bounces newer than the
                        // subscriber's last recorded bounce (C) and takes the newest date (M);
                        // e.g. three new bounces raise Subs_ReturnCount by 3 and set the date to
                        // the latest of them.
                        sql = @"
MERGE INTO table_subscriber S
USING
(

Select Count(Down_Datereceived) as C, Max(Down_Datereceived) as M, Down_ReturnBackEmail From table_incomingemail, table_subscriber 
where 
(
Down_DateReceived is not null
AND
Down_ReturnBackEmail is not null
AND
(
(Down_Server = @Down_Server)
   AND (Down_LoginName = @Down_LoginName)
   AND (Down_FolderUid = @Down_FolderUid)
)
AND
Down_ReturnBackEmail = Subs_Email
AND
(
Down_Datereceived > subs_returnbackdatereceived OR subs_returnbackdatereceived is null
)
)
Group by Down_ReturnBackEmail
) I
ON
(
Down_ReturnBackEmail = Subs_Email
AND
(
subs_returnbackdatereceived is null
OR
(
M > subs_returnbackdatereceived
)
)

)
WHEN MATCHED THEN
UPDATE SET
 Subs_ReturnCount = Subs_ReturnCount+ C,
 Subs_ReturnBackDateReceived = M;
";
                    }
                    if (_dataModul.DbConnection is FbConnection)
                    {
                        // Firebird form: merges the folder's bounce rows one by one, adding 1 per
                        // row newer than the stored date and moving Subs_ReturnBackDateReceived to
                        // that row's date.
                        sql = @"
MERGE INTO table_subscriber
USING
(

Select * From table_incomingemail
where 
(
Down_DateReceived is not null
AND
Down_ReturnBackEmail is not null
AND

(
(Down_Server = @Down_Server)
   AND (Down_LoginName = @Down_LoginName)
   AND (Down_FolderUid = @Down_FolderUid)
)

)
order by Down_DateReceived
)
ON
(
Down_ReturnBackEmail = Table_Subscriber.Subs_Email
AND
(
table_subscriber.subs_returnbackdatereceived is null
OR
down_datereceived > table_subscriber.subs_returnbackdatereceived
)
and
(
(Down_Server = @Down_Server)
   AND (Down_LoginName = @Down_LoginName)
   AND (Down_FolderUid = @Down_FolderUid)
)
)
WHEN MATCHED THEN
UPDATE SET
 Subs_ReturnCount = Table_Subscriber.Subs_ReturnCount + 1,
 Subs_ReturnBackDateReceived = down_datereceived

";
                    }
                    DbCommand cmd = C_DataModul.CreateDbCommand(sql, _dataModul.DbConnection);
                    AddFolderParameters(cmd, folder);
                    // The number of subscriber rows affected is added to ReturnBackCount.
                    int ret = cmd.ExecuteNonQuery();
                    _emailReadCounter.ReturnBackCount += ret;
                }
            }
            catch (Exception ex)
            {
                _log.Add(ex);
            }
        }


        /// <summary>
        /// Takes the text between "[u=" and the next "]", trims and lowercases it and validates it
        /// through C_Functions.GetEmailAddress; e.g. "Hi [u= ABC ]" gives "abc" before validation.
        /// Without a closing bracket, or when validation throws, the given sender is returned
        /// unchanged.
        /// </summary>
        private static string GetEmailFromSubject(string subject, string emailFrom)
        {
            string open_EmailParameters = "[u=";

            if (subject != null)
            {
                int indexef = subject.IndexOf(open_EmailParameters);
                if (indexef >= 0)
                {
                    int end_EmailParameters = subject.IndexOf("]", indexef);
                    if (end_EmailParameters > indexef)
                    {
                        string result = subject.Substring(indexef + open_EmailParameters.Length, end_EmailParameters - indexef - open_EmailParameters.Length);
                        if (result != null)
                        {
                            try
                            {
                                result = result.Trim().ToLower();
                                result = C_Functions.GetEmailAddress(result, true);
                                emailFrom = result;
                            }
                            catch
                            {

                            }// is not email
                        }
                    }
                }
            }
            return emailFrom;
        }

    /// <summary>
    /// Deletes the messages queued in _serverDeleteMessages, but only for folders flagged
    /// DeleteMessageAfterRead; errors are logged.
    /// </summary>
    private void DeleteMessagesFromServer(C_Folder folder)
    {
      try
      {
        if (folder.DeleteMessageAfterRead)
        {
          if (_serverDeleteMessages.Count > 0)
          {
            string sUid = string.Empty;
            // IMAP takes one comma-separated UID string, e.g. UIDs 12, 15 and 20 become "12,15,20"
            // after the trailing comma is trimmed.
            foreach (string uid in _serverDeleteMessages) { sUid += uid + ","; }
            sUid = sUid.Trim(new char[] { ',' });
            switch (folder.Account.ServerTypeIncoming)
            {
              case C_Email.AccountType.IMAP4:
                {
                  _email.DeleteMessageIMAP(folder, true, sUid, true);
                  _emailReadCounter.EmailDeletedCount += _serverDeleteMessages.Count;
                }
                break;
              // Any account type other than IMAP4 goes through the POP3 delete call with the UID
              // list itself.
              default:
                {
                  _email.DeleteMessagesPOP3(folder, _serverDeleteMessages);
                  // The deleted count grows by the queue length once the call returns without
                  // throwing.
                  _emailReadCounter.EmailDeletedCount += _serverDeleteMessages.Count;
                }
                break;

            }
          }
        }
      }
      catch(Exception ex)
      {
        try
        {
          _log.Add(ex);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Soft-deletes rows whose message is no longer on the server: e.g. stored {a,b,c} and seen
    /// {a,c} sets Down_Delete = 1 on b only. Rows are not removed.
    /// </summary>
    private void DeleteDatabaseMessages(C_Folder folder)
    {
      List<string> deleteMessages = new List<string>();

      foreach (string uid in _storedMessages)
      {
        if (!_serverMessages.Contains(uid))
        {
          deleteMessages.Add(uid);
        }
      }
      if (deleteMessages.Count > 0)
      {
        try
        {
          string sql = "Update Table_IncomingEmail Set Down_Delete = 1 Where ";
          sql += " Down_server = @Down_Server ";
          sql += " AND Down_LoginName = @Down_LoginName ";
          sql += " AND Down_FolderUid = @Down_FolderUid ";
          sql += " AND Down_MessageUid = @Down_MessageUid ";
          DbCommand cmd = C_DataModul.CreateDbCommand(sql, _dataModul.DbConnection);
          AddFolderParameters(cmd, folder);
          // One command is reused for every UID; only the message UID parameter value changes
          // between executions.
          DbParameter parameterMessageUid = C_DataModul.CreateDbParameter(_dataModul.DbConnection, "Down_MessageUid", DBNull.Value);
          cmd.Parameters.Add(parameterMessageUid);
          foreach (string messageUid in deleteMessages)
          {
            try
            {
              parameterMessageUid.Value = messageUid;
              foreach (DbParameter parameter in cmd.Parameters)
              {
                if (parameter.Value == null)
                {
                  parameter.Value = DBNull.Value;
                }
              }
              // A failure on one UID is ignored so the remaining UIDs are still flagged.
              cmd.ExecuteNonQuery();

            }
            catch
            {
            }
          }
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Starts a new folder: stamps EndTime, replaces the three per-folder lists and loads the UIDs
    /// of non-deleted rows for this folder; failures are rethrown to the reader.
    /// </summary>
    void _readEmail_OnFolderChanged(C_Folder folder)
    {
      DbDataAdapter dad = null;
      try
      {
        _emailReadCounter.EndTime = DateTime.Now;
        _storedMessages = new List<string>();
        _serverMessages = new List<string>();
        _serverDeleteMessages = new List<string>();
        string sql = "Select Down_MessageUid From Table_IncomingEmail Where ";
        sql += " Down_server = @Down_Server ";
        sql += " AND Down_LoginName = @Down_LoginName ";
        sql += " AND Down_FolderUid = @Down_FolderUid ";
        sql += " AND (Down_Delete is null OR Down_Delete = 0) ";
        // When the connection reports Open it is reopened through C_DataModul, both before the
        // adapter is built and again before the fill.
        if (_dataModul.DbConnection.State == ConnectionState.Open)
        {
          _dataModul.ReOpen();
        }
        dad = C_DataModul.CreateDataAdapter(sql, _dataModul.DbConnection, false, null);
        AddFolderParameters(dad.SelectCommand, folder);
        DataTable tab = new DataTable("Table_IncomingEmail");
        if (_dataModul.DbConnection.State == ConnectionState.Open)
        {
          _dataModul.ReOpen();
        }
        dad.Fill(tab);
        foreach (DataRow row in tab.Rows)
        {
          _storedMessages.Add(Global_FunLib.GetFieldValueString(row,"Down_MessageUid"));
        }
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// Answers the reader's question whether a UID is already stored, and records the UID as
    /// present on the server; the IMAP header path also calls this directly, so those messages are
    /// counted here as well.
    /// </summary>
    void _readEmail_OnMessageExists(SoldeDex.C_EmailRead.C_MessageExistsArgs args)
    {
      _emailReadCounter.EmailReadCount++;
      _serverMessages.Add(args.MessageUid);
      args.Exists = _storedMessages.Contains(args.MessageUid);
    }

    void _readEmail_OnReadEmailsDoneIMAP(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Called when a full message arrives; the message is stored here instead of in the header
    /// handler.
    /// </summary>
    void _readEmail_OnMessageData(SoldeDex.C_EmailRead.C_ReadEmailArg args)
    {
      _bodiesIncoming.Add(args.Args.MessageUid);

      if (_processMessageBodiesEnabled && args.Folder.Account.ServerTypeIncoming == C_Email.AccountType.POP3)
      {
        _headsIncoming.Add(args.Args.MessageUid);
      }
      AddMessageToDatabase(args);
    }

    private bool _doParameterIsBusy = false;
    /// <summary>
    /// Applies one word row's command to one address: "S" subscribes, any other command, including
    /// none, unsubscribes. Returns true only when the unsubscribe call reports more than zero rows;
    /// subscribing returns false.
    /// </summary>
    public bool DoParameter(DataRow row, string email, string parameter, string subject, string bodyText, string bodyHtml)
    {
      bool ret = false;
      try
      {
        // Application.DoEvents can re-enter this method from another event; the busy flag makes
        // such a call wait until the running one clears it in the finally block.
        while (_doParameterIsBusy)
        {
          Application.DoEvents();
        }
        _doParameterIsBusy = true;
        string content = subject;
        try
        {
          if (!string.IsNullOrEmpty(bodyText))
          {
            content = content + " " + bodyText;
          }
          if (!string.IsNullOrEmpty(bodyHtml))
          {
            content = content + " " + bodyHtml;
          }
          // An [Email="..."] marker in subject, text or HTML overrides the address; if the
          // marker's value fails validation, the rethrow lands in the empty catch below and the
          // passed address is kept.
          object eMailParameterValue = Global_FunLib.GetValueFromString(content, "[Email=\"", "\"]");
          if (eMailParameterValue != null)
          {
            try
            {
              string eMail = C_Functions.GetEmailAddress(eMailParameterValue.ToString(), true);
              email = eMail;
            }
            catch
            {
              throw;
            }
          }
        }
        catch
        {
        }

        try
        {
          if (email != null)
          {
            email = email.ToLower();
          }

        }
        catch { }

        int retVal = 0;
        try
        {
          string command = Global_FunLib.GetFieldValueString(row, "Word_Command");
          if (command != null)
          {
              command = command.ToUpper();
          }
          Guid guid = Guid.Empty;
          // A parameter from the subject is tried as a GUID first; text that does not parse leaves
          // Guid.Empty.
          if (!string.IsNullOrEmpty(parameter))
          {
              try
              {
                  guid = new Guid(parameter);
              }
              catch
              {
              }
          }
          // When the subject gave no usable GUID, the list GUID stored on the word row is tried;
          // if that also fails, Guid.Empty is passed on to the subscriber module.
          if (guid == Guid.Empty)
          {  // guid priradene ku commandu
              try
              {
                  guid = new Guid(Global_FunLib.GetFieldValueString(row, "Word_SubscriberListGuid"));
              }
              catch
              {
              }
          }
          
          if (guid != Guid.Empty)
          {
              switch (command)
            {
              case "S":
                {
                    // Before subscribing, a full unsubscribe of this address is turned into one
                    // unsubscribe row per list.
                    CheckFullUnsubscribeOfCurrentAddress(email);
                  _dataModulSubscriber.SubscribeEmail(_dataModul.DbConnection,guid, email, subject, bodyText,bodyHtml);
                  _emailReadCounter.SubscribedCount++;
                }
                break;
              default:
                {
                  retVal = _dataModulSubscriber.AddToUnsubscribeTable(_dataModul.DbConnection, email, guid);
                  _emailReadCounter.UnsubscribedCount++;
                }
                break;
            }
          }
          else
          {
            switch (command)
            {
              case "S":
                {
                    CheckFullUnsubscribeOfCurrentAddress(email);
                    // guid soubory neni priradenej k word - subscribern vsechny soubory
                  _dataModulSubscriber.SubscribeEmail(_dataModul.DbConnection,guid, email, subject, bodyText,bodyHtml);
                  _emailReadCounter.SubscribedCount++;
                }
                break;
              default:
                {
                  retVal = _dataModulSubscriber.AddToUnsubscribeTable(_dataModul.DbConnection,email, guid);
                  _emailReadCounter.UnsubscribedCount++;
                }
                break;
            }
          }
          // Errors from the subscriber module are logged and leave the result false.
          if (retVal > 0)
          {
            ret = true;
          }
        }
        catch (Exception ex)
        {
          _log.Add(ex);
        }
      }
      catch
      {
      }
      finally
      {
        _doParameterIsBusy = false;
      }
      return ret;
    }

    /// <summary>
    /// Decides from the header alone whether a message is already stored, needs its body, or can be
    /// inserted now; errors are shown in a message box.
    /// </summary>
    void _readEmail_OnHeaderData(SoldeDex.C_EmailRead.C_ReadEmailArg args)
    {
      // Starts as false; it becomes true when the parsed MIME reports a return-back case or one of
      // the cases below applies.
      args.ProcessMessageBody = false;
      bool returnBack = false;

      _headsIncoming.Add(args.Args.MessageUid);
      try
      {
        string subject = null;
        if (_processMessageBodiesEnabled || _processReturnBackMessages)
        {
          try
          {
            // MIME is parsed only when body processing or bounce processing is on; otherwise the
            // subject stays null and no body is requested.
            C_Mime cm = new C_Mime(args.Args.Email.MessageSource, args.Args.MessageEncoding);
            args.IsReturnBackMessage = cm.IsReturnedMessage(ref returnBack);
            args.ProcessMessageBody = returnBack;
            if (args.IsReturnBackMessage)
            {
              args.ReturnBackEmail = cm.ReturnBackEmail;
            }
            subject = GetMimeContent(cm, "subject");
            if (string.IsNullOrEmpty(subject))
            {
              try
              {
                subject = args.Args.Email.Mime.Subject;
              }
              catch
              {
              }
            }

          }
          catch
          {
          }
        }

        // For IMAP the existence check runs here; a stored message is left untouched, and a
        // message needing its body is queued for download and inserted later by the body handler.
        if (args.Args.AccountType == C_Email.AccountType.IMAP4)
        {
          try
          {

            SoldeDex.C_EmailRead.C_MessageExistsArgs mexa = new SoldeDex.C_EmailRead.C_MessageExistsArgs(
              C_Email.AccountType.IMAP4,
              args.Folder.Account.ServerIncoming, args.Folder.Account.LoginNameToLowerShort, args.Folder.FolderId, args.Args.MessageUid);
            _readEmail_OnMessageExists(mexa);
            if (mexa.Exists)
            {
              return;
            }
            // A bounce whose address could not be read from the headers needs its body so the
            // address can be found there.
            if (args.IsReturnBackMessage && string.IsNullOrEmpty(args.ReturnBackEmail))
            {
              args.ProcessMessageBody = true;
            }
            else if (_processMessageBodiesEnabled && MessageBodyRequired(subject))
            {
              args.ProcessMessageBody = true;
            }

            if (args.ProcessMessageBody)
            {
              _downloadImapMessagesBodyUid.Add(args.Args.MessageUid);
            }
          }
          catch
          {
          }
        }
        if (args.Args.AccountType == C_Email.AccountType.POP3)
        {

          // For POP3 the same two conditions apply; a "[#]" subject returns at once so the message
          // is stored when its body arrives.
          if (args.IsReturnBackMessage && string.IsNullOrEmpty(args.ReturnBackEmail))
          {
            args.ProcessMessageBody = true;
          }
          else if (_processMessageBodiesEnabled && MessageBodyRequired(subject))
          {
            args.ProcessMessageBody = true;
            return;
          }
        }
        // Messages needing no body are inserted straight from the header data.
        if (!args.ProcessMessageBody)
        {
          
          AddMessageToDatabase(args);
        }
      }
      catch (Exception ex)
      {
        I_MessageBox.Show(ex.Message);
      }
    }

        /// <summary>
        /// True when the subject contains "[#]"; e.g. "Join [#]" gives true, while "Join" or a null
        /// subject gives false.
        /// </summary>
        public bool MessageBodyRequired(string subject)
        {
            bool result = false;
            if (subject != null
                && subject.IndexOf("[#]") >= 0)
            {
                result = true;
            }
            return result;
        }


        /// <summary>
        /// Inserts one message row; a duplicate under the unique index is ignored silently, other
        /// errors are logged with the message UID.
        /// </summary>
        private void AddMessageToDatabase(SoldeDex.C_EmailRead.C_ReadEmailArg args)
        {
            string subject = null;
            string messageUid = null;
            try
            {
                try
                {
                    messageUid = args.Args.MessageUid;
                }
                catch
                {
                }

                C_Mime cm = new C_Mime(args.Args.Email.MessageSource,args.Args.MessageEncoding);

                bool returnBack = false;
                // Bounce data found in the full source overwrites what the header pass set; a
                // message that is not a bounce keeps the earlier values.
                bool isReturnedMessage = cm.IsReturnedMessage(ref returnBack);
                if (isReturnedMessage)
                {
                  args.IsReturnBackMessage = isReturnedMessage;
                  args.ReturnBackEmail = cm.ReturnBackEmail;
                }
                
                subject = GetMimeContent(cm, "subject");
                if (string.IsNullOrEmpty(subject))
                {
                    try
                    {
                        subject = args.Args.Email.Mime.Subject;
                    }
                    catch
                    {
                    }
                }
                // The body is stored for "[#]" subjects while body processing is on, or for
                // bounces that asked for their body while bounce processing is on.
                bool storeMessageBody = false;
                if (_processMessageBodiesEnabled)
                {
                    storeMessageBody = MessageBodyRequired(subject);
                }
                if(_processReturnBackMessages && args.ProcessMessageBody)
                {
                  storeMessageBody = true;
                }
                MailAddress fromEmail = null;
                try
                {
                    // A From value that cannot be parsed leaves fromEmail null, and Down_EmailFrom
                    // is stored as DBNull.
                    fromEmail = C_Functions.MailAddress(args.Args.Email.Mime.From.ToString(), null, null, true);
                }
                catch { }
                DataTable tabWords = null;
                // Passing false keeps this lookup out of EmailCommandCount; its parameter is
                // stored in Down_Code.
                string parameter = GetParameterFromSubject(subject, out tabWords, false);

                bool ret = true;
                if (ret)
                {
                    try
                    {
                        string fields = @"Down_Server, Down_LoginName, Down_FolderUid, Down_MessageUid, ";
                        // The body columns are part of the insert only when the message was read
                        // with its body.
                        if (args.ProcessMessageBody)
                        {
                            fields += "Down_BodyHtml, Down_BodyText, ";
                        }
                        fields += "Down_Guid, Down_DateSend, Down_DateReceived, Down_DateRead, Down_Code, Down_Command, Down_Parameter, Down_CommandGuid, Down_EmailFrom, Down_Subject, Down_Mime, Down_DownloadSerial, Down_ReturnBack, Down_ReturnBackEmail";
                        // The value list reuses the column list with an "@" prefix, e.g.
                        // "Down_Server, Down_Subject" becomes "@Down_Server, @Down_Subject".
                        string sql2 = "Insert Into Table_IncomingEmail (" + fields + ") Values (" + fields.Replace("Down_", "@Down_") + ") ";
                        DbCommand cmd = C_DataModul.CreateDbCommand(sql2, _dataModul.DbConnection);
                        // One parameter per column, pre-set to DBNull, so columns not assigned
                        // below are inserted as NULL.
                        string[] fs = fields.Replace(" ", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string field in fs)
                        {
                            DbParameter par = C_DataModul.CreateDbParameter(_dataModul.DbConnection, field, null);
                            par.Value = DBNull.Value;
                            cmd.Parameters.Add(par);
                        }
                        DateTime dateReceived = DateTime.MinValue;
                        // The latest time among the Received headers is taken as the receive date.
                        foreach (Mail_h_Received rec in args.Args.Email.Mime.Received)
                        {
                            if (rec.Time > dateReceived)
                            {
                                dateReceived = rec.Time;
                            }
                        }
                        // Dates before 2000-01-01, including DateTime.MinValue when no Received
                        // header exists, are replaced with the current time; the send date below
                        // gets the same floor.
                        if (dateReceived < new DateTime(2000, 1, 1))
                        {
                            dateReceived = DateTime.Now;
                        }
                        DateTime dateSend = DateTime.Now;
                        try
                        {
                            dateSend = args.Args.Email.Mime.Date;
                        }
                        catch
                        {
                        }
                        if (dateSend < new DateTime(2000, 1, 1))
                        {
                            dateSend = DateTime.Now;
                        }

                        try
                        {
                            cmd.Parameters["Down_Guid"].Value = Guid.NewGuid().ToString("N").ToLower();
                            cmd.Parameters["Down_Server"].Value = args.Folder.Account.ServerIncoming;
                            cmd.Parameters["Down_LoginName"].Value = args.Folder.Account.LoginNameToLowerShort;
                            cmd.Parameters["Down_FolderUid"].Value = args.Folder.FolderId;
                            cmd.Parameters["Down_MessageUid"].Value = args.Args.MessageUid;
                            cmd.Parameters["Down_DateSend"].Value = dateSend;
                            cmd.Parameters["Down_DateReceived"].Value = dateReceived;
                            cmd.Parameters["Down_DateRead"].Value = _dateRead;
                            if (fromEmail != null)
                            {
                                cmd.Parameters["Down_EmailFrom"].Value = fromEmail.Address;
                            }
                            else
                            {
                                cmd.Parameters["Down_EmailFrom"].Value = DBNull.Value;
                            }
                            cmd.Parameters["Down_Subject"].Value = subject;
                            cmd.Parameters["Down_DownloadSerial"].Value = _downloadSerial.ToString("N");
                            cmd.Parameters["Down_Mime"].Value = args.Args.Email.MessageSource;
                            if (args.IsReturnBackMessage)
                            {
                              cmd.Parameters["Down_ReturnBack"].Value = args.IsReturnBackMessage;
                              cmd.Parameters["Down_ReturnBackEmail"].Value = args.ReturnBackEmail;
                            }
                            else
                            {
                              cmd.Parameters["Down_ReturnBack"].Value = DBNull.Value;
                              cmd.Parameters["Down_ReturnBackEmail"].Value = DBNull.Value;
                            }
                            if (storeMessageBody)
                            {
                                string bodyText = null;
                                try
                                {
                                    bodyText = args.Args.Email.MimeContent.BodyText;
                                }
                                catch
                                {
                                    try
                                    {
                                        bodyText = args.Args.Email.Mime.BodyText;
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Bodies of _bodyLenStored characters or more are cut to that
                                // length, e.g. a 5000-character text keeps its first 2096
                                // characters.
                                if (bodyText != null && bodyText.Length >= _bodyLenStored)
                                {
                                    bodyText = bodyText.Substring(0, _bodyLenStored);
                                }
                                string bodyHtml = null;
                                try
                                {
                                    bodyHtml = args.Args.Email.MimeContent.BodyHtml;
                                }
                                catch
                                {
                                    try
                                    {
                                        bodyHtml = args.Args.Email.Mime.BodyHtmlText;
                                    }
                                    catch
                                    {
                                    }
                                }
                                if (bodyHtml != null && bodyHtml.Length >= _bodyLenStored)
                                {
                                    bodyHtml = bodyHtml.Substring(0, _bodyLenStored);
                                }

                                cmd.Parameters["Down_BodyText"].Value = bodyText;
                                cmd.Parameters["Down_BodyHtml"].Value = bodyHtml;
                            }
                            if (parameter != null)
                            {
                                cmd.Parameters["Down_Code"].Value = parameter;
                            }

                            // Parameters still holding null are switched to DBNull before
                            // executing.
                            foreach (DbParameter par in cmd.Parameters)
                            {
                                if (par.Value == null)
                                {
                                    par.Value = DBNull.Value;
                                }
                            }
                            cmd.ExecuteNonQuery();
                            _emailReadCounter.EmailStoredCount++;
                            // The new UID counts as stored for the folder, so
                            // DeleteDatabaseMessages and later exists checks see it.
                            _storedMessages.Add(args.Args.MessageUid);
                            if (args.Folder.DeleteMessageAfterRead)
                            {
                                _serverDeleteMessages.Add(args.Args.MessageUid);
                            }
                        }
                        catch (Exception ex)
                        {
                            SqlException sqlex = ex as SqlException;
                            if (sqlex != null)
                            {
                                // A SQL Server error naming IX_Table_IncomingEmail_Unique means
                                // the row already exists and is not logged; such a message is also
                                // not queued for server deletion.
                                int index = sqlex.Message.IndexOf("IX_Table_IncomingEmail_Unique", StringComparison.CurrentCultureIgnoreCase);
                                if (index < 0)
                                {
                                    AddToLog(ex, messageUid);
                                }
                            }
                            else
                            {
                                AddToLog(ex, messageUid);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AddToLog(ex, messageUid);
                    }
                }
            }
            catch (Exception ex)
            {
                AddToLog(ex, messageUid);
            }
        }

        /// <summary>
        /// Wraps the error in a message formatted with the UID; if formatting the resource fails,
        /// the original exception is logged instead.
        /// </summary>
        private void AddToLog(Exception ex, string messageUid)
        {
            try
            {
                _log.Add(new Exception(string.Format(TalsaNix.Properties.Resources.ErrorReadingEmail, messageUid), ex));
            }
            catch
            {
                _log.Add(ex);
            }
        }

        /// <summary>
        /// Matches the subject against each word row's Word_SubjectFormat, copies every matching
        /// row into the out table and returns the parameter text of the last match; with a null
        /// subject the out table is empty and null is returned.
        /// </summary>
        private string GetParameterFromSubject(string subject, out DataTable _wordsInEmailTable, bool incrementCommandCount = false)
        {
            string parameter = null;
            // Cloning copies only the schema, so the out table is never null even when nothing
            // matches.
            _wordsInEmailTable = _tabWord.Clone();
            try
            {
                if (subject != null)
                {
                    if (_tabWord != null && _tabWord.Rows.Count > 0)
                    {
                        bool addSpaceNear = true;
                        string spacesNear = " ,;.<>?!@#$%^&*()_={}[]:\"'|./\\~+-";
                        bool addCountCommandNotFound = true;
                        foreach (DataRow row in _tabWord.Rows)
                        {
                            bool found = false;
                            string format = Global_FunLib.GetFieldValueString(row,"Word_SubjectFormat");
                            string s1 = format;
                            string s2 = string.Empty;
                            bool guid = false;
                            // A format with the placeholder is split into a prefix and a suffix;
                            // e.g. "SUB([[id]])" gives prefix "SUB(" and suffix ")".
                            int guidIndex = format.IndexOf(_guidFormat, StringComparison.CurrentCultureIgnoreCase);
                            if (guidIndex >= 0)
                            {
                                guid = true;
                                s1 = format.Substring(0, guidIndex);
                                s2 = format.Substring(guidIndex + _guidFormat.Length);
                            }
                            int index = subject.IndexOf(s1, StringComparison.CurrentCultureIgnoreCase);
                            if (index >= 0)
                            {
                                int idxLast = index + s1.Length;
                                // Without a suffix, the parameter is the next 32 characters after
                                // the prefix, cut short at the end of the subject.
                                if (guid)
                                {
                                    idxLast += _guidLen;
                                    if (idxLast > subject.Length)
                                    {
                                        idxLast = subject.Length;
                                    }
                                }
                                // With a suffix, the suffix is searched only within the next 37
                                // characters after the prefix, fewer near the end; e.g. a
                                // 20-character subject with the prefix at 0 and 4 characters long
                                // searches 16 characters.
                                if (!string.IsNullOrEmpty(s2))
                                {
                                    var take = 37;
                                    if (index + s1.Length + take >= subject.Length - 1)
                                    {
                                        take = subject.Length - index - s1.Length;
                                    }
                                    idxLast = subject.IndexOf(s2, index + s1.Length , take, StringComparison.CurrentCultureIgnoreCase);
                                }
                                // A suffix that is not found yields -1, so that word row does not
                                // match.
                                if (idxLast > index)
                                {
                                    // Formats without a placeholder must stand as a whole word:
                                    // the character before must be the subject start or a
                                    // delimiter from spacesNear, and likewise the character after.
                                    // E.g. "STOP" matches "Re: STOP!" but not "NONSTOP".
                                    if (!guid && addSpaceNear != false)
                                    {
                                        bool isOkS1 = false;
                                        bool isOkS2 = false;
                                        try
                                        {
                                            if (index == 0)
                                            {
                                                isOkS1 = true;
                                            }
                                            else if (spacesNear.Contains(subject[index - 1]))
                                            {
                                                isOkS1 = true;
                                            }
                                            if (isOkS1)
                                            {
                                                if (idxLast + s2.Length == subject.Length)
                                                {
                                                    isOkS2 = true;
                                                }
                                                else if (spacesNear.Contains(subject[idxLast + s2.Length]))
                                                {
                                                    isOkS2 = true;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        found = isOkS1 && isOkS2;
                                    }
                                    else
                                    {
                                        found = true;
                                    }
                                    if (found)
                                    {
                                        // For formats without a placeholder the span is empty, so
                                        // the parameter is an empty string.
                                        parameter = subject.Substring(index + s1.Length, idxLast - index - s1.Length);
                                        _wordsInEmailTable.ImportRow(row);
                                        if (incrementCommandCount)
                                        {
                                            if (addCountCommandNotFound)
                                            {
                                                _emailReadCounter.EmailCommandCount++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                        throw new Exception(TalsaNix.Properties.Resources.WordNoSequence);
                }
            }
            catch
            {
                throw;
            }
            return parameter;
        }

        /// <summary>
        /// Returns the value stored under the given name in the MIME part at mimePartIndex, or null
        /// when the object, the part or the name is absent; the name is matched as given.
        /// </summary>
        public static string GetMimeContent(C_Mime mimeContent, string mimeContentName, int mimePartIndex = 0)
        {
            string content = null;
            if (mimeContent != null)
            {
                if (mimeContent.MimeParts != null)
                {
                    if (mimeContent.MimeParts.Count > 0)
                    {
                        if (mimeContent.MimeParts.Count > mimePartIndex)
                        {
                            if (mimeContent.MimeParts[mimePartIndex].Content.ContainsKey(mimeContentName))
                            {
                                content = mimeContent.MimeParts[mimePartIndex].Content[mimeContentName].Value;
                            }
                        }
                    }
                }
            }
            return content;
        }

        /// <summary>
        /// Runs another pass over all folders on the same connection and handlers; exceptions from
        /// the reader are not caught here.
        /// </summary>
        public void ReadEmails()
        {
            _exceptions.Clear();
            // Rows inserted during this pass get this time in Down_DateRead.
            _dateRead = DateTime.Now;
            _readEmail.ReadEmailAccounts(_folders);
            _emailReadCounter.EndTime = DateTime.Now;
        }

        public bool IsBusy { get { return _readEmail.IsBusy; } }

        /// <summary>
        /// Lowercases the name before the lookup and returns an empty string instead of null when
        /// the name is absent.
        /// </summary>
        private static string GetMimeContent(C_MimePart mimePart, string keyName)
        {
            string bl = "";
            keyName = keyName.ToLower();
            if (mimePart.Content.ContainsKey(keyName))
            {
                bl = mimePart.Content[keyName].Value;
            }
            return bl;
        }
        public C_EmailReaderCounter EmailReadCounter
        {
            get { return _emailReadCounter; }
            set { _emailReadCounter = value; }
        }
        /// <summary>
        /// Holds the Table_Pop rows loaded by the constructor; it is not reloaded by ReadEmails.
        /// </summary>
        public DataTable TabPop
        {
            get { return _tabPop; }
            set { _tabPop = value; }
        }

    /// <summary>
    /// Finds the recipient of a bounced message in its raw text: after the first "Text/Plain" (or
    /// "Text/Html") it finds the next "Mime-Version:" line, steps back to the blank line that opens
    /// that header block, and returns the trimmed "To:" value from within that block. Any missing
    /// step or exception gives null.
    /// </summary>
    public static string GetReturnBackEmail(string messageContent)
    {
      string returnBackEmail = null;
      try 
      {
        if (!string.IsNullOrEmpty(messageContent))
        {
          int indexOfContentType = messageContent.IndexOf("Text/Plain", StringComparison.CurrentCultureIgnoreCase);
          if (indexOfContentType < 0)
          {
            indexOfContentType = messageContent.IndexOf("Text/Html", StringComparison.CurrentCultureIgnoreCase);
          }
          if (indexOfContentType >= 0)
          {
            int indexOfMimeVersion = messageContent.IndexOf("\r\nMime-Version:", indexOfContentType, StringComparison.CurrentCultureIgnoreCase);
            if (indexOfMimeVersion >= 0)
            {
              int indexOfstartpart = messageContent.LastIndexOf("\r\n\r\n", indexOfMimeVersion, StringComparison.CurrentCultureIgnoreCase);
              if (indexOfstartpart >= 0)
              {
                // Skips the four characters of the blank-line marker so the search starts at the
                // first header line of the block.
                indexOfstartpart += 4;
                int indexOfendpart = messageContent.IndexOf("\r\n\r\n", indexOfstartpart, StringComparison.CurrentCultureIgnoreCase);
                if (indexOfendpart < 0)
                {
                  indexOfendpart = messageContent.Length;
                }
                var length = indexOfendpart - indexOfstartpart;
                int indexOfTo = messageContent.IndexOf("\r\nTo: ", indexOfstartpart, length, StringComparison.CurrentCultureIgnoreCase);
                if (indexOfTo < 0)
                {
                  indexOfTo = messageContent.IndexOf("\r\nTo:", indexOfstartpart, length, StringComparison.CurrentCultureIgnoreCase);
                }
                if (indexOfTo >= 0)
                {
                  // Skipping five characters lands just after the colon for "\r\nTo:" and on the
                  // space for "\r\nTo: "; Trim removes that space.
                  indexOfTo += 5;
                  int indexOfEndLine = messageContent.IndexOf("\r\n", indexOfTo, StringComparison.CurrentCultureIgnoreCase);
                  if (indexOfEndLine < 0)
                  {
                    indexOfEndLine = messageContent.Length;
                  }
                  string toCaption = messageContent.Substring(indexOfTo, indexOfEndLine - indexOfTo);
                  if (!string.IsNullOrEmpty(toCaption))
                  {
                    returnBackEmail = toCaption.Trim();
                  }
                }
              }
            }
          }
        }
      }
      catch 
      {
      }
      return returnBackEmail;
    }

    /// <summary>
    /// When the address holds a full unsubscribe (a Table_Unsubscribe row with no list GUID), all
    /// its unsubscribe rows are replaced by one row per list in Table_SubscriberList, inside a
    /// transaction on a separate cloned connection. Other addresses are left untouched, and a null
    /// address throws to the caller.
    /// </summary>
    private void CheckFullUnsubscribeOfCurrentAddress(string email)
    {
      try
      {
        email = email.ToLower();    
        
          string sql = "SELECT Unsub_Email FROM Table_Unsubscribe WHERE Unsub_SubsLGuid IS NULL AND Lower(Unsub_Email) = @Unsub_Email ";
          _FullUnsubscribeAddress.Clear();
          DbDataAdapter dadFull = C_DataModul.CreateDataAdapter(sql, _dataModul.DbConnection, false, null);
          dadFull.SelectCommand.Parameters.Add(C_DataModul.CreateDbParameter(_dataModul.DbConnection, "Unsub_Email", email));
          dadFull.Fill(_FullUnsubscribeAddress);
          if (_FullUnsubscribeAddress.Rows.Count > 0)
          {
            DbConnection custom = C_DataModul.CloneDbConnection(_dataModul.DbConnection);
            
            DbTransaction tr = null;
            try
            {
              custom.Open();
              tr = custom.BeginTransaction();
              
              // The current time is read from the database with GETDATE, or with cast('now' as
              // timestamp) on Firebird, and stored as each new row's Unsub_Date.
              sql = string.Format(@"Select SubsL_GUID, GETDATE() Unsub_Date FROM Table_SubscriberList", email);
              if (_dataModul.DbConnection is FirebirdSql.Data.FirebirdClient.FbConnection)
              {
                sql = string.Format(@"SELECT SubsL_GUID, cast('now' as timestamp) Unsub_Date FROM Table_SubscriberList", email); 
              }
              DbDataAdapter da = C_DataModul.CreateDataAdapter(sql, custom, true, tr);
              
              DataTable tab = new DataTable();
              da.Fill(tab);
              
              sql = "DELETE FROM Table_Unsubscribe  WHERE Lower(Unsub_Email) = @Unsub_Email ";
              DbCommand cmd = C_DataModul.CreateDbCommand(sql,custom,tr);
              cmd.Parameters.Add(C_DataModul.CreateDbParameter(custom, "@Unsub_Email", email));
              // The delete runs before the inserts on the same command, which then gets the
              // remaining parameters for reuse in the insert loop.
              cmd.ExecuteNonQuery();
              
              cmd.Parameters.Add(C_DataModul.CreateDbParameter(custom, "@Unsub_Guid", ""));
              cmd.Parameters.Add(C_DataModul.CreateDbParameter(custom, "@Unsub_SubsLGuid", ""));
              cmd.Parameters.Add(C_DataModul.CreateDbParameter(custom, "@Unsub_Date", DateTime.Now));
              
              // A failing insert for one list is skipped and the transaction still commits the
              // rest; an error outside the loop rolls back the delete as well.
              foreach (DataRow r in tab.Rows)
              {
                try
                {
                  sql = string.Format("INSERT INTO Table_Unsubscribe (Unsub_Guid, Unsub_Email,Unsub_SubsLGuid,Unsub_Date) VALUES (@Unsub_Guid, @Unsub_Email,@Unsub_SubsLGuid,@Unsub_Date) ");
                  cmd.CommandText = sql;
                  cmd.Parameters["@Unsub_Guid"].Value = Guid.NewGuid().ToString("N");
                  cmd.Parameters["@Unsub_SubsLGuid"].Value = C_Functions.GetFieldValueString(r, "SubsL_GUID");
                  cmd.Parameters["@Unsub_Date"].Value = r["Unsub_Date"];
                  cmd.ExecuteNonQuery();
                }
                catch(Exception)
                {
                }
              }
              tr.Commit();
            }
            catch
            {
              try
              {
                if (tr != null && tr.Connection != null)
                {
                  tr.Rollback();
                }
              }
              catch
              {
              }
            }
            finally
            {
              // The cloned connection is closed whether the transaction committed or rolled back.
              try
              {
                custom.Close();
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
    }
  }
}
