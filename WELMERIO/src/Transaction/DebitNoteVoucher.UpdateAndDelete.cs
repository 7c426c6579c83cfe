/*
 * Rewrites an existing debit note voucher, deletes one, checks the form before saving, and sets up
 * the form's controls for read, add or edit mode. Saving and deleting each open one connection and
 * one local transaction, and pass a single SqlCommand to the helpers so every statement joins that
 * transaction. A save first deletes the old ledger entries and detail rows, updates the header,
 * re-inserts rows and ledger entries, and then updates, deletes or inserts the party adjustable
 * record. Any exception rolls the transaction back, logs the error and shows a message, and the
 * method returns false. Mode setup writes control state only; it reads the privilege flags and the
 * current mode field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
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
    /// <summary>
    /// Debit Note Voucher
    /// </summary>
    public partial class DebitNoteVoucher : FormExtended
    {
        #region CRUD and other supporting methods
        /// <summary>
        /// Saves the existing document.
        /// </summary>
        /// <param name="iDocNo">The Voucher Ref Record number</param>
        /// <param name="iShowDocNo">The Voucher Show Record number</param>
        /// <param name="iPartyAdjTranID">ID for which Party Adjustment was made</param>
        /// <returns>True if successful and False if not.</returns>
        private bool SaveExistingDocument(long iDocNo, long iShowDocNo, out long iPartyAdjTranID)
        {
            // The out parameter must be set before any return, including the early return when
            // validation fails, so it starts at 0, which means no open party adjustment.
            iPartyAdjTranID = 0;
            // Validate form data
            if (!ValidateFormData()) return false;

            // Define SQL Data Helper
            DBH sqlDbh = null;
            // Declared outside the try so both catch blocks can roll back; it stays null until
            // BeginTransaction succeeds, and the null checks rely on that.
            SqlTransaction dbTrans = null;
            try
            {
                // Create SQL Data Helper object
                sqlDbh = new DBH(true);
                // Initialize connection
                SqlConnection sqlCon = sqlDbh.GetConnection();
                // Create a new command
                SqlCommand sqlCmd = sqlCon.CreateCommand();

                // Start local database transaction
                dbTrans = sqlCon.BeginTransaction();
                // A command on a connection with a pending local transaction must have its
                // Transaction set or SqlClient refuses to run it; every helper below reuses this
                // command and inherits it.
                sqlCmd.Connection = sqlCon;
                sqlCmd.Transaction = dbTrans;

                // Delete ledger account entry and row level data
                DeleteLedgerAccountValues(sqlCmd, iDocNo);
                // Deletes DebitNoteTaxes before DebitNoteRows for this document; both statements
                // run inside the same transaction.
                DeleteRowLevelData(sqlCmd, iDocNo);

                // Get party ledger id
                long lngPartyLedgerID = Convert.ToInt64(rcmbPartyLedger.Text3);

                // Get agent id
                var sellAgentId = (object)DBNull.Value;
                // A missing selection, or an agent id of 0 or less, leaves DBNull so the header
                // stores NULL for the agent.
                var selectedSaleAgent = cmbAgent.SelectedItem as MyItem;
                if (selectedSaleAgent != null && selectedSaleAgent.MyLong > 0)
                {
                    sellAgentId = selectedSaleAgent.MyLong;
                }

                // These defaults stay in place when GST is disabled; empty strings later become
                // DBNull, and the flag is stored as false.
                string strGSTInvoiceType = string.Empty, strGSTPoS = string.Empty;
                bool bolRegisteredParty = false;
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    // Get Invoice type and Point of Supply details
                    strGSTInvoiceType = lblInvoiceType.Text;
                    strGSTPoS = lblPointOfSupply.Text;

                    // Get the Registered Party flag
                    if (rcmbPartyLedger.TagInt1 == 1 && strGSTPoS != "Export")
                    {
                        // The party counts as registered only when TagInt1 is 1, the point of
                        // supply is not "Export", and the update-GSTIN label is hidden.
                        bolRegisteredParty = !lblUpdatePartyGSTIN.Visible;
                    }
                    else
                    {
                        bolRegisteredParty = false;
                    }
                }

                // The displayed document number is captured here and passed to the ledger
                // insertion together with the reference number.
                var sDocNo = txtDocNo.Text;
                // Get reference number for transaction (Use auto incremented number if it does not exist)
                string strRefNo = string.Empty;
                // A reference number is generated only when a format is configured and the user
                // left the box blank. For example, iShowDocNo 42 is padded to "000042" and placed
                // into the format's {0}; a format such as "DN/{0}" gives "DN/000042".
                if (CachedCompanySetting.Default.DebitNoteDocRefNoFormat.Length > 0 && txtRefNo.Text.Length == 0)
                {
                    strRefNo = string.Format(CachedCompanySetting.Default.DebitNoteDocRefNoFormat, iShowDocNo.ToString("000000"));
                }
                else
                {
                    strRefNo = txtRefNo.Text;
                }

                // The header update rewrites every editable column and leaves the document key
                // alone; the WHERE clause matches a single document number.
                StringBuilder sbSql = new StringBuilder();
                sbSql.AppendLine("UPDATE DebitNoteDoc");
                sbSql.AppendLine("  SET");
                sbSql.AppendLine("      iShowID = @iShowID,");
                sbSql.AppendLine("      dteDocDate = @dteDocDate,");
                sbSql.AppendLine("      vRefNo = @vRefNo,");
                sbSql.AppendLine("      dteRefDate = @dteRefDate,");
                sbSql.AppendLine("      iAgentID = @iAgentID,");
                sbSql.AppendLine("      iPartyLedgerID = @iPartyLedgerID,");
                sbSql.AppendLine("      iRefInvoiceType = @iRefInvoiceType,");
                sbSql.AppendLine("      vRefDocNo = @vRefDocNo,");
                sbSql.AppendLine("      dteRefDocDate = @dteRefDocDate,");
                sbSql.AppendLine("      iReasonCode = @iReasonCode,");
                sbSql.AppendLine("      vResvTag1 = @vResvTag1,");
                sbSql.AppendLine("      vRemarks = @vRemarks,");
                sbSql.AppendLine("      dTaxTotal = @dTaxTotal,");
                sbSql.AppendLine("      dDocTotal = @dDocTotal,");
                sbSql.AppendLine("      vGSTInvoiceType = @vGSTInvoiceType, ");
                sbSql.AppendLine("      vGSTPoS = @vGSTPoS, ");
                sbSql.AppendLine("      bolRegisteredParty = @bolRegisteredParty, ");
                // ISNULL makes a row whose edit count is NULL start at 1 rather than stay NULL;
                // each save adds one.
                sbSql.AppendLine("      iEditCount = ISNULL(iEditCount, 0) + 1, ");
                // The edit timestamp comes from the database server's clock, not the client's.
                sbSql.AppendLine("      dteLastEdit = GETDATE(), ");
                sbSql.AppendLine("      vUserID = @vUserID");
                sbSql.AppendLine("WHERE iDocNo = @iDocNo;");
                string strSql = sbSql.ToString();

                sqlCmd.CommandText = strSql;
                // Parameters are cleared because the command is shared with the delete helpers and
                // later queries, and leftover parameters would clash with the new names.
                sqlCmd.Parameters.Clear();

                // Specify parameters required for Update command
                sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                sqlCmd.Parameters.Add("@iShowID", SqlDbType.BigInt).Value = iShowDocNo;
                sqlCmd.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                sqlCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = strRefNo;
                sqlCmd.Parameters.Add("@dteRefDate", SqlDbType.Date).Value = dtpRefDate.Value;
                sqlCmd.Parameters.Add("@iAgentID", System.Data.SqlDbType.BigInt).Value = sellAgentId;
                sqlCmd.Parameters.Add("@iPartyLedgerID", SqlDbType.BigInt).Value = lngPartyLedgerID;
                // The selected index itself is stored as the reference invoice type, so the first
                // entry is saved as 0.
                sqlCmd.Parameters.Add("@iRefInvoiceType", SqlDbType.Int).Value = cmbInvoiceRefType.SelectedIndex;
                sqlCmd.Parameters.Add("@vRefDocNo", SqlDbType.NVarChar, 20).Value = vcmbOriginalInvoiceRef.Text;
                sqlCmd.Parameters.Add("@dteRefDocDate", SqlDbType.Date).Value = dtpOriginalInvoiceRefDate.Value;
                // The reason code is one-based: the first item is stored as 1, and no selection
                // (index -1) is stored as 0. The reason text is also kept in vResvTag1.
                sqlCmd.Parameters.Add("@iReasonCode", SqlDbType.Int).Value = cmbReason.SelectedIndex + 1;
                sqlCmd.Parameters.Add("@vResvTag1", SqlDbType.NVarChar, 255).Value = cmbReason.Text;
                sqlCmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = txtRemarks.Text;
                // Both totals are passed as label text, and the text is converted to a float when
                // the command runs.
                sqlCmd.Parameters.Add("@dTaxTotal", SqlDbType.Float).Value = lblTaxTotalAmount.Text;
                sqlCmd.Parameters.Add("@dDocTotal", SqlDbType.Float).Value = lblNetTotalAmount.Text;
                sqlCmd.Parameters.Add("@vGSTInvoiceType", SqlDbType.NVarChar, 10).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(strGSTInvoiceType), DBNull.Value, strGSTInvoiceType);
                sqlCmd.Parameters.Add("@vGSTPoS", SqlDbType.NVarChar, 20).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(strGSTPoS), DBNull.Value, strGSTPoS);
                sqlCmd.Parameters.Add("@bolRegisteredParty", SqlDbType.Bit).Value = bolRegisteredParty;
                // The user named "Administrator" is stored as NULL; any other user id is stored as
                // it is.
                sqlCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID == "Administrator", DBNull.Value, Program.CurrentUser.UserID);

                // Execute the SQL statement
                sqlCmd.ExecuteNonQuery();

                // Filled by InsertRowLevelData and passed to InsertLedgerAccountValues, so the
                // rows must be inserted before the ledger entries.
                Dictionary<long, double> dictTaxValues;

                // Insert debit Note row level values
                InsertRowLevelData(sqlCmd, iDocNo, out dictTaxValues);

                // Insert ledger account values into respective tables
                InsertLedgerAccountValues(sqlCmd, iDocNo, iShowDocNo, dictTaxValues, sDocNo, strRefNo);

                // The new net total drives the party adjustment decision below.
                double totalAmt = MyCore.GetDouble(lblNetTotalAmount.Text);

                // Setting Length to 0 empties the builder so it can be reused for the next query.
                sbSql.Length = 0;
                sbSql.AppendLine("SELECT iPartyTranID,");
                sbSql.AppendLine("       iPartyLedgerID,");
                sbSql.AppendLine("       dteDocDate,");
                sbSql.AppendLine("       iShowDocID,");
                sbSql.AppendLine("       vTranDrCr,");
                // dAdjustedAmount is the part of the party amount already settled against other
                // documents. For example, a party amount of 1000 with 400 still unadjusted gives
                // 600.
                sbSql.AppendLine("       ROUND(dPartyAmount - dUnAdjAmount, 2) AS dAdjustedAmount");
                sbSql.AppendLine("FROM PartyAdjustable");
                // iDocNo is a long, so only digits reach the query text; vDocType restricts the
                // lookup to debit notes.
                sbSql.AppendFormat("WHERE (iDocSrcID = {0}) \r\n", iDocNo);
                sbSql.AppendLine("  AND (vDocType = N'DebitNote');");
                strSql = sbSql.ToString();

                sqlCmd.CommandText = strSql;
                sqlCmd.Parameters.Clear();

                // The adapter runs through sqlCmd and so inside the open transaction, which means
                // it sees this method's uncommitted changes.
                DataTable dt = new DataTable();
                using (SqlDataAdapter adap = new SqlDataAdapter(sqlCmd))
                {
                    adap.Fill(dt);
                }

                bool bolExist = false;
                // Only the first returned row is examined.
                if (dt.Rows.Count > 0)
                {
                    // If Party ID or Document Date does not match or total is less than adjusted amount then delete the party adjustable values
                    if (lngPartyLedgerID != MyCore.GetLong(dt.Rows[0]["iPartyLedgerID"]) ||
                        dtpDocDate.ValueASDateOnly != Convert.ToDateTime(dt.Rows[0]["dteDocDate"]) ||
                        totalAmt < MyCore.GetDouble(dt.Rows[0]["dAdjustedAmount"]))
                    {
                        // Runs when the ledger changed, the date-only value differs from the
                        // stored date, or the new total no longer covers what is adjusted (total
                        // 500 against 600 adjusted). The procedure removes the record with its
                        // adjustments, and bolExist stays false, so a fresh record is inserted
                        // below.
                        sqlCmd.CommandText = "DeleteWithAdjustmentPartyAdjustable";
                        sqlCmd.Parameters.Clear();
                        sqlCmd.Parameters.Add("@iPartyTranID", SqlDbType.BigInt).Value = dt.Rows[0]["iPartyTranID"];
                        sqlCmd.CommandType = CommandType.StoredProcedure;
                        sqlCmd.ExecuteNonQuery();
                        // The command type goes back to Text because the same command runs later
                        // statements that are plain SQL text.
                        sqlCmd.CommandType = CommandType.Text;
                    }
                    else
                    {
                        long iPartyTranID = MyCore.GetLong(dt.Rows[0]["iPartyTranID"]);
                        // The balance left to adjust is the new total minus the amount already
                        // adjusted, rounded to two places. For example, a total of 1200 with 600
                        // adjusted leaves 600.
                        double balAmount = Math.Round(totalAmt - MyCore.GetDouble(dt.Rows[0]["dAdjustedAmount"]), 2);
                        WELMERIO.Core.DocTran.PartyAdjustment.UpdatePartyAdjustable(sqlCmd, iPartyTranID, totalAmt, balAmount, strRefNo);
                        if (balAmount > 0)
                        {
                            // The transaction id is reported to the caller only when some balance
                            // remains open; a balance of exactly 0 leaves the out value at 0.
                            iPartyAdjTranID = MyCore.GetLong(dt.Rows[0]["iPartyTranID"]);
                        }
                        bolExist = true;
                    }
                }

                // Insert data in the party adjustment table
                if (!bolExist) iPartyAdjTranID = WELMERIO.Core.DocTran.PartyAdjustment.InsertPartyAdjustableRecord(sqlCmd, lngPartyLedgerID, DocumentType.DebitNote, iDocNo, dtpDocDate.Value, dtpDocDate.Value, iShowDocNo, strRefNo, "Dr", totalAmt);

                // The field is cleared after commit so no later error path tries to roll back a
                // transaction that has already been committed.
                dbTrans.Commit();
                dbTrans = null;

                // Save successful
                return true;
            }
            catch (System.Data.SqlClient.SqlException sqlExcep)
            {
                //Rollback if transaction has begun
                try
                {
                    if (dbTrans != null)
                    {
                        // A failure during rollback is swallowed so that the original SQL error is
                        // the one logged and shown.
                        dbTrans.Rollback();
                    }
                }
                catch { }
                dbTrans = null;

                Program.LogEvent(sqlExcep.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name, sqlExcep.Number);
                bool bolIsFK;
                // The foreign-key flag from the friendly-error helper is not used here; only the
                // message is shown.
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(sqlExcep, out bolIsFK));
                return false;
            }
            catch (Exception ex)
            {
                //Rollback if transaction has begun
                try
                {
                    if (dbTrans != null)
                    {
                        dbTrans.Rollback();
                    }
                }
                catch { }
                dbTrans = null;

                // Non-SQL errors are shown to the user with their raw message and then logged with
                // the exception type.
                Msg.ShowError("Could not perform the requested operation due to following error\n\n" + ex.Message);

                Program.LogEvent("An exception of type " + ex.GetType() + " was encountered while inserting the data.\r\n" + ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                // Runs on success, on either failure path, and on the early return, so the helper
                // and its connection are released each time.
                if (sqlDbh != null) sqlDbh.Dispose();
            }
        }

        /// <summary>
        /// Delete Ledger account values.
        /// </summary>
        /// <param name="sqlCmd">The SQL command.</param>
        /// <param name="iDocNo">The document number.</param>
        private static void DeleteLedgerAccountValues(SqlCommand sqlCmd, long iDocNo)
        {
            // Removes every ledger line whose reference is this document and whose type is
            // DebitNote; the command's current transaction applies.
            string strSql = string.Format(@"DELETE FROM LedgerTransaction WHERE iDocIDRef = {0} AND vDocType = N'{1}';", iDocNo, DocumentType.DebitNote.ToString());

            sqlCmd.CommandText = strSql;
            sqlCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Delete Debit Note row level values
        /// </summary>
        /// <param name="sqlCmd">The SQL command.</param>
        /// <param name="iDocNo">The document number.</param>
        private static void DeleteRowLevelData(SqlCommand sqlCmd, long iDocNo)
        {
            // Tax rows are deleted before row lines for the same document number.
            string strSql = string.Format(@"DELETE FROM DebitNoteTaxes WHERE iDocNo = {0};", iDocNo);

            sqlCmd.CommandText = strSql;
            sqlCmd.ExecuteNonQuery();

            strSql = string.Format(@"DELETE FROM DebitNoteRows WHERE iDocNo = {0};", iDocNo);

            sqlCmd.CommandText = strSql;
            sqlCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Validates the form data.
        /// </summary>
        /// <returns>True if no error exists, false if errors are there</returns>
        private bool ValidateFormData()
        {
            // Validations:
            // 0.  Document date must not be in a locked period
            // 1.  Party Ledger A/c should be selected
            // 3.  There should be at least 1 row of transaction
            // 4.  Proper Ledger A/c must be selected
            // 5.  Amount should not be blank or zero

            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
            {
                // Inform about locked period and return without saving
                Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nDocument cannot be saved without a valid date");
                // Focus moves to the field at fault so the user can correct it; each later check
                // does the same.
                dtpDocDate.Select();
                return false;
            }

            long lngPLID = 0;
            // "0" is what the add and read setup put into Text3, so an unselected party fails this
            // check through the `<= 0` test.
            bool bolPLIDParsed = long.TryParse(rcmbPartyLedger.Text3, out lngPLID);
            if (!bolPLIDParsed || lngPLID <= 0)
            {
                // Inform and return without saving
                Msg.ShowWarning("Party Ledger must be selected");
                rcmbPartyLedger.Select();
                return false;
            }

            if (cmbReason.Text.StartsWith("01-Sales Return"))
            {
                // YesNoCancel with No as the default: any answer other than Yes aborts the save,
                // Cancel included.
                if (Msg.AskQuestion("You are advised to perform product return transaction in Purchase or Sale Return document.\r\n\r\nAre you sure to save the document anyway ?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return false;
                }
            }

            // When this setting is on, both the per-row check and the total check for zero or
            // negative amounts are skipped.
            var bolAllowZeroOrNegativeValuesInTransaction = CachedCompanySetting.Default.DebitNoteVoucherAllowZeroOrNegativeValues;

            // The last grid row is left out of the count and out of the loop below.
            int iRowsCount = dgvTransaction.RowCount - 1;
            if (iRowsCount == 0)
            {
                // Inform and return without saving
                Msg.ShowWarning("No valid ledger entry found");
                tabControl.SelectTab(tbpTranDetails);
                dgvTransaction.Select();
                return false;
            }
            double totalAmt = 0;
            for (int iRow = 0; iRow < iRowsCount; iRow++)
            {
                // Validate ledger
                if (!(dgvTransaction.Rows[iRow].Cells[colLedger.Index].Value is MyItem))
                {
                    // Inform and return without saving
                    Msg.ShowWarning("Invalid or no Ledger selected");
                    tabControl.SelectTab(tbpTranDetails);
                    dgvTransaction.Select();
                    dgvTransaction.Rows[iRow].Cells[colLedger.Index].Selected = true;
                    return false;
                }

                // Validate amount
                double tranAmt = Convert.ToDouble(dgvTransaction.Rows[iRow].Cells[colAmount.Index].FormattedValue);
                if (!bolAllowZeroOrNegativeValuesInTransaction && tranAmt <= 0)
                {
                    // Inform and return without saving
                    Msg.ShowWarning("Transaction amount cannot be zero or negative");
                    tabControl.SelectTab(tbpTranDetails);
                    dgvTransaction.Select();
                    dgvTransaction.Rows[iRow].Cells[colAmount.Index].Selected = true;
                    return false;
                }
                // The sum is kept only for the zero-total check; it does not feed the saved
                // totals, which come from the labels.
                totalAmt += tranAmt;
            }
            // The total is rounded to two places before the zero test. A single row of 0.001
            // passes the per-row check (greater than 0) but rounds to 0.00 and is rejected here.
            totalAmt = Math.Round(totalAmt, 2);
            if (!bolAllowZeroOrNegativeValuesInTransaction && totalAmt == 0)
            {
                // Inform and return without saving
                Msg.ShowWarning("Transaction total cannot be zero");
                tabControl.SelectTab(tbpTranDetails);
                dgvTransaction.Select();
                // The last counted row's amount cell is selected to show where the problem is.
                dgvTransaction.Rows[iRowsCount - 1].Cells[colAmount.Index].Selected = true;
                return false;
            }

            // All validations are passed
            return true;
        }

        /// <summary>
        /// Prepares the components as per current form mode.
        /// </summary>
        private void PrepareComponentsCurrentMode()
        {
            // Mode
            // 0 - Read-only
            // 1 - Add
            // 2 - Edit

            try
            {
                // The wait cursor is reset in finally, including on the early return from read
                // mode.
                Cursor.Current = Cursors.WaitCursor;
                // Default Visibility
                lblUpdatePartyGSTIN.Visible = false;
                switch (_fmCurrentFormMode)
                {
                    case FormMode.ReadRecord:
                        // Read mode does its own full setup, and the return skips the shared
                        // add/edit settings after the switch.
                        PrepareRecordReadingMode();
                        return;

                    case FormMode.AddRecord:
                        // Add mode clears every input to its blank default before the shared
                        // settings below make the fields editable.
                        lblDocIDDisplay.Text = string.Empty;
                        lblNavigation.Text = @"Add Record";
                        lblTopInfo.Text = @"Debit Note Voucher - New";

                        // Field states
                        FormUtil.SetEnableVisible(false, cmdDelete);

                        // Default Visibility
                        lblUpdatePartyGSTIN.Visible = false;
                        DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
                        DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");

                        txtRefNo.Text = "";
                        if (cmbAgent.Items.Count > 0)
                        {
                            cmbAgent.SelectedIndex = 0;
                        }
                        rcmbPartyLedger.Text1 = @"A/C";
                        rcmbPartyLedger.Text2 = @"0.00";
                        rcmbPartyLedger.Text3 = "0";
                        rcmbPartyLedger.ReadOnlyMode = false;
                        cmbInvoiceRefType.SelectedIndex = 0;
                        vcmbOriginalInvoiceRef.Text = "";
                        vcmbOriginalInvoiceRef.TagLong1 = 0;
                        // The last reason entry is the default for a new document.
                        cmbReason.SelectedIndex = cmbReason.Items.Count - 1;
                        txtRemarks.Text = "";
                        dgvTransaction.Rows.Clear();
                        lblDocUID.Text = Program.CurrentUser.UserID;
                        lblTaxTotalAmount.Text = @"0.00";
                        lblNetTotalAmount.Text = @"0.00";

                        // Toggle save button visibility as per settings
                        FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
                        break;

                    // Any mode other than read or add is treated as edit. Field values are kept so
                    // the loaded document can be changed.
                    default://Edit
                        lblNavigation.Text = @"Edit Record";
                        lblTopInfo.Text = @"Debit Note Voucher - Edit";

                        // Field states
                        rcmbPartyLedger.ReadOnlyMode = false;
                        vcmbOriginalInvoiceRef.ReadOnlyMode = false;
                        lblDocUID.Text = Program.CurrentUser.UserID;

                        // Toggle save button visibility as per settings
                        FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                        FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdSave, cmdSavePrint);
                        break;
                }

                // Code from here on runs for both add and edit and makes the header and grid
                // editable.
                lblNavigation.Visible = false;

                // Visible state
                FormUtil.SetEnableVisible(false, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview, cmdAdd, cmdAddOption, cmdEdit);
                FormUtil.SetEnableVisible(true, cmdCancel);

                // General Settings - Part 1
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

                // Grid Settings
                colSL.ReadOnly = true;
                colLedger.ReadOnly = true;
                colHSN.ReadOnly = true;
                colTax.ReadOnly = true;
                colNet.ReadOnly = true;

                // Set Control Color
                SetControlColorByFormMode(FormMode.AddRecord);
            }
            catch (Exception ex)
            {
                // Errors are logged with any inner message and are not rethrown, so a failure
                // leaves the form partly prepared.
                System.Text.StringBuilder exMsg = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    exMsg.AppendLine();
                    exMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(exMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Prepares the record reading mode.
        /// </summary>
        private void PrepareRecordReadingMode()
        {

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The navigation label is shown in read mode and hidden in add and edit mode.
                lblNavigation.Visible = true;

                // Visible state
                FormUtil.SetEnableVisible(true, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview);
                lblTopInfo.Text = @"Debit Note Voucher - Read";
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd, cmdAddOption);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                FormUtil.SetEnableVisible(false, cmdCancel);

                // Default visible
                lblUpdatePartyGSTIN.Visible = false;
                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");
                lblDocIDDisplay.Text = @"";

                // General Settings - Custom components
                txtDocNo.Text = @"";
                txtDocNo.Tag = null;
                // The range is widened before the date is set, because a DateTimePicker throws if
                // given a value outside its current minimum and maximum.
                dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
                dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
                // The default date is a valid date in the current financial year; the reference
                // and invoice dates below copy it.
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                dtpDocDate.ReadOnly = true;
                txtRefNo.Text = "";
                txtRefNo.ReadOnly = true;
                dtpRefDate.Value = dtpDocDate.Value;
                dtpRefDate.ReadOnly = true;
                if (cmbAgent.Items.Count > 0)
                {
                    cmbAgent.SelectedIndex = 0;
                }
                cmbAgent.Enabled = false;
                rcmbPartyLedger.Text1 = @"A/C";
                rcmbPartyLedger.Text2 = @"0.00";
                rcmbPartyLedger.Text3 = "0";
                // Every input is cleared and made read-only so that nothing from a previous
                // document stays editable.
                rcmbPartyLedger.ReadOnlyMode = true;
                cmbInvoiceRefType.SelectedIndex = 0;
                cmbInvoiceRefType.Enabled = false;
                vcmbOriginalInvoiceRef.Text = "";
                vcmbOriginalInvoiceRef.TagLong1 = 0;
                vcmbOriginalInvoiceRef.ReadOnlyMode = true;
                dtpOriginalInvoiceRefDate.Value = dtpDocDate.Value;
                dtpOriginalInvoiceRefDate.ReadOnly = true;
                // The last reason entry is selected again, matching the add-mode default.
                cmbReason.SelectedIndex = cmbReason.Items.Count - 1;
                cmbReason.Enabled = false;
                txtRemarks.Text = "";
                txtRemarks.ReadOnly = true;

                // In read mode the grid hides row headers, empties its rows and switches to the
                // read-only background colour.
                dgvTransaction.RowHeadersVisible = false;
                dgvTransaction.Rows.Clear();
                dgvTransaction.ReadOnly = true;
                dgvTransaction.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                lblDocUID.Text = @"";

                lblTaxTotalAmount.Text = @"0.00";
                lblNetTotalAmount.Text = @"0.00";

                // Toggle save button visibility as per settings
                FormUtil.SetEnableVisible(false, cmdSave, cmdSavePrint);

                // Set Control Color
                SetControlColorByFormMode(FormMode.ReadRecord);
            }
            catch (Exception ex)
            {
                System.Text.StringBuilder exMsg = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    exMsg.AppendLine();
                    exMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(exMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Delete Active Doc.
        /// </summary>
        /// <param name="iDocNo">The Voucher Ref Record number</param>
        /// <param name="sShowDocNo">The Show Voucher Document number.</param>
        /// <returns></returns>
        private bool DeleteDocument(long iDocNo, string sShowDocNo)
        {
            //Define SQL Data Helper
            DBH sqlDbh = null;
            // Declared outside the try so the catch blocks can roll back, following the same
            // pattern as the save method.
            SqlTransaction dbTrans = null;
            try
            {
                // Create SQL Data Helper object
                sqlDbh = new DBH(true);
                // Initialize connection
                SqlConnection sqlCon = sqlDbh.GetConnection();
                // Create a new command
                SqlCommand sqlCmd = sqlCon.CreateCommand();

                // Start local database transaction
                dbTrans = sqlCon.BeginTransaction();
                sqlCmd.Connection = sqlCon;
                sqlCmd.Transaction = dbTrans;

                StringBuilder sbSql = new StringBuilder();

                // Check whether record exists or not
                sbSql.AppendLine("SELECT iDocNo");
                sbSql.AppendLine("FROM DebitNoteDoc");
                sbSql.AppendFormat("WHERE iDocNo = {0}; \r\n", iDocNo);
                string strSql = sbSql.ToString();

                sqlCmd.CommandText = strSql;

                // The query returns the matching iDocNo; a result below 1 is treated as a missing
                // document, and the method returns before any delete runs.
                if (MyCore.GetLong(sqlCmd.ExecuteScalar()) < 1)
                {
                    Msg.ShowWarning("Debit Note Document Number " + sShowDocNo + " does not exist");
                    return false;
                }

                // Delete ledger account entry, party adjust entry and row level data
                DeleteLedgerAccountValues(sqlCmd, iDocNo);
                WELMERIO.Core.DocTran.PartyAdjustment.DeleteWithAdjustmentPartyAdjustable(sqlCmd, iDocNo, DocumentType.DebitNote.ToString());
                DeleteRowLevelData(sqlCmd, iDocNo);

                // iDocNo is a long, so only digits are added to the statement text.
                strSql = @"DELETE FROM DebitNoteDoc WHERE iDocNo = " + iDocNo + ";";

                sqlCmd.CommandText = strSql;
                sqlCmd.ExecuteNonQuery();

                // Clearing the field after commit stops the catch blocks from trying to roll back
                // a committed transaction.
                dbTrans.Commit();
                dbTrans = null;

                // Delete successful
                return true;
            }
            catch (System.Data.SqlClient.SqlException sqlExcep)
            {
                //Rollback if transaction has begun
                try
                {
                    if (dbTrans != null)
                    {
                        dbTrans.Rollback();
                    }
                }
                catch { }
                dbTrans = null;

                Program.LogEvent(sqlExcep.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name, sqlExcep.Number);
                bool bolIsFK;
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(sqlExcep, out bolIsFK));
                return false;
            }
            catch (Exception ex)
            {
                //Rollback if transaction has begun
                try
                {
                    if (dbTrans != null)
                    {
                        dbTrans.Rollback();
                    }
                }
                catch { }
                dbTrans = null;

                // Matches the save method's handling: rollback, a message showing the exception
                // text, a log entry, and a false return.
                Msg.ShowError("Could not perform the requested operation due to following error\n\n" + ex.Message);

                Program.LogEvent("An exception of type " + ex.GetType() + " was encountered while inserting the data.\r\n" + ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                if (sqlDbh != null) sqlDbh.Dispose();
            }
        }

        #endregion CRUD and other supporting methods
    }
}
