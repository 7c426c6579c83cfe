/*
 * Loads the three drill-down levels of a stock query form and opens the document behind a chosen
 * voucher: batches for a product, month-by-month inward and outward totals with a running balance,
 * and the vouchers of one month. Each InitParam method gathers product, batch, location and period
 * from the selected grid row or from the static parameter objects. It stores them back into those
 * objects, switches the tab, sets _currentPhase and then calls the matching Load method. The batch
 * and voucher grids run in virtual mode over cache objects held in _batchCache and _voucherCache.
 * The month grid is bound to a DataTable built here from two SQL queries and then mirrored into a
 * bar chart. In the month queries a location of -1 (no MyItem selected) takes every location, 0
 * takes rows whose location is NULL, and a positive value takes that location only.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Shared.Assets;

using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util.CacheProviders;

using WELMERIO.Data.Structure;

using WELMERIO.Forms.Transaction;


namespace WELMERIO.Forms
{
    public partial class StockQueryVirtualization : FormExtended
    {
        /// <summary>
        /// Sets up the batch grid for a product. Mode 0 reuses the product already saved in
        /// BatchViewParam. Mode 1 takes the product from the selected row of the product grid and
        /// saves it there, so later calls in mode 0 and the month view's mode 2 read the same
        /// product. Any other mode throws. That exception, like any raised while loading, is shown
        /// to the user and logged with its inner message rather than passed on.
        /// </summary>
        void InitParamBatchView(int iMode)
        {            
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string sHavingClauseFilter = "";
                // When zero suppression is on, a HAVING condition on the summed quantity is handed
                // to the batch cache so that only batches with a non-zero total are listed.
                // Otherwise the filter stays empty.
                if (chkSuppressZeros.Checked) sHavingClauseFilter = "(SUM(IT.dTotalQtyPU) <> 0)";
                long iProductID, iLocationID;
                if (iMode == 0)
                {
                    iProductID = StockQueryVirtualization.BatchViewParam.ProductID;
                }
                else if (iMode == 1)
                {
                    // With no selected product row there is nothing to drill into, so the method
                    // returns quietly. The finally block still restores the cursor.
                    if (sgvProduct.DataGridViewControl.SelectedRows == null || sgvProduct.DataGridViewControl.SelectedRows.Count == 0) return;
                    // Cell 11 of the product row holds the product ID and cell 0 its name. Both
                    // are read through FormattedValue, so the ID must format as a plain integer
                    // for Convert.ToInt64.
                    iProductID = Convert.ToInt64(sgvProduct.DataGridViewControl.SelectedRows[0].Cells[11].FormattedValue);
                    string sProductName = sgvProduct.DataGridViewControl.SelectedRows[0].Cells[0].FormattedValue.ToString();
                    StockQueryVirtualization.BatchViewParam.SetValues(iProductID, sProductName);
                    lblProductName.Text = sProductName;
                }
                else
                {
                    throw new Exception("Unsupported batch view mode = " + iMode.ToString());
                }

                // The value stays -1 when the combo has no MyItem selected, and LoadBatchView
                // passes it on to the batch cache unchanged.
                iLocationID = -1;                
                MyItem miLocation = cmbLocation.SelectedItem as MyItem;
                if (miLocation != null) iLocationID = miLocation.MyLong;

                // The tab switch and the phase change happen before the data load, so the batch
                // tab is already shown if the load then throws.
                tabCtrl.SelectedTab = this.tpBatch;
                // _currentPhase records which drill level is on screen; each level's method sets
                // it together with the selected tab.
                _currentPhase = DrillPhase.BatchListing;
                LoadBatchView(sHavingClauseFilter, iLocationID, iProductID);
                sgvBatch.Select();
            }
            catch(Exception ex)
            {
                Msg.ShowError(ex.Message);
                // The log text joins the outer message and, on a new line, the inner exception's
                // message, while the dialog shows only the outer one.
                StringBuilder sbMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs on success, early return and failure alike, so the wait cursor set at the
                // start is always reset.
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// Replaces _batchCache with a new cache for the given filter, location and product, then
        /// shapes the virtual-mode grid from the columns of the cache's DataTable. The grid holds
        /// no rows of its own. SetVirtualBatchGridRow is handed the cache's TotalRecordExists
        /// value, and InitializeAfterVirtualMode runs last, after the columns and rows are set up.
        /// </summary>
        void LoadBatchView(string sHavingClauseFilter, long iLocationID, long iProductID)
        {
            DataGridView dgv = sgvBatch.DataGridViewControl;
            _batchCache = new BatchCacheProvider(_dbh, sHavingClauseFilter, iLocationID, iProductID);

            // Column auto-sizing is turned off and rows size only to the cells on screen, so
            // sizing does not walk every cached row.
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            dgv.VirtualMode = true;

            System.Data.DataTable dt = _batchCache.CacheDataTable;
            Type TypeInt = typeof(int);
            Type TypeLong = typeof(long);
            Type TypeDouble = typeof(double);
            Type TypeFloat = typeof(float);

            int iColCt = dt.Columns.Count;
            // Setting ColumnCount creates that many plain text columns; the loop below copies
            // their headers from the DataTable captions.
            dgv.ColumnCount = iColCt;

            for (int i = 0; i < iColCt; i++)
            {
                dgv.Columns[i].HeaderText = dt.Columns[i].Caption;
                Type typeCol = dt.Columns[i].DataType;
                // int and long columns are only right-aligned. Double and float columns also get
                // the "0.00" format, so 12.5 shows as 12.50.
                if (typeCol == TypeInt || typeCol == TypeLong)
                {
                    dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (typeCol == TypeDouble || typeCol == TypeFloat)
                {
                    dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv.Columns[i].DefaultCellStyle.Format = "0.00";
                }
            }

            SetVirtualBatchGridRow(_batchCache.TotalRecordExists);
            
            // The guard avoids indexing column 0 when the cache table has no columns. When it
            // exists, the first column takes the spare width but never narrows below 100 pixels.
            if (iColCt > 0)
            {
                dgv.Columns[0].MinimumWidth = 100;
                dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            sgvBatch.InitializeAfterVirtualMode();
        }

        /// <summary>
        /// Works out product and batch for the month view and saves them in MonthViewParam before
        /// loading. Mode 0 reuses the saved values. Mode 1 takes the selected product row with
        /// batch 0 and an empty batch name, so the view covers the whole product. Mode 2 takes the
        /// product saved by the batch view plus the selected batch row. This method has no try
        /// block, so an unsupported mode or an empty selection throws to the caller.
        /// </summary>
        void InitParamMonthView(int iMode)
        {
            long iLocationID = -1;
            MyItem miLocation = cmbLocation.SelectedItem as MyItem;
            if (miLocation != null) iLocationID = miLocation.MyLong;

            long iProductID;
            string sProductName;
            long iBatchID;
            string sBatchName;
            if (iMode == 0)
            {
                iProductID = StockQueryVirtualization.MonthViewParam.ProductID;
                sProductName = StockQueryVirtualization.MonthViewParam.ProductName;
                iBatchID = StockQueryVirtualization.MonthViewParam.BatchID;
                sBatchName = StockQueryVirtualization.MonthViewParam.BatchName;
            }
            else if (iMode == 1)
            {
                // These are the same product columns as in the batch view: cell 11 is the ID and
                // cell 0 the name.
                iProductID = Convert.ToInt64(sgvProduct.DataGridViewControl.SelectedRows[0].Cells[11].FormattedValue);
                sProductName = sgvProduct.DataGridViewControl.SelectedRows[0].Cells[0].FormattedValue.ToString();                
                // A batch ID of 0 later makes LoadMonthViewData read from the product-level tables
                // instead of the batch tables.
                iBatchID = 0;
                sBatchName = "";
            }
            else if (iMode == 2)
            {
                iProductID = StockQueryVirtualization.BatchViewParam.ProductID;
                sProductName = StockQueryVirtualization.BatchViewParam.ProductName;
                // Cell 8 of the batch row is the batch ID and cell 0 its name.
                iBatchID = Convert.ToInt64(sgvBatch.DataGridViewControl.SelectedRows[0].Cells[8].FormattedValue);
                sBatchName = sgvBatch.DataGridViewControl.SelectedRows[0].Cells[0].FormattedValue.ToString();
            }
            else
            {
                throw new Exception("Unsupported month view mode = " + iMode.ToString());
            }
            StockQueryVirtualization.MonthViewParam.SetValues(iProductID, iBatchID, sProductName, sBatchName);            

            LoadMonthViewData(iLocationID, iProductID, iBatchID, sProductName, sBatchName);            
        }

        /// <summary>
        /// Builds the month grid in three steps: an optional opening-balance row, month-wise inward
        /// and outward totals from one grouped SQL query, and a pass through InitMonthData that
        /// walks the financial year with a running balance. A positive batch ID reads
        /// ItemBatchTransaction and takes batch-opening documents as the opening balance. Otherwise
        /// the opening comes from ItemOpening and the movements from ItemTransaction. Both queries
        /// run on one SqlCommand whose parameters accumulate, so those added for the first query
        /// are still bound for the second. The grid is then rebound and the chart redrawn.
        /// </summary>
        void LoadMonthViewData(long iLocationID, long iProductID, long iBatchID, string sProductName, string sBatchName)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;                

                tabCtrl.SelectedTab = this.tpMonth;
                _currentPhase = DrillPhase.MonthListing;

                lblProductName.Text = sProductName;
                lblBatchName.Text = sBatchName;

                bool bolBatchView = (iBatchID > 0);                
                // The six columns are fixed in order: label, inward, outward, month net, running
                // balance and a month number, where 0 marks the opening row. ShowMonthChart and
                // InitParamVoucherView read the month number from the last column, and the chart
                // reads inward and outward from columns 1 and 2.
                System.Data.DataTable dtMonths = new System.Data.DataTable();
                dtMonths.Columns.Add("Month", typeof(string));
                dtMonths.Columns.Add("Inward", typeof(double));
                dtMonths.Columns.Add("Outward", typeof(double));
                dtMonths.Columns.Add("Month-Net", typeof(double));
                dtMonths.Columns.Add("Balance", typeof(double));
                dtMonths.Columns.Add("ID", typeof(int));                

                StringBuilder sbQuery = new StringBuilder();

                SqlCommand myCommand = new SqlCommand();
                myCommand.Connection = _dbh.GetConnection();

                
                object objOpeningBalance;               
                double dOpeningBalance;               

                string sOpeningBalanceQuery;
                sbQuery.Length = 0;

                if (bolBatchView)
                {
                    // For a batch, the opening balance is the sum of its transactions of the
                    // batch-opening document type, rounded to 3 places and 0 when none match. The
                    // location filter adds IS NULL for 0, an equality for a positive ID, and
                    // nothing for -1.
                    sbQuery.AppendLine("SELECT ROUND(ISNULL(SUM(dTotalQtyPU), 0), 3) AS dOpeningQty FROM ItemBatchTransaction ");
                    sbQuery.AppendLine("WHERE iBatchID = @iBatchID ");
                    sbQuery.AppendLine("  AND vDocType = @vDocType");
                    if(iLocationID == 0)
                    {
                        sbQuery.AppendLine("  AND iLocationID IS NULL");
                    }
                    else if(iLocationID > 0)
                    {
                        sbQuery.Append("  AND iLocationID = "); sbQuery.AppendLine(iLocationID.ToString());
                    }
                    sOpeningBalanceQuery = sbQuery.ToString();                    
                    // @iBatchID and @vDocType stay on the command and are used again by the month
                    // query. There, vDocType <> @vDocType keeps the opening documents from being
                    // counted a second time as inward or outward.
                    myCommand.Parameters.Add("@iBatchID", SqlDbType.BigInt).Value = iBatchID;
                    myCommand.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.ProductBatchOpen.ToString();
                }
                else
                {
                    // For a product, a single location reads one ItemOpening row, while -1 sums
                    // the opening quantity over all rows for the item. When a single location has
                    // no opening row, ExecuteScalar returns null and the check below turns that
                    // into 0.
                    if(iLocationID == 0)
                    {
                        sbQuery.Length = 0;
                        sbQuery.AppendLine("SELECT dQtyPU AS dOpeningQty");
                        sbQuery.AppendLine("FROM ItemOpening");
                        sbQuery.AppendLine("WHERE iItemCode = @iItemCode");
                        sbQuery.AppendLine("  AND iLocationID IS NULL");      
                    }
                    else if(iLocationID > 0)
                    {
                        sbQuery.Length = 0;
                        sbQuery.AppendLine("SELECT dQtyPU AS dOpeningQty");
                        sbQuery.AppendLine("FROM ItemOpening");
                        sbQuery.AppendLine("WHERE iItemCode = @iItemCode");
                        sbQuery.Append("  AND iLocationID = "); sbQuery.AppendLine(iLocationID.ToString());
                    }
                    else
                    {
                        sbQuery.Length = 0;
                        sbQuery.AppendLine("SELECT ROUND(ISNULL(SUM(dQtyPU), 0), 3) AS dOpeningQty");
                        sbQuery.AppendLine("FROM ItemOpening");
                        sbQuery.AppendLine("WHERE iItemCode = @iItemCode");
                    }
                    
                    sOpeningBalanceQuery = sbQuery.ToString();
                    myCommand.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProductID;                    
                }

                myCommand.CommandText = sOpeningBalanceQuery;
                objOpeningBalance = myCommand.ExecuteScalar();
                // null comes back when the query yields no row, and DBNull when the value is NULL;
                // both count as a zero opening balance.
                if(objOpeningBalance == null || objOpeningBalance == DBNull.Value)
                {
                    objOpeningBalance = (double)0;
                }                
                dOpeningBalance = Convert.ToDouble(objOpeningBalance);

                //add opening balance, if required
                if (dOpeningBalance != 0 || !chkSuppressZeros.Checked)
                {
                    // A non-negative opening amount goes in Inward, and a negative one goes in
                    // Outward as a positive number, while Month-Net and Balance keep the sign. For
                    // example, -5 gives Inward 0, Outward 5, Month-Net -5 and Balance -5. The row
                    // is added only when the amount is non-zero or suppression is off, and its ID
                    // of 0 marks it as the opening row.
                    if (dOpeningBalance >= 0)
                    {
                        dtMonths.Rows.Add("Opening balance", dOpeningBalance, 0, dOpeningBalance, dOpeningBalance, 0);
                    }
                    else
                    {
                        dtMonths.Rows.Add("Opening balance", 0, dOpeningBalance * -1, dOpeningBalance, dOpeningBalance, 0);
                    }
                }
                                

                //month wise sum of inward and outward
                sbQuery.Length = 0;
                DataTable dtMonthWise;

                if (bolBatchView)
                {
                    // Only the all-locations case (-1) adds the filter that drops
                    // InterStockTransfer documents, so transfers do not appear as inward or
                    // outward when no single location is picked. For 0 or a positive location, the
                    // location clause is added instead and transfers stay in.
                    string strLocationClause = "";
                    string strVoucherTypeFilterInward = "";
                    if (iLocationID == 0)
                    {
                        strLocationClause = "    AND iLocationID IS NULL\r\n";
                    }
                    else if (iLocationID > 0)
                    {
                        strLocationClause = "    AND iLocationID = " + iLocationID.ToString() + "\r\n";
                    }
                    else
                    {
                        strVoucherTypeFilterInward = "  AND vDocType <> @vDocTypeInterStock\r\n";

                        myCommand.Parameters.Add("@vDocTypeInterStock", SqlDbType.NVarChar, 50).Value = DocumentType.InterStockTransfer.ToString();
                    }                    

                    // The inner query sums positive quantities per month as inward and negative
                    // ones as outward, in two UNION ALL branches. The outer query adds them per
                    // month and year, turns outward into a positive number and rounds both to 3
                    // places. For example, +10, +5 and -3 in one month give dInward 15 and
                    // dOutward 3. ORDER BY 2, 1 sorts by year, then month.
                    sbQuery.AppendLine("SELECT iMonth, ");                    
                    sbQuery.AppendLine("       iYear, ");
                    sbQuery.AppendLine("       ROUND(SUM(dInwardTotal), 3) AS dInward,");
                    sbQuery.AppendLine("       ROUND(SUM(dOutwardTotal) * (-1), 3) AS dOutward ");
                    sbQuery.AppendLine("FROM(");
                    sbQuery.AppendLine("  SELECT MONTH(dteTranDate) AS iMonth, ");
                    sbQuery.AppendLine("         YEAR(dteTranDate) AS iYear,");
                    sbQuery.AppendLine("         SUM(dTotalQtyPU) dInwardTotal,");
                    sbQuery.AppendLine("         0 AS dOutwardTotal");
                    sbQuery.AppendLine("  FROM ItemBatchTransaction");
                    sbQuery.AppendLine("  WHERE dTotalQtyPU > 0");
                    sbQuery.AppendLine("    AND iBatchID = @iBatchID");
                    sbQuery.AppendLine("    AND vDocType <> @vDocType");                    
                    sbQuery.Append(strVoucherTypeFilterInward);
                    sbQuery.Append(strLocationClause);
                    sbQuery.AppendLine("  GROUP BY MONTH(dteTranDate), YEAR(dteTranDate)");                    
                    sbQuery.AppendLine("UNION ALL");
                    sbQuery.AppendLine("  SELECT MONTH(dteTranDate) AS iMonth, ");
                    sbQuery.AppendLine("         YEAR(dteTranDate) AS iYear,");
                    sbQuery.AppendLine("         0 AS dInwardTotal,");
                    sbQuery.AppendLine("         SUM(dTotalQtyPU) dOutwardTotal");
                    sbQuery.AppendLine("  FROM ItemBatchTransaction");
                    sbQuery.AppendLine("  WHERE dTotalQtyPU < 0");
                    sbQuery.AppendLine("    AND iBatchID = @iBatchID");
                    sbQuery.AppendLine("    AND vDocType <> @vDocType");                    
                    sbQuery.Append(strVoucherTypeFilterInward);
                    sbQuery.Append(strLocationClause);
                    sbQuery.AppendLine("  GROUP BY MONTH(dteTranDate), YEAR(dteTranDate)");
                    sbQuery.AppendLine(")REC");
                    sbQuery.AppendLine("GROUP BY iMonth, iYear");
                    sbQuery.AppendLine("ORDER BY 2, 1");                    

                    sOpeningBalanceQuery = sbQuery.ToString();
                }
                else
                {
                    // The product-level query has the same shape but reads dQtyPU from
                    // ItemTransaction by item code. Its only document-type filter is the
                    // InterStockTransfer exclusion used for all locations.
                    string strLocationClause = "";
                    string strVoucherTypeFilterInward = "";
                    if (iLocationID == 0)
                    {
                        strLocationClause = "    AND iLocationID IS NULL\r\n";
                    }
                    else if (iLocationID > 0)
                    {
                        strLocationClause = "    AND iLocationID = " + iLocationID.ToString() + "\r\n";
                    }
                    else
                    {
                        strVoucherTypeFilterInward = "  AND vDocType <> @vDocTypeInterStock\r\n";

                        // Only one of the two month-query branches runs per call, so
                        // @vDocTypeInterStock is added at most once to the shared command.
                        myCommand.Parameters.Add("@vDocTypeInterStock", SqlDbType.NVarChar, 50).Value = DocumentType.InterStockTransfer.ToString();
                    }

                    sbQuery.Length = 0;
                    sbQuery.AppendLine("SELECT iMonth, ");
                    sbQuery.AppendLine("       iYear, ");
                    sbQuery.AppendLine("       ROUND(SUM(dInwardTotal), 3) AS dInward, ");
                    sbQuery.AppendLine("       ROUND(SUM(dOutwardTotal) * (-1), 3) AS dOutward ");
                    sbQuery.AppendLine("FROM(");
                    sbQuery.AppendLine("  SELECT MONTH(dteTranDate) AS iMonth, ");
                    sbQuery.AppendLine("         YEAR(dteTranDate) AS iYear,");
                    sbQuery.AppendLine("         SUM(dQtyPU) dInwardTotal,");
                    sbQuery.AppendLine("         0 AS dOutwardTotal");
                    sbQuery.AppendLine("  FROM ItemTransaction");
                    sbQuery.AppendLine("  WHERE dQtyPU > 0");
                    sbQuery.AppendLine("    AND iItemCode = @iItemCode");
                    sbQuery.Append(strVoucherTypeFilterInward);
                    sbQuery.Append(strLocationClause);
                    sbQuery.AppendLine("  GROUP BY MONTH(dteTranDate), YEAR(dteTranDate)");
                    sbQuery.AppendLine("UNION ALL");
                    sbQuery.AppendLine("  SELECT MONTH(dteTranDate) AS iMonth, ");
                    sbQuery.AppendLine("         YEAR(dteTranDate) AS iYear,");
                    sbQuery.AppendLine("         0 AS dInwardTotal,");
                    sbQuery.AppendLine("         SUM(dQtyPU) AS dOutwardTotal");
                    sbQuery.AppendLine("  FROM ItemTransaction");
                    sbQuery.AppendLine("  WHERE dQtyPU < 0");
                    sbQuery.AppendLine("   AND  iItemCode = @iItemCode");
                    sbQuery.Append(strVoucherTypeFilterInward);
                    sbQuery.Append(strLocationClause);
                    sbQuery.AppendLine("GROUP BY MONTH(dteTranDate), YEAR(dteTranDate)");
                    sbQuery.AppendLine(")REC");
                    sbQuery.AppendLine("GROUP BY iMonth, iYear");
                    sbQuery.AppendLine("ORDER BY 2, 1");

                    sOpeningBalanceQuery = sbQuery.ToString();
                }

                myCommand.CommandText = sOpeningBalanceQuery;
                dtMonthWise = _dbh.GetInitedDataTableObject(myCommand, true);

                // With suppression on and no movements at all, InitMonthData would skip every
                // month, so the call is left out. Otherwise it appends the month rows after any
                // opening row.
                if(dtMonthWise.Rows.Count != 0 || !chkSuppressZeros.Checked)
                {
                    InitMonthData(dtMonthWise, dtMonths, chkSuppressZeros.Checked);
                }

                // Clearing DataSource and the columns before rebinding makes the grid create its
                // columns fresh from dtMonths instead of keeping those from an earlier load.
                dgvMonthView.DataSource = null;
                dgvMonthView.Columns.Clear();
                dgvMonthView.DataSource = dtMonths;
                DGVUtil.AlignFormatNumericColumn(dgvMonthView);
                DGVUtil.SetDoubleColumnMinWidth(dgvMonthView, 100);

                // The label column keeps at least 160 pixels and takes the spare width.
                dgvMonthView.Columns[0].MinimumWidth = 160;

                // The ID column stays in the bound table for the code that reads month numbers
                // from the grid, but it is hidden from the user.
                dgvMonthView.Columns[dgvMonthView.ColumnCount - 1].Visible = false;
                dgvMonthView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                // The chart is built from the grid rows, so it must run after the rebinding above.
                ShowMonthChart();
                
            }
            catch (WELMERIO.Shared.SQLClient.DBLibWarning ex)
            {
                // Database warnings are shown and logged with their own message only.
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            catch (WELMERIO.Shared.SQLClient.DBLibSqlException ex)
            {
                // For a DBLibSqlException the dialog shows the outer message, while the log
                // records the inner exception's message.
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Appends one row per month of the financial year to dtDestination, taking totals from
        /// dtSource and keeping a running balance. The balance starts from the Balance of the last
        /// row already in dtDestination, which here is the opening row when one was added, or 0
        /// when the table is empty. A month with no source row counts as 0 inward and 0 outward,
        /// and it is still listed unless bolSupressZero is set.
        /// </summary>
        void InitMonthData(DataTable dtSource, DataTable dtDestination, bool bolSupressZero)
        {
            string sFilter;
            double dInward, dOutward, dTotal;

            int iBalanceRowIdx = dtDestination.Rows.Count - 1;
            if (iBalanceRowIdx >= 0)
            {
                //there is an opening balance
                dTotal = Convert.ToDouble(dtDestination.Rows[iBalanceRowIdx]["Balance"]);
            }
            else
            {
                //opening balance was not populated
                dTotal = 0;
            }

            // The walk starts at MONTH_START of START_FINANCIAL_YEAR. With JAN_DEC_FINANCIAL_YEAR
            // true it stops after December. Otherwise, after December it moves to January of
            // END_FINANCIAL_YEAR and stops after March, so a start month of 4 gives April to
            // December and then January to March, 12 months in all.
            int iMonth = this.MONTH_START;
            int iYear = this.START_FINANCIAL_YEAR;
            DataRow[] drrMonthYear;
            while (true)
            {
                dInward = 0;
                dOutward = 0;
                // The filter matches on both month and year, since the same month number can occur
                // in both calendar years of the period. Only the first matching row is used, and
                // the grouped query yields at most one row per month and year.
                sFilter = string.Format("iMonth = {0} AND iYear = {1}", iMonth, iYear);
                drrMonthYear = dtSource.Select(sFilter);
                if(drrMonthYear.Length > 0)
                {
                    dInward = Convert.ToDouble(drrMonthYear[0]["dInward"]);
                    dOutward = Convert.ToDouble(drrMonthYear[0]["dOutward"]);
                }                
                // Example: a running balance of 100 with dInward 15 and dOutward 3 gives Month-Net
                // 12 and Balance 112. A later empty month then adds a row of zeros with Balance
                // still 112 when suppression is off.
                double dMonthNet = dInward - dOutward;
                
                if (!bolSupressZero || dInward != 0 || dOutward != 0)
                {
                    // sFilter is reused here for the row label: the month name from DateUtil, a
                    // comma and the year. The month number goes into the ID column.
                    sFilter = DateUtil.GetMonthName(iMonth) + ", " + iYear.ToString();
                    dTotal = dTotal + dMonthNet;
                    dtDestination.Rows.Add(sFilter, dInward, dOutward, dMonthNet, dTotal, iMonth);
                }

                if (iMonth == 12)
                {
                    if (this.JAN_DEC_FINANCIAL_YEAR == true)
                    {
                        break;
                    }
                    else
                    {                        
                        iMonth = 1;
                        iYear = END_FINANCIAL_YEAR;
                    }
                }
                else
                {
                    if (iMonth == 3 && JAN_DEC_FINANCIAL_YEAR == false)
                    {
                        break;
                    }
                    else
                    {
                        iMonth++;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Draws the month grid's rows as paired bars, with inward from column 1 and outward from
        /// column 2 and month and year labels under each bar. If the first row's hidden month
        /// number is 0, that row is the opening balance and is left out, so 13 rows including the
        /// opening row give 12 bars. An empty grid, or one holding only the opening row, returns
        /// before the chart is touched.
        /// </summary>
        void ShowMonthChart()
        {
            //arrays for data            
            double[] dArrX, dArrY;

            int iRows = dgvMonthView.RowCount;
            int iStartRow, iMonthNo;
            int iMonthColIdx = dgvMonthView.ColumnCount - 1;
            if (iRows == 0) return;
            iMonthNo = Convert.ToInt32(dgvMonthView[iMonthColIdx, 0].Value);
            
            if (iMonthNo == 0)
            {
                if (iRows == 1) return; //only opening balance is there
                iStartRow = 1;
            }
            else
            {
                //no need to skip row 0;
                iStartRow = 0;
            }

            // iTotalMonthsToShow sizes both value arrays and the bar count. iIdx indexes those
            // arrays and the label collections from 0 while i walks the grid rows.
            int iTotalMonthsToShow = iRows - iStartRow; //deduct 1 if opening row no is 0

            dArrX = new double[iTotalMonthsToShow];
            dArrY = new double[iTotalMonthsToShow];

            rchartView.TotalBarShow = iTotalMonthsToShow;
            rchartView.BarAColor = Color.LightGreen;
            rchartView.BarBColor = Color.ForestGreen;
            rchartView.LegendAText = "Inward";
            rchartView.LegendBText = "Outward";


            int iIdx = 0;
            for (int i = iStartRow; i < iRows; i++)
            {
                dArrX[iIdx] = Convert.ToDouble(dgvMonthView[1, i].Value);
                dArrY[iIdx] = Convert.ToDouble(dgvMonthView[2, i].Value);
                iMonthNo = Convert.ToInt32(dgvMonthView[iMonthColIdx, i].Value);
                rchartView.MonthLabels[iIdx].Text = DateUtil.GetMonthName(iMonthNo);

                // Months 1 to 3 get the END_FINANCIAL_YEAR label and all others get
                // START_FINANCIAL_YEAR, matching the April-to-March layout that InitMonthData
                // builds when JAN_DEC_FINANCIAL_YEAR is false.
                if (iMonthNo >= 1 && iMonthNo <= 3)
                {
                    rchartView.YearLabels[iIdx].Text = END_FINANCIAL_YEAR.ToString();
                }
                else
                {
                    rchartView.YearLabels[iIdx].Text = START_FINANCIAL_YEAR.ToString();
                }

                iIdx++;
            }

            rchartView.SetBarValues(dArrX, dArrY);
        }

        /// <summary>
        /// Opens the voucher listing for the month chosen in the month grid, using the product and
        /// batch saved in MonthViewParam and storing product, batch, year and month in
        /// VoucherViewParam. Errors, including the one from an empty selection, are shown and
        /// logged rather than thrown.
        /// </summary>
        void InitParamVoucherView()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                MyItem miLocation = cmbLocation.SelectedItem as MyItem;
                long iLocationID = -1;
                if (miLocation != null) iLocationID = miLocation.MyLong;

                long iProductID = StockQueryVirtualization.MonthViewParam.ProductID;
                long iBatchID = StockQueryVirtualization.MonthViewParam.BatchID;

                // The month number comes from the hidden last column. Months 1 to 3 are taken as
                // falling in END_FINANCIAL_YEAR and the rest in START_FINANCIAL_YEAR, so month 2
                // maps to the end year and month 7 to the start year.
                int iStockMonth = Convert.ToInt32(dgvMonthView.SelectedRows[0].Cells[dgvMonthView.ColumnCount-1].FormattedValue);
                int iStockYear;
                if (iStockMonth <= 3)
                {
                    iStockYear = END_FINANCIAL_YEAR;
                }
                else
                {
                    iStockYear = START_FINANCIAL_YEAR;
                }

                string sSelectedLabel = dgvMonthView.SelectedRows[0].Cells[0].FormattedValue.ToString();

                // lblMonthYear shows the selected row's label as displayed, which is the month
                // name and year written by InitMonthData.
                lblMonthYear.Text = sSelectedLabel;

                tabCtrl.SelectedTab = this.tpVoucher;
                _currentPhase = DrillPhase.VoucherListing;

                StockQueryVirtualization.VoucherViewParam.SetValues(iProductID, iBatchID, iStockYear, iStockMonth);


                // The suppression checkbox is read at this moment and passed on to the voucher
                // cache.
                LoadVoucherView(iLocationID, iProductID, iBatchID, iStockYear, iStockMonth, chkSuppressZeros.Checked);
                sgvVoucher.Select();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Sets up the voucher grid the same way LoadBatchView sets up the batch grid, but over a
        /// new VoucherCacheProvider for one location, product, batch, year and month, stored in
        /// _voucherCache. Rows come from the cache through virtual mode and
        /// SetVirtualVoucherGridRow.
        /// </summary>
        void LoadVoucherView(long iLocationID, long iProductID, long iBatchID,  int iYear, int iMonth, bool bolSupressZeroBalance)
        {
            DataGridView dgv = sgvVoucher.DataGridViewControl;
            _voucherCache = new VoucherCacheProvider(_dbh, iLocationID, iProductID, iBatchID, iYear, iMonth, bolSupressZeroBalance);

            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            dgv.VirtualMode = true;

            System.Data.DataTable dt = _voucherCache.CacheDataTable;
            Type TypeInt = typeof(int);
            Type TypeLong = typeof(long);
            Type TypeDouble = typeof(double);
            Type TypeFloat = typeof(float);

            int iColCt = dt.Columns.Count;
            dgv.ColumnCount = iColCt;

            for (int i = 0; i < iColCt; i++)
            {
                dgv.Columns[i].HeaderText = dt.Columns[i].Caption;
                Type typeCol = dt.Columns[i].DataType;
                if (typeCol == TypeInt || typeCol == TypeLong)
                {
                    dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (typeCol == TypeDouble || typeCol == TypeFloat)
                {
                    dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv.Columns[i].DefaultCellStyle.Format = "0.00";
                }
            }

            SetVirtualVoucherGridRow(_voucherCache.TotalRecordExists);

            if (iColCt > 0)
            {
                // Column 2, the one LoadDocumentModally reads as the document type, gets the
                // 100-pixel minimum and fills the spare width.
                dgv.Columns[2].MinimumWidth = 100;
                dgv.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            sgvVoucher.InitializeAfterVirtualMode();
        }

        //load document modally
        bool LoadDocumentModally()
        {
            // Opens the document behind the selected voucher row as a modal dialog and returns
            // true only when that dialog closes with OK. It returns false in every other case: not
            // exactly one row selected, a transaction ID of 0, a type with no branch here, a
            // missing privilege, a dialog closed any other way, or a caught exception.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataGridView dgv = sgvVoucher.DataGridViewControl;
                if (dgv.SelectedRows == null || dgv.SelectedRows.Count != 1) return false;

                // Column 5 holds the transaction ID and column 2 the document type name. That name
                // must match a DocumentType member exactly, since Enum.Parse is called without
                // ignoreCase; an unknown name throws and is handled by the catch below.
                long iTranID = Convert.ToInt64(dgv[5, dgv.SelectedRows[0].Index].FormattedValue);
                string sDocType = dgv[2, dgv.SelectedRows[0].Index].FormattedValue.ToString();
                if (iTranID == 0) return false;

                DocumentType currentDocType = (DocumentType)Enum.Parse(typeof(DocumentType), sDocType);
                // Each branch pairs a document type with one privilege flag and one form class
                // built from the transaction ID. Some pairs differ in name, such as
                // StockAdjustment opening ProductionConsumptionDoc and OrderReceive opening
                // JobReceiveDoc.
                if (currentDocType == DocumentType.Purchase)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDoc))
                    {
                        PurchaseDoc twForm = new PurchaseDoc(iTranID);
                        if (twForm.ShowDialog() == DialogResult.OK) return true;
                    }
                }
                else if (currentDocType == DocumentType.PurchaseReturn)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDoc))
                    {
                        PurchaseReturnDoc twForm = new PurchaseReturnDoc(iTranID);
                        if (twForm.ShowDialog() == DialogResult.OK) return true;
                    }
                }
                else if (currentDocType == DocumentType.Sale)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDoc))
                    {
                        SaleDoc twForm = new SaleDoc(iTranID);
                        if (twForm.ShowDialog() == DialogResult.OK) return true;
                    }
                }
                else if (currentDocType == DocumentType.SaleReturn)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDoc))
                    {
                        SaleReturnDoc twForm = new SaleReturnDoc(iTranID);
                        if (twForm.ShowDialog() == DialogResult.OK) return true;
                    }
                }
                else if (currentDocType == DocumentType.InterStockTransfer)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.InterStockTransferDoc))
                    {
                        StockTransferDoc twForm = new StockTransferDoc(iTranID);
                        if (twForm.ShowDialog() == DialogResult.OK) return true;
                    }
                }
                else if (currentDocType == DocumentType.StockAdjustment)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductionConsumptionDoc))
                    {
                        ProductionConsumptionDoc twForm = new ProductionConsumptionDoc(iTranID);
                        if (twForm.ShowDialog() == DialogResult.OK) return true;
                    }
                }
                else if (currentDocType == DocumentType.OrderReceive)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderDoc))
                    {
                        JobReceiveDoc twForm = new JobReceiveDoc(iTranID);
                        if (twForm.ShowDialog() == DialogResult.OK) return true;
                    }
                }
                else if (currentDocType == DocumentType.OrderProcess)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderProcessDoc))
                    {
                        JobProcessDoc twForm = new JobProcessDoc(iTranID);
                        if (twForm.ShowDialog() == DialogResult.OK) return true;
                    }
                }
                else if (currentDocType == DocumentType.JournalVoucher)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.JournalVoucherDoc))
                    {
                        JournalVoucher twForm = new JournalVoucher(iTranID);
                        if (twForm.ShowDialog() == DialogResult.OK) return true;
                    }
                }
                else if (currentDocType == DocumentType.CashBook)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CashBookDoc))
                    {
                        CashBookDocument twForm = new CashBookDocument(iTranID);
                        if (twForm.ShowDialog() == DialogResult.OK) return true;
                    }
                }
                else if (currentDocType == DocumentType.IssueVoucher)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.IssueVoucherDoc))
                    {
                        StockIssueVoucher twForm = new StockIssueVoucher(iTranID);
                        if (twForm.ShowDialog() == DialogResult.OK) return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // Reached by every path that did not return true above, including after the catch
            // block.
            return false;
        }

        
    }
}
