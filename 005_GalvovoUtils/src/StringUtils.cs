/*
 * Converts DateTime values to and from fixed-width digit strings: dates as year, month and day
 * (YYYYMMGG) and times as hour, minute and second (HHMMSS).
 */
using System;

namespace Galvovo.Utils
{
	/// <summary>
	/// StringUtils 
	/// </summary>
	public class StringUtils
	{
		public static string DateTimeToYYYYMMGG(DateTime dt)
		{
			string sYear = "0000" + dt.Year;
			string sMonth = "00" + dt.Month;
			string sDay = "00" + dt.Day;
			
			// Prefixing zeros and then keeping the last digits zero-fills each part: month 3
			// becomes "003", whose last two characters are "03".
			return sYear.Substring(sYear.Length - 4) + sMonth.Substring(sMonth.Length - 2) + sDay.Substring(sDay.Length - 2);
		}

		public static string DateTimeToHHMMSS(DateTime dt)
		{
			string sHour = "00" + dt.Hour;
			string sMinute = "00" + dt.Minute;
			string sSecond = "00" + dt.Second;

			return sHour.Substring(sHour.Length - 2) + sMinute.Substring(sMinute.Length - 2) + sSecond.Substring(sSecond.Length - 2);
		}
		
		public static string DateFromYYYYMMGG(string s)
		{
			// Reorders the digits as day/month/year; any input shorter than 8 characters makes
			// Substring throw.
			return s.Substring(6,2) + "/" + s.Substring(4,2) + "/" + s.Substring(0,4);
		}
		
		public static DateTime DateTimeFromYYYYMMGG(string s)
		{
			// Any length other than 8 gives DateTime.MinValue; non-digit characters make Convert
			// throw.
			if (s.Length == 8)
				return new DateTime(Convert.ToInt16(s.Substring(0,4)), Convert.ToInt16(s.Substring(4,2)), Convert.ToInt16(s.Substring(6,2)));
			return DateTime.MinValue;
		}
    }
}
