/*
 * Applies the user's font and color theme to a purchase document form and handles its top toolbar
 * buttons: move between records, search, Excel export, voucher printing and starting a new
 * document. SetPreferenceStyle sets the fonts, loads the theme named in the preferences into
 * _theme, and paints panels, grids and the discount and tax dialogs. It then calls
 * SetControlColorByFormMode, which reads _theme, so the theme must be loaded before any mode-based
 * coloring runs. The toolbar handlers pass their work to form methods such as NavigateRecord,
 * LoadDocumentByDocumentID and PrintOrDisplayVoucherCurrentDoc. The Excel export reads the current
 * document's item lines with one parameterized query and saves them as a single-sheet workbook.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Controls.Custom;
using WELMERIO.JsEvaluator;
using System.Linq;
using System.Reflection;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Report.Crystal.Restobar;
using WELMERIO.Report.Crystal.FrontDesk;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.SalePurchaseRegisters;
using WELMERIO.Report.MiscellaneousRegisters;
using ClosedXML.Excel;
using System.IO;
using System.Text.RegularExpressions;
using System.Data.SqlTypes;
using WELMERIO.Shared.Encryption;
using WELMERIO.Shared.Assets;
using WELMERIO.Data.Structure;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.License;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseDoc : FormExtended
    {
        #region PreferenceSettingChanged

        /// <summary>
        /// Reapplies every font and theme color on the form and its two support dialogs. The last
        /// step depends on _fmCurrentFormMode, so a mode change alone only needs
        /// SetControlColorByFormMode, while a theme change needs this whole method.
        /// </summary>
        private void SetPreferenceStyle()
        {
            // fonts
            Font fntDefault = PreferenceSetting.Default.DefaultFont;
            // The discount and tax dialogs take the same default font so their text matches the
            // main form.
            this.Font = fntDefault;
            this._frmDiscDialog.Font = fntDefault;
            this._frmTaxDialog.Font = fntDefault;

            // top level navigation buttons

            this.cmdGoFirst.Font
                = this.cmdGoPrev.Font
                = this.cmdGoNext.Font
                = this.cmdGoLast.Font
                = this.cmdFindTran.Font
                = this.cmdExportAsExcelDoc.Font
                = this.cmdReprintVoucher.Font
                = this.cmdVoucherPrintPreview.Font
                = new Font(this.cmdGoPrev.Font.FontFamily, fntDefault.Size + 3);

            // The bold font keeps the default family and size. It marks the document number, the
            // quantity, rate and tax cells, and the store info value.
            Font fntBold = new Font(fntDefault, FontStyle.Bold);
            this.txtDocNo.Font = fntBold;
            this.colQty.DefaultCellStyle.Font
              = this.colRate.DefaultCellStyle.Font
              = this.colTax.DefaultCellStyle.Font
              = this.lblInfoStoreVal.Font = fntBold;

            // Enlarged captions are 3 points larger than the default. A 9 pt default gives 12 pt
            // here, the same size the navigation buttons get above.
            Font fntLarge = new Font(fntDefault.FontFamily, fntDefault.Size + 3);

            this.lblQtyTotalCaption.Font
                = this.lblProdValueTotalCaption.Font
                = this.lblDiscountTotal.Font
                = this.lblTaxTotal.Font = this.lblTermTotal.Font
                = fntLarge;

            // Labels showing figures and GST state use the enlarged size in bold, so totals and
            // the net balance stand out from their captions.
            Font fntLargeBold = new Font(fntDefault.FontFamily, fntDefault.Size + 3, FontStyle.Bold);
            this.lblUpdatePartyGSTIN.Font
                = this.lblInvoiceType.Font
                = this.lblPointOfSupply.Font
                = this.lblTaxSchemeComposite.Font
                = this.lblTopInfo.Font
                = this.lblQtyTotal.Font
                = this.lblProdValueTotal.Font
                = this.lblDiscountTotalAmount.Font
                = this.lblTaxTotalAmount.Font
                = this.lblTermTotalAmount.Font
                = this.lblNetBalanceAmount.Font
                = fntLargeBold;

            // Color Theming
            ThemeClassInfo tclfPreferenceTheme
                = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.PurchaseDocThemeName);

            this._theme = null;
            // Every color read below comes from this theme object. The search dialog also receives
            // it, but only when that dialog is first created in cmdFindTran_Click.
            this._theme = tclfPreferenceTheme.GetIDocumentThemeInterface();

            // Navigation panel background; the button, position text and title fore colors below
            // come from the same NavPan group of the theme.
            this.tlpTopButtons.BackColor = this._theme.NavPanBack;

            this.cmdGoFirst.ForeColor
                = this.cmdGoPrev.ForeColor
                = this.cmdGoNext.ForeColor
                = this.cmdGoLast.ForeColor
                = this.cmdFindTran.ForeColor
                = this.cmdExportAsExcelDoc.ForeColor
                = this.cmdReprintVoucher.ForeColor
                = this.cmdVoucherPrintPreview.ForeColor
                = this._theme.NavPanNavigationButtonFore;

            this.lblNavigation.ForeColor = this._theme.NavPanPositionTextFore;

            this.lblTopInfo.ForeColor = this._theme.NavPanDocTitleFore;

            this.cmdAdd.ForeColor
                = this.cmdAddOption.ForeColor
                = this.cmdEdit.ForeColor
                = this.cmdDelete.ForeColor
                = this.cmdCancel.ForeColor
                = this._theme.NavPanCommandButtonFore;

            // <General>
            this.tlpTopInputs.BackColor = this._theme.DocTopLevelBack;
            this.tlpTopInputs.ForeColor = this._theme.DocTopLevelFore;
            // The form background uses the grid background, so areas not covered by a panel blend
            // with the grids.
            this.BackColor = this._theme.GridBack;

            // Colors for DataGrid Background and associated input controls
            this.rcmbProducts.BackColor = this._theme.GridBack;
            // These product and ledger combo boxes are given the grid background, matching the
            // grid area they belong to.
            this.rcmbTDLedger.BackColor = this._theme.GridBack;

            this.tlpMiddle.BackColor = this._theme.GridBack;

            this.tbpProductDetails.BackColor = this._theme.GridBack;
            this.tbpDiscTax.BackColor = this._theme.GridBack;
            this.tbpTermDetails.BackColor = this._theme.GridBack;
            this.tbpJournal.BackColor = this._theme.GridBack;

            this.dgvProducts.BackgroundColor = this._theme.GridBack;
            // Row colors are set on the grid's default styles. The per-column back colors set
            // later in SetControlColorByFormMode take precedence for dgvProducts cells.
            this.dgvProducts.DefaultCellStyle.BackColor = this._theme.GridDefaultRowColor;
            this.dgvProducts.AlternatingRowsDefaultCellStyle.BackColor = this._theme.GridAltRowColor;
            this.dgvProducts.GridColor = this._theme.GridLineColor;
            this.dgvProducts.ColumnHeadersDefaultCellStyle.BackColor
                = this.dgvProducts.RowHeadersDefaultCellStyle.BackColor
                = this._theme.GridHeaderColor;

            // Only fore colors are set per column here. Column back colors are left to
            // SetControlColorByFormMode, which changes them with the form mode.
            this.colQty.DefaultCellStyle.ForeColor = this._theme.GridQtyColForeColor;
            this.colQtyAdj.DefaultCellStyle.ForeColor = this._theme.GridAdjQtyColForeColor;
            this.colRate.DefaultCellStyle.ForeColor = this._theme.GridRateColForeColor;
            this.colProductValue.DefaultCellStyle.ForeColor = this._theme.GridProdValColForeColor;
            this.colDiscountAmount.DefaultCellStyle.ForeColor = this._theme.GridDiscountColForeColor;
            this.colTax.DefaultCellStyle.ForeColor = this._theme.GridTaxColForeColor;
            this.colNetAmt.DefaultCellStyle.ForeColor = this._theme.GridNetColForeColor;

            //dgvBatchInfo
            this.dgvBatchInfo.BackgroundColor = this._theme.GridBack;
            this.dgvBatchInfo.DefaultCellStyle.BackColor = this._theme.GridDefaultRowColor;
            this.dgvBatchInfo.AlternatingRowsDefaultCellStyle.BackColor = this._theme.GridAltRowColor;
            this.dgvBatchInfo.GridColor = this._theme.GridLineColor;
            this.dgvBatchInfo.ColumnHeadersDefaultCellStyle.BackColor = this._theme.GridHeaderColor;
            this.dgvBatchInfo.RowHeadersDefaultCellStyle.BackColor = this._theme.GridHeaderColor;

            //dgvDiscTax
            this.dgvDiscountTax.BackgroundColor = this._theme.GridBack;
            this.dgvDiscountTax.GridColor = this._theme.GridLineColor;
            this.dgvDiscountTax.ColumnHeadersDefaultCellStyle.BackColor
                = this.dgvDiscountTax.RowHeadersDefaultCellStyle.BackColor
                = this._theme.GridHeaderColor;

            //dgvTDetail
            this.dgvTermDetails.BackgroundColor = this._theme.GridBack;
            this.dgvTermDetails.DefaultCellStyle.BackColor = this._theme.GridDefaultRowColor;
            this.dgvTermDetails.AlternatingRowsDefaultCellStyle.BackColor = this._theme.GridAltRowColor;
            this.dgvTermDetails.GridColor = this._theme.GridLineColor;
            this.dgvTermDetails.ColumnHeadersDefaultCellStyle.BackColor
                = this.dgvTermDetails.RowHeadersDefaultCellStyle.BackColor
                = this._theme.GridHeaderColor;

            //dgvJourView
            this.dgvJournalView.BackgroundColor = this._theme.GridBack;
            this.dgvJournalView.DefaultCellStyle.BackColor = this._theme.GridDefaultRowColor;
            this.dgvJournalView.AlternatingRowsDefaultCellStyle.BackColor = this._theme.GridAltRowColor;
            this.dgvJournalView.GridColor = this._theme.GridLineColor;
            this.dgvJournalView.ColumnHeadersDefaultCellStyle.BackColor
                = this.dgvJournalView.RowHeadersDefaultCellStyle.BackColor
                = this._theme.GridHeaderColor;

            // RCM Colors
            this.dgvfiAdditionalData.BackgroundColor = this._theme.GridBack;
            // Grid lines take the background color, so this grid shows no visible lines.
            this.dgvfiAdditionalData.GridColor = this._theme.GridBack;

            // The RCM box reuses the round-off box colors, so both adjustment boxes look the same.
            // Their amount inputs use the normal editable control color.
            this.gbRCMProvision.BackColor = this._theme.AutoRoundOffBack;
            this.gbRCMProvision.ForeColor = this._theme.AutoRoundOffFore;
            this.numRCMAmount.BackColor = this._theme.DocTopLevelControlBack;

            // Round Off Colors
            this.gbRoundOff.BackColor = this._theme.AutoRoundOffBack;
            this.gbRoundOff.ForeColor = this._theme.AutoRoundOffFore;
            this.numRoundOffAmount.BackColor = this._theme.DocTopLevelControlBack;

            // <Info Panels>
            this.tlpInfoPan.BackColor = this._theme.SideInfoPanBack;
            this.tlpInfoPan.ForeColor = this._theme.SideInfoPanFore;

            // The balance block has its own back color, separate from the side info panel above
            // it.
            this.tlpInfoBalance.BackColor = this._theme.BalanceInfoPanBack;

            this.lblTaxInclusiveExclusiveIndicator.ForeColor = this._theme.BalanceInfoTaxTypeFore;
            this.lblQtyTotalCaption.ForeColor = this._theme.BalanceInfoQtyTotalFore;
            this.lblQtyTotal.ForeColor = this._theme.BalanceInfoQtyTotalFore;

            this.lblProdValueTotalCaption.ForeColor = this._theme.BalanceInfoProdValFore;
            this.lblProdValueTotal.ForeColor = this._theme.BalanceInfoProdValFore;
            this.lblDiscountTotal.ForeColor = this._theme.BalanceInfoDiscFore;
            this.lblDiscountTotalAmount.ForeColor = this._theme.BalanceInfoDiscFore;
            this.lblTaxTotal.ForeColor = this._theme.BalanceInfoTaxFore;
            this.lblTaxTotalAmount.ForeColor = this._theme.BalanceInfoTaxFore;
            this.lblTermTotal.ForeColor = this._theme.BalanceInfoTermFore;
            this.lblTermTotalAmount.ForeColor = this._theme.BalanceInfoTermFore;

            // <Save Block>
            this.tlpNetBal.BackColor = this._theme.SavePanBack;

            // The confirmation checkbox uses the alert color. Its checked state also controls
            // whether navigation and adding new records ask the user to confirm.
            this.chkConfirmation.ForeColor = this._theme.SavePanAlertFore;

            this.lblDocUID.ForeColor = this._theme.SavePanUserFore;

            this.lblNetBalance.ForeColor = this._theme.SavePanNetBalFore;
            this.lblNetBalanceAmount.ForeColor = this._theme.SavePanNetBalFore;
            this.cmdSave.ForeColor
                = this.cmdSavePrint.ForeColor
                = this._theme.SavePanCommandButtonFore;

            // <Form Loading>

            this.ldrProgress.ForeColor = this._theme.LoadingFore;
            // The loading indicator's colors come from the theme so it matches while data loads.
            this.ldrProgress.BackColorLowerPanel = this._theme.LoadingBorder;
            this.ldrProgress.BackColorTableLayout = this._theme.LoadingBody;

            // <Support Form Colors>

            this._frmDiscDialog.DiscountLedgerInput.ControlButtomPanel.BackColor = this._theme.DiscPopFooterBack;
            this._frmDiscDialog.DiscountLedgerInput.ControlButtomPanel.ForeColor = this._theme.DiscPopFooterFore;

            // The discount dialog's grid is styled like the main grids. Its first column gets the
            // read-only row color, so that column must exist when this runs.
            RDataGridView rdgvDisc = this._frmDiscDialog.DiscountLedgerInput.ControlRDGV;
            rdgvDisc.BackgroundColor = this._theme.GridBack;
            rdgvDisc.DefaultCellStyle.BackColor = this._theme.GridDefaultRowColor;
            rdgvDisc.AlternatingRowsDefaultCellStyle.BackColor = this._theme.GridAltRowColor;
            rdgvDisc.GridColor = this._theme.GridLineColor;
            rdgvDisc.ColumnHeadersDefaultCellStyle.BackColor
                = rdgvDisc.RowHeadersDefaultCellStyle.BackColor
                = this._theme.GridHeaderColor;
            rdgvDisc.Columns[0].DefaultCellStyle.BackColor = this._theme.GridDefaultRowColorReadOnly;

            this._frmTaxDialog.TaxLedgerInput.ControlButtomPanel.BackColor = this._theme.TaxPopFooterBack;
            this._frmTaxDialog.TaxLedgerInput.ControlButtomPanel.ForeColor = this._theme.TaxPopFooterFore;
            // The tax dialog's grid follows the same pattern as the discount grid, including the
            // read-only first column.
            RDataGridView rdgvTax = this._frmTaxDialog.TaxLedgerInput.ControlRDGV;
            rdgvTax.BackgroundColor = this._theme.GridBack;
            rdgvTax.DefaultCellStyle.BackColor = this._theme.GridDefaultRowColor;
            rdgvTax.AlternatingRowsDefaultCellStyle.BackColor = this._theme.GridAltRowColor;
            rdgvTax.GridColor = this._theme.GridLineColor;
            rdgvTax.ColumnHeadersDefaultCellStyle.BackColor
                = rdgvTax.RowHeadersDefaultCellStyle.BackColor
                = this._theme.GridHeaderColor;
            rdgvTax.Columns[0].DefaultCellStyle.BackColor = this._theme.GridDefaultRowColorReadOnly;

            // Runs after _theme is assigned, because it reads back colors from it for the current
            // mode.
            this.SetControlColorByFormMode(this._fmCurrentFormMode);
            // The party tag combo only gets popup colors when party tags are enabled; otherwise
            // only the other four combos are themed.
            if (this._bolPartyTagEnabled)
            {
                ControlPreference.SetRComboBoxPopupColor(this._theme,
                    new RComboBox[] { this.rcmbDocumentLedger, this.rcmbPartyLedger, this.rcmbPartyTag, this.rcmbProducts, this.rcmbTDLedger });
            }
            else
            {
                ControlPreference.SetRComboBoxPopupColor(this._theme,
                    new RComboBox[] { this.rcmbDocumentLedger, this.rcmbPartyLedger, this.rcmbProducts, this.rcmbTDLedger });
            }
        }

        /// <summary>
        /// In ReadRecord mode, every direct child of tlpTopInputs of the listed input types, and
        /// every product column, gets the read-only color whatever its own ReadOnly flag. In other
        /// modes each control's own read-only state decides its color. Controls nested deeper
        /// inside child containers are not visited.
        /// </summary>
        private void SetControlColorByFormMode(FormMode fmMode)
        {
            // Set the Doc Scheme
            if (fmMode == FormMode.ReadRecord)
            {
                foreach (Control ctl in this.tlpTopInputs.Controls)
                {
                    // Doc information
                    if (ctl is TextBox || ctl is DateTimeWriterPicker
                        || ctl is RComboBox || ctl is ComboBox)
                    {
                        // This branch only repaints text boxes, date pickers and the two combo box
                        // kinds. Labels and other children keep their colors.
                        ctl.BackColor = this._theme.DocTopLevelControlBackReadOnly;
                    }
                }

                // txtTaxFormType is colored separately here and in the other branch, apart from
                // the tlpTopInputs loop.
                this.txtTaxFormType.BackColor = this._theme.DocTopLevelControlBackReadOnly;            

                // Doc detail
                foreach (DataGridViewColumn dgvc in this.dgvProducts.Columns)
                {
                    dgvc.DefaultCellStyle.BackColor = this._theme.GridDefaultRowColorReadOnly;
                }

                // colTDSL is painted read-only in both modes, so it always looks read-only.
                this.colTDSL.DefaultCellStyle.BackColor = this._theme.GridDefaultRowColorReadOnly;
            }
            else // Not readonly
            {
                // Doc information
                foreach (Control ctl in this.tlpTopInputs.Controls)
                {
                    // This is an else-if chain, so each control takes the first type test it
                    // matches, and each type is checked on its own read-only property.
                    if (ctl is TextBox)
                    {
                        if (((TextBox)ctl).ReadOnly)
                        {
                            ctl.BackColor = this._theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            ctl.BackColor = this._theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctl is DateTimeWriterPicker)
                    {
                        if (((DateTimeWriterPicker)ctl).ReadOnly)
                        {
                            ctl.BackColor = this._theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            ctl.BackColor = this._theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctl is RComboBox)
                    {
                        // RComboBox exposes ReadOnlyMode rather than ReadOnly, so its check uses
                        // that property.
                        if (((RComboBox)ctl).ReadOnlyMode)
                        {
                            ctl.BackColor = this._theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            ctl.BackColor = this._theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctl is ComboBox)
                    {
                        // A plain ComboBox is only repainted when enabled; a disabled one keeps
                        // whatever back color it already had.
                        if (ctl.Enabled)
                        {
                            ctl.BackColor = this._theme.DocTopLevelControlBack;
                        }                       
                    }
                }

                // Outside read mode the tax form type box always gets the editable color, without
                // checking its own read-only state.
                this.txtTaxFormType.BackColor = this._theme.DocTopLevelControlBack;

                // Doc detail
                foreach (DataGridViewColumn dgvc in this.dgvProducts.Columns)
                {
                    // Each product column's color follows its ReadOnly flag, so columns locked in
                    // edit mode still look read-only.
                    if (dgvc.ReadOnly)
                    {
                        dgvc.DefaultCellStyle.BackColor = this._theme.GridDefaultRowColorReadOnly;
                    }
                    else
                    {
                        dgvc.DefaultCellStyle.BackColor = this._theme.GridDefaultRowColor;
                    }
                }

                this.colTDSL.DefaultCellStyle.BackColor = this._theme.GridDefaultRowColorReadOnly;
            }
        }


        #endregion PreferenceSettingChanged

        #region RCM

        private void SetRCMApplicable(bool bolRCMApplicable)
        {
            // A company on the composite tax scheme never gets RCM checked. For example, passing
            // true with the composite scheme on still leaves the box unchecked.
            bool bolRCMApply = bolRCMApplicable && !CachedCompanySetting.Default.IsTaxSchemeComposite;
            this.chkRCMApplicable.Checked = bolRCMApply;
        }

        #endregion RCM

        #region GSTCompositeInvoice

        // Composite Indicator and Composite GSTRule Load prompt
        private void AskGSTRuleLoadForCompositeIfApplicable()
        {
            // The check only runs for composite-scheme companies and only when neither the
            // GSTIN-update nor the composite label is shown.
            if (CachedCompanySetting.Default.IsTaxSchemeComposite && !this.lblUpdatePartyGSTIN.Visible
                        && !this.lblTaxSchemeComposite.Visible) 
            {
                // With the auto setting on, the GST rule is loaded without asking.
                if (CachedCompanySetting.Default.PurchaseDocAutoTaxComposite)
                {
                    this._bolLoadGSTRule = true;
                }
                else
                {
                    StringBuilder strBldQuestion = new StringBuilder();
                    // The wording follows the form mode: UpdateRecord says "updating", and every
                    // other mode says "adding".
                    strBldQuestion.AppendFormat("You are {0} Purchase Tax Invoice from a registered dealer\r\n\r\n",
                        this._fmCurrentFormMode == FormMode.UpdateRecord ? "updating" : "adding");
                    strBldQuestion.AppendLine("Would you like to auto calculate GST and adjust tax inputs manually later?");
                    // A Yes answer sets _bolLoadGSTRule. A No answer leaves the flag as it was,
                    // since it is not reset to false here.
                    if (Msg.AskQuestion(strBldQuestion.ToString(),
                       MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        this._bolLoadGSTRule = true;
                    }
                }
            }
        }

        #endregion GSTCompositeInvoice

        #region LocalDocumentNavigation

        private void cmdGoFirst_Click(object sender, EventArgs e)
        {
            // Each navigation button passes the confirmation checkbox state, so NavigateRecord can
            // ask before leaving the current document when it is checked.
            this.NavigateRecord(RecordNavigation.MoveFirst, this.chkConfirmation.Checked);
        }

        private void cmdGoPrev_Click(object sender, EventArgs e)
        {
            this.NavigateRecord(RecordNavigation.MovePrevious, this.chkConfirmation.Checked);
        }

        private void cmdGoNext_Click(object sender, EventArgs e)
        {
            this.NavigateRecord(RecordNavigation.MoveNext, this.chkConfirmation.Checked);
        }

        private void cmdGoLast_Click(object sender, EventArgs e)
        {
            this.NavigateRecord(RecordNavigation.MoveLast, this.chkConfirmation.Checked);
        }

        #endregion LocalDocumentNavigation

        #region LocalDocumentFinder

        private void cmdFindTran_Click(object sender, EventArgs e)
        {
            try
            {
                // The search dialog is created once and reused, keeping its state between
                // searches. Its filter settings and theme are the values in effect when it was
                // first created.
                if (this._frmDocSearch == null)
                {
                    this._frmDocSearch = new DocumentSearch("ID", this._theme,
                        this._docSearchFilterShowDocNo, this._docSearchFilterDocDate,
                        this._docSearchFilterDocParty, this._docSearchFilterDocRefNo,
                        this._docSearchFilterDocAmountAboveOrEqual);

                    this._frmDocSearch.DocSearchEventHandler
                        += new DocumentSearch.DocSearchHandler(this.DocSearch_DocSearchEventHandler);
                }

                // Converts the button's top-left corner to screen coordinates and moves it down by
                // the button height, so the dialog opens directly below the button.
                Point cmdSeachPos = new Point();
                cmdSeachPos = this.cmdFindTran.PointToScreen(cmdSeachPos);
                cmdSeachPos.Y = cmdSeachPos.Y + this.cmdFindTran.Size.Height;
                this._frmDocSearch.Location = cmdSeachPos;

                if (this._frmDocSearch.ShowDialog(this) == DialogResult.OK)
                {
                    long intDocID = this._frmDocSearch.SelectedDocID;
                    // Only a positive document ID is loaded. OK with no selection (an ID of zero
                    // or less) does nothing.
                    if (intDocID > 0)
                    {
                        this.LoadDocumentByDocumentID(intDocID, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // The user sees only the outer message. The log entry also adds the inner
                // exception message and names this method and its class.
                Msg.ShowError(ex.Message);
                StringBuilder stbException = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    stbException.AppendLine();
                    stbException.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(stbException.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion LocalDocumentFinder

        #region ExportToExcel

        private void cmdExportAsExcelDoc_Click(object sender, EventArgs e)
        {
            // The document number comes from the text box Tag, not its text. A null Tag converts
            // to 0 and is rejected as invalid, as is any value below 1.
            long intDocNo = Convert.ToInt64(this.txtDocNo.Tag);
            if (intDocNo < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }

            string strExportFilePath = RUtility.GetFileNameFromUser("Export Excel File",
                "Excel XLSX (*.xlsx)|*.xlsx", true);
            // An empty path means the user cancelled the file dialog, so the export stops without
            // a message.
            if (String.IsNullOrEmpty(strExportFilePath))
            {
                return;
            }

            // The extension check ignores case, so ".XLSX" is accepted; any other extension is
            // refused before the database is touched.
            if (!strExportFilePath.ToLower().EndsWith(".xlsx"))
            {
                Msg.ShowWarning("You must save the document as Excel XLSX format");
                return;
            }

            DBH clsDBH = null;
            try
            {
                // The DBH handle is released in the finally block whether the query or the file
                // save succeeds or throws.
                clsDBH = new DBH("Excel Export", true);
                StringBuilder stbSQL = new StringBuilder(@""){ Length = 0 };
                stbSQL.AppendLine(@"SELECT PI.iSL AS SL,");
                stbSQL.AppendLine(@" ISNULL(L.vLocationName, @DefaultLocationName) AS Location,");
                stbSQL.AppendLine(@" I.vItemFullName AS Product,");
                stbSQL.AppendLine(@" I.vItemShortName AS Alias,");
                stbSQL.AppendLine(@" G.vPGroupName AS [Group],");
                stbSQL.AppendLine(@" C.vSGroupName AS Category,");
                stbSQL.AppendLine(@" I.vHSNCode AS HSN,");
                stbSQL.AppendLine(@" I.vBarcode AS Barcode,");
                // A blank or whitespace-only item size is exported as the text '0' instead of an
                // empty cell.
                stbSQL.AppendLine(@" CASE ");
                stbSQL.AppendLine(@"  WHEN LEN(RTRIM(I.vItemSize)) = 0");
                stbSQL.AppendLine(@"   THEN N'0'");
                stbSQL.AppendLine(@"  ELSE I.vItemSize");
                stbSQL.AppendLine(@" END AS Size,");
                stbSQL.AppendLine(@" Units.vUnitName AS Unit,");
                stbSQL.AppendLine(@" I.vNote AS Note,");
                stbSQL.AppendLine(@" I.vTag AS Type,");
                // Cost and Rate are both filled from the same dRate column, so they always hold
                // equal values.
                stbSQL.AppendLine(@" PI.dRate AS Cost,");
                stbSQL.AppendLine(@" PI.dRate AS Rate,");
                stbSQL.AppendLine(@" PI.dMRP AS MRP,");
                stbSQL.AppendLine(@" CASE ");
                // Disc % is the discount total as a percentage of product value, rounded to 2
                // places. For example, a discount of 150 on a value of 1200 gives 12.5. A value of
                // zero or less gives 0, which avoids dividing by zero.
                stbSQL.AppendLine(@"  WHEN PI.dProductValue <= 0.");
                stbSQL.AppendLine(@"   THEN 0.");
                stbSQL.AppendLine(@"  ELSE ROUND(PI.dDiscountTotal / PI.dProductValue * 100, 2)");
                stbSQL.AppendLine(@"  END AS [Disc %],");
                // Tax % is read from the item line's tax row with iSL = 1 only. A line with no tax
                // rows exports 0.
                stbSQL.AppendLine(@" ISNULL((");
                stbSQL.AppendLine(@"   SELECT dPercent");
                stbSQL.AppendLine(@"   FROM PurchaseTaxes");
                stbSQL.AppendLine(@"   WHERE iDocNo = PI.iDocNo");
                stbSQL.AppendLine(@"    AND iItemSL = PI.iSL");
                stbSQL.AppendLine(@"    AND iSL = 1");
                stbSQL.AppendLine(@"   ), 0) AS [Tax %],");
                stbSQL.AppendLine(@" PI.dMainQtyPU AS Quantity");
                stbSQL.AppendLine(@"FROM PurchaseItems AS PI");
                stbSQL.AppendLine(@"INNER JOIN Items AS I");
                stbSQL.AppendLine(@" ON PI.iItemCode = I.iItemCode");
                stbSQL.AppendLine(@"INNER JOIN PGroup AS G");
                stbSQL.AppendLine(@" ON I.iPGroupCode = G.iPGroupCode");
                stbSQL.AppendLine(@"INNER JOIN SGroup AS C");
                stbSQL.AppendLine(@" ON I.iSGroupCode = C.iSGroupCode");
                stbSQL.AppendLine(@"INNER JOIN Units");
                stbSQL.AppendLine(@" ON I.iPUnitCode = Units.iUnitCode");
                // The left join keeps item lines that have no matching location. Those lines show
                // the company's default store location name instead.
                stbSQL.AppendLine(@"LEFT OUTER JOIN Location AS L");
                stbSQL.AppendLine(@" ON PI.iLocationID = L.iLocationID");
                // Rows are limited to the one document number and sorted by line number, so the
                // sheet follows the order of lines in the document.
                stbSQL.AppendLine(@"WHERE (PI.iDocNo = @DocNo)");
                stbSQL.AppendLine(@"ORDER BY SL;");

                SqlCommand cmdPurchaseDocForExcel = new SqlCommand(stbSQL.ToString());
                // Both values are passed as typed parameters, not spliced into the query text. The
                // location name parameter is sized at 50 characters.
                cmdPurchaseDocForExcel.Parameters.Add("@DocNo", SqlDbType.BigInt).Value = intDocNo;
                cmdPurchaseDocForExcel.Parameters.Add("@DefaultLocationName", SqlDbType.NVarChar, 50).Value
                    = CachedCompanySetting.Default.DefaultStoreLocationName;

                DataTable dtPurchaseDoc = clsDBH.GetInitedDataTableObject(cmdPurchaseDocForExcel, false);
                // The table name becomes the worksheet name, for example "Doc#125" when the
                // document number box shows 125.
                dtPurchaseDoc.TableName = "Doc#" + this.txtDocNo.Text;
                
                using (XLWorkbook wrkXL = new XLWorkbook())
                {
                    wrkXL.Author = Application.CompanyName;
                    wrkXL.Worksheets.Add(dtPurchaseDoc);
                    wrkXL.SaveAs(strExportFilePath);
                }
                // Only Yes opens the file; No and Cancel both end the export with the file already
                // saved.
                if (Msg.AskQuestion("The document is exported\r\n\r\nDo you want to open it now?",
                    MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    // Opens the exported file with a maximized window, using the application
                    // folder as the working directory.
                    RUtility.ExecuteProcess(strExportFilePath, "", true, Application.StartupPath, true,
                        System.Diagnostics.ProcessWindowStyle.Maximized);
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogException(ex);
            }
            finally
            {
                if (clsDBH != null)
                {
                    clsDBH.Dispose();
                }
            }
        }

        #endregion ExportToExcel

        #region VoucherPrinting

        private void cmdVoucherPrintPreview_Click(object sender, EventArgs e)
        {
            // Preview passes true to show the voucher on screen; the reprint button below passes
            // false to print it.
            this.PrintOrDisplayVoucherCurrentDoc(true);
        }

        private void cmdReprintVoucher_Click(object sender, EventArgs e)
        {
            this.PrintOrDisplayVoucherCurrentDoc(false);
        }

        #endregion VoucherPrinting

        #region LocalDocumentOperations

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // If the form cannot be prepared for adding, the document controls are disabled
            // instead.
            if (this.InitComponetFromDBIfRequired(FormMode.AddRecord))
            {
                this._fmCurrentFormMode = FormMode.AddRecord;
                this.PrepareComponentsCurrentMode();

                // The document date is limited to the current financial year; the starting value
                // then comes from the setting utility for today's date.
                this.dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                this.dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();

                this.dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

                // The lock check uses the current clock time, not the date placed in the picker.
                // It only applies when period locking is enabled.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled
                    && CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
                {
                    this.lblTranPeriodLockMsg.Visible = true;
                    // A user without the date-change privilege cannot add in a locked period. The
                    // form goes back to read mode and shows the last record, passing false so no
                    // confirmation is asked.
                    if (!this._bolDateChangePrivilegeAvailable)
                    {
                        Msg.ShowWarning("Transaction Period Locked\r\n\r\nNew document cannot be added");
                        this._fmCurrentFormMode = FormMode.ReadRecord;
                        this.PrepareRecordReadingMode();
                        this.NavigateRecord(RecordNavigation.MoveLast, false);
                        return;
                    }
                    else if (chkConfirmation.Checked)
                    {
                        // A user with the privilege may continue but must pick an unlocked date
                        // before saving. This warning appears only when confirmation is on.
                        Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nNew document cannot be saved without a valid date");
                    }
                }
                else
                {
                    this.lblTranPeriodLockMsg.Visible = false;
                }

                // Reference and due dates start equal to the document date.
                this.dtpRefDate.Value = this.dtpDocDate.Value;
                this.dtpDueDate.Value = this.dtpDocDate.Value;

                // Focus goes to the date picker when it can take input, otherwise to the reference
                // number box.
                if (this.dtpDocDate.CanSelect)
                {
                    this.dtpDocDate.Select();
                }
                else
                {
                    this.txtRefNo.Select();
                }
            }
            else
            {
                this.EnableDisableDocument(false);
            }
        }

        private void cmdAddOption_Click(object sender, EventArgs e)
        {
            // The button's location is relative to its parent, so the code starts just below the
            // button and adds each container's offset up to the form. For example, a 24 px high
            // button at (10,5) inside a panel at (200,0) gives (210,29) in form client
            // coordinates.
            System.Drawing.Point loc = this.cmdAddOption.Location;
            loc.Offset(0, this.cmdAddOption.Height);

            Control parent = this.cmdAddOption.Parent;
            while (parent != null && parent != this)
            {
                loc.Offset(parent.Location);

                parent = parent.Parent;
            }

            // The summed client point is converted to screen coordinates because the context menu
            // is shown at a screen position.
            Point pTop = this.PointToScreen(loc);

            this.ctxmnuAddOptions.Show(pTop);
        }

        #endregion LocalDocumentOperations
    }
}
