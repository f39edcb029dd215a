/*
 * A login dialog that collects application credentials and, when opened, database server settings
 * for either Microsoft SQL Server or Firebird, depending on C_Data.DatabaseType. The
 * ConnectionString setter parses an existing string into the server controls, and the getter
 * rebuilds a string by laying those controls over the stored one. The password reaches the getter
 * through _serverPassword, which both the setter and the password box's TextChanged handler write.
 * On first display of the server panel, a background worker fills the server list, and the
 * completion handler keeps whatever name was already typed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;
using TalsaNix.Properties;
using FirebirdSql.Data.FirebirdClient;

namespace TalsaNix
{
  /// <summary>
  /// SQL server login form.
  /// </summary>
  public partial class FormDBConnectionFirebird : I_Form
  { 
    /// <summary>
    /// Backing field for ServerDetail.
    /// </summary>
    bool _ServerDetail;
    bool _saveServerSetings;
    bool _rememberPassword;
    /// <summary>
    /// Last string given to the ConnectionString setter. The getter uses it as the base, so keys
    /// not shown in the dialog survive a round trip.
    /// </summary>
    private string _connectionString;
    /// <summary>
    /// Server password used by the ConnectionString getter. It is filled by the setter and by every
    /// edit of textBoxConnectionPassword.
    /// </summary>
    string _serverPassword;
    
    /// <summary>
    /// SQL server login form constructor.
    /// </summary>
    public FormDBConnectionFirebird()
    {
      // The outer catch covers failures in InitializeComponent. The inner one covers the settings
      // and layout steps that follow.
      try
      {
        // Must call InitializeComponent() to initialize 'Designer' code
        InitializeComponent();

        try
        {
          // Center 
          this.Location = new Point((Screen.PrimaryScreen.Bounds.Width / 2) - (this.Width / 2), (Screen.PrimaryScreen.Bounds.Height / 2) - (this.Height / 2));

          ServerDetail = true;
          WindowsAuth = true;
          IsRemoteServer = true;
          panelServer.Visible = false;
          // Calls the handler directly so the collapsed height is applied even if hiding the panel
          // raises no VisibleChanged event.
          panelServer_VisibleChanged(this, new EventArgs());

          textBoxUserName.Text = C_Functions.GetUserValueString("DefaultUserName", "Admin");
          _rememberPassword = C_Functions.GetUserValueBoolean("RememberPassword", false);
          // The stored password is read and decrypted only when the user chose to remember it.
          // Otherwise the password box keeps its designer value.
          if (_rememberPassword)
          {            
            textBoxPassword.Text = SoldeDex.C_AesEncryption.Decrypt(C_Functions.GetUserValueString("DefaultPassword", null));
          }
        }
        catch (Exception ex)
        {
          C_Exception.ShowException(ex);
        }
      }
      catch (Exception ex)
      {
        C_Exception.ShowException(ex);
      }
    }

    /// <summary>
    /// Connection string built from the current server settings.
    /// </summary>
    public string ConnectionString
    {
      get {
        // The stored string is parsed, and the server name, user and password from the dialog then
        // overwrite the matching keys. If parsing fails, the empty catch leaves a fresh builder
        // holding only the dialog values.
        switch (C_Data.DatabaseType)
        {
          case C_DataModul.DatabaseTypeEnum.MsSqlServer:
            SqlConnectionStringBuilder connectionStringBuilderMsSql = new SqlConnectionStringBuilder();
            try
            {
              connectionStringBuilderMsSql = new SqlConnectionStringBuilder(_connectionString);
            }
            catch
            {
            }
            try
            {
              // Windows authentication checked gives Integrated Security=True. SQL Server
              // authentication checked gives False.
              connectionStringBuilderMsSql.IntegratedSecurity = !(radioButtonAuthentSQLServer.Checked);
              connectionStringBuilderMsSql.DataSource = comboBoxServerName.Text;
              connectionStringBuilderMsSql.UserID = textBoxConnectionUserName.Text;
              connectionStringBuilderMsSql.Password = _serverPassword;
            }
            catch
            {
            }
            return connectionStringBuilderMsSql.ConnectionString;
        case C_DataModul.DatabaseTypeEnum.Firebird:
                FbConnectionStringBuilder connectionStringBuilderFirebird = new FbConnectionStringBuilder();
                try
                {
                    connectionStringBuilderFirebird = new FbConnectionStringBuilder(_connectionString);
                }
                catch
                {
                }
                try
                {
                    connectionStringBuilderFirebird.DataSource = comboBoxServerName.Text;
                    connectionStringBuilderFirebird.UserID = textBoxConnectionUserName.Text;
                    connectionStringBuilderFirebird.Password = _serverPassword;
                }
                catch
                {
                }
                return connectionStringBuilderFirebird.ConnectionString;

        // Compact and unknown database types have no server settings, so the getter returns null.
        case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
      default:
              return null;
        }
      }
      set
      {
        // The raw string is kept before parsing. If parsing throws, the empty catch leaves the
        // controls unchanged but the getter still uses this string as its base.
        _connectionString = value;
        try
        {
          switch (C_Data.DatabaseType)
          {
            case C_DataModul.DatabaseTypeEnum.MsSqlServer:
              SqlConnectionStringBuilder connectionStringBuilderMsSql = new SqlConnectionStringBuilder(value);
              textBoxConnectionUserName.Text = connectionStringBuilderMsSql.UserID;
              _serverPassword = connectionStringBuilderMsSql.Password;
              // Setting this radio can uncheck the Windows radio, which raises its CheckedChanged
              // handler and flips WindowsAuth to match.
              radioButtonAuthentSQLServer.Checked = !(connectionStringBuilderMsSql.IntegratedSecurity);
              comboBoxServerName.Text = connectionStringBuilderMsSql.DataSource;
              break;
            // The Firebird branch leaves the authentication radios as they are.
            case C_DataModul.DatabaseTypeEnum.Firebird:
              FbConnectionStringBuilder connectionStringBuilderFirebird = new FbConnectionStringBuilder(value);
              textBoxConnectionUserName.Text = connectionStringBuilderFirebird.UserID;
              _serverPassword = connectionStringBuilderFirebird.Password;
              comboBoxServerName.Text = connectionStringBuilderFirebird.DataSource;
              break;
            case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
            default:
              break;
          }
        }
        catch { }
      }
    }

    /// <summary>
    /// True if MS SQL server is remote (dosen't run on the same computer).
    /// </summary>
    public bool IsRemoteServer
    {
      get {
        return _isRemoteServer;
      }
      set {
        _isRemoteServer = value;
      }
    }
    private bool _isRemoteServer = true;

    /// <summary>
    /// True if the server settings were changed and should be saved.
    /// </summary>
    public bool SaveServerSetings
    {
      get { return _saveServerSetings; }
      set { _saveServerSetings = value; }
    }

    /// <summary>
    /// Shows MS SQL server settings.
    /// </summary>
    public bool ServerDetail
    {
      // Showing the details makes the logon group visible and lets the server combo be edited.
      // Hiding them locks the combo.
      set
      {
        _ServerDetail = value;
        groupBoxLogOn.Visible = value;
        comboBoxServerName.Enabled = value;
        SetFormSize();
      }
      get
      {
        return _ServerDetail;
      }
    }

    /// <summary>
    /// Checkbox windows authentification/ MS SQL authentification.
    /// </summary>
    public bool WindowsAuth
    {
      set
      {
        _WindowsAuth = value;
        if (value)
        {
          radioButtonAuthentWindows.Checked = true;
        }
        else
        {
          radioButtonAuthentSQLServer.Checked = true;
        }

        // Under Windows authentication the user name and password controls are disabled, because
        // those values are not used for integrated security.
        labelUserName.Enabled = !value;
        labelPassword.Enabled = !value;
        textBoxConnectionUserName.Enabled = !value;
        textBoxConnectionPassword.Enabled = !value;
      }
      get
      {
        return _WindowsAuth;
      }
    }
    private bool _WindowsAuth = true;



    void buttonLogin_Click(object sender, EventArgs e)
    {
      I_FormUtils.CloseForm(this);
    }
    void buttonCancel_Click(object sender, EventArgs e)
    {
      I_FormUtils.CloseForm(this);
    }
    void buttonServDetail_Click(object sender, EventArgs e)
    {
      ServerDetail = !ServerDetail;
    }
    /// <summary>
    /// Runs on both checking and unchecking the Windows radio, so flipping the flag keeps
    /// _WindowsAuth in step with the radio's state.
    /// </summary>
    void radioButtonAuthentWindows_CheckedChanged(object sender, EventArgs e)
    {
      WindowsAuth = !WindowsAuth;
    }
    private void SetFormSize()
    {
    }



    private void FormDBConnection_ShowFormFirst_IForm(I_Form form)
    {
      // Place cursor in first text box.
      textBoxUserName.Focus();
    }

    private void buttonOptions_Click(object sender, EventArgs e)
    {
      // For Firebird a separate login form edits the global connection string. When the user
      // confirms, the result goes to C_Data and to this form, and this dialog closes with OK as if
      // login had been pressed.
      if (C_Data.DatabaseType == C_DataModul.DatabaseTypeEnum.Firebird)
      {
        FormLoginFirebird formLoginFirebird = new FormLoginFirebird();
        formLoginFirebird.ConnectionString = C_Data.ConnectionString;
        DialogResult dialogResult = formLoginFirebird.ShowDialog(this);
        if (dialogResult == DialogResult.OK)
        {
          SaveServerSetings = true;
          string connectionString = formLoginFirebird.ConnectionString;
          C_Data.ConnectionString = connectionString;
          ConnectionString = connectionString;
          this.DialogResult = DialogResult.OK;
          Close();
        }
      }
      else
      {
        // For other database types the button toggles the server panel. The server list is fetched
        // only on the first time the panel is shown, and the wait cursor is cleared in
        // RunWorkerCompleted.
        _saveServerSetings = true;
        panelServer.Visible = !panelServer.Visible;
        if (_firstTime && panelServer.Visible)
        {
          _firstTime = false;
          Cursor = Cursors.WaitCursor;
          backgroundWorkerFindServers.RunWorkerAsync();
        }
      }
    }
    bool _firstTime = true;


    private void panelServer_VisibleChanged(object sender, EventArgs e)
    {
      try
      {
        // Showing the panel gives a fixed height of 443 and forces the details open. Hiding it
        // shrinks the form to the bottom panel plus 48, so a 150-pixel panel gives 198.
        if (panelServer.Visible)
        {
          Height = 443;
          ServerDetail = true;
        }
        else
        {
          Height = panelBottom.Height + 48;
        }
      }
      catch {}
    }

    /// <summary>
    /// Runs on the worker thread and touches no controls. A failed lookup leaves the result null,
    /// which the completion handler treats as an empty list.
    /// </summary>
    private void backgroundWorkerFindServers_DoWork(object sender, DoWorkEventArgs e)
    {
      string[] serverNames = null;
      try
      {
        serverNames = C_Data.GetServers(false, false);
      }
      catch {}
      e.Result = serverNames;
    }

    /// <summary>
    /// Runs on the UI thread after the search. The completion handler binds the found servers to
    /// the combo while keeping the name the user had typed.
    /// </summary>
    private void backgroundWorkerFindServers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      Boolean exsist = false;
      BindingSource sServerRows = null;
      String currentServerName = null;
      List<String> listOfservers = null;
      try
      {
        string [] serverNames = e.Result as string[];
        listOfservers = new List<string>(serverNames ?? new string[0]);
        currentServerName = comboBoxServerName.Text;
        sServerRows = new BindingSource(listOfservers, null);
      }
      catch
      {
      }
      // Check to see if the current server name is available.
      try
      {
        // The names are matched case-insensitively. With servers SRV1 and SRV2, a typed "srv1"
        // matches and nothing is added, while a typed "local" is appended as a third entry.
        foreach (String server in listOfservers)
        {
          if (currentServerName.ToLower() == server.ToLower())
          {
            exsist = true;
            break;
          }
        }
        if (!exsist)
        {
          sServerRows.Add(currentServerName);
        }
      }
      catch
      {
      }
      // Binding a new data source can change the combo text, so the saved name is written back
      // after binding.
      comboBoxServerName.DataSource = sServerRows;
      comboBoxServerName.Text = currentServerName;
      Cursor = Cursors.Default;
    }

    /// <summary>
    /// MS SQL connection string for multiple user groups database.
    /// </summary>
    public string ConnectionStringMsSql
    {
      // Always includes the password.
      get { 
        string connectionString = GetConnectionStringMsSql(true);
        return connectionString;
      }
      set
      {
        ConnectionString = value;
      }
    }

    /// <summary>
    /// Get connection string for ConnectionStringMsSql.
    /// </summary>
    /// <param name="includePassword">If True the MS SQL password will be included in the connection string.</param>
    /// <returns>Connection string for ConnectionStringMsSql.</returns>
    public string GetConnectionStringMsSql(bool includePassword)
    {
      // Unlike the ConnectionString getter, this starts from the application's default connection
      // string rather than the stored one, and it reads the password from the text box rather than
      // from _serverPassword.
      string connectionString = C_Data.GetDefaultConnectionString(null);
      try
      {
        switch (C_Data.DatabaseType)
        {
          case C_DataModul.DatabaseTypeEnum.MsSqlServer:
            SqlConnectionStringBuilder connectionStringBuilderMsSql = new SqlConnectionStringBuilder(connectionString);
            connectionStringBuilderMsSql["Data source"] = comboBoxServerName.Text;
            // The password and attached-file settings are cleared first, so a password appears
            // only when SQL authentication is used and includePassword is true.
            connectionStringBuilderMsSql["Password"] = null;
            connectionStringBuilderMsSql["AttachDbFilename"] = null;
            connectionStringBuilderMsSql["User Instance"] = false;
            if (radioButtonAuthentWindows.Checked)
            {
              connectionStringBuilderMsSql["Integrated Security"] = true;
              connectionStringBuilderMsSql["User name"] = null;
            }
            else
            {
              connectionStringBuilderMsSql["Integrated Security"] = false;
              connectionStringBuilderMsSql["User"] = textBoxConnectionUserName.Text;
              if (includePassword)
              {
                connectionStringBuilderMsSql["Password"] = textBoxConnectionPassword.Text;
              }
            }
            connectionString = connectionStringBuilderMsSql.ConnectionString;
            break;
          case C_DataModul.DatabaseTypeEnum.Firebird:
            // The Firebird branch sets only the data source and, optionally, the password. The
            // user name comes from the default string.
            FbConnectionStringBuilder connectionStringBuilderFirebird = new FbConnectionStringBuilder(connectionString);
            connectionStringBuilderFirebird["Data source"] = comboBoxServerName.Text;
            connectionStringBuilderFirebird["Password"] = null;
            if (includePassword)
            {
              connectionStringBuilderFirebird["Password"] = textBoxConnectionPassword.Text;
            }
            connectionString = connectionStringBuilderFirebird.ConnectionString;
            break;
          case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
          default:
            break;
        }
      }
      catch (Exception ex)
      {
        // On error the message is shown and the default connection string is returned. The Compact
        // type also returns it unchanged.
        C_Exception.ShowException(ex);
      }
      return connectionString;
    }

    private void textBoxConnectionPassword_TextChanged(object sender, EventArgs e)
    {
      _serverPassword = textBoxConnectionPassword.Text;
    }

    private void buttonTestConnection_Click(object sender, EventArgs e)
    {
      try
      { 
        // Opens and closes a connection to the master catalog using the current dialog values.
        // Success shows a confirmation, and any failure shows the exception.
        SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder(ConnectionString);
        sqlConnectionStringBuilder.InitialCatalog = "master";
        SqlConnection sqlConnection = new SqlConnection(sqlConnectionStringBuilder.ConnectionString);
        sqlConnection.Open();
        sqlConnection.Close();

        I_MessageBox.Show(Resources.ConnectionIsOk);
      }
      catch (Exception ex)
      {
        C_Exception.ShowException(ex);
      }
    }

  }
}
