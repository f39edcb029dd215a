/*
 * Copies one incoming mail account and its server folder between a C_Folder and a DataRow whose
 * columns carry the "Pop_" prefix. LoadFromRow reads each column, falling back to fixed values
 * when enum names or the port do not parse, and decrypts the stored password. SaveToRow writes the
 * same columns back, enums as their names so LoadFromRow can parse them, and encrypts the
 * password. Both methods change the Account object hanging off the folder, so it must exist before
 * either is called.
 */
using DraleZo;
using System;

using System.Data;


namespace SoldeDex
{
    public class C_FolderTable
    {
        public static void LoadFromRow(C_Folder folder, DataRow row)
        {
            // The account is edited in place, so every other holder of this account object sees
            // the loaded values.
            C_Account account = folder.Account;

            // The type is always SERVER whatever the row holds; SaveToRow does not store it.
            folder.FolderType = C_Folders.FolderType.SERVER;
            folder.FolderId = C_Functions.GetFieldValueInteger(row, "Pop_FolderId");
            folder.FullPath = C_Functions.GetFieldValueString(row, "Pop_Folder");
            folder.FullPathFriendly = C_Functions.GetFieldValueString(row, "Pop_FolderFriendly");
            folder.DeleteMessageAfterRead = C_Functions.GetFieldValueBoolean(row, "Pop_DeleteMessage", false);

            account.AccountName = C_Functions.GetFieldValueString(row, "Pop_AccountName");

            try
            {
                // Enum.Parse throws on an empty or unmatched name, and the catch then picks POP3;
                // a numeric string is also accepted by Enum.Parse.
                account.ServerTypeIncoming = (C_Email.AccountType)Enum.Parse(typeof(C_Email.AccountType), C_Functions.GetFieldValueString(row, "Pop_ServerType"));
            }
            catch
            {
                account.ServerTypeIncoming = C_Email.AccountType.POP3;
            }

            account.ServerIncoming = C_Functions.GetFieldValueString(row, "Pop_Server");

            int port = 110;  // default port for incoming

            // TryParse sets port to 0 when it fails, so the default is assigned again: "" or "abc"
            // give 110, "995" gives 995.
            if (!int.TryParse(C_Functions.GetFieldValueString(row, "Pop_Port"), out port))
            {
                port = 110;
            }

            account.PortIncoming = port;
            account.UseSslIncoming = C_Functions.GetFieldValueBoolean(row, "Pop_UseSsl", false);

            account.LoginName = C_Functions.GetFieldValueString(row, "Pop_LoginName");
            // The column holds the encrypted form written by SaveToRow through
            // C_AesEncryption.Encrypt.
            account.Password = C_AesEncryption.Decrypt(C_Functions.GetFieldValueString(row, "Pop_Password"));

            try
            {
                account.AuthenticationMethod = (C_Email.AuthenticationMethod)Enum.Parse(typeof(C_Email.AuthenticationMethod), C_Functions.GetFieldValueString(row, "Pop_AuthenticationMethod"));
            }
            catch
            {
                // An empty or unknown name falls back to TEXT.
                account.AuthenticationMethod = C_Email.AuthenticationMethod.TEXT;
            }

            account.EmailAddress = C_Functions.GetFieldValueString(row, "Pop_Email");

            try
            {
                // Same rule again: an empty or unknown name becomes None.
                account.EncryptionType = (C_Email.EncryptionType)Enum.Parse(typeof(C_Email.EncryptionType), C_Functions.GetFieldValueString(row, "Pop_EncryptionType"));
            }
            catch
            {
                account.EncryptionType = C_Email.EncryptionType.None;
            }

            account.EnableReceiving = C_Functions.GetFieldValueBoolean(row, "Pop_Enabled", true);
            account.RememberPassword = C_Functions.GetFieldValueBoolean(row, "Pop_RememberPassword", true);
            account.IsDefaultAccount = C_Functions.GetFieldValueBoolean(row, "Pop_IsDefault", false);
        }

        /// <summary>
        /// Writes every column LoadFromRow reads; a missing column name makes the DataRow indexer
        /// throw, leaving the columns before it already written.
        /// </summary>
        public static void SaveToRow(C_Folder folder, DataRow row)
        {
            C_Account account = folder.Account;

            row["Pop_FolderId"] = folder.FolderId;
            row["Pop_Folder"] = folder.FullPath;
            row["Pop_FolderFriendly"] = folder.FullPathFriendly;
            row["Pop_DeleteMessage"] = folder.DeleteMessageAfterRead;

            row["Pop_AccountName"] = account.AccountName;
            // Stored as the member name so Enum.Parse in LoadFromRow restores the same value.
            row["Pop_ServerType"] = account.ServerTypeIncoming.ToString();
            row["Pop_Server"] = account.ServerIncoming;
            row["Pop_Port"] = account.PortIncoming;
            row["Pop_UseSsl"] = account.UseSslIncoming;

            row["Pop_LoginName"] = account.LoginName;
            row["Pop_Password"] = C_AesEncryption.Encrypt(account.Password);

            row["Pop_AuthenticationMethod"] = account.AuthenticationMethod.ToString();

            row["Pop_Enabled"] = account.EnableReceiving;
            row["Pop_Email"] = account.EmailAddress;

            row["Pop_RememberPassword"] = account.RememberPassword;

            row["Pop_EncryptionType"] = account.EncryptionType.ToString();

            row["Pop_IsDefault"] = account.IsDefaultAccount;
        }
    }
}
