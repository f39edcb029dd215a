/*
 * Marks a member with the name of the group it is shown under (e.g. the ad placement modes of
 * C_HtmlAd.ModeEnum).
 */
using System;

namespace FenmeDor.XmlData
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public class XmlDataGroupAttribute : Attribute
	{
		private string _name;

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
	}
}
