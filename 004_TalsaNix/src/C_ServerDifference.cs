/*
 * Supplies SQL text that depends on the server type and is reached through C_DataModul's
 * ServerDifference property: operator and current-time fragments, row-range paging, and the
 * recipient queries for e-mail campaigns. The campaign queries start from subscribers bound to the
 * given lists. They remove addresses blocked by exact address or by domain, unsubscribed globally
 * or from those lists, and optionally those already sent for the campaign. They then return a
 * count, subscriber GUIDs, or full subscriber and list rows. Filters, list IDs and field lists are
 * spliced into the SQL text as given.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using TalsaNix;

namespace TalsaNix
{
  public partial class C_DataModul
  {
  public class C_ServerDifference
  {
    private DbConnection _dbConnection;
    public DbConnection DbConnection
    {
      get
      {
        return _dbConnection;
      }
      set
      {
        _dbConnection = value;
      }
    }
    /// <summary>
    /// Only this initializer sets _serverType, so every switch in the class takes the MsSqlServer
    /// branch.
    /// </summary>
    private C_DataModul.DatabaseTypeEnum _serverType = C_DataModul.DatabaseTypeEnum.MsSqlServer;

    /// <summary>
    /// String concatenation operator: '+' for SQL Server and Compact, '||' for Firebird.
    /// </summary>
    public string PlusOperator
    {
      get
      {
        switch (_serverType)
        {
          case C_DataModul.DatabaseTypeEnum.MsSqlServer:
            return "+";
          case C_DataModul.DatabaseTypeEnum.Firebird:
            return "||";
          case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
            return "+";
          default:
            return "+";
        }
      }
    }
    /// <summary>
    /// Expression for the server's current time, which GetServerTime runs as 'Select &lt;expr&gt;'.
    /// </summary>
    public string DateTime
    {
      get
      {
        switch (_serverType)
        {
          case C_DataModul.DatabaseTypeEnum.MsSqlServer:
            return "GetDate()";
          case C_DataModul.DatabaseTypeEnum.Firebird:
            return "current_timestamp";
          case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
            return "GetDate()";
          default:
            return "GetDate()";
        }
      }
    }

    /// <summary>
    /// Builds the recipient query for one block of a campaign. SQLWhere, when given, is ANDed ahead
    /// of the binding filter. subsListsGuids must be text usable inside IN (...), such as quoted
    /// GUIDs or a subquery. onlyCount returns one row with column CNT. Otherwise TOP blockSize
    /// e-mails are taken and each is joined back to its highest subscriber and list GUIDs,
    /// returning Subs_Guid alone with onlyGuid or all subscriber and list columns, ordered by
    /// e-mail. Firebird gets null.
    /// </summary>
    public string RunCampaignSql(Guid campaignGuid, string subsListsGuids, bool checkIsSent, C_SentMessage.SentTypeEnum sentType, int startRecord, int blockSize, string SQLWhere, bool onlyCount = false, bool onlyGuid=false)
    {
      string sqlResult = "";

      string sentTypeq;

      switch (_serverType)
      {
        case C_DataModul.DatabaseTypeEnum.MsSqlServer:
        case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
        default:
          if (!string.IsNullOrEmpty(SQLWhere))
          {
            SQLWhere = " (" + SQLWhere + ") AND ";
          }
          else
          {
            SQLWhere = "";
          }
          // Only the upper-cased first letter of the enum name is compared with SentM_SentType.
          sentTypeq = sentType.ToString().Substring(0, 1).ToUpper();

          // Domain entries (Block_Domain = 1) exclude every address ending in '@' plus the blocked
          // text, and other entries exclude that exact address. Unsubscribes with no list, or with
          // one of the given lists, are excluded too.
          if (onlyCount)
          {
            sqlResult = "SELECT COUNT(*) CNT FROM " +
"		( " +
"			SELECT Subs_Email " +
"			FROM Table_SubscriberBind SB, Table_Subscriber S " +
"			WHERE " + SQLWhere + " SB.SubsB_Subscriber_GUID = S.Subs_GUID AND SubsB_SubscriberList_GUID IN (" + subsListsGuids + ") " +
"			GROUP BY s.Subs_Email " +
"			EXCEPT " +
"			( " +
"				SELECT Subs_Email " +
"				FROM Table_Subscriber TS, Table_BlockList BL " +
"				WHERE (Block_Domain = 1 AND TS.Subs_email LIKE '%@' + block_address) " +
"				UNION " +
"			 " +
"				SELECT Block_Address Subs_Email " +
"				FROM Table_BlockList BL " +
"			 " +
"				WHERE (Block_Domain is null Or Block_Domain = 0) " +
"				UNION ";
            // With checkIsSent, addresses that already have an error-free sent record for this
            // campaign and send type are also excluded.
            if (checkIsSent)
            {
              sqlResult += 
"				SELECT SentM_Email Subs_Email " +
"				FROM Table_SentMessage " +
"			 " +
"				WHERE (SentM_CampaignGUID = '" + campaignGuid.ToString("N") + "') AND (SentM_SentType = '" + sentTypeq + "') AND (SentM_ErrorMessage is null OR SentM_ErrorMessage = '') " +
"					UNION " +
"			 ";
            }
            sqlResult +=
"				SELECT TU.Unsub_Email Subs_Email " +
"				FROM Table_Unsubscribe TU " +
"			 " +
"				WHERE (TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '' OR TU.Unsub_SubsLGuid IN (" + subsListsGuids + ")) " +
"			) " +
"		) S1 ";
          }
          else
          {
            if (onlyGuid)
            {
              sqlResult = 
"SELECT TS2.Subs_Guid FROM ( " +
"	SELECT  S2.Subs_Email, MAX(SB.SubsB_Subscriber_GUID) SubsB_Subscriber_GUID, MAX(SubsB_SubscriberList_GUID) SubsB_SubscriberList_GUID FROM ( " +
"	    SELECT TOP " + blockSize.ToString() + " S1.Subs_Email FROM " +
"		( " +
"			SELECT Subs_Email " +
"			FROM Table_SubscriberBind SB, Table_Subscriber S " +
"			WHERE " + SQLWhere + " SB.SubsB_Subscriber_GUID = S.Subs_GUID AND SubsB_SubscriberList_GUID IN (" + subsListsGuids + ") " +
" " +
"			GROUP BY s.Subs_Email " +
"			EXCEPT " +
"			( " +
"				SELECT Subs_Email " +
"				FROM Table_Subscriber TS, Table_BlockList BL " +
"				WHERE (Block_Domain = 1 AND TS.Subs_email LIKE '%@' + block_address) " +
"				UNION " +
"			 " +
"				SELECT Block_Address Subs_Email " +
"				FROM Table_BlockList BL " +
"			 " +
"				WHERE (Block_Domain is null Or Block_Domain = 0) " +
"				UNION ";
              if (checkIsSent)
              {
                sqlResult += 
"				SELECT SentM_Email Subs_Email " +
"				FROM Table_SentMessage " +
"			 " +
"				WHERE (SentM_CampaignGUID = '" + campaignGuid.ToString("N") + "') AND (SentM_SentType = '" + sentTypeq + "')  AND (SentM_ErrorMessage is null OR SentM_ErrorMessage = '') " +
"					UNION " +
"			 ";
              }
              sqlResult +=
"				SELECT TU.Unsub_Email Subs_Email " +
"				FROM Table_Unsubscribe TU " +
"			 " +
"				WHERE (TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '' OR TU.Unsub_SubsLGuid IN (" + subsListsGuids + ")) " +
"			)  " +
"		 " +
"		) S1    " +
"	) S2 , Table_Subscriber TS, Table_SubscriberBind SB " +
"	WHERE (S2.Subs_Email = TS.Subs_Email) AND SB.SubsB_Subscriber_GUID = TS.Subs_GUID " +
"	GROUP BY S2.Subs_Email " +
") S3, Table_Subscriber TS2, Table_SubscriberList SL " +
"WHERE S3.SubsB_Subscriber_GUID = TS2.Subs_GUID AND S3.SubsB_SubscriberList_GUID = SL.SubsL_GUID ORDER BY S3.Subs_Email ";
            }
            else
            {
            sqlResult =
"SELECT TS2.*, SL.* FROM ( " +
"	SELECT  S2.Subs_Email, MAX(SB.SubsB_Subscriber_GUID) SubsB_Subscriber_GUID, MAX(SubsB_SubscriberList_GUID) SubsB_SubscriberList_GUID FROM ( " +
"	    SELECT TOP " + blockSize.ToString() + " S1.Subs_Email FROM " +
"		( " +
"			SELECT Subs_Email " +
"			FROM Table_SubscriberBind SB, Table_Subscriber S " +
"			WHERE " + SQLWhere + " SB.SubsB_Subscriber_GUID = S.Subs_GUID AND SubsB_SubscriberList_GUID IN (" + subsListsGuids + ") " +
" " +
"			GROUP BY s.Subs_Email " +
"			EXCEPT " +
"			( " +
"				SELECT Subs_Email " +
"				FROM Table_Subscriber TS, Table_BlockList BL " +
"				WHERE (Block_Domain = 1 AND TS.Subs_email LIKE '%@' + block_address) " +
"				UNION " +
"			 " +
"				SELECT Block_Address Subs_Email " +
"				FROM Table_BlockList BL " +
"			 " +
"				WHERE (Block_Domain is null Or Block_Domain = 0) " +
"				UNION ";
            if (checkIsSent)
            {
              sqlResult +=
"				SELECT SentM_Email Subs_Email " +
"				FROM Table_SentMessage " +
"			 " +
"				WHERE (SentM_CampaignGUID = '" + campaignGuid.ToString("N") + "') AND (SentM_SentType = '" + sentTypeq + "')  AND (SentM_ErrorMessage is null OR SentM_ErrorMessage = '') " +
"					UNION " +
"			 ";
            }
            sqlResult +=
"				SELECT TU.Unsub_Email Subs_Email " +
"				FROM Table_Unsubscribe TU " +
"			 " +
"				WHERE (TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '' OR TU.Unsub_SubsLGuid IN (" + subsListsGuids + ")) " +
"			)  " +
"		 " +
"		) S1    " +
"	) S2 , Table_Subscriber TS, Table_SubscriberBind SB " +
"	WHERE (S2.Subs_Email = TS.Subs_Email) AND SB.SubsB_Subscriber_GUID = TS.Subs_GUID " +
"	GROUP BY S2.Subs_Email " +
") S3, Table_Subscriber TS2, Table_SubscriberList SL " +
"WHERE S3.SubsB_Subscriber_GUID = TS2.Subs_GUID AND S3.SubsB_SubscriberList_GUID = SL.SubsL_GUID ORDER BY S3.Subs_Email ";
            }
          }
          break;
        // Firebird has no query here, so callers receive null.
        case C_DataModul.DatabaseTypeEnum.Firebird:
          sqlResult = null;
          break;
      }
      return sqlResult;
    }



    /// <summary>
    /// Builds a paged preview of campaign recipients. sqlOrderBy only chooses the direction: text
    /// containing DESC sorts by Subs_Email descending, and anything else sorts ascending. With
    /// forSending it applies the exclusions of RunCampaignSql, with sent records always of type 'F'
    /// and no error check, and numbers the e-mails with ROW_NUMBER. Otherwise it lists the distinct
    /// fields of subscribers already sent type 'F' for the campaign.
    /// </summary>
    public string CampaignAddressPreviewSQL(Guid campaignGuid, string fields, string sqlwhere, string sqlOrderBy, int startRecord = 0, int maxRecords = int.MaxValue, bool forSending = true, string subcribeListsGuids = "")
    {
      string sql = "";

      if (string.IsNullOrEmpty(sqlOrderBy))
      {
        sqlOrderBy = "Subs_Email";
      }
      else
      if (sqlOrderBy.ToUpper().Contains("DESC"))
      {
        sqlOrderBy = "Subs_Email DESC ";
      }
      else
      {
        sqlOrderBy = "Subs_Email";
      }
      if (string.IsNullOrEmpty(sqlwhere))
      {
        sqlwhere = "";
      }
      else
      {
        sqlwhere = " AND (" + sqlwhere + ") ";
      }
       
      if (forSending) 
      {
        // Without explicit list GUIDs, a CTE yields the lists bound to the campaign and the IN
        // clauses select from it. The CTE text therefore has to lead the statement.
        if (string.IsNullOrEmpty(subcribeListsGuids))
        {
          sql =
          "WITH Subs_CTE (SubsLB_SubscriberList_GUID) AS (  " +
          "	SELECT SubsLB_SubscriberList_GUID FROM Table_SubscriberListBind " +
          "	WHERE SubsLB_Campaign_GUID = '" + campaignGuid.ToString("N") + "' " +
          ")  ";
          subcribeListsGuids = "SELECT SubsLB_SubscriberList_GUID FROM Subs_CTE";
        }

        if (C_Data.DatabaseType == C_DataModul.DatabaseTypeEnum.MsSqlServer)
        {
          // Turns the count into an inclusive upper RowNum bound, computed as a long and capped at
          // int.MaxValue. Example: startRecord 10 with maxRecords 50 gives BETWEEN 10 AND 60, and
          // the default int.MaxValue stays int.MaxValue. The non-sending query below uses
          // maxRecords as the bound unchanged.
          maxRecords = (int)Math.Min((long)maxRecords + startRecord, int.MaxValue);
        }
        sql += "SELECT * FROM ( " +
"	SELECT * FROM ( " +
"	    SELECT ROW_NUMBER() OVER (ORDER BY  S1." + sqlOrderBy + ") RowNum,  S1.Subs_Email FROM " +
"		( " +
"			SELECT Subs_Email " +
"			FROM Table_SubscriberBind SB, Table_Subscriber S " +
" " +
"			WHERE  SB.SubsB_Subscriber_GUID = S.Subs_GUID AND SubsB_SubscriberList_GUID IN (" + subcribeListsGuids + ")  " + sqlwhere +
"			GROUP BY s.Subs_Email " +
"			EXCEPT " +
"			( " +
"				SELECT Subs_Email " +
"				FROM Table_Subscriber TS, Table_BlockList BL " +
" " +
"				WHERE (Block_Domain = 1 AND TS.Subs_email LIKE '%@' + block_address) " +
"				UNION " +
"			 " +
"				SELECT Block_Address Subs_Email " +
"				FROM Table_BlockList BL " +
"			 " +
"				WHERE (Block_Domain is null Or Block_Domain = 0) " +
"				UNION " +
"				SELECT SentM_Email Subs_Email " +
"				FROM Table_SentMessage " +
"			 " +
"				WHERE (SentM_CampaignGUID = '" + campaignGuid.ToString("N") + "') AND (SentM_SentType = 'F') " +
"				UNION " +
"			 " +
"				SELECT TU.Unsub_Email Subs_Email " +
"				FROM Table_Unsubscribe TU " +
"			 " +
"				WHERE (TU.Unsub_SubsLGuid IS NULL OR TU.Unsub_SubsLGuid = '' OR TU.Unsub_SubsLGuid IN (" + subcribeListsGuids + ")) " +
" " +
"			)  " +
"		 " +
"		) S1    " +
"	) S2 " +
"	WHERE (RowNum BETWEEN " + startRecord.ToString() + " AND " + maxRecords.ToString() + ") ) S3, Table_Subscriber TS WHERE (S3.Subs_Email = TS.Subs_Email) ORDER BY RowNum ";
        }
        else
        {
          sql =
"SELECT * FROM ( " +
"     SELECT ROW_NUMBER() OVER (ORDER BY S1." + sqlOrderBy + ") AS RowNum, S1.* FROM (  " +
"	    SELECT  DISTINCT " + fields +
"	    FROM (Table_Subscriber S JOIN Table_SentMessage SM ON S.Subs_GUID = SM.SentM_SubscriberGUID)   " +
"	    WHERE (SM.SentM_CampaignGUID = '" + campaignGuid.ToString("N") + "') AND (SentM_SentType = 'F')  " +
"	    )S1       )S2 WHERE (S2.RowNum BETWEEN " + startRecord.ToString() + " AND " + maxRecords.ToString() + ")  ORDER BY S2.RowNum  ";
        }

        return sql;
    }

    /// <summary>
    /// Wraps originalSql so only rows startRecord to maxRecords are returned, both inclusive, with
    /// ROW_NUMBER counting from 1; without paging the SQL comes back unchanged. The last ORDER BY
    /// moves into OVER(...) because a derived table cannot keep it, and ' 0 ' is used when there is
    /// none. Example: 'SELECT a FROM T ORDER BY a' with 11 and 20 becomes 'SELECT * FROM ( SELECT
    /// ROW_NUMBER() OVER (ORDER BY a ) AS RowNum,* FROM (SELECT a FROM T ) AS S1) AS S2 WHERE
    /// RowNum BETWEEN 11 AND 20 ORDER BY RowNum'.
    /// </summary>
    public string SqlFromTo(string originalSql, int startRecord, int maxRecords)
    {
      string sqlResult = originalSql;
      switch (_serverType)
      {
        case C_DataModul.DatabaseTypeEnum.MsSqlServer:
        case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
        default:

          if (startRecord > 0 | maxRecords != int.MaxValue)
          {
            sqlResult =
                              "SELECT * FROM (\r\n" +
                              "\t                           SELECT ROW_NUMBER() OVER (ORDER BY {1}) AS RowNum,*  \r\n" +
                              "\t                           FROM ({0}) AS S1) AS S2 \r\n" +
                              "                               WHERE RowNum BETWEEN {2} AND {3} ORDER BY RowNum ";

            string sql = originalSql;

            string secondPart = "";


            string orderByName = "ORDER BY";

            // LastIndexOf finds the final ORDER BY, ignoring case, so one inside an earlier
            // subquery stays in place.
            int foundOrderBy = sql.LastIndexOf(orderByName, StringComparison.CurrentCultureIgnoreCase);
            if (foundOrderBy < 0)
            {
              secondPart = " 0 ";
              foundOrderBy = sql.LastIndexOf(orderByName, StringComparison.CurrentCultureIgnoreCase);
            }
            else
            {
              secondPart = " " + originalSql.Substring(foundOrderBy + orderByName.Length) + " ";
              sql = originalSql.Substring(0, foundOrderBy);
            }

            // Whitespace is squeezed in the template before formatting, so the caller's SQL is
            // inserted untouched.
            sqlResult = sqlResult.Replace("\t", " ").Replace("  ", " ");
            sqlResult = string.Format(sqlResult, new object[] { sql, secondPart, startRecord, maxRecords });
          }
          break;
        case C_DataModul.DatabaseTypeEnum.Firebird:
          break;
      }
      return sqlResult;
    }
  }
  }
}
