/*
 * Builds its layout in code and works in two steps. SetPartyAdjustmentData must run before
 * ShowDialog; it loads the saved party entry's Dr/Cr side and unadjusted amount, and fills the
 * grid with that party's open entries on the opposite side. cmdOK_Click validates the Adjust
 * column and writes every positive amount inside one database transaction. TotalAdjustedAmount and
 * TotalDocAdjusted report what that transaction committed; they are zero after loading and are
 * reset to zero if the transaction fails.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Offered after a document is saved: lists the same party's open documents on the other
    /// Dr/Cr side and adjusts the saved document's unadjusted amount against the amounts entered.
    /// </summary>
    public class PartyAdjustmentDialog : Form
    {
        readonly DataGridView dgvDocs = new DataGridView();
        readonly Label lblUnAdjusted = new Label();
        readonly Button cmdOK = new Button();
        readonly Button cmdCancel = new Button();
        long _iPartyTranID;
        /// <summary>
        /// Holds the saved entry's vTranDrCr value. cmdOK_Click compares it with "Dr" to decide the
        /// order of the two IDs passed to AdjustPartyAdjustable.
        /// </summary>
        string _sTranDrCr;
        double _dUnAdjAmount;
        DateTime _dteDocDate;
        bool _bolConfirmation;
        double _dTotalAdjustedAmount;
        int _iTotalDocAdjusted;

        public PartyAdjustmentDialog()
        {
            Text = "Party Adjustment";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Size = new Size(640, 360);
            dgvDocs.Dock = DockStyle.Fill;
            dgvDocs.AllowUserToAddRows = false;
            dgvDocs.AllowUserToDeleteRows = false;
            dgvDocs.RowHeadersVisible = false;
            // Docked controls lay out in reverse order of addition, so Skip sits at the far right
            // of this panel with Adjust to its left.
            Panel pnlBottom = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            lblUnAdjusted.Dock = DockStyle.Left;
            lblUnAdjusted.AutoSize = true;
            cmdOK.Text = "&Adjust";
            cmdOK.Dock = DockStyle.Right;
            cmdOK.Click += cmdOK_Click;
            cmdCancel.Text = "&Skip";
            cmdCancel.Dock = DockStyle.Right;
            // Skip and the Esc key close the dialog with Cancel. Adjust has no DialogResult of its
            // own, so the dialog stays open until cmdOK_Click succeeds.
            cmdCancel.DialogResult = DialogResult.Cancel;
            pnlBottom.Controls.AddRange(new Control[] { lblUnAdjusted, cmdOK, cmdCancel });
            // The grid is added before the panel so that its Fill docking takes only the space the
            // bottom panel leaves.
            Controls.Add(dgvDocs);
            Controls.Add(pnlBottom);
            CancelButton = cmdCancel;
        }

        /// <summary>Total amount adjusted by the last OK.</summary>
        public double TotalAdjustedAmount { get { return _dTotalAdjustedAmount; } }

        /// <summary>Number of documents adjusted by the last OK.</summary>
        public int TotalDocAdjusted { get { return _iTotalDocAdjusted; } }

        public void SetPartyAdjustmentData(long iPartyTranID, DateTime dteDocDate, bool bolConfirmation)
        {
            _iPartyTranID = iPartyTranID;
            _dteDocDate = dteDocDate;
            _bolConfirmation = bolConfirmation;
            // The totals are reset here, so they describe only adjustments made after this load.
            _dTotalAdjustedAmount = 0;
            _iTotalDocAdjusted = 0;
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendLine("SELECT A.iPartyTranID, A.vDocType AS [Document], A.iShowDocID AS [No], A.dteDocDate AS [Date],");
            sbQuery.AppendLine("       A.vRefNo AS [Ref No], A.dPartyAmount AS [Amount], A.dUnAdjAmount AS [Unadjusted], CAST(0 AS FLOAT) AS [Adjust]");
            sbQuery.AppendLine("FROM PartyAdjustable AS A");
            // The self-join keeps entries of the same party ledger whose Dr/Cr side differs from
            // the saved entry, and drops those with nothing left unadjusted. Each row's Adjust
            // starts at 0.
            sbQuery.AppendLine("INNER JOIN PartyAdjustable AS PA ON A.iPartyLedgerID = PA.iPartyLedgerID AND A.vTranDrCr <> PA.vTranDrCr");
            sbQuery.AppendLine("WHERE PA.iPartyTranID = @iPartyTranID AND A.dUnAdjAmount <> 0");
            sbQuery.AppendLine("ORDER BY A.dteDocDate, A.iPartyTranID;");
            using (DBH dbh = new DBH(true))
            {
                // One command object is reused: it carries @iPartyTranID into GetUnadjustedAmount,
                // then receives the list query with a freshly added parameter.
                SqlCommand sqlCmd = new SqlCommand("SELECT vTranDrCr FROM PartyAdjustable WHERE iPartyTranID = @iPartyTranID;", dbh.GetConnection());
                sqlCmd.Parameters.Add("@iPartyTranID", SqlDbType.BigInt).Value = iPartyTranID;
                _sTranDrCr = Convert.ToString(sqlCmd.ExecuteScalar());
                _dUnAdjAmount = PartyAdjustment.GetUnadjustedAmount(sqlCmd, iPartyTranID);
                sqlCmd.CommandText = sbQuery.ToString();
                sqlCmd.Parameters.Clear();
                sqlCmd.Parameters.Add("@iPartyTranID", SqlDbType.BigInt).Value = iPartyTranID;
                dgvDocs.DataSource = dbh.GetInitedDataTableObject(sqlCmd, true);
            }
            // Column 0 is the hidden iPartyTranID key, and only the Adjust column accepts input.
            dgvDocs.Columns[0].Visible = false;
            foreach (DataGridViewColumn dgvc in dgvDocs.Columns)
                dgvc.ReadOnly = dgvc.Name != "Adjust";
            lblUnAdjusted.Text = string.Format("Unadjusted: {0:0.00}", _dUnAdjAmount);
        }

        void cmdOK_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell that is still being edited, so its value reaches the
            // DataTable before validation.
            dgvDocs.EndEdit();
            DataTable dtDocs = (DataTable)dgvDocs.DataSource;
            double dTotal = 0;
            foreach (DataRow dr in dtDocs.Rows)
            {
                double dAdjust = MyCore.GetDouble(dr["Adjust"]);
                // Each row's amount must lie between 0 and its own unadjusted amount, for example
                // 0 to 250 for a row with 250 unadjusted. One bad row stops the whole save.
                if (dAdjust < 0 || dAdjust > MyCore.GetDouble(dr["Unadjusted"]))
                {
                    MessageBox.Show(this, "Adjusted amount must lie between zero and the document's unadjusted amount", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                dTotal += dAdjust;
            }
            // Both sides are rounded to two decimals before comparing, so a sum such as
            // 100.0000001 against 100.00 passes.
            if (Math.Round(dTotal, 2) > Math.Round(_dUnAdjAmount, 2))
            {
                MessageBox.Show(this, "Total adjusted amount exceeds the unadjusted amount of the document", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // When confirmation is on, both No and Cancel leave the dialog open without saving.
            if (_bolConfirmation && Msg.AskQuestion("Are you sure to save these adjustments?",
                MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            using (DBH dbh = new DBH(true))
            {
                SqlConnection conn = dbh.GetConnection();
                SqlTransaction sqlTran = conn.BeginTransaction();
                SqlCommand sqlCmd = conn.CreateCommand();
                sqlCmd.Transaction = sqlTran;
                try
                {
                    foreach (DataRow dr in dtDocs.Rows)
                    {
                        double dAdjust = MyCore.GetDouble(dr["Adjust"]);
                        // Rows left at zero are neither written nor counted.
                        if (dAdjust <= 0)
                            continue;
                        long iOtherTranID = MyCore.GetLong(dr["iPartyTranID"]);
                        // When the saved entry is "Dr" it is passed as the first ID and the listed
                        // entry second; for any other side the order is swapped.
                        bool bolDr = _sTranDrCr == "Dr";
                        PartyAdjustment.AdjustPartyAdjustable(sqlCmd, bolDr ? _iPartyTranID : iOtherTranID, bolDr ? iOtherTranID : _iPartyTranID,
                            _dteDocDate, dAdjust, string.Empty, false, Program.CurrentUser.UserID);
                        _iTotalDocAdjusted++;
                        _dTotalAdjustedAmount += dAdjust;
                    }
                    sqlTran.Commit();
                }
                catch
                {
                    // On failure nothing is committed, both totals return to zero and the
                    // exception propagates, so the dialog does not set DialogResult.
                    sqlTran.Rollback();
                    _iTotalDocAdjusted = 0;
                    _dTotalAdjustedAmount = 0;
                    throw;
                }
            }
            // DialogResult.OK is set only after a commit, which is what the caller checks together
            // with TotalAdjustedAmount.
            DialogResult = DialogResult.OK;
        }
    }
}
