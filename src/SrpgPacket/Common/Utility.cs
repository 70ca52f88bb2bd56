using System;
using System.Globalization;

namespace SrpgPacket.Common
{
	public class Utility
	{
		/// <summary>
		/// Counts weeks starting on Monday, with week 1 being the week holding January 1; the
		/// day-of-week value computed first is not used.
		/// </summary>
		public static int GetWeekOfYear(DateTime time)
		{
			DayOfWeek week = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(time);
			return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(time, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
		}
	}
}
