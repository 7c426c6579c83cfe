/*
 * Runs the sale form's background checks and saves off the UI thread, then applies their results
 * on the UI thread. Each DoWork handler runs queries or a save and passes a MyItem,
 * RowLevelStockCheckParam, bool or TranDocData through e.Result to its RunWorkerCompleted handler.
 * Most completion handlers first check that the party, product or location now on screen is still
 * the one the work started for, and drop the result if it is not. After a save or an update the
 * form either closes in single-document mode or resets or reloads itself, then starts
 * bgwLoadControlData with a dictionary listing which controls to refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
	public partial class SaleDoc : FormExtended
	{
		/// <summary>
		/// Shows the last-sale hint for the product in the current row. The MyItem holds the query
		/// DataTable under "Result", the party ledger ID in MyLong, the party name in MyString,
		/// plus "IsSecondGrid" and "ProductID". Every guard ends silently, so the labels keep
		/// whatever they showed before.
		/// </summary>
		private void bgwLastTranInfo_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				// On error the handler only logs and leaves the labels unchanged.
				Program.LogEvent(e.Error.Message, REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
				return;
			}
			MyItem miLastTranInfo = (MyItem)e.Result;
			DataTable dataTable = miLastTranInfo.GetDicObjectValue("Result") as DataTable;
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				return;
			}
			// The party may have been changed while the query ran, so a result for a different
			// ledger is dropped.
			if (this.GetCurrentPartyLedgerID() != miLastTranInfo.MyLong)
			{
				return;
			}
			// "IsSecondGrid" records which of the two product grids made the request, so the row
			// check below uses that same grid.
			RDataGridView rDataGridView = miLastTranInfo.GetDicBoolValue("IsSecondGrid") ? this.dgvProductsEx : this.dgvProducts;
			if (rDataGridView.CurrentRow == null)
			{
				return;
			}
			MyItem myItem = rDataGridView.CurrentRow.Cells[this.PDC.Product].Value as MyItem;
			// The user may have moved to another row or product since the request, so the result
			// must match the current row's product ID.
			if (myItem == null || myItem.MyLong != miLastTranInfo.GetDicLongValue("ProductID"))
			{
				return;
			}
			this.lblInfoLastTranInfo.Text = "Last Sale to " + miLastTranInfo.MyString;
			this.lblInfoLastTranInfo.Visible = true;
			// Only the first row is used, and its first three columns fill the placeholders in
			// column order, so the query that fills "Result" must keep that column order.
			this.lblInfoLastTranValue.Text = string.Format("@{0} per {1} on {2}", dataTable.Rows[0][0], dataTable.Rows[0][1], dataTable.Rows[0][2]);
			this.lblInfoLastTranValue.Visible = true;
		}
		/// <summary>
		/// Loads a party's credit figures for the credit-limit check. The argument MyItem carries
		/// the ledger ID in MyLong and, optionally, "DocDate". Results are written back into the
		/// same MyItem. If the argument is missing or the ledger is not a Sundry Debtors or Sundry
		/// Creditors ledger, e.Result stays null and the completion handler does nothing.
		/// </summary>
		private void bgwPartyCreditLimitCheck_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			MyItem myItem = e.Argument as MyItem;
			if (myItem == null)
			{
				return;
			}
			// When "DocDate" is absent, today's date is passed as the fallback value.
			DateTime dteDocDate = Convert.ToDateTime(myItem.GetDicObjectValue("DocDate", DateTime.Today));
			using (DBH dBH = new DBH(true))
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Length = 0;
				stringBuilder.AppendLine("SELECT GL.vLedgerName,");
				stringBuilder.AppendLine("       LT.vLedgerNature,");
				stringBuilder.AppendLine("       GL.bolSuspend,");
				stringBuilder.AppendLine("       ISNULL(GL.iCreditLimitDay, 0) AS iCreditLimitDay,");
				stringBuilder.AppendLine("       ISNULL(GL.dCreditLimitAmount, 0) AS dCreditLimitAmount,");
				stringBuilder.AppendLine("       LT.vDrCr,");
				stringBuilder.AppendLine("       GL.dOpening");
				stringBuilder.AppendLine("FROM GLedger AS GL");
				stringBuilder.AppendLine("     INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
				stringBuilder.AppendLine("WHERE(GL.iLedgerID = @iLedgerID)");
				// Any other ledger nature returns no row, which ends the work below without a
				// result.
				stringBuilder.AppendLine(" AND (LT.vLedgerNature = N'Sundry Debtors' OR LT.vLedgerNature = N'Sundry Creditors');");
				string commandText = stringBuilder.ToString();
				SqlCommand sqlCommand = new SqlCommand(commandText);
				// This one SqlCommand and its @iLedgerID parameter are reused by the later
				// queries. Only CommandText is swapped between them.
				sqlCommand.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = myItem.MyLong;
				DataTable dtLedger = dBH.GetInitedDataTableObject(sqlCommand, true);
				if (dtLedger.Rows.Count == 0)
				{
					return;
				}
				// The completion handler reads these values back by key, and it uses MyString as
				// the party name in the dialog.
				myItem.MyString = dtLedger.Rows[0]["vLedgerName"].ToString();
				myItem.SetDictionaryValue("vLedgerNature", dtLedger.Rows[0]["vLedgerNature"]);
				myItem.SetDictionaryValue("bolSuspend", dtLedger.Rows[0]["bolSuspend"]);
				myItem.SetDictionaryValue("iCreditLimitDay", dtLedger.Rows[0]["iCreditLimitDay"]);
				myItem.SetDictionaryValue("dCreditLimitAmount", dtLedger.Rows[0]["dCreditLimitAmount"]);
				// The balance is worked out only when an amount limit is set. Otherwise
				// "dPartyBalance" is never stored.
				if (MyCore.GetDouble(dtLedger.Rows[0]["dCreditLimitAmount"]) > 0.0)
				{
					double dOpening = MyCore.GetDouble(dtLedger.Rows[0]["dOpening"]);
					stringBuilder.Length = 0;
					stringBuilder.AppendLine("SELECT ISNULL(SUM(dTranAmount), 0) AS dAmount");
					stringBuilder.AppendLine("FROM LedgerTransaction");
					stringBuilder.AppendLine("WHERE iLedgerID = @iLedgerID");
					stringBuilder.AppendLine("  AND vDrCr = N'Dr';");
					commandText = stringBuilder.ToString();
					sqlCommand.CommandText = commandText;
					double dDrTotal = dBH.ExecuteScalarDouble(sqlCommand);
					stringBuilder.Length = 0;
					stringBuilder.AppendLine("SELECT ISNULL(SUM(dTranAmount), 0) AS dAmount");
					stringBuilder.AppendLine("FROM LedgerTransaction");
					stringBuilder.AppendLine("WHERE iLedgerID = @iLedgerID");
					stringBuilder.AppendLine("  AND vDrCr = N'Cr';");
					commandText = stringBuilder.ToString();
					sqlCommand.CommandText = commandText;
					double dCrTotal = dBH.ExecuteScalarDouble(sqlCommand);
					// The ledger type's vDrCr decides the sign of the balance. Example: opening
					// 1000, debits 500, credits 200 gives 1300 on a Dr-natured ledger and 700 on a
					// Cr-natured one. The opening amount is added as it is in both cases.
					double dBalance = 0.0;
					if (dtLedger.Rows[0]["vDrCr"].ToString() == "Cr")
					{
						dBalance = dOpening + dCrTotal - dDrTotal;
					}
					else
					{
						dBalance = dOpening + dDrTotal - dCrTotal;
					}
					// Rounded to 2 decimals before it is stored.
					dBalance = Math.Round(dBalance, 2);
					myItem.SetDictionaryValue("dPartyBalance", dBalance);
				}
				// Overdue bills are counted only when a day limit is set. A bill counts when it is
				// a Sale, still has an unadjusted amount, and its due date is on or before the
				// document date.
				if (MyCore.GetDouble(dtLedger.Rows[0]["iCreditLimitDay"]) > 0.0)
				{
					stringBuilder.Length = 0;
					stringBuilder.AppendLine("SELECT COUNT(*) AS iDueBillCount");
					stringBuilder.AppendLine("FROM PartyAdjustable");
					stringBuilder.AppendLine("WHERE iPartyLedgerID = @iLedgerID");
					stringBuilder.AppendLine("  AND vDocType = N'Sale'");
					stringBuilder.AppendLine("  AND dUnAdjAmount <> 0.0");
					stringBuilder.AppendLine("  AND dteDueDate <= @DOCDATE;");
					commandText = stringBuilder.ToString();
					sqlCommand.CommandText = commandText;
					// @DOCDATE is added only here because the earlier queries on this command do
					// not use it.
					sqlCommand.Parameters.Add("@DOCDATE", SqlDbType.Date).Value = dteDocDate;
					int iDueBillCount = dBH.ExecuteScalarInt(sqlCommand);
					myItem.SetDictionaryValue("iDueBillCount", iDueBillCount);
				}
				// The result is set only after every query has run. The early return above leaves
				// it null.
				e.Result = myItem;
			}
		}
		/// <summary>
		/// Decides whether to show PartyLimitDialog from the credit data. The dialog opens when the
		/// party is suspended, when an amount limit is set and no limit is left, or when a day
		/// limit is set and overdue bills exist.
		/// </summary>
		private void bgwPartyCreditLimitCheck_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				Program.LogEvent(e.Error.Message, REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
				return;
			}
			MyItem myItem = e.Result as MyItem;
			if (myItem == null)
			{
				return;
			}
			if (this.GetCurrentPartyLedgerID() != myItem.MyLong)
			{
				return;
			}
			string sLedgerNature = myItem.GetDicStringValue("vLedgerNature");
			bool bolSuspend = myItem.GetDicBoolValue("bolSuspend");
			double dCreditLimitAmount = myItem.GetDicDoubleValue("dCreditLimitAmount");
			double dBalance = myItem.GetDicDoubleValue("dPartyBalance");
			double dAvailableLimit = 0.0;
			// Available limit: creditor balances add to the limit and any other nature subtracts.
			// Example: a debtor with limit 10000 and balance 7000 has 3000 left. With balance
			// 12000 the result is -2000, which is clamped to 0.
			if (dCreditLimitAmount > 0.0)
			{
				if (sLedgerNature == "Sundry Creditors")
				{
					dAvailableLimit = dCreditLimitAmount + dBalance;
				}
				else
				{
					dAvailableLimit = dCreditLimitAmount - dBalance;
				}
				if (dAvailableLimit < 0.0)
				{
					dAvailableLimit = 0.0;
				}
			}
			long iCreditLimitDay = myItem.GetDicLongValue("iCreditLimitDay");
			long iDueBillCount = myItem.GetDicLongValue("iDueBillCount");
			// The dialog is skipped only when the party is not suspended, there is no amount limit
			// or some limit is left, and there is no day limit or no overdue bill. Example: limit
			// 10000, 0 available and no day limit still shows the dialog.
			if (!bolSuspend)
			{
				if (dCreditLimitAmount <= 0.0 || dAvailableLimit > 0.0)
				{
					if (iCreditLimitDay <= 0L || iDueBillCount <= 0L)
					{
						return;
					}
				}
			}
			// One dialog instance is created on first use and reused for later checks.
			if (this._frmPartyDetailsDialog == null)
			{
				this._frmPartyDetailsDialog = new PartyLimitDialog();
			}
			DateTime dteDocDate = Convert.ToDateTime(myItem.GetDicObjectValue("DocDate", DateTime.Today));
			string partyTypeValue = string.Format("{0} ({1})", sLedgerNature, bolSuspend ? "SUSPENDED" : "ACTIVE");
			this._frmPartyDetailsDialog.SetPartyDetails(myItem.MyString, myItem.MyLong, partyTypeValue, dCreditLimitAmount, dBalance, dAvailableLimit, iCreditLimitDay, dteDocDate, iDueBillCount);
			this._frmPartyDetailsDialog.ShowDialog(this);
		}
		/// <summary>
		/// Fetches stock figures for one grid row. The location balance is fetched only when
		/// negative-stock checking is on, and the business balance with its stock levels only when
		/// a stock-level check is asked for. The same parameter object goes back as the result, so
		/// the completion handler knows which parts were filled.
		/// </summary>
		private void bgwRowLevelStockBalanceCheck_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			RowLevelStockCheckParam rowLevelStockCheckParam = e.Argument as RowLevelStockCheckParam;
			if (rowLevelStockCheckParam == null || (!rowLevelStockCheckParam.IsNegativeStockToCheck && rowLevelStockCheckParam.StockLevelCheckParam == RowLevelStockCheckParam.StockLevelCheck.DoNotCheck))
			{
				return;
			}
			if (rowLevelStockCheckParam.IsNegativeStockToCheck)
			{
				double productBalancePUByLocation = DocumentMethods.GetProductBalancePUByLocation(rowLevelStockCheckParam.ProductID, rowLevelStockCheckParam.LocationID, DocumentType.Sale.ToString(), rowLevelStockCheckParam.DocID);
				rowLevelStockCheckParam.AvailableBalancePUByLocation = productBalancePUByLocation;
			}
			if (rowLevelStockCheckParam.StockLevelCheckParam != RowLevelStockCheckParam.StockLevelCheck.DoNotCheck)
			{
				double businessBalance;
				double reorderLevel;
				double minLevel;
				double maxLevel;
				DocumentMethods.GetProductBusinessBalanceWithStockLevel(rowLevelStockCheckParam.ProductID, out businessBalance, out reorderLevel, out minLevel, out maxLevel, DocumentType.Sale.ToString(), rowLevelStockCheckParam.DocID);
				// SetStockLevelValues takes its values in the order balance, max, reorder, min,
				// which differs from the order of the out arguments above.
				rowLevelStockCheckParam.SetStockLevelValues(businessBalance, maxLevel, reorderLevel, minLevel);
			}
			e.Result = rowLevelStockCheckParam;
		}
		/// <summary>
		/// Warns when the grid's total usage of a product would push stock negative at a location,
		/// or bring it to or below the minimum or reorder level. First it checks that the target
		/// row still holds the same product and location.
		/// </summary>
		private void bgwRowLevelStockBalanceCheck_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// Any exception in this handler ends it with no message and no log.
			try
			{
				if (e.Error != null || e.Result == null)
				{
					return;
				}
				RowLevelStockCheckParam rowLevelStockCheckParam = e.Result as RowLevelStockCheckParam;
				// Rows may have been removed since the check started, so an index past the last
				// row ends the handler.
				if (rowLevelStockCheckParam == null || (!rowLevelStockCheckParam.IsNegativeStockToCheck && rowLevelStockCheckParam.StockLevelCheckParam == RowLevelStockCheckParam.StockLevelCheck.DoNotCheck) || rowLevelStockCheckParam.RowIndex > this.dgvProducts.RowCount - 1)
				{
					return;
				}
				double dQtyPU = 0.0;
				double dLocationUsage = 0.0;
				double dDocumentUsage = 0.0;
				double dConvF = 0.0;
				long locationID = rowLevelStockCheckParam.LocationID;
				long productID = rowLevelStockCheckParam.ProductID;
				MyItem myItem = this.dgvProducts[this.PDC.Product, rowLevelStockCheckParam.RowIndex].Value as MyItem;
				if (myItem == null || myItem.MyLong != rowLevelStockCheckParam.ProductID)
				{
					return;
				}
				myItem = this.dgvProducts[this.PDC.Location, rowLevelStockCheckParam.RowIndex].Value as MyItem;
				if (myItem == null || myItem.MyLong != locationID)
				{
					return;
				}
				// Adds up this product's quantity over every row, converted to the primary unit.
				// dDocumentUsage is the total across all locations, and dLocationUsage counts only rows at the checked
				// location. For example, 2 boxes with ConvF 12 plus an adjustment of 5 gives 29.
				for (int i = 0; i < this.dgvProducts.Rows.Count; i++)
				{
					myItem = this.dgvProducts[this.PDC.Product, i].Value as MyItem;
					if (myItem != null)
					{
						if (myItem.MyLong == productID)
						{
							myItem = this.dgvProducts[this.PDC.MainUnit, i].Value as MyItem;
							if (myItem != null)
							{
								// A ConvF of 1 or less leaves the quantity as it is, so such units
								// count as the primary unit.
								dConvF = myItem.GetDicDoubleValue("ConvF");
								dQtyPU = Convert.ToDouble(this.dgvProducts[this.PDC.QuantityValue, i].FormattedValue);
								if (dConvF > 1.0)
								{
									dQtyPU *= dConvF;
								}
								myItem = this.dgvProducts[this.PDC.AdjustmentUnit, i].Value as MyItem;
								double dAdjQtyPU;
								if (myItem == null)
								{
									dAdjQtyPU = 0.0;
								}
								else
								{
									dConvF = myItem.GetDicDoubleValue("ConvF");
									dAdjQtyPU = Convert.ToDouble(this.dgvProducts[this.PDC.AdjustmentValue, i].FormattedValue);
									if (dConvF > 1.0)
									{
										dAdjQtyPU *= dConvF;
									}
								}
								dDocumentUsage += dQtyPU;
								dDocumentUsage += dAdjQtyPU;
								myItem = this.dgvProducts[this.PDC.Location, i].Value as MyItem;
								if (myItem != null && myItem.MyLong == locationID)
								{
									dLocationUsage += dQtyPU;
									dLocationUsage += dAdjQtyPU;
								}
							}
						}
					}
				}
				StringBuilder stringBuilder = new StringBuilder();
				if (rowLevelStockCheckParam.IsNegativeStockToCheck)
				{
					// Location balance = available at the location minus this document's usage
					// there, rounded to 3 decimals. Example: 20 available with 29 used gives -9,
					// which triggers the warning.
					double dLocationBalance = Math.Round(rowLevelStockCheckParam.AvailableBalancePUByLocation - dLocationUsage, 3);
					if (dLocationBalance < 0.0)
					{
						// In the checked row, only the quantity or adjustment cells holding a
						// positive value are coloured.
						if (Convert.ToDouble(this.dgvProducts[this.PDC.QuantityValue, rowLevelStockCheckParam.RowIndex].FormattedValue) > 0.0)
						{
							DGVUtil.ApplyWarningCellColor(this.dgvProducts[this.PDC.QuantityValue, rowLevelStockCheckParam.RowIndex]);
						}
						if (Convert.ToDouble(this.dgvProducts[this.PDC.AdjustmentValue, rowLevelStockCheckParam.RowIndex].FormattedValue) > 0.0)
						{
							DGVUtil.ApplyWarningCellColor(this.dgvProducts[this.PDC.AdjustmentValue, rowLevelStockCheckParam.RowIndex]);
						}
						stringBuilder.AppendFormat("Balance getting Negative by    {0} {1}\r\n\r\n", dLocationBalance, rowLevelStockCheckParam.PrimaryUnitName);
						stringBuilder.AppendFormat("Product: {0}\r\n", rowLevelStockCheckParam.ProductName);
						stringBuilder.AppendFormat("Location: {0}\r\n", rowLevelStockCheckParam.LocationName);
						stringBuilder.AppendFormat("Location Available: {0} {1}\r\n", rowLevelStockCheckParam.AvailableBalancePUByLocation, rowLevelStockCheckParam.PrimaryUnitName);
						stringBuilder.AppendFormat("Document Usage by Location: {0} {1}\r\n", dLocationUsage, rowLevelStockCheckParam.PrimaryUnitName);
					}
				}
				// The level check runs only in StockDecreasing mode and only when no
				// negative-stock warning was built. It uses the whole document's usage across all
				// locations.
				if (stringBuilder.Length == 0 && rowLevelStockCheckParam.StockLevelCheckParam == RowLevelStockCheckParam.StockLevelCheck.StockDecreasing)
				{
					// Minimum is tested before reorder, and a level of 0 disables its test.
					// Example: business balance 100 with usage 85 gives 15. Against a minimum of
					// 20, the deficit shown is 5.
					double dNetBalance = Math.Round(rowLevelStockCheckParam.StockLevelValues.BusinessBalance - dDocumentUsage, 3);
					if (rowLevelStockCheckParam.StockLevelValues.MinLevel != 0.0 && dNetBalance <= rowLevelStockCheckParam.StockLevelValues.MinLevel)
					{
						stringBuilder.AppendLine("Balance getting below or on Minimum Level\r\n");
						stringBuilder.AppendFormat("Product: {0}\r\n", rowLevelStockCheckParam.ProductName);
						stringBuilder.AppendFormat("Available Net Balance: {0} {1}\r\n", rowLevelStockCheckParam.StockLevelValues.BusinessBalance, rowLevelStockCheckParam.PrimaryUnitName);
						stringBuilder.AppendFormat("Document Usage: {0} {1}\r\n", dDocumentUsage, rowLevelStockCheckParam.PrimaryUnitName);
						stringBuilder.AppendFormat("Deficit on Minimum Level of {0} {2} by {1} {2}\r\n", rowLevelStockCheckParam.StockLevelValues.MinLevel, rowLevelStockCheckParam.StockLevelValues.MinLevel - dNetBalance, rowLevelStockCheckParam.PrimaryUnitName);
					}
					else if (rowLevelStockCheckParam.StockLevelValues.ReorderLevel != 0.0 && dNetBalance <= rowLevelStockCheckParam.StockLevelValues.ReorderLevel)
					{
						stringBuilder.AppendLine("Balance getting below or on Reorder Level\r\n");
						stringBuilder.AppendFormat("Product: {0}\r\n", rowLevelStockCheckParam.ProductName);
						stringBuilder.AppendFormat("Available Net Balance: {0} {1}\r\n", rowLevelStockCheckParam.StockLevelValues.BusinessBalance, rowLevelStockCheckParam.PrimaryUnitName);
						stringBuilder.AppendFormat("Document Usage: {0} {1}\r\n", dDocumentUsage, rowLevelStockCheckParam.PrimaryUnitName);
						stringBuilder.AppendFormat("Deficit on Reorder Level of {0} {2} by {1} {2}\r\n", rowLevelStockCheckParam.StockLevelValues.ReorderLevel, rowLevelStockCheckParam.StockLevelValues.ReorderLevel - dNetBalance, rowLevelStockCheckParam.PrimaryUnitName);
					}
				}
				string sWarning = stringBuilder.ToString();
				if (sWarning.Length == 0)
				{
					return;
				}
				// After the warning, focus moves to the row's quantity cell, unless the current
				// cell is already a quantity, discount or tax cell, or there is no current cell.
				Msg.ShowWarning(sWarning);
				if (this.dgvProducts.CurrentCell == null)
				{
					return;
				}
				int columnIndex = this.dgvProducts.CurrentCell.ColumnIndex;
				if (columnIndex == this.PDC.QuantityValue || columnIndex == this.PDC.Discount || columnIndex == this.PDC.Tax)
				{
					return;
				}
				this.dgvProducts.CurrentCell = this.dgvProducts[this.PDC.QuantityValue, rowLevelStockCheckParam.RowIndex];
				this.dgvProducts.Focus();
			}
			catch
			{
			}
		}
		private void bgwDocNoExistenceCheck_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// arrDocNo[0] is the number to test and arrDocNo[1] is this bill's own iDocNo. The bill is
			// excluded so that editing it does not find itself.
			long[] arrDocNo = (long[])e.Argument;
			using (DBH dBH = new DBH(true))
			{
				// The result is true when any other sale bill already uses the number being
				// tested.
				e.Result = dBH.IsTupleExist(string.Format("SELECT * FROM SaleBill WHERE iShowID = {0} AND iDocNo <> {1}", arrDocNo[0], arrDocNo[1]));
			}
		}
		/// <summary>
		/// Errors are ignored. The warning appears only when focus is no longer on txtDocNo, and
		/// then focus goes back to it.
		/// </summary>
		private void bgwDocNoExistenceCheck_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				return;
			}
			if (Convert.ToBoolean(e.Result) && base.ActiveControl != this.txtDocNo)
			{
				Msg.ShowWarning("Document number " + this.txtDocNo.Text + " is already in use");
				this.txtDocNo.Focus();
			}
		}
		/// <summary>
		/// Saves a new sale document. Only on success does it set e.Result and send the sale SMS,
		/// with the show ID padded to 6 digits, the date as dd/MM/yyyy and the amount to 2
		/// decimals. On failure the result stays null and the completion handler only resets the
		/// progress text.
		/// </summary>
		private void bgwSaveNewDoc_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			TranDocData tranDocData = e.Argument as TranDocData;
			if (DocDBOperation.SaveNewTransactionDocument(tranDocData))
			{
				e.Result = tranDocData;
				// The SMS is sent on the worker thread after the save. If this call throws, the
				// save has already been done but the completion handler receives e.Error.
				SMSHelper.SendSMSOnSale(Program.Logger, tranDocData.iShowDocID.ToString("000000"), tranDocData.dteDocDate.ToString("dd/MM/yyyy"), tranDocData.dTotalNetAmount.ToString("0.00"), tranDocData.oDBNullableAdditionalPartyPhone.ToString());
			}
		}
		/// <summary>
		/// Runs the follow-up steps after a save: party adjustment, printing, confirmation, email
		/// and settlement. Then it either closes the form or resets it for the next new document
		/// and refreshes balances.
		/// </summary>
		private void bgwSaveNewDoc_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			try
			{
				if (e.Error != null)
				{
					// Rethrowing sends worker errors to the catch below, which shows and logs the
					// error and re-enables the form.
					throw e.Error;
				}
				TranDocData tranDocData = e.Result as TranDocData;
				if (tranDocData == null)
				{
					Program.MDI.SetProgressMsg("Ready", false);
				}
				else
				{
					string sAdjustmentMsg = string.Empty;
					// The adjustment dialog opens only for a saved party-adjustable transaction
					// when the sale setting allows it. One dialog instance is reused.
					if (tranDocData.PartyAdjustableTranID > 0L && CachedCompanySetting.Default.SaleEnablePartyAdjustment)
					{
						if (this._frmPartyAdj == null)
						{
							this._frmPartyAdj = new PartyAdjustmentDialog();
						}
						this._frmPartyAdj.SetPartyAdjustmentData(tranDocData.PartyAdjustableTranID, tranDocData.dteDocDate, this.chkConfirmation.Checked);
						// The confirmation text gets the adjustment suffix only when the dialog
						// returns OK with a positive adjusted total.
						if (this._frmPartyAdj.ShowDialog(this) == DialogResult.OK && this._frmPartyAdj.TotalAdjustedAmount > 0.0)
						{
							sAdjustmentMsg = string.Format(" and \r\n{0} document adjusted with total value {1:0.00} excluding auto adjustments", this._frmPartyAdj.TotalDocAdjusted, this._frmPartyAdj.TotalAdjustedAmount);
						}
					}
					if (tranDocData.bolPrintRequested)
					{
						Cursor.Current = Cursors.Default;
						// The bill is printed or displayed only when UpdatePrintCopySetting
						// returns true.
						if (this.UpdatePrintCopySetting(tranDocData))
						{
							this.PrintOrDisplayBill(tranDocData.iActualDocID, tranDocData.PrintCopyNumber);
						}
					}
					this.UpdateAutoCompleteSources();
					if (this.chkConfirmation.Checked)
					{
						Program.MDI.SetProgressMsg("Ready", false);
						Msg.ShowInfo("The Document No. " + string.Format("{0:000000}", tranDocData.iShowDocID) + " is saved" + sAdjustmentMsg);
					}
					// Email needs the setting on, a party email and a subject. With confirmation
					// on the user is asked first; with it off the PDF is emailed without asking.
					if (CachedCompanySetting.Default.SaleDocEmailEnabled && !string.IsNullOrEmpty(tranDocData.PartyEmailID) && CachedCompanySetting.Default.SaleDocEmailSubject.Length > 0 && (!this.chkConfirmation.Checked || Msg.AskQuestion("Would you like to Email the bill as PDF?") == DialogResult.Yes))
					{
						this.EmailPDFSaleBill(tranDocData.iActualDocID, tranDocData.PartyEmailID);
					}
					if (this._bolSingleDocMode)
					{
						base.DialogResult = DialogResult.OK;
						base.Close();
					}
					else
					{
						// The settlement dialog opens only when the setting is on, the sale is not
						// a cash/bank document and the tender dialog is off. Its errors are caught
						// here, so the form reset below still runs.
						if (CachedCompanySetting.Default.SaleShowSettlementDialog && !tranDocData.IsSaleDocInCashBank && !this._bolTenderDialogEnabled)
						{
							try
							{
								new PartySettlementDialog(Program.Logger, tranDocData.iPartyLedgerID, true, tranDocData.dteDocDate, tranDocData.UserID)
								{
									Font = base.Font
								}.ShowDialog(this);
							}
							catch (Exception ex)
							{
								Msg.ShowError(ex.Message);
								StringBuilder stringBuilder = new StringBuilder(ex.Message);
								if (ex.InnerException != null)
								{
									stringBuilder.AppendLine();
									stringBuilder.AppendLine(ex.InnerException.Message);
								}
								Program.LogEvent(stringBuilder.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
							}
						}
						if (this._bolDocLevelLedgerEnabled)
						{
							// Keeps the document ledger from rcmbDocumentLedger.Text3 as the last
							// one used.
							this._iLastUsedDocLedgerID = Convert.ToInt64(this.rcmbDocumentLedger.Text3);
						}
						if (this._bolJobOrderEnabled)
						{
							// Puts the order reference back to its fixed direct-sale values, and
							// resets the cache when the combo has rows.
							this.rcmbOrderRef.Text1 = "J00000";
							this.rcmbOrderRef.Text2 = "Direct Sale Document";
							this.rcmbOrderRef.Text3 = "P00000";
							if (this.rcmbOrderRef.DataGridsObject.Rows.Count > 0)
							{
								this.SetOrderReferenceCache(0L);
							}
						}
						// The form is set up for the next new document, with the number shown as
						// AUTO until the next save.
						this.PrepareComponentsCurrentMode();
						this.txtDocNo.Text = "AUTO";
						this.lblDocIDDisplay.Text = "";
						this.tabControl.SelectTab(this.tbpProductDetails);
						// The dictionary tells bgwLoadControlData what to reload. Balance entries
						// are added only when balances are displayed, the grid location balance
						// only when product balance is shown, and the form mode in every case.
						Dictionary<TranDocControl, object> dictionary = new Dictionary<TranDocControl, object>();
						if (this._lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
						{
							dictionary.Add(TranDocControl.MyPartyBalance, 0);
							dictionary.Add(TranDocControl.MyPartyBalanceOldOutStanding, 0);
							dictionary.Add(TranDocControl.MyDocLedgerBalance, 0);
							dictionary.Add(TranDocControl.MyDocLedgerBalanceOldOutStanding, 0);
						}
						if (this._bolShowProductBalance)
						{
							dictionary.Add(TranDocControl.MyGridLocationBalance, 0);
						}
						dictionary.Add(TranDocControl.CurrentFormMode, this._fmCurrentFormMode);
						this.bgwLoadControlData.RunWorkerAsync(dictionary);
					}
				}
			}
			catch (Exception ex2)
			{
				Msg.ShowError(ex2.Message);
				StringBuilder stringBuilder2 = new StringBuilder(ex2.Message);
				if (ex2.InnerException != null)
				{
					stringBuilder2.AppendLine();
					stringBuilder2.AppendLine(ex2.InnerException.Message);
				}
				Program.LogEvent(stringBuilder2.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
				// Restores the form's enabled state, activation, progress text and cursor, so the
				// form can be used again after a failed save.
				base.SetFormNativeEnableState(true);
				base.Activate();
				Program.MDI.SetProgressMsg("Ready", false);
				Cursor.Current = Cursors.Default;
			}
		}
		/// <summary>
		/// Updates an existing document. e.Result is set only on success. No SMS is sent.
		/// </summary>
		private void bgwUpdateDoc_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			TranDocData tranDocData = e.Argument as TranDocData;
			if (DocDBOperation.UpdateTransactionDocument(tranDocData))
			{
				e.Result = tranDocData;
			}
		}
		/// <summary>
		/// Runs the follow-up steps after an update, like the save handler. The adjustment dialog
		/// is gated by PurchaseEnablePartyAdjustment. There is no email or settlement step. Outside
		/// single-document mode the saved document is reloaded in read mode instead of the form
		/// being reset.
		/// </summary>
		private void bgwUpdateDoc_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			try
			{
				if (e.Error != null)
				{
					throw e.Error;
				}
				TranDocData tranDocData = e.Result as TranDocData;
				if (tranDocData == null)
				{
					Program.MDI.SetProgressMsg("Ready", false);
				}
				else
				{
					string sAdjustmentMsg = string.Empty;
					if (tranDocData.PartyAdjustableTranID > 0L && CachedCompanySetting.Default.PurchaseEnablePartyAdjustment)
					{
						if (this._frmPartyAdj == null)
						{
							this._frmPartyAdj = new PartyAdjustmentDialog();
						}
						this._frmPartyAdj.SetPartyAdjustmentData(tranDocData.PartyAdjustableTranID, tranDocData.dteDocDate, this.chkConfirmation.Checked);
						if (this._frmPartyAdj.ShowDialog(this) == DialogResult.OK && this._frmPartyAdj.TotalAdjustedAmount > 0.0)
						{
							sAdjustmentMsg = string.Format(" and \r\n{0} document adjusted with total value {1:0.00}", this._frmPartyAdj.TotalDocAdjusted, this._frmPartyAdj.TotalAdjustedAmount);
						}
					}
					if (tranDocData.bolPrintRequested)
					{
						Cursor.Current = Cursors.Default;
						if (this.UpdatePrintCopySetting(tranDocData))
						{
							this.PrintOrDisplayBill(tranDocData.iActualDocID, tranDocData.PrintCopyNumber);
						}
					}
					this.UpdateAutoCompleteSources();
					if (this.chkConfirmation.Checked)
					{
						Program.MDI.SetProgressMsg("Ready", false);
						Msg.ShowInfo("The Document No. " + string.Format("{0:000000}", tranDocData.iShowDocID) + " is updated" + sAdjustmentMsg);
					}
					if (this._bolSingleDocMode)
					{
						Program.MDI.SetProgressMsg("Ready", false);
						Cursor.Current = Cursors.Default;
						base.DialogResult = DialogResult.OK;
						base.Close();
					}
					else
					{
						if (this._bolJobOrderEnabled)
						{
							this.rcmbOrderRef.Text1 = "J00000";
							this.rcmbOrderRef.Text2 = "Direct Sale Document";
							this.rcmbOrderRef.Text3 = "P00000";
							if (this.rcmbOrderRef.DataGridsObject.Rows.Count > 0)
							{
								this.SetOrderReferenceCache(0L);
							}
						}
						// The mode is set before PrepareComponentsCurrentMode so the controls are
						// prepared for read mode before the document is reloaded.
						this._fmCurrentFormMode = FormMode.ReadRecord;
						this.PrepareComponentsCurrentMode();
						this.LoadDocumentByDocumentID(tranDocData.iActualDocID, true);
						this.tabControl.SelectTab(this.tbpProductDetails);
						Dictionary<TranDocControl, object> dictionary = new Dictionary<TranDocControl, object>();
						if (this._lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
						{
							dictionary.Add(TranDocControl.MyPartyBalance, 0);
							dictionary.Add(TranDocControl.MyPartyBalanceOldOutStanding, 0);
							dictionary.Add(TranDocControl.MyDocLedgerBalance, 0);
							dictionary.Add(TranDocControl.MyDocLedgerBalanceOldOutStanding, 0);
						}
						if (this._bolShowProductBalance)
						{
							dictionary.Add(TranDocControl.MyGridLocationBalance, 0);
						}
						dictionary.Add(TranDocControl.CurrentFormMode, this._fmCurrentFormMode);
						this.bgwLoadControlData.RunWorkerAsync(dictionary);
					}
				}
			}
			catch (Exception ex)
			{
				Msg.ShowError(ex.Message);
				StringBuilder stringBuilder = new StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					stringBuilder.AppendLine();
					stringBuilder.AppendLine(ex.InnerException.Message);
				}
				Program.LogEvent(stringBuilder.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
				base.SetFormNativeEnableState(true);
				base.Activate();
				Program.MDI.SetProgressMsg("Ready", false);
				Cursor.Current = Cursors.Default;
			}
		}
		/// <summary>
		/// Deletes the sale document whose ID is the argument, passing the batch flag and the
		/// current user. No result is set.
		/// </summary>
		private void bgwDeleteDoc_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			DocDBOperation.DeleteDocument(Convert.ToInt64(e.Argument), DocumentType.Sale, this._bolDocumentBatchEnabled, Program.CurrentUser.UserID);
		}
	}
}
