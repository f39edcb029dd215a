/*
 * Data module of the mail accounts (Table_Pop): fills and saves the account DataSet and hands the
 * accounts over as mail folders for the e-mail reader.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using DraleZo;
using SoldeDex;

namespace TalsaNix
{
    public class C_DataModulAccount
    {
        private C_DataModul _dataModul;
        private DataSet _dataSetAccount;

        public C_DataModulAccount(C_DataModul dataModul)
        {
            _dataModul = dataModul;
        }

        /// <summary>
        /// Fills Table_Pop of the DataSet with every account; the DataSet is kept for Folders.
        /// </summary>
        public DataSet Fill(DataSet dataSetAccount, DbTransaction dbTransaction)
        {
            _dataSetAccount = _dataModul.Fill(dataSetAccount, "Select * From Table_Pop Order By Pop_AccountName", "Table=Table_Pop", dbTransaction);
            return _dataSetAccount;
        }

        /// <summary>
        /// Writes the added, changed and deleted accounts of Table_Pop.
        /// </summary>
        public int Update(DataSet dataSetAccount)
        {
            _dataSetAccount = dataSetAccount;
            DataTable tablePop = dataSetAccount.Tables["Table_Pop"];
            if (tablePop == null)
            {
                return 0;
            }
            return _dataModul.Update(tablePop);
        }

        /// <summary>
        /// The inbox folder of every account of the last filled DataSet that may receive mail.
        /// </summary>
        public List<C_Folder> Folders
        {
            get
            {
                List<C_Folder> folders = new List<C_Folder>();
                if (_dataSetAccount != null && _dataSetAccount.Tables.Contains("Table_Pop"))
                {
                    foreach (DataRow row in _dataSetAccount.Tables["Table_Pop"].Rows)
                    {
                        if (row.RowState == DataRowState.Deleted)
                        {
                            continue;
                        }
                        C_Folder folder = new C_Folder(new C_Account(), null, folders.Count, 0L, "INBOX", "INBOX", '/', new string[] { });
                        C_FolderTable.LoadFromRow(folder, row);
                        if (folder.Account.EnableReceiving)
                        {
                            folders.Add(folder);
                        }
                    }
                }
                return folders;
            }
        }
    }
}
