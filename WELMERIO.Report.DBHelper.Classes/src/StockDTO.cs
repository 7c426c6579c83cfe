/*
 * Holds one stock movement line for an item, on top of the item fields it inherits. It covers
 * location, document reference, document date and transaction date. It also carries inward,
 * outward and third quantities, with rates and an amount.
 */
using System;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// DTO class for Item Stock. Holds data of a stock transaction
    /// </summary>
    public class StockDTO : ItemsDTO
    {
        /// <summary>
        /// The setter copies each assigned name into Location as well. Writing Location directly
        /// leaves vLocationName unchanged, so the two only match when vLocationName is the one
        /// being set.
        /// </summary>
        public string vLocationName { get { return _sLoc; } set { _sLoc = value; Location = value; } }
        public string Location { get; set; }
        public int iLocationID { get; set; }
        public DateTime? dteDocDate { get; set; }
        public double dQtyPU { get; set; }
        public double dCalRate { get; set; }
        public double dSaleRate { get; set; }
        public double dCostRatePU { get; set; }
        public double dInwardQty { get; set; }
        public double dOutwardQty { get; set; }
        public double dAmountValue { get; set; }

        public string vDocType { get; set; }
        public string vDocParty { get; set; }
        public string vDocRef { get; set; }
        public int iShowDocID { get; set; }
        public int iDocIDRef { get; set; }
        public int iSL { get; set; }
        public int iDocRowSL { get; set; }
        
        public DateTime dteTranDate { get; set; }

        public double dOpeningThirdQty { get; set; }
        public double dThirdInwardQty { get; set; }
        public double dThirdOutwardQty { get; set; }
        public double dThirdBalanceQty { get; set; }

        public double dDocInwardQty { get; set; }
        public double dDocOutwardQty { get; set; }
        public string BILL { get; set; }
     
        private string _sLoc = "";
        /// <summary>
        /// dteDocDate is nullable but starts at DateTime.MinValue rather than null, and dteTranDate
        /// also starts at MinValue. vLocationName = "" goes through the setter, so Location starts
        /// empty too.
        /// </summary>
        public StockDTO()
        {
            vLocationName = "";
            iLocationID = -1;
            dteDocDate = DateTime.MinValue;
            dteTranDate = DateTime.MinValue;
        }
    }
}
