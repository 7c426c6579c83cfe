/*
 * Applies the user's preferred fonts and the chosen document theme to every panel, grid and popup
 * of the sale document form, and sets input backgrounds according to the form mode. It also fills
 * default values into a new row of the product or exchange grid and recomputes the liquor meter
 * total. SetPreferenceStyle loads the theme into _theme and ends by calling
 * SetControlColorByFormMode. SetControlColorByFormMode reads _theme, so _theme must have been
 * assigned before it is called from anywhere else. While SetDGVProductOrExchangeDefaultCellValue
 * writes a row, it holds _bolDisableRefreshDGVProduct at true.
 */
#pragma warning disable 0169
#pragma warning disable 0414
#pragma warning disable 0162
#pragma warning disable 0219
#pragma warning disable 0108

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : WELMERIO.Core.Util.Forms.FormExtended
    {
        /// <summary>
        /// Builds four fonts from the preferred default font: navigation (+3 points), bold default,
        /// info captions (+3 points) and bold info values (+3 points). With a 9-point default, the
        /// navigation and info fonts come out at 12 points. It then resolves the theme named in
        /// preferences and colours each panel, grid and popup grid. Finally it reapplies the
        /// mode-dependent backgrounds and the combo popup colours.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font fontDefault = PreferenceSetting.Default.DefaultFont;

            this.Font = fontDefault;

            // The discount and tax dialogs are used with no null check, so both must exist before
            // this runs. The tender amount dialog, by contrast, is checked for null further down.
            _frmDiscDialog.Font = fontDefault;
            _frmTaxDialog.Font = fontDefault;

            // The family comes from cmdGoPrev's own current font, not from the preference font.
            // The navigation buttons keep their typeface and only take the default size plus 3
            // points.
            Font fontNavPanel = new Font(cmdGoPrev.Font.FontFamily, fontDefault.Size + 3);

            cmdGoFirst.Font = fontNavPanel;
            cmdGoPrev.Font = fontNavPanel;
            cmdGoNext.Font = fontNavPanel;
            cmdGoLast.Font = fontNavPanel;
            cmdFindTran.Font = fontNavPanel;
            cmdExportAsExcelDoc.Font = fontNavPanel;
            cmdReprintVoucher.Font = fontNavPanel;
            cmdVoucherPrintPreview.Font = fontNavPanel;

            // This bold copy of the default font is shared by txtDocNo, the quantity, rate and tax
            // columns of both grids and a few labels. It is reused below for the exchange grid
            // headers.
            Font fontTopInputText = new Font(fontDefault, FontStyle.Bold);

            txtDocNo.Font = fontTopInputText;

            colQty.DefaultCellStyle.Font = fontTopInputText;
            colRate.DefaultCellStyle.Font = fontTopInputText;
            colTax.DefaultCellStyle.Font = fontTopInputText;

            colQtyEx.DefaultCellStyle.Font = fontTopInputText;
            colRateEx.DefaultCellStyle.Font = fontTopInputText;
            colTaxEx.DefaultCellStyle.Font = fontTopInputText;

            lblInfoStoreVal.Font = fontTopInputText;
            lblInfoLastTranValue.Font = fontTopInputText;
            numApplyCashDiscount.Font = fontTopInputText;

            Font fontInfoPanel = new Font(fontDefault.FontFamily, fontDefault.Size + 3);

            lblQtyTotalCaption.Font = fontInfoPanel;
            lblProdValueTotalCaption.Font = fontInfoPanel;
            lblDiscountTotal.Font = fontInfoPanel;
            lblTaxTotal.Font = fontInfoPanel;
            lblTermTotal.Font = fontInfoPanel;

            Font fontInfoPanelValues = new Font(fontDefault.FontFamily, fontDefault.Size + 3, FontStyle.Bold);

            lblUpdatePartyGSTIN.Font = fontInfoPanelValues;
            lblInvoiceType.Font = fontInfoPanelValues;
            lblPointOfSupply.Font = fontInfoPanelValues;
            tlpLiquorMeter.Font = fontInfoPanelValues;
            lblTopInfo.Font = fontInfoPanelValues;
            lblQtyTotal.Font = fontInfoPanelValues;
            lblProdValueTotal.Font = fontInfoPanelValues;
            lblDiscountTotalAmount.Font = fontInfoPanelValues;
            lblTaxTotalAmount.Font = fontInfoPanelValues;
            lblTermTotalAmount.Font = fontInfoPanelValues;
            lblNetBalanceAmount.Font = fontInfoPanelValues;
            lblLastProduct.Font = fontInfoPanelValues;

            // _frmTenderAmount may not have been created yet, so its font is only set when it
            // exists.
            if (_frmTenderAmount != null)
            {
                _frmTenderAmount.Font = fontDefault;
            }


            // The theme name is stored in preferences. The object returned by
            // GetIDocumentThemeInterface supplies every colour read here and in
            // SetControlColorByFormMode.
            ThemeClassInfo themeClassInfo = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.SaleDocThemeName);

            // _theme is cleared first, so if GetIDocumentThemeInterface throws, _theme is left
            // null instead of still holding the previous theme.
            _theme = null;
            _theme = themeClassInfo.GetIDocumentThemeInterface();

            tlpTopButtons.BackColor = _theme.NavPanBack;

            cmdGoFirst.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoPrev.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoNext.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoLast.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdFindTran.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdExportAsExcelDoc.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdReprintVoucher.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdVoucherPrintPreview.ForeColor = _theme.NavPanNavigationButtonFore;

            lblNavigation.ForeColor = _theme.NavPanPositionTextFore;
            lblTopInfo.ForeColor = _theme.NavPanDocTitleFore;

            cmdAdd.ForeColor = _theme.NavPanCommandButtonFore;
            cmdEdit.ForeColor = _theme.NavPanCommandButtonFore;
            cmdDelete.ForeColor = _theme.NavPanCommandButtonFore;
            cmdCancel.ForeColor = _theme.NavPanCommandButtonFore;

            tlpTopInputs.BackColor = _theme.DocTopLevelBack;
            tlpTopInputs.ForeColor = _theme.DocTopLevelFore;

            // The form, the middle layout, all five tab pages and the product grid background
            // share GridBack, so the grid area has no visible seams.
            this.BackColor = _theme.GridBack;

            vcmbProducts.BackColor = _theme.GridBack;
            rcmbTDLedger.BackColor = _theme.GridBack;

            tlpMiddle.BackColor = _theme.GridBack;
            tbpProductDetails.BackColor = _theme.GridBack;
            tbpExchange.BackColor = _theme.GridBack;
            tbpDiscTax.BackColor = _theme.GridBack;
            tbpTermDetails.BackColor = _theme.GridBack;
            tbpJournal.BackColor = _theme.GridBack;

            dgvProducts.BackgroundColor = _theme.GridBack;

            // Only grid-wide row colours are set here. SetControlColorByFormMode later sets
            // per-column backgrounds, which take precedence over the grid's DefaultCellStyle for
            // those columns.
            dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvProducts.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvProducts.GridColor = _theme.GridLineColor;
            dgvProducts.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvProducts.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            colQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;
            colQtyAdj.DefaultCellStyle.ForeColor = _theme.GridAdjQtyColForeColor;
            colRate.DefaultCellStyle.ForeColor = _theme.GridRateColForeColor;
            colProductValue.DefaultCellStyle.ForeColor = _theme.GridProdValColForeColor;
            colDiscountAmount.DefaultCellStyle.ForeColor = _theme.GridDiscountColForeColor;
            colTax.DefaultCellStyle.ForeColor = _theme.GridTaxColForeColor;
            colNetAmt.DefaultCellStyle.ForeColor = _theme.GridNetColForeColor;

            dgvProductsEx.BackgroundColor = _theme.GridBack;

            dgvProductsEx.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvProductsEx.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvProductsEx.GridColor = _theme.GridLineColor;
            dgvProductsEx.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvProductsEx.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            // These lines overwrite the theme header colour set just above, so exchange grid
            // headers are always Moccasin on Brown in bold, whatever theme is chosen.
            dgvProductsEx.ColumnHeadersDefaultCellStyle.BackColor = Color.Moccasin;
            dgvProductsEx.ColumnHeadersDefaultCellStyle.ForeColor = Color.Brown;
            dgvProductsEx.ColumnHeadersDefaultCellStyle.Font = fontTopInputText;

            colQtyEx.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;
            colQtyAdjEx.DefaultCellStyle.ForeColor = _theme.GridAdjQtyColForeColor;
            colRateEx.DefaultCellStyle.ForeColor = _theme.GridRateColForeColor;
            colProductValueEx.DefaultCellStyle.ForeColor = _theme.GridProdValColForeColor;
            colDiscountAmountEx.DefaultCellStyle.ForeColor = _theme.GridDiscountColForeColor;
            colTaxEx.DefaultCellStyle.ForeColor = _theme.GridTaxColForeColor;
            colNetAmtEx.DefaultCellStyle.ForeColor = _theme.GridNetColForeColor;

            dgvBatchInfo.BackgroundColor = _theme.GridBack;
            dgvBatchInfo.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvBatchInfo.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvBatchInfo.GridColor = _theme.GridLineColor;
            dgvBatchInfo.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvBatchInfo.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            // dgvDiscountTax gets only background, line and header colours; its row colours are
            // not themed.
            dgvDiscountTax.BackgroundColor = _theme.GridBack;
            dgvDiscountTax.GridColor = _theme.GridLineColor;
            dgvDiscountTax.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvDiscountTax.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            dgvTermDetails.BackgroundColor = _theme.GridBack;
            dgvTermDetails.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvTermDetails.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvTermDetails.GridColor = _theme.GridLineColor;
            dgvTermDetails.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvTermDetails.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            dgvJournalView.BackgroundColor = _theme.GridBack;
            dgvJournalView.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvJournalView.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvJournalView.GridColor = _theme.GridLineColor;
            dgvJournalView.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvJournalView.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            dgvfiAdditionalData.BackgroundColor = _theme.GridBack;
            // The additional-data grid draws its lines in the background colour, so they blend in.
            dgvfiAdditionalData.GridColor = _theme.GridBack;

            gbRoundOff.BackColor = _theme.AutoRoundOffBack;
            gbRoundOff.ForeColor = _theme.AutoRoundOffFore;
            numRoundOffAmount.BackColor = _theme.DocTopLevelControlBack;

            tlpInfoPan.BackColor = _theme.SideInfoPanBack;
            tlpInfoPan.ForeColor = _theme.SideInfoPanFore;

            tlpInfoBalance.BackColor = _theme.BalanceInfoPanBack;
            lblTaxInclusiveExclusiveIndicator.ForeColor = _theme.BalanceInfoTaxTypeFore;
            lblQtyTotalCaption.ForeColor = _theme.BalanceInfoQtyTotalFore;
            lblQtyTotal.ForeColor = _theme.BalanceInfoQtyTotalFore;
            lblProdValueTotalCaption.ForeColor = _theme.BalanceInfoProdValFore;
            lblProdValueTotal.ForeColor = _theme.BalanceInfoProdValFore;
            lblDiscountTotal.ForeColor = _theme.BalanceInfoDiscFore;
            lblDiscountTotalAmount.ForeColor = _theme.BalanceInfoDiscFore;
            lblTaxTotal.ForeColor = _theme.BalanceInfoTaxFore;
            lblTaxTotalAmount.ForeColor = _theme.BalanceInfoTaxFore;
            lblTermTotal.ForeColor = _theme.BalanceInfoTermFore;
            lblTermTotalAmount.ForeColor = _theme.BalanceInfoTermFore;

            tlpNetBal.BackColor = _theme.SavePanBack;
            chkConfirmation.ForeColor = _theme.SavePanAlertFore;
            lblDocUID.ForeColor = _theme.SavePanUserFore;
            lblNetBalance.ForeColor = _theme.SavePanNetBalFore;
            lblNetBalanceAmount.ForeColor = _theme.SavePanNetBalFore;

            cmdSave.ForeColor = _theme.SavePanCommandButtonFore;
            cmdSavePrint.ForeColor = _theme.SavePanCommandButtonFore;

            ldrProgress.ForeColor = _theme.LoadingFore;
            ldrProgress.BackColorLowerPanel = _theme.LoadingBorder;
            ldrProgress.BackColorTableLayout = _theme.LoadingBody;

            _frmDiscDialog.DiscountLedgerInput.ControlButtomPanel.BackColor = _theme.DiscPopFooterBack;
            _frmDiscDialog.DiscountLedgerInput.ControlButtomPanel.ForeColor = _theme.DiscPopFooterFore;

            // The discount dialog's ledger grid is themed like the main grids. Its first column
            // gets the read-only row colour, which needs at least one column to exist.
            WELMERIO.Controls.Extended.RDataGridView rdgvD = _frmDiscDialog.DiscountLedgerInput.ControlRDGV;

            rdgvD.BackgroundColor = _theme.GridBack;
            rdgvD.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            rdgvD.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            rdgvD.GridColor = _theme.GridLineColor;
            rdgvD.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            rdgvD.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            rdgvD.Columns[0].DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;


            _frmTaxDialog.TaxLedgerInput.ControlButtomPanel.BackColor = _theme.TaxPopFooterBack;
            _frmTaxDialog.TaxLedgerInput.ControlButtomPanel.ForeColor = _theme.TaxPopFooterFore;

            // This repeats the same theming for the tax dialog's ledger grid, again marking
            // Columns[0] with the read-only colour.
            WELMERIO.Controls.Extended.RDataGridView rdgvT = _frmTaxDialog.TaxLedgerInput.ControlRDGV;

            rdgvT.BackgroundColor = _theme.GridBack;
            rdgvT.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            rdgvT.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            rdgvT.GridColor = _theme.GridLineColor;
            rdgvT.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            rdgvT.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            rdgvT.Columns[0].DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;


            // This runs after _theme is assigned, so input controls and grid columns are
            // recoloured for the current mode with the new theme.
            SetControlColorByFormMode(_fmCurrentFormMode);

            // rcmbPartyTag is only included when party tags are enabled. Otherwise the same four
            // combos get popup colours without it.
            if (_bolPartyTagEnabled)
            {
                ControlPreference.SetRComboBoxPopupColor(_theme, new WELMERIO.Controls.Custom.RComboBox[] { rcmbDocumentLedger, rcmbOrderRef, rcmbPartyLedger, rcmbPartyTag, rcmbTDLedger });
            }
            else
            {
                ControlPreference.SetRComboBoxPopupColor(_theme, new WELMERIO.Controls.Custom.RComboBox[] { rcmbDocumentLedger, rcmbOrderRef, rcmbPartyLedger, rcmbTDLedger });
            }
        }

        /// <summary>
        /// Recolours input controls in tlpTopInputs and the columns of both product grids. In
        /// ReadRecord every matching input and every column gets the read-only colour, whatever its
        /// own flags say. In any other mode each control follows its own ReadOnly or ReadOnlyMode
        /// flag, as does each column's ReadOnly. Colours therefore match the flags at the moment of
        /// the call and must be refreshed after the flags change.
        /// </summary>
        private void SetControlColorByFormMode(FormMode fmMode)
        {
            if (fmMode == FormMode.ReadRecord)
            {
                // Only direct children of tlpTopInputs are visited, plus the children of Panels
                // one level down. Controls nested deeper, or inside other container types, keep
                // their current colour.
                foreach (Control ctrl in tlpTopInputs.Controls)
                {
                    if ((ctrl is TextBox) || (ctrl is WELMERIO.Controls.Custom.DateTimeWriterPicker) || (ctrl is WELMERIO.Controls.Custom.RComboBox) || (ctrl is ComboBox))
                    {
                        ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                    else if (ctrl is Panel)
                    {
                        foreach (Control ctrlInPan in ctrl.Controls)
                        {
                            if ((ctrlInPan is TextBox) || (ctrlInPan is WELMERIO.Controls.Custom.DateTimeWriterPicker) || (ctrlInPan is WELMERIO.Controls.Custom.RComboBox) || (ctrlInPan is ComboBox))
                            {
                                ctrlInPan.BackColor = _theme.DocTopLevelControlBackReadOnly;
                            }
                        }
                    }
                }

                // Every column of both grids is forced to the read-only colour in this mode,
                // including columns that are editable in other modes.
                foreach (DataGridViewColumn dgvc in dgvProducts.Columns)
                {
                    dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }

                foreach (DataGridViewColumn dgvcEx in dgvProductsEx.Columns)
                {
                    dgvcEx.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }

                // colTDSL gets the read-only colour in both branches, so it never shows as
                // editable.
                colTDSL.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
            }
            else
            {
                foreach (Control ctrl in tlpTopInputs.Controls)
                {
                    // The type tests run in order, so a control is coloured by the first test it
                    // matches and the later tests never see it.
                    if (ctrl is TextBox)
                    {
                        if (((TextBox)ctrl).ReadOnly)
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctrl is WELMERIO.Controls.Custom.DateTimeWriterPicker)
                    {
                        if (((WELMERIO.Controls.Custom.DateTimeWriterPicker)ctrl).ReadOnly)
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctrl is WELMERIO.Controls.Custom.RComboBox)
                    {
                        if (((WELMERIO.Controls.Custom.RComboBox)ctrl).ReadOnlyMode)
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctrl is WELMERIO.Controls.Custom.VComboBox)
                    {
                        if (((WELMERIO.Controls.Custom.VComboBox)ctrl).ReadOnlyMode)
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctrl is ComboBox)
                    {
                        // A plain ComboBox has no read-only flag, so only enabled ones are set to
                        // the editable colour. Disabled ones keep whatever colour they had, for
                        // example the read-only colour left by an earlier ReadRecord pass.
                        if (ctrl.Enabled)
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctrl is Panel)
                    {
                        // Panel children get the same flag-driven rules as direct children,
                        // including the enabled-only ComboBox case.
                        foreach (Control ctrlInPan in ctrl.Controls)
                        {
                            if (ctrlInPan is TextBox)
                            {
                                if (((TextBox)ctrlInPan).ReadOnly)
                                {
                                    ctrlInPan.BackColor = _theme.DocTopLevelControlBackReadOnly;
                                }
                                else
                                {
                                    ctrlInPan.BackColor = _theme.DocTopLevelControlBack;
                                }
                            }
                            else if (ctrlInPan is WELMERIO.Controls.Custom.DateTimeWriterPicker)
                            {
                                if (((WELMERIO.Controls.Custom.DateTimeWriterPicker)ctrlInPan).ReadOnly)
                                {
                                    ctrlInPan.BackColor = _theme.DocTopLevelControlBackReadOnly;
                                }
                                else
                                {
                                    ctrlInPan.BackColor = _theme.DocTopLevelControlBack;
                                }
                            }
                            else if (ctrlInPan is WELMERIO.Controls.Custom.RComboBox)
                            {
                                if (((WELMERIO.Controls.Custom.RComboBox)ctrlInPan).ReadOnlyMode)
                                {
                                    ctrlInPan.BackColor = _theme.DocTopLevelControlBackReadOnly;
                                }
                                else
                                {
                                    ctrlInPan.BackColor = _theme.DocTopLevelControlBack;
                                }
                            }
                            else if (ctrlInPan is WELMERIO.Controls.Custom.VComboBox)
                            {
                                if (((WELMERIO.Controls.Custom.VComboBox)ctrlInPan).ReadOnlyMode)
                                {
                                    ctrlInPan.BackColor = _theme.DocTopLevelControlBackReadOnly;
                                }
                                else
                                {
                                    ctrlInPan.BackColor = _theme.DocTopLevelControlBack;
                                }
                            }
                            else if (ctrlInPan is ComboBox)
                            {
                                if (ctrlInPan.Enabled)
                                {
                                    ctrlInPan.BackColor = _theme.DocTopLevelControlBack;
                                }
                            }
                        }
                    }
                }

                // Column colour follows the column's own ReadOnly flag here, so editable and
                // computed columns are told apart by background.
                foreach (DataGridViewColumn dgvc in dgvProducts.Columns)
                {
                    if (dgvc.ReadOnly)
                    {
                        dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                    }
                    else
                    {
                        dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                    }
                }

                foreach (DataGridViewColumn dgvcEx in dgvProductsEx.Columns)
                {
                    if (dgvcEx.ReadOnly)
                    {
                        dgvcEx.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                    }
                    else
                    {
                        dgvcEx.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                    }
                }

                colTDSL.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
            }

        }

        /// <summary>
        /// Fills a newly added row of either the product or the exchange grid with defaults. The
        /// serial is index + 1, so row 0 shows 1. Numeric cells are set to "0.00", and the discount
        /// and tax cells get empty LIDataCollection tags. Row 0 takes its agent, location and
        /// ledger from document-level controls or preferences, and each later row copies them from
        /// the row above. Exceptions are logged, not rethrown.
        /// </summary>
        private void SetDGVProductOrExchangeDefaultCellValue(int iRowIndex, WELMERIO.Controls.Extended.RDataGridView dgvProductsOrExchange)
        {
            try
            {
                // This flag stays true while cells are written one at a time. The finally block
                // sets it back to false even on error, and does so even if a caller had already
                // set it true.
                _bolDisableRefreshDGVProduct = true;

                dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.SL].Value = iRowIndex + 1;

                //always put 0.00 because formatting has been applied 
                dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.MRP].Value = "0.00";
                dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.QuantityValue].Value = "0.00";
                dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.AdjustmentValue].Value = "0.00";
                dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.Rate].Value = "0.00";
                dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.ProductValue].Value = "0.00";

                dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.CashDiscPercent].Value = "0.00";
                dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.CashDiscAmount].Value = "0.00";
                dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.Discount].Value = "0.00";

                // Each call creates fresh collections, so no two rows share a discount or tax tag.
                // The discount tag carries three zero totals and the tax tag five.
                dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.Discount].Tag = new LIDataCollection(new List<LIDataRow>(), 0d, 0d, 0d);

                dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.Taxable].Value = "0.00";
                dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.Tax].Value = "0.00";
                dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.Tax].Tag = new LIDataCollection(new List<LIDataRow>(), 0d, 0d, 0d, 0d, 0d);

                dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.Net].Value = "0.00";

                // Row 0 has no row above it to copy, so its agent, location and ledger come from
                // the document level or from settings.
                if (iRowIndex == 0)
                {
                    if (_bolDocLevelAgent)
                    {
                        dgvProductsOrExchange.Rows[0].Cells[PDC.Agent].Value = cmbAgent.SelectedItem;
                    }
                    else
                    {
                        // This picks the first item of the agent cell's list. If that list is
                        // empty, indexing throws, and the catch below logs it.
                        dgvProductsOrExchange.Rows[0].Cells[PDC.Agent].Value = ((DataGridViewComboBoxCell)dgvProductsOrExchange.Rows[0].Cells[PDC.Agent]).Items[0];
                    }

                    if (_bolDocLevelLocation)
                    {
                        dgvProductsOrExchange.Rows[0].Cells[PDC.Location].Value = cmbLocation.SelectedItem;
                    }
                    else
                    {
                        // The location cell is matched by MyLong against the preferred default
                        // location ID. If no item matches, the cell is left unset.
                        DataGridViewComboBoxCell cmbCell = (DataGridViewComboBoxCell)dgvProductsOrExchange[PDC.Location, 0];

                        foreach (MyItem mi in cmbCell.Items)
                        {
                            if (mi.MyLong == PreferenceSetting.Default.SaleDocDefaultLocationID)
                            {
                                cmbCell.Value = mi;
                                break;
                            }
                        }
                    }

                    DataGridViewComboBoxCell cmbLedCell = (DataGridViewComboBoxCell)dgvProductsOrExchange.Rows[0].Cells[PDC.Ledger];

                    // An empty ledger list leaves the ledger cell untouched.
                    if (cmbLedCell.Items.Count > 0)
                    {
                        if (_bolDocLevelLedgerEnabled)
                        {
                            // If Convert.ToInt64 cannot parse Text3, it throws, and the exception
                            // ends up logged by the catch below. When no item's MyLong matches,
                            // the ledger stays unset.
                            long iDocLev = Convert.ToInt64(rcmbDocumentLedger.Text3);

                            foreach (MyItem mi in cmbLedCell.Items)
                            {
                                if (mi.MyLong == iDocLev)
                                {
                                    dgvProductsOrExchange.Rows[0].Cells[PDC.Ledger].Value = mi;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            cmbLedCell.Value = cmbLedCell.Items[0];
                        }
                    }
                }
                else if (iRowIndex > 0)
                {
                    // For example, adding row 3 copies Agent, Location and Ledger from row 2, so
                    // each new line starts with the previous line's choices.
                    dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.Agent].Value = dgvProductsOrExchange.Rows[iRowIndex - 1].Cells[PDC.Agent].Value;
                    dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.Location].Value = dgvProductsOrExchange.Rows[iRowIndex - 1].Cells[PDC.Location].Value;
                    dgvProductsOrExchange.Rows[iRowIndex].Cells[PDC.Ledger].Value = dgvProductsOrExchange.Rows[iRowIndex - 1].Cells[PDC.Ledger].Value;
                }
            }
            catch (Exception ex)
            {
                // The message includes the exception and one level of inner exception; anything
                // nested deeper is not reported.
                System.Text.StringBuilder msg = new System.Text.StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    msg.AppendLine();
                    msg.AppendLine(ex.InnerException.Message);
                }

                // The exception is logged under this method's name and declaring type, then
                // swallowed. The caller continues with a row that may be only partly filled.
                Program.LogEvent(msg.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                _bolDisableRefreshDGVProduct = false;
            }
        }

        /// <summary>
        /// Sums quantity × LitterFactor over the committed rows of dgvProducts only; the exchange
        /// grid is not counted. It shows the total to three decimals and turns the label red above
        /// _dLiquorLimitLitter. For example, quantities 2 and 3 with factors 0.75 and 1 give 1.5 +
        /// 3 = 4.5, shown as "4.500".
        /// </summary>
        private void UpdateLiquorLimitMitter()
        {
            double dQuantityAmount = 0;

            double dQty;
            MyItem mi;

            // The loop stops before the new-row placeholder. If the grid has no new row,
            // NewRowIndex is -1, so no rows are summed and the total is 0.
            for (int i = 0; i < dgvProducts.NewRowIndex; i++)
            {
                dQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, i].FormattedValue);

                // Rows with no MyItem in the unit cell add nothing to the total.
                mi = dgvProducts[PDC.MainUnit, i].Value as MyItem;

                if (mi != null)
                {
                    // The factor is read from the unit item's dictionary under the key
                    // LitterFactor and scaled by the row quantity.
                    dQuantityAmount += mi.GetDicDoubleValue("LitterFactor") * dQty;
                }
            }

            lblLiquorMeterAmount.Text = dQuantityAmount.ToString("0.000");

            //Set color of lblLiquorMeterAmount with respect to threshold
            if (dQuantityAmount > _dLiquorLimitLitter)
            {
                lblLiquorMeterAmount.ForeColor = Color.Red;

                // The label turns red either way, but the warning message only appears when
                // chkConfirmation is checked.
                if (chkConfirmation.Checked)
                {
                    WELMERIO.Core.Util.Msg.ShowWarning("Sale limit of " + _dLiquorLimitLitter.ToString("0.000") + " litters exceeded by " + (dQuantityAmount - _dLiquorLimitLitter).ToString("0.000") + " litters");
                }
            }
            else
            {
                // The colour is reset only if the label is currently red. Before the limit is
                // first exceeded, the label keeps its designer colour; after that it alternates
                // between red and GreenYellow.
                if (lblLiquorMeterAmount.ForeColor == Color.Red)
                {
                    lblLiquorMeterAmount.ForeColor = Color.GreenYellow;
                }
            }


        }
    }
}
