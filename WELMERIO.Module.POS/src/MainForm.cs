/*
 * Handles three point-of-sale actions on the main form: opening a saved sale bill in the read-only
 * preview, changing the bill's party and re-pricing grid rows, and holding the current bill in
 * local tables. Loading reads the SaleBill header and the SaleItems lines through DBH, fills the
 * preview labels and dgvPreview, then switches to preview mode with saving disabled. Changing the
 * party shows ChangePartyDialog and calls DisplayPartyDetails; when the rate master applies, it
 * looks up a master rate for each item row and applies it through ChangeProductRate. Holding
 * writes one HoldBill header and one HoldBillRows row per line of dgvItems and dgvExchange inside
 * a single SqlCe transaction, and clears the bill only after the commit succeeds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.Util;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.DocTran;

namespace WELMERIO.Module.POS
{
	partial class MainForm
	{
		#region Custom Event Handling for Exchange
		/// <summary>
		/// Loads a saved Bill and shows it in the Bill Preview
		/// </summary>
		private void lbFindDoc_Click(object sender, EventArgs e)
		{
			// Declared outside the try so the finally block can close the connection on every exit
			// path, including the early returns inside the try.
			DBH dbh = null;
			try
			{
				// The search dialog is created on first use and kept in a field, so later clicks
				// reuse the same instance.
				if (_frmDocSearch == null)
				{
					_frmDocSearch = new DocumentSearch();
				}

				// Cancelled Action?
				if (_frmDocSearch.ShowDialog(this) != DialogResult.OK
					|| _frmDocSearch.SelectedDocID < 1)
				{
					// Cancel, or a selected ID below 1, means no bill was chosen; nothing on the
					// form is touched.
					return;
				}

				// This check runs after the search dialog, so the user picks a bill before being
				// told that both the sale and exchange grids must be empty.
				if (dgvItems.RowCount > 0 || dgvExchange.RowCount > 0)
				{
					Msg.ShowWaring("Cannot Load Bill when grid has product\r\nYou may cancel or hold current bill and then try again");
					return;
				}

				// The preview is cleared before querying, so if the fetch finds no header row the
				// preview stays empty and the form stays in input mode.
				ClearBillPreviewDisplay();

				dbh = new DBH("Doc Read Load", true);	// For In Memory DataTable, we cannot use "OverwrittenSettingDBName"

				long lngLoadedDocID = _frmDocSearch.SelectedDocID;
				// The document number is a long, so it is inserted as plain digits; for example 42
				// gives "SELECT * FROM SaleBill WHERE iDocNo = 42".
				string sqlText = "SELECT * FROM SaleBill WHERE iDocNo = " + lngLoadedDocID.ToString();
				DataTable dtRawDoc = dbh.GetInitedDataTableObject(sqlText, true);

				// Failure in Fetch?
				if (dtRawDoc.Rows.Count == 0)
				{
					// No header row for that number means nothing is shown and the mode does not
					// change.
					return;
				}

				// The inner joins supply the item and unit names for display, so a line whose item
				// or unit code has no match is left out; ORDER BY iSL keeps the preview rows in
				// bill serial order.
				StringBuilder sb = new StringBuilder();
				sb.AppendLine("SELECT SI.iSL,");
				sb.AppendLine("   I.vItemFullName,");
				sb.AppendLine("   SI.dMainQty,");
				sb.AppendLine("   U.vUnitName,");
				sb.AppendLine("   SI.dRate,");
				sb.AppendLine("   SI.dDiscountTotal,");
				sb.AppendLine("   SI.dTaxTotal,");
				sb.AppendLine("   SI.dNetTotal,");
				sb.AppendLine("   SI.vDescription");

				sb.AppendLine("FROM SaleItems AS SI");
				sb.AppendLine("INNER JOIN Items AS I ON SI.iItemCode = I.iItemCode");
				sb.AppendLine("INNER JOIN Units AS U ON SI.iUnitCode = U.iUnitCode");
				sb.Append("WHERE SI.iDocNo = ");
				sb.AppendLine(lngLoadedDocID.ToString());
				sb.AppendLine("ORDER BY SI.iSL");

				sqlText = sb.ToString();
				DataTable dtRawDocItems = dbh.GetInitedDataTableObject(sqlText, true);

				// Compose Bill Preview Screen
				lblPreviewBillPreview.Text = "BILL #" + Convert.ToInt64(dtRawDoc.Rows[0]["iShowID"]).ToString("000000");
				lblPreviewBillPreview.Tag = lngLoadedDocID;

				lblPreviewProdVal.Text = Convert.ToDouble(dtRawDoc.Rows[0]["dTotalProductValue"]).ToString("0.00");
				lblPreviewDisc.Text = Convert.ToDouble(dtRawDoc.Rows[0]["dDiscountTotal"]).ToString("0.00");
				lblPreviewTax.Text = Convert.ToDouble(dtRawDoc.Rows[0]["dTaxTotal"]).ToString("0.00");
				lblPreviewTerm.Text = Convert.ToDouble(dtRawDoc.Rows[0]["dTermTotal"]).ToString("0.00");
				lblNetTotalFigure.Text = Convert.ToDouble(dtRawDoc.Rows[0]["dNetBalance"]).ToString("0.00");

				if (dtRawDoc.Rows.Count == 0)
				{
					return;
				}

				// One row more than the item count is added; with 3 items, rows 0 to 2 hold the
				// lines and row 3 is the extra row styled below.
				int iItemCount = dtRawDocItems.Rows.Count;
				dgvPreview.Rows.Add(iItemCount + 1);

				for (int k = 0; k < iItemCount; k++)
				{
					dgvPreview[colViewSL.Index, k].Value = dtRawDocItems.Rows[k]["iSL"].ToString();
					dgvPreview[colViewProduct.Index, k].Value = dtRawDocItems.Rows[k]["vItemFullName"].ToString();
					dgvPreview[colViewQty.Index, k].Value = Convert.ToDouble(dtRawDocItems.Rows[k]["dMainQty"]).ToString("0.00");
					dgvPreview[colViewUnit.Index, k].Value = dtRawDocItems.Rows[k]["vUnitName"].ToString();
					dgvPreview[colViewRate.Index, k].Value = Convert.ToDouble(dtRawDocItems.Rows[k]["dRate"]).ToString("0.00");
					dgvPreview[colViewDisc.Index, k].Value = Convert.ToDouble(dtRawDocItems.Rows[k]["dDiscountTotal"]).ToString("0.00");
					dgvPreview[colViewTax.Index, k].Value = Convert.ToDouble(dtRawDocItems.Rows[k]["dTaxTotal"]).ToString("0.00");
					dgvPreview[colViewAmount.Index, k].Value = Convert.ToDouble(dtRawDocItems.Rows[k]["dNetTotal"]).ToString("0.00");
					dgvPreview[colViewDesc.Index, k].Value = dtRawDocItems.Rows[k]["vDescription"].ToString();
				}

				// For Version (+1)
				dgvPreview.Rows[iItemCount].DefaultCellStyle.BackColor = dgvPreview.GridColor;
				// The extra row takes the grid-line colour and a 5-pixel height, so it draws as a
				// thin rule under the last item.
				dgvPreview.Rows[iItemCount].Height = 5;

				// Bill Preview Mode ------------------
				SwitchBetweenInputPreview(true);
				// Loaded bills can be printed or dismissed, but both save actions are disabled
				// because the bill already exists in SaleBill.
				lbCancelPreview.Visible = true;
				lbPrintDoc.Visible = true;
				lbSaveDoc.Enabled = false;
				lbSavePrintDoc.Enabled = false;
				// ------------------------------------
			}
			catch (Exception x)
			{
				// Any failure, such as a bad cast of a column value, is shown and logged; the
				// preview may be left partly filled.
				Msg.ShowError(x.Message);
				Program.Logger.LogException(x);
			}
			finally
			{
				// The DBH connection is closed whether the load succeeded, returned early or
				// failed.
				if (dbh != null) dbh.CloseConnection();
			}
		}
		#endregion

		#region Custom Event Handling for Party & Rate
		/// <summary>
		/// Applies a master rate to one dgvItems row and recomputes Amount as Qty times the new
		/// rate, rounded to 2 places; e.g. Qty 3 and rate 12.5 give an Amount of 37.5.
		/// </summary>
		private void ChangeProductRate(int iRowIndex, double dMasterRate)
		{
			#region --- LOGIC ---
			// Case 1: If Gird Rate is same as Master Rate; No Change will be attempted
			// Case 2: There are two colomns Invloved -> iRowIndex, MainForm.GridIndex.Amount
			// --- Set New Rate and Amount
			#endregion

			// Case 1
			double dOldRate = MyCore.GetDouble(dgvItems[MainForm.GridIndex.Rate, iRowIndex].FormattedValue);
			// The comparison is an exact double equality, so a displayed rate that differs only in
			// its last digits still counts as a change and is overwritten.
			if (dMasterRate != dOldRate)
			{
				dgvItems[MainForm.GridIndex.Rate, iRowIndex].Value = dMasterRate;
				double dQty = Convert.ToDouble(dgvItems[MainForm.GridIndex.Qty, iRowIndex].FormattedValue);
				dgvItems[MainForm.GridIndex.Amount, iRowIndex].Value = Math.Round(dQty * dMasterRate, 2);
			}
		}

		/// <summary>
		/// The warning appears only when rows exist and the rate master is on; No, Cancel or
		/// closing the box all abort before any change is made.
		/// </summary>
		private void lbPartyChange_Click(object sender, EventArgs e)
		{
			if (dgvItems.RowCount > 0 && CachedCompanySetting.Default.SaleBillRateMasterEnabled && 
				Msg.AskQuestion("Changing Party after adding product may revise product Rate\r\n\r\nAre you sure to continue?", MessageBoxButtons.YesNoCancel,
				MessageBoxDefaultButton.Button2, MessageBoxIcon.Warning, splitcontainerGrids.Handle) != DialogResult.Yes)
			{
				return;
			}

			// The old party is read from the label's Tag before the dialog, so it can be compared
			// with the Tag read again after DisplayPartyDetails.
			StringLong slg = (StringLong)lblDispPartyLedger.Tag;

			if (_frmChangePartyDialog == null)
			{
				// The dialog and its event subscription are created once, so reusing the dialog
				// never attaches the forwarding handler twice.
				_frmChangePartyDialog = new ChangePartyDialog();
				_frmChangePartyDialog.POS_PartyLedgerCreateRequest += new PartyLedgerCreateRequest(_frmChangePartyDialog_POS_PartyLedgerCreateRequest);
				_frmChangePartyDialog.Font = this.Font;
			}

			// The dialog is re-centred over the grid splitter on every show.
			_frmChangePartyDialog.Location = GetControlCenterLocation(splitcontainerGrids, _frmChangePartyDialog);
			if (_frmChangePartyDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			DataTable dt = _frmChangePartyDialog.PartyDetailsDT;
			// A null or empty result from the dialog leaves the current party and the rates
			// unchanged.
			if (dt == null || dt.Rows.Count == 0)
			{
				return;
			}
			// The new party is displayed before the rate checks, so the party change stands even
			// when no rows are re-priced.
			DisplayPartyDetails(dt);

			// If No Item added by now or Rate Master is off; **NOT** proceed with Product Rate Revision
			if (dgvItems.RowCount == 0 || !CachedCompanySetting.Default.SaleBillRateMasterEnabled)
			{
				return;
			}

			StringLong newPartySlg = (StringLong)lblDispPartyLedger.Tag;
			// Choosing the same ledger ID again skips re-pricing.
			if (slg.Lng == newPartySlg.Lng)
			{
				return;
			}

			// Change only when either the previous or current one is a Sundry Debtor or a Sundry Creditor (possible Purchase Return)
			if (slg.Str != "Sundry Debtors" && slg.Str != "Sundry Creditors" && newPartySlg.Str != "Sundry Debtors" && newPartySlg.Str != "Sundry Creditors")
			{
				return;
			}

			DBH dbh = null;
			try
			{
				// One connection serves the master-rate lookups for all rows and is closed in the
				// finally block.
				dbh = new DBH("Rate Master bulk apply", true);

				double dRate;
				ProductAdditionalDetails item;

				for (int k = 0; k < dgvItems.RowCount; k++)
				{
					#region Parameters fetched
					// Each row's Barcode cell Tag must hold a ProductAdditionalDetails object; a
					// missing or different Tag makes the cast throw, which ends the loop in the
					// catch.
					item = (ProductAdditionalDetails)dgvItems[MainForm.GridIndex.Barcode, k].Tag;
					#endregion

					// The rate is looked up for the new party's ledger ID at the bill's document
					// date.
					dRate = Classes.POSSaleDoc.GetSaleMasterRate(item.ProductID, item.SaleUnitPrimary, item.UnitConvFactor,
						newPartySlg.Lng, true, _dteDocDate, dbh);
					// A rate of 0 or below is treated as no master rate, so that row keeps its
					// current rate and amount.
					if (dRate > 0)
					{
						ChangeProductRate(k, dRate);
					}
				}

				// After re-pricing, the last row is highlighted.
				HighlightGridRow(dgvItems.RowCount - 1, dgvItems);
			}
			catch (Exception x)
			{
				// An exception stops the loop part way; rows already re-priced keep their new
				// rates.
				Msg.ShowError(x.Message, splitcontainerGrids.Handle);
				Program.Logger.LogException(x);
			}
			finally
			{
				if (dbh != null) dbh.CloseConnection();
			}
		}

		/// <summary>
		/// Native Event Link: Form will pump in triggered child event to its parent
		/// </summary>
		private void _frmChangePartyDialog_POS_PartyLedgerCreateRequest(object sender, PartyLedgerCreateRequestedEventArgs e)
		{
			// The request is forwarded only when something has subscribed, and the sender becomes
			// this form instead of the dialog.
			if (POS_PartyLedgerCreateRequest != null)
			{
				POS_PartyLedgerCreateRequest(this, e);
			}
		}
		#endregion

		#region Hold Bill
		private void lbGenBill_Click(object sender, EventArgs e)
		{
			// The preview is cleared first, so a failed validation leaves no stale preview behind.
			ClearBillPreviewDisplay();
			TranDocData docData = ValidateFormData();
			// A null result means validation failed; the form stays in input mode.
			if (docData == null)
			{
				return;
			}
			SetPreviewData(docData);
			SwitchBetweenInputPreview(true);
		}

		private void lbHoldBill_Click(object sender, EventArgs e)
		{
			// With both grids empty there is nothing to hold.
			if (dgvItems.RowCount == 0 && dgvExchange.RowCount == 0)
			{
				return;
			}
			if (_frmHoldBillRefDialog == null)
			{
				_frmHoldBillRefDialog = new HoldBillReferenceDialog();
				_frmHoldBillRefDialog.Font = this.Font;
			}
			_frmHoldBillRefDialog.Location = GetControlCenterLocation(splitcontainerGrids, _frmHoldBillRefDialog);
			if (_frmHoldBillRefDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string sHoldRefText = _frmHoldBillRefDialog.EnteredText;
			// An empty reference, or any answer other than Yes, cancels the hold.
			if (sHoldRefText.Length == 0 || Msg.AskQuestion("Are you sure to Hold the current Bill?",
				splitcontainerGrids.Handle) != DialogResult.Yes)
			{
				return;
			}
			LDB ldb = null;
			SqlCeTransaction tran = null;
			// All statements share one transaction, so the header and every row are committed
			// together or rolled back in the finally block.
			try
			{
				ldb = new LDB();
				SqlCeConnection con = ldb.GetConnection();
				tran = con.BeginTransaction();

				SqlCeCommand cmd = con.CreateCommand();
				cmd.Connection = con;
				cmd.Transaction = tran;

				string cmdText = "SELECT vHoldID FROM HoldBill WHERE vHoldID = @vHoldID";
				cmd.CommandText = cmdText;
				cmd.Parameters.Add("@vHoldID", SqlDbType.NVarChar, 50).Value = sHoldRefText;

				// Duplicate Hold-ID?
				object objRes = cmd.ExecuteScalar();
				if (!(objRes == null || objRes == DBNull.Value))
				{
					Msg.ShowWaring("The Holding Reference is already in use", splitcontainerGrids.Handle);
					// Returning here leaves the transaction open and non-null, so the finally
					// block rolls it back before closing the connection.
					return;
				}

				StringBuilder sb = new StringBuilder();
				StringLong slg = (StringLong)lblDispPartyLedger.Tag;
				sb.AppendLine("INSERT INTO HoldBill (");
				sb.AppendLine(" vHoldID,");
				sb.AppendLine(" vUser,");
				sb.AppendLine(" dteHold,");
				sb.AppendLine(" iPartyLedgerID,");
				sb.AppendLine(" vGROSSDBName");
				sb.AppendLine(" )");
				sb.AppendLine("VALUES (");
				sb.AppendLine(" @vHoldID,");
				sb.AppendLine(" @vUser,");
				sb.AppendLine(" @dteHold,");
				sb.AppendLine(" @iPartyLedgerID,");
				sb.AppendLine(" @vGROSSDBName");
				sb.AppendLine(" )");

				cmdText = sb.ToString();
				cmd.CommandText = cmdText;

				cmd.Parameters.Clear();
				cmd.Parameters.Add("@vHoldID", SqlDbType.NVarChar, 50).Value = sHoldRefText;
				cmd.Parameters.Add("@vUser", SqlDbType.NVarChar, 50).Value = Program.CurrentUser.UserID;
				cmd.Parameters.Add("@dteHold", SqlDbType.DateTime).Value = _dteDocDate;
				cmd.Parameters.Add("@iPartyLedgerID", SqlDbType.BigInt).Value = slg.Lng;
				// The header also stores the current DBH.OverwrittenSettingDBName value alongside
				// the user, date and party.
				cmd.Parameters.Add("@vGROSSDBName", SqlDbType.NVarChar, 255).Value = DBH.OverwrittenSettingDBName;
				cmd.ExecuteNonQuery();

				// Setting Length to 0 empties the builder, so it can be reused for the row insert.
				sb.Length = 0;
				sb.AppendLine("INSERT INTO HoldBillRows (");
				sb.AppendLine(" vHoldID,");
				sb.AppendLine(" iSL,");
				sb.AppendLine(" bolExchageRow,");
				sb.AppendLine(" vBarcode,");
				sb.AppendLine(" iProductID,");
				sb.AppendLine(" vProduct,");
				sb.AppendLine(" dQty,");
				sb.AppendLine(" vUnit,");
				sb.AppendLine(" dRate,");
				sb.AppendLine(" dAmount,");
				
				sb.AppendLine(" iPrimaryUnit,");
				sb.AppendLine(" vPrimartyUnit,");
				sb.AppendLine(" iSecondaryUnit,");
				sb.AppendLine(" vSecondaryUnit,");
				sb.AppendLine(" iGroup,");
				sb.AppendLine(" vGroup,");
				sb.AppendLine(" iCategory,");
				sb.AppendLine(" vCategory,");
				sb.AppendLine(" iAgent,");
				sb.AppendLine(" vAgent,");
				sb.AppendLine(" dMRP,");
				sb.AppendLine(" dConvF,");
				sb.AppendLine(" bolSaleUnitPrimary,");
				sb.AppendLine(" bolStockable,");
				sb.AppendLine(" vDescription,");

				sb.AppendLine(" iDocNo,");
				sb.AppendLine(" iShowDocID,");
				sb.AppendLine(" iItemSL,");
				sb.AppendLine(" dteDocDate,");
				sb.AppendLine(" iPartyLedgerID,");
				sb.AppendLine(" vPartyLedgerName,");
				sb.AppendLine(" bolInclusiveTax");

				sb.AppendLine(" )");
				sb.AppendLine("VALUES (");
				sb.AppendLine(" @vHoldID,");
				sb.AppendLine(" @iSL,");
				sb.AppendLine(" @bolExchageRow,");
				sb.AppendLine(" @vBarcode,");
				sb.AppendLine(" @iProductID,");
				sb.AppendLine(" @vProduct,");
				sb.AppendLine(" @dQty,");
				sb.AppendLine(" @vUnit,");
				sb.AppendLine(" @dRate,");
				sb.AppendLine(" @dAmount,");

				sb.AppendLine(" @iPrimaryUnit,");
				sb.AppendLine(" @vPrimartyUnit,");
				sb.AppendLine(" @iSecondaryUnit,");
				sb.AppendLine(" @vSecondaryUnit,");
				sb.AppendLine(" @iGroup,");
				sb.AppendLine(" @vGroup,");
				sb.AppendLine(" @iCategory,");
				sb.AppendLine(" @vCategory,");
				sb.AppendLine(" @iAgent,");
				sb.AppendLine(" @vAgent,");
				sb.AppendLine(" @dMRP,");
				sb.AppendLine(" @dConvF,");
				sb.AppendLine(" @bolSaleUnitPrimary,");
				sb.AppendLine(" @bolStockable,");
				sb.AppendLine(" @vDescription,");

				sb.AppendLine(" @iDocNo,");
				sb.AppendLine(" @iShowDocID,");
				sb.AppendLine(" @iItemSL,");
				sb.AppendLine(" @dteDocDate,");
				sb.AppendLine(" @iPartyLedgerID,");
				sb.AppendLine(" @vPartyLedgerName,");
				sb.AppendLine(" @bolInclusiveTax");

				sb.AppendLine(" )");

				cmdText = sb.ToString();
				cmd.CommandText = cmdText;

				// The row parameters are declared once with their types and sizes, and only their
				// values change per row, so one command serves both loops; @vHoldID keeps the same
				// value for every row.
				cmd.Parameters.Clear();
				cmd.Parameters.Add("@vHoldID", SqlDbType.NVarChar, 50).Value = sHoldRefText;

				cmd.Parameters.Add("@iSL", SqlDbType.Int);
				cmd.Parameters.Add("@bolExchageRow", SqlDbType.Bit);
				cmd.Parameters.Add("@vBarcode", SqlDbType.NVarChar, 30);
				cmd.Parameters.Add("@iProductID", SqlDbType.BigInt);
				cmd.Parameters.Add("@vProduct", SqlDbType.NVarChar, 50);
				cmd.Parameters.Add("@dQty", SqlDbType.Float);
				cmd.Parameters.Add("@vUnit", SqlDbType.NVarChar, 15);
				cmd.Parameters.Add("@dRate", SqlDbType.Float);
				cmd.Parameters.Add("@dAmount", SqlDbType.Float);

				cmd.Parameters.Add("@iPrimaryUnit", SqlDbType.BigInt);
				cmd.Parameters.Add("@vPrimartyUnit", SqlDbType.NVarChar, 15);
				cmd.Parameters.Add("@iSecondaryUnit", SqlDbType.BigInt);
				cmd.Parameters.Add("@vSecondaryUnit", SqlDbType.NVarChar, 15);
				cmd.Parameters.Add("@iGroup", SqlDbType.BigInt);
				cmd.Parameters.Add("@vGroup", SqlDbType.NVarChar, 30);
				cmd.Parameters.Add("@iCategory", SqlDbType.BigInt);
				cmd.Parameters.Add("@vCategory", SqlDbType.NVarChar, 30);
				cmd.Parameters.Add("@iAgent", SqlDbType.BigInt);
				cmd.Parameters.Add("@vAgent", SqlDbType.NVarChar, 50);
				cmd.Parameters.Add("@dMRP", SqlDbType.Float);
				cmd.Parameters.Add("@dConvF", SqlDbType.Float);
				cmd.Parameters.Add("@bolSaleUnitPrimary", SqlDbType.Bit);
				cmd.Parameters.Add("@bolStockable", SqlDbType.Bit);
				cmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);

				cmd.Parameters.Add("@iDocNo", SqlDbType.BigInt);
				cmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt);
				cmd.Parameters.Add("@iItemSL", SqlDbType.Int);
				cmd.Parameters.Add("@dteDocDate", SqlDbType.DateTime);
				cmd.Parameters.Add("@iPartyLedgerID", SqlDbType.BigInt);
				cmd.Parameters.Add("@vPartyLedgerName", SqlDbType.NVarChar, 50);
				cmd.Parameters.Add("@bolInclusiveTax", SqlDbType.Bit);

				for (int k = 0; k < dgvItems.RowCount; k++)
				{
					ProductAdditionalDetails item = (ProductAdditionalDetails)dgvItems[MainForm.GridIndex.Barcode, k].Tag;

					// Grid values are taken as displayed text (FormattedValue), and the provider
					// converts them to each parameter's declared type.
					cmd.Parameters["@iSL"].Value = dgvItems[MainForm.GridIndex.SL, k].FormattedValue;
					// Sale rows are stored with bolExchageRow false and exchange rows with true,
					// which tells the two grids' rows apart in HoldBillRows.
					cmd.Parameters["@bolExchageRow"].Value = false;
					cmd.Parameters["@vBarcode"].Value = dgvItems[MainForm.GridIndex.Barcode, k].FormattedValue;
					cmd.Parameters["@iProductID"].Value = item.ProductID;
					cmd.Parameters["@vProduct"].Value = dgvItems[MainForm.GridIndex.Product, k].FormattedValue;
					cmd.Parameters["@dQty"].Value = dgvItems[MainForm.GridIndex.Qty, k].FormattedValue;
					cmd.Parameters["@vUnit"].Value = dgvItems[MainForm.GridIndex.Unit, k].FormattedValue;
					cmd.Parameters["@dRate"].Value = dgvItems[MainForm.GridIndex.Rate, k].FormattedValue;
					cmd.Parameters["@dAmount"].Value = dgvItems[MainForm.GridIndex.Amount, k].FormattedValue;
		
					cmd.Parameters["@iPrimaryUnit"].Value = item.PrimaryUnit.Lng;
					cmd.Parameters["@vPrimartyUnit"].Value = item.PrimaryUnit.Str;
					cmd.Parameters["@iSecondaryUnit"].Value = item.SecondaryUnit.Lng;
					cmd.Parameters["@vSecondaryUnit"].Value = item.SecondaryUnit.Str;
					cmd.Parameters["@iGroup"].Value = item.Group.Lng;
					cmd.Parameters["@vGroup"].Value = item.Group.Str;
					cmd.Parameters["@iCategory"].Value = item.Category.Lng;
					cmd.Parameters["@vCategory"].Value = item.Category.Str;
					cmd.Parameters["@iAgent"].Value = item.Agent.Lng;
					cmd.Parameters["@vAgent"].Value = item.Agent.Str;
					cmd.Parameters["@dMRP"].Value = item.MRP;
					cmd.Parameters["@dConvF"].Value = item.UnitConvFactor;
					cmd.Parameters["@bolSaleUnitPrimary"].Value = item.SaleUnitPrimary;
					cmd.Parameters["@bolStockable"].Value = item.Stockable;
					cmd.Parameters["@vDescription"].Value = item.ItemDescription;

					// Null Values
					cmd.Parameters["@iDocNo"].Value = 0;	// Primary key; prior duplicacy doesnt arise
					// Sale rows have no source bill, so these columns get zeros, the current bill
					// date and "N/A".
					cmd.Parameters["@iShowDocID"].Value = 0;
					cmd.Parameters["@iItemSL"].Value = 0;
					cmd.Parameters["@dteDocDate"].Value = _dteDocDate;
					cmd.Parameters["@iPartyLedgerID"].Value = 0;
					cmd.Parameters["@vPartyLedgerName"].Value = "N/A";
					cmd.Parameters["@bolInclusiveTax"].Value = false;

					cmd.ExecuteNonQuery();
				}

				// Exchange rows keep their own SL values, so their serial numbers can repeat those
				// of the sale rows.
				for (int k = 0; k < dgvExchange.RowCount; k++)
				{
					ProductAdditionalDetails item = (ProductAdditionalDetails)dgvExchange[MainForm.GridIndex.Barcode, k].Tag;

					cmd.Parameters["@iSL"].Value = dgvExchange[MainForm.GridIndex.SL, k].FormattedValue;
					cmd.Parameters["@bolExchageRow"].Value = true;
					cmd.Parameters["@vBarcode"].Value = dgvExchange[MainForm.GridIndex.Barcode, k].FormattedValue;
					cmd.Parameters["@iProductID"].Value = item.ProductID;
					cmd.Parameters["@vProduct"].Value = dgvExchange[MainForm.GridIndex.Product, k].FormattedValue;
					cmd.Parameters["@dQty"].Value = dgvExchange[MainForm.GridIndex.Qty, k].FormattedValue;
					cmd.Parameters["@vUnit"].Value = dgvExchange[MainForm.GridIndex.Unit, k].FormattedValue;
					cmd.Parameters["@dRate"].Value = dgvExchange[MainForm.GridIndex.Rate, k].FormattedValue;
					cmd.Parameters["@dAmount"].Value = dgvExchange[MainForm.GridIndex.Amount, k].FormattedValue;
					
					cmd.Parameters["@iPrimaryUnit"].Value = item.PrimaryUnit.Lng;
					cmd.Parameters["@vPrimartyUnit"].Value = item.PrimaryUnit.Str;
					cmd.Parameters["@iSecondaryUnit"].Value = item.SecondaryUnit.Lng;
					cmd.Parameters["@vSecondaryUnit"].Value = item.SecondaryUnit.Str;
					cmd.Parameters["@iGroup"].Value = item.Group.Lng;
					cmd.Parameters["@vGroup"].Value = item.Group.Str;
					cmd.Parameters["@iCategory"].Value = item.Category.Lng;
					cmd.Parameters["@vCategory"].Value = item.Category.Str;
					cmd.Parameters["@iAgent"].Value = item.Agent.Lng;
					cmd.Parameters["@vAgent"].Value = item.Agent.Str;
					cmd.Parameters["@dMRP"].Value = item.MRP;
					cmd.Parameters["@dConvF"].Value = item.UnitConvFactor;
					cmd.Parameters["@bolSaleUnitPrimary"].Value = item.SaleUnitPrimary;
					cmd.Parameters["@bolStockable"].Value = item.Stockable;
					cmd.Parameters["@vDescription"].Value = item.ItemDescription;

					// Exchanging Cases
					ProductExchangeBillDetails pebd = item.ExchangeBillDetails;
					if (pebd != null)
					{
						cmd.Parameters["@iDocNo"].Value = pebd.iDocNo;
						cmd.Parameters["@iShowDocID"].Value = pebd.iShowDocID;
						cmd.Parameters["@iItemSL"].Value = pebd.iItemSL;
						cmd.Parameters["@dteDocDate"].Value = pebd.dteDocDate;
						cmd.Parameters["@iPartyLedgerID"].Value = pebd.iPartyLedgerID;
						cmd.Parameters["@vPartyLedgerName"].Value = pebd.sPartyLedgerName;
						cmd.Parameters["@bolInclusiveTax"].Value = pebd.bolInclusiveTax;
					}
					else
					{
						cmd.Parameters["@iDocNo"].Value = 0;		// Primary key; prior duplicacy doesnt arise
						cmd.Parameters["@iShowDocID"].Value = 0;
						cmd.Parameters["@iItemSL"].Value = 0;
						cmd.Parameters["@dteDocDate"].Value = _dteDocDate;
						cmd.Parameters["@iPartyLedgerID"].Value = 0;
						cmd.Parameters["@vPartyLedgerName"].Value = "N/A";
						cmd.Parameters["@bolInclusiveTax"].Value = false;
					}

					cmd.ExecuteNonQuery();
				}

				// Final Save
				tran.Commit(); tran = null;
				// The current bill is cleared only after the commit succeeds.
				CancelCurrentBill();
				rcmbProducts.TextBox1.Focus();
			}
			catch (Exception x)
			{
				// A failure before the commit is shown and logged, and the finally block rolls
				// back, so the bill is not held and stays on screen.
				Msg.ShowError(x.Message, splitcontainerGrids.Handle);
				Program.Logger.LogException(x);
			}
			finally
			{
				// Errors from the rollback are ignored, so the connection is still closed.
				try
				{
					if (tran != null) tran.Rollback();
				}
				catch { }

				if (ldb != null) ldb.CloseConnection();
			}
		}
		#endregion
	}
}
