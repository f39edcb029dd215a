/*
 * Reads, counts, saves and deletes email campaign rows together with their attachments and
 * subscriber-list bindings, by building SQL text and running it through the C_DataModul helpers.
 * FillCampaignView and GetCampaignCount build the same group and extra-filter WHERE clause, so a
 * page of rows and the total count agree. FillCampaign loads one campaign and its detail tables
 * inside a transaction, and Update writes those same tables back inside another one. Some methods
 * rethrow their errors, while CampaignDelete, CopySubscribeListOfCampaign and
 * CampaignMoveToAnotherGroup show them through C_Exception.ShowException and then return normally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Net.Mail;
using System.Windows.Forms;


namespace TalsaNix
{
    /// <summary>
    /// Modul pro tabulku Campaign
    /// </summary>
    public class C_DataModulCampaign
    {
        private DbConnection _dbConnection;
        private DbTransaction _dbTransaction;

        /// <summary>
        /// Konstructor
        /// </summary>
        public C_DataModulCampaign(DbConnection dbConnection)
        {
            _dbConnection = dbConnection;
        }

        /// <summary>
        /// Naplní dataset Table_CampaignGroup
        /// </summary>
        public void FillCampaignGroup(DbConnection dbConnection, DataSet c_DataSetCampaignGroup)
        {
            // Works on the main form's shared group dataset, not on the arguments. Clearing it
            // first stops a second load from adding the same rows again.
            Program.FormMain.c_DataSetCampaignGroup.Clear();
            Program.DataModul.Fill((DataSet)Program.FormMain.c_DataSetCampaignGroup, "Select * From Table_CampaignGroup", "Table=Table_CampaignGroup", null);
        }

        /// <summary>
        /// Naplní dataset Table_Campaign
        /// </summary>
        public void FillCampaignView(DbConnection dbConnection, DataSet c_DataSetCampaignView, String campaignGroupId, int startRecord = 0, int maxRecords = Int32.MaxValue, string InWhere = null, string InOrderBy = null)
        {
            // Both the form's shared view dataset and the passed dataset (cleared below) are
            // emptied before the query runs.
            Program.FormMain.c_DataSetCampaignView.Clear();
            try
            {
                if (dbConnection.State == ConnectionState.Closed) dbConnection.Open();
            }
            catch { throw; }
            
            try
            {
                c_DataSetCampaignView.Clear();
                String sSql = "Select * From Table_Campaign ";

                string where = "";
                // "*" selects every campaign. Null or empty selects ungrouped campaigns, meaning a
                // group id that is null, '0' or '-1'. Any other value is matched exactly, with
                // single quotes doubled, so O'B becomes 'O''B'.
                if (campaignGroupId != "*")
                {
                    if (String.IsNullOrEmpty(campaignGroupId))
                    {
                        where += "(Camp_GroupID Is null OR Camp_GroupID = '0' OR Camp_GroupID = '-1') ";
                    }
                    else
                    {
                        where += "(Camp_GroupID = '" + campaignGroupId.Replace("'", "''") + "') ";
                    }
                }
                else
                {
                    // select all campaiigns
                    where += " (Camp_Guid is not null) ";
                }

                // The caller's extra filter is inserted as raw SQL inside parentheses and joined
                // with AND to the group condition.
                if (!string.IsNullOrEmpty(InWhere)) // je zadaná další
                {
                    if (!string.IsNullOrEmpty(where))
                    {
                        where = where + " AND (" + InWhere + ") ";
                    }
                    else
                    {
                        where = " (" + InWhere + ") ";
                    }
                }

                if (!string.IsNullOrEmpty(where))
                {
                    where = " WHERE " + where;
                }

                // A requested sort on the computed Address_List column is dropped, and the query
                // falls back to Camp_DateModified.
                if (InOrderBy != null && InOrderBy.Contains("Address_List"))
                    InOrderBy = null;
                string orderBy = String.IsNullOrEmpty(InOrderBy) ? "Camp_DateModified" : InOrderBy;
                switch (C_Data.DatabaseType)
                {
                    case C_DataModul.DatabaseTypeEnum.MsSqlServer:
                        // The inner DISTINCT query builds Address_List for each campaign. FOR XML
                        // PATH joins its list names as ", name" pieces, and STUFF removes the
                        // first two characters. ROW_NUMBER then numbers the rows in orderBy order,
                        // and the outer query keeps one numbered range. The placeholders are {0}
                        // first row, {1} last row, {2} order and {3} WHERE.
                        var sqlStrTemplate = @"
SELECT * FROM ( 
SELECT ROW_NUMBER() OVER (ORDER BY {2}) AS RowNum, * FROM (

SELECT DISTINCT
Camp_ID,Camp_GUID,Camp_Name,Camp_Number,Camp_DateCreated,Camp_DateLastRun,Camp_DateModified,Camp_DateSchedule,Camp_FromEmail,Camp_FromName
, STUFF(
(SELECT ', ' + SL.SubsL_Name FROM Table_SubscriberListBind SLB, Table_SubscriberList SL WHERE SLB.SubsLB_Campaign_GUID = TC.Camp_GUID AND SL.SubsL_GUID = SLB.SubsLB_SubscriberList_GUID FOR XML PATH ('')) ,1,2,''
) AS Address_List 
 
FROM Table_Campaign TC 
Left Join Table_SubscriberListBind SLB ON TC.Camp_GUID = SLB.SubsLB_Campaign_GUID 
Left JOIN Table_SubscriberList L ON SubsLB_SubscriberList_GUID = L.SubsL_GUID
  {3} ) AS S1 
)
AS S2
WHERE S2.RowNum >= {0} AND S2.RowNum <= {1} 
ORDER BY {2}";
                        // The range is inclusive and starts at 1, following ROW_NUMBER. For
                        // example, startRecord 21 with maxRecords 20 keeps RowNum 21 through 40.
                        sSql = String.Format(sqlStrTemplate, startRecord, startRecord + maxRecords - 1, orderBy, where);
                        break;
                    case C_DataModul.DatabaseTypeEnum.Firebird:
                        // Reads the column names of TABLE_CAMPAIGN from the Firebird system table
                        // as one comma-separated string. The query below needs them to GROUP BY
                        // every campaign column while list() aggregates the subscriber-list names.
                        string sSqlGetHelper = @"select LIST(Trim(rdb$field_name), ',') from rdb$relation_fields
where rdb$relation_name='TABLE_CAMPAIGN'
group by rdb$relation_name";
                        DbCommand cmd = C_DataModul.CreateDbCommand(sSqlGetHelper, dbConnection);
                        object sqlResult = cmd.ExecuteScalar();
                        string listOfColumns = "";
                        // If the system query returns null, the column list stays empty, and the
                        // {4} slots below are filled with nothing.
                        if (sqlResult != null)
                        {
                            listOfColumns = sqlResult.ToString();
                        }


                        
                        // FIRST/SKIP does the paging, and the USER_TRANSACTION context variable
                        // row# works as a running row counter. list() joins the names of the bound
                        // lists into Address_List. The placeholders are {0} WHERE, {1} order, {2}
                        // rows to skip, {3} rows to take and {4} column list.
                        var sqlFbStrTemplate = @"

Select distinct  rownum, pom, {4}, Address_List
FROM
(
 Select FIRST {3} SKIP {2} rdb$get_context('USER_TRANSACTION', 'row#') as rownum,
 rdb$set_context('USER_TRANSACTION', 'row#', coalesce(cast(rdb$get_context('USER_TRANSACTION', 'row#') as integer), 0) + 1) AS pom, 
 C.*, list(L.subsl_name, ', ') as Address_List
 From Table_Campaign C
 Left join table_subscriberlistbind B ON C.camp_guid = B.SUBSLB_CAMPAIGN_GUID
 Left join table_subscriberlist L ON B.SUBSLB_SUBSCRIBERLIST_GUID = L.subsl_guid
 {0}
 group By {4}
)
ORDER BY {1}

";
                        // The skip count is startRecord - 1, clamped at 0. Start values 0 and 1
                        // both skip nothing, and startRecord 21 skips 20 rows, which matches the
                        // 1-based MSSQL range.
                        sSql = String.Format(sqlFbStrTemplate, where, orderBy, Math.Max(0, startRecord - 1), maxRecords, listOfColumns);
                        break;
                    // For MsSqlCompact, sSql keeps the plain select built above, with no WHERE,
                    // ordering or paging.
                    case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
                        break;
                }

                var c_DataAdapterCampaignView =C_DataModul.CreateDataAdapter(sSql, dbConnection);
                // The rows are always loaded under the table name Table_Campaign, whichever SQL
                // variant was built.
                c_DataAdapterCampaignView.Fill(c_DataSetCampaignView, "Table_Campaign");
            }
            catch { throw; }
        }
        
        
        /// <summary>
        /// Smazání EMail kampaně
        /// </summary>
        public void CampaignDelete(Guid CampaignCurrentGUID)
        {
            string sSql = "";

            DbConnection cloneDbConnection = null;
            DbTransaction dbTransaction = null;

            try
            {
                // The deletes run on a clone of the main connection, so their transaction stays
                // apart from the shared connection. The clone is closed in the finally block.
                cloneDbConnection = C_DataModul.CloneDbConnection(Program.DataModul.DbConnection, -1);
                if (cloneDbConnection.State != ConnectionState.Open)
                {
                    cloneDbConnection.Open();
                }
                
                dbTransaction = cloneDbConnection.BeginTransaction();
                
                // GUIDs are written with format "N", which gives 32 hex digits without hyphens.
                // This is the same form used wherever campaign GUIDs are stored in the code shown.
                sSql = "DELETE FROM Table_Campaign WHERE Camp_GUID = '" + CampaignCurrentGUID.ToString("N") + "'";
                C_DataModul.ExecuteNonQuery(cloneDbConnection, sSql, dbTransaction);
                sSql = "DELETE FROM Table_SentMessage WHERE SentM_CampaignGUID = '" + CampaignCurrentGUID.ToString("N") + "'";
                C_DataModul.ExecuteNonQuery(cloneDbConnection, sSql, dbTransaction);
                sSql = "DELETE FROM Table_Setting WHERE Set_CampaignGUID = '" + CampaignCurrentGUID.ToString("N") + "'";
                C_DataModul.ExecuteNonQuery(cloneDbConnection, sSql, dbTransaction);
                sSql = "DELETE FROM Table_SubscriberListBind WHERE SubsLB_Campaign_GUID = '" + CampaignCurrentGUID.ToString("N") + "'";
                C_DataModul.ExecuteNonQuery(cloneDbConnection, sSql, dbTransaction);

                // delete redudant teavel
                sSql = "DELETE FROM Table_Subscriber WHERE Subs_GUID IN ( SELECT TS.Subs_GUID FROM Table_Subscriber TS LEFT JOIN Table_SubscriberBind TSB " +
                       " ON TS.Subs_GUID = TSB.SubsB_Subscriber_GUID WHERE TSB.SubsB_SubscriberList_GUID IS NULL ) ";
                C_DataModul.ExecuteNonQuery(cloneDbConnection, sSql, dbTransaction);

              
                // Nothing is committed until all five deletes have succeeded. A failure in any one
                // of them rolls back the whole set.
                dbTransaction.Commit();
            }
            catch (Exception exception)
            {
                // Errors from the rollback itself are swallowed, so the original exception is the
                // one reported. It is only shown and never rethrown, so the caller gets no signal
                // that the delete failed.
                try
                {
                    if (dbTransaction != null && dbTransaction.Connection != null)
                    {
                        dbTransaction.Rollback();
                    }
                }
                catch { }
                C_Exception.ShowException(exception);

            }
            finally
            {
                try
                {
                    if (cloneDbConnection != null && cloneDbConnection.State == ConnectionState.Open)
                    {
                        cloneDbConnection.Close();
                    }
                }
                catch { ;}
            }
        }


        /// <summary>
        /// Naplní dataset Table_Campaign
        /// </summary>
        public void FillCampaign(DbConnection dbConnection, DataSet c_DataSetCampaign, String campaignGUID)
        {
            try
            {
                if (dbConnection.State == ConnectionState.Closed) dbConnection.Open();
            }
            catch { throw; }

            // A transaction is opened on the caller's connection so that the master query and all
            // the detail queries read under one transaction.
            DbTransaction dbTransaction = dbConnection.BeginTransaction();
            
            try
            {
                c_DataSetCampaign.Clear();
                String sSql = "Select * From Table_Campaign ";

                // udělá udělá select na konkrétní kampaň
                var where = "";
                // An empty GUID is swapped for a value that matches no row. Fill still creates the
                // Table_Campaign schema, so the detail loading below runs against an empty master
                // table.
                if (String.IsNullOrEmpty(campaignGUID))
                {
                    campaignGUID = "NONEGUID";
                }
                where = " WHERE Camp_GUID = '" + campaignGUID.Replace("'", "''") + "' ";

                sSql += where;
                var c_DataAdapterCampaign = C_DataModul.CreateDataAdapter(sSql, dbConnection);
                C_DataModul.SetTransactionToDataAdapter(c_DataAdapterCampaign, dbTransaction);
                c_DataAdapterCampaign.Fill(c_DataSetCampaign, "Table_Campaign");

                if (c_DataSetCampaign.Tables.Contains("Table_Campaign"))
                {
                    // Each call names a master table and key column, then a detail table and its
                    // key column. Files and list bindings are matched on Camp_GUID, and subscriber
                    // lists on the binding's list GUID.
                    C_DataModul.FillDetailTable(c_DataAdapterCampaign, c_DataSetCampaign, "Table_Campaign", "Camp_GUID", "Table_File", "File_Campaign_Guid", 0, Int32.MaxValue);
                    C_DataModul.FillDetailTable(c_DataAdapterCampaign, c_DataSetCampaign, "Table_Campaign", "Camp_GUID", "Table_SubscriberListBind", "SubsLB_Campaign_GUID", 0, Int32.MaxValue);
                    if (c_DataSetCampaign.Tables.Contains("Table_SubscriberListBind"))
                    {
                        C_DataModul.FillDetailTable(c_DataAdapterCampaign, c_DataSetCampaign, "Table_SubscriberListBind", "SubsLB_SubscriberList_GUID", "Table_SubscriberList", "SubsL_GUID", 0, Int32.MaxValue);
                    }
                    String sTableName = "Select * From Table_SubscriberListBind, Table_SubscriberList ";
                    sTableName += " Where SubsLB_SubscriberList_GUID = SubsL_GUID ";
                    // The default condition contradicts the join condition, so with no campaign
                    // rows the query returns an empty table that still has its columns.
                    string whereCondition = " AND SubsLB_SubscriberList_GUID <> SubsL_GUID ";
                    if (c_DataSetCampaign.Tables["Table_Campaign"].Rows.Count > 0)
                    {
                        // Builds an IN list from the loaded campaigns. For two rows with GUIDs a
                        // and b, it gives AND SubsLB_Campaign_GUID IN ('a', 'b').
                        whereCondition = " AND SubsLB_Campaign_GUID IN (";
                        bool first = true;
                        foreach (DataRow dataRow in c_DataSetCampaign.Tables["Table_Campaign"].Rows)
                        {
                            if (!first) whereCondition = whereCondition + ", ";
                            whereCondition = whereCondition + "'" + dataRow["Camp_GUID"] + "'";
                            first = false;
                        }
                        whereCondition = whereCondition + ") ";
                    }
                    sTableName = sTableName + whereCondition;
                    // The joined binding and list rows are stored as
                    // Table_Campaign_SubscriberList. Update later saves that table back to
                    // Table_SubscriberListBind.
                    Program.DataModul.Fill(c_DataSetCampaign, sTableName, "Table=Table_Campaign_SubscriberList",dbTransaction);
                }
                dbTransaction.Commit();
            }
            catch {
                // Rolls back and rethrows, so the caller sees every read failure. The dataset may
                // be left partly filled.
                if (dbTransaction != null && dbTransaction.Connection != null)
                {
                    dbTransaction.Rollback();
                }
                throw; 
            }
        }

        /// <summary>
        /// Vraci pocet kampani v datasetu Table_Campaign
        /// </summary>
        public Int64 GetCampaignCount(DbConnection dbConnection, String campaignGroupId, string InWhere = null)
        {
            // DISTINCT is needed because the left joins repeat a campaign once per bound list.
            // Without it, a campaign with three lists would be counted three times.
            string sqlCount = @"Select Count(distinct Camp_Guid) From Table_Campaign TC
Left Join Table_SubscriberListBind SLB ON TC.Camp_GUID = SLB.SubsLB_Campaign_GUID 
Left JOIN Table_SubscriberList L ON SubsLB_SubscriberList_GUID = L.SubsL_GUID

";
            string where = "";
            if (campaignGroupId != "*")
            {
                if (String.IsNullOrEmpty(campaignGroupId))
                {
                    where = "(Camp_GroupID Is null OR Camp_GroupID = '0' OR Camp_GroupID = '-1') ";
                }
                else
                {
                    where = "(Camp_GroupID = '" + campaignGroupId.Replace("'", "''") + "') ";
                }
            }
            else
            {
                // select all campaiigns
                where += " (Camp_Guid is not null) ";
            }

            if (!string.IsNullOrEmpty(InWhere)) // je zadaná další
            {
                if (!string.IsNullOrEmpty(where))
                {
                    where = where + " AND (" + InWhere + ") ";
                }
                else
                {
                    where = " (" + InWhere + ") ";
                }
            }

            if (!string.IsNullOrEmpty(where))
            {
                where = " WHERE " + where;
            }

            sqlCount += where;


            return C_DataModul.GetRecCount(dbConnection, sqlCount);
        }

        /// <summary>
        /// Aktualizuje data a připojení
        /// </summary>
        public int Update(DbConnection dbConnection, C_DataSetCampaign dsUpdate)
        {
            Int32 count = 0;

            // All four table updates below share one transaction, so either every change is saved
            // or none is.
            if (dbConnection.State == ConnectionState.Closed) dbConnection.Open();
            DbTransaction dbTransaction = dbConnection.BeginTransaction();
            try
            {
                // Nastaví datum úpravy záznamu kampaně
                DataTable datatableCampaign = dsUpdate.Tables["Table_Campaign"];
                if (datatableCampaign != null)
                {
                    DateTime dtNow = DateTime.Now;
                    foreach (DataRow dataRow in datatableCampaign.Rows)
                    {
                        // Added and modified campaign rows get the same timestamp in
                        // Camp_DateModified before saving. Deleted and unchanged rows are left as
                        // they are.
                        if (dataRow.RowState == DataRowState.Added | dataRow.RowState == DataRowState.Modified)
                        {
                            dataRow.BeginEdit();
                            dataRow["Camp_DateModified"] = dtNow;
                            dataRow.EndEdit();
                        }
                    }
                }
                // The order is campaigns, then files, then list bindings, then subscriber lists.
                // The returned count is the sum of what each Update call reports.
                count += Program.DataModul.Update(dsUpdate.Tables["Table_Campaign"], dbTransaction);
                count += Program.DataModul.Update(dsUpdate.Tables["Table_File"], dbTransaction);

                // The binding rows were loaded under another table name, so the real target table
                // is named here.
                count += Program.DataModul.Update(dsUpdate.Tables["Table_Campaign_SubscriberList"], "Table_SubscriberListBind", dbTransaction);
                count += Program.DataModul.Update(dsUpdate.Tables["Table_SubscriberList"], dbTransaction);
                dbTransaction.Commit();
                // AcceptChanges runs only after a successful commit. If the save fails, the row
                // states stay pending and the same dataset can be saved again.
                dsUpdate.AcceptChanges();
            }
            catch {
                // Rolls back and rethrows. The Camp_DateModified values set above stay in the
                // rows.
                if (dbTransaction != null && dbTransaction.Connection != null)
                {
                    dbTransaction.Rollback();
                }
                throw; }
            return count;
        }

        /// <summary>
        /// Vrátí DataTable s přílohami připravenými k uložení do datasetu
        /// </summary>
        public DataTable AttachmentsToDataTable(List<Attachment> attachments, Guid campaignGuid, string group=null, string status=null, string memo=null, string filePath=null)
        {
            // vytvoreni tabulky
            DataTable cDataTable = CreateFileDataTable();
            DataRow dRow;
            byte[] buffer;
            // naplneni zaznamu
            foreach (Attachment attachment in attachments)
            {
                // Each attachment becomes a new row with its own freshly generated File_Guid.
                dRow = cDataTable.NewRow();
                // A failure on one attachment is shown and that row is not added. The remaining
                // attachments are still processed.
                try
                {
                    dRow["File_Guid"] = Guid.NewGuid().ToString("N");
                    dRow["File_Campaign_Guid"] = campaignGuid.ToString("N");
                    dRow["File_Type"] = "Attachment";  // typ je attachment
                    dRow["File_Group"] = group;
                    dRow["File_Identifier"] = attachment.ContentId;
                    dRow["File_Name"] = attachment.Name;
                    dRow["File_FileName"] = attachment.ContentDisposition.FileName;
                    dRow["File_Path"] = filePath;
                    dRow["File_Status"] = status;
                    dRow["File_Date"] = attachment.ContentDisposition.CreationDate; 
                    dRow["File_Memo"] = memo;
                    dRow["File_InLine"] = attachment.ContentDisposition.Inline;

                    if (attachment.ContentStream != null)
                    {
                        // The stream is rewound first, because it may have been read already.
                        // Without this, the buffer could be left partly empty.
                        attachment.ContentStream.Position = 0; // pozice na začátek
                        buffer = new byte[attachment.ContentStream.Length];
                        int offset = 0;
                        int read;
                        // Read can return fewer bytes than asked for, so the loop runs until the
                        // buffer is full or Read returns 0.
                        while (offset < buffer.Length && (read = attachment.ContentStream.Read(buffer, offset, buffer.Length - offset)) > 0)
                            offset += read;
                        dRow["File_Content"] = buffer;
                    }
                    // The row is added only after every field has been set, so a failed attachment
                    // leaves no partial row behind.
                    cDataTable.Rows.Add(dRow);
                }
                catch(Exception exception)
                {
                    C_Exception.ShowException(exception);
                }
            }

            return cDataTable;
        }

        /// <summary>
        /// Vytvoří tabulku pro přílohy
        /// </summary>
        public static DataTable CreateFileDataTable()
        {
            // The table is named Table_File, the same name Update writes from. Columns added
            // without a type default to string.
            DataTable dataTable = new DataTable("Table_File");
            dataTable.Columns.Add("File_Id",typeof(int));
            dataTable.Columns.Add("File_Guid", typeof(Guid));
            dataTable.Columns.Add("File_Campaign_Guid", typeof(Guid));
            dataTable.Columns.Add("File_Type");
            dataTable.Columns.Add("File_Group");
            dataTable.Columns.Add("File_Name");
            dataTable.Columns.Add("File_Identifier");
            dataTable.Columns.Add("File_Content", typeof(byte[]));
            dataTable.Columns.Add("File_Date", typeof(DateTime));
            dataTable.Columns.Add("File_Path");
            dataTable.Columns.Add("File_Status");
            dataTable.Columns.Add("File_Memo");
            dataTable.Columns.Add("File_InLine", typeof(bool));
            return dataTable;
        }

        /// <summary>
        /// Kopírování Listů adresátů z kampaně 
        /// </summary>
        public void CopySubscribeListOfCampaign(DbConnection dbConnection, Guid FromCamp, Guid ToCamp, DbTransaction dbTransaction = null)
        {
            // Copies the source campaign's list bindings to the target campaign, skipping lists
            // the target already has. Running it twice therefore adds no duplicate bindings.
            string sSql =
                "INSERT INTO Table_SubscriberListBind (SubsLB_Campaign_GUID,SubsLB_SubscriberList_GUID) " +
                "SELECT '" + ToCamp.ToString("N") + "' TargetCampaign,SubsLB_SubscriberList_GUID  " +
                "FROM Table_SubscriberListBind " +
                "WHERE " +
                " (SubsLB_Campaign_GUID = '" + FromCamp.ToString("N") + "') " +
                "        AND (SubsLB_SubscriberList_GUID NOT IN ( " +
                "        SELECT SubsLB_SubscriberList_GUID  " +
                "        FROM Table_SubscriberListBind " +
                "        WHERE " +
                " (SubsLB_Campaign_GUID = '" + ToCamp.ToString("N") + "'))) ";

            // When a transaction is passed in, a failure here is only shown. The caller's
            // transaction gets no exception from this method.
            try
            {
                C_DataModul.ExecuteNonQuery(dbConnection, sSql, dbTransaction);
            }
            catch (Exception exception)
            {
                C_Exception.ShowException(exception);
            }
        }


        public void CampaignMoveToAnotherGroup(Guid CampGuid, int TargetGroupID)
        {
            // The group id is an int, so it is concatenated without quotes. The update runs on the
            // shared connection with no transaction.
            string sSql = "UPDATE Table_Campaign SET Camp_GroupId = " + TargetGroupID + " WHERE Camp_GUID = '" + CampGuid.ToString("N") + 
                "' " ;
            try
            {
                C_DataModul.ExecuteNonQuery(Program.DataModul.DbConnection, sSql, null);
            }
            catch (Exception exception)
            {
                C_Exception.ShowException(exception);
            }
        }
    }
}
