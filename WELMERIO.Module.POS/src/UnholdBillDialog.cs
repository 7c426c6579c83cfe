/*
 * Shows the current user's held bills in a grid and lets them pick one to resume. When the form is
 * shown, a background worker reads HoldBill rows for the current user and database name, and its
 * completion handler binds them to the grid and enables OK. OK, Enter, a double-click on the first
 * column or the row's action button all call SubmitForm. SubmitForm reads the hidden hold ID and
 * party ledger ID from the selected row, loads that hold's lines from HoldBillRows, and returns
 * DialogResult.OK only when any lines came back. The caller then reads CustomerLedgerID and
 * RowLevelDT.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.POS
{
    internal class UnholdBillDialog : FormExtended
    {
        /// <summary>
        /// Lines of the chosen hold from HoldBillRows. It is null until SubmitForm loads it, and
        /// each Shown resets it to null.
        /// </summary>
        private DataTable _dtRowLevel;
        /// <summary>
        /// Party ledger of the selected row. SubmitForm sets it before the lines query runs, so it
        /// holds a value even when that query fails or finds nothing.
        /// </summary>
        private long _iCustomerLedgerID;

        private IContainer components;
        private DataGridView dgvHoldBill;
        private GradientTLP gtlpBase;
        private BackgroundWorker bgwLoadHoldBill;
        private TableLayoutPanelExtended tlpBottom;
        private LabelButton lbCancel;
        private LabelButton lbOK;
        private ProgressBar progressBar;
        private DataGridViewTextBoxColumn colUnhold;
        private DataGridViewTextBoxColumn colHoldID;
        private DataGridViewTextBoxColumn colPartyLedgerID;
        private DataGridViewButtonColumn colAction;

        public UnholdBillDialog()
        {
            InitializeComponent();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // KeyPreview is on, so the form sees Escape before the focused control, and
                // suppressing it keeps the key from reaching that control.
                e.SuppressKeyPress = true;
                Close();
            }
        }

        private void Form_FontChanged(object sender, EventArgs e)
        {
            var f = Font;
            // Headers use the form's family at 4 points larger, so a 9pt form font gives 13pt
            // headers.
            var fontStyle = new Font(f.FontFamily, (f.SizeInPoints + 4));

            // Keeps the action column's own font family and takes only the enlarged size.
            var actionCellTextFontStyle = new Font(colAction.DefaultCellStyle.Font.FontFamily,
                                                   (f.SizeInPoints + 4));
            colAction.DefaultCellStyle.Font = actionCellTextFontStyle;

            dgvHoldBill.ColumnHeadersDefaultCellStyle.Font = fontStyle;
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // Calling RunWorkerAsync while the worker is busy throws InvalidOperationException, so
            // a second Shown during a load is ignored.
            if (bgwLoadHoldBill.IsBusy)
                return;
            // Clears earlier results so a re-shown dialog cannot hand back a stale selection.
            _iCustomerLedgerID = 0;
            _dtRowLevel = null;
            dgvHoldBill.DataSource = null;
            progressBar.Visible = true;
            lbOK.Enabled = false;
            SetFormNativeEnableState(false);
            bgwLoadHoldBill.RunWorkerAsync();
        }

        public long CustomerLedgerID
        {
            get { return _iCustomerLedgerID; }
        }

        public DataTable RowLevelDT
        {
            get { return _dtRowLevel; }
        }

        private void SubmitForm()
        {
            // Closing without setting DialogResult gives the caller Cancel.
            if (dgvHoldBill.SelectedRows == null || dgvHoldBill.SelectedRows.Count == 0)
            {
                Close();

                return;
            }

            int iSelectedRowIndex = dgvHoldBill.SelectedRows[0].Index;

            // The ID columns are hidden but still bound through DataPropertyName, so their cells
            // carry the row's values.
            _iCustomerLedgerID = MyCore.GetLong(dgvHoldBill[colPartyLedgerID.Index, iSelectedRowIndex].FormattedValue);
            string vHoldID = dgvHoldBill[colHoldID.Index, iSelectedRowIndex].FormattedValue.ToString();
            LDB ldb = null;
            try
            {
                ldb = new LDB();
                var cmdGetRow = new SqlCeCommand("SELECT * FROM HoldBillRows WHERE vHoldID = @vHoldID");
                cmdGetRow.Parameters.Add("@vHoldID", SqlDbType.NVarChar, 50).Value = vHoldID;
                _dtRowLevel = ldb.GetInitedDataTableObject(cmdGetRow);
                // A hold with no lines closes the dialog without OK.
                if (_dtRowLevel.Rows.Count > 0)
                {
                    DialogResult = DialogResult.OK;
                }

                Close();
            }
            catch (Exception e)
            {
                // On failure the dialog stays open, so the user can try again.
                Msg.ShowError(e.Message, Handle);
                Program.Logger.LogException(e);
            }
            finally
            {
                if (ldb != null)
                    ldb.CloseConnection();
            }
        }

        private void lbOK_Click(object sender, EventArgs e)
        {
            SubmitForm();
        }

        private void lbCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bgwLoadHoldBill_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            LDB ldb = null;
            try
            {
                ldb = new LDB();
                var bldQuery = new StringBuilder();
                // Builds the visible row text from the hold ID, then dteHold in SQL Server style
                // 105 (dd-mm-yyyy), then style 108 (hh:mi:ss).
                bldQuery.AppendLine("SELECT vHoldID + ' ' + CONVERT(NVARCHAR, dteHold, 105) + ' ' + CONVERT(NVARCHAR, dteHold, 108) AS vHoldBill,");
                bldQuery.AppendLine(" vHoldID,");
                bldQuery.AppendLine(" dteHold,");
                // Gives every row the same constant text, which colAction binds as its button
                // caption.
                bldQuery.AppendLine(" N'a' AS vButtonText,");
                bldQuery.AppendLine(" iPartyLedgerID");
                bldQuery.AppendLine("FROM HoldBill");
                bldQuery.AppendLine("WHERE vUser = @vUser ");
                bldQuery.AppendLine("  AND vGROSSDBName= @vGROSSDBName ");
                // Lists the oldest hold first.
                bldQuery.AppendLine("ORDER BY dteHold");
                var cmdGetHoldBill = new SqlCeCommand(bldQuery.ToString());
                cmdGetHoldBill.Parameters.Add("@vUser", SqlDbType.NVarChar, 50).Value = Program.CurrentUser.UserID;
                cmdGetHoldBill.Parameters.Add("@vGROSSDBName", SqlDbType.NVarChar, 50).Value = DBH.OverwrittenSettingDBName;
                // Exceptions here are not caught and arrive as e.Error in RunWorkerCompleted.
                e.Result = ldb.GetInitedDataTableObject(cmdGetHoldBill);
            }
            finally
            {
                if (ldb != null)
                    ldb.CloseConnection();
            }
        }

        private void bgwLoadHoldBill_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            progressBar.Visible = false;
            SetFormNativeEnableState(true);
            // After an error the grid stays empty and OK stays disabled.
            if (e.Error != null)
            {
                Msg.ShowError(e.Error.Message, Handle);
                if (e.Error.InnerException != null)
                {
                    Program.Logger.LogException(e.Error.InnerException);
                }
                return;
            }
            try
            {
                var dt = e.Result as DataTable;
                if (dt == null || dt.Rows.Count == 0)
                {
                    Msg.ShowWaring("No Hold Bill found", Handle);
                    return;
                }
                // Turning off auto-generation keeps only the four designer columns, so dteHold is
                // fetched but not shown.
                dgvHoldBill.AutoGenerateColumns = false;
                dgvHoldBill.DataSource = dt;
                lbOK.Enabled = true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex, Handle);
                Program.Logger.LogException(ex);
            }
        }


        private void dgvHoldBill_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to the first, visible text column and to data rows, which skips the
            // header at row index -1.
            if (e.ColumnIndex > 0 || e.RowIndex < 0)
                return;
            SubmitForm();
        }

        private void dgvHoldBill_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (dgvHoldBill.CurrentCell != null)
                {
                    // Suppressing Enter stops the grid's default handling from moving the current
                    // row.
                    e.SuppressKeyPress = true;
                    SubmitForm();
                }
            }
        }

        private void dgvHoldBill_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to clicks on the button column, outside the header.
            if (e.ColumnIndex != colAction.Index || e.RowIndex < 0)
                return;
            SubmitForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the dialog: the grid fills the top row, and the bottom strip holds the progress
        /// bar, Cancel and OK.
        /// </summary>
        private void InitializeComponent()
        {
            var alternatingRowsStyle = new DataGridViewCellStyle();
            var columnHeadersStyle = new DataGridViewCellStyle();
            var defaultCellStyle = new DataGridViewCellStyle();
            var actionCellStyle = new DataGridViewCellStyle();
            dgvHoldBill = new DataGridView();
            gtlpBase = new GradientTLP();
            tlpBottom = new TableLayoutPanelExtended();
            lbCancel = new LabelButton();
            lbOK = new LabelButton();
            progressBar = new ProgressBar();
            bgwLoadHoldBill = new BackgroundWorker();
            colUnhold = new DataGridViewTextBoxColumn();
            colHoldID = new DataGridViewTextBoxColumn();
            colPartyLedgerID = new DataGridViewTextBoxColumn();
            colAction = new DataGridViewButtonColumn();
            ((ISupportInitialize)dgvHoldBill).BeginInit();
            gtlpBase.SuspendLayout();
            tlpBottom.SuspendLayout();
            SuspendLayout();
            // 
            // dgvHoldBill
            // 
            dgvHoldBill.AllowUserToAddRows = false;
            dgvHoldBill.AllowUserToDeleteRows = false;
            dgvHoldBill.AllowUserToResizeColumns = false;
            dgvHoldBill.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = Color.WhiteSmoke;
            dgvHoldBill.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            dgvHoldBill.BackgroundColor = Color.WhiteSmoke;
            dgvHoldBill.BorderStyle = BorderStyle.None;
            dgvHoldBill.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = Color.DeepSkyBlue;
            columnHeadersStyle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            columnHeadersStyle.ForeColor = Color.White;
            columnHeadersStyle.SelectionBackColor = Color.Bisque;
            columnHeadersStyle.SelectionForeColor = Color.Black;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            dgvHoldBill.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            dgvHoldBill.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvHoldBill.Columns.AddRange(new DataGridViewColumn[] { colUnhold, colHoldID, colPartyLedgerID, colAction });
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.WhiteSmoke;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            defaultCellStyle.ForeColor = Color.Black;
            defaultCellStyle.SelectionBackColor = Color.Bisque;
            defaultCellStyle.SelectionForeColor = Color.Black;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            dgvHoldBill.DefaultCellStyle = defaultCellStyle;
            dgvHoldBill.Dock = DockStyle.Fill;
            dgvHoldBill.EnableHeadersVisualStyles = false;
            dgvHoldBill.GridColor = Color.White;
            dgvHoldBill.Location = new Point(6, 6);
            dgvHoldBill.Margin = new Padding(6);
            dgvHoldBill.MultiSelect = false;
            dgvHoldBill.Name = "dgvHoldBill";
            dgvHoldBill.RowHeadersVisible = false;
            dgvHoldBill.RowTemplate.Height = 30;
            dgvHoldBill.ScrollBars = ScrollBars.Vertical;
            dgvHoldBill.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvHoldBill.ShowCellToolTips = false;
            dgvHoldBill.Size = new Size(460, 268);
            dgvHoldBill.StandardTab = true;
            dgvHoldBill.TabIndex = 1;
            dgvHoldBill.CellContentClick += dgvHoldBill_CellContentClick;
            dgvHoldBill.CellDoubleClick += dgvHoldBill_CellDoubleClick;
            dgvHoldBill.KeyDown += dgvHoldBill_KeyDown;
            // 
            // gtlpBase
            // 
            gtlpBase.ColumnCount = 1;
            gtlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            gtlpBase.Controls.Add(tlpBottom, 0, 1);
            gtlpBase.Controls.Add(dgvHoldBill, 0, 0);
            gtlpBase.Dock = DockStyle.Fill;
            gtlpBase.Image = null;
            gtlpBase.ImageLocation = new Point(4, 4);
            gtlpBase.Location = new Point(0, 0);
            gtlpBase.Margin = new Padding(0);
            gtlpBase.Name = "gtlpBase";
            gtlpBase.RowCount = 2;
            gtlpBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            gtlpBase.RowStyles.Add(new RowStyle());
            gtlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            gtlpBase.ShadowOffSet = 0;
            gtlpBase.Size = new Size(472, 314);
            gtlpBase.TabIndex = 1;
            // 
            // tlpBottom
            // 
            tlpBottom.BackColor = Color.Transparent;
            tlpBottom.ColumnCount = 4;
            tlpBottom.ColumnStyles.Add(new ColumnStyle());
            tlpBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpBottom.ColumnStyles.Add(new ColumnStyle());
            tlpBottom.ColumnStyles.Add(new ColumnStyle());
            tlpBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tlpBottom.Controls.Add(lbCancel, 2, 0);
            tlpBottom.Controls.Add(lbOK, 3, 0);
            tlpBottom.Controls.Add(progressBar, 0, 0);
            tlpBottom.Dock = DockStyle.Fill;
            tlpBottom.Location = new Point(6, 280);
            tlpBottom.Margin = new Padding(6, 0, 6, 6);
            tlpBottom.Name = "tlpBottom";
            tlpBottom.RowCount = 1;
            tlpBottom.RowStyles.Add(new RowStyle());
            tlpBottom.Size = new Size(460, 28);
            tlpBottom.TabIndex = 2;
            // 
            // lbCancel
            // 
            lbCancel.Anchor = AnchorStyles.Right;
            lbCancel.Cursor = Cursors.Hand;
            lbCancel.ForeColor = Color.White;
            lbCancel.Location = new Point(403, 2);
            lbCancel.Name = "lbCancel";
            lbCancel.Size = new Size(24, 24);
            lbCancel.TabIndex = 1;
            lbCancel.Text = "y";
            lbCancel.TextAlign = ContentAlignment.MiddleCenter;
            lbCancel.UseMnemonic = false;
            lbCancel.Click += lbCancel_Click;
            // 
            // lbOK
            // 
            lbOK.Anchor = AnchorStyles.Right;
            lbOK.Cursor = Cursors.Hand;
            lbOK.ForeColor = Color.White;
            lbOK.Location = new Point(433, 2);
            lbOK.Name = "lbOK";
            lbOK.Size = new Size(24, 24);
            lbOK.TabIndex = 0;
            lbOK.Text = "a";
            lbOK.TextAlign = ContentAlignment.MiddleCenter;
            lbOK.UseMnemonic = false;
            lbOK.Click += lbOK_Click;
            // 
            // progressBar
            // 
            progressBar.Location = new Point(3, 3);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(127, 23);
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.TabIndex = 2;
            // 
            // bgwLoadHoldBill
            // 
            bgwLoadHoldBill.DoWork += bgwLoadHoldBill_DoWork;
            bgwLoadHoldBill.RunWorkerCompleted += bgwLoadHoldBill_RunWorkerCompleted;
            // 
            // colUnhold
            // 
            colUnhold.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colUnhold.DataPropertyName = "vHoldBill";
            colUnhold.HeaderText = "Select Bill to Unhold ";
            colUnhold.MinimumWidth = 80;
            colUnhold.Name = "colUnhold";
            colUnhold.ReadOnly = true;
            colUnhold.Resizable = DataGridViewTriState.False;
            colUnhold.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colHoldID
            // 
            colHoldID.DataPropertyName = "vHoldID";
            colHoldID.HeaderText = "Hold-ID";
            colHoldID.Name = "colHoldID";
            colHoldID.ReadOnly = true;
            colHoldID.Resizable = DataGridViewTriState.False;
            colHoldID.SortMode = DataGridViewColumnSortMode.NotSortable;
            colHoldID.Visible = false;
            colHoldID.Width = 10;
            // 
            // colPartyLedgerID
            // 
            colPartyLedgerID.DataPropertyName = "iPartyLedgerID";
            colPartyLedgerID.HeaderText = "Party-ID";
            colPartyLedgerID.Name = "colPartyLedgerID";
            colPartyLedgerID.ReadOnly = true;
            colPartyLedgerID.Resizable = DataGridViewTriState.False;
            colPartyLedgerID.SortMode = DataGridViewColumnSortMode.NotSortable;
            colPartyLedgerID.Visible = false;
            colPartyLedgerID.Width = 10;
            // 
            // colAction
            // 
            colAction.DataPropertyName = "vButtonText";
            actionCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            actionCellStyle.Font = new Font("Webdings", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 2);
            colAction.DefaultCellStyle = actionCellStyle;
            colAction.FlatStyle = FlatStyle.Flat;
            colAction.HeaderText = "";
            colAction.MinimumWidth = 30;
            colAction.Name = "colAction";
            colAction.Width = 30;
            // 
            // UnholdBillDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Gray;
            ClientSize = new Size(472, 314);
            Controls.Add(gtlpBase);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UnholdBillDialog";
            StartPosition = FormStartPosition.Manual;
            Text = "Unhold Bill Dialog";
            Shown += Form_Shown;
            FontChanged += Form_FontChanged;
            KeyDown += Form_KeyDown;
            ((ISupportInitialize)dgvHoldBill).EndInit();
            gtlpBase.ResumeLayout(false);
            tlpBottom.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
