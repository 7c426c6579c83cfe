/*
 * Handles the cash book form's toolbar actions, loads a saved document into the header controls
 * and grid, saves with follow-up steps, and prints vouchers. Read mode starts from a navigation
 * row passed to SetReadModeData, which fills the header and then queries the document's rows into
 * dgvTransaction. SaveDocument picks the add or update path from _fmCurrentFormMode, then
 * OnSuccessfulSave may open party adjustment and print through PrintOrDisplayVoucher. Both print
 * paths reduce a document to a receipt or a payment voucher from its row flows, asking the user
 * when that is ambiguous. The search, party adjustment and copy count dialogs are created on first
 * use and kept in fields for reuse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    public partial class CashBookDocument : FormExtended
    {
        #region Form Interface Methods

        /// <summary>
        /// Each navigation handler passes its direction and the current confirmation checkbox state
        /// straight to NavigateRecord.
        /// </summary>
        private void cmdGoFirst_Click(object sender, EventArgs e)
        {
            NavigateRecord(RecordNavigation.MoveFirst, chkConfirmation.Checked);
        }

        private void cmdGoPrev_Click(object sender, EventArgs e)
        {
            NavigateRecord(RecordNavigation.MovePrevious, chkConfirmation.Checked);
        }

        private void cmdGoNext_Click(object sender, EventArgs e)
        {
            NavigateRecord(RecordNavigation.MoveNext, chkConfirmation.Checked);
        }

        private void cmdGoLast_Click(object sender, EventArgs e)
        {
            NavigateRecord(RecordNavigation.MoveLast, chkConfirmation.Checked);
        }

        /// <summary>
        /// Opens the document search dialog just below this button and loads the chosen document.
        /// Any exception shows the outer message and is logged with the inner exception text
        /// appended.
        /// </summary>
        private void cmdFindTran_Click(object sender, EventArgs e)
        {
            try
            {
                // The search form is built once and kept in _frmDocSearch, so its filter set is
                // fixed by _docMode at the first click.
                if (_frmDocSearch == null)
                {
                    //initialize once
                    if (_docMode == DocumentMode.ReceiptOnly)
                    {
                        // Receipt-only mode offers the receive-amount filter, and payment-only
                        // mode offers the payment-amount filter.
                        _frmDocSearch = new DocumentSearch("ID", _theme, new DocSearchFilter[] { _docSearchFilterShowDocNo
                                                                                                , _docSearchFilterDocDate
                                                                                                , _docSearchFilterDocRemarks
                                                                                                , _docSearchFilterDocReceiveAmountAboveOrEqual});
                    }
                    else if (_docMode == DocumentMode.PaymentOnly)
                    {
                        _frmDocSearch = new DocumentSearch("ID", _theme, new DocSearchFilter[] { _docSearchFilterShowDocNo
                                                                                                , _docSearchFilterDocDate
                                                                                                , _docSearchFilterDocRemarks
                                                                                                , _docSearchFilterDocPaymentAmountAboveOrEqual});
                    }
                    else
                    {
                        // Any other mode gets both amount filters.
                        _frmDocSearch = new DocumentSearch("ID", _theme, new DocSearchFilter[] { _docSearchFilterShowDocNo
                                                                                                , _docSearchFilterDocDate
                                                                                                , _docSearchFilterDocRemarks
                                                                                                , _docSearchFilterDocReceiveAmountAboveOrEqual
                                                                                                , _docSearchFilterDocPaymentAmountAboveOrEqual});
                    }

                    // The handler is attached only where the form is created, so repeated clicks
                    // never subscribe it twice.
                    _frmDocSearch.DocSearchEventHandler += DocSearch_DocSearchEventHandler;
                }

                // Converts the button's top-left corner to screen coordinates and moves it down by
                // the button height. For example, a button at screen (400, 120) that is 25 pixels
                // tall places the dialog at (400, 145).
                Point p = new Point();
                p = cmdFindTran.PointToScreen(p);
                p.Y += cmdFindTran.Size.Height;
                _frmDocSearch.Location = p;

                if (_frmDocSearch.ShowDialog(this) == DialogResult.OK)
                {
                    long iDocNo = _frmDocSearch.SelectedDocID;
                    // An ID of zero or below means nothing usable was picked, so no document is
                    // loaded.
                    if (iDocNo > 0)
                    {
                        LoadDocumentByDocumentID(iDocNo, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // The log text gets the inner exception message on its own line when there is one;
                // the error box shows only the outer message.
                StringBuilder sbMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbMessage.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Preview and reprint share PrintOrDisplayVoucherCurrentDoc and differ only in the preview
        /// flag.
        /// </summary>
        private void cmdVoucherPrintPreview_Click(object sender, EventArgs e)
        {
            PrintOrDisplayVoucherCurrentDoc(true);
        }

        private void cmdReprintVoucher_Click(object sender, EventArgs e)
        {
            PrintOrDisplayVoucherCurrentDoc(false);
        }

        /// <summary>
        /// Switches to add mode, limits the date picker to the current financial year, checks that
        /// date against the transaction period lock, and then moves focus.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            _fmCurrentFormMode = FormMode.AddRecord;
            PrepareComponentsCurrentMode();

            //NEW: Financial Year
            dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
            dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
            // The value is set after both limits so it lands inside the new range. The helper
            // supplies a date within the current financial year.
            dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();//NEW: Financial Year

            // If the default date falls in a locked period, users without date-change privilege
            // cannot pick another date. They are sent back to read mode on the last record.
            // Privileged users stay in add mode and get only a warning, and only when
            // confirmations are on.
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
            {
                //NEW: Period Lock
                lblTranPeriodLockMsg.Visible = true;
                if (!_bolDateChangePrivilegeAvailable)
                {
                    Msg.ShowWarning("Transaction Period Locked\r\n\r\nNew document cannot be added");
                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareRecordReadingMode();
                    NavigateRecord(RecordNavigation.MoveLast, false);
                }
                else if (chkConfirmation.Checked)
                {
                    Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nNew document cannot be saved without a valid date");
                }
            }
            else
            {//NEW: Transaction Period Lock
                lblTranPeriodLockMsg.Visible = false;
            }

            // Focus goes to the first usable header field: the date when it may be changed, else
            // the agent combo when visible, else the cash book ledger. SaveDocument repeats this
            // same order after an add.
            if (_bolDateChangePrivilegeAvailable)
            {
                dtpDocDate.Select();
            }
            else if (cmbAgent.Visible)
            {
                cmbAgent.Select();
            }
            else
            {
                rcmbCashBookLedger.Select();
            }
        }
        #endregion

        #region Record Read Mode Methods

        /// <summary>
        /// Fills the header controls from row 0 of the navigation table and then reloads the grid
        /// from CashBookRows for that document ID. Only the first row is read, so the caller must
        /// supply at least one.
        /// </summary>
        private void SetReadModeData(DataTable dtDocLevelNavigationData)
        {
            int i;
            string tempStr;

            long iDocNo = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iDocNo"]);
            txtDocNo.Tag = iDocNo;
            lblDocIDDisplay.Text = "ID: " + iDocNo;

            DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, dtDocLevelNavigationData.Rows[0]["vGSTInvoiceType"].ToString());//GST
            DocumentMethods.SetGSTPoSText(lblPointOfSupply, dtDocLevelNavigationData.Rows[0]["vGSTPoS"].ToString());            //GST

            // The display number is zero-padded to six digits, so 42 shows as 000042. The internal
            // ID stays in txtDocNo.Tag, which the save and print paths read back.
            txtDocNo.Text = string.Format("{0:000000}", Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iShowID"]));
            dtpDocDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString());

            //NEW: Period Lock, E1
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
            {
                lblTranPeriodLockMsg.Visible = true;
                FormUtil.SetEnableVisible(false, new Control[] { cmdEdit, cmdDelete });
            }
            else
            {
                lblTranPeriodLockMsg.Visible = false;

                //NEW: Privilege
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, new Control[] { cmdEdit });
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, new Control[] { cmdDelete });
            }

            // The agent is selected only when its ID is found among the combo items. If it is not
            // found, the previous selection is left unchanged.
            long iLedgerID = MyCore.GetInt(dtDocLevelNavigationData.Rows[0]["iAgentID"]);
            i = MyItem.GetIndexOf(cmbAgent, iLedgerID);
            if (cmbAgent.Items.Count > 0 && i >= 0)
            {
                cmbAgent.SelectedIndex = i;
            }

            //ENHANCEMENT:AddressedAgentRemarks, T1, 19-Jul-2020
            //ADD: CashBookLedger
            rcmbCashBookLedger.Text3 = dtDocLevelNavigationData.Rows[0]["iCashBookLedger"].ToString();
            rcmbCashBookLedger.Text1 = dtDocLevelNavigationData.Rows[0]["vLedgerName"].ToString();
            rcmbCashBookLedger.Text2 = "";
            rcmbCashBookLedger.Tag = dtDocLevelNavigationData.Rows[0]["vTypeName"].ToString();

            txtRemarks.Text = dtDocLevelNavigationData.Rows[0]["vRemarks"].ToString();

            lblNetReceiveBalance.Text = String.Format("{0:0.00}", Convert.ToDouble(dtDocLevelNavigationData.Rows[0]["dReceiveTotal"]));
            lblNetPaymentBalance.Text = String.Format("{0:0.00}", Convert.ToDouble(dtDocLevelNavigationData.Rows[0]["dPaymentTotal"]));

            //NEW:UID:1.0.2:DocumentUIDShow
            tempStr = dtDocLevelNavigationData.Rows[0]["vUserID"].ToString().Trim();
            // A blank or whitespace-only user ID is displayed as Administrator.
            if (tempStr.Length > 0)
            {
                lblDocUID.Text = tempStr;
            }
            else
            {
                lblDocUID.Text = "Administrator";
            }

            // The grid is cleared first so rows from the previously shown document cannot remain
            // after the reload.
            dgvTransaction.Rows.Clear();


            //##################################
            //start:Adding Row Data/ Ledger data
            //##################################
            StringBuilder sbLedgerSQL = new StringBuilder();
            // Inner joins require each row's ledger and ledger type to exist. Tax type and cost
            // center are outer joined because a row may have neither, and their columns then come
            // back as DBNull. Ordering by iSL keeps the grid in serial order.
            sbLedgerSQL.AppendLine("SELECT CBR.iSL,");
            sbLedgerSQL.AppendLine("       CBR.vFlow,");
            sbLedgerSQL.AppendLine("       CBR.iLedgerID,");
            sbLedgerSQL.AppendLine("       GL.vLedgerName,");
            sbLedgerSQL.AppendLine("       CBR.dAmount,");
            sbLedgerSQL.AppendLine("       GL.bolCostCenterEnabled,");
            sbLedgerSQL.AppendLine("       CBR.iCostCenterID,");
            sbLedgerSQL.AppendLine("       CC.vCostCenterName,");
            sbLedgerSQL.AppendLine("       CBR.dteCheque,");
            sbLedgerSQL.AppendLine("       CBR.vChequeNo,");
            sbLedgerSQL.AppendLine("       CBR.dteClear,");
            sbLedgerSQL.AppendLine("       CBR.vBank,");
            sbLedgerSQL.AppendLine("       CBR.vDescription,");
            sbLedgerSQL.AppendLine("       CBR.iTaxTypeID,");
            sbLedgerSQL.AppendLine("       TT.vTaxType,");
            sbLedgerSQL.AppendLine("       LT.vTypeName");
            sbLedgerSQL.AppendLine("FROM CashBookRows AS CBR");
            sbLedgerSQL.AppendLine("INNER JOIN GLedger AS GL ");
            sbLedgerSQL.AppendLine("ON CBR.iLedgerID = GL.iLedgerID");
            sbLedgerSQL.AppendLine("INNER JOIN LedgerType AS LT ");
            sbLedgerSQL.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sbLedgerSQL.AppendLine("LEFT OUTER JOIN TaxTypes AS TT ");
            sbLedgerSQL.AppendLine("ON CBR.iTaxTypeID = TT.iTaxTypeID");
            sbLedgerSQL.AppendLine("LEFT OUTER JOIN CostCenters AS CC ");
            sbLedgerSQL.AppendFormat("ON CBR.iCostCenterID = CC.iCostCenterID\r\n");
            sbLedgerSQL.AppendLine("WHERE (CBR.iDocNo = @iDocNo)");
            sbLedgerSQL.AppendLine("ORDER BY CBR.iSL;");

            SqlCommand cmdLedger = new SqlCommand(sbLedgerSQL.ToString());
            // The document ID is bound as a BigInt parameter rather than built into the SQL text.
            cmdLedger.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
            DataTable dtLedger = null;
            using (DBH dbh = new DBH())
            {
                dtLedger = dbh.GetInitedDataTableObject(cmdLedger, false);
            }

            if (dtLedger != null && dtLedger.Rows.Count > 0)
            {
                // create rows
                dgvTransaction.Rows.Add(dtLedger.Rows.Count);

                for (i = 0; i < dtLedger.Rows.Count; i++)
                {
                    dgvTransaction.Rows[i].Cells[colSL.Index].Value = dtLedger.Rows[i]["iSL"];
                    dgvTransaction.Rows[i].Cells[colFlow.Index].Value = dtLedger.Rows[i]["vFlow"];

                    long iDBLedgerID = Convert.ToInt64(dtLedger.Rows[i]["iLedgerID"]);
                    tempStr = dtLedger.Rows[i]["vLedgerName"].ToString();
                    // The ledger cell holds a MyItem carrying the name and ID, plus the
                    // cost-center flag and ledger type in its dictionary.
                    MyItem miLedger = new MyItem(tempStr, iDBLedgerID);
                    miLedger.SetDictionaryValue("CostCenterEnabled", dtLedger.Rows[i]["bolCostCenterEnabled"]);
                    miLedger.SetDictionaryValue("Type", dtLedger.Rows[i]["vTypeName"].ToString());

                    dgvTransaction.Rows[i].Cells[colLedger.Index].Value = miLedger;

                    dgvTransaction.Rows[i].Cells[colAmount.Index].Value = dtLedger.Rows[i]["dAmount"];

                    // ToString turns DBNull into an empty string, which is how a missing tax type
                    // is detected. When a tax type is present, the cell's own item list is
                    // searched by MyLong, and if nothing matches the cell stays unset. iDBLedgerID
                    // is reused here to hold the tax type ID.
                    tempStr = dtLedger.Rows[i]["iTaxTypeID"].ToString();
                    if (tempStr.Length > 0)
                    {
                        iDBLedgerID = Convert.ToInt64(tempStr);
                        DataGridViewComboBoxCell ccTaxType = (DataGridViewComboBoxCell)dgvTransaction[colTaxType.Index, i];

                        foreach (MyItem miTaxType in ccTaxType.Items)
                        {
                            if (miTaxType.MyLong == iDBLedgerID)
                            {
                                ccTaxType.Value = miTaxType;
                                break;
                            }
                        }
                    }

                    //## Cost Center Start
                    tempStr = dtLedger.Rows[i]["iCostCenterID"].ToString();
                    if (string.IsNullOrEmpty(tempStr))
                    {
                        dgvTransaction.Rows[i].Cells[colCostCenter.Index].Value = null;
                    }
                    else
                    {
                        iDBLedgerID = Convert.ToInt64(dtLedger.Rows[i]["iCostCenterID"]);
                        MyItem miCostCenter = new MyItem(dtLedger.Rows[i]["vCostCenterName"].ToString(), iDBLedgerID);
                        dgvTransaction.Rows[i].Cells[colCostCenter.Index].Value = miCostCenter;
                    }
                    //## Cost Center End

                    //###################################
                    //start:CHEQUE, CLEAR, BANK
                    //cheque date
                    tempStr = dtLedger.Rows[i]["dteCheque"].ToString().Trim();
                    if (tempStr.Length > 0)
                    {
                        dgvTransaction.Rows[i].Cells[colChequeDate.Index].Value = RUtility.GetValidDate(tempStr).ToShortDateString();
                    }
                    else
                    {
                        dgvTransaction.Rows[i].Cells[colChequeDate.Index].Value = null;
                    }

                    //cheque no
                    dgvTransaction.Rows[i].Cells[colChequeNo.Index].Value = dtLedger.Rows[i]["vChequeNo"];

                    //cheque clear date
                    tempStr = dtLedger.Rows[i]["dteClear"].ToString().Trim();
                    if (tempStr.Length > 0)
                    {
                        dgvTransaction.Rows[i].Cells[colClrDate.Index].Value = RUtility.GetValidDate(tempStr).ToShortDateString();
                    }
                    else
                    {
                        dgvTransaction.Rows[i].Cells[colClrDate.Index].Value = null;
                    }

                    //cheque bank
                    dgvTransaction.Rows[i].Cells[colBank.Index].Value = dtLedger.Rows[i]["vBank"];
                    //end:CHEQUE, CLEAR, BANK
                    //###################################

                    //description
                    dgvTransaction.Rows[i].Cells[colDescription.Index].Value = dtLedger.Rows[i]["vDescription"];
                }
            }

            // The last grid row gets default values: a serial of Rows.Count, a flow based on
            // _docMode, and a zero amount. For example, with four grid rows, index 3 gets serial
            // 4.
            SetDGVRowDefaultCellValue(dgvTransaction.Rows.Count - 1);
        }

        #endregion

        #region Document Save and Data Manipulation Methods

        /// <summary>
        /// Recomputes the receive and payment labels from formatted cell values on every row before
        /// the new-row index. Each amount is rounded to two places before it is added. For example,
        /// Receive rows of 100.456 and 50.123 add up to 100.46 + 50.12 = 150.58.
        /// </summary>
        private void UpdateTotalFigures()
        {
            double dReceiveTotal = 0d;
            double dPaymentTotal = 0d;
            double dAmount = 0d;

            string sTemp;
            for (int i = 0; i < dgvTransaction.NewRowIndex; i++)
            {
                sTemp = MyCore.Trim(dgvTransaction[colFlow.Index, i].FormattedValue);

                // A row is skipped when its amount does not parse or is zero, or when its flow is
                // neither Receive nor Payment.
                if ((double.TryParse(MyCore.Trim(dgvTransaction[colAmount.Index, i].FormattedValue), out dAmount)) && dAmount != 0d)
                {
                    if (sTemp == "Receive")
                    {
                        dReceiveTotal += Math.Round(dAmount, 2);
                    }
                    else if (sTemp == "Payment")
                    {
                        dPaymentTotal += Math.Round(dAmount, 2);
                    }
                }
            }

            lblNetReceiveBalance.Text = String.Format("{0:0.00}", dReceiveTotal);
            lblNetPaymentBalance.Text = String.Format("{0:0.00}", dPaymentTotal);
        }

        /// <summary>
        /// Every mode other than ReceiptOnly defaults the flow to Payment. The amount is set as the
        /// string "0.00", not a number.
        /// </summary>
        private void SetDGVRowDefaultCellValue(int iRowIndex)
        {
            dgvTransaction.Rows[iRowIndex].Cells[colSL.Index].Value = iRowIndex + 1;
            dgvTransaction.Rows[iRowIndex].Cells[colFlow.Index].Value = (_docMode == DocumentMode.ReceiptOnly ? "Receive" : "Payment");
            dgvTransaction.Rows[iRowIndex].Cells[colAmount.Index].Value = "0.00";
        }

        /// <summary>
        /// Runs the add or update save, then OnSuccessfulSave, then resets the form for the next
        /// action. In single-document mode the form closes with OK right after OnSuccessfulSave. A
        /// failed save returns before any follow-up step.
        /// </summary>
        private void SaveDocument(bool bolPrint)
        {
            long iShowDocNo;
            long iRowLevelDataID;
            long iDocNo;
            char cRPOType;//Receive Payment Other Type

            if (_fmCurrentFormMode == FormMode.AddRecord)
            {
                //iActualDocNo - required after save
                //iRowLevelDataID - required for party adjustment
                iDocNo = SaveNewDocument(out iRowLevelDataID, out iShowDocNo, out cRPOType);

                // SaveNewDocument signals failure with an ID below 1, so nothing after this line
                // runs for an unsaved document.
                if (iDocNo < 1)
                {
                    return;
                }

                //NEW: On Successful Save, ReceiveElsePayment
                OnSuccessfulSave(iShowDocNo, iDocNo, iRowLevelDataID, bolPrint, cRPOType);

                if (_bolSingleDocMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                //ENHACEMENT-BALANCE-R1.8, T1, 10-Aug-2020
                if (_lbdmCBLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    InitCashBookLedger();
                    InitRowLedger();
                }

                //Current Balance
                DataGridView dgvLedger = rcmbCashBookLedger.DataGridsObject;
                int iIndex = DGVUtil.GetIndexOf(dgvLedger, DGVDocLevelLedger.ID, rcmbCashBookLedger.Text3);
                if (iIndex >= 0)
                {
                    rcmbCashBookLedger.Text2 = dgvLedger[DGVDocLevelLedger.Balance, iIndex].FormattedValue.ToString();
                }
                else
                {
                    rcmbCashBookLedger.Text2 = "";
                }

                UpdateAutoCompleteSources();

                //NEW
                PrepareComponentsCurrentMode();

                // After a successful add the form stays in add mode, and the number box is reset
                // to the AUTO placeholder for the next entry.
                txtDocNo.Text = "AUTO";

                tabControl.SelectTab(tbpTranDetails);
                if (_bolDateChangePrivilegeAvailable)
                {
                    dtpDocDate.Select();
                }
                else if (cmbAgent.Visible)
                {
                    cmbAgent.Select();
                }
                else
                {
                    rcmbCashBookLedger.Select();
                }
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord)
            {
                // Update mode reads the internal ID from Tag and the display number back from the
                // text box. Convert.ToInt64 drops the zero padding that SetReadModeData added, so
                // 000042 becomes 42.
                iDocNo = Convert.ToInt64(txtDocNo.Tag);
                iShowDocNo = Convert.ToInt64(txtDocNo.Text);

                //cRPOType - required for print/display voucher
                if (!SaveExistingDocument(iDocNo, iShowDocNo, out iRowLevelDataID, out cRPOType))
                {
                    return;
                }

                OnSuccessfulSave(iDocNo, iShowDocNo, iRowLevelDataID, bolPrint, cRPOType);

                if (_bolSingleDocMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                UpdateAutoCompleteSources();

                //ENHACEMENT-BALANCE-R1.8, T1, 10-Aug-2020
                if (_lbdmCBLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    InitCashBookLedger();
                    InitRowLedger();
                }

                //go back to read mode
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareComponentsCurrentMode();
                LoadDocumentByDocumentID(iDocNo, true);
                tabControl.SelectTab(tbpTranDetails);
                cmdAdd.Focus();
            }
        }

        /// <summary>
        /// Builds the confirmation message, offers party adjustment, optionally prints, and shows
        /// the message only when confirmations are enabled.
        /// </summary>
        private void OnSuccessfulSave(long iDocNo, long iShowDocNo, long iPartyAdjTranID, bool bolPrint, char cRPOType)
        {
            //NEW: Party Adjustment
            StringBuilder sbMsg = new StringBuilder("The Cash Book Document is saved");

            // Party adjustment is offered only under four conditions. The transaction ID is
            // positive, the company setting is on, some amount is still unadjusted, and at least
            // one document is available to adjust against. Both database checks share one
            // connection.
            if (iPartyAdjTranID > 0 && CachedCompanySetting.Default.CashBookEnablePartyAdjustment)
            {
                bool bolProceed = true;

                using (DBH dbh = new DBH())
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = dbh.GetConnection();

                    if (PartyAdjustment.GetUnadjustedAmount(cmd, iPartyAdjTranID) == 0)
                    {
                        bolProceed = false;
                    }
                    else if (PartyAdjustment.GetAdjustableDocumentCount(iPartyAdjTranID, cmd) < 1)
                    {
                        bolProceed = false;
                    }
                }

                if (bolProceed)
                {
                    // The adjustment dialog is created once and reused, with fresh data set before
                    // each showing.
                    if (_frmPartyAdj == null)
                    {
                        _frmPartyAdj = new PartyAdjustmentDialog();
                    }

                    _frmPartyAdj.SetPartyAdjustmentData(iPartyAdjTranID, dtpDocDate.Value, chkConfirmation.Checked);
                    if (_frmPartyAdj.ShowDialog(this) == DialogResult.OK)
                    {
                        // Adjustment details are added to the message only when something was
                        // adjusted, for example " and 2 document adjusted with total value
                        // 1500.00".
                        if (_frmPartyAdj.TotalAdjustedAmount > 0)
                        {
                            sbMsg.AppendFormat(" and \r\n{0} document adjusted with total value {1:0.00}",
                                                _frmPartyAdj.TotalDocAdjusted,
                                                _frmPartyAdj.TotalAdjustedAmount);
                        }
                    }
                }
            }

            if (bolPrint)
            {
                // 'O' marks a document whose type must be chosen, so the user picks Receive or
                // Payment. Cancelling leaves 'O', and the comparison below then prints a payment
                // voucher.
                if (cRPOType == 'O')
                {
                    List<string> lstOptions = new List<string>(2);
                    lstOptions.Add("Cash Memo against Receive");
                    lstOptions.Add("Debit Voucher against Payment");

                    using (OptionSelectionDialog frm = new OptionSelectionDialog("Select document type", lstOptions))
                    {
                        if (frm.ShowDialog(this) == DialogResult.OK)
                        {
                            if (frm.RetultOption == "Cash Memo against Receive")
                                cRPOType = 'R';
                            else
                                cRPOType = 'P';
                        }
                    }
                }

                PrintOrDisplayVoucher(iDocNo, (cRPOType == 'R'));
            }

            if (chkConfirmation.Checked)
            {
                Msg.ShowInfo(sbMsg.ToString());
            }
        }

        /// <summary>
        /// Finds the voucher type from the distinct flow values stored for the displayed document,
        /// then prints or previews it.
        /// </summary>
        private void PrintOrDisplayVoucherCurrentDoc(bool bolPreviewOnly)
        {
            long iCurrentDocNo = MyCore.GetLong(txtDocNo.Tag);
            char cDocType = 'O';//Receive Payment Other Type

            // IDs below 1 are rejected before any query runs.
            if (iCurrentDocNo < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }

            try
            {
                SqlCommand cmd = new SqlCommand("SELECT DISTINCT vFlow FROM CashBookRows WHERE iDocNo = @iDocNo;");
                cmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iCurrentDocNo;

                DataTable dt = null;
                int iRowCount;

                using (DBH dbh = new DBH())
                {
                    dt = dbh.GetInitedDataTableObject(cmd, false);
                }

                iRowCount = dt.Rows.Count;
                if (iRowCount == 0)
                {
                    Msg.ShowWarning("No record found");
                    return;
                }

                // When there are two distinct flow values, the user picks the voucher type, and
                // cancelling leaves 'O', which prints as payment. With a single value, Receive
                // gives a receipt and anything else gives a payment.
                if (iRowCount == 2)
                {
                    List<string> lstOptions = new List<string>(2);
                    lstOptions.Add("Cash Memo against Receive");
                    lstOptions.Add("Debit Voucher against Payment");

                    using (OptionSelectionDialog frm = new OptionSelectionDialog("Select document type", lstOptions))
                    {
                        if (frm.ShowDialog(this) == DialogResult.OK)
                        {
                            if (frm.RetultOption == "Cash Memo against Receive")
                                cDocType = 'R';
                            else
                                cDocType = 'P';
                        }
                    }
                }
                else
                {
                    if (dt.Rows[0][0].ToString() == "Receive")
                        cDocType = 'R';
                    else
                        cDocType = 'P';
                }

                PrintOrDisplayVoucher(iCurrentDocNo, (cDocType == 'R'), bolPreviewOnly);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbMessage.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Gets a copy count, then hands the receipt or payment template to DocumentMethods. The
        /// count either comes from a prompt that starts at the configured default or is taken
        /// straight from that default. Cancelling the prompt ends printing without a message.
        /// </summary>
        private void PrintOrDisplayVoucher(long iActualDoc, bool bolReceiveElsePayment, bool bolPreviewOnly = false)
        {
            try
            {
                int iCopyCount;

                //Copy to print starts
                if (CachedCompanySetting.Default.CashBookMemoPromptPrintCopy)
                {
                    if (_frmBillCopy == null)
                    {
                        _frmBillCopy = new NumberSelectionDialog();
                    }

                    _frmBillCopy.ResultValue = CachedCompanySetting.Default.CashBookMemoPrintCopy;
                    if (_frmBillCopy.ShowDialog(this) == DialogResult.OK)
                        iCopyCount = Convert.ToInt32(_frmBillCopy.ResultValue);
                    else
                        return;
                }
                else
                    iCopyCount = CachedCompanySetting.Default.CashBookMemoPrintCopy;//Copy to print ends

                // The working directory is set to the program path so that relative template names
                // from settings resolve there; FileInfo.FullName then gives the absolute path.
                Directory.SetCurrentDirectory(Program.Path);

                //ENHACENEMENT:R1.9:CAB/CAC, 25-Sep-2020
                FileInfo fl;
                if (bolReceiveElsePayment)
                    fl = new FileInfo(CachedCompanySetting.Default.CashBookReceiptTemplateFile);
                else
                    fl = new FileInfo(CachedCompanySetting.Default.CashBookPaymentTemplateFile);

                // Preview passes an explicit false as the last argument, while printing leaves
                // that argument at the callee's default.
                if (bolPreviewOnly)
                {
                    DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iCopyCount, fl.FullName, DocumentType.CashBook, false);
                }
                else
                {
                    DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iCopyCount, fl.FullName, DocumentType.CashBook);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sbMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbMessage.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError(ex.Message);
            }
        }
        #endregion

        #region Row Manupulation Methods

        /// <summary>
        /// Moves focus to first accesible cell on same or next row from the provided cell position in the DataGridView object.
        /// </summary>        
        /// <param name="iCurrentColIndex">Current X (Horizontal) position or Column Index</param>
        /// <param name="iCurrentRowIndex">Current Y (Vertical) position or Row Index</param>
        /// <returns>true if able to set focus else false</returns>
        private bool MoveFocusNextValidCell(int iCurrentColIndex, int iCurrentRowIndex)
        {
            try
            {
                // First scans the visible columns to the right on the current row. A ledger or
                // cost center column is accepted even when its cell is read-only.
                for (int iColIdx = iCurrentColIndex + 1; iColIdx < dgvTransaction.Columns.Count; iColIdx++)
                {
                    if (dgvTransaction.Columns[iColIdx].Visible)
                    {
                        //accept if 1.read only is false or 2.index of LedgerColumn or 3.index of CostCenterColumn
                        if (!dgvTransaction[iColIdx, iCurrentRowIndex].ReadOnly || (iColIdx == colLedger.Index) || (iColIdx == colCostCenter.Index))
                        {
                            dgvTransaction.CurrentCell = dgvTransaction[iColIdx, iCurrentRowIndex];
                            return true;
                        }
                    }
                }

                // Then scans from the first column of the next row only. If that row has no
                // accepted cell, or does not exist, the method returns false. Any exception is
                // swallowed and also reported as false.
                iCurrentRowIndex++;
                if (iCurrentRowIndex < dgvTransaction.RowCount)
                {
                    for (int di = 0; di < dgvTransaction.Columns.Count; di++)
                    {
                        if (dgvTransaction.Columns[di].Visible)
                        {
                            if (!dgvTransaction[di, iCurrentRowIndex].ReadOnly || (di == colLedger.Index) || (di == colCostCenter.Index))
                            {
                                dgvTransaction.CurrentCell = dgvTransaction[di, iCurrentRowIndex];
                                return true;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Sets whether a row's tax type cell and cheque columns can be edited, based on that row's
        /// ledger type and the header cash book ledger type.
        /// </summary>
        private void SetOptionalCellValueWithStyleBasedOnLedgerType(string sLedgerType, int iRowIndex)
        {
            DataGridViewCell cTaxType = dgvTransaction[colTaxType.Index, iRowIndex];

            //GST
            if (sLedgerType == "IGST" || sLedgerType == "CGST" || sLedgerType == "SGST" || sLedgerType == "Cess" || sLedgerType == "Input VAT" || sLedgerType == "Output VAT")
            {
                cTaxType.ReadOnly = false;

                cTaxType.Style.BackColor = cTaxType.OwningRow.InheritedStyle.BackColor;
            }
            else
            {
                //READONLY
                cTaxType.ReadOnly = true;
                cTaxType.Value = null;
                cTaxType.Style.BackColor = _theme.GridCellColorReadOnly;
            }

            // The cheque columns become editable when either the cash book ledger or the row
            // ledger is of type Bank. The loops cover every column whose index lies between
            // colChequeDate and colBank inclusive. cTaxType is reused for each of those cells.
            if (MyCore.Trim(rcmbCashBookLedger.Tag) == "Bank" || sLedgerType == "Bank")
            {
                for (int iColIndex = colChequeDate.Index; iColIndex <= colBank.Index; iColIndex++)
                {
                    cTaxType = dgvTransaction[iColIndex, iRowIndex];
                    cTaxType.ReadOnly = false;
                    cTaxType.Style.BackColor = cTaxType.OwningRow.InheritedStyle.BackColor;
                }
            }
            else
            {
                for (int iColIndex = colChequeDate.Index; iColIndex <= colBank.Index; iColIndex++)
                {
                    cTaxType = dgvTransaction[iColIndex, iRowIndex];
                    cTaxType.ReadOnly = true;
                    cTaxType.Value = null;
                    cTaxType.Style.BackColor = _theme.GridCellColorReadOnly;
                }
            }
        }

        #endregion
    }
}
