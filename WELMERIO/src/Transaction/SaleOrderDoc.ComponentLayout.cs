/*
 * Builds the sale order form's control tree and wires each control's events to handlers defined
 * elsewhere in the class. The form has a top banner of status labels, a navigation and action
 * button bar, header inputs, and a tab control holding the product grid and the additional-data
 * grid. A bottom bar shows totals and the save buttons. The action buttons and the input panels
 * start disabled or hidden, so other code must enable them before the user can edit. Layout is
 * suspended on every container before configuration and resumed only at the end.
 */
#region Using

using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;
using WELMERIO.Properties;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Class of Sale Order(Indent) Document.
    /// </summary>
    public partial class SaleOrderDoc : FormExtended
    {
        // ReSharper disable InconsistentNaming
        private Controls.Extended.TableLayoutPanelExtended tlpNetBal;
        /// <summary>
        /// Starts at "0.000" and sits in column 3 of tlpNetBal, right of its caption in column 2.
        /// </summary>
        private System.Windows.Forms.Label lblQtyTotal;
        private Controls.Extended.ButtonExtended cmdSavePrint;
        private Controls.Extended.CheckBoxExtended chkConfirmation;
        /// <summary>
        /// Starts both disabled and hidden, like cmdSavePrint, so both must be switched on before
        /// saving is possible.
        /// </summary>
        private Controls.Extended.ButtonExtended cmdSave;
        /// <summary>
        /// Has 13 columns. Column 8 (lblTopInfo) takes the 100% width, which pushes columns 0–7
        /// left and columns 9–12 right. The whole panel starts disabled.
        /// </summary>
        private Controls.Extended.TableLayoutPanelExtended tlpTopButtons;
        private Controls.Extended.ButtonExtended cmdVoucherPrintPreview;
        private Controls.Extended.ButtonExtended cmdReprintVoucher;
        private Controls.Extended.ButtonExtended cmdCancel;
        private System.Windows.Forms.Label lblTopInfo;
        private Controls.Extended.ButtonExtended cmdGoFirst;
        private Controls.Extended.ButtonExtended cmdGoPrev;
        private Controls.Extended.ButtonExtended cmdGoNext;
        private Controls.Extended.ButtonExtended cmdGoLast;
        private Controls.Extended.ButtonExtended cmdDelete;
        private Controls.Extended.ButtonExtended cmdFindTran;
        private Controls.Extended.ButtonExtended cmdEdit;
        private Controls.Extended.ButtonExtended cmdAdd;
        private System.Windows.Forms.Label lblNavigation;
        /// <summary>
        /// Holds 11 columns by 2 rows with a FixedSize grow style, so adding a control once all
        /// cells are taken throws instead of adding a row. txtRemarks spans 10 columns of row 1.
        /// </summary>
        private Controls.Extended.TableLayoutPanelExtended tlpTopInputs;
        private Controls.Extended.TextBoxExtended txtSaleDocRefCount;
        private System.Windows.Forms.Label lblCapSaleDocRef;
        private Controls.Custom.DateTimeWriterPicker dtpDelivery;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its Tag starts as "0", and Text2 and Text3 start as "0.00" and "0".
        /// </summary>
        private Controls.Custom.RComboBox rcmbPartyLedger;
        private System.Windows.Forms.Label lblPartyLedger;
        private System.Windows.Forms.Label lblDocNo;
        private Controls.Extended.TextBoxExtended txtDocNo;
        private System.Windows.Forms.Label lblDocDate;
        private Controls.Custom.DateTimeWriterPicker dtpDocDate;
        private System.Windows.Forms.Label lblRemarks;
        private Controls.Extended.TextBoxExtended txtRemarks;
        private System.Windows.Forms.CheckBox chkDocMarkClosed;
        /// <summary>
        /// Starts disabled, which also disables both tab pages and their grids.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tbpProductDetails;
        /// <summary>
        /// Hidden at creation and placed inside the product tab over the grid. It runs in virtual
        /// mode, so its list rows come through the RComboBoxVirtualDataGridViewSearch handler.
        /// </summary>
        private WELMERIO.Controls.Custom.RComboBox rcmbProducts;
        /// <summary>
        /// Its columns are added in this order, so column indexes run from colSL at 0 to colRowID
        /// at 8.
        /// </summary>
        private Controls.Extended.RDataGridView dgvProducts;
        private System.Windows.Forms.TabPage tbpAdditional;
        private System.Windows.Forms.Label lblDocUID;
        /// <summary>
        /// Keeps "0" in Tag while its Text shows "0.00".
        /// </summary>
        private System.Windows.Forms.Label lblEstimateAmount;
        private System.Windows.Forms.Label lblUpdatePartyGSTIN;
        private System.Windows.Forms.Label lblInvoiceType;
        private System.Windows.Forms.Label lblQtyTotalCaption;
        private System.Windows.Forms.ToolTip tooltipForm;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSL;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBarcodeSearch;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQty;
        private System.Windows.Forms.DataGridViewComboBoxColumn colUnitQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRowID;
        private System.Windows.Forms.Label lblEstimate;
        internal System.Windows.Forms.ContextMenuStrip ctxmnuProductDGV;
        internal System.Windows.Forms.ToolStripMenuItem tsmiProdDGVDelRow;
        private ToolStripMenuItem tsmiProdDGVExport;
        /// <summary>
        /// Created read-only, with no user row adding, deleting or resizing. Cells enter edit mode
        /// on focus once editing is allowed.
        /// </summary>
        private Controls.Extended.DataGridViewFormInput dgvfiAdditionalData;
        private ContextMenuStrip ctxmnuExport;
        private ToolStripMenuItem tsmiOtherDGVExport;
        internal ToolStripMenuItem tsmiProdDGVInsertRow;
        private ContextMenuStrip ctxmnuTab;
        private ToolStripMenuItem tsmiTabSkipSetting;
        internal ToolStripSeparator tsmiProdDGVSep1;
        private ToolStripSeparator tsmiProdDGVSep2;
        private ToolStripMenuItem tsmiProdGridColVisibleSkipSetting;
        /// <summary>
        /// No interval is set, so it ticks at the Timer default of 100 ms once enabled.
        /// </summary>
        private Timer tmrActivateForm;
        /// <summary>
        /// Only this worker and bgwLoadControlData report progress. The save, update and delete
        /// workers wire only DoWork and RunWorkerCompleted.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwStartupInit;
        /// <summary>
        /// Added to the form's Controls first, which gives it the top z-order above the docked
        /// panels.
        /// </summary>
        private WELMERIO.Controls.Custom.LoaderProgress ldrProgress;
        private System.ComponentModel.BackgroundWorker bgwLoadControlData;
        private System.ComponentModel.BackgroundWorker bgwSaveNewDoc;
        private System.ComponentModel.BackgroundWorker bgwUpdateDoc;
        private System.ComponentModel.BackgroundWorker bgwDeleteDoc;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private Controls.Extended.PanelExtended panBanner;
        /// <summary>
        /// Ticks every 200 ms when enabled.
        /// </summary>
        private System.Windows.Forms.Timer tmrReselectRowBarcode;
        private TableLayoutPanelExtended tlpTopBarBase;
        private Label lblPointOfSupply;
        /// <summary>
        /// Its visibility is read from Settings.Default.ShowTranDocID once, when the form is
        /// constructed.
        /// </summary>
        private Label lblDocIDDisplay;
        private PanelExtended pbLogo;
        private Label lblTranPeriodLockMsg;
        // ReSharper restore InconsistentNaming

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (SaleOrderDoc));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 =
                new System.Windows.Forms.DataGridViewCellStyle();
            tlpNetBal = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(components);
            lblQtyTotal = new System.Windows.Forms.Label();
            lblEstimateAmount = new System.Windows.Forms.Label();
            lblQtyTotalCaption = new System.Windows.Forms.Label();
            cmdSavePrint = new WELMERIO.Controls.Extended.ButtonExtended();
            lblDocUID = new System.Windows.Forms.Label();
            chkConfirmation = new WELMERIO.Controls.Extended.CheckBoxExtended();
            lblEstimate = new System.Windows.Forms.Label();
            cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            tlpTopButtons = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(components);
            cmdVoucherPrintPreview = new WELMERIO.Controls.Extended.ButtonExtended();
            cmdReprintVoucher = new WELMERIO.Controls.Extended.ButtonExtended();
            cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            lblTopInfo = new System.Windows.Forms.Label();
            cmdGoFirst = new WELMERIO.Controls.Extended.ButtonExtended();
            cmdGoPrev = new WELMERIO.Controls.Extended.ButtonExtended();
            cmdGoNext = new WELMERIO.Controls.Extended.ButtonExtended();
            cmdGoLast = new WELMERIO.Controls.Extended.ButtonExtended();
            cmdDelete = new WELMERIO.Controls.Extended.ButtonExtended();
            cmdFindTran = new WELMERIO.Controls.Extended.ButtonExtended();
            cmdEdit = new WELMERIO.Controls.Extended.ButtonExtended();
            cmdAdd = new WELMERIO.Controls.Extended.ButtonExtended();
            lblNavigation = new System.Windows.Forms.Label();
            tlpTopInputs = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(components);
            txtSaleDocRefCount = new WELMERIO.Controls.Extended.TextBoxExtended();
            lblCapSaleDocRef = new System.Windows.Forms.Label();
            dtpDelivery = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            label1 = new System.Windows.Forms.Label();
            rcmbPartyLedger = new WELMERIO.Controls.Custom.RComboBox();
            lblPartyLedger = new System.Windows.Forms.Label();
            lblDocNo = new System.Windows.Forms.Label();
            txtDocNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            lblDocDate = new System.Windows.Forms.Label();
            dtpDocDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            lblRemarks = new System.Windows.Forms.Label();
            txtRemarks = new WELMERIO.Controls.Extended.TextBoxExtended();
            chkDocMarkClosed = new System.Windows.Forms.CheckBox();
            tabControl = new System.Windows.Forms.TabControl();
            ctxmnuTab = new System.Windows.Forms.ContextMenuStrip(components);
            tsmiTabSkipSetting = new System.Windows.Forms.ToolStripMenuItem();
            tbpProductDetails = new System.Windows.Forms.TabPage();
            rcmbProducts = new WELMERIO.Controls.Custom.RComboBox();
            dgvProducts = new WELMERIO.Controls.Extended.RDataGridView();
            colSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colBarcodeSearch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colUnitQty = new System.Windows.Forms.DataGridViewComboBoxColumn();
            colRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colProductValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colRowID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ctxmnuProductDGV = new System.Windows.Forms.ContextMenuStrip(components);
            tsmiProdDGVInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            tsmiProdDGVDelRow = new System.Windows.Forms.ToolStripMenuItem();
            tsmiProdDGVSep1 = new System.Windows.Forms.ToolStripSeparator();
            tsmiProdDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            tsmiProdDGVSep2 = new System.Windows.Forms.ToolStripSeparator();
            tsmiProdGridColVisibleSkipSetting = new System.Windows.Forms.ToolStripMenuItem();
            tbpAdditional = new System.Windows.Forms.TabPage();
            dgvfiAdditionalData = new WELMERIO.Controls.Extended.DataGridViewFormInput();
            ctxmnuExport = new System.Windows.Forms.ContextMenuStrip(components);
            tsmiOtherDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            tooltipForm = new System.Windows.Forms.ToolTip(components);
            tmrActivateForm = new System.Windows.Forms.Timer(components);
            bgwStartupInit = new System.ComponentModel.BackgroundWorker();
            ldrProgress = new WELMERIO.Controls.Custom.LoaderProgress();
            bgwLoadControlData = new System.ComponentModel.BackgroundWorker();
            bgwSaveNewDoc = new System.ComponentModel.BackgroundWorker();
            bgwUpdateDoc = new System.ComponentModel.BackgroundWorker();
            bgwDeleteDoc = new System.ComponentModel.BackgroundWorker();
            preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(components);
            panBanner = new WELMERIO.Controls.Extended.PanelExtended(components);
            tmrReselectRowBarcode = new System.Windows.Forms.Timer(components);
            tlpTopBarBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(components);
            lblPointOfSupply = new System.Windows.Forms.Label();
            lblDocIDDisplay = new System.Windows.Forms.Label();
            pbLogo = new WELMERIO.Controls.Extended.PanelExtended(components);
            lblTranPeriodLockMsg = new System.Windows.Forms.Label();
            lblUpdatePartyGSTIN = new System.Windows.Forms.Label();
            lblInvoiceType = new System.Windows.Forms.Label();
            tlpNetBal.SuspendLayout();
            tlpTopButtons.SuspendLayout();
            tlpTopInputs.SuspendLayout();
            tabControl.SuspendLayout();
            ctxmnuTab.SuspendLayout();
            tbpProductDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (dgvProducts)).BeginInit();
            ctxmnuProductDGV.SuspendLayout();
            tbpAdditional.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (dgvfiAdditionalData)).BeginInit();
            ctxmnuExport.SuspendLayout();
            panBanner.SuspendLayout();
            tlpTopBarBase.SuspendLayout();
            SuspendLayout();
            // 
            // tlpNetBal
            // 
            tlpNetBal.ColumnCount = 8;
            tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                100F));
            tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpNetBal.Controls.Add(lblQtyTotal, 3, 0);
            tlpNetBal.Controls.Add(lblEstimateAmount, 5, 0);
            tlpNetBal.Controls.Add(lblQtyTotalCaption, 2, 0);
            tlpNetBal.Controls.Add(cmdSavePrint, 7, 0);
            tlpNetBal.Controls.Add(lblDocUID, 1, 0);
            tlpNetBal.Controls.Add(chkConfirmation, 0, 0);
            tlpNetBal.Controls.Add(lblEstimate, 4, 0);
            tlpNetBal.Controls.Add(cmdSave, 6, 0);
            tlpNetBal.Dock = System.Windows.Forms.DockStyle.Bottom;
            tlpNetBal.Location = new System.Drawing.Point(0, 420);
            tlpNetBal.Name = "tlpNetBal";
            tlpNetBal.RowCount = 1;
            tlpNetBal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpNetBal.Size = new System.Drawing.Size(984, 31);
            tlpNetBal.TabIndex = 4;
            // 
            // lblQtyTotal
            // 
            lblQtyTotal.AutoSize = true;
            lblQtyTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            lblQtyTotal.ForeColor = System.Drawing.Color.Olive;
            lblQtyTotal.Location = new System.Drawing.Point(538, 0);
            lblQtyTotal.MinimumSize = new System.Drawing.Size(50, 26);
            lblQtyTotal.Name = "lblQtyTotal";
            lblQtyTotal.Size = new System.Drawing.Size(50, 31);
            lblQtyTotal.TabIndex = 3;
            lblQtyTotal.Text = "0.000";
            lblQtyTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblEstimateAmount
            // 
            lblEstimateAmount.AutoSize = true;
            lblEstimateAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblEstimateAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            lblEstimateAmount.Location = new System.Drawing.Point(647, 0);
            lblEstimateAmount.MinimumSize = new System.Drawing.Size(139, 31);
            lblEstimateAmount.Name = "lblEstimateAmount";
            lblEstimateAmount.Size = new System.Drawing.Size(139, 31);
            lblEstimateAmount.TabIndex = 5;
            lblEstimateAmount.Tag = "0";
            lblEstimateAmount.Text = "0.00";
            lblEstimateAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tooltipForm.SetToolTip(lblEstimateAmount, "Estimated Order Amount");
            // 
            // lblQtyTotalCaption
            // 
            lblQtyTotalCaption.AutoSize = true;
            lblQtyTotalCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            lblQtyTotalCaption.ForeColor = System.Drawing.Color.Olive;
            lblQtyTotalCaption.Location = new System.Drawing.Point(91, 0);
            lblQtyTotalCaption.Name = "lblQtyTotalCaption";
            lblQtyTotalCaption.Size = new System.Drawing.Size(441, 31);
            lblQtyTotalCaption.TabIndex = 2;
            lblQtyTotalCaption.Text = "Qty. Total";
            lblQtyTotalCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdSavePrint
            // 
            cmdSavePrint.Dock = System.Windows.Forms.DockStyle.Fill;
            cmdSavePrint.Enabled = false;
            cmdSavePrint.Image = WELMERIO.Properties.Resources.SavePrint16;
            cmdSavePrint.Location = new System.Drawing.Point(888, 3);
            cmdSavePrint.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            cmdSavePrint.Name = "cmdSavePrint";
            cmdSavePrint.Size = new System.Drawing.Size(90, 25);
            cmdSavePrint.TabIndex = 7;
            cmdSavePrint.Text = "&Print [F11]";
            cmdSavePrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            tooltipForm.SetToolTip(cmdSavePrint, "Save the current document and prints Barcode [F11 or Ctrl+P]");
            cmdSavePrint.UseVisualStyleBackColor = true;
            cmdSavePrint.Visible = false;
            cmdSavePrint.Click += new System.EventHandler(cmdSavePrint_Click);
            // 
            // lblDocUID
            // 
            lblDocUID.AutoSize = true;
            lblDocUID.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDocUID.ForeColor = System.Drawing.Color.DimGray;
            lblDocUID.Location = new System.Drawing.Point(56, 0);
            lblDocUID.Name = "lblDocUID";
            lblDocUID.Size = new System.Drawing.Size(29, 31);
            lblDocUID.TabIndex = 1;
            lblDocUID.Text = "User";
            lblDocUID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tooltipForm.SetToolTip(lblDocUID, "Document User (Creator / Modifier)");
            // 
            // chkConfirmation
            // 
            chkConfirmation.AutoSize = true;
            chkConfirmation.Checked = true;
            chkConfirmation.CheckState = System.Windows.Forms.CheckState.Checked;
            chkConfirmation.Dock = System.Windows.Forms.DockStyle.Fill;
            chkConfirmation.Location = new System.Drawing.Point(3, 3);
            chkConfirmation.Name = "chkConfirmation";
            chkConfirmation.Size = new System.Drawing.Size(47, 25);
            chkConfirmation.TabIndex = 0;
            chkConfirmation.Text = "Alert";
            tooltipForm.SetToolTip(chkConfirmation, "Enable / Disable Alert Dialog");
            chkConfirmation.UseVisualStyleBackColor = true;
            // 
            // lblEstimate
            // 
            lblEstimate.AutoSize = true;
            lblEstimate.Dock = System.Windows.Forms.DockStyle.Fill;
            lblEstimate.Location = new System.Drawing.Point(594, 0);
            lblEstimate.Name = "lblEstimate";
            lblEstimate.Size = new System.Drawing.Size(47, 31);
            lblEstimate.TabIndex = 4;
            lblEstimate.Text = "Estimate";
            lblEstimate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdSave
            // 
            cmdSave.Dock = System.Windows.Forms.DockStyle.Fill;
            cmdSave.Enabled = false;
            cmdSave.Image = WELMERIO.Properties.Resources.Save16;
            cmdSave.Location = new System.Drawing.Point(792, 3);
            cmdSave.Name = "cmdSave";
            cmdSave.Size = new System.Drawing.Size(90, 25);
            cmdSave.TabIndex = 6;
            cmdSave.Tag = "Save";
            cmdSave.Text = "&Save [F10]";
            cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            tooltipForm.SetToolTip(cmdSave, "Save the current document [F10 or Ctrl+S]");
            cmdSave.UseVisualStyleBackColor = true;
            cmdSave.Visible = false;
            cmdSave.Click += new System.EventHandler(cmdSave_Click);
            // 
            // tlpTopButtons
            // 
            tlpTopButtons.ColumnCount = 13;
            tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                100F));
            tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopButtons.Controls.Add(cmdVoucherPrintPreview, 6, 0);
            tlpTopButtons.Controls.Add(cmdReprintVoucher, 7, 0);
            tlpTopButtons.Controls.Add(cmdCancel, 12, 0);
            tlpTopButtons.Controls.Add(lblTopInfo, 8, 0);
            tlpTopButtons.Controls.Add(cmdGoFirst, 0, 0);
            tlpTopButtons.Controls.Add(cmdGoPrev, 1, 0);
            tlpTopButtons.Controls.Add(cmdGoNext, 3, 0);
            tlpTopButtons.Controls.Add(cmdGoLast, 4, 0);
            tlpTopButtons.Controls.Add(cmdDelete, 11, 0);
            tlpTopButtons.Controls.Add(cmdFindTran, 5, 0);
            tlpTopButtons.Controls.Add(cmdEdit, 10, 0);
            tlpTopButtons.Controls.Add(cmdAdd, 9, 0);
            tlpTopButtons.Controls.Add(lblNavigation, 2, 0);
            tlpTopButtons.Dock = System.Windows.Forms.DockStyle.Top;
            tlpTopButtons.Enabled = false;
            tlpTopButtons.Location = new System.Drawing.Point(0, 38);
            tlpTopButtons.Name = "tlpTopButtons";
            tlpTopButtons.RowCount = 1;
            tlpTopButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpTopButtons.Size = new System.Drawing.Size(984, 32);
            tlpTopButtons.TabIndex = 0;
            // 
            // cmdVoucherPrintPreview
            // 
            cmdVoucherPrintPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            cmdVoucherPrintPreview.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (2)));
            cmdVoucherPrintPreview.Location = new System.Drawing.Point(263, 3);
            cmdVoucherPrintPreview.Name = "cmdVoucherPrintPreview";
            cmdVoucherPrintPreview.Size = new System.Drawing.Size(26, 27);
            cmdVoucherPrintPreview.TabIndex = 6;
            cmdVoucherPrintPreview.Text = "\u009D";
            tooltipForm.SetToolTip(cmdVoucherPrintPreview, "Voucher Print Preview");
            cmdVoucherPrintPreview.UseVisualStyleBackColor = true;
            cmdVoucherPrintPreview.Click += new System.EventHandler(cmdVoucherPrintPreview_Click);
            // 
            // cmdReprintVoucher
            // 
            cmdReprintVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            cmdReprintVoucher.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (2)));
            cmdReprintVoucher.Location = new System.Drawing.Point(295, 3);
            cmdReprintVoucher.Name = "cmdReprintVoucher";
            cmdReprintVoucher.Size = new System.Drawing.Size(26, 27);
            cmdReprintVoucher.TabIndex = 7;
            cmdReprintVoucher.Text = "\u00CA";
            tooltipForm.SetToolTip(cmdReprintVoucher, "Prints Voucher for the current document [Ctrl+P]");
            cmdReprintVoucher.UseVisualStyleBackColor = true;
            cmdReprintVoucher.Visible = false;
            cmdReprintVoucher.Click += new System.EventHandler(cmdReprintVoucher_Click);
            // 
            // cmdCancel
            // 
            cmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            cmdCancel.Enabled = false;
            cmdCancel.Location = new System.Drawing.Point(931, 3);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(50, 27);
            cmdCancel.TabIndex = 12;
            cmdCancel.Text = "Cancel";
            tooltipForm.SetToolTip(cmdCancel, "Cancel current operation and switch to View Document mode");
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.Visible = false;
            cmdCancel.Click += new System.EventHandler(cmdCancel_Click);
            // 
            // lblTopInfo
            // 
            lblTopInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            lblTopInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblTopInfo.ForeColor = System.Drawing.Color.DarkGoldenrod;
            lblTopInfo.Location = new System.Drawing.Point(327, 0);
            lblTopInfo.Name = "lblTopInfo";
            lblTopInfo.Size = new System.Drawing.Size(385, 33);
            lblTopInfo.TabIndex = 8;
            lblTopInfo.Text = "Sale Order Doc - Read";
            lblTopInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdGoFirst
            // 
            cmdGoFirst.Dock = System.Windows.Forms.DockStyle.Fill;
            cmdGoFirst.Font = new System.Drawing.Font("Webdings", 11.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (2)));
            cmdGoFirst.Location = new System.Drawing.Point(3, 3);
            cmdGoFirst.Name = "cmdGoFirst";
            cmdGoFirst.Size = new System.Drawing.Size(26, 27);
            cmdGoFirst.TabIndex = 0;
            cmdGoFirst.Text = "9";
            cmdGoFirst.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            tooltipForm.SetToolTip(cmdGoFirst, "Go to First Document [Shift+Home]");
            cmdGoFirst.UseVisualStyleBackColor = true;
            cmdGoFirst.Click += new System.EventHandler(cmdGoFirst_Click);
            // 
            // cmdGoPrev
            // 
            cmdGoPrev.Dock = System.Windows.Forms.DockStyle.Fill;
            cmdGoPrev.Font = new System.Drawing.Font("Webdings", 11.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (2)));
            cmdGoPrev.Location = new System.Drawing.Point(35, 3);
            cmdGoPrev.Name = "cmdGoPrev";
            cmdGoPrev.Size = new System.Drawing.Size(26, 27);
            cmdGoPrev.TabIndex = 1;
            cmdGoPrev.Text = "3";
            tooltipForm.SetToolTip(cmdGoPrev, "Go to Previous Document [Shift+PageUp]");
            cmdGoPrev.UseVisualStyleBackColor = true;
            cmdGoPrev.Click += new System.EventHandler(cmdGoPrev_Click);
            // 
            // cmdGoNext
            // 
            cmdGoNext.Dock = System.Windows.Forms.DockStyle.Fill;
            cmdGoNext.Font = new System.Drawing.Font("Webdings", 11.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (2)));
            cmdGoNext.Location = new System.Drawing.Point(167, 3);
            cmdGoNext.Name = "cmdGoNext";
            cmdGoNext.Size = new System.Drawing.Size(26, 27);
            cmdGoNext.TabIndex = 3;
            cmdGoNext.Text = "4";
            tooltipForm.SetToolTip(cmdGoNext, "Go to Next Document [Shift+PageDown]");
            cmdGoNext.UseVisualStyleBackColor = true;
            cmdGoNext.Click += new System.EventHandler(cmdGoNext_Click);
            // 
            // cmdGoLast
            // 
            cmdGoLast.Dock = System.Windows.Forms.DockStyle.Fill;
            cmdGoLast.Font = new System.Drawing.Font("Webdings", 11.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (2)));
            cmdGoLast.Location = new System.Drawing.Point(199, 3);
            cmdGoLast.Name = "cmdGoLast";
            cmdGoLast.Size = new System.Drawing.Size(26, 27);
            cmdGoLast.TabIndex = 4;
            cmdGoLast.Text = ":";
            tooltipForm.SetToolTip(cmdGoLast, "Go to Last Document [Shift+End]");
            cmdGoLast.UseVisualStyleBackColor = true;
            cmdGoLast.Click += new System.EventHandler(cmdGoLast_Click);
            // 
            // cmdDelete
            // 
            cmdDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            cmdDelete.Enabled = false;
            cmdDelete.Image = WELMERIO.Properties.Resources.Delete16;
            cmdDelete.Location = new System.Drawing.Point(860, 3);
            cmdDelete.Name = "cmdDelete";
            cmdDelete.Size = new System.Drawing.Size(65, 27);
            cmdDelete.TabIndex = 11;
            cmdDelete.Text = "&Delete";
            cmdDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            tooltipForm.SetToolTip(cmdDelete, "Delete Current Document [Alt+D]");
            cmdDelete.UseVisualStyleBackColor = true;
            cmdDelete.Visible = false;
            cmdDelete.Click += new System.EventHandler(cmdDelete_Click);
            // 
            // cmdFindTran
            // 
            cmdFindTran.Dock = System.Windows.Forms.DockStyle.Fill;
            cmdFindTran.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (2)));
            cmdFindTran.Location = new System.Drawing.Point(231, 3);
            cmdFindTran.Name = "cmdFindTran";
            cmdFindTran.Size = new System.Drawing.Size(26, 27);
            cmdFindTran.TabIndex = 5;
            cmdFindTran.Text = "N";
            tooltipForm.SetToolTip(cmdFindTran, "Find Document [Ctrl+F]");
            cmdFindTran.UseVisualStyleBackColor = true;
            cmdFindTran.Click += new System.EventHandler(cmdFindTran_Click);
            // 
            // cmdEdit
            // 
            cmdEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            cmdEdit.Enabled = false;
            cmdEdit.Image = WELMERIO.Properties.Resources.Edit16;
            cmdEdit.Location = new System.Drawing.Point(789, 3);
            cmdEdit.Name = "cmdEdit";
            cmdEdit.Size = new System.Drawing.Size(65, 27);
            cmdEdit.TabIndex = 10;
            cmdEdit.Text = "&Edit";
            cmdEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            tooltipForm.SetToolTip(cmdEdit, "Edit Current Document [Alt+E]");
            cmdEdit.UseVisualStyleBackColor = true;
            cmdEdit.Visible = false;
            cmdEdit.Click += new System.EventHandler(cmdEdit_Click);
            // 
            // cmdAdd
            // 
            cmdAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            cmdAdd.Enabled = false;
            cmdAdd.Image = WELMERIO.Properties.Resources.Add16;
            cmdAdd.Location = new System.Drawing.Point(718, 3);
            cmdAdd.Name = "cmdAdd";
            cmdAdd.Size = new System.Drawing.Size(65, 27);
            cmdAdd.TabIndex = 9;
            cmdAdd.Text = "&Add";
            cmdAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            tooltipForm.SetToolTip(cmdAdd, "Add New Document [Alt+A]");
            cmdAdd.UseVisualStyleBackColor = true;
            cmdAdd.Visible = false;
            cmdAdd.Click += new System.EventHandler(cmdAdd_Click);
            // 
            // lblNavigation
            // 
            lblNavigation.AutoSize = true;
            lblNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            lblNavigation.Location = new System.Drawing.Point(67, 0);
            lblNavigation.MinimumSize = new System.Drawing.Size(94, 33);
            lblNavigation.Name = "lblNavigation";
            lblNavigation.Size = new System.Drawing.Size(94, 33);
            lblNavigation.TabIndex = 2;
            lblNavigation.Text = "No Record Found";
            lblNavigation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpTopInputs
            // 
            tlpTopInputs.ColumnCount = 11;
            tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                100F));
            tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopInputs.Controls.Add(txtSaleDocRefCount, 5, 0);
            tlpTopInputs.Controls.Add(lblCapSaleDocRef, 4, 0);
            tlpTopInputs.Controls.Add(dtpDelivery, 9, 0);
            tlpTopInputs.Controls.Add(label1, 8, 0);
            tlpTopInputs.Controls.Add(rcmbPartyLedger, 7, 0);
            tlpTopInputs.Controls.Add(lblPartyLedger, 6, 0);
            tlpTopInputs.Controls.Add(lblDocNo, 0, 0);
            tlpTopInputs.Controls.Add(txtDocNo, 1, 0);
            tlpTopInputs.Controls.Add(lblDocDate, 2, 0);
            tlpTopInputs.Controls.Add(dtpDocDate, 3, 0);
            tlpTopInputs.Controls.Add(lblRemarks, 0, 1);
            tlpTopInputs.Controls.Add(txtRemarks, 1, 1);
            tlpTopInputs.Controls.Add(chkDocMarkClosed, 10, 0);
            tlpTopInputs.Dock = System.Windows.Forms.DockStyle.Top;
            tlpTopInputs.Enabled = false;
            tlpTopInputs.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            tlpTopInputs.Location = new System.Drawing.Point(0, 70);
            tlpTopInputs.Name = "tlpTopInputs";
            tlpTopInputs.RowCount = 2;
            tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpTopInputs.Size = new System.Drawing.Size(984, 53);
            tlpTopInputs.TabIndex = 1;
            // 
            // txtSaleDocRefCount
            // 
            txtSaleDocRefCount.Enabled = false;
            txtSaleDocRefCount.Location = new System.Drawing.Point(405, 3);
            txtSaleDocRefCount.MinimumSize = new System.Drawing.Size(95, 20);
            txtSaleDocRefCount.Name = "txtSaleDocRefCount";
            txtSaleDocRefCount.ReadOnly = true;
            txtSaleDocRefCount.Size = new System.Drawing.Size(95, 20);
            txtSaleDocRefCount.TabIndex = 5;
            txtSaleDocRefCount.KeyDown += new System.Windows.Forms.KeyEventHandler(TopInputControls_SelectNext);
            // 
            // lblCapSaleDocRef
            // 
            lblCapSaleDocRef.AutoSize = true;
            lblCapSaleDocRef.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCapSaleDocRef.Location = new System.Drawing.Point(322, 0);
            lblCapSaleDocRef.Name = "lblCapSaleDocRef";
            lblCapSaleDocRef.Size = new System.Drawing.Size(77, 28);
            lblCapSaleDocRef.TabIndex = 4;
            lblCapSaleDocRef.Text = "Sale Doc. Ref.";
            lblCapSaleDocRef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDelivery
            // 
            dtpDelivery.Location = new System.Drawing.Point(781, 3);
            dtpDelivery.MinimumSize = new System.Drawing.Size(95, 20);
            dtpDelivery.Name = "dtpDelivery";
            dtpDelivery.ReadOnly = true;
            dtpDelivery.Size = new System.Drawing.Size(95, 20);
            dtpDelivery.TabIndex = 9;
            dtpDelivery.KeyDown += new System.Windows.Forms.KeyEventHandler(TopInputControls_SelectNext);
            // 
            // label1
            // 
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(720, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(55, 28);
            label1.TabIndex = 8;
            label1.Text = "Deli&very";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rcmbPartyLedger
            // 
            rcmbPartyLedger.AutoLayoutPersistChange = true;
            rcmbPartyLedger.AutoSearchEnabled = true;
            rcmbPartyLedger.AutoSize = true;
            rcmbPartyLedger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            rcmbPartyLedger.DefaultInvisibleColumns =
                ((System.Collections.Generic.List<int>) (resources.GetObject("rcmbPartyLedger.DefaultInvisibleColumns")));
            rcmbPartyLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            rcmbPartyLedger.Field1WidthSize = 65F;
            rcmbPartyLedger.Field2WidthSize = 45F;
            rcmbPartyLedger.Field3WidthSize = 0F;
            rcmbPartyLedger.Field3WidthSizeType = System.Windows.Forms.SizeType.Absolute;
            rcmbPartyLedger.InsertButtonText = "New Party [F11]";
            rcmbPartyLedger.Location = new System.Drawing.Point(567, 3);
            rcmbPartyLedger.Name = "rcmbPartyLedger";
            rcmbPartyLedger.Padding = new System.Windows.Forms.Padding(1);
            rcmbPartyLedger.ShowDetailsButton = false;
            rcmbPartyLedger.Size = new System.Drawing.Size(147, 22);
            rcmbPartyLedger.TabIndex = 7;
            rcmbPartyLedger.Tag = "0";
            rcmbPartyLedger.TagObject = null;
            rcmbPartyLedger.Text1 = "A/C";
            rcmbPartyLedger.Text2 = "0.00";
            rcmbPartyLedger.Text3 = "0";
            rcmbPartyLedger.TotalFieldsVisible = 2;
            rcmbPartyLedger.RComboBoxInsertButtonClick += new System.EventHandler(rcmbPartyLedger_RComboBoxInsertButtonClick);
            rcmbPartyLedger.RComboBoxOptionsButtonClick += new System.EventHandler(rcmbPartyLedger_RComboBoxFilterOptionClicked);
            rcmbPartyLedger.RComboBoxListSelected += new System.EventHandler(rcmbPartyLedger_RComboBoxListSelected);
            rcmbPartyLedger.RComboBoxFilterOptionClicked += new System.EventHandler<WELMERIO.Controls.Custom.FilterOption>(rcmbPartyLedger_RComboBoxOptionsButtonClick);
            rcmbPartyLedger.Enter += new System.EventHandler(rcmbPartyLedger_Enter);
            rcmbPartyLedger.KeyDown += new System.Windows.Forms.KeyEventHandler(rcmbPartyLedger_KeyDown);
            // 
            // lblPartyLedger
            // 
            lblPartyLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPartyLedger.Location = new System.Drawing.Point(506, 0);
            lblPartyLedger.Name = "lblPartyLedger";
            lblPartyLedger.Size = new System.Drawing.Size(55, 28);
            lblPartyLedger.TabIndex = 6;
            lblPartyLedger.Text = "Part&y";
            lblPartyLedger.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDocNo
            // 
            lblDocNo.AutoSize = true;
            lblDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDocNo.Location = new System.Drawing.Point(3, 0);
            lblDocNo.Name = "lblDocNo";
            lblDocNo.Size = new System.Drawing.Size(50, 28);
            lblDocNo.TabIndex = 0;
            lblDocNo.Text = "Doc. &No.";
            lblDocNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tooltipForm.SetToolTip(lblDocNo, "Document Number");
            // 
            // txtDocNo
            // 
            txtDocNo.Location = new System.Drawing.Point(59, 3);
            txtDocNo.MinimumSize = new System.Drawing.Size(95, 20);
            txtDocNo.Name = "txtDocNo";
            txtDocNo.ReadOnly = true;
            txtDocNo.Size = new System.Drawing.Size(95, 20);
            txtDocNo.TabIndex = 1;
            txtDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(TopInputControls_SelectNext);
            // 
            // lblDocDate
            // 
            lblDocDate.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDocDate.Location = new System.Drawing.Point(160, 0);
            lblDocDate.Name = "lblDocDate";
            lblDocDate.Size = new System.Drawing.Size(55, 28);
            lblDocDate.TabIndex = 2;
            lblDocDate.Text = "Da&te";
            lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDocDate
            // 
            dtpDocDate.Location = new System.Drawing.Point(221, 3);
            dtpDocDate.MinimumSize = new System.Drawing.Size(95, 20);
            dtpDocDate.Name = "dtpDocDate";
            dtpDocDate.ReadOnly = true;
            dtpDocDate.Size = new System.Drawing.Size(95, 20);
            dtpDocDate.TabIndex = 3;
            dtpDocDate.ValueChanged += new System.EventHandler(dtpDocDate_ValueChanged);
            dtpDocDate.KeyDown += new System.Windows.Forms.KeyEventHandler(TopInputControls_SelectNext);
            // 
            // lblRemarks
            // 
            lblRemarks.AutoSize = true;
            lblRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            lblRemarks.Location = new System.Drawing.Point(3, 28);
            lblRemarks.Name = "lblRemarks";
            lblRemarks.Size = new System.Drawing.Size(50, 26);
            lblRemarks.TabIndex = 11;
            lblRemarks.Text = "Remar&ks";
            lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRemarks
            // 
            txtRemarks.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            txtRemarks.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            tlpTopInputs.SetColumnSpan(txtRemarks, 10);
            txtRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            txtRemarks.Location = new System.Drawing.Point(59, 31);
            txtRemarks.MaxLength = 255;
            txtRemarks.Name = "txtRemarks";
            txtRemarks.Size = new System.Drawing.Size(922, 20);
            txtRemarks.TabIndex = 12;
            txtRemarks.TrimTextOnLeave = true;
            txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(txtRemarks_KeyDown);
            // 
            // chkDocMarkClosed
            // 
            chkDocMarkClosed.AutoSize = true;
            chkDocMarkClosed.Dock = System.Windows.Forms.DockStyle.Fill;
            chkDocMarkClosed.Location = new System.Drawing.Point(882, 3);
            chkDocMarkClosed.Name = "chkDocMarkClosed";
            chkDocMarkClosed.Size = new System.Drawing.Size(99, 22);
            chkDocMarkClosed.TabIndex = 10;
            chkDocMarkClosed.Text = "Mark as Closed";
            tooltipForm.SetToolTip(chkDocMarkClosed, "If marked closed this document will not be available in challan or bill");
            chkDocMarkClosed.UseVisualStyleBackColor = true;
            chkDocMarkClosed.KeyDown += new System.Windows.Forms.KeyEventHandler(TopInputControls_SelectNext);
            // 
            // tabControl
            // 
            tabControl.ContextMenuStrip = ctxmnuTab;
            tabControl.Controls.Add(tbpProductDetails);
            tabControl.Controls.Add(tbpAdditional);
            tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl.Enabled = false;
            tabControl.Location = new System.Drawing.Point(0, 123);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.ShowToolTips = true;
            tabControl.Size = new System.Drawing.Size(984, 297);
            tabControl.TabIndex = 0;
            tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(tabControl_Selected);
            // 
            // ctxmnuTab
            // 
            ctxmnuTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {tsmiTabSkipSetting});
            ctxmnuTab.Name = "ctxmnuTab";
            ctxmnuTab.Size = new System.Drawing.Size(159, 26);
            // 
            // tsmiTabSkipSetting
            // 
            tsmiTabSkipSetting.Name = "tsmiTabSkipSetting";
            tsmiTabSkipSetting.Size = new System.Drawing.Size(158, 22);
            tsmiTabSkipSetting.Text = "Tab Skip Setting";
            tsmiTabSkipSetting.Click += new System.EventHandler(tsmiTabSkipSetting_Click);
            // 
            // tbpProductDetails
            // 
            tbpProductDetails.Controls.Add(rcmbProducts);
            tbpProductDetails.Controls.Add(dgvProducts);
            tbpProductDetails.Location = new System.Drawing.Point(4, 22);
            tbpProductDetails.Name = "tbpProductDetails";
            tbpProductDetails.Padding = new System.Windows.Forms.Padding(3);
            tbpProductDetails.Size = new System.Drawing.Size(976, 271);
            tbpProductDetails.TabIndex = 0;
            tbpProductDetails.Text = "Product Details [F6]";
            tbpProductDetails.ToolTipText = "Transaction Product";
            // 
            // rcmbProducts
            // 
            rcmbProducts.AutoLayoutPersistChange = true;
            rcmbProducts.AutoSearchEnabled = true;
            rcmbProducts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            rcmbProducts.DefaultInvisibleColumns =
                ((System.Collections.Generic.List<int>) (resources.GetObject("rcmbProducts.DefaultInvisibleColumns")));
            rcmbProducts.Location = new System.Drawing.Point(55, 45);
            rcmbProducts.Name = "rcmbProducts";
            rcmbProducts.Padding = new System.Windows.Forms.Padding(1);
            rcmbProducts.ShowDetailsButton = false;
            rcmbProducts.Size = new System.Drawing.Size(196, 20);
            rcmbProducts.TabIndex = 1;
            rcmbProducts.TagObject = null;
            rcmbProducts.TotalFieldsVisible = 1;
            rcmbProducts.VirtualMode = true;
            rcmbProducts.Visible = false;
            rcmbProducts.RComboBoxInsertButtonClick += new System.EventHandler(rcmbProducts_RComboBoxInsertButtonClick);
            rcmbProducts.RComboBoxOptionsButtonClick += new System.EventHandler(rcmbProducts_RComboBoxOptionsButtonClick);
            rcmbProducts.RComboBoxListSelected += new System.EventHandler(rcmbProducts_RComboBoxListSelected);
            rcmbProducts.RComboBoxListClosedUnselected += new System.EventHandler(rcmbProducts_RComboBoxListClosedUnselected);
            rcmbProducts.RComboBoxVirtualDataGridViewSearch += new System.EventHandler<WELMERIO.Controls.Custom.VirtualGridViewSearchEventArgs>(rcmbProducts_RComboBoxVirtualDataGridViewSearch);
            // 
            // dgvProducts
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dgvProducts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvProducts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {colSL, colBarcodeSearch,
                colProduct, colQty, colUnitQty, colRate,
                colProductValue, colDescription, colRowID});
            dgvProducts.ContextMenuStrip = ctxmnuProductDGV;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvProducts.DefaultCellStyle = dataGridViewCellStyle2;
            dgvProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvProducts.Location = new System.Drawing.Point(3, 3);
            dgvProducts.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            dgvProducts.Name = "dgvProducts";
            dgvProducts.RowHeadersVisible = false;
            dgvProducts.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            dgvProducts.Size = new System.Drawing.Size(970, 265);
            dgvProducts.TabIndex = 0;
            dgvProducts.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(dgvProducts_CellBeginEdit);
            dgvProducts.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvProducts_CellEndEdit);
            dgvProducts.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(dgvProducts_CellEnter);
            dgvProducts.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(DGV_MyItemComboIssueResolve_CellValidating);
            dgvProducts.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(dgvProducts_CellValueChanged);
            dgvProducts.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvProducts_DataError);
            dgvProducts.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(dgvProducts_RowsAdded);
            dgvProducts.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvProducts_KeyDown);
            // 
            // colSL
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            colSL.DefaultCellStyle = dataGridViewCellStyle3;
            colSL.HeaderText = "SL.";
            colSL.MinimumWidth = 25;
            colSL.Name = "colSL";
            colSL.ReadOnly = true;
            colSL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colSL.ToolTipText = "Serial No.";
            colSL.Width = 25;
            // 
            // colBarcodeSearch
            // 
            colBarcodeSearch.HeaderText = "Barcode";
            colBarcodeSearch.MaxInputLength = 30;
            colBarcodeSearch.MinimumWidth = 55;
            colBarcodeSearch.Name = "colBarcodeSearch";
            colBarcodeSearch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colBarcodeSearch.ToolTipText = "Select Product by Barcode input";
            colBarcodeSearch.Width = 60;
            // 
            // colProduct
            // 
            colProduct.HeaderText = "Product";
            colProduct.MinimumWidth = 150;
            colProduct.Name = "colProduct";
            colProduct.ReadOnly = true;
            colProduct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colProduct.ToolTipText = "Purchasable Products";
            colProduct.Width = 200;
            // 
            // colQty
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.ForestGreen;
            colQty.DefaultCellStyle = dataGridViewCellStyle4;
            colQty.HeaderText = "Quantity";
            colQty.MaxInputLength = 15;
            colQty.MinimumWidth = 45;
            colQty.Name = "colQty";
            colQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colQty.ToolTipText = "Quantity";
            colQty.Width = 60;
            // 
            // colUnitQty
            // 
            colUnitQty.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            colUnitQty.HeaderText = "Unit";
            colUnitQty.MinimumWidth = 30;
            colUnitQty.Name = "colUnitQty";
            colUnitQty.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colUnitQty.ToolTipText = "Unit for Quantity";
            colUnitQty.Width = 60;
            // 
            // colRate
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "0.00";
            colRate.DefaultCellStyle = dataGridViewCellStyle5;
            colRate.HeaderText = "Rate";
            colRate.MaxInputLength = 15;
            colRate.MinimumWidth = 45;
            colRate.Name = "colRate";
            colRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colRate.ToolTipText = "Product Rate";
            colRate.Width = 60;
            // 
            // colProductValue
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "0.00";
            colProductValue.DefaultCellStyle = dataGridViewCellStyle6;
            colProductValue.HeaderText = "Prod.-Val";
            colProductValue.MaxInputLength = 20;
            colProductValue.MinimumWidth = 45;
            colProductValue.Name = "colProductValue";
            colProductValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colProductValue.ToolTipText = "Product Value";
            colProductValue.Width = 70;
            // 
            // colDescription
            // 
            colDescription.HeaderText = "Description";
            colDescription.MaxInputLength = 255;
            colDescription.MinimumWidth = 20;
            colDescription.Name = "colDescription";
            colDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colDescription.ToolTipText = "Row Level Narration";
            // 
            // colRowID
            // 
            colRowID.HeaderText = "ID";
            colRowID.Name = "colRowID";
            colRowID.ReadOnly = true;
            colRowID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colRowID.ToolTipText = "Row ID";
            // 
            // ctxmnuProductDGV
            // 
            ctxmnuProductDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {tsmiProdDGVInsertRow, tsmiProdDGVDelRow, tsmiProdDGVSep1, tsmiProdDGVExport, tsmiProdDGVSep2,
                tsmiProdGridColVisibleSkipSetting});
            ctxmnuProductDGV.Name = "contextMenuDGV";
            ctxmnuProductDGV.Size = new System.Drawing.Size(188, 104);
            ctxmnuProductDGV.Opening += new System.ComponentModel.CancelEventHandler(ctxmnuProductDGV_Opening);
            // 
            // tsmiProdDGVInsertRow
            // 
            tsmiProdDGVInsertRow.Name = "tsmiProdDGVInsertRow";
            tsmiProdDGVInsertRow.Size = new System.Drawing.Size(187, 22);
            tsmiProdDGVInsertRow.Text = "Insert Row";
            tsmiProdDGVInsertRow.Click += new System.EventHandler(tsmiProdDGVInsertRow_Click);
            // 
            // tsmiProdDGVDelRow
            // 
            tsmiProdDGVDelRow.Name = "tsmiProdDGVDelRow";
            tsmiProdDGVDelRow.Size = new System.Drawing.Size(187, 22);
            tsmiProdDGVDelRow.Text = "Delete Row";
            tsmiProdDGVDelRow.Click += new System.EventHandler(tsmiProdDGVDelRow_Click);
            // 
            // tsmiProdDGVSep1
            // 
            tsmiProdDGVSep1.Name = "tsmiProdDGVSep1";
            tsmiProdDGVSep1.Size = new System.Drawing.Size(184, 6);
            // 
            // tsmiProdDGVExport
            // 
            tsmiProdDGVExport.Name = "tsmiProdDGVExport";
            tsmiProdDGVExport.Size = new System.Drawing.Size(187, 22);
            tsmiProdDGVExport.Text = "Export";
            tsmiProdDGVExport.Click += new System.EventHandler(tsmiProdDGVExport_Click);
            // 
            // tsmiProdDGVSep2
            // 
            tsmiProdDGVSep2.Name = "tsmiProdDGVSep2";
            tsmiProdDGVSep2.Size = new System.Drawing.Size(184, 6);
            // 
            // tsmiProdGridColVisibleSkipSetting
            // 
            tsmiProdGridColVisibleSkipSetting.Name = "tsmiProdGridColVisibleSkipSetting";
            tsmiProdGridColVisibleSkipSetting.Size = new System.Drawing.Size(187, 22);
            tsmiProdGridColVisibleSkipSetting.Text = "Column Visible / Skip";
            tsmiProdGridColVisibleSkipSetting.Click += new System.EventHandler(tsmiProdGridColVisibleSkipSetting_Click);
            // 
            // tbpAdditional
            // 
            tbpAdditional.Controls.Add(dgvfiAdditionalData);
            tbpAdditional.Location = new System.Drawing.Point(4, 22);
            tbpAdditional.Name = "tbpAdditional";
            tbpAdditional.Padding = new System.Windows.Forms.Padding(3);
            tbpAdditional.Size = new System.Drawing.Size(976, 271);
            tbpAdditional.TabIndex = 4;
            tbpAdditional.Text = "Additional [F9]";
            tbpAdditional.ToolTipText = "Document Additional Data";
            // 
            // dgvfiAdditionalData
            // 
            dgvfiAdditionalData.AllowUserToAddRows = false;
            dgvfiAdditionalData.AllowUserToDeleteRows = false;
            dgvfiAdditionalData.AllowUserToResizeRows = false;
            dgvfiAdditionalData.BackgroundColor = System.Drawing.SystemColors.Control;
            dgvfiAdditionalData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgvfiAdditionalData.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvfiAdditionalData.ColumnHeadersVisible = false;
            dgvfiAdditionalData.ContextMenuStrip = ctxmnuExport;
            dgvfiAdditionalData.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvfiAdditionalData.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            dgvfiAdditionalData.GridColor = System.Drawing.SystemColors.Control;
            dgvfiAdditionalData.IsGridValueChanged = false;
            dgvfiAdditionalData.Location = new System.Drawing.Point(3, 3);
            dgvfiAdditionalData.MultiSelect = false;
            dgvfiAdditionalData.Name = "dgvfiAdditionalData";
            dgvfiAdditionalData.ReadOnly = true;
            dgvfiAdditionalData.RowHeadersVisible = false;
            dgvfiAdditionalData.RowTemplate.DividerHeight = 4;
            dgvfiAdditionalData.RowTemplate.Height = 26;
            dgvfiAdditionalData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dgvfiAdditionalData.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            dgvfiAdditionalData.Size = new System.Drawing.Size(970, 265);
            dgvfiAdditionalData.TabIndex = 0;
            dgvfiAdditionalData.RequestedToLeave += new WELMERIO.Controls.Extended.DataGridViewFormInput.OnRequestToLeave(dgvfiAdditionalData_RequestedToLeave);
            // 
            // ctxmnuExport
            // 
            ctxmnuExport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {tsmiOtherDGVExport});
            ctxmnuExport.Name = "ctxmnuExport";
            ctxmnuExport.Size = new System.Drawing.Size(108, 26);
            // 
            // tsmiOtherDGVExport
            // 
            tsmiOtherDGVExport.Name = "tsmiOtherDGVExport";
            tsmiOtherDGVExport.Size = new System.Drawing.Size(107, 22);
            tsmiOtherDGVExport.Text = "Export";
            tsmiOtherDGVExport.Click += new System.EventHandler(tsmiOtherDGVExport_Click);
            // 
            // tmrActivateForm
            // 
            tmrActivateForm.Tick += new System.EventHandler(this.tmrActivateForm_Tick);
            // 
            // bgwStartupInit
            // 
            bgwStartupInit.WorkerReportsProgress = true;
            bgwStartupInit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwStartupInit_DoWork);
            bgwStartupInit.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwStartupInit_ProgressChanged);
            bgwStartupInit.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwStartupInit_RunWorkerCompleted);
            // 
            // ldrProgress
            // 
            ldrProgress.BackColorLowerPanel = System.Drawing.Color.SteelBlue;
            ldrProgress.BackColorTableLayout = System.Drawing.Color.SteelBlue;
            ldrProgress.Location = new System.Drawing.Point(288, 194);
            ldrProgress.Name = "ldrProgress";
            ldrProgress.Size = new System.Drawing.Size(260, 90);
            ldrProgress.TabIndex = 0;
            // 
            // bgwLoadControlData
            // 
            bgwLoadControlData.WorkerReportsProgress = true;
            bgwLoadControlData.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadControlData_DoWork);
            bgwLoadControlData.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwLoadControlData_ProgressChanged);
            bgwLoadControlData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadControlData_RunWorkerCompleted);
            // 
            // bgwSaveNewDoc
            // 
            bgwSaveNewDoc.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwSaveNewDoc_DoWork);
            bgwSaveNewDoc.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwSaveNewDoc_RunWorkerCompleted);
            // 
            // bgwUpdateDoc
            // 
            bgwUpdateDoc.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwUpdateDoc_DoWork);
            bgwUpdateDoc.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwUpdateDoc_RunWorkerCompleted);
            // 
            // bgwDeleteDoc
            // 
            bgwDeleteDoc.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDeleteDoc_DoWork);
            bgwDeleteDoc.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwDeleteDoc_RunWorkerCompleted);
            // 
            // preferenceChangeNotifier
            // 
            preferenceChangeNotifier.ThemeChanged += new System.EventHandler(PreferenceChangeNotifier_FontChanged);
            // 
            // panBanner
            // 
            panBanner.BackgroundImage = WELMERIO.Properties.Resources.DialogHeader;
            panBanner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            panBanner.Controls.Add(tlpTopBarBase);
            panBanner.Dock = System.Windows.Forms.DockStyle.Top;
            panBanner.Location = new System.Drawing.Point(0, 0);
            panBanner.Margin = new System.Windows.Forms.Padding(0);
            panBanner.Name = "panBanner";
            panBanner.Size = new System.Drawing.Size(984, 38);
            panBanner.TabIndex = 0;
            // 
            // tmrReselectRowBarcode
            // 
            tmrReselectRowBarcode.Interval = 200;
            tmrReselectRowBarcode.Tick += new System.EventHandler(tmrReselectRowBarcode_Tick);
            // 
            // tlpTopBarBase
            // 
            tlpTopBarBase.BackColor = System.Drawing.Color.Transparent;
            tlpTopBarBase.ColumnCount = 7;
            tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                100F));
            tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpTopBarBase.Controls.Add(lblPointOfSupply, 4, 0);
            tlpTopBarBase.Controls.Add(lblDocIDDisplay, 0, 0);
            tlpTopBarBase.Controls.Add(pbLogo, 6, 0);
            tlpTopBarBase.Controls.Add(lblTranPeriodLockMsg, 1, 0);
            tlpTopBarBase.Controls.Add(lblUpdatePartyGSTIN, 5, 0);
            tlpTopBarBase.Controls.Add(lblInvoiceType, 3, 0);
            tlpTopBarBase.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpTopBarBase.Location = new System.Drawing.Point(0, 0);
            tlpTopBarBase.Name = "tlpTopBarBase";
            tlpTopBarBase.RowCount = 1;
            tlpTopBarBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpTopBarBase.Size = new System.Drawing.Size(984, 38);
            tlpTopBarBase.TabIndex = 0;
            // 
            // lblPointOfSupply
            // 
            lblPointOfSupply.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblPointOfSupply.AutoSize = true;
            lblPointOfSupply.Cursor = System.Windows.Forms.Cursors.Hand;
            lblPointOfSupply.ForeColor = System.Drawing.Color.Lime;
            lblPointOfSupply.Location = new System.Drawing.Point(267, 12);
            lblPointOfSupply.MinimumSize = new System.Drawing.Size(70, 0);
            lblPointOfSupply.Name = "lblPointOfSupply";
            lblPointOfSupply.Size = new System.Drawing.Size(102, 13);
            lblPointOfSupply.TabIndex = 3;
            lblPointOfSupply.TabStop = true;
            lblPointOfSupply.Text = "POINT OF SUPPLY";
            lblPointOfSupply.Visible = false;
            lblPointOfSupply.Click += new System.EventHandler(lblPointOfSupply_Click);
            // 
            // lblDocIDDisplay
            // 
            lblDocIDDisplay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblDocIDDisplay.AutoSize = true;
            lblDocIDDisplay.BackColor = System.Drawing.Color.Transparent;
            lblDocIDDisplay.ForeColor = System.Drawing.Color.SteelBlue;
            lblDocIDDisplay.Location = new System.Drawing.Point(3, 12);
            lblDocIDDisplay.Name = "lblDocIDDisplay";
            lblDocIDDisplay.Size = new System.Drawing.Size(30, 13);
            lblDocIDDisplay.TabIndex = 0;
            lblDocIDDisplay.Text = "ID: 0";
            lblDocIDDisplay.Visible = Settings.Default.ShowTranDocID;
            // 
            // pbLogo
            // 
            pbLogo.BackColor = System.Drawing.Color.Transparent;
            pbLogo.BackgroundImage = WELMERIO.Properties.Resources.SaleOrder32;
            pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            pbLogo.Location = new System.Drawing.Point(949, 3);
            pbLogo.Name = "pbLogo";
            pbLogo.Size = new System.Drawing.Size(32, 32);
            pbLogo.TabIndex = 5;
            // 
            // lblTranPeriodLockMsg
            // 
            lblTranPeriodLockMsg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblTranPeriodLockMsg.AutoSize = true;
            lblTranPeriodLockMsg.BackColor = System.Drawing.Color.Transparent;
            lblTranPeriodLockMsg.ForeColor = System.Drawing.Color.GhostWhite;
            lblTranPeriodLockMsg.Location = new System.Drawing.Point(39, 12);
            lblTranPeriodLockMsg.Name = "lblTranPeriodLockMsg";
            lblTranPeriodLockMsg.Size = new System.Drawing.Size(135, 13);
            lblTranPeriodLockMsg.TabIndex = 1;
            lblTranPeriodLockMsg.Text = "Transaction Period Locked";
            lblTranPeriodLockMsg.Visible = false;
            // 
            // lblUpdatePartyGSTIN
            // 
            lblUpdatePartyGSTIN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblUpdatePartyGSTIN.AutoSize = true;
            lblUpdatePartyGSTIN.Cursor = System.Windows.Forms.Cursors.Hand;
            lblUpdatePartyGSTIN.ForeColor = System.Drawing.Color.Gold;
            lblUpdatePartyGSTIN.Location = new System.Drawing.Point(375, 12);
            lblUpdatePartyGSTIN.Name = "lblUpdatePartyGSTIN";
            lblUpdatePartyGSTIN.Size = new System.Drawing.Size(132, 13);
            lblUpdatePartyGSTIN.TabIndex = 4;
            lblUpdatePartyGSTIN.TabStop = true;
            lblUpdatePartyGSTIN.Text = "UNREGISTERED PARTY";
            lblUpdatePartyGSTIN.Visible = false;
            lblUpdatePartyGSTIN.Click += new System.EventHandler(lblUpdatePartyGSTIN_Click);
            // 
            // lblInvoiceType
            // 
            lblInvoiceType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblInvoiceType.AutoSize = true;
            lblInvoiceType.Cursor = System.Windows.Forms.Cursors.Hand;
            lblInvoiceType.ForeColor = System.Drawing.Color.Cyan;
            lblInvoiceType.Location = new System.Drawing.Point(180, 12);
            lblInvoiceType.MinimumSize = new System.Drawing.Size(40, 0);
            lblInvoiceType.Name = "lblInvoiceType";
            lblInvoiceType.Size = new System.Drawing.Size(81, 13);
            lblInvoiceType.TabIndex = 2;
            lblInvoiceType.TabStop = true;
            lblInvoiceType.Text = "INVOICE TYPE";
            lblInvoiceType.UseMnemonic = false;
            lblInvoiceType.Visible = false;
            lblInvoiceType.Click += new System.EventHandler(lblInvoiceType_Click);
            // 
            // SaleOrderDoc
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(984, 451);
            Controls.Add(ldrProgress);
            Controls.Add(tabControl);
            Controls.Add(tlpNetBal);
            Controls.Add(tlpTopInputs);
            Controls.Add(tlpTopButtons);
            Controls.Add(panBanner);
            DoubleBuffered = true;
            KeyPreview = true;
            Name = "SaleOrderDoc";
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "Sale Order Document";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(Form_FormClosing);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(Form_FormClosed);
            Load += new System.EventHandler(Form_Load);
            Shown += new System.EventHandler(Form_Shown);
            KeyDown += new System.Windows.Forms.KeyEventHandler(Form_KeyDown);
            Resize += new System.EventHandler(Form_Resize);
            tlpNetBal.ResumeLayout(false);
            tlpNetBal.PerformLayout();
            tlpTopButtons.ResumeLayout(false);
            tlpTopButtons.PerformLayout();
            tlpTopInputs.ResumeLayout(false);
            tlpTopInputs.PerformLayout();
            tabControl.ResumeLayout(false);
            ctxmnuTab.ResumeLayout(false);
            tbpProductDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (dgvProducts)).EndInit();
            ctxmnuProductDGV.ResumeLayout(false);
            tbpAdditional.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (dgvfiAdditionalData)).EndInit();
            ctxmnuExport.ResumeLayout(false);
            panBanner.ResumeLayout(false);
            tlpTopBarBase.ResumeLayout(false);
            tlpTopBarBase.PerformLayout();
            ResumeLayout(false);
        }
    }
}
