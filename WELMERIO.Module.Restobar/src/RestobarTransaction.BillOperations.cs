/*
 * Saves a new bill from the bill form and can collect its payment in a tender dialog before
 * printing or displaying it. SaveDocument validates the form into a TranDocData object, opens a
 * DBH that it attaches to that object, and saves through DocDBOperation. It then sends an SMS,
 * hands the actual document ID to PrintOrDisplayBill and resets the form for the next bill. Other
 * helpers refresh the table status grid and run the table transfer or merge dialog. Another
 * deletes the item and transaction rows of a KBOT, with optional audit rows, on a command the
 * caller supplies, and two more post a pending bill amount to a cash ledger or load a bill for
 * settlement. They share form fields such as _frmTenderAmount, _dtTenderPartyLedgerCache,
 * _restobarMode and _logHandler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.PrintSupport;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;


namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction : Core.Util.Forms.FormExtended
    {
        #region Generate Bill

        /// <summary>
        /// bolPrint is passed to ValidateFormData and picks which save button's caption, function
        /// key and image the tender dialog repeats. Printing itself depends on bolPrintRequested in
        /// the validated data. Every exit, including validation failure and a cancelled tender
        /// dialog, goes through the finally block, which closes any open DBH and sets the status
        /// back to "Ready".
        /// </summary>
        private void SaveDocument(bool bolPrint)
        {
            DBH dbh = null;
            TranDocData m_oTranDocData = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SetProgressMsg("Saving Document...", false);
                // Zero or negative values are allowed if either the terms section header's Tag
                // converts to true or the form-wide flag is set. A null Tag converts to false.
                bool bolAllowZeroOrNegativeValues = Convert.ToBoolean(lblTermsSectionHeader.Tag) || _bolAllowZeroOrNegativeValues;

                // A null result means validation rejected the form. The method returns before any
                // connection is opened.
                m_oTranDocData = ValidateFormData(bolPrint, bolAllowZeroOrNegativeValues);
                if (m_oTranDocData == null)
                {
                    return;
                }

                // The same DBH is stored on the document data that is later passed to
                // SaveNewTransactionDocument, and the finally block closes it on every path.
                dbh = new DBH("Save Document", true);
                m_oTranDocData.dbh = dbh;

                //-------------- COLLECT PAYMENT ON BILLING IN TENDER DIALOG -------------
                if (_bolBillingTenderDialogEnabled)
                {
                    // The ledger cache is loaded only on first use, because the && skips the load
                    // when a cache already exists. If loading fails, the save is abandoned without
                    // writing anything.
                    if (_dtTenderPartyLedgerCache == null && !LoadTenderDialogLedgerCache())
                    {
                        return;
                    }

                    string sSaveButtonText;
                    Keys iSaveFunctionKey;
                    Image oButtonImage;

                    // The tender dialog's save button mirrors the button that started the save:
                    // F11 and the save-and-print button's caption and image when printing, F10 and
                    // the plain save button's otherwise.
                    if (bolPrint)
                    {
                        sSaveButtonText = cmdSavePrintBillGen.Text;
                        iSaveFunctionKey = Keys.F11;
                        oButtonImage = cmdSavePrintBillGen.Image;
                    }
                    else
                    {
                        sSaveButtonText = cmdSaveBillGen.Text;
                        iSaveFunctionKey = Keys.F10;
                        oButtonImage = cmdSaveBillGen.Image;
                    }

                    // The dialog is seeded with the party ledger currently chosen in
                    // rcmbPartyLedger and the bill's net total, which it distributes over tender
                    // ledgers.
                    _frmTenderAmount.SetDialogData(_dtTenderPartyLedgerCache, rcmbPartyLedger.Text1, 
                        rcmbPartyLedger.Text2, Convert.ToInt64(rcmbPartyLedger.Text3), m_oTranDocData.dTotalNetAmount,
                        sSaveButtonText, iSaveFunctionKey, oButtonImage, _bolAllowZeroOrNegativeValues);

                    // The wait cursor is dropped while the modal dialog is open and set back to
                    // the wait cursor once it closes.
                    Cursor.Current = Cursors.Default;

                    // Only an OK result copies the ledger distribution, cash received and cash
                    // refund into the document data. Any other result leaves without saving.
                    if (DialogResult.OK == _frmTenderAmount.ShowDialog(this))
                    {
                        m_oTranDocData.lstPartyLedgerDistribution = _frmTenderAmount.PartyLedgerDistributionResult;
                        m_oTranDocData.CashReceiveOnTender = _frmTenderAmount.CashReceived;
                        m_oTranDocData.CashRefundOnTender = _frmTenderAmount.CashRefund;
                    }
                    else
                    {
                        SetProgressMsg("Ready", false);
                        return;
                    }
                }
                //------------------------------------------------------------------------

                Cursor.Current = Cursors.WaitCursor;

                //-------------- SAVING DATA IN RESPECTIVE TABLES --------------- //
                if (DocDBOperation.SaveNewTransactionDocument(m_oTranDocData))
                {
                    // The SMS receives the shown document number padded to six digits, the date as
                    // dd/MM/yyyy and the net total with two decimals. For example, document 42
                    // with a total of 1250.5 is sent as "000042" and "1250.50".
                    try
                    {
                        //---------------- SMS HANDLING SERVICE ON_SALE EVENT ------------//
                        SMSHelper.SendSMSOnSale(_logHandler, m_oTranDocData.iShowDocID.ToString("000000"), 
                            m_oTranDocData.dteDocDate.ToString("dd/MM/yyyy"), m_oTranDocData.dTotalNetAmount.ToString("0.00"),
                            m_oTranDocData.oDBNullableAdditionalPartyPhone.ToString());

                        // Printing is keyed by the actual document ID, not by the six-digit number
                        // shown to the user.
                        if (m_oTranDocData.bolPrintRequested)
                        {
                            PrintOrDisplayBill(m_oTranDocData.iActualDocID);
                        }
                    }
                    catch (Exception exAfterSave)
                    {
                        // The bill is already saved, so the form is still made ready for a new bill below.
                        Msg.ShowError(exAfterSave.Message);
                        _logHandler.LogException(exAfterSave);
                    }

                    // The confirmation box appears only when the warn checkbox on the bill tab is
                    // ticked. It uses the same six-digit number as the SMS.
                    if (chkWarnBillGenerate.Checked)
                    {
                        Msg.ShowInfo("The Document No. " + String.Format("{0:000000}", m_oTranDocData.iShowDocID) +
                            " is saved successfully");
                    }

                    // InitBillGeneratePartyLedger runs only when the ledger balance display mode
                    // is something other than NoDisplay.
                    if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                    {
                        InitBillGeneratePartyLedger();
                    }

                    // The form is reset only when SaveNewTransactionDocument returns true. On
                    // false, the entered bill stays on screen so the user can retry.
                    PrepareNewBillEntryMode(m_oTranDocData.iShowDocID);
                }
            }
            catch (Exception exp)
            {
                // The user sees only the outer message. The log also gets the inner exception's
                // message, tagged with this method's and class's names.
                Msg.ShowError(exp.Message);
                StringBuilder sbMessage = new StringBuilder(exp.Message);
                if (null != exp.InnerException)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(exp.InnerException.Message);
                }
                _logHandler.LogEvent(sbMessage.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                m_oTranDocData = null;
                if (dbh != null)
                {
                    dbh.CloseConnection();
                }

                Cursor.Current = Cursors.Default;
                SetProgressMsg("Ready", false);
            }
        }

        /// <summary>
        /// Company settings choose the output path. With draft mode off and templates on, a
        /// template voucher is printed or displayed. Otherwise a draft bill file under the
        /// application's DraftBillFormat folder is used. Holding exactly Shift+Ctrl, with no other
        /// modifier, selects display instead of a direct print.
        /// </summary>
        private void PrintOrDisplayBill(long iActualDoc)
        {
            DBH dbh = null;
            try
            {
                // Modifier keys are read once, so what counts is what the user holds when this
                // method starts, right after the save.
                Keys ModKey = Control.ModifierKeys;
                Keys DisplayModPressedKey = Keys.Shift | Keys.Control;

                if (!CachedCompanySetting.Default.DraftModeBillPrint &&
                    CachedCompanySetting.Default.UseTemplateInSaleBill)
                {
                    // FileInfo resolves a relative template path against the current directory.
                    // Setting the current directory to the startup folder first makes a relative
                    // SaleBillTempleFile point inside the application folder.
                    Directory.SetCurrentDirectory(Application.StartupPath);
                    FileInfo fiVoucherTemplate = null;

                    fiVoucherTemplate = new FileInfo(CachedCompanySetting.Default.SaleBillTempleFile);
                    // A missing template is logged with its fully resolved path so the wrong
                    // location can be seen in the log. Nothing is printed.
                    if (!fiVoucherTemplate.Exists)
                    {
                        _logHandler.LogEvent("Template file, " + fiVoucherTemplate.FullName + " does not exist", REventType.iTError, 
                            System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                        Msg.ShowError("Template file does not exist\r\n\r\nYou may need to change the default Sale bill\r\ntemplate file in the application setting");
                        return;
                    }

                    // In display mode the voucher call runs on the UI thread with its display flag
                    // true, so the user works with the shown voucher directly.
                    if (ModKey == DisplayModPressedKey)
                    {
                        DataPrinting.PrintDisplayCrystalVoucher(iActualDoc, 
                            fiVoucherTemplate.FullName, true, 1, PrinterSetting.HKCU.VoucherPrinterName, Application.ProductName + " v" + _verAssemblyVersion.ToString());
                    }
                    else
                    {
                        // A direct print runs on a new thread so the form is free for the next
                        // bill at once. Exceptions thrown on that thread do not reach this
                        // method's catch block.
                        Thread t1 = new Thread(delegate()
                        {
                            DataPrinting.PrintDisplayCrystalVoucher(iActualDoc, 
                                fiVoucherTemplate.FullName, false, 1, PrinterSetting.HKCU.VoucherPrinterName, Application.ProductName + " v" + _verAssemblyVersion.ToString());
                        });

                        // The thread name carries the document ID to tell concurrent print threads
                        // apart. The thread is a foreground thread by default, so the process
                        // waits for it before exiting.
                        t1.Name = "PrintDisplayCrystalSaleBill Restobar Doc No " + iActualDoc.ToString();
                        t1.Start();
                    }
                }
                else
                {
                    // A DBH is opened only for the draft path. The finally block closes it.
                    dbh = new DBH("Print Bill", true);

                    if (ModKey == DisplayModPressedKey)
                    {
                        // The format path is the startup folder plus DraftBillFormat plus the
                        // configured file name. For example, C:\App and Bill.txt give
                        // C:\App\DraftBillFormat\Bill.txt.
                        DataPrinting.ExecuteBillFile(iActualDoc, dbh,
                            1,
                            String.Format(@"{0}\DraftBillFormat\{1}",
                            Application.StartupPath, CachedCompanySetting.Default.DraftBillTemplateFileName));
                    }
                    else
                    {
                        DataPrinting.PrintBill(iActualDoc, dbh,
                            1,
                            String.Format(@"{0}\DraftBillFormat\{1}",
                            Application.StartupPath, CachedCompanySetting.Default.DraftBillTemplateFileName));
                    }                    
                }
            }
            catch (Exception exp)
            {
                StringBuilder sbMessage = new StringBuilder(exp.Message);
                if (null != exp.InnerException)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(exp.InnerException.Message);
                }
                _logHandler.LogEvent(sbMessage.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError(exp.Message);
            }
            finally
            {
                if (dbh != null)
                {
                    dbh.CloseConnection();
                }
            }
        }

        #endregion


        #region Table Status

        /// <summary>
        /// Disables the split container that holds the table status area and hides the period lock
        /// message.
        /// </summary>
        private void DisableFormControl()
        {
            splitTableStatusAnd2ndSplit.Enabled = false;
            lblTranPeriodLockMsg.Visible = false;
        }

        /// <summary>
        /// If the worker is still running, the call is dropped rather than queued, so the requested
        /// delay is lost. Otherwise the grid is emptied and the delay is stored on the shared
        /// parameter object before the worker starts.
        /// </summary>
        private void RefreshTableStatusGrid(int iDelayMS)
        {
            if (bgwUpdateTableStatus.IsBusy)
            {
                return;
            }

            dgvTableStatus.DataSource = null;
            _paramTableStatus.ThreadSleepMillSec = iDelayMS;
            bgwUpdateTableStatus.RunWorkerAsync();
        }

        /// <summary>
        /// Nothing happens unless a row is selected, and only the first selected row is read. The
        /// dialog is built once, with a snapshot of cmbTableRef's items taken at that time. Later
        /// calls reuse it, so tables added to the combo afterwards do not appear in it.
        /// </summary>
        private void PerformTableTransferOrMerge(bool bolPerformTransferElseMerge)
        {
            if (dgvTableStatus.RowCount == 0 || dgvTableStatus.SelectedRows.Count == 0)
            {
                return;
            }

            // The table ref is taken from the cell's formatted value, which is what the grid
            // shows, rather than its raw value.
            string sSourceRefValue = dgvTableStatus.SelectedRows[0].
                            Cells[colTableStatusTableRef.Index].FormattedValue.ToString();
            string sServicePlaceName = dgvTableStatus.SelectedRows[0].
                            Cells[colTableStatusServicePlace.Index].Value.ToString();
            long iServicePlaceID = Convert.ToInt64(dgvTableStatus.SelectedRows[0].
                            Cells[colTableStatusServicePlaceID.Index].Value);

            if (_frmTableTransfer == null)
            {
                object[] oTableList = new object[cmbTableRef.Items.Count];
                cmbTableRef.Items.CopyTo(oTableList, 0);
                _frmTableTransfer = new TableTransferDialog(oTableList, _restobarMode);
            }

            // true asks the dialog for a transfer and false for a merge.
            _frmTableTransfer.SetTableTransferMergeData(sSourceRefValue, sServicePlaceName, iServicePlaceID, bolPerformTransferElseMerge);
            // The grid is refreshed, after a 100 ms delay, only when the dialog reports OK.
            if (_frmTableTransfer.ShowDialog() == DialogResult.OK)
            {
                RefreshTableStatusGrid(100);
            }
        }
        #endregion


        #region KBOT Delete
        /// <summary>
        /// Works on a command supplied by the caller and executes it directly, so the command must
        /// already have an open connection and any transaction the caller wants. It replaces all of
        /// the command's parameters. A missing KBOT header throws before anything is deleted. The
        /// KOT header row itself is not deleted here; only its KOTItems and matching
        /// ItemTransaction rows are.
        /// </summary>
        private void DeleteKBOTNonMasterRecords(DBH dbh, long iKBOTID, SqlCommand sqlTranEnabledCmd, string sShortDeleteReason)
        {
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.Parameters.Add("@iKOTID", SqlDbType.BigInt).Value = iKBOTID;

            string sCmdSQL;
            // requested exist data validation
            StringBuilder sbCommand = new StringBuilder();
            sbCommand.AppendLine("SELECT dteKOTDate,");
            sbCommand.AppendLine(" iKOTDailySL,");
            sbCommand.AppendLine(" vTableRef,");
            sbCommand.AppendLine(" iAgentID,");
            sbCommand.AppendLine(" bolComplementary");
            sbCommand.AppendLine("FROM KOT");
            sbCommand.AppendLine("WHERE iKOTID = @iKOTID");

            sCmdSQL = sbCommand.ToString();
            sqlTranEnabledCmd.CommandText = sCmdSQL;
            // The header row supplies the table, waiter, complimentary flag, date and daily serial
            // used in the audit rows below.
            DataTable dtValidate = dbh.GetInitedDataTableObject(sqlTranEnabledCmd, false, true);
            if (dtValidate.Rows.Count == 0)
            {
                throw new Exception("The " + _sKBOTName + " is no more exist");
            }

            // Audit rows are written only when audit logging is on. They must be read and written
            // before the deletes below remove the item rows.
            if (_bolAuditLogEnabled)
            {
                //-------- FETCH ITEMS RECORDS OF KBOT TO WRITE DELETED RECORD TO AUDIT LOG ------------------//
                sbCommand.Length = 0;
                sbCommand.AppendLine("SELECT KI.iSL,");
                sbCommand.AppendLine(" KI.iItemCode,");
                sbCommand.AppendLine(" KI.dQty,");
                sbCommand.AppendLine(" KI.iUnitCode,");
                sbCommand.AppendLine(" I.iPUnitCode,");
                sbCommand.AppendLine(" I.dUnitConvFactor");
                sbCommand.AppendLine("FROM KOTItems AS KI");
                sbCommand.AppendLine("INNER JOIN Items AS I ON KI.iItemCode = I.iItemCode");
                sbCommand.AppendLine("WHERE (KI.iKOTID = @iKOTID)");
                sbCommand.AppendLine("ORDER BY KI.iSL");

                sCmdSQL = sbCommand.ToString();
                sqlTranEnabledCmd.CommandText = sCmdSQL;
                // The join with Items brings each line's primary unit and conversion factor, so
                // quantities can be converted to the primary unit.
                DataTable dtDeleteTranReading = dbh.GetInitedDataTableObject(sqlTranEnabledCmd, false, true);

                //-------- WRITE DELETED RECORD TO AUDIT LOG ------------//
                sbCommand.Length = 0;
                sbCommand.AppendLine("INSERT INTO ItemTransactionDeleted (");
                sbCommand.AppendLine(" iItemCode,");
                sbCommand.AppendLine(" iLocationID,");
                sbCommand.AppendLine(" dteTranDate,");
                sbCommand.AppendLine(" vDescription,");
                sbCommand.AppendLine(" dQtyPU,");
                sbCommand.AppendLine(" vDocType,");
                sbCommand.AppendLine(" iDocIDRef,");
                sbCommand.AppendLine(" iShowDocID,");
                sbCommand.AppendLine(" vUserID");
                sbCommand.AppendLine(" )");
                sbCommand.AppendLine("VALUES (");
                sbCommand.AppendLine(" @iItemCode,");
                sbCommand.AppendLine(" @iLocationID,");
                sbCommand.AppendLine(" @dteTranDate,");
                sbCommand.AppendLine(" @vDescription,");
                sbCommand.AppendLine(" @dQtyPU,");
                sbCommand.AppendLine(" @vDocType,");
                sbCommand.AppendLine(" @iDocIDRef,");
                sbCommand.AppendLine(" @iShowDocID,");
                sbCommand.AppendLine(" @vUserID");
                sbCommand.AppendLine(" )");

                sCmdSQL = sbCommand.ToString();
                sqlTranEnabledCmd.CommandText = sCmdSQL;

                // The insert parameters are declared once with their SQL types, and only their
                // values change per item row. @iKOTID stays in the collection during the inserts.
                sqlTranEnabledCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt);
                sqlTranEnabledCmd.Parameters.Add("@iLocationID", SqlDbType.BigInt);
                sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime);
                sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);
                sqlTranEnabledCmd.Parameters.Add("@dQtyPU", SqlDbType.Float);
                sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50);
                sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt);
                sqlTranEnabledCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt);
                sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15);

                double dQtyPU;
                // The reason text reads, for example, "Table Ref: T5; Waiter ID: 12;
                // Complementary: False; Reason: Cancelled".
                string sDeleteReasonText = String.Format("Table Ref: {0}; Waiter ID: {1}; Complementary: {2}; " +
                    "Reason: {3}", dtValidate.Rows[0]["vTableRef"], 
                    dtValidate.Rows[0]["iAgentID"], 
                    Convert.ToBoolean(dtValidate.Rows[0]["bolComplementary"]).ToString(), 
                    sShortDeleteReason);
                // The order's own date, with its time set to zero, becomes the
                // transaction date of every audit row. The delete time is not used.
                object oDBNullableKOTOrBOTDate = RUtility.GetDBNullOrDateTime(dtValidate.Rows[0]["dteKOTDate"], 
                    TimeUpdate.UpdateToZero);
                // One audit row is inserted per KBOT item line. A KBOT with no lines writes no
                // audit rows but is still deleted below.
                for (int i = 0; i < dtDeleteTranReading.Rows.Count; i++)
                {
                    sqlTranEnabledCmd.Parameters["@iItemCode"].Value = dtDeleteTranReading.Rows[i]["iItemCode"];
                    // A store location of zero or less is stored as NULL.
                    sqlTranEnabledCmd.Parameters["@iLocationID"].Value = MyCore.GetObjectIf(_iStoreLocationID > 0, 
                        _iStoreLocationID, DBNull.Value);
                    sqlTranEnabledCmd.Parameters["@dteTranDate"].Value = oDBNullableKOTOrBOTDate;
                    sqlTranEnabledCmd.Parameters["@vDescription"].Value = sDeleteReasonText;
                    // Clearing the text after the first row means only the first audit row of a
                    // KBOT carries the reason. Every later row gets an empty string, not NULL.
                    sDeleteReasonText = "";

                    // The units are compared as strings. The same unit keeps the quantity as it
                    // is. Otherwise it is multiplied by the item's conversion factor and rounded
                    // to five decimals: 3 at a factor of 0.25 gives 0.75, and 2 at 12 gives 24.
                    if (dtDeleteTranReading.Rows[i]["iUnitCode"].ToString() ==
                        dtDeleteTranReading.Rows[i]["iPUnitCode"].ToString())
                    {
                        dQtyPU = Convert.ToDouble(dtDeleteTranReading.Rows[i]["dQty"]);
                    }
                    else
                    {
                        dQtyPU = Math.Round(
                            Convert.ToDouble(dtDeleteTranReading.Rows[i]["dQty"]) *
                            Convert.ToDouble(dtDeleteTranReading.Rows[i]["dUnitConvFactor"]),
                            5);
                    }
                    sqlTranEnabledCmd.Parameters["@dQtyPU"].Value = dQtyPU;
                    sqlTranEnabledCmd.Parameters["@vDocType"].Value = _restobarMode.ToString();
                    sqlTranEnabledCmd.Parameters["@iDocIDRef"].Value = iKBOTID;
                    // The daily serial of the KBOT becomes the shown document ID of every audit
                    // row.
                    sqlTranEnabledCmd.Parameters["@iShowDocID"].Value = dtValidate.Rows[0]["iKOTDailySL"];
                    // The Administrator user is stored as NULL. Any other user ID is stored as is.
                    sqlTranEnabledCmd.Parameters["@vUserID"].Value = MyCore.GetObjectIf(_upCurrentUser.UserID != "Administrator",
                        _upCurrentUser.UserID, DBNull.Value);
                    sqlTranEnabledCmd.ExecuteNonQuery();
                }

                // The parameters are reset to just @iKOTID so the delete statements below start
                // from the same parameter set as the path without audit logging.
                sqlTranEnabledCmd.Parameters.Clear();
                sqlTranEnabledCmd.Parameters.Add("@iKOTID", SqlDbType.BigInt).Value = iKBOTID;
            }


            // -------- NOW, FINALLY DELETE TRANSACTION RECORD FROM NON MASTER TABLE/FIELD -------//
            sCmdSQL = "DELETE FROM KOTItems WHERE iKOTID = @iKOTID";
            sqlTranEnabledCmd.CommandText = sCmdSQL;
            sqlTranEnabledCmd.ExecuteNonQuery();

            // ItemTransaction rows are matched by this KBOT's ID and the mode name, the same
            // string the audit rows store as vDocType.
            sCmdSQL = "DELETE FROM ItemTransaction WHERE iDocIDRef = @iKOTID AND vDocType = @vDocType";
            sqlTranEnabledCmd.CommandText = sCmdSQL;
            sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = _restobarMode.ToString();            
            sqlTranEnabledCmd.ExecuteNonQuery();           
        }
        #endregion


        #region Bill Settlement
        /// <summary>
        /// The posting date follows the active tab: the bill date on the bill tab, the KBOT date on
        /// the KBOT tab, and otherwise today's valid date in the current financial year. On the
        /// first two tabs the matching warn checkbox also decides whether the success box appears.
        /// Returns true only after the postings are committed. Every refusal, cancel or error
        /// returns false.
        /// </summary>
        private bool ReceivePaymentAgainstBill(string sBillDisplayNo, long iBillID)
        {
            bool bolShowMessage = true;
            DateTime dDate;
            string sDateBasedOn;
            if (tabControl.SelectedTab == tbpBillGen)
            {
                dDate = dtpBillGenDate.Value;
                sDateBasedOn = "Bill";
                bolShowMessage = chkWarnBillGenerate.Checked;
            }
            else if (tabControl.SelectedTab == tbpKBOTEntry)
            {
                dDate = dtpKBOTDate.Value;
                sDateBasedOn = _sKBOTName;
                bolShowMessage = chkWarnKBOTEntry.Checked;
            }
            else
            {
                dDate = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                sDateBasedOn = "Current";
            }

            // The lock check runs before any connection is opened, and it also reveals the lock
            // label on the form.
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                CachedCompanySetting.Default.IsDocDateInLockPeriod(dDate))
            {
                lblTranPeriodLockMsg.Visible = true;
                Msg.ShowWarning("Transaction Period Locked\r\n\r\nNew cash transaction based on " + sDateBasedOn + " date cannot be posted");
                return false;
            }

            DBH dbh = null;
            SqlConnection sqlConnForTransaction;
            SqlCommand sqlTransCmd;
            SqlTransaction sqlTransRef = null;
            try
            {
                dbh = new DBH("Receive Payment", true);

                string sCmdSQL;
                StringBuilder sbCommand = new StringBuilder();
                // Without the tender dialog the user must confirm. sbCommand and sCmdSQL hold the
                // question text here and are reused for SQL afterwards. Cancel or No both return
                // false.
                if (_bolFinalSettlementTenderDialogEnabled == false)
                {
                    // dialog box to ask for collect payment
                    sbCommand.Length = 0;
                    sbCommand.AppendLine("Are you sure to receive pending amount against the");
                    sbCommand.Append("Bill No. ");
                    sbCommand.Append(sBillDisplayNo);
                    sbCommand.Append(" based on ");
                    sbCommand.Append(sDateBasedOn);
                    sbCommand.Append(" date, ");
                    sbCommand.Append(dDate.ToString("dd/MM/yyyy"));
                    sbCommand.AppendLine("?");
                    sCmdSQL = sbCommand.ToString();

                    if (Msg.AskQuestion(sCmdSQL, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) !=
                    DialogResult.Yes)
                    {
                        return false;
                    }
                }

                Cursor.Current = Cursors.WaitCursor;

                // Validate is pending amount with bill
                sbCommand.Length = 0;
                // The due amount is the unadjusted amount from PartyAdjustable when a Sale row
                // exists, else the bill's net balance. Only bills on Sundry Debtors or Sundry
                // Creditors ledgers match, so a bill on a cash ledger returns no row.
                sbCommand.AppendLine("SELECT SB.iDRLedgerID,");
                sbCommand.AppendLine("       ISNULL(PA.dUnAdjAmount, SB.dNetBalance) AS dDueAmount");
                sbCommand.AppendLine("FROM SaleBill AS SB");
                sbCommand.AppendLine("INNER JOIN GLedger AS PL ON SB.iDRLedgerID = PL.iLedgerID");
                sbCommand.AppendLine("INNER JOIN LedgerType AS LT ON PL.iLedgerTypeID = LT.iLedgerTypeID");
                sbCommand.AppendLine("LEFT OUTER JOIN PartyAdjustable AS PA ON SB.iDocNo = PA.iDocSrcID AND PA.vDocType = N'Sale'");
                sbCommand.AppendLine("WHERE (LT.vLedgerNature = N'Sundry Debtors' OR LT.vLedgerNature = N'Sundry Creditors')");
                sbCommand.AppendFormat("  AND (SB.iDocNo = {0}); \r\n", iBillID);

                sCmdSQL = sbCommand.ToString();

                DataTable dtBill = dbh.GetInitedDataTableObject(sCmdSQL, true);

                if (dtBill.Rows.Count == 0)
                {
                    Msg.ShowWarning("The bill seems to be already adjusted");
                    return false;
                }

                double dDueAmount = Convert.ToDouble(dtBill.Rows[0]["dDueAmount"]);

                // A due amount of zero or less is treated as already adjusted.
                if (dDueAmount <= 0)
                {
                    Msg.ShowWarning("The bill is already adjusted");
                    return false;
                }

                long iPartyLedger = Convert.ToInt64(dtBill.Rows[0]["iDRLedgerID"]);

                //-------------- COLLECT PAYMENT ON BILLING IN TENDER DIALOG -------------
                if (_bolFinalSettlementTenderDialogEnabled)
                {
                    if (_dtTenderPartyLedgerCache == null && !LoadTenderDialogLedgerCache())
                    {
                        return false;
                    }

                    string sSaveButtonText = "&Save [F10]";
                    Keys iSaveFunctionKey = Keys.F10;
                    Image oButtonImage = cmdSaveBillGen.Image;

                    // The dialog starts from the default cash ledger and the full due amount, with
                    // zero or negative values disallowed.
                    _frmTenderAmount.SetDialogData(_dtTenderPartyLedgerCache, "Default Cash Ledger", "Cash", _iDefaultCashLedgerID,
                        dDueAmount, sSaveButtonText, iSaveFunctionKey, oButtonImage, false);

                    // Cancelling, or accepting with no ledger lines, returns before any
                    // transaction is begun.
                    if (DialogResult.OK != _frmTenderAmount.ShowDialog(this) ||
                        _frmTenderAmount.PartyLedgerDistributionResult.Count == 0)
                    {
                        return false;
                    }

                    Cursor.Current = Cursors.Default;

                    List<PartyTenderLedgerData> lstLedgerDist = _frmTenderAmount.PartyLedgerDistributionResult;
                    sqlConnForTransaction = dbh.GetConnection();
                    sqlTransCmd = sqlConnForTransaction.CreateCommand();
                    // All postings share one transaction on the DBH connection, so a failure in
                    // any of them rolls back every posting.
                    sqlTransRef = sqlConnForTransaction.BeginTransaction();
                    sqlTransCmd.Connection = sqlConnForTransaction;
                    sqlTransCmd.Transaction = sqlTransRef;
                    // One tender ledger is described as full payment and several as partial. The
                    // same text is passed as both narration arguments of each posting.
                    if (lstLedgerDist.Count == 1)
                    {
                        sCmdSQL = "Final amount received in full against the bill through " +
                                _restobarMode.ToString() + " transaction";
                    }
                    else
                    {
                        sCmdSQL = "Partial amount received against the bill through " + _restobarMode.ToString() +
                            " transaction";
                    }

                    // Each tender ledger gets its own cash receipt for its share, adjusted against
                    // the party ledger of the bill.
                    foreach (PartyTenderLedgerData pTenderLedger in lstLedgerDist)
                    {
                        DocDBOperation.SaveCashReceiveAgainstSaleWithPartyAdjustment(sqlTransCmd,
                            dDate, iBillID, pTenderLedger.LedgerID, iPartyLedger,
                            pTenderLedger.Amount, sCmdSQL, sCmdSQL, _upCurrentUser.UserID);
                    }
                }
                //------------------------------------------------------------------------
                else
                {
                    // Without the dialog, a single receipt of the whole due amount goes to the
                    // default cash ledger.
                    sqlConnForTransaction = dbh.GetConnection();
                    sqlTransCmd = sqlConnForTransaction.CreateCommand();
                    sqlTransRef = sqlConnForTransaction.BeginTransaction();
                    sqlTransCmd.Connection = sqlConnForTransaction;
                    sqlTransCmd.Transaction = sqlTransRef;
                    sCmdSQL = "Final amount received in full against the bill through " + _restobarMode.ToString() +
                        " transaction";

                    DocDBOperation.SaveCashReceiveAgainstSaleWithPartyAdjustment(sqlTransCmd,
                        dDate, iBillID, _iDefaultCashLedgerID, iPartyLedger,
                        dDueAmount, sCmdSQL, sCmdSQL, _upCurrentUser.UserID);
                }

                // The reference is cleared after commit so the catch block never tries to roll
                // back a committed transaction.
                sqlTransRef.Commit();
                sqlTransRef = null;

                if (bolShowMessage)
                {
                    Msg.ShowInfo("Successfully posted Cash Book transaction\r\nagainst the pending amount of the bill");
                }

                return true;
            }
            catch (Exception exp)
            {
                // Any error from the rollback is swallowed so that the original exception's
                // message is the one shown and logged.
                try
                {
                    //attempt to roll back the transaction 
                    if (sqlTransRef != null)
                    {
                        sqlTransRef.Rollback();
                    }                    
                }
                catch
                {
                }

                sqlTransRef = null;
                Msg.ShowError(exp.Message);
                StringBuilder sbMessage = new StringBuilder(exp.Message);
                if (null != exp.InnerException)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(exp.InnerException.Message);
                }
                _logHandler.LogEvent(sbMessage.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                if (dbh != null)
                {
                    dbh.CloseConnection();
                }

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Show numbers below 1 are rejected before the form is touched. For any other number,
        /// CancelSettlementEntryMode runs before the lookup, so the settlement area is cleared even
        /// when the bill is then refused. The checks, in order, are: the bill exists, its date is
        /// not locked, its party ledger is not a cash or bank ledger, it has no partial
        /// adjustments, and it has a linked KBOT.
        /// </summary>
        private bool LoadBillForSettlement(long iBillShowID)
        {
            if (iBillShowID < 1)
            {
                return false;
            }

            DBH dbh = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                CancelSettlementEntryMode();

                string sCmdSQL;
                string sBillShowID = iBillShowID.ToString("000000");
                dbh = new DBH("Bill Settlement Load", true);

                // Bill Data
                StringBuilder sbCommand = new StringBuilder();
                sbCommand.AppendLine("SELECT SB.iDocNo,");
                sbCommand.AppendLine("       SB.iShowID,");
                sbCommand.AppendLine("       SB.dteDocDate,");
                sbCommand.AppendLine("       SB.iDRLedgerID,");
                sbCommand.AppendLine("       PL.vLedgerName AS vPartyLedger,");
                sbCommand.AppendLine("       PT.vLedgerNature,");
                sbCommand.AppendLine("       AL.vLedgerName AS vAgentLedger,");
                sbCommand.AppendLine("       SB.dDiscountTotal,");
                sbCommand.AppendLine("       SB.dTaxTotal,");
                sbCommand.AppendLine("       SB.dTermTotal,");
                sbCommand.AppendLine("       SB.dNetBalance,");
                sbCommand.AppendLine("       SB.vUserID");
                sbCommand.AppendLine("FROM SaleBill AS SB");
                sbCommand.AppendLine("     INNER JOIN GLedger AS PL ON SB.iDRLedgerID = PL.iLedgerID");
                sbCommand.AppendLine("     INNER JOIN LedgerType AS PT ON PL.iLedgerTypeID = PT.iLedgerTypeID");
                sbCommand.AppendLine("     LEFT OUTER JOIN GLedger AS AL ON SB.iAgentID = AL.iLedgerID");
                // The bill is found by its shown number. If several rows match, only the first is
                // used.
                sbCommand.AppendFormat("WHERE(SB.iShowID = {0}); \r\n", iBillShowID);
                sCmdSQL = sbCommand.ToString();

                DataTable dtBill = dbh.GetInitedDataTableObject(sCmdSQL, true);
                if (dtBill.Rows.Count == 0)
                {
                    Msg.ShowWarning("No bill found against the no. " + sBillShowID);
                    return false;
                }

                DateTime dBillDate = Convert.ToDateTime(dtBill.Rows[0]["dteDocDate"]);
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                    CachedCompanySetting.Default.IsDocDateInLockPeriod(dBillDate))
                {
                    Msg.ShowWarning("Transaction Period Locked\r\nBill cannot be settled");
                    return false;
                }

                // A bill charged to a Cash in Hand or Cash at Bank ledger counts as already
                // settled. sCmdSQL briefly holds the ledger nature here.
                sCmdSQL = dtBill.Rows[0]["vLedgerNature"].ToString();
                if (sCmdSQL == "Cash in Hand" || sCmdSQL == "Cash at Bank")
                {
                    Msg.ShowWarning("The bill no. " + sBillShowID + " is already settled");
                    return false;
                }

                // Validate is pending amount with against bill
                long iActualDocNo = MyCore.GetLong(dtBill.Rows[0]["iDocNo"]);
                sbCommand.Length = 0;
                sbCommand.AppendLine("SELECT *");
                sbCommand.AppendLine("FROM PartyAdjustable");
                // Any Sale row whose unadjusted amount differs from its party amount means part of
                // the bill was already adjusted. For example, a party amount of 500 with 200
                // unadjusted is refused. A bill with no such row passes.
                sbCommand.AppendFormat("WHERE iDocSrcID = {0} \r\n", iActualDocNo);
                sbCommand.AppendLine("  AND vDocType = N'Sale'");
                sbCommand.AppendLine("  AND dUnAdjAmount <> dPartyAmount;");

                sCmdSQL = sbCommand.ToString();
                if (dbh.IsTupleExist(sCmdSQL))
                {
                    Msg.ShowWarning("The bill No. " + sBillShowID + " has adjustment records " +
                        "\r\nit cannot be settled here. You may use '" + this.tsmiRSBReceivePaymentAgainstBill.Text + "' option or Cash book for the settlement");
                    return false;
                }

                // Table and Waiter
                sbCommand.Length = 0;
                // TOP 1 without ORDER BY means that when several KBOTs belong to one bill, which
                // table and place are shown is not fixed.
                sbCommand.AppendLine("SELECT TOP 1 KOT.vTableRef,");
                sbCommand.AppendLine("             SP.vPlace");
                sbCommand.AppendLine("FROM KOT");
                sbCommand.AppendLine("     INNER JOIN ServicePlace AS SP ON KOT.iServicePlaceID = SP.iID");
                sbCommand.AppendFormat("WHERE(KOT.iSaleDocID = {0}); \r\n", iActualDocNo);

                sCmdSQL = sbCommand.ToString();
                DataTable dtOtherDetail = dbh.GetInitedDataTableObject(sCmdSQL, true);
                if (dtOtherDetail.Rows.Count == 0)
                {
                    Msg.ShowWarning("No restobar information found against the bill no. " + sBillShowID);
                    return false;
                }

                // Loading Recovered Values
                this.lblBillNoValue.Text = iBillShowID.ToString("000000");
                this.lblPartyLedgerValue.Text = dtBill.Rows[0]["vPartyLedger"].ToString();
                this.lblPartyLedgerValue.Tag = dtBill.Rows[0]["iDRLedgerID"].ToString();
                this.lblBillWaiterValue.Text = dtBill.Rows[0]["vAgentLedger"].ToString();
                this.lblBillTaxValue.Text = Convert.ToDouble(dtBill.Rows[0]["dTaxTotal"]).ToString("0.00");
                this.lblBillDateValue.Text = Convert.ToDateTime(dtBill.Rows[0]["dteDocDate"]).ToString("dd/MM/yyyy hh:mm tt");
                this.lblServiceAtValue.Text = dtOtherDetail.Rows[0]["vPlace"].ToString();
                this.lblBillTableValue.Text = dtOtherDetail.Rows[0]["vTableRef"].ToString();
                this.lblBillTermValue.Text = Convert.ToDouble(dtBill.Rows[0]["dTermTotal"]).ToString("0.00");
                this.lblBillIDValue.Text = dtBill.Rows[0]["iDocNo"].ToString();
                this.lblBillUserValue.Text = dtBill.Rows[0]["vUserID"].ToString();
                this.lblBillDiscValue.Text = Convert.ToDouble(dtBill.Rows[0]["dDiscountTotal"]).ToString("0.00");
                this.lblBillNetValue.Text = Convert.ToDouble(dtBill.Rows[0]["dNetBalance"]).ToString("0.00");
                // Settlement starts with the whole net amount in cash and zero for bank, gift card
                // and on-account. The on-account ledger defaults to the bill's party ledger, with
                // its ID in Text3.
                this.numSMAmountCash.Text = this.lblBillNetValue.Text;
                this.numSMAmountBank.Text = "0.00";
                this.numSMAmountGiftCard.Text = "0.00";
                this.numSMAmountOnAc.Text = "0.00";
                this.rcmbSMLedgerOnAc.Text1 = dtBill.Rows[0]["vPartyLedger"].ToString();
                this.rcmbSMLedgerOnAc.Text2 = "";
                this.rcmbSMLedgerOnAc.Text3 = dtBill.Rows[0]["iDRLedgerID"].ToString();

                return true;
            }
            catch (Exception exp)
            {
                Msg.ShowError(exp.Message);
                StringBuilder sbMessage = new StringBuilder(exp.Message);
                if (null != exp.InnerException)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(exp.InnerException.Message);
                }
                _logHandler.LogEvent(sbMessage.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                if (dbh != null)
                {
                    dbh.CloseConnection();
                }

                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
    }
}
