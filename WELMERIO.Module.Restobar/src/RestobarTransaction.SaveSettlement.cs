/*
 * Handles the bill settlement panel of the restobar transaction form. A loaded bill's net amount
 * is split among cash, bank card, gift card and on-account party amounts, checked, and then
 * written to the ledger inside one SQL transaction. The Leave handlers of the amount boxes keep
 * the split balanced by putting the remainder into another visible box, so the save check that all
 * four amounts add up to the bill normally passes. After a successful save, the recent-bills
 * worker is restarted and the panel is reset through CancelSettlementEntryMode. The remaining
 * handlers move focus on Enter in the billing inputs, and one recomputes row discounts and bill
 * totals when the cash discount percent is left.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.Restobar
{
    // ReSharper disable once RedundantExtendsListEntry
    public partial class RestobarTransaction : FormExtended
    {
        #region SETTLEMENT MANAGEMENT

        // ReSharper disable once InconsistentNaming
        private void cmdSaveSettlement_Click(object sender, EventArgs e)
        {
            // The bill ID is read back from the label that is filled when a bill is loaded; a
            // value below 1 means no bill is loaded, and nothing else is checked.
            long iBillID = MyCore.GetLong(lblBillIDValue.Text);
            if (iBillID < 1)
            {
                Msg.ShowWarning("No bill loaded to settle");
                return;
            }

            // Only bills with a positive net amount can be split here; zero and negative bills
            // stop at this point.
            double dBillAmount = MyCore.GetDouble(lblBillNetValue.Text);
            if (dBillAmount <= 0)
            {
                Msg.ShowWarning("Negative or zero amount bill cannot be settled here");
                return;
            }

            // The sum is rounded to two decimals so that floating-point remainders from adding
            // four amounts do not make an evenly split bill look unbalanced in the equality test
            // below.
            double dActualTotalAmount = Math.Round(numSMAmountCash.Value + numSMAmountBank.Value
                                                   + numSMAmountGiftCard.Value + numSMAmountOnAc.Value, 2);

            // The chosen party ledger ID comes from the combo's Text3; 0 or less means no party is
            // selected, which matters only when an on-account amount is entered.
            long iPartyLedgerID = MyCore.GetLong(rcmbSMLedgerOnAc.Text3);

            // Exact match is required: a bill of 100.00 with cash 60 and bank 30 totals 90 and is
            // refused, and focus goes back to cash.
            if (dBillAmount != dActualTotalAmount)
            {
                Msg.ShowWarning("Bill amount is not fully distributed among the ledgers");
                numSMAmountCash.Select();
                return;
            }
            // The sign checks come after the total check, so a split such as cash 120 and bank -20
            // passes the total but is stopped here.
            if (numSMAmountCash.Value < 0)
            {
                Msg.ShowWarning("Amount cannot be negative");
                numSMAmountCash.Select();
                return;
            }
            if (numSMAmountBank.Value < 0)
            {
                Msg.ShowWarning("Amount cannot be negative");
                numSMAmountBank.Select();
                return;
            }
            // A bank amount can only be posted when a default bank card ledger is configured,
            // meaning the ID is above 0.
            if (numSMAmountBank.Value > 0 && _iDefaultBankCardLedgerID <= 0)
            {
                Msg.ShowWarning("Amount cannot be distibuted against undefined Bank Card ledger");
                numSMAmountBank.Select();
                return;
            }
            if (numSMAmountGiftCard.Value < 0)
            {
                Msg.ShowWarning("Amount cannot be negative");
                numSMAmountGiftCard.Select();
                return;
            }
            // The gift card amount follows the same rule against the default gift card ledger.
            if (numSMAmountGiftCard.Value > 0 && _iDefaultGiftCardBankLedgerID <= 0)
            {
                Msg.ShowWarning("Amount cannot be distibuted against undefined Gift Card ledger");
                numSMAmountGiftCard.Select();
                return;
            }
            if (numSMAmountOnAc.Value < 0)
            {
                Msg.ShowWarning("Amount cannot be negative");
                numSMAmountOnAc.Select();
                return;
            }
            // An on-account amount needs a party ledger to carry the balance.
            if (numSMAmountOnAc.Value > 0 && iPartyLedgerID <= 0)
            {
                Msg.ShowWarning("Amount cannot be distibuted against unselected Party ledger");
                numSMAmountOnAc.Select();
                return;
            }

            // A settlement date inside a locked period blocks the save; it is the same test that
            // shows the warning label in dtpSettlement_ValueChanged.
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled
                && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpSettlement.Value))
            {
                Msg.ShowWarning("Transaction date in Locked Period\r\n"
                                + "\r\n"
                                + "Document cannot be saved without a valid date");
                dtpSettlement.Focus();
                return;
            }

            // The confirmation is asked only when the alert box is ticked; without it the save
            // proceeds without a prompt.
            if (chkAlertSettlement.Checked
                && Msg.AskQuestion("Are you sure to save the settlement data?") != DialogResult.Yes)
                return;

            // These are declared outside the try so that the catch can roll back the transaction
            // and the finally can close the connection.
            DBH dbh = null;
            SqlConnection cn;
            SqlCommand cm;
            SqlTransaction sqTran = null;
            var sbQuery = new StringBuilder();

            try
            {
                // This is the party ledger currently on the sale document, held in the label's
                // Tag; it is compared with the chosen ledger and passed on as the ledger being
                // replaced.
                long iPartyLedgerIDOfDoc = Convert.ToInt64(lblPartyLedgerValue.Tag);

                dbh = new DBH("Bill Settlement Save", true);
                cn = dbh.GetConnection();
                cm = cn.CreateCommand();

                // Every write below runs through cm on this transaction, so a failure in any step
                // undoes all earlier steps of the same save.
                sqTran = cn.BeginTransaction();

                cm.Connection = cn;
                cm.Transaction = sqTran;
                // On-account case: the document's party is set to the chosen party, and then each
                // non-zero cash, bank or gift tender is recorded as a receipt against the bill
                // that adjusts that party.
                if (numSMAmountOnAc.Value > 0)
                {
                    // The party is reassigned only when the chosen ledger differs from the one
                    // already on the document.
                    if (iPartyLedgerID != iPartyLedgerIDOfDoc)
                        ChangeSaleDocPartyLedger(cm, iBillID, iPartyLedgerIDOfDoc, iPartyLedgerID);

                    cm.CommandType = CommandType.Text;
                    cm.Parameters.Clear();

                    // Every non-zero tender is added, in the order cash, bank, then gift card.
                    var lstTenders = new List<PartyTenderLedgerData>();
                    if (numSMAmountCash.Value > 0)
                    {
                        lstTenders.Add(new PartyTenderLedgerData(_iDefaultCashLedgerID, numSMAmountCash.Value, txtSMDescCash.Text));
                    }
                    if (numSMAmountBank.Value > 0)
                    {
                        lstTenders.Add(new PartyTenderLedgerData(_iDefaultBankCardLedgerID, numSMAmountBank.Value, txtSMDescBank.Text));
                    }
                    if (numSMAmountGiftCard.Value > 0)
                    {
                        lstTenders.Add(new PartyTenderLedgerData(_iDefaultGiftCardBankLedgerID, numSMAmountGiftCard.Value, txtSMDescGiftCard.Text));
                    }

                    // The same remark text, which includes the current restobar mode, is passed
                    // for both description arguments of every receipt.
                    string sRemarks = "Partial amount received against the bill through " + _restobarMode + " transaction";
                    foreach (var objTenderLedger in lstTenders)
                    {
                        // Each tender is saved separately with the same date, bill, party and
                        // remarks. For example, a bill of 100 with 30 on account, 50 cash and 20
                        // bank gives two calls, one for 50 to the cash ledger and one for 20 to
                        // the bank ledger.
                        DocDBOperation.SaveCashReceiveAgainstSaleWithPartyAdjustment(cm, dtpSettlement.Value, iBillID,
                            objTenderLedger.LedgerID, iPartyLedgerID, objTenderLedger.Amount, sRemarks, sRemarks,
                            _upCurrentUser.UserID);
                    }
                }
                else
                {
                    // Without an on-account amount, the sale's party ledger is switched to the
                    // first tender that has an amount, checked in the order cash, bank, gift card;
                    // only that branch runs.
                    if (numSMAmountCash.Value > 0)
                    {
                        ChangeSaleDocPartyLedger(cm, iBillID, iPartyLedgerIDOfDoc, _iDefaultCashLedgerID);

                        // When cash covers only part of the bill, the cash Dr row of the sale is
                        // cut down to the cash amount, and the other tenders are added as copies
                        // of that row.
                        if (dBillAmount != numSMAmountCash.Value)
                        {
                            int iSplitCounterCash = 1;

                            // Setting Length to 0 empties the builder so it can be reused for each
                            // statement.
                            sbQuery.Length = 0;
                            sbQuery.AppendLine("UPDATE LedgerTransaction");
                            sbQuery.AppendLine("  SET");
                            sbQuery.AppendFormat("      dTranAmount = {0}, \r\n", numSMAmountCash.Value.ToString("0.00"));
                            sbQuery.AppendLine("        vTranDescription = @Desc");
                            // The row is matched by bill ID, Sale document type, the default cash
                            // ledger and the Dr side, which is the ledger that
                            // ChangeSaleDocPartyLedger has just put on the document.
                            sbQuery.AppendFormat("WHERE iDocIDRef = {0} \r\n", iBillID);
                            sbQuery.AppendFormat("  AND vDocType = N'{0}' \r\n", DocumentType.Sale);
                            sbQuery.AppendFormat("  AND iLedgerID = {0} \r\n",_iDefaultCashLedgerID);
                            sbQuery.AppendLine("    AND vDrCr = N'Dr';");

                            string sQuery = sbQuery.ToString();

                            cm.CommandText = sQuery;
                            // @Desc is added once here and reused by the inserts below by changing
                            // only its Value. The counter adds a suffix to each description after
                            // the separator character, for example "Cash»1", then "Card»2", then
                            // "Gift»3".
                            cm.Parameters.Add("@Desc", SqlDbType.NVarChar, 255).Value = txtSMDescCash.Text.Trim() + "»" + iSplitCounterCash++;
                            cm.ExecuteNonQuery();

                            // The bank row is inserted by copying the date, side, document type,
                            // references, opposite ledger and cost center from the cash Dr row,
                            // with its own ledger, description and amount.
                            if (numSMAmountBank.Value > 0)
                            {
                                sbQuery.Length = 0;
                                sbQuery.AppendLine("INSERT INTO LedgerTransaction");
                                sbQuery.AppendLine("(iLedgerID,");
                                sbQuery.AppendLine(" dteTranDate,");
                                sbQuery.AppendLine(" vTranDescription,");
                                sbQuery.AppendLine(" dTranAmount,");
                                sbQuery.AppendLine(" vDrCr,");
                                sbQuery.AppendLine(" vDocType,");
                                sbQuery.AppendLine(" iDocIDRef,");
                                sbQuery.AppendLine(" iShowDocID,");
                                sbQuery.AppendLine(" iOppLedgerID,");
                                sbQuery.AppendLine(" iCostCenterID");
                                sbQuery.AppendLine(")");
                                // One row is inserted for each cash Dr row that matches the WHERE
                                // clause below.
                                sbQuery.AppendFormat("       SELECT {0}, \r\n", _iDefaultBankCardLedgerID);
                                sbQuery.AppendLine("              dteTranDate,");
                                sbQuery.AppendLine("              @Desc,");
                                sbQuery.AppendFormat("              {0}, \r\n", numSMAmountBank.Value.ToString("0.00"));
                                sbQuery.AppendLine("              vDrCr,");
                                sbQuery.AppendLine("              vDocType,");
                                sbQuery.AppendLine("              iDocIDRef,");
                                sbQuery.AppendLine("              iShowDocID,");
                                sbQuery.AppendLine("              iOppLedgerID,");
                                sbQuery.AppendLine("              iCostCenterID");
                                sbQuery.AppendLine("       FROM LedgerTransaction");
                                sbQuery.AppendFormat("       WHERE iDocIDRef = {0} \r\n", iBillID);
                                sbQuery.AppendFormat("             AND vDocType = N'{0}' \r\n", DocumentType.Sale);
                                sbQuery.AppendFormat("             AND iLedgerID = {0} \r\n", _iDefaultCashLedgerID);
                                sbQuery.AppendLine("             AND vDrCr = N'Dr';");

                                sQuery = sbQuery.ToString();

                                cm.CommandText = sQuery;
                                cm.Parameters["@Desc"].Value = txtSMDescBank.Text.Trim() + "»" + iSplitCounterCash++;
                                cm.ExecuteNonQuery();
                            }

                            // The gift card row follows the same pattern, and the counter
                            // continues, so its suffix is 2 without a bank amount or 3 with one.
                            if (numSMAmountGiftCard.Value > 0)
                            {
                                sbQuery.Length = 0;
                                sbQuery.AppendLine("INSERT INTO LedgerTransaction");
                                sbQuery.AppendLine("(iLedgerID,");
                                sbQuery.AppendLine(" dteTranDate,");
                                sbQuery.AppendLine(" vTranDescription,");
                                sbQuery.AppendLine(" dTranAmount,");
                                sbQuery.AppendLine(" vDrCr,");
                                sbQuery.AppendLine(" vDocType,");
                                sbQuery.AppendLine(" iDocIDRef,");
                                sbQuery.AppendLine(" iShowDocID,");
                                sbQuery.AppendLine(" iOppLedgerID,");
                                sbQuery.AppendLine(" iCostCenterID");
                                sbQuery.AppendLine(")");
                                sbQuery.AppendFormat("       SELECT {0}, \r\n", _iDefaultGiftCardBankLedgerID);
                                sbQuery.AppendLine("              dteTranDate,");
                                sbQuery.AppendLine("              @Desc,");
                                sbQuery.AppendFormat("              {0}, \r\n", numSMAmountGiftCard.Value.ToString("0.00"));
                                sbQuery.AppendLine("              vDrCr,");
                                sbQuery.AppendLine("              vDocType,");
                                sbQuery.AppendLine("              iDocIDRef,");
                                sbQuery.AppendLine("              iShowDocID,");
                                sbQuery.AppendLine("              iOppLedgerID,");
                                sbQuery.AppendLine("              iCostCenterID");
                                sbQuery.AppendLine("       FROM LedgerTransaction");
                                sbQuery.AppendFormat("       WHERE iDocIDRef = {0} \r\n", iBillID);
                                sbQuery.AppendFormat("             AND vDocType = N'{0}' \r\n", DocumentType.Sale);
                                sbQuery.AppendFormat("             AND iLedgerID = {0} \r\n", _iDefaultCashLedgerID);
                                sbQuery.AppendLine("             AND vDrCr = N'Dr';");

                                sQuery = sbQuery.ToString();

                                cm.CommandText = sQuery;
                                cm.Parameters["@Desc"].Value = txtSMDescGiftCard.Text.Trim() + "»" + iSplitCounterCash++;
                                cm.ExecuteNonQuery();
                            }
                        }
                    }
                    else if (numSMAmountBank.Value > 0)
                    {
                        ChangeSaleDocPartyLedger(cm, iBillID, iPartyLedgerIDOfDoc, _iDefaultBankCardLedgerID);

                        // With cash and on-account both at 0 and the bank short of the bill, the
                        // remainder must be the gift card amount, so it is above 0 here.
                        if (dBillAmount != numSMAmountBank.Value) //if part of the amount is taken in other mode 
                        {
                            int iSplitCounterBank = 1;

                            sbQuery.Length = 0;
                            sbQuery.AppendLine("UPDATE LedgerTransaction");
                            sbQuery.AppendLine("  SET");
                            sbQuery.AppendFormat("      dTranAmount = {0}, \r\n", numSMAmountBank.Value.ToString("0.00"));
                            sbQuery.AppendLine("        vTranDescription = @Desc");
                            sbQuery.AppendFormat("WHERE iDocIDRef = {0} \r\n", iBillID);
                            sbQuery.AppendFormat("  AND vDocType = N'{0}' \r\n", DocumentType.Sale);
                            sbQuery.AppendFormat("  AND iLedgerID = {0} \r\n", _iDefaultBankCardLedgerID);
                            sbQuery.AppendLine("    AND vDrCr = N'Dr';");

                            string sQuery = sbQuery.ToString();

                            cm.CommandText = sQuery;
                            // The branches are exclusive, so @Desc is added only once on cm in any
                            // one save.
                            cm.Parameters.Add("@Desc", SqlDbType.NVarChar, 255).Value = txtSMDescBank.Text.Trim() + "»" + iSplitCounterBank++;
                            cm.ExecuteNonQuery();

                            // The remainder is posted by copying the bank Dr row under the gift
                            // card ledger with the gift card amount. For example, a bill of 100
                            // with bank 70 gives a bank row of 70 and a gift card row of 30.
                            sbQuery.Length = 0;
                            sbQuery.AppendLine("INSERT INTO LedgerTransaction");
                            sbQuery.AppendLine("(iLedgerID,");
                            sbQuery.AppendLine(" dteTranDate,");
                            sbQuery.AppendLine(" vTranDescription,");
                            sbQuery.AppendLine(" dTranAmount,");
                            sbQuery.AppendLine(" vDrCr,");
                            sbQuery.AppendLine(" vDocType,");
                            sbQuery.AppendLine(" iDocIDRef,");
                            sbQuery.AppendLine(" iShowDocID,");
                            sbQuery.AppendLine(" iOppLedgerID,");
                            sbQuery.AppendLine(" iCostCenterID");
                            sbQuery.AppendLine(")");
                            sbQuery.AppendFormat("       SELECT {0}, \r\n", _iDefaultGiftCardBankLedgerID);
                            sbQuery.AppendLine("              dteTranDate,");
                            sbQuery.AppendLine("              @Desc,");
                            sbQuery.AppendFormat("              {0}, \r\n", numSMAmountGiftCard.Value.ToString("0.00"));
                            sbQuery.AppendLine("              vDrCr,");
                            sbQuery.AppendLine("              vDocType,");
                            sbQuery.AppendLine("              iDocIDRef,");
                            sbQuery.AppendLine("              iShowDocID,");
                            sbQuery.AppendLine("              iOppLedgerID,");
                            sbQuery.AppendLine("              iCostCenterID");
                            sbQuery.AppendLine("       FROM LedgerTransaction");
                            sbQuery.AppendFormat("       WHERE iDocIDRef = {0} \r\n", iBillID);
                            sbQuery.AppendFormat("             AND vDocType = N'{0}' \r\n", DocumentType.Sale);
                            sbQuery.AppendFormat("             AND iLedgerID = {0} \r\n", _iDefaultBankCardLedgerID);
                            sbQuery.AppendLine("             AND vDrCr = N'Dr';");

                            sQuery = sbQuery.ToString();

                            cm.CommandText = sQuery;
                            cm.Parameters["@Desc"].Value = txtSMDescGiftCard.Text.Trim() + "»" + iSplitCounterBank++;
                            cm.ExecuteNonQuery();
                        }
                    }
                    else if(numSMAmountGiftCard.Value > 0)
                    {
                        // The gift card alone covers the whole bill here, so only the party ledger
                        // is switched and no rows are split.
                        ChangeSaleDocPartyLedger(cm, iBillID, iPartyLedgerIDOfDoc, _iDefaultGiftCardBankLedgerID);
                    }
                }
                // sqTran is cleared straight after the commit so that, if a later UI step throws,
                // the catch does not try to roll back a committed transaction.
                sqTran.Commit();
                sqTran = null;

                // The recent-bills list is refreshed in the background only when it is shown and
                // its worker is not already running.
                if (_iLastBillDisplayCount > 0 && !bgwRecentBills.IsBusy)
                {
                    _paramRecentBills.ThreadSleepMillSec = 200;
                    bgwRecentBills.RunWorkerAsync();
                }

                if (chkAlertSettlement.Checked)
                    Msg.ShowInfo("The Document No. " + lblBillNoValue.Text + " is settled successfully");

                // Clearing the bill number and putting focus back on it prepares the panel for the
                // next settlement.
                txtSMBillNo.Text = "";
                CancelSettlementEntryMode();
                txtSMBillNo.Select();
            }
            catch (Exception ex)
            {
                // The rollback has its own try so that a failed rollback does not hide the
                // original error, which is still shown and logged.
                try
                {
                    if (sqTran != null)
                        sqTran.Rollback();
                }
                // ReSharper disable once EmptyGeneralCatchClause
                catch
                {
                }

                sqTran = null;
                Msg.ShowError(ex.Message);

                // The inner exception message is added on a new line, so the log keeps both levels
                // of the error.
                var sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The connection is closed whether the save succeeded, was rolled back, or failed
                // before the transaction started.
                if (dbh != null)
                    dbh.CloseConnection();
                Cursor.Current = Cursors.Default;
            }
        }

        // ReSharper disable once InconsistentNaming
        private void cmdCancelSettlement_Click(object sender, EventArgs e)
        {
            // A prompt appears only when alerts are on and a bill is loaded; any answer other than
            // Yes, including Cancel, keeps the entry.
            if (chkAlertSettlement.Checked && MyCore.GetLong(lblBillIDValue.Text) >= 1)
            {
                if (Msg.AskQuestion("Are you sure to cancel current settlement entry?", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                    return;
            }
            CancelSettlementEntryMode();
        }

        /// <summary>
        /// The remainder of the bill goes into the first visible box after cash: bank, then gift
        /// card, then on-account. For example, a bill of 100 with cash 70, gift 0 and on-account 0,
        /// with bank visible, sets bank to 30.
        /// </summary>
        private void numSMAmountCash_Leave(object sender, EventArgs e)
        {
            double dBillAmount = MyCore.GetDouble(lblBillNetValue.Text);

            if (numSMAmountBank.Visible)
            {
                // The bank's own value is left out of the sum because it is the box being
                // overwritten.
                double dTotalAmount = Math.Round(numSMAmountCash.Value + numSMAmountGiftCard.Value + numSMAmountOnAc.Value, 2);
                double dBalanceAmount = dBillAmount - dTotalAmount;

                numSMAmountBank.Text = dBalanceAmount.ToString("0.00");
                return;
            }

            if (numSMAmountGiftCard.Visible)
            {
                double dTotalAmount = Math.Round(numSMAmountCash.Value + numSMAmountBank.Value + numSMAmountOnAc.Value, 2);
                double dBalanceAmount = dBillAmount - dTotalAmount;

                numSMAmountGiftCard.Text = dBalanceAmount.ToString("0.00");
                return;
            }

            // On-account is the fallback and is written without a visibility check.
            double dTotalAmountOnlyCashBank = Math.Round(numSMAmountCash.Value + numSMAmountBank.Value + numSMAmountGiftCard.Value, 2);
            double dBalanceAmountParty = dBillAmount - dTotalAmountOnlyCashBank;

            numSMAmountOnAc.Text = dBalanceAmountParty.ToString("0.00");
        }

        /// <summary>
        /// Same balancing as the cash handler, starting after bank: gift card if visible, otherwise
        /// on-account.
        /// </summary>
        private void numSMAmountBank_Leave(object sender, EventArgs e)
        {
            double dBillAmount = MyCore.GetDouble(lblBillNetValue.Text);

            if (numSMAmountGiftCard.Visible)
            {
                double dTotalAmount = Math.Round(numSMAmountCash.Value + numSMAmountBank.Value + numSMAmountOnAc.Value, 2);
                double dBalanceAmount = dBillAmount - dTotalAmount;

                numSMAmountGiftCard.Text = dBalanceAmount.ToString("0.00");
                return;
            }

            double dTotalAmountOnlyCashBank = Math.Round(numSMAmountCash.Value + numSMAmountBank.Value + numSMAmountGiftCard.Value, 2);
            double dBalanceAmountParty = dBillAmount - dTotalAmountOnlyCashBank;

            numSMAmountOnAc.Text = dBalanceAmountParty.ToString("0.00");
        }

        /// <summary>
        /// The gift card is the last tender before on-account, so the remainder always goes to
        /// on-account, for example bill 100, cash 40, bank 30, gift 10 gives 20.
        /// </summary>
        private void numSMAmountGiftCard_Leave(object sender, EventArgs e)
        {
            double dBillAmount = MyCore.GetDouble(lblBillNetValue.Text);

            double dTotalAmountOnlyCashBank = Math.Round(numSMAmountCash.Value + numSMAmountBank.Value + numSMAmountGiftCard.Value, 2);
            double dBalanceAmountParty = dBillAmount - dTotalAmountOnlyCashBank;

            numSMAmountOnAc.Text = dBalanceAmountParty.ToString("0.00");
        }

        /// <summary>
        /// Leaving on-account moves the remainder back into cash, for example bill 100, bank 20,
        /// on-account 50 gives cash 30. The result can be negative when the others exceed the bill,
        /// and the save then rejects the negative cash.
        /// </summary>
        private void numSMAmountOnAc_Leave(object sender, EventArgs e)
        {
            double dBillAmount = MyCore.GetDouble(lblBillNetValue.Text);

            double dTotalAmountOnlyCashBank = Math.Round(numSMAmountBank.Value + numSMAmountGiftCard.Value + numSMAmountOnAc.Value, 2);
            double dBalanceAmountCash = dBillAmount - dTotalAmountOnlyCashBank;

            numSMAmountCash.Text = dBalanceAmountCash.ToString("0.00");
        }

        /// <summary>
        /// The typed bill number is parsed as the ID; a bill that loads moves focus to cash, while
        /// a failed or blank entry re-selects the number for retyping.
        /// </summary>
        private void cmdSMGetBillInfo_Click(object sender, EventArgs e)
        {
            long iBillID = MyCore.GetLong(txtSMBillNo.Text);
            if (iBillID <= 0)
            {
                txtSMBillNo.Select();
                txtSMBillNo.SelectAll();
                return;
            }
            if (LoadBillForSettlement(iBillID))
            {
                numSMAmountCash.Select();
            }
            else
            {
                txtSMBillNo.Select();
                txtSMBillNo.SelectAll();
            }
        }

        // ReSharper disable once InconsistentNaming
        private void txtSMBillNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with text present triggers the load button, and SuppressKeyPress keeps the key
            // from reaching the text box.
            if (e.KeyCode == Keys.Return && txtSMBillNo.TextLength > 0)
            {
                e.SuppressKeyPress = true;
                cmdSMGetBillInfo.Focus();
                cmdSMGetBillInfo.PerformClick();
            }
        }

        private void dtpSettlement_ValueChanged(object sender, EventArgs e)
        {
            // The warning label uses the same lock-period test that blocks the save, so the user
            // sees the problem before pressing save.
            lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled
                                           && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpSettlement.Value);
        }

        #endregion

        // ReSharper disable once InconsistentNaming
        private void numBSCashReceived_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the cash-received box moves focus to the save button without saving.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                cmdSaveSettlement.Focus();
            }
        }

        // ReSharper disable once InconsistentNaming
        private void numBSCashReceived_Leave(object sender, EventArgs e)
        {
            // The change due is the cash received minus the cash share of the bill, for example
            // 500 received against cash 430 gives 70; it is negative when less is received.
            double dRefundAmount = numBSCashReceived.Value - numSMAmountCash.Value;
            numBSCashRefund.Text = dRefundAmount.ToString("0.00");
        }

        /// <summary>
        /// Enter moves on to the Percent cell of the new row of the term grid when it is visible,
        /// otherwise to save-and-print or save, depending on the default billing action.
        /// </summary>
        private void numCashDiscPercent_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            e.SuppressKeyPress = true;
            if (dgvTermDetails.Visible)
            {
                dgvTermDetails.Focus();
                dgvTermDetails.CurrentCell = dgvTermDetails[_TDC.Percent, dgvTermDetails.NewRowIndex];
            }
            else if(IsBillingDefaultSaveActionSavePrint())
                cmdSavePrintBillGen.Focus();
            else
                cmdSaveBillGen.Focus();
        }

        // ReSharper disable once InconsistentNaming
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            
            e.SuppressKeyPress = true;
            // Enter in remarks goes to the first visible empty field among name, phone and
            // address, and only when all are filled or hidden to the discount, term or save step.
            if (txtName.Visible && txtName.TextLength == 0)
                txtName.Select();
            else if (txtPhone.Visible && txtPhone.TextLength == 0)
                txtPhone.Select();
            else if (txtAddress.Visible && txtAddress.TextLength == 0)
                txtAddress.Select();
            else
                FocusCashDiscOrTermInputOrSavePrint();
        }

        private void numCashDiscPercent_Leave(object sender, EventArgs e)
        {
            // An empty grid leaves all totals as they are.
            int iDGVRowCount = dgvBillGenData.RowCount;
            if (iDGVRowCount == 0)
                return;

            for (int i = 0; i < iDGVRowCount; i++)
            {
                double dProductValue = Convert.ToDouble(dgvBillGenData[colProdValBillGenerate.Index, i].FormattedValue);
                double dCashDiscPercent = numCashDiscPercent.Value;
                // The cash discount is worked out per row from its product value, for example 250
                // at 5% gives 12.50.
                double dCashDiscAmount = Math.Round(dProductValue * dCashDiscPercent / 100, 2);

                // The discount cell's Tag holds the row's discount collection; the cash discount
                // is merged into it with a scheme discounting amount of 0.
                var liSchDisc = dgvBillGenData[colDiscBillGenerate.Index,i].Tag as LIDataCollection;

                double dSchemeDiscountingAmount = 0;

                DocDBOperation.UpdateCashDiscountToCollectionAndRefresh(liSchDisc, dCashDiscPercent, dCashDiscAmount, dProductValue, dSchemeDiscountingAmount);

                // The cell shows the collection's new total, and the row's tax, taxable and net
                // values are then recalculated with the document's inclusive-tax flag.
                dgvBillGenData[colDiscBillGenerate.Index, i].Value = liSchDisc.TotalAmount;
                UpdateRowTaxTaxableNet(i, _bolInclusiveTaxDocument);
            }

            //FINAL NET AMOUNT CALCULATION
            double dTotalDiscountableTermingAmount = Math.Round(DGVUtil.GetDGVColumnSum(dgvTermDetails, colTDAmt.Index), 2);
            // The bill net is the sum of the row nets plus the term amounts, rounded to two
            // decimals.
            double dTotalNetAmount = Math.Round(DGVUtil.GetDGVColumnSum(dgvBillGenData, colNetAmountBillGenerate.Index) + dTotalDiscountableTermingAmount, 2);

            double dDocumentRoundOffAmount = 0;
            // With round-off on, the net is rounded to a whole number and the difference is shown,
            // for example 1234.56 becomes 1235 with 0.44, and 1234.40 becomes 1234 with -0.40.
            if(_bolRoundOffControlEnabled)
            {
                dDocumentRoundOffAmount = dTotalNetAmount;
                dTotalNetAmount = Math.Round(dTotalNetAmount, 0);

                dDocumentRoundOffAmount = Math.Round(dTotalNetAmount - dDocumentRoundOffAmount, 2);
                numRoundOffAmount.Text = dDocumentRoundOffAmount.ToString("0.00");
            }

            // The round-off is added into the term total, so the term label includes it while the
            // net label shows the rounded net.
            dTotalDiscountableTermingAmount = Math.Round(dTotalDiscountableTermingAmount + dDocumentRoundOffAmount, 2);

            lblTermTotalAmount.Text = dTotalDiscountableTermingAmount.ToString("0.00");
            lblNetTotalAmount.Text = dTotalNetAmount.ToString("0.00");
            lblDiscountTotalAmount.Text = DGVUtil.GetDGVColumnSum(dgvBillGenData, colDiscBillGenerate.Index).ToString("0.00");
            lblTaxTotalAmount.Text = DGVUtil.GetDGVColumnSum(dgvBillGenData, colTaxBillGenerate.Index).ToString("0.00");
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only if the designer created
            // it; the base class then releases the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
