/*
 * Handles the sale return form's buttons and its product grid events: finding, printing, adding,
 * editing, deleting, cancelling and saving a document, and keeping each grid row's figures
 * consistent while it is typed in. The open document's ID is read from txtDocNo.Tag. The current
 * mode is held in _fmCurrentFormMode, and both gate most handlers. In the grid, Tab or Return
 * moves between cells or turns a barcode into a product row. Entering the product, quantity,
 * discount or tax cell opens a drop-down or dialog, whose result feeds the row and the document
 * totals. CellBeginEdit stores the unit's conversion factor in the MainUnit cell's Tag, and
 * CellEndEdit reads and clears it, so the two events work as a pair.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;

#endregion

namespace WELMERIO.Forms.Transaction
{
	public partial class SaleReturnDoc : FormExtended
	{
		#region Event Handlers

		/// <summary>
		/// Opens the search dialog seeded with the last used filters and loads the chosen document
		/// only when the dialog returns OK.
		/// </summary>
		void cmdFindTran_Click(object sender, EventArgs e)
		{
			try
			{
				_frmDocSearch = new DocumentSearch("ID", _theme, _docSearchFilterDocNo, _docSearchFilterDocDate, _docSearchFilterDocParty, 
					_docSearchFilterDocRefDocNo, _docSearchFilterDocAmountAboveOrEqual);

				_frmDocSearch.DocSearchEventHandler += new DocumentSearch.DocSearchHandler(DocSearch_DocSearchEventHandler);

				// PointToScreen of (0,0) gives the button's top-left corner on screen, and adding
				// its height places the dialog just below it: a button at (300,200) with height 25
				// puts the dialog at (300,225).
				Point _ptImgLocation = new Point();
				_ptImgLocation = cmdFindTran.PointToScreen(_ptImgLocation);
				_ptImgLocation.Y = _ptImgLocation.Y + cmdFindTran.Size.Height;
				_frmDocSearch.Location = _ptImgLocation;

				if (_frmDocSearch.ShowDialog(this) == DialogResult.OK)
				{
					long _lngSelectedDocID = _frmDocSearch.SelectedDocID;
					// An ID of zero or less is ignored, so nothing is loaded.
					if (_lngSelectedDocID > 0) LoadDocumentByDocumentID(_lngSelectedDocID, true);
				}
			}
			catch (Exception ex)
			{
				Msg.ShowError(ex.Message);
				// Only one level of inner exception is added to the logged text.
				StringBuilder _sbMsg = new StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					_sbMsg.AppendLine();
					_sbMsg.AppendLine(ex.InnerException.Message);
				}
				Program.LogEvent(_sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
		}

		void cmdVoucherPrintPreview_Click(object sender, EventArgs e)
		{
			// A null Tag converts to 0, so a form with no loaded document falls into the warning
			// below.
			long _lngDocID = Convert.ToInt64(txtDocNo.Tag);
			if (_lngDocID < 1)
			{
				Msg.ShowWarning("Invalid Document Number");
				return;
			}
			// true shows a preview; the reprint handler passes false for the same document.
			PrintOrDisplayVoucher(_lngDocID, true);
		}

		void cmdReprintVoucher_Click(object sender, EventArgs e)
		{
			long _lngDocID = Convert.ToInt64(txtDocNo.Tag);
			if (_lngDocID < 1)
			{
				Msg.ShowWarning("Invalid Document Number");
				return;
			}
			PrintOrDisplayVoucher(_lngDocID, false);
		}

		void cmdAdd_Click(object sender, EventArgs e)
		{
			// If the components cannot be prepared for adding, the document is disabled instead of
			// entering add mode.
			if (InitComponetFromDBIfRequired(FormMode.AddRecord))
			{
				_fmCurrentFormMode = FormMode.AddRecord;
				PrepareComponentsCurrentMode();

				// The date picker is bounded to the current financial year before a value is set,
				// so the value always falls inside the range.
				dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
				dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
				dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

				// The lock test uses today's date, not the picker's value. A user without date
				// change privilege is sent back to read mode on the last record. A user with that
				// privilege stays in add mode and is warned only when confirmations are on.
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
					{ Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nNew document cannot be saved without a valid date"); }
				}
				else lblTranPeriodLockMsg.Visible = false;

				// Focus goes to the date picker when it can take focus, otherwise to the reference
				// document combo.
				if (dtpDocDate.CanSelect) dtpDocDate.Select(); else vcmbRefDoc.Select();
			}
			else EnableDisableDocument(false);
		}

		void cmdEdit_Click(object sender, EventArgs e)
		{
			// When GST is enabled, documents dated before 1 July 2017 are refused before any other
			// check runs.
			if (CachedCompanySetting.Default.IsGSTEnabled && dtpDocDate.Value < new DateTime(2017, 07, 01))
			{
				Msg.ShowWarning("Document created before 01 July 2017 cannot be edited when GST enabled.");
				return;
			}
			// The party adjustment check must pass before edit mode is entered; if it fails, the
			// form stays as it is.
			if (!DocumentMethods.CheckPartyAdjustmentOnDocumentEditOrDelete(Convert.ToInt64(txtDocNo.Tag), DocumentType.SaleReturn.ToString(), true)) return;

			if (InitComponetFromDBIfRequired(FormMode.UpdateRecord))
			{
				_fmCurrentFormMode = FormMode.UpdateRecord;
				PrepareComponentsCurrentMode();

				// Edit mode bounds the date to the financial year but keeps the document's own
				// date.
				dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
				dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();

				if (dtpDocDate.CanSelect) dtpDocDate.Select(); else vcmbRefDoc.Select();
			}
			else EnableDisableDocument(false);
		}

		void cmdDelete_Click(object sender, EventArgs e)
		{
			if (bgwDeleteDoc.IsBusy) return;	//Second protection against duplicate execution.
			long _lngDocID = Convert.ToInt64(txtDocNo.Tag);
			string _strDocNo = txtDocNo.Text;

			// Only an explicit Yes continues. The default button is the second one, so pressing
			// Enter does not delete.
			if (Msg.AskQuestion("Are you sure to delete the Document No. " + _strDocNo + "?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				return;

			if (!DocumentMethods.CheckPartyAdjustmentOnDocumentEditOrDelete(_lngDocID, DocumentType.SaleReturn.ToString(), false))
				return;

			// Deletion runs on bgwDeleteDoc with the document ID as its argument, and the IsBusy
			// check above stops a second run.
			RunBackgroundWorker("Deleting document...", true, true, bgwDeleteDoc, _lngDocID);
		}

		void cmdCancel_Click(object sender, EventArgs e)
		{
			// The cancel prompt appears only when confirmations are switched on.
			if (chkConfirmation.Checked && Msg.AskQuestion("Are you sure to cancel current operation?") != DialogResult.Yes) return;

			// In single document mode, cancelling closes the form instead of returning to
			// browsing.
			if (_bolSingleDocMode) { Close(); return; }
			NativeMethods.SetNativeEnabled(true, tabControl.Handle);
			txtDocNo.Select();

			#region Adding Mode Cancel

			// Cancelling an add has no saved record to show, so the form moves to the last record.
			if (_fmCurrentFormMode == FormMode.AddRecord)
			{
				_fmCurrentFormMode = FormMode.ReadRecord;
				PrepareRecordReadingMode();
				NavigateRecord(RecordNavigation.MoveLast, false);
				cmdAdd.Focus();
			}

			#endregion

			#region Editing Mode Cancel

			else if (_fmCurrentFormMode == FormMode.UpdateRecord)
			{
				_fmCurrentFormMode = FormMode.ReadRecord;
				PrepareRecordReadingMode();
				// Cancelling an edit reloads the document from its stored ID, which discards the
				// unsaved changes in the grid.
				long _lngDocID = Convert.ToInt64(txtDocNo.Tag);
				LoadDocumentByDocumentID(_lngDocID, true);
				cmdAdd.Focus();
			}

			#endregion
		}

		void cmdSave_Click(object sender, EventArgs e)
		{
			SaveDocument(false);
		}

		void cmdSavePrint_Click(object sender, EventArgs e)
		{
			SaveDocument(true);
		}

		void cmbLocation_Leave(object sender, EventArgs e)
		{
			// Leaving the combo passes its selection to the grid's Location column cells.
			DocumentMethods.SetMyItemFromComboBoxToGridCells(cmbLocation, dgvProducts, PDC.Location);
		}

		void cmbAgent_Leave(object sender, EventArgs e)
		{
			DocumentMethods.SetMyItemFromComboBoxToGridCells(cmbAgent, dgvProducts, PDC.Agent);
		}

		void txtRemarks_KeyDown(object sender, KeyEventArgs e)
		{
			// Return is suppressed so it adds no line to the remarks and moves on to the next tab
			// page or the save/print button instead.
			if (e.KeyCode != Keys.Return) return;
			e.SuppressKeyPress = true;
			FocusNextTabPageOrSavePrintButton(0);
		}

		void dgvProducts_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			// The info panel follows the row only when it is shown and its controller's Tag is not
			// "M".
			if (_bolShowInfoPanel && (cmdInfoPanelController.Tag.ToString() != "M"))
			{
				DisplayInfo(e.RowIndex);
			}
		}

		void dgvProducts_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Keys are ignored in read mode or when the grid has no current cell.
				if (_fmCurrentFormMode == FormMode.ReadRecord || dgvProducts.CurrentCell == null) return;

				#region Move To Next Cell

				if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
				{
					e.SuppressKeyPress = true;
					int _intCurrColIndex = dgvProducts.CurrentCell.ColumnIndex;
					int _intCurrRowIndex = dgvProducts.CurrentCell.RowIndex;

					// The barcode is read from EditedFormattedValue because the cell is still in
					// edit mode and its Value is not yet committed.
					if (_intCurrColIndex == PDC.BarcodeSearch && dgvProducts.CurrentCell.IsInEditMode)
					{
						string _strBarcodeSearchString = MyCore.Trim(dgvProducts.CurrentCell.EditedFormattedValue);
						long _lngProductID;

						using (DBH dbh = new DBH(true))
						{ _lngProductID = DocumentMethods.GetProductIDFromBarcode(dbh, _strBarcodeSearchString, YesNoOther.Other, YesNoOther.Other); }

						// Moving the current cell to the SL column ends the barcode cell's edit
						// before the result is acted on.
						dgvProducts.CurrentCell = dgvProducts.Rows[_intCurrRowIndex].Cells[PDC.SL];

						// A result of zero moves focus out of the grid. A negative result turns
						// the barcode cell red and starts tmrReselectRowBarcode. A positive result
						// loads that product into the row through a worker.
						if (_lngProductID == 0)
						{
							FocusNextTabPageOrSavePrintButton(1);
						}
						else if (_lngProductID < 0)
						{
							dgvProducts[PDC.BarcodeSearch, _intCurrRowIndex].Style.BackColor = Color.Red;
							tmrReselectRowBarcode.Enabled = true;
						}
						else LoadProductRowDataByWorker(_lngProductID, _intCurrRowIndex, PDC.Product);
						// Returning here skips the normal move to the next cell.
						return;
					}

					// Columns flagged in _bolArrProductColSkip are skipped when moving on.
					DocumentMethods.MoveFocusNextValidCell(dgvProducts, _intCurrColIndex, _intCurrRowIndex, _bolArrProductColSkip);
				}

				#endregion

				#region Delete Row from Product Grid

				// Delete removes a row only when the SL column cell is current, so Delete typed in
				// other cells is not handled here.
				if (e.KeyCode == Keys.Delete && dgvProducts.CurrentCell.OwningColumn == colSL)
				{
					DeleteCurrentProductRow();
				}

				#endregion
			}
			catch (Exception ex)
			{
				// Errors in grid key handling are logged only and are not shown to the user.
				StringBuilder _sbMsg = new StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					_sbMsg.AppendLine();
					_sbMsg.AppendLine(ex.InnerException.Message);
				}
				Program.LogEvent(_sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
		}

		void dgvProducts_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				int _intRwIndx = e.RowIndex;
				int _intCellIndx = e.ColumnIndex;

				//Hide product drop down window when another cell is fetching focus.
				if (rcmbProducts.Visible && _intCellIndx != PDC.Product)
				{
					rcmbProducts.SelectionFormObject.Visible = false;
					rcmbProducts.Visible = false;
				}

				// Everything below runs only in add or edit mode, and only while the grid itself
				// has focus.
				if (_fmCurrentFormMode == FormMode.ReadRecord || !dgvProducts.Focused) return;
				DataGridViewCell _dgvCell = dgvProducts[_intCellIndx, _intRwIndx];
				DataGridView _dgvDropDown = rcmbProducts.DataGridsObject;

				#region ProductAutoCompleteCell on CellEnter

				if (_intCellIndx == PDC.Product)
				{
					#region 1. Convert Product Dropdown into Location Bound State

					if (_bolShowProductBalance)
					{
						// The product cache is refiltered and reloaded only when the row's
						// location differs from the location the cache already uses.
						MyItem _loc = dgvProducts[PDC.Location, _intRwIndx].Value as MyItem;
						if (_loc != null && _loc.MyLong != _productCache.ZeroBasedLocationID)
						{
							_productCache.UpdateFilterOnLocationChange(_loc.MyLong);
							_productCache.ReloadCache();
							SetVirtualProductGridRow(_productCache.TotalRecordExists);
						}
					}

					#endregion

					#region 2. Show rcmbProducts

					// The drop-down is sized and placed exactly over the product cell, so it
					// appears to be the cell's editor.
					rcmbProducts.Height = dgvProducts.CurrentRow.Height;
					rcmbProducts.Width = dgvProducts.Columns[_intCellIndx].Width;
					rcmbProducts.Location = dgvProducts.GetCellDisplayRectangle(_intCellIndx, _intRwIndx, false).Location;
					rcmbProducts.Visible = true;

					#endregion

					#region 3. Set SelectionPopup State

					MyItem _mit = _dgvCell.Value as MyItem;
					if (_mit != null)
					{
						rcmbProducts.Text1 = _mit.MyString;
						// If the product is not found in the cache, the first row of the drop-down
						// is selected.
						int _intRwIndx1 = _productCache.GetRowSL("PID", _mit.MyLong.ToString());
						if (_intRwIndx1 >= 0)
						{
							if (_intRwIndx1 < _dgvDropDown.RowCount)
							{
								// Column 5 of the drop-down holds the product ID; if it does not
								// match, the first row is selected instead.
								if (_dgvDropDown[5, _intRwIndx1].Value.ToString() == _mit.MyLong.ToString()) _dgvDropDown[0, _intRwIndx1].Selected = true; else _dgvDropDown[0, 0].Selected = true;
							}
							else
							{
								// The product's row lies beyond the loaded drop-down rows, so the
								// cache is reloaded before the row is checked.
								_productCache.ReloadCache();
								SetVirtualProductGridRow(_productCache.TotalRecordExists);
								if (_dgvDropDown[5, _intRwIndx1].Value.ToString() == _mit.MyLong.ToString()) _dgvDropDown[0, _intRwIndx1].Selected = true; else _dgvDropDown[0, 0].Selected = true;
							}
						}
						else _dgvDropDown[0, 0].Selected = true;
					}
					else
					{
						rcmbProducts.Text1 = "";
						_dgvDropDown[0, 0].Selected = true;
					}

					rcmbProducts.ShowSelectionPopup();

					#endregion
				}

				#endregion

				#region QuantityCell on CellEnter

				else if (_intCellIndx == PDC.QuantityValue)
				{
					// The batch dialog is deferred to Application.Idle so that it opens after cell
					// entry has finished, not inside this event.
					if (_bolDocumentBatchEnabled && _dgvCell.Tag != null)
					{
						Application.Idle += new EventHandler(Application_Idle_ShowMainProductBatchDialog);
					}
				}

				#endregion

				#region DiscountCell on CellEnter

				else if (_intCellIndx == PDC.Discount)
				{
					// The discount dialog starts from the row's existing discount collection held
					// in the cell's Tag.
					double _dblProductValue = Convert.ToDouble(dgvProducts[PDC.ProductValue, _intRwIndx].FormattedValue);
					LIDataCollection _lic = dgvProducts[PDC.Discount, _intRwIndx].Tag as LIDataCollection;
					Point _ptInitLocation = DGVUtil.GetFormLocationRelativeToDataGridViewCell(_frmDiscDialog, dgvProducts[PDC.Discount, _intRwIndx]);

					_frmDiscDialog.SetDialogData(_dblProductValue, chkConfirmation.Checked, _lic, _ptInitLocation, _bolDiscountChangePrivilegeAvailable);
					if (_frmDiscDialog.ShowDialog() == DialogResult.OK)
					{
						// Discounts are updated first because the row's tax, taxable and net
						// amounts and the totals after it depend on them.
						DocumentMethods.UpdateTranProductGridDiscounts(dgvProducts, _intRwIndx, PDC, _lic);
						DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
						DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
						DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
						DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
					}
				}

				#endregion

				#region TaxCell on CellEnter

				else if (_intCellIndx == PDC.Tax)
				{
					double _dblProductValue = Convert.ToDouble(dgvProducts[PDC.ProductValue, _intRwIndx].FormattedValue);
					double _dblDiscount = Convert.ToDouble(dgvProducts[PDC.Discount, _intRwIndx].FormattedValue);
					// Taxable value is product value less discount, rounded to 2 places: 1000 less
					// 50 gives 950.
					double _dblTaxableValue = Math.Round(_dblProductValue - _dblDiscount, 2);

					double _dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, _intRwIndx].FormattedValue);
					// When the main and adjustment units match, the adjustment quantity is added
					// for the calculation value. With MRP 20, quantity 10 and adjustment 2, the
					// value is 200 and the calculation value is 240.
					double _dblProdValue = Math.Round(Convert.ToDouble(dgvProducts[PDC.MRP, _intRwIndx].FormattedValue) * _dblQty, 2);
					double _dblProdCalcValue;
					if (Equals(dgvProducts[PDC.MainUnit, _intRwIndx].FormattedValue, dgvProducts[PDC.AdjustmentUnit, _intRwIndx].FormattedValue))
					{
						_dblQty += Convert.ToDouble(dgvProducts[PDC.AdjustmentValue, _intRwIndx].FormattedValue);
						_dblProdCalcValue = Math.Round(Convert.ToDouble(dgvProducts[PDC.MRP, _intRwIndx].FormattedValue) * _dblQty, 2);
					}
					else _dblProdCalcValue = _dblProdValue;

					LIDataCollection _lic = dgvProducts[PDC.Tax, _intRwIndx].Tag as LIDataCollection;
					Point _ptInitLocation = DGVUtil.GetFormLocationRelativeToDataGridViewCell(_frmTaxDialog, dgvProducts[PDC.Tax, _intRwIndx]);

					_frmTaxDialog.SetDialogData(_dblProductValue, _dblTaxableValue, _dblProdValue, _dblProdCalcValue, chkConfirmation.Checked, _bolInclusiveTaxDocument, _lic, _ptInitLocation, _bolTaxChangePrivilegeAvailable);
					if (_frmTaxDialog.ShowDialog() == DialogResult.OK)
					{
						// After the tax dialog, only the row's tax and the totals are recomputed;
						// the discounts are left unchanged.
						DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
						DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
						DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
					}
				}

				#endregion
			}
			catch (Exception ex)
			{
				StringBuilder _sbMsg = new StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					_sbMsg.AppendLine();
					_sbMsg.AppendLine(ex.InnerException.Message);
				}
				Program.LogEvent(_sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
		}

		private void Application_Idle_ShowMainProductBatchDialog(object sender, EventArgs e)
		{
			// Application.Idle fires repeatedly, so the handler removes itself first to run only
			// once for each subscription.
			Application.Idle -= new EventHandler(Application_Idle_ShowMainProductBatchDialog);

			int _intCurrRwIndx = dgvProducts.CurrentRow.Index;
			ProductBatchTransaction _pbt = dgvProducts[PDC.QuantityValue, _intCurrRwIndx].Tag as ProductBatchTransaction;
			if (_pbt == null) return;

			ShowBatchDialog(_pbt, _intCurrRwIndx);
			// If no valid cell follows in the row, focus wraps to the first valid cell of the same
			// row from column 0.
			if (DocumentMethods.MoveFocusNextValidCell(dgvProducts, dgvProducts.CurrentCell.ColumnIndex, _intCurrRwIndx, _bolArrProductColSkip) == false)
			{
				DocumentMethods.MoveFocusNextValidCell(dgvProducts, 0, _intCurrRwIndx, _bolArrProductColSkip);
			}
		}

		void dgvProducts_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (e.ColumnIndex == PDC.MainUnit)
			{
				MyItem _itm = dgvProducts[PDC.MainUnit, e.RowIndex].Value as MyItem;
				if (_itm == null) return;
				// The unit's factor before the edit is kept in the Tag so that CellEndEdit can
				// compare it with the new unit's factor.
				dgvProducts[PDC.MainUnit, e.RowIndex].Tag = _itm.GetDicDoubleValue("ConvF");
			}
		}

		void dgvProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			double _dblQty = 0, _dblRate = 0, _dblProdVal = 0;
			int _intRwIndx = e.RowIndex;
			int _intCellIndx = e.ColumnIndex;

			#region 1. Change Location and Ledger By Last Row Cells Value If Needed

			if (_intCellIndx == PDC.Location)
			{
				int _intNewRowIndex = dgvProducts.NewRowIndex;
				// Editing location, agent or ledger on the last data row copies the value into the
				// new row so the next entry inherits it, then returns early.
				if (_intRwIndx == _intNewRowIndex - 1)
				{
					dgvProducts.Rows[_intNewRowIndex].Cells[_intCellIndx].Value = dgvProducts.Rows[_intRwIndx].Cells[_intCellIndx].Value;
					return;
				}
			}
			else if (_intCellIndx == PDC.Agent)
			{
				int _intNewRowIndex = dgvProducts.NewRowIndex;
				if (_intRwIndx == _intNewRowIndex - 1)
				{
					dgvProducts.Rows[_intNewRowIndex].Cells[_intCellIndx].Value = dgvProducts.Rows[_intRwIndx].Cells[_intCellIndx].Value;
					return;
				}
			}
			else if (_intCellIndx == PDC.Ledger)
			{
				int _intNewRowIndex = dgvProducts.NewRowIndex;
				if (_intRwIndx == _intNewRowIndex - 1)
				{
					dgvProducts.Rows[_intNewRowIndex].Cells[_intCellIndx].Value = dgvProducts.Rows[_intRwIndx].Cells[_intCellIndx].Value;
					return;
				}
			}

			#endregion

			#region 2. Product Value

			else if (_intCellIndx == PDC.ProductValue)
			{
				_dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, _intRwIndx].FormattedValue);
				_dblProdVal = Convert.ToDouble(dgvProducts[_intCellIndx, _intRwIndx].FormattedValue);
				// Rate is value divided by quantity, rounded to 2 places: 250 over 4 gives 62.5. A
				// quantity of zero leaves the rate at 0.
				if (_dblQty != 0) _dblRate = Math.Round(_dblProdVal / _dblQty, 2);
				dgvProducts[PDC.Rate, _intRwIndx].Value = _dblRate;
			}

			#endregion

			#region 3. Product Qty

			else if (_intCellIndx == PDC.QuantityValue)
			{
				_dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, _intRwIndx].FormattedValue);
				_dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, _intRwIndx].FormattedValue);
				// Value is quantity times rate, rounded to 2 places: 3 at 12.5 gives 37.5.
				dgvProducts[PDC.ProductValue, _intRwIndx].Value = Math.Round(_dblQty * _dblRate, 2);
			}

			#endregion

			#region 4. Main Unit

			else if (_intCellIndx == PDC.MainUnit)
			{
				// The stored factor is read and then cleared. Only a change between a factor of 1
				// and a factor above 1 rescales the rate; a change from 6 to 12, for example,
				// leaves the rate untouched.
				double _dblIniConvF = MyCore.GetDouble(dgvProducts[PDC.MainUnit, _intRwIndx].Tag);
				dgvProducts[PDC.MainUnit, _intRwIndx].Tag = null;
				MyItem _itm = dgvProducts[PDC.MainUnit, _intRwIndx].Value as MyItem;
				if (_dblIniConvF > 0 && _itm != null)
				{
					double _dblChangedConvF = _itm.GetDicDoubleValue("ConvF");
					if (_dblIniConvF == 1 && _dblChangedConvF > 1)
					{
						// Changing from factor 1 to 12 turns a rate of 5 into 60; with quantity 2,
						// the value becomes 120. This rate is not rounded.
						_dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, _intRwIndx].Value) * _dblChangedConvF;
						dgvProducts[PDC.Rate, _intRwIndx].Value = _dblRate;
						_dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, _intRwIndx].FormattedValue);
						dgvProducts[PDC.ProductValue, _intRwIndx].Value = Math.Round(_dblQty * _dblRate, 2);
					}
					else if (_dblIniConvF > 1 && _dblChangedConvF == 1)
					{
						// Changing from factor 12 back to 1 divides the rate by the old factor, so
						// 60 becomes 5.
						_dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, _intRwIndx].Value) / _dblIniConvF;
						dgvProducts[PDC.Rate, _intRwIndx].Value = _dblRate;
						_dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, _intRwIndx].FormattedValue);
						dgvProducts[PDC.ProductValue, _intRwIndx].Value = Math.Round(_dblQty * _dblRate, 2);
					}
				}
			}

			#endregion

			#region 5. Product Rate

			else if (_intCellIndx == PDC.Rate)
			{
				_dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, _intRwIndx].FormattedValue);
				_dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, _intRwIndx].FormattedValue);
				dgvProducts[PDC.ProductValue, _intRwIndx].Value = Math.Round(_dblQty * _dblRate, 2);
			}

			#endregion

			#region 5. Cash Discount Percentage

			else if (_intCellIndx == PDC.CashDiscPercent)
			{
				_dblProdVal = Convert.ToDouble(dgvProducts[PDC.ProductValue, _intRwIndx].FormattedValue);
				_dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, _intRwIndx].FormattedValue);
				double _dblCashDiscPercent = Convert.ToDouble(dgvProducts[PDC.CashDiscPercent, _intRwIndx].FormattedValue);
				// The cash discount amount is value times percent over 100, rounded to 2 places:
				// 2.5 percent of 1200 gives 30.
				double _dblCalsCashDisc = Math.Round((_dblProdVal * _dblCashDiscPercent / 100), 2);
				dgvProducts[PDC.CashDiscAmount, _intRwIndx].Value = _dblCalsCashDisc;

				LIDataCollection _dlic = dgvProducts[PDC.Discount, e.RowIndex].Tag as LIDataCollection;
				DocDBOperation.UpdateCashDiscountToCollectionAndRefresh(_dlic, _dblCashDiscPercent, _dblCalsCashDisc, _dblProdVal, _dblQty);
				// The Discount cell shows the collection's new total, and the totals are then
				// recomputed in the same order as after the discount dialog.
				dgvProducts[PDC.Discount, e.RowIndex].Value = _dlic.TotalAmount;
				DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
				DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
				DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
				DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
			}

			#endregion

			#region 6. Cash Discount Amount

			else if (_intCellIndx == PDC.CashDiscAmount)
			{
				_dblProdVal = Convert.ToDouble(dgvProducts[PDC.ProductValue, _intRwIndx].FormattedValue);
				_dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, _intRwIndx].FormattedValue);
				double _dblCashDiscAmt = Convert.ToDouble(dgvProducts[PDC.CashDiscAmount, _intRwIndx].FormattedValue);
				// Typing an amount sets the percent to zero, so the amount is applied as a flat
				// discount.
				dgvProducts[PDC.CashDiscPercent, _intRwIndx].Value = 0.0;

				LIDataCollection _dlic = dgvProducts[PDC.Discount, e.RowIndex].Tag as LIDataCollection;
				DocDBOperation.UpdateCashDiscountToCollectionAndRefresh(_dlic, 0.0, _dblCashDiscAmt, _dblProdVal, _dblQty);
				dgvProducts[PDC.Discount, e.RowIndex].Value = _dlic.TotalAmount;
				DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
				DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
				DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
				DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
			}

			#endregion
		}

		#endregion
	}
}
