/*
 * Handles the product grid of the sale document. Keyboard handling covers barcode lookup and
 * Tab/Return navigation, and entering a cell places the product drop-down or opens the batch,
 * discount and tax dialogs. When an edit is committed, the row's rate, quantity, value, unit
 * conversion and cash discount are recalculated, and value changes then refresh row tax and the
 * document totals. Writes made in CellEndEdit fire CellValueChanged, so a rate or quantity edit
 * ends in that handler's ProductValue branch. The MainUnit cell's Tag carries the old conversion
 * factor from CellBeginEdit to CellEndEdit. Every handler checks _fmCurrentFormMode, and most do
 * nothing in ReadRecord mode.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using WELMERIO.JsEvaluator;
using WELMERIO.Data.Structure;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.Util;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using System.Drawing.Drawing2D;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Controls.Extended;
using WELMERIO.Windows.Native;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : FormExtended
    {
        /// <summary>
        /// Takes over Tab and Return so focus follows the form's own rules instead of the grid's
        /// default move. Delete on the SL column removes the row. Exceptions are logged, not
        /// rethrown.
        /// </summary>
        private void dgvProducts_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // In read mode, or with no current cell, keys reach the grid unchanged.
                if (_fmCurrentFormMode == FormMode.ReadRecord || dgvProducts.CurrentCell == null)
                {
                    return;
                }
                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
                {
                    // Suppressing the key press keeps the grid from moving the cell a second time
                    // after this handler has set it.
                    e.SuppressKeyPress = true;
                    int iCol = dgvProducts.CurrentCell.ColumnIndex;
                    int iRow = dgvProducts.CurrentCell.RowIndex;

                    // The barcode column is tested before _bolBarCodeEnabled, so an edit in that
                    // column always gets a lookup, whatever the scanning setting.
                    if (iCol == PDC.BarcodeSearch && dgvProducts.CurrentCell.IsInEditMode)
                    {
                        // EditedFormattedValue is read because the edit is not yet committed, so
                        // Value still holds the old text.
                        string sBarcode = MyCore.Trim(dgvProducts.CurrentCell.EditedFormattedValue);
                        long liProductID;
                        using (DBH pBenny = new DBH(true))
                        {
                            // The returned ID is handled three ways: 0 moves focus out of the
                            // grid, a negative value marks a failed lookup, and a positive value
                            // loads that product into the row.
                            liProductID = DocumentMethods.GetProductIDFromBarcode(pBenny, sBarcode, YesNoOther.Other, YesNoOther.Other);
                        }
                        // Moving the current cell to SL ends the barcode edit before a dialog
                        // opens or the row is reloaded.
                        dgvProducts.CurrentCell = dgvProducts.Rows[iRow].Cells[PDC.SL];
                        if (liProductID == 0)
                        {
                            FocusNextTabPageOrSavePrintButton(1);
                        }
                        else if (liProductID < 0)
                        {
                            // The failed barcode cell turns red and tmrReselectProductRowBarcode
                            // is started, so its handler runs after this method returns.
                            dgvProducts[PDC.BarcodeSearch, iRow].Style.BackColor = Color.Red;
                            tmrReselectProductRowBarcode.Enabled = true;
                            // Only users with the ProductMaster privilege are offered a new
                            // product. Other users see a warning only when chkConfirmation is
                            // checked; otherwise only the red cell shows the failure.
                            if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMaster))
                            {
                                if (Msg.AskQuestion("No Product found with the Barcode\r\n\r\n" + sBarcode + "\r\n\r\nWould you like to add a new product with the Barcode?",
                                    MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    // The new product form is given the barcode and the document
                                    // date. The row loads only if the dialog returns OK with a
                                    // positive LastSavedID, so cancelling leaves the row as it
                                    // was.
                                    ProductMasterForm pmf = new ProductMasterForm(true, dtpDocDate.Value);
                                    pmf.Barcode = sBarcode;
                                    if (pmf.ShowDialog(this) == DialogResult.OK && pmf.LastSavedID > 0)
                                    {
                                        liProductID = pmf.LastSavedID;
                                        LoadProductRowDataByWorker(liProductID, iRow, PDC.Product, dgvProducts.Name);
                                    }
                                }
                            }
                            else if (chkConfirmation.Checked)
                            {
                                Msg.ShowWarning("No Product found with the Barcode\r\n\r\n" + sBarcode);
                            }
                        }
                        else
                        {
                            LoadProductRowDataByWorker(liProductID, iRow, PDC.Product, dgvProducts.Name);
                        }
                    }
                    else if (_bolBarCodeEnabled)
                    {
                        // With scanning on, Tab/Return moves right to the next visible,
                        // non-skipped column of the same row. Past the last such column, focus
                        // goes to txtBarcode instead of wrapping to another row.
                        bool bFoundTextBox = false;
                        // To make sure index
                        for (int iIndex = iCol + 1; iIndex < dgvProducts.Columns.Count; iIndex++)
                        {
                            // _bolArrProductColSkip is indexed by column index, so it needs at
                            // least Columns.Count entries.
                            if (!_bolArrProductColSkip[iIndex] && dgvProducts.Columns[iIndex].Visible)
                            {
                                dgvProducts.CurrentCell = dgvProducts[iIndex, iRow];
                                bFoundTextBox = true;
                                break;
                            }
                        }
                        if (!bFoundTextBox)
                        {
                            txtBarcode.Focus();
                        }
                    }
                    else
                    {
                        // Without scanning, DocumentMethods.MoveFocusNextValidCell chooses the
                        // next cell using the same skip array.
                        DocumentMethods.MoveFocusNextValidCell(dgvProducts, iCol, iRow, _bolArrProductColSkip);
                    }
                }
                else if (e.KeyCode == Keys.Delete && dgvProducts.CurrentCell.ColumnIndex == PDC.SL)
                {
                    // Delete removes the row only when the SL column is current. The grid is
                    // passed as an argument to DeleteCurrentProductOrExchangeRow.
                    DeleteCurrentProductOrExchangeRow(dgvProducts);
                }
            }
            catch (Exception ex)
            {
                // The log text holds the outer message and one level of inner message, plus the
                // method and class names.
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Reacts to the cell being entered according to its column. For Product it lays
        /// vcmbProducts over the cell; for QuantityValue it queues the batch dialog; for Discount
        /// and Tax it opens a modal dialog and, on OK, refreshes the row and the totals.
        /// </summary>
        private void dgvProducts_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int iRow = e.RowIndex;
                int iCol = e.ColumnIndex;
                // Make sure to hide VComboBox when user enter another cell
                if (vcmbProducts.Visible && iCol != PDC.Product)
                {
                    vcmbProducts.HideSelectionPopup();
                    vcmbProducts.Visible = false;
                }
                // We need to exit if no product or when data refreshing
                if (_fmCurrentFormMode == FormMode.ReadRecord || !dgvProducts.Focused || dgvProducts.CurrentRow.ReadOnly)
                {
                    return;
                }
                DataGridViewCell cellEnter = dgvProducts[iCol, iRow];

                if (iCol == PDC.Product)
                {
                    // vcmbProducts is given the row height and column width and placed at the
                    // cell's display rectangle, so it sits over the cell.
                    vcmbProducts.Height = dgvProducts.CurrentRow.Height;
                    vcmbProducts.Width = dgvProducts.Columns[iCol].Width;
                    vcmbProducts.Location = dgvProducts.GetCellDisplayRectangle(iCol, iRow, false).Location;
                    vcmbProducts.Visible = true;
                    MyItem myLocationSelected = dgvProducts[PDC.Location, e.RowIndex].Value as MyItem;
                    // When product balances are shown and this row's location differs from the
                    // provider's LocationID, the provider is switched and the virtual query
                    // rebuilt. For example, entering two rows that both use the same location
                    // rebuilds only on the first entry.
                    if (CachedCompanySetting.Default.SaleDocShowProductBalance && myLocationSelected != null
                        && myLocationSelected.MyLong != _prodListSQLProvider.LocationID)
                    {
                        _prodListSQLProvider.UpdateLocationID(myLocationSelected.MyLong);
                        int[] accumulatedColumnIndex = new int[] { _prodListSQLProvider.AliasIndex,
                        _prodListSQLProvider.CodeIndex, _prodListSQLProvider.BarcodeIndex, _prodListSQLProvider.GroupIndex,
                        _prodListSQLProvider.CategoryIndex, _prodListSQLProvider.BusinessBalanceIndex,
                        _prodListSQLProvider.LocationBalanceIndex, _prodListSQLProvider.IDIndex };
                        vcmbProducts.InitVirtualDataQuery(DBH.GetSettingConnectionString(),
                            _prodListSQLProvider.SQL, string.Empty, "ID", 
                            Program.CacheSize, accumulatedColumnIndex);
                    }
                    // If the cell already has a product, its text is shown and the list is
                    // refreshed with a filter built from MyLong, such as "ID = 42". An empty cell
                    // clears the text and focuses the first row.
                    MyItem prodSelected = cellEnter.Value as MyItem;
                    if (prodSelected != null)
                    {
                        vcmbProducts.TextBoxText = prodSelected.MyString;
                        vcmbProducts.RefreshGridData("ID = " + prodSelected.MyLong, prodSelected.MyString);
                    }
                    else
                    {
                        vcmbProducts.TextBoxText = "";
                        vcmbProducts.FocusFirstRow();
                    }
                    vcmbProducts.ShowSelectionPopup();
                }
                else if (iCol == PDC.QuantityValue)
                {
                    // The handler is added each time a qualifying cell is entered and removes
                    // itself on its first run.
                    if (_bolDocumentBatchEnabled && cellEnter.Tag != null)
                    {
                        // Note: Delayed batch dialog showing from cell enter, do not show dialog directly here
                        // Instead, set this function to OnIdleEvent that gets occurs when screen processing ends
                        Application.Idle += new EventHandler(Application_Idle_ShowMainProductBatchDialog);
                    }
                }
                else if (iCol == PDC.Discount)
                {
                    double dProdVal = Convert.ToDouble(dgvProducts[PDC.ProductValue, iRow].FormattedValue);
                    LIDataCollection discCollection = dgvProducts[PDC.Discount, iRow].Tag as LIDataCollection;
                    Point screenPoint = DGVUtil.GetFormLocationRelativeToDataGridViewCell(_frmDiscDialog, dgvProducts[PDC.Discount, iRow]);
                    // The dialog gets the product value, the confirmation flag, the row's discount
                    // collection from the Discount cell's Tag, a position next to the cell and the
                    // privilege flag.
                    _frmDiscDialog.SetDialogData(dProdVal, chkConfirmation.Checked, discCollection, screenPoint, _bolDiscountChangePrivilegeAvailable);
                    if (_frmDiscDialog.ShowDialog() == DialogResult.OK)
                    {
                        // After OK, the row's discount cells come from discCollection first. Then
                        // the discount total, the row's tax, taxable and net, and the value and
                        // tax totals follow, so the row's tax is worked out after its discount and
                        // the totals after the row.
                        DocumentMethods.UpdateTranProductGridDiscounts(dgvProducts, iRow, PDC, discCollection);
                        DocumentMethods.SetNetDiscountTotal(dgvProducts, dgvProductsEx, lblDiscountTotalAmount, PDC);
                        DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                        DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                        DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);
                    }
                }
                else if (iCol == PDC.Tax)
                {
                    double dProdVal = Convert.ToDouble(dgvProducts[PDC.ProductValue, iRow].FormattedValue);
                    double dDisc = Convert.ToDouble(dgvProducts[PDC.Discount, iRow].FormattedValue);
                    // Taxable is value minus discount, rounded to 2. For example, 1000 minus 50
                    // gives 950.
                    double dTaxable = Math.Round(dProdVal - dDisc, 2);
                    // QuantityValue+Adjust should be considered with MRP value for proper tax MRPTotal
                    double dQtyTotal = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRow].FormattedValue);
                    // The MRP total uses the main quantity: MRP 20 times quantity 10 gives 200.
                    double dMRPTotal = Math.Round(Convert.ToDouble(dgvProducts[PDC.MRP, iRow].FormattedValue) * dQtyTotal, 2);
                    double dMRPQtyAdjustTotal;
                    // The adjustment quantity is added only when the main and adjustment units
                    // show the same text. With an adjustment of 2, quantity 12 gives 240; with
                    // different units, the adjusted total stays 200.
                    if (object.Equals(dgvProducts[PDC.MainUnit, iRow].FormattedValue, dgvProducts[PDC.AdjustmentUnit, iRow].FormattedValue))
                    {
                        dQtyTotal += Convert.ToDouble(dgvProducts[PDC.AdjustmentValue, iRow].FormattedValue);
                        dMRPQtyAdjustTotal = Math.Round(Convert.ToDouble(dgvProducts[PDC.MRP, iRow].FormattedValue) * dQtyTotal, 2);
                    }
                    else
                    {
                        dMRPQtyAdjustTotal = dMRPTotal;
                    }
                    LIDataCollection taxCollection = dgvProducts[PDC.Tax, iRow].Tag as LIDataCollection;
                    Point screenPoint = DGVUtil.GetFormLocationRelativeToDataGridViewCell(_frmTaxDialog, dgvProducts[PDC.Tax, iRow]);
                    _frmTaxDialog.SetDialogData(dProdVal, dTaxable, dMRPTotal, dMRPQtyAdjustTotal, chkConfirmation.Checked, _bolInclusiveTaxDocument, taxCollection, screenPoint, _bolTaxChangePrivilegeAvailable);
                    // On OK, the row's tax and the value and tax totals are refreshed. The
                    // discount total is not recomputed here.
                    if (_frmTaxDialog.ShowDialog() == DialogResult.OK)
                    {
                        DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                        DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                        DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);
                    }
                }
            }
            catch (Exception ex)
            {
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Runs once after the UI goes idle. Removing it with a new delegate works because
        /// delegates are equal when their target and method match.
        /// </summary>
        private void Application_Idle_ShowMainProductBatchDialog(object sender, EventArgs e)
        {
            Application.Idle -= new EventHandler(Application_Idle_ShowMainProductBatchDialog);
            // CurrentRow.Index should be used because iRow from CellEnter event will be invalid when user quickly changes Rows
            int iCurrentRowIndex = dgvProducts.CurrentRow.Index;
            // Nothing happens unless the QuantityValue cell's Tag is a ProductBatchTransaction.
            ProductBatchTransaction pBatch = dgvProducts[PDC.QuantityValue, iCurrentRowIndex].Tag as ProductBatchTransaction;
            if (pBatch == null)
            {
                return;
            }
            ShowBatchDialog(pBatch, dgvProducts, iCurrentRowIndex);

            // Using this function to remove extra left right key processing
            // This fix left and right arrow keys end up using batch dialog cells navigation not Tran grid cell navigation
            if (!DocumentMethods.MoveFocusNextValidCell(dgvProducts, dgvProducts.CurrentCell.ColumnIndex, iCurrentRowIndex, _bolArrProductColSkip))
            {
                // If no valid cell follows the current column, the search restarts at column 0 of
                // the same row.
                DocumentMethods.MoveFocusNextValidCell(dgvProducts, 0, iCurrentRowIndex, _bolArrProductColSkip);
            }
        }

        private void dgvProducts_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Previous value should be captured which is used in Cell validation
            if (e.ColumnIndex == PDC.QuantityValue || e.ColumnIndex == PDC.AdjustmentValue)
            {
                // Cell colours are reset only when at least one negative-stock alert setting is
                // on. Both quantity cells are reset before the edit, and CellEndEdit runs
                // CheckRowLevelStockBalance again afterwards.
                if (!CachedCompanySetting.Default.SaleNegativeStockAlertRowLevel &&
                    !CachedCompanySetting.Default.SaleNegativeStockAlertDocLevel)
                {
                    return;
                }
                int iRow = e.RowIndex;
                DGVUtil.ResetCellColor(dgvProducts[PDC.QuantityValue, iRow]);
                DGVUtil.ResetCellColor(dgvProducts[PDC.AdjustmentValue, iRow]);
            }
            else if (e.ColumnIndex == PDC.MainUnit)
            {
                // The unit's "ConvF" value, read before the user picks a new unit, is stored in
                // the cell's Tag. CellEndEdit reads it as the old factor. If the cell holds no
                // MyItem, Tag is not written.
                MyItem pUnit = dgvProducts[PDC.MainUnit, e.RowIndex].Value as MyItem;
                if (pUnit != null)
                {
                    dgvProducts[PDC.MainUnit, e.RowIndex].Tag = pUnit.GetDicDoubleValue("ConvF");
                }
            }
        }

        /// <summary>
        /// Recalculates the dependent cells of a row once an edit is committed. Writing Rate or
        /// ProductValue here fires CellValueChanged, which then refreshes discounts, tax and
        /// totals.
        /// </summary>
        private void dgvProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            double dQty = 0;
            double dRate = 0;
            double dProdVal = 0;
            int iRow = e.RowIndex;
            int iCol = e.ColumnIndex;
            if (iCol == PDC.Location)
            {
                // A value edited in the last data row is copied into the new row, so the next
                // entry starts with it. With NewRowIndex 5, editing row 4 fills row 5; editing row
                // 2 copies nothing.
                int iNewRow = dgvProducts.NewRowIndex;
                if (iRow == iNewRow - 1)
                {
                    dgvProducts.Rows[iNewRow].Cells[iCol].Value = dgvProducts.Rows[iRow].Cells[iCol].Value;
                }
                // Location changes check stock using only the row-level negative setting, and pass
                // false where quantity edits pass the stock-level alert setting.
                CheckRowLevelStockBalance(iRow, CachedCompanySetting.Default.SaleNegativeStockAlertRowLevel, false);
            }
            else if (iCol == PDC.Agent)
            {
                int iNewRow = dgvProducts.NewRowIndex;
                if (iRow == iNewRow - 1)
                {
                    dgvProducts.Rows[iNewRow].Cells[iCol].Value = dgvProducts.Rows[iRow].Cells[iCol].Value;
                }
            }
            else if (iCol == PDC.Ledger)
            {
                int iNewRow = dgvProducts.NewRowIndex;
                if (iRow == iNewRow - 1)
                {
                    dgvProducts.Rows[iNewRow].Cells[iCol].Value = dgvProducts.Rows[iRow].Cells[iCol].Value;
                }
            }
            else if (iCol == PDC.ProductValue)
            {
                dQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRow].FormattedValue);
                dProdVal = Convert.ToDouble(dgvProducts[iCol, iRow].FormattedValue);
                // The rate is worked back from the value: 100 divided by quantity 3 gives 33.33. A
                // zero quantity leaves the rate at 0, which avoids dividing by zero.
                if (dQty != 0)
                {
                    dRate = Math.Round(dProdVal / dQty, 2);
                }
                dgvProducts[PDC.Rate, iRow].Value = dRate;
            }
            else if (iCol == PDC.QuantityValue)
            {
                dRate = Convert.ToDouble(dgvProducts[PDC.Rate, iRow].FormattedValue);
                dQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRow].FormattedValue);
                // Value is quantity times rate, rounded to 2: 3 times 33.33 gives 99.99. The stock
                // check then runs with both row-level settings.
                dgvProducts[PDC.ProductValue, iRow].Value = Math.Round(dQty * dRate, 2);
                CheckRowLevelStockBalance(iRow, CachedCompanySetting.Default.SaleNegativeStockAlertRowLevel, CachedCompanySetting.Default.SaleStockLevelAlertRowLevel);
            }
            else if (iCol == PDC.MainUnit)
            {
                // Make sure Previous Unit conv factor and Current Unit conv factor
                double dOldConv = MyCore.GetDouble(dgvProducts[PDC.MainUnit, iRow].Tag);
                // Tag is cleared so a later edit cannot reuse an old factor.
                dgvProducts[PDC.MainUnit, iRow].Tag = null;

                MyItem myCurUnit = dgvProducts[PDC.MainUnit, iRow].Value as MyItem;
                if (dOldConv > 0 && myCurUnit != null)
                {
                    // dOldConv == 1 Because Rate is always converted based on one unit. e.g. So One Kilogram Box Rate is 915
                    // Then when selecting in Packet dOldConv will be 1 and conv factor is 5 then rate should be 915 / 5
                    // Therefore, rate division should occur only if one unit
                    double dNewConv = myCurUnit.GetDicDoubleValue("ConvF");
                    // Going from factor 1 to 5 multiplies the rate, so 183 becomes 915. Going from
                    // 5 back to 1 divides by the old factor, so 915 becomes 183. Other pairs, such
                    // as 5 to 10, leave the rate as it is. Rate is read from Value and is not
                    // rounded, so 100/3 keeps all its digits.
                    if ((dOldConv == 1) && dNewConv > 1)
                    {
                        dRate = Convert.ToDouble(dgvProducts[PDC.Rate, iRow].Value) * dNewConv;
                        dgvProducts[PDC.Rate, iRow].Value = dRate;
                        dQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRow].FormattedValue);
                        dgvProducts[PDC.ProductValue, iRow].Value = Math.Round(dQty * dRate, 2);
                    }
                    else if (dOldConv > 1 && dNewConv == 1)
                    {
                        dRate = Convert.ToDouble(dgvProducts[PDC.Rate, iRow].Value) / dOldConv;
                        dgvProducts[PDC.Rate, iRow].Value = dRate;
                        dQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRow].FormattedValue);
                        dgvProducts[PDC.ProductValue, iRow].Value = Math.Round(dQty * dRate, 2);
                    }
                }
            }
            else if (iCol == PDC.AdjustmentValue)
            {
                // An adjustment edit only reruns the stock check; no amounts change.
                CheckRowLevelStockBalance(iRow, CachedCompanySetting.Default.SaleNegativeStockAlertRowLevel, CachedCompanySetting.Default.SaleStockLevelAlertRowLevel);
            }
            else if (iCol == PDC.Rate)
            {
                dRate = Convert.ToDouble(dgvProducts[PDC.Rate, iRow].FormattedValue);
                dQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRow].FormattedValue);
                // A rate edit recomputes the value the same way a quantity edit does, without the
                // stock check.
                dgvProducts[PDC.ProductValue, iRow].Value = Math.Round(dQty * dRate, 2);
            }
            else if (e.ColumnIndex == PDC.CashDiscPercent)
            {
                dProdVal = Convert.ToDouble(dgvProducts[PDC.ProductValue, iRow].FormattedValue);
                dQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRow].FormattedValue);
                double dCashPercent = Convert.ToDouble(dgvProducts[PDC.CashDiscPercent, iRow].FormattedValue);
                // The cash amount is value times percent divided by 100, rounded to 2: 1000 at
                // 2.5% gives 25. The discount collection is then updated, and the Discount cell
                // takes its TotalAmount before the totals are refreshed.
                double dCashAmount = Math.Round((dProdVal * dCashPercent) / 100, 2);
                dgvProducts[PDC.CashDiscAmount, iRow].Value = dCashAmount;
                LIDataCollection discColl = dgvProducts[PDC.Discount, e.RowIndex].Tag as LIDataCollection;
                DocDBOperation.UpdateCashDiscountToCollectionAndRefresh(discColl, dCashPercent, dCashAmount, dProdVal, dQty);
                dgvProducts[PDC.Discount, e.RowIndex].Value = discColl.TotalAmount;
                DocumentMethods.SetNetDiscountTotal(dgvProducts, dgvProductsEx, lblDiscountTotalAmount, PDC);
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);
            }
            else if (e.ColumnIndex == PDC.CashDiscAmount)
            {
                dProdVal = Convert.ToDouble(dgvProducts[PDC.ProductValue, iRow].FormattedValue);
                double dCashAmount = Convert.ToDouble(dgvProducts[PDC.CashDiscAmount, iRow].FormattedValue);
                dQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRow].FormattedValue);
                // An amount typed directly resets the percent to 0, and 0 is passed as the
                // percent, so the collection holds only the amount.
                dgvProducts[PDC.CashDiscPercent, iRow].Value = 0d;
                LIDataCollection discColl = dgvProducts[PDC.Discount, e.RowIndex].Tag as LIDataCollection;
                DocDBOperation.UpdateCashDiscountToCollectionAndRefresh(discColl, 0, dCashAmount, dProdVal, dQty);
                dgvProducts[PDC.Discount, e.RowIndex].Value = discColl.TotalAmount;
                DocumentMethods.SetNetDiscountTotal(dgvProducts, dgvProductsEx, lblDiscountTotalAmount, PDC);
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);
            }
        }

        private void dgvProducts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Change events are ignored in read mode, while _bolDisableRefreshDGVProduct is set,
            // for header row -1 and for the new row.
            if (_fmCurrentFormMode == FormMode.ReadRecord || _bolDisableRefreshDGVProduct || e.RowIndex < 0 ||
                e.RowIndex == dgvProducts.NewRowIndex)
            {
                return;
            }
            String sProduct = dgvProducts[PDC.Product, e.RowIndex].FormattedValue.ToString();
            // We should not change last product text since it is important to see last product selected on every Item Add
            if (sProduct.Length > 0)
            {
                lblLastProduct.Text = sProduct;
            }
            if (e.ColumnIndex == PDC.QuantityValue) 
            {
                if (_bolShowQtyTotal)
                {
                    // The quantity total is the column sum rounded to 3 places. For example, 1.5
                    // and 2.25 give 3.75.
                    lblQtyTotal.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts, PDC.QuantityValue), 3).ToString();
                }
                // The liquor limit is updated on quantity and unit changes, and only when the
                // limit is above 0.
                if (_dLiquorLimitLitter > 0)
                {
                    UpdateLiquorLimitMitter();
                }
            }
            else if (e.ColumnIndex == PDC.MainUnit)
            {
                if (_dLiquorLimitLitter > 0)
                {
                    UpdateLiquorLimitMitter();
                }
            }
            else if (e.ColumnIndex == PDC.Rate)
            {
                // Without loaded GST rules, a rate change triggers no tax or total refresh here.
                if (!_bolLoadGSTRule)
                {
                    return;
                }
                ReinitGSTRule(dgvProducts, e.RowIndex);
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);
            }
            else if (e.ColumnIndex == PDC.Discount)
            {
                // For a discount change, GST rules are reloaded only if GSTRuleRateAfterDiscount
                // is set. Row tax and totals are always refreshed.
                if (_bolLoadGSTRule && CachedCompanySetting.Default.GSTRuleRateAfterDiscount)
                {
                    ReinitGSTRule(dgvProducts, e.RowIndex);
                }
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);
            }
            else if (e.ColumnIndex == PDC.ProductValue)
            {
                if (_bolLoadGSTRule)
                {
                    // GSTRule will be reinitialized when rate is changed and this will also be called.
                    ReinitGSTRule(dgvProducts, e.RowIndex);
                }
                // A new value or quantity is applied to the discount collection with
                // UpdateLIDiscountData before the row's discount cells and the totals are
                // refreshed.
                LIDataCollection discCollection = dgvProducts[PDC.Discount, e.RowIndex].Tag as LIDataCollection;
                double dProdVal = Convert.ToDouble(dgvProducts[PDC.ProductValue, e.RowIndex].FormattedValue);
                double dQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, e.RowIndex].FormattedValue);
                DocDBOperation.UpdateLIDiscountData(discCollection, dProdVal, dQty);
                DocumentMethods.UpdateTranProductGridDiscounts(dgvProducts, e.RowIndex, PDC, discCollection);
                DocumentMethods.SetNetDiscountTotal(dgvProducts, dgvProductsEx, lblDiscountTotalAmount, PDC);
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);
            }
            else if (e.ColumnIndex == PDC.MRP || e.ColumnIndex == PDC.AdjustmentValue)
            {
                // MRP and adjustment changes affect only tax, so discounts are left alone.
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);
            }            
        }

        /// <summary>
        /// Handling DataError with an empty body stops the grid from showing its default data-error
        /// dialog.
        /// </summary>
        private void dgvProducts_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvProducts_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // New rows get default cell values and a row-count check, except in read mode.
            if (_fmCurrentFormMode != FormMode.ReadRecord)
            {
                SetDGVProductOrExchangeDefaultCellValue(e.RowIndex, dgvProducts);
                CheckProductGridRowCount();
            }
        }

        private void dgvProducts_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (_fmCurrentFormMode != FormMode.ReadRecord)
            {
                CheckProductGridRowCount();
            }
        }

        private void dgvProductsEx_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The info panel is refreshed for the entered row only when it is enabled and
            // cmdInfoPanelController's Tag is not "M". The last-transaction labels are hidden
            // first.
            if (_bolShowInfoPanel && cmdInfoPanelController.Tag.ToString() != "M")
            {
                lblInfoLastTranInfo.Visible = false;
                lblInfoLastTranValue.Visible = false;
                DisplayInfo(e.RowIndex, dgvProductsEx);
            }
        }
    }
}
