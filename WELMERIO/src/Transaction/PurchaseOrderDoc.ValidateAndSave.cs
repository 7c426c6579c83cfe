#region ReferencedAssemblies
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.SettingProvider;

using WELMERIO.Shared.SQLClient;
#endregion

namespace WELMERIO.Forms.Transaction
{
	public partial class PurchaseOrderDoc
	{
		#region User Defined Called Methods
		/// <summary>
		/// deletes current product grid row, if new row just deletes product cell
		/// </summary>
		private void DeleteCurrentProductRow()
		{
			// check confirmation is ON
			// if yes ask user to confirm deletion
			if (chkConfirmation.Checked == true && Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			{ return; }

			// if row is new
			// row needs to be removed (no data saved to row)
			if (dgvProducts.CurrentRow.IsNewRow)
			{
				// disable redrawing at any way on list by SLNo
				_bolDisableRefreshDGVProduct = true;
				// take away Product link
				dgvProducts.CurrentRow.Cells[PDC.Product].Value = null;
				// clear available Main Units List
				(dgvProducts.CurrentRow.Cells[PDC.MainUnit] as DataGridViewComboBoxCell).Items.Clear();
				// enable redrawing on refresh again
				_bolDisableRefreshDGVProduct = false;
				// The uncommitted new row cannot be removed from a DataGridView, so it is only
				// emptied. The refresh flag is cleared before returning, so SL renumbering is not
				// skipped later.
				return;
			}
			// if form mode is Modify, row id needs to be marked for Delete
			// after save will be removed for database
			else
			{
				// Rows already saved are recorded by RowID so the update can delete them from the
				// database. In Edit mode nothing is stored yet, so nothing is recorded.
				if (_fmCurrentFormMode == FormMode.UpdateRecord)
				{ _lstRowIDListMarkDeleted.Add(dgvProducts.CurrentRow.Cells[PDC.RowID].FormattedValue.ToString()); }
				// remove row from DGVProduct
				dgvProducts.Rows.Remove(dgvProducts.CurrentRow);
				// reset serial number list
				DGVUtil.ResetSLNoColumeValue(dgvProducts, PDC.SL);
			}

			// re-calculate the quantity total
			if (_bolShowQtyTotal) { lblQtyTotal.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts, PDC.QuantityValue), 3).ToString(); }
		}

		/// <summary>
		/// prints any I document form, if print requested
		/// also displays saved document display form
		/// </summary>
		/// <param name="iActualDoc">Actual document long version</param>
		private void PrintOrDisplayVoucher(long iActualDoc, bool bolPreviewOnly = false)
		{
			int iPrintCopyCount;

			// prompt user to get print copy count
			if (CachedCompanySetting.Default.PurchaseOrderVoucherPromptPrintCopy)
			{
				// The copy-count dialog is created once and reused. It is preset with the company
				// default each time.
				if (_frmPrintCopy == null)
				{
					_frmPrintCopy = new NumberSelectionDialog();
				}
				_frmPrintCopy.ResultValue = CachedCompanySetting.Default.PurchaseOrderVoucherPrintCopy;
				if (_frmPrintCopy.ShowDialog(this) == DialogResult.OK)
				{
					iPrintCopyCount = Convert.ToInt32(_frmPrintCopy.ResultValue);
				}
				else
				{
					// Cancelling the copy-count prompt skips both printing and display.
					return;
				}
			}
			else
			{
				iPrintCopyCount = CachedCompanySetting.Default.PurchaseOrderVoucherPrintCopy;
			}

			// Preview passes false as the last argument to the shared print routine. A normal call
			// uses that routine's default.
			if (bolPreviewOnly == true)
			{
				DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iPrintCopyCount, CachedCompanySetting.Default.PurchaseOrderVoucherTemplateFile, DocumentType.PurchaseOrder, false);
			}
			else
			{
				DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iPrintCopyCount, CachedCompanySetting.Default.PurchaseOrderVoucherTemplateFile, DocumentType.PurchaseOrder);
			}
		}

		/// <summary>
		/// sets default cell value for the product list grid
		/// value are set to initialize SL No, Quantity, Rate and Value
		/// </summary>
		/// <param name="iRowIndex">row index at which to set the default value</param>
		private void SetDGVProductDefaultCellValue(int iRowIndex)
		{
			try
			{
				// disable call to event which redraw the grid at any time
				_bolDisableRefreshDGVProduct = true;

				// set SL No of the sale detail row available
				dgvProducts.Rows[iRowIndex].Cells[PDC.SL].Value = iRowIndex + 1;
				// set quantity to zero
				dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue].Value = "0.00";
				// set rate to zero
				dgvProducts.Rows[iRowIndex].Cells[PDC.Rate].Value = "0.00";
				// set product value to zero
				dgvProducts.Rows[iRowIndex].Cells[PDC.ProductValue].Value = "0.00";
			}
			catch (Exception excep)
			{
				StringBuilder sb = new StringBuilder(excep.Message);
				if (excep.InnerException != null)
				{
					sb.AppendLine();
					sb.AppendLine(excep.InnerException.Message);
				}
				Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
			finally
			{
				// Runs even if setting a cell throws, so grid refresh is never left disabled.
				_bolDisableRefreshDGVProduct = false;
			}
		}

		/// <summary>
		/// Loads currently selected product details,
		/// for currently selected product grid row,
		/// row quantity, price, main unit and conv factor is loaded
		/// after loading move to next cell which requires an input
		/// </summary>
		/// <param name="selectedProdDetails">created specially for storing sale product list selected row and cache data</param>
		private void LoadSelectedProductDetails(SelectedProductDetails selectedProdDetails)
		{
			try
			{
				// get reference variabled into local variable
				DataTable dtSelProdVend = selectedProdDetails.ProductDetailsCache;
				// The row index comes from the captured selection details, not the current row, so
				// it points to the row the product was chosen for.
				int iCurrDGVRowIndex = selectedProdDetails.DGVRowIndex;
				long lSelectedProductID = selectedProdDetails.ProductID;

				// if empty grid
				if (dtSelProdVend == null || dtSelProdVend.Rows.Count == 0)
				{
					// An empty or missing cache means the product lookup returned nothing, so the
					// row is left unchanged.
					Msg.ShowWarning("Selected Product may no longer exists\r\n\r\nPlease refresh Product list and then try again");
					return;
				}


				///================================================================
				/// Start assignment of row level data for current grid row
				///================================================================

				// set Product name to current row
				MyItem SelProduct = new MyItem(dtSelProdVend.Rows[0]["vItemFullName"].ToString(), lSelectedProductID);

				// if batch is enabled, setup cell value based batch, for consumtion and number of batches
				if (_bolDocumentBatchEnabled == true)
				{
					// Batch handling applies only when the document allows batches and the product
					// itself is batch-enabled.
					bool bolBatchEnabled = Convert.ToBoolean(dtSelProdVend.Rows[0]["bolBatchEnabled"]);

					// set batch enabled to product item
					SelProduct.SetDictionaryValue("Batchable", bolBatchEnabled);

					// variable assignment for better readability in following scope
					DataGridViewCell dgvQtyCell = dgvProducts.Rows[iCurrDGVRowIndex].Cells[PDC.QuantityValue];
					DataGridViewCell dgvUnitCell = dgvProducts.Rows[iCurrDGVRowIndex].Cells[PDC.MainUnit];

					// batch-enabled-product, clear associated data
					if (bolBatchEnabled == true)
					{
						// Batch products take their quantity from the batch dialog. The Tag holds
						// batch name to quantity, and quantity and unit stay read-only so they
						// only change through that dialog.
						dgvQtyCell.Value = 0;
						dgvQtyCell.Tag = new Dictionary<string, double>();
						dgvQtyCell.Style.BackColor = _theme.GridCellColorReadOnly;
						dgvQtyCell.ReadOnly = true;
						dgvUnitCell.Style.BackColor = _theme.GridCellColorReadOnly;
						dgvUnitCell.ReadOnly = true;
					}
					// non-batch-product, load default quantity & enable quantity if disabled
					else
					{
						// batch-enabled-product, batch details exists, clear batch data
						if (dgvQtyCell.Tag != null)
						{
							// A non-null Tag means this row previously held a batch product.
							// Restore the default quantity, drop the batch data and return
							// quantity and unit to the column's editability and the row's colour.
							dgvQtyCell.Value = dtSelProdVend.Rows[0]["dDefaultPurchaseTranQty"];
							dgvQtyCell.Tag = null;
							dgvQtyCell.Style.BackColor = dgvQtyCell.OwningRow.InheritedStyle.BackColor;
							dgvQtyCell.ReadOnly = dgvQtyCell.OwningColumn.ReadOnly;
							dgvUnitCell.Style.BackColor = dgvUnitCell.OwningRow.InheritedStyle.BackColor;
							dgvUnitCell.ReadOnly = dgvUnitCell.OwningColumn.ReadOnly;
						}
						// normal product, just set default quantity
						else
						{
							dgvProducts[PDC.QuantityValue, iCurrDGVRowIndex].Value = dtSelProdVend.Rows[0]["dDefaultPurchaseTranQty"];
						}
					}
				}
				// batch not enabled for this method, just set default quantity & enable quantity if disabled
				else
				{
					dgvProducts[PDC.QuantityValue, iCurrDGVRowIndex].Value = dtSelProdVend.Rows[0]["dDefaultPurchaseTranQty"];
				}

				dgvProducts[PDC.Product, iCurrDGVRowIndex].Value = SelProduct;

				// set current row barcode
				dgvProducts[PDC.BarcodeSearch, iCurrDGVRowIndex].Value = dtSelProdVend.Rows[0]["vBarcode"];

				// set current selected product last purchase rate
				dgvProducts[PDC.Rate, iCurrDGVRowIndex].Value = Convert.ToDouble(dtSelProdVend.Rows[0]["dPurchaseRate"]).ToString("0.00");

				// if last row is new row
				// NotifyCurrentCellDirty, helps to create a new empty row for user on next entry input
				if (dgvProducts.CurrentRow.IsNewRow == true)
				{
					// mark current cell as dirty
					dgvProducts.NotifyCurrentCellDirty(true);
					// Toggling the dirty flag on and back off makes the grid commit the new row,
					// so a fresh empty row appears below for the next entry.
					dgvProducts.NotifyCurrentCellDirty(false);
				}

				// list of unit of combobox for current row
				DataGridViewComboBoxCell dgvMainUnitsCBCell = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, iCurrDGVRowIndex];

				// clear available units
				dgvMainUnitsCBCell.Items.Clear();

				// acccount unit available
				string sAcctUnitName = dtSelProdVend.Rows[0]["vPUnitName"].ToString();
				long lUnitCode = Convert.ToInt64(dtSelProdVend.Rows[0]["iPUnitCode"]);
				MyItem myAcctUnit = new MyItem(sAcctUnitName, lUnitCode);
				// Index 0 is always the account/purchase unit with factor 1. ShowBatchDialog and
				// ValidateFormData rely on this order.
				myAcctUnit.SetDictionaryValue("ConvF", 1);
				dgvMainUnitsCBCell.Items.Add(myAcctUnit);

				// if Stock-Unit diff from Account-Unit
				lUnitCode = Convert.ToInt64(dtSelProdVend.Rows[0]["iSUnitCode"]);
				// A second unit is added only when the stock unit code differs from the account
				// unit code. Otherwise the combo holds exactly one item.
				if (myAcctUnit.MyLong != lUnitCode)
				{
					// stock/report unit available
					myAcctUnit = new MyItem(dtSelProdVend.Rows[0]["vSUnitName"].ToString(), lUnitCode);

					// The stock unit carries the product's conversion factor. It is read back
					// later as the item unit conversion factor from Items[1].
					myAcctUnit.SetDictionaryValue("ConvF", dtSelProdVend.Rows[0]["dUnitConvFactor"]);
					dgvMainUnitsCBCell.Items.Add(myAcctUnit);

					// set default purchase unit
					if (Convert.ToBoolean(dtSelProdVend.Rows[0]["bolPurDefaultUnitPrimary"]) == true)
					{
						// The product setting picks the default unit: the primary (account) unit
						// at index 0, or the stock unit at index 1.
						dgvMainUnitsCBCell.Value = dgvMainUnitsCBCell.Items[0];
					}
					else
					{
						dgvMainUnitsCBCell.Value = dgvMainUnitsCBCell.Items[1];
					}
				}
				// if Stock-Unit same as Account-Unit, set default
				else
				{
					dgvMainUnitsCBCell.Value = dgvMainUnitsCBCell.Items[0];
				}
				// force-call event again to re-calculation for any unit variations
				dgvProducts_CellEndEdit(dgvProducts, new DataGridViewCellEventArgs(PDC.QuantityValue, iCurrDGVRowIndex));

				// move to next control if any controls enlisted as not to be visited in-between
				DocumentMethods.MoveFocusNextValidCell(dgvProducts,
													   selectedProdDetails.DGVStartColIndex,
													   iCurrDGVRowIndex,
													   _bolArrProductColSkip);
			}
			catch (Exception excep)
			{
				Msg.ShowError(excep.Message);
				StringBuilder sb = new StringBuilder(excep.Message);
				if (excep.InnerException != null)
				{
					sb.AppendLine();
					sb.AppendLine(excep.InnerException.Message);
				}
				Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
		}

		/// <summary>
		/// Shows the batch order details dialog form
		/// transfers batch data needed to be loaded on the dialog
		/// </summary>
		/// <param name="dicBatchOrder">Dictionary BatchOrder of Product Quantity for that batch</param>
		/// <param name="iCurrentRowIndex">current grid row index</param>
		private void ShowBatchDialog(Dictionary<string, double> dicBatchOrder, int iCurrentRowIndex)
		{
			// if batch dialog already visible dont show again
			if (_frmBatchOrderDlg.Visible == true)
			{ return; }

			// set dialog title
			_frmBatchOrderDlg.Text = string.Format("Purchase Order of    [{0}]", dgvProducts[PDC.Product, iCurrentRowIndex].FormattedValue);

			DataGridViewComboBoxCell dgvcb = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, iCurrentRowIndex];
			string sThePurchaseMainUnit = "";
			string sStockReportUnit = "";
			double dStockPurchaseUnitConvFactor;

			// item contains purchase main unit
			// 0th index is always purchase main unit
			if (dgvcb.Items.Count <= 1)
			{
				// With a single unit, the stock/report unit is the same as the purchase unit and
				// the factor is 1.
				sThePurchaseMainUnit = dgvcb.Items[0].ToString();
				sStockReportUnit = sThePurchaseMainUnit;
				dStockPurchaseUnitConvFactor = 1;
			}
			// item contains stock-report and purchase main unit
			// 1st index is always stock-report unit with associated conv factor
			else
			{
				sThePurchaseMainUnit = dgvcb.Items[0].ToString();

				// Items[1] is the stock unit. Its factor is what the dialog uses to convert
				// between the two units.
				MyItem itemStockUnit = (MyItem)dgvcb.Items[1];
				sStockReportUnit = itemStockUnit.MyString;
				dStockPurchaseUnitConvFactor = itemStockUnit.GetDicDoubleValue("ConvF");
			}

			// selected purchase main unit
			MyItem tagItem = dgvProducts[PDC.MainUnit, iCurrentRowIndex].Value as MyItem;

			// Batch order dialog preset values
			_frmBatchOrderDlg.SetBatchData(dicBatchOrder,
												dgvProducts[PDC.Product, iCurrentRowIndex].FormattedValue.ToString(),
												_fmCurrentFormMode,
												chkConfirmation.Checked,
												sThePurchaseMainUnit,
												sStockReportUnit,
												dStockPurchaseUnitConvFactor,
												tagItem.MyString,
												tagItem.GetDicDoubleValue("ConvF"));

			// show the batch order dialog form
			if (_frmBatchOrderDlg.ShowDialog(this) == DialogResult.OK)
			{
				// batch data
				Dictionary<string, double> dicBatchResult = _frmBatchOrderDlg.BatchOrderData;
				// Row quantity becomes the sum of the batch quantities, rounded to 5 places. For
				// example, batches of 2.5 and 1.25 give 3.75.
				dgvProducts[PDC.QuantityValue, iCurrentRowIndex].Value = Math.Round(dicBatchResult.Values.Sum(), 5);
			}
		}

		/// <summary>
		/// validates entire current document data
		/// </summary>
		/// <returns>valid data into class PurchaseDocDataClass for saving</returns>
		private PurchaseSaleOrderTranDocData ValidateFormData(FormMode fmFormMode, DocumentType docType, bool bolPrintRequested)
		{
			try
			{
				///================================================================
				/// Set which form mode we are in and ready to save
				/// and get documentid and detailid accordingly
				/// document mode - moden of this transaction
				/// </summary>
				/// <returns>mode</returns>

				long lDocumentID, lDetailID;
				// Add mode creates a new document, so both IDs are 0. Update reuses the loaded
				// document's IDs, taken from txtDocNo's Tag and Text.
				if (fmFormMode == FormMode.AddRecord)
				{
					lDocumentID = 0;
					lDetailID = 0;
				}
				else if (fmFormMode == FormMode.UpdateRecord)
				{
					lDocumentID = Convert.ToInt64(txtDocNo.Tag);
					lDetailID = Convert.ToInt64(txtDocNo.Text);
				}
				else
				{
					// Any other mode, such as view, must not reach the save path. Returning null
					// makes the caller abort.
					Msg.ShowError("Current form mode is not valid");
					return null;
				}

				///================================================================
				// if transaction lock is date enabled and doc date in locked period
				if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled
					&& CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value) == true)
				{
					// A date inside a locked period blocks saving until the date is changed. The
					// check runs only when period locking is enabled.
					Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nDocument cannot be saved without a valid date");
					dtpDocDate.Select();
					return null;
				}

				///================================================================
				/// Get main Party Ledger which involves the Transaction
				/// set Party Ledger link ID
				/// </summary>
				long lLinkLedgerID;
				// The party ledger ID is carried in Text3. A missing, non-numeric or non-positive
				// value means no party is selected.
				if (long.TryParse(rcmbPartyLedger.Text3, out lLinkLedgerID) == false || lLinkLedgerID <= 0)
				{
					Msg.ShowWarning("Party Ledger must be selected");
					rcmbPartyLedger.Select();
					return null;
				}


				///================================================================
				/// Get Purchase Product List Rows to save
				/// Validation for every row is performed
				/// </summary>
				List<PurcSaleOrderProductGridRowData> lstProductGridRowData;
				// RowCount includes the grid's uncommitted new row, so 0 here means only that
				// placeholder exists. For example, 3 grid rows means 2 real entries, so
				// iLastDGVRow = 2.
				int iLastDGVRow = dgvProducts.RowCount - 1;

				// no items
				if (iLastDGVRow == 0)
				{
					Msg.ShowWarning("No valid Product entry found");
					tabControl.SelectTab(tbpProductDetails);
					dgvProducts.Focus();
					return null;
				}

				// iLast is the last committed row. If it has no product and zero quantity and
				// value, it is treated as an abandoned blank and left out of the save.
				int iLast = iLastDGVRow - 1;
				// check if last row is the auto generated blank
				// if product value is not selected
				// check quantity value & value is not postive, then we have one row less and ignore it entirely
				if (dgvProducts[PDC.Product, iLast].Value == null
					&& Convert.ToDouble(dgvProducts[PDC.QuantityValue, iLast].FormattedValue) == 0
					&& Convert.ToDouble(dgvProducts[PDC.ProductValue, iLast].FormattedValue) == 0)
				{
					// The loop below runs to iLastDGVRow, so decrementing it is what excludes the
					// blank row.
					iLastDGVRow -= 1;
					// if no items
					if (iLastDGVRow == 0)
					{
						Msg.ShowWarning("No valid Product entry found");
						tabControl.SelectTab(tbpProductDetails);
						dgvProducts.Focus();
						return null;
					}
				}

				// create list
				lstProductGridRowData = new List<PurcSaleOrderProductGridRowData>(iLastDGVRow);

				// Validations
				for (int iIndex = 0; iIndex < iLastDGVRow; ++iIndex)
				{
					// process row		
					PurcSaleOrderProductGridRowData gData = new PurcSaleOrderProductGridRowData();

					// SL No.
					gData.iSL = iIndex + 1;

					// Product
					MyItem dpItemProduct = dgvProducts.Rows[iIndex].Cells[PDC.Product].Value as MyItem;
					if (dpItemProduct != null)
					{
						gData.iProductID = dpItemProduct.MyLong;
						gData.bolBatchableProduct = dpItemProduct.GetDicBoolValue("Batchable");
						if (gData.bolBatchableProduct)
						{
							// For batchable products, the batch breakdown in the quantity cell's
							// Tag is saved along with the row.
							gData.pbt = dgvProducts.Rows[iIndex].Cells[PDC.QuantityValue].Tag as Dictionary<string, double>;
						}
					}
					else
					{
						Msg.ShowWarning("Please select a Product for the row");
						tabControl.SelectTab(tbpProductDetails);
						dgvProducts.Focus();
						dgvProducts.Rows[iIndex].Cells[PDC.Product].Selected = true;
						return null;
					}

					// Purchase Quantity and Unit
					DataGridViewComboBoxCell dgvMainUnitCell = (DataGridViewComboBoxCell)dgvProducts.Rows[iIndex].Cells[PDC.MainUnit];
					dpItemProduct = dgvMainUnitCell.Value as MyItem;
					if (dpItemProduct != null)
					{
						gData.iMainUnitID = dpItemProduct.MyLong;
						gData.dMainUnitConvFactor = dpItemProduct.GetDicDoubleValue("ConvF");

						// item unit conversion factor
						if (dgvMainUnitCell.Items.Count > 1)
						{
							// The item conversion factor is always the stock unit's factor
							// (Items[1]), whatever unit is selected. With a single unit it is 1.
							gData.dItemUnitConvFactor = (dgvMainUnitCell.Items[1] as MyItem).GetDicDoubleValue("ConvF");
						}
						else
						{
							gData.dItemUnitConvFactor = 1;
						}
					}
					else
					{
						// The unit column is made visible first so the invalid cell can be
						// selected and shown to the user.
						colUnitQty.Visible = true;
						tabControl.SelectTab(tbpProductDetails);
						dgvProducts.Focus();
						dgvMainUnitCell.Selected = true;
						Msg.ShowWarning("Please select a valid unit for main quantity");
						return null;
					}

					double dQty = Convert.ToDouble(dgvProducts.Rows[iIndex].Cells[PDC.QuantityValue].FormattedValue);
					// Zero or negative quantity is rejected, including batch rows whose batches
					// add up to 0.
					if (dQty <= 0)
					{
						Msg.ShowWarning("Product quantity cannot be zero or negative");
						tabControl.SelectTab(tbpProductDetails);
						dgvProducts.Focus();
						dgvProducts.Rows[iIndex].Cells[PDC.QuantityValue].Selected = true;
						return null;
					}
					gData.dMainQuantityValue = dQty;

					// Purchase Rate
					dQty = Convert.ToDouble(dgvProducts.Rows[iIndex].Cells[PDC.Rate].FormattedValue);
					// Rate and value are stored rounded to 2 decimals. Quantity is stored
					// unrounded.
					gData.dRate = Math.Round(dQty, 2);

					// Total Product Value
					dQty = Convert.ToDouble(dgvProducts.Rows[iIndex].Cells[PDC.ProductValue].FormattedValue);
					gData.dProductValue = Math.Round(dQty, 2);

					// Description
					gData.sDescription = dgvProducts.Rows[iIndex].Cells[PDC.Description].FormattedValue.ToString();

					// order row id
					gData.sOrderRowID = dgvProducts.Rows[iIndex].Cells[PDC.RowID].FormattedValue.ToString();

					// add to list
					lstProductGridRowData.Add(gData);
				}

				///================================================================
				/// Get Delete List Rows For Current Document
				/// </summary>
				/// <returns>list of delete detailids</returns>
				// we need to clear old data if any
				List<MyItem> lstFIDelRows = new List<MyItem>();
				// Only when the additional data grid changed are its existing field rows collected
				// for deletion, so the saved entries can be replaced.
				if (dgvfiAdditionalData.IsGridValueChanged == true && dgvfiAdditionalData.RowCount > 0)
				{
					// get original saved rows to delete
					for (int iIndex = 0; iIndex < dgvfiAdditionalData.RowCount; ++iIndex)
					{
						// add to list
						lstFIDelRows.Add(new MyItem(dgvfiAdditionalData[1, iIndex].FormattedValue.ToString(), Convert.ToInt64(dgvfiAdditionalData[0, iIndex].Tag)));
					}

					// get newly generated entry to delete if the field existed in database
					if (dgvfiAdditionalData.CurrentFormInputMode == DataGridViewFormInput.FormInputMode.FourColumn)
					{
						// In four-column mode, the extra fields beyond the shown rows are also
						// collected from columns 2 and 3.
						for (int iIndex = 0; iIndex < dgvfiAdditionalData.DataFieldCount - dgvfiAdditionalData.RowCount; ++iIndex)
						{
							// add to list
							lstFIDelRows.Add(new MyItem(dgvfiAdditionalData[3, iIndex].FormattedValue.ToString(), Convert.ToInt64(dgvfiAdditionalData[2, iIndex].Tag)));
						}
					}
				}

				///================================================================
				/// Get Total Purchase Order Amount
				/// </summary>
				/// <returns>total purchase order amount</returns>
				double dPOrderAmount = Convert.ToDouble(lblEstimateAmount.Text);

				///================================================================
				/// Get Stock Reference
				/// </summary>
				/// <returns>iStockReference: stock reference ledger</returns>
				// there is no hard-assistent for stock reference in order
				string sStockReference = string.Empty;

				long lAgentLedgerLink = 0;

				// These stay empty or false when GST is off.
				string sThePurchaseInvoiceType = string.Empty;
				string sSupplyState = string.Empty;
				bool bolPartyStateGSTINIdentified = false;

				// if GST is enabled
				if (CachedCompanySetting.Default.IsGSTEnabled)
				{
					sThePurchaseInvoiceType = lblInvoiceType.Text;
					sSupplyState = lblPointOfSupply.Text;

					// The party's GSTIN counts as identified only when TagInt1 is 1, supply is not
					// Export, and the "update GSTIN" prompt is hidden.
					if (rcmbPartyLedger.TagInt1 == 1 && sSupplyState != "Export")
					{
						bolPartyStateGSTINIdentified = !lblUpdatePartyGSTIN.Visible;
					}
					else
					{
						bolPartyStateGSTINIdentified = false;
					}
				}

				///================================================================
				/// Get Document IDs To Use
				/// </summary>
				/// <param name="lDocumentID">documentid</param>
				/// <param name="lDetailID">detailid</param>
				return new PurchaseSaleOrderTranDocData(new DBH(), docType, fmFormMode, lDocumentID, lDetailID, sStockReference,
																dtpDocDate.Value, lLinkLedgerID, lAgentLedgerLink, dtpDelivery.ValueASDateOnly,
																txtRemarks.Text.Trim(), Program.CurrentUser.UserID, chkDocMarkClosed.Checked,
																dPOrderAmount, bolPrintRequested, _bolDocumentBatchEnabled,
																lstProductGridRowData, lstFIDelRows,
																sThePurchaseInvoiceType, sSupplyState, bolPartyStateGSTINIdentified);
			}
			catch (Exception excep)
			{
				Msg.ShowError(excep.Message);
				StringBuilder sb = new StringBuilder(excep.Message);
				if (excep.InnerException != null)
				{
					sb.AppendLine();
					sb.AppendLine(excep.InnerException.Message);
				}
				Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
				return null;
			}
		}

		/// <summary>
		/// Acts as a bypass for a non-background operation
		/// When Save, Save and Print, or other button is pressed
		/// </summary>
		/// <param name="bolPrint">true if to print on save</param>
		private void SaveDocument(bool bolPrint)
		{
			// if add mode and your not busy with other insert
			if (_fmCurrentFormMode == FormMode.AddRecord && bgwSaveNewDoc.IsBusy == false)
			{
				// A save is started only when the matching worker is idle. Otherwise the press is
				// ignored, which prevents duplicate inserts or updates.
				Program.MDI.SetProgressMsg("Validating document...", true);
				PurchaseSaleOrderTranDocData poDocData = ValidateFormData(_fmCurrentFormMode, DocumentType.PurchaseOrder, bolPrint);
				// On a validation failure, the progress message is reset before returning, so the
				// status bar does not stay at "Validating".
				if (poDocData == null)
				{ Program.MDI.SetProgressMsg("Ready", false); return; }

				// background loading enabled
				RunBackgroundWorker("Saving new document...", true, true, bgwSaveNewDoc, poDocData);
			}
			// if modify mode and your not busy with other update
			else if (_fmCurrentFormMode == FormMode.UpdateRecord && bgwUpdateDoc.IsBusy == false)
			{
				Program.MDI.SetProgressMsg("Validating document...", true);
				PurchaseSaleOrderTranDocData poDocData = ValidateFormData(_fmCurrentFormMode, DocumentType.PurchaseOrder, bolPrint);
				if (poDocData == null)
				{ Program.MDI.SetProgressMsg("Ready", false); return; }

				// background loading enabled
				RunBackgroundWorker("Updating document changes...", true, true, bgwUpdateDoc, poDocData);
			}
		}

		/// <summary>
		/// sets (Font, Theme)
		/// </summary>
		private void SetPreferenceStyle()
		{
			// set default font
			Font fontNormal = PreferenceSetting.Default.DefaultFont;
			this.Font = fontNormal;

			// set larger font for navigation buttons
			Font fontNavigation = new Font(cmdGoPrev.Font.FontFamily, fontNormal.Size + 3);
			cmdGoFirst.Font = fontNavigation;
			cmdGoPrev.Font = fontNavigation;
			cmdGoNext.Font = fontNavigation;
			cmdGoLast.Font = fontNavigation;
			cmdFindTran.Font = fontNavigation;
			cmdReprintVoucher.Font = fontNavigation;
			cmdVoucherPrintPreview.Font = fontNavigation;

			// bold fonts
			Font fontBoldNormal = new Font(fontNormal, FontStyle.Bold);
			txtDocNo.Font = fontBoldNormal;
			colQty.DefaultCellStyle.Font = fontBoldNormal;
			colRate.DefaultCellStyle.Font = fontBoldNormal;

			// total qty
			Font fontBalanceCaption = new Font(fontNormal.FontFamily, fontNormal.Size + 3);
			lblQtyTotalCaption.Font = fontBalanceCaption;

			// bold net balance
			Font fontBalanceValue = new Font(fontNormal.FontFamily, fontNormal.Size + 3, FontStyle.Bold);
			lblUpdatePartyGSTIN.Font = fontBalanceValue;
			lblInvoiceType.Font = fontBalanceValue;
			lblPointOfSupply.Font = fontBalanceValue;
			lblTopInfo.Font = fontBalanceValue;
			lblQtyTotal.Font = fontBalanceValue;
			lblEstimateAmount.Font = fontBalanceValue;

			// set theme
			// loop through prefence documents themes and create interface object
			ThemeClassInfo tmThemeClass = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.PurchaseOrderDocThemeName);
			// The theme is resolved by its name in preferences. Cell colours set later, such as
			// read-only batch cells, read from _theme, so it must be set before the grid is used.
			_theme = null;
			_theme = tmThemeClass.GetIDocumentThemeInterface();

			// Effectively assigning Colors and Fonts from this theme

			// Navigation Panel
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

			// top input
			tlpTopInputs.BackColor = _theme.DocTopLevelBack;
			tlpTopInputs.ForeColor = _theme.DocTopLevelFore;

			// Grid
			this.BackColor = _theme.GridBack;
			rcmbProducts.BackColor = _theme.GridBack;
			tbpProductDetails.BackColor = _theme.GridBack;
			dgvProducts.BackgroundColor = _theme.GridBack;
			// Grid row colours come from the theme. Restored cells take the row's inherited back
			// colour, which follows these settings.
			dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
			dgvProducts.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
			dgvProducts.GridColor = _theme.GridLineColor;
			dgvProducts.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
			dgvProducts.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

			colQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;
			colRate.DefaultCellStyle.ForeColor = _theme.GridRateColForeColor;
			colProductValue.DefaultCellStyle.ForeColor = _theme.GridProdValColForeColor;

			// additional data
			dgvfiAdditionalData.BackgroundColor = _theme.GridBack;
			dgvfiAdditionalData.GridColor = _theme.GridBack;

			// balance info panel
			lblQtyTotalCaption.ForeColor = _theme.BalanceInfoQtyTotalFore;
			lblQtyTotal.ForeColor = _theme.BalanceInfoQtyTotalFore;

			// save panel
			tlpNetBal.BackColor = _theme.SavePanBack;
			chkConfirmation.ForeColor = _theme.SavePanAlertFore;
			lblDocUID.ForeColor = _theme.SavePanUserFore;
			lblEstimate.ForeColor = _theme.SavePanNetBalFore;
			lblEstimateAmount.ForeColor = _theme.SavePanNetBalFore;
			cmdSave.ForeColor = _theme.SavePanCommandButtonFore;
			cmdSavePrint.ForeColor = _theme.SavePanCommandButtonFore;

			// progress
			ldrProgress.ForeColor = _theme.LoadingFore;
			ldrProgress.BackColorLowerPanel = _theme.LoadingBorder;
			ldrProgress.BackColorTableLayout = _theme.LoadingBody;

			// re-apply color rule
			SetControlColorByFormMode(_fmCurrentFormMode);
		}
		#endregion
	}
}
