/*
 * A login dialog that builds a SQL Server connection string from its controls, either for a named
 * database on a server or for an attached database file. The constructor selects the first
 * database type and starts a background worker that lists servers into the server box. Every input
 * handler calls CreateConnectionString, which rebuilds the string, shows a masked copy below the
 * tabs and raises _connectionStringChanged when server or credentials differ from the last build.
 * Entering the database box then reloads the database list through GetDatabases, and the
 * ConnectionString getter rebuilds the string from the controls on every read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.Common;


namespace TalsaNix
{
	public partial class FormLoginMsSql : I_Form
	{
		private DraleZo.C_TabControl c_TabControl1;

		private System.Windows.Forms.TabPage tabPageDatabase;
		private ComboBox comboBoxDatabaseName;
		private Label label3;

		private TabPage tabPageDatabaseFile;
		private Label label2;
		private TextBox textBoxDatabaseFile;

		private Panel panel1;
		private Label label1;
		private ComboBox comboBoxDatabaseType;
		private Button buttonCancel;
		private Button buttonLogin;
		private GroupBox groupBoxLoginServer;
		private CheckBox checkBoxDatabasePasswordRemember;
		public System.Windows.Forms.TextBox				textBoxDatabasePassword;
		private TextBox textBoxDatabaseUser;
		private Label label5;
		private Label label6;
		private RadioButton radioButtonDatabaseWindows;
		private RadioButton radioButtonDatabaseMsSql;
		private GroupBox groupBoxLogOn;
		private CheckBox checkBoxPassword;
		public System.Windows.Forms.TextBox				textBoxPassword;
		private TextBox textBoxUserName;
		private Label labelPassword;
		private Label labelUserName;
		private RadioButton radioButtonAuthentWindows;
		private RadioButton radioButtonAuthentSQLServer;
		private Button buttonBrowse;
		private Button buttonTest;
		private System.ComponentModel.BackgroundWorker backgroundWorkerServers;
		private OpenFileDialog openFileDialog;
		private ComboBox comboBoxServer;
		private Label label4;
		private Label label7;
		private Label labelConnectionString;
		private Label labelError;

		/// <summary>
		/// Last string built by CreateConnectionString; it is "" when building failed.
		/// </summary>
		private String _connectionString;
		/// <summary>
		/// Set by CreateConnectionString and cleared by comboBoxDatabaseName_Enter, so the database
		/// list reloads at most once per change of server or credentials.
		/// </summary>
		private bool   _connectionStringChanged;
		/// <summary>
		/// Built string with Initial Catalog removed; it starts null, so the first successful build
		/// always sets the change flag.
		/// </summary>
		private String _lastListInputs;

		public FormLoginMsSql()
		{
			InitializeComponent();

			I_FormUtils.SetColorLineOnControl(this, null);
			I_FormUtils.SetColorLineOnControl(this, tabPageDatabaseFile);

			// Changing the index from -1 raises SelectedIndexChanged, which picks the server tab
			// and builds the first string.
			comboBoxDatabaseType.SelectedIndex = 0;

			// The wait cursor stays until backgroundWorkerServers_RunWorkerCompleted resets it.
			this.Cursor = Cursors.WaitCursor;
			backgroundWorkerServers.RunWorkerAsync();
		}

		[Browsable(true), Bindable(true)]
		public string ConnectionString
		{
			// Rebuilt on each read, so callers get the current controls, and a value given to the
			// setter lasts only until the next read.
			get 
			{
				_connectionString = CreateConnectionString();
				return _connectionString;
			}
			set 
			{
				_connectionString = value;
				// The value is parsed but only the stored string is kept, and the next get
				// replaces it.
				SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(_connectionString);

			}
		}

		/// <summary>
		/// Builds the string from whichever tab the type selects, records whether the list inputs
		/// changed, and writes a masked copy to labelConnectionString; any build error leaves the
		/// result "".
		/// </summary>
		private string CreateConnectionString()
		{
			String connection = "";

			try 
			{
				labelError.Text = "";

				SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

				int index = comboBoxDatabaseType.SelectedIndex;

				// Index 1 attaches the file in textBoxDatabaseFile through a user instance and
				// uses the file tab's credentials; any other index uses the server tab's
				// credentials and database name.
				if (index == 1) 
				{
					builder.DataSource = comboBoxServer.Text ;

					builder.UserInstance = true;
					builder.AttachDBFilename = textBoxDatabaseFile.Text;

					if (radioButtonAuthentSQLServer.Checked)
					{
						builder.IntegratedSecurity = false;
						builder.UserID				= textBoxUserName.Text;
						builder.Password			= textBoxPassword.Text;
					}
					else
					{
						builder.IntegratedSecurity = true;
					}

				}
				else
				{
					builder.UserInstance = false;
					builder.DataSource	= comboBoxServer.Text;

					if (radioButtonDatabaseMsSql.Checked)
					{
						builder.IntegratedSecurity = false;
						builder.UserID				= textBoxDatabaseUser.Text;
						builder.Password			= textBoxDatabasePassword.Text;
					}
					else
					{
						builder.IntegratedSecurity = true;
					}

					// An empty name leaves Initial Catalog out, so the login's default database is
					// used.
					if (!String.IsNullOrEmpty(comboBoxDatabaseName.Text))
					{
						builder.InitialCatalog = comboBoxDatabaseName.Text;
					}
				}

				connection = builder.ConnectionString;

				// Marks the inputs as changed so that entering the database list reloads it with
				// the new server and credentials; a changed database name alone does not count.
				SqlConnectionStringBuilder listInputs = new SqlConnectionStringBuilder(connection);
				// Example: changing only the database from A to B gives the same stripped string,
				// so no reload; changing the user from "sa" to "sb" differs and sets the flag.
				listInputs.Remove("Initial Catalog");
				if (listInputs.ConnectionString != _lastListInputs)
				{
					_lastListInputs = listInputs.ConnectionString;
					_connectionStringChanged = true;
				}
			}
			catch {}

			try
			{
				SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connection);

				// Display copy: with SQL login, the password shows as five asterisks only when
				// user and password are both filled, otherwise the password key is dropped; with
				// integrated security, user and password keys are removed.
				if (builder.IntegratedSecurity == false)
				{
					if (!String.IsNullOrEmpty(builder.UserID) && !String.IsNullOrEmpty(builder.Password))
					{
						builder.Password = "*****";
					}
					else
					{
						builder.Remove("Password");
					}
				}
				else
				{
					builder.Remove("UserID");
					builder.Remove("Password");
				}

				labelConnectionString.Text = builder.ConnectionString;
			}
			catch 
			{
				labelConnectionString.Text = "";
			}
			// Stored even when building failed, so GetDatabases then works from "".
			_connectionString = connection;

			return connection;
		}
		
		private void comboBoxDatabaseType_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = comboBoxDatabaseType.SelectedIndex;

			if (index == 1) 
			{
				c_TabControl1.SelectedTab = tabPageDatabaseFile;
			}
			else
			{
				c_TabControl1.SelectedTab = tabPageDatabase;
			}

			CreateConnectionString();
		}

		private void buttonTest_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				SqlConnection conn = null;

				try
				{
					// Reading the property rebuilds the string from the current controls.
					conn = new SqlConnection(this.ConnectionString);
					conn.Open();

					// Only success or failure of running this query matters; its rows are not
					// read.
					SqlCommand comm = new SqlCommand("SELECT Distinct TABLE_NAME FROM information_schema.TABLES ORDER By TABLE_NAME", conn);

					comm.ExecuteNonQuery();
					conn.Close();

					I_MessageBox.Show(TalsaNix.Properties.Resources.ConnectionOk);
				}
				catch (Exception ex)
				{
					I_MessageBox.Show(String.Format(TalsaNix.Properties.Resources.ConnectionError, ex.Message));
				}
				finally
				{
					try
					{
						if (conn != null) conn.Close();
					}
					catch { }

					this.Cursor = Cursors.Default;
				}
			}
			catch (Exception ex)
			{
				C_Exception.ShowException(ex);
			}
		}

		private void backgroundWorkerServers_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs off the UI thread; the result reaches RunWorkerCompleted, which updates the
			// controls.
			e.Result = C_Data.GetServers(false, false);
		}

		private void backgroundWorkerServers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				comboBoxServer.Items.Clear();

				// A null result leaves the server list empty and the typed text unchanged.
				if (e.Result != null)
				{
					string[] s = (string[])e.Result;
					foreach (string server in s)
					{
						comboBoxServer.Items.Add(server);
					}
				}

				if (comboBoxServer.Items.Count > 0) 
				{
					// Selecting the first server changes the combo text, whose TextChanged handler
					// rebuilds the string.
					comboBoxServer.SelectedIndex = 0;
				}
			}
			catch { }
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void comboBoxServer_SelectedIndexChanged(object sender, EventArgs e)
		{
			GetDatabases();
		}

		/// <summary>
		/// Fills the database box from master..sysdatabases using the current string; any failure
		/// shows its message in labelError and leaves the box empty.
		/// </summary>
		private void GetDatabases()
		{
			SqlConnection conn = null;
			try
			{
				this.Cursor = Cursors.WaitCursor;

				labelError.Text = "";
				comboBoxDatabaseName.Items.Clear();

				// Refreshes _connectionString before it is read on the next line.
				CreateConnectionString();

				SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(_connectionString);
				// Caps the wait for an unreachable server at 10 seconds.
				builder.ConnectTimeout = 10;

				conn = new SqlConnection(builder.ConnectionString);

				conn.Open();

				SqlCommand command = new SqlCommand("Select Name From master..sysdatabases Order By Name", conn);
				SqlDataReader reader = command.ExecuteReader();

				while (reader.Read()) 
				{
					comboBoxDatabaseName.Items.Add(reader["Name"]);
				}

				reader.Close();
			}
			catch (Exception ex)
			{
				labelError.Text = ex.Message;
			}
			finally
			{
				// Errors while closing are ignored so the cursor is always restored.
				try
				{
					conn.Close();
				}
				catch { }

				this.Cursor = Cursors.Default;
			}
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Setting the text raises TextChanged, which rebuilds the string with the new
				// file.
				textBoxDatabaseFile.Text = openFileDialog.FileName;
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Each input handler from here on rebuilds the string, keeping the preview and change flag
		/// current.
		/// </summary>
		private void radioButtonDatabaseWindows_CheckedChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		private void radioButtonDatabaseMsSql_CheckedChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		private void textBoxDatabaseUser_TextChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		private void textBoxDatabasePassword_TextChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		private void comboBoxDatabaseName_SelectedIndexChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		private void textBoxDatabaseFile_TextChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		private void radioButtonAuthentWindows_CheckedChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		private void radioButtonAuthentSQLServer_CheckedChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		private void textBoxUserName_TextChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		private void textBoxPassword_TextChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		private void comboBoxServer_TextChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		private void comboBoxServer_Leave(object sender, EventArgs e)
		{
		
		}


		/// <summary>
		/// Releases the components container created in InitializeComponent.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void comboBoxServer_SelectedIndexChanged_1(object sender, EventArgs e)
		{

		}

		private void comboBoxDatabaseName_Enter(object sender, EventArgs e)
		{
			// The flag is cleared even if loading failed, so a retry waits for another change of
			// server or credentials.
			if (_connectionStringChanged)
			{
				GetDatabases();
			}

			_connectionStringChanged = false;
		}
	}
}
