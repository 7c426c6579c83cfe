using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using ClosedXML.Excel;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Reads an Excel sheet of barcodes and quantities (first sheet, column A barcode, column B
    /// quantity, first row headings) and finds each barcode's product. ImportedData holds the rows
    /// (PID, Barcode, Product, Quantity); a barcode with no product has PID 0.
    /// </summary>
    public class ProductImportBarcodeQtyExcelDialog : FormExtended
    {
        private readonly DataGridView dgvData;
        private readonly Button cmdOK;
        private DataTable _dtImportedData;

        public ProductImportBarcodeQtyExcelDialog(IDocumentTheme theme)
        {
            this.Text = "Import Products from Excel [Barcode, Quantity]";
            this.Size = new System.Drawing.Size(600, 450);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;

            dgvData = new DataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            if (theme != null)
            {
                dgvData.BackgroundColor = theme.GridBack;
                dgvData.DefaultCellStyle.BackColor = theme.GridDefaultRowColorReadOnly;
                dgvData.AlternatingRowsDefaultCellStyle.BackColor = theme.GridAltRowColorReadOnly;
                dgvData.GridColor = theme.GridLineColor;
            }

            FlowLayoutPanel flpButtons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button cmdCancel = new Button() { Text = "&Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            cmdOK = new Button() { Text = "&OK", DialogResult = DialogResult.OK, AutoSize = true, Enabled = false };
            Button cmdBrowse = new Button() { Text = "&Browse...", AutoSize = true };
            cmdBrowse.Click += cmdBrowse_Click;
            flpButtons.Controls.AddRange(new Control[] { cmdCancel, cmdOK, cmdBrowse });

            this.Controls.Add(dgvData);
            this.Controls.Add(flpButtons);
            this.AcceptButton = cmdOK;
            this.CancelButton = cmdCancel;
        }

        public DataTable ImportedData
        {
            get { return _dtImportedData; }
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog() { Filter = "Excel Workbook (*.xlsx)|*.xlsx" })
            {
                if (ofd.ShowDialog(this) != DialogResult.OK) return;
                try
                {
                    DataTable dtData = new DataTable();
                    dtData.Columns.Add("PID", typeof(long));
                    dtData.Columns.Add("Barcode", typeof(string));
                    dtData.Columns.Add("Product", typeof(string));
                    dtData.Columns.Add("Quantity", typeof(double));

                    using (XLWorkbook wrkXL = new XLWorkbook(ofd.FileName))
                    using (DBH dbh = new DBH(true))
                    {
                        SqlCommand cmd = new SqlCommand("SELECT iItemCode, vItemFullName FROM Items WHERE vBarcode = @vBarcode");
                        SqlParameter prmBarcode = cmd.Parameters.Add("@vBarcode", SqlDbType.NVarChar, 255);
                        IXLWorksheet wsData = wrkXL.Worksheet(1);
                        foreach (IXLRow rowXL in wsData.RowsUsed())
                        {
                            if (rowXL.RowNumber() == 1) continue;
                            string sBarcode = rowXL.Cell(1).GetString().Trim();
                            if (sBarcode.Length == 0) continue;
                            prmBarcode.Value = sBarcode;
                            DataTable dtProduct = dbh.GetInitedDataTableObject(cmd, true);
                            long lngPID = dtProduct.Rows.Count == 0 ? 0 : MyCore.GetLong(dtProduct.Rows[0]["iItemCode"]);
                            string sProduct = dtProduct.Rows.Count == 0 ? "<Not Found>" : dtProduct.Rows[0]["vItemFullName"].ToString();
                            dtData.Rows.Add(lngPID, sBarcode, sProduct, MyCore.GetDouble(rowXL.Cell(2).GetString()));
                        }
                    }
                    _dtImportedData = dtData;
                    dgvData.DataSource = dtData;
                    dgvData.Columns["PID"].Visible = false;
                    cmdOK.Enabled = dtData.Rows.Count > 0;
                }
                catch (Exception ex)
                {
                    Msg.ShowError(ex.Message);
                }
            }
        }
    }
}
