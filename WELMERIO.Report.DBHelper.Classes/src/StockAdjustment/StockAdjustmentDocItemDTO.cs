/*
 * Holds one stock adjustment item line together with its document's date, remarks and location, as
 * read by the items query.
 */
using System;

namespace WELMERIO.Report.DBHelper.Classes.StockAdjustment
{
    class StockAdjustmentDocItemDTO
    {
        public int iDocNo { get; set; }
        public int iSL { get; set; }
        public int iItemCode { get; set; }
        public string cAddLess { get; set; }
        public double dQty { get; set; }
        public int iUnitCode { get; set; }
        public string vDescription { get; set; }
        public double dNetQtyPU { get; set; }
        public double dRatePU { get; set; }
        public double dRate { get; set; }
        public double dAmount { get; set; }
        public int? iLocationID { get; set; }
        public string vLocationName { get; set; }
        public DateTime dteDocDate { get; set; }
        public string vRemarks { get; set; }

        /// <summary>
        /// These defaults match the query's ISNULL fallbacks: -1 for no location and an empty name.
        /// A row with no matched location and a fresh object therefore look the same.
        /// </summary>
        public StockAdjustmentDocItemDTO()
            : base()
        {
            iLocationID = -1;
            vLocationName = "";
        }
    }
}
