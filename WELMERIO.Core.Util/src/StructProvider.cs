/*
 * Collects shared types for transaction document forms: an enum of control identifiers, two
 * event-argument classes with delegate signatures for asking a host to load a document or create a
 * party ledger, read-only structs that record grid column positions, a small rate pair, and
 * classes of constant column ordinals for ledger lookup tables. Beyond storing and returning
 * values, none of these types holds any logic. Each index struct is filled once through its
 * positional constructor and then only read.
 */
using System;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;

namespace WELMERIO.Core.Util
{
    /// <summary>
    /// Static container, so its types are reached as StructProvider.TypeName and it cannot be
    /// instantiated.
    /// </summary>
    public static class StructProvider
    {
        /// <summary>
        /// Members are numbered from 0 in declaration order, so inserting one anywhere but the end
        /// shifts every later value; anything that stores or compares the numbers rather than the
        /// names would then see different members.
        /// </summary>
        public enum TranDocControl { Party, PartyTag, DocLedger, TermLedger, OrderDetails, ProductSelected, BarcodeProductSelectedWithoutKnownBatchID, BarcodeEntered, ReloadProductCache, NewDocFocusSet, BulkOrderProductSelected, BulkProductSelected,
            AddRowFromProductCode, Agent, AllLedger, Barcode, BulkProductDetailsCache, CBGetTagLedger, CashLedger, CurrentFormMode, DestinationLedger, DocumentLedger, DynamicFieldTemplate, FormMode, FormModeFinally, FormReset, ImportStock, LedgerDoc, LedgerMain, LedgerParty, LedgerPartyTag, LedgerTerm, MainLedger, MainLedgerCache, Misc, MyDocLedgerBalance, MyDocLedgerBalanceOldOutStanding, MyGridLocationBalance, MyPartyBalance, MyPartyBalanceOldOutStanding, NavigateRecord, OrderSelectionProductDetailsCache, PartyLedger, PartyLedgerCache, PartyTagCache, Product, ProductBalance, ProductCache, ProductCacheAfterSave, ProductCode, ProductDetails, ProductDetailsCache, ProductDetailsGrid, ProductList, ProductsList, SelectedProductDetails, SetFocusBackToDocument, SetFormMode, SourceLedger, StockBalance, TDLedger, TermLedgerCache, cmbProduct_View_SelectedProductDetail, productCacheWithLocationBalance_ReloadCache, rcmbMainLedger, rcmbPartyLedger, rcmbPartyTag, rcmbProducts_RefreshCache, rcmbProducts_Row, rcmbTDLedger, workerCompleted };

        /// <summary>
        /// Handler signature; the raiser passes the document type and ID inside the event args.
        /// </summary>
        public delegate void DocumentLoadRequested(object sender, DocumentLoadRequestedEventArgs e);
        /// <summary>
        /// DocType and DocID are fixed at construction and read-only, and a handler passes
        /// information back only through DocMayEdited.
        /// </summary>
        public class DocumentLoadRequestedEventArgs : EventArgs
        {
            private DocumentType dcDocType;
            private long iDocID;
            /// <summary>
            /// Not set by the constructor, so it starts false until a handler assigns it.
            /// </summary>
            private bool bolDocMayEdited;

            public DocumentLoadRequestedEventArgs(DocumentType DocType, long DocID)
            {
                dcDocType = DocType;
                iDocID = DocID;
            }

            public DocumentType DocType { get { return dcDocType; } }
            public long DocID { get { return iDocID; } }
            public bool DocMayEdited { get { return bolDocMayEdited; } set { bolDocMayEdited = value; } }
        }

        /// <summary>
        /// Handler signature for a request to create a party ledger from a partly typed name.
        /// </summary>
        public delegate void PartyLedgerCreateRequest(object sender, PartyLedgerCreateRequestedEventArgs e);

        /// <summary>
        /// Carries the initial name and the debtor/creditor flag to the handler, which reports the
        /// ledger it created by setting SavedPartyID; the ID stays 0 if no handler sets it.
        /// </summary>
        public class PartyLedgerCreateRequestedEventArgs : EventArgs
        {
            private string sInitialPartyName;
            private bool bolDebtorElseCreditor;
            private long iSavedPartyID;

            public PartyLedgerCreateRequestedEventArgs(string sInitialPartyName, bool bolDebtorElseCreditor)
            {
                this.sInitialPartyName = sInitialPartyName;
                this.bolDebtorElseCreditor = bolDebtorElseCreditor;
            }

            public string InitialPartyName { get { return sInitialPartyName; } }
            public bool IsDebtorElseCreator { get { return bolDebtorElseCreditor; } }
            public long SavedPartyID { get { return iSavedPartyID; } set { iSavedPartyID = value; } }
        }

        #region Tag Grid Column Index
        /// <summary>
        /// Records where each column of the product details grid sits, so code reads cells by
        /// property rather than by literal numbers. All 22 values come from the constructor and
        /// have no setters; a default-constructed value such as default(ProductDetailsGridColIndex)
        /// reports 0 for every column.
        /// </summary>
        public struct ProductDetailsGridColIndex
        {
            private int _iSL;
            private int _iLocation;
            private int _iBarcodeSearch;
            private int _iProduct;
            private int _iHSN;

            private int _iMRP;
            private int _iQuantityValue;
            private int _iMainUnit;
            private int _iAdjustmentValue;
            private int _iAdjustmentUnit;
            private int _iBarcodeQuantity;
            private int _iRate;
            private int _iProductValue;
            private int _iCashDiscPercent;
            private int _iCashDiscAmt;
            private int _iDiscount;
            private int _iTaxable;
            private int _iTax;            
            private int _iNet;
            private int _iDescription;
            private int _iAgent;
            private int _iLedger;

            /// <summary>
            /// All 22 arguments are int, so passing two in the wrong order compiles and silently
            /// swaps those columns; the order of assignments inside does not matter.
            /// </summary>
            public ProductDetailsGridColIndex(int iSL, int iLocation, int iBarcodeSearch, int iProduct, int iHSN, int iMRP, int iQuantityValue, int iMainUnit, 
                                              int iAdjustmentValue, int iAdjustmentUnit, int iBarcodeQuantity, int iRate, int iProductValue, 
                                              int iCashDiscPercent, int iCashDiscAmt, int iDiscount, int iTaxable, int iTax, 
                                              int iNet, int iDescription, int iAgent, int iLedger)
            {
                _iSL = iSL;
                _iBarcodeSearch = iBarcodeSearch;
                _iProduct = iProduct;
                _iHSN = iHSN;

                _iMRP = iMRP;
                _iQuantityValue = iQuantityValue;
                _iMainUnit = iMainUnit;
                _iAdjustmentValue = iAdjustmentValue;
                _iAdjustmentUnit = iAdjustmentUnit;
                _iBarcodeQuantity = iBarcodeQuantity;
                _iRate = iRate;
                _iProductValue = iProductValue;
                _iCashDiscPercent = iCashDiscPercent;
                _iCashDiscAmt = iCashDiscAmt;
                _iDiscount = iDiscount;
                _iTaxable = iTaxable;
                _iTax = iTax;
                _iNet = iNet;
                
                _iDescription = iDescription;
                _iAgent = iAgent;
                _iLocation = iLocation;
                _iLedger = iLedger;
            }

            public int SL { get { return _iSL; } }
            public int BarcodeSearch { get { return _iBarcodeSearch; } }
            public int Product { get { return _iProduct; } }
            public int HSN { get { return _iHSN; } }
            public int MRP { get { return _iMRP; } }
            public int QuantityValue { get { return _iQuantityValue; } }
            public int MainUnit { get { return _iMainUnit; } }
            public int AdjustmentValue { get { return _iAdjustmentValue; } }
            public int AdjustmentUnit { get { return _iAdjustmentUnit; } }
            public int BarcodeQuantity { get { return _iBarcodeQuantity; } }
            public int Rate { get { return _iRate; } }
            public int ProductValue { get { return _iProductValue; } }
            public int CashDiscPercent { get { return _iCashDiscPercent; } }
            public int CashDiscAmount { get { return _iCashDiscAmt; } }
            public int Discount { get { return _iDiscount; } }
            public int Taxable { get { return _iTaxable; } }
            public int Tax { get { return _iTax; } }
            public int Net { get { return _iNet; } }
            public int Description { get { return _iDescription; } }
            public int Agent { get { return _iAgent; } }
            public int Location { get { return _iLocation; } }
            public int Ledger { get { return _iLedger; } }
        }
        #endregion

        #region Discount & Tax Grid Column Index
        /// <summary>
        /// Column positions of the discount and tax grid, following the same pattern: seven
        /// positional int arguments, read-only afterwards.
        /// </summary>
        public struct DiscTaxGridColIndex
        {
            private int iSL;
            private int iPercent;
            private int iPlusMinus;
            private int iAmount;
            private int iLedger;
            private int iDescription;
            private int iHeightAdjustment;

            public DiscTaxGridColIndex(int iSL, int iPercent, int iPlusMinus, int iAmount, int iLedger, int iDescription, int iHeightAdjustment)
            {
                this.iSL = iSL;
                this.iPercent = iPercent;
                this.iPlusMinus = iPlusMinus;
                this.iAmount = iAmount;
                this.iLedger = iLedger;
                this.iDescription = iDescription;
                this.iHeightAdjustment = iHeightAdjustment;
            }

            public int SL { get { return iSL; } }
            public int Percent { get { return iPercent; } }
            public int PlusMinus { get { return iPlusMinus; } }
            public int Amount { get { return iAmount; } }
            public int Ledger { get { return iLedger; } }
            public int Description { get { return iDescription; } }
            public int HeightAdjustment { get { return iHeightAdjustment; } }
        }

        #endregion

        #region Tag Product Rates
        
        /// <summary>
        /// Unlike the index structs, the two rates are public writable fields; as with any struct,
        /// changing a copy leaves the original untouched.
        /// </summary>
        public struct ProductRates
        {
            public double PurchaseRate;
            public double SaleRate;

            public ProductRates(double dPurchaseRate, double dSaleRate)
            {
                this.PurchaseRate = dPurchaseRate;
                this.SaleRate = dSaleRate;
            }
        }
        #endregion

        #region Term Grid Column Index
        /// <summary>
        /// Column positions of the term grid, six ints taken in constructor order.
        /// </summary>
        public struct TermGridColIndex
        {
            private int iSL;
            private int iSign;
            private int iPercent;
            private int iAmount;
            private int iLedger;
            private int iDescription;

            public TermGridColIndex(int iSL, int iSign, int iPercent, int iAmount, int iLedger, int iDescription)
            {
                this.iSL = iSL;
                this.iSign = iSign;
                this.iPercent = iPercent;
                this.iAmount = iAmount;
                this.iLedger = iLedger;
                this.iDescription = iDescription;
            }

            public int SL { get { return iSL; } }
            public int Sign { get { return iSign; } }
            public int Percent { get { return iPercent; } }
            public int Amount { get { return iAmount; } }
            public int Ledger { get { return iLedger; } }
            public int Description { get { return iDescription; } }
        }

        #endregion

        #region Journal Grid Column Index
        /// <summary>
        /// Column positions of the journal grid, where Debit and Credit are separate columns next
        /// to DrCr.
        /// </summary>
        public struct JournalGridColIndex
        {
            private int iSL;
            private int iLedger;
            private int iDrCr;
            private int iDebit;
            private int iCredit;
            private int iDescription;
            private int iHeightAdjustment;

            public JournalGridColIndex(int iSL, int iLedger, int iDrCr, int iDebit, int iCredit, int iDescription, int iHeightAdjustment)
            {
                this.iSL = iSL;
                this.iLedger = iLedger;
                this.iDrCr = iDrCr;
                this.iDebit = iDebit;
                this.iCredit = iCredit;
                this.iDescription = iDescription;
                this.iHeightAdjustment = iHeightAdjustment;
            }

            public int SL { get { return iSL; } }
            public int Ledger { get { return iLedger; } }
            public int DrCr { get { return iDrCr; } }
            public int Debit { get { return iDebit; } }
            public int Credit { get { return iCredit; } }
            public int Description { get { return iDescription; } }
            public int HeightAdjustment { get { return iHeightAdjustment; } }
        }

        #endregion

        #region Structs for Order Module
        /// <summary>
        /// Smaller column set for order documents; it adds RowID, which the main product grid
        /// struct lacks.
        /// </summary>
        public struct OrderProductDetailsGridColIndex
        {
            private int _iSL;
            private int _iBarcodeSearch;
            private int _iProduct;

            private int _iQuantityValue;
            private int _iMainUnit;
            private int _iRate;
            private int _iProductValue;
            private int _iDescription;
            private int _iRowID;

            public OrderProductDetailsGridColIndex(int iSL, int iBarcodeSearch, int iProduct, int iQuantityValue,
              int iMainUnit, int iRate, int iProductValue, int iDescription, int iRowID)
            {
                _iSL = iSL;
                _iBarcodeSearch = iBarcodeSearch;
                _iProduct = iProduct;

                _iQuantityValue = iQuantityValue;
                _iMainUnit = iMainUnit;
                _iRate = iRate;
                _iProductValue = iProductValue;
                _iDescription = iDescription;
                _iRowID = iRowID;
            }

            public int SL { get { return _iSL; } }
            public int BarcodeSearch { get { return _iBarcodeSearch; } }
            public int Product { get { return _iProduct; } }

            public int QuantityValue { get { return _iQuantityValue; } }
            public int MainUnit { get { return _iMainUnit; } }
            public int Rate { get { return _iRate; } }
            public int ProductValue { get { return _iProductValue; } }
            public int Description { get { return _iDescription; } }
            public int RowID { get { return _iRowID; } }
        }
        #endregion

        /// <summary>
        /// Column ordinals for a ledger lookup table. Each class below describes its own table, so
        /// one name can map to different numbers: ID is 3 here, 4 in PartyLedgerCols and 2 in
        /// TenderLedgerCols.
        /// </summary>
        public static class LedgerCols
        {
            public const int Ledger = 0;
            public const int Type = 1;
            public const int Balance = 2;
            public const int ID = 3;
        }

        /// <summary>
        /// Party ledger rows carry phone, GSTIN, province and country after ID; these numbers must
        /// match the column order of the table they index.
        /// </summary>
        public static class PartyLedgerCols
        {
            public const int Ledger = 0;
            public const int Type = 1;
            public const int Balance = 2;
            public const int Limit_Day = 3;
            public const int ID = 4;
            public const int Phone = 5;
            public const int GSTIN = 6;
            public const int ProvinceID = 7;
            public const int CountryID = 8;
        }

        /// <summary>
        /// Tender ledgers have no Balance column, so ID moves up to 2.
        /// </summary>
        public static class TenderLedgerCols
        {
            public const int Ledger = 0;
            public const int Type = 1;
            public const int ID = 2;
        }

        /// <summary>
        /// Party tag rows start with the party name, so Ledger is 1 here rather than 0.
        /// </summary>
        public static class PartyTagCols
        {
            public const int PartyName = 0;
            public const int Ledger = 1;
            public const int Type = 2;
            public const int City = 3;
            public const int ID = 4;
        }
    }
}
