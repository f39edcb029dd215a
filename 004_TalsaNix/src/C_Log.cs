/*
 * Writes log entries as rows of Table_Log through a database connection obtained from C_DataModul,
 * and appends plain-text entries to a local file. Add(Exception) condenses an exception into one
 * bounded message and passes it to Add(string, string, string), which inserts the row. The
 * connection is created on first use, replaced when the data module's connection string changes,
 * and kept open until Dispose. Failures while writing to the database are swallowed, while the
 * static file logger lets its exceptions propagate.
 */
using System;
using System.Data.Common;
using System.IO;

namespace TalsaNix
{
    public class C_Log : System.IDisposable
    {
        private C_DataModul _dataModul;
        /// <summary>
        /// Created on the first Add and kept open between calls until Dispose.
        /// </summary>
        private DbConnection dbConnection;
        private bool _disposed;
        /// <summary>
        /// Cap on the stored message length, applied by both Add methods.
        /// </summary>
        private int _maxMessageLength = 2090;

        public C_Log(C_DataModul dataModul)
        {
            this._dataModul = dataModul;
        }

        /// <summary>
        /// A short ToString is logged whole. A long one is logged as the Message, a line break and
        /// the end of ToString, trimmed to exactly the cap: a 100-character message and a
        /// 3000-character ToString give iLengthOver 1012, so the last 1988 characters follow and
        /// the total is 2090. If Substring fails, the plain Message is passed on.
        /// </summary>
        public void Add(Exception ex)
        {

            string errLogMessage = "";
            try
            {
                errLogMessage = ex.Message;
                string origLogMessage = ex.ToString();
                // An exception that was never thrown has no stack trace, so only its Message is
                // used.
                if (ex.InnerException == null & ex.StackTrace == null)
                {
                    origLogMessage = ex.Message;
                }
                int iLengthOver = errLogMessage.Length + origLogMessage.Length - _maxMessageLength + 2;
                if (origLogMessage.Length > _maxMessageLength)
                {
                    errLogMessage = errLogMessage + "\r\n" + origLogMessage.Substring(iLengthOver);
                }
                else
                {
                    errLogMessage = origLogMessage;
                }

            }
            catch
            {
            }

            Add("Error", "", errLogMessage);
        }

        /// <summary>
        /// Inserts one row with a new GUID in 32-digit lowercase form and the local time; a message
        /// longer than the cap keeps only its last 2090 characters. Nothing happens without a data
        /// module, and every failure, such as a null message or a database error, is ignored.
        /// </summary>
        public void Add(string typeName, string commandName, string message)
        {
            try
            {
                if (_dataModul != null)
                {
                    if (message.Length > _maxMessageLength)
                    {
                        message = message.Substring(message.Length - _maxMessageLength);
                    }

                    // A new connection is created whenever the data module's connection string
                    // differs from the one in use.
                    if ((dbConnection == null) || (_dataModul.ConnectionString != dbConnection.ConnectionString))
                    {
                        dbConnection = C_DataModul.CreateDbConnection(_dataModul.ConnectionString);
                    }
                    if (dbConnection.State != System.Data.ConnectionState.Open)
                    {
                        dbConnection.Open();
                    }

                    string command = "INSERT INTO Table_Log (Log_Guid, Log_Type, Log_Command, Log_Message, Log_Date) ";
                    command += " Values (@Log_Guid, @Log_Type, @Log_Command, @Log_Message, @Log_Date)";

                    System.Data.Common.DbCommand dbCommand = C_DataModul.CreateDbCommand(command, dbConnection);
                    dbCommand.Parameters.Add(C_DataModul.CreateDbParameter(dbConnection, "@Log_Guid", Guid.NewGuid().ToString("N").ToLower()));
                    dbCommand.Parameters.Add(C_DataModul.CreateDbParameter(dbConnection, "@Log_Type", typeName));
                    dbCommand.Parameters.Add(C_DataModul.CreateDbParameter(dbConnection, "@Log_Command", commandName));
                    dbCommand.Parameters.Add(C_DataModul.CreateDbParameter(dbConnection, "@Log_Message", message));
                    dbCommand.Parameters.Add(C_DataModul.CreateDbParameter(dbConnection, "@Log_Date", DateTime.Now));
                    dbCommand.ExecuteNonQuery();

                }
            }
            catch
            {
            }
        }

        #region idisposable
        /// <summary>
        /// Closes and releases the connection once; _disposed is set in finally even if closing
        /// fails, so later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (!this._disposed)
                {
                    if (dbConnection != null)
                    {
                        if (dbConnection.State == System.Data.ConnectionState.Open)
                        {
                            dbConnection.Close();
                        }
                        dbConnection.Dispose();
                        dbConnection = null;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                this._disposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Creates the folder and file as needed, then appends a dated header line, a blank line,
        /// the message indented by two spaces and two more blank lines.
        /// </summary>
        public static void AddToLocalLogFile(string logMessage)
        {
            if (!System.IO.Directory.Exists(Path.GetDirectoryName(C_Data.LocalLogFile)))
            {
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(C_Data.LocalLogFile));
            }
            StreamWriter sw;
            if (!File.Exists(C_Data.LocalLogFile))
            {
                sw = new StreamWriter(C_Data.LocalLogFile);
            }
            else
            {
                sw = File.AppendText(C_Data.LocalLogFile);
            }
            sw.WriteLine(string.Format(Properties.Resources.LogLocalFileBegin, DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString()));
            sw.Write("\r\n");
            sw.WriteLine("  {0}", logMessage);
            sw.Write("\r\n");
            sw.Write("\r\n");
            sw.Close();
        }

    }
}
