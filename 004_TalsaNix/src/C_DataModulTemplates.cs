/*
 * Stores and reads mail templates in Table_Template through C_DataModul. A template name can carry
 * a language and version prefix, which AddToTemplates splits off before it inserts or refreshes
 * the row. UpdateUserTemplate finds a row by name and language and rewrites its content, while
 * GetTemplate reads content under the same language rule. String values go into the SQL text after
 * EscapeSql, and binary content is passed as a command parameter.
 */
using System;
using System.Text;
using System.Data.Common;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace TalsaNix
{
    /// <summary>
    /// Class C_DataModulTemplates
    /// </summary>
    public class C_DataModulTemplates
    {
        private C_DataModul _dataModul;

        public C_DataModulTemplates(C_DataModul dataModul)
        {
            _dataModul = dataModul;
        }

        public C_DataModul DataModul
        {
            get
            {
                return _dataModul;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, which concatenates as an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The file name without extension becomes the template name. The text is read as UTF-8 and
        /// encoded back, so a byte order mark in the file is not stored.
        /// </summary>
        public int AddToTemplates(DbConnection dbConnection, string templateFilePath, bool isUserTemplate = true, DbTransaction dbTransaction = null)
        {
            string templateName = Path.GetFileNameWithoutExtension(templateFilePath);
            string content = File.ReadAllText(templateFilePath, System.Text.Encoding.UTF8);
            byte[] mimeContent = System.Text.Encoding.UTF8.GetBytes(content);
            return AddToTemplates(dbConnection, templateName, mimeContent, isUserTemplate, dbTransaction);
        }

        /// <summary>
        /// Add Template File to Templates
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="templateName"></param>
        /// <param name="mimeContent"></param>
        /// <param name="isUserTemplate"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public int AddToTemplates(DbConnection dbConnection, string templateName, byte[] mimeContent, bool isUserTemplate = true, DbTransaction dbTransaction = null)
        {
            int rows = 0;
            try
            {
                string language = null;
                string typeVersion = null;
                string templateNameX = templateName;
                int pos; 
                if (templateName != null)
                {
                    // A name made of language, version, # and name is split apart, e.g.
                    // de12#Invoice gives language de, version 12 and name Invoice. With # at
                    // position 2 the version is empty, and names without such a # keep language
                    // and version null.
                    pos = templateName.IndexOf("#");
                    if (pos >= 2)
                    {
                        templateNameX = templateName.Substring(pos + 1);
                        language = templateName.Substring(0, 2);
                        typeVersion = templateName.Substring(2, pos-2);
                    }
                }

                DataTable tableTemplate = new DataTable("Table_Template");
                // For a null name EscapeSql yields null, so the query matches rows whose Eml_Name
                // is empty or null.
                string sql = "Select * From Table_Template Where Eml_Name = '" + EscapeSql(templateNameX) + "' ";
                if (templateNameX == null)
                {
                    sql += " OR Eml_Name is null ";
                }

                tableTemplate = _dataModul.Fill(tableTemplate, sql, dbTransaction);
                bool saveFile = false;
                DataRow rowTemplate = null;
                if (tableTemplate != null)
                {
                    if (tableTemplate.Rows.Count > 0)
                    {
                        rowTemplate = tableTemplate.Rows[0];
                        string version = Global_FunLib.GetFieldValueString(rowTemplate, "Eml_Version");
                        if (templateNameX != null)
                        {
                            // An existing row whose stored version already equals the parsed one
                            // is left untouched, and 0 is returned.
                            if (version == typeVersion)
                            {
                                return rows;
                            }
                        }
                    }
                    else
                    {
                        // A new row gets a fresh Guid and is added to the table only after all its
                        // fields are set.
                        rowTemplate = tableTemplate.NewRow();
                        saveFile = true;

                        rowTemplate["Eml_Guid"] = Guid.NewGuid().ToString("N");
                    }

                    if (templateNameX == null)
                    {
                        templateNameX = string.Empty;
                    }

                    rowTemplate["Eml_Name"] = templateNameX;
                    rowTemplate["Eml_Language"] = language;
                    rowTemplate["Eml_Version"] = typeVersion;
                    rowTemplate["Eml_Content"] = mimeContent;
                    rowTemplate["Eml_UserTemplate"] = isUserTemplate;
                    rowTemplate["Eml_DateTime"] = DateTime.Now;

                    if (saveFile)
                    {
                        tableTemplate.Rows.Add(rowTemplate);
                    }

                    // Any error during lookup or write is swallowed and reported as 0 rows.
                    rows = _dataModul.Update(tableTemplate, dbTransaction);
                }
            }
            catch
            {
            }
            return rows;
        }


        /// <summary>
        /// DeleteTemplate
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="templateName"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public int DeleteTemplate(DbConnection dbConnection, string templateName, bool onlyUserTemplate = true, DbTransaction dbTransaction = null)
        {
            // Deletes every row with that name, by default only rows flagged as user templates,
            // and returns the affected count. Database errors reach the caller.
            int rows = 0;
            string sql = "Delete From Table_Template Where  Eml_Name = '" + EscapeSql(templateName) + "' ";
            if (onlyUserTemplate)
            {
                sql += " AND (Eml_UserTemplate = 1) ";
            }
            DbCommand dbCommand = C_DataModul.CreateDbCommand(sql, dbConnection, dbTransaction);
            rows = dbCommand.ExecuteNonQuery();
            return rows;
        }

        /// <summary>
        /// Fill
        /// </summary>
        /// <param name="tableTemplate"></param>
        /// <param name="sql"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public DataTable Fill(DataTable tableTemplate, string sql = "Select * from Table_Template Order by Eml_Name ", DbTransaction dbTransaction = null)
        {
            return _dataModul.Fill(tableTemplate, sql, dbTransaction);
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="tableTemplate"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public int Update(DataTable tableTemplate, DbTransaction dbTransaction = null)
        {
            return _dataModul.Update(tableTemplate, dbTransaction);
        }

        /// <summary>
        /// UpdateUserTemplate
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="templateName"></param>
        /// <param name="mimeContent"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public int UpdateUserTemplate(DbConnection dbConnection, string templateName, 
            byte[] mimeContent, string language = null, bool isUserTemplate = true, DbTransaction dbTransaction = null)
        {
            // -1 is returned when no row matches. The connection is opened here if it is not
            // already open.
            int rows = -1;
            try
            {
                if (dbConnection.State != ConnectionState.Open)
                {
                    dbConnection.Open();
                }
                // With a language given, rows of that language and language-neutral rows both
                // match; without one, only language-neutral rows do. The first Eml_Guid found is
                // then updated by the Guid overload.
                string sql = "Select Eml_Guid from Table_Template Where Eml_Name ='" + EscapeSql(templateName) + "'";
                if (isUserTemplate)
                {
                    sql += " AND (Eml_UserTemplate = 1) ";
                }
                if (language != null)
                {
                    sql += " AND (Eml_Language = '" + EscapeSql(language) + "' OR Eml_Language = '' OR Eml_Language is null)";
                }
                else
                {
                    sql += " AND (Eml_Language = '' OR Eml_Language is null)";
                }
                sql += " Order by Eml_Name ";

                DbCommand dbCommand = C_DataModul.CreateDbCommand(sql, dbConnection, dbTransaction);
                object ret = dbCommand.ExecuteScalar();
                if (ret != null)
                {
                    rows = UpdateUserTemplate(dbConnection, Global_FunLib.GuidFromObject(ret), mimeContent, isUserTemplate, dbTransaction);
                }
            }
            catch
            {
                throw;
            }
            return rows;
        }

        /// <summary>
        /// UpdateUserTemplate
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="templateGuid"></param>
        /// <param name="mimeContent"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public int UpdateUserTemplate(DbConnection dbConnection, Guid templateGuid, 
            byte[] mimeContent, bool isUserTemplate=true, DbTransaction dbTransaction = null)
        {
            // Only Eml_Content changes. The content is passed as a parameter, while the Guid, in
            // 32-digit N format, is written into the SQL text. With isUserTemplate set, a row not
            // flagged as a user template is left unchanged and 0 rows are reported.
            int rows = -1;
            try
            {
                if (dbConnection.State != ConnectionState.Open)
                {
                    dbConnection.Open();
                }
                string sql = string.Format("Update Table_Template Set Eml_Content = @Eml_Content Where Eml_Guid = '{0}'", templateGuid.ToString("N"));
                if (isUserTemplate)
                {
                    sql += " AND (Eml_UserTemplate = 1) ";
                }
                DbCommand dbCommand = C_DataModul.CreateDbCommand(sql, dbConnection, dbTransaction);
                DbParameter dbParameterContent = C_DataModul.CreateDbParameter(dbConnection, "@Eml_Content", mimeContent);
                dbCommand.Parameters.Add(dbParameterContent);
                rows = dbCommand.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            return rows;
        }

        /// <summary>
        /// GetTemplate
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="templateName"></param>
        /// <param name="language"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public byte[] GetTemplate(DbConnection dbConnection, string templateName, string language = null, DbTransaction dbTransaction = null)
        {
            // Returns the content of the first row matching name and language, under the same
            // language rule as UpdateUserTemplate, or null when none matches. Unlike that method,
            // it does not open the connection itself.
            byte[] mimeContent = null;
            string sql = "Select Eml_Content from Table_Template Where Eml_Name ='" + EscapeSql(templateName) + "'";
            if (language != null)
            {
                sql += " AND (Eml_Language = '" + EscapeSql(language) + "' OR Eml_Language = '' OR Eml_Language is null)";
            }
            else
            {
                sql += " AND (Eml_Language = '' OR Eml_Language is null)";
            }
            sql += " Order by Eml_Name ";
            DbCommand dbCommand = C_DataModul.CreateDbCommand(sql, dbConnection, dbTransaction);

            object ret = dbCommand.ExecuteScalar();
            if (ret != null)
            {
                mimeContent = (byte[])ret;
            }

            return mimeContent;
        }
    }
}
