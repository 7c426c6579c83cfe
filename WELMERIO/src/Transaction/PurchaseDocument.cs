/*
 * Runs the purchase document form's event side. Background workers load a stock balance, look for
 * a duplicate reference number, print barcode labels, and save, update or delete the document away
 * from the UI thread. Their RunWorkerCompleted handlers then update the form on the UI thread.
 * After a save, update or delete, the completion handler may show the party adjustment dialog and
 * print, then resets or reloads the form and restarts bgwLoadControlData with a dictionary of the
 * controls to refresh. Tab and GST handlers rebuild the journal, discount/tax and additional data
 * views, recomputing row taxes and totals when reverse charge is toggled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.PrintSupport;
using WELMERIO.Data.Structure;
using WELMERIO.Report.Reconciliation;
using WELMERIO.Report.TaxReports;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;
using static WELMERIO.Core.Util.StructProvider;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseDoc : Core.Util.Forms.FormExtended
    {
        #region Events

        #region Background Workers

        /// <summary>
        /// Shows the stock balance for the location of the product row that asked for it, converted
        /// from the base quantity into the row's main unit. Worker errors are only logged, and the
        /// info labels keep their previous text.
        /// </summary>
        private void bgwProductBalByLocation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Program.LogEvent(e.Error.Message, REventType.iTError,
                            MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return;
            }
            ProductBalByLocation pblResult = (ProductBalByLocation)e.Result;
            // The lookup ran in the background, so the user may have moved to another row by now;
            // a result for a row that is no longer current is dropped rather than shown against
            // the wrong product.
            if (dgvProducts.CurrentRow == null || pblResult.GridRowIndex != dgvProducts.CurrentRow.Index)
            { return; }
            MyItem miUnit = dgvProducts[PDC.MainUnit, pblResult.GridRowIndex].Value as MyItem;
            // Without a unit item in the row there is no conversion factor, so nothing is shown.
            if (miUnit == null)
            { return; }
            // The balance is divided by the unit's ConvF and rounded to three places; for example
            // a balance of 25 with ConvF 12 gives 2.083, shown as "2.083" followed by the unit
            // name.
            double dblBalance = Math.Round(pblResult.Balance / miUnit.GetDicDoubleValue("ConvF"), 3);
            lblInfoStoreLevel.Text = dgvProducts[PDC.Location, pblResult.GridRowIndex].FormattedValue.ToString() + " b/d";
            lblInfoStoreLevel.Visible = true;
            lblInfoStoreVal.Text = string.Format("{0} {1}", dblBalance, miUnit.MyString);
            lblInfoStoreVal.Visible = true;
        }

        private void bgwCheckSimilarDocExist_DoWork(object sender, DoWorkEventArgs e)
        {
            Dictionary<string, string> dicArgs = (Dictionary<string, string>)e.Argument;
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendLine("SELECT TOP 1 iDocNo, iShowID");
            sbQuery.AppendLine("FROM PurchaseBill");
            sbQuery.AppendLine("WHERE iDocNo != @iDocNo AND ");
            sbQuery.AppendLine("      vRefNo = @vRefNo AND ");
            sbQuery.AppendLine("      iCRLedgerID = @iCRLedgerID");
            // With TOP 1, sorting by iShowID descending picks the match with the highest display
            // number when several exist.
            sbQuery.AppendLine("ORDER BY iShowID DESC");
            SqlCommand sqlCmd = new SqlCommand(sbQuery.ToString());
            sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = dicArgs["@iDocNo"];
            sqlCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = dicArgs["@vRefNo"];
            sqlCmd.Parameters.Add("@iCRLedgerID", SqlDbType.BigInt).Value = dicArgs["@iCRLedgerID"];
            DataTable dtResult = null;
            using (DBH dBase = new DBH(true))
            {
                dtResult = dBase.GetInitedDataTableObject(sqlCmd, true);
            }
            if (dtResult.Rows.Count > 0)
            {
                // @iDocNo is overwritten with the match's internal ID so the completion handler
                // can load that document; the caller's own ID is not kept.
                dicArgs["@iDocNo"] = dtResult.Rows[0]["iDocNo"].ToString();
                dicArgs.Add("@iShowID", dtResult.Rows[0]["iShowID"].ToString());
            }
            else
            {
                // An empty @iShowID tells the completion handler that no duplicate was found.
                dicArgs.Add("@iShowID", "");
            }
            e.Result = dicArgs;
        }

        /// <summary>
        /// Acts on the duplicate check only if it still applies. Worker errors are ignored. The
        /// result is also dropped if the form is in read mode, or if the reference number or party
        /// changed after the check was started. If a duplicate exists, the user may discard the
        /// current document and open the other one.
        /// </summary>
        private void bgwCheckSimilarDocExist_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            { return; }
            try
            {
                Dictionary<string, string> dicResult = (Dictionary<string, string>)e.Result;
                string sRefNo = txtRefNo.Text.Trim();
                string sPartyID = GetCurrentPartyLedgerID().ToString();
                if (_fmCurrentFormMode == FormMode.ReadRecord || sRefNo != dicResult["@vRefNo"] || sPartyID != dicResult["@iCRLedgerID"])
                { return; }
                // The checked reference and party are recorded even when no duplicate was found,
                // since the check itself completed for this pair.
                _sLastRefNoCheckedForExistence = sRefNo;
                _sLastPartyIDCheckedForExistence = sPartyID;
                string sValue = dicResult["@iShowID"];
                if (sValue.Length == 0)
                { return; }
                long iShowID = Convert.ToInt64(sValue);
                StringBuilder sbMsg = new StringBuilder();
                sbMsg.Append("Similar Purchase Document exist with the document number ");
                // The display number is padded to six digits, so 42 appears as 000042.
                sbMsg.AppendFormat("{0} \r\n", iShowID.ToString("000000"));
                sbMsg.AppendLine("for the same party with the same reference number");
                // While the discount or tax dialog is open, only a warning is shown and the
                // navigation question is never asked.
                if ((_frmDiscDialog != null && _frmDiscDialog.Visible) || (_frmTaxDialog != null && _frmTaxDialog.Visible))
                {
                    sValue = sbMsg.ToString();
                    Msg.ShowWarning(sValue);
                    return;
                }
                sbMsg.AppendLine("");
                sbMsg.AppendLine("Do you want to discard the current document and navigate to that document?");
                sValue = sbMsg.ToString();
                // No and Cancel both keep the current document; only Yes leads to navigation.
                if (Msg.AskQuestion(sValue, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                { return; }
                // The tab control is re-enabled natively, and the form is switched to read mode
                // before loading, so the found document opens in read mode.
                NativeMethods.SetNativeEnabled(true, tabControl.Handle);
                txtDocNo.Select();
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();
                sValue = dicResult["@iDocNo"];
                // The internal document ID, not the six-digit display number, is used to load the
                // record.
                long iDocID = Convert.ToInt64(sValue);
                LoadDocumentByDocumentID(iDocID, true);
                cmdAdd.Focus();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Builds the barcode label buffer for the saved document from the database, using the
        /// company's label column setting. It then sends the buffer to the Godex print routine with
        /// the per-user label length, darkness, speed, mode, gap and black mark settings.
        /// </summary>
        private void bgwWinModeBarcodePrint_DoWork(object sender, DoWorkEventArgs e)
        {
            long iDocID = e.Argument.GetLong();
            string sPrintBuffer = string.Empty;
            string sPrinterName;
            using (DBH dBase = new DBH(true))
            {
                sPrintBuffer = DataPrinting.GetPurchaseDocItemBarcodePrintBuffer(
                                            iDocID, dBase, CachedCompanySetting.Default.BarcodeLabelColumn);
            }
            // An empty per-user barcode printer name falls back to the system default printer.
            if (PrinterSetting.HKCU.BarcodePrinterName.Length == 0)
            {
                sPrinterName = DataPrinting.GetDefaultPrinterName();
            }
            else
            {
                sPrinterName = PrinterSetting.HKCU.BarcodePrinterName;
            }
            WinBarcodePrint.GodexBarcodePrint(new PrintWinBarcodeCommand(sPrinterName, sPrintBuffer,
                        PrinterSetting.HKCU.BarcodePrintLabelLength, PrinterSetting.HKCU.BarcodePrintDarkness,
                        PrinterSetting.HKCU.BarcodePrintSpeed, PrinterSetting.HKCU.BarcodePrintMode,
                        PrinterSetting.HKCU.BarcodePrintGap, PrinterSetting.HKCU.BarcodePrintBlackMark));
        }

        /// <summary>
        /// Only failures are handled here: the user sees the error, and the log also gets the inner
        /// exception's message when there is one.
        /// </summary>
        private void bgwWinModeBarcodePrint_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Msg.ShowError("Barcode Printing Error\r\n" + e.Error.Message);
                StringBuilder sbLog = new StringBuilder(e.Error.Message);
                if (e.Error.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(e.Error.InnerException.Message);
                }
                Program.LogEvent(sbLog.ToString(), REventType.iTError,
                            MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Saves the new document in the background. e.Result is set only when the save reports
        /// success, so a failed save without an exception arrives at the completion handler as a
        /// null result.
        /// </summary>
        private void bgwSaveNewDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            TranDocData tddData = e.Argument as TranDocData;
            if (DocDBOperation.SaveNewTransactionDocument(tddData))
            {
                e.Result = tddData;
            }
        }

        /// <summary>
        /// Finishes a new-document save on the UI thread. An error from DoWork is rethrown into the
        /// catch block, so display, logging and re-enabling the form share one path. In single
        /// document mode the form closes with OK. Otherwise it is reset for the next document and
        /// its control data is reloaded in the background.
        /// </summary>
        private void bgwSaveNewDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                { throw e.Error; }
                TranDocData tddData = e.Result as TranDocData;
                // Null result means the save returned false; the progress message is reset and the
                // form stays as it is, with no further message.
                if (tddData == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }
                string sAdjustMsg = string.Empty;
                // Party adjustment is offered only when the save produced an adjustable
                // transaction and the company setting allows it. The dialog is created once and
                // reused on later saves.
                if (tddData.PartyAdjustableTranID > 0 && CachedCompanySetting.Default.PurchaseEnablePartyAdjustment)
                {
                    if (_frmPartyAdj == null)
                    {
                        _frmPartyAdj = new PartyAdjustmentDialog();
                    }
                    _frmPartyAdj.SetPartyAdjustmentData(tddData.PartyAdjustableTranID, tddData.dteDocDate, chkConfirmation.Checked);
                    // The adjustment text is appended to the confirmation message only when the
                    // dialog returns OK with a positive adjusted total, formatted to two decimals.
                    if (_frmPartyAdj.ShowDialog(this) == DialogResult.OK && _frmPartyAdj.TotalAdjustedAmount > 0)
                    {
                        sAdjustMsg = string.Format(" and \r\n{0} document adjusted with total value {1:0.00}",
                                                    _frmPartyAdj.TotalDocAdjusted, _frmPartyAdj.TotalAdjustedAmount);
                    }
                }
                if (tddData.bolPrintRequested)
                {
                    // When barcode printing is enabled for purchase bills, the print request
                    // prints barcode labels instead of the voucher.
                    if (CachedCompanySetting.Default.PurchaseBillBarcodePrintEnabled)
                    {
                        PrintBarcode(tddData.iActualDocID, false);
                    }
                    else
                    {
                        PrintVoucher(tddData.iActualDocID, false);
                    }
                }
                UpdateAutoCompleteSources();
                if (chkConfirmation.Checked)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Msg.ShowInfo("The Document No. " + string.Format("{0:000000}", tddData.iShowDocID) + " is saved" + sAdjustMsg);
                }
                if (_bolSingleDocMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                // The chosen document ledger ID, taken from the combo's Text3, is kept in
                // _iLastUsedDocLedgerID when document-level ledgers are enabled.
                if (_bolDocLevelLedgerEnabled)
                {
                    _iLastUsedDocLedgerID = Convert.ToInt64(rcmbDocumentLedger.Text3);
                }
                PrepareComponentsCurrentMode();
                // "AUTO" marks the document number as not yet assigned for the next new document.
                txtDocNo.Text = "AUTO";
                lblDocIDDisplay.Text = "";
                tabControl.SelectTab(tbpProductDetails);
                Dictionary<TranDocControl, object> dicLoadControls = new Dictionary<TranDocControl, object>();
                // Ledger balance controls are reloaded only when a balance display mode is active.
                // Product data is reloaded only when product balances are shown. FormMode is
                // always passed so the loader knows the current mode.
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    dicLoadControls.Add(TranDocControl.AllLedger, 0);
                    dicLoadControls.Add(TranDocControl.PartyLedger, 0);
                    dicLoadControls.Add(TranDocControl.DocumentLedger, 0);
                    dicLoadControls.Add(TranDocControl.CashLedger, 0);
                }
                if (_bolShowProductBalance)
                {
                    dicLoadControls.Add(TranDocControl.Product, 0);
                }
                dicLoadControls.Add(TranDocControl.FormMode, _fmCurrentFormMode);
                bgwLoadControlData.RunWorkerAsync(dicLoadControls);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbLog = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbLog.ToString(), REventType.iTError,
                            MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                // On failure the form is natively re-enabled and activated, and the cursor and
                // progress message are reset, so the user can retry.
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Updates the existing document in the background. As with saving, e.Result is set only
        /// when the update reports success.
        /// </summary>
        private void bgwUpdateDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            TranDocData tddData = e.Argument as TranDocData;
            if (DocDBOperation.UpdateTransactionDocument(tddData))
            {
                e.Result = tddData;
            }
        }

        /// <summary>
        /// Finishes an update in the same way as a new save, except that the form is not reset for
        /// a new entry. The updated document is reloaded in read mode using its internal ID.
        /// </summary>
        private void bgwUpdateDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                { throw e.Error; }
                TranDocData tddData = e.Result as TranDocData;
                if (tddData == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }
                string sAdjustMsg = string.Empty;
                if (tddData.PartyAdjustableTranID > 0 && CachedCompanySetting.Default.PurchaseEnablePartyAdjustment)
                {
                    if (_frmPartyAdj == null)
                    {
                        _frmPartyAdj = new PartyAdjustmentDialog();
                    }
                    _frmPartyAdj.SetPartyAdjustmentData(tddData.PartyAdjustableTranID, tddData.dteDocDate, chkConfirmation.Checked);
                    if (_frmPartyAdj.ShowDialog(this) == DialogResult.OK && _frmPartyAdj.TotalAdjustedAmount > 0)
                    {
                        sAdjustMsg = string.Format(" and \r\n{0} document adjusted with total value {1:0.00}",
                                                    _frmPartyAdj.TotalDocAdjusted, _frmPartyAdj.TotalAdjustedAmount);
                    }
                }
                if (tddData.bolPrintRequested)
                {
                    if (CachedCompanySetting.Default.PurchaseBillBarcodePrintEnabled)
                    {
                        PrintBarcode(tddData.iActualDocID, false);
                    }
                    else
                    {
                        PrintVoucher(tddData.iActualDocID, false);
                    }
                }
                UpdateAutoCompleteSources();
                if (chkConfirmation.Checked)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Msg.ShowInfo("The Document No. " + string.Format("{0:000000}", tddData.iShowDocID) + " is updated" + sAdjustMsg);
                }
                // In single document mode the progress message and cursor are reset before the
                // form closes with OK.
                if (_bolSingleDocMode)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Cursor.Current = Cursors.Default;
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                // Read mode is set before PrepareComponentsCurrentMode, so the controls are
                // prepared for viewing the reloaded document.
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareComponentsCurrentMode();
                LoadDocumentByDocumentID(tddData.iActualDocID, true);
                tabControl.SelectTab(tbpProductDetails);
                Dictionary<TranDocControl, object> dicLoadControls = new Dictionary<TranDocControl, object>();
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    dicLoadControls.Add(TranDocControl.AllLedger, 0);
                    dicLoadControls.Add(TranDocControl.PartyLedger, 0);
                    dicLoadControls.Add(TranDocControl.DocumentLedger, 0);
                    dicLoadControls.Add(TranDocControl.CashLedger, 0);
                }
                if (_bolShowProductBalance)
                {
                    dicLoadControls.Add(TranDocControl.Product, 0);
                }
                dicLoadControls.Add(TranDocControl.FormMode, _fmCurrentFormMode);
                bgwLoadControlData.RunWorkerAsync(dicLoadControls);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbLog = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbLog.ToString(), REventType.iTError,
                            MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletes the document whose ID is in the argument, passing the batch-enabled flag and the
        /// current user's ID. No result is set; success is signalled only by the absence of an
        /// error.
        /// </summary>
        private void bgwDeleteDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            DocDBOperation.DeleteDocument(Convert.ToInt64(e.Argument), DocumentType.Purchase,
                                            _bolDocumentBatchEnabled, Program.CurrentUser.UserID);
        }

        /// <summary>
        /// Finishes a delete. The deleted number is read from txtDocNo before the form is reset,
        /// and it is written back after PrepareComponentsCurrentMode. This lets NavigateRecord move
        /// to the next document after the deleted number, or to the last one.
        /// </summary>
        private void bgwDeleteDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                { throw e.Error; }
                string sDocNo = txtDocNo.Text;
                Program.MDI.SetProgressMsg("Ready", false);
                if (chkConfirmation.Checked)
                {
                    Msg.ShowInfo("The document No. " + sDocNo + " is deleted");
                }
                if (_bolSingleDocMode)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Cursor.Current = Cursors.Default;
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareComponentsCurrentMode();
                txtDocNo.Text = sDocNo;
                NavigateRecord(RecordNavigation.MoveNextOrLast, false);
                tabControl.SelectTab(tbpProductDetails);
                Dictionary<TranDocControl, object> dicLoadControls = new Dictionary<TranDocControl, object>();
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    dicLoadControls.Add(TranDocControl.AllLedger, 0);
                    dicLoadControls.Add(TranDocControl.PartyLedger, 0);
                    dicLoadControls.Add(TranDocControl.DocumentLedger, 0);
                    dicLoadControls.Add(TranDocControl.CashLedger, 0);
                }
                if (_bolShowProductBalance)
                {
                    dicLoadControls.Add(TranDocControl.Product, 0);
                }
                dicLoadControls.Add(TranDocControl.FormMode, _fmCurrentFormMode);
                bgwLoadControlData.RunWorkerAsync(dicLoadControls);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // Only the inner exception's message is logged here; the outer message is shown to
                // the user.
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError,
                                MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion Background Workers

        #region Form Related

        #region -> For Making Changes in Layout

        /// <summary>
        /// One-shot timer: the form is selected once, then the timer turns itself off so later
        /// ticks do nothing.
        /// </summary>
        private void tmrActivateForm_Tick(object sender, EventArgs e)
        {
            Select();
            tmrActivateForm.Enabled = false;
        }

        #endregion -> For Making Changes in Layout

        #region -> Miscellaneous

        /// <summary>
        /// Fills the tab pages when they are selected. In read mode, the journal and additional
        /// data tabs load from the database for the document in txtDocNo.Tag. Each tab's Tag then
        /// stores the ID it shows, so selecting it again for the same document does no query. In
        /// new or edit mode, the views are rebuilt from the current grids.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                if (e.TabPage == tbpJournal)
                {
                    long iDocID = txtDocNo.Tag.GetLong();
                    long iViewDocID = tbpJournal.Tag.GetLong();
                    // An ID below 1 means no document is loaded; an ID equal to the cached one
                    // means the view is already current.
                    if (iDocID < 1 || iDocID == iViewDocID)
                    { return; }
                    using (DBH dBase = new DBH(true))
                    {
                        DocumentMethods.SetReadModeJournalViewData(
                                                            dgvJournalView, JDC, dBase, iDocID, DocumentType.Purchase, true);
                    }
                    tbpJournal.Tag = iDocID;
                }
                else if (e.TabPage == tbpAdditional)
                {
                    long iDocID = txtDocNo.Tag.GetLong();
                    long iViewDocID = tbpAdditional.Tag.GetLong();
                    if (iDocID < 1 || iDocID == iViewDocID)
                    { return; }
                    using (DBH dBase = new DBH(true))
                    {
                        DocumentMethods.InitDynamicFieldForExisting(
                                    dgvfiAdditionalData, dBase, _iAdditionalDataTemplateID, iDocID, DocumentType.Purchase, true);
                    }
                    tbpAdditional.Tag = iDocID;
                }
                // Read mode returns here, so the edit-mode rebuilding below never runs while a
                // saved document is shown.
                return;
            }
            if (e.TabPage == tbpJournal)
            {
                using (DBH dBase = new DBH(true))
                {
                    // The discount/tax grid is rebuilt from the product rows first, because the
                    // journal view reads from it.
                    DocumentMethods.RefreshDiscountTaxGrid(dgvProducts, dgvDiscountTax, PDC, DTC, dBase);
                }
                long iPartyLedgerID = GetCurrentPartyLedgerID();
                Dictionary<long, double> dicAddedLedgers = new Dictionary<long, double>();
                // The RCM payable amount is added as an extra journal ledger only when that ledger
                // exists, reverse charge is ticked and the amount is non-zero. The round-off
                // amount is added only when its ledger exists and the amount is non-zero.
                if (_iRCMPayableLedgerID > 0 && chkRCMApplicable.Checked && numRCMAmount.Value != 0)
                {
                    dicAddedLedgers.Add(_iRCMPayableLedgerID, numRCMAmount.Value);
                }
                if (_iRoundOffLedgerID > 0 && numRoundOffAmount.Value != 0)
                {
                    dicAddedLedgers.Add(_iRoundOffLedgerID, numRoundOffAmount.Value);
                }
                using (DBH dBase = new DBH(true))
                {
                    DocumentMethods.ShowJournalView(dgvJournalView, dgvProducts, dgvDiscountTax, dgvTermDetails,
                                dicAddedLedgers, lblNetBalanceAmount, iPartyLedgerID, dBase, _bolInclusiveTaxDocument,
                                PDC, DTC, TDC, JDC, true, false, true, true, false);
                }
                return;
            }
            if (e.TabPage == tbpDiscTax)
            {
                using (DBH dBase = new DBH(true))
                {
                    DocumentMethods.RefreshDiscountTaxGrid(dgvProducts, dgvDiscountTax, PDC, DTC, dBase);
                }
            }
            else if (e.TabPage == tbpAdditional)
            {
                // Dynamic fields are created only when a template is set and the grid is still
                // empty, so values already entered survive switching tabs.
                if (_iAdditionalDataTemplateID > 0 && dgvfiAdditionalData.RowCount == 0)
                {
                    using (DBH dBase = new DBH(true))
                    {
                        DocumentMethods.InitDocumentDynamicFieldForNew(
                                 dgvfiAdditionalData, dBase, _iAdditionalDataTemplateID, DocumentType.Purchase, true);
                    }
                }
            }
        }

        #endregion -> Miscellaneous

        #region -> Totaling Related

        /// <summary>
        /// Enter moves focus to the next top input control. The key press is suppressed so the
        /// focused control does not also handle the Enter.
        /// </summary>
        private void TopInputControls_SelectNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextTopInuptControl(ActiveControl);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// In read mode the totals are loaded, not edited, so text changes there must not recompute
        /// the term total.
        /// </summary>
        private void TotalFieldTextChange_DiscountOrTax(object sender, EventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            { return; }
            UpdateTermTotalWithNetTotal();
        }

        private void DGV_MyItemComboIssueResolve_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }

        #endregion -> Totaling Related

        #region -> For Handling User Preference Changes

        /// <summary>
        /// Font preference changes restyle the form at once.
        /// </summary>
        private void PreferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        #endregion -> For Handling User Preference Changes

        #endregion Form Related

        #region Other Mics Control's Related

        #region -> cmdInfoPanelController

        /// <summary>
        /// Cycles the info panel through the states N, H, M and X in that order. Any other tag
        /// value restarts the cycle at N.
        /// </summary>
        private void cmdInfoPanelController_Click(object sender, EventArgs e)
        {
            string sActiveState = cmdInfoPanelController.Tag.ToString();
            if (sActiveState == "N")
            {
                sActiveState = "H";
            }
            else if (sActiveState == "H")
            {
                sActiveState = "M";
            }
            else if (sActiveState == "M")
            {
                sActiveState = "X";
                // When entering X, the product, group and category labels are reset to "-" and the
                // batch grid is hidden unless they already describe the current row's product.
                if (dgvProducts.CurrentRow == null || dgvProducts.CurrentRow.Cells[PDC.Product].FormattedValue.ToString() != lblInfoProdNameVal.Text)
                {
                    lblInfoProdNameVal.Text = "-";
                    lblInfoGroupVal.Text = "-";
                    lblInfoCategoryVal.Text = "-";
                    dgvBatchInfo.Visible = false;
                }
            }
            else
            {
                sActiveState = "N";
            }
            LoadInfoPanelState(sActiveState);
        }

        #endregion -> cmdInfoPanelController

        #region -> Additional Data

        /// <summary>
        /// Leaving the additional data grid in edit mode passes focus on from the tab page after
        /// it. In read mode the grid is left as it is.
        /// </summary>
        private void dgvfiAdditionalData_RequestedToLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            { return; }
            FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpAdditional) + 1);
        }

        #endregion -> Additional Data

        #region -> Invalid Selection Timer Based

        /// <summary>
        /// One-shot timer: it returns the current cell to the barcode search column of the same
        /// row. It then copies that column's back colour from the grid's new row onto the cell.
        /// </summary>
        private void tmrReselectRowBarcode_Tick(object sender, EventArgs e)
        {
            tmrReselectRowBarcode.Enabled = false;
            if (dgvProducts.CurrentCell == null)
            { return; }
            dgvProducts.CurrentCell = dgvProducts[PDC.BarcodeSearch, dgvProducts.CurrentCell.RowIndex];
            dgvProducts.CurrentCell.Style.BackColor = dgvProducts[PDC.BarcodeSearch, dgvProducts.NewRowIndex].Style.BackColor;
        }

        #endregion -> Invalid Selection Timer Based

        #endregion Other Mics Control's Related

        #region Journal GST Related

        /// <summary>
        /// Explains the invoice type currently shown on the label.
        /// </summary>
        private void lblInvoiceType_Click(object sender, EventArgs e)
        {
            DocumentMethods.ShowInvoiceTypeMsg(lblInvoiceType.Text);
        }

        /// <summary>
        /// Explains the point of supply currently shown on the label.
        /// </summary>
        private void lblPointOfSupply_Click(object sender, EventArgs e)
        {
            DocumentMethods.ShowPointOfSaleMsg(lblPointOfSupply.Text);
        }

        private void lblTaxSchemeComposite_Click(object sender, EventArgs e)
        {
            Msg.ShowInfo("This transaction was made with Composition Taxable Person");
        }

        /// <summary>
        /// Lets the user update the party's GSTIN, only when a party is selected and the party
        /// combo's TagInt1 is 1.
        /// </summary>
        private void lblUpdatePartyGSTIN_Click(object sender, EventArgs e)
        {
            long iPartyLedgerID = GetCurrentPartyLedgerID();
            if (iPartyLedgerID < 1 || rcmbPartyLedger.TagInt1 != 1)
            { return; }
            // After a successful update, the GST link labels are refreshed for the party, and
            // loading the composite GST rule may be offered.
            if (DocumentMethods.UpdatePartyGSTIN(this, iPartyLedgerID, rcmbPartyLedger.Text1))
            {
                DocumentMethods.UpdateGSTInfoLinks(iPartyLedgerID, lblUpdatePartyGSTIN,
                                lblInvoiceType, lblPointOfSupply, lblTaxSchemeComposite);
                AskGSTRuleLoadForCompositeIfApplicable();
            }
        }

        /// <summary>
        /// Reapplies GST rules to every product row when reverse charge is toggled. It does nothing
        /// while GST rule loading is off or in read mode. Ticking it removes the first RCM
        /// provision ledger from the term grid; clearing it sets the RCM amount to 0.00.
        /// </summary>
        private void chkRCMApplicable_CheckedChanged(object sender, EventArgs e)
        {
            if (!_bolLoadGSTRule || _fmCurrentFormMode == FormMode.ReadRecord)
            { return; }
            if (chkRCMApplicable.Checked)
            {
                _bolRCMApplicable = true;
                RemoveFirstRCMProvisionLedgerFromTermGrid();
            }
            else
            {
                _bolRCMApplicable = false;
                numRCMAmount.Text = "0.00";
            }
            
            // The loop stops before the last row, which is the grid's new-entry row and holds no
            // product.
            for (int r = 0; r < dgvProducts.RowCount - 1; r++)
            {
                ReinitGSTRule(r);
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, r, _bolInclusiveTaxDocument, PDC);
            }
            // Totals are recomputed after all rows change: product value first, then tax, then the
            // term and net total that depend on them.
            DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
            DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
            UpdateTermTotalWithNetTotal();
            gbRCMProvision.Visible = chkRCMApplicable.Checked;
            // Selecting the discount/tax tab and then the journal tab again raises
            // tabControl_Selected, so an open journal view is rebuilt with the new reverse charge
            // amounts.
            if (tabControl.SelectedTab == tbpJournal)
            {
                tabControl.SelectedTab = tbpDiscTax;
                tabControl.SelectedTab = tbpJournal;
            }
        }

        #endregion Journal GST Related

        #endregion Events

        /// <summary>
        /// Disposes the designer component container when disposing is requested, then lets the
        /// base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
