/*
 * Defines the row shapes read from the stock transfer queries: a document header, a transferred
 * item line with its locations, and an item line extended with the batch it moved. The transfer
 * SQL's column names and aliases match these property names. The item constructors preset -1
 * location IDs and empty names, the same markers the SQL returns for a missing location.
 */
using System;

namespace WELMERIO.Report.DBHelper.Classes.StockTransferData
{
    public class StockTransferDocDTO
    {
        public int iDocNo
        {
            get;
            set;
        }
        public DateTime dteDocDate
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable, although the header query already turns a NULL location into -1 with ISNULL.
        /// </summary>
        public int? iSourceLocationID
        {
            get;
            set;
        }
        public int? iDestinationLocationID
        {
            get;
            set;
        }
        public string vRemarks
        {
            get;
            set;
        }
        public string vUserID
        {

            get;
            set;
        }
        public double dDocTotal
        {
            get;
            set;
        }
    }

    public class StockTransferDocItemDTO
    {
        public int iDocNo
        {
            get;
            set;
        }
        public int iSL
        {
            get;
            set;
        }
        public int iItemCode
        {
            get;
            set;
        }
        public double dQty
        {
            get;
            set;
        }
        public int iUnitCode
        {
            get;
            set;
        }
        public string vDescription
        {
            get;
            set;
        }
        public double dNetQtyPU
        {
            get;
            set;
        }
        public double dRate
        {
            get;
            set;
        }
        /// <summary>
        /// dRatePU is not selected by the batch item query, so rows read through it keep the
        /// default 0 here.
        /// </summary>
        public double dRatePU
        {
            get;
            set;
        }
        public double dAmount
        {
            get;
            set;
        }
        public string vSourceLOC
        {
            get;
            set;
        }

        public string vDestinationLOC
        {
            get;
            set;
        }
        public int iSourceLocationID
        {
            get;
            set;
        }
        public int iDestinationLocationID
        {
            get;
            set;
        }
        public DateTime dteDocDate
        {
            get;
            set;
        }
        public string vRemarks
        {
            get;
            set;
        }
        /// <summary>
        /// Presets the no-location markers so that a row whose location columns are not filled
        /// still shows -1 and an empty name rather than 0 or null.
        /// </summary>
        public StockTransferDocItemDTO()
        {

            this.iSourceLocationID = -1;
            this.iDestinationLocationID = -1;
            this.vSourceLOC = "";
            this.vDestinationLOC = "";
        }
    }
    /// <summary>
    /// Adds the batch columns of the item query. It is internal, so only code in this assembly can
    /// name it.
    /// </summary>
    internal class StockBatchTransferDocItemDTO : StockTransferDocItemDTO
    {
        public string vBatchName { get; set; }
        public double dBatchMainQty { get; set; }
        public double dBatchTotalQtyPU { get; set; }
        public double dBatchAmount { get; set; }
        public int iBatchID { get; set; }
        /// <summary>
        /// vBatchName and iBatchID start as empty and -1, the markers for no batch; the batch
        /// quantities and amount start at zero.
        /// </summary>
        public StockBatchTransferDocItemDTO()
        {
            vBatchName = "";
            iBatchID = -1;
        }
    }

}
