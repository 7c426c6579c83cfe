/*
 * Builds the job receive document form's control tree and hooks control events to the form's
 * handlers. From top to bottom it holds a header strip, a row of navigation and action buttons, a
 * grid of document inputs, a tab holding a product grid above an advance cash-book grid, and a
 * bottom row with totals and save buttons. Add, Edit, Delete, Cancel, Save and Print all start
 * disabled, and the first four are also hidden.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;

namespace WELMERIO.Forms.Transaction
{
	public partial class JobReceiveDoc : FormExtended
	{
		/// <summary>
		/// Creates every control, then suspends layout and begins init on the grids, sets
		/// properties, and resumes layout once all children are in place. The form adds its docked
		/// panels from bottom of the z-order upward, and docking runs in reverse of that order. As
		/// a result picHeader takes the top 0–38, tlpTopButtons 38–70 and tlpTopInputs 70–148,
		/// tlpNetBal takes the bottom from 421, and tlpMiddle fills the rest. KeyPreview lets
		/// Form_KeyDown see keys before the focused control, which the shortcut keys in the
		/// tooltips depend on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobReceiveDoc));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tlpTopButtons = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
			this.cmdVoucherPrintPreview = new WELMERIO.Controls.Extended.ButtonExtended();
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
			this.rcmbProducts = new WELMERIO.Controls.Custom.RComboBox();
			this.ctxmnuProductDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiProdDGVInsertRow = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiProdDGVDelRow = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiProdDGVSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiProdDGVExport = new System.Windows.Forms.ToolStripMenuItem();
			this.cmbLocation = new WELMERIO.Controls.Extended.ComboBoxExtended();
			this.txtRemarks = new WELMERIO.Controls.Extended.TextBoxExtended();
			this.lblRemarks = new System.Windows.Forms.Label();
			this.lblDocDate = new System.Windows.Forms.Label();
			this.txtDocNo = new WELMERIO.Controls.Extended.TextBoxExtended();
			this.lblDocNo = new System.Windows.Forms.Label();
			this.lblLocation = new System.Windows.Forms.Label();
			this.tlpTopInputs = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
			this.txtReference = new WELMERIO.Controls.Extended.TextBoxExtended();
			this.lblRef = new System.Windows.Forms.Label();
			this.rcmbParty = new WELMERIO.Controls.Custom.RComboBox();
			this.lblParty = new System.Windows.Forms.Label();
			this.lblDeliveryDate = new System.Windows.Forms.Label();
			this.dtpDocDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
			this.dtpDeliveryDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
			this.tlpNetBal = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
			this.lblNetAdvanceAmount = new System.Windows.Forms.Label();
			this.lblNetAdvance = new System.Windows.Forms.Label();
			this.lblDocProcessed = new System.Windows.Forms.Label();
			this.lblDocUID = new System.Windows.Forms.Label();
			this.lblNetBalance = new System.Windows.Forms.Label();
			this.lblNetBalanceAmount = new System.Windows.Forms.Label();
			this.chkConfirmation = new WELMERIO.Controls.Extended.CheckBoxExtended();
			this.cmdSavePrint = new WELMERIO.Controls.Extended.ButtonExtended();
			this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
			this.dgvProducts = new WELMERIO.Controls.Extended.RDataGridView();
			this.colSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colBarcodeSearch = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colUnitQty = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.colRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.lblTranPeriodLockMsg = new System.Windows.Forms.Label();
			this.tooltipForm = new System.Windows.Forms.ToolTip(this.components);
			this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tbpTranDetails = new System.Windows.Forms.TabPage();
			this.splitBase = new WELMERIO.Controls.Extended.SplitContainerExtended();
			this.tlpAdvBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
			this.dgvCashBookReceive = new WELMERIO.Controls.Extended.RDataGridView();
			this.colCBRSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCBRLedger = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCBRAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCBRChequeDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCBRChequeNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCBRBank = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCBRDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gpanAdvTitle = new WELMERIO.Controls.Extended.GradientPan(this.components);
			this.lblAdvTitle = new System.Windows.Forms.Label();
			this.rcmbLedger = new WELMERIO.Controls.Custom.RComboBox();
			this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
			this.ldrProgress = new WELMERIO.Controls.Custom.LoaderProgress();
			this.bgwStartupInit = new System.ComponentModel.BackgroundWorker();
			this.tmrReselectRowBarcode = new System.Windows.Forms.Timer(this.components);
			this.bgwLoadSelectedProduct = new System.ComponentModel.BackgroundWorker();
			this.tlpTopButtons.SuspendLayout();
			this.ctxmnuProductDGV.SuspendLayout();
			this.tlpTopInputs.SuspendLayout();
			this.tlpNetBal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).BeginInit();
			this.picHeader.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tbpTranDetails.SuspendLayout();
			this.splitBase.Panel1.SuspendLayout();
			this.splitBase.Panel2.SuspendLayout();
			this.splitBase.SuspendLayout();
			this.tlpAdvBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvCashBookReceive)).BeginInit();
			this.gpanAdvTitle.SuspendLayout();
			this.tlpMiddle.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpTopButtons
			// 
			this.tlpTopButtons.ColumnCount = 13;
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
			this.tlpTopButtons.Controls.Add(this.cmdVoucherPrintPreview, 6, 0);
			this.tlpTopButtons.Controls.Add(this.cmdReprintVoucher, 7, 0);
			this.tlpTopButtons.Controls.Add(this.cmdCancel, 12, 0);
			this.tlpTopButtons.Controls.Add(this.lblTopInfo, 8, 0);
			this.tlpTopButtons.Controls.Add(this.cmdGoFirst, 0, 0);
			this.tlpTopButtons.Controls.Add(this.cmdGoPrev, 1, 0);
			this.tlpTopButtons.Controls.Add(this.cmdGoNext, 3, 0);
			this.tlpTopButtons.Controls.Add(this.cmdGoLast, 4, 0);
			this.tlpTopButtons.Controls.Add(this.cmdDelete, 11, 0);
			this.tlpTopButtons.Controls.Add(this.cmdFindTran, 5, 0);
			this.tlpTopButtons.Controls.Add(this.cmdEdit, 10, 0);
			this.tlpTopButtons.Controls.Add(this.cmdAdd, 9, 0);
			this.tlpTopButtons.Controls.Add(this.lblNavigation, 2, 0);
			this.tlpTopButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpTopButtons.Location = new System.Drawing.Point(0, 38);
			this.tlpTopButtons.Name = "tlpTopButtons";
			this.tlpTopButtons.RowCount = 1;
			this.tlpTopButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpTopButtons.Size = new System.Drawing.Size(754, 32);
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
			this.cmdCancel.Location = new System.Drawing.Point(701, 3);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(50, 27);
			this.cmdCancel.TabIndex = 12;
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
			this.lblTopInfo.Size = new System.Drawing.Size(155, 33);
			this.lblTopInfo.TabIndex = 8;
			this.lblTopInfo.Text = "Job Receive Doc - Read";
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
			this.cmdDelete.Location = new System.Drawing.Point(630, 3);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(65, 27);
			this.cmdDelete.TabIndex = 11;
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
			this.cmdEdit.Location = new System.Drawing.Point(559, 3);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.Size = new System.Drawing.Size(65, 27);
			this.cmdEdit.TabIndex = 10;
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
			this.cmdAdd.Location = new System.Drawing.Point(488, 3);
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
			// rcmbProducts
			// 
			this.rcmbProducts.AutoLayoutPersistChange = true;
			this.rcmbProducts.AutoSearchEnabled = true;
			this.rcmbProducts.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rcmbProducts.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbProducts.DefaultInvisibleColumns")));
			this.rcmbProducts.Location = new System.Drawing.Point(85, 42);
			this.rcmbProducts.Name = "rcmbProducts";
			this.rcmbProducts.Padding = new System.Windows.Forms.Padding(1);
			this.rcmbProducts.ShowDetailsButton = false;
			this.rcmbProducts.Size = new System.Drawing.Size(193, 22);
			this.rcmbProducts.TabIndex = 0;
			this.rcmbProducts.TagObject = null;
			this.rcmbProducts.TotalFieldsVisible = 1;
			this.rcmbProducts.VirtualMode = true;
			this.rcmbProducts.Visible = false;
			this.rcmbProducts.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbProducts_RComboBoxInsertButtonClick);
			this.rcmbProducts.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbProducts_RComboBoxOptionsButtonClick);
			this.rcmbProducts.RComboBoxListSelected += new System.EventHandler(this.rcmbProducts_RComboBoxListSelected);
			this.rcmbProducts.RComboBoxListClosedUnselected += new System.EventHandler(this.rcmbProducts_RComboBoxListClosedUnselected);
			this.rcmbProducts.RComboBoxVirtualDataGridViewSearch += new System.EventHandler<WELMERIO.Controls.Custom.VirtualGridViewSearchEventArgs>(this.rcmbProducts_RComboBoxVirtualDataGridViewSearch);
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
			// cmbLocation
			// 
			this.cmbLocation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmbLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLocation.FormattingEnabled = true;
			this.cmbLocation.Location = new System.Drawing.Point(601, 3);
			this.cmbLocation.Name = "cmbLocation";
			this.cmbLocation.Size = new System.Drawing.Size(150, 21);
			this.cmbLocation.TabIndex = 7;
			this.cmbLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.anyControl_FocusMoveNext);
			// 
			// txtRemarks
			// 
			this.txtRemarks.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.txtRemarks.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.tlpTopInputs.SetColumnSpan(this.txtRemarks, 7);
			this.txtRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtRemarks.Location = new System.Drawing.Point(73, 54);
			this.txtRemarks.MaxLength = 255;
			this.txtRemarks.Name = "txtRemarks";
			this.txtRemarks.Size = new System.Drawing.Size(678, 20);
			this.txtRemarks.TabIndex = 13;
			this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
			// 
			// lblRemarks
			// 
			this.lblRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRemarks.Location = new System.Drawing.Point(3, 51);
			this.lblRemarks.Name = "lblRemarks";
			this.lblRemarks.Size = new System.Drawing.Size(64, 27);
			this.lblRemarks.TabIndex = 12;
			this.lblRemarks.Text = "Remar&ks";
			this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDocDate
			// 
			this.lblDocDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDocDate.Location = new System.Drawing.Point(173, 0);
			this.lblDocDate.Name = "lblDocDate";
			this.lblDocDate.Size = new System.Drawing.Size(67, 25);
			this.lblDocDate.TabIndex = 2;
			this.lblDocDate.Text = "D&oc. Date";
			this.lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDocNo
			// 
			this.txtDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDocNo.Location = new System.Drawing.Point(73, 3);
			this.txtDocNo.Name = "txtDocNo";
			this.txtDocNo.ReadOnly = true;
			this.txtDocNo.Size = new System.Drawing.Size(94, 20);
			this.txtDocNo.TabIndex = 1;
			this.txtDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.anyControl_FocusMoveNext);
			// 
			// lblDocNo
			// 
			this.lblDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDocNo.Location = new System.Drawing.Point(3, 0);
			this.lblDocNo.Name = "lblDocNo";
			this.lblDocNo.Size = new System.Drawing.Size(64, 25);
			this.lblDocNo.TabIndex = 0;
			this.lblDocNo.Text = "Doc. &No.";
			this.lblDocNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblLocation
			// 
			this.lblLocation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblLocation.Location = new System.Drawing.Point(528, 0);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(67, 25);
			this.lblLocation.TabIndex = 6;
			this.lblLocation.Text = "Location";
			this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblLocation.UseMnemonic = false;
			// 
			// tlpTopInputs
			// 
			this.tlpTopInputs.ColumnCount = 8;
			this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 156F));
			this.tlpTopInputs.Controls.Add(this.txtReference, 5, 1);
			this.tlpTopInputs.Controls.Add(this.lblRef, 4, 1);
			this.tlpTopInputs.Controls.Add(this.rcmbParty, 1, 1);
			this.tlpTopInputs.Controls.Add(this.lblParty, 0, 1);
			this.tlpTopInputs.Controls.Add(this.lblLocation, 6, 0);
			this.tlpTopInputs.Controls.Add(this.lblDocNo, 0, 0);
			this.tlpTopInputs.Controls.Add(this.txtDocNo, 1, 0);
			this.tlpTopInputs.Controls.Add(this.lblDocDate, 2, 0);
			this.tlpTopInputs.Controls.Add(this.lblRemarks, 0, 2);
			this.tlpTopInputs.Controls.Add(this.txtRemarks, 1, 2);
			this.tlpTopInputs.Controls.Add(this.cmbLocation, 7, 0);
			this.tlpTopInputs.Controls.Add(this.lblDeliveryDate, 4, 0);
			this.tlpTopInputs.Controls.Add(this.dtpDocDate, 3, 0);
			this.tlpTopInputs.Controls.Add(this.dtpDeliveryDate, 5, 0);
			this.tlpTopInputs.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpTopInputs.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.tlpTopInputs.Location = new System.Drawing.Point(0, 70);
			this.tlpTopInputs.Name = "tlpTopInputs";
			this.tlpTopInputs.RowCount = 3;
			this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.tlpTopInputs.Size = new System.Drawing.Size(754, 78);
			this.tlpTopInputs.TabIndex = 1;
			// 
			// txtReference
			// 
			this.tlpTopInputs.SetColumnSpan(this.txtReference, 3);
			this.txtReference.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtReference.Location = new System.Drawing.Point(427, 28);
			this.txtReference.MaxLength = 255;
			this.txtReference.Name = "txtReference";
			this.txtReference.Size = new System.Drawing.Size(324, 20);
			this.txtReference.TabIndex = 11;
			this.txtReference.KeyDown += new System.Windows.Forms.KeyEventHandler(this.anyControl_FocusMoveNext);
			// 
			// lblRef
			// 
			this.lblRef.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRef.Location = new System.Drawing.Point(347, 25);
			this.lblRef.Name = "lblRef";
			this.lblRef.Size = new System.Drawing.Size(74, 26);
			this.lblRef.TabIndex = 10;
			this.lblRef.Text = "Re&ference";
			this.lblRef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// rcmbParty
			// 
			this.rcmbParty.AutoLayoutPersistChange = true;
			this.rcmbParty.AutoScroll = true;
			this.rcmbParty.AutoSearchEnabled = true;
			this.rcmbParty.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tlpTopInputs.SetColumnSpan(this.rcmbParty, 3);
			this.rcmbParty.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbParty.DefaultInvisibleColumns")));
			this.rcmbParty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rcmbParty.Field1WidthSize = 100F;
			this.rcmbParty.Field3WidthSizeType = System.Windows.Forms.SizeType.AutoSize;
			this.rcmbParty.Location = new System.Drawing.Point(73, 28);
			this.rcmbParty.Name = "rcmbParty";
			this.rcmbParty.Padding = new System.Windows.Forms.Padding(1);
			this.rcmbParty.ShowDetailsButton = false;
			this.rcmbParty.Size = new System.Drawing.Size(268, 20);
			this.rcmbParty.TabIndex = 9;
			this.rcmbParty.TagObject = null;
			this.rcmbParty.Text1 = "Not Applicable";
			this.rcmbParty.Text2 = "Creditor";
			this.rcmbParty.Text3 = "0";
			this.rcmbParty.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbParty_RComboBoxInsertButtonClick);
			this.rcmbParty.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbParty_RComboBoxOptionsButtonClick);
			this.rcmbParty.RComboBoxListSelected += new System.EventHandler(this.rcmbParty_RComboBoxListSelected);
			this.rcmbParty.Enter += new System.EventHandler(this.rcmbParty_Enter);
			this.rcmbParty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rcmbParty_KeyDown);
			// 
			// lblParty
			// 
			this.lblParty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblParty.Location = new System.Drawing.Point(3, 25);
			this.lblParty.Name = "lblParty";
			this.lblParty.Size = new System.Drawing.Size(64, 26);
			this.lblParty.TabIndex = 8;
			this.lblParty.Text = "Par&ty";
			this.lblParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDeliveryDate
			// 
			this.lblDeliveryDate.AutoSize = true;
			this.lblDeliveryDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDeliveryDate.Location = new System.Drawing.Point(347, 0);
			this.lblDeliveryDate.Name = "lblDeliveryDate";
			this.lblDeliveryDate.Size = new System.Drawing.Size(74, 25);
			this.lblDeliveryDate.TabIndex = 4;
			this.lblDeliveryDate.Text = "Deli&very Date";
			this.lblDeliveryDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtpDocDate
			// 
			this.dtpDocDate.Location = new System.Drawing.Point(246, 3);
			this.dtpDocDate.MinimumSize = new System.Drawing.Size(95, 20);
			this.dtpDocDate.Name = "dtpDocDate";
			this.dtpDocDate.ReadOnly = true;
			this.dtpDocDate.Size = new System.Drawing.Size(95, 20);
			this.dtpDocDate.TabIndex = 3;
			this.dtpDocDate.ValueChanged += new System.EventHandler(this.dtpDocDate_ValueChanged);
			this.dtpDocDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.anyControl_FocusMoveNext);
			this.dtpDocDate.Leave += new System.EventHandler(this.dtpDocDate_Leave);
			// 
			// dtpDeliveryDate
			// 
			this.dtpDeliveryDate.Location = new System.Drawing.Point(427, 3);
			this.dtpDeliveryDate.MinimumSize = new System.Drawing.Size(95, 20);
			this.dtpDeliveryDate.Name = "dtpDeliveryDate";
			this.dtpDeliveryDate.ReadOnly = true;
			this.dtpDeliveryDate.Size = new System.Drawing.Size(95, 20);
			this.dtpDeliveryDate.TabIndex = 5;
			this.dtpDeliveryDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpDeliveryDate_KeyDown);
			// 
			// tlpNetBal
			// 
			this.tlpNetBal.ColumnCount = 9;
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpNetBal.Controls.Add(this.lblNetAdvanceAmount, 6, 0);
			this.tlpNetBal.Controls.Add(this.lblNetAdvance, 5, 0);
			this.tlpNetBal.Controls.Add(this.lblDocProcessed, 0, 0);
			this.tlpNetBal.Controls.Add(this.lblDocUID, 0, 0);
			this.tlpNetBal.Controls.Add(this.lblNetBalance, 3, 0);
			this.tlpNetBal.Controls.Add(this.lblNetBalanceAmount, 4, 0);
			this.tlpNetBal.Controls.Add(this.chkConfirmation, 0, 0);
			this.tlpNetBal.Controls.Add(this.cmdSavePrint, 8, 0);
			this.tlpNetBal.Controls.Add(this.cmdSave, 7, 0);
			this.tlpNetBal.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tlpNetBal.Location = new System.Drawing.Point(0, 421);
			this.tlpNetBal.Name = "tlpNetBal";
			this.tlpNetBal.RowCount = 1;
			this.tlpNetBal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpNetBal.Size = new System.Drawing.Size(754, 31);
			this.tlpNetBal.TabIndex = 3;
			// 
			// lblNetAdvanceAmount
			// 
			this.lblNetAdvanceAmount.AutoSize = true;
			this.lblNetAdvanceAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblNetAdvanceAmount.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNetAdvanceAmount.ForeColor = System.Drawing.Color.Blue;
			this.lblNetAdvanceAmount.Location = new System.Drawing.Point(456, 0);
			this.lblNetAdvanceAmount.MinimumSize = new System.Drawing.Size(100, 31);
			this.lblNetAdvanceAmount.Name = "lblNetAdvanceAmount";
			this.lblNetAdvanceAmount.Size = new System.Drawing.Size(100, 31);
			this.lblNetAdvanceAmount.TabIndex = 8;
			this.lblNetAdvanceAmount.Text = "0.00";
			this.lblNetAdvanceAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblNetAdvance
			// 
			this.lblNetAdvance.AutoSize = true;
			this.lblNetAdvance.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNetAdvance.ForeColor = System.Drawing.Color.Blue;
			this.lblNetAdvance.Location = new System.Drawing.Point(400, 0);
			this.lblNetAdvance.Name = "lblNetAdvance";
			this.lblNetAdvance.Size = new System.Drawing.Size(50, 31);
			this.lblNetAdvance.TabIndex = 7;
			this.lblNetAdvance.Text = "Advance";
			this.lblNetAdvance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDocProcessed
			// 
			this.lblDocProcessed.AutoSize = true;
			this.lblDocProcessed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDocProcessed.ForeColor = System.Drawing.Color.Red;
			this.lblDocProcessed.Location = new System.Drawing.Point(91, 0);
			this.lblDocProcessed.Name = "lblDocProcessed";
			this.lblDocProcessed.Size = new System.Drawing.Size(57, 31);
			this.lblDocProcessed.TabIndex = 2;
			this.lblDocProcessed.Text = "Processed";
			this.lblDocProcessed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tooltipForm.SetToolTip(this.lblDocProcessed, "This document is already processed");
			// 
			// lblDocUID
			// 
			this.lblDocUID.AutoSize = true;
			this.lblDocUID.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDocUID.ForeColor = System.Drawing.Color.DimGray;
			this.lblDocUID.Location = new System.Drawing.Point(3, 0);
			this.lblDocUID.Name = "lblDocUID";
			this.lblDocUID.Size = new System.Drawing.Size(29, 31);
			this.lblDocUID.TabIndex = 1;
			this.lblDocUID.Text = "User";
			this.lblDocUID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNetBalance
			// 
			this.lblNetBalance.AutoSize = true;
			this.lblNetBalance.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNetBalance.Location = new System.Drawing.Point(154, 0);
			this.lblNetBalance.Name = "lblNetBalance";
			this.lblNetBalance.Size = new System.Drawing.Size(134, 31);
			this.lblNetBalance.TabIndex = 3;
			this.lblNetBalance.Text = "Estimate";
			this.lblNetBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblNetBalanceAmount
			// 
			this.lblNetBalanceAmount.AutoSize = true;
			this.lblNetBalanceAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblNetBalanceAmount.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNetBalanceAmount.Location = new System.Drawing.Point(294, 0);
			this.lblNetBalanceAmount.MinimumSize = new System.Drawing.Size(100, 31);
			this.lblNetBalanceAmount.Name = "lblNetBalanceAmount";
			this.lblNetBalanceAmount.Size = new System.Drawing.Size(100, 31);
			this.lblNetBalanceAmount.TabIndex = 4;
			this.lblNetBalanceAmount.Text = "0.00";
			this.lblNetBalanceAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkConfirmation
			// 
			this.chkConfirmation.AutoSize = true;
			this.chkConfirmation.Checked = true;
			this.chkConfirmation.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkConfirmation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkConfirmation.Location = new System.Drawing.Point(38, 3);
			this.chkConfirmation.Name = "chkConfirmation";
			this.chkConfirmation.Size = new System.Drawing.Size(47, 25);
			this.chkConfirmation.TabIndex = 0;
			this.chkConfirmation.Text = "Ale&rt";
			this.tooltipForm.SetToolTip(this.chkConfirmation, "If checked alert dialog is displayed");
			this.chkConfirmation.UseVisualStyleBackColor = true;
			// 
			// cmdSavePrint
			// 
			this.cmdSavePrint.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdSavePrint.Enabled = false;
			this.cmdSavePrint.Image = global::WELMERIO.Properties.Resources.SavePrint16;
			this.cmdSavePrint.Location = new System.Drawing.Point(658, 3);
			this.cmdSavePrint.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.cmdSavePrint.Name = "cmdSavePrint";
			this.cmdSavePrint.Size = new System.Drawing.Size(90, 25);
			this.cmdSavePrint.TabIndex = 6;
			this.cmdSavePrint.Text = "&Print [F11]";
			this.cmdSavePrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.tooltipForm.SetToolTip(this.cmdSavePrint, "Save the current document and prints receipt [F11 or Ctrl+P]");
			this.cmdSavePrint.UseVisualStyleBackColor = true;
			this.cmdSavePrint.Click += new System.EventHandler(this.cmdSavePrint_Click);
			// 
			// cmdSave
			// 
			this.cmdSave.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdSave.Enabled = false;
			this.cmdSave.Image = global::WELMERIO.Properties.Resources.Save16;
			this.cmdSave.Location = new System.Drawing.Point(562, 3);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(90, 25);
			this.cmdSave.TabIndex = 5;
			this.cmdSave.Text = "&Save [F10]";
			this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.tooltipForm.SetToolTip(this.cmdSave, "Save the current document [F10 or Ctrl+S]");
			this.cmdSave.UseVisualStyleBackColor = true;
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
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
            this.colAmount,
            this.colDescription});
			this.dgvProducts.ContextMenuStrip = this.ctxmnuProductDGV;
			this.dgvProducts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvProducts.Location = new System.Drawing.Point(0, 0);
			this.dgvProducts.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
			this.dgvProducts.Name = "dgvProducts";
			this.dgvProducts.RowHeadersVisible = false;
			this.dgvProducts.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
			this.dgvProducts.Size = new System.Drawing.Size(734, 138);
			this.dgvProducts.TabIndex = 0;
			this.dgvProducts.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvProducts_CellBeginEdit);
			this.dgvProducts.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellEndEdit);
			this.dgvProducts.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellEnter);
			this.dgvProducts.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvProducts_CellValidating);
			this.dgvProducts.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellValueChanged);
			this.dgvProducts.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvProducts_DataError);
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
			this.colRate.MinimumWidth = 50;
			this.colRate.Name = "colRate";
			this.colRate.Width = 70;
			// 
			// colAmount
			// 
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle5.Format = "0.00";
			this.colAmount.DefaultCellStyle = dataGridViewCellStyle5;
			this.colAmount.HeaderText = "Amount";
			this.colAmount.MinimumWidth = 50;
			this.colAmount.Name = "colAmount";
			this.colAmount.Width = 75;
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
			// pbLogo
			// 
			this.pbLogo.BackColor = System.Drawing.Color.Transparent;
			this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.JobReceive32;
			this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
			this.pbLogo.Location = new System.Drawing.Point(719, 3);
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new System.Drawing.Size(32, 32);
			this.pbLogo.TabIndex = 34;
			// 
			// picHeader
			// 
			this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
			this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.picHeader.Controls.Add(this.lblTranPeriodLockMsg);
			this.picHeader.Controls.Add(this.pbLogo);
			this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.picHeader.Location = new System.Drawing.Point(0, 0);
			this.picHeader.Margin = new System.Windows.Forms.Padding(0);
			this.picHeader.Name = "picHeader";
			this.picHeader.Padding = new System.Windows.Forms.Padding(3);
			this.picHeader.Size = new System.Drawing.Size(754, 38);
			this.picHeader.TabIndex = 28;
			// 
			// lblTranPeriodLockMsg
			// 
			this.lblTranPeriodLockMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTranPeriodLockMsg.AutoSize = true;
			this.lblTranPeriodLockMsg.BackColor = System.Drawing.Color.Transparent;
			this.lblTranPeriodLockMsg.ForeColor = System.Drawing.Color.GhostWhite;
			this.lblTranPeriodLockMsg.Location = new System.Drawing.Point(578, 20);
			this.lblTranPeriodLockMsg.Name = "lblTranPeriodLockMsg";
			this.lblTranPeriodLockMsg.Size = new System.Drawing.Size(135, 13);
			this.lblTranPeriodLockMsg.TabIndex = 36;
			this.lblTranPeriodLockMsg.Text = "Transaction Period Locked";
			this.lblTranPeriodLockMsg.Visible = false;
			// 
			// preferenceChangeNotifier
			// 
			this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tbpTranDetails);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(3, 3);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(748, 267);
			this.tabControl.TabIndex = 0;
			// 
			// tbpTranDetails
			// 
			this.tbpTranDetails.Controls.Add(this.splitBase);
			this.tbpTranDetails.Location = new System.Drawing.Point(4, 22);
			this.tbpTranDetails.Name = "tbpTranDetails";
			this.tbpTranDetails.Padding = new System.Windows.Forms.Padding(3);
			this.tbpTranDetails.Size = new System.Drawing.Size(740, 241);
			this.tbpTranDetails.TabIndex = 1;
			this.tbpTranDetails.Text = "Transaction Details [F6]";
			// 
			// splitBase
			// 
			this.splitBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitBase.Location = new System.Drawing.Point(3, 3);
			this.splitBase.Name = "splitBase";
			this.splitBase.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitBase.Panel1
			// 
			this.splitBase.Panel1.Controls.Add(this.rcmbProducts);
			this.splitBase.Panel1.Controls.Add(this.dgvProducts);
			// 
			// splitBase.Panel2
			// 
			this.splitBase.Panel2.Controls.Add(this.tlpAdvBase);
			this.splitBase.Panel2.Controls.Add(this.rcmbLedger);
			this.splitBase.Size = new System.Drawing.Size(734, 235);
			this.splitBase.SplitterDistance = 138;
			this.splitBase.TabIndex = 0;
			// 
			// tlpAdvBase
			// 
			this.tlpAdvBase.ColumnCount = 1;
			this.tlpAdvBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpAdvBase.Controls.Add(this.dgvCashBookReceive, 0, 1);
			this.tlpAdvBase.Controls.Add(this.gpanAdvTitle, 0, 0);
			this.tlpAdvBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpAdvBase.Location = new System.Drawing.Point(0, 0);
			this.tlpAdvBase.Name = "tlpAdvBase";
			this.tlpAdvBase.RowCount = 2;
			this.tlpAdvBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpAdvBase.Size = new System.Drawing.Size(734, 93);
			this.tlpAdvBase.TabIndex = 0;
			// 
			// dgvCashBookReceive
			// 
			dataGridViewCellStyle6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dgvCashBookReceive.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
			this.dgvCashBookReceive.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCBRSL,
            this.colCBRLedger,
            this.colCBRAmount,
            this.colCBRChequeDate,
            this.colCBRChequeNo,
            this.colCBRBank,
            this.colCBRDescription});
			this.dgvCashBookReceive.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvCashBookReceive.Location = new System.Drawing.Point(0, 25);
			this.dgvCashBookReceive.Margin = new System.Windows.Forms.Padding(0);
			this.dgvCashBookReceive.Name = "dgvCashBookReceive";
			this.dgvCashBookReceive.RowHeadersVisible = false;
			this.dgvCashBookReceive.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
			this.dgvCashBookReceive.Size = new System.Drawing.Size(734, 68);
			this.dgvCashBookReceive.TabIndex = 1;
			this.dgvCashBookReceive.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCashBookReceive_CellEndEdit);
			this.dgvCashBookReceive.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCashBookReceive_CellEnter);
			this.dgvCashBookReceive.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCashBookReceive_CellValueChanged);
			this.dgvCashBookReceive.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCashBookReceive_DataError);
			this.dgvCashBookReceive.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvCashBookReceive_RowsAdded);
			// 
			// colCBRSL
			// 
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
			this.colCBRSL.DefaultCellStyle = dataGridViewCellStyle7;
			this.colCBRSL.HeaderText = "SL.";
			this.colCBRSL.MinimumWidth = 25;
			this.colCBRSL.Name = "colCBRSL";
			this.colCBRSL.ReadOnly = true;
			this.colCBRSL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colCBRSL.ToolTipText = "Serial No.";
			this.colCBRSL.Width = 25;
			// 
			// colCBRLedger
			// 
			this.colCBRLedger.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colCBRLedger.HeaderText = "Ledger";
			this.colCBRLedger.MinimumWidth = 150;
			this.colCBRLedger.Name = "colCBRLedger";
			this.colCBRLedger.ReadOnly = true;
			this.colCBRLedger.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colCBRLedger.ToolTipText = "Applicable Ledger List";
			this.colCBRLedger.Width = 150;
			// 
			// colCBRAmount
			// 
			this.colCBRAmount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Blue;
			dataGridViewCellStyle8.Format = "0.00";
			this.colCBRAmount.DefaultCellStyle = dataGridViewCellStyle8;
			this.colCBRAmount.HeaderText = "Amount";
			this.colCBRAmount.MaxInputLength = 15;
			this.colCBRAmount.MinimumWidth = 80;
			this.colCBRAmount.Name = "colCBRAmount";
			this.colCBRAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colCBRAmount.ToolTipText = "Amount";
			this.colCBRAmount.Width = 80;
			// 
			// colCBRChequeDate
			// 
			this.colCBRChequeDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCellStyle9.NullValue = null;
			this.colCBRChequeDate.DefaultCellStyle = dataGridViewCellStyle9;
			this.colCBRChequeDate.HeaderText = "CH Date";
			this.colCBRChequeDate.MaxInputLength = 10;
			this.colCBRChequeDate.MinimumWidth = 80;
			this.colCBRChequeDate.Name = "colCBRChequeDate";
			this.colCBRChequeDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colCBRChequeDate.Width = 80;
			// 
			// colCBRChequeNo
			// 
			this.colCBRChequeNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colCBRChequeNo.HeaderText = "CH Number";
			this.colCBRChequeNo.MaxInputLength = 100;
			this.colCBRChequeNo.MinimumWidth = 40;
			this.colCBRChequeNo.Name = "colCBRChequeNo";
			this.colCBRChequeNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colCBRChequeNo.Width = 67;
			// 
			// colCBRBank
			// 
			this.colCBRBank.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colCBRBank.HeaderText = "Bank";
			this.colCBRBank.MaxInputLength = 255;
			this.colCBRBank.MinimumWidth = 60;
			this.colCBRBank.Name = "colCBRBank";
			this.colCBRBank.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colCBRBank.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colCBRBank.Width = 60;
			// 
			// colCBRDescription
			// 
			this.colCBRDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colCBRDescription.HeaderText = "Description";
			this.colCBRDescription.MaxInputLength = 255;
			this.colCBRDescription.MinimumWidth = 60;
			this.colCBRDescription.Name = "colCBRDescription";
			this.colCBRDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// gpanAdvTitle
			// 
			this.gpanAdvTitle.Controls.Add(this.lblAdvTitle);
			this.gpanAdvTitle.GradientEndColor = System.Drawing.Color.White;
			this.gpanAdvTitle.Image = null;
			this.gpanAdvTitle.ImageLocation = new System.Drawing.Point(4, 4);
			this.gpanAdvTitle.Location = new System.Drawing.Point(0, 3);
			this.gpanAdvTitle.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.gpanAdvTitle.Name = "gpanAdvTitle";
			this.gpanAdvTitle.ShadowOffSet = 0;
			this.gpanAdvTitle.Size = new System.Drawing.Size(122, 22);
			this.gpanAdvTitle.TabIndex = 0;
			// 
			// lblAdvTitle
			// 
			this.lblAdvTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblAdvTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAdvTitle.Location = new System.Drawing.Point(0, 0);
			this.lblAdvTitle.Name = "lblAdvTitle";
			this.lblAdvTitle.Size = new System.Drawing.Size(122, 22);
			this.lblAdvTitle.TabIndex = 0;
			this.lblAdvTitle.Text = "  Advance";
			this.lblAdvTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rcmbLedger
			// 
			this.rcmbLedger.AutoLayoutPersistChange = true;
			this.rcmbLedger.AutoSearchEnabled = true;
			this.rcmbLedger.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rcmbLedger.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbLedger.DefaultInvisibleColumns")));
			this.rcmbLedger.Location = new System.Drawing.Point(104, 63);
			this.rcmbLedger.Name = "rcmbLedger";
			this.rcmbLedger.Padding = new System.Windows.Forms.Padding(1);
			this.rcmbLedger.ShowDetailsButton = false;
			this.rcmbLedger.Size = new System.Drawing.Size(193, 21);
			this.rcmbLedger.TabIndex = 0;
			this.rcmbLedger.TagObject = null;
			this.rcmbLedger.TotalFieldsVisible = 1;
			this.rcmbLedger.Visible = false;
			this.rcmbLedger.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbLedger_RComboBoxInsertButtonClick);
			this.rcmbLedger.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbLedger_RComboBoxOptionsButtonClick);
			this.rcmbLedger.RComboBoxListSelected += new System.EventHandler(this.rcmbLedger_RComboBoxListSelected);
			this.rcmbLedger.RComboBoxListClosedUnselected += new System.EventHandler(this.rcmbLedger_RComboBoxListClosedUnselected);
			// 
			// tlpMiddle
			// 
			this.tlpMiddle.ColumnCount = 1;
			this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpMiddle.Controls.Add(this.tabControl, 0, 0);
			this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpMiddle.Location = new System.Drawing.Point(0, 148);
			this.tlpMiddle.Name = "tlpMiddle";
			this.tlpMiddle.RowCount = 1;
			this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpMiddle.Size = new System.Drawing.Size(754, 273);
			this.tlpMiddle.TabIndex = 2;
			// 
			// ldrProgress
			// 
			this.ldrProgress.BackColorLowerPanel = System.Drawing.Color.SteelBlue;
			this.ldrProgress.BackColorTableLayout = System.Drawing.Color.SteelBlue;
			this.ldrProgress.Location = new System.Drawing.Point(475, 219);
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
			// bgwLoadSelectedProduct
			// 
			this.bgwLoadSelectedProduct.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadSelectedProduct_DoWork);
			this.bgwLoadSelectedProduct.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadSelectedProduct_RunWorkerCompleted);
			// 
			// JobReceiveDoc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(754, 452);
			this.Controls.Add(this.ldrProgress);
			this.Controls.Add(this.tlpMiddle);
			this.Controls.Add(this.tlpNetBal);
			this.Controls.Add(this.tlpTopInputs);
			this.Controls.Add(this.tlpTopButtons);
			this.Controls.Add(this.picHeader);
			this.DoubleBuffered = true;
			this.KeyPreview = true;
			this.Name = "JobReceiveDoc";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Job Receive Document";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
			this.Load += new System.EventHandler(this.Form_Load);
			this.Shown += new System.EventHandler(this.Form_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
			this.Resize += new System.EventHandler(this.Form_Resize);
			this.tlpTopButtons.ResumeLayout(false);
			this.tlpTopButtons.PerformLayout();
			this.ctxmnuProductDGV.ResumeLayout(false);
			this.tlpTopInputs.ResumeLayout(false);
			this.tlpTopInputs.PerformLayout();
			this.tlpNetBal.ResumeLayout(false);
			this.tlpNetBal.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).EndInit();
			this.picHeader.ResumeLayout(false);
			this.picHeader.PerformLayout();
			this.tabControl.ResumeLayout(false);
			this.tbpTranDetails.ResumeLayout(false);
			this.splitBase.Panel1.ResumeLayout(false);
			this.splitBase.Panel2.ResumeLayout(false);
			this.splitBase.ResumeLayout(false);
			this.tlpAdvBase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvCashBookReceive)).EndInit();
			this.gpanAdvTitle.ResumeLayout(false);
			this.tlpMiddle.ResumeLayout(false);
			this.ResumeLayout(false);
		}
        /// <summary>
        /// Has no progress reporting; only its DoWork and RunWorkerCompleted events are wired.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwLoadSelectedProduct;
        /// <summary>
        /// Reports progress, so ProgressChanged runs on the UI thread while DoWork runs off it.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwStartupInit;
        /// <summary>
        /// Starts checked, so the alert dialog is shown unless the user clears it.
        /// </summary>
        private WELMERIO.Controls.Extended.CheckBoxExtended chkConfirmation;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbLocation;
        private WELMERIO.Controls.Extended.ButtonExtended cmdAdd;
        /// <summary>
        /// Starts both disabled and hidden, like Add, Edit and Delete.
        /// </summary>
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDelete;
        private WELMERIO.Controls.Extended.ButtonExtended cmdEdit;
        private WELMERIO.Controls.Extended.ButtonExtended cmdFindTran;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoFirst;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoLast;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoNext;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoPrev;
        private WELMERIO.Controls.Extended.ButtonExtended cmdReprintVoucher;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSave;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSavePrint;
        private WELMERIO.Controls.Extended.ButtonExtended cmdVoucherPrintPreview;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBarcodeSearch;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBRAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBRBank;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBRChequeDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBRChequeNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBRDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBRLedger;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBRSL;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSL;
        /// <summary>
        /// DisplayStyle is Nothing, so no drop-down arrow is drawn while the cell is not being
        /// edited.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn colUnitQty;
        /// <summary>
        /// Owns the tooltip, timer, context menu, notifier and several panels, so disposing it
        /// releases all of them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip ctxmnuProductDGV;
        private WELMERIO.Controls.Extended.RDataGridView dgvCashBookReceive;
        private WELMERIO.Controls.Extended.RDataGridView dgvProducts;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpDeliveryDate;
        /// <summary>
        /// Starts read-only, as does the delivery date picker.
        /// </summary>
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpDocDate;
        private WELMERIO.Controls.Extended.GradientPan gpanAdvTitle;
        private System.Windows.Forms.Label lblAdvTitle;
        private System.Windows.Forms.Label lblDeliveryDate;
        private System.Windows.Forms.Label lblDocDate;
        private System.Windows.Forms.Label lblDocNo;
        private System.Windows.Forms.Label lblDocProcessed;
        private System.Windows.Forms.Label lblDocUID;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblNavigation;
        private System.Windows.Forms.Label lblNetAdvance;
        private System.Windows.Forms.Label lblNetAdvanceAmount;
        private System.Windows.Forms.Label lblNetBalance;
        private System.Windows.Forms.Label lblNetBalanceAmount;
        private System.Windows.Forms.Label lblParty;
        private System.Windows.Forms.Label lblRef;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblTopInfo;
        private System.Windows.Forms.Label lblTranPeriodLockMsg;
        private WELMERIO.Controls.Custom.LoaderProgress ldrProgress;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        /// <summary>
        /// Starts hidden at a fixed spot over the advance grid's panel.
        /// </summary>
        private WELMERIO.Controls.Custom.RComboBox rcmbLedger;
        private WELMERIO.Controls.Custom.RComboBox rcmbParty;
        /// <summary>
        /// Starts hidden in the product grid's panel and runs in virtual mode, so its search event
        /// supplies the rows.
        /// </summary>
        private WELMERIO.Controls.Custom.RComboBox rcmbProducts;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitBase;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tbpTranDetails;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpAdvBase;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpMiddle;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpNetBal;
        /// <summary>
        /// Column 8 takes 100 percent of the spare width, which pushes Add, Edit, Delete and Cancel
        /// to the right edge.
        /// </summary>
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopButtons;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopInputs;
        /// <summary>
        /// Ticks every 200 ms once started; it is not enabled here.
        /// </summary>
        private System.Windows.Forms.Timer tmrReselectRowBarcode;
        private System.Windows.Forms.ToolTip tooltipForm;
        private System.Windows.Forms.ToolStripMenuItem tsmiProdDGVDelRow;
        private System.Windows.Forms.ToolStripMenuItem tsmiProdDGVExport;
        private System.Windows.Forms.ToolStripMenuItem tsmiProdDGVInsertRow;
        private System.Windows.Forms.ToolStripSeparator tsmiProdDGVSep1;
        private WELMERIO.Controls.Extended.TextBoxExtended txtDocNo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtReference;
        private WELMERIO.Controls.Extended.TextBoxExtended txtRemarks;
    }
}
