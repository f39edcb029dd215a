/*
 * Holds one mail account's settings and live connection state, and manages its POP3 or IMAP client
 * session. Connect either creates a client through the C_Email helper or checks the existing one,
 * reconnecting when it has dropped or is not authenticated. For IMAP each check reads the inbox
 * status, and assigning that status to StatusInboxIMAP compares it with the last stored one to
 * raise a full-synchronisation or notify request on the C_AccountSynchroManager created in the
 * constructor. Callers poll NewEmailArrived and the request properties for results, and errors on
 * the IMAP path are collected in Exception and Exeptions instead of being thrown. Static helpers
 * derive short domain names from server host names for display.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LumiSoft.Net.POP3;
using LumiSoft.Net.POP3.Client;
using LumiSoft.Net.IMAP;
using LumiSoft.Net.IMAP.Client;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace DraleZo
{
    public class C_Account
    {

        /// <summary>
        /// Helper used by Connect to build and connect the POP3 and IMAP clients for this account.
        /// </summary>
        C_Email email = new C_Email();

        DataRowState _rowState = DataRowState.Unchanged;

        string _serverIncoming = string.Empty;
        string _serverOutgoing = string.Empty;

        C_Email.AccountType _serverTypeIncoming = C_Email.AccountType.IMAP;

        bool _useSslIncoming;
        bool _useSslOutgoing;

        C_Email.AuthenticationMethod _authenticationMethod;
        object _accounts;
        DataRow _row;

        Exception _Exception;

        /// <summary>
        /// Default ports are 110 incoming and 25 outgoing, the standard plain POP3 and SMTP ports.
        /// </summary>
        int _portIncoming = 110;
        int _portOutgoing = 25;

        string _accountName = string.Empty;
        string _loginName = string.Empty;
        string _loginNameOutgoing;
        string _password = string.Empty;
        string _passwordOutgoing;

        string _userName = string.Empty;

        string _organization = string.Empty;

        bool _enableReceiving = true;

        string _emailAddress = string.Empty;
        string _emailReplay = string.Empty;

        int[] _unreadMessagesImap;

        bool _authenticationOutgoing;
        C_Email.AutenticationTypeOutgoing _autenticationTypeOutgoing;
        C_Email.EncryptionType _encryptionType;
        bool _rememberPassword;
        bool _rememberPasswordOutgoing;
        C_NotifyPanel _notifyPanel = new C_NotifyPanel();
        bool _isDefaultAccount = true;
        int _newEmailCount;
        int _serverUnseenCount;
        int _serverMessagesCount;
        /// <summary>
        /// While true, C_AccountSynchroManager.StartSynchro chooses QuickSynchro and never
        /// SynchronizeAll; nothing in this class sets it back to false.
        /// </summary>
        bool _firstTime = true;

        C_Folders _folders;
        /// <summary>
        /// Receives every value given to the Exception setter and every error caught in Connect's
        /// IMAP path; Connect replaces it with a new empty list each time it starts.
        /// </summary>
        List<Exception> _exeptions = new List<Exception>();
        /// <summary>
        /// Milliseconds between full synchronisations: 300000 ms is 5 minutes, added to
        /// DateTimeSynchroAll in StartSynchro to get the next due time.
        /// </summary>
        int _checkFolderInterval = 300000;
        int _notifyMessageLimit = 50;
        /// <summary>
        /// Stamped with the current time at the start of every StartSynchro call.
        /// </summary>
        DateTime _dateTimeUpdated = DateTime.Now;
        C_AccountSynchroManager _accountSynchroManager;
        /// <summary>
        /// Time of the last full synchronisation; StartSynchro resets it to DateTimeUpdated
        /// whenever it picks SynchronizeAll mode.
        /// </summary>
        DateTime _dateTimeSynchroAll = DateTime.Now;
        /// <summary>
        /// Starts true so the first check asks for all messages; StartSynchro overwrites it on
        /// every call.
        /// </summary>
        bool _synchronizeAllMessages = true;
        bool _blockUnsecureContent = true;
        BackgroundWorker _backgroundWorker;
        Exception _testConnectionException;

        /// <summary>
        /// Used by imap
        /// </summary>
        IMAP_Client _imapClient;

        /// <summary>
        /// Used by pop
        /// </summary>
        POP3_Client _pop3Client;

        IMAP_r_u_Status[] _statusInboxIMAP;
        /// <summary>
        /// Snapshot that last raised a request; the StatusInboxIMAP setter compares each new
        /// snapshot against it and replaces it only when a request is raised.
        /// </summary>
        IMAP_r_u_Status[] _statusInboxIMAP_Old;
        bool _isLive;
        bool _leaveDeletedMessages;
        bool _showNotConnected = true;
        int _notConnectionCounter = 0;
        bool _isConnected;
        bool _isAuthenticated;
        int _portIncomingAuto = 110;

        /// <summary>
        /// The synchro manager and the folder list are both handed this account as their owner, so
        /// they are built here, where this is available, and not in field initialisers.
        /// </summary>
        public C_Account()
        {
            _accountSynchroManager = new C_AccountSynchroManager(this);
            _notifyPanel.WarningColor = Color.Teal;
            _folders = new C_Folders(this);
        }

        /// <summary>
        /// Runs the default setup first, then keeps the worker passed in for callers to read
        /// through BackgroundWorker.
        /// </summary>
        public C_Account(BackgroundWorker backGroundWorker)
            : this()
        {
            _backgroundWorker = backGroundWorker;
        }

        /// <summary>
        /// True when the manager holds a pending full-synchronisation count or the last
        /// StartSynchro set SynchronizeAllMessages; the bitwise | evaluates both sides.
        /// </summary>
        public bool IsSynchroRequest
        {
            get { return this.AccountSynchroManager.IsSynchroRequest | SynchronizeAllMessages; }
        }

        public bool ShowNotConnected
        {
            get { return _showNotConnected; }
            set { _showNotConnected = value; }
        }


        public bool NewEmailArrived
        {
            // Stops at the first folder that reports new messages; if reading the folders throws,
            // the result is true, so a failure is reported as new mail and not silently lost.
            get
            {
                bool newEmailsArrived = false;
                try
                {
                    if (_folders != null)
                    {
                        foreach (C_Folder folder in _folders.Values)
                        {
                            if (folder.NewMessagesArrived == true)
                            {
                                newEmailsArrived = true;
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    newEmailsArrived = true;
                }
                return newEmailsArrived;
            }
        }

        public Exception TestConnectionException
        {
            get { return _testConnectionException; }
            set { _testConnectionException = value; }
        }

        public bool LeaveDeletedMessages
        {
            get { return _leaveDeletedMessages; }
            set { _leaveDeletedMessages = value; }
        }

        public int NotConnectionCounter
        {
            get { return _notConnectionCounter; }
            set { _notConnectionCounter = value; }
        }

        public bool IsNotifyRequest
        {
            get { return this.AccountSynchroManager.IsNotifyRequest; }
        }
        public BackgroundWorker BackgroundWorker
        {
            get { return _backgroundWorker; }
            set { _backgroundWorker = value; }
        }

        public bool IsLive
        {
            get { return _isLive; }
            set
            {
                _isLive = value;

            }
        }
        public bool IsConnected
        {
            get { return _isConnected; }
            set { _isConnected = value; }
        }
        public bool IsAuthenticated
        {
            get { return _isAuthenticated; }
            set { _isAuthenticated = value; }
        }

        public int PortIncomingAuto
        {
            get { return _portIncomingAuto; }
            set { _portIncomingAuto = value; }
        }

        /// <summary>
        /// Used by imap
        /// </summary>
        public IMAP_Client ImapClient
        {
            get { return _imapClient; }
            set { _imapClient = value; }
        }

        /// <summary>
        /// Used by pop
        /// </summary>
        public POP3_Client Pop3Client
        {
            get { return _pop3Client; }
            set { _pop3Client = value; }
        }

        public bool BlockUnsecureContent
        {
            get { return _blockUnsecureContent; }
            set { _blockUnsecureContent = value; }
        }

        public IMAP_r_u_Status[] StatusInboxIMAP
        {
            get { return _statusInboxIMAP; }
            // The first non-null snapshot has nothing to compare with, so it requests a full
            // synchronisation and becomes the baseline; later snapshots only raise a notify
            // request when the inbox counters differ from the baseline. Assigning null changes
            // nothing but the stored value.
            set
            {
                _statusInboxIMAP = value;
                if (_statusInboxIMAP != null)
                {
                    if (_statusInboxIMAP_Old == null)
                    {
                        this.AccountSynchroManager.SynchroRequest();
                        _statusInboxIMAP_Old = _statusInboxIMAP;
                    }
                    else
                    {
                        // An empty array makes the [0] access throw; the catch then leaves the
                        // baseline as it was and raises no request.
                        try
                        {
                            IMAP_r_u_Status sNew = _statusInboxIMAP[0];
                            IMAP_r_u_Status sOld = _statusInboxIMAP_Old[0];

                             // The non-short-circuit | compares all four counters, and a change in
                             // any one of them, such as MessagesCount going from 10 to 11, is
                             // enough to raise a notify request.
                             if (sNew.MessagesCount != sOld.MessagesCount
                                | sNew.UnseenCount != sOld.UnseenCount
                                | sNew.UidNext != sOld.UidNext
                                | sNew.RecentCount != sOld.RecentCount)
                            {
                                this.AccountSynchroManager.NotifyRequest();
                                _statusInboxIMAP_Old = _statusInboxIMAP;
                            }
                        }
                        catch { ;}
                    }
                }
            }
        }



        public bool SynchronizeAllMessages
        {
            get { return _synchronizeAllMessages; }
            set { _synchronizeAllMessages = value; }
        }

        public DateTime DateTimeSynchroAll
        {
            get { return _dateTimeSynchroAll; }
            set { _dateTimeSynchroAll = value; }
        }

        public DateTime DateTimeUpdated
        {
            get { return _dateTimeUpdated; }
            set { _dateTimeUpdated = value; }
        }

        public int CheckFolderInterval
        {
            get { return _checkFolderInterval; }
            set { _checkFolderInterval = value; }
        }

        public int NotifyMessageLimit
        {
            get { return _notifyMessageLimit; }
            set { _notifyMessageLimit = value; }
        }

        public C_AccountSynchroManager AccountSynchroManager
        {
            get { return _accountSynchroManager; }
            set { _accountSynchroManager = value; }
        }

        /// <summary>
        /// Built as short incoming domain plus the login name in brackets; when
        /// DomainIncomingShortName is null, for a host with fewer than two dots, concatenation
        /// treats it as empty and the text starts with " (".
        /// </summary>
        public string AccountNameFriendly
        {
            get
            {
                string accountNameFriendly = DomainIncomingShortName + " (" + C_Messages.GetLoginName(this.LoginNameToLower) + ")";
                return accountNameFriendly;
            }
        }

        /// <summary>
        /// True only when a password is present, even an empty one, and the login name is neither
        /// null nor empty.
        /// </summary>
        public bool IsLoggedIn
        {
            get
            {
                return this.Password != null && !string.IsNullOrEmpty(_loginName);
            }
        }

        /// <summary>
        /// List of folders on server
        /// </summary>
        public C_Folders Folders
        {
            get { return _folders; }
            set { _folders = value; }
        }

        public bool FirstTime
        {
            get { return _firstTime; }
            set { _firstTime = value; }
        }

        public int ServerMessagesCount
        {
            get { return _serverMessagesCount; }
            set { _serverMessagesCount = value; }
        }

        public C_Email.AutenticationTypeOutgoing AutenticationTypeOutgoing
        {
            get { return _autenticationTypeOutgoing; }
            set { _autenticationTypeOutgoing = value; }
        }

        public bool RememberPasswordOutgoing
        {
            get { return _rememberPasswordOutgoing; }
            set { _rememberPasswordOutgoing = value; }
        }

        public bool IsDefaultAccount
        {
            get { return _isDefaultAccount; }
            set { _isDefaultAccount = value; }
        }

        public int[] UnreadMessagesImap
        {
            get { return _unreadMessagesImap; }
            set { _unreadMessagesImap = value; }
        }

        public Exception Exception
        {
            get { return _Exception; }
            // Every assignment, null included, is also appended to Exeptions, so the list keeps
            // the history while this property holds only the latest value.
            set
            {
                _Exception = value;
                _exeptions.Add(value);
            }
        }

        public List<Exception> Exeptions
        {
            get { return _exeptions; }
            set { _exeptions = value; }
        }

        public C_NotifyPanel NotifyPanel
        {
            get { return _notifyPanel; }
            set { _notifyPanel = value; }
        }

        public int NewEmailCount
        {
            get { return _newEmailCount; }
            set { _newEmailCount = value; }
        }

        public int ServerUnseenCount
        {
            get { return _serverUnseenCount; }
            set { _serverUnseenCount = value; }
        }

        public int Id
        {
            // Reads the "Id" column of the bound row: -1 when no row is bound, 0 when the stored
            // value does not parse as an int.
            get
            {
                if (Row != null)
                {
                    int newId = 0;
                    int.TryParse(Row["Id"].ToString(), out newId);
                    return newId;
                }
                else
                    return -1;
            }
        }

        public DataRow Row
        {
            get { return _row; }
            set { _row = value; }
        }

        public DataRowState RowState
        {
            get { return _rowState; }
            set { _rowState = value; }
        }

        public Object Accounts
        {
            get { return _accounts; }
            set { _accounts = value; }
        }

        public string LoginNameOutgoing
        {
            get { return _loginNameOutgoing; }
            set { _loginNameOutgoing = value; }
        }
        public string PasswordOutgoing
        {
            get { return _passwordOutgoing; }
            set { _passwordOutgoing = value; }
        }


        public string EmailReplay
        {
            get { return _emailReplay; }
            set { _emailReplay = value; }
        }
        public C_Email.EncryptionType EncryptionType
        {
            get { return _encryptionType; }
            set { _encryptionType = value; }
        }


        public bool AuthenticationOutgoing
        {
            get { return _authenticationOutgoing; }
            set { _authenticationOutgoing = value; }
        }
        public string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }
        public bool RememberPassword
        {
            get { return _rememberPassword; }
            set { _rememberPassword = value; }
        }

        public C_Email.AccountType ServerTypeIncoming
        {
            get { return _serverTypeIncoming; }
            set { _serverTypeIncoming = value; }
        }
        public bool EnableReceiving
        {
            get { return _enableReceiving; }
            set { _enableReceiving = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string AccountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }


        public string Organization
        {
            get { return _organization; }
            set { _organization = value; }
        }

        public string ServerIncoming
        {
            get { return _serverIncoming; }
            set { _serverIncoming = value; }
        }

        public string ServerIncomingToLower
        {
            // Falls back to an empty string when the server name is null, so callers can compare
            // it without a null check.
            get { if (this._serverIncoming != null) return this._serverIncoming.ToLower(); else return string.Empty; }
        }

        public string ServerOutgoing
        {
            get { return _serverOutgoing; }
            set { _serverOutgoing = value; }
        }

        public int PortIncoming
        {
            get { return _portIncoming; }
            set { _portIncoming = value; }
        }

        public int PortOutgoing
        {
            get { return _portOutgoing; }
            set { _portOutgoing = value; }
        }

        public string LoginName
        {
            get { return _loginName; }
            set { _loginName = value; }
        }
        /// <summary>
        /// lower case
        /// </summary>
        public string LoginNameToLower
        {
            get
            {
                // Returns an empty string, not null, when no login name is set.
                if (_loginName != null)
                    return this._loginName.ToLower();
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// lower case, remove domain name (- '@'domain)
        /// </summary>
        public string LoginNameToLowerShort
        {
            get
            {
                if (_loginName != null)
                {
                    return C_Messages.GetLoginName(this._loginName.ToLower());
                }
                else
                    return string.Empty;
            }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public bool UseSslIncoming
        {
            get { return _useSslIncoming; }
            set { _useSslIncoming = value; }
        }


        public bool UseSslOutgoing
        {
            get { return _useSslOutgoing; }
            set { _useSslOutgoing = value; }
        }


        public C_Email.AuthenticationMethod AuthenticationMethod
        {
            get { return _authenticationMethod; }
            set { _authenticationMethod = value; }
        }

        public static string GetDomainShorName(string serverAddress)
        {
            // Keeps the text between the first and the last dot and capitalises it:
            // "mail.example.com" gives "example.com", then "example", then "Example". A host such
            // as "example.com" leaves "com" with no dot, so Substring(0, -1) throws and the catch
            // returns null, as it does for null input.
            if (serverAddress != null)
            {
                try
                {
                    string domain = serverAddress.Substring(serverAddress.IndexOf('.') + 1);
                    domain = domain.Substring(0, domain.LastIndexOf('.'));
                    domain = domain.ToLower();
                    if (domain.Length > 0)
                    {
                        domain = domain[0].ToString().ToUpper() + domain.Substring(1);
                    }
                    return domain;
                }
                catch
                {
                    return null;
                }
            }
            else
                return null;
        }

        public static string GetDomain(string serverAddress)
        {
            // Drops everything up to and including the first dot: "mail.example.com" gives
            // "example.com"; a name with no dot makes IndexOf return -1, so the whole string is
            // returned.
            if (serverAddress != null)
            {
                try
                {
                    string domain = serverAddress.Substring(serverAddress.IndexOf('.') + 1);
                    return domain;
                }
                catch
                {
                    return null;
                }
            }
            else
                return null;
        }

        public string DomainIncomingShortName
        {
            get { return GetDomainShorName(this._serverIncoming); }
        }

        public string DomainIncoming
        {
            get { return GetDomain(this._serverIncoming); }
        }


        public static int StrToInt(string intStr)
        {
            // Returns 0 for null, empty or unparsable text, so "12a" and "0" give the same result.
            int i = 0;
            int.TryParse(intStr, out i);
            return i;
        }

        public void CheckPassword()
        {
            ;
        }

        public void Connect()
        {
            // The fields are cleared directly, bypassing the Exception setter, so the reset does
            // not add a null entry to the fresh list.
            this._Exception = null;
            _exeptions = new List<Exception>();
            if (this.ServerTypeIncoming == C_Email.AccountType.POP3)
            {
                #region POP3

                // POP3 errors are not caught here; anything thrown while connecting reaches the
                // caller.
                if (Pop3Client == null)
                {
                    Pop3Client = email.ConnectClientPOP3(this, true);
                }
                else
                {
                    // A client that is still connected but not authenticated is disconnected
                    // first, so the old session is closed before ConnectClientPOP3 replaces it.
                    if (!Pop3Client.IsConnected || !Pop3Client.IsAuthenticated)
                    {
                        if (Pop3Client.IsConnected)
                        {
                            Pop3Client.Disconnect();
                        }
                        Pop3Client = email.ConnectClientPOP3(this, true);
                    }
                }

                #endregion
            }
            else
            {
                #region IMAP

                if (ImapClient == null)
                {
                    // A newly created IMAP client gets no status read here; the first inbox
                    // snapshot arrives on the next Connect call.
                    ImapClient = email.ConnectClientIMAP(this, true);
                }
                else
                {
                    // Reading the inbox status both tests the session and feeds the
                    // StatusInboxIMAP setter, which decides whether a synchronisation or notify
                    // request is raised.
                    string folderName = "inbox";
                    try
                    {
                        try
                        {
                            // on poor connection, session can crashed
                            StatusInboxIMAP = ImapClient.FolderStatus(folderName);
                        }
                        catch
                        {
                            // A failed status read drops the session, so the check below sees it
                            // as disconnected and opens a new one.
                            if (ImapClient.IsConnected)
                            {
                                ImapClient.Disconnect();
                            }
                        }

                        if (!ImapClient.IsConnected || !ImapClient.IsAuthenticated)
                        {
                            if (ImapClient.IsConnected)
                            {
                                ImapClient.Disconnect();
                            }

                            // The status is read again after reconnecting so that this call still
                            // delivers a snapshot for change detection.
                            ImapClient = email.ConnectClientIMAP(this, true);
                            StatusInboxIMAP = ImapClient.FolderStatus(folderName);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the first error is kept in Exception while every error goes to the
                        // list; the fields are written directly, so the setter does not add the
                        // same error twice.
                        if (this._Exception == null)
                            this._Exception = ex;
                        _exeptions.Add(ex);
                    }
                }
                #endregion
            }
        }

        public void Disconnect()
        {
            // For a POP3 account the POP3 client is closed if present; only when there is none is
            // an existing IMAP client closed instead. Errors on this path are swallowed and leave
            // the reference as it was.
            if (this.ServerTypeIncoming == C_Email.AccountType.POP3)
            {
                #region POP3

                if (Pop3Client != null)
                {
                    try
                    {
                        if (Pop3Client.IsConnected)
                        {
                            Pop3Client.Disconnect();
                        }
                        Pop3Client = null;
                    }
                    catch { ;}
                }
                else if (ImapClient != null)
                {
                    try
                    {
                        if (ImapClient.IsConnected)
                        {
                            ImapClient.Disconnect();
                        }
                        ImapClient = null;
                    }
                    catch { ;}
                }
                #endregion
            }
            else
            {
                #region IMAP
                // For an IMAP account errors from Disconnect are not caught and reach the caller,
                // leaving ImapClient set.
                if (ImapClient != null)
                {
                    if (ImapClient.IsConnected)
                    {
                        ImapClient.Disconnect();
                    }
                    ImapClient = null;
                }
                #endregion
            }
        }
    }
}
