/*
 * Plain holders for product data kept in memory by the POS module: a text-and-id pair, extra
 * per-product details with empty discount and tax collections, the source bill line of an
 * exchanged item, and a stock balance for one product at one location that can gather several grid
 * row indices. None of these types reads the database; callers fill and update them.
 */
using System;
using WELMERIO.Data.Structure;

namespace WELMERIO.Module.POS
{
    /// <summary>
    /// Pairs display text with a 64-bit id. ToString returns only the text, so a list or grid that
    /// shows the struct displays Str. Str must be non-null when ToString is called.
    /// </summary>
    internal struct StringLong
    {
        public string Str;
        public Int64 Lng;
        public StringLong(string str, Int64 lng)
        {
            this.Str = str;
            this.Lng = lng;
        }
        public override string ToString()
        {
            return Str.ToString();
        }
    }

    /// <summary>
    /// Details kept per product beyond what the grid shows. ExchangeBillDetails stays null until
    /// assigned, because the constructor does not set it.
    /// </summary>
    class ProductAdditionalDetails
    {
        public Int64 ProductID;
        public StringLong Group;
        public StringLong Category;
        public StringLong Agent;
        public StringLong PrimaryUnit;
        public StringLong SecondaryUnit;
        public double MRP;
        public double UnitConvFactor;
        public bool SaleUnitPrimary;
        public string ItemDescription;
        public bool Stockable;
        private LIDataCollection _liDCDisc;
        private LIDataCollection _liDCTax;
        private ProductExchangeBillDetails _pebd;

        public ProductExchangeBillDetails ExchangeBillDetails
        {
            get { return _pebd; }
            set { _pebd = value; }
        }

        /// <summary>
        /// Discounts and Taxes have no setter. Each instance owns one collection of each, created
        /// empty in the constructor, and callers change its rows rather than replace it.
        /// </summary>
        public LIDataCollection Discounts
        {
            get { return _liDCDisc; }
        }

        public LIDataCollection Taxes
        {
            get { return _liDCTax; }
        }

        public ProductAdditionalDetails(Int64 lProductID, StringLong slPrimaryUnit, StringLong slSecondaryUnit, StringLong slGroup, StringLong slCategory, StringLong slAgent, double dMRP, double dConvF, bool bolSaleUnitPrimary, string sItemDescription, bool bolStockable)
        {
            this.ProductID = lProductID;
            this.PrimaryUnit = slPrimaryUnit;
            this.SecondaryUnit = slSecondaryUnit;
            this.Group = slGroup;
            this.Category = slCategory;
            this.Agent = slAgent;
            this.MRP = dMRP;
            this.UnitConvFactor = dConvF;
            this.SaleUnitPrimary = bolSaleUnitPrimary;
            this.ItemDescription = sItemDescription;
            this.Stockable = bolStockable;
            _liDCDisc = new LIDataCollection(new System.Collections.Generic.List<LIDataRow>(), 0, 0, 0);
            _liDCTax = new LIDataCollection(new System.Collections.Generic.List<LIDataRow>(), 0, 0, 0, 0, 0);
        }
    }
    
    /// <summary>
    /// Identifies the earlier bill line an exchanged item comes from. The constructor's iShowDocNo
    /// argument is stored in iShowDocID.
    /// </summary>
    class ProductExchangeBillDetails
    {
        public long iDocNo;
        public long iShowDocID;
        public int iItemSL;
        public DateTime dteDocDate;
        public Int64 iPartyLedgerID;
        public string sPartyLedgerName;
        public bool bolInclusiveTax;

        public ProductExchangeBillDetails(long iDocNo, long iShowDocNo, int iItemSL, DateTime dteDocDate, Int64 iPartyLedgerID, string sPartyLedgerName, bool bolInclusiveTax)
        {
            this.iDocNo = iDocNo;
            this.iShowDocID = iShowDocNo;
            this.iItemSL = iItemSL;
            this.dteDocDate = dteDocDate;
            this.iPartyLedgerID = iPartyLedgerID;
            this.sPartyLedgerName = sPartyLedgerName;
            this.bolInclusiveTax = bolInclusiveTax;
        }
    }

    /// <summary>
    /// Stock balance for one product at one location. The constructor records the first grid row.
    /// RowIndexList hands out the live list, so further rows for the same product and location can
    /// be added to it. BalancePU can be adjusted in place.
    /// </summary>
    class DocTotalStockCheckParam
    {
        private Int64 iProductID;
        private Int64 iLocationID;
        private double dBalancePU;
        private System.Collections.Generic.List<int> lstRowIndices;

        public System.Collections.Generic.List<int> RowIndexList
        {
            get { return this.lstRowIndices; }
        }

        public Int64 ProductID
        {
            get { return this.iProductID; }
        }

        public Int64 LocationID
        {
            get { return this.iLocationID; }
        }

        public double BalancePU
        {
            get { return this.dBalancePU; }
            set { this.dBalancePU = value; }
        }

        public DocTotalStockCheckParam(Int64 ProductID, Int64 LocationID, int RowIndex, double BalancePU)
        {
            this.iProductID = ProductID;
            this.iLocationID = LocationID;
            this.dBalancePU = BalancePU;
            this.lstRowIndices = new System.Collections.Generic.List<int>();
            this.lstRowIndices.Add(RowIndex);
        }
    }
}
