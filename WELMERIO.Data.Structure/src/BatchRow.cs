/*
 * Holds one batch line of a transaction: identifiers, batch name, barcode and date, quantities,
 * rates, amount, MRP, two unit conversion factors and four extra arrays of text and number values.
 * The two constructors fill different subsets of these fields. SetData later overwrites the
 * identity, quantity and rate fields in place, leaving the arrays, conversion factors and
 * uncommitted flag as they are. Most values can also be changed through settable properties, while
 * SL, name, barcode and date change only through SetData or the first constructor.
 */
namespace WELMERIO.Data.Structure
{
           public class BatchRow
    {
        long _iTranID;
        long _iBatchID;
        int _iSL;
        string _sBatchName;
        string _sBatchBarcode;
        object _odteDate;
        double _dTotalTranQty;
        double _dAdjQty;
        double _dThirdQty;
        double _dPurRate;
        double _dSalRate;
        double _dAmount;
        double _dMRP;
        double _dProductUnitConvF;
        double _dTranUnitConvF;
        /// <summary>
        /// Starts false with either constructor; only the IsUncommitedSavedBatchRow setter changes
        /// it.
        /// </summary>
        bool _bolUncommitedSavedBatchRow = false;
        string[] _sarrMasterText;
        string[] _sarrTranText;
        double[] _darrMasterNum;
        double[] _darrTranNum;

        /// <summary>
        /// Fills identity, quantity, rate and array fields but not the two unit conversion factors,
        /// which stay 0 until their properties are set. The four arrays are kept by reference, so
        /// later changes to the caller's arrays show through the properties.
        /// </summary>
        public BatchRow(long iTranID, long iBatchID, int iSL, string sBatchName, string sBatchBarcode, object odteDate,
                                 double dQty, double dAdjQty, double dThirdQty, double dPurRate, double dSalRate, double dAmount,double dMRP,
                                string[] sarrMasterText, double[] darrMasterNum, string[] sarrTranText, double[] darrTranNum)
        {
            _iTranID = iTranID; _iBatchID = iBatchID; _iSL = iSL;
            _sBatchName = sBatchName; _sBatchBarcode = sBatchBarcode; _odteDate = odteDate;
            _dTotalTranQty = dQty; _dAdjQty = dAdjQty; _dThirdQty = dThirdQty;
            _dPurRate = dPurRate; _dSalRate = dSalRate; _dAmount = dAmount;
            _dMRP = dMRP;
            _sarrMasterText = sarrMasterText; _sarrTranText = sarrTranText;
            _darrMasterNum = darrMasterNum; _darrTranNum = darrTranNum;

        }
        /// <summary>
        /// Fills only quantities, rates, numeric arrays and conversion factors; TranID, BatchID, SL
        /// and Amount stay 0, while name, barcode, date and both text arrays stay null until
        /// SetData or the setters fill them.
        /// </summary>
        public BatchRow(double dTotalTranQty, double dAdjQty, double dThirdQty,
                        double dPurRate, double dSalRate, double dMRP,
                       double[] darrMasterNum,  double[] darrTranNum, double dUnitConvF, double dTranUnitConvF)
        {            
            _dTotalTranQty = dTotalTranQty; _dAdjQty = dAdjQty; _dThirdQty = dThirdQty;
            _dPurRate = dPurRate; _dSalRate = dSalRate; _dMRP = dMRP;
            _darrMasterNum = darrMasterNum; _darrTranNum = darrTranNum;
            _dProductUnitConvF =dUnitConvF;
            _dTranUnitConvF = dTranUnitConvF;
        }

        public long TranID { get { return _iTranID; } set { _iTranID = value; } }
        public long BatchID { get { return _iBatchID; } set { _iBatchID = value; } }
        /// <summary>
        /// SL, BatchName, BatchBarcode and BatchDate have no setters, so SetData is the only way to
        /// change them after construction.
        /// </summary>
        public int SL { get { return _iSL; } }
        public string BatchName { get { return _sBatchName; } }
        public string BatchBarcode { get { return _sBatchBarcode; } }
        /// <summary>
        /// Typed as object, so it returns whatever the caller passed, including null.
        /// </summary>
        public object BatchDate { get { return _odteDate; } }
        public double TranQuantityTotal { get { return _dTotalTranQty; } set { _dTotalTranQty = value; } }
        public double AdjQuantity { get { return _dAdjQty; } set { _dAdjQty = value; } }
        public double ThirdQuantity { get { return _dThirdQty; } set { _dThirdQty = value; } }
        public double PurchaseRate { get { return _dPurRate; } set { _dPurRate = value; } }
        public double SaleRate { get { return _dSalRate; } set { _dSalRate = value; } }
        public double Amount { get { return _dAmount; } set { _dAmount = value; } }
        public double MRP { get { return _dMRP; } set { _dMRP =value; } }
        public bool IsUncommitedSavedBatchRow { get { return _bolUncommitedSavedBatchRow; } set { _bolUncommitedSavedBatchRow = value; } }
        public string[] AdditionalMasterTexts { get { return _sarrMasterText; } set { _sarrMasterText = value; } }
        public double[] AdditionalMasterNums { get { return _darrMasterNum; } set { _darrMasterNum = value; } }
        public string[] AdditionalTranTexts { get { return _sarrTranText; } set { _sarrTranText = value; } }
        public double[] AdditionalTranNums { get { return _darrTranNum; } set { _darrTranNum = value; } }
        public double ProductUnitConversionFactor { get { return _dProductUnitConvF; } set { _dProductUnitConvF = value; } }
        public double TransactiontUnitConversionFactor { get { return _dTranUnitConvF; } set { _dTranUnitConvF = value; } }
        

        /// <summary>
        /// Overwrites the thirteen identity, quantity and rate fields in one call; the arrays, both
        /// conversion factors and IsUncommitedSavedBatchRow keep their current values.
        /// </summary>
        public void SetData(long iTranID, long iBatchID, int iSL, string sBatchName, string sBatchBarcode, object odteDate,
                                double dTotalTranQty, double dAdjQty, double dThirdQty, double dPurRate, double dSalRate, double dAmount,double dMRP)
        {
            _iTranID = iTranID; _iBatchID = iBatchID; _iSL = iSL;
            _sBatchName = sBatchName; _sBatchBarcode = sBatchBarcode; _odteDate = odteDate;
            _dTotalTranQty = dTotalTranQty; _dAdjQty = dAdjQty; _dThirdQty = dThirdQty;
            _dPurRate = dPurRate; _dSalRate = dSalRate;
            _dAmount = dAmount;
            _dMRP = dMRP;
        }
    }

}
