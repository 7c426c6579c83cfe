/*
 * Packs a room number and a reservation number into one table reference string and parses it back,
 * and counts the chargeable days of a stay from check-in, checkout and the front desk checkout
 * time.
 */
using System;

namespace WELMERIO.Core.Util
{
    public static class FrontDeskShared
    {
        public static string GetTableRefForFrontDeskSupport(long iRoomNo, string sReservationNo)
        {
            // The separator is the broken-bar character '¦', which the parser below splits on.
            return string.Format("{0} ¦ {1}", iRoomNo, sReservationNo);
        }

        public static bool ParseTableRefForFrontDeskSupport(string sTableRef, out string sReservationNo, out long iRoomNo)
        {
            sReservationNo = string.Empty; iRoomNo = 0;

            char[] spliter = new char[] { '¦' };
            // Splitting into at most two parts keeps any further '¦' inside the reservation
            // number.
            string[] parts = sTableRef.Split(spliter, 2);
            if (parts.Length != 2) return false;

            string sPart1 = parts[0].Trim();
            iRoomNo = WELMERIO.Core.RUtil.MyCore.GetLong(sPart1);
            // A room number below 1 fails the parse, though iRoomNo keeps that value and
            // sReservationNo stays empty.
            if (iRoomNo < 1) return false;

            sReservationNo = parts[1].Trim();

            return true;
        }

        public static int GetChargableDaysCount(DateTime dteCheckInDateTime, DateTime dteCheckOutDateTime, TimeSpan tsFrontDeskCheckOutTime)
        {
            DateTime dteCheckInDate = new DateTime(dteCheckInDateTime.Year, dteCheckInDateTime.Month, dteCheckInDateTime.Day);
            DateTime dteCheckOutDate = new DateTime(dteCheckOutDateTime.Year, dteCheckOutDateTime.Month, dteCheckOutDateTime.Day);

            int iCheckOutCount = (dteCheckOutDate - dteCheckInDate).Days;
            // Only calendar dates count here, so a same-day stay, or a checkout dated before
            // check-in, is charged as one day.
            if (iCheckOutCount <= 0)
            {
                return 1;
            }

            // Seconds are ignored. Example: in on the 10th and out on the 12th at 13:00, with a
            // 12:00 checkout time, gives 2 + 1 = 3 days; leaving exactly at 12:00 gives 2.
            if ((new TimeSpan(dteCheckOutDateTime.Hour, dteCheckOutDateTime.Minute, 0)) > tsFrontDeskCheckOutTime)
            {
                iCheckOutCount++;
            }

            return iCheckOutCount;
        }
    }
}
