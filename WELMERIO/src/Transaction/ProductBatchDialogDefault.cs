/*
 * Lets the user enter, generate or pick the batches that make up one product line of a stock
 * document, and writes them back into the ProductBatchTransaction handed in by SetBatchData. The
 * constructor fixes the document type, appends the custom columns and parses the quantity
 * formulas. SetBatchData must then load units, defaults and existing rows, and fill
 * dgvProductBatchListing from a query over stored batches and their transactions. Cell edits
 * recompute amount, rate, formula columns and the footer totals held in _dQtyTotal, _dAdjQtyTotal
 * and _dProdValTotal. OK validates the rows and copies them, the totals and the averages into the
 * shared batch list; closing with unsaved edits asks first unless confirmations are off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Core.DocTran;
using G = WELMERIO.Core.RUtil.MyCore;
using gDGV = WELMERIO.Core.RUtil.DGVUtil;
using WELMERIO.Core.Util;
using System.Text;
using WELMERIO.Core.RUtil;
using System.Drawing;
using System.Data;
using System.Reflection;
using WELMERIO.Core.SettingProvider;
using GF = WELMERIO.Core.Util.FormUtil;
using WELMERIO.Shared.SQLClient;
using CC = WELMERIO.Core.SettingProvider.CachedCompanySetting;

namespace WELMERIO.Forms.Transaction
{
    public partial class ProductBatchDialogDefault : ProductBatchDialogParentForm
    {
        #region Class Enums

        #endregion

        #region Class Variables

        //Settings
        private readonly bool _bolPurcRateElseSaleRate;
        /// <summary>
        /// Colour scheme used by SetPreferenceStyle, by the balance columns of the listing grid and
        /// by the batch series dialog created in cmdGenerateBatch_Click.
        /// </summary>
        private IDocumentTheme _theme;
        
        //Transaction Data
        private ProductBatchTransaction _prodBatchTran;
        /// <summary>
        /// Unit names and factors are copied in SetBatchData. Comparing _sTranUnitName with
        /// _sSecondaryUnitName decides which of the two quantity columns is converted before the
        /// two are added together.
        /// </summary>
        private string _sPrimaryUnitName;
        private string _sSecondaryUnitName;
        private string _sTranUnitName;
        /// <summary>
        /// Only the direction of this factor is used: at or below 1, quantities are multiplied by
        /// _dBaseUnitConvFactor and the listing shows per-primary-unit rates; above 1, quantities
        /// are divided and the listing shows per-secondary-unit rates.
        /// </summary>
        private double _dTranUnitConvFactor;
        /// <summary>
        /// Count used to split one quantity across the two quantity columns and to join it back. A
        /// value other than 1, together with the BatchInputDoubleQuantity setting, makes the second
        /// quantity column visible.
        /// </summary>
        private double _dBaseUnitConvFactor;

        //Other Variables
        private bool _bolSingleBatchMode;
        /// <summary>
        /// Fixed in the constructor. It picks the rate column, the visibility settings for the ID
        /// and barcode columns, and, in Form_Shown, whether focus starts in the listing grid.
        /// </summary>
        private DocumentType _docType;
        /// <summary>
        /// When false, OK refuses any row whose first quantity is zero or negative. The constructor
        /// sets it from the per-document setting; stock adjustment and transfer keep false.
        /// </summary>
        private bool _bolDocAllowZeroOrNegativeQty;
        /// <summary>
        /// When false, the close, delete, insert and empty-grid prompts are skipped. OK also sets
        /// it false right before its own Close, so that FormClosing does not ask again after a
        /// save.
        /// </summary>
        private bool _bolShowConfirmation;
        /// <summary>
        /// Set by every CellValueChanged, including values written by code. Methods that load the
        /// grid therefore clear it afterwards, and FormClosing asks before discarding only while it
        /// is true.
        /// </summary>
        private bool _bolGridValueChanged;
        /// <summary>
        /// ReadRecord makes the input grid read-only and makes OK close with Cancel. It also blocks
        /// the key and listing actions that would change rows.
        /// </summary>
        private FormMode _fmFormMode;
        /// <summary>
        /// Footer totals in the document's transaction unit. OK copies them into the batch
        /// transaction and derives AverageRate from them.
        /// </summary>
        private double _dQtyTotal, _dAdjQtyTotal, _dProdValTotal;
        /// <summary>
        /// Values written into each single newly added row by SetDefaultGridCellValue. They stay 0
        /// until SetBatchData assigns them.
        /// </summary>
        private double _dMRPDefaultValue, _dSaleRateDefaultValue, _dPurchaseRateDefaultValue;
        /// <summary>
        /// Created on the first Generate click and kept, so later clicks reuse the same dialog with
        /// its last input.
        /// </summary>
        private GenerateBatchSeriesDialog _frmGB;
        /// <summary>
        /// Cloned from the input grid's default style in SetPreferenceStyle. They are assigned to
        /// cells locked because they come from a stored batch; the numeric one also aligns right.
        /// </summary>
        private DataGridViewCellStyle _dgvcReadNumericOnlyStyle;
        private DataGridViewCellStyle _dgvcReadOnlyGeneralStyle;

        //Master Grid Column Index
        private readonly int SL_CI;
        /// <summary>
        /// Indexes of the designer columns, captured once in the constructor before any custom
        /// column is appended.
        /// </summary>
        private readonly int BID_CI;
        private readonly int BATCH_CI;
        private readonly int DATE_CI;
        private readonly int QTY1_CI;
        private readonly int QTY2_CI;
        private readonly int AQTY_CI;
        private readonly int THRD_CI;
        private readonly int PRATE_CI;
        private readonly int SRATE_CI;
        private readonly int MRP_CI;
        private readonly int AMT_CI;
        private readonly int BARCODE_CI;
        private readonly int TID_CI;
        /// <summary>
        /// Index of the rate column used in amount and quantity arithmetic, either PRATE_CI or
        /// SRATE_CI. Unlike the readonly indexes, SetStockMovementDirection can change it after
        /// construction.
        /// </summary>
        private int DOC_RATE_CI;

        //Batch Select Grid Column Index
        private int SL_SI;
        /// <summary>
        /// Column indexes in the listing grid. The initial values match the layout with two balance
        /// columns; GetBatchSelectionQuery reassigns every one of them, each time the listing is
        /// built, to the position of the column it selects.
        /// </summary>
        private int BID_SI = 1;
        private int BATCH_SI = 2;
        private int DATE_SI = 3;        
        private int BALANCE1_SI = 4;
        /// <summary>
        /// Holds -1 when the query emits only one balance column, which is why
        /// LoadBatchSelectionData tests it before use.
        /// </summary>
        private int BALANCE2_SI = 5;
        private int PRATE_SI = 6;
        private int SRATE_SI = 7;
        private int MRP_SI = 8;
        private int PROFIT_PERCENT_SI = 9;
        private int BARCODE_SI = 10;    

        //Master Extra and Transaction Extra Columns
        private int _iMasterTxtCount, _iMasterNumCount, _iTranTxtCount, _iTranNumCount;
        /// <summary>
        /// First listing column of the three text and three number custom batch fields that the
        /// query always selects. GetBatchSelectionQuery reassigns it.
        /// </summary>
        private int MasterExtraStart_SI = 11;
        /// <summary>
        /// Inclusive start and end indexes of each group of custom columns appended to
        /// dgvBatchInput. Both are -1 when the group has no columns.
        /// </summary>
        private readonly int MTxtStart_CI;
        private readonly int MTxtEnd_CI;
        private readonly int MNumStart_CI;
        private readonly int MNumEnd_CI;
        private readonly int TTxtStart_CI;
        private readonly int TTxtEnd_CI;
        private readonly int TNumStart_CI;
        private readonly int TNumEnd_CI;

        //Tansaction Formula
        IList<FormulaTreeNode> _lstEdgeGraph;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the grid layout for one document type and one set of custom columns; unsupported
        /// document types throw. sarrTranNumFormula must have exactly iTranNumCount entries. A
        /// non-empty formula string makes its column read-only and computed, while an empty one
        /// leaves the column editable.
        /// </summary>
        public ProductBatchDialogDefault(DocumentType docType, bool bolBatchLevelRate, bool bolBatchLevelMRP, bool bolSingleBatchMode, IDocumentTheme theme,
            int iMasterTxtCount, int iMasterNumCount, int iTranTxtCount, int iTranNumCount, 
            string sQuantityFieldFormula, string sThirdQtyFieldFormula, 
            string[] sarrTranNumFormula)
        {    
            InitializeComponent();

            //Example or references terms, if purchase or purchase return then purchase rate else sale rate based on this bool value
            if (docType == DocumentType.Purchase || docType == DocumentType.PurchaseReturn || docType == DocumentType.StockAdjustment || docType == DocumentType.InterStockTransfer) _bolPurcRateElseSaleRate = true;
            else if (docType == DocumentType.Sale || docType == DocumentType.SaleReturn) _bolPurcRateElseSaleRate = false;
            else throw new Exception("Document type " + docType + " is not supported in batch dialog");

            _bolDocAllowZeroOrNegativeQty = false;   //It will be initialized in later part of the code

            _docType = docType;
            _bolSingleBatchMode = bolSingleBatchMode;
            _theme = theme;

            //Set Custom Column/Row Count
            _iMasterTxtCount = iMasterTxtCount;
            _iMasterNumCount = iMasterNumCount;
            _iTranTxtCount = iTranTxtCount;
            _iTranNumCount = iTranNumCount;

            _fmFormMode = FormMode.ReadRecord;
            _bolShowConfirmation = true;

            //Hide Columns which are not used
            colMRP.Visible = bolBatchLevelMRP;

            //--------------------------------
            //      Column Servicing
            //--------------------------------

            //Check if formula array contains all the custom numeric column elements
            if (sarrTranNumFormula.Length != _iTranNumCount) throw new ArgumentException("Additional numeric transaction field formula must have same number of element specified in the param");

            // Indexes are read from the columns themselves rather than written as numbers, so
            // every later cell access follows the designer's column order.
            SL_CI = colSL.Index;
            BID_CI = colBatchID.Index;
            BATCH_CI = colBatch.Index;
            DATE_CI = colDate.Index;
            QTY1_CI = colQty.Index;
            QTY2_CI = colQtySecond.Index;
            AQTY_CI = colAdjQty.Index;
            THRD_CI = colThirdQty.Index;
            PRATE_CI = colPRate.Index;
            SRATE_CI = colSRate.Index;
            MRP_CI = colMRP.Index;
            AMT_CI = colAmount.Index;
            BARCODE_CI = colBarcode.Index;
            TID_CI = colTranID.Index;

            //Set Column header labels
            colBatch.HeaderText = CC.Default.BatchNameColumnLabel;
            // Company settings decide whether the date and third-quantity columns show and what
            // they are called. The listing query later uses the same labels as its column aliases.
            if (CC.Default.BatchInputDate)
                colDate.HeaderText = CC.Default.BatchDateColumnLabel;
            else
                colDate.Visible = false;
            if (CC.Default.BatchInputThirdQuantity)
                colThirdQty.HeaderText = CC.Default.BatchThirdQtyColumnLabel;
            else
                colThirdQty.Visible = false;

            // Rate and amount columns, the average rate and the value footer appear only when
            // rates are kept per batch.
            colPRate.Visible = bolBatchLevelRate;
            colSRate.Visible = bolBatchLevelRate;
            colAmount.Visible = bolBatchLevelRate;

            //Set color theme, delete rows and set if columns are visible or not in Batch selection column
            if (_docType == DocumentType.Purchase)
            {
                // Each branch picks the zero-quantity rule, which ID and barcode columns show, and
                // the rate column used for amounts. Purchase-side documents and both stock
                // movements use the purchase rate, and sales use the sale rate.
                _bolDocAllowZeroOrNegativeQty = CC.Default.PurchaseBillAllowZeroOrNegativeValues;

                colTranID.Visible = CC.Default.PurchaseBatchShowTID;
                colBatchID.Visible = CC.Default.PurchaseBatchShowBID;
                this.DOC_RATE_CI = this.PRATE_CI;
                colBarcode.Visible = CC.Default.PurchaseBatchShowBarcode;
            }
            else if (_docType == DocumentType.Sale)
            {
                _bolDocAllowZeroOrNegativeQty = CC.Default.SaleBillAllowZeroOrNegativeValues;

                colTranID.Visible = CC.Default.SaleBatchShowTID;
                colBatchID.Visible = CC.Default.SaleBatchShowID;
                this.DOC_RATE_CI = this.SRATE_CI;
                colBarcode.Visible = CC.Default.SaleBatchShowBarcode;
            }
            else if (_docType == DocumentType.PurchaseReturn)
            {
                _bolDocAllowZeroOrNegativeQty = CC.Default.PurchaseReturnBillAllowZeroOrNegativeValues;

                colTranID.Visible = CC.Default.PurchaseReturnBatchShowTID;
                colBatchID.Visible = CC.Default.PurchaseReturnBatchShowID;
                this.DOC_RATE_CI = this.PRATE_CI;
                colBarcode.Visible = CC.Default.PurchaseReturnBatchShowBarcode;
            }
            else if (_docType == DocumentType.SaleReturn)
            {
                _bolDocAllowZeroOrNegativeQty = CC.Default.SaleReturnBillAllowZeroOrNegativeValues;

                colTranID.Visible = CC.Default.SaleReturnBatchShowTID;
                colBatchID.Visible = CC.Default.SaleReturnBatchShowID;
                this.DOC_RATE_CI = this.SRATE_CI;
                colBarcode.Visible = CC.Default.SaleReturnBatchShowBarcode;
            }
            else if (_docType == DocumentType.StockAdjustment)
            {
                colTranID.Visible = CC.Default.StockAdjustmentBatchShowTID;
                colBatchID.Visible = CC.Default.StockAdjustmentBatchShowID;
                this.DOC_RATE_CI = this.PRATE_CI;
                colBarcode.Visible = CC.Default.StockAdjustmentBatchShowBarcode;
            }
            else if (_docType == DocumentType.InterStockTransfer)
            {
                colTranID.Visible = CC.Default.StockTransferBatchShowTID;
                colBatchID.Visible = CC.Default.StockTransferBatchShowID;
                this.DOC_RATE_CI = this.PRATE_CI;
                colBarcode.Visible = CC.Default.StockTransferBatchShowBarcode;
            }
            else
                throw new Exception("Document type " + _docType + " is not supported yet");

            //Check if transaction number formula or a default qty value is specified for the grids
            if (sQuantityFieldFormula.Length > 0)
            {
                // A quantity formula makes both quantity columns and the amount computed rather
                // than typed. The formula text becomes the column tooltip.
                colQty.ReadOnly = true;
                colQty.ToolTipText = sQuantityFieldFormula;
                colQtySecond.ReadOnly = true;
                colQtySecond.ToolTipText = sQuantityFieldFormula;
                colAmount.ReadOnly = true;
            }
            if (sThirdQtyFieldFormula.Length > 0)
            {
                colThirdQty.ReadOnly = true;
                colThirdQty.ToolTipText = sThirdQtyFieldFormula;
            }

            //Adding master additional textbox and number custom columns
            if (_iMasterTxtCount > 0)
            {
                // Custom columns go after the 14 designer columns in this order: master text,
                // master number, transaction text, transaction number. Example: 2 master text, 1
                // master number, no transaction text and 2 transaction number give 14–15, 16–16,
                // -1/-1 and 17–18.
                MTxtStart_CI = dgvBatchInput.ColumnCount;
                MTxtEnd_CI = MTxtStart_CI + _iMasterTxtCount - 1;
                DataGridViewTextBoxColumn txtCol;
                for (int i = 1; i <= _iMasterTxtCount; i++)
                {
                    txtCol = new DataGridViewTextBoxColumn();
                    txtCol.MinimumWidth = 80;
                    txtCol.Width = 80;
                    txtCol.MaxInputLength = 255;
                    // Labels are looked up by 1-based field number, matching the loop counter.
                    txtCol.HeaderText = BatchRawSetting.GetAdditionalBatchMasterTextFieldLabel(i);
                    dgvBatchInput.Columns.Add(txtCol);
                }
            }
            else
            {
                MTxtStart_CI = -1;
                MTxtEnd_CI = -1;
            }
            if (_iMasterNumCount > 0)
            {
                MNumStart_CI = dgvBatchInput.ColumnCount;
                MNumEnd_CI = MNumStart_CI + _iMasterNumCount - 1;
                DataGridViewTextBoxColumn numCol;
                for (int i = 1; i <= _iMasterNumCount; i++)
                {
                    numCol = new DataGridViewTextBoxColumn();
                    numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    numCol.MinimumWidth = 80;
                    numCol.Width = 80;
                    numCol.MaxInputLength = 15;
                    // ValueType double makes the grid parse typed text into a number. Text that
                    // cannot be parsed raises DataError, whose handler here does nothing.
                    numCol.ValueType = typeof(double);
                    numCol.HeaderText = BatchRawSetting.GetAdditionalBatchMasterNumberFieldLabel(i);
                    dgvBatchInput.Columns.Add(numCol);
                }
            }
            else
            {
                MNumStart_CI = -1;
                MNumEnd_CI = -1;
            }

            //Adding master transaction additional textbox and number column
            if (_iTranTxtCount > 0)
            {
                TTxtStart_CI = dgvBatchInput.ColumnCount;
                TTxtEnd_CI = TTxtStart_CI + _iTranTxtCount - 1;
                DataGridViewTextBoxColumn txtCol;
                for (int i = 1; i <= _iTranTxtCount; i++)
                {
                    txtCol = new DataGridViewTextBoxColumn();
                    txtCol.MinimumWidth = 80;
                    txtCol.Width = 80;
                    txtCol.MaxInputLength = 255;
                    txtCol.HeaderText = BatchRawSetting.GetAdditionalBatchTranTextFieldLabel(i);
                    dgvBatchInput.Columns.Add(txtCol);
                }
            }
            else
            {
                TTxtStart_CI = -1;
                TTxtEnd_CI = -1;
            }
            if (_iTranNumCount > 0)
            {
                TNumStart_CI = dgvBatchInput.ColumnCount;
                TNumEnd_CI = TNumStart_CI + _iTranNumCount - 1;
                DataGridViewTextBoxColumn numCol;
                for (int i = 1; i <= _iTranNumCount; i++)
                {
                    numCol = new DataGridViewTextBoxColumn();
                    numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    numCol.MinimumWidth = 80;
                    numCol.Width = 80;
                    numCol.MaxInputLength = 15;
                    numCol.ValueType = typeof(double);
                    string sTranNumFormula = sarrTranNumFormula[i - 1].Trim();
                    // A non-empty formula makes this transaction number column read-only;
                    // CellEndEdit fills it from the formula result.
                    numCol.ReadOnly = sTranNumFormula.Length > 0;
                    numCol.ToolTipText = sTranNumFormula;
                    numCol.HeaderText = BatchRawSetting.GetAdditionalBatchTranNumberFieldLabel(i);
                    dgvBatchInput.Columns.Add(numCol);
                }
            }
            else
            {
                TNumStart_CI = -1;
                TNumEnd_CI = -1;
            }

            //Turn off column header sorting for all columns
            for (int i = 0; i < dgvBatchInput.ColumnCount; i++)
                dgvBatchInput.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

            lblAvgRateLable.Visible = bolBatchLevelRate;
            lblAvgRateAmount.Visible = bolBatchLevelRate;
            lblProdValueTotalCaption.Visible = bolBatchLevelRate;
            lblProdValueTotal.Visible = bolBatchLevelRate;
            
            //Initialize Formula
            List<FormulaTreeNode> lstNode = new List<FormulaTreeNode>();
            // Nodes are keyed @QU, @QT and @T1..@Tn, and CellEndEdit reads results back under the
            // same keys, so the names and the column order must stay in step. The third argument
            // holds a readable name; for custom columns it includes the grid index.
            FormulaTreeNode node1 = new FormulaTreeNode("@QU", sQuantityFieldFormula, "Quantity");
            lstNode.Add(node1);
            FormulaTreeNode node2 = new FormulaTreeNode("@QT", sThirdQtyFieldFormula, colThirdQty.HeaderText);
            lstNode.Add(node2);
            for (int i = 0; i < _iTranNumCount; i++)
            {
                FormulaTreeNode node = new FormulaTreeNode("@T" + (i + 1).ToString(), sarrTranNumFormula[i], string.Format("{0} [index = {1}]", dgvBatchInput.Columns[TNumStart_CI + i].HeaderText, TNumStart_CI + i));
                lstNode.Add(node);
            }
            if (lstNode.Count > 0)
            {
                try
                {
                    // The parser returns the nodes in the order used later by ExecuteFormula. On
                    // any error the message is shown and logged, and the empty list turns the
                    // formula step in CellEndEdit off.
                    _lstEdgeGraph = FormulaParser.GetNodeFormulaEvaluationSequence(lstNode).AsReadOnly();
                }
                catch(Exception ex)
                {
                    Msg.ShowError(ex.Message);
                    Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                    _lstEdgeGraph = new List<FormulaTreeNode>().AsReadOnly();
                }
            }
            else
            {
                _lstEdgeGraph = new List<FormulaTreeNode>().AsReadOnly();
            }

            // Styles are applied only after all ReadOnly flags are set, because SetPreferenceStyle
            // colours columns by their ReadOnly state.
            SetPreferenceStyle();
            // Single batch mode keeps exactly one row: there is no new-entry line and no
            // generator. The row added here gets its defaults through RowsAdded, which are 0 at
            // this point.
            if(_bolSingleBatchMode)
            {
                cmdGenerateBatch.Visible = false;
                dgvBatchInput.AllowUserToAddRows = false;
                if (dgvBatchInput.RowCount == 0) dgvBatchInput.Rows.Add(1);                
            }
        }

        #endregion

        #region Form events

        //Form events                
        private void Form_Load(object sender, EventArgs e)
        {
            // The serial column fits its content, and the batch column takes the leftover width.
            // cmdGenerateBatch_Click switches these same three modes off while filling many rows,
            // then restores them.
            colSL.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colBatch.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvBatchInput.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;

            // Size, position and splitter distance are restored from what Form_Closed saved. The
            // size falls back to 80 percent of the parent, and the current splitter distance is
            // passed as the fallback.
            Size = GF.GetLastOrNPercentParentSize(this, 80);
            Location = GF.GetLastLocationNormalWindow(this);

            splitMiddle.SplitterDistance = G.GetInt(RegHandler.GetAppSetting(this.Name, "SplitterDistance", splitMiddle.SplitterDistance));
        }
        private void Form_Shown(object sender, EventArgs e)
        {
            // For any document other than a purchase, focus starts on the batch cell of the first
            // listing row when stored batches exist. Otherwise it goes to the batch cell of the
            // last input row.
            if (dgvProductBatchListing.RowCount > 0 && _docType != DocumentType.Purchase)
            {
                dgvProductBatchListing.Focus();
                dgvProductBatchListing.CurrentCell = dgvProductBatchListing[BATCH_SI, 0];
            }
            else
            {
                dgvBatchInput.Focus();
                if (dgvBatchInput.RowCount > 0) dgvBatchInput.CurrentCell = dgvBatchInput[BATCH_CI, dgvBatchInput.RowCount - 1];
            }
        }
        /// <summary>
        /// KeyPreview is on, so this sees keys before the grids do. Page Down goes from the input
        /// grid to the listing (or to OK when the listing is empty), from there to OK, and from the
        /// bottom buttons back to the input grid. Page Up walks the other way. Escape closes and
        /// F12 presses OK.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                Close();
            }
            else if (e.KeyCode == Keys.Next)  //Page Down
            {
                if (dgvBatchInput.Focused)
                {
                    e.SuppressKeyPress = true;
                    if (dgvProductBatchListing.RowCount > 0) dgvProductBatchListing.Select();
                    else cmdOK.Focus();
                }
                else if (dgvProductBatchListing.Focused)
                {
                    e.SuppressKeyPress = true;
                    cmdOK.Focus();
                }
                else if (ActiveControl.Parent == tlpBottom)
                {
                    e.SuppressKeyPress = true;
                    dgvBatchInput.Select();
                }
            }
            else if (e.KeyCode == Keys.Prior)  //Page Up
            {
                if (dgvProductBatchListing.Focused)
                {
                    e.SuppressKeyPress = true;
                    dgvBatchInput.Select();
                }
                else if (ActiveControl.Parent == tlpBottom)
                {
                    e.SuppressKeyPress = true;
                    if (dgvProductBatchListing.RowCount > 0) dgvProductBatchListing.Select();
                    else dgvBatchInput.Select();
                }
                else if (dgvBatchInput.Focused)
                {
                    e.SuppressKeyPress = true;
                    cmdOK.Focus();
                }
            }
            else if (e.KeyCode == Keys.F12)
            {
                e.SuppressKeyPress = true;
                cmdOK.PerformClick();
            }
        }
        /// <summary>
        /// Runs on every close path. The OK paths clear _bolGridValueChanged or
        /// _bolShowConfirmation before closing, so only a close with unsaved user edits asks here.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_bolShowConfirmation && _bolGridValueChanged && Msg.AskQuestion("Are you sure to close the dialog without saving changes?", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            //Reset all values
            dgvBatchInput.Rows.Clear();
            // After the close is confirmed, the grid rows and footer are reset and the change flag
            // is cleared. The batch list in _prodBatchTran is not touched, so only OK writes
            // anything back.
            _dQtyTotal = 0; _dAdjQtyTotal = 0; _dProdValTotal = 0;
            lblQtyTotalAmount.Text = "0.00"; lblAdjQtyTotalAmount.Text = "0.00"; lblProdValueTotal.Text = "0.00"; lblAvgRateAmount.Text = "0.00";
            _bolGridValueChanged = false;
        }
        private void Form_Closed(object sender, FormClosedEventArgs e)
        {
            // Saves size, position and splitter distance for Form_Load to restore next time.
            GF.SaveLastSizeNormalWindow(this);
            GF.SaveLastPointNormalWindow(this);

            RegHandler.SaveAppSetting(this.Name, "SplitterDistance", splitMiddle.SplitterDistance);
        }

        //Save and Cance button events
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // In read-only mode nothing is written back and the caller receives Cancel.
                if (_fmFormMode == FormMode.ReadRecord)
                {
                    _bolGridValueChanged = false;
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                //Check if price is for validation 
                int iRowValidCount = dgvBatchInput.Rows.Count;
                // With user row adding on, the last grid row is the blank new-entry row and is not
                // counted; 3 grid rows give 2 rows to save. Single batch mode has no such row.
                if (!_bolSingleBatchMode) iRowValidCount--;

                // An empty grid needs confirmation. Any answer other than Yes returns focus to the
                // grid and keeps the dialog open.
                if (iRowValidCount == 0 && _bolShowConfirmation && Msg.AskQuestion("No valid record found in the product batch!\n\r\nAre you sure to close the dialog?",
                    MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    SetNewEntryFocus();
                    return;
                }

                //If no value was altered and user clicked OK, Please dont change _bolGridValueChanged
                if (!_bolGridValueChanged)
                {
                    _bolGridValueChanged = false;
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                //Get reference of list so that all changes are directly reflected in the master class too
                List<BatchRow> lstBatch = _prodBatchTran.BatchRows;
                // List entries are matched to grid rows by position. Grid rows below
                // iLstBatchCount overwrite existing entries, and the rest are appended.
                int iLstBatchCount = lstBatch.Count;

                //User clicked OK but no valid item found in the list, or sigle batch mode so existing rows are less than the existing rows
                if (iRowValidCount == 0)
                {
                    // The grid has nothing to save. If the list was already empty the result is
                    // Cancel. Otherwise the list and every total are cleared and OK is returned,
                    // so the caller sees the removal.
                    if (iLstBatchCount == 0)
                    {
                        _bolGridValueChanged = false;
                        DialogResult = DialogResult.Cancel;
                    }                   
                    else
                    {
                        lstBatch.Clear();
                        _prodBatchTran.QuantityTotal = 0;
                        _prodBatchTran.AdjQuantityTotal = 0;
                        _prodBatchTran.ProductValueTotal = 0;
                        _prodBatchTran.AverageRate = 0;
                        _prodBatchTran.AverageMRP = 0;
                        _bolGridValueChanged = false;
                        DialogResult = DialogResult.OK;
                    }
                    Close();
                    return;
                }

                string sBatch;
                //Validate, Valid Value required to proceed                    
                for (int i = 0; i < iRowValidCount; i++)
                {
                    // Rows are checked in order, and the first failure stops OK with the offending
                    // cell selected. The checks are: empty batch name, a quote in the name, a
                    // non-positive first quantity unless allowed, and a zero purchase or sale rate
                    // when that column shows. A zero rate only needs confirmation.
                    sBatch = dgvBatchInput[BATCH_CI, i].FormattedValue.ToString();
                    if (sBatch.Length == 0)
                    {
                        Msg.ShowWarning("Value cannot be empty for the column " + colBatch.HeaderText);
                        dgvBatchInput.Select();
                        dgvBatchInput[BATCH_CI, i].Selected = true;//Cell got deselected when dgvBatchInput.Select() statement was executed, Call this method once after dgvBatchInput.Select() 
                        return;
                    }
                    else if (sBatch.Contains("'"))
                    {
                        Msg.ShowWarning("Value cannot contain quote(') character for the column " + colBatch.HeaderText);
                        dgvBatchInput.Select();
                        dgvBatchInput[BATCH_CI, i].Selected = true;
                        return;
                    }
                    else if (!_bolDocAllowZeroOrNegativeQty && G.GetDouble(dgvBatchInput[QTY1_CI, i].FormattedValue) <= 0)
                    {
                        Msg.ShowWarning("Batch quantity cannot be zero or negative");
                        dgvBatchInput.Select();
                        dgvBatchInput[QTY1_CI, i].Selected = true;
                        return;
                    }
                    else if (colPRate.Visible && G.GetDouble(dgvBatchInput[PRATE_CI, i].FormattedValue) == 0 &&
                        Msg.AskQuestion("Purchase rate for the batch should not be zero\r\n\r\nAre you sure to continue anyway?") != DialogResult.Yes)
                    {
                        dgvBatchInput.Select();
                        dgvBatchInput[PRATE_CI, i].Selected = true;
                        return;
                    }
                    else if (colSRate.Visible && G.GetDouble(dgvBatchInput[SRATE_CI, i].FormattedValue) == 0 &&
                        Msg.AskQuestion("Sale rate for the batch should not be zero\r\n\r\nAre you sure to continue anyway?") != DialogResult.Yes)
                    {
                        dgvBatchInput.Select();
                        dgvBatchInput[SRATE_CI, i].Selected = true;
                        return;
                    }
                }

                //Copy Summery Data Before Copying Rows
                _prodBatchTran.QuantityTotal = _dQtyTotal;
                _prodBatchTran.AdjQuantityTotal = _dAdjQtyTotal;
                _prodBatchTran.ProductValueTotal = _dProdValTotal;
                // Average rate is value divided by quantity, rounded to 2 places: 1000 over 40
                // gives 25. A zero quantity gives 0 instead of dividing.
                if (_dQtyTotal != 0) _prodBatchTran.AverageRate = Math.Round(_dProdValTotal / _dQtyTotal, 2);
                else _prodBatchTran.AverageRate = 0;

                //Clear extra rows from the list so that only valid rows remains
                if (iLstBatchCount > iRowValidCount) lstBatch.RemoveRange(iRowValidCount - 1, iLstBatchCount - iRowValidCount);

                //Copy All rows data
                long lTranID, lBatchID;
                object oBatchDate; //Date object type may be string if the date value with wrong format              
                double dTranQtyTotal, dAdjQty, dThirdQty, dPRate, dSRate, dAmount, dMRP,dMRPSum = 0;
                BatchRow rowExisting;
                for (int i = 0; i < iRowValidCount; i++)
                {
                    // IDs are parsed from the formatted cell text. Rows typed by hand or made by
                    // Generate hold 0, and rows picked from the listing hold the listing's batch
                    // ID with a TID of 0.
                    lTranID = Convert.ToInt64(dgvBatchInput[TID_CI, i].FormattedValue);
                    lBatchID = Convert.ToInt64(dgvBatchInput[BID_CI, i].FormattedValue);

                    //Date is saved if required
                    sBatch = dgvBatchInput[DATE_CI, i].FormattedValue.ToString();
                    // An empty date text is passed on as DBNull.Value rather than as an empty
                    // string.
                    if (sBatch.Length > 0) oBatchDate = sBatch; 
                    else oBatchDate = DBNull.Value;

                    // The stored quantity is one value in the transaction unit.
                    // GetTotalTranQtyFromGrid joins both quantity columns to produce it.
                    dTranQtyTotal = GetTotalTranQtyFromGrid(i);

                    dAdjQty = Convert.ToDouble(dgvBatchInput[AQTY_CI, i].FormattedValue);
                    dThirdQty = Convert.ToDouble(dgvBatchInput[THRD_CI, i].FormattedValue);

                    // Rates, amount and MRP are rounded to 2 places before storing. Hidden columns
                    // still hold their default or loaded values, which are stored too.
                    dPRate = Math.Round(Convert.ToDouble(dgvBatchInput[PRATE_CI, i].FormattedValue), 2);
                    dSRate = Math.Round(Convert.ToDouble(dgvBatchInput[SRATE_CI, i].FormattedValue), 2);
                    dAmount = Math.Round(Convert.ToDouble(dgvBatchInput[AMT_CI, i].FormattedValue), 2);
                    dMRP = Math.Round(Convert.ToDouble(dgvBatchInput[MRP_CI, i].FormattedValue), 2);
                    // MRPs are summed here for the average MRP computed after the loop.
                    dMRPSum += dMRP;
                    
                    rowExisting = null;

                    //Assign value to existing row
                    if (i < iLstBatchCount)
                    {
                        // Existing entries are updated in place through SetData and their
                        // custom-field arrays, so the BatchRow objects the caller already holds
                        // keep their identity.
                        rowExisting = lstBatch[i];
                        rowExisting.SetData(lTranID, lBatchID, Convert.ToInt32(dgvBatchInput[SL_CI, i].FormattedValue), dgvBatchInput[BATCH_CI, i].FormattedValue.ToString(), dgvBatchInput[BARCODE_CI, i].FormattedValue.ToString(),
                            oBatchDate, dTranQtyTotal, dAdjQty, dThirdQty, dPRate, dSRate, dAmount, dMRP);

                        if (_iMasterTxtCount > 0)
                        {
                            int iCol = MTxtStart_CI, iRowAddCol = 0;
                            while (iCol <= MTxtEnd_CI)
                            {
                                // Custom columns map one-to-one onto the row's arrays, from index
                                // 0 and in grid order.
                                rowExisting.AdditionalMasterTexts[iRowAddCol++] = dgvBatchInput[iCol, i].FormattedValue.ToString();
                                iCol++;
                            }
                        }
                        if (_iMasterNumCount > 0)
                        {
                            int iCol = MNumStart_CI, iRowAddCol = 0;
                            while (iCol <= MNumEnd_CI)
                            {
                                rowExisting.AdditionalMasterNums[iRowAddCol++] = G.GetDouble(dgvBatchInput[iCol, i].FormattedValue);
                                iCol++;
                            }
                        }
                        if (_iTranTxtCount > 0)
                        {
                            int iCol = TTxtStart_CI, iRowAddCol = 0;
                            while (iCol <= TTxtEnd_CI)
                            {
                                rowExisting.AdditionalTranTexts[iRowAddCol++] = dgvBatchInput[iCol, i].FormattedValue.ToString();
                                iCol++;
                            }
                        }
                        if (_iTranNumCount > 0)
                        {
                            int iCol = TNumStart_CI, iRowAddCol = 0;
                            while (iCol <= TNumEnd_CI)
                            {
                                rowExisting.AdditionalTranNums[iRowAddCol++] = G.GetDouble(dgvBatchInput[iCol, i].FormattedValue);
                                iCol++;
                            }
                        }
                    }
                    //Create a new row
                    else
                    {
                        // New entries get fresh arrays sized to the custom column counts. A count
                        // of zero gives an empty array rather than null.
                        string[] arrMasterText = new string[_iMasterTxtCount];
                        if (_iMasterTxtCount > 0)
                        {
                            int iCol = MTxtStart_CI, iRowAddCol = 0;
                            while (iCol <= MTxtEnd_CI)
                            {
                                arrMasterText[iRowAddCol++] = dgvBatchInput[iCol, i].FormattedValue.ToString();
                                iCol++;
                            }
                        }
                        double[] arrMasterNum = new double[_iMasterNumCount];
                        if (_iMasterNumCount > 0)
                        {
                            int iCol = MNumStart_CI, iRowAddCol = 0;
                            while (iCol <= MNumEnd_CI)
                            {
                                arrMasterNum[iRowAddCol++] = G.GetDouble(dgvBatchInput[iCol, i].FormattedValue);
                                iCol++;
                            }
                        }
                        string[] arrTranText = new string[_iTranTxtCount];
                        if (_iTranTxtCount > 0)
                        {
                            int iCol = TTxtStart_CI, iRowAddCol = 0;
                            while (iCol <= TTxtEnd_CI)
                            {
                                arrTranText[iRowAddCol++] = dgvBatchInput[iCol, i].FormattedValue.ToString();
                                iCol++;
                            }
                        }
                        double[] arrTranNum = new double[_iTranNumCount];
                        if (_iTranNumCount > 0)
                        {
                            int iCol = TNumStart_CI, iRowAddCol = 0;
                            while (iCol <= TNumEnd_CI)
                            {
                                arrTranNum[iRowAddCol++] = G.GetDouble(dgvBatchInput[iCol, i].FormattedValue);
                                iCol++;
                            }
                        }

                        rowExisting = new BatchRow(lTranID, lBatchID, Convert.ToInt32(dgvBatchInput[SL_CI, i].FormattedValue), dgvBatchInput[BATCH_CI, i].FormattedValue.ToString(), dgvBatchInput[BARCODE_CI, i].FormattedValue.ToString(),
                            oBatchDate, dTranQtyTotal, dAdjQty, dThirdQty, dPRate, dSRate, dAmount, dMRP,
                            arrMasterText, arrMasterNum, arrTranText, arrTranNum);
                        lstBatch.Add(rowExisting);
                    }
                }

                if (iRowValidCount == 0)
                {
                    _prodBatchTran.AverageMRP = 0;
                }
                else
                {
                    // Average MRP is the plain mean over the saved rows and is not weighted by
                    // quantity: MRPs 10 and 12 give 11.
                    _prodBatchTran.AverageMRP = Math.Round(dMRPSum / iRowValidCount, 2);
                }

                // Confirmation is switched off so the FormClosing prompt does not appear after a
                // successful save.
                _bolShowConfirmation = false;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Any exception, such as a cell text that Convert cannot parse, is shown and
                // logged, and the dialog stays open with the list partly updated up to that point.
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, which asks before discarding edits.
            Close();
        }

        //Product batch management
        private void cmdGenerateBatch_Click(object sender, EventArgs e)
        {
            LoadingDialog frm = null;
            try
            {
                // The series dialog is seeded with the first batch cell's current text, the
                // product name and the document unit, and opens at this dialog's size and place.
                if (_frmGB == null) _frmGB = new GenerateBatchSeriesDialog(_theme);

                string sFirstBatchText = dgvBatchInput[BATCH_CI, 0].FormattedValue.ToString();
                _frmGB.SetBatchGenerateParam(sFirstBatchText, _prodBatchTran.ProductName, _sTranUnitName);

                _frmGB.Size = Size;
                _frmGB.Location = Location;

                // Any result other than OK leaves the grid unchanged.
                if (_frmGB.ShowDialog() != DialogResult.OK) return;

                Cursor.Current = Cursors.WaitCursor;

                string sResultTextPortion = _frmGB.ResultTextPortion;
                string sResultSeparator = _frmGB.ResultSeparator;
                long iResultFirstSeriesNo = _frmGB.ResultFirstSeriesNo;
                int iResultSeriesCount = _frmGB.ResultSeriesCount;

                // Above 50 rows a wait window is shown; DoEvents lets it paint before the blocking
                // fill starts.
                if (iResultSeriesCount > 50)
                {
                    frm = new LoadingDialog(LoadingDialog.LoadingAction.OnlyDisplayTop, "Generating batch please wait...");
                    frm.ShowProgressBar = false;
                    frm.Show();
                    Application.DoEvents();
                }
                
                //Take reference of the extisting values of row 0
                object oBatchDate = dgvBatchInput.Rows[0].Cells[DATE_CI].Value;
                object oTranQty = dgvBatchInput.Rows[0].Cells[QTY1_CI].Value;
                object oTranQtySecond = dgvBatchInput.Rows[0].Cells[QTY2_CI].Value;
                object oAdjQty = dgvBatchInput.Rows[0].Cells[AQTY_CI].Value;
                object oThirdQty = dgvBatchInput.Rows[0].Cells[THRD_CI].Value;
                object oPRate = dgvBatchInput.Rows[0].Cells[PRATE_CI].Value;
                object oSRate = dgvBatchInput.Rows[0].Cells[SRATE_CI].Value;
                object oMRP = dgvBatchInput.Rows[0].Cells[MRP_CI].Value;
                object oAmount = dgvBatchInput.Rows[0].Cells[AMT_CI].Value;

                // Autosizing is off during the bulk fill so columns are not remeasured on each
                // cell write, and it is restored below.
                colSL.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                colBatch.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgvBatchInput.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                dgvBatchInput.Rows.Clear(); //After this event Batch Dialog column values will be reset
                // Adding several rows in one call raises RowsAdded with a count above 1, which
                // that handler ignores. The loop below therefore sets every cell instead of
                // SetDefaultGridCellValue.
                dgvBatchInput.Rows.Add(iResultSeriesCount);
                dgvBatchInput[SL_CI, dgvBatchInput.RowCount - 1].Value = dgvBatchInput.RowCount;

                for (int i = 0; i < iResultSeriesCount; i++)
                {
                    dgvBatchInput[SL_CI, i].Value = i + 1;
                    dgvBatchInput[TID_CI, i].Value = 0L;
                    dgvBatchInput[BID_CI, i].Value = 0L;
                    // Names are text, then separator, then a running number. Text LOT, separator -
                    // and first number 5 with count 3 give LOT-5, LOT-6 and LOT-7. The IDs are 0,
                    // so these rows are handled like hand-entered ones and are not locked.
                    dgvBatchInput[BATCH_CI, i].Value = sResultTextPortion + sResultSeparator + iResultFirstSeriesNo;
                    dgvBatchInput[DATE_CI, i].Value = oBatchDate;
                    dgvBatchInput[QTY1_CI, i].Value = oTranQty;
                    dgvBatchInput[QTY2_CI, i].Value = oTranQtySecond;
                    dgvBatchInput[AQTY_CI, i].Value = oAdjQty;
                    dgvBatchInput[THRD_CI, i].Value = oThirdQty;
                    dgvBatchInput[PRATE_CI, i].Value = oPRate;
                    dgvBatchInput[SRATE_CI, i].Value = oSRate;
                    dgvBatchInput[MRP_CI, i].Value = oMRP;
                    dgvBatchInput[AMT_CI, i].Value = oAmount;
                    dgvBatchInput[BARCODE_CI, i].Value = "#";

                    iResultFirstSeriesNo++;
                }

                colSL.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                colBatch.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvBatchInput.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;

                // Totals are recomputed once after the fill, since CellEndEdit does not run for
                // values written in code.
                UpdateTotalValues();

                //If any old row (data beore dialog opened) value was modified or new column added keep this variable to true
                //so that confirmation message box is shown before closing the dialog, if any data modification confirmation
                //is not required then bolShowConfirmation can be set to false
                _bolGridValueChanged = true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The wait window closes even after an error, and this dialog is reactivated so
                // focus comes back here.
                if (frm != null)
                {
                    frm.Close();
                    this.Activate();
                }
            }
        }

        //Master Transaction Grid events
        private void dgvBatchInput_DataError(object sender, DataGridViewDataErrorEventArgs e)
        { }
        private void dgvBatchInput_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Only single-row additions get defaults here. That includes the blank row the grid
            // appends when the user starts typing in the new-entry row. Callers that add many rows
            // at once fill the cells themselves.
            if (e.RowCount != 1) return;
            SetDefaultGridCellValue(e.RowIndex);
        }
        /// <summary>
        /// Runs after the user leaves an edited cell and keeps the row consistent in a fixed order.
        /// It normalises dates, refreshes the adjustment total, reconciles quantity, rate and
        /// amount, evaluates formula columns, and finally refreshes the footer totals.
        /// </summary>
        private void dgvBatchInput_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int iColumnIndex = e.ColumnIndex;
            int iRowIndex = e.RowIndex;
            DataGridViewCell aCell = dgvBatchInput[iColumnIndex, iRowIndex];

            if (iColumnIndex == colDate.Index)
            {
                // With the MM/YY setting, the text is reformatted by GetMMYYFormattedDate.
                // Otherwise it is parsed by GetValidDate and written back as a short date string
                // in the current culture, and empty text becomes null. Date edits return early
                // because they affect no totals and no formulas.
                String sDateTemp = MyCore.Trim(aCell.Value);
                if (CC.Default.BatchDateFormatMMYY)
                {
                    aCell.Value = RUtility.GetMMYYFormattedDate(sDateTemp);
                }
                else
                {
                    if (sDateTemp.Length > 0)
                    {
                        DateTime dateValue = RUtility.GetValidDate(sDateTemp);
                        aCell.Value = dateValue.ToShortDateString();
                    }
                    else aCell.Value = null;
                }
                return;
            }

            if (iColumnIndex == AQTY_CI)
            {
                // The adjustment total is summed over the whole column, so each edit recomputes it
                // from scratch.
                _dAdjQtyTotal = gDGV.GetDGVColumnSum(dgvBatchInput, AQTY_CI);
                lblAdjQtyTotalAmount.Text = _dAdjQtyTotal.ToString();
            }

            //Calculate Total if it is an important column
            bool bolCellChangeIsAffectingTotal = iColumnIndex == QTY1_CI || iColumnIndex == QTY2_CI || iColumnIndex == this.DOC_RATE_CI || iColumnIndex == AMT_CI;
            // Only edits to a quantity, the document's rate or the amount reach this branch; the
            // other rate column never changes the amount.
            if (bolCellChangeIsAffectingTotal)
            {
                DataGridViewCell cellPRate = dgvBatchInput[this.DOC_RATE_CI, iRowIndex];
                DataGridViewCell cellAmount = dgvBatchInput[AMT_CI, iRowIndex];

                double dTranQty = Convert.ToDouble(dgvBatchInput[QTY1_CI, iRowIndex].FormattedValue);
                // With two quantity columns, whichever one is not in the transaction unit is
                // converted before adding. With base factor 12, transaction factor 1 and a
                // transaction unit other than the secondary one, 3 and 4 give 3*12 + 4 = 40.
                if (colQtySecond.Visible)
                {
                    double dSecondQty = Convert.ToDouble(dgvBatchInput[QTY2_CI, iRowIndex].FormattedValue);
                    if (_sTranUnitName == _sSecondaryUnitName)
                        dSecondQty = GetQuantityInTranUnit(dSecondQty);
                    else
                        dTranQty = GetQuantityInTranUnit(dTranQty);

                    dTranQty = Math.Round(dTranQty + dSecondQty, 5);
                }

                // The rate is rounded to 2 places first. A quantity or rate edit then sets amount
                // to quantity times rate: 10 times 25.5 gives 255.
                double dPRateFinal = Math.Round(Convert.ToDouble(cellPRate.FormattedValue), 2);
                //Some one modified the total amount cell
                if (iColumnIndex == AMT_CI)
                {
                    // Editing the amount back-computes the rate: 250 over a quantity of 10 gives
                    // 25. If the quantity is zero, the rate is non-zero, the quantity is editable
                    // and the rate cell is visible, the quantity is derived instead: 250 over 25
                    // gives 10.
                    double dAmountCell = Math.Round(Convert.ToDouble(cellAmount.FormattedValue), 2);

                    if (dTranQty != 0) cellPRate.Value = Math.Round(dAmountCell / dTranQty, 2);
                    else if (dPRateFinal != 0 && !colQty.ReadOnly && cellPRate.Visible)
                    {
                        SetTransactionQty(iRowIndex, colQtySecond.Visible, dAmountCell / dPRateFinal);
                    }
                }                    
                //some one modified the quantity or rate cell
                else cellAmount.Value = Math.Round(dTranQty * dPRateFinal, 2);
            }

            //If there is no graph edge or this cell is not one of transaction quantity, total money, rack and additional custom columns return
            //Only column change which needs forcefully update all read only columns                
            if (_lstEdgeGraph.Count == 0 || 
                ((iColumnIndex < QTY1_CI || iColumnIndex > MRP_CI) && 
                (iColumnIndex < MNumStart_CI || iColumnIndex > MNumEnd_CI) && 
                (iColumnIndex < TNumStart_CI || iColumnIndex > TNumEnd_CI)))
            {
                // A missing custom group has -1 as both bounds, which no real column index falls
                // in. The range QTY1_CI..MRP_CI also covers the second quantity, adjustment, third
                // quantity and both rate columns.
                if (bolCellChangeIsAffectingTotal) SetCalculateTotals();   //Transaction total should be calculated here insted of in the method EvaluateDataGridExpression, because some important columns may be cleared or calculated there
                return;
            }

            // Also start processing if this is one of transaction quantity, total money or additional custom column is changed

            //Get data value for transaction quantity, date and additional numric column
            double dTranQtyTotal = GetTotalTranQtyFromGrid(iRowIndex);
            double dAdjQty = G.GetDouble(dgvBatchInput[AQTY_CI, iRowIndex].FormattedValue);
            double dThirdQty = G.GetDouble(dgvBatchInput[THRD_CI, iRowIndex].FormattedValue);
            double dPRate = G.GetDouble(dgvBatchInput[PRATE_CI, iRowIndex].FormattedValue);
            double dSRate = G.GetDouble(dgvBatchInput[SRATE_CI, iRowIndex].FormattedValue);
            double dMRP = G.GetDouble(dgvBatchInput[MRP_CI, iRowIndex].FormattedValue);
            double[] arrMasterNum = new double[_iMasterNumCount];
            if (_iMasterNumCount > 0)
            {
                int iCol = MNumStart_CI, i = 0;
                while (iCol <= MNumEnd_CI)
                {
                    arrMasterNum[i++] = dgvBatchInput[iCol, iRowIndex].FormattedValue.ToString().Length == 0 ? 0 : Convert.ToDouble(dgvBatchInput[iCol, iRowIndex].FormattedValue);
                    iCol++;
                }
            }
            double[] arrTranNum = new double[_iTranNumCount];
            if (_iTranNumCount > 0)
            {
                int iCol = TNumStart_CI, i = 0;
                while (iCol <= TNumEnd_CI)
                {
                    arrTranNum[i++] = dgvBatchInput[iCol, iRowIndex].FormattedValue.ToString().Length == 0 ? 0 : Convert.ToDouble(dgvBatchInput[iCol, iRowIndex].FormattedValue);
                    iCol++;
                }
            }

            BatchRow tRow = new BatchRow(dTranQtyTotal, dAdjQty, dThirdQty, dPRate, dSRate, dMRP,
                arrMasterNum, arrTranNum, _dBaseUnitConvFactor, _dTranUnitConvFactor);
            Dictionary<string, double> dicResult = FormulaParser.ExecuteFormula(_lstEdgeGraph, tRow);

            // A computed quantity overwrites the grid only when it differs. It is split across the
            // quantity columns, the amount is recomputed from the document's rate, and the totals
            // are forced to refresh.
            if (colQty.ReadOnly)
            {
                double dQty = dicResult["@QU"];
                if (dQty != dTranQtyTotal)
                {
                    SetTransactionQty(iRowIndex, colQtySecond.Visible, dQty);
                    double dPRateFinal = Math.Round(Convert.ToDouble(dgvBatchInput[this.DOC_RATE_CI, iRowIndex].FormattedValue), 2);
                    dgvBatchInput[AMT_CI, iRowIndex].Value = Math.Round(dQty * dPRateFinal, 2);
                    bolCellChangeIsAffectingTotal = true;
                }
            }
            if (colThirdQty.ReadOnly)
            {
                // The third quantity is written only when its column is formula-driven and the
                // result differs from the current cell.
                double dThirdQtyCalculated = dicResult["@QT"];
                if (dThirdQtyCalculated != dThirdQty)
                {
                    dgvBatchInput[THRD_CI, iRowIndex].Value = dThirdQtyCalculated;
                }
            }
            // Only read-only transaction number columns, the formula-driven ones, take results,
            // and only when the value changes; editable ones keep what was typed.
            if (TNumStart_CI >= 0)
            {
                double dNum;
                for (int i = TNumStart_CI, j = 0; i <= TNumEnd_CI; i++, j++)
                {
                    if (dgvBatchInput.Columns[i].ReadOnly)
                    {
                        dNum = dicResult["@T" + (j + 1).ToString()];
                        if (arrTranNum[j] != dNum) dgvBatchInput[i, iRowIndex].Value = dNum;
                    }
                }
            }
            if (bolCellChangeIsAffectingTotal) SetCalculateTotals();
        }
        private void dgvBatchInput_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //Any cell value change means changed need to save, Exception: code line in the method ProductBatchDialog.btnGenerateBatch_Click
            _bolGridValueChanged = true;
        }
        /// <summary>
        /// Replaces the grid's own Tab and Enter movement with a walk over editable, visible cells.
        /// In read-only mode, or without a current cell, the grid's default handling applies.
        /// </summary>
        private void dgvBatchInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvBatchInput.CurrentCell == null || _fmFormMode == FormMode.ReadRecord) return;

            if (e.KeyCode== Keys.Delete)
            {
                // Delete removes the row only when pressed on a serial or ID cell, all of which
                // are read-only. On other cells it falls through to normal handling.
                if (dgvBatchInput.CurrentCell.OwningColumn == colSL || dgvBatchInput.CurrentCell.OwningColumn == colBatchID || dgvBatchInput.CurrentCell.OwningColumn == colTranID)
                {
                    DeleteSelectedBatchRow();
                    return;
                }
            }

            if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Enter) return;

            // Index of the last column, whether visible or not; the loops below check visibility
            // themselves.
            int iLastVisibleColCI = dgvBatchInput.ColumnCount - 1;
            int iRowCI = dgvBatchInput.CurrentCell.RowIndex;

            //In some terminal goto newly added row when Tab or Enter key is pressed while QTY 1 column is current column (if  else if  fails then it will handel the suppress key pressed event per user input)
            if (dgvBatchInput.CurrentCell.ColumnIndex == colBatch.Index && 
                !dgvBatchInput.IsCurrentCellInEditMode && dgvBatchInput.CurrentCell.FormattedValue.ToString().Length == 0)
            {
                // Tab or Enter on an empty batch cell that is not being edited ends entry and
                // moves to OK.
                e.SuppressKeyPress = true;
                cmdOK.Focus();
                return;
            }

            //If last visiable col then goto new row first visible col and suppress oroginal key pressed event
            if (dgvBatchInput.CurrentCell.ColumnIndex == iLastVisibleColCI)
            {
                // From the last column: on the last row focus goes to OK. Otherwise the first
                // editable, visible cell on the next row, searched from the batch column, becomes
                // current.
                if (iRowCI == dgvBatchInput.RowCount - 1)
                {
                    e.SuppressKeyPress = true;
                    cmdOK.Focus();
                    return;
                }

                if (iRowCI < dgvBatchInput.RowCount - 1)
                {
                    iRowCI = iRowCI + 1;
                    for (int i = BATCH_CI; i < iLastVisibleColCI; i++)
                    {
                        if (!dgvBatchInput[i, iRowCI].ReadOnly && dgvBatchInput[i, iRowCI].Visible)
                        {
                            dgvBatchInput.CurrentCell = dgvBatchInput[i, iRowCI];
                            e.SuppressKeyPress = true;
                            return;
                        }
                    }
                }
            }
            else
            {
                //Go to the exact next colunm and suppress oroginal key pressed event
                for (int i = dgvBatchInput.CurrentCell.ColumnIndex + 1; i <= iLastVisibleColCI; i++)
                {
                    // Searches rightward for the next editable, visible cell in the same row.
                    if (!dgvBatchInput[i, iRowCI].ReadOnly && dgvBatchInput[i, iRowCI].Visible)
                    {
                        dgvBatchInput.CurrentCell = dgvBatchInput[i, iRowCI];
                        e.SuppressKeyPress = true;
                        return;
                    }
                }

                //User is in the last column of existing row
                if (iRowCI < dgvBatchInput.RowCount - 1)      //If is not the last row, check for availability of new row
                {
                    iRowCI++;      //New Row
                    for (int i = BATCH_CI; i < iLastVisibleColCI; i++)
                    {
                        if (!dgvBatchInput[i, iRowCI].ReadOnly && dgvBatchInput[i, iRowCI].Visible)
                        {
                            dgvBatchInput.CurrentCell = dgvBatchInput[i, iRowCI];
                            e.SuppressKeyPress = true;
                            return;
                        }
                    }
                }
                // No editable cell is left in this row, or in the next one, so entry finishes at
                // OK.
                e.SuppressKeyPress = true;
                cmdOK.Focus();
            }
        }

        //On gain focus make background color blue like other grid, on lost focus make gray background            
        private void dgvBatchInput_Enter(object sender, EventArgs e)
        {
            // Selection colours switch between highlight and inactive caption so only the focused
            // grid shows an active selection. The current cell's own style is set too, because a
            // cell style overrides the grid default.
            dgvBatchInput.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            dgvBatchInput.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;

            if (dgvBatchInput.CurrentCell != null)
            {
                dgvBatchInput.CurrentCell.Style.SelectionBackColor = SystemColors.Highlight;
                dgvBatchInput.CurrentCell.Style.SelectionForeColor = SystemColors.HighlightText;
            }
        }
        private void dgvBatchInput_Leave(object sender, EventArgs e)
        {
            dgvBatchInput.DefaultCellStyle.SelectionBackColor = SystemColors.InactiveCaption;
            dgvBatchInput.DefaultCellStyle.SelectionForeColor = SystemColors.InactiveCaptionText;

            if (dgvBatchInput.CurrentCell != null)
            {
                dgvBatchInput.CurrentCell.Style.SelectionBackColor = SystemColors.InactiveCaption;
                dgvBatchInput.CurrentCell.Style.SelectionForeColor = SystemColors.InactiveCaptionText;
            }
        }

        //Product Batch Listing Grid events
        private void dgvProductBatchListing_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (index -1) and read-only mode do nothing. Otherwise the clicked batch
            // is added to the input grid, or found there.
            if (_fmFormMode == FormMode.ReadRecord || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            LoadBatchSelectedDataToBatchSelection(e.RowIndex);
        }
        private void dgvProductBatchListing_KeyDown(object sender, KeyEventArgs e)
        {
            //When suppress key pressed is set to true then this event will not get a chance to execute since both are class level event
            if (e.KeyCode == Keys.Enter && _fmFormMode != FormMode.ReadRecord && dgvProductBatchListing.CurrentRow != null && dgvProductBatchListing.CurrentRow.Index >= 0)
            {
                // Enter is suppressed so the listing does not also move its current row down.
                e.SuppressKeyPress = true;
                LoadBatchSelectedDataToBatchSelection(dgvProductBatchListing.CurrentRow.Index);
            }
        }
        private void dgvProductBatchListing_Enter(object sender, EventArgs e)
        {
            dgvProductBatchListing.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            dgvProductBatchListing.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
        }
        private void dgvProductBatchListing_Leave(object sender, EventArgs e)
        {
            dgvProductBatchListing.DefaultCellStyle.SelectionBackColor = SystemColors.InactiveCaption;
            dgvProductBatchListing.DefaultCellStyle.SelectionForeColor = SystemColors.InactiveCaptionText;
        }

        //Context Menu
        private void mnuInsert_Click(object sender, EventArgs e)
        {
            // Single batch mode only adds a row when none exists. Multi mode inserts a blank row
            // above the current one after confirmation; RowsAdded gives it defaults, and the
            // serial column is then renumbered.
            if (_bolSingleBatchMode)
            {
                if (dgvBatchInput.RowCount == 0)
                    dgvBatchInput.Rows.Add(1);
                else if (_bolShowConfirmation)
                    Msg.ShowWarning("Rows cannot be added in single batch row mode");
            }
            else if (!_bolShowConfirmation || Msg.AskQuestion("Are you sure to insert a row before current row?") == DialogResult.Yes)
            {
                int i = dgvBatchInput.CurrentRow.Index;
                dgvBatchInput.Rows.Insert(i, 1);
                gDGV.ResetSLNoColumeValue(dgvBatchInput, SL_CI);
            }
        }
        private void mnuDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedBatchRow();
        }
        private void mnuExport_Click(object sender, EventArgs e)
        {
            gDGV.ExportGridData(dgvBatchInput);
        }

        //Preferences change notifier
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            // Reapplies fonts, colours and the cloned read-only styles when the theme changes.
            SetPreferenceStyle();
        }

        #endregion

        #region Class Property

        //External set properties        
        public override ProductBatchTransaction BatchTransactionData
        {
            // The same object passed to SetBatchData; OK edits its BatchRows list in place.
            get { return _prodBatchTran; }
        }

        #endregion

        #region Methods

        //External Set Methods
        public override void SetBatchData(ProductBatchTransaction prodBatchTranData, FormMode fmFormMode, bool bolShowConfirmation,
            double dMRPDefaultValue, double dPurchaseRateDefaultValue, double dSaleRateDefaultValue,
            string sPrimaryUnitName, string sSecondaryUnitName, double dBaseUnitConvFactor, string sTranUnitName, double dTranUnitConvFactor, bool bolOutwardStockBatchListing)
        {
            // Loads one product's batches for editing: unit data and defaults first, then the
            // listing, then the input rows. OK, Generate and the listing query all dereference
            // _prodBatchTran, so this must be called before the user can reach them.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                _fmFormMode = fmFormMode;
                _bolShowConfirmation = bolShowConfirmation;
                _dMRPDefaultValue = dMRPDefaultValue;
                _dSaleRateDefaultValue = dSaleRateDefaultValue;
                _dPurchaseRateDefaultValue = dPurchaseRateDefaultValue;

                _sPrimaryUnitName = sPrimaryUnitName;
                _sSecondaryUnitName = sSecondaryUnitName;
                _sTranUnitName = sTranUnitName;
                _dBaseUnitConvFactor = dBaseUnitConvFactor;
                _dTranUnitConvFactor = dTranUnitConvFactor;
                _prodBatchTran = prodBatchTranData;
                // Footer totals start from the stored totals rather than from a sum of the rows,
                // until an edit recomputes them.
                _dQtyTotal = _prodBatchTran.QuantityTotal;
                _dAdjQtyTotal = _prodBatchTran.AdjQuantityTotal;
                _dProdValTotal = _prodBatchTran.ProductValueTotal;

                // Two quantity columns show only when the base factor is not 1 and the setting
                // allows it; the first then carries the secondary unit and the second the primary
                // unit. Otherwise a single column holds the document unit.
                if (_dBaseUnitConvFactor != 1 && CC.Default.BatchInputDoubleQuantity)
                {
                    colQty.HeaderText = _sSecondaryUnitName + "   [Qty]";
                    colQtySecond.HeaderText = _sPrimaryUnitName + "   [Qty]";
                    colQtySecond.Visible = true;
                }
                else
                {
                    colQty.HeaderText = _sTranUnitName + "   [Qty]";
                    colQtySecond.Visible = false;
                }
                                
                lblProdValue.Text = _prodBatchTran.ProductName;
                lblUnitValue.Text = sTranUnitName + " (Document Unit)";

                dgvBatchInput.ReadOnly = _fmFormMode == FormMode.ReadRecord;
                lblQtyTotalAmount.Text = _dQtyTotal.ToString();
                lblAdjQtyTotalAmount.Text = _dAdjQtyTotal.ToString();
                lblAvgRateAmount.Text = _prodBatchTran.AverageRate.ToString("0.00");
                lblProdValueTotal.Text = _dProdValTotal.ToString("0.00");

                // Re-enabled here because an earlier failed load disables the grid and OK.
                dgvBatchInput.Enabled = true;
                cmdOK.Enabled = true;

                //First clear the rows one time
                dgvBatchInput.Rows.Clear();

                // The query is built from _prodBatchTran and the unit factors set above, so this
                // call must follow them.
                LoadBatchSelectionData(bolOutwardStockBatchListing);

                int iDataCount = _prodBatchTran.BatchRows.Count;
               
                //Use case: Before getting to the transaction batch form, user selected a batch and used as default ), when clicked on preview (e.g. receipt
                //After that when receipt back button is clicked _prodBatchTran is cleared, user clicked on transaction batch (as default) set. Now dgvBatchInput will contain
                //default value (added previously to show default batch) but _prodBatchTran is empty. Now dgvBatchInput will be cleared before adding default data, and
                //after adding default data dgvBatchInput will have count = _prodBatchTran count
                if (iDataCount == 0)
                {
                    // In multi mode the cleared grid keeps its blank new-entry row, so a row is
                    // added here only in single batch mode. That row gets its defaults through
                    // RowsAdded.
                    if (dgvBatchInput.RowCount == 0)
                        dgvBatchInput.Rows.Add(1);
                    return;
                }

                // All rows are added in one call, and RowsAdded ignores counts above 1, so every
                // column is filled from the stored row in the loop.
                dgvBatchInput.Rows.Add(iDataCount);
                dgvBatchInput[SL_CI, dgvBatchInput.RowCount - 1].Value = dgvBatchInput.RowCount;
                
                BatchRow batchRow;
                for (int i = 0; i < iDataCount; i++)
                {
                    batchRow = _prodBatchTran.BatchRows[i];
                    dgvBatchInput[SL_CI, i].Value = i + 1;
                    dgvBatchInput[TID_CI, i].Value = batchRow.TranID;
                    dgvBatchInput[BID_CI, i].Value = batchRow.BatchID;
                    dgvBatchInput[BATCH_CI, i].Value = batchRow.BatchName;
                    dgvBatchInput[DATE_CI, i].Value = GetBatchDateFormattedValue(batchRow.BatchDate);
                    // The stored single quantity is split across the quantity columns by
                    // SetTransactionQty.
                    SetTransactionQty(i, colQtySecond.Visible, batchRow.TranQuantityTotal);
                    dgvBatchInput[AQTY_CI, i].Value = batchRow.AdjQuantity;
                    dgvBatchInput[THRD_CI, i].Value = batchRow.ThirdQuantity;
                    dgvBatchInput[PRATE_CI, i].Value = batchRow.PurchaseRate;
                    dgvBatchInput[SRATE_CI, i].Value = batchRow.SaleRate;
                    dgvBatchInput[AMT_CI, i].Value = batchRow.Amount;
                    dgvBatchInput[MRP_CI, i].Value = batchRow.MRP;
                    dgvBatchInput[BARCODE_CI, i].Value = batchRow.BatchBarcode;

                    if (_iMasterTxtCount > 0)
                    {
                        int iCol = MTxtStart_CI, iRowAddCol = 0;
                        while (iCol <= MTxtEnd_CI)
                        {
                            dgvBatchInput[iCol, i].Value = batchRow.AdditionalMasterTexts[iRowAddCol++];
                            iCol++;
                        }
                    }
                    if (_iMasterNumCount > 0)
                    {
                        int iCol = MNumStart_CI, iRowAddCol = 0;
                        while (iCol <= MNumEnd_CI)
                        {
                            dgvBatchInput[iCol, i].Value = batchRow.AdditionalMasterNums[iRowAddCol++];
                            iCol++;
                        }
                    }
                    if (_iTranTxtCount > 0)
                    {
                        int iCol = TTxtStart_CI, iRowAddCol = 0;
                        while (iCol <= TTxtEnd_CI)
                        {
                            dgvBatchInput[iCol, i].Value = batchRow.AdditionalTranTexts[iRowAddCol++];
                            iCol++;
                        }
                    }
                    if (_iTranNumCount > 0)
                    {
                        int iCol = TNumStart_CI, iRowAddCol = 0;
                        while (iCol <= TNumEnd_CI)
                        {
                            dgvBatchInput[iCol, i].Value = batchRow.AdditionalTranNums[iRowAddCol++];
                            iCol++;
                        }
                    }

                    //If any row has existing batch value, then lock the fields
                    if (batchRow.BatchID != 0)
                    {
                        // A non-zero BatchID marks a stored batch. Its name, date, MRP, amount,
                        // master custom fields and the rate this kind of document does not use are
                        // locked. Quantities, the document's own rate and the transaction fields
                        // stay editable.
                        dgvBatchInput[BATCH_CI, i].Style = _dgvcReadOnlyGeneralStyle;
                        dgvBatchInput[BATCH_CI, i].ReadOnly = true;
                        dgvBatchInput[DATE_CI, i].Style = _dgvcReadOnlyGeneralStyle;
                        dgvBatchInput[DATE_CI, i].ReadOnly = true;
                        if (_bolPurcRateElseSaleRate)
                        {
                            dgvBatchInput[SRATE_CI, i].Style = _dgvcReadNumericOnlyStyle;
                            dgvBatchInput[SRATE_CI, i].ReadOnly = true;
                        }
                        else
                        {
                            dgvBatchInput[PRATE_CI, i].Style = _dgvcReadNumericOnlyStyle;
                            dgvBatchInput[PRATE_CI, i].ReadOnly = true;
                        }
                        dgvBatchInput[MRP_CI, i].Style = _dgvcReadNumericOnlyStyle;
                        dgvBatchInput[MRP_CI, i].ReadOnly = true;
                        dgvBatchInput[AMT_CI, i].Style = _dgvcReadNumericOnlyStyle;
                        dgvBatchInput[AMT_CI, i].ReadOnly = true;
                        if (_iMasterTxtCount > 0)
                        {
                            for (int j = MTxtStart_CI; j <= MTxtEnd_CI; j++)
                            {
                                dgvBatchInput[j, i].Style = _dgvcReadOnlyGeneralStyle;
                                dgvBatchInput[j, i].ReadOnly = true;
                            }
                        }
                        if (_iMasterNumCount > 0)
                        {
                            for (int j = MNumStart_CI; j <= MNumEnd_CI; j++)
                            {
                                dgvBatchInput[j, i].Style = _dgvcReadNumericOnlyStyle;
                                dgvBatchInput[j, i].ReadOnly = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure leaves the grid and OK disabled, so a half-loaded batch list cannot be
                // confirmed.
                dgvBatchInput.Enabled = false;
                cmdOK.Enabled = false;
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                _bolGridValueChanged = false;   //Avoiding false alarm to say that value was changed, when user abondened the dialog
            }
        }
        public override void SetStockMovementDirection(bool bolOutwardStock)
        {
            // Switches which rate column drives amount arithmetic in CellEndEdit, overriding the
            // constructor's per-document choice.
            this.DOC_RATE_CI = bolOutwardStock ? SRATE_CI : PRATE_CI;
        }
        public override void ShowHideQuantityAdjustment(bool bolShow)
        {
            colAdjQty.Visible = bolShow;
            lblAdjQtyTotalLabel.Visible = bolShow;
            lblAdjQtyTotalAmount.Visible = bolShow;
        }
        private void SetNewEntryFocus()
        {
            // Focuses the batch cell of the last row, which in multi mode is the blank entry row.
            dgvBatchInput.Select();
            int i = dgvBatchInput.RowCount - 1;
            if (i >= 0)
                 dgvBatchInput[BATCH_CI, i].Selected = true; //Cell got deselected when grdMasterTransaction.Select() statement was executed, Call this method once after grdMasterTransaction.Select()
        }

        //Batch grid input and batch selection grid input methods
        private void SetTransactionQty(int iRowIndex, bool bolQtySecondPresent, double dTranQuantityTotal)
        {
            // Splits one transaction-unit quantity across the two quantity columns, the reverse of
            // GetTotalTranQtyFromGrid. Zero clears both columns. Without a second column, the
            // whole quantity goes in the first.
            if (dTranQuantityTotal == 0)
            {
                dgvBatchInput[QTY1_CI, iRowIndex].Value = 0.0;
                dgvBatchInput[QTY2_CI, iRowIndex].Value = 0.0;
                return;
            }

            if (bolQtySecondPresent)
            {
                double dQty;
                //In case of negative stock, negative conversion factor was used ( e.g.  dBaseUnitConvFactor = -100; dQtyInSU = -140; => dQtyInPU = 1; dQtyInSU = -40; )
                if (_dTranUnitConvFactor <= 1)
                {
                    // With a transaction factor at or below 1, whole multiples of the base factor
                    // go to the first column and the remainder to the second. With base 12, a
                    // total of 40 gives 3 and 4, while 5 gives 0 and 5.
                    if (dTranQuantityTotal < _dBaseUnitConvFactor)
                    {
                        dgvBatchInput[QTY1_CI, iRowIndex].Value = 0.0;
                        dgvBatchInput[QTY2_CI, iRowIndex].Value = dTranQuantityTotal;
                    }
                    else
                    {
                        dQty = Math.Truncate(dTranQuantityTotal / _dBaseUnitConvFactor);
                        dgvBatchInput[QTY1_CI, iRowIndex].Value = dQty;
                        dQty = dTranQuantityTotal % _dBaseUnitConvFactor;
                        dgvBatchInput[QTY2_CI, iRowIndex].Value = dQty;
                    }
                }
                else
                {
                    // With a transaction factor above 1, the whole part goes to the first column.
                    // The second column gets the portion from GetDecimalPortion times the base
                    // factor: with base 12 and a portion of 0.25, that is 3. A negative total goes
                    // entirely to the second column, multiplied by the base factor.
                    if (dTranQuantityTotal > 0)
                    {
                        dQty = Math.Truncate(dTranQuantityTotal);
                        dgvBatchInput[QTY1_CI, iRowIndex].Value = dQty;
                        dQty = Math.Round(dTranQuantityTotal.GetDecimalPortion() * _dBaseUnitConvFactor, 5);
                        dgvBatchInput[QTY2_CI, iRowIndex].Value = dQty;
                    }
                    else
                    {
                        dgvBatchInput[QTY1_CI, iRowIndex].Value = 0.0;
                        dgvBatchInput[QTY2_CI, iRowIndex].Value = Math.Round(dTranQuantityTotal * _dBaseUnitConvFactor, 5);
                    }
                }
            }
            else
            {
                dgvBatchInput[QTY1_CI, iRowIndex].Value = dTranQuantityTotal;
                dgvBatchInput[QTY2_CI, iRowIndex].Value = 0.0;
            }
        }
        private void LoadBatchSelectionData(bool bolOutwardStockBatchListing)
        {
            // Detaching the source first drops the old generated columns. GetBatchSelectionQuery
            // must run before binding, because it sets every listing index used below.
            dgvProductBatchListing.DataSource = null;
            dgvProductBatchListing.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            String sProductBatchQuery = GetBatchSelectionQuery(bolOutwardStockBatchListing);

            DataTable dtbl;
            // The database helper is disposed once the table is filled; binding happens
            // afterwards.
            using(DBH db = new DBH(true))
            {
                dtbl = db.GetInitedDataTableObject(sProductBatchQuery, true);    
            }

            dgvProductBatchListing.DataSource=dtbl;
            // No columns means there is no result to style.
            if (dgvProductBatchListing.ColumnCount == 0) return;

            Font fontBold = new Font(Font, FontStyle.Bold);
            DataGridViewColumn dgvCon;

            dgvCon = dgvProductBatchListing.Columns[SL_SI];
            dgvCon.MinimumWidth = 40;
            dgvCon.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvCon.ReadOnly = true;

            dgvCon = dgvProductBatchListing.Columns[BID_SI];
            // Listing columns mirror the input grid: each shows only when its input counterpart
            // does.
            dgvCon.Visible = colBatchID.Visible;
            if (dgvCon.Visible)
            {
                dgvCon.MinimumWidth = 50;
                dgvCon.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvCon.ReadOnly = true;
            }

            dgvCon = dgvProductBatchListing.Columns[BATCH_SI]; 
            dgvCon.MinimumWidth = 100;
            dgvCon.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; 
            dgvCon.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvCon.ReadOnly = true;

            dgvCon = dgvProductBatchListing.Columns[DATE_SI]; 
            dgvCon.Visible = colDate.Visible;
            if (colDate.Visible)
            {
                dgvCon.MinimumWidth = 80;
                dgvCon.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvCon.ReadOnly = true;
            }

            // Balance columns are bold, right aligned, shown with two decimals and coloured like
            // quantities.
            dgvCon = dgvProductBatchListing.Columns[BALANCE1_SI];
            dgvCon.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvCon.MinimumWidth = 80;
            dgvCon.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvCon.DefaultCellStyle.Format = "0.00";
            dgvCon.DefaultCellStyle.Font = fontBold;
            dgvCon.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;
            dgvCon.ReadOnly = true;

            // A second balance column exists only in two-unit mode, where GetBatchSelectionQuery
            // gives BALANCE2_SI a positive index.
            if (BALANCE2_SI > 0)
            {
                dgvCon = dgvProductBatchListing.Columns[BALANCE2_SI]; 
                dgvCon.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvCon.MinimumWidth = 80;
                dgvCon.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvCon.DefaultCellStyle.Format = "0.00";
                dgvCon.DefaultCellStyle.Font = fontBold;
                dgvCon.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;
                dgvCon.ReadOnly = true;
            }

            dgvCon = dgvProductBatchListing.Columns[PRATE_SI]; 
            dgvCon.Visible = colPRate.Visible;
            if (colPRate.Visible)
            {
                dgvCon.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvCon.MinimumWidth = 80;
                dgvCon.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvCon.DefaultCellStyle.Format = "0.00";
                dgvCon.ReadOnly = true;
            }

            dgvCon = dgvProductBatchListing.Columns[SRATE_SI];
            dgvCon.Visible = colSRate.Visible;
            if (colSRate.Visible)
            {
                dgvCon.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvCon.MinimumWidth = 80;
                dgvCon.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvCon.DefaultCellStyle.Format = "0.00";
                dgvCon.ReadOnly = true;
            }
            dgvCon = dgvProductBatchListing.Columns[MRP_SI]; 
            dgvCon.Visible = colMRP.Visible;
            if (colMRP.Visible)
            {
                dgvCon.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvCon.MinimumWidth = 80;
                dgvCon.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvCon.DefaultCellStyle.Format = "0.00";
                dgvCon.ReadOnly = true;
            }

            // Profit percent shows only when the amount column does, which is when rates are kept
            // per batch.
            if (PROFIT_PERCENT_SI > 0)
            {
                dgvCon = dgvProductBatchListing.Columns[PROFIT_PERCENT_SI];
                dgvCon.MinimumWidth = 90;
                dgvCon.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvCon.DefaultCellStyle.Format = "0.00";
                dgvCon.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvCon.ReadOnly = true;
                dgvCon.Visible = colAmount.Visible;
            }

            dgvCon = dgvProductBatchListing.Columns[BARCODE_SI]; 
            dgvCon.Visible = colBarcode.Visible;
            if (colBarcode.Visible)
            {
                dgvCon.MinimumWidth = 100;
                dgvCon.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvCon.ReadOnly = true;
            }

            // The query always selects three custom text and three custom number fields, and
            // columns beyond the configured counts are hidden. With MasterExtraStart_SI 11 and one
            // text field, columns 12 and 13 are hidden; with two number fields, column 16 is
            // hidden.
            int i;
            //No custom master text will be there, so turn off sorting and readonly for all custom master text column first
            for (i = MasterExtraStart_SI; i < MasterExtraStart_SI + 3; i++) 
            {
                dgvProductBatchListing.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvProductBatchListing.Columns[i].ReadOnly = true;
            }

            //Hide the additional text custom column
            for (i = MasterExtraStart_SI + _iMasterTxtCount; i < MasterExtraStart_SI + 3; i++) dgvProductBatchListing.Columns[i].Visible = false;
                
            //No custom master number will be there, so turn off sorting and readonly for all custom master number column 
            for (i = MasterExtraStart_SI + 3; i < MasterExtraStart_SI + 6; i++) 
            {
                dgvProductBatchListing.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvProductBatchListing.Columns[i].ReadOnly = true;
                dgvProductBatchListing.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            //Hide the additional number custom column
            for (i = MasterExtraStart_SI + _iMasterNumCount + 3; i < MasterExtraStart_SI + 6; i++) dgvProductBatchListing.Columns[i].Visible = false;
            
            // The listing is only for picking, so the whole grid is read-only.
            dgvProductBatchListing.ReadOnly = true;
        }
        /// <summary>
        /// Doubles every closing bracket so a label can sit inside [ ] as a SQL Server identifier:
        /// A]B becomes A]]B. Null passes through unchanged.
        /// </summary>
        private static string GetSafeColumnAlias(string sAlias)
        {
            return sAlias == null ? sAlias : sAlias.Replace("]", "]]");
        }
        private string GetBatchSelectionQuery(bool bolOutwardStockBatchListing)
        {
            // Builds the listing SQL. As each column is appended, its position is recorded in the
            // matching listing index field, so the column order here and the index fields always
            // agree.
            SL_SI=0;
            int i = SL_SI;

            // Serial numbers order by name length first, then by name, so B2 and B3 come before
            // B10.
            StringBuilder sbQuery = new StringBuilder("SELECT ROW_NUMBER() OVER (ORDER BY ");
            sbQuery.AppendFormat("LEN([{0}]), [{0}]) AS SL", GetSafeColumnAlias(CC.Default.BatchNameColumnLabel));
            sbQuery.AppendFormat(", * FROM \r\n(\r\n  SELECT IB.iBatchID AS BID, IB.vBatchName AS [{0}]", GetSafeColumnAlias(CC.Default.BatchNameColumnLabel));

            // Every non-aggregated column is also appended to GROUP BY, so the quantity sums are
            // taken per batch.
            StringBuilder sbGroupBy = new StringBuilder("  GROUP BY IB.iBatchID, IB.vBatchName");

            BID_SI = ++i;
            BATCH_SI = ++i;

            // For MM/YY dates, CONVERT style 3 gives dd/mm/yy, and RIGHT(..., 5) keeps the mm/yy
            // part.
            if (CC.Default.BatchDateFormatMMYY)
                sbQuery.Append(",\r\n       RIGHT(CONVERT(NVARCHAR, IB.dteDate, 3), 5) AS [" + GetSafeColumnAlias(CC.Default.BatchDateColumnLabel) + "]");
            else
                sbQuery.Append(",\r\n       IB.dteDate AS [" + GetSafeColumnAlias(CC.Default.BatchDateColumnLabel) + "]");
            sbGroupBy.Append(", IB.dteDate "); DATE_SI = ++i;

            // Two-unit mode lists the balance twice: the summed primary quantity divided by the
            // base factor, then the raw sum. A sum of 40 with factor 12 gives 3.333 and 40.
            if (_dBaseUnitConvFactor != 1 && CC.Default.BatchInputDoubleQuantity)
            {
                sbQuery.Append(",\r\n       ROUND(SUM(IT.dTotalQtyPU) / ");
                sbQuery.Append(_dBaseUnitConvFactor);
                sbQuery.AppendFormat(", 3) AS [b/d {0}]", GetSafeColumnAlias(_sSecondaryUnitName));
                sbQuery.AppendFormat(",\r\n       ROUND(SUM(IT.dTotalQtyPU), 3) AS [or {0}]", GetSafeColumnAlias(_sPrimaryUnitName));
                
                BALANCE1_SI = ++i;
                BALANCE2_SI = ++i;
            }
            else
            {
                sbQuery.AppendFormat(",\r\n       ROUND(SUM(IT.dTotalQtyPU), 3) AS [b/d {0}]", GetSafeColumnAlias(_sPrimaryUnitName));
                
                BALANCE1_SI = ++i;
                BALANCE2_SI = -1;
            }
            // Rates per primary unit are listed when the transaction factor is at or below 1, and
            // rates per secondary unit otherwise, each with its GROUP BY columns.
            if (_dTranUnitConvFactor <= 1)
            {
                sbQuery.Append(",\r\n       IB.dPurRatePU AS [Purc.-Rate]");
                sbGroupBy.Append(", IB.dPurRatePU");
                PRATE_SI = ++i;

                sbQuery.Append(",\r\n       IB.dSalRatePU AS [Sale-Rate]");
                sbGroupBy.Append(", IB.dSalRatePU");
                SRATE_SI = ++i;

                sbQuery.Append(",\r\n       IB.dMRP AS MRP");
                sbGroupBy.Append(", IB.dMRP");
                MRP_SI = ++i;

                // Profit percent is (sale - purchase) * 100 / purchase, rounded to 2 places, or 0
                // when purchase is 0. A purchase rate of 80 and a sale rate of 100 give 25.
                sbQuery.Append(",\r\n       [Profit %] = CASE WHEN IB.dPurRatePU=0 THEN 0 ELSE ROUND((IB.dSalRatePU - IB.dPurRatePU) * 100 / IB.dPurRatePU, 2) END ");
                PROFIT_PERCENT_SI = ++i;
            }
            else
            {
                sbQuery.Append(",\r\n       IB.dPurRateSU AS [Purc.-Rate]");
                sbGroupBy.Append(", IB.dPurRateSU");
                PRATE_SI = ++i;

                sbQuery.Append(",\r\n       IB.dSalRateSU AS [Sale-Rate]");
                sbGroupBy.Append(", IB.dSalRateSU");
                SRATE_SI = ++i;

                sbQuery.Append(",\r\n       IB.dMRP AS MRP");
                sbGroupBy.Append(", IB.dMRP");
                MRP_SI = ++i;

                sbQuery.Append(",\r\n       [Profit %] = CASE WHEN IB.dPurRateSU=0 THEN 0 ELSE ROUND((IB.dSalRateSU - IB.dPurRateSU) * 100 / IB.dPurRateSU, 2) END ");
                PROFIT_PERCENT_SI = ++i;
            }

            sbQuery.Append(",\r\n       IB.vBarcode AS Barcode ");
            sbGroupBy.Append(", IB.vBarcode");
            BARCODE_SI = ++i;

            // Custom fields start right after barcode: at index 11 with two balance columns, or 10
            // with one.
            MasterExtraStart_SI = ++i;

            // All three text and all three number fields are selected whatever counts are
            // configured, each labelled by its setting.
            for (int j = 1; j <= 3; j++)
            {
                sbQuery.AppendFormat(",\r\nIB.vText{0} AS [{1}] ", j, GetSafeColumnAlias(BatchRawSetting.GetAdditionalBatchMasterTextFieldLabel(j)));
                sbGroupBy.AppendFormat(", IB.vText{0} ", j);
            }                
            for (int j = 1; j <= 3; j++)
            {
                sbQuery.AppendFormat(",\r\nIB.dNum{0} AS [{1}] ", j, GetSafeColumnAlias(BatchRawSetting.GetAdditionalBatchMasterNumberFieldLabel(j)));
                sbGroupBy.AppendFormat(", IB.dNum{0} ", j);
            }

            sbQuery.AppendLine("\r\n  FROM ItemsBatch AS IB INNER JOIN ");
            sbQuery.AppendLine("       ItemBatchTransaction AS IT ON IB.iBatchID = IT.iBatchID ");
            // Rows are limited to the product. They are further limited to the document's
            // location, or to transactions with no location when LocationID is not positive.
            sbQuery.AppendLine("  WHERE (IB.iItemCode = " + _prodBatchTran.ProductID + ") ");

            if(_prodBatchTran.LocationID>0)
                sbQuery.AppendLine("   AND (IT.iLocationID = " + _prodBatchTran.LocationID + ") ");
            else
                sbQuery.AppendLine("   AND (IT.iLocationID IS NULL) ");

            sbQuery.AppendLine(sbGroupBy.ToString());
            // For outward listings, this preference drops batches whose summed quantity is exactly
            // zero.
            if(bolOutwardStockBatchListing && PreferenceSetting.Default.BatchSelectionListPositiveStockOnly)
                sbQuery.AppendLine("  HAVING SUM(IT.dTotalQtyPU) <> 0 ");
            // The grouped query is wrapped as InnerTable so that the outer ROW_NUMBER can number
            // its rows.
            sbQuery.AppendLine(") InnerTable");

            return sbQuery.ToString();
        }        
        private void LoadBatchSelectedDataToBatchSelection(int iBatchListingRowIndex)
        {            
            //Getting the product batch current selection index
            try
            {
                // The batch ID is compared as text against the input grid's BID column. A
                // non-negative result is treated as the row already holding this batch, and only
                // focus moves to it.
                String sBatchID = dgvProductBatchListing[BID_SI, iBatchListingRowIndex].FormattedValue.ToString();

                // An empty grid gets a row first, so the search and the single-mode overwrite have
                // a row to work on.
                if (dgvBatchInput.RowCount == 0) dgvBatchInput.Rows.Add(1);
                int iSearchedIndex = gDGV.GetIndexOf(dgvBatchInput, BID_CI, sBatchID);

                //If batch exist in grid, goto the cell and return
                if (iSearchedIndex >= 0)
                {   
                    dgvBatchInput.CurrentCell = dgvBatchInput[BATCH_CI, iSearchedIndex];    //BATCH_CI is selectable, ID_CI is not visible
                    dgvBatchInput.Select();
                }
                else
                {
                    // For a batch not yet entered, single batch mode overwrites row 0 and multi
                    // mode appends a row, whose index Rows.Add returns.
                    if (_bolSingleBatchMode) iSearchedIndex = 0;
                    else
                    {
                        iSearchedIndex = dgvBatchInput.Rows.Add(1);
                        // The blank entry row below the appended one gets its serial refreshed.
                        dgvBatchInput[SL_CI, dgvBatchInput.NewRowIndex].Value = dgvBatchInput.RowCount;
                    }

                    // Quantities and amount start at 0. Name, date, MRP, amount, the master fields
                    // and the rate this document does not use come from the listing and are
                    // locked; the document's own rate stays editable.
                    dgvBatchInput[SL_CI, iSearchedIndex].Value = iSearchedIndex + 1;
                    dgvBatchInput[TID_CI, iSearchedIndex].Value = 0L;
                    // The ID is stored as the listing's text; OK later turns it into a number with
                    // Convert.ToInt64.
                    dgvBatchInput[BID_CI, iSearchedIndex].Value = sBatchID;
                    dgvBatchInput[BATCH_CI, iSearchedIndex].Value = dgvProductBatchListing[BATCH_SI, iBatchListingRowIndex].FormattedValue;
                    dgvBatchInput[BATCH_CI, iSearchedIndex].Style = _dgvcReadOnlyGeneralStyle;
                    dgvBatchInput[BATCH_CI, iSearchedIndex].ReadOnly = true;
                    dgvBatchInput[DATE_CI, iSearchedIndex].Value = dgvProductBatchListing[DATE_SI, iBatchListingRowIndex].FormattedValue;
                    dgvBatchInput[DATE_CI, iSearchedIndex].Style = _dgvcReadOnlyGeneralStyle;
                    dgvBatchInput[DATE_CI, iSearchedIndex].ReadOnly = true;
                    dgvBatchInput[QTY1_CI, iSearchedIndex].Value = 0.0;
                    dgvBatchInput[QTY2_CI, iSearchedIndex].Value = 0.0;
                    dgvBatchInput[AQTY_CI, iSearchedIndex].Value = 0.0;
                    dgvBatchInput[THRD_CI, iSearchedIndex].Value = 0.0;
                    dgvBatchInput[PRATE_CI, iSearchedIndex].Value = G.GetDouble(dgvProductBatchListing[PRATE_SI, iBatchListingRowIndex].FormattedValue);
                    dgvBatchInput[SRATE_CI, iSearchedIndex].Value = G.GetDouble(dgvProductBatchListing[SRATE_SI, iBatchListingRowIndex].FormattedValue);
                    if (_bolPurcRateElseSaleRate)
                    {
                        dgvBatchInput[SRATE_CI, iSearchedIndex].Style = _dgvcReadNumericOnlyStyle;
                        dgvBatchInput[SRATE_CI, iSearchedIndex].ReadOnly = true;
                    }
                    else
                    {
                        dgvBatchInput[PRATE_CI, iSearchedIndex].Style = _dgvcReadNumericOnlyStyle;
                        dgvBatchInput[PRATE_CI, iSearchedIndex].ReadOnly = true;
                    }
                    dgvBatchInput[MRP_CI, iSearchedIndex].Value = dgvProductBatchListing[MRP_SI, iBatchListingRowIndex].FormattedValue;
                    dgvBatchInput[MRP_CI, iSearchedIndex].Style = _dgvcReadNumericOnlyStyle;
                    dgvBatchInput[MRP_CI, iSearchedIndex].ReadOnly = true;
                    dgvBatchInput[AMT_CI, iSearchedIndex].Value = 0.0;
                    dgvBatchInput[AMT_CI, iSearchedIndex].Style = _dgvcReadNumericOnlyStyle;
                    dgvBatchInput[AMT_CI, iSearchedIndex].ReadOnly = true;
                    dgvBatchInput[BARCODE_CI, iSearchedIndex].Value = dgvProductBatchListing[BARCODE_SI, iBatchListingRowIndex].FormattedValue;

                    if (_iMasterTxtCount > 0)
                    {
                        // Listing custom text columns start at MasterExtraStart_SI and number
                        // columns three later, matching the fixed three-plus-three layout of the
                        // query.
                        int iCol = MTxtStart_CI, iCol2 = MasterExtraStart_SI;
                        while (iCol <= MTxtEnd_CI)
                        {
                            dgvBatchInput.Rows[iSearchedIndex].Cells[iCol].Value = dgvProductBatchListing[iCol2, iBatchListingRowIndex].FormattedValue;
                            dgvBatchInput.Rows[iSearchedIndex].Cells[iCol].ReadOnly = true;
                            dgvBatchInput.Rows[iSearchedIndex].Cells[iCol].Style = _dgvcReadOnlyGeneralStyle;
                            iCol++;
                            iCol2++;
                        }
                    }
                    if (_iMasterNumCount > 0)
                    {
                        int iCol = MNumStart_CI, iCol2 = MasterExtraStart_SI + 3;
                        while (iCol <= MNumEnd_CI)
                        {
                            dgvBatchInput.Rows[iSearchedIndex].Cells[iCol].Value = dgvProductBatchListing[iCol2, iBatchListingRowIndex].FormattedValue;
                            dgvBatchInput.Rows[iSearchedIndex].Cells[iCol].ReadOnly = true;
                            dgvBatchInput.Rows[iSearchedIndex].Cells[iCol].Style = _dgvcReadNumericOnlyStyle;
                            iCol++;
                            iCol2++;
                        }
                    }
                    if (_iTranNumCount > 0)
                    {
                        // Transaction number fields reset to 0; transaction text fields are left
                        // as they are.
                        int iCol = TNumStart_CI;
                        while (iCol <= TNumEnd_CI)
                        {
                            dgvBatchInput.Rows[iSearchedIndex].Cells[iCol].Value = 0;
                            iCol++;
                        }
                    }

                    dgvBatchInput.CurrentCell = dgvBatchInput[BATCH_CI, iSearchedIndex];    //BATCH_CI is selectable, ID_CI is not visible
                    dgvBatchInput.Select();
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown but not logged.
                Msg.ShowError(ex.Message);
            }
        }
        private double GetQuantityInTranUnit(double dQty)
        {
            // Converts toward the transaction unit according to the factor's direction, rounding
            // to 5 places. At or below 1 it multiplies by the base factor, otherwise it divides:
            // with base 12, 3 becomes 36, or 36 becomes 3.
            if (_dTranUnitConvFactor <= 1)
                dQty = Math.Round(dQty * _dBaseUnitConvFactor, 5);
            else
                dQty = Math.Round(dQty / _dBaseUnitConvFactor, 5);
            return dQty;
        }
        private void UpdateTotalValues()
        {
            // Recomputes the footer from whole columns after bulk changes. Unlike
            // SetCalculateTotals, it also refreshes the adjustment total when that column shows,
            // and it stops before value and average rate when the amount column is hidden.
            double dQty = gDGV.GetDGVColumnSum(dgvBatchInput, QTY1_CI);
            double dQty2 = 0;
            if (colQtySecond.Visible)
            {
                dQty2 = gDGV.GetDGVColumnSum(dgvBatchInput, QTY2_CI);
                if (_sTranUnitName == _sSecondaryUnitName) dQty2 = GetQuantityInTranUnit(dQty2);
                else dQty = GetQuantityInTranUnit(dQty);
            }
            _dQtyTotal = Math.Round(dQty + dQty2, 5);
            lblQtyTotalAmount.Text = _dQtyTotal.ToString();

            if (colAdjQty.Visible)
            {
                _dAdjQtyTotal = gDGV.GetDGVColumnSum(dgvBatchInput, AQTY_CI);
                lblAdjQtyTotalAmount.Text = _dAdjQtyTotal.ToString();
            }

            if (!colAmount.Visible) return;

            _dProdValTotal = Math.Round(gDGV.GetDGVColumnSum(dgvBatchInput, AMT_CI), 2);
            lblProdValueTotal.Text = _dProdValTotal.ToString("0.00");
            // The average rate label is formatted from the unrounded quotient: 255 over 10 shows
            // 25.50.
            if(_dQtyTotal != 0)
                lblAvgRateAmount.Text = (_dProdValTotal / _dQtyTotal).ToString("0.00");
            else
                lblAvgRateAmount.Text = "0.00";
        }
        private void DeleteSelectedBatchRow()
        {
            // The blank entry row cannot be deleted. With confirmations on, any answer other than
            // Yes cancels.
            if (dgvBatchInput.CurrentRow == null || dgvBatchInput.CurrentRow.IsNewRow || 
                (_bolShowConfirmation && Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes))
                return;

            dgvBatchInput.Rows.Remove(dgvBatchInput.CurrentRow);

            // At least one row always remains; serials and totals are then rebuilt.
            if (dgvBatchInput.RowCount == 0) dgvBatchInput.Rows.Add(1);
            gDGV.ResetSLNoColumeValue(dgvBatchInput, SL_CI);
            UpdateTotalValues();
        }

        //Other methods
        private void SetPreferenceStyle()
        {
            // Quantity, rate, MRP and amount columns use a bold form of the preferred font. Footer
            // captions are 3 points larger, and their values are larger and bold.
            Font fontDefault = PreferenceSetting.Default.DefaultFont;
            this.Font = fontDefault;
            Font fontSix3D= new Font(fontDefault, FontStyle.Bold);
            colQty.DefaultCellStyle.Font = fontSix3D;
            colQtySecond.DefaultCellStyle.Font = fontSix3D;
            colThirdQty.DefaultCellStyle.Font = fontSix3D;
            colMRP.DefaultCellStyle.Font = fontSix3D;
            colPRate.DefaultCellStyle.Font = fontSix3D;
            colSRate.DefaultCellStyle.Font = fontSix3D;
            colAmount.DefaultCellStyle.Font = fontSix3D;

            Font fontLarge = new Font(fontDefault.FontFamily, fontDefault.Size + 3);
            lblQtyTotalLabel.Font = fontLarge;
            lblAdjQtyTotalLabel.Font = fontLarge;
            lblAvgRateLable.Font = fontLarge;
            lblProdValueTotalCaption.Font = fontLarge;
            
            Font fontLargeFixed = new Font(fontDefault.FontFamily, fontDefault.Size + 3, FontStyle.Bold);
            lblQtyTotalAmount.Font = fontLargeFixed;
            lblAdjQtyTotalAmount.Font = fontLargeFixed;
            lblAvgRateAmount.Font = fontLargeFixed;
            lblProdValueTotal.Font = fontLargeFixed;         

            this.BackColor = _theme.GridBack;

            dgvBatchInput.BackgroundColor = _theme.GridBack;
            dgvBatchInput.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvBatchInput.GridColor = _theme.GridLineColor;
            dgvBatchInput.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvBatchInput.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            dgvProductBatchListing.BackgroundColor = _theme.GridBack;
            dgvProductBatchListing.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
            dgvProductBatchListing.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColorReadOnly;
            dgvProductBatchListing.GridColor = _theme.GridLineColor;
            dgvProductBatchListing.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvProductBatchListing.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            
            colQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;
            colQtySecond.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;
            colAdjQty.DefaultCellStyle.ForeColor = _theme.GridAdjQtyColForeColor;
            colThirdQty.DefaultCellStyle.ForeColor = _theme.GridAdjQtyColForeColor;
            colPRate.DefaultCellStyle.ForeColor = _theme.GridRateColForeColor;
            colSRate.DefaultCellStyle.ForeColor = _theme.GridRateColForeColor;
            colAmount.DefaultCellStyle.ForeColor = _theme.GridNetColForeColor;
            // Column backgrounds follow each column's current ReadOnly flag, so this must run
            // after the constructor makes formula-driven columns read-only.
            foreach (DataGridViewColumn dgvCol in dgvBatchInput.Columns)
            {
                if (dgvCol.ReadOnly)
                    dgvCol.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                else
                    dgvCol.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            }

            // The locked-cell styles are cloned from the themed default style so they share its
            // font and colours, and are then given the read-only background.
            _dgvcReadNumericOnlyStyle = (DataGridViewCellStyle)dgvBatchInput.DefaultCellStyle.Clone();
            _dgvcReadNumericOnlyStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
            _dgvcReadNumericOnlyStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            _dgvcReadOnlyGeneralStyle = (DataGridViewCellStyle)dgvBatchInput.DefaultCellStyle.Clone();
            _dgvcReadOnlyGeneralStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
            
            //Set Balance Info Panel
            tlpBottom.BackColor = _theme.BalanceInfoPanBack;
            // Footer captions and values share one colour per total, taken from the theme's
            // balance panel entries.
            lblQtyTotalLabel.ForeColor = _theme.BalanceInfoQtyTotalFore;
            lblQtyTotalAmount.ForeColor = _theme.BalanceInfoQtyTotalFore;
            lblAdjQtyTotalLabel.ForeColor = _theme.BalanceInfoDiscFore;
            lblAdjQtyTotalAmount.ForeColor = _theme.BalanceInfoDiscFore;
            lblAvgRateLable.ForeColor = _theme.BalanceInfoTaxFore;
            lblAvgRateAmount.ForeColor = _theme.BalanceInfoTaxFore;
            lblProdValueTotalCaption.ForeColor = _theme.BalanceInfoProdValFore;
            lblProdValueTotal.ForeColor = _theme.BalanceInfoProdValFore;

            cmdGenerateBatch.ForeColor = _theme.SavePanCommandButtonFore;
            cmdOK.ForeColor = _theme.SavePanCommandButtonFore;
            cmdCancel.ForeColor = _theme.SavePanCommandButtonFore;
        }
        private void SetDefaultGridCellValue(int iRowIndex)
        {
            try
            {
                //Must be in same sequence as that of OnCellEndEdit method
                dgvBatchInput.Rows[iRowIndex].Cells[SL_CI].Value = iRowIndex + 1;
                // IDs of 0 make the row count as new on save. Rates and MRP take the defaults from
                // SetBatchData, and the barcode gets "#", as in Generate.
                dgvBatchInput.Rows[iRowIndex].Cells[TID_CI].Value = 0L;
                dgvBatchInput.Rows[iRowIndex].Cells[BID_CI].Value = 0L;
                dgvBatchInput.Rows[iRowIndex].Cells[QTY1_CI].Value = 0.0;
                dgvBatchInput.Rows[iRowIndex].Cells[QTY2_CI].Value = 0.0;
                dgvBatchInput.Rows[iRowIndex].Cells[AQTY_CI].Value = 0.0;
                dgvBatchInput.Rows[iRowIndex].Cells[THRD_CI].Value = 0.0;
                dgvBatchInput.Rows[iRowIndex].Cells[PRATE_CI].Value = _dPurchaseRateDefaultValue;
                dgvBatchInput.Rows[iRowIndex].Cells[SRATE_CI].Value = _dSaleRateDefaultValue;
                dgvBatchInput.Rows[iRowIndex].Cells[MRP_CI].Value = _dMRPDefaultValue;
                dgvBatchInput.Rows[iRowIndex].Cells[AMT_CI].Value = 0.0;
                dgvBatchInput.Rows[iRowIndex].Cells[BARCODE_CI].Value = "#";

                //Set Value for  custom master number columns, Ignore custom master textbo, user must not set any default textbox data
                if (MNumStart_CI > 0 && MNumEnd_CI >= MNumStart_CI)
                {
                    for(int i= MNumStart_CI; i<=MNumEnd_CI;i++) dgvBatchInput.Rows[iRowIndex].Cells[i].Value = 0;
                }
                
                //Set Value for custom rack text and custom rack number columns
                if (TNumStart_CI > 0 && TNumEnd_CI >= TNumStart_CI)
                {
                    for (int i = TNumStart_CI; i <= TNumEnd_CI; i++) dgvBatchInput.Rows[iRowIndex].Cells[i].Value = 0;
                }
            }
            catch { }   //Simple catch only required to prevent any error during addition of extra rows            
        }
        /// <summary>
        /// Joins one row's quantity columns into a single transaction-unit quantity, rounded to 5
        /// places, by converting whichever column is not in that unit. SetTransactionQty performs
        /// the reverse split.
        /// </summary>
        private double GetTotalTranQtyFromGrid(int iRowIndex)
        {                        
            double dQty = Convert.ToDouble(dgvBatchInput[QTY1_CI, iRowIndex].FormattedValue);
            double dQty2 = 0;
            if (colQtySecond.Visible)
            {
                dQty2 = Convert.ToDouble(dgvBatchInput[QTY2_CI, iRowIndex].FormattedValue);
                if (_sTranUnitName == _sSecondaryUnitName) dQty2 = GetQuantityInTranUnit(dQty2);
                else dQty = GetQuantityInTranUnit(dQty);
            }

            dQty = Math.Round(dQty + dQty2, 5);
            return dQty;
        }
        private void SetCalculateTotals()
        {
            // Sums quantities the same way as UpdateTotalValues, but always recomputes product
            // value and average rate and leaves the adjustment total alone; CellEndEdit refreshes
            // that total separately.
            double dQty = gDGV.GetDGVColumnSum(dgvBatchInput, QTY1_CI);
            double dQty2 = 0;
            if (colQtySecond.Visible)
            {
                dQty2 = gDGV.GetDGVColumnSum(dgvBatchInput, QTY2_CI);
                if (_sTranUnitName == _sSecondaryUnitName) dQty2 = GetQuantityInTranUnit(dQty2);
                else dQty = GetQuantityInTranUnit(dQty);
            }
            _dQtyTotal = Math.Round(dQty + dQty2, 5);
            lblQtyTotalAmount.Text = _dQtyTotal.ToString();

            _dProdValTotal = Math.Round(gDGV.GetDGVColumnSum(dgvBatchInput, AMT_CI), 2);
            lblProdValueTotal.Text = _dProdValTotal.ToString("0.00");
            if (_dQtyTotal != 0)
                lblAvgRateAmount.Text = (_dProdValTotal / _dQtyTotal).ToString("0.00");
            else
                lblAvgRateAmount.Text = "0.00";
        }

        #endregion

    }
}
