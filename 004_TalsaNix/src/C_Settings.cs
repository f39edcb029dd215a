/*
 * Reads, writes and deletes named setting values in Table_Setting, where each value is picked out
 * by a name, an optional group name and optional user and campaign guids. Every constructor call
 * copies C_Data.ConnectionString into one static connection string that all instances share, while
 * each instance keeps its own DbConnection, which Open creates on demand as a SqlConnection or an
 * FbConnection depending on C_Data.DatabaseType. The read, delete and write methods build their
 * WHERE text with BuildWhere and bind matching parameters with SetParameters, so the two must stay
 * in step. SetValue counts the matching rows inside a transaction, then inserts or updates, and
 * SetValue(DataRow) sends a row down the delete, insert or update path depending on its RowState.
 */
namespace TalsaNix
{
	using System;
	using System.Data;
	using System.Data.Common;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using FirebirdSql.Data.FirebirdClient;

	/// <summary>
	/// Class that deal with the settings
	/// </summary>
	public class C_Settings
	{
		//--static members
		private static string _connectionString;
		//
		#region // Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public C_Settings()
		{	_connectionString = C_Data.ConnectionString;
		} //Constructor
		#endregion

		#region // Properties
		/// <summary>
		/// Connection string property
		/// </summary>
		public static string ConnectionString
		{	get{return _connectionString;}
			// Static and shared by every instance, and any later constructor call overwrites it;
			// Open only reads it when it has to build a new connection.
			set{_connectionString = value;}
		} // ConnectionString

		private DbConnection _dbConnection;
		/// <summary>
		/// Database connection
		/// </summary>
		public DbConnection DbConnection
		{	get
			{	C_DataModul.RepairConnectionIfNeeded(_dbConnection);
				return _dbConnection;
			} //Get
			// A connection assigned here is used as it stands, because Open only builds a
			// connection when the field is null.
			set	{_dbConnection = value;}
		} //DbConnection
		#endregion

		#region // Connection open and close
		/// <summary>
		/// Open connection
		/// </summary>
		public void Open()
		{	//
			// A new connection is built only when none is held, and Close clears the field so that
			// the next Open creates one from the current ConnectionString.
			if( _dbConnection	== null)
			{	if( C_Data.DatabaseType ==C_DataModul.DatabaseTypeEnum.MsSqlServer)
				{	_dbConnection	= new SqlConnection( ConnectionString);}
				//
				if( C_Data.DatabaseType ==C_DataModul.DatabaseTypeEnum.Firebird)
				{	_dbConnection	= new FbConnection( ConnectionString);}
			}
			//
			try
			{	if( _dbConnection.State ==ConnectionState.Open)
				{	string	serverVersion	= _dbConnection.ServerVersion;}
			}
			catch
			{	try{
					// Reading ServerVersion throws on a connection that reports Open but is dead.
					// In that case it is closed here, with errors ignored, so the State check
					// below reopens it.
					_dbConnection.Close();
				}catch {}
			}
			//
			if( _dbConnection.State ==ConnectionState.Closed)
			{	_dbConnection.Open();}
		} //Open

		/// <summary>
		/// Close connection
		/// </summary>
		public void Close()
		{	if( _dbConnection != null)
			{	if( _dbConnection.State ==ConnectionState.Open )
				{	_dbConnection.Close();}
				// Dropping the object means the next Open builds a new connection instead of
				// reopening this one.
				_dbConnection	= null;
			}
		} //Close
		#endregion

		#region // Get value
		/// <summary>
		/// Get value
		/// </summary>
		/// <param name="name">Value name</param>
		/// <returns>Value</returns>
		public string GetValue(string name)
		{	return GetValue(Guid.Empty, Guid.Empty, null, name);
		} //GetValue
		
		/// <summary>
		/// Get value
		/// </summary>
		/// <param name="groupName">Group name</param>
		/// <param name="name">Value name</param>
		/// <returns>Value</returns>
		public string GetValue(string groupName, string name)
		{	return GetValue(Guid.Empty, Guid.Empty, groupName, name);
		} //GetValue

		/// <summary>
		/// Get value
		/// </summary>
		/// <param name="userGuid">User guid</param>
		/// <param name="campaignGuid">Campaign guid</param>
		/// <param name="groupName">Group name</param>
		/// <param name="name">Value name</param>
		/// <returns></returns>
		public string GetValue(Guid userGuid, Guid campaignGuid, string groupName, string name)
		{	string retVal =null;
			try
			{	string cmdStr ="Select Set_Value From Table_Setting Where " + BuildWhere(userGuid, campaignGuid, groupName, name);
				// Open must run before the command is created, because the command is bound to the
				// DbConnection property.
				this.Open();
				DbCommand dbCommand =C_DataModul.CreateDbCommand(cmdStr, this.DbConnection);
				SetParameters(dbCommand, userGuid, campaignGuid, groupName, name);
				// If the query fails, ServerVersion is probed to see whether the connection itself
				// is gone. If the probe works, the original error is rethrown. If it fails, Open
				// replaces the connection and the query runs one more time, and a second failure
				// propagates.
				object resObj =null;
				try{
					resObj =dbCommand.ExecuteScalar();
				}catch{
					bool rethrow =true;
					try{
						string dummy =dbCommand.Connection.ServerVersion;
					}catch{//lost connection
						this.Open();
						resObj =dbCommand.ExecuteScalar();
						rethrow =false;
					}
					if( rethrow) throw;
				}
				// ExecuteScalar returns null when no row matches and DBNull.Value when the column
				// is null. The `as string` cast also yields null for DBNull or for a non-string
				// value, so in all of these cases the caller gets null. When several rows match,
				// only the first row's value is returned.
				if( resObj !=null)
				{	retVal =resObj as string;
				}
			}catch {throw;}
			return retVal;
		} //GetValue
		#endregion

		#region // Get values
		/// <summary>
		/// Get values
		/// </summary>
		/// <param name="name">Value name</param>
		/// <returns>Value</returns>
		public DataTable GetValues(string name)
		{	return GetValues(Guid.Empty, Guid.Empty, null, name);
		} //GetValues
		
		/// <summary>
		/// Get values
		/// </summary>
		/// <param name="groupName">Group name</param>
		/// <param name="name">Value name</param>
		/// <returns>Value</returns>
		public DataTable GetValues(string groupName, string name)
		{	return GetValues(Guid.Empty, Guid.Empty, groupName, name);
		} //GetValues

		/// <summary>
		/// Get values
		/// </summary>
		/// <param name="userGuid">User guid</param>
		/// <param name="campaignGuid">Campaign guid</param>
		/// <param name="groupName">Group name</param>
		/// <param name="name">Value name</param>
		/// <returns></returns>
		public DataTable GetValues(Guid userGuid, Guid campaignGuid, string groupName, string name)
		{	DataTable retVal =new DataTable();
			try
			{	string cmdStr ="Select * From Table_Setting Where " + BuildWhere(userGuid, campaignGuid, groupName, name);
				this.Open();
				DbDataAdapter dbDataAdapter =C_DataModul.CreateDataAdapter(
					cmdStr, this.DbConnection, false, null);
				// The parameters are bound on the adapter's SelectCommand after the adapter is
				// created and before Fill runs the query.
				SetParameters(dbDataAdapter.SelectCommand, userGuid, campaignGuid, groupName, name);
				dbDataAdapter.Fill(retVal);
				// All rows are left Unchanged, so SetValue(DataRow) sends them down the update
				// path unless the caller has since added or deleted them.
				retVal.AcceptChanges();
			} catch {throw;}
			return retVal;
		} //GetValues
		#endregion

		#region // Delete value
		/// <summary>
		/// Delete the value
		/// </summary>
		/// <param name="setGuid"></param>
		/// <returns>Return</returns>
		public int DeleteValue(Guid setGuid, DbTransaction dbTransaction =null)
		{	int retVal =0;
			try
			{	string cmdStr ="Delete From Table_Setting ";
					// The key is written into the SQL text in "N" format, which is 32 hex digits
					// without hyphens, the same format SetParameters uses for guids.
					cmdStr +=" WHERE Set_Guid='" + setGuid.ToString("N") + "' ";
				// Unlike the other overloads, this one does not call Open first. It runs on
				// whatever the DbConnection property holds, inside the caller's transaction if one
				// is given.
				DbCommand dbCommand =C_DataModul.CreateDbCommand(cmdStr, this.DbConnection, dbTransaction);
				retVal =dbCommand.ExecuteNonQuery();
			} catch(Exception exc) {throw exc;}
			return retVal;
		} //DeleteValue

		/// <summary>
		/// Delete value
		/// </summary>
		/// <param name="name">Value name</param>
		/// <returns>Value</returns>
		public string DeleteValue(string name)
		{	return DeleteValue(Guid.Empty, Guid.Empty, null, name);
		} //DeleteValue
		
		/// <summary>
		/// Delete the value
		/// </summary>
		/// <param name="groupName">Group name</param>
		/// <param name="name">Value name</param>
		/// <returns></returns>
		public string DeleteValue(string groupName, string name)
		{	return DeleteValue(Guid.Empty, Guid.Empty, groupName, name);
		} //DeleteValue

		/// <summary>
		/// Delete the value
		/// </summary>
		/// <param name="userGuid">User guid</param>
		/// <param name="campaignGuid">Campaign guid</param>
		/// <param name="groupName">Group name</param>
		/// <param name="name">Value name</param>
		/// <returns></returns>
		public string DeleteValue(Guid userGuid, Guid campaignGuid, string groupName, string name)
		{	string retVal =null;
			try
			{	string cmdStr ="Delete From Table_Setting Where " + BuildWhere(userGuid, campaignGuid, groupName, name);
				this.Open();
				DbCommand dbCommand =C_DataModul.CreateDbCommand(cmdStr, this.DbConnection);
				SetParameters(dbCommand, userGuid, campaignGuid, groupName, name);

				// ExecuteNonQuery returns a boxed int, so the result is the affected-row count as
				// text, for example "2". SetValue(DataRow) parses it back to a number.
				object resObj =dbCommand.ExecuteNonQuery();
				if( resObj !=null)
				{	retVal =resObj.ToString();}
			}catch {throw;}
			return retVal;
		} //DeleteValue
		#endregion

		#region // Build where
		/// <summary>
		/// Build where
		/// </summary>
		/// <param name="userGuid"></param>
		/// <param name="campaignGuid"></param>
		/// <param name="groupName"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		private static string BuildWhere(Guid userGuid, Guid campaignGuid, string groupName, string name)
		{	string retVal =null;
			//
			if( name !=null)
			{	retVal +="Set_Name=@Set_Name ";}
			// The group clause is joined with AND only when a name clause came before it.
			if( groupName !=null)
			{	if( !string.IsNullOrEmpty(retVal))
				{	retVal +=" AND ";}
				retVal +=" Set_GroupName=@Set_GroupName ";
			}
			// Each guid clause is added only for a non-empty guid and always starts with AND. An
			// empty guid adds no filter, so a name-only lookup matches rows for any user or
			// campaign. For example, name "Port" with only a campaign guid gives
			// "Set_Name=@Set_Name  AND Set_CampaignGuid=@Set_CampaignGuid ".
			if( userGuid !=Guid.Empty)
			{	retVal +=" AND Set_UserGuid=@Set_UserGuid ";}
			if( campaignGuid !=Guid.Empty)
			{	retVal +=" AND Set_CampaignGuid=@Set_CampaignGuid ";}
			return retVal;
		} //BuildWhere

		/// <summary>
		/// Set parameters
		/// </summary>
		/// <param name="userGuid"></param>
		/// <param name="campaignGuid"></param>
		/// <param name="groupName"></param>
		/// <param name="name"></param>
		private static void SetParameters(DbCommand dbCommand, 
			Guid userGuid, Guid campaignGuid, string groupName, string name)
		{	SetParameters(dbCommand, userGuid.ToString("N"), campaignGuid.ToString("N"), groupName, name);
		} //SetParameters

		/// <summary>
		/// Set parameters
		/// </summary>
		/// <param name="dbCommand"></param>
		/// <param name="userGuid"></param>
		/// <param name="campaignGuid"></param>
		/// <param name="groupName"></param>
		/// <param name="name"></param>
		private static void SetParameters(DbCommand dbCommand, string userGuid, 
			string campaignGuid, string groupName, string name)
		{	try{
				// A null command is skipped and nothing is bound.
				if( dbCommand !=null)
				{	SetParameter(dbCommand, "@Set_Name", name);
					SetParameter(dbCommand, "@Set_GroupName", groupName);
					SetParameter(dbCommand, "@Set_UserGuid", userGuid);
					SetParameter(dbCommand, "@Set_CampaignGuid", campaignGuid);
					// Null values are replaced with DBNull.Value, because ADO.NET providers treat
					// a parameter whose Value is null as not supplied.
					foreach( DbParameter dbParameter in dbCommand.Parameters)
					{	if( dbParameter.Value ==null)
						{	dbParameter.Value =DBNull.Value;}
					}
				}
			}catch{throw;}
		} //SetParameters

		/// <summary>
		/// Set parameter
		/// </summary>
		/// <param name="dbCommand"></param>
		/// <param name="parameterName"></param>
		/// <param name="value"></param>
		private static void SetParameter(DbCommand dbCommand, string parameterName, object value)
		{	DbParameter dbParameter =C_DataModul.CreateDbParameter(dbCommand.Connection,
				parameterName, value);
			// Replacing a parameter by name lets one command be bound twice, as SetValue does,
			// without ending up with duplicate parameters.
			if( dbCommand.Parameters.Contains(parameterName))
			{	dbCommand.Parameters[parameterName] =dbParameter;}
			else {dbCommand.Parameters.Add(dbParameter);}
		} //SetParameter
		#endregion
		
		#region // Set values
		/// <summary>
		/// Set value
		/// </summary>
		/// <param name="row"></param>
		/// <param name="dbTransaction"></param>
		/// <returns></returns>
		public int SetValue(DataRow row, DbTransaction dbTransaction =null)
		{	int retVal =0;
			//	
			try
			{	int orderIndex =0;
				//
				if( row.RowState == DataRowState.Deleted)
				{	Guid campaignGuid =Guid.Empty;
					// A missing or unparsable guid stays Guid.Empty, which drops that filter from
					// the delete.
					try{campaignGuid =new Guid(Global_FunLib.GetFieldValueString(row, "Set_CampaignGuid"));}
					catch {}
					//
					Guid userGuid =Guid.Empty;
					try{userGuid =new Guid(Global_FunLib.GetFieldValueString(row, "Set_UserGuid"));}
					catch {}

					// A deleted row is removed by its name, group and guid columns, not by
					// Set_Guid, so every stored row matching those values is deleted.
					string retStr =this.DeleteValue(userGuid, campaignGuid, 
						Global_FunLib.GetFieldValueString(row, "Set_GroupName"),
						Global_FunLib.GetFieldValueString(row, "Set_Name"));
					//
					int iRetVal;
					// If the count text cannot be parsed, TryParse leaves 0, so 0 is returned.
					int.TryParse(retStr, out iRetVal);
					return iRetVal;
				}
				else if( row.RowState == DataRowState.Added)
				{	try{orderIndex =int.Parse(Global_FunLib.GetFieldValueString(row, "Set_OrderIndex"));}
					catch {}
					//
					Guid campaignGuid =Guid.Empty;
					// An added row goes through SetValue(Guid, ...), which opens its own
					// transaction instead of using dbTransaction. If a row with the same keys
					// already exists, it is updated rather than inserted.
					try{campaignGuid =new Guid(Global_FunLib.GetFieldValueString(row, "Set_CampaignGuid"));}
					catch {}
					//
					Guid userGuid =Guid.Empty;
					try{userGuid =new Guid(Global_FunLib.GetFieldValueString(row, "Set_UserGuid"));}
					catch {}
					//
					return this.SetValue(userGuid, campaignGuid,
						Global_FunLib.GetFieldValueString(row, "Set_GroupName"),
						Global_FunLib.GetFieldValueString(row, "Set_Name"),
						row["Set_Value"], orderIndex);
				}
				else //row.RowState == DataRowState.Modified or Unchanged
				{	try{orderIndex =int.Parse(Global_FunLib.GetFieldValueString(row, "Set_OrderIndex"));}
					catch {}
					// Set_Guid is not wrapped in a try, so a missing or malformed key makes the
					// whole call throw.
					Guid setGuid =new Guid(Global_FunLib.GetFieldValueString(row, "Set_Guid"));
					string setValue =Global_FunLib.GetFieldValueString(row, "Set_Value");
					string setUserGuid =Global_FunLib.GetFieldValueString(row, "Set_UserGuid");
					string setCampaignGuid =Global_FunLib.GetFieldValueString(row, "Set_CampaignGuid");
					string setStatus =Global_FunLib.GetFieldValueString(row, "Set_Status");
					// An empty status becomes null, and the update below then writes SQL null into
					// Set_Status.
					if( string.IsNullOrEmpty(setStatus))
					{	setStatus =null;}
					//
					string setGroupName =Global_FunLib.GetFieldValueString(row, "Set_GroupName");
					string setName =Global_FunLib.GetFieldValueString(row, "Set_Name");
					string setType =Global_FunLib.GetFieldValueString(row, "Set_TypeName");
					//
					string cmdStr ="Update Table_Setting Set Set_Value=@Set_Value ";
					// The user and campaign columns are changed only when the row has text for
					// them; when the text is empty, the stored values are kept.
					if( !string.IsNullOrEmpty(setUserGuid))
					{	cmdStr +=", Set_UserGuid=@Set_UserGuid ";}
					if( !string.IsNullOrEmpty(setCampaignGuid))
					{	cmdStr +=", Set_CampaignGuid=@Set_CampaignGuid ";}
					cmdStr +=", Set_GroupName=@Set_GroupName ";
					cmdStr +=", Set_Name=@Set_Name ";
					cmdStr +=", Set_OrderIndex=@Set_OrderIndex ";
					if( setStatus !=null)
					{	cmdStr +=", Set_Status=@Set_Status ";
					}
					else
					{	cmdStr +=", Set_Status=null ";}
					// The row is found by its Set_Guid, which is put into the SQL text through
					// C_DataModul.SqlStringValue rather than as a parameter.
					cmdStr +=" WHERE Set_Guid=" + C_DataModul.SqlStringValue(setGuid.ToString("N")) + " ";
					//
					DbCommand dbCommand =C_DataModul.CreateDbCommand(cmdStr, this.DbConnection, dbTransaction);
					SetParameters(dbCommand, setUserGuid, setCampaignGuid, setGroupName,
						setName, setValue, setType, orderIndex, setStatus);
					// Returns the number of rows updated, which is 0 when no stored row has this
					// Set_Guid.
					retVal =dbCommand.ExecuteNonQuery();
				}
			}catch(Exception exc){throw exc;}
			return retVal;
		} //SetValue

		/// <summary>
		/// Set value
		/// </summary>
		/// <param name="name">Value name</param>
		/// <param name="value">Value</param>
		/// <param name="orderIndex"></param>
		/// <returns></returns>
		public int SetValue(string name, object value, int orderIndex =0)
		{	return SetValue(Guid.Empty, Guid.Empty, null, name, value, orderIndex);
		} //SetValue
		
		/// <summary>
		/// Set value
		/// </summary>
		/// <param name="groupName">Group name</param>
		/// <param name="name">Value name</param>
		/// <param name="value">Value</param>
		/// <param name="orderIndex"></param>
		/// <returns></returns>
		public int SetValue(string groupName, string name, object value, int orderIndex =0)
		{	return SetValue(Guid.Empty, Guid.Empty, groupName, name, value, orderIndex);
		} //SetValue

		/// <summary>
		/// Set value
		/// </summary>
		/// <param name="userGuid">User guid</param>
		/// <param name="campaignGuid">Campaign guid</param>
		/// <param name="groupName">Group name</param>
		/// <param name="name">Value name</param>
		/// <param name="value">Value</param>
		/// <param name="orderIndex"></param>
		/// <returns></returns>
		public int SetValue(Guid userGuid, Guid campaignGuid, 
			string groupName, string name, object value, int orderIndex =0)
		{	int retVal =-1;
			// An empty or null name returns -1 without touching the database.
			if( string.IsNullOrEmpty(name))
			{	return -1;
			}
			//
			DbTransaction dbTransaction =null;
			try
			{	bool insertCommand =true;
				string cmdStr ="Select Count(Set_Name) From Table_Setting Where " +
					BuildWhere(userGuid, campaignGuid, groupName, name);
				Open();
				// If BeginTransaction throws a SqlException, the connection is closed and reopened
				// once and the transaction is retried. Other provider exceptions go straight to
				// the outer catch.
				try
				{	dbTransaction =this.DbConnection.BeginTransaction();
				}catch( SqlException)
				{	if( dbTransaction ==null)
					{	try{this.DbConnection.Close();}
						catch {}
						this.DbConnection.Open();
						dbTransaction =this.DbConnection.BeginTransaction();
					}
				}
				// The same command object runs the count, then the insert or update, and on
				// Firebird the recovery statements too, all inside this transaction.
				DbCommand dbCommand =C_DataModul.CreateDbCommand(cmdStr,
					this.DbConnection, dbTransaction);
				SetParameters(dbCommand, userGuid, campaignGuid, groupName, name);
				object resObj =dbCommand.ExecuteScalar();
				int rowCount =0;
				// The row is updated only when the count parses to a number above 0. A null
				// result, a result that will not parse, or 0 all lead to an insert.
				if( resObj !=null && int.TryParse(resObj.ToString(), out rowCount) && rowCount >0)
				{	insertCommand =false;}
				//
				string valueStr =null;
				// A null value is stored as a null string with the type "System.String". Otherwise
				// the value's runtime type is recorded, for example 42 is stored as "42" with type
				// "System.Int32".
				string valueType ="System.String";
				if( value !=null)
				{	valueStr =value.ToString();
					valueType =value.GetType().ToString();
				}
				//
				string cmdTxt =null;
				// A new key is generated on every call but is only bound and used when a row is
				// inserted.
				Guid setGuid =Guid.NewGuid();
				string userGuidStr =C_Data.GetGuidStr(userGuid, null);
				string campaignGuidStr =C_Data.GetGuidStr(campaignGuid, null);
				// This second binding overwrites the count query's guid, group and name parameters
				// by name and adds the value, type, order and status ones.
				SetParameters(dbCommand, userGuidStr, campaignGuidStr, groupName, name, 
					valueStr, valueType, orderIndex);
				//
				if( insertCommand)
				{	dbCommand.Parameters.Add(C_DataModul.CreateDbParameter(
						dbCommand.Connection, "@Set_Guid", setGuid.ToString("N")));
					cmdTxt ="Insert INTO Table_Setting ";
					cmdTxt +="(Set_Guid, Set_UserGuid, Set_CampaignGuid, Set_GroupName, Set_Name, Set_Value, Set_DataType, Set_OrderIndex) ";
					cmdTxt +=" Values (@Set_Guid, @Set_UserGuid, @Set_CampaignGuid, @Set_GroupName, @Set_Name, @Set_Value, @Set_DataType, @Set_OrderIndex)";
				}
				else
				{	cmdTxt ="Update Table_Setting Set Set_Value=@Set_Value, Set_DataType=@Set_DataType, Set_OrderIndex=@Set_OrderIndex ";
					// The update uses the same WHERE text as the count, so it changes every row
					// that was counted and returns that number.
					cmdTxt +=" WHERE " + BuildWhere(userGuid, campaignGuid, groupName, name);
				}
				//
				dbCommand.CommandText =cmdTxt;
				try{
					retVal =dbCommand.ExecuteNonQuery();
				}catch (Exception exc) {
					try{
						// On Firebird only, an insert that fails with a message naming
						// IX_TABLE_SETTING_SET_ID causes Max(Set_Id) to be read.
						// GEN_TABLE_SETTING_ID is set to that value and the insert is retried
						// once. Any other error, or any other provider, is rethrown.
						if( dbCommand.Connection is FirebirdSql.Data.FirebirdClient.FbConnection)
						{	if( (exc.Message.IndexOf("IX_TABLE_SETTING_SET_ID", StringComparison.CurrentCultureIgnoreCase) >= 0)
								&& cmdTxt.StartsWith("Insert", StringComparison.CurrentCultureIgnoreCase))
							{	string maxIdCmdTxt ="Select Max(Set_Id) From Table_Setting";
								dbCommand.CommandText =maxIdCmdTxt;
								object maxIdObj =dbCommand.ExecuteScalar();
								if( maxIdObj !=null)
								{	long maxId =0;
									// Max(Set_Id) may come back as an int or a long, so the int
									// cast is tried first and the long cast is used if it fails.
									try{maxId =(int)maxIdObj;}
									catch {maxId =(long)maxIdObj;}
									//
									dbCommand.CommandText ="SET GENERATOR GEN_TABLE_SETTING_ID TO " + maxId.ToString();
									dbCommand.ExecuteNonQuery();
									//
									dbCommand.CommandText =cmdTxt;
									retVal =dbCommand.ExecuteNonQuery();
								}//if
							}
							else {throw;}
						}
						else {throw;}
					}
					catch{ throw; }
				}
				//
				dbTransaction.Commit();
			}catch{
				// The rollback is skipped when no transaction was started or the transaction no
				// longer has a connection. In every case the error is then rethrown to the caller.
				if( dbTransaction !=null
					&& dbTransaction.Connection !=null)
				{	dbTransaction.Rollback();
				}
				throw;
			} //catch
			//
			return retVal;
		} //SetValue

		/// <summary>
		/// Set parameters
		/// </summary>
		/// <param name="dbCommand"></param>
		/// <param name="userGuidStr"></param>
		/// <param name="campaignGuidStr"></param>
		/// <param name="groupName"></param>
		/// <param name="name"></param>
		/// <param name="valueStr"></param>
		/// <param name="typeName"></param>
		/// <param name="orderIndex"></param>
		/// <param name="status"></param>
		private static void SetParameters(DbCommand dbCommand, 
			string userGuidStr, string campaignGuidStr, string groupName, string name, 
			string valueStr, string typeName, int orderIndex, string status =null)
		{	//
			// Guids arrive here already as strings. Every parameter is bound whether or not the
			// command text uses it, and a null status becomes DBNull.Value in the loop below.
			SetParameter(dbCommand, "@Set_UserGuid", userGuidStr);
			SetParameter(dbCommand, "@Set_CampaignGuid", campaignGuidStr);
			SetParameter(dbCommand, "@Set_GroupName", groupName);
			SetParameter(dbCommand, "@Set_Name", name);
			SetParameter(dbCommand, "@Set_Value", valueStr);
			SetParameter(dbCommand, "@Set_DataType", typeName);
			SetParameter(dbCommand, "@Set_OrderIndex", orderIndex);
			SetParameter(dbCommand, "@Set_Status", status);
			//			
			foreach( DbParameter dbParameter in dbCommand.Parameters)
			{	if( dbParameter.Value ==null)
				{	dbParameter.Value =DBNull.Value;}
			}
		} //SetParameters
		#endregion

	} //C_Settings
}
