/*
 * Data module of the automatic import: the import sources (Table_ImportSet) for the settings grid
 * and the reader, and the reading of a source, either the unsubscribe-list web service (type
 * "web", ServiceReferenceUnsubscribe) or a tab-separated text file given by path or URL (type
 * "txt"). Texts are tables: a header line with the column names, then one line per record; an
 * empty line ends a table, and the tables after the first are information (e.g. the account's
 * limits of the web service).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace TalsaNix
{
    public class C_DataModulAutoImport
    {
        /// <summary>
        /// Same placeholder key as C_AutoReader.ReadTest uses for the service hash.
        /// </summary>
        private const string _hashKey = "HMAC_KEY_PLACEHOLDER";

        private C_DataModul _dataModul;
        private DataTable _dataTableAutoImport = new DataTable("Table_ImportSet");
        private BindingSource _bindingSourceAutoImport = new C_BindingSource(new System.ComponentModel.Container());

        public C_DataModulAutoImport(C_DataModul dataModul)
        {
            _dataModul = dataModul;
            _bindingSourceAutoImport.DataSource = _dataTableAutoImport;
            _dataTableAutoImport.TableNewRow += _dataTableAutoImport_TableNewRow;
            _bindingSourceAutoImport.AddingNew += _bindingSourceAutoImport_AddingNew;
        }

        /// <summary>
        /// The import sources last loaded.
        /// </summary>
        public DataTable DataTableAutoImport
        {
            get { return _dataTableAutoImport; }
        }

        /// <summary>
        /// Binding source over DataTableAutoImport; a new source (row) gets its key and defaults.
        /// </summary>
        public BindingSource BindingSourceAutoImport
        {
            get { return _bindingSourceAutoImport; }
        }

        private void _bindingSourceAutoImport_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            e.NewObject = ((DataView)_bindingSourceAutoImport.List).AddNew();
        }

        private void _dataTableAutoImport_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            SetDefault(e.Row, "IMP_GUID", Guid.NewGuid().ToString("N"));
            SetDefault(e.Row, "IMP_TYPE", "web");
            SetDefault(e.Row, "IMP_CODEPAGE", Encoding.UTF8.CodePage);
            SetDefault(e.Row, "IMP_ENABLED", true);
            SetDefault(e.Row, "IMP_ERRORBREAK", false);
        }

        private static void SetDefault(DataRow row, string column, object value)
        {
            if (row.Table.Columns.Contains(column))
            {
                row[column] = value;
            }
        }

        /// <summary>
        /// Source types for the type column: shown text (Key) and stored type (Value).
        /// </summary>
        public static BindingSource BindImportSource()
        {
            Dictionary<string, string> sources = new Dictionary<string, string>();
            sources.Add(Properties.Resources.ImportSourceWeb, "web");
            sources.Add(Properties.Resources.ImportSourceTxt, "txt");
            return new BindingSource(sources, null);
        }

        /// <summary>
        /// Loads the import sources selected by the SQL into DataTableAutoImport.
        /// </summary>
        public DataTable Load(string sql)
        {
            return _dataModul.Fill(_dataTableAutoImport, sql);
        }

        /// <summary>
        /// Writes the added, changed and deleted import sources.
        /// </summary>
        public int Save(DataTable tableAutoImport)
        {
            int count = _dataModul.Update(tableAutoImport);
            tableAutoImport.AcceptChanges();
            return count;
        }

        /// <summary>
        /// The records of the web-service account (login), as text.
        /// </summary>
        public string GetList(string login, string password)
        {
            string ownerEn = C_Encrypt256.EncryptRJ256((login ?? "").ToLower());
            ServiceReferenceUnsubscribe.ServiceClient client = new ServiceReferenceUnsubscribe.ServiceClient();
            try
            {
                // Every record is asked for; the ones already imported are skipped by the reader.
                return client.GetList(ownerEn, password, Hash(ownerEn), DateTime.MinValue, "txt", -1);
            }
            finally
            {
                Close(client);
            }
        }

        /// <summary>
        /// The text of a source file given by path or URL, read in the encoding.
        /// </summary>
        public string GetList(string uri, Encoding encoding)
        {
            Uri address;
            if (Uri.TryCreate(uri, UriKind.Absolute, out address) && !address.IsFile)
            {
                using (WebClient webClient = new WebClient())
                {
                    webClient.Encoding = encoding;
                    return webClient.DownloadString(address);
                }
            }
            return File.ReadAllText(uri, encoding);
        }

        /// <summary>
        /// Records waiting at the web service for each of the accounts (comma separated): a table
        /// of "email" and "count".
        /// </summary>
        public DataTable GetCountTable(string accountNames)
        {
            ServiceReferenceUnsubscribe.ServiceClient client = new ServiceReferenceUnsubscribe.ServiceClient();
            string text;
            try
            {
                text = client.GetCount(C_Encrypt256.EncryptRJ256(accountNames));
            }
            finally
            {
                Close(client);
            }
            // Error answers of the service start with "!"; the message follows the fourth character.
            if (text != null && text.StartsWith("!"))
            {
                throw new Exception(text.Substring(Math.Min(4, text.Length)));
            }
            return DataTableFromTxt(text, Encoding.UTF8, null, "\t") ?? new DataTable();
        }

        /// <summary>
        /// The first table of the text (null for no text); with info, the following tables are added
        /// to it. The text is already decoded, the encoding names where it came from.
        /// </summary>
        public DataTable DataTableFromTxt(string text, Encoding encoding, DataSet info, string separator)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            string[] separators = new string[] { separator };
            DataTable result = null;
            DataTable table = null;
            foreach (string line in lines)
            {
                if (line.Trim().Length == 0)
                {
                    table = null;
                    continue;
                }
                string[] cells = line.Split(separators, StringSplitOptions.None);
                if (table == null)
                {
                    if (result != null && info == null)
                    {
                        break;
                    }
                    table = new DataTable(result == null ? "Table_Source" : "Info" + info.Tables.Count);
                    foreach (string cell in cells)
                    {
                        string name = cell.Trim();
                        string unique = name;
                        for (int i = 2; table.Columns.Contains(unique); i++)
                        {
                            unique = name + i;
                        }
                        table.Columns.Add(unique, typeof(string));
                    }
                    if (result == null)
                    {
                        result = table;
                    }
                    else
                    {
                        info.Tables.Add(table);
                    }
                    continue;
                }
                DataRow row = table.NewRow();
                for (int i = 0; i < cells.Length && i < table.Columns.Count; i++)
                {
                    row[i] = cells[i];
                }
                table.Rows.Add(row);
            }
            return result;
        }

        /// <summary>
        /// Trims spaces and enclosing quotes from every value and drops the rows left empty.
        /// </summary>
        public static void TableCorrection(DataTable table)
        {
            if (table == null)
            {
                return;
            }
            for (int r = table.Rows.Count - 1; r >= 0; r--)
            {
                DataRow row = table.Rows[r];
                bool empty = true;
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    string value = row[c] as string;
                    if (value != null)
                    {
                        value = value.Trim();
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            value = value.Substring(1, value.Length - 2).Trim();
                        }
                        row[c] = value;
                        if (value.Length > 0)
                        {
                            empty = false;
                        }
                    }
                }
                if (empty)
                {
                    table.Rows.RemoveAt(r);
                }
            }
            table.AcceptChanges();
        }

        /// <summary>
        /// HMAC-MD5 of the text, upper-case hex (the check value the service expects).
        /// </summary>
        private static string Hash(string text)
        {
            using (HMACMD5 hmac = new HMACMD5(Encoding.ASCII.GetBytes(_hashKey)))
            {
                StringBuilder hash = new StringBuilder();
                foreach (byte b in hmac.ComputeHash(Encoding.ASCII.GetBytes(text)))
                {
                    hash.Append(b.ToString("X2"));
                }
                return hash.ToString();
            }
        }

        private static void Close(ServiceReferenceUnsubscribe.ServiceClient client)
        {
            try
            {
                client.Close();
            }
            catch
            {
                client.Abort();
            }
        }
    }
}
