/*
 * Handles a purchase document's product and term grids: deleting rows, filling new rows with
 * default values, recomputing the net balance, and routing printing to either a voucher or barcode
 * labels. Deleting a product row refreshes the quantity, value, discount and tax labels. Deleting
 * a term row refreshes the cached term total and then the net balance, which reads those labels
 * back as text. Code that writes product cells holds _bolDisableRefreshDGVProduct true while
 * writing and then clears it. Printing needs a saved document number of at least 1, and barcode
 * output branches on the template file type and the configured printer mode.
 */
#region Namespace Imports

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.CReports.FinalAccount;
using WELMERIO.CReports.Stock;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.Util.PrintSupport;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;

#endregion

namespace WELMERIO.Forms.Transaction
{
	public partial class PurchaseDoc : FormExtended
	{
		/// <summary>
		/// Deletes the current product row after optional confirmation. DataGridView does not allow
		/// removing the uncommitted new row, so that row only has its cells cleared.
		/// </summary>
		private void DeleteCurrentProductRow()
		{
			if (chkConfirmation.Checked)
			{
				// Only an explicit Yes proceeds; No, Cancel or closing the box leaves the row
				// untouched.
				if (Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				{
					return;
				}
			}

			//If currentrow is in edit or new mode, just clear cell values
			if (dgvProducts.CurrentRow.IsNewRow)
			{
				// Held true only while these cells are written, so grid handlers that check the
				// flag can skip refreshing during the clear.
				_bolDisableRefreshDGVProduct = true;

				dgvProducts.CurrentRow.Cells[PDC.Product].Value = null;
				// Resets MRP to the same "0.00" text a fresh row gets in
				// SetDGVProductDefaultCellValue.
				dgvProducts.CurrentRow.Cells[PDC.MRP].Value = "0.00";

				((DataGridViewComboBoxCell)dgvProducts.CurrentRow.Cells[PDC.MainUnit]).Items.Clear();
				((DataGridViewComboBoxCell)dgvProducts.CurrentRow.Cells[PDC.AdjustmentUnit]).Items.Clear();

				_bolDisableRefreshDGVProduct = false;
			}
			else
			{
				dgvProducts.Rows.Remove(dgvProducts.CurrentRow);
				// Renumbers the serial column so it stays contiguous; removing row 2 of 4 turns
				// serials 1,3,4 into 1,2,3.
				DGVUtil.ResetSLNoColumeValue(dgvProducts, PDC.SL);
				if (_bolShowQtyTotal)
				{
					// The quantity total is rounded to 3 decimals, unlike the 2-decimal money
					// totals.
					lblQtyTotal.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts, PDC.QuantityValue), 3).ToString();
				}
				// Value, discount and tax totals are recomputed from the remaining rows into their
				// labels.
				DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
				DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
				DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
			}
		}

		private void DeleteSelectedTermDetailsEntry()
		{
			//Ask confirmation before proceed
			if (chkConfirmation.Checked)
			{
				if (Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				{
					return;
				}
			}
			//If currentrow is in edit or new mode, just clear cell values
			if (dgvTermDetails.CurrentRow.IsNewRow)
			{
				dgvTermDetails.CurrentRow.Cells[TDC.Ledger].Value = null;
			}
			else
			{
				dgvTermDetails.Rows.Remove(dgvTermDetails.CurrentRow);
				DGVUtil.ResetSLNoColumeValue(dgvTermDetails, TDC.SL);
				// The cached term total must be refreshed first, because
				// UpdateTermTotalWithNetTotal starts from this field rather than from the grid.
				_dGridTermTotal = DocumentMethods.GetGridTermTotal(dgvTermDetails, TDC);
				UpdateTermTotalWithNetTotal();
			}
		}

		/// <summary>
		/// Builds the net as product value minus discount, plus tax unless tax is inclusive, plus
		/// term total. The product, discount and tax figures are parsed from label text, so those
		/// labels must be current before calling. Example for an exclusive document: 1000 - 50 +
		/// 171.23 + 0 gives 1121.23. With a round-off ledger that rounds to 1121, so -0.23 is
		/// folded into the term total, which becomes -0.23, and the balance shows 1121.00.
		/// </summary>
		private void UpdateTermTotalWithNetTotal()
		{
			double dTermTotal = _dGridTermTotal;
			//Add reverse charged amount if applicable
			if (chkRCMApplicable.Checked)
			{
				// The reverse-charge amount is the negated tax total, so it cancels the tax in the
				// net. With tax 180 on an exclusive document, the term total drops by 180 and the
				// +180 tax is offset.
				double dRCMAmount = -MyCore.GetDouble(lblTaxTotalAmount.Text);
				dTermTotal += dRCMAmount;
				numRCMAmount.Text = dRCMAmount.ToString("0.00");
			}
			double dProdTot = 0;
			double dDiscTot = 0;
			double dTaxTot = 0;
			double dNetTot = 0;
			
			// A failed TryParse sets the out value to 0, so unparseable label text counts as zero.
			double.TryParse(lblProdValueTotal.Text, out dProdTot);
			double.TryParse(lblDiscountTotalAmount.Text, out dDiscTot);
			double.TryParse(lblTaxTotalAmount.Text, out dTaxTot);
			if (_bolInclusiveTaxDocument)
			{
				// In inclusive-tax documents the tax is already inside the product value, so it is
				// not added again.
				dNetTot = (dProdTot - dDiscTot) + dTermTotal;
			}
			else
			{
				dNetTot = (dProdTot - dDiscTot) + dTaxTot + dTermTotal;
			}
			if (_iRoundOffLedgerID > 0)
			{
				// AwayFromZero makes 1120.5 round up to 1121; the default banker's rounding would
				// give 1120.
				double dRoundValue = Math.Round(dNetTot, 0, MidpointRounding.AwayFromZero);
				// The difference is rounded to 2 decimals to drop floating-point residue such as
				// -0.2300000000000182.
				double dRoundOfAmount = Math.Round((dRoundValue - dNetTot), 2, MidpointRounding.AwayFromZero);
				dTermTotal += dRoundOfAmount;
				numRoundOffAmount.Text = string.Format("{0:0.00}", dRoundOfAmount);
				lblTermTotalAmount.Text = string.Format("{0:0.00}", dTermTotal);
				lblNetBalanceAmount.Text = string.Format("{0:0.00}", dRoundValue);
			}
			else
			{
				lblTermTotalAmount.Text = string.Format("{0:0.00}", dTermTotal);
				lblNetBalanceAmount.Text = string.Format("{0:0.00}", dNetTot);
			}
		}

		private void PrintOrDisplayVoucherCurrentDoc(bool bolPreviewOnly)
		{
			// The tag holds the saved document id. Convert.ToInt64 turns a null tag into 0, so an
			// unsaved document hits the warning below.
			long iActualDoc = Convert.ToInt64(txtDocNo.Tag);
			if (iActualDoc < 1)
			{
				Msg.ShowWarning("Invalid Document Number");
				return;
			}
			if (CachedCompanySetting.Default.PurchaseBillBarcodePrintEnabled)
			{
				List<string> options = new List<string>(2);
				options.Add("Barcode");
				options.Add("Document Voucher");
				OptionSelectionDialog dlg = new OptionSelectionDialog("Please select what to Print", options);
				if (dlg.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// The returned option text is compared with the two offered strings; if neither
				// matches, nothing is printed.
				if (dlg.RetultOption == "Barcode")
				{
					PrintBarcode(iActualDoc, bolPreviewOnly);
					return;
				}
				else if (dlg.RetultOption == "Document Voucher")
				{
					PrintVoucher(iActualDoc, bolPreviewOnly);
					return;
				}
			}
			else
			{
				PrintVoucher(iActualDoc, bolPreviewOnly);
			}
		}

		/// <summary>
		/// Prints barcode labels for the document's items. It takes the preview path when
		/// bolPreviewOnly is set or when exactly Shift+Ctrl is held; otherwise it prints according
		/// to BarcodePrinterMode.
		/// </summary>
		private void PrintBarcode(long iActualDoc, bool bolPreviewOnly = false)
		{
			bool bIsCrTemplate = false;
			string sTemplateFilePath = CachedCompanySetting.Default.ProductBarcodeTemplateFile;
			if (sTemplateFilePath.Length == 0)
			{
				Msg.ShowWarning("No barcode template defined" + "\r\n\r\n" + "You may define the barcode template in the application setting");
				return;
			}
			if (sTemplateFilePath.EndsWith(".rpt", StringComparison.CurrentCultureIgnoreCase))
			{
				bIsCrTemplate = true;
				// The current directory is set to the application path so a relative template path
				// resolves there when FileInfo checks it.
				Directory.SetCurrentDirectory(Program.Path);
				FileInfo fiTemplateFile = new FileInfo(sTemplateFilePath);
				if (!fiTemplateFile.Exists)
				{
					Program.LogEvent("Barcode Crystal Template file, " + fiTemplateFile.FullName + " does not exist", REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
					Msg.ShowError("Barcode Crystal Template file does not exist" + "\r\n\r\n" + "You may need to change the Barcode template file in the application settting");
					return;
				}
			}
			// The modifier state is captured once. The equality test means Shift+Ctrl+Alt does not
			// count as the preview combination.
			Keys pressedKeys = ModifierKeys;
			Keys previewModKeys = Keys.Shift | Keys.Control;
			try
			{
				if (bolPreviewOnly || pressedKeys == previewModKeys)
				{
					if (bIsCrTemplate)
					{
						DataPrinting.PrintDisplayCrystalBarcode(iActualDoc, sTemplateFilePath, true, Program.AppShortName + " v" + Program.Version.ToString());
					}
					else
					{
						if (CachedCompanySetting.Default.BarcodePrinterMode == BarcodePrinterMode.CUSTOM_ASSEMBLY_MODE)
						{
							DataPrinting.ExecutePurchaseBarcodeCustomAssembly(iActualDoc, DBH.GetSettingConnectionString(), sTemplateFilePath);
						}
						else
						{
							using (DBH dbHandler = new DBH(true))
							{
								DataPrinting.ExecutePurchaseDocItemBarcode(iActualDoc, dbHandler, CachedCompanySetting.Default.BarcodeLabelColumn);
							}
						}
					}
				}
				else
				{
					if (bIsCrTemplate)
					{
						// Crystal printing runs on a separate named thread so the form is not
						// blocked; the document id and template path are captured by the delegate.
						ThreadStart printingThreadProc = delegate
						{
							DataPrinting.PrintDisplayCrystalBarcode(iActualDoc, sTemplateFilePath, false, Program.AppShortName + " v" + Program.Version.ToString());
						};
						new Thread(printingThreadProc) { Name = "Print Crystal Barcode Purchase Doc ID = " + iActualDoc.ToString() }.Start();
					}
					else
					{
						if (CachedCompanySetting.Default.BarcodePrinterMode == BarcodePrinterMode.SUPPORTED_PRINTERS_DRAFT_MODE)
						{
							using (DBH dbHandler = new DBH(true))
							{
								DataPrinting.PrintPurchaseDocItemBarcodeDraftMode(iActualDoc, dbHandler, CachedCompanySetting.Default.BarcodeLabelColumn);
							}
						}
						else if (CachedCompanySetting.Default.BarcodePrinterMode == BarcodePrinterMode.CUSTOM_ASSEMBLY_MODE)
						{
							DataPrinting.PrintPurchaseBarcodeCustomAssembly(iActualDoc, DBH.GetSettingConnectionString(), sTemplateFilePath);
						}
						else if (CachedCompanySetting.Default.BarcodePrinterMode == BarcodePrinterMode.CUSTOM_ASSEMBLY_MODE_NATIVE_PRINT)
						{
							// The printer name is read before the thread starts, and the delegate
							// uses this captured value.
							string sPrinterName = PrinterSetting.HKCU.BarcodePrinterName;
							ThreadStart printingThreadProc = delegate
							{
								DataPrinting.PrintPurchaseBarcodeCustomAssemblyNativeMode(iActualDoc, DBH.GetSettingConnectionString(), sTemplateFilePath, sPrinterName);
							};
							new Thread(printingThreadProc) { Name = "Print Crystal Barcode Purchase Doc ID = " + iActualDoc.ToString() }.Start();
						}
						else if (CachedCompanySetting.Default.BarcodePrinterMode == BarcodePrinterMode.GODEX_PRINTER_WINDOW_MODE)
						{
							// Only one worker run is allowed at a time; calling RunWorkerAsync on
							// a busy BackgroundWorker throws InvalidOperationException.
							if (bgwWinModeBarcodePrint.IsBusy)
							{
								Msg.ShowWarning("Please wait until the print job spooling completes");
								return;
							}
							bgwWinModeBarcodePrint.RunWorkerAsync(iActualDoc);
						}
						else
						{
							Msg.ShowWarning("Barcode print mode " + CachedCompanySetting.Default.BarcodePrinterMode.ToString() + " is not supported yet");
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The error message is shown to the user, then logged together with the inner
				// exception message when there is one.
				Msg.ShowError(ex.Message);
				System.Text.StringBuilder err = new System.Text.StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					err.AppendLine().AppendLine(ex.InnerException.Message);
				}
				Program.LogEvent(err.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
		}

		/// <summary>
		/// Gets the copy count either from a prompt seeded with the configured default or straight
		/// from settings, then previews or prints the voucher template. Cancelling the prompt
		/// prints nothing.
		/// </summary>
		private void PrintVoucher(long iActualDoc, bool bolPreviewOnly = false)
		{
			//Get Print copy
			int iPrintCopies = 1;
			if (CachedCompanySetting.Default.PurchaseVoucherPromptPrintCopy)
			{
				// The dialog is created once and reused. ResultValue is reset to the configured
				// default each time, so an earlier choice is not carried over.
				if (_frmPrintCopy == null)
				{
					_frmPrintCopy = new NumberSelectionDialog();
				}
				_frmPrintCopy.ResultValue = (decimal)CachedCompanySetting.Default.PurchaseVoucherPrintCopy;
				if (_frmPrintCopy.ShowDialog(this) == DialogResult.OK)
				{
					iPrintCopies = Convert.ToInt32(_frmPrintCopy.ResultValue);
				}
				else
				{
					return;
				}
			}
			else
			{
				iPrintCopies = CachedCompanySetting.Default.PurchaseVoucherPrintCopy;
			}

			if (bolPreviewOnly)
			{
				// The preview call differs from the print call only by the trailing false
				// argument.
				DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iPrintCopies, CachedCompanySetting.Default.PurchaseVoucherTemplateFile, DocumentType.Purchase, false);
			}
			else
			{
				DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iPrintCopies, CachedCompanySetting.Default.PurchaseVoucherTemplateFile, DocumentType.Purchase);
			}
		}

		//Set Product row default cell value
		private void SetDGVProductDefaultCellValue(int iRowIndex)
		{
			try
			{
				// The flag is cleared in finally, so it is reset even when an exception is logged.
				_bolDisableRefreshDGVProduct = true;
				//SL.
				dgvProducts.Rows[iRowIndex].Cells[PDC.SL].Value = iRowIndex + 1;

				//MRP
				dgvProducts.Rows[iRowIndex].Cells[PDC.MRP].Value = "0.00";

				//Main Unit and Adjustment Unit are combobox column - setting value is not necessary

				//Quantity
				dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue].Value = "0.00";

				//Adjustment
				dgvProducts.Rows[iRowIndex].Cells[PDC.AdjustmentValue].Value = "0.00";

				//Bar Code Print Qty
				dgvProducts.Rows[iRowIndex].Cells[PDC.BarcodeQuantity].Value = "0";

				//Rate
				dgvProducts.Rows[iRowIndex].Cells[PDC.Rate].Value = "0.00";

				//Product Value
				dgvProducts.Rows[iRowIndex].Cells[PDC.ProductValue].Value = "0.00";

				//Cash Discount %
				dgvProducts.Rows[iRowIndex].Cells[PDC.CashDiscPercent].Value = "0.00";

				//Cash Discount Amount
				dgvProducts.Rows[iRowIndex].Cells[PDC.CashDiscAmount].Value = "0.00";

				//Discount
				dgvProducts.Rows[iRowIndex].Cells[PDC.Discount].Value = "0.00";
				// Each new row gets its own empty discount collection with zeroed amounts in the
				// cell Tag; the tax Tag below takes five zero amounts instead of three.
				dgvProducts.Rows[iRowIndex].Cells[PDC.Discount].Tag = new LIDataCollection(new List<LIDataRow>(), 0d, 0d, 0d);

				//Taxable
				dgvProducts.Rows[iRowIndex].Cells[PDC.Taxable].Value = "0.00";

				//Tax
				dgvProducts.Rows[iRowIndex].Cells[PDC.Tax].Value = "0.00";
				dgvProducts.Rows[iRowIndex].Cells[PDC.Tax].Tag = new LIDataCollection(new List<LIDataRow>(), 0d, 0d, 0d, 0d, 0d);

				//Net
				dgvProducts.Rows[iRowIndex].Cells[PDC.Net].Value = "0.00";

				// Row 0 takes agent, location and ledger from the document-level controls or from
				// defaults. Every later row copies them from the row above, so row 3 starts with
				// row 2's values.
				if (iRowIndex == 0)
				{
					//Agent
					if (_bolDocLevelAgent)
					{
						dgvProducts.Rows[0].Cells[PDC.Agent].Value = cmbAgent.SelectedItem;
					}
					else
					{
						((DataGridViewComboBoxCell)dgvProducts.Rows[0].Cells[PDC.Agent]).Value = ((DataGridViewComboBoxCell)dgvProducts.Rows[0].Cells[PDC.Agent]).Items[0];
					}


					//Location
					if (_bolDocLevelLocation)
					{
						((DataGridViewComboBoxCell)dgvProducts.Rows[0].Cells[PDC.Location]).Value = cmbLocation.SelectedItem;
					}
					else
					{
						DataGridViewComboBoxCell dgvCmb = (DataGridViewComboBoxCell)dgvProducts[PDC.Location, 0];
						foreach (MyItem MIDC in dgvCmb.Items)
						{
							// The location is matched by id against the preferred default; if no
							// item matches, the cell keeps no value.
							if (MIDC.MyLong == PreferenceSetting.Default.PurchaseDocDefaultLocationID)
							{
								dgvCmb.Value = MIDC;
								break;
							}
						}
					}

					//Product Ledger
					DataGridViewComboBoxCell ledgerComboBoxCell = (DataGridViewComboBoxCell)dgvProducts.Rows[0].Cells[PDC.Ledger];
					// The ledger is set only when the combo has items; with an empty list it stays
					// unset.
					if (ledgerComboBoxCell.Items.Count > 0)
					{
						if (_bolDocLevelLedgerEnabled)
						{
							// Text3 holds the document ledger id as text. A non-numeric value
							// throws, and the catch below logs the error.
							long iDocLedgerID = Convert.ToInt64(rcmbDocumentLedger.Text3);
							foreach (MyItem mi in ledgerComboBoxCell.Items)
							{
								if (mi.MyLong == iDocLedgerID)
								{
									dgvProducts.Rows[0].Cells[PDC.Ledger].Value = mi;
									break;
								}
							}
						}
						else
						{
							// Without a document-level ledger, the first listed ledger is used.
							ledgerComboBoxCell.Value = ledgerComboBoxCell.Items[0];
						}
					}
				}
				else if (iRowIndex > 0)
				{
					//Populate the combo box values from the previous row
					dgvProducts.Rows[iRowIndex].Cells[PDC.Agent].Value = dgvProducts.Rows[iRowIndex - 1].Cells[PDC.Agent].Value;
					dgvProducts.Rows[iRowIndex].Cells[PDC.Location].Value = dgvProducts.Rows[iRowIndex - 1].Cells[PDC.Location].Value;
					dgvProducts.Rows[iRowIndex].Cells[PDC.Ledger].Value = dgvProducts.Rows[iRowIndex - 1].Cells[PDC.Ledger].Value;
				}

			}
			catch (Exception ex)
			{
				// Failures here are logged but not shown to the user, so row defaults may be left
				// partly set.
				System.Text.StringBuilder err = new System.Text.StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					err.AppendLine().AppendLine(ex.InnerException.Message);
				}
				Program.LogEvent(err.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
			finally
			{
				_bolDisableRefreshDGVProduct = false;
			}
		}

		//Set Term row default cell value
		private void SetDGVTermDefaultCellValue(int iRowIndex)
		{
			//SL
			dgvTermDetails.Rows[iRowIndex].Cells[TDC.SL].Value = iRowIndex + 1;

			//Percent
			dgvTermDetails.Rows[iRowIndex].Cells[TDC.Percent].Value = "0.00";

			//Amount
			dgvTermDetails.Rows[iRowIndex].Cells[TDC.Amount].Value = "0.00";
		}
	}
}
