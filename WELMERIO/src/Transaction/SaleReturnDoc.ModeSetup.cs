/*
 * Prepares the sale return document form for the mode it is in and holds small helpers the form
 * uses for focus, background work, enabling and the product list. PrepareComponentsCurrentMode
 * branches on _fmCurrentFormMode. ReadRecord goes to PrepareRecordReadingMode and returns;
 * AddRecord clears the grids and fills header defaults; any other mode keeps the loaded record.
 * Adding and editing then pass through one shared block that unlocks inputs by privilege and
 * setting. Both setup methods log any exception instead of throwing it, and they restore the
 * cursor in a finally block, which also runs on the early return for reading mode.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;
using WELMERIO.Controls.Extended;
using WELMERIO.SQL.Script;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.SalePurchaseRegisters;
using WELMERIO.Report.Crystal.Restobar;
using WELMERIO.Windows.Native;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleReturnDoc : FormExtended
    {
        #region Start Events
        /// <summary>
        /// Sets up the form for the current mode. Reading hands off to PrepareRecordReadingMode.
        /// Add clears the grids and fills defaults. Any other mode is treated as Edit and keeps the
        /// loaded record's values. For adding and editing, the common block after the branches then
        /// unlocks the inputs.
        /// </summary>
        private void PrepareComponentsCurrentMode()
        {
            // An exception at any step skips the steps after it. The catch below logs it and does
            // not rethrow, so the form stays open in whatever state it reached.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Each add or edit starts on the product tab, whatever tab was open before.
                tabControl.SelectedTab = tbpProductDetails;

                this.lblUpdatePartyGSTIN.Visible = false;                           // 0.7.5
                // This is computed before the mode branch, so reading mode gets it too. The flag
                // is true only when GST is on and the company is not on the composite scheme.
                _bolLoadGSTRule = CachedCompanySetting.Default.IsGSTEnabled && !CachedCompanySetting.Default.IsTaxSchemeComposite;

                if (_fmCurrentFormMode == FormMode.ReadRecord)
                {
                    // Reading mode is laid out by PrepareRecordReadingMode alone; the unlock block
                    // below is for adding and editing.
                    PrepareRecordReadingMode();
                    // Returning here still runs the finally block, so the wait cursor is reset in
                    // reading mode as well.
                    return;
                }
                else if (_fmCurrentFormMode == FormMode.AddRecord)
                {
                    // A new document starts with empty product, discount/tax, term and journal
                    // grids.
                    dgvProducts.Rows.Clear();
                    dgvDiscountTax.Rows.Clear();
                    dgvTermDetails.Rows.Clear();
                    dgvJournalView.Rows.Clear();
                    // The additional-data grid loses its columns, not just its rows. Its tab's Tag
                    // is reset to 0 further down.
                    dgvfiAdditionalData.Columns.Clear();

                    lblNavigation.Text = "Add Record";      // 0.4
                    lblTopInfo.Text = "Sale Return Doc - New"; //0.4

                    // CONTROLS ENABLE/VISIBLE (1.6.0.0)
                    FormUtil.SetEnableVisible(false, cmdDelete);
                    chkJobProcessBilled.Visible = false;
                    this.lblOrder.Visible = false;   //1.7.9313

                    int iIndex;

                    #region SETTING DOC LEDGER
                    // With a document-level ledger, one ledger chosen in the combo is copied into
                    // every product row. Without it, every row gets the company default sale
                    // ledger directly.
                    if (_bolDocLevelLedgerEnabled)
                    {
                        DataGridView dgvDocLedger = rcmbDocumentLedger.DataGridsObject;
                        // The company default sale ledger is used only when no ledger ID is held
                        // yet (below 1) and the combo list has rows. An ID set earlier in the
                        // field is kept across new documents.
                        if (_iLastUsedDocLedgerID < 1 && dgvDocLedger.Rows.Count > 0)
                        {
                            _iLastUsedDocLedgerID = CachedCompanySetting.Default.DefaultSaleLedgerID;
                        }

                        // The search looks for the ledger ID as a complete match in column 3 of
                        // the combo's grid. A negative index means it was not found.
                        iIndex = DGVUtil.DataGridViewSearch(dgvDocLedger, _iLastUsedDocLedgerID.ToString(), 3, SearchMatchType.CompleteMatch);
                        if (iIndex >= 0)
                        {
                            // Text1, Text2 and Text3 hold serial, balance and ID. Text3 is read
                            // back as a number just below, so it must be set before the row-level
                            // update.
                            rcmbDocumentLedger.Text1 = dgvDocLedger.Rows[iIndex].Cells[0].FormattedValue.ToString();//Sl.No.
                            rcmbDocumentLedger.Text2 = dgvDocLedger.Rows[iIndex].Cells[2].FormattedValue.ToString(); // Balance
                            rcmbDocumentLedger.Text3 = dgvDocLedger.Rows[iIndex].Cells[3].FormattedValue.ToString(); // ID

                            // This marks the found row in the drop-down grid so the list opens on
                            // it.
                            dgvDocLedger.Rows[iIndex].Cells[0].Selected = true;

                            // 0.7                      // update to all rows
                            DocumentMethods.ChangeAllRowLevelDocLedger(dgvProducts, PDC.Ledger, Convert.ToInt64(rcmbDocumentLedger.Text3));
                        }
                        else
                        {
                            // Placeholder for a ledger that was not found. Text3 "0" stands for no
                            // ledger, and the product rows are not changed.
                            rcmbDocumentLedger.Text1 = "A/C";
                            rcmbDocumentLedger.Text2 = "0.00";
                            rcmbDocumentLedger.Text3 = "0";
                        }
                    }
                    else
                    {
                        // Without a document-level ledger, the rows take the company default sale
                        // ledger.
                        DocumentMethods.ChangeAllRowLevelDocLedger(dgvProducts, PDC.Ledger, CachedCompanySetting.Default.DefaultSaleLedgerID);
                    }
                    #endregion

                    // The reference document starts as none, with LabelText "0" as its ID.
                    vcmbRefDoc.Text = "Not Applicable";
                    vcmbRefDoc.LabelText = "0";

                    #region SETTING PARTY_TAG
                    if (_bolPartyTagEnabled)                   // 0.7.4
                    {
                        rcmbPartyTag.Text1 = "*Not Applicable";
                        rcmbPartyTag.Text2 = "N/A";
                        rcmbPartyTag.Text3 = "0";

                        // Selecting row 0 only when rows exist avoids indexing an empty grid.
                        if (rcmbPartyTag.DataGridsObject.Rows.Count > 0)
                        {
                            rcmbPartyTag.DataGridsObject.Rows[0].Cells[0].Selected = true;
                        }
                    }
                    #endregion

                    #region SETTING PARTY LEDGER
                    DataGridView dgvPartyLedger = rcmbPartyLedger.DataGridsObject;
                    // The default party ledger is the row whose column 1 text is exactly "Cash".
                    iIndex = DGVUtil.DataGridViewSearch(dgvPartyLedger, "Cash", 1, SearchMatchType.CompleteMatch);

                    rcmbPartyLedger.TagInt1 = 0;

                    if (iIndex >= 0)
                    {
                        dgvPartyLedger.Rows[iIndex].Cells[0].Selected = true;
                        rcmbPartyLedger.Text1 = dgvPartyLedger.Rows[iIndex].Cells[0].FormattedValue.ToString();//S.No
                        rcmbPartyLedger.Text2 = dgvPartyLedger.Rows[iIndex].Cells[2].FormattedValue.ToString();//Balance
                        // In this grid the ID comes from column 4, while the document ledger grid
                        // keeps it in column 3.
                        rcmbPartyLedger.Text3 = dgvPartyLedger.Rows[iIndex].Cells[4].FormattedValue.ToString(); // ID
                        // GetCurrentPartyLedgerID reads the Text3 set just above, so the GST links
                        // follow the Cash ledger. When Cash is not found, this call is skipped and
                        // the GSTIN link stays hidden as set at the start.
                        if (CachedCompanySetting.Default.IsGSTEnabled)
                        {
                            DocumentMethods.UpdateGSTInfoLinks(GetCurrentPartyLedgerID(),       // 0.7.5
                                lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply, null);
                        }
                    }
                    else
                    {
                        // Same placeholder as for the document ledger: no party, ID "0".
                        rcmbPartyLedger.Text1 = "A/C";
                        rcmbPartyLedger.Text2 = "0.00";
                        rcmbPartyLedger.Text3 = "0";
                    }
                    #endregion

                    #region SETTING LOCATION AND AGENT
                    if (_bolDocLevelLocation)
                    {
                        // The preference's default location is looked up in the combo's items,
                        // then copied into the Location cell of every product row.
                        cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, PreferenceSetting.Default.SaleDocDefaultLocationID);
                        DocumentMethods.SetMyItemFromComboBoxToGridCells(cmbLocation, dgvProducts, PDC.Location);
                    }

                    // The count check matters because setting SelectedIndex to 0 on an empty
                    // ComboBox throws.
                    if (_bolDocLevelAgent && cmbAgent.Items.Count > 0)
                    {
                        cmbAgent.SelectedIndex = 0;
                        DocumentMethods.SetMyItemFromComboBoxToGridCells(cmbAgent, dgvProducts, PDC.Agent);
                    }
                    #endregion

                    // REF_NO
                    txtRefNo.Text = "";

                    // 2013-10-00 TAX_FROM_TYPE                                              // 1.9.3
                    txtTaxFormType.Text = "";

                    // REMARKS
                    txtRemarks.Text = "";

                    // Resets the additional tab's Tag to 0, matching the cleared additional-data
                    // columns above.
                    tbpAdditional.Tag = 0;
                    lblDocUID.Text = Program.CurrentUser.UserID;       // 0.4

                    // Inclusive or exclusive tax follows the company's sale VAT setting. The
                    // indicator label gets its text from the flag's "True" or "False" string.
                    _bolInclusiveTaxDocument = CachedCompanySetting.Default.IsSaleVATInclusive;
                    lblTaxInclusiveExclusiveIndicator.Text =
                        DocDBOperation.GetTaxInclusiveExclusiveIndicatorString(_bolInclusiveTaxDocument.ToString());

                    lblQtyTotal.Text = "0.000";
                    lblProdValueTotal.Text = "0.00";
                    lblDiscountTotalAmount.Text = "0.00";
                    lblTaxTotalAmount.Text = "0.00";
                    lblTermTotalAmount.Text = "0.00";
                    // _dGridTermTotal is the numeric twin of the term total label, and both start
                    // at zero.
                    _dGridTermTotal = 0;

                    // 0.7
                    this.numRoundOffAmount.Text = "0.00";
                    // The round-off box shows only when a round-off ledger is configured (ID above
                    // 0).
                    gbRoundOff.Visible = _iRoundOffLedgerID > 0;

                    lblNetBalanceAmount.Text = "0.00";

                    // CONTROLS ENABLE/VISIBLE (1.8.0.0)
                    FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable,
                        cmdSave, cmdSavePrint);
                }
                else        // IF EDIT MODE (1.6.0.0)
                {
                    lblNavigation.Text = "Edit Record";       // 0.4
                    lblTopInfo.Text = "Sale Return Doc - Edit"; //0.4

                    lblDocUID.Text = Program.CurrentUser.UserID;
                    // In edit mode, Delete shows only with the delete privilege; add mode hid it
                    // above.
                    FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable,
                        cmdDelete);

                    // Fills default cell values into the grid's new-row index, the empty row where
                    // a product is added next.
                    SetDGVProductDefaultCellValue(dgvProducts.NewRowIndex); //0.4 //Loading DGV

                    // The box is zeroed first, so it starts from 0.00 before any round-off amount
                    // is moved into it.
                    this.numRoundOffAmount.Text = "0.00";   // 0.7
                    if (_iRoundOffLedgerID > 0)
                    {
                        this.gbRoundOff.Visible = true;     // 0.7
                        // Moves the automatic round-off ledger's amount out of the term grid into
                        // the number box.
                        DocumentMethods.ShiftAutoRoundOffLedgerFromGridToNumberBox(dgvTermDetails, TDC,
                            this.numRoundOffAmount, _iRoundOffLedgerID);
                    }
                    else
                    {
                        this.gbRoundOff.Visible = false;    // 0.7
                    }
                    // The term total is taken after the round-off shift, so it reflects the term
                    // grid as that step left it.
                    _dGridTermTotal = DocumentMethods.GetGridTermTotal(dgvTermDetails, TDC);

                    // CONTROLS ENABLE/VISIBLE (1.8.0.0)
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable,
                        cmdSave, cmdSavePrint);
                }

                // Both setup methods set the journal tab's Tag to -1.
                tbpJournal.Tag = -1;
                lblInfoProdNameVal.Text = "-";
                lblInfoStoreLevel.Text = "Location b/d";        // 0.4 //1.7.2013
                lblInfoStoreLevel.Visible = false;
                lblInfoStoreVal.Text = "-";
                lblInfoStoreVal.Visible = false;
                // Group and category info show while adding or editing; reading mode hides them.
                lblInfoGroupNameLabel.Visible = true;        // 0.7.5
                lblInfoGroupVal.Visible = true;
                lblInfoGroupVal.Text = "-";
                lblInfoCategoryNameLabel.Visible = true;      // 0.7.5
                lblInfoCategoryVal.Visible = true;
                lblInfoCategoryVal.Text = "-";
                dgvBatchInfo.Visible = false;

                // 0.4
                dgvProducts.RowHeadersVisible = true;
                dgvTermDetails.RowHeadersVisible = true;

                // The record-navigation label is hidden while a record is being added or edited.
                lblNavigation.Visible = false;

                // Navigation, find, reprint, preview, Add and Edit are all turned off. Cancel
                // below is enabled.
                FormUtil.SetEnableVisible(false, cmdGoFirst, cmdGoPrev,
                    cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview, cmdAdd, cmdEdit);
                FormUtil.SetEnableVisible(true, cmdCancel);
                // The designer starts the tab control disabled; adding or editing enables it, as Cancel does.
                NativeMethods.SetNativeEnabled(true, tabControl.Handle);

                // 1.5.1.6 Q
                dgvProducts.ReadOnly = false;
                dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;

                dgvfiAdditionalData.ReadOnly = false;

                // The document date can be changed only with the date-change privilege.
                dtpDocDate.ReadOnly = !_bolDateChangePrivilegeAvailable;

                #region LOCATION AND AGENT
                if (_bolDocLevelLocation)                   // 0.7
                {
                    cmbLocation.Enabled = true;
                    // With a document-level location, the combo is the only place to set it. The
                    // grid column is locked because the combo's value is copied into every row.
                    colLocation.ReadOnly = true;
                }

                if (_bolDocLevelAgent)                      // 0.7
                {
                    cmbAgent.Enabled = true;
                    colAgent.ReadOnly = true;
                }
                #endregion

                #region LEDGER AND PARTY TAG
                if (_bolDocLevelLedgerEnabled)
                {
                    rcmbDocumentLedger.ReadOnlyMode = false;
                    // Same rule for the document ledger: it is chosen in the combo, and the row
                    // column is locked.
                    colDocLedger.ReadOnly = true;
                }

                if (_bolPartyTagEnabled)                   // 0.7.4
                {
                    rcmbPartyTag.ReadOnlyMode = false;
                }
                #endregion

                rcmbPartyLedger.ReadOnlyMode = false;
                vcmbRefDoc.ReadOnlyMode = false;
                // Sets up the reference-document combo's query for a sale return, passing false.
                DocumentMethods.InitReturnRefDocQuery(vcmbRefDoc, false);
                txtRefNo.ReadOnly = false;                // 1.8.4.1010

                // 2013-10-00 TAX_FROM_TYPE                                              // 1.9.3
                txtTaxFormType.ReadOnly = false;

                txtRemarks.ReadOnly = false;

                // Serial, MRP, HSN and product name cannot be typed into directly.
                colSL.ReadOnly = true;
                colMRP.ReadOnly = true;
                colHSN.ReadOnly = true;       // 1.9.3
                colProduct.ReadOnly = true;

                // Without the discount-change privilege, both cash discount columns are locked and
                // shaded. With the privilege, this block leaves their state as it is.
                if (!_bolDiscountChangePrivilegeAvailable)  // 0.7
                {
                    colCashDiscPercent.ReadOnly = true;
                    colCashDiscPercent.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;

                    colCashDiscAmount.ReadOnly = true;
                    colCashDiscAmount.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                }
                // Discount, taxable, tax and net amount are always locked in add and edit.
                colDiscountAmount.ReadOnly = true;
                colTaxable.ReadOnly = true;
                colTax.ReadOnly = true;
                colNetAmt.ReadOnly = true;

                // Without the term privilege the whole term grid is locked. With it, the grid is
                // editable except for its serial and ledger columns.
                if (!_bolTermChangePrivilegeAvailable)     // 0.7
                {
                    dgvTermDetails.ReadOnly = true;
                    dgvTermDetails.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                }
                else
                {
                    dgvTermDetails.ReadOnly = false;
                    dgvTermDetails.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;

                    colTDSL.ReadOnly = true;
                    colTDLedger.ReadOnly = true;
                }

                // Add and edit both use the add-record colour scheme.
                SetControlColorByFormMode(FormMode.AddRecord);

            }
            catch (Exception ex)
            {
                // The log text is the exception's message, plus the inner exception's message on a
                // new line when there is one. Nothing is shown to the user.
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError
                  , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs on success, failure and the early return alike.
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Clears every header field, grid and total to its placeholder and locks all inputs.
        /// Navigation shows, and Add, Edit and Delete each show by their own privilege. Exceptions
        /// are logged and not rethrown.
        /// </summary>
        private void PrepareRecordReadingMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                tbpJournal.Tag = -1;

                // Reading mode shows the navigation label and the navigation, find and reprint
                // buttons that add and edit turn off.
                lblNavigation.Visible = true;
                FormUtil.SetEnableVisible(true
                  , cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview);

                // STANDARD SETTING
                lblTopInfo.Text = "Sale Return Doc - Read";//0.4

                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);

                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);

                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);

                // Cancel is off in reading mode; adding and editing turn it back on.
                FormUtil.SetEnableVisible(false, cmdCancel);

                lblUpdatePartyGSTIN.Visible = false;                        // 0.7.5

                // The GST invoice type and place of supply texts are blanked until a record is
                // shown.
                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");  // 1.9.1
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");        // 1.9.1

                txtDocNo.Text = "";
                this.lblDocIDDisplay.Text = "";
                // The full range is set before the value, so any narrower range left on the picker
                // cannot clash with the new date.
                dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
                dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
                // The date shown is a valid date in the current financial year for today.
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                dtpDocDate.ReadOnly = true;

                chkJobProcessBilled.Visible = false;
                this.lblOrder.Visible = false;

                #region LOCATION AND AGENT
                if (_bolDocLevelLocation)                   // 0.7
                {
                    // SelectedIndex -1 leaves the location combo blank rather than showing a stale
                    // location.
                    cmbLocation.SelectedIndex = -1;
                    cmbLocation.Enabled = false;
                }

                if (_bolDocLevelAgent)                      // 0.7
                {
                    cmbAgent.SelectedIndex = -1;
                    cmbAgent.Enabled = false;
                }
                #endregion

                #region LEDGER AND PARTY TAG
                if (_bolDocLevelLedgerEnabled)
                {
                    // The same "A/C", "0.00", "0" placeholders as add mode, with the combo locked.
                    rcmbDocumentLedger.Text1 = "A/C";
                    rcmbDocumentLedger.Text2 = "0.00";
                    rcmbDocumentLedger.Text3 = "0";
                    rcmbDocumentLedger.ReadOnlyMode = true;
                }
                rcmbPartyLedger.Text1 = "A/C";
                rcmbPartyLedger.Text2 = "0.00";
                rcmbPartyLedger.Text3 = "0";
                // Reset to 0 as in add mode.
                rcmbPartyLedger.TagInt1 = 0;
                rcmbPartyLedger.ReadOnlyMode = true;

                if (_bolPartyTagEnabled)                   // 0.7.4
                {
                    rcmbPartyTag.Text1 = "*Not Applicable";
                    rcmbPartyTag.Text2 = "N/A";
                    rcmbPartyTag.Text3 = "0";
                    rcmbPartyTag.ReadOnlyMode = true;
                }
                #endregion

                // No reference document, with ID "0", locked.
                vcmbRefDoc.Text = "Not Applicable";
                vcmbRefDoc.LabelText = "0";
                vcmbRefDoc.ReadOnlyMode = true;

                // REF_NO
                txtRefNo.Text = "";
                txtRefNo.ReadOnly = true;

                // 2013-10-00 TAX_FROM_TYPE                                              // 1.9.3
                txtTaxFormType.Text = "";
                txtTaxFormType.ReadOnly = true;

                txtRemarks.Text = "";
                txtRemarks.ReadOnly = true;

                // Clearing rows before setting ReadOnly means no old product lines stay visible
                // under the read-only colour.
                dgvProducts.Rows.Clear();
                dgvProducts.ReadOnly = true;
                dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

                dgvfiAdditionalData.ReadOnly = true;

                dgvTermDetails.Rows.Clear();
                dgvTermDetails.ReadOnly = true;
                dgvTermDetails.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

                this.gbRoundOff.Visible = false;        // 0.7
                this.numRoundOffAmount.Text = "0.00";   // 0.7

                // Row headers are hidden in reading mode; add and edit show them again.
                dgvProducts.RowHeadersVisible = false;  //0.4
                dgvTermDetails.RowHeadersVisible = false;   //0.4

                lblInfoProdNameVal.Text = "-";
                lblInfoStoreLevel.Text = "Location b/d";    // 0.4  // 1.7.2013
                lblInfoStoreLevel.Visible = false;
                lblInfoStoreVal.Text = "-";
                lblInfoStoreVal.Visible = false;
                // Group and category info are hidden here, unlike in add and edit.
                lblInfoGroupNameLabel.Visible = false;      // 0.7.5
                lblInfoGroupVal.Visible = false;
                lblInfoGroupVal.Text = "-";
                lblInfoCategoryNameLabel.Visible = false;   // 0.7.5
                lblInfoCategoryVal.Text = "-";
                lblInfoCategoryVal.Visible = false;
                dgvBatchInfo.Visible = false;
                // The user label is blank until a record is shown; add and edit fill in the
                // current user.
                lblDocUID.Text = "";
                lblQtyTotal.Text = "0.000";
                lblProdValueTotal.Text = "0.00";
                lblDiscountTotalAmount.Text = "0.00";
                lblTermTotalAmount.Text = "0.00";
                // The numeric term total is zeroed along with its label.
                _dGridTermTotal = 0;
                lblNetBalanceAmount.Text = "0.00";
                // The journal rows and additional-data columns are cleared, as in add mode.
                dgvJournalView.Rows.Clear();
                dgvfiAdditionalData.Columns.Clear();
                tbpAdditional.Tag = 0;

                // Save and Save-and-Print are off, and the read-record colour scheme applies.
                FormUtil.SetEnableVisible(false, cmdSave, cmdSavePrint);
                SetControlColorByFormMode(FormMode.ReadRecord);
            }
            catch (Exception ex)
            {
                // Same logging as in PrepareComponentsCurrentMode: outer message, then inner
                // message if any.
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError
                  , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
        /// <summary>The party ledger of the document: the ID the party combo keeps in Text3.</summary>
        private long GetCurrentPartyLedgerID()
        {
            // With the "0" placeholder in Text3 this returns 0.
            return MyCore.GetLong(rcmbPartyLedger.Text3);
        }
        /// <summary>
        /// Moves the focus from a top (document header) input control to the next one; after the
        /// last, to the product grid.
        /// </summary>
        private void SelectNextTopInuptControl(Control ctlCurrent)
        {
            // A null control or one with no parent goes straight to the product grid.
            Control ctlParent = ctlCurrent == null ? null : ctlCurrent.Parent;
            // Arguments: forward, tab-stop controls only, nested children included, no wrap. It
            // returns false after the last control, and the focus then moves to the grid.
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
            // The loop runs only while the index is a valid page index. A negative or too-large
            // start goes straight to the save button.
            for (; iStartTabIndex >= 0 && iStartTabIndex < tabControl.TabPages.Count; iStartTabIndex++)
            {
                // Pages past the skip array's length are never skipped. With four pages, skip
                // flags {false, true} and start 1, page 1 is skipped and page 2 is opened.
                if (iStartTabIndex < _bolArrTabPageSkip.Length && _bolArrTabPageSkip[iStartTabIndex]) continue;
                tabControl.SelectedIndex = iStartTabIndex;
                // Passing null starts from the page's beginning, so the first tab-stop control on
                // the page gets the focus.
                tabControl.TabPages[iStartTabIndex].SelectNextControl(null, true, true, true, false);
                return;
            }
            // Reached only when every remaining page was skipped. The sale return preference's
            // save-action index picks which button gets the focus.
            DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.SaleReturnDefaultSaveActionIndex);
        }
        /// <summary>
        /// Starts a background worker with its argument, unless it is already busy: shows the
        /// progress message (bolShowProgressMsg) and disables the form (bolDisableForm) until the
        /// worker's completion handler enables it again.
        /// </summary>
        private void RunBackgroundWorker(string sProgressMsg, bool bolShowProgressMsg, bool bolDisableForm,
            System.ComponentModel.BackgroundWorker bgw, object oArgument)
        {
            // A busy worker makes the call do nothing: no message, no disabling and no new run.
            if (bgw.IsBusy) return;
            if (bolShowProgressMsg) Program.MDI.SetProgressMsg(sProgressMsg, true);
            // The message and disabling happen before the worker starts, so the form is locked
            // before any background work begins.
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
            // Only the form's direct child controls are switched, and the loader control is
            // skipped.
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
            // Remarks are trimmed. Empty remarks and ones already in the collection are not added,
            // and nothing is done while the collection is null.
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
            // The flag is raised only while the rows are cleared and the row count is set, then
            // lowered again right after.
            _bolDoNotReloadProductCacheValue = true;
            rcmbProducts.DataGridsObject.Rows.Clear();
            // A count of 0 leaves the list empty. Any other count sizes the grid to match the
            // cache.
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
                // The cache is reloaded first, so the row count below comes from the fresh load.
                _productCache.ReloadCache();
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                // Selecting cell [0,0] only when records exist avoids indexing an empty grid.
                if (_productCache.TotalRecordExists > 0)
                {
                    rcmbProducts.DataGridsObject[0, 0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user. Only the inner exception's message is logged, so
                // an error with no inner exception leaves no log entry.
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
                // The cursor is reset whether the reload worked or failed.
                Cursor.Current = Cursors.Default;
            }
        }
    }

}
