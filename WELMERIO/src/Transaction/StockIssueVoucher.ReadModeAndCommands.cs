/*
 * Loads a saved stock issue voucher into the form and handles the form's toolbar commands and
 * product-grid cell events. SetReadModeData fills the header controls from a document row, then
 * queries that document's item rows and rebuilds the grid, with a unit list per row. The internal
 * document key is kept in txtDocNo.Tag, and the print, delete and cancel handlers read it back
 * from there. The current form mode in _fmCurrentFormMode decides what the add, edit and cancel
 * handlers do and whether entering a grid cell opens a picker. Entering the product, ledger or
 * cost-center column lays a popup picker over that cell.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using System.Windows.Forms;

namespace WELMERIO.Forms.Transaction
{
    public partial class StockIssueVoucher : FormExtended
    {
        #region RecordNavigation Methods

        /// <summary>
        /// Expects a table whose first row is the document header, and throws if the table is
        /// empty. It fills the header controls and turns edit and delete on or off, then loads the
        /// item rows for the same iDocNo into dgvProducts. It ends by giving default values to the
        /// grid's last row.
        /// </summary>
        private void SetReadModeData(DataTable dtDocLevelNavigationData)
        {
            string strTemp;

            // The internal key iDocNo is kept apart from the number shown to the user (iShowID).
            // The Tag value is what the print, delete and cancel handlers later use to reach this
            // document.
            long lngDocNo = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iDocNo"]);
            txtDocNo.Tag = lngDocNo;    // Required, when field validation fails
            // The shown number is padded to six digits, so an iShowID of 42 is displayed as
            // "000042".
            txtDocNo.Text = string.Format("{0:000000}", Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iShowID"]));
            dtpDocDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString());

            // Transaction Period
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
            {
                // In a locked period, edit and delete are both disabled whatever privileges the
                // user has. Outside it, each button follows its own privilege flag.
                lblTranPeriodLockMsg.Visible = true;
                FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
            }
            else
            {
                lblTranPeriodLockMsg.Visible = false;
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
            }

            // An empty location (a DBNull value gives "") selects the combo item with ID 0. Any
            // other value is parsed as a long and looked up by ID.
            strTemp = dtDocLevelNavigationData.Rows[0]["iLocationID"].ToString().Trim();
            if (strTemp.Length == 0)
                cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, 0);
            else
                cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, Convert.ToInt64(strTemp));

            strTemp = dtDocLevelNavigationData.Rows[0]["iDocLedgerID"].ToString().Trim();
            // The document ledger combo keeps the ID in Text3 and the name in Text1, and Text2 is
            // blanked.
            rcmbDocumentLedger.Text3 = strTemp;
            strTemp = dtDocLevelNavigationData.Rows[0]["vDocLedgerName"].ToString().Trim();
            rcmbDocumentLedger.Text1 = strTemp;
            rcmbDocumentLedger.Text2 = "";

            txtRemarks.Text = dtDocLevelNavigationData.Rows[0]["vRemarks"].ToString();
            // A blank user ID is displayed as "Administrator".
            strTemp = dtDocLevelNavigationData.Rows[0]["vUserID"].ToString().Trim();
            if (strTemp.Length > 0)
                lblDocUID.Text = strTemp;
            else
                lblDocUID.Text = "Administrator";

            // The quantity total is shown exactly as stored. The amount is formatted to two
            // decimals, so 1234.5 shows as "1234.50".
            lblQtyTotal.Text = dtDocLevelNavigationData.Rows[0]["dDocQtyTotal"].ToString();
            lblAmountTotal.Text = Convert.ToDouble(dtDocLevelNavigationData.Rows[0]["dDocAmount"]).ToString("0.00");

            // Products & Services ------------------------------

            // Clearing all the grid rows to show updated  results
            dgvProducts.Rows.Clear();

            // Create query and parameter
            StringBuilder sbQuery = new StringBuilder();
            // The numbers in the trailing comments count positions in the select list (0, 5, 15,
            // 21). The loop below reads each column by name, not by position.
            sbQuery.AppendLine("SELECT IV.iSL,");                        // 0
            sbQuery.AppendLine("   IV.iItemCode,");                      //
            sbQuery.AppendLine("   I.vBarcode,");                        //
            sbQuery.AppendLine("   I.vItemFullName,");                   //
            sbQuery.AppendLine("   I.dPurchaseRate,");                   //
            sbQuery.AppendLine("   I.bolPurDefaultUnitPrimary,");        // 5
            sbQuery.AppendLine("   IV.dQty,");                           //
            sbQuery.AppendLine("   IV.iUnitCode,");                      //
            sbQuery.AppendLine("   I.iPUnitCode,");                      //
            sbQuery.AppendLine("   U1.vUnitName AS vPUnitName,");        //
            sbQuery.AppendLine("   I.iSUnitCode,");                      //
            sbQuery.AppendLine("   U2.vUnitName AS vSUnitName,");        //
            sbQuery.AppendLine("   I.dUnitConvFactor, ");                //
            sbQuery.AppendLine("   I.bolStockable, ");                   //
            sbQuery.AppendLine("   IV.dRate,");                          //
            sbQuery.AppendLine("   IV.dAmount,");                        // 15
            sbQuery.AppendLine("   IV.iLedgerID,");                      //
            sbQuery.AppendLine("   GL.vLedgerName,");                    //
            sbQuery.AppendLine("   GL.bolCostCenterEnabled,");           //
            sbQuery.AppendLine("   IV.iCostCenterID,");                  //
            sbQuery.AppendLine("   CC.vCostCenterName,");                //
            sbQuery.AppendLine("   IV.vDescription");                    // 21
            sbQuery.AppendLine("FROM IssueVoucherRows AS IV");
            // The inner joins drop any voucher row whose ledger, item, primary unit or secondary
            // unit has no match. Cost center is an outer join, so rows without one are kept with
            // null cost-center fields.
            sbQuery.AppendLine("INNER JOIN GLedger AS GL");
            sbQuery.AppendLine("   ON IV.iLedgerID = GL.iLedgerID");
            sbQuery.AppendLine("INNER JOIN Items AS I");
            sbQuery.AppendLine("   ON IV.iItemCode = I.iItemCode");
            sbQuery.AppendLine("INNER JOIN Units AS U1");
            sbQuery.AppendLine("   ON I.iPUnitCode = U1.iUnitCode");
            sbQuery.AppendLine("INNER JOIN Units AS U2");
            sbQuery.AppendLine("   ON I.iSUnitCode = U2.iUnitCode");
            sbQuery.AppendLine("LEFT OUTER JOIN CostCenters AS CC");
            sbQuery.AppendLine("   ON IV.iCostCenterID = CC.iCostCenterID");
            // The document number is passed as a BigInt parameter. Ordering by iSL lays out the
            // grid in serial order.
            sbQuery.AppendLine("WHERE IV.iDocNo = @iDocNo");
            sbQuery.AppendLine("ORDER BY IV.iSL");

            strTemp = sbQuery.ToString();
            SqlCommand dbCmd = new SqlCommand(strTemp);
            dbCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = lngDocNo;

            // Readable data
            DataTable dt = _dbh.GetInitedDataTableObject(dbCmd, true);
            // With no item rows, nothing is added to the grid. Defaults are set on the row at
            // index Rows.Count - 1, counted after the clear, and the method returns early.
            int iRowCount = dt.Rows.Count;
            // Special Condition: Voucher without any Row
            if (iRowCount == 0)
            {
                SetDGVRowDefaultCellValue(dgvProducts.Rows.Count - 1);
                return;
            }

            // All blank rows are added in one call, so grid row i is filled from result row i.
            dgvProducts.Rows.Add(iRowCount); // Adding required no of blank rows

            MyItem mi;
            MyItem poItemUnit;
            MyItem poProductUnitConv;
            MyItem poLedger;
            MyItem poCostCenter;
            long lngID;
            DataGridViewComboBoxCell cboBox;    // Combo box unit cell
            for (int i = 0; i < iRowCount; i++)
            {
                dgvProducts.Rows[i].Cells[PDC.SL].Value = dt.Rows[i]["iSL"];
                dgvProducts.Rows[i].Cells[PDC.BarcodeSearch].Value = dt.Rows[i]["vBarcode"];

                // Item
                strTemp = dt.Rows[i]["vItemFullName"].ToString();
                lngID = Convert.ToInt64(dt.Rows[i]["iItemCode"]);
                mi = new MyItem(strTemp, lngID);
                // The purchase default-unit flag and the stockable flag ride on the product item,
                // so they stay with the cell value.
                mi.SetDictionaryValue("PurchaseDefaultUnitPrimary", dt.Rows[i]["bolPurDefaultUnitPrimary"]);
                mi.SetDictionaryValue("Stockable", dt.Rows[i]["bolStockable"]);
                dgvProducts.Rows[i].Cells[PDC.Product].Value = mi;

                dgvProducts.Rows[i].Cells[PDC.QuantityValue].Value = dt.Rows[i]["dQty"];

                // Unit
                cboBox = (DataGridViewComboBoxCell)dgvProducts[PDC.Unit, i];
                // The unit list is rebuilt for each row. The primary unit always comes first with
                // a conversion factor of 1, and the secondary unit is added only when its code
                // differs.
                cboBox.Items.Clear();
                // Add main primary unit
                strTemp = dt.Rows[i]["vPUnitName"].ToString();
                lngID = Convert.ToInt64(dt.Rows[i]["iPUnitCode"]);
                poItemUnit = new MyItem(strTemp, lngID);
                poItemUnit.SetDictionaryValue("ConvF", 1);
                cboBox.Items.Add(poItemUnit);

                // Add main secondary unit and set selected unit value
                lngID = Convert.ToInt64(dt.Rows[i]["iSUnitCode"]);
                // When the two unit codes differ, the saved iUnitCode picks the unit: a match with
                // the primary selects Items[0], and any other code selects Items[1]. Example:
                // primary 3, secondary 7, saved 7 gives Items[1]. When the codes are the same, the
                // list has one item.
                if (poItemUnit.MyLong != lngID)
                {
                    strTemp = dt.Rows[i]["vSUnitName"].ToString();
                    poProductUnitConv = new MyItem(strTemp, lngID);
                    poProductUnitConv.SetDictionaryValue("ConvF", dt.Rows[i]["dUnitConvFactor"]);
                    cboBox.Items.Add(poProductUnitConv);

                    lngID = Convert.ToInt64(dt.Rows[i]["iUnitCode"]);
                    if (poItemUnit.MyLong == lngID)
                        cboBox.Value = cboBox.Items[0];
                    else
                        cboBox.Value = cboBox.Items[1];
                }
                else
                {
                    cboBox.Value = cboBox.Items[0];
                }

                dgvProducts.Rows[i].Cells[PDC.Rate].Value = dt.Rows[i]["dRate"];
                dgvProducts.Rows[i].Cells[PDC.Amount].Value = dt.Rows[i]["dAmount"];

                // Ledger
                lngID = Convert.ToInt64(dt.Rows[i]["iLedgerID"]);
                strTemp = dt.Rows[i]["vLedgerName"].ToString();
                poLedger = new MyItem(strTemp, lngID);
                // The ledger's cost-center flag is kept on the ledger item. Cell entry reads it to
                // decide whether the cost-center cell may hold a value.
                poLedger.SetDictionaryValue("CostCenterEnabled", dt.Rows[i]["bolCostCenterEnabled"]);
                dgvProducts.Rows[i].Cells[PDC.Ledger].Value = poLedger;

                // A null cost-center ID turns into an empty string through DBNull.ToString(), so
                // the cell is cleared. Otherwise an item is built from the ID and the name.
                if (string.IsNullOrEmpty(dt.Rows[i]["iCostCenterID"].ToString()))
                {
                    dgvProducts.Rows[i].Cells[PDC.CostCenter].Value = null;
                }
                else
                {
                    // Cost Center
                    lngID = Convert.ToInt64(dt.Rows[i]["iCostCenterID"]);
                    poCostCenter = new MyItem(dt.Rows[i]["vCostCenterName"].ToString(), lngID);
                    dgvProducts.Rows[i].Cells[PDC.CostCenter].Value = poCostCenter;
                }

                // Remarks
                dgvProducts.Rows[i].Cells[PDC.Description].Value = dt.Rows[i]["vDescription"];
            }

            // After the loop, the row at index Rows.Count - 1 gets a serial of Rows.Count and zero
            // quantity, rate and amount.
            SetDGVRowDefaultCellValue(dgvProducts.Rows.Count - 1);
        }

        #endregion

        #region Calculation Methods

        /// <summary>
        /// Sums the quantity and amount columns of the grid. Quantity is rounded to five decimals,
        /// so a double sum such as 0.1 + 0.2 = 0.30000000000000004 shows as 0.3. Amount is shown to
        /// two decimals.
        /// </summary>
        private void UpdateDocTotals()
        {
            double dblQuantity = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts, PDC.QuantityValue), 5);
            double dblAmount = DGVUtil.GetDGVColumnSum(dgvProducts, PDC.Amount);

            lblQtyTotal.Text = dblQuantity.ToString();
            lblAmountTotal.Text = string.Format("{0:0.00}", dblAmount);
        }

        /// <summary>
        /// The serial is the row index plus one, so index 4 gets serial 5. Rate and amount are set
        /// as the strings "0.00", while quantity is set as the number 0.
        /// </summary>
        private void SetDGVRowDefaultCellValue(int iRowIndex)
        {
            dgvProducts.Rows[iRowIndex].Cells[PDC.SL].Value = iRowIndex + 1;
            dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue].Value = 0;
            dgvProducts.Rows[iRowIndex].Cells[PDC.Rate].Value = "0.00";
            dgvProducts.Rows[iRowIndex].Cells[PDC.Amount].Value = "0.00";
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Each navigation button passes the confirmation checkbox state through to NavigateRecord.
        /// </summary>
        private void cmdGoFirst_Click(object sender, EventArgs e)
        {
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

        /// <summary>
        /// The search dialog is created on first use and reused after that. Its event handler is
        /// attached only when it is created, so it is never subscribed twice. Only a positive
        /// selected ID loads a document.
        /// </summary>
        private void cmdFindTran_Click(object sender, EventArgs e)
        {
            try
            {
                if (_frmDocSearch == null)
                {
                    DocSearchFilter[] arrSearchFilter = new DocSearchFilter[] {_docSearchFilterShowDocNo , _docSearchFilterDocDate, _docSearchFilterDocRemarks,
                                _docSearchFilterDocQtyAboveOrEqual, _docSearchFilterDocAmountAboveOrEqual };

                    _frmDocSearch = new DocumentSearch("ID", _theme, arrSearchFilter);
                    _frmDocSearch.DocSearchEventHandler += DocSearch_DocSearchEventHandler;
                }

                // Point (0,0) converted to screen coordinates is the button's top-left corner.
                // Adding the button's height places the dialog just below it.
                Point p = new Point();
                p = cmdFindTran.PointToScreen(p);
                p.Y += cmdFindTran.Size.Height;
                _frmDocSearch.Location = p;
                if (_frmDocSearch.ShowDialog(this) == DialogResult.OK)
                {
                    long lngSelectedDocID = _frmDocSearch.SelectedDocID;
                    if (lngSelectedDocID > 0)
                        LoadDocumentByDocumentID(lngSelectedDocID, true);
                }
            }
            catch (Exception ex)
            {
                // The user sees only the outer message. The log also gets the inner exception's
                // message on a new line, and the method and type names found through reflection.
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void cmdVoucherPrintPreview_Click(object sender, EventArgs e)
        {
            // The preview needs a saved document, meaning a positive internal key in Tag. For a
            // new, unsaved form this key is below 1, so a warning is shown instead.
            long lngDocID = MyCore.GetLong(txtDocNo.Tag);

            if (lngDocID < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }

            PrintOrDisplayVoucher(lngDocID, true);
        }

        private void cmdReprintVoucher_Click(object sender, EventArgs e)
        {
            // Same check as preview. Passing false sends the voucher to the printer instead of
            // displaying it.
            long lngDocID = MyCore.GetLong(txtDocNo.Tag);

            if (lngDocID < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }

            PrintOrDisplayVoucher(lngDocID, false);
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // The mode is set before the components are prepared for it.
            _fmCurrentFormMode = FormMode.AddRecord;
            PrepareComponentsCurrentMode();

            // MinDate and MaxDate bound the picker to the financial year before Value is set. A
            // DateTimePicker throws if its Value falls outside that range.
            dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
            dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
            dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

            // Transaction Period
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
            {
                // The lock check here uses the current time, not the picker's date. Without the
                // date-change privilege, adding is abandoned and the form returns to read mode on
                // the last record. With it, a warning is shown only when confirmation is checked,
                // because the user can still pick an unlocked date.
                lblTranPeriodLockMsg.Visible = true;

                if (!_bolDateChangePrivilegeAvailable)
                {
                    Msg.ShowWarning("Transaction Period Locked\r\n\r\nNew document cannot be added");

                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareRecordReadingMode();
                    NavigateRecord(RecordNavigation.MoveLast, false);
                }
                else if (chkConfirmation.Checked)
                {
                    Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nNew document cannot be saved without a valid date");
                }
            }
            else
            {
                lblTranPeriodLockMsg.Visible = false;
            }

            // Focus goes to the date when the user may change it, otherwise to the location.
            if (_bolDateChangePrivilegeAvailable)
                dtpDocDate.Select();
            else
                cmbLocation.Select();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // The loaded date is kept; only the allowed range is set. Edit has no lock check of
            // its own, because SetReadModeData disables this button for documents in a locked
            // period.
            _fmCurrentFormMode = FormMode.UpdateRecord;
            PrepareComponentsCurrentMode();

            dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
            dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();

            if (_bolDateChangePrivilegeAvailable)
                dtpDocDate.Select();
            else
                cmbLocation.Select();
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // The key and the shown number are captured before deletion, because the form is
            // reloaded afterwards. A key below 1 makes this return without any message.
            long lngDocID = MyCore.GetLong(txtDocNo.Tag);
            string strDocShowID = txtDocNo.Text;

            if (lngDocID < 1)
                return;

            if (Msg.AskQuestion("Are you sure to delete the Document No. " + strDocShowID + "?") != DialogResult.Yes)
                return;

            if (DeleteIssueVoucherDoc(lngDocID, strDocShowID))
            {
                if (chkConfirmation.Checked)
                {
                    Msg.ShowInfo("The Stock Issue Voucher No. " + strDocShowID + " is deleted");
                }

                // In single-document mode, the form closes with an OK result. Otherwise it
                // refreshes the product and ledger balance displays, switches to read mode and
                // moves to another record.
                if (_bolSingleDocMode)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // Reload current product cache on ledger balance display
                    if (_bolShowProductBalance)
                        ReloadFirstPageProductCache();

                    if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                    {
                        SetDocumentLevelLedger(GetDocLevelLedgerDataTable());
                        SetRowLevelLedger(GetRowLevelLedgerDataTable());
                    }

                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareComponentsCurrentMode();

                    // The deleted document's shown number is put back in the box just before
                    // navigating with MoveNextOrLast.
                    txtDocNo.Text = strDocShowID;
                    NavigateRecord(RecordNavigation.MoveNextOrLast, false);

                    tabControl.SelectTab(tbpTranDetails);
                    cmdAdd.Focus();
                }
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The question is asked only when confirmation is checked. Single-document mode then
            // closes without setting a DialogResult.
            if (chkConfirmation.Checked)
                if (Msg.AskQuestion("Are you sure to cancel current operation?") != DialogResult.Yes)
                    return;

            if (_bolSingleDocMode)
            {
                this.Close();
                return;
            }

            txtDocNo.Select();

            // Cancelling an add goes to the last record. Cancelling an edit reloads the same
            // document by its key, which discards the unsaved changes. In read mode, only the
            // focus moves.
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

                long lngDocID = Convert.ToInt64(txtDocNo.Tag);
                LoadDocumentByDocumentID(lngDocID, true);
                cmdAdd.Focus();
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Save and save-and-print both go through SaveDocument, which differs only in its
            // print flag.
            SaveDocument(false);
        }

        private void cmdSavePrint_Click(object sender, EventArgs e)
        {
            SaveDocument(true);
        }

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the remarks box jumps to the first row's product cell on the details tab,
            // which needs at least one grid row. SuppressKeyPress keeps the Enter from reaching
            // the text box.
            if (e.KeyCode == Keys.Return)
            {
                tabControl.SelectTab(tbpTranDetails);
                dgvProducts.Select();
                dgvProducts.Rows[0].Cells[PDC.Product].Selected = true;

                e.SuppressKeyPress = true;
            }
        }

        private void dgvProducts_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // As in the stock transfer and production windows, the product picker laid over the
            // product cell goes as soon as another column is entered, so the picked name shows.
            if (rcmbProducts.Visible && e.ColumnIndex != PDC.Product)
            {
                rcmbProducts.SelectionFormObject.Visible = false;
                rcmbProducts.Visible = false;
            }

            // In read mode, or when cell entry did not come from a focused grid, no picker is
            // opened. The product picker is still hidden first.
            if (_fmCurrentFormMode == FormMode.ReadRecord || !dgvProducts.Focused)
                return;

            if (e.ColumnIndex == PDC.Product)
            {
                // Load Product Virtual Cache
                if (_bolShowProductBalance)
                {

                    // The product cache is rebuilt only when the selected location differs from
                    // the cache's own location. For example, location 5 against a cache built for
                    // 3 updates the filter, reloads the cache and resizes the virtual grid.
                    MyItem miLocation = cmbLocation.SelectedItem as MyItem;
                    if (miLocation != null && miLocation.MyLong != _productCache.ZeroBasedLocationID)
                    {
                        _productCache.UpdateFilterOnLocationChange(miLocation.MyLong);
                        _productCache.ReloadCache();
                        SetVirtualProductGridRow(_productCache.TotalRecordExists);
                    }
                }

                // Arranging Search criteria selection box 
                rcmbProducts.Height = dgvProducts.CurrentRow.Height;
                rcmbProducts.Width = dgvProducts.Columns[PDC.Product].Width;
                // The picker is sized and placed exactly over the product cell, so it seems to
                // edit the cell in place.
                rcmbProducts.Location = dgvProducts.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location;
                rcmbProducts.Visible = true;

                MyItem poProduct = dgvProducts[e.ColumnIndex, e.RowIndex].Value as MyItem;
                DataGridView dgvevProducts = rcmbProducts.DataGridsObject;
                if (poProduct != null)
                {
                    rcmbProducts.Text1 = poProduct.MyString;
                    // GetRowSL finds the product's position in the cache by PID. The picker's
                    // column 5 is compared with the product ID before that row is selected, and a
                    // mismatch falls back to row 0. A position beyond the loaded rows makes the
                    // cache reload first.
                    int iProductRowSL = _productCache.GetRowSL("PID", poProduct.MyLong.ToString());
                    if (iProductRowSL >= 0)
                    {
                        if (iProductRowSL < dgvevProducts.RowCount)
                        {
                            if (dgvevProducts[5, iProductRowSL].Value.ToString() == poProduct.MyLong.ToString())
                                dgvevProducts[0, iProductRowSL].Selected = true;
                            else
                                dgvevProducts[0, 0].Selected = true;
                        }
                        else
                        {
                            _productCache.ReloadCache();
                            SetVirtualProductGridRow(_productCache.TotalRecordExists);

                            if (dgvevProducts[5, iProductRowSL].Value.ToString() == poProduct.MyLong.ToString())
                                dgvevProducts[0, iProductRowSL].Selected = true;
                            else
                                dgvevProducts[0, 0].Selected = true;
                        }
                    }
                    else
                    {
                        dgvevProducts[0, 0].Selected = true;
                    }
                }
                else
                {
                    rcmbProducts.Text1 = "";
                    dgvevProducts[0, 0].Selected = true;
                }

                rcmbProducts.ShowSelectionPopup();
            }
            else if (e.ColumnIndex == PDC.Ledger)
            {
                // The ledger picker opens only when it has at least one row. The current ledger is
                // selected by matching the ID column, and an empty cell matches "0".
                if (rcmbLedger.DataGridsObject.Rows.Count >= 1)
                {

                    // Arranging Search criteria selection box 
                    rcmbLedger.Height = dgvProducts.CurrentRow.Height;
                    rcmbLedger.Width = dgvProducts.Columns[PDC.Ledger].Width;
                    rcmbLedger.Location = dgvProducts.GetCellDisplayRectangle(PDC.Ledger, e.RowIndex, false).Location;
                    rcmbLedger.Visible = true;

                    // Setting row index for combo box selection
                    MyItem mi = dgvProducts.CurrentCell.Value as MyItem;
                    if (mi != null)
                    {
                        rcmbLedger.Text1 = mi.MyString;
                        DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, mi.MyLong.ToString(), DGVLedger.ID);
                    }
                    else
                    {
                        rcmbLedger.Text1 = "";
                        DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, "0", DGVLedger.ID);
                    }

                    rcmbLedger.ShowSelectionPopup();
                }
            }
            else if (e.ColumnIndex == PDC.CostCenter)
            {
                // Nothing happens when the cost-center feature is off. If the row has no ledger,
                // or its ledger is not flagged CostCenterEnabled, the cell is cleared. So a cost
                // center stays only on rows whose ledger allows one.
                if (!CachedCompanySetting.Default.FeatureEnabledCostCenter)
                {
                    return;
                }

                MyItem ledger = dgvProducts.Rows[e.RowIndex].Cells[PDC.Ledger].Value as MyItem;
                if (ledger == null || !ledger.GetDicBoolValue("CostCenterEnabled"))
                {
                    dgvProducts.CurrentCell.Value = null;
                    return;
                }


                // Works like the ledger picker: it opens only when it has rows, and selection
                // matches the ID, with "0" for an empty cell.
                if (rcmbCostCenter.DataGridsObject.Rows.Count >= 1)
                {
                    // Arranging Search criteria selection box 
                    rcmbCostCenter.Height = dgvProducts.CurrentRow.Height;
                    rcmbCostCenter.Width = dgvProducts.Columns[PDC.CostCenter].Width;
                    rcmbCostCenter.Location = dgvProducts.GetCellDisplayRectangle(PDC.CostCenter, e.RowIndex, false).Location;
                    rcmbCostCenter.Visible = true;

                    // Setting row index for combo box selection
                    MyItem mi = dgvProducts.CurrentCell.Value as MyItem;
                    if (mi != null)
                    {
                        rcmbCostCenter.Text1 = mi.MyString;
                        DGVUtil.SetSelectedDGVRow(rcmbCostCenter.DataGridsObject, mi.MyLong.ToString(), DGVCostCenter.ID);
                    }
                    else
                    {
                        rcmbCostCenter.Text1 = "";
                        DGVUtil.SetSelectedDGVRow(rcmbCostCenter.DataGridsObject, "0", DGVCostCenter.ID);
                    }

                    rcmbCostCenter.ShowSelectionPopup();
                }
            }
            else
            {
                // For any other column, the ledger picker is hidden, or else the cost-center
                // picker. Because of the else-if, only one of them is hidden per entry.
                if (rcmbLedger.Visible)
                {
                    rcmbLedger.SelectionFormObject.Visible = false;
                    rcmbLedger.Visible = false;
                }
                else if (rcmbCostCenter.Visible)
                {
                    rcmbCostCenter.SelectionFormObject.Visible = false;
                    rcmbCostCenter.Visible = false;
                }
            }
        }

        private void dgvProducts_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == PDC.QuantityValue)
            {
                // The quantity cell's color is reset only while a negative-balance check is
                // enabled, either per row or on save.
                if (!_bolCheckRowBalanceNegative && !_bolCheckBalanceNegativeOnSave)
                    return;

                int rowID = e.RowIndex;
                DGVUtil.ResetCellColor(dgvProducts[PDC.QuantityValue, rowID]);
            }

            if (e.ColumnIndex == PDC.Unit)
            {
                MyItem mi = dgvProducts[PDC.Unit, e.RowIndex].Value as MyItem;
                if (mi != null)
                {
                    // The conversion factor of the unit selected before the edit is recorded in
                    // the cell's Tag: 1 for the primary unit, or for example 12 for a secondary
                    // unit with factor 12.
                    dgvProducts[PDC.Unit, e.RowIndex].Tag = mi.GetDicDoubleValue("ConvF");
                }
            }
        }

        #endregion
        /// <summary>
        /// The copy count comes either from a prompt or straight from the company setting. Preview
        /// passes false as the last argument, while printing relies on that parameter's default.
        /// </summary>
        private void PrintOrDisplayVoucher(long iActualDoc, bool bolPreviewOnly = false)
        {
            int iCopyCount;

            // When prompting is enabled, the copy count is asked for, prefilled with the configured
            // count. Cancelling it aborts printing entirely.
            if (CachedCompanySetting.Default.IssueVoucherPromptPrintCopy)
            {
                // The copy dialog is created once and reused. It is prefilled with the configured
                // count each time it is shown, and cancelling it prints nothing.
                if (_frmPrintCopy == null)
                {
                    _frmPrintCopy = new NumberSelectionDialog();
                }

                _frmPrintCopy.ResultValue = CachedCompanySetting.Default.IssueVoucherPrintCopy;
                if (_frmPrintCopy.ShowDialog(this) == DialogResult.OK)
                {
                    iCopyCount = Convert.ToInt32(_frmPrintCopy.ResultValue);
                }
                else
                    return;
            }
            else
                iCopyCount = CachedCompanySetting.Default.IssueVoucherPrintCopy;

            if (bolPreviewOnly)
                DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iCopyCount, CachedCompanySetting.Default.IssueVoucherTemplateFile, DocumentType.IssueVoucher, false);
            else
                DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iCopyCount, CachedCompanySetting.Default.IssueVoucherTemplateFile, DocumentType.IssueVoucher);
        }
    }
}
