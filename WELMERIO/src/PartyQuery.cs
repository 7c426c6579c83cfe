/*
 * Shows a four-level drill-down over debtor or creditor ledgers. The levels are a list of ledgers
 * with balances; the chosen ledger's opening balance plus month-by-month debit, credit and running
 * balance; that month's totals per document type; and the individual documents, each of which can
 * be opened in a modal editor. Form_Load must run first, because it opens the shared database
 * helper and sets the financial-year bounds that the month level uses. Each Load method records
 * currentPhase, and the SELECTED_ fields carry each level's choice downward, so drilling, stepping
 * back and refreshing all dispatch on that shared state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

using System.Reflection;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.RUtil;

using WELMERIO.Properties;
using WELMERIO.Forms.Transaction;

using WELMERIO.Data.Structure;

namespace WELMERIO.Forms
{
    public partial class PartyQuery : FormExtended
    {
        /// <summary>
        /// Fixed at construction. It picks the ledger view that is queried, which side a ledger
        /// balance is read from, and which side a zero or positive opening balance is labelled
        /// with.
        /// </summary>
        public enum DrillFor { Debtor=1, Creditor=2 }
        /// <summary>
        /// The four grid levels in drill order. DrillDown moves one level deeper and DrillUp moves
        /// one level back, and each level is entered only through its Load method.
        /// </summary>
        private enum DrillPhase { LedgersListing=1, MonthsListing=2, VoucherTypeListing=3, VouchersListing=4 }
        /// <summary>
        /// Becomes true once any DrillDown call finishes without an exception. After that, stepping
        /// back from the ledger level asks for confirmation before closing instead of closing at
        /// once.
        /// </summary>
        private bool _bolAlertFormClose = false;
        private DrillFor drillFor;
        /// <summary>
        /// Holds 0 until the first load succeeds. 0 matches no DrillPhase member, so refresh,
        /// drill-down and drill-up do nothing until a listing is shown.
        /// </summary>
        private DrillPhase currentPhase;

        /// <summary>
        /// -1 means no ledger has been chosen yet. LoadLedgersViewData reselects a row only when
        /// this is 0 or more, so returning from the month level keeps the cursor on the same
        /// ledger.
        /// </summary>
        private long SELECTED_LEDGER_ID = -1;
        /// <summary>
        /// Read from the company setting in Form_Load. When true, the year runs January to December
        /// within one calendar year; otherwise it runs April to March across two calendar years.
        /// </summary>
        private bool JAN_DEC_FINANCIAL_YEAR;
        /// <summary>
        /// For an April–March year, this is parsed from the first four characters of the setting
        /// string and the end year from characters 5 to 8. For a January–December year, both years
        /// equal the whole setting parsed as one number.
        /// </summary>
        private int START_FINANCIAL_YEAR;
        private int END_FINANCIAL_YEAR;
        /// <summary>
        /// Month that the month listing starts from: 1 for January–December years and 4 for
        /// April–March years.
        /// </summary>
        private int MONTH_START;
        /// <summary>
        /// Taken from the hidden ID column of the month listing. 0 marks the opening-balance row,
        /// which cannot be drilled into.
        /// </summary>
        private int SELECTED_MONTH;
        /// <summary>
        /// Set in DrillDown from SELECTED_MONTH. Months 1 to 3 fall in END_FINANCIAL_YEAR and every
        /// other month falls in START_FINANCIAL_YEAR.
        /// </summary>
        private int SELECTED_YEAR;
        /// <summary>
        /// Parsed from the text of the voucher-type grid's first column. It chooses both the
        /// voucher query and the modal editor.
        /// </summary>
        private DocumentType SELECTED_DOC_TYPE;
        /// <summary>
        /// Holds "DR" or "CR" from the CrDr column. That column inverts the ledger's own Dr/Cr
        /// side, so the cash-book and journal queries map it back before filtering.
        /// </summary>
        private string SELECTED_VOUCHER_TYPE_DR_CR;

        /// <summary>
        /// Created in Form_Load and disposed in Form_FormClosed. Every query in this form goes
        /// through this one instance.
        /// </summary>
        private DBH dbh;

        /// <summary>
        /// drillFor is stored before the designer code runs, and the header icon is then chosen
        /// from it: the debtor icon for Debtor, the creditor icon otherwise.
        /// </summary>
        public PartyQuery(DrillFor drillFor)
        {
            this.drillFor = drillFor;
            InitializeComponent();
            pbLogo.BackgroundImage = drillFor == DrillFor.Debtor ? Resources.Debtor16 : Resources.Creditor16;
        }

        #region Events
        /// <summary>
        /// Order matters here: style, window placement, the saved checkbox state, the connection,
        /// the financial-year bounds, and finally the ledger listing. Any failure disables the grid
        /// and the checkbox, which also blocks Escape and drill-up, since both check
        /// dgvResult.Enabled.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SetPreferenceStyle();

                // Restores the last saved window size, or falls back to 100 percent of the
                // parent's size, then centres the form on the parent.
                this.Size = this.GetLastOrNPercentParentSize(100);
                this.Location = this.CenterParentLocation();
                                
                // Defaults to true when no value has been stored. If this changes Checked,
                // CheckedChanged fires, but currentPhase is still 0 at that point, so
                // RefreshCurrentPhase runs no query before dbh exists.
                chkSuppressZeros.Checked = Convert.ToBoolean(RegHandler.GetAppSetting(this.Name, "SuppressZeros", true));
                
                // The string passed here is given to the helper's constructor; the same connection
                // then serves all queries for the life of the form.
                dbh = new DBH("Party Query Connection");

                Exception ex=null;
                // GetConnection returns null on failure and reports the cause through ex. The
                // message is shown, then logged together with any inner message.
                if (dbh.GetConnection(ref ex) == null)
                {
                    Msg.ShowError(ex.Message);
                    StringBuilder sb = new StringBuilder(ex.Message);
                    if (ex.InnerException != null)
                    {
                        sb.AppendLine();
                        sb.AppendLine(ex.InnerException.Message);
                    }
                    Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
             
                    // With the grid and checkbox disabled, the form can still be closed with the
                    // Close button. The return skips the ledger load, but the finally block still
                    // resets the cursor.
                    chkSuppressZeros.Enabled = false;
                    dgvResult.Enabled = false;
                    return;
                }

                // The setting is a single year for January–December companies and two four-digit
                // years separated by one character otherwise. The Substring offsets below depend
                // on that layout.
                string YearOfJDate = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.CurrentFinancialYear;
                JAN_DEC_FINANCIAL_YEAR = Core.SettingProvider.CachedCompanySetting.Default.IsJanuaryDecemberFinancialYear;
                if (JAN_DEC_FINANCIAL_YEAR)
                {
                    MONTH_START = 1;
                    START_FINANCIAL_YEAR = END_FINANCIAL_YEAR = Convert.ToInt32(YearOfJDate);
                }
                else
                {
                    MONTH_START = 4;
                    START_FINANCIAL_YEAR = Convert.ToInt32(YearOfJDate.Substring(0, 4));
                    END_FINANCIAL_YEAR = Convert.ToInt32(YearOfJDate.Substring(5, 4));
                }

                // First listing. It also sets currentPhase to LedgersListing, which is what makes
                // refresh and navigation work from here on.
                LoadLedgersViewData();
            }
            catch (DBLibWarning exWarning)
            {
                Msg.ShowError(exWarning.Message);
                Program.LogEvent(exWarning.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;                
            }
            catch (DBLibSqlException exDBLibSql)
            {
                Msg.ShowError(exDBLibSql.Message);
                Program.LogEvent(exDBLibSql.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (Exception exAny)
            {
                Msg.ShowError(exAny.Message);
                StringBuilder sb = new StringBuilder(exAny.Message);
                if (exAny.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(exAny.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            finally
            {
                // Runs on every path. Focus moves to the grid only when the ledger listing
                // produced rows, so arrow keys and Enter act on it straight away.
                Cursor.Current = Cursors.Default;
                if(dgvResult.RowCount>0)
                    this.ActiveControl = dgvResult;
            }
        }
        
        /// <summary>
        /// Saves the window size and the Suppress Zero state under this form's name, so the next
        /// Form_Load restores both, then releases the database helper.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.SaveLastSizeNormalWindow();

            RegHandler.SaveAppSetting(this.Name, "SuppressZeros", chkSuppressZeros.Checked);
            dbh.Dispose();
        }
        
        /// <summary>
        /// KeyPreview is on, so Escape reaches this handler whichever control has focus. Escape
        /// steps back one level, and at the top level it closes the form.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && dgvResult.Enabled)
            {
                DrillUp();
            }
        }

        /// <summary>
        /// The wait cursor is reset by the finally block of whichever Load method
        /// RefreshCurrentPhase calls.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            RefreshCurrentPhase();
        }

        /// <summary>
        /// Does nothing while the grid is disabled after a load failure. The cursor is then left as
        /// the wait cursor until the next reset.
        /// </summary>
        private void cmdDrillUp_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (dgvResult.Enabled)
            {
                DrillUp();
            }
        }

        /// <summary>
        /// Reloads the current level so the filter takes effect immediately. Only the ledger and
        /// month loads read the checkbox; the voucher-type and voucher queries ignore it.
        /// </summary>
        private void chkSuppressZeros_CheckedChanged(object sender, EventArgs e)
        {
            RefreshCurrentPhase();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Keeps the header labels in step with the row being entered. What is read depends on
        /// currentPhase, so each Load method sets the phase before binding.
        /// </summary>
        private void dgvResult_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (currentPhase == DrillPhase.LedgersListing)
            {
                // Column 0 of the ledger views is the display name. Entering a new ledger clears
                // the month label, since no month has been chosen for it yet.
                lblSelectedLedger.Text = dgvResult[0, e.RowIndex].Value.ToString();
                lblMonthYear.Text = "";
                double amount;

                // Debtor rows show the credit column when it is non-zero and otherwise the debit
                // column; creditor rows are read the other way round. Example: a debtor row with
                // Debit 500 and Credit 0 shows "500.00 DR".
                if (drillFor == DrillFor.Debtor)
                {
                    amount = Convert.ToDouble(dgvResult[2, e.RowIndex].Value);
                    if (amount != 0)
                        lblLedgerBalance.Text = string.Format("{0:0.00}", amount) + " CR";
                    else
                    {
                        amount = Convert.ToDouble(dgvResult[1, e.RowIndex].Value);
                        lblLedgerBalance.Text = string.Format("{0:0.00}", amount) + " DR";
                    }
                }
                else
                {
                    amount = Convert.ToDouble(dgvResult[1, e.RowIndex].Value);
                    if (amount != 0)
                        lblLedgerBalance.Text = string.Format("{0:0.00}", amount) + " DR";
                    else
                    {
                        amount = Convert.ToDouble(dgvResult[2, e.RowIndex].Value);
                        lblLedgerBalance.Text = string.Format("{0:0.00}", amount) + " CR";
                    }
                }
            }
            else if (currentPhase == DrillPhase.MonthsListing)
            {
                // Shows the month text, such as the month name and year, or "Opening balance". The
                // voucher-type label is cleared because no type is chosen within the new month.
                lblMonthYear.Text = dgvResult[0, e.RowIndex].Value.ToString();
                lblVoucherType.Text = "";
            }
            else if (currentPhase == DrillPhase.VoucherTypeListing)
            {
                // At the voucher level, RowEnter leaves all labels as they were, so the header
                // keeps showing the ledger, month and type that were drilled through.
                lblVoucherType.Text = dgvResult[0, e.RowIndex].Value.ToString();
            }
        }

        /// <summary>
        /// A double-click anywhere drills from the selected row. Header clicks also raise this
        /// event, but DrillDown reads SelectedRows rather than the clicked cell.
        /// </summary>
        private void dgvResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DrillDown();
        }

        /// <summary>
        /// Enter and Tab drill down instead of moving between cells. SuppressKeyPress stops the
        /// grid's own handling, and drilling happens only when a current cell exists.
        /// </summary>
        private void dgvResult_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                e.SuppressKeyPress = true;
                if (dgvResult.CurrentCell != null)
                    DrillDown();
            }
        }

        /// <summary>
        /// Exports whatever the grid holds at the current level through the shared grid utility.
        /// </summary>
        private void mnuExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvResult);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reloads the current level with the stored selections. At the month level, this
        /// recomputes the opening balance and the running balance from the database.
        /// </summary>
        private void RefreshCurrentPhase()
        {
            if (currentPhase == DrillPhase.LedgersListing)
                LoadLedgersViewData();
            else if (currentPhase == DrillPhase.MonthsListing)
                LoadMonthsViewData();
            else if (currentPhase == DrillPhase.VoucherTypeListing)
                LoadVoucherTypeData();
            else if (currentPhase == DrillPhase.VouchersListing)
                LoadVoucherData();
        }
        /// <summary>
        /// Reads the selected row's hidden last column, or the type column, into the SELECTED_
        /// fields, then loads the next level. Exceptions are only logged, with no message box, so a
        /// failed drill leaves the current grid in place.
        /// </summary>
        private void DrillDown()
        {
            try
            {
                // An empty grid has no selected row to read, so nothing happens.
                if (dgvResult.RowCount < 1)
                    return;

                // Hidden first because the next level's load shows the chart again when it has
                // something to draw; the voucher level never shows it.
                rchartView.Visible = false;

                if (currentPhase == DrillPhase.LedgersListing)
                {
                    // The last column of each ledger view holds the ledger ID. It is hidden in the
                    // grid but still readable from the row's cells.
                    SELECTED_LEDGER_ID = Convert.ToInt64(dgvResult.SelectedRows[0].Cells[dgvResult.ColumnCount - 1].Value);
                    LoadMonthsViewData();
                }
                else if (currentPhase == DrillPhase.MonthsListing)
                {
                    SELECTED_MONTH = Convert.ToInt32(dgvResult.SelectedRows[0].Cells[dgvResult.ColumnCount - 1].Value);
                    // The opening-balance row has ID 0 and no month to list. The chart hidden just
                    // above is shown again, and the phase stays at MonthsListing.
                    if (SELECTED_MONTH == 0)
                    {   
                        rchartView.Visible = true;
                        return;
                    }
                    // Example for an April–March year: month 2 maps to the end year and month 7 to
                    // the start year. In a January–December year both fields are equal, so either
                    // branch gives the same year.
                    if (SELECTED_MONTH <= 3)
                        SELECTED_YEAR = END_FINANCIAL_YEAR;
                    else
                        SELECTED_YEAR = START_FINANCIAL_YEAR;
                    
                    LoadVoucherTypeData();
                    
                }                
                else if (currentPhase == DrillPhase.VoucherTypeListing)
                {
                    // The type text must match a DocumentType member name. Enum.Parse throws
                    // otherwise, and the catch below only logs it.
                    string s = dgvResult.SelectedRows[0].Cells[0].Value.ToString().Trim();
                    SELECTED_DOC_TYPE = (DocumentType)Enum.Parse(typeof(DocumentType), s);
                    // The CrDr column is the last column of the voucher-type query; it holds the
                    // inverted side "DR" or "CR".
                    SELECTED_VOUCHER_TYPE_DR_CR = dgvResult.SelectedRows[0].Cells[dgvResult.ColumnCount - 1].Value.ToString().Trim();
                    LoadVoucherData();
                }
                else if (currentPhase == DrillPhase.VouchersListing)
                {
                    // Opens the selected document in its editor. Only when the editor returns OK
                    // is the balance label cleared and the voucher list reloaded, so edits show
                    // up.
                    if (LoadDocumentModally())
                    {
                        lblLedgerBalance.Text = "";
                        RefreshCurrentPhase();
                    }
                }
                // Set after any completed drill, including the opening-row case. It is never
                // reset, so later attempts to close from the top level always ask first.
                _bolAlertFormClose = true;
            }
            catch (Exception exAny)
            {
                StringBuilder sb = new StringBuilder(exAny.Message);
                if (exAny.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(exAny.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Each level loads its parent level and clears the label the child had filled. The
        /// selected IDs are kept, so the parent reselects the row that was drilled from.
        /// </summary>
        private void DrillUp()
        {
            rchartView.Visible = false;
            // Going back to the voucher types reuses the stored month, year and ledger;
            // LoadVoucherTypeData then reselects the row by SELECTED_DOC_TYPE.
            if (currentPhase == DrillPhase.VouchersListing)
                LoadVoucherTypeData();

            else if (currentPhase == DrillPhase.VoucherTypeListing)
            {
                lblVoucherType.Text = "";
                LoadMonthsViewData();
            }

            else if (currentPhase == DrillPhase.MonthsListing)
            {
                lblMonthYear.Text = "";
                LoadLedgersViewData();
            }
            else if (currentPhase == DrillPhase.LedgersListing)
            {
                // At the top level, stepping back closes the form, with a confirmation question
                // only after the user has drilled at least once.
                if (_bolAlertFormClose)
                {
                    if (Msg.AskQuestion("Are you sure to close this form?") == DialogResult.Yes)
                        Close();
                }
                else
                    Close();
            }
        }

        /// <summary>
        /// Loads the debtor or creditor balance view. With Suppress Zero checked, it keeps only
        /// rows where Debit or Credit is non-zero. The code relies on the view's layout: name in
        /// column 0, debit and credit in 1 and 2, a wide text column at 3, and the ID last.
        /// </summary>
        private void LoadLedgersViewData()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string s = "";
                if (drillFor == DrillFor.Debtor)
                    s = chkSuppressZeros.Checked ? "SELECT * FROM VW_DebtorBalanceQuery WHERE (Debit <> 0 OR Credit <> 0);" :
                                 "SELECT * FROM VW_DebtorBalanceQuery;";
                else 
                     s = chkSuppressZeros.Checked ? "SELECT * FROM VW_CreditorBalanceQuery WHERE (Debit <> 0 OR Credit <> 0);" :
                                 "SELECT * FROM VW_CreditorBalanceQuery;"; 


                // The query runs before currentPhase changes, so if it throws, the form stays at
                // its previous level.
                DataTable dt = dbh.GetInitedDataTableObject(s, true);

                // The phase is set before binding so that any RowEnter raised while the grid
                // rebinds takes the ledger branch.
                currentPhase = DrillPhase.LedgersListing;
                dgvResult.DataSource = dt;

                // The shared utility aligns and formats the numeric columns, then gives double
                // columns a minimum width of 100 pixels.
                DGVUtil.AlignFormatNumericColumn(dgvResult);
                DGVUtil.SetDoubleColumnMinWidth(dgvResult, 100);
                dgvResult.Columns[0].MinimumWidth = 160;
                dgvResult.Columns[3].MinimumWidth = 160;

                // The ID stays in the data for drilling and reselection, but is not shown.
                dgvResult.Columns[dgvResult.ColumnCount - 1].Visible = false;

                dgvResult.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                // With a single row there is nothing to choose. Otherwise the previously drilled
                // ledger is found by its ID text in the hidden last column.
                if (dgvResult.Rows.Count > 1 && SELECTED_LEDGER_ID >= 0)
                    DGVUtil.SetSelectedDGVRow(dgvResult, SELECTED_LEDGER_ID.ToString(), dgvResult.ColumnCount - 1);
            }
            catch (DBLibWarning exWarning)
            {
                Msg.ShowError(exWarning.Message);
                Program.LogEvent(exWarning.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (DBLibSqlException exDBLibSql)
            {
                Msg.ShowError(exDBLibSql.Message);
                Program.LogEvent(exDBLibSql.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (Exception exAny)
            {
                Msg.ShowError(exAny.Message);
                StringBuilder sb = new StringBuilder(exAny.Message);
                if (exAny.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(exAny.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the month listing in memory rather than binding a query. First an opening-balance
        /// row with ID 0, then one row per month from InitMonthData. The column order is fixed,
        /// because RowEnter, ShowMonthChart and InitMonthData read columns by position or by name.
        /// </summary>
        private void LoadMonthsViewData()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                
                DataTable dtResult = new DataTable();                
                dtResult.Columns.Add("Month",typeof(string));
                dtResult.Columns.Add("Debit", typeof(double));
                dtResult.Columns.Add("Credit", typeof(double));
                dtResult.Columns.Add("Net-Amount", typeof(double));
                dtResult.Columns.Add("Net-DR-CR", typeof(string));
                dtResult.Columns.Add("Balance", typeof(double));
                dtResult.Columns.Add("Balance-DR-CR", typeof(string));
                dtResult.Columns.Add("ID", typeof(int));

                // A parameterized scalar query for the ledger's opening amount. The sign decides
                // the side.
                string s = "SELECT dOpening FROM GLedger WHERE (iLedgerID = @iLedgerID);";
                SqlCommand cmd = new SqlCommand (s,dbh.GetConnection ());
                cmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = SELECTED_LEDGER_ID;
                object oAmount = cmd.ExecuteScalar();
                // A null result means the ledger row was not found. The method warns and returns
                // early, leaving the previous grid and phase as they were.
                if (oAmount == null)
                {
                    Msg.ShowWarning("No information found for the ledger specified");
                    return;
                }

                double currBal = Convert.ToDouble(oAmount);
                // The opening row is left out only when it is zero and Suppress Zero is checked.
                if (currBal != 0 || !chkSuppressZeros.Checked)
                {
                    // For debtors a non-negative opening is a debit and a negative one a credit;
                    // creditors are the reverse. Example: a creditor opening of -250 becomes Debit
                    // 250, side "DR", balance 250 DR.
                    if (drillFor == DrillFor.Debtor)
                    {
                        if (currBal >= 0)
                            dtResult.Rows.Add(new object[] { "Opening balance", currBal, 0d, currBal, "DR", currBal, "DR", 0 });
                        else
                        {
                            currBal = Math.Abs(currBal);
                            dtResult.Rows.Add(new object[] { "Opening balance", 0d, currBal, currBal, "CR", currBal, "CR", 0 });
                        }
                    }
                    else
                    {
                        if (currBal >= 0)
                            dtResult.Rows.Add(new object[] { "Opening balance", 0d, currBal, currBal, "CR", currBal, "CR", 0 });
                        else
                        {
                            currBal = Math.Abs(currBal);
                            dtResult.Rows.Add(new object[] { "Opening balance", currBal, 0d, currBal, "DR", currBal, "DR", 0 });
                        }
                    }
                }

                // Fetches every transaction of the ledger, in date order. InitMonthData then picks
                // out each month of the financial year in memory, so transactions outside that
                // year are never summed.
                s = "SELECT dteTranDate, dTranAmount, vDrCr FROM   LedgerTransaction WHERE  (iLedgerID = " +
                            SELECTED_LEDGER_ID.ToString() + ") ORDER BY dteTranDate;";
                DataTable dtTran = dbh.GetInitedDataTableObject(s, true);

                // With no transactions and Suppress Zero checked, no month rows are added; only
                // the opening row, if any, is listed.
                if (dtTran.Rows.Count != 0 || !chkSuppressZeros.Checked)
                {
                    // The default side for zero months and for a balance with no opening row: "DR"
                    // for debtors and "CR" for creditors.
                    string sOnZero = drillFor == DrillFor.Debtor ? "DR" : "CR";
                    InitMonthData(dtTran, dtResult, sOnZero, chkSuppressZeros.Checked);
                }

                // The phase is set before binding, as in the ledger load, so RowEnter reads the
                // month text.
                currentPhase = DrillPhase.MonthsListing;
                dgvResult.DataSource = dtResult;
                // The two side-marker columns have no header text, so each side label reads as
                // part of the amount next to it.
                dgvResult.Columns[4].HeaderText = "";
                dgvResult.Columns[6].HeaderText = "";
                            
                DGVUtil.AlignFormatNumericColumn(dgvResult);                
                DGVUtil.SetDoubleColumnMinWidth(dgvResult, 100);
                dgvResult.Columns[0].MinimumWidth = 160;

                dgvResult.Columns[dgvResult.ColumnCount - 1].Visible = false;
                dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                
                // Drawn after binding, because ShowMonthChart reads its values back from the
                // grid's cells.
                ShowMonthChart();

                // Reselects the month the user drilled from. SELECTED_MONTH starts at 0, so on a
                // first visit the opening row is matched.
                if (dgvResult.Rows.Count > 1 && SELECTED_MONTH >= 0)
                    DGVUtil.SetSelectedDGVRow(dgvResult, SELECTED_MONTH.ToString(), dgvResult.ColumnCount - 1);
            }
            catch (DBLibWarning exWarning)
            {
                Msg.ShowError(exWarning.Message);
                Program.LogEvent(exWarning.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (DBLibSqlException exDBLibSql)
            {
                Msg.ShowError(exDBLibSql.Message);
                Program.LogEvent(exDBLibSql.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (Exception exAny)
            {
                Msg.ShowError(exAny.Message);
                StringBuilder sb = new StringBuilder(exAny.Message);
                if (exAny.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(exAny.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Appends one row per month of the financial year to dtDestination. Each row holds that
        /// month's debit and credit totals, its net amount and side, and the running balance with
        /// its side. The balance starts from the last row already in dtDestination, which is the
        /// opening row when one was added.
        /// </summary>
        private void InitMonthData(DataTable dtSource, DataTable dtDestination, string sDRCROnZero, bool bolSupressZero)
        {
            string expression;
            double drAmount, crAmount, netAmount;
            int lastIndex = dtDestination.Rows.Count-1;
            DataRow []drTemp;

            double balAmount;
            string balDRCR;

            // Without an opening row, the balance starts at 0 on the default side. Example for a
            // debtor: 0 DR.
            if (lastIndex >= 0)
            {
                balAmount = Convert.ToDouble(dtDestination.Rows[lastIndex]["Balance"]);
                balDRCR = dtDestination.Rows[lastIndex]["Balance-DR-CR"].ToString();
            }
            else
            {
                balAmount = 0;
                balDRCR = sDRCROnZero;
            }

            // The loop has no exit condition of its own; the month-advance block at the bottom
            // breaks after the last month of the financial year.
            for (int m = MONTH_START, y = START_FINANCIAL_YEAR;;)
            {
                drAmount = crAmount = 0;
                // The range runs from the first day of the month to 23:59:59 on its last day, so
                // times during the last day are included. The 'Dr' and 'Cr' literals must match
                // the stored vDrCr values.
                expression = string.Format("dteTranDate >= '{0}' AND dteTranDate <= '{1} 23:59:59' AND vDrCr = 'Dr'", 
                                Core.RUtil.DateUtil.GetFirstDate (m,y).ToString("yyyy-MM-dd"),
                                Core.RUtil.DateUtil.GetLastDate(m, y).ToString("yyyy-MM-dd"));
                // DataTable.Select filters the rows already fetched, with no further database
                // round trip.
                drTemp = dtSource.Select(expression);
                for (int i = 0; i < drTemp.Length; i++)
                    drAmount += Convert.ToDouble(drTemp[i]["dTranAmount"]);

                
                expression = string.Format("dteTranDate >= '{0}' AND dteTranDate <= '{1} 23:59:59' AND vDrCr = 'Cr'",
                               Core.RUtil.DateUtil.GetFirstDate(m, y).ToString("yyyy-MM-dd"),
                               Core.RUtil.DateUtil.GetLastDate(m, y).ToString("yyyy-MM-dd"));
                drTemp = dtSource.Select(expression);

                for (int i = 0; i < drTemp.Length; i++)
                    crAmount += Convert.ToDouble(drTemp[i]["dTranAmount"]);

                // Only months with movement get a computed row. The running balance is carried
                // across empty months unchanged.
                if (drAmount != 0 || crAmount != 0)
                {
                    expression = Core.RUtil.DateUtil.GetMonthName(m) + ", " + y.ToString();
                    // Equal, non-zero debit and credit fall to the credit branch with a net of 0,
                    // which leaves the balance unchanged. Example: Dr 50 and Cr 50 give net 0 CR.
                    if (drAmount > crAmount)
                    {
                        netAmount = drAmount - crAmount;
                        // A net debit adds to a DR balance. It reduces a CR balance, and the side
                        // flips to DR if the result goes below zero. Example: 40 CR minus net 100
                        // DR gives -60, shown as 60 DR.
                        if (balDRCR == "DR")
                            balAmount += netAmount;
                        else
                        {
                            balAmount -= netAmount;
                            if (balAmount < 0)
                            {
                                balAmount *= -1;
                                balDRCR = "DR";
                            }
                        }

                        // The last value is the month number, which becomes the hidden ID used for
                        // drilling and for reselection.
                        dtDestination.Rows.Add(new object[] { expression, drAmount, crAmount, netAmount, "DR", balAmount, balDRCR, m });
                    }
                    else
                    {
                        netAmount = crAmount - drAmount;
                        // The mirror of the debit case. Example: 100 DR with a month of Dr 0 and
                        // Cr 120 gives 100 - 120 = -20, shown as 20 CR.
                        if (balDRCR == "CR")
                            balAmount += netAmount;
                        else
                        {
                            balAmount -= netAmount;
                            if (balAmount < 0)
                            {
                                balAmount *= -1;
                                balDRCR = "CR";
                            }
                        }
                        dtDestination.Rows.Add(new object[] { expression, drAmount, crAmount, netAmount, "CR", balAmount, balDRCR, m });
                    }

                }
                else if (!chkSuppressZeros.Checked)
                {
                    expression = Core.RUtil.DateUtil.GetMonthName(m) + ", " + y.ToString();
                    dtDestination.Rows.Add (new object []{expression, 0d, 0d, 0d, sDRCROnZero, balAmount, balDRCR, m});
                }

                // April–March years run 4 to 12 in the start year, wrap to 1 in the end year, and
                // stop after 3. January–December years run 1 to 12 and stop. Both paths cover
                // twelve months.
                if(m==12)
                {
                    if (JAN_DEC_FINANCIAL_YEAR)
                        break;                    
                    m=1;
                    y = END_FINANCIAL_YEAR;
                }
                else
                {
                    if (m == 3 && !JAN_DEC_FINANCIAL_YEAR)
                        break;
                    m++;
                }
            }

        }

        /// <summary>
        /// Fills the bar chart from the month grid: debit bars from column 1 and credit bars from
        /// column 2, one pair per month row, skipping a leading opening row with ID 0. Each bar is
        /// labelled with the month name and a year chosen by the same 1-to-3 rule as DrillDown.
        /// </summary>
        private void ShowMonthChart()
        {
            double[] dArray1;
            double[] dArray2;

            int totalRows = dgvResult.RowCount;
            int idIndex = dgvResult.ColumnCount - 1;
            int start;

            // An empty grid, or one holding only the opening row, leaves the chart untouched.
            if (totalRows == 0)
                return;
            
            int id = Convert.ToInt32(dgvResult[idIndex, 0].Value);
            if (id == 0)
            {
                if (totalRows == 1)
                    return;
                start = 1;
            }
            else
                start = 0;

            // Example: an opening row plus twelve months makes 13 rows; start is 1, so 12 bars are
            // drawn.
            int length = totalRows - start;

            dArray1 = new double[length];
            dArray2 = new double[length];

            // The bar count is set before the label arrays are written, because the loop indexes
            // MonthLabels and YearLabels from 0 to length - 1.
            rchartView.TotalBarShow = length;
            
            rchartView.BarAColor = Color.DarkTurquoise;
            rchartView.BarBColor = Color.Gold;

            rchartView.LegendAText = "Debit";
            rchartView.LegendBText = "Credit";
            rchartView.LegendBVisible = true;

            // length is reset and reused as the write index into the arrays and label slots, while
            // i walks the grid rows from start.
            length = 0;
            for (int i = start; i < totalRows; i++)
            {
                dArray1[length] = Convert.ToDouble(dgvResult[1, i].Value);
                dArray2[length] = Convert.ToDouble(dgvResult[2, i].Value);

                id = Convert.ToInt32(dgvResult[idIndex, i].Value);
                rchartView.MonthLabels[length].Text = Core.RUtil.DateUtil.GetMonthName(id);
                if (id >= 1 && id <= 3)
                    rchartView.YearLabels[length].Text = END_FINANCIAL_YEAR.ToString ();
                else
                    rchartView.YearLabels[length].Text = START_FINANCIAL_YEAR.ToString ();
                
                length++;
            }

            // Values are passed only after all labels are set; the chart is then made visible,
            // including after a DrillDown that hid it.
            rchartView.SetBarValues(dArray1, dArray2);
            rchartView.Visible = true;
        }

        /// <summary>
        /// Groups the ledger's transactions for the selected month and year by document type and
        /// side, summing the amounts. The same type can appear twice, once per side. CrDr reports
        /// the opposite of the stored vDrCr: 'Dr' becomes "CR" and anything else becomes "DR".
        /// </summary>
        private void LoadVoucherTypeData()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string s = "";
                // ORDER BY 1 sorts by the type column. Column 0 must hold the exact DocumentType
                // member names that DrillDown parses.
                s = string.Format ("SELECT vDocType AS [Transaction Type],        SUM(dTranAmount) AS Amount,        (CASE vDrCr WHEN 'Dr' THEN 'CR' ELSE 'DR' END) AS CrDr FROM   LedgerTransaction WHERE iLedgerID = {0} AND       YEAR(dteTranDate) = {1} AND       MONTH(dteTranDate) = {2} GROUP BY vDocType, vDrCr ORDER BY 1",
                                    SELECTED_LEDGER_ID, SELECTED_YEAR, SELECTED_MONTH);
                DataTable dt = dbh.GetInitedDataTableObject(s, true);

                currentPhase = DrillPhase.VoucherTypeListing;
                dgvResult.DataSource = dt;

                DGVUtil.AlignFormatNumericColumn(dgvResult);
                dgvResult.Columns[0].MinimumWidth = 160;
                dgvResult.Columns[1].MinimumWidth = 120;               
                // The CrDr column has no header, like the side columns at the month level.
                dgvResult.Columns[2].HeaderText = "";
                dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                ShowVoucherTypeChart();

                // Reselection matches on type text alone. When a type is listed for both sides,
                // the side that was drilled from may not be the one selected.
                if (dgvResult.Rows.Count > 1)
                    DGVUtil.SetSelectedDGVRow(dgvResult, SELECTED_DOC_TYPE.ToString(), 0);
            }
            catch (DBLibWarning exWarning)
            {
                Msg.ShowError(exWarning.Message);
                Program.LogEvent(exWarning.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (DBLibSqlException exDBLibSql)
            {
                Msg.ShowError(exDBLibSql.Message);
                Program.LogEvent(exDBLibSql.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (Exception exAny)
            {
                Msg.ShowError(exAny.Message);
                StringBuilder sb = new StringBuilder(exAny.Message);
                if (exAny.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(exAny.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Draws one bar per voucher-type row, using the Amount column. The type name goes in the
        /// month label slot and the CrDr text in the year label slot.
        /// </summary>
        private void ShowVoucherTypeChart()
        {
            double[] dArray1;
            int totalRows = dgvResult.RowCount;
            // An empty listing, or one with more than 12 rows, is not drawn, and the chart keeps
            // the visibility DrillDown or DrillUp gave it.
            if (totalRows == 0 || totalRows > 12)
                return;
            
            dArray1 = new double[totalRows];
            rchartView.TotalBarShow = totalRows;

            rchartView.BarAColor = Color.Wheat;
            rchartView.BarBColor = Color.Moccasin;
            
            rchartView.LegendAText = "Voucher Total";
            // The single series is passed for both bar sets, and legend B is hidden so only one
            // legend entry shows.
            rchartView.LegendBVisible  = false;
                    
            for (int i = 0; i < totalRows; i++)
            {
                dArray1[i] = Convert.ToDouble(dgvResult[1, i].Value);
                
                rchartView.MonthLabels[i].Text = dgvResult[0, i].Value.ToString();
                rchartView.YearLabels[i].Text = dgvResult[2,i].Value.ToString ();
            }

            rchartView.SetBarValues(dArray1, dArray1);
            rchartView.Visible = true;
        }

        /// <summary>
        /// Dispatches on SELECTED_DOC_TYPE. A type with no branch here loads nothing, so the phase
        /// stays at VoucherTypeListing and the grid is unchanged.
        /// </summary>
        private void LoadVoucherData()
        {
            if (SELECTED_DOC_TYPE == DocumentType.CashBook)
                LoadCashBookVoucher();
            else if (SELECTED_DOC_TYPE == DocumentType.Purchase)
                LoadPurchaseVoucher();
            else if (SELECTED_DOC_TYPE == DocumentType.PurchaseReturn)
                LoadPurchaseReturnVoucher();
            else if (SELECTED_DOC_TYPE == DocumentType.Sale)
                LoadSaleVoucher();
            else if (SELECTED_DOC_TYPE == DocumentType.SaleReturn)
                LoadSaleReturnVoucher();
            else if (SELECTED_DOC_TYPE == DocumentType.JournalVoucher)
                LoadJournalVoucher();
            else if (SELECTED_DOC_TYPE == DocumentType.IssueVoucher)
                LoadIssueVoucher();        
        }

        /// <summary>
        /// Lists the cash-book rows posted to the selected ledger in the month, with each
        /// document's cash-book ledger name. A CrDr of "DR" selects flow "Receive" and "CR" selects
        /// "Payment". The hidden ID is the document number that LoadDocumentModally opens.
        /// </summary>
        private void LoadCashBookVoucher()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string s = "";
                s = string.Format("SELECT CDOC.iShowID AS [Doc. No.],        CDOC.dteDocDate AS [Date],        CROW.vFlow AS Flow,        CROW.dAmount AS Amount,        CROW.dteCheque AS [Chq. Date],        CROW.vChequeNo AS [Chq. No.],        CROW.vBank AS [Drawn Bank],        GL.vLedgerName AS Ledger,        CDOC.iDocNo AS ID FROM   CashBookRows AS CROW INNER JOIN        CashBookDoc AS CDOC ON CROW.iDocNo = CDOC.iDocNo INNER JOIN        GLedger AS GL ON CDOC.iCashBookLedger = GL.iLedgerID WHERE  (CROW.iLedgerID = {0}) AND        (YEAR(CDOC.dteDocDate)={1}) AND        (MONTH(CDOC.dteDocDate)={2}) AND         vFlow = N'{3}' ORDER BY [Doc. No.];", SELECTED_LEDGER_ID, SELECTED_YEAR, SELECTED_MONTH, SELECTED_VOUCHER_TYPE_DR_CR == "DR" ? "Receive" : "Payment");
                DataTable dt = dbh.GetInitedDataTableObject(s, true);

                // From here on, DrillDown opens documents, and Escape goes back to the voucher
                // types.
                currentPhase = DrillPhase.VouchersListing;
                dgvResult.DataSource = dt;

                DGVUtil.AlignFormatNumericColumn(dgvResult);
                // Zero-pads the document number to six digits; for example, 42 shows as 000042.
                // The date and cheque-date columns use the short date format "d".
                dgvResult.Columns[0].DefaultCellStyle.Format = "000000";
                dgvResult.Columns[1].DefaultCellStyle.Format = "d";
                dgvResult.Columns[4].DefaultCellStyle.Format = "d";

                dgvResult.Columns[dgvResult.ColumnCount - 1].Visible = false;
                // The fill column is found by name, so renaming the "Ledger" alias in the query
                // would make this lookup fail.
                dgvResult.Columns["Ledger"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (DBLibWarning exWarning)
            {
                Msg.ShowError(exWarning.Message);
                Program.LogEvent(exWarning.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (DBLibSqlException exDBLibSql)
            {
                Msg.ShowError(exDBLibSql.Message);
                Program.LogEvent(exDBLibSql.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (Exception exAny)
            {
                Msg.ShowError(exAny.Message);
                StringBuilder sb = new StringBuilder(exAny.Message);
                if (exAny.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(exAny.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists purchase bills whose credit ledger is the selected ledger. The shown Ledger is the
        /// bill's debit ledger. The left join keeps bills whose debit ledger has no matching row,
        /// with an empty name.
        /// </summary>
        private void LoadPurchaseVoucher()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string s = "";
                s = string.Format("SELECT PB.iShowID AS [Doc. No.],        PB.dteDocDate AS [Date],        PB.vRefNo AS [Ref. No.],        PB.dteRefDate AS [Ref. Date],        PB.dTotalProductValue AS [Product Value],        PB.dDiscountTotal AS Discount,        PB.dTaxTotal AS Tax,        PB.dTermTotal AS Term,        PB.dNetBalance AS [Net Amount],        GL.vLedgerName AS Ledger,        PB.iDocNo AS ID FROM   PurchaseBill AS PB LEFT OUTER JOIN        GLedger AS GL ON PB.iDRLedgerID = GL.iLedgerID WHERE  (PB.iCRLedgerID = {0}) AND        (YEAR(PB.dteDocDate)={1}) AND        (MONTH(PB.dteDocDate)={2}) ORDER BY [Doc. No.]",
                        SELECTED_LEDGER_ID, SELECTED_YEAR, SELECTED_MONTH);
                DataTable dt = dbh.GetInitedDataTableObject(s, true);

                currentPhase = DrillPhase.VouchersListing;
                dgvResult.DataSource = dt;

                DGVUtil.AlignFormatNumericColumn(dgvResult);
                dgvResult.Columns[0].DefaultCellStyle.Format = "000000";
                dgvResult.Columns[1].DefaultCellStyle.Format = "d";
                // Column 3 is Ref. Date here, so it gets the short date format along with the
                // document date.
                dgvResult.Columns[3].DefaultCellStyle.Format = "d";

                dgvResult.Columns[dgvResult.ColumnCount - 1].Visible = false;
                dgvResult.Columns["Ledger"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (DBLibWarning exWarning)
            {
                Msg.ShowError(exWarning.Message);
                Program.LogEvent(exWarning.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (DBLibSqlException exDBLibSql)
            {
                Msg.ShowError(exDBLibSql.Message);
                Program.LogEvent(exDBLibSql.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (Exception exAny)
            {
                Msg.ShowError(exAny.Message);
                StringBuilder sb = new StringBuilder(exAny.Message);
                if (exAny.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(exAny.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists purchase returns whose debit ledger is the selected ledger, showing the return's
        /// credit-side ledger name. This is the mirror of the purchase query.
        /// </summary>
        private void LoadPurchaseReturnVoucher()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string s = "";
                s = string.Format("SELECT PRB.iShowID AS [Doc. No.],        PRB.dteDocDate AS [Date],        PRB.dTotalProductValue AS [Product Value],        PRB.dDiscountTotal AS Discount,        PRB.dTaxTotal AS Tax,        PRB.dTermTotal AS Term,        PRB.dNetBalance AS [Net Amount],        GL.vLedgerName AS Ledger,        PRB.iDocNo AS ID FROM   PurchaseReturnBill AS PRB LEFT OUTER JOIN        GLedger AS GL ON PRB.iCRLedger = GL.iLedgerID WHERE  (PRB.iDRLedgerID = {0}) AND        (YEAR(PRB.dteDocDate)={1}) AND        (MONTH(PRB.dteDocDate)={2}) ORDER BY [Doc. No.]",
                        SELECTED_LEDGER_ID, SELECTED_YEAR, SELECTED_MONTH);
                DataTable dt = dbh.GetInitedDataTableObject(s, true);

                currentPhase = DrillPhase.VouchersListing;
                dgvResult.DataSource = dt;

                DGVUtil.AlignFormatNumericColumn(dgvResult);
                dgvResult.Columns[0].DefaultCellStyle.Format = "000000";
                dgvResult.Columns[1].DefaultCellStyle.Format = "d";

                dgvResult.Columns[dgvResult.ColumnCount - 1].Visible = false;
                dgvResult.Columns["Ledger"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (DBLibWarning exWarning)
            {
                Msg.ShowError(exWarning.Message);
                Program.LogEvent(exWarning.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (DBLibSqlException exDBLibSql)
            {
                Msg.ShowError(exDBLibSql.Message);
                Program.LogEvent(exDBLibSql.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (Exception exAny)
            {
                Msg.ShowError(exAny.Message);
                StringBuilder sb = new StringBuilder(exAny.Message);
                if (exAny.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(exAny.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists sale bills whose debit ledger is the selected ledger, showing the credit ledger's
        /// name.
        /// </summary>
        private void LoadSaleVoucher()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string s = "";
                s = string.Format("SELECT SB.iShowID AS [Doc. No.],        SB.dteDocDate AS [Date],        SB.vRefNo AS [Ref. No.],        SB.dTotalProductValue AS [Product Value],        SB.dDiscountTotal AS Discount,        SB.dTaxTotal AS Tax,        SB.dTermTotal AS Term,        SB.dNetBalance AS [Net Amount],        GL.vLedgerName AS Ledger,        SB.iDocNo AS ID FROM   SaleBill AS SB LEFT OUTER JOIN        GLedger AS GL ON SB.iCRLedgerID = GL.iLedgerID WHERE  (SB.iDRLedgerID = {0}) AND        (YEAR(SB.dteDocDate)={1}) AND        (MONTH(SB.dteDocDate)={2}) ORDER BY [Doc. No.]",
                        SELECTED_LEDGER_ID, SELECTED_YEAR, SELECTED_MONTH);
                DataTable dt = dbh.GetInitedDataTableObject(s, true);

                currentPhase = DrillPhase.VouchersListing;
                dgvResult.DataSource = dt;

                DGVUtil.AlignFormatNumericColumn(dgvResult);
                dgvResult.Columns[0].DefaultCellStyle.Format = "000000";
                dgvResult.Columns[1].DefaultCellStyle.Format = "d";

                dgvResult.Columns[dgvResult.ColumnCount - 1].Visible = false;
                dgvResult.Columns["Ledger"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (DBLibWarning exWarning)
            {
                Msg.ShowError(exWarning.Message);
                Program.LogEvent(exWarning.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (DBLibSqlException exDBLibSql)
            {
                Msg.ShowError(exDBLibSql.Message);
                Program.LogEvent(exDBLibSql.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (Exception exAny)
            {
                Msg.ShowError(exAny.Message);
                StringBuilder sb = new StringBuilder(exAny.Message);
                if (exAny.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(exAny.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists sale returns whose credit ledger is the selected ledger, showing the debit
        /// ledger's name.
        /// </summary>
        private void LoadSaleReturnVoucher()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string s = "";
                s = string.Format("SELECT SRB.iShowID AS [Doc. No.],        SRB.dteDocDate AS [Date],        SRB.dTotalProductValue AS [Product Value],        SRB.dDiscountTotal AS Discount,        SRB.dTaxTotal AS Tax,        SRB.dTermTotal AS Term,        SRB.dNetBalance AS [Net Amount],        GL.vLedgerName AS Ledger,        SRB.iDocNo AS ID FROM   SaleReturnBill AS SRB LEFT OUTER JOIN        GLedger AS GL ON SRB.iDRLedgerID = GL.iLedgerID WHERE  (SRB.iCRLedgerID = {0}) AND        (YEAR(SRB.dteDocDate)={1}) AND        (MONTH(SRB.dteDocDate)={2}) ORDER BY [Doc. No.]",
                        SELECTED_LEDGER_ID, SELECTED_YEAR, SELECTED_MONTH);
                DataTable dt = dbh.GetInitedDataTableObject(s, true);

                currentPhase = DrillPhase.VouchersListing;
                dgvResult.DataSource = dt;

                DGVUtil.AlignFormatNumericColumn(dgvResult);
                dgvResult.Columns[0].DefaultCellStyle.Format = "000000";
                dgvResult.Columns[1].DefaultCellStyle.Format = "d";

                dgvResult.Columns[dgvResult.ColumnCount - 1].Visible = false;
                dgvResult.Columns["Ledger"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (DBLibWarning exWarning)
            {
                Msg.ShowError(exWarning.Message);
                Program.LogEvent(exWarning.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (DBLibSqlException exDBLibSql)
            {
                Msg.ShowError(exDBLibSql.Message);
                Program.LogEvent(exDBLibSql.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (Exception exAny)
            {
                Msg.ShowError(exAny.Message);
                StringBuilder sb = new StringBuilder(exAny.Message);
                if (exAny.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(exAny.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists journal-voucher lines of the selected ledger from the ledger transaction view. The
        /// side filter inverts back: a CrDr of "DR" came from stored 'Cr', so 'Cr' is queried, and
        /// the reverse for "CR". The hidden ID is the referenced document ID.
        /// </summary>
        private void LoadJournalVoucher()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string s = "";
                s = string.Format("SELECT iShowDocID AS [Doc. No.],        dteTranDate AS [Date],        vOppLedgerName AS Ledger,        dTranAmount AS Amount,        vTranDescription AS Description,        iDocIDRef AS ID FROM   VW_LedgerTransaction WHERE  (vDocType = N'JournalVoucher') AND        (iLedgerID = {0}) AND        (YEAR(dteTranDate)={1}) AND        (MONTH(dteTranDate)={2}) AND        (vDrCr = '{3}') ORDER BY [Doc. No.], dteTranDate;",
                        SELECTED_LEDGER_ID, SELECTED_YEAR, SELECTED_MONTH, SELECTED_VOUCHER_TYPE_DR_CR == "DR" ? "Cr" : "Dr");
                DataTable dt = dbh.GetInitedDataTableObject(s, true);

                currentPhase = DrillPhase.VouchersListing;
                dgvResult.DataSource = dt;

                DGVUtil.AlignFormatNumericColumn(dgvResult);
                dgvResult.Columns[0].DefaultCellStyle.Format = "000000";
                dgvResult.Columns[1].DefaultCellStyle.Format = "d";                
                dgvResult.Columns[dgvResult.ColumnCount - 1].Visible = false;
                // The description column takes the spare width here, because these views have free
                // text instead of a document's own ledger name.
                dgvResult.Columns["Description"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (DBLibWarning exWarning)
            {
                Msg.ShowError(exWarning.Message);
                Program.LogEvent(exWarning.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (DBLibSqlException exDBLibSql)
            {
                Msg.ShowError(exDBLibSql.Message);
                Program.LogEvent(exDBLibSql.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (Exception exAny)
            {
                Msg.ShowError(exAny.Message);
                StringBuilder sb = new StringBuilder(exAny.Message);
                if (exAny.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(exAny.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same shape as the journal query, but for issue vouchers. The side is inverted back the
        /// same way, and the referenced document ID is kept hidden.
        /// </summary>
        private void LoadIssueVoucher()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string s = "";
                s = string.Format("SELECT iShowDocID AS [Doc. No.],        dteTranDate AS [Date],        vOppLedgerName AS Ledger,        dTranAmount AS Amount,        vTranDescription AS Description,        iDocIDRef AS ID FROM   VW_LedgerTransaction WHERE  (vDocType = N'IssueVoucher') AND        (iLedgerID = {0}) AND        (YEAR(dteTranDate)={1}) AND        (MONTH(dteTranDate)={2}) AND        (vDrCr = '{3}') ORDER BY [Doc. No.], dteTranDate;",
                        SELECTED_LEDGER_ID, SELECTED_YEAR, SELECTED_MONTH, SELECTED_VOUCHER_TYPE_DR_CR == "DR" ? "Cr" : "Dr");
                DataTable dt = dbh.GetInitedDataTableObject(s, true);

                currentPhase = DrillPhase.VouchersListing;
                dgvResult.DataSource = dt;

                DGVUtil.AlignFormatNumericColumn(dgvResult);
                dgvResult.Columns[0].DefaultCellStyle.Format = "000000";
                dgvResult.Columns[1].DefaultCellStyle.Format = "d";
                dgvResult.Columns[dgvResult.ColumnCount - 1].Visible = false;
                dgvResult.Columns["Description"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (DBLibWarning exWarning)
            {
                Msg.ShowError(exWarning.Message);
                Program.LogEvent(exWarning.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (DBLibSqlException exDBLibSql)
            {
                Msg.ShowError(exDBLibSql.Message);
                Program.LogEvent(exDBLibSql.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            catch (Exception exAny)
            {
                Msg.ShowError(exAny.Message);
                StringBuilder sb = new StringBuilder(exAny.Message);
                if (exAny.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(exAny.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                
                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the selected row's document in the editor for SELECTED_DOC_TYPE, provided the
        /// current user holds that document type's privilege. It returns true only when the editor
        /// closes with OK. A missing privilege or an unlisted type returns false without a message.
        /// </summary>
        private bool LoadDocumentModally()
        {
            // The grid uses full-row selection, and the code requires exactly one selected row, so
            // the ID comes from an unambiguous row.
            if (dgvResult.SelectedRows.Count != 1)
                return false;

            // The last column is the hidden ID column of every voucher query: the document number
            // or the referenced document ID.
            long iDocNo = Convert.ToInt64(dgvResult[dgvResult.ColumnCount - 1, dgvResult.SelectedRows[0].Index].Value);

            if (SELECTED_DOC_TYPE == DocumentType.CashBook)
            {
                if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.CashBookDoc))
                {
                    CashBookDocument cashBookDocument = new CashBookDocument(iDocNo);
                    // Each editor is given the document number and shown modally. This form waits,
                    // and DrillDown refreshes only on OK.
                    return cashBookDocument.ShowDialog() == DialogResult.OK;
                }
            }

            else if (SELECTED_DOC_TYPE == DocumentType.Purchase)
            {
                if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.PurchaseDoc))
                {
                    PurchaseDoc purchaseDoc = new PurchaseDoc(iDocNo);
                    return purchaseDoc.ShowDialog() == DialogResult.OK;
                }                
            }
            else if (SELECTED_DOC_TYPE == DocumentType.PurchaseReturn)
            {
                if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.PurchaseReturnDoc))
                {
                    PurchaseReturnDoc purchaseReturnDoc = new PurchaseReturnDoc(iDocNo);
                    return purchaseReturnDoc.ShowDialog() == DialogResult.OK;
                }
            }
            else if (SELECTED_DOC_TYPE == DocumentType.Sale)
            {
                if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.SaleDoc))
                {
                    SaleDoc saleDoc = new SaleDoc(iDocNo);
                    return saleDoc.ShowDialog() == DialogResult.OK;
                }
            }
            else if (SELECTED_DOC_TYPE == DocumentType.SaleReturn)
            {
                if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.SaleReturnDoc))
                {
                    SaleReturnDoc saleDoc = new SaleReturnDoc(iDocNo);
                    return saleDoc.ShowDialog() == DialogResult.OK;
                }
            }
            else if (SELECTED_DOC_TYPE == DocumentType.JournalVoucher)
            {
                if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.JournalVoucherDoc))
                {
                    JournalVoucher journalVoucher = new JournalVoucher(iDocNo);
                    return journalVoucher.ShowDialog() == DialogResult.OK;
                }
            }
            else if (SELECTED_DOC_TYPE == DocumentType.IssueVoucher)
            {
                if (Program.CurrentUser.GetPrivilege(Core.SettingProvider.UserPrivilege.PrivilegeEnum.IssueVoucherDoc))
                {
                    StockIssueVoucher issueVoucher = new StockIssueVoucher(iDocNo);
                    return issueVoucher.ShowDialog() == DialogResult.OK;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Applies the preferred font to the form, with a bold copy for the header labels, plus the
        /// preferred row and alternate-row colours for the grid. It runs at load and again whenever
        /// the notifier signals a change.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font defaultFont = WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DefaultFont;
            Font = defaultFont;
            Font boldFont = new Font (defaultFont,FontStyle.Bold);
            lblTopInfo.Font = boldFont;
            lblSelectedLedger.Font = boldFont;
            lblCurrBalLabel.Font = boldFont;
            lblLedgerBalance.Font = boldFont;
            lblMonthYear.Font = boldFont;
            lblVoucherType.Font = boldFont;

            dgvResult.DefaultCellStyle.BackColor = Core.SettingProvider.PreferenceSetting.Default.DGVDefaultRowColor;
            dgvResult.AlternatingRowsDefaultCellStyle.BackColor = Core.SettingProvider.PreferenceSetting.Default.DGVAltRowColor;
        }

        /// <summary>
        /// Despite its name, the designer code wires this handler to the notifier's ThemeChanged
        /// event. It reapplies the fonts and grid colours without reloading data.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }        
        #endregion
    }
}
