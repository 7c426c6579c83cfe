/*
 * Row shape for day book and cash/bank trial reports; CashBankDataTrial fills Ledger, OppLedger,
 * Debit, Credit, TranBalance, Opening, Balance and RowNumber.
 */
using System;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.DBHelper;
using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.DBHelper.Classes.CashBook
{
    public class DayBookCrystalData
    {
        public int RowNumber { get; set; }
        public DateTime Date { get; set; }
        public string TextTranDate { get; set; }
        public int DocID { get; set; }
        public string Ledger { get; set; }
        public int LedgerID { get; set; }
        public int OppLedgerID { get; set; }
        public string OppLedger { get; set; }
        public double Debit { get; set; }
        public double Credit { get; set; }
        public double TranBalance { get; set; }
        public double Balance { get; set; }
        public double Opening { get; set; }
        public string Group1 { get; set; }
        public string NextPositiveDate { get; set; }
        public DateTime NextPosDate { get; set; }
        public string TypeDrCr { get; set; }
        public string DocType { get; set; }
        public string LedgerNature { get; set; }

        /// <summary>
        /// The constructor gives text fields empty strings and IDs -1 as a "no ledger" marker.
        /// Date, NextPosDate and DocType keep their defaults (DateTime.MinValue and null), so an
        /// empty-result row prints blanks and zeros.
        /// </summary>
        public DayBookCrystalData()
        {
            Ledger = "";
            Debit = 0;
            Credit = 0;
            Balance = 0;
            Opening = 0;
            TranBalance = 0;
            Group1 = "";
            NextPositiveDate = "";
            LedgerID = -1;
            OppLedgerID = -1;
            RowNumber = 1;
            TextTranDate = "";
            OppLedger = "";
            TypeDrCr = "";
            LedgerNature = "";
        }
    }
}
