/*
 * Handles the sale document's lookup combos, grid context menus and a few focus and loading
 * helpers. Choosing a party ledger fills the party combo from the popup row and stores the ledger
 * ID in its Tag, which GetCurrentPartyLedgerID reads back. The choice also sets the sundry or
 * control flag, the due date, GST labels and order references, and may start a credit-limit check.
 * Insert, options and filter buttons do not touch the combos directly; they put the controls to
 * refresh into a dictionary and pass it to bgwLoadControlData through RunBackgroundWorker, which
 * does nothing while that worker is busy. Context menu handlers toggle, insert, delete and export
 * rows, and change which grid columns are visible or skipped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : FormExtended
    {
        #region Events private
        private void rcmbPartyLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                // The popup's grid carries the ledger row; its cells are read by fixed index: 0
                // name, 1 nature, 2 balance, 3 due days, 4 ledger ID, 5 phone, and 6 to 8 GST
                // data.
                DataGridView dgvLocal = rcmbPartyLedger.DataGridsObject;

                // With an empty list nothing is chosen, but the finally block still clears and
                // hides the search box.
                if (dgvLocal.RowCount == 0) { return; }

                DataGridViewRow dgvrLocal = dgvLocal.SelectedRows[0];
                String strLocalString = MyCore.Trim(dgvrLocal.Cells[4].FormattedValue); // is ledger id
                Int64 lngIDSelected = MyCore.GetLong(strLocalString);

                // Picking the ledger that is already set only refreshes the GST labels and moves
                // focus on. Texts, tags, due date and product rows stay as they are, so the change
                // prompt below is not shown.
                if (lngIDSelected == GetCurrentPartyLedgerID())
                {
                    if (CachedCompanySetting.Default.IsGSTEnabled)
                    {
                        // TagInt1 was set when this ledger was first chosen: 1 for a Debtor or
                        // Creditor, 0 for others.
                        if (rcmbPartyLedger.TagInt1 == 1) // Sundry vs Control
                        {
                            Boolean isGSTINRegistered = (dgvrLocal.Cells[6].FormattedValue.ToString().Length == 0);
                            Int64 placeOfBusinessTypeID = MyCore.GetLong(dgvrLocal.Cells[7].FormattedValue);
                            Int64 registerTypeID = MyCore.GetLong(dgvrLocal.Cells[8].FormattedValue);

                            DocumentMethods.UpdateGSTInfoLinks(PartyType.DebtorsCredits, isGSTINRegistered, placeOfBusinessTypeID, registerTypeID,
                                this.lblUpdatePartyGSTIN, this.lblInvoiceType, this.lblPointOfSupply);
                        }
                        else
                        {
                            // Ledgers with TagInt1 other than 1 are handled as cash or bank
                            // parties, with no GST registration data.
                            DocumentMethods.UpdateGSTInfoLinks(PartyType.CashBank, true, 0, 0,
                                this.lblUpdatePartyGSTIN, this.lblInvoiceType, this.lblPointOfSupply);
                        }
                    }

                    SelectNextTopInuptControl(rcmbPartyLedger);
                }
                else
                {
                    // An ID below 1 (a blank or non-numeric cell gives 0 here) resets the combo to
                    // its "A/C" placeholder with zero tags. Focus does not move on this path.
                    if (lngIDSelected < 1)
                    {
                        rcmbPartyLedger.Text1 = "A/C";
                        rcmbPartyLedger.Text2 = "";
                        rcmbPartyLedger.Text3 = "0.00";
                        rcmbPartyLedger.Tag = (Int64)0;
                        rcmbPartyLedger.TagInt1 = 0;
                        rcmbPartyLedger.TagInt2 = 0;
                    }
                    else
                    {
                        // Existing product rows may carry rates, taxes or discounts worked out for
                        // the old party. The question is only asked when tax application or the
                        // bill discount master is on.
                        if (dgvProducts.Rows.Count > 1)
                        {
                            if (_bolTaxApplicationEnabled || CachedCompanySetting.Default.SaleBillDiscountMasterEnabled)
                            {
                                // Both No and Cancel return here, so the previous ledger stays in
                                // place.
                                if (Msg.AskQuestion("This document has Product rows where Rate, Tax or Discount master data may have been applied based on the current Party Ledger\r\n\r\nAre you sure to change the ledger anyway?",
                                    MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2, MessageBoxIcon.Exclamation) != DialogResult.Yes) { return; }
                            }
                        }

                        // The Tag is set first, so from here GetCurrentPartyLedgerID returns the
                        // new ID; the credit-limit check below relies on this.
                        rcmbPartyLedger.Tag = lngIDSelected;

                        if (_bolPartyTagEnabled == true)
                        {
                            // At this point strLocalString still holds the ledger ID text from
                            // cell 4, so the tag combo is matched by ledger ID.
                            DocumentMethods.SelectTagParty(rcmbPartyTag, strLocalString);
                        }

                        strLocalString = MyCore.Trim(dgvrLocal.Cells[0].FormattedValue);
                        rcmbPartyLedger.Text1 = strLocalString;

                        strLocalString = MyCore.Trim(dgvrLocal.Cells[2].FormattedValue);
                        rcmbPartyLedger.Text3 = strLocalString;

                        strLocalString = MyCore.Trim(dgvrLocal.Cells[1].FormattedValue);
                        rcmbPartyLedger.Text2 = strLocalString;
                        // An exact, case-sensitive compare of the nature text. For example
                        // "Debtor" gives 1, while "Cash" or "debtor" give 0.
                        rcmbPartyLedger.TagInt1 = (strLocalString == "Debtor" || strLocalString == "Creditor") ? 1 : 0;// sundry = 1 ; control = 0;
                        // Reset here; it is set again below only when the ledger has due days
                        // above zero.
                        rcmbPartyLedger.TagInt2 = 0;

                        // The phone is copied only for sundry parties and only when additional
                        // party data is enabled.
                        if ((rcmbPartyLedger.TagInt1 == 1) && (_bolAdditionalPartyDataEnabled == true))
                        {
                            strLocalString = MyCore.Trim(dgvrLocal.Cells[5].FormattedValue);
                            txtPhone.Text = strLocalString;
                        }

                        if (_bolJobOrderEnabled == true)
                        {
                            // Resets the order reference to its direct-sale placeholders before
                            // any order data for the new party is loaded.
                            rcmbOrderRef.Text1 = "J00000";
                            rcmbOrderRef.Text2 = "Direct Sale Document";
                            rcmbOrderRef.Text3 = "P00000";
                            rcmbOrderRef.Tag = 0;

                            // Auto-added sale item rows belong to the old party's order, so they
                            // are removed and totals recalculated before references are reloaded.
                            RemoveAutoSaleItemRowsNRecalculate();

                            // Only sundry parties get their order references reloaded. For other
                            // ledgers the existing list is cut down to its first row.
                            if (rcmbPartyLedger.TagInt1 == 1)
                            {
                                SetOrderReferenceCache(lngIDSelected);
                            }
                            else
                            {
                                DataTable dtblLocal = rcmbOrderRef.DataGridsObject.DataSource as DataTable;

                                if (dtblLocal != null && dtblLocal.Rows.Count > 1)
                                {
                                    // Walks backwards from the last row to index 1 so each
                                    // RemoveAt does not shift rows still to be visited; row 0 is
                                    // kept.
                                    for (Int32 intLocalCntr = dtblLocal.Rows.Count - 1; intLocalCntr >= 1; intLocalCntr--)
                                    {
                                        dtblLocal.Rows.RemoveAt(intLocalCntr);
                                    }
                                }
                            }

                            // The order combo gets a tab stop only if the list has more than its
                            // first row.
                            rcmbOrderRef.TabStop = (rcmbOrderRef.DataGridsObject.RowCount > 1);
                        }

			            // The GST labels are cleared first, so a non-sundry ledger with GST
			            // disabled leaves them blank.
			            this.lblUpdatePartyGSTIN.Visible = false;
			            DocumentMethods.SetGSTInvoiceTypeText(this.lblInvoiceType, "");
			            DocumentMethods.SetGSTPoSText(this.lblPointOfSupply, "");

                        if (rcmbPartyLedger.TagInt1 == 1) // Sundry
                        {
                            if (CachedCompanySetting.Default.IsGSTEnabled)
                            {
                                Boolean isGSTINRegistered = (dgvrLocal.Cells[6].FormattedValue.ToString().Length == 0);
                                Int64 placeOfBusinessTypeID = MyCore.GetLong(dgvrLocal.Cells[7].FormattedValue);
                                Int64 registerTypeID = MyCore.GetLong(dgvrLocal.Cells[8].FormattedValue);

                                DocumentMethods.UpdateGSTInfoLinks(PartyType.DebtorsCredits, isGSTINRegistered, placeOfBusinessTypeID, registerTypeID,
                                    this.lblUpdatePartyGSTIN, this.lblInvoiceType, this.lblPointOfSupply);
                            }

                            // Due days come from cell 3. For example, 30 sets TagInt2 to 30 and
                            // the due date to the document date plus 30 days; 0 or a blank makes
                            // the due date equal the document date.
                            Int32 dueDays = MyCore.GetInt(dgvrLocal.Cells[3].FormattedValue);
                            dtpDueDate.TabStop = true;

                            if (dueDays > 0)
                            {
                                rcmbPartyLedger.TagInt2 = dueDays;
                                dtpDueDate.Value = this.dtpDocDate.Value.AddDays(dueDays);
                                // display warning if party ledger has over credit limit
                                if (!bgwPartyCreditLimitCheck.IsBusy)
                                {
                                    MyItem miLocal = new MyItem(rcmbPartyLedger.Text1, GetCurrentPartyLedgerID());
                                    // The worker receives the party name and ID, with the document
                                    // date under the "DocDate" key.
                                    miLocal.SetDictionaryValue("DocDate", dtpDocDate.ValueASDateOnly);

                                    bgwPartyCreditLimitCheck.RunWorkerAsync(miLocal);
                                }
                            }
                            else
                            {
                                dtpDueDate.Value = this.dtpDocDate.Value;
                            }

                            // With party tags enabled, focus goes to the control after the tag
                            // combo, skipping the tag itself.
                            if (_bolPartyTagEnabled)
                                this.SelectNextTopInuptControl(rcmbPartyTag);
                            else
                                this.SelectNextTopInuptControl(rcmbPartyLedger);
                        }
                        else
                        {
                            if (CachedCompanySetting.Default.IsGSTEnabled)
                            {
                                DocumentMethods.UpdateGSTInfoLinks(PartyType.CashBank, true, 0, 0,
                                    this.lblUpdatePartyGSTIN, this.lblInvoiceType, this.lblPointOfSupply);
                            }

                            // Non-sundry ledgers have no credit terms, so the due date is taken
                            // out of the tab order and held at the document date.
                            dtpDueDate.TabStop = false;
                            dtpDueDate.Value = this.dtpDocDate.Value;

                            this.SelectNextTopInuptControl(rcmbPartyLedger);
                        }
                    }
                }
            }
            catch (Exception exLocal)
            {
                // The outer message and, if present, the inner exception's message are joined and
                // logged; nothing is shown to the user.
                StringBuilder sbLocal = new StringBuilder(exLocal.Message);

                if (exLocal.InnerException != null)
                {
                    sbLocal.AppendLine();
                    sbLocal.AppendLine(exLocal.InnerException.Message);
                }

                Program.LogEvent(sbLocal.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs on every path, including the early returns, so the combo's search box is
                // always cleared and hidden.
                rcmbPartyLedger.SetSearchMessage("", System.Drawing.Color.Blue);
                rcmbPartyLedger.SearchTextBox.Text = "";
                rcmbPartyLedger.SearchTextBox.Visible = false;
            }
        }

        private void rcmbPartyLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbPartyLedger.DataGridsObject.Select();

            // Opens the party master so a new party can be created, starting from the text already
            // typed in the search box.
            PartyMasterForm frmObject = new PartyMasterForm(true, PartyMasterForm.LedgerTypeOrder.BY_vLedgerNature_DESC);
            frmObject.PartyName = rcmbPartyLedger.SearchTextBox.Text;

            // The list is reloaded only when the dialog returns OK and the loader is idle.
            // Otherwise the popup reopens, and a party saved while the loader was busy is not
            // loaded.
            if ((frmObject.ShowDialog(this) == DialogResult.OK) && (bgwLoadControlData.IsBusy == false))
            {
                // The dictionary keys name the combos the loader refreshes; the new party's saved
                // ID is passed with the party key.
                Dictionary<TranDocControl, Object> dicLocal = new Dictionary<TranDocControl, Object>();
                dicLocal.Add(TranDocControl.PartyLedger, frmObject.LastSavedID);
                dicLocal.Add(TranDocControl.PartyTag, 0);

                RunBackgroundWorker("", false, true, bgwLoadControlData, dicLocal);
            }
            else
            {
                rcmbPartyLedger.ShowSelectionPopup();
            }
        }

        private void rcmbPartyLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbPartyLedger.DataGridsObject.Select();

            // While the loader is busy the click is ignored.
            if (bgwLoadControlData.IsBusy)
                return;

            Dictionary<TranDocControl, Object> dic = new Dictionary<TranDocControl, Object>();
            dic.Add(TranDocControl.PartyLedger, 0);
            dic.Add(TranDocControl.PartyTag, 0);

            RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
        }

        private void rcmbPartyLedger_RComboBoxFilterOptionClicked(object sender, WELMERIO.Controls.Custom.FilterOption e)
        {
            if (bgwLoadControlData.IsBusy == false)
            {
                // The cache query is rebuilt from the chosen filter and the ledger-balance setting
                // before the reload. A click while the loader is busy leaves the query unchanged.
                _sqlPartyLedgerCache = DocumentMethods.GetPartyLedgerCacheQuery(rcmbPartyLedger.getSelectedFilter(), _lbdmLedgerBalance);

                Dictionary<TranDocControl, Object> dic = new Dictionary<TranDocControl, Object>();
                dic.Add(TranDocControl.PartyLedger, 0);
                RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
            }
        }

        private void rcmbPartyTag_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                // Set necessary records for display
                WELMERIO.Core.RUtil.DGVUtil.SetSelectedDGVRow(rcmbPartyTag.DataGridsObject, rcmbPartyTag.Text3, 4);
                // Now Show combo
                rcmbPartyTag.ShowSelectionPopup();
                // Suppressing the key stops the combo from also handling the Down or Return press
                // itself.
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                this.SelectNextTopInuptControl(rcmbPartyTag);
                e.SuppressKeyPress = true;
            }

            return;
        }

        private void rcmbPartyTag_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvLocal = rcmbPartyTag.DataGridsObject;

                if (dgvLocal.RowCount == 0) { return; }

                // A blank first cell clears the combo and sets Text3 to "0", and focus stays on
                // the combo.
                String tempRowValue = MyCore.Trim(dgvLocal.SelectedRows[0].Cells[0].FormattedValue);

                if (tempRowValue.Length != 0)
                {
                    rcmbPartyTag.Text1 = tempRowValue;
                    tempRowValue = MyCore.Trim(dgvLocal.SelectedRows[0].Cells[2].FormattedValue);
                    rcmbPartyTag.Text2 = tempRowValue;
                    tempRowValue = MyCore.Trim(dgvLocal.SelectedRows[0].Cells[4].FormattedValue);
                    rcmbPartyTag.Text3 = tempRowValue;

                    SelectNextTopInuptControl(rcmbPartyTag);
                }
                else
                {
                    rcmbPartyTag.Text1 = "";
                    rcmbPartyTag.Text2 = "";
                    rcmbPartyTag.Text3 = "0";
                }

            }
            catch (Exception exLocal)
            {
                StringBuilder sbLocal = new StringBuilder(exLocal.Message);

                if (exLocal.InnerException != null)
                {
                    sbLocal.AppendLine();
                    sbLocal.AppendLine(exLocal.InnerException.Message);
                }

                Program.LogEvent(sbLocal.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                rcmbPartyTag.SetSearchMessage("", System.Drawing.Color.Blue);
                rcmbPartyTag.SearchTextBox.Text = "";
                rcmbPartyTag.SearchTextBox.Visible = false;
            }
        }

        private void rcmbPartyTag_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbPartyTag.DataGridsObject.Select();

            if (bgwLoadControlData.IsBusy)
                return;

            Dictionary<TranDocControl, Object> dic = new Dictionary<TranDocControl, Object>();
            dic.Add(TranDocControl.PartyTag, 0);

            RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
        }

        private void rcmbTDLedger_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            // Closing the list without a choice hides the combo, so it no longer covers the term
            // grid.
            rcmbTDLedger.Visible = false;
        }

        private void rcmbTDLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvLocal = rcmbTDLedger.DataGridsObject;
                // The row index is saved first, because the next steps move the current cell
                // within that row.
                Int32 intCurrentCellRowIndex = dgvTermDetails.CurrentCell.RowIndex;

                if (dgvLocal.SelectedRows.Count > 0)
                {
                    // The current cell is moved to the Ledger column of the same row, so the value
                    // below lands in that column.
                    dgvTermDetails.CurrentCell = dgvTermDetails.Rows[intCurrentCellRowIndex].Cells[TDC.Ledger];

                    // The cell value is an item holding the ledger name from cell 0 and its ID
                    // from cell 3. A non-numeric ID throws here and is logged by the catch.
                    MyItem mitmLocal = new MyItem(MyCore.Trim(dgvLocal.SelectedRows[0].Cells[0].FormattedValue), Convert.ToInt64(dgvLocal.SelectedRows[0].Cells[3].FormattedValue));
                    rcmbTDLedger.Text1 = mitmLocal.MyString;
                    dgvTermDetails.CurrentCell.Value = mitmLocal;

                    // A value put into the grid's new row is not kept until the row counts as
                    // edited. Marking the cell dirty and then clean commits it, and the grid
                    // appends a fresh new row.
                    if (dgvTermDetails.CurrentRow.IsNewRow == true)
                    {
                        dgvTermDetails.NotifyCurrentCellDirty(true);
                        dgvTermDetails.NotifyCurrentCellDirty(false);
                    }

                    // The popup's first row is selected again so the next opening starts from the
                    // top.
                    dgvLocal.Rows[0].Cells[0].Selected = true;
                }

                rcmbTDLedger.SetSearchMessage("", System.Drawing.Color.Blue);
                rcmbTDLedger.SearchTextBox.Text = "";
                rcmbTDLedger.SearchTextBox.Visible = false;

                // This combo is shown over the term grid only while a ledger is being picked, so
                // it is hidden again after the choice.
                rcmbTDLedger.Visible = false;

                // Selection moves on to the Description cell of the same row.
                dgvTermDetails[TDC.Description, intCurrentCellRowIndex].Selected = true;
            }
            catch (Exception exLocal)
            {
                StringBuilder sbLocal = new StringBuilder(exLocal.Message);

                if (exLocal.InnerException != null)
                {
                    sbLocal.AppendLine();
                    sbLocal.AppendLine(exLocal.InnerException.Message);
                }

                Program.LogEvent(sbLocal.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbTDLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbTDLedger.DataGridsObject.Select();
            
            // Saves a new party from the term ledger combo; on OK the loader refreshes only the
            // term ledger list.
            PartyMasterForm frmObject = new PartyMasterForm(true, PartyMasterForm.LedgerTypeOrder.BY_vLedgerNature_DESC);
            frmObject.PartyName = rcmbTDLedger.SearchTextBox.Text;

            if ((frmObject.ShowDialog(this) == DialogResult.OK) && (bgwLoadControlData.IsBusy == false))
            {
                Dictionary<TranDocControl, Object> dicLocal = new Dictionary<TranDocControl, Object>();
                dicLocal.Add(TranDocControl.TermLedger, frmObject.LastSavedID);
                RunBackgroundWorker("", false, true, bgwLoadControlData, dicLocal);
            }
            else
            {
                rcmbTDLedger.ShowSelectionPopup();
            }
        }

        private void rcmbTDLedger_RComboBoxDetailsButtonClick(object sender, EventArgs e)
        {
            rcmbTDLedger.DataGridsObject.Select();

            // The details button opens the general ledger master instead of the party master; both
            // reload the term ledger list.
            LedgerMasterForm frmObject = new LedgerMasterForm(true);
            frmObject.LedgerName = rcmbTDLedger.SearchTextBox.Text;

            if ((frmObject.ShowDialog(this) == DialogResult.OK) && (bgwLoadControlData.IsBusy == false))
            {
                Dictionary<TranDocControl, Object> dicLocal = new Dictionary<TranDocControl, Object>();
                dicLocal.Add(TranDocControl.TermLedger, frmObject.LastSavedID);
                RunBackgroundWorker("", false, true, bgwLoadControlData, dicLocal);
            }
            else
            {
                rcmbTDLedger.ShowSelectionPopup();
            }
        }

        private void rcmbTDLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbTDLedger.DataGridsObject.Select();

            if (bgwLoadControlData.IsBusy)
                return;

            Dictionary<TranDocControl, Object> dic = new Dictionary<TranDocControl, Object>();
            dic.Add(TranDocControl.TermLedger, 0);
            RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
        }

        private void rcmbDocumentLedger_Enter(object sender, EventArgs e)
        {
            // Entering the combo preselects the row whose column 3 matches the current ledger ID
            // in Text3, then opens the popup.
            WELMERIO.Core.RUtil.DGVUtil.SetSelectedDGVRow(rcmbDocumentLedger.DataGridsObject, rcmbDocumentLedger.Text3, 3);
            rcmbDocumentLedger.ShowSelectionPopup();
        }

        private void rcmbDocumentLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvLocal = rcmbDocumentLedger.DataGridsObject;
                if (dgvLocal.RowCount == 0) { return; }

                String tempRowValue = MyCore.Trim(dgvLocal.SelectedRows[0].Cells[0].FormattedValue);

                if (tempRowValue.Length != 0)
                {
                    rcmbDocumentLedger.Text1 = tempRowValue;
                    tempRowValue = MyCore.Trim(dgvLocal.SelectedRows[0].Cells[2].FormattedValue);
                    rcmbDocumentLedger.Text2 = tempRowValue;
                    tempRowValue = MyCore.Trim(dgvLocal.SelectedRows[0].Cells[3].FormattedValue);
                    rcmbDocumentLedger.Text3 = tempRowValue;

                    // The chosen ledger ID is written to the Ledger column of every row in both
                    // the product and exchange grids. A non-numeric Text3 throws and is logged.
                    DocumentMethods.ChangeAllRowLevelDocLedger(dgvProducts, PDC.Ledger, Convert.ToInt64(tempRowValue));
                    DocumentMethods.ChangeAllRowLevelDocLedger(dgvProductsEx, PDC.Ledger, Convert.ToInt64(tempRowValue));

                    SelectNextTopInuptControl(rcmbDocumentLedger);
                }
                else
                {
                    // Unlike the tag combo, which resets Text3 to "0", this reset leaves Text3
                    // empty.
                    rcmbDocumentLedger.Text1 = "";
                    rcmbDocumentLedger.Text2 = "";
                    rcmbDocumentLedger.Text3 = "";
                }

            }
            catch (Exception exLocal)
            {
                StringBuilder sbLocal = new StringBuilder(exLocal.Message);

                if (exLocal.InnerException != null)
                {
                    sbLocal.AppendLine();
                    sbLocal.AppendLine(exLocal.InnerException.Message);
                }

                Program.LogEvent(sbLocal.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                rcmbDocumentLedger.SetSearchMessage("", System.Drawing.Color.Blue);
                rcmbDocumentLedger.SearchTextBox.Text = "";
                rcmbDocumentLedger.SearchTextBox.Visible = false;
            }
        }

        private void rcmbDocumentLedger_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                // Set necessary records for display
                WELMERIO.Core.RUtil.DGVUtil.SetSelectedDGVRow(rcmbDocumentLedger.DataGridsObject, rcmbDocumentLedger.Text3, 3);
                // Now Show combo
                rcmbDocumentLedger.ShowSelectionPopup();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                this.SelectNextTopInuptControl(rcmbDocumentLedger);
                e.SuppressKeyPress = true;
            }

            return;
        }

        private void rcmbDocumentLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbDocumentLedger.DataGridsObject.Select();
            
            // The ledger master is opened for "Sales" ledgers only, ordered by type name.
            LedgerMasterForm frmObject = new LedgerMasterForm(true, new String[] { "Sales" }, LedgerMasterForm.LedgerTypeOrder.BY_vTypeName_ASC);
            frmObject.LedgerName = rcmbDocumentLedger.SearchTextBox.Text;

            if ((frmObject.ShowDialog(this) == DialogResult.OK) && (bgwLoadControlData.IsBusy == false))
            {
                Dictionary<TranDocControl, Object> dic = new Dictionary<TranDocControl, Object>();
                dic.Add(TranDocControl.DocumentLedger, frmObject.LastSavedID);
                RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
            }
            else
            {
                rcmbDocumentLedger.ShowSelectionPopup();
            }
        }

        private void rcmbDocumentLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbDocumentLedger.DataGridsObject.Select();

            if (bgwLoadControlData.IsBusy)
                return;

            Dictionary<TranDocControl, Object> dic = new Dictionary<TranDocControl, Object>();
            dic.Add(TranDocControl.DocumentLedger, 0);
            RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
        }

        private void ctxmnuProductDGV_Opening(object sender, CancelEventArgs e)
        {
            // Inserting and deleting are off in read mode and when no cell is selected.
            Boolean tempBool = _fmCurrentFormMode != FormMode.ReadRecord && dgvProducts.SelectedCells.Count > 0;

            tsmiProdDGVInsertRow.Enabled = tempBool;
            tsmiProdDGVDelRow.Enabled = tempBool;
        }

        private void tsmiProdDGVInsertRow_Click(object sender, EventArgs e)
        {
            // The confirmation checkbox state is passed on to the shared row-insert routine.
            DocumentMethods.InsertRowBeforeCurrent(dgvProducts, PDC.SL, chkConfirmation.Checked);
        }

        private void tsmiProdDGVDelRow_Click(object sender, EventArgs e)
        {
            DeleteCurrentProductOrExchangeRow(dgvProducts);
        }

        private void tsmiProdDGVExport_Click(object sender, EventArgs e)
        {
            WELMERIO.Core.RUtil.DGVUtil.ExportGridData(dgvProducts);
        }

        private void tsmiProdGridColVisibleSkipSetting_Click(object sender, EventArgs e)
        {
            Int32 tempGridsColCount = dgvProducts.ColumnCount;
            FieldSelectionDialog.FieldData grdData = new FieldSelectionDialog.FieldData();

            for (Int32 j = 0; j < tempGridsColCount; j++)
            {
                // The serial, product, quantity and net columns are listed as visible, with the
                // flag after their visibility set to false. The other columns pass their current
                // visibility and true.
                if (j == PDC.SL || j == PDC.Product || j == PDC.QuantityValue || j == PDC.Net)
                {
                    grdData.Add(dgvProducts.Columns[j].HeaderText, true, false, _bolArrProductColSkip[j], true);
                }
                else
                {
                    grdData.Add(dgvProducts.Columns[j].HeaderText, dgvProducts.Columns[j].Visible, true, _bolArrProductColSkip[j], true);
                }
            }

            Form frmLocal = new FieldSelectionDialog("Configure visibility and skip ability of Product details grid columns", "Columns", "Visible", "Skip", grdData)
            {
                Font = this.Font
            };

            // A cancelled dialog leaves column visibility and skip flags as they were.
            if (frmLocal.ShowDialog() != DialogResult.OK) { return; }

            for (Int32 j = 0; j < tempGridsColCount; j++)
            {
                // Dialog rows are read back by the same index as the grid columns, so the skip
                // array must have at least ColumnCount entries.
                this.dgvProducts.Columns[j].Visible = grdData.GetCheck1ValueByRowIndex(j);
                _bolArrProductColSkip[j] = grdData.GetCheck2ValueByRowIndex(j);
            }

            grdData.Dispose();
        }

        private void ctxmnuExchangeDGV_Opening(object sender, CancelEventArgs e)
        {
            Boolean tempBool = _fmCurrentFormMode != FormMode.ReadRecord && dgvProductsEx.SelectedCells.Count > 0;

            tsmiExchangeDGVInsertRow.Enabled = tempBool;
            tsmiExchangeDGVDelRow.Enabled = tempBool;
        }

        private void tsmiExchangeDGVInsertRow_Click(object sender, EventArgs e)
        {
            DocumentMethods.InsertRowBeforeCurrent(dgvProductsEx, PDC.SL, this.chkConfirmation.Checked);
        }

        private void tsmiExchangeDGVDelRow_Click(object sender, EventArgs e)
        {
            DeleteCurrentProductOrExchangeRow(dgvProductsEx);
        }

        private void tsmiExchangeDGVExport_Click(object sender, EventArgs e)
        {
            WELMERIO.Core.RUtil.DGVUtil.ExportGridData(dgvProductsEx);
        }

        private void tsmiExchangeGridColVisibleSkipSetting_Click(object sender, EventArgs e)
        {
            Int32 tempGridsColCount = dgvProductsEx.ColumnCount;
            FieldSelectionDialog.FieldData grdData = new FieldSelectionDialog.FieldData();

            for (Int32 j = 0; j < tempGridsColCount; j++)
            {
                // Same column handling as the product grid, applied to the exchange grid and its
                // own skip array.
                if (j == PDC.SL || j == PDC.Product || j == PDC.QuantityValue || j == PDC.Net)
                {
                    grdData.Add(dgvProductsEx.Columns[j].HeaderText, true, false, _bolArrProductExchangeColSkip[j], true);
                }
                else
                {
                    grdData.Add(dgvProductsEx.Columns[j].HeaderText, dgvProductsEx.Columns[j].Visible, true, _bolArrProductExchangeColSkip[j], true);
                }
            }

            Form frmLocal = new FieldSelectionDialog("Configure visibility and skip ability of Exchange details grid columns", "Columns", "Visible", "Skip", grdData)
            {
                Font = this.Font
            };

            // A cancelled dialog leaves the exchange grid's visibility and skip flags as they
            // were.
            if (frmLocal.ShowDialog() != DialogResult.OK) { return; }

            for (Int32 j = 0; j < tempGridsColCount; j++)
            {
                this.dgvProductsEx.Columns[j].Visible = grdData.GetCheck1ValueByRowIndex(j);
                _bolArrProductExchangeColSkip[j] = grdData.GetCheck2ValueByRowIndex(j);
            }

            grdData.Dispose();
        }

        private void ctxmnuTermDGV_Opening(object sender, CancelEventArgs e)
        {
            // Insert and delete are offered only outside read mode and with a cell selected.
            Boolean tempBool = _fmCurrentFormMode != FormMode.ReadRecord && dgvTermDetails.SelectedCells.Count > 0;

            tsmiTermDGVInsertRow.Enabled = tempBool;
            tsmiTermDGVDelRow.Enabled = tempBool;
        }

        private void tsmiTermDGVInsertRow_Click(object sender, EventArgs e)
        {
            DocumentMethods.InsertRowBeforeCurrent(dgvTermDetails, TDC.SL, chkConfirmation.Checked);
        }

        private void tsmiTermDGVDelRow_Click(object sender, EventArgs e)
        {
            DeleteSelectedTermDetailsEntry();
        }

        private void tsmiTermDGVExport_Click(object sender, EventArgs e)
        {
            WELMERIO.Core.RUtil.DGVUtil.ExportGridData(dgvTermDetails);
        }

        private void tsmiTabSkipSetting_Click(object sender, EventArgs e)
        {
            // The per-tab skip flags edited here are the ones FocusNextTabPageOrSavePrintButton
            // reads.
            DocumentMethods.ShowTabSkipSettingDialog(tabControl, _bolArrTabPageSkip, this.Font);
        }

        private void tsmiOtherDGVExport_Click(object sender, EventArgs e)
        {
            // This menu is shared by several grids; SourceControl is the control it was opened on,
            // and the cast gives null when that is not a grid.
            WELMERIO.Core.RUtil.DGVUtil.ExportGridData(ctxmnuExport.SourceControl as DataGridView);
        }
        #endregion
        /// <summary>The party ledger of the document: the ID the party combo keeps in its Tag.</summary>
        private long GetCurrentPartyLedgerID()
        {
            // A Tag that does not convert gives 0, which the party handler treats as no ledger
            // (IDs below 1).
            return MyCore.GetLong(rcmbPartyLedger.Tag);
        }
        /// <summary>
        /// Moves the focus from a top (document header) input control to the next one; after the
        /// last, to the product grid.
        /// </summary>
        private void SelectNextTopInuptControl(Control ctlCurrent)
        {
            // SelectNextControl moves forward through tab stops within the parent, without
            // wrapping. When the current control is the parent's last one it returns false, and
            // the product grid gets focus.
            Control ctlParent = ctlCurrent == null ? null : ctlCurrent.Parent;
            if (ctlParent == null || !ctlParent.SelectNextControl(ctlCurrent, true, true, true, false))
            {
                dgvProducts.Focus();
            }
        }

        /// <summary>
        /// Opens the first tab page from iStartTabIndex that is not set to be skipped and focuses
        /// its first input; with none left, the save or the save-and-print button.
        /// </summary>
        private void FocusNextTabPageOrSavePrintButton(int iStartTabIndex)
        {
            // For example, with three pages, skip flags [false, true, false] and a start of 1,
            // page 1 is skipped and page 2 is opened. A start of 3 or below 0 skips the loop and
            // goes to the button.
            for (; iStartTabIndex >= 0 && iStartTabIndex < tabControl.TabPages.Count; iStartTabIndex++)
            {
                // Pages past the end of the skip array count as not skipped.
                if (iStartTabIndex < _bolArrTabPageSkip.Length && _bolArrTabPageSkip[iStartTabIndex]) continue;
                tabControl.SelectedIndex = iStartTabIndex;
                // Passing null starts the search from the page's first tab stop.
                tabControl.TabPages[iStartTabIndex].SelectNextControl(null, true, true, true, false);
                return;
            }
            // The button to focus is chosen by the sale default save action preference.
            DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.SaleDefaultSaveActionIndex);
        }
        /// <summary>
        /// Starts a background worker with its argument, unless it is already busy: shows the
        /// progress message (bolShowProgressMsg) and disables the form (bolDisableForm) until the
        /// worker's completion handler enables it again.
        /// </summary>
        private void RunBackgroundWorker(string sProgressMsg, bool bolShowProgressMsg, bool bolDisableForm,
            System.ComponentModel.BackgroundWorker bgw, object oArgument)
        {
            // When the worker is busy the call does nothing: the form stays enabled and the
            // argument is dropped.
            if (bgw.IsBusy) return;
            if (bolShowProgressMsg) Program.MDI.SetProgressMsg(sProgressMsg, true);
            if (bolDisableForm) SetFormNativeEnableState(false);
            // The wait cursor is set here, before the worker starts.
            Cursor.Current = Cursors.WaitCursor;
            bgw.RunWorkerAsync(oArgument);
        }
        /// <summary>
        /// Enables or disables the whole document; the loader stays as it is, so a message it shows
        /// stays readable.
        /// </summary>
        private void EnableDisableDocument(bool bolEnable)
        {
            // Only the form's direct child controls are switched; disabling a container also
            // disables what it holds.
            foreach (Control ctl in Controls)
            {
                if (ctl != ldrProgress)
                    ctl.Enabled = bolEnable;
            }
        }
        /// <summary>
        /// After a save, offers the document's remarks among the remarks the box completes from.
        /// </summary>
        private void UpdateAutoCompleteSources()
        {
            // Only non-empty, trimmed remarks not already in the list are added, so repeats and
            // blanks are skipped. Nothing is added when the collection is null.
            string sRemarks = txtRemarks.Text.Trim();
            if (_acscRemarks != null && sRemarks.Length > 0 && !_acscRemarks.Contains(sRemarks))
                _acscRemarks.Add(sRemarks);
        }
        /// <summary>
        /// Loads the chosen product into a row of the product (or exchange) grid on the worker:
        /// its details with the party's auto discount and tax, as a product code entry does.
        /// </summary>
        private void LoadProductRowDataByWorker(long iProductID, int iRowIndex, int iColIndex, string sGridName)
        {
            // TagInt1 of 1 (a Debtor or Creditor ledger) uses debtor and creditor rules; any other
            // value uses cash or bank rules.
            PartyType ptParty = (rcmbPartyLedger.TagInt1 == 1) ? PartyType.DebtorsCredits : PartyType.CashBank;
            // Starts from two empty item collections and names the sale discount and tax master
            // sources. The row and column indexes tell the loader which grid cell to fill.
            SelectedProductDetails spd = new SelectedProductDetails(new LIDataCollection(new List<LIDataRow>(), 0, 0, 0),
                new LIDataCollection(new List<LIDataRow>(), 0, 0, 0, 0, 0), iProductID, GetCurrentPartyLedgerID(), ptParty,
                dtpDocDate.Value, "SaleDiscountMaster", "SaleTaxMaster", iRowIndex, iColIndex);
            // The grid is identified by name: a match with the exchange grid's name marks the row
            // for the second grid, and anything else goes to the product grid.
            spd.IsSecondGridProduct = sGridName == dgvProductsEx.Name;
            Dictionary<TranDocControl, object> dicControlValues = new Dictionary<TranDocControl, object>();
            // The product details go in under the AddRowFromProductCode key, so the loader handles
            // them the same way as a product code entry.
            dicControlValues.Add(TranDocControl.AddRowFromProductCode, spd);
            RunBackgroundWorker("", false, true, bgwLoadControlData, dicControlValues);
        }
    }
}
