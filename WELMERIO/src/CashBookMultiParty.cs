/*
 * Posts a grid of party amounts against one chosen cash or bank ledger. Each valid row becomes its
 * own numbered voucher: a header, one row, two opposite ledger postings and a party adjustable
 * record. The constructor builds the controls, Form_Load fills the ledger list and the grid
 * columns, and cmdSave_Click walks the grid, writing every row through one SqlCommand inside one
 * SqlTransaction. The column order set in Form_Load is the cell index order cmdSave_Click reads,
 * and _dicParties, filled at load, turns a chosen party name back into its ledger ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Receipts from (or payments to) many parties through one cash or bank ledger on one date.
    /// Each party row is saved as its own cash book voucher, the same way the cash book document
    /// saves a single-party voucher (header, row, the two ledger postings, the party's adjustable
    /// entry), all rows in one transaction.
    /// </summary>
    public class CashBookMultiParty : FormExtended
    {
        /// <summary>
        /// Chosen once in the constructor. It sets the title and, at save, which header total
        /// receives the amount, the row's flow text and which ledger is debited.
        /// </summary>
        public enum DocumentMode { MultiReceipt, MultiPayment }

        private readonly DocumentMode _docMode;
        private readonly DateTimePicker dtpDocDate;
        private readonly ComboBox cmbCashBookLedger;
        private readonly DataGridView dgvParties;
        // Party name -> ledger ID; the grid is unbound and its party column lists the names, since
        // Mono's combo cell neither maps a ValueMember nor keeps a data-bound grid's new row.
        private readonly System.Collections.Generic.Dictionary<string, long> _dicParties = new System.Collections.Generic.Dictionary<string, long>();

        public CashBookMultiParty(DocumentMode docMode)
        {
            _docMode = docMode;
            this.Text = docMode == DocumentMode.MultiReceipt ? "Multiple Party Receipts" : "Multiple Party Payments";
            this.Size = new System.Drawing.Size(800, 500);

            FlowLayoutPanel flpTop = new FlowLayoutPanel() { Dock = DockStyle.Top, AutoSize = true };
            dtpDocDate = new DateTimePicker() { Format = DateTimePickerFormat.Short, Width = 120 };
            cmbCashBookLedger = new ComboBox() { Width = 300, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "ID" };
            flpTop.Controls.AddRange(new Control[] { new Label() { Text = "Date", AutoSize = true }, dtpDocDate,
                new Label() { Text = "Cash / Bank", AutoSize = true }, cmbCashBookLedger });

            dgvParties = new DataGridView() { Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            // Grid data errors are swallowed so that a bad entry, such as letters typed into the
            // double-typed Amount column, does not surface as an exception.
            dgvParties.DataError += (s, e) => { e.ThrowException = false; };

            FlowLayoutPanel flpBottom = new FlowLayoutPanel() { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button cmdClose = new Button() { Text = "&Close", AutoSize = true };
            Button cmdSave = new Button() { Text = "&Save", AutoSize = true };
            cmdClose.Click += (s, e) => Close();
            cmdSave.Click += cmdSave_Click;
            flpBottom.Controls.AddRange(new Control[] { cmdClose, cmdSave });

            // Docked controls are laid out from the last one added back to the first. The top and
            // bottom panels therefore claim their edges before the grid, added first, fills the
            // space left.
            this.Controls.Add(dgvParties);
            this.Controls.Add(flpBottom);
            this.Controls.Add(flpTop);
            this.Load += Form_Load;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                using (DBH dbh = new DBH(true))
                {
                    // Only ledgers whose ledger type nature is cash in hand or cash at bank are
                    // offered, sorted by name (ORDER BY 1 is the first column). The Name and ID
                    // aliases match the combo's DisplayMember and ValueMember.
                    cmbCashBookLedger.DataSource = dbh.GetInitedDataTableObject(
                        "SELECT G.vLedgerName AS Name, G.iLedgerID AS ID FROM GLedger AS G INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID " +
                        "WHERE T.vLedgerNature IN (N'Cash in Hand', N'Cash at Bank') ORDER BY 1", true);
                    DataGridViewComboBoxColumn colParty = new DataGridViewComboBoxColumn() { HeaderText = "Party" };
                    // Parties with an ID above zero are listed by trimmed name. A repeated name
                    // appears twice in the list, but the dictionary keeps the last ID read for it.
                    foreach (DataRow dr in dbh.GetInitedDataTableObject("SELECT Ledger AS Name, ID FROM VW_Party WHERE ID > 0 ORDER BY 1", true).Rows)
                    {
                        _dicParties[MyCore.Trim(dr["Name"])] = MyCore.GetLong(dr["ID"]);
                        colParty.Items.Add(MyCore.Trim(dr["Name"]));
                    }
                    // Column positions matter: Party 0, Amount 1, Cheque No 2, Bank 3 and
                    // Description 4 are the indexes cmdSave_Click reads. If either query throws,
                    // the catch shows the message and none of these columns is added.
                    dgvParties.Columns.Add(colParty);
                }
                dgvParties.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "Amount", ValueType = typeof(double) });
                dgvParties.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "Cheque No" });
                dgvParties.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "Bank" });
                dgvParties.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "Description" });
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell the user is still typing into, so its value is in Cells when
            // the rows are read below.
            dgvParties.EndEdit();
            if (cmbCashBookLedger.SelectedValue == null)
            {
                Msg.ShowWarning("Please select the Cash / Bank ledger");
                return;
            }
            long iCashBookLedgerID = Convert.ToInt64(cmbCashBookLedger.SelectedValue);
            bool bolReceipt = _docMode == DocumentMode.MultiReceipt;
            DateTime dteDocDate = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
            // The Administrator user is written as a NULL vUserID; any other user ID is stored as
            // text.
            object oUserID = Program.CurrentUser.UserID == "Administrator" ? DBNull.Value : (object)Program.CurrentUser.UserID;
            SqlTransaction sqlTransaction = null;
            int iSaved = 0;
            try
            {
                using (DBH dbh = new DBH(true))
                {
                    SqlConnection dbCon = dbh.GetConnection();
                    // One transaction spans all rows. Either every voucher in the grid is saved,
                    // or, after an error in any row, none is.
                    sqlTransaction = dbCon.BeginTransaction();
                    SqlCommand sqlCmd = dbCon.CreateCommand();
                    sqlCmd.Transaction = sqlTransaction;
                    foreach (DataGridViewRow dgvr in dgvParties.Rows)
                    {
                        long iPartyID;
                        // Skipped rows: the grid's blank new row, and any row whose party cell is
                        // empty or names no party loaded into _dicParties.
                        if (dgvr.IsNewRow || !_dicParties.TryGetValue(MyCore.Trim(dgvr.Cells[0].Value), out iPartyID)) continue;
                        // The amount is rounded to two decimals before the check. So 0.004 becomes
                        // 0 and its row is skipped, as are zero and negative amounts.
                        double dAmount = Math.Round(MyCore.GetDouble(dgvr.Cells[1].Value), 2);
                        if (dAmount <= 0) continue;
                        string sChequeNo = MyCore.Trim(dgvr.Cells[2].Value), sBank = MyCore.Trim(dgvr.Cells[3].Value), sRemarks = MyCore.Trim(dgvr.Cells[4].Value);

                        // Parameters are cleared once per row. The statements that follow in the
                        // same row add new names and reuse values already added, such as @iShowID,
                        // @dAmount and @vUserID.
                        sqlCmd.Parameters.Clear();
                        // The next display number is the highest so far plus one, or 1 for an
                        // empty table. UPDLOCK and HOLDLOCK hold the lock until the transaction
                        // ends, so another saver waits instead of reading the same maximum. Later
                        // rows of this grid see the numbers already inserted and count on from
                        // them.
                        sqlCmd.CommandText = "SELECT ISNULL(MAX(iShowID), 0)+1 FROM CashBookDoc WITH (UPDLOCK, HOLDLOCK);";
                        long iShowID = MyCore.GetLong(sqlCmd.ExecuteScalar());
                        // Zero-padded to six digits: 42 gives "000042", while a number with more
                        // digits prints in full.
                        string vDocNo = string.Format("{0:000000}", iShowID);
                        // Cheque and bank are folded into the party posting's description. Cheque
                        // 123, bank XYZ and remarks "paid" give "CQ. 123 XYZ paid". The trailing
                        // space left when remarks are empty is trimmed where the parameter is set.
                        string sDescription = (sChequeNo.Length > 0 ? "CQ. " + sChequeNo + " " : "") +
                                              (sBank.Length > 0 ? sBank + " " : "") + sRemarks;

                        // The header stores the display number both as iSeriesSL and iShowID, and
                        // leaves series and reference empty. It puts the amount in the receipt or
                        // payment total according to the mode and makes all of it adjustable.
                        // SCOPE_IDENTITY returns the new header's ID from this batch.
                        sqlCmd.CommandText = "INSERT INTO CashBookDoc (vDocSeries, iSeriesSL, vDocNo, vRefNo, iShowID, dteDocDate, iCashBookLedger, vRemarks, " +
                                             "dReceiveTotal, dPaymentTotal, dAdjustableAmount, bolRegisteredParty, vUserID) VALUES (N'', @iShowID, @vDocNo, N'', @iShowID, " +
                                             "@dteDocDate, @iCashBookLedger, @vRemarks, @dReceiveTotal, @dPaymentTotal, @dAmount, 0, @vUserID); SELECT SCOPE_IDENTITY()";
                        sqlCmd.Parameters.Add("@iShowID", SqlDbType.BigInt).Value = iShowID;
                        sqlCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = vDocNo;
                        sqlCmd.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = dteDocDate;
                        sqlCmd.Parameters.Add("@iCashBookLedger", SqlDbType.BigInt).Value = iCashBookLedgerID;
                        sqlCmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = sRemarks;
                        sqlCmd.Parameters.Add("@dReceiveTotal", SqlDbType.Float).Value = bolReceipt ? dAmount : 0;
                        sqlCmd.Parameters.Add("@dPaymentTotal", SqlDbType.Float).Value = bolReceipt ? 0 : dAmount;
                        sqlCmd.Parameters.Add("@dAmount", SqlDbType.Float).Value = dAmount;
                        sqlCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = oUserID;
                        long iDocNo = MyCore.GetLong(sqlCmd.ExecuteScalar());
                        // A header ID below 1 aborts the save through the catch, which rolls back
                        // every voucher already written.
                        if (iDocNo < 1) throw new Exception("Could not find last inserted Document number");

                        // Each voucher has a single row, serial 1, for the party. That row's
                        // description gets only the remarks; the composed cheque and bank text
                        // goes to the party posting.
                        sqlCmd.CommandText = "INSERT INTO CashBookRows (iDocNo, iSL, vFlow, iLedgerID, dAmount, vChequeNo, vBank, vDescription) " +
                                             "VALUES (@iDocNo, 1, @vFlow, @iPartyID, @dAmount, @vChequeNo, @vBank, @vDescription)";
                        sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                        sqlCmd.Parameters.Add("@vFlow", SqlDbType.NVarChar, 10).Value = bolReceipt ? "Receive" : "Payment";
                        sqlCmd.Parameters.Add("@iPartyID", SqlDbType.BigInt).Value = iPartyID;
                        sqlCmd.Parameters.Add("@vChequeNo", SqlDbType.NVarChar, 255).Value = sChequeNo;
                        sqlCmd.Parameters.Add("@vBank", SqlDbType.NVarChar, 255).Value = sBank;
                        sqlCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 256).Value = sRemarks;
                        sqlCmd.ExecuteNonQuery();

                        // A receipt credits the party and debits the cash book ledger; a payment the reverse.
                        sqlCmd.CommandText = "INSERT INTO LedgerTransaction (iLedgerID, dteTranDate, vTranDescription, dTranAmount, vDrCr, vDocType, iDocIDRef, " +
                                             "iShowDocID, vDocNo, vRefNo, vUserID, iOppLedgerID) VALUES (@iPartyID, @dteDocDate, @vTranDescription, @dAmount, @vPartyDrCr, " +
                                             "@vDocType, @iDocNo, @iShowID, @vDocNo, N'', @vUserID, @iCashBookLedger); " +
                                             "INSERT INTO LedgerTransaction (iLedgerID, dteTranDate, vTranDescription, dTranAmount, vDrCr, vDocType, iDocIDRef, " +
                                             "iShowDocID, vDocNo, vRefNo, vUserID, iOppLedgerID) VALUES (@iCashBookLedger, @dteDocDate, @vRemarks, @dAmount, @vCashDrCr, " +
                                             "@vDocType, @iDocNo, @iShowID, @vDocNo, N'', @vUserID, @iPartyID)";
                        // The party posting gets the composed description, while the cash or bank
                        // posting uses the plain remarks. Each of the two postings names the other
                        // ledger as its iOppLedgerID.
                        sqlCmd.Parameters.Add("@vTranDescription", SqlDbType.NVarChar, 650).Value = sDescription.Trim();
                        sqlCmd.Parameters.Add("@vPartyDrCr", SqlDbType.NVarChar, 3).Value = bolReceipt ? "Cr" : "Dr";
                        sqlCmd.Parameters.Add("@vCashDrCr", SqlDbType.NVarChar, 3).Value = bolReceipt ? "Dr" : "Cr";
                        sqlCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.CashBook.ToString();
                        sqlCmd.ExecuteNonQuery();

                        // Cleared so the helper starts from an empty parameter list. It receives
                        // the command whose Transaction is set, and the picker's own value rather
                        // than dteDocDate.
                        sqlCmd.Parameters.Clear();
                        PartyAdjustment.InsertPartyAdjustableRecord(sqlCmd, iPartyID, DocumentType.CashBook, iDocNo, dtpDocDate.Value, dtpDocDate.Value,
                            iShowID, string.Empty, bolReceipt ? "Cr" : "Dr", dAmount);
                        iSaved++;
                    }
                    // Commits only after every row has succeeded. Setting the field to null tells
                    // the catch there is nothing left to roll back.
                    sqlTransaction.Commit();
                    sqlTransaction = null;
                }
                // With no valid rows, the empty transaction commits and "0 voucher(s) saved" is
                // reported.
                Msg.ShowInfo(string.Format("{0} voucher(s) saved", iSaved));
                // The grid is cleared only after a successful commit; after an error its entries
                // stay so the save can be tried again.
                dgvParties.Rows.Clear();
            }
            catch (Exception ex)
            {
                if (sqlTransaction != null)
                {
                    // A failing Rollback is ignored, so the message shown is the error that
                    // stopped the save.
                    try { sqlTransaction.Rollback(); } catch { }
                }
                Msg.ShowError(ex.Message);
            }
        }
    }
}
