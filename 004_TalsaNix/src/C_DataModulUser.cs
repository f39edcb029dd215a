/*
 * Authenticates a login against Table_User and creates user rows. GetRights first loads the rows
 * flagged as admin. If there are none, it authenticates the caller as administrator and inserts a
 * default Admin account through AddUser. Otherwise it loads the row for the given login and
 * compares the decrypted stored password with the supplied one. On a match it builds the rights
 * from the stored XML and saves the caller's login preferences. AddUser builds a one-row table
 * shaped by CreateTableUser and writes it through Update, and all reads and writes go through
 * Program.DataModul.
 */
using System;
using System.Data;
using System.Data.Common;

using SoldeDex;

namespace TalsaNix
{
    /// <summary>
    /// Opreation on table Table_User 
    /// </summary>
    public class C_DataModulUser
    {

        /// <summary>
        /// Get user rights
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="rememberPassword"></param>
        /// <returns></returns>
        public static C_UserRights GetRights(string userName, string password, bool rememberPassword)
        {
            // A fresh empty table is passed on, so the fetched rows are not available to this
            // caller; callers that want the user row afterwards use the overload that takes their
            // own table.
            DataTable tableUser = new DataTable();

            return GetRights(userName, password, rememberPassword, tableUser);
        }

        /// <summary>
        /// Get user rights
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="rememberPassword"></param>
        /// <returns></returns>
        public static C_UserRights GetRights(
            string userName, string password, bool rememberPassword, DataTable tableUser)
        {
            // This object is returned unchanged when the login is not found or the password does
            // not match; only a match or the first-user branch marks it authenticated.
            C_UserRights ret = new C_UserRights();
            try
            {
                // Whether any row has User_Admin = '1' decides the branch: at least one such row
                // means a normal login check, none means first-time setup.
                string sql = "Select * From Table_User Where User_Admin = '1'";
                // When Program.DataModul is null, Fill does nothing, and the table keeps whatever
                // rows it already had.
                Fill(sql, tableUser);

                if (tableUser != null)
                {
                    // There is at least one user in 
                    if (tableUser.Rows.Count > 0)
                    {
                        ret.IsAuthenticated = false;
                        ret.IsAdmin = false;

                        // Single quotes are doubled to keep the value inside the SQL literal, so
                        // a'b becomes a''b; a null user name becomes an empty string.
                        string userNameSql = (userName ?? string.Empty).Replace("'", "''");
                        sql = "Select * From Table_User Where User_Login = '" + userNameSql + "'";
                        Fill(sql, tableUser);
                        if (tableUser != null && tableUser.Rows.Count > 0)
                        {
                            #region Isk user with credential
                            // Only the first row returned is used for the password check and the
                            // rights.
                            DataRow row = tableUser.Rows[0];

                            // First check username and password
                            string userPasswordEncrypted = Global_FunLib.GetFieldValueString(row, "User_Password");
                            string userPassword = SoldeDex.C_AesEncryption.Decrypt(userPasswordEncrypted);

                            string pwd = null;
                            if( userPassword != null )
                                pwd = userPassword.ToLower();
        
                            string pwdSupplied = null;
                            if( ! string.IsNullOrEmpty( password ))
                                pwdSupplied = password.ToLower();

                            // Both sides are lowercased, so the match ignores letter case: a
                            // stored 'Secret' and a supplied 'SECRET' both become 'secret'. A null
                            // or empty supplied password becomes null and matches only when the
                            // decrypted stored password is also null.
                            if (pwdSupplied == pwd)
                            {
                                // FromXml replaces ret entirely, which is why the login, GUID and
                                // authentication flag are set again on the new object.
                                ret = C_UserRights.FromXml(Global_FunLib.GetFieldValueString(row, "User_Rights"));
                                ret.UserLogin = Global_FunLib.GetFieldValueString(row, "User_Login");
                                ret.UserGuid = Global_FunLib.GuidFromObject(row["User_Guid"]);
                                ret.IsAuthenticated = true;

                                try
                                {
                                    // Is user  administator?
                                    ret.IsAdmin = System.Convert.ToBoolean(row["User_Admin"]);
                                }
                                catch // If column missing due to table update
                                {
                                    ret.IsAdmin = false;
                                }

                                // Preferences are written only after a successful match. The
                                // remember flag is stored as given, the password is stored
                                // encrypted when remembering, and otherwise it is cleared to an
                                // empty string.
                                C_Functions.SetUserValue("DefaultUserName", userName);
                                C_Functions.SetUserValue("RememberPassword", rememberPassword);
                                if (rememberPassword)
                                {
                                    C_Functions.SetUserValue("DefaultPassword", SoldeDex.C_AesEncryption.Encrypt(password));
                                }
                                else
                                {
                                    C_Functions.SetUserValue("DefaultPassword", "");
                                }
                            }
                            #endregion
                        }
                    }
                    else // This is the first user to create and it must have adminstrator right
                    {
                        // Neither the supplied name nor the password is checked in this branch:
                        // the caller gets full rights and a default Admin account is inserted.
                        ret.SetAdmin();
                        ret.IsAuthenticated = true;

                        C_User user = new C_User("Admin",
                                               "Administrator",
                                               "admin",
                                               ret,
                                               true,  // Active user
                                               true); // Admin

                        // If the insert fails for the Admin login, AddUser rewrites the existing
                        // Admin row instead, so this branch does not throw on an existing Admin
                        // row.
                        AddUser(user);
                    }
                }
            }
            catch
            {
                // The bare throw rethrows with the original stack, and the finally block below
                // still runs before the caller sees the error.
                throw;
            }
            finally
            {
                // This runs on every exit. Any authenticated user whose login is 'admin' in any
                // letter case gets full admin rights, whatever the stored rights say.
                if (userName != null && ret.IsAuthenticated)
                {
                    if( userName.ToLower() == "admin")
                        ret.SetAdmin();
                }
            }

            return ret;
        }

        /// <summary>
        /// Fill table with sql
        /// </summary>
        /// <param name="sql">sql to set data in table</param>
        /// <param name="tableUser">The table to set data from sql</param>
        public static void Fill(string sql, DataTable tableUser)
        {
            // With no data module the table is left untouched and no error is raised.
            if (Program.DataModul != null)
                Program.DataModul.Fill(tableUser, sql, null);
        }

        /// <summary>
        /// Create a user
        /// </summary>
        /// <param name="user">User to create</param>
        public static int AddUser(C_User user)
        {
            int retVal = 0;
            DataTable tableUser = CreateTableUser();
            DataRow row = tableUser.NewRow();

            // Each new user gets a fresh GUID in the 'N' format, which is 32 hex digits without
            // hyphens.
            row["User_Guid"] = System.Guid.NewGuid().ToString("N");
            row["User_Login"] = user.UserLogin;
            row["User_Name"] = user.UserName;
            // Only the AES-encrypted form of the password is stored in the row.
            row["User_Password"] = SoldeDex.C_AesEncryption.Encrypt(user.UserPassword);
            row["User_Active"] = user.UserActive;
            row["User_Admin"] = user.IsAdmin;
            row["User_Rights"] = user.UserRights.ToXml();
            tableUser.Rows.Add(row);

            try
            {
                // An exception from the data module is what signals a failed insert here, and that
                // is how the Admin fallback below is reached.
                retVal = C_DataModulUser.Update(tableUser);
            }
            catch (Exception exUpdate)
            {
                // For any login other than Admin, compared ignoring case, the error is shown and 0
                // is returned.
                if (!string.Equals(user.UserLogin, "Admin", StringComparison.OrdinalIgnoreCase))
                {
                    C_Exception.ShowException(exUpdate);
                    return 0;
                }

                // "Admin" does not have admin rights => Recreate it
                try
                {
                    // For Admin, the existing row is loaded and only its admin, active and rights
                    // columns are overwritten; its GUID, name and password are kept.
                    string sql = "Select * From Table_User Where User_Login = 'Admin' ";
                    DbDataAdapter adapter = C_DataModul.CreateDataAdapter(sql, Program.DataModul.DbConnection, false, null);

                    tableUser = CreateTableUser();
                    adapter.Fill(tableUser);

                    // Rows[0] throws when no Admin row exists. That error is caught below and
                    // shown, and retVal stays 0.
                    DataRow rowAdmin = tableUser.Rows[0];

                    rowAdmin.BeginEdit();
                    rowAdmin["User_Admin"] = true;
                    rowAdmin["User_Active"] = true;
                    rowAdmin["User_Rights"] = user.UserRights.ToXml();
                    rowAdmin.EndEdit();

                    // The adapter writes the edited row back, and its row count becomes the
                    // method's result.
                    retVal = adapter.Update(tableUser);
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Create an empty user table
        /// </summary>
        /// <returns></returns>
        private static DataTable CreateTableUser()
        {
            // Columns.Add with only a name creates string-typed columns, so every value is held as
            // text in this table.
            DataTable tableUser = new DataTable("Table_User");

            tableUser.Columns.Add("User_Guid");
            tableUser.Columns.Add("User_Login");
            tableUser.Columns.Add("User_Name");
            tableUser.Columns.Add("User_Password");
            tableUser.Columns.Add("User_Active");
            tableUser.Columns.Add("User_Admin");
            tableUser.Columns.Add("User_Rights");

            // GUID and login must be non-null and unique within this table, so a duplicate row
            // fails when it is added, before anything reaches the database.
            tableUser.Columns["User_Guid"].AllowDBNull = false;
            tableUser.Columns["User_Guid"].Unique = true; 

            tableUser.Columns["User_Login"].AllowDBNull = false;
            tableUser.Columns["User_Login"].Unique = true; 
        
            return tableUser;
        }

        /// <summary>
        /// Update user table
        /// </summary>
        /// <param name="tableUser">The user table to be updated in the database</param>
        /// <returns>number of rows updated, 0 if not succes</returns>
        public static int Update(DataTable tableUser)
        {
            // Exceptions from the data module are not caught here; AddUser relies on them
            // propagating to detect a failed insert.
            return Program.DataModul.Update(tableUser);
        }

        /// <summary>
        /// Update user table
        /// </summary>
        /// <param name="dsUser">The user dataset to be updated in the database</param>
        /// <returns>number of rows updated, 0 if not succes</returns>
        public static int Update(DataSet dsUser)
        {
            return Program.DataModul.Update(dsUser);
        }
    }
}
