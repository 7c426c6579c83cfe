/*
 * Extends the adjustment item line with the batch columns that the batch items query reads, one
 * row per batch of a line.
 */
namespace WELMERIO.Report.DBHelper.Classes.StockAdjustment
{
    class StockBatchAdjustmentDocItemDTO : StockAdjustmentDocItemDTO
    {
        public string vBatchName { get; set; }
        public double dBatchMainQty { get; set; }
        public double dBatchTotalQtyPU { get; set; }
        public double dBatchAmount { get; set; }
        public int iBatchID { get; set; }

        /// <summary>
        /// Defaults are an empty batch name and batch ID -1, on top of the base location defaults.
        /// </summary>
        public StockBatchAdjustmentDocItemDTO()
            : base()
        {
            vBatchName = "";
            iBatchID = -1;
        }


    }
}
