/*
 * Wraps a list of LIDataRow items together with totals: amount, product value, quantity value,
 * taxable value and two MRP totals, plus a plan name that starts as Manual. Each constructor sets
 * a different group of totals and leaves the others at 0; every value stays settable afterwards.
 */
using System.Collections.Generic;

namespace WELMERIO.Data.Structure
{
    public class LIDataCollection
    {
        /// <summary>
        /// Holds the caller's list by reference, so adding or removing rows through LIDataList
        /// changes that same list.
        /// </summary>
        List<LIDataRow> _liData;
        double _dTotalAmount;
        double _dProductValue;
        double _dQtyValue;
        double _dTaxableValue;
        double _dMRPTotalOnMainQty;
        double _dMRPTotalOnWholeQty;
        string _sPlanName = "Manual";



        /// <summary>
        /// Sets QtyValue and forces TaxableValue and both MRP totals to 0.
        /// </summary>
        public LIDataCollection(List<LIDataRow> LIDataList, double TotalAmount, double ProductValue, double QtyValue)
        {
            _liData = LIDataList; _dTotalAmount = TotalAmount; _dProductValue = ProductValue;
            _dQtyValue = QtyValue;
            _dTaxableValue = 0; _dMRPTotalOnMainQty = 0; _dMRPTotalOnWholeQty = 0;
        }
        /// <summary>
        /// Sets the taxable and MRP totals but not QtyValue, which stays 0 unless set through its
        /// property.
        /// </summary>
        public LIDataCollection(List<LIDataRow> LIDataList, double TotalAmount, double ProductValue, double TaxableValue, 
            double MRPTotalOnMainQty, double MRPTotalOnWholeQty)
        {
            _liData = LIDataList; _dTotalAmount = TotalAmount; _dProductValue = ProductValue;
            _dTaxableValue = TaxableValue; _dMRPTotalOnMainQty = MRPTotalOnMainQty; _dMRPTotalOnWholeQty = MRPTotalOnWholeQty;
        }

        public string PlanName { get { return _sPlanName; } set { _sPlanName = value; } }
        public List<LIDataRow> LIDataList{get { return _liData; }set { _liData = value; }}
        public double TotalAmount { get { return _dTotalAmount; } set { _dTotalAmount = value; } }
        public double ProductValue { get { return _dProductValue; } set { _dProductValue = value; } }
        public double QtyValue { get { return _dQtyValue; } set { _dQtyValue = value; } }
        public double TaxableValue{ get { return _dTaxableValue; } set { _dTaxableValue = value; } }
        public double MRPTotalOnMainQty { get { return _dMRPTotalOnMainQty; } set { _dMRPTotalOnMainQty = value; } }
        public double MRPTotalOnWholeQty { get { return _dMRPTotalOnWholeQty; } set { _dMRPTotalOnWholeQty = value; } }
    }
}
