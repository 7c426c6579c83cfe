/*
 * Carries one stock status row as settable auto-properties with no logic or validation, so
 * whatever fills it decides every value.
 */
using System;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// One row of the stock status report: the product with its groups, units, balances and
    /// marks, and for the ledger views the document that moved the stock.
    /// </summary>
    public class CrystalStockStatus
    {
        /// <summary>
        /// None of the properties has an initializer, so an unset string stays null and an unset
        /// number stays 0.
        /// </summary>
        public string Product { get; set; }
        public string PGroupName { get; set; }
        public string SGroupName { get; set; }
        public string Group1 { get; set; }
        public string PUnitName { get; set; }
        public string SUnitName { get; set; }
        public string vReportUnit { get; set; }
        public string Barcode { get; set; }
        public string Size { get; set; }
        public double Mrp { get; set; }
        public double BalancePU { get; set; }
        public double BalanceSU { get; set; }
        public double MarkedbalancePU { get; set; }
        public double MarkedbalanceSU { get; set; }

        /// <summary>
        /// Properties from here down hold the movement view: item, location, date, document and
        /// party, plus opening, inward, outward and balance quantities.
        /// </summary>
        public int iItemCode { get; set; }
        public int iLocationID { get; set; }
        public string LocationName { get; set; }
        /// <summary>
        /// Left unset, this reads DateTime.MinValue rather than showing as a missing date.
        /// </summary>
        public DateTime dteTranDate { get; set; }
        public int iShowDocID { get; set; }
        public string vDocType { get; set; }
        public string vDocRef { get; set; }
        public string vParty { get; set; }
        public double dOpeningQty { get; set; }
        public double dInwardQty { get; set; }
        public double dOutwardQty { get; set; }
        public double dBalanceQty { get; set; }
        public double dDocInwardQty { get; set; }
        public double dDocOutwardQty { get; set; }
    }
}
