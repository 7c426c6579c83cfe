/*
 * Sets the purchase return document form into add, edit or read mode, and holds helpers for focus,
 * background work and the product drop-down's virtual grid. PrepareComponentsCurrentMode branches
 * on _fmCurrentFormMode. Read mode goes to PrepareRecordReadingMode, which clears and locks
 * everything. Add mode fills the header and totals with defaults, while edit mode keeps the loaded
 * values but takes the RCM and round-off entries out of the term grid. Both add and edit then
 * unlock inputs according to the user's privileges and the document-level settings. The mode
 * methods share form fields such as _dGridTermTotal and the Tag values of the journal and
 * additional tab pages, and each restores the default cursor in its finally block.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Windows.Native;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseReturnDoc : FormExtended
    {
        private void ReloadFirstPageProductCache()
        {
            // Rebuilds the product cache and sizes the product list's virtual grid to the cache's
            // record count. Any error is shown to the user, and only an inner exception's message
            // is logged.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The cache is reloaded first, so TotalRecordExists below gives the new count when
                // the grid is sized.
                _productCache.ReloadCache();            
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                // The first cell is selected only when there are rows, because indexing [0, 0] on
                // an empty grid would throw.
                if (_productCache.TotalRecordExists > 0)
                {
                    rcmbProducts.DataGridsObject[0, 0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void PrepareComponentsCurrentMode()
        {
            Cursor.Current = Cursors.WaitCursor;
            tabControl.SelectedTab = tbpProductDetails;
            lblUpdatePartyGSTIN.Visible = false;

            // GST rules are loaded only for a company with GST enabled that is not on the
            // composite scheme.
            _bolLoadGSTRule = CachedCompanySetting.Default.IsGSTEnabled && !CachedCompanySetting.Default.IsTaxSchemeComposite;

            // Read mode does its own work in PrepareRecordReadingMode, whose finally restores the
            // wait cursor set above.
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                PrepareRecordReadingMode();
                return;
            }

            int rowIndex;
            DataGridView grid;
            try
            {
                if (_fmCurrentFormMode == FormMode.AddRecord)
                {
                    dgvProducts.Rows.Clear();
                    dgvDiscountTax.Rows.Clear();
                    dgvTermDetails.Rows.Clear();
                    dgvJournalView.Rows.Clear();
                    dgvfiAdditionalData.Columns.Clear();

                    lblNavigation.Text = "Add Record";
                    lblTopInfo.Text = "Purchase Return Doc - New";

                    FormUtil.SetEnableVisible(false, cmdDelete);
                    lblTaxSchemeComposite.Visible = false;

                    // The document-level ledger defaults to the last one used. If none is set yet
                    // and the ledger list has rows, it falls back to the company's default
                    // purchase ledger.
                    grid = rcmbDocumentLedger.DataGridsObject;
                    if (_bolDocLevelLedgerEnabled)
                    {
                        if (_iLastUsedDocLedgerID <= 0 && grid.Rows.Count > 0)
                            _iLastUsedDocLedgerID = CachedCompanySetting.Default.DefaultPurchaseLedgerID;

                        // The match is on the GLedgerID column. For example, with
                        // _iLastUsedDocLedgerID 12, the row whose ledger ID formats as "12" is
                        // found, its name, balance and ID go to Text1, Text2 and Text3, and the
                        // product rows are given ledger 12.
                        rowIndex = DGVUtil.DataGridViewSearch(grid, _iLastUsedDocLedgerID.ToString(), MLCC.GLedgerID, SearchMatchType.CompleteMatch);
                        if (rowIndex >= 0)
                        {
                            rcmbDocumentLedger.Text1 = grid.Rows[rowIndex].Cells[MLCC.LedgerName].FormattedValue.ToString();
                            rcmbDocumentLedger.Text2 = grid.Rows[rowIndex].Cells[MLCC.BalHeading].FormattedValue.ToString();
                            rcmbDocumentLedger.Text3 = grid.Rows[rowIndex].Cells[MLCC.GLedgerID].FormattedValue.ToString();
                            grid.Rows[rowIndex].Cells[0].Selected = true;

                            DocumentMethods.ChangeAllRowLevelDocLedger(dgvProducts, PDC.Ledger, Convert.ToInt64(rcmbDocumentLedger.Text3));
                        }
                        else
                        {
                            // If no row matches, placeholders are shown and the product rows'
                            // ledgers are left as they are.
                            rcmbDocumentLedger.Text1 = "A/C";
                            rcmbDocumentLedger.Text2 = "0.00";
                            rcmbDocumentLedger.Text3 = "0";
                        }                        
                    }
                    else
                        DocumentMethods.ChangeAllRowLevelDocLedger(dgvProducts, PDC.Ledger, CachedCompanySetting.Default.DefaultPurchaseLedgerID);

                    vcmbRefDoc.Text = "Not Applicable";
                    vcmbRefDoc.LabelText = "0";

                    if (_bolPartyTagEnabled)
                    {
                        rcmbPartyTag.Text1 = "*Not Applicable";
                        rcmbPartyTag.Text2 = "N/A";
                        rcmbPartyTag.Text3 = "0";
                        if (rcmbPartyTag.DataGridsObject.Rows.Count > 0)
                        {
                            rcmbPartyTag.DataGridsObject.Rows[0].Cells[0].Selected = true;
                        }
                    }

                    // A new document starts with the party ledger whose column 1 reads exactly
                    // "Cash". RCM is switched off and TagInt1 is cleared whether or not that row
                    // exists.
                    grid = rcmbPartyLedger.DataGridsObject;

                    rowIndex = DGVUtil.DataGridViewSearch(grid, "Cash", 1, SearchMatchType.CompleteMatch);
                    rcmbPartyLedger.TagInt1 = 0;
                    SetRCMApplicable(false);

                    if (rowIndex >= 0)
                    {
                        grid.Rows[rowIndex].Cells[0].Selected = true;
                        // Cells 0, 2 and 4 feed Text1, Text2 and Text3. Text3 must be set before
                        // the GST call below, because GetCurrentPartyLedgerID reads the ID from
                        // it.
                        rcmbPartyLedger.Text1 = grid.Rows[rowIndex].Cells[0].FormattedValue.ToString();
                        rcmbPartyLedger.Text2 = grid.Rows[rowIndex].Cells[2].FormattedValue.ToString();
                        rcmbPartyLedger.Text3 = grid.Rows[rowIndex].Cells[4].FormattedValue.ToString();

                        if (CachedCompanySetting.Default.IsGSTEnabled)
                            DocumentMethods.UpdateGSTInfoLinks(GetCurrentPartyLedgerID(), lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply, null);
                    }
                    else
                    {
                        rcmbPartyLedger.Text1 = "A/C";
                        rcmbPartyLedger.Text2 = "0.00";
                        rcmbPartyLedger.Text3 = "0";
                    }

                    if (_bolDocLevelLocation)
                    {
                        // The location is chosen from the purchase default preference and then
                        // copied into every product row's location cell, so the rows agree with
                        // the header.
                        cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation,PreferenceSetting.Default.PurchaseDocDefaultLocationID);
                        DocumentMethods.SetMyItemFromComboBoxToGridCells(cmbLocation, dgvProducts, PDC.Location);
                    }

                    if (_bolDocLevelAgent)
                    {
                        // The first agent in the list is the default, and it is copied to every
                        // product row. With an empty list, nothing is selected or copied.
                        if (cmbAgent.Items.Count > 0)
                        {
                            cmbAgent.SelectedIndex = 0;
                            DocumentMethods.SetMyItemFromComboBoxToGridCells(cmbAgent, dgvProducts, PDC.Agent);
                        }
                    }

                    txtRefNo.Text = "";
                    txtTaxFormType.Text = "";
                    txtRemarks.Text = "";

                    tbpAdditional.Tag = 0;   // For Reset

                    lblDocUID.Text = Program.CurrentUser.UserID;                                        
                    // A new document takes the company's purchase inclusive-tax setting. The
                    // indicator label is built from the bool's string form ("True" or "False").
                    _bolInclusiveTaxDocument = CachedCompanySetting.Default.IsPurchaseVATInclusive;
                    lblTaxInclusiveExclusiveIndicator.Text = DocDBOperation.GetTaxInclusiveExclusiveIndicatorString(_bolInclusiveTaxDocument.ToString());

                    lblQtyTotal.Text = "0.000";
                    lblProdValueTotal.Text = "0.00";
                    lblDiscountTotalAmount.Text = "0.00";
                    lblTaxTotalAmount.Text = "0.00";
                    lblTermTotalAmount.Text = "0.00";

                    _dGridTermTotal = 0;

                    numRoundOffAmount.Text = "0.00";
                    // The round-off box is shown only when a round-off ledger is configured, that
                    // is, when its ID is above zero.
                    gbRoundOff.Visible = _iRoundOffLedgerID > 0;

                    lblNetBalanceAmount.Text = "0.00";

                    // Save buttons appear in add mode only for users with the add privilege.
                    FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
                }
                else
                {
                    lblNavigation.Text = "Edit Record";
                    lblTopInfo.Text = "Purchase Return Doc - Edit";

                    lblDocUID.Text = Program.CurrentUser.UserID;

                    FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                    // The grid's new row gets its default cell values so a row added during
                    // editing starts like one in a new document.
                    SetDGVProductDefaultCellValue(dgvProducts.NewRowIndex);

                    // The round-off box is cleared before any round-off amount is moved into it
                    // from the term grid below.
                    numRoundOffAmount.Text = "0.00";                    
                    // With RCM checked and an RCM payable ledger configured, the provision ledger
                    // row is taken out of the term grid, shown in its own box as the negated tax
                    // total, and the term rows are renumbered. For example, a tax total of
                    // "180.00" gives "-180.00".
                    if (chkRCMApplicable.Checked && _iRCMPayableLedgerID > 0)
                    {
                        RemoveFirstRCMProvisionLedgerFromTermGrid();
                        gbRCMProvision.Visible = true;
                        numRCMAmount.Text = (-1 * MyCore.GetDouble(lblTaxTotalAmount.Text)).ToString("0.00");
                        DGVUtil.ResetSLNoColumeValue(dgvTermDetails, TDC.SL);
                    }

                    if (_iRoundOffLedgerID > 0)
                    {
                        gbRoundOff.Visible = true;
                        // The automatic round-off ledger's entry is moved out of the term grid
                        // into numRoundOffAmount, so it can be edited there.
                        DocumentMethods.ShiftAutoRoundOffLedgerFromGridToNumberBox(dgvTermDetails, TDC, numRoundOffAmount, _iRoundOffLedgerID);
                    }
                    else
                        gbRoundOff.Visible = false;
                    
                    // The term total is taken only after the RCM and round-off steps, so it
                    // reflects the term grid as they leave it.
                    _dGridTermTotal = DocumentMethods.GetGridTermTotal(dgvTermDetails, TDC);

                    // Saving an edit needs the edit privilege.
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdSave, cmdSavePrint);                    
                }
                                
                tbpJournal.Tag = -1;  // Reset Journal Grid

                // The inventory info panel is reset to placeholders. Group and category are shown,
                // while the store and batch details stay hidden until a product is chosen.
                lblInfoProdNameVal.Text = "-";  // inventory control related information label
                lblInfoStoreLevel.Text = "Location b/d";
                lblInfoStoreLevel.Visible = false;
                lblInfoStoreVal.Text = "-";
                lblInfoStoreVal.Visible = false;
                lblInfoGroupNameLabel.Visible = true;
                lblInfoGroupVal.Visible = true;
                lblInfoGroupVal.Text = "-";
                lblInfoCategoryNameLabel.Visible = true;
                lblInfoCategoryVal.Visible = true;
                lblInfoCategoryVal.Text = "-";
                dgvBatchInfo.Visible = false;                

                dgvProducts.RowHeadersVisible = true;
                dgvTermDetails.RowHeadersVisible = true;

                lblNavigation.Visible = false;

                // While adding or editing, navigation, search, printing and starting another add
                // or edit are all unavailable. Only Cancel leaves the mode.
                FormUtil.SetEnableVisible(false, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview, cmdAdd, cmdEdit);
                FormUtil.SetEnableVisible(true, cmdCancel);
                // The designer starts the tab control disabled; adding or editing enables it, as Cancel does.
                NativeMethods.SetNativeEnabled(true, tabControl.Handle);
                
                dgvProducts.ReadOnly = false;
                dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor; // Same For Add and Edit
                dgvfiAdditionalData.ReadOnly = false;

                // The document date can be changed only with the date-change privilege.
                dtpDocDate.ReadOnly = (_bolDateChangePrivilegeAvailable ? false : true);
                // When location, agent or ledger is set at document level, the header control is
                // editable and the matching grid column is read-only. The header value is copied
                // into every row, so editing it per row would make the rows disagree with the
                // header.
                if (_bolDocLevelLocation)
                {
                    cmbLocation.Enabled = true;
                    colLocation.ReadOnly = true;
                }

                if (_bolDocLevelAgent)
                {
                    cmbAgent.Enabled = true;
                    colAgent.ReadOnly = true;
                }

                if (_bolDocLevelLedgerEnabled)
                {
                    rcmbDocumentLedger.ReadOnlyMode = false;
                    colDocLedger.ReadOnly = true;
                }

                if (_bolPartyTagEnabled)
                {
                    rcmbPartyTag.ReadOnlyMode = false;
                }

                rcmbPartyLedger.ReadOnlyMode = false;
                vcmbRefDoc.ReadOnlyMode = false;
                // The reference document combo is set up to query the documents a return can refer
                // to.
                DocumentMethods.InitReturnRefDocQuery(vcmbRefDoc, true);
                txtRefNo.ReadOnly = false;                
                txtTaxFormType.ReadOnly = false;
                txtRemarks.ReadOnly = false;

                chkRCMApplicable.Enabled = true;

                //product details grid
                colSL.ReadOnly = true;
                colMRP.ReadOnly = true;
                colHSN.ReadOnly = true;
                colProduct.ReadOnly = true;
                colDiscountAmount.ReadOnly = true;
                colTaxable.ReadOnly = true;
                colTax.ReadOnly = true;
                colNetAmt.ReadOnly = true;

                // Without the discount privilege, the cash discount columns are locked and
                // coloured as read-only.
                if (!(_bolDiscountChangePrivilegeAvailable))
                {
                    colCashDiscPercent.ReadOnly = true;
                    colCashDiscPercent.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                    colCashDiscAmount.ReadOnly = true;
                    colCashDiscAmount.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                }


                // term details grid
                if (!(_bolTermChangePrivilegeAvailable))
                {
                    dgvTermDetails.ReadOnly = true;
                    dgvTermDetails.DefaultCellStyle.BackColor =_theme.GridCellColorReadOnly;
                }
                else
                {
                    dgvTermDetails.ReadOnly = false;
                    dgvTermDetails.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;                                
                    colTDSL.ReadOnly = true;
                    colTDLedger.ReadOnly = true;
                }
               
                // Edit mode uses the same control colours as add mode.
                SetControlColorByFormMode(FormMode.AddRecord);
            }
            catch (Exception ex)
            {
                // Errors here are only logged, with the inner exception's message appended on its
                // own line, and nothing is shown to the user.
                StringBuilder strMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strMsg.AppendLine();
                    strMsg.AppendLine(ex.InnerException.Message);
                }
                
                Program.LogEvent(strMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }                  
                
        private void PrepareRecordReadingMode()
        {
            // Puts the form into read mode. It enables navigation, search and printing, shows the
            // add, edit and delete buttons only for their privileges, and clears and locks every
            // header field, grid and total so a record can be loaded into it.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                tbpJournal.Tag = -1;  // Reset                

                lblNavigation.Visible = true;

                FormUtil.SetEnableVisible(true, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview);

                lblTopInfo.Text = "Purchase Return Doc - Read";

                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);

                FormUtil.SetEnableVisible(false, cmdCancel);

                lblUpdatePartyGSTIN.Visible = false;
                lblTaxSchemeComposite.Visible = false;
                
                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");                

                txtDocNo.Text = "";
                lblDocIDDisplay.Text = "";

                // The date range is widened to the full picker range before the value is set. A
                // value outside a leftover MinDate or MaxDate would throw
                // ArgumentOutOfRangeException.
                dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
                dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
                // The placeholder date is a valid date in the current financial year for today.
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                dtpDocDate.ReadOnly = true;

                if (_bolDocLevelLocation)
                {
                    // An index of -1 leaves the location and agent combos with nothing selected.
                    cmbLocation.SelectedIndex = -1;
                    cmbLocation.Enabled = false;                    
                }

                if (_bolDocLevelAgent)
                {
                    cmbAgent.SelectedIndex = -1;
                    cmbAgent.Enabled = false;
                }

                if (_bolDocLevelLedgerEnabled)
                {
                    rcmbDocumentLedger.Text1 = "A/C";
                    rcmbDocumentLedger.Text2 = "0.00";
                    rcmbDocumentLedger.Text3 = "0";
                    rcmbDocumentLedger.ReadOnlyMode = true;
                }

                if (_bolPartyTagEnabled)
                {

                    rcmbPartyTag.Text1 = "*Not Applicable";
                    rcmbPartyTag.Text2 = "N/A";
                    rcmbPartyTag.Text3 = "0";
                    rcmbPartyTag.ReadOnlyMode = true;
                }

                rcmbPartyLedger.Text1 = "A/C";
                rcmbPartyLedger.Text2 = "0.00";
                rcmbPartyLedger.Text3 = "0";
                rcmbPartyLedger.TagInt1 = 0;
                rcmbPartyLedger.ReadOnlyMode = true;

                txtRefNo.Text = "";
                txtRefNo.ReadOnly = true;

                txtTaxFormType.Text = "";
                txtTaxFormType.ReadOnly = true;

                vcmbRefDoc.Text = "Not Applicable";
                vcmbRefDoc.LabelText = "0";
                vcmbRefDoc.ReadOnlyMode = true;
                
                txtRemarks.Text = "";
                txtRemarks.ReadOnly = true;

                // RCM is switched off and its checkbox locked. The RCM and round-off boxes are
                // hidden and zeroed below.
                SetRCMApplicable(false);
                chkRCMApplicable.Enabled = false;

                // The grids are cleared before being made read-only and recoloured, so no row from
                // the previous record remains.
                dgvProducts.Rows.Clear();               
                dgvProducts.ReadOnly = true;
                dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                dgvfiAdditionalData.ReadOnly = true;
                
                dgvTermDetails.Rows.Clear();                
                dgvTermDetails.ReadOnly = true;
                dgvTermDetails.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

                gbRCMProvision.Visible = false;
                numRCMAmount.Text = "0.00";

                gbRoundOff.Visible = false;
                numRoundOffAmount.Text = "0.00";

                dgvProducts.RowHeadersVisible = false;
                dgvTermDetails.RowHeadersVisible = false;                

                lblInfoProdNameVal.Text = "-";  // inventory control related information label
                lblInfoStoreLevel.Text = "Location b/d";
                lblInfoStoreLevel.Visible = false;
                lblInfoStoreVal.Text = "-";
                lblInfoStoreVal.Visible = false;
                // Unlike add and edit mode, read mode also hides the group and category labels.
                lblInfoGroupNameLabel.Visible = false;
                lblInfoGroupVal.Visible = false;
                lblInfoGroupVal.Text = "-";
                lblInfoCategoryNameLabel.Visible = false;
                lblInfoCategoryVal.Text = "-";
                lblInfoCategoryVal.Visible = false;
                dgvBatchInfo.Visible = false;

                lblDocUID.Text = "";

                lblQtyTotal.Text = "0.000";
                lblProdValueTotal.Text = "0.00";
                lblDiscountTotalAmount.Text = "0.00";
                lblTermTotalAmount.Text = "0.00";
                _dGridTermTotal = 0;

                lblNetBalanceAmount.Text = "0.00";

                dgvJournalView.Rows.Clear();
                dgvfiAdditionalData.Columns.Clear();

                // The additional tab's Tag is reset together with its grid's columns, as in add
                // mode.
                tbpAdditional.Tag = 0;   // For Reset

                FormUtil.SetEnableVisible(false, cmdSave, cmdSavePrint);

                // Read mode gets its own control colours.
                SetControlColorByFormMode(FormMode.ReadRecord);
            }
            catch (Exception ex)
            {
                StringBuilder strMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strMsg.AppendLine();
                    strMsg.AppendLine(ex.InnerException.Message);
                }
                
                Program.LogEvent(strMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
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
            // SelectNextControl moves forward among tab-stop controls, into nested ones, without
            // wrapping. It returns false past the last one, and then, or when there is no control
            // or parent, the focus goes to the product grid.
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
            // The loop runs only while the index is a valid tab index, so a negative or too-large
            // start goes straight to the save buttons. Indices beyond the skip array's length are
            // never skipped.
            for (; iStartTabIndex >= 0 && iStartTabIndex < tabControl.TabPages.Count; iStartTabIndex++)
            {
                // For example, with three tabs, skip flags {false, true, false} and a start of 1,
                // tab 1 is skipped and tab 2 is opened.
                if (iStartTabIndex < _bolArrTabPageSkip.Length && _bolArrTabPageSkip[iStartTabIndex]) continue;
                tabControl.SelectedIndex = iStartTabIndex;
                // A null start control makes SelectNextControl focus the page's first tab-stop
                // control.
                tabControl.TabPages[iStartTabIndex].SelectNextControl(null, true, true, true, false);
                return;
            }
            // The purchase return save-action preference picks which of the two buttons gets the
            // focus.
            DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.PurchaseReturnDefaultSaveActionIndex);
        }
        /// <summary>
        /// Starts a background worker with its argument, unless it is already busy: shows the
        /// progress message (bolShowProgressMsg) and disables the form (bolDisableForm) until the
        /// worker's completion handler enables it again.
        /// </summary>
        private void RunBackgroundWorker(string sProgressMsg, bool bolShowProgressMsg, bool bolDisableForm,
            System.ComponentModel.BackgroundWorker bgw, object oArgument)
        {
            // BackgroundWorker.RunWorkerAsync throws while the worker is busy, so a second request
            // returns here without showing a message or disabling the form.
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
            // Only the form's direct child controls are switched. Controls nested inside them
            // follow their parent's Enabled state.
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
            // The remarks are trimmed, and empty text is not added. Text already in the collection
            // is not added again, and nothing happens when there is no collection.
            string sRemarks = txtRemarks.Text.Trim();
            if (_acscRemarks != null && sRemarks.Length > 0 && !_acscRemarks.Contains(sRemarks))
                _acscRemarks.Add(sRemarks);
        }
        /// <summary>
        /// Gives the product list's virtual grid the cache's row count; its rows are asked for
        /// again from the cache, without reloading it meanwhile.
        /// </summary>
        private void SetVirtualProductGridRow(int iRowCount)
        {
            // The flag is raised only while the rows are cleared and the count is set, and it is
            // lowered right after, so later requests read normally. A count of zero leaves the
            // list empty.
            _bolDoNotReloadProductCacheValue = true;
            rcmbProducts.DataGridsObject.Rows.Clear();
            rcmbProducts.DataGridsObject.RowCount = iRowCount;
            _bolDoNotReloadProductCacheValue = false;
        }
    }    
}
