/*
 * Event handlers for the sale document form. They finish a background delete, load or rebuild tab
 * contents, handle Enter-key navigation, run one-shot and blinking timers, check the typed
 * document number, refresh GST links and spread a cash discount over product rows. Most handlers
 * branch on _fmCurrentFormMode: read mode loads stored data once per document, while add and
 * update modes recompute from the grids. Tab pages use their Tag to remember which document ID
 * they last loaded. The delete handler switches to read mode, navigates to a record, then starts
 * bgwLoadControlData with the set of controls to refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : FormExtended
    {
        /// <summary>
        /// Runs on the UI thread after the delete worker ends. In single-document mode it closes
        /// the form with OK; otherwise it returns to read mode, moves to the next or last record
        /// and queues a reload of control data.
        /// </summary>
        private void bgwDeleteDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Rethrowing sends a worker failure into the same catch block as UI errors, so the
                // message is shown and the form is enabled again.
                if (e.Error != null) { throw e.Error; }

                // The number is captured first and written back after the mode is reset, so
                // navigation starts from the deleted document's number.
                string strDocNoInTextBox = txtDocNo.Text;
                Program.MDI.SetProgressMsg("Ready", false);
                if (chkConfirmation.Checked)
                {
                    Msg.ShowInfo("The document No. " + strDocNoInTextBox + " is deleted");
                }

                if (_bolSingleDocMode)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Cursor.Current = Cursors.Default;
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                // The mode must be set before PrepareComponentsCurrentMode, and the same value is
                // later passed as the argument for the dynamic field template load.
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareComponentsCurrentMode();

                txtDocNo.Text = strDocNoInTextBox;
                NavigateRecord(RecordNavigation.MoveNextOrLast, false);
                tabControl.SelectTab(tbpProductDetails);

                if (_bolJobOrderEnabled)
                {
                    rcmbOrderRef.Text1 = "J00000";
                    rcmbOrderRef.Text2 = "Direct Sale Document";
                    rcmbOrderRef.Text3 = "P00000";

                    // SetOrderReferenceCache(0) runs only when the combo's grid has a row, so
                    // index 0 exists.
                    if (rcmbOrderRef.DataGridsObject.Rows.Count > 0)
                    { SetOrderReferenceCache(0); }
                }

                // Keys name the controls the loader refreshes; values are their arguments. That is
                // 0 for the ledger and product balance entries and the current form mode for the
                // dynamic field template. Ledger entries are added only when balance display is
                // on.
                Dictionary<TranDocControl, object> loadctrls = new Dictionary<TranDocControl, object>();
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    loadctrls.Add(TranDocControl.Agent, 0);
                    loadctrls.Add(TranDocControl.PartyLedger, 0);
                    loadctrls.Add(TranDocControl.SourceLedger, 0);
                    loadctrls.Add(TranDocControl.DestinationLedger, 0);
                }

                if (_bolShowProductBalance)
                { loadctrls.Add(TranDocControl.ProductBalance, 0); }

                loadctrls.Add(TranDocControl.DynamicFieldTemplate, _fmCurrentFormMode);
                // RunWorkerAsync throws if the worker is still busy; that exception lands in the
                // catch block below.
                bgwLoadControlData.RunWorkerAsync(loadctrls);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                // Restores enabled state, focus, status text and cursor so the form stays usable
                // after a failure.
                SetFormNativeEnableState(true);
                Activate();

                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// In read mode the journal and additional tabs query the database only when the document
        /// ID in txtDocNo.Tag differs from the ID stored in the tab's Tag. In add or update mode
        /// the shared product combo moves to the visible grid, or the discount/tax and journal
        /// grids are rebuilt from the current rows.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                if (e.TabPage == tbpJournal)
                {
                    long lDocID = MyCore.GetLong(txtDocNo.Tag);
                    long lLoadedDocID = MyCore.GetLong(tbpJournal.Tag);
                    // An ID below 1 means no document is loaded; an equal ID means the tab already
                    // shows it. For example, with both Tags at 15 nothing is reloaded.
                    if (lDocID < 1 || lDocID == lLoadedDocID) { return; }

                    using (DBH DB = new DBH(true))
                    { DocumentMethods.SetReadModeJournalViewData(dgvJournalView, JDC, DB, lDocID, DocumentType.Sale, true); }
                    tbpJournal.Tag = lDocID;
                    return;
                }
                if (e.TabPage == tbpAdditional)
                {
                    long lDocID = MyCore.GetLong(txtDocNo.Tag);
                    long lLoadedDocID = MyCore.GetLong(tbpAdditional.Tag);
                    if (lDocID < 1 || lDocID == lLoadedDocID) { return; }

                    using (DBH DB = new DBH(true))
                    { DocumentMethods.InitDynamicFieldForExisting(dgvfiAdditionalData, DB, _iAdditionalDataTemplateID, lDocID, DocumentType.Sale, true); }
                    tbpAdditional.Tag = lDocID;
                }
                // In read mode no other tab needs work, so the add/update branches below are never
                // reached.
                return;
            }
            if (e.TabPage == tbpProductDetails)
            {
                // vcmbProducts is a single control moved between the two product grids, so it sits
                // over whichever grid the selected tab shows.
                vcmbProducts.Parent = dgvProducts;
                return;
            }
            else if (e.TabPage == tbpExchange)
            {
                vcmbProducts.Parent = dgvProductsEx;
                return;
            }
            else if (e.TabPage == tbpJournal)
            {
                using (DBH DB = new DBH(true))
                {
                    // The discount/tax grid is refreshed first because it is one of the inputs
                    // ShowJournalView reads.
                    DocumentMethods.RefreshDiscountTaxGrid(dgvProducts, dgvProductsEx, dgvDiscountTax, PDC, DTC, DB);
                    long lPartyLedgerID = GetCurrentPartyLedgerID();

                    Dictionary<long, double> dictRoundOff = new Dictionary<long, double>();
                    // Round-off goes in only when a ledger is configured and the amount is
                    // nonzero, e.g. ledger 7 with 0.25 gives {7: 0.25}.
                    if (_iRoundOffLedgerID > 0 && numRoundOffAmount.Value != 0)
                    { dictRoundOff.Add(_iRoundOffLedgerID, numRoundOffAmount.Value); }

                    DocumentMethods.ShowJournalView(dgvJournalView, dgvProducts, dgvProductsEx, dgvDiscountTax, dgvTermDetails, dictRoundOff, lblNetBalanceAmount, lPartyLedgerID, DB, _bolInclusiveTaxDocument, PDC, DTC, TDC, JDC, false, true, false, false, true);
                }
                return;
            }
            else if (e.TabPage == tbpDiscTax)
            {
                using (DBH DB = new DBH(true))
                { DocumentMethods.RefreshDiscountTaxGrid(dgvProducts, dgvProductsEx, dgvDiscountTax, PDC, DTC, DB); }
                return;
            }
            else if (e.TabPage == tbpAdditional)
            {
                // Template fields are created only while the grid is empty, so entries already
                // typed for the new document are kept.
                if (_iAdditionalDataTemplateID > 0 && dgvfiAdditionalData.RowCount == 0)
                {
                    using (DBH DB = new DBH(true))
                    { DocumentMethods.InitDocumentDynamicFieldForNew(dgvfiAdditionalData, DB, _iAdditionalDataTemplateID, DocumentType.Sale, true); }
                }
                return;
            }
        }

        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        /// <summary>
        /// Enter moves focus to the next top input; SuppressKeyPress keeps the key from also
        /// reaching the focused control.
        /// </summary>
        private void TopInputControls_SelectNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextTopInuptControl(this.ActiveControl);
                e.SuppressKeyPress = true;
            }
        }

        private void TotalFieldTextChange_DiscountOrTax(object sender, EventArgs e)
        {
            // Skipped in read mode so loading a stored record does not recompute term totals.
            if (_fmCurrentFormMode == FormMode.ReadRecord) { return; }
            UpdateTermTotalWithNetTotal();
        }

        private void DGV_MyItemComboIssueResolve_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        { MyItem.ResolveDGVMyItemComboIssue(sender, e); }

        /// <summary>
        /// While the counter is positive, each tick decrements it and toggles the barcode
        /// background between red and the remarks box colour. At zero the colour is restored, the
        /// timer stops and the counter reloads from the timer's Tag. With a Tag of 6 the field
        /// flips six times, then stops.
        /// </summary>
        private void tmrAnimateBarcodeField_Tick(object sender, EventArgs e)
        {
            if (_iAnimateBarcodeFieldCtr > 0)
            {
                _iAnimateBarcodeFieldCtr--;

                if (txtBarcode.BackColor == Color.Red)
                { txtBarcode.BackColor = txtRemarks.BackColor; }
                else { txtBarcode.BackColor = Color.Red; }
            }
            else
            {
                txtBarcode.BackColor = txtRemarks.BackColor;
                tmrAnimateBarcodeField.Enabled = false;
                _iAnimateBarcodeFieldCtr = Convert.ToInt32(tmrAnimateBarcodeField.Tag);
            }
        }

        /// <summary>
        /// One-shot timer: selects the form once, then disables itself.
        /// </summary>
        private void tmrActivateForm_Tick(object sender, EventArgs e)
        {
            Select();
            tmrActivateForm.Enabled = false;
        }

        /// <summary>
        /// Each click advances the panel state N, H, M, X and back to N; any other Tag value also
        /// goes to N. On M to X the labels reset when no row is current or the current row's
        /// product differs from the shown name.
        /// </summary>
        private void cmdInfoPanelController_Click(object sender, EventArgs e)
        {
            string strStatus = cmdInfoPanelController.Tag.ToString();
            if (strStatus == "N") { strStatus = "H"; }
            else if (strStatus == "H") { strStatus = "M"; }
            else if (strStatus == "M")
            {
                strStatus = "X";
                //reset the values when again transfered into full mode
                if (dgvProducts.CurrentRow == null || dgvProducts.CurrentRow.Cells[PDC.Product].FormattedValue.ToString() != lblInfoProdNameVal.Text)
                {
                    lblInfoProdNameVal.Text = "-";
                    lblInfoGroupVal.Text = "-";
                    lblInfoCategoryVal.Text = "-";
                    dgvBatchInfo.Visible = false;
                }
            }
            else { strStatus = "N"; }

            LoadInfoPanelState(strStatus);
        }

        private void dtpDocDate_ValueChanged(object sender, EventArgs e)
        {
            // The lock message shows only when period locking is on and the chosen date falls in
            // the locked period.
            lblTranPeriodLockMsg.Visible = (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled
                                            && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value));

            // Only while adding or updating; e.g. a party with 30 due days sets the due date 30
            // days after the document date.
            if (_fmCurrentFormMode == FormMode.AddRecord || _fmCurrentFormMode == FormMode.UpdateRecord)
            {
                //tag2 will contain the due days
                dtpDueDate.Value = dtpDocDate.Value.AddDays(rcmbPartyLedger.TagInt2);
            }
        }

        private void dgvfiAdditionalData_RequestedToLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord) { return; }
            // Leaving the additional-data grid moves focus to the tab after it, or to the
            // save/print button.
            FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpAdditional) + 1);
        }

        /// <summary>
        /// One-shot timer: puts the current cell back on the barcode column of the same row. It
        /// gives that cell the back colour of the new row's barcode cell.
        /// </summary>
        private void tmrReselectProductRowBarcode_Tick(object sender, EventArgs e)
        {
            tmrReselectProductRowBarcode.Enabled = false;
            if (dgvProducts.CurrentCell == null) { return; }
            dgvProducts.CurrentCell = dgvProducts[PDC.BarcodeSearch, dgvProducts.CurrentCell.RowIndex];

            dgvProducts.CurrentCell.Style.BackColor = dgvProducts[PDC.BarcodeSearch, dgvProducts.NewRowIndex].Style.BackColor;
        }

        /// <summary>
        /// Same as the product-grid timer, applied to the exchange grid.
        /// </summary>
        private void tmrReselectExchangeRowBarcode_Tick(object sender, EventArgs e)
        {
            tmrReselectExchangeRowBarcode.Enabled = false;
            if (dgvProductsEx.CurrentCell == null) { return; }
            dgvProductsEx.CurrentCell = dgvProductsEx[PDC.BarcodeSearch, dgvProductsEx.CurrentCell.RowIndex];

            dgvProductsEx.CurrentCell.Style.BackColor = dgvProductsEx[PDC.BarcodeSearch, dgvProductsEx.NewRowIndex].Style.BackColor;
        }

        /// <summary>
        /// Empty text and AUTO pass; anything else must give a number above zero. Text such as "0"
        /// or "abc" shows a warning and keeps focus here.
        /// </summary>
        private void txtDocNo_Leave(object sender, EventArgs e)
        {
            long lDocNo = MyCore.GetLong(txtDocNo.Text);
            if (txtDocNo.TextLength > 0 && txtDocNo.Text != "AUTO" && lDocNo < 1)
            {
                Msg.ShowWarning("Document number is not valid\r\n\r\nOnly a number greater than zero or the text " + "AUTO" + " is allowed");
                txtDocNo.Focus();
                return;
            }

            // Stops when a check is already running or when the text did not give a positive
            // number.
            if (bgwDocNoExistenceCheck.IsBusy || lDocNo < 1) { return; }

            if (_fmCurrentFormMode == FormMode.AddRecord && _bolDocNoChangePossibleOnAdd)
            {
                // The second argument is 0 on add and the current document's ID on update.
                long[] arguments = new long[] { lDocNo, 0 };
                bgwDocNoExistenceCheck.RunWorkerAsync(arguments);
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord && _bolDocNoChangePossibleOnEdit)
            {
                long[] arguments = new long[] { lDocNo, MyCore.GetLong(txtDocNo.Tag) };
                bgwDocNoExistenceCheck.RunWorkerAsync(arguments);
            }
        }

        private void lblUpdatePartyGSTIN_Click(object sender, EventArgs e)
        {
            long lPartyLedgerID = GetCurrentPartyLedgerID();
            // Works only for a selected party whose TagInt1 marks registered-party GST.
            if (lPartyLedgerID < 1 || rcmbPartyLedger.TagInt1 != ((int)GSTApplicability.RegisteredPartyGST))
            { return; }

            // The GST links are refreshed only when the update reports success.
            if (DocumentMethods.UpdatePartyGSTIN(this, lPartyLedgerID, rcmbPartyLedger.Text1))
            {
                DocumentMethods.UpdateGSTInfoLinks(lPartyLedgerID, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply, null);
            }
        }

        private void lblInvoiceType_Click(object sender, EventArgs e)
        { DocumentMethods.ShowInvoiceTypeMsg(lblInvoiceType.Text); }

        private void lblPointOfSupply_Click(object sender, EventArgs e)
        { DocumentMethods.ShowPointOfSaleMsg(lblPointOfSupply.Text); }

        /// <summary>
        /// On Enter, a zero amount resets the field and focuses the save action. Otherwise the
        /// amount is added to the existing cash discount of each row with a positive net, in
        /// proportion to that net. For example, nets of 300 and 100 with 20 entered get 15 and 5.
        /// </summary>
        private void numApplyCashDiscount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) { return; }

            double dAmount = this.numApplyCashDiscount.Value;
            if (dAmount == 0)
            {
                e.SuppressKeyPress = true;
                this.numApplyCashDiscount.Text = "0.00";
                DocumentMethods.FocusSaveOrPrintButton(this.cmdSave, this.cmdSavePrint, PreferenceSetting.Default.SaleDefaultSaveActionIndex);
                return;
            }

            // With no row before the last, or in read mode, the key is left unhandled.
            int iCtr, iLimit = this.dgvProducts.RowCount - 1;
            if (iLimit <= 0 || _fmCurrentFormMode == FormMode.ReadRecord)
            { return; }

            double dTotalForDistributeProportionate = 0, dNet;
            for (iCtr = 0; iCtr < iLimit; iCtr++)
            {
                dNet = MyCore.GetDouble(this.dgvProducts[PDC.Net, iCtr].FormattedValue);
                if (dNet > 0)
                { dTotalForDistributeProportionate += dNet; }
            }

            // Without a positive net total there is nothing to divide by, so the method returns
            // and the key is not suppressed.
            if (dTotalForDistributeProportionate <= 0)
            { return; }

            e.SuppressKeyPress = true;
            Cursor.Current = Cursors.WaitCursor;
            for (iCtr = 0; iCtr <= iLimit; iCtr++)
            {
                dNet = MyCore.GetDouble(this.dgvProducts[PDC.Net, iCtr].FormattedValue);
                if (dNet <= 0) { continue; }
                double dListValue = Convert.ToDouble(this.dgvProducts[PDC.ProductValue, iCtr].FormattedValue), dListQty = Convert.ToDouble(this.dgvProducts[PDC.QuantityValue, iCtr].FormattedValue), dCurrCashAmount = Convert.ToDouble(this.dgvProducts[PDC.CashDiscAmount, iCtr].FormattedValue);
                // Each share is rounded to 2 decimals on its own, so the shares can differ from
                // the entered amount; 10 over three equal nets gives 3.33 each, 9.99 in all.
                dCurrCashAmount += Math.Round((dNet * dAmount) / dTotalForDistributeProportionate, 2);

                this.dgvProducts[PDC.CashDiscAmount, iCtr].Value = dCurrCashAmount;
                this.dgvProducts[PDC.CashDiscPercent, iCtr].Value = 0.00;
                // The Discount cell's Tag holds the line's discount collection. Updating it with
                // percent 0 and the new amount recomputes it, and its TotalAmount becomes the
                // shown discount.
                LIDataCollection objLIData = this.dgvProducts[PDC.Discount, iCtr].Tag as LIDataCollection;
                DocDBOperation.UpdateCashDiscountToCollectionAndRefresh(objLIData, 0, dCurrCashAmount, dListValue, dListQty);
                this.dgvProducts[PDC.Discount, iCtr].Value = objLIData.TotalAmount;
            }

            // The discount, product value and tax totals are recomputed once, after every row has
            // changed, over both grids.
            DocumentMethods.SetNetDiscountTotal(this.dgvProducts, this.dgvProductsEx, this.lblDiscountTotalAmount, PDC);
            DocumentMethods.SetNetProductValueTotal(this.dgvProducts, this.dgvProductsEx, this.lblProdValueTotal, PDC);
            DocumentMethods.SetNetTaxTotal(this.dgvProducts, this.dgvProductsEx, this.lblTaxTotalAmount, PDC);

            this.numApplyCashDiscount.Text = "0.00";
            DocumentMethods.FocusSaveOrPrintButton(this.cmdSave, this.cmdSavePrint, PreferenceSetting.Default.SaleDefaultSaveActionIndex);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose call, not when
            // disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
