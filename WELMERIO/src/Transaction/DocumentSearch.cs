/*
 * Modal picker that lets a document screen look up one of its saved documents. RunSearch raises
 * DocSearchEventHandler with the result grid as sender. The subscriber fills that grid and sets
 * MoreRecordMayPresent on the same args. The More button then asks for the page after the last row
 * shown. Enter, a double click or OK all go through AcceptCurrentRow, which copies the ID column
 * of the current row into SelectedDocID and closes with OK. The filter combo's order must match
 * _arrFilters, because RunSearch maps the selected index straight into that array.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;

namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Find dialog of the document screens. The user picks one of the document's search filters
    /// and types a value; the owning document runs the query in its DocSearchEventHandler and fills
    /// the result grid handed to it as sender, ten rows a page. OK returns the value of the ID
    /// column of the chosen row in SelectedDocID.
    /// </summary>
    public class DocumentSearch : Form
    {
        public delegate void DocSearchHandler(object sender, DocumentSearchEventArgs e);
        public event DocSearchHandler DocSearchEventHandler;

        #region Variables

        private string _sIDColumnName;
        private DocSearchFilter[] _arrFilters;
        private long _iSelectedDocID;
        /// <summary>
        /// Arguments of the latest search. More does nothing until a search has run and set this.
        /// </summary>
        private DocumentSearchEventArgs _lastSearch;

        private IContainer components;
        private ComboBox cmbFilter;
        private TextBoxExtended txtSearch;
        private ButtonExtended cmdSearch;
        private ButtonExtended cmdMore;
        private DataGridView dgvResult;
        private ButtonExtended cmdOK;
        private ButtonExtended cmdCancel;
        private PanelExtended panTop;
        private PanelExtended panBottom;

        #endregion

        #region Constructors

        /// <summary>
        /// Filters are listed in the given order and the first is preselected. With no filters the
        /// combo stays empty and every search is skipped. A null theme keeps the designer colours.
        /// </summary>
        public DocumentSearch(string sIDColumnName, IDocumentTheme theme, params DocSearchFilter[] arrFilters)
        {
            InitializeComponent();

            _sIDColumnName = sIDColumnName;
            _arrFilters = arrFilters;
            foreach (DocSearchFilter dsf in arrFilters)
                cmbFilter.Items.Add(dsf.Filter);
            if (cmbFilter.Items.Count > 0)
                cmbFilter.SelectedIndex = 0;

            if (theme != null)
            {
                dgvResult.BackgroundColor = theme.GridBack;
                dgvResult.GridColor = theme.GridLineColor;
                dgvResult.DefaultCellStyle.BackColor = theme.GridDefaultRowColorReadOnly;
                dgvResult.AlternatingRowsDefaultCellStyle.BackColor = theme.GridAltRowColorReadOnly;
                dgvResult.ColumnHeadersDefaultCellStyle.BackColor = theme.GridHeaderColor;
                // Needed for the header back colour to take effect; with header visual styles on,
                // the system header look is drawn instead.
                dgvResult.EnableHeadersVisualStyles = false;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The ID column value of the row chosen with OK; 0 when nothing was chosen.
        /// </summary>
        public long SelectedDocID { get { return _iSelectedDocID; } }

        #endregion

        #region Events

        private void Form_Load(object sender, EventArgs e)
        {
            // Cleared on load, so a dialog closed without a choice reports 0.
            _iSelectedDocID = 0;
            txtSearch.Select();
            txtSearch.SelectAll();
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            // Passing 0 restarts paging, because the handlers return only documents numbered above
            // this value.
            RunSearch(0);
        }

        private void cmdMore_Click(object sender, EventArgs e)
        {
            // The next page starts after the first column (the shown document number) of the
            // last row found.
            if (dgvResult.RowCount == 0 || _lastSearch == null)
                return;
            // For example, if the last row shows 87, the handler is asked for documents above 87.
            // This only works while the handler's query puts the document number first.
            RunSearch(Convert.ToInt64(dgvResult[0, dgvResult.RowCount - 1].Value));
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing the key press stops Enter from reaching the text box as a keystroke.
                e.SuppressKeyPress = true;
                RunSearch(0);
            }
            else if (e.KeyCode == Keys.Down && dgvResult.RowCount > 0)
            {
                e.Handled = true;
                // Moves focus into the results so the arrows and Enter act on rows; marking the
                // key handled keeps the text box from also acting on Down.
                dgvResult.Select();
            }
        }

        private void dgvResult_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                AcceptCurrentRow();
            }
        }

        private void dgvResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a double click on the header, which must not accept a row.
            if (e.RowIndex >= 0)
                AcceptCurrentRow();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            AcceptCurrentRow();
        }

        #endregion

        #region Methods

        private void RunSearch(long iLastDocOrShowIDFound)
        {
            // Without a chosen filter or a subscriber, no query runs and the buttons keep their
            // state.
            if (cmbFilter.SelectedIndex < 0 || DocSearchEventHandler == null)
                return;

            _lastSearch = new DocumentSearchEventArgs(_arrFilters[cmbFilter.SelectedIndex], txtSearch.Text.Trim(), iLastDocOrShowIDFound);
            DocSearchEventHandler(dgvResult, _lastSearch);
            // The handler reports through the same args object, so this is read after it returns.
            // A full page of ten leaves More on even when nothing follows, and that next page then
            // comes back empty.
            cmdMore.Enabled = _lastSearch.MoreRecordMayPresent;
            cmdOK.Enabled = dgvResult.RowCount > 0;
        }

        private void AcceptCurrentRow()
        {
            // Leaves the dialog open when no row is current or the grid has no column named as
            // given to the constructor. That name must match a column of the subscriber's result.
            if (dgvResult.CurrentRow == null || !dgvResult.Columns.Contains(_sIDColumnName))
                return;

            object objID = dgvResult[_sIDColumnName, dgvResult.CurrentRow.Index].Value;
            // A blank ID also leaves the dialog open.
            if (objID == null || objID == DBNull.Value)
                return;

            _iSelectedDocID = Convert.ToInt64(objID);
            // Setting DialogResult closes a modal form. cmdOK has no DialogResult of its own, so
            // this is the only way the dialog closes with OK.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.components = new Container();
            this.panTop = new PanelExtended();
            this.cmbFilter = new ComboBox();
            this.txtSearch = new TextBoxExtended();
            this.cmdSearch = new ButtonExtended();
            this.cmdMore = new ButtonExtended();
            this.dgvResult = new DataGridView();
            this.panBottom = new PanelExtended();
            this.cmdOK = new ButtonExtended();
            this.cmdCancel = new ButtonExtended();
            ((ISupportInitialize)(this.dgvResult)).BeginInit();
            this.panTop.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            //
            // panTop
            //
            this.panTop.Controls.Add(this.cmdMore);
            this.panTop.Controls.Add(this.cmdSearch);
            this.panTop.Controls.Add(this.txtSearch);
            this.panTop.Controls.Add(this.cmbFilter);
            this.panTop.Dock = DockStyle.Top;
            this.panTop.Height = 32;
            //
            // cmbFilter
            //
            this.cmbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFilter.Location = new Point(4, 5);
            this.cmbFilter.Size = new Size(150, 21);
            this.cmbFilter.TabIndex = 0;
            //
            // txtSearch
            //
            this.txtSearch.Location = new Point(158, 5);
            this.txtSearch.Size = new Size(200, 20);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.KeyDown += new KeyEventHandler(this.txtSearch_KeyDown);
            //
            // cmdSearch
            //
            this.cmdSearch.Location = new Point(362, 4);
            this.cmdSearch.Size = new Size(70, 23);
            this.cmdSearch.TabIndex = 2;
            this.cmdSearch.Text = "&Find";
            this.cmdSearch.Click += new EventHandler(this.cmdSearch_Click);
            //
            // cmdMore
            //
            this.cmdMore.Enabled = false;
            this.cmdMore.Location = new Point(436, 4);
            this.cmdMore.Size = new Size(70, 23);
            this.cmdMore.TabIndex = 3;
            this.cmdMore.Text = "&More";
            this.cmdMore.Click += new EventHandler(this.cmdMore_Click);
            //
            // dgvResult
            //
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.AllowUserToResizeRows = false;
            this.dgvResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvResult.Dock = DockStyle.Fill;
            this.dgvResult.MultiSelect = false;
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.TabIndex = 4;
            this.dgvResult.KeyDown += new KeyEventHandler(this.dgvResult_KeyDown);
            this.dgvResult.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvResult_CellDoubleClick);
            //
            // panBottom
            //
            this.panBottom.Controls.Add(this.cmdOK);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = DockStyle.Bottom;
            this.panBottom.Height = 32;
            //
            // cmdOK
            //
            this.cmdOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdOK.Enabled = false;
            this.cmdOK.Location = new Point(362, 4);
            this.cmdOK.Size = new Size(70, 23);
            this.cmdOK.TabIndex = 5;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            //
            // cmdCancel
            //
            this.cmdCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(436, 4);
            this.cmdCancel.Size = new Size(70, 23);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "&Cancel";
            //
            // DocumentSearch
            //
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(510, 300);
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.panTop);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Find Document";
            this.Load += new EventHandler(this.Form_Load);
            ((ISupportInitialize)(this.dgvResult)).EndInit();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Releases the components container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}
