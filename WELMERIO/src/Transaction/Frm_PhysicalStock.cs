/*
 * Holds values that stock and product-selection code passes around: per-location balances tied to
 * grid rows, the context for looking up one selected product, bulk selections with their detail
 * lists, debit/credit sign labels, and parameters for row-level and document-total stock checks.
 * No type here computes anything; each stores what its constructor or setters receive and hands it
 * back through properties. Shorter constructors fill fixed defaults and forward to the full one.
 * The bulk classes and DocTotalStockCheckParam each create a list once and return that same list
 * on every read, so callers fill or extend it in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


using Util = WELMERIO.Core.Util;

using WELMERIO.CReports.Stock;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Core.SettingProvider;

using DL = WELMERIO.Data.Structure;
using DC = WELMERIO.Core.DocTran;

namespace WELMERIO.Forms.Transaction
{
    #region Classes
    /// <summary>
    /// Because this is a struct, reading one out of a List or array gives a copy, so setting
    /// Balance on that copy leaves the stored element unchanged until the copy is written back.
    /// </summary>
    internal struct ProductBalByLocation
    {
        /// <summary>
        /// Starts at 0 in the constructor and is the only field that can change afterwards, through
        /// the Balance setter.
        /// </summary>
        private double _dBalance;
        private long _iProductID;
        private long _iLocationID;
        private int _iGridRowIndex;
        private bool _bolExchangeProductGrid;

        /// <summary>
        /// Product, location, grid row and grid flag are fixed here since their properties have
        /// getters only, and the balance always begins at zero.
        /// </summary>
        public ProductBalByLocation(long ProductID, long LocationID, int GridRowIndex, bool bolExchangeProductGrid)
        {
            this._dBalance = 0;
            this._iProductID = ProductID;
            this._iLocationID = LocationID;
            this._iGridRowIndex = GridRowIndex;
            this._bolExchangeProductGrid = bolExchangeProductGrid;
        }

        public double Balance
        {
            get
            {
                return _dBalance;
            }
            set
            {
                _dBalance = value;
            }
        }

        public long ProductID
        {
            get
            {
                return this._iProductID;
            }
        }

        public long LocationID
        {
            get
            {
                return this._iLocationID;
            }
        }

        public int GridRowIndex
        {
            get
            {
                return this._iGridRowIndex;
            }
        }

        /// <summary>
        /// Reports the flag given to the constructor, which tells which of the form's grids the row
        /// index refers to.
        /// </summary>
        public bool IsExchangeProductGrid
        {
            get
            {
                return this._bolExchangeProductGrid;
            }
        }
    }
    /// <summary>
    /// Carries what is needed to look up one product for a grid row: party, party type, document
    /// date, discount and tax table names, optional cache collections, and the grid cell where the
    /// results start.
    /// </summary>
    internal class SelectedProductDetails
    {
        /// <summary>
        /// Both caches may be null when the three-argument constructor is used, so readers of
        /// DiscountDataCollection and TaxDataCollection must allow for that.
        /// </summary>
        private DL.LIDataCollection _liDCDiscountCache;
        private DL.LIDataCollection _liDCTaxCache;
        private long _iProductID;
        private long _iPartyID;
        private DL.PartyType _ptPartyType;
        private DateTime _dteDocDate;
        private string _sDiscountTableName;
        private string _sTaxTableName;
        /// <summary>
        /// Row and starting column in the grid; both stay settable so the target cell can be moved
        /// after construction.
        /// </summary>
        private int _iDGVRowIndex;
        private int _iDGVStartColIndex;
        private DataTable _dtProductDetailsCache;
        private DataTable _dtOrderBatchCache;
        /// <summary>
        /// Barcode, batch, tag and the two reference IDs take no constructor argument and stay null
        /// or 0 until their setters run.
        /// </summary>
        private string _sBarcode;
        private long _iBatchID;
        private string _sTag;
        private string _sChallanRefID;
        private string _sOrderRefID;
        /// <summary>
        /// Both flags default to false, because neither constructor sets them.
        /// </summary>
        private bool _bolBarcodeScanedWithControlKey;
        private bool _bolExchangeProduct;

        /// <summary>
        /// Party, party type, date and table names become read-only after this point, while the
        /// product ID, caches and grid position remain settable.
        /// </summary>
        public SelectedProductDetails(DL.LIDataCollection liDCDiscountCache, DL.LIDataCollection liDCTaxCache, long iProductID, long iPartyID, DL.PartyType ptPartyType, DateTime dteDocDate, string sDiscountTableName, string sTaxTableName, int iDGVRowIndex, int iDGVStartColIndex)
        {
            this._liDCDiscountCache = liDCDiscountCache;
            this._liDCTaxCache = liDCTaxCache;
            this._iProductID = iProductID;
            this._iPartyID = iPartyID;
            this._ptPartyType = ptPartyType;
            this._dteDocDate = dteDocDate;
            this._sDiscountTableName = sDiscountTableName;
            this._sTaxTableName = sTaxTableName;
            this._iDGVRowIndex = iDGVRowIndex;
            this._iDGVStartColIndex = iDGVStartColIndex;
        }

        /// <summary>
        /// Fills the lookup context with fixed defaults: null caches, party 0,
        /// PartyType.DebtorsCredits, today's date and empty table names. For example, (42, 5, 2)
        /// gives product 42 at row 5, starting at column 2, with no party.
        /// </summary>
        public SelectedProductDetails(long iProductID, int iDGVRowIndex, int iDGVStartColIndex)
            : this(null, null, iProductID, 0, DL.PartyType.DebtorsCredits, DateTime.Today, "", "", iDGVRowIndex, iDGVStartColIndex)
        {

        }

        public bool BarcodeScanedWithControlKey
        {
            get
            {
                return _bolBarcodeScanedWithControlKey;
            }
            set
            {
                _bolBarcodeScanedWithControlKey = value;
            }
        }

        public string Tag
        {
            get
            {
                return _sTag;
            }

            set
            {
                _sTag = value;
            }
        }

        public string Barcode
        {
            get
            {
                return _sBarcode;
            }
            set
            {
                _sBarcode = value;
            }
        }

        public long BatchID
        {
            get
            {
                return _iBatchID;
            }
            set
            {
                _iBatchID = value;
            }
        }

        public DL.LIDataCollection DiscountDataCollection
        {
            get
            {
                return _liDCDiscountCache;
            }
            set
            {
                _liDCDiscountCache = value;
            }
        }

        public DL.LIDataCollection TaxDataCollection
        {
            get
            {
                return _liDCTaxCache;
            }
            set
            {
                _liDCTaxCache = value;
            }
        }

        public long ProductID
        {
            get
            {
                return this._iProductID;
            }

            set
            {
                this._iProductID = value;
            }
        }

        public long PartyID
        {
            get
            {
                return this._iPartyID;
            }
        }

        public DL.PartyType SelectedPartyType
        {
            get
            {
                return this._ptPartyType;
            }
        }

        public DateTime DocDate
        {
            get
            {
                return this._dteDocDate;
            }
        }

        public string DiscountTableName
        {
            get
            {
                return this._sDiscountTableName;
            }
        }

        public string TaxTableName
        {
            get
            {
                return this._sTaxTableName;
            }
        }

        public int DGVRowIndex
        {
            get
            {
                return _iDGVRowIndex;
            }
            set
            {
                _iDGVRowIndex = value;
            }
        }

        public int DGVStartColIndex
        {
            get
            {
                return _iDGVStartColIndex;
            }
            set
            {
                _iDGVStartColIndex = value;
            }
        }

        /// <summary>
        /// The flag behind this property is stored in _bolExchangeProduct. No constructor sets it,
        /// so it stays false until assigned.
        /// </summary>
        public bool IsSecondGridProduct
        {
            get
            {
                return this._bolExchangeProduct;
            }
            set
            {
                this._bolExchangeProduct = value;
            }
        }

        /// <summary>
        /// Both DataTables start as null and are filled only through these setters.
        /// </summary>
        public DataTable ProductDetailsCache
        {
            get
            {
                return _dtProductDetailsCache;
            }
            set
            {
                _dtProductDetailsCache = value;
            }
        }

        public DataTable OrderBatchCache
        {
            get
            {
                return _dtOrderBatchCache;
            }
            set
            {
                _dtOrderBatchCache = value;
            }
        }

        public string ChallanRefID
        {
            get
            {
                return _sChallanRefID;
            }
            set
            {
                _sChallanRefID = value;
            }
        }

        public string OrderRefID
        {
            get
            {
                return _sOrderRefID;
            }
            set
            {
                _sOrderRefID = value;
            }
        }
    }

    /// <summary>
    /// Groups a bulk selection driven by an order DataView: shared party, date and table names,
    /// plus a list with one SelectedProductDetails per chosen product. It stores no party type.
    /// </summary>
    internal class SelectedBulkOrderProductDetails
    {
        private long _iPartyID;
        private DateTime _dteDocDate;
        private string _sDiscountTableName;
        private string _sTaxTableName;

        /// <summary>
        /// Only the reference is kept, so later changes to the view's filter or rows show up here
        /// as well.
        /// </summary>
        private System.Data.DataView _dvOrderSelection;

        private List<SelectedProductDetails> _lstProdSelDetail;

        public SelectedBulkOrderProductDetails(long iPartyID,
                                               DateTime dteDocDate,
                                               string sDiscountTableName,
                                               string sTaxTableName,
                                               System.Data.DataView dvOrderSelection)
        {
            this._iPartyID = iPartyID;
            this._dteDocDate = dteDocDate;
            this._sDiscountTableName = sDiscountTableName;
            this._sTaxTableName = sTaxTableName;
            this._dvOrderSelection = dvOrderSelection;
            // The list starts empty and has no setter, so callers add details through
            // ProductSelectionDetailList, which returns this same instance each time.
            this._lstProdSelDetail = new List<SelectedProductDetails>();
        }

        public long PartyID
        {
            get
            {
                return this._iPartyID;
            }
        }

        public DateTime DocDate
        {
            get
            {
                return this._dteDocDate;
            }
        }

        public string DiscountTableName
        {
            get
            {
                return this._sDiscountTableName;
            }
        }

        public string TaxTableName
        {
            get
            {
                return this._sTaxTableName;
            }
        }

        public System.Data.DataView OrderSelectionDataView
        {
            get
            {
                return this._dvOrderSelection;
            }
        }

        public List<SelectedProductDetails> ProductSelectionDetailList
        {
            get
            {
                return this._lstProdSelDetail;
            }
        }
    }

    /// <summary>
    /// Like the order-based bulk holder, but backed by a DataTable and carrying a party type as
    /// well.
    /// </summary>
    internal class SelectedBulkProductDetails
    {
        private long _iPartyID;
        private DL.PartyType _ptPartyType;
        private DateTime _dteDocDate;
        private string _sDiscountTableName;
        private string _sTaxTableName;

        private DataTable _dtBulkDataTable;

        private List<SelectedProductDetails> _lstProdSelDetail;

        /// <summary>
        /// Defaults are party -1, PartyType.DebtorsCredits, today's date and empty table names.
        /// Note that the short SelectedProductDetails constructor uses party 0 instead, so each
        /// default has to be checked against its own value.
        /// </summary>
        public SelectedBulkProductDetails(DataTable dtBulkDataTable)
            : this(-1, DL.PartyType.DebtorsCredits, DateTime.Today, string.Empty, string.Empty, dtBulkDataTable)
        {
        }

        public SelectedBulkProductDetails(long iPartyID,
                                          DL.PartyType ptPartyType,
                                          DateTime dteDocDate,
                                          string sDiscountTableName,
                                          string sTaxTableName,
                                          DataTable dtBulkDataTable)
        {
            this._iPartyID = iPartyID;
            this._ptPartyType = ptPartyType;
            this._dteDocDate = dteDocDate;
            this._sDiscountTableName = sDiscountTableName;
            this._sTaxTableName = sTaxTableName;
            this._dtBulkDataTable = dtBulkDataTable;
            // As with the order-based holder, this list is created empty and filled through the
            // ProductSelectionDetailList getter.
            this._lstProdSelDetail = new List<SelectedProductDetails>();
        }

        public long PartyID
        {
            get
            {
                return this._iPartyID;
            }
        }

        public DL.PartyType DocPartyType
        {
            get
            {
                return this._ptPartyType;
            }
        }

        public DateTime DocDate
        {
            get
            {
                return this._dteDocDate;
            }
        }

        public string DiscountTableName
        {
            get
            {
                return this._sDiscountTableName;
            }
        }

        public string TaxTableName
        {
            get
            {
                return this._sTaxTableName;
            }
        }

        public DataTable BulkDataTable
        {
            get
            {
                return this._dtBulkDataTable;
            }
        }

        public List<SelectedProductDetails> ProductSelectionDetailList
        {
            get
            {
                return this._lstProdSelDetail;
            }
        }
    }

    /// <summary>
    /// Four display labels that pair a plus or minus sign with Dr or Cr. They are static readonly
    /// fields, not constants, so their values are read at run time.
    /// </summary>
    internal static class TermSign
    {
        public readonly static string PlusDr = "+ Dr";
        public readonly static string PlusCr = "+ Cr";
        public readonly static string MinusDr = "- Dr";
        public readonly static string MinusCr = "- Cr";
    }
    /// <summary>
    /// Describes one grid row of a document for stock validation: which product and location, how
    /// to check stock levels, and whether negative stock should be tested.
    /// </summary>
    internal class RowLevelStockCheckParam
    {
        /// <summary>
        /// The values are fixed at 0, 1 and 2, so code that stores or compares the underlying
        /// integers depends on this order.
        /// </summary>
        public enum StockLevelCheck
        {
            StockIncreasing = 0,
            StockDecreasing = 1,
            DoNotCheck = 2
        }

        /// <summary>
        /// Every level is 0 until SetStockLevelValues is called, because the struct field starts
        /// out default.
        /// </summary>
        public struct StockLevelValuesType
        {
            public double BusinessBalance;
            public double MaxLevel;
            public double ReorderLevel;
            public double MinLevel;
        }

        private long iDocID;
        private int iRowIndex;
        private long iProductID;
        private string sProductName;
        private long iLocationID;
        private string sLocationName;
        private double dAvailableBalancePU;
        private string sPrimaryUnitName;
        private StockLevelCheck slcStockLevelCkParam;
        private bool bolCheckNegativeStock;
        private StockLevelValuesType slvtStockLevelValues;

        /// <summary>
        /// This overload uses DoNotCheck for the level test but still turns negative-stock checking
        /// on.
        /// </summary>
        public RowLevelStockCheckParam(long DocID, int RowIndex, long ProductID, string ProductName, long LocationID,
            string LocationName, string PrimaryUnitName)
            : this(DocID, RowIndex, ProductID, ProductName, LocationID, LocationName, PrimaryUnitName, StockLevelCheck.DoNotCheck, true)
        {
        }

        public RowLevelStockCheckParam(long DocID, int RowIndex, long ProductID, string ProductName, long LocationID, string LocationName,
            string PrimaryUnitName, StockLevelCheck StockLevelCkParam, bool CheckNegativeStock)
        {
            this.iDocID = DocID;
            this.iRowIndex = RowIndex;
            this.iProductID = ProductID;
            this.sProductName = ProductName;
            this.iLocationID = LocationID;
            this.sLocationName = LocationName;
            this.sPrimaryUnitName = PrimaryUnitName;
            // The available balance starts at 0 and is expected to be set later through
            // AvailableBalancePUByLocation.
            this.dAvailableBalancePU = 0;
            this.slcStockLevelCkParam = StockLevelCkParam;
            this.bolCheckNegativeStock = CheckNegativeStock;
        }

        /// <summary>
        /// Writes straight into the struct field held by this object, so the new levels persist.
        /// Assigning members on the copy returned by StockLevelValues would not.
        /// </summary>
        public void SetStockLevelValues(double dBusinessBalance, double dMaxLevel, double dReorderLevel, double dMinLevel)
        {
            this.slvtStockLevelValues.BusinessBalance = dBusinessBalance;
            this.slvtStockLevelValues.MaxLevel = dMaxLevel;
            this.slvtStockLevelValues.ReorderLevel = dReorderLevel;
            this.slvtStockLevelValues.MinLevel = dMinLevel;
        }

        public long DocID
        {
            get
            {
                return this.iDocID;
            }
        }

        public int RowIndex
        {
            get
            {
                return this.iRowIndex;
            }
        }

        public long ProductID
        {
            get
            {
                return this.iProductID;
            }
        }

        public string ProductName
        {
            get
            {
                return this.sProductName;
            }
        }

        public long LocationID
        {
            get
            {
                return this.iLocationID;
            }
        }

        public string LocationName
        {
            get
            {
                return this.sLocationName;
            }
        }

        public double AvailableBalancePUByLocation
        {
            get
            {
                return this.dAvailableBalancePU;
            }
            set
            {
                this.dAvailableBalancePU = value;
            }
        }

        public string PrimaryUnitName
        {
            get
            {
                return this.sPrimaryUnitName;
            }
        }

        public StockLevelCheck StockLevelCheckParam
        {
            get
            {
                return this.slcStockLevelCkParam;
            }
        }

        public bool IsNegativeStockToCheck
        {
            get
            {
                return this.bolCheckNegativeStock;
            }
        }

        /// <summary>
        /// Returns a copy of the struct, so changes made to the result never reach this object; use
        /// SetStockLevelValues instead.
        /// </summary>
        public StockLevelValuesType StockLevelValues
        {
            get
            {
                return this.slvtStockLevelValues;
            }
        }
    }

    /// <summary>
    /// Collects one product-location pair across a whole document: a running primary-unit balance
    /// plus every grid row that contributes to it.
    /// </summary>
    internal class DocTotalStockCheckParam
    {
        private long iProductID;
        private long iLocationID;
        private double dBalancePU;
        private List<int> lstRowIndices;

        /// <summary>
        /// The list is seeded with the given row, so it is never empty after construction. For
        /// example, building it with row 3 and later adding row 7 through RowIndexList gives [3,
        /// 7].
        /// </summary>
        public DocTotalStockCheckParam(long ProductID, long LocationID, int RowIndex, double BalancePU)
        {
            this.iProductID = ProductID;
            this.iLocationID = LocationID;
            this.dBalancePU = BalancePU;
            this.lstRowIndices = new List<int>();
            this.lstRowIndices.Add(RowIndex);
        }

        /// <summary>
        /// Returns the live list rather than a copy, so adding to it records more rows for this
        /// product and location.
        /// </summary>
        public System.Collections.Generic.List<int> RowIndexList
        {
            get
            {
                return this.lstRowIndices;
            }
        }

        public long ProductID
        {
            get
            {
                return this.iProductID;
            }
        }

        public long LocationID
        {
            get
            {
                return this.iLocationID;
            }
        }

        /// <summary>
        /// Settable so a caller can accumulate the balance as more rows for the same product and
        /// location are found.
        /// </summary>
        public double BalancePU
        {
            get
            {
                return this.dBalancePU;
            }
            set
            {
                this.dBalancePU = value;
            }
        }
    }

    #endregion
}
