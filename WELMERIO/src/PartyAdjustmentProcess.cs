/*
 * Lets the user pick a sundry-debtor or sundry-creditor ledger and list or auto-match its open
 * debit and credit documents. cmdNext_Click packs the party and the filter choices into a
 * dictionary for bgwGenerateGridData. That worker may clear or rebuild the party's PartyAdjustable
 * rows, then returns a DataSet with one table in manual mode, or a debit and a credit table in
 * auto mode. In manual mode each grid row opens PartyAdjustmentDialog. In auto mode
 * bgwAutoProcessGridData matches debits to credits and saves the pairs and the new open amounts in
 * one transaction. cmdNext's text, vcmbPartyLedger.TagLong1 and the DataSet's table order are the
 * state these steps share.
 */
#region Imports
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Reflection;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using WELMERIO.Controls.Custom;
using WELMERIO.CReports.FinalAccount;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Forms.Transaction;

#endregion

namespace WELMERIO.Forms
{
    /// <summary>
    /// Settles a party's debited documents against its credited documents, either manually row by
    /// row or automatically oldest first. Automatic settlements are saved in one transaction.
    /// </summary>
    public class PartyAdjustmentProcess : WELMERIO.Core.Util.Forms.FormExtended
    {
        #region Declarations

        /// <summary>
        /// Null until the first manual adjustment. ManualAdjustPartyDoc then creates it and reuses
        /// it for every later row, so the dialog keeps its instance state between rows.
        /// </summary>
        private WELMERIO.Forms.Transaction.PartyAdjustmentDialog frmPartyAdj;

        #endregion

        #region Constructor

        public PartyAdjustmentProcess()
        {
            // Builds the designer controls and connects every event handler this form uses,
            // including the two workers' DoWork and RunWorkerCompleted handlers.
            InitializeComponent();
        }

        #endregion

        #region Pvt Functions

        /// <summary>
        /// Runs once before the form is shown. It applies the font, restores size and position,
        /// defaults the listing side to debited documents, and binds the party picker to a query
        /// over GLedger joined to LedgerType.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            //Apply preference settings on the form
            SetPreferenceStyle();

            //"Re" set size and location of the form to last or 80% parent dimension and in parent center
            Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
            Location = FormUtil.CenterParentLocation(this);

            //Populate the list "Show Parties As" giving a choice of showing as both Debtors and Creditors or All Parties
            cmbListDocType.SelectedIndex = 0;
            
            //Initialize the virtual combobox with party
            StringBuilder sbQuery = new StringBuilder();
            // The column order of this query is relied on elsewhere. vcmbPartyLedger_RowSelected
            // reads index 0 as the ledger name, 1 as the type name and 4 as the ledger ID.
            sbQuery.AppendLine("SELECT PL.vLedgerName AS Ledger,");
            sbQuery.AppendLine("       LT.vTypeName AS Type,");
            sbQuery.AppendLine("       PL.dOpening AS Opening,");
            sbQuery.AppendLine("       PL.dBalance AS Balance,");
            sbQuery.AppendLine("       PL.iLedgerID AS ID");
            sbQuery.AppendLine("FROM GLedger AS PL");
            sbQuery.AppendLine("INNER JOIN LedgerType AS LT");
            sbQuery.AppendLine("ON PL.iLedgerTypeID = LT.iLedgerTypeID");
            // Only ledgers whose type nature is Sundry Debtors or Sundry Creditors are offered as
            // parties.
            sbQuery.AppendLine("WHERE LT.vLedgerNature = N'Sundry Debtors'");
            sbQuery.AppendLine("   OR LT.vLedgerNature = N'Sundry Creditors'");

            // Column 4 of the query above is the ledger ID.
            int[] arrNumericColumns = new int[] { 4 };
            int[] arrCurrencyColumns = new int[1];
            // "Ledger" and "ID" name the display and value columns, so both must match the aliases
            // in the query above.
            vcmbPartyLedger.InitVirtualDataQuery(DBH.GetSettingConnectionString(), sbQuery.ToString(), "Ledger", "ID",
                                                Program.CacheSize, arrNumericColumns, arrCurrencyColumns);
        }

        private void Form_Shown(object sender, EventArgs e)
        {
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape reaches the form first. Suppressing it keeps the focused
            // control from also acting on it.
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                // PerformClick goes through cmdCancel_Click and Close. Escape therefore closes the
                // form, and Form_FormClosing can still refuse while a worker is running.
                cmdCancel.PerformClick();
            }
        }

        /// <summary>
        /// The completion handlers of both workers update this form's controls, so closing is
        /// refused while either is running.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bgwGenerateGridData.IsBusy || bgwAutoProcessGridData.IsBusy)
            {
                Msg.ShowWarning("Please wait until the background operation completes");
                e.Cancel = true;
                return;
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormUtil.SaveLastSizeNormalWindow(this);
        }

        private void SetPreferenceStyle()
        {
            //Font
            Font = PreferenceSetting.Default.DefaultFont;
        }

        /// <summary>
        /// This restores the state cmdNext_Click expects. The button text is back to "&amp;Adjust"
        /// and the grids are unbound.
        /// </summary>
        private void BackToTabPage1()
        {
            //Back to TabPage 1
            tabControl.SelectedTab = tabPage1;
            lblManualAdjHint.Visible = false;
            // Unbinding both grids drops the previous party's rows, so the next Adjust run binds
            // fresh tables from a new load.
            rdgvDebit.DataSource = null;
            rdgvCredit.DataSource = null;
            cmdNext.Text = "&Adjust";
            cmdNext.Enabled = true;
            // Focus returns to the party picker so that another party can be chosen straight away.
            vcmbPartyLedger.Select();
        }

        private DataTable GetAdjustableDebitDoc(DBH dbh, SqlCommand sqlCmd, DebitDocSrc debitDocSrc)
        {
            //Generate query string to be executed
            StringBuilder sbQuery = new StringBuilder();
            // iSL orders rows by due date and then document date. The auto-adjust step sorts
            // credits by this number to settle the oldest first.
            sbQuery.AppendLine("SELECT ROW_NUMBER() OVER (ORDER BY dteDueDate, dteDocDate) AS iSL,");
            // Each alias here is a DataPropertyName of a debit grid column. Automatic column
            // generation is switched off, so a renamed alias leaves its grid column empty.
            sbQuery.AppendLine("       dteDueDate,");
            sbQuery.AppendLine("       dteDocDate,");
            sbQuery.AppendLine("       vDocType,");
            sbQuery.AppendLine("       iShowDocID,");
            sbQuery.AppendLine("       vRefNo,");
            sbQuery.AppendLine("       dPartyAmount,");
            sbQuery.AppendLine("       dUnAdjAmount,");
            // This starts at zero for every row and is filled in by the auto-adjust step. The
            // grid's Adjust-Amount column is bound to it.
            sbQuery.AppendLine("       0.0 AS dAdjustAmount,");
            // iPartyTranID is the key the auto-adjust worker writes back with, and the key
            // ManualAdjustPartyDoc reads from the grid's last column.
            sbQuery.AppendLine("       iPartyTranID");
            sbQuery.AppendLine("FROM PartyAdjustable");
            sbQuery.AppendLine("WHERE iPartyLedgerID = @iPartyLedgerID");
            sbQuery.AppendLine("  AND vTranDrCr = N'Dr'");
            // Fully settled rows drop out here. After a full rebuild every row's open amount
            // equals its document amount, so all of the party's non-zero documents are listed
            // again.
            sbQuery.AppendLine("  AND dUnAdjAmount > 0");
            if (debitDocSrc == DebitDocSrc.PurchaseReturn)
            {
                // The enum member's name is the stored vDocType text, so DocumentType.Sale gives
                // N'Sale'. No line break is appended, so the closing semicolon below ends up on
                // the same line as the filter.
                sbQuery.AppendFormat("  AND vDocType = N'{0}'",
                                            DocumentType.PurchaseReturn.ToString());
            }
            else if (debitDocSrc == DebitDocSrc.Sale)
            {
                sbQuery.AppendFormat("  AND vDocType = N'{0}'",
                                            DocumentType.Sale.ToString());
            }
            else if (debitDocSrc == DebitDocSrc.CashPayment)
            {
                sbQuery.AppendFormat("  AND vDocType = N'{0}'\r\n" +
                                     "  AND vTranDrCr = N'Dr'",
                                            DocumentType.CashBook.ToString());
            }
            else if (debitDocSrc == DebitDocSrc.DebitNote)
            {
                sbQuery.AppendFormat("  AND vDocType = N'{0}'",
                                            DocumentType.DebitNote.ToString());
            }
            sbQuery.AppendLine(";");
            sqlCmd.CommandText = sbQuery.ToString();
            // The query runs on the caller's dbh with whatever parameters sqlCmd already carries.
            return dbh.GetInitedDataTableObject(sqlCmd, true);
        }

        /// <summary>
        /// Credit-side twin of GetAdjustableDebitDoc. It selects rows with vTranDrCr 'Cr' and the
        /// credit document types. Its identical column list lets the auto-adjust worker read both
        /// tables through the same column names.
        /// </summary>
        private DataTable GetAdjustableCreditDoc(DBH dbh, SqlCommand sqlCmd, CreditDocSrc creditDocSrc)
        {
            //Generate query string to be executed
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendLine("SELECT ROW_NUMBER() OVER (ORDER BY dteDueDate, dteDocDate) AS iSL,");
            sbQuery.AppendLine("       dteDueDate,");
            sbQuery.AppendLine("       dteDocDate,");
            sbQuery.AppendLine("       vDocType,");
            sbQuery.AppendLine("       iShowDocID,");
            sbQuery.AppendLine("       vRefNo,");
            sbQuery.AppendLine("       dPartyAmount,");
            sbQuery.AppendLine("       dUnAdjAmount,");
            sbQuery.AppendLine("       0.0 AS dAdjustAmount,");
            sbQuery.AppendLine("       iPartyTranID");
            sbQuery.AppendLine("FROM PartyAdjustable");
            sbQuery.AppendLine("WHERE iPartyLedgerID = @iPartyLedgerID");
            sbQuery.AppendLine("  AND vTranDrCr = N'Cr'");
            sbQuery.AppendLine("  AND dUnAdjAmount > 0");
            if (creditDocSrc == CreditDocSrc.Purchase)
            {
                sbQuery.AppendFormat("  AND vDocType = N'{0}'",
                                            DocumentType.Purchase.ToString());
            }
            else if (creditDocSrc == CreditDocSrc.SaleReturn)
            {
                sbQuery.AppendFormat("  AND vDocType = N'{0}'",
                                            DocumentType.SaleReturn.ToString());
            }
            else if (creditDocSrc == CreditDocSrc.CashReceipt)
            {
                sbQuery.AppendFormat("  AND vDocType = N'{0}'\r\n" +
                                     "  AND vTranDrCr = N'Cr'",
                                            DocumentType.CashBook.ToString());
            }
            else if (creditDocSrc == CreditDocSrc.CreditNote)
            {
                sbQuery.AppendFormat("  AND vDocType = N'{0}'",
                                            DocumentType.CreditNote.ToString());
            }
            sbQuery.AppendLine(";");
            sqlCmd.CommandText = sbQuery.ToString();
            return dbh.GetInitedDataTableObject(sqlCmd, true);
        }

        /// <summary>
        /// Undoes all settlements of the party. Adjustment rows are removed whether the party's
        /// document is the Dr or the Cr side of the pair. Afterwards every open amount is reset to
        /// the full document amount.
        /// </summary>
        private void RemovePartyAdjustment(SqlCommand sqlCmd)
        {
            StringBuilder sbQuery = new StringBuilder();

            sbQuery.AppendLine("DELETE FROM PartyAdjustment");
            sbQuery.AppendLine("FROM PartyAdjustable AS TR");
            sbQuery.AppendLine("INNER JOIN PartyAdjustment ON TR.iPartyTranID = PartyAdjustment.iPartyTranIDDr");
            sbQuery.AppendLine("WHERE TR.iPartyLedgerID = @iPartyLedgerID;");

            // A pair whose debit and credit both belong to this party was already removed by the
            // first DELETE, so this second pass finds nothing more for it.
            sbQuery.AppendLine("DELETE FROM PartyAdjustment");
            sbQuery.AppendLine("FROM PartyAdjustable AS TR");
            sbQuery.AppendLine("INNER JOIN PartyAdjustment ON TR.iPartyTranID = PartyAdjustment.iPartyTranIDCr");
            sbQuery.AppendLine("WHERE TR.iPartyLedgerID = @iPartyLedgerID;");

            // This runs after both deletes, so no adjustment row remains that still accounts for
            // part of the amount being restored.
            sbQuery.AppendLine("UPDATE PartyAdjustable ");
            sbQuery.AppendLine("SET dUnAdjAmount = dPartyAmount");
            sbQuery.AppendLine("WHERE iPartyLedgerID = @iPartyLedgerID;");
            sqlCmd.CommandText = sbQuery.ToString();
            // All three statements go to the server as one batch and use the single
            // @iPartyLedgerID parameter already on sqlCmd.
            sqlCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Rebuilds the party's open-item rows in one SQL batch. It stages the opening balance from
        /// GLedger and the entries from LedgerTransaction in #TMP, adds reference numbers and due
        /// dates from the bill and note tables, and moves negative amounts to the opposite side. It
        /// then inserts the result into PartyAdjustable with each open amount equal to the full
        /// document amount.
        /// </summary>
        private void PopulatePartyAdjustable(SqlCommand sqlCmd)
        {
            StringBuilder sbQuery = new StringBuilder();

            //Delete existing opening bill
            sbQuery.Length = 0;
            // This DELETE runs first in the same batch. The NOT EXISTS guard below therefore skips
            // the opening row only when an opening row of some other vDocType is still present.
            sbQuery.AppendLine("DELETE FROM PartyAdjustable");
            sbQuery.AppendLine("WHERE iPartyLedgerID = @iPartyLedgerID");
            sbQuery.AppendLine("  AND vDocType = N'LedgerOpening';");

            //Generate Temporary Table - #TMP - containing both opening and transaction data
            sbQuery.AppendLine("SELECT *,");
            // iPartyTranID is only a null placeholder column in #TMP. The INSERT at the end does
            // not copy it.
            sbQuery.AppendLine("       CONVERT( BIGINT, NULL) AS iPartyTranID");
            sbQuery.AppendLine("INTO #TMP");
            sbQuery.AppendLine("FROM");
            sbQuery.AppendLine("(");
            // The opening balance is dated on the first day of the financial year for both the
            // document and the due date. Its side comes from the ledger type's vDrCr.
            sbQuery.AppendFormat("  SELECT CONVERT( SMALLDATETIME, '{0}') AS dteTranDate, \r\n",
                                 DateUtil.GetSQLFormattedDate(CachedCompanySetting.Default.GetFirstDateOfFinancialYear()));

            sbQuery.AppendFormat("         CONVERT( DATE, '{0}') AS dteDueDate, \r\n",
                                 DateUtil.GetSQLFormattedDate(CachedCompanySetting.Default.GetFirstDateOfFinancialYear()));

            // This literal must stay equal to the vDocType that the DELETE at the top of the batch
            // removes.
            sbQuery.AppendLine("           N'LedgerOpening' AS vDocType,");
            // The opening row takes its side from the ledger type. A negative opening is then
            // moved to the other side by the corrections further down.
            sbQuery.AppendLine("           LT.vDrCr,");
            sbQuery.AppendLine("		        CONVERT( NVARCHAR(50), N'') AS vRefNo,");
            sbQuery.AppendLine("           PL.dOpening AS dTranAmount,");
            sbQuery.AppendLine("           PL.dOpening AS dUnAdjAmount,");
            sbQuery.AppendLine("           CONVERT( BIGINT, 0) AS iDocIDRef,");
            sbQuery.AppendLine("           CONVERT( BIGINT, 0) AS iShowDocID,");
            sbQuery.AppendLine("           CONVERT( BIT, 1) AS bolOpeningDoc");
            sbQuery.AppendLine("    FROM GLedger AS PL");
            sbQuery.AppendLine("    INNER JOIN LedgerType AS LT ON PL.iLedgerTypeID = LT.iLedgerTypeID");
            sbQuery.AppendLine("    WHERE PL.iLedgerID = @iPartyLedgerID");
            // A zero opening balance produces no row at all.
            sbQuery.AppendLine("      AND PL.dOpening <> 0");
            sbQuery.AppendLine("      AND NOT EXISTS");
            sbQuery.AppendLine("      (");
            sbQuery.AppendLine("        SELECT *");
            sbQuery.AppendLine("        FROM PartyAdjustable");
            sbQuery.AppendLine("        WHERE iPartyLedgerID = @iPartyLedgerID");
            sbQuery.AppendLine("              AND bolOpeningDoc = 1");
            sbQuery.AppendLine("      )");
            // Column positions must line up with the opening SELECT, because #TMP takes its column
            // names from that first SELECT.
            sbQuery.AppendLine("    UNION ALL");
            sbQuery.AppendLine("    SELECT dteTranDate,");
            // The due date defaults to the transaction date. Only Purchase and Sale rows get a due
            // date from their bill below.
            sbQuery.AppendLine("           CONVERT( DATE, dteTranDate) AS dteDueDate,");
            sbQuery.AppendLine("           vDocType,");
            sbQuery.AppendLine("           vDrCr,");
            sbQuery.AppendLine("		 CONVERT( NVARCHAR(50), N'') AS vRefNo,");
            sbQuery.AppendLine("           dTranAmount,");
            sbQuery.AppendLine("           dTranAmount AS dUnAdjAmount,");
            sbQuery.AppendLine("           iDocIDRef,");
            sbQuery.AppendLine("           iShowDocID,");
            sbQuery.AppendLine("           CONVERT( BIT, 0) AS bolOpeningDoc");
            sbQuery.AppendLine("    FROM LedgerTransaction");
            sbQuery.AppendLine("    WHERE iLedgerID = @iPartyLedgerID");
            // Zero-amount entries are skipped, as a zero opening is above.
            sbQuery.AppendLine("      AND dTranAmount <> 0");
            // XX is only the alias that a derived table in SELECT INTO needs.
            sbQuery.AppendLine(") XX;");

            //PURCHASE & PURCHASE RETURN - Get reference no and Due Date
            sbQuery.AppendLine("UPDATE #TMP");
            sbQuery.AppendLine("  SET");
            sbQuery.AppendLine("      vRefNo = ISNULL(DOC.vRefNo, N''),");
            sbQuery.AppendLine("      dteDueDate = DOC.dteDueDate");
            sbQuery.AppendLine("FROM PurchaseBill AS DOC");
            // Bills are matched on iDocNo = iDocIDRef, and also on the party ledger and vDocType.
            // A document number that also exists for another party or document type is not picked
            // up.
            sbQuery.AppendLine("INNER JOIN #TMP ON DOC.iDocNo = #TMP.iDocIDRef");
            // On purchase bills the party is the credited ledger, so the match is on iCRLedgerID.
            // The sale update below matches on iDRLedgerID instead.
            sbQuery.AppendLine("WHERE DOC.iCRLedgerID = @iPartyLedgerID");
            sbQuery.AppendLine("  AND #TMP.vDocType = N'Purchase';");

            //SALE & SALE RETURN - Get reference no and Due Date
            sbQuery.AppendLine("UPDATE #TMP");
            sbQuery.AppendLine("  SET");
            sbQuery.AppendLine("      vRefNo = ISNULL(DOC.vRefNo, N''),");
            sbQuery.AppendLine("      dteDueDate = DOC.dteDueDate");
            sbQuery.AppendLine("FROM SaleBill AS DOC");
            sbQuery.AppendLine("INNER JOIN #TMP ON DOC.iDocNo = #TMP.iDocIDRef");
            sbQuery.AppendLine("WHERE DOC.iDRLedgerID = @iPartyLedgerID");
            sbQuery.AppendLine("  AND #TMP.vDocType = N'Sale';");

            //Debit Note
            sbQuery.AppendLine("UPDATE #TMP");
            sbQuery.AppendLine("  SET");
            // Notes get only a reference number. Their due date stays the transaction date set in
            // the staging SELECT.
            sbQuery.AppendLine("      vRefNo = ISNULL(DOC.vRefNo, N'')");
            sbQuery.AppendLine("FROM DebitNoteDoc AS DOC");
            sbQuery.AppendLine("INNER JOIN #TMP ON DOC.iDocNo = #TMP.iDocIDRef");
            sbQuery.AppendLine("WHERE DOC.iPartyLedgerID = @iPartyLedgerID");
            sbQuery.AppendLine("  AND #TMP.vDocType = N'DebitNote';");

            //Credit Note
            sbQuery.AppendLine("UPDATE #TMP");
            sbQuery.AppendLine("  SET");
            sbQuery.AppendLine("      vRefNo = ISNULL(DOC.vRefNo, N'')");
            sbQuery.AppendLine("FROM CreditNoteDoc AS DOC");
            sbQuery.AppendLine("INNER JOIN #TMP ON DOC.iDocNo = #TMP.iDocIDRef");
            sbQuery.AppendLine("WHERE DOC.iPartyLedgerID = @iPartyLedgerID");
            sbQuery.AppendLine("  AND #TMP.vDocType = N'CreditNote';");

            //Correct the data where vDrChr is Cr and however dTranAmount is minus
            sbQuery.AppendLine("UPDATE #TMP");
            sbQuery.AppendLine("  SET");
            sbQuery.AppendLine("      vDrCr = N'Dr',");
            sbQuery.AppendLine("      dTranAmount = ABS(dTranAmount),");
            // All right-hand sides read the row's values from before the update, so this uses the
            // original dTranAmount. ABS makes the result the same either way.
            sbQuery.AppendLine("      dUnAdjAmount = ABS(dTranAmount)");
            // Example: a Cr row of -250 becomes a Dr row of 250, with 250 open.
            sbQuery.AppendLine("WHERE vDrCr = N'Cr'");
            sbQuery.AppendLine("  AND dTranAmount < 0;");

            // This second pass cannot undo the first one, because rows flipped above are now
            // positive and fail dTranAmount < 0.
            sbQuery.AppendLine("UPDATE #TMP");
            sbQuery.AppendLine("  SET");
            sbQuery.AppendLine("      vDrCr = N'Cr',");
            sbQuery.AppendLine("      dTranAmount = ABS(dTranAmount),");
            sbQuery.AppendLine("      dUnAdjAmount = ABS(dTranAmount)");
            sbQuery.AppendLine("WHERE vDrCr = N'Dr'");
            sbQuery.AppendLine("  AND dTranAmount < 0;");

            //Insert both opening and transaction records into PartyAdjustable
            sbQuery.AppendLine("INSERT INTO PartyAdjustable");
            sbQuery.AppendLine("(");
            sbQuery.AppendLine(" iPartyLedgerID,");
            sbQuery.AppendLine(" vDocType,");
            sbQuery.AppendLine(" iDocSrcID,");
            sbQuery.AppendLine(" dteDocDate,");
            sbQuery.AppendLine(" dteDueDate,");
            sbQuery.AppendLine(" iShowDocID,");
            sbQuery.AppendLine(" vRefNo,");
            sbQuery.AppendLine(" vTranDrCr,");
            sbQuery.AppendLine(" dPartyAmount,");
            sbQuery.AppendLine(" dUnAdjAmount,");
            sbQuery.AppendLine(" bolOpeningDoc");
            sbQuery.AppendLine(")");
            // Every row gets the party ID from the parameter. iDocIDRef is stored as iDocSrcID and
            // dteTranDate as dteDocDate.
            sbQuery.AppendLine("SELECT @iPartyLedgerID,");
            sbQuery.AppendLine("      vDocType,");
            sbQuery.AppendLine("      iDocIDRef,");
            sbQuery.AppendLine("      dteTranDate,");
            sbQuery.AppendLine("      dteDueDate,");
            sbQuery.AppendLine("      iShowDocID,");
            sbQuery.AppendLine("      vRefNo,");
            sbQuery.AppendLine("      vDrCr,");
            sbQuery.AppendLine("      dTranAmount,");
            sbQuery.AppendLine("      dUnAdjAmount,");
            sbQuery.AppendLine("      bolOpeningDoc");
            sbQuery.AppendLine("FROM #TMP");
            sbQuery.AppendLine("ORDER BY vDrCr, dteTranDate;");

            //Finally drop #TMP table as no longer needed
            sbQuery.AppendLine("DROP TABLE #TMP;");
            // The whole batch, from the opening DELETE to DROP TABLE, is sent as one command on
            // the caller's connection.
            sqlCmd.CommandText = sbQuery.ToString();
            sqlCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Opens the adjustment dialog for one grid row and shows the result in the grid. Nothing
        /// here writes to the database. The row is reduced by the amount the dialog reports, or
        /// removed when that amount covers it.
        /// </summary>
        private void ManualAdjustPartyDoc(int iRowIndex, bool bolDrGridElseCrGrid)
        {
            // A single dialog instance is created on first use and reused for every later row.
            if (frmPartyAdj == null)
            {
                frmPartyAdj = new PartyAdjustmentDialog();
            }
            
            long iDocID;
            // Every call passes today's date and bolClearExisting false to the dialog. The form's
            // clear-existing checkbox is not consulted here.
            DateTime dteSelected = DateTime.Today;
            bool bolClearExisting = false;
            double dAdjustment;
            double dUnAdjOrig;

            if (bolDrGridElseCrGrid)
            {
                // This relies on the hidden iPartyTranID column being the last grid column, as set
                // in the designer column order.
                iDocID = MyCore.GetLong(rdgvDebit[rdgvDebit.ColumnCount - 1, iRowIndex].Value);
                frmPartyAdj.SetPartyAdjustmentData(iDocID, dteSelected, bolClearExisting);
                // A cancelled dialog or a total of zero or less leaves the row untouched.
                if (frmPartyAdj.ShowDialog(this) != DialogResult.OK || frmPartyAdj.TotalAdjustedAmount <= 0)
                {
                    return;
                }

                dAdjustment = frmPartyAdj.TotalAdjustedAmount;
                // FormattedValue uses the "0.00" format, so the comparison uses the amount rounded
                // to two decimals. Example: due 150.00 and adjusted 40 leaves 110.00. An
                // adjustment of 150 or more removes the row.
                dUnAdjOrig = MyCore.GetDouble(rdgvDebit[colDrDueAmount.Index, iRowIndex].FormattedValue);
                if (dUnAdjOrig > dAdjustment)
                {
                    rdgvDebit[colDrDueAmount.Index, iRowIndex].Value = Math.Round(dUnAdjOrig - dAdjustment, 2);
                }
                else
                {
                    // The remaining rows keep their iSL values, so the SL column can skip numbers
                    // after a removal.
                    rdgvDebit.Rows.RemoveAt(iRowIndex);
                }
            }
            else
            {
                // The same steps as the debit branch, on the credit grid and its Due-Amount
                // column.
                iDocID = MyCore.GetLong(rdgvCredit[rdgvCredit.ColumnCount - 1, iRowIndex].Value);
                frmPartyAdj.SetPartyAdjustmentData(iDocID, dteSelected, bolClearExisting);
                if (frmPartyAdj.ShowDialog(this) != DialogResult.OK || frmPartyAdj.TotalAdjustedAmount <= 0)
                {
                    return;
                }

                dAdjustment = frmPartyAdj.TotalAdjustedAmount;
                dUnAdjOrig = MyCore.GetDouble(rdgvCredit[colCrDueAmount.Index, iRowIndex].FormattedValue);
                if (dUnAdjOrig > dAdjustment)
                {
                    rdgvCredit[colCrDueAmount.Index, iRowIndex].Value = Math.Round(dUnAdjOrig - dAdjustment, 2);
                }
                else
                {
                    rdgvCredit.Rows.RemoveAt(iRowIndex);
                }
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Acts either as Back or as Adjust. As Adjust it checks that a party was picked and turns
        /// the two radio groups into DebitDocSrc and CreditDocSrc. It then collapses the split
        /// panel for the mode, switches to the grid page and starts bgwGenerateGridData with the
        /// choices packed in a dictionary.
        /// </summary>
        private void cmdNext_Click(object sender, EventArgs e)
        {
            // cmdNext doubles as Adjust and Back, and its state is read from its text. This string
            // must match the text set below and the text restored in BackToTabPage1.
            if (cmdNext.Text == "&Back")
            {
                BackToTabPage1();
                return;
            }

            //Stop multiple active running background thread
            if (bgwGenerateGridData.IsBusy)
            {
                // cmdNext is also disabled from the point each worker is started until that
                // worker's completion handler runs.
                return;
            }

            // TagLong1 is set only by vcmbPartyLedger_RowSelected, so a value below 1 means no
            // party was picked from the list.
            if (vcmbPartyLedger.TagLong1 < 1)
            {
                Msg.ShowWarning("Please select a party before proceeding");
                vcmbPartyLedger.Select();
                return;
            }
            
            //Figure out Debit Option
            DebitDocSrc debitDocSrc = DebitDocSrc.AllUnadjusted;
            if (rdoDrPurcReturn.Checked)
            {
                debitDocSrc = DebitDocSrc.PurchaseReturn;
            }
            else if (rdoDrSale.Checked)
            {
                debitDocSrc = DebitDocSrc.Sale;
            }
            else if (rdoDrCashBook.Checked)
            {
                debitDocSrc = DebitDocSrc.CashPayment;
            }
            else if (rdoDrDebitNote.Checked)
            {
                debitDocSrc = DebitDocSrc.DebitNote;
            }
            else if (rdoDrUnadjDoc.Checked)
            {
                debitDocSrc = DebitDocSrc.AllUnadjusted;
            }
            else if (rdoDrAllDoc.Checked)
            {
                debitDocSrc = DebitDocSrc.AllDoc;
            }

            //Figure out Credit Option
            CreditDocSrc creditDocSrc = CreditDocSrc.AllUnadjusted;
            if (rdoCrPurc.Checked)
            {
                creditDocSrc = CreditDocSrc.Purchase;
            }
            else if (rdoCrSaleReturn.Checked)
            {
                creditDocSrc = CreditDocSrc.SaleReturn;
            }
            else if (rdoCrCashBook.Checked)
            {
                creditDocSrc = CreditDocSrc.CashReceipt;
            }
            else if (rdoCrCreditNote.Checked)
            {
                creditDocSrc = CreditDocSrc.CreditNote;
            }
            else if (rdoCrUnadjDoc.Checked)
            {
                creditDocSrc = CreditDocSrc.AllUnadjusted;
            }
            else if (rdoCrAllDoc.Checked)
            {
                creditDocSrc = CreditDocSrc.AllDoc;
            }

            //Prepare the argument and execute on background
            Dictionary<string, object> dicArg = new Dictionary<string, object>();
            // DoWork reads each entry with a direct cast, so each value must be boxed as exactly
            // the type cast there: long for the party ID, the two enums, and bool for the rest.
            dicArg.Add("iPartyLedgerID", vcmbPartyLedger.TagLong1);
            dicArg.Add("debitDocSrc", debitDocSrc);
            dicArg.Add("creditDocSrc", creditDocSrc);
            // DoWork ignores this flag when both sides are All Documents, because that path always
            // clears the existing adjustments.
            dicArg.Add("bolClearExisting", chkClearExistingAdjustment.Checked);
            // This flag decides whether DoWork returns both tables or only the side chosen in
            // cmbListDocType.
            dicArg.Add("bolAutoAdjustment", chkAutoAdjustment.Checked);
            // Index 0 of cmbListDocType lists documents where the party was debited, and index 1
            // where it was credited.
            dicArg.Add("bolListDebitElseCredit", cmbListDocType.SelectedIndex == 0);

            // The old tables are unbound before the worker runs, so the grids stay empty while
            // loading.
            rdgvDebit.DataSource = null;
            rdgvCredit.DataSource = null;
            // tlpAdjustment holds the progress label and the marquee bar. The completion handlers
            // hide it again.
            tlpAdjustment.Visible = true;
            // Auto mode shows both grids. Manual mode shows only the side being listed.
            if (chkAutoAdjustment.Checked)
            {
                splitControl.Panel1Collapsed = false;
                splitControl.Panel2Collapsed = false;
            }
            else
            {
                if (cmbListDocType.SelectedIndex == 0)
                {
                    splitControl.Panel1Collapsed = false;
                    splitControl.Panel2Collapsed = true;
                }
                else
                {
                    splitControl.Panel1Collapsed = true;
                    splitControl.Panel2Collapsed = false;
                }
            }
            // The button stays disabled until bgwGenerateGridData_RunWorkerCompleted re-enables
            // it.
            cmdNext.Enabled = false;
            cmdNext.Text = "&Back";
            tabControl.SelectedTab = tabPage2;
            // DoWork runs on a thread-pool thread. Its RunWorkerCompleted handler runs back on the
            // UI thread.
            bgwGenerateGridData.RunWorkerAsync(dicArg);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The indexes follow the column order of the party query in Form_Load: 0 is Ledger, 1 is
        /// Type, 4 is ID.
        /// </summary>
        private void vcmbPartyLedger_RowSelected(object sender, VCBDGVRowSelectedEvent e)
        {
            vcmbPartyLedger.Text = e.SelectedRowData[0];
            vcmbPartyLedger.LabelText = e.SelectedRowData[1];
            // The type name is compared against "Debtor" exactly. Any other type name switches the
            // listing to credited documents.
            vcmbPartyLedger.TagLong1 = MyCore.GetLong(e.SelectedRowData[4]);

            // Select listing type as Debtor or Creditor based the type of party selected
            cmbListDocType.SelectedIndex = e.SelectedRowData[1] == "Debtor" ? 0 : 1;
        }

        /// <summary>
        /// Runs off the UI thread and touches no controls. All its input comes from the dictionary
        /// built in cmdNext_Click. It opens its own DBH, clears or rebuilds the party's stored data
        /// as the options require, then loads the requested tables into the DataSet returned as
        /// e.Result. Any exception ends the work and reaches the completion handler as e.Error.
        /// </summary>
        private void bgwGenerateGridData_DoWork(object sender, DoWorkEventArgs e)
        {
            // Waits one second before any database work, as the auto-adjust worker also does.
            System.Threading.Thread.Sleep(1000);

            //Prepare dataset to return which will hold: adjustable debit and credit table in order
            DataSet dsReturn = new DataSet();

            //Generate query string to be executed
            StringBuilder sbQuery = new StringBuilder();

            //Gather the arguments
            Dictionary<string, object> dicArg = (Dictionary<string, object>)e.Argument;
            // A failed cast in these lines stops DoWork and is reported through e.Error like a
            // database error.
            long lngPartyLedgerID = (long)dicArg["iPartyLedgerID"];
            DebitDocSrc debitDocSrc = (DebitDocSrc)dicArg["debitDocSrc"];
            CreditDocSrc creditDocSrc = (CreditDocSrc)dicArg["creditDocSrc"];
            bool bolClearExisting = (bool)dicArg["bolClearExisting"];
            bool bolAutoAdjustment = (bool)dicArg["bolAutoAdjustment"];
            bool bolListDebitElseCredit = (bool)dicArg["bolListDebitElseCredit"];

            // The using block ends before e.Result is set. The connection is released there, while
            // the loaded DataTables stay in the DataSet.
            using (DBH dbh = new DBH(true))
            {
                // SET NOCOUNT ON is run once on the connection and stays in effect for every later
                // command on it.
                SqlCommand sqlCmd = new SqlCommand("SET NOCOUNT ON;");
                sqlCmd.Connection = dbh.GetConnection();
                sqlCmd.ExecuteNonQuery();
                // Every helper query below refers to @iPartyLedgerID, so this single parameter
                // must stay on sqlCmd for all of them.
                sqlCmd.Parameters.Add("@iPartyLedgerID", SqlDbType.BigInt).Value = lngPartyLedgerID;

                // Both sides set to "All Documents" means a full rebuild. Every adjustment of the
                // party is removed, balances are reset, and PartyAdjustable is repopulated before
                // listing.
                if (debitDocSrc == DebitDocSrc.AllDoc && creditDocSrc == CreditDocSrc.AllDoc)
                {
                    //Delete existing records of adjustment
                    RemovePartyAdjustment(sqlCmd);

                    //Refresh PartyAdjustable Data
                    sbQuery.Length = 0;
                    sbQuery.AppendLine("DELETE FROM PartyAdjustable");
                    // Only non-opening rows are removed here. PopulatePartyAdjustable deletes and
                    // re-adds the opening row itself.
                    sbQuery.AppendLine("WHERE iPartyLedgerID = @iPartyLedgerID AND bolOpeningDoc = 0;");
                    sqlCmd.CommandText = sbQuery.ToString();
                    sqlCmd.ExecuteNonQuery();
                    // No non-opening rows remain at this point, so every transaction is
                    // re-inserted with its full amount open.
                    PopulatePartyAdjustable(sqlCmd);

                    // Table order in dsReturn matters to the completion handler. In auto mode it
                    // gets debit at index 0 and credit at index 1. In manual mode it gets only the
                    // chosen side, at index 0.
                    if (bolAutoAdjustment || bolListDebitElseCredit)
                    {
                        DataTable tblDebit = GetAdjustableDebitDoc(dbh, sqlCmd, debitDocSrc);
                        dsReturn.Tables.Add(tblDebit);
                    }

                    if (bolAutoAdjustment || !bolListDebitElseCredit)
                    {
                        DataTable tblCredit = GetAdjustableCreditDoc(dbh, sqlCmd, creditDocSrc);
                        dsReturn.Tables.Add(tblCredit);
                    }
                }
                else
                {
                    //Delete existing records of adjustment
                    if (bolClearExisting)
                    {
                        // Clearing resets every open amount to the document amount, so the listing
                        // below shows fully settled documents as open again.
                        RemovePartyAdjustment(sqlCmd);
                    }

                    //Check if party adjustable table has enough record to process this
                    sbQuery.Length = 0;
                    // PartyAdjustable is filled only when the party has no non-opening rows yet.
                    // Example: a party with 12 stored rows skips PopulatePartyAdjustable, and only
                    // the All Documents rebuild picks up later transactions.
                    sbQuery.AppendLine("SELECT COUNT(*) AS iDocPrent");
                    sbQuery.AppendLine("FROM PartyAdjustable");
                    sbQuery.AppendLine("WHERE iPartyLedgerID = @iPartyLedgerID");
                    sbQuery.AppendLine("  AND bolOpeningDoc = 0;");
                    sqlCmd.CommandText = sbQuery.ToString();
                    if (MyCore.GetLong(sqlCmd.ExecuteScalar()) == 0)
                    {
                        PopulatePartyAdjustable(sqlCmd);
                    }

                    // The tables are added in the same order as in the rebuild branch, debit first
                    // whenever it is requested.
                    if (bolAutoAdjustment || bolListDebitElseCredit)
                    {
                        DataTable tblDebit = GetAdjustableDebitDoc(dbh, sqlCmd, debitDocSrc);
                        dsReturn.Tables.Add(tblDebit);
                    }

                    if (bolAutoAdjustment || !bolListDebitElseCredit)
                    {
                        DataTable tblCredit = GetAdjustableCreditDoc(dbh, sqlCmd, creditDocSrc);
                        dsReturn.Tables.Add(tblCredit);
                    }
                }
            }

            // This DataSet reaches the completion handler only when nothing above threw.
            e.Result = dsReturn;
        }

        /// <summary>
        /// Runs on the UI thread after loading. It reports errors, binds the returned tables and
        /// styles every column read-only. In auto mode it hands the same DataSet on to
        /// bgwAutoProcessGridData. In manual mode it shows the hint for double-click and Enter.
        /// </summary>
        private void bgwGenerateGridData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The button is re-enabled before any check, so every exit path, including errors,
                // leaves it usable.
                cmdNext.Enabled = true;

                //Check if there is any error
                if (e.Error != null)
                {
                    // This rethrows so that the catch below shows and logs the worker's exception.
                    throw e.Error;
                }

                //Check if we receive any dataset or not
                DataSet dsReceived = (DataSet)e.Result;
                if (dsReceived == null || dsReceived.Tables.Count == 0)
                {
                    tlpAdjustment.Visible = false;
                    Msg.ShowWarning("No adjustable documents found for the party or the adjustment type selected is not implemented");
                    return;
                }

                // This must be set before binding. Only the designer columns, bound through
                // DataPropertyName, are shown.
                rdgvDebit.AutoGenerateColumns = false;
                rdgvCredit.AutoGenerateColumns = false;
                // This reads the checkbox's current state, not the bolAutoAdjustment value that
                // was sent to DoWork.
                if (chkAutoAdjustment.Checked)
                {
                    // Auto mode receives two tables, debit first. Both grids are bound to the same
                    // DataTables that the auto-adjust worker then fills in, while they are unbound.
                    rdgvDebit.DataSource = dsReceived.Tables[0];
                    rdgvCredit.DataSource = dsReceived.Tables[1];

                    // No extra columns are generated, so this loop reaches only the ten designer
                    // columns, which are already read-only. What it adds is the read-only back
                    // colour.
                    foreach (DataGridViewColumn col in rdgvDebit.Columns)
                    {
                        col.ReadOnly = true;
                        col.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVReadOnlyCellColor_Default;
                    }

                    foreach (DataGridViewColumn col in rdgvCredit.Columns)
                    {
                        col.ReadOnly = true;
                        col.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVReadOnlyCellColor_Default;
                    }

                    // Matching needs rows on both sides. Otherwise nothing is started.
                    if (rdgvDebit.RowCount == 0 || rdgvCredit.RowCount == 0)
                    {
                        tlpAdjustment.Visible = false;
                        Msg.ShowInfo("No adjustable documents found for the party");
                        return;
                    }

                    //Let's begin automatic adjustment
                    cmdNext.Enabled = false;
                    rdgvDebit.DataSource = null;
                    rdgvCredit.DataSource = null;
                    // The DataSet goes to the worker as its argument and comes back as e.Result,
                    // which bgwAutoProcessGridData_RunWorkerCompleted rebinds.
                    bgwAutoProcessGridData.RunWorkerAsync(dsReceived);
                }
                else
                {
                    // In manual mode the single returned table is at index 0, whichever side was
                    // listed.
                    if (cmbListDocType.SelectedIndex == 0)
                    {
                        rdgvDebit.DataSource = dsReceived.Tables[0];
                        foreach (DataGridViewColumn col in rdgvDebit.Columns)
                        {
                            col.ReadOnly = true;
                            col.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVReadOnlyCellColor_Default;
                        }

                        if (rdgvDebit.RowCount == 0)
                        {
                            tlpAdjustment.Visible = false;
                            Msg.ShowInfo("No adjustable documents found for the party");
                            return;
                        }
                    }
                    else
                    {
                        rdgvCredit.DataSource = dsReceived.Tables[0];
                        foreach (DataGridViewColumn col in rdgvCredit.Columns)
                        {
                            col.ReadOnly = true;
                            col.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVReadOnlyCellColor_Default;
                        }

                        if (rdgvCredit.RowCount == 0)
                        {
                            tlpAdjustment.Visible = false;
                            Msg.ShowInfo("No adjustable documents found for the party");
                            return;
                        }
                    }

                    //Make manual adjustment hint visible
                    lblManualAdjHint.Visible = true;

                    //Hide progress
                    tlpAdjustment.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // On an error the progress row is hidden, and the grid page stays open with
                // cmdNext reading Back.
                tlpAdjustment.Visible = false;
                Msg.ShowError(ex.Message);
                //Log to file
                StringBuilder sbExMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExMessage.AppendLine();
                    sbExMessage.AppendLine(ex.InnerException.Message);
                }
                // GetCurrentMethod inside this handler puts this method's name and class name into
                // the log entry.
                Program.LogEvent(sbExMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Runs off the UI thread on the two tables loaded for auto mode. It first matches debits
        /// to credits in memory, recording each matched pair and its amount in tblAutoAdjustments.
        /// It then writes those pairs and the reduced open amounts in one transaction. The same
        /// DataSet, with dAdjustAmount filled in on both tables, becomes e.Result.
        /// </summary>
        private void bgwAutoProcessGridData_DoWork(object sender, DoWorkEventArgs e)
        {
            //Time for process progresss message visualization
            System.Threading.Thread.Sleep(1000);

            //Gather data to process
            DataSet dsReceived = (DataSet)e.Argument;
            // Index 0 must be the debit table and index 1 the credit table, the order DoWork adds
            // them in auto mode.
            DataTable tblPartyDebit = dsReceived.Tables[0];
            DataTable tblPartyCredit = dsReceived.Tables[1];
                    
            // This holds one row per matched pair, in the order the pairs were found. The inserts
            // below are driven from it.
            DataTable tblAutoAdjustments = new DataTable();
            tblAutoAdjustments.Columns.Add("iPartyTranIDDr", typeof(long));
            tblAutoAdjustments.Columns.Add("iPartyTranIDCr", typeof(long));
            tblAutoAdjustments.Columns.Add("dAdjAmount", typeof(double));

            //For each row of debit, loop the credit table until entire debit balance is finished
            long lngPartyTranIDDr, lngPartyTranIDCr;
            double dAdjCR, dUnAdjCR, dTempBalance, dCopyUnAdjDr;
            // Greedy oldest-first matching. Each debit row is matched against the credit rows in
            // iSL order until its balance is used up or no credit has anything left. Example: a
            // debit of 100 against credits of 30 and 120 records two pairs, 30 and 70. The first
            // credit ends fully adjusted at 30, and the second at 70 with 50 still open for the
            // next debit row. Debit rows are taken in the order the DataTable holds them.
            foreach (DataRow rowDR in tblPartyDebit.Rows)
            {
                lngPartyTranIDDr = Convert.ToInt64(rowDR["iPartyTranID"]);
                // dUnAdjCR holds what is still unmatched of the current debit row. dCopyUnAdjDr
                // keeps the starting amount so the debit's adjusted total can be derived as start
                // minus remaining.
                dCopyUnAdjDr = dUnAdjCR = MyCore.GetDouble(rowDR["dUnAdjAmount"]);

                // A debit row with nothing open skips the loop. The listing query already returns
                // only rows above zero.
                while (dUnAdjCR > 0)
                {
                    // dAdjustAmount accumulates on credit rows across all debit rows. This filter
                    // therefore returns only credits with balance left, already sorted so the
                    // earliest due date comes first.
                    DataRow[] drArray = tblPartyCredit.Select("dAdjustAmount < dUnAdjAmount", "iSL", DataViewRowState.CurrentRows);
                    // Every credit is exhausted. The rest of this debit, and of every later debit,
                    // stays unmatched.
                    if (drArray.Length == 0)
                    {
                        break;
                    }

                    // The snapshot is walked in iSL order. If every credit in it is used up and
                    // the debit still has a balance, the while loop selects again, finds none and
                    // breaks.
                    foreach (DataRow rowCR in drArray)
                    {
                        lngPartyTranIDCr = Convert.ToInt64(rowCR["iPartyTranID"]);
                        dAdjCR = MyCore.GetDouble(rowCR["dAdjustAmount"]);
                        // dTempBalance is the credit's open amount less what earlier steps have
                        // taken from it. Example: 120 open with 70 taken leaves 50.
                        dTempBalance = MyCore.GetDouble(rowCR["dUnAdjAmount"]) - dAdjCR;

                        // The credit's open balance is smaller than what the debit still needs.
                        // The whole credit is consumed and the loop moves on to the next credit.
                        // Example: the debit needs 100 and the credit has 30 left, so 70 remains
                        // and 30 is recorded.
                        if (dTempBalance < dUnAdjCR)
                        {
                            //Debit amount greater than credit; adjust all credit node along with partial debit node
                            dUnAdjCR -= dTempBalance;
                            // This is the total taken from this debit so far, not just the last
                            // step. Example: 100 - 70 = 30.
                            rowDR["dAdjustAmount"] = dCopyUnAdjDr - dUnAdjCR;
                            // A credit marked fully adjusted fails the next Select filter and is
                            // not offered again.
                            rowCR["dAdjustAmount"] = rowCR["dUnAdjAmount"];
                            tblAutoAdjustments.Rows.Add(lngPartyTranIDDr, lngPartyTranIDCr, dTempBalance);
                        }
                        else if (dTempBalance > dUnAdjCR)
                        {
                            //Credit amount greater than debit; adjust all debit node along with credit node
                            rowDR["dAdjustAmount"] = rowDR["dUnAdjAmount"];
                            // This adds to whatever an earlier debit row already took from the
                            // same credit. Example: 0 + 70 leaves the credit of 120 with 50 open.
                            rowCR["dAdjustAmount"] = dAdjCR + dUnAdjCR;
                            tblAutoAdjustments.Rows.Add(lngPartyTranIDDr, lngPartyTranIDCr, dUnAdjCR);
                            dUnAdjCR = 0;
                            // The break leaves the credit loop with dUnAdjCR at 0, so the
                            // enclosing while loop also ends.
                            break;
                        }
                        else
                        {
                            //Balance Matches; adjust all debit and credit nodes
                            rowDR["dAdjustAmount"] = rowDR["dUnAdjAmount"];
                            // On an exact match both rows end fully adjusted. Example: a debit of
                            // 50 against a credit with 50 left records one pair of 50.
                            rowCR["dAdjustAmount"] = rowCR["dUnAdjAmount"];
                            tblAutoAdjustments.Rows.Add(lngPartyTranIDDr, lngPartyTranIDCr, dUnAdjCR);
                            dUnAdjCR = 0;
                            break;
                        }
                    }
                }
            }

            //Write adjusted amounts to database
            SqlTransaction sqlTran = null;
            // sqlTran is declared outside the try so the finally block can roll back when any
            // statement before the commit throws. The exception still propagates and reaches the
            // completion handler as e.Error.
            try
            {
                using (DBH dbh = new DBH(true))
                {
                    SqlConnection conn = dbh.GetConnection();
                    SqlCommand sqlCmd = conn.CreateCommand();
                    // Every PartyAdjustment insert and PartyAdjustable update below shares this
                    // transaction. They are saved together or not at all.
                    sqlTran = conn.BeginTransaction();
                    sqlCmd.Connection = conn;
                    // SqlClient requires a command on a connection with an open transaction to
                    // carry that transaction, or execution throws.
                    sqlCmd.Transaction = sqlTran;
                    StringBuilder sbQuery = new StringBuilder();

                    //Generate adjustment insert separately
                    sbQuery.AppendLine("INSERT INTO PartyAdjustment");
                    sbQuery.AppendLine("(");
                    sbQuery.AppendLine(" dAdjAmount,");
                    sbQuery.AppendLine(" iPartyTranIDDr,");
                    sbQuery.AppendLine(" iPartyTranIDCr,");
                    sbQuery.AppendLine(" dteAdjustment,");
                    sbQuery.AppendLine(" bolAutoPost");
                    sbQuery.AppendLine(")");
                    sbQuery.AppendLine("VALUES");
                    sbQuery.AppendLine("(");
                    sbQuery.AppendLine(" @dAdjAmount,");
                    sbQuery.AppendLine(" @iPartyTranIDDr,");
                    sbQuery.AppendLine(" @iPartyTranIDCr,");
                    sbQuery.AppendLine(" GETDATE(),");
                    sbQuery.AppendLine(" 1");
                    sbQuery.AppendLine(");");
                    sqlCmd.CommandText = sbQuery.ToString();
                    // The parameters are created once and only their values change for each pair,
                    // so a single command serves every insert. SqlDbType.Float matches the double
                    // values in dAdjAmount.
                    sqlCmd.Parameters.Add("@dAdjAmount", SqlDbType.Float);
                    sqlCmd.Parameters.Add("@iPartyTranIDDr", SqlDbType.BigInt);
                    sqlCmd.Parameters.Add("@iPartyTranIDCr", SqlDbType.BigInt);

                    // One INSERT is sent per matched pair, with bolAutoPost = 1 and the server's
                    // current time as the adjustment date.
                    foreach (DataRow dr in tblAutoAdjustments.Rows)
                    {
                        sqlCmd.Parameters["@dAdjAmount"].Value = dr["dAdjAmount"];
                        sqlCmd.Parameters["@iPartyTranIDDr"].Value = dr["iPartyTranIDDr"];
                        sqlCmd.Parameters["@iPartyTranIDCr"].Value = dr["iPartyTranIDCr"];
                        sqlCmd.ExecuteNonQuery();
                    }

                    //Generate update separately (first debit table then credit table)
                    sbQuery.Length = 0;
                    sbQuery.AppendLine("UPDATE PartyAdjustable");
                    sbQuery.AppendLine("SET dUnAdjAmount = @dUnAdjAmount");
                    sbQuery.AppendLine("WHERE iPartyTranID = @iPartyTranID;");
                    sqlCmd.CommandText = sbQuery.ToString();
                    // The old parameters are cleared because the UPDATE statement only knows
                    // @dUnAdjAmount and @iPartyTranID.
                    sqlCmd.Parameters.Clear();
                    sqlCmd.Parameters.Add("@dUnAdjAmount", SqlDbType.Float);
                    sqlCmd.Parameters.Add("@iPartyTranID", SqlDbType.BigInt);

                    // Only rows touched by the matching are written. The new open amount is the
                    // old amount minus what was adjusted. Example: 120 - 70 leaves 50.
                    DataRow[] drArrayDr = tblPartyDebit.Select("dAdjustAmount > 0", "iSL", DataViewRowState.CurrentRows);
                    // Debit rows are written first, then credit rows, each in iSL order. The order
                    // does not change the values written.
                    foreach (DataRow dr in drArrayDr)
                    {
                        // The worker changed only dAdjustAmount, so dUnAdjAmount still holds the
                        // amount loaded before matching, and the difference is the new open
                        // amount.
                        sqlCmd.Parameters["@dUnAdjAmount"].Value = Convert.ToDouble(dr["dUnAdjAmount"]) - Convert.ToDouble(dr["dAdjustAmount"]);
                        sqlCmd.Parameters["@iPartyTranID"].Value = dr["iPartyTranID"];
                        sqlCmd.ExecuteNonQuery();
                    }

                    DataRow[] drArrayCr = tblPartyCredit.Select("dAdjustAmount > 0", "iSL", DataViewRowState.CurrentRows);
                    foreach (DataRow dr in drArrayCr)
                    {
                        sqlCmd.Parameters["@dUnAdjAmount"].Value = Convert.ToDouble(dr["dUnAdjAmount"]) - Convert.ToDouble(dr["dAdjustAmount"]);
                        sqlCmd.Parameters["@iPartyTranID"].Value = dr["iPartyTranID"];
                        sqlCmd.ExecuteNonQuery();
                    }

                    sqlTran.Commit();
                    // Clearing the reference tells the finally block that the commit succeeded, so
                    // no rollback is attempted.
                    sqlTran = null;
                }
            }
            finally
            {
                // Any error from Rollback is discarded, so the exception from the try block is the
                // one that is reported.
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch { }
            }

            // The result is set only after a successful commit. On any failure the exception takes
            // its place.
            e.Result = dsReceived;
        }

        /// <summary>
        /// Runs on the UI thread after auto-matching. It rebinds both grids to the DataSet the
        /// worker returned, hides the progress row and reports completion. Errors are shown and
        /// logged in the same way as in the loading handler.
        /// </summary>
        private void bgwAutoProcessGridData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                cmdNext.Enabled = true;

                //Check if there is any error
                if (e.Error != null)
                {
                    throw e.Error;
                }

                DataSet dsProcessed = (DataSet)e.Result;
                // The grids now show each row's adjusted amount. Due-Amount still shows the open
                // amount from before matching, because the worker changed only dAdjustAmount in
                // memory.
                rdgvDebit.DataSource = dsProcessed.Tables[0];
                rdgvCredit.DataSource = dsProcessed.Tables[1];

                //Hide progress
                tlpAdjustment.Visible = false;

                Msg.ShowInfo("Auto adjustment completed for the selected party");
            }
            catch (Exception ex)
            {
                tlpAdjustment.Visible = false;
                Msg.ShowError(ex.Message);
                //Log to file
                StringBuilder sbExMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExMessage.AppendLine();
                    sbExMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// The two "All Documents" options are tied together. Choosing one side forces the other.
        /// Leaving it on one side moves the other side to "All Unadjusted". Clearing existing
        /// adjustments is forced on and locked while it is chosen, matching the full rebuild in
        /// DoWork. Setting the other group's button raises that group's handler, which stops
        /// because the target state is already set.
        /// </summary>
        private void rdoDebit_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button being cleared and for the one being set, so
            // this handler runs twice per click with the same end result.
            if (rdoDrAllDoc.Checked)
            {
                rdoCrAllDoc.Checked = true;
            }
            else if (rdoCrAllDoc.Checked)
            {
                rdoCrUnadjDoc.Checked = true;
            }

            bool bolAllDocChk = rdoDrAllDoc.Checked || rdoCrAllDoc.Checked;
            chkClearExistingAdjustment.Checked = bolAllDocChk;
            chkClearExistingAdjustment.Enabled = !bolAllDocChk;
        }

        /// <summary>
        /// This mirrors rdoDebit_CheckedChanged with the two sides swapped.
        /// </summary>
        private void rdoCredit_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoCrAllDoc.Checked)
            {
                rdoDrAllDoc.Checked = true;
            }
            else if (rdoDrAllDoc.Checked)
            {
                rdoDrUnadjDoc.Checked = true;
            }

            bool bolAllDocChk = rdoDrAllDoc.Checked || rdoCrAllDoc.Checked;
            chkClearExistingAdjustment.Checked = bolAllDocChk;
            chkClearExistingAdjustment.Enabled = !bolAllDocChk;
        }

        private void chkClearExistingAdjustment_CheckedChanged(object sender, EventArgs e)
        {
            // The label follows the checkbox, including when the All Documents handlers set the
            // checkbox in code.
            lblWarning.Visible = chkClearExistingAdjustment.Checked;
        }

        private void mnuExportDr_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(rdgvDebit);
        }

        private void mnuExportCr_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(rdgvCredit);
        }

        /// <summary>
        /// Auto mode always loads both sides, so the choice of which side to list does not apply.
        /// </summary>
        private void chkAutoAdjustment_CheckedChanged(object sender, EventArgs e)
        {
            cmbListDocType.Visible = !chkAutoAdjustment.Checked;
        }

        private void rdgvDebit_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header row.
            if (e.RowIndex < 0)
            {
                return;
            }
            // After auto-matching the grids are bound as well, so a double-click opens the dialog
            // in that mode too.
            ManualAdjustPartyDoc(e.RowIndex, true);
        }

        private void rdgvDebit_KeyDown(object sender, KeyEventArgs e)
        {
            // With full-row selection, Enter acts only when exactly one row is selected.
            if (e.KeyCode != Keys.Enter || rdgvDebit.SelectedRows.Count != 1)
            {
                return;
            }
            ManualAdjustPartyDoc(rdgvDebit.SelectedRows[0].Index, true);
        }

        private void rdgvCredit_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            ManualAdjustPartyDoc(e.RowIndex, false);
        }

        private void rdgvCredit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter || rdgvCredit.SelectedRows.Count != 1)
            {
                return;
            }
            ManualAdjustPartyDoc(rdgvCredit.SelectedRows[0].Index, false);
        }

        #endregion

        #region Enums

        /// <summary>
        /// AllUnadjusted and AllDoc add no document-type filter. AllDoc on both sides also triggers
        /// the full rebuild in bgwGenerateGridData_DoWork.
        /// </summary>
        private enum CreditDocSrc
        {
            Purchase = 0,
            SaleReturn = 1,
            CashReceipt = 2,
            CreditNote = 3,
            AllUnadjusted = 4,
            AllDoc = 5
        }

        /// <summary>
        /// The debit counterpart of CreditDocSrc. Only the four document-type members add a
        /// vDocType filter in GetAdjustableDebitDoc.
        /// </summary>
        private enum DebitDocSrc
        {
            /// <summary>
            /// The numeric values are never used in this form. The enums are only compared member
            /// against member.
            /// </summary>
            PurchaseReturn = 0,
            Sale = 1,
            CashPayment = 2,
            DebitNote = 3,
            AllUnadjusted = 4,
            AllDoc = 5
        }

        #endregion

        #region Designer

        /// <summary>
        /// Owns the components created with it, such as the panels, layout panels and context
        /// menus. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private System.Windows.Forms.GroupBox gbEntryForm;
        private WELMERIO.Controls.Extended.ButtonExtended cmdNext;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private System.Windows.Forms.Label lblProgressMsg;
        private System.Windows.Forms.ProgressBar progBar;
        /// <summary>
        /// Visible only while chkClearExistingAdjustment is checked.
        /// </summary>
        private System.Windows.Forms.Label lblWarning;
        /// <summary>
        /// Loads the listing. It is started from cmdNext_Click, and its completion handler may
        /// start bgwAutoProcessGridData.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwGenerateGridData;
        private System.Windows.Forms.GroupBox gbDebit;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoDrAllDoc;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoDrUnadjDoc;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoDrDebitNote;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoDrCashBook;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoDrSale;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoDrPurcReturn;
        /// <summary>
        /// TagLong1 holds the picked party's ledger ID. It is set in vcmbPartyLedger_RowSelected
        /// and checked in cmdNext_Click.
        /// </summary>
        private WELMERIO.Controls.Custom.VComboBox vcmbPartyLedger;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbCredit;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoCrAllDoc;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoCrUnadjDoc;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoCrCreditNote;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoCrCashBook;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoCrSaleReturn;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoCrPurc;
        private WELMERIO.Controls.Extended.TabControlExtended tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpParam;
        private System.Windows.Forms.TabPage tabPage2;
        /// <summary>
        /// The progress row with lblProgressMsg and the marquee progBar. It is shown while a worker
        /// runs and hidden by the completion handlers.
        /// </summary>
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpAdjustment;
        private WELMERIO.Controls.Extended.RDataGridView rdgvDebit;
        private WELMERIO.Controls.Extended.RDataGridView rdgvCredit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Panel1 holds the debit grid and Panel2 the credit grid. cmdNext_Click collapses one of
        /// them in manual mode.
        /// </summary>
        private WELMERIO.Controls.Extended.SplitContainerExtended splitControl;
        /// <summary>
        /// Performs the matching and the save in auto mode. It is started only from
        /// bgwGenerateGridData_RunWorkerCompleted.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwAutoProcessGridData;
        private System.Windows.Forms.ContextMenuStrip mnuCtxDebit;
        private System.Windows.Forms.ToolStripMenuItem mnuExportDr;
        private System.Windows.Forms.ContextMenuStrip mnuCtxCredit;
        private System.Windows.Forms.ToolStripMenuItem mnuExportCr;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkClearExistingAdjustment;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkAutoAdjustment;
        /// <summary>
        /// Shown only after a manual listing loads. BackToTabPage1 hides it again.
        /// </summary>
        private System.Windows.Forms.Label lblManualAdjHint;
        /// <summary>
        /// Index 0 lists debited documents and index 1 credited ones. The items are added in
        /// InitializeComponent.
        /// </summary>
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbListDocType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDrSL;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDrDueDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDrDocDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDrDocType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDrDocNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDrRefNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDrDocAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDrDueAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDrAdjAmount;
        /// <summary>
        /// Hidden. It must remain the last debit column, because ManualAdjustPartyDoc reads the key
        /// at ColumnCount - 1.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colDrPartyTranID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrSL;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrDueDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrDocDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrDocType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrDocNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrRefNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrDocAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrDueAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrAdjAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrPartyTranID;

        /// <summary>
        /// Disposes the designer container first, then lets the base form dispose itself and its
        /// child controls.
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
        /// Creates the controls, sets each grid column's DataPropertyName to an alias from the
        /// listing queries, and connects the handlers of this form. Both grids get ten designer
        /// columns each, with the PartyTranID column hidden and last.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbEntryForm = new System.Windows.Forms.GroupBox();
            this.cmbListDocType = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.chkAutoAdjustment = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkClearExistingAdjustment = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.label2 = new System.Windows.Forms.Label();
            this.gbCredit = new System.Windows.Forms.GroupBox();
            this.rdoCrAllDoc = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.rdoCrUnadjDoc = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.rdoCrCreditNote = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.rdoCrCashBook = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.rdoCrSaleReturn = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.rdoCrPurc = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.gbDebit = new System.Windows.Forms.GroupBox();
            this.rdoDrAllDoc = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.rdoDrUnadjDoc = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.rdoDrDebitNote = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.rdoDrCashBook = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.rdoDrSale = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.rdoDrPurcReturn = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.vcmbPartyLedger = new WELMERIO.Controls.Custom.VComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblWarning = new System.Windows.Forms.Label();
            this.lblProgressMsg = new System.Windows.Forms.Label();
            this.progBar = new System.Windows.Forms.ProgressBar();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdNext = new WELMERIO.Controls.Extended.ButtonExtended();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblManualAdjHint = new System.Windows.Forms.Label();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.bgwGenerateGridData = new System.ComponentModel.BackgroundWorker();
            this.tabControl = new WELMERIO.Controls.Extended.TabControlExtended();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tlpParam = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.splitControl = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.rdgvDebit = new WELMERIO.Controls.Extended.RDataGridView();
            this.colDrSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDrDueDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDrDocDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDrDocType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDrDocNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDrRefNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDrDocAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDrDueAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDrAdjAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDrPartyTranID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mnuCtxDebit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExportDr = new System.Windows.Forms.ToolStripMenuItem();
            this.label3 = new System.Windows.Forms.Label();
            this.rdgvCredit = new WELMERIO.Controls.Extended.RDataGridView();
            this.colCrSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrDueDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrDocDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrDocType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrDocNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrRefNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrDocAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrDueAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrAdjAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrPartyTranID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mnuCtxCredit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExportCr = new System.Windows.Forms.ToolStripMenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.tlpAdjustment = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.bgwAutoProcessGridData = new System.ComponentModel.BackgroundWorker();
            this.gbEntryForm.SuspendLayout();
            this.gbCredit.SuspendLayout();
            this.gbDebit.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tlpParam.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.splitControl.Panel1.SuspendLayout();
            this.splitControl.Panel2.SuspendLayout();
            this.splitControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgvDebit)).BeginInit();
            this.mnuCtxDebit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgvCredit)).BeginInit();
            this.mnuCtxCredit.SuspendLayout();
            this.tlpAdjustment.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEntryForm
            // 
            this.gbEntryForm.Controls.Add(this.cmbListDocType);
            this.gbEntryForm.Controls.Add(this.chkAutoAdjustment);
            this.gbEntryForm.Controls.Add(this.chkClearExistingAdjustment);
            this.gbEntryForm.Controls.Add(this.label2);
            this.gbEntryForm.Controls.Add(this.gbCredit);
            this.gbEntryForm.Controls.Add(this.gbDebit);
            this.gbEntryForm.Controls.Add(this.vcmbPartyLedger);
            this.gbEntryForm.Controls.Add(this.label1);
            this.gbEntryForm.Controls.Add(this.lblWarning);
            this.gbEntryForm.Location = new System.Drawing.Point(166, 8);
            this.gbEntryForm.Name = "gbEntryForm";
            this.gbEntryForm.Size = new System.Drawing.Size(637, 340);
            this.gbEntryForm.TabIndex = 0;
            this.gbEntryForm.TabStop = false;
            // 
            // cmbListDocType
            // 
            this.cmbListDocType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbListDocType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbListDocType.FormattingEnabled = true;
            this.cmbListDocType.Items.AddRange(new object[] {
            "List Document where Party Ledger was Debited",
            "List Document where Party Ledger was Credited"});
            this.cmbListDocType.Location = new System.Drawing.Point(29, 280);
            this.cmbListDocType.Name = "cmbListDocType";
            this.cmbListDocType.Size = new System.Drawing.Size(576, 21);
            this.cmbListDocType.TabIndex = 7;
            // 
            // chkAutoAdjustment
            // 
            this.chkAutoAdjustment.AutoSize = true;
            this.chkAutoAdjustment.Location = new System.Drawing.Point(32, 256);
            this.chkAutoAdjustment.Name = "chkAutoAdjustment";
            this.chkAutoAdjustment.Size = new System.Drawing.Size(172, 17);
            this.chkAutoAdjustment.TabIndex = 6;
            this.chkAutoAdjustment.Text = "Perform Automatic Adjustments";
            this.chkAutoAdjustment.UseVisualStyleBackColor = true;
            this.chkAutoAdjustment.CheckedChanged += new System.EventHandler(this.chkAutoAdjustment_CheckedChanged);
            // 
            // chkClearExistingAdjustment
            // 
            this.chkClearExistingAdjustment.AutoSize = true;
            this.chkClearExistingAdjustment.Location = new System.Drawing.Point(32, 233);
            this.chkClearExistingAdjustment.Name = "chkClearExistingAdjustment";
            this.chkClearExistingAdjustment.Size = new System.Drawing.Size(254, 17);
            this.chkClearExistingAdjustment.TabIndex = 5;
            this.chkClearExistingAdjustment.Text = "Clear all existing adjustment of the selected party";
            this.chkClearExistingAdjustment.UseVisualStyleBackColor = true;
            this.chkClearExistingAdjustment.CheckedChanged += new System.EventHandler(this.chkClearExistingAdjustment_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(288, 142);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Adjust With";
            // 
            // gbCredit
            // 
            this.gbCredit.Controls.Add(this.rdoCrAllDoc);
            this.gbCredit.Controls.Add(this.rdoCrUnadjDoc);
            this.gbCredit.Controls.Add(this.rdoCrCreditNote);
            this.gbCredit.Controls.Add(this.rdoCrCashBook);
            this.gbCredit.Controls.Add(this.rdoCrSaleReturn);
            this.gbCredit.Controls.Add(this.rdoCrPurc);
            this.gbCredit.Location = new System.Drawing.Point(355, 65);
            this.gbCredit.Name = "gbCredit";
            this.gbCredit.Size = new System.Drawing.Size(250, 160);
            this.gbCredit.TabIndex = 4;
            this.gbCredit.TabStop = false;
            this.gbCredit.Text = "Document where Party Ledger was Credited";
            // 
            // rdoCrAllDoc
            // 
            this.rdoCrAllDoc.AutoSize = true;
            this.rdoCrAllDoc.Location = new System.Drawing.Point(7, 135);
            this.rdoCrAllDoc.Name = "rdoCrAllDoc";
            this.rdoCrAllDoc.Size = new System.Drawing.Size(182, 17);
            this.rdoCrAllDoc.TabIndex = 5;
            this.rdoCrAllDoc.Text = "All Documents including Adjusted";
            this.rdoCrAllDoc.UseVisualStyleBackColor = true;
            this.rdoCrAllDoc.CheckedChanged += new System.EventHandler(this.rdoCredit_CheckedChanged);
            // 
            // rdoCrUnadjDoc
            // 
            this.rdoCrUnadjDoc.AutoSize = true;
            this.rdoCrUnadjDoc.Checked = true;
            this.rdoCrUnadjDoc.Location = new System.Drawing.Point(7, 112);
            this.rdoCrUnadjDoc.Name = "rdoCrUnadjDoc";
            this.rdoCrUnadjDoc.Size = new System.Drawing.Size(150, 17);
            this.rdoCrUnadjDoc.TabIndex = 4;
            this.rdoCrUnadjDoc.TabStop = true;
            this.rdoCrUnadjDoc.Text = "All Unadjusted Documents";
            this.rdoCrUnadjDoc.UseVisualStyleBackColor = true;
            this.rdoCrUnadjDoc.CheckedChanged += new System.EventHandler(this.rdoCredit_CheckedChanged);
            // 
            // rdoCrCreditNote
            // 
            this.rdoCrCreditNote.AutoSize = true;
            this.rdoCrCreditNote.Location = new System.Drawing.Point(7, 89);
            this.rdoCrCreditNote.Name = "rdoCrCreditNote";
            this.rdoCrCreditNote.Size = new System.Drawing.Size(78, 17);
            this.rdoCrCreditNote.TabIndex = 3;
            this.rdoCrCreditNote.Text = "Credit Note";
            this.rdoCrCreditNote.UseVisualStyleBackColor = true;
            this.rdoCrCreditNote.CheckedChanged += new System.EventHandler(this.rdoCredit_CheckedChanged);
            // 
            // rdoCrCashBook
            // 
            this.rdoCrCashBook.AutoSize = true;
            this.rdoCrCashBook.Location = new System.Drawing.Point(7, 66);
            this.rdoCrCashBook.Name = "rdoCrCashBook";
            this.rdoCrCashBook.Size = new System.Drawing.Size(128, 17);
            this.rdoCrCashBook.TabIndex = 2;
            this.rdoCrCashBook.Text = "Cash Book (Receipts)";
            this.rdoCrCashBook.UseVisualStyleBackColor = true;
            this.rdoCrCashBook.CheckedChanged += new System.EventHandler(this.rdoCredit_CheckedChanged);
            // 
            // rdoCrSaleReturn
            // 
            this.rdoCrSaleReturn.AutoSize = true;
            this.rdoCrSaleReturn.Location = new System.Drawing.Point(7, 43);
            this.rdoCrSaleReturn.Name = "rdoCrSaleReturn";
            this.rdoCrSaleReturn.Size = new System.Drawing.Size(81, 17);
            this.rdoCrSaleReturn.TabIndex = 1;
            this.rdoCrSaleReturn.Text = "Sale Return";
            this.rdoCrSaleReturn.UseVisualStyleBackColor = true;
            this.rdoCrSaleReturn.CheckedChanged += new System.EventHandler(this.rdoCredit_CheckedChanged);
            // 
            // rdoCrPurc
            // 
            this.rdoCrPurc.AutoSize = true;
            this.rdoCrPurc.Location = new System.Drawing.Point(7, 20);
            this.rdoCrPurc.Name = "rdoCrPurc";
            this.rdoCrPurc.Size = new System.Drawing.Size(70, 17);
            this.rdoCrPurc.TabIndex = 0;
            this.rdoCrPurc.Text = "Purchase";
            this.rdoCrPurc.UseVisualStyleBackColor = true;
            this.rdoCrPurc.CheckedChanged += new System.EventHandler(this.rdoCredit_CheckedChanged);
            // 
            // gbDebit
            // 
            this.gbDebit.Controls.Add(this.rdoDrAllDoc);
            this.gbDebit.Controls.Add(this.rdoDrUnadjDoc);
            this.gbDebit.Controls.Add(this.rdoDrDebitNote);
            this.gbDebit.Controls.Add(this.rdoDrCashBook);
            this.gbDebit.Controls.Add(this.rdoDrSale);
            this.gbDebit.Controls.Add(this.rdoDrPurcReturn);
            this.gbDebit.Location = new System.Drawing.Point(32, 66);
            this.gbDebit.Name = "gbDebit";
            this.gbDebit.Size = new System.Drawing.Size(250, 160);
            this.gbDebit.TabIndex = 2;
            this.gbDebit.TabStop = false;
            this.gbDebit.Text = "Document where Party Ledger was Debited";
            // 
            // rdoDrAllDoc
            // 
            this.rdoDrAllDoc.AutoSize = true;
            this.rdoDrAllDoc.Location = new System.Drawing.Point(7, 134);
            this.rdoDrAllDoc.Name = "rdoDrAllDoc";
            this.rdoDrAllDoc.Size = new System.Drawing.Size(182, 17);
            this.rdoDrAllDoc.TabIndex = 5;
            this.rdoDrAllDoc.Text = "All Documents including Adjusted";
            this.rdoDrAllDoc.UseVisualStyleBackColor = true;
            this.rdoDrAllDoc.CheckedChanged += new System.EventHandler(this.rdoDebit_CheckedChanged);
            // 
            // rdoDrUnadjDoc
            // 
            this.rdoDrUnadjDoc.AutoSize = true;
            this.rdoDrUnadjDoc.Checked = true;
            this.rdoDrUnadjDoc.Location = new System.Drawing.Point(7, 111);
            this.rdoDrUnadjDoc.Name = "rdoDrUnadjDoc";
            this.rdoDrUnadjDoc.Size = new System.Drawing.Size(150, 17);
            this.rdoDrUnadjDoc.TabIndex = 4;
            this.rdoDrUnadjDoc.TabStop = true;
            this.rdoDrUnadjDoc.Text = "All Unadjusted Documents";
            this.rdoDrUnadjDoc.UseVisualStyleBackColor = true;
            this.rdoDrUnadjDoc.CheckedChanged += new System.EventHandler(this.rdoDebit_CheckedChanged);
            // 
            // rdoDrDebitNote
            // 
            this.rdoDrDebitNote.AutoSize = true;
            this.rdoDrDebitNote.Location = new System.Drawing.Point(7, 88);
            this.rdoDrDebitNote.Name = "rdoDrDebitNote";
            this.rdoDrDebitNote.Size = new System.Drawing.Size(76, 17);
            this.rdoDrDebitNote.TabIndex = 3;
            this.rdoDrDebitNote.Text = "Debit Note";
            this.rdoDrDebitNote.UseVisualStyleBackColor = true;
            this.rdoDrDebitNote.CheckedChanged += new System.EventHandler(this.rdoDebit_CheckedChanged);
            // 
            // rdoDrCashBook
            // 
            this.rdoDrCashBook.AutoSize = true;
            this.rdoDrCashBook.Location = new System.Drawing.Point(7, 65);
            this.rdoDrCashBook.Name = "rdoDrCashBook";
            this.rdoDrCashBook.Size = new System.Drawing.Size(132, 17);
            this.rdoDrCashBook.TabIndex = 2;
            this.rdoDrCashBook.Text = "Cash Book (Payments)";
            this.rdoDrCashBook.UseVisualStyleBackColor = true;
            this.rdoDrCashBook.CheckedChanged += new System.EventHandler(this.rdoDebit_CheckedChanged);
            // 
            // rdoDrSale
            // 
            this.rdoDrSale.AutoSize = true;
            this.rdoDrSale.Location = new System.Drawing.Point(7, 42);
            this.rdoDrSale.Name = "rdoDrSale";
            this.rdoDrSale.Size = new System.Drawing.Size(46, 17);
            this.rdoDrSale.TabIndex = 1;
            this.rdoDrSale.Text = "Sale";
            this.rdoDrSale.UseVisualStyleBackColor = true;
            this.rdoDrSale.CheckedChanged += new System.EventHandler(this.rdoDebit_CheckedChanged);
            // 
            // rdoDrPurcReturn
            // 
            this.rdoDrPurcReturn.AutoSize = true;
            this.rdoDrPurcReturn.Location = new System.Drawing.Point(7, 19);
            this.rdoDrPurcReturn.Name = "rdoDrPurcReturn";
            this.rdoDrPurcReturn.Size = new System.Drawing.Size(105, 17);
            this.rdoDrPurcReturn.TabIndex = 0;
            this.rdoDrPurcReturn.Text = "Purchase Return";
            this.rdoDrPurcReturn.UseVisualStyleBackColor = true;
            this.rdoDrPurcReturn.CheckedChanged += new System.EventHandler(this.rdoDebit_CheckedChanged);
            // 
            // vcmbPartyLedger
            // 
            this.vcmbPartyLedger.Location = new System.Drawing.Point(29, 37);
            this.vcmbPartyLedger.Name = "vcmbPartyLedger";
            this.vcmbPartyLedger.Size = new System.Drawing.Size(576, 22);
            this.vcmbPartyLedger.TabIndex = 1;
            this.vcmbPartyLedger.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbPartyLedger_RowSelected);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Party Ledger";
            // 
            // lblWarning
            // 
            this.lblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblWarning.AutoSize = true;
            this.lblWarning.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblWarning.Image = global::WELMERIO.Properties.Resources.Warning16;
            this.lblWarning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWarning.Location = new System.Drawing.Point(26, 311);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblWarning.Size = new System.Drawing.Size(300, 19);
            this.lblWarning.TabIndex = 8;
            this.lblWarning.Text = "       All existing adjustment of the selected party will be cleared";
            this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWarning.Visible = false;
            // 
            // lblProgressMsg
            // 
            this.lblProgressMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProgressMsg.Location = new System.Drawing.Point(3, 3);
            this.lblProgressMsg.Margin = new System.Windows.Forms.Padding(3);
            this.lblProgressMsg.Name = "lblProgressMsg";
            this.lblProgressMsg.Size = new System.Drawing.Size(964, 13);
            this.lblProgressMsg.TabIndex = 0;
            this.lblProgressMsg.Text = "Operation in progress...";
            // 
            // progBar
            // 
            this.progBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progBar.Location = new System.Drawing.Point(3, 22);
            this.progBar.Name = "progBar";
            this.progBar.Size = new System.Drawing.Size(964, 10);
            this.progBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progBar.TabIndex = 1;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Location = new System.Drawing.Point(901, 5);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Party32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(949, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 32;
            // 
            // cmdNext
            // 
            this.cmdNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNext.Location = new System.Drawing.Point(818, 5);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new System.Drawing.Size(75, 25);
            this.cmdNext.TabIndex = 0;
            this.cmdNext.Text = "&Adjust";
            this.cmdNext.UseVisualStyleBackColor = true;
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.lblManualAdjHint);
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(984, 38);
            this.picHeader.TabIndex = 25;
            // 
            // lblManualAdjHint
            // 
            this.lblManualAdjHint.AutoSize = true;
            this.lblManualAdjHint.BackColor = System.Drawing.Color.Transparent;
            this.lblManualAdjHint.ForeColor = System.Drawing.Color.Gold;
            this.lblManualAdjHint.Location = new System.Drawing.Point(7, 11);
            this.lblManualAdjHint.Name = "lblManualAdjHint";
            this.lblManualAdjHint.Size = new System.Drawing.Size(300, 13);
            this.lblManualAdjHint.TabIndex = 33;
            this.lblManualAdjHint.Text = "Double Click or Press Enter on a row to select it for adjustment";
            this.lblManualAdjHint.Visible = false;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdNext);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 427);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(984, 34);
            this.panBottom.TabIndex = 1;
            // 
            // bgwGenerateGridData
            // 
            this.bgwGenerateGridData.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGenerateGridData_DoWork);
            this.bgwGenerateGridData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGenerateGridData_RunWorkerCompleted);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 38);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(984, 389);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tlpParam);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(976, 363);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tlpParam
            // 
            this.tlpParam.ColumnCount = 3;
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpParam.Controls.Add(this.gbEntryForm, 1, 1);
            this.tlpParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpParam.Location = new System.Drawing.Point(3, 3);
            this.tlpParam.Name = "tlpParam";
            this.tlpParam.RowCount = 3;
            this.tlpParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpParam.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpParam.Size = new System.Drawing.Size(970, 357);
            this.tlpParam.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.splitControl);
            this.tabPage2.Controls.Add(this.tlpAdjustment);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(976, 363);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // splitControl
            // 
            this.splitControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitControl.Location = new System.Drawing.Point(3, 3);
            this.splitControl.Name = "splitControl";
            // 
            // splitControl.Panel1
            // 
            this.splitControl.Panel1.Controls.Add(this.rdgvDebit);
            this.splitControl.Panel1.Controls.Add(this.label3);
            // 
            // splitControl.Panel2
            // 
            this.splitControl.Panel2.Controls.Add(this.rdgvCredit);
            this.splitControl.Panel2.Controls.Add(this.label4);
            this.splitControl.Size = new System.Drawing.Size(970, 324);
            this.splitControl.SplitterDistance = 485;
            this.splitControl.TabIndex = 0;
            // 
            // rdgvDebit
            // 
            this.rdgvDebit.AllowUserToAddRows = false;
            this.rdgvDebit.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.rdgvDebit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDrSL,
            this.colDrDueDate,
            this.colDrDocDate,
            this.colDrDocType,
            this.colDrDocNo,
            this.colDrRefNo,
            this.colDrDocAmount,
            this.colDrDueAmount,
            this.colDrAdjAmount,
            this.colDrPartyTranID});
            this.rdgvDebit.ContextMenuStrip = this.mnuCtxDebit;
            this.rdgvDebit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rdgvDebit.Location = new System.Drawing.Point(0, 20);
            this.rdgvDebit.Name = "rdgvDebit";
            this.rdgvDebit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.rdgvDebit.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = false;
            this.rdgvDebit.Size = new System.Drawing.Size(485, 304);
            this.rdgvDebit.TabIndex = 1;
            this.rdgvDebit.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.rdgvDebit_CellDoubleClick);
            this.rdgvDebit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdgvDebit_KeyDown);
            // 
            // colDrSL
            // 
            this.colDrSL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colDrSL.DataPropertyName = "iSL";
            this.colDrSL.HeaderText = "SL";
            this.colDrSL.Name = "colDrSL";
            this.colDrSL.ReadOnly = true;
            this.colDrSL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDrSL.Width = 25;
            // 
            // colDrDueDate
            // 
            this.colDrDueDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colDrDueDate.DataPropertyName = "dteDueDate";
            this.colDrDueDate.HeaderText = "Due-Date";
            this.colDrDueDate.Name = "colDrDueDate";
            this.colDrDueDate.ReadOnly = true;
            this.colDrDueDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDrDueDate.Width = 58;
            // 
            // colDrDocDate
            // 
            this.colDrDocDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colDrDocDate.DataPropertyName = "dteDocDate";
            this.colDrDocDate.HeaderText = "Doc-Date";
            this.colDrDocDate.Name = "colDrDocDate";
            this.colDrDocDate.ReadOnly = true;
            this.colDrDocDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDrDocDate.Width = 58;
            // 
            // colDrDocType
            // 
            this.colDrDocType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colDrDocType.DataPropertyName = "vDocType";
            this.colDrDocType.HeaderText = "Document-Type";
            this.colDrDocType.Name = "colDrDocType";
            this.colDrDocType.ReadOnly = true;
            this.colDrDocType.Width = 107;
            // 
            // colDrDocNo
            // 
            this.colDrDocNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colDrDocNo.DataPropertyName = "iShowDocID";
            dataGridViewCellStyle1.Format = "000000";
            this.colDrDocNo.DefaultCellStyle = dataGridViewCellStyle1;
            this.colDrDocNo.HeaderText = "Doc-No";
            this.colDrDocNo.Name = "colDrDocNo";
            this.colDrDocNo.ReadOnly = true;
            this.colDrDocNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDrDocNo.Width = 49;
            // 
            // colDrRefNo
            // 
            this.colDrRefNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDrRefNo.DataPropertyName = "vRefNo";
            this.colDrRefNo.HeaderText = "Ref.-No";
            this.colDrRefNo.MinimumWidth = 60;
            this.colDrRefNo.Name = "colDrRefNo";
            this.colDrRefNo.ReadOnly = true;
            this.colDrRefNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDrDocAmount
            // 
            this.colDrDocAmount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colDrDocAmount.DataPropertyName = "dPartyAmount";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "0.00";
            this.colDrDocAmount.DefaultCellStyle = dataGridViewCellStyle2;
            this.colDrDocAmount.HeaderText = "Doc-Amount";
            this.colDrDocAmount.Name = "colDrDocAmount";
            this.colDrDocAmount.ReadOnly = true;
            this.colDrDocAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDrDocAmount.Width = 71;
            // 
            // colDrDueAmount
            // 
            this.colDrDueAmount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colDrDueAmount.DataPropertyName = "dUnAdjAmount";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "0.00";
            this.colDrDueAmount.DefaultCellStyle = dataGridViewCellStyle3;
            this.colDrDueAmount.HeaderText = "Due-Amount";
            this.colDrDueAmount.Name = "colDrDueAmount";
            this.colDrDueAmount.ReadOnly = true;
            this.colDrDueAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDrDueAmount.Width = 71;
            // 
            // colDrAdjAmount
            // 
            this.colDrAdjAmount.DataPropertyName = "dAdjustAmount";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "0.00";
            this.colDrAdjAmount.DefaultCellStyle = dataGridViewCellStyle4;
            this.colDrAdjAmount.HeaderText = "Adjust-Amount";
            this.colDrAdjAmount.MaxInputLength = 18;
            this.colDrAdjAmount.MinimumWidth = 80;
            this.colDrAdjAmount.Name = "colDrAdjAmount";
            this.colDrAdjAmount.ReadOnly = true;
            this.colDrAdjAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDrAdjAmount.Width = 80;
            // 
            // colDrPartyTranID
            // 
            this.colDrPartyTranID.DataPropertyName = "iPartyTranID";
            this.colDrPartyTranID.HeaderText = "PartyTranID";
            this.colDrPartyTranID.Name = "colDrPartyTranID";
            this.colDrPartyTranID.ReadOnly = true;
            this.colDrPartyTranID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDrPartyTranID.Visible = false;
            this.colDrPartyTranID.Width = 69;
            // 
            // mnuCtxDebit
            // 
            this.mnuCtxDebit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExportDr});
            this.mnuCtxDebit.Name = "mnuCtx";
            this.mnuCtxDebit.Size = new System.Drawing.Size(108, 26);
            // 
            // mnuExportDr
            // 
            this.mnuExportDr.Name = "mnuExportDr";
            this.mnuExportDr.Size = new System.Drawing.Size(107, 22);
            this.mnuExportDr.Text = "Export";
            this.mnuExportDr.Click += new System.EventHandler(this.mnuExportDr_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(485, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "Document where Party Ledger was Debited";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rdgvCredit
            // 
            this.rdgvCredit.AllowUserToAddRows = false;
            this.rdgvCredit.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.rdgvCredit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCrSL,
            this.colCrDueDate,
            this.colCrDocDate,
            this.colCrDocType,
            this.colCrDocNo,
            this.colCrRefNo,
            this.colCrDocAmount,
            this.colCrDueAmount,
            this.colCrAdjAmount,
            this.colCrPartyTranID});
            this.rdgvCredit.ContextMenuStrip = this.mnuCtxCredit;
            this.rdgvCredit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rdgvCredit.Location = new System.Drawing.Point(0, 20);
            this.rdgvCredit.Name = "rdgvCredit";
            this.rdgvCredit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.rdgvCredit.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = false;
            this.rdgvCredit.Size = new System.Drawing.Size(481, 304);
            this.rdgvCredit.TabIndex = 1;
            this.rdgvCredit.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.rdgvCredit_CellDoubleClick);
            this.rdgvCredit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdgvCredit_KeyDown);
            // 
            // colCrSL
            // 
            this.colCrSL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colCrSL.DataPropertyName = "iSL";
            this.colCrSL.HeaderText = "SL";
            this.colCrSL.Name = "colCrSL";
            this.colCrSL.ReadOnly = true;
            this.colCrSL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCrSL.Width = 25;
            // 
            // colCrDueDate
            // 
            this.colCrDueDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colCrDueDate.DataPropertyName = "dteDueDate";
            this.colCrDueDate.HeaderText = "Due-Date";
            this.colCrDueDate.Name = "colCrDueDate";
            this.colCrDueDate.ReadOnly = true;
            this.colCrDueDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCrDueDate.Width = 58;
            // 
            // colCrDocDate
            // 
            this.colCrDocDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colCrDocDate.DataPropertyName = "dteDocDate";
            this.colCrDocDate.HeaderText = "Doc-Date";
            this.colCrDocDate.Name = "colCrDocDate";
            this.colCrDocDate.ReadOnly = true;
            this.colCrDocDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCrDocDate.Width = 58;
            // 
            // colCrDocType
            // 
            this.colCrDocType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colCrDocType.DataPropertyName = "vDocType";
            this.colCrDocType.HeaderText = "Document-Type";
            this.colCrDocType.Name = "colCrDocType";
            this.colCrDocType.ReadOnly = true;
            this.colCrDocType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCrDocType.Width = 88;
            // 
            // colCrDocNo
            // 
            this.colCrDocNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colCrDocNo.DataPropertyName = "iShowDocID";
            dataGridViewCellStyle5.Format = "000000";
            this.colCrDocNo.DefaultCellStyle = dataGridViewCellStyle5;
            this.colCrDocNo.HeaderText = "Doc-No";
            this.colCrDocNo.Name = "colCrDocNo";
            this.colCrDocNo.ReadOnly = true;
            this.colCrDocNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCrDocNo.Width = 49;
            // 
            // colCrRefNo
            // 
            this.colCrRefNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCrRefNo.DataPropertyName = "vRefNo";
            this.colCrRefNo.HeaderText = "Ref.-No";
            this.colCrRefNo.MinimumWidth = 60;
            this.colCrRefNo.Name = "colCrRefNo";
            this.colCrRefNo.ReadOnly = true;
            this.colCrRefNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCrDocAmount
            // 
            this.colCrDocAmount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colCrDocAmount.DataPropertyName = "dPartyAmount";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "0.00";
            this.colCrDocAmount.DefaultCellStyle = dataGridViewCellStyle6;
            this.colCrDocAmount.HeaderText = "Doc-Amount";
            this.colCrDocAmount.Name = "colCrDocAmount";
            this.colCrDocAmount.ReadOnly = true;
            this.colCrDocAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCrDocAmount.Width = 71;
            // 
            // colCrDueAmount
            // 
            this.colCrDueAmount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colCrDueAmount.DataPropertyName = "dUnAdjAmount";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "0.00";
            this.colCrDueAmount.DefaultCellStyle = dataGridViewCellStyle7;
            this.colCrDueAmount.HeaderText = "Due-Amount";
            this.colCrDueAmount.Name = "colCrDueAmount";
            this.colCrDueAmount.ReadOnly = true;
            this.colCrDueAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCrDueAmount.Width = 71;
            // 
            // colCrAdjAmount
            // 
            this.colCrAdjAmount.DataPropertyName = "dAdjustAmount";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "0.00";
            this.colCrAdjAmount.DefaultCellStyle = dataGridViewCellStyle8;
            this.colCrAdjAmount.HeaderText = "Adjust-Amount";
            this.colCrAdjAmount.MaxInputLength = 15;
            this.colCrAdjAmount.MinimumWidth = 80;
            this.colCrAdjAmount.Name = "colCrAdjAmount";
            this.colCrAdjAmount.ReadOnly = true;
            this.colCrAdjAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCrAdjAmount.Width = 80;
            // 
            // colCrPartyTranID
            // 
            this.colCrPartyTranID.DataPropertyName = "iPartyTranID";
            this.colCrPartyTranID.HeaderText = "PartyTranID";
            this.colCrPartyTranID.Name = "colCrPartyTranID";
            this.colCrPartyTranID.ReadOnly = true;
            this.colCrPartyTranID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCrPartyTranID.Visible = false;
            this.colCrPartyTranID.Width = 69;
            // 
            // mnuCtxCredit
            // 
            this.mnuCtxCredit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExportCr});
            this.mnuCtxCredit.Name = "mnuCtx";
            this.mnuCtxCredit.Size = new System.Drawing.Size(108, 26);
            // 
            // mnuExportCr
            // 
            this.mnuExportCr.Name = "mnuExportCr";
            this.mnuExportCr.Size = new System.Drawing.Size(107, 22);
            this.mnuExportCr.Text = "Export";
            this.mnuExportCr.Click += new System.EventHandler(this.mnuExportCr_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.MediumTurquoise;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(481, 20);
            this.label4.TabIndex = 0;
            this.label4.Text = "Document where Party Ledger was Credited";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpAdjustment
            // 
            this.tlpAdjustment.ColumnCount = 1;
            this.tlpAdjustment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpAdjustment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAdjustment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAdjustment.Controls.Add(this.lblProgressMsg, 0, 0);
            this.tlpAdjustment.Controls.Add(this.progBar, 0, 1);
            this.tlpAdjustment.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpAdjustment.Location = new System.Drawing.Point(3, 327);
            this.tlpAdjustment.Name = "tlpAdjustment";
            this.tlpAdjustment.RowCount = 2;
            this.tlpAdjustment.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdjustment.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdjustment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAdjustment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAdjustment.Size = new System.Drawing.Size(970, 33);
            this.tlpAdjustment.TabIndex = 1;
            // 
            // bgwAutoProcessGridData
            // 
            this.bgwAutoProcessGridData.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwAutoProcessGridData_DoWork);
            this.bgwAutoProcessGridData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwAutoProcessGridData_RunWorkerCompleted);
            // 
            // PartyAdjustmentProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 461);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(670, 500);
            this.Name = "PartyAdjustmentProcess";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Party Adjustment Dialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gbEntryForm.ResumeLayout(false);
            this.gbEntryForm.PerformLayout();
            this.gbCredit.ResumeLayout(false);
            this.gbCredit.PerformLayout();
            this.gbDebit.ResumeLayout(false);
            this.gbDebit.PerformLayout();
            this.picHeader.ResumeLayout(false);
            this.picHeader.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tlpParam.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.splitControl.Panel1.ResumeLayout(false);
            this.splitControl.Panel2.ResumeLayout(false);
            this.splitControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdgvDebit)).EndInit();
            this.mnuCtxDebit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdgvCredit)).EndInit();
            this.mnuCtxCredit.ResumeLayout(false);
            this.tlpAdjustment.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
