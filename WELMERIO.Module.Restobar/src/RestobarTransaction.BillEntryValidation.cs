/*
 * Builds and checks a restobar sale bill on this form, and resets its bill entry and settlement
 * sections. ValidateFormData reads the product grid row by row and merges discount and tax lines
 * by percent and ledger. It puts an auto round-off line ahead of the user's term rows. It then
 * reads the totals that UpdateTermNNetTotal left in the labels, so those labels must be current
 * before validation. Each failed check shows a warning, focuses the control at fault and returns
 * null. InitPartyGSTInfo looks up the party ledger to set the GST invoice type and place of
 * supply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;

using WELMERIO.Controls.Extended;

using WELMERIO.Core.Util;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

using System.Reflection;

using WELMERIO.Controls.Custom;
using WELMERIO.Core.DocTran;

namespace WELMERIO.Module.Restobar
{
	public partial class RestobarTransaction : WELMERIO.Core.Util.Forms.FormExtended
	{
        /// <summary>
        /// When bill warnings are on, any answer other than Yes stops the delete, including No,
        /// Cancel or closing the box.
        /// </summary>
        private void DeleteSelectedTermDetailsEntry()
        {
            if (chkWarnBillGenerate.Checked &&
                System.Windows.Forms.DialogResult.Yes !=
                WELMERIO.Core.Util.Msg.AskQuestion("Are you sure to delete the selected entry?",
                                                System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                                                System.Windows.Forms.MessageBoxDefaultButton.Button2)) return;

            // The grid's uncommitted new row cannot be removed with Rows.Remove, so only its
            // ledger cell is cleared.
            if (dgvTermDetails.CurrentRow.IsNewRow)
            {
                dgvTermDetails.CurrentRow.Cells[_TDC.Ledger].Value = null;
            }
            else
            {
                dgvTermDetails.Rows.Remove(dgvTermDetails.CurrentRow);
                // Renumbers the serial column so it stays gapless; deleting row 2 of 1,2,3 leaves
                // 1,2.
                WELMERIO.Core.RUtil.DGVUtil.ResetSLNoColumeValue(dgvTermDetails, _TDC.SL);
                // The removed row's amount must also leave the term and net total labels that
                // ValidateFormData reads later.
                UpdateTermNNetTotal();
            }
        }

		/// <summary>
		/// Builds a fixed-width key: the table ref padded to 28 characters, then the time text. For
		/// example "T1" becomes "T1" plus 26 spaces plus the time. PadRight does not cut a ref
		/// longer than 28 characters, so in that case the time starts later.
		/// </summary>
		private string GetSelectedTableRefFromGrid(int iGridRowIndex)
		{
			return dgvTableStatus[colTableStatusTableRef.Index, iGridRowIndex].FormattedValue.ToString().PadRight(28) + dgvTableStatus[colTableStatusTime.Index, iGridRowIndex].FormattedValue.ToString();
		}

        /// <summary>
        /// Starts a background load of KOT details for the selected table. It returns without doing
        /// anything when nothing is selected or the worker is busy, so a request made during a load
        /// is dropped, not queued. The check also keeps the shared command parameters from changing
        /// while a query is using them.
        /// </summary>
        private void UpdateTableDetails(bool bolAnimateKBOTDetails)
        {
            try
            {
                if (dgvTableStatus.RowCount == 0 || dgvTableStatus.SelectedRows.Count == 0 || bgwKOTDetails.IsBusy) return;
                string sTableRef = dgvTableStatus.SelectedRows[0].Cells[colTableStatusTableRef.Index].FormattedValue.ToString();
                long iServicePlaceID = System.Convert.ToInt64(dgvTableStatus.SelectedRows[0].Cells[colTableStatusServicePlaceID.Index].Value);
                gbKBOTDetailsByTableRef.Text = string.Format("Table/Ref.: {0} {1} Details", sTableRef, _sKBOTName);
                // The details animation starts only when the caller asks for it; the query runs
                // either way.
                if (bolAnimateKBOTDetails) _awKBOTDetails.Start();
                _paramKOTDetails.SqlCmd.Parameters["@vTableRef"].Value = sTableRef;
                _paramKOTDetails.SqlCmd.Parameters["@iServicePlaceID"].Value = iServicePlaceID;
                bgwKOTDetails.RunWorkerAsync();
            }
            catch (Exception exp)
            {
                // Failures are only logged, with the inner exception's message added on its own
                // line; the user sees nothing.
                StringBuilder sbLog = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(exp.InnerException.Message);
                }
                _logHandler.LogEvent(sbLog.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        
		/// <summary>
		/// With a single-user licence the next display number is shown as the saved number plus
		/// one, padded to six digits: 41 gives "000042". In multi-user mode the field is left as it
		/// is.
		/// </summary>
		private void PrepareNewBillEntryMode(Int64 iSavedSaleBillDisplayNo)
		{
            if (!WELMERIO.Core.SettingProvider.LicenseSetting.Default.MultiUser)
            {
                txtSaleDocShowNo.Text = (iSavedSaleBillDisplayNo + 1).ToString("000000");
            }

			// Cancel Bill Entry Mode
			CancelBillEntryMode();

			// Others initialization
			cmbTableRefBilling.Focus();
		}

        /// <summary>
        /// Clears the bill entry section back to a blank bill, and reloads the table status grid
        /// and, if configured, the recent bills list.
        /// </summary>
        private void CancelBillEntryMode()
		{
			// Bill Entry Section Initialization
			cmbTableRefBilling.Items.Clear();
            txtRemarks.Text = "";
            txtName.Text = "";
            txtPhone.Text = "";
            txtAddress.Text = "";
			
			dgvBillGenData.Rows.Clear(); // product grid
			dgvTermDetails.Rows.Clear();// Bill Gen. Term Section Should be consise with Add New Bill Button Click 
			// Puts the default term ledger back after the term grid was emptied.
			SetDefaultTermLedger();
			// Writes "1" into column 0 of row 0, so a row 0 must exist at this point or the
			// indexer throws.
			dgvTermDetails[0, 0].Value = "1";
			
            // ValidateFormData parses this tag as the KOT id, and "0" makes it send DBNull. The
            // empty list tag becomes an empty KBOTIDs string.
            lblKBOTListCaption.Tag = "0";
            lblKBOTList.Text = "-";
            lblKBOTList.Tag = "";
            lblTermsSectionHeader.Tag =  false;

            numRoundOffAmount.Text = "0.00";
			lblProdValueTotal.Text = "0.00";
			lblDiscountTotalAmount.Text = "0.00";
			lblTaxTotalAmount.Text = "0.00";
			lblTermTotalAmount.Text = "0.00";
			lblNetTotalAmount.Text = "0.00";

            // Makes the party ledger editable again before its default is set.
            rcmbPartyLedger.ReadOnlyMode = false;
            SetDefaultPartyLedger();

			dgvKBOTDetails.DataSource = null;
            dgvRecentSaleBills.DataSource = null;

			RefreshTableStatusGrid(0);

            // Reloads recent bills only when a display count is configured and the worker is idle;
            // the worker is told to wait 200 ms first.
            if (_iLastBillDisplayCount > 0 && !bgwRecentBills.IsBusy)
            {
                _paramRecentBills.ThreadSleepMillSec = 200;
                bgwRecentBills.RunWorkerAsync();
            }
		}

		/// <summary>
		/// Puts every settlement field back to a "..." placeholder or a zero amount. The on-account
		/// ledger is reset to the caption "A/C", a blank name and id "0". Text3 holds a ledger id
		/// on this form, and ValidateFormData treats an id of 0 or less as no ledger for the party
		/// combo.
		/// </summary>
		private void CancelSettlementEntryMode()
		{
            lblBillNoValue.Text = "...";
            lblPartyLedgerValue.Text = "...";
            lblPartyLedgerValue.Tag = 0;
            lblBillWaiterValue.Text = "...";
            lblBillTaxValue.Text = "...";
            lblBillDateValue.Text = "...";
            lblServiceAtValue.Text = "...";
            lblBillTableValue.Text = "...";
            lblBillTermValue.Text = "...";
            lblBillIDValue.Text = "...";
            lblBillUserValue.Text = "...";
            lblBillDiscValue.Text = "...";
            lblBillNetValue.Text = "...";

            numSMAmountCash.Text = "0.00";
            numSMAmountBank.Text = "0.00";
            numSMAmountGiftCard.Text = "0.00";
            numSMAmountOnAc.Text = "0.00";
            rcmbSMLedgerOnAc.Text1 = "A/C";
            rcmbSMLedgerOnAc.Text2 = "";
            rcmbSMLedgerOnAc.Text3 = "0";
            txtSMDescCash.Text = "";
            txtSMDescBank.Text = "";
            txtSMDescGiftCard.Text = "";
            txtSMDescOnAc.Text = "";
            numBSCashReceived.Text = "0.00";
            numBSCashRefund.Text = "0.00";
		}

		/// <summary>
		/// Turns the bill screen into a TranDocData for a new sale, or returns null. Checks run in
		/// this order: lock period, table, party, product rows, term rows, net total.
		/// bolDocAllowZeroOrNegativeValues allows zero term amounts and a zero or negative net
		/// total. Any exception is shown, logged and also returns null, so callers only need to
		/// test for null.
		/// </summary>
		private TranDocData ValidateFormData(bool bolPrintRequested, bool bolDocAllowZeroOrNegativeValues)
		{
			try
			{
				// Ids stay 0 because the document is built in FormMode.AddRecord.
				Int64 iTransactionID = 0, iDocID = 0;
                long iPartyLedgerID, iToLocationID = 0;

				object objSaleDocLedgerRef = null;
				object objKBOTIds = null;
				
				if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpBillGenDate.Value))
				{
					Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nDocument cannot be saved without a valid date");
					dtpBillGenDate.Focus();
					return null;
				}

                if (cmbTableRefBilling.SelectedIndex < 0)
                {
                    Msg.ShowWarning("Table / Reference must be selected");
                    cmbTableRefBilling.Focus();
                    return null;
                }

                // Text3 holds the party ledger id as text; non-numeric text, 0 or a negative value
                // is rejected. The combo is unlocked so the user can pick one.
                if (!long.TryParse(rcmbPartyLedger.Text3, out iPartyLedgerID) || iPartyLedgerID <= 0)
                {
                    Msg.ShowWarning("Party Ledger must be selected");
                    rcmbPartyLedger.ReadOnlyMode = false;
                    rcmbPartyLedger.Select();
                    return null;
                }

				// The form caption is passed as the document template name.
				object objSaleDocTemplateName = this.Text;

				// A store location of 0 or less goes to the database as NULL, not 0.
				if (_iStoreLocationID > 0) objSaleDocLedgerRef = _iStoreLocationID; else objSaleDocLedgerRef = DBNull.Value;

                string sKBOTListCaptionTag = lblKBOTListCaption.Tag.ToString();
                long iKBOTListCaptionTag = 0;
				// A KOT id is passed only when the caption tag parses to a positive number;
				// otherwise DBNull is sent. A null tag throws and lands in the catch.
				if(long.TryParse(sKBOTListCaptionTag, out iKBOTListCaptionTag) && iKBOTListCaptionTag > 0) objKBOTIds = iKBOTListCaptionTag; else objKBOTIds = DBNull.Value;

				/*Additional Data*/
				object objPartyName, objPartyPhone, objPartyAddress;
				// Name, phone and address are sent trimmed only when additional party data is
				// enabled; otherwise all three are DBNull.
				if (_bolAdditionalPartyDataEnabled)
				{
					objPartyName = txtName.Text.Trim();
					objPartyPhone = txtPhone.Text.Trim();
					objPartyAddress = txtAddress.Text.Trim();
				}
				else
				{
					objPartyName = objPartyPhone = objPartyAddress = DBNull.Value;
				}

				//Product Grid Data List 
				int iRowCount = dgvBillGenData.RowCount;
				// An empty product grid stops the save before any row is read.
				if (iRowCount == 0)
				{
					Msg.ShowWarning("No valid product entry found");
					cmbTableRefBilling.Focus();
					return null;
				}
				List<ProductGridRowData> prodgriddatalist = new List<ProductGridRowData>(iRowCount);
				ProductGridRowData productGridRowData;
				WELMERIO.Core.RUtil.MyItem myItem;
				double dRate;
				long lvalue;
				
				// Discount and tax lines are merged across rows under the key "percent¶ledgerID".
				// For example, two rows with 5% on ledger 12 for 3.10 and 2.40 give one key "5¶12"
				// worth 5.50.
				Dictionary<string, double> dicDisc = new Dictionary<string, double>();
				Dictionary<string, double> dicTax = new Dictionary<string, double>();
				for (int i = 0; i < iRowCount; i++)
				{
					productGridRowData = new ProductGridRowData();
					// Serial numbers are 1-based row positions in the grid.
					productGridRowData.iSL = i + 1;
					productGridRowData.iLocationID = _iStoreLocationID;

					//Product
					myItem = dgvBillGenData.Rows[i].Cells[colProductBillGenerate.Index].Value as WELMERIO.Core.RUtil.MyItem;
					// The product cell must hold a MyItem whose MyLong is the product id. Batch
					// tracking is forced off, and the stockable flag comes from the item's
					// dictionary.
					if (myItem != null)
					{
						productGridRowData.iProductID = myItem.MyLong;
						productGridRowData.bolBatchableProduct = false;
						productGridRowData.bolStockableProduct = myItem.GetDicBoolValue("Stockable");
					}
					else
					{
						Msg.ShowWarning("Invalid Product in the list\r\n\r\nPlease re-generate bill details");
						cmbTableRefBilling.Focus();
						return null;
					}

                    productGridRowData.dMRP = Math.Round(Convert.ToDouble(dgvBillGenData.Rows[i].Cells[colMRPBillGenerate.Index].FormattedValue), 2);

					//Unit Details
					myItem = dgvBillGenData.Rows[i].Cells[colUnitBillGenerate.Index].Value as WELMERIO.Core.RUtil.MyItem;
					// The unit cell must hold a MyItem; its conversion factors are read from that
					// item's dictionary.
					if (myItem != null)
					{
						productGridRowData.iMainUnitID = myItem.MyLong;
						productGridRowData.dMainUnitConvFactor = myItem.GetDicDoubleValue("ConvFCurrent");
						productGridRowData.dItemUnitConvFactor = myItem.GetDicDoubleValue("ConvF");
					}
					else
					{
						Msg.ShowWarning("Invalid Unit in the list\r\n\r\nPlease re-generate bill details");
						cmbTableRefBilling.Focus();
						return null;
					}

					productGridRowData.dMainQuantityValue = Convert.ToDouble(dgvBillGenData.Rows[i].Cells[colQtyBillGenerate.Index].FormattedValue);
					productGridRowData.pbt = null;

					// No stock adjustment is recorded: the value is 0, and the adjustment unit and
					// factor copy the main unit.
					productGridRowData.dAdjustmentValue = 0;
					productGridRowData.iAdjustmentUnitID = productGridRowData.iMainUnitID;
					productGridRowData.dAdjustmentUnitConvFactor = productGridRowData.dMainUnitConvFactor;

					dRate = Convert.ToDouble(dgvBillGenData.Rows[i].Cells[colRateBillGenerate.Index].FormattedValue);
					productGridRowData.dRate = Math.Round(dRate, 2);
					productGridRowData.dProductValue = Math.Round(Convert.ToDouble(dgvBillGenData.Rows[i].Cells[colProdValBillGenerate.Index].FormattedValue), 2);
					// With discounts off, the row gets 0 and no discount lines, so nothing is
					// merged into dicDisc.
					if (_bolDiscountEnabled)
					{
						productGridRowData.dDiscount = Math.Round(Convert.ToDouble(dgvBillGenData.Rows[i].Cells[colDiscBillGenerate.Index].FormattedValue), 2);
						LIDataCollection lidcDicount = dgvBillGenData.Rows[i].Cells[colDiscBillGenerate.Index].Tag as LIDataCollection;
						productGridRowData.lidcDicount = lidcDicount;
						if (lidcDicount != null)
						{
							lvalue = lidcDicount.LIDataList.Count;
							for (int j = 0; j < lvalue; j++)
							{
								if (dicDisc.ContainsKey(string.Format("{0}¶{1}", lidcDicount.LIDataList[j].Percent, lidcDicount.LIDataList[j].LedgerID)))
								{
									dicDisc[string.Format("{0}¶{1}", lidcDicount.LIDataList[j].Percent, lidcDicount.LIDataList[j].LedgerID)] += lidcDicount.LIDataList[j].Amount;
								}
								else
								{
									dicDisc.Add(string.Format("{0}¶{1}", lidcDicount.LIDataList[j].Percent, lidcDicount.LIDataList[j].LedgerID), lidcDicount.LIDataList[j].Amount);
								}
							}
						}
					}
					else
					{
						productGridRowData.dDiscount = 0;
						productGridRowData.lidcDicount = null;
					}

					// Tax is read when GST rules are loaded or VAT is enabled; otherwise taxable,
					// tax and tax lines are cleared.
					if (_bolLoadGSTRule || WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsVATEnabled)
					{
						productGridRowData.dTaxable = Math.Round(Convert.ToDouble(dgvBillGenData.Rows[i].Cells[colTaxableBillGenerate.Index].FormattedValue), 2);
						productGridRowData.dTax = Math.Round(Convert.ToDouble(dgvBillGenData.Rows[i].Cells[colTaxBillGenerate.Index].FormattedValue), 2);
						LIDataCollection lidcTax = dgvBillGenData.Rows[i].Cells[colTaxBillGenerate.Index].Tag as LIDataCollection;
						productGridRowData.lidcTax = lidcTax;
						if (lidcTax != null)
						{
							lvalue = lidcTax.LIDataList.Count;
							for (int j = 0; j < lvalue; j++)
							{
								if (dicTax.ContainsKey(string.Format("{0}¶{1}", lidcTax.LIDataList[j].Percent, lidcTax.LIDataList[j].LedgerID)))
								{
									dicTax[string.Format("{0}¶{1}", lidcTax.LIDataList[j].Percent, lidcTax.LIDataList[j].LedgerID)] += lidcTax.LIDataList[j].Amount;
								}
								else
								{
									dicTax.Add(string.Format("{0}¶{1}", lidcTax.LIDataList[j].Percent, lidcTax.LIDataList[j].LedgerID), lidcTax.LIDataList[j].Amount);
								}
							}
						}
					}
					else
					{
						productGridRowData.dTaxable = 0;
						productGridRowData.dTax = 0;
						productGridRowData.lidcTax = null;
					}
					productGridRowData.dNet = Math.Round(Convert.ToDouble(dgvBillGenData.Rows[i].Cells[colNetAmountBillGenerate.Index].FormattedValue), 2);
					productGridRowData.sDescription = "";
                    lvalue = 0;
                    // Waiter text that does not parse gives agent 0, because TryParse sets its out
                    // value to 0 on failure.
                    long.TryParse(dgvBillGenData[colWaiterIDBillGenerate.Index, i].Value.ToString(), out lvalue);
                    productGridRowData.iAgentID = lvalue;
					// Every product line posts to the sale document ledger.
					productGridRowData.iLedgerID = _iSaleDocLedgerID;
					prodgriddatalist.Add(productGridRowData);
				}

				//Discund & Tax Grid Data List 
				int iDiscTaxGridCount = dicDisc.Count + dicTax.Count;
				List<DiscTaxGridData> discTaxGridDataList;
				if (iDiscTaxGridCount == 0)
				{
					discTaxGridDataList = new List<DiscTaxGridData>();
				}
				else
				{
					discTaxGridDataList = new List<DiscTaxGridData>(iDiscTaxGridCount);
					DiscTaxGridData discTaxGridData;
					char[] DELIMITER = { '¶' };
					lvalue = 0;
					int iSLCounter = 0;
					foreach (string item in dicDisc.Keys)
					{
						// Splitting the key gives back the percent in ss[0] and the ledger id in
						// ss[1].
						string[] ss = item.Split(DELIMITER, StringSplitOptions.RemoveEmptyEntries);

						discTaxGridData = new DiscTaxGridData();
						discTaxGridData.SL = iSLCounter = iSLCounter + 1;
						discTaxGridData.Percent = Convert.ToDouble(ss[0]);
						discTaxGridData.PlusMinus = '-';
						// Rounding is applied to the merged sum, not to each row's share.
						discTaxGridData.Amount = Math.Round(dicDisc[item], 2);
						discTaxGridData.LedgerID = Convert.ToInt64(ss[1]);
						discTaxGridData.Description = "";
						
						discTaxGridDataList.Add(discTaxGridData);
					}
					foreach (string item in dicTax.Keys)
					{
						string[] ss = item.Split(DELIMITER, StringSplitOptions.RemoveEmptyEntries);

						discTaxGridData = new DiscTaxGridData();
						discTaxGridData.SL = iSLCounter = iSLCounter + 1;
						discTaxGridData.Percent = Convert.ToDouble(ss[0]);
						discTaxGridData.PlusMinus = '+';
						discTaxGridData.Amount = Math.Round(dicTax[item], 2);
						discTaxGridData.LedgerID = Convert.ToInt64(ss[1]);
						discTaxGridData.Description = "";

						discTaxGridDataList.Add(discTaxGridData);
					}
				}

				// Term Grid List loading
				int iTermGridCount = dgvTermDetails.RowCount - 1;
				int iTermGridLoadedRows = 0;

				TermGridData termGridData = null;
				dRate = 0;

				if (lblRoundOffLedger.Tag != null && double.TryParse(numRoundOffAmount.Text, out dRate) && dRate != 0)
				{
					termGridData = new TermGridData();
					termGridData.SL = iTermGridLoadedRows = iTermGridLoadedRows + 1;
					termGridData.Percent = 0;
					termGridData.Amount = Math.Round(dRate, 2);
					termGridData.LedgerID = Convert.ToInt64(lblRoundOffLedger.Tag);
					termGridData.Description = "Auto Round Off";
				}
				

				List<TermGridData> TermGridDataList;
				// With no user terms, the list holds just the round-off line or nothing.
				if (iTermGridCount <= 0)
				{
                    if(iTermGridLoadedRows == 1)
                    {
                        TermGridDataList = new List<TermGridData>(1);
                        TermGridDataList.Add(termGridData);
                    }
                    else
                    {
                        TermGridDataList = new List<TermGridData>();
                    }
				}
				else
				{
					TermGridDataList = new List<TermGridData>(iTermGridCount + 1 + iTermGridLoadedRows);
					if (iTermGridLoadedRows == 1)
						TermGridDataList.Add(termGridData);

					for (int i = 0; i < iTermGridCount; i++)
					{
						termGridData = new TermGridData();
						termGridData.SL = iTermGridLoadedRows = iTermGridLoadedRows + 1;

						// Percent and amount must both parse; the cell at fault is selected for
						// the user.
						if (!MyCore.IsDouble(dgvTermDetails.Rows[i].Cells[_TDC.Percent].FormattedValue))
						{
							Msg.ShowWarning("Term percentage is invalid");
							dgvTermDetails.Focus();
							dgvTermDetails.Rows[i].Cells[_TDC.Percent].Selected = true; return null;
						}
						if (!MyCore.IsDouble(dgvTermDetails.Rows[i].Cells[_TDC.Amount].FormattedValue))
						{
							Msg.ShowWarning("Term amount is invalid");
							dgvTermDetails.Focus();
							dgvTermDetails.Rows[i].Cells[_TDC.Amount].Selected = true; return null;
						}

						dRate = Convert.ToDouble(dgvTermDetails.Rows[i].Cells[_TDC.Amount].FormattedValue);
						// A zero amount is rejected unless the flag allows it; negative entries
						// are not checked here.
						if (dRate==0 && !bolDocAllowZeroOrNegativeValues) 
                        {
                            Msg.ShowWarning("Term value cannot be zero");
                            dgvTermDetails.Focus();
                            dgvTermDetails.Rows[i].Cells[_TDC.Amount].Selected = true; return null;
                        }
						// A sign starting with "-" negates both amount and percent: amount 50 at
						// 10% becomes -50 at -10.
						if (dgvTermDetails.Rows[i].Cells[_TDC.Sign].FormattedValue.ToString().StartsWith("-"))
						{
							dRate = dRate * -1;
							termGridData.Amount = Math.Round(dRate, 2);
							termGridData.Percent = Convert.ToDouble(dgvTermDetails.Rows[i].Cells[_TDC.Percent].FormattedValue) * -1;
						}
						else
						{
							termGridData.Amount = Math.Round(dRate, 2);
							termGridData.Percent = Convert.ToDouble(dgvTermDetails.Rows[i].Cells[_TDC.Percent].FormattedValue);
						}

						// Ledger finding
						myItem = dgvTermDetails.Rows[i].Cells[_TDC.Ledger].Value as WELMERIO.Core.RUtil.MyItem;
						if (myItem != null)
						{
							termGridData.LedgerID = myItem.MyLong;
						}
						else
						{
							Msg.ShowWarning("Please select a suitable term ledger for the row");
							dgvTermDetails.Focus();
							dgvTermDetails.Rows[i].Cells[_TDC.Ledger].Selected = true; return null;
						}
						// Description datareading
						termGridData.Description = dgvTermDetails.Rows[i].Cells[_TDC.Description].FormattedValue.ToString();

						TermGridDataList.Add(termGridData);
					}
				}

				// Totals are read back from the labels and not recomputed from the lists built
				// above, so the labels must match the grids.
				double dProductValueTotalAmount = System.Convert.ToDouble(lblProdValueTotal.Text);
				double dDiscountTotalAmount = System.Convert.ToDouble(lblDiscountTotalAmount.Text);
				double dTaxTotalAmount = System.Convert.ToDouble(lblTaxTotalAmount.Text);
				double dTermTotalAmount = System.Convert.ToDouble(lblTermTotalAmount.Text);
				double dNetTotalAmount = System.Convert.ToDouble(lblNetTotalAmount.Text);

				// With the flag off, a net total of zero or less is refused. With it on and
				// warnings on, a negative or zero total needs confirmation. With it on and
				// warnings off, the total is accepted without asking.
				if (dNetTotalAmount <= 0 && !bolDocAllowZeroOrNegativeValues)
				{
                    Msg.ShowWarning("Document value cannot be zero or negative");
					return null;
				}
				else if (dNetTotalAmount < 0 && chkWarnBillGenerate.Checked)
				{
                    if (System.Windows.Forms.DialogResult.Yes != Msg.AskQuestion("The net total amount for the document become negative\n\nAre you sure to proceed?"))
						return null;
                }
                else if (dNetTotalAmount == 0 && chkWarnBillGenerate.Checked)
                {
                    if (System.Windows.Forms.DialogResult.Yes != Msg.AskQuestion("The net total amount for the document become zero\n\nAre you sure to proceed?"))
                        return null;
				}

                bool bolIsCashOrBankSale = false;
                string sGSTInvoiceType = string.Empty;
                string sGSTPoS = string.Empty;
                bool bolGSTRegisteredParty = false;

                // Text2 holds the party's group; "Cash" or "Bank" marks a counter sale.
                string sPartyInitialGroup = rcmbPartyLedger.Text2;
                bolIsCashOrBankSale = (sPartyInitialGroup == "Cash" || sPartyInitialGroup == "Bank");
                // Without GST rules the invoice type and place of supply stay empty and the party
                // counts as unregistered. A cash or bank sale is set to B2C, intra-state and
                // unregistered without querying the database.
                if (_bolLoadGSTRule)
                {
                    if (bolIsCashOrBankSale)
                    {
                        sGSTInvoiceType = "B2C";
                        sGSTPoS = "Intra-State";
                        bolGSTRegisteredParty = false;
                    }
                    else
                    {
                        InitPartyGSTInfo(iPartyLedgerID, out sGSTInvoiceType, out sGSTPoS, out bolGSTRegisteredParty);
                    }
                }

                // IsSaleDocInCashBank and the KBOT id list text are set through the object
                // initializer after construction.
                return new TranDocData(null, iTransactionID, iDocID, _iSaleDocLedgerID, iPartyLedgerID, WELMERIO.Data.Structure.DocumentType.Sale,
                        FormMode.AddRecord, dtpBillGenDate.Value, dtpBillGenDate.Value, "", txtRemarks.Text.Trim(), objSaleDocTemplateName,
                        null, DBNull.Value, objSaleDocLedgerRef, objKBOTIds, null, DBNull.Value, objPartyName, objPartyPhone, objPartyAddress,
                        dProductValueTotalAmount, dDiscountTotalAmount, dTaxTotalAmount, dTermTotalAmount, dNetTotalAmount,_bolInclusiveTaxDocument, 
                        false, 0, 0, 0, 0,
                        true, bolPrintRequested, 
                        prodgriddatalist, discTaxGridDataList, TermGridDataList, null, _upCurrentUser.UserID, 
                        sGSTInvoiceType, sGSTPoS, bolGSTRegisteredParty, false) { IsSaleDocInCashBank = bolIsCashOrBankSale, KBOTIDs = lblKBOTList.Tag.ToString() };
			}
			catch (Exception exp)
			{
				// Any failure in building the document is shown, logged with the inner message,
				// and returns null.
				WELMERIO.Core.Util.Msg.ShowError(exp.Message);
                StringBuilder sbLog = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(exp.InnerException.Message);
                }
                _logHandler.LogEvent(sbLog.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
				return null;
			}
        }

        /// <summary>
        /// Reads the party's GST number, province and that province's country in one query, then
        /// sets GST invoice type, place of supply and registration. The left join keeps the party
        /// even without a matching province.
        /// </summary>
        private void InitPartyGSTInfo(long iPartyLedgerID, out string sGSTInvoiceType, out string sGSTPoS, out bool bolGSTRegisteredParty)
        {

            using (DBH dbh = new DBH(true))
            {
                StringBuilder sbPartyLedgerGSTInfo = new StringBuilder();
                sbPartyLedgerGSTInfo.AppendLine("SELECT G.vGSTNo,");
                sbPartyLedgerGSTInfo.AppendLine("       G.iProvinceID,");
                sbPartyLedgerGSTInfo.AppendLine("       P.iCountryID");
                sbPartyLedgerGSTInfo.AppendLine("FROM GLedger AS G");

                sbPartyLedgerGSTInfo.AppendLine("INNER JOIN LedgerType AS Y ");
                sbPartyLedgerGSTInfo.AppendLine("ON G.iLedgerTypeID = Y.iLedgerTypeID");

                sbPartyLedgerGSTInfo.AppendLine("LEFT OUTER JOIN Province AS P ");
                sbPartyLedgerGSTInfo.AppendLine("ON G.iProvinceID = P.iProvinceID");

                sbPartyLedgerGSTInfo.AppendFormat("WHERE(G.iLedgerID = {0}) \r\n", iPartyLedgerID);
                // Without the condition below no party is found
                sbPartyLedgerGSTInfo.AppendLine("  AND(Y.vLedgerNature = N'Sundry Debtors'");
                sbPartyLedgerGSTInfo.AppendLine("   OR Y.vLedgerNature = N'Sundry Creditors');");

                string sSQLPartyLedgerGSTInfo = sbPartyLedgerGSTInfo.ToString();

                DataTable rsParty = dbh.GetInitedDataTableObject(sSQLPartyLedgerGSTInfo, true);
                // No matching debtor or creditor ledger throws. ValidateFormData catches it, shows
                // the message and returns null.
                if (rsParty.Rows.Count == 0) throw new Exception("No party ledger information found");
                long iProvinceID = MyCore.GetLong(rsParty.Rows[0]["iProvinceID"]);
                long iCountryID = MyCore.GetLong(rsParty.Rows[0]["iCountryID"]);
                // An empty GST number marks the party as non-GST.
                bool bolNonGSTParty = (rsParty.Rows[0]["vGSTNo"].ToString().Length == 0);

                // Same province as the company gives Intra-State. Same country but another
                // province gives Inter-State. Anything else gives Export, always B2C. B2B needs a
                // GST number. For example, a party with a GST number in another province of the
                // company's country gives Inter-State and B2B.
                if (iProvinceID == WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.CompanyProvinceID)
                {
                    sGSTPoS = "Intra-State";
                    sGSTInvoiceType = bolNonGSTParty ? "B2C" : "B2B";
                }
                else if (iCountryID == WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.CompanyCountryID)
                {
                    sGSTPoS = "Inter-State";
                    sGSTInvoiceType = bolNonGSTParty ? "B2C" : "B2B";
                }
                else
                {
                    sGSTPoS = "Export";
                    sGSTInvoiceType = "B2C";
                }
                // Registration follows the GST number alone, exports included.
                bolGSTRegisteredParty = !bolNonGSTParty;
            }
        }


		/// <summary>
		/// Rebuilds the term total and net total labels from the term grid. The old term total,
		/// which already holds the last round-off, is taken out of net first, so subtracting it
		/// removes both. For example, net 1050.00 with term total 50.00 gives base 1000.00. Terms
		/// of +60 and -15.25 sum to 44.75, giving net 1044.75. With round-off on, net becomes 1045,
		/// round-off is 0.25 and the term total is 45.00.
		/// </summary>
		private void UpdateTermNNetTotal()
		{
			try
			{
				double dNetTotalAmount = System.Convert.ToDouble(lblNetTotalAmount.Text);

				double dTermTotalAmount = System.Convert.ToDouble(lblTermTotalAmount.Text);
				dNetTotalAmount -= dTermTotalAmount;
				dTermTotalAmount = 0.0;

				double dTermRowAmount;
				try
				{
					for (int i = 0; i < dgvTermDetails.Rows.Count; i++)
					{
						// Rows whose amount does not parse add nothing; a "-" sign subtracts the
						// amount.
						if (double.TryParse(MyCore.Trim(dgvTermDetails.Rows[i].Cells[_TDC.Amount].FormattedValue, "0"), out dTermRowAmount))
						{
							if (dgvTermDetails.Rows[i].Cells[_TDC.Sign].FormattedValue.ToString().StartsWith("-"))
							{
								dTermTotalAmount -= dTermRowAmount;
							}
							else
							{
								dTermTotalAmount += dTermRowAmount;
							}
						}

					}// Loop Ends Here
				}
				catch { ;}// For Catching any float Convert exception
				
				// The 2-place rounding happens only after the full term sum is added back.
				dNetTotalAmount = Math.Round(dNetTotalAmount + dTermTotalAmount,2);
				
				double dRoundOffAmount = 0;
				// Math.Round rounds to even by default, so 1044.50 becomes 1044 and 1045.50
				// becomes 1046. With round-off off, the round-off box is not written here.
				if (_bolRoundOffControlEnabled)
				{
					dRoundOffAmount = dNetTotalAmount;
					dNetTotalAmount = Math.Round(dNetTotalAmount, 0);
					dRoundOffAmount = Math.Round(dNetTotalAmount - dRoundOffAmount, 2);
					numRoundOffAmount.Text = dRoundOffAmount.ToString("0.00");
				}

				// The round-off is put into the term total so the next call takes it out of net
				// along with the terms.
				dTermTotalAmount = Math.Round(dTermTotalAmount + dRoundOffAmount, 2);

				lblTermTotalAmount.Text = dTermTotalAmount.ToString("0.00");
				lblNetTotalAmount.Text = dNetTotalAmount.ToString("0.00");
			}
			catch (Exception ex)
			{
				Msg.ShowError(ex.Message);
                _logHandler.LogEvent(ex.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
				return;
			}
		}
	}
}
