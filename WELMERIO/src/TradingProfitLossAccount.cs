/*
 * Shows a company's final account as on a chosen date: a Trading and Profit & Loss Account, or an
 * Income & Expenditure Account when the company is a non-profit organisation. The constructor
 * fixes every caption, Load sets up the window, date range and database connection, and Shown
 * fills the grid for the view picked in cmbPLView. Users drill down by double-click, Enter or Tab
 * and back up by Escape or a button, and F3 builds a Crystal report for the same view.
 * dgvResult.Enabled serves as the shared health flag: each failure path disables the grid,
 * checkbox and top panel, and the loading handlers check it first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.CReports.FinalAccount;
using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    public partial class TradingProfitLossAccount : FormExtended
    {
        private bool _bolAlertFormClose;

        /// <summary>
        /// The drill level the grid is at; DrillPhase names such as LedgerBalance and Vouchers also
        /// form the prefixes of the keys in dicDrillPhaseParam.
        /// </summary>
        private DrillPhase currentPhase;

        /// <summary>
        /// Remembered drill parameters keyed as "&lt;DrillPhase&gt;@&lt;PARAM&gt;", for example
        /// "LedgerBalance@FILTER" or "Vouchers@LEDGER_NAME". LoadFinalAccount reads the entry for
        /// the current view so it can reselect the row the user drilled into.
        /// </summary>
        Dictionary<string, string> dicDrillPhaseParam = new Dictionary<string, string>();
        /// <summary>
        /// Column that LoadFinalAccount searches when it reselects the remembered value; a negative
        /// index skips the reselection.
        /// </summary>
        private int iDrillColIndex;
        private DBH dbh;
        /// <summary>
        /// Set when a drill-down dialog closes with OK. In dialog mode it makes this form close
        /// with DialogResult.OK, so the opener can tell that values changed.
        /// </summary>
        private bool bolDrillDownValueChanged;

        /// <summary>
        /// Size, location and window state passed in by the opener; -100 marks a size or location
        /// that was not supplied, and Form_Load then computes a default.
        /// </summary>
        private Size szDefaultWinSize;
        private Point pntDefaultWinLocation;
        private FormWindowState fwzFormWindowState;
        /// <summary>
        /// When false, the window size is saved on close. When true, the form instead reports
        /// drill-down changes through its DialogResult.
        /// </summary>
        private bool bolDialogWinMode;
        /// <summary>
        /// These captions are chosen once in the constructor and stay fixed. They feed the title
        /// bar, the grid title, the report headers and IsEmptyOrBalanceName.
        /// </summary>
        private readonly String _sFinalAccountName;
        private readonly String _sWelmerioProfitString;
        private readonly String _sWelmerioLossString;
        private readonly String _sNetProfitString;
        private readonly String _sNetLossString;
        private readonly String _sPartulars1;
        private readonly String _sPartulars2;

        private IContainer components;
        private PanelExtended pbLogo;
        private PanelExtended picHeader;
        private TableLayoutPanelExtended tlpBottom;
        private ButtonExtended cmdClose;
        private CheckBoxExtended chkSuppressZeros;
        private Label lblTopInfo;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private TableLayoutPanelExtended tlpTop;
        private Label lblTitle;
        private ButtonExtended cmdRefresh;
        private DateTimeWriterPicker dtpDate;
        private ComboBoxExtended cmbPLView;
        private RDataGridView dgvResult;
        private Label lblView;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private ContextMenuStrip ctxmnuDGV;
        private ToolStripMenuItem mnuExport;
        private ButtonExtended cmdDrillUp;
        private ButtonExtended cmdReport;

        /// <summary>
        /// Runs InitializeComponent first so the controls exist; the remaining arguments are only
        /// stored here and applied later in Form_Load.
        /// </summary>
        public TradingProfitLossAccount(bool bolDialogWinMode, Size szDefaultWinSize, Point pntDefaultWinLocation, FormWindowState fwzFormWindowState)
        {
            this.InitializeComponent();
            this.bolDialogWinMode = bolDialogWinMode;
            this.szDefaultWinSize = szDefaultWinSize;
            this.pntDefaultWinLocation = pntDefaultWinLocation;
            this.fwzFormWindowState = fwzFormWindowState;
            // The company setting picks one caption set for the form's whole life. Changing the
            // setting after the form opens does not relabel it.
            if(CachedCompanySetting.Default.IsNonProfitOrganization)
            {
                this._sFinalAccountName = "Income & Expenditure Account";
                this._sWelmerioProfitString = "Welmerio Income";
                this._sWelmerioLossString = "Welmerio Expenditure";
                this._sNetProfitString = "Net Surplus";
                this._sNetLossString = "Net Deficit";
                this._sPartulars1 = "INCOME";
                this._sPartulars2 = "EXPENDITURE";
            }
            else
            {
                this._sFinalAccountName = "Trading and Profit & Loss Account";
                this._sWelmerioProfitString = "Welmerio Profit";
                this._sWelmerioLossString = "Welmerio Loss";
                this._sNetProfitString = "Net Profit";
                this._sNetLossString = "Net Loss";
                // The trading account uses the same heading for both report columns, while the
                // non-profit set uses INCOME and EXPENDITURE.
                this._sPartulars1 = "PARTICULARS";
                this._sPartulars2 = "PARTICULARS";
            }

            this.Text = this._sFinalAccountName;
        }

        /// <summary>
        /// Passes -100 for every coordinate so both sentinel checks in Form_Load fire: the size
        /// check tests Height &lt; 0 and the location check tests X == -100.
        /// </summary>
        public TradingProfitLossAccount() : this( false, new Size(-100,-100) , new Point(-100,-100) ,FormWindowState.Normal)
        {            
        }
        
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is reset in the finally block, so it is restored on every exit
                // path, including the catch blocks.
                Cursor.Current = Cursors.WaitCursor;

                this.SetPreferenceStyle();
                // No size was supplied, so the form takes the last saved size or 80 percent of its
                // parent's size from FormUtil.
                if( this.szDefaultWinSize.Height < 0 )
                {
                    this.szDefaultWinSize = FormUtil.GetLastOrNPercentParentSize(this, 80);
                }
                this.Size = this.szDefaultWinSize;
                if( this.pntDefaultWinLocation.X == -100 )
                {
                    this.pntDefaultWinLocation = FormUtil.CenterParentLocation(this);
                }
                this.Location = this.pntDefaultWinLocation;
                this.WindowState = this.fwzFormWindowState;

                // The checkbox state is stored per form name, defaults to true when nothing is
                // saved, and is written back in Form_FormClosed.
                this.chkSuppressZeros.Checked = Convert.ToBoolean(RegHandler.GetAppSetting( this.Name , "SuppressZeros" , true ));

                // The picker allows dates from one day before the financial year's first date up
                // to its last date.
                this.dtpDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear().AddDays(-1);
                this.dtpDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();

                // Today is used only when it falls in that range. Any other date falls back to
                // MaxDate; for example, a date after the year has ended opens on the year's last
                // day.
                if (DateTime.Today >= this.dtpDate.MinDate && DateTime.Today <= this.dtpDate.MaxDate)
                {
                    this.dtpDate.Value = DateTime.Today;
                }
                else
                {
                    this.dtpDate.Value = this.dtpDate.MaxDate;
                }
                

                // Starts on the first view in the list. LoadFinalAccount switches on the item's
                // text, so the order of the items decides the default view.
                cmbPLView.SelectedIndex = 0;


                this.dbh = new DBH("Final Account Connection");

                Exception exception = null;
                // GetConnection reports failure by returning null and filling exception through
                // the ref argument. It does not throw, so this case is handled here rather than in
                // the catch blocks.
                if (this.dbh.GetConnection(ref exception) == null)
                {
                    Msg.ShowError(exception.Message);

                    StringBuilder log = new StringBuilder(exception.Message);
                    if (exception.InnerException != null)
                    {
                        log.AppendLine();
                        log.AppendLine(exception.InnerException.Message);
                    }
                    Program.LogEvent(log.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                    // Disabling the grid also stops Form_Shown from loading and makes the refresh,
                    // drill and Escape handlers do nothing.
                    this.chkSuppressZeros.Enabled = false;
                    this.dgvResult.Enabled = false;
                    this.tlpTop.Enabled = false;
                }
            }
            catch (DBLibWarning ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (DBLibSqlException ex)
            {
                Msg.ShowError(ex.Message);
                // The user sees the exception's own message, but the log records its inner
                // exception's message.
                Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder log = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    log.AppendLine();
                    log.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(log.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shown runs after Load, so the first load happens only once the date, view and connection
        /// are set up, and only if Load left the grid enabled.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            if (this.dgvResult.Enabled)
            {
                this.LoadFinalAccount();
            }
        }
        
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape drills up only while the grid is usable. F3 is handled whether or not the
            // grid is usable.
            if (e.KeyCode == Keys.Escape && this.dgvResult.Enabled)
            {
                this.DrillUp();
            }
            else if (e.KeyCode == Keys.F3)
            {                
                // Suppressing the key press keeps F3 from also reaching the focused control before
                // the report button is clicked.
                e.SuppressKeyPress = true;
                this.cmdReport.PerformClick();
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The preference is saved before the connection is disposed and before the size or
            // result is handled, so it is kept in both window modes.
            RegHandler.SaveAppSetting(this.Name, "SuppressZeros", this.chkSuppressZeros.Checked);

            this.dbh.Dispose();
             
                 
            if (!this.bolDialogWinMode)
            {
                FormUtil.SaveLastSizeNormalWindow( this );
            }
            else
            {
                // In dialog mode the result becomes OK only if some drill-down dialog closed with
                // OK during this session; otherwise it stays as the close left it.
                if (this.bolDrillDownValueChanged)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            this.SetPreferenceStyle();
        }

        /// <summary>
        /// Any refresh is ignored after a failure has disabled the grid.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            if (!this.dgvResult.Enabled)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            this.RefreshCurrentPhase();
        }

        private void cmdDrillUp_Click(object sender, EventArgs e)
        {
            if (this.dgvResult.Enabled)
            {
                Cursor.Current = Cursors.WaitCursor;
                this.DrillUp();
            }
        }

        private void cmbPLView_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Routing the view change through the refresh button applies the same disabled-grid
            // guard and the wait cursor.
            this.cmdRefresh.PerformClick();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dgvResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.DrillDown();
        }

        private void dgvResult_KeyDown(object sender, KeyEventArgs e)
        {
            // Return and Tab would normally move the grid's current cell. Suppressing them makes
            // both keys act as drill-down instead.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                e.SuppressKeyPress = true;
                this.DrillDown();
            }
        }

        private void chkSuppressZeros_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshCurrentPhase();
        }

        private void mnuExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData( this.dgvResult );
        }    
        
        /// <summary>
        /// Handles the FormClosed event of a drill-down form opened without blocking. This form
        /// becomes visible again, takes over the closed dialog's size and location so the window
        /// does not jump, and refreshes only when the dialog closed with OK.
        /// </summary>
        private void NonModalDialogClosed(object sender, FormClosedEventArgs e)
        {
            if (this == null || this.IsDisposed)
            {
                return;
            }

            Form dialog = sender as Form;
            this.Visible = true;
            if (dialog != null)
            {
                this.Size = dialog.Size;
                this.Location = dialog.Location;
            }
            if (dialog.DialogResult == DialogResult.OK)
            {
                this.bolDrillDownValueChanged = true;
                this.RefreshCurrentPhase();
            }             
        }

        /// <summary>
        /// Builds a printable report of the selected view. Every view except "Group with Ledger"
        /// uses the same path: four source tables are filled, merged into one report table keyed on
        /// the view's name column, and bound to PLBSWithoutGroup. "Group with Ledger" merges its
        /// tables with GetReportTableForGroup and binds them to PLBSWithGroup.
        /// </summary>
        private void cmdReport_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                ReportClass crpt = null;

                // The view is matched by the exact item text. Text matching none of the five
                // branches leaves crpt null, and no report is shown.
                if (this.cmbPLView.SelectedItem.ToString() == "Ledger Group")
                {
                    DataTable dtProfitLossByGroup;
                    DataTable dtToTransferProfitLoss;
                    
                    DataTable dtBalanceSheetByGroup;
                    DataTable dtToTransferBalanceSheet;

                    InitFinalAccountByLedgerGroup(out dtProfitLossByGroup, out dtToTransferProfitLoss, out dtBalanceSheetByGroup, out dtToTransferBalanceSheet);

                    // The last argument names the column that labels each row in this view, here
                    // vGroupName; the other views pass vLedgerNature, vTypeName or vLedgerName.
                    DataTable dtReport = GetReportTableForNoGroup(dtProfitLossByGroup, dtToTransferProfitLoss, dtBalanceSheetByGroup, dtToTransferBalanceSheet, "vGroupName");
                    
                    crpt = new PLBSWithoutGroup();
                    crpt.SetDataSource(dtReport);

                    // The four source tables are disposed once dtReport has been built from them.
                    dtProfitLossByGroup.Dispose();
                    dtToTransferProfitLoss.Dispose();
                    dtBalanceSheetByGroup.Dispose();
                    dtToTransferBalanceSheet.Dispose();
                }
                else if (this.cmbPLView.SelectedItem.ToString() == "Ledger Nature")
                {
                    DataTable dtProfitLossByLedgerType;
                    DataTable dtToTransferProfitLoss;
                    
                    DataTable dtBalanceSheetByLedgerType;
                    DataTable dtToTransferBalanceSheet;

                    InitDTFinalAccountByLedgerNature(out dtProfitLossByLedgerType, out dtToTransferProfitLoss, out dtBalanceSheetByLedgerType, out dtToTransferBalanceSheet);

                    DataTable dtReport = GetReportTableForNoGroup(dtProfitLossByLedgerType, dtToTransferProfitLoss, dtBalanceSheetByLedgerType, dtToTransferBalanceSheet, "vLedgerNature");
                    
                    crpt = new PLBSWithoutGroup();
                    crpt.SetDataSource(dtReport);

                    dtProfitLossByLedgerType.Dispose();
                    dtToTransferProfitLoss.Dispose();
                    dtBalanceSheetByLedgerType.Dispose();
                    dtToTransferBalanceSheet.Dispose();
                }
                else if (this.cmbPLView.SelectedItem.ToString() == "Ledger Type")
                {
                    DataTable dtProfitLossByLedgerType;
                    DataTable dtToTransferProfitLoss;

                    DataTable dtBalanceSheetByLedgerType;
                    DataTable dtToTransferBalanceSheet;

                    InitDTFinalAccountByLedgerType(out dtProfitLossByLedgerType, out dtToTransferProfitLoss, out dtBalanceSheetByLedgerType, out dtToTransferBalanceSheet);

                    DataTable dtReport = GetReportTableForNoGroup(dtProfitLossByLedgerType, dtToTransferProfitLoss, dtBalanceSheetByLedgerType, dtToTransferBalanceSheet, "vTypeName");

                    crpt = new PLBSWithoutGroup();
                    crpt.SetDataSource(dtReport);

                    dtProfitLossByLedgerType.Dispose();
                    dtToTransferProfitLoss.Dispose();
                    dtBalanceSheetByLedgerType.Dispose();
                    dtToTransferBalanceSheet.Dispose();
                }
                else if (this.cmbPLView.SelectedItem.ToString() == "Group with Ledger")
                {
                    DataTable dtPL;
                    DataTable dtPT;
                    DataTable dtBS;
                    DataTable dtBT;

                    this.InitDTFinalAccountByLedgerGroupWithLedger(out dtPL, out dtPT, out dtBS, out dtBT);

                    DataTable dtReport = GetReportTableForGroup(dtPL, dtPT, dtBS, dtBT);
                    
                    crpt = new PLBSWithGroup();
                    crpt.SetDataSource(dtReport);

                    dtPL.Dispose();
                    dtPT.Dispose();
                    dtBS.Dispose();
                    dtBT.Dispose();
                }
                else if (this.cmbPLView.SelectedItem.ToString() == "Ledger")
                {
                    DataTable dtProfitLossByLedgerType;
                    DataTable dtToTransferProfitLoss;

                    DataTable dtBalanceSheetByLedgerType;
                    DataTable dtToTransferBalanceSheet;

                    InitDTFinalAccountByLedger(out dtProfitLossByLedgerType, out dtToTransferProfitLoss, out dtBalanceSheetByLedgerType, out dtToTransferBalanceSheet);

                    DataTable dtReport = GetReportTableForNoGroup(dtProfitLossByLedgerType, dtToTransferProfitLoss, dtBalanceSheetByLedgerType, dtToTransferBalanceSheet, "vLedgerName");

                    crpt = new PLBSWithoutGroup();
                    crpt.SetDataSource(dtReport);

                    dtProfitLossByLedgerType.Dispose();
                    dtToTransferProfitLoss.Dispose();
                    dtBalanceSheetByLedgerType.Dispose();
                    dtToTransferBalanceSheet.Dispose();
                }

                // The text objects are looked up by name, so each report definition must contain
                // all six objects: txtCompanyName, txtFromToDate, txtReportName, txtApplication,
                // txtParticulars1 and txtParticulars2.
                if (crpt != null)
                {
                    ((TextObject)crpt.ReportDefinition.ReportObjects["txtCompanyName"]).Text = CachedCompanySetting.Default.CompanyName;
                    ((TextObject)crpt.ReportDefinition.ReportObjects["txtFromToDate"]).Text = "As on " + dtpDate.Value.ToShortDateString();

                    ((TextObject)crpt.ReportDefinition.ReportObjects["txtReportName"]).Text = this._sFinalAccountName;
                    ((TextObject)crpt.ReportDefinition.ReportObjects["txtApplication"]).Text = Program.AppShortName + " v" + Program.Version;

                    ((TextObject)crpt.ReportDefinition.ReportObjects["txtParticulars1"]).Text = this._sPartulars1;
                    ((TextObject)crpt.ReportDefinition.ReportObjects["txtParticulars2"]).Text = this._sPartulars2;

                    // The viewer is shown without blocking, so several reports can stay open while
                    // the user keeps working in this form.
                    CrystalReportViewerForm viewer = new CrystalReportViewerForm();
                    viewer.CrptViewer.ReportSource = crpt;

                    viewer.Show();                       
                }
            }
            catch (DBLibWarning ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                // A report failure disables the same controls as a load failure, after which the
                // refresh, drill and Escape handlers shown here do nothing.
                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (DBLibSqlException ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder log = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    log.AppendLine();
                    log.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(log.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
                
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A row counts as a balancing line when it is empty or its text begins with one of the
        /// welmerio or net labels. Matching on the prefix allows amounts or other text to follow the
        /// label. Because the labels depend on the organisation type, the same check works for both
        /// account formats.
        /// </summary>
        private bool IsEmptyOrBalanceName(string sField)
        {
            // For a non-profit company a row such as "Net Surplus 500.00" matches, but "Net Profit
            // 500.00" does not, because only the active caption set is checked.
            if (string.IsNullOrEmpty(sField)) return true;
            return sField.StartsWith(this._sWelmerioProfitString) || sField.StartsWith(this._sWelmerioLossString) || sField.StartsWith(this._sNetProfitString) || sField.StartsWith(this._sNetLossString); 
        }

        /// <summary>
        /// Fills the grid for the view named in cmbPLView and then reselects the remembered row.
        /// The three grouping views read the LedgerBalance@FILTER entry, and the two ledger-level
        /// views read Vouchers@LEDGER_NAME.
        /// </summary>
        private void LoadFinalAccount()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                this.cmbPLView.Visible = true;

                this.lblTitle.Text = this._sFinalAccountName + "   as on";

                // A sentinel string meaning nothing was remembered. It is compared by value below,
                // so a real parameter with this exact text would also skip the reselection.
                string sLastParam = "No Last Param";
                if (this.cmbPLView.SelectedItem.ToString() == "Ledger Group")
                {
                    this.LoadFinalAccountByLedgerGroup();

                    string drilldownkey = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                    if (this.dicDrillPhaseParam.ContainsKey(drilldownkey))
                    {
                        sLastParam = this.dicDrillPhaseParam[drilldownkey];
                    }
                }
                else if (this.cmbPLView.SelectedItem.ToString() == "Ledger Nature")
                {
                    this.LoadFinalAccountByLedgerNature();

                    string drilldownkey = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                    if (this.dicDrillPhaseParam.ContainsKey(drilldownkey))
                    {
                        sLastParam = this.dicDrillPhaseParam[drilldownkey];
                    }
                }
                else if (this.cmbPLView.SelectedItem.ToString() == "Ledger Type")
                {
                    this.LoadFinalAccountByLedgerType();

                    string drilldownkey = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                    if (this.dicDrillPhaseParam.ContainsKey(drilldownkey))
                    {
                        sLastParam = this.dicDrillPhaseParam[drilldownkey];
                    }
                }
                else if (this.cmbPLView.SelectedItem.ToString() == "Group with Ledger")
                {
                    this.LoadFinalAccountByLedgerGroupWithLedger();

                    string drilldownkey = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";
                    if (this.dicDrillPhaseParam.ContainsKey(drilldownkey))
                    {
                        sLastParam = this.dicDrillPhaseParam[drilldownkey];
                    }
                }
                else if (this.cmbPLView.SelectedItem.ToString() == "Ledger")
                {
                    this.LoadFinalAccountByLedger();

                    string drilldownkey = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";
                    if (this.dicDrillPhaseParam.ContainsKey(drilldownkey))
                    {
                        sLastParam = this.dicDrillPhaseParam[drilldownkey];
                    }
                }

                // Reselection needs a usable column index and a remembered value. For example,
                // with column 0 and a remembered group name, the cell in column 0 that holds that
                // name is selected.
                if (this.iDrillColIndex >= 0 && sLastParam != "No Last Param")
                {
                    DGVUtil.SetSelectedDGVCell(this.dgvResult, sLastParam, this.iDrillColIndex);
                }
            }
            catch (DBLibWarning ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                // Any load failure leaves the form read-only; only closing, exporting and, when
                // the connection exists, F3 remain available.
                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (DBLibSqlException ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder log = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    log.AppendLine();
                    log.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(log.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
