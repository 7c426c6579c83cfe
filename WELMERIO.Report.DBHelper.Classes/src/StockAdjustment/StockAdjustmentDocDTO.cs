/*
 * Holds one stock adjustment document header, as read by the header query of the adjustment SQL
 * classes.
 */
using System;

namespace WELMERIO.Report.DBHelper.Classes.StockAdjustment
{
    class StockAdjustmentDocDTO
    {
        public int iDocNo { get; set; }
        public DateTime dteDocDate { get; set; }
        public int? iLocationID { get; set; }
        public string vRemarks { get; set; }
        public string vUserID { get; set; }

    }
}
