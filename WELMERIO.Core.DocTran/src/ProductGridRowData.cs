/*
 * Holds the state of one product row in a document grid as public fields. These cover location,
 * product and batch transaction, the main and adjustment units with their conversion factors, and
 * barcode quantity. They also cover rate, value, discount and tax amounts with their detail
 * collections, the net amount, text fields, agent and ledger IDs, and an exchange-row flag. The
 * class has no logic; callers set and read the fields directly.
 */
using WELMERIO.Data.Structure;
using WELMERIO.Core.DocTran;

namespace WELMERIO.Core.DocTran
{
    public class ProductGridRowData
    {
        public int iSL;
        public long iLocationID;
        public long iProductID;
        public ProductBatchTransaction pbt;

        public bool bolBatchableProduct;
        public bool bolStockableProduct;


        public double dMRP;

        public long iMainUnitID;
        public double dMainQuantityValue;
        public double dMainUnitConvFactor;

        public long iAdjustmentUnitID;
        public double dAdjustmentValue;
        public double dAdjustmentUnitConvFactor;
        public double dItemUnitConvFactor;

        public int iBarcodeQuantity;

        public double dRate;
        public double dProductValue;
        public double dDiscount;
        public LIDataCollection lidcDicount;

        public double dTaxable;
        public double dTax;
        public LIDataCollection lidcTax;

        public double dNet;

        public string sDescription;
        public string sReference;
        public long iAgentID;
        public long iLedgerID;

        public bool bolExchangeRow;
        public string sTag1;
        public string sTag2;
        

        public ProductGridRowData() { }
        public ProductGridRowData(bool bolExchangeRow)
        {
            this.bolExchangeRow = bolExchangeRow;
        }
        /// <summary>
        /// Sets only the row's identity, batch transaction and unit conversion factors. Quantities,
        /// rate, amounts, collections and text stay at their defaults (zero, null, false) until
        /// assigned.
        /// </summary>
        public ProductGridRowData(int iSL, long iLocationID, long iProductID, ProductBatchTransaction pbt, long iMainUnitID, double dMainUnitConvFactor, long iAdjustmentUnitID, double dAdjustmentUnitConvFactor,
                double dItemUnitConvFactor)
        {
            this.iSL = iSL;
            this.iLocationID = iLocationID;
            this.iProductID = iProductID;
            this.pbt = pbt;

            this.iMainUnitID = iMainUnitID;
            this.dMainUnitConvFactor = dMainUnitConvFactor;

            this.iAdjustmentUnitID = iAdjustmentUnitID;
            this.dAdjustmentUnitConvFactor = dAdjustmentUnitConvFactor;
            this.dItemUnitConvFactor = dItemUnitConvFactor;
        }
    }
}
