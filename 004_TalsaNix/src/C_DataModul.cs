/*
 * Wraps one ADO.NET connection to SQL Server and provides static helpers that read, write and
 * maintain the database. Assigning ConnectionString parses the data source, sets the shared
 * DatabaseType and creates a SqlConnection on first use. The DbConnection property probes and
 * repairs that connection on every read, and Fill, Update, ExecuteScalar and BeginTransaction all
 * go through it. Reads build an adapter through PrepareFill and CreateDataAdapter. Writes build a
 * SELECT over the table so a command builder can derive insert, update and delete commands, and
 * DataSet updates wrap all tables in one transaction. Maintenance helpers back up, restore, copy,
 * create, drop and shrink databases by sending T-SQL, and ExecuteBackground runs a delegate on a
 * BackgroundWorker while pumping the UI message loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;

using FirebirdSql.Data;
using FirebirdSql.Data.Services;
using FirebirdSql.Data.FirebirdClient;
using System.IO;
using System.Drawing.Imaging;
using TalsaNix;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;

namespace TalsaNix
{
  public partial class C_DataModul
  {
    /// <summary>
    /// Shared by every instance; while it is false, Open returns without creating or opening a
    /// connection.
    /// </summary>
    private static bool _databaseIsConnected = true;

    private string _connectionString = null;
    /// <summary>
    /// The one connection this instance hands out. The ConnectionString setter or Open creates it
    /// when null, and Close resets it to null so the next Open builds a new one.
    /// </summary>
    private DbConnection _dbConnection;
    /// <summary>
    /// Seconds. The ConnectionString setter writes it into the connect timeout, and the DataTable
    /// Fill uses it as the command timeout.
    /// </summary>
    private static int _connectionTimeout = 300;
    private static int _minConnectionTimeout = 90;
    private static int _testConnectionTimeout = 20;

    public static event EventHandler<ServiceOutputEventArgs> OnBackup;
    public static event EventHandler<ServiceOutputEventArgs> OnRestore;


    #region Constructors
    public event EventHandler OnExecuteBackgroundCompleted;


    public C_DataModul()
		{
    }
    /// <summary>
    /// Closes the connection when the object is collected, and swallows any error because an
    /// exception must not escape a finalizer.
    /// </summary>
    ~C_DataModul()
    {
      try
      {
        if (_dbConnection != null)
        {
          _dbConnection.Close();
        }
      }
      catch
      {
      }
    }
    /// <summary>
    /// Assigning through the property runs the setter's parsing and connection creation.
    /// </summary>
    public C_DataModul(string connectionString)
    {
      ConnectionString = connectionString;
    }
    #endregion

    /// <summary>
    /// Static, so one flag covers every instance and gates Open.
    /// </summary>
    public static bool DatabaseIsConnected
    {
      get
      {
        return _databaseIsConnected;
      }
      set
      {
        _databaseIsConnected = value;
      }
    }



    public bool ExecuteBackgroundIsBusy
    {
      get
      {
        return _executeBackgroundIsBusy;
      }
      set
      {
        _executeBackgroundIsBusy = value;
      }
    }
    

    private bool _executeBackgroundIsBusy = false;

    /// <summary>
    /// backgroundWorker_RunWorkerCompleted replaces this with the data object of the job that just
    /// finished, so it holds the last completed job's Result and Exception.
    /// </summary>
    public ExecuteBackgroundData ExecuteBackgoundData
    {
      get
      {
        return _executeBackgoundData;
      }
      set
      {
        _executeBackgoundData = value;
      }
    }

    private ExecuteBackgroundData _executeBackgoundData = null;

    public static int MinConnectionTimeout
    {
      get
      {
        return _minConnectionTimeout;
      }
    }
    public static int TestConnectionTimeout
    {
      get
      {
        return _testConnectionTimeout;
      }
    }

    /// <summary>
    /// The setter normalises the string through SqlConnectionStringBuilder, derives the database
    /// path, name and type from its Data Source, and creates a SqlConnection if none exists yet.
    /// Any failure is shown through C_Exception.ShowException instead of reaching the caller.
    /// </summary>
    public string ConnectionString
    {
      get
      {
        return _connectionString;
      }
      set
      {
        try
        {
          _connectionString = value;

          try
          {
            SqlConnectionStringBuilder stBuilder = new SqlConnectionStringBuilder(value);
            _databasePath = stBuilder.DataSource;
            // Example: Data Source server\SQLEXPRESS gives the name SQLEXPRESS with no extension,
            // so the type stays MsSqlServer; a Data Source ending in .sdf gives MsSqlCompact.
            _databaseName = Path.GetFileName(_databasePath);

            // Overrides any Connect Timeout in the incoming string with ConnectionTimeout, which
            // is 300 seconds.
            stBuilder.ConnectTimeout = ConnectionTimeout;

            _connectionString = stBuilder.ConnectionString;
          }
          catch
          {

            // The rethrow lands in the outer catch. An unparsable string is therefore reported to
            // the user, _connectionString keeps the raw value, and the type and connection are
            // left as they were.
            throw;
          }
          // _databaseType is static, so assigning a string on any instance changes DatabaseType
          // for every instance and for CreateDbConnection.
          _databaseType = DatabaseTypeEnum.MsSqlServer;
          if (_databaseName != null)
          {
            string ext = Path.GetExtension(_databaseName).ToLower();
            if (ext == ".sdf")
            {
              _databaseType = DatabaseTypeEnum.MsSqlCompact;
            }
            else
            {
              _databaseType = DatabaseTypeEnum.MsSqlServer;
            }
          }


          // Only the first assignment creates a connection, and a .sdf source creates none. Later
          // assignments change ConnectionString but leave the existing _dbConnection and its
          // string alone until Close resets it.
          if (_dbConnection == null)
          {

            if (_databaseType == DatabaseTypeEnum.MsSqlServer)
            {
              _dbConnection = new SqlConnection(ConnectionString);
            }
          }
        }
        catch (Exception ex)
        {

          C_Exception.ShowException(ex);
        }
        
      }
    }

    /// <summary>
    /// Every read runs RepairConnectionIfNeeded first, so callers get a connection that was probed,
    /// and possibly closed or reopened, at that moment.
    /// </summary>
    public DbConnection DbConnection
    {
      get
      {
        RepairConnectionIfNeeded(_dbConnection);
        return _dbConnection;
      }
      set
      {
        _dbConnection = value;
        // Keeps the C_ServerDifference helper pointed at the same connection.
        _serverDifference.DbConnection = _dbConnection;
      }
    }

  

    private C_ServerDifference _serverDifference = new C_ServerDifference();


    /// <summary>
    /// Probes an open connection by reading ServerVersion. If that throws, the pool is cleared, the
    /// connection is closed, and it is reopened only when it was open before. A closed connection
    /// just has its pool cleared. Every error, including a null argument, is swallowed, so the
    /// method never throws.
    /// </summary>
    public static void RepairConnectionIfNeeded(DbConnection dbConnection)
    {
      bool conNeeded = false;
      try
      {

        try
        {
          if (dbConnection.State == ConnectionState.Open)
          {
            string t = dbConnection.ServerVersion;            
          }
        }
        catch
        {
          conNeeded = true;
        }

        if (conNeeded)
        {
          // Captured before CloseConnection changes the state, so the reopen decision reflects
          // what the caller had.
          ConnectionState cn = dbConnection.State;

          CloseConnection(dbConnection);
          if (cn == ConnectionState.Open)
          {
            dbConnection.Open();
          }
        }
        else
        {
          // A closed connection that passed the probe still has its provider pool cleared before
          // the next Open.
          if (dbConnection.State == ConnectionState.Closed)
          {
            CloseConnection(dbConnection);
          }
        }
      }
      catch 
      {
      }
    }

    /// <summary>
    /// Clears the provider's pool for this connection and closes it. Only Firebird and SQL Server
    /// connections are handled; any other type is left as it is.
    /// </summary>
    private static void CloseConnection(DbConnection dbConnection)
    {
      if (dbConnection is FbConnection)
      {
        FbConnection.ClearPool(dbConnection as FbConnection);
        dbConnection.Close();
      }
      if (dbConnection is SqlConnection)
      {
        SqlConnection.ClearPool(dbConnection as SqlConnection);
        dbConnection.Close();
      }
    }


    public static string VersionGuid
    {
      get
      {
        string guid = "AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA".ToUpper();
        return guid;
      }
    }
    #region Static methods


    /// <summary>
    /// Builds an unopened connection for the shared DatabaseType. MsSqlCompact and any other value
    /// return null, and a null or empty string gives a connection with no string set.
    /// </summary>
    public static DbConnection CreateDbConnection(string connectionString = null)
    {
      DbConnection t = null;
      switch (DatabaseType)
      {
        case DatabaseTypeEnum.MsSqlServer:
          if (!string.IsNullOrEmpty(connectionString))
          {
            t = new SqlConnection(connectionString); 
          }
          else
          {
            t = new SqlConnection();
          }
          break;
        case DatabaseTypeEnum.Firebird:
          if (!string.IsNullOrEmpty(connectionString))
          {
            t = new FbConnection(connectionString);
          }
          else
          {
            t = new FbConnection();
          }
          break;
        case DatabaseTypeEnum.MsSqlCompact:
          break;
        default:

          break;
      }
      return t;
    }
    #endregion


    /// <summary>
    /// Wraps the delegate and its arguments in an ExecuteBackgroundData and runs it through the
    /// overload below.
    /// </summary>
    public object ExecuteBackground(Delegate method, object[] pars = null, bool waitForCompleted = true)
    {
      return ExecuteBackground(new ExecuteBackgroundData(method, pars, waitForCompleted));
    }
    /// <summary>
    /// Runs the job's delegate on a new BackgroundWorker. With WaitForCompleted it spins on
    /// Application.DoEvents until the worker finishes, which keeps the UI responsive while this
    /// call blocks, then returns the delegate's result or throws its exception. Without waiting,
    /// the worker is still running when Result is read, so the call returns whatever Result holds
    /// at that moment and the outcome arrives later through OnExecuteBackgroundCompleted.
    /// </summary>
    public object ExecuteBackground(ExecuteBackgroundData executeBackgoundData)
    {
      object res = null;
      try
      {
        BackgroundWorker backgroundWorker = new BackgroundWorker();
        backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
        backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);

        backgroundWorker.RunWorkerAsync(executeBackgoundData);
        if (executeBackgoundData.WaitForCompleted)
        {
          while (backgroundWorker.IsBusy)
          {
            Application.DoEvents();
          }
        }

        // DoWork writes into the same ExecuteBackgroundData instance that was passed in, so the
        // result is read from that object.
        res = executeBackgoundData.Result;

        backgroundWorker.Dispose();
        backgroundWorker = null;

        // The exception was captured on the worker thread. DynamicInvoke wraps exceptions thrown
        // by the target in TargetInvocationException, so callers see that wrapper with the real
        // error as InnerException.
        if (executeBackgoundData.Exception != null)
        {
          throw executeBackgoundData.Exception;
        }
      }
      catch 
      {
        throw;
      }
      return res;
    }

    /// <summary>
    /// Runs when the worker finishes: it stores the finished job's data in ExecuteBackgoundData,
    /// then raises OnExecuteBackgroundCompleted with the worker as sender.
    /// </summary>
    void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      ExecuteBackgoundData = e.Result as ExecuteBackgroundData;
      if (OnExecuteBackgroundCompleted != null)
      {
        OnExecuteBackgroundCompleted(sender, e);
      }
    }

    /// <summary>
    /// Worker-thread body. It applies the job's cultures, invokes the delegate with Pars, and
    /// records either the return value or the exception in the data object, which goes back as
    /// e.Result.
    /// </summary>
    void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      ExecuteBackgroundData par = e.Argument as ExecuteBackgroundData;

      try
      {
        if (par != null)
        {
          // Without this the delegate would format numbers and dates with the pool thread's
          // culture instead of the one captured from the caller.
          System.Threading.Thread.CurrentThread.CurrentCulture = par.Culture;
          System.Threading.Thread.CurrentThread.CurrentUICulture = par.CultureUI;
          par.Result = par.Method.DynamicInvoke(par.Pars);
        }
      }
      catch (Exception ex)
      {
        par.Exception = ex;
      }
      // Passing the data object back through e.Result is how RunWorkerCompleted receives it; a
      // null or foreign argument yields a null result.
      e.Result = par;
    }


    /// <summary>
    /// Carries one background job: the delegate and arguments going in, Result or Exception coming
    /// out, whether the caller waits, and the cultures to run under.
    /// </summary>
    public class ExecuteBackgroundData
    {
      private Delegate _method;
      public Delegate Method
      {
        get
        {
          return _method;
        }
      }
      private object[] _pars;
      public object[] Pars
      {
        get
        {
          return _pars;
        }
      }
      private object result;
      private Exception _exception;
      public Exception Exception
      {
        get
        {
          return _exception;
        }
        set
        {
          _exception = value;
        }
      }
      public object Result
      {
        get
        {
          return result;
        }
        set
        {
          result = value;
        }
      }
      private bool _waitForCompleted = true;
      public bool WaitForCompleted
      {
        get
        {
          return _waitForCompleted;
        }
        set
        {
          _waitForCompleted = value;
        }
      }

      /// <summary>
      /// Initialised from the thread that constructs the object, normally the caller of
      /// ExecuteBackground, so the job inherits that thread's cultures unless they are overwritten.
      /// </summary>
      private System.Globalization.CultureInfo _culture = System.Threading.Thread.CurrentThread.CurrentCulture;
      public System.Globalization.CultureInfo Culture
      {
        get
        {
          return _culture;
        }
        set
        {
          _culture = value;
        }
      }

      private System.Globalization.CultureInfo _cultureUI = System.Threading.Thread.CurrentThread.CurrentUICulture;
      public System.Globalization.CultureInfo CultureUI
      {
        get
        {
          return _cultureUI;
        }
        set
        {
          _cultureUI = value;
        }
      }

      public ExecuteBackgroundData(Delegate method, object[] pars = null, bool waitForCompleted = true)
      {
        _method = method;
        _pars = pars;
        _waitForCompleted = waitForCompleted;
      }
    }


    public static int ConnectionTimeout
    {
      get
      {
        return _connectionTimeout;
      }
    }



    /// <summary>
    /// Opens the instance connection if it is closed. When none exists and C_Data.DatabaseType is
    /// MsSqlServer, it first creates a SqlConnection from ConnectionString. It does nothing while
    /// DatabaseIsConnected is false.
    /// </summary>
    public void Open()
    {
      if (DatabaseIsConnected)
      {
        if (_dbConnection == null)
        {
          // This checks C_Data.DatabaseType, not this class's DatabaseType. For any other type
          // _dbConnection stays null and the State read below throws NullReferenceException.
          if (C_Data.DatabaseType == DatabaseTypeEnum.MsSqlServer)
          {
            _dbConnection = new SqlConnection(ConnectionString);
          }
        }

        try
        {
          // Only a Closed connection is opened; any other state is left alone.
          if (_dbConnection.State == ConnectionState.Closed)
          {
            _dbConnection.Open();
          }
        }
        catch
        {
          throw;
        }
      }
    }

    /// <summary>
    /// Closes an open connection and always drops the reference, so the next Open or
    /// ConnectionString assignment builds a fresh SqlConnection from the current string.
    /// </summary>
    public void Close()
    {
      if (_dbConnection != null)
      {
        if (_dbConnection.State == ConnectionState.Open)
        {
          _dbConnection.Close();
        }
      }
      _dbConnection = null;
    }

    /// <summary>
    /// Returns a new, unopened connection of the same provider built from the source's connection
    /// string, with the connect timeout replaced when newTimeOut is zero or more. If the builder
    /// rejects the string, the original string is used unchanged. A null source or any other
    /// provider returns null.
    /// </summary>
    public static DbConnection CloneDbConnection(DbConnection dbConnection, int newTimeOut = -1)
    {
      DbConnection nC = null;
      if (dbConnection != null)
      {
        string conStr = dbConnection.ConnectionString;
        if (dbConnection is SqlConnection)
        {
          try
          {
            if (newTimeOut >= 0)
            {
              SqlConnectionStringBuilder B = new SqlConnectionStringBuilder(conStr);
              B.ConnectTimeout = newTimeOut;
              conStr = B.ConnectionString;
            }
          }
          catch
          {

          }
          nC = new SqlConnection(conStr);
        }
        if (dbConnection is FbConnection)
        {
          try
          {
            if (newTimeOut >= 0)
            {
              FbConnectionStringBuilder B = new FbConnectionStringBuilder(conStr);
              B.ConnectionTimeout = newTimeOut;
              conStr = B.ConnectionString;
            }
          }
          catch
          {

          }
          nC = new FbConnection(conStr);
        }
      }
      return nC;
    }
    /// <summary>
    /// Runs Close then Open, which discards the old connection object and creates a new one from
    /// ConnectionString.
    /// </summary>
    public void ReOpen()
    {
      Close();
      Open();
    }
    /// <summary>
    /// Static and set by the ConnectionString setter; it is MsSqlServer until a string is assigned.
    /// </summary>
    private static DatabaseTypeEnum _databaseType = DatabaseTypeEnum.MsSqlServer;
    public static DatabaseTypeEnum DatabaseType
    {
      get
      {
        return _databaseType;
      }
    }

    private string _databaseName = null;
    public string DatabaseName
    {
      get
      {
        return _databaseName;
      }
    }
    private string _databasePath = null;
    public string DatabasePath
    {
      get
      {
        return _databasePath;
      }
    }
    public C_ServerDifference ServerDifference
    {
      get
      {
        return _serverDifference;
      }
    }


    #region Get data - Fill

    /// <summary>
    /// Goes through the DbConnection property, so the connection is probed first; BeginTransaction
    /// needs it already open.
    /// </summary>
    public DbTransaction BeginTransaction()
    {
      if (DbConnection != null)
      {
        return DbConnection.BeginTransaction();
      }

      return null;
    }
    /// <summary>
    /// Uses the instance connection; the overload below defines the paging rules.
    /// </summary>
    public DataTable Fill(DataTable tabResult, string sql, DbTransaction dbTransaction = null, int startRecord = 0, int maxRecords = int.MaxValue)
    {
      return  Fill(DbConnection, tabResult, sql, dbTransaction, startRecord, maxRecords);
    }
    /// <summary>
    /// Fills tabResult, or a new table when it is null, from sql. Existing rows are cleared first
    /// but the columns are kept. startRecord is a zero-based number of rows to skip and maxRecords
    /// a row count, both applied by the adapter as it reads; the defaults read everything.
    /// </summary>
    public DataTable Fill(DbConnection dbConnection, DataTable tabResult, string sql, DbTransaction dbTransaction = null, int startRecord = 0, int maxRecords = int.MaxValue)
    {

      if (tabResult == null)
      {
        tabResult = new DataTable();
      }
      else
      {
        tabResult.Clear();
      }
      DbDataAdapter dbDataAdapter = PrepareFill(dbConnection, sql, null, dbTransaction);
      try
      {
        // Command timeout in seconds, the same 300 used for connecting.
        dbDataAdapter.SelectCommand.CommandTimeout = ConnectionTimeout;

        // The non-short-circuit | evaluates both tests, and either a skip or a row limit selects
        // the paged Fill. Example: startRecord 20 with maxRecords 10 returns rows 21 to 30 of the
        // result.
        if (startRecord > 0 | maxRecords != int.MaxValue)
        {
          dbDataAdapter.Fill(startRecord, maxRecords, tabResult);
        }
        else
        {
          dbDataAdapter.Fill(tabResult);
        }
      }
      catch
      {
        throw;
      }
      finally
      {
        try
        {
          // Disposal errors are swallowed so they never replace the Fill result or an exception
          // from the try.
          dbDataAdapter.Dispose();
          dbDataAdapter = null;
        }
        catch
        {
        }
      }
      return tabResult;
    }

    /// <summary>
    /// Instance-connection form of the DataSet Fill below.
    /// </summary>
    public DataSet Fill(DataSet dsResult, string sql, string tableMapping, DbTransaction dbTransaction = null)
    {
      return Fill(DbConnection, dsResult, sql, tableMapping, dbTransaction);
    }
    /// <summary>
    /// Fills dsResult, or a new DataSet, without clearing it, so repeated calls append rows.
    /// tableMapping renames the adapter's default table names as parsed by PrepareFill.
    /// </summary>
    public DataSet Fill(DbConnection dbConnection, DataSet dsResult, string sql, string tableMapping, DbTransaction dbTransaction = null)
    {

      if (dsResult == null)
      {
        dsResult = new DataSet();
      }
      DbDataAdapter dbDataAdapter = null;
      try
      {
        dbDataAdapter = PrepareFill(dbConnection, sql, tableMapping, dbTransaction);
        dbDataAdapter.Fill(dsResult);
      }
      catch
      {
        throw;
      }
      finally
      {
        try
        {
          dbDataAdapter.Dispose();
          dbDataAdapter = null;
        }
        catch
        {
        }
      }
      return dsResult;
    }
    /// <summary>
    /// Unlike Fill, the paging runs on the server. SqlFromTo rewrites the SQL, and startRecord and
    /// maxRecords become inclusive one-based ROW_NUMBER bounds instead of a skip and a count.
    /// Example: 11 and 20 return rows 11 to 20.
    /// </summary>
    public DataTable FillFromTo(DbConnection dbConnection, DataTable tabResult, string sql, DbTransaction dbTransaction = null, int startRecord = 0, int maxRecords = int.MaxValue)
    {

      if (tabResult == null)
      {
        tabResult = new DataTable();
      }
      else
      {
        tabResult.Clear();
      }

      sql = _serverDifference.SqlFromTo(sql, startRecord, maxRecords);
      DbDataAdapter dbDataAdapter = PrepareFill(dbConnection, sql, null, dbTransaction);
      try
      {
        dbDataAdapter.Fill(tabResult);
      }
      finally
      {
        try
        {
          dbDataAdapter.Dispose();
          dbDataAdapter = null;
        }
        catch
        {
        }
      }
      return tabResult;
    }


    /// <summary>
    /// Creates an adapter for sql through CreateDataAdapter, adds the table mappings, and attaches
    /// the transaction to every command the adapter has.
    /// </summary>
    public DbDataAdapter PrepareFill(DbConnection dbConnection, string sql, string tableMapping, DbTransaction dbTransaction)
    {
      DbDataAdapter dbDataAdapter = CreateDataAdapter(sql, dbConnection);

      if (tableMapping != null)
      {
        // tableMapping is a list of source=target pairs separated by ',' or ';'. Example:
        // 'Table=Orders; Table1 = Lines' maps Table to Orders and Table1 to Lines. Entries that do
        // not split into exactly two parts on '=' are ignored.
        string[] mapTables = tableMapping.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

        foreach (string mapTable in mapTables)
        {
          string[] mapping = mapTable.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
          if (mapping.Length == 2)
          {
            dbDataAdapter.TableMappings.Add(mapping[0].Trim(), mapping[1].Trim());
          }
        }
      }

      SetTransactionToDataAdapter(dbDataAdapter, dbTransaction);
     
      return dbDataAdapter;
    }
    #endregion

    #region Update dataset or datatable
    public int Update(DataTable tabUpdate)
    {
      return Update(tabUpdate, (DbTransaction)null);
    }
    /// <summary>
    /// Falls back to the name 'Table' only for a null table; the next overload builds its SELECT
    /// from that name.
    /// </summary>
    public int Update(DataTable tabUpdate, DbTransaction dbTransaction)
    {
      string tableName = "Table";

      if (tabUpdate != null)
      {
        tableName = tabUpdate.TableName;
      }
      return Update(tabUpdate, tableName, dbTransaction);
    }
    /// <summary>
    /// Writes the table's pending changes back to the database. A 'Select * from &lt;tableName&gt;'
    /// lets SqlCommandBuilder derive insert, update and delete commands with parameters named after
    /// columns. Returns the number of rows that DataAdapter.Update reports as affected.
    /// </summary>
    public int Update(DataTable tabUpdate, string tableName, DbTransaction dbTransaction)
    {
      int vrac = 0;
      string sqlSelect = "Select * from " + tableName;
      DbDataAdapter dbDataAdapter = CreateDataAdapter(sqlSelect, DbConnection, true, dbTransaction);

      try
      {
          SetTransactionToDataAdapter(dbDataAdapter, dbTransaction);
          // Null parameter values become DBNull, so the provider sends SQL NULL instead of
          // treating the parameter as missing.
          FillNullParameters(dbDataAdapter.SelectCommand);
          FillNullParameters(dbDataAdapter.DeleteCommand);
          FillNullParameters(dbDataAdapter.InsertCommand);
          FillNullParameters(dbDataAdapter.UpdateCommand);

          vrac = dbDataAdapter.Update(tabUpdate);
      }
      catch
      {
        throw;
      }
      finally
      {
        try
        {
          dbDataAdapter.Dispose();
          dbDataAdapter = null;
        }
        catch
        {
        }
      }
      
      
      return vrac;
    }

    public int Update(DataSet dsUpdate)
    {
      return Update(dsUpdate, (DbTransaction)null);
    }
    /// <summary>
    /// Saves all tables of the DataSet in one transaction. When no usable transaction is passed,
    /// one is started here and committed after the last table. On any failure the transaction is
    /// rolled back, whether it was passed in or started here, and the exception is rethrown.
    /// Returns the summed affected-row count.
    /// </summary>
    public int Update(DataSet dsUpdate, DbTransaction dbTransaction)
    {
      int rVal = 0;
      // A transaction whose Connection is null has already been committed or rolled back, so it
      // counts as no transaction and this method takes over the commit.
      bool needCommit = (dbTransaction == null || dbTransaction.Connection == null);
      try
      {
        if (DbConnection.State == ConnectionState.Closed)
        {
          DbConnection.Open();
        }

        try
        {
          if (dbTransaction == null || dbTransaction.Connection == null)
          {
            dbTransaction = DbConnection.BeginTransaction();
          }
        }
        catch (SqlException)//getting error for database from cloned connection, so reopening any way
        {
          // Only when no transaction was passed is the connection closed, reopened and a new
          // transaction started.
          if (dbTransaction == null)
          {
            try
            {
              DbConnection.Close();
            }
            catch
            {
            }
            DbConnection.Open();
            dbTransaction = DbConnection.BeginTransaction();
          }
        }

        // Tables are saved in the order of dsUpdate.Tables, each one completely before the next
        // starts.
        foreach (DataTable tabUpd in dsUpdate.Tables)
        {
          rVal += Update(tabUpd, dbTransaction);
        }

        if (needCommit)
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
      return rVal;
    }

    public int Update(DbConnection dbConnection, DataTable tabUpdate, DbTransaction dbTransaction)
    {
      string tableName = "Table";

      if (tabUpdate != null)
      {
        tableName = tabUpdate.TableName;
      }
      return Update(dbConnection, tabUpdate, tableName, dbTransaction);

    }
    public int Update(DbConnection dbConnection, DataTable tabUpdate, string tableName, DbTransaction dbTransaction)
    {
      int vrac = 0;
      string sqlSelect = "Select * from " + tableName;
      DbDataAdapter dbDataAdapter = CreateDataAdapter(sqlSelect, dbConnection, true, dbTransaction);

      try
      {
        SetTransactionToDataAdapter(dbDataAdapter, dbTransaction);
        FillNullParameters(dbDataAdapter.SelectCommand);
        FillNullParameters(dbDataAdapter.DeleteCommand);
        FillNullParameters(dbDataAdapter.InsertCommand);
        FillNullParameters(dbDataAdapter.UpdateCommand);
        vrac = dbDataAdapter.Update(tabUpdate);
      }
      catch
      {
        throw;
      }
      finally
      {
        try
        {
          dbDataAdapter.Dispose();
          dbDataAdapter = null;
        }
        catch
        {
        }
      }

      return vrac;
    }

    /// <summary>
    /// Same as the DataSet Update above but on an explicit connection, which is opened if it is
    /// closed.
    /// </summary>
    public int Update(DbConnection dbConnection, DataSet dsUpdate, DbTransaction dbTransaction)
    {
      int rVal = 0;
      bool needCommit = false; ;
      try
      {
        // Commits only when no transaction object was passed at all.
        needCommit = (dbTransaction == null);
        if (dbConnection.State == ConnectionState.Closed)
        {
          dbConnection.Open();
        }

        if (dbTransaction == null || dbTransaction.Connection == null)
        {
          dbTransaction = dbConnection.BeginTransaction();
        }

        foreach (DataTable tabUpd in dsUpdate.Tables)
        {
          rVal += Update(dbConnection, tabUpd, dbTransaction);
        }

        if (needCommit)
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
      return rVal;
    }

    public int UpdateFields(DbConnection dbConnection, string tableName, string primaryFieldName, object primaryFieldValue, Dictionary<string, object> fields, DbTransaction dbTransaction = null)
    {
      int vrac = 0;
      DbCommand command = null;
      
      try
      {
        command = CreateDbCommand("", dbConnection, dbTransaction);
        command.Parameters.Add(CreateDbParameter(dbConnection, "@" + primaryFieldName, primaryFieldValue));
        
        string setText = "";
        foreach (KeyValuePair<string, object> pair in fields)
        {
          if (setText.Length > 0)
          {
            setText += ", ";
          }
          setText += pair.Key + "=" + "@" + pair.Key;
          command.Parameters.Add(CreateDbParameter(dbConnection, "@" + pair.Key, pair.Value));
        }

        {
          string updateCommand = string.Format("Update {0} Set {1} Where {2} = @{2}", tableName, setText, primaryFieldName);
          command.CommandText = updateCommand;
          vrac = command.ExecuteNonQuery();
        }
      }
      catch
      {
        throw;
      }
      finally
      {
        try
        {
          command.Dispose();
        }
        catch
        {

        }
      }
      return vrac;
    }

    public static int ExecuteNonQueryMsSqlScript(DbConnection dbConnection, string sqlScript)
    {
      int vrac = 0;
      if (dbConnection.State == ConnectionState.Closed)
      {
        dbConnection.Open();
      }

      vrac = ExecuteNonQueryMsSqlScript(dbConnection, sqlScript, null);

      return vrac;
    }
    /// <summary>
    /// Runs a whole script on a separate server-level connection. The connection string is copied
    /// with one data file name swapped and the attached-file and database keys removed, so the
    /// connection lands on the login's default database. Uppercase GO lines are stripped, which
    /// runs the script as a single batch with a 640-second timeout. The connection is closed
    /// afterwards even on failure.
    /// </summary>
    public static int ExecuteNonQueryMsSqlScript(DbConnection dbConnection, string sqlScript, DbTransaction dbTransaction)
    {
      int vrac = 0;

      DbConnectionStringBuilder csBuilder = new DbConnectionStringBuilder();
      csBuilder.ConnectionString = dbConnection.ConnectionString.Replace("DbEma.MDF", "DbEmaNew.MDF");
      // Assigning null through the builder's indexer removes the key.
      csBuilder["attachdbfilename"] = null;
      csBuilder["database"] = null;
      
      DbConnection newDbConnection = new SqlConnection(csBuilder.ConnectionString);

      try
      {
        if (newDbConnection.State == ConnectionState.Closed)
        {
          newDbConnection.Open();
        }

        DbCommand insertCommand = CreateDbCommand(sqlScript.Replace("\r\nGO", "\r\n"), newDbConnection);
        insertCommand.CommandTimeout = 640;
        vrac = insertCommand.ExecuteNonQuery();
      }
      finally
      {
        newDbConnection.Close();
      }
     

      return vrac;
    }
    /// <summary>
    /// Runs sql on the given connection, which must already be open, optionally inside
    /// dbTransaction, and returns the affected-row count.
    /// </summary>
    public static int ExecuteNonQuery(DbConnection dbConnection, string sql, DbTransaction dbTransaction = null)
    {
      int vrac = 0;

      DbCommand insertCommand = CreateDbCommand(sql, dbConnection, dbTransaction);
      
      vrac = insertCommand.ExecuteNonQuery();

      return vrac;
    }

    /// <summary>
    /// Uses the instance connection through the probing DbConnection property.
    /// </summary>
    public int ExecuteNonQuery(string sql)
    {
      return ExecuteNonQuery(DbConnection, sql, null);
    }
    /// <summary>
    /// Returns null on any error, because the static ExecuteScalar swallows exceptions.
    /// </summary>
    public object ExecuteScalar(string sql)
    {
      return ExecuteScalar(DbConnection, sql);
    }

    #endregion

    #region DataAdapter and DataCommand static constructors
    /// <summary>
    /// Attaches the transaction to every command the adapter has; a null transaction leaves the
    /// commands unchanged.
    /// </summary>
    public static void SetTransactionToDataAdapter(DbDataAdapter dbDataAdapter, DbTransaction dbTransaction)
    {
      if (dbTransaction != null)
      {
        if (dbDataAdapter.SelectCommand != null)
        {
          dbDataAdapter.SelectCommand.Transaction = dbTransaction;
        }
        if (dbDataAdapter.InsertCommand != null)
        {
          dbDataAdapter.InsertCommand.Transaction = dbTransaction;
        }
        if (dbDataAdapter.UpdateCommand != null)
        {
          dbDataAdapter.UpdateCommand.Transaction = dbTransaction;
        }
        if (dbDataAdapter.DeleteCommand != null)
        {
          dbDataAdapter.DeleteCommand.Transaction = dbTransaction;
        }
      }
    }

    /// <summary>
    /// Builds a SqlDataAdapter for sql, plus insert, delete and update commands from
    /// SqlCommandBuilder. A closed connection is cloned with a 30-second timeout, opened, and used
    /// for the adapter, and the clone is closed before returning. The adapter's commands still
    /// refer to that clone, which DataAdapter Fill and Update open and close themselves.
    /// Connections that are not SQL Server connections yield null.
    /// </summary>
    public static DbDataAdapter CreateDataAdapter(string sql, DbConnection dbConnection, bool useColumnsForParameterNames = false, DbTransaction dbTransaction = null)
    {
      DbDataAdapter dbDataAdapter = null;
      DbCommandBuilder dbCommandBuilder = null;
      DbConnection callerConnection = dbConnection;

      if (dbConnection.State == ConnectionState.Closed)
      {
        try
        {
          dbConnection = CloneDbConnection(dbConnection, 30);
          dbConnection.Open();
        }
        catch
        {
        }
      }

      SqlConnection sqlConnection = dbConnection as SqlConnection;

      if (sqlConnection != null)
      {
        dbDataAdapter = new SqlDataAdapter(sql, sqlConnection);
        dbCommandBuilder = new SqlCommandBuilder(dbDataAdapter as SqlDataAdapter);
      }

      if (dbDataAdapter != null)
      {
        try
        {

        if (dbTransaction != null)
        {
          dbDataAdapter.SelectCommand.Transaction = dbTransaction;
        }
        // OverwriteChanges makes the generated UPDATE and DELETE match rows on the primary key
        // only, so a save overwrites values another user wrote in between.
        dbCommandBuilder.ConflictOption = ConflictOption.OverwriteChanges;
        // Generation errors are swallowed below. Because the insert command is built first, a
        // table without a primary key keeps its InsertCommand while the delete and update commands
        // stay null.
        dbDataAdapter.InsertCommand = dbCommandBuilder.GetInsertCommand(useColumnsForParameterNames);
        dbDataAdapter.DeleteCommand = dbCommandBuilder.GetDeleteCommand(useColumnsForParameterNames);
        dbDataAdapter.UpdateCommand = dbCommandBuilder.GetUpdateCommand(useColumnsForParameterNames);
        }
        catch
        {
        }
      }

      // Closes only a clone made above; the caller's own connection keeps the state it had.
      if (dbConnection != null && dbConnection != callerConnection)
      {
        dbConnection.Close();
      }

      return dbDataAdapter;
    }

    public static DbCommand CreateDbCommand(string sql, DbConnection connection)
    {
      return CreateDbCommand(sql, connection, null);
    }

    /// <summary>
    /// Creates a SqlCommand on a SQL Server connection, bound to dbTransaction when one is given;
    /// any other connection type returns null.
    /// </summary>
    public static DbCommand CreateDbCommand(string sql, DbConnection connection, DbTransaction dbTransaction)
    {
      DbCommand cmdResult = null;
      SqlConnection sqlConnection = connection as SqlConnection;
      if (sqlConnection != null)
      {
        if (dbTransaction != null)
        {
          cmdResult = new SqlCommand(sql, sqlConnection, dbTransaction as SqlTransaction);
        }
        else
        {
          cmdResult = new SqlCommand(sql, sqlConnection);
        }

        
      }

      return cmdResult;
    }

    /// <summary>
    /// Returns a SqlParameter for SQL Server connections and null otherwise.
    /// </summary>
    public static DbParameter CreateDbParameter(DbConnection connection, string name, object value)
    {
      DbParameter cmdResult = null;
      SqlConnection sqlConnection = connection as SqlConnection;
      if (sqlConnection != null)
      {
        cmdResult = new SqlParameter(name, value);
      }

      return cmdResult;
    }
    
    /// <summary>
    /// Loads the child rows of the master rows already in the DataSet, using an IN list of
    /// masterFieldName values. Example: master values 7 and a'b give IN ( '7' , 'a''b' ). With no
    /// master rows the list holds a fresh random GUID that matches nothing, so the child table gets
    /// its schema but no rows. The adapter's SelectCommand text is overwritten, and rows go into
    /// childTableName from startRecord, up to maxRecords.
    /// </summary>
    public static void FillDetailTable(DbDataAdapter dbDataAdapter, DataSet dataSet, string masterTableName, string masterFieldName, string childTableName, string childFieldName, int startRecord = 0, int maxRecords = int.MaxValue)
    {
      if (dataSet != null && dataSet.Tables.Contains(masterTableName))
      {
        string ids = string.Empty;
        bool isFirst = true;
        foreach (DataRow masterRow in dataSet.Tables[masterTableName].Rows)
        {
          if (!isFirst)
          {
            ids += ", ";
          }
          ids += " '" + EscapeSqlText(Convert.ToString(masterRow[masterFieldName])) + "' ";
          isFirst = false;
        }

        string sqlSelectDetail = null;
        if (!string.IsNullOrEmpty(ids))
        {
          ids = "(" + ids + ")";
          sqlSelectDetail = "Select * From " + childTableName + " WHERE " + childFieldName + " IN " + ids + " ";
        }
        else
        {
          sqlSelectDetail = "Select * From " + childTableName + " WHERE " + childFieldName + " IN ('" + Guid.NewGuid().ToString("N") + "')";
        }
        dbDataAdapter.SelectCommand.CommandText = sqlSelectDetail;
        dbDataAdapter.Fill(dataSet, startRecord, maxRecords, childTableName);
      }
    }
    
    #endregion


    #region Sql Format Helper
    public static int FindUpdateParameter(string sqlUpdate, string paramName, out int paramEqual, out int paramEnd)
    {
      int paramIndex = sqlUpdate.IndexOf("[" + paramName + "]", StringComparison.CurrentCultureIgnoreCase);
      
      paramEnd = sqlUpdate.Length;
      paramEqual = -1;
      if (paramIndex >= 0)
      {
        paramEqual = paramIndex + paramName.Length;
        paramEqual = sqlUpdate.IndexOf('=', paramEqual);
        paramEnd = sqlUpdate.IndexOf(',', paramEqual);

        if (paramEnd < 0)
        {
          paramEnd = sqlUpdate.Length;
        }
      }

      return paramIndex;
    }
    public static string RemoveUpdateParameter(string sqlUpdate, string paramName)
    {
      int paramEqual = -1;
      int paramEnd = -1;

      int paramIndex = FindUpdateParameter(sqlUpdate, paramName, out paramEqual, out paramEnd);
      if (paramIndex >= 0 && paramEnd >= 0)
      {
        sqlUpdate = sqlUpdate.Substring(0, paramIndex) + sqlUpdate.Substring(Math.Min(paramEnd + 1, sqlUpdate.Length));
      }

      return sqlUpdate;
    }
    public static string SetUpdateParameterValue(string sqlUpdate, string paramName, string paramValue)
    {
      int paramEqual = -1;
      int paramEnd = -1;

      FindUpdateParameter(sqlUpdate, paramName, out paramEqual, out paramEnd);
      if (paramEqual >= 0 && paramEnd >= 0)
      {
        string prvoJe = sqlUpdate.Remove(paramEqual + 1, paramEnd - paramEqual - 1);
        string insert = prvoJe.Insert(paramEqual + 1, paramValue);

        sqlUpdate = insert;
      }

      return sqlUpdate;
    }

    public static long GetRecCount(string tableName, DbConnection dbConnetion)
    {
      return GetRecCount(dbConnetion, "Select Count(1) From " + tableName);
    }
    /// <summary>
    /// Runs a scalar query and returns the result as a long. A boxed value unboxes only to its
    /// exact type, so long is tried first and int second; COUNT in SQL Server yields int. Any other
    /// type, a null result or a query error gives 0.
    /// </summary>
    public static long GetRecCount(DbConnection dbConnetion, string sqlScalar)
    {
      long vrac = 0;
      object retvrac = ExecuteScalar(dbConnetion, sqlScalar);
      if (retvrac != null)
      {
        try
        {
          vrac = (long)retvrac;
        }
        catch
        {
          try
          {
            vrac = (int)retvrac;
          }
          catch
          {
          }
        }
      }
      return vrac;
    }
    /// <summary>
    /// Opens the connection if it is closed, then returns the first column of the first row. Every
    /// exception is swallowed and returns null, so null stands for both 'no row' and 'failed'; a
    /// database NULL comes back as DBNull.Value.
    /// </summary>
    public static object ExecuteScalar(DbConnection dbConnetion, string sqlScalar)
    {
      object vrac = null;
      try
      {
        if (dbConnetion.State == ConnectionState.Closed)
        {
          dbConnetion.Open();
        }
        DbCommand dbCommand = CreateDbCommand(sqlScalar, dbConnetion);
        vrac = dbCommand.ExecuteScalar();
      }
      catch
      {
      }
      return vrac;
    }

    /// <summary>
    /// Doubles single quotes so the value can sit inside a '...' SQL literal.
    /// </summary>
    private static string EscapeSqlText(string value)
    {
      if (value == null)
      {
        return null;
      }
      return value.Replace("'", "''");
    }

    /// <summary>
    /// Doubles ']' so the name can sit inside [...] brackets.
    /// </summary>
    private static string EscapeSqlName(string name)
    {
      if (name == null)
      {
        return null;
      }
      return name.Replace("]", "]]");
    }
    #endregion


    #region Database settings
    /// <summary>
    /// Backs up to a timestamped file in pathDestination, then prunes. The {0} in fileNameFormat
    /// becomes local time as yyyyMMdd_HHmmss. oneBackupFilePerDay deletes other files that match
    /// today's date. backupLimit sorts all matching files by name, oldest first for this timestamp,
    /// and deletes the oldest until at most backupLimit remain; limit 3 with five files deletes
    /// two. Deletion errors are ignored, and the return value is always 0.
    /// </summary>
    public static int BackupDatabaseAuto(DbConnection dbConnection, string pathDestination, string fileNameFormat = "Database_{0}_Backup.BAK", bool oneBackupFilePerDay = true, int backupLimit = int.MaxValue)
    {
      int i = 0;
      try
      { string fileName = string.Format(fileNameFormat, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
        
        try
        {
          if (!Directory.Exists(pathDestination))
          {
            Directory.CreateDirectory(pathDestination);
          }
        }
        catch
        {
        }
        BackupDatabase(dbConnection, pathDestination + "\\" + fileName);

        if (oneBackupFilePerDay)
        {
          // The '?' wildcards stand in for the time part, so the pattern matches every backup
          // taken today under this format.
          string fileNameCheck = string.Format(fileNameFormat, DateTime.Now.ToString("yyyyMMdd_??????"));

          string[] files = Directory.GetFiles(pathDestination, fileNameCheck);
          foreach (string file in files)
          {
            string fName = Path.GetFileName(file);
            if (fName != fileName)
            {
              try
              {
                File.Delete(file);
              }
              catch
              {
              }
            }
          }
        }

        // The default int.MaxValue turns pruning by count off.
        if (backupLimit < int.MaxValue)
        {
          string fileNameCheck = string.Format(fileNameFormat, DateTime.Now.ToString("????????_??????"));

          string[] files = Directory.GetFiles(pathDestination, fileNameCheck);
          SortedList<string, string> allfiles = new SortedList<string, string>();
          foreach (string file in files)
          {
            allfiles.Add(Path.GetFileName(file), file);
          }
          while (allfiles.Count > backupLimit)
          {
            try
            {
              File.Delete(allfiles[allfiles.Keys[0]]);

            }
            catch 
            {
              
            }
            allfiles.RemoveAt(0);
          }
        }
      }
      catch
      {
        throw;
      }
      return i;
    }
    /// <summary>
    /// Backs up the connection's current database to a file path that the server resolves. The
    /// connection is closed and all SQL Server pools are cleared before it is reopened, and the
    /// command gets 1200 seconds.
    /// </summary>
    public static int BackupDatabase(DbConnection dbConnection, string pathDestination)
    {
      int i = 0;
      try
      {
          SqlConnection sqlConnection = dbConnection as SqlConnection;
          string sql = "BACKUP DATABASE [" + EscapeSqlName(dbConnection.Database) + "] TO DISK = '" + EscapeSqlText(pathDestination) + "'";
          sqlConnection.Close();
          DbCommand cmd = new SqlCommand(sql, sqlConnection);
          SqlConnection.ClearAllPools();

          if (sqlConnection.State == ConnectionState.Closed)
          {
            sqlConnection.Open();
          }
          cmd.CommandTimeout = 1200;
          i = cmd.ExecuteNonQuery();
      }
      catch
      {
        throw;
      }
      return i;
    }
    /// <summary>
    /// Restores pathBackup over databaseNameToCreate. On a fresh connection with a 3000-second
    /// connect timeout, it reads the backup's first logical file name, and the physical paths of
    /// the current database's first two sysfiles rows replace the target paths. Over a server-level
    /// connection it then forces single-user, restores WITH REPLACE, moves the data and
    /// '&lt;logical&gt;_Log' files, and sets multi-user again. Finally the caller's connection is
    /// pointed at the restored database and RepairConnection waits for it. Returns 0, or the
    /// retry's result.
    /// </summary>
    public static int RestoreDatabase(DbConnection dbConnection, string pathBackup, string pathDestination, string databaseNameToCreate = null)
    {
      int result = -1;
      // Default log path: the destination folder plus '<destination file name>_Log.ldf'. It is
      // replaced later when sysfiles can be read.
      string dataLogFileName = Path.GetFileNameWithoutExtension(pathDestination);
      string pathLogDestination = Path.GetDirectoryName(pathDestination) + "\\" + dataLogFileName + "_Log.ldf";
      string _conStr = dbConnection.ConnectionString;
      string sql = null;
      try
      {        
        SqlConnectionStringBuilder stBuilder = new SqlConnectionStringBuilder(dbConnection.ConnectionString);
        string dbName = stBuilder.InitialCatalog;
        string dataFileName = Path.GetFileNameWithoutExtension(dbName);
        
        stBuilder.ConnectTimeout = 3000;
        _conStr = stBuilder.ConnectionString;

        DbCommand cmd = null;
        SqlConnection oldSqlConnection = null;
        DbDataReader r = null;
        try
        {
            sql = " RESTORE FILELISTONLY FROM Disk='" + EscapeSqlText(pathBackup) + "'; ";
            oldSqlConnection = dbConnection as SqlConnection;
            // The caller's connection is closed here, and from now on a separate connection with
            // the long timeout is used.
            oldSqlConnection.Close();
            oldSqlConnection = new SqlConnection(_conStr);
            cmd = new SqlCommand(sql, oldSqlConnection);
            SqlConnection.ClearAllPools();
            if (oldSqlConnection.State == ConnectionState.Closed)
            {
              oldSqlConnection.Open();
            }

            try
            {
              // The first column of FILELISTONLY's first row is the logical data file name. If the
              // query fails, the name stays the one derived from Initial Catalog.
              dataFileName = cmd.ExecuteScalar() as string;
            }
            catch
            {
            }
            sql = "Use [" + EscapeSqlName(dbName) + "]; SELECT Name, Filename FROM sysfiles";
            try
            {
              cmd.CommandText = sql;
              r = cmd.ExecuteReader();
              // The first sysfiles row supplies the data path and the second the log path; a read
              // failure keeps the earlier paths.
              r.Read();
              pathDestination = r["Filename"].ToString();
              r.Read();
              pathLogDestination = r["Filename"].ToString();
            }
            catch
            {
            }
            finally
            {
              r.Close();
            }


            try
            {
              cmd.Connection.Close();
              // Clearing the catalog and the attached file makes the next connection server-level,
              // so it does not hold the database being restored.
              stBuilder.InitialCatalog = "";
              stBuilder.AttachDBFilename = "";

              oldSqlConnection = new SqlConnection(stBuilder.ConnectionString);
              oldSqlConnection.Open();
            }
            catch
            {
            }

        }
        catch
        {

        }
        Application.DoEvents();
        try
        {
          bool trySecondProperty;
          try
          {
            if (pathDestination != null)
            {
              // SINGLE_USER WITH ROLLBACK IMMEDIATE disconnects other sessions so RESTORE can get
              // exclusive access. The log's logical name is taken to be the data file's logical
              // name plus '_Log'.
              sql = "use master;\r\nALTER DATABASE [" + EscapeSqlName(databaseNameToCreate) + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;";
              sql += " RESTORE DATABASE [" + EscapeSqlName(databaseNameToCreate) + "] FROM Disk='" + EscapeSqlText(pathBackup) + "' ";
              sql += " WITH REPLACE, ";
              sql += " MOVE '" + EscapeSqlText(dataFileName) + "' TO '" + EscapeSqlText(pathDestination) + "', ";
              sql += " MOVE '" + EscapeSqlText(dataFileName) + "_Log' TO '" + EscapeSqlText(pathLogDestination) + "' ;";
              sql += " ALTER DATABASE [" + EscapeSqlName(databaseNameToCreate) + "] SET MULTI_USER;";
            }
            else
            {
              sql = "use master;\r\nALTER DATABASE [" + EscapeSqlName(databaseNameToCreate) + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;";
              sql += " RESTORE DATABASE [" + EscapeSqlName(databaseNameToCreate) + "] FROM Disk='" + EscapeSqlText(pathBackup) + "' ";
              sql += " WITH REPLACE, ";
              sql += " MOVE '" + EscapeSqlText(dataFileName) + "' TO '" + EscapeSqlText(pathDestination) + "', ";
              sql += " MOVE '" + EscapeSqlText(dataFileName) + "_Log' TO '" + EscapeSqlText(pathLogDestination) + "' ;";
              sql += " ALTER DATABASE [" + EscapeSqlName(databaseNameToCreate) + "] SET MULTI_USER;";
            }

            cmd = new SqlCommand(sql, oldSqlConnection);
            cmd.ExecuteNonQuery();

            result = 0;
          }
          catch
          {
            // On failure the same command runs once more; only if that also fails is the first
            // exception rethrown.
            trySecondProperty = true;
            try
            {
              Application.DoEvents();
              result = cmd.ExecuteNonQuery();
              trySecondProperty = false;
            }
            catch
            {
              
            }
            
            if (trySecondProperty)
            {
              throw;
            }
          }
        }
        finally
        {
          try
          {
            oldSqlConnection.Close();
            Application.DoEvents();
            // Runs whether or not the restore succeeded, and points the caller's connection at
            // databaseNameToCreate with the normal timeout.
            stBuilder.InitialCatalog = databaseNameToCreate;
            stBuilder.ConnectTimeout = ConnectionTimeout;
            
            dbConnection.ConnectionString = stBuilder.ConnectionString;
            
            RepairConnection(dbConnection);
          }
          catch
          {
          }
        }      
      }
      catch
      {
        throw;
      }
      return result;
    }

    /// <summary>
    /// Repeatedly closes, reopens and probes the connection with a zero-row query on
    /// Table_VersionDB until the probe succeeds or 30 seconds have passed since the call began.
    /// Giving up is silent, and Application.DoEvents keeps the UI alive between attempts.
    /// </summary>
    private static void RepairConnection(DbConnection dbConnection)
    {
      DateTime now = DateTime.Now;
      bool repeat = true;
      // True while the start time is later than now minus 30 seconds, which covers the first 30
      // seconds.
      while (repeat & now > DateTime.Now.AddSeconds(-30))
      {
        try
        {
          try
          {
            try
            {
              if (dbConnection.State == ConnectionState.Open)
              {
                dbConnection.Close();
              }
            }
            catch
            {
            }

            dbConnection.Open();
          }
          catch
          {
          }
          
          Application.DoEvents();

          //check table exists
          DbCommand cmd = CreateDbCommand("Select * from Table_VersionDB where 1=0", dbConnection);
          cmd.ExecuteScalar();
          repeat = false;
        }
        catch
        {
          repeat = true;
        }
      }
    }

    /// <summary>
    /// Drops the named database through a separate server-level connection, first forcing
    /// single-user with immediate rollback to disconnect other sessions. Returns true only if the
    /// batch ran without error; every failure is swallowed and gives false.
    /// </summary>
    public static bool DropDatabase(DbConnection dbConnection, string database)
    {
      bool result = false;
      try
      {
        SqlConnection sqlConnection = dbConnection as SqlConnection;
        if (sqlConnection != null)
        {
          SqlConnection s = ExtractConnectionToServer(sqlConnection);
          try
          {
            if (s.State == ConnectionState.Closed)
            {
              s.Open();
            }
            DbCommand cmd = CreateDbCommand("", s);
            // The final IF restores multi-user mode if the database still exists after the batch.
            // {0} is bracket-escaped, and {1} is quote-escaped for the N'...' literal.
            string sql = @"
use master;
ALTER DATABASE [{0}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;
DROP DATABASE [{0}] ;
IF DB_ID(N'{1}') IS NOT NULL ALTER DATABASE [{0}] SET MULTI_USER";
            cmd.CommandText = string.Format(sql, EscapeSqlName(database), EscapeSqlText(database));
            cmd.ExecuteNonQuery();
            result = true;
          }
          catch
          {
          }
          finally
          {
            try
            {
              s.Close();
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
      return result;
    }
    /// <summary>
    /// Copies the connection's database to a new database named by pathDestination, with its data
    /// file at that path and the log beside it as '&lt;name&gt;_Log.ldf'. It empties its temp
    /// folder, deletes existing target files, and drops databases named '&lt;name&gt;.MDF' or the
    /// full path, ignoring errors. It then backs up to a temp .BAK and restores from it in one
    /// batch. The temp backup is deleted afterwards, and the return value is the last
    /// ExecuteNonQuery count.
    /// </summary>
    public static int CopyDatabase(DbConnection dbConnection,  string pathDestination)
    {
      int i = 0;
      string dataFileName = Path.GetFileNameWithoutExtension(pathDestination);
      // The temp folder is <temp>\<CompanyName>\<ProductName>, and the backup file name is random.
      string tempPath = Path.GetTempPath() + Application.CompanyName + "\\" + Application.ProductName + "\\" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ".BAK";
      string tempDirectory = Path.GetDirectoryName(tempPath);

      try
      {
        if (!Directory.Exists(tempDirectory))
        {
          Directory.CreateDirectory(tempDirectory);
        }
      }
      catch
      {
      }

      try
      {
        // Every file in that folder is deleted, not only earlier backups from this method.
        string[] files = Directory.GetFiles(tempDirectory);

        foreach (string file in files)
        {
          try
          {
            File.Delete(file);
          }
          catch
          {
          }
        }
      }
      catch
      {

      }

        string paritalPath = Path.GetDirectoryName(pathDestination);
        string pathLogDestination = paritalPath + "\\" + dataFileName + "_Log.ldf";
        if (!Directory.Exists(paritalPath))
        {
          Directory.CreateDirectory(paritalPath);
        }
        else
        {
          try
          {
            File.Delete(pathDestination);
          }
          catch
          {
          }
          try
          {
            File.Delete(pathLogDestination);
          }
          catch
          {
          }
        }
        
      string sql = null;
      try
      {
          DbCommand cmd;

          try
          {
            if (dbConnection.State == ConnectionState.Closed)
            {
              dbConnection.Open();
            }

            // The logical file names are taken as the database name without its extension and that
            // name plus '_Log'. Example: database 'X.MDF' gives 'X' and 'X_Log'.
            string originalDatabaseName = Path.GetFileNameWithoutExtension(dbConnection.Database);
            string dataLogFileName = Path.GetFileNameWithoutExtension(originalDatabaseName);

            sql = " DROP DATABASE [" + EscapeSqlName(dataFileName) + ".MDF] ";
            cmd = CreateDbCommand(sql, dbConnection);

            try
            {
              i = cmd.ExecuteNonQuery();
            }
            catch
            {
            }

            try
            {
              sql = " DROP DATABASE [" + EscapeSqlName(pathDestination) + "] ";
              cmd.CommandText = sql;
              i = cmd.ExecuteNonQuery();
            }
            catch
            {
            }


            // Backup, file list and restore run as one batch on the caller's connection. RESTORE
            // FILELISTONLY only returns a result set, which ExecuteNonQuery discards.
            sql = "BACKUP DATABASE [" + EscapeSqlName(dbConnection.Database) + "] TO Disk='" + EscapeSqlText(tempPath) + "';";
            sql += " RESTORE FILELISTONLY FROM Disk='" + EscapeSqlText(tempPath) + "'; ";
            sql += " RESTORE DATABASE [" + EscapeSqlName(pathDestination) + "] FROM Disk='" + EscapeSqlText(tempPath) + "' ";
            
            sql += " WITH ";
            sql += " MOVE '" + EscapeSqlText(dataLogFileName) + "' TO '" + EscapeSqlText(pathDestination) + "', ";
            sql += " MOVE '" + EscapeSqlText(dataLogFileName) + "_Log' TO '" + EscapeSqlText(pathLogDestination) + "' ";

            cmd.CommandText = sql;
            i = cmd.ExecuteNonQuery();
          }
          catch
          {
            throw;
          }
          finally
          {
            try
            {
              File.Delete(tempPath);
            }
            catch
            {
            }
          }
      }
      catch
      {

        throw;
      }
      return i;
    }
    /// <summary>
    /// Creates the database and tries to recover from known error messages. An existing database is
    /// dropped and recreated once the user agrees, leftover files are attached, and a permission
    /// error offers a help page. Any other failure, or a recovery that does not succeed, rethrows
    /// the original exception. After success it waits up to 60 seconds for dbConnection to open and
    /// returns true only if it did.
    /// </summary>
    public static bool CreateDatabase(DbConnection dbConnection, string databaseDirectory, string databaseName)
    {
      bool result = false;

      try
      {
        result = CreateDatabase(dbConnection, databaseDirectory);
      }
      catch (Exception ex)
      {
        result = false;

        string exception = ex.Message;

        // Matching is on the start of the English server message, compared ignoring case.
        if (exception.StartsWith("database '" + databaseName.ToLower() + "' already exists.", StringComparison.CurrentCultureIgnoreCase))
        {
          if (I_MessageBox.Show(Properties.Resources.DatabaseAllreadyExists, Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
          {
            DropDatabase(dbConnection, databaseName);
            result = CreateDatabase(dbConnection, databaseDirectory);
          }
        }
        else if (exception.StartsWith("Cannot create file ", StringComparison.CurrentCultureIgnoreCase))
        {
          if (exception.IndexOf("because it already exists", StringComparison.CurrentCultureIgnoreCase) > 0)
          {
            DbConnection sC = null;
            try
            {
              sC = ExtractConnectionToServer(dbConnection as SqlConnection);

            if (sC.State == ConnectionState.Closed)
            {
              sC.Open();
            }
            // Cuts master's data file path just before 'master.mdf', giving the folder that holds
            // it. Example: '...\DATA\master.mdf' yields '...\DATA\'.
            string sql = @"SELECT SUBSTRING(physical_name, 1, CHARINDEX(N'master.mdf', LOWER(physical_name)) - 1)
                  FROM master.sys.master_files
                  WHERE database_id = 1 AND file_id = 1";
            DbCommand cmd = CreateDbCommand(string.Format(sql, databaseName), sC);
            
            object retval = cmd.ExecuteScalar();
            if (retval != null)
            {
              string directory = (string)retval;

              // Attaches the existing '<folder><name>.mdf' and '<folder><name>_log.ldf' as the
              // database instead of creating new files.
              sql = @"
USE [master];

CREATE DATABASE {1} ON 
( FILENAME = N'{0}{2}.mdf' ),
( FILENAME = N'{0}{2}_log.ldf' )
 FOR ATTACH ;
";

              cmd.CommandText = string.Format(sql, EscapeSqlText(directory), "[" + EscapeSqlName(databaseName) + "]", EscapeSqlText(databaseName));
              try
              {
                cmd.ExecuteNonQuery();
                result = true;
              }
              catch (Exception exC)
              {
                Exception ex2 = new Exception(string.Format(Properties.Resources.ConnectionErrorAttachFiles, directory, databaseName) + exC.Message);
                DialogResult dlgRes = I_MessageBox.Show(ex2.ToString(), Properties.Resources.ErrorDialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                // If the user agrees, both files are deleted and creation is retried from scratch;
                // deletion errors are shown but do not stop the retry.
                if (dlgRes == System.Windows.Forms.DialogResult.Yes)
                {
                  string file = null;
                  try
                  {
                    file = string.Format("{0}{1}.mdf", directory, databaseName);
                    if (File.Exists(file))
                    {
                      File.Delete(file);
                    }
                  }
                  catch (Exception exFD)
                  {
                    C_Exception.ShowException(exFD);
                  }

                  try
                  {
                    file = string.Format("{0}{1}_log.ldf", directory, databaseName);
                    if (File.Exists(file))
                    {
                      File.Delete(file);
                    }
                  }
                  catch (Exception exFD)
                  {
                    C_Exception.ShowException(exFD);
                  }

                  result = CreateDatabase(dbConnection, databaseDirectory);
                }
              }
            }
            }
            catch
            {
              throw;
            }
            finally
            {
              try
              {
                if (sC != null && sC.State == ConnectionState.Open)
                {
                    sC.Close();
                }
              }
              catch
              {
              }
            }
          }
        }
        else
        {
          result = false;
          // The message must contain 'permission denied ' with the trailing space. The user may
          // then open the help address stored in the resources.
          if (exception.IndexOf("permission denied ", StringComparison.CurrentCultureIgnoreCase) >= 0)
          {
            if (I_MessageBox.Show(Properties.Resources.BadConnectionToMSSQL, Properties.Resources.Question, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
              try
              {
                System.Diagnostics.Process.Start(TalsaNix.Properties.Resources.URL_HelpMSSql);
              }
              catch (Exception exStart)
              {
                C_Exception.ShowException(exStart);
              }
            }
          }
        }

        // Rethrows the original exception whenever no recovery path produced a database.
        if (!result)
        {
          throw;
        }
        
      }
      if (result)
      {
        try
        {
          result = false;
          Exception lastOpen = null;
          if (dbConnection.State == ConnectionState.Open)
          {
            dbConnection.Close();
          }
          if (!(dbConnection.State == ConnectionState.Open))
          {
            DateTime now = DateTime.Now;
            // Retries Open for up to 60 seconds and clears all SQL Server pools before each try.
            // If the connection never opens, the last error is thrown into the empty catch and the
            // method returns false.
            while (!(dbConnection.State == ConnectionState.Open) && DateTime.Now < now.AddSeconds(60))
            {//BUG IN CLIENT server and local takes more time to open connection
              SqlConnection.ClearAllPools();
              Application.DoEvents();
              try
              {
                dbConnection.Open();
              }
              catch(Exception exO)
              {
                lastOpen = exO;
              }
            }
          }

          if (dbConnection.State != ConnectionState.Open)
          {
            throw lastOpen;
          }
          result = true;
        }
        catch
        {
        }
      }
      return result;
    }
    /// <summary>
    /// Runs the script from C_Database.CreateDatabaseSql on a server-level connection, one
    /// GO-separated batch at a time, skipping batches that mention FILESTREAM or
    /// TARGET_RECOVERY_TIME. The first failing batch rethrows. Returns true when every batch ran,
    /// and false for a connection that is not a SQL Server connection.
    /// </summary>
    public static bool CreateDatabase(DbConnection dbConnection, string databaseDirectory)
    {
      bool returnCode = false;
        SqlConnection sqlConnection = dbConnection as SqlConnection;
      if (sqlConnection != null)
      {

        DbConnection s = ExtractConnectionToServer(sqlConnection);
        try
        {
          s.Open();

          try
          {
            // GO is matched only right after a CRLF, in any letter case.
            string[] commands = C_Database.CreateDatabaseSql(databaseDirectory).Split(new string[] { "\r\nGO","\r\nGo","\r\ngO","\r\ngo" }, StringSplitOptions.RemoveEmptyEntries);
            DbCommand cmd = CreateDbCommand("", s);
            returnCode = true;
            try
            {
              foreach (string command in commands)
              {
                try
                {
                  if (command.IndexOf("FILESTREAM", StringComparison.CurrentCultureIgnoreCase) >= 0)
                  {
                    continue;
                  }
                  if (command.IndexOf("TARGET_RECOVERY_TIME", StringComparison.CurrentCultureIgnoreCase) >= 0)
                  {
                    continue;
                  }
                  cmd.CommandText = command;
                  cmd.ExecuteNonQuery();
                }
                catch
                {
                  throw;
                }
              }
            }
            catch (Exception exCmd)
            {
              returnCode = false;
              throw;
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
            s.Close();
          }
          catch
          {
          }
        }
      }
      return returnCode;
    }

    /// <summary>
    /// Returns a new, unopened connection with the same server and credentials but no Initial
    /// Catalog, no attached file and no user instance, so it lands on the login's default database.
    /// </summary>
    public static SqlConnection ExtractConnectionToServer(SqlConnection sqlConnection)
    {
      SqlConnectionStringBuilder csBuilder = new SqlConnectionStringBuilder(sqlConnection.ConnectionString);
      csBuilder.Remove("Initial Catalog");
      csBuilder.Remove("AttachDbFilename");
      csBuilder.UserInstance = false;
      SqlConnection serverConnection = new SqlConnection(csBuilder.ConnectionString);
      return serverConnection;
    }

    /// <summary>
    /// Shrinks the Initial Catalog database and leaves 5 percent free space. Recovery is switched
    /// to SIMPLE for the shrink and set to FULL afterwards, and the connection must already be
    /// open.
    /// </summary>
    public static void ShrinkMsSqlDatabase(DbConnection dbConnection)
    {
      SqlConnection sqlConnection = dbConnection as SqlConnection;
      if (sqlConnection != null)
      {
        string sql = "ALTER DATABASE [{0}] SET RECOVERY SIMPLE;\r\nDBCC SHRINKDATABASE ([{0}] , 5);\r\nALTER DATABASE [{0}] SET RECOVERY FULL;";
        SqlConnectionStringBuilder csBuilder = new SqlConnectionStringBuilder(sqlConnection.ConnectionString);
        sql = string.Format(sql, EscapeSqlName(csBuilder.InitialCatalog));
        SqlCommand cmd = new SqlCommand(sql, sqlConnection);
        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Reads the server clock with the provider's current-time expression. A failure or a
    /// non-DateTime value leaves DateTime.MinValue, which the floor check below raises to its lower
    /// bound.
    /// </summary>
    public DateTime GetServerTime()
    {
      DateTime serverTime = DateTime.MinValue;
      try
      {
        string sql = "Select " + ServerDifference.DateTime;
        object value = ExecuteScalar(sql);
        if (value != null)
        {
          try
          {
            serverTime = (DateTime)value;
          }
          catch
          {
          }
        }
      }
      catch
      {
      }
      if (serverTime < new DateTime(1900, 1, 1))
      {
        serverTime = new DateTime(1900, 1, 1);
      }
      return serverTime;
    }

    /// <summary>
    /// Imports XML tables from the Factory folder beside the executable and copies Factory\Images
    /// into the data folder, overwriting files. Only if neither step threw does it record
    /// VersionFactoryRequiredByClient in Table_VersionDB. A failure on one image is shown but does
    /// not block the version update.
    /// </summary>
    public static void ImportFactorySettings(DbConnection dbConnection)
    {
      bool imported = true;
      try
      {
        C_XmlDbTemplate template = new C_XmlDbTemplate(dbConnection);
        template.ImportFromXmlTables(Application.StartupPath + "\\Factory", false);
      }
      catch (Exception ex)
      {
        imported = false;
        C_Exception.ShowException(ex);
      }

      try
      {
        string sourceDirectory = Application.StartupPath + "\\Factory\\Images";
        string destinationDirectory = C_Data.DataPath + "\\Images";
        if (Directory.Exists(sourceDirectory))
        {
          Directory.CreateDirectory(destinationDirectory);
          string[] files = Directory.GetFiles(sourceDirectory);
          foreach (string file in files)
          {
            try
            {
              string fileName = Path.GetFileName(file);
              File.Copy(file, destinationDirectory + "\\" + fileName, true);
            }
            catch (Exception exCopy)
            {
              C_Exception.ShowException(exCopy);
            }
          }
        }
      }
      catch (Exception ex)
      {
        imported = false;
        C_Exception.ShowException(ex);
      }

      if (imported)
      {
        try
        {
          DbCommand cmd = CreateDbCommand("Update Table_VersionDB Set VerDB_VersionFactory = '" + C_Database.VersionFactoryRequiredByClient.ToString() + "'", dbConnection);
          cmd.ExecuteNonQuery();
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Turns a string into a quoted SQL literal with quotes doubled, or into the bare word null.
    /// Example: a'b becomes 'a''b'.
    /// </summary>
    public static string SqlStringValue(string value)
    {
      string result = null;
      if (value != null)
      {
        result = "'" + value.Replace("'", "''") + "'";
      }
      else
      {
        result = "null";
      }
      return result;
    }

    /// <summary>
    /// Imports factory settings when the stored factory version is below the one the client
    /// requires. A null or unparsable value counts as version 0.0 and triggers the import, while a
    /// failing query, such as a missing table, imports nothing.
    /// </summary>
    public static void ImportFactorySettingsIfNeeded(DbConnection dbConnection)
    {
      try
      {
        if (dbConnection != null)
        {
          DbCommand cmd = CreateDbCommand("Select VerDB_VersionFactory From Table_VersionDB", dbConnection);
          object value = cmd.ExecuteScalar();
          Version versionFactory = new Version();
          try
          {
            if (value != null)
            {
              versionFactory = new Version(value.ToString());
            }
          }
          catch
          {
          }
          if (versionFactory < C_Database.VersionFactoryRequiredByClient)
          {
            ImportFactorySettings(dbConnection);
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Replaces null parameter values with DBNull.Value, because a SqlParameter whose Value is null
    /// is treated as not supplied rather than as SQL NULL.
    /// </summary>
    public static void FillNullParameters(DbCommand dbCommand)
    {
      try
      {
        if (dbCommand != null)
        {
          foreach (DbParameter parameter in dbCommand.Parameters)
          {
            if (parameter.Value == null)
            {
              parameter.Value = DBNull.Value;
            }
          }
        }
      }
      catch
      {
      }
    }
    #endregion

    /// <summary>
    /// The explicit values keep each member's numeric code fixed if members are reordered.
    /// </summary>
    public enum DatabaseTypeEnum
    {
      MsSqlCompact = 0,
      MsSqlServer = 1,
      Firebird = 2,
    }
  }

}
