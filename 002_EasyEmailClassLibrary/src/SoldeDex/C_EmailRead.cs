/*
 * Reads mail from a list of folders on a background worker, connecting to each folder's account by
 * IMAP or POP3 and reporting progress only through events. ReadEmailAccounts copies the folders
 * into a C_ReadEmailData, which also captures the caller's cultures, and starts the worker. DoWork
 * walks the folders in order and keeps the one being processed in _currentFolder, so that header
 * and message callbacks from C_Email can be wrapped in C_ReadEmailArg with the right folder.
 * Subscribers steer the run: OnMessageExists skips known POP3 messages, header handlers can ask
 * for a full POP3 message, and OnFolderHeads returns the IMAP UIDs to download. Errors go to
 * OnException rather than ending the run, and TestConnection is a separate static check of one
 * account's incoming server.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using DraleZo;
using LumiSoft.Net.IMAP.Client;
using LumiSoft.Net.TCP;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;
using System.Net.Sockets;
using SoldeDex.Properties;



namespace SoldeDex
{
    public class C_EmailRead
    {
        #region events
        /// <summary>
        /// For IMAP this is relayed from C_Email through email_OnHeaderData; for POP3 DoWork raises
        /// it directly. In both cases handlers run on the worker's thread-pool thread, not on the
        /// UI thread.
        /// </summary>
        public event ReadEmailDelegate  OnHeaderData;
        public event ReadEmailDelegate  OnMessageData;
        public event EventHandler       OnReadEmailsDoneIMAP;


        /// <summary>
        /// Raised only on the POP3 path, before the header is read; a handler that sets Exists to
        /// true makes the message be skipped entirely.
        /// </summary>
        public event MessageExistDelegate OnMessageExists;
        public event FolderChangedDelegate OnFolderChanged;
        /// <summary>
        /// The handler fills the list by ref with the IMAP UIDs to download for the folder; a null
        /// or empty list downloads nothing.
        /// </summary>
        public event FolderHeadsDelegate OnFolderHeads;
        /// <summary>
        /// Raised for each folder that gets through connecting without an exception, even when
        /// OnFolderHeads has no handler or threw.
        /// </summary>
        public event FolderFinishDelegate OnFolderFinish;
        public event ExceptionDelegate OnException;
        #endregion



        #region private vars
        /// <summary>
        /// Passed into every C_ReadEmailArg built for IMAP callbacks; POP3 header arguments start
        /// with false whatever this holds.
        /// </summary>
        private bool _processMessageBody;
        /// <summary>
        /// Written by DoWork before each folder's connect and read by the IMAP callbacks, which
        /// have no other way to know the folder.
        /// </summary>
        private C_Folder _currentFolder;
        private BackgroundWorker _backgroundWorkerReadMail;
        #endregion



        #region consructor


        /// <summary>
        /// The worker is created once per instance, so one C_EmailRead can run only one read at a
        /// time; see IsBusy.
        /// </summary>
        public C_EmailRead(bool processMessageBody)
        {
            this._processMessageBody = processMessageBody;
            _backgroundWorkerReadMail = new BackgroundWorker();
            _backgroundWorkerReadMail.DoWork                += new DoWorkEventHandler(_backgroundWorkerReadMail_DoWork);
            _backgroundWorkerReadMail.RunWorkerCompleted    += new RunWorkerCompletedEventHandler(_backgroundWorkerReadMail_RunWorkerCompleted);
            _backgroundWorkerReadMail.ProgressChanged       += new ProgressChangedEventHandler(_backgroundWorkerReadMail_ProgressChanged);
            _backgroundWorkerReadMail.WorkerSupportsCancellation = true;
            _backgroundWorkerReadMail.WorkerReportsProgress = true;
        }

        /// <summary>
        /// With no OnException subscriber the exception is dropped without being shown or thrown.
        /// </summary>
        public void ExceptionLog(Exception ex)
        {
            if (OnException != null) OnException(ex);
        }
        #endregion

        


        #region 
        #region utils
        public void ReadEmailAccounts(List<C_Folder> folders)
        {
            #region process parameter
            // A call made while a read is running is ignored, not queued, and the caller gets no
            // signal of this.
            if (!_backgroundWorkerReadMail.IsBusy)
            {
                // The folders are copied into a new list, so the caller may change its own list
                // while the worker walks this one.
                C_Folder[] foldersArr = new C_Folder[folders.Count];
                folders.CopyTo(foldersArr);

                List<C_Folder> foldersL = new List<C_Folder>();
                foreach (C_Folder folderT in foldersArr) foldersL.Add(folderT);

                // Building C_ReadEmailData here, on the calling thread, is what captures that
                // thread's culture and UI culture for the worker.
                C_ReadEmailData pars = new C_ReadEmailData(foldersL);
                _backgroundWorkerReadMail.RunWorkerAsync(pars); 
            }
            #endregion
        }
        #endregion




        #region backgroud worker events
        void _backgroundWorkerReadMail_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }


        void _backgroundWorkerReadMail_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        void _backgroundWorkerReadMail_DoWork(object sender, DoWorkEventArgs e)
        {
            #region init
            C_ReadEmailData d = e.Argument as C_ReadEmailData;
            if (d != null)
            {
                // Worker threads do not inherit the caller's culture, so without this the
                // Resources strings and number formats in error messages could come out in a
                // different language.
                System.Threading.Thread.CurrentThread.CurrentCulture = d.Culture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = d.CultureUI;
            }
            #endregion


            #region Load mails
            // Each run gets a fresh C_Email from C_ReadEmailData, so subscribing here does not
            // pile up duplicate handlers across runs.
            C_Email email = d.Email;
            email.OnHeaderData              += new DraleZo.C_Email.EmailMessageHandler(email_OnHeaderData);
            email.OnMessageData             += new DraleZo.C_Email.EmailMessageHandler(email_OnMessageData);
            email.OnReadEmailsDoneIMAP      += new EventHandler(email_OnReadEmailsDoneIMAP);

            // Each folder has its own try block, so a failure on one account is logged and the
            // loop moves on to the next folder.
            foreach (C_Folder folderT in d.Folders)
            {
                IMAP_Client client = null;
                LumiSoft.Net.POP3.Client.POP3_Client pop3client = null;
                try
                {
                    _currentFolder = folderT;
                    if (OnFolderChanged != null) OnFolderChanged(_currentFolder);
                    C_Account accountT = folderT.Account;

                    
                    #region connect
                    C_Email.AccountType accountType    = accountT.ServerTypeIncoming;
                    if (accountType == C_Email.AccountType.IMAP)
                    {
                        #region IMAP CONNECT
                        // Any exception thrown while connecting is caught at the folder level
                        // below and wrapped with the account's friendly name.
                        client = email.ConnectClientIMAP(account: accountT, throwErrors: true);
                        if ((client != null) && (client.IsAuthenticated))
                        {
                            // Lists messages from the folder being processed; its path is checked
                            // again before downloading.
                            int[] intervalPackage = email.GetAllMessagesIMAP(client, folderT.FullPath);
                            // Headers found here come back through email_OnHeaderData, tagged with
                            // _currentFolder.
                            email.GetHeadersIMAP(client, intervalPackage);
                        }
                        else ExceptionLog(new Exception(string.Format(Resources.IncomingAccountError, accountT.AccountNameFriendly)));
                        #endregion
                    }
                    else
                    {
                        #region POP3 CONNECT

                        #region POP3
                        // Every account whose incoming type is not IMAP is read as POP3.
                        pop3client = email.ConnectClientPOP3(account: accountT, throwErrors: true);
                        if ((pop3client != null) && (pop3client.IsAuthenticated))
                        {
                            for (int messageIndex = 0; messageIndex < pop3client.Messages.Count; messageIndex++)
                            {
                                // A try block per message means one unreadable message is logged
                                // while the remaining messages are still read.
                                try
                                {
                                    LumiSoft.Net.POP3.Client.POP3_ClientMessage message = pop3client.Messages[messageIndex];
                                    byte[] bMessage = null;
                                    string messageUid = null;
                                    // If the server cannot supply a UID, the whole message is
                                    // downloaded and an identifier is built from its bytes, so the
                                    // exists check below still has a key.
                                    try { messageUid = message.UID; }
                                    catch 
                                    { 
                                        bMessage = message.MessageToByte();
                                        // Each byte adds (byte + 1) times a multiplier that starts
                                        // at 512 and grows by 67 per byte. For example, bytes 0
                                        // and 1 give 1*512 + 2*579 = 1670, which becomes
                                        // "1670.auto.generated.uid". The same bytes always produce
                                        // the same value.
                                        long hash=0;
                                        int mul = 512;
                                        foreach(byte b in bMessage)
                                        {
                                            hash += (b+1)*mul;
                                            mul +=67;
                                        }
                                        messageUid = hash.ToString() + ".auto.generated.uid";
                                    }

                                    #region check for exists
                                    // The folder UID is always 0 for POP3. The login name is
                                    // passed raw, and the LoginName property normalizes it.
                                    C_MessageExistsArgs argsTest = new C_MessageExistsArgs(accountType, accountT.ServerIncoming, accountT.LoginName, 0, messageUid);
                                    if (OnMessageExists != null) OnMessageExists(argsTest);
                                    // A known message is skipped before any header bytes are read.
                                    if (argsTest.Exists) continue;
                                    #endregion
                                    // When the UID fallback has already downloaded the whole
                                    // message, those full bytes are reused, so this header event
                                    // then carries the complete message.
                                    if (bMessage == null) bMessage = message.HeaderToByte();
                                    // POP3 headers get DateTime.MinValue as their date.
                                    DraleZo.C_Email.EmailMessageEventArgs args = new DraleZo.C_Email.EmailMessageEventArgs(DraleZo.C_Email.AccountType.POP3, DraleZo.C_Email.DataType.Header, messageUid, message.SequenceNumber, bMessage, System.DateTime.MinValue);
                                    // ProcessMessageBody starts as false, so a full download
                                    // happens only if the header handler sets it or marks the
                                    // message as returned.
                                    C_ReadEmailArg arg = new C_ReadEmailArg(folderT, args, false);
                                    args.Flags = new string[] { };
                                    if (OnHeaderData != null) OnHeaderData(arg);

                                    #region need more data
                                    // Both flags are read back from the same argument object the
                                    // header handlers received.
                                    if ((arg.ProcessMessageBody) || (arg.IsReturnBackMessage))
                                    {
                                        bMessage = message.MessageToByte();
                                        args = new DraleZo.C_Email.EmailMessageEventArgs(DraleZo.C_Email.AccountType.POP3, DraleZo.C_Email.DataType.Message, messageUid, message.SequenceNumber, bMessage, System.DateTime.MinValue);
                                        // The handler's ProcessMessageBody choice is carried into
                                        // the message event; IsReturnBackMessage and
                                        // ReturnBackEmail are not carried over.
                                        arg = new C_ReadEmailArg(folderT, args, arg.ProcessMessageBody);
                                        args.Flags = new string[] { };
                                        if (OnMessageData != null) OnMessageData(arg);
                                    }
                                    #endregion
                                }
                                catch (Exception excMessage) { ExceptionLog(excMessage); }
                            }
                            // The POP3 path raises the done event itself, once per folder, with
                            // the worker's sender and arguments.
                            pop3client.Disconnect();
                            if (OnReadEmailsDoneIMAP != null) OnReadEmailsDoneIMAP(sender, e);
                        }
                        else ExceptionLog(new Exception(string.Format(Resources.IncomingAccountError, accountT.AccountNameFriendly)));
                        #endregion
                        #endregion
                    }
                    #endregion

                    #region get messages
                    // Stays null unless an OnFolderHeads handler assigns a list, and it is passed
                    // on to OnFolderFinish either way.
                    List<string> downloadMessagesUid = null;
                    // Errors from the OnFolderHeads handler or the download are swallowed without
                    // reaching OnException, so OnFolderFinish still runs.
                    try
                    {
                        if (OnFolderHeads != null)
                        {
                            // OnFolderHeads is also raised for POP3 folders, but only IMAP folders
                            // act on the returned UIDs.
                            OnFolderHeads(_currentFolder, ref downloadMessagesUid);
                            if (accountT.ServerTypeIncoming == C_Email.AccountType.IMAP)                                
                            {
                                #region IMAP
                                // Downloading needs a non-empty list and a client that is still
                                // authenticated.
                                if (
                                        (downloadMessagesUid != null) &&
                                        (downloadMessagesUid.Count > 0) &&
                                        (client != null) && (client.IsAuthenticated)
                                    )
                                {
                                    #region IMAP
                                    // Folder names are compared case-insensitively, and the folder
                                    // is reselected only when it differs from the one already
                                    // selected.
                                    if (client.SelectedFolder.Name.ToLower() != _currentFolder.FullPath.ToLower())
                                    {
                                        client.SelectFolder(_currentFolder.FullPath);
                                    }

                                    string mAll = null;
                                    // The list becomes a comma-separated UID set. For example, "5"
                                    // and "9" give "5,9," and then "5,9" after the trailing comma
                                    // is trimmed. The string starts as null, which C#
                                    // concatenation treats as empty, and the Count check above
                                    // makes sure it is set.
                                    foreach (string mT in downloadMessagesUid) mAll += (mT + ",");
                                    mAll = mAll.TrimEnd(',');
                                    // Downloaded messages come back through email_OnMessageData.
                                    email.GetMessagesIMAP(client, mAll, true);
                                    #endregion
                                }
                                #endregion
                            }
                        }
                    }
                    catch { }

                    // The handler gets the same list by ref, so it can see which UIDs were asked
                    // for.
                    if (OnFolderFinish != null) OnFolderFinish(_currentFolder, ref downloadMessagesUid);
                    #endregion
                    

                    #region disconnect
                    try 
                    { 
                        // This is an early, best-effort disconnect; the finally block below
                        // disposes the client in any case.
                        if (client != null) client.Disconnect();
                    } 
                    catch { }
                    #endregion
                }
                catch (Exception exc) 
                {
                    // If building the wrapped message fails, for example when the format string
                    // cannot be applied, the original exception is logged instead.
                    Exception exc2 = exc;
                    try
                    {
                        exc2 = new Exception(string.Format(Resources.IncomingEmailException + " ", folderT.Account.AccountNameFriendly), exc);
                    }
                    catch { }
                    ExceptionLog(exc2); 
                }
                finally
                {
                    // Cleanup runs on every path, and each client is disposed in its own try block
                    // so a failure on one cannot keep the other from being disposed.
                    try
                    {
                        if (client != null)
                        {
                            if (client.IsConnected) client.Disconnect();
                            client.Dispose();
                        }
                    }
                    catch { }
                    try
                    {
                        if (pop3client != null)
                        {
                            if (pop3client.IsConnected) pop3client.Disconnect();
                            pop3client.Dispose();
                        }
                    }
                    catch { }
                }
            }
            #endregion
        }

        /// <summary>
        /// Relays C_Email's completion event unchanged to this class's subscribers.
        /// </summary>
        void email_OnReadEmailsDoneIMAP(object sender, EventArgs e)
        {
            if (OnReadEmailsDoneIMAP != null) OnReadEmailsDoneIMAP(sender, e);
        }

        /// <summary>
        /// Uses the instance default _processMessageBody, not the per-message choice made in the
        /// POP3 path.
        /// </summary>
        void email_OnMessageData(C_Email.EmailMessageEventArgs args)
        {
            if (OnMessageData != null)
            {
                C_ReadEmailArg arg = new C_ReadEmailArg(_currentFolder, args, _processMessageBody);
                OnMessageData(arg);
            }
        }

        void email_OnHeaderData(C_Email.EmailMessageEventArgs args)
        {
            if (OnHeaderData != null)
            {
                C_ReadEmailArg arg = new C_ReadEmailArg(_currentFolder, args, _processMessageBody);
                OnHeaderData(arg);
            }
        }

        #endregion

        #region properties
        /// <summary>
        /// True while DoWork is running; because no RunWorkerCompleted logic is shown, callers poll
        /// this to know when a read has ended.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _backgroundWorkerReadMail.IsBusy; 
            }
        }
        #endregion
        #endregion



        #region static
        /// <summary>
        /// Success, NoPassword and Failed are aliases that share the values of ConnectionOk,
        /// NotAuthenticated and ConnectioError, so a switch over the primary names also handles
        /// them. TestConnection does not return Invalidfolder.
        /// </summary>
        public enum TConnectionStatus {ConnectionOk,NotAuthenticated,NotConnected,ConnectioError,Invalidfolder,Success=ConnectionOk,NoPassword=NotAuthenticated,Failed=ConnectioError};
        /// <summary>
        /// Connects once, classifies the result and disconnects. An authenticated client gives
        /// ConnectionOk, connected but not authenticated gives NotAuthenticated, a null or
        /// unconnected client gives NotConnected, and an exception gives ConnectioError.
        /// </summary>
        public static TConnectionStatus TestConnection(C_Account account, bool showMessage = true)
        {
            TConnectionStatus ret = TConnectionStatus.NotConnected;
            Exception exc = null;
            C_Email email = new C_Email();
            DraleZo.C_Email.AccountType accountType = account.ServerTypeIncoming;
            if (accountType == C_Email.AccountType.IMAP)
            {
                #region imap
                IMAP_Client client = null;
                try
                {
                    // With throwErrors off, a failed connect is expected to come back as a null or
                    // unauthenticated client, which the branches below classify.
                    client = email.ConnectClientIMAP(account: account, throwErrors: false);
                    if ((client != null) && (client.IsAuthenticated))
                    {
                        client.Disconnect();
                        ret = TConnectionStatus.ConnectionOk;
                    }
                    else
                    {
                        // A client that is still connected but not authenticated means the server
                        // was reached but login failed.
                        if (client != null)
                        {
                            if (client.IsConnected) 
                            { 
                                client.Disconnect(); 
                                ret = TConnectionStatus.NotAuthenticated;
                            }
                            else
                            {
                                ret = TConnectionStatus.NotConnected;
                            }
                        }
                        else
                        {
                            ret = TConnectionStatus.NotConnected;
                        }
                    }                    
                }
                catch(Exception _exc) 
                { 
                    ret = TConnectionStatus.ConnectioError;
                    exc = _exc;
                }
                finally
                {
                    try
                    {
                        if (client != null)
                        {
                            if (client.IsConnected) client.Disconnect();
                            client.Dispose();
                        }
                    }
                    catch { }
                }
                #endregion
            }
            else
            {
                #region pop3
                LumiSoft.Net.POP3.Client.POP3_Client client = null;
                try
                {
                    client = email.ConnectClientPOP3(account: account, throwErrors: false);
                    if ((client != null) && (client.IsAuthenticated))
                    {
                        client.Disconnect();
                        ret = TConnectionStatus.ConnectionOk;
                    }
                    else
                    {
                        if (client != null)
                        {
                            if (client.IsConnected)
                            {
                                client.Disconnect();
                                ret = TConnectionStatus.NotAuthenticated;
                            }
                            else
                            {
                                ret = TConnectionStatus.NotConnected;
                            }
                        }
                        else
                        {
                            ret = TConnectionStatus.NotConnected;
                        }
                    }
                }
                catch(Exception _exc) 
                { 
                    ret = TConnectionStatus.ConnectioError;
                    exc = _exc;
                }
                finally
                {
                    try
                    {
                        if (client != null)
                        {
                            if (client.IsConnected) client.Disconnect();
                            client.Dispose();
                        }
                    }
                    catch { }
                }
                #endregion
            }

            #region msg
            // Showing the message is optional, and a failure while showing it does not change the
            // returned status.
            try
            {
                if (showMessage)
                {
                    switch (ret)
                    {
                        case TConnectionStatus.ConnectionOk:        MessageBox.Show(Resources.ConnectionOk); break;
                        case TConnectionStatus.NotAuthenticated:    MessageBox.Show(Resources.ConnectionNotAuthenticated); break;
                        case TConnectionStatus.NotConnected:        MessageBox.Show(Resources.ConnectionNotConnected); break;
                        // Only the error status shows the exception itself, since it is the only
                        // status that records one.
                        case TConnectionStatus.ConnectioError:      C_Exception.ShowException(exc); break;
                    }
                }
            }
            catch { }
            #endregion

            return ret;
        }
        #endregion


        #region delegates
        public delegate void ReadEmailDelegate(C_EmailRead.C_ReadEmailArg arg);
        public delegate void ExceptionDelegate(Exception ex);

        public delegate void MessageExistDelegate(C_MessageExistsArgs args);
        public delegate void FolderChangedDelegate(C_Folder folder);
        /// <summary>
        /// The list is passed by ref so that the handler can replace the null it receives with a
        /// new list.
        /// </summary>
        public delegate void FolderHeadsDelegate(C_Folder folder, ref List<string> downloadMessagesUid);
        public delegate void FolderFinishDelegate(C_Folder folder, ref List<string> downloadMessagesUid);
        #endregion


        #region C_ReadEmailData
        /// <summary>
        /// Carries the worker's input: the copied folders, a new C_Email and the cultures of the
        /// thread that created it.
        /// </summary>
        public class C_ReadEmailData
        {
            private List<C_Folder> _folders=null;
            private C_Email _email = new C_Email();
            /// <summary>
            /// These field initializers run in the constructor, so they capture the culture of
            /// whichever thread builds the object.
            /// </summary>
            private CultureInfo _culture = Thread.CurrentThread.CurrentCulture;
            private CultureInfo _cultureUI = Thread.CurrentThread.CurrentUICulture;

            public C_ReadEmailData(List<C_Folder> folders) 
            {
                _folders = folders;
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

            public List<C_Folder> Folders
            {
                get 
                {
                    return _folders;
                }
            }


            public C_Email Email
            {
                get 
                {
                    return _email;
                }
            }
        }
        #endregion


        #region C_MessageExistsArgs
        /// <summary>
        /// Lets a subscriber look a message up by account type, server, login and UID, and answer
        /// by setting Exists.
        /// </summary>
        public class C_MessageExistsArgs
        {
            private C_Email.AccountType _accountType;
            private string  _server;
            private string _loginName;
            private long _folderUid;
            private string  _messageUid;

            private Guid  _downGuid = Guid.Empty;
            /// <summary>
            /// Defaults to false, so when no handler answers, every message is treated as new.
            /// </summary>
            private bool _exists;

            public C_MessageExistsArgs(C_Email.AccountType accountType, string server, string loginName, long folderUid, string messageUid) 
            {
                this._accountType = accountType;
                this._server = server;
                this._loginName = loginName;
                this._folderUid = folderUid;
                this._messageUid = messageUid;
            }


            public C_Email.AccountType AccountType
            {
                get { return _accountType; }
            }
            public string Server
            {
                get { return _server; }
            }
            public string LoginName
            {
                get { return GetLoginName(_loginName); }
            }
            public long FolderUid
            {
                get { return _folderUid; }
            }
            public string MessageUid
            {
                get { return _messageUid; }
            }

            public Guid DownGuid
            {
                get { return _downGuid; }
                set { _downGuid = value; }
            }

            public bool Exists
            {
                get { return _exists; }
                set { _exists = value; }
            }

            /// <summary>
            /// Lowercases the text and keeps only the part before the first '@'. For example,
            /// "Admin" becomes "admin", and "Name@Server" becomes "name". Null is returned
            /// unchanged.
            /// </summary>
            public static string GetLoginName(string fullName)
            {
                #region loginName
                if (fullName != null)
                {
                    fullName = fullName.ToLower();
                    int index = fullName.IndexOf('@');
                    if (index >= 0)
                    {
                        fullName = fullName.Substring(0, index);
                    }
                }
                return fullName;
                #endregion
            }


        }//C_MessageExistsArgs
        #endregion

        #region C_ReadEmailArg
        /// <summary>
        /// Passed to header and message handlers; its settable flags are how a handler answers back
        /// to DoWork.
        /// </summary>
        public class C_ReadEmailArg
        {
            private C_Email.EmailMessageEventArgs _args;
            private C_Folder _folder;

            private bool _deleteEnabled;
            private bool _processMessageBody;
            /// <summary>
            /// Set by a header handler; on the POP3 path it forces the full message to be
            /// downloaded, like ProcessMessageBody.
            /// </summary>
            private bool _isReturnBackMessage;
            private string _returnBackEmail;


            public C_ReadEmailArg(C_Folder folder, C_Email.EmailMessageEventArgs args, bool processMessageBody)
            {
                try
                {
                    _processMessageBody = processMessageBody;
                    _folder = folder;
                    _args = args;
                }
                catch { }
            }

            public bool IsReturnBackMessage
            {
                get { return _isReturnBackMessage; }
                set { _isReturnBackMessage = value; }
            }
            public string ReturnBackEmail
            {
                get { return _returnBackEmail; }
                set { _returnBackEmail = value; }
            }
            public C_Email.EmailMessageEventArgs Args
            {
                get { return _args; }
                set { _args = value; }
            }
            public C_Folder Folder
            {
                get { return _folder; }
                set { _folder = value; }
            }

            public bool DeleteEnabled
            {
                get { return _deleteEnabled; }
                set { _deleteEnabled = value; }
            }
            public bool ProcessMessageBody
            {
                get { return _processMessageBody; }
                set { _processMessageBody = value; }
            }
        }//c_ReadEmailArg
        #endregion


    }
}
