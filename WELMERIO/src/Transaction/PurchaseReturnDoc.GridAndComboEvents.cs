/*
 * Event handlers for a purchase return form: grids for products, term details, discount/tax and
 * journal entries, plus combo boxes for the reference document, products and party ledger. Edits
 * to the product grid recompute each row's tax, taxable and net amounts and refresh the total
 * labels. Term rows convert between percent and amount against the product value total and then
 * refresh the term total. Selecting a party ledger reads it from GLedger, refreshes the GST
 * indicators and resets _bolLoadGSTRule, which the product grid reads on later Rate, Discount and
 * ProductValue edits. Most handlers do nothing while _fmCurrentFormMode is ReadRecord, and on
 * Return or Tab at a grid's end they move focus to the next tab page or the save/print button.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.Util;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;
using WELMERIO.Controls.Custom;
using WELMERIO.Shared.SQLClient;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.SQL.Script;
using WELMERIO.Core.Util.Forms;

#endregion

namespace WELMERIO.Forms.Transaction
{
public partial class PurchaseReturnDoc : FormExtended
{
  /// <summary>
  /// Recomputes by the column that changed. Quantity only refreshes the quantity label; the other
  /// handled columns recalculate the row first and then the product value and tax totals, because
  /// the totals sum grid columns that the row update has just written.
  /// </summary>
  private void dgvProducts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      // Ignores header events (RowIndex -1), the uncommitted new row, read-only mode, and any time
      // _bolDisableRefreshDGVProduct is set.
      if (_fmCurrentFormMode == FormMode.ReadRecord || _bolDisableRefreshDGVProduct
          || e.RowIndex < 0 || e.RowIndex == dgvProducts.NewRowIndex)
      {
        return;
      }

      if (e.ColumnIndex == PDC.QuantityValue)
      {
        if (_bolShowQtyTotal)
        {
          // The column sum is rounded to three decimals, e.g. 1.25 + 2.1237 = 3.3737 shows as
          // 3.374.
          lblQtyTotal.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts, PDC.QuantityValue), 3).ToString();
        }
      }
      else if (e.ColumnIndex == PDC.Rate)
      {
        // With GST rules off, a rate change returns here, so neither the row nor the totals are
        // recalculated.
        if (_bolLoadGSTRule == false)
        {
          return;
        }

        // The GST rule is re-resolved for the new rate before UpdateRowTaxTaxableNet, so that the
        // row tax uses it.
        ReinitGSTRule(e.RowIndex);

        DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
        DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
        DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
      }
      else if (e.ColumnIndex == PDC.Discount)
      {
        // The rule is only re-resolved on a discount change when the company setting applies rates
        // after discount; the row is recalculated either way.
        if (_bolLoadGSTRule && CachedCompanySetting.Default.GSTRuleRateAfterDiscount)
        {
          ReinitGSTRule(e.RowIndex);
        }

        DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
        DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
        DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
      }
      else if (e.ColumnIndex == PDC.ProductValue)
      {
        if (_bolLoadGSTRule)
        {
          ReinitGSTRule(e.RowIndex);
        }

        // The Discount cell's Tag carries the line's discount data. It is rebuilt from the new
        // product value and quantity and written back to the grid before the tax step, so the row
        // recalculation sees the updated discounts.
        LIDataCollection lic = dgvProducts[PDC.Discount, e.RowIndex].Tag as LIDataCollection;

        double netTotal = Convert.ToDouble(dgvProducts[PDC.ProductValue, e.RowIndex].FormattedValue);
        double qty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, e.RowIndex].FormattedValue);

        DocDBOperation.UpdateLIDiscountData(lic, netTotal, qty);
        DocumentMethods.UpdateTranProductGridDiscounts(dgvProducts, e.RowIndex, PDC, lic);

        DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
        DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
        DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
        DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
      }
      else if (e.ColumnIndex == PDC.MRP || e.ColumnIndex == PDC.AdjustmentValue)
      {
        DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
        DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
        DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
      }
    }

    /// <summary>
    /// With a DataError handler attached, the DataGridView does not show its default error dialog,
    /// so data errors in this grid are dropped silently.
    /// </summary>
    private void dgvProducts_DataError(object sender, DataGridViewDataErrorEventArgs e) { }
    /// <summary>
    /// New rows get default cell values only while editing, so rows added while loading a saved
    /// record keep their stored values.
    /// </summary>
    private void dgvProducts_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
      if (_fmCurrentFormMode != FormMode.ReadRecord)
      {
        SetDGVProductDefaultCellValue(e.RowIndex);
      }
    }

    /// <summary>
    /// Delete on the SL column removes the selected term entry. Return or Tab on the Amount cell of
    /// the new row, with both amount and percent at zero, leaves the grid.
    /// </summary>
    private void dgvTermDetails_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        if (_fmCurrentFormMode == FormMode.ReadRecord)
        {
          return;
        }

        if (dgvTermDetails.CurrentCell == null)
        {
          return;
        }

        int columnIndex = dgvTermDetails.CurrentCell.ColumnIndex;

        if (e.KeyCode == Keys.Delete && columnIndex == TDC.SL)
        {
          DeleteSelectedTermDetailsEntry();
        }
        else if (columnIndex == TDC.Amount)
        {
          if (dgvTermDetails.CurrentCell.RowIndex == dgvTermDetails.NewRowIndex)
          {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
              // EditedFormattedValue is read because the cell may still be in edit mode, where
              // Value would still hold the earlier value.
              if (MyCore.GetDouble(dgvTermDetails.CurrentCell.EditedFormattedValue) == 0)
              {
                if (MyCore.GetDouble(dgvTermDetails[TDC.Percent, dgvTermDetails.CurrentCell.RowIndex].FormattedValue) == 0)
                {
                  e.SuppressKeyPress = true;
                  // Index of the tab page after Term Details; the key press is suppressed so the
                  // grid does not also move its own current cell.
                  FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpTermDetails) + 1);
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Adds the inner exception's message on its own line, then logs with this method and class
        // name; the exception is not rethrown.
        StringBuilder message = new StringBuilder(ex.Message);
        if (ex.InnerException != null)
        {
          message.AppendLine();
          message.AppendLine(ex.InnerException.Message);
        }
        Program.LogEvent(message.ToString(), REventType.iTError,
              System.Reflection.MethodBase.GetCurrentMethod().Name,
              System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
      }
    }

    /// <summary>
    /// Overlays rcmbTDLedger on the ledger cell, sized and placed from the current row height,
    /// column width and cell display rectangle. It does nothing in read-only mode or when the term
    /// change privilege is not available.
    /// </summary>
    private void dgvTermDetails_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
      if (_fmCurrentFormMode == FormMode.ReadRecord || _bolTermChangePrivilegeAvailable == false)
      {
        return;
      }

      // The overlay is shown only when the grid itself has focus and the ledger column is current.
      // In any other case a visible overlay is hidden together with its selection form.
      if (dgvTermDetails.Focused && dgvTermDetails.CurrentCell.ColumnIndex == TDC.Ledger)
      {
        if (rcmbTDLedger.DataGridsObject.Rows.Count >= 1)
        {
          rcmbTDLedger.Height = dgvTermDetails.CurrentRow.Height;
          rcmbTDLedger.Width = dgvTermDetails.Columns[TDC.Ledger].Width;
          rcmbTDLedger.Location = dgvTermDetails.GetCellDisplayRectangle(TDC.Ledger, e.RowIndex, false).Location;
          rcmbTDLedger.Visible = true;

          // The cell holds a MyItem; its MyLong is matched against the MLCC.GLedgerID column to
          // preselect that ledger in the popup.
          MyItem mi = dgvTermDetails.CurrentCell.Value as MyItem;
          if (mi != null)
          {
            rcmbTDLedger.Text1 = mi.MyString;
            DGVUtil.SetSelectedDGVRow(rcmbTDLedger.DataGridsObject, mi.MyLong.ToString(), MLCC.GLedgerID);
          }
          else
          {
            rcmbTDLedger.Text1 = "";
          }

          rcmbTDLedger.ShowSelectionPopup();
        }
      }
      else
      {
        if (rcmbTDLedger.Visible)
        {
          rcmbTDLedger.SelectionFormObject.Visible = false;
          rcmbTDLedger.Visible = false;
        }
      }
    }

    /// <summary>
    /// Keeps percent and amount consistent against lblProdValueTotal. Example: total 2500 and 4
    /// percent gives amount 100.00; amount 150 on 2500 gives percent 6.00. If either value fails to
    /// parse, the other cell is left unchanged.
    /// </summary>
    private void dgvTermDetails_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      int columnIndex = e.ColumnIndex;
      if (columnIndex == TDC.Percent)
      {
        double pcent;
        if (double.TryParse(Convert.ToString(dgvTermDetails[columnIndex, e.RowIndex].Value), out pcent) == false)
        {
          return;
        }

        double total;
        if (double.TryParse(lblProdValueTotal.Text, out total) == false)
        {
          return;
        }

        double amount = (total * pcent) / 100d;
        // Written as two-decimal text. Because this sets the Amount column, CellValueChanged fires
        // and the term total is recomputed.
        dgvTermDetails[TDC.Amount, e.RowIndex].Value = string.Format("{0:0.00}", amount);
      }
      else if (columnIndex == TDC.Amount)
      {
        double amount;
        if (double.TryParse(Convert.ToString(dgvTermDetails[columnIndex, e.RowIndex].Value), out amount) == false)
        {
          return;
        }

        double total;
        if (double.TryParse(lblProdValueTotal.Text, out total) == false)
        {
          return;
        }

        if (total == 0)
        {
          // A zero product total would make the division meaningless, so the percent is set to
          // 0.00 instead.
          dgvTermDetails[TDC.Percent, e.RowIndex].Value = "0.00";
          return;
        }

        double pcent = (amount / total) * 100d;
        dgvTermDetails[TDC.Percent, e.RowIndex].Value = string.Format("{0:0.00}", pcent);
      }
    }

    /// <summary>
    /// Only Sign and Amount changes recompute the term total. A percent edit reaches it through the
    /// Amount value that CellEndEdit writes.
    /// </summary>
    private void dgvTermDetails_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      if (_fmCurrentFormMode == FormMode.ReadRecord)
      {
        return;
      }

      if (e.ColumnIndex == TDC.Sign || e.ColumnIndex == TDC.Amount)
      {
        if (e.RowIndex >= 0 && e.RowIndex != dgvTermDetails.NewRowIndex)
        {
          _dGridTermTotal = DocumentMethods.GetGridTermTotal(dgvTermDetails, TDC);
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

      SetDGVTermDefaultCellValue(e.RowIndex);
    }

    /// <summary>
    /// Return or Tab leaves the grid straight away when it is empty. Otherwise it leaves only from
    /// the last row, in the Description column or any column after it.
    /// </summary>
    private void dgvDiscountTax_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        if (_fmCurrentFormMode == FormMode.ReadRecord)
        {
          return;
        }

        if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
        {
          if (dgvDiscountTax.RowCount == 0)
          {
            e.SuppressKeyPress = true;
            FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpDiscTax) + 1);
            return;
          }

          int columnIndex = dgvDiscountTax.CurrentCell.ColumnIndex;
          int rowIndex = dgvDiscountTax.CurrentCell.RowIndex;

          // ">=" compares column positions, so columns to the right of Description also count as
          // the end of the row.
          if (columnIndex >= DTC.Description && rowIndex == dgvDiscountTax.RowCount - 1)
          {
            e.SuppressKeyPress = true;
            FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpDiscTax) + 1);
          }
        }
      }
      catch (Exception ex)
      {
        StringBuilder message = new StringBuilder(ex.Message);
        if (ex.InnerException != null)
        {
          message.AppendLine();
          message.AppendLine(ex.InnerException.Message);
        }
        Program.LogEvent(message.ToString(), REventType.iTError,
              System.Reflection.MethodBase.GetCurrentMethod().Name,
              System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
      }
    }

    /// <summary>
    /// Uses the same Return/Tab rule as the discount/tax grid, moving to the tab page after
    /// tbpJournal.
    /// </summary>
    private void dgvJournalView_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        if (_fmCurrentFormMode == FormMode.ReadRecord)
        {
          return;
        }

        if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
        {
          if (dgvJournalView.RowCount == 0)
          {
            e.SuppressKeyPress = true;
            FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpJournal) + 1);
            return;
          }

          int columnIndex = dgvJournalView.CurrentCell.ColumnIndex;
          int rowIndex = dgvJournalView.CurrentCell.RowIndex;

          if (columnIndex >= DTC.Description && rowIndex == dgvJournalView.RowCount - 1)
          {
            e.SuppressKeyPress = true;
            FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpJournal) + 1);
          }
        }
      }
      catch (Exception ex)
      {
        StringBuilder message = new StringBuilder(ex.Message);
        if (ex.InnerException != null)
        {
          message.AppendLine();
          message.AppendLine(ex.InnerException.Message);
        }
        Program.LogEvent(message.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
      }
    }

    /// <summary>
    /// The popup opens by itself on entry only while LabelText is "0". Once a reference is set,
    /// entering the control does nothing.
    /// </summary>
    private void vcmbRefDoc_Enter(object sender, EventArgs e)
    {
      if (vcmbRefDoc.LabelText != "0")
      {
        return;
      }
      vcmbRefDoc.ShowSelectionPopup();
    }

    /// <summary>
    /// Down opens the popup, passing the current Text when LabelText is not "0". Return moves to
    /// the next input control. Both keys are suppressed so the control does not handle them as
    /// well.
    /// </summary>
    private void vcmbRefDoc_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Down)
      {
        e.SuppressKeyPress = true;
        if (vcmbRefDoc.LabelText != "0")
        {
          vcmbRefDoc.ShowSelectionPopup(this.vcmbRefDoc.Text, true);
        }
        else
        {
          vcmbRefDoc.ShowSelectionPopup();
        }
      }
      else if (e.KeyCode == Keys.Return)
      {
        e.SuppressKeyPress = true;
        SelectNextTopInuptControl(vcmbRefDoc);
      }
    }

    private void vcmbRefDoc_RefreshButtonClick(object sender, EventArgs e)
    {
      vcmbRefDoc.RefreshGridData();
    }

    /// <summary>
    /// The selected row's cell 6 becomes LabelText and cell 0 becomes Text. Reselecting the current
    /// value only moves focus, so the reference data is not reloaded.
    /// </summary>
    private void vcmbRefDoc_RowSelected(object sender, VCBDGVRowSelectedEvent e)
    {
      try
      {
        if (e.SelectedRowData == null)
        {
          return;
        }

        string newValue = e.SelectedRowData[6];
        if (vcmbRefDoc.LabelText == newValue)
        {
          SelectNextTopInuptControl(vcmbRefDoc);
          return;
        }

        vcmbRefDoc.LabelText = newValue;
        vcmbRefDoc.Text = e.SelectedRowData[0];

        long idOrderMaster = MyCore.GetLong(newValue);
        // Reference document data is loaded only for a parsed value above zero; otherwise only the
        // label and text change.
        if (idOrderMaster > 0)
        {
          SetReferenceDocData(idOrderMaster);
        }

        SelectNextTopInuptControl(vcmbRefDoc);
      }
      catch (Exception ex)
      {
        StringBuilder message = new StringBuilder(ex.Message);
        if (ex.InnerException != null)
        {
          message.AppendLine();
          message.AppendLine(ex.InnerException.Message);
        }
        Program.LogEvent(message.ToString(), REventType.iTError,
              System.Reflection.MethodBase.GetCurrentMethod().Name,
              System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
      }
    }

    /// <summary>
    /// Closing the list without choosing a row hides the overlay combo.
    /// </summary>
    private void rcmbProducts_RComboBoxListClosedUnselected(object sender, EventArgs e)
    {
      rcmbProducts.Visible = false;
    }

    /// <summary>
    /// Selections are ignored while bgwLoadControlData is busy. The search grid's cell 5 gives the
    /// product ID, and the row index is captured before CurrentCell changes.
    /// </summary>
    private void rcmbProducts_RComboBoxListSelected(object sender, EventArgs e)
    {
      try
      {
        if (bgwLoadControlData.IsBusy)
        {
          return;
        }

        DataGridView dgvSearchGrid = rcmbProducts.DataGridsObject;
        int rowSl = dgvProducts.CurrentCell.RowIndex;

        if (dgvSearchGrid.SelectedRows.Count == 0)
        {
          return;
        }

        int selectedIndex = dgvSearchGrid.SelectedRows[0].Index;

        long ID = Convert.ToInt64(dgvSearchGrid[5, selectedIndex].FormattedValue);
        // A zero ID ends product entry: the cursor goes to the new row's SL cell and focus moves
        // to tab page 1 or the save/print button.
        if (ID == 0)
        {
          dgvProducts.CurrentCell = dgvProducts.Rows[dgvProducts.NewRowIndex].Cells[PDC.SL];
          rcmbProducts.Visible = false;
          FocusNextTabPageOrSavePrintButton(1);
          return;
        }
        else
        {
          dgvProducts.CurrentCell = dgvProducts.Rows[rowSl].Cells[PDC.Product];

          MyItem mi = dgvProducts.CurrentCell.Value as MyItem;
          if (mi != null)
          {
            // Reselecting the product already on the row skips the reload and just moves to the
            // next editable cell, as allowed by _bolArrProductColSkip.
            if (mi.MyLong == ID)
            {
              rcmbProducts.Visible = false;
              DocumentMethods.MoveFocusNextValidCell(dgvProducts, dgvProducts.CurrentCell.ColumnIndex, rowSl, _bolArrProductColSkip);
              return;
            }
          }
          LoadProductRowDataByWorker(ID, rowSl, PDC.Product);
        }
      }
      catch (Exception ex)
      {
        Msg.ShowError(ex.Message);
        StringBuilder message = new StringBuilder(ex.Message);
        if (ex.InnerException != null)
        {
          message.AppendLine();
          message.AppendLine(ex.InnerException.Message);
        }
        Program.LogEvent(message.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
      }
    }

    /// <summary>
    /// Reloads the first cache page and gives focus to the list grid.
    /// </summary>
    private void rcmbProducts_RComboBoxOptionsButtonClick(object sender, EventArgs e)
    {
      ReloadFirstPageProductCache();
      rcmbProducts.DataGridsObject.Select();
    }

    /// <summary>
    /// Opens ProductMasterForm prefilled with the search text. On OK, the cache is reloaded, the
    /// virtual row count is reset, and the row position found for the saved ID is selected, or row
    /// 0 when that position is negative.
    /// </summary>
    private void rcmbProducts_RComboBoxInsertButtonClick(object sender, EventArgs e)
    {
      try
      {
        DataGridView dgvSource = rcmbProducts.DataGridsObject;
        dgvSource.Select();

        ProductMasterForm pmf = new ProductMasterForm(true, dtpDocDate.Value);
        pmf.Product = rcmbProducts.SearchTextBox.Text;
        DialogResult dr = pmf.ShowDialog(this);
        Cursor.Current = Cursors.WaitCursor;
        if (dr == DialogResult.OK)
        {
          string newID = pmf.LastSavedID.ToString();
          int foundEntrySL = _productCache.GetRowSL("PID", newID);
          _productCache.ReloadCache();

          SetVirtualProductGridRow(_productCache.TotalRecordExists);

          if (_productCache.TotalRecordExists > 0)
          {
            try
            {
              if (foundEntrySL >= 0)
              {
                // Selection errors are swallowed so the popup still reopens.
                dgvSource[0, foundEntrySL].Selected = true;
              }
              else
              {
                dgvSource[0, 0].Selected = true;
              }
            }
            catch { }
          }
        }
        // The popup reopens whether or not the dialog returned OK.
        rcmbProducts.ShowSelectionPopup();
      }
      catch (Exception ex)
      {
        Msg.ShowError(ex.Message);
        StringBuilder message = new StringBuilder(ex.Message);
        if (ex.InnerException != null)
        {
          message.AppendLine();
          message.AppendLine(ex.InnerException.Message);
        }
        Program.LogEvent(message.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// SearchDatabase returns a row index, or a negative value when nothing is found. Only a hit
    /// resizes the virtual grid. The index, negative or not, and the EOF-row flag are passed back
    /// through the event args.
    /// </summary>
    private void rcmbProducts_RComboBoxVirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
    {
      try
      {
        int rowSL = _productCache.SearchDatabase(e.SearchColumnName, e.SearchText, e.PatternSearch);
        if (rowSL >= 0)
        {
          SetVirtualProductGridRow(_productCache.TotalRecordExists);
        }

        e.SearchResultContainsEOFRow = _productCache.IncludeEOFRow;
        e.FoundResultRowIndex = rowSL;
      }
      catch (Exception ex)
      {
        Msg.ShowError(ex.Message);
        StringBuilder message = new StringBuilder(ex.Message);
        if (ex.InnerException != null)
        {
          message.AppendLine();
          message.AppendLine(ex.InnerException.Message);
        }
        Program.LogEvent(message.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
      }
    }

    /// <summary>
    /// Virtual-mode value supply. LoadCachePage maps the grid row to a row within the cached page,
    /// and the grid column index is used directly as the DataTable column index, so the grid and
    /// cache columns must share the same order.
    /// </summary>
    private void rcmbProducts_DataGridsObject_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      try
      {
        // While this flag is set, every cell shows empty text and the cache is not touched.
        if (_bolDoNotReloadProductCacheValue)
        {
          e.Value = string.Empty;
          return;
        }

        int cacheRowIndex = _productCache.LoadCachePage(e.RowIndex);
        DataTable dt = _productCache.CacheDataTable;
        if (dt.Rows.Count > 0)
        {
          e.Value = dt.Rows[cacheRowIndex][e.ColumnIndex];
        }
        else
        {
          e.Value = string.Empty;
        }
      }
      catch (Exception ex)
      {
        StringBuilder message = new StringBuilder(ex.Message);
        if (ex.InnerException != null)
        {
          message.AppendLine();
          message.AppendLine(ex.InnerException.Message);
        }
        Program.LogEvent(message.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
      }
    }
    /// <summary>
    /// Preselects the row whose cell 4 text equals the current party ledger ID, then opens the
    /// popup.
    /// </summary>
    private void rcmbPartyLedger_Enter(object sender, EventArgs e)
    {
      DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, GetCurrentPartyLedgerID().ToString(), 4);
      rcmbPartyLedger.ShowSelectionPopup();
    }

    private void rcmbPartyLedger_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Down)
      {
        DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, GetCurrentPartyLedgerID().ToString(), 4);
        rcmbPartyLedger.ShowSelectionPopup();
        e.SuppressKeyPress = true;
      }
      else if (e.KeyCode == Keys.Return)
      {
        SelectNextTopInuptControl(rcmbPartyLedger);
        e.SuppressKeyPress = true;
      }
    }

    /// <summary>
    /// Reads the new ledger ID from cell 4 of the selected row; choosing the current ledger only
    /// moves focus. An ID below 1 resets the display texts but processing still continues.
    /// </summary>
    private void rcmbPartyLedger_RComboBoxListSelected(object sender, EventArgs e)
    {
      try
      {
        DataGridView dgv = rcmbPartyLedger.DataGridsObject;
        if (dgv.RowCount == 0)
        {
          return;
        }

        string vPartyGID = MyCore.Trim(dgv.SelectedRows[0].Cells[4].FormattedValue);
        long iPartyGID = MyCore.GetLong(vPartyGID);
        if (iPartyGID == GetCurrentPartyLedgerID())
        {
          SelectNextTopInuptControl(rcmbPartyLedger);
          return;
        }
        if (iPartyGID < 1)
        {
          rcmbPartyLedger.Text1 = "A/C";
          rcmbPartyLedger.Text2 = "";
          rcmbPartyLedger.Text3 = "";
          rcmbPartyLedger.TagInt1 = 0;
        }

        // Rows.Count includes the new row, so more than one means at least one real product row.
        // In that case, if tax application or bill discount master is enabled, any answer but Yes
        // keeps the old ledger.
        if (dgvProducts.Rows.Count > 1)
        {
          if (_bolTaxApplicationEnabled || CachedCompanySetting.Default.PurchaseBillDiscountMasterEnabled)
          {
            DialogResult confDr = Msg.AskQuestion("This document has Product rows where Rate, Tax or Discount master data may have been applied based on the current Party Ledger\r\n\r\nAre you sure to change the ledger anyway?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2, MessageBoxIcon.Warning);
            if (confDr != DialogResult.Yes)
            {
              return;
            }
          }
        }

        DataTable dt = null;
        string strSQL;
        // A single query reads the ledger with an inner join to its type and a left join to its
        // province, so a ledger without a matching province still returns a row. iResvTag1
        // defaults to 0 as iTaxScheme.
        using (DBH dbh = new DBH(true))
        {
          StringBuilder sbQry = new StringBuilder();
          sbQry.AppendLine("SELECT PL.vLedgerName,");
          sbQry.AppendLine("       PL.dBalance,");
          sbQry.AppendLine("       PT.vTypeName,");
          sbQry.AppendLine("       PL.vGSTNo,");
          sbQry.AppendLine("       ISNULL(PL.iResvTag1, 0) AS iTaxScheme,");
          sbQry.AppendLine("       PL.iProvinceID,");
          sbQry.AppendLine("       PO.iCountryID,");
          sbQry.AppendLine("       PL.iCreditLimitDay");
          sbQry.AppendLine("FROM GLedger AS PL");
          sbQry.AppendLine("INNER JOIN LedgerType AS PT ");
          sbQry.AppendLine("ON PL.iLedgerTypeID = PT.iLedgerTypeID");
          sbQry.AppendLine("LEFT OUTER JOIN Province AS PO ");
          sbQry.AppendLine("ON PL.iProvinceID = PO.iProvinceID");
          sbQry.AppendFormat("WHERE PL.iLedgerID = {0}; \r\n", iPartyGID);
          strSQL = sbQry.ToString();
          dt = dbh.GetInitedDataTableObject(strSQL, true);
        }

        // When no row is found, the display texts are left as they were; the finally block still
        // clears the search box.
        if (dt == null || dt.Rows.Count == 0)
        {
          return;
        }

        rcmbPartyLedger.Text3 = vPartyGID;
        if (_bolPartyTagEnabled)
        {
          DocumentMethods.SelectTagParty(rcmbPartyTag, vPartyGID);
        }

        strSQL = dt.Rows[0]["vLedgerName"].ToString();
        rcmbPartyLedger.Text1 = strSQL;

        strSQL = MyCore.GetDouble(dt.Rows[0]["dBalance"]).ToString("0.00");
        rcmbPartyLedger.Text2 = strSQL;

        strSQL = dt.Rows[0]["vTypeName"].ToString();
        // TagInt1 is 1 only for the type names "Debtor" and "Creditor"; every other type gives 0.
        rcmbPartyLedger.TagInt1 = strSQL == "Debtor" || strSQL == "Creditor" ? 1 : 0;

        // The GST indicators are cleared and _bolLoadGSTRule is recomputed from company settings
        // on every successful selection. Product grid edits read this flag afterwards.
        lblTaxSchemeComposite.Visible = false;
        lblUpdatePartyGSTIN.Visible = false;
        DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
        DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");
        _bolLoadGSTRule = CachedCompanySetting.Default.IsGSTEnabled && !CachedCompanySetting.Default.IsTaxSchemeComposite;
        if (rcmbPartyLedger.TagInt1 == 1)
        {
          if (CachedCompanySetting.Default.IsGSTEnabled)
          {
            // An empty GST number counts as unregistered. An iTaxScheme of 1 shows the composite
            // scheme label.
            bool hasUnregGSTIN = dt.Rows[0]["vGSTNo"].ToString().Length == 0;
            long idProvince = MyCore.GetLong(dt.Rows[0]["iProvinceID"]);
            long idCountry = MyCore.GetLong(dt.Rows[0]["iCountryID"]);
            DocumentMethods.UpdateGSTInfoLinks(PartyType.DebtorsCredits, hasUnregGSTIN, idProvince, idCountry, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply);
            bool isCompositePartyScheme = MyCore.GetLong(dt.Rows[0]["iTaxScheme"]) == 1;
            lblTaxSchemeComposite.Visible = isCompositePartyScheme;
          }

          // When party tags are enabled, focus goes to the tag combo instead of past the ledger.
          if (_bolPartyTagEnabled)
          {
            SelectNextTopInuptControl(rcmbPartyTag);
          }
          else
          {
            SelectNextTopInuptControl(rcmbPartyLedger);
          }
        }
        else
        {
          if (CachedCompanySetting.Default.IsGSTEnabled)
          {
            // Ledgers of other types always go to UpdateGSTInfoLinks as unregistered CashBank
            // parties with province and country 0.
            bool hasUnregGSTIN = true;
            DocumentMethods.UpdateGSTInfoLinks(PartyType.CashBank, hasUnregGSTIN, 0, 0, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply);
          }

          rcmbPartyLedger.TagInt1 = 0;
          SelectNextTopInuptControl(rcmbPartyLedger);
        }
      }
      catch (Exception ex)
      {
        StringBuilder message = new StringBuilder(ex.Message);
        if (ex.InnerException != null)
        {
          message.AppendLine();
          message.AppendLine(ex.InnerException.Message);
        }
        Program.LogEvent(message.ToString(), REventType.iTError,
              System.Reflection.MethodBase.GetCurrentMethod().Name,
              System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
      }
      finally
      {
        // Runs on every exit path, including the early returns, clearing the search message and
        // text and hiding the search box.
        rcmbPartyLedger.SetSearchMessage(string.Empty, Color.Blue);
        rcmbPartyLedger.SearchTextBox.Text = string.Empty;
        rcmbPartyLedger.SearchTextBox.Visible = false;
      }
    }

    /// <summary>
    /// Opens PartyMasterForm prefilled with the search text. If the dialog is cancelled or the
    /// loader is busy, the popup reopens. Otherwise the saved ledger loads through
    /// bgwLoadControlData with CBGetTagLedger set to 0.
    /// </summary>
    private void rcmbPartyLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
    {
      rcmbPartyLedger.DataGridsObject.Select();

      PartyMasterForm pmf = new PartyMasterForm(true, PartyMasterForm.LedgerTypeOrder.BY_vTypeName_ASC);
      pmf.PartyName = rcmbPartyLedger.SearchTextBox.Text;
      DialogResult dr = pmf.ShowDialog(this);
      if (dr != DialogResult.OK || bgwLoadControlData.IsBusy)
      {
        rcmbPartyLedger.ShowSelectionPopup();
        return;
      }

      Dictionary<TranDocControl, object> arrgs = new Dictionary<TranDocControl, object>();
      arrgs.Add(TranDocControl.PartyLedger, pmf.LastSavedID);
      arrgs.Add(TranDocControl.CBGetTagLedger, 0);
      RunBackgroundWorker("", false, true, bgwLoadControlData, arrgs);
    }
}
}
