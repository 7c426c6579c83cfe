/*
 * Event handlers for the point-of-sale main form: hold, unhold, cancel and exchange bill buttons,
 * the bill preview panel, shortcut labels, the sale and exchange grids, the product search combo
 * with its paged virtual cache, and the row context menus. The shared flag _bolPauseGridEvents
 * mutes every grid handler during bulk loads, and the unhold handler refreshes totals and action
 * buttons itself once loading ends. Grid edits reach the quantity and amount totals through
 * CellValueChanged and RowsRemoved. Dialogs are created on first use, kept in fields and reused,
 * with only their location recomputed each time. Preview state lives in label Tags: the saved
 * document id on lblPreviewBillPreview and the TranDocData on lblNetTotalFigure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Module.POS.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.POS
{
	partial class MainForm
	{
		#region Hold And Unhold Bills

		private void lbUnholdBill_Click(object sender, System.EventArgs e)
		{
			// Retrieve the bill data from HoldBill and HoldBillRows tables
			// Load those bill to the Sale/Exchange Gridview
			// Delete the retrieved row from the HoldBill and HoldBillRows tables

			if (dgvItems.RowCount > 0 || dgvExchange.RowCount > 0)
			{
				// Unholding is refused while either grid has rows, so held rows are never added on
				// top of an open bill.
				Msg.ShowWaring("Cannot Unhold Bill when grid has product\r\nYou may cancel current bill and then try again", this.splitcontainerGrids.Handle);
				rcmbProducts.TextBox1.Focus();
				return;
			}

			// The dialog is built once and kept; its font is taken from the form only at creation,
			// and its position is recomputed on every open.
			if (_frmUnholdBillDialog == null)
			{
				_frmUnholdBillDialog = new UnholdBillDialog();
				_frmUnholdBillDialog.Font = this.Font;
			}
			_frmUnholdBillDialog.Location = this.GetControlCenterLocation(splitcontainerGrids, _frmUnholdBillDialog);

			if (_frmUnholdBillDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
			{
				rcmbProducts.TextBox1.Focus();
				return;
			}
			DataTable tblRows = _frmUnholdBillDialog.RowLevelDT;
			long llPartyLedgerID = _frmUnholdBillDialog.CustomerLedgerID;
			// An OK result with no customer id (below 1) or no rows returns before the try block,
			// so totals, action buttons and focus are left as they were.
			if (llPartyLedgerID < 1 || tblRows == null || tblRows.Rows.Count == 0) return;

			DBH dbhMain = null;
			try
			{
				// With events paused, RowsAdded, RowEnter and CellValueChanged do nothing for each
				// loaded row; the finally block sets action buttons and refreshes totals once
				// instead.
				_bolPauseGridEvents = true;

				// The hold id is read from the first row only and is used for both deletes below.
				string sHoldID = tblRows.Rows[0]["vHoldID"].ToString();
				dbhMain = new DBH("Party Details", true);
				LDB ldbLocal = new LDB();

				// lblDispPartyLedger.Tag must hold a StringLong, or the cast throws into the catch
				// below. Party details are reloaded only when the held bill's ledger differs from
				// the one shown.
				if (((StringLong)lblDispPartyLedger.Tag).Lng != llPartyLedgerID)
				{
					DataTable tblCustomer = POSSaleDoc.GetSelectedPartyLedgerDT(dbhMain, llPartyLedgerID);
					if (tblCustomer != null && tblCustomer.Rows.Count > 0)
					{
						this.DisplayPartyDetails(tblCustomer);
					}
				}
				// Rows flagged 0 in bolExchageRow go to the sale grid and rows flagged 1 to the
				// exchange grid; rows with any other value are not loaded.
				DataRow[] drList = tblRows.Select("bolExchageRow=0");
				AddBulkGridRowsOnUnhold(dgvItems, drList, dbhMain);
				drList = tblRows.Select("bolExchageRow=1");
				AddBulkGridRowsOnUnhold(dgvExchange, drList, dbhMain);

				// The deletes run only after both grids are filled, so an exception while loading
				// leaves the held bill stored and it can be unheld again. Child rows are deleted
				// before the header row, in one transaction.
				SqlCeCommand[] scmdMultiple = new SqlCeCommand[2];
				scmdMultiple[0] = new SqlCeCommand("DELETE FROM HoldBillRows WHERE vHoldID = @vHoldID");
				scmdMultiple[0].Parameters.Add("@vHoldID", System.Data.SqlDbType.NVarChar, 50).Value = sHoldID;

				scmdMultiple[1] = new SqlCeCommand("DELETE FROM HoldBill WHERE vHoldID = @vHoldID");
				scmdMultiple[1].Parameters.Add("@vHoldID", System.Data.SqlDbType.NVarChar, 50).Value = sHoldID;

				ldbLocal.ExecuteNonQueriesInTransaction(scmdMultiple);
			}
			catch (Exception ex)
			{
				Msg.ShowError(ex.Message, this.splitcontainerGrids.Handle);
				Program.Logger.LogException(ex);
			}
			finally
			{
				// Errors from closing the connection or setting action buttons are swallowed here
				// so the flag reset and total refresh below always run.
				try
				{
					if (dbhMain != null) dbhMain.CloseConnection();
					foreach (DataGridViewRow dr in dgvItems.Rows)
					{
						this.SetActionColumnButtonValue(dr.Cells[GridIndex.Action]);
					}
					foreach (DataGridViewRow dr in dgvExchange.Rows)
					{
						this.SetActionColumnButtonValue(dr.Cells[GridIndex.Action]);
					}
				}
				catch { }
				// The flag is cleared before the totals refresh; if it stayed true, every grid
				// handler would stay silent for the rest of the session.
				_bolPauseGridEvents = false;
				RefreshQtyTotal();
				RefreshAmountTotal();

				rcmbProducts.TextBox1.Focus();
				StartBillGenAnimationIfApplicable();
			}
		}

		private void lbCancelBill_Click(object sender, System.EventArgs e)
		{
			// The short-circuit asks for confirmation only when a grid has rows; empty grids make
			// the click do nothing.
			if ((dgvItems.RowCount == 0 && dgvExchange.RowCount == 0) ||
				Msg.AskQuestion("Are you sure to cancel current bill?", this.splitcontainerGrids.Handle) != System.Windows.Forms.DialogResult.Yes) return;

			CancelCurrentBill();
			rcmbProducts.TextBox1.Focus();
		}

		#endregion

		#region Exchange Start end

		/// <summary>
		/// A click while in exchange mode only leaves it. Otherwise, after OK in the bill dialog,
		/// the exchange panel is shown and exchange mode starts. If the entered bill is not an
		/// exchange-mode bill, the handler stops there with exchange mode on. If it is, the product
		/// dialog picks rows from that bill; OK loads them, highlights the last exchange row and
		/// leaves exchange mode, and Cancel just leaves exchange mode.
		/// </summary>
		private void lbExchange_Click(object sender, System.EventArgs e)
		{
			try
			{
				// SHow grid on the left panel
				// Get the exchange bill numner
				// Retrieve the Exchange document
				// Show the exchange bill in Exchange grid
				// Switch off the exchange mode

				if (_CurrentModeExchange)
				{
					// switch off the mode
					SetSaleOrExchangeMode(false);
					return;
				}

				if (_frmExchangeBillDialog == null)
				{
					_frmExchangeBillDialog = new ExchangeBillDialog();
					_frmExchangeBillDialog.Font = this.Font;
				}
				_frmExchangeBillDialog.Location = this.GetControlCenterLocation(this.splitcontainerGrids, _frmExchangeBillDialog);

				if (_frmExchangeBillDialog.ShowDialog(this) != DialogResult.OK) return;

				splitcontainerGrids.Panel2Collapsed = false;
				SetSaleOrExchangeMode(true);

				if (!_frmExchangeBillDialog.IsExchangeModeBill) return;

				if (_frmExchangeProductDialog == null)
				{
					_frmExchangeProductDialog = new ExchangeProductDialog();
					_frmExchangeProductDialog.Font = this.Font;
				}

				// The product dialog is made 5 pixels smaller than gpanDGV in each direction and
				// placed at gpanDGV's screen position, so it lies over the grid panel.
				Size szExchange = new Size(gpanDGV.Width - 5, gpanDGV.Height - 5);
				_frmExchangeProductDialog.Size = szExchange;
				Point pntPosition = RUtility.GetControlAbsolutePointToScreen(this.gpanDGV);
				_frmExchangeProductDialog.Location = pntPosition;

				// The document date passed here is the one tmrDateTime_Tick keeps advancing.
				_frmExchangeProductDialog.SetFormData(_frmExchangeBillDialog.EnteredBillNo, _dteDocDate);

				if (_frmExchangeProductDialog.ShowDialog(this) != DialogResult.OK)
				{
					SetSaleOrExchangeMode(false);
					return;
				}

				LoadProductFromExchangeSaleDoc(_frmExchangeProductDialog.DocLevelDT, _frmExchangeProductDialog.RowLevelDT);

				if (dgvExchange.RowCount > 0) HighlightGridRow(dgvExchange.RowCount - 1, dgvExchange);
				SetSaleOrExchangeMode(false);

			}
			catch (Exception ex)
			{
				Program.Logger.LogException(ex);
				Msg.ShowError(ex.Message);
			}
		}

		#endregion

		#region Bill Preview

		/// <summary>
		/// Resets the preview to its empty state: hides printing, re-enables both save buttons,
		/// zeroes every total, clears rows and Tags, then switches back to input.
		/// </summary>
		private void lbCancelPreview_Click(object sender, System.EventArgs e)
		{
			lbPrintDoc.Visible = false;
			lbSaveDoc.Enabled = true;
			lbSavePrintDoc.Enabled = true;

			lblPreviewProdVal.Text = "0.00";
			lblPreviewDisc.Text = "0.00";
			lblPreviewTax.Text = "0.00";
			lblPreviewTerm.Text = "0.00";
			lblNetTotalFigure.Text = "0.00";

			lblPreviewBillPreview.Text = "BILL PREVIEW";
			// The Tag is boxed as a long 0L; lbPrintDoc_Click reads it with MyCore.GetLong and
			// does nothing for any value below 1.
			lblPreviewBillPreview.Tag = 0L;

			// A null Tag here means no TranDocData from SetPreviewData is held.
			lblNetTotalFigure.Tag = null;
			dgvPreview.Rows.Clear();

			SwitchBetweenInputPreview(false);
		}

		private void lbPrintDoc_Click(object sender, System.EventArgs e)
		{
			// Printing needs a saved document id of 1 or more in the preview label's Tag; zero, as
			// set by lbCancelPreview_Click, makes the click a no-op.
			long llDocAcmasterID = MyCore.GetLong(lblPreviewBillPreview.Tag);
			if (llDocAcmasterID < 1) return;
			POSSaleDoc.PrintOrDisplayBill(llDocAcmasterID, 1);
		}

		private void lbSaveDoc_Click(object sender, System.EventArgs e)
		{
			// Both save buttons go through SaveDocument and differ only in the boolean they pass.
			this.SaveDocument(false);
		}

		private void lbSavePrintDoc_Click(object sender, System.EventArgs e)
		{
			SaveDocument(true);
		}

		/// <summary>
		/// Adds one row per product plus one extra row at the end. Example: 3 products fill rows 0
		/// to 2 with serial numbers 1 to 3, and row 3 becomes a 5-pixel strip in the grid-line
		/// colour. Rows are written from index 0, which matches the added rows only when dgvPreview
		/// starts empty, as lbCancelPreview_Click leaves it.
		/// </summary>
		private void SetPreviewData(TranDocData ndsp)
		{
			List<ProductGridRowData> lstRows = ndsp.lstProductGridData;
			int iRowCount = lstRows.Count;
			dgvPreview.Rows.Add(iRowCount + 1);
			for (int i = 0; i < iRowCount; i++)
			{
				dgvPreview[colViewSL.Index, i].Value = i + 1;
				// sTag1 fills the product column and sTag2 the unit column.
				dgvPreview[colViewProduct.Index, i].Value = lstRows[i].sTag1;
				dgvPreview[colViewQty.Index, i].Value = lstRows[i].dMainQuantityValue;
				dgvPreview[colViewUnit.Index, i].Value = lstRows[i].sTag2;
				dgvPreview[colViewRate.Index, i].Value = lstRows[i].dRate;
				dgvPreview[colViewDisc.Index, i].Value = lstRows[i].dDiscount;
				dgvPreview[colViewTax.Index, i].Value = lstRows[i].dTax;
				dgvPreview[colViewAmount.Index, i].Value = lstRows[i].dNet;
				dgvPreview[colViewDesc.Index, i].Value = lstRows[i].sDescription;
			}
			dgvPreview.Rows[iRowCount].DefaultCellStyle.BackColor = dgvPreview.GridColor;
			dgvPreview.Rows[iRowCount].Height = 5;

			lblPreviewProdVal.Text = ndsp.dTotalProductValue.ToString("0.00");
			lblPreviewDisc.Text = ndsp.dTotalDiscountAmount.ToString("0.00");
			lblPreviewTax.Text = ndsp.dTotalTaxAmount.ToString("0.00");
			lblPreviewTerm.Text = ndsp.dTotalTermAmount.ToString("0.00");
			lblNetTotalFigure.Text = ndsp.dTotalNetAmount.ToString("0.00");
			// The whole TranDocData is kept on the net total label along with its figures.
			lblNetTotalFigure.Tag = ndsp;
		}

		#endregion

		#region KeyAssigned

		private void lblHoldBill_Click(object sender, EventArgs e)
		{
			// Each shortcut label forwards its click to the matching button through PerformClick,
			// so both share one handler.
			lbHoldBill.PerformClick();
		}

		private void lblUnholdBill_Click(object sender, EventArgs e)
		{
			lbUnholdBill.PerformClick();
		}

		private void lblCancelBill_Click(object sender, EventArgs e)
		{
			lbCancelBill.PerformClick();
		}

		private void lblExchangeBill_Click(object sender, EventArgs e)
		{
			lbExchange.PerformClick();
		}

		private void lblChangeParty_Click(object sender, EventArgs e)
		{
			lbPartyChange.PerformClick();
		}

		private void lblGenBill_Click(object sender, EventArgs e)
		{
			lbGenBill.PerformClick();
		}

		#endregion

		#region Action Events

		private void tmrDateTime_Tick(object sender, System.EventArgs e)
		{
			// The date moves forward one minute per tick instead of being read from the clock, so
			// it matches real time only as far as the timer fires once a minute.
			_dteDocDate = _dteDocDate.AddMinutes(1);
			this.lblDateValue.Text = _dteDocDate.ToString("dd/MM/yyyy hh:mm tt");
		}

		private void tmrHighlightTagControl_Tick(object sender, EventArgs e)
		{
			// The timer's Tag must hold the TextBox to flash. Ticks 1 to 5 toggle between red and
			// cmbAgent's back colour (starting non-red: red, normal, red, normal, red). The sixth
			// tick restores the normal colour, stops the timer and resets the counter for the next
			// run.
			TextBox txtBox = (TextBox)tmrHighlightTagControl.Tag;
			if (_iAnimateControl < 5)
			{
				_iAnimateControl++;
				if (txtBox.BackColor == Color.Red) txtBox.BackColor = cmbAgent.BackColor;
				else txtBox.BackColor = Color.Red;
			}
			else
			{
				txtBox.BackColor = cmbAgent.BackColor;
				tmrHighlightTagControl.Enabled = false;
				_iAnimateControl = 0;
			}
		}

		private void numQty_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in the quantity or rate box runs the lookup without clearing those fields,
			// unlike Enter in the product combo.
			if (e.KeyCode == Keys.Return) ScanBarcodeDetails();
		}

		private void numRate_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) ScanBarcodeDetails();
		}

		private void dgvItemsOrExchange_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Shared by both grids; the sender tells which grid's row to show.
			if (_bolPauseGridEvents) return;

			int iRowIndex = e.RowIndex;
			this.DisplayProductDetails(iRowIndex, (DataGridView)sender);
		}

		private void dgvItemsOrExchange_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			if (_bolPauseGridEvents) return;

			// A removed row takes its quantity and amount with it, so both totals are refreshed.
			this.RefreshQtyTotal();
			this.RefreshAmountTotal();
		}

		private void dgvItemsOrExchange_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (_bolPauseGridEvents) return;

			// Only Qty and Amount edits trigger a refresh; a rate change alone updates totals only
			// once the Amount cell is rewritten.
			if (e.ColumnIndex == GridIndex.Qty)
			{
				this.RefreshQtyTotal();
			}
			else if (e.ColumnIndex == GridIndex.Amount)
			{
				this.RefreshAmountTotal();
			}
		}

		private void dgvItemsOrExchange_RowsAdded(System.Object sender, DataGridViewRowsAddedEventArgs e)
		{
			if (_bolPauseGridEvents) return;
			// Only the cell at e.RowIndex is set. Rows added while events are paused get their
			// buttons in the unhold handler's finally block.
			if (e.RowIndex < 0) return;

			DataGridView dgvGetter = (DataGridView)sender;
			this.SetActionColumnButtonValue(dgvGetter[GridIndex.Action, e.RowIndex]);
		}

		private void dgvItemsOrExchange_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Prepare the popupo menu for the whether Sale or Exchnage Row has selected
			// Then Show the popup menu near the button

			if (_bolPauseGridEvents) return;
			// Only clicks on the Action column of a real row (not the header, index -1) open a
			// menu.
			if (e.ColumnIndex != GridIndex.Action || e.RowIndex < 0) return;
			DataGridView dgvGetter = (DataGridView)sender;
			DataGridViewCell col = dgvGetter[GridIndex.Action, e.RowIndex];
			// The cell's position inside the grid is lifted to screen coordinates by adding the
			// Location of every ancestor up to the top-level form, because
			// ContextMenuStrip.Show(Point) expects screen coordinates.
			Point p = dgvGetter.GetCellDisplayRectangle(col.ColumnIndex, col.RowIndex, false).Location;
			Control control;
			for (control = dgvGetter.Parent; control != null; control = control.Parent)
			{
				p.Offset(control.Location.X, control.Location.Y);
			}
			// The sale grid uses the sale row menu; any other sender gets the exchange row menu.
			ContextMenuStrip cms = (dgvGetter == dgvItems ? ctxmnuSaleRowAction : ctxmnuExchangeRowAction);
			// Aligns the menu's right edge with the cell's right edge and puts its top just below
			// the row. Example: a cell at x=500, 40 wide, with a 150-wide menu places the menu's
			// left edge at 390.
			p.Offset(-cms.Width + (col.OwningColumn.Width), col.OwningRow.Height);
			cms.Show(p);
		}

		private void dgvItemsOrExchange_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Double-clicking a Qty cell opens the quantity dialog for whichever grid was clicked.
			if (_bolPauseGridEvents || e.RowIndex < 0 || e.ColumnIndex != GridIndex.Qty) return;
			if ((sender as DataGridView) == dgvItems)
			{
				mnuChangeQuantity.PerformClick();
			}
			else
			{
				mnuChangeQuantityEx.PerformClick();
			}
		}

		private void dgvItemsOrExchange_KeyDown(object sender, KeyEventArgs e)
		{
			// Alt+Space opens the row menu for the first selected row by calling the content-click
			// handler with built Action-column arguments. The key press is suppressed so it goes
			// no further.
			if (e.KeyCode == Keys.Space && e.Modifiers == System.Windows.Forms.Keys.Alt)
			{
				DataGridView dgvGetter = (DataGridView)sender;
				if (dgvGetter.SelectedRows == null || dgvGetter.SelectedRows.Count == 0) return;
				e.SuppressKeyPress = true;
				int iRowIndex = dgvGetter.SelectedRows[0].Index;
				DataGridViewCellEventArgs el = new DataGridViewCellEventArgs(GridIndex.Action, iRowIndex);
				this.dgvItemsOrExchange_CellContentClick(sender, el);
			}
		}

		private void rcmbProducts_RComboBoxListSelected(object sender, System.EventArgs e)
		{
			// Get the SelectedProduct GridRow and TextBox
			// Retrieve the TextBox text and assign it to the combobox

			DataGridView dgvGetter = rcmbProducts.DataGridsObject;
			if (dgvGetter.SelectedRows.Count == 0) return;
			int iRowIndex = dgvGetter.SelectedRows[0].Index;
			// The product name is read from column index 3 of the search grid's first selected
			// row, as its formatted text.
			string sSelectedProdName = dgvGetter[3, iRowIndex].FormattedValue.ToString();
			rcmbProducts.Text1 = sSelectedProdName;
			// Quantity, unit and rate are cleared before the lookup, so the lookup does not reuse
			// values from the previous product.
			numQty.Text = "";
			txtUnit.Text = "";
			numRate.Text = "";

			this.ScanBarcodeDetails();
		}

		private void rcmbProducts_RComboBoxVirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
		{
			// Pass the information to the E object as user search option
			//Retrieve Table from the user defined function
			// The actuall virutal datagridview update will be in another function

			try
			{
				// On a match, the virtual grid is resized from the cache's TotalRecordExists
				// before the found index is returned, so the index falls within the grid's rows. A
				// negative result is passed back unchanged; an exception leaves
				// e.FoundResultRowIndex as it was.
				int iFoundIndex = _productCache.SearchDatabase(e.SearchColumnName, e.SearchText, e.PatternSearch);
				if (iFoundIndex >= 0)
				{
					this.SetVirtualProductGridRow(_productCache.TotalRecordExists);
				}
				e.FoundResultRowIndex = iFoundIndex;

			}
			catch (Exception ex)
			{
				Msg.ShowError(ex.Message, this.splitcontainerGrids.Handle);
				Program.Logger.LogException(ex);
			}
		}

		private void rcmbProducts_DataGridsObject_CellValueNeeded(System.Object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e)
		{
			//Retrieve one page and store in temp and set the value from that temp
			try
			{
				// While this flag is set, every requested cell gets an empty string and the cache
				// is not touched.
				if (_bolDoNotReloadProductCacheValue)
				{
					e.Value = string.Empty;
					return;
				}

				// LoadCachePage takes the grid's absolute row index and returns that row's
				// position inside the page now held in CacheDataTable.
				int iRelativeFirstRowIndex = _productCache.LoadCachePage(e.RowIndex);
				System.Data.DataTable tblTemp = _productCache.CacheDataTable;
				if (tblTemp.Rows.Count > 0)
				{
					e.Value = tblTemp.Rows[iRelativeFirstRowIndex][e.ColumnIndex];
				}
				else
				{
					e.Value = string.Empty;
				}

			}
			catch (Exception ex)
			{
				// Errors are logged with any inner message appended, not shown. This handler runs
				// for every cell drawn, and the cell keeps the value already in e.
				StringBuilder sbError = new StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					sbError.AppendLine();
					sbError.AppendLine(ex.InnerException.Message);
				}
				Program.Logger.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
		}

		private void rcmbProducts_RComboBoxOptionsButtonClick(System.Object sender, System.EventArgs e)
		{
			// Reloads the first cache page and moves focus into the result grid.
			ReloadFirstPageProductCache();
			rcmbProducts.DataGridsObject.Select();
		}

		private void rcmbProducts_KeyDown(object sender, KeyEventArgs e)
		{
			// Any key pressed while the combo has text stops the generate-bill animation. Down
			// opens the selection popup; Enter clears quantity, unit and rate and runs the lookup;
			// other keys pass through.
			if (rcmbProducts.Text1.Length > 0) lbGenBill.StopAnimation();
			if (e.KeyCode == Keys.Down)
			{
				this.rcmbProducts.ShowSelectionPopup();
				e.SuppressKeyPress = true;
				return;
			}
			if (e.KeyCode != Keys.Return) return;
			e.SuppressKeyPress = true;
			numQty.Text = "";
			txtUnit.Text = "";
			numRate.Text = "";
			this.ScanBarcodeDetails();
		}

		#endregion

		#region ContextMenu

		private void ctxmnuSaleRowAction_Opening(object sender, CancelEventArgs e)
		{
			if (dgvItems.SelectedRows.Count == 0)
			{
				// The menu is cancelled when no row is selected. The rate item's visibility is
				// read from the setting on each opening.
				e.Cancel = true;
				return;
			}
			mnuChangeRate.Visible = POSSetting.Default.AllowRateChange;
		}

		private void mnuRemoveProduct_Click(object sender, EventArgs e)
		{
			if (dgvItems.SelectedRows.Count == 0 ||
				Msg.AskQuestion("Are you sure to remove the selected product?", this.splitcontainerGrids.Handle) != DialogResult.Yes) return;
			try
			{
				// Exceptions from removing the row are swallowed. A successful removal fires
				// RowsRemoved, which refreshes both totals.
				dgvItems.Rows.Remove(dgvItems.SelectedRows[0]);
			}
			catch
			{ }
		}

		private void mnuChangeQuantity_Click(object sender, EventArgs e)
		{
			// The quantity dialog field is shared with the exchange grid's handler, so whichever
			// opens first creates it.
			if (dgvItems.SelectedRows.Count == 0) return;

			if (_frmChangeQtyDialog == null)
			{
				_frmChangeQtyDialog = new ChangeQuantityDialog();
				_frmChangeQtyDialog.Font = this.Font;
			}

			int iGridRowIndex = dgvItems.SelectedRows[0].Index;
			DataGridViewCell dgvCell = dgvItems[GridIndex.Qty, iGridRowIndex];

			Point pntCellPosition = dgvItems.GetCellDisplayRectangle(GridIndex.Qty, iGridRowIndex, false).Location;
			Control control;
			for (control = dgvItems.Parent; control != null; control = control.Parent)
			{
				pntCellPosition.Offset(control.Location.X, control.Location.Y);
			}
			// The dialog's right edge is placed 5 pixels past the Qty cell's left edge plus the
			// Qty and Unit column widths, and its top is 5 pixels below the row.
			pntCellPosition.Offset(-_frmChangeQtyDialog.Width + colQty.Width + colUnit.Width + 5, dgvCell.OwningRow.Height + 5);
			_frmChangeQtyDialog.Location = pntCellPosition;

			// The Barcode cell's Tag must hold the row's ProductAdditionalDetails; the unit
			// changes below are written back into that object.
			ProductAdditionalDetails pad = (ProductAdditionalDetails)dgvItems[GridIndex.Barcode, iGridRowIndex].Tag;
			_frmChangeQtyDialog.SetFormData(System.Convert.ToDouble(dgvCell.FormattedValue), pad.PrimaryUnit, pad.SecondaryUnit, pad.SaleUnitPrimary);

			if (_frmChangeQtyDialog.ShowDialog(this) != DialogResult.OK) return;
			StringLong selType = (StringLong)_frmChangeQtyDialog.SelectedUnit;
			double dEnteredQty = _frmChangeQtyDialog.EnteredQty;
			// Nothing changes when the quantity is 0 or less, or when both number and unit are
			// unchanged. Changing only the unit still applies.
			if (dEnteredQty <= 0 || (System.Convert.ToDouble(dgvItems[GridIndex.Qty, iGridRowIndex].FormattedValue) == dEnteredQty && dgvItems[GridIndex.Unit, iGridRowIndex].FormattedValue.ToString() == selType.Str)) return;
			// Before applying, the entered quantity is converted to the primary unit and compared
			// with current stock. Example: 2 in the secondary unit with a factor of 12 gives 24;
			// with 20 in stock, the prompt reports a shortfall of 4. Only Yes continues. An error
			// during the check is shown and logged, and the change is still applied.
			if (CachedCompanySetting.Default.SaleNegativeStockAlertRowLevel)
			{
				try
				{
					// CHeck the Negative STock
					double dCurrentStockPrimaryUnit = GetCurrentStockPU(pad.ProductID);
					double dEnteredPrimaryQuantity = 0;
					if (selType.Lng == pad.PrimaryUnit.Lng)
					{
						dEnteredPrimaryQuantity = dEnteredQty;
					}
					else
					{
						dEnteredPrimaryQuantity = (dEnteredQty * pad.UnitConvFactor);
					}
					if (dCurrentStockPrimaryUnit < dEnteredPrimaryQuantity)
					{
						if (Msg.AskQuestion(string.Format("Stock getting Negative by {0} {1} \r\n\r\nAvailable: {2} {1} \r\nRequested: {3} {1} \r\n\r\nAre you sure to continue?",
							dEnteredPrimaryQuantity - dCurrentStockPrimaryUnit, pad.PrimaryUnit.Str, dCurrentStockPrimaryUnit, dEnteredPrimaryQuantity),
							MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
					}
				}
				catch (Exception ex)
				{
					Msg.ShowError(ex.Message, this.splitcontainerGrids.Handle);
					Program.Logger.LogException(ex);
				}
			}

			// The primary-unit choice is stored in the row's details and passed to the dialog next
			// time. Writing Qty and then Amount fires CellValueChanged for each, refreshing both
			// totals. The amount is quantity × rate rounded to 2 decimals, e.g. 3 × 12.5 = 37.5.
			pad.SaleUnitPrimary = (selType.Lng == pad.PrimaryUnit.Lng);
			dgvCell.Value = dEnteredQty;
			dgvItems[GridIndex.Unit, iGridRowIndex].Value = selType.Str;
			double dAmount = System.Math.Round(dEnteredQty * System.Convert.ToDouble(dgvItems[GridIndex.Rate, iGridRowIndex].FormattedValue), 2);
			dgvItems[GridIndex.Amount, iGridRowIndex].Value = dAmount;
		}

		private void mnuChangeAgent_Click(object sender, EventArgs e)
		{
			if (dgvItems.SelectedRows.Count == 0) return;

			if (_frmChangeAgentDialog == null)
			{
				// The agent list is copied from cmbAgent only when the dialog is first built;
				// later changes to cmbAgent's items don't reach it.
				object[] objList = new object[cmbAgent.Items.Count];
				cmbAgent.Items.CopyTo(objList, 0);
				_frmChangeAgentDialog = new ChangeAgentDialog(objList);
				_frmChangeAgentDialog.Font = this.Font;
			}

			int iGridRowIndex = dgvItems.SelectedRows[0].Index;
			ProductAdditionalDetails pad = (ProductAdditionalDetails)dgvItems[GridIndex.Barcode, iGridRowIndex].Tag;

			Point pntCellPosition = dgvItems.GetCellDisplayRectangle(GridIndex.Product, iGridRowIndex, false).Location;
			Control control;
			for (control = dgvItems.Parent; control != null; control = control.Parent)
			{
				pntCellPosition.Offset(control.Location.X, control.Location.Y);
			}
			// The vertical offset uses CurrentRow's height, while the column offset uses the
			// selected row's Product cell.
			pntCellPosition.Offset(-_frmChangeAgentDialog.Width + colProduct.Width + 5, dgvItems.CurrentRow.Height + 5);
			_frmChangeAgentDialog.Location = pntCellPosition;
			_frmChangeAgentDialog.SetFormData(pad.Agent);

			if (_frmChangeAgentDialog.ShowDialog(this) != DialogResult.OK) return;
			StringLong selAgent = (StringLong)_frmChangeAgentDialog.SelectedAgent;

			// Only the row's details object holds the agent; no grid cell changes, so the details
			// panel is redrawn to show the new agent.
			if (pad.Agent.Lng == selAgent.Lng) return;// Unchanged

			pad.Agent = selAgent;

			this.DisplayProductDetails(iGridRowIndex, dgvItems);
		}

		private void mnuChangeRate_Click(object sender, EventArgs e)
		{
			// retrieve the rate
			// Shof Entery Dialog
			// validate it
			// apply it
			if (dgvItems.SelectedRows.Count == 0) return;

			if (_frmChangeRateDialog == null)
			{
				_frmChangeRateDialog = new ChangeRateDialog();
				_frmChangeRateDialog.Font = this.Font;
			}
			int iGridRowIndex = dgvItems.SelectedRows[0].Index;
			DataGridViewCell dgvCell = dgvItems[GridIndex.Rate, iGridRowIndex];

			Point pntCellPosition = dgvItems.GetCellDisplayRectangle(dgvCell.ColumnIndex, iGridRowIndex, false).Location;
			Control control;
			for (control = dgvItems.Parent; control != null; control = control.Parent)
			{
				pntCellPosition.Offset(control.Location.X, control.Location.Y);
			}
			pntCellPosition.Offset(-_frmChangeRateDialog.Width + colRate.Width + 5, dgvCell.OwningRow.Height + 5);
			_frmChangeRateDialog.Location = pntCellPosition;

			_frmChangeRateDialog.SetFormData(System.Convert.ToDouble(dgvCell.FormattedValue));

			if (_frmChangeRateDialog.ShowDialog(this) != DialogResult.OK) return;

			double dEnteredRate = _frmChangeRateDialog.EnteredRate;
			// A rate of 0 or less, or the same rate, is ignored. Otherwise the amount is
			// recomputed as quantity × new rate rounded to 2 decimals, and its CellValueChanged
			// refreshes the amount total.
			if (dEnteredRate <= 0 || System.Convert.ToDouble(dgvCell.FormattedValue) == dEnteredRate) return;

			dgvCell.Value = dEnteredRate;
			double dAmount = System.Math.Round(System.Convert.ToDouble(dgvItems[GridIndex.Qty, iGridRowIndex].FormattedValue) * dEnteredRate, 2);
			dgvItems[GridIndex.Amount, iGridRowIndex].Value = dAmount;
		}

		private void ctxmnuExchangeRowAction_Opening(object sender, CancelEventArgs e)
		{
			// With no selected exchange row the menu is cancelled.
			if (dgvExchange.SelectedRows.Count == 0)
			{
				e.Cancel = true;
				return;
			}

		}

		private void mnuRemoveProductEx_Click(object sender, EventArgs e)
		{
			if (dgvExchange.SelectedRows.Count == 0 ||
				Msg.AskQuestion("Are you sure to remove the selected product?", this.splitcontainerGrids.Handle) != DialogResult.Yes) return;
			try
			{
				// As with the sale grid, removal errors are swallowed and RowsRemoved refreshes
				// totals.
				dgvExchange.Rows.Remove(dgvExchange.SelectedRows[0]);
			}
			catch
			{ }
		}

		/// <summary>
		/// Same flow as the sale-grid quantity change, with the exchange columns for placement and
		/// no negative-stock check.
		/// </summary>
		private void mnuChangeQuantityEx_Click(object sender, EventArgs e)
		{
			if (dgvExchange.SelectedRows.Count == 0) return;

			if (_frmChangeQtyDialog == null)
			{
				_frmChangeQtyDialog = new ChangeQuantityDialog();
				_frmChangeQtyDialog.Font = this.Font;
			}

			int iGridRowIndex = dgvExchange.SelectedRows[0].Index;
			DataGridViewCell dgvCell = dgvExchange[GridIndex.Qty, iGridRowIndex];

			Point pntCellPosition = dgvExchange.GetCellDisplayRectangle(GridIndex.Qty, iGridRowIndex, false).Location;
			Control control;
			for (control = dgvExchange.Parent; control != null; control = control.Parent)
			{
				pntCellPosition.Offset(control.Location.X, control.Location.Y);
			}
			pntCellPosition.Offset(-_frmChangeQtyDialog.Width + colQtyEx.Width + colUnitEx.Width + 5, dgvCell.OwningRow.Height + 5);
			_frmChangeQtyDialog.Location = pntCellPosition;

			ProductAdditionalDetails pad = (ProductAdditionalDetails)dgvExchange[GridIndex.Barcode, iGridRowIndex].Tag;
			_frmChangeQtyDialog.SetFormData(System.Convert.ToDouble(dgvCell.FormattedValue), pad.PrimaryUnit, pad.SecondaryUnit, pad.SaleUnitPrimary);

			if (_frmChangeQtyDialog.ShowDialog(this) != DialogResult.OK) return;

			StringLong selType = (StringLong)_frmChangeQtyDialog.SelectedUnit;
			double dEnteredQty = _frmChangeQtyDialog.EnteredQty;
			if (dEnteredQty <= 0 || (System.Convert.ToDouble(dgvExchange[GridIndex.Qty, iGridRowIndex].FormattedValue) == dEnteredQty &&
				dgvExchange[GridIndex.Unit, iGridRowIndex].FormattedValue.ToString() == selType.Str)) return;

			pad.SaleUnitPrimary = (selType.Lng == pad.PrimaryUnit.Lng);
			dgvCell.Value = dEnteredQty;
			dgvExchange[GridIndex.Unit, iGridRowIndex].Value = selType.Str;
			double dAmount = System.Math.Round(dEnteredQty * System.Convert.ToDouble(dgvExchange[GridIndex.Rate, iGridRowIndex].FormattedValue), 2);
			dgvExchange[GridIndex.Amount, iGridRowIndex].Value = dAmount;
		}

		private void mnuPromoScheme_Click(object sender, EventArgs e)
		{
			ShowSalePromotionSchemeForm();
		}

		private void mnuDiscountScheme_Click(object sender, EventArgs e)
		{
			ShowSaleDiscountSchemeForm();
		}

		private void mnuPOSConfig_Click(object sender, EventArgs e)
		{
			PerformConfiguration();
		}

		#endregion

		private void cmbAgent_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in the agent box is swallowed and moves focus to the product search box.
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				rcmbProducts.TextBox1.Focus();
			}
		}

		#region Event Raisers

		protected virtual void OnActivateWELMERIOMainWindow(EventArgs e)
		{
			// Each raiser invokes its event only when a handler is attached, passing this form as
			// the sender.
			if (POS_ActivateWELMERIOMainWindow != null) POS_ActivateWELMERIOMainWindow(this, e);
		}

		protected virtual void OnDocumentLoadRequested(DocumentLoadRequestedEventArgs e)
		{
			// Same pattern: nothing happens when POS_DocumentLoadRequested has no subscribers.
			if (POS_DocumentLoadRequested != null) POS_DocumentLoadRequested(this, e);
		}

		protected virtual void OnPartyLedgerCreateRequested(PartyLedgerCreateRequestedEventArgs e)
		{
			// Same pattern for the party-ledger creation request.
			if (POS_PartyLedgerCreateRequest != null) POS_PartyLedgerCreateRequest(this, e);
		}

		#endregion

	}
}
