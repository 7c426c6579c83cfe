/*
 * Holds the bill-handling helpers of the point-of-sale main form. They load rows into the sale and
 * exchange grids and look up rows already there. They reset the bill, save it, and switch the form
 * between entry and preview, and they apply fonts and configuration. SaveDocument is the central
 * path: in entry mode it first clicks the generate-bill button, then reads the document data from
 * lblNetTotalFigure.Tag. It runs a credit-limit check, then the optional tender dialog, and saves
 * on a connection of its own. After a save it sends the SMS and prints, then calls
 * CancelCurrentBill and SwitchBetweenInputPreview(false) to return to entry mode. Shared form
 * state includes _docMode, _CurrentModeExchange, the cached tender ledger table and the reused
 * tender dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Module.POS
{
    partial class MainForm : WELMERIO.Core.Util.Forms.FormExtended
    {
        /// <summary>
        /// Scans the grid top to bottom and returns the index of the first row whose barcode and
        /// rate both match, or -1 if none does. The barcode test ignores case, so "abc" finds a row
        /// showing "ABC". A matching barcode at a different rate counts as a different row.
        /// </summary>
        private int SearchGridForExistingProduct(string sBarcode, double dRate, DataGridView dgvItemOrExchange)
        {
            for (int r = 0; r < dgvItemOrExchange.RowCount; r++)
            {
                if (dgvItemOrExchange[GridIndex.Barcode, r].FormattedValue.ToString().Equals(sBarcode, StringComparison.CurrentCultureIgnoreCase)
                    && System.Convert.ToDouble(dgvItemOrExchange[GridIndex.Rate, r].FormattedValue) == dRate)
                {
                    return r;
                }
            }

            // -1 tells the caller that no row has this barcode and rate pair.
            return -1;
        }

        /// <summary>
        /// Refills a grid from held-bill rows. It expects the grid to be empty, because it appends
        /// iCount rows but then writes to indices 0 through iCount-1. Each row gets its visible
        /// cells, a ProductAdditionalDetails object on the barcode cell's Tag and, for exchange
        /// rows, a link to the bill they came from.
        /// </summary>
        private void AddBulkGridRowsOnUnhold(DataGridView dgvItemOrExchange, DataRow[] drs, WELMERIO.Shared.SQLClient.DBH dbh)
        {
            int iCount = drs.Length;
            // An empty array leaves both the grid and the split panel untouched.
            if (iCount == 0) return;

            // A reference comparison with dgvExchange decides whether the rows are exchange rows.
            // Only exchange rows open the lower panel and get exchange bill details.
            bool bolIsUpdateExchangeDetailsForSale = dgvItemOrExchange == dgvExchange;
            if (bolIsUpdateExchangeDetailsForSale)
            {
                // Opens the exchange panel so restored exchange rows are visible.
                // CancelCurrentBill collapses it again.
                splitcontainerGrids.Panel2Collapsed = false;
            }

            StringLong sglPartyDetails = (StringLong)lblDispPartyLedger.Tag;

            // Adds all blank rows in one call, so the loop below can fill them by index.
            dgvItemOrExchange.Rows.Add(iCount);

            for (int iRow = 0; iRow < iCount; iRow++)
            {
                // Column names must exist in the rows. A missing column throws ArgumentException,
                // and the rows already filled stay in the grid.
                dgvItemOrExchange[GridIndex.SL, iRow].Value = drs[iRow]["iSL"];
                dgvItemOrExchange[GridIndex.Barcode, iRow].Value = drs[iRow]["vBarcode"];
                dgvItemOrExchange[GridIndex.Product, iRow].Value = drs[iRow]["vProduct"];
                dgvItemOrExchange[GridIndex.Qty, iRow].Value = drs[iRow]["dQty"];
                dgvItemOrExchange[GridIndex.Unit, iRow].Value = drs[iRow]["vUnit"];
                dgvItemOrExchange[GridIndex.Rate, iRow].Value = drs[iRow]["dRate"];
                dgvItemOrExchange[GridIndex.Amount, iRow].Value = drs[iRow]["dAmount"];

                #region creating ProductAdditionalDetails
                long iProductID = Convert.ToInt64(drs[iRow]["iProductID"]);

                // Each unit, group, category and agent is kept as a name paired with its ID.
                StringLong slPrimaryUnit = new StringLong(drs[iRow]["vPrimartyUnit"].ToString(), Convert.ToInt64(drs[iRow]["iPrimaryUnit"]));
                StringLong slSecondaryUnit = new StringLong(drs[iRow]["vSecondaryUnit"].ToString(), Convert.ToInt64(drs[iRow]["iSecondaryUnit"]));

                StringLong slGroup = new StringLong(drs[iRow]["vGroup"].ToString(), Convert.ToInt64(drs[iRow]["iGroup"]));
                StringLong slCategory = new StringLong(drs[iRow]["vCategory"].ToString(), Convert.ToInt64(drs[iRow]["iCategory"]));
                StringLong slAgent = new StringLong(drs[iRow]["vAgent"].ToString(), Convert.ToInt64(drs[iRow]["iAgent"]));

                double dMRP = Convert.ToDouble(drs[iRow]["dMRP"]);
                double dConvF = Convert.ToDouble(drs[iRow]["dConvF"]);
                bool bolSaleUnitPrimary = Convert.ToBoolean(drs[iRow]["bolSaleUnitPrimary"]);
                string sDescription = drs[iRow]["vDescription"].ToString();
                bool bolStockable = Convert.ToBoolean(drs[iRow]["bolStockable"]);

                // The object bundles what the grid does not show, such as MRP, conversion factor
                // and stock flag, for use with the row.
                ProductAdditionalDetails pad = new ProductAdditionalDetails(iProductID, slPrimaryUnit, slSecondaryUnit,
                    slGroup, slCategory, slAgent, dMRP, dConvF, bolSaleUnitPrimary, sDescription, bolStockable);
                #endregion

                // The details ride on the barcode cell's Tag, so they move and are removed
                // together with the row.
                dgvItemOrExchange[GridIndex.Barcode, iRow].Tag = pad;

                long iDocNo = Convert.ToInt64(drs[iRow]["iDocNo"]);

                // The original bill is linked only for exchange rows with a positive document
                // number. Sale rows and exchange rows with iDocNo of 0 or less keep whatever
                // ExchangeBillDetails the constructor set.
                if (iDocNo > 0 && bolIsUpdateExchangeDetailsForSale)
                {
                    long iShowDocID = Convert.ToInt64(drs[iRow]["iShowDocID"]);
                    
                    int iItemSL = Convert.ToInt32(drs[iRow]["iItemSL"]);
                    DateTime dteDocDate = Convert.ToDateTime(drs[iRow]["dteDocDate"]);

                    long iPartyLedgerID = Convert.ToInt64(drs[iRow]["iPartyLedgerID"]);
                    string sPartyLedgerName = drs[iRow]["vPartyLedgerName"].ToString();
                    bool bolPartyTaxType = Convert.ToBoolean(drs[iRow]["bolInclusiveTax"]);
  
                    // Records the original sale bill: internal and shown numbers, item serial,
                    // date, party ledger and the party's inclusive-tax flag.
                    ProductExchangeBillDetails psbh = new ProductExchangeBillDetails(iDocNo, iShowDocID, iItemSL,
                        dteDocDate, iPartyLedgerID, sPartyLedgerName, bolPartyTaxType);

                    pad.ExchangeBillDetails = psbh;
                }
            }
        }

        /// <summary>
        /// Returns the form to an empty sale bill. It clears the input boxes and both grids,
        /// collapses the exchange panel, leaves exchange mode, clears the detail and preview
        /// panels, and zeroes the totals. An exception is only logged, not shown, and the steps
        /// after the failing one are skipped.
        /// </summary>
        private void CancelCurrentBill()
        {
            // try to remove all inputs and reset all variables to instantiated mode.
            try
            {
                // reset the agent to the first entry
                if (cmbAgent.Items.Count > 0) cmbAgent.SelectedIndex = 0;
                
                // clear only data, not rows or columns.
                rcmbProducts.Text1 = "";
                numQty.Text = "";
                txtUnit.Text = "";
                numRate.Text = "";

                // empty entire items grid.
                dgvItems.Rows.Clear();
                // Both grids are emptied, so later totals start from zero.
                dgvExchange.Rows.Clear();

                // Collapsed until exchange rows are added again, as in AddBulkGridRowsOnUnhold.
                splitcontainerGrids.Panel2Collapsed = true;
                
                // resetting mode of sale.
                SetSaleOrExchangeMode(false);

                // clear currently selected item details
                ClearProductDetailsDisplay();
                ClearBillPreviewDisplay();

                // resetting total displays.
                lblItemCount.Text = "0";
                // Written directly instead of through RefreshAmountTotal. With both grids empty
                // the result would be the same "0.00".
                lblWelmerioTotalFigure.Text = "0.00";
            }
            catch (System.Exception ex)
            {
                Program.Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Saves the current bill, optionally printing it. The bill stays on screen, not reset, in
        /// these cases: there is no document data, the user declines the credit-limit warning, the
        /// tender dialog is not accepted, the save returns false, or any exception occurs. Only a
        /// successful save reaches the SMS, print, confirmation and reset steps.
        /// </summary>
        private void SaveDocument(bool bolPrint)
        {
            try
            {
                // Brute forcely force the de facto sale generation.
                if (_docMode == DocMode.Entry)
                {
                    // In entry mode the generate-bill click runs first so the document data read
                    // next is current. In preview mode the data already on the tag is used.
                    lbGenBill.PerformClick();
                }

                // get the input data
                WELMERIO.Core.DocTran.TranDocData di = lblNetTotalFigure.Tag as WELMERIO.Core.DocTran.TranDocData;

                // If the data is null, return.
                if (di == null) return;


                // set flag for requested.
                di.bolPrintRequested = bolPrint;

                // check credit limit for non-cash bill
                if (!di.IsSaleDocInCashBank)
                {
                    // Shows the wait cursor during the lookup. The outer finally restores it on
                    // every exit.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    Shared.SQLClient.DBH dbh = null;
                    try
                    {
                        // The check uses a connection of its own, closed in the finally block even
                        // when the user cancels at the prompt.
                        dbh = new Shared.SQLClient.DBH("Credit Limit", true);

                        StringBuilder sbCommandText = new StringBuilder();

                        sbCommandText.AppendLine("SELECT T.vLedgerNature,");
                        sbCommandText.AppendLine("       ISNULL(P.dCreditLimitAmount, 0) AS dCreditLimit,       ");
                        sbCommandText.AppendLine("       P.dBalance");
                        sbCommandText.AppendLine("FROM GLedger AS P");
                        sbCommandText.AppendLine("INNER JOIN LedgerType AS T ");
                        sbCommandText.AppendLine("ON P.iLedgerTypeID = T.iLedgerTypeID");
                        sbCommandText.AppendLine("WHERE P.iLedgerID = @iLedgerID;");

                        SqlCommand cmd = new SqlCommand(sbCommandText.ToString());
                        // The party ledger ID is passed as a BigInt parameter.
                        cmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = di.iPartyLedgerID;

                        DataTable dt = dbh.GetInitedDataTableObject(cmd, true);

                        // When the ledger is not found, no credit check is made and the save
                        // continues.
                        if (dt.Rows.Count > 0)
                        {
                            string vLedgerNature = dt.Rows[0]["vLedgerNature"].ToString();
                            double dCreditLimit = Convert.ToDouble(dt.Rows[0]["dCreditLimit"]);
                            double dBalance = Convert.ToDouble(dt.Rows[0]["dBalance"]);

                            // A null limit becomes 0 in the query, and a limit of 0 or below means
                            // no limit is enforced.
                            if (dCreditLimit > 0) // credit limit has been enabled for the party
                            {
                                double dOverlimit = 0;

                                if (vLedgerNature == "Sundry Debtors") // means credit of the party will increased
                                {
                                    // Debtor example: balance 8000, bill 3000, limit 10000 gives
                                    // 8000 + 3000 - 10000 = 1000 over, so the user is asked.
                                    dOverlimit = dBalance + di.dTotalNetAmount - dCreditLimit;
                                }
                                else if (vLedgerNature == "Sundry Creditors") // means debit of the party will increased
                                {
                                    // The creditor balance is negated before the same sum. With
                                    // balance -2000, bill 1000 and limit 5000, the result is 2000
                                    // + 1000 - 5000 = -2000, so there is no prompt. Other ledger
                                    // natures leave the value at 0 and are never prompted.
                                    dOverlimit = (-1 * dBalance) + di.dTotalNetAmount - dCreditLimit;
                                }

                                if (dOverlimit > 0) // party's balance will overlimit credit by
                                {
                                    // Only Yes continues. No and Cancel both abort, and the
                                    // default button is No.
                                    if (Msg.AskQuestion("Credit limit for the party is exceeding by " + dOverlimit.ToString("0.00") + "\r\n\r\n" +
                                        "Are you sure to save the bill anyway?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (dbh != null) dbh.CloseConnection();
                    }
                }

                // if doing multiple tender transaction is enabled.
                if (POSSetting.Default.EnableTenderOptions)
                {
                    // The tender ledger table is read once and reused. PerformConfiguration sets
                    // it back to null so changed ledger IDs are read again.
                    if (_dtTenderPartyLedgerCache == null)
                    {
                        Shared.SQLClient.DBH dbh = null;
                        try
                        {
                            dbh = new Shared.SQLClient.DBH("Party Cache for Tender", true);

                            StringBuilder sbCommandText = new StringBuilder();
                            sbCommandText.AppendLine("SELECT	GL.vLedgerName,");
                            sbCommandText.AppendLine("		    LT.vLedgerNature,");
                            sbCommandText.AppendLine("		    GL.iLedgerID");
                            sbCommandText.AppendLine("FROM   GLedger AS GL INNER JOIN LedgerType ");
                            sbCommandText.AppendLine("		AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID ");
                            // The four tender ledger IDs from the settings are written into the IN
                            // list as numbers.
                            sbCommandText.AppendFormat("WHERE (GL.iLedgerID IN ({0},{1},{2},{3})) \r\n",
                                POSSetting.Default.TenderLedgerID1, POSSetting.Default.TenderLedgerID2,
                                POSSetting.Default.TenderLedgerID3, POSSetting.Default.TenderLedgerID4);

                            sbCommandText.AppendLine("ORDER BY iLedgerID");

                            string sCommandText = sbCommandText.ToString();

                            _dtTenderPartyLedgerCache = dbh.GetInitedDataTableObject(sCommandText, true);
                        }
                        finally
                        {
                            if (dbh != null) dbh.CloseConnection();
                        }
                    }

                    string sBtnText;
                    Keys hkDesired;
                    // The dialog gets the text and hotkey of whichever save button started the
                    // save, so it can offer the same action.
                    if (bolPrint)
                    {
                        sBtnText = lbSavePrintDoc.Text;
                        hkDesired = _keySavePrint;
                    }
                    else
                    {
                        sBtnText = lbSaveDoc.Text;
                        hkDesired = _keySaveOnly;
                    }

                    // The tender dialog is created on first use and then reused. Its font follows
                    // the form here and in SetControlPreference.
                    if (_frmTenderAmount == null)
                    {
                        _frmTenderAmount = new TenderDialog();
                        _frmTenderAmount.Font = this.Font;
                    }

                    // Sizes the dialog to the grid panel less 5 pixels and places it at the
                    // panel's screen position, so it covers the grids.
                    Size sVisibleSizeTendorForm = new Size(gpanDGV.Width - 5, gpanDGV.Height - 5);
                    _frmTenderAmount.Size = sVisibleSizeTendorForm;

                    Point hApplyTendorFormLocation = WELMERIO.Core.RUtil.RUtility.GetControlAbsolutePointToScreen(gpanDGV);
                    _frmTenderAmount.Location = hApplyTendorFormLocation;

                    // The party tag must hold a StringLong. A null tag makes sgl.Str throw, and
                    // the outer catch shows the error.
                    StringLong sgl = (StringLong)lblDispPartyLedger.Tag;

                    _frmTenderAmount.SetDialogData(_dtTenderPartyLedgerCache, lblDispPartyLedger.Text,
                        sgl.Str, sgl.Lng, di.dTotalNetAmount, sBtnText, hkDesired, POSSetting.Default.AllowZeroValueMainPartyLedger, bolPrint);

                    Cursor.Current = Cursors.Default;

                    // When accepted, the dialog's ledger split and cash received and refund
                    // figures are copied onto the document before saving.
                    if (_frmTenderAmount.ShowDialog(this) == DialogResult.OK)
                    {
                        di.lstPartyLedgerDistribution = _frmTenderAmount.PartyLedgerDistributionResult;

                        di.CashReceiveOnTender = _frmTenderAmount.CashReceived;
                        di.CashRefundOnTender = _frmTenderAmount.CashRefund;

                        if (POSSetting.Default.AcceptPartyDetails)
                        {
                            // An empty name or mobile leaves the document's nullable party fields
                            // as they were.
                            if (_frmTenderAmount.AdditionalPartyName.Length > 0)
                            {
                                di.oDBNullableAdditionalPartyName = _frmTenderAmount.AdditionalPartyName;
                            }
                            if (_frmTenderAmount.AdditionalPartyMobile.Length > 0)
                            {
                                di.oDBNullableAdditionalPartyPhone = _frmTenderAmount.AdditionalPartyMobile;
                            }
                        }
                    }
                    else
                    {
                        // Closing the dialog any other way cancels the save and returns focus to
                        // the preview grid.
                        dgvPreview.Focus();
                        return;
                    }
                }

                // The cursor was reset to Default before the dialog, so the wait cursor is set
                // again for the save.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // save the doc, on a connection of its own that is closed once the save is over.
                using (di.dbh = new Shared.SQLClient.DBH("Save Document", true))
                if (!WELMERIO.Core.DocTran.DocDBOperation.SaveNewTransactionDocument(di))
                {
                    // A false result keeps the bill in preview with nothing reset, so the user can
                    // try again. The using block disposes the save connection either way.
                    dgvPreview.Focus();
                    return;
                }

                // Runs after the save has been committed, so SMS or print failures are shown and
                // logged but still fall through to the success message and reset. The SMS gets the
                // shown number padded to six digits (42 becomes "000042"), the date as dd/MM/yyyy,
                // the amount with two decimals and the extra phone.
                try
                {
                    // Send SMS
                    WELMERIO.Core.Util.SMSHelper.SendSMSOnSale(Program.Logger, 
                        di.iShowDocID.ToString("000000"), di.dteDocDate.ToString("dd/MM/yyyy"), 
                        di.dTotalNetAmount.ToString("0.00"), 
                        di.oDBNullableAdditionalPartyPhone.ToString()
                    );

                    // this event performed only once.
                    if (di.bolPrintRequested)
                    {
                        // The copy count is stored on the document first and then passed to the
                        // print call.
                        di.PrintCopyNumber = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.SaleBillPrintCopy;

                        // Printing uses the actual document ID, not the six-digit shown number
                        // used in messages.
                        POS.Classes.POSSaleDoc.PrintOrDisplayBill(di.iActualDocID, di.PrintCopyNumber);
                    }
                }
                catch (Exception exAfterSave)
                {
                    // The bill is already saved, so the form is still reset below.
                    Msg.ShowError(exAfterSave.Message);
                    Program.Logger.LogException(exAfterSave);
                }
                // The confirmation uses the same padded shown number as the SMS.
                Msg.ShowInfo(
                    "The document with the number " + di.iShowDocID.ToString("000000") + " is saved successfully",
                    this.Handle);

                // Cleanup UIs
                CancelCurrentBill();
                // Leaves preview so the cleared form is back in entry mode for the next bill.
                SwitchBetweenInputPreview(false);
            }
            catch (Exception ex)
            {
                // Any exception from the credit check or save is shown and logged. The
                // bill is then not reset.
                Msg.ShowError(ex.Message);
                Program.Logger.LogException(ex);
            }
            finally
            {
                // Runs on every exit, including the early returns, so the wait cursor is never
                // left on.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Toggles between preview and entry. It sets _docMode, which SaveDocument checks to decide
        /// whether to generate the bill first. Entering preview locks the input panels, shows the
        /// cancel-preview button and animates save-and-print.
        /// </summary>
        private void SwitchBetweenInputPreview(bool bolPreview)
        {
            lbCancelPreview.Visible = bolPreview;
            
            gtlpInput.Enabled = !bolPreview;
            tlpInputDetails.Enabled = !bolPreview;
            
            if (bolPreview)
            {
                _docMode = DocMode.Preview;
                lbSavePrintDoc.StartAnimation();

                // The cash discount box becomes editable and gets focus only in preview and only
                // when it is visible.
                if (numApplyCashDiscount.Visible)
                {
                    numApplyCashDiscount.ReadOnly = false;
                    numApplyCashDiscount.Select();
                }
            }
            else
            {
                _docMode = DocMode.Entry;
                lbSavePrintDoc.StopAnimation();

                rcmbProducts.TextBox1.Focus();

                // Leaving preview makes the discount read-only again and resets it to 0.00.
                numApplyCashDiscount.ReadOnly = true;
                numApplyCashDiscount.Text = "0.00";
            }
        }

        /// <summary>
        /// Returns a list item pairing a ledger ID with its name. An unknown ID gets a placeholder
        /// name, for example "Ledger ID: 17", so the item is never left without text.
        /// </summary>
        private WELMERIO.Core.RUtil.MyItem GetMyItemLedgerElement(long iLedgerID, Dictionary<long, string> dicLedgerIDNameCollection)
        {
            if (dicLedgerIDNameCollection.ContainsKey(iLedgerID))
            {
                return new WELMERIO.Core.RUtil.MyItem(dicLedgerIDNameCollection[iLedgerID], iLedgerID);
            }
            else
            {
                return new WELMERIO.Core.RUtil.MyItem("Ledger ID: " + iLedgerID, iLedgerID);
            }
        }

        /// <summary>
        /// Builds an ID-to-name map for the given ledgers in one query. Key 0 is preloaded as "Cash
        /// Discount". Dictionary.Add throws ArgumentException if the query returns a ledger whose
        /// ID is 0.
        /// </summary>
        private Dictionary<long, string> GetLedgerIDNameCollection(long[] iarrLedgerIDs, WELMERIO.Shared.SQLClient.DBH dbh)
        {
            Dictionary<long, string> dic = new Dictionary<long, string>();

            // Populate with the cash discount dummy ledger
            dic.Add(0, "Cash Discount");

            if (iarrLedgerIDs == null || iarrLedgerIDs.Length == 0)
            {
                // A null or empty array returns only the cash discount entry and runs no query.
                return dic;
            }

            // Get the ledger names of the given ledgers
            System.Text.StringBuilder sbCmd = new StringBuilder("SELECT iLedgerID, vLedgerName FROM GLedger WHERE iLedgerID IN (");
            // The first ID is written without a separator and the rest with ", " before them. For
            // [3, 7, 9] this gives "IN (3, 7, 9) ORDER BY 1".
            sbCmd.Append(iarrLedgerIDs[0]);

            for (int i = 1; i < iarrLedgerIDs.Length; i++)
            {
                sbCmd.Append(", ");
                sbCmd.Append(iarrLedgerIDs[i]);
            }

            sbCmd.Append(") ORDER BY 1");

            string sCmd = sbCmd.ToString();

            DataTable dt = dbh.GetInitedDataTableObject(sCmd, true);

            foreach (DataRow dr in dt.Rows)
            {
                // Columns are read by position: 0 is iLedgerID and 1 is vLedgerName, as selected
                // above.
                dic.Add(System.Convert.ToInt64(dr[0]), dr[1].ToString());
            }

            return dic;
        }

        private void InitializeExchangeProductDiscounts(WELMERIO.Shared.SQLClient.DBH dbh, List<WELMERIO.Data.Structure.LIDataRow> lstLIDR, long iDocNo, int iItemSL)
        {
            // Clears the list first, so afterwards it holds only the discounts of this one item,
            // ordered by iSL.
            lstLIDR.Clear();

            string sCmd = string.Format("SELECT * FROM SaleDiscounts WHERE iDocNo={0} AND iItemSL={1} ORDER BY iSL;", iDocNo, iItemSL);

            DataTable dt = dbh.GetInitedDataTableObject(sCmd, true);

            for (int r = 0; r < dt.Rows.Count; r++)
            {
                // A null ledger ID reads as an empty string and is stored as 0.
                lstLIDR.Add(new WELMERIO.Data.Structure.LIDataRow(
                                                               System.Convert.ToInt32(dt.Rows[r]["iSL"]),
                                                               System.Convert.ToDouble(dt.Rows[r]["dPercent"]),
                                                               System.Convert.ToDouble(dt.Rows[r]["dAmount"]),
                                                               System.Convert.ToInt64(dt.Rows[r]["iLedgerID"].ToString().Length == 0 ? "0" : dt.Rows[r]["iLedgerID"].ToString()),
                                                               dt.Rows[r]["vBasedOn"].ToString()
                                                           )
                           );
            }
        }

        /// <summary>
        /// Loads one item's tax rows from SaleTaxes in iSL order. Unlike the discounts method, it
        /// does not clear the list, so the rows are appended to what it already holds.
        /// </summary>
        private void InitializeExchangeProductTaxes(WELMERIO.Shared.SQLClient.DBH dbh, List<WELMERIO.Data.Structure.LIDataRow> lstLIDR, long iDocNo, int iItemSL)
        {
            string sCmd = string.Format("SELECT * FROM SaleTaxes WHERE iDocNo={0} AND iItemSL={1} ORDER BY iSL;", iDocNo, iItemSL);

            DataTable dt = dbh.GetInitedDataTableObject(sCmd, true);
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                string sTaxTypeID, sLedgerID;
                sTaxTypeID = dt.Rows[r]["iTaxTypeID"].ToString();
                // Null tax type and ledger IDs both become "0" so Convert.ToInt64 does not fail.
                if (string.IsNullOrEmpty(sTaxTypeID)) sTaxTypeID = "0";

                sLedgerID = dt.Rows[r]["iLedgerID"].ToString();
                if (string.IsNullOrEmpty(sLedgerID)) sLedgerID = "0";

                lstLIDR.Add(new WELMERIO.Data.Structure.LIDataRow(
                                                               System.Convert.ToInt32(dt.Rows[r]["iSL"]),
                                                               System.Convert.ToDouble(dt.Rows[r]["dPercent"]),
                                                               System.Convert.ToDouble(dt.Rows[r]["dAmount"]),
                                                               System.Convert.ToInt64(sTaxTypeID),
                                                               System.Convert.ToInt64(sLedgerID),
                                                               dt.Rows[r]["vBasedOn"].ToString()
                                                            )
                           );
            }
        }

        /// <summary>
        /// Records the mode in _CurrentModeExchange, which StartBillGenAnimationIfApplicable reads.
        /// It also recolours the buttons: red for exchange mode. The add-to-grid button takes the
        /// header colour of the grid that new items will go to.
        /// </summary>
        private void SetSaleOrExchangeMode(bool bolExchangeMode)
        {
            _CurrentModeExchange = bolExchangeMode;

            if (bolExchangeMode)
            {
                lbExchange.BackColorDefault = Color.Red;
                lblExchangeBill.ForeColor = Color.Red;
                lbAddToGrid.BackColorDefault = dgvExchange.ColumnHeadersDefaultCellStyle.BackColor;
            }
            else
            {
                // Sale mode copies the hold-bill button's colours, so the exchange button looks
                // like the other command buttons.
                lbExchange.BackColorDefault = lbHoldBill.BackColor;
                lblExchangeBill.ForeColor = lblHoldBill.ForeColor;
                lbAddToGrid.BackColorDefault = dgvItems.ColumnHeadersDefaultCellStyle.BackColor;
            }
        }

        /// <summary>
        /// Derives every font from the configured base font and applies it across the form and the
        /// dialogs created so far. It also sets which header and panel items are visible, then
        /// makes the form borderless and maximised. Visible is set in finally, so the form is shown
        /// even after an error.
        /// </summary>
        private void SetControlPreference()
        {
            try
            {
                
                Font baseFont = POSRegSetting.Default.DefaultFont;

                // With a 10 pt base font this gives: bold at 10 pt, big at 14 pt, big bold at 16
                // pt, the icon font at 14 pt in lbSettings' family, and the grid-button font at 12
                // pt bold.
                Font boldFont = new Font(baseFont, FontStyle.Bold);
                Font bigFont = new Font(baseFont.FontFamily, baseFont.SizeInPoints + 4);
                Font bigBoldFont = new Font(baseFont.FontFamily, baseFont.SizeInPoints + 6, FontStyle.Bold);
                Font iconFont = new Font(lbSettings.Font.FontFamily, baseFont.SizeInPoints + 4);
                Font dgvbuttonFont = new Font(colAction.DefaultCellStyle.Font.FontFamily, baseFont.SizeInPoints + 2, FontStyle.Bold);

                Font = baseFont;

                ctxmnuSaleRowAction.Font = baseFont;

                lblPreviewBillPreview.Font = bigFont;
                lblPreviewCompanyName.Font = boldFont;
                dgvPreview.ColumnHeadersDefaultCellStyle.Font = boldFont;

                tlpPreviewTotals.Font = bigFont;

                // Dialogs still null get their font when created, as the tender dialog does in
                // SaveDocument.
                if (_frmChangePartyDialog != null) _frmChangePartyDialog.Font = this.Font;
                if (_frmChangeQtyDialog != null) _frmChangeQtyDialog.Font = this.Font;
                if (_frmChangeRateDialog != null) _frmChangeRateDialog.Font = this.Font;
                if (_frmChangeAgentDialog != null) _frmChangeAgentDialog.Font = this.Font;
                if (_frmExchangeBillDialog != null) _frmExchangeBillDialog.Font = this.Font;
                if (_frmExchangeProductDialog != null) _frmExchangeProductDialog.Font = this.Font;
                if (_frmUnholdBillDialog != null) _frmUnholdBillDialog.Font = this.Font;
                if (_frmHoldBillRefDialog != null) _frmHoldBillRefDialog.Font = this.Font;
                if (_frmTenderAmount != null) _frmTenderAmount.Font = this.Font;
                if (_frmDocSearch != null) _frmDocSearch.Font = this.Font;

                lblDateValue.Font = boldFont;
                lblDocLedger.Font = boldFont;
                lblPartyLedgerName.Font = boldFont;
                lblLocationName.Font = boldFont;

                lblProgress.Font = bigFont;

                lblTerminalName.Font = boldFont;
                lblUserID.Font = boldFont;

                lbCalculator.Font = iconFont;
                lbSettings.Font = iconFont;
                lbWinMinimize.Font = iconFont;
                lbWinClose.Font = iconFont;

                lbAddToGrid.Font = iconFont;
                lbHoldBill.Font = iconFont;
                lbCancelBill.Font = iconFont;
                lbExchange.Font = iconFont;

                lbCancelPreview.Font = iconFont;
                lbSaveDoc.Font = iconFont;
                lbSavePrintDoc.Font = iconFont;

                colAction.DefaultCellStyle.Font = dgvbuttonFont;
                colActionEx.DefaultCellStyle.Font = dgvbuttonFont;

                lblItemCount.Font = bigBoldFont;
                lblWelmerioTotalFigure.Font = bigBoldFont;
                lblNetTotalFigure.Font = bigBoldFont;

                lblHeadCapDocLedger.Visible = POSRegSetting.Default.ShowDocumentLedger;
                lblDocLedger.Visible = POSRegSetting.Default.ShowDocumentLedger;

                // The party name in the header and the party details panel are alternatives: the
                // header labels show only when the panel is hidden.
                lblHeadCapParty.Visible = !POSRegSetting.Default.ShowPartyDetailsPanel;
                lblPartyLedgerName.Visible = !POSRegSetting.Default.ShowPartyDetailsPanel;

                lblHeadCapLocation.Visible = POSRegSetting.Default.ShowStoreLocation;
                lblLocationName.Visible = POSRegSetting.Default.ShowStoreLocation;

                gtlpProductDetails.Visible = POSRegSetting.Default.ShowProductDetailsPanel;
                gtlpPartyDetails.Visible = POSRegSetting.Default.ShowPartyDetailsPanel;

                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;
            }
            catch (System.Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.Logger.LogException(ex);
            }
            finally
            {
                Visible = true;
            }
        }

        /// <summary>
        /// Gives an action-column cell its fixed button text and its tooltip.
        /// </summary>
        private void SetActionColumnButtonValue(DataGridViewCell dgvbc)
        {
            dgvbc.Value = "6";
            dgvbc.ToolTipText = "Click to get row action list";
        }

        // find the offset location from parent most control from current control
        private Point GetTopMostParentOffsetLocation(Control ctrl, Point pntLocation)
        {
            // Adds the location of the control and of each parent up to the top, turning a local
            // point into one offset by the whole chain. A point (10, 5) in a panel at (20, 30) on
            // a form at (100, 50) becomes (130, 85).
            while (ctrl != null)
            {
                pntLocation.Offset(ctrl.Location.X, ctrl.Location.Y);
                ctrl = ctrl.Parent;
            }
            return pntLocation;
        }

        /// <summary>
        /// Centres ctrl over ctrlBack with integer division, then offsets by ctrlBack's parent
        /// chain. When ctrl is larger, the offsets are negative.
        /// </summary>
        private Point GetControlCenterLocation(Control ctrlBack, Control ctrl)
        {
            Point pntText = new Point((ctrlBack.Width - ctrl.Width) / 2,
                                      (ctrlBack.Height - ctrl.Height) / 2);
            pntText = GetTopMostParentOffsetLocation(ctrlBack, pntText);
            return pntText;
        }

        /// <summary>
        /// Sums quantities in the sale grid only; exchange rows are not counted. The default
        /// ToString is used, so 1.5 + 2 shows "3.5".
        /// </summary>
        private void RefreshQtyTotal()
        {
            double dQtyTotal = 0;
            
            for (int iRow = 0; iRow < dgvItems.RowCount; iRow++)
            {
                dQtyTotal += WELMERIO.Core.RUtil.MyCore.GetDouble(dgvItems[GridIndex.Qty, iRow].FormattedValue);
            }
            
            lblItemCount.Text = dQtyTotal.ToString();
        }

        /// <summary>
        /// The welmerio total is the sum of sale amounts minus the sum of exchange amounts. It can go
        /// negative, for example 500 - 700 = -200.00.
        /// </summary>
        private void RefreshAmountTotal()
        {
            double dAmountTotal = 0;
            
            for (int iRow = 0; iRow < dgvItems.RowCount; iRow++)
            {
                dAmountTotal += WELMERIO.Core.RUtil.MyCore.GetDouble(dgvItems[GridIndex.Amount, iRow].FormattedValue);
            }

            for (int iRow = 0; iRow < dgvExchange.RowCount; iRow++)
            {
                dAmountTotal -= WELMERIO.Core.RUtil.MyCore.GetDouble(dgvExchange[GridIndex.Amount, iRow].FormattedValue);
            }

            lblWelmerioTotalFigure.Text = dAmountTotal.ToString("0.00");
        }

        /// <summary>
        /// Shows the configuration dialog and, only when it is accepted, reapplies fonts and
        /// reloads the sale ledger, party and store location. Any of the three that is missing
        /// marks configuration as pending and disables bill input. Layout is suspended and resumed,
        /// and the connection is closed, in finally.
        /// </summary>
        private void PerformConfiguration()
        {
            // get the option list
            ConfigurationDialogForm pcd = new ConfigurationDialogForm();
  
            if (pcd.ShowDialog(this) != DialogResult.OK) return;

            // Drops the tender ledger cache so the next save reads the possibly changed tender
            // ledger IDs.
            _dtTenderPartyLedgerCache = null;

            gtlpDatePanel.SuspendLayout();

            SetControlPreference();

            Shared.SQLClient.DBH dbh = null;
            bool bolEnableAllOps = false;
            try
            {
                dbh = new WELMERIO.Shared.SQLClient.DBH("Config Init", true);

                DataTable dt = POS.Classes.POSSaleDoc.GetSettingSaleLedgerDT(dbh);

                // Each of the three lookups is checked on its own. bolEnableAllOps ends up true
                // when any one is missing, and the rest still load.
                if (dt == null || dt.Rows.Count == 0)
                {
                    bolEnableAllOps = true;
                }
                else
                {
                    lblDocLedger.Text = dt.Rows[0][0].ToString();
                }

                dt = POS.Classes.POSSaleDoc.GetSelectedPartyLedgerDT(dbh, POSSetting.Default.PartyLedgerID);

                if (dt == null || dt.Rows.Count == 0)
                {
                    bolEnableAllOps = true;
                }
                else
                {
                    DisplayPartyDetails(dt);
                }

                dt = POS.Classes.POSSaleDoc.GetSettingStoreLocationDT(dbh);

                if (dt == null || dt.Rows.Count == 0)
                {
                    bolEnableAllOps = true;
                }
                else
                {
                    lblLocationName.Text = dt.Rows[0][0].ToString();
                }

                if (bolEnableAllOps)
                {
                    lblProgress.Text = "Configuration Pending!";
                }
                else
                {
                    // When everything is configured, the progress label shows the form's title.
                    lblProgress.Text = Text;
                }

                // Save-and-print is offered only when the bill template path is non-empty and the
                // file exists.
                lbSavePrintDoc.Visible = POSRegSetting.Default.POSBillTemplate.Length > 0 && File.Exists(POSRegSetting.Default.POSBillTemplate);

                // Input is enabled only when no lookup came back empty.
                EnableDisablePrepareInput(!bolEnableAllOps);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.Logger.LogException(ex);
            }
            finally
            {
                gtlpDatePanel.ResumeLayout();

                if (dbh != null) dbh.CloseConnection();
            }
        }

        /// <summary>
        /// Focuses the box and selects its text. The box is then handed to the highlight timer
        /// through its Tag before the timer starts.
        /// </summary>
        private void SelectWithAnimation(TextBox txt)
        {
            txt.Focus();
            txt.SelectAll();
            // timer for visibility
            tmrHighlightTagControl.Tag = txt;
            tmrHighlightTagControl.Enabled = true;
        }

        private void StartBillGenAnimationIfApplicable()
        {
            // Animates the generate-bill button only in sale mode, when the product box is focused
            // and empty and the sale grid has at least one row.
            if (rcmbProducts.TextBox1.Focused && rcmbProducts.Text1.Length == 0 && 
                !_CurrentModeExchange && dgvItems.Rows.Count > 0)
            {
                lbGenBill.StartAnimation();
            }
        }

        private void HighlightGridRow(int iRowIndex, DataGridView dgvItemOrExchange)
        {
            // Moves the current cell to the row's quantity column and scrolls so that row is the
            // first one shown.
            dgvItemOrExchange.CurrentCell = dgvItemOrExchange.Rows[iRowIndex].Cells[GridIndex.Qty];
            dgvItemOrExchange.FirstDisplayedScrollingRowIndex = iRowIndex;

            // Product details are shown explicitly here only for the first row.
            if (iRowIndex == 0)
            {
                DisplayProductDetails(iRowIndex, dgvItemOrExchange);
            }
        }

        /// <summary>
        /// Clears the input area for the next scan, makes rate read-only and focuses the product
        /// box. The product box Tag must be null or a DataTable, because it is cast, disposed and
        /// then set to null.
        /// </summary>
        private void PrepareNewBarcodeScanMode()
        {
            // reset the input area for a new barcode scan
            rcmbProducts.Text1 = "";
            rcmbProducts.Enabled = true;
            
            numQty.Text = "";
            txtUnit.Text = "";
            numRate.Text = "";
            numRate.ReadOnly = true;

            // set focus for the next input
            rcmbProducts.TextBox1.Focus();
            
            // release the dgv memory from prev. load
            if (rcmbProducts.Tag != null)
            {
                ((DataTable)rcmbProducts.Tag).Dispose();
            }
            
            // set the source object of DGV equal to null
            rcmbProducts.Tag = null;
        }

        /// <summary>
        /// Enables or disables all input and command areas together. Enabling also puts the form in
        /// entry mode and focuses the product box.
        /// </summary>
        private void EnableDisablePrepareInput(bool bolEnableAndPrepare)
        {
            gtlpInput.Enabled = bolEnableAndPrepare;
            gtlpDocCommands.Enabled = bolEnableAndPrepare;
            dgvItems.Enabled = bolEnableAndPrepare;
            gtlpSaveCommands.Enabled = bolEnableAndPrepare;

            // If the input is enabled prepare it
            if (bolEnableAndPrepare)
            {
                _docMode = DocMode.Entry;
                rcmbProducts.TextBox1.Focus();
            }
        }

        /// <summary>
        /// Reloads the product cache and resizes the virtual product grid to match.
        /// </summary>
        private void ReloadFirstPageProductCache()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                _productCache.ReloadCache();

                SetVirtualProductGridRow(_productCache.TotalRecordExists);

                // highlight the first row only when records were loaded into memory.
                if (_productCache.TotalRecordExists > 0)
                {
                    // Selecting cell [0, 0] is guarded because on an empty grid it would throw.
                    rcmbProducts.DataGridsObject[0, 0].Selected = true;
                }
            }
            catch (System.Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.Logger.LogException(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void SetVirtualProductGridRow(int iRowCount)
        {
            DataGridView dgv = rcmbProducts.DataGridsObject;
            // The flag is true only while the rows are cleared and recounted. If Clear or RowCount
            // throws, it stays true.
            _bolDoNotReloadProductCacheValue = true;
            dgv.Rows.Clear();
            // Setting RowCount sets how many rows the product grid shows, matching the cache's
            // record count.
            dgv.RowCount = iRowCount;
            _bolDoNotReloadProductCacheValue = false;
        }

        private void ClearProductDetailsDisplay()
        {
            // Empties every product detail label shown for the current row.
            lblDispProduct.Text = "";
            lblDispGroup.Text = "";
            lblDispCategory.Text = "";
            lblDispMRP.Text = "";
            lblDispPID.Text = "";
            lblDispAgent.Text = "";
            lblDispDescription.Text = "";
        }
    }
}
