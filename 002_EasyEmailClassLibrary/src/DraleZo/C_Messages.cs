/*
 * Keeps an in-memory DataSet with a Messages table and a Folders table, and offers helpers around
 * it: formatting of addresses, flags, HTML and attachment headers, SQL WHERE and UPDATE text for a
 * single message, and conversion of folder rows into C_Folder objects and TreeView nodes.
 * FoldersToTreeView builds the tree in row order and stores a C_FolderInfo in each node's Tag,
 * which later rows read to find their parent folder. Server-side moves and copies go through the
 * shared C_Email instance: callers fill a queue of C_MoveMessage items, and MoveMessagesOnServer
 * drains it, grouping consecutive items into batched IMAP calls or POP3 deletes and raising
 * OnMoveMessage as progress. IMAP flag changes go through UpdateFlags using the same C_Email
 * instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using System.Net.Mime;
using System.Net.Mail;
using LumiSoft.Net.MIME;
using LumiSoft.Net.Mail;
using LumiSoft.Net.IMAP;
using System.Diagnostics;
using EasyEmailClassLibrary;
using SoldeDex;

namespace DraleZo
{
	public class C_Messages
	{
		public enum FolderFindMode
		{
			byFoderId,
			byAttributes,
			byFullPathFriendly,
		}

		/// <summary>
		/// Progress payload for OnMoveMessage. MaxPossition is the queue length when
		/// MoveMessagesOnServer starts. Possition counts flushed batches and is set to MaxPossition
		/// on the final event. Folder is the target folder, or null on the opening event.
		/// </summary>
		public class MoveMessageArg
		{
			int _possition = 0;
			int _maxPossition = 0;
			C_Folder _folder = null;
			C_MoveMessage.TMessageCommand _messageCommand = C_MoveMessage.TMessageCommand.MoveMessage;
			public MoveMessageArg(C_MoveMessage.TMessageCommand messageCommand, int maxPossition, int possition, C_Folder folder)
			{
				_messageCommand = messageCommand;
				_maxPossition = maxPossition;
				_possition = possition;
				_folder = folder;
			}
			public C_MoveMessage.TMessageCommand MessageCommand
			{
				get { return _messageCommand; }
				set { _messageCommand = value; }
			}
			public int Possition
			{
				get { return _possition; }
				set { _possition = value; }
			}
			public int MaxPossition
			{
				get { return _maxPossition; }
				set { _maxPossition = value; }
			}
			public C_Folder Folder
			{
				get { return _folder; }
				set { _folder = value; }
			}
		}

		public delegate void MoveMessageDelegate(MoveMessageArg arg);
		/// <summary>
		/// Backing field for OnMoveMessage; the public add and remove accessors forward to it. It
		/// is raised only from MoveMessagesOnServer, and every raise checks it for null, so having
		/// no subscribers is allowed.
		/// </summary>
		event MoveMessageDelegate _OnMoveMessage = null;
		public event MoveMessageDelegate OnMoveMessage
		{
			add
			{
				_OnMoveMessage += value;
			}
			remove
			{
				_OnMoveMessage -= value;
			}
		}

		/// <summary>
		/// The single C_Email instance through which every IMAP move, copy, flag store and POP3
		/// delete in this class is sent.
		/// </summary>
		C_Email email = new C_Email();
		C_Data _data = new C_Data();

		DataSet dsMessages;
		DataTable _tableMessages = null;
		/// <summary>
		/// Prefers the "Messages" table of the current DataSet. It falls back to the _tableMessages
		/// field when DataSet has been set to null or replaced by one without a table of that name.
		/// </summary>
		public DataTable TableMessages
		{
			get
			{
				if (dsMessages != null && dsMessages.Tables.Contains("Messages"))
				{
					return dsMessages.Tables["Messages"];
				}
				else
					return _tableMessages;
			}
		}
		DateTime _dateTimeFolderUpdate = DateTime.Now;

		Queue<C_UpdateFlag> _updateFlagsQueue = new Queue<C_UpdateFlag>();
		public Queue<C_UpdateFlag> UpdateFlagsQueue
		{
			get { return _updateFlagsQueue; }
			set { _updateFlagsQueue = value; }
		}
		Queue<C_UpdateFlag> _updateFlagsQueueTimer = new Queue<C_UpdateFlag>();
		public Queue<C_UpdateFlag> UpdateFlagsQueueTimer
		{
			get { return _updateFlagsQueueTimer; }
			set { _updateFlagsQueueTimer = value; }
		}

		/// <summary>
		/// Callers can fill this queue and pass it to MoveMessagesOnServer, which empties it. The
		/// setter lets the whole queue be swapped.
		/// </summary>
		Queue<C_MoveMessage> _moveMessagesQueue = new Queue<C_MoveMessage>();
		public Queue<C_MoveMessage> MoveMessagesQueue
		{
			get { return _moveMessagesQueue; }
			set { _moveMessagesQueue = value; }
		}

		/// <summary>
		/// Building the DataSet here means TableMessages and MessageToDataRow have a Messages table
		/// to work with right after construction.
		/// </summary>
		public C_Messages()
		{
			dsMessages = CreateDataSetMessages();
		}

		/// <summary>
		/// Column list padded with a space on each side, so it can be spliced between SELECT and
		/// FROM without extra spacing. Every name in it is a column that CreateDataTableMessages
		/// creates.
		/// </summary>
		static string _fieldsMessages = " EmailFrom, Subject, Date, Id, ServerIncoming, LoginName, FolderId, MessageUid, Flags, Size, IsAttachment, Stat ";
		public static string FieldsMessages
		{
			get { return _fieldsMessages; }
		}

		public DataSet DataSet
		{
			get { return dsMessages; }
			set { dsMessages = value; }
		}

		#region Data

		/// <summary>
		/// The tables are named "Messages" and "Folders"; TableMessages looks the first one up by
		/// that exact name.
		/// </summary>
		public DataSet CreateDataSetMessages()
		{
			DataSet dataSet = new DataSet("DATASET");
			dataSet.Tables.Add(CreateDataTableMessages());
			dataSet.Tables.Add(CreateDataTableFolders());
			return dataSet;
		}

		/// <summary>
		/// Columns added without a type are strings. Id, Size, the account, folder, buddy and
		/// sub-message ids, and IsAttachment are int. The two bodies and Source hold raw bytes.
		/// </summary>
		public DataTable CreateDataTableMessages()
		{
			DataTable table = new DataTable("Messages");
			table.Columns.Add("Id", typeof(int));

			table.Columns.Add("Flags");
			table.Columns.Add("Date");
			table.Columns.Add("ServerIncoming");
			table.Columns.Add("LoginName");
			table.Columns.Add("MessageUid");
			table.Columns.Add("Size", typeof(int));
			table.Columns.Add("Subject");
			table.Columns.Add("MessageId");

			table.Columns.Add("AccountId", typeof(int));
			// FolderId is int in this table, while CreateDataTableFolders types its FolderId
			// column as long.
			table.Columns.Add("FolderId", typeof(int));
			table.Columns.Add("FolderIdOriginal", typeof(int));
			table.Columns.Add("BuddyId", typeof(int));
			table.Columns.Add("SubMessageId", typeof(int));

			table.Columns.Add("Read");
			table.Columns.Add("ConfirmRead");
			table.Columns.Add("Stat");

			table.Columns.Add("MessageType");
			table.Columns.Add("EmailFrom");
			table.Columns.Add("SenderIp");
			table.Columns.Add("EmailTo");
			table.Columns.Add("ReturnPath");
			table.Columns.Add("ReturnReceipt");

			table.Columns.Add("Recipients");
			table.Columns.Add("Cc");
			table.Columns.Add("Bcc");
			table.Columns.Add("ReceivedDate");
			table.Columns.Add("Expires");
			table.Columns.Add("BuddyEmail");
			table.Columns.Add("Priority");

			table.Columns.Add("BodyType");
			table.Columns.Add("BodyEncoding");
			table.Columns.Add("BodySearch");
			table.Columns.Add("SubjectSearch");
			table.Columns.Add("AttachmentsText");

			table.Columns.Add("ContentType");
			table.Columns.Add("Attachments");
			table.Columns.Add("IsAttachment", typeof(int));

			table.Columns.Add("BodyText", typeof(byte[]));
			table.Columns.Add("BodyHtml", typeof(byte[]));
			table.Columns.Add("Source", typeof(byte[]));
			SetTableMessages(table);

			return table;
		}

		public static void SetTableMessages(DataTable tab)
		{
			return;
		}

		public DataTable CreateDataTableFolders()
		{
			DataTable tab = new DataTable("Folders");

			tab.Columns.Add("Id", typeof(int));
			tab.Columns.Add("AccountId", typeof(int));
			tab.Columns.Add("AccountName");

			tab.Columns.Add("FolderIndex", typeof(int));

			tab.Columns.Add("FolderId", typeof(long));
			tab.Columns.Add("ParentFolderId", typeof(long));

			tab.Columns.Add("LoginName");
			tab.Columns.Add("ServerIncoming");

			tab.Columns.Add("Priority");

			tab.Columns.Add("Name");
			tab.Columns.Add("FullPath");
			tab.Columns.Add("NameFriendly");
			tab.Columns.Add("FullPathFriendly");
			tab.Columns.Add("FolderType");
			tab.Columns.Add("Delimiter");
			tab.Columns.Add("Attributes");

			tab.Columns.Add("Date");

			SetTableFolders(tab);
			return tab;
		}

		public static void SetTableFolders(DataTable tab)
		{
			return;
		}

		/// <summary>
		/// Adds one row per entry in folders.Values. If FolderToRow throws, the exception is stored
		/// in folders.Exceptions and the partly filled row is still added, so the row count always
		/// equals the folder count.
		/// </summary>
		public DataTable FolderToDataTable(C_Folders folders)
		{
			DataTable table = CreateDataTableFolders();
			DataRow row;
			foreach (C_Folder folder in folders.Values)
			{
				row = table.NewRow();
				try { FolderToRow(folder, row); }
				catch (Exception ex)
				{
					folders.Exceptions.Add(ex);
				}
				table.Rows.Add(row);
				// SetModified only works on an Unchanged row, so AcceptChanges must come first.
				// The result is that each row has state Modified rather than Added, and a data
				// adapter would send it as an update, not an insert.
				row.AcceptChanges();
				row.SetModified();
			}
			return table;
		}

		public void FolderToRow(C_Folder folder, DataRow row)
		{
			return;
		}

		public void SaveFolders(C_Folders folders)
		{
			return;
		}

		public DataTable
			LoadFolders(C_Account account)
		{
			DataTable tabFolders = null;

			return tabFolders;
		}

		public void SaveData(DataSet dataSet)
		{
			return;
		}

		public string GetClientMessageFlags(C_Account account, long folderId, string messageUid)
		{
			return null;
		}

		public void UpdateMessageFlags(C_Folder folder, string messageUid, string flagsStr)
		{
			return;
		}

		public DataRow GetMessageRow(C_Account account, long folderId, string messageUid)
		{
			return GetMessageRow(account, folderId, messageUid, DateTime.MinValue);
		}

		public DataRow GetMessageRow(C_Account account, long folderId, string messageUid, DateTime messageDate)
		{
			return GetMessageRow(account.ServerIncoming, account.LoginName, folderId, messageUid);
		}

		public DataRow GetMessageRow(string serverIncoming, string loginName, long folderId, string messageUid)
		{
			DataRow rowMessage = null;

			return rowMessage;
		}

		public DataSet GetFolderMessagesInfo(C_Folder folder)
		{
			DataSet messages = new DataSet("DATASET");

			return messages;
		}

		public DataSet GetFolderMessages(C_Folder folder)
		{
			DataSet messages = new DataSet("DATASET");

			return messages;
		}

		/// <summary>
		/// Returns the text from the first '*' on, including the '*': "12*abc" gives "*abc". Null,
		/// or a string with no '*', comes back unchanged.
		/// </summary>
		public string GetUid(string source)
		{
			if (source != null)
			{
				int i = source.IndexOf('*');
				if (i >= 0)
				{
					return source.Substring(i);
				}
			}
			return source;
		}

		public DataRow MessageToDataRow(C_Folder folder, C_Email.EmailMessageIncoming messageIncoming)
		{
			DataRow rowMessage = this.TableMessages.NewRow();
			return rowMessage;
		}

		public DbParameterCollection MessageToParameters(C_Folder folder, C_Email.EmailMessageIncoming messageIncoming, string[] flags, string messageUid, int seqNumber, string stat, DateTime internalDate)
		{
			DbParameterCollection parameters = null;
			return parameters;
		}

		private static string DateFromReceived(string received)
		{
			string strDate = null;

			return strDate;
		}

		/// <summary>
		/// Splits on ';' and ',' before parsing, so a display name that contains a comma is broken
		/// into two parts. Each part that MailAddress accepts becomes "&lt;addr&gt;" or "Name
		/// &lt;addr&gt;". A null emailList throws at Split.
		/// </summary>
		public string EmailToString(string emailList)
		{
			string emails = null;
			string[] addresses = emailList.Split(';', ',');
			foreach (string address in addresses)
			{
				string email = null;
				try
				{
					MailAddress mail = new MailAddress(address);
					email = "<" + mail.Address + ">";
					if (!string.IsNullOrEmpty(mail.DisplayName))
					{
						email = mail.DisplayName + " " + email;
					}
				}
				catch
				{
					// A part MailAddress rejects is kept exactly as written. For an empty
					// emailList, the single empty part lands here, and the result after trimming
					// is "".
					email = address;
				}
				emails += email + ", ";
			}
			return emails.Trim(',', ' ');
		}

		/// <summary>
		/// The key is lowercased before the lookup, so an entry stored under a key with capitals is
		/// not found. A missing key gives "" rather than null.
		/// </summary>
		private static string GetMimeContent(C_MimePart mimePart, string keyName)
		{
			string attValue = "";
			keyName = keyName.ToLower();
			if (mimePart.Content.ContainsKey(keyName))
			{
				attValue = mimePart.Content[keyName].Value;
			}
			return attValue;
		}

		/// <summary>
		/// Produces two strings. attachmentStr is "&lt;DATASET&gt;" followed by one "&lt;ROW
		/// .../&gt;" per attachment, where each attribute is a MIME header name and its value with
		/// CRLF removed and double quotes written as &amp;quot;, then "&lt;/DATASET&gt;".
		/// attachmentText lists the attachment names separated by ';'. With no attachments, both
		/// stay empty. An exception outside the per-entity handler is swallowed and leaves whatever
		/// was built so far.
		/// </summary>
		private static void AddAttachments(Mail_Message message, out string attachmentText, out string attachmentStr)
		{
			attachmentText = string.Empty;
			attachmentStr = string.Empty;

			bool first = true;

			try
			{
				foreach (MIME_Entity entity in message.Attachments)
				{
					if (first)
					{
						// The opening tag is written once, before the first entity. The closing
						// tag is written only if the loop ran at least once.
						attachmentStr = attachmentStr + "<DATASET>";
					}

					MIME_h_ContentDisposition contentDisposition;
					string fileName;

					try
					{
						contentDisposition = null;

						contentDisposition = entity.ContentDisposition;
						if (contentDisposition != null && contentDisposition.Param_FileName != null)
						{
							attachmentStr = attachmentStr + "<ROW ";

							foreach (MIME_h header in entity.Header)
							{
								attachmentStr = attachmentStr + " " + header.Name + "=\"" + header.ValueToString().Replace("\r\n", "").Replace("\"", "&quot;") + "\"";
							}
							attachmentStr = attachmentStr + "/>";

							// The outer condition already requires a file name, so this branch is
							// always taken. The encoded name follows a ';' when text already exists.
							if (contentDisposition.Param_FileName != null)
							{
								fileName = contentDisposition.Param_FileName;
								if (!string.IsNullOrEmpty(attachmentText))
								{
									attachmentText = attachmentText + ";";
								}
								attachmentText = attachmentText + C_Mime.GetEncodedFileName(fileName);
							}
							else if (entity.ContentType.Param_Name != null)
							{
								attachmentText = attachmentText + entity.ContentType.Param_Name + ";";
							}
						}
						else
						{
							// This path runs when there is no Content-Disposition or it has no
							// filename. The name comes from the Content-Type name parameter, which
							// may be null; in that case the ';' separator is still written with
							// nothing after it.
							attachmentStr = attachmentStr + "<ROW ";
							foreach (MIME_h header in entity.Header)
							{
								attachmentStr = attachmentStr + " " + header.Name + "=\"" + header.ValueToString().Replace("\r\n", "").Replace("\"", "&quot;") + "\"";
							}
							attachmentStr = attachmentStr + "/>";

							if (!string.IsNullOrEmpty(attachmentText))
							{
								attachmentText = attachmentText + ";";
							}
							attachmentText = attachmentText + entity.ContentType.Param_Name;
						}
					}
					catch
					{
						// Fallback when reading the disposition or its parameters throws. The
						// headers are written as a ROW again, and the name is taken through a
						// System.Net.Mime.ContentType built from the entity's type and name
						// parameter. If this also fails, the entity adds nothing further.
						try
						{
							attachmentStr = attachmentStr + "<ROW ";
							foreach (MIME_h header in entity.Header)
							{
								attachmentStr = attachmentStr + " " + header.Name + "=\"" + header.ValueToString().Replace("\r\n", "").Replace("\"", "&quot;") + "\"";
							}
							attachmentStr = attachmentStr + "/>";

							System.Net.Mime.ContentType contentType = new System.Net.Mime.ContentType();
							contentType.MediaType = entity.ContentType.TypeWithSubtype;
							contentType.Name = entity.ContentType.Param_Name;

							if (!string.IsNullOrEmpty(attachmentText))
							{
								attachmentText = attachmentText + ";";
							}

							attachmentText = attachmentText + contentType.Name;
						}
						catch
						{
						}
					}

					first = false;
				}
				if (!first)
				{
					attachmentStr = attachmentStr + "</DATASET>";
				}
			}
			catch
			{
			}
		}

		public DbParameterCollection MessageToParameters(C_Folder folder, MailMessage message, string flagsStr, string messageUid)
		{
			DbParameterCollection parameters = null;
			return parameters;
		}

		/// <summary>
		/// Joins the string form of each address with ", ", then trims commas, semicolons and
		/// spaces from both ends. An empty collection gives "".
		/// </summary>
		public static string GetDecodedEmailAddr(MailAddressCollection addresses)
		{
			string str = string.Empty;
			foreach (MailAddress address in addresses)
			{
				str += GetDecodedEmailAddr(address) + ", ";
			}
			return str.Trim(',', ';', ' ');
		}

		/// <summary>
		/// Rebuilds the address from its Address and DisplayName and uses MailAddress's own string
		/// form. A null address gives "".
		/// </summary>
		private static string GetDecodedEmailAddr(MailAddress email)
		{
			string decodedStr = string.Empty;
			if (email != null)
			{
				MailAddress da = new MailAddress(email.Address, email.DisplayName);
				decodedStr = decodedStr + da;
			}
			return decodedStr;
		}

		private static string AddBody(MailMessage message, string bodyType, DbParameterCollection parameters)
		{
			if (message.BodyEncoding == null)
			{
				Debug.Print("message.BodyEncoding == null");
			}
			
			return bodyType;
		}

		private string AddBody(C_Email.EmailMessageIncoming messageIncoming, DbParameterCollection parameters, Mail_Message message, string bodyType)
		{
			if (messageIncoming.MessageEncoding == null)
			{
				Debug.Print("messageIncoming.MessageEncoding == null");
			}

			return bodyType;
		}

		/// <summary>
		/// Adds "&lt;html&gt;" at the front if that exact lowercase text is missing, then
		/// "&lt;/body&gt;" and "&lt;/html&gt;" at the end if each is missing. Example:
		/// "&lt;p&gt;x&lt;/p&gt;" becomes the DOCTYPE line followed by
		/// "&lt;html&gt;&lt;p&gt;x&lt;/p&gt;&lt;/body&gt;&lt;/html&gt;". A null input throws at
		/// LastIndexOf.
		/// </summary>
		public string CorrectHtml(string html)
		{
			string str = html;
			if (str.LastIndexOf("<html>") < 0)
			{
				str = "<html>" + str;
			}

			if (str.LastIndexOf("</body>") < 0)
			{
				str = str + "</body>";
			}

			if (str.LastIndexOf("</html>") < 0)
			{
				str = str + "</html>";
			}

			// The DOCTYPE is prepended without any check, so passing already corrected HTML
			// through again adds a second DOCTYPE.
			str = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">" + str;

			return str;
		}

		public static string GetBaseAsciiString(string bodySearch, Encoding bodyEncoding)
		{
			return bodySearch;
		}

		/// <summary>
		/// Strips tags first, then decodes four entities. Because &amp;amp; is decoded last, text
		/// such as "&amp;amp;lt;" ends as "&amp;lt;" and is not turned into "&lt;" by the earlier
		/// steps.
		/// </summary>
		private static string RemoveHtmlTags(string bodyText)
		{
			bodyText = C_HtmlRemoval.StripTagsRegexCompiled(bodyText);
			if (bodyText != null)
			{
				bodyText = Global_Fun.ReplaceStrEx(bodyText, "&lt;", "<");
				bodyText = Global_Fun.ReplaceStrEx(bodyText, "&gt;", ">");
				bodyText = Global_Fun.ReplaceStrEx(bodyText, "&nbsp;", " ");
				bodyText = Global_Fun.ReplaceStrEx(bodyText, "&amp;", "&");
			}
			return bodyText;
		}

		/// <summary>
		/// Null gives "", otherwise the flags are joined with commas: {"\Seen", "\Flagged"} gives
		/// "\Seen,\Flagged". An empty array also gives "".
		/// </summary>
		public static string FlagsToStr(string[] flags)
		{
			string flagsStr = string.Empty;
			if (flags != null)
			{
				flagsStr = string.Join(",", flags);
			}
			return flagsStr;
		}

		public static string GetLoginName(string fullName)
		{
			if (fullName != null)
			{
				fullName = fullName.ToLower();
				int ind = fullName.IndexOf('@');
				if (ind >= 0)
				{
					fullName = fullName.Substring(0, ind);
				}
			}
			return fullName;
		}
		#endregion

		#region Folders

		public int CreateTableMessages()
		{
			int countTables = 0;
			return countTables;
		}

		public DataRow FindFolderRow(DataRow messageRow)
		{
			DataRow rowFolder = null;


			return rowFolder;
		}
		
		/// <summary>
		/// Builds a case-insensitive LIKE filter on the Attributes column, with quotes doubled by
		/// EscapeSql. Example: "\Trash" gives lower(Attributes) LIKE '%\trash%'. The characters %
		/// and _ in attributeStr are not escaped and act as wildcards. A null attributeStr throws
		/// at ToLower.
		/// </summary>
		public C_Folder GetSpecialFolder(C_Account account, string attributeStr)
		{
			return GetFolder(account, "lower(Attributes) LIKE '%" + EscapeSql(attributeStr.ToLower()) + "%'");
		}

		public C_Folder GetFolder(C_Account account, string sqlWhere)
		{
			C_Folder folder = null;

			return folder;
		}

		public DataTable GetFolders(C_Account account, string sqlWhere)
		{
			DataTable tabFolders = null;

			return tabFolders;
		}
		#endregion

		#region Delete

		/// <summary>
		/// Wraps the single uid in a one-item list so that deletion has one code path through
		/// DeleteMessages.
		/// </summary>
		public int DeleteMessage(C_Folder folder, string messageUid)
		{
			List<string> messageUids = new List<string>();
			messageUids.Add(messageUid);
			return DeleteMessages(folder, messageUids);
		}

		public int DeleteMessages(C_Folder folder, List<string> uids)
		{
			int affected = 0;

			return affected;
		}

		public int MoveToFolder(C_Folder folder, string messageUid, C_Folder toFolder)
		{
			int affected = -1;

			return affected;
		}

		public int CopyToFolder(C_Folder folder, string messageUid, C_Folder toFolder)
		{
			int affected = -1;

			return affected;
		}

		public string CreateCopyFolderSql(C_Folder folder, string messageUid, C_Folder toFolder)
		{
			string sqlText = string.Empty;

			return sqlText;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal: it's becomes
		/// it''s. Null passes through as null, and string concatenation then treats it as empty.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Two nulls count as the same folder and one null does not. Otherwise FullPath is compared
		/// with ordinal, case-sensitive string equality. The account is not compared here;
		/// MoveMessagesOnServer compares server and login separately.
		/// </summary>
		private static bool SameFolder(C_Folder a, C_Folder b)
		{
			if (a == null || b == null)
				return a == b;
			return a.FullPath == b.FullPath;
		}

		/// <summary>
		/// Matches one message by lowercased server, login name with the domain part removed by
		/// GetLoginName, folder id and uid. FolderId is written as a quoted literal.
		/// </summary>
		private static string CreateWhereMessageUid(C_Folder folder, string messageUid)
		{
			string sqlText = " WHERE ";
			sqlText = sqlText + "lower(ServerIncoming)='" + EscapeSql(folder.Account.ServerIncomingToLower) + "' ";
			sqlText = sqlText + " AND lower(LoginName)='" + EscapeSql(C_Messages.GetLoginName(folder.Account.LoginNameToLower)) + "' ";
			sqlText = sqlText + " AND FolderId='" + folder.FolderId + "' ";
			sqlText = sqlText + " AND MessageUid='" + EscapeSql(messageUid) + "' ";
			return sqlText;
		}

		/// <summary>
		/// Uses the same four conditions as CreateWhereMessageUid and sets FolderId to the target
		/// folder's id. The source folder supplies the account and the old FolderId.
		/// </summary>
		public static string CreateMoveFolderSql(C_Folder folder, string messageUid, C_Folder toFolder)
		{
			string sqlText = "UPDATE Messages SET FolderId = '" + toFolder.FolderId + "' WHERE ";
			sqlText = sqlText + "lower(ServerIncoming)='" + EscapeSql(folder.Account.ServerIncomingToLower) + "' ";
			sqlText = sqlText + " AND lower(LoginName)='" + EscapeSql(C_Messages.GetLoginName(folder.Account.LoginNameToLower)) + "' ";
			sqlText = sqlText + " AND FolderId='" + folder.FolderId + "' ";
			sqlText = sqlText + " AND MessageUid='" + EscapeSql(messageUid) + "' ";
			return sqlText;
		}

		/// <summary>
		/// Builds the tree in a single pass over the rows. A row whose ParentFolderId is set is
		/// attached only if a node with the parent's key already exists anywhere in the tree;
		/// otherwise it is skipped without notice. Parents must therefore come before their
		/// children in tabFolders. Any exception ends the pass silently and leaves a partial tree,
		/// and an empty table adds no root.
		/// </summary>
		public static void FoldersToTreeView(DataTable tabFolders, TreeView treeView, C_Account account)
		{
			bool first = true;
			TreeNode nodeRoot = null;
			C_Folder parentFolder = null;
			try
			{
				foreach (DataRow row in tabFolders.Rows)
				{
					TreeNode node = null;

					// The root node is keyed and captioned from the first row's server and login
					// only. It carries no Tag, so top-level folders get a null parent folder.
					if (first)
					{
						string shortDomainName = C_Account.GetDomainShorName(C_Functions.GetFieldValueString(row, "ServerIncoming"));
						string captionRoot = shortDomainName + " (" + C_Functions.GetFieldValueString(row, "LoginName") + ")";
						nodeRoot = treeView.Nodes.Add(MakeKey(row, null), captionRoot);
						first = false;
					}
					bool b = true;
					if (b)
					{
						if (row["ParentFolderId"] != System.DBNull.Value)
						{
							string keyParentFolder = MakeKey(row, "ParentFolderId");
							// Searches all levels, because the parent can be at any depth. MakeKey
							// gives a parent's FolderId key and a child's ParentFolderId key the
							// same text.
							TreeNode[] parentNodes = treeView.Nodes.Find(keyParentFolder, true);
							if (parentNodes != null && parentNodes.Length > 0)
							{
								string key = MakeKey(row, "FolderId");
								// Adding the node to the tree's root collection and then removing
								// it creates a node with its key and text set, so it can then be
								// attached under the parent found by the search.
								node = treeView.Nodes.Add(key, C_Functions.GetFieldValueString(row, "NameFriendly"));
								node.Remove();
								SetNodeFont(treeView, node);
								parentNodes[0].Nodes.Add(node);
							}
						}
						else
						{
							string key = MakeKey(row, "FolderId");
							node = nodeRoot.Nodes.Add(key, C_Functions.GetFieldValueString(row, "NameFriendly"));
							SetNodeFont(treeView, node);
						}

						// Each created node gets a C_FolderInfo holding its row, the account and a
						// C_Folder. The C_Folder's parent is read from the parent node's Tag,
						// which is what lets deeper rows link to their ancestors.
						if (node != null)
						{
							parentFolder = null;
							if (node.Parent != null)
							{
								if (node.Parent.Tag is C_FolderInfo)
								{
									C_FolderInfo folderInfo = (C_FolderInfo)node.Parent.Tag;
									parentFolder = folderInfo.Folder;
								}
							}
							C_Folder folder = C_Messages.FolderFromFolderRow(account, parentFolder, row);
							C_FolderInfo folderInfoClient = new C_FolderInfo(row, account);
							folderInfoClient.Folder = folder;
							node.Tag = folderInfoClient;
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Uses the first character of Delimiter, or '/' when it is empty. Attributes are split on
		/// ',' or ';' with empty entries dropped, so "\HasNoChildren;\Trash" gives two entries; an
		/// empty string gives null.
		/// </summary>
		public static C_Folder FolderFromFolderRow(C_Account account, C_Folder parentFolder, DataRow row)
		{
			string delimiter = C_Functions.GetFieldValueString(row, "Delimiter");
			char chDelimiter = '/';
			if (!string.IsNullOrEmpty(delimiter))
			{
				chDelimiter = delimiter[0];
			}
			string attributesStr = C_Functions.GetFieldValueString(row, "Attributes");
			string[] attributes = null;
			if (!string.IsNullOrEmpty(attributesStr))
			{
				attributes = attributesStr.Split(new Char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
			}
			C_Folder folder = new C_Folder(account, parentFolder,
				C_Functions.GetFieldValueInteger(row, "FolderIndex"), C_Functions.GetFieldValueLong(row, "FolderId"), C_Functions.GetFieldValueString(row, "FullPath"),
				C_Functions.GetFieldValueString(row, "FullPathFriendly"), chDelimiter,
				attributes);
			// FolderType is parsed without regard to case. An empty or unknown value throws inside
			// the try and leaves the folder's FolderType as the constructor set it.
			try
			{
				folder.FolderType = (C_Folders.FolderType)Enum.Parse(typeof(C_Folders.FolderType), C_Functions.GetFieldValueString(row, "FolderType"), true);
			}
			catch { }
			return folder;
		}

		/// <summary>
		/// Gives each folder node an 8-point font in the tree's font family and the system
		/// ControlText color.
		/// </summary>
		public static void SetNodeFont(TreeView treeView, TreeNode node)
		{
			node.NodeFont = new System.Drawing.Font(treeView.Font.FontFamily, 8);
			node.ForeColor = System.Drawing.Color.FromName("ControlText");
		}

		/// <summary>
		/// Key format: LoginName=['u'] ServerIncoming=['s'] FolderId=['5']. A null field name
		/// leaves out the FolderId part, which is how the root key is made. Because the text for
		/// ParentFolderId 5 equals the text for FolderId 5, a child's parent key matches its
		/// parent's own key.
		/// </summary>
		private static string MakeKey(DataRow row, string folderIdFieldName)
		{
			string key = "LoginName=['" + row["LoginName"].ToString() + "'] ServerIncoming=['" + row["ServerIncoming"].ToString() + "']";
			if (folderIdFieldName != null)
				key = key + " FolderId=['" + row[folderIdFieldName].ToString() + "']";
			return key;
		}

		private static string MakeKey(string folderName)
		{
			string key = "LoginName=[''],ServerIncoming=[''],FolderId=['']FolderName=['" + folderName + "']";
			return key;
		}

		public void MoveToSpecialFolder(DataRow rowMessage, string specialFolderAttr)
		{
			return;
		}

		/// <summary>
		/// Handles one item. moveMessagePrev is set to the same item, so the account-change check
		/// is false. The result is at most one IMAP call, which is a \Deleted flag store for a
		/// trash target or a move otherwise and passes the item's Expunge setting, plus a POP3
		/// delete when the source is the inbox.
		/// </summary>
		private void MoveMessage(C_MoveMessage moveMessage)
		{
			string imapUids = string.Empty;
			List<string> popUids = new List<string>();
			string uids = string.Empty;
			C_MoveMessage moveMessagePrev = null;
			if (moveMessagePrev == null) { moveMessagePrev = moveMessage; }

			if (moveMessagePrev.Folder.Account.ServerIncomingToLower != moveMessage.Folder.Account.ServerIncomingToLower
				|| moveMessagePrev.Folder.Account.LoginNameToLower != moveMessage.Folder.Account.LoginNameToLower)
			{
				imapUids = imapUids.TrimEnd(',');
				if (!string.IsNullOrEmpty(imapUids))
				{
					email.MoveMessagesIMAP(moveMessagePrev.Folder, moveMessagePrev.ToFolder.FullPath, imapUids, true, false);
					imapUids = string.Empty;
					moveMessagePrev = moveMessage;
				}
			}

			if (moveMessage.Folder.Account.ServerTypeIncoming == C_Email.AccountType.IMAP)
			{
				imapUids = imapUids + moveMessage.MessageUid + ",";
			}

			if (moveMessage.Folder.Account.ServerTypeIncoming == C_Email.AccountType.POP3)
			{
				popUids.Add(moveMessage.MessageUid);
			}

			imapUids = imapUids.TrimEnd(',');
			if (!string.IsNullOrEmpty(imapUids))
			{
				if (!moveMessagePrev.IsTrashFolder)
				{
					email.MoveMessagesIMAP(moveMessagePrev.Folder, moveMessagePrev.ToFolder.FullPath, imapUids, true, moveMessagePrev.Expunge);
				}
				else
				{
                    email.StoreMessageFlagsIMAP(moveMessagePrev.Folder, true, imapUids, IMAP_Flags_SetType.Add, @"\Deleted", moveMessagePrev.Expunge);
				}
			}

			if (popUids.Count > 0 && moveMessagePrev.IsInboxFolder)
			{
				email.DeleteMessagesPOP3(moveMessagePrev.Folder, popUids);
			}
		}

		/// <summary>
		/// Loads the account's folder rows and passes them to FoldersToTreeView in the order they
		/// were loaded.
		/// </summary>
		public void LoadFoldersTreeView(C_Account account, TreeView treeViewFolders)
		{
			DataTable tabFolders = LoadFolders(account);
			C_Messages.FoldersToTreeView(tabFolders, treeViewFolders, account);
		}

		/// <summary>
		/// Acts only on IMAP accounts; other account types are ignored. Commas and spaces are
		/// trimmed from both ends of the uid list, so " 4,5, " becomes "4,5". A list that is empty
		/// after trimming sends nothing. A null messagesStr throws on an IMAP account.
		/// </summary>
		public void UpdateFlags(C_UpdateFlag updateFlag, string messagesStr)
		{
			if (updateFlag.Folder.Account.ServerTypeIncoming == C_Email.AccountType.IMAP)
			{
				messagesStr = messagesStr.Trim(new char[] { ',', ' ' });
				if (!string.IsNullOrEmpty(messagesStr))
				{
					email.StoreMessageFlagsIMAP(updateFlag.Folder, true, messagesStr, updateFlag.SetType, updateFlag.FlagsStr);
				}
			}
		}

		public void MoveMessagesToFolderEnqueue(DataRow[] rows, C_Messages.FolderFindMode folderFindMode, string findText, Queue<C_MoveMessage> moveMessagesQueue)
		{
			return;
		}

		public void CopyMessagesToFolderEnqueue(DataRow[] rows, C_Messages.FolderFindMode folderFindMode, string findText, Queue<C_MoveMessage> moveMessagesQueue)
		{
			return;
		}

		/// <summary>
		/// Sends queued moves and copies to the server in batches. Consecutive IMAP entries that
		/// share server, login, command, source folder and target folder are joined into one comma-separated UID list, so three
		/// moves from one account become one call with "7,8,9". The queue is drained, so it is
		/// empty on return.
		/// </summary>
		public void MoveMessagesOnServer(Queue<C_MoveMessage> moveMessagesQueue)
		{
			string imapUids = string.Empty;
			List<string> popUids = new List<string>();
			C_MoveMessage moveMessagePrev = null;

			// Maximum and position count different things: the maximum is the number of queued
			// messages, while the position counts flushed batches. Example: 5 items in 2 batches
			// report 0/5 at start, 1/5 after the first flush and 5/5 at the end.
			int maxPossition = moveMessagesQueue.Count;
			int possition = 0;

			// The opening event carries the Undefined command and no folder, and it is raised even
			// when the queue is empty.
			if (_OnMoveMessage != null)
				_OnMoveMessage(new MoveMessageArg(C_MoveMessage.TMessageCommand.Undefined, maxPossition, possition, null));

			while (moveMessagesQueue.Count > 0)
			{
				C_MoveMessage moveMessage = moveMessagesQueue.Dequeue();

				// The first item seeds the batch, so the change check below is false for it.
				if (moveMessagePrev == null) { moveMessagePrev = moveMessage; }

				// A change of server, login, command, source folder or target folder closes the
				// current batch. Entries still
				// accumulated under the previous item are flushed with the previous item's folders
				// before the new item starts a batch.
				if (moveMessagePrev.Folder.Account.ServerIncomingToLower != moveMessage.Folder.Account.ServerIncomingToLower
					|| moveMessagePrev.Folder.Account.LoginNameToLower != moveMessage.Folder.Account.LoginNameToLower
					|| moveMessagePrev.MessageCommand != moveMessage.MessageCommand
					|| !SameFolder(moveMessagePrev.Folder, moveMessage.Folder)
					|| !SameFolder(moveMessagePrev.ToFolder, moveMessage.ToFolder))
				{
					// POP3 uids collected under the previous item belong to its account, so they
					// are handled there before the new item starts its own list.
					if (popUids.Count > 0 && moveMessagePrev.IsInboxFolder && !moveMessagePrev.Folder.Account.LeaveDeletedMessages && moveMessagePrev.MessageCommand == C_MoveMessage.TMessageCommand.MoveMessage)
					{
						email.DeleteMessagesPOP3(moveMessagePrev.Folder, popUids);
					}
					// The POP3 list is reset whether or not it was deleted. Uids from a copy
					// batch, or from an account that keeps deleted messages, are dropped without
					// any server call.
					popUids = new List<string>();
					imapUids = imapUids.TrimEnd(',');
					if (!string.IsNullOrEmpty(imapUids))
					{
						if (moveMessagePrev.MessageCommand == C_MoveMessage.TMessageCommand.MoveMessage)
							{ email.MoveMessagesIMAP(moveMessagePrev.Folder, moveMessagePrev.ToFolder.FullPath, imapUids, true, false); }

						if (moveMessagePrev.MessageCommand == C_MoveMessage.TMessageCommand.CopyMessage)
							{ email.CopyMessagesIMAP(moveMessagePrev.Folder, moveMessagePrev.ToFolder.FullPath, imapUids, true, false); }

						// The progress counter advances only when a batch was
						// actually flushed. Listeners therefore get one progress event per flushed
						// batch, not per message.
						imapUids = string.Empty;
						moveMessagePrev = moveMessage;
						possition++;
						if (_OnMoveMessage != null)
							_OnMoveMessage(new MoveMessageArg(moveMessagePrev.MessageCommand, maxPossition, possition, moveMessagePrev.ToFolder));
					}
					// The batch moves to the new item even when nothing was flushed, for example
					// after a batch that held only POP3 uids.
					moveMessagePrev = moveMessage;
				}

				// IMAP uids are appended with a trailing comma, which TrimEnd removes before each
				// call. POP3 uids are kept in a list. Items of any other account type add nothing.
				if (moveMessage.Folder.Account.ServerTypeIncoming == C_Email.AccountType.IMAP)
				{
					imapUids = imapUids + moveMessage.MessageUid + ",";
				}

				if (moveMessage.Folder.Account.ServerTypeIncoming == C_Email.AccountType.POP3)
				{
					popUids.Add(moveMessage.MessageUid);
				}
			}

			imapUids = imapUids.TrimEnd(',');
			if (!string.IsNullOrEmpty(imapUids))
			{
				// IsTrashFolder is checked only for this final batch. Batches flushed inside the
				// loop always use a plain move or copy.
				if (!moveMessagePrev.IsTrashFolder)
				{
					if (moveMessagePrev.MessageCommand == C_MoveMessage.TMessageCommand.MoveMessage)
						{ email.MoveMessagesIMAP(moveMessagePrev.Folder, moveMessagePrev.ToFolder.FullPath, imapUids, true, false); }
					if (moveMessagePrev.MessageCommand == C_MoveMessage.TMessageCommand.CopyMessage)
						{ email.CopyMessagesIMAP(moveMessagePrev.Folder, moveMessagePrev.ToFolder.FullPath, imapUids, true, false); }
				}
				else
				{
					// A move to trash becomes a \Deleted flag store with expunge set on the source
					// folder, instead of a move. A copy to trash is still copied.
					if (moveMessagePrev.MessageCommand == C_MoveMessage.TMessageCommand.MoveMessage)
					{
						email.StoreMessageFlagsIMAP(moveMessagePrev.Folder, true, imapUids, IMAP_Flags_SetType.Add, @"\Deleted", true);
					}
					if (moveMessagePrev.MessageCommand == C_MoveMessage.TMessageCommand.CopyMessage)
						{ email.CopyMessagesIMAP(moveMessagePrev.Folder, moveMessagePrev.ToFolder.FullPath, imapUids, true, false); }
				}
			}

			// POP3 uids left here belong to the final batch. They are deleted on
			// the server only when the last item is an inbox move and the account does not keep
			// deleted messages. POP3 has no folders, so a copy never deletes.
			if (popUids.Count > 0 && moveMessagePrev.IsInboxFolder && !moveMessagePrev.Folder.Account.LeaveDeletedMessages && moveMessagePrev.MessageCommand == C_MoveMessage.TMessageCommand.MoveMessage)
			{
				email.DeleteMessagesPOP3(moveMessagePrev.Folder, popUids);
			}

			// Forces the position to the maximum on the final event. The event is skipped when the
			// queue was empty, because moveMessagePrev is then still null.
			possition = maxPossition;
			if (_OnMoveMessage != null && moveMessagePrev != null)
				_OnMoveMessage(new MoveMessageArg(moveMessagePrev.MessageCommand, maxPossition, possition, moveMessagePrev.ToFolder));
		}

		public void RenameFolder(C_Account account, string fullPath, string newFullPath)
		{
			return;
		}
		#endregion
	}

	/// <summary>
	/// Holder kept in TreeNode.Tag that links a folder row, its account and the built C_Folder.
	/// FoldersToTreeView reads the Folder of a parent node's holder when it creates each child
	/// folder.
	/// </summary>
	public class C_FolderInfo
	{
		DataRow _row;
		public C_FolderInfo(DataRow folderRow, C_Account account)
		{
			_row = folderRow;
			_account = account;
		}

		public DataRow Row
		{
			get { return _row; }
			set { _row = value; }
		}

		C_Folder _folder = null;
		public C_Folder Folder
		{
			get { return _folder; }
			set { _folder = value; }
		}

		C_Account _account = null;
		public C_Account Account
		{
			get { return _account; }
			set { _account = value; }
		}
	}
}
