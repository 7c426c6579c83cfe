/*
 * Holds one row of the tax reconciliation query, with property names matching the query's column
 * aliases; TaxReconciliation filters these in memory.
 */
using System;
using WELMERIO.Report.DBHelper.Classes;

namespace WELMERIO.Report.Reconciliation.Classes
{
    class TaxReconciliationDTO
    {

        public int iShowID { get; set; }
        public int iDocNo { get; set; }

        public int iSL { get; set; }

        public DateTime dteDocDate { get; set; }

        public String vItemFullName { get; set; }

        public double dTaxPercent { get; set; }

        public double dTaxAmount { get; set; }

        public double dTaxableAmount { get; set; }

        public String vTaxLedgerName { get; set; }

        public String vBasedOn { get; set; }

        public int iTaxTypeID { get; set; }

        public String vTaxType { get; set; }

        public int iItemCode { get; set; }

        public int iTaxLedgerID { get; set; }

        public string vTAXHSNCode { get; set; }

        /// <summary>
        /// Holds -1 when no GST rule matches the item's HSN code up to the document date, from the
        /// query's ISNULL default.
        /// </summary>
        public double dTAXHSNPercentage { get; set; }

    }
}
