/*
 * Loads a barcode and rate list from an Excel sheet, lets the user check and edit it in a grid,
 * then writes the rates into the item table and lists the barcodes that matched no item. The
 * constructor builds both the field rules and the schema of one shared DataTable from the
 * designer's grid columns. bgwBrowse fills that table from the file, and bgwImportProcess
 * bulk-copies it to a session temp table, resolves item codes, updates costs and replaces it with
 * the unmatched rows. The grid is unbound before each worker starts and rebound in its
 * RunWorkerCompleted on the UI thread. The order is fixed: a load must succeed to enable Update
 * Rate, and after one import the dialog can only be closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using ClosedXML.Excel;

using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
	/// <summary>
	/// Dialog that reads Barcode and Rate from the first worksheet of an .xlsx file into an
	/// editable grid, then sets Items.dCostRatePU for barcodes that match, and shows the rows that
	/// matched nothing.
	/// </summary>
	public class MarketRateWithBarcodeImport : FormExtended
	{
        /// <summary>
        /// Parse rule for one grid column. The numeric flag picks double versus string parsing, and
        /// the length is the cut applied to the trimmed cell text.
        /// </summary>
        struct FieldInfo
        {
            public bool FieldTypeNumeric;
            public int FieldLen;

            public FieldInfo(bool bolFieldTypeNumeric, int iFieldLen)
            {
                FieldTypeNumeric = bolFieldTypeNumeric;
                FieldLen = iFieldLen;
            }
        }

        /// <summary>
        /// The one table shared by the grid binding, both background workers and ImportedData. The
        /// import worker swaps in a new instance that holds only the unmatched rows.
        /// </summary>
        private DataTable _dtGridDataTable;

        /// <summary>
        /// Keyed by each column's DataPropertyName. Excel header text must equal a key exactly
        /// after trimming and cutting at the first space, since the default string comparer is
        /// case-sensitive.
        /// </summary>
        private Dictionary<string, FieldInfo> _dicSupportedFields;

        /// <summary>
        /// Also fills the {0} placeholder in lblNote when the form loads.
        /// </summary>
        private const int MAX_IMPORT_ROW_LIMIT = 20000;

        /// <summary>
        /// Field names that are never read from the file, even when a header matches them.
        /// </summary>
        private string[] _srrExcludeIDFields = new string[] {"PID"};

        private IContainer components;
        private PanelExtended pbLogo;
        private TableLayoutPanelExtended tlpBottom;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private ContextMenuStrip ctxmnuDGV;
        private ToolStripMenuItem mnuExport;
        private ButtonExtended cmdOK;
        private ButtonExtended cmdCancel;
        private PanelExtended panHead;
        private ButtonExtended cmdBrowse;
        private BackgroundWorker bgwImportProcess;
        private ProgressBar progressBar;
        private BackgroundWorker bgwBrowse;
        private RDataGridView dgvImportData;
        private Label lblNote;
        private DataGridViewTextBoxColumn colBarcode;
        private DataGridViewTextBoxColumn colRate;
        private DataGridViewTextBoxColumn colPID;

		/// <summary>
		/// Builds the field dictionary and table schema from the grid columns. Any failure here is
		/// swallowed, which leaves the table or dictionary partly built.
		/// </summary>
		public MarketRateWithBarcodeImport()
		{
            InitializeComponent();

            // Binding then uses only the designer columns, matched to table columns by
            // DataPropertyName.
            dgvImportData.AutoGenerateColumns = false;

            SetPreferenceStyle();

            try
            {
                // The columns of this table are added in grid column order (Barcode, Rate, PID).
                // SqlBulkCopy below has no column mappings, so it maps by position and this order
                // must match #MarketRateImport.
                _dtGridDataTable = new DataTable();

                _dicSupportedFields = new Dictionary<string, FieldInfo>(dgvImportData.ColumnCount);

                // Walks the columns in designer order, Barcode, Rate, PID, which fixes the
                // DataTable column order.
                for (int c = 0; c < dgvImportData.ColumnCount; c++)
                {
                    DataGridViewTextBoxColumn dgvc = dgvImportData.Columns[c] as DataGridViewTextBoxColumn;

                    // A right-aligned grid column is treated as numeric. Changing the alignment in
                    // the designer changes the stored type and the parsing.
                    FieldInfo fieldInfo = new FieldInfo(
                        dgvc.DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight,
                        dgvc.MaxInputLength);

                    _dicSupportedFields.Add(dgvc.DataPropertyName, fieldInfo);

                    // Int64 matches the BIGINT PID column of the temp table.
                    if (dgvc.DataPropertyName == "PID")
                    {
                        _dtGridDataTable.Columns.Add(dgvc.DataPropertyName, typeof (Int64));
                    }
                    else
                    {
                        // With the current designer settings, Rate becomes double (right-aligned)
                        // and Barcode becomes string.
                        _dtGridDataTable.Columns.Add(dgvc.DataPropertyName, 
                            fieldInfo.FieldTypeNumeric ? typeof(double) : typeof(string));                        
                    }
                }
            }
            catch { }
		}

        #region Form & control events

        private void Form_Load(object sender, EventArgs e)
        {
            // PID is empty until the server resolves it, so it stays hidden until an import
            // starts.
            colPID.Visible = false;

            // The designer text holds a {0} placeholder, so with 20000 the label reads "Maximum
            // 20000 record can be imported at a time".
            lblNote.Text = String.Format(lblNote.Text, MAX_IMPORT_ROW_LIMIT); 
        }

        /// <summary>
        /// These keys reach the form before the focused control because KeyPreview is set in the
        /// designer. Escape still goes through the FormClosing busy check.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                Close();
            }
            else if (e.KeyCode == Keys.F3)
            {
                e.SuppressKeyPress = true;
                // Routes F3 through the same click handler, which has its own busy and validation
                // checks.
                cmdOK.PerformClick();
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both workers use _dtGridDataTable, and the import holds an open database session, so
            // the form stays open until they finish.
            if (bgwImportProcess.IsBusy || bgwBrowse.IsBusy)
            {
                Msg.ShowWarning("Please wait until the background operation completes");
                e.Cancel = true;
            }
        }

        private void Form_Closed(object sender, FormClosedEventArgs e)
        {
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            // Calling RunWorkerAsync while the worker runs would throw InvalidOperationException,
            // so a second Browse click is ignored.
            if (bgwBrowse.IsBusy) return;

            try
            {
                // Commits grid edits and drops rows the user deleted in the grid before the table
                // is cleared.
                _dtGridDataTable.AcceptChanges();

                string strExcelFile = RUtility.GetFileNameFromUser(
                    "Import Excel File", "Excel XLSX (*.xlsx)|*.xlsx", false);

                // An empty name ends the click before the grid or table is touched.
                if (strExcelFile.Length == 0) return;

                progressBar.Visible = true;

                dgvImportData.DataSource = null;

                // The grid is detached before the worker fills the table on another thread, so
                // binding never sees those changes.
                bgwBrowse.RunWorkerAsync(strExcelFile);
            }
            catch (Exception ex) 
            { 
                Msg.ShowError(ex.Message); 
            }
        }

       
		private void cmdOK_Click(object sender, EventArgs e)
		{
            try
            {
                // Prevents overlapping workers on the shared table.
                if (bgwImportProcess.IsBusy || bgwBrowse.IsBusy) return;

                // Commits pending grid edits and removes rows deleted in the grid before
                // validation and bulk copy.
                _dtGridDataTable.AcceptChanges();

                // On failure the grid stays editable and bound so the user can fix the selected
                // cell.
                if (!ValidatedImportedGridData()) return;

                // Locks the grid and hides Browse so the table cannot change while it is copied to
                // the server.
                dgvImportData.ReadOnly = true;
                cmdBrowse.Visible = false;
                cmdOK.Enabled = false;

                // After the import, the grid is reused to list the rows whose PID could not be
                // resolved.
                colPID.Visible = true;
                progressBar.Visible = true;

                // Detached because the worker replaces _dtGridDataTable with the unresolved rows.
                dgvImportData.DataSource = null;

                bgwImportProcess.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.Message, WELMERIO.Core.RUtil.REventType.iTError,
                       System.Reflection.MethodBase.GetCurrentMethod().Name,
                       System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

        /// <summary>
        /// Under Just My Code, the debugger treats this method as non-user code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void bgwBrowse_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the file path passed by cmdBrowse_Click.
            string sExcelFileName = e.Argument.ToString();

            // Runs on the worker thread. The table is emptied and refilled, then rebound in
            // RunWorkerCompleted.
            _dtGridDataTable.Clear();

            // An unreadable, locked or non-xlsx file throws here, and the error reaches
            // RunWorkerCompleted.
            using (XLWorkbook workBook = new XLWorkbook(sExcelFileName))
            {
                IXLWorksheet workSheet = workBook.Worksheet(1);     // only from 1st worksheet

                // Maps a sheet column number to the field name its header matched, for example
                // column 3 to "Rate" when the Rate header sits in C.
                Dictionary<int, string> dicColNoColNameMap = new Dictionary<int, string>();

                string sColName, sCelValue;

                bool bolHeaderRow = true;

                int iRowCountRead = 0;

                // The first row returned is taken as the header, and every later row is data.
                foreach (IXLRow row in workSheet.Rows())
                {
                    if (bolHeaderRow)
                    {
                        // header column row read
                        foreach (IXLCell cell in row.Cells())
                        {
                            // Header text is cut at its first space, so "Rate (per unit)" matches
                            // "Rate". If a name repeats, only its leftmost column is used.
                            sColName = GetImportSupportedValidColumnName(cell.Value.ToString());

                            FieldInfo fieldInfo;

                            // Unknown headers are skipped silently, so a sheet needs at least one
                            // matching header but not all of them.
                            if (_dicSupportedFields.TryGetValue(sColName, out fieldInfo) &&
                                !dicColNoColNameMap.ContainsValue(sColName))
                            {
                                dicColNoColNameMap.Add(cell.Address.ColumnNumber, sColName);
                            }
                        }

                        // Thrown exceptions reach RunWorkerCompleted as e.Error.
                        if (dicColNoColNameMap.Count == 0) throw new Exception("No supported column found in the file");

                        bolHeaderRow = false;
                    }
                    else
                    {
                        // Post-increment reads exactly MAX_IMPORT_ROW_LIMIT data rows. With 20000,
                        // row 20001 triggers the break. The header row is not counted.
                        if (iRowCountRead++ >= MAX_IMPORT_ROW_LIMIT) break;

                        // The row is added before its cells are read, so any field not set below
                        // stays DBNull.
                        DataRow newDataRow = _dtGridDataTable.Rows.Add();

                        // data row read, and assigned to respective valid columns
                        foreach (int colNo in dicColNoColNameMap.Keys)
                        {
                            sColName = dicColNoColNameMap[colNo];

                            // PID is never taken from the file. It is filled on the server from
                            // the barcode match.
                            if (_srrExcludeIDFields.Contains(sColName)) continue;

                            FieldInfo fieldInfo = _dicSupportedFields[sColName];

                            object oCellValue = DBNull.Value;

                            try
                            {
                                // Values are cut to the column's MaxInputLength, 30 for Barcode,
                                // which fits NVARCHAR(30). An empty or unparsable number leaves
                                // DBNull.
                                sCelValue = MyCore.SubString(row.Cell(colNo).Value.ToString().Trim(), 
                                    fieldInfo.FieldLen);

                                if (fieldInfo.FieldTypeNumeric)
                                {
                                    if (sCelValue.Length > 0) 
                                        oCellValue = Convert.ToDouble(sCelValue);
                                }
                                else
                                {
                                    oCellValue = sCelValue;
                                }
                            }
                            catch {}

                            // Stores the parsed value or DBNull. Writing a double into the double
                            // Rate column or a string into the string Barcode column fits the
                            // schema.
                            newDataRow[sColName] = oCellValue;
                        }
                    }
                }

                // Removes rows whose first supported field, Barcode, is empty.
                foreach (DataRow dr in _dtGridDataTable.Select(
                    String.Format("LEN({0})=0", _dicSupportedFields.Keys.First())))
                {
                    _dtGridDataTable.Rows.Remove(dr);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread, so the rebinding here is safe.
        /// </summary>
        private void bgwBrowse_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar.Visible = false;

            try
            {
                // Marks loaded rows as unchanged, so later AcceptChanges calls only commit user
                // edits.
                _dtGridDataTable.AcceptChanges();

                dgvImportData.DataSource = _dtGridDataTable;
            }
            catch{}
            
            if (e.Error != null)
            {
                // On error the method returns before enabling cmdOK, so a failed load does not
                // turn on Update Rate.
                Msg.ShowError(e.Error.Message);
                Program.LogException(e.Error);
                return;
            }

            cmdOK.Enabled = true;
            cmdOK.Select();
        }

        /// <summary>
        /// The temp table, the bulk copy, the PID resolution and the cost update all run in this
        /// order. Any exception propagates to e.Error, since only a finally block is present.
        /// </summary>
        private void bgwImportProcess_DoWork(object sender, DoWorkEventArgs e)
        {
            DBH objDBH = null;

            try
            {
                objDBH = new DBH("Import for Excel", true);

                // #MarketRateImport is a session temp table. The CREATE, the bulk copy and the
                // updates must all run on this one connection.
                SqlConnection sqlConn = objDBH.GetConnection();

                StringBuilder sbSQL = new StringBuilder();

                sbSQL.AppendLine("CREATE TABLE #MarketRateImport");
                sbSQL.AppendLine("(");
                sbSQL.AppendLine(" Barcode NVARCHAR(30) NULL,");
                sbSQL.AppendLine(" Rate    FLOAT(53) NULL,");
                sbSQL.AppendLine(" PID     BIGINT NULL");
                sbSQL.AppendLine(");");

                string strSQL = sbSQL.ToString();

                // One command object is reused for every statement by changing CommandText, and
                // each run stays on the same connection.
                SqlCommand sqlComm = new SqlCommand(strSQL, sqlConn);

                sqlComm.ExecuteNonQuery();

                // Built on the existing connection rather than a connection string, so the rows
                // land in this session's temp table.
                using (SqlBulkCopy sbc = new SqlBulkCopy(sqlConn))
                {
                    sbc.DestinationTableName = "#MarketRateImport";
                    sbc.WriteToServer(_dtGridDataTable);
                }

                // Clears the builder for the next statement.
                sbSQL.Length = 0;

                sbSQL.AppendLine("UPDATE MR");
                sbSQL.AppendLine("SET");
                // If one barcode matches several items, each matching row gets the iItemCode of
                // one of them.
                sbSQL.AppendLine("PID = IT.iItemCode");
                sbSQL.AppendLine("FROM #MarketRateImport AS MR");
                sbSQL.AppendLine("INNER JOIN Items AS IT ");
                // The temp table takes tempdb's collation. Forcing both sides to DATABASE_DEFAULT
                // avoids a collation conflict error when comparing with Items.vBarcode.
                sbSQL.AppendLine("ON MR.Barcode COLLATE DATABASE_DEFAULT = ");         
                sbSQL.AppendLine("   IT.vBarcode COLLATE DATABASE_DEFAULT;");

                strSQL = sbSQL.ToString();

                sqlComm.CommandText = strSQL;

                sqlComm.ExecuteNonQuery();

                // Read before the cost update, this becomes both ImportedData and the grid source.
                // It holds only barcodes that matched no item.
                strSQL = "SELECT * FROM #MarketRateImport WHERE PID IS NULL";

                // Assigned on the worker thread while the grid is unbound. It is rebound only in
                // RunWorkerCompleted.
                _dtGridDataTable = objDBH.GetInitedDataTableObject(strSQL, true);
                
                sbSQL.Length = 0;

                sbSQL.AppendLine("UPDATE IT");
                sbSQL.AppendLine("SET");
                // Rounded to two decimals, so 12.3456 is stored as 12.35. If a barcode appears
                // more than once, SQL Server picks one of its rates without a defined order.
                sbSQL.AppendLine("dCostRatePU = ROUND(MR.Rate, 2)");
                sbSQL.AppendLine("FROM #MarketRateImport AS MR");
                sbSQL.AppendLine("INNER JOIN Items AS IT ");
                // Joining on PID limits the update to rows resolved above. Unmatched rows, with
                // PID still NULL, are left out.
                sbSQL.AppendLine("ON MR.PID = IT.iItemCode;");

                strSQL = sbSQL.ToString();

                sqlComm.CommandText = strSQL;

                // The count is of Items rows changed, not of file rows.
                int iUpdatedRowCount = sqlComm.ExecuteNonQuery();

                e.Result = iUpdatedRowCount;
            }
            finally
            {
                // Releases the database session on both success and failure.
                if (objDBH != null) objDBH.Dispose();
            }
        }

        /// <summary>
        /// Runs on the UI thread after the import finishes or fails.
        /// </summary>
        private void bgwImportProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar.Visible = false;

            if (e.Error != null)
            {
                Msg.ShowError(e.Error.Message);
                Program.LogException(e.Error);
                // The grid stays read-only and Browse stays hidden, so after any import attempt
                // the dialog can only be closed.
                cmdCancel.Text = "Close";
                return;
            }

            try
            {
                // e.Result holds the item update count set by the worker, for example "37 record
                // updated".
                Msg.ShowInfo(MyCore.GetInt(e.Result) + " record updated");

                // Unresolved rows are shown so they can be exported through the grid's context
                // menu.
                if (_dtGridDataTable.Rows.Count > 0)
                {
                    // This binding shows the unmatched rows with the now-visible PID column, which
                    // is empty for every one of them.
                    dgvImportData.DataSource = _dtGridDataTable;

                    Msg.ShowInfo(_dtGridDataTable.Rows.Count + " barcode could not be resolved");
                }
                else
                {
                    // With nothing left to show, the only action left is to close.
                    cmdCancel.Text = "Close";
                }
            }
            catch (Exception ex)
            { 
                Msg.ShowError(ex.Message);
                Program.LogException(ex);
            }

            // Keeps the same data from being imported again. The table now holds only unmatched
            // rows.
            cmdOK.Enabled = false;
        }

        /// <summary>
        /// Having a handler stops the grid's default error dialog, so input that cannot be stored,
        /// such as letters typed into the double Rate column, raises no message.
        /// </summary>
        private void dgvImportData_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
    
        /// <summary>
        /// Exports whatever the grid shows: the loaded rows before an import, or the unmatched rows
        /// after one.
        /// </summary>
        private void mnuExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvImportData);
        }

        #endregion
       
        #region Public properties

        /// <summary>
        /// Before an import this is the loaded file data. After a successful import it is only the
        /// rows whose barcode matched no item.
        /// </summary>
        public DataTable ImportedData { get { return _dtGridDataTable; } }

        #endregion

        #region Private UDFs

        /// <summary>
        /// Applies the font from user preferences to the form, and child controls that do not set
        /// their own font inherit it.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font fnt = PreferenceSetting.Default.DefaultFont;

            Font = fnt; return;
        }

        /// <summary>
        /// Checks columns 0 and 1 (Barcode, Rate) by index, using their displayed text. It stops at
        /// the first empty cell and selects it.
        /// </summary>
        private bool ValidatedImportedGridData()
        {
            // validate field value
            if (dgvImportData.RowCount == 0)
            {
                Msg.ShowWarning("No valid row found to import");
                return false;
            }

            // A DBNull or empty Rate formats to an empty string, so a row whose rate could not be
            // parsed from the file is caught here.
            for (int i = 0; i < dgvImportData.RowCount; i++)
            {
                if (dgvImportData[0, i].FormattedValue.ToString().Length == 0)
                {
                    dgvImportData.Focus();
                    dgvImportData[0, i].Selected = true;

                    Msg.ShowWarning(dgvImportData.Columns[0].HeaderText + " column cannot be empty");
                    return false;
                }
                else if (dgvImportData[1, i].FormattedValue.ToString().Length == 0)
                {
                    dgvImportData.Focus();
                    dgvImportData[1, i].Selected = true;

                    Msg.ShowWarning(dgvImportData.Columns[1].HeaderText + " column cannot be empty");
                    return false;                    
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the header text up to its first space. Text that starts with a space is trimmed
        /// first, so it is never cut to empty.
        /// </summary>
        private string GetImportSupportedValidColumnName(string sColValueFromExcel)
        {
            string sValidColumnText = sColValueFromExcel.Trim();

            // For example, "  Barcode No " is trimmed and cut to "Barcode", while "Rate" has no
            // space and is returned unchanged.
            int iSpaceIndex = sValidColumnText.IndexOf(" ");

            if (iSpaceIndex > 0)
                sValidColumnText = sValidColumnText.Substring(0, iSpaceIndex);
            
            return sValidColumnText;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer component container, which owns the panels and the context menu,
        /// before the base form disposes.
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
        /// Designer layout. Column order in the grid's AddRange, colRate's right alignment and
        /// 18-character limit, and colBarcode's 30-character limit are read by the constructor to
        /// build the schema and parsing rules.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rateCellStyle = new DataGridViewCellStyle();
            this.pbLogo = new PanelExtended(this.components);
            this.tlpBottom = new TableLayoutPanelExtended(this.components);
            this.cmdBrowse = new ButtonExtended();
            this.cmdOK = new ButtonExtended();
            this.cmdCancel = new ButtonExtended();
            this.progressBar = new ProgressBar();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.ctxmnuDGV = new ContextMenuStrip(this.components);
            this.mnuExport = new ToolStripMenuItem();
            this.panHead = new PanelExtended(this.components);
            this.lblNote = new Label();
            this.bgwImportProcess = new BackgroundWorker();
            this.bgwBrowse = new BackgroundWorker();
            this.dgvImportData = new RDataGridView();
            this.colBarcode = new DataGridViewTextBoxColumn();
            this.colRate = new DataGridViewTextBoxColumn();
            this.colPID = new DataGridViewTextBoxColumn();
            this.tlpBottom.SuspendLayout();
            this.ctxmnuDGV.SuspendLayout();
            this.panHead.SuspendLayout();
            ((ISupportInitialize)(this.dgvImportData)).BeginInit();
            this.SuspendLayout();
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = Color.Transparent;
            this.pbLogo.BackgroundImage = WELMERIO.Properties.Resources.Product32;
            this.pbLogo.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbLogo.Dock = DockStyle.Right;
            this.pbLogo.Location = new Point(349, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new Size(32, 32);
            this.pbLogo.TabIndex = 35;
            // 
            // tlpBottom
            // 
            this.tlpBottom.BackColor = Color.DarkGray;
            this.tlpBottom.ColumnCount = 4;
            this.tlpBottom.ColumnStyles.Add(new ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpBottom.ColumnStyles.Add(new ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tlpBottom.Controls.Add(this.cmdBrowse, 0, 0);
            this.tlpBottom.Controls.Add(this.cmdOK, 2, 0);
            this.tlpBottom.Controls.Add(this.cmdCancel, 3, 0);
            this.tlpBottom.Controls.Add(this.progressBar, 1, 0);
            this.tlpBottom.Dock = DockStyle.Bottom;
            this.tlpBottom.Location = new Point(0, 531);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpBottom.Size = new Size(384, 30);
            this.tlpBottom.TabIndex = 1;
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Dock = DockStyle.Fill;
            this.cmdBrowse.Location = new Point(6, 3);
            this.cmdBrowse.Margin = new Padding(6, 3, 3, 3);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new Size(60, 24);
            this.cmdBrowse.TabIndex = 0;
            this.cmdBrowse.Text = "&Browse";
            this.cmdBrowse.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdBrowse.Click += new EventHandler(this.cmdBrowse_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Dock = DockStyle.Fill;
            this.cmdOK.Enabled = false;
            this.cmdOK.Location = new Point(215, 3);
            this.cmdOK.Margin = new Padding(6, 3, 3, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(100, 24);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "&Update Rate  [F3]";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Dock = DockStyle.Fill;
            this.cmdCancel.Location = new Point(321, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(60, 24);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // progressBar
            // 
            this.progressBar.Dock = DockStyle.Fill;
            this.progressBar.Location = new Point(72, 3);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(134, 24);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 3;
            this.progressBar.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Location = new Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.BackColor = SystemColors.ControlDarkDark;
            this.label3.Location = new Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(100, 23);
            this.label3.TabIndex = 0;
            this.label3.Text = "label3";
            // 
            // label4
            // 
            this.label4.Location = new Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(100, 23);
            this.label4.TabIndex = 0;
            this.label4.Text = "label4";
            // 
            // label5
            // 
            this.label5.Location = new Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(100, 23);
            this.label5.TabIndex = 0;
            this.label5.Text = "label5";
            // 
            // label6
            // 
            this.label6.Location = new Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(100, 23);
            this.label6.TabIndex = 0;
            this.label6.Text = "label6";
            // 
            // label7
            // 
            this.label7.Location = new Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new Size(100, 23);
            this.label7.TabIndex = 0;
            this.label7.Text = "label7";
            // 
            // label8
            // 
            this.label8.Location = new Point(0, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(100, 23);
            this.label8.TabIndex = 0;
            this.label8.Text = "label8";
            // 
            // ctxmnuDGV
            // 
            this.ctxmnuDGV.Items.AddRange(new ToolStripItem[] { this.mnuExport });
            this.ctxmnuDGV.Name = "ctxmnuDGV";
            this.ctxmnuDGV.Size = new Size(108, 26);
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Size = new Size(107, 22);
            this.mnuExport.Text = "Export";
            this.mnuExport.Click += new EventHandler(this.mnuExport_Click);
            // 
            // panHead
            // 
            this.panHead.BackgroundImage = WELMERIO.Properties.Resources.DialogHeader;
            this.panHead.BackgroundImageLayout = ImageLayout.Stretch;
            this.panHead.Controls.Add(this.lblNote);
            this.panHead.Controls.Add(this.pbLogo);
            this.panHead.Dock = DockStyle.Top;
            this.panHead.Location = new Point(0, 0);
            this.panHead.Name = "panHead";
            this.panHead.Padding = new Padding(3);
            this.panHead.Size = new Size(384, 38);
            this.panHead.TabIndex = 2;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = Color.Transparent;
            this.lblNote.ForeColor = Color.Snow;
            this.lblNote.Location = new Point(9, 14);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(252, 13);
            this.lblNote.TabIndex = 36;
            this.lblNote.Text = "Note: Maximum {0} record can be imported at a time";
            // 
            // bgwImportProcess
            // 
            this.bgwImportProcess.DoWork += new DoWorkEventHandler(this.bgwImportProcess_DoWork);
            this.bgwImportProcess.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwImportProcess_RunWorkerCompleted);
            // 
            // bgwBrowse
            // 
            this.bgwBrowse.DoWork += new DoWorkEventHandler(this.bgwBrowse_DoWork);
            this.bgwBrowse.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwBrowse_RunWorkerCompleted);
            // 
            // dgvImportData
            // 
            this.dgvImportData.AllowUserToAddRows = false;
            this.dgvImportData.AllowUserToDeleteRows = true;
            alternatingCellStyle.BackColor = Color.WhiteSmoke;
            this.dgvImportData.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.dgvImportData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvImportData.BorderStyle = BorderStyle.None;
            this.dgvImportData.Columns.AddRange(new DataGridViewColumn[] {
            this.colBarcode,
            this.colRate,
            this.colPID});
            this.dgvImportData.ContextMenuStrip = this.ctxmnuDGV;
            this.dgvImportData.Dock = DockStyle.Fill;
            this.dgvImportData.Location = new Point(0, 38);
            this.dgvImportData.Margin = new Padding(3, 3, 3, 10);
            this.dgvImportData.Name = "dgvImportData";
            this.dgvImportData.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvImportData.Size = new Size(384, 493);
            this.dgvImportData.TabIndex = 0;
            this.dgvImportData.DataError += new DataGridViewDataErrorEventHandler(this.dgvImportData_DataError);
            // 
            // colBarcode
            // 
            this.colBarcode.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colBarcode.DataPropertyName = "Barcode";
            this.colBarcode.HeaderText = "Barcode";
            this.colBarcode.MaxInputLength = 30;
            this.colBarcode.Name = "colBarcode";
            this.colBarcode.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colRate
            // 
            this.colRate.DataPropertyName = "Rate";
            rateCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            rateCellStyle.Format = "0.00";
            this.colRate.DefaultCellStyle = rateCellStyle;
            this.colRate.HeaderText = "Rate";
            this.colRate.MaxInputLength = 18;
            this.colRate.MinimumWidth = 80;
            this.colRate.Name = "colRate";
            this.colRate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colRate.Width = 80;
            // 
            // colPID
            // 
            this.colPID.DataPropertyName = "PID";
            this.colPID.HeaderText = "PID";
            this.colPID.Name = "colPID";
            this.colPID.ReadOnly = true;
            this.colPID.Width = 49;
            // 
            // MarketRateWithBarcodeImport
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 561);
            this.Controls.Add(this.dgvImportData);
            this.Controls.Add(this.panHead);
            this.Controls.Add(this.tlpBottom);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(310, 39);
            this.Name = "MarketRateWithBarcodeImport";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Import Product Market Rate with Barcode from Excel Dialog";
            this.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Form_Closed);
            this.Load += new EventHandler(this.Form_Load);
            this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.tlpBottom.ResumeLayout(false);
            this.ctxmnuDGV.ResumeLayout(false);
            this.panHead.ResumeLayout(false);
            this.panHead.PerformLayout();
            ((ISupportInitialize)(this.dgvImportData)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
