using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Properties;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELMERIO.Forms.Transaction
{
    public partial class CashBookDocument : FormExtended
    {
        #region DESIGNER CODE
        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CashBookDocument));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tbpTranDetails = new System.Windows.Forms.TabPage();
            this.rcmbCostCenter = new WELMERIO.Controls.Custom.RComboBox();
            this.ldrProgress = new WELMERIO.Controls.Custom.LoaderProgress();
            this.rcmbLedger = new WELMERIO.Controls.Custom.RComboBox();
            this.dgvTransaction = new WELMERIO.Controls.Extended.RDataGridView();
            this.colSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLedger = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFlow = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTaxType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colCostCenter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChequeDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChequeNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colClrDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuLedgerDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiLedgerDGVInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLedgerDGVDelRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLedgerDGVSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiLedgerDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.lblDocDate = new System.Windows.Forms.Label();
            this.txtDocNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.lblCashBookLedger = new System.Windows.Forms.Label();
            this.tlpTopInputs = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmbAgent = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.lblAgent = new System.Windows.Forms.Label();
            this.rcmbCashBookLedger = new WELMERIO.Controls.Custom.RComboBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.dtpDocDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpTopBarBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblPointOfSupply = new System.Windows.Forms.Label();
            this.lblDocIDDisplay = new System.Windows.Forms.Label();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblTranPeriodLockMsg = new System.Windows.Forms.Label();
            this.lblUpdatePartyGSTIN = new System.Windows.Forms.Label();
            this.lblInvoiceType = new System.Windows.Forms.Label();
            this.tooltipForm = new System.Windows.Forms.ToolTip(this.components);
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdSavePrint = new WELMERIO.Controls.Extended.ButtonExtended();
            this.chkConfirmation = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.tlpNetBal = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblDocUID = new System.Windows.Forms.Label();
            this.lblNetReceiveBalance = new System.Windows.Forms.Label();
            this.lblNetPayment = new System.Windows.Forms.Label();
            this.lblNetPaymentBalance = new System.Windows.Forms.Label();
            this.lblNetReceive = new System.Windows.Forms.Label();
            this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.bgwStartupInit = new System.ComponentModel.BackgroundWorker();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.tlpTopButtons.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tbpTranDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransaction)).BeginInit();
            this.ctxmnuLedgerDGV.SuspendLayout();
            this.tlpTopInputs.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.tlpTopBarBase.SuspendLayout();
            this.tlpNetBal.SuspendLayout();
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
            this.cmdCancel.TabIndex = 12;
            this.cmdCancel.Text = "Cancel";
            this.tooltipForm.SetToolTip(this.cmdCancel, "Cancel current operation and switch to View Document mode");
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Visible = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblTopInfo
            // 
            this.lblTopInfo.AutoEllipsis = true;
            this.lblTopInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTopInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTopInfo.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.lblTopInfo.Location = new System.Drawing.Point(327, 0);
            this.lblTopInfo.Name = "lblTopInfo";
            this.lblTopInfo.Size = new System.Drawing.Size(385, 33);
            this.lblTopInfo.TabIndex = 8;
            this.lblTopInfo.Text = "Cash Book - Read";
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
            this.cmdEdit.Location = new System.Drawing.Point(789, 3);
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
            this.cmdAdd.Location = new System.Drawing.Point(718, 3);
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
            this.tabControl.Controls.Add(this.tbpTranDetails);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(978, 294);
            this.tabControl.TabIndex = 0;
            // 
            // tbpTranDetails
            // 
            this.tbpTranDetails.Controls.Add(this.rcmbCostCenter);
            this.tbpTranDetails.Controls.Add(this.ldrProgress);
            this.tbpTranDetails.Controls.Add(this.rcmbLedger);
            this.tbpTranDetails.Controls.Add(this.dgvTransaction);
            this.tbpTranDetails.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbpTranDetails.Location = new System.Drawing.Point(4, 22);
            this.tbpTranDetails.Name = "tbpTranDetails";
            this.tbpTranDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tbpTranDetails.Size = new System.Drawing.Size(970, 268);
            this.tbpTranDetails.TabIndex = 0;
            this.tbpTranDetails.Text = "Transaction Details [F6]";
            // 
            // rcmbCostCenter
            // 
            this.rcmbCostCenter.AutoLayoutPersistChange = true;
            this.rcmbCostCenter.AutoSearchEnabled = true;
            this.rcmbCostCenter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbCostCenter.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbCostCenter.DefaultInvisibleColumns")));
            this.rcmbCostCenter.InsertButtonText = "New Cost Center [F11]";
            this.rcmbCostCenter.Location = new System.Drawing.Point(353, 50);
            this.rcmbCostCenter.Name = "rcmbCostCenter";
            this.rcmbCostCenter.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbCostCenter.ShowDetailsButton = false;
            this.rcmbCostCenter.Size = new System.Drawing.Size(193, 21);
            this.rcmbCostCenter.TabIndex = 4;
            this.rcmbCostCenter.TagObject = null;
            this.rcmbCostCenter.TotalFieldsVisible = 1;
            this.rcmbCostCenter.Visible = false;
            this.rcmbCostCenter.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbCostCenter_RComboBoxInsertButtonClick);
            this.rcmbCostCenter.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbCostCenter_RComboBoxOptionsButtonClick);
            this.rcmbCostCenter.RComboBoxListSelected += new System.EventHandler(this.rcmbCostCenter_RComboBoxListSelected);
            this.rcmbCostCenter.RComboBoxListClosedUnselected += new System.EventHandler(this.rcmbCostCenter_RComboBoxListClosedUnselected);
            // 
            // ldrProgress
            // 
            this.ldrProgress.BackColorLowerPanel = System.Drawing.Color.SteelBlue;
            this.ldrProgress.BackColorTableLayout = System.Drawing.Color.SteelBlue;
            this.ldrProgress.Location = new System.Drawing.Point(400, 90);
            this.ldrProgress.Name = "ldrProgress";
            this.ldrProgress.Size = new System.Drawing.Size(260, 90);
            this.ldrProgress.TabIndex = 1;
            // 
            // rcmbLedger
            // 
            this.rcmbLedger.AutoLayoutPersistChange = true;
            this.rcmbLedger.AutoSearchEnabled = true;
            this.rcmbLedger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbLedger.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbLedger.DefaultInvisibleColumns")));
            this.rcmbLedger.DetailButtonText = "New Ledger [F10]";
            this.rcmbLedger.InsertButtonText = "New Party [F11]";
            this.rcmbLedger.Location = new System.Drawing.Point(57, 47);
            this.rcmbLedger.Name = "rcmbLedger";
            this.rcmbLedger.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbLedger.Size = new System.Drawing.Size(193, 21);
            this.rcmbLedger.TabIndex = 0;
            this.rcmbLedger.TagObject = null;
            this.rcmbLedger.TotalFieldsVisible = 1;
            this.rcmbLedger.Visible = false;
            this.rcmbLedger.RComboBoxDetailsButtonClick += new System.EventHandler(this.rcmbLedger_RComboBoxDetailsButtonClick);
            this.rcmbLedger.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbLedger_RComboBoxInsertButtonClick);
            this.rcmbLedger.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbLedger_RComboBoxOptionsButtonClick);
            this.rcmbLedger.RComboBoxListSelected += new System.EventHandler(this.rcmbLedger_RComboBoxListSelected);
            this.rcmbLedger.RComboBoxListClosedUnselected += new System.EventHandler(this.rcmbLedger_RComboBoxListClosedUnselected);
            // 
            // dgvTransaction
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvTransaction.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTransaction.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSL,
            this.colLedger,
            this.colFlow,
            this.colAmount,
            this.colTaxType,
            this.colCostCenter,
            this.colChequeDate,
            this.colChequeNo,
            this.colClrDate,
            this.colBank,
            this.colDescription});
            this.dgvTransaction.ContextMenuStrip = this.ctxmnuLedgerDGV;
            this.dgvTransaction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTransaction.Location = new System.Drawing.Point(3, 3);
            this.dgvTransaction.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvTransaction.Name = "dgvTransaction";
            this.dgvTransaction.RowHeadersVisible = false;
            this.dgvTransaction.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvTransaction.Size = new System.Drawing.Size(964, 262);
            this.dgvTransaction.TabIndex = 0;
            this.dgvTransaction.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransaction_CellEndEdit);
            this.dgvTransaction.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransaction_CellEnter);
            this.dgvTransaction.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransaction_CellValueChanged);
            this.dgvTransaction.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvTransaction_DataError);
            this.dgvTransaction.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvTransaction_RowsAdded);
            this.dgvTransaction.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvTransaction_RowsRemoved);
            this.dgvTransaction.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTransaction_KeyDown);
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
            // colLedger
            // 
            this.colLedger.HeaderText = "Ledger";
            this.colLedger.MinimumWidth = 120;
            this.colLedger.Name = "colLedger";
            this.colLedger.ReadOnly = true;
            this.colLedger.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLedger.ToolTipText = "Applicable Ledger List";
            this.colLedger.Width = 150;
            // 
            // colFlow
            // 
            this.colFlow.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colFlow.HeaderText = "Flow";
            this.colFlow.Items.AddRange(new object[] {
            "Receive",
            "Payment"});
            this.colFlow.MinimumWidth = 70;
            this.colFlow.Name = "colFlow";
            this.colFlow.Width = 70;
            // 
            // colAmount
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.ForestGreen;
            dataGridViewCellStyle3.Format = "0.00";
            this.colAmount.DefaultCellStyle = dataGridViewCellStyle3;
            this.colAmount.HeaderText = "Amount";
            this.colAmount.MaxInputLength = 15;
            this.colAmount.MinimumWidth = 80;
            this.colAmount.Name = "colAmount";
            this.colAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAmount.ToolTipText = "Amount";
            this.colAmount.Width = 80;
            // 
            // colTaxType
            // 
            this.colTaxType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colTaxType.HeaderText = "Tax-Type";
            this.colTaxType.MinimumWidth = 100;
            this.colTaxType.Name = "colTaxType";
            this.colTaxType.ToolTipText = "Applicable Tax Type";
            // 
            // colCostCenter
            // 
            this.colCostCenter.HeaderText = "Cost-Center";
            this.colCostCenter.MinimumWidth = 100;
            this.colCostCenter.Name = "colCostCenter";
            this.colCostCenter.ReadOnly = true;
            this.colCostCenter.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCostCenter.ToolTipText = "Applicable Cost Center";
            // 
            // colChequeDate
            // 
            dataGridViewCellStyle4.NullValue = null;
            this.colChequeDate.DefaultCellStyle = dataGridViewCellStyle4;
            this.colChequeDate.HeaderText = "CH Date";
            this.colChequeDate.MaxInputLength = 10;
            this.colChequeDate.MinimumWidth = 72;
            this.colChequeDate.Name = "colChequeDate";
            this.colChequeDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colChequeDate.ToolTipText = "Cheque, NEFT, RTGS etc. date";
            this.colChequeDate.Width = 72;
            // 
            // colChequeNo
            // 
            this.colChequeNo.HeaderText = "CH Number";
            this.colChequeNo.MaxInputLength = 100;
            this.colChequeNo.MinimumWidth = 72;
            this.colChequeNo.Name = "colChequeNo";
            this.colChequeNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colChequeNo.ToolTipText = "Cheque, NEFT, RTGS etc. number";
            // 
            // colClrDate
            // 
            this.colClrDate.HeaderText = "CLR Date";
            this.colClrDate.MaxInputLength = 10;
            this.colClrDate.MinimumWidth = 72;
            this.colClrDate.Name = "colClrDate";
            this.colClrDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colClrDate.ToolTipText = "Banking transaction Clearance date";
            this.colClrDate.Width = 72;
            // 
            // colBank
            // 
            this.colBank.HeaderText = "Bank";
            this.colBank.MaxInputLength = 255;
            this.colBank.MinimumWidth = 60;
            this.colBank.Name = "colBank";
            this.colBank.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colBank.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBank.Width = 120;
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
            // ctxmnuLedgerDGV
            // 
            this.ctxmnuLedgerDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLedgerDGVInsertRow,
            this.tsmiLedgerDGVDelRow,
            this.tsmiLedgerDGVSep1,
            this.tsmiLedgerDGVExport});
            this.ctxmnuLedgerDGV.Name = "contextMenuDGV";
            this.ctxmnuLedgerDGV.Size = new System.Drawing.Size(134, 76);
            this.ctxmnuLedgerDGV.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuLedgerDGV_Opening);
            // 
            // tsmiLedgerDGVInsertRow
            // 
            this.tsmiLedgerDGVInsertRow.Name = "tsmiLedgerDGVInsertRow";
            this.tsmiLedgerDGVInsertRow.Size = new System.Drawing.Size(133, 22);
            this.tsmiLedgerDGVInsertRow.Text = "Insert Row";
            this.tsmiLedgerDGVInsertRow.Click += new System.EventHandler(this.tsmiLedgerDGVInsertRow_Click);
            // 
            // tsmiLedgerDGVDelRow
            // 
            this.tsmiLedgerDGVDelRow.Name = "tsmiLedgerDGVDelRow";
            this.tsmiLedgerDGVDelRow.Size = new System.Drawing.Size(133, 22);
            this.tsmiLedgerDGVDelRow.Text = "Delete Row";
            this.tsmiLedgerDGVDelRow.Click += new System.EventHandler(this.tsmiLedgerDGVDelRow_Click);
            // 
            // tsmiLedgerDGVSep1
            // 
            this.tsmiLedgerDGVSep1.Name = "tsmiLedgerDGVSep1";
            this.tsmiLedgerDGVSep1.Size = new System.Drawing.Size(130, 6);
            // 
            // tsmiLedgerDGVExport
            // 
            this.tsmiLedgerDGVExport.Name = "tsmiLedgerDGVExport";
            this.tsmiLedgerDGVExport.Size = new System.Drawing.Size(133, 22);
            this.tsmiLedgerDGVExport.Text = "Export";
            this.tsmiLedgerDGVExport.Click += new System.EventHandler(this.tsmiLedgerDGVExport_Click);
            // 
            // lblDocDate
            // 
            this.lblDocDate.AutoEllipsis = true;
            this.lblDocDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocDate.Location = new System.Drawing.Point(170, 0);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new System.Drawing.Size(66, 26);
            this.lblDocDate.TabIndex = 2;
            this.lblDocDate.Text = "Doc. Da&te";
            this.lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDocNo
            // 
            this.txtDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDocNo.Location = new System.Drawing.Point(63, 3);
            this.txtDocNo.Name = "txtDocNo";
            this.txtDocNo.ReadOnly = true;
            this.txtDocNo.Size = new System.Drawing.Size(101, 20);
            this.txtDocNo.TabIndex = 1;
            this.txtDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // lblDocNo
            // 
            this.lblDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocNo.Location = new System.Drawing.Point(3, 0);
            this.lblDocNo.Name = "lblDocNo";
            this.lblDocNo.Size = new System.Drawing.Size(54, 26);
            this.lblDocNo.TabIndex = 0;
            this.lblDocNo.Text = "Doc. &No.";
            this.lblDocNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCashBookLedger
            // 
            this.lblCashBookLedger.AutoEllipsis = true;
            this.lblCashBookLedger.AutoSize = true;
            this.lblCashBookLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCashBookLedger.Location = new System.Drawing.Point(600, 0);
            this.lblCashBookLedger.Name = "lblCashBookLedger";
            this.lblCashBookLedger.Size = new System.Drawing.Size(95, 26);
            this.lblCashBookLedger.TabIndex = 6;
            this.lblCashBookLedger.Text = "&Cash Book Ledger";
            this.lblCashBookLedger.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpTopInputs
            // 
            this.tlpTopInputs.ColumnCount = 9;
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.Controls.Add(this.cmbAgent, 6, 0);
            this.tlpTopInputs.Controls.Add(this.lblAgent, 5, 0);
            this.tlpTopInputs.Controls.Add(this.rcmbCashBookLedger, 8, 0);
            this.tlpTopInputs.Controls.Add(this.lblCashBookLedger, 7, 0);
            this.tlpTopInputs.Controls.Add(this.lblDocNo, 0, 0);
            this.tlpTopInputs.Controls.Add(this.txtDocNo, 1, 0);
            this.tlpTopInputs.Controls.Add(this.lblDocDate, 2, 0);
            this.tlpTopInputs.Controls.Add(this.lblRemarks, 0, 1);
            this.tlpTopInputs.Controls.Add(this.txtRemarks, 1, 1);
            this.tlpTopInputs.Controls.Add(this.dtpDocDate, 3, 0);
            this.tlpTopInputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTopInputs.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tlpTopInputs.Location = new System.Drawing.Point(0, 70);
            this.tlpTopInputs.Name = "tlpTopInputs";
            this.tlpTopInputs.RowCount = 2;
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tlpTopInputs.Size = new System.Drawing.Size(984, 51);
            this.tlpTopInputs.TabIndex = 1;
            // 
            // cmbAgent
            // 
            this.cmbAgent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbAgent.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbAgent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAgent.FormattingEnabled = true;
            this.cmbAgent.Location = new System.Drawing.Point(394, 3);
            this.cmbAgent.Name = "cmbAgent";
            this.cmbAgent.Size = new System.Drawing.Size(200, 21);
            this.cmbAgent.TabIndex = 5;
            this.cmbAgent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // lblAgent
            // 
            this.lblAgent.AutoSize = true;
            this.lblAgent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAgent.Location = new System.Drawing.Point(353, 0);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Size = new System.Drawing.Size(35, 26);
            this.lblAgent.TabIndex = 4;
            this.lblAgent.Text = "Agent";
            this.lblAgent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAgent.UseMnemonic = false;
            // 
            // rcmbCashBookLedger
            // 
            this.rcmbCashBookLedger.AutoLayoutPersistChange = true;
            this.rcmbCashBookLedger.AutoSearchEnabled = true;
            this.rcmbCashBookLedger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbCashBookLedger.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbCashBookLedger.DefaultInvisibleColumns")));
            this.rcmbCashBookLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rcmbCashBookLedger.Field1WidthSize = 65F;
            this.rcmbCashBookLedger.Field2WidthSize = 45F;
            this.rcmbCashBookLedger.Field3WidthSize = 0F;
            this.rcmbCashBookLedger.Location = new System.Drawing.Point(701, 3);
            this.rcmbCashBookLedger.Name = "rcmbCashBookLedger";
            this.rcmbCashBookLedger.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbCashBookLedger.ShowDetailsButton = false;
            this.rcmbCashBookLedger.Size = new System.Drawing.Size(280, 20);
            this.rcmbCashBookLedger.TabIndex = 7;
            this.rcmbCashBookLedger.Tag = "0";
            this.rcmbCashBookLedger.TagObject = null;
            this.rcmbCashBookLedger.Text1 = "A/C";
            this.rcmbCashBookLedger.Text2 = "0.00";
            this.rcmbCashBookLedger.Text3 = "0";
            this.rcmbCashBookLedger.TotalFieldsVisible = 2;
            this.rcmbCashBookLedger.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbCashBookLedger_RComboBoxInsertButtonClick);
            this.rcmbCashBookLedger.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbCashBookLedger_RComboBoxOptionsButtonClick);
            this.rcmbCashBookLedger.RComboBoxListSelected += new System.EventHandler(this.rcmbCashBookLedger_RComboBoxListSelected);
            this.rcmbCashBookLedger.Enter += new System.EventHandler(this.rcmbCashBookLedger_Enter);
            this.rcmbCashBookLedger.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rcmbCashBookLedger_KeyDown);
            // 
            // lblRemarks
            // 
            this.lblRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemarks.Location = new System.Drawing.Point(3, 26);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(54, 27);
            this.lblRemarks.TabIndex = 8;
            this.lblRemarks.Text = "Remar&ks";
            this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRemarks
            // 
            this.txtRemarks.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtRemarks.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tlpTopInputs.SetColumnSpan(this.txtRemarks, 8);
            this.txtRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemarks.Location = new System.Drawing.Point(63, 29);
            this.txtRemarks.MaxLength = 255;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(918, 20);
            this.txtRemarks.TabIndex = 9;
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            // 
            // dtpDocDate
            // 
            this.dtpDocDate.Location = new System.Drawing.Point(242, 3);
            this.dtpDocDate.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpDocDate.Name = "dtpDocDate";
            this.dtpDocDate.ReadOnly = true;
            this.dtpDocDate.Size = new System.Drawing.Size(95, 20);
            this.dtpDocDate.TabIndex = 3;
            this.dtpDocDate.ValueChanged += new System.EventHandler(this.dtpDocDate_ValueChanged);
            this.dtpDocDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.tlpTopBarBase);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Margin = new System.Windows.Forms.Padding(0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new System.Drawing.Size(984, 38);
            this.picHeader.TabIndex = 28;
            // 
            // tlpTopBarBase
            // 
            this.tlpTopBarBase.BackColor = System.Drawing.Color.Transparent;
            this.tlpTopBarBase.ColumnCount = 6;
            this.tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTopBarBase.Controls.Add(this.lblPointOfSupply, 3, 0);
            this.tlpTopBarBase.Controls.Add(this.lblDocIDDisplay, 0, 0);
            this.tlpTopBarBase.Controls.Add(this.pbLogo, 5, 0);
            this.tlpTopBarBase.Controls.Add(this.lblTranPeriodLockMsg, 1, 0);
            this.tlpTopBarBase.Controls.Add(this.lblUpdatePartyGSTIN, 4, 0);
            this.tlpTopBarBase.Controls.Add(this.lblInvoiceType, 2, 0);
            this.tlpTopBarBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTopBarBase.Location = new System.Drawing.Point(0, 0);
            this.tlpTopBarBase.Name = "tlpTopBarBase";
            this.tlpTopBarBase.RowCount = 1;
            this.tlpTopBarBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopBarBase.Size = new System.Drawing.Size(984, 38);
            this.tlpTopBarBase.TabIndex = 0;
            // 
            // lblPointOfSupply
            // 
            this.lblPointOfSupply.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPointOfSupply.AutoSize = true;
            this.lblPointOfSupply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPointOfSupply.ForeColor = System.Drawing.Color.Lime;
            this.lblPointOfSupply.Location = new System.Drawing.Point(267, 12);
            this.lblPointOfSupply.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblPointOfSupply.Name = "lblPointOfSupply";
            this.lblPointOfSupply.Size = new System.Drawing.Size(102, 13);
            this.lblPointOfSupply.TabIndex = 3;
            this.lblPointOfSupply.TabStop = true;
            this.lblPointOfSupply.Text = "POINT OF SUPPLY";
            this.lblPointOfSupply.Visible = false;
            this.lblPointOfSupply.Click += new System.EventHandler(this.lblPointOfSupply_Click);
            // 
            // lblDocIDDisplay
            // 
            this.lblDocIDDisplay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDocIDDisplay.AutoSize = true;
            this.lblDocIDDisplay.BackColor = System.Drawing.Color.Transparent;
            this.lblDocIDDisplay.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblDocIDDisplay.Location = new System.Drawing.Point(3, 12);
            this.lblDocIDDisplay.Name = "lblDocIDDisplay";
            this.lblDocIDDisplay.Size = new System.Drawing.Size(30, 13);
            this.lblDocIDDisplay.TabIndex = 0;
            this.lblDocIDDisplay.Text = "ID: 0";
            this.lblDocIDDisplay.Visible = global::WELMERIO.Properties.Settings.Default.ShowTranDocID;
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.CashBook32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(949, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 5;
            // 
            // lblTranPeriodLockMsg
            // 
            this.lblTranPeriodLockMsg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTranPeriodLockMsg.AutoSize = true;
            this.lblTranPeriodLockMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblTranPeriodLockMsg.ForeColor = System.Drawing.Color.GhostWhite;
            this.lblTranPeriodLockMsg.Location = new System.Drawing.Point(39, 12);
            this.lblTranPeriodLockMsg.Name = "lblTranPeriodLockMsg";
            this.lblTranPeriodLockMsg.Size = new System.Drawing.Size(135, 13);
            this.lblTranPeriodLockMsg.TabIndex = 1;
            this.lblTranPeriodLockMsg.Text = "Transaction Period Locked";
            this.lblTranPeriodLockMsg.Visible = false;
            // 
            // lblUpdatePartyGSTIN
            // 
            this.lblUpdatePartyGSTIN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUpdatePartyGSTIN.AutoSize = true;
            this.lblUpdatePartyGSTIN.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUpdatePartyGSTIN.ForeColor = System.Drawing.Color.Gold;
            this.lblUpdatePartyGSTIN.Location = new System.Drawing.Point(375, 12);
            this.lblUpdatePartyGSTIN.Name = "lblUpdatePartyGSTIN";
            this.lblUpdatePartyGSTIN.Size = new System.Drawing.Size(132, 13);
            this.lblUpdatePartyGSTIN.TabIndex = 4;
            this.lblUpdatePartyGSTIN.TabStop = true;
            this.lblUpdatePartyGSTIN.Text = "UNREGISTERED PARTY";
            this.lblUpdatePartyGSTIN.Visible = false;
            this.lblUpdatePartyGSTIN.Click += new System.EventHandler(this.lblUpdatePartyGSTIN_Click);
            // 
            // lblInvoiceType
            // 
            this.lblInvoiceType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInvoiceType.AutoSize = true;
            this.lblInvoiceType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblInvoiceType.ForeColor = System.Drawing.Color.Cyan;
            this.lblInvoiceType.Location = new System.Drawing.Point(180, 12);
            this.lblInvoiceType.MinimumSize = new System.Drawing.Size(40, 0);
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Size = new System.Drawing.Size(81, 13);
            this.lblInvoiceType.TabIndex = 2;
            this.lblInvoiceType.TabStop = true;
            this.lblInvoiceType.Text = "INVOICE TYPE";
            this.lblInvoiceType.UseMnemonic = false;
            this.lblInvoiceType.Visible = false;
            this.lblInvoiceType.Click += new System.EventHandler(this.lblInvoiceType_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSave.Enabled = false;
            this.cmdSave.Image = global::WELMERIO.Properties.Resources.Save16;
            this.cmdSave.Location = new System.Drawing.Point(792, 3);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 25);
            this.cmdSave.TabIndex = 7;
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
            this.cmdSavePrint.TabIndex = 8;
            this.cmdSavePrint.Text = "&Print [F11]";
            this.cmdSavePrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdSavePrint, "Save and Print the current document [F11 or Ctrl+P]");
            this.cmdSavePrint.UseVisualStyleBackColor = true;
            this.cmdSavePrint.Click += new System.EventHandler(this.cmdSavePrint_Click);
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
            this.chkConfirmation.Text = "Ale&rt";
            this.tooltipForm.SetToolTip(this.chkConfirmation, "If checked alert dialog is displayed");
            this.chkConfirmation.UseVisualStyleBackColor = true;
            // 
            // tlpNetBal
            // 
            this.tlpNetBal.ColumnCount = 9;
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpNetBal.Controls.Add(this.cmdSavePrint, 8, 0);
            this.tlpNetBal.Controls.Add(this.lblDocUID, 0, 0);
            this.tlpNetBal.Controls.Add(this.lblNetReceiveBalance, 4, 0);
            this.tlpNetBal.Controls.Add(this.lblNetPayment, 5, 0);
            this.tlpNetBal.Controls.Add(this.lblNetPaymentBalance, 6, 0);
            this.tlpNetBal.Controls.Add(this.chkConfirmation, 0, 0);
            this.tlpNetBal.Controls.Add(this.cmdSave, 7, 0);
            this.tlpNetBal.Controls.Add(this.lblNetReceive, 3, 0);
            this.tlpNetBal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpNetBal.Location = new System.Drawing.Point(0, 421);
            this.tlpNetBal.Name = "tlpNetBal";
            this.tlpNetBal.RowCount = 1;
            this.tlpNetBal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.Size = new System.Drawing.Size(984, 31);
            this.tlpNetBal.TabIndex = 3;
            // 
            // lblDocUID
            // 
            this.lblDocUID.AutoSize = true;
            this.lblDocUID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocUID.ForeColor = System.Drawing.Color.DimGray;
            this.lblDocUID.Location = new System.Drawing.Point(56, 0);
            this.lblDocUID.Name = "lblDocUID";
            this.lblDocUID.Size = new System.Drawing.Size(29, 31);
            this.lblDocUID.TabIndex = 1;
            this.lblDocUID.Text = "User";
            this.lblDocUID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNetReceiveBalance
            // 
            this.lblNetReceiveBalance.AutoSize = true;
            this.lblNetReceiveBalance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNetReceiveBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNetReceiveBalance.Location = new System.Drawing.Point(426, 0);
            this.lblNetReceiveBalance.MinimumSize = new System.Drawing.Size(140, 31);
            this.lblNetReceiveBalance.Name = "lblNetReceiveBalance";
            this.lblNetReceiveBalance.Size = new System.Drawing.Size(140, 31);
            this.lblNetReceiveBalance.TabIndex = 4;
            this.lblNetReceiveBalance.Text = "0.00";
            this.lblNetReceiveBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNetPayment
            // 
            this.lblNetPayment.AutoEllipsis = true;
            this.lblNetPayment.AutoSize = true;
            this.lblNetPayment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNetPayment.Location = new System.Drawing.Point(572, 0);
            this.lblNetPayment.Name = "lblNetPayment";
            this.lblNetPayment.Size = new System.Drawing.Size(68, 31);
            this.lblNetPayment.TabIndex = 5;
            this.lblNetPayment.Text = "Net Payment";
            this.lblNetPayment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNetPaymentBalance
            // 
            this.lblNetPaymentBalance.AutoSize = true;
            this.lblNetPaymentBalance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNetPaymentBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNetPaymentBalance.Location = new System.Drawing.Point(646, 0);
            this.lblNetPaymentBalance.MinimumSize = new System.Drawing.Size(140, 31);
            this.lblNetPaymentBalance.Name = "lblNetPaymentBalance";
            this.lblNetPaymentBalance.Size = new System.Drawing.Size(140, 31);
            this.lblNetPaymentBalance.TabIndex = 6;
            this.lblNetPaymentBalance.Text = "0.00";
            this.lblNetPaymentBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNetReceive
            // 
            this.lblNetReceive.AutoEllipsis = true;
            this.lblNetReceive.AutoSize = true;
            this.lblNetReceive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNetReceive.Location = new System.Drawing.Point(353, 0);
            this.lblNetReceive.Name = "lblNetReceive";
            this.lblNetReceive.Size = new System.Drawing.Size(67, 31);
            this.lblNetReceive.TabIndex = 3;
            this.lblNetReceive.Text = "Net Receive";
            this.lblNetReceive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpMiddle
            // 
            this.tlpMiddle.ColumnCount = 1;
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMiddle.Controls.Add(this.tabControl, 0, 0);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 121);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 1;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMiddle.Size = new System.Drawing.Size(984, 300);
            this.tlpMiddle.TabIndex = 2;
            // 
            // bgwStartupInit
            // 
            this.bgwStartupInit.WorkerReportsProgress = true;
            this.bgwStartupInit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwStartupInit_DoWork);
            this.bgwStartupInit.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwStartupInit_ProgressChanged);
            this.bgwStartupInit.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwStartupInit_RunWorkerCompleted);
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // CashBookDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 452);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.tlpNetBal);
            this.Controls.Add(this.tlpTopInputs);
            this.Controls.Add(this.tlpTopButtons);
            this.Controls.Add(this.picHeader);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "CashBookDocument";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Cash Book Document";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.Resize += new System.EventHandler(this.Form_Resize);
            this.tlpTopButtons.ResumeLayout(false);
            this.tlpTopButtons.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tbpTranDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransaction)).EndInit();
            this.ctxmnuLedgerDGV.ResumeLayout(false);
            this.tlpTopInputs.ResumeLayout(false);
            this.tlpTopInputs.PerformLayout();
            this.picHeader.ResumeLayout(false);
            this.tlpTopBarBase.ResumeLayout(false);
            this.tlpTopBarBase.PerformLayout();
            this.tlpNetBal.ResumeLayout(false);
            this.tlpNetBal.PerformLayout();
            this.tlpMiddle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        private System.ComponentModel.BackgroundWorker bgwStartupInit;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkConfirmation;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbAgent;
        private WELMERIO.Controls.Extended.ButtonExtended cmdAdd;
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
        private System.Windows.Forms.DataGridViewTextBoxColumn colBank;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChequeDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChequeNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colClrDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCostCenter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewComboBoxColumn colFlow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLedger;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSL;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTaxType;
        private System.Windows.Forms.ContextMenuStrip ctxmnuLedgerDGV;
        private WELMERIO.Controls.Extended.RDataGridView dgvTransaction;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpDocDate;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.Label lblCashBookLedger;
        private System.Windows.Forms.Label lblDocDate;
        private System.Windows.Forms.Label lblDocIDDisplay;
        private System.Windows.Forms.Label lblDocNo;
        private System.Windows.Forms.Label lblDocUID;
        private System.Windows.Forms.Label lblInvoiceType;
        private System.Windows.Forms.Label lblNavigation;
        private System.Windows.Forms.Label lblNetPayment;
        private System.Windows.Forms.Label lblNetPaymentBalance;
        private System.Windows.Forms.Label lblNetReceive;
        private System.Windows.Forms.Label lblNetReceiveBalance;
        private System.Windows.Forms.Label lblPointOfSupply;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblTopInfo;
        private System.Windows.Forms.Label lblTranPeriodLockMsg;
        private System.Windows.Forms.Label lblUpdatePartyGSTIN;
        private WELMERIO.Controls.Custom.LoaderProgress ldrProgress;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private WELMERIO.Controls.Custom.RComboBox rcmbCashBookLedger;
        private WELMERIO.Controls.Custom.RComboBox rcmbCostCenter;
        private WELMERIO.Controls.Custom.RComboBox rcmbLedger;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tbpTranDetails;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpMiddle;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpNetBal;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopBarBase;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopButtons;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopInputs;
        private System.Windows.Forms.ToolTip tooltipForm;
        private System.Windows.Forms.ToolStripMenuItem tsmiLedgerDGVDelRow;
        private System.Windows.Forms.ToolStripMenuItem tsmiLedgerDGVExport;
        private System.Windows.Forms.ToolStripMenuItem tsmiLedgerDGVInsertRow;
        private System.Windows.Forms.ToolStripSeparator tsmiLedgerDGVSep1;
        private WELMERIO.Controls.Extended.TextBoxExtended txtDocNo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtRemarks;
    }
}
