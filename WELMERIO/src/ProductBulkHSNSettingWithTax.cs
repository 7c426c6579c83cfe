using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Sets one HSN / SAC code on many products at once: the products (with group, category and
    /// present HSN) are listed, the HSN list shows each code with its current GST rate, and Apply
    /// writes the chosen code to the selected products.
    /// </summary>
    public class ProductBulkHSNSettingWithTax : FormExtended
    {
        private readonly DataGridView dgvProducts;
        private readonly ComboBox cmbHSN;

        public ProductBulkHSNSettingWithTax()
        {
            this.Text = "Bulk Product HSN / SAC Setting";
            this.Size = new System.Drawing.Size(800, 500);

            dgvProducts = new DataGridView()
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = true,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };

            FlowLayoutPanel flpBottom = new FlowLayoutPanel() { Dock = DockStyle.Bottom, AutoSize = true };
            cmbHSN = new ComboBox() { Width = 400, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "ID" };
            Button cmdApply = new Button() { Text = "&Apply to Selected Products", AutoSize = true };
            Button cmdClose = new Button() { Text = "&Close", AutoSize = true };
            cmdApply.Click += cmdApply_Click;
            cmdClose.Click += (s, e) => Close();
            flpBottom.Controls.AddRange(new Control[] { new Label() { Text = "HSN / SAC", AutoSize = true }, cmbHSN, cmdApply, cmdClose });

            this.Controls.Add(dgvProducts);
            this.Controls.Add(flpBottom);
            this.Load += (s, e) => LoadData();
        }

        private void LoadData()
        {
            try
            {
                using (DBH dbh = new DBH(true))
                {
                    // The rate shown is the latest rule of the code.
                    cmbHSN.DataSource = dbh.GetInitedDataTableObject(
                        "SELECT H.vHSNCode + N' | ' + ISNULL(CAST((SELECT TOP 1 R.dTaxPercent FROM GSTTaxRule AS R WHERE R.vHSNCode = H.vHSNCode ORDER BY R.dteRuleStart DESC) AS nvarchar(20)), N'-') + N'% | ' + ISNULL(H.vDescription, N'') AS Name, " +
                        "H.vHSNCode AS ID FROM HSNMaster AS H ORDER BY H.vHSNCode", true);
                    dgvProducts.DataSource = dbh.GetInitedDataTableObject(
                        "SELECT I.iItemCode AS ID, I.vItemFullName AS Product, PG.vPGroupName AS [Group], SG.vSGroupName AS Category, I.vHSNCode AS [HSN/SAC] " +
                        "FROM Items AS I LEFT OUTER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode " +
                        "LEFT OUTER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode ORDER BY I.vItemFullName", true);
                }
                dgvProducts.Columns["ID"].Visible = false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        private void cmdApply_Click(object sender, EventArgs e)
        {
            if (cmbHSN.SelectedValue == null || dgvProducts.SelectedRows.Count == 0)
            {
                Msg.ShowWarning("Please select the HSN / SAC code and the products");
                return;
            }
            if (Msg.AskQuestion(string.Format("Set HSN / SAC {0} on {1} selected product(s)?", cmbHSN.SelectedValue, dgvProducts.SelectedRows.Count),
                MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            try
            {
                List<SqlCommand> lstCmds = new List<SqlCommand>();
                foreach (DataGridViewRow dgvr in dgvProducts.SelectedRows)
                {
                    SqlCommand cmd = new SqlCommand("UPDATE Items SET vHSNCode = @vHSNCode WHERE iItemCode = @iItemCode");
                    cmd.Parameters.Add("@vHSNCode", SqlDbType.NVarChar, 15).Value = cmbHSN.SelectedValue;
                    cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = dgvr.Cells["ID"].Value;
                    lstCmds.Add(cmd);
                }
                using (DBH dbh = new DBH(true))
                {
                    dbh.ExecuteNonQueriesInTransaction(lstCmds.ToArray(), true);
                }
                LoadData();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }
    }
}
