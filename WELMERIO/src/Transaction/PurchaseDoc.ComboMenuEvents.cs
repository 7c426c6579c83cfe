/*
 * Handles the purchase document form's combo-box, key and context-menu events, plus a few focus
 * and loading helpers. Choosing a party ledger reads the chosen row's ID and, when product rows
 * exist with tax or bill-discount masters on, asks first. It then queries that ledger's name,
 * balance, type, GST details and credit days, and from them sets the combo texts, the GST labels,
 * the due date and where focus goes next. The insert, options and filter buttons on the ledger
 * combos load nothing themselves: they pass a TranDocControl-to-ID map to bgwLoadControlData
 * through RunBackgroundWorker, which disables the form until that worker completes, and an ID of 0
 * asks for a plain refresh. Context menus on the product and term grids insert, delete and export
 * rows, and the copy option turns a document shown in read mode into a new add-mode document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.SalePurchaseRegisters;
using WELMERIO.Shared.SQLClient;


namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseDoc : FormExtended
    {
        #region Form Events-------------------------------
        
        #region Page-Party---------------------

        private void rcmbPartyLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                // An empty list has no selected row, so reading SelectedRows[0] below would throw;
                // returning here leaves the document as it was.
                DataGridView dgvPartyLedger = rcmbPartyLedger.DataGridsObject;
                if (dgvPartyLedger.RowCount == 0) return;

                // The ID is read from the list's fifth column as trimmed text; that same text is
                // stored in Text3 later, which is where GetCurrentPartyLedgerID reads the current
                // party from.
                string strNewPartyID = MyCore.Trim(dgvPartyLedger.SelectedRows[0].Cells[4].FormattedValue);
                long newPartyID = MyCore.GetLong(strNewPartyID);
                // Picking the party that is already set only moves focus on; nothing is
                // re-queried, and the change question is never asked.
                if (newPartyID == GetCurrentPartyLedgerID())
                {
                    SelectNextTopInuptControl(rcmbPartyLedger);
                    return;
                }

                // A non-positive ID resets the combo to the "A/C" placeholder, but execution
                // continues into the query below; if that returns no row, the method returns with
                // the combo left in this cleared state.
                if (newPartyID < 1)
                {
                    rcmbPartyLedger.Text1 = "A/C";
                    rcmbPartyLedger.Text2 = "";
                    rcmbPartyLedger.Text3 = "";
                    rcmbPartyLedger.TagInt1 = 0;
                    rcmbPartyLedger.TagInt2 = 0;
                }

                // The question is asked only when the grid has more than one row and either tax
                // application or the purchase bill-discount master is on; any answer other than
                // Yes (No and Cancel alike, with No as the default) returns and keeps the old
                // party.
                if (dgvProducts.Rows.Count > 1)
                {
                    if (_bolTaxApplicationEnabled || CachedCompanySetting.Default.PurchaseBillDiscountMasterEnabled)
                    {
                        if (Msg.AskQuestion("This document has Product rows where Rate, Tax or Discount master data may have been applied based on the current Party Ledger\r\n\r\nAre you sure to change the ledger anyway?",
                            MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2, MessageBoxIcon.Warning)
                            != DialogResult.Yes) return;
                    }
                }

                DataTable dtbPartyLedger = null;
                string strSQL = null;
                // The DBH is disposed at the end of this block, so the connection is held only for
                // this single query.
                using (DBH dbh = new DBH(true))
                {
                    StringBuilder sbdSQL = new StringBuilder();
                    sbdSQL.AppendLine("SELECT PL.vLedgerName,");
                    sbdSQL.AppendLine("       PL.dBalance,");
                    sbdSQL.AppendLine("       PT.vTypeName,");
                    sbdSQL.AppendLine("       PL.vGSTNo,");
                    sbdSQL.AppendLine("       ISNULL(PL.iResvTag1, 0) AS iTaxScheme,");
                    sbdSQL.AppendLine("       PL.iProvinceID,");
                    sbdSQL.AppendLine("       PO.iCountryID,");
                    sbdSQL.AppendLine("       PL.iCreditLimitDay");
                    sbdSQL.AppendLine("FROM GLedger AS PL");
                    sbdSQL.AppendLine("INNER JOIN LedgerType AS PT ");
                    sbdSQL.AppendLine("ON PL.iLedgerTypeID = PT.iLedgerTypeID");
                    sbdSQL.AppendLine("LEFT OUTER JOIN Province AS PO ");
                    sbdSQL.AppendLine("ON PL.iProvinceID = PO.iProvinceID");
                    sbdSQL.AppendFormat("WHERE PL.iLedgerID = {0}; \r\n", newPartyID);

                    strSQL = sbdSQL.ToString();
                    dtbPartyLedger = dbh.GetInitedDataTableObject(strSQL, true);
                }

                // When the ledger is not found, the method returns before Text3 changes, so the
                // current party ID stays as it was.
                if (dtbPartyLedger == null || dtbPartyLedger.Rows.Count == 0) return;

                // Text3 is set first because it is the value the rest of the form treats as the
                // current party ID.
                rcmbPartyLedger.Text3 = strNewPartyID;

                if (_bolPartyTagEnabled)
                {
                    // With party tags enabled, the tag combo is moved to the tag that belongs to
                    // the new party ID.
                    DocumentMethods.SelectTagParty(rcmbPartyTag, strNewPartyID);
                }

                // strSQL is reused here only as a scratch string for the fields read from the
                // single result row.
                strSQL = dtbPartyLedger.Rows[0]["vLedgerName"].ToString();
                rcmbPartyLedger.Text1 = strSQL;

                // The balance is shown with two decimals, so a balance of 1234.5 appears as
                // "1234.50".
                strSQL = MyCore.GetDouble(dtbPartyLedger.Rows[0]["dBalance"]).ToString("0.00");
                rcmbPartyLedger.Text2 = strSQL;

                strSQL = dtbPartyLedger.Rows[0]["vTypeName"].ToString();
                // Only the exact type names "Debtor" and "Creditor" produce 1; every other ledger
                // type takes the else branch below, which is treated as cash or bank.
                rcmbPartyLedger.TagInt1 = (strSQL == "Debtor" || strSQL == "Creditor") ? 1 : 0; //helps knowing if it is a customer chosen, for example; to enable or disable due date

                // TagInt2 is cleared before the branches because only a positive credit-day count
                // below sets it again; without this reset a previous party's days would remain.
                rcmbPartyLedger.TagInt2 = 0; //saves the number of credit limit days

                // All GST labels are reset first, so no invoice type, place of supply or composite
                // flag from the previous party stays on screen; the branches below redraw them.
                lblTaxSchemeComposite.Visible = false;
                lblUpdatePartyGSTIN.Visible = false;
                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");

                // GST rules are to be loaded only when the company has GST enabled and is not
                // itself under the composite scheme; this is recomputed on every party change
                // before the composite question below.
                _bolLoadGSTRule = CachedCompanySetting.Default.IsGSTEnabled && (!CachedCompanySetting.Default.IsTaxSchemeComposite);

                if (rcmbPartyLedger.TagInt1 == 1)
                {
                    if (CachedCompanySetting.Default.IsGSTEnabled)
                    {
                        // Only whether the GST number is empty is passed on, not the number
                        // itself.
                        bool bolGSTNoEmpty = (dtbPartyLedger.Rows[0]["vGSTNo"].ToString().Length == 0);
                        long iStateID = MyCore.GetLong(dtbPartyLedger.Rows[0]["iProvinceID"]);
                        long iCountryID = MyCore.GetLong(dtbPartyLedger.Rows[0]["iCountryID"]);

                        DocumentMethods.UpdateGSTInfoLinks(PartyType.DebtorsCredits, bolGSTNoEmpty, iStateID, iCountryID, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply);

                        // iTaxScheme comes from iResvTag1, with NULL mapped to 0 in the query; a
                        // value of 1 marks the party as composite and shows the composite label.
                        bool compositeSel = (MyCore.GetLong(dtbPartyLedger.Rows[0]["iTaxScheme"]) == 1);
                        lblTaxSchemeComposite.Visible = compositeSel;
                        AskGSTRuleLoadForCompositeIfApplicable();
                    }

                    // A party with credit days gets a focusable due date set that many days after
                    // the document date; for example, 30 credit days give a due date 30 days after
                    // the document date and set TagInt2 to 30. With 0 or fewer days the due date
                    // equals the document date.
                    int iCreditLimitDay = MyCore.GetInt(dtbPartyLedger.Rows[0]["iCreditLimitDay"]);
                    dtpDueDate.TabStop = true;
                    if (iCreditLimitDay > 0)
                    {
                        dtpDueDate.Value = (dtpDocDate.Value).AddDays(iCreditLimitDay);
                        rcmbPartyLedger.TagInt2 = iCreditLimitDay;
                    }
                    else
                    {
                        dtpDueDate.Value = dtpDocDate.Value;
                    }

                    // When tags are enabled, focus moves to the control after the tag combo rather
                    // than to the tag combo itself.
                    if (_bolPartyTagEnabled)
                    {
                        SelectNextTopInuptControl(rcmbPartyTag);
                    }
                    else
                    {
                        SelectNextTopInuptControl(rcmbPartyLedger);
                    }
                }
                else
                {
                    // A non-party ledger is passed to the GST link update as cash/bank, with the
                    // GST number treated as empty and state and country IDs of 0.
                    if (CachedCompanySetting.Default.IsGSTEnabled)
                    {
                        bool bolGSTNoEmpty = true;
                        DocumentMethods.UpdateGSTInfoLinks(PartyType.CashBank, bolGSTNoEmpty, 0, 0, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply);
                    }

                    // Without a party, the due date is taken out of the tab order and pinned to
                    // the document date.
                    dtpDueDate.TabStop = false;
                    dtpDueDate.Value = dtpDocDate.Value;

                    rcmbPartyLedger.TagInt1 = 0;
                    SelectNextTopInuptControl(rcmbPartyLedger);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown: the message and the inner exception's message (if
                // any) are only logged, and the user sees nothing.
                StringBuilder stbLogEvent = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    stbLogEvent.AppendLine();
                    stbLogEvent.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(stbLogEvent.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The finally block runs on every exit, including the early returns, so the search
                // box is always cleared and hidden after a selection attempt.
                rcmbPartyLedger.SetSearchMessage("", Color.Blue);
                rcmbPartyLedger.SearchTextBox.Text = "";
                rcmbPartyLedger.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// Opens the party master with the typed search text as the new name. If the user saves and
        /// the loader is idle, the party combo is reloaded with the saved ID and the tag combo is
        /// refreshed with 0. Otherwise, including a save made while the loader is busy, the
        /// selection list is shown again.
        /// </summary>
        private void rcmbPartyLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbPartyLedger.DataGridsObject.Select();
            PartyMasterForm frmPartyMaster = new PartyMasterForm(true, PartyMasterForm.LedgerTypeOrder.BY_vTypeName_ASC);
            frmPartyMaster.PartyName = rcmbPartyLedger.SearchTextBox.Text;

            if (frmPartyMaster.ShowDialog(this) == DialogResult.OK && bgwLoadControlData.IsBusy == false)
            {
                Dictionary<TranDocControl, object> dic = new Dictionary<TranDocControl, object>();
                dic.Add(TranDocControl.LedgerParty, frmPartyMaster.LastSavedID);
                dic.Add(TranDocControl.LedgerPartyTag, 0);

                RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
                return;
            }

            rcmbPartyLedger.ShowSelectionPopup();
        }

        private void rcmbPartyLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbPartyLedger.DataGridsObject.Select();
            // Any click while the loader is already running is ignored.
            if (bgwLoadControlData.IsBusy) return;

            Dictionary<TranDocControl, object> dic = new Dictionary<TranDocControl, object>();
            dic.Add(TranDocControl.LedgerParty, 0); //only for reload of controls : an ordinary refresh
            dic.Add(TranDocControl.LedgerPartyTag, 0);

            RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
        }

        private void rcmbPartyLedger_RComboBoxFilterOptionClicked(object sender, FilterOption e)
        {
            if (bgwLoadControlData.IsBusy) return;

            // The party list query is rebuilt from the filter just chosen and the ledger-balance
            // setting before the reload, so the worker loads the filtered list; only the party
            // combo is refreshed here, not the tag combo.
            _sqlPartyLedgerCache = DocumentMethods.GetPartyLedgerCacheQuery(rcmbPartyLedger.getSelectedFilter(), _lbdmLedgerBalance);

            Dictionary<TranDocControl, object> dic = new Dictionary<TranDocControl, object>();
            dic.Add(TranDocControl.LedgerParty, 0);

            RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
        }

        private void rcmbPartyTag_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                // Down arrow preselects the row whose fifth column matches the current tag ID in
                // Text3, then opens the list; suppressing the key stops the control from handling
                // it as well.
                DGVUtil.SetSelectedDGVRow(rcmbPartyTag.DataGridsObject, rcmbPartyTag.Text3, 4);
                rcmbPartyTag.ShowSelectionPopup();

                e.SuppressKeyPress = true;
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                // Return moves on from whichever control is active instead of being passed to the
                // combo.
                SelectNextTopInuptControl(this.ActiveControl);

                e.SuppressKeyPress = true;
            }
        }

        private void rcmbPartyTag_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                if (rcmbPartyTag.DataGridsObject.RowCount >= 1) //totalrow is 0 if empty grid
                {
                    // The tag name, the detail text and the ID are read from the first, third and
                    // fifth columns into Text1, Text2 and Text3; once a tag is chosen, focus goes
                    // to the remarks box.
                    string strValue = MyCore.Trim(rcmbPartyTag.DataGridsObject.SelectedRows[0].Cells[0].FormattedValue);
                    if (strValue.Length > 0)
                    {
                        rcmbPartyTag.Text1 = strValue;

                        strValue = MyCore.Trim(rcmbPartyTag.DataGridsObject.SelectedRows[0].Cells[2].FormattedValue);
                        rcmbPartyTag.Text2 = strValue;

                        strValue = MyCore.Trim(rcmbPartyTag.DataGridsObject.SelectedRows[0].Cells[4].FormattedValue);
                        rcmbPartyTag.Text3 = strValue;
                        txtRemarks.Select();
                    }
                    else
                    {
                        // A row with an empty name clears the tag, and the ID becomes "0" rather
                        // than an empty string.
                        rcmbPartyTag.Text1 = "";
                        rcmbPartyTag.Text2 = "";
                        rcmbPartyTag.Text3 = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StringBuilder stbLogEvent = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    stbLogEvent.AppendLine();
                    stbLogEvent.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(stbLogEvent.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                rcmbPartyTag.SetSearchMessage("", Color.Blue);
                rcmbPartyTag.SearchTextBox.Text = "";
                rcmbPartyTag.SearchTextBox.Visible = false;
            }
        }

        private void rcmbPartyTag_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbPartyTag.DataGridsObject.Select();
            if (bgwLoadControlData.IsBusy) return;

            Dictionary<TranDocControl, object> dic = new Dictionary<TranDocControl, object>();
            dic.Add(TranDocControl.LedgerPartyTag, 0); //only for reload of controls : an ordinary refresh

            RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
        }

        #endregion

        #region Page-Term Details---------------------

        /// <summary>
        /// Closing the list without a choice only hides the term ledger combo; the term grid cell
        /// keeps its value.
        /// </summary>
        private void rcmbTDLedger_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            rcmbTDLedger.Visible = false;
        }

        private void rcmbTDLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvTDLedger = rcmbTDLedger.DataGridsObject;

                // The row index is taken before the current cell is moved, so the later focus to
                // the Description cell stays on the same row.
                int row = dgvTermDetails.CurrentCell.RowIndex;
                if (dgvTDLedger.SelectedRows.Count > 0)
                {
                    dgvTermDetails.CurrentCell = dgvTermDetails.Rows[row].Cells[TDC.Ledger];
                    // The cell stores a MyItem holding the ledger name from the first column and
                    // the ID from the fourth; System.Convert.ToInt64 throws on non-numeric text,
                    // and that exception is caught and logged below.
                    MyItem itemLedger = new MyItem(MyCore.Trim(dgvTDLedger.SelectedRows[0].Cells[0].FormattedValue), System.Convert.ToInt64(dgvTDLedger.SelectedRows[0].Cells[3].FormattedValue));
                    rcmbTDLedger.Text1 = itemLedger.MyString;
                    dgvTermDetails.CurrentCell.Value = itemLedger;

                    // Marking the cell dirty on the grid's new row makes the DataGridView turn it
                    // into a real row and add another new row below; clearing the flag right after
                    // ends that pending edit state.
                    if (dgvTermDetails.CurrentRow.IsNewRow)
                    {
                        dgvTermDetails.NotifyCurrentCellDirty(true);
                        dgvTermDetails.NotifyCurrentCellDirty(false);
                    }

                    // The list's selection is put back on its first row, so the next opening
                    // starts from the top.
                    dgvTDLedger.Rows[0].Cells[0].Selected = true;
                }

                // Unlike the other selection handlers, this cleanup and the hiding of the combo
                // happen inside the try, so they are skipped when an exception is thrown before
                // them.
                rcmbTDLedger.SetSearchMessage("", Color.Blue);
                rcmbTDLedger.SearchTextBox.Text = "";
                rcmbTDLedger.SearchTextBox.Visible = false;
                rcmbTDLedger.Visible = false;
                dgvTermDetails[TDC.Description, row].Selected = true;
            }
            catch (Exception ex)
            {
                StringBuilder stbLogEvent = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    stbLogEvent.AppendLine();
                    stbLogEvent.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(stbLogEvent.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Works like the party insert button, but a saved ledger reloads only the term ledger
        /// list, using its new ID.
        /// </summary>
        private void rcmbTDLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbTDLedger.DataGridsObject.Select();
            PartyMasterForm frmPartyMaster = new PartyMasterForm(true, PartyMasterForm.LedgerTypeOrder.BY_vTypeName_ASC);
            frmPartyMaster.PartyName = rcmbTDLedger.SearchTextBox.Text;

            if (frmPartyMaster.ShowDialog(this) == DialogResult.OK && bgwLoadControlData.IsBusy == false)
            {
                Dictionary<TranDocControl, object> dic = new Dictionary<TranDocControl, object>();
                dic.Add(TranDocControl.LedgerTerm, frmPartyMaster.LastSavedID);

                RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
                return;
            }

            rcmbTDLedger.ShowSelectionPopup();
        }

        private void rcmbTDLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbTDLedger.DataGridsObject.Select();
            if (bgwLoadControlData.IsBusy) return;

            Dictionary<TranDocControl, object> dic = new Dictionary<TranDocControl, object>();
            dic.Add(TranDocControl.LedgerTerm, 0); //only for reload of controls : an ordinary refresh

            RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
        }

        /// <summary>
        /// Opens the general ledger master instead of the party master, with the typed search text
        /// as the new name; a save made while the loader is idle reloads the term ledger list with
        /// the new ID, and otherwise the list is shown again.
        /// </summary>
        private void rcmbTDLedger_RComboBoxDetailsButtonClick(object sender, EventArgs e)
        {
            rcmbTDLedger.DataGridsObject.Select();
            LedgerMasterForm frmLedgerMaster = new LedgerMasterForm(true);
            frmLedgerMaster.LedgerName = rcmbTDLedger.SearchTextBox.Text;
                
            if (frmLedgerMaster.ShowDialog(this) == DialogResult.OK && bgwLoadControlData.IsBusy == false)
            {
                Dictionary<TranDocControl, object> dic = new Dictionary<TranDocControl, object>();
                dic.Add(TranDocControl.LedgerTerm, frmLedgerMaster.LastSavedID);

                RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
                return;
            }
            rcmbTDLedger.ShowSelectionPopup();
        }

        #endregion

        private void rcmbDocumentLedger_Enter(object sender, EventArgs e)
        {
            // On entry, the row whose fourth column matches the current ID in Text3 is preselected
            // and the list opens straight away.
            DGVUtil.SetSelectedDGVRow(rcmbDocumentLedger.DataGridsObject, rcmbDocumentLedger.Text3, 3);
            rcmbDocumentLedger.ShowSelectionPopup();
        }

        private void rcmbDocumentLedger_KeyDown(object sender, KeyEventArgs e)
        {
            RComboBox cmbLedger = rcmbDocumentLedger;

            if (e.KeyCode == Keys.Down)
            {
                DGVUtil.SetSelectedDGVRow(cmbLedger.DataGridsObject, cmbLedger.Text3, 3);
                cmbLedger.ShowSelectionPopup();

                e.SuppressKeyPress = true;
                return;
            }
            
            if (e.KeyCode == Keys.Return)
            {
                SelectNextTopInuptControl(this.ActiveControl);

                e.SuppressKeyPress = true;
            }
        }

        private void rcmbDocumentLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                RComboBox cmbLedger = rcmbDocumentLedger;
                DataGridView dgvLedger = cmbLedger.DataGridsObject;
                if (dgvLedger.RowCount == 0) return;

                // Here the ID is in the fourth column (index 3), not the fifth as in the party
                // lists; the name and the detail text come from the first and third columns.
                string value = MyCore.Trim(dgvLedger.SelectedRows[0].Cells[0].FormattedValue);
                if (value.Length > 0)
                {
                    cmbLedger.Text1 = value;

                    value = MyCore.Trim(dgvLedger.SelectedRows[0].Cells[2].FormattedValue);
                    cmbLedger.Text2 = value;

                    value = MyCore.Trim(dgvLedger.SelectedRows[0].Cells[3].FormattedValue);
                    cmbLedger.Text3 = value;

                    // The new document ledger ID is passed, together with the product grid's
                    // ledger column, to DocumentMethods.ChangeAllRowLevelDocLedger, so the rows'
                    // ledgers follow the header choice.
                    DocumentMethods.ChangeAllRowLevelDocLedger(dgvProducts, PDC.Ledger, System.Convert.ToInt64(value));
                    
                    SelectNextTopInuptControl(cmbLedger);
                }
                else
                {
                    // A row with an empty name clears all three texts, including the ID.
                    cmbLedger.Text1 = "";
                    cmbLedger.Text2 = "";
                    cmbLedger.Text3 = "";
                }
            }
            catch (Exception ex)
            {
                StringBuilder stbLogEvent = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    stbLogEvent.AppendLine();
                    stbLogEvent.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(stbLogEvent.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                rcmbDocumentLedger.SetSearchMessage("", Color.Blue);
                rcmbDocumentLedger.SearchTextBox.Text = "";
                rcmbDocumentLedger.SearchTextBox.Visible = false;
            }
        }

        private void rcmbDocumentLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbDocumentLedger.DataGridsObject.Select();
            // Only the "Purchases" group is passed to the ledger master, which limits new document
            // ledgers to that group.
            string[] strGroup = new string[] { "Purchases" };
            LedgerMasterForm frmLedgerMaster = new LedgerMasterForm(true, strGroup, LedgerMasterForm.LedgerTypeOrder.BY_vTypeName_ASC);
            frmLedgerMaster.LedgerName = rcmbDocumentLedger.SearchTextBox.Text;
                
            if (frmLedgerMaster.ShowDialog(this) == DialogResult.OK && bgwLoadControlData.IsBusy == false)
            {
                Dictionary<TranDocControl, object> dic = new Dictionary<TranDocControl, object>();
                dic.Add(TranDocControl.LedgerDoc, frmLedgerMaster.LastSavedID);

                RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
                return;
            }

            rcmbDocumentLedger.ShowSelectionPopup();
        }

        private void rcmbDocumentLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbDocumentLedger.DataGridsObject.Select();
            if (bgwLoadControlData.IsBusy) return;

            Dictionary<TranDocControl, object> dic = new Dictionary<TranDocControl, object>();
            dic.Add(TranDocControl.LedgerDoc, 0); //only for reload of controls : an ordinary refresh

            RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
        }

        #region Product Details Grid Events--------

        private void ctxmnuProductDGV_Opening(object sender, CancelEventArgs e)
        {
            // Insert and delete are offered only when the form is not in read mode and a cell is
            // selected.
            bool bolEnableCtrl = (_fmCurrentFormMode != FormMode.ReadRecord && dgvProducts.SelectedCells.Count > 0);
            tsmiProdDGVInsertRow.Enabled = bolEnableCtrl;
            tsmiProdDGVDelRow.Enabled = bolEnableCtrl;
        }

        private void tsmiProdDGVInsertRow_Click(object sender, EventArgs e)
        {
            // The row is inserted before the current one; the SL column and the confirmation check
            // box are passed along with it.
            DocumentMethods.InsertRowBeforeCurrent(dgvProducts, PDC.SL, chkConfirmation.Checked);
        }

        private void tsmiProdDGVDelRow_Click(object sender, EventArgs e)
        {
            DeleteCurrentProductRow();
        }

        private void tsmiProdDGVExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvProducts);
        }

        private void tsmiProdGridColVisibleSkipSetting_Click(object sender, EventArgs e)
        {
            // The dialog receives one row per grid column, in column order, so its row i maps back
            // to grid column i when the results are read below.
            int totalCol = dgvProducts.ColumnCount;

            FieldSelectionDialog.FieldData fldrData = new FieldSelectionDialog.FieldData();

            for (int i = 0; i < totalCol; i++)
            {
                // SL, Product, QuantityValue and Net are listed as visible with the third argument
                // false, while every other column passes its current visibility and true; the skip
                // flag is taken from _bolArrProductColSkip for every column.
                if (i != PDC.SL && i != PDC.Product && i != PDC.QuantityValue && i != PDC.Net)
                {
                    fldrData.Add(dgvProducts.Columns[i].HeaderText,
                        dgvProducts.Columns[i].Visible, true,
                        _bolArrProductColSkip[i], true);
                }
                else
                {
                    fldrData.Add(dgvProducts.Columns[i].HeaderText,
                        true, false,
                        _bolArrProductColSkip[i], true);
                }
            }

            FieldSelectionDialog dialog = new FieldSelectionDialog
            (
                "Configure visibility and skip ability of Product details grid columns",
                "Columns", "Visible", "Skip",
                fldrData
            );
            dialog.Font = this.Font;

            // Cancelling the dialog changes nothing, neither the column visibility nor the skip
            // flags.
            if (dialog.ShowDialog() != DialogResult.OK) return;

            for (int i = 0; i < totalCol; i++)
            {
                // The first check of each row sets the grid column's visibility, and the second
                // sets whether that column is skipped in _bolArrProductColSkip.
                dgvProducts.Columns[i].Visible = fldrData.GetCheck1ValueByRowIndex(i);
                _bolArrProductColSkip[i] = fldrData.GetCheck2ValueByRowIndex(i);
            }

            fldrData.Dispose();
        }
        #endregion

        #region here it comes..............
        private void ctxmnuAddOptions_Opening(object sender, CancelEventArgs e)
        {
            // Copying is offered only in read mode, and only when the shown document number parses
            // as a whole number of 1 or more.
            if (_fmCurrentFormMode != FormMode.ReadRecord)
            {
                tsmiCopyCurrentDocument.Enabled = false;
                return;
            }

            long iDocID;
            if (! (long.TryParse(txtDocNo.Text, out iDocID) && iDocID >= 1) )
            {
                tsmiCopyCurrentDocument.Enabled = false;
                return;
            }

            tsmiCopyCurrentDocument.Enabled = true;
        }

        private void tsmiCopyCurrentDocument_Click(object sender, EventArgs e)
        {
            long iDocID;
            // The document number is checked again at click time, and the menu item is disabled if
            // it no longer parses as a whole number of 1 or more.
            if ( !(long.TryParse(txtDocNo.Text, out iDocID) && iDocID >= 1) )
            {
                tsmiCopyCurrentDocument.Enabled = false;
                return;
            }

            // Both the add-mode and the update-mode components must initialize; if either fails,
            // the whole document is disabled instead.
            if 
            (
                InitComponetFromDBIfRequired(FormMode.AddRecord) &&
                InitComponetFromDBIfRequired(FormMode.UpdateRecord)
            )
            {
                // The form is put into update mode only while PrepareComponentsCurrentMode runs,
                // then switched to add mode, so the labels, the hidden delete button and the save
                // buttons follow add-mode rules.
                _fmCurrentFormMode = FormMode.UpdateRecord;
                PrepareComponentsCurrentMode();

                lblNavigation.Text = "Add Record";
                lblTopInfo.Text = "Purchase Doc - New";

                FormUtil.SetEnableVisible(false, cmdDelete);

                this.lblDocUID.Text = Program.CurrentUser.UserID;
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
                
                _fmCurrentFormMode = FormMode.AddRecord;

                // The document date is limited to the current financial year and set to a valid
                // date within it for now.
                dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

                // The lock is checked against the current time. A user without the date-change
                // privilege is warned and sent back to read mode on the last record; a user with
                // it is only warned when confirmation is on, and keeps editing.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                    CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
                {
                    lblTranPeriodLockMsg.Visible = true;
                    if (_bolDateChangePrivilegeAvailable == false)
                    {
                        Msg.ShowWarning("Transaction Period Locked\r\n\r\nNew document cannot be added");
                        _fmCurrentFormMode = FormMode.ReadRecord;
                        PrepareRecordReadingMode();
                        this.NavigateRecord(RecordNavigation.MoveLast, false);
                    }
                    else if (chkConfirmation.Checked)
                    {
                        Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nNew document cannot be saved without a valid date");
                    }
                }
                else
                {
                    lblTranPeriodLockMsg.Visible = false;
                }

                // Focus starts on the date only for users who may change it; otherwise it starts
                // on the reference number.
                if (_bolDateChangePrivilegeAvailable)
                    dtpDocDate.Select();
                else
                    txtRefNo.Select();
            }
            else
            {
                EnableDisableDocument(false);
            }
        }


        private void ctxmnuTermDGV_Opening(object sender, CancelEventArgs e)
        {
            // Same rule as the product grid: insert and delete are enabled only outside read mode
            // and with a selected cell.
            bool bolEnableCtrl = (_fmCurrentFormMode != FormMode.ReadRecord && dgvTermDetails.SelectedCells.Count > 0);
            tsmiTermDGVInsertRow.Enabled = bolEnableCtrl;
            tsmiTermDGVDelRow.Enabled = bolEnableCtrl;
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
            DGVUtil.ExportGridData(dgvTermDetails);
        }

        private void tsmiOtherDGVExport_Click(object sender, EventArgs e)
        {
            // Exports whichever grid opened the shared export menu; SourceControl is cast with as,
            // so anything that is not a DataGridView becomes null.
            DGVUtil.ExportGridData(ctxmnuExport.SourceControl as DataGridView);
        }

        #endregion

        #region Others Grid Events-------------------

        private void tsmiTabSkipSetting_Click(object sender, EventArgs e)
        {
            // The dialog edits _bolArrTabPageSkip, which FocusNextTabPageOrSavePrintButton reads
            // when moving between tab pages.
            DocumentMethods.ShowTabSkipSettingDialog(tabControl, _bolArrTabPageSkip, this.Font);
        }

        #endregion

        #endregion
        /// <summary>The party ledger of the document: the ID the party combo keeps in Text3.</summary>
        private long GetCurrentPartyLedgerID()
        {
            return MyCore.GetLong(rcmbPartyLedger.Text3);
        }
        /// <summary>
        /// Moves the focus from a top (document header) input control to the next one; after the
        /// last, to the product grid.
        /// </summary>
        private void SelectNextTopInuptControl(Control ctlCurrent)
        {
            Control ctlParent = ctlCurrent == null ? null : ctlCurrent.Parent;
            // The search goes forward over tab stops only, includes nested controls and does not
            // wrap, so after the parent's last control it fails and focus goes to the product
            // grid; a control without a parent goes there directly.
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
            // Tab pages beyond the skip array's length count as not skipped. For example, with
            // three pages, a start index of 1 and page 1 skipped, page 2 is opened; a negative
            // start or one past the last page goes straight to the buttons.
            for (; iStartTabIndex >= 0 && iStartTabIndex < tabControl.TabPages.Count; iStartTabIndex++)
            {
                if (iStartTabIndex < _bolArrTabPageSkip.Length && _bolArrTabPageSkip[iStartTabIndex]) continue;
                tabControl.SelectedIndex = iStartTabIndex;
                tabControl.TabPages[iStartTabIndex].SelectNextControl(null, true, true, true, false);
                return;
            }
            // Which of the two buttons gets focus depends on PurchaseDefaultSaveActionIndex.
            DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.PurchaseDefaultSaveActionIndex);
        }
        /// <summary>
        /// Starts a background worker with its argument, unless it is already busy: shows the
        /// progress message (bolShowProgressMsg) and disables the form (bolDisableForm) until the
        /// worker's completion handler enables it again.
        /// </summary>
        private void RunBackgroundWorker(string sProgressMsg, bool bolShowProgressMsg, bool bolDisableForm,
            System.ComponentModel.BackgroundWorker bgw, object oArgument)
        {
            // When the worker is busy, the call is ignored silently and the form's enabled state
            // and cursor are left as they are.
            if (bgw.IsBusy) return;
            if (bolShowProgressMsg) Program.MDI.SetProgressMsg(sProgressMsg, true);
            if (bolDisableForm) SetFormNativeEnableState(false);
            Cursor.Current = Cursors.WaitCursor;
            bgw.RunWorkerAsync(oArgument);
        }
        /// <summary>
        /// Enables or disables the whole document; the loader stays as it is, so a message it shows
        /// stays readable.
        /// </summary>
        private void EnableDisableDocument(bool bolEnable)
        {
            // Only the form's direct child controls are switched; nested controls follow their
            // parent's Enabled state.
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
            string sRemarks = txtRemarks.Text.Trim();
            // The remarks are added only when they are non-empty and not already in the
            // collection, so the collection gets no duplicates.
            if (_acscRemarks != null && sRemarks.Length > 0 && !_acscRemarks.Contains(sRemarks))
                _acscRemarks.Add(sRemarks);
        }
        /// <summary>
        /// Gives the product list's virtual grid the cache's row count; its rows are asked for
        /// again from the cache, without reloading it meanwhile.
        /// </summary>
        private void SetVirtualProductGridRow(int iRowCount)
        {
            // The flag is on while the rows are cleared and the new count is set, so the grid's
            // row requests made during the resize do not reload the cache; it is turned off right
            // after.
            _bolDoNotReloadProductCacheValue = true;
            rcmbProducts.DataGridsObject.Rows.Clear();
            rcmbProducts.DataGridsObject.RowCount = iRowCount;
            _bolDoNotReloadProductCacheValue = false;
        }

        /// <summary>
        /// Reloads the product cache's first page and selects the list's first product.
        /// </summary>
        private void ReloadFirstPageProductCache()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The cache is reloaded before the grid is resized, so the row count comes from
                // the fresh data; the first cell is selected only when at least one record exists.
                _productCache.ReloadCache();
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                if (_productCache.TotalRecordExists > 0)
                {
                    rcmbProducts.DataGridsObject[0, 0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                // The user sees the outer message, and only the inner exception, when there is
                // one, is logged.
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError,
                                                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                  System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
