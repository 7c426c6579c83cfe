/*
 * Bundles every value of a purchase or sale bill, or a return of one, for the code that posts it:
 * header fields, totals, the product, discount/tax and term grid lists, and GST details. The
 * constructor stores each argument as given and then uses the document type to choose the table
 * names, which ledger column is the bill's and which is the party's, and the stock sign. Types
 * other than the four bill kinds make it throw. A few values are not constructor arguments and
 * must be set afterwards through their setters: the ledger distribution, cash on tender, the
 * composite flag, the cash-sale flag, the adjustable transaction ID, KBOTIDs and the party email.
 */
using System;
using System.Collections.Generic;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using WELMERIO.Core.RUtil;

namespace WELMERIO.Core.DocTran
{
   /// <summary>
   /// Carries one purchase or sale bill or return from the entry form to posting code. The
   /// constructor fixes table names, ledger columns and stock direction from the document type.
   /// </summary>
   public class TranDocData
   {
      public long iActualDocID;
      public long iShowDocID;
      public DBH dbh;
      public DocumentType docType;
      public FormMode fmFormMode;
      public DateTime dteDocDate, dteDueDate;
      public string sTaxFormType;
      public string sDocRemarks;
      public long iDocMainLedgerID, iPartyLedgerID;
      /// <summary>
      /// Typed object so each can hold either a real value or a database null marker. The
      /// constructor stores them as passed, with no type or null check.
      /// </summary>
      public object oDBNullableRefNo, oDBNullableRefDate;
      public object oDBNullablePartyTagID, oDBNullableDocMainLocationID, oDBNullableDocMainAgentID;
      public object oDBNullableAdditionalPartyName, oDBNullableAdditionalPartyPhone, oDBNullableAdditionalPartyAddress;
      public object oDBNullableReturnSourceDocID, oDBNullableJobProcessDocID;
      /// <summary>
      /// These totals are stored as passed. Nothing here derives them from the grid lists, so
      /// keeping them consistent with those lists is up to the caller.
      /// </summary>
      public double dTotalProductValue, dTotalDiscountAmount, dTotalTaxAmount, dTotalTermAmount, dTotalNetAmount;
      public bool bolInclusiveTaxDocument;
      public bool bolBatchEnabledDoc;
      public int iMasterTxtCount, iMasterNumCount, iTranTxtCount, iTranNumCount;
      public bool bolDocValueChanged;
      public List<ProductGridRowData> lstProductGridData;
      public List<DiscTaxGridData> lstDiscTaxGridData;
      public List<TermGridData> lstTermGridData;
      public List<PartyTenderLedgerData> lstPartyLedgerDistribution;
      public List<MyItem> lstAdditionalData;
      public bool bolPrintRequested;
      int iPrintCopyNumber;

      /// <summary>
      /// Set only by the constructor and read through getters with no setters. They stay tied to
      /// the document type given at construction even if the public docType field is changed later.
      /// </summary>
      string sDocTableName, sDocLedgerFieldName, sDocItemsTableName, sDocItemsTableLedgerFieldName, sDocPartyLedgerFieldName,
         sDocDiscountTableName, sDocTaxTableName, sDocDiscTaxTableName, sDocTermTableName;
      /// <summary>
      /// Each supported branch sets this to exactly +1 or -1.
      /// </summary>
      int iStockIncreaseDecreaseFactor;
      bool bolCashSaleDoc;
      string sKBOTIDs;      

      private string sUserID, sGSTInvoiceType, sGSTPoS;
      private bool bolGSTRegisteredParty, bolCompositeParty;

      double dCashReceiveOnTender, dCashRefundOnTender;

      /// <summary>
      /// Read-only after construction; there is no setter for the reverse-charge flag.
      /// </summary>
      bool bolRCMApplicable;
      public bool RCMApplicable { get { return this.bolRCMApplicable; } }

      /// <summary>
      /// Not a constructor argument, so it stays 0 until a caller sets it.
      /// </summary>
      private long iPartyAdjTranID;
      public long PartyAdjustableTranID { 
         get { return this.iPartyAdjTranID; } set { this.iPartyAdjTranID = value; }
      }
      
      #region CONSTRUCTOR
      public TranDocData (DBH dbh, long iActualDocID, long iShowDocID, long iDocMainLedgerID, long iPartyLedgerID, 
         DocumentType docType, FormMode fmFormMode, DateTime dteDocDate, DateTime dteDueDate, 
         string sTaxFormType, string sDocRemarks, 
         object oDBNullableRefNo, object oDBNullableRefDate, object oDBNullablePartyTagID, object oDBNullableDocMainLocationID, 
         object oDBNullableDocMainAgentID, object oDBNullableReturnSourceDocID, object oDBNullableJobProcessDocID,
         object oDBNullableAdditionalPartyName, object oDBNullableAdditionalPartyPhone, object oDBNullableAdditionalPartyAddress, 
         double dTotalProductValue, double dTotalDiscountAmount, double dTotalTaxAmount, double dTotalTermAmount, double dTotalNetAmount, 
         bool bolInclusiveTaxDocument, bool bolBatchEnabledDoc, 
         int iMasterTxtCount, int iMasterNumCount, int iTranTxtCount, int iTranNumCount, bool bolDocValueChanged, bool bolPrintRequested, 
         List<ProductGridRowData> lstProductGridData, List<DiscTaxGridData> lstDiscTaxGridData, List<TermGridData> lstTermGridData, 
         List<MyItem> lstAdditionalData,
         string sUserID, string sGSTInvoiceType, string sGSTPoS, bool bolGSTRegisteredParty, bool bolRCMApplicable)
      {
         // Every argument is assigned before the document type is checked, so an unsupported type
         // throws only after these fields are filled. The object is never returned in that case.
         this.bolRCMApplicable = bolRCMApplicable;
         this.sUserID = sUserID; this.sGSTInvoiceType = sGSTInvoiceType; this.sGSTPoS = sGSTPoS; this.bolGSTRegisteredParty = bolGSTRegisteredParty;
         this.dbh = dbh;
         this.iActualDocID = iActualDocID; this.iShowDocID = iShowDocID;
         this.docType = docType; this.fmFormMode = fmFormMode;
         this.dteDocDate = dteDocDate; this.dteDueDate = dteDueDate;
         this.sTaxFormType = sTaxFormType;
         this.sDocRemarks = sDocRemarks;
         this.iDocMainLedgerID = iDocMainLedgerID; this.iPartyLedgerID = iPartyLedgerID;
         this.oDBNullableRefNo = oDBNullableRefNo; this.oDBNullableRefDate = oDBNullableRefDate;
         this.oDBNullablePartyTagID = oDBNullablePartyTagID; this.oDBNullableDocMainLocationID = oDBNullableDocMainLocationID; 
         this.oDBNullableDocMainAgentID = oDBNullableDocMainAgentID;
         this.oDBNullableAdditionalPartyName = oDBNullableAdditionalPartyName; 
         this.oDBNullableAdditionalPartyPhone = oDBNullableAdditionalPartyPhone; this.oDBNullableAdditionalPartyAddress = oDBNullableAdditionalPartyAddress;
         this.oDBNullableReturnSourceDocID = oDBNullableReturnSourceDocID; this.oDBNullableJobProcessDocID = oDBNullableJobProcessDocID;
         
         this.dTotalProductValue = dTotalProductValue;         
         this.dTotalDiscountAmount = dTotalDiscountAmount; this.dTotalTaxAmount = dTotalTaxAmount; this.dTotalTermAmount = dTotalTermAmount; this.dTotalNetAmount = dTotalNetAmount;         
         this.bolInclusiveTaxDocument = bolInclusiveTaxDocument;
         this.bolBatchEnabledDoc = bolBatchEnabledDoc;
         this.iMasterTxtCount = iMasterTxtCount; this.iMasterNumCount = iMasterNumCount; this.iTranTxtCount = iTranTxtCount; this.iTranNumCount = iTranNumCount;
         this.bolDocValueChanged = bolDocValueChanged;

         // The grid lists are kept by reference, not copied, so later edits the caller makes to
         // them are seen by posting code that reads these fields.
         this.lstProductGridData = lstProductGridData;
         this.lstDiscTaxGridData = lstDiscTaxGridData; this.lstTermGridData = lstTermGridData;         
         this.lstAdditionalData = lstAdditionalData;
         // Starts empty; callers fill the tender split afterwards when a bill is paid across
         // several ledgers.
         this.lstPartyLedgerDistribution = null;
         
         this.bolPrintRequested = bolPrintRequested;
         // Copy numbering starts at 1; printing code may raise it through PrintCopyNumber.
         this.iPrintCopyNumber = 1;

         // Each branch swaps debit and credit: the bill's own ledger takes the side opposite the
         // party. A purchase debits the bill ledger and credits the party, while a sale credits
         // the bill ledger and debits the party.
         if (docType == DocumentType.Purchase)
         {
            sDocTableName = "PurchaseBill";
            sDocLedgerFieldName = "iDRLedgerID";
            // The items ledger column takes the same side as the document ledger column: DR here
            // for a purchase, CR for a sale and for a purchase return, DR for a sale return.
            sDocItemsTableName = "PurchaseItems"; sDocItemsTableLedgerFieldName = "iPurchaseDRLedgerID";
            sDocPartyLedgerFieldName = "iCRLedgerID";
            sDocDiscountTableName = "PurchaseDiscounts";
            sDocTaxTableName = "PurchaseTaxes"; sDocDiscTaxTableName = "PurchaseDiscountTax";
            sDocTermTableName = "PurchaseTerms";
            // Stock moves up for purchases and sale returns (+1) and down for sales and purchase
            // returns (-1). Posted quantity times this factor gives the signed stock change, so 5
            // units sold become -5.
            iStockIncreaseDecreaseFactor = 1;
         }
         else if (docType == DocumentType.PurchaseReturn)
         {
            // Mirrors the purchase branch with the ledger sides and the stock sign reversed. The
            // items ledger column keeps the "Purchase" prefix, unlike the sale-return branch,
            // which uses the full "SaleReturn" prefix.
            sDocTableName = "PurchaseReturnBill";
            sDocLedgerFieldName = "iCRLedgerID";
            sDocItemsTableName = "PurchaseReturnItems"; sDocItemsTableLedgerFieldName = "iPurchaseCRLedgerID";
            sDocPartyLedgerFieldName = "iDRLedgerID";
            sDocDiscountTableName = "PurchaseReturnDiscounts";
            sDocTaxTableName = "PurchaseReturnTaxes"; sDocDiscTaxTableName = "PurchaseReturnDiscountTax";
            sDocTermTableName = "PurchaseReturnTerms";
            iStockIncreaseDecreaseFactor = -1;
         }
         else if (docType == DocumentType.Sale)
         {
            // Sale ends up with the same ledger sides and stock sign as purchase return (CR for
            // the bill ledger, -1); only the table and column names tell them apart.
            sDocTableName = "SaleBill";
            sDocLedgerFieldName = "iCRLedgerID";
            sDocItemsTableName = "SaleItems"; sDocItemsTableLedgerFieldName = "iSaleCRLedgerID";
            sDocPartyLedgerFieldName = "iDRLedgerID";
            sDocDiscountTableName = "SaleDiscounts";
            sDocTaxTableName = "SaleTaxes"; sDocDiscTaxTableName = "SaleDiscountTax";
            sDocTermTableName = "SaleTerms";
            iStockIncreaseDecreaseFactor = -1;
         }
         else if (docType == DocumentType.SaleReturn)
         {
            // Sale return matches purchase in ledger sides and stock sign (DR for the bill ledger,
            // +1), and differs only in its table and column names.
            sDocTableName = "SaleReturnBill";
            sDocLedgerFieldName = "iDRLedgerID";
            sDocItemsTableName = "SaleReturnItems"; sDocItemsTableLedgerFieldName = "iSaleReturnDRLedgerID";
            sDocPartyLedgerFieldName = "iCRLedgerID";
            sDocDiscountTableName = "SaleReturnDiscounts";
            sDocTaxTableName = "SaleReturnTaxes"; sDocDiscTaxTableName = "SaleReturnDiscountTax";
            sDocTermTableName = "SaleReturnTerms";
            iStockIncreaseDecreaseFactor = 1;
         }
         else throw new Exception("Document type is not supported");
      }
      #endregion

      #region OWN PROPERTIES
      /// <summary>
      /// Cash received and refunded on a tender are set after construction, separate from the
      /// ledger split.
      /// </summary>
      public double CashReceiveOnTender
      {
         get { return this.dCashReceiveOnTender; }
         set { this.dCashReceiveOnTender = value; }
      }
      public double CashRefundOnTender
      {
         get { return this.dCashRefundOnTender; }
         set { this.dCashRefundOnTender = value; }
      }
      #endregion

      #region GST RELATED PROPERTIES

      public string UserID { get { return this.sUserID; } }
      public string GSTInvoiceType { get { return this.sGSTInvoiceType; } }
      public string GSTPoS { get { return this.sGSTPoS; } }
      public bool GSTRegisteredParty { get { return this.bolGSTRegisteredParty; } }
      /// <summary>
      /// Unlike the other GST values, the composite flag is not a constructor argument and stays
      /// false until set.
      /// </summary>
      public bool GSTCompositeParty { 
         get { return this.bolCompositeParty; }
         set { this.bolCompositeParty = value; }
      }

      #endregion

      #region GENERIC PROPERTIES
      /// <summary>
      /// These names are built into table and column lookups, so each must match the schema for its
      /// document type.
      /// </summary>
      public string DocTableName { get { return sDocTableName; } }
      public string DocLedgerFieldName { get { return sDocLedgerFieldName; } }

      public string DocItemsTableName { get { return this.sDocItemsTableName; } }
      public string DocItemsTableLedgerFieldName { get { return sDocItemsTableLedgerFieldName; } }
      /// <summary>
      /// In each of the four branches, the document ledger field and the party ledger field are the
      /// two opposite columns of the iDRLedgerID/iCRLedgerID pair, never the same one.
      /// </summary>
      public string DocPartyLedgerFieldName { get { return sDocPartyLedgerFieldName; } }

      public string DocDiscountTableName { get { return sDocDiscountTableName; } }
      public string DocTaxTableName { get { return sDocTaxTableName; } }
      public string DocDiscTaxTableName { get { return sDocDiscTaxTableName; } }
      public string DocTermTableName { get { return sDocTermTableName; } }
      /// <summary>
      /// Always +1 or -1 for a constructed object, because an unsupported type throws before an
      /// object exists.
      /// </summary>
      public int StockIncreaseDecreaseFactor { get { return iStockIncreaseDecreaseFactor; } }

      public int PrintCopyNumber
      {
         get { return this.iPrintCopyNumber; }
         // Starts at 1 from the constructor, and nothing here bounds the values a setter may
         // store.
         set { this.iPrintCopyNumber = value; }
      }

      /// <summary>
      /// Reads and writes the cash-sale flag; the constructor never sets it, so it starts false.
      /// </summary>
      public bool IsSaleDocInCashBank
      {
         get { return this.bolCashSaleDoc; }
         set { this.bolCashSaleDoc = value; }
      }
      public string KBOTIDs
      {
         // Not set by the constructor, so it stays null until assigned.
         get { return this.sKBOTIDs; }
         set { this.sKBOTIDs = value; }
      }
      /// <summary>
      /// An auto-property outside the constructor; it stays null until a caller sets it.
      /// </summary>
      public string PartyEmailID { get; set; }
      #endregion
   }
}
