/*
 * Repairs the subscriber table in three steps over one command: removes duplicate e-mail rows,
 * removes bindings whose subscriber no longer exists, then adds a unique address index. Each
 * step's errors are swallowed and the next step is still attempted.
 */
using System.Data.Common;
using System.Data;


namespace TalsaNix
{
    public class C_Upgrade
    {
        public C_Upgrade() { }


        public static bool RepairSubscriberUniqueEmail(DbConnection dbConnection)
        {
            bool bOK = false;

            try
            {
                if (dbConnection.State != ConnectionState.Open)
                    dbConnection.Open();

                DbCommand com = null;
                string SQL = null;

                // For each duplicated address one row survives: the newest by Subs_DateAdded and,
                // among rows of that date, the one with the highest GUID.
                SQL = @"Delete From Table_Subscriber Where subs_email in
(
  select subs_email from Table_Subscriber
  
  group by subs_email
  having count(*) > 1
)
AND Subs_GUID <>
(
   select TOP 1 S2.Subs_GUID from Table_Subscriber S2
   where S2.Subs_Email = Table_Subscriber.Subs_Email
   order by S2.Subs_DateAdded desc, S2.Subs_GUID desc
)
";

                try { com = C_DataModul.CreateDbCommand(SQL, dbConnection); com.ExecuteNonQuery(); }
                catch { }

                try
                {
                    SQL = @"Delete from Table_SubscriberBind where 
SubsB_Subscriber_GUID not IN (Select Subs_GUID From Table_Subscriber)";
                    com.CommandText = SQL;
                    com.ExecuteNonQuery();
                }
                catch { }

                try
                {
                    // Runs last because a unique index cannot be built while duplicate addresses
                    // remain.
                    SQL = @"CREATE UNIQUE INDEX IX_Table_Subscriber_Email ON Table_Subscriber (Subs_Email)";
                    com.CommandText = SQL;
                    com.ExecuteNonQuery();
                }
                catch { }

                if (com != null)
                    com.Dispose();

                bOK = true;
            }
            catch { }


            return bOK;
        }
    }
}
