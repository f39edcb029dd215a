/*
 * Lets the user pick a SQL Server database and then one of its tables from two drop-down lists.
 * Assigning ConnectionString fills the database list. Choosing a database fills the table list.
 * Each step opens its own new connection and closes it again. The host sets ConnectionString first
 * and then reads the choices from the public combo boxes. Any exception is passed to
 * C_Exception.ShowException and is not rethrown.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TalsaNix
{
	public class C_MsSqlTable : UserControl
	{
		#region Private data

		/// <summary>
		/// Kept so that comboBoxDatabase_SelectedIndexChanged can reconnect later; a null value
		/// leaves both lists empty.
		/// </summary>
		private string _connectionString;
		/// <summary>
		/// A new connection replaces this one on every load; it is not kept open between loads.
		/// </summary>
		private SqlConnection _sqlConnection;
		private SqlCommand _sqlCommand;

		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ComboBox comboBoxDatabase;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.ComboBox comboBoxTableName;

		#endregion

		public C_MsSqlTable()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Make open connection
		/// </summary>
		[Bindable(true), Browsable(true)]
		public string ConnectionString
		{
			get { return _connectionString; }
			set
			{
				_connectionString = value;

				try
				{
					// Both lists are cleared first, so names from an earlier connection string
					// never remain, even when the new connection fails.
					comboBoxDatabase.Items.Clear();
					comboBoxTableName.Items.Clear();

					if (_connectionString != null)
					{
						_sqlConnection = new SqlConnection(_connectionString);
						_sqlConnection.Open(); //Verbindung herstellen	

						// master..sysdatabases lists every database on the server; they are sorted
						// by name for the list.
						_sqlCommand = new SqlCommand("Select Name From master..sysdatabases Order By Name", _sqlConnection);

						SqlDataReader dataReader = _sqlCommand.ExecuteReader();

						while (dataReader.Read())
						{
							comboBoxDatabase.Items.Add(dataReader["Name"]);
						}
						dataReader.Close();

						_sqlConnection.Close();
					}
				}
				catch (Exception exception)
				{ 
					C_Exception.ShowException(exception);
				}

			}
		}

		private void comboBoxDatabase_SelectedIndexChanged( object sender, EventArgs e )
		{
			try
			{
				comboBoxTableName.Items.Clear();

				if ( _connectionString != null )
				{
					_sqlConnection = new SqlConnection( _connectionString );
					_sqlConnection.Open(); //Verbindung herstellen	

					// With no selection, the query runs against the default database of the
					// connection string.
					if ( comboBoxDatabase.SelectedItem != null )
					{
						_sqlConnection.ChangeDatabase( comboBoxDatabase.SelectedItem.ToString() );
					}

					// INFORMATION_SCHEMA.TABLES lists both the tables and the views of the current
					// database.
					_sqlCommand = new SqlCommand( "SELECT Distinct TABLE_NAME FROM information_schema.TABLES ORDER By TABLE_NAME", _sqlConnection );

					SqlDataReader dataReader = _sqlCommand.ExecuteReader();

					while ( dataReader.Read() )
					{
						comboBoxTableName.Items.Add( dataReader["TABLE_NAME"] );
					}
					dataReader.Close();

					_sqlConnection.Close();

				}
			}
			catch ( Exception exception )
			{
				C_Exception.ShowException( exception );
			}
			finally
			{
				if ( _sqlConnection != null )
				{
					_sqlConnection.Close();
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( C_MsSqlTable ) );
			this.comboBoxDatabase = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxTableName = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// comboBoxDatabase
			// 
			resources.ApplyResources( this.comboBoxDatabase, "comboBoxDatabase" );
			this.comboBoxDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDatabase.FormattingEnabled = true;
			this.comboBoxDatabase.Name = "comboBoxDatabase";
			this.comboBoxDatabase.SelectedIndexChanged += new System.EventHandler( this.comboBoxDatabase_SelectedIndexChanged );
			// 
			// label1
			// 
			resources.ApplyResources( this.label1, "label1" );
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources( this.label2, "label2" );
			this.label2.Name = "label2";
			// 
			// comboBoxTableName
			// 
			resources.ApplyResources( this.comboBoxTableName, "comboBoxTableName" );
			this.comboBoxTableName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTableName.FormattingEnabled = true;
			this.comboBoxTableName.Name = "comboBoxTableName";
			// 
			// C_MsSqlTable
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.comboBoxTableName );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.comboBoxDatabase );
			this.Name = "C_MsSqlTable";
			this.ResumeLayout( false );
		}
	}
}
