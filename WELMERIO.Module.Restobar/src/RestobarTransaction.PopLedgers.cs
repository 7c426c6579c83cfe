/*
 * Loads lookup data from the database into the restobar transaction screen's combo boxes, grids
 * and dialog caches: table references, term ledgers, discount and tax ledgers, tender ledgers,
 * product groups, waiters and party ledgers. Some loaders use a DBH passed in by the caller and
 * leave it open. LoadTermLedger, LoadTenderDialogLedgerCache, InitWaiterList and
 * InitBillGeneratePartyLedger open their own DBH and close it in finally. Every bool loader
 * returns true on success; on any exception it shows the message, logs it together with the inner
 * exception's message, and returns false. FindSetWaiterByName searches the table that
 * InitWaiterList stores, and SetDefaultTermLedger reuses the item that InitDefaultTermLedger
 * builds, so each of these pairs must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

using WELMERIO.Core.Util;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;

namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction
    {
        #region TableRef
        /// <summary>
        /// To populate cmbTableRef
        /// </summary>
        private bool InitTableRef(DBH dbh)
        {
            // The wait cursor is set before the try so that the finally block can restore it even
            // when the query throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine("SELECT vTableRef, iServicePlaceID FROM RestobarTableMaster");
                // When the profile forbids changing the service place, only tables of the default
                // service place are listed. The ID is formatted straight into the SQL text.
                if (_restProfileSetting.AllowChangeServicePlace == false)
                {
                    sbQuery.AppendFormat("WHERE (iServicePlaceID = {0})\r\n",
                        _restProfileSetting.DefaultServicePlaceID.ToString());
                }

                // Numeric table refs are left-padded with zeros to 30 characters so they sort by
                // value rather than as text. For example, '2' becomes 29 zeros plus '2' and sorts
                // before '10' (28 zeros plus '10'), whereas plain text order would put '10' first.
                // Non-numeric refs sort by their own text.
                sbQuery.AppendLine("ORDER BY ");
                sbQuery.AppendLine("    CASE IsNumeric(vTableRef)");
                sbQuery.AppendLine("    WHEN 1");
                sbQuery.AppendLine("         THEN Replicate('0', 30 - Len(vTableRef)) + vTableRef");
                sbQuery.AppendLine("      ELSE vTableRef");
                sbQuery.AppendLine("    END");

                string strQuery = sbQuery.ToString();

                DataTable dt = dbh.GetInitedDataTableObject(strQuery, true);
                // The combo is cleared first so that calling this again does not duplicate items.
                cmbTableRef.Items.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each item carries the table ref as its text and the service place ID as its
                    // number. A NULL ID makes Convert.ToInt64 throw, which ends in the catch and
                    // returns false.
                    MyItem mi = new MyItem(dt.Rows[i][0].ToString(), Convert.ToInt64(dt.Rows[i][1]));
                    cmbTableRef.Items.Add(mi);
                }
                return true;
            }
            catch (Exception ex)
            {
                // The user sees only the outer message, while the log entry gets the outer message
                // plus the inner exception's message on a new line.
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                // The entry is tagged with the running method's name and its declaring type's
                // name, which are taken by reflection.
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region Pop Ledgers
        /// <summary>
        /// Term Ledger
        /// </summary>
        private bool LoadTermLedger()
        {
            DBH dbh = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // This loader owns its connection, and the finally block closes it whether or not
                // the load succeeds.
                dbh = new DBH("Load Term Ledger", true);
                string sQuery;
                // In NoDisplay mode the Balance column is still returned, filled with NULL, so the
                // grid always gets the same four columns.
                if (_lbdmLedgerBalance == LedgerBalanceDisplayMode.NoDisplay)
                {
                    sQuery = "SELECT [Ledger-Name], Type, NULL AS Balance, ID FROM VW_TermLedger ORDER BY 1";
                }
                else
                {
                    sQuery = "SELECT [Ledger-Name], Type, Balance, ID FROM VW_TermLedger ORDER BY 1";
                }
                DataTable dtData = dbh.GetInitedDataTableObject(sQuery, true);
                // The result replaces whatever the term-ledger drop-down grid showed before.
                SetTermLedgerCache(rcmbTDLedger.DataGridsObject, dtData);
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                if (dbh != null)
                {
                    dbh.CloseConnection();
                }
            }
        }
        /// <summary>
        /// Set TermLedger Cache in DGV
        /// </summary>
        private void SetTermLedgerCache(DataGridView dgvTermLedger, DataTable dtData)
        {
            // The grid's columns come from the table, so column 0 is the first column of the query
            // (the ledger name).
            dgvTermLedger.DataSource = dtData;

            //Align amount column
            WELMERIO.Core.RUtil.DGVUtil.AlignFormatNumericColumn(dgvTermLedger);

            // The name column takes the leftover width but never shrinks below 100 pixels. This
            // needs at least one column, which both term-ledger queries supply.
            dgvTermLedger.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvTermLedger.Columns[0].MinimumWidth = 100;
        }

        /// <summary>
        /// To Load Discount & Tax party ledgers
        /// </summary>
        private bool LoadPopLedgersData(DBH dbh)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Each cache is loaded only if its dialog exists. If both dialogs are null,
                // nothing is queried and the method still returns true. The caller's dbh is used
                // and is not closed here.
                if (_frmDiscDialog != null)
                {
                    string qry = "SELECT * FROM VW_DiscountAllowedLedger";
                    DataTable dt = dbh.GetInitedDataTableObject(qry, true);
                    _frmDiscDialog.SetDiscountLedgerCache(dt);
                }
                if (_frmTaxDialog != null)
                {
                    StringBuilder sb = new StringBuilder();
                    string taxTypeQ, taxLedgerQ;
                    // GST rule: tax types flagged bolInputOutput = 1 and tagged GST, and ledgers
                    // whose type nature is one of the four GST tax natures.
                    if (_bolLoadGSTRule)		// for GST Rule
                    {
                        // Resetting Length empties the builder so that each query starts clean and
                        // the second query does not carry the first one's text.
                        sb.Length = 0;
                        sb.AppendLine("SELECT iTaxTypeID,");
                        sb.AppendLine("       vTaxType");
                        sb.AppendLine("FROM TaxTypes");
                        sb.AppendLine("WHERE(bolInputOutput = 1)");
                        sb.AppendLine(" AND (vTag1 = N'GST')");
                        sb.AppendLine("ORDER BY vTaxType;");
                        taxTypeQ = sb.ToString();

                        sb.Length = 0;
                        sb.AppendLine("SELECT GL.iLedgerID AS ID,");
                        sb.AppendLine("       GL.vLedgerName AS Ledger");
                        sb.AppendLine("FROM GLedger AS GL");
                        sb.AppendLine("INNER JOIN LedgerType AS LT ");
                        sb.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                        sb.AppendLine("WHERE(LT.vLedgerNature = N'Integrated Tax')");
                        sb.AppendLine("   OR (LT.vLedgerNature = N'Central Tax')");
                        sb.AppendLine("   OR (LT.vLedgerNature = N'State / UT Tax')");
                        sb.AppendLine("   OR (LT.vLedgerNature = N'Cess')");
                        sb.AppendLine("ORDER BY Ledger;");
                        taxLedgerQ = sb.ToString();
                    }
                    else		// for Non-GST rule
                    {
                        // Non-GST rule: tax type IDs are gathered from the company province's
                        // input/output types, from SaleTaxes and from SaleTaxMaster. UNION drops
                        // duplicate IDs so each type appears once, and the result is joined back
                        // to TaxTypes for the names.
                        sb.Length = 0;
                        sb.AppendLine("SELECT ATT.iTaxTypeID,");
                        sb.AppendLine("       TTT.vTaxType");
                        sb.AppendLine("FROM (");
                        sb.AppendLine(" SELECT P.iTaxTypeID FROM TaxTypes AS TT");
                        sb.AppendLine(" INNER JOIN ProvinceTaxType AS P ON TT.iTaxTypeID = P.iTaxTypeID");
                        sb.AppendFormat(" WHERE (TT.bolInputOutput = 1) AND (P.iProvinceID = {0}) \r\n",
                                CachedCompanySetting.Default.CompanyProvinceID);
                        sb.AppendLine("UNION ");
                        sb.AppendLine(" SELECT iTaxTypeID FROM SaleTaxes ");
                        sb.AppendLine("UNION   ");
                        sb.AppendLine(" SELECT iTaxTypeID FROM SaleTaxMaster");
                        sb.AppendLine(" ) AS ATT");
                        sb.AppendLine("INNER JOIN TaxTypes AS TTT ON ATT.iTaxTypeID = TTT.iTaxTypeID");
                        sb.AppendLine("ORDER BY vTaxType");
                        taxTypeQ = sb.ToString();

                        taxLedgerQ = "SELECT * FROM VW_SaleTaxLedger ORDER BY vLedgerName";
                    }
                    // Both tax queries run on the same caller-supplied connection. If the ledger
                    // query throws, the tax type cache is not loaded either.
                    DataTable dt = dbh.GetInitedDataTableObject(taxLedgerQ, true);
                    _frmTaxDialog.SetTaxLedgerCache(dt);

                    DataTable dtTaxType = dbh.GetInitedDataTableObject(taxTypeQ, true);
                    _frmTaxDialog.SetTaxTypeCache(dtTaxType);
                    
                }
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        #endregion

        #region Term Ledger
        #region Initialize 
        private bool InitDefaultTermLedger(DBH dbh)
        {
            try
            {
                // An ID of zero or less means there is no default term ledger. This counts as
                // success and leaves the grid untouched.
                if (_restProfileSetting.DefaultTermLedgerID <= 0)
                {
                    return true;
                }

                Cursor.Current = Cursors.WaitCursor;
                string sQuery = "SELECT vLedgerName FROM GLedger WHERE iLedgerID = " + _restProfileSetting.DefaultTermLedgerID;
                object oResult;
                // The ledger name is read as a single scalar. The ID is concatenated into the SQL
                // text.
                dbh.ExecuteScalar(new SqlCommand(sQuery), true, out oResult);

                // A missing ledger or an empty name also counts as success. In that case
                // _myiDefaultTermLedger keeps its previous value.
                if (oResult == null || oResult.ToString().Length == 0)
                {
                    return true;
                }

                // sQuery is reused to hold the ledger name.
                sQuery = oResult.ToString();

                _myiDefaultTermLedger = new MyItem(sQuery, _restProfileSetting.DefaultTermLedgerID);

                rcmbTDLedger.Text1 = sQuery;

                // The default goes into the ledger cell of the first row of dgvTermDetails, so the
                // grid must already have a row.
                dgvTermDetails[colTDLedger.Index, 0].Value = _myiDefaultTermLedger;

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        private void SetDefaultTermLedger()
        {
            // The cached item is written even when it is null, which clears the cell. The combo
            // text changes only when there is an item, so otherwise it keeps its old text.
            dgvTermDetails[colTDLedger.Index, 0].Value = _myiDefaultTermLedger;
            if (_myiDefaultTermLedger != null)
            {
                rcmbTDLedger.Text1 = _myiDefaultTermLedger.MyString;
            }
        }
        #endregion
        #endregion

        #region Tender Dialog
        private bool LoadTenderDialogLedgerCache()
        {
            // The cache is needed only if one of the two tender dialogs is enabled. With both off,
            // nothing is loaded and _dtTenderPartyLedgerCache keeps its previous value.
            if (_bolBillingTenderDialogEnabled == false && _bolFinalSettlementTenderDialogEnabled == false)
            {
                return true;
            }
            DBH dbh = null;
            try
            {
                dbh = new DBH("LoadTenderDialogLedgerCache", true);
                _dtTenderPartyLedgerCache = dbh.GetInitedDataTableObject(GetTenderLedgerCacheQuery(), true);
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                if (dbh != null)
                {
                    dbh.CloseConnection();
                }
            }
        }
        /// <summary>
        /// Builds a query for ledgers whose type nature is Cash in Hand or Cash at Bank. It returns
        /// the Ledger, Type and ID columns, ordered by ledger name.
        /// </summary>
        private string GetTenderLedgerCacheQuery()
        {
            //Cash in Hand and Cash At Bank
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendLine("SELECT	GL.vLedgerName AS Ledger,");
            sbQuery.AppendLine("		LT.vTypeName AS [Type],");
            sbQuery.AppendLine("		GL.iLedgerID AS ID");
            sbQuery.AppendLine("FROM    GLedger AS GL INNER JOIN LedgerType ");
            sbQuery.AppendLine("		AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID ");
            sbQuery.AppendLine("WHERE (LT.vLedgerNature IN (N'Cash in Hand', N'Cash at Bank'))");
            sbQuery.AppendLine("ORDER BY Ledger");
            return sbQuery.ToString();
        }
        #endregion

        #region To Init Product Group
        private bool InitProductGroup(DBH dbh)
        {
            string strQuery = null;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Only product groups flagged for sale are read, sorted by name.
                strQuery = "SELECT vPGroupName, iPGroupCode FROM PGroup WHERE bolSale = 1 ORDER BY 1";

                DataTable dt = dbh.GetInitedDataTableObject(strQuery, true);
                cmbProductGroup.Items.Clear();
                // "All Products" with code 0 is always the first item, so index 0 is a fallback
                // that always exists.
                MyItem mi = new MyItem("All Products", 0);
                cmbProductGroup.Items.Add(mi);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    mi = new MyItem(dt.Rows[i][0].ToString(), Convert.ToInt64(dt.Rows[i][1]));
                    cmbProductGroup.Items.Add(mi);
                }

                // strQuery is reused to hold the last chosen group name from the user settings. It
                // defaults to "All Products".
                strQuery = UserSetting.Setting.GetSetting("[RESTOBAR]LastProductGroup", "All Products");

                // If setting the text throws for any reason, the first item, "All Products", is
                // selected instead.
                try
                {
                    cmbProductGroup.Text = strQuery;
                }
                catch
                {
                    cmbProductGroup.SelectedIndex = 0;
                }
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }
        #endregion

        #region Waiter Ledger
        /// <summary>
        /// To Init Waiter List
        /// </summary>
        private bool InitWaiterList()
        {
            Cursor.Current = Cursors.WaitCursor;
            DBH dbh = null;
            try
            {
                dbh = new DBH("Waiter List", true);
                StringBuilder sbQuery = new StringBuilder();
                // A fixed "Not Applicable" row with ID 0 is put ahead of the real waiters. Its
                // leading space is the marker that FindSetWaiterByName checks for.
                sbQuery.AppendLine("SELECT N' Not Applicable' AS Waiter, 0 AS ID");
                sbQuery.AppendLine("");
                sbQuery.AppendLine("UNION ALL");
                sbQuery.AppendLine("");
                sbQuery.AppendLine("SELECT vContactName AS Waiter,");
                sbQuery.AppendLine("       iLedgerID AS ID");
                sbQuery.AppendLine("FROM GLedger");
                // Waiters are ledgers flagged as agents and not suspended. Each shows its contact
                // name, and its ID is the ledger ID.
                sbQuery.AppendLine("WHERE (bolSuspend = 0)");
                sbQuery.AppendLine(" AND (bolIsAgent = 1)");
                sbQuery.AppendLine(" ");
                sbQuery.AppendLine("ORDER BY Waiter");

                string strQuery = sbQuery.ToString();

                DataTable dt = dbh.GetInitedDataTableObject(strQuery, true);

                // The table is kept so that FindSetWaiterByName can search it without another
                // query.
                _dtWaiterCache = dt;

                DataGridView dgv = rcmbWaiter.DataGridsObject;
                dgv.DataSource = _dtWaiterCache;

                //Align amount column
                WELMERIO.Core.RUtil.DGVUtil.AlignFormatNumericColumn(dgv);

                dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgv.Columns[0].MinimumWidth = 60;

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                if (dbh != null)
                {
                    dbh.CloseConnection();
                }
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// To find the waiter by Name
        /// </summary>
        private bool FindSetWaiterByName(string sNamePrefix)
        {
            // With no cache loaded, or an empty one, nothing is set and false is returned.
            if (_dtWaiterCache == null || _dtWaiterCache.Rows.Count == 0)
            {
                return false;
            }
            // A prefix starting with a space selects the "Not Applicable" entry (ID 0) directly,
            // without searching the cache.
            if (sNamePrefix.StartsWith(" "))
            {
                rcmbWaiter.Text1 = "";
                rcmbWaiter.Text2 = "Not Applicable";
                rcmbWaiter.Text3 = "0";
                return true;
            }

            // Single quotes are doubled so the name fits inside the DataTable filter string. For
            // example, O'Neil gives Waiter LIKE 'O''Neil%'.
            string sFind = string.Format("Waiter LIKE '{0}%'", sNamePrefix.Replace("'", "''"));
            DataRow[] drs = _dtWaiterCache.Select(sFind);

            // If no waiter matches, the combo is left as it was and false is returned.
            if (drs.Length == 0)
            {
                return false;
            }

            // The first matching row in cache order wins. Text1 is cleared, Text2 gets the name
            // and Text3 gets the ID as text.
            rcmbWaiter.Text1 = "";
            rcmbWaiter.Text2 = drs[0]["Waiter"].ToString();
            rcmbWaiter.Text3 = drs[0]["ID"].ToString();
            return true;
        }
        #endregion

        #region Bill Generate Chashing Ledger
        bool InitBillGeneratePartyLedger()
        {
            Cursor.Current = Cursors.WaitCursor;
            DBH dbh = null;
            try
            {
                dbh = new DBH("Party Ledger list on Bill Gen Screen", true);
                // The query is built from the combo's current type filter and the screen's balance
                // display mode.
                string strQuery = GetPartyLedgerCacheQuery(rcmbPartyLedger.getSelectedFilter(), _lbdmLedgerBalance);

                DataTable dt = dbh.GetInitedDataTableObject(strQuery, true);

                DataGridView dgv = rcmbPartyLedger.DataGridsObject;
                dgv.DataSource = dt;

                //Align amount column
                WELMERIO.Core.RUtil.DGVUtil.AlignFormatNumericColumn(dgv);

                dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgv.Columns[0].MinimumWidth = 60;

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                if (dbh != null)
                {
                    dbh.CloseConnection();
                }
                Cursor.Current = Cursors.Default;
            }

        }
        string GetPartyLedgerCacheQuery(string sFilterString, LedgerBalanceDisplayMode lbdmLedgerBalance)
        {
            StringBuilder sb = new StringBuilder();
            // The filter is trimmed first. "All" or an empty string means no restriction on ledger
            // type.
            string sFilterClause = sFilterString.Trim();

            if (sFilterClause == "All" || sFilterClause.Length == 0)
            {
                sFilterClause = "";
            }
            else
            {
                // The filter is a list of type names separated by "|". Empty parts are dropped,
                // and each name is trimmed and quote-doubled into an IN list. For example,
                // "Debtors | Creditors" gives AND (LT.vTypeName IN(N'Debtors', N'Creditors')).
                string[] strParts = sFilterClause.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                sb.Length = 0;
                // The clause begins with AND so that it can be appended straight after the fixed
                // WHERE condition below.
                sb.Append(" AND \r\n      (\r\n      LT.vTypeName IN(\r\n         N'");
                sb.Append(strParts[0].Trim().Replace("'", "''"));
                sb.Append("'");

                for (int i = 1; i < strParts.Length; i++)
                {
                    sb.Append(", \r\n         N'");
                    sb.Append(strParts[i].Trim().Replace("'", "''"));
                    sb.Append("'");
                }

                sb.Append("\r\n         )\r\n      )");
                sFilterClause = sb.ToString();
            }

            sb.Length = 0;
            sb.AppendLine("SELECT GL.vLedgerName AS Ledger,");
            sb.AppendLine("   LT.vTypeName AS [Type],");
            // The balance column is filled in one of three ways. Display shows dBalance;
            // ExceptCashBank shows NULL for cash and bank ledgers and dBalance for the rest; any
            // other mode shows NULL. The column is always present, so the grid layout stays the
            // same.
            if (lbdmLedgerBalance == LedgerBalanceDisplayMode.Display)
            {
                sb.AppendLine("   GL.dBalance AS Balance,");
            }
            else if (lbdmLedgerBalance == LedgerBalanceDisplayMode.ExceptCashBank)
            {
                sb.AppendLine("   CASE ");
                sb.AppendLine("      WHEN LT.vLedgerNature = N'Cash in Hand'");
                sb.AppendLine("        OR LT.vLedgerNature = N'Cash at Bank'");
                sb.AppendLine("      THEN NULL");
                sb.AppendLine("      ELSE GL.dBalance");
                sb.AppendLine("   END AS Balance,");
            }
            else
            {
                sb.AppendLine("   NULL AS Balance,");
            }
            // Day limit, ID and phone follow the balance, and only ledgers of the four listed
            // natures are selected.
            sb.AppendLine("   GL.iCreditLimitDay AS [Day-Limit],");
            sb.AppendLine("   GL.iLedgerID AS ID,");
            sb.AppendLine("   GL.vPhone AS Phone");
            sb.AppendLine("FROM GLedger AS GL");
            sb.AppendLine("INNER JOIN LedgerType AS LT");
            sb.AppendLine("   ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sb.AppendLine("WHERE (");
            sb.AppendLine("      LT.vLedgerNature IN (");
            sb.AppendLine("         N'Cash in Hand',");
            sb.AppendLine("         N'Cash at Bank',");
            sb.AppendLine("         N'Sundry Debtors',");
            sb.AppendLine("         N'Sundry Creditors'");
            sb.AppendLine("         )");
            sb.AppendLine("      )");

            // When the front desk module is on, ledgers whose name ends with " ¦ " followed by
            // their own description (or nothing, if it is NULL) are left out.
            if (CachedCompanySetting.Default.IsFrontDeskModuleEnabled)
            {
                sb.AppendLine("  AND (GL.vLedgerName NOT LIKE N'% ¦ ' + ISNULL(GL.vDescription, N''))");
            }

            // The optional type filter, possibly an empty line, lands after the WHERE block and
            // before ORDER BY.
            sb.AppendLine(sFilterClause);
            sb.AppendLine("ORDER BY Ledger");
            // sFilterClause is reused to hold the finished query text.
            sFilterClause = sb.ToString();
            return sFilterClause;
        }

        #endregion

    }
}
