/*
 * Holds one calculation line: serial number, percent, amount, a type ID, a ledger ID and a text
 * calculation base, all settable after construction.
 */
namespace WELMERIO.Data.Structure
{
    public class LIDataRow
    {
        int _iSL;
        double _dPercent;
        double _dAmount;
        long _iLedger;
        long _iType;
        string _sCalcBase;
        
        /// <summary>
        /// Chains to the full constructor with TypeID 0; for example LIDataRow(1, 5, 50, 10, base)
        /// gives TypeID 0 and LedgerID 10.
        /// </summary>
        public LIDataRow(int SL, double Percent,double Amount, long LedgerID, string CalcBase)
            :this(SL,Percent,Amount,0,LedgerID,CalcBase)
        { }
        /// <summary>
        /// TypeID comes before LedgerID here, and both are long, so passing them in swapped order
        /// still compiles.
        /// </summary>
        public LIDataRow(int SL, double Percent, double Amount, long TypeID, long LedgerID, string CalcBase)
        {
            _iSL = SL;
            _dPercent = Percent;
            _dAmount = Amount;
            _iType = TypeID;
            _iLedger = LedgerID;
            _sCalcBase = CalcBase;
            
        }
        public int SL { get { return _iSL; } set { _iSL = value; } }
        public double Percent{ get{return _dPercent;} set{_dPercent = value;}}
        public double Amount { get { return _dAmount; } set { _dAmount = value; } }
        public long TypeID { get { return _iType; } set { _iType = value; } }
        public long LedgerID { get { return _iLedger; } set { _iLedger = value; } }
        public string CalcBase { get{ return _sCalcBase; } set{ _sCalcBase = value; } }
    }
}
