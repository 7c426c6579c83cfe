/*
 * Keeps a purchase document's grids consistent while the user edits them. The grids are product
 * rows, term details, discount/tax and journal views, plus the product and party ledger pickers
 * that sit over them. Product CellEndEdit derives the dependent cells of a row (rate from value,
 * value from quantity times rate, cash discount amounts), and those writes raise CellValueChanged,
 * which then refreshes GST rules, row tax, taxable net and the footer total labels. Form state
 * such as _fmCurrentFormMode, _bolDisableRefreshDGVProduct and _bolLoadGSTRule decides whether
 * that recalculation runs. The product picker is a virtual grid that pages rows out of
 * _productCache on demand.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using WELMERIO.Core;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Controls;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Data.Structure;
using WELMERIO.Core.DocTran;
using DS = WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;
using System.Linq;
using System.Data.Odbc;
using WELMERIO.Module.POS;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseDoc : FormExtended
    {
        #region Control Events

        /// <summary>
        /// Handles a finished product cell edit by checking which column was edited and recomputing
        /// the cells that depend on it. The first matching column wins. Writes to Rate,
        /// ProductValue or Discount go on to raise CellValueChanged, which continues the chain into
        /// tax and totals.
        /// </summary>
        private void dgvProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            double dblQty = 0;
            double dblRate = 0;
            double dblProductTotal = 0;
            int iRowIndex = e.RowIndex;
            int icolIndex = e.ColumnIndex;

            // Location, Agent and Ledger carry forward: a value entered on the last real row is
            // copied into the new-row placeholder, so the next line starts with the same choice.
            if (icolIndex == PDC.Location)
            {
                int newRowIndex = dgvProducts.NewRowIndex;
                // Only the row directly above the placeholder propagates; editing an earlier row
                // leaves the placeholder alone.
                if (iRowIndex == newRowIndex - 1)
                {
                    dgvProducts.Rows[newRowIndex].Cells[icolIndex].Value =
                        dgvProducts.Rows[iRowIndex].Cells[icolIndex].Value;
                }
            }
            else if (icolIndex == PDC.Agent)
            {
                int newRowIndex = dgvProducts.NewRowIndex;
                if (iRowIndex == newRowIndex - 1)
                {
                    dgvProducts.Rows[newRowIndex].Cells[icolIndex].Value =
                        dgvProducts.Rows[iRowIndex].Cells[icolIndex].Value;
                }
            }
            else if (icolIndex == PDC.Ledger)
            {
                int newRowIndex = dgvProducts.NewRowIndex;
                if (iRowIndex == newRowIndex - 1)
                {
                    dgvProducts.Rows[newRowIndex].Cells[icolIndex].Value =
                        dgvProducts.Rows[iRowIndex].Cells[icolIndex].Value;
                }
            }
            else if (icolIndex == PDC.ProductValue)
            {
                // Editing the line value back-solves the rate. For example, a value of 1000 over a
                // quantity of 8 gives a rate of 125.00.
                dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRowIndex].FormattedValue);
                dblProductTotal =
                    Convert.ToDouble(dgvProducts[icolIndex, iRowIndex].FormattedValue);

                // With a zero quantity the rate stays at its initial 0 instead of dividing by
                // zero.
                if (dblQty != 0)
                {
                    dblRate = Math.Round(dblProductTotal / dblQty, 2);
                }
                // This write raises CellValueChanged for Rate, which reinitialises the GST rule
                // and refreshes tax totals when GST rules are loaded.
                dgvProducts[PDC.Rate, iRowIndex].Value = dblRate;
            }
            else if (icolIndex == PDC.QuantityValue)
            {
                dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, iRowIndex].FormattedValue);
                dblQty = Convert.ToDouble(dgvProducts[icolIndex, iRowIndex].FormattedValue);
                // A quantity of 4 at a rate of 12.5 gives a value of 50.00. Writing ProductValue
                // triggers the discount and tax refresh in CellValueChanged.
                dgvProducts[PDC.ProductValue, iRowIndex].Value = Math.Round(dblQty * dblRate, 2);

                // The barcode count follows the new quantity so printed labels match the line.
                UpdateBarcodeQty(dgvProducts[PDC.BarcodeQuantity, iRowIndex]);
            }
            else if (icolIndex == PDC.MainUnit)
            {
                // The unit cell's Tag holds the conversion factor of the unit that was selected
                // before this edit.
                double dblPrevConvF =
                    MyCore.GetDouble(dgvProducts[PDC.MainUnit, iRowIndex].Tag);

                // The tag is cleared after reading, so a later unit edit only rescales the rate if
                // a new factor has been placed in the tag.
                dgvProducts[PDC.MainUnit, iRowIndex].Tag = null;

                MyItem miUnit = dgvProducts[PDC.MainUnit, iRowIndex].Value as MyItem;

                // The rate is rescaled only when a previous factor is known and the new value is a
                // unit item.
                if (dblPrevConvF > 0 && miUnit != null)
                {
                    double dblCurConvF = miUnit.GetDicDoubleValue("ConvF");

                    // Moving from the base unit (factor 1) to a larger unit multiplies the rate.
                    // For example, 10 per piece becomes 120 per box of 12, and a quantity of 2 is
                    // then worth 240.00.
                    if (dblPrevConvF == 1 && dblCurConvF > 1)
                    {
                        dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, iRowIndex].Value);
                        dblRate = dblRate * dblCurConvF;

                        dgvProducts[PDC.Rate, iRowIndex].Value = dblRate;

                        dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRowIndex].FormattedValue);
                        dgvProducts[PDC.ProductValue, iRowIndex].Value = Math.Round(dblQty * dblRate, 2);
                    }
                    else if (dblPrevConvF > 1 && dblCurConvF == 1)
                    {
                        dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, iRowIndex].Value);
                        dblRate = dblRate / dblPrevConvF;

                        dgvProducts[PDC.Rate, iRowIndex].Value = dblRate;

                        dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRowIndex].FormattedValue);
                        dgvProducts[PDC.ProductValue, iRowIndex].Value = Math.Round(dblQty * dblRate, 2);
                    }
                }
            }
            else if (icolIndex == PDC.Rate)
            {
                // A direct rate edit recomputes the line value as quantity times rate, rounded to
                // two decimals.
                dblRate = Convert.ToDouble(dgvProducts[icolIndex, iRowIndex].FormattedValue);
                dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRowIndex].FormattedValue);
                dgvProducts[PDC.ProductValue, iRowIndex].Value = Math.Round(dblQty * dblRate, 2);
            }
            else if (icolIndex == PDC.BarcodeQuantity)
            {
                // The barcode count must be a whole number that fits an int.
                dblQty = Convert.ToDouble(dgvProducts[PDC.BarcodeQuantity, iRowIndex].FormattedValue);

                // Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes
                // 4.
                dblQty = Math.Round(dblQty);

                // The value is capped because Convert.ToInt32 would throw an OverflowException
                // above int.MaxValue.
                if (dblQty > int.MaxValue)
                {
                    dblQty = int.MaxValue;
                }

                dgvProducts[PDC.BarcodeQuantity, iRowIndex].Value = Convert.ToInt32(dblQty);
            }
            else if (icolIndex == PDC.CashDiscPercent)
            {
                // Percent entry: the amount is value times percent over 100. For example, 1234.50
                // at 7.5% is 92.5875, which rounds to 92.59.
                dblProductTotal = Convert.ToDouble(dgvProducts[PDC.ProductValue, iRowIndex].FormattedValue);
                dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRowIndex].FormattedValue);
                double dblDiscPerc = Convert.ToDouble(dgvProducts[PDC.CashDiscPercent, iRowIndex].FormattedValue);

                //The cash discount amount is rounded to two decimals
                //so that the row discount totals match the
                //discount totals in the accountant voucher method.

                double dblDiscAmt = Math.Round(dblProductTotal * dblDiscPerc / 100, 2);

                dgvProducts[PDC.CashDiscAmount, iRowIndex].Value = dblDiscAmt;
                // The row's discount collection lives in the Discount cell's Tag. It is updated
                // with the new cash discount, and the cell then shows the collection's combined
                // total.
                LIDataCollection lddc = dgvProducts[PDC.Discount, e.RowIndex].Tag as LIDataCollection;
                DocDBOperation.UpdateCashDiscountToCollectionAndRefresh(lddc, dblDiscPerc, dblDiscAmt, dblProductTotal, dblQty);
                dgvProducts[PDC.Discount, e.RowIndex].Value = lddc.TotalAmount;

                // The steps run in order: the discount total label first, then the row's tax and
                // taxable net (which depend on the discount), then the value and tax total labels.
                DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex,
                    _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
            }
            else if (icolIndex == PDC.CashDiscAmount)
            {
                dblProductTotal = Convert.ToDouble(dgvProducts[PDC.ProductValue, iRowIndex].FormattedValue);
                dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRowIndex].FormattedValue);
                double dblDiscAmt = Convert.ToDouble(dgvProducts[PDC.CashDiscAmount, iRowIndex].FormattedValue);

                // A directly typed amount is treated as flat, so the percent is reset to 0 and 0
                // is passed as the percent to the collection update.
                dgvProducts[PDC.CashDiscPercent, iRowIndex].Value = 0.00;
                LIDataCollection lddc = dgvProducts[PDC.Discount, e.RowIndex].Tag as LIDataCollection;
                DocDBOperation.UpdateCashDiscountToCollectionAndRefresh(lddc, 0, dblDiscAmt, dblProductTotal, dblQty);
                dgvProducts[PDC.Discount, e.RowIndex].Value = lddc.TotalAmount;

                DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex,
                    _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
            }
            else if (icolIndex == PDC.AdjustmentValue ||
                icolIndex == PDC.MainUnit || icolIndex == PDC.AdjustmentUnit)
            {
                // Adjustment value or unit changes alter how many labels the line needs, so the
                // barcode count is recomputed.
                UpdateBarcodeQty(dgvProducts[PDC.BarcodeQuantity, iRowIndex]);
            }
        }

        /// <summary>
        /// Reacts to any value change in the product grid, including the programmatic writes made
        /// by CellEndEdit, by refreshing GST, tax and total labels for the affected row.
        /// </summary>
        private void dgvProducts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Nothing is recalculated while viewing a stored record or while refresh is disabled.
            // The header row (index -1) and the empty new-row placeholder are also skipped.
            if (_fmCurrentFormMode == FormMode.ReadRecord
                || _bolDisableRefreshDGVProduct
                || e.RowIndex < 0
                || e.RowIndex == dgvProducts.NewRowIndex)
            {
                return;
            }

            if (e.ColumnIndex == PDC.QuantityValue)
            {
                if (_bolShowQtyTotal)
                {
                    // The quantity total is a full column sum rounded to three decimals, shown
                    // only when that label is enabled.
                    lblQtyTotal.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts, PDC.QuantityValue), 3).ToString();
                }
            }
            else if (e.ColumnIndex == PDC.Rate)
            {
                // When GST rules are not loaded, a rate change returns here without refreshing tax
                // or total labels.
                if (_bolLoadGSTRule == false)
                {
                    return;
                }

                ReinitGSTRule(e.RowIndex);
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex,
                    _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
            }
            else if (e.ColumnIndex == PDC.Discount)
            {
                // A discount changes the GST rule only when the company setting bases the GST rate
                // on the price after discount.
                if (_bolLoadGSTRule && CachedCompanySetting.Default.GSTRuleRateAfterDiscount)
                {
                    ReinitGSTRule(e.RowIndex);
                }

                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex,
                    _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
            }
            else if (e.ColumnIndex == PDC.ProductValue)
            {
                //Call GSTRuleRate when ever 
                //product value on the product
                //row updated
                if (_bolLoadGSTRule)
                {
                    ReinitGSTRule(e.RowIndex);
                }

                // A new line value rescales the row's discount data to the new value and quantity.
                // The resulting discounts are written back into the row, and then the discount,
                // tax and value totals are refreshed in that order.
                LIDataCollection lddc = dgvProducts[PDC.Discount, e.RowIndex].Tag as LIDataCollection;
                double dblProductTotal = Convert.ToDouble(dgvProducts[PDC.ProductValue, e.RowIndex].FormattedValue);
                double dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, e.RowIndex].FormattedValue);

                DocDBOperation.UpdateLIDiscountData(lddc, dblProductTotal, dblQty);
                DocumentMethods.UpdateTranProductGridDiscounts(dgvProducts, e.RowIndex, PDC, lddc);
                DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex,
                    _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
            }
            else if (e.ColumnIndex == PDC.MRP || e.ColumnIndex == PDC.AdjustmentValue)
            {
                // MRP and adjustment value affect only the row's tax and taxable net, so no
                // discount recalculation is needed.
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex,
                    _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
            }
        }

        /// <summary>
        /// Having a DataError handler, even an empty one, stops the DataGridView from showing its
        /// default error dialog for cell formatting or parsing failures.
        /// </summary>
        private void dgvProducts_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Fills default values into the row at e.RowIndex. This is skipped in read mode, where
        /// rows come from a stored record.
        /// </summary>
        private void dgvProducts_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }

            SetDGVProductDefaultCellValue(e.RowIndex);
        }

        /// <summary>
        /// Lets the user delete a term line from the SL column. Pressing Enter or Tab on an empty
        /// placeholder line leaves the grid for the next tab page or the save/print button.
        /// </summary>
        private void dgvTermDetails_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord || this.dgvTermDetails.CurrentCell == null)
                {
                    return;
                }

                int iColindex = this.dgvTermDetails.CurrentCell.ColumnIndex;

                if (e.KeyCode == Keys.Delete && iColindex == TDC.SL)
                {
                    DeleteSelectedTermDetailsEntry();
                }
                else if (iColindex == TDC.Amount && dgvTermDetails.CurrentCell.RowIndex == dgvTermDetails.NewRowIndex)
                {
                    if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                    {
                        // EditedFormattedValue is read because the Amount cell may still be in
                        // edit mode with text that is not yet committed. Both amount and percent
                        // must be zero for the grid to be left.
                        if (MyCore.GetDouble(
                            this.dgvTermDetails.CurrentCell.EditedFormattedValue) == 0 &&
                            MyCore.GetDouble(this.dgvTermDetails[TDC.Percent, this.dgvTermDetails.CurrentCell.RowIndex].FormattedValue) == 0)
                        {
                            // SuppressKeyPress stops the grid from also moving its own current
                            // cell after focus has been sent elsewhere.
                            e.SuppressKeyPress = true;
                            FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpTermDetails) + 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged, with the inner exception's message appended on a
                // new line; nothing is shown to the user.
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Overlays the ledger picker on a term line's Ledger cell and hides it again when another
        /// column is entered. This only happens when editing is allowed and the user holds the term
        /// change privilege.
        /// </summary>
        private void dgvTermDetails_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord || !_bolTermChangePrivilegeAvailable)
            {
                return;
            }
            // The picker opens only while the grid itself holds focus and the current cell is in
            // the Ledger column.
            if (dgvTermDetails.Focused && this.dgvTermDetails.CurrentCell.ColumnIndex == TDC.Ledger)
            {
                // With an empty ledger list, nothing is shown.
                if (rcmbTDLedger.DataGridsObject.Rows.Count >= 1)
                {
                    // The picker is sized and placed to cover exactly the displayed rectangle of
                    // the Ledger cell.
                    rcmbTDLedger.Height = dgvTermDetails.CurrentRow.Height;
                    rcmbTDLedger.Width = dgvTermDetails.Columns[TDC.Ledger].Width;
                    rcmbTDLedger.Location =
                        dgvTermDetails.GetCellDisplayRectangle(TDC.Ledger, e.RowIndex, false).Location;
                    rcmbTDLedger.Visible = true;

                    MyItem miTermLedger = this.dgvTermDetails.CurrentCell.Value as MyItem;
                    if (miTermLedger != null)
                    {
                        this.rcmbTDLedger.Text1 = miTermLedger.MyString;
                        // The current ledger is preselected by matching its id against column 3 of
                        // the picker's list.
                        DGVUtil.SetSelectedDGVRow(rcmbTDLedger.DataGridsObject, miTermLedger.MyLong.ToString(), 3);
                    }
                    else
                    {
                        this.rcmbTDLedger.Text1 = "";
                    }

                    rcmbTDLedger.ShowSelectionPopup();
                }
            }
            else if (rcmbTDLedger.Visible)
            {
                // The popup form is hidden together with the combo so no list is left floating
                // over the grid.
                rcmbTDLedger.SelectionFormObject.Visible = false;
                rcmbTDLedger.Visible = false;
            }
        }

        /// <summary>
        /// Keeps a term line's percent and amount in step, using the product value total shown in
        /// lblProdValueTotal as the base. The results are stored as "0.00"-formatted strings.
        /// </summary>
        private void dgvTermDetails_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            double dblAmount, dblPercentage, dblProdValueTotal;
            int iColIndex = e.ColumnIndex;

            if (iColIndex == TDC.Percent)
            {
                // An unparsable percent or total leaves the line unchanged.
                if (!double.TryParse(this.dgvTermDetails[iColIndex, e.RowIndex].FormattedValue.ToString(),
                    out dblPercentage))
                {
                    return;
                }

                if (!double.TryParse(this.lblProdValueTotal.Text, out dblProdValueTotal))
                {
                    return;
                }

                // For example, a 2% term on a total of 5000 gives an amount of 100.00.
                dblAmount = (dblProdValueTotal * dblPercentage) / 100;
                this.dgvTermDetails[TDC.Amount, e.RowIndex].Value =
                    string.Format("{0:0.00}", dblAmount);
            }
            else if (iColIndex == TDC.Amount)
            {
                if (!double.TryParse(this.dgvTermDetails[iColIndex, e.RowIndex].FormattedValue.ToString(),
                    out dblAmount))
                {
                    return;
                }

                if (!double.TryParse(this.lblProdValueTotal.Text, out dblProdValueTotal))
                {
                    return;
                }

                // With a zero total, the percent is set to "0.00" instead of dividing by zero.
                if (dblProdValueTotal == 0)
                {
                    this.dgvTermDetails[TDC.Percent, e.RowIndex].Value = "0.00";
                }
                else
                {
                    // For example, an amount of 250 on a total of 5000 gives 5.00%.
                    dblPercentage = (dblAmount / dblProdValueTotal) * 100;
                    this.dgvTermDetails[TDC.Percent, e.RowIndex].Value =
                        string.Format("{0:0.00}", dblPercentage);
                }
            }
        }

        private void dgvTermDetails_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }

            // Only Sign and Amount feed the term total. A percent edit reaches here through the
            // Amount value that CellEndEdit writes.
            if (e.ColumnIndex == TDC.Sign || e.ColumnIndex == TDC.Amount)
            {
                if (e.RowIndex >= 0 && e.RowIndex != dgvTermDetails.NewRowIndex)
                {
                    // The term total is recomputed over the whole grid and then folded into the
                    // document's net total.
                    _dGridTermTotal = DocumentMethods.GetGridTermTotal(this.dgvTermDetails, TDC);
                    UpdateTermTotalWithNetTotal();
                }
            }
        }

        private void dgvTermDetails_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }

            // Default cell values for a new term line; this is skipped when viewing a stored
            // record.
            SetDGVTermDefaultCellValue(e.RowIndex);
        }

        /// <summary>
        /// Enter or Tab on an empty discount/tax grid, or on its last row from the Description
        /// column onward, moves focus to the next tab page. Other rows and columns keep normal grid
        /// navigation.
        /// </summary>
        private void dgvDiscountTax_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord ||
                    (e.KeyCode != Keys.Return && e.KeyCode != Keys.Tab))
                {
                    return;
                }

                // An empty grid has no current cell, so focus moves on before CurrentCell is read.
                if (dgvDiscountTax.RowCount == 0)
                {
                    e.SuppressKeyPress = true;
                    FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpDiscTax) + 1);
                    return;
                }

                int iColindex = dgvDiscountTax.CurrentCell.ColumnIndex;
                int iRowIndex = dgvDiscountTax.CurrentCell.RowIndex;

                if (iColindex >= DTC.Description && iRowIndex == dgvDiscountTax.RowCount - 1)
                {
                    e.SuppressKeyPress = true;
                    FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpDiscTax) + 1);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Works like the discount/tax handler: Enter or Tab on an empty journal grid, or on its
        /// last row at or after column DTC.Description, moves focus past the journal tab.
        /// </summary>
        private void dgvJournalView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord ||
                    (e.KeyCode != Keys.Return && e.KeyCode != Keys.Tab))
                {
                    return;
                }

                // With no rows there is no current cell to inspect, so focus moves on at once.
                if (dgvJournalView.RowCount == 0)
                {
                    e.SuppressKeyPress = true;
                    FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpJournal) + 1);
                    return;
                }

                int iColindex = dgvJournalView.CurrentCell.ColumnIndex;
                int iRowIndex = dgvJournalView.CurrentCell.RowIndex;

                if (iColindex >= DTC.Description && iRowIndex == dgvJournalView.RowCount - 1)
                {
                    e.SuppressKeyPress = true;
                    FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpJournal) + 1);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Closing the product list without a choice just hides the overlay and leaves the row
        /// unchanged.
        /// </summary>
        private void rcmbProducts_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            rcmbProducts.Visible = false;
        }

        /// <summary>
        /// Applies the product chosen in the picker to the product grid's current row, unless the
        /// background loader is still running.
        /// </summary>
        private void rcmbProducts_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                if (this.bgwLoadControlData.IsBusy)
                {
                    return;
                }

                DataGridView dgv = rcmbProducts.DataGridsObject;
                int iRowIndex = dgvProducts.CurrentCell.RowIndex;

                if (dgv.SelectedRows.Count == 0)
                {
                    return;
                }

                int iSelectedRowIndex = dgv.SelectedRows[0].Index;
                // The product id is read from column 5 of the selected picker row.
                long lngSelectedPrdID =
                    Convert.ToInt64(dgv[5, iSelectedRowIndex].FormattedValue);

                // An id of 0 ends product entry: the cursor goes to the SL cell of the placeholder
                // row, and focus moves to tab page 1 or the save/print button.
                if (lngSelectedPrdID == 0)
                {
                    dgvProducts.CurrentCell = dgvProducts.Rows[dgvProducts.NewRowIndex].Cells[PDC.SL];
                    rcmbProducts.Visible = false;
                    FocusNextTabPageOrSavePrintButton(1);
                    return;
                }

                // The current cell is moved to the Product column first, so the comparison below
                // reads the product already on this row.
                dgvProducts.CurrentCell = dgvProducts.Rows[iRowIndex].Cells[PDC.Product];

                MyItem miProduct = dgvProducts.CurrentCell.Value as MyItem;
                // Choosing the product already on the row skips the reload and only advances
                // focus, so values typed on the row are kept.
                if (miProduct != null && miProduct.MyLong == lngSelectedPrdID)
                {
                    rcmbProducts.Visible = false;
                    DocumentMethods.MoveFocusNextValidCell(dgvProducts,
                        dgvProducts.CurrentCell.ColumnIndex,
                        iRowIndex, _bolArrProductColSkip);
                    return;
                }

                // Any other product is loaded into the row by the background worker.
                LoadProductRowDataByWorker(lngSelectedPrdID, iRowIndex, PDC.Product);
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

        private void rcmbProducts_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            // Reloads the first page of the product cache and returns keyboard focus to the picker
            // list.
            ReloadFirstPageProductCache();
            rcmbProducts.DataGridsObject.Select();
        }

        /// <summary>
        /// Opens the product master dialog, with the search text prefilled as the product name, so
        /// a new product can be created from the picker.
        /// </summary>
        private void rcmbProducts_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgv = rcmbProducts.DataGridsObject;
                dgv.Select();

                ProductMasterForm prdMasterForm = new ProductMasterForm(true, dtpDocDate.Value);
                prdMasterForm.Product = rcmbProducts.SearchTextBox.Text;
                DialogResult dr = prdMasterForm.ShowDialog(this);
                // The wait cursor is set only after the dialog closes, and the finally block
                // always restores it.
                Cursor.Current = Cursors.WaitCursor;

                if (dr == DialogResult.OK)
                {
                    string strPID = prdMasterForm.LastSavedID.ToString();
                    // The cache row number for the newly saved product id is taken from GetRowSL.
                    int iRID = _productCache.GetRowSL("PID", strPID);

                    _productCache.ReloadCache();
                    // After the reload, the virtual grid's row count is resized to the cache's
                    // record total.
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);

                    if (_productCache.TotalRecordExists > 0)
                    {
                        try
                        {
                            // A negative row number from GetRowSL falls back to selecting the
                            // first row.
                            if (iRID >= 0)
                            {
                                dgv[0, iRID].Selected = true;
                            }
                            else
                            {
                                dgv[0, 0].Selected = true;
                            }
                        }
                        catch { }
                    }
                }

                rcmbProducts.ShowSelectionPopup();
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
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void rcmbProducts_RComboBoxVirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
        {
            try
            {
                // Searches the database behind the cache. A non-negative result is the row of the
                // match, and the virtual grid is resized to the new record total.
                int iRowSl = _productCache.SearchDatabase(e.SearchColumnName, e.SearchText, e.PatternSearch);
                if (iRowSl >= 0)
                {
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);
                }

                // The search reports back whether the result includes an end-of-file row and the
                // found row index, which is negative when nothing matched.
                e.SearchResultContainsEOFRow = _productCache.IncludeEOFRow;
                e.FoundResultRowIndex = iRowSl;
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

        /// <summary>
        /// Supplies cell values to the virtual picker grid on demand, a page at a time from the
        /// product cache.
        /// </summary>
        private void rcmbProducts_DataGridsObject_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // While the flag is set, every cell reads as empty and the cache is not paged.
                if (_bolDoNotReloadProductCacheValue)
                {
                    e.Value = string.Empty;
                    return;
                }

                // LoadCachePage makes sure the page holding the requested absolute row is loaded
                // and returns that row's index within CacheDataTable.
                int iIndex = _productCache.LoadCachePage(e.RowIndex);
                DataTable dtCache = _productCache.CacheDataTable;

                if (dtCache.Rows.Count > 0)
                {
                    e.Value = dtCache.Rows[iIndex][e.ColumnIndex];
                }
                else
                {
                    // An empty cache page yields empty cells instead of indexing into an empty
                    // table.
                    e.Value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only, because showing a dialog for every value request would
                // flood the user.
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbPartyLedger_Enter(object sender, EventArgs e)
        {
            // On entry, the party ledger picker preselects the current ledger by matching its id
            // in column 4, then opens its list.
            DGVUtil.SetSelectedDGVRow(this.rcmbPartyLedger.DataGridsObject, GetCurrentPartyLedgerID().ToString(), 4);
            this.rcmbPartyLedger.ShowSelectionPopup();
        }

        private void rcmbPartyLedger_KeyDown(object sender, KeyEventArgs e)
        {
            // Down reopens the list with the current ledger preselected. Enter moves to the next
            // top input control. Both keys are suppressed so the combo does not act on them
            // itself.
            if (e.KeyCode == Keys.Down)
            {
                DGVUtil.SetSelectedDGVRow(this.rcmbPartyLedger.DataGridsObject, GetCurrentPartyLedgerID().ToString(), 4);
                this.rcmbPartyLedger.ShowSelectionPopup();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                SelectNextTopInuptControl(this.rcmbPartyLedger);
                e.SuppressKeyPress = true;
            }
        }
        #endregion
    }
}
