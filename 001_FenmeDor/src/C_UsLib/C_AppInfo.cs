/*
 * Licence state of the program as the licence server gave it (C_UsLibClientPublic asks it).
 * Valid is true only when the server confirmed a licence; Code is then the edition code.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace C_UsLib
{
	public static class C_AppInfo
	{
		public class TStatValue
		{
			private C_UsLibClientPublic _client;
			private bool _valid;
			private string _code = "";
			private string _name = "";
			private string _lic;
			private string _licenseOwner;
			private string _applicationDetails;
			private string _purchaseUrl;
			private string _hid;
			private string _applicationName = Application.ProductName;
			private Version _applicationVersion = new Version(Application.ProductVersion);

			internal TStatValue(C_UsLibClientPublic client, string purchaseUrl)
			{
				_client = client;
				_purchaseUrl = purchaseUrl;
				// Identifies this computer to the licence server.
				using (MD5 md5 = MD5.Create())
				{
					byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName.ToUpperInvariant()));
					_hid = BitConverter.ToString(hash, 0, 8).Replace("-", "");
				}
			}

			internal C_UsLibClientPublic Client
			{
				get { return _client; }
			}

			public bool Valid
			{
				get { return _valid; }
				internal set { _valid = value; }
			}

			public string Code
			{
				get { return _code; }
				internal set { _code = value ?? ""; }
			}

			/// <summary>Name of the licence type.</summary>
			public string Name
			{
				get { return _name; }
				internal set { _name = value ?? ""; }
			}

			/// <summary>Licence number the server confirmed; null when there is none.</summary>
			public string Lic
			{
				get { return _lic; }
				internal set { _lic = value; }
			}

			public string LicenseOwner
			{
				get { return _licenseOwner; }
				internal set { _licenseOwner = value; }
			}

			/// <summary>Usage statistics, sent to the licence server with the next request.</summary>
			public string ApplicationDetails
			{
				get { return _applicationDetails; }
				set { _applicationDetails = value; }
			}

			public string PurchaseUrl
			{
				get { return _purchaseUrl; }
			}

			public string Hid
			{
				get { return _hid; }
			}

			public string ApplicationName
			{
				get { return _applicationName; }
			}

			public Version ApplicationVersion
			{
				get { return _applicationVersion; }
			}
		}
	}
}
