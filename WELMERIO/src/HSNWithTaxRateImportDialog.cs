/*
 * Reads the chosen workbook into a four-column DataTable that the grid shows. On Update it turns
 * every row into one parameterised batch and sends all the batches in a single
 * ExecuteNonQueriesInTransaction call. _dtData carries the loaded rows from Browse to Update, and
 * Update stays disabled until a load yields at least one row. Errors in either step are shown as a
 * message rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using ClosedXML.Excel;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Updates the products' HSN / SAC codes and GST rates from an Excel sheet (first sheet, first
    /// row headings; column A product name, B HSN / SAC code, C GST rate %, D description). A code
    /// not in the HSN master is added (chapter = its first two digits); a code without a rule of
    /// that rate gets one from the start date on; the product gets the code.
    /// </summary>
    public class HSNWithTaxRateImportDialog : FormExtended
    {
        private readonly DataGridView dgvData;
        private readonly DateTimePicker dtpStartDate;
        private readonly Button cmdImport;
        /// <summary>
        /// Replaced only after a whole sheet has been read without error, so a failed load keeps
        /// the earlier rows, grid and button state.
        /// </summary>
        private DataTable _dtData;

        public HSNWithTaxRateImportDialog()
        {
            this.Text = "Update Product HSN / SAC with Tax Rate";
            this.Size = new System.Drawing.Size(700, 450);

            dgvData = new DataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            FlowLayoutPanel flpBottom = new FlowLayoutPanel() { Dock = DockStyle.Bottom, AutoSize = true };
            Button cmdBrowse = new Button() { Text = "&Browse...", AutoSize = true };
            // Its date becomes the start of every tax rule this import adds; it opens on today.
            dtpStartDate = new DateTimePicker() { Format = DateTimePickerFormat.Short, Width = 120 };
            // Stays disabled until Browse has set _dtData, so cmdImport_Click does not find it
            // null.
            cmdImport = new Button() { Text = "&Update", AutoSize = true, Enabled = false };
            Button cmdClose = new Button() { Text = "&Close", AutoSize = true };
            cmdBrowse.Click += cmdBrowse_Click;
            cmdImport.Click += cmdImport_Click;
            cmdClose.Click += (s, e) => Close();
            flpBottom.Controls.AddRange(new Control[] { cmdBrowse, new Label() { Text = "Rate from", AutoSize = true }, dtpStartDate, cmdImport, cmdClose });

            this.Controls.Add(dgvData);
            this.Controls.Add(flpBottom);
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog() { Filter = "Excel Workbook (*.xlsx)|*.xlsx" })
            {
                if (ofd.ShowDialog(this) != DialogResult.OK) return;
                try
                {
                    DataTable dtData = new DataTable();
                    dtData.Columns.Add("Product", typeof(string));
                    dtData.Columns.Add("HSN/SAC", typeof(string));
                    dtData.Columns.Add("GST %", typeof(double));
                    dtData.Columns.Add("Description", typeof(string));
                    using (XLWorkbook wrkXL = new XLWorkbook(ofd.FileName))
                    {
                        // RowsUsed skips blank rows, so RowNumber below is the sheet's own row
                        // number, not a loop count.
                        foreach (IXLRow rowXL in wrkXL.Worksheet(1).RowsUsed())
                        {
                            if (rowXL.RowNumber() == 1) continue;
                            string sHSN = rowXL.Cell(2).GetString().Trim();
                            // A row without a code is dropped even when it names a product.
                            if (sHSN.Length == 0) continue;
                            dtData.Rows.Add(rowXL.Cell(1).GetString().Trim(), sHSN, MyCore.GetDouble(rowXL.Cell(3).GetString()), rowXL.Cell(4).GetString().Trim());
                        }
                    }
                    _dtData = dtData;
                    dgvData.DataSource = dtData;
                    // A later sheet with no usable rows disables Update again.
                    cmdImport.Enabled = dtData.Rows.Count > 0;
                }
                catch (Exception ex)
                {
                    Msg.ShowError(ex.Message);
                }
            }
        }

        private void cmdImport_Click(object sender, EventArgs e)
        {
            try
            {
                List<SqlCommand> lstCmds = new List<SqlCommand>();
                // All commands are built before the database is opened, one per sheet row.
                foreach (DataRow dr in _dtData.Rows)
                {
                    string sHSN = dr["HSN/SAC"].ToString();
                    // Each part has its own check. A rule already present for the same code and
                    // rate blocks a new one whatever its start date, so rerunning a sheet adds no
                    // duplicates. The product update always runs.
                    SqlCommand cmd = new SqlCommand(
                        "IF NOT EXISTS (SELECT 1 FROM HSNMaster WHERE vHSNCode = @vHSNCode)\r\n" +
                        "   INSERT INTO HSNMaster (vHSNCode, vChapterNo, vDescription) VALUES (@vHSNCode, @vChapterNo, @vDescription);\r\n" +
                        "IF NOT EXISTS (SELECT 1 FROM GSTTaxRule WHERE vHSNCode = @vHSNCode AND dTaxPercent = @dTaxPercent)\r\n" +
                        "   INSERT INTO GSTTaxRule (vHSNCode, dTaxPercent, dteRuleStart, dteRuleEnd, dRatePUStart, dRatePUEnd, vBasedOn)\r\n" +
                        "   VALUES (@vHSNCode, @dTaxPercent, @dteRuleStart, '9999-12-31', 0, 999999999999999, @vBasedOn);\r\n" +
                        "UPDATE Items SET vHSNCode = @vHSNCode WHERE vItemFullName = @vItemFullName;");
                    cmd.Parameters.Add("@vHSNCode", SqlDbType.NVarChar, 15).Value = sHSN;
                    // For code 61091000 the chapter is 61; a one-character code is used whole.
                    cmd.Parameters.Add("@vChapterNo", SqlDbType.NVarChar, 10).Value = sHSN.Length >= 2 ? sHSN.Substring(0, 2) : sHSN;
                    // Used only when the master row is new; an existing code keeps its
                    // description.
                    cmd.Parameters.Add("@vDescription", SqlDbType.NVarChar).Value = dr["Description"];
                    cmd.Parameters.Add("@dTaxPercent", SqlDbType.Float).Value = dr["GST %"];
                    cmd.Parameters.Add("@dteRuleStart", SqlDbType.Date).Value = dtpStartDate.Value.Date;
                    cmd.Parameters.Add("@vBasedOn", SqlDbType.NVarChar, 20).Value = "Taxable Value";
                    // Matched by exact full name; a name that matches no product updates nothing,
                    // yet the row is still counted in the message below.
                    cmd.Parameters.Add("@vItemFullName", SqlDbType.NVarChar, 255).Value = dr["Product"];
                    lstCmds.Add(cmd);
                }
                using (DBH dbh = new DBH(true))
                {
                    dbh.ExecuteNonQueriesInTransaction(lstCmds.ToArray(), true);
                }
                Msg.ShowInfo(string.Format("{0} row(s) updated", lstCmds.Count));
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }
    }
}
