/*
 * Handles navigation and report building for a drill-down trading and profit-and-loss screen.
 * DrillUp and RefreshCurrentPhase read currentPhase and the view selected in cmbPLView. They take
 * a saved filter, ledger name or opening-stock flag from dicDrillPhaseParam, under keys made of a
 * phase name plus "@FILTER", "@IS_OPENING_STOCK" or "@LEDGER_NAME", and pass it to a Load method
 * that rebuilds that level. LoadDocumentModally opens a transaction document as a dialog, and only
 * when the current user holds the matching privilege. Init4ColumnPL prepares the grid columns, and
 * the two GetReportTable methods lay debit and credit tables side by side with c/d, b/d, net
 * result and Total rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Forms.Transaction;
using WELMERIO.Controls.Extended;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms
{
    public partial class TradingProfitLossAccount : FormExtended
    {
        /// <summary>
        /// Moves the view one level up from currentPhase. From the final account it closes the
        /// form, and from ledger balances it reloads the final account. From vouchers it reloads
        /// the ledger-balance list for the selected view, or returns to the final account for the
        /// "Group with Ledger" and "Ledger" views. If the stored filter key is missing, or the view
        /// matches none of these names, nothing is reloaded and the voucher grid stays as it is.
        /// </summary>
        private void DrillUp()
        {
            try
            {
                // The wait cursor is reset to the default in the finally block, whether the method
                // returns normally or through a catch.
                Cursor.Current = Cursors.WaitCursor;
                if (currentPhase == DrillPhase.FinalAccount)
                {
                    // The question is asked only when the form is not in dialog mode and
                    // _bolAlertFormClose is set. Otherwise the short-circuit lets the form close
                    // at once without a prompt.
                    if (bolDialogWinMode || !_bolAlertFormClose || Msg.AskQuestion("Are you sure to close this form?") == DialogResult.Yes)
                    {
                        this.Close();
                    }
                }
                else if (currentPhase == DrillPhase.LedgerBalance)
                {
                    LoadFinalAccount();
                }
                else if (currentPhase == DrillPhase.Vouchers)
                {
                    // A null SelectedItem would throw here, and the general Exception handler
                    // below would catch it.
                    string sKey = cmbPLView.SelectedItem.ToString();
                    if (sKey == "Ledger Group")
                    {
                        // The key is built from the LedgerBalance phase, not the current Vouchers
                        // phase, because the filter belongs to the ledger-balance level being
                        // returned to.
                        sKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                        if (dicDrillPhaseParam.ContainsKey(sKey))
                        {
                            sKey = dicDrillPhaseParam[sKey];
                            LoadLedgerBalancesByLedgerGroup(sKey);
                        }
                    }
                    else if (sKey == "Ledger Nature")
                    {
                        sKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                        if (dicDrillPhaseParam.ContainsKey(sKey))
                        {
                            sKey = dicDrillPhaseParam[sKey];
                            LoadLedgerBalancesByLedgerNature(sKey);
                        }
                    }
                    else if (sKey == "Ledger Type")
                    {
                        sKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                        if (dicDrillPhaseParam.ContainsKey(sKey))
                        {
                            sKey = dicDrillPhaseParam[sKey];
                            LoadLedgerBalancesByLedgerType(sKey);
                        }
                    }
                    else if (sKey == "Group with Ledger" || sKey == "Ledger")
                    {
                        // These two views have no intermediate ledger-balance level in this
                        // method, so going up from vouchers returns straight to the final account.
                        LoadFinalAccount();
                    }
                }
                return;
            }
            catch (DBLibWarning wng)
            {
                // All three handlers share one outcome. The user sees the message, the event is
                // logged under this method's name and declaring type, and the grid, the
                // zero-suppression checkbox and the top panel are disabled.
                Msg.ShowError(wng.Message);
                Program.LogEvent(wng.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                // Nothing in these methods enables these controls again, so after any failure the
                // form stays in this disabled state.
                tlpTop.Enabled = false;
            }
            catch (DBLibSqlException sex)
            {
                Msg.ShowError(sex.Message);
                // For a database exception the user sees the outer message, but the inner
                // exception's message is logged.
                Program.LogEvent(sex.InnerException.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
            }
            catch (Exception x)
            {
                Msg.ShowError(x.Message);
                // For other exceptions the log gets the outer message and, on a new line, the
                // inner message when there is one.
                StringBuilder sbEx = new StringBuilder(x.Message);
                if (x.InnerException != null)
                {
                    sbEx.AppendLine(); sbEx.AppendLine(x.InnerException.Message);
                }
                Program.LogEvent(sbEx.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reloads the level now shown without changing currentPhase. For ledger balances it reuses
        /// the stored "LedgerBalance@FILTER" value with the loader for the selected view. For
        /// vouchers it needs both "Vouchers@IS_OPENING_STOCK" and "Vouchers@LEDGER_NAME", and if
        /// either is missing it skips the reload. The error handling and cursor handling match
        /// DrillUp.
        /// </summary>
        private void RefreshCurrentPhase()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // iDrillColIndex is set back to 0 before any reload, in every phase.
                iDrillColIndex = 0;
                if (currentPhase == DrillPhase.FinalAccount) { LoadFinalAccount(); }
                else
                {
                    string sKey;
                    if (currentPhase == DrillPhase.LedgerBalance)
                    {
                        sKey = currentPhase.ToString() + "@FILTER";
                        if (dicDrillPhaseParam.ContainsKey(sKey))
                        {
                            sKey = dicDrillPhaseParam[sKey];
                            // Only the three grouping views have a loader at this level. Any other
                            // selection leaves the grid unchanged.
                            if (cmbPLView.SelectedItem.ToString() == "Ledger Group")
                            {
                                LoadLedgerBalancesByLedgerGroup(sKey);
                            }
                            else if (cmbPLView.SelectedItem.ToString() == "Ledger Nature")
                            {
                                LoadLedgerBalancesByLedgerNature(sKey);
                            }
                            else if (cmbPLView.SelectedItem.ToString() == "Ledger Type")
                            {
                                LoadLedgerBalancesByLedgerType(sKey);
                            }
                        }
                    }
                    else if (currentPhase == DrillPhase.Vouchers)
                    {
                        sKey = currentPhase.ToString() + "@IS_OPENING_STOCK";
                        if (dicDrillPhaseParam.ContainsKey(sKey))
                        {
                            // The stored text is parsed as a boolean, so it has to read "True" or
                            // "False" in any letter case. Other text throws a FormatException,
                            // which the general handler below catches.
                            bool bolOpnStock = Convert.ToBoolean(dicDrillPhaseParam[sKey]);
                            // sKey is reused, first as the lookup key and then as the ledger name
                            // passed to the voucher loader.
                            sKey = currentPhase.ToString() + "@LEDGER_NAME";
                            if (dicDrillPhaseParam.ContainsKey(sKey))
                            {
                                sKey = dicDrillPhaseParam[sKey];
                                LoadLedgerVouchersByLedgerName(sKey, bolOpnStock);
                            }
                        }
                    }
                }
                return;
            }
            catch (DBLibWarning wng)
            {
                Msg.ShowError(wng.Message);
                Program.LogEvent(wng.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
            }
            catch (DBLibSqlException sex)
            {
                Msg.ShowError(sex.Message);
                Program.LogEvent(sex.InnerException.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
            }
            catch (Exception x)
            {
                Msg.ShowError(x.Message);
                StringBuilder sbEx = new StringBuilder(x.Message);
                if (x.InnerException != null)
                {
                    sbEx.AppendLine(); sbEx.AppendLine(x.InnerException.Message);
                }
                Program.LogEvent(sbEx.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Opens the document with the given id in the form for its type, as a modal dialog.
        /// Returns true only when that dialog closes with DialogResult.OK. Returns false when the
        /// type is not one of the six handled here, when the user lacks the matching privilege, or
        /// when an exception is caught. No message is shown when the privilege is missing.
        /// </summary>
        private bool LoadDocumentModally(long iActualDocID, DocumentType dcDocType)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (dcDocType == DocumentType.CashBook)
                {
                    // Each branch checks its own privilege. For example, a CashBook document needs
                    // CashBookDoc, and without it control falls through to the final return false.
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CashBookDoc))
                    {
                        CashBookDocument frmDoc = new CashBookDocument(iActualDocID);
                        // ShowDialog blocks until the form closes. Cancel, or closing the window,
                        // gives false here; only OK gives true.
                        return (frmDoc.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.Purchase)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDoc))
                    {
                        PurchaseDoc frmDoc = new PurchaseDoc(iActualDocID);
                        return (frmDoc.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.PurchaseReturn)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDoc))
                    {
                        PurchaseReturnDoc frmDoc = new PurchaseReturnDoc(iActualDocID);
                        return (frmDoc.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.Sale)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDoc))
                    {
                        SaleDoc frmDoc = new SaleDoc(iActualDocID);
                        return (frmDoc.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.SaleReturn)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDoc))
                    {
                        SaleReturnDoc frmDoc = new SaleReturnDoc(iActualDocID);
                        return (frmDoc.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.JournalVoucher)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.JournalVoucherDoc))
                    {
                        JournalVoucher frmDoc = new JournalVoucher(iActualDocID);
                        return (frmDoc.ShowDialog() == DialogResult.OK);
                    }
                }
                // Reached for any document type not listed above, or when the privilege check for
                // a listed type fails.
                return false;
            }
            catch (DBLibWarning wng)
            {
                Msg.ShowError(wng.Message);
                Program.LogEvent(wng.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                // Each handler returns false after the same logging and control disabling used by
                // the navigation methods.
                return false;
            }
            catch (DBLibSqlException sex)
            {
                Msg.ShowError(sex.Message);
                Program.LogEvent(sex.InnerException.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return false;
            }
            catch (Exception x)
            {
                Msg.ShowError(x.Message);
                StringBuilder sbEx = new StringBuilder(x.Message);
                if (x.InnerException != null)
                {
                    sbEx.AppendLine(); sbEx.AppendLine(x.InnerException.Message);
                }
                Program.LogEvent(sbEx.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #region ColumnInitializer

        /// <summary>
        /// Resets dgvResult and builds four unbound text columns: particulars and amount for the
        /// first side, then particulars and amount for the second side. This matches the
        /// left-to-right order of the Particulars1, Amount1, Particulars2 and Amount2 columns that
        /// GetReportTableForNoGroup produces.
        /// </summary>
        private void Init4ColumnPL()
        {
            // The data source is cleared before the columns, so the grid no longer holds the
            // previous table when its column collection is rebuilt.
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxColumn dgc = new DataGridViewTextBoxColumn();
            // Sorting is turned off on every column, so a header click cannot reorder rows. The
            // statement depends on row position for its c/d, b/d and Total rows.
            dgc.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The two particulars headers come from _sPartulars1 and _sPartulars2, and both amount
            // headers read "AMOUNT".
            dgc.HeaderText = _sPartulars1;
            dgc.MinimumWidth = 100;
            // The particulars columns share the remaining width and never shrink below 100. The
            // amount columns keep their own width with a minimum of 90.
            dgc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DataGridViewTextBoxColumn dgc1 = new DataGridViewTextBoxColumn();
            dgc1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgc1.HeaderText = "AMOUNT";
            // The format "0.00" shows two decimals, so 1200 shows as 1200.00 and -5.5 as -5.50.
            dgc1.DefaultCellStyle.Format = "0.00";
            dgc1.MinimumWidth = 90;
            dgc1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
            DataGridViewTextBoxColumn dgc2 = new DataGridViewTextBoxColumn();
            dgc2.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgc2.HeaderText = _sPartulars2;
            dgc2.MinimumWidth = 100;
            dgc2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DataGridViewTextBoxColumn dgc3 = new DataGridViewTextBoxColumn();
            dgc3.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgc3.HeaderText = "AMOUNT";
            dgc3.MinimumWidth = 90;
            dgc3.DefaultCellStyle.Format = "0.00";
            dgc3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Columns are added in this order, so their indexes are 0 to 3 in the same sequence.
            dgvResult.Columns.Add(dgc);
            dgvResult.Columns.Add(dgc1);
            dgvResult.Columns.Add(dgc2);
            dgvResult.Columns.Add(dgc3);
        }

        #endregion

        #region Combined TradingAndPLAccount

        /// <summary>
        /// Builds the combined trading and profit-and-loss statement as one four-column table. The
        /// debit side is in Particulars1/Amount1 and the credit side is in Particulars2/Amount2,
        /// and both sides share row positions. The trading section comes first and closes with a
        /// Total row, and the profit-and-loss section follows it. All four input tables need a
        /// sDataColumnName column and a dBalance column. A welmerio b/d row is inserted at position 0
        /// of dtPLDr or dtPLCr, so the caller's table is changed, and a second call with the same
        /// tables inserts another one.
        /// </summary>
        private DataTable GetReportTableForNoGroup(DataTable dtTradingDr, DataTable dtTradingCr,
            DataTable dtPLDr, DataTable dtPLCr, string sDataColumnName)
        {
            double dGP = 0;
            // dDr and dCr are used twice. They first hold the trading sums, and after a reset they
            // hold the profit-and-loss sums.
            double dDr = 0;
            double dCr = 0;
            DataTable dtReport = new DataTable();
            DataColumn dcParticulars1 = new DataColumn("Particulars1", typeof(string));
            DataColumn dcAmount1 = new DataColumn("Amount1", typeof(double));
            DataColumn dcParticulars2 = new DataColumn("Particulars2", typeof(string));
            DataColumn dcAmount2 = new DataColumn("Amount2", typeof(double));
            dtReport.Columns.Add(dcParticulars1); dtReport.Columns.Add(dcAmount1); dtReport.Columns.Add(dcParticulars2); dtReport.Columns.Add(dcAmount2);
            // The trading section is built only when at least one side has rows. Otherwise dGP
            // stays 0 and no welmerio c/d or b/d row appears.
            if ((dtTradingCr.Rows.Count > dtTradingDr.Rows.Count ? dtTradingCr.Rows.Count : dtTradingDr.Rows.Count) > 0)
            {
                // A report row is added only when i equals the current row count. The credit loop
                // therefore reuses rows made by the debit loop and adds rows only past the end of
                // the shorter side. Example: 3 debit rows and 5 credit rows give report rows 0 to
                // 4, and the debit cells of rows 3 and 4 stay empty.
                for (int i = 0; i < dtTradingDr.Rows.Count; i++)
                {
                    if (dtReport.Rows.Count == i)
                    { DataRow drow = dtReport.NewRow(); dtReport.Rows.Add(drow); }
                    dtReport.Rows[i][0] = dtTradingDr.Rows[i][sDataColumnName];
                    dtReport.Rows[i][1] = dtTradingDr.Rows[i]["dBalance"];
                }
                for (int i = 0; i < dtTradingCr.Rows.Count; i++)
                {
                    if (dtReport.Rows.Count == i)
                    { DataRow drow = dtReport.NewRow(); dtReport.Rows.Add(drow); }
                    dtReport.Rows[i][2] = dtTradingCr.Rows[i][sDataColumnName];
                    dtReport.Rows[i][3] = dtTradingCr.Rows[i]["dBalance"];
                }
                dDr = 0; dCr = 0;
                // The sum runs over every report row so far, and at this point every report row is
                // a trading row.
                for (int i = 0; i < dtReport.Rows.Count; i++)
                {
                    dDr = dDr + MyCore.GetDouble(dtReport.Rows[i][1]);
                    dCr = dCr + MyCore.GetDouble(dtReport.Rows[i][3]);
                }
                // dGP is debit minus credit. A positive value means the debit side is heavier,
                // which is a welmerio loss written on the credit side to balance it. A negative value
                // is a welmerio profit written on the debit side.
                dGP = dDr - dCr;
                // Example: debit 1200 and credit 1000 give dGP 200. Welmerio loss c/d of 200 goes on
                // the credit side, and both Totals read 1200.
                if (dGP > 0)
                {
                    // The c/d row and the Total row go after the last row of the longer side, so
                    // both sections start fresh below them.
                    dtReport.Rows.Add(dtReport.NewRow());
                    dtReport.Rows[dtReport.Rows.Count - 1][2] = _sWelmerioLossString + " c/d";
                    dtReport.Rows[dtReport.Rows.Count - 1][3] = dGP;

                    dtReport.Rows.Add(dtReport.NewRow());
                    dtReport.Rows[dtReport.Rows.Count - 1][1] = dDr;
                    dtReport.Rows[dtReport.Rows.Count - 1][3] = dDr;
                    dtReport.Rows[dtReport.Rows.Count - 1][0] = "Total"; dtReport.Rows[dtReport.Rows.Count - 1][2] = "Total";
                }
                else if (dGP < 0)
                {
                    // Example: debit 1000 and credit 1200 give dGP -200. Welmerio profit c/d is shown
                    // as 200 on the debit side, and both Totals read 1200.
                    dtReport.Rows.Add(dtReport.NewRow());
                    dtReport.Rows[dtReport.Rows.Count - 1][0] = _sWelmerioProfitString + " c/d";
                    dtReport.Rows[dtReport.Rows.Count - 1][1] = (dGP * -1);

                    dtReport.Rows.Add(dtReport.NewRow());
                    dtReport.Rows[dtReport.Rows.Count - 1][1] = dCr;
                    dtReport.Rows[dtReport.Rows.Count - 1][3] = dCr;
                    dtReport.Rows[dtReport.Rows.Count - 1][0] = "Total"; dtReport.Rows[dtReport.Rows.Count - 1][2] = "Total";
                }
                else
                {
                    // With no welmerio result the sides already match, so each Total shows its own
                    // side's sum.
                    dtReport.Rows.Add(dtReport.NewRow());
                    dtReport.Rows[dtReport.Rows.Count - 1][1] = dDr;
                    dtReport.Rows[dtReport.Rows.Count - 1][3] = dCr;
                    dtReport.Rows[dtReport.Rows.Count - 1][0] = "Total"; dtReport.Rows[dtReport.Rows.Count - 1][2] = "Total";
                }
            }

            // The c/d figure is brought down at the top of the opposite P&L side, always as a
            // positive amount. A welmerio loss opens the P&L debit side and a welmerio profit opens the
            // credit side.
            if (dGP > 0)
            { DataRow drow = dtPLDr.NewRow(); drow[sDataColumnName] = _sWelmerioLossString + " b/d"; drow["dBalance"] = dGP; dtPLDr.Rows.InsertAt(drow, 0); }
            else if (dGP < 0)
            { DataRow drow = dtPLCr.NewRow(); drow[sDataColumnName] = _sWelmerioProfitString + " b/d"; drow["dBalance"] = (dGP * -1); dtPLCr.Rows.InsertAt(drow, 0); }

            // This runs when either P&L side has rows. A nonzero welmerio result guarantees at least
            // the b/d row.
            if ((dtPLDr.Rows.Count > dtPLCr.Rows.Count ? dtPLDr.Rows.Count : dtPLCr.Rows.Count) > 0)
            {
                // j is the index of the first profit-and-loss row, right after the trading Total
                // row, or 0 when there is no trading section. i indexes the report and k indexes
                // the source table. Example: 6 trading rows and 4 P&L debit rows fill report rows
                // 6 to 9.
                int j = dtReport.Rows.Count, k = 0;
                for (int i = j; i < (dtPLDr.Rows.Count + j); i++)
                {
                    if (dtReport.Rows.Count == i)
                    { DataRow drow = dtReport.NewRow(); dtReport.Rows.Add(drow); }
                    dtReport.Rows[i][0] = dtPLDr.Rows[k][sDataColumnName];
                    dtReport.Rows[i][1] = dtPLDr.Rows[k]["dBalance"];
                    k++;
                }
                k = 0;
                // As in the trading section, this loop reuses rows the debit loop created and adds
                // rows only when the credit side is longer.
                for (int i = j; i < (dtPLCr.Rows.Count + j); i++)
                {
                    if (dtReport.Rows.Count == i)
                    { DataRow drow = dtReport.NewRow(); dtReport.Rows.Add(drow); }
                    dtReport.Rows[i][2] = dtPLCr.Rows[k][sDataColumnName];
                    dtReport.Rows[i][3] = dtPLCr.Rows[k]["dBalance"];
                    k++;
                }
                dDr = dCr = 0;
                // The sums start at j, so the trading amounts and the trading Total row are not
                // counted again.
                for (int i = j; i < dtReport.Rows.Count; i++)
                {
                    dDr = dDr + MyCore.GetDouble(dtReport.Rows[i][1]);
                    dCr = dCr + MyCore.GetDouble(dtReport.Rows[i][3]);
                }
                // The balancing rule is the same as in the trading section. Excess debit is a net
                // loss shown on the credit side, and excess credit is a net profit shown on the
                // debit side. Example: debit 300 (including a welmerio loss b/d of 100) and credit
                // 500 give a net profit of 200 on the debit side and Totals of 500 on both sides.
                if (dDr > dCr)
                {
                    // A net loss adds two rows, the balancing figure on the credit side and then
                    // the Total row, where both sides equal dDr.
                    dtReport.Rows.Add(dtReport.NewRow());
                    dtReport.Rows[dtReport.Rows.Count - 1][2] = _sNetLossString;
                    dtReport.Rows[dtReport.Rows.Count - 1][3] = (dDr - dCr);

                    dtReport.Rows.Add(dtReport.NewRow());
                    dtReport.Rows[dtReport.Rows.Count - 1][1] = dDr;
                    dtReport.Rows[dtReport.Rows.Count - 1][3] = dDr;

                }
                else if (dDr < dCr)
                {
                    dtReport.Rows.Add(dtReport.NewRow());
                    dtReport.Rows[dtReport.Rows.Count - 1][0] = _sNetProfitString;
                    dtReport.Rows[dtReport.Rows.Count - 1][1] = (dCr - dDr);

                    dtReport.Rows.Add(dtReport.NewRow());
                    dtReport.Rows[dtReport.Rows.Count - 1][1] = dCr;
                    dtReport.Rows[dtReport.Rows.Count - 1][3] = dCr;
                }
                else
                {
                    // When the sides are equal, no net result row is added and the Total row shows
                    // each side's own sum.
                    dtReport.Rows.Add(dtReport.NewRow());
                    dtReport.Rows[dtReport.Rows.Count - 1][1] = dDr;
                    dtReport.Rows[dtReport.Rows.Count - 1][3] = dCr;
                }
                // The Total labels are written after the branches because every branch adds the
                // Total row last.
                dtReport.Rows[dtReport.Rows.Count - 1][0] = "Total";
                dtReport.Rows[dtReport.Rows.Count - 1][2] = "Total";
            }
            return dtReport;
        }

        /// <summary>
        /// Same layout as GetReportTableForNoGroup, with an extra group-name column on each side:
        /// Group1, Particulars1, Amount1 for debit and Group2, Particulars2, Amount2 for credit.
        /// All inputs need vGroupName, vLedgerName and dBalance columns. The welmerio b/d row is
        /// likewise inserted into the caller's dtPLDr or dtPLCr.
        /// </summary>
        private DataTable GetReportTableForGroup(DataTable dtTradingDr, DataTable dtTradingCr,
            DataTable dtPLDr, DataTable dtPLCr)
        {
            // Builds the same statement as GetReportTableForNoGroup, shifted to six columns: group
            // at index 0 or 3, ledger at 1 or 4, and amount at 2 or 5. The c/d, b/d, net result
            // and Total logic is the same, with the labels written into the ledger columns.
            double dGP = 0;
            double dDr = 0;
            double dCr = 0;
            DataTable dtTable = new DataTable();
            DataColumn dcGroup1 = new DataColumn("Group1", typeof(string));
            DataColumn dcParticulars1 = new DataColumn("Particulars1", typeof(string));
            DataColumn dcAmount1 = new DataColumn("Amount1", typeof(double));
            DataColumn dcGroup2 = new DataColumn("Group2", typeof(string));
            DataColumn dcParticulars2 = new DataColumn("Particulars2", typeof(string));
            DataColumn dcAmount2 = new DataColumn("Amount2", typeof(double));
            dtTable.Columns.Add(dcGroup1); dtTable.Columns.Add(dcParticulars1); dtTable.Columns.Add(dcAmount1);
            dtTable.Columns.Add(dcGroup2); dtTable.Columns.Add(dcParticulars2); dtTable.Columns.Add(dcAmount2);
            // The trading section is built only when either trading table has rows. Otherwise dGP
            // stays 0 and no c/d or b/d rows are added.
            if ((dtTradingCr.Rows.Count > dtTradingDr.Rows.Count ? dtTradingCr.Rows.Count : dtTradingDr.Rows.Count) > 0)
            {
                for (int i = 0; i < dtTradingDr.Rows.Count; i++)
                {
                    // Rows are created on demand, as in the no-group version. On the shorter side
                    // the group, ledger and amount cells of the extra rows stay empty.
                    if (dtTable.Rows.Count == i)
                    { DataRow drow = dtTable.NewRow(); dtTable.Rows.Add(drow); }
                    dtTable.Rows[i][0] = dtTradingDr.Rows[i]["vGroupName"];
                    dtTable.Rows[i][1] = dtTradingDr.Rows[i]["vLedgerName"];
                    dtTable.Rows[i][2] = dtTradingDr.Rows[i]["dBalance"];
                }
                for (int i = 0; i < dtTradingCr.Rows.Count; i++)
                {
                    if (dtTable.Rows.Count == i)
                    { DataRow drow = dtTable.NewRow(); dtTable.Rows.Add(drow); }
                    dtTable.Rows[i][3] = dtTradingCr.Rows[i]["vGroupName"];
                    dtTable.Rows[i][4] = dtTradingCr.Rows[i]["vLedgerName"];
                    dtTable.Rows[i][5] = dtTradingCr.Rows[i]["dBalance"];
                }
                dDr = 0; dCr = 0;
                for (int i = 0; i < dtTable.Rows.Count; i++)
                {
                    dDr = dDr + MyCore.GetDouble(dtTable.Rows[i][2]);
                    dCr = dCr + MyCore.GetDouble(dtTable.Rows[i][5]);
                }
                // Example: debit 900 and credit 1000 give dGP -100. The welmerio profit c/d of 100
                // goes in column 2, and both Totals read 1000.
                dGP = dDr - dCr;
                if (dGP > 0)
                {
                    dtTable.Rows.Add(dtTable.NewRow());
                    dtTable.Rows[dtTable.Rows.Count - 1][4] = _sWelmerioLossString + " c/d";
                    dtTable.Rows[dtTable.Rows.Count - 1][5] = dGP;

                    dtTable.Rows.Add(dtTable.NewRow());
                    dtTable.Rows[dtTable.Rows.Count - 1][2] = dDr;
                    dtTable.Rows[dtTable.Rows.Count - 1][5] = dDr;
                    // The "Total" labels go in the ledger columns 1 and 4, while the group columns
                    // stay empty.
                    dtTable.Rows[dtTable.Rows.Count - 1][1] = "Total"; dtTable.Rows[dtTable.Rows.Count - 1][4] = "Total";
                }
                else if (dGP < 0)
                {
                    dtTable.Rows.Add(dtTable.NewRow());
                    dtTable.Rows[dtTable.Rows.Count - 1][1] = _sWelmerioProfitString + " c/d";
                    dtTable.Rows[dtTable.Rows.Count - 1][2] = (dGP * -1);

                    dtTable.Rows.Add(dtTable.NewRow());
                    dtTable.Rows[dtTable.Rows.Count - 1][2] = dCr;
                    dtTable.Rows[dtTable.Rows.Count - 1][5] = dCr;
                    dtTable.Rows[dtTable.Rows.Count - 1][1] = "Total"; dtTable.Rows[dtTable.Rows.Count - 1][4] = "Total";
                }
                else
                {
                    dtTable.Rows.Add(dtTable.NewRow());
                    dtTable.Rows[dtTable.Rows.Count - 1][2] = dDr;
                    dtTable.Rows[dtTable.Rows.Count - 1][5] = dCr;
                    dtTable.Rows[dtTable.Rows.Count - 1][1] = "Total"; dtTable.Rows[dtTable.Rows.Count - 1][4] = "Total";
                }
            }
            if (dGP > 0)
            {
                DataRow drow = dtPLDr.NewRow();
                // Only vLedgerName and dBalance are set, so this inserted row's group cell keeps
                // the column's default value.
                drow["vLedgerName"] = _sWelmerioLossString + " b/d"; drow["dBalance"] = dGP; dtPLDr.Rows.InsertAt(drow, 0);
            }
            else if (dGP < 0)
            {
                DataRow drow = dtPLCr.NewRow();
                drow["vLedgerName"] = _sWelmerioProfitString + " b/d"; drow["dBalance"] = (dGP * -1); dtPLCr.Rows.InsertAt(drow, 0);
            }
            if ((dtPLDr.Rows.Count > dtPLCr.Rows.Count ? dtPLDr.Rows.Count : dtPLCr.Rows.Count) > 0)
            {
                // j marks where the profit-and-loss rows start, and k walks each source table from
                // its first row, which is the b/d row when one was inserted.
                int j = dtTable.Rows.Count, k = 0;
                for (int i = j; i < (dtPLDr.Rows.Count + j); i++)
                {
                    if (dtTable.Rows.Count == i)
                    { DataRow drow = dtTable.NewRow(); dtTable.Rows.Add(drow); }
                    dtTable.Rows[i][0] = dtPLDr.Rows[k]["vGroupName"];
                    dtTable.Rows[i][1] = dtPLDr.Rows[k]["vLedgerName"];
                    dtTable.Rows[i][2] = dtPLDr.Rows[k]["dBalance"];
                    k++;
                }
                k = 0;
                for (int i = j; i < (dtPLCr.Rows.Count + j); i++)
                {
                    if (dtTable.Rows.Count == i)
                    { DataRow drow = dtTable.NewRow(); dtTable.Rows.Add(drow); }
                    dtTable.Rows[i][3] = dtPLCr.Rows[k]["vGroupName"];
                    dtTable.Rows[i][4] = dtPLCr.Rows[k]["vLedgerName"];
                    dtTable.Rows[i][5] = dtPLCr.Rows[k]["dBalance"];
                    k++;
                }
                dDr = dCr = 0;
                // Only the rows from j onward are summed, so the trading figures do not affect the
                // net result.
                for (int i = j; i < dtTable.Rows.Count; i++)
                {
                    dDr = dDr + MyCore.GetDouble(dtTable.Rows[i][2]);
                    dCr = dCr + MyCore.GetDouble(dtTable.Rows[i][5]);
                }
                // Excess debit is a net loss shown in credit column 4, and excess credit is a net
                // profit shown in debit column 1. Example: debit 400 and credit 250 give a net
                // loss of 150, and both Totals read 400.
                if (dDr > dCr)
                {
                    dtTable.Rows.Add(dtTable.NewRow());
                    dtTable.Rows[dtTable.Rows.Count - 1][4] = _sNetLossString;
                    dtTable.Rows[dtTable.Rows.Count - 1][5] = (dDr - dCr);

                    dtTable.Rows.Add(dtTable.NewRow());
                    dtTable.Rows[dtTable.Rows.Count - 1][2] = dDr;
                    dtTable.Rows[dtTable.Rows.Count - 1][5] = dDr;

                }
                else if (dDr < dCr)
                {
                    dtTable.Rows.Add(dtTable.NewRow());
                    dtTable.Rows[dtTable.Rows.Count - 1][1] = _sNetProfitString;
                    dtTable.Rows[dtTable.Rows.Count - 1][2] = (dCr - dDr);

                    dtTable.Rows.Add(dtTable.NewRow());
                    dtTable.Rows[dtTable.Rows.Count - 1][2] = dCr;
                    dtTable.Rows[dtTable.Rows.Count - 1][5] = dCr;
                }
                else
                {
                    dtTable.Rows.Add(dtTable.NewRow());
                    dtTable.Rows[dtTable.Rows.Count - 1][2] = dDr;
                    dtTable.Rows[dtTable.Rows.Count - 1][5] = dCr;
                }
                // The last row added by every branch is the Total row, so its labels are set here
                // once.
                dtTable.Rows[dtTable.Rows.Count - 1][1] = "Total";
                dtTable.Rows[dtTable.Rows.Count - 1][4] = "Total";
            }
            return dtTable;
        }

        #endregion

        /// <summary>
        /// Disposes the form's component container when disposing from code, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
