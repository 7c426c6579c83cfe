/*
 * Runs the tender step of a sale. SetDialogData loads a bill amount, the main party ledger and a
 * tender ledger table. The user then splits the amount across up to five ledger rows, adds
 * optional party details and types the cash received to see the change due. Row 1 holds the main
 * ledger, and rows 2 to 5 come from configured tender ledger IDs found in the table. Leaving an
 * amount box rebalances other rows so the five amounts keep summing to the bill, and
 * SetTotalFigures regroups them by ledger nature. OK validates the split and publishes it, with
 * the cash figures, through the internal properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;

namespace WELMERIO.Module.POS
{
    internal partial class TenderDialog : FormExtended
    {
        #region Private Stuffs

        /// <summary>
        /// Letter that, held with Ctrl, also triggers OK. SetDialogData sets it to P when printing
        /// and to S otherwise.
        /// </summary>
        private Keys _SorP;
        /// <summary>
        /// Plain shortcut key for OK. It is F11 only until SetDialogData replaces it with the
        /// caller's key.
        /// </summary>
        private Keys _keySavePrint = Keys.F11;

        /// <summary>
        /// Amount the five ledger rows must add up to. The Leave handlers fill remainders from it,
        /// and lbOK_Click checks the sum against it at two decimals.
        /// </summary>
        private double _dBillAmount;
        /// <summary>
        /// Cash-in-hand total used to work out the refund. It is refreshed whenever lblTotalCash
        /// changes and again when the cash received box gains focus.
        /// </summary>
        private double _dCashTotal;
        /// <summary>
        /// When true, ledger 1 may be zero at OK; otherwise a zero main ledger amount is rejected.
        /// </summary>
        private bool _bolAllowZeroAmountMainPartyLedger;

        /// <summary>
        /// Cleared by SetDialogData and refilled only after every OK check passes, so it stays
        /// empty while a bill is being tendered.
        /// </summary>
        private List<PartyTenderLedgerData> _lstPartyTenderLedgerResult; // the result of this dialog
        #endregion

        #region Constructor
        /// <summary>
        /// Name, nature and ID of the ledger shown in one row. A reset slot has an empty nature and
        /// ID 0. lbOK_Click treats an ID of zero or less as no ledger, and SetTotalFigures puts an
        /// empty nature in the on-account group.
        /// </summary>
        class LedgerNameNatureID
        {
            public string LedgerName;
            public string LedgerNature;
            public long LedgerID;

            /// <summary>
            /// Starts as an empty slot, so rows with no configured ledger are already in the unused
            /// state.
            /// </summary>
            public LedgerNameNatureID() {
                Reset();
            }

            public LedgerNameNatureID(string sLedgerName, string sLedgerNature, long iLedgerID)
            {
                LedgerName = sLedgerName;
                LedgerNature = sLedgerNature;
                LedgerID = iLedgerID;
            }

            public void Reset()
            {
                LedgerName = "";
                LedgerNature = "";
                LedgerID = 0;
            }
        }

        /// <summary>
        /// Slots for the five rows. Slot 1 is the document's main ledger and slots 2 to 5 are the
        /// configured tender ledgers, paired by number with numLedgerAmountN and txtDescriptionN.
        /// </summary>
        LedgerNameNatureID _lnnidLedger1;
        LedgerNameNatureID _lnnidLedger2;
        LedgerNameNatureID _lnnidLedger3;
        LedgerNameNatureID _lnnidLedger4;
        LedgerNameNatureID _lnnidLedger5;

        /// <summary>
        /// The five slot objects are created once here. SetDialogData resets and refills these same
        /// objects for each bill rather than replacing them, and the local slot list in that method
        /// relies on this.
        /// </summary>
        public TenderDialog()
        {
            InitializeComponent();

            _lstPartyTenderLedgerResult = new List<PartyTenderLedgerData>();

            _lnnidLedger1 = new LedgerNameNatureID();
            _lnnidLedger2 = new LedgerNameNatureID();
            _lnnidLedger3 = new LedgerNameNatureID();
            _lnnidLedger4 = new LedgerNameNatureID();
            _lnnidLedger5 = new LedgerNameNatureID();
        }
        #endregion

        #region Form Events

        private void Form_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Focus lands on the first visible entry field. That is party mobile when party details
        /// are accepted (the same setting SetDialogData uses to show those fields), otherwise the
        /// cash received box.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            // first set focus to party mobile no
            if (POSSetting.Default.AcceptPartyDetails)
                txtPartyMobile.Select();
            else
                numAmountReceived.Select();
        }

        /// <summary>
        /// Replaces whatever font was set with the configured default and builds three derived
        /// fonts from it. Bold at the same size goes to the amounts and column captions, 4 larger
        /// to the totals panel, party fields and cash captions, and 5 larger and bold to the two
        /// cash boxes. A base size of 9 gives 13 and bold 14.
        /// </summary>
        private void Font_Changed(object sender, EventArgs e)
        {
            Font fontbase = POSRegSetting.Default.DefaultFont;
            // set the font of the form => child controls and this
            this.Font = fontbase;

            Font fontbold = new Font(fontbase, FontStyle.Bold);
            numLedgerAmount1.Font = fontbold;
            numLedgerAmount2.Font = fontbold;
            numLedgerAmount3.Font = fontbold;
            numLedgerAmount4.Font = fontbold;
            numLedgerAmount5.Font = fontbold;
            lblCapAmount.Font = fontbold;
            lblCapDescription.Font = fontbold;

            Font fontbaseExtra = new Font(fontbase.FontFamily, fontbase.Size + 4);
            tlpBalanceInfo.Font = fontbaseExtra;

            lblPartyMobile.Font = fontbaseExtra;
            lblPartyName.Font = fontbaseExtra;
            txtPartyMobile.Font = fontbaseExtra;
            txtPartyName.Font = fontbaseExtra;

            lblCaptionCashReceived.Font = fontbaseExtra;
            lblCaptionCashRefund.Font = fontbaseExtra;

            var fontbaseMostExtra = new Font(fontbase.FontFamily, fontbase.Size + 5, FontStyle.Bold);
            numAmountReceived.Font = fontbaseMostExtra;
            numAmountRefund.Font = fontbaseMostExtra;
        }

        /// <summary>
        /// KeyPreview is on, so these keys are handled here before the focused control sees them.
        /// The OK shortcut, or Ctrl plus the S/P letter, clicks OK and Escape closes with Cancel.
        /// F2 to F6 jump to the amount boxes of rows 1 to 5, matching the hints beside each row.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == _keySavePrint || (e.Control && e.KeyCode == _SorP))
            {
                // Suppressing the key keeps it from also reaching the focused box after it has
                // been acted on.
                e.SuppressKeyPress = true;
                lbOK.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else if (e.KeyCode == Keys.F2)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount1.Select();
            }
            else if (e.KeyCode == Keys.F3)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount2.Select();
            }
            else if (e.KeyCode == Keys.F4)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount3.Select();
            }
            else if (e.KeyCode == Keys.F5)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount4.Select();
            }
            else if (e.KeyCode == Keys.F6)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount5.Select();
            }
        }

        /// <summary>
        /// Zeroes the bill and cash figures and the two cash boxes so a later showing does not
        /// start with the last bill's values; any exception here is ignored. CashReceived and
        /// CashRefund are left untouched, so callers can still read them after the dialog closes.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                _dBillAmount = 0;
                _dCashTotal = 0;
                numAmountReceived.Text = "0.00";
                numAmountRefund.Text = "0.00";
            }
            catch { }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Prepares the dialog for one bill and must run before it is shown. It resets everything
        /// from the previous bill, puts the whole amount on row 1 (the main ledger) and shows it in
        /// the totals panel under that ledger's nature. It then fills rows 2 to 5 from the
        /// configured tender ledger IDs. If any step throws, the error is shown and logged and the
        /// entry panels and OK are disabled, so a partly loaded dialog cannot be confirmed.
        /// </summary>
        public void SetDialogData(DataTable dtTenderLedgerData, string sMainLedgerName, string sMainLedgerNature, long iMainLedgerID
            , double dBillAmount, string sButtonText, Keys keyButton, bool bolAllowZeroAmountMainPartyLedger, bool bolPrint)
        {
            try
            {
                _dCashReceived = 0.0;
                _dCashRefund = 0.0;

                _lnnidLedger1.Reset();
                _lnnidLedger2.Reset();
                _lnnidLedger3.Reset();
                _lnnidLedger4.Reset();
                _lnnidLedger5.Reset();

                // set the labels and controls for optional party details
                txtPartyMobile.Text = "";
                txtPartyName.Text = "";
                // The party fields are hidden, not removed, when the setting is off.
                // numAmountReceived_KeyDown checks this visibility to pick where Up goes.
                lblPartyMobile.Visible = POSSetting.Default.AcceptPartyDetails;
                txtPartyMobile.Visible = POSSetting.Default.AcceptPartyDetails;
                lblPartyName.Visible = POSSetting.Default.AcceptPartyDetails;
                txtPartyName.Visible = POSSetting.Default.AcceptPartyDetails;

                _dBillAmount = 0;
                _dCashTotal = 0;
                _lstPartyTenderLedgerResult.Clear();
                _keySavePrint = keyButton;
                _bolAllowZeroAmountMainPartyLedger = bolAllowZeroAmountMainPartyLedger;

                lbOK.Text = sButtonText;
                if (bolPrint)
                {
                    _SorP = Keys.P;
                    // The tooltip shows the key's enum name followed by the Ctrl combination, for
                    // example "F11 / Ctrl+P - Save & Print".
                    toolTip.SetToolTip(lbOK, _keySavePrint + " / Ctrl+P - Save & Print");
                }
                else // assume Save button
                {
                    _SorP = Keys.S;
                    toolTip.SetToolTip(lbOK, _keySavePrint + " / Ctrl+S - Save");
                }

                _dBillAmount = dBillAmount;
                // Row 1 starts with the whole bill and rows 2 to 5 with zero, so the amounts
                // already sum to the bill before any edit.
                numLedgerAmount1.Text = _dBillAmount.ToString("0.00");
                numLedgerAmount2.Text = "0.00";
                numLedgerAmount3.Text = "0.00";
                numLedgerAmount4.Text = "0.00";
                numLedgerAmount5.Text = "0.00";

                numAmountReceived.Text = "0.00";
                numAmountRefund.Text = "0.00";

                txtDescription1.Text = "";
                txtDescription2.Text = "";
                txtDescription3.Text = "";
                txtDescription4.Text = "";
                txtDescription5.Text = "";

                lblTotalBill.Text = numLedgerAmount1.Text;
                lblTotalCash.Text = "0.00";
                lblTotalBank.Text = "0.00";
                lblOnAccount.Text = "0.00";
                lblOverallDiscount.Text = "0.00";

                // Only the main ledger's bucket gets the bill. A nature other than the cash and
                // bank strings counts as on account, and row 1 has no discount branch, matching
                // SetTotalFigures.
                if (sMainLedgerNature == "Cash in Hand")
                    lblTotalCash.Text = numLedgerAmount1.Text;
                else if (sMainLedgerNature == "Cash at Bank")
                    lblTotalBank.Text = numLedgerAmount1.Text;
                else
                    lblOnAccount.Text = numLedgerAmount1.Text;

                _lnnidLedger1.LedgerName = sMainLedgerName;
                _lnnidLedger1.LedgerNature = sMainLedgerNature;
                _lnnidLedger1.LedgerID = iMainLedgerID;
                lblLedger1.Text = sMainLedgerName;

                // Candidate IDs for rows 2 to 5, in setting order. List.Remove drops only the
                // first match, so one zero and one copy of the main ledger ID are taken out. Any
                // other leftover ID with no row in the table is skipped by the loop below.
                List<long> lstID = new List<long>();
                lstID.Add(POSSetting.Default.TenderLedgerID1);
                lstID.Add(POSSetting.Default.TenderLedgerID2);
                lstID.Add(POSSetting.Default.TenderLedgerID3);
                lstID.Add(POSSetting.Default.TenderLedgerID4);
                lstID.Remove(0);
                lstID.Remove(iMainLedgerID); // ensure no duplicate ID
                List<LedgerNameNatureID> lstLNNID = new List<LedgerNameNatureID>(4) {
                    _lnnidLedger2
                    , _lnnidLedger3
                    , _lnnidLedger4
                    , _lnnidLedger5
                };
                // Each pass consumes the front ID, but a slot is used up only when that ID is
                // found in the table, so missing IDs leave no gaps. For example, settings 7, 0,
                // 12, 3 with main ledger 12 become 7, 3. If 7 is not in the table, row 2 gets
                // ledger 3 and rows 3 to 5 stay empty.
                while (lstID.Count > 0 && lstLNNID.Count > 0)
                {
                    // If the table holds the same ID more than once, only the first matching row
                    // is used.
                    DataRow[] dr = dtTenderLedgerData.Select(string.Format("iLedgerID = {0}", lstID[0]));
                    if (dr.Length > 0)
                    {
                        LedgerNameNatureID lnnid = lstLNNID[0];
                        lnnid.LedgerName = dr[0]["vLedgerName"].ToString();
                        lnnid.LedgerNature = dr[0]["vLedgerNature"].ToString();
                        lnnid.LedgerID = Convert.ToInt64(dr[0]["iLedgerID"]);
                        lstLNNID.Remove(lnnid);
                    }
                    lstID.RemoveAt(0);
                }
                // Empty slots get an empty label, so those rows show no ledger name.
                lblLedger2.Text = _lnnidLedger2.LedgerName;
                lblLedger3.Text = _lnnidLedger3.LedgerName;
                lblLedger4.Text = _lnnidLedger4.LedgerName;
                lblLedger5.Text = _lnnidLedger5.LedgerName;

                lbOK.Enabled = true;
            }
            catch(Exception ex)
            {
                // The message goes to the user and, with any inner exception message on a second
                // line, to the log under this method's and class's names.
                Msg.ShowError(ex.Message);
                var sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.Logger.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpValueSplit.Enabled = false;
                tlpTender.Enabled = false;
                lbOK.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the four totals from the current amount boxes, routing each row to a bucket by
        /// its ledger nature matched as an exact string. Row 1 can be cash, bank or on account,
        /// while rows 2 to 5 may also be discount. Anything unmatched, including an empty slot's
        /// blank nature, is added to on account. Writing lblTotalCash also refreshes _dCashTotal
        /// through its TextChanged handler.
        /// </summary>
        private void SetTotalFigures()
        {
            double dCashTotal = 0.0, dBankTotal = 0.0, dOnAccountTotal = 0.0, dDiscountTotal = 0.0;

            if (_lnnidLedger1.LedgerNature == "Cash in Hand")
                dCashTotal = Convert.ToDouble(numLedgerAmount1.Text);
            else if (_lnnidLedger1.LedgerNature == "Cash at Bank")
                dBankTotal = Convert.ToDouble(numLedgerAmount1.Text);
            else
                dOnAccountTotal = Convert.ToDouble(numLedgerAmount1.Text);

            // Example: a bill of 1000 split as 600 cash in row 1, 300 bank in row 2 and 100
            // discount allowed in row 3 shows cash 600.00, bank 300.00, on account 0.00 and
            // discount 100.00.
            if (_lnnidLedger2.LedgerNature == "Cash in Hand")
                dCashTotal += Convert.ToDouble(numLedgerAmount2.Text);
            else if (_lnnidLedger2.LedgerNature == "Cash at Bank")
                dBankTotal += Convert.ToDouble(numLedgerAmount2.Text);
            else if (_lnnidLedger2.LedgerNature == "Discount Allowed")
                dDiscountTotal += Convert.ToDouble(numLedgerAmount2.Text);
            else
                dOnAccountTotal += Convert.ToDouble(numLedgerAmount2.Text);

            if (_lnnidLedger3.LedgerNature == "Cash in Hand")
                dCashTotal += Convert.ToDouble(numLedgerAmount3.Text);
            else if (_lnnidLedger3.LedgerNature == "Cash at Bank")
                dBankTotal += Convert.ToDouble(numLedgerAmount3.Text);
            else if (_lnnidLedger3.LedgerNature == "Discount Allowed")
                dDiscountTotal += Convert.ToDouble(numLedgerAmount3.Text);
            else
                dOnAccountTotal += Convert.ToDouble(numLedgerAmount3.Text);

            if (_lnnidLedger4.LedgerNature == "Cash in Hand")
                dCashTotal += Convert.ToDouble(numLedgerAmount4.Text);
            else if (_lnnidLedger4.LedgerNature == "Cash at Bank")
                dBankTotal += Convert.ToDouble(numLedgerAmount4.Text);
            else if (_lnnidLedger4.LedgerNature == "Discount Allowed")
                dDiscountTotal += Convert.ToDouble(numLedgerAmount4.Text);
            else
                dOnAccountTotal += Convert.ToDouble(numLedgerAmount4.Text);

            if (_lnnidLedger5.LedgerNature == "Cash in Hand")
                dCashTotal += Convert.ToDouble(numLedgerAmount5.Text);
            else if (_lnnidLedger5.LedgerNature == "Cash at Bank")
                dBankTotal += Convert.ToDouble(numLedgerAmount5.Text);
            else if (_lnnidLedger5.LedgerNature == "Discount Allowed")
                dDiscountTotal += Convert.ToDouble(numLedgerAmount5.Text);
            else
                dOnAccountTotal += Convert.ToDouble(numLedgerAmount5.Text);

            lblTotalCash.Text = dCashTotal.ToString("0.00");
            lblTotalBank.Text = dBankTotal.ToString("0.00");
            lblOnAccount.Text = dOnAccountTotal.ToString("0.00");
            lblOverallDiscount.Text = dDiscountTotal.ToString("0.00");
        }

        private void SetTenderLedgerCache(DataGridView dgvTenderLedger, DataTable dtData)
        {
            dgvTenderLedger.DataSource = dtData;
            DGVUtil.AlignFormatNumericColumn(dgvTenderLedger);
            dgvTenderLedger.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvTenderLedger.Columns[0].MinimumWidth = 60;
        }

        /// <summary>
        /// Last Together Bill Distribution result with Accounts
        /// </summary>
        internal List<PartyTenderLedgerData> PartyLedgerDistributionResult
        {
            // Returns the live list rather than a copy. After a successful OK it holds one entry
            // per used row, and the next SetDialogData empties it.
            get { return _lstPartyTenderLedgerResult; }
        }

        /// <summary>
        /// Last Additional Party Name input. To be used if the party ledger is associated with the whole together party.
        /// </summary>
        internal string AdditionalPartyName
        {
            // Read straight from the text box, so it is still available after the dialog closes
            // and is cleared only by the next SetDialogData.
            get { return txtPartyName.Text.Trim(); }
        }

        /// <summary>
        /// Last Additional Party Mobile No input. To be used if the party ledger is associated with the whole together party.
        /// </summary>
        internal string AdditionalPartyMobile
        {
            // Same lifetime as AdditionalPartyName.
            get { return txtPartyMobile.Text.Trim(); }
        }

        private double _dCashReceived;
        /// <summary>
        /// Set from the cash received box at the start of lbOK_Click and reset to zero by
        /// SetDialogData. FormClosed does not clear it.
        /// </summary>
        internal double CashReceived
        { 
            get { return _dCashReceived; } 
        }
        
        private double _dCashRefund;
        /// <summary>
        /// Captured alongside CashReceived. It is the received amount less the cash total, as
        /// computed in numAmountReceived_KeyUp, and may be negative.
        /// </summary>
        internal double CashRefund
        {
            get { return _dCashRefund; }
        }
        #endregion

        #region Button Events

        /// <summary>
        /// Validates the split and, only if every check passes, publishes it and closes with OK.
        /// The checks run in order: the five amounts must match the bill at two decimals, row 1
        /// must meet the sign and zero rules, then rows 2 to 5 are checked in turn. The first
        /// failure shows a warning, focuses the offending box and returns with the dialog still
        /// open.
        /// </summary>
        private void lbOK_Click(object sender, EventArgs e)
        {
            // The cash figures are taken before any check, so they are updated even when a check
            // below returns early.
            _dCashReceived = numAmountReceived.Value;
            _dCashRefund = numAmountRefund.Value;
            numAmountReceived.Text = "0.00"; // WARNING : set zero to avoid some sort of unknown error
            numAmountRefund.Text = "0.00";

            double dLedgerAmount1 = Convert.ToDouble(numLedgerAmount1.Text);
            double dLedgerAmount2 = Convert.ToDouble(numLedgerAmount2.Text);
            double dLedgerAmount3 = Convert.ToDouble(numLedgerAmount3.Text);
            double dLedgerAmount4 = Convert.ToDouble(numLedgerAmount4.Text);
            double dLedgerAmount5 = Convert.ToDouble(numLedgerAmount5.Text);

            long iLedgerID1 = _lnnidLedger1.LedgerID;
            long iLedgerID2 = _lnnidLedger2.LedgerID;
            long iLedgerID3 = _lnnidLedger3.LedgerID;
            long iLedgerID4 = _lnnidLedger4.LedgerID;
            long iLedgerID5 = _lnnidLedger5.LedgerID;

            // Summed as doubles. Comparing both sides rounded to two decimals keeps binary
            // fractions such as 0.1 + 0.2 from failing a split that matches at two decimals.
            double dTotal = dLedgerAmount1 + dLedgerAmount2 + dLedgerAmount3 + dLedgerAmount4 + dLedgerAmount5;

            // first validate against total
            if (Math.Round(dTotal, 2) != Math.Round(_dBillAmount, 2))
            {
                Msg.ShowWaring("The amount distributed among different ledgers must equal to Bill total");
                numLedgerAmount1.Select();
                return;
            }

            // validate main party ledger should be positive and greater than zero. aside from _bolAllowZeroAmountMainPartyLedger, ledger 1 should have value greater than zero
            if (dLedgerAmount1 < 0 && !CachedCompanySetting.Default.SaleBillAllowZeroOrNegativeValues)
            {
                Msg.ShowWaring("Amount for document main party ledger must be positive value");
                numLedgerAmount1.Select();
                return;
            }
            // Zero is checked separately from negative. A negative row 1 passes when the company
            // setting allows such values, but zero passes only with the caller's flag.
            if (dLedgerAmount1 == 0 && !_bolAllowZeroAmountMainPartyLedger)
            {
                Msg.ShowWaring("Amount for document main party ledger must be greater than zero");
                numLedgerAmount1.Select();
                return;
            }

            // validate ledger 2
            if (dLedgerAmount2 < 0 && !CachedCompanySetting.Default.SaleBillAllowZeroOrNegativeValues)
            {
                Msg.ShowWaring("Amount for the ledger must be greater than zero");
                numLedgerAmount2.Select();
                return;
            }
            // An unused slot has ID 0, so a non-zero amount typed against an empty row is rejected
            // here.
            if (dLedgerAmount2 != 0 && iLedgerID2 <= 0)
            {
                Msg.ShowWaring("Amount cannot be distributed without ledger");
                numLedgerAmount2.Select();
                return;
            }
            // txtDescriptions_Leave trims text when focus leaves, so spaces alone are removed
            // before this check once the box has been left.
            if (dLedgerAmount2 == 0 && txtDescription2.Text.Length > 0)
            {
                Msg.ShowWaring("Description cannot have value when ledger amount is zero");
                txtDescription2.Select();
                return;
            }

            // validate ledger 3
            if (dLedgerAmount3 < 0 && !CachedCompanySetting.Default.SaleBillAllowZeroOrNegativeValues)
            {
                // Rows 3 to 5 repeat the row 2 checks against their own boxes and slots.
                Msg.ShowWaring("Amount for the ledger must be greater than zero");
                numLedgerAmount3.Select();
                return;
            }
            if (dLedgerAmount3 != 0 && iLedgerID3 <= 0)
            {
                Msg.ShowWaring("Amount cannot be distributed without ledger");
                numLedgerAmount3.Select();
                return;
            }
            if (dLedgerAmount3 == 0 && txtDescription3.Text.Length > 0)
            {
                Msg.ShowWaring("Description cannot have value when ledger amount is zero");
                txtDescription3.Select();
                return;
            }

            // validate ledger 4
            if (dLedgerAmount4 < 0 && !CachedCompanySetting.Default.SaleBillAllowZeroOrNegativeValues)
            {
                Msg.ShowWaring("Amount for the ledger must be greater than zero");
                numLedgerAmount4.Select();
                return;
            }
            if (dLedgerAmount4 != 0 && iLedgerID4 <= 0)
            {
                Msg.ShowWaring("Amount cannot be distributed without ledger");
                numLedgerAmount4.Select();
                return;
            }
            if (dLedgerAmount4 == 0 && txtDescription4.Text.Length > 0)
            {
                Msg.ShowWaring("Description cannot have value when ledger amount is zero");
                txtDescription4.Select();
                return;
            }

            // validate ledger 5
            if (dLedgerAmount5 < 0 && !CachedCompanySetting.Default.SaleBillAllowZeroOrNegativeValues)
            {
                Msg.ShowWaring("Amount for the ledger must be greater than zero");
                numLedgerAmount5.Select();
                return;
            }
            if (dLedgerAmount5 != 0 && iLedgerID5 <= 0)
            {
                Msg.ShowWaring("Amount cannot be distributed without ledger");
                numLedgerAmount5.Select();
                return;
            }
            if (dLedgerAmount5 == 0 && txtDescription5.Text.Length > 0)
            {
                Msg.ShowWaring("Description cannot have value when ledger amount is zero");
                txtDescription5.Select();
                return;
            }

            List<PartyTenderLedgerData> lstParties = new List<PartyTenderLedgerData>();
            PartyTenderLedgerData ptld;
            // i counts the entries actually added, and each description gets "»" plus that count
            // appended. With rows 1 and 3 non-zero, row 1's description ends in "»1" and row 3's
            // in "»2", so the suffix is the position in the result list, not the row number.
            int i = 1;

            // Ledger 1 is always added, even at zero. Ledgers 2 to 5 are added only when their
            // amount is non-zero.
            ptld = new PartyTenderLedgerData(iLedgerID1, dLedgerAmount1, txtDescription1.Text + "»" + i);
            lstParties.Add(ptld);
            if (dLedgerAmount2 != 0)
            {
                ++i; ptld = new PartyTenderLedgerData(iLedgerID2, dLedgerAmount2, txtDescription2.Text + "»" + i);
                lstParties.Add(ptld);
            }
            if (dLedgerAmount3 != 0)
            {
                ++i; ptld = new PartyTenderLedgerData(iLedgerID3, dLedgerAmount3, txtDescription3.Text + "»" + i);
                lstParties.Add(ptld);
            }
            if (dLedgerAmount4 != 0)
            {
                ++i; ptld = new PartyTenderLedgerData(iLedgerID4, dLedgerAmount4, txtDescription4.Text + "»" + i);
                lstParties.Add(ptld);
            }
            if (dLedgerAmount5 != 0)
            {
                ++i; ptld = new PartyTenderLedgerData(iLedgerID5, dLedgerAmount5, txtDescription5.Text + "»" + i);
                lstParties.Add(ptld);
            }

            // The stored result is replaced only here, after all checks have passed.
            _lstPartyTenderLedgerResult.Clear();
            _lstPartyTenderLedgerResult.AddRange(lstParties);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without setting DialogResult; when shown modally, WinForms reports Cancel for
        /// such a close. The result list was already cleared by SetDialogData, so a caller reading
        /// it after a cancel finds it empty.
        /// </summary>
        private void lbCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Keeps _dCashTotal in step with the cash total shown, whether SetDialogData or
        /// SetTotalFigures wrote the label.
        /// </summary>
        private void lblTotalCash_TextChanged(object sender, EventArgs e)
        {
            _dCashTotal = MyCore.GetDouble(lblTotalCash.Text);
        }

        /// <summary>
        /// Keyboard grid for the split rows. Return or Right moves from an amount to its
        /// description, Down and Up move between amount boxes, and Up from row 1 goes to the cash
        /// received box.
        /// </summary>
        private void numLedgerAmount1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Right)
            {
                e.SuppressKeyPress = true;
                txtDescription1.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount2.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                numAmountReceived.Select();
            }
        }

        private void numLedgerAmount2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Right)
            {
                e.SuppressKeyPress = true;
                txtDescription2.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount3.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount1.Select();
            }
        }

        private void numLedgerAmount3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Right)
            {
                e.SuppressKeyPress = true;
                txtDescription3.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount4.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount2.Select();
            }
        }

        private void numLedgerAmount4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Right)
            {
                e.SuppressKeyPress = true;
                txtDescription4.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount5.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount3.Select();
            }
        }

        /// <summary>
        /// Row 5 is the last amount box, so Down leaves the grid for the cash received box.
        /// </summary>
        private void numLedgerAmount5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                txtDescription5.Select();
            }
            else if (e.KeyCode == Keys.Right)
            {
                e.SuppressKeyPress = true;
                txtDescription5.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                numAmountReceived.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount4.Select();
            }
        }

        /// <summary>
        /// Row 1 drives the whole split: its formatted value stays, row 2 takes the rest of the
        /// bill and rows 3 to 5 are cleared. With a bill of 1000, typing 600 gives row 2 400.00.
        /// Typing 1200 gives row 2 -200.00, which OK rejects unless negative values are allowed.
        /// </summary>
        private void numLedgerAmount1_Leave(object sender, EventArgs e)
        {
            double d = Convert.ToDouble(numLedgerAmount1.Text);
            numLedgerAmount1.Text = d.ToString("0.00");
            numLedgerAmount2.Text = (_dBillAmount - d).ToString("0.00");
            numLedgerAmount3.Text = "0.00";
            numLedgerAmount4.Text = "0.00";
            numLedgerAmount5.Text = "0.00";
            SetTotalFigures();
        }

        /// <summary>
        /// Keeps row 2, puts what is left of the bill into row 3 and clears rows 4 and 5. If rows 1
        /// and 2 already exceed the bill, row 1 is lowered instead. For example, with a bill of
        /// 1000, row 1 at 600 and row 2 at 700, the remainder is -300, so row 1 becomes 300.00 and
        /// row 3 0.00. Either way the five rows sum to the bill.
        /// </summary>
        private void numLedgerAmount2_Leave(object sender, EventArgs e)
        {
            double d1 = Convert.ToDouble(numLedgerAmount1.Text);
            double d2 = Convert.ToDouble(numLedgerAmount2.Text);
            double dRemainder = _dBillAmount - d1 - d2;

            numLedgerAmount4.Text = "0.00";
            numLedgerAmount5.Text = "0.00";

            numLedgerAmount2.Text = d2.ToString("0.00");

            if (dRemainder >= 0)
                numLedgerAmount3.Text = dRemainder.ToString("0.00");
            else
            {
                numLedgerAmount1.Text = (_dBillAmount - d2).ToString("0.00");
                numLedgerAmount3.Text = "0.00";
            }
            SetTotalFigures();
        }

        /// <summary>
        /// Same pattern one row down: row 4 takes the remainder and row 5 is cleared, or row 1
        /// absorbs the excess when rows 1 to 3 exceed the bill. Row 4 is not cleared first because
        /// both branches overwrite it.
        /// </summary>
        private void numLedgerAmount3_Leave(object sender, EventArgs e)
        {
            double d1 = Convert.ToDouble(numLedgerAmount1.Text);
            double d2 = Convert.ToDouble(numLedgerAmount2.Text);
            double d3 = Convert.ToDouble(numLedgerAmount3.Text);
            double dRemainder = _dBillAmount - d1 - d2 - d3;

            numLedgerAmount3.Text = d3.ToString("0.00");
            numLedgerAmount5.Text = "0.00";

            if (dRemainder >= 0)
                numLedgerAmount4.Text = dRemainder.ToString("0.00");
            else
            {
                numLedgerAmount1.Text = (_dBillAmount - d2 - d3).ToString("0.00");
                numLedgerAmount4.Text = "0.00";
            }
            SetTotalFigures();
        }

        /// <summary>
        /// Row 5 takes the remainder. Otherwise row 1 is lowered to the bill minus rows 2 to 4 and
        /// row 5 is cleared.
        /// </summary>
        private void numLedgerAmount4_Leave(object sender, EventArgs e)
        {
            double d1 = Convert.ToDouble(numLedgerAmount1.Text);
            double d2 = Convert.ToDouble(numLedgerAmount2.Text);
            double d3 = Convert.ToDouble(numLedgerAmount3.Text);
            double d4 = Convert.ToDouble(numLedgerAmount4.Text);
            double dRemainder = _dBillAmount - d1 - d2 - d3 - d4;

            numLedgerAmount4.Text = d4.ToString("0.00");

            if (dRemainder >= 0)
                numLedgerAmount5.Text = dRemainder.ToString("0.00");
            else
            {
                numLedgerAmount1.Text = (_dBillAmount - d2 - d3 - d4).ToString("0.00");
                numLedgerAmount5.Text = "0.00";
            }
            SetTotalFigures();
        }

        /// <summary>
        /// Row 5 has no row after it, so row 1 always absorbs the difference. It becomes the bill
        /// minus rows 2 to 5, even when that is negative.
        /// </summary>
        private void numLedgerAmount5_Leave(object sender, EventArgs e)
        {
            double d2 = Convert.ToDouble(numLedgerAmount2.Text);
            double d3 = Convert.ToDouble(numLedgerAmount3.Text);
            double d4 = Convert.ToDouble(numLedgerAmount4.Text);
            double d5 = Convert.ToDouble(numLedgerAmount5.Text);

            numLedgerAmount5.Text = d5.ToString("0.00");
            numLedgerAmount1.Text = (_dBillAmount - d2 - d3 - d4 - d5).ToString("0.00");
            SetTotalFigures();
        }

        /// <summary>
        /// From a description, Return goes to the next row's amount, Down and Up move between
        /// descriptions, and Left returns to the same row's amount. Row 1 also maps Up to its own
        /// amount, since there is no row above it.
        /// </summary>
        private void txtDescription1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount2.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                txtDescription2.Select();
            }
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount1.Select();
            }
        }

        private void txtDescription2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount3.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                txtDescription3.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                txtDescription1.Select();
            }
            else if (e.KeyCode == Keys.Left)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount2.Select();
            }
        }

        private void txtDescription3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount4.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                txtDescription4.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                txtDescription2.Select();
            }
            else if (e.KeyCode == Keys.Left)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount3.Select();
            }
        }

        private void txtDescription4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount5.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                txtDescription5.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                txtDescription3.Select();
            }
            else if (e.KeyCode == Keys.Left)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount4.Select();
            }
        }

        /// <summary>
        /// The last description hands both Return and Down to the cash received box.
        /// </summary>
        private void txtDescription5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                numAmountReceived.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                numAmountReceived.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                txtDescription4.Select();
            }
            else if (e.KeyCode == Keys.Left)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount5.Select();
            }
        }

        /// <summary>
        /// Shared Leave handler for all five description boxes. Trimming here lets the description
        /// check in lbOK_Click see spaces-only text as empty.
        /// </summary>
        private void txtDescriptions_Leave(object sender, EventArgs e)
        {
            (sender as TextBox).Text = (sender as TextBox).Text.Trim();
        }

        /// <summary>
        /// The party fields sit between the split rows and the cash box in key order: Up goes back
        /// to row 5's amount, and Down or Return moves on.
        /// </summary>
        private void txtPartyMobile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Right)
            {
                e.SuppressKeyPress = true;
                txtPartyName.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount5.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                numAmountReceived.Select();
            }
        }

        private void txtPartyName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                numAmountReceived.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                numLedgerAmount5.Select();
            }
            else if (e.KeyCode == Keys.Left)
            {
                e.SuppressKeyPress = true;
                txtPartyMobile.Select();
            }
        }

        /// <summary>
        /// Re-reads the cash total from the label on entry. The refund is then based on the figure
        /// shown, even after FormClosed or SetDialogData zeroed _dCashTotal.
        /// </summary>
        private void numAmountReceived_Enter(object sender, EventArgs e)
        {
            _dCashTotal = Convert.ToDouble(lblTotalCash.Text);
        }

        /// <summary>
        /// Return in the cash box confirms the whole dialog through OK. Up goes to the party mobile
        /// box when it is shown, otherwise to row 5's amount.
        /// </summary>
        private void numAmountReceived_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                lbOK.PerformClick();
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                if (txtPartyMobile.Visible)
                    txtPartyMobile.Select();
                else
                    numLedgerAmount5.Select();
            }
        }

        /// <summary>
        /// Recomputes the change on every key release as received minus the cash-in-hand total. A
        /// zero entry shows 0.00 rather than a negative figure. With a cash total of 850, typing
        /// 1000 shows 150.00 and typing 500 shows -350.00. Bank, on-account and discount amounts
        /// play no part.
        /// </summary>
        private void numAmountReceived_KeyUp(object sender, KeyEventArgs e)
        {
            double dCashReceived = numAmountReceived.Value;
            if (dCashReceived == 0.0)
            {
                numAmountRefund.Text = "0.00";
            }
            else
            {
                numAmountRefund.Text = (dCashReceived - _dCashTotal).ToString("0.00");
            }
        }
        #endregion
    }
}
