/*
 * Shows a list of all ledgers and, for the chosen one, its transactions over a date period
 * together with opening, period and closing totals. The constructor fixes the ledger ID and a
 * starting period. Form_Shown then loads either the ledger grid or, for a given ledger, the
 * voucher view directly. ShowVoucherView rebuilds the voucher query from _iSelectedLedgerID,
 * _dteFrom and _dteUpto, then starts bgwBalance, which reads the same fields on a worker thread
 * and hands a BalanceResult to the completion handler for display. Opening a voucher's document
 * modally and getting OK back reloads the grid and restarts the balance calculation.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Forms.Transaction;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// A form with two tab pages, tpLedger and tpVoucher. Escape, Enter and double-click move the
    /// user between them.
    /// </summary>
    public class LedgerQuery : FormExtended
    {
        /// <summary>
        /// The ledger being shown. It is set by the constructor or DrillDownLedgerGrid, read by the
        /// voucher query and bgwBalance_DoWork, and compared against each BalanceResult to drop
        /// stale results.
        /// </summary>
        private long _iSelectedLedgerID;
        private bool _bolSingleLedgerQuery;
        /// <summary>
        /// Period start, inclusive. Both period fields are set by the constructor and
        /// lnkPeriod_LinkClicked, and bgwBalance_DoWork reads them directly each time it builds a
        /// query.
        /// </summary>
        private DateTime _dteFrom;
        /// <summary>
        /// Period end, inclusive by calendar date.
        /// </summary>
        private DateTime _dteUpto;
        /// <summary>
        /// Set when a balance calculation is requested while bgwBalance is still busy. The
        /// completion handler clears it, discards the result in hand and starts a fresh run.
        /// </summary>
        private bool _bolBalanceRerunPending;

        /// <summary>
        /// Passing 0 makes _bolSingleLedgerQuery false, so the form opens on the ledger list.
        /// </summary>
        public LedgerQuery() : this(0) { }

        public LedgerQuery(long iLedgerID)
            : base()
        {
            InitializeComponent();

            _iSelectedLedgerID = iLedgerID;
            // A positive ID opens this form straight on that ledger's vouchers. The ledger list is
            // then never loaded.
            _bolSingleLedgerQuery = _iSelectedLedgerID > 0;
            // The financial-year bounds limit the default period and later bound the period
            // dialog.
            var FromDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
            var UptoDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();

            //Set Period
            if (DateTime.Today < FromDate)
            {
                _dteFrom = FromDate;
                _dteUpto = DateUtil.GetLastDate(FromDate.Month, FromDate.Year);
            }
            else if (DateTime.Today > UptoDate)
            {
                _dteFrom = DateUtil.GetFirstDate(UptoDate.Month, UptoDate.Year);
                _dteUpto = UptoDate;
            }
            else
            {
                _dteFrom = DateUtil.GetFirstDate(DateTime.Today.Month, DateTime.Today.Year);
                _dteUpto = DateTime.Today;
            }

            // Uses the same "dd MMM yyyy to dd MMM yyyy" text that lnkPeriod_LinkClicked writes
            // after a change.
            lnkPeriod.Text = string.Format("{0} to {1}", _dteFrom.ToString("dd MMM yyyy"), _dteUpto.ToString("dd MMM yyyy"));
        }

        #region EventHandler of Form
        /// <summary>
        /// Applies fonts first, then size and position. The wait cursor set here is not reset in
        /// this handler.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            SetPreferenceStyle();

            // Size and position are set in Load, before the form is shown. FormClosed saves the
            // size for the next opening.
            this.Size = FormUtil.GetLastOrNPercentParentSize(this, 100);
            this.Location = FormUtil.CenterParentLocation(this);

            vdgvLedger.SetGridColor(Color.White);
            vdgvVoucher.SetGridColor(Color.White);
        }

        /// <summary>
        /// Runs once the form is visible, so the grid loads after the window has appeared. In
        /// single-ledger mode the caption keeps its default prompt, because no ledger row was read.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            if (_bolSingleLedgerQuery)
            {
                ShowVoucherView();
                vdgvVoucher.Focus();
            }
            else
            {
                // No WHERE clause, so every ledger is listed with its type name. Each row's
                // balance columns come straight from GLedger, not from the period.
                var qrGetLedgerList = new StringBuilder();
                qrGetLedgerList.AppendLine("SELECT GL.vLedgerName AS Ledger,");
                qrGetLedgerList.AppendLine("       LT.vTypeName AS Type,");
                qrGetLedgerList.AppendLine("       GL.dOpening AS [Ledger-Opening],");
                qrGetLedgerList.AppendLine("       GL.dBalance AS [Running-Closing],");
                qrGetLedgerList.AppendLine("       GL.iLedgerID AS ID");
                qrGetLedgerList.AppendLine("FROM GLedger AS GL");
                qrGetLedgerList.AppendLine("INNER JOIN LedgerType AS LT ");
                qrGetLedgerList.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");

                var strQuery = qrGetLedgerList.ToString();

                // Index 4 is the ID column. It must stay last, because DrillDownLedgerGrid reads
                // ColumnCount - 1 as the ledger ID.
                var dgvHiddenColIndexLst = new int[] { 4 };
                // Columns 2 and 3 hold the opening and running balance, formatted to two decimals
                // below.
                vdgvLedger.InitVirtualData(DBH.GetSettingConnectionString(), strQuery, "Ledger", "ID", Program.CacheSize, dgvHiddenColIndexLst);
                //Amount Align
                vdgvLedger.AddColumnFormat(2, "0.00");
                vdgvLedger.AddColumnFormat(3, "0.00");
                vdgvLedger.Focus();
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape before the grid does. On the voucher tab Escape
            // goes back to the ledger list; on the ledger tab it closes the form.
            if (e.KeyCode == Keys.Escape)
            {
                if (tabCtrl.SelectedTab == tpLedger)
                {
                    // The key press is suppressed so that no control handles the same Escape
                    // again.
                    e.SuppressKeyPress = true;
                    // Going through cmdClose runs cmdClose_Click, which closes the form the same
                    // way the button does.
                    cmdClose.PerformClick();
                }
                else if (tabCtrl.SelectedTab == tpVoucher)
                {
                    e.SuppressKeyPress = true;
                    //Hide Voucher and Show Ledger View
                    this.lblSelectedLedgerName.Text = "Select a ledger by pressing enter or double clicking it";
                    this.tabCtrl.SelectedTab = this.tpLedger;
                }
            }
        }

        /// <summary>
        /// Pairs with FormUtil.GetLastOrNPercentParentSize in Form_Load, so the next opening reuses
        /// this size.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormUtil.SaveLastSizeNormalWindow(this);
        }
        #endregion EventHandler of Form

        #region UserDefined Methods
        /// <summary>
        /// The form font comes from the user's preference setting. Each caption and total label is
        /// then given one of two derived fonts.
        /// </summary>
        private void SetPreferenceStyle()
        {
            //Set different fonts for controls
            var preferenceFont = PreferenceSetting.Default.DefaultFont;
            this.Font = preferenceFont;

            // Captions use the preference font 3 points larger; the totals and period link use the
            // bold form of it.
            var captionFont = new Font(preferenceFont.FontFamily, preferenceFont.Size + 3);
            lblSelectedLedgerName.Font = captionFont;
            lblCapOpeingBalance.Font = captionFont;
            lblCapPeriodBalance.Font = captionFont;

            var boldCaptionFont = new Font(captionFont, FontStyle.Bold);
            lnkPeriod.Font = boldCaptionFont;
            lblOpeningDrTotal.Font = boldCaptionFont;
            lblOpeningCrTotal.Font = boldCaptionFont;
            lblPeriodDrTotal.Font = boldCaptionFont;
            lblPeriodCrTotal.Font = boldCaptionFont;
            lblCapClosingBalance.Font = boldCaptionFont;
            lblClosingDrTotal.Font = boldCaptionFont;
            lblClosingCrTotal.Font = boldCaptionFont;
        }

        /// <summary>
        /// Reads the ledger ID from the last grid column. The ledger query has five columns, so
        /// that is index 4, the ID. The ledger name in column 0 then becomes the caption.
        /// </summary>
        private void DrillDownLedgerGrid()
        {
            var iHiddenIndex = vdgvLedger.ColumnCount - 1;
            var iLedgerID = MyCore.GetLong(vdgvLedger.GetCurrentRowCellText(iHiddenIndex));
            // An ID below 1 leaves the selected ledger and the voucher view unchanged.
            if (iLedgerID < 1)
                return;
            else
                _iSelectedLedgerID = iLedgerID;

            lblSelectedLedgerName.Text = vdgvLedger.GetCurrentRowCellText(0);

            ShowVoucherView();
        }

        /// <summary>
        /// Called from Form_Shown, DrillDownLedgerGrid and lnkPeriod_LinkClicked. Each call
        /// rebuilds the query from the current ledger and period, reinitialises the voucher grid
        /// and requests a fresh balance calculation.
        /// </summary>
        private void ShowVoucherView()
        {
            // The totals are hidden until bgwBalance finishes, so figures for the previous ledger
            // or period are not shown beside the new rows.
            this.tlpBalances.Visible = false;

            // Switching tabs first means the voucher grid is on screen while its data is loaded.
            this.tabCtrl.SelectedTab = this.tpVoucher;

            var qrGetLedgerList = new StringBuilder();
            // Selected column order is Date 0, Doc-No. 1, Doc-Type 2, Particulars 3, Remarks 4,
            // Debit 5, Credit 6, SL 7, ID 8. All the index arrays and formats below depend on this
            // order.
            qrGetLedgerList.AppendLine("SELECT LT.dteTranDate AS Date,");
            qrGetLedgerList.AppendLine("       LT.iShowDocID AS [Doc-No.],");
            qrGetLedgerList.AppendLine("       LT.vDocType AS [Doc-Type],");
            // Rows whose opposite ledger has no match in the left join are labelled Multi Journal.
            qrGetLedgerList.AppendLine("       ISNULL(OL.vLedgerName, N'Multi Journal') AS Particulars,");
            qrGetLedgerList.AppendLine("       LT.vTranDescription AS Remarks,");
            qrGetLedgerList.AppendLine("       CASE");
            // Each CASE leaves the other column NULL, so a row shows an amount under Debit or
            // Credit, not both.
            qrGetLedgerList.AppendLine("           WHEN LT.vDrCr = N'Dr'");
            qrGetLedgerList.AppendLine("           THEN LT.dTranAmount");
            qrGetLedgerList.AppendLine("       END AS Debit,");
            qrGetLedgerList.AppendLine("       CASE");
            qrGetLedgerList.AppendLine("           WHEN LT.vDrCr = N'Cr'");
            qrGetLedgerList.AppendLine("           THEN LT.dTranAmount");
            qrGetLedgerList.AppendLine("       END AS Credit,");
            qrGetLedgerList.AppendLine("       ROW_NUMBER() OVER(ORDER BY LT.dteTranDate) AS SL,");
            qrGetLedgerList.AppendLine("       LT.iDocIDRef AS ID");
            qrGetLedgerList.AppendLine("FROM LedgerTransaction AS LT");
            qrGetLedgerList.AppendLine("     LEFT OUTER JOIN GLedger AS OL ");
            qrGetLedgerList.AppendLine("     ON LT.iOppLedgerID = OL.iLedgerID");
            // The ledger ID and both dates are written into the SQL text, so the grid shows
            // exactly this ledger and period until the next call rebuilds the query.
            qrGetLedgerList.AppendFormat("WHERE LT.iLedgerID = {0} \r\n", _iSelectedLedgerID);
            // CONVERT to DATE drops the time part, so transactions at any time on the upto day are
            // included.
            qrGetLedgerList.AppendFormat("  AND CONVERT(DATE, LT.dteTranDate) >= '{0}' \r\n", _dteFrom.GetSQLFormattedDate());
            qrGetLedgerList.AppendFormat("  AND CONVERT(DATE, LT.dteTranDate) <= '{0}' \r\n", _dteUpto.GetSQLFormattedDate());

            var strQuery = qrGetLedgerList.ToString();

            // Index 7 is SL and 8 is ID. ID must stay the last selected column, because
            // DrillDownVoucherGrid reads ColumnCount - 1 as the document ID. ROW_NUMBER supplies
            // SL as the key column.
            var dgvHiddenColIndexLst = new int[] { 7, 8 };
            // Indices 3 and 4 are Particulars and Remarks in the select order above.
            var dgvNumColIndexLst = new int[] { 3, 4 };
            vdgvVoucher.InitVirtualData(DBH.GetSettingConnectionString(), strQuery, "Date", "SL", Program.CacheSize,
                dgvHiddenColIndexLst, dgvNumColIndexLst);

            //Date, DocNo Align
            vdgvVoucher.AddColumnFormat(0, "d");
            // "000000" pads document numbers to six digits, so 42 shows as 000042.
            vdgvVoucher.AddColumnFormat(1, "000000");
            //Amount Align
            vdgvVoucher.AddColumnFormat(5, "0.00");
            vdgvVoucher.AddColumnFormat(6, "0.00");

            // Columns 5 and 6 are Debit and Credit. A 120-pixel minimum keeps the amounts
            // readable.
            vdgvVoucher.SetGridColoumMinWidth(5, 120);
            vdgvVoucher.SetGridColoumMinWidth(6, 120);

            // If a calculation is already running, a new one is started when it finishes.
            if (!bgwBalance.IsBusy)
                bgwBalance.RunWorkerAsync();
            else
                _bolBalanceRerunPending = true;
        }

        /// <summary>
        /// Column 8 holds iDocIDRef, the document behind the transaction row. An ID below 1 opens
        /// nothing.
        /// </summary>
        private void DrillDownVoucherGrid()
        {
            var iHiddenIndex = vdgvVoucher.ColumnCount - 1;
            var iDocID = MyCore.GetLong(vdgvVoucher.GetCurrentRowCellText(iHiddenIndex));
            if (iDocID < 1)
                return;

            // Column 2 holds vDocType. Only text that exactly matches a DocumentType member name
            // opens a document; any other type is ignored.
            var strDocType = vdgvVoucher.GetCurrentRowCellText(2);
            // Enum.IsDefined with a string is case-sensitive, so "Sale" matches but "sale" does
            // not.
            if (Enum.IsDefined(typeof(DocumentType), strDocType))
            {
                // After the IsDefined check, Parse always succeeds here.
                var dcDocType = (DocumentType)Enum.Parse(typeof(DocumentType), strDocType);
                // The voucher grid and balances are reloaded only when the opened document returns
                // OK, since only then may amounts have changed.
                if (this.LoadDocumentModally(iDocID, dcDocType))
                {
                    this.tlpBalances.Visible = false;

                    // Re-reads the rows with the query already set. The ledger and period are the
                    // same as before the document was opened.
                    vdgvVoucher.RefreshGridData();

                    if (!bgwBalance.IsBusy)
                        bgwBalance.RunWorkerAsync();
                    else
                        _bolBalanceRerunPending = true;
                }
            }
        }

        /// <returns>True if data saved</returns>
        private bool LoadDocumentModally(long iActualDocID, DocumentType dcDocType)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // If the type matches but the privilege is missing, the remaining tests all fail
                // and the method returns false without any message.
                if (dcDocType == DocumentType.CashBook &&
                    Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CashBookDoc))
                {
                    var form = new CashBookDocument(iActualDocID);
                    return form.ShowDialog() == DialogResult.OK;
                }
                else if (dcDocType == DocumentType.Purchase &&
                    Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDoc))
                {
                    var form = new PurchaseDoc(iActualDocID);
                    return form.ShowDialog() == DialogResult.OK;
                }
                else if (dcDocType == DocumentType.PurchaseReturn &&
                    Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDoc))
                {
                    var form = new PurchaseReturnDoc(iActualDocID);
                    return form.ShowDialog() == DialogResult.OK;
                }
                else if (dcDocType == DocumentType.Sale &&
                    Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDoc))
                {
                    var form = new SaleDoc(iActualDocID);
                    return form.ShowDialog() == DialogResult.OK;
                }
                else if (dcDocType == DocumentType.SaleReturn &&
                    Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDoc))
                {
                    var form = new SaleReturnDoc(iActualDocID);
                    return form.ShowDialog() == DialogResult.OK;
                }
                else if (dcDocType == DocumentType.JournalVoucher &&
                    Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.JournalVoucherDoc))
                {
                    var form = new JournalVoucher(iActualDocID);
                    return form.ShowDialog() == DialogResult.OK;
                }
                else if (dcDocType == DocumentType.IssueVoucher &&
                    Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.IssueVoucherDoc))
                {
                    var form = new StockIssueVoucher(iActualDocID);
                    return form.ShowDialog() == DialogResult.OK;
                }
                else if (dcDocType == DocumentType.DebitNote &&
                    Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.DebitNoteDoc))
                {
                    var form = new DebitNoteVoucher(iActualDocID);
                    return form.ShowDialog() == DialogResult.OK;
                }
                else if (dcDocType == DocumentType.CreditNote &&
                    Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CreditNoteDoc))
                {
                    var form = new CreditNoteVoucher(iActualDocID);
                    return form.ShowDialog() == DialogResult.OK;
                }

                // Reached for a type with no branch, or when the user lacks the privilege. No
                // dialog is shown.
                return false;
            }
            catch (Exception ex)
            {
                // The user sees only the outer message. The log gets that message plus the inner
                // exception's message, tagged with this method's and class's names.
                Msg.ShowError(ex.Message);
                var errMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(ex.InnerException.Message);
                }
                // GetCurrentMethod here yields LoadDocumentModally and its declaring type,
                // LedgerQuery.
                Program.LogEvent(errMsg.ToString(),
                    Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
            finally
            {
                // Restores the cursor after the dialog closes, after a failure, and when no dialog
                // was opened.
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion UserDefined Methods

        #region EventHandler of Controls
        #region EventHandler of Ledger Grid
        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void vdgvLedger_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DrillDownLedgerGrid();
        }

        /// <summary>
        /// CellKeyDown is the VDataGridView's own event. Only Enter drills down, and all other keys
        /// pass through unchanged.
        /// </summary>
        private void vdgvLedger_CellKeyDown(object sender, VDGVCellKeyDownEvent e)
        {
            if (e.KeyEvent.KeyCode != Keys.Enter)
                return;

            // Enter is suppressed so the grid does not act on it before the drill-down reads the
            // current row.
            e.KeyEvent.SuppressKeyPress = true;
            DrillDownLedgerGrid();
        }

        private void lnkPeriod_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog limits the period to the financial year and starts from the current
            // period.
            var dlgPeriod = new PeriodInputDialog(CachedCompanySetting.Default.GetFirstDateOfFinancialYear(),
                CachedCompanySetting.Default.GetLastDateOfFinancialYear(), _dteFrom, _dteUpto);
            // Cancelling keeps the old period and reloads nothing.
            if (dlgPeriod.ShowDialog() != DialogResult.OK)
                return;

            _dteFrom = dlgPeriod.FromDate;
            _dteUpto = dlgPeriod.UptoDate;
            lnkPeriod.Text = string.Format("{0} to {1}", _dteFrom.ToString("dd MMM yyyy"), _dteUpto.ToString("dd MMM yyyy"));

            // Only the voucher query and balances depend on the period. The ledger list is not
            // reloaded.
            if (tabCtrl.SelectedTab == tpVoucher)
            {
                ShowVoucherView();
                vdgvVoucher.Focus();
            }
            else
            {
                vdgvLedger.Focus();
            }
        }
        #endregion EventHandler of Ledger Grid

        #region EventHandler of Balance Calculation
        /// <summary>
        /// Runs on the worker thread and must not touch controls. It builds the opening totals from
        /// the ledger's stored opening plus any earlier transactions in the financial year, then
        /// adds the period's debit and credit sums. The result is passed back through e.Result.
        /// </summary>
        private void bgwBalance_DoWork(object sender, DoWorkEventArgs e)
        {
            // The ledger ID is read once, so every query below uses the same ledger even if the
            // user drills into another one meanwhile. The ID is stored in the result so the
            // completion handler can check it.
            var iLedgerID = _iSelectedLedgerID;
            var balanceResult = new BalanceResult(iLedgerID);

            // One DBH instance serves every query below and is disposed when the block ends.
            using (var dbh = new DBH(true))
            {
                string strQuery;
                double dbl;

                var dteFY = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();

                var sb = new StringBuilder();
                // A single SqlCommand is reused, and only its CommandText changes between queries.
                var sq = new SqlCommand();

                //Get Ledger Opening
                sb.Length = 0;
                sb.AppendLine("SELECT GL.dOpening,");
                sb.AppendLine("       LT.vDrCr");
                sb.AppendLine("FROM GLedger AS GL");
                sb.AppendLine("INNER JOIN LedgerType AS LT ");
                sb.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sb.AppendFormat("WHERE GL.iLedgerID = {0}; \r\n", iLedgerID);
                strQuery = sb.ToString();
                sq.CommandText = strQuery;
                // The join to LedgerType supplies vDrCr, which decides the side of the stored
                // opening.
                var dtbl = dbh.GetInitedDataTableObject(sq, true);
                //Invalid ledgerID
                if (dtbl.Rows.Count == 0)
                    return;

                // Column 0 is dOpening and column 1 is the ledger type's vDrCr.
                dbl = dtbl.Rows[0][0].GetDouble();
                balanceResult.DrCrType = dtbl.Rows[0][1].ToString();
                // The ledger type's side decides which way the stored opening goes: a positive
                // amount stays on that side and a negative one moves to the other. For example, a
                // Cr-type ledger with an opening of -250 gives DebitOpen 250 and CreditOpen 0.
                if (balanceResult.DrCrType == "Dr")
                {
                    if (dbl >= 0)
                        balanceResult.DebitOpen = dbl;
                    else
                        balanceResult.CreditOpen = Math.Abs(dbl);
                }
                else
                {
                    if (dbl >= 0)
                        balanceResult.CreditOpen = dbl;
                    else
                        balanceResult.DebitOpen = Math.Abs(dbl);
                }

                //Get period transaction total before query put; considering existance of F.Y.Opening
                if (_dteFrom > dteFY)
                {
                    //Get DrTotal
                    sb.Length = 0;
                    sb.AppendLine("SELECT ROUND(ISNULL(SUM(dTranAmount), 0), 2) AS DrTotal");
                    sb.AppendLine("FROM LedgerTransaction");
                    sb.AppendFormat("WHERE iLedgerID = {0} \r\n", iLedgerID);
                    sb.AppendLine("  AND vDrCr = N'Dr'");
                    sb.AppendFormat("  AND CONVERT(DATE, dteTranDate) >= '{0}' \r\n", dteFY.GetSQLFormattedDate());
                    // The strict < leaves _dteFrom itself out here, because that day is counted in
                    // the period totals below.
                    sb.AppendFormat("  AND CONVERT(DATE, dteTranDate) < '{0}'; \r\n", _dteFrom.GetSQLFormattedDate());
                    strQuery = sb.ToString();
                    sq.CommandText = strQuery;
                    dbl = dbh.ExecuteScalarDouble(sq);

                    // A negative sum is moved to the opposite side as a positive amount. ROUND and
                    // ISNULL make an empty set read as 0.
                    if (dbl >= 0)
                        balanceResult.DebitOpen += dbl;
                    else
                        balanceResult.CreditOpen += Math.Abs(dbl);

                    //Get CrTotal
                    sb.Length = 0;
                    sb.AppendLine("SELECT ROUND(ISNULL(SUM(dTranAmount), 0), 2) AS CrTotal");
                    sb.AppendLine("FROM LedgerTransaction");
                    sb.AppendFormat("WHERE iLedgerID = {0} \r\n", iLedgerID);
                    sb.AppendLine("  AND vDrCr = N'Cr'");
                    sb.AppendFormat("  AND CONVERT(DATE, dteTranDate) >= '{0}' \r\n", dteFY.GetSQLFormattedDate());
                    sb.AppendFormat("  AND CONVERT(DATE, dteTranDate) < '{0}'; \r\n", _dteFrom.GetSQLFormattedDate());
                    strQuery = sb.ToString();
                    sq.CommandText = strQuery;
                    dbl = dbh.ExecuteScalarDouble(sq);

                    if (dbl >= 0)
                        balanceResult.CreditOpen += dbl;
                    else
                        balanceResult.DebitOpen += Math.Abs(dbl);
                }

                //Get period transaction total
                //Get DrTotal
                sb.Length = 0;
                sb.AppendLine("SELECT ROUND(ISNULL(SUM(dTranAmount), 0), 2) AS DrTotal");
                sb.AppendLine("FROM LedgerTransaction");
                sb.AppendFormat("WHERE iLedgerID = {0} \r\n", iLedgerID);
                sb.AppendLine("  AND vDrCr = N'Dr'");
                sb.AppendFormat("  AND CONVERT(DATE, dteTranDate) >= '{0}' \r\n", _dteFrom.GetSQLFormattedDate());
                sb.AppendFormat("  AND CONVERT(DATE, dteTranDate) <= '{0}'; \r\n", _dteUpto.GetSQLFormattedDate());
                strQuery = sb.ToString();
                sq.CommandText = strQuery;
                dbl = dbh.ExecuteScalarDouble(sq);

                // DebitPeriod and CreditPeriod start at 0, so += acts as an assignment on the
                // first addition.
                if (dbl >= 0)
                    balanceResult.DebitPeriod += dbl;
                else
                    balanceResult.CreditPeriod += Math.Abs(dbl);

                //Get CrTotal
                sb.Length = 0;
                sb.AppendLine("SELECT ROUND(ISNULL(SUM(dTranAmount), 0), 2) AS CrTotal");
                sb.AppendLine("FROM LedgerTransaction");
                sb.AppendFormat("WHERE iLedgerID = {0} \r\n", iLedgerID);
                sb.AppendLine("  AND vDrCr = N'Cr'");
                sb.AppendFormat("  AND CONVERT(DATE, dteTranDate) >= '{0}' \r\n", _dteFrom.GetSQLFormattedDate());
                sb.AppendFormat("  AND CONVERT(DATE, dteTranDate) <= '{0}'; \r\n", _dteUpto.GetSQLFormattedDate());
                strQuery = sb.ToString();
                sq.CommandText = strQuery;
                dbl = dbh.ExecuteScalarDouble(sq);

                if (dbl >= 0)
                    balanceResult.CreditPeriod += dbl;
                else
                    balanceResult.DebitPeriod += Math.Abs(dbl);
            }

            // Only reached when the ledger row exists.
            e.Result = balanceResult;
        }

        /// <summary>
        /// Runs on the UI thread. The rerun check comes first, because a pending request means the
        /// ledger or period may have changed since this result was computed.
        /// </summary>
        private void bgwBalance_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_bolBalanceRerunPending)
            {
                _bolBalanceRerunPending = false;
                // The new run reads the fields as they stand now.
                bgwBalance.RunWorkerAsync();
                return;
            }

            //Error
            if (e.Error != null)
                return;

            var balanceResult = e.Result as BalanceResult;
            // The ledger can change while the worker runs, so a result computed for a different
            // ledger is dropped.
            if (balanceResult == null || _iSelectedLedgerID != balanceResult.LedgerID)
                return;

            this.lblOpeningDrTotal.Text = balanceResult.DebitOpen.ToString("0.00");
            this.lblOpeningCrTotal.Text = balanceResult.CreditOpen.ToString("0.00");
            this.lblPeriodDrTotal.Text = balanceResult.DebitPeriod.ToString("0.00");
            this.lblPeriodCrTotal.Text = balanceResult.CreditPeriod.ToString("0.00");
            //Calculating Closing Balance
            var dbDrTotal = balanceResult.DebitOpen + balanceResult.DebitPeriod;
            var dbCrTotal = balanceResult.CreditOpen + balanceResult.CreditPeriod;

            if (dbDrTotal > dbCrTotal)
            {
                this.lblClosingDrTotal.Text = (dbDrTotal - dbCrTotal).ToString("0.00");
                this.lblClosingCrTotal.Text = "";
            }
            else
            {
                this.lblClosingDrTotal.Text = "";
                this.lblClosingCrTotal.Text = (dbCrTotal - dbDrTotal).ToString("0.00");
            }

            //Show balanceGrid
            tlpBalances.Visible = true;
        }
        #endregion EventHandler of Balance Calculation

        #region Event Handler of Voucher Grid
        private void vdgvVoucher_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DrillDownVoucherGrid();
        }

        /// <summary>
        /// Handles Enter the same way as the ledger grid, suppressing the key before the drill-down
        /// reads the current row.
        /// </summary>
        private void vdgvVoucher_CellKeyDown(object sender, VDGVCellKeyDownEvent e)
        {
            if (e.KeyEvent.KeyCode != Keys.Enter)
                return;

            e.KeyEvent.SuppressKeyPress = true;
            DrillDownVoucherGrid();
        }
        #endregion Event Handler of Voucher Grid

        #endregion EventHandler of Controls

        #region BalanceResult
        /// <summary>
        /// Holds one balance calculation, tagged with the ledger it was computed for. DrCrType
        /// defaults to "Dr" and is replaced by the ledger type's value.
        /// </summary>
        private class BalanceResult
        {
            /// <summary>
            /// Set once in the constructor and exposed read-only through LedgerID, which the
            /// completion handler compares with _iSelectedLedgerID.
            /// </summary>
            private long iLedgerID;
            /// <summary>
            /// All four totals stay non-negative, because DoWork only adds zero-or-positive values
            /// or the Math.Abs of negative ones.
            /// </summary>
            public double DebitOpen;
            public double CreditOpen;
            public double DebitPeriod;
            public double CreditPeriod;
            public string DrCrType;

            public BalanceResult(long iLedgerID)
            {
                this.iLedgerID = iLedgerID;
                DebitOpen = 0;
                CreditOpen = 0;
                DebitPeriod = 0;
                CreditPeriod = 0;
                DrCrType = "Dr";
            }

            public long LedgerID
            {
                get { return iLedgerID; }
            }
        }
        #endregion BalanceResult

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container, which also holds the panels created with
        /// this.components, before the base form's disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. tlpBalances starts hidden, KeyPreview is on so Form_KeyDown sees Escape
        /// first, and every event handler in this class is wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tabCtrl = new WELMERIO.Controls.Extended.TabControlExtended();
            this.tpLedger = new System.Windows.Forms.TabPage();
            this.vdgvLedger = new WELMERIO.Controls.Custom.VDataGridView();
            this.tpVoucher = new System.Windows.Forms.TabPage();
            this.vdgvVoucher = new WELMERIO.Controls.Custom.VDataGridView();
            this.tlpBalances = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblCapOpeingBalance = new System.Windows.Forms.Label();
            this.lblOpeningDrTotal = new System.Windows.Forms.Label();
            this.lblOpeningCrTotal = new System.Windows.Forms.Label();
            this.lblCapPeriodBalance = new System.Windows.Forms.Label();
            this.lblPeriodDrTotal = new System.Windows.Forms.Label();
            this.lblPeriodCrTotal = new System.Windows.Forms.Label();
            this.lblCapClosingBalance = new System.Windows.Forms.Label();
            this.lblClosingDrTotal = new System.Windows.Forms.Label();
            this.lblClosingCrTotal = new System.Windows.Forms.Label();
            this.lblSelectedLedgerName = new System.Windows.Forms.Label();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpBottom = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lnkPeriod = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.tlpTop = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.bgwBalance = new System.ComponentModel.BackgroundWorker();
            this.tabCtrl.SuspendLayout();
            this.tpLedger.SuspendLayout();
            this.tpVoucher.SuspendLayout();
            this.tlpBalances.SuspendLayout();
            this.tlpBottom.SuspendLayout();
            this.tlpTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 0;
            this.label3.Text = "label3";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 23);
            this.label4.TabIndex = 0;
            this.label4.Text = "label4";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 23);
            this.label5.TabIndex = 0;
            this.label5.Text = "label5";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 23);
            this.label6.TabIndex = 0;
            this.label6.Text = "label6";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 23);
            this.label7.TabIndex = 0;
            this.label7.Text = "label7";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(0, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 23);
            this.label8.TabIndex = 0;
            this.label8.Text = "label8";
            // 
            // tabCtrl
            // 
            this.tabCtrl.Controls.Add(this.tpLedger);
            this.tabCtrl.Controls.Add(this.tpVoucher);
            this.tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrl.Location = new System.Drawing.Point(0, 38);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(814, 348);
            this.tabCtrl.TabIndex = 0;
            // 
            // tpLedger
            // 
            this.tpLedger.BackColor = System.Drawing.SystemColors.Control;
            this.tpLedger.Controls.Add(this.vdgvLedger);
            this.tpLedger.Location = new System.Drawing.Point(4, 22);
            this.tpLedger.Name = "tpLedger";
            this.tpLedger.Size = new System.Drawing.Size(806, 322);
            this.tpLedger.TabIndex = 12;
            this.tpLedger.Text = "Ledger";
            // 
            // vdgvLedger
            // 
            this.vdgvLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdgvLedger.Location = new System.Drawing.Point(0, 0);
            this.vdgvLedger.Name = "vdgvLedger";
            this.vdgvLedger.Size = new System.Drawing.Size(806, 322);
            this.vdgvLedger.TabIndex = 0;
            this.vdgvLedger.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vdgvLedger_CellDoubleClick);
            this.vdgvLedger.CellKeyDown += new WELMERIO.Controls.Custom.VDataGridView.VirtualDGVCellKeyDown(this.vdgvLedger_CellKeyDown);
            // 
            // tpVoucher
            // 
            this.tpVoucher.BackColor = System.Drawing.SystemColors.Control;
            this.tpVoucher.Controls.Add(this.vdgvVoucher);
            this.tpVoucher.Controls.Add(this.tlpBalances);
            this.tpVoucher.Location = new System.Drawing.Point(4, 22);
            this.tpVoucher.Name = "tpVoucher";
            this.tpVoucher.Size = new System.Drawing.Size(806, 322);
            this.tpVoucher.TabIndex = 13;
            this.tpVoucher.Text = "Voucher";
            // 
            // vdgvVoucher
            // 
            this.vdgvVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdgvVoucher.Location = new System.Drawing.Point(0, 0);
            this.vdgvVoucher.Name = "vdgvVoucher";
            this.vdgvVoucher.Size = new System.Drawing.Size(806, 262);
            this.vdgvVoucher.TabIndex = 0;
            this.vdgvVoucher.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vdgvVoucher_CellDoubleClick);
            this.vdgvVoucher.CellKeyDown += new WELMERIO.Controls.Custom.VDataGridView.VirtualDGVCellKeyDown(this.vdgvVoucher_CellKeyDown);
            // 
            // tlpBalances
            // 
            this.tlpBalances.BackColor = System.Drawing.Color.White;
            this.tlpBalances.ColumnCount = 4;
            this.tlpBalances.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBalances.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBalances.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBalances.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBalances.Controls.Add(this.lblCapOpeingBalance, 1, 0);
            this.tlpBalances.Controls.Add(this.lblOpeningDrTotal, 2, 0);
            this.tlpBalances.Controls.Add(this.lblOpeningCrTotal, 3, 0);
            this.tlpBalances.Controls.Add(this.lblCapPeriodBalance, 1, 1);
            this.tlpBalances.Controls.Add(this.lblPeriodDrTotal, 2, 1);
            this.tlpBalances.Controls.Add(this.lblPeriodCrTotal, 3, 1);
            this.tlpBalances.Controls.Add(this.lblCapClosingBalance, 1, 2);
            this.tlpBalances.Controls.Add(this.lblClosingDrTotal, 2, 2);
            this.tlpBalances.Controls.Add(this.lblClosingCrTotal, 3, 2);
            this.tlpBalances.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpBalances.Location = new System.Drawing.Point(0, 262);
            this.tlpBalances.Name = "tlpBalances";
            this.tlpBalances.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tlpBalances.RowCount = 3;
            this.tlpBalances.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpBalances.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpBalances.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpBalances.Size = new System.Drawing.Size(806, 60);
            this.tlpBalances.TabIndex = 1;
            this.tlpBalances.Visible = false;
            // 
            // lblCapOpeingBalance
            // 
            this.lblCapOpeingBalance.AutoSize = true;
            this.lblCapOpeingBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCapOpeingBalance.Location = new System.Drawing.Point(448, 0);
            this.lblCapOpeingBalance.Name = "lblCapOpeingBalance";
            this.lblCapOpeingBalance.Size = new System.Drawing.Size(89, 19);
            this.lblCapOpeingBalance.TabIndex = 0;
            this.lblCapOpeingBalance.Text = "Opening Balance";
            this.lblCapOpeingBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOpeningDrTotal
            // 
            this.lblOpeningDrTotal.AutoSize = true;
            this.lblOpeningDrTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOpeningDrTotal.Location = new System.Drawing.Point(543, 0);
            this.lblOpeningDrTotal.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblOpeningDrTotal.MinimumSize = new System.Drawing.Size(130, 0);
            this.lblOpeningDrTotal.Name = "lblOpeningDrTotal";
            this.lblOpeningDrTotal.Size = new System.Drawing.Size(130, 19);
            this.lblOpeningDrTotal.TabIndex = 1;
            this.lblOpeningDrTotal.Text = "0.00";
            this.lblOpeningDrTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOpeningCrTotal
            // 
            this.lblOpeningCrTotal.AutoSize = true;
            this.lblOpeningCrTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOpeningCrTotal.Location = new System.Drawing.Point(673, 0);
            this.lblOpeningCrTotal.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblOpeningCrTotal.MinimumSize = new System.Drawing.Size(130, 0);
            this.lblOpeningCrTotal.Name = "lblOpeningCrTotal";
            this.lblOpeningCrTotal.Size = new System.Drawing.Size(130, 19);
            this.lblOpeningCrTotal.TabIndex = 2;
            this.lblOpeningCrTotal.Text = "0.00";
            this.lblOpeningCrTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCapPeriodBalance
            // 
            this.lblCapPeriodBalance.AutoSize = true;
            this.lblCapPeriodBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCapPeriodBalance.Location = new System.Drawing.Point(448, 19);
            this.lblCapPeriodBalance.Name = "lblCapPeriodBalance";
            this.lblCapPeriodBalance.Size = new System.Drawing.Size(89, 19);
            this.lblCapPeriodBalance.TabIndex = 3;
            this.lblCapPeriodBalance.Text = "Period Total";
            this.lblCapPeriodBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPeriodDrTotal
            // 
            this.lblPeriodDrTotal.AutoSize = true;
            this.lblPeriodDrTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPeriodDrTotal.Location = new System.Drawing.Point(543, 19);
            this.lblPeriodDrTotal.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblPeriodDrTotal.MinimumSize = new System.Drawing.Size(130, 0);
            this.lblPeriodDrTotal.Name = "lblPeriodDrTotal";
            this.lblPeriodDrTotal.Size = new System.Drawing.Size(130, 19);
            this.lblPeriodDrTotal.TabIndex = 4;
            this.lblPeriodDrTotal.Text = "0.00";
            this.lblPeriodDrTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPeriodCrTotal
            // 
            this.lblPeriodCrTotal.AutoSize = true;
            this.lblPeriodCrTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPeriodCrTotal.Location = new System.Drawing.Point(673, 19);
            this.lblPeriodCrTotal.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblPeriodCrTotal.MinimumSize = new System.Drawing.Size(130, 0);
            this.lblPeriodCrTotal.Name = "lblPeriodCrTotal";
            this.lblPeriodCrTotal.Size = new System.Drawing.Size(130, 19);
            this.lblPeriodCrTotal.TabIndex = 5;
            this.lblPeriodCrTotal.Text = "0.00";
            this.lblPeriodCrTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCapClosingBalance
            // 
            this.lblCapClosingBalance.AutoSize = true;
            this.lblCapClosingBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCapClosingBalance.Location = new System.Drawing.Point(448, 38);
            this.lblCapClosingBalance.Name = "lblCapClosingBalance";
            this.lblCapClosingBalance.Size = new System.Drawing.Size(89, 19);
            this.lblCapClosingBalance.TabIndex = 6;
            this.lblCapClosingBalance.Text = "Closing Balance";
            this.lblCapClosingBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClosingDrTotal
            // 
            this.lblClosingDrTotal.AutoSize = true;
            this.lblClosingDrTotal.BackColor = System.Drawing.Color.Gainsboro;
            this.lblClosingDrTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblClosingDrTotal.Location = new System.Drawing.Point(543, 38);
            this.lblClosingDrTotal.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblClosingDrTotal.MinimumSize = new System.Drawing.Size(130, 0);
            this.lblClosingDrTotal.Name = "lblClosingDrTotal";
            this.lblClosingDrTotal.Size = new System.Drawing.Size(130, 19);
            this.lblClosingDrTotal.TabIndex = 7;
            this.lblClosingDrTotal.Text = "0.00";
            this.lblClosingDrTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblClosingCrTotal
            // 
            this.lblClosingCrTotal.AutoSize = true;
            this.lblClosingCrTotal.BackColor = System.Drawing.Color.Gainsboro;
            this.lblClosingCrTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblClosingCrTotal.Location = new System.Drawing.Point(673, 38);
            this.lblClosingCrTotal.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblClosingCrTotal.MinimumSize = new System.Drawing.Size(130, 0);
            this.lblClosingCrTotal.Name = "lblClosingCrTotal";
            this.lblClosingCrTotal.Size = new System.Drawing.Size(130, 19);
            this.lblClosingCrTotal.TabIndex = 8;
            this.lblClosingCrTotal.Text = "0.00";
            this.lblClosingCrTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSelectedLedgerName
            // 
            this.lblSelectedLedgerName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSelectedLedgerName.AutoSize = true;
            this.lblSelectedLedgerName.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedLedgerName.ForeColor = System.Drawing.Color.White;
            this.lblSelectedLedgerName.Location = new System.Drawing.Point(3, 12);
            this.lblSelectedLedgerName.Name = "lblSelectedLedgerName";
            this.lblSelectedLedgerName.Size = new System.Drawing.Size(255, 13);
            this.lblSelectedLedgerName.TabIndex = 0;
            this.lblSelectedLedgerName.Text = "Select a ledger by pressing enter or double clicking it";
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Ledger32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Location = new System.Drawing.Point(779, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 2;
            // 
            // tlpBottom
            // 
            this.tlpBottom.AutoSize = true;
            this.tlpBottom.BackColor = System.Drawing.Color.Silver;
            this.tlpBottom.ColumnCount = 2;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.Controls.Add(this.cmdClose, 1, 0);
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpBottom.Location = new System.Drawing.Point(0, 386);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBottom.Size = new System.Drawing.Size(814, 32);
            this.tlpBottom.TabIndex = 1;
            // 
            // cmdClose
            // 
            this.cmdClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdClose.Location = new System.Drawing.Point(736, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 26);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // lnkPeriod
            // 
            this.lnkPeriod.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lnkPeriod.AutoSize = true;
            this.lnkPeriod.BackColor = System.Drawing.Color.Transparent;
            this.lnkPeriod.LinkColor = System.Drawing.Color.Yellow;
            this.lnkPeriod.Location = new System.Drawing.Point(633, 12);
            this.lnkPeriod.Name = "lnkPeriod";
            this.lnkPeriod.Size = new System.Drawing.Size(140, 13);
            this.lnkPeriod.TabIndex = 1;
            this.lnkPeriod.TabStop = true;
            this.lnkPeriod.Text = "01 Apr 2017 to 31 Mar 2017";
            this.lnkPeriod.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPeriod_LinkClicked);
            // 
            // tlpTop
            // 
            this.tlpTop.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.tlpTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tlpTop.ColumnCount = 3;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.Controls.Add(this.lblSelectedLedgerName, 0, 0);
            this.tlpTop.Controls.Add(this.lnkPeriod, 1, 0);
            this.tlpTop.Controls.Add(this.pbLogo, 2, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTop.Location = new System.Drawing.Point(0, 0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Size = new System.Drawing.Size(814, 38);
            this.tlpTop.TabIndex = 2;
            // 
            // bgwBalance
            // 
            this.bgwBalance.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwBalance_DoWork);
            this.bgwBalance.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwBalance_RunWorkerCompleted);
            // 
            // LedgerQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 418);
            this.Controls.Add(this.tabCtrl);
            this.Controls.Add(this.tlpTop);
            this.Controls.Add(this.tlpBottom);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "LedgerQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Ledger Query";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.tabCtrl.ResumeLayout(false);
            this.tpLedger.ResumeLayout(false);
            this.tpVoucher.ResumeLayout(false);
            this.tlpBalances.ResumeLayout(false);
            this.tlpBalances.PerformLayout();
            this.tlpBottom.ResumeLayout(false);
            this.tlpTop.ResumeLayout(false);
            this.tlpTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBottom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private WELMERIO.Controls.Extended.ButtonExtended cmdClose;
        private WELMERIO.Controls.Extended.TabControlExtended tabCtrl;
        private System.Windows.Forms.TabPage tpLedger;
        private System.Windows.Forms.TabPage tpVoucher;
        private System.Windows.Forms.Label lblSelectedLedgerName;
        private WELMERIO.Controls.Custom.VDataGridView vdgvLedger;
        private WELMERIO.Controls.Custom.VDataGridView vdgvVoucher;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkPeriod;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTop;
        /// <summary>
        /// Hidden whenever a new calculation starts and shown by bgwBalance_RunWorkerCompleted once
        /// the totals are filled in.
        /// </summary>
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBalances;
        private System.Windows.Forms.Label lblCapOpeingBalance;
        private System.Windows.Forms.Label lblOpeningDrTotal;
        private System.Windows.Forms.Label lblOpeningCrTotal;
        private System.Windows.Forms.Label lblCapPeriodBalance;
        private System.Windows.Forms.Label lblPeriodDrTotal;
        private System.Windows.Forms.Label lblPeriodCrTotal;
        private System.Windows.Forms.Label lblCapClosingBalance;
        private System.Windows.Forms.Label lblClosingDrTotal;
        private System.Windows.Forms.Label lblClosingCrTotal;
        /// <summary>
        /// Its DoWork and RunWorkerCompleted handlers are attached in InitializeComponent. Only one
        /// run happens at a time, and further requests are queued through _bolBalanceRerunPending.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwBalance;
        #endregion Windows Form Designer generated code
    }
}
