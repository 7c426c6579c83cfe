/*
 * Saves changes to an existing journal voucher in one SQL transaction, and sets up the form's
 * controls for each form mode. SaveExistingDocument validates the grid with ValidateFormData and
 * opens a transaction. It then deletes the document's ledger and row-level rows, updates the
 * header, and re-inserts rows and ledger entries through InsertLedgerAccountValues. Last, it
 * reconciles the party adjustable record, committing at the end or rolling back on any exception.
 * One SqlCommand is reused for every step, so each step resets CommandText and, where needed,
 * Parameters. PrepareComponentsCurrentMode switches controls by _fmCurrentFormMode, hands read
 * mode to PrepareRecordReadingMode, and both clear _dgvcDebtorCreditorLedger.
 */
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace WELMERIO.Forms.Transaction
{
    public partial class JournalVoucher : FormExtended
    {
        /// <summary>
        /// Writes one LedgerTransaction row for each committed grid row (indexes below
        /// NewRowIndex), on the caller's command and transaction. Each row's opposite ledger is the
        /// first ledger found on the other side. For rows Dr A, Dr B, Cr C, both A and B get C as
        /// opposite, and C gets A. If one side has no row, its ID stays 0 and that 0 is written as
        /// the opposite ledger. Parameters are cleared on entry, so the caller must be done with
        /// earlier ones.
        /// </summary>
        private void InsertLedgerAccountValues(SqlCommand sqlTranEnabledCmd, long iDocNo, long iShowDocNo, string sFormattedDocNo, string sRefNo)
        {
            string cmdText;

            Int64 iDrLedgerID = 0;
            Int64 iCrLedgerID = 0;

            // Finds the first Dr row's ledger; break stops at the first match, so later Dr ledgers
            // are never used as an opposite ledger.
            for (Int32 i = 0; i < dgvTransaction.NewRowIndex; i++)
            {
                if (dgvTransaction[colDrCr.Index, i].FormattedValue.ToString() == "Dr")
                {
                    // The cast assumes the ledger cell holds a MyItem; any other value throws, so
                    // ValidateFormData has to run before this.
                    iDrLedgerID = ((MyItem)dgvTransaction[colLedger.Index, i].Value).MyLong;
                    break;
                }
            }

            // Same search for the first Cr row's ledger, used as the opposite ledger of every Dr
            // row.
            for (Int32 i = 0; i < dgvTransaction.NewRowIndex; i++)
            {
                if (dgvTransaction[colDrCr.Index, i].FormattedValue.ToString() == "Cr")
                {
                    iCrLedgerID = ((MyItem)dgvTransaction[colLedger.Index, i].Value).MyLong;
                    break;
                }
            }

            // The column list and the VALUES list must stay in the same order, because the values
            // are matched by position.
            StringBuilder sbCmd = new StringBuilder();
            sbCmd.AppendLine("INSERT INTO LedgerTransaction");
            sbCmd.AppendLine("(");
            sbCmd.AppendLine("   iLedgerID, ");
            sbCmd.AppendLine("   dteTranDate, ");
            sbCmd.AppendLine("   vTranDescription, ");
            sbCmd.AppendLine("   dTranAmount, ");
            sbCmd.AppendLine("   vDrCr, ");
            sbCmd.AppendLine("   vDocType, ");
            sbCmd.AppendLine("   iDocIDRef, ");
            sbCmd.AppendLine("   iShowDocID, ");
            sbCmd.AppendLine("   vDocNo, ");
            sbCmd.AppendLine("   vRefNo, ");
            sbCmd.AppendLine("   vUserID, ");
            sbCmd.AppendLine("   iOppLedgerID, ");
            sbCmd.AppendLine("   iCostCenterID ");
            sbCmd.AppendLine(")");
            sbCmd.AppendLine("VALUES");
            sbCmd.AppendLine("(");
            sbCmd.AppendLine("   @iLedgerID, ");
            sbCmd.AppendLine("   @dteTranDate, ");
            sbCmd.AppendLine("   @vTranDescription, ");
            sbCmd.AppendLine("   @dTranAmount, ");
            sbCmd.AppendLine("   @vDrCr, ");
            sbCmd.AppendLine("   @vDocType, ");
            sbCmd.AppendLine("   @iDocIDRef, ");
            sbCmd.AppendLine("   @iShowDocID, ");
            sbCmd.AppendLine("   @vDocNo, ");
            sbCmd.AppendLine("   @vRefNo, ");
            sbCmd.AppendLine("   @vUserID, ");
            sbCmd.AppendLine("   @iOppLedgerID, ");
            sbCmd.AppendLine("   @iCostCenterID ");
            sbCmd.AppendLine(")");

            cmdText = sbCmd.ToString();

            // Prepare the cmd
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = cmdText;
            // Uses the same date source as the header update in SaveExistingDocument, so ledger
            // rows and the header carry the same transaction date.
            sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
            sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.JournalVoucher.ToString();
            sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = iShowDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sFormattedDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
            // The user named Administrator is stored as NULL; any other user is stored by UserID.
            // The header update uses the same rule.
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID == "Administrator", DBNull.Value, Program.CurrentUser.UserID);

            // These parameters change per row, so they are added without values here and filled
            // inside the loop; each execution reuses the same parameter objects.
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@vTranDescription", SqlDbType.NVarChar, 255);
            sqlTranEnabledCmd.Parameters.Add("@dTranAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@vDrCr", SqlDbType.NVarChar, 3);
            sqlTranEnabledCmd.Parameters.Add("@iCostCenterID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@iOppLedgerID", SqlDbType.BigInt);

            string currentDrCrValue;
            MyItem selectedCostCenterItem;

            for (Int32 i = 0; i < dgvTransaction.NewRowIndex; i++)
            {
                // Dr/Cr is read from the formatted cell text and compared exactly with "Dr" below.
                currentDrCrValue = dgvTransaction[colDrCr.Index, i].FormattedValue.ToString();

                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = ((MyItem)dgvTransaction[colLedger.Index, i].Value).MyLong;
                sqlTranEnabledCmd.Parameters["@vTranDescription"].Value = dgvTransaction[colDescription.Index, i].FormattedValue.ToString();
                // The amount is parsed from the formatted text and rounded to two decimals, e.g.
                // 12.3456 is stored as 12.35.
                sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = Math.Round(Convert.ToDouble(dgvTransaction[colAmount.Index, i].FormattedValue), 2);
                sqlTranEnabledCmd.Parameters["@vDrCr"].Value = currentDrCrValue;

                // The cost center may be empty, or cleared by ValidateFormData when the ledger has
                // no cost centers; a missing item or an ID of 0 or less is written as NULL.
                selectedCostCenterItem = dgvTransaction[colCostCenter.Index, i].Value as MyItem;
                if (selectedCostCenterItem == null || selectedCostCenterItem.MyLong <= 0)
                {
                    sqlTranEnabledCmd.Parameters["@iCostCenterID"].Value = DBNull.Value;
                }
                else
                {
                    sqlTranEnabledCmd.Parameters["@iCostCenterID"].Value = selectedCostCenterItem.MyLong;
                }

                // Any row whose text is not "Dr" takes the first Dr ledger as its opposite, so it
                // is treated like a Cr row here.
                sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = currentDrCrValue == "Dr" ? iCrLedgerID : iDrLedgerID;

                // Runs inside the caller's transaction; an exception goes up to
                // SaveExistingDocument, which rolls back everything written so far.
                sqlTranEnabledCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns true only after the transaction commits. On false, a warning or error has
        /// already been shown, or validation stopped before any database work. iPartyAdjTranID is 0
        /// unless a new party adjustable record is inserted, or the kept record still has an
        /// unadjusted balance above zero.
        /// </summary>
        private Boolean SaveExistingDocument(Int64 iDocNo, Int64 iShowDocNo, out Int64 iPartyAdjTranID)
        {
            iPartyAdjTranID = 0;

            // Validation runs before any connection opens, so a rejected form changes nothing in
            // the database.
            if (!ValidateFormData())
                return false;

            DBH objDBH = null;
            SqlConnection sqlCon;
            SqlCommand sqlCmd;
            SqlTransaction sqlTran = null;

            try
            {
                objDBH = new DBH(true);
                sqlCon = objDBH.GetConnection();
                sqlCmd = sqlCon.CreateCommand();
                // Every following step runs in this one transaction, so a failure in any of them
                // undoes the whole edit.
                sqlTran = sqlCon.BeginTransaction();

                sqlCmd.Connection = sqlCon;
                // A command on a connection with a pending transaction must have its Transaction
                // set, or SqlClient refuses to run it.
                sqlCmd.Transaction = sqlTran;

                // Old ledger entries and rows for this document are removed first, so the inserts
                // below replace them and do not add duplicates.
                DeleteLedgerAccountValues(sqlCmd, iDocNo);
                DeleteRowLevelData(sqlCmd, iDocNo);

                // Document Header table entry
                StringBuilder sbCmd;
                String cmdText;

                String invType = string.Empty;
                String posType = string.Empty;
                Boolean isRegisteredParty = false;
                // GST fields are filled only when GST is enabled and a debtor/creditor ledger cell
                // is tracked with an ID above 0. Otherwise they stay empty and are written as
                // NULL.
                if (CachedCompanySetting.Default.IsGSTEnabled && _dgvcDebtorCreditorLedger != null)
                {
                    var selectedLedgerValue = _dgvcDebtorCreditorLedger.Value as MyItem;

                    if (selectedLedgerValue != null && selectedLedgerValue.MyLong > 0)
                    {
                        invType = lblInvoiceType.Text;
                        posType = lblPointOfSupply.Text;

                        // A party counts as registered when the point of supply is not "Export"
                        // and the GSTIN-update label is hidden.
                        isRegisteredParty = (posType != "Export" && !lblUpdatePartyGSTIN.Visible);
                    }
                }

                // The displayed document number is passed to each ledger row as vDocNo.
                var docNoAsString = txtDocNo.Text;
                sbCmd = new StringBuilder();
                sbCmd.AppendLine("UPDATE JournalVoucherDoc ");
                sbCmd.AppendLine("SET ");
                sbCmd.AppendLine("   dteDocDate = @dteDocDate, ");
                sbCmd.AppendLine("   vRemarks = @vRemarks, ");
                sbCmd.AppendLine("   vGSTInvoiceType = @vGSTInvoiceType, ");
                sbCmd.AppendLine("   vGSTPoS = @vGSTPoS, ");
                sbCmd.AppendLine("   bolRegisteredParty = @bolRegisteredParty, ");
                // ISNULL makes a NULL edit count become 1 on the first edit. dteLastEdit comes
                // from the database server's clock, not the client's.
                sbCmd.AppendLine("   iEditCount = ISNULL(iEditCount, 0) + 1, ");
                sbCmd.AppendLine("   dteLastEdit = GETDATE(), ");
                sbCmd.AppendLine("   vUserID = @vUserID, ");
                sbCmd.AppendLine("   dDocTotal = @dDocTotal ");
                sbCmd.AppendLine("WHERE iDocNo = @iDocNo;");

                cmdText = sbCmd.ToString();

                // Prepare the command
                sqlCmd.CommandText = cmdText;
                sqlCmd.Parameters.Clear();
                sqlCmd.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                sqlCmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = txtRemarks.Text;
                // The total is taken from the debit total label's text; SqlClient converts that
                // string to float when the command runs.
                sqlCmd.Parameters.Add("@dDocTotal", SqlDbType.Float).Value = lblDebitTotalBalance.Text;
                sqlCmd.Parameters.Add("@vGSTInvoiceType", SqlDbType.NVarChar, 10).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(invType), DBNull.Value, invType);
                sqlCmd.Parameters.Add("@vGSTPoS", SqlDbType.NVarChar, 20).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(posType), DBNull.Value, posType);
                sqlCmd.Parameters.Add("@bolRegisteredParty", SqlDbType.Bit).Value = isRegisteredParty;
                sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                sqlCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID == "Administrator", DBNull.Value, Program.CurrentUser.UserID);

                // Execute the sql command
                sqlCmd.ExecuteNonQuery();

                // Insert RowLevel Value & Ledger Account
                InsertRowLevelData(sqlCmd, iDocNo);
                // Rows must be inserted after the delete steps above. Ledger entries for this
                // document get an empty reference number.
                InsertLedgerAccountValues(sqlCmd, iDocNo, iShowDocNo, docNoAsString, string.Empty);

                // These defaults mean "no party ledger"; with inputPartyLedgerID left at 0, no new
                // party adjustable record is inserted below.
                double inputPartyAdjAmt = 0;
                Int64 inputPartyLedgerID = 0;
                string inputPartyAdjDrCr = string.Empty;
                if (_dgvcDebtorCreditorLedger != null)
                {
                    // gridview validated, so safe for direct value conversions
                    inputPartyLedgerID = ((MyItem)_dgvcDebtorCreditorLedger.Value).MyLong;
                    // Dr/Cr and amount are read from the same grid row that holds the party ledger
                    // cell.
                    inputPartyAdjDrCr = _dgvcDebtorCreditorLedger.OwningRow.Cells[colDrCr.Index].FormattedValue.ToString();
                    inputPartyAdjAmt = MyCore.GetDouble(_dgvcDebtorCreditorLedger.OwningRow.Cells[colAmount.Index].FormattedValue);
                }

                // Setting Length to 0 empties the builder so it can be reused for the next query.
                sbCmd.Length = 0;
                sbCmd.AppendLine("SELECT iPartyTranID,");
                sbCmd.AppendLine("       iPartyLedgerID,");
                sbCmd.AppendLine("       dteDocDate,");
                sbCmd.AppendLine("       iShowDocID,");
                sbCmd.AppendLine("       vTranDrCr,");
                // dAdjustedAmount is the part of the party amount already adjusted; e.g. a party
                // amount of 1000 with 400 unadjusted gives 600.
                sbCmd.AppendLine("       ROUND(dPartyAmount - dUnAdjAmount, 2) AS dAdjustedAmount");
                sbCmd.AppendLine("FROM PartyAdjustable");
                sbCmd.AppendFormat("WHERE (iDocSrcID = {0}) ", iDocNo).AppendLine();
                sbCmd.AppendLine("  AND (vDocType = N'" + DocumentType.JournalVoucher.ToString() + "');");
                cmdText = sbCmd.ToString();
                sqlCmd.CommandText = cmdText;
                // The query has no parameters, so the header parameters are cleared before the
                // adapter runs the command.
                sqlCmd.Parameters.Clear();

                DataTable dtbPartyDoc = new DataTable();
                using (SqlDataAdapter sqlDa = new SqlDataAdapter(sqlCmd))
                {
                    sqlDa.Fill(dtbPartyDoc);
                }

                bool bolSkipNewPartyAdjustableInsert = false;

                // Only the first returned row is looked at.
                if (dtbPartyDoc.Rows.Count > 0)
                {
                    // The old party record is dropped and its adjustments removed when the party
                    // ledger, date or Dr/Cr side changed, or when the new amount is less than what
                    // is already adjusted. Control then falls through to insert a new record.
                    if (inputPartyLedgerID != MyCore.GetLong(dtbPartyDoc.Rows[0]["iPartyLedgerID"]) ||
                        dtpDocDate.ValueASDateOnly != Convert.ToDateTime(dtbPartyDoc.Rows[0]["dteDocDate"]) ||
                        inputPartyAdjAmt < MyCore.GetDouble(dtbPartyDoc.Rows[0]["dAdjustedAmount"]) ||
                        inputPartyAdjDrCr != dtbPartyDoc.Rows[0]["vTranDrCr"].ToString())
                    {
                        // skip all old adjustment, start new
                        sqlCmd.CommandText = "DeleteWithAdjustmentPartyAdjustable";
                        sqlCmd.Parameters.Clear();
                        sqlCmd.Parameters.Add("@iPartyTranID", SqlDbType.BigInt).Value = dtbPartyDoc.Rows[0]["iPartyTranID"];
                        // The command type is switched to StoredProcedure only for this call. It
                        // is set back to Text right after, or every later text query on this
                        // command would fail.
                        sqlCmd.CommandType = CommandType.StoredProcedure;
                        sqlCmd.ExecuteNonQuery();

                        sqlCmd.CommandType = CommandType.Text;
                    }
                    else
                    {
                        // Otherwise the existing record is kept and only its amounts change. E.g.
                        // party 1000 with 400 unadjusted gives 600 adjusted; a new amount of 1500
                        // gives a new unadjusted 900.
                        bolSkipNewPartyAdjustableInsert = true;

                        Int64 iPartyTranID = MyCore.GetLong(dtbPartyDoc.Rows[0]["iPartyTranID"]);
                        double dNewPartyAmt = inputPartyAdjAmt;
                        double dNewUnAdjAmt = Math.Round(dNewPartyAmt - MyCore.GetDouble(dtbPartyDoc.Rows[0]["dAdjustedAmount"]), 2);

                        // edit Party, UnAdj amount
                        PartyAdjustment.UpdatePartyAdjustable(sqlCmd,
                                                              iPartyTranID,
                                                              dNewPartyAmt,
                                                              dNewUnAdjAmt,
                                                              string.Empty);

                        // The ID is returned only when something is still left to adjust. With a
                        // new amount of 600 in that example, unadjusted becomes 0 and the out
                        // value stays 0.
                        if (dNewUnAdjAmt > 0)
                        {
                            iPartyAdjTranID = MyCore.GetLong(dtbPartyDoc.Rows[0]["iPartyTranID"]);
                        }
                    }
                }

                // A fresh party record is inserted when a party ledger is set and no existing
                // record was kept. This covers both the first save with a party and the replace
                // path above.
                if (inputPartyLedgerID > 0 && !bolSkipNewPartyAdjustableInsert)
                {
                    iPartyAdjTranID = PartyAdjustment.InsertPartyAdjustableRecord(
                        sqlCmd,
                        inputPartyLedgerID,
                        DocumentType.JournalVoucher,
                        iDocNo,
                        dtpDocDate.Value,
                        dtpDocDate.Value,
                        iShowDocNo,
                        string.Empty,
                        inputPartyAdjDrCr,
                        inputPartyAdjAmt
                        );
                }

                // Clearing sqlTran after commit marks it as finished, so the rollback code in the
                // catch blocks skips it.
                sqlTran.Commit();
                sqlTran = null;

                return true;
            }
            catch (SqlException sqlEx)
            {
                // Rollback errors are swallowed so the log and the warning below still happen.
                try
                {
                    if (sqlTran != null)
                        sqlTran.Rollback();
                }
                catch { }
                finally
                {
                    sqlTran = null;
                }

                // SQL errors are logged with their error number, then shown as a warning using the
                // text from DBH.GetUserFriendlySQLError.
                Program.LogEvent(sqlEx.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name, sqlEx.Number);

                Boolean bolIsUserFriendlyErrMsg;
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(sqlEx, out bolIsUserFriendlyErrMsg));

                return false;
            }
            catch (Exception ex)
            {
                // Same rollback handling for non-SQL exceptions, which are shown as an error with
                // the exception message and then logged.
                try
                {
                    if (sqlTran != null)
                        sqlTran.Rollback();
                }
                catch { }
                finally
                {
                    sqlTran = null;
                }

                Msg.ShowError("Could not perform the requested operation due to following error\n\n" + ex.Message);

                Program.LogEvent("An exception of type " + ex.GetType() + " was encountered while inserting the data.\r\n" + ex.Message,
                    REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
            finally
            {
                // The DBH object is disposed on every path, including a successful return.
                if (objDBH != null)
                {
                    objDBH.Dispose();
                }
            }
        }

        /// <summary>
        /// Deletes every LedgerTransaction row tied to this document ID with the JournalVoucher
        /// document type, on the caller's command and transaction.
        /// </summary>
        private static void DeleteLedgerAccountValues(SqlCommand sqlCmd, Int64 iDocNo)
        {
            string cmdText;
            cmdText = string.Format("DELETE FROM LedgerTransaction WHERE iDocIDRef = {0} AND vDocType = N'{1}';", iDocNo, DocumentType.JournalVoucher.ToString());

            sqlCmd.CommandText = cmdText;
            sqlCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes all JournalVoucherRows for the document, on the caller's command so it stays in
        /// the same transaction.
        /// </summary>
        private static void DeleteRowLevelData(SqlCommand sqlCmd, Int64 iDocNo)
        {
            string cmdText;
            cmdText = "DELETE FROM JournalVoucherRows WHERE iDocNo = " + iDocNo.ToString() + ";";

            sqlCmd.CommandText = cmdText;
            sqlCmd.ExecuteNonQuery();
        }

        #region GUI

        #region Validation

        /// <summary>
        /// Checks the form in a fixed order and stops at the first failure. Each failure shows a
        /// warning and, for grid problems, selects the Details tab and the offending cell. Order:
        /// lock period, at least one row, then per row ledger, tax type, amount and Dr/Cr, then
        /// balanced and non-zero totals. It also changes data: a cost center is cleared when its
        /// ledger has no cost centers.
        /// </summary>
        private bool ValidateFormData()
        {
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value)
                )
            {
                Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nDocument cannot be saved without a valid date");
                dtpDocDate.Select();
                return false;
            }

            // The last grid row is treated as the new-row placeholder, so only rows before it are
            // checked.
            int iRowCountMinusNew = dgvTransaction.RowCount - 1;
            if (iRowCountMinusNew == 0)
            {
                Msg.ShowWarning("No valid ledger entry found");
                tabControl.SelectTab(tbpTranDetails);
                dgvTransaction.Select();
                return false;
            }

            MyItem myLedgerItem;
            String sDrCr;

            double dDrTotal = 0;
            double dCrTotal = 0;
            double dTranAmount;
            Boolean bolAcceptZeroOrNegativeTransAmount;

            bolAcceptZeroOrNegativeTransAmount = CachedCompanySetting.Default.JournalVoucherAllowZeroOrNegativeValues;

            for (Int32 iRow = 0; iRow < iRowCountMinusNew; iRow += 1)
            {
                myLedgerItem = dgvTransaction.Rows[iRow].Cells[colLedger.Index].Value as MyItem;
                if (myLedgerItem == null)
                {
                    Msg.ShowWarning("Invalid or no Ledger selected");
                    tabControl.SelectTab(tbpTranDetails);
                    dgvTransaction.Select();

                    dgvTransaction.Rows[iRow].Cells[colLedger.Index].Selected = true;
                    return false;
                }

                string ledgerType = myLedgerItem.GetDicStringValue("Type");
                MyItem taxType = dgvTransaction.Rows[iRow].Cells[colTaxType.Index].Value as MyItem;

                // Ledgers of these tax types must have a tax type selected. Any other ledger may
                // only have no tax type, or one with an ID of 0 or less.
                if (ledgerType == "IGST" ||
                    ledgerType == "CGST" ||
                    ledgerType == "SGST" ||
                    ledgerType == "Cess" ||
                    ledgerType == "Input VAT" ||
                    ledgerType == "Output VAT"
                    )
                {
                    if (taxType == null)
                    {
                        Msg.ShowWarning("Tax Type must be selected for taxable ledger");
                        tabControl.SelectTab(tbpTranDetails);
                        dgvTransaction.Select();

                        dgvTransaction.Rows[iRow].Cells[colTaxType.Index].Selected = true;
                        return false;
                    }
                }
                else if (taxType != null && taxType.MyLong > 0)
                {
                    Msg.ShowWarning("Tax Type could only be 'Not Applicable' for non-taxable ledger");
                    tabControl.SelectTab(tbpTranDetails);
                    dgvTransaction.Select();

                    dgvTransaction.Rows[iRow].Cells[colTaxType.Index].Selected = true;
                    return false;
                }

                dTranAmount = Convert.ToDouble(dgvTransaction.Rows[iRow].Cells[colAmount.Index].FormattedValue);
                // When the company setting allows zero or negative values, this check and the
                // zero-total check below are both skipped.
                if (!bolAcceptZeroOrNegativeTransAmount && dTranAmount <= 0)
                {
                    Msg.ShowWarning("Transaction amount cannot be zero or negative");
                    tabControl.SelectTab(tbpTranDetails);
                    dgvTransaction.Select();

                    dgvTransaction.Rows[iRow].Cells[colAmount.Index].Selected = true;
                    return false;
                }

                // Here Dr/Cr is read from the cell's Value and trimmed, while
                // InsertLedgerAccountValues compares the formatted text.
                sDrCr = MyCore.Trim(dgvTransaction.Rows[iRow].Cells[colDrCr.Index].Value);
                if (sDrCr == "Dr")
                {
                    dDrTotal += dTranAmount;
                }
                else if (sDrCr == "Cr")
                {
                    dCrTotal += dTranAmount;
                }
                else
                {
                    Msg.ShowWarning("Valid value for Dr / Cr must be selected");
                    tabControl.SelectTab(tbpTranDetails);
                    dgvTransaction.Select();

                    dgvTransaction.Rows[iRow].Cells[colDrCr.Index].Selected = true;
                    return false;
                }

                // A cost center on a ledger without CostCenterEnabled is cleared, so
                // InsertLedgerAccountValues later writes NULL for it.
                if (dgvTransaction.Rows[iRow].Cells[colCostCenter.Index].Value is MyItem
                    && !myLedgerItem.GetDicBoolValue("CostCenterEnabled"))
                {
                    dgvTransaction.Rows[iRow].Cells[colCostCenter.Index].Value = null;
                }
            }

            // Rounding to two decimals before comparing removes floating-point noise: Dr 0.1 + 0.2
            // sums to 0.30000000000000004, which rounds to 0.3 and matches Cr 0.3.
            dDrTotal = Math.Round(dDrTotal, 2);
            dCrTotal = Math.Round(dCrTotal, 2);

            if (dDrTotal != dCrTotal)
            {
                Msg.ShowWarning("Debit total and Credit total must be same");
                tabControl.SelectTab(tbpTranDetails);
                dgvTransaction.Select();

                // The focus goes to the amount cell of the last committed row.
                dgvTransaction.Rows[iRowCountMinusNew - 1].Cells[colAmount.Index].Selected = true;
                return false;
            }

            // Balanced totals of zero are still rejected unless the company setting allows them.
            if (!bolAcceptZeroOrNegativeTransAmount &&
                dDrTotal == 0 && dCrTotal == 0)
            {
                Msg.ShowWarning("Transaction total cannot be zero");
                tabControl.SelectTab(tbpTranDetails);
                dgvTransaction.Select();

                dgvTransaction.Rows[iRowCountMinusNew - 1].Cells[colAmount.Index].Selected = true;
                return false;
            }

            return true;
        }

        #endregion

        #region PrepareComponentsCurrentFormMode

        /// <summary>
        /// Sets the controls for _fmCurrentFormMode. Read mode is handled fully by
        /// PrepareRecordReadingMode. Add mode clears all fields and shows AUTO as the document
        /// number. Edit mode keeps the loaded data and only sets captions and button rights. Add
        /// and edit then share the same setup below. Exceptions are logged only; no message is
        /// shown.
        /// </summary>
        private void PrepareComponentsCurrentMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (_fmCurrentFormMode == FormMode.ReadRecord)
                {
                    PrepareRecordReadingMode();
                }
                else if (_fmCurrentFormMode == FormMode.AddRecord)
                {
                    lblDocIDDisplay.Text = "";
                    lblNavigation.Text = "Add Record";
                    lblTopInfo.Text = "Journal Voucher - New";

                    txtDocNo.Text = "AUTO";
                    // The document number box shows AUTO, and its Tag is set to an Int64 zero, not
                    // an int, to go with it.
                    txtDocNo.Tag = (Int64)0;

                    FormUtil.SetEnableVisible(false, cmdDelete);
                    lblUpdatePartyGSTIN.Visible = false;
                    DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, string.Empty);
                    DocumentMethods.SetGSTPoSText(lblPointOfSupply, string.Empty);
                    txtRemarks.Text = "";
                    dgvTransaction.Rows.Clear();

                    lblDocUID.Text = Program.CurrentUser.UserID;
                    lblDebitTotalBalance.Text = "0.00";
                    lblCreditTotalBalance.Text = "0.00";

                    // Save buttons are enabled and visible only when the user has the add
                    // privilege.
                    FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
                }
                else // edit
                {
                    lblNavigation.Text = "Edit Record";
                    lblTopInfo.Text = "Journal Voucher - Edit";

                    lblDocUID.Text = Program.CurrentUser.UserID;
                    FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdSave, cmdSavePrint);
                }

                // Read mode returns here because PrepareRecordReadingMode has already set every
                // control.
                if (_fmCurrentFormMode == FormMode.ReadRecord)
                    return;

                lblNavigation.Visible = false;
                // Navigation, printing, add and edit commands are hidden while a record is being
                // added or edited, so only save and cancel can end the mode.
                FormUtil.SetEnableVisible(false, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran
                    , cmdReprintVoucher, cmdVoucherPrintPreview
                    , cmdAdd, cmdAddOption, cmdEdit);

                FormUtil.SetEnableVisible(true, cmdCancel);

                // The tracked party ledger cell is reset; SaveExistingDocument treats null as "no
                // party ledger".
                this._dgvcDebtorCreditorLedger = null;
                // The date can be changed only with the date-change privilege.
                dtpDocDate.ReadOnly = !_bolDateChangePrivilegeAvailable;
                txtRemarks.ReadOnly = false;

                dgvTransaction.RowHeadersVisible = true;
                dgvTransaction.ReadOnly = false;
                dgvTransaction.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;

                colSL.ReadOnly = true;
                // Ledger and cost center columns stay read-only even though the grid is editable.
                colLedger.ReadOnly = true;
                colCostCenter.ReadOnly = true;

                // Both add and edit modes pass AddRecord, so they share one control color scheme.
                SetControlColorByFormMode(FormMode.AddRecord); // pass only 'Add'
            }
            catch (Exception ex)
            {
                // The inner exception's message is appended when there is one, so the log holds
                // both.
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbErrMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Resets the form to an empty, read-only state for browsing: navigation and print commands
        /// shown, add/edit/delete shown by privilege, and save and cancel hidden. Like
        /// PrepareComponentsCurrentMode, it only logs exceptions.
        /// </summary>
        private void PrepareRecordReadingMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                lblNavigation.Visible = true;
                FormUtil.SetEnableVisible(true, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran
                    , cmdReprintVoucher, cmdVoucherPrintPreview);
                lblTopInfo.Text = "Journal Voucher - Read";
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd, cmdAddOption);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                FormUtil.SetEnableVisible(false, cmdCancel);

                lblDocIDDisplay.Text = "";
                this.txtDocNo.Text = "";
                // MinDate and MaxDate are widened before Value is set; otherwise a date outside
                // the earlier limits would raise ArgumentOutOfRangeException from the
                // DateTimePicker.
                this.dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
                this.dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
                // The picker is reset to a date in the current financial year, taken from
                // SettingUtility.
                this.dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                this.dtpDocDate.ReadOnly = true;
                this.txtRemarks.Text = "";
                this.txtRemarks.ReadOnly = true;

                dgvTransaction.RowHeadersVisible = false;
                dgvTransaction.Rows.Clear();
                dgvTransaction.ReadOnly = true;
                // The grid is emptied and made read-only, with the read-only row color.
                dgvTransaction.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

                lblDebitTotalBalance.Text = "0.00";
                lblCreditTotalBalance.Text = "0.00";
                lblDocUID.Text = "";
                // Cleared here as well, so a record shown in read mode carries no party ledger
                // reference into a later save.
                this._dgvcDebtorCreditorLedger = null;

                lblUpdatePartyGSTIN.Visible = false;
                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, string.Empty);
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, string.Empty);

                FormUtil.SetEnableVisible(false, cmdSave, cmdSavePrint);

                // The read-mode color scheme is applied after all controls are set.
                SetControlColorByFormMode(FormMode.ReadRecord);
            }
            catch (Exception ex)
            {
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbErrMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #endregion
    }
}
