/*
 * Saves an edit to a purchase, purchase return, sale or sale return document as one SQL
 * transaction on the connection from ndsp.dbh. It checks that the party ledger still exists,
 * deletes the document's earlier ledger, item, row-level and batch rows, rewrites the header row
 * in the table chosen by document type, and adds the row-level and additional data back. It then
 * reconciles the document's PartyAdjustable record. It keeps and updates that record when the
 * party, date and amounts still allow it; otherwise it deletes the record through a stored
 * procedure and inserts a new one, before posting ledger and item transactions again. Every
 * statement runs on one shared SqlCommand, so its parameters and CommandType must be reset between
 * steps. On failure the transaction is rolled back, batch changes are undone for batch-enabled
 * documents, and an exception is thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;
using WELMERIO;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Core.DocTran
{
    public partial class DocDBOperation
    {
        /// <summary>
        /// Returns true only after the commit; it never returns false, because every failure ends
        /// in an exception. It also changes ndsp: PartyAdjustableTranID is set or cleared, and for
        /// sales lstPartyLedgerDistribution can be replaced.
        /// </summary>
        public static bool UpdateTransactionDocument(TranDocData ndsp)
        {
            SqlConnection cn;
            SqlCommand cm;
            // Starts as null so the catch blocks can tell whether a transaction was begun before
            // they try to roll it back.
            SqlTransaction sTran = null;
            // One builder is reused for every SQL statement, and setting Length to 0 empties it
            // before each new statement is built.
            StringBuilder sb = new StringBuilder();

            try
            {
                string sCmd;
                // If the nullable ref no holds DBNull, ToString() gives an empty string, and that
                // empty value is what lets the per-type format below make a default ref no.
                string sRefNo = ndsp.oDBNullableRefNo.ToString();
                // Pads the shown ID to six digits, so 42 becomes "000042". This text is passed to
                // the ledger and item postings near the end.
                string sShowDocNo = ndsp.iShowDocID.ToString("000000");

                cn = ndsp.dbh.GetConnection();
                cm = cn.CreateCommand();

                // The command is enlisted in the transaction, so every later statement on cm,
                // including those in the helper methods, commits or rolls back together.
                sTran = cn.BeginTransaction();
                cm.Connection = cn;
                cm.Transaction = sTran;

                
                //checking if party ledger is exists
                sb.Length = 0;
                // Reads the nature of the party ledger through its ledger type. If there is no
                // row, ExecuteScalar returns null, which becomes "" and raises the error below.
                // The value is later compared with "Sundry Debtors" and "Sundry Creditors".
                sb.AppendLine("SELECT LT.vLedgerNature");
                sb.AppendLine("FROM GLedger AS GL");
                sb.AppendLine("INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sb.AppendFormat("WHERE GL.iLedgerID = {0}; \r\n", ndsp.iPartyLedgerID);
                sCmd = sb.ToString();

                cm.CommandText = sCmd;
                string sPartyLedgerType = (cm.ExecuteScalar() ?? "").ToString();
                if (sPartyLedgerType.Length == 0)
                {
                    throw new Exception("The party ledger is no more exists");
                }

                // The old postings are deleted only after the ledger check passes, so a missing
                // ledger stops the method before any data changes. The rows are rebuilt later from
                // ndsp.
                DeleteLedgerAccountValues(cm, ndsp.iActualDocID, ndsp.docType, ndsp.UserID);
                DeleteItemTransactionValues(cm, ndsp.iActualDocID, ndsp.docType, ndsp.UserID);
                DeleteRowLevelData(cm, ndsp.iActualDocID, ndsp.docType);

                // Deletes the batch rows for this document type and ID. Parameters are cleared
                // before and after because the same command is reused.
                sb.Length = 0;
                sb.AppendLine("DELETE FROM ItemBatchTransaction");
                sb.AppendFormat("WHERE vDocType = N'{0}' \r\n", ndsp.docType.ToString());
                sb.AppendFormat("  AND iDocIDRef = {0}; \r\n", ndsp.iActualDocID);
                sCmd = sb.ToString();
                cm.Parameters.Clear();
                cm.CommandText = sCmd;
                cm.ExecuteNonQuery();
                cm.Parameters.Clear();

                // Set to "Cr" for purchase and sale return and to "Dr" for purchase return and
                // sale. It is passed on only when a new PartyAdjustable record is inserted.
                string sPartyNature;
                if (ndsp.docType == DocumentType.Purchase)
                {
                    sb.Length = 0;
                    sb.AppendLine("UPDATE PurchaseBill ");
                    sb.AppendLine("SET dteDocDate = @dteDocDate, ");
                    sb.AppendLine("    vRefNo = @vRefNo, ");
                    sb.AppendLine("    dteRefDate = @dteRefDate, ");
                    sb.AppendLine("    iDRLedgerID = @iDocLedgerID, ");
                    sb.AppendLine("    iPartyID = @iPartyID, ");
                    sb.AppendLine("    iCRLedgerID = @iDocPartyLedgerID, ");
                    sb.AppendLine("    vRemarks = @vRemarks, ");
                    sb.AppendLine("    iLocationID = @iLocationID, ");
                    sb.AppendLine("    iAgentID = @iAgentID, ");
                    sb.AppendLine("    dTotalProductValue = @dTotalProductValue, ");
                    sb.AppendLine("    dDiscountTotal = @dDiscountTotal, ");
                    sb.AppendLine("    dTaxTotal = @dTaxTotal, ");
                    sb.AppendLine("    dTermTotal = @dTermTotal, ");
                    sb.AppendLine("    dNetBalance = @dNetBalance, ");
                    sb.AppendLine("    vUserID = @vUserID, ");
                    sb.AppendLine("    vGSTInvoiceType = @vGSTInvoiceType, ");
                    sb.AppendLine("    vGSTPoS = @vGSTPoS, ");
                    sb.AppendLine("    bolRegisteredParty = @bolRegisteredParty, ");
                    sb.AppendLine("    bolResvTag1 = @bolRCMApplicable, ");
                    sb.AppendLine("    bolResvTag2 = @bolCompositeParty, ");
                    sb.AppendLine("    iEditCount = ISNULL(iEditCount, 0) + 1, ");
                    sb.AppendLine("    dteLastEdit = GETDATE(), ");
                    sb.AppendLine("    dteDueDate = @dteDueDate, ");
                    sb.AppendLine("    vFormType = @vFormType ");
                    // ISNULL treats a NULL edit count as 0, so the first edit stores 1.
                    // dteLastEdit takes the server's clock, not the client's.
                    sb.AppendLine("WHERE iDocNo = @iDocNo");
                    sCmd = sb.ToString();

                    sPartyNature = "Cr";
                    // A default ref no is built only when a format is set and the user left the
                    // ref no empty. For example, a format of "PB/{0}" with shown ID 42 gives
                    // "PB/000042".
                    if (CachedCompanySetting.Default.PurchaseDocRefNoFormat.Length > 0)
                    {
                        if (sRefNo.Length == 0)
                        {
                            sRefNo = string.Format(CachedCompanySetting.Default.PurchaseDocRefNoFormat, ndsp.iShowDocID.ToString("000000"));
                        }
                    }

                    // Parameters that only this statement uses are added here, and the ones every
                    // type shares are added after the branch. Because of the earlier Clear, the
                    // collection ends up holding exactly this statement's set.
                    cm.Parameters.Add("@dteRefDate", System.Data.SqlDbType.SmallDateTime).Value = RUtility.GetDBNullOrDateTime(ndsp.oDBNullableRefDate, TimeUpdate.UpdateToCurrent);
                    cm.Parameters.Add("@dteDueDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(ndsp.dteDueDate);
                    cm.Parameters.Add("@bolRCMApplicable", System.Data.SqlDbType.Bit).Value = ndsp.RCMApplicable;
                    cm.Parameters.Add("@bolCompositeParty", System.Data.SqlDbType.Bit).Value = ndsp.GSTCompositeParty;
                }
                else if (ndsp.docType == DocumentType.PurchaseReturn)
                {
                    sb.Length = 0;
                    // Compared with a purchase, the ledger columns are swapped: the document
                    // ledger goes to iCRLedger and the party ledger to iDRLedgerID. No due date is
                    // written.
                    sb.AppendLine("UPDATE PurchaseReturnBill ");
                    sb.AppendLine("SET dteDocDate = @dteDocDate, ");
                    sb.AppendLine("    vRefNo = @vRefNo, ");
                    sb.AppendLine("    iPDocNo = @iPDocNo, ");
                    sb.AppendLine("    iCRLedger = @iDocLedgerID, ");
                    sb.AppendLine("    iPartyID = @iPartyID, ");
                    sb.AppendLine("    iDRLedgerID = @iDocPartyLedgerID, ");
                    sb.AppendLine("    vRemarks = @vRemarks, ");
                    sb.AppendLine("    iLocationID = @iLocationID, ");
                    sb.AppendLine("    iAgentID = @iAgentID, ");
                    sb.AppendLine("    dTotalProductValue = @dTotalProductValue, ");
                    sb.AppendLine("    dDiscountTotal = @dDiscountTotal, ");
                    sb.AppendLine("    dTaxTotal = @dTaxTotal, ");
                    sb.AppendLine("    dTermTotal = @dTermTotal, ");
                    sb.AppendLine("    dNetBalance = @dNetBalance, ");
                    sb.AppendLine("    vUserID = @vUserID, ");
                    sb.AppendLine("    vGSTInvoiceType = @vGSTInvoiceType, ");
                    sb.AppendLine("    vGSTPoS = @vGSTPoS, ");
                    sb.AppendLine("    bolRegisteredParty = @bolRegisteredParty, ");
                    sb.AppendLine("    bolResvTag1 = @bolRCMApplicable, ");
                    sb.AppendLine("    bolResvTag2 = @bolCompositeParty, ");
                    sb.AppendLine("    iEditCount = ISNULL(iEditCount, 0) + 1, ");
                    sb.AppendLine("    dteLastEdit = GETDATE(), ");
                    sb.AppendLine("    vFormType = @vFormType ");
                    sb.AppendLine("WHERE iDocNo = @iDocNo");
                    sCmd = sb.ToString();

                    sPartyNature = "Dr";
                    if (CachedCompanySetting.Default.PurchaseReturnDocRefNoFormat.Length > 0)
                    {
                        if (sRefNo.Length == 0)
                        {
                            sRefNo = string.Format(CachedCompanySetting.Default.PurchaseReturnDocRefNoFormat, ndsp.iShowDocID.ToString("000000"));
                        }
                    }

                    // Links the return to its source document, which may be DBNull.
                    cm.Parameters.Add("@iPDocNo", System.Data.SqlDbType.BigInt).Value = ndsp.oDBNullableReturnSourceDocID;
                    cm.Parameters.Add("@bolRCMApplicable", System.Data.SqlDbType.Bit).Value = ndsp.RCMApplicable;
                    cm.Parameters.Add("@bolCompositeParty", System.Data.SqlDbType.Bit).Value = ndsp.GSTCompositeParty;
                }
                else if (ndsp.docType == DocumentType.Sale)
                {
                    sb.Length = 0;
                    // Unlike the other types, a sale also rewrites iShowID, the extra party name,
                    // phone and address, the job-process link, and the tender cash received and
                    // refunded, which are stored in the reserve columns.
                    sb.AppendLine("UPDATE SaleBill ");
                    sb.AppendLine("SET iShowID = @iShowID, ");
                    sb.AppendLine("    dteDocDate = @dteDocDate, ");
                    sb.AppendLine("    vRefNo = @vRefNo, ");
                    sb.AppendLine("    iCRLedgerID = @iDocLedgerID, ");
                    sb.AppendLine("    iPartyID = @iPartyID, ");
                    sb.AppendLine("    iDRLedgerID = @iDocPartyLedgerID, ");
                    sb.AppendLine("    vRemarks = @vRemarks, ");
                    sb.AppendLine("    iLocationID = @iLocationID, ");
                    sb.AppendLine("    iAgentID = @iAgentID, ");
                    sb.AppendLine("    iJPDocNo = @iJPDocNo, ");
                    sb.AppendLine("    dTotalProductValue = @dTotalProductValue, ");
                    sb.AppendLine("    dDiscountTotal = @dDiscountTotal, ");
                    sb.AppendLine("    dTaxTotal = @dTaxTotal, ");
                    sb.AppendLine("    dTermTotal = @dTermTotal, ");
                    sb.AppendLine("    dNetBalance = @dNetBalance, ");
                    sb.AppendLine("    vName = @vName, ");
                    sb.AppendLine("    vPhone = @vPhone, ");
                    sb.AppendLine("    vAddress = @vAddress, ");
                    sb.AppendLine("    vUserID = @vUserID, ");
                    sb.AppendLine("    vGSTInvoiceType = @vGSTInvoiceType, ");
                    sb.AppendLine("    vGSTPoS = @vGSTPoS, ");
                    sb.AppendLine("    bolRegisteredParty = @bolRegisteredParty, ");
                    sb.AppendLine("    iEditCount = ISNULL(iEditCount, 0) + 1, ");
                    sb.AppendLine("    dteLastEdit = GETDATE(), ");
                    sb.AppendLine("    dteDueDate = @dteDueDate, ");
                    sb.AppendLine("    vFormType = @vFormType, ");
                    sb.AppendLine("    dResvTag1 = @dCashReceivedOnTender, ");
                    sb.AppendLine("    dResvTag2 = @dCashRefundOnTender ");
                    sb.AppendLine("WHERE iDocNo = @iDocNo");
                    sCmd = sb.ToString();

                    sPartyNature = "Dr";
                    if (CachedCompanySetting.Default.SaleDocRefNoFormat.Length > 0)
                    {
                        if (sRefNo.Length == 0)
                        {
                            sRefNo = string.Format(CachedCompanySetting.Default.SaleDocRefNoFormat, ndsp.iShowDocID.ToString("000000"));
                        }
                    }

                    cm.Parameters.Add("@iShowID", System.Data.SqlDbType.BigInt).Value = ndsp.iShowDocID;
                    cm.Parameters.Add("@iJPDocNo", System.Data.SqlDbType.BigInt).Value = ndsp.oDBNullableJobProcessDocID;
                    cm.Parameters.Add("@vName", System.Data.SqlDbType.NVarChar, 50).Value = ndsp.oDBNullableAdditionalPartyName;
                    cm.Parameters.Add("@vPhone", System.Data.SqlDbType.NVarChar, 50).Value = ndsp.oDBNullableAdditionalPartyPhone;
                    cm.Parameters.Add("@vAddress", System.Data.SqlDbType.NVarChar, 255).Value = ndsp.oDBNullableAdditionalPartyAddress;
                    cm.Parameters.Add("@dteDueDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(ndsp.dteDueDate);
                    cm.Parameters.Add("@dCashReceivedOnTender", SqlDbType.Float).Value = ndsp.CashReceiveOnTender;
                    cm.Parameters.Add("@dCashRefundOnTender", SqlDbType.Float).Value = ndsp.CashRefundOnTender;
                }
                else if (ndsp.docType == DocumentType.SaleReturn)
                {
                    sb.Length = 0;
                    // The ledger layout matches a purchase, with the document ledger as debit and
                    // the party ledger as credit, because a sale return reverses a sale. The
                    // return also keeps a source link and a job-process link.
                    sb.AppendLine("UPDATE SaleReturnBill ");
                    sb.AppendLine("SET dteDocDate = @dteDocDate, ");
                    sb.AppendLine("    vRefNo = @vRefNo, ");
                    sb.AppendLine("    iSDocNo = @iSDocNo, ");
                    sb.AppendLine("    iDRLedgerID = @iDocLedgerID, ");
                    sb.AppendLine("    iPartyID = @iPartyID, ");
                    sb.AppendLine("    iCRLedgerID = @iDocPartyLedgerID, ");
                    sb.AppendLine("    vRemarks = @vRemarks, ");
                    sb.AppendLine("    iLocationID = @iLocationID, ");
                    sb.AppendLine("    iAgentID = @iAgentID, ");
                    sb.AppendLine("    iJPDocNo = @iJPDocNo, ");
                    sb.AppendLine("    dTotalProductValue = @dTotalProductValue, ");
                    sb.AppendLine("    dDiscountTotal = @dDiscountTotal, ");
                    sb.AppendLine("    dTaxTotal = @dTaxTotal, ");
                    sb.AppendLine("    dTermTotal = @dTermTotal, ");
                    sb.AppendLine("    dNetBalance = @dNetBalance, ");
                    sb.AppendLine("    vUserID = @vUserID, ");
                    sb.AppendLine("    vGSTInvoiceType = @vGSTInvoiceType, ");
                    sb.AppendLine("    vGSTPoS = @vGSTPoS, ");
                    sb.AppendLine("    bolRegisteredParty = @bolRegisteredParty, ");
                    sb.AppendLine("    iEditCount = ISNULL(iEditCount, 0) + 1, ");
                    sb.AppendLine("    dteLastEdit = GETDATE(), ");
                    sb.AppendLine("    vFormType = @vFormType ");
                    sb.AppendLine("WHERE iDocNo = @iDocNo");
                    sCmd = sb.ToString();

                    sPartyNature = "Cr";
                    if (CachedCompanySetting.Default.SaleReturnDocRefNoFormat.Length > 0)
                    {
                        if (sRefNo.Length == 0)
                        {
                            sRefNo = string.Format(CachedCompanySetting.Default.SaleReturnDocRefNoFormat, ndsp.iShowDocID.ToString("000000"));
                        }
                    }

                    cm.Parameters.Add("@iSDocNo", System.Data.SqlDbType.BigInt).Value = ndsp.oDBNullableReturnSourceDocID;
                    cm.Parameters.Add("@iJPDocNo", System.Data.SqlDbType.BigInt).Value = ndsp.oDBNullableJobProcessDocID;
                }
                else
                {
                    // Any other type throws before the header update, and the catch rolls back the
                    // deletes already made.
                    throw new Exception("Document type not supported");
                }

                cm.CommandText = sCmd;
                // These parameter names are shared by all four UPDATE texts. The dates use
                // SmallDateTime, so their precision is whole minutes.
                cm.Parameters.Add("@iDocNo", System.Data.SqlDbType.BigInt).Value = ndsp.iActualDocID;
                cm.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(ndsp.dteDocDate);
                cm.Parameters.Add("@iDocLedgerID", System.Data.SqlDbType.BigInt).Value = ndsp.iDocMainLedgerID;
                cm.Parameters.Add("@iPartyID", System.Data.SqlDbType.BigInt).Value = ndsp.oDBNullablePartyTagID;
                cm.Parameters.Add("@iDocPartyLedgerID", System.Data.SqlDbType.BigInt).Value = ndsp.iPartyLedgerID;
                cm.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
                cm.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = ndsp.sDocRemarks;
                cm.Parameters.Add("@iLocationID", System.Data.SqlDbType.BigInt).Value = ndsp.oDBNullableDocMainLocationID;
                cm.Parameters.Add("@iAgentID", System.Data.SqlDbType.BigInt).Value = ndsp.oDBNullableDocMainAgentID;
                cm.Parameters.Add("@dTotalProductValue", System.Data.SqlDbType.Float).Value = ndsp.dTotalProductValue;
                cm.Parameters.Add("@dDiscountTotal", System.Data.SqlDbType.Float).Value = ndsp.dTotalDiscountAmount;
                cm.Parameters.Add("@dTaxTotal", System.Data.SqlDbType.Float).Value = ndsp.dTotalTaxAmount;
                cm.Parameters.Add("@dTermTotal", System.Data.SqlDbType.Float).Value = ndsp.dTotalTermAmount;
                cm.Parameters.Add("@dNetBalance", System.Data.SqlDbType.Float).Value = ndsp.dTotalNetAmount;
                // The "Administrator" user is stored as NULL, and any other user ID is stored as
                // given.
                cm.Parameters.Add("@vUserID", System.Data.SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(ndsp.UserID != "Administrator", ndsp.UserID, DBNull.Value);
                // Empty or null GST invoice type and place of supply are stored as NULL rather
                // than "".
                cm.Parameters.Add("@vGSTInvoiceType", System.Data.SqlDbType.NVarChar, 10).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(ndsp.GSTInvoiceType), DBNull.Value, ndsp.GSTInvoiceType);
                cm.Parameters.Add("@vGSTPoS", System.Data.SqlDbType.NVarChar, 20).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(ndsp.GSTPoS), DBNull.Value, ndsp.GSTPoS);
                cm.Parameters.Add("@bolRegisteredParty", System.Data.SqlDbType.Bit).Value = ndsp.GSTRegisteredParty;
                cm.Parameters.Add("@vFormType", System.Data.SqlDbType.NVarChar, 10).Value = ndsp.sTaxFormType;

                // The header must exist before AddRowLevelData runs, since it adds back the row
                // data that DeleteRowLevelData removed.
                cm.ExecuteNonQuery();
                AddRowLevelData(cm, ndsp);

                AddUpdateAdditionalDocumentData(cm, ndsp.lstAdditionalData, ndsp.docType, ndsp.iActualDocID, false);

                sb.Length = 0;
                // Loads the document's existing PartyAdjustable row. dAdjustedAmount is the part
                // already settled against other documents: a party amount of 1000 with 250 still
                // unadjusted gives 750. Only the first row is used below.
                sb.AppendLine("SELECT iPartyTranID,");
                sb.AppendLine("       iPartyLedgerID,");
                sb.AppendLine("       dteDocDate,");
                sb.AppendLine("       iShowDocID,");
                sb.AppendLine("       vTranDrCr,");
                sb.AppendLine("       ROUND(dPartyAmount - dUnAdjAmount, 2) AS dAdjustedAmount");
                sb.AppendLine("FROM PartyAdjustable");
                sb.AppendFormat("WHERE (iDocSrcID = {0}) \r\n", ndsp.iActualDocID);
                sb.AppendFormat("  AND (vDocType = N'{0}');", ndsp.docType.ToString());
                sCmd = sb.ToString();
                cm.CommandText = sCmd;
                // Cleared because SqlDataAdapter runs cm with whatever parameters it holds, and
                // this query has none.
                cm.Parameters.Clear();
                DataTable dtbl = new DataTable();
                using (SqlDataAdapter da = new SqlDataAdapter(cm))
                {
                    da.Fill(dtbl);
                }

                // Only debtor and creditor ledgers take part in party adjustment. For any other
                // ledger, both values stay 0, so an existing row fails the match below and is
                // deleted, and no new row is inserted.
                long lPartyLedID = 0;
                double dNetBalAmount = 0.00;
                if (sPartyLedgerType == "Sundry Debtors" || sPartyLedgerType == "Sundry Creditors")
                {
                    lPartyLedID = ndsp.iPartyLedgerID;
                    dNetBalAmount = ndsp.dTotalNetAmount;
                }

                bool bolPartyAdjRecordUpdated = false;
                if (dtbl.Rows.Count > 0)
                {
                    // The row is deleted and recreated if the party ledger changed, the date
                    // changed (compared at zero time), or the new net amount is below what is
                    // already adjusted. For example, 750 adjusted and a new net of 700 means
                    // deletion. A sale that uses the settlement or tender dialog is always
                    // recreated.
                    if (lPartyLedID != MyCore.GetLong(dtbl.Rows[0]["iPartyLedgerID"]) || RUtility.GetUpdatedZeroTime(ndsp.dteDocDate) != Convert.ToDateTime(dtbl.Rows[0]["dteDocDate"]) || dNetBalAmount < MyCore.GetDouble(dtbl.Rows[0]["dAdjustedAmount"]) ||
                        (ndsp.docType == DocumentType.Sale && (CachedCompanySetting.Default.SaleShowSettlementDialog || CachedCompanySetting.Default.SaleShowTenderDialog)))
                    {
                        // A stored procedure call needs CommandType.StoredProcedure. It is
                        // switched back to Text straight after, because later steps reuse cm for
                        // plain SQL.
                        cm.CommandText = "DeleteWithAdjustmentPartyAdjustable";
                        cm.Parameters.Clear();
                        cm.Parameters.Add("@iPartyTranID", SqlDbType.BigInt).Value = dtbl.Rows[0]["iPartyTranID"];
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.ExecuteNonQuery();
                        cm.CommandType = CommandType.Text;
                    }
                    else
                    {
                        //updating the PartyAdjustable, if no changes in the values
                        long partyTranID = MyCore.GetLong(dtbl.Rows[0]["iPartyTranID"]);
                        // Works out the new unadjusted amount: a net of 1200 less 750 adjusted
                        // gives 450. The doc keeps the ID only when something is left to adjust.
                        double partyUnAdjAmt = Math.Round(dNetBalAmount - MyCore.GetDouble(dtbl.Rows[0]["dAdjustedAmount"]), 2);
                        PartyAdjustment.UpdatePartyAdjustable(cm, partyTranID, dNetBalAmount, partyUnAdjAmt, sRefNo);
                        if (partyUnAdjAmt > 0)
                            ndsp.PartyAdjustableTranID = MyCore.GetLong(dtbl.Rows[0]["iPartyTranID"]);
                        // This flag marks that the existing row was kept and updated, which
                        // suppresses the insert below.
                        bolPartyAdjRecordUpdated = true;
                    }
                }

                if (!bolPartyAdjRecordUpdated)
                {
                    // Inserts only for debtor or creditor ledgers, either after a deletion or when
                    // no row existed. The returned ID is kept on ndsp.
                    if (lPartyLedID > 0)
                        ndsp.PartyAdjustableTranID = PartyAdjustment.InsertPartyAdjustableRecord(cm, lPartyLedID, ndsp.docType, ndsp.iActualDocID, ndsp.dteDocDate, ndsp.dteDueDate, ndsp.iShowDocID, sRefNo, sPartyNature, dNetBalAmount);
                }

                // Applies to sales not entered as cash or bank. Each distribution line whose
                // ledger differs from the party ledger is saved as a cash receipt against the
                // sale.
                if (ndsp.docType == DocumentType.Sale && (!ndsp.IsSaleDocInCashBank) && ndsp.lstPartyLedgerDistribution != null)
                {
                    PartyTenderLedgerData ppCashLedData = new PartyTenderLedgerData(ndsp.iPartyLedgerID, ndsp.dTotalNetAmount, ndsp.sDocRemarks);
                    for (int iIndx = 0; iIndx < ndsp.lstPartyLedgerDistribution.Count; iIndx++)
                    {
                        PartyTenderLedgerData ppd = ndsp.lstPartyLedgerDistribution[iIndx];
                        if (ppd.LedgerID != ppCashLedData.LedgerID)
                        {
                            string sNarration = ppd.Description;
                            // Cuts the description at the last '»', so "Card » Ref 12" becomes
                            // "Card ". With no '»', the whole description is used as the
                            // narration.
                            int iNIdx = sNarration.LastIndexOf('»');
                            if (iNIdx >= 0)
                                sNarration = sNarration.Substring(0, iNIdx);
                            string sNarration2 = string.Format("Advance received against Sale Document No. {0:000000}.", ndsp.iShowDocID);
                            SaveCashReceiveAgainstSaleWithPartyAdjustment(cm, ndsp.dteDocDate, ndsp.iActualDocID, ppd.LedgerID, ppCashLedData.LedgerID, ppd.Amount, sNarration2, sNarration, ndsp.UserID);
                        }
                    }

                    ppCashLedData.Amount = ndsp.dTotalNetAmount;
                    // The list is replaced by a single entry for the party ledger with the full
                    // net amount before ndsp is passed to the ledger posting below.
                    ndsp.lstPartyLedgerDistribution.Clear();
                    ndsp.lstPartyLedgerDistribution.Add(ppCashLedData);
                }

                // Runs after the party adjustment step, with the six-digit show number and the ref
                // no, which may be the generated default.
                InsertLedgerTransactionPurcSaleWithReturnDocs(cm, ndsp, sShowDocNo, sRefNo);
                AddItemTransactions(cm, ndsp, sShowDocNo, sRefNo);

                if (ndsp.docType == DocumentType.Purchase)
                {
                    // The product purchase rate is refreshed only for purchases, and only when the
                    // company setting asks for it on edit.
                    if (CachedCompanySetting.Default.PurchaseDocUpdateRateOnEditDoc)
                    {
                        UpdateProductLevelPurchaseRateFromDoc(cm, ndsp.iActualDocID);
                    }
                }

                // clearing the PartyAdjTranID if no unadjustable amount exists
                // or no party adjustable record is attached with the DocAdjustment
                if (ndsp.PartyAdjustableTranID > 0)
                {
                    // Read inside the open transaction, so it reflects the updates made above. The
                    // comparison with 0 is exact.
                    double dPartyUnAdjAmt = PartyAdjustment.GetUnadjustedAmount(cm, ndsp.PartyAdjustableTranID);
                    if (dPartyUnAdjAmt == 0)
                    {
                        ndsp.PartyAdjustableTranID = 0;
                    }
                    else if (PartyAdjustment.GetAdjustableDocumentCount(ndsp.PartyAdjustableTranID, cm) < 1)
                    {
                        // No adjustment records linked
                        ndsp.PartyAdjustableTranID = 0;
                    }
                }

                // The commit is the only path to returning true. sTran is cleared to match the
                // null checks in the catch blocks.
                sTran.Commit();
                sTran = null;

                return true;
            }
            catch (SqlException sqlExc)
            {
                // Set by GetUserFriendlySQLError to report whether the connection itself was lost.
                bool bConAbort;
                string sMsg = DBH.GetUserFriendlySQLError(sqlExc, out bConAbort);

                // The rollback has its own try so that a failed rollback cannot replace the SQL
                // error being reported.
                try
                {
                    if (sTran != null)
                    {
                        sTran.Rollback();
                    }
                }
                catch
                {
                }
                sTran = null;

                try
                {
                    // Runs only for batch-enabled documents, on the product grid data. If it
                    // fails, the user is told to cancel the current document.
                    if (ndsp.bolBatchEnabledDoc)
                    {
                        RollbackProductBatchTranChanges(ndsp.lstProductGridData);
                    }
                }
                catch (Exception exb)
                {
                    sMsg += "\r\n\r\nBatch transaction structure cannot be rolled back\r\nYou must cancel the current document\r\n" + exb.Message;
                }

                // When the connection was lost, it is closed and reopened through GetConnection. A
                // null result adds a note to the message.
                if (bConAbort)
                {
                    // Connection dropped
                    ndsp.dbh.CloseConnection();
                    if (ndsp.dbh.GetConnection() == null)
                    {
                        sMsg += "\r\nRe-connection to database also failed";
                    }
                }

                // Throws with the friendly message and keeps the SqlException as the inner
                // exception.
                throw new Exception(sMsg, sqlExc);
            }
            catch (Exception exc)
            {
                // Handles non-SQL errors, including the "no more exists" and "not supported"
                // exceptions. The rollback works the same way as above.
                try
                {
                    if (sTran != null)
                    {
                        sTran.Rollback();
                    }
                }
                catch
                {
                }
                sTran = null;

                try
                {
                    // Unlike the SQL path, a failure of the batch rollback here is ignored without
                    // adding anything to the message.
                    if (ndsp.bolBatchEnabledDoc)
                    {
                        RollbackProductBatchTranChanges(ndsp.lstProductGridData);
                    }
                }
                catch
                {
                }

                // The caught exception is thrown again unchanged, so the caller gets the original
                // error and message.
                throw exc;
            }
        }
    }
}
