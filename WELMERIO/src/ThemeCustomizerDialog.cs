/*
 * Shows a dialog for editing a document theme: a PropertyGrid bound to the theme object sits
 * beside a copy of a document entry screen whose grids hold sample rows, so the theme's colours
 * can be judged on real-looking controls. The constructor binds the theme to the grid. Form_Load
 * fills four grids with five sample rows each and then calls SetPreferenceStyle.
 * SetPreferenceStyle sets fonts from the user preference and ends by calling SetTheme, which
 * paints every panel, grid and label from the theme. SetTheme marks the theme as changed, so
 * Form_Load clears that flag afterwards, and Form_FormClosing asks for confirmation only while the
 * flag is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;
using System.Drawing;

namespace WELMERIO.Forms
{
    public partial class ThemeCustomizerDialog : FormExtended
    {
        #region Global Decelaration

        /// <summary>
        /// Set to true by every SetTheme call and cleared at the end of Form_Load, so the first
        /// painting of the preview does not count as a change; Form_FormClosing asks for
        /// confirmation only while it is true.
        /// </summary>
        private bool _bolThemePropertyChanged = false;
        /// <summary>
        /// Theme object shown in progGridTheme. The property grid edits this object's properties in
        /// place, and SetTheme reads the same instance through IDocumentTheme, so a repaint picks
        /// up whatever was changed in the grid.
        /// </summary>
        private CustomDocTheme _cdtThemeProvider;
        /// <summary>
        /// Used only to build the window title in the constructor.
        /// </summary>
        private string _sThemeNameToDisplay;

        #endregion Global Decelaration

        #region Controls

        /// <summary>
        /// The controls below reproduce a document entry screen that serves as the preview surface;
        /// SetPreferenceStyle gives them fonts, SetTheme gives them colours, and Form_Load gives
        /// the grids their sample data.
        /// </summary>
        private IContainer components;
        private PanelExtended panButtom;
        private TableLayoutPanelExtended tlpInfoBalance;
        private Label lblTermTotalAmount;
        private Label lblTermTotal;
        private Label lblDiscountTotalAmount;
        private Label lblDiscountTotal;
        private Label lblProdValueTotalCaption;
        private Label lblProdValueTotal;
        private PanelExtended picHeader;
        private TableLayoutPanelExtended tlpTopButtons;
        private ButtonExtended cmdCancel;
        private Label lblTopInfo;
        private ButtonExtended cmdGoFirst;
        private ButtonExtended cmdGoPrev;
        private ButtonExtended cmdGoNext;
        private ButtonExtended cmdGoLast;
        private ButtonExtended cmdDelete;
        private ButtonExtended cmdFindTran;
        private ButtonExtended cmdEdit;
        private ButtonExtended cmdAdd;
        private TableLayoutPanelExtended tlpTopInputs;
        private Label lblLocation;
        private Label lblRefNo;
        private Label lblDocNo;
        private TextBoxExtended txtDocNo;
        private Label lblDocDate;
        private Label lblRefDate;
        private Label lblRemarks;
        private TextBoxExtended txtRemarks;
        private Label lblPartyLedger;
        private TextBoxExtended txtRefNo;
        private ComboBoxExtended cmbLocation;
        private RComboBox rcmbPartyTag;
        private TabControl tabControl;
        private RDataGridView dgvProducts;
        private RDataGridView dgvTermDetails;
        private Label lblNavigation;
        private PanelExtended pbLogo;
        private Label lblTaxTotal;
        private Label lblTaxTotalAmount;
        private DateTimeWriterPicker dtpRefDate;
        private DateTimeWriterPicker dtpDocDate;
        private Label lblPurchaseLedger;
        private ComboBoxExtended cmbAgent;
        private Label lblAgent;
        private Label lblParty;
        private RComboBox rcmbPartyLedger;
        private RComboBox rcmbDocumentLedger;
        private LedgerInput ledgerDiscount;
        private LedgerInput ledgerTax;
        private TabPage tbpDiscTax;
        private TabPage tbpProductDetails;
        private TabPage tbpTermDetails;
        private RDataGridView dgvDiscountTax;
        private TableLayoutPanelExtended tlpNetBal;
        private CheckBoxExtended chkConfirmation;
        private Label lblNetBalance;
        private Label lblNetBalanceAmount;
        private ButtonExtended cmdSave;
        private Label lblDocUID;
        private Label lblAdjustment;
        private ButtonExtended cmdSavePrint;
        private GroupBox gbRoundOff;
        private Label lblRoundOffLedger;
        private Label lblRoundOffLedgerCaption;
        private NumberBox numRoundOffAmount;
        private Label lblRoundOffAmount;
        private TabPage tbpJournal;
        private RDataGridView dgvJournalView;
        private Label lblTaxInclusiveExclusiveIndicator;
        private LoaderProgress ldrProgress;
        private Label lblQtyTotalCaption;
        private Label lblQtyTotal;
        /// <summary>
        /// Product grid columns. SetTheme gives colQty, colQtyAdj, colRate, colProductValue,
        /// colDiscountAmount, colTax and colNetAmt their own fore colours, and gives the read-only
        /// cell colour to several of these cells in the third row.
        /// </summary>
        private DataGridViewTextBoxColumn colSL;
        private DataGridViewTextBoxColumn colProduct;
        private DataGridViewTextBoxColumn colMRP;
        private DataGridViewTextBoxColumn colQty;
        private DataGridViewTextBoxColumn colQtyAdj;
        private DataGridViewTextBoxColumn colBarcodeQty;
        private DataGridViewTextBoxColumn colDutyPer;
        private DataGridViewTextBoxColumn colDutyTotal;
        private DataGridViewTextBoxColumn colRate;
        private DataGridViewTextBoxColumn colProductValue;
        private DataGridViewTextBoxColumn colDiscountAmount;
        private DataGridViewTextBoxColumn colTaxable;
        private DataGridViewTextBoxColumn colTax;
        private DataGridViewTextBoxColumn colNetAmt;
        private DataGridViewTextBoxColumn colDescription;
        private TableLayoutPanelExtended tlpMiddle;
        private GroupBox gbInfoPanel;
        private ButtonExtended cmdInfoPanelController;
        private TableLayoutPanelExtended tlpInfoPan;
        private Label lblInfoProdNameLabel;
        private Label lblInfoProdNameVal;
        private Label lblInfoStoreLevel;
        private Label lblInfoStoreVal;
        private Label lblInfoGroupNameLabel;
        private Label lblInfoGroupVal;
        private Label lblInfoCategoryNameLabel;
        private Label lblInfoCategoryVal;
        private SplitContainerExtended splitContainer;
        private GroupBox gbThemeProperty;
        /// <summary>
        /// Bound to _cdtThemeProvider in the constructor.
        /// </summary>
        private PropertyGrid progGridTheme;
        private PanelExtended panThemePropertyBottom;
        private ButtonExtended cmdPreviewCancel;
        private ButtonExtended cmdPreviewOK;
        private DataGridViewTextBoxColumn colDiscTaxSL;
        private DataGridViewTextBoxColumn colDiscTaxPercent;
        /// <summary>
        /// Holds "+" or "-" for each discount/tax row. SetTheme reads this cell's value to pick
        /// each row's back colour, so every row needs a value here before SetTheme runs.
        /// </summary>
        private DataGridViewTextBoxColumn colDiscTaxPlusMinus;
        private DataGridViewTextBoxColumn colDiscTaxAmount;
        private DataGridViewTextBoxColumn colDiscTaxLedger;
        private DataGridViewTextBoxColumn colDiscTaxDescription;
        private DataGridViewTextBoxColumn colTDSL;
        private DataGridViewTextBoxColumn colTDPercent;
        private DataGridViewTextBoxColumn colTDAmt;
        private DataGridViewTextBoxColumn colTDLedger;
        private DataGridViewTextBoxColumn colTDDesc;
        private DataGridViewTextBoxColumn colSLJournal;
        private DataGridViewTextBoxColumn colLedgerJournal;
        /// <summary>
        /// Holds "Dr" or "Cr" for each journal row, filled by Form_Load.
        /// </summary>
        private DataGridViewTextBoxColumn colDrCrJournal;
        private DataGridViewTextBoxColumn colDrJournal;
        private DataGridViewTextBoxColumn colCrJournal;
        private DataGridViewTextBoxColumn colDescriptionJournal;
        private DataGridViewTextBoxColumn colLocation;
        private DataGridViewTextBoxColumn colUnitQty;
        private DataGridViewTextBoxColumn colUnitAdj;
        private DataGridViewTextBoxColumn colAgent;
        private DataGridViewTextBoxColumn colDocLedger;
        private DataGridView dgvBatchInfo;
        private DataGridViewTextBoxColumn colBatchInfoBatch;
        private DataGridViewTextBoxColumn colBatchInfoQty;
        private DataGridViewTextBoxColumn colBatchInfoDate;
        private GroupBox gbPreview;
        private GroupBox gbPreviewMode;
        /// <summary>
        /// When radioButton1 is checked, SetTheme previews the read-record mode; in every other
        /// case it uses the add mode.
        /// </summary>
        private RadioButtonExtended radioButton2;
        private RadioButtonExtended radioButton1;
        private Label lblPreviewWaring;
        private LinkLabelExtended lnkReset;
        /// <summary>
        /// Hidden button shown by the Ctrl key sequence in Form_KeyDown; its Tag holds the press
        /// counter.
        /// </summary>
        private ButtonExtended cmdCode;
        private ButtonExtended cmdExport;
        private Label label1;
        private LinkLabelExtended lnkImport;
        private SaveFileDialog dlgExport;
        private OpenFileDialog dlgImport;
        private ButtonExtended cmdReprintVoucher;

        #endregion Controls

        #region Constructor

        /// <summary>
        /// Takes the theme object to edit and the name shown in the title. No styling happens here,
        /// because the grids stay empty until Form_Load fills them, and SetTheme writes to row
        /// index 2 of the product grid.
        /// </summary>
        public ThemeCustomizerDialog(CustomDocTheme cdtThemeProvider, string sThemeNameToDisplay)
        {
            InitializeComponent();
            _sThemeNameToDisplay = sThemeNameToDisplay;
            _cdtThemeProvider = cdtThemeProvider;

            // For example, a name of Sales gives the title "Customize Document Theme [Sales]".
            this.Text = "Customize Document Theme [" + _sThemeNameToDisplay + "]";
            // The property grid edits the theme in place, and CollapseAllGridItems starts with
            // every category folded.
            progGridTheme.SelectedObject = _cdtThemeProvider;
            progGridTheme.CollapseAllGridItems();
        }

        #endregion Constructor

        #region Base Form Events

        private void Form_Load(object sender, EventArgs e)
        {
            #region Control Code

            // Starts the Ctrl press counter at 1. Form_KeyDown shows cmdCode once the counter
            // would reach 5, which takes four Ctrl presses from this starting value.
            cmdCode.Tag = 1;

            #endregion Control Code

            #region Adjust Control Matrial

            // Puts the first entry of each combo in view on the preview.
            cmbLocation.SelectedIndex = 0;
            cmbAgent.SelectedIndex = 0;

            #endregion Adjust Control Matrial

            #region Set Grid Rows

            int iTotRow;

            #region Product Details

            // Five sample rows. SetTheme later colours cells in row index 2, so the grid needs at
            // least three rows.
            iTotRow = 5;
            dgvProducts.Rows.Add(iTotRow);
            for (int i = 0; i < iTotRow; i++)
            {
                for (int j = 0; j < dgvProducts.ColumnCount; j++)
                {
                    // Column 0 is the serial column, so the rows read 1 to 5.
                    if (j == 0)
                    {
                        dgvProducts[j, i].Value = i + 1;
                        continue;
                    }
                    else if (dgvProducts.Columns[j].DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
                    {
                        // Right-aligned columns are treated as numeric and show 0.00. Every other
                        // column shows its own coordinates; for example, column 3 of row 1 reads
                        // "Sample Text [3, 1]".
                        dgvProducts[j, i].Value = "0.00";
                        continue;
                    }
                    dgvProducts[j, i].Value = "Sample Text [" + j + ", " + i + "]";
                }
            }

            #endregion Product Details

            #region Discount & Tax Details

            iTotRow = 5;
            dgvDiscountTax.Rows.Add(iTotRow);
            for (int i = 0; i < iTotRow; i++)
            {
                for (int j = 0; j < dgvDiscountTax.ColumnCount; j++)
                {
                    if (j == 0)
                    {
                        dgvDiscountTax[j, i].Value = i + 1;
                        continue;
                    }
                    else if (j == colDiscTaxPlusMinus.Index)
                    {
                        // Rows 0 to 2 (serials 1 to 3) get "+" and rows 3 and 4 get "-". SetTheme
                        // colours rows by this sign, so both of its row colours appear in the
                        // preview.
                        if (i > 2)
                        {
                            dgvDiscountTax[j, i].Value = "-";
                            continue;
                        }

                        dgvDiscountTax[j, i].Value = "+";
                        continue;
                    }
                    else if (dgvDiscountTax.Columns[j].DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
                    {
                        // This check comes after the sign column's branch, so the sign column
                        // never gets "0.00" even if it is right-aligned.
                        dgvDiscountTax[j, i].Value = "0.00";
                        continue;
                    }

                    dgvDiscountTax[j, i].Value = "Sample Text [" + j + ", " + i + "]";
                }
            }

            #endregion Discount & Tax Details

            #region Term Details

            iTotRow = 5;
            dgvTermDetails.Rows.Add(iTotRow);
            for (int i = 0; i < iTotRow; i++)
            {
                for (int j = 0; j < dgvTermDetails.ColumnCount; j++)
                {
                    if (j == 0)
                    {
                        // Same pattern as the product grid: serial in column 0, "0.00" in
                        // right-aligned columns, and coordinates everywhere else.
                        dgvTermDetails[j, i].Value = i + 1;
                        continue;
                    }
                    else if (dgvTermDetails.Columns[j].DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
                    {
                        dgvTermDetails[j, i].Value = "0.00";
                        continue;
                    }
                    dgvTermDetails[j, i].Value = "Sample Text [" + j + ", " + i + "]";
                }
            }

            #endregion Term Details

            #region Journal Details

            iTotRow = 5;
            dgvJournalView.Rows.Add(iTotRow);
            for (int i = 0; i < iTotRow; i++)
            {
                for (int j = 0; j < dgvJournalView.ColumnCount; j++)
                {
                    if (j == 0)
                    {
                        dgvJournalView[j, i].Value = i + 1;
                        continue;
                    }
                    else if (j == colDrCrJournal.Index)
                    {
                        // Same split as the discount grid: rows 0 to 2 read "Dr" and rows 3 and 4
                        // read "Cr".
                        if (i > 2)
                        {
                            dgvJournalView[j, i].Value = "Cr";
                            continue;
                        }

                        dgvJournalView[j, i].Value = "Dr";
                        continue;
                    }
                    else if (dgvJournalView.Columns[j].DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
                    {
                        // This check comes after the Dr/Cr branch, so the Dr/Cr column always
                        // keeps its text.
                        dgvJournalView[j, i].Value = "0.00";
                        continue;
                    }

                    dgvJournalView[j, i].Value = "Sample Text [" + j + ", " + i + "]";
                }
            }

            #endregion Journal Details

            #endregion Set Grid Rows

            // This call must come after the grids are filled, because SetTheme reads every sign
            // cell of dgvDiscountTax and writes to row index 2 of dgvProducts.
            SetPreferenceStyle();
            // SetTheme has just set the flag to true. Clearing it here lets a dialog that is
            // opened and closed with no edits close without asking.
            _bolThemePropertyChanged = false;
        }

        /// <summary>
        /// Runs on every attempt to close the dialog.
        /// </summary>
        private void Form_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Get Confirmation before closing without accepting the changed theme
            if (_bolThemePropertyChanged && Msg.AskQuestion("Are you sure to close the dialog without acepting changes?", 
                MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                // Answering No or Cancel keeps the dialog open; only Yes lets it close while the
                // change flag is set.
                e.Cancel = true;
                return;
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            #region Control Code

            // Each press of the Ctrl key advances the counter stored in cmdCode.Tag.
            if (e.KeyCode == Keys.ControlKey)
            {
                Int32 iNoOfTimes = Convert.ToInt32(cmdCode.Tag) + 1;
                // Starting from Tag 1, the presses give 2, 3 and 4. The fourth press computes 5,
                // shows cmdCode and returns without storing the value, so Tag stays at 4 and any
                // later press shows the button again.
                if (iNoOfTimes >= 5)
                {
                    cmdCode.Visible = true;
                    return;
                }
                cmdCode.Tag = iNoOfTimes;
            }

            #endregion Control Code
        }

        #endregion Base Form Events

        #region Methods

        /// <summary>
        /// Set Style of ths Form
        /// </summary>
        private void SetPreferenceStyle()
        {
            // The base font from the preference store becomes the form font, and the fonts below
            // are sized from it. For example, a 9 pt base gives 12 pt for each font sized base +
            // 3.
            Font fntBase = PreferenceSetting.Default.DefaultFont;
            this.Font = fntBase;

            // Keeps the navigation button's current font family but sizes it from the preference.
            // The same Font instance is shared by all six buttons.
            Font fntButton = new Font(cmdGoPrev.Font.FontFamily, fntBase.Size + 3);
            cmdGoFirst.Font = fntButton;
            cmdGoPrev.Font = fntButton;
            cmdGoNext.Font = fntButton;
            cmdGoLast.Font = fntButton;
            cmdFindTran.Font = fntButton;
            cmdReprintVoucher.Font = fntButton;

            // Bold version of the base font, used for the document number, the quantity, rate and
            // tax cells, and the store value label.
            Font fntControl = new Font(fntBase, FontStyle.Bold);
            txtDocNo.Font = fntControl;
            colQty.DefaultCellStyle.Font = fntControl;
            colRate.DefaultCellStyle.Font = fntControl;
            colTax.DefaultCellStyle.Font = fntControl;
            lblInfoStoreVal.Font = fntControl;

            // Larger, regular-weight font for the captions of the totals.
            Font fntGridPartLabel = new Font(fntBase.FontFamily, fntBase.Size + 3);
            lblQtyTotalCaption.Font = fntGridPartLabel;
            lblProdValueTotalCaption.Font = fntGridPartLabel;
            lblDiscountTotal.Font = fntGridPartLabel;
            lblTaxTotal.Font = fntGridPartLabel;
            lblTermTotal.Font = fntGridPartLabel;

            // Same size as the caption font but bold, used for the top title, the total amounts
            // and the net balance.
            Font fntGridPartInfo = new Font(fntBase.FontFamily, fntBase.Size + 3, FontStyle.Bold);

            lblTopInfo.Font = fntGridPartInfo;
            lblQtyTotal.Font = fntGridPartInfo;
            lblProdValueTotal.Font = fntGridPartInfo;
            lblDiscountTotalAmount.Font = fntGridPartInfo;
            lblTaxTotalAmount.Font = fntGridPartInfo;
            lblTermTotalAmount.Font = fntGridPartInfo;
            lblNetBalanceAmount.Font = fntGridPartInfo;

            // Colours are applied after the fonts. SetTheme also sets the change flag, which
            // Form_Load clears after this method returns.
            SetTheme();
        }

        private void SetTheme()
        {
            // Every colour below comes from this one object, so edits made in progGridTheme show
            // up on the next call.
            IDocumentTheme dtTheme = _cdtThemeProvider;
            #region Color Properties

            // In the navigation panel, the six navigation buttons share one fore colour. The
            // position text, the title and the four command buttons each use their own theme
            // colour.
            tlpTopButtons.BackColor = dtTheme.NavPanBack;
            cmdGoFirst.ForeColor = dtTheme.NavPanNavigationButtonFore;
            cmdGoPrev.ForeColor = dtTheme.NavPanNavigationButtonFore;
            cmdGoNext.ForeColor = dtTheme.NavPanNavigationButtonFore;
            cmdGoLast.ForeColor = dtTheme.NavPanNavigationButtonFore;
            cmdFindTran.ForeColor = dtTheme.NavPanNavigationButtonFore;
            cmdReprintVoucher.ForeColor = dtTheme.NavPanNavigationButtonFore;
            lblNavigation.ForeColor = dtTheme.NavPanPositionTextFore;
            lblTopInfo.ForeColor = dtTheme.NavPanDocTitleFore;
            cmdAdd.ForeColor = dtTheme.NavPanCommandButtonFore;
            cmdEdit.ForeColor = dtTheme.NavPanCommandButtonFore;
            cmdDelete.ForeColor = dtTheme.NavPanCommandButtonFore;
            cmdCancel.ForeColor = dtTheme.NavPanCommandButtonFore;

            // The top input area takes both its back and fore colours from the top-level document
            // colours.
            tlpTopInputs.BackColor = dtTheme.DocTopLevelBack;
            tlpTopInputs.ForeColor = dtTheme.DocTopLevelFore;

            // The grid background colour is also used for the middle panel and all four tab pages,
            // so the area around each grid matches it.
            tlpMiddle.BackColor = dtTheme.GridBack;
            tbpProductDetails.BackColor = dtTheme.GridBack;
            tbpDiscTax.BackColor = dtTheme.GridBack;
            tbpTermDetails.BackColor = dtTheme.GridBack;
            tbpJournal.BackColor = dtTheme.GridBack;

            // Each grid gets the same set of colours: background, default and alternating row
            // colours, grid lines, and column and row header colours.
            dgvProducts.BackgroundColor = dtTheme.GridBack;
            dgvProducts.DefaultCellStyle.BackColor = dtTheme.GridDefaultRowColor;
            dgvProducts.AlternatingRowsDefaultCellStyle.BackColor = dtTheme.GridAltRowColor;
            dgvProducts.GridColor = dtTheme.GridLineColor;
            dgvProducts.ColumnHeadersDefaultCellStyle.BackColor = dtTheme.GridHeaderColor;
            dgvProducts.RowHeadersDefaultCellStyle.BackColor = dtTheme.GridHeaderColor;

            colQty.DefaultCellStyle.ForeColor = dtTheme.GridQtyColForeColor;
            colQtyAdj.DefaultCellStyle.ForeColor = dtTheme.GridAdjQtyColForeColor;
            colRate.DefaultCellStyle.ForeColor = dtTheme.GridRateColForeColor;
            colProductValue.DefaultCellStyle.ForeColor = dtTheme.GridProdValColForeColor;
            colDiscountAmount.DefaultCellStyle.ForeColor = dtTheme.GridDiscountColForeColor;
            colTax.DefaultCellStyle.ForeColor = dtTheme.GridTaxColForeColor;
            colNetAmt.DefaultCellStyle.ForeColor = dtTheme.GridNetColForeColor;

            dgvBatchInfo.BackgroundColor = dtTheme.GridBack;
            dgvBatchInfo.DefaultCellStyle.BackColor = dtTheme.GridDefaultRowColor;
            dgvBatchInfo.AlternatingRowsDefaultCellStyle.BackColor = dtTheme.GridAltRowColor;
            dgvBatchInfo.GridColor = dtTheme.GridLineColor;
            dgvBatchInfo.ColumnHeadersDefaultCellStyle.BackColor = dtTheme.GridHeaderColor;
            dgvBatchInfo.RowHeadersDefaultCellStyle.BackColor = dtTheme.GridHeaderColor;

            dgvDiscountTax.BackgroundColor = dtTheme.GridBack;
            dgvDiscountTax.GridColor = dtTheme.GridLineColor;
            dgvDiscountTax.ColumnHeadersDefaultCellStyle.BackColor = dtTheme.GridHeaderColor;
            dgvDiscountTax.RowHeadersDefaultCellStyle.BackColor = dtTheme.GridHeaderColor;
            // Discount/tax rows are coloured by their sign rather than by alternation: "+" rows
            // take the default row colour and "-" rows take the alternate colour. With the sample
            // data, rows 0 to 2 look alike and rows 3 and 4 differ. Value.ToString() needs every
            // row's sign cell to hold a value.
            for (int i = 0; i < dgvDiscountTax.RowCount; i++)
            {
                if (dgvDiscountTax[colDiscTaxPlusMinus.Index, i].Value.ToString() == "+")
                {
                    dgvDiscountTax.Rows[i].DefaultCellStyle.BackColor = dtTheme.GridDefaultRowColor;
                    continue;
                }

                dgvDiscountTax.Rows[i].DefaultCellStyle.BackColor = dtTheme.GridAltRowColor;
            }

            dgvTermDetails.BackgroundColor = dtTheme.GridBack;
            dgvTermDetails.DefaultCellStyle.BackColor = dtTheme.GridDefaultRowColor;
            dgvTermDetails.AlternatingRowsDefaultCellStyle.BackColor = dtTheme.GridAltRowColor;
            dgvTermDetails.GridColor = dtTheme.GridLineColor;
            dgvTermDetails.ColumnHeadersDefaultCellStyle.BackColor = dtTheme.GridHeaderColor;
            dgvTermDetails.RowHeadersDefaultCellStyle.BackColor = dtTheme.GridHeaderColor;

            dgvJournalView.BackgroundColor = dtTheme.GridBack;
            dgvJournalView.DefaultCellStyle.BackColor = dtTheme.GridDefaultRowColor;
            dgvJournalView.AlternatingRowsDefaultCellStyle.BackColor = dtTheme.GridAltRowColor;
            dgvJournalView.GridColor = dtTheme.GridLineColor;
            dgvJournalView.ColumnHeadersDefaultCellStyle.BackColor = dtTheme.GridHeaderColor;
            dgvJournalView.RowHeadersDefaultCellStyle.BackColor = dtTheme.GridHeaderColor;

            // The round-off amount box uses the top-level control back colour rather than the
            // group's own back colour.
            gbRoundOff.BackColor = dtTheme.AutoRoundOffBack;
            gbRoundOff.ForeColor = dtTheme.AutoRoundOffFore;
            numRoundOffAmount.BackColor = dtTheme.DocTopLevelControlBack;

            tlpInfoPan.BackColor = dtTheme.SideInfoPanBack;
            tlpInfoPan.ForeColor = dtTheme.SideInfoPanFore;

            // In the balance panel, each total's caption and amount share one fore colour, and the
            // tax inclusive/exclusive indicator has a colour of its own.
            tlpInfoBalance.BackColor = dtTheme.BalanceInfoPanBack;
            lblTaxInclusiveExclusiveIndicator.ForeColor = dtTheme.BalanceInfoTaxTypeFore;
            lblQtyTotalCaption.ForeColor = dtTheme.BalanceInfoQtyTotalFore;
            lblQtyTotal.ForeColor = dtTheme.BalanceInfoQtyTotalFore;
            lblProdValueTotalCaption.ForeColor = dtTheme.BalanceInfoProdValFore;
            lblProdValueTotal.ForeColor = dtTheme.BalanceInfoProdValFore;
            lblDiscountTotal.ForeColor = dtTheme.BalanceInfoDiscFore;
            lblDiscountTotalAmount.ForeColor = dtTheme.BalanceInfoDiscFore;
            lblTaxTotal.ForeColor = dtTheme.BalanceInfoTaxFore;
            lblTaxTotalAmount.ForeColor = dtTheme.BalanceInfoTaxFore;
            lblTermTotal.ForeColor = dtTheme.BalanceInfoTermFore;
            lblTermTotalAmount.ForeColor = dtTheme.BalanceInfoTermFore;

            // In the save panel, the confirmation box, user label, adjustment label and net
            // balance each have their own colour, and the two save buttons share one.
            tlpNetBal.BackColor = dtTheme.SavePanBack;
            chkConfirmation.ForeColor = dtTheme.SavePanAlertFore;
            lblDocUID.ForeColor = dtTheme.SavePanUserFore;
            lblAdjustment.ForeColor = dtTheme.SavePanAdjFore;
            lblNetBalance.ForeColor = dtTheme.SavePanNetBalFore;
            lblNetBalanceAmount.ForeColor = dtTheme.SavePanNetBalFore;
            cmdSave.ForeColor = dtTheme.SavePanCommandButtonFore;
            cmdSavePrint.ForeColor = dtTheme.SavePanCommandButtonFore;

            // The loader's fore, border and body colours map onto its text, lower panel and table
            // layout.
            ldrProgress.ForeColor = dtTheme.LoadingFore;
            ldrProgress.BackColorLowerPanel = dtTheme.LoadingBorder;
            ldrProgress.BackColorTableLayout = dtTheme.LoadingBody;

            // The discount and tax ledger pop-ups get their own footer colours, while their inner
            // grids reuse the main grid colours.
            ledgerDiscount.ControlButtomPanel.BackColor = dtTheme.DiscPopFooterBack;
            ledgerDiscount.ControlButtomPanel.ForeColor = dtTheme.DiscPopFooterFore;

            RDataGridView rdgv = ledgerDiscount.ControlRDGV;
            rdgv.BackgroundColor = dtTheme.GridBack;
            rdgv.DefaultCellStyle.BackColor = dtTheme.GridDefaultRowColor;
            rdgv.AlternatingRowsDefaultCellStyle.BackColor = dtTheme.GridAltRowColor;
            rdgv.GridColor = dtTheme.GridLineColor;
            rdgv.ColumnHeadersDefaultCellStyle.BackColor = dtTheme.GridHeaderColor;
            rdgv.RowHeadersDefaultCellStyle.BackColor = dtTheme.GridHeaderColor;

            ledgerTax.ControlButtomPanel.BackColor = dtTheme.TaxPopFooterBack;
            ledgerTax.ControlButtomPanel.ForeColor = dtTheme.TaxPopFooterFore;

            RDataGridView rdgvTax = ledgerTax.ControlRDGV;
            rdgvTax.BackgroundColor = dtTheme.GridBack;
            rdgvTax.DefaultCellStyle.BackColor = dtTheme.GridDefaultRowColor;
            rdgvTax.AlternatingRowsDefaultCellStyle.BackColor = dtTheme.GridAltRowColor;
            rdgvTax.GridColor = dtTheme.GridLineColor;
            rdgvTax.ColumnHeadersDefaultCellStyle.BackColor = dtTheme.GridHeaderColor;
            rdgvTax.RowHeadersDefaultCellStyle.BackColor = dtTheme.GridHeaderColor;
            #endregion Color Properties

            #region Allowability Matrix
            FormMode frmMode;
            // radioButton1 picks the read-record look. In every other case, including when neither
            // button is checked, the add mode is used.
            if (radioButton1.Checked)
            {
                frmMode = FormMode.ReadRecord;
            }
            else
            {
                frmMode = FormMode.AddRecord;
            }

            // Only one of the two preparation methods runs, chosen by the mode, and both receive
            // the same theme.
            if (frmMode == FormMode.ReadRecord)
            {
                PrepareRecordReadingMode(dtTheme);
            }
            else //----Area: Add Edit Mode-----------------
            {
                PrepareComponentsAddEditMode(dtTheme);
            }

            // Runs for both modes after the mode-specific preparation, with the chosen mode passed
            // on.
            SetControlColorByFormMode(frmMode, dtTheme);

            //---------------  Area: Other Color Setting------------------------
            dgvProducts[colQty.Index, 2].Style.BackColor = dtTheme.GridCellColorReadOnly;
            // Together with the colQty cell above, these cells of row index 2 (serial 3) take the
            // read-only cell colour. These lines need the product grid to have at least three
            // rows, which is why SetTheme runs only after Form_Load has filled the grid.
            dgvProducts[colUnitQty.Index, 2].Style.BackColor = dtTheme.GridCellColorReadOnly;
            dgvProducts[colQtyAdj.Index, 2].Style.BackColor = dtTheme.GridCellColorReadOnly;
            dgvProducts[colUnitAdj.Index, 2].Style.BackColor = dtTheme.GridCellColorReadOnly;
            dgvProducts[colProductValue.Index, 2].Style.BackColor = dtTheme.GridCellColorReadOnly;

            #endregion

            // Every call marks the theme as changed, even one that only repaints; Form_Load clears
            // the flag after its own call.
            _bolThemePropertyChanged = true;
        }

        #endregion Methods
    }
}
