/*
 * LedgerInput shows a collection's ledger lines in a grid and keeps a running total of their
 * amounts; LedgerDialog wraps it in a popup for one product row's collection. A caller first fills
 * the list columns through SetListCache. It then passes the collection with SetDialogData, which
 * keeps the values the recalculation needs and calls SetData to load the lines. OK commits the
 * grid, replaces the collection's lines with those read back, names the plan Manual and has the
 * subclass work the amounts out again. DiscountDialog hides the type column; TaxDialog fills it
 * from the tax-type cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;

namespace WELMERIO.Core.Util.Forms
{
    /// <summary>
    /// The ledger lines grid of the discount and tax popups: type, ledger, percent, amount and
    /// the base each line is worked out on, over a footer panel showing the lines' total.
    /// </summary>
    public class LedgerInput : UserControl
    {
        readonly RDataGridView _rdgv = new RDataGridView();
        readonly Panel _pnlButtom = new Panel();
        readonly Label _lblTotal = new Label();
        /// <summary>
        /// Internal so the dialogs can fill the type and ledger lists and hide the type column.
        /// </summary>
        internal readonly DataGridViewComboBoxColumn colType = new DataGridViewComboBoxColumn();
        internal readonly DataGridViewComboBoxColumn colLedger = new DataGridViewComboBoxColumn();
        internal readonly DataGridViewTextBoxColumn colPercent = new DataGridViewTextBoxColumn();
        internal readonly DataGridViewTextBoxColumn colAmount = new DataGridViewTextBoxColumn();
        readonly DataGridViewComboBoxColumn colBasedOn = new DataGridViewComboBoxColumn();

        public LedgerInput()
        {
            colType.HeaderText = "Type";
            colLedger.HeaderText = "Ledger";
            colPercent.HeaderText = "%";
            colAmount.HeaderText = "Amount";
            colBasedOn.HeaderText = "Based On";
            colType.Width = 120; colLedger.Width = 180; colPercent.Width = 60; colAmount.Width = 90; colBasedOn.Width = 120;
            colPercent.DefaultCellStyle.Format = "0.00";
            colAmount.DefaultCellStyle.Format = "0.00";
            _rdgv.Columns.AddRange(new DataGridViewColumn[] { colType, colLedger, colPercent, colAmount, colBasedOn });
            _rdgv.Dock = DockStyle.Fill;
            _rdgv.RowHeadersVisible = false;
            _rdgv.CellEndEdit += (s, e) => RefreshTotal();
            _rdgv.RowsRemoved += (s, e) => RefreshTotal();
            _lblTotal.Dock = DockStyle.Right;
            _lblTotal.AutoSize = true;
            _pnlButtom.Dock = DockStyle.Bottom;
            _pnlButtom.Height = 24;
            _pnlButtom.Controls.Add(_lblTotal);
            Controls.Add(_rdgv);
            Controls.Add(_pnlButtom);
        }

        public RDataGridView ControlRDGV { get { return _rdgv; } }
        public Panel ControlButtomPanel { get { return _pnlButtom; } }
        public DataGridViewComboBoxColumn ControlColumnBasedOn { get { return colBasedOn; } }

        internal static void SetListCache(DataGridViewComboBoxColumn col, DataTable dtCache)
        {
            // The cache's first column is the stored value and its second the shown name.
            // ValueType takes the first column's type so cell values compare equal to list values.
            col.DataSource = dtCache;
            col.ValueMember = dtCache.Columns[0].ColumnName;
            col.DisplayMember = dtCache.Columns[1].ColumnName;
            col.ValueType = dtCache.Columns[0].DataType;
        }

        /// <summary>Shows the lines of a collection in the grid.</summary>
        internal void LoadLines(LIDataCollection liDC, bool bolReadOnly)
        {
            _rdgv.Rows.Clear();
            // Without change privilege the grid is read-only and rows can be neither added nor
            // deleted.
            _rdgv.ReadOnly = bolReadOnly;
            _rdgv.AllowUserToAddRows = !bolReadOnly;
            _rdgv.AllowUserToDeleteRows = !bolReadOnly;
            foreach (LIDataRow liRow in liDC.LIDataList)
            {
                int i = _rdgv.Rows.Add();
                // IDs are converted to the list's value type, so a line shows its type and ledger
                // names only if the list caches were set before loading.
                _rdgv[colType.Index, i].Value = ValueOf(colType, liRow.TypeID);
                _rdgv[colLedger.Index, i].Value = ValueOf(colLedger, liRow.LedgerID);
                _rdgv[colPercent.Index, i].Value = liRow.Percent;
                _rdgv[colAmount.Index, i].Value = liRow.Amount;
                _rdgv[colBasedOn.Index, i].Value = liRow.CalcBase;
            }
            RefreshTotal();
        }

        /// <summary>The grid's lines with a ledger, in grid order.</summary>
        internal List<LIDataRow> ReadLines()
        {
            List<LIDataRow> lstRows = new List<LIDataRow>();
            foreach (DataGridViewRow dgvr in _rdgv.Rows)
            {
                // The entry row and rows whose ledger value reads below 1 are dropped.
                if (dgvr.IsNewRow || MyCore.GetLong(dgvr.Cells[colLedger.Index].Value) < 1)
                    continue;
                // A blank Based On takes the column's NullValue text.
                string sBase = dgvr.Cells[colBasedOn.Index].Value == null
                    ? Convert.ToString(colBasedOn.DefaultCellStyle.NullValue) : dgvr.Cells[colBasedOn.Index].Value.ToString();
                lstRows.Add(new LIDataRow(lstRows.Count + 1, MyCore.GetDouble(dgvr.Cells[colPercent.Index].Value),
                    MyCore.GetDouble(dgvr.Cells[colAmount.Index].Value), MyCore.GetLong(dgvr.Cells[colType.Index].Value),
                    MyCore.GetLong(dgvr.Cells[colLedger.Index].Value), sBase));
            }
            return lstRows;
        }

        static object ValueOf(DataGridViewComboBoxColumn col, long iID)
        {
            // Returns null while the list has no data source, which leaves the cell blank.
            // Otherwise the long ID is converted to the list's value type, e.g. 5 to an int 5, so
            // the combo cell finds its item.
            return col.DataSource == null ? null : Convert.ChangeType(iID, col.ValueType ?? typeof(long));
        }

        void RefreshTotal()
        {
            double dTotal = 0;
            // Runs after each edit, after rows are removed and after loading; the entry row is
            // left out of the sum.
            foreach (DataGridViewRow dgvr in _rdgv.Rows)
            {
                if (!dgvr.IsNewRow)
                    dTotal += MyCore.GetDouble(dgvr.Cells[colAmount.Index].Value);
            }
            _lblTotal.Text = string.Format("Total: {0:0.00}", dTotal);
        }
    }

    /// <summary>
    /// Base of the discount and tax popups: edits the lines of one product row's collection in
    /// place; OK writes the lines back and works their amounts out again.
    /// </summary>
    public abstract class LedgerDialog : Form
    {
        protected readonly LedgerInput _ledgerInput = new LedgerInput();
        protected LIDataCollection _liDC;
        readonly Button _cmdOK = new Button();

        protected LedgerDialog(string sCaption)
        {
            Text = sCaption;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            // A manual start position lets the Location passed to SetData place the popup.
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            KeyPreview = true;
            Size = new Size(620, 240);
            _ledgerInput.Dock = DockStyle.Fill;
            _cmdOK.Text = "OK";
            _cmdOK.Dock = DockStyle.Right;
            _cmdOK.Click += (s, e) => Accept();
            _ledgerInput.ControlButtomPanel.Controls.Add(_cmdOK);
            Controls.Add(_ledgerInput);
            // Setting DialogResult closes a modally shown dialog without writing anything back to
            // the collection.
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) { DialogResult = DialogResult.Cancel; } };
        }

        protected void SetData(LIDataCollection liDC, Point ptLocation, bool bolChangePrivilege)
        {
            _liDC = liDC;
            Location = ptLocation;
            _ledgerInput.LoadLines(liDC, !bolChangePrivilege);
            // Without change privilege OK cannot be pressed, so the collection stays as it was.
            _cmdOK.Enabled = bolChangePrivilege;
        }

        void Accept()
        {
            // Commits an edit still open, so its value is read below.
            _ledgerInput.ControlRDGV.EndEdit();
            if (_liDC == null)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            // The lines are replaced inside the same collection object, so a caller holding it
            // sees the new lines after OK.
            _liDC.LIDataList.Clear();
            _liDC.LIDataList.AddRange(_ledgerInput.ReadLines());
            _liDC.PlanName = "Manual";
            // Runs after the lines are replaced, so the amounts are worked out on the edited
            // lines.
            Recalculate();
            DialogResult = DialogResult.OK;
        }

        protected abstract void Recalculate();
    }

    /// <summary>The discount lines of one product row.</summary>
    public class DiscountDialog : LedgerDialog
    {
        /// <summary>
        /// The product value from SetDialogData, passed to the discount recalculation.
        /// </summary>
        double _dProductValue;

        public DiscountDialog(string sLedgerView, string sCaption) : base(sCaption)
        {
            _ledgerInput.colType.Visible = false;
        }

        public LedgerInput DiscountLedgerInput { get { return _ledgerInput; } }

        public void SetDiscountLedgerCache(DataTable dtDiscountLedger)
        {
            LedgerInput.SetListCache(_ledgerInput.colLedger, dtDiscountLedger);
        }

        public void SetDialogData(double dProductValue, bool bolConfirmation, LIDataCollection liDC, Point ptLocation, bool bolChangePrivilege)
        {
            _dProductValue = dProductValue;
            SetData(liDC, ptLocation, bolChangePrivilege);
        }

        protected override void Recalculate()
        {
            // The quantity comes from the collection itself; only the product value is kept by the
            // dialog.
            DocDBOperation.UpdateLIDiscountData(_liDC, _dProductValue, _liDC.QtyValue);
        }
    }

    /// <summary>The tax lines (tax type and ledger) of one product row.</summary>
    public class TaxDialog : LedgerDialog
    {
        /// <summary>
        /// Kept from SetDialogData and passed unchanged to UpdateLITaxData on OK.
        /// </summary>
        double _dProductValue, _dTaxableValue, _dMRPTotalOnMainQty, _dMRPTotalOnWholeQty;
        bool _bolInclusiveTaxDocument;

        /// <summary>
        /// Uses the sale tax ledger view and the caption Tax.
        /// </summary>
        public TaxDialog() : this("VW_SaleTaxLedger", "Tax")
        {
        }

        public TaxDialog(string sLedgerView, string sCaption) : base(sCaption)
        {
        }

        public LedgerInput TaxLedgerInput { get { return _ledgerInput; } }

        public void SetTaxLedgerCache(DataTable dtTaxLedger)
        {
            LedgerInput.SetListCache(_ledgerInput.colLedger, dtTaxLedger);
        }

        public void SetTaxTypeCache(DataTable dtTaxType)
        {
            LedgerInput.SetListCache(_ledgerInput.colType, dtTaxType);
        }

        public void SetDialogData(double dProductValue, double dTaxableValue, double dMRPTotalOnMainQty, double dMRPTotalOnWholeQty,
            bool bolConfirmation, bool bolInclusiveTaxDocument, LIDataCollection liDC, Point ptLocation, bool bolChangePrivilege)
        {
            _dProductValue = dProductValue;
            _dTaxableValue = dTaxableValue;
            _dMRPTotalOnMainQty = dMRPTotalOnMainQty;
            _dMRPTotalOnWholeQty = dMRPTotalOnWholeQty;
            _bolInclusiveTaxDocument = bolInclusiveTaxDocument;
            SetData(liDC, ptLocation, bolChangePrivilege);
        }

        protected override void Recalculate()
        {
            DocDBOperation.UpdateLITaxData(_liDC, _dProductValue, _dTaxableValue, _dMRPTotalOnMainQty, _dMRPTotalOnWholeQty, _bolInclusiveTaxDocument);
        }
    }
}
