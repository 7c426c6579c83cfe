/*
 * A record for one ledger transaction line, carrying the ledger, party groups, document
 * references, opposite ledger and Opening, Debit, Credit and Balance figures. The constructor
 * gives strings empty text and numbers zero, and sets only iLedgerTransaction to -1.
 */
using System;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// DTO class for Ledger Transaction. Holds data for a transaction date wise.
    /// </summary>
    public class LedgerTransactionDTO
    {
        /// <summary>
        /// Defaults to -1 in the constructor, whereas every other int property defaults to 0.
        /// </summary>
        public int iLedgerTransaction { get; set; }
        public int iLedgerID { get; set; }
            public string vLedgerName { get; set; }
            public string vPartyPGroupName { get; set; }
            public string vPartySGroupName { get; set; }
            /// <summary>
            /// Nullable and not set by the constructor, so it is null until assigned. TextTranDate
            /// holds a separate text value and is not derived from it here.
            /// </summary>
            public DateTime? dteTranDate { get; set; }
            public string vTranDescription { get; set; }
            public double dTranAmount { get; set; }
            public string vDrCr { get; set; }
            public string vTypeName { get; set; }
            public string vDocType { get; set; }
            public int iDocIDRef { get; set; }
        public int iShowDocID { get; set; }
            public int iOppLedgerID { get; set; }
            public string vOppLedgerName { get; set; }
            public string cFinalAccountID { get; set; }
            public int iLedgerTypeID { get; set; }
            public int iShortIndex { get; set; }
            public string vTypeDrCr { get; set; }
            public string vGroupName { get; set; }
            public string vLedgerNature { get; set; }
            /// <summary>
            /// Opening, Debit, Credit and Balance are separate from dTranAmount and vDrCr. Nothing
            /// in this class computes one from the others, so each must be filled in by whoever
            /// builds the row.
            /// </summary>
            public double Opening { get; set; }
            public double Debit { get; set; }
            public double Credit { get; set; }
            public double Balance { get; set; }
            public string TextTranDate { get; set; }
        
        public LedgerTransactionDTO()
        {
            iLedgerID = 0;
            vLedgerName = "";
            vPartyPGroupName = "";
            vPartySGroupName = "";
            vTranDescription = "";
            dTranAmount = 0;
            vDrCr = "";
            vTypeName = "";
            vDocType = "";
            iDocIDRef = 0;
            iShowDocID = 0;
            vOppLedgerName = "";
            cFinalAccountID = "";
            iLedgerTypeID = 0;
            iShortIndex = 0;
            vTypeDrCr = "";
            vGroupName = "";
            vLedgerNature = "";
            TextTranDate = "";

            iLedgerTransaction = -1;
            Credit = 0;
            Debit = 0;
            Balance = 0;
            Opening = 0;
        }
    }
}
