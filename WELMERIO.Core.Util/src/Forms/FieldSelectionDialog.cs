/*
 * Shows the caller's FieldData table in a grid where the user ticks one or two checkbox columns
 * per field name, and hands the edited table back in place. The caller fills a FieldData through
 * its Add overloads, which accept each row, so that the user's toggles are the only pending
 * changes. The constructor binds the table to the grid; Form_Load greys out and locks cells that a
 * row's editable flags forbid. OK returns DialogResult.OK only if some row changed. Any other
 * close rolls the edits back.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace WELMERIO.Core.Util.Forms
{
    public partial class FieldSelectionDialog : WELMERIO.Core.Util.Forms.FormExtended
    {
        /// <summary>
        /// Row columns are the field name, two check values, their editable flags, and an
        /// auto-numbered iID. The grid shows only the name and check columns.
        /// </summary>
        public class FieldData:DataTable
        {
            public FieldData()
            {
                DataColumn Column = null;
                
                Column = Columns.Add("vFieldName", typeof(System.String));
                Column.ReadOnly = true;

                Column = Columns.Add("bolCheck1",typeof(System.Boolean));
                Column.ReadOnly = false;
                
                Column = Columns.Add("bolCheck1Editable", typeof(System.Boolean));
                Column.ReadOnly = true;

                Column = Columns.Add("bolCheck2", typeof(System.Boolean));
                Column.ReadOnly = false;

                Column = Columns.Add("bolCheck2Editable", typeof(System.Boolean));
                Column.ReadOnly = true;
                
                Column = Columns.Add("iID", typeof(System.Int32));
                Column.ReadOnly = true;
                // With seed 0 and step 1, the first added row gets iID 0, the second 1, and so on.
                Column.AutoIncrementSeed = 0;
                Column.AutoIncrementStep = 1;
                Column.AutoIncrement = true;
            }

            public int Add(string sFieldName, bool bolCheck1Value)
            {
                return this.Add(sFieldName, bolCheck1Value, true, false, false);
            }

            public int Add(string sFieldName, bool bolCheck1Value, bool bolCheck1Editable)
            {
                return this.Add(sFieldName, bolCheck1Value, bolCheck1Editable, false, false);
            }

            /// <summary>
            /// Swapping the string to the last position lets this overload coexist with Add(string,
            /// bool, bool); here both checks are editable.
            /// </summary>
            public int Add(bool bolCheck1Value,bool bolCheck2Value, string sFieldName)
            {
                return this.Add(sFieldName, bolCheck1Value, true, bolCheck2Value, true);
            }

            public int Add(string sFieldName, bool bolCheck1Value, bool bolCheck1Editable,
                bool bolCheck2Value,bool bolCheck2Editable)
            {
                // The null for iID lets the auto-increment fill it in.
                DataRow row = Rows.Add(new object[]{
                    sFieldName,
                    bolCheck1Value,
                    bolCheck1Editable,
                    bolCheck2Value,
                    bolCheck2Editable,
                    null});

                // Marking each new row unchanged means GetChanges and RejectChanges later see only
                // the user's edits, not the caller's setup.
                AcceptChanges();

                return Convert.ToInt32(row["iID"]);
            }

            public bool GetCheck1ValueByID(int iID)
            {
                // Select returns an empty array for an unknown ID, so indexing [0] then throws
                // IndexOutOfRangeException.
                return Convert.ToBoolean(
                    Select("iID = " + iID.ToString())[0]["bolCheck1"]);
            }

            public bool GetCheck2ValueByID(int iID)
            {
                return Convert.ToBoolean(
                    Select("iID = " + iID.ToString())[0]["bolCheck2"]);
            }

            /// <summary>
            /// This is position in Rows, not iID. The two match only while rows have been added
            /// solely through Add with none removed.
            /// </summary>
            public bool GetCheck1ValueByRowIndex(int iRowIndex)
            {
                return Convert.ToBoolean(
                    Rows[iRowIndex]["bolCheck1"]);
            }

            public bool GetCheck2ValueByRowIndex(int iRowIndex)
            {
                return Convert.ToBoolean(
                    Rows[iRowIndex]["bolCheck2"]);
            }
        }

        private bool _bolCheck2Available;
        /// <summary>
        /// This is the caller's own instance, so grid edits land directly in it.
        /// </summary>
        private FieldData _fdData;
                
        public FieldSelectionDialog(string sMessage, string sFieldTitle, string sCheck1Title,string sCheck2Title, FieldData fdData)
        {
            InitializeComponent();

            lblDialogMessage.Text = sMessage;
            _fdData = fdData;
            // A null sCheck2Title throws here.
            _bolCheck2Available = (sCheck2Title.Length > 0);
            if (!_bolCheck2Available)
            {
                colCheck2.Visible = false;
                // Clearing the binding stops the hidden column from reading or writing bolCheck2.
                colCheck2.DataPropertyName = "";
            }
            // Without this, the editable flags and iID would appear as extra grid columns.
            dgvData.AutoGenerateColumns = false;
            dgvData.DataSource = _fdData;
            colField.HeaderText = sFieldTitle;
            colCheck1.HeaderText = sCheck1Title;
            colCheck2.HeaderText = sCheck2Title;
        }

        public FieldSelectionDialog(string sMessage, string sFieldTitle, string sCheckTitle, FieldData fdData)
            : this(sMessage, sFieldTitle, sCheckTitle, "", fdData)
        {
            
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Both commits push a checkbox toggle still in edit mode into the DataRow; otherwise
            // the last click could be missed by GetChanges.
            dgvData.EndEdit();
            BindingContext[_fdData].EndCurrentEdit();
            DataTable dtData = _fdData.GetChanges();
            if (dtData != null && dtData.Rows.Count > 0)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
            Close();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            if (dgvData.RowCount == 0)
            {
                return;
            }
            // One cloned style is shared by every locked cell, so the grid's alternating row
            // colours do not show on those cells.
            DataGridViewCellStyle dgvcs = dgvData[colCheck1.Index,0].InheritedStyle.Clone();
            dgvcs.BackColor = System.Drawing.Color.Silver;
            dgvcs.ForeColor = System.Drawing.Color.White;
            int iRowCount = dgvData.RowCount;
            for (int iRow = 0; iRow < iRowCount; iRow++)
            {                
                // Table row iRow is read as the data behind grid row iRow, which assumes the grid
                // keeps the table's order.
                if (!Convert.ToBoolean(_fdData.Rows[iRow]["bolCheck1Editable"]))
                {
                    DataGridViewCell dgCell = dgvData[colCheck1.Index,iRow];
                    dgCell.ReadOnly = true;
                    dgCell.Style = dgvcs;
                }
                if (_bolCheck2Available)
                {
                    if (!Convert.ToBoolean(_fdData.Rows[iRow]["bolCheck2Editable"]))
                    {
                        DataGridViewCell dgCell = dgvData[colCheck2.Index, iRow];
                        dgCell.ReadOnly = true;
                        dgCell.Style = dgvcs;
                    }
                }
            }
            if (dgvData.RowCount > 0)
            {
                dgvData.CurrentCell = dgvData[colCheck1.Index,0];
                dgvData.CurrentCell.Selected = true;
            }

        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                // This covers Cancel, the close box, and OK with no changes. The caller's table
                // returns to its accepted values, while an OK close leaves the edits pending.
                _fdData.RejectChanges();
            }
        }
    }
}
