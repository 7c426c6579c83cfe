/*
 * Lets the user pick a company database from a catalog table in a separate catalog database. Once
 * the dialog closes with OK, it exposes the chosen database name and its days since last backup
 * through read-only properties. When the dialog is shown, a background worker reads the distinct
 * financial years and the server host, fills the year filter and restores the last used year from
 * app settings. It then loads the company grid with a SQL query built from the edition, visibility
 * and year filters. Two other workers either rebuild the catalog from server databases whose names
 * start with WELMERIO or refresh the metadata of rows already in it; both finish by reloading the
 * year list, which re-enables the layout they disabled. Closing is refused while any worker runs,
 * and a context menu toggles a company's visibility flag in the catalog.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Properties;
using WELMERIO.Shared.SQLClient;

using SDCUtil = WELMERIO.Core.Util.GenUtil;

#endregion

namespace WELMERIO.Forms
{
    public partial class ChooseCompanyDialog : FormExtended
    {
        #region Variable Declarations

        /// <summary>
        /// Built once in the constructor; catalog reads, updates and the grid's data source all use
        /// this connection string.
        /// </summary>
        private readonly string _sCatalogDBConnectionString;
        /// <summary>
        /// Holds either a database name from the grid's Database column or the restore sentinel
        /// string; stays null until DrillDown accepts a row.
        /// </summary>
        private string _sSelectedDBName;
        private bool _bolNewDBFromRestore;
        /// <summary>
        /// Written by bgwLoadFinancialYearList_DoWork on the worker thread and read by its
        /// completion handler on the UI thread after the worker has finished.
        /// </summary>
        private string _sHostName;
        /// <summary>
        /// Days since the chosen company's last backup; -1 until a row is chosen, and -1 again when
        /// the restore sentinel row is chosen.
        /// </summary>
        private int _iBackupDayOld = -1;

        /// <summary>
        /// Column positions in the grid, matching the order of the aliases in LoadCompanyList's
        /// SELECT, from Company-Name at 0 to Visible at 8. Reordering or adding a column in that
        /// query requires changing these values as well.
        /// </summary>
        private static class GridIndex
        {
            public static readonly int CompName = 0;
            public static readonly int Alias = 1;
            public static readonly int FinYear = 2;
            public static readonly int BackupDays = 3;
            public static readonly int Version = 4;
            public static readonly int Database = 5;
            public static readonly int Status = 6;
            public static readonly int CompID = 7;
            public static readonly int Visible = 8;
        }

        #endregion

        #region Constructor and Initializing Method(s)

        /// <summary>
        /// Stores whether the synthetic restore row should be offered, sets the caption, and
        /// derives the catalog connection string from the setting connection string.
        /// </summary>
        public ChooseCompanyDialog(string sDialogTitle, bool bolNewDBFromRestore)
        {
            InitializeComponent();

            _bolNewDBFromRestore = bolNewDBFromRestore;

            Text = sDialogTitle;

            //Updating application connection string with Catalog database

            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(DBH.GetSettingConnectionString());
            // Only Initial Catalog is replaced; the server, credentials and other options of the
            // setting connection string are kept, so the catalog database is reached on the same
            // server.
            csb.InitialCatalog = Program.CatalogDatabaseName;

            _sCatalogDBConnectionString = csb.ConnectionString;
        }

        /// <summary>
        /// StartPosition is Manual in the designer, so the size and location set here before the
        /// form appears are the ones used.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            //Sets form height and width to 80 percent of parent form
            Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
            Location = FormUtil.CenterParentLocation(this);
        }

        /// <summary>
        /// Loading starts on Shown rather than Load, so the dialog is already on screen with its
        /// nav panel disabled and the wait cursor showing while the worker queries the catalog.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            ReloadFinancialYearListWithCatalog();
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close is cancelled while any of the three workers runs, since each completion
            // handler updates this form's controls. The Cancel button and the close box both pass
            // through here.
            if (bgwLoadFinancialYearList.IsBusy || bgwBuildFreshCatalog.IsBusy || bgwUpdateCatalog.IsBusy)
            {
                Msg.ShowWarning("Please wait while the background operation completes");
                e.Cancel = true;
                return;
            }

            // Stored on every permitted close, whether a company was chosen or the dialog was
            // cancelled.
            SaveLastFinancialYear();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts the year-list load; the nav panel is disabled here and re-enabled in the
        /// completion handler. RunWorkerAsync throws InvalidOperationException if this worker is
        /// still busy.
        /// </summary>
        private void ReloadFinancialYearListWithCatalog()
        {
            Application.UseWaitCursor = true;
            panTopNav.Enabled = false;
            bgwLoadFinancialYearList.RunWorkerAsync();
        }
        private string GetLastFinancialYear()
        {
            // Returns an empty string when nothing was saved, which the loader treats as the All
            // entry.
            return RegHandler.GetAppSetting(Name, "LastFinancialYear", "").ToString();
        }

        private void SaveLastFinancialYear()
        {
            string sLastFinancialYear = "";

            // Index 0 is All and -1 is no selection; both are saved as an empty string, so the
            // next load falls back to All.
            if (cmbFinancialYear.SelectedIndex > 0)
                sLastFinancialYear = cmbFinancialYear.SelectedItem.ToString();

            RegHandler.SaveAppSetting(Name, "LastFinancialYear", sLastFinancialYear);
        }

        /// <summary>
        /// Hide or show the selected company
        /// </summary>
        /// <param name="bolVisible">boolean condition to determine the visibility</param>
        private void ChangeHiddenStateSelectedCompany(bool bolVisible)
        {
            try
            {
                // The Database column identifies the catalog row; with no current row the text is
                // empty and nothing is updated.
                string sSelectedDatabase = this.vdgvCompany.GetCurrentRowCellText(GridIndex.Database);

                if (string.IsNullOrEmpty(sSelectedDatabase))
                {
                    return;
                }

                Application.UseWaitCursor = true;

                // bolEnableSelection is the flag LoadCompanyList filters on when only enabled
                // companies are listed, so writing false removes the company from the default
                // list.
                StringBuilder sbSql = new StringBuilder();
                sbSql.AppendLine("UPDATE CatalogMaster");
                sbSql.AppendLine("SET bolEnableSelection = @bolEnableSelection");
                sbSql.AppendLine("WHERE vDatabaseName = @vDatabaseName;");

                SqlCommand oCmd = new SqlCommand(sbSql.ToString());
                oCmd.Parameters.Add("@vDatabaseName", SqlDbType.NVarChar, 50).Value = sSelectedDatabase;
                oCmd.Parameters.Add("@bolEnableSelection", SqlDbType.Bit).Value = bolVisible;

                using (DBH oDbh = new DBH("Catalog Connection", _sCatalogDBConnectionString, true))
                {
                    oDbh.ExecuteNonQuery(oCmd, true);
                }

                //Load list
                this.vdgvCompany.RefreshGridData();
            }
            catch (Exception ex)
            {
                // Failures are shown to the user and not rethrown; the finally block still clears
                // the wait cursor.
                Msg.ShowError(ex.Message);
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Gets the selected company as per the row selection
        /// </summary>
        private void DrillDown()
        {
            // An empty Company-Name means there is no current row, so a double click or Enter with
            // nothing selected does nothing.
            string sSelectedCompanyName = vdgvCompany.GetCurrentRowCellText(GridIndex.CompName);

            if (string.IsNullOrEmpty(sSelectedCompanyName))
            {
                return;
            }

            lblMessage.Text = sSelectedCompanyName;

            string sSelectedCompanyID = vdgvCompany.GetCurrentRowCellText(GridIndex.CompID);

            // The sentinel row exists only when the dialog was opened for restore, because only
            // then does LoadCompanyList add it. Choosing it returns the sentinel string as
            // SelectedDBName and -1 as BackupDayOld, so the caller can tell it apart from a real
            // database.
            if (_bolNewDBFromRestore && sSelectedCompanyID == "NEW#COMPANY#FROM#RESTORE")
            {
                _sSelectedDBName = "NEW#COMPANY#FROM#RESTORE";
                _iBackupDayOld = -1;
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            _sSelectedDBName = vdgvCompany.GetCurrentRowCellText(GridIndex.Database);
            // The Backup-Days column comes from DATEDIFF and is NULL when the catalog has no
            // backup date; the cell text is converted by MyCore.GetInt.
            _iBackupDayOld = MyCore.GetInt(vdgvCompany.GetCurrentRowCellText(GridIndex.BackupDays));

            // Setting DialogResult before Close lets the caller read SelectedDBName and
            // BackupDayOld once ShowDialog returns OK; FormClosing still runs and saves the year.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Loads the company list based on the parameters passed
        /// </summary>
        /// <param name="bolShowEnabledOnly">Show only the companies with 'Enabled' status</param>
        /// <param name="sSelectedFinancialYear">The company list as per financial year</param>
        private void LoadCompanyList(bool bolShowEnabledOnly, string sSelectedFinancialYear)
        {
            // The grid runs this query itself through InitVirtualData, so the filter values are
            // written into the SQL text with single quotes doubled rather than passed as
            // parameters.
            StringBuilder sbSql = new StringBuilder();

            // The synthetic row is joined with UNION ALL, and the WHERE clause below belongs only
            // to the catalog SELECT. The restore row therefore appears regardless of the edition,
            // visibility or year filter.
            if (_bolNewDBFromRestore)
            {
                sbSql.AppendLine("SELECT N' <<CREATE NEW COMPANY FROM BACKUP FILE>>' AS [Company-Name],");
                sbSql.AppendLine(" N' <<NEW>>' AS [Company-Alias],");
                sbSql.AppendLine(" N'UNKNOWN' AS [Financial-Year],");
                sbSql.AppendLine(" 0 AS [Backup-Days],");
                sbSql.AppendLine(" N'UNKNOWN' AS Version,");
                sbSql.AppendLine(" N'UNKNOWN' AS [Database],");
                sbSql.AppendLine(" N'UNKNOWN' AS Status,");
                sbSql.AppendLine(" N'NEW#COMPANY#FROM#RESTORE' AS [Company-ID],");
                sbSql.AppendLine(" 1 AS Visible");
                sbSql.AppendLine(" UNION ALL");
            }

            sbSql.AppendLine("SELECT CM.vCompanyName AS [Company-Name],");
            sbSql.AppendLine(" CM.vCompanyAlias AS [Company-Alias],");
            sbSql.AppendLine(" CM.vFinancialYear AS [Financial-Year],");
            // DATEDIFF with dd counts midnight boundaries crossed, not whole 24-hour periods: a
            // backup at 23:00 checked at 01:00 the next day gives 1. A NULL dteLastBackup gives
            // NULL.
            sbSql.AppendLine(" DATEDIFF(dd, CM.dteLastBackup, GETDATE()) AS [Backup-Days],");
            sbSql.AppendLine(" CM.vDBVer AS Version,");
            sbSql.AppendLine(" CM.vDatabaseName AS [Database],");
            sbSql.AppendLine("  SD.state_desc AS Status,");
            sbSql.AppendLine(" CM.vCompanyID AS [Company-ID],");
            sbSql.AppendLine(" CM.bolEnableSelection AS Visible");

            sbSql.AppendLine("FROM CatalogMaster AS CM");

            // The LEFT JOIN keeps catalog rows whose database no longer exists on the server; for
            // those rows Status is NULL instead of a state such as ONLINE.
            sbSql.AppendLine("LEFT JOIN (");
            sbSql.AppendLine(" SELECT name, state_desc ");
            sbSql.AppendLine(" FROM sys.databases");
            // COLLATE DATABASE_DEFAULT on both sides avoids a collation conflict error when the
            // catalog column and sys.databases.name use different collations.
            sbSql.AppendLine(" ) AS SD ON CM.vDatabaseName COLLATE DATABASE_DEFAULT = SD.name COLLATE DATABASE_DEFAULT");

            // This always-true condition lets every optional filter below begin with AND.
            sbSql.AppendLine("WHERE (1 = 1) ");

            //Select only 'sole' mode companies for Basic edition
            if (LicenseSetting.Default.AppEdition == Edition.Basic &&
                LicenseSetting.Default.BasicEditionCompanyName.Length > 0)
            {
                // In the Basic edition with a licensed company name, only catalog rows matching
                // both that name and the licensed company ID are listed.
                sbSql.AppendFormat("  AND (CM.vCompanyName = N'{0}') \r\n",
                    LicenseSetting.Default.BasicEditionCompanyName.Replace("'", "''"));

                sbSql.AppendFormat("  AND (CM.vCompanyID = N'{0}') \r\n",
                    LicenseSetting.Default.BasicEditionCompanyID.Replace("'", "''"));
            }

            // Only Show Hidden Companies passes false, which lists hidden and enabled rows
            // together.
            if (bolShowEnabledOnly)
            {
                sbSql.AppendLine("  AND (CM.bolEnableSelection = 1) ");
            }

            // An empty year means All and adds no year filter.
            if (!string.IsNullOrEmpty(sSelectedFinancialYear))
            {
                sbSql.AppendFormat("  AND (CM.vFinancialYear = N'{0}') \r\n",
                    sSelectedFinancialYear.Replace("'", "''"));
            }

            string sSql = sbSql.ToString();

            int[] iDataAlignColumns = new int[] { GridIndex.BackupDays, GridIndex.Version, GridIndex.Database, 
                GridIndex.CompID, GridIndex.Visible };

            int[] iHiddenColumns = new int[] { 0 };

            // The grid receives the connection string and query text, not rows, together with
            // Program.CacheSize.
            vdgvCompany.InitVirtualData(_sCatalogDBConnectionString, sSql, "Company-Name", "Company-Name",
                                            Program.CacheSize, iDataAlignColumns, iHiddenColumns);

            vdgvCompany.Focus();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null until a row is chosen; holds the restore sentinel string when the synthetic restore
        /// row was chosen.
        /// </summary>
        public string SelectedDBName
        {
            get { return _sSelectedDBName; }
        }

        /// <summary>
        /// Number of days since the last backup of the company
        /// </summary>
        public int BackupDayOld
        {
            get { return _iBackupDayOld; }
        }

        #endregion

        #region Event Handling Method(s)

        #region Custom Events

        /// <summary>
        /// Offers Refresh or Rebuild. The chosen option is matched by its display text, so the
        /// strings added to the list and the strings compared below must stay identical.
        /// </summary>
        private void cmdCatalogSetting_Click(object sender, EventArgs e)
        {
            List<string> listOptions = new List<string>(2);

            listOptions.Add("Refresh Company Catalog");
            listOptions.Add("Rebuild Company Catalog");

            OptionSelectionDialog optionSelectionForm = new OptionSelectionDialog("Please select the suitable action", listOptions);

            if (optionSelectionForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (optionSelectionForm.RetultOption == "Refresh Company Catalog")
            {
                // The whole grid area stays disabled until the year-list reload, started by the
                // worker's completion handler, has finished.
                tlpBase.Enabled = false;
                lblMessage.Text = "Refreshing Company Catalog...";
                Application.UseWaitCursor = true;
                this.bgwUpdateCatalog.RunWorkerAsync();
            }
            else if (optionSelectionForm.RetultOption == "Rebuild Company Catalog")
            {
                // A rebuild deletes every catalog row, so any answer other than Yes, including
                // Cancel, aborts it.
                if (Msg.AskQuestion("Rebuilding Company catalog will delete existing catalog data\r\n\r\n" +
                                                        "Are you sure to continue?", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                {
                    return;
                }
                
                tlpBase.Enabled = false;
                lblMessage.Text = "Rebuilding Company Catalog...";
                Application.UseWaitCursor = true;
                this.bgwBuildFreshCatalog.RunWorkerAsync();
            }
        }

        private void cmdReloadList_Click(object sender, EventArgs e)
        {
            // Reloads only enabled companies for the current year filter, which also leaves the
            // hidden-companies view.
            LoadCompanyList(true, cmbFinancialYear.SelectedIndex > 0 ? cmbFinancialYear.Text : string.Empty);
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Selection uses the grid's current row through DrillDown, not the cell given in the event
        /// arguments.
        /// </summary>
        private void vdgvCompany_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            DrillDown();
        }

        private void vdgvCompany_CellKeyDown(object sender, VDGVCellKeyDownEvent e)
        {
            // Only Enter selects a row; other keys are left to the grid.
            if (e.KeyEvent.KeyCode != Keys.Return)
            {
                return;
            }
            DrillDown();
        }

        #endregion

        #region Background Thread Events

        /// <summary>
        /// Runs on a worker thread, so it must not touch controls. It hands the distinct years to
        /// the completion handler as e.Result and records the server host in _sHostName; any
        /// exception reaches that handler as e.Error.
        /// </summary>
        private void bgwLoadFinancialYearList_DoWork(object sender, DoWorkEventArgs e)
        {
            SqlCommand oCmd = new SqlCommand();

            
            StringBuilder sbSql = new StringBuilder();

            sbSql.AppendLine("SELECT DISTINCT vFinancialYear FROM CatalogMaster ");

            // Applies the same Basic edition restriction as LoadCompanyList, here through
            // parameters, so the year list only contains years of the licensed company.
            if (LicenseSetting.Default.AppEdition == Edition.Basic &&
                    LicenseSetting.Default.BasicEditionCompanyName.Length > 0)
            {
                sbSql.Append("WHERE ");
                sbSql.AppendLine("(vCompanyName = @vCompanyName) ");
                oCmd.Parameters.Add("@vCompanyName", SqlDbType.NVarChar, 255).Value = LicenseSetting.Default.BasicEditionCompanyName;

                sbSql.AppendLine("  AND (vCompanyID = @vCompanyID) ");
                oCmd.Parameters.Add("@vCompanyID", SqlDbType.NVarChar, 255).Value = LicenseSetting.Default.BasicEditionCompanyID;
            }

            string sSql = sbSql.ToString();
            oCmd.CommandText = sSql;

            DataTable dtToReturn;
            using (DBH oDbh = new DBH("Catalog Connection", _sCatalogDBConnectionString, true))
            {
                _sHostName = oDbh.Host;

                dtToReturn = oDbh.GetInitedDataTableObject(oCmd, true);
            }

            e.Result = dtToReturn;
        }

        private void bgwLoadFinancialYearList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Runs before the error check, so the host label is updated even after a failure;
                // it shows Unknown if the worker never set a host.
                lblServerName.Text = string.IsNullOrEmpty(_sHostName) ? "Unknown" : _sHostName;

                // Re-enabling tlpBase here also undoes the disable done before a catalog refresh
                // or rebuild, because those completion handlers start this load.
                tlpBase.Enabled = true;
                panTopNav.Enabled = true;
                vdgvCompany.Focus();

                // On error the year combo keeps its previous items and the company list is not
                // reloaded.
                if (e.Error != null)
                {
                    Application.UseWaitCursor = false;
                    Msg.ShowError(e.Error.Message);

                    StringBuilder sbLog = new StringBuilder(e.Error.Message);

                    if (e.Error.InnerException != null)
                    {
                        sbLog.AppendLine();
                        sbLog.AppendLine(e.Error.InnerException.Message);
                    }
                    Program.LogEvent(sbLog.ToString(), REventType.iTError,MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);
                    
                    return;
                }

                DataTable dtCompanyList = e.Result as DataTable;
                // All is re-inserted at index 0, which every SelectedIndex > 0 test relies on to
                // mean a specific year.
                cmbFinancialYear.Items.Clear();
                cmbFinancialYear.Items.Add("All");

                if (dtCompanyList != null)
                {
                    foreach (DataRow drFinancialYear in dtCompanyList.Rows)
                        cmbFinancialYear.Items.Add(drFinancialYear[0].ToString());
                }

                // Example: with All and two stored years in the list, a saved value equal to the
                // second year selects index 2. A saved value that is no longer in the list selects
                // All.
                string sLastFinancialYear = GetLastFinancialYear();

                if (sLastFinancialYear.Length == 0)
                    cmbFinancialYear.SelectedIndex = 0;
                else
                {
                    int iIndex = cmbFinancialYear.Items.IndexOf(sLastFinancialYear);
                    if (iIndex >= 0)
                        cmbFinancialYear.SelectedIndex = iIndex;
                    else
                        cmbFinancialYear.SelectedIndex = 0;
                }

                lblMessage.Text = "Please double click or press Enter on a row to select the Company";

                // No handler on the combo reloads the list when SelectedIndex changes, so the list
                // is loaded here explicitly with the restored year.
                LoadCompanyList(true, cmbFinancialYear.SelectedIndex > 0 ? cmbFinancialYear.Text : string.Empty);
            }
            catch (Exception ex)
            {
                Application.UseWaitCursor = false;
                Msg.ShowError(ex.Message);

                StringBuilder sbLog = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbLog.ToString(), REventType.iTError,MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// DebuggerNonUserCode makes the debugger treat this method as non-user code under Just My
        /// Code, so the exceptions swallowed in the loop do not break into it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void bgwBuildFreshCatalog_DoWork(object sender, DoWorkEventArgs e)
        {
            using (DBH oDbh = new DBH("Catalog Connection", _sCatalogDBConnectionString, true))
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.AppendLine("SELECT NAME");
                sbSql.AppendLine("FROM sys.databases");
                // Only server databases whose names begin with WELMERIO are candidates; an empty
                // result throws, and the completion handler shows that message.
                sbSql.AppendLine("WHERE NAME LIKE N'WELMERIO%'");
                sbSql.AppendLine("ORDER BY NAME");

                string sSql = sbSql.ToString();
                SqlCommand oCmd = new SqlCommand(sSql);

                DataTable dtDatabase = oDbh.GetInitedDataTableObject(oCmd, true);

                if (dtDatabase.Rows.Count == 0)
                    throw new Exception("No WELMERIO database found in the server");

                // Existing backup dates are read before the delete below so they can be copied
                // into the rebuilt rows; without this step every company would lose its last
                // backup date.
                sbSql.Length = 0;
                sbSql.AppendLine("SELECT vDatabaseName,");
                sbSql.AppendLine("       dteLastBackup");
                sbSql.AppendLine("FROM CatalogMaster");
                sbSql.AppendLine("WHERE dteLastBackup IS NOT NULL");
                sbSql.AppendLine("ORDER BY vDatabaseName");

                sSql = sbSql.ToString();
                oCmd.CommandText = sSql;

                DataTable dtCatalog = oDbh.GetInitedDataTableObject(oCmd, true);

                // Every catalog row is removed, hidden ones included. Because rebuilt rows are
                // inserted as enabled, a rebuild also unhides every company.
                oCmd.CommandText = "DELETE FROM CatalogMaster";
                oCmd.ExecuteNonQuery();


                string sDatabaseName;
                string sDBVersion;
                string sFinancialYear;
                string sCompanyName;
                string sCompanyAlias;
                string sCompanyID;

                object dteBackup;

                int iDatabaseRowCount = dtDatabase.Rows.Count;
                for (int iIndex = 0; iIndex < iDatabaseRowCount; iIndex++)
                {
                    // The progress percent is always 1; the handler shows only the text in
                    // UserState.
                    bgwBuildFreshCatalog.ReportProgress(1, string.Format("Processing {0} of {1} Records", iIndex + 1, iDatabaseRowCount));
                    System.Threading.Thread.Sleep(200);    //wait added to prevent UI from freezing for too many rows

                    try
                    {
                        // Parameters are cleared at the start of each pass because the previous
                        // pass left the INSERT parameters on this same command.
                        oCmd.Parameters.Clear();
                        sDatabaseName = dtDatabase.Rows[iIndex][0].ToString();
                        
                        sbSql.Length = 0;
                        sbSql.Append("SELECT vValue FROM [");
                        // A database name cannot be a parameter, so it is placed inside brackets
                        // with ] doubled.
                        sbSql.Append(sDatabaseName.Replace("]", "]]"));
                        sbSql.Append("].[dbo].[Settings] WHERE vKey = @vKey");

                        sSql = sbSql.ToString();
                        oCmd.CommandText = sSql;
                        oCmd.Parameters.Add("@vKey", SqlDbType.NChar, 255);
                        oCmd.Parameters["@vKey"].Value = "DB_VER";

                        object oVal;

                        // A database is skipped when the query reports failure or there is no
                        // DB_VER setting.
                        if (!oDbh.ExecuteScalar(oCmd, true, out oVal) ||
                                                            oVal == null || oVal == DBNull.Value)
                            continue;

                        sDBVersion = oVal.ToString();

                        // Databases newer than the highest supported version are left out. For
                        // example, DB_VER 12 against a highest supported 10 is skipped.
                        if (MyCore.GetInt(sDBVersion) > Program.SupportedDBVersions.Max()) continue;

                        dteBackup = DBNull.Value;

                        // Looks up the preserved backup date in memory; quotes are doubled because
                        // DataTable.Select parses its filter as an expression.
                        DataRow[] drBackupName = dtCatalog.Select("vDatabaseName = '" + sDatabaseName.Replace("'", "''") + "'");
                        if (drBackupName.Length > 0 && drBackupName[0]["dteLastBackup"].ToString().Length > 0)
                        {
                            dteBackup = drBackupName[0]["dteLastBackup"];
                        }

                        // The same command is reused with only @vKey changed; a missing value
                        // falls back to the default text below.
                        oCmd.Parameters["@vKey"].Value = "COMPANY_NAME";
                        oDbh.ExecuteScalar(oCmd, true, out oVal);

                        if (oVal == null || oVal == DBNull.Value)
                            sCompanyName = "Name not Present";
                        else
                            sCompanyName = oVal.ToString();

                        oCmd.Parameters["@vKey"].Value = "CURRENT_FINANCIAL_YEAR";
                        oDbh.ExecuteScalar(oCmd, true, out oVal);

                        if (oVal == null || oVal == DBNull.Value)
                            sFinancialYear = "Not Present";
                        else
                            sFinancialYear = oVal.ToString();

                        oCmd.Parameters["@vKey"].Value = "COMPANY_ID";
                        oDbh.ExecuteScalar(oCmd, true, out oVal);

                        // Without COMPANY_ID, the ID is derived from the company name by
                        // SDCUtil.GetUpperCaseAlphaOnly. Without COMPANY_ALIAS, the alias is
                        // MyCore.SubString with 3 applied to that same derived text.
                        if (oVal == null || oVal == DBNull.Value)
                            sCompanyID = SDCUtil.GetUpperCaseAlphaOnly(sCompanyName);
                        else
                            sCompanyID = oVal.ToString();

                        oCmd.Parameters["@vKey"].Value = "COMPANY_ALIAS";
                        oDbh.ExecuteScalar(oCmd, true, out oVal);

                        if (oVal == null || oVal == DBNull.Value)
                            sCompanyAlias = MyCore.SubString(SDCUtil.GetUpperCaseAlphaOnly(sCompanyName), 3);
                        else
                            sCompanyAlias = oVal.ToString();

                        sbSql.Length = 0;
                        sbSql.AppendLine("INSERT INTO CatalogMaster (");
                        sbSql.AppendLine("   vDatabaseName,");
                        sbSql.AppendLine("   vDBVer,");
                        sbSql.AppendLine("   vCompanyID,");
                        sbSql.AppendLine("   vCompanyName,");
                        sbSql.AppendLine("   vCompanyAlias,");
                        sbSql.AppendLine("   vFinancialYear,");
                        sbSql.AppendLine("   bolEnableSelection,");
                        sbSql.AppendLine("   dteLastBackup");            
                        sbSql.AppendLine("   )");
                        sbSql.AppendLine("VALUES (");
                        sbSql.AppendLine("   @vDatabaseName,");
                        sbSql.AppendLine("   @vDBVer,");
                        sbSql.AppendLine("   @vCompanyID,");
                        sbSql.AppendLine("   @vCompanyName,");
                        sbSql.AppendLine("   @vCompanyAlias,");
                        sbSql.AppendLine("   @vFinancialYear,");
                        sbSql.AppendLine("   @bolEnableSelection,");
                        sbSql.AppendLine("   @dteLastBackup");
                        sbSql.AppendLine("   )");

                        oCmd.CommandText = sbSql.ToString();

                        oCmd.Parameters.Clear();
                        oCmd.Parameters.Add("@vDatabaseName", SqlDbType.NVarChar, 50).Value = sDatabaseName;
                        oCmd.Parameters.Add("@vDBVer", SqlDbType.NVarChar, 50).Value = sDBVersion;
                        oCmd.Parameters.Add("@vCompanyID", SqlDbType.NVarChar, 255).Value = sCompanyID;
                        oCmd.Parameters.Add("@vCompanyName", SqlDbType.NVarChar, 255).Value = sCompanyName;
                        oCmd.Parameters.Add("@vCompanyAlias", SqlDbType.NVarChar, 100).Value = sCompanyAlias;
                        oCmd.Parameters.Add("@vFinancialYear", SqlDbType.NVarChar, 15).Value = sFinancialYear;
                        // Every rebuilt row starts enabled.
                        oCmd.Parameters.Add("@bolEnableSelection", SqlDbType.Bit).Value = true;
                        oCmd.Parameters.Add("@dteLastBackup", SqlDbType.SmallDateTime).Value = dteBackup;

                        oDbh.ExecuteNonQuery(oCmd, true);
                    }
                    catch
                    {
                        //Databases that cannot be read are skipped silently
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread, so the label can be updated from the progress text.
        /// </summary>
        private void bgwBuildFreshCatalog_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblMessage.Text = e.UserState.ToString();
        }

        private void bgwBuildFreshCatalog_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Called before the error check, so the controls disabled before the rebuild are
            // re-enabled on both success and failure.
            ReloadFinancialYearListWithCatalog();

            if (e.Error != null)
            {
                Msg.ShowError(e.Error.Message);
                return;
            }

            Msg.ShowInfo("Company catalog rebuilt successfully");
            vdgvCompany.Select();
        }

        /// <summary>
        /// Unlike the rebuild, this pass only updates rows already in the catalog. Databases
        /// missing from the catalog are never added, and the backup date and visibility flag keep
        /// their values.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void bgwUpdateCatalog_DoWork(object sender, DoWorkEventArgs e)
        {
            using (DBH oDbh = new DBH("Catalog Connection", _sCatalogDBConnectionString, true))
            {
                StringBuilder sbSql = new StringBuilder("SELECT vDatabaseName FROM CatalogMaster ORDER BY vDatabaseName");
                SqlCommand oCmd = new SqlCommand(sbSql.ToString());

                DataTable dtDatabase = oDbh.GetInitedDataTableObject(oCmd, true);

                // An empty catalog stops the refresh with an error, since only a rebuild adds
                // rows.
                if (dtDatabase.Rows.Count == 0)
                    throw new Exception("No WELMERIO database found in the current catalog");

                // Declared outside the loop's try so the catch blocks can use the name of the
                // database that failed.
                string sDatabaseName = "";
                string sDBVersion;
                string sFinancialYear;
                string sCompanyName;
                string sCompanyAlias;
                string sCompanyID;

                int iDatabaseRowCount = dtDatabase.Rows.Count;
                for (int iIndex = 0; iIndex < iDatabaseRowCount; iIndex++)
                {
                    bgwUpdateCatalog.ReportProgress(1, string.Format("Processing {0} of {1} Records", iIndex + 1, iDatabaseRowCount));
                    System.Threading.Thread.Sleep(200);    //wait added to prevent UI from freezing for too many rows

                    try
                    {
                        sDatabaseName = dtDatabase.Rows[iIndex][0].ToString();

                        sbSql.Length = 0;
                        sbSql.Append("SELECT vValue FROM [");
                        sbSql.Append(sDatabaseName.Replace("]", "]]"));
                        sbSql.Append("].[dbo].[Settings] WHERE vKey = @vKey");

                        oCmd.Parameters.Clear();
                        oCmd.CommandText = sbSql.ToString();
                        oCmd.Parameters.Add("@vKey", SqlDbType.NChar, 255);
                        oCmd.Parameters["@vKey"].Value = "DB_VER";

                        object oVal;

                        if (!oDbh.ExecuteScalar(oCmd, true, out oVal) ||
                                                            oVal == null || oVal == DBNull.Value)
                            continue;

                        sDBVersion = oVal.ToString();

                        // A database that is too new keeps its existing catalog row unchanged; it
                        // is not deleted.
                        if (MyCore.GetInt(sDBVersion) > Program.SupportedDBVersions.Max()) continue;

                        oCmd.Parameters["@vKey"].Value = "COMPANY_NAME";

                        oDbh.ExecuteScalar(oCmd, true, out oVal);
                        
                        if (oVal == null || oVal == DBNull.Value)
                            sCompanyName = "Name not Present";
                        else
                            sCompanyName = oVal.ToString();

                        oCmd.Parameters["@vKey"].Value = "CURRENT_FINANCIAL_YEAR";
                        oDbh.ExecuteScalar(oCmd, true, out oVal);

                        if (oVal == null || oVal == DBNull.Value)
                            sFinancialYear = "Not Present";
                        else
                            sFinancialYear = oVal.ToString();

                        oCmd.Parameters["@vKey"].Value = "COMPANY_ID";
                        oDbh.ExecuteScalar(oCmd, true, out oVal);

                        if (oVal == null || oVal == DBNull.Value)
                            sCompanyID = SDCUtil.GetUpperCaseAlphaOnly(sCompanyName);
                        else
                            sCompanyID = oVal.ToString();


                        oCmd.Parameters["@vKey"].Value = "COMPANY_ALIAS";

                        oDbh.ExecuteScalar(oCmd, true, out oVal);

                        if (oVal == null || oVal == DBNull.Value)
                            sCompanyAlias = MyCore.SubString(SDCUtil.GetUpperCaseAlphaOnly(sCompanyName), 3);
                        else
                            sCompanyAlias = oVal.ToString();



                        // Matches on vDatabaseName; dteLastBackup and bolEnableSelection are not
                        // in the SET list.
                        sbSql.Length = 0;
                        sbSql.AppendLine("UPDATE CatalogMaster");
                        sbSql.AppendLine("   SET vDBVer = @vDBVer,");
                        sbSql.AppendLine("       vCompanyID = @vCompanyID,");
                        sbSql.AppendLine("       vCompanyName = @vCompanyName,");
                        sbSql.AppendLine("       vCompanyAlias = @vCompanyAlias,");
                        sbSql.AppendLine("       vFinancialYear = @vFinancialYear");
                        sbSql.AppendLine(" WHERE vDatabaseName = @vDatabaseName");

                        oCmd.CommandText = sbSql.ToString();

                        oCmd.Parameters.Clear();
                        oCmd.Parameters.Add("@vDBVer", SqlDbType.NVarChar, 50).Value = sDBVersion;
                        oCmd.Parameters.Add("@vCompanyID", SqlDbType.NVarChar, 255).Value = sCompanyID;
                        oCmd.Parameters.Add("@vCompanyName", SqlDbType.NVarChar, 255).Value = sCompanyName;
                        oCmd.Parameters.Add("@vCompanyAlias", SqlDbType.NVarChar, 100).Value = sCompanyAlias;
                        oCmd.Parameters.Add("@vFinancialYear", SqlDbType.NVarChar, 15).Value = sFinancialYear;
                        oCmd.Parameters.Add("@vDatabaseName", SqlDbType.NVarChar, 50).Value = sDatabaseName;

                        oDbh.ExecuteNonQuery(oCmd, true);
                    }
                    catch (DBLibSqlException ex)
                    {
                        // When a catalogued database has no Settings table, its catalog row is
                        // deleted; the check relies on the server's error text containing that
                        // database name. Other DBLibSqlException cases are swallowed, like those
                        // in the general catch below.
                        if (ex.InnerException != null &&
                            ex.InnerException.Message.Contains("Invalid object name '" + sDatabaseName + ".dbo.Settings"))
                        {
                            //Delete non-matching catalog record
                            oCmd.CommandText = "DELETE FROM CatalogMaster WHERE vDatabaseName = @vDatabaseName";
                            oCmd.Parameters.Clear();
                            oCmd.Parameters.Add("@vDatabaseName", SqlDbType.NVarChar, 50).Value = sDatabaseName;
                            oDbh.ExecuteNonQuery(oCmd, false);
                        }
                    }
                    catch
                    {
                        //Databases that cannot be read are skipped silently
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread and shows the progress text sent by the refresh loop.
        /// </summary>
        private void bgwUpdateCatalog_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblMessage.Text = e.UserState.ToString();
        }

        private void bgwUpdateCatalog_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // As with the rebuild, the year-list reload re-enables the controls whether or not the
            // refresh failed.
            ReloadFinancialYearListWithCatalog();

            if (e.Error != null)
            {
                Msg.ShowError(e.Error.Message);
                return;
            }

            Msg.ShowInfo("Catalog refreshed successfully");
            vdgvCompany.Select();
        }

        #endregion

        #endregion

       

        /// <summary>
        /// Runs each time the menu opens, so the toggle item's text follows the current row's
        /// Visible column at that moment; mnuShowHide_Click depends on these exact texts.
        /// </summary>
        private void ctxMnu_Opening(object sender, CancelEventArgs e)
        {
            //if no company is selected, don't show the hide/unhide option
            if (string.IsNullOrEmpty(vdgvCompany.GetCurrentRowCellText(GridIndex.CompName)))
            {
                mnuShowHide.Visible = false;
                return;
            }

            // A true Visible value offers Hide; any other value offers Unhide.
            if (MyCore.GetBool(vdgvCompany.GetCurrentRowCellText(GridIndex.Visible)))
            {
                mnuShowHide.Text = "Hide Selected Company";
            }
            else
            {
                mnuShowHide.Text = "Unhide Selected Company";
            }

            mnuShowHide.Visible = true;
        }

       

       

       #region Context Menu Event
       private void mnuShowHide_Click(object sender, EventArgs e)
       {
           //if no company is selected, do nothing
           if (string.IsNullOrEmpty(vdgvCompany.GetCurrentRowCellText(GridIndex.CompName)))
           {
               return;
           }

           // The action is chosen by the text set in ctxMnu_Opening; the designer text Show/Hide
           // Selected matches neither branch.
           if (mnuShowHide.Text == "Hide Selected Company")
           {
               if (Msg.AskQuestion("Are you sure to hide the selected company?", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
               {
                   return;
               }
               // Passing false clears bolEnableSelection for the row's database.
               ChangeHiddenStateSelectedCompany(false);
           }
           else if (mnuShowHide.Text == "Unhide Selected Company")
           {
               if (Msg.AskQuestion("Are you sure to unhide the selected company permanently?", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
               {
                   return;
               }
               ChangeHiddenStateSelectedCompany(true);
           }
       }

       private void mnuShowHidden_Click(object sender, EventArgs e)
       {
           // Lists hidden and enabled companies together for the current year filter; Reload List
           // returns to enabled companies only.
           LoadCompanyList(false, cmbFinancialYear.SelectedIndex > 0 ? cmbFinancialYear.Text : string.Empty);
       }

       #endregion

       private void mnuReloadList_Click(object sender, EventArgs e)
       {
           // Routes through cmdReloadList_Click. Button.PerformClick raises Click only when the
           // button can be selected, so this does nothing while the nav panel is disabled during a
           // load.
           cmdReloadList.PerformClick();
       }

       
    }
}
