/*
 * Collects everything a purchase or sale order entry produces (header values, product grid rows,
 * extra items, the database handle and GST details) into one object for posting code. The
 * constructor stores each argument as given and picks the header and item table names from the
 * order type. Most values are public fields that callers can still change afterwards. The user ID,
 * GST values and table names have getters only, so they keep their constructor values. The print
 * copy number has a setter.
 */
using System;
using System.Collections.Generic;

using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;

namespace WELMERIO.Core.DocTran
{
   /// <summary>
   /// Carries a purchase or sale order to posting code. The constructor fixes the header and item
   /// table names from the document type.
   /// </summary>
   public class PurchaseSaleOrderTranDocData
   {
      public long iActualDocID, iShowDocID;
      public DBH dbh;
      public DocumentType docType;
      public FormMode fmFormMode;
      public DateTime dteDocDate;
      public string sRefNo; 
      public DateTime dteDelivery;
      public string sDocRemarks;
      public long iPartyLedgerID, iAgentLedgerID;
      public double dDocEstimateAmount;
      public bool bolDocMarkedClosed, bolBatchEnabledDoc;
      /// <summary>
      /// Both lists are kept by reference, not copied, so later changes the caller makes to them
      /// show up here.
      /// </summary>
      public List<PurcSaleOrderProductGridRowData> lstProductGridData;
      public List<MyItem> lstAdditionalData;
      public bool bolPrintRequested;
      int iPrintCopyNumber;

      /// <summary>
      /// These names are set only in the constructor and have no setters. Changing the public
      /// docType field later does not update them, so they follow the type passed at construction.
      /// </summary>
      string sDocTableName, sDocItemsTableName;

      private string sUserID, sGSTInvoiceType, sGSTPoS;
      private bool bolGSTRegisteredParty;

      public PurchaseSaleOrderTranDocData(DBH dbh, DocumentType docType, FormMode fmFormMode,
         long iActualDocID, long iShowID, string sRefNo, DateTime dteDocDate, long iPartyLedgerID, long iAgentLedgerID,
         DateTime dteDelivery, string sDocRemarks, string sUserID,
         bool bolDocMarkedClosed, double dDocEstimateAmount, bool bolPrintRequested, bool bolBatchEnabledDoc,
         List<PurcSaleOrderProductGridRowData> lstProductGridData, List<MyItem> lstAdditionalData,
         string sGSTInvoiceType, string sGSTPoS, bool bolGSTRegisteredParty)
      {
         this.sUserID = sUserID; this.sGSTInvoiceType = sGSTInvoiceType; this.sGSTPoS = sGSTPoS; this.bolGSTRegisteredParty = bolGSTRegisteredParty;
         this.dbh = dbh;
         // The show ID argument is iShowID but is stored in iShowDocID.
         this.iActualDocID = iActualDocID; this.iShowDocID = iShowID; this.sRefNo = sRefNo;
         this.docType = docType; this.fmFormMode = fmFormMode;
         this.dteDocDate = dteDocDate; this.sDocRemarks = sDocRemarks;
         this.iPartyLedgerID = iPartyLedgerID; this.iAgentLedgerID = iAgentLedgerID;
         this.dteDelivery = dteDelivery;

         this.bolDocMarkedClosed = bolDocMarkedClosed; this.dDocEstimateAmount = dDocEstimateAmount;

         this.bolBatchEnabledDoc = bolBatchEnabledDoc;
         this.lstProductGridData = lstProductGridData;

         this.lstAdditionalData = lstAdditionalData;

         // Copy numbering starts at 1 whatever the caller passes, since there is no argument for
         // it.
         this.bolPrintRequested = bolPrintRequested; this.iPrintCopyNumber = 1;

         // Only the two order types are accepted; any other type throws, so DocTableName is never
         // left null.
         if (docType == DocumentType.PurchaseOrder)
         {
            // The two names form a pair: the items table is the header table name followed by
            // "Items".
            sDocTableName = "PurchaseOrder"; sDocItemsTableName = "PurchaseOrderItems";
         }
         else if (docType == DocumentType.SaleOrder)
         {
            sDocTableName = "SaleOrder"; sDocItemsTableName = "SaleOrderItems";
         }
         else throw new Exception("Document type is not supported");
      }

      #region GST RELATED PROPERTIES

      /// <summary>
      /// These getters have no setters, so the GST values and user ID can be given only through the
      /// constructor.
      /// </summary>
      public string UserID { get { return this.sUserID; } }
      public string GSTInvoiceType { get { return this.sGSTInvoiceType; } }
      public string GSTPoS { get { return this.sGSTPoS; } }
      public bool GSTRegisteredParty { get { return this.bolGSTRegisteredParty; } }

      #endregion

      public string DocTableName { get { return this.sDocTableName; } }
      public string DocItemsTableName { get { return sDocItemsTableName; } }

      /// <summary>
      /// Printing code can change this after construction, and nothing here limits its range.
      /// </summary>
      public int PrintCopyNumber { get { return this.iPrintCopyNumber; } set { this.iPrintCopyNumber = value; } }

   }
}
