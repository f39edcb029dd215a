/*
 * Carries the parameters of one request to move or copy a message, identified by UID, from a
 * source folder to a target folder, together with an expunge flag and a command kind that starts
 * as MoveMessage. The source folder's attribute text decides IsTrashFolder and IsInboxFolder, and
 * both are worked out again whenever Folder is assigned, while ToFolder is stored as given.
 */
namespace DraleZo
{
    public class C_MoveMessage
    {
        private C_Folder _folder;
        private C_Folder _toFolder;
        private string _messageUid;
        private bool _isTrashFolder;
        private bool _isInboxFolder;
        private bool _expunge;
        private TMessageCommand _messageCommand = TMessageCommand.MoveMessage;

        public C_MoveMessage(C_Folder folder, C_Folder toFolder, string messageUid, bool expunge)
        {
            _folder = folder;
            _toFolder = toFolder;
            _messageUid = messageUid;
            _expunge = expunge;
            // Both flags come from a case-insensitive substring search of the attribute text, so a
            // null folder or a null AttributesStr throws here.
            _isTrashFolder = folder.AttributesStr.ToLower().Contains(@"\trash");
            _isInboxFolder = folder.AttributesStr.ToLower().Contains(@"\inbox");
        }

        public C_Folder Folder
        {
            get { return _folder; }
            set
            {
                _folder = value;
                // Assigning Folder overwrites any value set earlier through IsTrashFolder or
                // IsInboxFolder.
                _isTrashFolder = _folder.AttributesStr.ToLower().Contains(@"\trash");
                _isInboxFolder = _folder.AttributesStr.ToLower().Contains(@"\inbox");
            }
        }

        public TMessageCommand MessageCommand
        {
            get { return _messageCommand; }
            set { _messageCommand = value; }
        }

        public bool IsTrashFolder
        {
            get { return _isTrashFolder; }
            set { _isTrashFolder = value; }
        }

        public bool IsInboxFolder
        {
            get { return _isInboxFolder; }
            set { _isInboxFolder = value; }
        }

        public C_Folder ToFolder
        {
            get { return _toFolder; }
            set { _toFolder = value; }
        }

        public string MessageUid
        {
            get { return _messageUid; }
            set { _messageUid = value; }
        }

        public bool Expunge
        {
            get { return _expunge; }
            set { _expunge = value; }
        }

        public enum TMessageCommand
        {
            Undefined = 0,
            MoveMessage = 1,
            CopyMessage = 2
        }
    }
}
