/*
 * Handles user interaction on the billing form. Timers flash the product or waiter field red and
 * keep the table status grid refreshed. Changing tabs moves focus and shows the period-lock
 * message. The recent-bills context menu settles a bill, receives payment against it, exports the
 * grid or reloads it on a background worker. The settlement tab picks an on-account party ledger,
 * which can be created through an event, and runs Up, Down and Enter navigation across the cash,
 * bank, gift card and on-account fields. Enter skips the remaining payment rows once the amounts
 * entered so far equal the bill's net value.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Shared.Assets;

namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction : FormExtended
    {
        #region "TabPage KBOT Generation - Events"

        /// <summary>
        /// Each tick counts _iAnimateProductFieldCtr down and toggles the product text box between
        /// red and the normal window colour. When the counter reaches zero, the box is reset to the
        /// window colour, the timer stops and the counter is reloaded from the timer's Tag, so the
        /// next run flashes the same number of times. For example, starting at 6 from the window
        /// colour, ticks go red, window, red, window, red, window, and the seventh tick stops the
        /// timer.
        /// </summary>
        private void tmrAnimateProductField_Tick(object sender, EventArgs e)
        {
            if (_iAnimateProductFieldCtr > 0)
            {
                _iAnimateProductFieldCtr--;
                // Colour comparison decides the next state, so the flash alternates no matter
                // which colour the box had when the timer was enabled.
                if (rcmbProducts.TextBox1.BackColor == Color.Red)
                {
                    rcmbProducts.TextBox1.BackColor = System.Drawing.SystemColors.Window;
                }
                else
                {
                    rcmbProducts.TextBox1.BackColor = Color.Red;
                }
            }
            else
            {
                rcmbProducts.TextBox1.BackColor = System.Drawing.SystemColors.Window;
                tmrAnimateProductField.Enabled = false;
                // The reload from Tag assumes Tag holds a value Convert.ToInt32 accepts.
                _iAnimateProductFieldCtr = Convert.ToInt32(tmrAnimateProductField.Tag);
            }
        }

        /// <summary>
        /// Same flashing scheme as the product field, but for the waiter text box, with its own
        /// counter and timer, so both fields can flash independently.
        /// </summary>
        private void tmrAnimateWaiterField_Tick(object sender, EventArgs e)
        {
            if (_iAnimateWaiterFieldCtr > 0)
            {
                _iAnimateWaiterFieldCtr--;
                if (rcmbWaiter.TextBox1.BackColor == Color.Red)
                {
                    rcmbWaiter.TextBox1.BackColor = System.Drawing.SystemColors.Window;
                }
                else
                {
                    rcmbWaiter.TextBox1.BackColor = Color.Red;
                }
            }
            else
            {
                rcmbWaiter.TextBox1.BackColor = System.Drawing.SystemColors.Window;
                tmrAnimateWaiterField.Enabled = false;
                _iAnimateWaiterFieldCtr = Convert.ToInt32(tmrAnimateWaiterField.Tag);
            }
        }

        /// <summary>
        /// One label, lblTranPeriodLockMsg, is shared by all three tabs. Each branch recomputes its
        /// visibility from the date picker belonging to the newly selected tab, then puts focus on
        /// that tab's first input. Any other tab leaves the label and focus as they were.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == tbpBillGen)
            {
                lblTranPeriodLockMsg.Visible = (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                                                CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpBillGenDate.Value));
                ActiveControl = cmbTableRefBilling;
            }
            else if (tabControl.SelectedTab == tbpKBOTEntry)
            {
                lblTranPeriodLockMsg.Visible = (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                                                CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpKBOTDate.Value));
                ActiveControl = cmbTableRef;
            }
            else if (tabControl.SelectedTab == tbpSettlement)
            {
                lblTranPeriodLockMsg.Visible = (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                                                CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpSettlement.Value));
                ActiveControl = txtSMBillNo;
            }
        }

        //This is default behavior of the TabControl, to select a TabPage on every KeyDown of Ctrl+Tab events
        //On this Control's Event, the behavior has been override to select a next Control within a TabPage
        private void KBOTGenerateTabControlMoveFocusNext(object sender, KeyEventArgs e)
        {
            // Only Enter is handled; other keys pass through unchanged.
            if (e.KeyCode == Keys.Enter)
            {
                var cntrl = sender as Control;
                //..To wrapped around the Tab Order and restricts to window 
                tbpKBOTEntry.SelectNextControl(cntrl, true, true, true, false);
                // Suppressing the key press stops the Enter character from reaching the control
                // after focus has moved.
                e.SuppressKeyPress = true;
            }
        }


        /// <summary>
        /// Enter-to-next-control handler for the bill generation tab page, working the same way as
        /// the KBOT version.
        /// </summary>
        private void BillGenerateTabControlMoveFocusNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                var cntrl = sender as Control;
                //..To wrapped around the Tab Order and restricts to window 
                tbpBillGen.SelectNextControl(cntrl, true, true, true, false);
                e.SuppressKeyPress = true;
            }
        }

        #endregion

        #region "TabPage KBOT Generation - Grid Events "

        /// <summary>
        /// Enter on the address box is swallowed, and the choice of where focus goes next is left
        /// to FocusCashDiscOrTermInputOrSavePrint.
        /// </summary>
        private void txtAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                FocusCashDiscOrTermInputOrSavePrint();
            }
        }

        #endregion


        #region "TabPage KBOT Generation - Events "

        /// <summary>
        /// Raises Restobar_DocumentLoadRequested synchronously. With no subscribers the
        /// null-conditional call does nothing. Being virtual, a derived form can intercept the
        /// request.
        /// </summary>
        protected virtual void OnDocumentLoadRequested(DocumentLoadRequestedEventArgs e)
        {
            Restobar_DocumentLoadRequested?.Invoke(this, e);
        }

        #endregion

        /// <summary>
        /// Periodic refresh is skipped while the user works in the table status grid, the KBOT
        /// details grid or the billing table combo, and while a bill with rows is open on the bill
        /// generation tab. This keeps a refresh from disturbing selection or input in progress.
        /// </summary>
        private void tmrAutoRefreshTableStatus_Tick(object sender, EventArgs e)
        {
            if (dgvTableStatus.Focused || dgvKBOTDetails.Focused || cmbTableRefBilling.Focused ||
                (dgvBillGenData.RowCount > 0 && tabControl.SelectedTab == tbpBillGen))
            {
                return;
            }
            RefreshTableStatusGrid(0);
        }

        #region "TabPage Recent Bills - Events"

        /// <summary>
        /// Settles the single selected recent bill. With no rows or more than one row selected, it
        /// does nothing.
        /// </summary>
        private void tsmiRSBBillSettlement_Click(object sender, EventArgs e)
        {
            if (dgvRecentSaleBills.RowCount <= 0 ||
                dgvRecentSaleBills.SelectedRows.Count != 1)
            {
                return;
            }

            var strBillNo = dgvRecentSaleBills[colRecentBillShowID.Index,
                dgvRecentSaleBills.SelectedRows[0].Index].FormattedValue
                .ToString();

            // A bill whose adjusted amount is above zero already has receipts applied, so
            // settlement here is refused and the user is pointed to the receive-payment option or
            // the cash book.
            if (Convert.ToDouble(dgvRecentSaleBills[colRecentBillAdjusted.Index,
                    dgvRecentSaleBills.SelectedRows[0].Index]
                .FormattedValue.ToString()) > 0)
            {
                Msg.ShowWarning("The bill No. " + strBillNo + " has adjustment record against payment received " +
                                "\r\nit cannot be settled here. You may use '" +
                                tsmiRSBReceivePaymentAgainstBill.Text + "' option or Cash book for the settlement");
                return;
            }

            // The bill ID used here is parsed from the displayed show-ID text, not read from the
            // ID column.
            var lBillID =
                Convert.ToInt64(strBillNo);
            if (LoadBillForSettlement(lBillID))
            {
                // Switching tabs fires tabControl_SelectedIndexChanged, which puts focus on
                // txtSMBillNo. The Select call after it must stay last, so the cursor ends up in
                // the cash amount.
                tabControl.SelectedTab = tbpSettlement;
                numSMAmountCash.Select();
            }
        }

        /// <summary>
        /// Receives payment against the single selected recent bill, unless its amount and adjusted
        /// cells are equal.
        /// </summary>
        private void tsmiRSBReceivePaymentAgainstBill_Click(object sender, EventArgs e)
        {
            if (dgvRecentSaleBills.RowCount <= 0 ||
                dgvRecentSaleBills.SelectedRows.Count != 1)
            {
                return;
            }

            var strBillNo = dgvRecentSaleBills[colRecentBillShowID.Index,
                dgvRecentSaleBills.SelectedRows[0].Index].FormattedValue
                .ToString();

            // The comparison is on formatted text, so "500.00" against "500.00" counts as fully
            // adjusted. Values are never converted to numbers here.
            if (dgvRecentSaleBills[colRecentBillAmount.Index, dgvRecentSaleBills.SelectedRows[0].Index].FormattedValue
                    .ToString() ==
                dgvRecentSaleBills[colRecentBillAdjusted.Index, dgvRecentSaleBills.SelectedRows[0].Index].FormattedValue
                    .ToString())
            {
                Msg.ShowInfo("The Bill No. " + strBillNo + " is already fully adjusted");
                return;
            }

            // The key passed on comes from the ID column's raw Value, while strBillNo is only the
            // displayed number used in messages.
            var lBillID =
                Convert.ToInt64(dgvRecentSaleBills[colRecentBillID.Index, dgvRecentSaleBills.SelectedRows[0].Index]
                    .Value);

            // After a successful receipt, the recent-bills list is reloaded, but only when
            // _iLastBillDisplayCount is positive and the worker is idle. A busy worker means no
            // reload is queued.
            if (ReceivePaymentAgainstBill(strBillNo, lBillID))
            {
                if (_iLastBillDisplayCount > 0)
                {
                    if (!bgwRecentBills.IsBusy)
                    {
                        _paramRecentBills.ThreadSleepMillSec = 100;
                        bgwRecentBills.RunWorkerAsync();
                    }
                }
            }
        }

        private void tsmiRSBColumnVisibility_Click(object sender, EventArgs e)
        {
            ShowColumnConfigDialog(dgvRecentSaleBills, "Recent Sale Bill");
        }

        private void tsmiRSBExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvRecentSaleBills);
        }

        /// <summary>
        /// Manual reload of recent bills. RunWorkerAsync is called only when the worker is idle, so
        /// clicking while a load runs is ignored.
        /// </summary>
        private void tsmiRSBRefresh_Click(object sender, EventArgs e)
        {
            if (!bgwRecentBills.IsBusy)
            {
                _paramRecentBills.ThreadSleepMillSec = 100;
                bgwRecentBills.RunWorkerAsync();
            }
        }

        #endregion

        /// <summary>
        /// Shared export handler for context menu items. It climbs from the clicked item to its
        /// ContextMenuStrip and exports the control the menu was opened on. Nothing happens unless
        /// that control is a DataGridView.
        /// </summary>
        private void mnuCtxExport_Click(object sender, EventArgs e)
        {
            var tsmi = sender as ToolStripMenuItem;
            if (tsmi == null)
            {
                return;
            }

            var tsddi = tsmi.GetCurrentParent() as ContextMenuStrip;
            if (tsddi == null || tsddi.SourceControl == null)
            {
                return;
            }

            if (tsddi.SourceControl is DataGridView)
            {
                DGVUtil.ExportGridData((DataGridView)tsddi.SourceControl);
            }
        }

        /// <summary>
        /// Brings an existing calculator process to the front, or starts a new one when none is
        /// found. Any failure, such as the executable not starting, is shown as an error message
        /// instead of propagating.
        /// </summary>
        private void tslblCalc_Click(object sender, EventArgs e)
        {
            try
            {
                var proc = System.Diagnostics.Process.GetProcessesByName("calc");
                if (proc.Length != 0)
                {
                    // With several matching processes, only the first one returned is activated.
                    WELMERIO.Windows.Native.NativeMethods.ActivateProcess(proc[0].MainWindowHandle);
                    return;
                }

                var process = new System.Diagnostics.Process
                {
                    StartInfo =
                    {
                        FileName = "calc",
                        ErrorDialog = false,
                        WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal
                    }
                };
                process.Start();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Shows the label's tooltip text in a dialog, so the same text can be read by clicking as
        /// well as by hovering.
        /// </summary>
        private void tslblCurrentFinancialYear_Click(object sender, EventArgs e)
        {
            Msg.ShowInfo(tslblCurrentFinancialYear.ToolTipText);
        }

        private void tslblInfo_Click(object sender, EventArgs e)
        {
            Msg.ShowInfo(tslblInfo.ToolTipText);
        }

        private void panSwitchToWELMERIO_Click(object sender, EventArgs e)
        {
            OnActivateWELMERIOMainWindow(e);
        }

        private void panSwitchToFrontDesk_Click(object sender, EventArgs e)
        {
            OnLoadFrontDeskModule(e);
        }

        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        #region "TabPage Settlement - Control Events "

        /// <summary>
        /// Raises Restobar_PartyLedgerCreateRequest synchronously. Handlers can therefore write
        /// SavedPartyID into the args before the caller reads it.
        /// </summary>
        protected virtual void OnPartyLedgerCreateRequested(PartyLedgerCreateRequestedEventArgs e)
        {
            Restobar_PartyLedgerCreateRequest?.Invoke(this, e);
        }

        /// <summary>
        /// On entering the on-account ledger combo, the row whose column 1 matches the current
        /// Text3 is preselected before the popup opens. Column 1 is the value that
        /// rcmbSMLedgerOnAc_RComboBoxListSelected copies into Text3.
        /// </summary>
        private void rcmbSMLedgerOnAc_Enter(object sender, EventArgs e)
        {
            var id = rcmbSMLedgerOnAc.Text3;
            if (id.Length > 0)
            {
                DGVUtil.SetSelectedDGVRow(rcmbSMLedgerOnAc.DataGridsObject, id, 1);
            }

            rcmbSMLedgerOnAc.ShowSelectionPopup();
        }

        /// <summary>
        /// Down opens the ledger popup with the current value preselected, the same as on Enter
        /// focus. The Enter key moves on to the on-account description.
        /// </summary>
        private void rcmbSMLedgerOnAc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                var id = rcmbSMLedgerOnAc.Text3;
                if (id.Length > 0)
                {
                    DGVUtil.SetSelectedDGVRow(rcmbSMLedgerOnAc.DataGridsObject, id, 1);
                }

                rcmbSMLedgerOnAc.ShowSelectionPopup();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                txtSMDescOnAc.Select();
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Copies column 0 of the selected popup row into Text1 and column 1 into Text3, then moves
        /// to the description. An empty grid changes nothing.
        /// </summary>
        private void rcmbSMLedgerOnAc_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                var dgv = rcmbSMLedgerOnAc.DataGridsObject;
                if (dgv.RowCount >= 1)
                {
                    var val = MyCore.Trim(dgv.SelectedRows[0].Cells[0].FormattedValue);
                    rcmbSMLedgerOnAc.Text1 = val;

                    val = MyCore.Trim(dgv.SelectedRows[0].Cells[1].FormattedValue);
                    rcmbSMLedgerOnAc.Text3 = val;

                    txtSMDescOnAc.Select();
                }
            }
            catch (Exception ex)
            {
                var sbErr = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErr.AppendLine();
                    sbErr.AppendLine(ex.InnerException.Message);
                }

                // The error shown includes the inner exception's message on a second line when
                // there is one.
                Msg.ShowError(sbErr);
            }
            finally
            {
                // Runs on success, on empty grid and on error alike, so the search message, text
                // and box never linger after a selection.
                rcmbSMLedgerOnAc.SetSearchMessage("", Color.Blue);
                rcmbSMLedgerOnAc.SearchTextBox.Text = "";
                rcmbSMLedgerOnAc.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// Asks subscribers to create a party ledger, seeded with the current search text. A
        /// positive SavedPartyID reloads the ledger list and selects the new party by its ID in
        /// column 1. The popup is reopened whether or not a party was saved.
        /// </summary>
        private void rcmbSMLedgerOnAc_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbSMLedgerOnAc.DataGridsObject.Focus();

            var oPartyLedgerCreateRequestedEventArgs = new PartyLedgerCreateRequestedEventArgs(
                rcmbSMLedgerOnAc.SearchTextBox.Text, true);
            OnPartyLedgerCreateRequested(oPartyLedgerCreateRequestedEventArgs);
            if (oPartyLedgerCreateRequestedEventArgs.SavedPartyID > 0)
            {
                InitSettlementOnAccountPartyLedger();

                DGVUtil.SetSelectedDGVRow(rcmbSMLedgerOnAc.DataGridsObject,
                    oPartyLedgerCreateRequestedEventArgs.SavedPartyID.ToString(), 1);
            }

            rcmbSMLedgerOnAc.ShowSelectionPopup();
        }

        /// <summary>
        /// Reloads the on-account ledger list and reopens the popup only if the reload reports
        /// success.
        /// </summary>
        private void rcmbSMLedgerOnAc_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            if (InitSettlementOnAccountPartyLedger())
            {
                rcmbSMLedgerOnAc.ShowSelectionPopup();
            }
        }

        /// <summary>
        /// Amount rows run Cash, Bank, Gift Card, On Account, then cash received. Up and Down skip
        /// any row whose CanSelect is false, for example a disabled or hidden mode. Enter moves to
        /// the row's own description box.
        /// </summary>
        private void numSMAmountCash_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                txtSMDescCash.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                if (numSMAmountBank.CanSelect)
                {
                    numSMAmountBank.Select();
                }
                else if (numSMAmountGiftCard.CanSelect)
                {
                    numSMAmountGiftCard.Select();
                }
                else
                {
                    numSMAmountOnAc.Select();
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                txtSMBillNo.Select();
            }
        }

        /// <summary>
        /// Bank amount keys. Down skips Gift Card when it cannot be selected, and Up always returns
        /// to Cash.
        /// </summary>
        private void numSMAmountBank_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                txtSMDescBank.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                if (numSMAmountGiftCard.CanSelect)
                {
                    numSMAmountGiftCard.Select();
                }
                else
                {
                    numSMAmountOnAc.Select();
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                numSMAmountCash.Select();
            }
        }

        /// <summary>
        /// Gift card amount keys. Up falls back to Cash when Bank cannot be selected.
        /// </summary>
        private void numSMAmountGiftCard_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                txtSMDescGiftCard.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                numSMAmountOnAc.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                if (numSMAmountBank.CanSelect)
                {
                    numSMAmountBank.Select();
                }
                else
                {
                    numSMAmountCash.Select();
                }
            }
        }

        /// <summary>
        /// On-account amount keys. Enter goes into the ledger combo's text box, since an on-account
        /// amount needs a party.
        /// </summary>
        private void numSMAmountOnAc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                rcmbSMLedgerOnAc.TextBox1.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                numBSCashReceived.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                if (numSMAmountGiftCard.CanSelect)
                {
                    numSMAmountGiftCard.Select();
                }
                else if (numSMAmountBank.CanSelect)
                {
                    numSMAmountBank.Select();
                }
                else
                {
                    numSMAmountCash.Select();
                }
            }
        }

        /// <summary>
        /// Enter compares the bill net value, parsed from the label text, with the cash amount
        /// rounded to two decimals. If cash alone covers the bill, the other modes are skipped and
        /// focus goes to cash received. Otherwise focus goes to the next selectable amount row.
        /// </summary>
        private void txtSMDescCash_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;

                var dblBillNetValue = MyCore.GetDouble(lblBillNetValue.Text);
                var dblAmtTotal = Math.Round(numSMAmountCash.Value, 2);
                if (dblBillNetValue == dblAmtTotal)
                {
                    numBSCashReceived.Select();
                    return;
                }

                if (numSMAmountBank.CanSelect)
                {
                    numSMAmountBank.Select();
                }
                else if (numSMAmountGiftCard.CanSelect)
                {
                    numSMAmountGiftCard.Select();
                }
                else
                {
                    numSMAmountOnAc.Select();
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                // Down walks the description boxes in the same order as the amounts, skipping any
                // that cannot be selected.
                if (txtSMDescBank.CanSelect)
                {
                    txtSMDescBank.Select();
                }
                else if (txtSMDescGiftCard.CanSelect)
                {
                    txtSMDescGiftCard.Select();
                }
                else
                {
                    txtSMDescOnAc.Select();
                }
            }
        }

        /// <summary>
        /// Enter checks whether cash plus bank equals the net value. For example, net 500 with cash
        /// 300 and bank 200 matches, and since cash is above zero focus goes to cash received. With
        /// cash at 0 it goes straight to the Save button, because no change needs working out.
        /// </summary>
        private void txtSMDescBank_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                var dblBillNetValue = MyCore.GetDouble(lblBillNetValue.Text);
                var dblAmtTotal = Math.Round(numSMAmountCash.Value + numSMAmountBank.Value, 2);
                if (dblBillNetValue == dblAmtTotal)
                {
                    if (numSMAmountCash.Value > 0)
                    {
                        numBSCashReceived.Select();
                    }
                    else
                    {
                        cmdSaveSettlement.Focus();
                    }

                    return;
                }

                if (numSMAmountGiftCard.CanSelect)
                {
                    numSMAmountGiftCard.Select();
                }
                else
                {
                    numSMAmountOnAc.Select();
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                if (txtSMDescGiftCard.CanSelect)
                {
                    txtSMDescGiftCard.Select();
                }
                else
                {
                    txtSMDescOnAc.Select();
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                txtSMDescCash.Select();
            }
        }

        /// <summary>
        /// Enter adds the gift card amount to the running total. If the total still falls short,
        /// the on-account amount is the only row left.
        /// </summary>
        private void txtSMDescGiftCard_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                var dblBillNetValue = MyCore.GetDouble(lblBillNetValue.Text);
                var dblAmtTotal = Math.Round(numSMAmountCash.Value + numSMAmountBank.Value + numSMAmountGiftCard.Value,
                    2);
                if (dblBillNetValue == dblAmtTotal)
                {
                    if (numSMAmountCash.Value > 0)
                    {
                        numBSCashReceived.Select();
                    }
                    else
                    {
                        cmdSaveSettlement.Focus();
                    }

                    return;
                }

                numSMAmountOnAc.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                txtSMDescOnAc.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                if (txtSMDescBank.CanSelect)
                {
                    txtSMDescBank.Select();
                }
                else
                {
                    txtSMDescCash.Select();
                }
            }
        }

        /// <summary>
        /// Enter totals all four amounts. A match follows the same cash-or-save rule as the other
        /// description boxes. A mismatch sends focus back to the cash amount, so the user cycles
        /// through the rows until the split equals the net value.
        /// </summary>
        private void txtSMDescOnAc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;

                var dblBillNetValue = MyCore.GetDouble(lblBillNetValue.Text);
                var dblAmtTotal = Math.Round(numSMAmountCash.Value + numSMAmountBank.Value +
                                             numSMAmountGiftCard.Value + numSMAmountOnAc.Value, 2);
                if (dblBillNetValue == dblAmtTotal)
                {
                    if (numSMAmountCash.Value > 0)
                    {
                        numBSCashReceived.Select();
                    }
                    else
                    {
                        cmdSaveSettlement.Focus();
                    }

                    return;
                }

                numSMAmountCash.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                numBSCashReceived.Focus();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                if (txtSMDescGiftCard.CanSelect)
                {
                    txtSMDescGiftCard.Select();
                }
                else if (txtSMDescBank.CanSelect)
                {
                    txtSMDescBank.Select();
                }
                else
                {
                    txtSMDescCash.Select();
                }
            }
        }

        #endregion

    }
}
