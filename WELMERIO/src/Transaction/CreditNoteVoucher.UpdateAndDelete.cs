/*
 * Updates and deletes a saved credit note voucher, and switches the form's controls between the
 * read-only state and the add or edit state. SaveExistingDocument first calls ValidateFormData. It
 * then runs one SQL transaction that removes the document's ledger postings and row-level data,
 * rewrites the CreditNoteDoc header, inserts the rows and ledger values again, and reconciles the
 * party adjustable record. DeleteDocument reuses the same delete helpers inside its own
 * transaction and removes the header last. PrepareComponentsCurrentMode reads _fmCurrentFormMode
 * and either hands off to PrepareRecordReadingMode or unlocks the inputs for add or edit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;


namespace WELMERIO.Forms.Transaction
{
    public partial class CreditNoteVoucher : FormExtended
    {
        #region  Methods

        /// <summary>
        /// Returns false if validation fails, or if any exception forces a rollback; returns true
        /// only after commit. iPartyAdjTranID gets the existing party adjustable ID when that
        /// record is kept and still has a positive balance, or the ID returned by a fresh insert;
        /// otherwise it stays 0.
        /// </summary>
        private bool SaveExistingDocument(long iDocNo, long iShowDocNo, out long iPartyAdjTranID)
        {
            // An out parameter must be assigned before every return, including the early
            // validation failure, so it starts at 0.
            iPartyAdjTranID = 0;
            if (ValidateFormData() == false)
            {
                return false;
            }
            // One connection and one command serve every statement in this method, so the helper
            // calls and the party adjustment calls all run inside the same transaction.
            using (var dbh = new DBH(true))
            {
                var sqlConn = dbh.GetConnection();
                var sqlCmd = sqlConn.CreateCommand();
                SqlTransaction txn = null;
                try
                {
                    // Every helper below receives sqlCmd and so inherits this transaction. Any
                    // failure before Commit undoes the deletes as well as the inserts.
                    txn = sqlConn.BeginTransaction();
                    sqlCmd.Connection = sqlConn;
                    sqlCmd.Transaction = txn;
                    // The old ledger postings and rows are deleted before the header update and
                    // the fresh inserts, so saving replaces the document's lines instead of adding
                    // to them.
                    string strSQL = string.Empty;

                    // Delete Ledger Account Values 
                    DeleteLedgerAccountValues(sqlCmd, iDocNo);

                    // Delete Row Level Data
                    DeleteRowLevelData(sqlCmd, iDocNo);

                    // Do Save Operation
                    long lPartyLedgerID = Convert.ToInt64(rcmbPartyLedger.Text3);
                    // An agent is stored only when one is selected and its ID is positive;
                    // otherwise the column gets NULL rather than 0.
                    object lclAgentID = DBNull.Value;
                    var agItem = cmbAgent.SelectedItem as MyItem;
                    if (agItem != null && agItem.MyLong > 0)
                    {
                        lclAgentID = agItem.MyLong;
                    }

                    // These GST values stay empty and false when GST is disabled in the company
                    // settings.
                    string originalRefNo = string.Empty;
                    string gstInvoiceType = string.Empty;
                    string gstPlaceOfSupply = string.Empty;
                    bool bolRegisteredParty = false;
                    if (CachedCompanySetting.Default.IsGSTEnabled)
                    {
                        gstInvoiceType = lblInvoiceType.Text;
                        gstPlaceOfSupply = lblPointOfSupply.Text;
                        // The party is stored as registered only when TagInt1 is 1, the place of
                        // supply is not "Export", and the GSTIN-update label is hidden. Every
                        // other case stores false.
                        if (rcmbPartyLedger.TagInt1 == 1 && gstPlaceOfSupply != "Export")
                        {
                            bolRegisteredParty = !lblUpdatePartyGSTIN.Visible;
                        }
                        else
                        {
                            bolRegisteredParty = false;
                        }
                    }

                    // The display number is captured here and passed to InsertLedgerAccountValues
                    // together with the final reference number.
                    string lclDocNoDisplay = txtDocNo.Text;

                    // A reference number is generated only when a format is configured and the
                    // user left the field blank. For example, iShowDocNo 42 is padded to "000042"
                    // and placed into the format's {0} slot. A typed reference number always wins.
                    if (CachedCompanySetting.Default.CreditNoteDocRefNoFormat.Length > 0 && txtRefNo.Text.Length == 0)
                    {
                        originalRefNo = string.Format(CachedCompanySetting.Default.CreditNoteDocRefNoFormat, iShowDocNo.ToString("000000"));
                    }
                    else
                    {
                        originalRefNo = txtRefNo.Text;
                    }
                    // iEditCount treats NULL as 0 before adding 1. dteLastEdit uses the server
                    // clock, not the client's.
                    var updSb = new StringBuilder();
                    updSb.AppendLine("UPDATE CreditNoteDoc");
                    updSb.AppendLine("  SET");
                    updSb.AppendLine("      iShowID = @iShowID,");
                    updSb.AppendLine("      dteDocDate = @dteDocDate,");
                    updSb.AppendLine("      vRefNo = @vRefNo,");
                    updSb.AppendLine("      dteRefDate = @dteRefDate,");
                    updSb.AppendLine("      iAgentID = @iAgentID,");
                    updSb.AppendLine("      iPartyLedgerID = @iPartyLedgerID,");
                    updSb.AppendLine("      iRefInvoiceType = @iRefInvoiceType,");
                    updSb.AppendLine("      vRefDocNo = @vRefDocNo,");
                    updSb.AppendLine("      dteRefDocDate = @dteRefDocDate,");
                    updSb.AppendLine("      iReasonCode = @iReasonCode,");
                    updSb.AppendLine("      vResvTag1 = @vResvTag1,");
                    updSb.AppendLine("      vRemarks = @vRemarks,");
                    updSb.AppendLine("      dTaxTotal = @dTaxTotal,");
                    updSb.AppendLine("      dDocTotal = @dDocTotal,");
                    updSb.AppendLine("      vGSTInvoiceType = @vGSTInvoiceType, ");
                    updSb.AppendLine("      vGSTPoS = @vGSTPoS, ");
                    updSb.AppendLine("      bolRegisteredParty = @bolRegisteredParty, ");
                    updSb.AppendLine("      iEditCount = ISNULL(iEditCount, 0) + 1, ");
                    updSb.AppendLine("      dteLastEdit = GETDATE(), ");
                    updSb.AppendLine("      vUserID = @vUserID");
                    updSb.AppendLine("WHERE iDocNo = @iDocNo;");
                    strSQL = updSb.ToString();
                    sqlCmd.CommandText = strSQL;
                    // The same command object carries every statement in the transaction, so any
                    // earlier parameters are cleared before this set is added.
                    sqlCmd.Parameters.Clear();
                    sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                    sqlCmd.Parameters.Add("@iShowID", SqlDbType.BigInt).Value = iShowDocNo;
                    sqlCmd.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                    sqlCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = originalRefNo;
                    sqlCmd.Parameters.Add("@dteRefDate", SqlDbType.Date).Value = dtpRefDate.Value;
                    sqlCmd.Parameters.Add("@iAgentID", SqlDbType.BigInt).Value = lclAgentID;
                    sqlCmd.Parameters.Add("@iPartyLedgerID", SqlDbType.BigInt).Value = lPartyLedgerID;
                    // The invoice reference type is stored as the raw zero-based combo index.
                    sqlCmd.Parameters.Add("@iRefInvoiceType", SqlDbType.Int).Value = cmbInvoiceRefType.SelectedIndex;
                    sqlCmd.Parameters.Add("@vRefDocNo", SqlDbType.NVarChar, 20).Value = vcmbOriginalInvoiceRef.Text;
                    sqlCmd.Parameters.Add("@dteRefDocDate", SqlDbType.Date).Value = dtpOriginalInvoiceRefDate.Value;
                    // The reason code is one-based, so the first item is stored as 1. The reason's
                    // display text is also kept in vResvTag1.
                    sqlCmd.Parameters.Add("@iReasonCode", SqlDbType.Int).Value = cmbReason.SelectedIndex + 1;
                    sqlCmd.Parameters.Add("@vResvTag1", SqlDbType.NVarChar, 255).Value = cmbReason.Text;
                    sqlCmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = txtRemarks.Text;
                    // Both totals are passed as label text to Float parameters. The text is
                    // converted when the command runs, so a label that isn't numeric fails at that
                    // point and is handled by the general catch.
                    sqlCmd.Parameters.Add("@dTaxTotal", SqlDbType.Float).Value = lblTaxTotalAmount.Text;
                    sqlCmd.Parameters.Add("@dDocTotal", SqlDbType.Float).Value = lblNetTotalAmount.Text;
                    sqlCmd.Parameters.Add("@vGSTInvoiceType", SqlDbType.NVarChar, 10).Value = MyCore.GetObjectIf(String.IsNullOrEmpty(gstInvoiceType), System.DBNull.Value, gstInvoiceType);
                    sqlCmd.Parameters.Add("@vGSTPoS", SqlDbType.NVarChar, 20).Value = MyCore.GetObjectIf(String.IsNullOrEmpty(gstPlaceOfSupply), System.DBNull.Value, gstPlaceOfSupply);
                    sqlCmd.Parameters.Add("@bolRegisteredParty", SqlDbType.Bit).Value = bolRegisteredParty;
                    sqlCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID == "Administrator", System.DBNull.Value, Program.CurrentUser.UserID);
                    sqlCmd.ExecuteNonQuery();

                    // Insert RowLevel Data
                    Dictionary<long, double> lclLedgerCachEnabledList;
                    // Row inserts must run first because they produce the dictionary that
                    // InsertLedgerAccountValues consumes.
                    InsertRowLevelData(sqlCmd, iDocNo, out lclLedgerCachEnabledList);
                    InsertLedgerAccountValues(sqlCmd, iDocNo, iShowDocNo, lclLedgerCachEnabledList, lclDocNoDisplay, originalRefNo);

                    // Insert RefPayment Record, if required
                    double dblNetTotal = MyCore.GetDouble(lblNetTotalAmount.Text);
                    // Setting Length to 0 empties the builder so it can be reused for the next
                    // query.
                    updSb.Length = 0;
                    updSb.AppendLine("SELECT iPartyTranID,");
                    updSb.AppendLine("       iPartyLedgerID,");
                    updSb.AppendLine("       dteDocDate,");
                    updSb.AppendLine("       iShowDocID,");
                    updSb.AppendLine("       vTranDrCr,");
                    // dAdjustedAmount is the part of this credit note already settled against
                    // other documents. For example, a party amount of 1000 with 250 unadjusted
                    // gives 750.
                    updSb.AppendLine("       ROUND(dPartyAmount - dUnAdjAmount, 2) AS dAdjustedAmount");
                    updSb.AppendLine("FROM PartyAdjustable");
                    updSb.AppendFormat("WHERE (iDocSrcID = {0}) \r\n", iDocNo);
                    updSb.AppendLine("  AND (vDocType = N'CreditNote');");
                    strSQL = updSb.ToString();
                    sqlCmd.CommandText = strSQL;
                    sqlCmd.Parameters.Clear();
                    // Only the first row returned is examined below.
                    var partyAdjustableTable = new DataTable();
                    using (var adapter = new SqlDataAdapter(sqlCmd))
                    {
                        adapter.Fill(partyAdjustableTable);
                    }
                    

                    // This flag is true when an existing party adjustable record was kept and
                    // updated, which skips the insert further down.
                    bool bolInsertPartyAdjustable = false;
                    // The existing record is dropped if the party ledger changed, the document
                    // date changed, or the new net total falls below the amount already adjusted.
                    // For example, with 750 adjusted, a new total of 700 forces a delete and
                    // reinsert, while a total of 900 keeps and updates the record.
                    if (partyAdjustableTable.Rows.Count > 0)
                    {
                        // check whether necessity exists to delete the existing party adjustable record
                        if (lPartyLedgerID != MyCore.GetLong(partyAdjustableTable.Rows[0]["iPartyLedgerID"]) || dtpDocDate.ValueASDateOnly != Convert.ToDateTime(partyAdjustableTable.Rows[0]["dteDocDate"]) || dblNetTotal < MyCore.GetDouble(partyAdjustableTable.Rows[0]["dAdjustedAmount"]))
                        {
                            // Delete the party adjustable together with its adjustment records
                            sqlCmd.CommandText = "DeleteWithAdjustmentPartyAdjustable";
                            sqlCmd.Parameters.Clear();
                            sqlCmd.Parameters.Add("@iPartyTranID", SqlDbType.BigInt).Value = partyAdjustableTable.Rows[0]["iPartyTranID"];
                            // The shared command is switched to stored-procedure mode only for
                            // this call. It is switched back to Text afterwards so later
                            // statements on it run as text.
                            sqlCmd.CommandType = CommandType.StoredProcedure;
                            sqlCmd.ExecuteNonQuery();
                            sqlCmd.CommandType = CommandType.Text;
                        }
                        else
                        {
                            long iPartyTranID = MyCore.GetLong(partyAdjustableTable.Rows[0]["iPartyTranID"]);
                            // This is the unadjusted balance left after the edit, rounded to 2
                            // decimals. For example, a total of 900 with 750 already adjusted
                            // gives 150.
                            double adjBalance = Math.Round(dblNetTotal - MyCore.GetDouble(partyAdjustableTable.Rows[0]["dAdjustedAmount"]), 2);
                            Core.DocTran.PartyAdjustment.UpdatePartyAdjustable(sqlCmd, iPartyTranID, dblNetTotal, adjBalance, originalRefNo);
                            // When the balance is zero, the record is still updated, but
                            // iPartyAdjTranID stays 0.
                            if (adjBalance > 0)
                            {
                                iPartyAdjTranID = MyCore.GetLong(partyAdjustableTable.Rows[0]["iPartyTranID"]);
                            }
                            bolInsertPartyAdjustable = true;
                        }
                    }

                    // Try Inserting a new party adjustable record
                    if (!bolInsertPartyAdjustable)
                    {
                        // This runs when no record existed or one was just deleted. The record is
                        // inserted as "Cr" for the full net total, with the document date passed
                        // for both date arguments.
                        iPartyAdjTranID = Core.DocTran.PartyAdjustment.InsertPartyAdjustableRecord(sqlCmd, lPartyLedgerID, DocumentType.CreditNote, iDocNo, dtpDocDate.Value, dtpDocDate.Value,
                            iShowDocNo, originalRefNo, "Cr", dblNetTotal);
                    }
                    // txn is cleared after Commit so that no later path tries to roll back a
                    // committed transaction.
                    txn.Commit();
                    txn = null;
                    return true;
                }
                catch (SqlException dderr)
                {
                    // The rollback is wrapped so that a failure while rolling back does not stop
                    // the logging and the user message.
                    try
                    {
                        if (txn != null)
                            txn.Rollback();
                    }
                    catch { }
                    txn = null;
                    // For SQL errors, the server error number is logged, and the message shown to
                    // the user comes from DBH.GetUserFriendlySQLError.
                    Program.LogEvent(dderr.Message, REventType.iTError, (MethodBase.GetCurrentMethod()).Name, (MethodBase.GetCurrentMethod()).DeclaringType.Name, dderr.Number);
                    bool bolForeignKeyError;
                    Msg.ShowWarning(DBH.GetUserFriendlySQLError(dderr, out bolForeignKeyError));
                    return false;
                }
                catch (Exception err)
                {
                    // Any other exception is rolled back the same way, but the raw message is
                    // shown to the user.
                    try
                    {
                        if (txn != null)
                            txn.Rollback();
                    }
                    catch { }
                    txn = null;
                    Msg.ShowError("Could not perform the requested operation due to following error\n\n" + err.Message);
                    Program.LogEvent("An exception of type " + err.GetType() + " was encountered while inserting the data.\r\n" + err.Message, REventType.iTError, (MethodBase.GetCurrentMethod()).Name, (MethodBase.GetCurrentMethod()).DeclaringType.Name);
                    return false;
                }
            }
        }

        /// <summary>
        /// Removes every LedgerTransaction row whose iDocIDRef is this document and whose type is
        /// the credit note enum name. It runs under whatever transaction the caller attached to
        /// sqlCmd.
        /// </summary>
        private static void DeleteLedgerAccountValues(SqlCommand sqlCmd, long iDocNo)
        {
            string strSQL;
            strSQL = string.Format("DELETE FROM LedgerTransaction WHERE iDocIDRef = {0} AND vDocType = N'{1}';", iDocNo, DocumentType.CreditNote);
            sqlCmd.CommandText = strSQL;
            sqlCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes the tax lines and then the item rows for the document, both keyed by iDocNo, on
        /// the caller's command and transaction.
        /// </summary>
        private static void DeleteRowLevelData(SqlCommand sqlCmd, long iDocNo)
        {
            string strSQL;
            strSQL = string.Format("DELETE FROM CreditNoteTaxes WHERE iDocNo = {0};", iDocNo);
            sqlCmd.CommandText = strSQL;
            sqlCmd.ExecuteNonQuery();
            strSQL = string.Format("DELETE FROM CreditNoteRows WHERE iDocNo = {0};", iDocNo);
            sqlCmd.CommandText = strSQL;
            sqlCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Stops at the first failing check, shows a warning, and moves focus to the offending
        /// control. It covers the locked period, the party ledger, confirmation for the
        /// sales-return reason, and the grid rows and total.
        /// </summary>
        private bool ValidateFormData()
        {
            int iRow;
            int iRowCount;
            double dblAmt;
            double dblSum = 0;
            bool fAllowZeroOrNegativeTransaction = CachedCompanySetting.Default.CreditNoteVoucherAllowZeroOrNegativeValues;

            // verify the transaction date is not in code locked date
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled)
            {
                if (CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
                {
                    Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nDocument cannot be saved without a valid date");
                    dtpDocDate.Select();
                    return false;
                }
            }

            // verify the refered ledger
            long lclLedgerID;
            // Text3 must parse as a positive number. The "0" that the mode-preparation methods
            // assign counts as no selection.
            if ((!Int64.TryParse(rcmbPartyLedger.Text3, out lclLedgerID)) || lclLedgerID <= 0)
            {
                Msg.ShowWarning("Party Ledger must be selected");
                rcmbPartyLedger.Select();
                return false;
            }
            // Any answer other than Yes, including Cancel, aborts the save. The default button is
            // the second one.
            if (cmbReason.Text.StartsWith("01-Sales Return"))
            {
                if (Msg.AskQuestion("You are advised to perform product return transaction in Purchase or Sale Return document.\r\n\r\nAre you sure to save the document anyway ?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return false;
                }
            }

            // Retrieve the data grid's new row counts
            iRowCount = dgvTransaction.RowCount - 1;
            // The last grid row is excluded from both the count and the checks, so a grid holding
            // only that row fails here.
            if (iRowCount == 0)
            {
                Msg.ShowWarning("No valid ledger entry found");
                tabControl.SelectTab(tbpTranDetails);
                dgvTransaction.Select();
                return false;
            }

            for (iRow = 0; iRow < iRowCount; iRow++)
            {
                if (!(dgvTransaction.Rows[iRow].Cells[colLedger.Index].Value is MyItem))
                {
                    Msg.ShowWarning("Invalid or no Ledger selected");
                    tabControl.SelectTab(tbpTranDetails);
                    dgvTransaction.Select();
                    dgvTransaction.Rows[iRow].Cells[colLedger.Index].Selected = true;
                    return false;
                }
                dblAmt = Convert.ToDouble(dgvTransaction.Rows[iRow].Cells[colAmount.Index].FormattedValue);
                // When the company setting allows zero or negative values, both this per-row check
                // and the zero-total check are skipped.
                if ((!fAllowZeroOrNegativeTransaction) && dblAmt <= 0)
                {
                    Msg.ShowWarning("Transaction amount cannot be zero or negative");
                    tabControl.SelectTab(tbpTranDetails);
                    dgvTransaction.Select();
                    dgvTransaction.Rows[iRow].Cells[colAmount.Index].Selected = true;
                    return false;
                }
                dblSum += dblAmt;
            }
            // The sum is rounded before the zero test. For example, a single row of 0.004 passes
            // the per-row check but rounds to a total of 0.00 and is rejected.
            dblSum = Math.Round(dblSum, 2);
            if ((!fAllowZeroOrNegativeTransaction) && dblSum == 0)
            {
                Msg.ShowWarning("Transaction total cannot be zero");
                tabControl.SelectTab(tbpTranDetails);
                dgvTransaction.Select();
                // The amount cell of the last counted row is selected to show the user where to
                // correct the total.
                dgvTransaction.Rows[iRowCount - 1].Cells[colAmount.Index].Selected = true;
                return false;
            }
            return true;
        }


        #endregion

        #region  Now Actual Form Mode State


        /// <summary>
        /// Errors here are logged but not shown to the user, and the finally block always restores
        /// the cursor.
        /// </summary>
        private void PrepareComponentsCurrentMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lblUpdatePartyGSTIN.Visible = false;
                if (_fmCurrentFormMode == FormMode.ReadRecord)
                {
                    PrepareRecordReadingMode();
                    // Returning inside the try still runs the finally block, so the wait cursor is
                    // cleared.
                    return;
                }
                // Add mode resets every input to blank defaults. Any other mode is treated as
                // edit, which keeps the loaded values and only unlocks the controls.
                if (_fmCurrentFormMode == FormMode.AddRecord)
                {
                    lblDocIDDisplay.Text = "";
                    lblNavigation.Text = "Add Record";
                    lblTopInfo.Text = "Credit Note Voucher - New";

                    FormUtil.SetEnableVisible(false, cmdDelete);
                    lblUpdatePartyGSTIN.Visible = false;
                    DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
                    DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");
                    txtRefNo.Text = "";
                    if (cmbAgent.Items.Count > 0)
                    {
                        cmbAgent.SelectedIndex = 0;
                    }
                    // Text3 is set to "0", the value ValidateFormData rejects, so the user must
                    // pick a party before saving.
                    rcmbPartyLedger.Text1 = "A/C";
                    rcmbPartyLedger.Text2 = "0.00";
                    rcmbPartyLedger.Text3 = "0";
                    rcmbPartyLedger.ReadOnlyMode = false;
                    // In add mode, the invoice reference type defaults to index 1 and the reason
                    // defaults to the last item in its list.
                    cmbInvoiceRefType.SelectedIndex = 1;
                    vcmbOriginalInvoiceRef.Text = "";
                    vcmbOriginalInvoiceRef.TagLong1 = 0;
                    cmbReason.SelectedIndex = (cmbReason.Items.Count - 1);
                    txtRemarks.Text = "";
                    dgvTransaction.Rows.Clear();

                    lblDocUID.Text = Program.CurrentUser.UserID;
                    lblTaxTotalAmount.Text = "0.00";
                    lblNetTotalAmount.Text = "0.00";

                    // Add mode gates the save buttons on the add privilege; edit mode below gates
                    // them on the edit privilege.
                    FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
                }
                else
                {
                    lblNavigation.Text = "Edit Record";
                    lblTopInfo.Text = "Credit Note Voucher - Edit";

                    rcmbPartyLedger.ReadOnlyMode = false;
                    vcmbOriginalInvoiceRef.ReadOnlyMode = false;
                    lblDocUID.Text = Program.CurrentUser.UserID;

                    FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdSave, cmdSavePrint);
                }

                // Navigation, search, printing, add and edit are hidden while editing, so Save or
                // Cancel are the only ways out of this state.
                lblNavigation.Visible = false;
                FormUtil.SetEnableVisible(false, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview, cmdAdd, cmdAddOption, cmdEdit);
                FormUtil.SetEnableVisible(true, cmdCancel);

                // The document date is editable only when the user holds the date-change
                // privilege.
                dtpDocDate.ReadOnly = !_bolDateChangePrivilegeAvailable;
                txtRefNo.ReadOnly = false;
                dtpRefDate.ReadOnly = false;
                cmbAgent.Enabled = true;
                cmbInvoiceRefType.Enabled = true;
                vcmbOriginalInvoiceRef.ReadOnlyMode = false;
                vcmbOriginalInvoiceRef.EnableTextEdit = true;
                dtpOriginalInvoiceRefDate.ReadOnly = false;
                cmbReason.Enabled = true;
                txtRemarks.ReadOnly = false;

                dgvTransaction.RowHeadersVisible = true;
                dgvTransaction.ReadOnly = false;
                dgvTransaction.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;

                // These columns stay locked even though the grid itself becomes editable.
                colSL.ReadOnly = true;
                colLedger.ReadOnly = true;
                colHSN.ReadOnly = true;
                colTax.ReadOnly = true;
                colNet.ReadOnly = true;

                // Add and edit both use the AddRecord colour scheme.
                SetControlColorByFormMode(FormMode.AddRecord);
            }
            catch (Exception err)
            {
                var msg = new StringBuilder(err.Message);
                if (err.InnerException != null) { msg.AppendLine(); msg.AppendLine(err.InnerException.Message); }
                Program.LogEvent(msg.ToString(), REventType.iTError, (MethodBase.GetCurrentMethod()).Name, (MethodBase.GetCurrentMethod()).DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Puts the form into an empty, read-only state with default values; it loads no document.
        /// Like the method above, errors are only logged and the cursor is restored in finally.
        /// </summary>
        private void PrepareRecordReadingMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lblNavigation.Visible = true;
                FormUtil.SetEnableVisible(true, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview);
                lblTopInfo.Text = "Credit Note Voucher - Read";
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd, cmdAddOption);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                FormUtil.SetEnableVisible(false, cmdCancel);

                lblUpdatePartyGSTIN.Visible = false;
                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");

                lblDocIDDisplay.Text = "";
                txtDocNo.Text = "";
                txtDocNo.Tag = null;
                // The date bounds are widened before the value is assigned, so that bounds left by
                // earlier use cannot reject the new date.
                dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
                dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                dtpDocDate.ReadOnly = true;
                txtRefNo.Text = "";
                txtRefNo.ReadOnly = true;
                // The reference date and, further down, the original invoice date both copy the
                // default document date.
                dtpRefDate.Value = dtpDocDate.Value;
                dtpRefDate.ReadOnly = true;
                if (cmbAgent.Items.Count > 0)
                {
                    cmbAgent.SelectedIndex = 0;
                }
                cmbAgent.Enabled = false;
                rcmbPartyLedger.Text1 = "A/C";
                rcmbPartyLedger.Text2 = "0.00";
                rcmbPartyLedger.Text3 = "0";
                rcmbPartyLedger.ReadOnlyMode = true;
                cmbInvoiceRefType.SelectedIndex = 1;
                cmbInvoiceRefType.Enabled = false;
                vcmbOriginalInvoiceRef.Text = "";
                vcmbOriginalInvoiceRef.TagLong1 = 0;
                vcmbOriginalInvoiceRef.ReadOnlyMode = true;
                dtpOriginalInvoiceRefDate.Value = dtpDocDate.Value;
                dtpOriginalInvoiceRefDate.ReadOnly = true;
                // The reason again defaults to the last item, matching add mode.
                cmbReason.SelectedIndex = (cmbReason.Items.Count - 1);
                cmbReason.Enabled = false;
                txtRemarks.Text = "";
                txtRemarks.ReadOnly = true;

                dgvTransaction.RowHeadersVisible = false;
                dgvTransaction.Rows.Clear();
                dgvTransaction.ReadOnly = true;
                dgvTransaction.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

                lblDocUID.Text = "";
                lblTaxTotalAmount.Text = "0.00";
                lblNetTotalAmount.Text = "0.00";

                FormUtil.SetEnableVisible(false, cmdSave, cmdSavePrint);
                SetControlColorByFormMode(FormMode.ReadRecord);
            }
            catch (Exception err)
            {
                var msg = new StringBuilder(err.Message);
                if (err.InnerException != null) { msg.AppendLine(); msg.AppendLine(err.InnerException.Message); }
                Program.LogEvent(msg.ToString(), REventType.iTError, (MethodBase.GetCurrentMethod()).Name, (MethodBase.GetCurrentMethod()).DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// Confirms the header exists, then deletes the ledger postings, the party adjustable
        /// record with its adjustments, the row data, and finally the header, all in one
        /// transaction. Returns false if the document is missing or on any exception.
        /// </summary>
        private bool DeleteDocument(long iDocNo, string sShowDocNo)
        {

            using (var dbh = new DBH(true))
            {
                var sqlConn = dbh.GetConnection();
                var sqlCmd = sqlConn.CreateCommand();
                SqlTransaction txn = null;
                try
                {
                    txn = sqlConn.BeginTransaction();
                    sqlCmd.Connection = sqlConn;
                    sqlCmd.Transaction = txn;
                    var sbSQL = new StringBuilder();
                    sbSQL.AppendLine("SELECT iDocNo");
                    sbSQL.AppendLine("FROM CreditNoteDoc");
                    sbSQL.AppendFormat("WHERE iDocNo = {0}; \r\n", iDocNo);
                    string strSQL = sbSQL.ToString();

                    // Confirm the doc existence
                    sqlCmd.CommandText = strSQL;
                    // A result below 1 is treated as a missing document, and the warning names the
                    // display number rather than the internal one.
                    if (MyCore.GetLong(sqlCmd.ExecuteScalar()) < 1)
                    {
                        Msg.ShowWarning("Credit Note Document Number " + sShowDocNo + " does not exist");
                        return false;
                    }

                    // Delete Ledger Account Values 
                    DeleteLedgerAccountValues(sqlCmd, iDocNo);

                    // Delete RefPayment Records
                    Core.DocTran.PartyAdjustment.DeleteWithAdjustmentPartyAdjustable(sqlCmd, iDocNo, DocumentType.CreditNote.ToString());

                    // Delete RowLevel Data
                    DeleteRowLevelData(sqlCmd, iDocNo);

                    // At Last Delete the Document Header Record
                    strSQL = "DELETE FROM CreditNoteDoc WHERE iDocNo = " + iDocNo + ";";
                    // The header is deleted last, after all the records that refer to this
                    // document are gone.
                    sqlCmd.CommandText = strSQL;
                    sqlCmd.ExecuteNonQuery();
                    txn.Commit();
                    txn = null;
                    return true;
                }
                catch (SqlException dderr)
                {
                    // The error handling matches SaveExistingDocument: roll back if a transaction
                    // is open, log, warn the user, and return false.
                    try
                    {
                        if (txn != null)
                            txn.Rollback();
                    }
                    catch { }
                    txn = null;
                    Program.LogEvent(dderr.Message, REventType.iTError, (MethodBase.GetCurrentMethod()).Name, (MethodBase.GetCurrentMethod()).DeclaringType.Name, dderr.Number);
                    bool bolForeignKeyError;
                    Msg.ShowWarning(DBH.GetUserFriendlySQLError(dderr, out bolForeignKeyError));
                    return false;
                }
                catch (Exception err)
                {
                    // Non-SQL exceptions are rolled back the same way and show the raw message to
                    // the user.
                    try
                    {
                        if (txn != null)
                            txn.Rollback();
                    }
                    catch { }
                    txn = null;
                    Msg.ShowError("Could not perform the requested operation due to following error\n\n" + err.Message);
                    Program.LogEvent("An exception of type " + err.GetType() + " was encountered while inserting the data.\r\n" + err.Message, REventType.iTError, (MethodBase.GetCurrentMethod()).Name, (MethodBase.GetCurrentMethod()).DeclaringType.Name);
                    return false;
                }
            }
        }
    }
}
