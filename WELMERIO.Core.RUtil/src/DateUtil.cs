/*
 * Date helpers that build a financial-year label, give the first or last day of a month, write
 * zero-padded "yyyy-MM-dd" and "yyyy-MM-dd HH:mm:ss" strings by hand, name months in English, and
 * turn a minute count into a "1d 2h 5m" style string.
 */
using System;

namespace WELMERIO.Core.RUtil
{
    public static class DateUtil
    {
        /// <summary>
        /// With April-to-March years, a date in January to March of year Y gives "(Y-1)-Y", and any
        /// later month gives "Y-(Y+1)". With Jan-Dec years it gives just "Y".
        /// </summary>
        public static string GetFinancialYear(DateTime dt, bool bolJanDecFinancialYear)
        {
            int iM = dt.Month;
            int iY = dt.Year;
            if (bolJanDecFinancialYear)
            {
                return iY.ToString();
            }
            else if (iM >= 1 && iM <= 3)//jan to mar
            {
                return (iY - 1).ToString() + "-" + iY.ToString();
            }
            else//april to dec
            {
                return iY.ToString() + "-" + (iY + 1).ToString();
            }
        }
        public static DateTime GetFirstDate(int iMonth, int iYear)
        {
            return new DateTime(iYear, iMonth, 1);
        }
        /// <summary>
        /// Adds one month to the first day and steps back one day, so February gives 28 or 29 as
        /// the leap year requires. An invalid month or year throws ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime GetLastDate(int iMonth, int iYear)
        {
            DateTime dt = new DateTime(iYear, iMonth, 1);
            return dt.AddMonths(1).AddDays(-1);
        }
        /// <summary>
        /// This is an extension method. The year is not padded, and the hour used below is the
        /// 24-hour value.
        /// </summary>
        public static string GetSQLFormattedDate(this DateTime dte)
        {
            return string.Format("{0}-{1}-{2}", dte.Year, GetFormattedStr(dte.Month), GetFormattedStr(dte.Day));
        }
        public static string GetSQLFormattedDateTime(DateTime dte)
        {
            return string.Format("{0} {1}:{2}:{3}", GetSQLFormattedDate(dte), GetFormattedStr(dte.Hour), GetFormattedStr(dte.Minute), GetFormattedStr(dte.Second));
        }
        /// <summary>
        /// Pads one-digit values, so 7 becomes "07"; values of 10 and over are returned unchanged.
        /// </summary>
        public static string GetFormattedStr(int iVal)
        {
            if (iVal < 10)
            {
                return "0" + iVal.ToString();
            }
            else
            {
                return iVal.ToString();
            }
        }
        public static string GetMonthName(int index)
        {
            string[] arrMonth = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
            // The index is 1-based, so 1 gives "January". Anything outside 1 to 12 throws
            // IndexOutOfRangeException.
            return arrMonth[index - 1];
        }

        /// <summary>
        /// Example: 1565 minutes gives 1565 / 1440 = 1 day with 125 left over, so 2 hours and 5
        /// minutes, "1d 2h 5m". Zero parts are left out, so 60 gives "1h" and 0 gives "".
        /// </summary>
        public static string GetDayHourMinFormatString(int iTotalMinute)
        {
            int iDay = iTotalMinute / (24 * 60);
            int iHour = (iTotalMinute % (24 * 60)) / 60;
            int iMin = (iTotalMinute % (24 * 60)) % 60;
            string sResult = "";
            if (iDay != 0)
            {
                sResult += iDay.ToString() + "d ";
            }
            if (iHour != 0)
            {
                sResult += iHour.ToString() + "h ";
            }
            if (iMin != 0)
            {
                sResult += iMin.ToString() + "m ";
            }            
            return sResult.Trim();
        }
    }
}
