/*
 * Models one mail folder in an account's folder tree together with the message state kept for
 * synchronising it. A C_Folder adds itself to its parent's ChildFolders when built, derives short
 * names from its full and friendly paths using the server delimiter, and can compute its id from
 * its full path when AutoGenerUid is set. Server and client message data sit in sorted lists of
 * MessageInfo keyed by string, alongside counters, flags and a POP3 message collection, all
 * exposed through plain properties. MessageInfo pairs a message uid and numeric id with separate
 * server and client flag strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LumiSoft.Net.POP3.Client;

namespace DraleZo
{
    public class C_Folder
    {
        private C_Account _account;
        private char _delimiter;
        private string[] _attributes;
        private C_Folder _parentFolder;
        private int _folderIndex;
        private long _folderId;
        private POP3_ClientMessageCollection _serverMessagesPOP3;
        private C_Folders.FolderType _folderType;
        private int _messagesCountServer;
        private int _unseenCountServer;
        private int _messagesCountClient;
        private int _unseenCountClient;
        private string _stat;
        private bool _synchronizationNeeded;
        private int _headersCount;
        private int _messagesCount;
        private bool _autoGenerUid;
        private bool _folderServerDataValid;
        private bool _deleteMessageAfterRead;
        private string _fullPath = string.Empty;
        private string _shortName = string.Empty;
        private string _fullPathFriendly = string.Empty;
        private string _shortNameFriendly = string.Empty;
        private List<C_Folder> _childFolders = new List<C_Folder>();
        /// <summary>
        /// Empty arrays rather than null, so readers can take Length before any server data has
        /// been assigned.
        /// </summary>
        private int[] _serverMessages = new int[0];
        private int[] _serverMessagesQuick = new int[0];
        private bool _firstTime = true;
        private bool _newMessageArrived = true;
        /// <summary>
        /// Each list also has a setter, so a caller may swap in a whole new list; SortedList keeps
        /// entries ordered by key and rejects duplicate keys.
        /// </summary>
        private SortedList<string, MessageInfo> _serverHeads = new SortedList<string, MessageInfo>();
        private SortedList<string, MessageInfo> _serverHeadsArrived = new SortedList<string, MessageInfo>();
        private SortedList<string, MessageInfo> _serverHeadsUpdateFlag = new SortedList<string, MessageInfo>();
        private SortedList<string, MessageInfo> _folderClientInfos = new SortedList<string, MessageInfo>();
        private long _uidNextServer = 1L;
        private List<string> _deletedMessageUid = new List<string>();
        //
        public C_Folder(C_Account account, C_Folder parentFolder, int folderIndex, long folderId, string fullPath, string fullPathFriendly, char delimiter, string[] attributes = null)
        {
            // Registering in the parent's ChildFolders here is the only place the tree is linked
            // both ways; assigning ParentFolder later does not touch any child list.
            _parentFolder = parentFolder;
            if (_parentFolder != null)
            {
                _parentFolder.ChildFolders.Add(this);
            }
            //
            _fullPath = fullPath;
            // Short names are split on the server hierarchy delimiter, so a server path such as
            // "INBOX.Sent" with '.' as delimiter gives "Sent" as its short name.
            _shortName = GetShortName(fullPath, delimiter);
            // Without a friendly path the server path is reused, so the friendly short name then
            // equals the server short name.
            if (fullPathFriendly != null)
            {
                _fullPathFriendly = fullPathFriendly;
            }
            else
            {
                _fullPathFriendly = FullPath;
            }
            _shortNameFriendly = GetShortName(_fullPathFriendly, delimiter);
            //
            _delimiter = delimiter;
            _attributes = attributes;
            _folderIndex = folderIndex;
            _folderId = folderId;
            _account = account;
        }
        //
        public C_Folders Folders
        {
            get
            {
                // A folder with no account has no folder collection and returns null.
                if (_account != null)
                {
                    return _account.Folders;
                }
                return null;
            }
        }
        //
        public List<string> DeletedMessageUid
        {
            get { return _deletedMessageUid; }
            set { _deletedMessageUid = value; }
        }
        //
        public bool DeleteMessageAfterRead
        {
            get { return _deleteMessageAfterRead; }
            set { _deleteMessageAfterRead = value; }
        }
        //
        public bool FolderServerDataValid
        {
            get { return _folderServerDataValid; }
            set { _folderServerDataValid = value; }
        }
        //
        public SortedList<string, MessageInfo> ServerHeadsArrived
        {
            get { return _serverHeadsArrived; }
            set { _serverHeadsArrived = value; }
        }
        //
        public SortedList<string, MessageInfo> ServerHeads
        {
            get { return _serverHeads; }
            set { _serverHeads = value; }
        }
        //
        public SortedList<string, MessageInfo> ServerHeadsUpdateFlag
        {
            get { return _serverHeadsUpdateFlag; }
            set { _serverHeadsUpdateFlag = value; }
        }
        //
        public SortedList<string, MessageInfo> FolderClientInfos
        {
            get { return _folderClientInfos; }
            set { _folderClientInfos = value; }
        }
        //
        public bool AutoGenerUid
        {
            get { return _autoGenerUid; }
            set { _autoGenerUid = value; }
        }
        //
        public int HeadersCount
        {
            get { return _headersCount; }
            set { _headersCount = value; }
        }
        //
        public int MessagesCount
        {
            get { return _messagesCount; }
            set { _messagesCount = value; }
        }
        //
        public bool SynchronizationNeeded
        {
            get { return _synchronizationNeeded; }
            set { _synchronizationNeeded = value; }
        }
        //
        public int MessagesCountServer
        {
            get { return _messagesCountServer; }
            set { _messagesCountServer = value; }
        }
        //
        public int UnseenCountServer
        {
            get { return _unseenCountServer; }
            set { _unseenCountServer = value; }
        }
        //
        public int MessagesCountClient
        {
            // Derived from the client info list rather than a stored counter, so it has no setter.
            get { return _folderClientInfos.Count; }
        }
        //
        public int UnseenCountClient
        {
            get { return _unseenCountClient; }
            set { _unseenCountClient = value; }
        }
        //
        public long UidNextServer
        {
            get { return _uidNextServer; }
            set { _uidNextServer = value; }
        }
        //
        public string Stat
        {
            get { return _stat; }
            set { _stat = value; }
        }
        //
        public bool FirstTime
        {
            get { return _firstTime; }
            set { _firstTime = value; }
        }
        //
        public bool NewMessagesArrived
        {
            get { return _newMessageArrived; }
            set { _newMessageArrived = value; }
        }
        //
        public long FolderId
        {
            get
            {
                // With AutoGenerUid on, the id is recomputed from FullPath on every read, and any
                // value set through this property is not returned until the flag is cleared.
                if (_autoGenerUid)
                {
                    return MakeFolderUidAuto(_fullPath);
                }
                return _folderId;
            }
            set { _folderId = value; }
        }
        //
        public C_Account Account
        {
            get { return _account; }
            set { _account = value; }
        }
        //
        public C_Folders.FolderType FolderType
        {
            get { return _folderType; }
            set { _folderType = value; }
        }
        //
        public POP3_ClientMessageCollection ServerMessagesPOP3
        {
            get { return _serverMessagesPOP3; }
            set { _serverMessagesPOP3 = value; }
        }
        //
        public int[] ServerMessages
        {
            get { return _serverMessages; }
            set
            {
                _serverMessages = value;
                // Only POP3 accounts take their server count from this array's length, 0 for null;
                // for other account types MessagesCountServer is left as it was. Account must be
                // set, since it is read on every assignment.
                if (Account.ServerTypeIncoming == C_Email.AccountType.POP3)
                {
                    if (_serverMessages != null)
                    {
                        _messagesCountServer = _serverMessages.Length;
                        return;
                    }
                    _messagesCountServer = 0;
                }
            }
        }
        //
        public int[] ServerMessagesQuick
        {
            get { return _serverMessagesQuick; }
            set { _serverMessagesQuick = value; }
        }
        //
        public int FolderIndex
        {
            get { return _folderIndex; }
            set { _folderIndex = value; }
        }
        //
        public char Delimiter
        {
            get { return _delimiter; }
            set { _delimiter = value; }
        }
        //
        public string FullPath
        {
            get { return _fullPath; }
            set { _fullPath = value; }
        }
        //
        public string ShortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }
        //
        public string FullPathFriendly
        {
            get { return _fullPathFriendly; }
            set { _fullPathFriendly = value; }
        }
        //
        public string ShortNameFriendly
        {
            get { return _shortNameFriendly; }
            set { _shortNameFriendly = value; }
        }
        //
        public string[] Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }
        //
        public string AttributesStr
        {
            get
            {
                string result = string.Empty;
                // Each attribute is followed by a comma, e.g. {"\HasChildren","\Marked"} gives
                // "\HasChildren,\Marked,"; null attributes give an empty string.
                if (_attributes != null)
                {
                    foreach (string attribute in _attributes)
                    {
                        result = result + attribute + ",";
                    }
                }
                return result;
            }
            set
            {
                if (value != null)
                {
                    // Splitting on commas and semicolons with empty entries dropped absorbs the
                    // getter's trailing comma, so a value written by the getter round-trips.
                    Attributes = value.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                    return;
                }
                Attributes = null;
            }
        }
        //
        public C_Folder ParentFolder
        {
            get { return _parentFolder; }
            set { _parentFolder = value; }
        }
        //
        public List<C_Folder> ChildFolders
        {
            get { return _childFolders; }
            set { _childFolders = value; }
        }
        //
        private static string GetShortName(string path, char delimiter)
        {
            // A null path or a '\0' delimiter falls back to Path.GetFileName, which splits on
            // file-system separators and returns null for a null path.
            if (path == null || delimiter == '\0')
            {
                return Path.GetFileName(path);
            }
            // Takes the text after the last delimiter, e.g. "INBOX/Work/Done" with '/' gives
            // "Done"; a path without the delimiter is returned whole.
            int index = path.LastIndexOf(delimiter);
            return index >= 0 ? path.Substring(index + 1) : path;
        }
        //
        public static long MakeFolderUidAuto(string folderFullPath)
        {
            int position = 1;
            long uid = 0L;
            foreach (char c in folderFullPath)
            {
                // Each character adds (code + code * position) * 1024, with positions starting at
                // 1 and only the low byte of each char used; e.g. "ab" gives (97+97)*1024 +
                // (98+196)*1024 = 198656 + 301056 = 499712.
                uid += ((byte)c + (byte)c * position) * 1024;
                position++;
            }
            return uid;
        }
    }
    //
    public class MessageInfo
    {
        /// <summary>
        /// Uid and MessageId are read-only after construction; only the two flag strings can
        /// change.
        /// </summary>
        private string _uid;
        private string _serverFlags;
        private string _clientFlags;
        private long _messageId = -1L;
        //
        public MessageInfo(string uid, long messageId, string messageFlags)
        {
            // The flags given to the constructor become the server flags; client flags stay null
            // until set.
            _serverFlags = messageFlags;
            _uid = uid;
            _messageId = messageId;
        }
        //
        public string Uid
        {
            get { return _uid; }
        }
        //
        public long MessageId
        {
            get { return _messageId; }
        }
        //
        public string ServerFlags
        {
            get { return _serverFlags; }
            set { _serverFlags = value; }
        }
        //
        public string ClientFlags
        {
            get { return _clientFlags; }
            set { _clientFlags = value; }
        }
    }
}
