using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Properties;

namespace WELMERIO.Forms.Transaction
{
    partial class StockTransferDoc
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StockTransferDoc));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpTopButtons = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdVoucherPrintPreview = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdAddOption = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdReprintVoucher = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblTopInfo = new System.Windows.Forms.Label();
            this.cmdGoFirst = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdGoPrev = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdGoNext = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdGoLast = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdDelete = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdFindTran = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdEdit = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdAdd = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblNavigation = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tbpProductDetails = new System.Windows.Forms.TabPage();
            this.rcmbProducts = new WELMERIO.Controls.Custom.RComboBox();
            this.dgvProducts = new WELMERIO.Controls.Extended.RDataGridView();
            this.colSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBarcodeSearch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnitQty = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuProductDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiProdDGVInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProdDGVDelRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProdDGVSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiProdDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.cmbSourceLocation = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.txtRemarks = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblDocDate = new System.Windows.Forms.Label();
            this.txtDocNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.lblSrcLocation = new System.Windows.Forms.Label();
            this.tlpTopInputs = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.txtRefNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.txtDocSeries = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblSeries = new System.Windows.Forms.Label();
            this.txtBarcode = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblBarcode = new System.Windows.Forms.Label();
            this.cmbDestinationLocation = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.lblDestLocation = new System.Windows.Forms.Label();
            this.dtpDocDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.cmdImportRecord = new WELMERIO.Controls.Extended.ButtonExtended();
            this.tooltipForm = new System.Windows.Forms.ToolTip(this.components);
            this.chkConfirmation = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdSavePrint = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblDocUID = new System.Windows.Forms.Label();
            this.lblNetBalanceAmount = new System.Windows.Forms.Label();
            this.tlpNetBal = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblNetBalance = new System.Windows.Forms.Label();
            this.lblQtyTotal = new System.Windows.Forms.Label();
            this.lblQtyTotalCaption = new System.Windows.Forms.Label();
            this.bgwLoadControlData = new System.ComponentModel.BackgroundWorker();
            this.tmrActivateForm = new System.Windows.Forms.Timer(this.components);
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblTranPeriodLockMsg = new System.Windows.Forms.Label();
            this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.gbInfoPanel = new System.Windows.Forms.GroupBox();
            this.cmdInfoPanelController = new WELMERIO.Controls.Extended.ButtonExtended();
            this.tlpInfoPan = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblInfoProdNameLabel = new System.Windows.Forms.Label();
            this.lblInfoProdNameVal = new System.Windows.Forms.Label();
            this.lblInfoStoreLevel = new System.Windows.Forms.Label();
            this.lblInfoStoreVal = new System.Windows.Forms.Label();
            this.lblInfoGroupNameLabel = new System.Windows.Forms.Label();
            this.lblInfoGroupVal = new System.Windows.Forms.Label();
            this.lblInfoCategoryNameLabel = new System.Windows.Forms.Label();
            this.lblInfoCategoryVal = new System.Windows.Forms.Label();
            this.dgvBatchInfo = new System.Windows.Forms.DataGridView();
            this.bgwProductBalByLocation = new System.ComponentModel.BackgroundWorker();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.ldrProgress = new WELMERIO.Controls.Custom.LoaderProgress();
            this.bgwStartupInit = new System.ComponentModel.BackgroundWorker();
            this.tmrReselectRowBarcode = new System.Windows.Forms.Timer(this.components);
            this.bgwNegativeStockCheck = new System.ComponentModel.BackgroundWorker();
            this.ctxmnuAddOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCopyCurrentDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.tlpTopButtons.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tbpProductDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).BeginInit();
            this.ctxmnuProductDGV.SuspendLayout();
            this.tlpTopInputs.SuspendLayout();
            this.tlpNetBal.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.gbInfoPanel.SuspendLayout();
            this.tlpInfoPan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchInfo)).BeginInit();
            this.ctxmnuAddOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpTopButtons
            // 
            this.tlpTopButtons.ColumnCount = 14;
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.Controls.Add(this.cmdVoucherPrintPreview, 6, 0);
            this.tlpTopButtons.Controls.Add(this.cmdAddOption, 10, 0);
            this.tlpTopButtons.Controls.Add(this.cmdReprintVoucher, 7, 0);
            this.tlpTopButtons.Controls.Add(this.cmdCancel, 13, 0);
            this.tlpTopButtons.Controls.Add(this.lblTopInfo, 8, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoFirst, 0, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoPrev, 1, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoNext, 3, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoLast, 4, 0);
            this.tlpTopButtons.Controls.Add(this.cmdDelete, 12, 0);
            this.tlpTopButtons.Controls.Add(this.cmdFindTran, 5, 0);
            this.tlpTopButtons.Controls.Add(this.cmdEdit, 11, 0);
            this.tlpTopButtons.Controls.Add(this.cmdAdd, 9, 0);
            this.tlpTopButtons.Controls.Add(this.lblNavigation, 2, 0);
            this.tlpTopButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTopButtons.Location = new System.Drawing.Point(0, 38);
            this.tlpTopButtons.Name = "tlpTopButtons";
            this.tlpTopButtons.RowCount = 1;
            this.tlpTopButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopButtons.Size = new System.Drawing.Size(984, 32);
            this.tlpTopButtons.TabIndex = 0;
            // 
            // cmdVoucherPrintPreview
            // 
            this.cmdVoucherPrintPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdVoucherPrintPreview.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdVoucherPrintPreview.Location = new System.Drawing.Point(263, 3);
            this.cmdVoucherPrintPreview.Name = "cmdVoucherPrintPreview";
            this.cmdVoucherPrintPreview.Size = new System.Drawing.Size(26, 27);
            this.cmdVoucherPrintPreview.TabIndex = 6;
            this.cmdVoucherPrintPreview.Text = "\u009D";
            this.tooltipForm.SetToolTip(this.cmdVoucherPrintPreview, "Voucher Print Preview");
            this.cmdVoucherPrintPreview.UseVisualStyleBackColor = true;
            this.cmdVoucherPrintPreview.Click += new System.EventHandler(this.cmdVoucherPrintPreview_Click);
            // 
            // cmdAddOption
            // 
            this.cmdAddOption.Enabled = false;
            this.cmdAddOption.Font = new System.Drawing.Font("Webdings", 11.25F);
            this.cmdAddOption.Location = new System.Drawing.Point(763, 3);
            this.cmdAddOption.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cmdAddOption.Name = "cmdAddOption";
            this.cmdAddOption.Size = new System.Drawing.Size(20, 27);
            this.cmdAddOption.TabIndex = 10;
            this.cmdAddOption.Text = "6";
            this.tooltipForm.SetToolTip(this.cmdAddOption, "Add Document Options");
            this.cmdAddOption.UseVisualStyleBackColor = true;
            this.cmdAddOption.Visible = false;
            this.cmdAddOption.Click += new System.EventHandler(this.cmdAddOption_Click);
            // 
            // cmdReprintVoucher
            // 
            this.cmdReprintVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdReprintVoucher.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdReprintVoucher.Location = new System.Drawing.Point(295, 3);
            this.cmdReprintVoucher.Name = "cmdReprintVoucher";
            this.cmdReprintVoucher.Size = new System.Drawing.Size(26, 27);
            this.cmdReprintVoucher.TabIndex = 7;
            this.cmdReprintVoucher.Text = "Ê";
            this.tooltipForm.SetToolTip(this.cmdReprintVoucher, "Prints Voucher for the current document [Ctrl+P]");
            this.cmdReprintVoucher.UseVisualStyleBackColor = true;
            this.cmdReprintVoucher.Click += new System.EventHandler(this.cmdReprintVoucher_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdCancel.Enabled = false;
            this.cmdCancel.Location = new System.Drawing.Point(931, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(50, 27);
            this.cmdCancel.TabIndex = 13;
            this.cmdCancel.Text = "Cancel";
            this.tooltipForm.SetToolTip(this.cmdCancel, "Cancel current operation and switch to View Document mode");
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Visible = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblTopInfo
            // 
            this.lblTopInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTopInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTopInfo.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.lblTopInfo.Location = new System.Drawing.Point(327, 0);
            this.lblTopInfo.Name = "lblTopInfo";
            this.lblTopInfo.Size = new System.Drawing.Size(365, 33);
            this.lblTopInfo.TabIndex = 8;
            this.lblTopInfo.Text = "Stock Transfer Doc - Read";
            this.lblTopInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdGoFirst
            // 
            this.cmdGoFirst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdGoFirst.Font = new System.Drawing.Font("Webdings", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdGoFirst.Location = new System.Drawing.Point(3, 3);
            this.cmdGoFirst.Name = "cmdGoFirst";
            this.cmdGoFirst.Size = new System.Drawing.Size(26, 27);
            this.cmdGoFirst.TabIndex = 0;
            this.cmdGoFirst.Text = "9";
            this.tooltipForm.SetToolTip(this.cmdGoFirst, "Go to First Document [Shift+Home]");
            this.cmdGoFirst.UseVisualStyleBackColor = true;
            this.cmdGoFirst.Click += new System.EventHandler(this.cmdGoFirst_Click);
            // 
            // cmdGoPrev
            // 
            this.cmdGoPrev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdGoPrev.Font = new System.Drawing.Font("Webdings", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdGoPrev.Location = new System.Drawing.Point(35, 3);
            this.cmdGoPrev.Name = "cmdGoPrev";
            this.cmdGoPrev.Size = new System.Drawing.Size(26, 27);
            this.cmdGoPrev.TabIndex = 1;
            this.cmdGoPrev.Text = "3";
            this.tooltipForm.SetToolTip(this.cmdGoPrev, "Go to Previous Document [Shift+PageUp]");
            this.cmdGoPrev.UseVisualStyleBackColor = true;
            this.cmdGoPrev.Click += new System.EventHandler(this.cmdGoPrev_Click);
            // 
            // cmdGoNext
            // 
            this.cmdGoNext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdGoNext.Font = new System.Drawing.Font("Webdings", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdGoNext.Location = new System.Drawing.Point(167, 3);
            this.cmdGoNext.Name = "cmdGoNext";
            this.cmdGoNext.Size = new System.Drawing.Size(26, 27);
            this.cmdGoNext.TabIndex = 3;
            this.cmdGoNext.Text = "4";
            this.tooltipForm.SetToolTip(this.cmdGoNext, "Go to Next Document [Shift+PageDown]");
            this.cmdGoNext.UseVisualStyleBackColor = true;
            this.cmdGoNext.Click += new System.EventHandler(this.cmdGoNext_Click);
            // 
            // cmdGoLast
            // 
            this.cmdGoLast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdGoLast.Font = new System.Drawing.Font("Webdings", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdGoLast.Location = new System.Drawing.Point(199, 3);
            this.cmdGoLast.Name = "cmdGoLast";
            this.cmdGoLast.Size = new System.Drawing.Size(26, 27);
            this.cmdGoLast.TabIndex = 4;
            this.cmdGoLast.Text = ":";
            this.tooltipForm.SetToolTip(this.cmdGoLast, "Go to Last Document [Shift+End]");
            this.cmdGoLast.UseVisualStyleBackColor = true;
            this.cmdGoLast.Click += new System.EventHandler(this.cmdGoLast_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdDelete.Enabled = false;
            this.cmdDelete.Image = global::WELMERIO.Properties.Resources.Delete16;
            this.cmdDelete.Location = new System.Drawing.Point(860, 3);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(65, 27);
            this.cmdDelete.TabIndex = 12;
            this.cmdDelete.Text = "&Delete";
            this.cmdDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdDelete, "Delete Current Document [Alt+D]");
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Visible = false;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdFindTran
            // 
            this.cmdFindTran.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdFindTran.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdFindTran.Location = new System.Drawing.Point(231, 3);
            this.cmdFindTran.Name = "cmdFindTran";
            this.cmdFindTran.Size = new System.Drawing.Size(26, 27);
            this.cmdFindTran.TabIndex = 5;
            this.cmdFindTran.Text = "N";
            this.tooltipForm.SetToolTip(this.cmdFindTran, "Find Document [Ctrl+F]");
            this.cmdFindTran.UseVisualStyleBackColor = true;
            this.cmdFindTran.Click += new System.EventHandler(this.cmdFindTran_Click);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdEdit.Enabled = false;
            this.cmdEdit.Image = global::WELMERIO.Properties.Resources.Edit16;
            this.cmdEdit.Location = new System.Drawing.Point(789, 3);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(65, 27);
            this.cmdEdit.TabIndex = 11;
            this.cmdEdit.Text = "&Edit";
            this.cmdEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdEdit, "Edit Current Document [Alt+E]");
            this.cmdEdit.UseVisualStyleBackColor = true;
            this.cmdEdit.Visible = false;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdAdd.Enabled = false;
            this.cmdAdd.Image = global::WELMERIO.Properties.Resources.Add16;
            this.cmdAdd.Location = new System.Drawing.Point(698, 3);
            this.cmdAdd.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(65, 27);
            this.cmdAdd.TabIndex = 9;
            this.cmdAdd.Text = "&Add";
            this.cmdAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdAdd, "Add New Document [Alt+A]");
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Visible = false;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // lblNavigation
            // 
            this.lblNavigation.AutoSize = true;
            this.lblNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNavigation.Location = new System.Drawing.Point(67, 0);
            this.lblNavigation.MinimumSize = new System.Drawing.Size(94, 33);
            this.lblNavigation.Name = "lblNavigation";
            this.lblNavigation.Size = new System.Drawing.Size(94, 33);
            this.lblNavigation.TabIndex = 2;
            this.lblNavigation.Text = "No Record Found";
            this.lblNavigation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tbpProductDetails);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(732, 300);
            this.tabControl.TabIndex = 0;
            // 
            // tbpProductDetails
            // 
            this.tbpProductDetails.Controls.Add(this.rcmbProducts);
            this.tbpProductDetails.Controls.Add(this.dgvProducts);
            this.tbpProductDetails.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbpProductDetails.Location = new System.Drawing.Point(4, 22);
            this.tbpProductDetails.Name = "tbpProductDetails";
            this.tbpProductDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tbpProductDetails.Size = new System.Drawing.Size(724, 274);
            this.tbpProductDetails.TabIndex = 0;
            this.tbpProductDetails.Text = "Product Details [F6]";
            // 
            // rcmbProducts
            // 
            this.rcmbProducts.AutoLayoutPersistChange = true;
            this.rcmbProducts.AutoSearchEnabled = true;
            this.rcmbProducts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbProducts.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbProducts.DefaultInvisibleColumns")));
            this.rcmbProducts.Location = new System.Drawing.Point(55, 45);
            this.rcmbProducts.Name = "rcmbProducts";
            this.rcmbProducts.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbProducts.ShowDetailsButton = false;
            this.rcmbProducts.ShowInsertButton = false;
            this.rcmbProducts.Size = new System.Drawing.Size(193, 21);
            this.rcmbProducts.TabIndex = 1;
            this.rcmbProducts.TagObject = null;
            this.rcmbProducts.TotalFieldsVisible = 1;
            this.rcmbProducts.VirtualMode = true;
            this.rcmbProducts.Visible = false;
            this.rcmbProducts.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbProducts_RComboBoxOptionsButtonClick);
            this.rcmbProducts.RComboBoxListSelected += new System.EventHandler(this.rcmbProducts_RComboBoxListSelected);
            this.rcmbProducts.RComboBoxListClosedUnselected += new System.EventHandler(this.rcmbProducts_RComboBoxListClosedUnselected);
            this.rcmbProducts.RComboBoxVirtualDataGridViewSearch += new System.EventHandler<WELMERIO.Controls.Custom.VirtualGridViewSearchEventArgs>(this.rcmbProducts_RComboBoxVirtualDataGridViewSearch);
            // 
            // dgvProducts
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvProducts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProducts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSL,
            this.colBarcodeSearch,
            this.colProduct,
            this.colQty,
            this.colUnitQty,
            this.colRate,
            this.colProductValue,
            this.colDescription});
            this.dgvProducts.ContextMenuStrip = this.ctxmnuProductDGV;
            this.dgvProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProducts.Location = new System.Drawing.Point(3, 3);
            this.dgvProducts.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvProducts.Name = "dgvProducts";
            this.dgvProducts.RowHeadersVisible = false;
            this.dgvProducts.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvProducts.Size = new System.Drawing.Size(718, 268);
            this.dgvProducts.TabIndex = 0;
            this.dgvProducts.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvProducts_CellBeginEdit);
            this.dgvProducts.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellEndEdit);
            this.dgvProducts.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellEnter);
            this.dgvProducts.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvProducts_CellValidating);
            this.dgvProducts.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellValueChanged);
            this.dgvProducts.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvProducts_DataError);
            this.dgvProducts.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_RowEnter);
            this.dgvProducts.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvProducts_RowsAdded);
            this.dgvProducts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProducts_KeyDown);
            // 
            // colSL
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            this.colSL.DefaultCellStyle = dataGridViewCellStyle2;
            this.colSL.HeaderText = "SL.";
            this.colSL.MinimumWidth = 25;
            this.colSL.Name = "colSL";
            this.colSL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSL.ToolTipText = "Serial No.";
            this.colSL.Width = 25;
            // 
            // colBarcodeSearch
            // 
            this.colBarcodeSearch.HeaderText = "Barcode";
            this.colBarcodeSearch.MaxInputLength = 30;
            this.colBarcodeSearch.MinimumWidth = 55;
            this.colBarcodeSearch.Name = "colBarcodeSearch";
            this.colBarcodeSearch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBarcodeSearch.ToolTipText = "Select Product by Barcode input";
            this.colBarcodeSearch.Width = 60;
            // 
            // colProduct
            // 
            this.colProduct.HeaderText = "Product";
            this.colProduct.MinimumWidth = 150;
            this.colProduct.Name = "colProduct";
            this.colProduct.ReadOnly = true;
            this.colProduct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProduct.ToolTipText = "Applicable Product List";
            this.colProduct.Width = 200;
            // 
            // colQty
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.ForestGreen;
            this.colQty.DefaultCellStyle = dataGridViewCellStyle3;
            this.colQty.HeaderText = "Quantity";
            this.colQty.MaxInputLength = 15;
            this.colQty.MinimumWidth = 45;
            this.colQty.Name = "colQty";
            this.colQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colQty.ToolTipText = "Quantity";
            this.colQty.Width = 60;
            // 
            // colUnitQty
            // 
            this.colUnitQty.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colUnitQty.HeaderText = "Unit";
            this.colUnitQty.MinimumWidth = 30;
            this.colUnitQty.Name = "colUnitQty";
            this.colUnitQty.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colUnitQty.ToolTipText = "Unit for Quantity";
            this.colUnitQty.Width = 60;
            // 
            // colRate
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "0.00";
            this.colRate.DefaultCellStyle = dataGridViewCellStyle4;
            this.colRate.HeaderText = "Rate";
            this.colRate.MaxInputLength = 15;
            this.colRate.MinimumWidth = 45;
            this.colRate.Name = "colRate";
            this.colRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRate.ToolTipText = "Cost Rate";
            this.colRate.Width = 60;
            // 
            // colProductValue
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "0.00";
            this.colProductValue.DefaultCellStyle = dataGridViewCellStyle5;
            this.colProductValue.HeaderText = "Prod.-Val";
            this.colProductValue.MaxInputLength = 18;
            this.colProductValue.MinimumWidth = 45;
            this.colProductValue.Name = "colProductValue";
            this.colProductValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProductValue.ToolTipText = "Product Value";
            this.colProductValue.Width = 70;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.HeaderText = "Description";
            this.colDescription.MaxInputLength = 255;
            this.colDescription.MinimumWidth = 60;
            this.colDescription.Name = "colDescription";
            this.colDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ctxmnuProductDGV
            // 
            this.ctxmnuProductDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiProdDGVInsertRow,
            this.tsmiProdDGVDelRow,
            this.tsmiProdDGVSep1,
            this.tsmiProdDGVExport});
            this.ctxmnuProductDGV.Name = "contextMenuDGV";
            this.ctxmnuProductDGV.Size = new System.Drawing.Size(134, 76);
            this.ctxmnuProductDGV.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuProductDGV_Opening);
            // 
            // tsmiProdDGVInsertRow
            // 
            this.tsmiProdDGVInsertRow.Name = "tsmiProdDGVInsertRow";
            this.tsmiProdDGVInsertRow.Size = new System.Drawing.Size(133, 22);
            this.tsmiProdDGVInsertRow.Text = "Insert Row";
            this.tsmiProdDGVInsertRow.Click += new System.EventHandler(this.tsmiProdDGVInsertRow_Click);
            // 
            // tsmiProdDGVDelRow
            // 
            this.tsmiProdDGVDelRow.Name = "tsmiProdDGVDelRow";
            this.tsmiProdDGVDelRow.Size = new System.Drawing.Size(133, 22);
            this.tsmiProdDGVDelRow.Text = "Delete Row";
            this.tsmiProdDGVDelRow.Click += new System.EventHandler(this.tsmiProdDGVDelRow_Click);
            // 
            // tsmiProdDGVSep1
            // 
            this.tsmiProdDGVSep1.Name = "tsmiProdDGVSep1";
            this.tsmiProdDGVSep1.Size = new System.Drawing.Size(130, 6);
            // 
            // tsmiProdDGVExport
            // 
            this.tsmiProdDGVExport.Name = "tsmiProdDGVExport";
            this.tsmiProdDGVExport.Size = new System.Drawing.Size(133, 22);
            this.tsmiProdDGVExport.Text = "Export";
            this.tsmiProdDGVExport.Click += new System.EventHandler(this.tsmiProdDGVExport_Click);
            // 
            // cmbSourceLocation
            // 
            this.tlpTopInputs.SetColumnSpan(this.cmbSourceLocation, 2);
            this.cmbSourceLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbSourceLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSourceLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceLocation.FormattingEnabled = true;
            this.cmbSourceLocation.Location = new System.Drawing.Point(736, 3);
            this.cmbSourceLocation.Name = "cmbSourceLocation";
            this.cmbSourceLocation.Size = new System.Drawing.Size(119, 21);
            this.cmbSourceLocation.TabIndex = 9;
            this.cmbSourceLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbSourceLocation_KeyDown);
            // 
            // txtRemarks
            // 
            this.txtRemarks.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtRemarks.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tlpTopInputs.SetColumnSpan(this.txtRemarks, 9);
            this.txtRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemarks.Location = new System.Drawing.Point(63, 28);
            this.txtRemarks.MaxLength = 255;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(717, 20);
            this.txtRemarks.TabIndex = 13;
            this.txtRemarks.TrimTextOnLeave = true;
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // lblRemarks
            // 
            this.lblRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemarks.Location = new System.Drawing.Point(3, 25);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(54, 28);
            this.lblRemarks.TabIndex = 12;
            this.lblRemarks.Text = "Remar&ks";
            this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDocDate
            // 
            this.lblDocDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocDate.Location = new System.Drawing.Point(335, 0);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new System.Drawing.Size(62, 25);
            this.lblDocDate.TabIndex = 4;
            this.lblDocDate.Text = "Doc. Da&te";
            this.lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDocNo
            // 
            this.txtDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDocNo.Location = new System.Drawing.Point(63, 3);
            this.txtDocNo.Name = "txtDocNo";
            this.txtDocNo.ReadOnly = true;
            this.txtDocNo.Size = new System.Drawing.Size(120, 20);
            this.txtDocNo.TabIndex = 1;
            this.txtDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // lblDocNo
            // 
            this.lblDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocNo.Location = new System.Drawing.Point(3, 0);
            this.lblDocNo.Name = "lblDocNo";
            this.lblDocNo.Size = new System.Drawing.Size(54, 25);
            this.lblDocNo.TabIndex = 0;
            this.lblDocNo.Text = "Doc. &No.";
            this.lblDocNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSrcLocation
            // 
            this.lblSrcLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSrcLocation.Location = new System.Drawing.Point(670, 0);
            this.lblSrcLocation.Name = "lblSrcLocation";
            this.lblSrcLocation.Size = new System.Drawing.Size(60, 25);
            this.lblSrcLocation.TabIndex = 8;
            this.lblSrcLocation.Text = "So&urce";
            this.lblSrcLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpTopInputs
            // 
            this.tlpTopInputs.ColumnCount = 13;
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTopInputs.Controls.Add(this.txtRefNo, 7, 0);
            this.tlpTopInputs.Controls.Add(this.lblRefNo, 6, 0);
            this.tlpTopInputs.Controls.Add(this.txtDocSeries, 3, 0);
            this.tlpTopInputs.Controls.Add(this.lblSeries, 2, 0);
            this.tlpTopInputs.Controls.Add(this.txtBarcode, 12, 1);
            this.tlpTopInputs.Controls.Add(this.lblBarcode, 11, 1);
            this.tlpTopInputs.Controls.Add(this.cmbDestinationLocation, 12, 0);
            this.tlpTopInputs.Controls.Add(this.lblDestLocation, 11, 0);
            this.tlpTopInputs.Controls.Add(this.lblDocNo, 0, 0);
            this.tlpTopInputs.Controls.Add(this.txtDocNo, 1, 0);
            this.tlpTopInputs.Controls.Add(this.lblRemarks, 0, 1);
            this.tlpTopInputs.Controls.Add(this.txtRemarks, 1, 1);
            this.tlpTopInputs.Controls.Add(this.lblDocDate, 4, 0);
            this.tlpTopInputs.Controls.Add(this.dtpDocDate, 5, 0);
            this.tlpTopInputs.Controls.Add(this.lblSrcLocation, 8, 0);
            this.tlpTopInputs.Controls.Add(this.cmbSourceLocation, 9, 0);
            this.tlpTopInputs.Controls.Add(this.cmdImportRecord, 10, 1);
            this.tlpTopInputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTopInputs.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tlpTopInputs.Location = new System.Drawing.Point(0, 70);
            this.tlpTopInputs.Name = "tlpTopInputs";
            this.tlpTopInputs.RowCount = 2;
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpTopInputs.Size = new System.Drawing.Size(984, 51);
            this.tlpTopInputs.TabIndex = 1;
            // 
            // txtRefNo
            // 
            this.txtRefNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRefNo.Location = new System.Drawing.Point(564, 3);
            this.txtRefNo.MaxLength = 50;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Size = new System.Drawing.Size(100, 20);
            this.txtRefNo.TabIndex = 7;
            this.txtRefNo.TrimTextOnLeave = true;
            this.txtRefNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRefNo_KeyDown);
            // 
            // lblRefNo
            // 
            this.lblRefNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRefNo.Location = new System.Drawing.Point(504, 0);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(54, 25);
            this.lblRefNo.TabIndex = 6;
            this.lblRefNo.Text = "Re&f. No.";
            this.lblRefNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDocSeries
            // 
            this.txtDocSeries.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDocSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDocSeries.Location = new System.Drawing.Point(249, 3);
            this.txtDocSeries.MaxLength = 10;
            this.txtDocSeries.Name = "txtDocSeries";
            this.txtDocSeries.Size = new System.Drawing.Size(80, 20);
            this.txtDocSeries.TabIndex = 3;
            this.txtDocSeries.TrimTextOnLeave = true;
            this.txtDocSeries.Visible = false;
            this.txtDocSeries.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // lblSeries
            // 
            this.lblSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSeries.Location = new System.Drawing.Point(189, 0);
            this.lblSeries.Name = "lblSeries";
            this.lblSeries.Size = new System.Drawing.Size(54, 25);
            this.lblSeries.TabIndex = 2;
            this.lblSeries.Text = "Se&ries";
            this.lblSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSeries.Visible = false;
            // 
            // txtBarcode
            // 
            this.txtBarcode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtBarcode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtBarcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBarcode.Location = new System.Drawing.Point(936, 28);
            this.txtBarcode.MaxLength = 30;
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(45, 20);
            this.txtBarcode.TabIndex = 16;
            this.txtBarcode.TrimTextOnLeave = true;
            this.txtBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyDown);
            // 
            // lblBarcode
            // 
            this.lblBarcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBarcode.Location = new System.Drawing.Point(861, 25);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(69, 28);
            this.lblBarcode.TabIndex = 15;
            this.lblBarcode.Text = "&Barcode";
            this.lblBarcode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDestinationLocation
            // 
            this.cmbDestinationLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbDestinationLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDestinationLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDestinationLocation.FormattingEnabled = true;
            this.cmbDestinationLocation.Location = new System.Drawing.Point(936, 3);
            this.cmbDestinationLocation.Name = "cmbDestinationLocation";
            this.cmbDestinationLocation.Size = new System.Drawing.Size(45, 21);
            this.cmbDestinationLocation.TabIndex = 11;
            this.cmbDestinationLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // lblDestLocation
            // 
            this.lblDestLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDestLocation.Location = new System.Drawing.Point(861, 0);
            this.lblDestLocation.Name = "lblDestLocation";
            this.lblDestLocation.Size = new System.Drawing.Size(69, 25);
            this.lblDestLocation.TabIndex = 10;
            this.lblDestLocation.Text = "Dest&ination";
            this.lblDestLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDocDate
            // 
            this.dtpDocDate.Location = new System.Drawing.Point(403, 3);
            this.dtpDocDate.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpDocDate.Name = "dtpDocDate";
            this.dtpDocDate.ReadOnly = true;
            this.dtpDocDate.Size = new System.Drawing.Size(95, 20);
            this.dtpDocDate.TabIndex = 5;
            this.dtpDocDate.ValueChanged += new System.EventHandler(this.dtpDocDate_ValueChanged);
            this.dtpDocDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpDocDate_KeyDown);
            // 
            // cmdImportRecord
            // 
            this.cmdImportRecord.Location = new System.Drawing.Point(786, 28);
            this.cmdImportRecord.Name = "cmdImportRecord";
            this.cmdImportRecord.Size = new System.Drawing.Size(69, 22);
            this.cmdImportRecord.TabIndex = 14;
            this.cmdImportRecord.Text = "Import [F3]";
            this.cmdImportRecord.UseVisualStyleBackColor = true;
            this.cmdImportRecord.Visible = false;
            this.cmdImportRecord.Click += new System.EventHandler(this.cmdImportRecord_Click);
            // 
            // chkConfirmation
            // 
            this.chkConfirmation.AutoSize = true;
            this.chkConfirmation.Checked = true;
            this.chkConfirmation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkConfirmation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkConfirmation.Location = new System.Drawing.Point(3, 3);
            this.chkConfirmation.Name = "chkConfirmation";
            this.chkConfirmation.Size = new System.Drawing.Size(47, 25);
            this.chkConfirmation.TabIndex = 2;
            this.chkConfirmation.Text = "A&lert";
            this.tooltipForm.SetToolTip(this.chkConfirmation, "If checked alert dialog is displayed");
            this.chkConfirmation.UseVisualStyleBackColor = true;
            // 
            // cmdSave
            // 
            this.cmdSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSave.Enabled = false;
            this.cmdSave.Image = global::WELMERIO.Properties.Resources.Save16;
            this.cmdSave.Location = new System.Drawing.Point(789, 3);
            this.cmdSave.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 25);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Tag = "Save";
            this.cmdSave.Text = "&Save  [F10]";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdSave, "Save the current document [F10 or Ctrl+S]");
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdSavePrint
            // 
            this.cmdSavePrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSavePrint.Enabled = false;
            this.cmdSavePrint.Image = global::WELMERIO.Properties.Resources.SavePrint16;
            this.cmdSavePrint.Location = new System.Drawing.Point(888, 3);
            this.cmdSavePrint.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.cmdSavePrint.Name = "cmdSavePrint";
            this.cmdSavePrint.Size = new System.Drawing.Size(90, 25);
            this.cmdSavePrint.TabIndex = 1;
            this.cmdSavePrint.Text = "&Print [F11]";
            this.cmdSavePrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdSavePrint, "Save and Print the current document [F11 or Ctrl+P]");
            this.cmdSavePrint.UseVisualStyleBackColor = true;
            this.cmdSavePrint.Click += new System.EventHandler(this.cmdSavePrint_Click);
            // 
            // lblDocUID
            // 
            this.lblDocUID.AutoSize = true;
            this.lblDocUID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocUID.ForeColor = System.Drawing.Color.DimGray;
            this.lblDocUID.Location = new System.Drawing.Point(56, 0);
            this.lblDocUID.Name = "lblDocUID";
            this.lblDocUID.Size = new System.Drawing.Size(29, 31);
            this.lblDocUID.TabIndex = 3;
            this.lblDocUID.Text = "User";
            this.lblDocUID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tooltipForm.SetToolTip(this.lblDocUID, "Document User");
            // 
            // lblNetBalanceAmount
            // 
            this.lblNetBalanceAmount.AutoSize = true;
            this.lblNetBalanceAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNetBalanceAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNetBalanceAmount.Location = new System.Drawing.Point(644, 0);
            this.lblNetBalanceAmount.MinimumSize = new System.Drawing.Size(139, 31);
            this.lblNetBalanceAmount.Name = "lblNetBalanceAmount";
            this.lblNetBalanceAmount.Size = new System.Drawing.Size(139, 31);
            this.lblNetBalanceAmount.TabIndex = 7;
            this.lblNetBalanceAmount.Tag = "0";
            this.lblNetBalanceAmount.Text = "0.00";
            this.lblNetBalanceAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tooltipForm.SetToolTip(this.lblNetBalanceAmount, "Net Bill Amount");
            // 
            // tlpNetBal
            // 
            this.tlpNetBal.ColumnCount = 8;
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.Controls.Add(this.lblNetBalanceAmount, 5, 0);
            this.tlpNetBal.Controls.Add(this.lblNetBalance, 4, 0);
            this.tlpNetBal.Controls.Add(this.lblDocUID, 1, 0);
            this.tlpNetBal.Controls.Add(this.lblQtyTotal, 3, 0);
            this.tlpNetBal.Controls.Add(this.lblQtyTotalCaption, 2, 0);
            this.tlpNetBal.Controls.Add(this.cmdSavePrint, 7, 0);
            this.tlpNetBal.Controls.Add(this.chkConfirmation, 0, 0);
            this.tlpNetBal.Controls.Add(this.cmdSave, 6, 0);
            this.tlpNetBal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpNetBal.Location = new System.Drawing.Point(0, 420);
            this.tlpNetBal.Name = "tlpNetBal";
            this.tlpNetBal.RowCount = 1;
            this.tlpNetBal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.Size = new System.Drawing.Size(984, 31);
            this.tlpNetBal.TabIndex = 4;
            // 
            // lblNetBalance
            // 
            this.lblNetBalance.AutoSize = true;
            this.lblNetBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNetBalance.Location = new System.Drawing.Point(206, 0);
            this.lblNetBalance.Name = "lblNetBalance";
            this.lblNetBalance.Size = new System.Drawing.Size(432, 31);
            this.lblNetBalance.TabIndex = 6;
            this.lblNetBalance.Text = "Net Balance";
            this.lblNetBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQtyTotal
            // 
            this.lblQtyTotal.AutoSize = true;
            this.lblQtyTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtyTotal.ForeColor = System.Drawing.Color.Olive;
            this.lblQtyTotal.Location = new System.Drawing.Point(150, 0);
            this.lblQtyTotal.MinimumSize = new System.Drawing.Size(50, 26);
            this.lblQtyTotal.Name = "lblQtyTotal";
            this.lblQtyTotal.Size = new System.Drawing.Size(50, 31);
            this.lblQtyTotal.TabIndex = 5;
            this.lblQtyTotal.Text = "0.000";
            this.lblQtyTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQtyTotalCaption
            // 
            this.lblQtyTotalCaption.AutoSize = true;
            this.lblQtyTotalCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtyTotalCaption.ForeColor = System.Drawing.Color.Olive;
            this.lblQtyTotalCaption.Location = new System.Drawing.Point(91, 0);
            this.lblQtyTotalCaption.Name = "lblQtyTotalCaption";
            this.lblQtyTotalCaption.Size = new System.Drawing.Size(53, 31);
            this.lblQtyTotalCaption.TabIndex = 4;
            this.lblQtyTotalCaption.Text = "Qty. Total";
            this.lblQtyTotalCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bgwLoadControlData
            // 
            this.bgwLoadControlData.WorkerReportsProgress = true;
            this.bgwLoadControlData.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadControlData_DoWork);
            this.bgwLoadControlData.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwLoadControlData_ProgressChanged);
            this.bgwLoadControlData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadControlData_RunWorkerCompleted);
            // 
            // tmrActivateForm
            // 
            this.tmrActivateForm.Tick += new System.EventHandler(this.tmrActivateForm_Tick);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.StockTransfer32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(949, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 34;
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Controls.Add(this.lblTranPeriodLockMsg);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Margin = new System.Windows.Forms.Padding(0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(984, 38);
            this.picHeader.TabIndex = 28;
            // 
            // lblTranPeriodLockMsg
            // 
            this.lblTranPeriodLockMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTranPeriodLockMsg.AutoSize = true;
            this.lblTranPeriodLockMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblTranPeriodLockMsg.ForeColor = System.Drawing.Color.GhostWhite;
            this.lblTranPeriodLockMsg.Location = new System.Drawing.Point(808, 20);
            this.lblTranPeriodLockMsg.Name = "lblTranPeriodLockMsg";
            this.lblTranPeriodLockMsg.Size = new System.Drawing.Size(135, 13);
            this.lblTranPeriodLockMsg.TabIndex = 36;
            this.lblTranPeriodLockMsg.Text = "Transaction Period Locked";
            this.lblTranPeriodLockMsg.Visible = false;
            // 
            // tlpMiddle
            // 
            this.tlpMiddle.ColumnCount = 2;
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMiddle.Controls.Add(this.gbInfoPanel, 1, 0);
            this.tlpMiddle.Controls.Add(this.tabControl, 0, 0);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 121);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 1;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMiddle.Size = new System.Drawing.Size(984, 299);
            this.tlpMiddle.TabIndex = 3;
            // 
            // gbInfoPanel
            // 
            this.gbInfoPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbInfoPanel.Controls.Add(this.cmdInfoPanelController);
            this.gbInfoPanel.Controls.Add(this.tlpInfoPan);
            this.gbInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbInfoPanel.Location = new System.Drawing.Point(741, 20);
            this.gbInfoPanel.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.gbInfoPanel.Name = "gbInfoPanel";
            this.gbInfoPanel.Size = new System.Drawing.Size(240, 283);
            this.gbInfoPanel.TabIndex = 1;
            this.gbInfoPanel.TabStop = false;
            this.gbInfoPanel.Text = "Info Panel";
            this.gbInfoPanel.Visible = false;
            // 
            // cmdInfoPanelController
            // 
            this.cmdInfoPanelController.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdInfoPanelController.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdInfoPanelController.Font = new System.Drawing.Font("Webdings", 11.25F);
            this.cmdInfoPanelController.Location = new System.Drawing.Point(212, 9);
            this.cmdInfoPanelController.Name = "cmdInfoPanelController";
            this.cmdInfoPanelController.Size = new System.Drawing.Size(24, 24);
            this.cmdInfoPanelController.TabIndex = 0;
            this.cmdInfoPanelController.Tag = "N";
            this.cmdInfoPanelController.Text = "8";
            this.cmdInfoPanelController.UseVisualStyleBackColor = true;
            this.cmdInfoPanelController.Click += new System.EventHandler(this.cmdInfoPanelController_Click);
            // 
            // tlpInfoPan
            // 
            this.tlpInfoPan.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpInfoPan.ColumnCount = 1;
            this.tlpInfoPan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInfoPan.Controls.Add(this.lblInfoProdNameLabel, 0, 0);
            this.tlpInfoPan.Controls.Add(this.lblInfoProdNameVal, 0, 1);
            this.tlpInfoPan.Controls.Add(this.lblInfoStoreLevel, 0, 2);
            this.tlpInfoPan.Controls.Add(this.lblInfoStoreVal, 0, 3);
            this.tlpInfoPan.Controls.Add(this.lblInfoGroupNameLabel, 0, 4);
            this.tlpInfoPan.Controls.Add(this.lblInfoGroupVal, 0, 5);
            this.tlpInfoPan.Controls.Add(this.lblInfoCategoryNameLabel, 0, 6);
            this.tlpInfoPan.Controls.Add(this.lblInfoCategoryVal, 0, 7);
            this.tlpInfoPan.Controls.Add(this.dgvBatchInfo, 0, 8);
            this.tlpInfoPan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInfoPan.Location = new System.Drawing.Point(3, 16);
            this.tlpInfoPan.Name = "tlpInfoPan";
            this.tlpInfoPan.RowCount = 9;
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpInfoPan.Size = new System.Drawing.Size(234, 264);
            this.tlpInfoPan.TabIndex = 1;
            // 
            // lblInfoProdNameLabel
            // 
            this.lblInfoProdNameLabel.AutoSize = true;
            this.lblInfoProdNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoProdNameLabel.Location = new System.Drawing.Point(3, 3);
            this.lblInfoProdNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.lblInfoProdNameLabel.Name = "lblInfoProdNameLabel";
            this.lblInfoProdNameLabel.Size = new System.Drawing.Size(228, 13);
            this.lblInfoProdNameLabel.TabIndex = 0;
            this.lblInfoProdNameLabel.Text = "Product";
            // 
            // lblInfoProdNameVal
            // 
            this.lblInfoProdNameVal.AutoSize = true;
            this.lblInfoProdNameVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInfoProdNameVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoProdNameVal.Location = new System.Drawing.Point(3, 19);
            this.lblInfoProdNameVal.Name = "lblInfoProdNameVal";
            this.lblInfoProdNameVal.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.lblInfoProdNameVal.Size = new System.Drawing.Size(228, 19);
            this.lblInfoProdNameVal.TabIndex = 1;
            this.lblInfoProdNameVal.Text = "-";
            // 
            // lblInfoStoreLevel
            // 
            this.lblInfoStoreLevel.AutoSize = true;
            this.lblInfoStoreLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoStoreLevel.Location = new System.Drawing.Point(3, 41);
            this.lblInfoStoreLevel.Margin = new System.Windows.Forms.Padding(3);
            this.lblInfoStoreLevel.Name = "lblInfoStoreLevel";
            this.lblInfoStoreLevel.Size = new System.Drawing.Size(228, 13);
            this.lblInfoStoreLevel.TabIndex = 2;
            this.lblInfoStoreLevel.Text = "Location b/d";
            this.lblInfoStoreLevel.Visible = false;
            // 
            // lblInfoStoreVal
            // 
            this.lblInfoStoreVal.AutoSize = true;
            this.lblInfoStoreVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInfoStoreVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoStoreVal.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblInfoStoreVal.Location = new System.Drawing.Point(3, 57);
            this.lblInfoStoreVal.Name = "lblInfoStoreVal";
            this.lblInfoStoreVal.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.lblInfoStoreVal.Size = new System.Drawing.Size(228, 19);
            this.lblInfoStoreVal.TabIndex = 3;
            this.lblInfoStoreVal.Text = "-";
            this.lblInfoStoreVal.Visible = false;
            // 
            // lblInfoGroupNameLabel
            // 
            this.lblInfoGroupNameLabel.AutoSize = true;
            this.lblInfoGroupNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoGroupNameLabel.Location = new System.Drawing.Point(3, 79);
            this.lblInfoGroupNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.lblInfoGroupNameLabel.Name = "lblInfoGroupNameLabel";
            this.lblInfoGroupNameLabel.Size = new System.Drawing.Size(228, 13);
            this.lblInfoGroupNameLabel.TabIndex = 4;
            this.lblInfoGroupNameLabel.Text = "Group";
            this.lblInfoGroupNameLabel.Visible = false;
            // 
            // lblInfoGroupVal
            // 
            this.lblInfoGroupVal.AutoSize = true;
            this.lblInfoGroupVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInfoGroupVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoGroupVal.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.lblInfoGroupVal.Location = new System.Drawing.Point(3, 95);
            this.lblInfoGroupVal.Name = "lblInfoGroupVal";
            this.lblInfoGroupVal.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.lblInfoGroupVal.Size = new System.Drawing.Size(228, 19);
            this.lblInfoGroupVal.TabIndex = 5;
            this.lblInfoGroupVal.Text = "-";
            this.lblInfoGroupVal.Visible = false;
            // 
            // lblInfoCategoryNameLabel
            // 
            this.lblInfoCategoryNameLabel.AutoSize = true;
            this.lblInfoCategoryNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoCategoryNameLabel.Location = new System.Drawing.Point(3, 117);
            this.lblInfoCategoryNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.lblInfoCategoryNameLabel.Name = "lblInfoCategoryNameLabel";
            this.lblInfoCategoryNameLabel.Size = new System.Drawing.Size(228, 13);
            this.lblInfoCategoryNameLabel.TabIndex = 6;
            this.lblInfoCategoryNameLabel.Text = "Category";
            this.lblInfoCategoryNameLabel.Visible = false;
            // 
            // lblInfoCategoryVal
            // 
            this.lblInfoCategoryVal.AutoSize = true;
            this.lblInfoCategoryVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInfoCategoryVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoCategoryVal.ForeColor = System.Drawing.Color.Olive;
            this.lblInfoCategoryVal.Location = new System.Drawing.Point(3, 133);
            this.lblInfoCategoryVal.Name = "lblInfoCategoryVal";
            this.lblInfoCategoryVal.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.lblInfoCategoryVal.Size = new System.Drawing.Size(228, 19);
            this.lblInfoCategoryVal.TabIndex = 7;
            this.lblInfoCategoryVal.Text = "-";
            this.lblInfoCategoryVal.Visible = false;
            // 
            // dgvBatchInfo
            // 
            this.dgvBatchInfo.AllowUserToAddRows = false;
            this.dgvBatchInfo.AllowUserToDeleteRows = false;
            this.dgvBatchInfo.AllowUserToResizeColumns = false;
            this.dgvBatchInfo.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgvBatchInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvBatchInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvBatchInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvBatchInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvBatchInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBatchInfo.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvBatchInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBatchInfo.EnableHeadersVisualStyles = false;
            this.dgvBatchInfo.Location = new System.Drawing.Point(3, 155);
            this.dgvBatchInfo.Name = "dgvBatchInfo";
            this.dgvBatchInfo.ReadOnly = true;
            this.dgvBatchInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvBatchInfo.RowHeadersVisible = false;
            this.dgvBatchInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBatchInfo.Size = new System.Drawing.Size(228, 106);
            this.dgvBatchInfo.TabIndex = 8;
            this.dgvBatchInfo.TabStop = false;
            this.dgvBatchInfo.Visible = false;
            // 
            // bgwProductBalByLocation
            // 
            this.bgwProductBalByLocation.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwProductBalByLocation_DoWork);
            this.bgwProductBalByLocation.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwProductBalByLocation_RunWorkerCompleted);
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // ldrProgress
            // 
            this.ldrProgress.BackColorLowerPanel = System.Drawing.Color.SteelBlue;
            this.ldrProgress.BackColorTableLayout = System.Drawing.Color.SteelBlue;
            this.ldrProgress.Location = new System.Drawing.Point(200, 260);
            this.ldrProgress.Name = "ldrProgress";
            this.ldrProgress.Size = new System.Drawing.Size(260, 90);
            this.ldrProgress.TabIndex = 37;
            // 
            // bgwStartupInit
            // 
            this.bgwStartupInit.WorkerReportsProgress = true;
            this.bgwStartupInit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwStartupInit_DoWork);
            this.bgwStartupInit.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwStartupInit_ProgressChanged);
            this.bgwStartupInit.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwStartupInit_RunWorkerCompleted);
            // 
            // tmrReselectRowBarcode
            // 
            this.tmrReselectRowBarcode.Interval = 200;
            this.tmrReselectRowBarcode.Tick += new System.EventHandler(this.tmrReselectRowBarcode_Tick);
            // 
            // bgwNegativeStockCheck
            // 
            this.bgwNegativeStockCheck.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwNegativeStockCheck_DoWork);
            this.bgwNegativeStockCheck.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwNegativeStockCheck_RunWorkerCompleted);
            // 
            // ctxmnuAddOptions
            // 
            this.ctxmnuAddOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCopyCurrentDocument});
            this.ctxmnuAddOptions.Name = "ctxmnuAddOptions";
            this.ctxmnuAddOptions.Size = new System.Drawing.Size(171, 26);
            this.ctxmnuAddOptions.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuAddOptions_Opening);
            // 
            // tsmiCopyCurrentDocument
            // 
            this.tsmiCopyCurrentDocument.Enabled = false;
            this.tsmiCopyCurrentDocument.Name = "tsmiCopyCurrentDocument";
            this.tsmiCopyCurrentDocument.Size = new System.Drawing.Size(170, 22);
            this.tsmiCopyCurrentDocument.Text = "New from Current";
            this.tsmiCopyCurrentDocument.Click += new System.EventHandler(this.tsmiCopyCurrentDocument_Click);
            // 
            // StockTransferDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 451);
            this.Controls.Add(this.ldrProgress);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.tlpNetBal);
            this.Controls.Add(this.tlpTopInputs);
            this.Controls.Add(this.tlpTopButtons);
            this.Controls.Add(this.picHeader);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "StockTransferDoc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Stock Transfer Document";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.Resize += new System.EventHandler(this.Form_Resize);
            this.tlpTopButtons.ResumeLayout(false);
            this.tlpTopButtons.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tbpProductDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).EndInit();
            this.ctxmnuProductDGV.ResumeLayout(false);
            this.tlpTopInputs.ResumeLayout(false);
            this.tlpTopInputs.PerformLayout();
            this.tlpNetBal.ResumeLayout(false);
            this.tlpNetBal.PerformLayout();
            this.picHeader.ResumeLayout(false);
            this.picHeader.PerformLayout();
            this.tlpMiddle.ResumeLayout(false);
            this.gbInfoPanel.ResumeLayout(false);
            this.tlpInfoPan.ResumeLayout(false);
            this.tlpInfoPan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchInfo)).EndInit();
            this.ctxmnuAddOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
