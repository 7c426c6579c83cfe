/*
 * Styles, loads, saves, prints and fills the rows of a form that lists produced items in one grid
 * and consumed items in a second grid. SetPreferenceStyle loads fonts and the theme object _theme,
 * and SetControlColorByFormMode reads that same object, so the theme must exist before any mode
 * colouring. SaveDocument inserts or updates, then may print the voucher, reset the form and
 * reload the product cache; after an update it reloads the saved document read-only through
 * LoadDocumentByDocumentID. Rows are filled either from a SelectedProductDetails result or from a
 * produced item's formula, and both put the primary unit first in the unit combo with ConvF 1.
 * Balance checks and product lookups run on background workers and are skipped while their worker
 * is busy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using WELMERIO.Core.RUtil;
using System.Drawing;
using System.Windows.Forms;

using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Controls.Custom;
using WELMERIO.Forms.Transaction;
using WELMERIO.Core.DocTran;

namespace WELMERIO.Forms
{
    public partial class ProductionConsumptionDoc : FormExtended
    {
        /// <summary>
        /// Applies the font sizes and the colour theme chosen in preferences, then the control
        /// colours for the current form mode.
        /// </summary>
        private void SetPreferenceStyle()
        {
            // The form font is set first; the larger and bold fonts below are all derived from
            // this same preference font.
            this.Font = PreferenceSetting.Default.DefaultFont;

            // Navigation and print buttons use the preference size plus 3 points, e.g. a 9 pt
            // default gives 12 pt buttons; only the family is taken from cmdGoPrev's current font.
            Font fontX5 = new Font(cmdGoPrev.Font.FontFamily, PreferenceSetting.Default.DefaultFont.Size + 3);
            cmdGoFirst.Font = fontX5;
            cmdGoPrev.Font = fontX5;
            cmdGoNext.Font = fontX5;
            cmdGoLast.Font = fontX5;
            cmdFindTran.Font = fontX5;
            cmdReprintVoucher.Font = fontX5;
            cmdVoucherPrintPreview.Font = fontX5;

            // A bold copy of the default font highlights the document number, the store balance
            // value and the quantity columns of both main grids.
            Font fontBold = new Font(PreferenceSetting.Default.DefaultFont, FontStyle.Bold);
            txtDocNo.Font = fontBold;
            colProductionQty.DefaultCellStyle.Font = fontBold;
            colConsumptionQty.DefaultCellStyle.Font = fontBold;
            lblInfoStoreVal.Font = fontBold;

            // Titles get the default family in bold at the default size plus 3 points.
            Font fontX3Bold = new Font(PreferenceSetting.Default.DefaultFont.FontFamily, PreferenceSetting.Default.DefaultFont.Size + 3, FontStyle.Bold);
            lblTopInfo.Font = fontX3Bold;
            lblProductionTitle.Font = fontX3Bold;
            lblConsumptionTitle.Font = fontX3Bold;

            //theme setting
            ThemeClassInfo theme = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.ProdConsumtionDocThemeName);
            _theme = null; //remove old theme
            // Every colour below is read from this object, and so is every colour in
            // SetControlColorByFormMode, so it has to be assigned before either runs.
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
            cmdEdit.ForeColor = _theme.NavPanCommandButtonFore;
            cmdDelete.ForeColor = _theme.NavPanCommandButtonFore;
            cmdCancel.ForeColor = _theme.NavPanCommandButtonFore;

            //------------------------ top input panel --------------------------
            tlpTopInputs.BackColor = _theme.DocTopLevelBack;
            tlpTopInputs.ForeColor = _theme.DocTopLevelFore;

            //------------------------- data grid panel --------------------------
            this.BackColor = _theme.GridBack;
            tlpMiddle.BackColor = _theme.GridBack;

            // The batch info grid shares the general grid colours, but unlike the two main grids
            // it gets no per-column colouring by form mode.
            foreach (DataGridView dgv in new DataGridView[] { dgvProduction, dgvConsumption, dgvBatchInfo })
            {
                dgv.BackgroundColor = _theme.GridBack;
                dgv.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                dgv.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
                dgv.GridColor = _theme.GridLineColor;
                dgv.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
                dgv.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            }
            // Quantity columns keep their own fore colour on top of the row colours set above.
            colProductionQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;
            colConsumptionQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;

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

            // Must come after _theme is set, since the per-mode colours are read from it.
            SetControlColorByFormMode(_fmCurrentFormMode);

            // The product drop-down popup is coloured from the same theme through a shared helper.
            ControlPreference.SetRComboBoxPopupColor(_theme, rcmbProducts);
        }

        /// <summary>
        /// Colours input controls and grid columns by mode: in read mode every recognised input and
        /// every column of both main grids get the read-only back colour; in other modes each
        /// control's or column's own read-only setting decides.
        /// </summary>
        private void SetControlColorByFormMode(FormMode fmMode)
        {
            if (fmMode == FormMode.ReadRecord)
            {
                foreach (Control cCurrentCtrl in tlpTopInputs.Controls)
                {
                    // Only these four control types are recoloured; labels and any other controls
                    // in the panel keep their colours.
                    if (cCurrentCtrl is TextBox || cCurrentCtrl is DateTimeWriterPicker || cCurrentCtrl is RComboBox || cCurrentCtrl is ComboBox)
                    {
                        cCurrentCtrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                }

                foreach (DataGridView dgv in new DataGridView[] { dgvProduction, dgvConsumption })
                    foreach (DataGridViewColumn dgvColumn in dgv.Columns)
                        dgvColumn.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
            }
            else
            {
                foreach (Control cCurrentCtrl in tlpTopInputs.Controls)
                {
                    // The types expose read-only through different members (ReadOnly,
                    // ReadOnlyMode), so each is cast and checked on its own; a plain ComboBox has
                    // no such flag, so an enabled one gets the editable colour and a disabled one
                    // keeps its current colour.
                    if (cCurrentCtrl is TextBox)
                        cCurrentCtrl.BackColor = ((TextBox)cCurrentCtrl).ReadOnly ? _theme.DocTopLevelControlBackReadOnly : _theme.DocTopLevelControlBack;
                    else if (cCurrentCtrl is DateTimeWriterPicker)
                        cCurrentCtrl.BackColor = ((DateTimeWriterPicker)cCurrentCtrl).ReadOnly ? _theme.DocTopLevelControlBackReadOnly : _theme.DocTopLevelControlBack;
                    else if (cCurrentCtrl is RComboBox)
                        cCurrentCtrl.BackColor = ((RComboBox)cCurrentCtrl).ReadOnlyMode ? _theme.DocTopLevelControlBackReadOnly : _theme.DocTopLevelControlBack;
                    else if (cCurrentCtrl is ComboBox && cCurrentCtrl.Enabled)
                        cCurrentCtrl.BackColor = _theme.DocTopLevelControlBack;
                }

                // Outside read mode the column's ReadOnly setting, not the form mode, picks each
                // column's colour, so columns that cannot be edited still look read-only while
                // editing.
                foreach (DataGridView dgv in new DataGridView[] { dgvProduction, dgvConsumption })
                    foreach (DataGridViewColumn dgvColumn in dgv.Columns)
                        dgvColumn.DefaultCellStyle.BackColor = dgvColumn.ReadOnly ? _theme.GridDefaultRowColorReadOnly : _theme.GridDefaultRowColor;
            }
        }

        /// <summary>
        /// Loads one document by its internal number (iDocNo) in read mode; the navigation label
        /// shows its position when asked for.
        /// </summary>
        private void LoadDocumentByDocumentID(long iActualDocID, bool bolSetNavigationLocation)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // ROW_NUMBER over iDocNo gives the document's 1-based position among all rows and
                // TOTAL counts them, so the label reads e.g. "3 of 10" for the third-lowest iDocNo
                // of ten documents.
                SqlCommand sqlCmd = new SqlCommand("SELECT *, (SELECT COUNT(*) FROM StockAdjustmentDoc) AS TOTAL FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM StockAdjustmentDoc) TT WHERE iDocNo = @iDocNo");
                sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iActualDocID;
                DataTable dt;
                dt = _dbh.GetInitedDataTableObject(sqlCmd, true);
                // A missing document returns before SetReadModeData, so the form keeps what it
                // showed, and the top navigation panel is disabled.
                if (dt == null || dt.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");
                    tlpTopButtons.Enabled = false;
                    return;
                }
                // The result holds one row for the requested number, which fills the form in read
                // mode.
                SetReadModeData(dt);
                if (bolSetNavigationLocation)
                    lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // The log gets the outer message plus the inner one, if any, on a new line, while
                // the user is shown only the outer message.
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
                // The cursor is reset in finally, so a failed load does not leave the wait cursor
                // showing.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Only add mode needs preparation here: the number field shows the placeholder AUTO until
        /// the document is saved. Every path returns true.
        /// </summary>
        private bool InitComponetFromDBIfRequired(FormMode fmInsertUpdate)
        {
            //Return if no need
            if (fmInsertUpdate != FormMode.AddRecord)
            {
                return true;
            }

            txtDocNo.Text = "AUTO";

            return true;
        }

        /// <summary>
        /// Applies an info panel state kept in cmdInfoPanelController.Tag: N normal, H all hidden
        /// (only the controller button stays), M basic info (product labels hidden, so no product
        /// details are looked up), X detail info.
        /// </summary>
        private void LoadInfoPanelState(string sState)
        {
            // The state is kept on the controller button's Tag, which ShowBatchDialog reads back
            // to skip refreshing the panel in state M.
            cmdInfoPanelController.Tag = sState;
            tlpInfoPan.Visible = (sState != "H");

            // Every state except M, including H, keeps the product labels visible, though in H the
            // whole panel is hidden anyway.
            bool bolProductInfo = (sState != "M");
            lblInfoProdNameLabel.Visible = bolProductInfo;
            lblInfoProdNameVal.Visible = bolProductInfo;
            lblInfoGroupNameLabel.Visible = bolProductInfo;
            lblInfoGroupVal.Visible = bolProductInfo;
            lblInfoCategoryNameLabel.Visible = bolProductInfo;
            lblInfoCategoryVal.Visible = bolProductInfo;
            // M hides the batch info grid; other states leave its visibility as it was, so it is
            // not shown again from here.
            if (!bolProductInfo)
                dgvBatchInfo.Visible = false;
        }

        private void EnableDisableDocument(bool bolEnable)
        {
            // Every top-level control except the progress loader is toggled, so the loader stays
            // enabled while the rest of the form is locked.
            foreach (Control ctl in Controls)
            {
                if (ctl != ldrProgress)
                    ctl.Enabled = bolEnable;
            }
        }

        private void SetVirtualProductGridRow(int iRowCount)
        {
            // The drop-down's grid is virtual: its rows are cleared and RowCount set to the number
            // of cached products, e.g. 250 products give 250 rows, with
            // _bolDoNotReloadProductCacheValue held true only around these two steps.
            _bolDoNotReloadProductCacheValue = true;
            rcmbProducts.DataGridsObject.Rows.Clear();
            rcmbProducts.DataGridsObject.RowCount = iRowCount;
            _bolDoNotReloadProductCacheValue = false;
        }

        /// <summary>
        /// Reloads the product cache's first page and selects the list's first product.
        /// </summary>
        private void ReloadFirstPageProductCache()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                _productCache.ReloadCache();
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                // Cell 0,0 exists only when the cache holds rows, so an empty cache leaves nothing
                // selected.
                if (_productCache.TotalRecordExists > 0)
                {
                    rcmbProducts.DataGridsObject[0, 0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // Only an inner exception is written to the log; the user sees the outer message
                // in either case.
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError,
                                                  MethodBase.GetCurrentMethod().Name,
                                                  MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void PrintOrDisplayVoucher(long iDocNo, bool bolPreviewOnly = false)
        {
            int iPrintCopy;

            // The copy count comes from company settings; with prompting on, the dialog opens
            // pre-filled with that default and the value the user confirms is used instead.
            if (CachedCompanySetting.Default.ProdConsumVoucherPromptPrintCopy)
            {
                // The dialog is created on first use and kept for later prints.
                if (_frmPrintCopy == null) _frmPrintCopy = new NumberSelectionDialog();

                _frmPrintCopy.ResultValue = CachedCompanySetting.Default.ProdConsumVoucherPrintCopy;
                // Cancelling the copy-count prompt stops the print or preview entirely.
                if (_frmPrintCopy.ShowDialog(this) == DialogResult.OK)
                    iPrintCopy = Convert.ToInt32(_frmPrintCopy.ResultValue);
                else
                    return;
            }
            else
                iPrintCopy = CachedCompanySetting.Default.ProdConsumVoucherPrintCopy;

            // Preview passes false as the last argument, while printing leaves that argument at
            // its default.
            if (bolPreviewOnly)
                DocumentMethods.PrintOrDisplayVoucher(iDocNo, iPrintCopy, CachedCompanySetting.Default.ProdConsumVoucherTemplateFile, DocumentType.StockAdjustment, false);
            else
                DocumentMethods.PrintOrDisplayVoucher(iDocNo, iPrintCopy, CachedCompanySetting.Default.ProdConsumVoucherTemplateFile, DocumentType.StockAdjustment);
        }

        private void SaveDocument(bool bolPrint)
        {
            long iInsertedDocNo;

            if (_fmCurrentFormMode == FormMode.AddRecord)
            {
                // The returned number is the one printed, since txtDocNo still shows AUTO in add
                // mode.
                iInsertedDocNo = SaveNewDocument();
                // A positive document ID means the document was saved.
                if (iInsertedDocNo > 0)
                {
                    if (bolPrint)
                        PrintOrDisplayVoucher(iInsertedDocNo);

                    // The form is reset for the next entry and the number field set back to AUTO
                    // before any confirmation message appears.
                    PrepareComponentsCurrentMode();
                    InitComponetFromDBIfRequired(FormMode.AddRecord);

                    if (chkConfirmation.Checked)
                        Msg.ShowInfo("The Production Consumption Document is saved");

                    // In single-document mode the form closes with DialogResult OK, so the code
                    // that opened it with ShowDialog gets OK; otherwise it stays open for the next
                    // document.
                    if (_bolSingleDocMode)
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        //Reload Product Balance Cache Data - For Current Batch
                        if (_bolShowProductBalance)
                            ReloadFirstPageProductCache();

                        // Focus goes to the date only when the user may change it, and otherwise
                        // to the location.
                        if (_bolDateChangePrivilegeAvailable)
                            dtpDocDate.Select();
                        else
                            cmbLocation.Select();
                    }
                }
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord)
            {
                // In edit mode txtDocNo shows the number of the loaded document.
                iInsertedDocNo = MyCore.GetLong(txtDocNo.Text);

                // A failed update changes nothing: the form stays in update mode with the user's
                // edits.
                if (SaveExistingDocument(iInsertedDocNo))
                {
                    if (bolPrint)
                        PrintOrDisplayVoucher(iInsertedDocNo);

                    if (chkConfirmation.Checked)
                        Msg.ShowInfo("The Production Consumption Document is updated");

                    if (_bolSingleDocMode)
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        if (_bolShowProductBalance)
                            ReloadFirstPageProductCache();

                        // The mode is set to read before the components are prepared and the
                        // document reloaded, so it is shown read-only with its navigation
                        // position.
                        _fmCurrentFormMode = FormMode.ReadRecord;
                        PrepareComponentsCurrentMode();
                        LoadDocumentByDocumentID(iInsertedDocNo, true);
                        cmdAdd.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Starts the row-level negative stock check of one row on bgwNegativeStockCheck; its
        /// completion warns when the document's usage of the product exceeds the balance at the
        /// location.
        /// </summary>
        private void CheckRowBalanceNegative(int iRowIndex)
        {
            // The check is skipped when row checks are off or a previous check is still running,
            // so a quick second edit gets no check of its own.
            if (!_bolCheckRowBalanceNegative || bgwNegativeStockCheck.IsBusy)
                return;
            // The row is checked against the product and unit in its cells, the location chosen in
            // cmbLocation and the number in txtDocNo.
            DocumentMethods.StartRowLevelStockCheck(bgwNegativeStockCheck, dgvConsumption, PDC.Product, PDC.Unit, cmbLocation, MyCore.GetLong(txtDocNo.Text), iRowIndex);
        }

        /// <summary>
        /// Document-level negative stock check run before saving: the quantities of each product
        /// (in primary units) are taken from its balance at the location, not counting this
        /// document. Rows of products that would go negative are coloured, and the user decides
        /// whether to save anyway.
        /// </summary>
        private bool CheckBalanceNegativeOnSave(long iDocNo)
        {
            // Returns true at once when the setting is off; otherwise the helper's result decides
            // whether saving goes on.
            return !_bolCheckBalanceNegativeOnSave
                || DocumentMethods.ConfirmDocumentBalanceNegative(dgvConsumption, PDC.Product, PDC.QuantityValue, PDC.Unit, cmbLocation, DocumentType.StockAdjustment, iDocNo);
        }

        /// <summary>
        /// Loads the details of the product chosen in a grid row on bgwLoadControlData; the second
        /// grid is the consumption grid. Its completion fills the row.
        /// </summary>
        private void LoadProductRowDataByWorker(long iProductID, int iRowIndex, int iColIndex, bool bolSecondGrid)
        {
            // While a lookup is running this call returns without queuing, so the newer selection
            // is dropped.
            if (bgwLoadControlData.IsBusy) return;
            SelectedProductDetails spd = new SelectedProductDetails(iProductID, iRowIndex, iColIndex);
            spd.IsSecondGridProduct = bolSecondGrid;
            Dictionary<TranDocControl, object> dicControlValues = new Dictionary<TranDocControl, object>();
            // The worker's argument is a dictionary keyed by control, here with a single entry
            // holding the product-detail request.
            dicControlValues.Add(TranDocControl.cmbProduct_View_SelectedProductDetail, spd);
            Cursor.Current = Cursors.WaitCursor;
            bgwLoadControlData.RunWorkerAsync(dicControlValues);
        }

        /// <summary>
        /// Shows the row's product in the info panel (name, group, category) and starts the
        /// lookup of its balance at the location, which bgwProductBalByLocation shows on completion.
        /// </summary>
        private void DisplayInfo(int iRowIndex, DataGridView dgvGrid)
        {
            // An index outside 0..RowCount-1, or a cell that holds no MyItem, is treated as no
            // product and the labels show "-".
            MyItem miProduct = (iRowIndex >= 0 && iRowIndex < dgvGrid.RowCount) ? dgvGrid[PDC.Product, iRowIndex].Value as MyItem : null;
            // The balance labels are hidden on every call, before the new lookup starts.
            lblInfoStoreLevel.Visible = false;
            lblInfoStoreVal.Visible = false;
            if (miProduct == null)
            {
                lblInfoProdNameVal.Text = "-";
                lblInfoGroupVal.Text = "-";
                lblInfoCategoryVal.Text = "-";
                return;
            }

            lblInfoProdNameVal.Text = miProduct.MyString;
            lblInfoGroupVal.Text = miProduct.GetDicStringValue("Group");
            lblInfoCategoryVal.Text = miProduct.GetDicStringValue("Category");

            MyItem miLocation = cmbLocation.SelectedItem as MyItem;
            // Without a location, or while a balance lookup is running, none is started; the last
            // argument tells the result whether the row is in the consumption grid.
            if (miLocation != null && !bgwProductBalByLocation.IsBusy)
                bgwProductBalByLocation.RunWorkerAsync(new ProductBalByLocation(miProduct.MyLong, miLocation.MyLong, iRowIndex, dgvGrid == dgvConsumption));
        }

        /// <summary>
        /// Adds the production formula's ingredients of a produced item to the consumption grid,
        /// each with its per-unit quantity times the produced quantity (in primary units), in its
        /// primary unit, with its purchase rate and amount as a picked row gets them. Returns false
        /// when the item has no formula.
        /// </summary>
        private bool AddProductionFormulaItems(long iItemID, double dForPUQty, Color clrBackColor)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendLine("SELECT PF.iIngredientCode,");
            strBuilder.AppendLine("   I.vBarcode,");
            strBuilder.AppendLine("   I.vItemFullName,");
            strBuilder.AppendLine("   I.iPUnitCode,");
            strBuilder.AppendLine("   PUnits.vUnitName AS vPUnitName,");
            strBuilder.AppendLine("   I.iSUnitCode,");
            strBuilder.AppendLine("   SUnits.vUnitName AS vSUnitName,");
            strBuilder.AppendLine("   PF.dPerUnitQty,");
            strBuilder.AppendLine("   I.bolStockable,");
            strBuilder.AppendLine("   I.dUnitConvFactor,");
            // The purchase rate per primary unit, as the formula's cost (dFormulaRatePU) takes it.
            strBuilder.AppendLine("   CASE WHEN I.bolPurDefaultUnitPrimary = 1 THEN I.dPurchaseRate ELSE ROUND(I.dPurchaseRate / I.dUnitConvFactor, 2) END AS dPurchaseRatePU");
            strBuilder.AppendLine("FROM ProductionFormula AS PF");
            strBuilder.AppendLine("INNER JOIN Items AS I");
            strBuilder.AppendLine("   ON PF.iIngredientCode = I.iItemCode");
            strBuilder.AppendLine("INNER JOIN Units AS PUnits");
            strBuilder.AppendLine("   ON I.iPUnitCode = PUnits.iUnitCode");
            strBuilder.AppendLine("INNER JOIN Units AS SUnits");
            strBuilder.AppendLine("   ON I.iSUnitCode = SUnits.iUnitCode");
            strBuilder.AppendLine("WHERE PF.iItemCode = @iItemCode");

            SqlCommand sqlCmd = new SqlCommand(strBuilder.ToString());
            sqlCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iItemID;
            DataTable dtData = _dbh.GetInitedDataTableObject(sqlCmd, true);
            int iRows;

            // With no formula rows nothing is added to the grid and false is returned.
            if (dtData == null || (iRows = dtData.Rows.Count) < 1)
            {
                return false;
            }

            // The added rows are inserted at the new-row position, so ingredient i lands on row
            // iStartRow + i.
            int iStartRow = dgvConsumption.NewRowIndex;
            // All ingredient rows are added in one call and then filled in place.
            dgvConsumption.Rows.Add(iRows);

            for (int i = 0; i < iRows; i++)
            {
                int iCurRow = i + iStartRow;
                // Every ingredient row added by this call gets the same given back colour.
                dgvConsumption.Rows[iCurRow].DefaultCellStyle.BackColor = clrBackColor;
                dgvConsumption.Rows[iCurRow].Cells[PDC.BarcodeSearch].Value = dtData.Rows[i]["vBarcode"];
                MyItem miSelectedItem = new MyItem(dtData.Rows[i]["vItemFullName"].ToString(), Convert.ToInt64(dtData.Rows[i]["iIngredientCode"]));
                // Only the stockable flag is set; unlike LoadSelectedProductDetails, no batch,
                // group or category entries are added, so DisplayInfo finds no group or category
                // for these rows.
                miSelectedItem.SetDictionaryValue("Stockable", dtData.Rows[i]["bolStockable"]);
                dgvConsumption.Rows[iCurRow].Cells[PDC.Product].Value = miSelectedItem;
                // Quantity scales the per-unit formula quantity, e.g. 0.25 per unit for 40
                // produced primary units gives 10.
                double dQuantity = Convert.ToDouble(dtData.Rows[i]["dPerUnitQty"]) * dForPUQty;
                double dRate = MyCore.GetDouble(dtData.Rows[i]["dPurchaseRatePU"]);
                dgvConsumption.Rows[iCurRow].Cells[PDC.QuantityValue].Value = dQuantity;
                dgvConsumption.Rows[iCurRow].Cells[PDC.Rate].Value = dRate.ToString("0.00");
                // Amount uses the per-primary-unit rate, e.g. a purchase rate of 120 per secondary
                // unit with factor 12 gives ROUND(120/12, 2) = 10.00, and 10 × 10.00 = 100.00;
                // rate and amount are stored as two-decimal text while quantity stays a double.
                dgvConsumption.Rows[iCurRow].Cells[PDC.Amount].Value = (dQuantity * dRate).ToString("0.00");

                DataGridViewComboBoxCell dgvCboCell = (DataGridViewComboBoxCell)dgvConsumption[PDC.Unit, iCurRow];
                miSelectedItem = new MyItem(dtData.Rows[i]["vPUnitName"].ToString(), Convert.ToInt64(dtData.Rows[i]["iPUnitCode"]));
                // ConvF 1 marks the primary unit, matching the unit items that
                // LoadSelectedProductDetails builds.
                miSelectedItem.SetDictionaryValue("ConvF", 1);
                dgvCboCell.Items.Add(miSelectedItem);

                long lngSUnitID = Convert.ToInt64(dtData.Rows[i]["iSUnitCode"]);
                // A secondary unit equal to the primary one is not added twice, so such items
                // offer a single unit.
                if (miSelectedItem.MyLong != lngSUnitID)
                {
                    miSelectedItem = new MyItem(dtData.Rows[i]["vSUnitName"].ToString(), lngSUnitID);
                    miSelectedItem.SetDictionaryValue("ConvF", dtData.Rows[i]["dUnitConvFactor"]);
                    dgvCboCell.Items.Add(miSelectedItem);
                }

                // Formula quantities are per primary unit, so rows start in the primary unit.
                dgvCboCell.Value = dgvCboCell.Items[0];
            }

            // Serial numbers are renumbered after the insert, and the grid scrolls to the new row
            // below the added ingredients.
            DGVUtil.ResetSLNoColumeValue(dgvConsumption, PDC.SL);
            dgvConsumption.FirstDisplayedCell = dgvConsumption[PDC.Product, dgvConsumption.NewRowIndex];
            return true;
        }

        /// <summary>
        /// Fills a grid row from the loaded product details: product (with its batch, stock, group
        /// and category flags), barcode, units with the default unit, default quantity, rate and
        /// value. A row index below 0 adds a new row.
        /// </summary>
        private void LoadSelectedProductDetails(SelectedProductDetails spd)
        {
            DataTable dtProduct = spd.ProductDetailsCache;
            // An empty result shows a warning and leaves the grid unchanged.
            if (dtProduct == null || dtProduct.Rows.Count == 0)
            {
                Msg.ShowWarning("Selected Product may no longer exists\r\n\r\nPlease refresh Product list and then try again");
                return;
            }
            DataRow drProduct = dtProduct.Rows[0];
            // The second grid is the consumption grid.
            DataGridView dgvGrid = spd.IsSecondGridProduct ? dgvConsumption : dgvProduction;

            int iRowIndex = spd.DGVRowIndex;
            // A negative row index appends a row and fills that one instead.
            if (iRowIndex < 0)
                iRowIndex = dgvGrid.Rows.Add();

            MyItem miProduct = new MyItem(drProduct["vItemFullName"].ToString(), spd.ProductID);
            // These entries are read back by key elsewhere, e.g. DisplayInfo reads Group and
            // Category.
            miProduct.SetDictionaryValue("Batchable", drProduct["bolBatchEnabled"]);
            miProduct.SetDictionaryValue("Stockable", drProduct["bolStockable"]);
            miProduct.SetDictionaryValue("Group", drProduct["vPGroupName"]);
            miProduct.SetDictionaryValue("Category", drProduct["vSGroupName"]);
            dgvGrid[PDC.Product, iRowIndex].Value = miProduct;
            dgvGrid[PDC.BarcodeSearch, iRowIndex].Value = drProduct["vBarcode"];

            // Marking the new row's cell dirty and then clean makes the grid commit it as a real
            // row and add a fresh new row below.
            if (dgvGrid.CurrentRow != null && dgvGrid.CurrentRow.IsNewRow && dgvGrid.CurrentRow.Index == iRowIndex)
            {
                dgvGrid.NotifyCurrentCellDirty(true);
                dgvGrid.NotifyCurrentCellDirty(false);
            }

            // Items are cleared first, since the row may still hold another product's units.
            DataGridViewComboBoxCell cmbUnitsCell = (DataGridViewComboBoxCell)dgvGrid[PDC.Unit, iRowIndex];
            cmbUnitsCell.Items.Clear();
            // ConvF 1 marks the primary unit.
            MyItem miPUnit = new MyItem(drProduct["vPUnitName"].ToString(), Convert.ToInt64(drProduct["iPUnitCode"]));
            miPUnit.SetDictionaryValue("ConvF", 1);
            cmbUnitsCell.Items.Add(miPUnit);
            long lngSUnitCode = Convert.ToInt64(drProduct["iSUnitCode"]);
            if (miPUnit.MyLong != lngSUnitCode)
            {
                MyItem miSUnit = new MyItem(drProduct["vSUnitName"].ToString(), lngSUnitCode);
                miSUnit.SetDictionaryValue("ConvF", drProduct["dUnitConvFactor"]);
                cmbUnitsCell.Items.Add(miSUnit);
                // bolPurDefaultUnitPrimary picks the starting unit: the primary unit when true,
                // the secondary unit otherwise.
                cmbUnitsCell.Value = MyCore.GetBool(drProduct["bolPurDefaultUnitPrimary"]) ? cmbUnitsCell.Items[0] : cmbUnitsCell.Items[1];
            }
            else
                cmbUnitsCell.Value = cmbUnitsCell.Items[0];

            // Quantity and rate come from the purchase defaults and amount is their product, e.g.
            // 2 × 15.50 = 31.00; unlike formula rows, the rate is dPurchaseRate as stored, not
            // converted to the primary unit.
            double dQuantity = MyCore.GetDouble(drProduct["dDefaultPurchaseTranQty"]);
            double dRate = MyCore.GetDouble(drProduct["dPurchaseRate"]);
            dgvGrid[PDC.QuantityValue, iRowIndex].Value = dQuantity;
            dgvGrid[PDC.Rate, iRowIndex].Value = dRate.ToString("0.00");
            dgvGrid[PDC.Amount, iRowIndex].Value = (dQuantity * dRate).ToString("0.00");

            // A produced product with a formula of stockable ingredients gets the formula button,
            // as a loaded document's rows do, so its ingredients can be loaded to consumption.
            if (!spd.IsSecondGridProduct && MyCore.GetBool(drProduct["bolFormulaEnabled"]) && MyCore.GetLong(drProduct["iFormulaItemCount"]) > 0)
            {
                // The formula cell becomes a button cell whose Tag starts at 0, and the produced
                // row gets a random back colour.
                dgvGrid[colProductionFormula.Index, iRowIndex] = new DataGridViewButtonCell() { Value = "è", ToolTipText = "Load formula items to consumption grid", Tag = 0 };
                dgvGrid.Rows[iRowIndex].DefaultCellStyle.BackColor = RUtility.GetRandomFavoriteColor();
            }

            // A negative start column leaves focus where it is.
            if (spd.DGVStartColIndex >= 0)
                DocumentMethods.MoveFocusNextValidCell(dgvGrid, spd.DGVStartColIndex, iRowIndex);
        }

        /// <summary>
        /// Opens the batch dialog for a row's batch allocation in the given grid and writes the
        /// confirmed totals back to the row; the flag is the dialog's outward stock batch listing.
        /// </summary>
        private void ShowBatchDialog(ProductBatchTransaction pbt, int iCurrentRowIndex, DataGridView dgvGrid, bool bolOutwardStockBatchListing)
        {
            // While the dialog is already showing, this call does nothing.
            if (_frmProdBatchDlg.Visible) return;

            _frmProdBatchDlg.Text = string.Format("[{0}]   at {1}",
                dgvGrid[PDC.Product, iCurrentRowIndex].FormattedValue, cmbLocation.Text);

            DataGridViewComboBoxCell cmbCellUnit = (DataGridViewComboBoxCell)dgvGrid[PDC.Unit, iCurrentRowIndex];
            string sPrimaryUnitName, sSecondaryUnitName;
            double dSecondaryUnitConvF;
            // The first unit item is the primary one; with a single unit the secondary falls back
            // to it with factor 1.
            if (cmbCellUnit.Items.Count <= 1)
            {
                sPrimaryUnitName = cmbCellUnit.Items[0].ToString();
                sSecondaryUnitName = sPrimaryUnitName;
                dSecondaryUnitConvF = 1;
            }
            else
            {
                sPrimaryUnitName = cmbCellUnit.Items[0].ToString();
                MyItem miSecondaryUnit = (MyItem)cmbCellUnit.Items[1];
                sSecondaryUnitName = miSecondaryUnit.MyString;
                // The secondary factor is the ConvF entry stored on the unit item when the row was
                // filled.
                dSecondaryUnitConvF = miSecondaryUnit.GetDicDoubleValue("ConvF");
            }

            // The row's selected unit and its ConvF are passed along with the primary and
            // secondary unit pair.
            MyItem miSelectedUnit = dgvGrid[PDC.Unit, iCurrentRowIndex].Value as MyItem;

            _frmProdBatchDlg.SetBatchData(pbt, _fmCurrentFormMode, chkConfirmation.Checked,
                0, 0, 0,
                sPrimaryUnitName, sSecondaryUnitName, dSecondaryUnitConvF,
                miSelectedUnit.MyString, miSelectedUnit.GetDicDoubleValue("ConvF"), bolOutwardStockBatchListing);

            if (_frmProdBatchDlg.ShowDialog(this) == DialogResult.OK)
            {
                ProductBatchTransaction pbTrans = _frmProdBatchDlg.BatchTransactionData;
                // The row and column come back from the transaction itself, so the write-back goes
                // to the cell that owns the batch.
                dgvGrid[pbTrans.CellColIndex, pbTrans.CellRowIndex].Value = pbTrans.QuantityTotal;
                // Rate and amount are overwritten only when batch-level rates are on; otherwise
                // the row keeps its own values.
                if (_bolBatchLevelRate)
                {
                    dgvGrid[PDC.Rate, pbTrans.CellRowIndex].Value = pbTrans.AverageRate;
                    dgvGrid[PDC.Amount, pbTrans.CellRowIndex].Value = pbTrans.ProductValueTotal;
                }
                // The info panel is refreshed for the row unless it is turned off or in state M.
                if (_bolShowInfoPanel && cmdInfoPanelController.Tag.ToString() != "M")
                    DisplayInfo(iCurrentRowIndex, dgvGrid);
            }
        }
}
}
