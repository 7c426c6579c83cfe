/*
 * Saves an edited cash book document in one SQL transaction. SaveExistingDocument validates the
 * form, deletes the document's old ledger entries and row records, updates the header, writes the
 * grid rows back with InsertRowLevelData and posts ledger entries with InsertLedgerAccountValues.
 * It then keeps, replaces or creates the party adjustable record. All helpers share one SqlCommand
 * bound to that transaction, and each sets its own CommandText before running. Grid rows below
 * NewRowIndex count as document rows. The last two methods toggle the form's controls and add the
 * remarks to the autocomplete list.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Text;
using System.Data.SqlClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;


namespace WELMERIO.Forms.Transaction
{
    public partial class CashBookDocument : FormExtended
    {
        /// <summary>
        /// Writes one CashBookRows record per grid row. The parameters are declared once, only
        /// their values change for each row, and the statement runs once per row inside the
        /// caller's transaction.
        /// </summary>
        private void InsertRowLevelData(SqlCommand sqlTranEnabledCmd, long iDocNo)
        {
            StringBuilder sbQuery = new StringBuilder();

            sbQuery.AppendLine("INSERT INTO CashBookRows (");
            sbQuery.AppendLine(" iDocNo,");
            sbQuery.AppendLine(" iSL,");
            sbQuery.AppendLine(" vFlow,");
            sbQuery.AppendLine(" iLedgerID,");
            sbQuery.AppendLine(" iTaxTypeID,");
            sbQuery.AppendLine(" dAmount,");
            sbQuery.AppendLine(" dteCheque,");
            sbQuery.AppendLine(" vChequeNo,");
            sbQuery.AppendLine(" dteClear,");
            sbQuery.AppendLine(" vBank,");
            sbQuery.AppendLine(" vDescription, ");
            sbQuery.AppendLine(" iCostCenterID ");
            sbQuery.AppendLine(" )");

            sbQuery.AppendLine("VALUES (");
            sbQuery.AppendLine(" @iDocNo,");
            sbQuery.AppendLine(" @iSL,");
            sbQuery.AppendLine(" @vFlow,");
            sbQuery.AppendLine(" @iLedgerID,");
            sbQuery.AppendLine(" @iTaxTypeID,");
            sbQuery.AppendLine(" @dAmount,");
            sbQuery.AppendLine(" @dteCheque,");
            sbQuery.AppendLine(" @vChequeNo,");
            sbQuery.AppendLine(" @dteClear,");
            sbQuery.AppendLine(" @vBank,");
            sbQuery.AppendLine(" @vDescription, ");
            sbQuery.AppendLine(" @iCostCenterID ");
            sbQuery.AppendLine(" )");

            string sQry = sbQuery.ToString();
            // The shared command still holds the parameters of the previous statement (the header
            // update), so they are cleared before this statement's set is added.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sQry;
            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@vFlow", SqlDbType.NVarChar, 10);
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@iTaxTypeID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@dAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dteCheque", SqlDbType.Date);
            sqlTranEnabledCmd.Parameters.Add("@vChequeNo", SqlDbType.NVarChar, 100);
            sqlTranEnabledCmd.Parameters.Add("@dteClear", SqlDbType.Date);
            sqlTranEnabledCmd.Parameters.Add("@vBank", SqlDbType.NVarChar, 255);
            sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);
            sqlTranEnabledCmd.Parameters.Add("@iCostCenterID", SqlDbType.BigInt);

            string sDateTmp;
            DateTime dteTmp;
            // NewRowIndex is the index of the grid's blank new-row placeholder, so the loop skips
            // that row. When the grid has no new row, NewRowIndex is -1 and nothing is inserted.
            for (int iRowIndex = 0; iRowIndex < dgvTransaction.NewRowIndex; iRowIndex++)
            {
                // The formatted cell text is passed as it is; SqlClient converts it to Int when
                // the statement runs, and text it cannot convert fails there.
                sqlTranEnabledCmd.Parameters["@iSL"].Value = dgvTransaction.Rows[iRowIndex].Cells[colSL.Index].FormattedValue;
                sqlTranEnabledCmd.Parameters["@vFlow"].Value = dgvTransaction.Rows[iRowIndex].Cells[colFlow.Index].FormattedValue;
                // This is a direct cast. A ledger cell with no MyItem throws, the exception
                // reaches SaveExistingDocument's general catch, and the whole save is rolled back.
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = ((MyItem)dgvTransaction.Rows[iRowIndex].Cells[colLedger.Index].Value).MyLong;
                // The amount is rounded to two decimals, half to even by default, so 10.125 is
                // stored as 10.12.
                sqlTranEnabledCmd.Parameters["@dAmount"].Value = Math.Round(Convert.ToDouble(dgvTransaction.Rows[iRowIndex].Cells[colAmount.Index].FormattedValue), 2);

                // The ReadOnly flag of the cheque-date cell decides whether the row's cheque
                // details are read at all. A read-only row stores NULL in all four cheque columns,
                // whatever its cells show.
                if (!dgvTransaction.Rows[iRowIndex].Cells[colChequeDate.Index].ReadOnly)
                {
                    sDateTmp = MyCore.Trim(dgvTransaction.Rows[iRowIndex].Cells[colChequeDate.Index].FormattedValue);
                    // Empty or unparseable date text becomes NULL instead of failing the save.
                    // TryParse uses the current culture.
                    if (sDateTmp.Length > 0 && DateTime.TryParse(sDateTmp, out dteTmp))
                        sqlTranEnabledCmd.Parameters["@dteCheque"].Value = dteTmp;
                    else
                        sqlTranEnabledCmd.Parameters["@dteCheque"].Value = DBNull.Value;

                    // The clear date is read under the cheque-date cell's ReadOnly switch; its own
                    // cell's flag is not checked.
                    sDateTmp = MyCore.Trim(dgvTransaction.Rows[iRowIndex].Cells[colClrDate.Index].FormattedValue);
                    if (sDateTmp.Length > 0 && DateTime.TryParse(sDateTmp, out dteTmp))
                        sqlTranEnabledCmd.Parameters["@dteClear"].Value = dteTmp;
                    else
                        sqlTranEnabledCmd.Parameters["@dteClear"].Value = DBNull.Value;

                    // ?? replaces only a null value, so an empty cheque number or bank is stored
                    // as an empty string, not NULL.
                    sqlTranEnabledCmd.Parameters["@vChequeNo"].Value = dgvTransaction.Rows[iRowIndex].Cells[colChequeNo.Index].FormattedValue ?? DBNull.Value;
                    sqlTranEnabledCmd.Parameters["@vBank"].Value = dgvTransaction.Rows[iRowIndex].Cells[colBank.Index].FormattedValue ?? DBNull.Value;
                }
                else
                {
                    sqlTranEnabledCmd.Parameters["@dteCheque"].Value = DBNull.Value;
                    sqlTranEnabledCmd.Parameters["@vChequeNo"].Value = DBNull.Value;
                    sqlTranEnabledCmd.Parameters["@dteClear"].Value = DBNull.Value;
                    sqlTranEnabledCmd.Parameters["@vBank"].Value = DBNull.Value;
                }

                // Unlike the cheque fields, the description is always stored as text, so an empty
                // cell gives an empty string.
                sqlTranEnabledCmd.Parameters["@vDescription"].Value = dgvTransaction.Rows[iRowIndex].Cells[colDescription.Index].FormattedValue.ToString();
                // A cell with no MyItem, or with an id of zero or less, stores NULL as the tax
                // type.
                MyItem taxTypeItem = dgvTransaction.Rows[iRowIndex].Cells[colTaxType.Index].Value as MyItem;
                if (taxTypeItem == null || taxTypeItem.MyLong <= 0)
                    sqlTranEnabledCmd.Parameters["@iTaxTypeID"].Value = DBNull.Value;
                else
                    sqlTranEnabledCmd.Parameters["@iTaxTypeID"].Value = taxTypeItem.MyLong;

                // The cost center follows the same rule: no item, or an id of zero or less, stores
                // NULL.
                MyItem costCenterItem = dgvTransaction.Rows[iRowIndex].Cells[colCostCenter.Index].Value as MyItem;
                if (costCenterItem == null || costCenterItem.MyLong <= 0)
                    sqlTranEnabledCmd.Parameters["@iCostCenterID"].Value = DBNull.Value;
                else
                    sqlTranEnabledCmd.Parameters["@iCostCenterID"].Value = costCenterItem.MyLong;

                // Each row is a separate statement. A failure on any row leaves the earlier rows
                // to the caller's rollback.
                sqlTranEnabledCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Posts the document's double entries. Each grid row gets one entry on its own ledger,
        /// with the cash book ledger as its opposite. The cash book ledger then gets a summary
        /// debit for total receipts and a summary credit for total payments, each only when
        /// nonzero.
        /// </summary>
        private void InsertLedgerAccountValues(SqlCommand sqlTranEnabledCmd, long iDocNo, long iShowDocNo, string sFormattedDocNo, string sRefNo)
        {
            // dDrAmount sums the Receive rows and dCrAmount sums every other row. They feed the
            // two summary entries.
            double dDrAmount = 0;
            double dCrAmount = 0;
            long iDrOppLedgerID = 0;
            long iCrOppLedgerID = 0;
            // The first Receive row's ledger becomes the opposite ledger of the cash book's debit
            // summary. The loop breaks at the first match, so later Receive rows are ignored. With
            // no Receive row the value stays 0.
            for (int iRowIndex = 0; iRowIndex < dgvTransaction.NewRowIndex; iRowIndex++)
            {
                if (dgvTransaction[colFlow.Index, iRowIndex].FormattedValue.ToString() == "Receive")
                {
                    iDrOppLedgerID = ((MyItem)dgvTransaction[colLedger.Index, iRowIndex].Value).MyLong;
                    break;
                }
            }

            // The first Payment row's ledger becomes the opposite ledger of the credit summary,
            // found the same way.
            for (int iRowIndex = 0; iRowIndex < dgvTransaction.NewRowIndex; iRowIndex++)
            {
                if (dgvTransaction[colFlow.Index, iRowIndex].FormattedValue.ToString() == "Payment")
                {
                    iCrOppLedgerID = ((MyItem)dgvTransaction[colLedger.Index, iRowIndex].Value).MyLong;
                    break;
                }
            }

            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendLine("INSERT INTO LedgerTransaction");
            sbQuery.AppendLine("(");
            sbQuery.AppendLine("   iLedgerID, ");
            sbQuery.AppendLine("   dteTranDate, ");
            sbQuery.AppendLine("   vTranDescription, ");
            sbQuery.AppendLine("   dTranAmount, ");
            sbQuery.AppendLine("   vDrCr, ");
            sbQuery.AppendLine("   vDocType, ");
            sbQuery.AppendLine("   iDocIDRef, ");
            sbQuery.AppendLine("   iShowDocID, ");
            sbQuery.AppendLine("   vDocNo, ");
            sbQuery.AppendLine("   vRefNo, ");
            sbQuery.AppendLine("   vUserID, ");
            sbQuery.AppendLine("   iOppLedgerID, ");
            sbQuery.AppendLine("   iCostCenterID ");
            sbQuery.AppendLine(")");
            sbQuery.AppendLine("VALUES");
            sbQuery.AppendLine("(");
            sbQuery.AppendLine("   @iLedgerID, ");
            sbQuery.AppendLine("   @dteTranDate, ");
            sbQuery.AppendLine("   @vTranDescription, ");
            sbQuery.AppendLine("   @dTranAmount, ");
            sbQuery.AppendLine("   @vDrCr, ");
            sbQuery.AppendLine("   @vDocType, ");
            sbQuery.AppendLine("   @iDocIDRef, ");
            sbQuery.AppendLine("   @iShowDocID, ");
            sbQuery.AppendLine("   @vDocNo, ");
            sbQuery.AppendLine("   @vRefNo, ");
            sbQuery.AppendLine("   @vUserID, ");
            sbQuery.AppendLine("   @iOppLedgerID, ");
            sbQuery.AppendLine("   @iCostCenterID ");
            sbQuery.AppendLine(")");

            string sQry = sbQuery.ToString();
            // This drops the parameters left by InsertRowLevelData before the ledger insert's
            // parameters are added.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sQry;
            // Values that are the same for every row entry are set once before the loop; only the
            // per-row parameters below are refilled on each iteration.
            sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.CashBook.ToString();
            sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = iShowDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sFormattedDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
            // The Administrator account is passed as DBNull and any other user by id; this same
            // expression is used for every user id in the file.
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID == "Administrator", DBNull.Value, Program.CurrentUser.UserID);
            // Every per-row entry names the selected cash book ledger as its opposite side. The
            // Text3 value is converted to BigInt when the statement runs.
            sqlTranEnabledCmd.Parameters.Add("@iOppLedgerID", SqlDbType.BigInt).Value = rcmbCashBookLedger.Text3;
            sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            // Row descriptions are declared 650 wide, while the summary entries below declare 255
            // for the remarks.
            sqlTranEnabledCmd.Parameters.Add("@vTranDescription", SqlDbType.NVarChar, 650);
            sqlTranEnabledCmd.Parameters.Add("@dTranAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@vDrCr", SqlDbType.NVarChar, 3);
            sqlTranEnabledCmd.Parameters.Add("@iCostCenterID", SqlDbType.BigInt);

            string sChequeDesc;
            string sFlow;
            string sTmp;
            for (int iRowIndex = 0; iRowIndex < dgvTransaction.NewRowIndex; iRowIndex++)
            {
                sFlow = dgvTransaction[colFlow.Index, iRowIndex].FormattedValue.ToString();
                // Only the exact text "Receive" counts as a receipt. Any other flow, including a
                // blank one, is added to the payment total.
                if (sFlow == "Receive")
                    dDrAmount += Convert.ToDouble(dgvTransaction[colAmount.Index, iRowIndex].FormattedValue);
                else
                    dCrAmount += Convert.ToDouble(dgvTransaction[colAmount.Index, iRowIndex].FormattedValue);

                // The description joins cheque number, cheque date, bank and row description,
                // skipping empty parts. For example, cheque "123" with description "rent" and no
                // date or bank gives "CQ. 123 rent". These cells are read here whatever their
                // ReadOnly state.
                sChequeDesc = "";

                sTmp = MyCore.Trim(dgvTransaction[colChequeNo.Index, iRowIndex].FormattedValue);
                if (sTmp.Length > 0)
                    sChequeDesc = "CQ. " + sTmp + " ";
                sTmp = MyCore.Trim(dgvTransaction[colChequeDate.Index, iRowIndex].FormattedValue);
                if (sTmp.Length > 0)
                    sChequeDesc += "DT. " + sTmp + " ";
                sTmp = MyCore.Trim(dgvTransaction[colBank.Index, iRowIndex].FormattedValue);
                if (sTmp.Length > 0)
                    sChequeDesc += sTmp + " ";

                sTmp = MyCore.Trim(dgvTransaction[colDescription.Index, iRowIndex].FormattedValue);
                if (sTmp.Length > 0)
                    sChequeDesc += sTmp;

                // The final Trim removes the trailing space left when the last part is empty, so
                // "CQ. 123 " becomes "CQ. 123".
                sChequeDesc = sChequeDesc.Trim();
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = ((MyItem)dgvTransaction[colLedger.Index, iRowIndex].Value).MyLong;
                sqlTranEnabledCmd.Parameters["@vTranDescription"].Value = sChequeDesc;
                sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = Math.Round(Convert.ToDouble(dgvTransaction[colAmount.Index, iRowIndex].FormattedValue), 2);
                // A receipt credits the row's ledger and a payment debits it, which is the
                // opposite of the cash book ledger's summary side below.
                sqlTranEnabledCmd.Parameters["@vDrCr"].Value = sFlow == "Receive" ? "Cr" : "Dr";
                // The cost center is set per row here, while both summary entries always store
                // NULL.
                MyItem costCenterItem = dgvTransaction[colCostCenter.Index, iRowIndex].Value as MyItem;
                if (costCenterItem == null || costCenterItem.MyLong <= 0)
                    sqlTranEnabledCmd.Parameters["@iCostCenterID"].Value = DBNull.Value;
                else
                    sqlTranEnabledCmd.Parameters["@iCostCenterID"].Value = costCenterItem.MyLong;

                sqlTranEnabledCmd.ExecuteNonQuery();
            }

            // The summary total is rounded once from the unrounded sum, not from the rounded row
            // amounts. Rows of 100.004 and 50.004 post 100.00 and 50.00, but the summary debit is
            // 150.01.
            if (dDrAmount != 0)
            {
                // CommandText is still the ledger INSERT, so only the parameters are rebuilt. Here
                // the description is the document remarks.
                sqlTranEnabledCmd.Parameters.Clear();

                sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = rcmbCashBookLedger.Text3;
                sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                sqlTranEnabledCmd.Parameters.Add("@vTranDescription", SqlDbType.NVarChar, 255).Value = txtRemarks.Text.Trim();
                sqlTranEnabledCmd.Parameters.Add("@dTranAmount", SqlDbType.Float).Value = Math.Round(dDrAmount, 2);
                sqlTranEnabledCmd.Parameters.Add("@vDrCr", SqlDbType.NVarChar, 3).Value = "Dr";
                sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.CashBook.ToString();
                sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocNo;
                sqlTranEnabledCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = iShowDocNo;
                sqlTranEnabledCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sFormattedDocNo;
                sqlTranEnabledCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
                sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID == "Administrator", DBNull.Value, Program.CurrentUser.UserID);
                // An opposite ledger id below 1, meaning no Receive row was found, is stored as
                // NULL.
                sqlTranEnabledCmd.Parameters.Add("@iOppLedgerID", SqlDbType.BigInt).Value = MyCore.GetObjectIf(iDrOppLedgerID < 1, DBNull.Value, iDrOppLedgerID);
                sqlTranEnabledCmd.Parameters.Add("@iCostCenterID", SqlDbType.BigInt).Value = DBNull.Value;

                sqlTranEnabledCmd.ExecuteNonQuery();
            }

            // The payment total is posted as a credit on the cash book ledger, with the first
            // Payment row's ledger as its opposite.
            if (dCrAmount != 0)
            {
                sqlTranEnabledCmd.Parameters.Clear();

                sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = rcmbCashBookLedger.Text3;
                sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                sqlTranEnabledCmd.Parameters.Add("@vTranDescription", SqlDbType.NVarChar, 255).Value = txtRemarks.Text.Trim();
                sqlTranEnabledCmd.Parameters.Add("@dTranAmount", SqlDbType.Float).Value = Math.Round(dCrAmount, 2);
                sqlTranEnabledCmd.Parameters.Add("@vDrCr", SqlDbType.NVarChar, 3).Value = "Cr";
                sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.CashBook.ToString();
                sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocNo;
                sqlTranEnabledCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = iShowDocNo;
                sqlTranEnabledCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sFormattedDocNo;
                sqlTranEnabledCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
                sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID == "Administrator", DBNull.Value, Program.CurrentUser.UserID);
                sqlTranEnabledCmd.Parameters.Add("@iOppLedgerID", SqlDbType.BigInt).Value = MyCore.GetObjectIf(iCrOppLedgerID < 1, DBNull.Value, iCrOppLedgerID);
                sqlTranEnabledCmd.Parameters.Add("@iCostCenterID", SqlDbType.BigInt).Value = DBNull.Value;

                sqlTranEnabledCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns false when validation fails or any step throws (after rolling back), and true
        /// after the commit. iPartyAdjTranID stays 0 unless a party adjustable record is inserted,
        /// or an existing one is kept with an unadjusted amount above zero. cRPOType is whatever
        /// ValidateFormData produced.
        /// </summary>
        private bool SaveExistingDocument(long iDocNo, long iShowDocNo, out long iPartyAdjTranID, out char cRPOType)
        {
            // The out value is assigned before validation so that the early return below still
            // leaves it set.
            iPartyAdjTranID = 0;
            if (!ValidateFormData(out cRPOType))
                return false;
            DBH dbh = null;
            SqlConnection tranEnabledCon;
            SqlCommand sqlTranEnabledCmd;
            SqlTransaction tranEnabledTx = null;
            try
            {
                dbh = new DBH(true);
                tranEnabledCon = dbh.GetConnection();
                sqlTranEnabledCmd = tranEnabledCon.CreateCommand();
                // Every statement below runs on this command, so it must carry the transaction.
                // SqlClient rejects commands on a connection that has a pending local transaction
                // unless they are enlisted in it.
                tranEnabledTx = tranEnabledCon.BeginTransaction();
                sqlTranEnabledCmd.Connection = tranEnabledCon;
                sqlTranEnabledCmd.Transaction = tranEnabledTx;

                double dUnadjustedAmount = 0;

                // The old ledger entries and rows are deleted before being written again, so an
                // edit does not duplicate them. If a later step fails, the rollback restores them.
                DeleteLedgerAccountValues(sqlTranEnabledCmd, iDocNo);
                DeleteRowLevelData(sqlTranEnabledCmd, iDocNo);

                string sInvoiceType = string.Empty;
                string sPoS = string.Empty;
                bool blnIsRegisteredParty = false;
                // GST fields are filled only when GST is enabled and a debtor/creditor ledger cell
                // with a positive id exists. Otherwise the empty strings become NULL and the
                // registered flag is false.
                if (CachedCompanySetting.Default.IsGSTEnabled && _dgvcDebtorCreditorLedger != null)
                {
                    MyItem myDebtCredLedgerItem = _dgvcDebtorCreditorLedger.Value as MyItem;
                    if (myDebtCredLedgerItem != null && myDebtCredLedgerItem.MyLong > 0)
                    {
                        sInvoiceType = lblInvoiceType.Text;
                        sPoS = lblPointOfSupply.Text;
                        // The party counts as registered only when the point of supply is not
                        // "Export" and the GSTIN update label is hidden.
                        blnIsRegisteredParty = sPoS != "Export" && !lblUpdatePartyGSTIN.Visible;
                    }
                }

                // With no agent selected, or one with an id of zero or less, NULL is stored.
                object objAgentID = DBNull.Value;
                MyItem agent = cmbAgent.SelectedItem as MyItem;
                if (agent != null && agent.MyLong > 0)
                    objAgentID = agent.MyLong;

                string sDocNo = txtDocNo.Text;

                StringBuilder queryStrBuilder = new StringBuilder();
                queryStrBuilder.AppendLine("UPDATE CashBookDoc");
                queryStrBuilder.AppendLine("SET dteDocDate = @dteDocDate,");
                queryStrBuilder.AppendLine(" iCashBookLedger = @iCashBookLedger,");
                queryStrBuilder.AppendLine(" iAgentID = @iAgentID,");
                queryStrBuilder.AppendLine(" vRemarks = @vRemarks,");
                queryStrBuilder.AppendLine(" vGSTInvoiceType = @vGSTInvoiceType, ");
                queryStrBuilder.AppendLine(" vGSTPoS = @vGSTPoS, ");
                queryStrBuilder.AppendLine(" bolRegisteredParty = @bolRegisteredParty, ");
                // The edit counter treats a NULL count as 0, so the first edit stores 1. The
                // last-edit time comes from the database server's clock.
                queryStrBuilder.AppendLine(" iEditCount = ISNULL(iEditCount, 0) + 1, ");
                queryStrBuilder.AppendLine(" dteLastEdit = GETDATE(), ");
                queryStrBuilder.AppendLine(" vUserID = @vUserID,");
                queryStrBuilder.AppendLine(" dReceiveTotal = @dReceiveTotal,");
                queryStrBuilder.AppendLine(" dPaymentTotal = @dPaymentTotal,");
                queryStrBuilder.AppendLine(" dAdjustableAmount = @dAdjustableAmount");
                queryStrBuilder.AppendLine("WHERE iDocNo = @iDocNo");

                string sQry = queryStrBuilder.ToString();
                sqlTranEnabledCmd.CommandText = sQry;
                sqlTranEnabledCmd.Parameters.Clear();
                sqlTranEnabledCmd.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                sqlTranEnabledCmd.Parameters.Add("@iCashBookLedger", SqlDbType.BigInt).Value = rcmbCashBookLedger.Text3;
                sqlTranEnabledCmd.Parameters.Add("@iAgentID", SqlDbType.BigInt).Value = objAgentID;
                sqlTranEnabledCmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = txtRemarks.Text;
                // The label texts are passed as Float and converted when the statement runs.
                // Non-numeric text fails there and the save ends in the catch blocks.
                sqlTranEnabledCmd.Parameters.Add("@dReceiveTotal", SqlDbType.Float).Value = lblNetReceiveBalance.Text;
                sqlTranEnabledCmd.Parameters.Add("@dPaymentTotal", SqlDbType.Float).Value = lblNetPaymentBalance.Text;
                sqlTranEnabledCmd.Parameters.Add("@vGSTInvoiceType", SqlDbType.NVarChar, 10).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(sInvoiceType), DBNull.Value, sInvoiceType);
                sqlTranEnabledCmd.Parameters.Add("@vGSTPoS", SqlDbType.NVarChar, 20).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(sPoS), DBNull.Value, sPoS);
                sqlTranEnabledCmd.Parameters.Add("@bolRegisteredParty", SqlDbType.Bit).Value = blnIsRegisteredParty;
                sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                // The adjustable amount is the rounded amount of the grid row holding the
                // debtor/creditor ledger cell, or 0 when there is none.
                if (_dgvcDebtorCreditorLedger != null)
                {
                    dUnadjustedAmount = Math.Round(Convert.ToDouble(_dgvcDebtorCreditorLedger.OwningRow.Cells[colAmount.Index].FormattedValue), 2);
                }
                sqlTranEnabledCmd.Parameters.Add("@dAdjustableAmount", SqlDbType.Float).Value = dUnadjustedAmount;
                sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID == "Administrator", DBNull.Value, Program.CurrentUser.UserID);
                sqlTranEnabledCmd.ExecuteNonQuery();

                // Rows are inserted before ledger entries, and both after the header update, all
                // in the same transaction. The reference number is posted empty.
                InsertRowLevelData(sqlTranEnabledCmd, iDocNo);
                InsertLedgerAccountValues(sqlTranEnabledCmd, iDocNo, iShowDocNo, sDocNo, string.Empty);

                long iCashBookTransferLedgerID = 0;
                string sDrCr = string.Empty;
                // The party side is the opposite of the row's flow: a Receive row records the
                // party as "Cr" and any other row as "Dr".
                if (_dgvcDebtorCreditorLedger != null)
                {
                    iCashBookTransferLedgerID = ((MyItem)_dgvcDebtorCreditorLedger.Value).MyLong;
                    sDrCr = _dgvcDebtorCreditorLedger.OwningRow.Cells[colFlow.Index].FormattedValue.ToString() == "Receive" ? "Cr" : "Dr";
                }

                // Setting Length to 0 empties the builder so it can be reused for the next query.
                queryStrBuilder.Length = 0;
                queryStrBuilder.AppendLine("SELECT iPartyTranID,");
                queryStrBuilder.AppendLine("       iPartyLedgerID,");
                queryStrBuilder.AppendLine("       dteDocDate,");
                queryStrBuilder.AppendLine("       iShowDocID,");
                queryStrBuilder.AppendLine("       vTranDrCr,");
                // The already adjusted part is the party amount minus what is still unadjusted.
                // For example, 1000 with 400 unadjusted gives 600.
                queryStrBuilder.AppendLine("       ROUND(dPartyAmount - dUnAdjAmount, 2) AS dAdjustedAmount");
                queryStrBuilder.AppendLine("FROM PartyAdjustable");
                // The long document number is written into the text directly, followed by an
                // explicit CRLF line end.
                queryStrBuilder.AppendFormat("WHERE (iDocSrcID = {0}) \r\n", iDocNo);
                queryStrBuilder.AppendLine("  AND (vDocType = N'CashBook');");

                sqlTranEnabledCmd.CommandText = queryStrBuilder.ToString();
                sqlTranEnabledCmd.Parameters.Clear();

                DataTable tblPartyAdjustable = new DataTable();
                using (SqlDataAdapter adap = new SqlDataAdapter(sqlTranEnabledCmd))
                {
                    adap.Fill(tblPartyAdjustable);
                }

                bool isRecordFound = false;
                // Only the first record found is compared and acted on.
                if (tblPartyAdjustable.Rows.Count > 0)
                {
                    // The existing record is dropped when the party ledger, date or Dr/Cr side
                    // changed, or when the new amount falls below what is already adjusted. For
                    // example, 600 adjusted with a new amount of 500 deletes it.
                    if (iCashBookTransferLedgerID != MyCore.GetLong(tblPartyAdjustable.Rows[0]["iPartyLedgerID"]) ||
                    dtpDocDate.ValueASDateOnly != Convert.ToDateTime(tblPartyAdjustable.Rows[0]["dteDocDate"]) ||
                    dUnadjustedAmount < MyCore.GetDouble(tblPartyAdjustable.Rows[0]["dAdjustedAmount"]) ||
                    sDrCr != tblPartyAdjustable.Rows[0]["vTranDrCr"].ToString())
                    {
                        // The command is switched to stored-procedure mode for this call and then
                        // back to text, so the shared command stays in text mode for any later
                        // statement.
                        sqlTranEnabledCmd.CommandText = "DeleteWithAdjustmentPartyAdjustable";
                        sqlTranEnabledCmd.Parameters.Clear();
                        sqlTranEnabledCmd.Parameters.Add("@iPartyTranID", SqlDbType.BigInt).Value = tblPartyAdjustable.Rows[0]["iPartyTranID"];
                        sqlTranEnabledCmd.CommandType = CommandType.StoredProcedure;
                        sqlTranEnabledCmd.ExecuteNonQuery();
                        sqlTranEnabledCmd.CommandType = CommandType.Text;
                    }
                    else
                    {
                        // The kept record's unadjusted amount is the new amount minus the already
                        // adjusted part. A new amount of 1200 with 600 adjusted leaves 600, so its
                        // id is returned. A new amount of exactly 600 leaves 0, and the returned
                        // id stays 0.
                        long partyTranID = MyCore.GetLong(tblPartyAdjustable.Rows[0]["iPartyTranID"]);
                        double unAdjAmount = Math.Round(dUnadjustedAmount - MyCore.GetDouble(tblPartyAdjustable.Rows[0]["dAdjustedAmount"]), 2);

                        PartyAdjustment.UpdatePartyAdjustable(sqlTranEnabledCmd, partyTranID, dUnadjustedAmount, unAdjAmount, string.Empty);
                        if (unAdjAmount > 0)
                        {
                            iPartyAdjTranID = MyCore.GetLong(tblPartyAdjustable.Rows[0]["iPartyTranID"]);
                        }
                        isRecordFound = true;
                    }
                }

                // A new record is created when a party ledger exists and none was kept. That
                // covers both a document with no previous record and one whose record was just
                // deleted. With no party ledger, no new record is made.
                if (iCashBookTransferLedgerID > 0 && !isRecordFound)
                {
                    var docType = WELMERIO.Data.Structure.DocumentType.CashBook;
                    var iDocID = iDocNo;
                    var dteTranDate = dtpDocDate.Value;
                    var dtePartyAdjDate = dteTranDate;
                    var vRefNo = string.Empty;
                    var dPartyAmount = dUnadjustedAmount;
                    iPartyAdjTranID = PartyAdjustment.InsertPartyAdjustableRecord(sqlTranEnabledCmd, iCashBookTransferLedgerID, docType, iDocID, dteTranDate, dtePartyAdjDate, iShowDocNo, vRefNo, sDrCr, dPartyAmount);
                }

                // Clearing the reference after the commit marks the transaction as finished.
                tranEnabledTx.Commit();
                tranEnabledTx = null;
                return true;
            }
            catch (SqlException sqlEx)
            {
                // A failing rollback is ignored, so the original SQL error is still logged and
                // shown.
                try
                {
                    if (tranEnabledTx != null)
                    {
                        tranEnabledTx.Rollback();
                    }
                }
                catch
                {
                }
                tranEnabledTx = null;
                // The event is logged with the SQL error number before the user sees the friendly
                // message.
                Program.LogEvent(sqlEx.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name, sqlEx.Number);
                bool isHandled;
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(sqlEx, out isHandled));
                return false;
            }
            catch (Exception ex)
            {
                try
                {
                    if (tranEnabledTx != null)
                    {
                        tranEnabledTx.Rollback();
                    }
                }
                catch
                {
                }
                tranEnabledTx = null;
                Msg.ShowError("Could not perform the requested operation due to following error\n\n" + ex.Message);
                Program.LogEvent("An exception of type " + ex.GetType() + " was encountered while inserting the data.\r\n" + ex.Message,
                                  REventType.iTError,
                                  MethodBase.GetCurrentMethod().Name,
                                  MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                // Runs on every path, including the returns inside try and catch, so the database
                // helper is always disposed.
                if (dbh != null)
                {
                    dbh.Dispose();
                }
            }
        }

        /// <summary>
        /// Removes every CashBook ledger entry of the document, both per-row and summary ones. Only
        /// CommandText is replaced; parameters left on the command are not cleared here.
        /// </summary>
        private static void DeleteLedgerAccountValues(SqlCommand sqlTranEnabledCmd, long iDocNo)
        {
            string sQry = "DELETE FROM LedgerTransaction WHERE iDocIDRef = " + iDocNo + " AND vDocType = N'" + DocumentType.CashBook.ToString() + "';";
            sqlTranEnabledCmd.CommandText = sQry;
            sqlTranEnabledCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes all grid rows stored for the document number.
        /// </summary>
        private static void DeleteRowLevelData(SqlCommand sqlTranEnabledCmd, long iDocNo)
        {
            string sQry = "DELETE FROM CashBookRows WHERE iDocNo = " + iDocNo + ";";
            sqlTranEnabledCmd.CommandText = sQry;
            sqlTranEnabledCmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Enables or disables the whole document; the loader stays as it is, so a message it shows
        /// stays readable.
        /// </summary>
        private void EnableDisableDocument(bool bolEnable)
        {
            // Only top-level controls are toggled; their child controls follow their parent's
            // enabled state.
            foreach (Control ctl in Controls)
            {
                if (ctl != ldrProgress)
                    ctl.Enabled = bolEnable;
            }
        }
        /// <summary>
        /// After a save, offers the document's remarks among the remarks the box completes from.
        /// </summary>
        private void UpdateAutoCompleteSources()
        {
            // The remarks are trimmed and added only when the collection exists, the text is not
            // empty and it is not already listed.
            string sRemarks = txtRemarks.Text.Trim();
            if (_acscRemarks != null && sRemarks.Length > 0 && !_acscRemarks.Contains(sRemarks))
                _acscRemarks.Add(sRemarks);
        }
    }
}
