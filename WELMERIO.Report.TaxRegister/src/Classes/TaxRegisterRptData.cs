/*
 * A plain set of properties for one register line: date, first and last bill number, tax ledger,
 * amount and amount type.
 */
using System;

namespace WELMERIO.Report.TaxRegister.Classes
{
    public class TaxRegisterRptData
    {
        public DateTime       DocDate { get; set; }
        public int            FirstBillNo { get; set; }
        public int            LastBillNo { get; set; }
        public string         TaxLedger { get; set; }
        public double         Amount { get; set; }
        public string         TypeAmount { get; set; }

        public TaxRegisterRptData()
        {

        }
    }
}
