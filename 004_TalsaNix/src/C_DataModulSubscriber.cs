using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.Common;
using System.Web;
using FirebirdSql.Data.FirebirdClient;
using System.Net.Mail;
using System.Globalization;
using System.ComponentModel;
using System.Threading;

namespace TalsaNix
{
    /// <summary>
    /// Class for Campiagnlistng mass emails.   
    /// </summary>
    public class C_DataModulSubscriber
    {
        /// <summary>
        /// Holds the exception from the background adapter update of the last insert-mode import.
        /// The completion handler assigns it from the worker's Result, which is null after a
        /// successful run. ImportSubscribers throws it once its wait ends, so the surrounding
        /// transaction is rolled back.
        /// </summary>
        public Exception _updateException;
        /// <summary>
        /// Static, so one flag is shared by every instance and by the static ImportSubscribersFrom.
        /// ImportSubscribers sets it to false on entry, and its loading, binding and waiting loops
        /// break out when it becomes true.
        /// </summary>
        public static bool _cancelImport;
        /// <summary>
        /// The connection received by the constructor. The campaign and list loaders, the
        /// default-list check and its sample import run on it, while most other methods work on the
        /// connection passed to them.
        /// </summary>
        DbConnection _dbConnection;
        /// <summary>
        /// Read only by the single-argument GetDataCampaign_Subscriber. When it is null or has no
        /// connection, the callee begins its own transaction on _dbConnection instead.
        /// </summary>
        DbTransaction _dbTransaction;
        /// <summary>
        /// Receives exceptions from per-row failures while binding imported subscribers and from
        /// failed unsubscribe inserts. It is null when its creation in the constructor failed.
        /// </summary>
        C_Log _log;
        /// <summary>
        /// Created anew for each insert-mode import, then detached, disposed and reset to null in
        /// that import's finally block.
        /// </summary>
        BackgroundWorker _backgroundWorkerUpdate;

        #region Events
        /// <summary>
        /// Chooses the set the query builders return for one list. SubscribedAddresses gives
        /// addresses bound to the list and not unsubscribed from it or globally,
        /// UnsubscribedAddresses gives addresses with a matching unsubscribe record, and
        /// AllAddresses gives both.
        /// </summary>
        public enum SubscribersViewType
        {
            SubscribedAddresses, UnsubscribedAddresses, AllAddresses
        }

        /// <summary>
        /// The argument handed to the background worker. It carries the adapter and the table to
        /// write, and takes a snapshot of the culture of the thread that creates it.
        /// </summary>
        public class UpdateArg
        {
            /// <summary>
            /// Field initializers run on the constructing thread. ImportSubscribers builds this
            /// object on its own thread, so the worker later applies that thread's culture and UI
            /// culture before converting values.
            /// </summary>
            CultureInfo _culture = Thread.CurrentThread.CurrentCulture;
            CultureInfo _cultureUI = Thread.CurrentThread.CurrentUICulture;
            DbDataAdapter _dataAdapter;
            DataTable _dataTable;

            public UpdateArg(DbDataAdapter dataAdapter, DataTable dataTable)
            {
                this._dataAdapter = dataAdapter;
                this._dataTable = dataTable;
            }

            public CultureInfo Culture
            {
                get { return _culture; }
                set { _culture = value; }
            }

            public CultureInfo CultureUI
            {
                get { return _cultureUI; }
                set { _cultureUI = value; }
            }

            public DbDataAdapter DataAdapter
            {
                get { return _dataAdapter; }
            }

            public DataTable DataTable
            {
                get { return _dataTable; }
            }
        }

        /// <summary>
        /// Progress phases sent through OnPositionChanged during ImportSubscribers. Relations is
        /// raised for each binding insert or delete and carries the number of rows handled so far.
        /// UpdateDataStart and UpdateDataEnd surround the background adapter update, each with
        /// position 0.
        /// </summary>
        public enum UpdatingModeEnum
        {
            Relations,
            UpdateDataStart,
            UpdateDataEnd
        }

        /// <summary>
        /// Event data for OnPositionChanged. Position can be set, but ImportSubscribers never reads
        /// it back after raising the event.
        /// </summary>
        public class PositionChangingArg : EventArgs
        {
            int _position;
            UpdatingModeEnum _updatingMode;

            public PositionChangingArg(UpdatingModeEnum updatingMode, int position = 0)
            {
                _updatingMode = updatingMode;
                _position = position;
            }

            public int Position
            {
                get { return _position; }
                set { _position = value; }
            }

            public UpdatingModeEnum UpdatingMode
            {
                get { return _updatingMode; }
            }
        }

        /// <summary>
        /// Raised on the thread running ImportSubscribers. Exceptions from handlers are swallowed
        /// for Relations events, but they propagate from the UpdateDataStart and UpdateDataEnd
        /// raises into the import's catch, which rolls back.
        /// </summary>
        public event EventHandler<PositionChangingArg> OnPositionChanged;
        #endregion

        /// <summary>
        /// Selects which column UpdateSubscriberRow puts into the rewritten WHERE clause. ByEmail
        /// matches a parameter bound to the row's address and drops the address from SET. ByGuid
        /// matches the row's GUID, written into the statement as a literal.
        /// </summary>
        public enum UpdateRowModeEnum { ByEmail, ByGuid };

        /// <summary>
        /// The per-list action in UpdateSubscriber. A selected list row gives Insert, which adds a
        /// binding; any other row gives Delete, which removes the subscriber's binding to that
        /// list.
        /// </summary>
        public enum SubscriberListModeEnum { Delete, Insert };

        /// <summary>
        /// Decides what the import and update paths do with an address already stored in
        /// Table_Subscriber: Update writes the incoming values over the stored row, and None skips
        /// it.
        /// </summary>
        public enum SubscribersDuplicateModeEnum { None, Update };

        #region Constructor
        /// <summary>
        /// Any exception while creating the log is swallowed, which leaves _log null.
        /// </summary>
        public C_DataModulSubscriber(DbConnection dbConnection)
        {
            _dbConnection = dbConnection;
            try
            {
                _log = new C_Log(Program.DataModul);
            }
            catch
            {
            }
        }
        #endregion

        #region Campaign-Subscriber       
        /// <summary>
        /// Delegates with the instance transaction and the default paging, which loads every
        /// binding from the first one on.
        /// </summary>
        public C_DataSetSubscriberList GetDataCampaign_Subscriber(string sql)
        {
            return GetDataCampaign_Subscriber(sql, _dbTransaction);
        }

        /// <summary>
        /// Loads the campaigns selected by sql into Table_Campaign, then fills one table per step
        /// down the chain campaign, list binding, subscriber list, subscriber binding, subscriber,
        /// each step driven by the rows of the table above it. Only the subscriber-binding step
        /// receives startRecord and maxRecords, so paging limits the bindings and, through them,
        /// the subscribers loaded in the last step.
        /// </summary>
        public C_DataSetSubscriberList GetDataCampaign_Subscriber(string sql, DbTransaction dbTransaction, int startRecord = 0, int maxRecords = Int32.MaxValue)
        {
            C_DataSetSubscriberList c_dataSetSubscriberList = new C_DataSetSubscriberList();

            // Without a usable transaction, the shared connection is opened if closed and a new
            // transaction is begun. A transaction passed in by the caller is also committed at the
            // end, so it cannot be reused after this call returns.
            if (dbTransaction == null || dbTransaction.Connection == null)
            {
                // vzit nezvisle connect
                if (_dbConnection.State == ConnectionState.Closed)
                {
                    _dbConnection.Open();
                }
                dbTransaction = _dbConnection.BeginTransaction();
            }

            try
            {
                // The adapter is built on _dbConnection whatever connection the transaction came
                // from, so a caller's transaction has to belong to that same connection.
                DbDataAdapter dataAdapter = C_DataModul.CreateDataAdapter(sql, _dbConnection);
                C_DataModul.SetTransactionToDataAdapter(dataAdapter, dbTransaction);
               
                // Maps the provider's default result name "Table" to Table_Campaign, so Fill loads
                // the rows into that table of the typed dataset.
                dataAdapter.TableMappings.Add("Table", "Table_Campaign");
                dataAdapter.Fill(c_dataSetSubscriberList);
                if (c_dataSetSubscriberList != null)
                {
                    // Each FillDetailTable call names the master table and its key column, then
                    // the detail table and the column matched against it. For example, campaign
                    // rows supply their Camp_GUID values, and binding rows whose
                    // SubsLB_Campaign_GUID carries those values go into Table_SubscriberListBind.
                    C_DataModul.FillDetailTable(dataAdapter, c_dataSetSubscriberList, "Table_Campaign", "Camp_GUID", "Table_SubscriberListBind", "SubsLB_Campaign_GUID", 0, Int32.MaxValue);
                    // Each deeper step runs only if the previous detail table now exists in the
                    // dataset, so a missing level ends the chain there.
                    if (c_dataSetSubscriberList.Tables.Contains("Table_SubscriberListBind"))
                    {
                        C_DataModul.FillDetailTable(dataAdapter, c_dataSetSubscriberList, "Table_SubscriberListBind", "SubsLB_SubscriberList_GUID", "Table_SubscriberList", "SubsL_GUID", 0, Int32.MaxValue);
                        if (c_dataSetSubscriberList.Tables.Contains("Table_SubscriberList"))
                        {
                            C_DataModul.FillDetailTable(dataAdapter, c_dataSetSubscriberList, "Table_SubscriberList", "SubsL_GUID", "Table_SubscriberBind", "SubsB_SubscriberList_GUID", startRecord, maxRecords);
                            if (c_dataSetSubscriberList.Tables.Contains("Table_SubscriberBind"))
                            {
                                C_DataModul.FillDetailTable(dataAdapter, c_dataSetSubscriberList, "Table_SubscriberBind", "SubsB_Subscriber_GUID", "Table_Subscriber", "Subs_GUID", 0, Int32.MaxValue);
                            }
                        }
                    }
                }

                if(dbTransaction != null)
                {
                    dbTransaction.Commit();
                }
            }
            catch
            {
                if (dbTransaction != null && dbTransaction.Connection != null)
                {
                    dbTransaction.Rollback();
                }
                throw;
            }

            return c_dataSetSubscriberList;
        }
        #endregion

        public static void CancelImport()
        {
            _cancelImport = true;
        }

        public static bool ImportCancelled
        {
            get { return _cancelImport; }
            set { _cancelImport = value; }
        }
        #region SubscriberList-Subscriber       
        /// <summary>
        /// Follows the same pattern as the campaign loader but starts at subscriber lists. The
        /// lists selected by sql are loaded, then their bindings paged by startRecord and
        /// maxRecords, then the subscribers of those bindings. A caller's transaction is committed
        /// here as well.
        /// </summary>
        public C_DataSetSubscriberList GetDataSubscriberList_Subscriber(string sql, DbTransaction dbTransaction, int startRecord = 0, int maxRecords = Int32.MaxValue)
        {
            C_DataSetSubscriberList c_dataSetSubscriberList = new C_DataSetSubscriberList();

            if (dbTransaction == null || dbTransaction.Connection == null)
            {
                // vzit nezvisle connect
                if (_dbConnection.State == ConnectionState.Closed)
                {
                    _dbConnection.Open();
                }
                dbTransaction = _dbConnection.BeginTransaction();
            }

            try
            {
                DbDataAdapter adapter = C_DataModul.CreateDataAdapter(sql, _dbConnection);
                C_DataModul.SetTransactionToDataAdapter(adapter, dbTransaction);

                adapter.TableMappings.Add("Table", "Table_SubscriberList");
                adapter.Fill(c_dataSetSubscriberList);
                if (c_dataSetSubscriberList != null && c_dataSetSubscriberList.Tables.Contains("Table_SubscriberList"))
                {
                    C_DataModul.FillDetailTable(adapter, c_dataSetSubscriberList, "Table_SubscriberList", "SubsL_GUID", "Table_SubscriberBind", "SubsB_SubscriberList_GUID", startRecord, maxRecords);
                    if (c_dataSetSubscriberList.Tables.Contains("Table_SubscriberBind"))
                        C_DataModul.FillDetailTable(adapter, c_dataSetSubscriberList, "Table_SubscriberBind", "SubsB_Subscriber_GUID", "Table_Subscriber", "Subs_GUID", 0, Int32.MaxValue);
                }

                if (dbTransaction != null)
                {
                    dbTransaction.Commit();
                }
            }
            catch
            {
                if (dbTransaction != null && dbTransaction.Connection != null)
                {
                    dbTransaction.Rollback();
                }
                throw;
            }
            return c_dataSetSubscriberList;
        }
        #endregion

        /// <summary>
        /// Get slected rows from subscriber table, with selected subscriber list, if subscriberListGuid is not empty
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="fields">Fields for select, "*"=all </param>
        /// <param name="subscriberListGuid">Empty for all subscribers</param>
        /// <param name="startRecord"></param>
        /// <param name="maxRecords"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetSubscribers(DbConnection dbConnection, Guid subscriberListGuid, SubscribersViewType subsViewType,
            int startRecord = 0, int maxRecords = Int32.MaxValue, string fields = "*", string where = null, string OrderBy = null)
        {
            // Picks the server-specific paged query and loads its result into a subscriber-shaped
            // table. Because checkUnique is false, the GUID and address columns get no unique or
            // not-null constraints, so a result that repeats an address or GUID still loads.
            DataTable tabSubscribers = CreateSubscriberDataTable(false);
            string sqlSub = "";
            // Rows are sorted by address by default. Any OrderBy text is inserted verbatim into
            // the ORDER BY or OVER clause of the generated SQL.
            string orderBy = "Subs_Email";
            if (!string.IsNullOrEmpty(OrderBy))
            {
                orderBy = OrderBy;
            }

            // Only SQL Server and Firebird produce a statement. MsSqlCompact and any other type
            // leave sqlSub as an empty string, and that is what Fill receives.
            switch (C_Data.DatabaseType)
            {
                case C_DataModul.DatabaseTypeEnum.MsSqlServer:
                    sqlSub = GetSubscribersSqlMs(subscriberListGuid, subsViewType, startRecord, maxRecords, where, orderBy);
                    break;
                case C_DataModul.DatabaseTypeEnum.Firebird:
                    sqlSub = GetSubscribersSqlFirebird(subscriberListGuid, subsViewType, startRecord, maxRecords, where, orderBy);
                    break;
                case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
                    break;
            }

            // Paging already lives inside the generated SQL, so the fill asks for everything the
            // statement returns.
            Program.DataModul.Fill(tabSubscribers, sqlSub, null, 0, Int32.MaxValue);

            return tabSubscribers;
        }

        /// <summary>
        /// Builds a SQL Server query paged with ROW_NUMBER in one of three shapes. With no list,
        /// the whole subscriber table is numbered. With a list, no filter and ordering by address,
        /// distinct lower-cased addresses are numbered before joining back to Table_Subscriber.
        /// Otherwise the query joins first, filters with where, and then cuts the row range. The
        /// WHERE text built from where is returned through the ref argument sqlWhere.
        /// </summary>
        static string GetSubscribersSqlMsOks(Guid subscriberListGuid, SubscribersViewType subsViewType,
            int startRecord, int maxRecords, string where, ref string sqlWhere, string sqlOrderBy)
        {
            string sqlSub = null;

            // ROW_NUMBER starts at 1 and BETWEEN includes both ends, so the zero-based start is
            // raised by one and the count lowered by one: start 0 and max 50 give BETWEEN 1 AND
            // 50.
            startRecord += 1;
            maxRecords -= 1;

            // Without a list, the caller's filter is applied inside the numbered subquery, so the
            // numbering covers only matching subscribers.
            if (subscriberListGuid == Guid.Empty)
            {
                if (!string.IsNullOrEmpty(where))
                {
                    sqlWhere = " WHERE " + where + " ";
                }

                sqlSub = "SELECT * " +
                " FROM ( " +
                "	SELECT ROW_NUMBER() OVER ( ORDER BY " + sqlOrderBy + ") AS RowNum, TS.*" +
                " FROM  Table_Subscriber TS     " + sqlWhere +
                " ) S1" +
                " WHERE S1.RowNum BETWEEN " + startRecord.ToString() + " AND " + (startRecord + maxRecords).ToString() + " " +
                " ORDER BY RowNum ";
            }
            else
            {
                if (string.IsNullOrEmpty(where))
                {
                    // The address-ordered shortcut applies only to exactly "Subs_Email" or
                    // "Subs_Email DESC". Any other ordering, or any filter, falls through to the
                    // general join-first query below.
                    if (sqlOrderBy == "Subs_Email" || sqlOrderBy == "Subs_Email DESC")
                    {
                        sqlSub = "SELECT S3.Subscribed, TS.* FROM ( " +
                    "	SELECT * FROM ( " +
                    "	    SELECT ROW_NUMBER() OVER (ORDER BY  S1."+
                    sqlOrderBy + ") RowNum,  S1.Subs_Email, Subscribed " +

                    " FROM  " + 
                    "	(  ";

                        // The subscribed part takes the lower-cased addresses bound to the list
                        // and removes with EXCEPT those that have an unsubscribe record for this
                        // list or a global one, marked by a NULL or empty list GUID. Each
                        // remaining row carries Subscribed = 1.
                        if (subsViewType == SubscribersViewType.AllAddresses || subsViewType == SubscribersViewType.SubscribedAddresses)
                        {
                            sqlSub += "			SELECT * FROM ( " +
                            "				SELECT Lower(Subs_Email) Subs_Email, 1 Subscribed  " +
                            "				FROM Table_SubscriberBind SB, Table_Subscriber S " +
                            "	  		" +
                            "				WHERE  SB.SubsB_Subscriber_GUID = S.Subs_GUID AND SubsB_SubscriberList_GUID = '" + subscriberListGuid.ToString("N") + "' " +
                            "				GROUP BY s.Subs_Email  " +
                            "				EXCEPT  " +
                            "				(  " +
                            "					SELECT Lower(TU.Unsub_Email) Subs_Email, 1 Subscribed  " +
                            "					FROM Table_Unsubscribe TU " +
                            "			  		" +
                            "					WHERE (TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '') OR TU.Unsub_SubsLGuid = '" + subscriberListGuid.ToString("N") + "' " +
                            "				)  " +
                            "		  		" +
                            "			) S0A ";
                        }
                        if (subsViewType == SubscribersViewType.AllAddresses)
                        {
                            // For AllAddresses both parts are combined with UNION, which also
                            // removes duplicate rows.
                            sqlSub += "			UNION ";
                        }
                        // The unsubscribed part takes every address in the unsubscribe table for
                        // this list or globally, with Subscribed = 0, whether or not that address
                        // is bound to the list.
                        if (subsViewType == SubscribersViewType.AllAddresses || subsViewType == SubscribersViewType.UnsubscribedAddresses)
                        {
                            sqlSub += "			SELECT * FROM " +
                            "			( " +
                            "				SELECT Lower(TU.Unsub_Email) Subs_Email, 0 Subscribed  " +
                            "				FROM Table_Unsubscribe TU " +
                            "			  		" +
                            "				WHERE (TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '') OR TU.Unsub_SubsLGuid = '" + subscriberListGuid.ToString("N") + "' " +
                            "			) S0B ";
                        }

                        // The row range is cut on the numbered address set before joining to
                        // Table_Subscriber, so a page is counted in addresses. The
                        // case-insensitive join then supplies the full subscriber columns.
                        sqlSub += "		) S1 " +
                    "	) S2  " +

                    "	WHERE RowNum BETWEEN " + startRecord.ToString() + " AND " + (startRecord + maxRecords).ToString() +                
                    " " +
                    " ) S3, Table_Subscriber TS " +

                    " WHERE Lower(S3.Subs_Email) = Lower(TS.Subs_Email) " +

                    " ORDER BY RowNum  ";
                        return sqlSub;
                    }
                }
                // General form: the subscription subquery is joined to Table_Subscriber, numbered
                // over the chosen ordering, filtered by sqlWhere, and then cut to the row range.
                sqlSub = "SELECT * " +
                    "	FROM ( " +

                    "	SELECT ROW_NUMBER() OVER (ORDER BY  " + sqlOrderBy + ") RowNum, * FROM ( " +

                    "	    SELECT Subscribed,  TS.*  FROM " +
                    "	(  ";

                if (subsViewType == SubscribersViewType.AllAddresses || subsViewType == SubscribersViewType.SubscribedAddresses)
                {
                    sqlSub += "			SELECT * FROM ( " +
                    "				SELECT Lower(Subs_Email) Subs_Email, 1 Subscribed  " +
                    "				FROM Table_SubscriberBind SB, Table_Subscriber S " +
                    "			  	" +
                    "				WHERE  SB.SubsB_Subscriber_GUID = S.Subs_GUID AND SubsB_SubscriberList_GUID = '" + subscriberListGuid.ToString("N") + "' " +
                    "				GROUP BY s.Subs_Email  " +
                    "				EXCEPT  " +
                    "				(  " +
                    "					SELECT Lower(TU.Unsub_Email) Subs_Email, 1 Subscribed  " +
                    "					FROM Table_Unsubscribe TU " +
                    "			  		" +
                    "					WHERE (TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '') OR TU.Unsub_SubsLGuid = '" + subscriberListGuid.ToString("N") + "' " +
                    "				)  " +
                    "		  		" +
                    "			) S0A ";
                }
                if (subsViewType == SubscribersViewType.AllAddresses)
                {
                    sqlSub += "			UNION ";
                }
                if (subsViewType == SubscribersViewType.AllAddresses || subsViewType == SubscribersViewType.UnsubscribedAddresses)
                {
                    sqlSub += "			SELECT * FROM " +
                    "			( " +
                    "				SELECT Lower(TU.Unsub_Email) Subs_Email, 0 Subscribed  " +
                    "				FROM Table_Unsubscribe TU " +
                    "			  		" +
                    "				WHERE (TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '') OR TU.Unsub_SubsLGuid = '" + subscriberListGuid.ToString("N") + "' " +
                    "			) S0B ";
                }
                // The caller's filter is applied after the join and before the range is cut, so it
                // may refer to subscriber columns, and the numbering runs over the filtered rows
                // only.
                if (!string.IsNullOrEmpty(where))
                {
                    sqlWhere = " WHERE " + where + " ";
                }
                sqlSub += "		) S1, Table_Subscriber TS  " +
                    "		WHERE Lower(S1.Subs_Email) = Lower(TS.Subs_Email) " +
                    "	) S2 " +
                    "	" + sqlWhere + " ) S3 WHERE RowNum BETWEEN " + startRecord.ToString() + " AND " + (startRecord + maxRecords).ToString() + " ";
            }

            return sqlSub;
        }

        /// <summary>
        /// Builds the Firebird subscriber query, paged with FIRST and SKIP, or a count statement
        /// when onlyCount is set. The template placeholders are filled from the view type, the list
        /// GUID in "N" form, the caller's filter and the ordering.
        /// </summary>
        public static string GetSubscribersSqlFirebird(Guid subscriberListGuid, SubscribersViewType subsViewType,
            int startRecord, int maxRecords, string where, string sqlOrderBy, bool onlyCount = false)
        {
            string sqlSub = null;
            string sqlTemp = null;
            // FIRST takes maxRecords and SKIP takes startRecord, so start 100 and max 50 return
            // rows 101 to 150. The row_number column is read from the USER_TRANSACTION context
            // variable row# and then stepped, and Firebird keeps that variable for the whole
            // transaction.
            string fileds = string.Format(@"FIRST {1} SKIP {0} rdb$get_context('USER_TRANSACTION', 'row#') as row_number,
rdb$set_context('USER_TRANSACTION', 'row#', coalesce(cast(rdb$get_context('USER_TRANSACTION', 'row#') as integer), 0) + 1) AS pom,
S.*,  1 Subscribed", startRecord, maxRecords);
            string sqlWhere = "";

            // In count mode the paged field list is replaced by a plain count of addresses.
            if (onlyCount)
            {
                fileds = "Count(S.Subs_Email)";
            }

            // The ORDER BY keyword is added here, so callers pass only the column part, such as
            // "Subs_Email DESC".
            if (!string.IsNullOrEmpty(sqlOrderBy))
            {
                sqlOrderBy = "Order by " + sqlOrderBy;
            }
            if (!string.IsNullOrEmpty(where))
            {
                sqlWhere = " AND (" + where + ") ";
            }

            if (subscriberListGuid == Guid.Empty)
            {
                // Without a list, subscribers are joined to their bindings. Only bound subscribers
                // appear, and each appears once for every list it is bound to.
                sqlTemp = @"
Select {1}
FROM Table_Subscriber S, Table_SubscriberBind SB                       
WHERE  SB.SubsB_Subscriber_GUID = S.Subs_GUID
{0}

{2}

";
                // This rebuilds sqlWhere without the parentheses added above, so the no-list query
                // gets " AND " followed by the raw filter.
                if (!string.IsNullOrEmpty(where))
                {
                    sqlWhere = " AND " + where + " ";
                }
                sqlSub = string.Format(sqlTemp, sqlWhere, fileds, sqlOrderBy);
            }
            else
            {
                string subscriedWhere = "";
                // Subscribed filter: excludes addresses that have a global or this-list
                // unsubscribe record. The {0} slot receives the list GUID and {1} receives
                // subscriedWhere.
                string unsubscriedWhere = @"
AND not Subs_Email IN
(
                    
SELECT TU.Unsub_Email Subs_Email  {1}                    
FROM Table_Unsubscribe TU                                   
WHERE (TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '') OR TU.Unsub_SubsLGuid = '{0}'     
 

)          
";
                // Unsubscribed filter: keeps only bound addresses that also have a global or
                // this-list unsubscribe record, so addresses missing from the list never appear.
                string anyWhere = @"
AND Subs_Email IN
(
                    
SELECT TU.Unsub_Email Subs_Email {1}
FROM Table_Unsubscribe TU                                   
WHERE (TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '') OR TU.Unsub_SubsLGuid = '{0}'     

)           

";

                // Placeholders: {0} list GUID, {1} selected fields, {2} subscription filter, {3}
                // ORDER BY, {4} caller's filter. The list condition limits rows to subscribers
                // bound to this list.
                sqlTemp = @"
Select {1}
FROM Table_SubscriberBind SB, Table_Subscriber S                       
WHERE  SB.SubsB_Subscriber_GUID = S.Subs_GUID AND SubsB_SubscriberList_GUID = '{0}'                 
{4}
{2}

{3}
";
                // "N" formatting gives 32 hexadecimal digits without hyphens, the text form these
                // tables are compared against throughout this class.
                string pomGuid = subscriberListGuid.ToString("N");

                // SubscribedAddresses adds the exclusion, UnsubscribedAddresses the inclusion, and
                // AllAddresses neither. All three keep only subscribers bound to the list.
                switch (subsViewType)
                {
                    case SubscribersViewType.SubscribedAddresses:
                        sqlSub = string.Format(sqlTemp, pomGuid, fileds, string.Format(unsubscriedWhere, pomGuid, subscriedWhere), sqlOrderBy, sqlWhere);
                        break;
                    case SubscribersViewType.UnsubscribedAddresses:
                        sqlSub = string.Format(sqlTemp, pomGuid, fileds, string.Format(anyWhere, pomGuid, subscriedWhere), sqlOrderBy, sqlWhere);
                        break;
                    case SubscribersViewType.AllAddresses:
                        sqlSub = string.Format(sqlTemp, pomGuid, fileds, "", sqlOrderBy, sqlWhere);
                        break;
                }

                // With a list and onlyCount, the assembled query is replaced by the union count
                // statement, which receives the already prefixed filter.
                if (onlyCount)
                {
                    sqlSub = GetSubscribersCountUnion(subscriberListGuid, subsViewType, sqlWhere);
                }
            }

            return sqlSub;
        }

        /// <summary>
        /// Builds the SQL Server subscriber page. sqlFileds opens a SELECT DISTINCT inside two
        /// derived tables numbered with ROW_NUMBER over the chosen ordering, and sqlFileds1 closes
        /// them, keeps RowNum within the inclusive range and orders the result. The template's join
        /// and filters sit between the two, giving Select * FROM (SELECT ROW_NUMBER() ... FROM
        /// (Select distinct S.*, 1 Subscribed FROM bindings and subscribers WHERE ...) S2) S3 WHERE
        /// RowNum BETWEEN a AND b.
        /// </summary>
        public static string GetSubscribersSqlMs(Guid subscriberListGuid, SubscribersViewType subsViewType,
            int startRecord, int maxRecords, string where, string sqlOrderBy, bool onlyCount = false)
        {
            string sqlSub = null;
            string sqlTemp = null;
            string sqlFileds = @" * FROM ( 	
SELECT ROW_NUMBER() OVER ({0}) RowNum, * FROM 
( 	    

Select distinct S.*,  1 Subscribed ";
            string sqlFileds1 = @"
) S2 	 
) S3 WHERE RowNum BETWEEN {0} AND {1} 
{2}	";
            string sqlWhere = "";

            if (onlyCount)
            {
                sqlFileds = "Count(S.Subs_Email)";
            }
            // Without an ordering the page is numbered by address, because ROW_NUMBER needs an
            // ORDER BY in its OVER clause.
            if (!string.IsNullOrEmpty(sqlOrderBy))
            {
                sqlOrderBy = "Order by " + sqlOrderBy;
            }
            else
            {
                sqlOrderBy = "Order by Subs_Email";
            }

            sqlFileds = string.Format(sqlFileds, sqlOrderBy);

            // Converts the zero-based start to ROW_NUMBER's one-based range: start 0 with max 50
            // gives BETWEEN 1 AND 50. Start 0 with the default max of Int32.MaxValue ends at
            // exactly Int32.MaxValue. A start above 0 with that default makes the sum wrap to a
            // negative end value under C#'s default unchecked arithmetic.
            startRecord += 1;
            int endRecord = startRecord + maxRecords - 1;

            if (subscriberListGuid == Guid.Empty)
            {
                // DISTINCT collapses the repeated rows this join gives for a subscriber bound to
                // several lists, so each subscriber is numbered once.
                sqlTemp = @"
Select {1}
FROM Table_SubscriberBind SB, Table_Subscriber S                       
WHERE  SB.SubsB_Subscriber_GUID = S.Subs_GUID
{0}
{2}
";
                sqlFileds1 = string.Format(sqlFileds1, startRecord, endRecord, sqlOrderBy);

                if (!string.IsNullOrEmpty(where))
                {
                    sqlWhere = " AND " + where + " ";
                }

                sqlSub = string.Format(sqlTemp, sqlWhere, sqlFileds, sqlFileds1);
            }
            else
            {
                string subscriedWhere = "";
                string unsubscriedWhere = @"
AND not Subs_Email IN
(
                    
SELECT TU.Unsub_Email Subs_Email  {1}                    
FROM Table_Unsubscribe TU                                   
WHERE (TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '') OR TU.Unsub_SubsLGuid = '{0}'     
 

)          
";
                string anyWhere = @"
AND Subs_Email IN
(
                    
SELECT TU.Unsub_Email Subs_Email {1}
FROM Table_Unsubscribe TU                                   
WHERE (TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '') OR TU.Unsub_SubsLGuid = '{0}'     

)           

";
                sqlTemp = @"
Select {1}
FROM Table_SubscriberBind SB, Table_Subscriber S                       
WHERE  SB.SubsB_Subscriber_GUID = S.Subs_GUID AND SubsB_SubscriberList_GUID = '{0}'                 
{4}
{2}
{3}
";
                string pomGuid = subscriberListGuid.ToString("N");

                // The filter is wrapped in parentheses so that an OR inside it cannot widen the
                // list condition it is ANDed with.
                if (!string.IsNullOrEmpty(where))
                {
                    sqlWhere = " AND (" + where + ") ";
                }
                sqlFileds1 = string.Format(sqlFileds1, startRecord, endRecord, sqlOrderBy);

                // SubscribedAddresses excludes addresses with a global or this-list unsubscribe
                // record, UnsubscribedAddresses keeps only those, and AllAddresses applies
                // neither. All three include only subscribers bound to the list.
                switch (subsViewType)
                {
                    case SubscribersViewType.SubscribedAddresses:
                        sqlSub = string.Format(sqlTemp, pomGuid, sqlFileds, string.Format(unsubscriedWhere, pomGuid, subscriedWhere), sqlFileds1, sqlWhere);
                        break;
                    case SubscribersViewType.UnsubscribedAddresses:
                        sqlSub = string.Format(sqlTemp, pomGuid, sqlFileds, string.Format(anyWhere, pomGuid, subscriedWhere), sqlFileds1, sqlWhere);
                        break;
                    case SubscribersViewType.AllAddresses:
                        sqlSub = string.Format(sqlTemp, pomGuid, sqlFileds, "", sqlFileds1, sqlWhere);
                        break;
                }

                if (onlyCount)
                {
                    sqlSub = GetSubscribersCountUnion(subscriberListGuid, subsViewType, sqlWhere);
                }
            }

            return sqlSub;
        }

        /// <summary>
        /// Builds a count statement. For SubscribedAddresses, it sums a positive count of bound
        /// rows and a negative count of bound rows whose address has a matching unsubscribe record,
        /// combined with UNION ALL: 120 bindings with 15 matches give 120 + (-15) = 105. Join rows
        /// are counted, so one address with two matching unsubscribe records subtracts 2.
        /// UnsubscribedAddresses returns only the matched count, and AllAddresses returns the
        /// number of distinct bound addresses.
        /// </summary>
        public static string GetSubscribersCountUnion(Guid subscriberListGuid, SubscribersViewType subsViewType, string sqlWhere)
        {
            string subsListGuids = subscriberListGuid.ToString("N");
            string result = null;
            string sqlFilterForListGuid = "";
            string sqlTableUnsubWidth = "";

            // The filter follows the join condition and so gets its own AND. Callers pass raw
            // conditions without a leading AND.
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sqlWhere = " AND " + sqlWhere;
            }

            string sqlSub = @"
Select Sum(Subs_Email) Subs_Email From
(
SELECT Count(Subs_Email) Subs_Email
FROM Table_Subscriber S, Table_SubscriberBind SB
WHERE
(
S.Subs_GUID = SB.SubsB_Subscriber_GUID
{0}
{1}
)

Union ALL

SELECT -Count(TU.Unsub_Email) Subs_Email
FROM Table_Unsubscribe TU, Table_SubscriberBind SB, table_subscriber S
WHERE 
(
S.Subs_GUID = SB.SubsB_Subscriber_GUID
{0}
{1}

AND s.subs_email = tu.unsub_email
{2}
)
) SE
";

            // Despite its name, this string counts bound rows whose address has a matching
            // unsubscribe record, and it is used for UnsubscribedAddresses.
            string sqlSubscribed = @"
SELECT Count(TU.Unsub_Email) Subs_Email
FROM Table_Unsubscribe TU, Table_SubscriberBind SB, table_subscriber S
WHERE 
(
S.Subs_GUID = SB.SubsB_Subscriber_GUID
{0}
{1}

AND s.subs_email = tu.unsub_email
{2}
)
";

            // Counts distinct bound addresses without consulting the unsubscribe table; used for
            // AllAddresses.
            string sqlUnSubscribed = @"
SELECT Count(distinct Subs_Email) Subs_Email
FROM Table_Subscriber S, Table_SubscriberBind SB
WHERE
(
S.Subs_GUID = SB.SubsB_Subscriber_GUID
{0}
{1}
)
";
            // With no list there is no list-specific unsubscribe to apply, so the count falls back
            // to distinct addresses bound to any list.
            if (subscriberListGuid == Guid.Empty)
            {
                subsViewType = SubscribersViewType.AllAddresses;
            }

            switch (subsViewType)
            {
                case SubscribersViewType.SubscribedAddresses:
                    if (subscriberListGuid != Guid.Empty)
                    {
                        sqlFilterForListGuid = " AND SubsB_SubscriberList_GUID = '" + subsListGuids + "' ";
                        sqlTableUnsubWidth = " AND ((TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '') OR TU.Unsub_SubsLGuid = '" + subsListGuids + "')";
                    }
                    else
                    {
                        sqlFilterForListGuid = " ";
                        sqlTableUnsubWidth = " ";
                    }

                    result = string.Format(sqlSub, sqlFilterForListGuid, sqlWhere, sqlTableUnsubWidth);
                    break;
                case SubscribersViewType.UnsubscribedAddresses:
                    if (subscriberListGuid != Guid.Empty)
                    {
                        sqlFilterForListGuid = " AND SubsB_SubscriberList_GUID = '" + subsListGuids + "' ";
                        sqlTableUnsubWidth = " AND ((TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '') OR TU.Unsub_SubsLGuid = '" + subsListGuids + "')";
                    }
                    else
                    {
                        sqlFilterForListGuid = " ";
                        sqlTableUnsubWidth = " ";
                    }

                    result = string.Format(sqlSubscribed, sqlFilterForListGuid, sqlWhere, sqlTableUnsubWidth);
                    break;
                default: //All
                    if (subscriberListGuid != Guid.Empty)
                    {
                        sqlFilterForListGuid = " AND SubsB_SubscriberList_GUID = '" + subsListGuids + "' ";
                        sqlTableUnsubWidth = " ";
                    }
                    else
                    {
                        sqlFilterForListGuid = " ";
                        sqlTableUnsubWidth = " ";
                    }

                    result = string.Format(sqlUnSubscribed, sqlFilterForListGuid, sqlWhere);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Get subscribers which should be send for campaaign
        /// </summary>      
        public DataTable GetCampaignSubscribersPreview(DbConnection dbConnection, Guid campaignGuid, int startRecord = 0, int maxRecords = Int32.MaxValue, string subcribeListsGuids = "", string fields = "*", bool forSending = true, string sqlwhere = null, string sqlOrderBy = null)
        {           
            // The statement comes from ServerDifference for the active server type. It receives
            // the campaign, fields, filter, ordering, paging, the sending flag and an optional
            // list-GUID text. The fill loads every row the statement returns, so any paging has to
            // be inside that statement.
            DataTable tabSubscribers = new DataTable();
            string sqlSub = "";

            sqlSub = Program.DataModul.ServerDifference.CampaignAddressPreviewSQL(campaignGuid, fields, sqlwhere, sqlOrderBy, startRecord, maxRecords, forSending, subcribeListsGuids);

            Program.DataModul.Fill(tabSubscribers, sqlSub, null, 0, Int32.MaxValue);

            return tabSubscribers;
        }

        /// <param name="campaignGuid"></param>
        /// <param name="fields"></param>
        /// <param name="startRecord"></param>
        /// <param name="maxRecords"></param>
        /// <returns></returns>
        public DataTable GetCampaignSubscribersPreviewExport(DbConnection dbConnection, Guid campaignGuid, int startRecord = 0, int maxRecords = Int32.MaxValue, string subcribeListsGuids = "", string fields = "*", bool forSending = true, string sqlwhere = null, string sqlOrderBy = null)
        {           
            // Runs the same statement and fill as GetCampaignSubscribersPreview with the same
            // arguments, so both return identical tables.
            DataTable tabSubscribers = new DataTable();
            string sqlSub = "";

            sqlSub = Program.DataModul.ServerDifference.CampaignAddressPreviewSQL(campaignGuid, fields, sqlwhere, sqlOrderBy, startRecord, maxRecords, forSending, subcribeListsGuids);

            Program.DataModul.Fill(tabSubscribers, sqlSub, null, 0, Int32.MaxValue);
            return tabSubscribers;
        }

        /// <summary>
        /// Makes sure a default list exists, reads the campaign's group number, and loads the page
        /// of lists available to that group into the dataset's Table_SubscriberList. It then sets
        /// SubsL_Select on loaded lists whose GUID appears in the binding source.
        /// </summary>
        public void FillSubscriberList(DbConnection dbConnection, Guid campaignGuid, DataSet c_DataSetSubscriber, System.Windows.Forms.BindingSource bindingSourceSubscriberListSelect, int startRecord = 0, int maxRecords = Int32.MaxValue, string fields = "Distinct Table_SubscriberList.*", string where = null, string orderby = null)
        {
            SubscribeListCheckDefault();

            // Stays -1 when the campaign is missing or its group is NULL, so below only lists with
            // no group assignment match.
            int campaign_GroupId = -1;
            try
            {

                if (dbConnection.State == ConnectionState.Closed)
                {
                    dbConnection.Open();
                }
                string sql = "Select Camp_GroupId from Table_Campaign Where Camp_Guid ='" + campaignGuid.ToString("N") + "' ";
                DbCommand command = C_DataModul.CreateDbCommand(sql, dbConnection);
                // ExecuteScalar returns the first column of the first row, or null when there is
                // no row. The cast below assumes the value comes back as Int32 and throws
                // InvalidCastException for any other numeric type.
                object result = command.ExecuteScalar();
                if (result != null && result != DBNull.Value)
                    campaign_GroupId = (Int32)result;

                DataTable tabSubscriberList = c_DataSetSubscriber.Tables["Table_SubscriberList"];


                // SubsL_CampaignGroup_ID holds group numbers as a comma list with commas at both
                // ends. Campaign group 7 matches ",3,7," through LIKE '%,7,%' but not ",17,".
                // Lists with a NULL or empty value are offered to every campaign.
                sql = "SELECT " + fields + " FROM Table_SubscriberList WHERE ((SubsL_CampaignGroup_ID IS NULL) ";
                sql += " OR (SubsL_CampaignGroup_ID = '') OR (SubsL_CampaignGroup_ID LIKE '%," + campaign_GroupId.ToString() + ",%'))";

                if (!string.IsNullOrEmpty(where))
                {
                    sql = sql + " AND (" + where + ") ";
                }
                
                if (string.IsNullOrEmpty(orderby))
                {
                    sql = sql + " ORDER BY SubsL_Name ";
                }
                else
                {
                    sql = sql + " ORDER BY " + orderby;
                }

                // Paging is done by FillFromTo with startRecord and maxRecords, not inside the
                // SQL.
                Program.DataModul.FillFromTo(dbConnection, tabSubscriberList, sql, null, startRecord, maxRecords);

                if (tabSubscriberList != null && bindingSourceSubscriberListSelect != null)
                {                   
                    // Each entry of the binding source is read as a DataRowView with a SubsL_GUID
                    // column. Only the first loaded list with that GUID is marked, and GUIDs that
                    // are not in the loaded page are ignored.
                    foreach (DataRowView row in bindingSourceSubscriberListSelect.List)
                    {
                        if (row["SubsL_GUID"] != DBNull.Value)
                        {
                            string filter = "SubsL_GUID='" + row["SubsL_GUID"] + "' ";
                            DataRow[] rows = tabSubscriberList.Select(filter);
                            if (rows.Length > 0)
                            {
                                rows[0]["SubsL_Select"] = true;
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets SubsL_Select on rows of tableSubscriberList whose SubsL_ID belongs to a list bound
        /// to the campaign, matching by ID rather than by GUID. Only the first row for each ID is
        /// marked.
        /// </summary>
        static void FillSubscriberListSelect(Guid campaignGuid, DataTable tableSubscriberList)
        {
            string sql = "Select Table_SubscriberList.SubsL_ID From Table_SubscriberList, Table_SubscriberListBind Where SubsL_Guid = SubsLB_SubscriberList_Guid AND SubsLB_Campaign_Guid ='" + campaignGuid.ToString("N") + "' ";
            DataTable tabSubscriberListSelect = new DataTable();
            Program.DataModul.Fill(tabSubscriberListSelect, sql, null, 0, Int32.MaxValue);

            if (tabSubscriberListSelect != null)
            {
                //select for each selected row
                foreach (DataRow r in tabSubscriberListSelect.Rows)
                {
                    DataRow[] rows = tableSubscriberList.Select("SubsL_ID='" + r["SubsL_ID"] + "' ");
                    if (rows.Length > 0)
                    {
                        rows[0]["SubsL_Select"] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Subs_Guid of a subscriber with exactly this address, compared under the
        /// database's collation, or null from ExecuteScalar when there is none. Callers treat any
        /// non-null result as an existing subscriber.
        /// </summary>
        public object SubscriberExists(string email, DbConnection dbConnection, DbTransaction dbTransaction = null)
        {
            object result = null;

            string sql;
            sql = "Select Subs_Guid From Table_Subscriber Where Subs_Email = @Subs_Email";
            DbCommand dbCommand = C_DataModul.CreateDbCommand(sql, dbConnection, dbTransaction);
            DbParameter dbParameter;
            dbParameter = C_DataModul.CreateDbParameter(dbConnection, "Subs_Email", email);
            dbCommand.Parameters.Add(dbParameter);
            // ADO.NET providers treat a parameter whose Value is null as not supplied, so null
            // values are replaced with DBNull to send SQL NULL instead. The same loop comes before
            // each command in this class.
            foreach (DbParameter p in dbCommand.Parameters)
            {
                if (p.Value == null)
                {
                    p.Value = DBNull.Value;
                }
            }
            result = dbCommand.ExecuteScalar();

            return result;
        }

        /// <summary>
        /// Inserts one subscriber with a zero return count and the current time, then binds it to
        /// the list. The binding helper swallows its errors and skips an empty list GUID, so the
        /// result is the insert's row count alone, 1 on success.
        /// </summary>
        public int AddSubscriberEmail(Guid subscriberListGuid, Guid subscriberGuid, string email, DbConnection dbConnection, DbTransaction dbTransaction = null)
        {
            int result = 0;
            // The address is normalized through C_Functions before it is stored, so the stored
            // value may differ from the text passed in.
            email = C_Functions.GetEmailAddress(email, true);
            string sql;
            sql = "Insert Into Table_Subscriber (Subs_Guid, Subs_Email, Subs_DateAdded, Subs_ReturnCount) VALUES (@Subs_Guid, @Subs_Email, @Subs_DateAdded, 0) ";
            DbCommand dbCommand = C_DataModul.CreateDbCommand(sql, dbConnection, dbTransaction);
            DbParameter dbParameter;
            dbParameter = C_DataModul.CreateDbParameter(dbConnection, "Subs_Guid", subscriberGuid.ToString("N"));
            dbCommand.Parameters.Add(dbParameter);
            dbParameter = C_DataModul.CreateDbParameter(dbConnection, "Subs_Email", email);
            dbCommand.Parameters.Add(dbParameter);
            dbParameter = C_DataModul.CreateDbParameter(dbConnection, "Subs_DateAdded", DateTime.Now);
            dbCommand.Parameters.Add(dbParameter);
            foreach (DbParameter p in dbCommand.Parameters)
            {
                if (p.Value == null)
                {
                    p.Value = DBNull.Value;
                }
            }
            result = dbCommand.ExecuteNonQuery();

            AddSubsriberToSubscriberList(dbConnection, subscriberListGuid, subscriberGuid, dbTransaction);

            return result;
        }

        /// <summary>
        /// Subscribe email - add or update subscriber
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="subscriberListGuid"></param>
        /// <param name="subject">E-mail obsah...subject + body dohromady</param>
        /// <returns></returns>
        public int SubscribeEmail(DbConnection dbConnection, Guid subscriberListGuid, String email, string subject
            , string bodyText, String bodyHtml)
        {
            // Runs in one transaction: removes the address's unsubscribe records, binds the
            // subscriber to the list, and inserts or updates the subscriber row with fields read
            // from markers in the subject and bodies. It returns the rows affected by that insert
            // or update; any failure rolls back and is rethrown.
            int result = 0;
            bool txnCommited = false;
            // Closing marker of an embedded field. The opening marker is built per column, so
            // Subs_Text1 is searched with the start [text1=" and this end.
            string wmark = "\"]";

            string textToSearch = subject;

            MailAddress mailAddress;
            try
            {
                // MailAddress throws FormatException for an invalid address. On success only its
                // bare address part is kept, dropping any display name.
                mailAddress = new MailAddress(email);
                email = mailAddress.Address;
            }
            catch
            {
                throw;
            }

            //read from msg body?
            try
            {
                if (!string.IsNullOrEmpty(bodyText)) { textToSearch += " " + bodyText; }
                if (!string.IsNullOrEmpty(bodyHtml)) { textToSearch += " " + bodyHtml; }
            }
            catch
            {
                ///nevadi
            }

            // The 0 = 1 filter returns no rows, so the adapter serves only through its Insert and
            // Update commands, which AddSubscriberRow and UpdateSubscriberRow read. The connection
            // must already be open, because BeginTransaction below requires it.
            DbDataAdapter dbDataAdapter = C_DataModul.CreateDataAdapter("Select * From Table_Subscriber where 0 = 1 ", dbConnection, true, null);

            //Transakce cela
            DbTransaction dbTransaction = dbConnection.BeginTransaction();
            try
            {
                string sql = null;
                DbCommand dbCommand = null;
                DbParameter dbParameter = null;
                //Delete from Unsubscribe
                sql = null;
                // With a list, only the unsubscribe record for that list is removed. With
                // Guid.Empty, every unsubscribe record of the address is removed, whether global
                // or per list.
                if (subscriberListGuid != Guid.Empty)
                    sql = "Delete from Table_Unsubscribe Where Unsub_Email = @Email AND Unsub_SubsLGuid = @SubsLGuid";
                else
                    sql = "Delete from Table_Unsubscribe Where Unsub_Email = @Email";
                dbCommand = C_DataModul.CreateDbCommand(sql, dbConnection, dbTransaction);
                dbParameter = C_DataModul.CreateDbParameter(dbConnection, "Email", email);
                dbCommand.Parameters.Add(dbParameter);
                dbParameter = null;
                if (subscriberListGuid != Guid.Empty)
                    dbParameter = C_DataModul.CreateDbParameter(dbConnection, "SubsLGuid", subscriberListGuid.ToString("N"));
                else
                    dbParameter = C_DataModul.CreateDbParameter(dbConnection, "SubsLGuid", DBNull.Value);
                dbCommand.Parameters.Add(dbParameter);
                foreach (DbParameter p in dbCommand.Parameters)
                {
                    if (p.Value == null)
                    {
                        p.Value = DBNull.Value;
                    }
                }
                dbCommand.ExecuteNonQuery();

                //Add or update subscriber
                Guid subscriberGuid = Guid.NewGuid();
                // A fresh GUID is used for a new subscriber and replaced by the stored one when
                // the address exists. If the stored value cannot be converted, the fresh GUID
                // stays.
                object subscriberGuidFound = SubscriberExists(email, dbConnection, dbTransaction);
                if (subscriberGuidFound != null)
                {
                    try
                    {
                        subscriberGuid = subscriberGuidFound.GuidFromObject();
                    }
                    catch
                    {
                    }
                }

                // The binding is written before the subscriber row. An existing binding or any
                // other insert failure is swallowed by the helper, and an empty list GUID skips
                // it.
                AddSubsriberToSubscriberList(dbConnection, subscriberListGuid, subscriberGuid, dbTransaction);

                DataTable tabSubscriber = CreateSubscriberDataTable();
                DataRow newRowSubscriber = tabSubscriber.NewRow();
                newRowSubscriber["Subs_Email"] = email;
                // Embedded fields are read only when a subject is present; the bodies alone are
                // never searched.
                if (!string.IsNullOrEmpty(subject))
                {
                    try
                    {
                        //read values from message                                                    
                        foreach (DataColumn column in tabSubscriber.Columns)
                        {
                            try
                            {
                                if (column.ColumnName.ToLower().StartsWith("subs_"))
                                {
                                    string fieldName = column.ColumnName.Substring(5).ToLower();
                                    string fieldNamePom = string.Format("[{0}=\"", fieldName);
                                    object readedValue = null;
                                    // Keys, status, dates, import and return-tracking columns are
                                    // never taken from the message, so they keep their defaults or
                                    // the values set below.
                                    switch (fieldName)
                                    {
                                        case "id":
                                        case "guid":
                                        case "status":
                                        case "dateadded":
                                        case "import_guid":
                                        case "returncount":
                                        case "returnbackdatereceived":
                                            break;
                                        default:
                                            readedValue = Global_FunLib.GetValueFromString(textToSearch, fieldNamePom, wmark, null);
                                            break;
                                    }
                                    // A value that was not found leaves the row's column as it
                                    // was; only found values are written.
                                    if (readedValue == null)
                                    {
                                        switch (column.ColumnName.ToLower())
                                        {
                                            case "subs_email":
                                                break;
                                            case "subs_guid":
                                                break;
                                            default:
                                                readedValue = DBNull.Value;
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // Storing text in a typed column, such as a decimal or a
                                        // date, can fail. The inner catch drops that one value and
                                        // the loop continues with the next column.
                                        newRowSubscriber[column.ColumnName] = readedValue;
                                    }                                
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                try
                {
                    // "email" is not among the skipped names, so an [email="..."] marker can
                    // overwrite the address. Validating it again here makes an invalid replacement
                    // throw and roll back the transaction.
                    MailAddress mailAddr = C_Functions.MailAddress(newRowSubscriber["subs_Email"].ToString(), null, null, true);

                    newRowSubscriber["Subs_Email"] = mailAddr.Address;
                }
                catch
                {
                    throw;
                }

                // A placeholder for the identity column. AddSubscriberRow sends NULL for @Subs_Id
                // and UpdateSubscriberRow removes Subs_ID from the statement, so -1 never reaches
                // the database.
                newRowSubscriber["Subs_Id"] = -1;

                newRowSubscriber["Subs_Guid"] = subscriberGuid.ToString("N");
                newRowSubscriber["Subs_ReturnCount"] = 0;
                 
                int resultCount = 0;
                // An existing subscriber is updated by address, so the row that SubscriberExists
                // found is matched again by email rather than by GUID.
                if (subscriberGuidFound != null)
                {
                    resultCount = UpdateSubscriberRow(dbDataAdapter, newRowSubscriber, dbTransaction, UpdateRowModeEnum.ByEmail);
                }
                else
                {
                    resultCount = AddSubscriberRow(dbDataAdapter, newRowSubscriber, dbTransaction);
                }
                result = result + resultCount;                
                dbTransaction.Commit();
                txnCommited = true;
            }
            catch
            {
                // Rollback failures are swallowed so that the original exception is the one
                // rethrown.
                try
                {
                    if (dbTransaction != null && dbTransaction.Connection != null)
                    {
                        dbTransaction.Rollback();
                    }
                }
                catch
                {
                }
                throw;
            }
            finally
            {
                // A second guard for paths that skip the catch. It relies on a finished
                // transaction reporting no connection, so a committed or rolled-back transaction
                // is not rolled back again.
                if (!txnCommited)
                {
                    if (dbTransaction != null && dbTransaction.Connection != null)
                    {                        
                        dbTransaction.Rollback();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts one binding dated now when the list GUID is not empty, and returns 1. An empty
        /// GUID returns 0 without running a statement. Any failure, such as a binding that already
        /// exists, is swallowed and also returns 0.
        /// </summary>
        public int AddSubsriberToSubscriberList(DbConnection dbConnection, Guid subscriberListGuid, Guid subscriberGuid,
            DbTransaction dbTransaction = null)
        {
            int result = 0;
            try
            {
                if (subscriberListGuid != Guid.Empty)
                {
                    string sql = "Insert INTO Table_SubscriberBind (SubsB_SubscriberList_GUID, SubsB_Subscriber_GUID, SubsB_DateSubscribe) VALUES ('" +
                        subscriberListGuid.ToString("N") + "', " +
                        "'" + subscriberGuid.ToString("N") + "', " +
                        "@SubsB_DateSubscribe)";
                    DbCommand comm = C_DataModul.CreateDbCommand(sql, dbConnection, dbTransaction);
                    DbParameter param = C_DataModul.CreateDbParameter(dbConnection, "SubsB_DateSubscribe", DateTime.Now);
                    comm.Parameters.Add(param);
                    foreach (DbParameter p in comm.Parameters)
                    {
                        if (p.Value == null)
                        {
                            p.Value = DBNull.Value;
                        }
                    }
                    result = comm.ExecuteNonQuery();
                }
            }
            catch
            {
                //maybe already exists
            }

            return result;
        }

        /// <summary>
        /// Copies the row's values into a one-row table with the same schema. Rows.Add with an item
        /// array creates the copy in Added state, so the update path treats it as a new subscriber
        /// unless its GUID or address is found. A row in Deleted state cannot be passed, because
        /// reading its ItemArray throws.
        /// </summary>
        public int UpdateSubscriber(DbConnection dbConnection, DataTable tabSubscriberList, DataRowView rowSubscriber,
            ref List<Exception> exeptions, SubscribersDuplicateModeEnum subscribersDuplicateModeEnum = SubscribersDuplicateModeEnum.Update)
        {
            DataTable rowSubscribers = null;
            if (rowSubscriber != null)
            {
                rowSubscribers = rowSubscriber.Row.Table.Clone();
                rowSubscribers.Rows.Add(rowSubscriber.Row.ItemArray);
            }
            return UpdateSubscriber(dbConnection, tabSubscriberList, rowSubscribers, ref exeptions, subscribersDuplicateModeEnum);
        }
        /// <summary>
        /// Wraps the row the same way as the DataRowView overload.
        /// </summary>
        public int UpdateSubscriber(DbConnection dbConnection, DataTable tabSubscriberList, DataRow rowSubscriber,
            ref List<Exception> exeptions, SubscribersDuplicateModeEnum subscribersDuplicateModeEnum = SubscribersDuplicateModeEnum.Update)
        {
            DataTable rowSubscribers = null;
            if (rowSubscriber != null)
            {
                rowSubscribers = rowSubscriber.Table.Clone();
                rowSubscribers.Rows.Add(rowSubscriber.ItemArray);
            }
            return UpdateSubscriber(dbConnection, tabSubscriberList, rowSubscribers, ref exeptions, subscribersDuplicateModeEnum);
        }

        /// <summary>
        /// Saves each subscriber row in its own transaction and then sets its list bindings to the
        /// selected lists. A failure rolls back that subscriber only and is added to exeptions with
        /// its Email and Guid in Data, so the loop goes on and nothing is thrown. The result sums
        /// the rows affected by updates, binding deletes and subscriber deletes, but not by
        /// inserts.
        /// </summary>
        public int UpdateSubscriber(DbConnection dbConnection, DataTable tabSubscriberList, DataTable tabSubscribers,
            ref List<Exception> exeptions, SubscribersDuplicateModeEnum subscribersDuplicateModeEnum = SubscribersDuplicateModeEnum.Update)
        {
            int result = 0;

            if (dbConnection.State == ConnectionState.Closed)
            {
                dbConnection.Open();
            }

            // Gives an adapter with no rows. Its SelectCommand is rewritten below, and its Insert
            // and Update commands write subscribers. The connection is opened first because
            // BeginTransaction needs it.
            string sql = "Select * From Table_Subscriber where 0 = 1";
            DbDataAdapter dbDataAdapter = C_DataModul.CreateDataAdapter(sql, dbConnection, true, null);

            foreach (DataRow subscriberRow in tabSubscribers.Rows)
            {
                bool ok = false;
                // Each subscriber gets its own transaction, so earlier subscribers stay committed
                // when a later one fails.
                DbTransaction dbTransaction = dbConnection.BeginTransaction();
                string email = string.Empty;
                Guid subscriberGuid = Guid.Empty;

                try
                {
                    // A deleted row exposes only its Original version, so its GUID and address are
                    // read from there.
                    DataRowVersion rowVersion = subscriberRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default;
                    subscriberGuid = Global_FunLib.GuidFromObject(subscriberRow["Subs_GUID", rowVersion]);
                    email = subscriberRow.RowState == DataRowState.Deleted ? Convert.ToString(subscriberRow["Subs_Email", rowVersion]) : C_Functions.GetFieldValueString(subscriberRow, "Subs_Email");

                    string sqlDeleteSubscriberBind = "DELETE\r\n" +
                    " FROM Table_SubscriberBind\r\n" +
                    "WHERE (SubsB_Subscriber_GUID = '" + subscriberGuid.ToString("N") + "') ";
                    string sqlInsertSubscriberBind = "";
                    string sqlDeleteUnsubscriber = null;
                    // Every list row is visited, selected or not. With an empty list table the
                    // body never runs, so the subscriber row is not written and the transaction
                    // commits with no changes.
                    foreach (DataRow subscriberListRow in tabSubscriberList.Rows)
                    {

                        Guid subscriberListGuid = Global_FunLib.GuidFromObject(subscriberListRow["SubsL_GUID"]);

                        SubscriberListModeEnum mode = SubscriberListModeEnum.Insert;
                        if (subscriberListRow["SubsL_Select"] != DBNull.Value)
                        {
                            if (Convert.ToBoolean(subscriberListRow["SubsL_Select"]))
                            {
                                mode = SubscriberListModeEnum.Insert;
                                sqlInsertSubscriberBind = sqlInsertSubscriberBind +
                                    string.Format("('{0}', '{1}', '{2}'), ", subscriberListGuid.ToString("N"),
                                    subscriberGuid.ToString("N"),
                                    (subscriberListRow["SubsB_DateSubscribe"] == DBNull.Value ? DateTime.Now : (DateTime)subscriberListRow["SubsB_DateSubscribe"]).ToString("yyyy-MM-dd HH:mm:ss"));

                                if (sqlDeleteUnsubscriber != null) sqlDeleteUnsubscriber += " OR ";
                                sqlDeleteUnsubscriber += string.Format(" (Unsub_Email = '{0}' AND Unsub_SubsLGuid = '{1}') ",
                                    email,
                                    subscriberListGuid.ToString("N"));
                            }
                            else
                            {
                                mode = SubscriberListModeEnum.Delete;
                            }
                        }
                        else
                        {
                            mode = SubscriberListModeEnum.Delete;
                        }
                        DataRowState subscriberRowState = subscriberRow.RowState;
                        // The subscriber row itself is saved inside the first list iteration only.
                        // The flag is set in finally, so a failure still propagates to the outer
                        // catch and rolls back.
                        if (!ok)
                        {
                            try
                            {
                                // A new row may repeat a stored GUID or address. The adapter's
                                // SelectCommand is reused to look for either, and a match adopts
                                // the stored GUID and turns the insert into an update by GUID.
                                if (subscriberRowState == DataRowState.Added)
                                {
                                    DbCommand dbCommand = dbDataAdapter.SelectCommand;
                                    string dbCommandSql = "Select Subs_GUID From Table_Subscriber Where Subs_GUID='" + subscriberGuid.ToString("N") + "' ";
                                    dbCommandSql += " OR Subs_Email = @Email";
                                    dbCommand.CommandText = dbCommandSql;
                                    if (!dbCommand.Parameters.Contains("@Email"))
                                    {
                                        DbParameter param = dbCommand.CreateParameter();
                                        param.ParameterName = "@Email";
                                        dbCommand.Parameters.Add(param);
                                    }
                                    // The @Email parameter is added once to the adapter's shared
                                    // SelectCommand, and its value is replaced for each row.
                                    dbCommand.Parameters["@Email"].Value = email;
                                    dbCommand.Transaction = dbTransaction;
                                    foreach (DbParameter p in dbCommand.Parameters)
                                    {
                                        if (p.Value == null)
                                        {
                                            p.Value = DBNull.Value;
                                        }
                                    }
                                    object subscriberGuidExists = dbCommand.ExecuteScalar();
                                    if (subscriberGuidExists != null)
                                    {
                                        subscriberGuid = subscriberGuidExists.GuidFromObject();
                                        subscriberRow.BeginEdit();
                                        subscriberRow["Subs_Guid"] = subscriberGuid.ToString("N");
                                        subscriberRow.EndEdit();
                                        subscriberRowState = DataRowState.Modified;
                                    }
                                }
                                switch (subscriberRowState)
                                {
                                    case DataRowState.Added:
                                        AddSubscriberRow(dbDataAdapter, subscriberRow, dbTransaction);
                                        break;
                                    case DataRowState.Modified:
                                        {
                                            try
                                            {
                                                // SetModified is allowed only on an Unchanged row,
                                                // so pending changes are accepted first; the row
                                                // then reads as Modified.
                                                subscriberRow.AcceptChanges();
                                                subscriberRow.SetModified();
                                                result = result + UpdateSubscriberRow(dbDataAdapter, subscriberRow, dbTransaction, UpdateRowModeEnum.ByGuid);
                                            }
                                            catch
                                            {
                                                throw;
                                            }
                                        }
                                        break;
                                    // For a deleted row this removes only its binding to the first
                                    // list visited. The binding delete below then removes the
                                    // rest.
                                    case DataRowState.Deleted:
                                        result = result + DeleteSubscribers(dbConnection, subscriberListGuid, subscriberGuid, dbTransaction);
                                        break;
                                }

                                // Removes every binding of the subscriber, so the per-list step
                                // that follows rebuilds them from the selection. A failure here is
                                // ignored.
                                try
                                {
                                    DbCommand dbCommandDelete = C_DataModul.CreateDbCommand(sqlDeleteSubscriberBind, dbConnection, dbTransaction);
                                    result = result + dbCommandDelete.ExecuteNonQuery();
                                }
                                catch
                                {
                                }
                            }
                            finally
                            {
                                ok = true;
                            }
                        }
                        // For unselected lists the binding was already removed by the step above,
                        // so the delete usually adds 0. Selected lists get a new binding dated
                        // now.
                        switch (mode)
                        {
                            case SubscriberListModeEnum.Delete:
                                result = result + DeleteSubscribers(dbConnection, subscriberListGuid, subscriberGuid, dbTransaction, false);
                                break;
                            case SubscriberListModeEnum.Insert:
                                AddSubsriberToSubscriberList(dbConnection, subscriberListGuid, subscriberGuid, dbTransaction);
                                break;
                            default:
                                break;
                        }
                    }

                    dbTransaction.Commit();
                    
                }
                catch (Exception ex)
                {
                    if (dbTransaction != null && dbTransaction.Connection != null)
                    {
                        dbTransaction.Rollback();
                    }

                    // Tags the exception with the address and GUID, so the caller can tell which
                    // subscriber failed.
                    ex.Data.Add("Email", email);
                    ex.Data.Add("Guid", subscriberGuid);
                    exeptions.Add(ex);
                }                
            }

            return result;
        }

        static int AddSubscriberRow(DbDataAdapter dbDataAdapter, DataRow row, DbTransaction dbTransaction)
        {
            int result = 0;
            try
            {
                DbCommand dbCommand = dbDataAdapter.InsertCommand;
                dbCommand.Transaction = dbTransaction;
                foreach (DbParameter param in dbCommand.Parameters)
                {
                    param.Value = row[param.SourceColumn];
                    if (param.SourceColumn.ToLower() == "Subs_DateAdded".ToLower())
                    {
                        param.Value = DateTime.Now;
                    }
                }

                foreach (DbParameter p in dbCommand.Parameters)
                {
                    if (p.Value == null)
                    {
                        p.Value = DBNull.Value;
                    }
                }

                if(dbCommand.Parameters.Contains("@Subs_Id"))
                {
                    dbCommand.Parameters["@Subs_Id"].Value = DBNull.Value;
                }
                

                result = dbCommand.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Bulk import of subscriber rows into the selected lists, all in one transaction. In
        /// insert mode, new addresses and, in Update mode, stored ones are collected, bound to
        /// every selected list, and then written through the adapter on a background worker.
        /// Otherwise the bindings of stored addresses to the selected lists are deleted. Failures
        /// go into exeptions rather than being thrown, and the result is the row count of the last
        /// binding command that ran, or -1.
        /// </summary>
        public int ImportSubscribers(DbConnection dbConnection, DataTable tabSubscriberList, DataTable tableSubscribers, bool insertMode, ref List<Exception> exeptions,
            SubscribersDuplicateModeEnum subscribersDuplicateModeEnum = SubscribersDuplicateModeEnum.Update)
        {
            // Clears a cancel request left over from an earlier run; a cancel arriving after this
            // point stops the current loops.
            _cancelImport = false;
            string tempTableName = null;


            if (dbConnection.State == ConnectionState.Closed)
            {
                dbConnection.Open();
            }

            // The full select is only the base for the adapter; its text is replaced before the
            // fill below.
            string sql = "Select * From Table_Subscriber ";
            DbDataAdapter dbDataAdapter = C_DataModul.CreateDataAdapter(sql, dbConnection);

            DbCommand dbCommand = null;
            DbTransaction dbTransaction = null;

            int count = 0;
            int lastRes = -1;

            try
            {                
                int rowCount = 0;
                //Get all subscriber list guids
                List<string> subscriberLists = new List<string>();
                // Collects the lower-cased "N" GUIDs of list rows with SubsL_Select true. With
                // none selected, rows are still written but bound to no list.
                GetSubscriberListGuids(tabSubscriberList, subscriberLists);

                {
                    // Clone copies the schema and constraints without any rows; the rows to write
                    // are imported into it.
                    DataTable tableSubscribersNew = tableSubscribers.Clone();                    
                    DbCommand dbCommand2 = null;
                    //find email addresses

                    DataTable tab = new DataTable();
                    // One query loads every stored address and GUID, so duplicates are detected in
                    // memory rather than with a query per row.
                    sql = "Select Subs_email, Subs_Guid From Table_Subscriber";
                    dbDataAdapter.SelectCommand.CommandText = sql;
                    dbDataAdapter.Fill(tab);


                    Dictionary<string, string> existingEmails = new Dictionary<string, string>();
                    //fill existing emeails from database
                    foreach (DataRow row in tab.Rows)
                    {
                        try
                        {
                            // Keys are lower-cased addresses. A second stored address that differs
                            // only in letter case makes Add throw, which is swallowed, so the
                            // first GUID read wins.
                            existingEmails.Add(row.GetFieldValueString("Subs_email").ToLower(), row.GetFieldValueString("Subs_Guid"));
                        }
                        catch { }
                        // Breaking here leaves the map partly filled, so later addresses may be
                        // taken as new.
                        if (_cancelImport) break;
                    }
                    tab.Clear();
                    tab.Dispose();


                    //over all rows and select only for add mode...
                    if (insertMode)
                    {
                        foreach (DataRow row in tableSubscribers.Rows)
                        {
                            try
                            {
                                try
                                {
                                    if (_cancelImport) { break; }
                                    count++;
                                }
                                catch { }
                                string email = row.GetFieldValueString("Subs_email").ToLower();
                                if (!existingEmails.ContainsKey(email))
                                {
                                    // ImportRow keeps the row state, so a row added to the source
                                    // table stays Added and the adapter later inserts it. A stored
                                    // address is skipped entirely when the duplicate mode is None.
                                    tableSubscribersNew.ImportRow(row);
                                }                            
                                else if (subscribersDuplicateModeEnum == SubscribersDuplicateModeEnum.Update)
                                {
                                    tableSubscribersNew.ImportRow(row);

                                    // The imported copy is the last row of the new table. Its GUID
                                    // is replaced with the stored one so that the write targets
                                    // the existing subscriber.
                                    DataRow pomRow = tableSubscribersNew.Rows[tableSubscribersNew.Rows.Count - 1];
                                    try
                                    {
                                        object subsGuid = null;
                                        try
                                        {
                                            subsGuid = existingEmails[email];
                                        }
                                        catch { }
                                        if (subsGuid != null)
                                        {
                                            try
                                            {
                                                if (pomRow["Subs_Guid"] != subsGuid)
                                                {
                                                    pomRow.BeginEdit();
                                                    pomRow["Subs_Guid"] = subsGuid;
                                                    pomRow.EndEdit();
                                                }
                                            }
                                            catch { }
                                        }
                                    }
                                    finally
                                    {
                                        //if EditingNewRow has no exceptions, set DBNull on other columns
                                        pomRow.AcceptChanges();
                                        // The finally turns the copy into a Modified row. After
                                        // accepting, the values are saved, every nullable column
                                        // is set to DBNull and accepted as the original version,
                                        // and then the saved values are written back. The adapter
                                        // therefore sees a Modified row whose original values are
                                        // DBNull, and sends it through the UpdateCommand instead
                                        // of inserting it.
                                        object[] itemArray = new object[pomRow.ItemArray.Length];
                                        pomRow.ItemArray.CopyTo(itemArray, 0);

                                        pomRow.BeginEdit();
                                        foreach (DataColumn column in tableSubscribersNew.Columns)
                                        {
                                            try
                                            {
                                                if (column.AllowDBNull)
                                                    pomRow[column.ColumnName] = DBNull.Value;
                                            }
                                            catch { }
                                        }
                                        pomRow.EndEdit();

                                        pomRow.AcceptChanges();
                                        pomRow.BeginEdit();
                                        int valuesIndex = 0;
                                        foreach (DataColumn column in tableSubscribersNew.Columns)
                                        {
                                            try
                                            {
                                                // Values are restored by position. A value the
                                                // column rejects is skipped, and that column keeps
                                                // DBNull.
                                                pomRow[column.ColumnName] = itemArray[valuesIndex];
                                            }
                                            catch { }
                                            valuesIndex++;
                                        }
                                        pomRow.EndEdit();
                                    }                                
                                }
                            }
                            catch { }
                        }

                        //Open transaction
                        dbTransaction = dbConnection.BeginTransaction();
                        //proces all rows
                        try
                        {
                            try
                            {
                                decimal allRecords = (tableSubscribersNew.Rows.Count * subscriberLists.Count) / tableSubscribers.Rows.Count;
                            }
                            catch { }

                            // Unchanged and deleted rows are skipped. Added and modified rows get
                            // one binding insert per selected list, using the row's GUID, which
                            // for duplicates is now the stored one.
                            foreach (DataRow row in tableSubscribersNew.Rows)
                            {
                                string sqlInsert = null;
                                try
                                {
                                    if (_cancelImport) { break; }
                                    rowCount++;
                                    switch (row.RowState)
                                    {
                                        case DataRowState.Added:
                                        case DataRowState.Modified:
                                            string subsGuid = row.GetFieldValueString("Subs_Guid");

                                            //insert command
                                            foreach (string subscriberListGuid in subscriberLists)
                                            {
                                                // A failing binding insert, for example one for a
                                                // binding that already exists, does not stop the
                                                // loop; the next list is tried.
                                                try
                                                {
                                                    sqlInsert = (string.Format("Insert INTO Table_SubscriberBind (SubsB_Subscriber_Guid, SubsB_SubscriberList_Guid, SubsB_DateSubscribe) " +
                                                    "VALUES (@SubsB_Subscriber_Guid, @SubsB_SubscriberList_Guid, @SubsB_DateSubscribe)"));
                                                    dbCommand2 = C_DataModul.CreateDbCommand(sqlInsert, dbConnection, dbTransaction);
                                                    dbCommand2.Parameters.Add(
                                                        C_DataModul.CreateDbParameter(dbConnection, "@SubsB_Subscriber_Guid", subsGuid));
                                                    dbCommand2.Parameters.Add(
                                                        C_DataModul.CreateDbParameter(dbConnection, "@SubsB_SubscriberList_Guid", subscriberListGuid));
                                                    dbCommand2.Parameters.Add(
                                                        C_DataModul.CreateDbParameter(dbConnection, "@SubsB_DateSubscribe", DateTime.Now));

                                                    lastRes = dbCommand2.ExecuteNonQuery();                                                        
                                                }
                                                catch (Exception ex)
                                                {
                                                    try
                                                    {
                                                        if (ex.Message.IndexOf("unique key", StringComparison.CurrentCultureIgnoreCase) < 0)
                                                        {
                                                            throw ex;
                                                        }
                                                    }
                                                    catch { }
                                                }
                                                finally
                                                {
                                                    try
                                                    {
                                                        // Raised once per list for every row, each time with
                                                        // the number of rows handled so far: with 3 lists,
                                                        // the fifth row raises three events that each report
                                                        // 5.
                                                        if (OnPositionChanged != null)
                                                            OnPositionChanged(this, new PositionChangingArg(UpdatingModeEnum.Relations, rowCount));
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            break;
                                    }                                    
                                }
                                catch(Exception ex)
                                {
                                    // A failure outside the binding inserts is logged and the next
                                    // row is processed.
                                    _log.Add(ex);
                                }
                            }

                            //import to table_subsription
                            DbDataAdapter insertDataAdapter = C_DataModul.CreateDataAdapter("Select * From Table_Subscriber", dbConnection, true, dbTransaction);
                            insertDataAdapter.UpdateCommand.CommandText = @"UPDATE TABLE_SUBSCRIBER SET SUBS_FIRSTNAME = @SUBS_FIRSTNAME, 
SUBS_MIDDLENAME = @SUBS_MIDDLENAME, SUBS_LASTNAME = @SUBS_LASTNAME, SUBS_TITLE = @SUBS_TITLE, SUBS_DATEOFBIRTH = @SUBS_DATEOFBIRTH,
SUBS_OCCUPATION = @SUBS_OCCUPATION, SUBS_COMPANY = @SUBS_COMPANY, SUBS_PHONENUMBER = @SUBS_PHONENUMBER, SUBS_FAXNUMBER = @SUBS_FAXNUMBER,
SUBS_MOBILENUMBER = @SUBS_MOBILENUMBER, SUBS_STREET = @SUBS_STREET, SUBS_CITY = @SUBS_CITY, SUBS_POSTALCODE = @SUBS_POSTALCODE,
SUBS_STATE = @SUBS_STATE, SUBS_COUNTRY = @SUBS_COUNTRY, SUBS_COUNTRYCODE = @SUBS_COUNTRYCODE, SUBS_TEXT1 = @SUBS_TEXT1,
SUBS_TEXT2 = @SUBS_TEXT2, SUBS_TEXT3 = @SUBS_TEXT3, 
SUBS_CREDITCARD = @SUBS_CREDITCARD, SUBS_CODE = @SUBS_CODE, SUBS_CREDIT = @SUBS_CREDIT, SUBS_DISCOUNT = @SUBS_DISCOUNT, SUBS_NUMBER1 = @SUBS_NUMBER1, SUBS_NUMBER2 = @SUBS_NUMBER2,
SUBS_BARCODE = @SUBS_BARCODE, SUBS_GENDER = @SUBS_GENDER, 
SUBS_IMPORT_GUID = @SUBS_IMPORT_GUID, SUBS_SALUTATION = @SUBS_SALUTATION WHERE ((SUBS_EMAIL = @SUBS_EMAIL)) ";

                            if (OnPositionChanged != null)
                                OnPositionChanged(this, new PositionChangingArg(UpdatingModeEnum.UpdateDataStart, 0));
                            try
                            {
                                // The adapter update runs on a worker thread while this thread
                                // keeps pumping window messages with Application.DoEvents, so the
                                // window stays responsive. The worker receives the culture
                                // captured in UpdateArg.
                                _backgroundWorkerUpdate = new BackgroundWorker();
                                _backgroundWorkerUpdate.DoWork += new DoWorkEventHandler(_backgroundWorkerUpdate_DoWork);
                                _backgroundWorkerUpdate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorkerUpdate_RunWorkerCompleted);
                                _backgroundWorkerUpdate.RunWorkerAsync(new UpdateArg(insertDataAdapter, tableSubscribersNew));

                                try
                                {
                                    // The first loop also ends on cancel, but the second keeps
                                    // waiting for the worker, so a cancel does not stop an update
                                    // that is already running. Both loops end early once the main
                                    // form is disposed.
                                    while (_backgroundWorkerUpdate.IsBusy && !Program.FormMain.IsDisposed)
                                    {
                                        Application.DoEvents();
                                        if (_cancelImport) break;
                                    }
                                    while (_backgroundWorkerUpdate.IsBusy && !Program.FormMain.IsDisposed)
                                    {
                                        Application.DoEvents();
                                    }
                                }
                                catch
                                {
                                    throw;
                                }
                            }
                            finally
                            {
                                try
                                {
                                    // Removes the handlers and disposes the worker, so a later
                                    // import starts with a fresh one.
                                    _backgroundWorkerUpdate.DoWork -= _backgroundWorkerUpdate_DoWork;
                                    _backgroundWorkerUpdate.RunWorkerCompleted -= _backgroundWorkerUpdate_RunWorkerCompleted;
                                    _backgroundWorkerUpdate.Dispose();
                                    _backgroundWorkerUpdate = null;
                                    GC.Collect();
                                }
                                catch { }
                            }
                            if (OnPositionChanged != null)
                                OnPositionChanged(this, new PositionChangingArg(UpdatingModeEnum.UpdateDataEnd, 0));

                            // The completion handler stored the worker's exception, or null on
                            // success. Throwing it sends control to the outer catch, which rolls
                            // back the bindings as well.
                            if (_updateException != null)
                            {
                                throw _updateException;
                            }
                        }
                        catch
                        {
                            throw;
                        }
                    }
                    else
                    {
                        //Open transaction
                        dbTransaction = dbConnection.BeginTransaction();

                        // Removal mode: for each stored address, its bindings to every selected
                        // list are deleted. An address missing from the map makes the dictionary
                        // lookup throw KeyNotFoundException, which the row catch swallows, so
                        // unknown addresses are skipped.
                        foreach (DataRow row in tableSubscribers.Rows)
                        {
                            try
                            {
                                if (_cancelImport) { break; }
                                string email = row.GetFieldValueString("Subs_email").ToLower();
                                string guidInDb = existingEmails[email];
                                if (guidInDb != null)
                                {
                                    rowCount++;

                                    //insert command
                                    foreach (string subscriberListGuid in subscriberLists)
                                    {
                                        try
                                        {
                                            if (_cancelImport) { break; }

                                            string sqlInsertOrUpdate = string.Format("Delete From Table_SubscriberBind Where " +
                               "(SubsB_SubscriberList_Guid = @SubsB_SubscriberList_Guid AND SubsB_Subscriber_Guid = @SubsB_Subscriber_Guid)");
                                            dbCommand2 = C_DataModul.CreateDbCommand(sqlInsertOrUpdate, dbConnection, dbTransaction);
                                            dbCommand2.Parameters.Add(
                                                C_DataModul.CreateDbParameter(dbConnection, "@SubsB_Subscriber_Guid", guidInDb));
                                            dbCommand2.Parameters.Add(
                                                C_DataModul.CreateDbParameter(dbConnection, "@SubsB_SubscriberList_Guid", subscriberListGuid));
                                            lastRes = dbCommand2.ExecuteNonQuery();
                                            // Lets the message loop run after each delete;
                                            // progress is reported per list, as in insert mode.
                                            Application.DoEvents();
                                        }
                                        catch
                                        {
                                        }
                                        finally
                                        {
                                            try
                                            {
                                                if (OnPositionChanged != null)
                                                    OnPositionChanged(this, new PositionChangingArg(UpdatingModeEnum.Relations, rowCount));
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    // Commits either mode's work in one step; after a cancel, whatever was done
                    // before it is committed.
                    dbTransaction.Commit();

                }
            }
            catch (Exception ex)
            {
                //rollback
                if (dbTransaction != null && dbTransaction.Connection != null)
                {
                    // The rollback undoes the bindings and updates. The exception is handed back
                    // through exeptions and is not rethrown.
                    dbTransaction.Rollback();
                }

                exeptions.Add(ex);
            }
            finally
            {
                try
                {
                    switch (C_Data.DatabaseType)
                    {
                        case C_DataModul.DatabaseTypeEnum.MsSqlServer:
                            sql = "DROP TABLE " + tempTableName;
                            dbCommand.CommandText = sql;
                            lastRes = dbCommand.ExecuteNonQuery();
                            break;
                    }
                }
                catch
                {
                }
            }

            return lastRes;
        }

        void _backgroundWorkerUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On success DoWork leaves Result null, so the field is cleared for the next check.
            // DoWork catches every exception itself, so Error stays null and reading Result does
            // not throw.
            _updateException = e.Result as Exception;
        }

        void _backgroundWorkerUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. It adopts the captured culture, marks every UpdateCommand
            // parameter nullable with null mapping, copies the command and its provider-specific
            // parameters into a new command on the same connection and transaction, and then lets
            // the adapter write the table. Added rows go through InsertCommand and Modified rows
            // through the new UpdateCommand, and any exception becomes the worker's Result.
            try
            {
                UpdateArg updArg = e.Argument as UpdateArg;
                try
                {
                    if (updArg != null)
                    {
                        // Conversions done by the adapter on this thread then follow the same
                        // culture as the thread that started the import.
                        Thread.CurrentThread.CurrentCulture = updArg.Culture;
                        Thread.CurrentThread.CurrentUICulture = updArg.CultureUI;
                    }
                    // Only Firebird and SQL Server parameters are adjusted, each through its own
                    // provider type. A parameter that rejects a setting is left as it was.
                    if (updArg.DataAdapter.UpdateCommand.Connection is FbConnection)
                    {
                        foreach (FbParameter param in updArg.DataAdapter.UpdateCommand.Parameters)
                        {
                            try
                            {
                                param.IsNullable = true;
                                param.SourceColumnNullMapping = true;
                            }
                            catch
                            {
                            }
                        }
                    }
                    if (updArg.DataAdapter.UpdateCommand.Connection is SqlConnection)
                    {
                        foreach (SqlParameter param in updArg.DataAdapter.UpdateCommand.Parameters)
                        {
                            try
                            {
                                param.IsNullable = true;
                                param.SourceColumnNullMapping = true;
                            }
                            catch
                            {
                            }
                        }
                    }

                }
                catch
                {
                }

                // The new command gets the replaced text and a copy of each parameter with its
                // name, type, size, direction, nullability, precision, scale, source column,
                // source version and value, so the adapter's Update uses the adjusted parameter
                // set.
                DbCommand pomDbCommand = C_DataModul.CreateDbCommand(updArg.DataAdapter.UpdateCommand.CommandText, updArg.DataAdapter.UpdateCommand.Connection,
                    updArg.DataAdapter.UpdateCommand.Transaction);
                if (updArg.DataAdapter.UpdateCommand.Connection is FbConnection)
                {
                    foreach (FbParameter param in updArg.DataAdapter.UpdateCommand.Parameters)
                    {
                        FbParameter newParameter = new FbParameter(param.ParameterName, param.FbDbType, param.Size, param.Direction, param.IsNullable, param.Precision, param.Scale,
                            param.SourceColumn, param.SourceVersion, param.Value);
                        pomDbCommand.Parameters.Add(newParameter);
                    }
                }

                if (updArg.DataAdapter.UpdateCommand.Connection is SqlConnection)
                {
                    foreach (SqlParameter param in updArg.DataAdapter.UpdateCommand.Parameters)
                    {
                        SqlParameter newparameter = new SqlParameter(param.ParameterName, param.SqlDbType, param.Size, param.Direction, param.IsNullable, param.Precision, param.Scale,
                            param.SourceColumn, param.SourceVersion, param.Value);
                        pomDbCommand.Parameters.Add(newparameter);
                    }
                }


                updArg.DataAdapter.UpdateCommand = pomDbCommand;
                updArg.DataAdapter.Update(updArg.DataTable);
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// Removes the first case-insensitive occurrence of removeStr and, when insertText is
        /// given, puts it at the same position: ReplaceText("a, X, b", "x", "Y") gives "a, Y, b".
        /// Text without a match is returned unchanged.
        /// </summary>
        static string ReplaceText(string sqlUpdateSubscriber, string removeStr, string insertText = null)
        {
            int pos = 0;
            pos = sqlUpdateSubscriber.IndexOf(removeStr, StringComparison.CurrentCultureIgnoreCase);
            if (pos >= 0)
            {
                sqlUpdateSubscriber = sqlUpdateSubscriber.Remove(pos, removeStr.Length);

                if (insertText != null)
                {
                    sqlUpdateSubscriber = sqlUpdateSubscriber.Insert(pos, insertText);
                }
            }
            return sqlUpdateSubscriber;
        }        

        /// <summary>
        /// Fills subscriberLists with the lower-cased "N" GUIDs of rows whose SubsL_Select is true,
        /// and returns them quoted and comma-separated for an IN list, such as 'g1','g2'. No
        /// selected rows give an empty list and an empty string. The list is cleared first, so no
        /// entries from an earlier call remain.
        /// </summary>
        private static string GetSubscriberListGuids(DataTable tabSubscriberList, List<string> subscriberLists)
        {
            string result = "";

            subscriberLists.Clear();
            foreach (DataRow subscriberListRow in tabSubscriberList.Rows)
            {
                if (subscriberListRow["SubsL_Select"] != DBNull.Value && Convert.ToBoolean(subscriberListRow["SubsL_Select"]))
                {
                    Guid subscriberListGuid = Global_FunLib.GuidFromObject(subscriberListRow["SubsL_GUID"]);
                    string subscriberListGuidStr = subscriberListGuid.ToString("N").ToLower();
                    subscriberLists.Add(subscriberListGuidStr);
                    result = result + "'" + subscriberListGuidStr + "',";
                }
            }
            result = result.TrimEnd(new char[] { ',' });
            return result;
        }

        /// <summary>
        /// Binds to the list every subscriber whose address appears in fromTableName, skipping
        /// those already bound to it, with one INSERT ... SELECT dated now. The select supplies the
        /// list GUID, subscriber GUID and date in that order, which has to match the column order
        /// of Table_SubscriberBind because no column list is given.
        /// </summary>
        static int InsertAllSubscribersToList(DbCommand dbCommand, Guid subscriberListGuid, string fromTableName)
        {
            int result = 0;
            string sql = "INSERT INTO Table_SubscriberBind ";
            sql = sql + " Select '" + subscriberListGuid.ToString("N") + "' as SubsB_SubscriberList_GUID, ";
            sql += " Table_Subscriber.Subs_GUID as SubsB_Subscriber_GUID, ";
            sql = sql + " '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' as SubsB_DateSubscribe ";
            sql = sql + " From " + fromTableName + ",  Table_Subscriber ";
            sql = sql + " Where " + fromTableName + ".Subs_Email = Table_Subscriber.Subs_Email ";
            sql += " AND Table_Subscriber.Subs_GUID NOT IN ( ";
            sql += " Select SubsB_Subscriber_Guid From Table_SubscriberBind  ";
            sql = sql + " Where SubsB_SubscriberList_GUID = '" + subscriberListGuid.ToString("N") + "' ";
            sql += ")";

            //BIG INSERT...
            dbCommand.CommandText = sql;

            result = dbCommand.ExecuteNonQuery();
            return result;
        }

        /// <summary>
        /// On SQL Server, drops the tables whose names start with Table_Temp_Subs_ followed by the
        /// yyyyMMdd date lying hoursOld hours back. Only tables stamped with that single day match;
        /// with hoursOld 24 that is yesterday's date. Errors propagate to the caller.
        /// </summary>
        public void DeleteOldTempTables(DbConnection dbConnection, int hoursOld)
        {
            try
            {
                if (dbConnection.State == ConnectionState.Closed)
                {
                    dbConnection.Open();
                }

                string dateExt = DateTime.Now.AddHours(-hoursOld).ToString("yyyyMMdd");

                string sql = "SELECT Name FROM sys.tables WHERE (name LIKE 'Table_Temp_Subs_" + dateExt + "%')";
                if (dbConnection is FbConnection)
                {
                    sql = @"select rdb$relation_name
from rdb$relations
where rdb$view_blr is null 
and (rdb$system_flag is null or rdb$system_flag = 0);";
                }

                DataTable dtResult = new DataTable();
                Program.DataModul.Fill(dtResult, sql, null, 0, Int32.MaxValue);
                if (dtResult != null)
                {
                    foreach (DataRow row in dtResult.Rows)
                    {
                        sql = "DROP TABLE " + row["Name"].ToString();
                        DbCommand dbCommand = C_DataModul.CreateDbCommand(sql, dbConnection);
                        dbCommand.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes bindings that point at a subscriber or list that no longer exists, and returns
        /// how many were removed. Any failure is swallowed and returns 0.
        /// </summary>
        public int DeleteLostSubscriberBind(DbConnection dbConnection)
        {
            int result = 0;
            try
            {
                if (dbConnection.State == ConnectionState.Closed)
                {
                    dbConnection.Open();
                }
                string sql;
                sql = "DELETE From Table_SubscriberBind Where ";
                sql += " SubsB_Subscriber_GUID NOT IN ( ";
                sql += " Select Subs_Guid From Table_Subscriber";
                sql += " )";

                sql += " OR ";

                sql += " SubsB_SubscriberList_GUID NOT IN ( ";
                sql += " Select SubsL_Guid From Table_SubscriberList";
                sql += " )";
                DbCommand dbcommand = C_DataModul.CreateDbCommand(sql, dbConnection);
                result = dbcommand.ExecuteNonQuery();
            }
            catch
            {
                ;
            }
            return result;
        }

        /// <summary>
        /// Deletes subscribers that have no binding at all, found where the LEFT JOIN yields a NULL
        /// list GUID. Any failure returns 0.
        /// </summary>
        public int DeleteLostSubscriber(DbConnection dbConnection)
        {
            int result = 0;
            try
            {
                if (dbConnection.State == ConnectionState.Closed)
                {
                    dbConnection.Open();
                }
                string sql;
                sql = "DELETE FROM Table_Subscriber " +
                    "WHERE Subs_GUID IN ( " +
                    "SELECT TS.Subs_GUID " +
                    "FROM Table_Subscriber TS " +
                    "LEFT JOIN Table_SubscriberBind TSB " +
                    " ON TS.Subs_GUID = TSB.SubsB_Subscriber_GUID " +
                    "WHERE TSB.SubsB_SubscriberList_GUID IS NULL ) ";

                DbCommand dbcommand = C_DataModul.CreateDbCommand(sql, dbConnection);
                result = dbcommand.ExecuteNonQuery();
            }
            catch
            {
                ;
            }
            return result;
        }

        /// <summary>
        /// The same clean-up, limited to the given GUIDs. With an empty list the IN clause is
        /// empty, the statement fails, and 0 is returned.
        /// </summary>
        public int DeleteLostSubscriber(DbConnection dbConnection, List<Guid> subscriberGuids)
        {
            int result = 0;
            try
            {
                if (dbConnection.State == ConnectionState.Closed)
                {
                    dbConnection.Open();
                }
                string guids = "";
                foreach (Guid guid in subscriberGuids)
                {
                    guids = guids + "'" + guid.ToString("N") + "',";
                }
                guids = guids.Trim(new char[] { ',' });
                string sql = @"DELETE FROM Table_Subscriber 
WHERE Subs_Guid in ({0}) AND NOT Subs_GUID IN (
SELECT TSB.subsb_subscriber_guid
FROM Table_SubscriberBind TSB  
) ";
                sql = string.Format(sql, guids);

                DbCommand dbcommand = C_DataModul.CreateDbCommand(sql, dbConnection);
                result = dbcommand.ExecuteNonQuery();
            }
            catch
            {
                ;
            }
            return result;
        }



        /// <summary>
        /// Writes each row according to its state, each in its own transaction. Added rows are
        /// inserted and bound to the list, Modified rows are updated by GUID, Deleted rows are
        /// unbound, and unchanged rows are skipped. The result counts rows from updates and binding
        /// deletes. Errors other than the handled duplicate are rethrown and stop the loop, with
        /// earlier rows already committed.
        /// </summary>
        public int UpdateSubsribers(DbConnection dbConnection, Guid subscriberListGuid, DataTable tabSubscribers, SubscribersDuplicateModeEnum subscribersDuplicateModeEnum = SubscribersDuplicateModeEnum.Update)
        {
            int result = 0;

            string sql = "Select * From Table_Subscriber ";
            if (dbConnection.State == ConnectionState.Closed)
            {
                dbConnection.Open();
            }
            DbDataAdapter dbDataAdapter = C_DataModul.CreateDataAdapter(sql, dbConnection);
            foreach (DataRow subscriberRow in tabSubscribers.Rows)
            {
                switch (subscriberRow.RowState)
                {
                    case DataRowState.Added:
                        //transaction
                        DbTransaction dbTransaction = dbConnection.BeginTransaction();
                        try
                        {
                            // Each InsertCommand parameter takes the row value of its
                            // SourceColumn. Unlike AddSubscriberRow, the identity and date values
                            // are sent from the row as they are.
                            DbCommand dbCommand = dbDataAdapter.InsertCommand;
                            dbCommand.Transaction = dbTransaction;
                            foreach (DbParameter param in dbCommand.Parameters)
                            {
                                param.Value = subscriberRow[param.SourceColumn];
                            }

                            foreach (DbParameter p in dbCommand.Parameters)
                            {
                                if (p.Value == null)
                                {
                                    p.Value = DBNull.Value;
                                }
                            }

                            dbCommand.ExecuteNonQuery();
                            // The binding helper swallows its own failures, so a failed binding
                            // cannot undo the insert before this commit.
                            AddSubsriberToSubscriberList(dbConnection, subscriberListGuid, Global_FunLib.GuidFromObject(subscriberRow["Subs_GUID"]), dbTransaction);
                            dbTransaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            if (dbTransaction != null && dbTransaction.Connection != null)
                            {
                                dbTransaction.Rollback();
                            }
                            // An error whose message names IX_SubsEmail is taken to mean the
                            // address already exists. In Update mode the row is written as an
                            // update by email in a new transaction; in None mode the row is
                            // skipped and the loop continues. Every other error is rethrown.
                            if (subscribersDuplicateModeEnum == SubscribersDuplicateModeEnum.Update && ex.Message.IndexOf("IX_SubsEmail", 0, StringComparison.CurrentCultureIgnoreCase) >= 0)
                            {
                                dbTransaction = dbConnection.BeginTransaction();
                                try
                                {
                                    result = result + UpdateSubscriberRow(dbDataAdapter, subscriberRow, dbTransaction, UpdateRowModeEnum.ByEmail);
                                    dbTransaction.Commit();
                                }
                                catch
                                {
                                    if (dbTransaction != null && dbTransaction.Connection != null)
                                    {
                                        dbTransaction.Rollback();
                                    }
                                    throw;
                                }
                            }
                            else if (ex.Message.IndexOf("IX_SubsEmail", 0, StringComparison.CurrentCultureIgnoreCase) < 0)
                            {
                                throw;
                            }
                        }
                        break;
                    case DataRowState.Modified:
                        DbTransaction dbTransaction1 = dbConnection.BeginTransaction();
                        try
                        {
                            // Modified rows are matched by GUID, so the row's Subs_Guid must hold
                            // the stored value.
                            result = result + UpdateSubscriberRow(dbDataAdapter, subscriberRow, dbTransaction1, UpdateRowModeEnum.ByGuid);
                            dbTransaction1.Commit();
                        }
                        catch
                        {
                            if (dbTransaction1 != null && dbTransaction1.Connection != null)
                            {
                                dbTransaction1.Rollback();
                            }
                            throw;
                        }
                        break;
                    case DataRowState.Deleted:
                        // Uses the row's Original GUID, because a deleted row has no current
                        // values. This overload opens and commits its own transaction.
                        result = result + DeleteSubscribers(dbConnection, subscriberListGuid, Global_FunLib.GuidFromObject(subscriberRow["Subs_Guid", DataRowVersion.Original]));
                        break;
                    default:
                        break;
                }
            }
            return result;
        }

        static int UpdateSubscriberRow(DbDataAdapter dbDataAdapter, DataRow row, DbTransaction dbTransaction,
            UpdateRowModeEnum updateRowMode = UpdateRowModeEnum.ByEmail)
        {
            int result = 0;

            DbCommand dbCommand = dbDataAdapter.UpdateCommand;
            dbCommand.Transaction = dbTransaction;
            string sqlUpdateSubscriber = dbCommand.CommandText;
            int posSubsGuid = -1;
            int posSubsId = -1;

            Guid subsGuid = Global_FunLib.GuidFromObject(row.GetFieldValueString("Subs_Guid"));
            // The cut stops at the next comma. When no comma follows, as for a column named only
            // in the WHERE clause, the computed length is not positive and nothing is cut, though
            // the position is still reported.
            sqlUpdateSubscriber = RemoveParameterFromSql("[Subs_GUID]", sqlUpdateSubscriber, ref posSubsGuid);
            sqlUpdateSubscriber = RemoveParameterFromSql("[Subs_ID]", sqlUpdateSubscriber, ref posSubsId);
            int posSubsDateAdded = 0;
            sqlUpdateSubscriber = RemoveParameterFromSql("[Subs_DateAdded]", sqlUpdateSubscriber, ref posSubsDateAdded);

            int posSubscrEmail = -1;
            if (updateRowMode == UpdateRowModeEnum.ByEmail)
            {
                //vypustit i email
                posSubscrEmail = sqlUpdateSubscriber.IndexOf(ParamName("[Subs_Email]"), StringComparison.CurrentCultureIgnoreCase);
                if (posSubscrEmail >= 0)
                {
                    int posSubscrEmailEnd = sqlUpdateSubscriber.IndexOf(",", posSubscrEmail, StringComparison.CurrentCultureIgnoreCase);
                    int posSubscrEmailLenght = posSubscrEmailEnd - posSubscrEmail + 1;
                    if (posSubscrEmailLenght > 0)
                    {
                        sqlUpdateSubscriber = sqlUpdateSubscriber.Remove(posSubscrEmail, posSubscrEmailLenght);
                    }
                }
            }

            // posSubsGuid is set only while Subs_GUID is still in the text. The edited text is
            // stored back into the shared command, so a second call on the same adapter finds it
            // gone and keeps the WHERE clause written by the first call.
            if (posSubsGuid >= 0)
            {
                int posSet = sqlUpdateSubscriber.IndexOf("where", 0, StringComparison.CurrentCultureIgnoreCase);
                sqlUpdateSubscriber = sqlUpdateSubscriber.Substring(0, posSet + 5);
                switch (updateRowMode)
                {
                    case UpdateRowModeEnum.ByGuid:
                        // The GUID goes into the statement as a literal taken from the row, so
                        // ByGuid needs no extra parameter.
                        sqlUpdateSubscriber = sqlUpdateSubscriber + " " + ParamName("[Subs_Guid]") + " = '" + row["Subs_Guid"].ToString() + "' ";
                        break;
                    default:
                        //UpdateRowModeEnum.ByEmail
                        sqlUpdateSubscriber = sqlUpdateSubscriber + " " + ParamName("[Subs_Email]") + " = @Email ";
                        break;
                }
                // Removes the double quotes that ParamName put around Firebird identifiers,
                // leaving plain names in the stored text.
                dbCommand.CommandText = sqlUpdateSubscriber.Replace("\"", "");
                if (updateRowMode == UpdateRowModeEnum.ByEmail)
                {
                    // @Email is added to the shared command only once, with SourceColumn
                    // subs_email, so the parameter loop below also fills it from the row.
                    if (!(dbCommand.Parameters.Contains("@Email")))
                    {
                        DbParameter param = dbCommand.CreateParameter();
                        param.ParameterName = "@Email";
                        param.SourceColumn = "subs_email";
                        dbCommand.Parameters.Add(param);
                    }
                    foreach (DbParameter p in dbCommand.Parameters)
                    {
                        if (p.Value == null)
                        {
                            p.Value = DBNull.Value;
                        }
                    }
                    dbCommand.Parameters["@Email"].Value = row["Subs_Email"];
                }
            }
            // Walks backwards because parameters are removed during the walk. The Subs_GUID and
            // Subs_DateAdded parameters are taken out of the shared command for good, and every
            // other parameter gets the row value of its SourceColumn, which must exist in the row.
            for (int i = dbCommand.Parameters.Count - 1; i >= 0; i--)
            {
                DbParameter param = dbCommand.Parameters[i];
                if (param.SourceColumn.ToLower() == "subs_guid")
                {
                    dbCommand.Parameters.Remove(param);
                }
                else
                {
                    if (param.SourceColumn.ToLower() == "subs_dateadded")
                    {
                        dbCommand.Parameters.Remove(param);
                    }
                    else
                        param.Value = row[param.SourceColumn];
                }
            }

            foreach (DbParameter p in dbCommand.Parameters)
            {
                if (p.Value == null)
                {
                    p.Value = DBNull.Value;
                }
            }
            result = dbCommand.ExecuteNonQuery();

            return result;
        }

        /// <summary>
        /// Converts the name with ParamName, then cuts its first case-insensitive occurrence
        /// through the next comma. The position is reported through the ref argument, or -1 when
        /// the name is absent.
        /// </summary>
        static string RemoveParameterFromSql(string paramName, string sqlUpdate, ref int posSubsGuid)
        {
            paramName = ParamName(paramName);
            posSubsGuid = sqlUpdate.IndexOf(paramName, StringComparison.CurrentCultureIgnoreCase);
            if (posSubsGuid >= 0)
            {
                int posSubsGuidEnd = sqlUpdate.IndexOf(",", posSubsGuid, StringComparison.CurrentCultureIgnoreCase);
                int posSubsGuidLenght = posSubsGuidEnd - posSubsGuid + 1;
                if (posSubsGuidLenght > 0)
                {
                    sqlUpdate = sqlUpdate.Remove(posSubsGuid, posSubsGuidLenght);
                }
            }

            return sqlUpdate;
        }

        /// <summary>
        /// Firebird quotes identifiers with double quotes instead of brackets, so "[Subs_GUID]"
        /// becomes "\"Subs_GUID\""; other database types keep the brackets.
        /// </summary>
        private static string ParamName(string paramName)
        {
            switch (C_Data.DatabaseType)
            {
                case C_DataModul.DatabaseTypeEnum.Firebird:
                    paramName = paramName.Replace("[", "\"").Replace("]", "\"");
                    break;
                default:
                    break;
            }
            return paramName;
        }

        public int DeleteSubscribers(string email, DbConnection dbConnection)
        {
            // Single quotes in the address are doubled before it is embedded in the condition.
            string where = "Table_Subscriber.Subs_Email = '" + (email ?? string.Empty).Replace("'", "''") + "' ";

            return DeleteSubscribers(dbConnection, where);
        }

        public int DeleteSubscribers(DbConnection dbConnection, Guid subscriberListGuid, string email)
        {
            //Delete bind record
            string where = "Table_SubscriberBind.SubsB_SubscriberList_GUID = '" + subscriberListGuid.ToString("N") + "' ";
            where = where + " AND Table_Subscriber.Subs_Email = '" + (email ?? string.Empty).Replace("'", "''") + "' ";
            return DeleteSubscribers(dbConnection, where);
        }

        /// <summary>
        /// Removes the subscriber's binding to one list, or all its bindings when the list GUID is
        /// empty, in a transaction of its own. The subscriber row remains.
        /// </summary>
        public int DeleteSubscribers(DbConnection dbConnection, Guid subscriberListGuid, Guid subscriberGuid)
        {
            string where = "Table_SubscriberBind.SubsB_Subscriber_GUID = '" + subscriberGuid.ToString("N") + "' ";
            if (subscriberListGuid != Guid.Empty)
            {
                where = where + " AND Table_SubscriberBind.SubsB_SubscriberList_GUID = '" + subscriberListGuid.ToString("N") + "' ";
            }
            return DeleteSubscribers(dbConnection, where);
        }

        /// <summary>
        /// Removes the given subscribers' bindings, to one list or to all, then tries to delete
        /// those of them left with no binding. A failure of that second step is ignored. A null or
        /// empty GUID list does nothing and returns 0.
        /// </summary>
        public int DeleteSubscribers(DbConnection dbConnection, Guid subscriberListGuid, List<Guid> subscriberGuids)
        {
            int result = 0;
            string inStr = "";
            if (subscriberGuids != null && subscriberGuids.Count > 0)
            {
                foreach (Guid guids in subscriberGuids)
                {
                    inStr = inStr + "'" + guids.ToString("N") + "',";
                }
                inStr = inStr.TrimEnd(new char[] { ',' });
                string where = "Table_SubscriberBind.SubsB_Subscriber_GUID IN (" + inStr + ") ";
                if (subscriberListGuid != Guid.Empty)
                {
                    where = where + " AND Table_SubscriberBind.SubsB_SubscriberList_GUID = '" + subscriberListGuid.ToString("N") + "' ";
                }
                result = DeleteSubscribers(dbConnection, where);
                try
                {
                    DeleteLostSubscriber(dbConnection, subscriberGuids);
                }
                catch
                {
                }
            }
            return result;
        }

        /// <summary>
        /// The transaction-bound variant used inside UpdateSubscriber; it builds the same condition
        /// as the GUID overload above.
        /// </summary>
        public int DeleteSubscribers(DbConnection dbConnection, Guid subscriberListGuid, Guid subscriberGuid, DbTransaction dbTransaction, bool cleanUp = true)
        {
            string where = "Table_SubscriberBind.SubsB_Subscriber_GUID = '" + subscriberGuid.ToString("N") + "' ";
            if (subscriberListGuid != Guid.Empty)
            {
                where = where + " AND Table_SubscriberBind.SubsB_SubscriberList_GUID = '" + subscriberListGuid.ToString("N") + "' ";
            }
            return DeleteSubscribers(dbConnection, where, dbTransaction, cleanUp);
        }

        /// <summary>
        /// Removes every binding of the list and leaves the subscriber rows in place.
        /// </summary>
        public int DeleteSubscribers(DbConnection dbConnection, Guid subscriberListGuid)
        {
            string where = "Table_SubscriberBind.SubsB_SubscriberList_GUID = '" + subscriberListGuid.ToString("N") + "' ";

            return DeleteSubscribers(dbConnection, where);
        }

        /// <summary>
        /// Wraps the delete in its own transaction on an opened connection. It commits on success
        /// and rolls back and rethrows on failure.
        /// </summary>
        public int DeleteSubscribers(DbConnection dbConnection, string where)
        {
            int result = 0;
            if (dbConnection.State == ConnectionState.Closed)
            {
                dbConnection.Open();
            }
            DbTransaction dbTransaction = dbConnection.BeginTransaction();
            try
            {
                result = DeleteSubscribers(dbConnection, where, dbTransaction);
                dbTransaction.Commit();
            }
            catch
            {
                if (dbTransaction != null && dbTransaction.Connection != null)
                {
                    dbTransaction.Rollback();
                }
                throw;
            }
            return result;
        }

        /// <summary>
        /// Deletes only from Table_SubscriberBind, with the condition in parentheses, and returns
        /// the number of bindings removed; subscribers themselves stay.
        /// </summary>
        public int DeleteSubscribers(DbConnection dbConnection, string where, DbTransaction dbTransaction, bool cleanUp = true)
        {
            int result = 0;
            string sqlDelete = "Delete From Table_SubscriberBind Where ";
            sqlDelete = sqlDelete + " (" + where + ") ";


            DbCommand dbCommand = C_DataModul.CreateDbCommand(sqlDelete, dbConnection, dbTransaction);
            result = dbCommand.ExecuteNonQuery();

            return result;
        }

        /// <summary>
        /// Deletes subscribers that no binding refers to. The transaction may be null, as it is
        /// when ReturnedAddressDelete calls this.
        /// </summary>
        static void CleanUpSubscribers(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sqlDelete;
            sqlDelete = "Delete From Table_Subscriber Where Subs_GUID NOT IN ( ";

            sqlDelete += " Select Subs_GUID From Table_SubscriberBind, Table_Subscriber Where ";
            sqlDelete += " SubsB_Subscriber_GUID = Subs_GUID) ";

            DbCommand dbCommand = C_DataModul.CreateDbCommand(sqlDelete, dbConnection, dbTransaction);                  
            dbCommand.ExecuteNonQuery();            
        }

        /// <summary>
        /// Deletes bindings whose subscriber no longer exists.
        /// </summary>
        static void CleanUpSubscribersBind(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sqlDelete;
            sqlDelete = "Delete From Table_SubscriberBind Where Subsb_Subscriber_GUID NOT IN (\r\n" +
             "             Select Subs_GUID From Table_Subscriber)";

            DbCommand dbCommand = C_DataModul.CreateDbCommand(sqlDelete, dbConnection, dbTransaction);

            dbCommand.ExecuteNonQuery();
        }

        static void AddParameters(DbCommand dbCommand, DataRow row)
        {
            int pos = 1;
            foreach (DataColumn column in row.Table.Columns)
            {
                if (!column.ReadOnly && !column.AutoIncrement)
                {
                    DbParameter newParam = dbCommand.CreateParameter();
                    newParam.ParameterName = "@" + column.ColumnName;
                    newParam.Value = row[column.ColumnName];

                    dbCommand.Parameters.Add(newParam);
                    pos = pos + 1;
                }
            }
        }

        /// <param name="selectedCampaignGroupId"></param>
        /// <param name="c_DataSetSubscriberList"></param>
        public void FillSubscriberList(string selectedCampaignGroupId, C_DataSetSubscriberList c_DataSetSubscriberList)
        {
            // Loads lists into the dataset by campaign group. Null or "" selects lists without a
            // group, "*" selects all lists, and any other value selects lists whose
            // comma-delimited group field contains ",id,", with quotes in the id doubled. Results
            // are sorted by name.
            SubscribeListCheckDefault();
            string sql = "Select Table_SubscriberList.* From Table_SubscriberList ";
            string sqlSub = string.Empty;
            switch (selectedCampaignGroupId)
            {
                case null:
                case "":
                    sqlSub = " (Table_SubscriberList.SubsL_CampaignGroup_ID is Null OR Table_SubscriberList.SubsL_CampaignGroup_ID = '') ";
                    break;
                case "*":
                    sqlSub = null;
                    break;
                default:
                    sqlSub = " (Table_SubscriberList.SubsL_CampaignGroup_ID Like '%," + selectedCampaignGroupId.Replace("'", "''") + ",%') ";
                    break;
            }
            if (sqlSub != null)
            {
                sql = sql + " Where " + sqlSub;
            }
            sql += " ORDER BY SUBSL_NAME ";

            Program.DataModul.Fill(c_DataSetSubscriberList, sql, "Table=Table_SubscriberList");
        }

        /// <summary>
        /// Fill subscriber list for email address
        /// </summary>
        /// <param name="selectedCampaignGroupId"></param>
        /// <param name="subscriberGuid"></param>
        /// <param name="currentSubscriberList"></param>
        public bool FillSubscriberList(string selectedCampaignGroupId, Guid subscriberGuid, Guid currentSubscriberList, C_DataSetSubscriberList c_DataSetSubscriberList, out DataTable tableSubscriberList)
        {
            // Reloads into the cleared dataset every list allowed for the group. It then sets
            // SubsL_Select and copies SubsB_DateSubscribe for each list the subscriber is bound
            // to, and sets SubsL_Unsubscribe from the subscriber's unsubscribe records. It returns
            // true when currentSubscriberList is among the bound lists, and hands back the list
            // table through the out argument.
            SubscribeListCheckDefault();
            bool result = false;
            tableSubscriberList = null;

            string sql = "Select Table_SubscriberList.* From Table_SubscriberList ";
            string sqlSub = string.Empty;
            switch (selectedCampaignGroupId)
            {
                case null:
                case "":
                    sqlSub = " (Table_SubscriberList.SubsL_CampaignGroup_ID is Null OR Table_SubscriberList.SubsL_CampaignGroup_ID = '') ";
                    break;
                case "*":
                    sqlSub = null;
                    break;
                default:
                    sqlSub = " (Table_SubscriberList.SubsL_CampaignGroup_ID Like '%," + selectedCampaignGroupId.Replace("'", "''") + ",%') ";
                    break;
            }
            if (sqlSub != null)
            {
                sql = sql + " Where " + sqlSub;
            }

            c_DataSetSubscriberList.Clear();
            Program.DataModul.Fill(c_DataSetSubscriberList, sql, "Table=Table_SubscriberList");
            if (c_DataSetSubscriberList.Tables.Contains("Table_SubscriberList"))
            {

                sql = "Select Table_SubscriberList.*, SubsB_DateSubscribe From Table_SubscriberBind, Table_SubscriberList ";
                sql += " Where SubsB_SubscriberList_GUID=SubsL_GUID ";

                sql = sql + " AND SubsB_Subscriber_GUID='" + subscriberGuid.ToString("N") + "' ";

                DataTable tableSubscriberListSelect = new DataTable();
                //adding checked column
                tableSubscriberListSelect.Columns.Add("SubsL_Select", typeof(bool));
                Program.DataModul.Fill(tableSubscriberListSelect, sql, null, 0, Int32.MaxValue);

                tableSubscriberList = c_DataSetSubscriberList.Tables["Table_SubscriberList"];
                // These columns are added only when missing, so a dataset that already has them
                // from an earlier call is reused.
                if (!tableSubscriberList.Columns.Contains("SubsB_DateSubscribe"))
                {
                    tableSubscriberList.Columns.Add("SubsB_DateSubscribe", typeof(DateTime));
                }
                if (!tableSubscriberList.Columns.Contains("SubsL_Unsubscribe"))
                {
                    tableSubscriberList.Columns.Add("SubsL_Unsubscribe", typeof(bool));
                }

                foreach (DataRow subsListRow in tableSubscriberListSelect.Rows)
                {
                    subsListRow["SubsL_Select"] = true;
                    if (subsListRow["SubsL_GUID"].GuidFromObject() == currentSubscriberList)
                    {
                        result = true;
                    }
                    DataRow[] rows = tableSubscriberList.Select("SubsL_Guid='" + subsListRow["SubsL_Guid"] + "'");
                    if (rows.Length > 0)
                    {
                        rows[0]["SubsL_Select"] = true;
                        rows[0]["SubsB_DateSubscribe"] = subsListRow["SubsB_DateSubscribe"];
                    }
                }

                //find unsubscribe recurds
                sql = @" SELECT Unsub_SubsLGuid FROM Table_Subscriber S JOIN Table_Unsubscribe U ON LOWER(S.Subs_Email) = LOWER(U.Unsub_Email) " +
                    " WHERE S.Subs_GUID = '" + subscriberGuid.ToString("N") + "' " +
                    " ORDER BY Unsub_SubsLGuid";

                // Unsubscribe records are found by comparing lower-cased addresses with the
                // subscriber's address.
                DataTable tableUnsubscriber = new DataTable();
                Program.DataModul.Fill(tableUnsubscriber, sql, null, 0, Int32.MaxValue);
                foreach (DataRow unsubscrubeRow in tableUnsubscriber.Rows)
                {
                    // A NULL list GUID is a global unsubscribe, so every list is marked and the
                    // scan stops there.
                    if (unsubscrubeRow["Unsub_SubsLGuid"] == DBNull.Value)
                    {
                        //all suscribelists
                        foreach (DataRow subsListRow in tableSubscriberList.Rows)
                        {
                            subsListRow["SubsL_Unsubscribe"] = true;
                        }
                        break;
                    }
                    else
                    {
                        DataRow[] rows = tableSubscriberList.Select("SubsL_Guid='" + unsubscrubeRow["Unsub_SubsLGuid"] + "'");
                        if (rows.Length > 0)
                        {
                            rows[0]["SubsL_Unsubscribe"] = true;
                        }
                    }
                }
            }
            // Sorts lists by name, then selected before unselected, then by the unsubscribe flag.
            // This is the table's own DefaultView, so controls bound to it show that order.
            tableSubscriberList.DefaultView.Sort = "SubsL_Name,SubsL_Select DESC,SubsL_Unsubscribe";

            return result;
        }

        /// <summary>
        /// Creates a default list when the database has none. It counts lists unless a count is
        /// passed in, inserts a list named from the AddressListDefaultName resource, loads it back
        /// marked as selected, builds three sample subscribers and imports them into it through
        /// ImportSubscribers. It returns true only when the list was created. Failures inside the
        /// creation are swallowed, and failures of the count are shown through
        /// C_Exception.ShowException.
        /// </summary>
        public bool SubscribeListCheckDefault(int? listCount = null)
        {
            bool result = false;
            try
            {
                if (listCount == null)
                {
                    listCount = (int)GetCampaignSubscribersListCount(Program.DataModul.DbConnection);
                }

                if (listCount == 0)
                {
                    string pomGuid = Guid.NewGuid().ToString("N");
                    DbTransaction dbTransaction = null;
                    try
                    {
                        //insert default subscriber list
                        string defaultListName = I_Functions.getResourceString("AddressListDefaultName") ?? string.Empty;
                        string sql = "INSERT INTO Table_SubscriberList (SubsL_GUID, SubsL_Name) VALUES ";
                        // Quotes in the resource text are doubled before it is embedded; a missing
                        // resource gives an empty name.
                        sql = sql + "('" + pomGuid + "','" + defaultListName.Replace("'", "''") + "')";
                        C_DataModul.ExecuteNonQuery(Program.DataModul.DbConnection, sql);

                        DataTable tabSubscriberList = new DataTable("Table_SubscriberList");
                        DbDataAdapter dbDataAdapterSubscriberList = C_DataModul.CreateDataAdapter("Select * From Table_SubscriberList Where SubsL_GUID = '" + pomGuid + "'", _dbConnection);
                        dbDataAdapterSubscriberList.Fill(tabSubscriberList);
                        // The selection flag makes the new list the target of the import below,
                        // which binds only to selected lists.
                        tabSubscriberList.Columns.Add("SubsL_Select", typeof(bool));
                        foreach (DataRow row in tabSubscriberList.Rows)
                        {
                            row["SubsL_Select"] = true;
                        }
                        //Add simple subscribers
                        DbDataAdapter dbDataAdapterSubscriber = C_DataModul.CreateDataAdapter("Select * From Table_Subscriber Where 0 = 1", _dbConnection);
                        DataTable tabSubscriber = new DataTable("Table_Subscriber");
                        dbDataAdapterSubscriber.Fill(tabSubscriber);

                        //add 3 test subscribe email addresses to demo send message function
                        DataRow rowSubs = tabSubscriber.NewRow();
                        rowSubs["Subs_Guid"] = Guid.NewGuid().ToString("N");
                        rowSubs["Subs_email"] = "test1@mailer.example";
                        rowSubs["Subs_FirstName"] = "Test-1";
                        rowSubs["Subs_LastName"] = "MelreNo-1";
                        rowSubs["Subs_Company"] = "Example Company";
                        rowSubs["Subs_DateAdded"] = DateTime.Now;
                        tabSubscriber.Rows.Add(rowSubs);

                        rowSubs = tabSubscriber.NewRow();
                        rowSubs["Subs_Guid"] = Guid.NewGuid().ToString("N");
                        rowSubs["Subs_email"] = "test2@mailer.example";
                        rowSubs["Subs_FirstName"] = "Test-2";
                        rowSubs["Subs_LastName"] = "MelreNo-2";
                        rowSubs["Subs_Company"] = "Example Company";
                        rowSubs["Subs_DateAdded"] = DateTime.Now;
                        tabSubscriber.Rows.Add(rowSubs);

                        rowSubs = tabSubscriber.NewRow();
                        rowSubs["Subs_Guid"] = Guid.NewGuid().ToString("N");
                        rowSubs["Subs_email"] = "test3@mailer.example";
                        rowSubs["Subs_FirstName"] = "Test-3";
                        rowSubs["Subs_LastName"] = "MelreNo-3";
                        rowSubs["Subs_Company"] = "Example Company";
                        rowSubs["Subs_DateAdded"] = DateTime.Now;
                        tabSubscriber.Rows.Add(rowSubs);

                        //subscribe these 3 email addresses to default subscriber list
                        List<Exception> exeptions = new List<Exception>();
                        // The insert-mode import binds the rows to the selected default list. Its
                        // errors go into the local list and are not examined.
                        ImportSubscribers(_dbConnection, tabSubscriberList, tabSubscriber, true, ref exeptions);

                        result = true;
                    }
                    catch
                    {
                        try
                        {
                            if (dbTransaction != null && dbTransaction.Connection != null)
                            {
                                dbTransaction.Rollback();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            return result;
        }

        /// <summary>
        /// Builds an empty table shaped like Table_Subscriber, plus a leading Subscribed flag that
        /// the list queries fill with 1 or 0. MaxLength makes assigning a longer string throw, and
        /// columns added without a type hold strings.
        /// </summary>
        public static DataTable CreateSubscriberDataTable(bool checkUnique = true)
        {
            DataTable tableSubscriber = new DataTable("Table_Subscriber");
            tableSubscriber.Columns.Add("Subscribed", typeof(int));
            tableSubscriber.Columns.Add("Subs_ID", typeof(int));
            tableSubscriber.Columns.Add("Subs_GUID");
            tableSubscriber.Columns.Add("Subs_Email", typeof(string));
            tableSubscriber.Columns["Subs_Email"].MaxLength = 254;
            tableSubscriber.Columns.Add("Subs_FirstName", typeof(string));
            tableSubscriber.Columns["Subs_FirstName"].MaxLength = 100;
            tableSubscriber.Columns.Add("Subs_MiddleName", typeof(string));
            tableSubscriber.Columns["Subs_MiddleName"].MaxLength = 100;
            tableSubscriber.Columns.Add("Subs_LastName", typeof(string));
            tableSubscriber.Columns["Subs_LastName"].MaxLength = 100;
            tableSubscriber.Columns.Add("Subs_Title", typeof(string));
            tableSubscriber.Columns["Subs_Title"].MaxLength = 30;
            tableSubscriber.Columns.Add("Subs_Salutation", typeof(string));
            tableSubscriber.Columns["Subs_Salutation"].MaxLength = 100;
            tableSubscriber.Columns.Add("Subs_Occupation", typeof(string));
            tableSubscriber.Columns["Subs_Occupation"].MaxLength = 40;
            tableSubscriber.Columns.Add("Subs_Company", typeof(string));
            tableSubscriber.Columns["Subs_Company"].MaxLength = 100;

            tableSubscriber.Columns.Add("Subs_PhoneNumber", typeof(string));
            tableSubscriber.Columns["Subs_PhoneNumber"].MaxLength = 30;
            tableSubscriber.Columns.Add("Subs_FaxNumber", typeof(string));
            tableSubscriber.Columns["Subs_FaxNumber"].MaxLength = 30;
            tableSubscriber.Columns.Add("Subs_MobileNumber", typeof(string));
            tableSubscriber.Columns["Subs_MobileNumber"].MaxLength = 30;

            tableSubscriber.Columns.Add("Subs_Street", typeof(string));
            tableSubscriber.Columns["Subs_Street"].MaxLength = 120;
            tableSubscriber.Columns.Add("Subs_City", typeof(string));
            tableSubscriber.Columns["Subs_City"].MaxLength = 80;
            tableSubscriber.Columns.Add("Subs_PostalCode", typeof(string));
            tableSubscriber.Columns["Subs_PostalCode"].MaxLength = 10;
            tableSubscriber.Columns.Add("Subs_State", typeof(string));
            tableSubscriber.Columns["Subs_State"].MaxLength = 80;
            tableSubscriber.Columns.Add("Subs_Country", typeof(string));
            tableSubscriber.Columns["Subs_Country"].MaxLength = 80;
            tableSubscriber.Columns.Add("Subs_CountryCode", typeof(string));
            tableSubscriber.Columns["Subs_CountryCode"].MaxLength = 3;

            tableSubscriber.Columns.Add("Subs_Text1", typeof(string));
            tableSubscriber.Columns["Subs_Text1"].MaxLength = 100;
            tableSubscriber.Columns.Add("Subs_Text2", typeof(string));
            tableSubscriber.Columns["Subs_Text2"].MaxLength = 100;
            tableSubscriber.Columns.Add("Subs_Text3", typeof(string));
            tableSubscriber.Columns["Subs_Text3"].MaxLength = 100;
            tableSubscriber.Columns.Add("Subs_CreditCard", typeof(string));
            // Column lookup by name ignores case here, so "SUBS_CREDITCARD" finds Subs_CreditCard.
            tableSubscriber.Columns["SUBS_CREDITCARD"].MaxLength = 32;
            tableSubscriber.Columns.Add("Subs_Code", typeof(string));
            tableSubscriber.Columns["SUBS_Code"].MaxLength = 32;

            tableSubscriber.Columns.Add("Subs_Credit", typeof(decimal));
            tableSubscriber.Columns.Add("Subs_Discount", typeof(decimal));
            tableSubscriber.Columns.Add("Subs_Number1", typeof(decimal));
            tableSubscriber.Columns.Add("Subs_Number2", typeof(decimal));

            tableSubscriber.Columns.Add("Subs_Status");

            tableSubscriber.Columns.Add("Subs_BarCode", typeof(string));
            tableSubscriber.Columns["Subs_BarCode"].MaxLength = 128;
            tableSubscriber.Columns.Add("Subs_DateAdded", typeof(DateTime));
            tableSubscriber.Columns.Add("Subs_DateUnsubscribe", typeof(DateTime));
            tableSubscriber.Columns.Add("Subs_DateStatusChange", typeof(DateTime));
            tableSubscriber.Columns.Add("Subs_DateOfBirth", typeof(DateTime));
            tableSubscriber.Columns.Add("Subs_Gender", typeof(string));
            tableSubscriber.Columns["Subs_Gender"].MaxLength = 1;
            tableSubscriber.Columns.Add("Subs_Import_GUID");

            // New
            tableSubscriber.Columns.Add("Subs_ReturnCount", typeof(int));
            tableSubscriber.Columns.Add("Subs_ReturnBackDateReceived", typeof(DateTime));

            // With checkUnique set, adding a row that repeats a GUID or address, or leaves either
            // empty, throws. A DataTable is not case sensitive by default, so addresses that
            // differ only in letter case count as the same.
            if (checkUnique)
            {
                tableSubscriber.Columns["Subs_GUID"].AllowDBNull = false;
                tableSubscriber.Columns["Subs_GUID"].Unique = true;
                tableSubscriber.Columns["Subs_Email"].AllowDBNull = false;
                tableSubscriber.Columns["Subs_Email"].Unique = true;
            }

            return tableSubscriber;
        }

        /// <param name="dbConnection"></param>
        /// <param name="subscriberListGuid">Set .empty to select all subscribers.</param>
        /// <param name="subsViewType"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public long GetSubscribersCount(DbConnection dbConnection, Guid subscriberListGuid, SubscribersViewType subsViewType, string where = null)
        {
            // Both server types use the same union count statement. The filter is passed without a
            // leading AND because GetSubscribersCountUnion adds it. MsSqlCompact and other types
            // return 0 without querying.
            string sqlSubCount = "";

            switch (C_Data.DatabaseType)
            {
                case C_DataModul.DatabaseTypeEnum.MsSqlServer:
                    sqlSubCount = GetSubscribersCountUnion(subscriberListGuid, subsViewType, where);
                    return C_DataModul.GetRecCount(dbConnection, sqlSubCount);
                case C_DataModul.DatabaseTypeEnum.Firebird:
                    sqlSubCount = GetSubscribersCountUnion(subscriberListGuid, subsViewType, where);
                    return C_DataModul.GetRecCount(dbConnection, sqlSubCount);
                case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Count campaign Subscriber
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="campaignGuid"></param>
        /// <param name="subcribeListsGuids"></param>
        /// <param name="forSending"></param>
        /// <param name="sqlWhere"></param>
        /// <returns></returns>
        public long GetCampaignSubscribersCount(DbConnection dbConnection, Guid campaignGuid, string subcribeListsGuids = "", bool forSending = true, string sqlWhere = null)
        {
            // The filter is wrapped in parentheses with a leading AND so that it can follow the
            // list condition.
            if (string.IsNullOrEmpty(sqlWhere))
                sqlWhere = "";
            else
                sqlWhere = " AND (" + sqlWhere + ") ";

            string sqlSubCount = "";

            string sqlWithCTE = "";
            string sqlSublistGuids = "";

            // SQL Server, for sending: counts distinct lower-cased addresses bound to the
            // campaign's lists, or to the lists in subcribeListsGuids. EXCEPT removes addresses in
            // blocked domains, single blocked addresses, addresses with an 'F' sent-message record
            // for this campaign, and addresses unsubscribed globally or from one of those lists.
            // For example, 10 bound addresses with 2 in a blocked domain and 1 with an 'F' record
            // give 7.
            if (dbConnection is SqlConnection)
            {
                if (forSending)
                {
                    // Without explicit lists, a CTE supplies the campaign's list GUIDs as a
                    // subquery. Explicit lists must already be quoted and comma-separated, in the
                    // form GetSubscriberListGuids returns.
                    if (string.IsNullOrEmpty(subcribeListsGuids))
                    {
                        sqlWithCTE = "WITH Subs_CTE (SubsLB_SubscriberList_GUID) AS (  " +
                        "	SELECT SubsLB_SubscriberList_GUID FROM Table_SubscriberListBind " +
                        "	WHERE SubsLB_Campaign_GUID = '" + campaignGuid.ToString("N") + "' ) ";

                        sqlSublistGuids = "SELECT SubsLB_SubscriberList_GUID FROM Subs_CTE";
                    }
                    else
                    {
                        sqlSublistGuids = subcribeListsGuids;
                    }

                    sqlSubCount = sqlWithCTE +
                   @"SELECT COUNT(*) CNT FROM 
		( 
			SELECT Lower(Subs_Email) Subs_Email 
			FROM Table_SubscriberBind SB, Table_Subscriber S 
			WHERE  SB.SubsB_Subscriber_GUID = S.Subs_GUID AND SubsB_SubscriberList_GUID IN (" + sqlSublistGuids + ") " + sqlWhere + @"
			GROUP BY s.Subs_Email 
			EXCEPT 
			( 
				SELECT Lower(Subs_Email) Subs_Email 
				FROM Table_Subscriber TS, Table_BlockList BL 
				WHERE (Block_Domain = 1 AND TS.Subs_email LIKE '%@' + block_address) 
				UNION 
			 			
				SELECT Lower(Block_Address) Subs_Email 
				FROM Table_BlockList BL 
			 			
				WHERE (Block_Domain is null Or Block_Domain = 0) 
				UNION
				SELECT Lower(SentM_Email) Subs_Email 
				FROM Table_SentMessage 
			 			
				WHERE (SentM_CampaignGUID = '" + campaignGuid.ToString("N") + @"') AND (SentM_SentType = 'F') 
				UNION 
			 			
				SELECT Lower(TU.Unsub_Email) Subs_Email 
				FROM Table_Unsubscribe TU 
			 			
				WHERE (TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '' OR TU.Unsub_SubsLGuid IN (" + sqlSublistGuids + @")) 
			) 
		) S1 ";
                }
                else
                {
                    // Not for sending: counts distinct addresses of subscribers that have an 'F'
                    // sent-message record for this campaign.
                    sqlSubCount = @"     SELECT  COUNT(DISTINCT S.Subs_Email) CNT 
    FROM (Table_Subscriber S JOIN Table_SentMessage SM ON S.Subs_GUID = SM.SentM_SubscriberGUID) 
     
    WHERE (SM.SentM_CampaignGUID = '" + campaignGuid.ToString("N") + @"')  AND (SentM_SentType = 'F')   ";
                }
            }

            // The Firebird version applies the same exclusions with NOT IN subqueries and uses ||
            // for string concatenation. No CTE is used, so the list GUIDs come from an inline
            // subquery, and addresses are compared without lower-casing.
            if (dbConnection is FbConnection)
            {
                if (forSending)
                {
                    if (string.IsNullOrEmpty(subcribeListsGuids))
                    {
                        sqlSublistGuids = "SELECT SubsLB_SubscriberList_GUID FROM Table_SubscriberListBind " +
                        "WHERE SubsLB_Campaign_GUID = '" + campaignGuid.ToString("N") + "' ";

                    }
                    else
                    {
                        sqlSublistGuids = subcribeListsGuids;
                    }

                    sqlSubCount = sqlWithCTE + @" 
		 
					SELECT Count( DISTINCT S.Subs_Email) CNT 
			FROM Table_SubscriberBind SB, Table_Subscriber S 
			WHERE  SB.SubsB_Subscriber_GUID = S.Subs_GUID AND SubsB_SubscriberList_GUID IN (" + sqlSublistGuids + ") " + sqlWhere + @" 
			AND NOT s.Subs_Email IN 
			( 
				SELECT Subs_Email Subs_Email 
				FROM Table_Subscriber TS, Table_BlockList BL 
				WHERE (Block_Domain = 1 AND TS.Subs_email LIKE '%@' || block_address) 
				) AND NOT s.Subs_Email IN (	 			
				SELECT Block_Address Subs_Email 
				FROM Table_BlockList BL 
			 			
				WHERE (Block_Domain is null Or Block_Domain = 0) 
				) AND NOT s.Subs_Email IN (
				SELECT SentM_Email Subs_Email 
				FROM Table_SentMessage 
			 			
				WHERE (SentM_CampaignGUID = '" + campaignGuid.ToString("N") + @"') AND (SentM_SentType = 'F') 
				) AND NOT s.Subs_Email IN (	 			
				SELECT TU.Unsub_Email Subs_Email 
				FROM Table_Unsubscribe TU 
			 			
				WHERE (TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '' OR TU.Unsub_SubsLGuid IN (" + sqlSublistGuids + @")) 
			) 
		 ";
                }
                else
                {
                    sqlSubCount = @"     Select Count( DISTINCT S.Subs_Email) CNT 
    FROM (Table_Subscriber S JOIN Table_SentMessage SM ON S.Subs_GUID = SM.SentM_SubscriberGUID) 
     
    WHERE (SM.SentM_CampaignGUID = '" + campaignGuid.ToString("N") + @"')  AND (SentM_SentType = 'F')   ";
                }
            }

            // A connection of any other type leaves the statement empty when it reaches
            // GetRecCount.
            return C_DataModul.GetRecCount(dbConnection, sqlSubCount);
        }

        public long GetCampaignSubscribersListCount(DbConnection dbConnection)
        {
            // The number of subscriber lists. SubscribeListCheckDefault takes 0 as the signal to
            // create the default list.
            string sqlSubCount = "SELECT COUNT(*) FROM Table_SubscriberList ";
            return C_DataModul.GetRecCount(dbConnection, sqlSubCount);
        }

        public static void SubscribeListForImportFill(DataTable subsListDatatTable)
        {
            // Loads the name, GUID and ID of every list ordered by name, and adds an empty
            // SubsL_Select flag for the import selection. Calling this twice on the same table
            // throws, because the column already exists.
            string sql = "SELECT SubsL_Name,SubsL_GUID,SubsL_ID FROM Table_SubscriberList ORDER BY SubsL_Name";
            Program.DataModul.Fill(subsListDatatTable, sql, null, 0, Int32.MaxValue);
            subsListDatatTable.Columns.Add("SubsL_Select", typeof(bool));
        }

        public static bool IsUnsubscribed(string email, Guid subscriberListGuid, DbConnection dbConnection, DbTransaction dbTransaction = null)
        {
            // Counts the address's unsubscribe records that are global or for the given list.
            // Despite the name, it returns false when at least one exists, and true when none does
            // or when the query fails.
            bool result = true;

            try
            {
                string sql = "Select Count(Unsub_Guid) From Table_Unsubscribe Where ";
                sql = sql + " (Unsub_Email = @Unsub_Email AND (Unsub_SubsLGuid is null OR Unsub_SubsLGuid = '' OR Unsub_SubsLGuid = '" + subscriberListGuid.ToString("N") + "' )) ";
                DbCommand dbCommand = C_DataModul.CreateDbCommand(sql, dbConnection, dbTransaction);
                dbCommand.Parameters.Add(C_DataModul.CreateDbParameter(dbConnection, "Unsub_Email", email ?? string.Empty));
                object unsubscribed = dbCommand.ExecuteScalar();
                if (unsubscribed != null)
                {
                    long unsubscribedCount = 0;
                    if (Int64.TryParse(unsubscribed.ToString(), out unsubscribedCount))
                    {
                        if (unsubscribedCount > 0)
                        {
                            result = false;
                        }
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Import subscribers from strings array
        /// </summary>
        /// <param name="dtSubscribeList"></param>
        /// <param name="emailLines">One email address per row.</param>
        /// <returns></returns>
        public static bool ImportSubscribersFrom(DataTable dtSubscribeList, string[] emailLines)
        {
            // Validates each entry as an address and collects the valid ones, with a shared import
            // GUID, into a constrained subscriber table. That table goes to ImportSubscribers in
            // insert mode after every 10000 valid entries and once more for the rest. It then
            // deletes orphaned bindings and the temporary tables stamped 24 hours back. Errors
            // gathered during the import are not reported, and true is returned whenever the final
            // calls do not throw.
            Guid importGuid = Guid.NewGuid();
            DataTable dtSubscribeAdd = CreateSubscriberDataTable();

            int pos = 0;
            int pocet = 0;

            //import records
            List<Exception> exeptions = new List<Exception>();
            foreach (string emailLine in emailLines)
            {
                try
                {
                    if (_cancelImport) { break; }
                    //check emailAddres
                    MailAddress mailImport = new MailAddress(emailLine);
                    pos += 1; pocet += 1;
                    //add subscriber
                    DataRow rowToAdd = dtSubscribeAdd.NewRow();
                    rowToAdd["Subs_GUID"] = Guid.NewGuid().ToString("N");
                    rowToAdd["Subs_Import_GUID"] = importGuid.ToString("N");
                    rowToAdd["Subs_DateAdded"] = DateTime.Now;
                    rowToAdd["Subs_Email"] = mailImport.Address;

                    //new
                    rowToAdd["Subs_ReturnCount"] = 0;
                    rowToAdd["Subs_ReturnBackDateReceived"] = DBNull.Value;

                    try
                    {
                        // The table's unique constraints reject an address already in the current
                        // batch, including one that differs only in letter case. Such an entry is
                        // dropped silently but still counts toward the batch size.
                        dtSubscribeAdd.Rows.Add(rowToAdd);
                    }
                    catch
                    {
                    }
                    // Batches hold 10000 entries: 25000 valid entries give imports of 10000, 10000
                    // and a final 5000. The table is cleared after each batch, so repeats across
                    // batches are caught by ImportSubscribers' comparison with stored addresses
                    // instead.
                    if (pos == 10000)
                    {
                        pos = 0;
                        Program.FormMain.DataModulSubscriber.ImportSubscribers(Program.DataModul.DbConnection, dtSubscribeList, dtSubscribeAdd, true, ref exeptions);
                        dtSubscribeAdd.Clear();

                    }
                }
                catch
                {
                }
                // Pumps window messages after every entry so that a cancel request from the UI can
                // be handled.
                Application.DoEvents();
            }

            //last import
            if (dtSubscribeAdd.Rows.Count > 0)
            {
                Program.FormMain.DataModulSubscriber.ImportSubscribers(Program.DataModul.DbConnection, dtSubscribeList, dtSubscribeAdd, true, ref exeptions);
                dtSubscribeAdd.Clear();
            }

            Program.FormMain.DataModulSubscriber.DeleteLostSubscriberBind(Program.DataModul.DbConnection);

            //Remove old temporary tables
            Program.FormMain.DataModulSubscriber.DeleteOldTempTables(Program.DataModul.DbConnection, 24);

            return true;
        }

        /// <summary>
        /// Vraceni adres -- aktualizace definovanuoho pole
        /// </summary>
        /// <param name="subscribeListGUID"></param>
        /// <param name="StartCount"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        public static bool ReturnedAddressUpdateValue(Guid subscribeListGUID, int StartCount, int newValue)
        {
            // Sets Subs_ReturnCount to newValue for subscribers of the list whose count exceeds
            // StartCount: StartCount 3 and newValue 0 reset every member with 4 or more to 0. The
            // subscriber row is shared, so the change shows in every list it belongs to. Any
            // failure returns false.
            bool result = true;
            try
            {
                if (Program.DataModul.DbConnection.State == ConnectionState.Closed)
                {
                    Program.DataModul.DbConnection.Open();
                }

                string sql = "UPDATE Table_Subscriber SET Subs_ReturnCount = " + newValue.ToString() + " " +
                " WHERE (Subs_ReturnCount > " + StartCount.ToString() + ") AND Subs_GUID IN " +
                 " ( " +
                 " SELECT TS.Subs_GUID FROM Table_Subscriber TS, Table_SubscriberBind TSB WHERE (TSB.SubsB_Subscriber_GUID = TS.Subs_GUID) AND " +
                 " (Subs_ReturnCount > " + StartCount.ToString() + ") AND (TSB.SubsB_SubscriberList_GUID = '" + subscribeListGUID.ToString("N") + "') " +
                 ") "; ;

                DbCommand dbCommand = C_DataModul.CreateDbCommand(sql, Program.DataModul.DbConnection);
                dbCommand.ExecuteNonQuery();
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Mass delete
        /// </summary>
        /// <param name="subscribeListGUID"></param>
        /// <param name="StartCount"></param>
        /// <returns></returns>
        public static bool ReturnedAddressDelete(Guid subscribeListGUID, int StartCount)
        {
            // Unbinds from the list the subscribers whose return count exceeds StartCount, then
            // deletes every subscriber left with no binding anywhere; one still bound to another
            // list keeps its row. No transaction spans the two steps, so when the clean-up fails,
            // false is returned with the unbinding already done.
            bool result = true;
            try
            {
                if (Program.DataModul.DbConnection.State == ConnectionState.Closed)
                {
                    Program.DataModul.DbConnection.Open();
                }

                string sql = "DELETE FROM Table_SubscriberBind WHERE (SubsB_SubscriberList_GUID = '" + subscribeListGUID.ToString("N") + "') AND " +
                "SubsB_Subscriber_GUID IN ( SELECT TS.Subs_GUID FROM Table_Subscriber TS, Table_SubscriberBind TSB WHERE (TSB.SubsB_Subscriber_GUID = TS.Subs_GUID) AND " +
                " (Subs_ReturnCount > " + StartCount.ToString() + ") AND (TSB.SubsB_SubscriberList_GUID = '" + subscribeListGUID.ToString("N") + "') ) "; ;

                DbCommand dbCommand = C_DataModul.CreateDbCommand(sql, Program.DataModul.DbConnection);
                dbCommand.ExecuteNonQuery();

                CleanUpSubscribers(Program.DataModul.DbConnection, null);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Mass field change
        /// </summary>
        /// <param name="subscribeListGUID"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static bool SubscriberMassFieldChange(Guid subscribeListGUID, string filter, string fieldName, string newValue)
        {
            // Sets one column to a text value for the subscribers of a list, or for all
            // subscribers when the GUID is empty, narrowed by filter. With a list and the filter
            // "Subs_City = 'X'", the statement reads UPDATE Table_Subscriber SET col = 'value'
            // WHERE Subs_GUID IN (list members) AND Subs_City = 'X'. Quotes in the value are
            // doubled, while fieldName and filter are inserted as given. A null newValue throws
            // before the try; other failures return false.
            newValue = newValue.Replace("'", "''");
            bool result = true;
            try
            {
                if (Program.DataModul.DbConnection.State == ConnectionState.Closed)
                {
                    Program.DataModul.DbConnection.Open();
                }

                string where = "";
                string sql = "UPDATE Table_Subscriber SET " + fieldName + " = '" + newValue + "' ";
                if (subscribeListGUID != Guid.Empty)
                {
                    where = " WHERE Subs_GUID IN (SELECT SubsB_Subscriber_GUID FROM Table_SubscriberBind WHERE SubsB_SubscriberList_GUID = '" + subscribeListGUID.ToString("N") + "') ";
                }

                if (!string.IsNullOrEmpty(filter))
                {
                    if (string.IsNullOrEmpty(where))
                    {
                        where = " WHERE " + filter;
                    }
                    else
                    {
                        where = where + " AND " + filter;
                    }
                }

                sql += where;

                DbCommand dbCommand = C_DataModul.CreateDbCommand(sql, Program.DataModul.DbConnection);
                dbCommand.ExecuteNonQuery();

            }
            catch
            {
                result = false;
            }
            return result;
        }

        public static DbDataReader SubscriberGetPreviewData()
        {
            // Aggregates each column with MAX over the whole table, so the single row mixes the
            // largest value of every column rather than showing one real subscriber. The reader is
            // returned positioned on that row and stays open on the shared connection until the
            // caller closes it.
            string sql = "SELECT Max(Subs_GUID) Subs_GUID, Max(Subs_Email) Subs_Email, Max(Subs_FirstName) Subs_FirstName, Max(Subs_MiddleName) Subs_MiddleName, Max(Subs_LastName) Subs_LastName, Max(Subs_Title) Subs_Title, Max(Subs_DateOfBirth) Subs_DateOfBirth, Max(Subs_Occupation) Subs_Occupation, Max(Subs_Company) Subs_Company, Max(Subs_PhoneNumber) Subs_PhoneNumber, Max(Subs_FaxNumber) Subs_FaxNumber, Max(Subs_MobileNumber) Subs_MobileNumber, Max(Subs_Street)Subs_Street , Max(Subs_City) Subs_City, Max(Subs_PostalCode) Subs_PostalCode, Max(Subs_State) Subs_State, Max(Subs_Country) Subs_Country, Max(Subs_CountryCode) Subs_CountryCode, Max(Subs_Text1) Subs_Text1, Max(Subs_Text2) Subs_Text2, Max(Subs_Text3) Subs_Text3, Max(SUBS_CREDITCARD) SUBS_CREDITCARD, Max(SUBS_CODE) SUBS_CODE, Max(SUBS_CREDIT) SUBS_CREDIT, Max(SUBS_DISCOUNT) SUBS_DISCOUNT, Max(SUBS_NUMBER1) SUBS_NUMBER1, Max(SUBS_NUMBER2) SUBS_NUMBER2, Max(Subs_Status) Subs_Status, Max(Subs_BarCode) Subs_BarCode, Max(Subs_DateAdded) Subs_DateAdded, Max(Subs_Gender) Subs_Gender, Max(Subs_Import_GUID) Subs_Import_GUID, Max(Subs_ReturnCount) Subs_ReturnCount, Max(Subs_ReturnBackDateReceived) Subs_ReturnBackDateReceived, Max(Subs_Salutation)Subs_Salutation FROM Table_Subscriber ";

            DbCommand dbCommand = C_DataModul.CreateDbCommand(sql, Program.DataModul.DbConnection);
            DbDataReader dbDataReader = dbCommand.ExecuteReader();
            if (dbDataReader.HasRows)
            {
                dbDataReader.Read();

            }
            return dbDataReader;
        }

        public static DataRow SubscriberGetPreviewDataRow()
        {
            // Builds a sample row for previews from the first subscriber joined with one of its
            // lists and bindings, or from a new empty row. Empty values become the column name
            // without its first five characters, so Subs_City shows "City" and SubsL_Name shows
            // "_Name". Columns that reject text get a value by type: the current time, true, a
            // random integer or byte, or a random decimal such as (123456 + 1) / 1000 = 123.457.
            // Any failure returns null.
            DataRow result = null;
            try
            {
                string sql = @"SELECT TOP(1) * FROM Table_Subscriber, table_subscriberlist, table_subscriberbind
where Subs_Guid = SubsB_Subscriber_Guid AND SubsB_SubscriberList_Guid = SubsL_Guid ";
                if (Program.DataModul.DbConnection is FirebirdSql.Data.FirebirdClient.FbConnection)
                {
                    sql = @"SELECT First(1) * FROM Table_Subscriber, table_subscriberlist, table_subscriberbind
where Subs_Guid = SubsB_Subscriber_Guid AND SubsB_SubscriberList_Guid = SubsL_Guid ";
                }
                DbDataAdapter dbDataAdapter = C_DataModul.CreateDataAdapter(sql, Program.DataModul.DbConnection);
                DataTable tab = new DataTable();
                dbDataAdapter.Fill(tab);
                Random rand = new Random();
                bool addNewRow = false;
                DataRow row = null;
                if (tab.Rows.Count > 0)
                {
                    row = tab.Rows[0];
                }
                else
                {
                    row = tab.NewRow();
                    addNewRow = true;
                }
                foreach (DataColumn column in tab.Columns)
                {
                    try
                    {
                        // A column name shorter than five characters makes Substring throw, which
                        // also leads to the typed fallback below.
                        if (row[column] == DBNull.Value || string.IsNullOrEmpty(row[column].ToString()))
                        {
                            row[column] = column.ColumnName.Substring(5);
                        }
                    }
                    catch
                    {
                        try
                        {
                            if (column.DataType == typeof(DateTime))
                            {
                                row[column] = DateTime.Now;
                            }
                            else if (column.DataType == typeof(bool))
                            {
                                row[column] = true;
                            }
                            else if (column.DataType == typeof(int))
                            {
                                row[column] = rand.Next();
                            }
                            else if (column.DataType == typeof(byte))
                            {
                                row[column] = rand.Next(255);
                            }
                            else if (column.DataType == typeof(decimal))
                            {
                                row[column] = ((decimal)rand.Next(1000000000) + 1) / 1000;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                string email = "example@test.com";
                try
                {
                    // The configured test address replaces the row's address when it parses;
                    // otherwise the fixed fallback above is kept.
                    MailAddress mailaddr = new MailAddress(Program.Options.TestEmailAddress);
                    email = mailaddr.Address;
                }
                catch
                {
                }
                row["subs_email"] = email;
                try
                {
                    row["Subs_Guid"] = Guid.NewGuid().ToString("N");
                }
                catch
                {
                };

                // A new row is added to the table so that tab.Rows[0] can return it.
                if (addNewRow)
                {
                    tab.Rows.Add(row);
                }
                result = tab.Rows[0];
            }
            catch
            {
            }
            return result;
        }

        public int AddToUnsubscribeTable(DbConnection dbConnection, string email, Guid subscriberListGuid)
        {
            // Validates the address, then inserts an unsubscribe record with a new GUID and the
            // current time. An empty list GUID stores NULL, which the queries in this class read
            // as unsubscribed from every list. The connection must already be open. It returns 1
            // on success and 0 on failure; a failure naming IX_Table_Unsubscribe_Unique is ignored
            // silently, any other failure is logged, and nothing is thrown.
            MailAddress mailAddress = null;
            try
            {
                mailAddress = C_Functions.MailAddress(email, null, null, true);
            }
            catch
            {
                // An address that C_Functions rejects is reported with the WrongEmailAddress
                // resource text, formatted with the original input.
                throw new Exception(String.Format(Properties.Resources.WrongEmailAddress, email));
            }

            string sql = "INSERT INTO Table_Unsubscribe (Unsub_Guid, Unsub_Email, Unsub_SubsLGuid, Unsub_Date) Values ";
            sql = sql + " (@Unsub_Guid, @Unsub_Email, @Unsub_SubsLGuid, @Unsub_Date)";

            DbCommand dbCommand = C_DataModul.CreateDbCommand(sql, dbConnection);
            DbParameter param = C_DataModul.CreateDbParameter(dbConnection, "Unsub_Email", mailAddress.Address);
            dbCommand.Parameters.Add(param);
            if (subscriberListGuid != Guid.Empty)
            {
                param = C_DataModul.CreateDbParameter(dbConnection, "Unsub_SubsLGuid", subscriberListGuid.ToString("N"));
            }
            else
            {
                param = C_DataModul.CreateDbParameter(dbConnection, "Unsub_SubsLGuid", DBNull.Value);
            }
            dbCommand.Parameters.Add(param);
            param = C_DataModul.CreateDbParameter(dbConnection, "Unsub_Date", DateTime.Now);
            dbCommand.Parameters.Add(param);
            param = C_DataModul.CreateDbParameter(dbConnection, "Unsub_Guid", Guid.NewGuid().ToString("N"));
            dbCommand.Parameters.Add(param);

            int result = 0;
            try
            {
                foreach (DbParameter p in dbCommand.Parameters)
                {
                    if (p.Value == null)
                    {
                        p.Value = DBNull.Value;
                    }
                }
                result = dbCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Only SqlException and FbException are checked for the index name; any other
                // exception is logged directly.
                Exception ex1 = ex as SqlException;
                if (ex1 == null)
                {
                    ex1 = ex as FbException;
                }

                if (ex1 != null)
                {
                    int pos = ex1.Message.IndexOf("IX_Table_Unsubscribe_Unique", StringComparison.CurrentCultureIgnoreCase);
                    if (pos < 0)
                    {
                        _log.Add(ex);
                    }
                }
                else
                {
                    _log.Add(ex);
                }
            }

            return result;
        }
    }
}
