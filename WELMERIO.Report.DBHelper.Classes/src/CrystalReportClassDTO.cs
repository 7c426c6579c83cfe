/*
 * A flat record for bill register rows that holds three kinds of data side by side: bill-level
 * totals, one item row's quantity, rate and up to three tax slots, and one batch's quantities. Two
 * comparers order rows by group text and by date. The constructor gives every string property an
 * empty string and every total a zero, so a row built for a bill without items, taxes or batch has
 * no null text.
 */
using System;
using System.Collections.Generic;

namespace WELMERIO.Report.DBHelper.Classes
{
    public class CrystalRegisterBillDTO
    {
        public DateTime DocDate { get; set; }
        public string RefNo { get; set; }
        public string Group1 { get; set; }
        public string Group2 { get; set; }
        public string BillType { get; set; }
        public int DOC { get; set; }
        public double Welmerio { get; set; }
        public double Discount { get; set; }
        public double Taxable { get; set; }
        public double Tax { get; set; }
        public double Term { get; set; }
        public double CalculatedTerm { get; set; }
        public double CalculatedNet { get; set; }
        public double Net { get; set; }
        public string Remarks { get; set; }
        public bool IncTaxBill { get; set; }
        
        //Row Data
        public string UnitName { get; set; }
        public double Qty { get; set; }
        public double Rate { get; set; }
        /// <summary>
        /// Each tax slot is made of six values: ledger ID, ledger name, percent, amount, type ID
        /// and type name. The numbers 1 to 3 line up across these properties.
        /// </summary>
        public int TaxLedgerID1 { get; set; }
        public string TaxLedger1 { get; set; }
        public double TaxPercent1 { get; set; }
        public double TaxAmount1 { get; set; }
        public int TaxTypeID1 { get; set; }
        public string TaxType1 { get; set; }
        public int TaxLedgerID2 { get; set; }        
        public string TaxLedger2 { get; set; }
        public double TaxPercent2 { get; set; }
        public double TaxAmount2 { get; set; }
        public int TaxTypeID2 { get; set; }
        public string TaxType2 { get; set; }
        public int TaxLedgerID3 { get; set; }        
        public string TaxLedger3 { get; set; }
        public double TaxPercent3 { get; set; }
        public double TaxAmount3 { get; set; }
        public int TaxTypeID3 { get; set; }
        public string TaxType3 { get; set; }

        //BatchData
        public string BatchName { get; set; }
        public DateTime EXPDate { get; set; }
        public double BatchMainQty { get; set; }
        public double BatchTotalQty { get; set; }
        public double ThirdQty { get; set; }
        public double BatchAmount { get; set; }

       
        


        /// <summary>
        /// Tax ledger IDs start at -1 rather than 0, while TaxTypeID1 to TaxTypeID3 are not
        /// assigned and stay 0. EXPDate and the batch quantities also keep their defaults,
        /// DateTime.MinValue and 0.
        /// </summary>
        public CrystalRegisterBillDTO()
        {
            DocDate = DateTime.Today;
            Group1 = "";
            Group2 = "";
            BillType = "";
            RefNo = "";
            DOC = 0;
            Welmerio = 0;
            Discount = 0;
            Taxable = 0;
            Tax = 0;
            Term = 0;
            Net = 0;
            CalculatedTerm = 0;
            CalculatedNet = 0;
            IncTaxBill = false;
            Remarks = "";
            Qty = 0;
            Rate = 0;
            UnitName = "";
            TaxLedger1 = "";
            TaxLedger2 = "";
            TaxLedger3 = "";
            TaxType1 = "";
            TaxType2 = "";
            TaxType3 = "";
            TaxLedgerID1 = -1;
            TaxLedgerID2 = -1;
            TaxLedgerID3 = -1;
            
            BatchName = "";
        }

    }

    /// <summary>
    /// Treats null as empty text, so null and "" compare equal and both sort ahead of ordinary
    /// text. string.CompareTo compares using the current culture, not ordinal order.
    /// </summary>
    public class CrystalRegisterBillDTOGroupSorter : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            if (x == null) x = "";
            if (y == null) y = "";
            return x.CompareTo(y);
        }
    }

    /// <summary>
    /// Plain chronological order that includes the time of day, so two values on the same date with
    /// different times are not equal.
    /// </summary>
    public class CrystalRegisterBillDateSorter : IComparer<DateTime>
    {
        public int Compare(DateTime x, DateTime y)
        {
            return x.CompareTo(y);
        }
    }

}
