/*
 * Shows, styles and drives a stock transfer document form. SetReadModeData takes one header row
 * from navigation data, fills the header controls, turns edit and delete on or off from the period
 * lock and privileges, then queries the item lines and rebuilds the product grid, including each
 * row's unit choices. SetPreferenceStyle applies preference fonts and a named theme, then
 * recolours controls for the current form mode through SetControlColorByFormMode, so _theme must
 * be assigned before that call. AddUpdateBatchData writes batch movements through a command
 * supplied by the caller. The button handlers switch _fmCurrentFormMode and call the shared
 * navigate, load, prepare-mode, save and delete methods.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using System.Data.SqlClient;
using WELMERIO;
using WELMERIO.Data.Structure;

using WELMERIO.Core;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Custom;

namespace WELMERIO.Forms.Transaction
{
    public partial class StockTransferDoc : FormExtended
    {
        /// <summary>
        /// Fills the form from row 0 of the navigation table only, so the table must hold at least
        /// one row. Item lines are loaded separately by document id.
        /// </summary>
        private void SetReadModeData(DataTable dtDocLevelNavigationData)
        {
            string s;
            double d;
            long iDocNo;

            // The numeric id is kept for the item query below and in txtDocNo.Tag.
            iDocNo = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iDocNo"]);

            txtDocNo.Text = dtDocLevelNavigationData.Rows[0]["vDocNo"].ToString();
            // Tag holds the numeric document id while Text holds the display number. The print,
            // delete, cancel and edit handlers read the id back from this Tag.
            txtDocNo.Tag = iDocNo;
            txtDocSeries.Text = dtDocLevelNavigationData.Rows[0]["vDocSeries"].ToString();
            txtRefNo.Text = dtDocLevelNavigationData.Rows[0]["vRefNo"].ToString();
            // The date column is read as text and passed through RUtility.GetValidDate before it
            // is shown.
            dtpDocDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString());

            // In a locked period, edit and delete are turned off whatever the user's privileges.
            // Otherwise each button follows its own privilege flag.
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
            {
                lblTranPeriodLockMsg.Visible = true;
                FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
            }
            else
            {
                lblTranPeriodLockMsg.Visible = false;
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
            }

            // An empty location name selects the combo's first entry instead of setting Text.
            s = dtDocLevelNavigationData.Rows[0]["vSrcLocation"].ToString();
            if (s.Length == 0)
                cmbSourceLocation.SelectedIndex = 0;
            else
                cmbSourceLocation.Text = s;

            s = dtDocLevelNavigationData.Rows[0]["vDestLocation"].ToString();
            if (s.Length == 0)
                cmbDestinationLocation.SelectedIndex = 0;
            else
                cmbDestinationLocation.Text = s;

            txtRemarks.Text = dtDocLevelNavigationData.Rows[0]["vRemarks"].ToString();


            s = dtDocLevelNavigationData.Rows[0]["vUserID"].ToString().Trim();
            lblDocUID.Text = s;

            d = Convert.ToDouble(dtDocLevelNavigationData.Rows[0]["dDocTotal"]);
            lblNetBalanceAmount.Text = d.ToString("0.00");

            // Clears the grid first so rows from the previously shown document do not remain, and
            // so data row k lands in grid row k below.
            dgvProducts.Rows.Clear();

            // Joins each line with its item, the unit chosen on the line, and the item's primary
            // and secondary units. Because these are inner joins, a line is returned only when all
            // four matches exist. Ordering by iSL keeps the stored line order in the grid.
            StringBuilder strSQL = new StringBuilder();
            strSQL.AppendLine("SELECT IST.iSL,");
            strSQL.AppendLine("   IST.iItemCode,");
            strSQL.AppendLine("   I.vBarcode,");
            strSQL.AppendLine("   I.vItemFullName,");
            strSQL.AppendLine("   IST.dQty,");
            strSQL.AppendLine("   IST.iUnitCode,");
            strSQL.AppendLine("   Units.vUnitName,");
            strSQL.AppendLine("   I.iPUnitCode,");
            strSQL.AppendLine("   PUnit.vUnitName AS vPUnitName,");
            strSQL.AppendLine("   I.iSUnitCode,");
            strSQL.AppendLine("   SUnit.vUnitName AS vSUnitName,");
            strSQL.AppendLine("   I.dUnitConvFactor,");
            strSQL.AppendLine("   IST.dRate,");
            strSQL.AppendLine("   IST.dAmount,");
            strSQL.AppendLine("   IST.vDescription,  ");
            strSQL.AppendLine("   I.bolPurDefaultUnitPrimary,");
            strSQL.AppendLine("   I.bolBatchEnabled,");
            strSQL.AppendLine("   IST.dNetQtyPU");
            strSQL.AppendLine("FROM InterStockTransferItems AS IST");
            strSQL.AppendLine("INNER JOIN Items AS I");
            strSQL.AppendLine("   ON IST.iItemCode = I.iItemCode");
            strSQL.AppendLine("INNER JOIN Units");
            strSQL.AppendLine("   ON IST.iUnitCode = Units.iUnitCode");
            strSQL.AppendLine("INNER JOIN Units AS PUnit");
            strSQL.AppendLine("   ON I.iPUnitCode = PUnit.iUnitCode");
            strSQL.AppendLine("INNER JOIN Units AS SUnit");
            strSQL.AppendLine("   ON I.iSUnitCode = SUnit.iUnitCode");
            strSQL.AppendLine("WHERE (IST.iDocNo = @iDocNo)");
            strSQL.AppendLine("ORDER BY IST.iSL");
            s = strSQL.ToString();

            SqlCommand cmd = new SqlCommand(s);
            cmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;

            // Lines are read into a DataTable that is disposed once the grid is filled.
            DataTable dtItemsList = _dbh.GetInitedDataTableObject(cmd, true);

            // With no lines, only the last grid row gets its defaults, and the method returns
            // before any total or row is filled.
            if (dtItemsList == null || dtItemsList.Rows.Count == 0)
            {
                SetDGVProductDefaultCellValue(dgvProducts.Rows.Count - 1);
                return;
            }

            // The quantity sum is rounded to three decimals, e.g. 2.5 + 1.0004 = 3.5004 is shown
            // as "3.5".
            if (_bolShowQtyTotal)
            {
                //calculate total qty
                d = Math.Round(Convert.ToDouble(dtItemsList.Compute("SUM(dQty)", "")), 3);
                lblQtyTotal.Text = d.ToString();
            }

            // Adds all rows in one call so each loop pass can address its row by index k.
            dgvProducts.Rows.Add(dtItemsList.Rows.Count);

            for (int k = 0; k < dtItemsList.Rows.Count; k++)
            {
                string sPUnitName = "", sSUnitName = "";
                long lUnitCode;
                MyItem myiItem;

                dgvProducts.Rows[k].Cells[PDC.SL].Value = dtItemsList.Rows[k]["iSL"];
                dgvProducts.Rows[k].Cells[PDC.BarcodeSearch].Value = dtItemsList.Rows[k]["vBarcode"];

                // Here lUnitCode holds the item code. The variable is reused for unit codes
                // further down.
                lUnitCode = Convert.ToInt64(dtItemsList.Rows[k]["iItemCode"]);
                s = dtItemsList.Rows[k]["vItemFullName"].ToString();
                // The product cell stores a MyItem pairing the item name with its code, plus a
                // "Batchable" flag taken from bolBatchEnabled.
                myiItem = new MyItem(s, lUnitCode);
                myiItem.SetDictionaryValue("Batchable", dtItemsList.Rows[k]["bolBatchEnabled"]);

                dgvProducts.Rows[k].Cells[PDC.Product].Value = myiItem;

                dgvProducts.Rows[k].Cells[PDC.QuantityValue].Value = dtItemsList.Rows[k]["dQty"];

                // Each row's unit combo is built from that item's own units. The primary unit is
                // always Items[0] with ConvF 1. The secondary unit is added as Items[1] with ConvF
                // dUnitConvFactor. AddUpdateBatchData relies on this order.
                DataGridViewComboBoxCell cmbUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.Unit, k];
                sPUnitName = dtItemsList.Rows[k]["vPUnitName"].ToString();
                lUnitCode = Convert.ToInt64(dtItemsList.Rows[k]["iPUnitCode"]);

                myiItem = new MyItem(sPUnitName, lUnitCode);
                myiItem.SetDictionaryValue("ConvF", 1);
                cmbUnit.Items.Add(myiItem);

                lUnitCode = Convert.ToInt64(dtItemsList.Rows[k]["iSUnitCode"]);

                // myiItem still holds the primary unit here. When the secondary code equals the
                // primary, no second entry is added and the combo has one item.
                if (myiItem.MyLong != lUnitCode)
                {
                    sSUnitName = dtItemsList.Rows[k]["vSUnitName"].ToString();
                    myiItem = new MyItem(sSUnitName, lUnitCode);
                    myiItem.SetDictionaryValue("ConvF", dtItemsList.Rows[k]["dUnitConvFactor"]);
                    cmbUnit.Items.Add(myiItem);
                }

                //select the item which was selected by the user
                s = dtItemsList.Rows[k]["vUnitName"].ToString();

                // If neither name matches, a warning is logged and the unit cell is left without a
                // value.
                if (s.Equals(sPUnitName))
                    cmbUnit.Value = cmbUnit.Items[0];
                else if (s.Equals(sSUnitName))
                    cmbUnit.Value = cmbUnit.Items[1];
                else
                    Program.LogEvent("Could not found the user selected unit for the transfer items\r\n\r\nIf this warning occurs then the program should be updated to not to store unit codes for stock transfer items rather it could store whether primary or secondary unit is selected, although this could also cause problem if primary and secondary unit is changed to same type.", REventType.iTWarning,
                                     MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                dgvProducts.Rows[k].Cells[PDC.Rate].Value = dtItemsList.Rows[k]["dRate"];

                dgvProducts.Rows[k].Cells[PDC.ProductValue].Value = dtItemsList.Rows[k]["dAmount"];

                dgvProducts.Rows[k].Cells[PDC.Description].Value = dtItemsList.Rows[k]["vDescription"];
            }

            // After the rows are filled, the grid's last row gets its default cell values, as in
            // the empty case above.
            SetDGVProductDefaultCellValue(dgvProducts.Rows.Count - 1);
            dtItemsList.Dispose();
        }

        /// <summary>
        /// Derives fonts from the preference default font. Navigation buttons and the large labels
        /// use size + 3 (e.g. 9pt becomes 12pt). Key values are bold. Then the named theme's
        /// colours are applied panel by panel.
        /// </summary>
        private void SetPreferenceStyle()
        {
            this.Font = PreferenceSetting.Default.DefaultFont;

            Font fontX5 = new Font(cmdGoPrev.Font.FontFamily, PreferenceSetting.Default.DefaultFont.Size + 3);
            cmdGoFirst.Font = fontX5;
            cmdGoPrev.Font = fontX5;
            cmdGoNext.Font = fontX5;
            cmdGoLast.Font = fontX5;
            cmdFindTran.Font = fontX5;
            cmdReprintVoucher.Font = fontX5;
            cmdVoucherPrintPreview.Font = fontX5;

            Font fontBold = new Font(PreferenceSetting.Default.DefaultFont, FontStyle.Bold);
            txtDocNo.Font = fontBold;
            colQty.DefaultCellStyle.Font = fontBold;//this setting is here not with other grid, since this is always default
            lblInfoStoreVal.Font = fontBold;

            Font fontX3 = new Font(PreferenceSetting.Default.DefaultFont.FontFamily, PreferenceSetting.Default.DefaultFont.Size + 3);
            lblQtyTotalCaption.Font = fontX3;

            Font fontX3Bold = new Font(PreferenceSetting.Default.DefaultFont.FontFamily, PreferenceSetting.Default.DefaultFont.Size + 3, FontStyle.Bold);
            lblTopInfo.Font = fontX3Bold;
            lblQtyTotal.Font = fontX3Bold;
            lblNetBalanceAmount.Font = fontX3Bold;

            //theme setting
            ThemeClassInfo theme = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.InterStockDocThemeName);

            _theme = null; //remove old theme
            _theme = theme.GetIDocumentThemeInterface();
            //------------------------- top navigation panel ---------------------------
            tlpTopButtons.BackColor = _theme.NavPanBack;

            cmdGoFirst.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoPrev.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoNext.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoLast.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdFindTran.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdReprintVoucher.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdVoucherPrintPreview.ForeColor = _theme.NavPanNavigationButtonFore;
            lblNavigation.ForeColor = _theme.NavPanPositionTextFore;
            lblTopInfo.ForeColor = _theme.NavPanDocTitleFore;

            cmdAdd.ForeColor = _theme.NavPanCommandButtonFore;
            cmdAddOption.ForeColor = _theme.NavPanCommandButtonFore;
            cmdEdit.ForeColor = _theme.NavPanCommandButtonFore;
            cmdDelete.ForeColor = _theme.NavPanCommandButtonFore;
            cmdCancel.ForeColor = _theme.NavPanCommandButtonFore;

            //------------------------ node panel for process --------------------------
            tlpTopInputs.BackColor = _theme.DocTopLevelBack;
            tlpTopInputs.ForeColor = _theme.DocTopLevelFore;

            //------------------------- data grid panel --------------------------

            this.BackColor = _theme.GridBack;
            tlpMiddle.BackColor = _theme.GridBack;

            tbpProductDetails.BackColor = _theme.GridBack;

            dgvProducts.BackgroundColor = _theme.GridBack;
            dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvProducts.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvProducts.GridColor = _theme.GridLineColor;
            dgvProducts.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvProducts.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            colQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;

            dgvBatchInfo.BackgroundColor = _theme.GridBack;
            dgvBatchInfo.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvBatchInfo.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvBatchInfo.GridColor = _theme.GridLineColor;
            dgvBatchInfo.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvBatchInfo.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            //---------------------- side info panel -------------------------------
            tlpInfoPan.BackColor = _theme.SideInfoPanBack;
            tlpInfoPan.ForeColor = _theme.SideInfoPanFore;

            //-------------------------- Save Panel --------------------------------
            tlpNetBal.BackColor = _theme.SavePanBack;

            chkConfirmation.ForeColor = _theme.SavePanAlertFore;
            lblDocUID.ForeColor = _theme.SavePanUserFore;

            cmdSave.ForeColor = _theme.SavePanCommandButtonFore;
            cmdSavePrint.ForeColor = _theme.SavePanCommandButtonFore;

            //------------------------- loading panel ---------------------------

            ldrProgress.ForeColor = _theme.LoadingFore;
            ldrProgress.BackColorLowerPanel = _theme.LoadingBorder;
            ldrProgress.BackColorTableLayout = _theme.LoadingBody;

            // Mode-dependent background colours come from the new theme, so they are reapplied
            // after _theme is replaced.
            SetControlColorByFormMode(_fmCurrentFormMode);

            // Lets the product combo's popup use the same theme colours.
            ControlPreference.SetRComboBoxPopupColor(_theme, rcmbProducts);
        }

        /// <summary>
        /// In read mode every listed input type gets the read-only background regardless of its own
        /// flags. In other modes each control's own ReadOnly, ReadOnlyMode or Enabled state picks
        /// the colour. Grid columns follow the same split.
        /// </summary>
        private void SetControlColorByFormMode(FormMode fmMode)
        {
            if (fmMode == FormMode.ReadRecord)
            {
                foreach (Control cCurrentCtrl in tlpTopInputs.Controls)
                {
                    // Controls of any other type keep their current colours in read mode.
                    if (cCurrentCtrl is TextBox || cCurrentCtrl is DateTimeWriterPicker || cCurrentCtrl is RComboBox || cCurrentCtrl is ComboBox)
                    {
                        cCurrentCtrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                }

                //set product datagrid readmode style
                foreach (DataGridViewColumn dgvColumn in dgvProducts.Columns)
                {
                    dgvColumn.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }
            }
            else
            {
                // The type checks run in order, and each match ends with continue. A control
                // matching an earlier branch therefore never reaches the plain ComboBox branch.
                foreach (Control cCurrentCtrl in tlpTopInputs.Controls)
                {
                    if (cCurrentCtrl is TextBox)
                    {
                        if (((TextBox)cCurrentCtrl).ReadOnly)
                            cCurrentCtrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        else
                            cCurrentCtrl.BackColor = _theme.DocTopLevelControlBack;
                        continue;
                    }
                    else if (cCurrentCtrl is DateTimeWriterPicker)
                    {
                        if (((DateTimeWriterPicker)cCurrentCtrl).ReadOnly)
                            cCurrentCtrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        else
                            cCurrentCtrl.BackColor = _theme.DocTopLevelControlBack;
                        continue;
                    }
                    else if (cCurrentCtrl is RComboBox)
                    {
                        if (((RComboBox)cCurrentCtrl).ReadOnlyMode)
                            cCurrentCtrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        else
                            cCurrentCtrl.BackColor = _theme.DocTopLevelControlBack;
                        continue;
                    }
                    else if (cCurrentCtrl is VComboBox)
                    {
                        if (((VComboBox)cCurrentCtrl).ReadOnlyMode)
                            cCurrentCtrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        else
                            cCurrentCtrl.BackColor = _theme.DocTopLevelControlBack;
                        continue;
                    }
                    else if (cCurrentCtrl is ComboBox && cCurrentCtrl.Enabled)
                    {
                        cCurrentCtrl.BackColor = _theme.DocTopLevelControlBack;
                        continue;
                    }
                }

                //set product datagrid design mode style
                foreach (DataGridViewColumn dgvColumn in dgvProducts.Columns)
                {
                    if (dgvColumn.ReadOnly)
                        dgvColumn.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                    else
                        dgvColumn.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                }
            }
        }

        /// <summary>
        /// For each grid row with batch data, posts the same row twice through the caller's
        /// command: once for the source location and once for the destination. All writes therefore
        /// run on that command's connection and any transaction it carries.
        /// </summary>
        private void AddUpdateBatchData(SqlCommand sqlTranEnabledCmd, long iDocNo, MyItem myiSourceLocation, MyItem myiDestLocation)
        {
            MyItem myiUnit;
            ProductGridRowData tmpProductRow;
            ProductBatchTransaction productBatch;
            double dPUnitConvF, dSUnitConvF;

            // The bound is the grid's new-row index, so the uncommitted new row is skipped. If the
            // grid has no new row, NewRowIndex is -1 and no row is posted.
            for (int k = 0; k < dgvProducts.NewRowIndex; k++)
            {
                // Only rows whose quantity cell Tag holds a ProductBatchTransaction are posted.
                // Other rows are skipped entirely.
                productBatch = dgvProducts[PDC.QuantityValue, k].Tag as ProductBatchTransaction;

                if (productBatch != null)
                {
                    //get product unit
                    DataGridViewComboBoxCell cmbUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.Unit, k];
                    myiUnit = cmbUnit.Value as MyItem;
                    // The selected unit's ConvF is 1 for the primary unit and dUnitConvFactor for
                    // the secondary. Example: Box primary and Piece secondary with factor 12.
                    // Choosing Piece gives dPUnitConvF 12 and dSUnitConvF 12. Choosing Box gives 1
                    // and 12. With one unit, dSUnitConvF defaults to 1.
                    dPUnitConvF = myiUnit.GetDicDoubleValue("ConvF");

                    if (cmbUnit.Items.Count > 1)
                        dSUnitConvF = ((MyItem)cmbUnit.Items[1]).GetDicDoubleValue("ConvF");
                    else
                        dSUnitConvF = 1;

                    // The serial comes from the SL cell's formatted text, which must convert to an
                    // int. The row object starts with the source location id.
                    tmpProductRow = new ProductGridRowData(Convert.ToInt32(dgvProducts[PDC.SL, k].FormattedValue),
                                                    myiSourceLocation.MyLong,
                                                    ((MyItem)dgvProducts[PDC.Product, k].Value).MyLong,
                                                    productBatch,
                                                    myiUnit.MyLong, dPUnitConvF,
                                                    myiUnit.MyLong, dPUnitConvF,
                                                    dSUnitConvF);

                    // First posting is for the source location, with -1 in the argument just
                    // before the row object.
                    DocDBOperation.AddProductBatchWithTransaction(sqlTranEnabledCmd,
                                                                    DocumentType.InterStockTransfer,
                                                                    iDocNo,
                                                                    iDocNo,
                                                                    dtpDocDate.Value,
                                                                    -1,
                                                                    tmpProductRow,
                                                                    _iMasterTxtCount, _iMasterNumCount,
                                                                    _iTranTxtCount, _iTranNumCount);

                    //put other location
                    tmpProductRow.iLocationID = myiDestLocation.MyLong;

                    // Second posting is for the destination location, with 1 in place of -1.
                    DocDBOperation.AddProductBatchWithTransaction(sqlTranEnabledCmd,
                                                                    DocumentType.InterStockTransfer,
                                                                    iDocNo,
                                                                    iDocNo,
                                                                    dtpDocDate.Value,
                                                                    1,
                                                                    tmpProductRow,
                                                                    _iMasterTxtCount, _iMasterNumCount,
                                                                    _iTranTxtCount, _iTranNumCount);
                }
            }

            // After all rows are posted, the parameters are cleared and the stored procedure
            // DeleteNoTransactionBatchMaster runs with no parameters on the same command.
            // CommandType is then set back to Text for the caller's later statements.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = "DeleteNoTransactionBatchMaster";
            sqlTranEnabledCmd.CommandType = CommandType.StoredProcedure;
            sqlTranEnabledCmd.ExecuteNonQuery();
            sqlTranEnabledCmd.CommandType = CommandType.Text;
        }

        #region ----- MENU EVENTS ------

        #region FileEvents

        /// <summary>
        /// Each navigation button passes the confirmation checkbox state on to NavigateRecord.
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

        private void cmdFindTran_Click(object sender, EventArgs e)
        {
            try
            {
                // The search dialog is created once and reused. The handler is attached only at
                // creation, so it is never subscribed twice.
                if (_frmDocSearch == null)
                {
                    _frmDocSearch = new DocumentSearch(
                                                "ID",
                                                _theme,
                                                new DocSearchFilter[] { _docSearchFilterDocNo, 
                                                                    _docSearchFilterRefNo, 
                                                                    _docSearchFilterDocDate, 
                                                                    _docSearchFilterDocSourceLocation, 
                                                                    _docSearchFilterDocDestinationLocation });
                    _frmDocSearch.DocSearchEventHandler += new DocumentSearch.DocSearchHandler(DocSearch_DocSearchEventHandler);
                }

                // PointToScreen of (0,0) gives the button's top-left on screen. Adding its height
                // opens the dialog just below the button.
                Point pt = new Point();
                pt = cmdFindTran.PointToScreen(pt);
                pt.Y = pt.Y + cmdFindTran.Size.Height;
                _frmDocSearch.Location = pt;

                // A document is loaded only when the dialog returns OK with a positive id.
                if (_frmDocSearch.ShowDialog(this) == DialogResult.OK)
                {
                    long lDocID;
                    lDocID = _frmDocSearch.SelectedDocID;
                    if (lDocID > 0)
                        LoadDocumentByDocumentID(lDocID, true);
                }
            }
            catch (Exception err)
            {
                // The error is shown to the user. The logged text also includes the inner
                // exception message when there is one.
                Msg.ShowError(err.Message);
                StringBuilder sb = new StringBuilder(err.Message);

                if (err.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(err.InnerException.Message);
                }

                Program.LogEvent(sb.ToString(), REventType.iTError,
                                 MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }

        }

        private void cmdVoucherPrintPreview_Click(object sender, EventArgs e)
        {
            // The id comes from txtDocNo.Tag. Anything below 1, including no document loaded, is
            // rejected with a warning.
            long lCurrentRecordID = MyCore.GetLong(txtDocNo.Tag);

            if (lCurrentRecordID < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }

            // Preview passes true here, while reprint passes false.
            PrintOrDisplayVoucher(lCurrentRecordID, true);
        }

        private void cmdReprintVoucher_Click(object sender, EventArgs e)
        {
            long lCurrentRecordID = MyCore.GetLong(txtDocNo.Tag);

            if (lCurrentRecordID < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }

            PrintOrDisplayVoucher(lCurrentRecordID, false);
        }
        #endregion

        #region EditEvents

        /// <summary>
        /// Switches to add mode only if InitComponetFromDBIfRequired succeeds; otherwise the
        /// document is disabled. The date is limited to the financial year and starts at a valid
        /// date for now.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            cmbSourceLocation.SelectedIndex = 0;

            if (InitComponetFromDBIfRequired(FormMode.AddRecord))
            {
                _fmCurrentFormMode = FormMode.AddRecord;
                PrepareComponentsCurrentMode();

                dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

                // The lock test uses the current clock time, not the picker value. Without
                // date-change privilege, the form returns to read mode on the last document. With
                // it, adding continues and a warning is shown only when confirmations are on.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
                {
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

                // Focus goes to the first usable input: the series box if it can take focus, then
                // the date if the user may change it, otherwise the source location.
                if (txtDocSeries.CanSelect)
                    txtDocSeries.Select();
                else if (_bolDateChangePrivilegeAvailable)
                    dtpDocDate.Select();
                else
                    cmbSourceLocation.Select();

            }
            else
                EnableDisableDocument(false);
        }

        /// <summary>
        /// Works out where to show the add-options menu, just below the button.
        /// </summary>
        private void cmdAddOption_Click(object sender, EventArgs e)
        {
            //convert the palcelocation of Add button into main form coordinate
            Point pdtHelpMenu = cmdAddOption.Location;
            // Example: a button at (10,5), 25 high, inside a panel at (100,40) gives (10,30), then
            // (110,70) in form client coordinates.
            pdtHelpMenu.Offset(0, cmdAddOption.Height);

            Control ctrl;

            //loop till control parent reaches null or this'parent is reached
            for (ctrl = cmdAddOption.Parent; (ctrl != null && ctrl != this); ctrl = ctrl.Parent)
                pdtHelpMenu.Offset(ctrl.Location);

            //convert into screen coordinate
            Point pdtHelpMenuScreen = PointToScreen(pdtHelpMenu);

            //show the context menu
            ctxmnuAddOptions.Show(pdtHelpMenuScreen);
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (InitComponetFromDBIfRequired(FormMode.UpdateRecord))
            {
                _fmCurrentFormMode = FormMode.UpdateRecord;
                PrepareComponentsCurrentMode();

                dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();

                // When cmbSourceLocation.Tag holds true, both location combos are disabled for
                // this edit. A null Tag converts to false.
                if (Convert.ToBoolean(cmbSourceLocation.Tag))
                {
                    cmbSourceLocation.Enabled = false;
                    cmbDestinationLocation.Enabled = false;
                }

                if (_bolDateChangePrivilegeAvailable)
                    dtpDocDate.Select();
                else
                    cmbSourceLocation.Select();
            }
            else
                EnableDisableDocument(false);
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            long lCurrentRecordID = MyCore.GetLong(txtDocNo.Tag);
            string sCurrentRecordNo = txtDocNo.Text;

            // With no valid loaded id, delete returns silently without asking.
            if (lCurrentRecordID < 1)
            {
                return;
            }

            if (Msg.AskQuestion("Are you sure to delete the Document No. " + sCurrentRecordNo + "?") != DialogResult.Yes)
            {
                return;
            }

            if (DeleteDocument(lCurrentRecordID))
            {
                if (chkConfirmation.Checked)
                {
                    Msg.ShowInfo("The Stock Transfer Document No. " + sCurrentRecordNo + " is deleted");
                }

                // In single-document mode the form closes with OK after a delete. Otherwise it
                // returns to read mode and moves on to another document.
                if (_bolSingleDocMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    //update first page of products for accurate stock balance
                    if (_bolShowProductBalance)
                        ReloadFirstPageProductCache();

                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareComponentsCurrentMode();

                    // The deleted id is kept in the Tag so next-or-last can find the neighbouring
                    // document from that position.
                    txtDocNo.Tag = lCurrentRecordID;//assign the deleted record no for navigation purpose

                    // False is passed here, as in the other programmatic navigations in this file,
                    // rather than the checkbox state.
                    NavigateRecord(RecordNavigation.MoveNextOrLast, false);
                    tabControl.SelectTab(tbpProductDetails);
                    cmdAdd.Focus();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only when confirmations are on. In single-document mode the form
        /// just closes. Add mode returns to the last document. Update mode reloads the same id from
        /// txtDocNo.Tag, discarding unsaved edits. In read mode nothing else happens.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            if (chkConfirmation.Checked)
            {
                if (Msg.AskQuestion("Are you sure to cancel current operation?") != DialogResult.Yes)
                {
                    return;
                }
            }

            if (_bolSingleDocMode)
            {
                Close();
                return;
            }

            txtDocNo.Select();

            switch (_fmCurrentFormMode)
            {
                case FormMode.AddRecord:
                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareRecordReadingMode();

                    NavigateRecord(RecordNavigation.MoveLast, false);

                    cmdAdd.Focus();
                    break;

                case FormMode.UpdateRecord:

                    // The id is read before the mode switch, and the same document is then
                    // reloaded from the database.
                    long lCurrentRecordID = Convert.ToInt64(txtDocNo.Tag);

                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareRecordReadingMode();

                    LoadDocumentByDocumentID(lCurrentRecordID, true);
                    cmdAdd.Focus();

                    break;
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Passes false to SaveDocument, the shared save routine.
            SaveDocument(false);
        }

        #endregion

        #endregion
    }
}
