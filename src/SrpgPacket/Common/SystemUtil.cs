using System;
using System.Globalization;

namespace SrpgPacket.Common
{
	/// <summary>
	/// Small formatting and date helpers shared by the data classes.
	/// </summary>
	public static class SystemUtil
	{
		/// <summary>
		/// The number with thousands separators, for example 1234567 gives "1,234,567".
		/// </summary>
		public static string GetAddCommaText(int value)
		{
			return value.ToString("#,0", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Midnight of the coming Monday; on a Monday it is the Monday a week later.
		/// </summary>
		public static DateTime GetMondayDate()
		{
			DateTime today = DateTime.Today;
			return today.AddDays(7 - ((int)today.DayOfWeek + 6) % 7);
		}
	}
}
