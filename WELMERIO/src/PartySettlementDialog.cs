using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Shows a party's unadjusted debit and credit documents (PartyAdjustable) and settles them:
    /// the oldest debits are adjusted against the oldest credits until one side runs out, each
    /// pair recorded as a party adjustment on the settlement date.
    /// </summary>
    public class PartySettlementDialog : FormExtended
    {
        private readonly RLogHandler _logger;
        private readonly long _iPartyLedgerID;
        private readonly bool _bolAutoPost;
        private readonly DateTime _dteSettlement;
        private readonly string _sUserID;
        private readonly DataGridView dgvDocuments;
        private DataTable _dtDocuments;

        public PartySettlementDialog(RLogHandler logger, long iPartyLedgerID, bool bolAutoPost, DateTime dteSettlement, string sUserID)
        {
            _logger = logger;
            _iPartyLedgerID = iPartyLedgerID;
            _bolAutoPost = bolAutoPost;
            _dteSettlement = dteSettlement;
            _sUserID = sUserID;
            this.Text = "Party Settlement";
            this.Size = new System.Drawing.Size(700, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;

            dgvDocuments = new DataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            FlowLayoutPanel flpBottom = new FlowLayoutPanel() { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button cmdClose = new Button() { Text = "&Close", AutoSize = true, DialogResult = DialogResult.Cancel };
            Button cmdSettle = new Button() { Text = "&Settle", AutoSize = true };
            cmdSettle.Click += cmdSettle_Click;
            flpBottom.Controls.AddRange(new Control[] { cmdClose, cmdSettle });
            this.Controls.Add(dgvDocuments);
            this.Controls.Add(flpBottom);
            this.CancelButton = cmdClose;
            this.Load += (s, e) => LoadDocuments();
        }

        private void LoadDocuments()
        {
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT iPartyTranID AS ID, vTranDrCr AS [Dr/Cr], vDocType AS [Document], iShowDocID AS [Doc No], " +
                    "dteDocDate AS [Date], dPartyAmount AS Amount, dUnAdjAmount AS Unadjusted FROM PartyAdjustable " +
                    "WHERE iPartyLedgerID = @iPartyLedgerID AND dUnAdjAmount > 0 ORDER BY dteDocDate, iPartyTranID");
                cmd.Parameters.Add("@iPartyLedgerID", SqlDbType.BigInt).Value = _iPartyLedgerID;
                using (DBH dbh = new DBH(true))
                {
                    _dtDocuments = dbh.GetInitedDataTableObject(cmd, true);
                }
                dgvDocuments.DataSource = _dtDocuments;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logger.LogEvent(ex.Message, REventType.iTError);
            }
        }

        private void cmdSettle_Click(object sender, EventArgs e)
        {
            SqlTransaction sqlTransaction = null;
            try
            {
                DataRow[] arrDr = _dtDocuments.Select("[Dr/Cr] = 'Dr'", "Date, ID");
                DataRow[] arrCr = _dtDocuments.Select("[Dr/Cr] = 'Cr'", "Date, ID");
                using (DBH dbh = new DBH(true))
                {
                    SqlConnection dbCon = dbh.GetConnection();
                    sqlTransaction = dbCon.BeginTransaction();
                    SqlCommand sqlCmd = dbCon.CreateCommand();
                    sqlCmd.Transaction = sqlTransaction;
                    int iDr = 0, iCr = 0;
                    while (iDr < arrDr.Length && iCr < arrCr.Length)
                    {
                        double dDrLeft = MyCore.GetDouble(arrDr[iDr]["Unadjusted"]);
                        double dCrLeft = MyCore.GetDouble(arrCr[iCr]["Unadjusted"]);
                        double dAdjust = Math.Round(Math.Min(dDrLeft, dCrLeft), 2);
                        if (dAdjust > 0)
                        {
                            PartyAdjustment.AdjustPartyAdjustable(sqlCmd, MyCore.GetLong(arrDr[iDr]["ID"]), MyCore.GetLong(arrCr[iCr]["ID"]),
                                _dteSettlement, dAdjust, "Settlement", _bolAutoPost, _sUserID);
                        }
                        arrDr[iDr]["Unadjusted"] = dDrLeft - dAdjust;
                        arrCr[iCr]["Unadjusted"] = dCrLeft - dAdjust;
                        if (dDrLeft - dAdjust <= 0) iDr++;
                        if (dCrLeft - dAdjust <= 0) iCr++;
                    }
                    sqlTransaction.Commit();
                    sqlTransaction = null;
                }
                LoadDocuments();
            }
            catch (Exception ex)
            {
                if (sqlTransaction != null)
                {
                    try { sqlTransaction.Rollback(); } catch { }
                }
                Msg.ShowError(ex.Message);
                _logger.LogEvent(ex.Message, REventType.iTError);
            }
        }
    }
}
