/*
 * Implements the toolbar commands of the sale document form: save, save and print, add, edit,
 * delete, cancel, record navigation, search, Excel export, print preview, reprint and bill
 * template choice. It also handles leave and key events that copy header choices into the product
 * grids or move focus. Every command branches on _fmCurrentFormMode, which moves between
 * ReadRecord, AddRecord and UpdateRecord. Save and delete validate on the UI thread, may show a
 * tender dialog, then pass a TranDocData or document ID to a BackgroundWorker. Dialogs, the tender
 * ledger table and the barcode autocomplete list are created on first use and kept for later
 * calls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : FormExtended
    {
        /// <summary>
        /// Holds the column indexes used to address grid cells such as quantity, main unit,
        /// location and agent in both product grids.
        /// </summary>
        StructProvider.ProductDetailsGridColIndex PDC = new StructProvider.ProductDetailsGridColIndex();
        /// <summary>
        /// Feature flags set elsewhere on the form. Here they pick the control that takes focus
        /// after add or edit, and decide whether the tender dialog and info panel are used.
        /// </summary>
        private bool _bolDocLevelLedgerEnabled = false;
        private bool _bolBarCodeEnabled = false;
        private bool _bolAdditionalPartyDataEnabled = false;
        private bool _bolRememberBillFormatSelection = false;
        private bool _bolSingleDocMode = false;
        private bool _bolShowInfoPanel = false;
        private bool _bolTenderDialogEnabled = false;
        private bool _bolDocNoChangePossibleOnAdd = false;
        private bool _bolDocNoChangePossibleOnEdit = false;
        private bool _bolDateChangePossible = false;
        /// <summary>
        /// Stays null until the first save with the tender dialog enabled. After that the same
        /// table is reused for every later save on this form instance.
        /// </summary>
        private DataTable _dtTenderPartyLedgerCache = null;
        private DocSearchFilter _docSearchFilterDocNo, _docSearchFilterDocDate,
            _docSearchFilterDocParty, _docSearchFilterDocRefNo, _docSearchFilterDocAmountAboveOrEqual;
        private DocumentSearch _frmDocSearch;
        private SelectBillFormatDialog _frmBillFmtSelctor;
        private TenderDialog _frmTenderAmount;
        private NumberSelectionDialog _frmBillCopy = null;
        /// <summary>
        /// Autocomplete list of recent barcodes. ClearBarcodeUpdateCache keeps it at ten entries or
        /// fewer.
        /// </summary>
        private AutoCompleteStringCollection _acscBarcode;
        private IDocumentTheme _theme;
        /// <summary>
        /// When above zero, edit mode totals litres from the grid and compares the total with this
        /// limit.
        /// </summary>
        private double _dLiquorLimitLitter;
        private System.IO.FileInfo _fiBillFormatFile;
        /// <summary>
        /// The form starts in read mode. Add and edit switch it, and cancel, or a failed add in a
        /// locked period, switch it back.
        /// </summary>
        private FormMode _fmCurrentFormMode = FormMode.ReadRecord;
        private System.Windows.Forms.Label lblNetBalanceAmount;
        private ButtonExtended cmdFindTran;
        private ButtonExtended cmdAdd;
        private TextBoxExtended txtDocNo;
        private CheckBoxExtended chkConfirmation;
        private ComboBoxExtended cmbLocation;
        private ButtonExtended cmdSave;
        private DateTimeWriterPicker dtpDocDate;
        private RComboBox rcmbPartyLedger;
        private ComboBoxExtended cmbAgent;
        private RDataGridView dgvProducts;
        private ToolTip tooltipForm;
        private ButtonExtended cmdSavePrint;
        private TextBoxExtended txtName;
        private ButtonExtended cmdChangeBillTemplate;
        private BackgroundWorker bgwSaveNewDoc;
        private BackgroundWorker bgwUpdateDoc;
        private BackgroundWorker bgwDeleteDoc;
        private System.Windows.Forms.Label lblLiquorMeterAmount;
        private ButtonExtended cmdInfoPanelController;
        private System.Windows.Forms.Label lblTranPeriodLockMsg;
        private DateTimeWriterPicker dtpDueDate;
        private RDataGridView dgvProductsEx;
        private TextBoxExtended txtBarcode;
        private RComboBox rcmbDocumentLedger;
        private TextBoxExtended txtRefNo;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.Label lblInfoLastTranValue;
        private System.Windows.Forms.Label lblInfoLastTranInfo;


        #region " RUN BACKGROUND WORKER - SAVE / UPDATE / DELETE "


        /// <summary>
        /// Runs only in add or update mode, and only when that mode's worker is idle, so a second
        /// click during a save does nothing. In read mode the call has no effect. The zero or
        /// negative value setting is read once and passed to both validation and the tender dialog
        /// so they apply the same rule.
        /// </summary>
        private void SaveDocument(bool bolPrint)
        {
            Boolean bolAllowZeroOrNegativeValues = CachedCompanySetting.Default.SaleBillAllowZeroOrNegativeValues;
            if (this._fmCurrentFormMode == FormMode.AddRecord && !this.bgwSaveNewDoc.IsBusy)
            {
                Program.MDI.SetProgressMsg("Validating document...", true);
                // ValidateFormData returns null when the form fails validation. In that case the
                // status bar is reset and nothing is queued.
                TranDocData tdd = this.ValidateFormData(this._fmCurrentFormMode, DocumentType.Sale, bolPrint, bolAllowZeroOrNegativeValues);
                if (tdd == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }
                if (this._bolTenderDialogEnabled)
                {
                    // The tender ledger table is loaded on the first tender only, inside a
                    // short-lived DBH that is disposed right after the query.
                    if (this._dtTenderPartyLedgerCache == null)
                    {
                        using (DBH dbh = new DBH(true))
                        {
                            this._dtTenderPartyLedgerCache = dbh.GetInitedDataTableObject(
                                TransactionSQLHelper.GetTenderLedgerCacheQuery(), true);
                        }
                    }
                    string sButtonText;
                    Keys kShortcutKeys;
                    Image imgButtonImage;
                    // The tender dialog's accept button copies the text, image and shortcut of the
                    // button that started the save: F11 for save and print, F10 for plain save.
                    if (bolPrint)
                    {
                        sButtonText = this.cmdSavePrint.Text;
                        kShortcutKeys = Keys.F11;
                        imgButtonImage = this.cmdSavePrint.Image;
                    }
                    else
                    {
                        sButtonText = this.cmdSave.Text;
                        kShortcutKeys = Keys.F10;
                        imgButtonImage = this.cmdSave.Image;
                    }
                    this._frmTenderAmount.SetDialogData(this._dtTenderPartyLedgerCache,
                        this.rcmbPartyLedger.Text1, this.rcmbPartyLedger.Text2,
                        this.GetCurrentPartyLedgerID(), tdd.dTotalNetAmount,
                        sButtonText, kShortcutKeys, imgButtonImage, bolAllowZeroOrNegativeValues);
                    // Only OK carries the ledger split and cash received and refunded into the
                    // document data. Any other result abandons the save and the document stays in
                    // edit.
                    if (DialogResult.OK == this._frmTenderAmount.ShowDialog(this))
                    {
                        tdd.lstPartyLedgerDistribution = this._frmTenderAmount.PartyLedgerDistributionResult;
                        tdd.CashReceiveOnTender = this._frmTenderAmount.CashReceived;
                        tdd.CashRefundOnTender = this._frmTenderAmount.CashRefund;
                    }
                    else
                    {
                        Program.MDI.SetProgressMsg("Ready", false);
                        return;
                    }
                }
                // The validated data goes to the save worker, which does the database write off
                // the UI thread.
                this.RunBackgroundWorker("Saving new document...", true, true, this.bgwSaveNewDoc, tdd);
            }
            else if (this._fmCurrentFormMode == FormMode.UpdateRecord && !this.bgwUpdateDoc.IsBusy)
            {
                Program.MDI.SetProgressMsg("Validating document...", true);
                TranDocData tdd = this.ValidateFormData(this._fmCurrentFormMode, DocumentType.Sale, bolPrint, bolAllowZeroOrNegativeValues);
                if (tdd == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }
                if (this._bolTenderDialogEnabled)
                {
                    if (this._dtTenderPartyLedgerCache == null)
                    {
                        using (DBH dbh = new DBH(true))
                        {
                            this._dtTenderPartyLedgerCache = dbh.GetInitedDataTableObject(
                                TransactionSQLHelper.GetTenderLedgerCacheQuery(), true);
                        }
                    }
                    string sButtonText;
                    Keys kShortcutKeys;
                    Image imgButtonImage;
                    if (bolPrint)
                    {
                        sButtonText = this.cmdSavePrint.Text;
                        kShortcutKeys = Keys.F11;
                        imgButtonImage = this.cmdSavePrint.Image;
                    }
                    else
                    {
                        sButtonText = this.cmdSave.Text;
                        kShortcutKeys = Keys.F10;
                        imgButtonImage = this.cmdSave.Image;
                    }
                    this._frmTenderAmount.SetDialogData(this._dtTenderPartyLedgerCache,
                        this.rcmbPartyLedger.Text1, this.rcmbPartyLedger.Text2,
                        this.GetCurrentPartyLedgerID(), tdd.dTotalNetAmount,
                        sButtonText, kShortcutKeys, imgButtonImage, bolAllowZeroOrNegativeValues);
                    if (DialogResult.OK == this._frmTenderAmount.ShowDialog(this))
                    {
                        tdd.lstPartyLedgerDistribution = this._frmTenderAmount.PartyLedgerDistributionResult;
                        tdd.CashReceiveOnTender = this._frmTenderAmount.CashReceived;
                        tdd.CashRefundOnTender = this._frmTenderAmount.CashRefund;
                    }
                    else
                    {
                        Program.MDI.SetProgressMsg("Ready", false);
                        return;
                    }
                }
                this.RunBackgroundWorker("Updating document changes...", true, true, this.bgwUpdateDoc, tdd);
            }
        }

        #endregion


        #region " CLEAR BARCODE UPDATE CACHE "


        /// <summary>
        /// Takes the barcode text, trimmed and in upper case, empties the box, and records
        /// non-empty new entries for autocomplete. With ten entries already stored, an unseen
        /// eleventh code clears the whole list before it is added, so the list then holds one
        /// entry.
        /// </summary>
        private void ClearBarcodeUpdateCache()
        {
            String sNewEntry = this.txtBarcode.Text.Trim().ToUpper();
            this.txtBarcode.Text = "";
            if (sNewEntry.Length == 0)
                return;
            if (!this._acscBarcode.Contains(sNewEntry))
            {
                if (this._acscBarcode.Count >= 10)
                    this._acscBarcode.Clear();
                this._acscBarcode.Add(sNewEntry);
            }
        }

        #endregion


        #region " CHECK PRODUCT GRID NUMBER OF ROW - ENABLE DISABLE IF REQUIRED "


        /// <summary>
        /// Locks the grid's new-entry row once Rows.Count, which includes that row, is above the
        /// company row limit. With a limit of 50, there are 51 rows after the 50th product is
        /// entered, so the new row turns read-only and dark grey. Deleting a product unlocks it and
        /// restores the default colour.
        /// </summary>
        private void CheckProductGridRowCount()
        {
            int iNewRowIndex = this.dgvProducts.NewRowIndex;
            // No new row, shown by a negative NewRowIndex, or an empty grid means there is nothing
            // to lock or unlock.
            if (this.dgvProducts.Rows.Count == 0 || iNewRowIndex < 0)
                return;
            if (this.dgvProducts.Rows.Count > CachedCompanySetting.Default.SaleDocProductRowLimit)
            {
                this.dgvProducts.Rows[iNewRowIndex].ReadOnly = true;
                this.dgvProducts.Rows[iNewRowIndex].DefaultCellStyle.BackColor = Color.DarkGray;
            }
            else
            {
                if (this.dgvProducts.Rows[iNewRowIndex].ReadOnly)
                {
                    this.dgvProducts.Rows[iNewRowIndex].ReadOnly = false;
                    this.dgvProducts.Rows[iNewRowIndex].DefaultCellStyle.BackColor = this.dgvProducts.RowsDefaultCellStyle.BackColor;
                }
            }
        }

        #endregion


        #region " NAVIGATION BUTTONS: EVENTS HANDLER -  GO FIRST, PREV, NEXT, LAST "
        /// <summary>
        /// Each navigation button passes the current state of the confirmation checkbox. Add and
        /// cancel pass false instead when they jump to the last record.
        /// </summary>
        private void cmdGoFirst_Click(System.Object sender, System.EventArgs e)
        {
            this.NavigateRecord(RecordNavigation.MoveFirst, this.chkConfirmation.Checked);
        }

        private void cmdGoPrev_Click(System.Object sender, System.EventArgs e)
        {
            this.NavigateRecord(RecordNavigation.MovePrevious, this.chkConfirmation.Checked);
        }

        private void cmdGoNext_Click(System.Object sender, System.EventArgs e)
        {
            this.NavigateRecord(RecordNavigation.MoveNext, this.chkConfirmation.Checked);
        }

        private void cmdGoLast_Click(System.Object sender, System.EventArgs e)
        {
            this.NavigateRecord(RecordNavigation.MoveLast, this.chkConfirmation.Checked);
        }
        #endregion


        #region " FIND DOCUMENT - EVENT HANDLER "
        /// <summary>
        /// The search dialog is built once with the stored filters, and its event handler is
        /// attached at that time, so it is never subscribed twice.
        /// </summary>
        private void cmdFindTran_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (this._frmDocSearch == null)
                {
                    this._frmDocSearch = new DocumentSearch("ID", this._theme,
                        this._docSearchFilterDocNo,
                        this._docSearchFilterDocDate,
                        this._docSearchFilterDocParty,
                        this._docSearchFilterDocRefNo,
                        this._docSearchFilterDocAmountAboveOrEqual);
                    this._frmDocSearch.DocSearchEventHandler += DocSearch_DocSearchEventHandler;
                }

                // PointToScreen of the point (0,0) gives the button's top-left corner on screen.
                // Adding the button height places the dialog just below it.
                Point pt = new Point();
                pt = cmdFindTran.PointToScreen(pt);
                pt.Y += cmdFindTran.Size.Height;
                this._frmDocSearch.Location = pt;
                if (this._frmDocSearch.ShowDialog(this) == DialogResult.OK)
                {
                    long lSelectedDocID = this._frmDocSearch.SelectedDocID;
                    // Only a positive ID loads a document. A zero or negative SelectedDocID after
                    // OK is ignored.
                    if (lSelectedDocID > 0L)
                        this.LoadDocumentByDocumentID(lSelectedDocID, true);
                }
            }
            catch (Exception ex)
            {
                // The user sees only the top message. The log also gets the inner exception's
                // message, with the method and class names.
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion


        #region " EXPORT AS EXCEL DOC "


        private void cmdExportAsExcelDoc_Click(object sender, EventArgs e)
        {
            // txtDocNo.Tag holds the numeric document ID. A null tag converts to 0, which fails
            // this check.
            Int64 lDocNoForLocalVoucher = Convert.ToInt64(this.txtDocNo.Tag);
            if (lDocNoForLocalVoucher < 1L)
                Msg.ShowWarning("Invalid Document Number");
            else
            {
                String sFullFileName = RUtility.GetFileNameFromUser("Export Excel File",
                        "Excel XLSX (*.xlsx)|*.xlsx", true);
                if (String.IsNullOrEmpty(sFullFileName))
                    return;
                // A name chosen without the .xlsx ending is rejected with a warning instead of
                // being renamed.
                if (!sFullFileName.ToLower().EndsWith(".xlsx"))
                    Msg.ShowWarning("You must save the document as Excel XLSX format");
                else
                {
                    DBH dbh = null;
                    try
                    {
                        #region " !!! RUNTIME SQL !!! "
                        dbh = new DBH("Excel Export", true);
                        StringBuilder sbSQL = new StringBuilder();
                        sbSQL.AppendLine("SELECT SI.iSL AS SL,");
                        // Lines with no location row fall back to the company's default store
                        // location name, passed as a parameter.
                        sbSQL.AppendLine(" ISNULL(L.vLocationName, @DefaultLocationName) AS Location,");
                        sbSQL.AppendLine(" I.vItemFullName AS Product,");
                        sbSQL.AppendLine(" I.vItemShortName AS Alias,");
                        sbSQL.AppendLine(" G.vPGroupName AS [Group],");
                        sbSQL.AppendLine(" C.vSGroupName AS Category,");
                        sbSQL.AppendLine(" I.vHSNCode AS HSN,");
                        sbSQL.AppendLine(" I.vBarcode AS Barcode,");
                        sbSQL.AppendLine(" CASE ");
                        // A blank item size is exported as the text 0.
                        sbSQL.AppendLine("  WHEN LEN(RTRIM(I.vItemSize)) = 0");
                        sbSQL.AppendLine("   THEN N'0'");
                        sbSQL.AppendLine("  ELSE I.vItemSize");
                        sbSQL.AppendLine(" END AS Size,");
                        sbSQL.AppendLine(" Units.vUnitName AS Unit,");
                        sbSQL.AppendLine(" I.vNote AS Note,");
                        sbSQL.AppendLine(" I.vTag AS Type,");
                        sbSQL.AppendLine(" SI.dRate AS Cost,");
                        sbSQL.AppendLine(" I.dItemMRP AS Rate,");
                        sbSQL.AppendLine(" I.dItemMRP AS MRP,");
                        sbSQL.AppendLine(" CASE ");
                        // The discount percentage is the discount total over the product value,
                        // rounded to 2 places. A discount of 25 on a value of 200 gives 12.5. A
                        // product value of zero or less gives 0, so the division never uses a zero
                        // divisor.
                        sbSQL.AppendLine("  WHEN SI.dProductValue <= 0.");
                        sbSQL.AppendLine("   THEN 0.");
                        sbSQL.AppendLine("  ELSE ROUND(SI.dDiscountTotal / SI.dProductValue * 100, 2)");
                        sbSQL.AppendLine("  END AS [Disc %],");
                        // Only the tax row with iSL 1 for each item is read. With no such row the
                        // item's tax percentage is 0.
                        sbSQL.AppendLine(" ISNULL((");
                        sbSQL.AppendLine("   SELECT dPercent");
                        sbSQL.AppendLine("   FROM SaleTaxes");
                        sbSQL.AppendLine("   WHERE iDocNo = SI.iDocNo");
                        sbSQL.AppendLine("    AND iItemSL = SI.iSL");
                        sbSQL.AppendLine("    AND iSL = 1");
                        sbSQL.AppendLine("   ), 0) AS [Tax %],");
                        sbSQL.AppendLine(" SI.dMainQtyPU AS Quantity");
                        sbSQL.AppendLine("FROM SaleItems AS SI");
                        sbSQL.AppendLine("INNER JOIN Items AS I");
                        sbSQL.AppendLine(" ON SI.iItemCode = I.iItemCode");
                        sbSQL.AppendLine("INNER JOIN PGroup AS G");
                        sbSQL.AppendLine(" ON I.iPGroupCode = G.iPGroupCode");
                        sbSQL.AppendLine("INNER JOIN SGroup AS C");
                        sbSQL.AppendLine(" ON I.iSGroupCode = C.iSGroupCode");
                        sbSQL.AppendLine("INNER JOIN Units");
                        sbSQL.AppendLine(" ON I.iPUnitCode = Units.iUnitCode");
                        sbSQL.AppendLine("LEFT OUTER JOIN Location AS L");
                        sbSQL.AppendLine(" ON SI.iLocationID = L.iLocationID");
                        sbSQL.AppendLine("WHERE (SI.iDocNo = @DocNo)");
                        sbSQL.AppendLine("ORDER BY SL;");
                        SqlCommand cmd = new SqlCommand(sbSQL.ToString());
                        cmd.Parameters.Add("@DocNo", SqlDbType.BigInt).Value = lDocNoForLocalVoucher;
                        cmd.Parameters.Add("@DefaultLocationName", SqlDbType.NVarChar, 50).Value =
                            CachedCompanySetting.Default.DefaultStoreLocationName;
                        DataTable dt = dbh.GetInitedDataTableObject(cmd, true);
                        #endregion

                        // In ClosedXML the sheet added from a DataTable takes its name from
                        // TableName, so the sheet is named after the visible document number.
                        dt.TableName = "Doc#" + this.txtDocNo.Text;
                        using (XLWorkbook wb = new XLWorkbook())
                        {
                            wb.Author = Application.CompanyName;
                            wb.Worksheets.Add(dt);
                            wb.SaveAs(sFullFileName);
                        }
                        // Only Yes opens the exported file. No and Cancel both just close the
                        // prompt.
                        if (Msg.AskQuestion("The document is exported\r\n\r\nDo you want to open it now?",
                            MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                        {
                            RUtility.ExecuteProcess(sFullFileName, "", true, Application.StartupPath,
                                true, System.Diagnostics.ProcessWindowStyle.Maximized);
                        }
                    }
                    catch (Exception ex)
                    {
                        Msg.ShowError(ex.Message);
                        Program.LogException(ex);
                    }
                    finally
                    {
                        // The DBH is created inside the try and disposed in finally, so the
                        // connection is released even when the query or file save fails.
                        if (dbh != null)
                            dbh.Dispose();
                    }
                }
            }
        }

        #endregion


        #region " PRINT VOUCHER WITH PREVIEW "


        private void cmdVoucherPrintPreview_Click(object sender, EventArgs e)
        {
            // Preview works only for a saved document. A missing or non-positive ID gives a
            // warning.
            Int64 lDocNoForLocalVoucher = Convert.ToInt64(this.txtDocNo.Tag);
            if (lDocNoForLocalVoucher < 1L)
                Msg.ShowWarning("Invalid Document Number");
            else
                this.PrintOrPreviewBill(lDocNoForLocalVoucher, 1, true);
        }


        #endregion


        #region " REPRINT VOUCHER "


        /// <summary>
        /// Finds the copy count, asking the user when company settings require it, and then prints
        /// the saved document.
        /// </summary>
        private void cmdReprintVoucher_Click(object sender, EventArgs e)
        {
            Int64 lDocNo = Convert.ToInt64(this.txtDocNo.Tag);
            if (lDocNo < 1L)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }
            int iCopy;
            if (CachedCompanySetting.Default.SaleBillPromptPrintCopy)
            {
                // The copy dialog is created once. It is filled with the company's default copy
                // count each time it is shown, and cancelling it stops the reprint.
                if (this._frmBillCopy == null)
                    this._frmBillCopy = new NumberSelectionDialog();
                this._frmBillCopy.ResultValue = CachedCompanySetting.Default.SaleBillPrintCopy;
                if (this._frmBillCopy.ShowDialog(this) == DialogResult.OK)
                    iCopy = Convert.ToInt32(this._frmBillCopy.ResultValue);
                else
                    return;
            }
            else
                iCopy = CachedCompanySetting.Default.SaleBillPrintCopy;
            this.PrintOrDisplayBill(lDocNo, iCopy);
        }

        #endregion


        #region " EVENT HANDLER - ADD "


        /// <summary>
        /// InitComponetFromDBIfRequired must succeed before the form enters add mode. If it fails,
        /// the document controls are disabled.
        /// </summary>
        private void cmdAdd_Click(System.Object sender, System.EventArgs e)
        {
            if (InitComponetFromDBIfRequired(FormMode.AddRecord))
            {
                _fmCurrentFormMode = FormMode.AddRecord;
                PrepareComponentsCurrentMode();
                // The date range is limited to the current financial year before the value is set.
                // A DateTimePicker throws when given a value outside its range, so this order
                // matters.
                this.dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                this.dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                this.dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                this.dtpDueDate.Value = this.dtpDocDate.Value;
                // The lock check uses the current time, not the picker value. If the date can't be
                // edited, add mode is abandoned and the form returns to read mode on the last
                // record. If it can be edited, a warning is shown only when the confirmation
                // checkbox is checked.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                    CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
                {
                    this.lblTranPeriodLockMsg.Visible = true;
                    if (!this._bolDateChangePossible)
                    {
                        Msg.ShowWarning("Transaction Period Locked\r\n\r\nNew document cannot be added");
                        this._fmCurrentFormMode = FormMode.ReadRecord;
                        this.PrepareRecordReadingMode();
                        this.NavigateRecord(RecordNavigation.MoveLast, false);
                    }
                    else if (this.chkConfirmation.Checked)
                    {
                        Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nNew document cannot be saved without a valid date");
                    }
                }
                else
                    this.lblTranPeriodLockMsg.Visible = false;
                // The first control in this chain that is enabled gets focus, with barcode entry
                // first. Edit checks the skip-doc-level preference before barcode, so the two
                // modes can focus different controls.
                if (this._bolBarCodeEnabled)
                    this.txtBarcode.Focus();
                else if (PreferenceSetting.Default.SaleSkipDocLevelControls)
                    this.FocusNextTabPageOrSavePrintButton(0);
                else if (this._bolDocNoChangePossibleOnAdd)
                    this.txtDocNo.Select();
                else if (this._bolDateChangePossible)
                    this.dtpDocDate.Select();
                else if (this.txtRefNo.CanSelect)
                    this.txtRefNo.Select();
                else if (this._bolDocLevelLedgerEnabled)
                    this.rcmbDocumentLedger.Select();
                else
                    this.txtBarcode.Focus();
            }
            else
                this.EnableDisableDocument(false);
        }


        #endregion


        #region " EVENT HANDLER - EDIT "


        /// <summary>
        /// Edit passes three gates before update mode: a GST date cutoff, a party adjustment check
        /// and a restobar check. If any gate fails, the form stays in read mode.
        /// </summary>
        private void cmdEdit_Click(System.Object sender, System.EventArgs e)
        {
            #region " 01 JULY 2017 GST IMPLEMENTATION RESTRICTION "

            // With GST enabled, documents dated before the fixed cutoff are read-only.
            if (CachedCompanySetting.Default.IsGSTEnabled && this.dtpDocDate.Value < new DateTime(2017, 07, 01))
            {
                Msg.ShowWarning("Document created before 01 July 2017 cannot be edited when GST enabled.");
                return;
            }

            #endregion

            // The same document ID is used for both the party adjustment check and the restobar
            // check.
            Int64 lDocNoForPartyAdjValidityCheck = Convert.ToInt64(this.txtDocNo.Tag);

            //Check if Party adjustment exists for this document as sent out message
            if (!DocumentMethods.CheckPartyAdjustmentOnDocumentEditOrDelete(lDocNoForPartyAdjValidityCheck,
                DocumentType.Sale.ToString(), true))
            {
                return;
            }

            if (!RestobarSaleDocEditCheck(lDocNoForPartyAdjValidityCheck))
                return;

            if (InitComponetFromDBIfRequired(FormMode.UpdateRecord))
            {
                _fmCurrentFormMode = FormMode.UpdateRecord;
                PrepareComponentsCurrentMode();
                // The net balance shown when editing starts is stored as a double in the label's
                // Tag, so a value kept from before the edit can be read later.
                this.lblNetBalanceAmount.Tag = Convert.ToDouble(this.lblNetBalanceAmount.Text);
                this.dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                this.dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                // Only rows above the new-entry row are counted. Rows with 3 units at factor 0.75
                // and 1 unit at factor 0.375 give 2.625 litres, shown as 2.625. With a 2.5 limit
                // the label turns red. A total back within the limit changes red to green-yellow
                // and leaves any other colour as it is.
                if (this._dLiquorLimitLitter > 0.0)
                {
                    double dLitterMeter = 0.0;
                    for (int i = 0; i < this.dgvProducts.NewRowIndex; ++i)
                    {
                        double dQty = Convert.ToDouble(this.dgvProducts[this.PDC.QuantityValue, i].FormattedValue);
                        // Rows whose unit cell does not hold a MyItem add nothing to the total.
                        if (this.dgvProducts[this.PDC.MainUnit, i].Value is MyItem miUnitLSQ)
                            dLitterMeter += miUnitLSQ.GetDicDoubleValue("LitterFactor") * dQty;
                    }
                    this.lblLiquorMeterAmount.Text = dLitterMeter.ToString("0.000");
                    if (dLitterMeter > this._dLiquorLimitLitter)
                        this.lblLiquorMeterAmount.ForeColor = Color.Red;
                    else if (this.lblLiquorMeterAmount.ForeColor == Color.Red)
                        this.lblLiquorMeterAmount.ForeColor = Color.GreenYellow;
                }
                CheckProductGridRowCount();
                if (PreferenceSetting.Default.SaleSkipDocLevelControls)
                    this.FocusNextTabPageOrSavePrintButton(0);
                else if (this._bolBarCodeEnabled)
                    this.txtBarcode.Focus();
                else if (this._bolDocNoChangePossibleOnEdit)
                    this.txtDocNo.Select();
                else if (this._bolDateChangePossible)
                    this.dtpDocDate.Select();
                else if (this.txtRefNo.CanSelect)
                    this.txtRefNo.Select();
                else if (this._bolDocLevelLedgerEnabled)
                    this.rcmbDocumentLedger.Select();
                else
                    this.txtBarcode.Focus();
            }
            else
                this.EnableDisableDocument(false);
        }


        #endregion


        #region " EVENT HANDLER - DELETE "


        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // A delete already running in the background makes further clicks do nothing until it
            // ends.
            if (this.bgwDeleteDoc.IsBusy)
                return;
            Int64 lDocNo = Convert.ToInt64(this.txtDocNo.Tag);
            string sDocNo = this.txtDocNo.Text;
            // The No button is the default, so pressing Enter at the prompt does not delete.
            if (Msg.AskQuestion("Are you sure to delete the Document No. " + sDocNo + "?",
                MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            //Check if Party adjustment exists for this document as sent out message
            if (!DocumentMethods.CheckPartyAdjustmentOnDocumentEditOrDelete(lDocNo,
                DocumentType.Sale.ToString(), false))
            {
                return;
            }
            this.RunBackgroundWorker("Deleting document...", true, true, this.bgwDeleteDoc, lDocNo);
        }


        #endregion


        #region " EVENT HANDLER - CANCEL "


        /// <summary>
        /// Cancelling asks for confirmation only when the confirmation checkbox is checked. In
        /// single document mode it closes the form instead of returning to read mode.
        /// </summary>
        private void cmdCancel_Click(System.Object sender, System.EventArgs e)
        {
            if (this.chkConfirmation.Checked && Msg.AskQuestion("Are you sure to cancel current operation?")
                != DialogResult.Yes)
            {
                return;
            }
            if (this._bolSingleDocMode)
            {
                this.Close();
                return;
            }
            // The tab control is re-enabled through a native call before focus moves to the
            // document number box.
            NativeMethods.SetNativeEnabled(true, this.tabControl.Handle);
            this.txtDocNo.Select();
            if (this._fmCurrentFormMode == FormMode.AddRecord)
            {
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();
                NavigateRecord(RecordNavigation.MoveLast, false);
                this.cmdAdd.Focus();
            }
            else if (this._fmCurrentFormMode == FormMode.UpdateRecord)
            {
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();
                Int64 lDocNo = Convert.ToInt64(this.txtDocNo.Tag);
                this.LoadDocumentByDocumentID(lDocNo, true);
                this.cmdAdd.Focus();
            }
        }


        #endregion


        #region " EVENT HANDLER - SAVE / SAVE PRINT "


        private void cmdSave_Click(object sender, EventArgs e)
        {
            this.SaveDocument(false);
        }

        private void cmdSavePrint_Click(object sender, EventArgs e)
        {
            this.SaveDocument(true);
        }

        #endregion


        #region " EVENT HANDLER - CHANGE BILL TEMPLATE "
        /// <summary>
        /// Template choice needs non-draft bill printing, templates enabled, and prompting enabled,
        /// in that order. The first check that fails decides the message shown.
        /// </summary>
        private void cmdChangeBillTemplate_Click(object sender, EventArgs e)
        {
            if (CachedCompanySetting.Default.DraftModeBillPrint)
                Msg.ShowInfo("No template available for Draft Mode Bill");
            else if (!CachedCompanySetting.Default.UseTemplateInSaleBill)
                Msg.ShowInfo("Template is not enabled in the setting");
            else if (!CachedCompanySetting.Default.PromptTemplateSelection)
                Msg.ShowInfo("Template selection is not enabled in the setting");
            else
            {
                // The selector is built once with a DBH that is disposed when construction ends.
                // When remembering is on, the row for the current template file is preselected.
                if (this._frmBillFmtSelctor == null)
                {
                    using (DBH dbh = new DBH(true))
                    {
                        this._frmBillFmtSelctor = new SelectBillFormatDialog(this._theme, dbh);
                        this._frmBillFmtSelctor.RememberStatus = this._bolRememberBillFormatSelection;
                        if (this._bolRememberBillFormatSelection)
                            this._frmBillFmtSelctor.TrySelectRowBasedOn(this._fiBillFormatFile.Name);
                    }
                }
                // The accept button look is switched off while the dialog is shown and back on
                // afterwards, so other uses of the dialog see it unchanged.
                this._frmBillFmtSelctor.SetAcceptButtionLook(false);
                if (DialogResult.OK == this._frmBillFmtSelctor.ShowDialog(this))
                {
                    string sSelectedBillFormat = this._frmBillFmtSelctor.GetSelectedBillFormatPath();
                    // The remember choice is saved even when no format path comes back.
                    this._bolRememberBillFormatSelection = this._frmBillFmtSelctor.RememberStatus;
                    if (sSelectedBillFormat.Length > 0)
                    {
                        // A new template file is kept only when remembering is on, and the tooltip
                        // then shows its friendly name. Otherwise only the tooltip resets and
                        // _fiBillFormatFile stays as it was.
                        if (this._bolRememberBillFormatSelection)
                        {
                            this._fiBillFormatFile = new System.IO.FileInfo(sSelectedBillFormat);
                            this.tooltipForm.SetToolTip(this.cmdChangeBillTemplate,
                                "Change Bill Template [" + DBH.GetUserFriendlyDBColName(
                                    System.IO.Path.GetFileNameWithoutExtension(this._fiBillFormatFile.Name)) + "]");
                        }
                        else
                            this.tooltipForm.SetToolTip(this.cmdChangeBillTemplate, "Change Bill Template");
                    }
                }
                this._frmBillFmtSelctor.SetAcceptButtionLook(true);
            }
        }


        #endregion

        #region " EVENT HANDLER - cmbLocation_Leave "


        /// <summary>
        /// Leaving the location combo copies its selected item into the location column of both
        /// product grids. The agent combo does the same for the agent column.
        /// </summary>
        private void cmbLocation_Leave(object sender, EventArgs e)
        {
            DocumentMethods.SetMyItemFromComboBoxToGridCells(
                this.cmbLocation, this.dgvProducts, this.PDC.Location);
            DocumentMethods.SetMyItemFromComboBoxToGridCells(
                this.cmbLocation, this.dgvProductsEx, this.PDC.Location);
        }


        #endregion


        #region " EVENT HANDLER - cmbAgent_Leave "


        private void cmbAgent_Leave(object sender, EventArgs e)
        {
            DocumentMethods.SetMyItemFromComboBoxToGridCells(
                this.cmbAgent, this.dgvProducts, this.PDC.Agent);
            DocumentMethods.SetMyItemFromComboBoxToGridCells(
                this.cmbAgent, this.dgvProductsEx, this.PDC.Agent);
        }


        #endregion


        #region " EVENT HANDLER - txtAddress_KeyDown "


        /// <summary>
        /// Enter is suppressed, so the textbox does not handle it, and focus moves on as if the
        /// header section were done.
        /// </summary>
        private void txtAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                this.FocusNextTabPageOrSavePrintButton(0);
            }
        }


        #endregion


        #region " EVENT HANDLER - txtRemarks_KeyDown "


        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            e.SuppressKeyPress = true;
            // When additional party data is enabled and the party ledger combo's TagInt1 is 0,
            // Enter moves to the name box instead of leaving the header.
            if (this._bolAdditionalPartyDataEnabled && this.rcmbPartyLedger.TagInt1 == 0)
                this.txtName.Select();
            else
                this.FocusNextTabPageOrSavePrintButton(0);
        }


        #endregion


        #region " EVENT HANDLER - LAST TRAN INFO UPDATE ON ROW ENTER "


        /// <summary>
        /// When the info panel is enabled and its controller's Tag is not M, the last-transaction
        /// labels are hidden before DisplayInfo fills the panel for the row being entered.
        /// </summary>
        private void dgvProducts_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this._bolShowInfoPanel && this.cmdInfoPanelController.Tag.ToString() != "M")
            {
                this.lblInfoLastTranInfo.Visible = false;
                this.lblInfoLastTranValue.Visible = false;
                this.DisplayInfo(e.RowIndex, this.dgvProducts);
            }
        }


        #endregion
    }
}
