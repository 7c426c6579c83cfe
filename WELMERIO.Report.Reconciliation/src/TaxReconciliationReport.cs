/*
 * One line of the printed report: the document's shown id, the mismatch text and the line's
 * taxable and tax amounts.
 */
using System;

namespace WELMERIO.Report.Reconciliation.Classes
{
    class TaxReconciliationReport
    {

        public int iShowDocID { get; set; }

        public String sDescription { get; set; }

        public double dTaxableAmount { get; set; }

        public double dTaxAmount { get; set; }
    }
}
