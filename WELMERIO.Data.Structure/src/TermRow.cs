/*
 * Holds one term line: serial number, percent, amount, ledger ID, description and formula text.
 * All six values are set only by the constructor and are read-only afterwards.
 */
namespace WELMERIO.Data.Structure
{
    public class TermRow
    {
        public TermRow(int iSL, double dPercent, double dAmount, long iLedgerID, string sDescription, string sFormula)
        {
            SL = iSL; Percent = dPercent; Amount = dAmount; LedgerID = iLedgerID; Description = sDescription; Formula = sFormula;
        }
        public int SL { get; private set; }
        public double Percent { get; private set; } 
        public double Amount { get; private set; }
        public long LedgerID { get; private set; }
        public string Description { get; private set; }
        public string Formula { get; private set; }
    }
}
