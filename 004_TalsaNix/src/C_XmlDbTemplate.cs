/*
 * Template data (factory data) as XML files: each *.xml file of a folder is a DataSet written as
 * XML (with or without its schema); every table names a database table, its columns the columns.
 * The first column of a table is its key: on import a row whose key is already stored is skipped,
 * or overwritten when asked. Export writes the template tables (e-mail templates and command
 * words) in that form, one file per table, so a folder exported can be shipped as the Factory
 * folder.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;

namespace TalsaNix
{
    public class C_XmlDbTemplate
    {
        /// <summary>
        /// The tables ExportToXmlTables writes.
        /// </summary>
        private static readonly string[] _templateTables = new string[] { "Table_Template", "Table_Word" };

        private DbConnection _dbConnection;

        public C_XmlDbTemplate(DbConnection dbConnection)
        {
            _dbConnection = dbConnection;
        }

        /// <summary>
        /// Imports every *.xml file of the directory (in name order) in one transaction. Returns
        /// the number of rows inserted or overwritten.
        /// </summary>
        public int ImportFromXmlTables(string directory, bool overwrite)
        {
            int count = 0;
            if (!Directory.Exists(directory))
            {
                throw new DirectoryNotFoundException(directory);
            }
            string[] files = Directory.GetFiles(directory, "*.xml");
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);

            if (_dbConnection.State != ConnectionState.Open)
            {
                _dbConnection.Open();
            }
            DbTransaction dbTransaction = _dbConnection.BeginTransaction();
            try
            {
                foreach (string file in files)
                {
                    DataSet dataSet = new DataSet();
                    dataSet.ReadXml(file);
                    foreach (DataTable table in dataSet.Tables)
                    {
                        count += ImportTable(table, overwrite, dbTransaction);
                    }
                }
                dbTransaction.Commit();
            }
            catch
            {
                if (dbTransaction.Connection != null)
                {
                    dbTransaction.Rollback();
                }
                throw;
            }
            return count;
        }

        /// <summary>
        /// Writes each template table to &lt;directory&gt;\&lt;table&gt;.xml with its schema; the key
        /// column comes first and identity columns are left out (the database numbers them).
        /// </summary>
        public void ExportToXmlTables(string directory)
        {
            Directory.CreateDirectory(directory);
            if (_dbConnection.State != ConnectionState.Open)
            {
                _dbConnection.Open();
            }
            foreach (string tableName in _templateTables)
            {
                DataTable table = new DataTable(tableName);
                DbDataAdapter adapter = C_DataModul.CreateDataAdapter("Select * From " + tableName, _dbConnection);
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adapter.Fill(table);
                DataColumn[] key = table.PrimaryKey;
                table.PrimaryKey = null;
                for (int i = table.Columns.Count - 1; i >= 0; i--)
                {
                    if (table.Columns[i].AutoIncrement)
                    {
                        table.Columns.RemoveAt(i);
                    }
                }
                if (key.Length > 0 && table.Columns.Contains(key[0].ColumnName))
                {
                    key[0].SetOrdinal(0);
                }
                DataSet dataSet = new DataSet("Template");
                dataSet.Tables.Add(table);
                dataSet.WriteXml(Path.Combine(directory, tableName + ".xml"), XmlWriteMode.WriteSchema);
            }
        }

        private int ImportTable(DataTable table, bool overwrite, DbTransaction dbTransaction)
        {
            int count = 0;
            if (table.Columns.Count == 0)
            {
                return count;
            }
            string tableName = Name(table.TableName);
            string keyName = Name(table.Columns[0].ColumnName);

            DbCommand exists = C_DataModul.CreateDbCommand("Select Count(*) From " + tableName + " Where " + keyName + " = @p0", _dbConnection, dbTransaction);
            exists.Parameters.Add(C_DataModul.CreateDbParameter(_dbConnection, "@p0", null));

            string columns = "";
            string values = "";
            string sets = "";
            for (int i = 0; i < table.Columns.Count; i++)
            {
                string column = Name(table.Columns[i].ColumnName);
                columns += (i > 0 ? ", " : "") + column;
                values += (i > 0 ? ", " : "") + "@p" + i;
                if (i > 0)
                {
                    sets += (i > 1 ? ", " : "") + column + " = @p" + i;
                }
            }
            DbCommand insert = C_DataModul.CreateDbCommand("Insert Into " + tableName + " (" + columns + ") Values (" + values + ")", _dbConnection, dbTransaction);
            DbCommand update = null;
            if (sets.Length > 0)
            {
                update = C_DataModul.CreateDbCommand("Update " + tableName + " Set " + sets + " Where " + keyName + " = @p0", _dbConnection, dbTransaction);
            }

            foreach (DataRow row in table.Rows)
            {
                exists.Parameters[0].Value = row[0];
                bool found = Convert.ToInt32(exists.ExecuteScalar()) > 0;
                DbCommand command = found ? (overwrite ? update : null) : insert;
                if (command == null)
                {
                    continue;
                }
                command.Parameters.Clear();
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    command.Parameters.Add(C_DataModul.CreateDbParameter(_dbConnection, "@p" + i, row[i]));
                }
                C_DataModul.FillNullParameters(command);
                count += command.ExecuteNonQuery();
            }
            return count;
        }

        /// <summary>
        /// Table and column names come from the file; brackets keep them plain identifiers.
        /// </summary>
        private static string Name(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }
    }
}
