/*
 * Holds a user's login details and that user's rights, and turns the rights into XML or encrypted
 * XML for storage. C_User carries the account data and one C_UserRights object. Making the user an
 * admin sets every right on that object to true. In C_UserRights every right starts as true, but
 * most rights getters return false until IsAuthenticated is set. Only LoginEnabled, IsAdmin and
 * UserLogin can be read before login. Rights are stored as XML through C_Serialization and can
 * also go through C_AesEncryption.
 */
using System;

namespace TalsaNix
{
	/// <summary>
	/// Class control user login and user settings
	/// </summary>
	public class C_User
	{
		#region Private data

		/// <summary>
		/// The constructor does not set this, so it stays Guid.Empty until it is assigned.
		/// </summary>
		private Guid _userGuid = Guid.Empty;
		private string _userLogin;
		private string _userName;
		private string _userPassword;
		private bool _userActive = true;
		private bool _isAdmin = false;
		/// <summary>
		/// May be null; IsAdmin checks for null before it calls SetAdmin.
		/// </summary>
		C_UserRights _userRights;

		#endregion

		#region Constructors

		/// <summary>
		/// The defaults make an active, non-admin user. Passing userAdmin true only stores the
		/// flag; the rights are raised on the next IsAdmin read or write.
		/// </summary>
		public C_User( string userLogin, string userName, string userPassword, C_UserRights userRights, bool userActive = true, bool userAdmin = false )
		{
			_userLogin = userLogin;
			_userName = userName;
			_userPassword = userPassword;
			_userRights = userRights;
			_userActive = userActive;
			_isAdmin = userAdmin;
		}

		#endregion

		#region Properties

		public Guid UserGuid
		{
			get { return _userGuid; }
			set { _userGuid = value; }
		}

		public string UserLogin
		{
			get { return _userLogin; }
			set { _userLogin = value; }
		}

		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}

		public string UserPassword
		{
			get { return _userPassword; }
			set { _userPassword = value; }
		}

		public bool UserActive
		{
			get { return _userActive; }
			set { _userActive = value; }
		}

		public bool IsAdmin
		{
			// Reading this has a side effect: for an admin with a rights object, each read sets
			// every right back to true and undoes any single right turned off in between.
			get { if ( _isAdmin && UserRights != null ) UserRights.SetAdmin(); return _isAdmin; }
			set { _isAdmin = value; if ( _isAdmin && UserRights != null ) UserRights.SetAdmin(); }
		}

		public C_UserRights UserRights
		{
			get { return _userRights; }
			set { _userRights = value; }
		}

		#endregion
	}
	#region UserRights class
	/// <summary>
	/// User rights for TalsaNix.
	/// </summary>
	/// <remarks>
	/// Class is serializable to saving as string and have to have maximum of properties as "get;" and "set;".
	/// 
	/// When set IsAdmin field value to true, then all user rigths field are set on true too.
	/// </remarks>
	public class C_UserRights
	{
		#region Private data
		private string _userLogin;
		/// <summary>
		/// Starts as false and has a public getter and setter, so XML storage writes and restores
		/// it along with the rights.
		/// </summary>
		private bool _isAuthenticated;
		private bool _isAdmin;
		/// <summary>
		/// Every right starts as true. The authentication check in the getters, not these defaults,
		/// is what withholds the rights before login.
		/// </summary>
		private bool _loginEnabled = true;
		private bool _changingServerSettings = true;
		private bool _campaignEditEnabled = true;
		private bool _campaignSendingEnabled = true;
		private bool _addressEditEnabled = true;
		private bool _addressImportEnabled = true;
		private bool _addressExportEnabled = true;
		private bool _blockListEditEnabled = true;
		private bool _settingsEditEnabled = true;
		private bool _setUsersEnabled = true;
		#endregion

		#region Constructors
		public C_UserRights()
		{ }
		public C_UserRights( string userName )
		{
			this._userLogin = userName;
			// A login of "admin" in any letter case gets full rights at construction. Setting
			// UserLogin later never triggers this.
			if ( _userLogin != null && _userLogin.ToLower() == "admin" )
			{
				SetAdmin();
			}
		}
		#endregion

		#region Functions

		/// <summary>
		/// Setting all values to maximum rights for admistrator
		/// </summary>
		public void SetAdmin()
		{
			// Sets every field except _isAuthenticated and _userLogin, so rights that depend on
			// login still read false until the user is authenticated.
			_isAdmin = true;
			_loginEnabled = true;
			_changingServerSettings = true;
			_campaignEditEnabled = true;
			_campaignSendingEnabled = true;
			_addressEditEnabled = true;
			_addressImportEnabled = true;
			_addressExportEnabled = true;
			_blockListEditEnabled = true;
			_settingsEditEnabled = true;
			_setUsersEnabled = true;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Is administrator user
		/// </summary>
		/// <remarks>
		/// Including all rights
		/// </remarks>
		public bool IsAdmin
		{
			// As with C_User.IsAdmin, each read sets all rights back to true, so an admin cannot
			// keep a single right turned off. Setting false only clears the flag and leaves the
			// rights as they are.
			get { if ( _isAdmin ) SetAdmin(); return _isAdmin; }
			set { _isAdmin = value; if ( _isAdmin ) SetAdmin(); }
		}

		/// <summary>
		/// Set users enanbled
		/// </summary>
		public bool SetUsersEnabled
		{
			// Before authentication this returns false whatever value is stored. The setter stores
			// the value either way, and the other login-gated rights below work the same way.
			get { if ( !_isAuthenticated ) return false; return _setUsersEnabled; }
			set { _setUsersEnabled = value; }
		}

		/// <summary>
		/// User is authenticated
		/// </summary>
		public bool IsAuthenticated
		{
			get { return _isAuthenticated; }
			set { _isAuthenticated = value; }
		}

		/// <summary>
		/// User login is enabled
		/// </summary>
		public bool LoginEnabled
		{ 
			// Not tied to authentication, so it can be checked before the user logs in.
			get { return _loginEnabled; }
			set { _loginEnabled = value; }
		}

		/// <summary>
		/// User can change application settings
		/// </summary>
		public bool ChangingServerSettings
		{
			get { if ( !_isAuthenticated ) return false; return _changingServerSettings; }
			set { _changingServerSettings = value; }
		}

		/// <summary>
		/// User can edit campaign and saving to database
		/// </summary>
		public bool CampaignEditEnabled
		{
			get { if ( !_isAuthenticated ) return false; return _campaignEditEnabled; }
			set { _campaignEditEnabled = value; }
		}

		/// <summary>
		/// User can send campaign
		/// </summary>
		public bool CampaignSendingEnabled
		{
			get { if ( !_isAuthenticated ) return false; return _campaignSendingEnabled; }
			set { _campaignSendingEnabled = value; }
		}

		/// <summary>
		/// User can edit address data, nulling, verification and import
		/// </summary>
		public bool AddressEditEnabled
		{
			get { if ( !_isAuthenticated ) return false; return _addressEditEnabled; }
			set { _addressEditEnabled = value; }
		}

		/// <summary>
		/// User can import data address and blockedlist from file to database
		/// </summary>
		public bool AddressImportEnabled
		{
			get { if ( !_isAuthenticated ) return false; return _addressImportEnabled; }
			set { _addressImportEnabled = value; }
		}

		/// <summary>
		/// User can export address and blockedlist from database to file
		/// </summary>
		public bool AddressExportEnabled
		{
			get { if ( !_isAuthenticated ) return false; return _addressExportEnabled; }
			set { _addressExportEnabled = value; }
		}

		/// <summary>
		/// User can edit/delete BlockList data
		/// </summary>
		public bool BlockListEditEnabled
		{
			get { if ( !_isAuthenticated ) return false; return _blockListEditEnabled; }
			set { _blockListEditEnabled = value; }
		}

		/// <summary>
		/// User name
		/// </summary>
		public string UserLogin
		{
			get { return _userLogin; }
			set { _userLogin = value; }
		}

		/// <summary>
		/// User_Guid of the logged-in user, the key of his own rows in Table_Setting
		/// </summary>
		public Guid UserGuid { get; set; }

		/// <summary>
		/// Editing application main and e-mail settings
		/// </summary>
		public bool SettingsEditEnabled
		{
			get { if ( !_isAuthenticated ) return false; return _settingsEditEnabled; }
			set { _settingsEditEnabled = value; }
		}
		#endregion

		#region Public functions

		/// <summary>
		/// Serialize data to transfer in C_UserRights class via application settings and database property settings field
		/// </summary>
		public string ToXml()
		{
			// XmlSerializer reads the public properties through their getters, so an
			// unauthenticated object writes its login-gated rights as false.
			return C_Serialization.Serialize( this );
		}

		public string ToEncryptedXml()
		{
			// FromEncryptedXml undoes this by calling C_AesEncryption.Decrypt and then FromXml.
			return SoldeDex.C_AesEncryption.Encrypt( ToXml() );
		}

		public static C_UserRights FromXml( string xmlString )
		{
			// A null string gives null here, and the is check returns null for anything that is
			// not a C_UserRights.
			object obj = C_Serialization.Deserialize( xmlString, typeof( C_UserRights ));
			if ( obj is C_UserRights ) return obj as C_UserRights;
			return null;
		}

		public static C_UserRights FromEncryptedXml( string xmlString )
		{
			string xml = SoldeDex.C_AesEncryption.Decrypt( xmlString );
			return FromXml( xml );
		}

		#endregion
	}

		#endregion
}
