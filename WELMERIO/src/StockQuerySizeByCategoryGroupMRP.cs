/*
 * A stock query screen that collects filters into a ReportParamData, builds one SQL aggregate
 * query from them, and shows the result as a size-by-MRP grid or hands the same query text to a
 * cross-tab Crystal report. The add buttons and link labels edit the filter lists in _repParam,
 * and ValidateInputInitParam copies date, location and suppress type into it just before a query
 * is built. RefreshGrid starts bgwReportProcess, whose DoWork runs the SQL and pivots the rows
 * into one block per category and group, and RunWorkerCompleted binds the block table to
 * dgvResult. _dbh must be created in Form_Load before any list or query method runs, and it is
 * disposed in Form_Closed. _bolRequireGridRefrehBeforeCrystalLoad records whether the grid still
 * matches the filters.
 */
#region Using directives
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using CrystalDecisions.CrystalReports.Engine;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.CReports.Stock;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;
using System.Data.SqlClient;
using CrystalDecisions.Shared;

#endregion

namespace WELMERIO.Forms
{
    public partial class StockQuerySizeByCategoryGroupMRP : FormExtended
    {
        #region Local var decl.

        /// <summary>
        /// Bound to cmbMRPFilterType through Enum.GetValues, so Value is index 0. Value keeps any
        /// number of exact MRPs (IN or =), Range keeps two bounds (BETWEEN), and Above and Below
        /// keep one bound (&gt; or &lt;).
        /// </summary>
        public enum MRPFilterType { Value, Range, Above, Below };

        /// <summary>
        /// Bound to cmbSuppress. Each member names the balances removed by the HAVING clause in
        /// GetPrimaryDataCacheSQL: Zero drops a rounded sum of 0, Negative keeps &gt;= 0,
        /// NegativeWithZero keeps &gt; 0, Positive keeps &lt;= 0, PositiveWithZero keeps &lt; 0,
        /// and None adds no HAVING clause.
        /// </summary>
        public enum SupressBalanceType { None, Zero, Negative, NegativeWithZero, Positive, PositiveWithZero }

        /// <summary>
        /// Null until Form_Load creates it. The Init*List methods, the background worker and the
        /// cross-tab path all go through it, and Form_Closed disposes it.
        /// </summary>
        private DBH _dbh = null;

        /// <summary>
        /// Shared filter state. UI handlers write it on the UI thread, and GetPrimaryDataCacheSQL
        /// reads it both there and on the worker thread. RefreshGrid refuses to start while the
        /// worker is busy, and the form disables itself during a run, so the two threads do not use
        /// it at the same time.
        /// </summary>
        private ReportParamData _repParam = null;

        /// <summary>
        /// Set true by every filter change and by RefreshGrid. Only a worker run that finishes
        /// without error sets it false. The portrait and landscape handlers read it to decide
        /// whether to reload.
        /// </summary>
        private bool _bolRequireGridRefrehBeforeCrystalLoad = true;

        #endregion

        #region Constructor

        /// <summary>
        /// _repParam is created here rather than in Form_Load because binding cmbMRPFilterType in
        /// Form_Load fires SetMRPFilterInputControl, which already writes to it.
        /// </summary>
        public StockQuerySizeByCategoryGroupMRP()
        {
            InitializeComponent();
            _repParam = new ReportParamData();
        }

        #endregion

        #region Local private functions and types

        /// <summary>
        /// Plain holder for the current filters. The list properties have no setter, so callers
        /// change the lists in place. ListViewerDialog is given these same list objects, and the
        /// link handlers recount them after the dialog closes with OK.
        /// </summary>
        private class ReportParamData
        {
            private DateTime _dteReportDate;
            private long _iLocationID;
            /// <summary>
            /// Category and Group hold MyItem entries, and MRP holds boxed doubles. Size, Note and
            /// Tag hold trimmed strings. GetPrimaryDataCacheSQL casts Category and Group entries to
            /// MyItem, so any other type in those lists would throw there.
            /// </summary>
            private List<object> _lstCategory;
            private List<object> _lstGroup;
            private List<object> _lstMRP;
            private List<object> _lstSize;
            private List<object> _lstNote;
            private List<object> _lstTag;
            private MRPFilterType _mrpFilterType;
            private SupressBalanceType _suppressBalanceType;

            /// <summary>
            /// The defaults mean "no filter": -1 for location is skipped by the LocationID &gt;= 0
            /// check, and empty lists add no condition. Suppress None adds no HAVING clause.
            /// </summary>
            public ReportParamData()
            {
                _dteReportDate = DateTime.Today;
                _iLocationID = -1;
                _lstCategory = new List<object>();
                _lstGroup = new List<object>();
                _lstMRP = new List<object>();
                _lstSize = new List<object>();
                _lstNote = new List<object>();
                _lstTag = new List<object>();
                _mrpFilterType = MRPFilterType.Value;
                _suppressBalanceType = SupressBalanceType.None;
            }

            public DateTime ReportDate
            {
                get { return _dteReportDate; }
                set { _dteReportDate = value; }
            }

            public long LocationID
            {
                get { return _iLocationID; }
                set { _iLocationID = value; }
            }

            public List<object> Category
            {
                get { return _lstCategory; }
            }

            public List<object> Group
            {
                get { return _lstGroup; }
            }

            public List<object> MRP
            {
                get { return _lstMRP; }
            }

            public List<object> Size
            {
                get { return _lstSize; }
            }

            public List<object> Note
            {
                get { return _lstNote; }
            }

            public List<object> Tag
            {
                get { return _lstTag; }
            }

            public MRPFilterType MRPValueFilterType
            {
                get { return _mrpFilterType; }
                set { _mrpFilterType = value; }
            }

            public SupressBalanceType BalanceSupressType
            {
                get { return _suppressBalanceType; }
                set { _suppressBalanceType = value; }
            }
        }

        #endregion

        #region Local private methods

        /// <summary>
        /// Limits the As On picker to the company's current financial year and starts it on a date
        /// inside that year. The bounds are set before Value so that the start date is checked
        /// against this year's range.
        /// </summary>
        private void InitDateControl()
        {
            DateTime firstDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
            DateTime lastDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
            dtpAsOn.MinDate = firstDate;
            dtpAsOn.MaxDate = lastDate;

            dtpAsOn.Value = SettingUtility.GetValidDateInCurrentFinancialYearForToday();
        }

        /// <summary>
        /// The list starts with "All Locations" carrying -1, which GetPrimaryDataCacheSQL treats as
        /// no location filter. The query adds a row for the default store name with ID 0, and 0
        /// matches the ISNULL(iLocationID, 0) used in the stock query, so stock rows without a
        /// location are reported under that store. UNION also removes exact duplicate rows, and no
        /// ORDER BY is given.
        /// </summary>
        private void InitLocationList()
        {
            cmbLocation.Items.Clear();

            MyItem item = new MyItem("All Locations", -1);
            cmbLocation.Items.Add(item);
            // Selecting index 0 fires Control_ValueChanged, which only marks the grid as stale.
            // The selection is made before the database query, so the first item stays selected
            // even if the query throws.
            cmbLocation.SelectedIndex = 0;

            StringBuilder sSQL = new StringBuilder();
            sSQL.AppendLine("SELECT vLocationName, iLocationID FROM Location");
            sSQL.AppendLine("UNION ");
            sSQL.AppendLine("SELECT @DefaultStore, 0");

            SqlCommand cmd = new SqlCommand(sSQL.ToString());
            cmd.Parameters.Add("@DefaultStore", SqlDbType.NVarChar).Value = CachedCompanySetting.Default.DefaultStoreLocationName;
            DataTable dt = _dbh.GetInitedDataTableObject(cmd, true);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                item = new MyItem(dt.Rows[i][0].ToString(), Convert.ToInt64(dt.Rows[i][1]));
                cmbLocation.Items.Add(item);
            }
        }

        /// <summary>
        /// Fills the Category combo from SGroup, ordered by name. The leading "Any Value" item with
        /// code 0 is not a filter value: cmdCategory_Click treats it as a command that clears every
        /// chosen category.
        /// </summary>
        private void InitCategoryList()
        {
            cmbCategory.Items.Clear();

            MyItem item = new MyItem("Any Value", 0);
            cmbCategory.Items.Add(item);

            StringBuilder sSQL = new StringBuilder();
            sSQL.AppendLine("SELECT vSGroupName,");
            sSQL.AppendLine("       iSGroupCode");
            sSQL.AppendLine("FROM SGroup");
            sSQL.AppendLine("ORDER BY vSGroupName;");

            SqlCommand cmd = new SqlCommand(sSQL.ToString());
            DataTable dt = _dbh.GetInitedDataTableObject(cmd, true);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                item = new MyItem(dt.Rows[i][0].ToString(), Convert.ToInt64(dt.Rows[i][1]));
                cmbCategory.Items.Add(item);
            }
        }

        /// <summary>
        /// Same pattern as InitCategoryList, but over PGroup for the Group combo. Code 0 ("Any
        /// Value") clears the chosen groups.
        /// </summary>
        private void InitGroupList()
        {
            cmbGroup.Items.Clear();

            MyItem item = new MyItem("Any Value", 0);
            cmbGroup.Items.Add(item);

            StringBuilder sSQL = new StringBuilder();
            sSQL.AppendLine("SELECT vPGroupName,");
            sSQL.AppendLine("       iPGroupCode");
            sSQL.AppendLine("FROM PGroup");
            sSQL.AppendLine("ORDER BY vPGroupName;");

            SqlCommand cmd = new SqlCommand(sSQL.ToString());
            DataTable dt = _dbh.GetInitedDataTableObject(cmd, true);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                item = new MyItem(dt.Rows[i][0].ToString(), Convert.ToInt64(dt.Rows[i][1]));
                cmbGroup.Items.Add(item);
            }
        }

        /// <summary>
        /// Runs before every query. A Range filter with exactly one stored MRP is rejected; zero
        /// stored values is accepted and means no MRP filter. Location, date and suppress type are
        /// copied into _repParam only after every check passes, so a failed validation leaves the
        /// previous values in place.
        /// </summary>
        private bool ValidateInputInitParam()
        {
            if (_repParam.MRPValueFilterType == MRPFilterType.Range && _repParam.MRP.Count == 1)
            {
                Msg.ShowWarning("Please enter two MRP when MRP search type is " + MRPFilterType.Range.ToString());
                cmbMRPFilterType.SelectedItem = MRPFilterType.Range;
                numMRP.Select();
                return false;
            }

            MyItem location = cmbLocation.SelectedItem as MyItem;
            if (location == null)
            {
                Msg.ShowWarning("Please select a location");
                cmbLocation.Select();
                return false;
            }

            if (cmbSuppress.SelectedIndex < 0)
            {
                Msg.ShowWarning("Please select a balance suppress type");
                cmbSuppress.Select();
                return false;
            }

            _repParam.LocationID = location.MyLong;
            _repParam.ReportDate = dtpAsOn.Value;
            // cmbSuppress is bound to the enum value array, so SelectedValue is the boxed enum
            // member and the cast is direct.
            _repParam.BalanceSupressType = (SupressBalanceType)cmbSuppress.SelectedValue;

            return true;
        }

        /// <summary>
        /// Does nothing while a load is running or if validation fails. Otherwise it disables the
        /// form, shows the loader and starts the worker. bgwReportProcess_RunWorkerCompleted
        /// re-enables the form and hides the loader on both success and failure.
        /// </summary>
        private void RefreshGrid()
        {
            if (bgwReportProcess.IsBusy || !ValidateInputInitParam())
            {
                return;
            }

            SetFormNativeEnableState(false);

            // Unbinding first keeps the old rows from showing while the new query runs.
            dgvResult.DataSource = null;

            // Set again here so that a load that later fails still leaves the grid marked as
            // stale.
            _bolRequireGridRefrehBeforeCrystalLoad = true;

            ldrProgress.Visible = true;

            bgwReportProcess.RunWorkerAsync();
        }

        /// <summary>
        /// Builds the StockParticularsWithSize report from the DataTable already bound to the grid,
        /// not from a new query, so it shows whatever the last completed load produced. The header
        /// line joins the two address lines with ", " when both are non-empty: "A" and "B" give "A,
        /// B", and an empty first line gives the second line alone.
        /// </summary>
        private void LoadCrystalReportNormal()
        {
            try
            {
                Program.MDI.SetProgressMsg("Loading Crystal Report please wait...", true);
                Cursor.Current = Cursors.WaitCursor;

                DataTable dtoIn = dgvResult.DataSource as DataTable;
                // A grid that was never loaded, or that is cleared while a load runs, has no
                // DataTable, so this case warns and returns. The finally block still restores the
                // status text and the cursor.
                if (dtoIn == null || dtoIn.Rows.Count == 0)
                {
                    Msg.ShowWarning("No data found to load");
                    return;
                }

                ReportClass oRep = new StockParticularsWithSize();
                oRep.SetDataSource(dtoIn);
                if (oRep == null)
                {
                    return;
                }

                string sCompanyName = CachedCompanySetting.Default.CompanyName;

                oRep.SetParameterValue("bolShowOutwardLtr", false);

                ((TextObject)oRep.ReportDefinition.ReportObjects["txtCompanyName"]).Text = sCompanyName;
                ((TextObject)oRep.ReportDefinition.ReportObjects["txtParticulars"]).Text = "Group";

                string sReportName = CachedCompanySetting.Default.AddressLine1.Trim();
                if (sReportName.Length > 0)
                {
                    string sDetail = CachedCompanySetting.Default.AddressLine2.Trim();
                    if (sDetail.Length > 0)
                    {
                        sReportName = sReportName + ", " + sDetail;
                    }
                }
                else
                {
                    sReportName = CachedCompanySetting.Default.AddressLine2.Trim();
                }

                ((TextObject)oRep.ReportDefinition.ReportObjects["txtReportName"]).Text = sReportName;
                ((TextObject)oRep.ReportDefinition.ReportObjects["txtApplication"]).Text = Program.AppShortName + " v" + Program.Version;

                // Places the closing caption and value 60 report units to the right of the outward
                // caption's right edge. For example, Left 1000 and Width 800 give x = 1860.
                ReportObject report = oRep.ReportDefinition.ReportObjects["txtOutward"];
                int x = report.Left + report.Width + 60;

                oRep.ReportDefinition.ReportObjects["txtClosing"].Left = x;
                oRep.ReportDefinition.ReportObjects["dClosing1"].Left = x;

                new CrystalReportViewerForm() { CrptViewer = { ReportSource = oRep } }.Show();
            }
            catch (Exception objExp)
            {
                // A failure disables the Load button, shows the message, and logs it with any
                // inner exception message on a second line.
                cmdRefresh.Enabled = false;
                StringBuilder sbMsg = new StringBuilder(objExp.Message);

                Msg.ShowError(objExp.Message);
                if (objExp.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(objExp.InnerException.Message);
                }

                Program.LogEvent(sbMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Does not use the grid. It passes the SQL text built from the current _repParam to the
        /// report's SQLParam parameter, sets three header parameters with the date as dd/MM/yyyy,
        /// and applies the database login settings so that the report can run the query itself.
        /// </summary>
        private void LoadCrystalReportCrossTab()
        {
            try
            {
                Program.MDI.SetProgressMsg("Loading Crystal Report please wait...", true);
                Cursor.Current = Cursors.WaitCursor;

                ReportClass oRep = new StockCrossTabSizeByCategoryGroupMRP();
                // The caller runs ValidateInputInitParam first, so the date, location and suppress
                // type in this SQL are the ones currently on screen.
                string sSql = GetPrimaryDataCacheSQL();
                oRep.SetParameterValue("SQLParam", sSql);
                oRep.SetParameterValue("@Header1", CachedCompanySetting.Default.CompanyName);
                oRep.SetParameterValue("@Header2", "Stock Report - Size by Category Group MRP");
                oRep.SetParameterValue("@Header3", "as on " + _repParam.ReportDate.ToString("dd/MM/yyyy"));

                WELMERIO.Core.Util.PrintSupport.ReportCaller.CrystalReportDBLoginSetting(oRep);

                new CrystalReportViewerForm() { CrptViewer = { ReportSource = oRep } }.Show();
            }
            catch (Exception objExp)
            {
                cmdRefresh.Enabled = false;
                StringBuilder sbMsg = new StringBuilder(objExp.Message);

                Msg.ShowError(objExp.Message);
                if (objExp.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(objExp.InnerException.Message);
                }

                Program.LogEvent(sbMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Set link label text based on count
        /// </summary>
        private void SetLinkLabelText(int count, LinkLabelExtended lnk)
        {
            // Shows the number of stored filter values: 1 gives "1 value", 3 gives "3 values", and
            // 0 gives "Any Value". Every call also marks the grid as stale, because it is only
            // called after a filter list may have changed.
            if (count == 1)
            {
                lnk.Text = count + " value";
            }
            else if (count > 1)
            {
                lnk.Text = count + " values";
            }
            else
            {
                lnk.Text = "Any Value";
            }

            _bolRequireGridRefrehBeforeCrystalLoad = true;
        }

        /// <summary>
        /// Index 0 and no selection (-1) both mean Value, so SelectedValue is read only when a
        /// later entry is selected. Changing the type clears the stored MRPs, because a value kept
        /// under one type would mean something else under another. For example, a bound stored
        /// under Above would become an equality test under Value.
        /// </summary>
        private void SetMRPFilterInputControl()
        {
            MRPFilterType filter = MRPFilterType.Value;
            if (cmbMRPFilterType.SelectedIndex > 0)
            {
                filter = (MRPFilterType)cmbMRPFilterType.SelectedValue;
            }

            if (filter == MRPFilterType.Range)
            {
                lblMRPTo.Visible = true;
                numMRP2.Visible = true;
            }
            else
            {
                lblMRPTo.Visible = false;
                numMRP2.Visible = false;
            }

            _repParam.MRPValueFilterType = filter;
            _repParam.MRP.Clear();
            SetLinkLabelText(_repParam.MRP.Count, lnkMRP);
        }

        /// <summary>
        /// Sums item quantity per category, group, MRP and size, rounded to 3 decimals. Opening
        /// balances are unioned with transactions, joined to Items, PGroup and SGroup, and filtered
        /// by date, location, the filter lists and the suppress type. Filter values are written
        /// into the SQL text itself, because LoadCrystalReportCrossTab passes the finished string
        /// to the report as a single parameter.
        /// </summary>
        private string GetPrimaryDataCacheSQL()
        {
            StringBuilder sSB = new StringBuilder();
            sSB.AppendLine("SELECT C.vSGroupName AS Category,");
            sSB.AppendLine("       G.vPGroupName AS [Group],");
            sSB.AppendLine("       I.dItemMRP AS MRP,");
            sSB.AppendLine("       I.vItemSize AS Size,");
            sSB.AppendLine("       ROUND(SUM(T.dQtyPU), 3) AS Quantity");
            sSB.AppendLine("FROM PGroup AS G");
            sSB.AppendLine("     INNER JOIN Items AS I ON G.iPGroupCode = I.iPGroupCode");
            sSB.AppendLine("     INNER JOIN SGroup AS C ON I.iSGroupCode = C.iSGroupCode");
            sSB.AppendLine("     INNER JOIN");
            sSB.AppendLine("(");
            sSB.AppendLine("    SELECT ISNULL(iLocationID, 0) AS iLocationID,");
            sSB.AppendLine("           iItemCode,");
            // Opening rows get the first day of the financial year as their date, so they pass the
            // date filter for any As On date inside the year.
            sSB.AppendFormat("           CONVERT( SMALLDATETIME, '{0}') AS dteTranDate, \r\n", DateUtil.GetSQLFormattedDate(CachedCompanySetting.Default.GetFirstDateOfFinancialYear()));
            sSB.AppendLine("           dQtyPU");
            sSB.AppendLine("    FROM ItemOpening");
            sSB.AppendLine("    UNION ALL");
            sSB.AppendLine("    SELECT ISNULL(iLocationID, 0) AS iLocationID,");
            sSB.AppendLine("           iItemCode,");
            sSB.AppendLine("           dteTranDate,");
            sSB.AppendLine("           dQtyPU");
            sSB.AppendLine("    FROM ItemTransaction");
            sSB.AppendLine(") AS T ON I.iItemCode = T.iItemCode");
            // Compares against the day after the report date so that the whole report day is
            // included. An As On of the 10th keeps a transaction stamped 18:00 on the 10th,
            // because it is earlier than the 11th.
            sSB.AppendFormat("WHERE T.dteTranDate < CONVERT( SMALLDATETIME, '{0}') \r\n", DateUtil.GetSQLFormattedDate(_repParam.ReportDate.AddDays(1)));

            // -1 ("All Locations") adds no condition. 0 matches both rows stored with location 0
            // and rows with a null location, because of the ISNULL in the subquery.
            if (_repParam.LocationID >= 0)
            {
                sSB.AppendFormat("      AND T.iLocationID = {0} \r\n", _repParam.LocationID);
            }

            // One group gives "=" and several give an IN list. For example, codes 4 and 7 give
            // "IN(4, 7)". The codes are MyItem longs, written as numbers.
            if (_repParam.Group.Count == 1)
            {
                sSB.Append("      AND I.iPGroupCode = ");
                sSB.Append(((MyItem)_repParam.Group[0]).MyLong);
                sSB.AppendLine();
            }
            else if (_repParam.Group.Count > 0)
            {
                sSB.Append("      AND I.iPGroupCode IN(");
                sSB.Append(((MyItem)_repParam.Group[0]).MyLong);
                for (int i = 1; i < _repParam.Group.Count; i++)
                {
                    sSB.Append(", ");
                    sSB.Append(((MyItem)_repParam.Group[i]).MyLong);
                }

                sSB.AppendLine(")");
            }

            // Same pattern as the group filter, applied to the category code column.
            if (_repParam.Category.Count == 1)
            {
                sSB.Append("      AND I.iSGroupCode = ");
                sSB.Append(((MyItem)_repParam.Category[0]).MyLong);
                sSB.AppendLine();
            }
            else if (_repParam.Category.Count > 0)
            {
                sSB.Append("      AND I.iSGroupCode IN(");
                sSB.Append(((MyItem)_repParam.Category[0]).MyLong);
                for (int i = 1; i < _repParam.Category.Count; i++)
                {
                    sSB.Append(", ");
                    sSB.Append(((MyItem)_repParam.Category[i]).MyLong);
                }

                sSB.AppendLine(")");
            }

            // Range needs two stored values and uses them in entry order as BETWEEN bounds, so
            // both ends are included. Several Value entries give IN. One value gives "=", ">" or
            // "<" for Value, Above or Below. A Range with fewer than two values adds no MRP
            // condition.
            if (_repParam.MRP.Count >= 2 && _repParam.MRPValueFilterType == MRPFilterType.Range)
            {
                sSB.Append("      AND I.dItemMRP BETWEEN ");
                sSB.Append(_repParam.MRP[0]);
                sSB.Append(" AND ");
                sSB.Append(_repParam.MRP[1]);
                sSB.AppendLine();
            }
            else if (_repParam.MRP.Count > 1 && _repParam.MRPValueFilterType == MRPFilterType.Value)
            {
                sSB.Append("      AND I.dItemMRP IN(");
                sSB.Append(_repParam.MRP[0]);
                for (int i = 1; i < _repParam.MRP.Count; i++)
                {
                    sSB.Append(", ");
                    sSB.Append(_repParam.MRP[i]);
                }

                sSB.AppendLine(")");
            }
            else if (_repParam.MRP.Count > 0 && _repParam.MRPValueFilterType != MRPFilterType.Range)
            {
                sSB.Append("      AND I.dItemMRP ");

                if (_repParam.MRPValueFilterType == MRPFilterType.Value)
                {
                    sSB.Append("= ");
                }
                else if (_repParam.MRPValueFilterType == MRPFilterType.Above)
                {
                    sSB.Append("> ");
                }
                else if (_repParam.MRPValueFilterType == MRPFilterType.Below)
                {
                    sSB.Append("< ");
                }

                sSB.Append(_repParam.MRP[0]);
                sSB.AppendLine();
            }

            // Size, Note and Tag use N'' literals with single quotes doubled. For example, a size
            // entered as 5'6 becomes N'5''6'. One value gives "=" and several give an IN list.
            if (_repParam.Size.Count == 1)
            {
                sSB.Append("      AND I.vItemSize = N'");
                sSB.Append(_repParam.Size[0].ToString().Replace("'", "''"));
                sSB.AppendLine("'");
            }
            else if (_repParam.Size.Count > 0)
            {
                sSB.Append("      AND I.vItemSize IN(N'");
                sSB.Append(_repParam.Size[0].ToString().Replace("'", "''"));
                sSB.Append("'");
                for (int i = 1; i < _repParam.Size.Count; i++)
                {
                    sSB.Append(", N'");
                    sSB.Append(_repParam.Size[i].ToString().Replace("'", "''"));
                    sSB.Append("'");
                }

                sSB.AppendLine(")");
            }

            if (_repParam.Note.Count == 1)
            {
                sSB.Append("      AND I.vNote = N'");
                sSB.Append(_repParam.Note[0].ToString().Replace("'", "''"));
                sSB.AppendLine("'");
            }
            else if (_repParam.Note.Count > 0)
            {
                sSB.Append("      AND I.vNote IN(N'");
                sSB.Append(_repParam.Note[0].ToString().Replace("'", "''"));
                sSB.Append("'");
                for (int i = 1; i < _repParam.Note.Count; i++)
                {
                    sSB.Append(", N'");
                    sSB.Append(_repParam.Note[i].ToString().Replace("'", "''"));
                    sSB.Append("'");
                }

                sSB.AppendLine(")");
            }

            if (_repParam.Tag.Count == 1)
            {
                sSB.Append("      AND I.vTag = N'");
                sSB.Append(_repParam.Tag[0].ToString().Replace("'", "''"));
                sSB.AppendLine("'");
            }
            else if (_repParam.Tag.Count > 0)
            {
                sSB.Append("      AND I.vTag IN(N'");
                sSB.Append(_repParam.Tag[0].ToString().Replace("'", "''"));
                sSB.Append("'");
                for (int i = 1; i < _repParam.Tag.Count; i++)
                {
                    sSB.Append(", N'");
                    sSB.Append(_repParam.Tag[i].ToString().Replace("'", "''"));
                    sSB.Append("'");
                }

                sSB.AppendLine(")");
            }

            sSB.AppendLine("GROUP BY C.vSGroupName,");
            sSB.AppendLine("         G.vPGroupName,");
            sSB.AppendLine("         I.dItemMRP,");
            sSB.AppendLine("         I.vItemSize");
            // Compares the same rounded sum that is selected as Quantity. For example, a residue
            // of 0.0004 rounds to 0 and is treated as a zero balance.
            if(_repParam.BalanceSupressType == SupressBalanceType.Negative)
            {
                sSB.AppendLine("HAVING ROUND(SUM(T.dQtyPU), 3) >= 0");
            }
            else if(_repParam.BalanceSupressType == SupressBalanceType.NegativeWithZero)
            {
                sSB.AppendLine("HAVING ROUND(SUM(T.dQtyPU), 3) > 0");
            }
            else if (_repParam.BalanceSupressType == SupressBalanceType.Positive)
            {
                sSB.AppendLine("HAVING ROUND(SUM(T.dQtyPU), 3) <= 0");
            }
            else if (_repParam.BalanceSupressType == SupressBalanceType.PositiveWithZero)
            {
                sSB.AppendLine("HAVING ROUND(SUM(T.dQtyPU), 3) < 0");
            }
            else if(_repParam.BalanceSupressType == SupressBalanceType.Zero)
            {
                sSB.AppendLine("HAVING ROUND(SUM(T.dQtyPU), 3) <> 0");
            }

            // The rows come back grouped by category, then group, then MRP. DoWork takes distinct
            // category/group pairs from this result, so the grid blocks follow the same order.
            sSB.AppendLine("ORDER BY Category, [Group], MRP");

            return sSB.ToString();
        }

        #endregion

        #region Event handler/overrides

        /// <summary>
        /// Disposes the designer's component container, which owns the context menu and the
        /// extended layout panels, then lets the base form dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Form related operation calls and events

        /// <summary>
        /// Sizes the form to its parent's client area, or to the screen's working area when it has
        /// no parent, and moves it to the top left. Then it creates _dbh, binds the two enum combos
        /// and fills the lists. _dbh has to exist before the Init*List calls, which query through
        /// it. If any step fails, the Load and report buttons are disabled and the error is logged.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (Parent != null)
                {
                    this.Size = Parent.ClientSize;
                }
                else
                {
                    this.Size = Screen.FromControl(this).WorkingArea.Size;
                }

                this.Location = new Point(0, 0);

                lblNote.Text = CachedCompanySetting.Default.ProductNoteLabel;
                lblTag.Text = CachedCompanySetting.Default.ProductTypeLabel;

                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);

                _dbh = new DBH(this.Text + " connection", true);

                // Binding DataSource fires SelectedIndexChanged, which calls
                // SetMRPFilterInputControl. That call works here because _repParam was already
                // created in the constructor.
                cmbMRPFilterType.DataSource = Enum.GetValues(typeof(MRPFilterType));
                cmbMRPFilterType.SelectedItem = MRPFilterType.Value;

                cmbSuppress.DataSource = Enum.GetValues(typeof(SupressBalanceType));
                // Zero is the starting suppress type, so products with a rounded zero balance are
                // hidden until the user picks another type.
                cmbSuppress.SelectedItem = SupressBalanceType.Zero;

                InitDateControl();
                InitLocationList();
                InitCategoryList();
                InitGroupList();
            }
            catch (Exception objExp)
            {
                cmdRefresh.Enabled = false;
                cmdShowPortraitReport.Enabled = false;
                cmdShowLandscapeReport.Enabled = false;

                StringBuilder sbMsg = new StringBuilder(objExp.Message);

                Msg.ShowError(objExp.Message);
                if (objExp.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(objExp.InnerException.Message);
                }

                Program.LogEvent(sbMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            this.cmdRefresh.Focus();
        }

        /// <summary>
        /// Keeps the loader centred while it is visible. When it is hidden it is not moved, and
        /// Form_Load sets its first position.
        /// </summary>
        private void Form_Resize(object sender, EventArgs e)
        {
            if (ldrProgress.Visible)
            {
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
            }
        }

        /// <summary>
        /// F3, F4 and F5 click the matching report button only when it can take focus. While a
        /// button is hidden or disabled, its key does nothing. SuppressKeyPress keeps the key from
        /// reaching the focused control.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3 && cmdShowPortraitReport.CanFocus)
            {
                e.SuppressKeyPress = true;
                cmdShowPortraitReport.Focus();
                cmdShowPortraitReport.PerformClick();
            }
            else if (e.KeyCode == Keys.F4 && cmdShowLandscapeReport.CanFocus)
            {
                e.SuppressKeyPress = true;
                cmdShowLandscapeReport.Focus();
                cmdShowLandscapeReport.PerformClick();
            }
            else if (e.KeyCode == Keys.F5 && cmdShowCrossTabReport.CanFocus)
            {
                e.SuppressKeyPress = true;
                cmdShowCrossTabReport.Focus();
                cmdShowCrossTabReport.PerformClick();
            }
        }

        /// <summary>
        /// Blocks closing during a load, because the worker uses _dbh and Form_Closed disposes it.
        /// </summary>
        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            if (bgwReportProcess.IsBusy)
            {
                e.Cancel = true;
                Msg.ShowWarning("Please wait until the background operation completes");
                return;
            }
        }

        private void Form_Closed(object sender, FormClosedEventArgs e)
        {
            if (_dbh != null)
            {
                _dbh.Dispose();
            }
        }

        #endregion

        #region Local control events

        /// <summary>
        /// "Any Value" (code 0) clears every chosen category. Any other item is added once, since
        /// an item already in the list is skipped. For example, adding Shoes gives "1 value", and
        /// then choosing Any Value gives "Any Value" again. The selection is cleared afterwards, so
        /// a second click without choosing an item shows the warning.
        /// </summary>
        private void cmdCategory_Click(object sender, EventArgs e)
        {
            MyItem cat = cmbCategory.SelectedItem as MyItem;
            if (cat == null)
            {
                Msg.ShowWarning("Please select an item from Category list");
                cmbCategory.Select();
                return;
            }

            if (cat.MyLong == 0)
            {
                _repParam.Category.Clear();
            }
            else if (!_repParam.Category.Contains(cat))
            {
                _repParam.Category.Add(cat);
            }

            SetLinkLabelText(_repParam.Category.Count, lnkCategory);

            cmbCategory.SelectedIndex = -1;
        }

        /// <summary>
        /// Same add-or-clear rule as cmdCategory_Click, applied to the Group list and its link
        /// label.
        /// </summary>
        private void cmdGroup_Click(object sender, EventArgs e)
        {
            MyItem group = cmbGroup.SelectedItem as MyItem;
            if (group == null)
            {
                Msg.ShowWarning("Please select an item from Group list");
                cmbGroup.Select();
                return;
            }

            if (group.MyLong == 0)
            {
                _repParam.Group.Clear();
            }
            else if (!_repParam.Group.Contains(group))
            {
                _repParam.Group.Add(group);
            }

            SetLinkLabelText(_repParam.Group.Count, lnkGroup);

            cmbGroup.SelectedIndex = -1;
        }

        /// <summary>
        /// Range needs both boxes filled and replaces the list with [from, to], labelled like "100
        /// to 500". Value appends each new MRP. Above and Below replace the list with one value. In
        /// the Range, Above and Below branches the label is set directly, because SetLinkLabelText
        /// would show a count, so the stale flag is set by hand.
        /// </summary>
        private void cmdMRP_Click(object sender, EventArgs e)
        {
            if (cmbMRPFilterType.SelectedIndex < 0)
            {
                Msg.ShowWarning("Please select MRP filter type");
                cmbMRPFilterType.Select();
                return;
            }

            MRPFilterType filter = (MRPFilterType)cmbMRPFilterType.SelectedValue;

            if (filter == MRPFilterType.Range)
            {
                if (numMRP.Text.Length == 0)
                {
                    Msg.ShowWarning("Please enter first MRP value in the range");
                    numMRP.Select();
                    return;
                }

                if (numMRP2.Text.Length == 0)
                {
                    Msg.ShowWarning("Please enter second MRP value in the range");
                    numMRP2.Select();
                    return;
                }

                double dFrom = numMRP.Value;
                double dTo = numMRP2.Value;

                _repParam.MRP.Clear();
                _repParam.MRP.Add(dFrom);
                _repParam.MRP.Add(dTo);

                lnkMRP.Text = string.Format("{0} to {1}", dFrom, dTo);
                _bolRequireGridRefrehBeforeCrystalLoad = true;
                numMRP.Text = "";
                numMRP2.Text = "";
            }
            else
            {
                if (numMRP.Text.Length == 0)
                {
                    Msg.ShowWarning("Please enter MRP value to filter");
                    numMRP.Select();
                    return;
                }

                double dMRP = numMRP.Value;

                if (filter == MRPFilterType.Value)
                {
                    // Contains on boxed doubles compares values, so entering 499 twice stores it
                    // once and leaves the label unchanged.
                    if (!_repParam.MRP.Contains(dMRP))
                    {
                        _repParam.MRP.Add(dMRP);

                        SetLinkLabelText(_repParam.MRP.Count, lnkMRP);
                    }
                }
                else
                {
                    _repParam.MRP.Clear();
                    _repParam.MRP.Add(dMRP);

                    lnkMRP.Text = dMRP.ToString();
                    _bolRequireGridRefrehBeforeCrystalLoad = true;
                }

                numMRP.Text = "";
            }
        }

        /// <summary>
        /// Trimmed sizes are added once each. The comparison is case-sensitive, so "XL" and "xl"
        /// are stored as two values.
        /// </summary>
        private void cmdSize_Click(object sender, EventArgs e)
        {
            if (txtSize.Text.Trim().Length == 0)
            {
                Msg.ShowWarning("Please enter Size value to filter");
                txtSize.Select();
                return;
            }

            string sSize = txtSize.Text.Trim();
            if (!_repParam.Size.Contains(sSize))
            {
                _repParam.Size.Add(sSize);

                SetLinkLabelText(_repParam.Size.Count, lnkSize);
            }

            txtSize.Text = "";
        }

        /// <summary>
        /// Same rule as cmdSize_Click for the note filter. The warning uses the company-specific
        /// caption set on lblNote in Form_Load.
        /// </summary>
        private void cmdNote_Click(object sender, EventArgs e)
        {
            if (txtNote.Text.Trim().Length == 0)
            {
                Msg.ShowWarning("Please enter " + lblNote.Text + " value to filter");
                txtNote.Select();
                return;
            }

            string sNote = txtNote.Text.Trim();
            if (!_repParam.Note.Contains(sNote))
            {
                _repParam.Note.Add(sNote);

                SetLinkLabelText(_repParam.Note.Count, lnkNote);
            }

            txtNote.Text = "";
        }

        /// <summary>
        /// Same rule as cmdSize_Click for the tag filter, with the caption taken from lblTag.
        /// </summary>
        private void cmdTag_Click(object sender, EventArgs e)
        {
            if (txtTag.Text.Trim().Length == 0)
            {
                Msg.ShowWarning("Please enter " + lblTag.Text + " value to filter");
                txtTag.Select();
                return;
            }

            string sTag = txtTag.Text.Trim();

            if (!_repParam.Tag.Contains(sTag))
            {
                _repParam.Tag.Add(sTag);

                SetLinkLabelText(_repParam.Tag.Count, lnkTag);
            }

            txtTag.Text = "";
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        /// <summary>
        /// Opens the list dialog over the live Category list. The point starts as the grid's
        /// Location plus its width but is converted with the grid's own PointToScreen. With the
        /// grid at (0, 38) and width 596, the dialog's right edge lands on the grid's right edge
        /// and its top lands 38 + 5 = 43 px below the grid's top. After OK the label is recounted.
        /// </summary>
        private void lnkCategory_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ListViewerDialog dlg = new ListViewerDialog("Category Value Selected", _repParam.Category, true);

            Point p = dgvResult.Location;
            p.X = p.X + dgvResult.Width;
            p = dgvResult.PointToScreen(p);
            p.X = p.X - dlg.Width;
            p.Y = p.Y + 5;

            dlg.Location = p;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                SetLinkLabelText(_repParam.Category.Count, lnkCategory);
            }
        }

        /// <summary>
        /// Same placement and OK recount as lnkCategory_LinkClicked, over the Group list.
        /// </summary>
        private void lnkGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ListViewerDialog dlg = new ListViewerDialog("Group Value Selected", _repParam.Group, true);

            Point p = dgvResult.Location;
            p.X = p.X + dgvResult.Width;
            p = dgvResult.PointToScreen(p);
            p.X = p.X - dlg.Width;
            p.Y = p.Y + 5;

            dlg.Location = p;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                SetLinkLabelText(_repParam.Group.Count, lnkGroup);
            }
        }

        /// <summary>
        /// Same as lnkCategory_LinkClicked over the MRP list. After OK the label shows a count,
        /// even for a Range pair that was labelled "from to".
        /// </summary>
        private void lnkMRP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ListViewerDialog dlg = new ListViewerDialog("MRP Value Selected", _repParam.MRP, true);

            Point p = dgvResult.Location;
            p.X = p.X + dgvResult.Width;
            p = dgvResult.PointToScreen(p);
            p.X = p.X - dlg.Width;
            p.Y = p.Y + 5;

            dlg.Location = p;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                SetLinkLabelText(_repParam.MRP.Count, lnkMRP);
            }
        }

        /// <summary>
        /// Same placement and OK recount as lnkCategory_LinkClicked, over the Size list.
        /// </summary>
        private void lnkSize_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ListViewerDialog dlg = new ListViewerDialog("Size Value Selected", _repParam.Size, true);

            Point p = dgvResult.Location;
            p.X = p.X + dgvResult.Width;
            p = dgvResult.PointToScreen(p);
            p.X = p.X - dlg.Width;
            p.Y = p.Y + 5;

            dlg.Location = p;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                SetLinkLabelText(_repParam.Size.Count, lnkSize);
            }
        }

        /// <summary>
        /// Same as lnkCategory_LinkClicked over the Note list, with the company's note caption in
        /// the dialog title.
        /// </summary>
        private void lnkNote_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ListViewerDialog dlg = new ListViewerDialog(lblNote.Text + " Value Selected", _repParam.Note, true);

            Point p = dgvResult.Location;
            p.X = p.X + dgvResult.Width;
            p = dgvResult.PointToScreen(p);
            p.X = p.X - dlg.Width;
            p.Y = p.Y + 5;

            dlg.Location = p;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                SetLinkLabelText(_repParam.Note.Count, lnkNote);
            }
        }

        /// <summary>
        /// Same as lnkCategory_LinkClicked over the Tag list, with the company's tag caption in the
        /// dialog title.
        /// </summary>
        private void lnkTag_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ListViewerDialog dlg = new ListViewerDialog(lblTag.Text + " Value Selected", _repParam.Tag, true);

            Point p = dgvResult.Location;
            p.X = p.X + dgvResult.Width;
            p = dgvResult.PointToScreen(p);
            p.X = p.X - dlg.Width;
            p.Y = p.Y + 5;

            dlg.Location = p;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                SetLinkLabelText(_repParam.Tag.Count, lnkTag);
            }
        }

        /// <summary>
        /// Enter in the combo adds the selected item, just as clicking the add button next to it
        /// would.
        /// </summary>
        private void cmbCategory_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            cmdCategory.PerformClick();
        }

        private void cmbGroup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            cmdGroup.PerformClick();
        }

        /// <summary>
        /// In Range mode the second box is visible, so Enter moves to it first. In the other modes
        /// Enter adds the value straight away.
        /// </summary>
        private void numMRP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            if (numMRP2.Visible)
            {
                numMRP2.Select();
            }
            else
            {
                cmdMRP.PerformClick();
            }
        }

        private void numMRP2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            cmdMRP.PerformClick();
        }

        private void txtSize_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            cmdSize.PerformClick();
        }

        private void txtNote_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            cmdNote.PerformClick();
        }

        private void txtTag_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            cmdTag.PerformClick();
        }

        /// <summary>
        /// Reloads the grid only when the flag shows that it no longer matches the filters.
        /// </summary>
        private void cmdShowPortraitReport_Click(object sender, EventArgs e)
        {
            if (_bolRequireGridRefrehBeforeCrystalLoad)
            {
                RefreshGrid();
            }
        }

        private void cmdShowLandscapeReport_Click(object sender, EventArgs e)
        {
            if (_bolRequireGridRefrehBeforeCrystalLoad)
            {
                RefreshGrid();
            }
        }

        /// <summary>
        /// Validation copies the date, location and suppress type into _repParam before the SQL is
        /// built. This path does not depend on the grid or on the stale flag.
        /// </summary>
        private void cmdShowCrossTabReport_Click(object sender, EventArgs e)
        {
            if (!ValidateInputInitParam())
            {
                return;
            }

            LoadCrystalReportCrossTab();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Exports whatever the grid currently shows, including block header rows and Total rows.
        /// </summary>
        private void tsmiOtherDGVExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvResult);
        }

        /// <summary>
        /// Wired to the date picker and the location combo. It only marks the grid as stale, and
        /// the values themselves are read later by ValidateInputInitParam.
        /// </summary>
        private void Control_ValueChanged(object sender, EventArgs e)
        {
            _bolRequireGridRefrehBeforeCrystalLoad = true;
        }
        #endregion

        #region Background process operation related events

        /// <summary>
        /// Runs on the worker thread. It runs the aggregate query, then builds one block per
        /// category/group pair. The block starts with a header row holding the category, the group
        /// and the size names across SizeCol-n, then has one row per distinct MRP with quantities
        /// under each size's column, and ends with a Total row. The blocks are stacked into one
        /// table returned through e.Result.
        /// </summary>
        private void bgwReportProcess_DoWork(object sender, DoWorkEventArgs e)
        {
            // The progress values 75, 80 and 95 feed the loader, and RunWorkerCompleted sets it to
            // 100.
            bgwReportProcess.ReportProgress(75, "Querying data...");
            string sSql = GetPrimaryDataCacheSQL();
            SqlCommand sqlCmd = new SqlCommand(sSql);
            sqlCmd.CommandTimeout = 180;
            DataTable dtPrimary = _dbh.GetInitedDataTableObject(sqlCmd, true);

            bgwReportProcess.ReportProgress(80, "Processing data...");
            DataTable dtoIn = new DataTable();
            dtoIn.Columns.Add("Category", typeof(string));
            dtoIn.Columns.Add("Group", typeof(string));
            // The size columns are strings because the same column holds a size name in the header
            // row and a quantity in the MRP rows.
            dtoIn.Columns.Add("MRP", typeof(double));
            dtoIn.Columns.Add("SizeCol-0", typeof(string));

            // Counts the size columns in dtoIn so far. It starts at 1 because SizeCol-0 already
            // exists, and it only grows.
            int iSizeColumnsCounter = 1;

            DataView dView = new DataView(dtPrimary);
            // The distinct pairs are taken before any RowFilter is set, so they cover every row
            // the query returned.
            foreach (DataRow cg in dView.ToTable(true, new string[] { "Category", "Group" }).Rows)
            {
                dView.RowFilter = string.Format("Category = '{0}' AND Group = '{1}'",
                                                        cg["Category"].ToString().Replace("'", "''"),
                                                        cg["Group"].ToString().Replace("'", "''"));
                // Sorting follows the Size text, so sizes sort as strings. For example, "10" comes
                // before "9".
                dView.Sort = "Size";

                DataTable dtSize = dView.ToTable(true, new string[] { "Size" });
                dtSize.Columns.Add("MapColumn", typeof(string));
                // Numbers the sorted sizes of this block. For example, L, M and S map to
                // SizeCol-0, SizeCol-1 and SizeCol-2.
                for (int i = 0; i < dtSize.Rows.Count; i++)
                {
                    dtSize.Rows[i]["MapColumn"] = "SizeCol-" + i;
                }

                // Adds columns only when this block has more sizes than any earlier block. Earlier
                // and narrower blocks leave the extra columns empty.
                if (dtSize.Rows.Count > iSizeColumnsCounter)
                {
                    for (int i = iSizeColumnsCounter; i < dtSize.Rows.Count; i++)
                    {
                        dtoIn.Columns.Add("SizeCol-" + i, typeof(string));
                    }

                    iSizeColumnsCounter = dtSize.Rows.Count;
                }

                dView.Sort = "MRP";

                DataTable dtMRP = dView.ToTable();
                bool first = true;
                // A fresh clone for each block picks up any columns just added to dtoIn, so every
                // row added here fits the shared schema.
                DataTable dtFiltered = dtoIn.Clone();
                foreach (DataRow row in dtMRP.Rows)
                {
                    DataRow dNew = null;

                    // The first row of a block carries the category, the group and the size names,
                    // with MRP left null. That null MRP keeps it out of the MRP lookup below and
                    // out of the total.
                    if (first)
                    {
                        dNew = dtFiltered.NewRow();

                        dNew["Category"] = row["Category"];
                        dNew["Group"] = row["Group"];

                        for (int i = 0; i < dtSize.Rows.Count && i < iSizeColumnsCounter; i++)
                        {
                            dNew["SizeCol-" + i] = dtSize.Rows[i]["Size"];
                        }

                        dtFiltered.Rows.Add(dNew);
                        first = false;
                    }

                    // Finds this block's row for the MRP, if one exists. For example, a row with
                    // MRP 499.5 is found by "MRP = 499.5", so several sizes at one MRP share a
                    // single row.
                    DataRow[] rowMrpSearch = dtFiltered.Select("MRP = " + row["MRP"].ToString());
                    bool bolAddMRPRow = false;
                    if (rowMrpSearch.Length > 0)
                    {
                        dNew = rowMrpSearch[0];
                    }
                    else
                    {
                        dNew = dtFiltered.NewRow();
                        dNew["MRP"] = row["MRP"];
                        bolAddMRPRow = true;
                    }

                    // Looks up the column for this row's size and stores the quantity there,
                    // converted to text by the string column.
                    sSql = string.Format("Size = '{0}' AND LEN(MapColumn)>0",
                                    row["Size"].ToString().Replace("'", "''"));
                    DataRow[] rowMapping = dtSize.Select(sSql);
                    if (rowMapping.Length > 0)
                    {
                        dNew[rowMapping[0]["MapColumn"].ToString()] = row["Quantity"];
                    }

                    if (bolAddMRPRow)
                    {
                        dtFiltered.Rows.Add(dNew);
                    }
                }

                // For each size column, sums the values that parse as a number in rows with a
                // non-null MRP, so a numeric size name in the header row is not counted. The sum
                // is rounded to a whole number using the default rounding to even: 1.5 + 1 = 2.5
                // gives 2.
                DataRow dGroupTotal = dtFiltered.NewRow();
                dGroupTotal["Group"] = "Total";
                for (int i = 0; i < dtSize.Rows.Count && i < iSizeColumnsCounter; i++)
                {
                    sSql = "SizeCol-" + i;
                    Double dOUt = 0;
                    // This works because LINQ streams one row at a time: TryParse writes dOUt in
                    // the first Where, and the Sum selector reads it for that same row before the
                    // next row is parsed.
                    double dSum = dtFiltered.AsEnumerable().Where(r => Double.TryParse(r.Field<string>(sSql), out dOUt)).Where(mrp => !mrp.IsNull("MRP")).Sum<DataRow>(r => dOUt);

                    dSum = Math.Round(dSum);

                    dGroupTotal[sSql] = dSum;
                }

                dtFiltered.Rows.Add(dGroupTotal);

                // dtoIn has no primary key, so Merge appends the block's rows after the earlier
                // blocks.
                dtoIn.Merge(dtFiltered);
            }

            bgwReportProcess.ReportProgress(95, "Displaying data...");
            e.Result = dtoIn;
        }

        /// <summary>
        /// Runs on the UI thread and passes the percentage and stage text from ReportProgress to
        /// the loader.
        /// </summary>
        private void bgwReportProcess_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        /// <summary>
        /// On error, a warning is shown and the flag stays true. On success, the table is bound,
        /// the first cell's selection is cleared, and the flag is set false. In both cases the
        /// finally block re-enables the form and hides the loader.
        /// </summary>
        private void bgwReportProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    Msg.ShowWarning(e.Error.Message);
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                DataTable dtoIn = e.Result as DataTable;

                dgvResult.DataSource = dtoIn;

                if (dgvResult.CurrentCell != null)
                {
                    dgvResult.CurrentCell.Selected = false;
                }

                ldrProgress.SetProgress(100, "Done");
                _bolRequireGridRefrehBeforeCrystalLoad = false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                SetFormNativeEnableState(true);
                ldrProgress.Visible = false;
            }
        }

        /// <summary>
        /// Rows with text in the first column are block header rows and get the total-row colour.
        /// Rows whose second column reads "Total" get the alternate colour. Each colour is assigned
        /// only when it differs from the current one, so a repaint does not set the same style
        /// again.
        /// </summary>
        private void dgvResult_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            int iRow = e.RowIndex;

            if (dgvResult.Rows[iRow].DefaultCellStyle.BackColor != PreferenceSetting.Default.DGVTotalRowColor && dgvResult[0, iRow].FormattedValue.ToString().Length > 0)
            {
                dgvResult.Rows[iRow].DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVTotalRowColor;
            }
            else if (dgvResult.Rows[iRow].DefaultCellStyle.BackColor != PreferenceSetting.Default.DGVAltRowColor && dgvResult[1, iRow].FormattedValue.ToString() == "Total")
            {
                dgvResult.Rows[iRow].DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVAltRowColor;
            }
        }
        #endregion

        /// <summary>
        /// Any change of filter type resets the stored MRPs and shows or hides the second MRP box.
        /// </summary>
        private void cmbMRPFilterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetMRPFilterInputControl();
        }
        #endregion
    }
}
