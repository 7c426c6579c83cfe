/*
 * Loads one sale bill and its lines on a background worker once the dialog is shown, then lets the
 * user tick lines in a grid and confirm. SetFormData has to run before the dialog is shown: it
 * stores the show ID that the first query matches on and resets the labels and grid. Form_Shown
 * starts bgwLoadBill, DoWork fills the two DataTables off the UI thread, and RunWorkerCompleted
 * binds the row table to the grid and enables OK. Grid handlers toggle the checkbox column and
 * raise _bolValueChanged. SubmitForm sets DialogResult.OK only when something changed and at least
 * one row is ticked, after which callers read DocLevelDT and RowLevelDT.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.POS
{
    internal partial class ExchangeProductDialog : WELMERIO.Core.Util.Forms.FormExtended
    {
        /// <summary>
        /// Set by CellValueChanged and cleared after each load and in SetFormData, so only edits
        /// made after the grid is bound let SubmitForm return OK.
        /// </summary>
        private bool _bolValueChanged;
        /// <summary>
        /// Matched against SaleBill.iShowID, not iDocNo; the document number comes from the header
        /// row for the second query.
        /// </summary>
        private long _iBillShowID;
        private DateTime _dteServerDate;
        /// <summary>
        /// Holds the bill header; DoWork fills it off the UI thread, and RunWorkerCompleted and
        /// DocLevelDT read it.
        /// </summary>
        private DataTable _dtDocLevel;
        /// <summary>
        /// Holds the bill lines bound to the grid; its bolSelected column backs the checkbox column
        /// through DataPropertyName.
        /// </summary>
        private DataTable _dtRowLevel;

        public ExchangeProductDialog()
        {
            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// KeyPreview is set, so Escape reaches this handler even while the grid has focus; closing
        /// here leaves DialogResult unset.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                Close();
                return;
            } 
        }

        /// <summary>
        /// The IsBusy check keeps RunWorkerAsync from throwing while a load is still running; OK
        /// stays disabled until the load finds rows.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            if (!bgwLoadBill.IsBusy)
            {
                this.progressBar.Visible = true;
                this.lbOK.Enabled = false;
                SetFormNativeEnableState(false);

                this.bgwLoadBill.RunWorkerAsync();
            }
        }

        #endregion

        #region ControlEvents

        private void lbOK_Click(object sender, EventArgs e)
        {
            SubmitForm();
        }

        private void lbCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region BackGroundWorkerEvents

        /// <summary>
        /// Runs on a worker thread, so it only fills fields and touches no controls. When no header
        /// row matches, it returns before the line query and the completion handler reports that no
        /// record was found.
        /// </summary>
        private void bgwLoadBill_DoWork(object sender, DoWorkEventArgs e)
        {
            DBH dbh = null;

            try
            {
                dbh = new DBH("Sale Bill Exchange", true);

                StringBuilder sbSQL = new StringBuilder();

                sbSQL.AppendLine("SELECT SB.iDocNo,");
                sbSQL.AppendLine(" SB.iShowID,");
                sbSQL.AppendLine(" SB.dteDocDate,");
                sbSQL.AppendLine(" SB.iDRLedgerID,");
                sbSQL.AppendLine(" PL.vLedgerName,");
                sbSQL.AppendLine(" SB.bolInclusiveTax");
                sbSQL.AppendLine("FROM SaleBill AS SB");
                sbSQL.AppendLine("INNER JOIN GLedger AS PL ON SB.iDRLedgerID = PL.iLedgerID");
                sbSQL.AppendLine("WHERE SB.iShowID = ");
                sbSQL.AppendLine(_iBillShowID.ToString());

                string sSQL = sbSQL.ToString();

                this._dtDocLevel = dbh.GetInitedDataTableObject(sSQL, true);

                if (this._dtDocLevel.Rows.Count == 0)
                {
                    return;
                }

                // Empties the builder so it can be reused for the line query.
                sbSQL.Length = 0;

                // Every line starts unselected because bolSelected is created as a constant bit 0.
                sbSQL.AppendLine("SELECT CONVERT(BIT, 0) AS bolSelected,");
                sbSQL.AppendLine(" SI.iSL,");
                sbSQL.AppendLine(" SI.iItemCode,");
                sbSQL.AppendLine(" I.vBarcode,");
                sbSQL.AppendLine(" I.vItemFullName,");
                sbSQL.AppendLine(" I.iPGroupCode,");
                sbSQL.AppendLine(" PG.vPGroupName,");
                sbSQL.AppendLine(" I.iSGroupCode,");
                sbSQL.AppendLine(" SG.vSGroupName,");
                sbSQL.AppendLine(" I.iPUnitCode,");
                sbSQL.AppendLine(" IPU.vUnitName AS vPUnitName,");
                sbSQL.AppendLine(" I.iSUnitCode,");
                sbSQL.AppendLine(" ISU.vUnitName AS vSUnitName,");
                sbSQL.AppendLine(" I.dUnitConvFactor,");
                sbSQL.AppendLine(" SI.dMRP,");
                sbSQL.AppendLine(" SI.dMainQty,");
                sbSQL.AppendLine(" SI.iUnitCode,");
                sbSQL.AppendLine(" SLU.vUnitName,");
                sbSQL.AppendLine(" SI.dRate,");
                sbSQL.AppendLine(" SI.dDiscountTotal,");
                sbSQL.AppendLine(" SI.dTaxTotal,");
                sbSQL.AppendLine(" SI.dNetTotal,");
                sbSQL.AppendLine(" ISNULL(SI.iAgentID, 0) AS iAgentID,");
                sbSQL.AppendLine(" ISNULL(AG.vContactName, N'N/A') AS vAgentName,");
                sbSQL.AppendLine(" I.bolStockable,");
                sbSQL.AppendLine(" I.vItemDescription,");
                sbSQL.AppendLine(" SI.vDescription AS vNarration,");
                sbSQL.AppendLine(" SI.iSL");
                sbSQL.AppendLine("FROM SaleItems AS SI");
                sbSQL.AppendLine("INNER JOIN Items AS I ON SI.iItemCode = I.iItemCode");
                sbSQL.AppendLine("INNER JOIN Units AS SLU ON SI.iUnitCode = SLU.iUnitCode");
                sbSQL.AppendLine("INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
                sbSQL.AppendLine("INNER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode");
                sbSQL.AppendLine("INNER JOIN Units AS IPU ON I.iPUnitCode = IPU.iUnitCode");
                sbSQL.AppendLine("INNER JOIN Units AS ISU ON I.iSUnitCode = ISU.iUnitCode");
                sbSQL.AppendLine("LEFT JOIN GLedger AS AG ON SI.iAgentID = AG.iLedgerID");
                // Lines are keyed on the header's iDocNo, and only lines with a positive quantity
                // are loaded.
                sbSQL.AppendFormat("WHERE (SI.iDocNo = {0}) \r\n", _dtDocLevel.Rows[0]["iDocNo"]);
                sbSQL.AppendLine("  AND (SI.dMainQty>0)");
                sbSQL.AppendLine("ORDER BY SI.iSL");

                sSQL = sbSQL.ToString();

                this._dtRowLevel = dbh.GetInitedDataTableObject(sSQL, true);
                this._dtRowLevel.TableName = "dtRowLevel";
            }
            finally
            {
                // The connection is closed even when a query throws; that exception then arrives
                // in RunWorkerCompleted as e.Error.
                if (dbh != null)
                {
                    dbh.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. On a worker error it shows the message and logs the inner
        /// exception only when one is present.
        /// </summary>
        private void bgwLoadBill_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.progressBar.Visible = false;
            SetFormNativeEnableState(true);

            if (e.Error != null)
            {
                Msg.ShowError(e.Error.Message, this.Handle);
                if (e.Error.InnerException != null)
                {
                    Program.Logger.LogException(e.Error.InnerException);
                }

                this._bolValueChanged = false;
                return;
            }

            try
            {
                // If either table is missing or empty, a warning is shown and OK stays disabled,
                // so the dialog can only be closed.
                if (this._dtDocLevel == null || this._dtDocLevel.Rows.Count == 0 ||
                    this._dtRowLevel == null || this._dtRowLevel.Rows.Count == 0)
                {
                    Msg.ShowWaring("No record found for the Bill Number specified", this.Handle);
                    return;
                }

                this.lblPartyLedger.Text = _dtDocLevel.Rows[0]["vLedgerName"].ToString();
                this.lblBillDate.Text = Convert.ToDateTime(_dtDocLevel.Rows[0]["dteDocDate"]).ToString("dd/MM/yyyy");

                // With auto-generation off, only the designer's columns appear, each bound by its
                // DataPropertyName.
                this.dgvExchange.AutoGenerateColumns = false;
                this.dgvExchange.DataSource = this._dtRowLevel;
                this.lbOK.Enabled = true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex, this.Handle);
                Program.Logger.LogException(ex);
            }
            finally
            {
                this._bolValueChanged = false;
            }
        }

        #endregion

        #region GridEvents

        /// <summary>
        /// Double-clicking any cell except the checkbox flips that row's checkbox;
        /// EditedFormattedValue reads the state currently shown, including an uncommitted edit.
        /// </summary>
        private void dgvExchange_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.RowIndex < 0)
            {
                return;
            }

            bool bolSelected = Convert.ToBoolean(dgvExchange[0, e.RowIndex].EditedFormattedValue);
            ((DataGridViewCheckBoxCell)dgvExchange[0, e.RowIndex]).Value = !bolSelected;
        }

        /// <summary>
        /// Space on a cell other than the checkbox moves the current cell to column 0 of the same
        /// row; Enter submits instead of moving down a row.
        /// </summary>
        private void dgvExchange_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && dgvExchange.CurrentCell != null &&
                dgvExchange.CurrentCell.ColumnIndex > 0)
            {
                dgvExchange.CurrentCell = dgvExchange[0, dgvExchange.CurrentCell.RowIndex];
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                SubmitForm();
                return;
            }
        }

        /// <summary>
        /// A checkbox click is only held as an edit; writing EditedFormattedValue back to Value
        /// pushes it at once to the bound row and to CellValueChanged.
        /// </summary>
        private void dgvExchange_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0 || e.RowIndex < 0)
            {
                return;
            }

            bool bolSelected = Convert.ToBoolean(dgvExchange[0, e.RowIndex].EditedFormattedValue);
            ((DataGridViewCheckBoxCell)dgvExchange[0, e.RowIndex]).Value = bolSelected;
        }

        private void dgvExchange_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this._bolValueChanged = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Meant to be read after the dialog closes with OK.
        /// </summary>
        public DataTable DocLevelDT
        {
            get { return _dtDocLevel; }
        }

        public DataTable RowLevelDT
        {
            get { return _dtRowLevel; }
        }

        /// <summary>
        /// Shows the bill number padded to five digits, so 42 is shown as "00042". Clearing
        /// DataSource removes any rows from an earlier bill.
        /// </summary>
        public void SetFormData(long iBillNo, DateTime dteServerDate)
        {
            this._iBillShowID = iBillNo;
            this._dteServerDate = dteServerDate;

            this.lblPartyLedger.Text = "-";
            this.lblBillNo.Text = this._iBillShowID.ToString("00000");
            this.lblBillDate.Text = "00/00/0000";

            this.dgvExchange.DataSource = null;
            this._bolValueChanged = false;
        }

        /// <summary>
        /// AcceptChanges commits the row edits before the filter runs. With two rows ticked, Select
        /// returns 2 rows and the result is OK; with none ticked, or nothing changed, the dialog
        /// closes with its default result.
        /// </summary>
        private void SubmitForm()
        {
            if (this._bolValueChanged && this._dtRowLevel != null)
            {
                this._dtRowLevel.AcceptChanges();

                if (this._dtRowLevel.Select("bolSelected=1").Length > 0)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }

            Close();
        }

        #endregion
    }
}
