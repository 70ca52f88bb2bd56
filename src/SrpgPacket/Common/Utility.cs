using System;
using System.Globalization;

namespace SrpgPacket.Common
{
	public class Utility
	{
		/// <summary>
		/// Counts weeks starting on Monday, with week 1 being the week holding January 1.
		/// </summary>
		public static int GetWeekOfYear(DateTime time)
		{
			return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(time, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
		}
	}
}
