/*
 * Fills one row of the purchase document's product grid from a cached product-details table and
 * later opens the batch dialog for that row. LoadSelectedProductDetails reads only the table's
 * first row and sets the cells in a fixed order. It leaves state on the cells for later use: a
 * ProductBatchTransaction in the quantity cell's Tag, a ProductRates pair in the Rate cell's Tag,
 * and unit items carrying a "ConvF" value in the unit combo boxes. ShowBatchDialog reads that
 * state and writes the dialog's totals back into the row. Both methods end by calling
 * dgvProducts_CellEndEdit, as if the user had finished editing a cell.
 */
using System;
using System.Data;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;
using System.ComponentModel;

using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Module.FrontDesk;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Module.POS;
using System.Text;

namespace WELMERIO.Forms.Transaction
{
	public partial class PurchaseDoc : FormExtended
	{
		/// <summary>
		/// Every value comes from row 0 of ProductDetailsCache. A null or empty cache shows a
		/// warning and changes nothing in the row.
		/// </summary>
		private void LoadSelectedProductDetails(SelectedProductDetails selectedProdDetails)
		{
			try
			{
				System.Data.DataTable dtbPrdDtls = selectedProdDetails.ProductDetailsCache;
				int iRowIndex = selectedProdDetails.DGVRowIndex;
				long lProdCode = selectedProdDetails.ProductID;
				long lUnitCode;
				bool bolBatchLevel = false;

				if (dtbPrdDtls == null || dtbPrdDtls.Rows.Count == 0)
				{
					Msg.ShowWarning("Selected Product may no longer exists\r\n\r\nPlease refresh Product list and then try again");
					return;
				}

				// A reference beginning with "PO" lets batch quantities be copied from
				// OrderBatchCache below. For example, "PO12" sets the flag and "GR12" does not.
				bool bolSetOrderQty = dtbPrdDtls.Rows[0]["vReference"].ToString().StartsWith("PO") ? true : false;

				// The product item gathers its name, id and dictionary values here, but it is
				// written into the Product cell only after the rate handling.
				MyItem prod = new MyItem(dtbPrdDtls.Rows[0]["vItemFullName"].ToString(), lProdCode);
				prod.SetDictionaryValue("Stockable", dtbPrdDtls.Rows[0]["bolStockable"]);
				prod.SetDictionaryValue("Group", dtbPrdDtls.Rows[0]["vPGroupName"]);
				prod.SetDictionaryValue("Category", dtbPrdDtls.Rows[0]["vSGroupName"]);

				double dRate, dMultiplyFactor;
				bool bolPrimaryPurUnit, bolPrimarySaleUnit;
				DataGridViewComboBoxCell dgcMainUnit, dgcAdjustmentUnit;
				MyItem myitem;

				// There are three cases. A batch product locks the MRP, location, quantity, unit
				// and adjustment cells and attaches a batch transaction. A non-batch product in a
				// row whose quantity Tag still holds a transaction restores those cells to their
				// row and column defaults. Any other product simply receives the default quantity
				// and rate.
				if (_bolDocumentBatchEnabled)
				{
					bool bPrdBatchEnabled = Convert.ToBoolean(dtbPrdDtls.Rows[0]["bolBatchEnabled"]);
					prod.SetDictionaryValue("Batchable", bPrdBatchEnabled);

					DataGridViewCell dgcMRP = dgvProducts.Rows[iRowIndex].Cells[PDC.MRP];
					DataGridViewCell dgcLocn = dgvProducts.Rows[iRowIndex].Cells[PDC.Location];
					DataGridViewCell dgcQty = dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue];
					DataGridViewCell dgcUnit = dgvProducts.Rows[iRowIndex].Cells[PDC.MainUnit];
					DataGridViewCell dgcQtyAdj = dgvProducts.Rows[iRowIndex].Cells[PDC.AdjustmentValue];

					if (bPrdBatchEnabled)
					{
						dgcMRP.Style.BackColor = _theme.GridCellColorReadOnly;
						dgcMRP.ReadOnly = true;

						// Under Mono a cell of the uncommitted new row reads back null, so the row is
						// made a row (as below) before its location is read.
						if (dgvProducts.CurrentRow.IsNewRow)
						{
							dgvProducts.NotifyCurrentCellDirty(true);
							dgvProducts.NotifyCurrentCellDirty(false);
						}
						MyItem mlLocn = dgcLocn.Value as MyItem;
						dgcLocn.Style.BackColor = _theme.GridCellColorReadOnly;
						dgcLocn.ReadOnly = true;

						// The transaction is tied to the quantity cell, the product id and name,
						// and the id of the location read just above.
						ProductBatchTransaction pbt = new ProductBatchTransaction(dgcQty, prod.MyLong, prod.MyString, mlLocn.MyLong);

						if (bolSetOrderQty && null != selectedProdDetails.OrderBatchCache)
						{
							DocumentMethods.UpdateBatchOrder(pbt, selectedProdDetails.OrderBatchCache, _iMasterTxtCount, _iMasterNumCount, _iTranTxtCount, _iTranNumCount);
						}

						// The quantity starts at 0 and is locked. It is filled only by the batch
						// dialog, whose totals ShowBatchDialog writes back.
						dgcQty.Value = 0;
						dgcQty.Tag = pbt;
						dgcQty.Style.BackColor = _theme.GridCellColorReadOnly;
						dgcQty.ReadOnly = true;
						dgcUnit.Style.BackColor = _theme.GridCellColorReadOnly;
						dgcUnit.ReadOnly = true;
						dgcQtyAdj.Style.BackColor = _theme.GridCellColorReadOnly;
						dgcQtyAdj.ReadOnly = true;

						DataGridViewCell dgcRate = dgvProducts.Rows[iRowIndex].Cells[PDC.Rate];

						// With batch-level rates, the rate and product value come from the batch
						// dialog, so both are zeroed and locked. bolBatchLevel then skips the
						// rate-privilege check further down.
						if (_bolBatchLevelRate)
						{
							dgcRate.Value = 0;
							dgcRate.Style.BackColor = _theme.GridCellColorReadOnly;
							dgcRate.ReadOnly = true;

							bolBatchLevel = true;

							DataGridViewCell dgcProdVal = dgvProducts.Rows[iRowIndex].Cells[PDC.ProductValue];
							dgcProdVal.Style.BackColor = _theme.GridCellColorReadOnly;
							dgcProdVal.ReadOnly = true;
						}
						else
						{
							dgcRate.Value = Convert.ToDouble(dtbPrdDtls.Rows[0]["dPurchaseRate"]).ToString("0.00");
						}
					}
					else if (dgcQty.Tag != null)
					{
						dgcMRP.Style.BackColor = dgcMRP.OwningColumn.InheritedStyle.BackColor;
						dgcMRP.ReadOnly = dgcMRP.OwningColumn.ReadOnly;

						dgcLocn.Style.BackColor = dgcLocn.OwningRow.InheritedStyle.BackColor;
						dgcLocn.ReadOnly = dgcLocn.OwningColumn.ReadOnly;

						// Clearing the Tag removes the batch transaction left by the product this
						// row held before.
						dgcQty.Value = dtbPrdDtls.Rows[0]["dDefaultPurchaseTranQty"];
						dgcQty.Tag = null;
						dgcQty.Style.BackColor = dgcQty.OwningRow.InheritedStyle.BackColor;
						dgcQty.ReadOnly = dgcQty.OwningColumn.ReadOnly;

						dgcUnit.Style.BackColor = dgcUnit.OwningRow.InheritedStyle.BackColor;
						dgcUnit.ReadOnly = dgcUnit.OwningColumn.ReadOnly;

						dgcQtyAdj.Style.BackColor = dgcQty.Style.BackColor;
						dgcQtyAdj.ReadOnly = dgcQtyAdj.OwningColumn.ReadOnly;

						DataGridViewCell dgcRate = dgvProducts.Rows[iRowIndex].Cells[PDC.Rate];
						dgcRate.Value = System.Convert.ToDouble(dtbPrdDtls.Rows[0]["dPurchaseRate"]).ToString("0.00");

						if (_bolBatchLevelRate)
						{
							dgcRate.Style.BackColor = dgcQty.OwningRow.InheritedStyle.BackColor;
							dgcRate.ReadOnly = dgcQty.OwningColumn.ReadOnly;
							
							DataGridViewCell dgcProdVal = dgvProducts.Rows[iRowIndex].Cells[PDC.ProductValue];
							dgcProdVal.Style.BackColor = dgcQty.OwningRow.InheritedStyle.BackColor;
							dgcProdVal.ReadOnly = dgcQty.OwningColumn.ReadOnly;
						}
					}
					else
					{
						dgvProducts[PDC.QuantityValue, iRowIndex].Value = dtbPrdDtls.Rows[0]["dDefaultPurchaseTranQty"];
						dgvProducts[PDC.Rate, iRowIndex].Value = Convert.ToDouble(dtbPrdDtls.Rows[0]["dPurchaseRate"]);
					}
				}
				else
				{
					dgvProducts[PDC.QuantityValue, iRowIndex].Value = dtbPrdDtls.Rows[0]["dDefaultPurchaseTranQty"];
					dgvProducts[PDC.Rate, iRowIndex].Value = Convert.ToDouble(dtbPrdDtls.Rows[0]["dPurchaseRate"]).ToString("0.00");
				}

				// Without the rate-change privilege, a non-zero rate is locked together with the
				// product value. A zero rate is left editable, or made editable again, so that a
				// rate can still be entered.
				if (!_bolRateChangePrivilegeAvailable && !bolBatchLevel)
				{
					DataGridViewCell cell = dgvProducts.Rows[iRowIndex].Cells[PDC.Rate];

					if (Convert.ToDouble(cell.FormattedValue) != 0)
					{
						cell.Style.BackColor = _theme.GridCellColorReadOnly;
						cell.ReadOnly = true;

						DataGridViewCell dgcProdVal = dgvProducts.Rows[iRowIndex].Cells[PDC.ProductValue];
						dgcProdVal.Style.BackColor = _theme.GridCellColorReadOnly;
						dgcProdVal.ReadOnly = true;
					}
					else if (cell.ReadOnly)
					{
						cell.Style.BackColor = cell.OwningRow.InheritedStyle.BackColor;
						cell.ReadOnly = cell.OwningColumn.ReadOnly;
					}
				}
				
				dgvProducts[PDC.Product, iRowIndex].Value = prod;
				dgvProducts[PDC.BarcodeSearch, iRowIndex].Value = dtbPrdDtls.Rows[0]["vBarcode"];

				// The same commit as the one before reading the location, so the writes that
				// follow land on a committed row.
				if (dgvProducts.CurrentRow.IsNewRow)
				{
					dgvProducts.NotifyCurrentCellDirty(true);
					dgvProducts.NotifyCurrentCellDirty(false);
				}

				dgvProducts[PDC.HSN, iRowIndex].Value = dtbPrdDtls.Rows[0]["vHSNCode"];
				dgvProducts[PDC.MRP, iRowIndex].Value = dtbPrdDtls.Rows[0]["dItemMRP"];
				// The MRP cell's Tag keeps the flag that says whether the sale default unit is the
				// primary one.
				dgvProducts[PDC.MRP, iRowIndex].Tag = dtbPrdDtls.Rows[0]["bolSaleDefaultUnitPrimary"];
			
				// The sale rate is converted to the purchase default unit. With dItemRate 120 and
				// a factor of 12: if the purchase default is primary and the sale default is not,
				// 120 / 12 gives 10.00; in the reverse case, 120 × 12 gives 1440.00. If both
				// defaults match, the rate is left unchanged.
				dRate = Convert.ToDouble(dtbPrdDtls.Rows[0]["dItemRate"]);
				dMultiplyFactor = Convert.ToDouble(dtbPrdDtls.Rows[0]["dUnitConvFactor"]);
				bolPrimaryPurUnit = Convert.ToBoolean(dtbPrdDtls.Rows[0]["bolPurDefaultUnitPrimary"]);
				bolPrimarySaleUnit = Convert.ToBoolean(dtbPrdDtls.Rows[0]["bolSaleDefaultUnitPrimary"]);
				if (bolPrimaryPurUnit && !bolPrimarySaleUnit)
				{
					dRate = Math.Round(dRate / dMultiplyFactor, 2);
				}
				else if (!bolPrimaryPurUnit & bolPrimarySaleUnit)
				{
					dRate = Math.Round(dRate * dMultiplyFactor, 2);
				}
				// ShowBatchDialog reads this pair as PurchaseRate and SaleRate.
				dgvProducts[PDC.Rate, iRowIndex].Tag = new ProductRates(Convert.ToDouble(dtbPrdDtls.Rows[0]["dPurchaseRate"]), dRate);

				// This is the quantity in the primary unit. With a default quantity of 2 and a
				// factor of 12, choosing the secondary unit below makes it 24.
				double dFactoredQty = Convert.ToDouble(dtbPrdDtls.Rows[0]["dDefaultPurchaseTranQty"]);
				dgcMainUnit = ((DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, iRowIndex]);
				dgcAdjustmentUnit = ((DataGridViewComboBoxCell)dgvProducts[PDC.AdjustmentUnit, iRowIndex]);

				// Clearing the items first means a row reloaded with another product keeps none of
				// the old product's units.
				dgcMainUnit.Items.Clear();
				dgcAdjustmentUnit.Items.Clear();

				string sUnitName = dtbPrdDtls.Rows[0]["vPUnitName"].ToString();
				lUnitCode = Convert.ToInt64(dtbPrdDtls.Rows[0]["iPUnitCode"]);
				myitem = new MyItem(sUnitName, lUnitCode);
				// Index 0 always holds the primary purchase unit, with a conversion factor of 1.
				myitem.SetDictionaryValue("ConvF", 1);

				dgcMainUnit.Items.Add(myitem);
				dgcAdjustmentUnit.Items.Add(myitem);

				lUnitCode = Convert.ToInt64(dtbPrdDtls.Rows[0]["iSUnitCode"]);

				// The secondary unit is added only when its code differs from the primary one.
				// Otherwise each combo box holds a single item.
				if (myitem.MyLong != lUnitCode)
				{
					myitem = new MyItem(dtbPrdDtls.Rows[0]["vSUnitName"].ToString(), lUnitCode);
					myitem.SetDictionaryValue("ConvF", dtbPrdDtls.Rows[0]["dUnitConvFactor"]);

					dgcMainUnit.Items.Add(myitem);
					dgcAdjustmentUnit.Items.Add(myitem);

					if (Convert.ToBoolean(dtbPrdDtls.Rows[0]["bolPurDefaultUnitPrimary"]))
					{
						dgcMainUnit.Value = dgcMainUnit.Items[0];
						dgcAdjustmentUnit.Value = dgcAdjustmentUnit.Items[0];
					}
					else
					{
						dgcMainUnit.Value = dgcMainUnit.Items[1];
						dgcAdjustmentUnit.Value = dgcAdjustmentUnit.Items[1];
						dFactoredQty *= Convert.ToDouble(dtbPrdDtls.Rows[0]["dUnitConvFactor"]);
					}
				}
				else
				{
					dgcMainUnit.Value = dgcMainUnit.Items[0];
					dgcAdjustmentUnit.Value = dgcAdjustmentUnit.Items[0];
				}
				dgvProducts.Rows[iRowIndex].Cells[PDC.BarcodeQuantity].Value = dFactoredQty;

				// Runs the quantity cell's end-of-edit handling so that the row is processed with
				// the values just set.
				dgvProducts_CellEndEdit(dgvProducts, new DataGridViewCellEventArgs(PDC.QuantityValue, iRowIndex));

				// A row with any reference stops here, without moving the focus or updating the
				// info panel.
				if (dtbPrdDtls.Rows[0]["vReference"].ToString().Length > 0)
				{
					return;
				}

				// Focus moves on from DGVStartColIndex, skipping the columns flagged in
				// _bolArrProductColSkip.
				DocumentMethods.MoveFocusNextValidCell(dgvProducts, selectedProdDetails.DGVStartColIndex, iRowIndex, _bolArrProductColSkip);

				if (_bolShowInfoPanel && cmdInfoPanelController.Tag.ToString() != "M")
				{
					DisplayInfo(iRowIndex);

					// The stock lookup runs in the background only when the worker is idle;
					// otherwise it is skipped for this call.
					if (!bgwProductBalByLocation.IsBusy)
					{
						MyItem mlStock = dgvProducts[PDC.Location, iRowIndex].Value as MyItem;
						if (mlStock != null)
						{
							ProductBalByLocation pblocn = new ProductBalByLocation(lProdCode, mlStock.MyLong, iRowIndex, false);
							bgwProductBalByLocation.RunWorkerAsync(pblocn);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The error is shown, and the logged text adds the inner exception's message on a
				// new line when there is one.
				Msg.ShowError(ex.Message);
				StringBuilder sb = new StringBuilder(ex.Message);
				if (null != ex.InnerException)
				{
					sb.AppendLine();
					sb.AppendLine(ex.InnerException.Message);
				}

				Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
		}

		/// <summary>
		/// Returns at once if the dialog is already visible. Rates default to 0 when the Rate cell
		/// has no ProductRates Tag.
		/// </summary>
		private void ShowBatchDialog(ProductBatchTransaction pbt, int iCurrentRowIndex)
		{
			if (_frmProdBatchDlg.Visible)
			{
				return;
			}
			
			_frmProdBatchDlg.Text = string.Format("Purchasing of    [{0}]    to {1}", dgvProducts[PDC.Product, iCurrentRowIndex].FormattedValue, dgvProducts[PDC.Location, iCurrentRowIndex].FormattedValue);
			_frmProdBatchDlg.ShowHideQuantityAdjustment(colQtyAdj.Visible);

			double dMRP = Convert.ToDouble(dgvProducts[PDC.MRP, iCurrentRowIndex].FormattedValue);
			double dPRate = 0, dSRate = 0;
			if (dgvProducts[PDC.Rate, iCurrentRowIndex].Tag != null)
			{
				ProductRates pr = (ProductRates)dgvProducts[PDC.Rate, iCurrentRowIndex].Tag;
				dPRate = pr.PurchaseRate;
				dSRate = pr.SaleRate;
			}
			DataGridViewComboBoxCell comboUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, iCurrentRowIndex];

			string sMainUnitSml = "";
			string sMainUnitBig = "";

			double dPurchaseConversionFactor = 0;
			// With one unit, the small and big names are the same and the factor is 1. With two
			// units, the big name and factor come from item 1, the secondary unit added by
			// LoadSelectedProductDetails.
			if (comboUnit.Items.Count <= 1)
			{
				sMainUnitSml = comboUnit.Items[0].ToString();
				sMainUnitBig = sMainUnitSml;

				dPurchaseConversionFactor = 1;
			}
			else
			{
				sMainUnitSml = comboUnit.Items[0].ToString();

				MyItem mlitm = (MyItem)comboUnit.Items[1];

				sMainUnitBig =mlitm.MyString;
				dPurchaseConversionFactor = mlitm.GetDicDoubleValue("ConvF");
			}

			// The unit currently selected and its own "ConvF" are passed separately from the pair
			// of unit names.
			MyItem comboPurUnit = dgvProducts[PDC.MainUnit, iCurrentRowIndex].Value as MyItem;
			_frmProdBatchDlg.SetBatchData(pbt, _fmCurrentFormMode, chkConfirmation.Checked, dMRP, dPRate, dSRate,
				sMainUnitSml, sMainUnitBig, dPurchaseConversionFactor, comboPurUnit.MyString, comboPurUnit.GetDicDoubleValue("ConvF"), false);

			if (_frmProdBatchDlg.ShowDialog(this) == DialogResult.OK)
			{
				// The results are written back to the cell whose row and column indexes are stored
				// in the returned transaction.
				ProductBatchTransaction pbtRet = _frmProdBatchDlg.BatchTransactionData;
				int iRetCellColumnIndex = pbtRet.CellColIndex;
				int iRetCellRowIndex = pbtRet.CellRowIndex;

				dgvProducts[PDC.MRP, iRetCellRowIndex].Value = pbtRet.AverageMRP;
				dgvProducts[iRetCellColumnIndex, iRetCellRowIndex].Value = pbtRet.QuantityTotal;
				dgvProducts[PDC.AdjustmentValue, iRetCellRowIndex].Value = pbtRet.AdjQuantityTotal;
				UpdateBarcodeQty(dgvProducts[PDC.BarcodeQuantity, iRetCellRowIndex]);

				if (_bolBatchLevelRate)
				{
					// The flag is true only while the Rate cell is written, so any code that
					// checks it sees it set for that write alone. The product value then takes the
					// total reported by the dialog.
					_bolDisableRefreshDGVProduct = true;
					dgvProducts[PDC.Rate, iRetCellRowIndex].Value = pbtRet.AverageRate;
					_bolDisableRefreshDGVProduct = false;

					dgvProducts[PDC.ProductValue, iRetCellRowIndex].Value = pbtRet.ProductValueTotal;
				}
				else
				{
					// Without batch-level rates, the Rate cell's end-of-edit handling is run on
					// the returned row instead.
					dgvProducts_CellEndEdit(dgvProducts, new DataGridViewCellEventArgs(PDC.Rate, iRetCellRowIndex));
				}

				if (_bolShowInfoPanel && cmdInfoPanelController.Tag.ToString() != "M")
				{
					DisplayInfo(iCurrentRowIndex);
				}
			}
		}
	}
}
