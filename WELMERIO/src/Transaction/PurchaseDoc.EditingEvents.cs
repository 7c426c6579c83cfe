using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;

namespace WELMERIO.Forms.Transaction {
	public partial class PurchaseDoc : FormExtended {

		#region Events

		// If user clicks edit button, the document is prepared for editing
		private void cmdEdit_Click(object sender, EventArgs e) {
			// Documents dated before GST introduction cannot be edited when GST is enabled
			if (CachedCompanySetting.Default.IsGSTEnabled && dtpDocDate.Value < new DateTime(2017, 7, 1)) {
				Msg.ShowWarning("Document created before 01 July 2017 cannot be edited when GST enabled.");
				return;
			}

			// Check for party transaction adjustment exist or not
			if (!DocumentMethods.CheckPartyAdjustmentOnDocumentEditOrDelete(Convert.ToInt64(txtDocNo.Tag), DocumentType.Purchase.ToString(), true)) {
				return;
			}

			// Call overload of InitComponetFromDBIfRequired
			if (InitComponetFromDBIfRequired(FormMode.UpdateRecord)) {

				// Following checks are performed only if IsGSTEnabled is True, and party account selected
				if (CachedCompanySetting.Default.IsGSTEnabled && rcmbPartyLedger.TagInt1 == 1) {

					// Initiate the database helper object
					using (DBH oDbh = new DBH(true)) {

						// Declare and initialise
						StringBuilder sbSQL = new StringBuilder();

						// SQL to find out the tax calculation scheme of Party
						sbSQL.AppendLine("SELECT iResvTag1 AS iTaxScheme");
						sbSQL.AppendLine("FROM GLedger");
						sbSQL.AppendFormat("WHERE iLedgerID = {0}; \r\n", GetCurrentPartyLedgerID());

						// Get the party tax scheme by calling ExecuteScalarLong method of DBH class
						long lgTaxScheme = oDbh.ExecuteScalarLong(new SqlCommand(sbSQL.ToString()));

						// If party is in regular scheme, but old document was made with composite scheme, then ask for confirmation for changing taxability
						if (lgTaxScheme == 1 && !lblTaxSchemeComposite.Visible) {
							// The SQL builder is reused to hold the question text.
							sbSQL.Length = 0;
							sbSQL.AppendLine("This voucher was made in Regular tax scheme but the party is in Composition scheme now");
							sbSQL.AppendLine("");
							sbSQL.AppendLine("Would you like to change the taxability to Composition scheme?");

							// Hilight with question, if the user wants to change the tax calculation scheme
							DialogResult diagResult = Msg.AskQuestion(sbSQL.ToString(), MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2, MessageBoxIcon.Warning);

							// If the user wants to shift to Composition scheme, then make the Tax totals and Taxable type controls visible
							if (diagResult == DialogResult.Yes) {
								lblTaxSchemeComposite.Visible = true;
							} else if (diagResult == DialogResult.Cancel) {
								// Returning here skips the change to editing mode, so the document
								// stays read-only.
								dgvProducts.ReadOnly = true;
								return;
							}
						} else if (lgTaxScheme == 0 && lblTaxSchemeComposite.Visible) {
							sbSQL.Length = 0;
							sbSQL.AppendLine("This voucher was made in Composition tax scheme but the party is in Regular scheme now");
							sbSQL.AppendLine("");
							sbSQL.AppendLine("Would you like to change the taxability to Regular scheme?");

							// Hilight with question, if the user wants to change the tax calculation scheme
							DialogResult diagResult = Msg.AskQuestion(sbSQL.ToString(), MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2, MessageBoxIcon.Warning);

							// If the user wants to shift to Regular scheme, then hide the Composition scheme label
							if (diagResult == DialogResult.Yes) {
								lblTaxSchemeComposite.Visible = false;
							} else if (diagResult == DialogResult.Cancel) {
								dgvProducts.ReadOnly = true;
								return;
							}
						}
					}
				}

				// Set the form mode to be FormMode.Editing
				_fmCurrentFormMode = FormMode.UpdateRecord;

				// Set the chosen mode in all main components
				PrepareComponentsCurrentMode();

				// Convert net balance amount to double and tag to NetBalanceAmount Label
				lblNetBalanceAmount.Tag = Convert.ToDouble(lblNetBalanceAmount.Text);

				// Set MinDate and MaxDate for DateTime Picker
				dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
				dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();

				// Load GST Rules
				if (CachedCompanySetting.Default.IsTaxSchemeComposite && MyCore.GetDouble(lblTaxTotalAmount.Text) != 0D) {
					_bolLoadGSTRule = true;
				}

				// Set cursor to dtpDocDate, or to txtRefNo if it cannot be selected
				if (dtpDocDate.CanSelect) {
					dtpDocDate.Select();
				} else {
					txtRefNo.Select();
				}
			} else {
				EnableDisableDocument(false);
			}
		}

		// Delete the currently selected doucment
		private void cmdDelete_Click(object sender, EventArgs e) {
			// If the background worker is busy doing something, then return
			if (bgwDeleteDoc.IsBusy) {
				return;
			}

			// Get the document id and document no
			long lgDocumentID = Convert.ToInt64(txtDocNo.Tag);
			string sDocNoCurr = txtDocNo.Text;

			// Display question Yes/No/Cancel. If answer is negative, exit from the method
			if (Msg.AskQuestion("Are you sure to delete the Document No. " + sDocNoCurr + "?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes) {
				return;
			}

			// Check for party transaction adjustment exist or not
			if (!DocumentMethods.CheckPartyAdjustmentOnDocumentEditOrDelete(lgDocumentID, DocumentType.Purchase.ToString(), false)) {
				return;
			}

			// Call the RunBackgroundWorker method
			RunBackgroundWorker("Deleting document...", true, true, bgwDeleteDoc, lgDocumentID);
		}

		// Cancel the form. If the form mode is FormMode.NewRecord, stop adding new document and display current(last) document
		private void cmdCancel_Click(object sender, EventArgs e) {
			// Ask confirmation with question if confirmation option is enabled and return
			if (chkConfirmation.Checked && Msg.AskQuestion("Are you sure to cancel current operation?") != DialogResult.Yes) {
				return;
			}

			// If form is use as single doc mode, form is no more needed on cancel
			if (_bolSingleDocMode) {
				Close();
				return;
			}

			// Set FrmOrderProdSelDlg.ReinitDataOnFormLoad to True, so that if form is loaded again, it will force a reload of data from its setting rather then using cache
			if (_frmOrderProdSelDlg != null) {
				_frmOrderProdSelDlg.ReinitDataOnFormLoad = true;
			}

			// Enable native tab control
			NativeMethods.SetNativeEnabled(true, tabControl.Handle);

			// Set cursor to txtDocNo
			txtDocNo.Select();

			// Depending on the current mode take action
			if (_fmCurrentFormMode == FormMode.AddRecord) {
				// Call PrepareRecordReadingMode method
				_fmCurrentFormMode = FormMode.ReadRecord;
				PrepareRecordReadingMode();

				// Call NavigateRecord method. Navigation Code LAST(3), bolCallFromDocSave(False)
				NavigateRecord(RecordNavigation.MoveLast, false);

				// Set cursor to cmdAdd
				cmdAdd.Focus();

			} else if (_fmCurrentFormMode == FormMode.UpdateRecord) {
				// Call PrepareRecordReadingMode method
				_fmCurrentFormMode = FormMode.ReadRecord;
				PrepareRecordReadingMode();

				// Call LoadDocumentByDocID method
				long lgDocumentID = Convert.ToInt64(txtDocNo.Tag);
				LoadDocumentByDocumentID(lgDocumentID, true);

				// Set cursor to cmdAdd
				cmdAdd.Focus();
			}
		}

		private void cmdImportRecord_Click(object sender, EventArgs e) {
			try {
				List<string> optionList = new List<string>();
				optionList.Add("Excel File");
				// Order List is offered only when the credit bill source is a purchase order.
				// Challan List is offered only when the challan feature is on and the source is
				// not an inward GST challan.
				if (_doctypeCreditBillSource == DocumentType.PurchaseOrder) {
					optionList.Add("Order List");
				}
				if (CachedCompanySetting.Default.ChallanFeatureAvailable && _doctypeCreditBillSource != DocumentType.PurchaseChallan) {
					optionList.Add("Challan List");
				}

				OptionSelectionDialog selDlg = new OptionSelectionDialog("Please select import source", optionList);
				if (selDlg.ShowDialog() != DialogResult.OK) {
					return;
				}

				// The chosen option is matched against the same strings that were added to the
				// list above, so both must stay in step.
				if (selDlg.RetultOption == "Excel File") {
					ShowExcelImportDialog();
				} else if (selDlg.RetultOption == "Order List") {
					ShowOrderDialog();
				} else if (selDlg.RetultOption == "Challan List") {
					Msg.ShowWarning("Feature is not implemented yet");
				}
			} catch (Exception ex) {
				Msg.ShowError(ex.Message);
				Program.LogException(ex);
			}
		}

		// Save the document. Call the overloaded method SaveDocument with bolCallOnPrint = False
		private void cmdSave_Click(object sender, EventArgs e) {
			SaveDocument(false);
		}

		// Save the document. Call the overloaded method SaveDocument with bolCallOnPrint = True
		private void cmdSavePrint_Click(object sender, EventArgs e) {
			SaveDocument(true);
		}

		// Re-Select the chosen item of combo box to the grid cell
		private void cmbLocation_Leave(object sender, EventArgs e) {
			DocumentMethods.SetMyItemFromComboBoxToGridCells(cmbLocation, dgvProducts, PDC.Location);
		}

		// Re-Select the chosen item of combo box to the grid cells
		private void cmbAgent_Leave(object sender, EventArgs e) {
			DocumentMethods.SetMyItemFromComboBoxToGridCells(cmbAgent, dgvProducts, PDC.Agent);
		}

		// If Enter key is pressed, move next valid cell
		private void txtRemarks_KeyDown(object sender, KeyEventArgs e) {
			// If e.KeyCode is not Enter Key, then return
			if (e.KeyCode != Keys.Enter) {
				return;
			}

			// Suppress the key press, so that it could not hit further controls
			e.SuppressKeyPress = true;

			// Depending on tab initiate corresponding action
			if (chkRCMApplicable.Visible) {
				chkRCMApplicable.Select();
			} else {
				FocusNextTabPageOrSavePrintButton(0);
			}
		}

		private void dtpDocDate_ValueChanged(object sender, EventArgs e) {
			// Set Lock period label visibility
			lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value);

			// Only a new document copies its date to the reference date. Editing keeps the stored
			// reference date.
			if (_fmCurrentFormMode == FormMode.AddRecord) {
				dtpRefDate.Value = dtpDocDate.Value;
			}

			if (_fmCurrentFormMode == FormMode.AddRecord || _fmCurrentFormMode == FormMode.UpdateRecord) {
				// The due date is the document date plus the party's TagInt2 days. For example, 1
				// July plus 30 gives 31 July.
				dtpDueDate.Value = dtpDocDate.Value.AddDays(rcmbPartyLedger.TagInt2);
			}
		}

		private void chkRCMApplicable_KeyDown(object sender, KeyEventArgs e) {
			// If e.KeyCode is not Enter Key, then return
			if (e.KeyCode != Keys.Enter) {
				return;
			}

			// Suppress the key press, so that it could not hit further controls
			e.SuppressKeyPress = true;

			// Call method FocusNextTabPageOrSavePrintButton(0)
			FocusNextTabPageOrSavePrintButton(0);
		}

		// Display grid as info panel component as product info
		private void dgvProducts_RowEnter(object sender, DataGridViewCellEventArgs e) {
			// If InfoPanel Mode is in Manual Mode, then no methods is called
			if (_bolShowInfoPanel && cmdInfoPanelController.Tag.ToString() != "M") {
				DisplayInfo(e.RowIndex);
			}
		}

		// Check for same doc existance
		private void dgvProducts_Enter(object sender, EventArgs e) {
			// Get reference number and party ledger ID
			string sRefNo = txtRefNo.Text.Trim();
			string sPartyLedgerID = GetCurrentPartyLedgerID().ToString();

			// If form mode is Reading or reference number is empty or party ledger id is not selected or similar check is in progress
			// then return and do not check for similar document existance
			if (_fmCurrentFormMode == FormMode.ReadRecord || sRefNo.Length == 0 || sPartyLedgerID.Length == 0 || sPartyLedgerID == "0"
				|| (sRefNo == _sLastRefNoCheckedForExistence && sPartyLedgerID == _sLastPartyIDCheckedForExistence) || bgwCheckSimilarDocExist.IsBusy) {
				return;
			}

			// Declare a dictionary for holding dataset parameters to pass to background worker. Create Dictionary object
			Dictionary<string, string> parameters = new Dictionary<string, string>(4);

			// Variable to store document ID to skip check 
			string sDocumentIDToSkipCheck = "0";

			// If form mode is editing then the document ID to skip check is currently selected Document ID. Because it may have same Ref No and ledger ID
			if (_fmCurrentFormMode == FormMode.UpdateRecord) {
				sDocumentIDToSkipCheck = txtDocNo.Tag.ToString();
			}

			// Add parameter to the dictionary
			parameters.Add("@iDocNo", sDocumentIDToSkipCheck);
			parameters.Add("@vRefNo", sRefNo);
			parameters.Add("@iCRLedgerID", sPartyLedgerID);

			// Call RunAsync method of background worker
			bgwCheckSimilarDocExist.RunWorkerAsync(parameters);
		}

		// Skip cursor on locked column, and do serial deletion of the row
		private void dgvProducts_KeyDown(object sender, KeyEventArgs e) {
			try {
				// If the Mode is reading and there is no current cell, then exit from the method
				if (_fmCurrentFormMode == FormMode.ReadRecord || dgvProducts.CurrentCell == null) {
					return;
				}
				// If the pressed key is TAB or ENTER
				if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter) {
					// Suppress the key press
					e.SuppressKeyPress = true;

					// Get the column index of current cell and the row index of current cell
					int iExpColIndex = dgvProducts.CurrentCell.ColumnIndex;
					int iExpRowIndex = dgvProducts.CurrentCell.RowIndex;

					// If current cell is barcode search column, and it is in edit mode
					if (iExpColIndex == PDC.BarcodeSearch && dgvProducts.CurrentCell.IsInEditMode) {

						// Get the value which has user entered. use editedformattedvalue
						string sBarcodeCurr = MyCore.Trim(dgvProducts.CurrentCell.EditedFormattedValue);

						long lgProductIDFound = 0;
						using (DBH oDbh = new DBH(true)) {
							lgProductIDFound = DocumentMethods.GetProductIDFromBarcode(oDbh, sBarcodeCurr, YesNoOther.Other, YesNoOther.Other);
						}

						// Reset the selection to 1st cell of the row
						dgvProducts.CurrentCell = dgvProducts.Rows[iExpRowIndex].Cells[PDC.SL];

						// If the returned ID is zero then move to next valid cell
						if (lgProductIDFound == 0) {
							FocusNextTabPageOrSavePrintButton(1);
						} else if (lgProductIDFound < 0) {
							// Highlight the cell with color red 
							dgvProducts[PDC.BarcodeSearch, iExpRowIndex].Style.BackColor = Color.Red;

							// Start the Timer to re-select the Barcode cell
							tmrReselectRowBarcode.Enabled = true;

							if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMaster)
								&& Msg.AskQuestion("No Product found with the Barcode\r\n\r\n" + sBarcodeCurr + "\r\n\r\nWould you like to add a new product with the Barcode?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes
								) {
								ProductMasterForm frmProduct = new ProductMasterForm(true, dtpDocDate.Value);
								frmProduct.Barcode = sBarcodeCurr;
								// The new product is loaded into the row only when the product
								// form reports OK and returns a positive saved ID.
								if (frmProduct.ShowDialog(this) == DialogResult.OK && frmProduct.LastSavedID > 0) {
									// Assign Product as available Product ID
									lgProductIDFound = frmProduct.LastSavedID;
									LoadProductRowDataByWorker(lgProductIDFound, iExpRowIndex, PDC.Product);
								}
							} else if (chkConfirmation.Checked) {
								Msg.ShowWarning("No Product found with the Barcode\r\n\r\n" + sBarcodeCurr);
							}
						} else {
							LoadProductRowDataByWorker(lgProductIDFound, iExpRowIndex, PDC.Product);
						}
					} else {
						// Call MoveFocusNextValidCell method to move the focus to the next valid cell
						DocumentMethods.MoveFocusNextValidCell(dgvProducts, iExpColIndex, iExpRowIndex, _bolArrProductColSkip);
					}
				} else if (e.KeyCode == Keys.Delete && dgvProducts.CurrentCell.OwningColumn == colSL) {	// Delete key is pressed, and 1st cell is current
					// Delete entire row
					DeleteCurrentProductRow();
				}
			} catch (Exception ex) {
				// Declare and initialise a string builder to build a string holding exception description
				StringBuilder sbMessage = new StringBuilder(ex.Message);

				// In case of inner exception, append the inner exception in the string builder
				if (ex.InnerException != null) {
					sbMessage.AppendLine();
					sbMessage.AppendLine(ex.InnerException.Message);
				}
				Program.LogEvent(sbMessage.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
		}

		/// <summary>
		/// If col index is Product, the following actions are taken:
		/// If the selection popup is visible, then it is hided
		/// 1. If grid is currently focused, and the focus is currently on Product column, then the selection popup is displayed
		/// Following selection are occurred
		/// Selection Form is un-visible
		/// Selection Form Height, Width and Location are assigned based on current Cell
		/// Selection Form is made visible
		/// Selection index of the Form is set to 0, or based selection of product in the grid 
		/// 3. If the grid is currnetly focused, and the col index is Discount, then the discount dialog is displayed to do discount calculation
		/// 4. If the grid is currnetly focused, and the col index is Tax, then the tax dialog is displayed to do tax calculation
		/// </summary>
		private void dgvProducts_CellEnter(object sender, DataGridViewCellEventArgs e) {
			try {
				int iRowIndex = e.RowIndex;
				int iColIndex = e.ColumnIndex;

				// If the selection popup form is visible, and the col index is not product, then hide it
				if (rcmbProducts.Visible && iColIndex != PDC.Product) {
					rcmbProducts.SelectionFormObject.Visible = false;
					rcmbProducts.Visible = false;
				}

				// If the mode is reading than no other work is required. Exit from the method
				if (_fmCurrentFormMode == FormMode.ReadRecord || !dgvProducts.Focused) {
					return;
				}

				// 1. If grid is currently focused, and the focus is currently on Product column, then the selection popup is displayed
				DataGridViewCell dcCurr = dgvProducts[iColIndex, iRowIndex];
				DataGridView dgvPopupGrid = rcmbProducts.DataGridsObject;

				// if current col index is product
				if (iColIndex == PDC.Product) {
					// If product balance should be shown according to location selected, then reload product cache
					if (_bolShowProductBalance) {
						MyItem myItemLoca = dgvProducts[PDC.Location, iRowIndex].Value as MyItem;
						// The cache is rebuilt only when the row's location differs from the
						// location the cache is filtered on, so moving between rows with the same
						// location costs nothing.
						if (myItemLoca != null && myItemLoca.MyLong != _productCache.ZeroBasedLocationID) {
							_productCache.UpdateFilterOnLocationChange(myItemLoca.MyLong);
							_productCache.ReloadCache();
							SetVirtualProductGridRow(_productCache.TotalRecordExists);
						}
					}

					// Set the height, width and location of secection gird based on product column
					rcmbProducts.Height = dgvProducts.CurrentRow.Height;
					rcmbProducts.Width = dgvProducts.Columns[iColIndex].Width;
					rcmbProducts.Location = dgvProducts.GetCellDisplayRectangle(iColIndex, iRowIndex, false).Location;

					// Make the selection grid visible
					rcmbProducts.Visible = true;

					// If the cell has previously some value than tag MyItem combobox texts to popup form
					MyItem myItemCurr = dcCurr.Value as MyItem;
					if (myItemCurr != null) {
						rcmbProducts.Text1 = myItemCurr.MyString;

						// Search Product cache for the selected ledger and get the row index
						int iRowSelect = _productCache.GetRowSL("PID", myItemCurr.MyLong.ToString());
						// A negative index means the product is not in the cache, so the first
						// popup row is selected instead.
						if (iRowSelect >= 0) {
							if (iRowSelect < dgvPopupGrid.RowCount) {
								if (dgvPopupGrid[5, iRowSelect].Value.ToString() == myItemCurr.MyLong.ToString()) {
									dgvPopupGrid[0, iRowSelect].Selected = true;
								} else {
									dgvPopupGrid[0, 0].Selected = true;
								}
							} else {
								// The index lies beyond the rows the popup grid currently holds.
								// The cache is reloaded and the virtual row count is reset before
								// the same index is read again.
								_productCache.ReloadCache();
								SetVirtualProductGridRow(_productCache.TotalRecordExists);
								if (dgvPopupGrid[5, iRowSelect].Value.ToString() == myItemCurr.MyLong.ToString()) {
									dgvPopupGrid[0, iRowSelect].Selected = true;
								} else {
									dgvPopupGrid[0, 0].Selected = true;
								}
							}
						} else {
							dgvPopupGrid[0, 0].Selected = true;
						}
					} else {
						// Clear values from Text1 of the combo box
						rcmbProducts.Text1 = "";

						// Select the first row in selection gird
						dgvPopupGrid[0, 0].Selected = true;
					}

					// Call ShowSelectionPopup method
					rcmbProducts.ShowSelectionPopup();
				} else if (iColIndex == PDC.QuantityValue) {
					// 2. If the grid is currently focused, and the col index is QuantityValue, then the batch dialog should open if batch should be shown by the tag of Column
					//		If the cells tag has Batch transaction item
					//		Product Value cell tag should have value or zero value is not allowed
					// System.Windows.Forms.Application.Idle has been used here to prevent occurrance of spcific error
					if (_bolDocumentBatchEnabled && dcCurr.Tag != null) {
						// Call custom method instance MainBatchProductValueDialogShow after idle event has been fired on Application
						System.Windows.Forms.Application.Idle += new EventHandler(Application_Idle_ShowMainProductBatchDialog);
					}
				} else if (iColIndex == PDC.Discount) {
					// 3. If the grid is currnetly focused, and the col index is Discount, then the discount dialog is displayed to do discount calculation

					// The product amount has to be passed as parameter in the method
					double dbProductAmount = Convert.ToDouble(dgvProducts[PDC.ProductValue, iRowIndex].FormattedValue);

					// Get the tag of discount cell
					LIDataCollection liDataCurr = dgvProducts[PDC.Discount, iRowIndex].Tag as LIDataCollection;

					Point pointFormLocation = DGVUtil.GetFormLocationRelativeToDataGridViewCell(_frmDiscDialog, dgvProducts[PDC.Discount, iRowIndex]);

					_frmDiscDialog.SetDialogData(dbProductAmount, chkConfirmation.Checked, liDataCurr, pointFormLocation, _bolDiscountChangePrivilegeAvailable);
					if (_frmDiscDialog.ShowDialog() == DialogResult.OK) {
						// Update transaction product grid tag, with discount applicable to the row
						DocumentMethods.UpdateTranProductGridDiscounts(dgvProducts, iRowIndex, PDC, liDataCurr);

						// Reset Discount Total
						DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);

						// Update the totals due to discount value modification
						DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);

						// Reset Product Value Total
						DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
						// Reset Tax Total
						DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
					}
				} else if (iColIndex == PDC.Tax) {
					// 4. If the grid is currnetly focused, and the col index is Tax, then the tax dialog is displayed to do tax calculation

					// The following values are passed as the parameters of the tax dialog
					double dbProductAmountIncludingTax = Convert.ToDouble(dgvProducts[PDC.ProductValue, iRowIndex].FormattedValue);
					double dbDiscountAmount = Convert.ToDouble(dgvProducts[PDC.Discount, iRowIndex].FormattedValue);

					// Net of discount, rounded to 2 places. For example, 1000.00 less 125.50 gives
					// 874.50.
					double dbProductAmountExcludingTax = Math.Round(dbProductAmountIncludingTax - dbDiscountAmount, 2);

					double dbProductBaseQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRowIndex].FormattedValue);
					// Catch quantity is MRP times quantity, rounded to 2 places. For example, an
					// MRP of 12.50 and a quantity of 3 give 37.50.
					double dbCatchQty = Math.Round(Convert.ToDouble(dgvProducts[PDC.MRP, iRowIndex].FormattedValue) * dbProductBaseQty, 2);

					double dbAdjustCatchQty;
					// The adjustment quantity is added to the base quantity only when the
					// adjustment unit matches the main unit. Otherwise the adjusted catch quantity
					// is the same as the plain one.
					if (object.Equals(dgvProducts[PDC.MainUnit, iRowIndex].FormattedValue, dgvProducts[PDC.AdjustmentUnit, iRowIndex].FormattedValue)) {
						dbProductBaseQty = dbProductBaseQty + Convert.ToDouble(dgvProducts[PDC.AdjustmentValue, iRowIndex].FormattedValue);
						dbAdjustCatchQty = Math.Round(Convert.ToDouble(dgvProducts[PDC.MRP, iRowIndex].FormattedValue) * dbProductBaseQty, 2);
					} else {
						dbAdjustCatchQty = dbCatchQty;
					}

					// Get the tag of tax cell
					LIDataCollection liDataCurr = dgvProducts[PDC.Tax, iRowIndex].Tag as LIDataCollection;

					Point pointFormLocation = DGVUtil.GetFormLocationRelativeToDataGridViewCell(_frmTaxDialog, dgvProducts[PDC.Tax, iRowIndex]);

					_frmTaxDialog.SetDialogData(dbProductAmountIncludingTax, dbProductAmountExcludingTax, dbCatchQty, dbAdjustCatchQty, chkConfirmation.Checked, _bolInclusiveTaxDocument, liDataCurr, pointFormLocation, _bolTaxChangePrivilegeAvailable);
					if (_frmTaxDialog.ShowDialog() == DialogResult.OK) {
						// Update the totals due to tax value modification
						DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);

						// Reset Product Value Total
						DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
						// Reset Tax Total
						DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
					}
				}
			} catch (Exception ex) {
				// Declare and initialise a string builder to build a string holding exception description
				StringBuilder sbMessage = new StringBuilder(ex.Message);

				// In case of inner exception, append the inner exception in the string builder
				if (ex.InnerException != null) {
					sbMessage.AppendLine();
					sbMessage.AppendLine(ex.InnerException.Message);
				}
				Program.LogEvent(sbMessage.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
		}

		private void Application_Idle_ShowMainProductBatchDialog(object sender, EventArgs e) {
			// Remove the custom method from the Idle Event of Application
			System.Windows.Forms.Application.Idle -= new EventHandler(Application_Idle_ShowMainProductBatchDialog);

			// Runs one idle cycle after the QuantityValue cell was entered, so the current row is
			// read again here instead of being taken from the CellEnter arguments.
			int iRowIndex = dgvProducts.CurrentRow.Index;
			ProductBatchTransaction tranProduct = dgvProducts[PDC.QuantityValue, iRowIndex].Tag as ProductBatchTransaction;
			if (tranProduct == null) {
				return;
			}

			// Call method to ShowBatchDialog
			ShowBatchDialog(tranProduct, iRowIndex);

			// Call method to MoveFocusNextValidCell of dgvProducts
			if (!DocumentMethods.MoveFocusNextValidCell(dgvProducts, dgvProducts.CurrentCell.ColumnIndex, iRowIndex, _bolArrProductColSkip)) {
				DocumentMethods.MoveFocusNextValidCell(dgvProducts, 0, iRowIndex, _bolArrProductColSkip);
			}
		}

		private void dgvProducts_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {	// If cell begin to be in edit mode
			if (e.ColumnIndex == PDC.MainUnit) {
				MyItem myItemValue = dgvProducts[PDC.MainUnit, e.RowIndex].Value as MyItem;
				if (myItemValue != null) {
					// Get value of 1st "to unit" and assign in the Cell tag == it will be used while checking MRP change while edit row
					dgvProducts[PDC.MainUnit, e.RowIndex].Tag = myItemValue.GetDicDoubleValue("ConvF");
				}
			}
		}

		#endregion
	}
}
