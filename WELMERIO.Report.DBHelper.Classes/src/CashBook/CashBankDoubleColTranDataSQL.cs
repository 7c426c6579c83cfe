/*
 * Supplies the transaction query for a two-column cash and bank book, plus the row type that holds
 * its debit and credit sides side by side. The query adds no joins. It keeps the rows of LedgerID
 * that are either Master entries with a non-zero amount, whatever their date, or dated From to
 * Upto inclusive, sorted by date ascending.
 */
using System;
using System.Linq;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.DBHelper;
using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.DBHelper.Classes.CashBook
{
    public class CashBankDoubleColTranDataSQL : LedgerTransactionDataSQL
    {
        public CashBankDoubleColTranDataSQL() : base()
        {
        }

        protected override void AddJoinClasues()
        {
        }

        /// <summary>
        /// Parameters are bound by name from the anonymous object, so a placeholder renamed in the
        /// SQL text must be renamed there too.
        /// </summary>
        protected override void AddWhereClasues()
        {
            // The date bounds are inclusive at both ends. Master rows skip the date test but must
            // have a non-zero amount.
            _builder.Where(" ( vDocType= @vDocType AND tr.iLedgerID =  @iLedgerID AND dTranAmount <>  @amount )  OR  ( [dteTranDate] >= @dteDocDate1 AND [dteTranDate] <= @dteDocDate2  AND tr.iLedgerID =  @iLedgerID ) ",
                new { vDocType = "Master",  iLedgerID=LedgerID,amount=0 ,dteDocDate1=From,dteDocDate2=Upto});
        }

        protected override void AddOrderByClasues()
        {
            _builder.OrderBy("dteTranDate ASC ");
        }
    }

    /// <summary>
    /// One printed line with a debit side (Dr fields, split into cash and bank amounts) and a
    /// credit side (Cr fields).
    /// </summary>
    public class CrystalDoubleColumnCashBank
    {
        public int RowNumber { get; set; }
        public object DrDate { get; set; }
        public object CrDate { get; set; }
        public string DrTextTranDate { get; set; }
        public string CrTextTranDate { get; set; }
        
        


        public int DrDocID { get; set; }
        public int CrDocID { get; set; }

        public string DrLedger { get; set; }
        public string CrLedger { get; set; }
        public int DrLedgerID { get; set; }
        public int CrLedgerID { get; set; }

        public string DrOppLedger { get; set; }
        public int DrOppLedgerID { get; set; }
       

        public double CashDebit { get; set; }
        public double BankDebit { get; set; }
        public string DrTranType { get; set; }
        public double DrOpening { get; set; }
        public double DrTranBalance { get; set; }
        public double DrBalance { get; set; }


        public double CashCredit { get; set; }
        public double BankCredit { get; set; }
        public string CrTranType { get; set; }
        public double CrTranBalance { get; set; }
        public double CrBalance { get; set; }
        public string Group1 { get; set; }

        public int OrderRank { get; set; }
        public string DocType { get; set; }
        public DateTime TranDate { get; set; }

        /// <summary>
        /// The constructor sets text fields to empty, IDs to -1, RowNumber and OrderRank to 1, and
        /// TranDate to now. CrLedger, CrTextTranDate, DrDate and CrDate are left null.
        /// </summary>
        public CrystalDoubleColumnCashBank()
        {
            DrLedger = "";
            DrBalance = 0;
            CrBalance = 0;
            DrOpening = 0;
            DrTranBalance = 0;
            Group1 = "";
            DrLedgerID = -1;
            CrLedgerID = -1;
            DrOppLedgerID = -1;
            DrOppLedger = "";
            RowNumber = 1;
            DrTextTranDate = "";
            DrTranType = "";
            CrTranType = "";
            OrderRank = 1;
            TranDate = System.DateTime.Now;
            DrDocID = 0;
            CrDocID = 0;
            DocType = "";
        }

    }
}
