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
    /// Shared body of the GSTR queries: a period, a return section and the section's rows from the
    /// bills of the period (the section SQL takes @dteFrom and @dteTo).
    /// </summary>
    public class GSTRQueryBase : FormExtended
    {
        private readonly Dictionary<string, string> _dicSectionSQL;
        private readonly DateTimePicker dtpFrom, dtpTo;
        private readonly ComboBox cmbSection;
        private readonly DataGridView dgvData;

        protected GSTRQueryBase(string sTitle, Dictionary<string, string> dicSectionSQL)
        {
            _dicSectionSQL = dicSectionSQL;
            this.Text = sTitle;
            this.Size = new System.Drawing.Size(900, 550);

            FlowLayoutPanel flpTop = new FlowLayoutPanel() { Dock = DockStyle.Top, AutoSize = true };
            dtpFrom = new DateTimePicker() { Format = DateTimePickerFormat.Short, Width = 120, Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1) };
            dtpTo = new DateTimePicker() { Format = DateTimePickerFormat.Short, Width = 120 };
            cmbSection = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
            cmbSection.Items.AddRange(new List<string>(dicSectionSQL.Keys).ToArray());
            cmbSection.SelectedIndex = 0;
            Button cmdShow = new Button() { Text = "&Show", AutoSize = true };
            cmdShow.Click += cmdShow_Click;
            flpTop.Controls.AddRange(new Control[] { new Label() { Text = "From", AutoSize = true }, dtpFrom,
                new Label() { Text = "To", AutoSize = true }, dtpTo, cmbSection, cmdShow });

            dgvData = new DataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };
            this.Controls.Add(dgvData);
            this.Controls.Add(flpTop);
        }

        private void cmdShow_Click(object sender, EventArgs e)
        {
            try
            {
                SqlCommand cmd = new SqlCommand(_dicSectionSQL[cmbSection.SelectedItem.ToString()]);
                cmd.Parameters.Add("@dteFrom", SqlDbType.Date).Value = dtpFrom.Value.Date;
                // One day is added so the bound reaches past the whole of the To day.
                cmd.Parameters.Add("@dteTo", SqlDbType.Date).Value = dtpTo.Value.Date.AddDays(1);
                using (DBH dbh = new DBH(true))
                {
                    dgvData.DataSource = dbh.GetInitedDataTableObject(cmd, true);
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Registered-party invoices of a bill table (party ledger column given), one row a bill.
        /// </summary>
        protected static string GetB2BSQL(string sBillTable, string sPartyColumn, bool bolRegistered)
        {
            return "SELECT P.vGSTNo AS GSTIN, P.vLedgerName AS Party, B.vDocNo AS [Invoice No], B.vRefNo AS [Ref No], B.dteDocDate AS [Date], " +
                   "B.vGSTPoS AS [Place of Supply], B.vGSTInvoiceType AS [Invoice Type], " +
                   "ISNULL(B.dTotalProductValue, 0) - ISNULL(B.dDiscountTotal, 0) AS [Taxable Value], B.dTaxTotal AS Tax, B.dNetBalance AS [Invoice Value] " +
                   "FROM " + sBillTable + " AS B LEFT OUTER JOIN GLedger AS P ON B." + sPartyColumn + " = P.iLedgerID " +
                   "WHERE B.dteDocDate >= @dteFrom AND B.dteDocDate < @dteTo AND ISNULL(B.bolRegisteredParty, 0) = " + (bolRegistered ? "1" : "0") +
                   " ORDER BY B.dteDocDate, B.vDocNo";
        }

        /// <summary>
        /// The HSN summary of a bill table's items (the VW_...Items view given).
        /// </summary>
        protected static string GetHSNSQL(string sBillTable, string sItemsView)
        {
            return "SELECT ISNULL(IT.vHSNCode, N'') AS [HSN/SAC], SUM(IT.dMainQtyPU) AS Qty, SUM(IT.dTaxableValue) AS [Taxable Value], " +
                   "SUM(IT.dTaxTotal) AS Tax, SUM(IT.dNetTotal) AS [Total Value] " +
                   "FROM " + sItemsView + " AS IT INNER JOIN " + sBillTable + " AS B ON IT.iDocNo = B.iDocNo " +
                   "WHERE B.dteDocDate >= @dteFrom AND B.dteDocDate < @dteTo GROUP BY ISNULL(IT.vHSNCode, N'') ORDER BY 1";
        }
    }

    /// <summary>
    /// GSTR-1, the outward supplies: sale invoices to registered parties, to unregistered parties
    /// by place of supply, and the HSN summary.
    /// </summary>
    public class GSTR1Query : GSTRQueryBase
    {
        public GSTR1Query()
            : base("GSTR-1 [Outward Supplies]", new Dictionary<string, string>()
            {
                { "B2B Invoices", GetB2BSQL("SaleBill", "iDRLedgerID", true) },
                { "B2C Supplies", "SELECT B.vGSTPoS AS [Place of Supply], COUNT(*) AS Invoices, SUM(ISNULL(B.dTotalProductValue, 0) - ISNULL(B.dDiscountTotal, 0)) AS [Taxable Value], " +
                                  "SUM(B.dTaxTotal) AS Tax, SUM(B.dNetBalance) AS [Invoice Value] FROM SaleBill AS B " +
                                  "WHERE B.dteDocDate >= @dteFrom AND B.dteDocDate < @dteTo AND ISNULL(B.bolRegisteredParty, 0) = 0 GROUP BY B.vGSTPoS ORDER BY 1" },
                { "HSN Summary", GetHSNSQL("SaleBill", "VW_SaleItems") }
            })
        {
        }
    }

    /// <summary>
    /// GSTR-2, the inward supplies: purchase bills from registered and unregistered parties, and
    /// the HSN summary.
    /// </summary>
    public class GSTR2Query : GSTRQueryBase
    {
        public GSTR2Query()
            : base("GSTR-2 [Inward Supplies]", new Dictionary<string, string>()
            {
                { "B2B Invoices", GetB2BSQL("PurchaseBill", "iCRLedgerID", true) },
                { "Unregistered Supplies", GetB2BSQL("PurchaseBill", "iCRLedgerID", false) },
                { "HSN Summary", GetHSNSQL("PurchaseBill", "VW_PurchaseItems") }
            })
        {
        }
    }

    /// <summary>
    /// GSTR-4, the composition return: inward supplies from registered and unregistered parties and
    /// the outward supplies in total.
    /// </summary>
    public class GSTR4Query : GSTRQueryBase
    {
        public GSTR4Query()
            : base("GSTR-4 [Composition Return]", new Dictionary<string, string>()
            {
                { "Inward Supplies from Registered", GetB2BSQL("PurchaseBill", "iCRLedgerID", true) },
                { "Inward Supplies from Unregistered", GetB2BSQL("PurchaseBill", "iCRLedgerID", false) },
                { "Outward Supplies", "SELECT COUNT(*) AS Invoices, SUM(ISNULL(B.dTotalProductValue, 0) - ISNULL(B.dDiscountTotal, 0)) AS [Turnover], " +
                                      "SUM(B.dTaxTotal) AS Tax FROM SaleBill AS B WHERE B.dteDocDate >= @dteFrom AND B.dteDocDate < @dteTo" }
            })
        {
        }
    }
}
