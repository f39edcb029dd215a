/*
 * Queries WMI for network adapters that report a MAC address and joins the chosen properties of
 * those adapters into one string.
 */
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;

namespace TalsaNix
{
	/// <summary>
	/// Summary description for C_NetAdapter.
	/// </summary>
	public class C_NetAdapter
	{
		#region Member Functions

		/// <summary>
		/// Gets the properties of NICs that have a MAC address.
		/// </summary>
		/// <param name="properties">NIC properties selected from Win32_NetworkAdapter</param>
		/// <param name="onlyFirst">Only first NIC is controled</param>
		/// <param name="nameAndValue">Write each property as name=value</param>
		/// <returns></returns>
		public static string GetMacAdddress( string properties = "*", bool onlyFirst = true, bool nameAndValue = false )
		{
			// Stays null when no adapter matches, so callers get null rather than an empty string.
			string mac = null;
			// properties goes into the WQL select list as given: "MACAddress" returns only the
			// address, and "*" returns every column.
			string queryText = "Select " + properties + " FROM Win32_NetworkAdapter WHERE MACAddress IS NOT NULL";

			using ( ManagementObjectSearcher result = new ManagementObjectSearcher( queryText ) )
			using ( ManagementObjectCollection moc = result.Get() )

			foreach ( ManagementObject mo in moc )
			{
				foreach ( PropertyData pd in mo.Properties )
				{
					if ( nameAndValue )
					{
						mac += pd.Name + "=" + pd.Value;
					}
					else
					{
						mac += pd.Value;
					}
					// With onlyFirst no line breaks are written. Otherwise every property value of
					// every adapter is followed by a line break.
					if ( !onlyFirst ) mac += "\r\n";
				}

				if ( onlyFirst )
				{
					break;
				}
			}
			return mac;
		}

		#endregion

	}
}
