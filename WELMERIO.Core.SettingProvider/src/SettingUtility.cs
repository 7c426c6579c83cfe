/*
 * Turns a financial-year string into the first and last moments of that year, and clamps the
 * current time into the cached company financial year. For January–December the string is a single
 * year; for April–March the first four characters are the start year. The "ForToday" method reuses
 * the clamped "ForNow" result and drops its time of day.
 */
using System;

namespace WELMERIO.Core.SettingProvider
{
	public static class SettingUtility
	{
		public static DateTime GetFirstDateOfFinancialYear(string sFinancialYearString, bool bolIsJanDecFinancialYear)
		{
			if (bolIsJanDecFinancialYear)
			{
				// The whole string must be a year, so "2024" gives 1 Jan 2024; an empty or
				// non-numeric string throws on conversion.
				return new DateTime(Convert.ToInt32(sFinancialYearString), 1, 1);
			}
			else
			{
				if (sFinancialYearString.Length == 0)
				{
					// An empty April–March string falls back to 1 April of the current calendar
					// year.
					return new DateTime(DateTime.Today.Year, 4, 1);
				}
				return new DateTime(Convert.ToInt32(sFinancialYearString.Substring(0, 4)), 4, 1);
			}
		}

		public static DateTime GetLastDateOfFinancialYear(string sFinancialYearString, bool bolIsJanDecFinancialYear)
		{
			if (bolIsJanDecFinancialYear)
			{
				return new DateTime(Convert.ToInt32(sFinancialYearString), 12, 31, 23, 59, 59);
			}
			else
			{
				// For April-to-March the string holds two years, and the year after the fifth
				// character is the end year; "2023-2024" gives 31 Mar 2024 23:59:59.
				// An empty string falls back to 31 March of the next year.
				if (sFinancialYearString.Length == 0)
				{
					return new DateTime(DateTime.Today.Year + 1, 3, 31, 23, 59, 59);
				}
				return new DateTime(Convert.ToInt32(sFinancialYearString.Substring(5)), 3, 31, 23, 59, 59);
			}
		}
		public static DateTime GetValidDateInCurrentFinancialYearForNow()
		{
			DateTime dtLastDateOfFinancialYear = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
			// The end is checked first, so a time past the last date returns that date without
			// reading the first date.
			if (DateTime.Now > dtLastDateOfFinancialYear)
			{
				return dtLastDateOfFinancialYear;
			}
			DateTime dtFirstDateOfFinancialYear = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
			if (DateTime.Now < dtFirstDateOfFinancialYear)
			{
				return dtFirstDateOfFinancialYear;
			}
			return DateTime.Now;
		}

		public static DateTime GetValidDateInCurrentFinancialYearForToday()
		{
			DateTime dtRet = GetValidDateInCurrentFinancialYearForNow();
			// Rebuilding from year, month and day drops the time, so a last date such as 31 Mar
			// 23:59:59 becomes midnight of 31 Mar.
			dtRet = new DateTime(dtRet.Year, dtRet.Month, dtRet.Day);
			return dtRet;
		}
	}
}
