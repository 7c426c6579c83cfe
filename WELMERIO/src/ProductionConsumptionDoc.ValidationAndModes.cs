/*
 * Handles the database and screen work for a production-consumption document, which is stored in
 * the StockAdjustmentDoc, StockAdjustmentItems and ItemTransaction tables under the
 * StockAdjustment document type. On save, ValidateFormData checks the lock period, the row counts,
 * each product and each quantity, and then the stock balance. InsertItemTransactionValues then
 * nets production against consumption per item and writes the result on the caller's open
 * transaction. Deletion opens its own transaction and removes batch rows, item transactions, item
 * lines and the header, in that order. The two mode methods switch the shared grids, labels and
 * buttons between read-only browsing and editing, driven by _fmCurrentFormMode and the privilege
 * flags. NavigateRecord reads the neighbouring document relative to txtDocNo and hands it to
 * SetReadModeData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using ClosedXML.Excel;
using System.ComponentModel;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Custom;

namespace WELMERIO.Forms
{
    public partial class ProductionConsumptionDoc : FormExtended
    {
        #region Save Data Functions

        /// <summary>
        /// Writes one ItemTransaction row per distinct item, holding that item's net quantity in
        /// base units. Production rows add and consumption rows subtract. For example, 2 boxes
        /// produced with ConvF 12 give 24, and 5 pieces of the same item consumed with ConvF 1 give
        /// -5, so a single row with dQtyPU 19 is inserted. Only the caller's command and
        /// transaction are used.
        /// </summary>
        private void InsertItemTransactionValues(SqlCommand sqlTranEnabledCmd, long iDocNo, string sFormattedDocNo, string sRefNo)
        {
            // should not be closed the connection/transaction here

            string strInsertSQL;
            long iItem;
            double dValue, dConvF;
            // Keyed by item id, each value is the running net quantity in base units, so repeated
            // products in either grid collapse into one row.
            Dictionary<long, double> dic = new Dictionary<long, double>();
            // Stopping before NewRowIndex skips the grid's blank new-entry row. If the grid has no
            // new row, NewRowIndex is -1 and no rows are read.
            for (int i = 0; i < dgvProduction.NewRowIndex; i++)
            {
                iItem = ((MyItem)dgvProduction.Rows[i].Cells[PDC.Product].Value).MyLong;
                // ConvF scales the quantity in the chosen unit to the item's base unit before the
                // rows are summed.
                dConvF = ((MyItem)dgvProduction.Rows[i].Cells[PDC.Unit].Value).GetDicDoubleValue("ConvF");
                dValue = Convert.ToDouble(dgvProduction.Rows[i].Cells[PDC.QuantityValue].FormattedValue) * dConvF;
                if (dic.ContainsKey(iItem))
                {
                    dic[iItem] += dValue;
                }
                else
                {
                    dic.Add(iItem, dValue);
                }
            }
            for (int i = 0; i < dgvConsumption.NewRowIndex; i++)
            {
                iItem = ((MyItem)dgvConsumption.Rows[i].Cells[PDC.Product].Value).MyLong;
                dConvF = ((MyItem)dgvConsumption.Rows[i].Cells[PDC.Unit].Value).GetDicDoubleValue("ConvF");
                dValue = Convert.ToDouble(dgvConsumption.Rows[i].Cells[PDC.QuantityValue].FormattedValue) * dConvF;
                // Consumption is negated so that it reduces the net stock movement for the item.
                dValue *= -1;
                if (dic.ContainsKey(iItem))
                {
                    dic[iItem] += dValue;
                }
                else
                {
                    dic.Add(iItem, dValue);
                }
            }
            // With no rows in either grid, the method returns before the command text or
            // parameters are changed.
            if (dic.Count == 0)
            {
                return;
            }

            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendLine("INSERT INTO ItemTransaction ");
            sbQuery.AppendLine("(   ");
            sbQuery.AppendLine("   iItemCode, ");
            sbQuery.AppendLine("   iLocationID, ");
            sbQuery.AppendLine("   dteTranDate, ");
            sbQuery.AppendLine("   vDescription, ");
            sbQuery.AppendLine("   dQtyPU, ");
            sbQuery.AppendLine("   vDocType, ");
            sbQuery.AppendLine("   iDocIDRef, ");
            sbQuery.AppendLine("   vDocNo, ");
            sbQuery.AppendLine("   vRefNo, ");
            sbQuery.AppendLine("   vUserID, ");
            sbQuery.AppendLine("   iShowDocID ");
            sbQuery.AppendLine(")    ");
            sbQuery.AppendLine("VALUES ");
            sbQuery.AppendLine("(   ");
            sbQuery.AppendLine("   @iItemCode, ");
            sbQuery.AppendLine("   @iLocationID, ");
            sbQuery.AppendLine("   @dteTranDate, ");
            sbQuery.AppendLine("   @vDescription, ");
            sbQuery.AppendLine("   @dQtyPU, ");
            sbQuery.AppendLine("   @vDocType, ");
            sbQuery.AppendLine("   @iDocIDRef, ");
            sbQuery.AppendLine("   @vDocNo, ");
            sbQuery.AppendLine("   @vRefNo, ");
            sbQuery.AppendLine("   @vUserID, ");
            sbQuery.AppendLine("   @iShowDocID ");
            sbQuery.AppendLine(");");
            strInsertSQL = sbQuery.ToString();

            // The command is shared with the caller's other steps, so parameters left from earlier
            // statements are removed first.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = strInsertSQL;
            // A location id of zero or less is stored as NULL instead of the id.
            object objLocation = DBNull.Value;
            long iLocation = ((MyItem)cmbLocation.SelectedItem).MyLong;
            if (iLocation > 0)
            {
                objLocation = iLocation;
            }
            // @iItemCode and @dQtyPU get no value here; the loop below sets them for each item,
            // and the other parameters stay fixed for every row.
            sqlTranEnabledCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = objLocation;
            sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
            sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 50).Value = "";
            sqlTranEnabledCmd.Parameters.Add("@dQtyPU", SqlDbType.Float);
            // DeleteItemTransactionValues filters on this same document type, so rows written here
            // can be removed by document id.
            sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.StockAdjustment.ToString();
            sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = iDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sFormattedDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
            // The Administrator account is recorded as NULL; any other user is recorded by its
            // user id.
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID == "Administrator", DBNull.Value, Program.CurrentUser.UserID);

            // The command is executed once per dictionary entry, reusing the same parameter
            // objects with new values.
            foreach (long itemID in dic.Keys)
            {
                sqlTranEnabledCmd.Parameters["@iItemCode"].Value = itemID;
                sqlTranEnabledCmd.Parameters["@dQtyPU"].Value = dic[itemID];
                sqlTranEnabledCmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Removes every ItemTransaction row for this document id under the StockAdjustment type.
        /// The id and type are formatted straight into the SQL text, and the caller's command and
        /// transaction are reused.
        /// </summary>
        private void DeleteItemTransactionValues(SqlCommand sqlCmd, long iDocNo)
        {
            // should not be closed the connection/transaction here
            string strDeleteItemTranQuery = string.Format("DELETE FROM ItemTransaction WHERE iDocIDRef = {0} AND vDocType = N'{1}';", iDocNo, DocumentType.StockAdjustment.ToString());

            sqlCmd.CommandText = strDeleteItemTranQuery;
            sqlCmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Deletes a document inside its own transaction. It returns true after commit, or false
        /// after rolling back, showing the error and logging it. Dependent rows go first, with the
        /// StockAdjustmentDoc header last.
        /// </summary>
        private bool DeleteProductionConsumptionDoc(long iDocNo)
        {
            SqlConnection sqlConn;
            SqlCommand sqlCmd;
            SqlTransaction sqlTran = null;
            try
            {
                sqlConn = _dbh.GetConnection();
                sqlCmd = sqlConn.CreateCommand();
                sqlTran = sqlConn.BeginTransaction();
                sqlCmd.Connection = sqlConn;
                sqlCmd.Transaction = sqlTran;

                // The existence check runs inside the transaction. A missing document throws,
                // which lands in the general catch below, rolls back and shows the message.
                string strSQL = "SELECT iDocNo FROM StockAdjustmentDoc WHERE iDocNo = " + iDocNo;
                sqlCmd.CommandText = strSQL;
                object objDocNo = sqlCmd.ExecuteScalar();
                if (objDocNo is DBNull || objDocNo == null)
                {
                    // the Document does not exist within the database
                    throw new Exception("The Document does not exist any more");
                }

                // Batch rows are touched only when batch tracking is enabled for the document.
                if (_bolDocumentBatchEnabled)
                {
                    strSQL = string.Format("DELETE FROM ItemBatchTransaction WHERE vDocType = N'{0}' " +
                            "  AND iDocIDRef = {1}", DocumentType.StockAdjustment.ToString(), iDocNo);
                    sqlCmd.CommandText = strSQL;
                    sqlCmd.ExecuteNonQuery();

                    // The stored procedure runs with no parameters. The command type is reset to
                    // Text afterwards because the following statements reuse this command as plain
                    // SQL; left as StoredProcedure, their SQL text would be taken as a procedure
                    // name.
                    sqlCmd.CommandText = "DeleteNoTransactionBatchMaster";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Clear();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandType = CommandType.Text;
                }
                // Item transactions are removed before the item lines and header, within the same
                // transaction.
                DeleteItemTransactionValues(sqlCmd, iDocNo);

                strSQL = "DELETE FROM StockAdjustmentItems WHERE iDocNo = " + iDocNo;
                sqlCmd.CommandText = strSQL;
                sqlCmd.ExecuteNonQuery();

                strSQL = "DELETE FROM StockAdjustmentDoc WHERE iDocNo = " + iDocNo;
                sqlCmd.CommandText = strSQL;
                sqlCmd.ExecuteNonQuery();

                sqlTran.Commit();
                // Clearing the reference after commit means no catch block can try to roll back a
                // committed transaction.
                sqlTran = null;
                return true;
            }
            catch (SqlException ex) // Should always come before general exception
            {
                bool bolCorrectableError;
                // Converts the SQL error into a user message and reports whether it is the kind
                // that a reconnect might correct.
                string strError = DBH.GetUserFriendlySQLError(ex, out bolCorrectableError);
                // Any failure during rollback is swallowed so the user still sees the original
                // error.
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch
                {
                }
                sqlTran = null;
                // For correctable errors, the database handler is disposed and a new connection is
                // attempted. A null connection adds a note that the reconnect failed too.
                if (bolCorrectableError)
                {
                    _dbh.Dispose();
                    if (_dbh.GetConnection() == null)
                    {
                        strError += "\r\n" + "Re-connection to database also failed";
                    }
                }
                Msg.ShowError(strError);
                Program.LogEvent(ex.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            catch (Exception ex)
            {
                // Non-SQL failures, including the missing-document exception above, show the
                // exception message as it is.
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch
                {
                }
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }
        /// <summary>
        /// Returns true only when every check passes, and stops at the first failure after moving
        /// focus to the offending control. As a side effect, it may delete a trailing blank row
        /// from either grid.
        /// </summary>
        private bool ValidateFormData()
        {
            long iID = MyCore.GetLong(txtDocNo.Text);

            // The lock-period check comes first, so no row checks run for a date inside a locked
            // period.
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled
                && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
            {
                Msg.ShowWarning("Transaction date in Locked Period" + "\r\n\r\n" + "Document cannot be saved without a valid date");
                dtpDocDate.Select();
                return false;
            }
            // RowCount includes the new-entry row, so one is subtracted. For example, 3 entered
            // rows plus the new row give a RowCount of 4 and a count of 3.
            int iPRowCount = dgvProduction.RowCount - 1;
            int iCRowCount = dgvConsumption.RowCount - 1;

            if (iPRowCount + iCRowCount == 0)
            {
                Msg.ShowWarning("No valid Production or Consumption entry found");
                dgvProduction.Select();
                return false;
            }
            // If the last counted row has no product and a zero quantity, it is dropped from the
            // count and deleted. It is made the current cell first because the delete routine
            // works on the current row.
            int iLastP = iPRowCount - 1;
            int iLastC = iCRowCount - 1;
            if (iLastP >= 0 && dgvProduction[PDC.Product, iLastP].Value == null &&
                    Convert.ToDouble(dgvProduction[PDC.QuantityValue, iLastP].FormattedValue) == 0)
            {
                iPRowCount--;
                dgvProduction.CurrentCell = dgvProduction[PDC.SL, iLastP];
                DeleteCurrentProductionConsumptionRow(false, this.dgvProduction);
            }
            if (iLastC >= 0 && dgvConsumption[PDC.Product, iLastC].Value == null &&
                    Convert.ToDouble(dgvConsumption[PDC.QuantityValue, iLastC].FormattedValue) == 0)
            {
                iCRowCount--;
                dgvConsumption.CurrentCell = dgvConsumption[PDC.SL, iLastC];
                DeleteCurrentProductionConsumptionRow(false, this.dgvConsumption);
            }

            // The total is checked again after trimming. For example, one blank production row and
            // no consumption rows give 1 + 0 before trimming and 0 after it.
            if (iPRowCount + iCRowCount == 0)
            {
                Msg.ShowWarning("No valid Production or Consumption entry found");
                dgvProduction.Select();
                return false;
            }

            // Each remaining row needs a MyItem product and a nonzero quantity. Negative
            // quantities pass this check.
            for (int i = 0; i < iPRowCount; i++)
            {
                if (!(dgvProduction.Rows[i].Cells[PDC.Product].Value is MyItem))
                {
                    Msg.ShowWarning("Invalid or no Product selected");
                    dgvProduction.Select();
                    dgvProduction.Rows[i].Cells[PDC.Product].Selected = true;
                    return false;
                }
                if (Convert.ToDouble(dgvProduction.Rows[i].Cells[PDC.QuantityValue].FormattedValue) == 0)
                {
                    Msg.ShowWarning("Product quantity cannot be zero");
                    dgvProduction.Select();
                    dgvProduction.Rows[i].Cells[PDC.QuantityValue].Selected = true;
                    return false;
                }
            }
            for (int i = 0; i < iCRowCount; i++)
            {
                if (!(dgvConsumption.Rows[i].Cells[PDC.Product].Value is MyItem))
                {
                    Msg.ShowWarning("Invalid or no Product selected");
                    dgvConsumption.Select();
                    dgvConsumption.Rows[i].Cells[PDC.Product].Selected = true;
                    return false;
                }
                if (Convert.ToDouble(dgvConsumption.Rows[i].Cells[PDC.QuantityValue].FormattedValue) == 0)
                {
                    Msg.ShowWarning("Product quantity cannot be zero");
                    dgvConsumption.Select();
                    dgvConsumption.Rows[i].Cells[PDC.QuantityValue].Selected = true;
                    return false;
                }
            }
            // The balance check runs last, with the current document id, only after every row is
            // known to be well formed.
            if (!CheckBalanceNegativeOnSave(iID))
            {
                return false;
            }
            return true;
        }

        #endregion
        #region Form Mode and Controls

        /// <summary>
        /// Sets up the form for the current mode. Read mode is handed off entirely and returns
        /// early, and the finally block still restores the cursor. Add mode also clears the
        /// remarks, both grids and the totals. Edit mode keeps the loaded data. Both add and edit
        /// then share the editable setup that follows the if/else.
        /// </summary>
        private void PrepareComponentsCurrentMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (_fmCurrentFormMode == FormMode.ReadRecord)
                {
                    PrepareRecordReadingMode();
                    return;
                }
                if (_fmCurrentFormMode == FormMode.AddRecord)
                {
                    lblNavigation.Text = "Add Record";
                    lblTopInfo.Text = "Production-Consumption Doc - New";
                    // Delete is unavailable for an unsaved new document.
                    FormUtil.SetEnableVisible(false, cmdDelete);

                    txtRemarks.Text = "";
                    dgvProduction.Rows.Clear();
                    dgvConsumption.Rows.Clear();
                    lblProdNetQtyValue.Text = "0.000";
                    lblProdNetAmountValue.Text = "0.00";
                    lblConNetQtyValue.Text = "0.000";
                    lblConNetAmountValue.Text = "0.00";

                    lblDocUID.Text = Program.CurrentUser.UserID;
                    // Save buttons follow the add privilege here and the edit privilege in the
                    // edit branch.
                    FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
                }
                else
                {
                    lblNavigation.Text = "Edit Record";
                    lblTopInfo.Text = "Production-Consumption Doc - Edit";
                    lblDocUID.Text = Program.CurrentUser.UserID;
                    FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdSave, cmdSavePrint);
                }
                lblInfoProdNameVal.Text = "-";
                lblInfoStoreLevel.Text = "Location b/d";
                lblInfoStoreLevel.Visible = false;
                lblInfoStoreVal.Text = "-";
                lblInfoStoreVal.Visible = false;
                lblInfoGroupNameLabel.Visible = true;
                lblInfoGroupVal.Visible = true;
                lblInfoGroupVal.Text = "-";
                lblInfoCategoryNameLabel.Visible = true;
                lblInfoCategoryVal.Visible = true;
                lblInfoCategoryVal.Text = "-";
                dgvBatchInfo.Visible = false;

                lblNavigation.Visible = false;
                // Navigation, search, printing, add and edit are hidden while editing, leaving
                // save and cancel as the ways out.
                FormUtil.SetEnableVisible(false, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview, cmdAdd, cmdEdit);
                FormUtil.SetEnableVisible(true, cmdCancel);

                // The document date can be changed only by users holding the date-change
                // privilege.
                dtpDocDate.ReadOnly = !_bolDateChangePrivilegeAvailable;
                cmbLocation.Enabled = true;
                txtRemarks.ReadOnly = false;

                dgvProduction.RowHeadersVisible = true;
                dgvProduction.ReadOnly = false;
                // The formula, SL and product columns stay read-only while the rest of the grid is
                // editable, so product cells are not typed into directly.
                colProductionFormula.ReadOnly = true;
                dgvProduction.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;

                dgvConsumption.RowHeadersVisible = true;
                dgvConsumption.ReadOnly = false;
                dgvConsumption.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                colProductionSL.ReadOnly = true;
                colProductionProduct.ReadOnly = true;
                colConsumptionSL.ReadOnly = true;
                colConsumptionProduct.ReadOnly = true;

                // Add and edit modes share the AddRecord colour scheme.
                SetControlColorByFormMode(FormMode.AddRecord);
            }
            catch (Exception ex)
            {
                // Errors here are only logged, including the inner exception message, and no
                // message box is shown.
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Resets the form to an empty, read-only browsing state. Clearing txtDocNo matters because
        /// NavigateRecord reads that text as the current document id.
        /// </summary>
        private void PrepareRecordReadingMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                lblNavigation.Visible = true;
                FormUtil.SetEnableVisible(true, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview);
                lblTopInfo.Text = "Production-Consumption Doc - Read";
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                FormUtil.SetEnableVisible(false, cmdCancel);

                txtDocNo.Text = "";

                // The limits are widened before the value is set, because DateTimePicker rejects a
                // value outside its current MinDate and MaxDate.
                this.dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
                this.dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                dtpDocDate.ReadOnly = true;
                // The location is reset to its first entry and locked until an edit mode
                // re-enables it.
                cmbLocation.SelectedIndex = 0;
                cmbLocation.Enabled = false;
                cmbLocation.Tag = false;
                txtRemarks.Text = "";
                txtRemarks.ReadOnly = true;

                dgvProduction.RowHeadersVisible = false;
                dgvProduction.Rows.Clear();
                dgvProduction.ReadOnly = true;
                dgvProduction.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

                dgvConsumption.RowHeadersVisible = false;
                dgvConsumption.Rows.Clear();
                dgvConsumption.ReadOnly = true;
                dgvConsumption.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

                lblProdNetQtyValue.Text = "0.000";
                lblProdNetAmountValue.Text = "0.00";
                lblConNetQtyValue.Text = "0.000";
                lblConNetAmountValue.Text = "0.00";

                lblInfoProdNameVal.Text = "-";
                lblInfoStoreLevel.Text = "Location b/d";
                lblInfoStoreLevel.Visible = false;
                lblInfoStoreVal.Text = "-";
                lblInfoStoreVal.Visible = false;
                // Unlike the edit setup, the group and category labels are hidden in read mode.
                lblInfoGroupNameLabel.Visible = false;
                lblInfoGroupVal.Visible = false;
                lblInfoGroupVal.Text = "-";
                lblInfoCategoryNameLabel.Visible = false;
                lblInfoCategoryVal.Text = "-";
                lblInfoCategoryVal.Visible = false;
                dgvBatchInfo.Visible = false;

                lblDocUID.Text = "";
                // Saving is unavailable in read mode, and the user label is left blank until a
                // record is loaded.
                FormUtil.SetEnableVisible(false, cmdSave, cmdSavePrint);

                SetControlColorByFormMode(FormMode.ReadRecord);
            }
            catch (Exception ex)
            {
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
        #region ShowRecordData

        /// <summary>
        /// Loads the first, previous, next, next-or-last or last document relative to the id in
        /// txtDocNo. Each query returns one row with SL, the position in iDocNo order, and TOTAL,
        /// the table count, which are shown as "SL of TOTAL".
        /// </summary>
        private void NavigateRecord(RecordNavigation Rec, bool bolShowMessageBox)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                long iID;
                // Text that fails to parse leaves iID at 0, so moving next from a blank form finds
                // the first document with an id above 0.
                long.TryParse(txtDocNo.Text, out iID);

                string strSQL;
                // True for directions whose result may be the current record itself. For these, an
                // empty result means the table has no documents, so the navigation label and
                // buttons are reset.
                bool bolIncludeCurrent = false;
                if (Rec == RecordNavigation.MoveFirst)
                {
                    strSQL = "SELECT TOP 1 *, 1 AS SL, (SELECT COUNT(*) FROM StockAdjustmentDoc) AS TOTAL FROM StockAdjustmentDoc ORDER BY iDocNo";
                    bolIncludeCurrent = true;
                }
                else if (Rec == RecordNavigation.MoveNext)
                {
                    // ROW_NUMBER is computed over the whole table before the WHERE filter, so SL
                    // is the position among all documents. For example, with ids 5, 8 and 12 and
                    // the current id 8, the result is 12 with SL 3 and TOTAL 3.
                    strSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM StockAdjustmentDoc) AS TOTAL " +
                        " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM StockAdjustmentDoc) TT " +
                        "WHERE iDocNo > " + iID + " ORDER BY iDocNo";
                }
                else if (Rec == RecordNavigation.MovePrevious)
                {
                    // This uses the same numbering, filtered below the current id and taking the
                    // highest one with DESC.
                    strSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM StockAdjustmentDoc) AS TOTAL " +
                        " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM StockAdjustmentDoc) TT " +
                        "WHERE iDocNo < " + iID + " ORDER BY iDocNo DESC";
                }
                else if (Rec == RecordNavigation.MoveNextOrLast)
                {
                    // Unions the next document after the current one with the last document, then
                    // takes the smaller id, giving the next document if there is one and otherwise
                    // the last. With ids 5, 8 and 12: current 5 gives 8; current 8 gives 12 from
                    // both halves, which UNION merges; and current 12 gives 12.
                    strSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM StockAdjustmentDoc) AS TOTAL " +
                        " FROM ( SELECT * FROM ( SELECT TOP 1 * FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL " +
                        "FROM StockAdjustmentDoc) NX WHERE iDocNo > " + iID + " ORDER BY iDocNo ) NX1" +
                        " UNION SELECT * FROM ( SELECT TOP 1 *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL " +
                        "FROM StockAdjustmentDoc ORDER BY iDocNo DESC ) LS ) TT ORDER BY iDocNo";
                    bolIncludeCurrent = true;
                }
                else
                {
                    // Any other direction loads the document with the highest id.
                    strSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM StockAdjustmentDoc) AS TOTAL " +
                        " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM StockAdjustmentDoc) TT ORDER BY iDocNo DESC";
                    bolIncludeCurrent = true;
                }

                DataTable datTable = _dbh.GetInitedDataTableObject(strSQL, true);
                if (datTable == null || datTable.Rows.Count == 0)
                {
                    if (bolIncludeCurrent)
                    {
                        lblNavigation.Text = "No Record Found";
                        txtDocNo.Text = "";
                        FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                    }
                    if (bolShowMessageBox)
                    {
                        if (iID > 0)
                        {
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        }
                        else
                        {
                            Msg.ShowWarning("No record found to navigate");
                        }
                    }
                    return;
                }

                long iNewID = Convert.ToInt64(datTable.Rows[0]["iDocNo"]);
                // When the query returns the current document, nothing is reloaded, and a message
                // is shown only if one was requested.
                if (iID == iNewID)
                {
                    if (bolShowMessageBox)
                    {
                        if (iID > 0)
                        {
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        }
                        else
                        {
                            Msg.ShowWarning("No record found to navigate");
                        }
                    }
                    return;
                }

                // The navigation label is set after the data is loaded, from the SL and TOTAL
                // columns of the same row.
                SetReadModeData(datTable);
                lblNavigation.Text = datTable.Rows[0]["SL"].ToString() + " of " + datTable.Rows[0]["TOTAL"].ToString();
            }
            catch (Exception ex)
            {
                // The error box depends on bolShowMessageBox, but the error is logged in every
                // case.
                if (bolShowMessageBox)
                {
                    Msg.ShowError(ex.Message);
                }
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion
    }
}
