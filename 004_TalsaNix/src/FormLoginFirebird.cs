/*
 * Edits a Firebird connection string in two directions: editing a field rebuilds the string shown
 * in the text box through CreateConnectionString, and editing that text box parses the string back
 * into the fields. The string built from the fields carries a masked password. The real password
 * is kept in _hidenPassword and put back only by ConnectionStringWithPassword, which both the test
 * and the login path use. Two flags stop the text box and the fields from updating each other in a
 * loop. Changing the host name also switches the server type, and login closes the dialog with OK
 * only after a test connection opens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;

namespace TalsaNix
{
	public partial class FormLoginFirebird : I_Form
	{
		/// <summary>
		/// Distinct host names from the stored "ServersFirebird" value; the HashSet drops
		/// duplicates, so "localhost;localhost" lists one entry.
		/// </summary>
		private HashSet<string> _serverList;

		public FormLoginFirebird()
		{
			InitializeComponent();
			I_FormUtils.SetColorLineOnControl(this, null);
			I_FormUtils.SetColorLineOnControl(this, panelRemoteConnection);

			// Any failure leaves the host list unbound and is ignored.
			try
			{
				string[] vals = C_Functions.GetUserValueStrings("ServersFirebird", "localhost;127.0.0.1", ";");
				_serverList = new HashSet<string>(vals);
				comboBoxFbServer.DataSource = new BindingSource(_serverList, null);
			}
			catch
			{ }

			try
			{
				// Pairs each server-type name with its value so the combo shows names (Key) and
				// yields enum values (Value); Enum.GetNames and Enum.GetValues return entries in
				// the same order, and a failed add is skipped so the rest still load.
				string[] fbsNames = Enum.GetNames(typeof(FbServerType));
				Array fbsValues = Enum.GetValues(typeof(FbServerType));
				Dictionary<string, FbServerType> dict = new Dictionary<string, FbServerType>();
				for (int fbsNameI = 0; fbsNameI < fbsNames.Length; fbsNameI++)
				{
					try
					{
						dict.Add(fbsNames[fbsNameI], (FbServerType)fbsValues.GetValue(fbsNameI));
					}
					catch { }
				}
				comboBoxServerType.DataSource = new BindingSource(dict, null);
				comboBoxServerType.DisplayMember = "Key";
				comboBoxServerType.ValueMember = "Value";
			}
			catch
			{ }
			CreateConnectionString();
		}

		/// <summary>
		/// Reading gives the string with the real password restored. Writing first sets the text
		/// box, whose handler parses most fields, then also sets the password, the server type and
		/// the charset; setting the password box rebuilds the shown string with the password
		/// masked.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return ConnectionStringWithPassword;
			}
			set
			{
				textBoxConnectionString.Text = value;
				try
				{
					var bldr = new FbConnectionStringBuilder(textBoxConnectionString.Text);

					try
					{
						_changeDatasourceEnabled = false;
						comboBoxFbServer.SelectedIndex = -1;
						_changeDatasourceEnabled = true;
					}
					catch
					{ }

					_hidenPassword = bldr.Password;
					comboBoxFbServer.Text = bldr.DataSource;
					// Called directly so the server type is derived from the host and the string
					// is rebuilt; the next line then replaces the derived type with the one from
					// the string.
					comboBoxFbServer_TextUpdate(this, new EventArgs());
					comboBoxServerType.SelectedValue = bldr.ServerType;
					textBoxCharset.Text = bldr.Charset;
					textBoxUserName.Text = bldr.UserID;
					textBoxPassword.Text = bldr.Password;
					textBoxDatabase.Text = bldr.Database;
				}
				catch
				{ }
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// False while code clears the host list selection, so comboBoxServer_SelectedIndexChanged
		/// ignores that change.
		/// </summary>
		private bool _changeDatasourceEnabled = true;

		/// <summary>
		/// False while the text box contents are parsed back into the fields, so their TextChanged
		/// handlers don't rebuild and overwrite the text being edited.
		/// </summary>
		private bool _enableChangeConnectionString = true;

		private void CreateConnectionString()
		{
			if (_enableChangeConnectionString)
			{
				try
				{
					// Stays Default when nothing is selected or the item isn't a name/value pair.
					FbServerType serverType = FbServerType.Default;
					if (comboBoxServerType.SelectedItem != null)
					{
						try
						{
							KeyValuePair<string, FbServerType> kvp = (KeyValuePair<string, FbServerType>)comboBoxServerType.SelectedItem;
							serverType = kvp.Value;
						}
						catch
						{ }
					}
					// The out argument refreshes _hidenPassword from the password box on every
					// rebuild.
					string connStr = CreateConnectionStringFirebird(textBoxDatabase.Text, out _hidenPassword, textBoxUserName.Text, textBoxPassword.Text,
						comboBoxFbServer.Text, serverType, textBoxCharset.Text);
					// Keeps the other settings of the shown string (port, role, ...) and overrides
					// only the edited keys; an empty or unparsable string uses the template.
					FbConnectionStringBuilder current = null;
					try
					{
						current = new FbConnectionStringBuilder(textBoxConnectionString.Text);
					}
					catch
					{ }
					if (current != null && current.Count > 0)
					{
						FbConnectionStringBuilder built = new FbConnectionStringBuilder(connStr);
						current.UserID = built.UserID;
						current.Password = built.Password;
						current.Database = built.Database;
						current.DataSource = built.DataSource;
						current.ServerType = built.ServerType;
						current.Charset = built.Charset;
						connStr = current.ConnectionString;
					}
					textBoxConnectionString.Text = connStr;
				}
				catch (Exception ex)
				{
					C_Exception.ShowException(ex);
				}
			}
		}

		/// <summary>
		/// Starts from a template of fixed defaults (dialect 3, pooling, packet size) and overrides
		/// the keys the user can edit. If the template fails to parse, an empty builder is used and
		/// only the keys set here appear. The string gets asterisks as its password, and the real
		/// one comes back through hidenPassword; CreateConnectionString passes no port, so the port
		/// is 3050 here, and CreateConnectionString keeps the port already in the shown string.
		/// </summary>
		public static string CreateConnectionStringFirebird(string database, out string hidenPassword, string userName = "SYSDBA", string password = "masterkey", string server = "localhost",
			FirebirdSql.Data.FirebirdClient.FbServerType serverType = FirebirdSql.Data.FirebirdClient.FbServerType.Default,
			string charSet = "utf-8", int port = 3050)
		{
			hidenPassword = null;
			string connStr = "User=SYSDBA;Password=masterkey;Database=SampleDatabase.fdb;DataSource=localhost;\r\nPort=3050;Dialect=3;Charset=NONE;Role=;Connection lifetime=15;Pooling=true;\r\nMinPoolSize=0;MaxPoolSize=50;Packet Size=8192;ServerType={0};";
			FbConnectionStringBuilder bldr = null;
			try
			{
				bldr = new FbConnectionStringBuilder(connStr);
			}
			catch
			{
				bldr = new FbConnectionStringBuilder();
			}

			hidenPassword = password;

			bldr.UserID = userName;
			bldr.Password = "*********";
			bldr.Database = database;
			bldr.DataSource = server;
			bldr.ServerType = serverType;
			bldr.Port = port;
			bldr.Charset = charSet;
			connStr = bldr.ConnectionString;
			return connStr;
		}

		private void buttonBrowseDb_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(textBoxDatabase.Text))
			{
				// Opens the dialog at the folder and file already entered.
				openFileDialogDatabase.InitialDirectory = Path.GetDirectoryName(textBoxDatabase.Text);
				openFileDialogDatabase.FileName = Path.GetFileName(textBoxDatabase.Text);
			}
			if (openFileDialogDatabase.ShowDialog() == DialogResult.OK)
			{
				textBoxDatabase.Text = openFileDialogDatabase.FileName;
			}
		}

		private void comboBoxServer_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_changeDatasourceEnabled)
			{
				// Used when nothing is selected: SelectedValue is null, ToString throws, and the
				// catch keeps this value, which selects Embedded.
				string comboBoxFbServerText = "127.0.0.1";
				try
				{
					comboBoxFbServerText = comboBoxFbServer.SelectedValue.ToString();
				}
				catch { }
				ChangeServerType(comboBoxFbServerText);
				CreateConnectionString();
			}
		}

		private void ChangeServerType(string serverName)
		{
			if (serverName == null)
				serverName = "";
			switch (serverName.ToLower())
			{
				case "localhost":
				case "127.0.0.1":
					comboBoxServerType.SelectedValue = FbServerType.Embedded;
					break;
				default:
					comboBoxServerType.SelectedValue = FbServerType.Default;
					break;
			}
		}

		private void textBoxDatabase_TextChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		private void textBoxUserName_TextChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		private string _hidenPassword;
		private void textBoxPassword_TextChanged(object sender, EventArgs e)
		{
			// Stored here as well because the rebuild is skipped while the text box is being
			// parsed.
			_hidenPassword = textBoxPassword.Text;
			CreateConnectionString();
		}

		private void textBoxCharset_TextChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		/// <summary>
		/// Parses a hand-edited string back into the fields. The password is not read back, since
		/// the shown one is masked, and the server type is derived again from the host name rather
		/// than taken from the string. Text that can't be parsed is ignored, and the fields keep
		/// their values.
		/// </summary>
		private void textBoxConnectionString_TextChanged(object sender, EventArgs e)
		{
			try
			{
				_enableChangeConnectionString = false;
				var bldr = new FbConnectionStringBuilder(textBoxConnectionString.Text);

				try
				{
					_changeDatasourceEnabled = false;
					comboBoxFbServer.SelectedIndex = -1;
					_changeDatasourceEnabled = true;
				}
				catch
				{ }

				comboBoxFbServer.Text = bldr.DataSource;
				comboBoxFbServer_TextUpdate(this, new EventArgs());
				textBoxDatabase.Text = bldr.Database;
				textBoxUserName.Text = bldr.UserID;
				textBoxCharset.Text = bldr.Charset;
			}
			catch
			{

			}
			finally
			{
				// Reset in finally so a parse failure can't leave rebuilding switched off.
				_enableChangeConnectionString = true;
			}
		}

		private void linkLabelConnectionString_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Passes the resource text to the shell; failures to open it are ignored.
				Process.Start(TalsaNix.Properties.Resources.ConnectionStringDescription);
			}
			catch
			{ }
		}

		private void buttonTestConnection_Click(object sender, EventArgs e)
		{
			TestConnection();
		}

		/// <summary>
		/// Opens and closes a connection with the real password; errors are shown and give false,
		/// and showMessage only controls the success message.
		/// </summary>
		private bool TestConnection(bool showMessage = true)
		{
			bool res = false;
			try
			{
				FbConnection conn = new FbConnection(ConnectionStringWithPassword);
				conn.Open();
				conn.Close();
				res = true;
				if (showMessage)
					I_MessageBox.Show(TalsaNix.Properties.Resources.ConnectionIsOk);
			}
			catch (Exception ex)
			{
				C_Exception.ShowException(ex);
			}
			return res;
		}

		/// <summary>
		/// Puts the stored real password into the shown string; if the text can't be parsed, it is
		/// returned unchanged.
		/// </summary>
		public string ConnectionStringWithPassword
		{
			get
			{
				string conn = textBoxConnectionString.Text;
				try
				{
					FbConnectionStringBuilder bldr = new FbConnectionStringBuilder(conn);
					bldr.Password = _hidenPassword;
					conn = bldr.ConnectionString;
				}
				catch
				{ }
				return conn;
			}
		}

		private void buttonLogin_Click(object sender, EventArgs e)
		{
			// buttonLogin's DialogResult is OK and the button assigns it to the form when clicked;
			// resetting it to None keeps the dialog open when the test fails.
			DialogResult = DialogResult.None;
			bool connectOk = TestConnection(false);
			if (connectOk)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void comboBoxServerType_SelectedIndexChanged(object sender, EventArgs e)
		{
			CreateConnectionString();
		}

		/// <summary>
		/// Raised as the user types a host, so the server type follows the host name.
		/// </summary>
		private void comboBoxFbServer_TextUpdate(object sender, EventArgs e)
		{
			ChangeServerType(comboBoxFbServer.Text);
			CreateConnectionString();
		}

		private void linkLabelCreateDatabase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				string message = TalsaNix.Properties.Resources.CreateDatabase;
				try
				{
					// The database path fills the {0} placeholder; if formatting fails, the
					// message is shown unformatted.
					message = string.Format(message, textBoxDatabase.Text);
				}
				catch
				{ }
				if (MessageBox.Show(this, message, TalsaNix.Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
					return;
			}
			catch (Exception ex)
			{
				C_Exception.ShowException(ex);
			}
		}
	}
}
