/*
 * Holds one flag change for a message in a folder: the message UID, the flags as text, and a
 * LumiSoft IMAP_Flags_SetType that says how the flags apply. Values pass through the constructor
 * and the properties unchanged, and nothing here parses or checks them.
 */
using LumiSoft.Net.IMAP;

namespace DraleZo
{
    public class C_UpdateFlag
    {
        private C_Folder _folder;
        private string _messageUid;
        private string _flagsStr;
        /// <summary>
        /// The constructor overwrites this Replace default with its setType argument.
        /// </summary>
        private IMAP_Flags_SetType _setType = IMAP_Flags_SetType.Replace;

        public C_UpdateFlag(C_Folder folder, string messageUid, IMAP_Flags_SetType setType, string flagsStr)
        {
            _folder = folder;
            _messageUid = messageUid;
            _flagsStr = flagsStr;
            _setType = setType;
        }

        public IMAP_Flags_SetType SetType
        {
            get { return _setType; }
            set { _setType = value; }
        }

        public C_Folder Folder
        {
            get { return _folder; }
            set { _folder = value; }
        }

        public string MessageUid
        {
            get { return _messageUid; }
            set { _messageUid = value; }
        }

        public string FlagsStr
        {
            get { return _flagsStr; }
            set { _flagsStr = value; }
        }
    }
}
