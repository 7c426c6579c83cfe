/*
 * Shows a drill-down trial balance read from a SQL database. The top level groups balances by one
 * of five views. Drilling in gives either the ledger balances for one group, nature or type, or
 * the voucher list for one ledger. The GetDT methods build and run the aggregate queries and
 * append a balancing row; the Load methods bind the result to the first tab's grid and a one-row
 * summary grid below it. LoadLedgerVouchers switches to the second tab, whose grid runs in virtual
 * mode and reads its rows page by page from a TrialBalanceVoucherCacheProvider. DrillDown and
 * DrillUp move between levels, tracked in _currentPhase, and remember the last group and ledger in
 * _dicDrillPhaseParam so that selection can be restored on the way back up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DBHandler = WELMERIO.Shared.SQLClient.DBH;
using MyCore = WELMERIO.Core.RUtil.MyCore;
using System.Data.SqlClient;
using WELMERIO.CReports.FinalAccount;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Forms.Transaction;
using WELMERIO.Data.Structure;
using System.Reflection;
using DGVUtil = WELMERIO.Core.RUtil.DGVUtil;
using WELMERIO.Core.Util.CacheProviders;

namespace WELMERIO.Forms
{
	public partial class TrialBalanceVirtualized : WELMERIO.Core.Util.Forms.FormExtended
	{
		/// <summary>
		/// The three levels of the drill-down. Values start at 1, so a new form, whose
		/// _currentPhase field is still 0, matches none of them until the first top-level load sets
		/// TrialBalance.
		/// </summary>
		private enum DrillPhase : int
		{
			TrialBalance = 1,
			LedgerBalance = 2,
			Vouchers = 3
		}

		/// <summary>
		/// Set true once the user has drilled into a row or opened a voucher row. From then on,
		/// leaving the top level with Escape or the drill-up button asks for confirmation before
		/// the form closes.
		/// </summary>
		private bool _bolAlertFormClose;
		/// <summary>
		/// Last selection per level, keyed by phase name plus a parameter tag.
		/// "LedgerBalance@FILTER" holds the group, nature or type last drilled into, and
		/// "Vouchers@LEDGER_NAME" holds the ledger whose vouchers were last shown. Entries are
		/// overwritten, never removed here, and survive a change of view.
		/// </summary>
		private Dictionary<string, string> _dicDrillPhaseParam = new Dictionary<string, string>();
		/// <summary>
		/// Which level the grids currently show. Drill, refresh and Escape handling all branch on
		/// it, and each loader sets it.
		/// </summary>
		private DrillPhase _currentPhase;
		/// <summary>
		/// One handler for the form's lifetime. It is created in Form_Load, disposed in
		/// Form_FormClosed, and shared by every query and by the voucher cache.
		/// </summary>
		private DBHandler _dbh;
		/// <summary>
		/// Group, nature and type names of the stock ledger, read once after connecting. They are
		/// used only when automatic stock valuation is off, to decide which second-level list must
		/// also include the undated stock amounts.
		/// </summary>
		private FinalAccount.LedgerTypeInfo _ltiStockLedger;
		/// <summary>
		/// Particulars text of the balancing row the GetDT methods append. The drill loaders return
		/// early on it, so this row cannot be opened.
		/// </summary>
		private const string BALANCE_DIFF_STRING = "Difference in Opening Balances";
		/// <summary>
		/// True only inside SetVirtualProductGridRow, so cell requests raised while the voucher
		/// grid is cleared and resized get an empty string instead of loading a cache page.
		/// </summary>
		private bool _bolDoNotReloadProductCacheValue;
		/// <summary>
		/// Created on the first voucher view and kept afterwards. Later ledgers, dates and
		/// suppress-zero changes only update its filter.
		/// </summary>
		private TrialBalanceVoucherCacheProvider _voucherCache;

		public TrialBalanceVirtualized()
		{
			InitializeComponent();
		}

		#region Event Handling Procedures

		/// <summary>
		/// Applies styles and the saved size, sets the date range, then opens the connection. Any
		/// failure here leaves the toolbar, tabs, checkbox and report button disabled, and
		/// Form_Shown then skips loading.
		/// </summary>
		private void Form_Load(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				SetPreferenceStyle();

				Size = WELMERIO.Core.Util.FormUtil.GetLastOrNPercentParentSize(this, 100);
				Location = WELMERIO.Core.Util.FormUtil.CenterParentLocation(this);

				// Defaults to true when nothing was saved. The designer leaves the box unchecked,
				// so a true value raises CheckedChanged and calls RefreshCurrentPhase. Because
				// _currentPhase is still 0 at that point, that call matches no branch and runs no
				// query.
				chkSuppressZeros.Checked = Convert.ToBoolean(WELMERIO.Core.RUtil.RegHandler.GetAppSetting(Name, "SuppressZeros", true));

				// The earliest pickable date is the day before the financial year begins: a year
				// starting 1 April allows 31 March. The latest is the year's last day.
				dtpDate.MinDate = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.GetFirstDateOfFinancialYear().AddDays(-1);
				dtpDate.MaxDate = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.GetLastDateOfFinancialYear();
				dtpDate.Value = DateTime.Today;

				// Setting the index in code does not raise SelectionChangeCommitted, which fires
				// only on a user's choice, so no refresh runs here.
				cmbTrialView.SelectedIndex = 0;

				_dbh = new DBHandler("Trial Balance Connection");
				Exception e1 = null;
				// GetConnection returns null on failure and reports the cause through e1. The
				// message and any inner message are logged, and the controls are disabled.
				if (_dbh.GetConnection(ref e1) == null)
				{
					WELMERIO.Core.Util.Msg.ShowError(e1.Message);

					StringBuilder strSB = new StringBuilder(e1.Message);
					if (e1.InnerException != null) { strSB.AppendLine(); strSB.AppendLine(e1.InnerException.Message); }
					Program.LogEvent(strSB.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

					tlpTop.Enabled = false;
					tabCtrl.Enabled = false;
					chkSuppressZeros.Enabled = false;
					cmdShowReport.Enabled = false;
				}
				else
				{
					// Only reached with a live connection. The value-needed handler for the
					// virtual voucher grid is attached here because every request it serves reads
					// through the cache that uses _dbh.
					_ltiStockLedger = FinalAccount.GetLedgerTypeInfoByNature(_dbh, "Stock");
					sgvTP2.DataGridViewControl.CellValueNeeded += new DataGridViewCellValueEventHandler(sgvTP2_DataGridViewControl_CellValueNeeded);
				}
			}
			catch (WELMERIO.Shared.SQLClient.DBLibWarning warn)
			{
				WELMERIO.Core.Util.Msg.ShowError(warn.Message);
				Program.LogEvent(warn.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			catch (WELMERIO.Shared.SQLClient.DBLibSqlException sqle)
			{
				WELMERIO.Core.Util.Msg.ShowError(sqle.Message);
				Program.LogEvent(sqle.InnerException.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			catch (Exception ex)
			{
				WELMERIO.Core.Util.Msg.ShowError(ex.Message);

				StringBuilder strSB = new StringBuilder(ex.Message);
				if (ex.InnerException != null) { strSB.AppendLine(); strSB.AppendLine(ex.InnerException.Message); }
				Program.LogEvent(strSB.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// tabCtrl is still enabled only if Form_Load connected without error, so a failed start
		/// shows an empty, disabled form.
		/// </summary>
		private void Form_Shown(object sender, EventArgs e)
		{
			if (tabCtrl.Enabled)
			{
				LoadTrialBalance();
			}
		}

		/// <summary>
		/// Saves the window size and the suppress-zero choice that Form_Load reads back, then
		/// releases the connection if one was created.
		/// </summary>
		private void Form_FormClosed(object sender, FormClosedEventArgs e)
		{
			WELMERIO.Core.Util.FormUtil.SaveLastSizeNormalWindow(this);

			WELMERIO.Core.RUtil.RegHandler.SaveAppSetting(Name, "SuppressZeros", chkSuppressZeros.Checked);
			if (_dbh != null) { _dbh.Dispose(); }
		}

		/// <summary>
		/// KeyPreview is on, so the form sees keys before the grids. Escape drills up one level,
		/// closing the form at the top, but only while the tabs are enabled. F3 presses the report
		/// button and suppresses the key so the focused control does not also act on it.
		/// </summary>
		private void Form_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape && tabCtrl.Enabled)
			{
				DrillUp();
			}
			else if (e.KeyCode == Keys.F3)
			{
				e.SuppressKeyPress = true;
				cmdShowReport.PerformClick();
			}
		}

		/// <summary>
		/// Returns one row per ledger group with Debit, Credit, absolute Balance and a Dr/Cr flag.
		/// The inner query sums each group's transactions per direction and excludes the Stock
		/// nature. Stock is then added back in one of two ways: with automatic valuation, as the
		/// Items opening value under "Current Assets"; otherwise, as the undated Stock
		/// transactions. The outer levels merge the direction rows per group.
		/// </summary>
		private DataTable GetDTTrialBalanceByLedgerGroup(out double dBalanceTotal, out bool bolBalanceDifferentPresent)
		{
			DataTable dtRes;
			dBalanceTotal = 0;
			bolBalanceDifferentPresent = false;

			// With suppress-zero on, the filter tests the net Debit minus Credit, so a group whose
			// debits and credits are equal is hidden even if it has entries. Rows come back
			// ordered by Particulars.
			SqlCommand sqlCommand = new SqlCommand("SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, " +
					"CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS DrCr " +
					"FROM " +
					"(" +
					@"  SELECT vGroupName AS Particulars, SUM(dDRAmount) AS Debit, SUM(dCRAmount) AS Credit
  FROM 
  ( 
	   SELECT vGroupName, 
		        CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, " +
			   @"CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount
     FROM   VW_LedgerTransaction LT
     WHERE ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) AND (vLedgerNature <> N'Stock')
     GROUP BY vGroupName, vDrCr 
     UNION " +
		   (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.AutoStockValuationEnabled ?
			   @"SELECT N'Current Assets' AS vGroupName, ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, 0 AS dCRAmount
FROM   Items
WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) "

			   :

			   @"SELECT vGroupName, ISNULL(SUM(dTranAmount), 0) AS dDRAmount, 0 AS dCRAmount 
				FROM VW_LedgerTransaction
				WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL)
				GROUP BY vGroupName ") +
  @"  ) LTRN   " +
  @"GROUP BY vGroupName " +
   @") TOP_TABLE " +
   (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) " : string.Empty) +
	"ORDER BY Particulars");
			// The date parameter is the chosen day plus one, compared with "<". Choosing 31 March
			// therefore sends 1 April 00:00, and every transaction dated 31 March is still
			// counted. Rows with no date are counted whatever the date.
			sqlCommand.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

			dtRes = _dbh.GetInitedDataTableObject(sqlCommand, true);
			double dDebit = 0;
			double dCredit = 0;

			// An empty result leaves both totals 0 and appends no balancing row, so the summary
			// shows zeros.
			if (dtRes.Rows.Count > 0)
			{
				// Sums are rounded to two places before comparing, so tiny floating-point
				// leftovers in the sums do not produce a balancing row.
				dDebit = Math.Round(MyCore.GetDouble(dtRes.Compute("SUM(Debit)", string.Empty)), 2);
				dCredit = Math.Round(MyCore.GetDouble(dtRes.Compute("SUM(Credit)", string.Empty)), 2);

				// When the sides differ, a row for the shortfall is added to the lighter side and
				// the heavier side becomes the total. For example, Debit 1000 and Credit 950 give
				// a difference of 50: the new row carries Credit 50, and dBalanceTotal is 1000.
				// Its Balance and DrCr cells stay empty.
				bolBalanceDifferentPresent = dDebit != dCredit;
				if (bolBalanceDifferentPresent)
				{
					double dDebitBalanceDiff = dDebit - dCredit;

					if (dDebitBalanceDiff > 0)
					{
						dBalanceTotal = dDebit;
						dtRes.Rows.Add(BALANCE_DIFF_STRING, 0, dDebitBalanceDiff);
					}
					else
					{
						dBalanceTotal = dCredit;
						dtRes.Rows.Add(BALANCE_DIFF_STRING, Math.Abs(dDebitBalanceDiff), 0);
					}
				}
				else
				{
					dBalanceTotal = dDebit;
				}
			}

			return dtRes;
		}

		/// <summary>
		/// Same query shape and balancing as the group version, but grouped by ledger nature. With
		/// automatic valuation, the opening stock appears under the nature name "Current Assets",
		/// which LoadLedgerBalancesByLedgerNature recognises.
		/// </summary>
		private DataTable GetDTTrialBalanceByLedgerNature(out double dBalanceTotal, out bool bolBalanceDifferentPresent)
		{
			DataTable dtRes;
			dBalanceTotal = 0;
			bolBalanceDifferentPresent = false;

			SqlCommand sqlCommand = new SqlCommand("SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, " +
					"CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS DrCr " +
					"FROM " +
					"(" +
					@"  SELECT vLedgerNature AS Particulars, SUM(dDRAmount) AS Debit, SUM(dCRAmount) AS Credit
  FROM 
  ( 
	   SELECT vLedgerNature, 
		        CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, " +
			   @"CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount
     FROM   VW_LedgerTransaction LT
     WHERE ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) AND (vLedgerNature <> N'Stock')
     GROUP BY vLedgerNature, vDrCr 
     UNION " +
		   (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.AutoStockValuationEnabled ?
			   @"SELECT N'Current Assets' AS vLedgerNature, ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, 0 AS dCRAmount
FROM   Items
WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) "

			   :

			   @"SELECT vLedgerNature, ISNULL(SUM(dTranAmount), 0) AS dDRAmount, 0 AS dCRAmount 
				FROM VW_LedgerTransaction
				WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL)
				GROUP BY vLedgerNature ") +
  @"  ) LTRN   " +
  @"GROUP BY vLedgerNature " +
   @") TOP_TABLE " +
   (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) " : string.Empty) +
	"ORDER BY Particulars");
			sqlCommand.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

			dtRes = _dbh.GetInitedDataTableObject(sqlCommand, true);
			double dDebit = 0;
			double dCredit = 0;

			if (dtRes.Rows.Count > 0)
			{
				dDebit = Math.Round(MyCore.GetDouble(dtRes.Compute("SUM(Debit)", string.Empty)), 2);
				dCredit = Math.Round(MyCore.GetDouble(dtRes.Compute("SUM(Credit)", string.Empty)), 2);

				bolBalanceDifferentPresent = dDebit != dCredit;
				if (bolBalanceDifferentPresent)
				{
					double dDebitBalanceDiff = dDebit - dCredit;

					if (dDebitBalanceDiff > 0)
					{
						dBalanceTotal = dDebit;
						dtRes.Rows.Add(BALANCE_DIFF_STRING, 0, dDebitBalanceDiff);
					}
					else
					{
						dBalanceTotal = dCredit;
						dtRes.Rows.Add(BALANCE_DIFF_STRING, Math.Abs(dDebitBalanceDiff), 0);
					}
				}
				else
				{
					dBalanceTotal = dDebit;
				}
			}

			return dtRes;
		}

		/// <summary>
		/// Same shape again, grouped by ledger type. With automatic valuation, the stock label is
		/// "Current Asset" (singular), and LoadLedgerBalancesByLedgerType compares against that
		/// exact text.
		/// </summary>
		private DataTable GetDTTrialBalanceByLedgerType(out double dBalanceTotal, out bool bolBalanceDifferentPresent)
		{
			DataTable dtRes;
			dBalanceTotal = 0;
			bolBalanceDifferentPresent = false;

			SqlCommand sqlCommand = new SqlCommand("SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, " +
					"CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS DrCr " +
					"FROM " +
					"(" +
					@"  SELECT vTypeName AS Particulars, SUM(dDRAmount) AS Debit, SUM(dCRAmount) AS Credit
  FROM 
  ( 
	   SELECT vTypeName, 
		        CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, " +
			   @"CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount
     FROM   VW_LedgerTransaction LT
     WHERE ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) AND (vLedgerNature <> N'Stock')
     GROUP BY vTypeName, vDrCr 
     UNION " +
		   (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.AutoStockValuationEnabled ?
			   @"SELECT N'Current Asset' AS vTypeName, ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, 0 AS dCRAmount
FROM   Items
WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) "

			   :

			   @"SELECT vTypeName, ISNULL(SUM(dTranAmount), 0) AS dDRAmount, 0 AS dCRAmount 
				FROM VW_LedgerTransaction
				WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL)
				GROUP BY vTypeName ") +
  @"  ) LTRN   " +
  @"GROUP BY vTypeName " +
   @") TOP_TABLE " +
   (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) " : string.Empty) +
	"ORDER BY Particulars");
			sqlCommand.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

			dtRes = _dbh.GetInitedDataTableObject(sqlCommand, true);
			double dDebit = 0;
			double dCredit = 0;

			if (dtRes.Rows.Count > 0)
			{
				dDebit = Math.Round(MyCore.GetDouble(dtRes.Compute("SUM(Debit)", string.Empty)), 2);
				dCredit = Math.Round(MyCore.GetDouble(dtRes.Compute("SUM(Credit)", string.Empty)), 2);

				bolBalanceDifferentPresent = dDebit != dCredit;
				if (bolBalanceDifferentPresent)
				{
					double dDebitBalanceDiff = dDebit - dCredit;

					if (dDebitBalanceDiff > 0)
					{
						dBalanceTotal = dDebit;
						dtRes.Rows.Add(BALANCE_DIFF_STRING, 0, dDebitBalanceDiff);
					}
					else
					{
						dBalanceTotal = dCredit;
						dtRes.Rows.Add(BALANCE_DIFF_STRING, Math.Abs(dDebitBalanceDiff), 0);
					}
				}
				else
				{
					dBalanceTotal = dDebit;
				}
			}

			return dtRes;
		}

		/// <summary>
		/// One row per ledger. The inner levels also group by iLedgerTypeID, so two ledgers sharing
		/// a name but not a type stay separate rows ordered by type id. The outer select does not
		/// return that id. With automatic valuation, the Items opening value becomes a ledger row
		/// named "Opening Stock" with type id 0.
		/// </summary>
		private DataTable GetDTTrialBalanceByLedger(out double dBalanceTotal, out bool bolBalanceDifferentPresent)
		{
			DataTable dtRes;
			dBalanceTotal = 0;
			bolBalanceDifferentPresent = false;

			SqlCommand sqlCommand = new SqlCommand("SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, " +
					"CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS DrCr " +
					"FROM " +
					"(" +
					@"  SELECT vLedgerName AS Particulars, 
       SUM(dDRAmount) AS Debit, 
       SUM(dCRAmount) AS Credit, 
       iLedgerTypeID 
  FROM 
  (
	   SELECT vLedgerName, iLedgerTypeID, 
	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, " +
			   @"CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount 
    FROM   VW_LedgerTransaction AS LT 
    WHERE  ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) AND (vLedgerNature <> N'Stock') 
    GROUP BY vLedgerName, iLedgerTypeID, vDrCr
    UNION " +

			   (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.AutoStockValuationEnabled ?
			   @"SELECT N'Opening Stock' AS vLedgerName, 0 AS iLedgerTypeID, ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, 0 AS dCRAmount 
 FROM   Items 
WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) "

			   :

			   @"SELECT vLedgerName, iLedgerTypeID, ISNULL(SUM(dTranAmount), 0) AS dDRAmount, 0 AS dCRAmount FROM VW_LedgerTransaction 
WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) 
GROUP BY vLedgerName, iLedgerTypeID ") +

  @"  ) AS LTRN 
  GROUP BY vLedgerName, iLedgerTypeID 
) TOP_TABLE 
" +
   (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : string.Empty) +
	"ORDER BY Particulars, iLedgerTypeID");
			sqlCommand.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

			dtRes = _dbh.GetInitedDataTableObject(sqlCommand, true);
			double dDebit = 0;
			double dCredit = 0;

			if (dtRes.Rows.Count > 0)
			{
				dDebit = Math.Round(MyCore.GetDouble(dtRes.Compute("SUM(Debit)", string.Empty)), 2);
				dCredit = Math.Round(MyCore.GetDouble(dtRes.Compute("SUM(Credit)", string.Empty)), 2);

				bolBalanceDifferentPresent = dDebit != dCredit;
				if (bolBalanceDifferentPresent)
				{
					double dDebitBalanceDiff = dDebit - dCredit;

					if (dDebitBalanceDiff > 0)
					{
						dBalanceTotal = dDebit;
						dtRes.Rows.Add(BALANCE_DIFF_STRING, 0, dDebitBalanceDiff);
					}
					else
					{
						dBalanceTotal = dCredit;
						dtRes.Rows.Add(BALANCE_DIFF_STRING, Math.Abs(dDebitBalanceDiff), 0);
					}
				}
				else
				{
					dBalanceTotal = dDebit;
				}
			}

			return dtRes;
		}

		/// <summary>
		/// Lists each ledger under its group, except that each group's Sundry Debtors ledgers and
		/// Sundry Creditors ledgers are each summed into a single row whose name ends with "¬". The
		/// parts are joined with UNION ALL. Stock is left out of the dated part only when automatic
		/// valuation is on; otherwise stock ledgers are summed with the same date filter as every
		/// other ledger.
		/// </summary>
		private DataTable GetDTTrialBalanceByGroupWithLedger(out double dBalanceTotal, out bool bolBalanceDifferentPresent)
		{
			DataTable dtRes;
			dBalanceTotal = 0;
			bolBalanceDifferentPresent = false;

			StringBuilder strBuild = new StringBuilder();
			strBuild.AppendLine("SELECT [Group], ");
			strBuild.AppendLine("       [Particulars], ");
			strBuild.AppendLine("       [Debit], ");
			strBuild.AppendLine("       [Credit], ");
			strBuild.AppendLine("       ABS(Debit - Credit) AS [Balance],");
			strBuild.AppendLine("       CASE WHEN (Debit - Credit) >= 0 THEN N'Dr' ELSE N'Cr' END AS [DrCr]");
			strBuild.AppendLine("FROM");
			strBuild.AppendLine("(  ");
			//General Ledgers
			strBuild.AppendLine("   SELECT ");
			strBuild.AppendLine("     vGroupName AS [Group],");
			strBuild.AppendLine("     vLedgerName AS [Particulars],");
			strBuild.AppendLine("     SUM(dDRAmount) AS Debit,");
			strBuild.AppendLine("     SUM(dCRAmount) AS Credit");
			strBuild.AppendLine("   FROM ");
			strBuild.AppendLine("   (");
			strBuild.AppendLine("     SELECT vGroupName,");
			strBuild.AppendLine("       vLedgerName,");
			strBuild.AppendLine("       CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount,");
			strBuild.AppendLine("       CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount");
			strBuild.AppendLine("     FROM VW_LedgerTransaction AS LT");
			strBuild.AppendLine("     WHERE ");
			strBuild.AppendLine("           ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE))");
			// Only with automatic valuation are stock ledgers removed here, because the
			// Items-based "Opening Stock" row is appended further down instead.
			if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.AutoStockValuationEnabled)
			{
				strBuild.AppendLine("       AND (vLedgerNature <> N'Stock')");
			}
			strBuild.AppendLine("       AND (vLedgerNature <> N'Sundry Debtors')");
			strBuild.AppendLine("       AND (vLedgerNature <> N'Sundry Creditors')");
			strBuild.AppendLine("     GROUP BY vGroupName, vLedgerName, vDrCr");
			strBuild.AppendLine("     ");
			strBuild.AppendLine("     UNION ALL");
			strBuild.AppendLine("     ");
			//Sundry Debitors in a single column
			strBuild.AppendLine("     SELECT vGroupName,");
			strBuild.AppendLine("       N'Sundry Debtors ¬' AS vLedgerName,");
			strBuild.AppendLine("       CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount,");
			strBuild.AppendLine("       CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount");
			strBuild.AppendLine("     FROM VW_LedgerTransaction AS LT");
			strBuild.AppendLine("     WHERE ");
			strBuild.AppendLine("           ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE))");
			strBuild.AppendLine("       AND (vLedgerNature = N'Sundry Debtors')");
			strBuild.AppendLine("     GROUP BY vGroupName, vDrCr");
			strBuild.AppendLine("     ");
			strBuild.AppendLine("     UNION ALL");
			strBuild.AppendLine("     ");
			//Sundry creditors in a single column
			strBuild.AppendLine("     SELECT vGroupName,");
			strBuild.AppendLine("       N'Sundry Creditors ¬' AS vLedgerName,");
			strBuild.AppendLine("       CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount,");
			strBuild.AppendLine("       CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount");
			strBuild.AppendLine("     FROM VW_LedgerTransaction AS LT");
			strBuild.AppendLine("     WHERE ");
			strBuild.AppendLine("           ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE))");
			strBuild.AppendLine("       AND (vLedgerNature = N'Sundry Creditors')");
			strBuild.AppendLine("     GROUP BY vGroupName, vDrCr  ");
			strBuild.AppendLine("     ");

			// Adds the Items opening value, quantity times rate over stockable items with positive
			// values, as an "Opening Stock" ledger in "Current Assets".
			if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.AutoStockValuationEnabled)
			{
				strBuild.AppendLine("     UNION ALL");
				strBuild.AppendLine("     ");
				strBuild.AppendLine("     SELECT N'Current Assets' AS vGroupName, ");
				strBuild.AppendLine("            N'Opening Stock' AS vLedgerName, ");
				strBuild.AppendLine("            ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, ");
				strBuild.AppendLine("            0 AS dCRAmount");
				strBuild.AppendLine("      FROM  Items");
				strBuild.AppendLine("     WHERE");
				strBuild.AppendLine("           (bolStockable = 1) ");
				strBuild.AppendLine("       AND (dOpeningQty > 0) ");
				strBuild.AppendLine("       AND (dOpeningRate > 0)");
				strBuild.AppendLine();
			}

			strBuild.AppendLine("   ) AS LTRN ");
			strBuild.AppendLine("   GROUP BY vGroupName, vLedgerName");
			strBuild.AppendLine("   ");
			strBuild.AppendLine(") TOP_TABLE");
			if (chkSuppressZeros.Checked) { strBuild.AppendLine("WHERE ((Debit - Credit) <> 0)"); }
			strBuild.AppendLine("ORDER BY [Group], [Particulars]");

			// Both filters in the built text are fixed strings; only the date goes in as a
			// parameter.
			SqlCommand sqlCommand = new SqlCommand(strBuild.ToString());
			sqlCommand.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

			dtRes = _dbh.GetInitedDataTableObject(sqlCommand, true);
			double dDebit = 0;
			double dCredit = 0;

			if (dtRes.Rows.Count > 0)
			{
				dDebit = Math.Round(MyCore.GetDouble(dtRes.Compute("SUM(Debit)", string.Empty)), 2);
				dCredit = Math.Round(MyCore.GetDouble(dtRes.Compute("SUM(Credit)", string.Empty)), 2);

				bolBalanceDifferentPresent = dDebit != dCredit;
				if (bolBalanceDifferentPresent)
				{
					double dDebitBalanceDiff = dDebit - dCredit;

					if (dDebitBalanceDiff > 0)
					{
						dBalanceTotal = dDebit;
						// The balancing row gets an empty Group, so the grouping loader later
						// gives it a separate header row of its own. Its position after the
						// query's sorted rows is kept, so it stays last.
						dtRes.Rows.Add(string.Empty, BALANCE_DIFF_STRING, 0, dDebitBalanceDiff);
					}
					else
					{
						dBalanceTotal = dCredit;
						dtRes.Rows.Add(string.Empty, BALANCE_DIFF_STRING, Math.Abs(dDebitBalanceDiff), 0);
					}
				}
				else
				{
					dBalanceTotal = dDebit;
				}
			}

			return dtRes;
		}

		/// <summary>
		/// Reloads the top level for the chosen view and tries to reselect the row the user last
		/// left. The Group, Nature and Type views drill to ledger balances, so they look up the
		/// remembered filter. The Ledger and Group with Ledger views drill straight to vouchers, so
		/// they look up the remembered ledger. The filter key is shared by the three views, so a
		/// value remembered in one is also tried after switching to another.
		/// </summary>
		private void LoadTrialBalance()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				cmbTrialView.Visible = true;
				lblView.Visible = true;
				lblTitle.Text = "Trial Balance     as on";

				// Marks whether any view matched; the text is a sentinel meaning nothing was
				// remembered.
				int iSelectedRowIndex = -1;
				string strLastSelectedValue = "No Last Param";

				if (cmbTrialView.SelectedItem.ToString() == "Ledger Group")
				{
					LoadTrialBalanceByLedgerGroup();
					iSelectedRowIndex = 0;

					string strNameKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";

					if (_dicDrillPhaseParam.ContainsKey(strNameKey))
					{
						strLastSelectedValue = _dicDrillPhaseParam[strNameKey];
					}
				}
				else if (cmbTrialView.SelectedItem.ToString() == "Ledger Nature")
				{
					LoadTrialBalanceByLedgerNature();
					iSelectedRowIndex = 0;

					string strNameKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";

					if (_dicDrillPhaseParam.ContainsKey(strNameKey))
					{
						strLastSelectedValue = _dicDrillPhaseParam[strNameKey];
					}
				}
				else if (cmbTrialView.SelectedItem.ToString() == "Ledger Type")
				{
					LoadTrialBalanceByLedgerType();
					iSelectedRowIndex = 0;

					string strNameKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";

					if (_dicDrillPhaseParam.ContainsKey(strNameKey))
					{
						strLastSelectedValue = _dicDrillPhaseParam[strNameKey];
					}
				}
				else if (cmbTrialView.SelectedItem.ToString() == "Group with Ledger")
				{
					LoadTrialBalanceByGroupWithLedger();
					iSelectedRowIndex = 0;

					string strNameKey = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";

					if (_dicDrillPhaseParam.ContainsKey(strNameKey))
					{
						strLastSelectedValue = _dicDrillPhaseParam[strNameKey];
					}
				}
				else if (cmbTrialView.SelectedItem.ToString() == "Ledger")
				{
					LoadTrialBalanceByLedger();
					iSelectedRowIndex = 0;

					string strNameKey = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";

					if (_dicDrillPhaseParam.ContainsKey(strNameKey))
					{
						strLastSelectedValue = _dicDrillPhaseParam[strNameKey];
					}
				}

				// Passes the remembered value and column 0 to DGVUtil.SetSelectedDGVRow, so the
				// entry drilled into earlier can be selected again.
				if (iSelectedRowIndex >= 0 && strLastSelectedValue != "No Last Param")
				{
					DGVUtil.SetSelectedDGVRow(sgvTP1.DataGridViewControl, strLastSelectedValue, 0);
					DGVUtil.SetSelectedDGVRow(sgvTP1.DataGridViewControl, strLastSelectedValue, 0);
				}
			}
			catch (WELMERIO.Shared.SQLClient.DBLibWarning warn)
			{
				WELMERIO.Core.Util.Msg.ShowError(warn.Message);
				Program.LogEvent(warn.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			catch (WELMERIO.Shared.SQLClient.DBLibSqlException sqle)
			{
				WELMERIO.Core.Util.Msg.ShowError(sqle.Message);
				Program.LogEvent(sqle.InnerException.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			catch (Exception ex)
			{
				WELMERIO.Core.Util.Msg.ShowError(ex.Message);

				StringBuilder strSB = new StringBuilder(ex.Message);
				if (ex.InnerException != null) { strSB.AppendLine(); strSB.AppendLine(ex.InnerException.Message); }
				Program.LogEvent(strSB.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Binds the group totals to the main grid and a one-row summary to the grid below it. The
		/// summary is a clone of the result table, so both grids get the same columns in the same
		/// order, which SyncColumnWidth relies on when matching widths by index. Debit and Credit
		/// both show dBalanceTotal, since the balancing row makes the two sides equal.
		/// </summary>
		private void LoadTrialBalanceByLedgerGroup()
		{
			bool bolBalanceDifferentPresent;
			double dBalanceTotal;
			DataTable dtDB = this.GetDTTrialBalanceByLedgerGroup(out dBalanceTotal, out bolBalanceDifferentPresent);
			_currentPhase = DrillPhase.TrialBalance;

			DataTable dtSummary = dtDB.Clone();
			DataRow drNew = dtSummary.NewRow();
			drNew["Debit"] = dBalanceTotal.ToString();
			drNew["Credit"] = dBalanceTotal.ToString();
			dtSummary.Rows.Add(drNew);

			// Clearing the source first lets the grid drop the previous level's columns before a
			// table with different columns is bound.
			sgvTP1.DataGridViewControl.DataSource = null;
			sgvTP1.DataGridViewControl.DataSource = dtDB;
			DGVUtil.SetAllColumnShortMode(sgvTP1.DataGridViewControl, DataGridViewColumnSortMode.NotSortable);
			DGVUtil.AlignFormatNumericColumn(sgvTP1.DataGridViewControl);
			// Numeric columns get at least 160 pixels. The first, text column gets at least 200
			// and takes the remaining width.
			DGVUtil.SetDoubleColumnMinWidth(sgvTP1.DataGridViewControl, 160);
			sgvTP1.DataGridViewControl.Columns[0].MinimumWidth = 200;
			sgvTP1.DataGridViewControl.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			// Columns are cleared explicitly so no columns from an earlier, differently shaped
			// table remain in the summary grid.
			dgvSummaryTP1.DataSource = null;
			dgvSummaryTP1.Columns.Clear();
			dgvSummaryTP1.DataSource = dtSummary;
			DGVUtil.AlignFormatNumericColumn(dgvSummaryTP1);

			SyncColumnWidth(sgvTP1.DataGridViewControl, dgvSummaryTP1);
		}

		/// <summary>
		/// Same binding as the group version, fed by the nature query.
		/// </summary>
		private void LoadTrialBalanceByLedgerNature()
		{
			bool bolBalanceDifferentPresent;
			double dBalanceTotal;
			DataTable dtDB = this.GetDTTrialBalanceByLedgerNature(out dBalanceTotal, out bolBalanceDifferentPresent);
			_currentPhase = DrillPhase.TrialBalance;

			DataTable dtSummary = dtDB.Clone();
			DataRow drNew = dtSummary.NewRow();
			drNew["Debit"] = dBalanceTotal.ToString();
			drNew["Credit"] = dBalanceTotal.ToString();
			dtSummary.Rows.Add(drNew);

			sgvTP1.DataGridViewControl.DataSource = null;
			sgvTP1.DataGridViewControl.DataSource = dtDB;
			DGVUtil.SetAllColumnShortMode(sgvTP1.DataGridViewControl, DataGridViewColumnSortMode.NotSortable);
			DGVUtil.AlignFormatNumericColumn(sgvTP1.DataGridViewControl);
			DGVUtil.SetDoubleColumnMinWidth(sgvTP1.DataGridViewControl, 160);
			sgvTP1.DataGridViewControl.Columns[0].MinimumWidth = 200;
			sgvTP1.DataGridViewControl.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			dgvSummaryTP1.DataSource = null;
			dgvSummaryTP1.Columns.Clear();
			dgvSummaryTP1.DataSource = dtSummary;
			DGVUtil.AlignFormatNumericColumn(dgvSummaryTP1);

			SyncColumnWidth(sgvTP1.DataGridViewControl, dgvSummaryTP1);
		}

		/// <summary>
		/// Same binding as the group version, fed by the type query.
		/// </summary>
		private void LoadTrialBalanceByLedgerType()
		{
			bool bolBalanceDifferentPresent;
			double dBalanceTotal;
			DataTable dtDB = this.GetDTTrialBalanceByLedgerType(out dBalanceTotal, out bolBalanceDifferentPresent);
			_currentPhase = DrillPhase.TrialBalance;

			DataTable dtSummary = dtDB.Clone();
			DataRow drNew = dtSummary.NewRow();
			drNew["Debit"] = dBalanceTotal.ToString();
			drNew["Credit"] = dBalanceTotal.ToString();
			dtSummary.Rows.Add(drNew);

			sgvTP1.DataGridViewControl.DataSource = null;
			sgvTP1.DataGridViewControl.DataSource = dtDB;
			DGVUtil.SetAllColumnShortMode(sgvTP1.DataGridViewControl, DataGridViewColumnSortMode.NotSortable);
			DGVUtil.AlignFormatNumericColumn(sgvTP1.DataGridViewControl);
			DGVUtil.SetDoubleColumnMinWidth(sgvTP1.DataGridViewControl, 160);
			sgvTP1.DataGridViewControl.Columns[0].MinimumWidth = 200;
			sgvTP1.DataGridViewControl.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			dgvSummaryTP1.DataSource = null;
			dgvSummaryTP1.Columns.Clear();
			dgvSummaryTP1.DataSource = dtSummary;
			DGVUtil.AlignFormatNumericColumn(dgvSummaryTP1);

			SyncColumnWidth(sgvTP1.DataGridViewControl, dgvSummaryTP1);
		}

		/// <summary>
		/// Same binding as the group version, fed by the per-ledger query.
		/// </summary>
		private void LoadTrialBalanceByLedger()
		{
			bool bolBalanceDifferentPresent;
			double dBalanceTotal;
			DataTable dtDB = this.GetDTTrialBalanceByLedger(out dBalanceTotal, out bolBalanceDifferentPresent);
			_currentPhase = DrillPhase.TrialBalance;

			DataTable dtSummary = dtDB.Clone();
			DataRow drNew = dtSummary.NewRow();
			drNew["Debit"] = dBalanceTotal.ToString();
			drNew["Credit"] = dBalanceTotal.ToString();
			dtSummary.Rows.Add(drNew);

			sgvTP1.DataGridViewControl.DataSource = null;
			sgvTP1.DataGridViewControl.DataSource = dtDB;
			DGVUtil.SetAllColumnShortMode(sgvTP1.DataGridViewControl, DataGridViewColumnSortMode.NotSortable);
			DGVUtil.AlignFormatNumericColumn(sgvTP1.DataGridViewControl);
			DGVUtil.SetDoubleColumnMinWidth(sgvTP1.DataGridViewControl, 160);
			sgvTP1.DataGridViewControl.Columns[0].MinimumWidth = 200;
			sgvTP1.DataGridViewControl.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			dgvSummaryTP1.DataSource = null;
			dgvSummaryTP1.Columns.Clear();
			dgvSummaryTP1.DataSource = dtSummary;
			DGVUtil.AlignFormatNumericColumn(dgvSummaryTP1);

			SyncColumnWidth(sgvTP1.DataGridViewControl, dgvSummaryTP1);
		}

		/// <summary>
		/// Turns the flat group-and-ledger rows into a list with a header row before each group,
		/// then binds it like the other views. The summary is cloned after the Group column is
		/// removed, so its columns line up with the displayed ones.
		/// </summary>
		private void LoadTrialBalanceByGroupWithLedger()
		{
			bool bolBalanceDifferentPresent;
			double dBalanceTotal;
			DataTable dtDB = this.GetDTTrialBalanceByGroupWithLedger(out dBalanceTotal, out bolBalanceDifferentPresent);

            //SQL query must be able to sort the group and ledgers. This cannot be sorted externally, since the column to sort
            //is modified with the group markers. In this case the sql is sorted by Group, then Ledger of the original data table. Which will keep
            //intact when the data is rolled into a Datatable. The group marker entries can then be added between as a separator. 
            DataTable dtDBWithGrouping = dtDB.Clone();

            // The distinct view keeps the order in which groups first appear, which is the query's
            // sort order, so groups come out in the same order as the query returned them.
            foreach (DataRow row in dtDB.DefaultView.ToTable(true, new String[] { "Group" }).Rows)
			{
				DataRow dataRow = dtDBWithGrouping.NewRow();
				// A header row has only Particulars filled, as the group name plus " ¬" (for
				// example "Current Assets ¬"); its amounts stay empty. That suffix is what
				// RowPrePaint colours and DrillDown refuses to open.
				dataRow[1] = (row)[0] + " " + "¬";
				dtDBWithGrouping.Rows.Add(dataRow);
				// Apostrophes are doubled for the filter expression, so a group named Owner's
				// Capital becomes 'Owner''s Capital'. The group's ledger rows are then copied in
				// after the header row.
				dtDB.Select("Group = '" + (row)[0].ToString().Replace("'", "''") + "'").CopyToDataTable(dtDBWithGrouping, LoadOption.PreserveChanges);
			}

            //Remove Group column
            dtDBWithGrouping.Columns.RemoveAt(0);

            // With Group removed, column 0 is Particulars, which DrillDown and RowPrePaint read.
            _currentPhase = DrillPhase.TrialBalance;
			DataTable dtSummary = dtDBWithGrouping.Clone();
			DataRow drNew = dtSummary.NewRow();
			drNew["Debit"] = dBalanceTotal.ToString();
			drNew["Credit"] = dBalanceTotal.ToString();
			dtSummary.Rows.Add(drNew);

			sgvTP1.DataGridViewControl.DataSource = null;
			sgvTP1.DataGridViewControl.DataSource = dtDBWithGrouping;
			DGVUtil.SetAllColumnShortMode(sgvTP1.DataGridViewControl, DataGridViewColumnSortMode.NotSortable);
			DGVUtil.AlignFormatNumericColumn(sgvTP1.DataGridViewControl);
			DGVUtil.SetDoubleColumnMinWidth(sgvTP1.DataGridViewControl, 160);
			sgvTP1.DataGridViewControl.Columns[0].MinimumWidth = 200;
			sgvTP1.DataGridViewControl.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			dgvSummaryTP1.DataSource = null;
			dgvSummaryTP1.Columns.Clear();
			dgvSummaryTP1.DataSource = dtSummary;
			DGVUtil.AlignFormatNumericColumn(dgvSummaryTP1);

			SyncColumnWidth(sgvTP1.DataGridViewControl, dgvSummaryTP1);
		}

		/// <summary>
		/// Shows the ledgers of one group with their balances. It appends a summary row when rows
		/// exist, records the group as the LedgerBalance filter, and reselects the last ledger
		/// viewed. Empty names and the balancing row are ignored.
		/// </summary>
		private void LoadLedgerBalancesByLedgerGroup(string sGroupName)
		{
			if (sGroupName.Length == 0 || sGroupName == BALANCE_DIFF_STRING) { return; }

			// The stock row is added only to the list of the group that holds stock: "Current
			// Assets" with automatic valuation, or otherwise the group of the stock ledger read at
			// load.
			bool bStockActivationRequired = false;
			if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.AutoStockValuationEnabled)
			{
				if (sGroupName == "Current Assets")
				{
					bStockActivationRequired = true;
				}
			}
			else
			{
				if (sGroupName == _ltiStockLedger.sGroupName)
				{
					bStockActivationRequired = true;
				}
			}

			// The outer layer moves negative sums to the opposite side. For example, Debit -20 and
			// Credit 5 become Debit 0 and Credit 25. Balance and the Dr/Cr column, named with a
			// single space, are computed before that move, giving 25 Cr, which agrees with the
			// moved values.
			string strSQLByLedger = "SELECT Particulars, (CASE WHEN Debit > 0 THEN Debit ELSE 0 END) + (CASE WHEN Credit < 0 THEN ABS(Credit) ELSE 0 END) AS Debit, " +
					"(CASE WHEN Debit < 0 THEN ABS(Debit) ELSE 0 END) + (CASE WHEN Credit > 0 THEN Credit ELSE 0 END) AS Credit, " +
					 "Balance, [ ] FROM" +
					@"
(
 SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM 
 ( 
  SELECT vLedgerName AS Particulars, 
         SUM(dDRAmount) AS Debit, 
         SUM(dCRAmount) AS Credit 
  FROM   
  (
	   SELECT vLedgerName, 
	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, 
	          CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount 
    FROM   VW_LedgerTransaction AS LT 
    WHERE  (vGroupName = @FILTER) AND (vLedgerNature <> N'Stock') AND ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) 
    GROUP BY vLedgerName, vDrCr
" + (bStockActivationRequired ?
	@"    UNION 
" +
(WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.AutoStockValuationEnabled ?
			   @"SELECT N'Opening Stock' AS vLedgerName, ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, 0 AS dCRAmount 
 FROM   Items 
WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) 
" :
			   @"SELECT vLedgerName, ISNULL(SUM(dTranAmount), 0) AS dDRAmount, 0 AS dCRAmount FROM VW_LedgerTransaction 
WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) 
GROUP BY vLedgerName 
")
: "") + "  ) AS LTRN \r\n" +
@"  GROUP BY vLedgerName 
) TOP_TABLE 
" +
(chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : string.Empty) +
@") AA 
ORDER BY Particulars";

			// The group name is passed as a parameter of at most 50 characters.
			SqlCommand sqlCommand = new SqlCommand(strSQLByLedger);
			sqlCommand.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sGroupName;
			sqlCommand.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

			DataTable dtDB = _dbh.GetInitedDataTableObject(sqlCommand, true);

			double dBalanceTotalDebit = 0;
			double dBalanceTotalCredit = 0;

			// The summary keeps the same columns. When there are no ledger rows, it stays empty
			// instead of showing zero totals.
			DataTable dtSummary = dtDB.Clone();
			if (dtDB.Rows.Count > 0)
			{
				dBalanceTotalDebit = Math.Round(MyCore.GetDouble(dtDB.Compute("SUM(Debit)", string.Empty)), 2);
				dBalanceTotalCredit = Math.Round(MyCore.GetDouble(dtDB.Compute("SUM(Credit)", string.Empty)), 2);

				double dBalanceDiff = dBalanceTotalDebit - dBalanceTotalCredit;
				string strBalanceDrCr = dBalanceDiff >= 0 ? "Dr" : "Cr";

				// The summary row reads "Balance" with both totals and their net. For example,
				// 1200 Debit and 800 Credit give 400 Dr; equal totals give 0 Dr.
				dtSummary.Rows.Add("Balance", dBalanceTotalDebit, dBalanceTotalCredit, Math.Abs(dBalanceDiff), strBalanceDrCr);
			}

			// The phase is set and the group remembered before binding, so Refresh and DrillUp can
			// rebuild this level later.
			_currentPhase = DrillPhase.LedgerBalance;
			string strNameKey = _currentPhase.ToString() + "@FILTER";

			if (_dicDrillPhaseParam.ContainsKey(strNameKey)) { _dicDrillPhaseParam[strNameKey] = sGroupName; } else { _dicDrillPhaseParam.Add(strNameKey, sGroupName); }

			sgvTP1.DataGridViewControl.DataSource = null;
			sgvTP1.DataGridViewControl.DataSource = dtDB;
			DGVUtil.SetAllColumnShortMode(sgvTP1.DataGridViewControl, DataGridViewColumnSortMode.NotSortable);
			DGVUtil.AlignFormatNumericColumn(sgvTP1.DataGridViewControl);
			DGVUtil.SetDoubleColumnMinWidth(sgvTP1.DataGridViewControl, 160);
			sgvTP1.DataGridViewControl.Columns[0].MinimumWidth = 200;
			sgvTP1.DataGridViewControl.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			dgvSummaryTP1.DataSource = null;
			dgvSummaryTP1.Columns.Clear();
			dgvSummaryTP1.DataSource = dtSummary;
			DGVUtil.AlignFormatNumericColumn(dgvSummaryTP1);

			SyncColumnWidth(sgvTP1.DataGridViewControl, dgvSummaryTP1);

			// The last ledger viewed is reselected only when the grid has at least two rows.
			if (sgvTP1.DataGridViewControl.Rows.Count > 1)
			{
				strNameKey = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";
				if (_dicDrillPhaseParam.ContainsKey(strNameKey))
				{
					strNameKey = _dicDrillPhaseParam[strNameKey];
					DGVUtil.SetSelectedDGVRow(sgvTP1.DataGridViewControl, strNameKey, 0);
				}
			}

			// The view picker is hidden because it only applies to the top level; LoadTrialBalance
			// shows it again.
			lblTitle.Text = "Ledger Balances for the group, " + sGroupName + "     upto";
			cmbTrialView.Visible = false;
			lblView.Visible = false;
		}

		/// <summary>
		/// Same as the group version but filtered by ledger nature. This query has no outer layer,
		/// so negative sums stay in their own column.
		/// </summary>
		private void LoadLedgerBalancesByLedgerNature(string sLedgerNature)
		{
			if (sLedgerNature.Length == 0 || sLedgerNature == BALANCE_DIFF_STRING) { return; }

			bool bStockActivationRequired = false;
			if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.AutoStockValuationEnabled)
			{
				if (sLedgerNature == "Current Assets")
				{
					bStockActivationRequired = true;
				}
			}
			else
			{
				// Without automatic valuation, undated stock amounts are added only to the list of
				// the stock ledger's own nature.
				if (sLedgerNature == _ltiStockLedger.sLedgerNature)
				{
					bStockActivationRequired = true;
				}
			}

			string strSQLByLedger = "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM " +
					@"
( 
  SELECT vLedgerName AS Particulars, 
         SUM(dDRAmount) AS Debit, 
         SUM(dCRAmount) AS Credit 
  FROM   
  (
	   SELECT vLedgerName, 
	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, 
	          CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount 
    FROM   VW_LedgerTransaction AS LT 
    WHERE  (vLedgerNature = @FILTER) AND (vLedgerNature <> N'Stock') AND ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) 
    GROUP BY vLedgerName, vDrCr
" + (bStockActivationRequired ?
	@"    UNION 
" +
(WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.AutoStockValuationEnabled ?
			   @"SELECT N'Opening Stock' AS vLedgerName, ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, 0 AS dCRAmount 
 FROM   Items 
WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) 
" :
			   @"SELECT vLedgerName, ISNULL(SUM(dTranAmount), 0) AS dDRAmount, 0 AS dCRAmount FROM VW_LedgerTransaction 
WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) 
GROUP BY vLedgerName 
") : "") + @"  ) AS LTRN 
  GROUP BY vLedgerName 
) TOP_TABLE 
" +
(chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : string.Empty) +
"ORDER BY Particulars";


			SqlCommand sqlCommand = new SqlCommand(strSQLByLedger);
			sqlCommand.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sLedgerNature;
			sqlCommand.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

			DataTable dtDB = _dbh.GetInitedDataTableObject(sqlCommand, true);

			double dBalanceTotalDebit = 0;
			double dBalanceTotalCredit = 0;

			DataTable dtSummary = dtDB.Clone();
			if (dtDB.Rows.Count > 0)
			{
				dBalanceTotalDebit = Math.Round(MyCore.GetDouble(dtDB.Compute("SUM(Debit)", string.Empty)), 2);
				dBalanceTotalCredit = Math.Round(MyCore.GetDouble(dtDB.Compute("SUM(Credit)", string.Empty)), 2);

				double dBalanceDiff = dBalanceTotalDebit - dBalanceTotalCredit;
				string strBalanceDrCr = dBalanceDiff >= 0 ? "Dr" : "Cr";

				dtSummary.Rows.Add("Balance", dBalanceTotalDebit, dBalanceTotalCredit, Math.Abs(dBalanceDiff), strBalanceDrCr);
			}

			_currentPhase = DrillPhase.LedgerBalance;
			string strNameKey = _currentPhase.ToString() + "@FILTER";

			if (_dicDrillPhaseParam.ContainsKey(strNameKey)) { _dicDrillPhaseParam[strNameKey] = sLedgerNature; } else { _dicDrillPhaseParam.Add(strNameKey, sLedgerNature); }

			sgvTP1.DataGridViewControl.DataSource = null;
			sgvTP1.DataGridViewControl.DataSource = dtDB;
			DGVUtil.SetAllColumnShortMode(sgvTP1.DataGridViewControl, DataGridViewColumnSortMode.NotSortable);
			DGVUtil.AlignFormatNumericColumn(sgvTP1.DataGridViewControl);
			DGVUtil.SetDoubleColumnMinWidth(sgvTP1.DataGridViewControl, 160);
			sgvTP1.DataGridViewControl.Columns[0].MinimumWidth = 200;
			sgvTP1.DataGridViewControl.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			dgvSummaryTP1.DataSource = null;
			dgvSummaryTP1.Columns.Clear();
			dgvSummaryTP1.DataSource = dtSummary;
			DGVUtil.AlignFormatNumericColumn(dgvSummaryTP1);

			SyncColumnWidth(sgvTP1.DataGridViewControl, dgvSummaryTP1);

			if (sgvTP1.DataGridViewControl.Rows.Count > 1)
			{
				strNameKey = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";
				if (_dicDrillPhaseParam.ContainsKey(strNameKey))
				{
					strNameKey = _dicDrillPhaseParam[strNameKey];
					DGVUtil.SetSelectedDGVRow(sgvTP1.DataGridViewControl, strNameKey, 0);
				}
			}

			lblTitle.Text = "Ledger Balances for the group, " + sLedgerNature + "     upto";
			cmbTrialView.Visible = false;
			lblView.Visible = false;
		}

		/// <summary>
		/// Same as the nature version but filtered by ledger type.
		/// </summary>
		private void LoadLedgerBalancesByLedgerType(string sLedgerType)
		{
			if (sLedgerType.Length == 0 || sLedgerType == BALANCE_DIFF_STRING) { return; }

			bool bStockActivationRequired = false;
			if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.AutoStockValuationEnabled)
			{
				// Matches the singular "Current Asset" label that the type-level query gives to
				// opening stock.
				if (sLedgerType == "Current Asset")
				{
					bStockActivationRequired = true;
				}
			}
			else
			{
				if (sLedgerType == _ltiStockLedger.sTypeName)
				{
					bStockActivationRequired = true;
				}
			}

			string strSQLByLedger = "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM " +
					@"
( 
  SELECT vLedgerName AS Particulars, 
         SUM(dDRAmount) AS Debit, 
         SUM(dCRAmount) AS Credit 
  FROM   
  (
	   SELECT vLedgerName, 
	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, 
	          CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount 
    FROM   VW_LedgerTransaction AS LT 
    WHERE  (vTypeName = @FILTER) AND (vLedgerNature <> N'Stock') AND ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) 
    GROUP BY vLedgerName, vDrCr
" + (bStockActivationRequired ?
	@"    UNION 
" +
(WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.AutoStockValuationEnabled ?
			   @"SELECT N'Opening Stock' AS vLedgerName, ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, 0 AS dCRAmount 
 FROM   Items 
WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) 
" :
			   @"SELECT vLedgerName, ISNULL(SUM(dTranAmount), 0) AS dDRAmount, 0 AS dCRAmount FROM VW_LedgerTransaction 
WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) 
GROUP BY vLedgerName 
") : "") + @"  ) AS LTRN 
  GROUP BY vLedgerName 
) TOP_TABLE 
" +
(chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : string.Empty) +
"ORDER BY Particulars";

			SqlCommand sqlCommand = new SqlCommand(strSQLByLedger);
			sqlCommand.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sLedgerType;
			sqlCommand.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

			DataTable dtDB = _dbh.GetInitedDataTableObject(sqlCommand, true);

			double dBalanceTotalDebit = 0;
			double dBalanceTotalCredit = 0;

			DataTable dtSummary = dtDB.Clone();
			if (dtDB.Rows.Count > 0)
			{
				dBalanceTotalDebit = Math.Round(MyCore.GetDouble(dtDB.Compute("SUM(Debit)", string.Empty)), 2);
				dBalanceTotalCredit = Math.Round(MyCore.GetDouble(dtDB.Compute("SUM(Credit)", string.Empty)), 2);

				double dBalanceDiff = dBalanceTotalDebit - dBalanceTotalCredit;
				string strBalanceDrCr = dBalanceDiff >= 0 ? "Dr" : "Cr";

				dtSummary.Rows.Add("Balance", dBalanceTotalDebit, dBalanceTotalCredit, Math.Abs(dBalanceDiff), strBalanceDrCr);
			}

			_currentPhase = DrillPhase.LedgerBalance;
			string strNameKey = _currentPhase.ToString() + "@FILTER";

			if (_dicDrillPhaseParam.ContainsKey(strNameKey)) { _dicDrillPhaseParam[strNameKey] = sLedgerType; } else { _dicDrillPhaseParam.Add(strNameKey, sLedgerType); }

			sgvTP1.DataGridViewControl.DataSource = null;
			sgvTP1.DataGridViewControl.DataSource = dtDB;
			DGVUtil.SetAllColumnShortMode(sgvTP1.DataGridViewControl, DataGridViewColumnSortMode.NotSortable);
			DGVUtil.AlignFormatNumericColumn(sgvTP1.DataGridViewControl);
			DGVUtil.SetDoubleColumnMinWidth(sgvTP1.DataGridViewControl, 160);
			sgvTP1.DataGridViewControl.Columns[0].MinimumWidth = 200;
			sgvTP1.DataGridViewControl.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			dgvSummaryTP1.DataSource = null;
			dgvSummaryTP1.Columns.Clear();
			dgvSummaryTP1.DataSource = dtSummary;
			DGVUtil.AlignFormatNumericColumn(dgvSummaryTP1);

			SyncColumnWidth(sgvTP1.DataGridViewControl, dgvSummaryTP1);

			if (sgvTP1.DataGridViewControl.Rows.Count > 1)
			{
				strNameKey = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";
				if (_dicDrillPhaseParam.ContainsKey(strNameKey))
				{
					strNameKey = _dicDrillPhaseParam[strNameKey];
					DGVUtil.SetSelectedDGVRow(sgvTP1.DataGridViewControl, strNameKey, 0);
				}
			}

			lblTitle.Text = "Ledger Balances for the group, " + sLedgerType + "     upto";
			cmbTrialView.Visible = false;
			lblView.Visible = false;
		}

		/// <summary>
		/// Opens the second tab with the vouchers of one ledger, read through the paged cache. The
		/// first call builds the cache and the virtual grid's columns. Later calls keep the columns
		/// and only point the cache at the new ledger, date and suppress-zero state before
		/// reloading its first page.
		/// </summary>
		private void LoadLedgerVouchers(string sLedgerName)
		{
			if (sLedgerName.Length == 0 || sLedgerName == BALANCE_DIFF_STRING) { return; }

			//Hide Stock Ledger
			if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.AutoStockValuationEnabled && sLedgerName == "Opening Stock")
			{
				// With automatic valuation, this row is computed from Items in the queries above
				// rather than from ledger transactions, so no voucher list is opened for it.
				return;
			}


			// The ledger is remembered so that DrillUp can reselect it and a refresh can reload
			// it.
			_currentPhase = DrillPhase.Vouchers;
			string strNameKey = _currentPhase.ToString() + "@LEDGER_NAME";

			if (_dicDrillPhaseParam.ContainsKey(strNameKey)) { _dicDrillPhaseParam[strNameKey] = sLedgerName; } else { _dicDrillPhaseParam.Add(strNameKey, sLedgerName); }

			lblTitle.Text = sLedgerName + " Vouchers     upto";
			cmbTrialView.Visible = false;
			lblView.Visible = false;

			tabCtrl.SelectedTab = tabPage2;
			DataGridView dgvVoucher = sgvTP2.DataGridViewControl;
			int iNoOfCol = 0;

			// When a cache already exists, it is re-filtered and its first page reloaded, which
			// also resets the row count.
			if (_voucherCache != null)
			{
				_voucherCache.UpdateProductCacheFilter(sLedgerName, dtpDate.ValueASDateOnly, chkSuppressZeros.Checked);
				ReloadFirstPageVoucherCache();
			}
			else
			{
				// The page size comes from the cache size saved for the current database host
				// setting.
				_voucherCache = new TrialBalanceVoucherCacheProvider(_dbh, sLedgerName, dtpDate.ValueASDateOnly, chkSuppressZeros.Checked, WELMERIO.Classes.CacheProvidersSetting.HKCU.GetCacheSize(Program.DBHostTopology));

				// Column autosizing is off, and rows are sized only from displayed cells, so the
				// grid does not ask for values of rows that are off screen.
				dgvVoucher.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
				dgvVoucher.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;

				// In virtual mode the grid holds no data; each visible cell is filled through
				// sgvTP2_DataGridViewControl_CellValueNeeded from the cache's current page.
				dgvVoucher.VirtualMode = true;

				DataTable dtDB = _voucherCache.CacheDataTable;
				iNoOfCol = dtDB.Columns.Count;
				// Columns are created by count and named from the cache table's captions, so their
				// order must match that table's columns, which CellValueNeeded indexes by
				// position.
				dgvVoucher.ColumnCount = iNoOfCol;
				Type typDType;

				for (int i = 0; i < iNoOfCol; i++)
				{
					dgvVoucher.Columns[i].HeaderText = dtDB.Columns[i].Caption;

					typDType = dtDB.Columns[i].DataType;
					// Integer columns are right-aligned; double and float columns are
					// right-aligned and shown with two decimals.
					if (typDType == typeof(int) || typDType == typeof(Int64))
					{
						dgvVoucher.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					}
					else if (typDType == typeof(double) || typDType == typeof(float))
					{
						dgvVoucher.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
						dgvVoucher.Columns[i].DefaultCellStyle.Format = "0.00";
					}
				}
			}

			// The grid gets as many rows as the cache reports for the whole filtered set, not just
			// the loaded page.
			SetVirtualProductGridRow(_voucherCache.TotalRecordExists);

			// Only the first call sets these, since iNoOfCol stays 0 when the cache is reused.
			// Column 1 is zero-padded to six digits, so 42 shows as 000042, and column 3 takes the
			// spare width.
			if (iNoOfCol > 0)
			{
				dgvVoucher.Columns[1].DefaultCellStyle.Format = "000000";
				dgvVoucher.Columns[3].MinimumWidth = 100;
				dgvVoucher.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			}

			sgvTP2.InitializeAfterVirtualMode();
		}

		/// <summary>
		/// Opens the selected row one level deeper. At the voucher level it opens the document
		/// behind the row and refreshes if the document was saved. Elsewhere it chooses the next
		/// loader from the view and the phase. Group headers and collapsed Sundry rows, both ending
		/// in "¬", are skipped, and such a click does not set _bolAlertFormClose.
		/// </summary>
		private void DrillDown()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				if (_currentPhase == DrillPhase.Vouchers)
				{
					if (sgvTP2.DataGridViewControl.SelectedRows.Count > 0)
					{
						long tempRecID = 0;
						string tempDocTypeString;

						// The record id is read from the second-to-last voucher column. Only a
						// positive whole number leads on to opening a document.
						tempDocTypeString = (sgvTP2.DataGridViewControl[sgvTP2.DataGridViewControl.ColumnCount - 2, sgvTP2.DataGridViewControl.SelectedRows[0].Index].Value ?? string.Empty).ToString();
						if (long.TryParse(tempDocTypeString, out tempRecID))
						{
							if (tempRecID > 0)
							{
								// Column 2 must hold a DocumentType member name exactly; any other
								// text is ignored.
								tempDocTypeString = (sgvTP2.DataGridViewControl[2, sgvTP2.DataGridViewControl.SelectedRows[0].Index].Value ?? string.Empty).ToString();
								if (Enum.IsDefined(typeof(DocumentType), tempDocTypeString))
								{
									DocumentType tempDocType = (DocumentType)Enum.Parse(typeof(DocumentType), tempDocTypeString);
									// A true result means the document dialog closed with OK, so
									// balances may have changed and the whole current phase is
									// rebuilt.
									if (LoadDocumentModally(tempRecID, tempDocType))
									{
										//Generate everything again
										this.RefreshCurrentPhase();
									}
								}
							}
						}
						// Set even when no document could be opened, so later leaving the top
						// level asks first.
						_bolAlertFormClose = true;
					}
				}
				else
				{
					if (sgvTP1.DataGridViewControl.SelectedRows.Count > 0)
					{
						if (_currentPhase == DrillPhase.TrialBalance)
						{
							string strSelected = cmbTrialView.SelectedItem.ToString();
							if (strSelected == "Ledger Group")
							{
								strSelected = sgvTP1.DataGridViewControl.SelectedRows[0].Cells[0].Value.ToString();

								LoadLedgerBalancesByLedgerGroup(strSelected);
							}
							else if (strSelected == "Ledger Nature")
							{
								strSelected = sgvTP1.DataGridViewControl.SelectedRows[0].Cells[0].Value.ToString();

								LoadLedgerBalancesByLedgerNature(strSelected);
							}
							else if (strSelected == "Ledger Type")
							{
								strSelected = sgvTP1.DataGridViewControl.SelectedRows[0].Cells[0].Value.ToString();

								LoadLedgerBalancesByLedgerType(strSelected);
							}
							else if (strSelected == "Group with Ledger")
							{
								strSelected = sgvTP1.DataGridViewControl.SelectedRows[0].Cells[0].Value.ToString();
								// Both group headers and the collapsed Sundry Debtors and Sundry
								// Creditors rows end with this mark, so neither has a single
								// ledger to open.
								if (strSelected.EndsWith("¬"))
								{
									return;
								}
								LoadLedgerVouchers(strSelected);
							}
							else if (strSelected == "Ledger")
							{
								strSelected = sgvTP1.DataGridViewControl.SelectedRows[0].Cells[0].Value.ToString();

								LoadLedgerVouchers(strSelected);
							}
						}
						else if (_currentPhase == DrillPhase.LedgerBalance)
						{
							// Every row on this level is a ledger, so drilling goes straight to
							// its vouchers.
							string strSelected = sgvTP1.DataGridViewControl.SelectedRows[0].Cells[0].Value.ToString();

							LoadLedgerVouchers(strSelected);
						}

						_bolAlertFormClose = true;
					}
				}
			}
			catch (WELMERIO.Shared.SQLClient.DBLibWarning warn)
			{
				WELMERIO.Core.Util.Msg.ShowError(warn.Message);
				Program.LogEvent(warn.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			catch (WELMERIO.Shared.SQLClient.DBLibSqlException sqle)
			{
				WELMERIO.Core.Util.Msg.ShowError(sqle.Message);
				Program.LogEvent(sqle.InnerException.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			catch (Exception ex)
			{
				WELMERIO.Core.Util.Msg.ShowError(ex.Message);

				StringBuilder strSB = new StringBuilder(ex.Message);
				if (ex.InnerException != null) { strSB.AppendLine(); strSB.AppendLine(ex.InnerException.Message); }
				Program.LogEvent(strSB.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Moves up one level. At the top level it closes the form, asking first once
		/// _bolAlertFormClose is set; only a Yes closes. From vouchers, it returns to the
		/// ledger-balance list for the Group, Nature and Type views, or to the top level for the
		/// two views that skipped that list.
		/// </summary>
		private void DrillUp()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				if (_currentPhase == DrillPhase.TrialBalance)
				{
					if (!_bolAlertFormClose || WELMERIO.Core.Util.Msg.AskQuestion("Are you sure to close this form?", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
					{
						Close();
					}
				}
				else if (_currentPhase == DrillPhase.LedgerBalance)
				{
					LoadTrialBalance();
				}
				else if (_currentPhase == DrillPhase.Vouchers)
				{
					tabCtrl.SelectedTab = tabPage1;

					// Nothing loads if no filter was remembered; the first tab is still selected.
					string strSelected = cmbTrialView.SelectedItem.ToString();
					if (strSelected == "Ledger Group")
					{
						strSelected = DrillPhase.LedgerBalance.ToString() + "@FILTER";
						if (_dicDrillPhaseParam.ContainsKey(strSelected))
						{
							strSelected = _dicDrillPhaseParam[strSelected];
							LoadLedgerBalancesByLedgerGroup(strSelected);
						}
					}
					else if (strSelected == "Ledger Nature")
					{
						strSelected = DrillPhase.LedgerBalance.ToString() + "@FILTER";
						if (_dicDrillPhaseParam.ContainsKey(strSelected))
						{
							strSelected = _dicDrillPhaseParam[strSelected];
							LoadLedgerBalancesByLedgerNature(strSelected);
						}
					}
					else if (strSelected == "Ledger Type")
					{
						strSelected = DrillPhase.LedgerBalance.ToString() + "@FILTER";
						if (_dicDrillPhaseParam.ContainsKey(strSelected))
						{
							strSelected = _dicDrillPhaseParam[strSelected];
							LoadLedgerBalancesByLedgerType(strSelected);
						}
					}
					else if (strSelected == "Group with Ledger" || strSelected == "Ledger")
					{
						LoadTrialBalance();
					}
				}
			}
			catch (WELMERIO.Shared.SQLClient.DBLibWarning warn)
			{
				WELMERIO.Core.Util.Msg.ShowError(warn.Message);
				Program.LogEvent(warn.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			catch (WELMERIO.Shared.SQLClient.DBLibSqlException sqle)
			{
				WELMERIO.Core.Util.Msg.ShowError(sqle.Message);
				Program.LogEvent(sqle.InnerException.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			catch (Exception ex)
			{
				WELMERIO.Core.Util.Msg.ShowError(ex.Message);

				StringBuilder strSB = new StringBuilder(ex.Message);
				if (ex.InnerException != null) { strSB.AppendLine(); strSB.AppendLine(ex.InnerException.Message); }
				Program.LogEvent(strSB.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Reloads the current level with the current date and suppress-zero state, using the
		/// remembered filter or ledger. Ledger balances are reloaded through the loader for the
		/// current view; any view other than Nature and Type uses the group loader.
		/// </summary>
		private void RefreshCurrentPhase()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				if (_currentPhase == DrillPhase.TrialBalance)
				{
					LoadTrialBalance();
				}
				else
				{
					string strSelected;
					if (_currentPhase == DrillPhase.LedgerBalance)
					{
						strSelected = _currentPhase.ToString() + "@FILTER";
						if (_dicDrillPhaseParam.ContainsKey(strSelected))
						{
							strSelected = _dicDrillPhaseParam[strSelected];
							string strView = cmbTrialView.SelectedItem.ToString();
							if (strView == "Ledger Nature") { LoadLedgerBalancesByLedgerNature(strSelected); }
							else if (strView == "Ledger Type") { LoadLedgerBalancesByLedgerType(strSelected); }
							else { LoadLedgerBalancesByLedgerGroup(strSelected); }
						}
					}
					else if (_currentPhase == DrillPhase.Vouchers)
					{
						// The cache's first page is reloaded first. LoadLedgerVouchers then
						// applies the current date and suppress-zero flag to the cache filter and
						// reloads it again.
						ReloadFirstPageVoucherCache();

						strSelected = _currentPhase.ToString() + "@LEDGER_NAME";
						if (_dicDrillPhaseParam.ContainsKey(strSelected))
						{
							strSelected = _dicDrillPhaseParam[strSelected];
							LoadLedgerVouchers(strSelected);
						}
					}
				}
			}
			catch (WELMERIO.Shared.SQLClient.DBLibWarning warn)
			{
				WELMERIO.Core.Util.Msg.ShowError(warn.Message);
				Program.LogEvent(warn.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			catch (WELMERIO.Shared.SQLClient.DBLibSqlException sqle)
			{
				WELMERIO.Core.Util.Msg.ShowError(sqle.Message);
				Program.LogEvent(sqle.InnerException.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			catch (Exception ex)
			{
				WELMERIO.Core.Util.Msg.ShowError(ex.Message);

				StringBuilder strSB = new StringBuilder(ex.Message);
				if (ex.InnerException != null) { strSB.AppendLine(); strSB.AppendLine(ex.InnerException.Message); }
				Program.LogEvent(strSB.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Opens the matching document form modally when the user holds the privilege for that
		/// type. It returns true only when that dialog closes with OK; a missing privilege, an
		/// unhandled type or a caught error returns false.
		/// </summary>
		private bool LoadDocumentModally(long iActualDocID, DocumentType dcDocType)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				if (dcDocType == DocumentType.CashBook)
				{
					if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.CashBookDoc))
					{
						CashBookDocument cbDocument = new CashBookDocument(iActualDocID);
						return cbDocument.ShowDialog() == DialogResult.OK;
					}
				}
				else if (dcDocType == DocumentType.Purchase)
				{
					if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.PurchaseDoc))
					{
						PurchaseDoc purDocument = new PurchaseDoc(iActualDocID);
						return purDocument.ShowDialog() == DialogResult.OK;
					}
				}
				else if (dcDocType == DocumentType.PurchaseReturn)
				{
					if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.PurchaseReturnDoc))
					{
						PurchaseReturnDoc purDocument = new PurchaseReturnDoc(iActualDocID);
						return purDocument.ShowDialog() == DialogResult.OK;
					}
				}
				else if (dcDocType == DocumentType.Sale)
				{
					if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.SaleDoc))
					{
						SaleDoc purDocument = new SaleDoc(iActualDocID);
						return purDocument.ShowDialog() == DialogResult.OK;
					}
				}
				else if (dcDocType == DocumentType.SaleReturn)
				{
					if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.SaleReturnDoc))
					{
						SaleReturnDoc purDocument = new SaleReturnDoc(iActualDocID);
						return purDocument.ShowDialog() == DialogResult.OK;
					}
				}
				else if (dcDocType == DocumentType.JournalVoucher)
				{
					if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.JournalVoucherDoc))
					{
						JournalVoucher jvDocument = new JournalVoucher(iActualDocID);
						return jvDocument.ShowDialog() == DialogResult.OK;
					}
				}
				else if (dcDocType == DocumentType.IssueVoucher)
				{
					if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.IssueVoucherDoc))
					{
						StockIssueVoucher srfDocument = new StockIssueVoucher(iActualDocID);
						return srfDocument.ShowDialog() == DialogResult.OK;
					}
				}
				else if (dcDocType == DocumentType.DebitNote)
				{
					if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.DebitNoteDoc))
					{
						DebitNoteVoucher dnDocument = new DebitNoteVoucher(iActualDocID);
						return dnDocument.ShowDialog() == DialogResult.OK;
					}
				}
				else if (dcDocType == DocumentType.CreditNote)
				{
					if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.CreditNoteDoc))
					{
						CreditNoteVoucher cnDocument = new CreditNoteVoucher(iActualDocID);
						return cnDocument.ShowDialog() == DialogResult.OK;
					}
				}

				return false;
			}
			catch (WELMERIO.Shared.SQLClient.DBLibWarning warn)
			{
				WELMERIO.Core.Util.Msg.ShowError(warn.Message);
				Program.LogEvent(warn.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;

				return false;
			}
			catch (WELMERIO.Shared.SQLClient.DBLibSqlException sqle)
			{
				WELMERIO.Core.Util.Msg.ShowError(sqle.Message);
				Program.LogEvent(sqle.InnerException.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;

				return false;
			}
			catch (Exception ex)
			{
				WELMERIO.Core.Util.Msg.ShowError(ex.Message);

				StringBuilder strSB = new StringBuilder(ex.Message);
				if (ex.InnerException != null) { strSB.AppendLine(); strSB.AppendLine(ex.InnerException.Message); }
				Program.LogEvent(strSB.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;

				return false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Reloads the cache's first page and resets the voucher grid's row count to the new total.
		/// Errors are shown, and only an inner exception's message is logged.
		/// </summary>
		private void ReloadFirstPageVoucherCache()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				//Reload first page
				_voucherCache.ReloadCache();

				SetVirtualProductGridRow(_voucherCache.TotalRecordExists);
			}
			catch (Exception ex)
			{
				WELMERIO.Core.Util.Msg.ShowError(ex.Message);
				if (ex.InnerException != null)
				{
					Program.LogEvent(ex.InnerException.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Sets the virtual grid's row count. Rows are cleared first so the grid does not keep rows
		/// from the old result.
		/// </summary>
		private void SetVirtualProductGridRow(int iRowCount)
		{
			//Not to call cell value needed when its going to renew there rows
			_bolDoNotReloadProductCacheValue = true;

			//Clear all the existing rows
			sgvTP2.DataGridViewControl.Rows.Clear();

			//Re enable virtual grid cell data row value callback method
			sgvTP2.DataGridViewControl.RowCount = iRowCount;
			_bolDoNotReloadProductCacheValue = false;
		}

		/// <summary>
		/// Applies the saved font and row colours. It runs at load and again when the preference
		/// notifier raises ThemeChanged. Titles, the date, the view picker and the summary grids
		/// get a bold copy of the default font.
		/// </summary>
		private void SetPreferenceStyle()
		{
			Font dgvFont = WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DefaultFont;
			this.Font = dgvFont;

			Font dgvFont1 = new Font(dgvFont, FontStyle.Bold);
			lblTopInfo.Font = dgvFont1;
			lblTitle.Font = dgvFont1;
			dtpDate.Font = dgvFont1;
			cmbTrialView.Font = dgvFont1;

			sgvTP1.DataGridViewControl.DefaultCellStyle.BackColor = WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DGVDefaultRowColor;
			sgvTP1.DataGridViewControl.AlternatingRowsDefaultCellStyle.BackColor = WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DGVAltRowColor;

			dgvSummaryTP1.DefaultCellStyle.BackColor = WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DGVTotalRowColor;
			dgvSummaryTP1.DefaultCellStyle.ForeColor = SystemColors.ControlText;
			// Selection colours equal the normal ones, so selecting a cell in a summary grid does
			// not change its look.
			dgvSummaryTP1.DefaultCellStyle.SelectionBackColor = WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DGVTotalRowColor;
			dgvSummaryTP1.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
			dgvSummaryTP1.Font = dgvFont1;

			sgvTP2.DataGridViewControl.DefaultCellStyle.BackColor = WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DGVDefaultRowColor;
			sgvTP2.DataGridViewControl.AlternatingRowsDefaultCellStyle.BackColor = WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DGVAltRowColor;

			dgvSummaryTP2.DefaultCellStyle.BackColor = WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DGVTotalRowColor;
			dgvSummaryTP2.DefaultCellStyle.ForeColor = SystemColors.ControlText;
			dgvSummaryTP2.DefaultCellStyle.SelectionBackColor = WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DGVTotalRowColor;
			dgvSummaryTP2.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
			dgvSummaryTP2.Font = dgvFont1;
		}

		/// <summary>
		/// Gives each pair of same-index columns the wider of the two widths. For example, 150 and
		/// 180 both become 180. Grids with different column counts are left unchanged.
		/// </summary>
		private void SyncColumnWidth(DataGridView dgvA, DataGridView dgvB)
		{
			int iColCountA = dgvA.ColumnCount;
			int iColCountB = dgvB.ColumnCount;

			if (iColCountA != iColCountB) { return; }

			for (int i = 0; i < iColCountA; i++)
			{
				if (dgvB.Columns[i].Width > dgvA.Columns[i].Width)
				{
					dgvA.Columns[i].Width = dgvB.Columns[i].Width;
				}
				else
				{
					dgvB.Columns[i].Width = dgvA.Columns[i].Width;
				}
			}
		}

		#endregion

		#region Button Handling Procedures

		/// <summary>
		/// Ignored while the tabs are disabled after an error.
		/// </summary>
		private void cmdRefresh_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (tabCtrl.Enabled)
			{
				RefreshCurrentPhase();
			}
		}

		private void cmdDrillUp_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (tabCtrl.Enabled)
			{
				DrillUp();
			}
		}

		#endregion

		/// <summary>
		/// Changing the view reloads through the refresh button. The picker is visible only at the
		/// top level, so this always rebuilds the trial balance.
		/// </summary>
		private void cmbTrialView_SelectionChangeCommitted(object sender, EventArgs e)
		{
			cmdRefresh.PerformClick();
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Builds the report from fresh query results for the chosen view and opens it in a
		/// separate, non-modal viewer. The Group with Ledger view keeps its Group column here,
		/// unlike the grid. The report title is "Trial Balance" for every view.
		/// </summary>
		private void cmdShowReport_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				{
					CrystalDecisions.CrystalReports.Engine.ReportDocument rpDocument = null;
					string strTitleSuffix = "Trial Balance";

					bool bolBalanceDifferentPresent;
					double dBalanceTotal;
					DataTable dtDB = null;

					if (cmbTrialView.SelectedItem.ToString() == "Ledger Group")
					{
						dtDB = this.GetDTTrialBalanceByLedgerGroup(out dBalanceTotal, out bolBalanceDifferentPresent);
						rpDocument = new LedgerTrial();
					}
					else if (cmbTrialView.SelectedItem.ToString() == "Ledger Nature")
					{
						dtDB = this.GetDTTrialBalanceByLedgerNature(out dBalanceTotal, out bolBalanceDifferentPresent);
						rpDocument = new LedgerTrial();
					}
					else if (cmbTrialView.SelectedItem.ToString() == "Ledger Type")
					{
						dtDB = this.GetDTTrialBalanceByLedgerType(out dBalanceTotal, out bolBalanceDifferentPresent);
						rpDocument = new LedgerTrial();
					}
					else if (cmbTrialView.SelectedItem.ToString() == "Group with Ledger")
					{
						dtDB = this.GetDTTrialBalanceByGroupWithLedger(out dBalanceTotal, out bolBalanceDifferentPresent);
						if (bolBalanceDifferentPresent)
						{
							// The balancing row's empty group name is replaced by a string that
							// compares after ordinary group names in ascending order.
							dtDB.Rows[dtDB.Rows.Count - 1][0] = "zzzzzzzzzzzzzzzz";
						}
						rpDocument = new GroupLedgerDetails();
					}
					else if (cmbTrialView.SelectedItem.ToString() == "Ledger")
					{
						dtDB = this.GetDTTrialBalanceByLedger(out dBalanceTotal, out bolBalanceDifferentPresent);
						rpDocument = new LedgerTrial();
					}

					// The four named text objects must exist in the report definition; the casts
					// fail otherwise and the catch below handles it.
					rpDocument.SetDataSource(dtDB);
					((CrystalDecisions.CrystalReports.Engine.TextObject)rpDocument.ReportDefinition.ReportObjects["txtCompanyName"]).Text = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.CompanyName;
					((CrystalDecisions.CrystalReports.Engine.TextObject)rpDocument.ReportDefinition.ReportObjects["txtFromToDate"]).Text = "As on " + dtpDate.ValueASDateOnly.ToShortDateString();
					((CrystalDecisions.CrystalReports.Engine.TextObject)rpDocument.ReportDefinition.ReportObjects["txtReportName"]).Text = strTitleSuffix;
					((CrystalDecisions.CrystalReports.Engine.TextObject)rpDocument.ReportDefinition.ReportObjects["txtApplication"]).Text = Program.AppShortName + " v" + Program.Version;

					WELMERIO.Core.Util.Forms.CrystalReportViewerForm crvView = new WELMERIO.Core.Util.Forms.CrystalReportViewerForm();
					crvView.CrptViewer.ReportSource = rpDocument;
					crvView.Show();
				}
			}
			catch (WELMERIO.Shared.SQLClient.DBLibWarning warn)
			{
				WELMERIO.Core.Util.Msg.ShowError(warn.Message);
				Program.LogEvent(warn.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			catch (WELMERIO.Shared.SQLClient.DBLibSqlException sqle)
			{
				WELMERIO.Core.Util.Msg.ShowError(sqle.Message);
				Program.LogEvent(sqle.InnerException.Message, WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			catch (Exception ex)
			{
				WELMERIO.Core.Util.Msg.ShowError(ex.Message);

				StringBuilder strSB = new StringBuilder(ex.Message);
				if (ex.InnerException != null) { strSB.AppendLine(); strSB.AppendLine(ex.InnerException.Message); }
				Program.LogEvent(strSB.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);

				tlpTop.Enabled = false;
				tabCtrl.Enabled = false;
				chkSuppressZeros.Enabled = false;
				cmdShowReport.Enabled = false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Re-runs the current level's query with the zero filter added or removed.
		/// </summary>
		private void chkSuppressZeros_CheckedChanged(object sender, EventArgs e)
		{
			RefreshCurrentPhase();
		}

		private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
		{
			SetPreferenceStyle();
		}

		/// <summary>
		/// Header clicks have a row index of -1 and are ignored.
		/// </summary>
		private void sgvTP1_DataGridViewControl_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0) { return; }
			DrillDown();
		}

		/// <summary>
		/// Paints group headers and collapsed Sundry rows, whose first cell ends with "¬", in the
		/// total-row colour. The colour check avoids reassigning the style on every repaint.
		/// </summary>
		private void sgvTP1_DataGridViewControl_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			int iDRIndex = e.RowIndex;
			if (sgvTP1.DataGridViewControl.Rows[iDRIndex].DefaultCellStyle.BackColor != WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DGVTotalRowColor &&
				sgvTP1.DataGridViewControl[0, iDRIndex].FormattedValue.ToString().EndsWith("¬"))
			{
				sgvTP1.DataGridViewControl.Rows[iDRIndex].DefaultCellStyle.BackColor = WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DGVTotalRowColor;
			}
		}

		/// <summary>
		/// Keeps the summary column under a main grid column at the same width when the user
		/// resizes it.
		/// </summary>
		private void sgvTP1_DataGridViewControl_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			int iDRColIndex = e.Column.Index;
			if (iDRColIndex >= 0 && iDRColIndex < dgvSummaryTP1.ColumnCount)
			{
				dgvSummaryTP1.Columns[iDRColIndex].Width = e.Column.Width;
			}
		}

		/// <summary>
		/// Enter drills down instead of moving to the next row.
		/// </summary>
		private void sgvTP1_DataGridViewControl_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				DrillDown();
			}
		}

		private void sgvTP2_DataGridViewControl_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0) { return; }
			DrillDown();
		}

		/// <summary>
		/// Mirrors width changes of voucher columns onto the second summary grid, where that grid
		/// has a matching column.
		/// </summary>
		private void sgvTP2_DataGridViewControl_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			int iDRColIndex = e.Column.Index;
			if (iDRColIndex >= 0 && iDRColIndex < dgvSummaryTP2.ColumnCount)
			{
				dgvSummaryTP2.Columns[iDRColIndex].Width = e.Column.Width;
			}
		}

		private void sgvTP2_DataGridViewControl_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				DrillDown();
			}
		}

		/// <summary>
		/// Supplies each visible voucher cell. LoadCachePage makes sure the page holding the grid
		/// row is loaded and returns that row's index within the page. Errors are only logged, so a
		/// failing cell stays blank instead of interrupting painting.
		/// </summary>
		private void sgvTP2_DataGridViewControl_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			try
			{
				if (_bolDoNotReloadProductCacheValue) { e.Value = string.Empty; return; }

				// For example, if each page held 100 rows, grid row 250 would load the third page
				// and read that page's row 50.
				int iRowOfCache = _voucherCache.LoadCachePage(e.RowIndex);

				DataTable dtDB = _voucherCache.CacheDataTable;
				if (dtDB.Rows.Count > 0)
				{
					e.Value = dtDB.Rows[iRowOfCache][e.ColumnIndex];
				}
				else
				{
					e.Value = string.Empty;
				}
			}
			catch (Exception ex)
			{
				StringBuilder strSB = new StringBuilder(ex.Message);
				if (ex.InnerException != null) { strSB.AppendLine(); strSB.AppendLine(ex.InnerException.Message); }
				Program.LogEvent(strSB.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
		}

		/// <summary>
		/// An empty pattern restores the full list. Otherwise, the cache is searched with the
		/// bracketed column name and pattern mode on; the grid is cut to the matches and the first
		/// match is made current, with the match count shown, such as "12 Match Found".
		/// </summary>
		private void sgvTP2_OnPatternSearchButtonClicked(object sender, WELMERIO.Controls.Custom.SearchGridViewEvent e)
		{
			if (string.IsNullOrEmpty(e.SearchText)) { ReloadFirstPageVoucherCache(); return; }

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				int iCell2Select = _voucherCache.SearchDatabase("[" + e.SearchColumnHeader + "]", e.SearchText, true);
				if (iCell2Select >= 0 && _voucherCache.TotalRecordExists > 0)
				{
					this.SetVirtualProductGridRow(_voucherCache.TotalRecordExists);
					DataGridView dgvProds = this.sgvTP2.DataGridViewControl;
					// The index returned by the search becomes the current row, in column 0.
					dgvProds.CurrentCell = dgvProds[0, iCell2Select];

					sgvTP2.ShowMessage(_voucherCache.TotalRecordExists + " Match Found", Color.Blue);
				}
				else
				{
					this.SetVirtualProductGridRow(0);
					sgvTP2.ShowMessage("No Match Found", Color.Red);
				}
			}
			catch (Exception ex)
			{
				WELMERIO.Core.Util.Msg.ShowError(ex.Message);
				StringBuilder strSB = new StringBuilder(ex.Message);
				if (ex.InnerException != null) { strSB.AppendLine(); strSB.AppendLine(ex.InnerException.Message); }
				Program.LogEvent(strSB.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Same as the pattern search but with pattern mode off, and the message shows no count.
		/// </summary>
		private void sgvTP2_OnSearchTextChanged(object sender, WELMERIO.Controls.Custom.SearchGridViewEvent e)
		{
			if (string.IsNullOrEmpty(e.SearchText)) { ReloadFirstPageVoucherCache(); return; }

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				int iCell2Select = _voucherCache.SearchDatabase("[" + e.SearchColumnHeader + "]", e.SearchText, false);
				if (iCell2Select >= 0 && _voucherCache.TotalRecordExists > 0)
				{
					this.SetVirtualProductGridRow(_voucherCache.TotalRecordExists);
					DataGridView dgvProds = this.sgvTP2.DataGridViewControl;
					dgvProds.CurrentCell = dgvProds[0, iCell2Select];

					sgvTP2.ShowMessage("Match Found", Color.Blue);
				}
				else
				{
					this.SetVirtualProductGridRow(0);
					sgvTP2.ShowMessage("No Match Found", Color.Red);
				}
			}
			catch (Exception ex)
			{
				WELMERIO.Core.Util.Msg.ShowError(ex.Message);
				StringBuilder strSB = new StringBuilder(ex.Message);
				if (ex.InnerException != null) { strSB.AppendLine(); strSB.AppendLine(ex.InnerException.Message); }
				Program.LogEvent(strSB.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
	}
}
