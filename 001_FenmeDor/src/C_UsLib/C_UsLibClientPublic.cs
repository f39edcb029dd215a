/*
 * Licence client of the program. When created it asks the licence server (HTTP POST to the URL in
 * the user setting LicenseServerUrl) about this computer and the stored licence number, then calls
 * the owner form back: Lup(statValue) with the state, and LBad() when no licence was confirmed
 * (server refused, unreachable or not set), in which case statValue.Valid is false.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace C_UsLib
{
	public class C_UsLibClientPublic
	{
		private Form _owner;
		private string _productCodes;
		private string _purchaseUrl;
		private C_UsLibClientPublic _instance;

		public C_UsLibClientPublic(Form owner, string productCodes, string purchaseUrl)
		{
			_owner = owner;
			_productCodes = productCodes;
			_purchaseUrl = purchaseUrl;
			C_AppInfo.TStatValue statValue = Ask(C_Functions.GetUserValueString("LicenseNumber", null), null);
			_instance = this;
			CallOwner("Lup", statValue);
			if (!statValue.Valid)
			{
				CallOwner("LBad");
			}
		}

		public C_UsLibClientPublic Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// Asks the server to activate the licence number; when it confirms it, the number is stored
		/// and the owner gets the new state through Lup.
		/// </summary>
		internal C_AppInfo.TStatValue Activate(string lic, string applicationDetails)
		{
			C_AppInfo.TStatValue statValue = Ask(lic, applicationDetails);
			if (statValue.Valid)
			{
				C_Functions.SetUserValue("LicenseNumber", lic);
				CallOwner("Lup", statValue);
			}
			return statValue;
		}

		private C_AppInfo.TStatValue Ask(string lic, string applicationDetails)
		{
			C_AppInfo.TStatValue statValue = new C_AppInfo.TStatValue(this, _purchaseUrl);
			statValue.ApplicationDetails = applicationDetails;
			string url = C_Functions.GetUserValueString("LicenseServerUrl", null);
			if (string.IsNullOrEmpty(url))
			{
				return statValue;
			}
			try
			{
				NameValueCollection values = new NameValueCollection();
				values.Add("codes", _productCodes);
				values.Add("hid", statValue.Hid);
				values.Add("app", statValue.ApplicationName);
				values.Add("ver", statValue.ApplicationVersion.ToString());
				values.Add("lic", lic ?? "");
				values.Add("details", applicationDetails ?? "");
				byte[] answer;
				using (WebClient webClient = new WebClient())
				{
					answer = webClient.UploadValues(url, values);
				}
				// <License><Valid/><Code/><Name/><Lic/><LicenseOwner/></License>
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(Encoding.UTF8.GetString(answer));
				XmlElement license = doc.DocumentElement;
				bool valid;
				statValue.Valid = bool.TryParse(license["Valid"]?.InnerText, out valid) && valid;
				if (statValue.Valid)
				{
					statValue.Code = license["Code"]?.InnerText;
					statValue.Name = license["Name"]?.InnerText;
					statValue.Lic = license["Lic"]?.InnerText;
					statValue.LicenseOwner = license["LicenseOwner"]?.InnerText;
				}
			}
			catch (Exception)
			{
				statValue.Valid = false;
			}
			return statValue;
		}

		private void CallOwner(string method, params object[] args)
		{
			_owner.GetType().GetMethod(method).Invoke(_owner, args);
		}
	}
}
