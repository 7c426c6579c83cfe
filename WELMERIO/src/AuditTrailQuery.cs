/*
 * Lets a user browse and purge the audit tables of deleted records, LedgerTransactionDeleted and
 * ItemTransactionDeleted, filtered by a date range, a user and a document type. cmbTypeTable picks
 * the mode. In ledger mode the grid first lists deleted ledger rows, and a double-click drills
 * into the deleted item rows of that document; the other mode lists deleted item rows for the date
 * range directly. _currentPhase records which listing is on screen and steers Show, double-click,
 * Escape and drill-up, while the two _sLastSecondPhase fields remember the drilled document so it
 * can be refreshed or reselected. Form_Load must open the DBH connection and fill the filter lists
 * before any query runs, and every loader and the delete handler report failures by message box
 * and log instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    public partial class AuditTrailQuery : WELMERIO.Core.Util.Forms.FormExtended
    {
        /// <summary>
        /// Which listing the grid shows. DocListing is ledger rows that can be drilled into,
        /// DocItemListing is the item rows of one drilled document, and NODril is the flat item
        /// listing of the second mode, where double-click does nothing.
        /// </summary>
        private enum DrillPhase
        {
            DocListing = 1, DocItemListing = 2, NODril = 3
        }
        /// <summary>
        /// Set once any item listing has been loaded; from then on, closing through drill-up or
        /// Escape asks for confirmation first.
        /// </summary>
        private bool _bolAlertFormClose;
        /// <summary>
        /// Read by the Show, double-click and drill-up handlers to decide what to load next; only
        /// the three loaders and the delete handler change it.
        /// </summary>
        DrillPhase _currentPhase;
        /// <summary>
        /// Created in Form_Load and disposed in Form_FormClosed; every query and delete runs
        /// through it.
        /// </summary>
        DBH _dbh;
        /// <summary>
        /// ID and document type of the document last drilled into. Show uses them to reload the
        /// same item rows, and InitLevel1Data uses them to reselect that document's row after
        /// drilling up.
        /// </summary>
        private string _sLastSecondPhaseIDParam;
        private string _sLastSecondPhaseDocTypeParam;

        public AuditTrailQuery()
        {
            InitializeComponent();
        }

        #region Form Event Handler

        /// <summary>
        /// Sets up fonts, size, date bounds, default filter values and the database connection,
        /// then fills the filter lists. If anything fails, Show and drill-up stay disabled, so no
        /// query can run against a missing connection.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SetPreferenceStyle();
                lblInfo.Text = "Info";
                // Size comes from FormUtil with 80 as the percent argument;
                // SaveLastSizeNormalWindow in Form_FormClosed stores the size this call can pick
                // up later.
                Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
                Location = FormUtil.CenterParentLocation(this);
                //Initialize date boundary
                dtpFrom.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                // The upper bound is set before the lower one. When the financial year lies later
                // than the designer's range, this keeps MinDate below MaxDate at every step.
                dtpTo.MaxDate = dtpFrom.MaxDate;
                dtpFrom.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpTo.MinDate = dtpFrom.MinDate;
                // Defaults to the first of the current month through today; for example, on 15
                // March the range is 1 March to 15 March.
                dtpFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                dtpTo.Value = DateTime.Today;
                cmbUser.SelectedIndex = 0;
                cmbDocType.SelectedIndex = 0;

                _dbh = new DBH();
                Exception ex = null;
                // GetConnection reports failure by returning null and filling ex through the ref
                // parameter, so ex is only read on that path.
                if (_dbh.GetConnection(ref ex) == null)
                {
                    Msg.ShowError(ex.Message);
                    // The logged text holds the exception message plus, on a new line, the inner
                    // exception message when there is one; every catch block in this form builds
                    // its log entry the same way.
                    StringBuilder sBuilder = new StringBuilder(ex.Message);
                    if (ex.InnerException != null)
                    {
                        sBuilder.AppendLine();
                        sBuilder.AppendLine(ex.InnerException.Message);
                    }
                    Program.LogEvent(sBuilder.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                    // Without a connection, both query-driving buttons are disabled; the Close
                    // button remains the way out.
                    cmdShow.Enabled = false;
                    cmdDrillUp.Enabled = false;
                }
                else
                {
                    // Because of short-circuit evaluation, the user list is only loaded if the
                    // document type list loaded; each init method has already shown its own error
                    // before returning false.
                    if (!InitAvailableDocType() || !InitAvailableUser())
                    {
                        cmdShow.Enabled = false;
                        cmdDrillUp.Enabled = false;
                        return;
                    }
                    // The order of these two entries matters: the Show and Delete handlers treat
                    // index 0 as ledger mode and any other index as the item-only mode.
                    _currentPhase = DrillPhase.DocListing;
                    cmbTypeTable.Items.Add("Ledger Audit");
                    cmbTypeTable.Items.Add(CachedCompanySetting.Default.ProductNameLabel + " Audit");
                    cmbTypeTable.SelectedIndex = 0;
                    dtpFrom.Select();
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sBuilder = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sBuilder.AppendLine();
                    sBuilder.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sBuilder.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Saves the window size and releases the database helper when the form closes.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormUtil.SaveLastSizeNormalWindow(this);
            _dbh.Dispose();
        }

        /// <summary>
        /// KeyPreview is on, so the form sees Escape before the focused control. Escape acts as
        /// drill-up: it steps back from an item listing, or otherwise closes the form.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                cmdDrillUp.PerformClick();
                // Suppressing the key press stops Escape from also reaching the focused control.
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The whole form takes the preference font, and the info label gets a bold copy of it.
        /// This runs at load and again whenever the preference notifier raises its theme change.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font baseFont = PreferenceSetting.Default.DefaultFont;
            this.Font = baseFont;
            Font headingFont = new Font(baseFont, FontStyle.Bold);
            lblInfo.Font = headingFont;
        }

        /// <summary>
        /// Loads deleted ledger rows for the date range and optional user and document type
        /// filters, and sets the phase to DocListing. It returns false after showing and logging an
        /// error, otherwise true.
        /// </summary>
        private bool InitLevel1Data()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlComm = new SqlCommand();
                //Error Level 1: LedgerTransactionDeleted
                StringBuilder builder = new StringBuilder();
                builder.AppendLine("SELECT ");
                // Rows with no user ID are shown, and filtered, as Administrator; the user filter
                // below uses the same ISNULL expression so that choosing Administrator matches
                // them.
                builder.AppendLine("	ISNULL(LTD.vUserID, 'Administrator') AS [User],");
                builder.AppendLine("	LTD.iShowDocID AS [Doc.No],");
                builder.AppendLine("	LTD.dteTranDate AS [Tran-Date],");
                builder.AppendLine("	LTD.dTranAmount AS Amount,");
                builder.AppendLine("	LTD.vDrCr AS [Dr/CR],");
                builder.AppendLine("	GL.vLedgerName AS Ledger,");
                builder.AppendLine("	OGL.vLedgerName AS [Opp-Ledger],");
                builder.AppendLine("	LTD.vTranDescription AS Description, ");
                // ID and Document must stay the last two columns: the double-click handler and the
                // row reselection read them by position as Count-2 and Count-1.
                builder.AppendLine("	LTD.iDocIDRef AS ID, ");
                builder.AppendLine("	LTD.vDocType AS Document ");
                // The nested right outer joins keep every LedgerTransactionDeleted row even when
                // its ledger or opposite ledger no longer exists in GLedger; the names then come
                // back null.
                builder.AppendLine(" FROM GLedger AS GL ");
                builder.AppendLine(" RIGHT OUTER JOIN GLedger AS OGL ");
                builder.AppendLine(" RIGHT OUTER JOIN LedgerTransactionDeleted AS LTD ON OGL.iLedgerID = LTD.iOppLedgerID ON GL.iLedgerID = LTD.iLedgerID ");
                // The upper bound is exclusive and set to the day after the To date. For example,
                // To = 15 March gives @dteTo = 16 March 00:00, so rows at any time on 15 March are
                // included.
                builder.AppendLine(" WHERE 	LTD.dteTranDate >= @dteFrom AND LTD.dteTranDate < @dteTo ");
                sqlComm.Parameters.Add("@dteFrom", SqlDbType.DateTime).Value = dtpFrom.Value.Date;
                sqlComm.Parameters.Add("@dteTo", SqlDbType.DateTime).Value = dtpTo.Value.AddDays(1).Date;
                // Index 0 of each filter combo is the "All" entry, so a condition and its
                // parameter are only added for a real selection; the selected text is compared as
                // stored.
                if (cmbUser.SelectedIndex > 0)
                {
                    builder.AppendLine("  AND ISNULL(LTD.vUserID, 'Administrator') = @vUserID ");
                    sqlComm.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = cmbUser.SelectedItem.ToString();
                }
                if (cmbDocType.SelectedIndex > 0)
                {
                    builder.AppendLine("  AND LTD.vDocType = @vDocType ");
                    sqlComm.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = cmbDocType.SelectedItem.ToString();
                }
                builder.AppendLine(" ORDER BY LTD.dteTranDate, LTD.vUserID ");
                sqlComm.CommandText = builder.ToString();
                dgvResult.DataSource = _dbh.GetInitedDataTableObject(sqlComm, true);
                _currentPhase = DrillPhase.DocListing;
                DGVUtil.AlignFormatNumericColumn(dgvResult);  // To do specific column wise format and alignment.
                DGVUtil.SetDoubleColumnMinWidth(dgvResult, 90); // To make minimum double column width 90
                // Column 1 is Doc.No; the "000000" format pads it, so 42 displays as 000042.
                dgvResult.Columns[1].DefaultCellStyle.Format = "000000";
                lblInfo.Text = " Listing from " + this.dtpFrom.Value.ToShortDateString() + " to " + this.dtpTo.Value.ToShortDateString();
                //Set last seleced row
                if (!(String.IsNullOrEmpty(_sLastSecondPhaseIDParam)) && !(String.IsNullOrEmpty(_sLastSecondPhaseDocTypeParam)))
                {    
                    DGVUtil.SetSelectedDGVRow(dgvResult,_sLastSecondPhaseIDParam, this.dgvResult.Columns.Count-2);
                }
                lblInfo.Text = "Ledger Listing";

                // Delete is only enabled when the listing has rows.
                if (dgvResult.Rows.Count < 1)
                {
                    cmdDelete.Enabled = false;
                    return true;
                }
                // Delete Permission
                cmdDelete.Enabled = true;

                return true;

            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sBuilder = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sBuilder.AppendLine();
                    sBuilder.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sBuilder.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads the deleted item rows of one document, matched on both its ID reference and its
        /// document type. It enters DocItemListing and remembers both keys so Show can reload the
        /// same document and InitLevel1Data can reselect it later.
        /// </summary>
        private bool InitLevel2Data(string sKeyValue, string sDocType)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                //Error Level 2: IetmTransaction Deleted
                StringBuilder sBuilder = new StringBuilder();
                sBuilder.AppendLine(" SELECT  ");
                sBuilder.AppendLine(" ITD.iShowDocID AS [Doc. No], ");
                sBuilder.AppendLine(" ISNULL(ITD.vUserID, 'Administrator') AS [User], ");
                sBuilder.AppendLine("	ITD.dteTranDate AS [Date], ");
                // The product column is headed with the company's product label, so its header
                // varies by company setting.
                sBuilder.AppendLine("	IT.vItemFullName AS [" + CachedCompanySetting.Default.ProductNameLabel + "], ");
                sBuilder.AppendLine("	PG.vPGroupName AS [Group], ");
                sBuilder.AppendLine("	SG.vSGroupName AS Category, ");
                // Item rows whose location is missing show the company's default store location
                // name, passed in as a parameter.
                sBuilder.AppendLine("	ISNULL(LO.vLocationName, @DefaultStoreLocation) AS Location, ");
                sBuilder.AppendLine("	ITD.dQtyPU AS [Quantity-PU], ");
                sBuilder.AppendLine("	ITD.vDescription AS [Description], ");
                sBuilder.AppendLine("	ITD.vDocType AS [Document] ");
                // Items is inner-joined to PGroup and SGroup, and the result is right-joined to
                // ItemTransactionDeleted, so every deleted item row is kept even when its item no
                // longer exists.
                sBuilder.AppendLine("FROM Items AS IT ");
                sBuilder.AppendLine(" INNER JOIN PGroup AS PG ON IT.iPGroupCode = PG.iPGroupCode ");
                sBuilder.AppendLine(" INNER JOIN SGroup AS SG ON IT.iSGroupCode = SG.iSGroupCode ");
                sBuilder.AppendLine(" RIGHT OUTER JOIN ItemTransactionDeleted AS ITD ");
                sBuilder.AppendLine(" LEFT OUTER JOIN Location AS LO ON ITD.iLocationID = LO.iLocationID ON IT.iItemCode = ITD.iItemCode ");
                sBuilder.AppendLine(" WHERE ITD.iDocIDRef = @iDocIDRef ");
                sBuilder.AppendLine(" AND ITD.vDocType  = @vDocType ");
                sBuilder.AppendLine(" ORDER BY ITD.dteTranDate , ITD.vUserID");

                SqlCommand sqlComm = new SqlCommand(sBuilder.ToString());
                sqlComm.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = sKeyValue;
                sqlComm.Parameters.Add("@vDocType", SqlDbType.NVarChar, 255).Value = sDocType;
                sqlComm.Parameters.Add("@DefaultStoreLocation", SqlDbType.NVarChar, 50).Value =
                                        CachedCompanySetting.Default.DefaultStoreLocationName;
                dgvResult.DataSource = _dbh.GetInitedDataTableObject(sqlComm, true);
                _currentPhase = DrillPhase.DocItemListing;
                // The keys are stored only after the query succeeded; a failed drill leaves the
                // previous keys and phase unchanged.
                _sLastSecondPhaseIDParam = sKeyValue;
                _sLastSecondPhaseDocTypeParam = sDocType;
                DGVUtil.AlignFormatNumericColumn(dgvResult);  // To do specific column wise format and alignment.
                DGVUtil.SetDoubleColumnMinWidth(dgvResult, 90); // To make minimum double column width 90
                lblInfo.Text = "Product Listing";
                // In this listing Doc. No is column 0, so the zero-padding format moves there.
                dgvResult.Columns[0].DefaultCellStyle.Format = "000000";

                if (dgvResult.Rows.Count < 1)
                {
                    cmdDelete.Enabled = false;
                }
                else
                {
                    // Delete Permission
                    cmdDelete.Enabled = true;
                }
                // From now on, leaving the form by drill-up or Escape asks for confirmation.
                _bolAlertFormClose = true;
                return true;
            }
            catch (Exception ex)
            {
                // The cursor is reset before the message box so the error is not shown under a
                // wait cursor; finally resets it again.
                Cursor.Current = Cursors.Default;
                Msg.ShowError(ex.Message);
                StringBuilder sBuilder = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sBuilder.AppendLine();
                    sBuilder.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sBuilder.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Item-only mode: lists deleted item rows for the date range with the same user and
        /// document type filters as the ledger listing. It sets the phase to NODril, so
        /// double-click does nothing here and drill-up closes the form.
        /// </summary>
        private bool InitLevel2Data()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                StringBuilder sBuilder = new StringBuilder();
                sBuilder.AppendLine(" SELECT  ");
                sBuilder.AppendLine(" ITD.iShowDocID AS [Doc. No], ");
                sBuilder.AppendLine(" ISNULL(ITD.vUserID, 'Administrator') AS [User], ");
                sBuilder.AppendLine("	ITD.dteTranDate AS [Date], ");
                sBuilder.AppendLine("	IT.vItemFullName AS [" + CachedCompanySetting.Default.ProductNameLabel + "], ");
                sBuilder.AppendLine("	PG.vPGroupName AS [Group], ");
                sBuilder.AppendLine("	SG.vSGroupName AS Category, ");
                sBuilder.AppendLine("	ISNULL(LO.vLocationName, @DefaultStoreLocation) AS Location, ");
                sBuilder.AppendLine("	ITD.dQtyPU AS [Quantity-PU], ");
                sBuilder.AppendLine("	ITD.vDescription AS [Description], ");
                sBuilder.AppendLine("	ITD.vDocType AS [Document] ");
                sBuilder.AppendLine("FROM Items AS IT ");
                sBuilder.AppendLine(" INNER JOIN PGroup AS PG ON IT.iPGroupCode = PG.iPGroupCode ");
                sBuilder.AppendLine(" INNER JOIN SGroup AS SG ON IT.iSGroupCode = SG.iSGroupCode ");
                sBuilder.AppendLine(" RIGHT OUTER JOIN ItemTransactionDeleted AS ITD ");
                sBuilder.AppendLine(" LEFT OUTER JOIN Location AS LO ON ITD.iLocationID = LO.iLocationID ON IT.iItemCode = ITD.iItemCode ");
                // Same exclusive upper bound as the ledger listing: @dteTo is midnight after the
                // To date.
                sBuilder.AppendLine(" WHERE ITD.dteTranDate >= @dteFrom AND ITD.dteTranDate < @dteTo ");
                sqlComm.Parameters.Add("@dteFrom", SqlDbType.DateTime).Value = dtpFrom.Value.Date;
                sqlComm.Parameters.Add("@dteTo", SqlDbType.DateTime).Value = dtpTo.Value.AddDays(1).Date;
                sqlComm.Parameters.Add("@DefaultStoreLocation", SqlDbType.NVarChar, 50).Value =
                                CachedCompanySetting.Default.DefaultStoreLocationName;
                if (cmbUser.SelectedIndex > 0)
                {
                    sBuilder.AppendLine("  AND ISNULL(ITD.vUserID, 'Administrator') = @vUserID ");
                    sqlComm.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = cmbUser.SelectedItem.ToString();
                }
                if (cmbDocType.SelectedIndex > 0)
                {
                    sBuilder.AppendLine("  AND ITD.vDocType = @vDocType ");
                    sqlComm.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = cmbDocType.SelectedItem.ToString();
                }
                sBuilder.AppendLine(" ORDER BY ITD.dteTranDate , ITD.vUserID");

                sqlComm.CommandText = sBuilder.ToString();
                dgvResult.DataSource = _dbh.GetInitedDataTableObject(sqlComm, true);
                // NODril also makes a later Show in ledger mode fall through to InitLevel1Data,
                // which puts the phase back to DocListing.
                _currentPhase = DrillPhase.NODril;
                DGVUtil.AlignFormatNumericColumn(dgvResult);  // To do specific column wise format and alignment.
                DGVUtil.SetDoubleColumnMinWidth(dgvResult, 90); // To make minimum double column width 90
                lblInfo.Text = "Product Listing";
                dgvResult.Columns[0].DefaultCellStyle.Format = "000000";
                if (dgvResult.Rows.Count < 1)
                {
                    cmdDelete.Enabled = false;
                }
                else
                {
                    // Delete Permission
                    cmdDelete.Enabled = true;
                }
                _bolAlertFormClose = true;
                return true;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Msg.ShowError(ex.Message);
                StringBuilder sBuilder = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sBuilder.AppendLine();
                    sBuilder.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sBuilder.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the user filter with "All Users", then Administrator, then each vUserID from
        /// Users, replacing whatever entries the combo held; index 0 stays the no-filter entry.
        /// </summary>
        private bool InitAvailableUser()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string sSQL = "SELECT vUserID FROM Users ";
                DataTable dbTable = _dbh.GetInitedDataTableObject(sSQL, true);
                cmbUser.Items.Clear();
                cmbUser.Items.Add("All Users");
                // Administrator is listed explicitly because rows with a null user are reported
                // under that name by the ISNULL in each query.
                cmbUser.Items.Add("Administrator");
                foreach (DataRow row in dbTable.Rows)
                {
                    cmbUser.Items.Add(row["vUserID"]);
                }
                cmbUser.SelectedIndex = 0;
                return true;

            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sBuilder = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sBuilder.AppendLine();
                    sBuilder.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sBuilder.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the document type filter with "All Documents" followed by every name of the
        /// DocumentType enum; a selected name is compared directly with vDocType in the queries.
        /// </summary>
        private bool InitAvailableDocType()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                String[] sDocTypeStringArray = Enum.GetNames(typeof(DocumentType));
                cmbDocType.Items.Clear();
                cmbDocType.Items.Add("All Documents");
                cmbDocType.Items.AddRange(sDocTypeStringArray);
                cmbDocType.SelectedIndex = 0;
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sBuilder = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sBuilder.AppendLine();
                    sBuilder.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sBuilder.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
               

        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {            
            Close();
        }

        /// <summary>
        /// Drilling only happens from the ledger listing. Clicks on headers give a negative row or
        /// column index and are ignored, as is a click with no selected row.
        /// </summary>
        private void dgvResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex < 0) || (e.RowIndex < 0) || dgvResult.SelectedRows.Count < 1)
                return;
            if (_currentPhase == DrillPhase.DocListing)
            {
                // With full-row selection the selected row is the clicked row. Its last two cells
                // hold the ID and document type that InitLevel2Data filters on.
                string sKeyValue = dgvResult.SelectedRows[0].Cells[(dgvResult.Columns.Count - 2)].Value.ToString();
                string sDocType = dgvResult.SelectedRows[0].Cells[(dgvResult.Columns.Count - 1)].Value.ToString();
                InitLevel2Data(sKeyValue, sDocType);
            }
        }

        /// <summary>
        /// Re-runs the query that fits the current mode and phase. In ledger mode, an item listing
        /// is reloaded for the remembered document; any other phase reloads the ledger listing.
        /// </summary>
        private void cmdShow_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (cmbTypeTable.SelectedIndex == 0)
            {
                if (_currentPhase == DrillPhase.DocListing)
                {
                    InitLevel1Data();
                }
                else if (_currentPhase == DrillPhase.DocItemListing)
                {
                    InitLevel2Data(_sLastSecondPhaseIDParam, _sLastSecondPhaseDocTypeParam);
                }
                else
                {
                    InitLevel1Data();
                }
            }
            else
            {
                InitLevel2Data();
            }
        }

        /// <summary>
        /// Permanently deletes audit rows matching the date range and filters after a Yes
        /// confirmation, then refreshes the listing through Show. In ledger mode this uses the
        /// filter range, not the document currently drilled into.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {

            try
            {
                if (Msg.AskQuestion("Are you sure to delete audit records?") != DialogResult.Yes)
                    return;
                SqlCommand sqlComm = new SqlCommand();
                StringBuilder sBuilder = new StringBuilder();
                Cursor.Current = Cursors.WaitCursor;
                // Both date parameters are shared by every statement built below; in ledger mode
                // the two DELETE statements run as one command.
                sqlComm.Parameters.Add("@dteFrom", SqlDbType.DateTime).Value = dtpFrom.Value.Date;
                sqlComm.Parameters.Add("@dteTo", SqlDbType.DateTime).Value = dtpTo.Value.AddDays(1).Date;
                if (cmbTypeTable.SelectedIndex == 0)
                {
                    sBuilder.AppendLine(" DELETE ");
                    sBuilder.AppendLine(" FROM ItemTransactionDeleted ");
                    sBuilder.AppendLine(" WHERE EXISTS ");
                    sBuilder.AppendLine(" ( ");
                    sBuilder.AppendLine(" SELECT 1 FROM LedgerTransactionDeleted AS LTD WHERE ");
                    sBuilder.AppendLine(" LTD.iDocIDRef = ItemTransactionDeleted.iDocIDRef AND LTD.vDocType = ItemTransactionDeleted.vDocType AND ");
                    sBuilder.AppendLine(" LTD.dteTranDate >= @dteFrom AND LTD.dteTranDate < @dteTo ");
                    if (cmbUser.SelectedIndex > 0)
                    {
                        sBuilder.AppendLine("  AND ISNULL(vUserID, 'Administrator') = @vUserID ");
                        sqlComm.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = cmbUser.SelectedItem.ToString();
                    }
                    if (cmbDocType.SelectedIndex > 0)
                    {
                        sBuilder.AppendLine("  AND vDocType = @vDocType ");
                        sqlComm.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = cmbDocType.SelectedItem.ToString();
                    }
                    sBuilder.AppendLine(" ) ; ");
                    // The second statement reuses @vUserID and @vDocType, which were added while
                    // the first statement was built, so only the SQL text is appended here.
                    sBuilder.AppendLine("DELETE ");
                    sBuilder.AppendLine(" FROM LedgerTransactionDeleted ");
                    sBuilder.AppendLine(" WHERE dteTranDate >= @dteFrom AND dteTranDate < @dteTo ");
                    if (cmbUser.SelectedIndex > 0)
                    {
                        sBuilder.AppendLine("	AND isnull(vUserID, 'Administrator') = @vUserID ");
                    }
                    if (cmbDocType.SelectedIndex > 0)
                    {
                        sBuilder.AppendLine("	AND vDocType = @vDocType ");
                    }
                    sqlComm.CommandText = sBuilder.ToString();
                    _dbh.ExecuteNonQuery(sqlComm, true);
                    Msg.ShowInfo("Deletion Completed Sucessfully");
                    // The phase and document type filter are reset so that the Show click below
                    // lists the ledger rows for all document types.
                    _currentPhase = DrillPhase.DocListing;
                    cmbDocType.SelectedIndex = 0;
                    cmdShow.PerformClick();
                    return;
                }
                // Item-only mode deletes item audit rows directly by their own date, user and
                // document type.
                sBuilder.AppendLine(" DELETE ");
                sBuilder.AppendLine(" FROM ItemTransactionDeleted ");
                sBuilder.AppendLine(" WHERE dteTranDate >= @dteFrom AND dteTranDate < @dteTo ");
                if (cmbUser.SelectedIndex > 0)
                {
                    sBuilder.AppendLine("  AND isnull(vUserID, 'Administrator') = @vUserID ");
                    sqlComm.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = cmbUser.SelectedItem.ToString();
                }
                if (cmbDocType.SelectedIndex > 0)
                {
                    sBuilder.AppendLine("  AND vDocType = @vDocType ");
                    sqlComm.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = cmbDocType.SelectedItem.ToString();
                }
                sqlComm.CommandText = sBuilder.ToString();
                _dbh.ExecuteNonQuery(sqlComm, true);
                Msg.ShowInfo("Deletion Completed Sucessfully");
                cmdShow.PerformClick();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sBuilder = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sBuilder.AppendLine();
                    sBuilder.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sBuilder.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Steps back one level. From a drilled item listing it returns to the ledger listing,
        /// where InitLevel1Data reselects the drilled row; from any other phase it closes the form.
        /// </summary>
        private void cmdDrillUp_Click(object sender, EventArgs e)
        {
            if (_currentPhase == DrillPhase.DocListing || _currentPhase == DrillPhase.NODril)
            {
                // The confirmation is only asked once an item listing has been shown in this
                // session.
                if (_bolAlertFormClose)
                {
                    if (Msg.AskQuestion("Are you sure to close this form?") != DialogResult.Yes)
                        return;
                }
                cmdClose.PerformClick();

            }
            else if (_currentPhase == DrillPhase.DocItemListing)
            {
                // Show then reloads the ledger listing for the current filters.
                _currentPhase = DrillPhase.DocListing;
                cmdShow.PerformClick();
            }
        }
        #endregion

    }
}
