/*
 * Ads module of the main window: it holds the licence state it was given (StatValue) and whether
 * it is switched on (Enabled). FormMain sets both once the licence state is known.
 */
using C_UsLib;

namespace FenmeDor
{
	public class C_Adwords
	{
		private C_AppInfo.TStatValue _statValue;
		private bool _enabled;

		public C_AppInfo.TStatValue StatValue
		{
			get { return _statValue; }
			set { _statValue = value; }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}
	}
}
