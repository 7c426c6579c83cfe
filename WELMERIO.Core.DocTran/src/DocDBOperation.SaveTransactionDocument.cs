/*
 * Saves a new purchase, purchase return, sale or sale return document, with all of its accounting
 * and stock effects, inside one SQL transaction on the connection supplied by the document data.
 * The party ledger's nature is read first, and a display number is assigned if the caller gave
 * none. A type-specific header INSERT returns the new identity, and the shared SqlCommand is then
 * handed to helpers that write rows, additional data, party adjustments, cash receipts, ledger and
 * item transactions, and KOT links, all before the single commit. On any failure the transaction
 * and in-memory batch changes are rolled back and an exception is thrown, so success is always
 * reported as true. The method also writes results back into the TranDocData it receives.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Core.DocTran
{
    public partial class DocDBOperation
    {
       

        /// <summary>
        /// Returns true only after commit; every failure path rethrows, so no path returns false.
        /// It updates ndsp.iShowDocID (when it was zero or less), ndsp.iActualDocID,
        /// ndsp.PartyAdjustableTranID and, for some sales, ndsp.lstPartyLedgerDistribution, and
        /// these stay changed even if the transaction is later rolled back.
        /// </summary>
        public static bool SaveNewTransactionDocument(TranDocData ndsp)
        {
            // conn and trans start as null so the catch blocks can tell whether a transaction was
            // ever opened and still needs rolling back.
            SqlConnection conn = null;
            SqlCommand Command;
            SqlTransaction trans = null;

            // Holds the identity of the inserted document header. It stays 0
            // until the header insert succeeds.
            Int64 tActualDocID = 0;
            string tSQL;
            object FuncRes;

            // One builder is reused for every SQL text in the method; each use first sets Length
            // to 0 so no earlier statement leaks into the next.
            StringBuilder SQLSB = new StringBuilder();


            try
            {
                string tSeries;
                Int64 tSL;
                string tDocNo;
                Int64 tNextShowDocID = 0;

                string tPartyLedgerNature;
                string CrDr;

                // The reference number falls back to a company-setting format later only when this
                // string is empty, so the caller's value always wins when present.
                string tRefNoValue = ndsp.oDBNullableRefNo.ToString ();

                // The one Command opened here carries the transaction to every helper below;
                // anything those helpers execute through it commits or rolls back together with
                // the header.
                conn = ndsp.dbh.GetConnection();
                Command = conn.CreateCommand();
                trans = conn.BeginTransaction();
                Command.Connection = conn;
                Command.Transaction = trans;

                //Get Party Acct Nature
                SQLSB.Length = 0;
                SQLSB.AppendLine("SELECT LT.vLedgerNature");
                SQLSB.AppendLine("FROM GLedger AS GL");
                SQLSB.AppendLine("INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                SQLSB.AppendFormat("WHERE GL.iLedgerID = {0}; \r\n", ndsp.iPartyLedgerID);
                tSQL = SQLSB.ToString();

                Command.CommandText = tSQL;
                // ExecuteScalar gives null when the ledger row or its type join is missing, and ??
                // turns that into an empty string; a DBNull nature also prints as empty, so both
                // cases reach the throw below before anything is written.
                tPartyLedgerNature = (Command.ExecuteScalar () ?? "").ToString ();
                if (tPartyLedgerNature.Length == 0 )
                {
                    throw new Exception("The party ledger is no more exists");
                }

                // Next Possible Show Document ID
                if (ndsp.iShowDocID <= 0)
                {
                    // UPDLOCK with HOLDLOCK keeps the lock until the transaction ends, so two
                    // saves on the same table cannot both read the same maximum; e.g. a highest
                    // iShowID of 41 yields 42, and an empty table gives ISNULL(NULL,0)+1 = 1.
                    tSQL = "SELECT ISNULL(MAX(iShowID), 0)+1 AS iNextPossibleID FROM " + ndsp.DocTableName + " WITH (UPDLOCK, HOLDLOCK)";
                    Command.CommandText = tSQL;

                    tNextShowDocID = 0;
                    FuncRes = Command.ExecuteScalar();
                    // The aggregate always returns one row, so the DBNull test only guards an
                    // unexpected null; a result of 0 or less is treated as failure below.
                    if (FuncRes != DBNull.Value)
                    {
                        tNextShowDocID = Convert.ToInt64(FuncRes);
                    }

                    if (tNextShowDocID <= 0)
                    {
                        throw new Exception("Could not generate next Document number");
                    }
                    // The generated number is stored on ndsp, so the type branches, the reference
                    // number and the document number below all read it from there.
                    ndsp.iShowDocID = tNextShowDocID;
                }


                //Series Code
                tSeries = string.Empty;
                tSL = ndsp.iShowDocID;
                // The series is empty, so the document number is just the show ID padded to at
                // least six digits: 42 gives "000042", while 1234567 stays "1234567" because the
                // format pads but never truncates.
                tDocNo = string.Format("{0}{1:000000}", tSeries, tSL);


                // Type-specific parameters are added inside each branch and the shared ones after
                // it, so the collection has to start empty here.
                Command.Parameters.Clear();
                // Each branch builds its own INSERT, sets the Cr/Dr direction later passed to the
                // party adjustment, fills in a default reference number, and adds only the
                // parameters its statement needs.
                if (ndsp.docType == DocumentType.Purchase)
                {
                    SQLSB.Length = 0;
                    SQLSB.AppendLine("INSERT INTO PurchaseBill (");
                    SQLSB.AppendLine(" vDocSeries,");
                    SQLSB.AppendLine(" iSeriesSL,");
                    SQLSB.AppendLine(" vDocNo,");
                    SQLSB.AppendLine(" iShowID,");
                    SQLSB.AppendLine(" dteDocDate,");
                    SQLSB.AppendLine(" vRefNo,");
                    SQLSB.AppendLine(" dteRefDate,");
                    SQLSB.AppendLine(" iDRLedgerID,");
                    SQLSB.AppendLine(" iPartyID,");
                    SQLSB.AppendLine(" iCRLedgerID,");
                    SQLSB.AppendLine(" dteDueDate,");
                    SQLSB.AppendLine(" vFormType,");
                    SQLSB.AppendLine(" vRemarks,");
                    SQLSB.AppendLine(" iLocationID,");
                    SQLSB.AppendLine(" iAgentID,");
                    SQLSB.AppendLine(" dTotalProductValue,");
                    SQLSB.AppendLine(" dDiscountTotal,");
                    SQLSB.AppendLine(" dTaxTotal,");
                    SQLSB.AppendLine(" dTermTotal,");
                    SQLSB.AppendLine(" dNetBalance,");
                    SQLSB.AppendLine(" vUserID,");
                    SQLSB.AppendLine(" vGSTInvoiceType,");
                    SQLSB.AppendLine(" vGSTPoS,");
                    SQLSB.AppendLine(" bolRegisteredParty,");
                    SQLSB.AppendLine(" bolResvTag1,");
                    SQLSB.AppendLine(" bolResvTag2,");
                    SQLSB.AppendLine(" bolInclusiveTax");
                    SQLSB.AppendLine(" )");
                    // Values match columns by position: @iDocLedgerID fills iDRLedgerID,
                    // @iDocPartyLedgerID fills iCRLedgerID, and @bolRCMApplicable and
                    // @bolCompositeParty fill bolResvTag1 and bolResvTag2.
                    SQLSB.AppendLine("VALUES (");
                    SQLSB.AppendLine(" @vDocSeries,");
                    SQLSB.AppendLine(" @iSeriesSL,");
                    SQLSB.AppendLine(" @vDocNo,");
                    SQLSB.AppendLine(" @iShowID,");
                    SQLSB.AppendLine(" @dteDocDate,");
                    SQLSB.AppendLine(" @vRefNo,");
                    SQLSB.AppendLine(" @dteRefDate,");
                    SQLSB.AppendLine(" @iDocLedgerID,");
                    SQLSB.AppendLine(" @iPartyID,");
                    SQLSB.AppendLine(" @iDocPartyLedgerID,");
                    SQLSB.AppendLine(" @dteDueDate,");
                    SQLSB.AppendLine(" @vFormType,");
                    SQLSB.AppendLine(" @vRemarks,");
                    SQLSB.AppendLine(" @iLocationID,");
                    SQLSB.AppendLine(" @iAgentID,");
                    SQLSB.AppendLine(" @dTotalProductValue,");
                    SQLSB.AppendLine(" @dDiscountTotal,");
                    SQLSB.AppendLine(" @dTaxTotal,");
                    SQLSB.AppendLine(" @dTermTotal,");
                    SQLSB.AppendLine(" @dNetBalance,");
                    SQLSB.AppendLine(" @vUserID,");
                    SQLSB.AppendLine(" @vGSTInvoiceType,");
                    SQLSB.AppendLine(" @vGSTPoS,");
                    SQLSB.AppendLine(" @bolRegisteredParty,");
                    SQLSB.AppendLine(" @bolRCMApplicable,");
                    SQLSB.AppendLine(" @bolCompositeParty,");
                    SQLSB.AppendLine(" @bolInclusiveTax");
                    SQLSB.AppendLine(" );");
                    // SCOPE_IDENTITY returns the identity created by this INSERT in this batch,
                    // which ExecuteScalar reads back as the new header ID.
                    SQLSB.AppendLine("SELECT SCOPE_IDENTITY()");
                    tSQL = SQLSB.ToString();
                    // The purchase is recorded as a credit against the party in the
                    // party-adjustable record.
                    CrDr = "Cr";

                    // The setting is used as a composite format whose {0} receives the six-digit
                    // show ID; for example, a format of "PB/{0}" with show ID 42 would give
                    // "PB/000042".
                    if (CachedCompanySetting.Default.PurchaseDocRefNoFormat.Length > 0 && tRefNoValue.Length == 0)
                    {
                        tRefNoValue = string.Format(CachedCompanySetting.Default.PurchaseDocRefNoFormat, ndsp.iShowDocID.ToString("000000"));
                    }

                    // Only the purchase statement has a reference-date column, so this parameter
                    // is added in this branch alone; the date goes through GetDBNullOrDateTime
                    // with its time set by TimeUpdate.UpdateToZero.
                    Command.Parameters.Add("@dteRefDate", SqlDbType.SmallDateTime).Value = RUtility.GetDBNullOrDateTime(ndsp.oDBNullableRefDate, TimeUpdate.UpdateToZero);
                    Command.Parameters.Add("@bolRCMApplicable", SqlDbType.Bit).Value = ndsp.RCMApplicable;
                    Command.Parameters.Add("@bolCompositeParty", SqlDbType.Bit).Value = ndsp.GSTCompositeParty;

                }
                else if (ndsp.docType == DocumentType.PurchaseReturn)
                {
                    SQLSB.Length = 0;
                    SQLSB.AppendLine("INSERT INTO PurchaseReturnBill (");
                    SQLSB.AppendLine(" vDocSeries,");
                    SQLSB.AppendLine(" iSeriesSL,");
                    SQLSB.AppendLine(" vDocNo,");
                    SQLSB.AppendLine(" iShowID,");
                    SQLSB.AppendLine(" dteDocDate,");
                    SQLSB.AppendLine(" vRefNo,");
                    SQLSB.AppendLine(" iPDocNo,");
                    SQLSB.AppendLine(" iCRLedger,");
                    SQLSB.AppendLine(" iPartyID,");
                    SQLSB.AppendLine(" iDRLedgerID,");
                    SQLSB.AppendLine(" vFormType,");
                    SQLSB.AppendLine(" vRemarks,");
                    SQLSB.AppendLine(" iLocationID,");
                    SQLSB.AppendLine(" iAgentID,");
                    SQLSB.AppendLine(" dTotalProductValue,");
                    SQLSB.AppendLine(" dDiscountTotal,");
                    SQLSB.AppendLine(" dTaxTotal,");
                    SQLSB.AppendLine(" dTermTotal,");
                    SQLSB.AppendLine(" dNetBalance,");
                    SQLSB.AppendLine(" vUserID,");
                    SQLSB.AppendLine(" vGSTInvoiceType,");
                    SQLSB.AppendLine(" vGSTPoS,");
                    SQLSB.AppendLine(" bolRegisteredParty,");
                    SQLSB.AppendLine(" bolResvTag1,");
                    SQLSB.AppendLine(" bolResvTag2,");
                    SQLSB.AppendLine(" bolInclusiveTax");
                    SQLSB.AppendLine(" )");
                    // Here @iDocLedgerID fills iCRLedger and @iDocPartyLedgerID fills iDRLedgerID,
                    // the reverse of a purchase, and @iPDocNo stores the source document the
                    // return is made against.
                    SQLSB.AppendLine("VALUES (");
                    SQLSB.AppendLine(" @vDocSeries,");
                    SQLSB.AppendLine(" @iSeriesSL,");
                    SQLSB.AppendLine(" @vDocNo,");
                    SQLSB.AppendLine(" @iShowID,");
                    SQLSB.AppendLine(" @dteDocDate,");
                    SQLSB.AppendLine(" @vRefNo,");
                    SQLSB.AppendLine(" @iPDocNo,");
                    SQLSB.AppendLine(" @iDocLedgerID,");
                    SQLSB.AppendLine(" @iPartyID,");
                    SQLSB.AppendLine(" @iDocPartyLedgerID,");
                    SQLSB.AppendLine(" @vFormType,");
                    SQLSB.AppendLine(" @vRemarks,");
                    SQLSB.AppendLine(" @iLocationID,");
                    SQLSB.AppendLine(" @iAgentID,");
                    SQLSB.AppendLine(" @dTotalProductValue,");
                    SQLSB.AppendLine(" @dDiscountTotal,");
                    SQLSB.AppendLine(" @dTaxTotal,");
                    SQLSB.AppendLine(" @dTermTotal,");
                    SQLSB.AppendLine(" @dNetBalance,");
                    SQLSB.AppendLine(" @vUserID,");
                    SQLSB.AppendLine(" @vGSTInvoiceType,");
                    SQLSB.AppendLine(" @vGSTPoS,");
                    SQLSB.AppendLine(" @bolRegisteredParty,");
                    SQLSB.AppendLine(" @bolRCMApplicable,");
                    SQLSB.AppendLine(" @bolCompositeParty,");
                    SQLSB.AppendLine(" @bolInclusiveTax");
                    SQLSB.AppendLine(" );");
                    SQLSB.AppendLine("SELECT SCOPE_IDENTITY()");
                    tSQL = SQLSB.ToString();
                    // A purchase return is recorded as a debit against the party, the opposite
                    // direction to a purchase.
                    CrDr = "Dr";

                    if (CachedCompanySetting.Default.PurchaseReturnDocRefNoFormat.Length > 0 && tRefNoValue.Length == 0)
                    {
                        tRefNoValue = string.Format(CachedCompanySetting.Default.PurchaseReturnDocRefNoFormat, ndsp.iShowDocID.ToString("000000"));
                    }


                    // The same return-source value is read again through MyCore.GetLong when the
                    // return is adjusted against its source purchase further down.
                    Command.Parameters.Add("@iPDocNo", SqlDbType.BigInt).Value = ndsp.oDBNullableReturnSourceDocID;
                    Command.Parameters.Add("@bolRCMApplicable", SqlDbType.Bit).Value = ndsp.RCMApplicable;
                    Command.Parameters.Add("@bolCompositeParty", SqlDbType.Bit).Value = ndsp.GSTCompositeParty;
                }
                else if (ndsp.docType == DocumentType.Sale)
                {

                    SQLSB.Length = 0;
                    SQLSB.AppendLine("INSERT INTO SaleBill (");
                    SQLSB.AppendLine(" vDocSeries,");
                    SQLSB.AppendLine(" iSeriesSL,");
                    SQLSB.AppendLine(" vDocNo,");
                    SQLSB.AppendLine(" iShowID,");
                    SQLSB.AppendLine(" dteDocDate,");
                    SQLSB.AppendLine(" vRefNo,");
                    SQLSB.AppendLine(" iCRLedgerID,");
                    SQLSB.AppendLine(" iPartyID,");
                    SQLSB.AppendLine(" iDRLedgerID,");
                    SQLSB.AppendLine(" dteDueDate,");
                    SQLSB.AppendLine(" vFormType,");
                    SQLSB.AppendLine(" vRemarks,");
                    SQLSB.AppendLine(" iLocationID,");
                    SQLSB.AppendLine(" iAgentID,");
                    SQLSB.AppendLine(" iJPDocNo,");
                    SQLSB.AppendLine(" dTotalProductValue,");
                    SQLSB.AppendLine(" dDiscountTotal,");
                    SQLSB.AppendLine(" dTaxTotal,");
                    SQLSB.AppendLine(" dTermTotal,");
                    SQLSB.AppendLine(" dNetBalance,");
                    SQLSB.AppendLine(" vUserID,");
                    SQLSB.AppendLine(" vGSTInvoiceType,");
                    SQLSB.AppendLine(" vGSTPoS,");
                    SQLSB.AppendLine(" bolRegisteredParty,");
                    SQLSB.AppendLine(" bolInclusiveTax,");
                    SQLSB.AppendLine(" vName,");
                    SQLSB.AppendLine(" vPhone,");
                    SQLSB.AppendLine(" vAddress,");
                    SQLSB.AppendLine(" dResvTag1,");
                    SQLSB.AppendLine(" dResvTag2");
                    SQLSB.AppendLine(" )");
                    // By position, @iDocLedgerID fills iCRLedgerID, @iDocPartyLedgerID fills
                    // iDRLedgerID, and the two tender cash amounts fill dResvTag1 and dResvTag2.
                    SQLSB.AppendLine("VALUES (");
                    SQLSB.AppendLine(" @vDocSeries,");
                    SQLSB.AppendLine(" @iSeriesSL,");
                    SQLSB.AppendLine(" @vDocNo,");
                    SQLSB.AppendLine(" @iShowID,");
                    SQLSB.AppendLine(" @dteDocDate,");
                    SQLSB.AppendLine(" @vRefNo,");
                    SQLSB.AppendLine(" @iDocLedgerID,");
                    SQLSB.AppendLine(" @iPartyID,");
                    SQLSB.AppendLine(" @iDocPartyLedgerID,");
                    SQLSB.AppendLine(" @dteDueDate,");
                    SQLSB.AppendLine(" @vFormType,");
                    SQLSB.AppendLine(" @vRemarks,");
                    SQLSB.AppendLine(" @iLocationID,");
                    SQLSB.AppendLine(" @iAgentID,");
                    SQLSB.AppendLine(" @iJPDocNo,");
                    SQLSB.AppendLine(" @dTotalProductValue,");
                    SQLSB.AppendLine(" @dDiscountTotal,");
                    SQLSB.AppendLine(" @dTaxTotal,");
                    SQLSB.AppendLine(" @dTermTotal,");
                    SQLSB.AppendLine(" @dNetBalance,");
                    SQLSB.AppendLine(" @vUserID,");
                    SQLSB.AppendLine(" @vGSTInvoiceType,");
                    SQLSB.AppendLine(" @vGSTPoS,");
                    SQLSB.AppendLine(" @bolRegisteredParty,");
                    SQLSB.AppendLine(" @bolInclusiveTax,");
                    SQLSB.AppendLine(" @vName,");
                    SQLSB.AppendLine(" @vPhone,");
                    SQLSB.AppendLine(" @vAddress,");
                    SQLSB.AppendLine(" @dCashReceivedOnTender,");
                    SQLSB.AppendLine(" @dCashRefundOnTender");
                    SQLSB.AppendLine(" );");
                    SQLSB.AppendLine("SELECT SCOPE_IDENTITY()");
                    tSQL = SQLSB.ToString();
                    // A sale is recorded as a debit against the party.
                    CrDr = "Dr";

                    if (CachedCompanySetting.Default.SaleDocRefNoFormat.Length > 0 && tRefNoValue.Length == 0)
                    {
                        tRefNoValue = string.Format(CachedCompanySetting.Default.SaleDocRefNoFormat, ndsp.iShowDocID.ToString("000000"));
                    }


                    Command.Parameters.Add("@iJPDocNo", SqlDbType.BigInt).Value = ndsp.oDBNullableJobProcessDocID;
                    // The walk-in name, phone and address are capped at 50, 50 and 255 characters
                    // by their parameter sizes.
                    Command.Parameters.Add("@vName", SqlDbType.NVarChar, 50).Value = ndsp.oDBNullableAdditionalPartyName;
                    Command.Parameters.Add("@vPhone", SqlDbType.NVarChar, 50).Value = ndsp.oDBNullableAdditionalPartyPhone;
                    Command.Parameters.Add("@vAddress", SqlDbType.NVarChar, 255).Value = ndsp.oDBNullableAdditionalPartyAddress;
                    Command.Parameters.Add("@dCashReceivedOnTender", SqlDbType.Float).Value = ndsp.CashReceiveOnTender;
                    Command.Parameters.Add("@dCashRefundOnTender", SqlDbType.Float).Value = ndsp.CashRefundOnTender;
                }
                else if (ndsp.docType == DocumentType.SaleReturn)
                {
                    SQLSB.Length = 0;
                    SQLSB.AppendLine("INSERT INTO SaleReturnBill (");
                    SQLSB.AppendLine(" vDocSeries,");
                    SQLSB.AppendLine(" iSeriesSL,");
                    SQLSB.AppendLine(" vDocNo,");
                    SQLSB.AppendLine(" iShowID,");
                    SQLSB.AppendLine(" dteDocDate,");
                    SQLSB.AppendLine(" vRefNo,");
                    SQLSB.AppendLine(" iSDocNo,");
                    SQLSB.AppendLine(" iDRLedgerID,");
                    SQLSB.AppendLine(" iPartyID,");
                    SQLSB.AppendLine(" iCRLedgerID,");
                    SQLSB.AppendLine(" vRemarks,");
                    SQLSB.AppendLine(" iLocationID,");
                    SQLSB.AppendLine(" iAgentID,");
                    SQLSB.AppendLine(" iJPDocNo,");
                    SQLSB.AppendLine(" dTotalProductValue,");
                    SQLSB.AppendLine(" dDiscountTotal,");
                    SQLSB.AppendLine(" dTaxTotal,");
                    SQLSB.AppendLine(" dTermTotal,");
                    SQLSB.AppendLine(" dNetBalance,");
                    SQLSB.AppendLine(" vUserID,");
                    SQLSB.AppendLine(" vGSTInvoiceType,");
                    SQLSB.AppendLine(" vGSTPoS,");
                    SQLSB.AppendLine(" bolRegisteredParty,");
                    SQLSB.AppendLine(" bolInclusiveTax");
                    SQLSB.AppendLine(" )");
                    // By position, @iSDocNo holds the source sale, @iDocLedgerID fills iDRLedgerID
                    // and @iDocPartyLedgerID fills iCRLedgerID; this statement has no due-date or
                    // form-type columns.
                    SQLSB.AppendLine("VALUES (");
                    SQLSB.AppendLine(" @vDocSeries,");
                    SQLSB.AppendLine(" @iSeriesSL,");
                    SQLSB.AppendLine(" @vDocNo,");
                    SQLSB.AppendLine(" @iShowID,");
                    SQLSB.AppendLine(" @dteDocDate,");
                    SQLSB.AppendLine(" @vRefNo,");
                    SQLSB.AppendLine(" @iSDocNo,");
                    SQLSB.AppendLine(" @iDocLedgerID,");
                    SQLSB.AppendLine(" @iPartyID,");
                    SQLSB.AppendLine(" @iDocPartyLedgerID,");
                    SQLSB.AppendLine(" @vRemarks,");
                    SQLSB.AppendLine(" @iLocationID,");
                    SQLSB.AppendLine(" @iAgentID,");
                    SQLSB.AppendLine(" @iJPDocNo,");
                    SQLSB.AppendLine(" @dTotalProductValue,");
                    SQLSB.AppendLine(" @dDiscountTotal,");
                    SQLSB.AppendLine(" @dTaxTotal,");
                    SQLSB.AppendLine(" @dTermTotal,");
                    SQLSB.AppendLine(" @dNetBalance,");
                    SQLSB.AppendLine(" @vUserID,");
                    SQLSB.AppendLine(" @vGSTInvoiceType,");
                    SQLSB.AppendLine(" @vGSTPoS,");
                    SQLSB.AppendLine(" @bolRegisteredParty,");
                    SQLSB.AppendLine(" @bolInclusiveTax");
                    SQLSB.AppendLine(" );");
                    SQLSB.AppendLine("SELECT SCOPE_IDENTITY()");
                    tSQL = SQLSB.ToString();
                    // A sale return is recorded as a credit against the party.
                    CrDr = "Cr";

                    if (CachedCompanySetting.Default.SaleReturnDocRefNoFormat.Length > 0 && tRefNoValue.Length == 0)
                    {
                        tRefNoValue = string.Format(CachedCompanySetting.Default.SaleReturnDocRefNoFormat, ndsp.iShowDocID.ToString("000000"));
                    }

                    // As with purchase returns, this source ID later drives the adjustment against
                    // the original sale.
                    Command.Parameters.Add("@iSDocNo", SqlDbType.BigInt).Value = ndsp.oDBNullableReturnSourceDocID;
                    Command.Parameters.Add("@iJPDocNo", SqlDbType.BigInt).Value = ndsp.oDBNullableJobProcessDocID;

                }
                else
                {
                    // Any other document type fails before the header insert, and the catch rolls
                    // back the open transaction.
                    throw new Exception("Document type not supported");
                }


                Command.CommandText = tSQL;

                // These parameters are common to all four statements and are added after the
                // branch, so the branch's statement text must already be settled.
                Command.Parameters.Add("@vDocSeries", SqlDbType.NVarChar, 10).Value = tSeries;
                Command.Parameters.Add("@iSeriesSL", SqlDbType.BigInt).Value = tSL;
                Command.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = tDocNo;
                Command.Parameters.Add("@iShowID", SqlDbType.BigInt).Value = ndsp.iShowDocID;

                Command.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(ndsp.dteDocDate);
                Command.Parameters.Add("@iDocLedgerID", SqlDbType.BigInt).Value = ndsp.iDocMainLedgerID;
                Command.Parameters.Add("@iPartyID", SqlDbType.BigInt).Value = ndsp.oDBNullablePartyTagID;
                Command.Parameters.Add("@iDocPartyLedgerID", SqlDbType.BigInt).Value = ndsp.iPartyLedgerID;
                Command.Parameters.Add("@dteDueDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(ndsp.dteDueDate); ;
                Command.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = tRefNoValue;
                Command.Parameters.Add("@vFormType", SqlDbType.NVarChar, 10).Value = ndsp.sTaxFormType;
                Command.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = ndsp.sDocRemarks;
                Command.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = ndsp.oDBNullableDocMainLocationID;
                Command.Parameters.Add("@iAgentID", SqlDbType.BigInt).Value = ndsp.oDBNullableDocMainAgentID;
                Command.Parameters.Add("@dTotalProductValue", SqlDbType.Float).Value = ndsp.dTotalProductValue;
                Command.Parameters.Add("@dDiscountTotal", SqlDbType.Float).Value = ndsp.dTotalDiscountAmount;
                Command.Parameters.Add("@dTaxTotal", SqlDbType.Float).Value = ndsp.dTotalTaxAmount;
                Command.Parameters.Add("@dTermTotal", SqlDbType.Float).Value = ndsp.dTotalTermAmount;
                Command.Parameters.Add("@dNetBalance", SqlDbType.Float).Value = ndsp.dTotalNetAmount;
                // The Administrator account is saved with a NULL user ID; any other user ID is
                // stored as given.
                Command.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = (ndsp.UserID != "Administrator" ? (object)ndsp.UserID : DBNull.Value);
                // Empty GST invoice type and place-of-supply strings are stored as NULL rather
                // than as empty text.
                Command.Parameters.Add("@vGSTInvoiceType", SqlDbType.NVarChar, 10).Value = (string.IsNullOrEmpty(ndsp.GSTInvoiceType) ? (object)DBNull.Value : ndsp.GSTInvoiceType);
                Command.Parameters.Add("@vGSTPoS", SqlDbType.NVarChar, 20).Value = (string.IsNullOrEmpty(ndsp.GSTPoS) ? (object)DBNull.Value : ndsp.GSTPoS);
                Command.Parameters.Add("@bolRegisteredParty", SqlDbType.Bit).Value = ndsp.GSTRegisteredParty;
                Command.Parameters.Add("@bolInclusiveTax", SqlDbType.Bit).Value = ndsp.bolInclusiveTaxDocument;


                //Reset Documet Master ID
                tActualDocID = 0;
                // The batch's first result is the SELECT SCOPE_IDENTITY row, so ExecuteScalar
                // returns the new identity; DBNull or a value of 0 or less stops the save below.
                FuncRes = Command.ExecuteScalar();
                if (FuncRes != DBNull.Value)
                {
                    tActualDocID = Convert.ToInt64(FuncRes);
                }

                if (tActualDocID <= 0)
                {
                    throw new Exception("Could not find last inserted Document number");
                }

                // The helpers below read the new header ID from ndsp, so it must be set before any
                // of them runs.
                ndsp.iActualDocID = tActualDocID;

                //Save Doc Row-Level Data
                AddRowLevelData(Command, ndsp);

                // Add Update Document level Additional data
                AddUpdateAdditionalDocumentData(Command, ndsp.lstAdditionalData, ndsp.docType, ndsp.iActualDocID, true);


                //Adjust Partywise
                if (tPartyLedgerNature == "Sundry Debtors" || tPartyLedgerNature == "Sundry Creditors")
                {
                    Command.Parameters.Clear();
                    // The record is created for the full net amount in the CrDr direction chosen
                    // by the branch, and its ID is kept for the return adjustment and the final
                    // check below.
                    ndsp.PartyAdjustableTranID = PartyAdjustment.InsertPartyAdjustableRecord(Command, ndsp.iPartyLedgerID, ndsp.docType, ndsp.iActualDocID, ndsp.dteDocDate, ndsp.dteDueDate, ndsp.iShowDocID, tRefNoValue, CrDr, ndsp.dTotalNetAmount);
                }

                // For a credit sale with a tender distribution, every entry on a ledger other than
                // the party's own is saved as a separate cash receipt against the sale; the list
                // is then reduced to one entry holding the party ledger and the full net amount.
                if (ndsp.docType == DocumentType.Sale && !ndsp.IsSaleDocInCashBank)
                {
                    if (ndsp.lstPartyLedgerDistribution != null)
                    {
                        // This entry marks the party ledger, so distribution lines on that same
                        // ledger are skipped instead of saved as receipts.
                        PartyTenderLedgerData tPartyLedgerDetail = new PartyTenderLedgerData(ndsp.iPartyLedgerID, ndsp.dTotalNetAmount, ndsp.sDocRemarks);
                        for (int i = 0; i < ndsp.lstPartyLedgerDistribution.Count; i++)
                        {
                            PartyTenderLedgerData pCasLedgerDtl = ndsp.lstPartyLedgerDistribution[i];
                            if (pCasLedgerDtl.LedgerID != tPartyLedgerDetail.LedgerID)
                            {
                                string tSaleDocBillPrefix = pCasLedgerDtl.Description;
                                // The bill prefix is the description up to its last '»'; for
                                // example, "A»B»C" gives "A»B", and a description without '»' is
                                // used whole.
                                int charIdx = tSaleDocBillPrefix.LastIndexOf('»');
                                if (charIdx >= 0)
                                {
                                    tSaleDocBillPrefix = tSaleDocBillPrefix.Substring(0, charIdx);
                                }
                                // The remarks carry the padded show ID, e.g. 42 gives "Advance
                                // received against Sale Document No. 000042.".
                                string tSaleDocRemarks = string.Format("Advance received against Sale Document No. {0:000000}.", ndsp.iShowDocID);

                                SaveCashReceiveAgainstSaleWithPartyAdjustment(Command, ndsp.dteDocDate, ndsp.iActualDocID, pCasLedgerDtl.LedgerID, tPartyLedgerDetail.LedgerID, pCasLedgerDtl.Amount, tSaleDocRemarks, tSaleDocBillPrefix, ndsp.UserID);
                            }
                        }
                        //Add Net Sale Bill
                        tPartyLedgerDetail.Amount = ndsp.dTotalNetAmount;
                        // The caller receives the list back in its reduced form, holding only the
                        // party-ledger entry.
                        ndsp.lstPartyLedgerDistribution.Clear();
                        ndsp.lstPartyLedgerDistribution.Add(tPartyLedgerDetail);
                    }
                }

                #region Adjust counter document with Purchase Doc, if counter document set
                // Returns are matched against their source document only when a party-adjustable
                // record exists and the source ID converts to a value above zero.
                if (ndsp.PartyAdjustableTranID > 0)
                {
                    if (MyCore.GetLong(ndsp.oDBNullableReturnSourceDocID) > 0)
                    {
                        if (ndsp.docType == DocumentType.PurchaseReturn)
                        {
                            Int64 tCounterTranID;
                            // The amount adjusted is the smaller of what is still open on the
                            // source purchase and this return's net total; e.g. 500 open against a
                            // net of 800 adjusts 500.
                            double tCounterUnAdjustedAmt = PartyAdjustment.GetUnadjustedAmount(Command, MyCore.GetLong(ndsp.oDBNullableReturnSourceDocID), DocumentType.Purchase, out tCounterTranID);
                            if (tCounterUnAdjustedAmt > 0)
                            {
                                double tAdjAmt = Math.Min(tCounterUnAdjustedAmt, ndsp.dTotalNetAmount);
                                // For a purchase return the return's record is passed first and
                                // the purchase's record second; the sale-return call below uses
                                // the opposite order.
                                PartyAdjustment.AdjustPartyAdjustable(Command, ndsp.PartyAdjustableTranID, tCounterTranID, ndsp.dteDocDate, tAdjAmt, string.Empty, true,ndsp.UserID);
                            }
                        }

                        if (ndsp.docType == DocumentType.SaleReturn)
                        {
                            Int64 tCounterTranID;
                            double tCounterUnAdjustedAmt = PartyAdjustment.GetUnadjustedAmount(Command, MyCore.GetLong(ndsp.oDBNullableReturnSourceDocID), DocumentType.Sale, out tCounterTranID);
                            if (tCounterUnAdjustedAmt > 0)
                            {
                                double tAdjAmt = Math.Min(tCounterUnAdjustedAmt, ndsp.dTotalNetAmount);
                                // Here the original sale's record comes first and the sale
                                // return's record second, mirroring the purchase-return case.
                                PartyAdjustment.AdjustPartyAdjustable(Command, tCounterTranID, ndsp.PartyAdjustableTranID, ndsp.dteDocDate, tAdjAmt, string.Empty, true, ndsp.UserID);
                            }
                        }
                    }

                   
                }
                #endregion 


                //Add Ledger Tran
                InsertLedgerTransactionPurcSaleWithReturnDocs(Command, ndsp, tDocNo, tRefNoValue);

                //Add item and batch transaction with inventory effects
                bool isRestobarData = (!string.IsNullOrEmpty(ndsp.KBOTIDs) && ndsp.KBOTIDs.Length > 0);

                // Item and batch transactions are skipped only when the sale comes from KOTs and
                // the DeductStockOnOrder setting is on; in every other case they are written.
                if (!isRestobarData || !RestobarSetting.Default.DeductStockOnOrder)
                {
                    AddItemTransactions(Command, ndsp, tDocNo, tRefNoValue);
                }


                if (isRestobarData)
                {
                    Command.Parameters.Clear();

                    List<string> tKOTIDs = new List<string>();
                    // Each comma-separated ID is trimmed and parsed as Int64, so " 12, 15" becomes
                    // "12,15"; a blank or non-numeric entry, such as after a trailing comma,
                    // throws FormatException and rolls the whole save back.
                    foreach (string tKOTID in ndsp.KBOTIDs.Split(','))
                    {
                        tKOTIDs.Add(Convert.ToInt64(tKOTID.Trim()).ToString());
                    }

                    SQLSB.Length = 0;
                    // The statement links the listed KOT rows to the new sale ID and uses no
                    // parameters, which is why the collection was cleared above.
                    SQLSB.Append ("UPDATE KOT SET iSaleDocID = ");
                    SQLSB.Append(ndsp.iActualDocID);
                    SQLSB.Append(" WHERE iKOTID IN (");
                    SQLSB.Append(string.Join(",", tKOTIDs));
                    SQLSB.Append(")");

                    tSQL = SQLSB.ToString();

                    Command.CommandText = tSQL;
                    Command.ExecuteNonQuery();
                }

                // Product-level purchase rates are updated from this document only for purchases,
                // and only when the company setting enables it.
                if (ndsp.docType == DocumentType.Purchase && CachedCompanySetting.Default.PurchaseDocUpdateRateOnAddDoc)
                {
                    UpdateProductLevelPurchaseRateFromDoc(Command, ndsp.iActualDocID);
                }
                // After all adjustments, the ID is cleared to 0 when nothing is left unadjusted or
                // when GetAdjustableDocumentCount returns less than 1, so the caller sees a
                // nonzero ID only when both checks pass.
                if (ndsp.PartyAdjustableTranID > 0)
                {
                    if (PartyAdjustment.GetUnadjustedAmount(Command, ndsp.PartyAdjustableTranID) == 0)
                    {
                        ndsp.PartyAdjustableTranID = 0;
                    }
                    else if (PartyAdjustment.GetAdjustableDocumentCount(ndsp.PartyAdjustableTranID, Command) < 1)
                    {
                        ndsp.PartyAdjustableTranID = 0;
                    }
                }

                // Clearing trans after commit records that there is nothing left to roll back.
                trans.Commit();
                trans = null;
                return true;

            }
            catch (SqlException x)
            {
                bool IsConnectionFailure;
                // The SQL error is turned into a readable message, and the out flag tells whether
                // the connection itself failed.
                string tErrMsg = DBH.GetUserFriendlySQLError(x, out IsConnectionFailure);



                // Rollback errors are swallowed so that the friendly message, not a secondary
                // rollback failure, reaches the caller.
                try
                {
                    //Finally roll back the db transaction if still running
                    if (trans != null)
                    {
                        trans.Rollback();
                    }
                }
                catch { }
                trans = null;

                try
                {
                    // Batch changes held in the product grid are undone only for batch-enabled
                    // documents; if that fails, the user is told to cancel the current document.
                    if (ndsp.bolBatchEnabledDoc)
                    {
                        RollbackProductBatchTranChanges(ndsp.lstProductGridData);
                    }
                }
                catch (Exception bx)
                {
                    tErrMsg += "\r\n\r\nBatch transaction structure cannot be rolled back\r\nYou must cancel the current document\r\n" + bx.Message;
                }

                // After a connection failure the connection is closed and reopened once; if
                // reopening returns null, the message says so.
                if (IsConnectionFailure)
                {
                    ndsp.dbh.CloseConnection();
                    if (ndsp.dbh.GetConnection () == null)
                    {
                         tErrMsg += "\r\nRe-connection to database also failed";
                    }
                }

                 // The friendly text becomes the new message, and the original SqlException is
                 // kept as the inner exception.
                 throw new Exception(tErrMsg, x);
            }
            catch (Exception ex)
            {
                // The same rollback steps as above run here, but a batch rollback failure is
                // swallowed without adding anything to the message.
                try
                {
                    //Finally roll back the db transaction if still running
                    if (trans != null)
                    {
                        trans.Rollback();
                    }
                }
                catch { }
                trans = null;

                try
                {
                    if (ndsp.bolBatchEnabledDoc)
                    {
                        RollbackProductBatchTranChanges(ndsp.lstProductGridData);
                    }
                }
                catch { }


                // The original exception object is thrown again, so callers see its own message
                // and type.
                throw ex;
            }
        }
    }
}
