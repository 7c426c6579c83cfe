/*
 * Lets an admin renumber the display numbers (iShowID) of one document type from a chosen date
 * onward, and keeps the linked transaction rows in step. The constructor picks the table, title
 * and logo from the DocumentType and enables input only for admin users. Generate proposes a
 * starting number: one above the highest number dated before the effect date. Start asks the user
 * to confirm, packs the inputs into a WorkerParam and runs a BackgroundWorker, whose DoWork checks
 * the starting number again and calls the Renumber method for the type. Each Renumber method works
 * inside one SQL transaction: it writes the new numbers into a global temporary buffer table, then
 * updates the document table and its ItemTransaction and/or LedgerTransaction rows from that
 * buffer, and RunWorkerCompleted restores the form and reports the error or the counts.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using WELMERIO.Core.Util.Forms;
using System.Data.SqlClient;

namespace WELMERIO.Forms
{
    public partial class ReserialDocNumberDialog : FormExtended
    {
        #region Variable Declaration
        /// <summary>
        /// Document type chosen by the caller. The constructor uses it to set the table, title and
        /// logo, and DoWork reads it on the worker thread to pick the Renumber method.
        /// </summary>
        DocumentType _docType;
        /// <summary>
        /// Main document table for _docType. It is set only in the constructor and read only by
        /// GetStartingDocNo, because the Renumber methods name their tables directly. It stays null
        /// when the constructor rejects the type.
        /// </summary>
        private readonly string _sDocMainTableName;

        /// <summary>
        /// Carries the user's inputs to the worker and the counts back. Because a struct is copied,
        /// the Renumber methods take it by ref, and DoWork returns the updated copy through
        /// e.Result.
        /// </summary>
        private struct WorkerParam
        {
            #region Local variable declaration
            /// <summary>
            /// First new display number, taken from the number box; cmdProcess_Click has already
            /// checked that it is at least 1.
            /// </summary>
            public long StartDocNo;
            /// <summary>
            /// Checkbox state. Only RenumberSaleDoc reads it; the checkbox starts checked for every
            /// type but is shown only for Sale.
            /// </summary>
            public bool UpdateRefNo;
            /// <summary>
            /// Number of documents dated on or after EffectDate, counted by the worker whether or
            /// not their number changes.
            /// </summary>
            public long TotalDocFound;
            /// <summary>
            /// Number of those documents whose display number actually changes, counted by the
            /// worker; reported to the user together with TotalDocFound.
            /// </summary>
            public long TotalDocUpdatable;
            /// <summary>
            /// Date-only start of the range. Documents dated on or after it are renumbered; earlier
            /// ones set the lower bound.
            /// </summary>
            public DateTime EffectDate;
            #endregion Local variable declaration
        }
        #endregion Variable Declaration

        #region Constructor and Destructor
        /// <summary>
        /// Sets up the dialog for one document type. Purchase, PurchaseReturn, Sale, SaleReturn and
        /// CashBook are accepted; any other type leaves the form disabled.
        /// </summary>
        public ReserialDocNumberDialog(DocumentType docType)
        {
            #region Local variable declaration
            UserPrivilege actPerson;
            #endregion Local variable declaration

            InitializeComponent();

            _docType = docType;

            // Each supported type sets the window title, the header logo and the table that
            // GetStartingDocNo queries.
            if (_docType == DocumentType.Purchase)
            {
                Text = "Reserial Purchase Document Number Dialog";
                this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Purchase32;
                this._sDocMainTableName = "PurchaseBill";
            }
            else if (_docType == DocumentType.PurchaseReturn)
            {
                Text = "Reserial Purchase Return Document Number Dialog";
                this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.PurchaseReturn32;
                this._sDocMainTableName = "PurchaseReturnBill";
            }
            else if (_docType == DocumentType.Sale)
            {
                Text = "Reserial Sale Document Number Dialog";
                this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Sale32;
                _sDocMainTableName = "SaleBill";

                // Only the Sale dialog shows the reference-number option and its note, which
                // matches the only Renumber method that reads UpdateRefNo.
                chkUpdateRerenceNo.Visible = true;
                lblRefNoUpdateNote.Visible = true;
            }
            else if (_docType == DocumentType.SaleReturn)
            {
                Text = "Reserial Sale Return Document Number Dialog";
                pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.SaleReturn32;
                _sDocMainTableName = "SaleReturnBill";
            }
            else if (_docType == DocumentType.CashBook)
            {
                Text = "Reserial Cash Book Document Number Dialog";
                pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.CashBook32;
                _sDocMainTableName = "CashBookDoc";
            }
            else
            {
                // For an unsupported type the error is shown and input and Start are disabled.
                // Returning here skips the admin check below, so nothing enables them again.
                Msg.ShowError("Document type " + docType.ToString() + " is not suported yet");
                gbEntryForm.Enabled = false;
                cmdProcess.Enabled = false;
                return;
            }

            // Input and Start are enabled only for admin users; other users can open the dialog
            // but cannot change anything or start it.
            actPerson = Program.CurrentUser;
            gbEntryForm.Enabled = actPerson.IsAdminUser;
            cmdProcess.Enabled = actPerson.IsAdminUser;
        }
        #endregion Constructor and Destructor

        #region Event Handling
        /// <summary>
        /// Applies the preferred font and window size, then limits the effect-date picker to the
        /// current financial year.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            SetPreferenceStyle();

            Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
            Location = FormUtil.CenterParentLocation(this);

            // The financial-year bounds come from cached company settings and become the picker's
            // MinDate and MaxDate.
            DateTime dteFirstFromDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
            DateTime dteLastFromDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
            DateTime dteFirstOfCurrMonth = DateUtil.GetFirstDate(DateTime.Today.Month, DateTime.Today.Year);

            dtpEffectFrom.MinDate = dteFirstFromDate;
            dtpEffectFrom.MaxDate = dteLastFromDate;

            // The default effect date is the first day of the current month when that day falls
            // inside the financial year. Otherwise the year's first day is used, so the default
            // always stays within the bounds set above.
            if (dteFirstOfCurrMonth >= dteFirstFromDate && dteFirstOfCurrMonth <= dteLastFromDate)
            {
                dtpEffectFrom.Value = dteFirstOfCurrMonth;
            }
            else
            {
                dtpEffectFrom.Value = dtpEffectFrom.MinDate;
            }
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // Focus starts on Generate, the usual step before Start.
            cmdGetDocNo.Select();
        }

        /// <summary>
        /// KeyPreview is set on the form, so these shortcuts work whichever control has focus.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Suppressing the key stops it from also reaching the focused control.
                e.SuppressKeyPress = true;
                cmdCancel_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control))
            {
                e.SuppressKeyPress = true;
                // Focus moves to Start before the click, as it would for a mouse click, so the
                // edited field loses focus first. The click still runs its own busy check and
                // value checks.
                cmdProcess.Focus();
                cmdProcess.PerformClick();
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while the worker runs, so RunWorkerCompleted still has an open
            // form to restore and report into. Both Escape and the Close button reach this check
            // through Close.
            if (bgwRenumberDoc.IsBusy)
            {
                Msg.ShowWarning("Please wait until the background operation completes");
                e.Cancel = true;
                return;
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Passes the closed form to FormUtil.SaveLastSizeNormalWindow, the counterpart of the
            // size lookup in Form_Load.
            FormUtil.SaveLastSizeNormalWindow(this);
        }
        #endregion Event Handling

        #region Private Function
        /// <summary>
        /// Applies the default font from PreferenceSetting to the whole form.
        /// </summary>
        private void SetPreferenceStyle()
        {
            #region Local variable declaration
            Font fntDefault;
            #endregion Local variable declaration

            fntDefault = PreferenceSetting.Default.DefaultFont;
            Font = fntDefault;
        }

        /// <summary>
        /// Returns one more than the highest display number among documents dated strictly before
        /// dteEffectFrom, or 1 when there are none. For example, if the earlier numbers go up to
        /// 57, the result is 58. The Generate suggestion and the worker's lower-bound check both
        /// use this value.
        /// </summary>
        private long GetStartingDocNo(DateTime dteEffectFrom)
        {
            using (DBH dbServer = new DBH(true))
            {
                StringBuilder sbSql;
                SqlCommand sqlCmd;

                sbSql = new StringBuilder();

                // ISNULL covers a range with no documents, where MAX returns NULL, so the result
                // becomes 0 + 1.
                sbSql.AppendLine("SELECT ISNULL(MAX(iShowID), 0) + 1 AS ShowID");
                sbSql.AppendLine("FROM ");
                // The table name is joined into the text because table names cannot be SQL
                // parameters; it comes from _sDocMainTableName.
                sbSql.AppendLine(this._sDocMainTableName);
                // The comparison is strictly before, because documents on the effect date itself
                // belong to the range being renumbered.
                sbSql.AppendLine("WHERE dteDocDate < @dteDocDate;");

                sqlCmd = new SqlCommand(sbSql.ToString());
                sqlCmd.Parameters.Add("@dteDocDate", SqlDbType.Date).Value = dteEffectFrom;

                return dbServer.ExecuteScalarLong(sqlCmd);
            }
        }
        #endregion Private Function

        #region Button Event
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Fills in a suggested first number for the chosen effect date and explains it in the
        /// label beside the box.
        /// </summary>
        private void cmdGetDocNo_Click(object sender, EventArgs e)
        {
            #region Local variable declaration
            long iStartDoc;
            string sStartDocNo;
            #endregion Local variable declaration

            try
            {
                iStartDoc = GetStartingDocNo(dtpEffectFrom.ValueASDateOnly);
                // The number is zero-padded to six digits for display, so 58 becomes "000058".
                sStartDocNo = iStartDoc.ToString("000000");
                numFirstShowDocNo.Text = sStartDocNo;
                lblStartDocShowNo.Text = string.Format("As per data effect from {0} starting document number should be {1}", this.dtpEffectFrom.ValueASDateOnly.ToString("dd-MM-yyyy"), sStartDocNo);
                // Moves focus to Start, the next step.
                cmdProcess.Select();
            }
            catch (Exception ex)
            {
                // Query errors are shown, and the dialog stays open with its fields unchanged.
                Msg.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Checks the first number, asks the user to confirm, then starts the background
        /// renumbering with input locked.
        /// </summary>
        private void cmdProcess_Click(object sender, EventArgs e)
        {
            #region Local variable declaration
            StringBuilder sbMsg;
            WorkerParam wpPara;
            DateTime dteEffFrom;
            long startDocNo;
            #endregion Local variable declaration

            try
            {
                // Stops a second run from starting, for example when F10 is pressed again while
                // the Start button is hidden.
                if (bgwRenumberDoc.IsBusy)
                {
                    return;
                }

                startDocNo = MyCore.GetLong(numFirstShowDocNo.Value);

                // Only the lower bound of 1 is checked here. The bound that depends on existing
                // data is checked again in DoWork, against a fresh query.
                if (startDocNo < 1)
                {
                    Msg.ShowWarning("First document number must be a number greater than or equal to one");
                    numFirstShowDocNo.Select();
                    return;
                }

                sbMsg = new StringBuilder();

                dteEffFrom = dtpEffectFrom.ValueASDateOnly;
                // The question is worded by date: the financial year's first day, the first day of
                // a month, or any other day given as dd-MM-yyyy.
                if (dteEffFrom == CachedCompanySetting.Default.GetFirstDateOfFinancialYear())
                {
                    sbMsg.AppendLine("Are you sure to renumber Documents");
                    sbMsg.AppendLine("starting from the beginning of the financial year?");
                }
                else if (dteEffFrom.Day == 1)
                {
                    sbMsg.AppendLine("Are you sure to renumber Documents");
                    sbMsg.AppendFormat("starting from the beginning of the month of {0} {1}? \r\n", DateUtil.GetMonthName(dteEffFrom.Month), dteEffFrom.Year);
                }
                else
                {
                    sbMsg.AppendFormat("Are you sure to renumber Documents starting from {0}? \r\n", dteEffFrom.ToString("dd-MM-yyyy"));
                }

                // Only Yes continues; No, Cancel or closing the question returns without changing
                // anything.
                if (Msg.AskQuestion(sbMsg.ToString(), MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                {
                    return;
                }

                // The wait cursor stays until RunWorkerCompleted sets the default cursor back.
                Cursor.Current = Cursors.WaitCursor;

                // The inputs are copied from the controls here on the UI thread, because DoWork
                // runs on a worker thread and must not read controls.
                wpPara = new WorkerParam();
                wpPara.StartDocNo = startDocNo;
                wpPara.UpdateRefNo = chkUpdateRerenceNo.Checked;
                wpPara.EffectDate = this.dtpEffectFrom.ValueASDateOnly;

                // Locks input and hides Start until RunWorkerCompleted restores them.
                gbEntryForm.Enabled = false;
                cmdProcess.Visible = false;
                lblProgressMsg.Visible = true;
                progBar.Visible = true;

                // From here on, the result, including any exception thrown in DoWork, arrives in
                // bgwRenumberDoc_RunWorkerCompleted.
                bgwRenumberDoc.RunWorkerAsync(wpPara);
            }
            catch (Exception err)
            {
                // Restores the form when setup fails before the worker has started.
                gbEntryForm.Enabled = true;

                Program.LogEvent(
                    err.Message.ToString(),
                    REventType.iTWarning,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                Msg.ShowError(err.Message);

                lblProgressMsg.Visible = false;
                progBar.Visible = false;
            }
        }
        #endregion Button Event

        #region Background Worker Event
        /// <summary>
        /// Runs on a worker thread. Exceptions thrown here are not caught: BackgroundWorker passes
        /// them to RunWorkerCompleted as e.Error, which is how the bound and "no document" messages
        /// reach the user. The attribute makes the debugger treat the method as non-user code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void bgwRenumberDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            #region Local variable declaration
            WorkerParam argv;
            long startCrDoc;
            #endregion Local variable declaration

            argv = (WorkerParam)e.Argument;
            // The minimum is computed again at run time instead of using the Generate value, which
            // the user may have edited or never asked for.
            startCrDoc = GetStartingDocNo(argv.EffectDate);

            // A first number below the minimum would reuse numbers that earlier documents already
            // hold. For example, if earlier numbers go up to 57, a first number of 50 is rejected
            // and 58 or higher passes.
            if (argv.StartDocNo < startCrDoc)
            {
                throw new Exception("First document number effecting from " + argv.EffectDate.ToString("dd/MM/yyyy") +
                    "\r\nmust be " + startCrDoc + " or higher");
            }

            // Each type has its own method because the tables and the linked transaction tables
            // differ. argv is passed by ref so the counts the method sets come back here.
            if (_docType == DocumentType.Sale)
            {
                RenumberSaleDoc(ref argv);
            }
            else if (_docType == DocumentType.SaleReturn)
            {
                RenumberSaleReturnDoc(ref argv);
            }
            else if (_docType == DocumentType.Purchase)
            {
                RenumberPurchaseDoc(ref argv);
            }
            else if (_docType == DocumentType.PurchaseReturn)
            {
                RenumberPurchaseReturnDoc(ref argv);
            }
            else if (_docType == DocumentType.CashBook)
            {
                RenumberCashBookDoc(ref argv);
            }
            else
            {
                throw new Exception("The document of type " + _docType.ToString() + " cannot be renumbered");
            }


            //Return value
            e.Result = argv;
        }

        /// <summary>
        /// Renumbers CashBookDoc display numbers from EffectDate inside one transaction and copies
        /// the new numbers into LedgerTransaction rows of type CashBook. Unlike the other Renumber
        /// methods, it updates no ItemTransaction rows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void RenumberCashBookDoc(ref WorkerParam wp)
        {
            #region Local variable declaration
            SqlTransaction sqlTran = null;
            DBH dbServer = null;
            SqlCommand cmdSql;
            SqlConnection sqlConn;
            string sSql;
            object oTemp;
            StringBuilder sbSql;
            string sBuffTable;
            #endregion Local variable declaration

            try
            {
                // The connection and the transaction both come from one DBH, so every command
                // below runs in the same transaction.
                dbServer = new DBH(true);
                sqlConn = dbServer.GetConnection();
                sqlTran = sqlConn.BeginTransaction();

                cmdSql = new SqlCommand();
                cmdSql.Transaction = sqlTran;
                cmdSql.Connection = sqlConn;
                // One parameter serves every command below, because the same command object is
                // reused with new text each time.
                cmdSql.Parameters.Add("@dteDocDate", SqlDbType.Date).Value = wp.EffectDate;

                sSql = "SELECT COUNT(*) FROM CashBookDoc WHERE dteDocDate >= @dteDocDate;";
                cmdSql.CommandText = sSql;

                // Counts every document in the range, whether or not its number will change.
                oTemp = cmdSql.ExecuteScalar();
                wp.TotalDocFound = MyCore.GetLong(oTemp);

                // A range with no documents is treated as an error; the transaction is rolled back
                // and the message is shown to the user.
                if (wp.TotalDocFound < 1)
                {
                    throw new Exception("No Cash Book Document found on or after " + wp.EffectDate.ToString("dd-MM-yyyy"));
                }

                // Global temporary table with a suffix from RUtility.GetRandomAlphaString, so
                // separate runs use different names. The server keeps it while this connection's
                // session lasts.
                sBuffTable = "##DocNoBuff_" + RUtility.GetRandomAlphaString(10);

                sbSql = new StringBuilder();
                sbSql.AppendFormat("SELECT * INTO {0}\r\n", sBuffTable);
                sbSql.AppendLine("FROM(");
                // New numbers follow date order, with ties broken by iDocNo, and are offset so the
                // first row gets StartDocNo. For example, with StartDocNo 101 and three documents,
                // ROW_NUMBER gives 1, 2, 3, and adding 100 gives 101, 102, 103.
                sbSql.AppendFormat(" SELECT iDocNo, iShowID, ((ROW_NUMBER() OVER (ORDER BY dtedocDate, iDocNo)) + {0}) AS iNewNo\r\n", wp.StartDocNo - 1);
                sbSql.AppendLine(" FROM CashBookDoc");
                sbSql.AppendLine(" WHERE dteDocDate >= @dteDocDate");
                sbSql.AppendLine(") InnerTable");
                // Keeps only documents whose number changes, so the later updates touch only those
                // rows; a row that already holds its new number stays out of the buffer.
                sbSql.AppendLine("WHERE iShowID <> iNewNo");

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sSql = "SELECT COUNT(*) FROM " + sBuffTable;
                cmdSql.CommandText = sSql;

                oTemp = cmdSql.ExecuteScalar();
                wp.TotalDocUpdatable = MyCore.GetLong(oTemp);

                // When every document already has its target number there is nothing to do, and
                // this is reported as an error rather than as an empty success.
                if (wp.TotalDocUpdatable < 1)
                {
                    throw new Exception("No applicable Cash Book Document found on or after " + wp.EffectDate.ToString("dd-MM-yyyy"));
                }

                // Setting Length to zero clears the builder so it can hold the next statement.
                sbSql.Length = 0;
                // Rows are matched on iDocNo, which renumbering leaves unchanged, so the buffer
                // and the table stay linked.
                sbSql.AppendLine("UPDATE CashBookDoc");
                sbSql.AppendLine("SET iShowID = TmpBuffTlb.iNewNo");
                sbSql.AppendLine("FROM CashBookDoc");
                sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON CashBookDoc.iDocNo = TmpBuffTlb.iDocNo\r\n", sBuffTable);

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sbSql.Length = 0;
                // Ledger rows are linked to documents by iDocIDRef and filtered by type name,
                // because the table also holds rows of other types. The new numbers come from the
                // buffer, so this step does not depend on the update before it.
                sbSql.AppendLine("UPDATE Trn");
                sbSql.AppendLine("SET iShowDocID = TmpBuffTlb.iNewNo");
                sbSql.AppendLine("FROM LedgerTransaction AS Trn");
                sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON Trn.iDocIDRef = TmpBuffTlb.iDocNo\r\n", sBuffTable);
                // The enum's ToString name is written into the statement as a literal, so it must
                // match the vDocType text stored in the table.
                sbSql.AppendFormat("WHERE (Trn.vDocType = N'{0}')", DocumentType.CashBook);

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                // Clearing sqlTran after the commit tells the finally block there is nothing to
                // roll back.
                sqlTran.Commit();
                sqlTran = null;
            }
            finally
            {
                // sqlTran is still set here only when a step threw before the commit. The rollback
                // undoes every update, and a failing rollback is ignored so the first exception
                // reaches RunWorkerCompleted.
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch
                {
                }
                sqlTran = null;

                // Releases the DBH that supplied the connection.
                dbServer.Dispose();
            }
        }

        /// <summary>
        /// Follows the same steps as RenumberCashBookDoc on SaleReturnBill, but updates both
        /// ItemTransaction and LedgerTransaction rows of type SaleReturn from the buffer.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void RenumberSaleReturnDoc(ref WorkerParam wp)
        {
            #region Local variable declaration
            SqlTransaction sqlTran = null;
            DBH dbServer = null;
            SqlCommand cmdSql;
            SqlConnection sqlConn;
            string sSql;
            object oTemp;
            StringBuilder sbSql;
            string sBuffTable;
            #endregion Local variable declaration

            try
            {
                dbServer = new DBH(true);
                sqlConn = dbServer.GetConnection();
                sqlTran = sqlConn.BeginTransaction();

                cmdSql = new SqlCommand();
                cmdSql.Transaction = sqlTran;
                cmdSql.Connection = sqlConn;
                cmdSql.Parameters.Add("@dteDocDate", SqlDbType.Date).Value = wp.EffectDate;

                sSql = "SELECT COUNT(*) FROM SaleReturnBill WHERE dteDocDate >= @dteDocDate;";
                cmdSql.CommandText = sSql;

                oTemp = cmdSql.ExecuteScalar();
                wp.TotalDocFound = MyCore.GetLong(oTemp);

                if (wp.TotalDocFound < 1)
                {
                    throw new Exception("No Sale Return Document found on or after " + wp.EffectDate.ToString("dd-MM-yyyy"));
                }

                sBuffTable = "##DocNoBuff_" + RUtility.GetRandomAlphaString(10);

                sbSql = new StringBuilder();
                sbSql.AppendFormat("SELECT * INTO {0}\r\n", sBuffTable);
                sbSql.AppendLine("FROM(");
                // Uses the same ordering and offset as the other Renumber methods: position in
                // date-then-iDocNo order plus StartDocNo - 1.
                sbSql.AppendFormat(" SELECT iDocNo, iShowID, ((ROW_NUMBER() OVER (ORDER BY dtedocDate, iDocNo)) + {0}) AS iNewNo\r\n", wp.StartDocNo - 1);
                sbSql.AppendLine(" FROM SaleReturnBill");
                sbSql.AppendLine(" WHERE dteDocDate >= @dteDocDate");
                sbSql.AppendLine(") InnerTable");
                sbSql.AppendLine("WHERE iShowID <> iNewNo");

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sSql = "SELECT COUNT(*) FROM " + sBuffTable;
                cmdSql.CommandText = sSql;

                oTemp = cmdSql.ExecuteScalar();
                wp.TotalDocUpdatable = MyCore.GetLong(oTemp);

                if (wp.TotalDocUpdatable < 1)
                {
                    throw new Exception("No applicable Sale Return Document found on or after " + wp.EffectDate.ToString("dd-MM-yyyy"));
                }

                sbSql.Length = 0;
                sbSql.AppendLine("UPDATE SaleReturnBill");
                sbSql.AppendLine("SET iShowID = TmpBuffTlb.iNewNo");
                sbSql.AppendLine("FROM SaleReturnBill");
                sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON SaleReturnBill.iDocNo = TmpBuffTlb.iDocNo\r\n", sBuffTable);

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sbSql.Length = 0;
                sbSql.AppendLine("UPDATE Trn");
                sbSql.AppendLine("SET iShowDocID = TmpBuffTlb.iNewNo");
                // Item rows receive the new number as iShowDocID. They are linked through
                // iDocIDRef and limited to SaleReturn rows.
                sbSql.AppendLine("FROM ItemTransaction AS Trn");
                sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON Trn.iDocIDRef = TmpBuffTlb.iDocNo\r\n", sBuffTable);
                sbSql.AppendFormat("WHERE (Trn.vDocType = N'{0}')", DocumentType.SaleReturn);

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sbSql.Length = 0;
                sbSql.AppendLine("UPDATE Trn");
                sbSql.AppendLine("SET iShowDocID = TmpBuffTlb.iNewNo");
                sbSql.AppendLine("FROM LedgerTransaction AS Trn");
                sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON Trn.iDocIDRef = TmpBuffTlb.iDocNo\r\n", sBuffTable);
                sbSql.AppendFormat("WHERE (Trn.vDocType = N'{0}')", DocumentType.SaleReturn);

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                // Nothing is committed until the document table and both transaction tables have
                // been updated.
                sqlTran.Commit();
                sqlTran = null;
            }
            finally
            {
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch
                {
                }
                sqlTran = null;

                dbServer.Dispose();
            }
        }

        /// <summary>
        /// Renumbers SaleBill like the other Renumber methods. When UpdateRefNo is set, it also
        /// fills empty reference numbers, and then it updates ItemTransaction and LedgerTransaction
        /// rows of type Sale.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void RenumberSaleDoc(ref WorkerParam wp)
        {
            #region Local variable declaration
            SqlTransaction sqlTran = null;
            DBH dbServer = null;
            SqlCommand cmdSql;
            SqlConnection sqlConn;
            string sSql;
            object oTemp;
            StringBuilder sbSql;
            string sBuffTable;
            #endregion Local variable declaration

            try
            {
                dbServer = new DBH(true);
                sqlConn = dbServer.GetConnection();
                sqlTran = sqlConn.BeginTransaction();

                cmdSql = new SqlCommand();
                cmdSql.Transaction = sqlTran;
                cmdSql.Connection = sqlConn;
                cmdSql.Parameters.Add("@dteDocDate", SqlDbType.Date).Value = wp.EffectDate;

                sSql = "SELECT COUNT(*) FROM SaleBill WHERE dteDocDate >= @dteDocDate;";
                cmdSql.CommandText = sSql;

                oTemp = cmdSql.ExecuteScalar();
                wp.TotalDocFound = MyCore.GetLong(oTemp);

                if (wp.TotalDocFound < 1)
                {
                    throw new Exception("No Sale Document found on or after " + wp.EffectDate.ToString("dd-MM-yyyy"));
                }

                sBuffTable = "##DocNoBuff_" + RUtility.GetRandomAlphaString(10);

                sbSql = new StringBuilder();
                sbSql.AppendFormat("SELECT * INTO {0}\r\n", sBuffTable);
                sbSql.AppendLine("FROM(");
                sbSql.AppendFormat(" SELECT iDocNo, iShowID, ((ROW_NUMBER() OVER (ORDER BY dtedocDate, iDocNo)) + {0}) AS iNewNo\r\n", wp.StartDocNo - 1);
                sbSql.AppendLine(" FROM SaleBill");
                sbSql.AppendLine(" WHERE dteDocDate >= @dteDocDate");
                sbSql.AppendLine(") InnerTable");
                // Leaving out documents that are already numbered correctly also limits the
                // reference-number step below to documents that change.
                sbSql.AppendLine("WHERE iShowID <> iNewNo");

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sSql = "SELECT COUNT(*) FROM " + sBuffTable;
                cmdSql.CommandText = sSql;

                oTemp = cmdSql.ExecuteScalar();
                wp.TotalDocUpdatable = MyCore.GetLong(oTemp);

                if (wp.TotalDocUpdatable < 1)
                {
                    throw new Exception("No applicable Sale Document found on or after " + wp.EffectDate.ToString("dd-MM-yyyy"));
                }

                sbSql.Length = 0;
                sbSql.AppendLine("UPDATE SaleBill");
                sbSql.AppendLine("SET iShowID = TmpBuffTlb.iNewNo");
                sbSql.AppendLine("FROM SaleBill");
                sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON SaleBill.iDocNo = TmpBuffTlb.iDocNo\r\n", sBuffTable);

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();


                // Reference numbers are written only for documents in the buffer, and only where
                // vRefNo is NULL or has zero length, so an existing reference is not overwritten.
                if (wp.UpdateRefNo)
                {
                    sbSql.Length = 0;
                    sbSql.AppendLine("UPDATE SaleBill");
                    // The value is the buffer's iShowID, which is the number from before this
                    // run's update, padded to six digits. For example, 42 gives '0000042', and its
                    // right six characters are '000042'.
                    sbSql.AppendLine("SET vRefNo = RIGHT('00000' + CONVERT(NVARCHAR, TmpBuffTlb.iShowID), 6)");
                    sbSql.AppendLine("FROM SaleBill");
                    sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON SaleBill.iDocNo = TmpBuffTlb.iDocNo\r\n", sBuffTable);
                    sbSql.AppendLine("WHERE (vRefNo IS NULL) OR (LEN(vRefNo) = 0)");

                    sSql = sbSql.ToString();
                    cmdSql.CommandText = sSql;
                    cmdSql.ExecuteNonQuery();
                }

                sbSql.Length = 0;
                sbSql.AppendLine("UPDATE Trn");
                sbSql.AppendLine("SET iShowDocID = TmpBuffTlb.iNewNo");
                sbSql.AppendLine("FROM ItemTransaction AS Trn");
                sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON Trn.iDocIDRef = TmpBuffTlb.iDocNo\r\n", sBuffTable);
                sbSql.AppendFormat("WHERE (Trn.vDocType = N'{0}')", DocumentType.Sale);

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sbSql.Length = 0;
                sbSql.AppendLine("UPDATE Trn");
                sbSql.AppendLine("SET iShowDocID = TmpBuffTlb.iNewNo");
                sbSql.AppendLine("FROM LedgerTransaction AS Trn");
                sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON Trn.iDocIDRef = TmpBuffTlb.iDocNo\r\n", sBuffTable);
                sbSql.AppendFormat("WHERE (Trn.vDocType = N'{0}')", DocumentType.Sale);

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sqlTran.Commit();
                sqlTran = null;
            }
            finally
            {
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch
                {
                }
                sqlTran = null;

                dbServer.Dispose();
            }
        }

        /// <summary>
        /// Purchase counterpart of the other Renumber methods: works on PurchaseBill and updates
        /// ItemTransaction and LedgerTransaction rows of type Purchase.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void RenumberPurchaseDoc(ref WorkerParam wp)
        {
            #region Local variable declaration
            SqlTransaction sqlTran = null;
            DBH dbServer = null;
            SqlCommand cmdSql;
            SqlConnection sqlConn;
            string sSql;
            object oTemp;
            StringBuilder sbSql;
            string sBuffTable;
            #endregion Local variable declaration

            try
            {
                dbServer = new DBH(true);
                sqlConn = dbServer.GetConnection();
                sqlTran = sqlConn.BeginTransaction();

                cmdSql = new SqlCommand();
                cmdSql.Transaction = sqlTran;
                cmdSql.Connection = sqlConn;
                cmdSql.Parameters.Add("@dteDocDate", SqlDbType.Date).Value = wp.EffectDate;

                sSql = "SELECT COUNT(*) FROM PurchaseBill WHERE dteDocDate >= @dteDocDate;";
                cmdSql.CommandText = sSql;

                oTemp = cmdSql.ExecuteScalar();
                wp.TotalDocFound = MyCore.GetLong(oTemp);

                if (wp.TotalDocFound < 1)
                {
                    throw new Exception("No Purchase Document found on or after " + wp.EffectDate.ToString("dd-MM-yyyy"));
                }

                // Each run draws a new buffer name; only the statements of this method read the
                // buffer.
                sBuffTable = "##DocNoBuff_" + RUtility.GetRandomAlphaString(10);

                sbSql = new StringBuilder();
                sbSql.AppendFormat("SELECT * INTO {0}\r\n", sBuffTable);
                sbSql.AppendLine("FROM(");
                sbSql.AppendFormat(" SELECT iDocNo, iShowID, ((ROW_NUMBER() OVER (ORDER BY dtedocDate, iDocNo)) + {0}) AS iNewNo\r\n", wp.StartDocNo - 1);
                sbSql.AppendLine(" FROM PurchaseBill");
                sbSql.AppendLine(" WHERE dteDocDate >= @dteDocDate");
                sbSql.AppendLine(") InnerTable");
                sbSql.AppendLine("WHERE iShowID <> iNewNo");

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sSql = "SELECT COUNT(*) FROM " + sBuffTable;
                cmdSql.CommandText = sSql;

                oTemp = cmdSql.ExecuteScalar();
                wp.TotalDocUpdatable = MyCore.GetLong(oTemp);

                if (wp.TotalDocUpdatable < 1)
                {
                    // Reached when the range is not empty but every document already holds its
                    // target number.
                    throw new Exception("No applicable Purchase Document found on or after " + wp.EffectDate.ToString("dd-MM-yyyy"));
                }

                sbSql.Length = 0;
                sbSql.AppendLine("UPDATE PurchaseBill");
                sbSql.AppendLine("SET iShowID = TmpBuffTlb.iNewNo");
                sbSql.AppendLine("FROM PurchaseBill");
                sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON PurchaseBill.iDocNo = TmpBuffTlb.iDocNo\r\n", sBuffTable);

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sbSql.Length = 0;
                sbSql.AppendLine("UPDATE Trn");
                sbSql.AppendLine("SET iShowDocID = TmpBuffTlb.iNewNo");
                sbSql.AppendLine("FROM ItemTransaction AS Trn");
                sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON Trn.iDocIDRef = TmpBuffTlb.iDocNo\r\n", sBuffTable);
                // Without the type filter, item rows of other document types that share an
                // iDocIDRef value would also be renumbered.
                sbSql.AppendFormat("WHERE (Trn.vDocType = N'{0}')", DocumentType.Purchase);

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sbSql.Length = 0;
                sbSql.AppendLine("UPDATE Trn");
                sbSql.AppendLine("SET iShowDocID = TmpBuffTlb.iNewNo");
                sbSql.AppendLine("FROM LedgerTransaction AS Trn");
                sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON Trn.iDocIDRef = TmpBuffTlb.iDocNo\r\n", sBuffTable);
                sbSql.AppendFormat("WHERE (Trn.vDocType = N'{0}')", DocumentType.Purchase);

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sqlTran.Commit();
                sqlTran = null;
            }
            finally
            {
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch
                {
                }
                sqlTran = null;

                dbServer.Dispose();
            }
        }

        /// <summary>
        /// Purchase-return counterpart: works on PurchaseReturnBill and updates ItemTransaction and
        /// LedgerTransaction rows of type PurchaseReturn.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void RenumberPurchaseReturnDoc(ref WorkerParam wp)
        {
            #region Local variable declaration
            SqlTransaction sqlTran = null;
            DBH dbServer = null;
            SqlCommand cmdSql;
            SqlConnection sqlConn;
            string sSql;
            object oTemp;
            StringBuilder sbSql;
            string sBuffTable;
            #endregion Local variable declaration

            try
            {
                dbServer = new DBH(true);
                sqlConn = dbServer.GetConnection();
                sqlTran = sqlConn.BeginTransaction();

                cmdSql = new SqlCommand();
                cmdSql.Transaction = sqlTran;
                cmdSql.Connection = sqlConn;
                cmdSql.Parameters.Add("@dteDocDate", SqlDbType.Date).Value = wp.EffectDate;

                sSql = "SELECT COUNT(*) FROM PurchaseReturnBill WHERE dteDocDate >= @dteDocDate;";
                cmdSql.CommandText = sSql;

                oTemp = cmdSql.ExecuteScalar();
                wp.TotalDocFound = MyCore.GetLong(oTemp);

                if (wp.TotalDocFound < 1)
                {
                    throw new Exception("No Purchase Return Document found on or after " + wp.EffectDate.ToString("dd-MM-yyyy"));
                }

                sBuffTable = "##DocNoBuff_" + RUtility.GetRandomAlphaString(10);

                sbSql = new StringBuilder();
                sbSql.AppendFormat("SELECT * INTO {0}\r\n", sBuffTable);
                sbSql.AppendLine("FROM(");
                // The offset is StartDocNo - 1, so the earliest document in the range receives
                // exactly StartDocNo.
                sbSql.AppendFormat(" SELECT iDocNo, iShowID, ((ROW_NUMBER() OVER (ORDER BY dtedocDate, iDocNo)) + {0}) AS iNewNo\r\n", wp.StartDocNo - 1);
                sbSql.AppendLine(" FROM PurchaseReturnBill");
                sbSql.AppendLine(" WHERE dteDocDate >= @dteDocDate");
                sbSql.AppendLine(") InnerTable");
                sbSql.AppendLine("WHERE iShowID <> iNewNo");

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sSql = "SELECT COUNT(*) FROM " + sBuffTable;
                cmdSql.CommandText = sSql;

                oTemp = cmdSql.ExecuteScalar();
                wp.TotalDocUpdatable = MyCore.GetLong(oTemp);

                if (wp.TotalDocUpdatable < 1)
                {
                    throw new Exception("No applicable Purchase Return Document found on or after " + wp.EffectDate.ToString("dd-MM-yyyy"));
                }

                sbSql.Length = 0;
                sbSql.AppendLine("UPDATE PurchaseReturnBill");
                sbSql.AppendLine("SET iShowID = TmpBuffTlb.iNewNo");
                sbSql.AppendLine("FROM PurchaseReturnBill");
                sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON PurchaseReturnBill.iDocNo = TmpBuffTlb.iDocNo\r\n", sBuffTable);

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sbSql.Length = 0;
                sbSql.AppendLine("UPDATE Trn");
                sbSql.AppendLine("SET iShowDocID = TmpBuffTlb.iNewNo");
                sbSql.AppendLine("FROM ItemTransaction AS Trn");
                sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON Trn.iDocIDRef = TmpBuffTlb.iDocNo\r\n", sBuffTable);
                sbSql.AppendFormat("WHERE (Trn.vDocType = N'{0}')", DocumentType.PurchaseReturn);

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                sbSql.Length = 0;
                sbSql.AppendLine("UPDATE Trn");
                sbSql.AppendLine("SET iShowDocID = TmpBuffTlb.iNewNo");
                sbSql.AppendLine("FROM LedgerTransaction AS Trn");
                sbSql.AppendFormat("INNER JOIN {0} AS TmpBuffTlb ON Trn.iDocIDRef = TmpBuffTlb.iDocNo\r\n", sBuffTable);
                sbSql.AppendFormat("WHERE (Trn.vDocType = N'{0}')", DocumentType.PurchaseReturn);

                sSql = sbSql.ToString();
                cmdSql.CommandText = sSql;
                cmdSql.ExecuteNonQuery();

                // Commits the document and transaction updates together.
                sqlTran.Commit();
                sqlTran = null;
            }
            finally
            {
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch
                {
                }
                sqlTran = null;

                dbServer.Dispose();
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, whether it threw or finished. It restores the
        /// form first and then reports the outcome.
        /// </summary>
        private void bgwRenumberDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            #region Local variable declaration
            WorkerParam argv;
            StringBuilder sbErr;
            #endregion Local variable declaration

            // Resets the wait cursor that cmdProcess_Click set.
            Cursor.Current = Cursors.Default;

            lblProgressMsg.Visible = false;
            progBar.Visible = false;

            gbEntryForm.Enabled = true;
            cmdProcess.Visible = true;

            // e.Error holds any exception thrown in DoWork or a Renumber method; by this point the
            // Renumber method's finally block has already rolled back its transaction.
            if (e.Error != null)
            {
                sbErr = new StringBuilder(e.Error.Message);

                // The dialog shows only the outer message. The inner message, when there is one,
                // is appended afterwards and goes only to the log.
                Msg.ShowError(sbErr.ToString());

                if (e.Error.InnerException != null)
                {
                    sbErr.AppendLine();
                    sbErr.AppendLine(e.Error.InnerException.Message);
                }

                Program.LogEvent(
                    sbErr.ToString(),
                    REventType.iTWarning,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                cmdProcess.Select();
            }
            else
            {
                // e.Result is read only when there is no error, because reading it throws when
                // e.Error is set.
                argv = (WorkerParam)e.Result;
                // For example, "3 of 10 Documents renumbered" means ten documents were in the
                // range and three needed a new number.
                Msg.ShowInfo(string.Format("{0} of {1} Documents renumbered", argv.TotalDocUpdatable, argv.TotalDocFound));
                cmdCancel.Select();
            }
        }
        #endregion Background Worker Event

    }
}
