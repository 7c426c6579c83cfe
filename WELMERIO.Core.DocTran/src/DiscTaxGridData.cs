/*
 * Defines two plain field holders for discount/tax and term grid rows. DiscTaxGridData carries a
 * serial number, percent, plus/minus character, amount, ledger ID and description, and
 * TermGridData carries the same fields without the plus/minus character. Each has an empty
 * constructor, which leaves numbers at zero and strings null, and a full constructor that copies
 * every argument into the matching field.
 */
using WELMERIO.Data.Structure;
namespace WELMERIO.Core.DocTran
{
    public class DiscTaxGridData
    {
        public int SL;
        public double Percent;
        public char PlusMinus;
        public double Amount;
        public long LedgerID;
        public string Description;

        public DiscTaxGridData() { }
        public DiscTaxGridData(int iSL, double dPercent, char cPlusMinus, double dAmount, long iLedgerID, string sDescription)
        {
            this.SL = iSL;
            this.Percent = dPercent;
            this.PlusMinus = cPlusMinus;
            this.Amount = dAmount;
            this.LedgerID = iLedgerID;
            this.Description = sDescription;
        }
    }
    public class TermGridData
    {
        public int SL;
        public double Percent;
        public double Amount;
        public long LedgerID;
        public string Description;

        public TermGridData() { }
        public TermGridData(int iSL, double dPercent, double dAmount, long iLedgerID, string sDescription)
        {
            this.SL = iSL;
            this.Percent = dPercent;
            this.Amount = dAmount;
            this.LedgerID = iLedgerID;
            this.Description = sDescription;
        }
    }
}
