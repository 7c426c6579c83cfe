/*
 * Product-wise batch stock valuation: passes eProductWise and a false flag to
 * StockBatchValuationWithTransfer and adds nothing else, so all behaviour comes from that base.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.StockReports.Classes.StockValuation
{
    /// <summary>
    /// Product-wise stock valuation with batches, without location breakdown.
    /// </summary>
    class StockValuationWithBatchParam : StockBatchValuationWithTransfer
    {
        public StockValuationWithBatchParam(DBH dbh, ICompanySettings settingsInfo)
            : base(dbh, settingsInfo, eStockValuatiionType.eProductWise, false)
        {
        }
    }
}
