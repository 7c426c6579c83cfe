/*
 * Runs the journal voucher form's document operations: deleting a stored voucher in one SQL
 * transaction, stepping through saved vouchers in show-ID order, loading one into the header
 * controls and grid, keeping the debit and credit totals, and handling the toolbar buttons.
 * Navigation reads one header row and passes it to SetReadModeData. That method stores the
 * internal document number in txtDocNo.Tag and shows the six-digit show ID in txtDocNo.Text, then
 * reloads the grid rows. Edit, delete, print and cancel read the Tag, while navigation parses the
 * Text, so the two must stay in step. The confirmation check box decides whether optional messages
 * and prompts appear.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Text;
using WELMERIO.Controls.Extended;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.Util;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;
using System.Diagnostics.CodeAnalysis;
using WELMERIO.Core.License;

namespace WELMERIO.Forms.Transaction
{
    public partial class JournalVoucher : FormExtended
    {
        #region Methods for transaction document operation...

        /// <summary>
        /// Deletes one voucher by its internal number and returns true only after the commit.
        /// sShowID is used only in the message text. All deletions run through one command bound to
        /// one transaction, so a failure in any step rolls back every earlier deletion.
        /// </summary>
        private bool DeleteDocument(long iDocNo, string sShowID)
        {
            DBH dbh = null;
            SqlConnection sqlCon;
            SqlCommand sqlCmd;
            SqlTransaction sqlT = null;

            try
            {
                // The DBH is disposed in the finally block on every path, including the early
                // return when the document is missing.
                dbh = new DBH(true);
                sqlCon = dbh.GetConnection();
                sqlCmd = sqlCon.CreateCommand();
                sqlT = sqlCon.BeginTransaction();

                sqlCmd.Connection = sqlCon;
                // The command has to carry the transaction, because every helper below reuses this
                // same command object.
                sqlCmd.Transaction = sqlT;

                //Check if the document number exists in database...
                string sqlStr = "SELECT * FROM JournalVoucherDoc WHERE iDocNo = " + iDocNo.ToString() + ";";
                sqlCmd.CommandText = sqlStr;
                // ExecuteScalar returns the first column of the first matching row, and
                // MyCore.GetLong converts it. A value below 1 is treated as "no such document".
                if (MyCore.GetLong(sqlCmd.ExecuteScalar()) < 1)
                {
                    Msg.ShowWarning("Journal Voucher Document Number " + sShowID + " does not exist");
                    return false;
                }

                //first delete all the ledger account values from LedAcBalances Table...
                DeleteLedgerAccountValues(sqlCmd, iDocNo);

                //Delete Bill Adjustments...
                PartyAdjustment.DeleteWithAdjustmentPartyAdjustable(sqlCmd, iDocNo,
                            DocumentType.JournalVoucher.ToString());

                //Then delete all the row data from JournalVoucherRows Table...
                DeleteRowLevelData(sqlCmd, iDocNo);

                //Then delete the header level document data form JournalVoucherDoc Table...
                sqlStr = "DELETE FROM JournalVoucherDoc WHERE iDocNo = " + iDocNo.ToString() + ";";
                sqlCmd.CommandText = sqlStr;
                sqlCmd.ExecuteNonQuery();

                //Commit all the deletions if no error occurred...
                sqlT.Commit();
                // Clearing the reference after the commit stops the catch blocks from trying to
                // roll back a transaction that is already committed.
                sqlT = null;

                return true;
            }
            catch (SqlException ex)
            {
                try
                {
                    // The rollback is wrapped in its own empty catch, so a failed rollback cannot
                    // hide the original error that is shown and logged below.
                    if (sqlT != null) { sqlT.Rollback(); }
                }
                catch { }
                sqlT = null;

                // SQL errors are logged with the server error number and then shown to the user in
                // a friendlier form from DBH. The out flag is not used.
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name, ex.Number);
                bool bolAgain; //this bool no meaning...
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(ex, out bolAgain));
                return false;
            }
            catch (Exception ex)
            {
                try
                {
                    if (sqlT != null) { sqlT.Rollback(); }
                }
                catch { }
                sqlT = null;

                // Other exceptions are shown with their raw message and logged with the exception
                // type.
                Msg.ShowError("Could not perform the requested operation due to following error\n\n" + ex.Message);
                string str = "An exception of type " + ex.GetType() + " was encountered while inserting the data.\r\n" +
                             ex.Message;
                Program.LogEvent(str, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                if (dbh != null) { dbh.Dispose(); }
            }
        }

        /// <summary>
        /// Loads the previous, next, first or last voucher relative to the show ID shown in
        /// txtDocNo, and updates the "n of total" label. bolShowMessageBox controls both the "no
        /// more records" warnings and error dialogs, but errors are always logged.
        /// </summary>
        void NavigateRecord(RecordNavigation Rec, bool bolShowMessageBox)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                long iDocNo;
                // txtDocNo.Text holds the show ID, not the internal number, and is zero-padded, so
                // "000042" parses to 42. If the text does not parse, the value stays 0, and Next
                // then starts from the lowest show ID.
                long.TryParse(txtDocNo.Text, out iDocNo);
                string sqlStr;
                bool bolNewInitIfNoRecord = false;

                if (Rec == RecordNavigation.MoveFirst)
                {
                    // The lowest iShowID, so SL is fixed at 1.
                    sqlStr = "SELECT TOP 1 *, 1 AS SL, " +
                        "(SELECT COUNT(*) FROM JournalVoucherDoc) AS TOTAL FROM JournalVoucherDoc ORDER BY iShowID";
                    // When First, NextOrLast or Last finds nothing, the table is empty, so the
                    // form is cleared. When Next or Previous finds nothing, the current voucher is
                    // simply at an edge and stays displayed.
                    bolNewInitIfNoRecord = true;
                }
                else if (Rec == RecordNavigation.MoveNext)
                {
                    // ROW_NUMBER is computed inside the subquery over the whole table, before the
                    // iShowID filter runs. SL is therefore the overall position. Example: with
                    // show IDs 3, 7 and 9 and current 7, the result is 9 with SL 3 and TOTAL 3.
                    sqlStr = "SELECT TOP 1 *, " +
                        "(SELECT COUNT(*) FROM JournalVoucherDoc) AS TOTAL  " +
                        "FROM " +
                        "( " +
                        "SELECT *, " +
                        "ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM JournalVoucherDoc" +
                        ") TT " +
                        "WHERE iShowID > " + iDocNo.ToString() + " ORDER BY iShowID";
                }
                else if (Rec == RecordNavigation.MovePrevious)
                {
                    // This mirrors MoveNext but takes the nearest lower show ID by sorting
                    // descending. With 3, 7 and 9 and current 7, it returns 3 with SL 1.
                    sqlStr = "SELECT TOP 1 *, " +
                        "(SELECT COUNT(*) FROM JournalVoucherDoc) AS TOTAL  " +
                        "FROM " +
                        "( " +
                        "SELECT *, " +
                        "ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM JournalVoucherDoc" +
                        ") TT " +
                        "WHERE iShowID < " + iDocNo.ToString() + " ORDER BY iShowID DESC";
                }
                else if (Rec == RecordNavigation.MoveNextOrLast)
                {
                    // The first branch gives the next record above the current show ID, and the
                    // second always gives the last record. Sorting the union ascending and taking
                    // TOP 1 picks the next record when one exists, otherwise the last. UNION
                    // removes the duplicate when both branches give the same row. In the second
                    // branch, ROW_NUMBER is evaluated before TOP, so the last row gets SL equal to
                    // TOTAL.
                    sqlStr = "SELECT TOP 1 *, " +
                        "(SELECT COUNT(*) FROM JournalVoucherDoc) AS TOTAL  " +
                        "FROM " +
                        "( " +
                            "SELECT * FROM ( SELECT TOP 1 * FROM " +
                                "( " +
                                "SELECT *, " +
                                "ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM JournalVoucherDoc" +
                                ") NX " +
                            "WHERE iShowID > " + iDocNo.ToString() + " ORDER BY iShowID ) NX1 " +
                            "UNION " +
                            "SELECT * FROM ( SELECT TOP 1 *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL " +
                            "FROM JournalVoucherDoc " +
                            "ORDER BY iShowID DESC ) LS " +
                        ") TT ORDER BY iShowID";
                    bolNewInitIfNoRecord = true;
                }
                else
                {
                    // MoveLast, the default branch: the highest show ID, with SL equal to its
                    // position, which is the total count.
                    sqlStr = "SELECT TOP 1 *, " +
                        "(SELECT COUNT(*) FROM JournalVoucherDoc) AS TOTAL  " +
                        "FROM " +
                        "( " +
                        "SELECT *, " +
                        "ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM JournalVoucherDoc" +
                        ") TT ORDER BY iShowID DESC";
                    bolNewInitIfNoRecord = true;
                }

                DataTable dtNavigation = null;
                using (DBH dbhInstance = new DBH(true))
                {
                    // The connection only needs to stay open while the table is filled, so it is
                    // disposed before the controls are updated.
                    dtNavigation = dbhInstance.GetInitedDataTableObject(sqlStr, true);
                }

                if (dtNavigation == null || dtNavigation.Rows.Count == 0)
                {
                    if (bolNewInitIfNoRecord == true)
                    {
                        lblNavigation.Text = "No Record Found";
                        lblDocIDDisplay.Text = "";
                        txtDocNo.Text = "";
                        txtDocNo.Tag = null;
                        // With no voucher to show, editing and deleting are turned off so the
                        // buttons cannot act on a stale Tag.
                        FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                    }

                    if (bolShowMessageBox)
                    {
                        if (iDocNo > 0)
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        else
                            Msg.ShowWarning("No record found to navigate");
                    }

                    return; //SHORT CIRCUIT TO EXIT THE PROCEDURE...
                }

                long iShowID = Convert.ToInt64(dtNavigation.Rows[0]["iShowID"]);
                // If the row found is the one already shown, nothing is reloaded. This happens,
                // for example, with Last pressed while already on the last voucher.
                if (iDocNo == iShowID)
                {
                    if (bolShowMessageBox)
                    {
                        if (iDocNo > 0)
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        else
                            Msg.ShowWarning("No record found to navigate");
                    }
                    return; //SHORT CIRCUIT TO EXIT THE PROCEDURE...
                }

                SetReadModeData(dtNavigation);
                // SL and TOTAL come from the query, e.g. "2 of 3".
                lblNavigation.Text = dtNavigation.Rows[0]["SL"].ToString() + " of " + dtNavigation.Rows[0]["TOTAL"].ToString();
            }
            catch (Exception ex)
            {
                if (bolShowMessageBox) { Msg.ShowError(ex.Message); }

                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The cursor is restored on every exit path, including the early returns above.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the header controls from the first row of the given table, sets the edit and
        /// delete buttons from the period lock and the user's privileges, and rebuilds the grid
        /// from JournalVoucherRows. Finally it resets the trailing new row to its defaults.
        /// </summary>
        void SetReadModeData(DataTable dtDocLevelNavigationData)
        {
            string sqlStr;

            long iDocNo = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iDocNo"]);
            // The Tag keeps the internal document number, which edit, delete, print and cancel
            // use. The text box gets only the formatted show ID, e.g. 42 becomes "000042".
            txtDocNo.Tag = iDocNo;
            lblDocIDDisplay.Text = "ID: " + iDocNo;

            //Show the GST Invoice Type if found in the data table
            DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, dtDocLevelNavigationData.Rows[0]["vGSTInvoiceType"].ToString());
            DocumentMethods.SetGSTPoSText(lblPointOfSupply, dtDocLevelNavigationData.Rows[0]["vGSTPoS"].ToString());
            txtDocNo.Text = String.Format("{0:000000}", Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iShowID"]));
            dtpDocDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString());

            // A voucher dated inside a locked period cannot be edited or deleted, whatever the
            // user's privileges. Otherwise each button follows its own privilege flag.
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
            {
                lblTranPeriodLockMsg.Visible = true;
                //Prevent any editing and deleting of documents in Period Lock state...
                FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
            }
            else
            {
                lblTranPeriodLockMsg.Visible = false;
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
            }

            txtRemarks.Text = dtDocLevelNavigationData.Rows[0]["vRemarks"].ToString();
            lblDebitTotalBalance.Text = string.Format("{0:0.00}", Convert.ToDouble(dtDocLevelNavigationData.Rows[0]["dDocTotal"]));
            // Both total labels show the stored document total, rather than sums worked out from
            // the rows.
            lblCreditTotalBalance.Text = lblDebitTotalBalance.Text;

            string sUID = dtDocLevelNavigationData.Rows[0]["vUserID"].ToString().Trim();
            // A blank stored user ID is shown as "Administrator".
            if (sUID.Length > 0)
            {
                lblDocUID.Text = sUID;
            }
            else
            {
                lblDocUID.Text = "Administrator";
            }

            // Existing rows are removed before the fresh load. Adding them back below is what puts
            // the loaded rows ahead of the grid's new row.
            dgvTransaction.Rows.Clear();

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT JR.iSL,");
            sb.AppendLine("       JR.vDrCr,");
            sb.AppendLine("       JR.iLedgerID,");
            sb.AppendLine("       GL.vLedgerName,");
            sb.AppendLine("       GL.bolCostCenterEnabled,");
            sb.AppendLine("       JR.dAmount,");
            sb.AppendLine("       JR.iCostCenterID,");
            sb.AppendLine("       CC.vCostCenterName,");
            sb.AppendLine("       JR.vDescription,");
            sb.AppendLine("       JR.iTaxTypeID,");
            sb.AppendLine("       TT.vTaxType,");
            sb.AppendLine("       LT.vTypeName");
            // The inner joins drop any row whose ledger or ledger type has no match. The left
            // joins keep rows with no tax type or cost center, leaving those names null.
            sb.AppendLine("FROM JournalVoucherRows AS JR");
            sb.AppendLine("INNER JOIN GLedger AS GL ");
            sb.AppendLine("ON JR.iLedgerID = GL.iLedgerID");
            sb.AppendLine("INNER JOIN LedgerType AS LT ");
            sb.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sb.AppendLine("LEFT OUTER JOIN TaxTypes AS TT ");
            sb.AppendLine("ON JR.iTaxTypeID = TT.iTaxTypeID");
            sb.AppendLine("LEFT OUTER JOIN CostCenters AS CC ");
            sb.AppendLine("ON JR.iCostCenterID = CC.iCostCenterID");
            sb.AppendFormat("WHERE (JR.iDocNo = {0})\r\n", iDocNo);
            sb.AppendLine("ORDER BY JR.iSL;");
            sqlStr = sb.ToString();

            DataTable dtTran = null;
            using (DBH dbhInstance = new DBH(true))
            {
                dtTran = dbhInstance.GetInitedDataTableObject(sqlStr, true);
            }

            if (dtTran.Rows.Count > 0)
            {
                // All rows are added in one call, so row i of the grid lines up with row i of
                // dtTran in the loop below.
                dgvTransaction.Rows.Add(dtTran.Rows.Count);
                MyItem myItem;
                MyItem myCosItem;
                long lngID;
                for (int i = 0; i < dtTran.Rows.Count; i++)
                {
                    dgvTransaction.Rows[i].Cells[colSL.Index].Value = dtTran.Rows[i]["iSL"];
                    dgvTransaction.Rows[i].Cells[colDrCr.Index].Value = dtTran.Rows[i]["vDrCr"];
                    lngID = Convert.ToInt64(dtTran.Rows[i]["iLedgerID"]);
                    sqlStr = dtTran.Rows[i]["vLedgerName"].ToString();
                    // The ledger cell holds a MyItem that carries the ledger name and ID. Its
                    // "Type" entry is what cmdEdit_Click later checks for Debtor or Creditor.
                    myItem = new MyItem(sqlStr, lngID);
                    myItem.SetDictionaryValue("CostCenterEnabled", dtTran.Rows[i]["bolCostCenterEnabled"]);
                    myItem.SetDictionaryValue("Type", dtTran.Rows[i]["vTypeName"].ToString());
                    dgvTransaction.Rows[i].Cells[colLedger.Index].Value = myItem;
                    dgvTransaction.Rows[i].Cells[colAmount.Index].Value = dtTran.Rows[i]["dAmount"];

                    // A null tax type ID becomes an empty string here, so the lookup is skipped.
                    // If no combo item has a matching MyLong, the cell is left as it was.
                    sqlStr = dtTran.Rows[i]["iTaxTypeID"].ToString();
                    if (sqlStr.Length > 0)
                    {
                        lngID = Convert.ToInt64(sqlStr);
                        DataGridViewComboBoxCell cbo = (DataGridViewComboBoxCell)dgvTransaction[colTaxType.Index, i];
                        foreach (MyItem item in cbo.Items)
                        {
                            if (item.MyLong == lngID)
                            {
                                cbo.Value = item;
                                break;
                            }
                        }
                    }

                    // A null cost center ID leaves the cell empty. Otherwise a MyItem is built
                    // from the joined cost center name and ID.
                    if (string.IsNullOrEmpty(dtTran.Rows[i]["iCostCenterID"].ToString()))
                    {
                        dgvTransaction.Rows[i].Cells[colCostCenter.Index].Value = null;
                    }
                    else
                    {
                        lngID = Convert.ToInt64(dtTran.Rows[i]["iCostCenterID"]);
                        myCosItem = new MyItem(dtTran.Rows[i]["vCostCenterName"].ToString(), lngID);
                        dgvTransaction.Rows[i].Cells[colCostCenter.Index].Value = myCosItem;
                    }

                    dgvTransaction.Rows[i].Cells[colDescription.Index].Value = dtTran.Rows[i]["vDescription"];
                }
            }

            // After the rows are added, the last grid row is the new row, and it gets the next
            // serial number, "Dr" and "0.00".
            SetDGVRowDefaultCellValue(dgvTransaction.Rows.Count - 1); //The new row...
        }

        /// <summary>
        /// Sums the debit and credit amounts of all committed rows and shows the totals. When
        /// bolMakeEqual is set and the sides differ, the difference is written into the new row on
        /// the weaker side, and both labels show the larger total.
        /// </summary>
        private void UpdateDocTotals(bool bolMakeEqual)
        {
            double dDebitTotal = 0, dCreditTotal = 0;
            string sDrCr;
            int i;
            // The loop stops before NewRowIndex, so the new row is never counted. Rows whose Dr/Cr
            // cell holds anything other than "Dr" or "Cr" are ignored.
            for (i = 0; i < dgvTransaction.NewRowIndex; i++) //First collect the total debit and credit...
            {
                sDrCr = MyCore.Trim(dgvTransaction[colDrCr.Index, i].Value);
                if (sDrCr == "Dr")
                {
                    // Each amount comes from the cell's formatted text and is rounded to two
                    // decimals, half away from zero, before it is added. For example, 0.125 counts
                    // as 0.13.
                    dDebitTotal += Math.Round(Convert.ToDouble(dgvTransaction[colAmount.Index, i].FormattedValue), 2, MidpointRounding.AwayFromZero);
                }
                else if (sDrCr == "Cr")
                {
                    dCreditTotal += Math.Round(Convert.ToDouble(dgvTransaction[colAmount.Index, i].FormattedValue), 2, MidpointRounding.AwayFromZero);
                }
            }

            if (bolMakeEqual && dDebitTotal != dCreditTotal)
            {
                i = dgvTransaction.NewRowIndex;
                // Example: debits 500 and credits 300 put Cr 200 into the new row. Both labels
                // then show 500.00, because the balancing row is treated as if it were already
                // counted.
                if (dDebitTotal > dCreditTotal)
                {
                    dgvTransaction[colDrCr.Index, i].Value = "Cr";
                    dgvTransaction[colAmount.Index, i].Value = dDebitTotal - dCreditTotal;
                    dCreditTotal = dDebitTotal;
                }
                else
                {
                    dgvTransaction[colDrCr.Index, i].Value = "Dr";
                    dgvTransaction[colAmount.Index, i].Value = dCreditTotal - dDebitTotal;
                    dDebitTotal = dCreditTotal;
                }
            }

            lblDebitTotalBalance.Text = string.Format("{0:0.00}", dDebitTotal);
            lblCreditTotalBalance.Text = string.Format("{0:0.00}", dCreditTotal);
        }

        /// <summary>
        /// Gives a blank row its defaults. The serial number is one-based, so row index 4 gets 5.
        /// The amount is stored as the text "0.00".
        /// </summary>
        void SetDGVRowDefaultCellValue(int iRowIndex)
        {
            dgvTransaction.Rows[iRowIndex].Cells[colSL.Index].Value = iRowIndex + 1;
            dgvTransaction.Rows[iRowIndex].Cells[colDrCr.Index].Value = "Dr";
            dgvTransaction.Rows[iRowIndex].Cells[colAmount.Index].Value = "0.00";
        }

        #endregion

        #region Event handlers for document traversing and operations...

        private void cmdGoFirst_Click(object sender, EventArgs e)
        {
            // Each navigation button passes the confirmation check box as the flag that decides
            // whether navigation messages are shown.
            NavigateRecord(RecordNavigation.MoveFirst, chkConfirmation.Checked);
        }
        private void cmdGoPrev_Click(object sender, EventArgs e)
        {
            NavigateRecord(RecordNavigation.MovePrevious, chkConfirmation.Checked);
        }
        private void cmdGoNext_Click(object sender, EventArgs e)
        {
            NavigateRecord(RecordNavigation.MoveNext, chkConfirmation.Checked);
        }
        private void cmdGoLast_Click(object sender, EventArgs e)
        {
            NavigateRecord(RecordNavigation.MoveLast, chkConfirmation.Checked);
        }

        private void cmdFindTran_Click(object sender, EventArgs e)
        {
            try
            {
                // The search dialog is created once and reused. Its selection handler is attached
                // only at creation, so opening the dialog again does not add more handlers.
                if (_frmDocSearch == null)
                {
                    _frmDocSearch = new DocumentSearch("ID", _theme,
                        _docSearchFilterShowDocNo,
                        _docSearchFilterDocDate,
                        _docSearchFilterDocRemarks,
                        _docSearchFilterDocAmountAboveOrEqual);
                    _frmDocSearch.DocSearchEventHandler += new DocumentSearch.DocSearchHandler(DocSearch_DocSearchEventHandler);
                }

                Point p = new Point();
                // Converting the origin of the button gives its top-left corner in screen
                // coordinates. Adding its height opens the dialog just below the button.
                p = cmdFindTran.PointToScreen(p);
                p.Y += cmdFindTran.Size.Height;
                _frmDocSearch.Location = p;


                if (_frmDocSearch.ShowDialog(this) == DialogResult.OK)
                {
                    long iDocNo = _frmDocSearch.SelectedDocID;
                    // A selected ID of 0 or less means nothing usable was chosen, so nothing is
                    // loaded.
                    if (iDocNo > 0)
                    {
                        LoadDocumentByDocumentID(iDocNo, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        private void cmdVoucherPrintPreview_Click(object sender, EventArgs e)
        {
            // Printing works from the internal number kept in the Tag. With no loaded voucher, the
            // Tag converts to a number below 1 and the action is refused.
            long iDocNo = MyCore.GetLong(txtDocNo.Tag);
            if (iDocNo < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }

            PrintOrDisplayVoucher(iDocNo, true);
        }
        private void cmdReprintVoucher_Click(object sender, EventArgs e)
        {
            long iDocNo = MyCore.GetLong(txtDocNo.Tag);
            if (iDocNo < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }

            PrintOrDisplayVoucher(iDocNo, false);
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // The mode is set before PrepareComponentsCurrentMode, which sets up the controls for
            // that mode.
            _fmCurrentFormMode = FormMode.AddRecord;
            PrepareComponentsCurrentMode();

            // The date picker is limited to the current financial year and starts on a valid date
            // within it.
            dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
            dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
            dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

            //Testing of the Period Locking...
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                    CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
            {
                lblTranPeriodLockMsg.Visible = true;
                if (_bolDateChangePrivilegeAvailable == false)
                {
                    //Restrict new/changed document addition
                    Msg.ShowWarning("Transaction Period Locked\r\n\r\n" +
                                    "New document cannot be added");
                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareRecordReadingMode();
                    NavigateRecord(RecordNavigation.MoveLast, false); //Show last entry...
                }
                else
                {
                    if (chkConfirmation.Checked)
                    {
                        Msg.ShowWarning("Transaction date in Locked Period\r\n\r\n" +
                                        "New document cannot be saved without a valid date");
                    }
                }
            }
            else
            {
                lblTranPeriodLockMsg.Visible = false;
            }


            // Focus goes to the date picker only for users allowed to change the date; everyone
            // else starts at the remarks.
            if (_bolDateChangePrivilegeAvailable == true)
                dtpDocDate.Select();
            else
                txtRemarks.Select();
        }
        private void cmdAddOption_Click(object sender, EventArgs e)
        {
            // The button's Location is relative to its parent. Adding each ancestor's Location up
            // to the form turns it into form client coordinates, which PointToScreen then maps to
            // the screen. The first offset places the menu just below the button.
            Point p = cmdAddOption.Location;

            p.Offset(0, cmdAddOption.Height);
            Control ctrl = cmdAddOption.Parent;
            while (ctrl != null && ctrl != this)
            {
                p.Offset(ctrl.Location);
                ctrl = ctrl.Parent;
            }

            p = PointToScreen(p);
            ctxmnuAddOptions.Show(p);
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Editing stops early when the party adjustment check for this document fails. That
            // check gets the internal number from the Tag.
            if (DocumentMethods.CheckPartyAdjustmentOnDocumentEditOrDelete(Convert.ToInt64(txtDocNo.Tag), DocumentType.JournalVoucher.ToString(), true) == false)
                return; //Exit from procedure if there is a balance reference in adjustment state...

            _fmCurrentFormMode = FormMode.UpdateRecord;
            PrepareComponentsCurrentMode();

            // Only committed rows are scanned. The first row whose ledger type is "Debtor" or
            // "Creditor" has its cell kept in _dgvcDebtorCreditorLedger, and the break ignores any
            // later ones. If none is found, the field is not touched here.
            for (int i = 0; i < dgvTransaction.NewRowIndex; i++)
            {
                MyItem item = dgvTransaction[colLedger.Index, i].Value as MyItem;
                if (item != null)
                {
                    string sType = item.GetDicStringValue("Type");
                    if (sType == "Debtor" ||
                        sType == "Creditor")
                    {
                        _dgvcDebtorCreditorLedger = dgvTransaction[colLedger.Index, i] as DataGridViewTextBoxCell;
                        break;
                    }
                }
            }

            // Only the allowed date range is set here, so the picker keeps the date loaded with
            // the voucher.
            dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
            dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();


            if (_bolDateChangePrivilegeAvailable == true)
                dtpDocDate.Select();
            else
                txtRemarks.Select();
        }
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // Capture both identifiers now: the Tag for the delete itself, and the show ID text
            // for the messages and for the navigation after deletion.
            long iDocNo = MyCore.GetLong(txtDocNo.Tag);
            string sShowID = txtDocNo.Text;
            if (iDocNo < 1)
            {
                return;
            }

            // Only an explicit Yes goes ahead. The default button is the second one, No.
            if (Msg.AskQuestion("Are you sure to delete the Document No. " + sShowID + "?",
                        MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            if (DocumentMethods.CheckPartyAdjustmentOnDocumentEditOrDelete(iDocNo, DocumentType.JournalVoucher.ToString(), false) == false)
                return; //Exit from procedure if there is a balance reference in adjustment state...

            // DeleteDocument shows its own warning or error on failure, so nothing more is done
            // here when it returns false.
            if (DeleteDocument(iDocNo, sShowID))
            {
                if (chkConfirmation.Checked)
                {
                    Msg.ShowInfo("The Journal Voucher Document No. " + sShowID + " is deleted");
                }

                // In single-document mode the form closes with OK once the voucher is deleted.
                if (_bolSingleDocMode == true)
                {
                    DialogResult = DialogResult.OK;
                    Close(); //Need to explicitly add this...
                    return;
                }

                // The ledger list is rebuilt only when ledger balances are being displayed, since
                // the deletion changed them.
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    InitLedgerList();
                }

                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareComponentsCurrentMode();

                //Now set the Document No. text box...
                txtDocNo.Text = sShowID;

                // The deleted show ID, just put back into txtDocNo, is the starting point. With
                // show IDs 3, 7 and 9, deleting 7 shows 9 as "2 of 2". Deleting 9 finds no higher
                // ID and falls back to the last, 7. An empty table clears the form.
                NavigateRecord(RecordNavigation.MoveNextOrLast, false);
                tabControl.SelectTab(tbpTranDetails);
                if (cmdAdd.CanFocus) { cmdAdd.Focus(); }
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Cancel asks for confirmation only when the confirmation check box is on.
            if (chkConfirmation.Checked && Msg.AskQuestion("Are you sure to cancel current operation?") != DialogResult.Yes)
            {
                return;
            }

            //Since in embedded voucher mode the voucer data contaion only fields,
            //so just need to close the toucher form...
            if (_bolSingleDocMode == true)
            {
                Close();
                return; //Short circuit from the method...
            }

            txtDocNo.Select();

            // Cancelling an add shows the last voucher. Cancelling an edit reloads the voucher
            // whose internal number is still in the Tag, which throws away the unsaved grid and
            // header changes. In any other mode, only the focus moves.
            if (_fmCurrentFormMode == FormMode.AddRecord)
            {
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();
                NavigateRecord(RecordNavigation.MoveLast, false);
                cmdAdd.Focus();
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord)
            {
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();
                long iDocNo = Convert.ToInt64(txtDocNo.Tag); //Retrieving document ID which is earlier stored...
                LoadDocumentByDocumentID(iDocNo, true); //Restoring what was earlier with the control ....
                cmdAdd.Focus();
            }
        }
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // The flag passed to SaveDocument is false for a plain save and true for
            // save-and-print.
            SaveDocument(false);
        }
        private void cmdSavePrint_Click(object sender, EventArgs e)
        {
            SaveDocument(true);
        }

        #endregion


        #region Event handler for control level operations...

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the remarks jumps to the first grid row, second column, on the transaction
            // tab. Suppressing the key press keeps the Enter out of the remarks text.
            if (e.KeyCode == Keys.Return)
            {
                tabControl.SelectTab(tbpTranDetails);
                dgvTransaction.Select();
                dgvTransaction.Rows[0].Cells[1].Selected = true;
                e.SuppressKeyPress = true;
            }
        }
        
        #endregion
        private void PrintOrDisplayVoucher(long iActualDoc, bool bolPreviewOnly = false)
        {
            int iCopyCount;

            // When prompting is enabled, the copy count is asked for, prefilled with the configured
            // count. Cancelling it aborts printing entirely.
            if (CachedCompanySetting.Default.JournalVoucherPromptPrintCopy)
            {
                NumberSelectionDialog frmPrintCopy = new NumberSelectionDialog();

                frmPrintCopy.ResultValue = CachedCompanySetting.Default.JournalVoucherPrintCopy;
                if (frmPrintCopy.ShowDialog(this) == DialogResult.OK)
                {
                    iCopyCount = Convert.ToInt32(frmPrintCopy.ResultValue);
                }
                else
                    return;
            }
            else
                iCopyCount = CachedCompanySetting.Default.JournalVoucherPrintCopy;

            // Preview passes an explicit false as the last argument. Printing leaves that argument
            // to the method's default.
            if (bolPreviewOnly)
                DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iCopyCount, CachedCompanySetting.Default.JournalVoucherTemplateFile, DocumentType.JournalVoucher, false);
            else
                DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iCopyCount, CachedCompanySetting.Default.JournalVoucherTemplateFile, DocumentType.JournalVoucher);
        }
        /// <summary>
        /// Enables or disables the whole document; the loader stays as it is, so a message it shows
        /// stays readable.
        /// </summary>
        private void EnableDisableDocument(bool bolEnable)
        {
            // Only the form's direct child controls are toggled. In Windows Forms, a disabled
            // container also disables the controls inside it.
            foreach (Control ctl in Controls)
            {
                if (ctl != ldrProgress)
                    ctl.Enabled = bolEnable;
            }
        }
    }
}
