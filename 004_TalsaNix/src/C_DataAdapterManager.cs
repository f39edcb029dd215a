/*
 * Hands out DbDataAdapter objects from a static cache, keyed by a lower-cased name. A cached
 * adapter is reused only if its select command has the same select text, the same connection
 * string, the same timeout and the same transaction; otherwise a new one is built through
 * C_DataModul.CreateDataAdapter. The returned adapter has all four commands rebound to the
 * caller's connection. Each command connection that is still closed is then opened.
 * Errors from opening, lookup and rebinding are swallowed step by step, and any failure on the
 * cache path falls back to a fresh, uncached adapter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace TalsaNix
{
    public class C_DataAdapterManager
    {
        /// <summary>
        /// Shared by every caller for the life of the process and never cleared. Keys are
        /// lower-cased first, so "Mail" and "MAIL" land on the same entry.
        /// </summary>
        private static SortedDictionary<string, DbDataAdapter> _adapters = new SortedDictionary<string, DbDataAdapter>();

        /// <summary>
        /// A null tableOrAdapterName skips the cache in both directions, so every such call builds
        /// a new adapter. dbTransaction must be the very same object as the cached select command's
        /// transaction for reuse.
        /// </summary>
        public static DbDataAdapter CreateDataAdapter(string sql, DbConnection dbConnection, string tableOrAdapterName, DbTransaction dbTransaction = null)
        {
            DbDataAdapter result = null;

            try
            {
                try
                {
                    // Opening here is best effort. A failed open is ignored and tried again per
                    // command near the end.
                    if (dbConnection.State == ConnectionState.Closed)
                    {
                        dbConnection.Open();
                    }
                }
                catch
                {
                }

                if (tableOrAdapterName != null)
                {
                    tableOrAdapterName = tableOrAdapterName.ToLower();
                    DbDataAdapter tmpDataAdapter = null;

                    try
                    {
                        if (_adapters.Keys.Contains(tableOrAdapterName))
                        {
                            tmpDataAdapter = _adapters[tableOrAdapterName];
                        }
                    }

                    catch { }

                    // Reuse needs the same select text and compares connection settings, not
                    // connection objects. Two connections with the same string and a 15-second
                    // timeout match. A cached adapter bound
                    // to transaction T is rejected when the caller passes null, and a new adapter
                    // then replaces it under that name.
                    if (tmpDataAdapter != null &&
                        tmpDataAdapter.SelectCommand != null &&
                        tmpDataAdapter.SelectCommand.CommandText == sql &&
                        tmpDataAdapter.SelectCommand.Connection.ConnectionString == dbConnection.ConnectionString && tmpDataAdapter.SelectCommand.Connection.ConnectionTimeout == dbConnection.ConnectionTimeout &&
                        tmpDataAdapter.SelectCommand.Transaction == dbTransaction)
                    {
                        result = tmpDataAdapter;
                    }
                }

                if (result == null)
                {
                    result = C_DataModul.CreateDataAdapter(sql, dbConnection, true, dbTransaction);
                }
                else
                {
                    // A reused adapter already has this select text, so its insert, update and
                    // delete commands still match it.
                    result.SelectCommand.CommandText = sql;
                }

                // A null command throws NullReferenceException here, which the empty catch
                // absorbs, so adapters without some commands still pass through.
                try { result.SelectCommand.Connection = dbConnection; }
                catch { }

                try { result.InsertCommand.Connection = dbConnection; }
                catch { }

                try { result.UpdateCommand.Connection = dbConnection; }
                catch { }

                try { result.DeleteCommand.Connection = dbConnection; }
                catch { }

                if (tableOrAdapterName != null)
                {
                    // Stored after rebinding, so the entry always holds the adapter most recently
                    // handed out under that name.
                    _adapters[tableOrAdapterName] = result;
                }
            }
            catch
            {
                // Any exception on the cache path lands here and yields a fresh adapter that is
                // not put into the cache.
                result = C_DataModul.CreateDataAdapter(sql, dbConnection, true, dbTransaction);
            }

            try
            {
                // Each command's connection is checked and opened in its own try, so one failing
                // open does not stop the others.
                if (result.SelectCommand != null && result.SelectCommand.Connection.State == ConnectionState.Closed)
                {
                    result.SelectCommand.Connection.Open();
                }
            }
            catch
            {
            }


            try
            {
                if (result.InsertCommand != null && result.InsertCommand.Connection.State == ConnectionState.Closed)
                {
                    result.InsertCommand.Connection.Open();
                }
            }
            catch
            {
            }

            try
            {
                if (result.UpdateCommand != null && result.UpdateCommand.Connection.State == ConnectionState.Closed)
                {
                    result.UpdateCommand.Connection.Open();
                }
            }
            catch
            {
            }

            try
            {
                if (result.DeleteCommand != null && result.DeleteCommand.Connection.State == ConnectionState.Closed)
                {
                    result.DeleteCommand.Connection.Open();
                }
            }
            catch
            {
            }

            return result;
        }
    }
}
