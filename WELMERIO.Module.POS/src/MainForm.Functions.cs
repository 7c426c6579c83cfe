/*
 * Sets up the point-of-sale main window, loads its reference data on a background worker, and
 * routes keyboard shortcuts to the on-screen command buttons. The constructor and Form_Load
 * prepare controls, function keys and the Disabled document mode. Form_Shown shows a splash dialog
 * and then starts bgwInit. DoWork checks the GST ledger setup, queries agents, products, ledgers,
 * location, sale terms and server time, and returns them as a named DataSet that
 * RunWorkerCompleted unpacks into the UI. _docMode decides which shortcuts Form_KeyDown honours,
 * and dialog fields created on demand are disposed when the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Reflection;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.Util;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.DocTran;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Windows.Native;
using WELMERIO.Module.POS.Controls;
using WELMERIO.Module.POS.Classes;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime;
using WELMERIO.Data.Structure;



namespace WELMERIO.Module.POS
{
	internal partial class MainForm : WELMERIO.Core.Util.Forms.FormExtended
	{
		#region 'Event'
		public event EventHandler POS_ActivateWELMERIOMainWindow;
		public event StructProvider.DocumentLoadRequested POS_DocumentLoadRequested;
		public event StructProvider.PartyLedgerCreateRequest POS_PartyLedgerCreateRequest;
		#endregion

		#region 'Variable Declaration'
		/// <summary>
		/// Document date taken from the database server's GETDATE() in RunWorkerCompleted, not from
		/// the local clock; it drives the date label and the financial-year check.
		/// </summary>
		private DateTime _dteDocDate;

		private bool _bolDoNotReloadProductCacheValue;
		/// <summary>
		/// Built on the worker thread in bgwInit_DoWork and read on the UI thread in
		/// RunWorkerCompleted, so it stays null until the worker has finished.
		/// </summary>
		private ProductCache                _productCache;
		private DataTable                   _dtTenderPartyLedgerCache;

		private int _iAnimateControl;


		private bool _CurrentModeExchange;          //true=>exchange, false=>Normal

		private bool _bolPauseGridEvents;

		private bool _bolLoadGSTRule;

		/// <summary>
		/// Dialog instances kept across uses; Form_FormClosed disposes each one that is not null.
		/// </summary>
		private ChangePartyDialog _frmChangePartyDialog;
		private ChangeQuantityDialog _frmChangeQtyDialog;
		private ChangeRateDialog _frmChangeRateDialog;
		private ChangeAgentDialog _frmChangeAgentDialog;
		private ExchangeBillDialog _frmExchangeBillDialog;
		private ExchangeProductDialog _frmExchangeProductDialog;
		private UnholdBillDialog _frmUnholdBillDialog;
		private HoldBillReferenceDialog _frmHoldBillRefDialog;
		private TenderDialog _frmTenderAmount;
		private DocumentSearch _frmDocSearch;


		/// <summary>
		/// Shortcut keys assigned in Form_Load (F4 to F11). Until then they hold Keys.None, and
		/// Form_KeyDown ignores all keys while _docMode is Disabled.
		/// </summary>
		private Keys _keyHoldBill;
		private Keys _keyUnholdBill;
		private Keys _keyCancelBill;
		private Keys _keyExchange;
		private Keys _keyChangeParty;
		private Keys _keyGenBill;
		private Keys _keySaveOnly;
		private Keys _keySavePrint;

		/// <summary>
		/// Gates Form_KeyDown. Disabled ignores every key. Preview adds Escape and the save keys to
		/// the Ctrl shortcuts. Entry adds the bill commands (hold, unhold, cancel, exchange, party,
		/// generate).
		/// </summary>
		private DocMode _docMode;
		#endregion

		#region 'Controls'
		private System.ComponentModel.IContainer components;
		private Label label4;
		private RComboBox rcmbProducts;
		private Label label5;
		private NumberBox numQty;
		private NumberBox numRate;
		private Label label6;
		private Label label7;
		private Label label10;
		private ComboBoxExtended cmbAgent;
		private TableLayoutPanelExtended tlpLeftBase;
		private DataGridView dgvItems;
		private GradientTLP gtlpDatePanel;
		private Label lblHeadCapDate;
		private Label lblHeadCapParty;
		private Label lblPartyLedgerName;
		private Label lblHeadCapLocation;
		private Label lblLocationName;
		private Label lblHeadCapUserID;
		private Label lblUserID;
		private Label lblItemCount;
		private Label label9;
		private GradientTLP gtlpGridFooter;
		private Label lblWelmerioTotalLabel;
		private Label lblWelmerioTotalFigure;
		private Label lblDateValue;
		private System.Windows.Forms.Timer tmrDateTime;
		private GradientTLP gtlpProductDetails;
		private Label label11;
		private Label label12;
		private Label label13;
		private Label label15;
		private Label lblDispProduct;
		private Label lblDispGroup;
		private Label lblDispCategory;
		private Label lblDispAgent;
		private Label lblDispMRP;
		private Label label27;
		private Label label28;
		private Label label29;
		private Label label30;
		private Label label31;
		private Label label32;
		private Label label18;
		private GradientTLP gtlpPartyDetails;
		private Label label19;
		private Label label20;
		private Label label21;
		private Label label22;
		private Label lblDispPartyLedger;
		private Label lblDispPartyName;
		private Label lblDispPartyPhone;
		private Label lblDispPartyEmail;
		private Label lblDispPartyBalance;
		private Label label40;
		private Label label41;
		private Label label42;
		private Label label43;
		private Label label47;
		private Label label23;
		private LabelButton lbWinClose;
		private LabelButton lbWinMinimize;
		private LabelButton lbAddToGrid;
		private Label lblProgress;
		private BackgroundWorker bgwInit;
		private System.Windows.Forms.Timer tmrHighlightTagControl;
		private Label label14;
		private Label label16;
		private Label label17;
		private Label lblDispPID;
		private Label lblDispDescription;
		private Label label25;
		private Label lblDispPartyLimitAmount;
		private Label label26;
		private Label label33;
		private Label lblDispPartyCity;
		private Label lblDispPartyLimitDay;
		private Label label36;
		private Label label37;
		private Label label38;
		private LabelButton lbSettings;
		private GradientPan gpanDGV;
		private TextBox txtUnit;
		private ContextMenuStrip ctxmnuSaleRowAction;
		private ToolStripMenuItem mnuRemoveProduct;
		private ToolStripMenuItem mnuChangeQuantity;
		private ToolStripMenuItem mnuChangeAgent;
		private ToolStripMenuItem mnuChangeRate;
		private LabelButton lbPartyChange;
		private ToolTip toolTip;
		private Label lblTerminalName;
		private Label lblHeadCapTerminal;
		private GradientTLP gtlpSaveCommands;
		private LabelButton lbExchange;
		private LabelButton lbHoldBill;
		private LabelButton lbCancelBill;
		private Label lblHoldBill;
		private Label lblCancelBill;
		private Label lblExchangeBill;
		private ToolStripSeparator toolStripMenuItem1;
		private DataGridViewTextBoxColumn colSL;
		private DataGridViewTextBoxColumn colBarcode;
		private DataGridViewTextBoxColumn colProduct;
		private DataGridViewTextBoxColumn colQty;
		private DataGridViewTextBoxColumn colUnit;
		private DataGridViewTextBoxColumn colRate;
		private DataGridViewTextBoxColumn colAmount;
		private DataGridViewButtonColumn colAction;
		private Label lblChangeParty;
		private SplitContainer splitcontainerGrids;
		private DataGridView dgvExchange;
		private DataGridViewTextBoxColumn colSLEx;
		private DataGridViewTextBoxColumn colBarcodeEx;
		private DataGridViewTextBoxColumn colProductEx;
		private DataGridViewTextBoxColumn colQtyEx;
		private DataGridViewTextBoxColumn colUnitEx;
		private DataGridViewTextBoxColumn colRateEx;
		private DataGridViewTextBoxColumn colAmountEx;
		private DataGridViewButtonColumn colActionEx;
		private ContextMenuStrip ctxmnuExchangeRowAction;
		private ToolStripMenuItem mnuRemoveProductEx;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem mnuChangeQuantityEx;
		private Label lblUnholdBill;
		private LabelButton lbUnholdBill;
		private GradientTLP gtlpDocCommands;
		private Label lblGenBill;
		private LabelButton lbGenBill;
		private LabelButton lbSaveDoc;
		private LabelButton lbSavePrintDoc;
		private Label lblDocLedger;
		private Label lblHeadCapDocLedger;
		private TableLayoutPanelExtended tlpInputDetails;
		private Label lblNetTotalFigure;
		private Label lblNetTotalLabel;
		private LabelButton lbCancelPreview;
		private ContextMenuStrip ctxmnuPOSAdministration;
		private ToolStripMenuItem mnuDiscountScheme;
		private ToolStripMenuItem mnuPromoScheme;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem mnuPOSConfig;
		private WELMERIO.Module.POS.Controls.GridDataDS gridDataDS;
		private LabelButton lbFindDoc;
		private LabelButton lbPrintDoc;
		private LabelButton lbCalculator;
		private LabelButton lbSwitchWELMERIO;
		private GradientTLP gtlpInput;
		private GradientTLP gtlpPreview;
		private Label lblPreviewBillPreview;
		private Label lblPreviewCompanyName;
		private Label lblPreviewAddress1;
		private DataGridView dgvPreview;
		private DataGridViewTextBoxColumn colViewSL;
		private DataGridViewTextBoxColumn colViewProduct;
		private DataGridViewTextBoxColumn colViewQty;
		private DataGridViewTextBoxColumn colViewUnit;
		private DataGridViewTextBoxColumn colViewRate;
		private DataGridViewTextBoxColumn colViewDisc;
		private DataGridViewTextBoxColumn colViewTax;
		private DataGridViewTextBoxColumn colViewAmount;
		private DataGridViewTextBoxColumn colViewDesc;
		private TableLayoutPanelExtended tlpPreviewTotals;
		private Label label1;
		private Label lblPreviewProdVal;
		private Label label3;
		private Label lblPreviewDisc;
		private Label label24;
		private Label lblPreviewTax;
		private Label label35;
		private Label lblPreviewTerm;
		private SplitContainerExtended splitBase;
		private Label lblDispPartyInvoiceType;
		private Label label44;
		private Label label39;
		private Label lblDispPartyGSTIN;
		private Label label8;
		private Label label2;
		private TableLayoutPanelExtended tlbInvoiceTypeAndPoS;
		private Label lblDispPartyPoS;
		private Label lblDocCashDiscount;
		private NumberBox numApplyCashDiscount;
		#endregion


        public MainForm() {
			InitializeComponent();
			// The location caption comes from company settings, so the label text can differ per
			// company.
			lblHeadCapLocation.Text = CachedCompanySetting.Default.DocFieldLocationLabel;
			// The title carries the executing assembly's version, for example "(v.1.2.0.0)".
			Text = "WELMERIO - Point of Sale (v." + Assembly.GetExecutingAssembly().GetName().Version.ToString() + ")";
			_CurrentModeExchange = false;
			splitcontainerGrids.Panel2Collapsed = true;

			// Hides these cache columns from the product picker's default view; the data stays in
			// the cache table.
			rcmbProducts.DefaultInvisibleColumns.Add(ProductCache.Alias);
			rcmbProducts.DefaultInvisibleColumns.Add(ProductCache.Code);
			rcmbProducts.DefaultInvisibleColumns.Add(ProductCache.Group);
			rcmbProducts.DefaultInvisibleColumns.Add(ProductCache.Category);
			rcmbProducts.DefaultInvisibleColumns.Add(ProductCache.MRP);
			rcmbProducts.DefaultInvisibleColumns.Add(ProductCache.PID);
			rcmbProducts.DefaultInvisibleColumns.Add(ProductCache.SL);

			rcmbProducts.SelectionFormObject.Size = new Size(405, 390);

            // The picker grid supplies cell values through CellValueNeeded, so rows are filled on
            // demand from the cache. The row count is set later by SetVirtualProductGridRow.
            rcmbProducts.DataGridsObject.CellValueNeeded += new DataGridViewCellValueEventHandler(rcmbProducts_DataGridsObject_CellValueNeeded);

			// Cash-discount controls appear only when the overall cash discount setting is on, and
			// the box starts read-only.
			lblDocCashDiscount.Visible = CachedCompanySetting.Default.SaleDocOverallCashDiscountEnabled;
			numApplyCashDiscount.Visible = CachedCompanySetting.Default.SaleDocOverallCashDiscountEnabled;
			numApplyCashDiscount.ReadOnly = true;
        }


		private void Form_Load(object sender, EventArgs e) {
			try {

                // GST rules are loaded only for a GST-enabled company that is not on the composite
                // tax scheme.
                _bolLoadGSTRule = CachedCompanySetting.Default.IsGSTEnabled && !CachedCompanySetting.Default.IsTaxSchemeComposite;
				// Everything in this try shares one catch, so if any statement throws, the later
				// key assignments stay Keys.None and the terminal name shows "Unknown".
				lblTerminalName.Text = System.Environment.MachineName;
				_docMode = DocMode.Disabled;

				_keyHoldBill = Keys.F4;
				_keyUnholdBill = Keys.F5;
				_keyCancelBill = Keys.F6;
				_keyExchange = Keys.F7;
				_keyChangeParty = Keys.F8;
				_keyGenBill = Keys.F9;
				_keySaveOnly = Keys.F10;
				_keySavePrint = Keys.F11;
			} catch {
				lblTerminalName.Text = "Unknown";
			}

			// Runs whether or not the try block completed.
			SetControlPreference();
			rcmbProducts.TextBox1.ReadOnly = false;
		}


		/// <summary>
		/// Native form features stay disabled from here until bgwInit_RunWorkerCompleted re-enables
		/// them, so the user cannot act while data loads.
		/// </summary>
		private void Form_Shown(object sender, EventArgs e) {

			// Disable native form features
			SetFormNativeEnableState(false);

			// Show a splash dialog and wait until the result come positive
			if (new SplashDialog().ShowDialog(this) != DialogResult.OK)
			{
				// User wants to exit the application
				Close();
				// Returns at once so the worker is never started when the splash dialog is not
				// confirmed.
				Application.Exit();
				return;
			}


			// DoWork runs off the UI thread; all control updates wait for RunWorkerCompleted.
			bgwInit.RunWorkerAsync();
		}


		private void MainForm_Activated(object sender, EventArgs e) {
			// The generate-bill animation runs only while the form is active; Form_Deactivate
			// stops it.
			StartBillGenAnimationIfApplicable();
		}


		private void Form_Deactivate(object sender, EventArgs e) {
			lbGenBill.StopAnimation();
		}


		private void Form_FormClosing(object sender, FormClosingEventArgs e) {
		}


		private void Form_FormClosed(object sender, FormClosedEventArgs e) {

		    // Program.ResetProgram runs first, then each dialog that was ever created is disposed.
		    // Null fields were never instantiated and are skipped.
		    Program.ResetProgram();
			if (_frmChangePartyDialog != null)
			{
				_frmChangePartyDialog.Dispose();
			}
			if (_frmChangeQtyDialog != null)
			{
				_frmChangeQtyDialog.Dispose();
			}
			if (_frmChangeRateDialog != null)
			{
				_frmChangeRateDialog.Dispose();
			}
			if (_frmChangeAgentDialog != null)
			{
				_frmChangeAgentDialog.Dispose();
			}
			if (_frmExchangeBillDialog != null)
			{
				_frmExchangeBillDialog.Dispose();
			}
			if (_frmExchangeProductDialog != null)
			{
				_frmExchangeProductDialog.Dispose();
			}
			if (_frmUnholdBillDialog != null)
			{
				_frmUnholdBillDialog.Dispose();
			}
			if (_frmHoldBillRefDialog != null)
			{
				_frmHoldBillRefDialog.Dispose();
			}
			if (_frmTenderAmount != null)
			{
				_frmTenderAmount.Dispose();
			}
			if (_frmDocSearch != null)
			{
				_frmDocSearch.Dispose();
			}
		}


		/// <summary>
		/// Checks run in a fixed order: Disabled exits, then the Preview keys, then the Ctrl
		/// shortcuts (any mode except Disabled), then the Entry-only commands. Each handled key
		/// suppresses the keypress and clicks the matching button, so the button's click handler is
		/// the single path for both mouse and keyboard.
		/// </summary>
		private void Form_KeyDown(object sender, KeyEventArgs e) {
			if (_docMode == DocMode.Disabled)
			{
				return;
			}


			if (_docMode == DocMode.Preview) {


				if (e.KeyCode == Keys.Escape) {
					e.SuppressKeyPress = true;
					lbCancelPreview.PerformClick();
					return;
				}


				// && binds tighter than ||, so this matches F10 alone or Ctrl+S.
				if(e.KeyCode == _keySaveOnly || e.KeyCode == Keys.S && e.Control) {
					e.SuppressKeyPress = true;
					lbSaveDoc.PerformClick();
					return;
				}


				// The Return key triggers save-and-print only while the cash discount box is not
				// focused, so Enter there stays with the box. F11 or Ctrl+P trigger it regardless
				// of focus.
				if (!numApplyCashDiscount.Focused && e.KeyCode == Keys.Return || e.KeyCode == _keySavePrint || e.KeyCode == Keys.P && e.Control) {
					e.SuppressKeyPress = true;
					lbSavePrintDoc.PerformClick();
					return;
				}
			}


			if (e.KeyCode == Keys.G && e.Control) {
				e.SuppressKeyPress = true;
				lbSwitchWELMERIO.PerformClick();
				return;
			}

			if (e.KeyCode == Keys.F && e.Control)
			{
				e.SuppressKeyPress = true;
				lbFindDoc.PerformClick();
				return;
			}


			if (e.KeyCode == Keys.Q && e.Control) {
				e.SuppressKeyPress = true;
				lbCalculator.PerformClick();
				return;
			}


			if (e.KeyCode == Keys.W && e.Control) {
				e.SuppressKeyPress = true;
				lbSettings.PerformClick();
				return;
			}


			// End time critical key events

			if (_docMode != DocMode.Entry)
			{
				// In Preview, keys not handled above stop here, so bill commands work only during
				// Entry.
				return;
			}


			if (e.KeyCode == _keyHoldBill) {
				e.SuppressKeyPress = true;
				lbHoldBill.PerformClick();
				return;
			}

			if (e.KeyCode == _keyUnholdBill) {
				e.SuppressKeyPress = true;
				lbUnholdBill.PerformClick();
				return;
			}

			if (e.KeyCode == _keyCancelBill) {
				e.SuppressKeyPress = true;
				lbCancelBill.PerformClick();
				return;
			}

			if (e.KeyCode == _keyExchange) {
				e.SuppressKeyPress = true;
				lbExchange.PerformClick();
				return;
			}

			if (e.KeyCode == _keyChangeParty) {
				e.SuppressKeyPress = true;
				lbPartyChange.PerformClick();
				return;
			}

			if (e.KeyCode == _keyGenBill) {
				e.SuppressKeyPress = true;
				lbGenBill.PerformClick();
				return;
			}
		}


		#region 'Initialize'
		/// <summary>
		/// Runs on a worker thread. Any exception thrown here surfaces as e.Error in
		/// RunWorkerCompleted, and the finally block closes the connection in both cases.
		/// </summary>
		private void bgwInit_DoWork(object sender, DoWorkEventArgs e) {
			DBH dbHInit = null;
			try {

				// GST Leder Chk
				if (CachedCompanySetting.Default.IsGSTEnabled)
				{
					// Each of the eight GST ledger IDs must be at least 1. One unset ID fails
					// initialization before any connection is opened.
					if (CachedCompanySetting.Default.CessRCMLedgerID < 1
						|| CachedCompanySetting.Default.IGSTRCMLedgerID < 1
						|| CachedCompanySetting.Default.CGSTRCMLedgerID < 1
						|| CachedCompanySetting.Default.SGSTRCMLedgerID < 1
						|| CachedCompanySetting.Default.CessLedgerID < 1
						|| CachedCompanySetting.Default.IGSTLedgerID < 1
						|| CachedCompanySetting.Default.CGSTLedgerID < 1
						|| CachedCompanySetting.Default.SGSTLedgerID < 1)
					{
						throw new Exception("GST Ledger Setup is incomplete - Please review it in Application Configuration");
					}
				}


				dbHInit = new DBH("WELMERIO POS Screen Connection", true);

				String strExec;

				// Agent list
				strExec = "SELECT vContactName, iLedgerID " +
					"FROM GLedger " +
					"WHERE (bolSuspend = 0) AND (bolIsAgent = 1) " +
					"ORDER BY 2";

				// Lists agents that are not suspended, ordered by the second selected column
				// (iLedgerID). The table name is the key RunWorkerCompleted uses to find it.
				DataTable tblAgentList = dbHInit.GetInitedDataTableObject(strExec, true);
				tblAgentList.TableName = "Agent";


				// Filter handed to ProductCache. Batch-enabled items are always excluded. With
				// SaleListPositiveStockables on, a stockable item needs a balance above 0, while
				// non-stockable items are always listed.
				strExec = (CachedCompanySetting.Default.SaleListPositiveStockables)
					? "(PG.bolSale = 1) AND (I.bolBatchEnabled = 0) AND ((I.bolStockable = 0) OR (I.bolStockable = 1 AND I.dBalanceQty > 0))"
					: "(PG.bolSale = 1) AND (I.bolBatchEnabled = 0)";


				_productCache = new ProductCache(dbHInit, strExec);


				//Sale Ledger
				DataTable tblSaleLedger = POSSaleDoc.GetSettingSaleLedgerDT(dbHInit);
				tblSaleLedger.TableName = "SaleLedger";


				//Party Ledger
				DataTable tblPartyLedger = POSSaleDoc.GetSelectedPartyLedgerDT(dbHInit, POSSetting.Default.PartyLedgerID);
				tblPartyLedger.TableName = "PartyLedger";

				// Get Store Location
				DataTable tblStoreLocation = POSSaleDoc.GetSettingStoreLocationDT(dbHInit);
				tblStoreLocation.TableName = "StoreLocation";

				// Sale terms are stored as bytes and decoded as UTF-16 (Encoding.Unicode). When no
				// row exists, jRes is null and SaleDocTermConditon keeps its earlier value.
				strExec = "SELECT vbValue FROM BigSettings WHERE vKey = N'SALE_TERMS_CONDITIONS'";
				SqlCommand cmd = new SqlCommand();
				cmd.CommandText = strExec;
				object jRes;
				dbHInit.ExecuteScalar(cmd, true, out jRes);
				if (jRes != null)
				{
					byte[] arrByte = (byte[])jRes;
					POSSaleDoc.SaleDocTermConditon = System.Text.Encoding.Unicode.GetString(arrByte);
				}

				// Server time keeps the document date consistent across terminals.
				strExec = "SELECT GETDATE()";
				DataTable tblServerDT = dbHInit.GetInitedDataTableObject(strExec, true);
				tblServerDT.TableName = "ServerDT";

				// RunWorkerCompleted looks these tables up by TableName, so renaming one makes its
				// lookup return null.
				DataSet dsInit = new DataSet();
				dsInit.Tables.Add(tblAgentList);
				dsInit.Tables.Add(tblSaleLedger);
				dsInit.Tables.Add(tblPartyLedger);
				dsInit.Tables.Add(tblStoreLocation);
				dsInit.Tables.Add(tblServerDT);


				e.Result = dsInit;

			} finally {
				if (dbHInit != null)
				{
					dbHInit.CloseConnection();
				}
			}
		}


		/// <summary>
		/// Runs on the UI thread after DoWork. Native features are re-enabled before the error
		/// check, so the window is usable even when initialization failed.
		/// </summary>
		private void bgwInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {

			Cursor.Current = Cursors.Default;

			// Enable native form features
			SetFormNativeEnableState(true);
			lblProgress.Text = Text;


			Exception exError = e.Error;


			// On failure, input, save commands and document search are disabled. The message
			// includes one level of inner exception, it is logged, and the method returns before
			// any result is read.
			if (exError != null) {
				lblProgress.Text = "Initialization Failed!";

				gtlpInput.Enabled = false;
				gtlpSaveCommands.Enabled = false;
				lbFindDoc.Enabled = false;



				System.Text.StringBuilder sb = new System.Text.StringBuilder(exError.Message);
				if (exError.InnerException != null)
				{
					sb.AppendLine();
					sb.AppendLine(exError.InnerException.Message);
				}
				Msg.ShowError(sb.ToString());
				Program.Logger.LogException(exError);
				return;
			}


			// Collects missing configuration (sale ledger, party ledger, location). It is checked
			// only after CancelCurrentBill has run.
			bool bolMaintenanceReminder = false;



			// The settings button is shown only to admin users.
			lbSettings.Visible = Program.CurrentUser.IsAdminUser;

			// Process the result
			DataSet dsInit = (DataSet)e.Result;
			// SELECT GETDATE() returns one row and one column.
			_dteDocDate = Convert.ToDateTime(dsInit.Tables["ServerDT"].Rows[0][0]);
			// Shown as day/month/year with a 12-hour clock and AM/PM; tmrDateTime then keeps the
			// label running.
			lblDateValue.Text = _dteDocDate.ToString("dd/MM/yyyy hh:mm tt");
			tmrDateTime.Enabled = true;
			lblUserID.Text = string.Format("{0} ({1})", Program.CurrentUser.UserName, Program.CurrentUser.UserID);


			DataTable tblAgentList = dsInit.Tables["Agent"];


			// The "N/A" entry with ID 0 comes first, so the first combo item means no agent.
			// Agents follow in query order.
			cmbAgent.Items.Add(new StringLong("N/A", 0));
			for (int i = 0; i < tblAgentList.Rows.Count; i++)
			{
				cmbAgent.Items.Add(new StringLong(tblAgentList.Rows[i][0].ToString(), Convert.ToInt64(tblAgentList.Rows[i][1])));
			}


			//Sale Ledger
			DataTable tblSaleLedger = dsInit.Tables["SaleLedger"];
			if (tblSaleLedger == null || tblSaleLedger.Rows.Count == 0) {
				bolMaintenanceReminder = true;
			}
			else {
				lblDocLedger.Text = tblSaleLedger.Rows[0][0].ToString();
			}


			//Party Ledger
			DataTable tblPartyLedger = dsInit.Tables["PartyLedger"];
			if (tblPartyLedger == null || tblPartyLedger.Rows.Count == 0) {
				bolMaintenanceReminder = true;
			}
			else {
				DisplayPartyDetails(tblPartyLedger);
			}


			// Store Location
			DataTable tblStoreLocation = dsInit.Tables["StoreLocation"];
			if (tblSaleLedger == null || tblStoreLocation.Rows.Count == 0)
			{
				bolMaintenanceReminder = true;
			}
			else
			{
				lblLocationName.Text = tblStoreLocation.Rows[0][0].ToString();
			}


			// Products
			DataGridView destnGridobj = rcmbProducts.DataGridsObject;
			DataTable tblProductList = _productCache.CacheDataTable;
			int iColumn = tblProductList.Columns.Count;
			destnGridobj.ColumnCount = iColumn;
			// Mirrors the cache table's columns into the picker grid. Int32 and Int64 columns are
			// right-aligned. Double and float columns are also shown to two decimals, for example
			// 12.5 as 12.50. Other types keep the default style.
			for (int i = 0; i < iColumn; i++)
			{
				destnGridobj.Columns[i].HeaderText = tblProductList.Columns[i].Caption;

				Type colType = tblProductList.Columns[i].DataType;

				if (colType == typeof(Int32) || colType == typeof(Int64))
				{
					destnGridobj.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				}
				else if (colType == typeof(Double) || colType == typeof(float) )
				{
					destnGridobj.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					destnGridobj.Columns[i].DefaultCellStyle.Format = "0.00";
				}
			}

			// The grid gets one virtual row per cached record; cell values come from the
			// CellValueNeeded handler.
			SetVirtualProductGridRow(_productCache.TotalRecordExists);

			rcmbProducts.applySettings();


			// The first column fills the spare width. The guard avoids indexing a grid that has no
			// columns.
			if (iColumn>0)
				destnGridobj.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;


			lblPreviewCompanyName.Text = CachedCompanySetting.Default.CompanyName;
			lblPreviewAddress1.Text = CachedCompanySetting.Default.AddressLine1;


			// Resets to a blank bill before the date and configuration checks, so this runs even
			// if those checks later leave input disabled.
			CancelCurrentBill();


			// Only when a current financial year is configured: the year derived from the server
			// date (honouring the January–December flag) must equal it. A mismatch does not stop
			// loading; it passes false to EnableDisablePrepareInput.
			bool bolDatePassed = true;
			if(CachedCompanySetting.Default.CurrentFinancialYear.Length>0){
				if(!CachedCompanySetting.GetFinancialYear(_dteDocDate, CachedCompanySetting.Default.IsJanuaryDecemberFinancialYear).Equals(CachedCompanySetting.Default.CurrentFinancialYear))
				{
					lblProgress.Text = "System Date beyond Financial Year!";
					bolDatePassed = false;
				}
			}

			// Missing configuration returns before the template check and
			// EnableDisablePrepareInput. The progress label is overwritten, so it replaces any
			// financial-year message.
			if (bolMaintenanceReminder) {
				if (Program.CurrentUser.IsAdminUser)
				{
					Msg.ShowWaring("The applicaton is not fully configured\r\n\r\nPlease configure it properly");
				}
				else
				{
					Msg.ShowWaring("The applicaton is not fully configured\r\n\r\nPlease ask your administrator to configure it");
				}

				lblProgress.Text = "Configuration Pending!";
				return;
			}

			// Save-and-print is hidden when the template path is empty or the file does not exist;
			// save-only is unaffected.
			if (POSRegSetting.Default.POSBillTemplate.Length == 0 || File.Exists(POSRegSetting.Default.POSBillTemplate) == false)
			{
				lbSavePrintDoc.Visible = false;
				Msg.ShowWaring("The POS bill template either not defined or not accessable");
			}
			else
			{
				lbSavePrintDoc.Visible = true;
			}


			// Input is enabled or disabled according to the financial-year result.
			EnableDisablePrepareInput(bolDatePassed);
		}
		#endregion


		private void lbWinMinimize_Click(object sender, EventArgs e)
		{
			WindowState = FormWindowState.Minimized;
		}


		private void lbWinClose_Click(object sender, EventArgs e)
		{
			Close();
		}


		private void lbAddToGrid_Click(object sender, EventArgs e)
		{
			ScanBarcodeDetails();
		}


		private void lbCalculator_Click(object sender, EventArgs e)
		{
			try
			{
				// When a calc process already runs, the first one's main window is brought forward
				// instead of starting another.
				Process[] calcProcesses = Process.GetProcessesByName("calc");
				if (calcProcesses.Length != 0)
				{
					NativeMethods.ActivateProcess(calcProcesses[0].MainWindowHandle);
				}
				else
				{
					Process calcProcess = new Process();
					calcProcess.StartInfo.FileName = "calc";
					// With ErrorDialog false, a failed start throws into the catch below instead
					// of showing a system dialog.
					calcProcess.StartInfo.ErrorDialog = false;
					calcProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					calcProcess.Start();
				}
			}
			catch (Exception exCalc)
			{
				Msg.ShowError(exCalc.Message);
				// The log entry records the application name plus the current method and class
				// name from reflection.
				Program.Logger.LogEvent(exCalc.Message + "\r\nApplication: Calculator (calc)", REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
		}


		private void lbSettings_Click(object sender, EventArgs e)
		{
			// The point is the button's Location moved down 20 pixels;
			// ContextMenuStrip.Show(control, point) reads it relative to lbSettings.
			Point menuLocation = lbSettings.Location;
			menuLocation.Offset(0, 20);
			ctxmnuPOSAdministration.Show(lbSettings, menuLocation);
		}
	}
}
