/*
 * Builds the whole dialog in code: a table with three rows holds the optional icon and the
 * message, then the bound grid across both columns, then the button row. The constructor stores
 * the focus choice and wires two handlers: DataBindingComplete applies DataFillColumnIndex to the
 * grid, and Shown moves the focus. DataFillColumnIndex and CellSelectionMode are set after
 * construction. The constructor with size and font runs the basic one first and then replaces its
 * size and font.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace WELMERIO.Core.Util.Forms
{
    /// <summary>
    /// A message box that shows a table of data under its message (read-only grid), with OK or
    /// Yes/No buttons. Yes gives DialogResult.Yes, No and Escape give No (OK gives OK).
    /// </summary>
    public class DataDialogBox : FormExtended
    {
        public enum MessageType { Plain, Information, Warning, Error }

        public enum ButtonType { OK, OkOnly, Yes_No }

        private readonly DataGridView dgvData;
        private readonly Button cmdFirst;
        private readonly bool _bolFocusButton;
        private int _iDataFillColumnIndex = -1;

        /// <summary>
        /// bolFocusButton: the first button (OK or Yes) takes the focus; otherwise the grid does.
        /// bolShowRowHeaders: the grid shows its row headers.
        /// </summary>
        public DataDialogBox(string sMessage, DataTable dtData, MessageType msgType, ButtonType btType, bool bolFocusButton, bool bolShowRowHeaders)
        {
            _bolFocusButton = bolFocusButton;
            // A Plain message uses the application's product name as the title. Any other type
            // uses the enum name, for example "Warning".
            this.Text = msgType == MessageType.Plain ? Application.ProductName : msgType.ToString();
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.KeyPreview = true;
            this.Size = new Size(500, 400);

            // Column 0 sizes to the icon and column 1 takes the rest. Row 1, the grid, takes all
            // height not used by the message row and the button row.
            TableLayoutPanel tlpBase = new TableLayoutPanel() { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
            tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tlpBase.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlpBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tlpBase.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            // Plain gives no icon, so cell 0,0 stays empty and the message still sits in column 1.
            Icon icoType = msgType == MessageType.Information ? SystemIcons.Information
                : msgType == MessageType.Warning ? SystemIcons.Warning
                : msgType == MessageType.Error ? SystemIcons.Error : null;
            if (icoType != null)
            {
                tlpBase.Controls.Add(new PictureBox() { Image = icoType.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize }, 0, 0);
            }
            tlpBase.Controls.Add(new Label() { Text = sMessage, AutoSize = true, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft }, 1, 0);

            dgvData = new DataGridView()
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = bolShowRowHeaders,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells,
                DataSource = dtData
            };
            // The fill column is applied only when binding completes, not here, because the grid's
            // columns come from the data source.
            dgvData.DataBindingComplete += dgvData_DataBindingComplete;
            tlpBase.Controls.Add(dgvData, 0, 1);
            tlpBase.SetColumnSpan(dgvData, 2);

            FlowLayoutPanel flpButtons = new FlowLayoutPanel() { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            // The flow runs right to left, so the first button added lands at the right edge: No
            // is right of Yes.
            if (btType == ButtonType.Yes_No)
            {
                Button cmdNo = new Button() { Text = "&No", DialogResult = DialogResult.No, AutoSize = true };
                cmdFirst = new Button() { Text = "&Yes", DialogResult = DialogResult.Yes, AutoSize = true };
                flpButtons.Controls.Add(cmdNo);
                flpButtons.Controls.Add(cmdFirst);
                // Escape, or closing the box, returns No.
                this.CancelButton = cmdNo;
            }
            else
            {
                cmdFirst = new Button() { Text = "&OK", DialogResult = DialogResult.OK, AutoSize = true };
                flpButtons.Controls.Add(cmdFirst);
                // With only one button, Escape returns OK as well, so a caller cannot tell Escape
                // from OK.
                this.CancelButton = cmdFirst;
            }
            tlpBase.Controls.Add(flpButtons, 0, 2);
            tlpBase.SetColumnSpan(flpButtons, 2);

            this.Controls.Add(tlpBase);
            // Focus is moved on Shown because controls can take focus only once the form is
            // visible.
            this.Shown += DataDialogBox_Shown;
        }

        public DataDialogBox(string sMessage, DataTable dtData, MessageType msgType, ButtonType btType, bool bolFocusButton, bool bolShowRowHeaders, Size szDialog, Font fntDialog)
            : this(sMessage, dtData, msgType, btType, bolFocusButton, bolShowRowHeaders)
        {
            // These replace the 500×400 size and the inherited font set in the basic constructor.
            // Child controls with no font of their own follow the form's font.
            this.Size = szDialog;
            this.Font = fntDialog;
        }

        /// <summary>
        /// The column that takes the grid's remaining width (-1: none).
        /// </summary>
        public int DataFillColumnIndex
        {
            get { return _iDataFillColumnIndex; }
            set { _iDataFillColumnIndex = value; }
        }

        /// <summary>
        /// Exposes the grid's selection mode, which starts as FullRowSelect.
        /// </summary>
        public DataGridViewSelectionMode CellSelectionMode
        {
            get { return dgvData.SelectionMode; }
            set { dgvData.SelectionMode = value; }
        }

        private void dgvData_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // The setter only stores the index, so a value set after binding has completed takes
            // effect only at the next binding. An index of -1 or one outside the column count
            // leaves every column at DisplayedCells.
            if (_iDataFillColumnIndex >= 0 && _iDataFillColumnIndex < dgvData.Columns.Count)
            {
                dgvData.Columns[_iDataFillColumnIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        private void DataDialogBox_Shown(object sender, EventArgs e)
        {
            // cmdFirst is Yes in a Yes/No box and OK otherwise.
            if (_bolFocusButton)
                cmdFirst.Select();
            else
                dgvData.Select();
        }
    }
}
