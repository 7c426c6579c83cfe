/*
 * Handles the stock transfer document for saving, deleting, validating, switching the form between
 * read, add and edit modes, and moving between saved documents. When a document is saved, its grid
 * rows are combined per product and written as two ItemTransaction rows each: an outgoing quantity
 * at the source location and an incoming one at the destination. DeleteDocument removes batch
 * rows, ledger rows, item rows and the header in one transaction. txtDocNo.Tag holds the current
 * document number, or 0 when there is none. The mode-setup, validation and navigation methods all
 * read or reset that value. NavigateRecord wraps each direction-specific query in
 * GetDocNevigationDataSQL's common table expression and passes the single resulting row to
 * SetReadModeData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using WELMERIO.Data.Structure;
using WELMERIO.Core.Util;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;

using FormMode = WELMERIO.Data.Structure.FormMode;
using RecordNavigation = WELMERIO.Data.Structure.RecordNavigation;

namespace WELMERIO.Forms.Transaction
{
    public partial class StockTransferDoc : WELMERIO.Core.Util.Forms.FormExtended
    {
        #region ********** DB Oparation Functions ***********

        /// <summary>
        /// Writes the stock ledger rows for one document. It runs on the command it is given, so
        /// the statements use whatever connection and transaction the caller has attached. It reads
        /// every row above the grid's new row and casts the product and unit cells to MyItem, so
        /// those cells must already hold items. Quantities are converted to base units before they
        /// are summed. The same parameterized INSERT is then run twice per distinct product.
        /// </summary>
        private void InsertItemTransactionValues(SqlCommand sqlCmd, long iDocNo, string sFormattedDocNo, string sRefNo)
        {
            string sInsert = string.Empty;

            // Keyed by product id, holding the total base-unit quantity. Several grid rows with
            // the same product become one ledger row per location.
            Dictionary<long, double> dicItemList = new Dictionary<long, double>();
            long lProduct;
            double dQty, dConvF;
            // Stopping at NewRowIndex leaves out the grid's blank entry row.
            for (int iRow = 0; iRow < dgvProducts.NewRowIndex; iRow++)
            {
                lProduct = ((MyItem)dgvProducts.Rows[iRow].Cells[PDC.Product].Value).MyLong;
                dConvF = ((MyItem)dgvProducts.Rows[iRow].Cells[PDC.Unit].Value).GetDicDoubleValue("ConvF");
                // Example: 2 of a unit with ConvF 12 gives 24. A second row of 6 of the same
                // product with ConvF 1 raises that product's total to 30.
                dQty = Convert.ToDouble(dgvProducts.Rows[iRow].Cells[PDC.QuantityValue].Value) * dConvF;
                if (dicItemList.ContainsKey(lProduct))
                {
                    dicItemList[lProduct] += dQty;
                }
                else
                {
                    dicItemList.Add(lProduct, dQty);
                }
            }
            // With no rows, nothing is inserted and the command's text and parameters are left as
            // they were.
            if (dicItemList.Count == 0)
            {
                return;
            }

            #region ++++ Inserting Values ++++
            StringBuilder sqlCmdText = new StringBuilder();
            sqlCmdText.AppendLine("INSERT INTO ItemTransaction");
            sqlCmdText.AppendLine("(");
            sqlCmdText.AppendLine(" iItemCode,");
            sqlCmdText.AppendLine(" iLocationID,");
            sqlCmdText.AppendLine(" dteTranDate,");
            sqlCmdText.AppendLine(" vDescription,");
            sqlCmdText.AppendLine(" dQtyPU,");
            sqlCmdText.AppendLine(" vDocType,");
            sqlCmdText.AppendLine(" iDocIDRef,");
            sqlCmdText.AppendLine(" iShowDocID,");
            sqlCmdText.AppendLine(" vDocNo,");
            sqlCmdText.AppendLine(" vRefNo,");
            sqlCmdText.AppendLine(" vUserID");
            sqlCmdText.AppendLine(")");
            sqlCmdText.AppendLine("VALUES");
            sqlCmdText.AppendLine("(");
            sqlCmdText.AppendLine(" @iItemCode,");
            sqlCmdText.AppendLine(" @iLocationID,");
            sqlCmdText.AppendLine(" @dteTranDate,");
            sqlCmdText.AppendLine(" @vDescription,");
            sqlCmdText.AppendLine(" @dQtyPU,");
            sqlCmdText.AppendLine(" @vDocType,");
            sqlCmdText.AppendLine(" @iDocIDRef,");
            sqlCmdText.AppendLine(" @iShowDocID,");
            sqlCmdText.AppendLine(" @vDocNo,");
            sqlCmdText.AppendLine(" @vRefNo,");
            sqlCmdText.AppendLine(" @vUserID");
            sqlCmdText.AppendLine(");");

            sInsert = sqlCmdText.ToString();

            // The command is shared with the caller's other statements, so its old parameters are
            // cleared before this statement's are added.
            sqlCmd.Parameters.Clear();
            sqlCmd.CommandText = sInsert;
            #endregion

            // A location id of 0 or less is stored as NULL rather than as the number.
            object oSrcLocation = System.DBNull.Value;
            object oDestLocation = System.DBNull.Value;
            long lLocation = ((MyItem)cmbSourceLocation.SelectedItem).MyLong;
            if (lLocation > 0)
            {
                oSrcLocation = lLocation;
            }
            lLocation = ((MyItem)cmbDestinationLocation.SelectedItem).MyLong;
            if (lLocation > 0)
            {
                oDestLocation = lLocation;
            }

            // @iItemCode and @dQtyPU are added without values because they change on every
            // execution in the loops below.
            sqlCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt);
            sqlCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
            sqlCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 50).Value = "";
            sqlCmd.Parameters.Add("@dQtyPU", SqlDbType.Float);
            sqlCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.InterStockTransfer.ToString();
            sqlCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocNo;
            // Both reference columns get the same document number. DeleteItemTransactionValues
            // later finds these rows by iDocIDRef together with vDocType.
            sqlCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = iDocNo;
            sqlCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sFormattedDocNo;
            sqlCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
            // The Administrator user is written as NULL. The navigation query turns a NULL vUserID
            // back into 'Administrator' for display.
            sqlCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = (Program.CurrentUser.UserID == "Administrator" ? (object)System.DBNull.Value : Program.CurrentUser.UserID);
            sqlCmd.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = oSrcLocation;

            // First pass: every product leaves the source location with a negative quantity. With
            // the example above, the product is written as -30.
            foreach (long id in dicItemList.Keys)
            {
                sqlCmd.Parameters["@iItemCode"].Value = id;
                sqlCmd.Parameters["@dQtyPU"].Value = dicItemList[id] * -1;
                sqlCmd.ExecuteNonQuery();
            }
            // Second pass: only the location parameter changes, so the same products arrive at the
            // destination with positive quantities (+30 in the example). Across both locations,
            // each product nets to zero.
            sqlCmd.Parameters["@iLocationID"].Value = oDestLocation;
            foreach (long id in dicItemList.Keys)
            {
                sqlCmd.Parameters["@iItemCode"].Value = id;
                sqlCmd.Parameters["@dQtyPU"].Value = dicItemList[id];
                sqlCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes every ItemTransaction row for this document and type, at both locations, in one
        /// statement. The document number and type are built into the text, so no parameters are
        /// needed.
        /// </summary>
        private void DeleteItemTransactionValues(SqlCommand sqlCmd, long iDocNo)
        {
            string sDelete = String.Format("DELETE FROM ItemTransaction WHERE iDocIDRef = {0} AND vDocType = N'{1}';",
                iDocNo, DocumentType.InterStockTransfer.ToString());
            sqlCmd.CommandText = sDelete;
            sqlCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes one document inside a single transaction. It first confirms the header row
        /// exists, then removes optional batch rows, ledger rows, item rows and finally the header,
        /// so child rows go before their parent. It returns true after a commit. On any failure it
        /// rolls back, shows and logs the error, and returns false.
        /// </summary>
        private bool DeleteDocument(long iDocNo)
        {
            SqlConnection sqcCon = null;
            SqlCommand sqlCmd = null;
            SqlTransaction sqlTran = null;
            try
            {
                sqcCon = _dbh.GetConnection();
                sqlCmd = sqcCon.CreateCommand();
                sqlTran = sqcCon.BeginTransaction();
                sqlCmd.Connection = sqcCon;
                sqlCmd.Transaction = sqlTran;

                #region ++++ Deleteing Document ++++
                // ExecuteScalar returns the first column of the first row, or null when no header
                // matches. That null leads to the exception below, which rolls everything back.
                string sqlCmdText = "SELECT * FROM InterStockTransferDoc WHERE iDocNo = "
                            + iDocNo.ToString();
                sqlCmd.CommandText = sqlCmdText;
                object iTemp = sqlCmd.ExecuteScalar();
                if (iTemp == System.DBNull.Value || iTemp == null)
                {
                    throw new Exception("The Document does not exist any more");
                }

                // Batch rows are only touched when batch tracking is enabled for documents.
                if (_bolDocumentBatchEnabled)
                {
                    sqlCmdText = @"DELETE FROM ItemBatchTransaction WHERE vDocType = N'" +
                        DocumentType.InterStockTransfer.ToString() +
                        @"'   AND iDocIDRef = " + iDocNo;

                    sqlCmd.CommandText = sqlCmdText;
                    sqlCmd.ExecuteNonQuery();

                    // The stored procedure runs with no parameters. CommandType is set back to
                    // Text afterwards, because the DELETE statements that follow would otherwise
                    // be sent as a procedure name.
                    sqlCmd.CommandText = @"DeleteNoTransactionBatchMaster";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Clear();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandType = CommandType.Text;
                }

                // Ledger rows are deleted before the item and header rows of the same document.
                DeleteItemTransactionValues(sqlCmd, iDocNo);

                sqlCmdText = "DELETE FROM InterStockTransferItems WHERE iDocNo = "
                    + iDocNo.ToString();
                sqlCmd.CommandText = sqlCmdText;
                sqlCmd.ExecuteNonQuery();

                sqlCmdText = "DELETE FROM InterStockTransferDoc WHERE iDocNo = "
                    + iDocNo.ToString();
                sqlCmd.CommandText = sqlCmdText;
                sqlCmd.ExecuteNonQuery();
                #endregion

                // All deletions become permanent together here. Any earlier exception reaches a
                // catch block that rolls them all back.
                sqlTran.Commit();
                // Cleared once committed, so the catch blocks find no open transaction to roll
                // back.
                sqlTran = null;
                return true;
            }
            catch (SqlException sqlEx)
            {
                bool bolHasConn;
                // Converts the SQL error into a readable message and returns a flag. When the flag
                // is set, the helper's connection is disposed and a new one is requested. If that
                // request returns null, the user is also told the reconnection failed.
                string sErrMsg = DBH.GetUserFriendlySQLError(sqlEx, out bolHasConn);
                // Errors from Rollback are swallowed so that the original error is still the one
                // shown and logged.
                try { if (sqlTran != null) { sqlTran.Rollback(); } }
                catch { }
                sqlTran = null;
                if (bolHasConn)
                {
                    _dbh.Dispose();
                    if (_dbh.GetConnection() == null)
                    {
                        sErrMsg += "\r\nRe-connection to database also failed";
                    }
                }
                Msg.ShowError(sErrMsg);
                Program.LogEvent(sqlEx.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            catch (Exception ex)
            {
                // Covers non-SQL failures, including the missing-document exception. Only the
                // message is shown, with no reconnection attempt.
                try { if (sqlTran != null) { sqlTran.Rollback(); } }
                catch { }
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        #endregion

        #region ********** Validation Functions ***********

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, showing a warning and moving
        /// focus to the field concerned. This method can change the grid: a blank last row is
        /// deleted. The stock balance check runs last, using the document number from txtDocNo.Tag,
        /// which is 0 for a new document.
        /// </summary>
        private bool ValidateFormData()
        {
            long iDocNo = MyCore.GetLong(txtDocNo.Tag);

            // Checking transaction period lock
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled
                && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
            {
                Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nDocument cannot be saved without a valid date");
                dtpDocDate.Select();
                return false;
            }

            // The as-casts give null when nothing, or something other than a MyItem, is selected,
            // and that null stops the save.
            MyItem sourceLocation = cmbSourceLocation.SelectedItem as MyItem;
            if (sourceLocation == null)
            {
                Msg.ShowWarning("Source location must be selected");
                cmbSourceLocation.Select();
                return false;
            }
            MyItem destinationLocation = cmbDestinationLocation.SelectedItem as MyItem;
            if (destinationLocation == null)
            {
                Msg.ShowWarning("Destination location must be selected");
                cmbDestinationLocation.Select();
                return false;
            }
            // Compares the two selected MyItem values with ==.
            if (sourceLocation == destinationLocation)
            {
                Msg.ShowWarning("Source and Destination location cannot be same");
                cmbDestinationLocation.Select();
                return false;
            }

            // RowCount includes the grid's trailing new row, so subtracting one leaves only data
            // rows.
            int iRowCount = dgvProducts.RowCount - 1;
            if (iRowCount == 0)
            {
                Msg.ShowWarning("No valid Product entry found");
                tabControl.SelectTab(tbpProductDetails);
                dgvProducts.Focus();
                return false;
            }

            // Looks at the last data row. If it has no product and its quantity shows zero, it is
            // treated as an unused row and removed, not reported. Example: three data rows with
            // the third blank leave iRowCount at 2, so only rows 0 and 1 are checked below.
            int iTemp = iRowCount - 1;
            if (dgvProducts[PDC.Product, iTemp].Value == null &&
                Convert.ToDouble(dgvProducts[PDC.QuantityValue, iTemp].FormattedValue) == 0)
            {
                iRowCount -= 1;
                if (iRowCount == 0)
                {
                    Msg.ShowWarning("No valid Product entry found");
                    tabControl.SelectTab(tbpProductDetails);
                    dgvProducts.Focus();
                    return false;
                }
                // The current cell is moved onto the blank row first, because the deletion call
                // takes no row index.
                dgvProducts.CurrentCell = dgvProducts[PDC.SL, iTemp];
                DeleteCurrentProductRow(false);
            }

            // Every remaining row must hold a MyItem product and a quantity above zero. The first
            // row that fails is selected so the user can see it.
            for (int iRow = 0; iRow < iRowCount; iRow++)
            {
                if (dgvProducts.Rows[iRow].Cells[PDC.Product].Value as MyItem == null)
                {
                    Msg.ShowWarning("Invalid or no Product selected");
                    tabControl.SelectTab(tbpProductDetails);
                    dgvProducts.Focus();
                    dgvProducts.Rows[iRow].Cells[PDC.Product].Selected = true;
                    return false;
                }
                // Uses the cell's formatted text, the value as displayed, converted to a number.
                if (Convert.ToDouble(dgvProducts.Rows[iRow].Cells[PDC.QuantityValue].FormattedValue) <= 0)
                {
                    Msg.ShowWarning("Product quantity cannot be zero or negative");
                    tabControl.SelectTab(tbpProductDetails);
                    dgvProducts.Focus();
                    dgvProducts.Rows[iRow].Cells[PDC.QuantityValue].Selected = true;
                    return false;
                }
            }

            // The balance check runs only after every row has passed, and its result decides the
            // save.
            if (!CheckBalanceNegativeOnSave(iDocNo))
            {
                return false;
            }
            return true;
        }

        #endregion

        #region ********* Function For Changing Appearance Of Form ***********

        /// <summary>
        /// Sets up the form for _fmCurrentFormMode. Read mode is handed to PrepareRecordReadingMode
        /// and the method returns early. Add mode clears the fields and shows "AUTO" as the number.
        /// Any other mode is treated as edit: the loaded values are kept and the series is locked.
        /// Add and edit then share the code that enables input and hides the navigation buttons.
        /// Exceptions are only logged, not shown.
        /// </summary>
        private void PrepareComponentsCurrentMode()
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (_fmCurrentFormMode == FormMode.ReadRecord)
                {
                    PrepareRecordReadingMode();
                    return;
                }
                else if (_fmCurrentFormMode == FormMode.AddRecord)
                {
                    lblNavigation.Text = "Add Record";
                    lblTopInfo.Text = "Stock Transfer Doc - New";
                    FormUtil.SetEnableVisible(false, cmdDelete);
                    #region ++++ Clearing Values ++++
                    txtDocNo.Text = "AUTO";
                    // A Tag of 0 marks the document as unsaved. NavigateRecord and
                    // ValidateFormData both read this value through MyCore.GetLong.
                    txtDocNo.Tag = 0L;
                    // New documents start with the company's configured series. The series can be
                    // edited only in add mode; edit mode sets it read-only below.
                    txtDocSeries.Text = CachedCompanySetting.Default.InterStockTransferDocSeries;
                    txtDocSeries.ReadOnly = false;
                    txtRefNo.Text = "";

                    lblQtyTotal.Text = "0.000";
                    txtRemarks.Text = "";
                    txtBarcode.Text = "";
                    dgvProducts.Rows.Clear();
                    lblDocUID.Text = Program.CurrentUser.UserID;
                    lblNetBalanceAmount.Text = "0.00";
                    #endregion
                    FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
                }
                else
                {
                    lblNavigation.Text = "Edit Record";
                    lblTopInfo.Text = "Stock Transfer Doc - Edit";
                    lblDocUID.Text = Program.CurrentUser.UserID;
                    txtDocSeries.ReadOnly = true;
                    // Delete, Save and Save-and-Print are shown only when the user holds the
                    // matching privilege.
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
                FormUtil.SetEnableVisible(false,
                    cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview,
                    cmdAdd, cmdAddOption, cmdEdit);
                FormUtil.SetEnableVisible(true, cmdCancel, cmdImportRecord);

                // Whether the date can be changed depends on the date-change privilege, not on the
                // mode.
                dtpDocDate.ReadOnly = !_bolDateChangePrivilegeAvailable;
                cmbSourceLocation.Enabled = true;
                cmbDestinationLocation.Enabled = true;
                txtRefNo.ReadOnly = false;
                txtRemarks.ReadOnly = false;
                dgvProducts.RowHeadersVisible = true;
                dgvProducts.ReadOnly = false;
                dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                // The serial and product columns stay read-only even while the rest of the grid
                // can be edited.
                colSL.ReadOnly = true;
                colProduct.ReadOnly = true;

                // AddRecord colouring is applied in both add and edit.
                SetControlColorByFormMode(FormMode.AddRecord);
            }
            catch (Exception ex)
            {
                System.Text.StringBuilder sbError = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Resets the form to an empty read-only view. It clears every field and the grid, locks
        /// all input, and shows navigation and other buttons according to privileges. txtDocNo.Tag
        /// is set to 0, so the next navigation starts with no current document. Exceptions are only
        /// logged.
        /// </summary>
        private void PrepareRecordReadingMode()
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                lblNavigation.Visible = true;
                FormUtil.SetEnableVisible(true, cmdGoFirst, cmdGoPrev, cmdGoNext,
                    cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview);
                lblTopInfo.Text = "Stock Transfer Doc - Read";
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd, cmdAddOption);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                FormUtil.SetEnableVisible(false, cmdCancel, cmdImportRecord);

                #region ++++ Clearing Values ++++
                txtDocNo.Text = "";
                txtDocNo.Tag = 0L;
                txtDocSeries.Text = "";
                txtDocSeries.ReadOnly = true;
                txtRefNo.Text = "";
                txtRefNo.ReadOnly = true;
                // The date limits are widened before Value is set. A DateTimePicker throws if it
                // is given a value outside its current MinDate/MaxDate range.
                dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
                dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                dtpDocDate.ReadOnly = true;
                // SelectedIndex 0 needs at least one item in each location list, otherwise the
                // assignment throws.
                cmbSourceLocation.SelectedIndex = 0;
                cmbSourceLocation.Enabled = false;
                cmbSourceLocation.Tag = false;
                cmbDestinationLocation.SelectedIndex = 0;
                cmbDestinationLocation.Enabled = false;
                cmbDestinationLocation.Tag = false;
                txtRemarks.Text = "";
                txtBarcode.Text = "";
                txtRemarks.ReadOnly = true;

                lblQtyTotal.Text = "0.000";
                dgvProducts.RowHeadersVisible = false;
                dgvProducts.Rows.Clear();
                dgvProducts.ReadOnly = true;
                dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

                lblInfoProdNameVal.Text = "-";
                lblInfoStoreLevel.Text = "Location b/d";
                lblInfoStoreLevel.Visible = false;
                lblInfoStoreVal.Text = "-";
                lblInfoStoreVal.Visible = false;
                lblInfoGroupNameLabel.Visible = false;
                lblInfoGroupVal.Visible = false;
                lblInfoGroupVal.Text = "-";
                lblInfoCategoryNameLabel.Visible = false;
                lblInfoCategoryVal.Text = "-";
                lblInfoCategoryVal.Visible = false;
                dgvBatchInfo.Visible = false;

                lblDocUID.Text = "";
                lblNetBalanceAmount.Text = "0.00";
                #endregion
                FormUtil.SetEnableVisible(false, cmdSave, cmdSavePrint);

                SetControlColorByFormMode(FormMode.ReadRecord);
            }
            catch (Exception ex)
            {
                System.Text.StringBuilder sbError = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion

        #region ********** Nevigation & Seaching Functions ***********

        /// <summary>
        /// Loads the document next to the current one in the chosen direction, ordered by iDocNo.
        /// The current number comes from txtDocNo.Tag. Each direction produces at most one row
        /// carrying its position (SL) and the total count (TOTAL). If nothing is found, or the same
        /// document comes back, the form is left unchanged apart from an optional warning.
        /// Otherwise the row is shown through SetReadModeData and the label reads "SL of TOTAL".
        /// </summary>
        private void NavigateRecord(RecordNavigation Rec, bool bolShowMessageBox)
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                #region ++++ Navigation Section ++++
                long iCurrentDocNo = MyCore.GetLong(txtDocNo.Tag);

                string sSqlCommand;
                // Set for the absolute moves (first, last, next-or-last). When those find nothing,
                // the form is reset to "No Record Found". Plain next and previous leave the
                // current display as it is.
                bool bolIndexRequired = false;
                #region ++++ Select Query ++++
                if (Rec == RecordNavigation.MoveFirst)
                {
                    // The first document's position is always 1, so SL is a constant here.
                    sSqlCommand = "SELECT TOP 1 *, 1 AS SL, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL FROM DOC_DATA ORDER BY iDocNo";
                    bolIndexRequired = true;
                }
                else if (Rec == RecordNavigation.MoveNext)
                {
                    // ROW_NUMBER is computed in the inner query before the WHERE filter, so SL is
                    // the position among all documents. Example: documents 5, 8 and 12 with 8
                    // current return 12, shown as "3 of 3".
                    sSqlCommand = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                        " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM DOC_DATA) TT WHERE iDocNo > " + iCurrentDocNo.ToString() + " ORDER BY iDocNo";
                }
                else if (Rec == RecordNavigation.MovePrevious)
                {
                    // Descending order makes TOP 1 pick the nearest lower number. With 8 current
                    // in the example, it returns 5, shown as "1 of 3".
                    sSqlCommand = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                        " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM DOC_DATA) TT WHERE iDocNo < " + iCurrentDocNo.ToString() + " ORDER BY iDocNo DESC";
                }
                else if (Rec == RecordNavigation.MoveNextOrLast)
                {
                    // Unions the next document with the last one and keeps the lower number, so
                    // the next is chosen when it exists and the last otherwise. Example: with 5
                    // current, 8 and 12 are candidates and 8 is returned. With 12 current, only 12
                    // remains, and the same-document check below then reports no movement.
                    sSqlCommand = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                        " FROM ( SELECT * FROM ( SELECT TOP 1 * FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM DOC_DATA) NX WHERE iDocNo > " +
                            iCurrentDocNo.ToString() + " ORDER BY iDocNo ) NA" +
                        " UNION SELECT * FROM ( SELECT TOP 1 *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM DOC_DATA ORDER BY iDocNo DESC ) LA ) TT ORDER BY iDocNo";
                    bolIndexRequired = true;
                }
                else
                {
                    // Any other direction is treated as moving to the last document.
                    sSqlCommand = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                    " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM DOC_DATA) TT ORDER BY iDocNo DESC";
                    bolIndexRequired = true;
                }
                #endregion

                // Adds the DOC_DATA definition that every query above selects from.
                sSqlCommand = GetDocNevigationDataSQL(sSqlCommand);

                SqlCommand sqlCmd = new SqlCommand(sSqlCommand);
                // Supplies the name shown for documents whose location has no matching Location
                // row.
                sqlCmd.Parameters.Add("@vDefaultLocation", SqlDbType.NVarChar, 50).Value = CachedCompanySetting.Default.DefaultStoreLocationName;

                DataTable dtt = _dbh.GetInitedDataTableObject(sqlCmd, true);
                if (dtt == null || dtt.Rows.Count == 0)
                {
                    if (bolIndexRequired)
                    {
                        lblNavigation.Text = "No Record Found";
                        txtDocNo.Text = "";
                        txtDocNo.Tag = 0L;
                        FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                    }

                    if (bolShowMessageBox)
                    {
                        // The wording depends on whether a document was current, meaning Tag was
                        // above 0.
                        if (iCurrentDocNo > 0)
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
                long lTemp = Convert.ToInt64(dtt.Rows[0]["iDocNo"]);
                // Getting the same number back means there was nowhere to move, for example asking
                // for the last document while already on it.
                if (iCurrentDocNo == lTemp)
                {
                    if (bolShowMessageBox)
                    {
                        if (iCurrentDocNo > 0)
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
                SetReadModeData(dtt);
                lblNavigation.Text = dtt.Rows[0]["SL"].ToString() + " of " + dtt.Rows[0]["TOTAL"].ToString();
                #endregion
            }
            catch (Exception ex)
            {
                // Failures are always logged but shown only when the caller asked for message
                // boxes.
                if (bolShowMessageBox)
                {
                    Msg.ShowError(ex.Message);
                }
                System.Text.StringBuilder sbError = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private string GetDocNevigationDataSQL(string sSelectQuery)
        {
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.AppendLine("WITH DOC_DATA AS ");
            sbSQL.AppendLine("(");
            sbSQL.AppendLine("  SELECT ");
            sbSQL.AppendLine("       IST.iDocNo,");
            sbSQL.AppendLine("       IST.vDocSeries,");
            sbSQL.AppendLine("       IST.vRefNo,");
            sbSQL.AppendLine("       IST.vDocNo,");
            sbSQL.AppendLine("       IST.dteDocDate,");
            sbSQL.AppendLine("       ISNULL(SLoc.vLocationName, @vDefaultLocation) AS vSrcLocation,");
            sbSQL.AppendLine("       ISNULL(DLoc.vLocationName, @vDefaultLocation) AS vDestLocation,");
            sbSQL.AppendLine("       IST.vRemarks,");
            sbSQL.AppendLine("\t      IST.dDocTotal,");
            // A NULL user id is shown as Administrator, matching the ledger insert, which writes
            // that user as NULL.
            sbSQL.AppendLine("\t      ISNULL(IST.vUserID, N'Administrator') AS vUserID");
            sbSQL.AppendLine("  FROM InterStockTransferDoc AS IST");
            sbSQL.AppendLine("  LEFT OUTER JOIN Location AS DLoc ");
            sbSQL.AppendLine("  ON IST.iDestinationLocationID = DLoc.iLocationID");
            sbSQL.AppendLine("  LEFT OUTER JOIN Location AS SLoc ");
            sbSQL.AppendLine("  ON IST.iSourceLocationID = SLoc.iLocationID");
            sbSQL.AppendLine(")");

            sbSQL.AppendLine(sSelectQuery);

            return sbSQL.ToString();
        }
        #endregion
    }
}
