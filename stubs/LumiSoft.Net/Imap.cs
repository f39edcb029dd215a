/*
 * Stand-in for LumiSoft.Net's IMAP client over MailKit's ImapClient (see Common.cs).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MimeKit;

namespace LumiSoft.Net.IMAP
{
    public enum IMAP_Flags_SetType
    {
        Add = 1,
        Remove = 3,
        Replace = 4
    }

    /// <summary>An IMAP sequence set such as "1,3,5:7" or "4:*".</summary>
    public class IMAP_SequenceSet
    {
        // Each range as (start, end); end -1 stands for "*".
        private readonly List<KeyValuePair<long, long>> _ranges = new List<KeyValuePair<long, long>>();

        public void Parse(string value)
        {
            _ranges.Clear();
            foreach (string item in value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = item.Trim().Split(':');
                long start = ParseValue(parts[0]);
                long end = parts.Length > 1 ? ParseValue(parts[1]) : start;
                _ranges.Add(new KeyValuePair<long, long>(start, end));
            }
        }

        private static long ParseValue(string value)
        {
            return value == "*" ? -1 : long.Parse(value);
        }

        internal IList<UniqueId> ToUids()
        {
            UniqueIdSet set = new UniqueIdSet(SortOrder.None);
            foreach (KeyValuePair<long, long> range in _ranges)
            {
                UniqueId start = range.Key == -1 ? UniqueId.MaxValue : new UniqueId((uint)range.Key);
                UniqueId end = range.Value == -1 ? UniqueId.MaxValue : new UniqueId((uint)range.Value);
                set.AddRange(new UniqueIdRange(start, end));
            }
            return set;
        }

        /// <summary>The sequence numbers as 0-based indexes of a folder holding count messages.</summary>
        internal IList<int> ToIndexes(int count)
        {
            List<int> indexes = new List<int>();
            foreach (KeyValuePair<long, long> range in _ranges)
            {
                long start = range.Key == -1 ? count : range.Key;
                long end = range.Value == -1 ? count : range.Value;
                long step = start <= end ? 1 : -1;
                for (long seq = start; ; seq += step)
                {
                    if (seq >= 1 && seq <= count) indexes.Add((int)seq - 1);
                    if (seq == end) break;
                }
            }
            return indexes;
        }
    }

    /// <summary>IMAP ENVELOPE of a message (no fetch item here asks for it).</summary>
    public class IMAP_Envelope
    {
    }

    /// <summary>One STATUS response.</summary>
    public class IMAP_r_u_Status
    {
        public IMAP_r_u_Status(string folder, int messagesCount, int recentCount, long uidNext, long folderUid, int unseenCount)
        {
            FolderName = folder;
            MessagesCount = messagesCount;
            RecentCount = recentCount;
            UidNext = uidNext;
            FolderUid = folderUid;
            UnseenCount = unseenCount;
        }

        public string FolderName { get; private set; }
        public int MessagesCount { get; private set; }
        public int RecentCount { get; private set; }
        public long UidNext { get; private set; }
        /// <summary>UIDVALIDITY of the folder.</summary>
        public long FolderUid { get; private set; }
        public int UnseenCount { get; private set; }
    }

    /// <summary>One LIST response.</summary>
    public class IMAP_r_u_List
    {
        public IMAP_r_u_List(string folder, char delimiter, string[] attributes)
        {
            FolderName = folder;
            HierarchyDelimiter = delimiter;
            FolderAttributes = attributes;
        }

        public string FolderName { get; private set; }
        public char HierarchyDelimiter { get; private set; }
        public string[] FolderAttributes { get; private set; }
    }

    public abstract class IMAP_Fetch_DataItem
    {
    }

    public class IMAP_Fetch_DataItem_Uid : IMAP_Fetch_DataItem
    {
    }

    public class IMAP_Fetch_DataItem_Flags : IMAP_Fetch_DataItem
    {
    }

    public class IMAP_Fetch_DataItem_InternalDate : IMAP_Fetch_DataItem
    {
    }

    /// <summary>BODY.PEEK[]: the whole message, leaving \Seen as it is.</summary>
    public class IMAP_Fetch_DataItem_BodyPeek : IMAP_Fetch_DataItem
    {
    }

    public class IMAP_Fetch_DataItem_Rfc822Header : IMAP_Fetch_DataItem
    {
    }
}

namespace LumiSoft.Net.IMAP.Client
{
    using LumiSoft.Net.IMAP;

    public class IMAP_Client_SelectedFolder
    {
        public IMAP_Client_SelectedFolder(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>Body data of one FETCH response: the subscriber sets Stream, which gets the body.</summary>
    public class IMAP_Client_Fetch_Body_EArgs : EventArgs
    {
        public Stream Stream { get; set; }

        public event EventHandler StoringCompleted;

        internal void OnStoringCompleted()
        {
            if (StoringCompleted != null) StoringCompleted(this, new EventArgs());
        }
    }

    /// <summary>Callbacks for the data items of each FETCH response, raised in the order NextMessage, UID, Flags, InternalDate, Rfc822Header, Body.</summary>
    public class IMAP_Client_FetchHandler
    {
        public int CurrentSeqNo { get; internal set; }

        public event EventHandler NextMessage;
        public event EventHandler<EventArgs<long>> UID;
        public event EventHandler<EventArgs<string[]>> Flags;
        public event EventHandler<EventArgs<DateTime>> InternalDate;
        public event EventHandler<EventArgs<string>> Rfc822Header;
        /// <summary>
        /// Envelope is never raised in this stub, since Fetch knows no envelope item. LumiSoft
        /// raises it for each message when the ENVELOPE item is fetched.
        /// </summary>
        public event EventHandler<EventArgs<IMAP_Envelope>> Envelope;
        public event EventHandler<IMAP_Client_Fetch_Body_EArgs> Body;

        internal void OnNextMessage()
        {
            if (NextMessage != null) NextMessage(this, new EventArgs());
        }

        internal void OnUID(long uid)
        {
            if (UID != null) UID(this, new EventArgs<long>(uid));
        }

        internal void OnFlags(string[] flags)
        {
            if (Flags != null) Flags(this, new EventArgs<string[]>(flags));
        }

        internal void OnInternalDate(DateTime date)
        {
            if (InternalDate != null) InternalDate(this, new EventArgs<DateTime>(date));
        }

        internal void OnRfc822Header(string header)
        {
            if (Rfc822Header != null) Rfc822Header(this, new EventArgs<string>(header));
        }

        internal IMAP_Client_Fetch_Body_EArgs OnBody()
        {
            IMAP_Client_Fetch_Body_EArgs args = new IMAP_Client_Fetch_Body_EArgs();
            if (Body != null) Body(this, args);
            return args;
        }
    }

    /// <summary>IMAP client over MailKit's ImapClient.</summary>
    public class IMAP_Client : LumiSoft.Net.TCP.TCP_Client
    {
        private readonly ImapClient _client = new ImapClient();
        private IMailFolder _selected;

        protected override MailService Service
        {
            get { return _client; }
        }

        /// <summary>LOGIN command with user name and password (no SASL mechanism).</summary>
        public void Login(string user, string password)
        {
            _client.AuthenticationMechanisms.Clear();
            _client.Authenticate(user, password);
        }

        public IMAP_Client_SelectedFolder SelectedFolder
        {
            get { return _selected == null ? null : new IMAP_Client_SelectedFolder(_selected.FullName); }
        }

        public void SelectFolder(string folder)
        {
            IMailFolder mailFolder = _client.GetFolder(folder);
            mailFolder.Open(FolderAccess.ReadWrite);
            _selected = mailFolder;
        }

        public IMAP_r_u_Status[] FolderStatus(string folder)
        {
            IMailFolder mailFolder = _client.GetFolder(folder);
            mailFolder.Status(StatusItems.Count | StatusItems.Recent | StatusItems.UidNext | StatusItems.UidValidity | StatusItems.Unread);
            long uidNext = mailFolder.UidNext.HasValue ? mailFolder.UidNext.Value.Id : 0;
            return new IMAP_r_u_Status[] { new IMAP_r_u_Status(mailFolder.FullName, mailFolder.Count, mailFolder.Recent, uidNext, mailFolder.UidValidity, mailFolder.Unread) };
        }

        /// <summary>LIST of all folders; a filter narrows it to folders under that path.</summary>
        public IMAP_r_u_List[] GetFolders(string filter)
        {
            IEnumerable<IMailFolder> folders;
            // In this stub a non-empty filter is taken as a folder name and gives only that
            // folder's direct subfolders. LumiSoft sends the filter to the server as a LIST
            // pattern, where wildcards such as * and % apply.
            if (string.IsNullOrEmpty(filter))
            {
                folders = _client.GetFolders(_client.PersonalNamespaces[0]);
            }
            else
            {
                folders = _client.GetFolder(filter).GetSubfolders();
            }
            return folders.Select(f => new IMAP_r_u_List(f.FullName, f.DirectorySeparator, AttributesToStrings(f.Attributes))).ToArray();
        }

        /// <summary>XLIST (older Gmail): the folder list with the special-use attributes, which MailKit
        /// already reads through XLIST when the server offers it.</summary>
        public IMAP_r_u_List[] GetXFolders(string filter)
        {
            if ((_client.Capabilities & ImapCapabilities.XList) == 0)
            {
                throw new NotSupportedException("The server does not support XLIST.");
            }
            return GetFolders(filter);
        }

        private static string[] AttributesToStrings(FolderAttributes attributes)
        {
            List<string> result = new List<string>();
            foreach (FolderAttributes value in Enum.GetValues(typeof(FolderAttributes)))
            {
                if (value != FolderAttributes.None && (attributes & value) == value)
                {
                    string name = value.ToString();
                    if (value == FolderAttributes.NoSelect) name = "Noselect";
                    if (value == FolderAttributes.NoInferiors) name = "Noinferiors";
                    result.Add("\\" + name);
                }
            }
            return result.ToArray();
        }

        public void CreateFolder(string folder)
        {
            IMailFolder parent = _client.GetFolder(_client.PersonalNamespaces[0]);
            string name = folder;
            int index = folder.LastIndexOf(parent.DirectorySeparator);
            if (index > 0)
            {
                parent = _client.GetFolder(folder.Substring(0, index));
                name = folder.Substring(index + 1);
            }
            parent.Create(name, true);
        }

        public void DeleteFolder(string folder)
        {
            _client.GetFolder(folder).Delete();
        }

        public void RenameFolder(string folder, string newFolder)
        {
            IMailFolder mailFolder = _client.GetFolder(folder);
            IMailFolder parent = _client.GetFolder(_client.PersonalNamespaces[0]);
            string name = newFolder;
            int index = newFolder.LastIndexOf(mailFolder.DirectorySeparator);
            if (index > 0)
            {
                parent = _client.GetFolder(newFolder.Substring(0, index));
                name = newFolder.Substring(index + 1);
            }
            mailFolder.Rename(parent, name);
        }

        /// <summary>SEARCH in the selected folder with the criteria "ALL" or "UNSEEN"; gives UIDs when uid is set, otherwise sequence numbers.</summary>
        public int[] Search(bool uid, string charset, string criteria)
        {
            SearchQuery query;
            // This stub understands only ALL and UNSEEN and ignores the charset argument. LumiSoft
            // sends the criteria and the charset to the server as given.
            switch (criteria.Trim().ToUpperInvariant())
            {
                case "ALL": query = SearchQuery.All; break;
                case "UNSEEN": query = SearchQuery.NotSeen; break;
                default: throw new NotSupportedException("Search criteria: " + criteria);
            }
            IList<UniqueId> uids = _selected.Search(query);
            if (uid)
            {
                return uids.Select(u => (int)u.Id).ToArray();
            }
            if (uids.Count == 0)
            {
                return new int[0];
            }
            return _selected.Fetch(uids, MessageSummaryItems.UniqueId).Select(s => s.Index + 1).OrderBy(s => s).ToArray();
        }

        /// <summary>APPEND of count bytes of msg to folder.</summary>
        public void StoreMessage(string folder, string[] flags, DateTime internalDate, Stream msg, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = msg.Read(buffer, read, count - read);
                if (n <= 0) break;
                read += n;
            }
            MimeMessage message = MimeMessage.Load(new MemoryStream(buffer, 0, read));
            HashSet<string> keywords;
            MessageFlags messageFlags = ParseFlags(flags, out keywords);
            _client.GetFolder(folder).Append(new AppendRequest(message, messageFlags, keywords, new DateTimeOffset(internalDate)));
        }

        public void MoveMessages(bool uid, IMAP_SequenceSet seqSet, string targetFolder, bool expunge)
        {
            IMailFolder destination = _client.GetFolder(targetFolder);
            if (expunge)
            {
                if (uid) _selected.MoveTo(seqSet.ToUids(), destination);
                else _selected.MoveTo(seqSet.ToIndexes(_selected.Count), destination);
            }
            else
            {
                CopyMessages(uid, seqSet, targetFolder);
                StoreMessageFlags(uid, seqSet, IMAP_Flags_SetType.Add, new string[] { "\\Deleted" });
            }
        }

        public void CopyMessages(bool uid, IMAP_SequenceSet seqSet, string targetFolder)
        {
            IMailFolder destination = _client.GetFolder(targetFolder);
            if (uid) _selected.CopyTo(seqSet.ToUids(), destination);
            else _selected.CopyTo(seqSet.ToIndexes(_selected.Count), destination);
        }

        public void Expunge()
        {
            _selected.Expunge();
        }

        public void StoreMessageFlags(bool uid, IMAP_SequenceSet seqSet, IMAP_Flags_SetType setType, string[] flags)
        {
            HashSet<string> keywords;
            MessageFlags messageFlags = ParseFlags(flags, out keywords);
            StoreAction action = setType == IMAP_Flags_SetType.Add ? StoreAction.Add : setType == IMAP_Flags_SetType.Remove ? StoreAction.Remove : StoreAction.Set;
            StoreFlagsRequest request = new StoreFlagsRequest(action, messageFlags, keywords) { Silent = true };
            if (uid) _selected.Store(seqSet.ToUids(), request);
            else _selected.Store(seqSet.ToIndexes(_selected.Count), request);
        }

        /// <summary>FETCH of the given items for each message of the set in the selected folder, reported through the handler's events.</summary>
        public void Fetch(bool uid, IMAP_SequenceSet seqSet, IMAP_Fetch_DataItem[] items, IMAP_Client_FetchHandler handler)
        {
            // This stub serves only the UID, FLAGS, INTERNALDATE, RFC822.HEADER and BODY.PEEK[]
            // items and silently drops any other item in the list. LumiSoft puts every given item
            // into the FETCH command.
            bool wantHeader = items.Any(i => i is IMAP_Fetch_DataItem_Rfc822Header);
            bool wantBody = items.Any(i => i is IMAP_Fetch_DataItem_BodyPeek);
            bool wantUid = items.Any(i => i is IMAP_Fetch_DataItem_Uid);
            bool wantFlags = items.Any(i => i is IMAP_Fetch_DataItem_Flags);
            bool wantDate = items.Any(i => i is IMAP_Fetch_DataItem_InternalDate);

            MessageSummaryItems summaryItems = MessageSummaryItems.UniqueId | MessageSummaryItems.Flags | MessageSummaryItems.InternalDate;
            if (wantHeader) summaryItems |= MessageSummaryItems.Headers;

            IList<IMessageSummary> summaries;
            if (uid)
            {
                summaries = _selected.Fetch(seqSet.ToUids(), summaryItems);
            }
            else
            {
                IList<int> indexes = seqSet.ToIndexes(_selected.Count);
                summaries = indexes.Count == 0 ? new List<IMessageSummary>() : _selected.Fetch(indexes, summaryItems);
            }

            foreach (IMessageSummary summary in summaries.OrderBy(s => s.Index))
            {
                handler.CurrentSeqNo = summary.Index + 1;
                handler.OnNextMessage();
                if (wantUid) handler.OnUID(summary.UniqueId.Id);
                if (wantFlags) handler.OnFlags(FlagsToStrings(summary.Flags, summary.Keywords));
                if (wantDate && summary.InternalDate.HasValue) handler.OnInternalDate(summary.InternalDate.Value.LocalDateTime);
                if (wantHeader)
                {
                    using (MemoryStream header = new MemoryStream())
                    {
                        summary.Headers.WriteTo(header);
                        handler.OnRfc822Header(System.Text.Encoding.UTF8.GetString(header.ToArray()));
                    }
                }
                if (wantBody)
                {
                    IMAP_Client_Fetch_Body_EArgs args = handler.OnBody();
                    if (args.Stream != null)
                    {
                        using (Stream body = _selected.GetStream(summary.UniqueId))
                        {
                            body.CopyTo(args.Stream);
                        }
                        args.OnStoringCompleted();
                    }
                }
            }
        }

        private static string[] FlagsToStrings(MessageFlags? flags, ISet<string> keywords)
        {
            List<string> result = new List<string>();
            if (flags.HasValue)
            {
                foreach (MessageFlags value in new MessageFlags[] { MessageFlags.Seen, MessageFlags.Answered, MessageFlags.Flagged, MessageFlags.Deleted, MessageFlags.Draft, MessageFlags.Recent })
                {
                    if ((flags.Value & value) == value) result.Add("\\" + value.ToString());
                }
            }
            if (keywords != null) result.AddRange(keywords);
            return result.ToArray();
        }

        private static MessageFlags ParseFlags(string[] flags, out HashSet<string> keywords)
        {
            MessageFlags result = MessageFlags.None;
            keywords = new HashSet<string>();
            if (flags == null) return result;
            foreach (string flag in flags)
            {
                if (string.IsNullOrEmpty(flag)) continue;
                MessageFlags value;
                if (flag.StartsWith("\\") && Enum.TryParse(flag.Substring(1), true, out value))
                {
                    result |= value;
                }
                else
                {
                    keywords.Add(flag);
                }
            }
            return result;
        }
    }
}
