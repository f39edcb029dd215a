/*
 * Login dialog for an application user name and password, with an options panel that holds the SQL
 * Server connection settings. The constructor loads the saved values and collapses the panel.
 * Opening the panel the first time starts a background server search, whose list fills the server
 * combo on the UI thread. ConnectionString and GetConnectionStringMsSql both build strings from
 * the controls and from _serverPassword, which the password box keeps current.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;

namespace TalsaNix
{
	public partial class FormDBConnection : I_Form
	{
		public FormDBConnection()
		{
			try
			{
				InitializeComponent();
				try
				{
					Location = new System.Drawing.Point(Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2, Screen.PrimaryScreen.Bounds.Height / 2 - this.Height / 2);
					ServerDetail = true;
					WindowsAuth = true;
					IsRemoteServer = true;
					panelServer.Visible = false;
					// Called directly so the height suits the collapsed panel even if hiding it
					// raises no VisibleChanged event.
					panelServer_VisibleChanged(this, new EventArgs());
					textBoxUserName.Text = C_Functions.GetUserValueString("DefaultUserName", "Admin");
					_rememberPassword = C_Functions.GetUserValueBoolean("RememberPassword", false);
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
		private bool _ServerDetail;
		private bool _firstTime = true;
		private bool _saveServerSetings;
		private bool _isRemoteServer = true;
		private bool _rememberPassword;
		private string _connectionString;
		private bool _WindowsAuth = true;
		private string _serverPassword;

		public string ConnectionString
		{
			get
			{
				// If _connectionString is null or can't be parsed, the empty builder is kept. The
				// assignments below still run, but one that fails skips the rest.
				SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
				try
				{
					csb = new SqlConnectionStringBuilder(_connectionString);
				}
				catch
				{
				}

				try
				{
					csb.IntegratedSecurity = !radioButtonAuthentSQLServer.Checked;
					csb.DataSource = comboBoxServerName.Text;
					csb.UserID = textBoxConnectionUserName.Text;
					csb.Password = _serverPassword;
				}
				catch
				{

				}
				return csb.ConnectionString;
			}
			// Keeps the raw string for the getter and loads its parts into the controls. Checking
			// the SQL radio unchecks the Windows one, whose handler flips WindowsAuth.
			set
			{
				_connectionString = value;
				try
				{
					SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(value);
					textBoxConnectionUserName.Text = csb.UserID;
					_serverPassword = csb.Password;
					textBoxConnectionPassword.Text = csb.Password;
					radioButtonAuthentSQLServer.Checked = !csb.IntegratedSecurity;
					comboBoxServerName.Text = csb.DataSource;
				}
				catch
				{

				}
			}
		}
		public bool IsRemoteServer
		{
			get { return _isRemoteServer; }
			set { _isRemoteServer = value; }
		}
		public bool SaveServerSetings
		{
			get { return _saveServerSetings; }
			set { _saveServerSetings = value; }
		}
		public bool ServerDetail
		{
			get { return _ServerDetail; }
			set
			{
				_ServerDetail = value;
				groupBoxLogOn.Visible = value;
				comboBoxServerName.Enabled = value;
				SetFormSize();
			}
		}
		public bool WindowsAuth
		{
			get { return _WindowsAuth; }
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
				labelUserName.Enabled = !value;
				labelPassword.Enabled = !value;

				textBoxConnectionUserName.Enabled = !value;
				textBoxConnectionPassword.Enabled = !value;
			}
		}

		/// <summary>
		/// Both buttons only close the form. The caller tells them apart by the OK or Cancel
		/// DialogResult that each button sets.
		/// </summary>
		private void buttonLogin_Click(object sender, EventArgs e)
		{
			I_FormUtils.CloseForm(this);
		}
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			I_FormUtils.CloseForm(this);
		}
		private void buttonServDetail_Click(object sender, EventArgs e)
		{
			ServerDetail = !ServerDetail;

		}
		/// <summary>
		/// Runs whenever the Windows radio turns on or off. Flipping keeps _WindowsAuth matching
		/// the radio only because the constructor starts both as true.
		/// </summary>
		private void radioButtonAuthentWindows_CheckedChanged(object sender, EventArgs e)
		{
			WindowsAuth = !WindowsAuth;
		}
		private void SetFormSize()
		{
		}
		private void FormDBConnection_ShowFormFirst_IForm(I_Form form)
		{
			textBoxUserName.Focus();
		}

		#region MyRegion
		private void buttonOptions_Click(object sender, EventArgs e)
		{
			_saveServerSetings = true;
			panelServer.Visible = !panelServer.Visible;

			

			// _firstTime limits the server search to the first opening, so the worker is started
			// only once.
			if (_firstTime && panelServer.Visible)
			{
				_firstTime = false;

				this.Cursor = Cursors.WaitCursor;
				backgroundWorkerFindServers.RunWorkerAsync();




			}
		}
		private void panelServer_VisibleChanged(object sender, EventArgs e)
		{
			try
			{
				// Expanded, the form is 448 high with the logon group shown. Collapsed, it is the
				// bottom panel plus 48, so a 100-high panel gives 148.
				if (panelServer.Visible)
				{
					this.Height = 448;
					ServerDetail = true;
				}
				else
				{
					this.Height = panelBottom.Height + 48;
				}

			}
			catch
			{
			}
		}
		#endregion

		private void backgroundWorkerFindServers_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			string[] list = null;
			try
			{
				try
				{
					// Worker threads do not take the UI thread's culture, so the app culture is
					// copied first. Any failure leaves the result null.
					System.Threading.Thread.CurrentThread.CurrentCulture = TalsaNix.C_Data.Culture;
					System.Threading.Thread.CurrentThread.CurrentUICulture = TalsaNix.C_Data.CultureUI;
				}
				catch { }
				list = TalsaNix.C_Data.GetServers(false, false);
			}
			catch
			{
			}
			e.Result = list;
		}

		private void backgroundWorkerFindServers_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			bool containThisItem = false;
			BindingSource bindingSource = null;
			string actualServerName = null;
			List<string> servers = null;

			try
			{
				string[] results = e.Result as string[];
				// A null result throws here and leaves servers and bindingSource null. The loop
				// below then fails into its empty catch, and the combo gets no data source.
				actualServerName = comboBoxServerName.Text;
				servers = new List<string>(results);
				bindingSource = new BindingSource(servers, null);
			}
			catch
			{ }
			try
			{
				// The match ignores case: if SRV1 and SRV2 are found, a typed srv1 matches, while
				// a typed LOCAL is appended so the current name stays selectable.
				foreach (string serverName in servers)
				{
					if (actualServerName.ToLower() == serverName.ToLower())
					{
						containThisItem = true;
						break;
					}
				}
				if (!containThisItem)
				{
					bindingSource.Add(actualServerName);
				}
			}
			catch { }

			comboBoxServerName.DataSource = bindingSource;
			// Binding can replace the text with the first item, so the name typed before the
			// search is put back.
			comboBoxServerName.Text = actualServerName;
			this.Cursor = Cursors.Default;
		}

		public string ConnectionStringMsSql
		{
			get 
			{
				string connectionString = GetConnectionStringMsSql(true);
				return connectionString;
			}
			
			set 
			{
				ConnectionString = value;
			}
		}
		public string GetConnectionStringMsSql(bool includePassword)
		{
			// Starts from the default string so its other keywords survive. On any error that
			// default is returned unchanged.
			string connectionString = C_Data.GetDefaultConnectionString(null);
			try
			{
				SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(connectionString);
				sb["Data source"] = comboBoxServerName.Text;
				sb["Password"] = null;
				sb["AttachDbFilename"] = null;
				sb["User Instance"] = false;
				if (radioButtonAuthentWindows.Checked)
				{
					sb["Integrated Security"] = true;
					sb["User ID"] = null;
				}
				else
				{
					sb["Integrated Security"] = false;
					sb["User"] = textBoxConnectionUserName.Text;
					if (includePassword)
					{
						// The SQL radio is already checked in this branch, so this really tests
						// visibility. While the server panel is hidden, the password comes from
						// _serverPassword, as last set by the password box or the ConnectionString
						// setter.
						if (radioButtonAuthentSQLServer.Visible && radioButtonAuthentSQLServer.Checked)
							sb["Password"] = textBoxConnectionPassword.Text;
						else
							sb["Password"] = _serverPassword;
					}
				}
				connectionString = sb.ConnectionString;
			}
			catch (Exception ex)
			{
				C_Exception.ShowException(ex);
			}
			return connectionString;

		}

		private void textBoxConnectionPassword_TextChanged(object sender, EventArgs e)
		{
			this._serverPassword = textBoxConnectionPassword.Text;
		}


		private void buttonTestConnection_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				//Test connection
				SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(this.ConnectionString);
				// Forces master and a 15 second timeout, so the test checks the server and login
				// without needing the configured database.
				csb.InitialCatalog = "master";
				csb.ConnectTimeout = 15;
				SqlConnection conn = new SqlConnection(csb.ConnectionString);
				conn.Open();
				conn.Close();
				I_MessageBox.Show(Properties.Resources.ConnectionIsOk);
			}
			catch (Exception ex)
			{
				C_Exception.ShowException(ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
	}
}
