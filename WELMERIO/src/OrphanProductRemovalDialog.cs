/*
 * Deletes every product that has no rows in the opening, transaction, purchase order or sale order
 * tables, running the deletes on a background worker so the dialog stays responsive. Start, F10 or
 * Ctrl+S shows the progress label and marquee bar, hides the Start button and launches bgwProcess.
 * The worker copies the qualifying item codes into a temp table, deletes their rows from each
 * dependent table and then from Items, all inside one SQL transaction, and posts each step's row
 * count as text. The completion handler restores the UI and reports either the error or the number
 * of items removed, and closing is refused while the worker runs.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    public partial class OrphanProductRemovalDialog : FormExtended
    {
        public OrphanProductRemovalDialog()
        {
            InitializeComponent();

            // Only admin users can use the dialog; for anyone else the entry group and Start stay
            // disabled and only Cancel works.
            UserPrivilege privilege = Program.CurrentUser;
            gbEntryForm.Enabled = privilege.IsAdminUser;
            cmdProcess.Enabled = privilege.IsAdminUser;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // The preference font is applied before sizing, then the form takes its last saved
            // size (or 80 percent of the parent) and is centred on the parent.
            SetPreferenceStyle();

            //set the form size
            this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
            this.Location = FormUtil.CenterParentLocation(this);
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            cmdProcess.Select();
        }

        /// <summary>
        /// Works because KeyPreview is set, so keys reach the form before the focused control;
        /// SuppressKeyPress stops the key from also reaching that control.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                cmdCancel.PerformClick();
            }
            else if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control))
            {
                e.SuppressKeyPress = true;
                // Start is focused before being clicked, so the shortcut behaves like a mouse
                // click on the button.
                cmdProcess.Focus();
                cmdProcess.PerformClick();
            }
        }

        /// <summary>
        /// Covers every close path (Cancel, Escape, title bar): while the worker is busy the close
        /// is cancelled, so the form cannot go away in the middle of the transaction.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bgwProcess.IsBusy)
            {
                Msg.ShowWarning("Please wait until the background operation completes");
                e.Cancel = true;
                return;
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stores the window size that Form_Load reads back the next time the dialog opens.
            FormUtil.SaveLastSizeNormalWindow(this);
        }

        #region Set Preference

        private void SetPreferenceStyle()
        {
            PreferenceSetting preference = PreferenceSetting.Default;

            Font baseFont = preference.DefaultFont;
            this.Font = baseFont;

            // The info label gets a bold font three points larger than the base font, e.g. 8.25
            // becomes 11.25.
            Font boldFont = new Font(baseFont.FontFamily, baseFont.Size + 3, FontStyle.Bold);
            lblInfo.Font = boldFont;
        }

        #endregion

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            // A second RunWorkerAsync on a busy worker would throw, so repeat clicks or shortcuts
            // during a run are ignored here.
            if (bgwProcess.IsBusy)
                return;

            lblProgressMsg.Visible = true;
            progBar.Visible = true;

            // Start stays hidden for the rest of the run and is shown again only if the run fails.
            cmdProcess.Visible = false;
            bgwProcess.RunWorkerAsync();
        }

        [DebuggerNonUserCode]
        private void bgwProcess_DoWork(object sender, DoWorkEventArgs e)
        {
            DBH dbh = null;
            SqlTransaction transaction = null;

            try
            {
                dbh = new DBH(true);

                SqlConnection conn = dbh.GetConnection();
                // Every statement below runs on this one connection and transaction, so a failure
                // at any step rolls back all deletes made so far.
                transaction = conn.BeginTransaction();

                SqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                cmd.Transaction = transaction;
                // 1000 seconds, allowing for long deletes on large tables.
                cmd.CommandTimeout = 1000;

                StringBuilder builder = new StringBuilder();

                bgwProcess.ReportProgress(0, "Generating list of product to delete...");
                // SELECT INTO creates the session temp table #DEL_PROD, which only this connection
                // can see; ExecuteNonQuery returns the number of rows inserted, i.e. how many
                // products qualify.
                builder.AppendLine("SELECT iItemCode");
                builder.AppendLine("INTO #DEL_PROD");
                builder.AppendLine("FROM Items");
                builder.AppendLine("WHERE iItemCode NOT IN");
                builder.AppendLine("(");
                builder.AppendLine("    SELECT iItemCode");
                builder.AppendLine("    FROM ItemOpening");
                builder.AppendLine(")");
                builder.AppendLine("      AND iItemCode NOT IN");
                builder.AppendLine("(");
                builder.AppendLine("    SELECT iItemCode");
                builder.AppendLine("    FROM ItemTransaction");
                builder.AppendLine(")");
                builder.AppendLine("      AND iItemCode NOT IN");
                builder.AppendLine("(");
                builder.AppendLine("    SELECT iItemCode");
                builder.AppendLine("    FROM PurchaseOrderItems");
                builder.AppendLine(")");
                builder.AppendLine("      AND iItemCode NOT IN");
                builder.AppendLine("(");
                builder.AppendLine("    SELECT iItemCode");
                builder.AppendLine("    FROM SaleOrderItems");
                builder.AppendLine(");");

                string cmdTxt = builder.ToString();
                cmd.CommandText = cmdTxt;
                int rows = cmd.ExecuteNonQuery();
                bgwProcess.ReportProgress(0, string.Format("{0} Product found to delete.", rows));

                // Throwing here goes through the finally block (rollback, nothing deleted yet) and
                // reaches RunWorkerCompleted as e.Error, which shows this message as an error and
                // brings back Start.
                if (rows == 0)
                    throw new Exception("No orphan product found to remove");

                // Setting Length to 0 empties the builder for reuse; each block below deletes the
                // matching rows of one table by joining it to #DEL_PROD.
                builder.Length = 0;
                // Dependent tables are cleared before Items, so if any of them references Items
                // through a foreign key, the final Items delete is not blocked.
                builder.AppendLine("DELETE FROM ItemsTempleteData");
                builder.AppendLine("FROM ItemsTempleteData");
                builder.AppendLine("INNER JOIN #DEL_PROD ON ItemsTempleteData.iItemCode = #DEL_PROD.iItemCode;");
                cmdTxt = builder.ToString();
                cmd.CommandText = cmdTxt;
                rows = cmd.ExecuteNonQuery();
                bgwProcess.ReportProgress(0, string.Format("{0} Item Template Data Removed.", rows));

                builder.Length = 0;
                builder.AppendLine("DELETE FROM ItemTransactionDeleted");
                builder.AppendLine("FROM ItemTransactionDeleted");
                builder.AppendLine("INNER JOIN #DEL_PROD ON ItemTransactionDeleted.iItemCode = #DEL_PROD.iItemCode;");
                cmdTxt = builder.ToString();
                cmd.CommandText = cmdTxt;
                rows = cmd.ExecuteNonQuery();
                bgwProcess.ReportProgress(0, string.Format("{0} Deleted Item Transaction Removed.", rows));

                builder.Length = 0;
                builder.AppendLine("DELETE FROM ProductionFormula");
                builder.AppendLine("FROM ProductionFormula");
                builder.AppendLine("INNER JOIN #DEL_PROD ON ProductionFormula.iItemCode = #DEL_PROD.iItemCode;");
                cmdTxt = builder.ToString();
                cmd.CommandText = cmdTxt;
                rows = cmd.ExecuteNonQuery();
                bgwProcess.ReportProgress(0, string.Format("{0} Production Fourmula Removed.", rows));

                builder.Length = 0;
                builder.AppendLine("DELETE FROM PurchaseDiscountMaster");
                builder.AppendLine("FROM PurchaseDiscountMaster");
                builder.AppendLine("INNER JOIN #DEL_PROD ON PurchaseDiscountMaster.iItemCode = #DEL_PROD.iItemCode;");
                cmdTxt = builder.ToString();
                cmd.CommandText = cmdTxt;
                rows = cmd.ExecuteNonQuery();
                bgwProcess.ReportProgress(0, string.Format("{0} Purchase Discount Master Removed.", rows));

                builder.Length = 0;
                builder.AppendLine("DELETE FROM PurchaseRateMaster");
                builder.AppendLine("FROM PurchaseRateMaster");
                builder.AppendLine("INNER JOIN #DEL_PROD ON PurchaseRateMaster.iItemCode = #DEL_PROD.iItemCode;");
                cmdTxt = builder.ToString();
                cmd.CommandText = cmdTxt;
                rows = cmd.ExecuteNonQuery();
                bgwProcess.ReportProgress(0, string.Format("{0} Purchase Rate Master Removed.", rows));

                builder.Length = 0;
                builder.AppendLine("DELETE FROM PurchaseTaxMaster");
                builder.AppendLine("FROM PurchaseTaxMaster");
                builder.AppendLine("INNER JOIN #DEL_PROD ON PurchaseTaxMaster.iItemCode = #DEL_PROD.iItemCode;");
                cmdTxt = builder.ToString();
                cmd.CommandText = cmdTxt;
                rows = cmd.ExecuteNonQuery();
                bgwProcess.ReportProgress(0, string.Format("{0} Purchase Tax Master Removed.", rows));

                builder.Length = 0;
                builder.AppendLine("DELETE FROM SaleDiscountMaster");
                builder.AppendLine("FROM SaleDiscountMaster");
                builder.AppendLine("INNER JOIN #DEL_PROD ON SaleDiscountMaster.iItemCode = #DEL_PROD.iItemCode;");
                cmdTxt = builder.ToString();
                cmd.CommandText = cmdTxt;
                rows = cmd.ExecuteNonQuery();
                bgwProcess.ReportProgress(0, string.Format("{0} Sale Discount Master Removed.", rows));

                builder.Length = 0;
                builder.AppendLine("DELETE FROM SaleDiscountScheme");
                builder.AppendLine("FROM SaleDiscountScheme");
                builder.AppendLine("INNER JOIN #DEL_PROD ON SaleDiscountScheme.iItemCode = #DEL_PROD.iItemCode;");
                cmdTxt = builder.ToString();
                cmd.CommandText = cmdTxt;
                rows = cmd.ExecuteNonQuery();
                bgwProcess.ReportProgress(0, string.Format("{0} Sale Discount Scheme Removed.", rows));

                builder.Length = 0;
                builder.AppendLine("DELETE FROM SalePromotionScheme");
                builder.AppendLine("FROM SalePromotionScheme");
                builder.AppendLine("INNER JOIN #DEL_PROD ON SalePromotionScheme.iItemCode = #DEL_PROD.iItemCode;");
                cmdTxt = builder.ToString();
                cmd.CommandText = cmdTxt;
                rows = cmd.ExecuteNonQuery();
                bgwProcess.ReportProgress(0, string.Format("{0} Sale Promotion Scheme Removed.", rows));

                builder.Length = 0;
                builder.AppendLine("DELETE FROM SaleRateMaster");
                builder.AppendLine("FROM SaleRateMaster");
                builder.AppendLine("INNER JOIN #DEL_PROD ON SaleRateMaster.iItemCode = #DEL_PROD.iItemCode;");
                cmdTxt = builder.ToString();
                cmd.CommandText = cmdTxt;
                rows = cmd.ExecuteNonQuery();
                bgwProcess.ReportProgress(0, string.Format("{0} Sale Rate Master Removed.", rows));

                builder.Length = 0;
                builder.AppendLine("DELETE FROM SaleTaxMaster");
                builder.AppendLine("FROM SaleTaxMaster");
                builder.AppendLine("INNER JOIN #DEL_PROD ON SaleTaxMaster.iItemCode = #DEL_PROD.iItemCode;");
                cmdTxt = builder.ToString();
                cmd.CommandText = cmdTxt;
                rows = cmd.ExecuteNonQuery();
                bgwProcess.ReportProgress(0, string.Format("{0} Sale Tax Master Removed.", rows));

                builder.Length = 0;
                // Items is deleted last; this statement's row count is the last value held by rows
                // and becomes the worker's result.
                builder.AppendLine("DELETE FROM Items");
                builder.AppendLine("FROM Items");
                builder.AppendLine("INNER JOIN #DEL_PROD ON Items.iItemCode = #DEL_PROD.iItemCode;");
                cmdTxt = builder.ToString();
                cmd.CommandText = cmdTxt;
                rows = cmd.ExecuteNonQuery();
                bgwProcess.ReportProgress(0, string.Format("{0} Items Removed.", rows));

                // The temp table is dropped inside the transaction once all deletes have used it.
                cmdTxt = "DROP TABLE #DEL_PROD;";
                cmd.CommandText = cmdTxt;
                cmd.ExecuteNonQuery();

                transaction.Commit();
                // Clearing the reference marks the commit as done, so the finally block does not
                // try to roll back.
                transaction = null;

                e.Result = rows;
            }
            finally
            {
                // A non-null transaction here means an exception came before Commit, so the work
                // is rolled back.
                if (transaction != null)
                {
                    try
                    {
                        transaction.Rollback();
                        transaction = null;
                    }
                    catch
                    { }
                }

                if (dbh != null)
                    dbh.Dispose();
            }
        }

        private void bgwProcess_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, so it can set the label; UserState is always one of the
            // strings passed to ReportProgress.
            lblProgressMsg.Text = e.UserState.ToString();
        }

        private void bgwProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Progress controls are hidden and the entry group enabled on both success and
            // failure.
            lblProgressMsg.Visible = false;
            progBar.Visible = false;
            gbEntryForm.Enabled = true;

            if (e.Error != null)
            {
                StringBuilder builder = new StringBuilder(e.Error.Message);
                // The user sees only the outer message, because the box is shown before the inner
                // exception text is appended; the log entry gets both.
                Msg.ShowError(builder.ToString());

                if (e.Error.InnerException != null)
                {
                    builder.AppendLine();
                    builder.AppendLine(e.Error.InnerException.Message);
                }

                Program.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                // After a failure Start is shown again so the user can retry.
                cmdProcess.Visible = true;
                cmdProcess.Select();
            }
            else
            {
                // e.Result is the Items delete count, e.g. "12 Orphan Product Removed
                // Successfully"; Start stays hidden and Cancel becomes Close, so the removal
                // cannot run twice in one dialog.
                Msg.ShowInfo(string.Format("{0} Orphan Product Removed Successfully", e.Result));
                cmdCancel.Text = "Close";
                cmdCancel.Select();
            }
        }
    }
}
