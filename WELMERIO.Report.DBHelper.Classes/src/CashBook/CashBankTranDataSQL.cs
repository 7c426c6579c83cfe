/*
 * Selects ledger transactions for OppLedgerID, taking Master entries of any date plus entries
 * dated From to Upto inclusive. It adds no joins and no ordering of its own.
 */
using System.Linq;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.DBHelper;
using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.DBHelper.Classes.CashBook
{
    public class CashBankTranDataSQL : LedgerTransactionDataSQL
    {
        public CashBankTranDataSQL() : base()
        {
        }

        protected override void AddJoinClasues()
        {
        }

        protected override void AddWhereClasues()
        {
            _builder.Where(" ( iOppLedgerID=@iOppLedgerID AND vDocType=@vDocType ) OR ( iOppLedgerID=@iOppLedgerID  AND  dteTranDate>= @dteDocDate1 AND  dteTranDate <=  @dteDocDate2) ",
                         new { iOppLedgerID = OppLedgerID, vDocType = "Master", dteDocDate1 = From, dteDocDate2 = Upto });
        }
    }
}
