/*
 * Copies balances from another company database, picked from the catalog, into the current
 * company. On load it lists every catalog company except the current database. On Refresh it
 * builds a list of commands that read the source tables through a bracket-quoted three-part name.
 * The commands are passed in that order to one ExecuteNonQueriesInTransaction call. Each
 * recalculation procedure is queued after the rows it depends on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Refreshes the current company's opening balances from the closing balances of its previous
    /// year's company (chosen from the catalog): balance-sheet ledgers take the previous closing
    /// balance as opening; product openings (ItemOpening, and the batch openings dated the first
    /// day of this financial year) become the previous opening plus its transactions.
    /// </summary>
    public class OpeningRefreshFromPreviousYearDialog : FormExtended
    {
        private readonly ComboBox cmbSourceCompany;
        private readonly CheckBox chkLedger, chkProduct;

        public OpeningRefreshFromPreviousYearDialog()
        {
            this.Text = "Refresh Opening Balances from Previous Year";
            this.Size = new System.Drawing.Size(550, 220);

            TableLayoutPanel tlpBase = new TableLayoutPanel() { Dock = DockStyle.Fill, ColumnCount = 2 };
            tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            cmbSourceCompany = new ComboBox() { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "ID" };
            chkLedger = new CheckBox() { Text = "Ledger opening balances", Checked = true, AutoSize = true };
            chkProduct = new CheckBox() { Text = "Product opening stock", Checked = true, AutoSize = true };
            Button cmdRefresh = new Button() { Text = "&Refresh", AutoSize = true };
            cmdRefresh.Click += cmdRefresh_Click;
            tlpBase.Controls.Add(new Label() { Text = "Previous year company", AutoSize = true }, 0, 0);
            tlpBase.Controls.Add(cmbSourceCompany, 1, 0);
            tlpBase.Controls.Add(chkLedger, 1, 1);
            tlpBase.Controls.Add(chkProduct, 1, 2);
            tlpBase.Controls.Add(cmdRefresh, 1, 3);
            this.Controls.Add(tlpBase);
            this.Load += Form_Load;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                // The current database name is read before the catalog is switched, so it can be
                // left out of the list.
                SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(DBH.GetSettingConnectionString());
                string sCurrentDB = csb.InitialCatalog;
                csb.InitialCatalog = Program.CatalogDatabaseName;
                // Name shows the company with its financial year in brackets (empty brackets when
                // the year is NULL), and ID holds the database name that the source tables are
                // read from.
                SqlCommand cmd = new SqlCommand("SELECT vCompanyName + N' [' + ISNULL(vFinancialYear, N'') + N']' AS Name, vDatabaseName AS ID " +
                                                "FROM CatalogMaster WHERE vDatabaseName <> @vCurrentDB ORDER BY vFinancialYear DESC, vCompanyName");
                cmd.Parameters.Add("@vCurrentDB", SqlDbType.NVarChar, 255).Value = sCurrentDB;
                using (DBH dbh = new DBH("Catalog Connection", csb.ConnectionString, true))
                {
                    cmbSourceCompany.DataSource = dbh.GetInitedDataTableObject(cmd, true);
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Nothing happens when no company is chosen or both check boxes are clear.
            if (cmbSourceCompany.SelectedValue == null || (!chkLedger.Checked && !chkProduct.Checked)) return;
            if (Msg.AskQuestion("The selected opening balances of this company will be replaced by the closing balances of " + cmbSourceCompany.Text +
                "\r\n\r\nAre you sure to continue?", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            try
            {
                // A closing bracket is doubled, so a database named "A]B" becomes "[A]]B].[dbo]."
                // and the name cannot break out of the brackets.
                string sSource = "[" + cmbSourceCompany.SelectedValue.ToString().Replace("]", "]]") + "].[dbo].";
                List<SqlCommand> lstCmds = new List<SqlCommand>();
                StringBuilder sb = new StringBuilder();
                if (chkLedger.Checked)
                {
                    // Only ledgers whose type has cFinalAccountID 'B' are updated, and they are
                    // matched to the source by the same iLedgerID. Because the join is an inner
                    // join, ledgers missing from the source keep their current opening.
                    sb.AppendLine("UPDATE G SET dOpening = ISNULL(S.dBalance, 0)");
                    sb.AppendLine("FROM GLedger AS G");
                    sb.AppendLine("INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID");
                    sb.AppendLine("INNER JOIN " + sSource + "GLedger AS S ON G.iLedgerID = S.iLedgerID");
                    sb.AppendLine("WHERE T.cFinalAccountID = 'B'");
                    lstCmds.Add(new SqlCommand(sb.ToString()));
                    // Closing balances are recalculated after the new openings are written.
                    lstCmds.Add(new SqlCommand("EXEC UpdateAllLedgerClosingBalance"));
                }
                if (chkProduct.Checked)
                {
                    // All current item openings are removed first, so items missing from the
                    // source end up with no opening row.
                    lstCmds.Add(new SqlCommand("DELETE FROM ItemOpening"));
                    // Setting Length to 0 empties the builder so it can be reused for the next
                    // statement.
                    sb.Length = 0;
                    sb.AppendLine("INSERT INTO ItemOpening (iItemCode, iLocationID, dQtyPU)");
                    // The source opening and every source transaction are summed per item and
                    // location; for example, an opening of 10 with transactions of +5 and -3 gives
                    // 12. Only items that still exist here are kept.
                    sb.AppendLine("SELECT iItemCode, iLocationID, ISNULL(SUM(dQtyPU), 0) FROM (");
                    sb.AppendLine("  SELECT iItemCode, iLocationID, dQtyPU FROM " + sSource + "ItemOpening");
                    sb.AppendLine("  UNION ALL");
                    sb.AppendLine("  SELECT iItemCode, iLocationID, dQtyPU FROM " + sSource + "ItemTransaction) AS Item_Tran");
                    sb.AppendLine("WHERE iItemCode IN (SELECT iItemCode FROM Items)");
                    sb.AppendLine("GROUP BY iItemCode, iLocationID");
                    lstCmds.Add(new SqlCommand(sb.ToString()));

                    // Only batch rows of the ProductBatchOpen document type are replaced; other
                    // batch transactions stay as they are.
                    SqlCommand cmdBatchDelete = new SqlCommand("DELETE FROM ItemBatchTransaction WHERE vDocType = @vDocType");
                    cmdBatchDelete.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.ProductBatchOpen.ToString();
                    lstCmds.Add(cmdBatchDelete);
                    sb.Length = 0;
                    sb.AppendLine("INSERT INTO ItemBatchTransaction (iBatchID, iItemCode, iLocationID, dTotalQtyPU, dMainQty, vDocType, dteTranDate)");
                    // Both quantity columns get the same net sum, and each new row is dated the
                    // first day of the current financial year.
                    sb.AppendLine("SELECT S.iBatchID, S.iItemCode, S.iLocationID, SUM(S.dTotalQtyPU), SUM(S.dTotalQtyPU), @vDocType, @dteTranDate");
                    sb.AppendLine("FROM " + sSource + "ItemBatchTransaction AS S");
                    sb.AppendLine("WHERE S.iBatchID IN (SELECT iBatchID FROM ItemsBatch)");
                    sb.AppendLine("GROUP BY S.iBatchID, S.iItemCode, S.iLocationID");
                    // Batches whose net quantity is zero get no opening row, and only batches that
                    // exist in this company's ItemsBatch are copied.
                    sb.AppendLine("HAVING SUM(S.dTotalQtyPU) <> 0");
                    SqlCommand cmdBatchInsert = new SqlCommand(sb.ToString());
                    cmdBatchInsert.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.ProductBatchOpen.ToString();
                    cmdBatchInsert.Parameters.Add("@dteTranDate", SqlDbType.DateTime).Value = SettingUtility.GetFirstDateOfFinancialYear(
                        CachedCompanySetting.Default.CurrentFinancialYear, CachedCompanySetting.Default.IsJanuaryDecemberFinancialYear);
                    lstCmds.Add(cmdBatchInsert);
                    // Product balances are recalculated last, after both the item and the batch
                    // openings are rewritten.
                    lstCmds.Add(new SqlCommand("EXEC UpdateAllProductBalances"));
                }
                using (DBH dbh = new DBH(true))
                {
                    dbh.ExecuteNonQueriesInTransaction(lstCmds.ToArray(), true);
                }
                // This message only appears if the run threw no exception.
                Msg.ShowInfo("Opening balances refreshed successfully");
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }
    }
}
