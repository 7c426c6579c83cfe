/*
 * Extends the stock record with one batch's ID, name, barcode and date. It also carries the
 * batch's main, adjusted, total and third quantities, its amount, and its purchase, sale and MRP
 * rates.
 */
using System;

namespace WELMERIO.Report.DBHelper.Classes
{
    internal class StockBatchDTO : StockDTO
    {
        /// <summary>
        /// Setting iBatchID also copies the value into BatchID. Setting BatchID does not update
        /// iBatchID, so the two differ if BatchID is written directly.
        /// </summary>
        public int iBatchID { get { return _ibatchid; } set { _ibatchid = value; BatchID = value; } }
        public int BatchID { get; set; }
        public string vBatchName { get; set; }
        public string vBatchBarcode { get; set; }

        public DateTime? dteBatchDate { get; set; }
        public double dMainQty { get; set; }
        public int iMainUnitCode { get; set; }
        public string vMUnitName { get; set; }

        public double dAdjQty { get; set; }
        public int iAdjUnitCode { get; set; }
        public string vMAdjUnitName { get; set; }

        public double dTotalQtyPU { get; set; }
        public double dThirdQty { get; set; }
        public double dAmount { get; set; }

        public double dPurRatePU { get; set; }
        public double dPurRateSU { get; set; }
        public double dSalRatePU { get; set; }
        public double dSalRateSU { get; set; }
        public double dMRP { get; set; }

        private int _ibatchid = -1;
        /// <summary>
        /// Runs after the StockDTO constructor. It then sets the item name to empty and the item
        /// code to -1, and sets iBatchID to -1, which also sets BatchID to -1.
        /// </summary>
        public StockBatchDTO()
        {
            vItemFullName = "";
            iItemCode = -1;

            iBatchID = -1;
            vBatchName = "";
        }
    }
}
