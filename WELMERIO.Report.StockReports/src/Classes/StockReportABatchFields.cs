using WELMERIO.Report.ReportingBase.Classes.SelectionHandler;

namespace WELMERIO.Report.StockReports.Classes
{
    /// <summary>
    /// The optional batch fields a product-wise batch ledger can show (IFBChk): the ID is the code
    /// StockProductBatchWise reads, 0 Barcode, 1 Date, 2 MRP, 3 PRate, 4 SRate.
    /// </summary>
    public class StockReportABatchFields : ListSelection
    {
        public StockReportABatchFields()
            : base("(SELECT 0 AS iFieldID, N'Barcode' AS vFieldName UNION ALL SELECT 1, N'Date' UNION ALL SELECT 2, N'MRP'"
                   + " UNION ALL SELECT 3, N'Purchase Rate' UNION ALL SELECT 4, N'Sale Rate') AS BF",
                   "1=1", "BF.iFieldID", new[] { "Field", "BF.vFieldName", "TEXT" })
        {
        }
    }
}
