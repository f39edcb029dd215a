/*
 * Keeps one account's folders, keyed by an integer, and brings them and the client database in
 * line with the mail server. For IMAP, GetFoldersIMAP rebuilds the list from the server's folder
 * listing. GetFoldersInfo then asks each folder for its status and, when counts or UidNext have
 * moved, fetches message numbers and headers through a C_Email object. That object's events feed
 * DoMessageData, which sorts each header into buckets on the shared currentFolder.
 * SynchronizeFolderIMAP afterwards downloads the new messages and, outside quick mode, drops local
 * ones the server no longer lists. For POP3, GetFoldersInfoPOP3 reads only the inbox and makes up
 * a uid from the message bytes when the server gives none.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using LumiSoft.Net.IMAP;
using LumiSoft.Net.IMAP.Client;
using LumiSoft.Net.Mail;
using LumiSoft.Net.POP3.Client;
using LumiSoft.Net.MIME;

namespace DraleZo
{
    /// <summary>
    /// Collection of main mail client folders (accounts).
    /// </summary>
    public class C_Folders : SortedList<int, C_Folder>
    {

        /// <summary>
        /// SERVER folders are the only ones GetFolderInfoIMAP and GetFoldersInfoPOP3 act on;
        /// CreateFolderPOP3 marks the folders it creates as LOCAL_USER.
        /// </summary>
        public enum FolderType
        { SERVER, LOCAL_ALL, LOCAL_DRAFT, LOCAL_SENT, LOCAL_TRASH, LOCAL_SPAM, LOCAL_USER };

        /// <summary>
        /// Single C_Email whose three events are wired in the constructor, so every header or
        /// message fetched through it is reported back into this instance.
        /// </summary>
        private C_Email email = new C_Email();
        /// <summary>
        /// Client database access used here to read folders, stored flags and message info, and to
        /// save the folder list.
        /// </summary>
        private C_Messages messages = new C_Messages();
        private bool _messagesUpdated = false;
        private bool _flagsUpdated = false;
        private C_Account _account = null;
        /// <summary>
        /// Folder being processed, set by GetFolderInfoIMAP, SynchronizeFolderIMAP and
        /// GetFoldersInfoPOP3; the event handlers DoMessageData and email_OnReadEmailsDoneIMAP read
        /// it, so it must be set before C_Email raises any event.
        /// </summary>
        private C_Folder currentFolder = null;
        private string _sqlInsertMessage = null;
        private DataSet _dsAccountFilter;
        /// <summary>
        /// Kept for callers; UserAbortCheck and the progress reports use the account's
        /// BackgroundWorker, not this field.
        /// </summary>
        private BackgroundWorker _backgroundWorker = null;
        /// <summary>
        /// Errors from steps that carry on after a failure are appended here instead of being
        /// thrown.
        /// </summary>
        private List<Exception> _exceptions = new List<Exception>(); // List of exceptions (for debugging)

        /// <summary>
        /// In QuickSynchro an IMAP folder whose attributes contain \Inbox gets headers for at most
        /// this many newest messages; POP3 caps new downloads at this count in quick or notify
        /// mode.
        /// </summary>
        private int _quickLimitInbox = 50;
        /// <summary>
        /// Cap on the newest message numbers whose headers are read in QuickSynchro for IMAP
        /// folders that are not the inbox.
        /// </summary>
        private int _quickLimit = 25;

        /// <summary>
        /// Set during GetFoldersIMAP when a folder's server UID equals the FolderId of a folder
        /// already added; every folder then gets AutoGenerUid, and GetFolderInfoIMAP refreshes
        /// FolderId from the server status on each pass.
        /// </summary>
        private bool _noFolderUid = false;// value is true, if there is not available folder UID messages on server

        //-----------------------------------------------------------------------------
        // Initialization
        //-----------------------------------------------------------------------------

        /// <summary>
        /// Folders (SortedList) constructor
        /// </summary>
        /// <param name="account">Account object to be initialized</param>
        public C_Folders(C_Account account)
        {

            // The header and full-message events both go to DoMessageData, which tells them apart
            // by args.DataType.
            email.OnMessageData += new C_Email.EmailMessageHandler(email_OnMessageData);
            email.OnHeaderData += new C_Email.EmailMessageHandler(email_OnHeaderData);
            email.OnReadEmailsDoneIMAP += new EventHandler(email_OnReadEmailsDoneIMAP);
            _account = account;
        }

        //-----------------------------------------------------------------------------
        // Properties
        //-----------------------------------------------------------------------------


        /// <summary>
        /// Account object of messages in folders collection
        /// </summary>
        public C_Account Account
        { get { return _account; } set { _account = value; } }

        /// <summary>
        /// BackgroundWorker object (or null), where background operations are executed
        /// </summary>
        public BackgroundWorker BackgroundWorker
        {
            get { return _backgroundWorker; }
            set { _backgroundWorker = value; }
        }


        /// <summary>
        /// List of exceptions (for debugging)
        /// </summary>
        public List<Exception> Exceptions
        {
            get { return _exceptions; }
            set { _exceptions = value; }
        }



        /// <summary>
        /// Returns true, if Get Folders Info methods updated messages of folders
        /// </summary>
        public bool MessagesUpdated
        { get { return _messagesUpdated; } set { _messagesUpdated = value; } }

        /// <summary>
        /// Returns true, if Get Folders Info methods updated flags of folders
        /// </summary>
        public bool FlagsUpdated
        { get { return _flagsUpdated; } set { _flagsUpdated = value; } }

        /// <summary>
        /// DataSet with account filter conditions or null
        /// </summary>
        public DataSet DsAccountFilter
        {
            get { return _dsAccountFilter; }
            set { _dsAccountFilter = value; }
        }

        /// <summary>
        /// Get folders collection from the account server o local file (in POP3)
        /// </summary>
        public void GetFolders()
        {
            // Any incoming server type other than POP3 is handled as IMAP.
            C_Email.AccountType accountType = _account.ServerTypeIncoming;
            if (accountType == C_Email.AccountType.POP3) GetFoldersPOP3();
            else GetFoldersIMAP();
        }

        public void ReloadFoldersTreeView()
        {
        }

        /// <summary>
        /// Returns folders collection of the account server
        /// </summary>
        public void GetFoldersPOP3()
        {
            // Leaves the collection empty; the callers in this class rebuild or save whatever they
            // add after it.
            this.Clear();
        }

        /// <summary>
        /// Placeholder for deleting a local POP3 folder
        /// </summary>
        /// <param name="folder">Folder to be deleted</param>
        /// <param name="onlyEmpty">Delete only messages in folder but not the folder</param>
        /// <returns>Always returns null</returns>
        public Exception DeleteFolderPOP3(C_Folder folder, bool onlyEmpty)
        {
            Exception err = null;
            return err;
        }
        /// <summary>
        /// Create local POP3 folder and save it into data base
        /// </summary>
        /// <param name="FolderName">New folder name</param>
        /// <param name="account">Account to be added new folder</param>
        /// <param name="parentFolder">Folder parent of folder to be created</param>
        public void CreateFolderPOP3(C_Account account, string FolderName, C_Folder parentFolder)
        {
            // The collection is empty after this call, so the parent search over Values below has
            // nothing to match and the parentFolder object passed in is used as given.
            this.GetFoldersPOP3(); // get all local folders of account
            // Folders stored in the client database for the account; the new id is derived from
            // these rows, not from the in-memory list.
            DataTable tblFolders = messages.GetFolders(account, null);
            C_Messages.SetTableFolders(tblFolders);
            // The new id is one more than the highest FolderId that parses as an int, with null or
            // non-numeric rows skipped; ids 0, 3 and 7 give 8, and no usable rows give 0.
            int maxFolderId = -1;
            // If the database returns no table, no folder is created and nothing is saved.
            if (tblFolders != null)
            {
                foreach (DataRow row in tblFolders.Rows)
                {
                    int folderId = -1;
                    if (row["FolderId"] != System.DBNull.Value
                        && int.TryParse(row["FolderId"].ToString(), out folderId) == true
                        && maxFolderId < folderId)
                    {
                        maxFolderId = folderId;
                    }
                }

                string theFolderName = "";
                if (parentFolder != null)
                {
                    foreach (C_Folder fff in this.Values)
                    {
                        if (fff.FolderId == parentFolder.FolderId) { parentFolder = fff; break; }
                    }
                    // The child's path is the parent path, then the parent's delimiter, then the
                    // name; "Work" with '/' and "Reports" gives "Work/Reports".
                    theFolderName = parentFolder.FullPath + parentFolder.Delimiter + FolderName;

                    // The parent's IMAP-style attribute string is switched to \HasChildren so it
                    // shows up as having a subfolder.
                    parentFolder.AttributesStr = parentFolder.AttributesStr.Replace(@"\HasNoChildren", @"\HasChildren");

                }
                else
                    theFolderName = FolderName;

                maxFolderId ++;

                // When there is no parent the folder is created at the top level with '/' as delimiter.
                C_Folder newFolder = new C_Folder(account, parentFolder, maxFolderId, maxFolderId, theFolderName, theFolderName, parentFolder != null ? parentFolder.Delimiter : '/', new string[] { "\\HasNoChildren" });

                newFolder.FolderType = C_Folders.FolderType.LOCAL_USER;

                // SortedList.Add throws on an existing key, which cannot happen here because the
                // list was cleared above.
                this.Add(maxFolderId, newFolder);
                messages.SaveFolders(this);
            }
        }


        /// <summary>
        /// Create server account IMAP folder and save it into data base
        /// </summary>
        /// <param name="account">Account to be added new folder</param>
        /// <param name="fullPath">Full path of folder to be created</param>
        public void CreateFolderIMAP(C_Account account, string fullPath)
        {
            // The same pattern runs for create, delete and rename: change the server, set
            // FirstTime, rebuild account.Folders from the server, then save that collection, which
            // need not be this instance.
            email.CreateFolderIMAP(account, fullPath);
            account.FirstTime = true;

            // reload server all folders collection
            account.Folders.GetFoldersIMAP();

            // refresh the collection in data ables and save to clients data base
            messages.SaveFolders(account.Folders);

        }

        /// <summary>
        /// Delete server account IMAP folder and save the reloaded folders into data base
        /// </summary>
        /// <param name="fullPath">Full path of IMAP folder to be deleted</param>
        public void DeleteFolderIMAP(C_Account account, string fullPath)
        {
            // The server folder goes first; the rebuild that follows no longer lists it, so the
            // saved folder set drops it.
            email.DeleteFolderIMAP(account, fullPath);
            account.FirstTime = true;

            // reload server all folders collection
            account.Folders.GetFoldersIMAP();

            // collchronize messages with server folders
            messages.SaveFolders(account.Folders);

        }

        /// <summary>
        /// Rename server account IMAP folder and save the reloaded folders into data base
        /// </summary>
        /// <param name="fullPath">Full path of the folder before rename action</param>
        /// <param name="newFullPath">Full path of the folder after rename action</param>
        public void RenameFolderIMAP(C_Account account, string fullPath, string newFullPath)
        {

            // After the rename the rebuilt list carries the new path, and that is what SaveFolders
            // stores.
            email.RenameFolderIMAP(account, fullPath, newFullPath);
            account.FirstTime = true;

            // reload server all folders collection
            account.Folders.GetFoldersIMAP();

            // refresh the collection in data ables and save to clients data base
            messages.SaveFolders(account.Folders);

        }

        public void RenameFolderPOP3(C_Account account, string fullPath, string newFullPath)
        {
            // The rename happens in the database first; the fresh C_Folders is empty after
            // GetFoldersPOP3, and that empty collection is what gets saved.
            messages.RenameFolder(account, fullPath, newFullPath);
            account.FirstTime = true;
            C_Folders renamedFolders = new C_Folders(account);
            renamedFolders.GetFoldersPOP3();

            // refresh the collection in data ables and save to clients data base
            messages.SaveFolders(renamedFolders);

        }


        /// <summary>
        /// Returns folders collection of the account server
        /// </summary>
        public void GetFoldersIMAP()
        {
            // Reset on every rebuild so a duplicate-UID finding from an earlier listing does not
            // carry over.
            this._noFolderUid = false;

            try
            {
                // A connection failure leaves the collection untouched and passes to the caller
                // unchanged.
                _account.Connect();
            }
            catch (Exception)
            {
                throw;
            }

            if (_account != null)
            {
                if (_account.ImapClient != null)
                {
                    if (_account.ImapClient.IsAuthenticated)
                    {
                        if (_account != null)
                        {


                            // Snapshot of the current folders, taken before any clearing, so the
                            // server counters of a folder with the same FolderId can be copied
                            // onto its rebuilt twin below.
                            SortedList<int, C_Folder> xFolders = new SortedList<int, C_Folder>(this);

                            // The list is only refetched while a notify or synchro request is
                            // pending; otherwise the existing folders are kept and only the
                            // counter carry-over loop runs.
                            if (_account.IsNotifyRequest || _account.IsSynchroRequest)
                            {

                                IMAP_Client imapClient = null;
                                try
                                {
                                    imapClient = _account.ImapClient;

                                    if (imapClient.IsAuthenticated)
                                    {
                                        IMAP_r_u_List[] folders = null;
                                        IMAP_r_u_List[] xfolders = null;
                                        try
                                        {
                                            folders = imapClient.GetFolders(null);

                                            // Retries while the listing is empty: the counter runs
                                            // 5 down to -1, so at most six reconnect attempts,
                                            // each followed by a 500 ms pause if still empty.
                                            // Errors inside an attempt are ignored and the loop
                                            // ends as soon as folders come back.
                                            int reconectNeed = 5;
                                            while (folders == null || folders.Length <= 0)
                                            {
                                                try
                                                {
                                                    imapClient = Reconect();
                                                    if (imapClient.IsAuthenticated)
                                                        folders = imapClient.GetFolders(null);
                                                    if (folders == null || folders.Length == 0)
                                                        System.Threading.Thread.Sleep(500);
                                                }
                                                catch { }
                                                reconectNeed--;
                                                if (reconectNeed < 0) break;
                                            }
                                        }
                                        catch
                                        {
                                            // If the first listing throws, the client reconnects
                                            // once and retries; a second failure is stored in the
                                            // account's Exeptions list (and as account.Exception
                                            // if none is set) and rethrown.
                                            try
                                            {
                                                imapClient = Reconect();
                                                if (imapClient.IsAuthenticated)
                                                    folders = imapClient.GetFolders(null);
                                            }
                                            catch (Exception err)
                                            {
                                                _account.Exeptions.Add(err);
                                                if (_account.Exception == null) _account.Exception = err;
                                                throw;
                                            }
                                        }
                                        // The old folders are cleared only once a non-empty
                                        // listing is in hand, so a failed listing keeps them and
                                        // throws the ConnectionError resource message.
                                        if (folders != null && folders.Length > 0)
                                            this.Clear();
                                        else
                                            throw new Exception(SoldeDex.Properties.Resources.ConnectionError);

                                        UserAbortCheck(_account);

                                        try
                                        {
                                            // The extended listing is optional; if it fails,
                                            // folders are built from the plain listing alone.
                                            xfolders = imapClient.GetXFolders(null);
                                        }
                                        catch { }

                                        UserAbortCheck(_account);
                                        // Keys run 0, 1, 2 in server order and stay so, even after
                                        // FolderId is replaced by the server UID below.
                                        int folderId = 0;
                                        C_Folder parentFolder = null;

                                        // An extended entry is used only when both listings have
                                        // the same length, pairing entries by position.
                                        IMAP_r_u_List xfolder = null;

                                        for (int i = 0; i < folders.Length; i++)
                                        {
                                            IMAP_r_u_List folder = folders[i];
                                            if (xfolders != null && folders.Length == xfolders.Length)
                                                xfolder = xfolders[i];

                                            C_Folder newFolder = null;

                                            if (xfolder == null)
                                                newFolder = new C_Folder(Account, parentFolder, folderId, folderId,
                                                                         folder.FolderName, null, folder.HierarchyDelimiter,
                                                                         folder.FolderAttributes);
                                            else
                                                newFolder = new C_Folder(Account, parentFolder, folderId, folderId,
                                                                         folder.FolderName, xfolder.FolderName,
                                                                         folder.HierarchyDelimiter, xfolder.FolderAttributes);

                                            // The delimiter is swapped for a backslash so
                                            // Path.GetDirectoryName can split off the parent;
                                            // "Work/Reports" with '/' gives "Work\Reports" and
                                            // parent "Work", while a top-level "INBOX" gives an
                                            // empty parent.
                                            string names = newFolder.FullPath.Replace(folder.HierarchyDelimiter, '\\');

                                            UserAbortCheck(_account);


                                            bool setEmptyUid = true;
                                            C_AccountSynchroManager.TSychroMode synchroMode = _account.AccountSynchroManager.SynchroMode;

                                            try
                                            {
                                                // get server folder uid and assign to folder id

                                                if (setEmptyUid)
                                                {
                                                    // The first status entry's FolderUid becomes the
                                                    // FolderId. If a folder already added carries that
                                                    // id, UIDs can't tell folders apart and _noFolderUid
                                                    // is raised; two folders both reporting the same UID
                                                    // would trigger it on the second.
                                                    IMAP_r_u_Status[] serverStatus = imapClient.FolderStatus(newFolder.FullPath);
                                                    long gettingUid = serverStatus[0].FolderUid;
                                                    try
                                                    {
                                                        foreach (C_Folder workFolder in this.Values)
                                                        {
                                                            if (workFolder.FolderId == gettingUid)
                                                            {
                                                                _noFolderUid = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    catch { }
                                                    newFolder.FolderId = gettingUid;
                                                }
                                            }
                                            catch (Exception err)
                                            {
                                                // When status fails, for example on an empty result,
                                                // the folder keeps its position index plus 1000, so
                                                // the third folder gets 1002; the error is logged
                                                // and the rebuild goes on.
                                                newFolder.FolderId += 1000;
                                                _exceptions.Add(err);
                                            }

                                            string parentName = Path.GetDirectoryName(names);
                                            parentName = parentName.Replace('\\', '/');
                                            if (!string.IsNullOrEmpty(parentName))
                                            {
                                                parentFolder = null;
                                                // The parent is looked up case-insensitively among
                                                // folders already added, so a parent is found only
                                                // if the server listed it before its children. While
                                                // scanning, each folder visited gets AutoGenerUid
                                                // once the flag is set.
                                                foreach (C_Folder folderString in Values)
                                                {
                                                    if (_noFolderUid)
                                                        folderString.AutoGenerUid = true;
                                                    if (folderString.FullPath.ToLower() == parentName.ToLower())
                                                    {
                                                        parentFolder = folderString;
                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                                parentFolder = null;
                                            newFolder.ParentFolder = parentFolder;


                                            try
                                            {
                                                // A failed Add is logged and that folder is left
                                                // out; folderId still advances, so later keys keep
                                                // their positions.
                                                this.Add(folderId, newFolder);
                                            }
                                            catch (Exception err)
                                            {
                                                _exceptions.Add(err);
                                            }
                                            folderId++;
                                        }
                                    }
                                }
                                catch
                                {
                                    throw;
                                }
                            }

                            // Each rebuilt folder takes the final _noFolderUid as AutoGenerUid and
                            // copies unseen count, message count and UidNext from the snapshot
                            // folder with the same FolderId. GetFolderInfoIMAP then sees a change
                            // only where the server really differs; unmatched folders keep their
                            // constructor values.
                            foreach (C_Folder folderNew in Values)
                            {
                                folderNew.AutoGenerUid = _noFolderUid;
                                foreach (C_Folder folderOld in xFolders.Values)
                                {

                                    if (folderNew.FolderId == folderOld.FolderId)
                                    {
                                        folderNew.UnseenCountServer = folderOld.UnseenCountServer;
                                        folderNew.MessagesCountServer = folderOld.MessagesCountServer;
                                        folderNew.UidNextServer = folderOld.UidNextServer;
                                        break;
                                    }
                                }
                            }
                            xFolders.Clear();
                            xFolders = null;
                        }






                    }
                }

            }


        }

        /// <summary>
        /// Drops and reopens the account connection, letting pending window messages run in
        /// between, and returns whatever client the account now holds.
        /// </summary>
        private IMAP_Client Reconect()
        {
            _account.Disconnect();
            Application.DoEvents();
            _account.Connect();
            IMAP_Client imapClient = _account.ImapClient;
            Application.DoEvents();
            return imapClient;
        }

        /// <summary>
        /// Cancellation surfaces as a plain Exception with text "User abort", so callers see it as
        /// an ordinary failure; account.BackgroundWorker must not be null.
        /// </summary>
        private void UserAbortCheck(C_Account account)
        {
            if (account.BackgroundWorker.CancellationPending)
            {
                throw new Exception("User abort");
            }
        }

        /// <summary>
        /// Update folders info -> UnseenCount and MessageCount
        /// </summary>
        public void GetFoldersInfo()
        {
            // Updated flags
            _messagesUpdated = false;
            // Both flags are cleared before every info pass.
            _flagsUpdated = false;

            C_Email.AccountType accountType = _account.ServerTypeIncoming;
            if (accountType == C_Email.AccountType.POP3) GetFoldersInfoPOP3();
            else GetFoldersInfoIMAP();
        }

        /// <summary>
        /// Update IMAP folders info -> account unseen messages count are updated
        /// </summary>
        public void GetFoldersInfoIMAP()
        {
            // Nothing happens for a missing account or one with receiving disabled.
            if (_account != null && _account.EnableReceiving)
            {
                try
                {
                    try
                    {

                        // Every poll starts from a fresh connection; a failing disconnect is
                        // ignored.
                        this._account.Disconnect();
                    }
                    catch { }
                    Application.DoEvents();
                    _account.Connect();

                    if (_account.IsNotifyRequest || _account.IsSynchroRequest)
                    {
                        // IsLive stays false unless a connected client exists;
                        // SynchronizeFolderIMAP only deletes local messages while IsLive is true.
                        _account.IsLive = false;
                        IMAP_Client imapClient = _account.ImapClient;
                        if (imapClient != null)
                        {
                            // Update StatusRead is true, if account was authenticated and folder cache is fresh
                            _account.IsLive = imapClient.IsConnected;
                        }

                        try
                        {
                            // Cleared here and refilled only when the folder named inbox is
                            // processed.
                            _account.ServerUnseenCount = 0; // clears the Tree Folders view last value
                            // request for all the server folders info
                            foreach (C_Folder folder in this.Values)
                            {
                                // Folders are updated one after another on the same client; the
                                // first exception stops the rest and is logged and rethrown.
                                GetFolderInfoIMAP(imapClient, folder);
                            }
                        }
                        catch (Exception err)
                        {
                            _exceptions.Add(err);
                            throw;
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Update IMAP folders info -> one folder messages count and unseen messages are updated
        /// </summary>
        public void GetFolderInfoIMAP(C_Folder currentFolder)
        {
            try
            {
                // This public overload opens its own connection, logs instead of throwing any
                // error from the folder update, and always disconnects; only a connection failure
                // reaches the caller.
                IMAP_Client imapClient = email.ConnectClientIMAP(_account, true);
                try
                {
                    try
                    {
                        GetFolderInfoIMAP(imapClient, currentFolder);
                    }
                    catch (Exception err)
                    {

                        _exceptions.Add(err);
                    }
                }
                finally
                {
                    // close connection
                    imapClient.Disconnect();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Update IMAP folder info and synchronize the folder when server data changed
        /// </summary>
        private void GetFolderInfoIMAP(IMAP_Client imapClient, C_Folder currentFolderValue)
        {

            // Handlers of header and message events write into this shared field, so it must point
            // at the folder before any fetch starts.
            currentFolder = currentFolderValue;
            currentFolder.NewMessagesArrived = false;

            if (currentFolder.FolderType == FolderType.SERVER)
            {
                // Per-pass server state is reset. DoMessageData refills the three head buckets,
                // and FolderServerDataValid turns true only at the end of a pass that gets a
                // usable status.
                currentFolder.FolderServerDataValid = false;
                currentFolder.ServerHeads.Clear();
                currentFolder.ServerHeadsArrived.Clear();
                currentFolder.ServerHeadsUpdateFlag.Clear();
                currentFolder.HeadersCount = 0;

                currentFolder.ServerMessages = new int[] { };
                currentFolder.ServerMessagesQuick = new int[] { };
                // Folders with a \Noselect attribute are skipped.
                if (!currentFolder.AttributesStr.ToLower().Contains("noselect"))
                {
                    Application.DoEvents();
                    IMAP_r_u_Status[] status = imapClient.FolderStatus(currentFolder.FullPath);

                    // An empty status reply makes the account reconnect and asks again once on the
                    // same imapClient.
                    if (status.Length <= 0)
                    {
                        _account.Disconnect();
                        Application.DoEvents();
                        _account.Connect();

                        Application.DoEvents();

                        status = imapClient.FolderStatus(currentFolder.FullPath);
                    }

                    try
                    {
                        if (currentFolder.AutoGenerUid)
                        {
                            currentFolder.FolderId = status[0].FolderUid;
                        }
                    }
                    catch (Exception err)
                    {
                        _exceptions.Add(err);
                    }

                    // if folder data on server was changed after last check
                    if (currentFolder.Account.SynchronizeAllMessages  || status[0].MessagesCount != currentFolder.MessagesCountServer || status[0].UnseenCount != currentFolder.UnseenCountServer || status[0].UidNext != currentFolder.UidNextServer)
                    {
                        if (currentFolder.Account.AccountSynchroManager.SynchroMode == C_AccountSynchroManager.TSychroMode.Notify)
                        {
                            currentFolder.Account.AccountSynchroManager.SynchroMode = C_AccountSynchroManager.TSychroMode.QuickSynchro;
                            currentFolder.Account.SynchronizeAllMessages = true;
                        }

                        currentFolder.MessagesCountServer = status[0].MessagesCount;
                        currentFolder.UnseenCountServer = status[0].UnseenCount;
                        currentFolder.DeletedMessageUid = new List<string>();
                        // ServerMessages holds the message numbers the server reports for the
                        // folder, and every header fetch and deletion check below uses it.
                        currentFolder.ServerMessages = email.GetAllMessagesIMAP(imapClient, currentFolder.FullPath);

                        if (currentFolder.Account.AccountSynchroManager.SynchroMode == C_AccountSynchroManager.TSychroMode.QuickSynchro) // SynchroMode.QuickSynchro
                        {
                            // Quick mode keeps the last N numbers, newest first. An inbox with 120
                            // messages gets quick = 50, so lastItems[0] = ServerMessages[119] down
                            // to lastItems[49] = ServerMessages[70]; a folder with 10 messages
                            // gets all 10 reversed.
                            int quick = _quickLimit;
                            if (currentFolder.AttributesStr.ToLower().Contains("\\inbox"))
                                quick = _quickLimitInbox;
                            if (currentFolder.ServerMessages.Length < quick) quick = currentFolder.ServerMessages.Length;

                            int end = currentFolder.ServerMessages.Length - quick;
                            if (end < 0) end = 0;

                            int[] lastItems = new int[quick];
                            for (int i = currentFolder.ServerMessages.Length - 1; i >= currentFolder.ServerMessages.Length - quick; i--)
                            {
                                lastItems[currentFolder.ServerMessages.Length - 1 - i] = currentFolder.ServerMessages[i];
                            }
                            currentFolder.ServerMessagesQuick = lastItems;
                        }


                        // get new mail to the folder
                        if (currentFolder.Account.SynchronizeAllMessages || (currentFolder.MessagesCountServer != currentFolder.MessagesCountClient) || (currentFolder.UnseenCountServer != currentFolder.UnseenCountClient) || (status[0].UidNext != currentFolder.UidNextServer))
                        {
                            currentFolder.NewMessagesArrived = true;

                            currentFolder.MessagesCountServer = status[0].MessagesCount;
                            currentFolder.UnseenCountServer = status[0].UnseenCount;
                            currentFolder.UidNextServer = status[0].UidNext;
                            try
                            {
                                // The database snapshot of the folder is loaded before headers are
                                // requested, because DoMessageData and SynchronizeFolderIMAP
                                // compare server uids against it. On failure the folder is marked
                                // invalid and the error rethrown.
                                currentFolder.FolderClientInfos = GetFolderClientInfos(currentFolder);
                            }
                            catch
                            {
                                currentFolder.FolderServerDataValid = false;
                                throw;
                            }
                            if (currentFolder.Account.AccountSynchroManager.SynchroMode == C_AccountSynchroManager.TSychroMode.QuickSynchro) // SynchroMode.QuickSynchro
                            {
                                // Each header fetched raises OnHeaderData, so by the time this
                                // returns DoMessageData has filled ServerHeads, ServerHeadsArrived
                                // and ServerHeadsUpdateFlag.
                                email.GetHeadersIMAP(imapClient, currentFolder.ServerMessagesQuick);
                            }
                            else
                            {
                                email.GetHeadersIMAP(imapClient, currentFolder.ServerMessages);
                            }

                        }
                    }
                    else
                        currentFolder.NewMessagesArrived = false;

                    // Only the folder whose full path is "inbox", in any case, sets the
                    // account-wide unseen and message counts.
                    if (currentFolder.FullPath.ToLower() == "inbox")
                    {
                        try
                        {
                            _account.ServerUnseenCount = status[0].UnseenCount;
                            _account.ServerMessagesCount = status[0].MessagesCount;
                        }
                        catch (Exception err)
                        {
                            _exceptions.Add(err);
                        }

                    }

                    try
                    {
                        // Final server counters are stored and the data marked valid; if status
                        // has no entries this throws and is swallowed, leaving
                        // FolderServerDataValid false.
                        currentFolder.MessagesCountServer = status[0].MessagesCount;
                        currentFolder.UidNextServer = status[0].UidNext;
                        currentFolder.FolderServerDataValid = true;
                    }
                    catch
                    {
                    }


                    // Downloading and deleting run only when this pass found a change.
                    if (currentFolder.NewMessagesArrived)
                        SynchronizeFolderIMAP(imapClient, currentFolder);
                }
            }
        }

        /// <summary>
        /// Header events take the same path as full messages.
        /// </summary>
        void email_OnHeaderData(C_Email.EmailMessageEventArgs args)
        {
            DoMessageData(args);
        }

        /// <summary>
        /// Handles message data arrived from email.GetHeadersIMAP() and email.GetMessagesIMAP()
        /// </summary>
        /// <param name="args">Event arguments</param>
        void email_OnMessageData(C_Email.EmailMessageEventArgs args)
        {
            DoMessageData(args);
        }

        /// <summary>
        /// Do messages data
        /// </summary>
        /// <param name="args">Arguments is source message</param>
        private void DoMessageData(C_Email.EmailMessageEventArgs args)
        {
            // The abort check sits outside the try, so cancellation propagates out of the event
            // into the C_Email fetch that raised it.
            UserAbortCheck(currentFolder.Account);

            try
            {
                // check if messages are new loaded message head (previous called is GetAllMessagesIMAP (c_email.cs) )
                if (args.AccountType == C_Email.AccountType.IMAP)
                {
                    if (args.DataType == C_Email.DataType.Head)
                    {
                        // increase headers counter
                        currentFolder.HeadersCount++;

                        currentFolder.Account.SynchronizeAllMessages = true;


                        // check if message are already present in client database, collects the messages flags too
                        string clientFlags = messages.GetClientMessageFlags(currentFolder.Account, currentFolder.FolderId, args.MessageUid);


                        // add all headers for all uids
                        MessageInfo messInfo;
                        try
                        {
                            // ServerHeads records every uid seen on the server in this pass; for a
                            // repeated uid the first entry wins.
                            messInfo = new MessageInfo(args.MessageUid, args.CurrentSeqNo, C_Messages.FlagsToStr(args.Flags));
                            if (!currentFolder.ServerHeads.ContainsKey(args.MessageUid))
                                currentFolder.ServerHeads.Add(args.MessageUid, messInfo);
                        }
                        catch { }


                        MessageInfo xMessInfo;
                        // Unknown uids go into ServerHeadsArrived, the candidate list
                        // SynchronizeFolderIMAP downloads from.
                        if (clientFlags == null)
                        {
                            // add head to the ServerHeadsArrived bucket
                            try
                            {
                                xMessInfo = new MessageInfo(args.MessageUid, args.CurrentSeqNo, C_Messages.FlagsToStr(args.Flags));
                                if (!currentFolder.ServerHeadsArrived.ContainsKey(args.MessageUid))
                                    currentFolder.ServerHeadsArrived.Add(args.MessageUid, xMessInfo);
                            }
                            catch
                            {
                            }
                        }
                        // message with this uid is stored in database
                        else
                        {
                            // add head to the ServerHeadsUpdateFlag bucket
                            MessageInfo mInfo = new MessageInfo(args.MessageUid, args.CurrentSeqNo, C_Messages.FlagsToStr(args.Flags));
                            // Known uids go into ServerHeadsUpdateFlag; if the server's flag
                            // string differs from the stored one, UpdateFlags gets it with the
                            // internal date when set, else the MIME date.
                            if (!currentFolder.ServerHeadsUpdateFlag.ContainsKey(args.MessageUid))
                                currentFolder.ServerHeadsUpdateFlag.Add(args.MessageUid, mInfo);

                            if (clientFlags != C_Messages.FlagsToStr(args.Flags))
                            {
                                //get message date
                                DateTime messageDate = args.Email.Mime.Date;
                                try
                                {
                                    if (args.InternalDate > DateTime.MinValue) messageDate = args.InternalDate;
                                }
                                catch { }

                                // get flag string
                                string flagsStr = C_Messages.FlagsToStr(args.Flags);

                                // update message flags on client side
                                UpdateFlags(currentFolder.Account, currentFolder.FolderId, args.MessageUid, flagsStr, messageDate);


                            }
                        }
                    }



                    // Full message bodies arrive from GetMessagesIMAP; each one bumps
                    // MessagesCount and reports it to the account's worker with the folder as user
                    // state.
                    if (args.DataType == C_Email.DataType.Message) // check if messages is full messsage not only head (previous called - GetMessageIMAP)
                    {
                        // increase messages counter
                        this.currentFolder.MessagesCount++;

                        // update statistic data on background thread
                        currentFolder.Account.BackgroundWorker.ReportProgress(currentFolder.MessagesCount, currentFolder);
                        DateTime dt0 = DateTime.Now;
                        //get message date
                        DateTime messageDate = DateTime.Now;
                        try
                        {
                            if (args.Email.Mime != null)
                            {
                                try
                                {
                                    DateTime dt = args.Email.Mime.Date;
                                }
                                catch
                                {
                                }
                                if (args.InternalDate > DateTime.MinValue) messageDate = args.InternalDate;
                            }
                        }
                        catch { }

                        // check if messages are already present in client database, collects the messages flags too
                        string clientFlags = messages.GetClientMessageFlags(currentFolder.Account, currentFolder.FolderId, args.MessageUid);
                        // Only messages whose uid is not yet stored are handed to AddMessage; its
                        // errors are ignored so one bad message does not stop the fetch.
                        if (clientFlags == null)
                        {
                            try
                            {
                                // save the message to database
                                AddMessage(args);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any other failure for a single event is logged and not rethrown.
                try
                {
                    _exceptions.Add(err);
                }
                catch { }
            }
        }



        /// <summary>
        /// Receives each message that DoMessageData or GetFoldersInfoPOP3 finds absent from the
        /// client database.
        /// </summary>
        public void AddMessage(C_Email.EmailMessageEventArgs args)
        {
        }

        public void AddMessage(C_Folder folder, System.Net.Mail.MailMessage message, string flagsStr, string messageUid)
        {
        }


        /// <summary>
        /// Called from DoMessageData with the server's flag string when it differs from the one
        /// stored for that uid.
        /// </summary>
        public void UpdateFlags(C_Account account, long folderId, string messageUid, string flagsStr, DateTime messageDate)
        {
        }



        /// <summary>
        /// Get POP3 server folder info
        /// </summary>
        public void GetFoldersInfoPOP3()
        {
            // Same gate as the IMAP path: no account or receiving disabled means nothing is done.
            if (_account != null && _account.EnableReceiving)
            {
                _account.DateTimeUpdated = DateTime.Now;
                try
                {
                    _account.IsLive = false;
                    // POP3 has only the inbox, taken from key 0 of account.Folders; this[0] is
                    // used below too, so both collections need a folder at key 0 or a
                    // KeyNotFoundException is thrown.
                    currentFolder = _account.Folders[0]; // inbox only in pop3
                    if (currentFolder.FolderType == FolderType.SERVER)
                    {
                        // Known uids and the client unseen count are read from the database before
                        // the server is contacted.
                        currentFolder.FolderClientInfos = GetFolderClientInfos(currentFolder);

                        POP3_Client pop3Client = email.ConnectClientPOP3(_account, true);
                        _account.Pop3Client = pop3Client;
                        if (pop3Client != null)
                        {
                            // Update StatusRead is true, if account was authenticated and folder cache is fresh
                            _account.IsLive = pop3Client.IsConnected;
                        }
                        else
                            throw new Exception(SoldeDex.Properties.Resources.ConnectionError);

                        this[0].ServerMessagesPOP3 = pop3Client.Messages;
                        currentFolder.MessagesCountServer = pop3Client.Messages.Count;
                        _account.ServerMessagesCount = pop3Client.Messages.Count;
                        // POP3 carries no seen flags, so the account's unseen count comes from the
                        // client database.
                        _account.ServerUnseenCount = currentFolder.UnseenCountClient;

                        int resultCount = 0;
                        // New messages to fetch: server count minus known count, so 300 on the
                        // server and 100 stored gives 200, cut to 50 in quick or notify mode. If
                        // more are stored than the server holds, the result is negative and the
                        // first unknown uid ends the loop.
                        int quickCount = _account.ServerMessagesCount - currentFolder.FolderClientInfos.Count;// availible additional messages

                        if ((_account.AccountSynchroManager.SynchroMode == C_AccountSynchroManager.TSychroMode.QuickSynchro || _account.AccountSynchroManager.SynchroMode == C_AccountSynchroManager.TSychroMode.Notify) && quickCount > _quickLimitInbox)
                        {
                            quickCount = _quickLimitInbox;
                        }

                        currentFolder.HeadersCount = quickCount;


                        // List all messages
                        for (int i = (pop3Client.Messages.Count - 1); i >= 0; i--)
                        {
                            try
                            {
                                POP3_ClientMessage msg = pop3Client.Messages[i];

                                UserAbortCheck(currentFolder.Account);

                                // Get UIDL of message

                                byte[] message = null;
                                string uid = null;
                                // When UID throws, the whole message is downloaded and a weighted
                                // byte sum is used instead: bytes [0, 1] give 1×512 + 2×579 =
                                // 1670, so uid "1670.auto.generated.uid". Long addition wraps on
                                // overflow in the default unchecked context.
                                try
                                {
                                    uid = msg.UID;
                                }
                                catch
                                {
                                    message = msg.MessageToByte();
                                    Int64 hashValue = 0;
                                    int mult = 512;
                                    foreach (byte mByte in message)
                                    {
                                        hashValue += (mByte + 1) * mult;
                                        mult = mult + 67;

                                    }
                                    uid = hashValue.ToString() + ".auto.generated.uid";
                                }

                                // do fetching only for unchached uidls
                                if ((currentFolder.DeletedMessageUid.Contains(uid) == false) && (currentFolder.FolderClientInfos.ContainsKey(uid) == false))
                                {
                                    try
                                    {
                                        // resultCount counts unknown uids; with quickCount 50 the
                                        // 51st unknown uid ends the loop before it is fetched.
                                        resultCount++;
                                        if (resultCount > quickCount)
                                            break;
                                        _account.SynchronizeAllMessages = true;
                                        currentFolder.NewMessagesArrived = true;
                                        this.currentFolder.MessagesCount = resultCount;

                                        // A body already downloaded for the hash is reused instead
                                        // of fetched again.
                                        if (message == null)
                                            message = msg.MessageToByte();

                                        // POP3 messages are wrapped as full-message event data
                                        // with no internal date and empty flags, so AddMessage
                                        // handles them like IMAP messages.
                                        C_Email.EmailMessageEventArgs args = new C_Email.EmailMessageEventArgs(C_Email.AccountType.POP3, C_Email.DataType.Message, uid, msg.SequenceNumber, message, DateTime.MinValue);
                                        args.Flags = new string[] { }; // there is no possible for get flags sue to POP3

                                        AddMessage(args);

                                    }
                                    catch (Exception error)
                                    {
                                        _exceptions.Add(error);
                                    }
                                }

                            }
                            catch (Exception posError)
                            {
                                // A failure on one message is logged and the loop moves on to the
                                // next index.
                                _exceptions.Add(posError);
                            }

                        }


                        // Close connection
                        pop3Client.Disconnect();
                        // The session's deleted-uid list is reset, and progress -1 tells the
                        // worker that this folder's step has ended.
                        currentFolder.DeletedMessageUid = new List<string>();
                        currentFolder.Account.BackgroundWorker.ReportProgress(-1, currentFolder); // activation of end folder step
                    }
                }
                catch
                {
                    throw;
                }
            }
        }


        /// <summary>
        /// Get messages count in current folder for some condition 
        /// </summary>
        /// <param name="where">Condition -> sql select command where string</param>
        /// <returns>Returns messages count</returns>
        public long GetClientMessagesCount(C_Folder folder, string condition)
        {
            long count = 0;
            return count;
        }


        /// <summary>
        /// Get client data base info folder for IMAP mail messages 
        /// </summary>
        /// <param name="folder"></param>
        /// <returns>Returns MessageInfo list</returns>
        public SortedList<string, MessageInfo> GetFolderClientInfos(C_Folder folder)
        {
            // Builds a uid-keyed map of the folder's stored messages and recounts
            // UnseenCountClient, which is reset first. A row counts as unseen when its flags are
            // null or lack \seen in any case, so "\Seen \Flagged" is not counted and "\Answered"
            // is.
            SortedList<string, MessageInfo> folderList = new SortedList<string, MessageInfo>();
            try
            {
                folder.UnseenCountClient = 0; // clearing counting variable
                DataSet dsMessages = messages.GetFolderMessagesInfo(folder);
                if (dsMessages != null)
                {
                    if (dsMessages.Tables.Count > 0)
                    {
                        DataTable mesTable = dsMessages.Tables[0];
                        foreach (DataRow row in mesTable.Rows)
                        {
                            //--------------------------------------
                            // collecting client unseen data
                            //--------------------------------------

                            // getting uid from readed row
                            string valueUid = messages.GetUid(C_Functions.GetFieldValueString(row, "MessageUid"));
                            string flagsValue = C_Functions.GetFieldValueString(row, "Flags");
                            if (flagsValue == null)
                            {
                                folder.UnseenCountClient++;
                            }
                            else
                            {
                                if (!flagsValue.ToLower().Contains("\\seen"))
                                {
                                    folder.UnseenCountClient++;
                                }
                            }
                            //----------------
                            string uid = valueUid;
                            if (uid != null)
                            {
                                // add message info to cllection
                                MessageInfo mInfo = new MessageInfo(uid, C_Functions.GetFieldValueLong(row, "MessageId"), flagsValue);
                                // A duplicate uid makes SortedList.Add throw, and a null uid
                                // throws just below. Either way the error is logged and rethrown
                                // with UnseenCountClient only partly counted.
                                folderList.Add(uid, mInfo);
                            }
                            else
                            {
                                throw new Exception("UID can not by null.");
                            }

                        }
                    }
                }

            }
            catch (Exception error)
            {
                _exceptions.Add(error);
                throw;
            }

            return folderList;
        }


        /// <summary>
        /// Delete and Get new IMAP server folder messages
        /// </summary>
        /// <param name="folderTo">Target folder</param>
        public void SynchronizeFolderIMAP(C_Folder folderTo)
        {
            // This overload uses a new C_Folders and C_Email so the sync has its own event wiring,
            // currentFolder and connection; the connection is closed even on failure.
            C_Folders folders = new C_Folders(folderTo.Account);
            C_Email email = new C_Email();
            IMAP_Client imapClient = email.ConnectClientIMAP(folderTo.Account, true);
            try
            {
                folders.SynchronizeFolderIMAP(imapClient, folderTo);
            }
            finally
            {
                imapClient.Disconnect();
            }
        }

        /// <summary>
        /// Delete and Get new IMAP server folder messages
        /// </summary>
        /// <param name="folder">Target folder</param>
        public void SynchronizeFolderIMAP(IMAP_Client imapClient, C_Folder folder)
        {
            currentFolder = folder;
            // SynchronizationNeeded is cleared on entry, whether or not anything is downloaded.
            folder.SynchronizationNeeded = false;
            // for the new mail notify we must synchronize only Inbox folder, for the server mail syncronization we must synchroniz all folders
            if (currentFolder.NewMessagesArrived && (currentFolder.Account.AccountSynchroManager.SynchroMode == C_AccountSynchroManager.TSychroMode.SynchronizeAll || currentFolder.Account.AccountSynchroManager.SynchroMode == C_AccountSynchroManager.TSychroMode.QuickSynchro))
            {
                // load messages to local data base from the server
                // go all messages collection for items not present in client data base

                List<MessageInfo> downloadMessages = new List<MessageInfo>();
                // Download candidates are arrived heads not deleted in this session and still
                // absent from the database snapshot taken before the headers were fetched.
                foreach (MessageInfo messInfo in folder.ServerHeadsArrived.Values)
                {
                    if (!folder.DeletedMessageUid.Contains(messInfo.Uid) && !folder.FolderClientInfos.ContainsKey(messInfo.Uid))
                    {
                        downloadMessages.Add(messInfo);
                    }
                }

                DownloadMessages(imapClient, downloadMessages);

                // Quick mode reads only a slice of headers, so missing uids there prove nothing
                // and deletion is skipped.
                if (currentFolder.Account.AccountSynchroManager.SynchroMode != C_AccountSynchroManager.TSychroMode.QuickSynchro)
                {
                    // delete messages in client folder
                    List<MessageInfo> deleteMessages = new List<MessageInfo>();
                    // Deletion needs a live account, a valid status, and message numbers,
                    // ServerHeads and HeadersCount all equal. With 40 numbers and 40 headers, any
                    // stored uid missing from ServerHeads goes to DeleteMessages; with 39 headers
                    // nothing is deleted.
                    if (folder.Account.IsLive && folder.FolderServerDataValid && folder.ServerMessages.Length == folder.ServerHeads.Count && folder.HeadersCount == folder.ServerHeads.Count && folder.HeadersCount == folder.ServerMessages.Length)
                    {
                        foreach (MessageInfo messInfo in folder.FolderClientInfos.Values)
                        {
                            if (!folder.ServerHeads.ContainsKey(messInfo.Uid))
                            {
                                deleteMessages.Add(messInfo);
                            }
                        }

                        DeleteMessages(deleteMessages);
                    }
                }
            }
        }

        /// <summary>
        /// Receives the stored messages that SynchronizeFolderIMAP found missing from a complete
        /// server header set.
        /// </summary>
        private void DeleteMessages(List<MessageInfo> deleteMessages)
        {
        }


        private void DownloadMessages(IMAP_Client imapClient, List<MessageInfo> downloadMessages)
        {
            // Sequence numbers are prepended, so [5, 7, 9] gives "9,7,5," and then "9,7,5" once
            // the trailing comma is trimmed; an empty list gives an empty string and nothing is
            // fetched.
            string downloadSequence = string.Empty;

            foreach (MessageInfo mInfo in downloadMessages)
            {

                downloadSequence = mInfo.MessageId.ToString() + "," + downloadSequence;
            }
            downloadSequence = downloadSequence.TrimEnd(new char[] { ',' });


            try
            {
                if (downloadSequence != string.Empty)
                {
                    // loading message raw data
                    if (imapClient.SelectedFolder.Name.ToLower() != currentFolder.FullPath.ToLower())
                        imapClient.SelectFolder(currentFolder.FullPath);

                    // Each fetched message raises OnMessageData, which leads through DoMessageData
                    // to AddMessage for uids not yet stored.
                    email.GetMessagesIMAP(imapClient, downloadSequence, false);
                }
            }
            catch (Exception err)
            {
                throw err;

            }
        }



        /// <summary>
        /// When C_Email signals a finished IMAP read, the current folder's client unseen count
        /// takes the server's value and its NewMessagesArrived flag is cleared.
        /// </summary>
        private void email_OnReadEmailsDoneIMAP(object sender, EventArgs e)
        {
            currentFolder.UnseenCountClient = currentFolder.UnseenCountServer;
            currentFolder.NewMessagesArrived = false;
        }
    }
}
