/*
 * Data holder that extends a stock valuation row with batch name, ID, expiry text and batch date;
 * the constructor gives each one a non-null default.
 */
using WELMERIO.Report.ReportingBase.Classes;
using System;

namespace WELMERIO.Report.DBHelper.Classes.StockValuation
{
    public class CrystalStockValuationWithBatch : CrystalStockValuation
    {
        public string BatchName { get; set; }
        public int BatchID { get; set; }
        public string TextExpDate { get; set; }
        public DateTime BatchDate { get; set; }

        public CrystalStockValuationWithBatch()
        {
            BatchName = "";
            BatchID = -1;
            TextExpDate = "";
            // The batch date defaults to the moment of construction, not to a date from stock
            // data.
            BatchDate = DateTime.Now;
        }
    }
}
