/*
 * Checks a cash book document before it is saved, switches the form between add, edit and
 * read-only states, deletes a stored document, and loads one document at a time for record
 * navigation. ValidateFormData walks the transaction grid row by row, filling in or clearing some
 * cells as it goes, and returns the document's receive/payment type through an out parameter.
 * PrepareComponentsCurrentMode reads _fmCurrentFormMode and hands read mode to
 * PrepareRecordReadingMode. NavigateRecord builds a positional query that GetDocNevigationDataSQL
 * wraps in a DOC_DATA common table expression filtered by _docMode, then passes the row it finds
 * to SetReadModeData.
 */
namespace WELMERIO.Forms.Transaction
{
    #region NameSpace

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using WELMERIO.Controls.Custom;
    using WELMERIO.Controls.Extended;
    using WELMERIO.Core.DocTran;
    using WELMERIO.Core.RUtil;
    using WELMERIO.Core.SettingProvider;
    using WELMERIO.Core.Util;
    using WELMERIO.Core.Util.Forms;
    using WELMERIO.Data.Structure;
    using WELMERIO.Shared.Assets;
    using WELMERIO.Shared.SQLClient;
    using WELMERIO.Windows.Native;

    #endregion

    public partial class CashBookDocument : FormExtended
    {
        #region Private Methods

        // Validate the Data before Save or Update
        // Checking for all data consistancy
        // Return Returns true if everything is Successfull 
        //        can be false if validation fails.
        private Boolean ValidateFormData(out Char cRPOType)
        {
            // The out parameter has to be assigned before any early return, so every failed check
            // leaves the caller with 'O'.
            cRPOType = 'O';

            Boolean bolAllowZeroNegativeValues = CachedCompanySetting.Default.CashBookAllowZeroOrNegativeValues;

            // The lock-period check runs before any header or row check, so a locked date is
            // reported first even when the grid is also invalid.
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled
                && CachedCompanySetting.Default.IsDocDateInLockPeriod(this.dtpDocDate.Value))
            {
                Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nDocument cannot be saved without a valid date");
                dtpDocDate.Select();
                return false;
            }

            // Text3 of the ledger combo holds the ledger id as text; an empty value, non-numeric
            // text such as "A/C", or "0" all fail this check.
            String sCashBookLedger = rcmbCashBookLedger.Text3.Trim();            
            Int64 iCashBookLedger = 0;
            if (sCashBookLedger.Length == 0 || 
                !Int64.TryParse(sCashBookLedger, out iCashBookLedger) || 
                iCashBookLedger <= 0)
            {
                Msg.ShowWarning("Cash Book Ledger must be selected");
                rcmbCashBookLedger.Select();
                return false;
            }

            // The grid's last row is left out of validation, so a grid that holds only one row
            // gives a count of zero and is rejected as having no entries.
            Int32 iRowsCount = dgvTransaction.RowCount - 1;

            if (iRowsCount == 0)
            {
                Msg.ShowWarning("No valid ledger entry found");
                tabControl.SelectTab(tbpTranDetails);
                dgvTransaction.Select();
                return false;
            }

            Boolean bolHasReceiveEntry = false;
            Boolean bolHasPaymentEntry = false;

            for (Int32 i = 0; i < iRowsCount; i++)
            {             
                // An empty flow cell is filled in only when the document mode allows a single
                // direction, so in that case validation writes into the grid; in the mixed mode
                // the user must choose a value.
                if (dgvTransaction.Rows[i].Cells[colFlow.Index].Value == null)
                {
                    if (_docMode == DocumentMode.ReceiptOnly)
                    {
                        dgvTransaction.Rows[i].Cells[colFlow.Index].Value = "Receive";
                    }
                    else if (_docMode == DocumentMode.PaymentOnly)
                    {
                        dgvTransaction.Rows[i].Cells[colFlow.Index].Value = "Payment";
                    }
                    else
                    {
                        Msg.ShowWarning("Valid value for Cash flow must be selected");
                        tabControl.SelectTab(tbpTranDetails);
                        dgvTransaction.Select();
                        dgvTransaction.Rows[i].Cells[colFlow.Index].Selected = true;
                        return false;
                    }
                }

                // Only the text "Receive" counts as a receipt; any other formatted value counts as
                // a payment. For example, rows Receive and Payment set both flags.
                Boolean _bolReceiveCell = dgvTransaction.Rows[i].Cells[colFlow.Index].FormattedValue.ToString() == "Receive";
                bolHasReceiveEntry |= _bolReceiveCell;
                bolHasPaymentEntry |= !_bolReceiveCell;

                // The ledger cell must hold a MyItem, and its id must differ from the header cash
                // book ledger parsed above.
                MyItem miLedger = dgvTransaction.Rows[i].Cells[colLedger.Index].Value as MyItem;
                if (miLedger == null || miLedger.MyLong == iCashBookLedger)
                {
                    Msg.ShowWarning("You must select a valid ledger other than the document level cash book ledger");
                    tabControl.SelectTab(tbpTranDetails);
                    this.dgvTransaction.Select();
                    this.dgvTransaction.Rows[i].Cells[colLedger.Index].Selected = true;
                    return false;
                }

                // The ledger's "Type" entry decides whether a tax type is required: the six listed
                // types need one, and every other type passes only with no tax type or one whose
                // MyLong is zero or less.
                String sLedgerType = miLedger.GetDicStringValue("Type");                
                MyItem miTaxType = dgvTransaction.Rows[i].Cells[colTaxType.Index].Value as MyItem;

                // ledger shall have the non null value for Tax Type
                if (sLedgerType == "IGST" || sLedgerType == "CGST" || sLedgerType == "SGST" ||
                    sLedgerType == "Cess" || sLedgerType == "Input VAT" || sLedgerType == "Output VAT")
                {
                    if (miTaxType == null)
                    {
                        Msg.ShowWarning("Tax Type must be selected for taxable ledger");
                        tabControl.SelectTab(tbpTranDetails);
                        dgvTransaction.Select();
                        dgvTransaction.Rows[i].Cells[colTaxType.Index].Selected = true;
                        return false;
                    }
                }
                // Non-taxable ledgers must have Tax Type set to Not Applicable (if selected)
                else 
                {
                    if (miTaxType != null && miTaxType.MyLong > 0)
                    {
                        Msg.ShowWarning("Tax Type could only be 'Not Applicable' for non-taxable ledger");
                        tabControl.SelectTab(tbpTranDetails);
                        this.dgvTransaction.Select();
                        this.dgvTransaction.Rows[i].Cells[colTaxType.Index].Selected = true;
                        return false;
                    }
                }

                // The amount is read from the cell's formatted text and is checked only when the
                // company setting forbids zero and negative amounts.
                if (!bolAllowZeroNegativeValues)
                {
                    if (Convert.ToDouble(dgvTransaction.Rows[i].Cells[colAmount.Index].FormattedValue) <= 0)
                    {
                        Msg.ShowWarning("Transaction amount cannot be zero or negative");
                        tabControl.SelectTab(tbpTranDetails);
                        dgvTransaction.Select();
                        dgvTransaction.Rows[i].Cells[colAmount.Index].Selected = true;
                        return false;
                    }
                }

                // The cheque date is checked only while its column is visible, and an empty cell
                // passes. The header ledger string is reused here as a scratch variable, which is
                // harmless because the ledger id was already parsed into iCashBookLedger.
                if (colChequeDate.Visible)
                {
                    sCashBookLedger = MyCore.Trim(dgvTransaction.Rows[i].Cells[colChequeDate.Index].FormattedValue);
                    DateTime dteChequeDate;
                    if (sCashBookLedger.Length > 0 && !DateTime.TryParse(sCashBookLedger, out dteChequeDate))
                    {
                        Msg.ShowWarning("Cheque date must be valid or empty");
                        tabControl.SelectTab(tbpTranDetails);
                        dgvTransaction.Select();
                        dgvTransaction.Rows[i].Cells[colChequeDate.Index].Selected = true;
                        return false;
                    }
                }

                // A cost centre picked for a ledger whose "CostCenterEnabled" flag is false is
                // cleared without a warning, so the saved row carries no cost centre.
                if (dgvTransaction.Rows[i].Cells[colCostCenter.Index].Value is MyItem && !miLedger.GetDicBoolValue("CostCenterEnabled"))
                {
                    dgvTransaction.Rows[i].Cells[colCostCenter.Index].Value = null;
                }
            }

            // The type comes from the flags gathered over all rows. For example, rows Receive and
            // Payment give 'O', rows Receive and Receive give 'R', and rows that are all Payment
            // give 'P'.
            if (bolHasReceiveEntry && bolHasPaymentEntry)
            {
                cRPOType = 'O';
            }
            else if (bolHasReceiveEntry)
            {
                cRPOType = 'R';
            }
            else
            {
                cRPOType = 'P';
            }

            return true;
        }

        // Function view and function edit both
        // call this method.
        private void PrepareComponentsCurrentMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Read mode is handed off completely; the return still passes through the finally
                // block, so the cursor is reset.
                if (_fmCurrentFormMode == FormMode.ReadRecord)
                {
                    PrepareRecordReadingMode();
                    return;
                }

                // Add mode clears the header and the grid for a new document. Edit mode, in the
                // else branch, keeps the loaded data and changes only the captions and the button
                // permissions.
                if (_fmCurrentFormMode == FormMode.AddRecord)
                {
                    // "AUTO" is shown in place of a number because the document number is not
                    // known while a new record is being added.
                    txtDocNo.Text = "AUTO";
                    lblDocIDDisplay.Text = "";

                    lblNavigation.Text = "Add Record";
                    lblTopInfo.Text = "Cash Book - New";

                    FormUtil.SetEnableVisible(false, cmdDelete);

                    lblUpdatePartyGSTIN.Visible = false;
                    DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
                    DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");

                    if (cmbAgent.Items.Count > 0)
                        cmbAgent.SelectedIndex = 0;

                    txtRemarks.Text = "";
                    dgvTransaction.Rows.Clear();

                    lblDocUID.Text = Program.CurrentUser.UserID;

                    lblNetReceiveBalance.Text = "0.00";
                    lblNetPaymentBalance.Text = "0.00";

                    FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
                }
                else
                {
                    lblNavigation.Text = "Edit Record";
                    lblTopInfo.Text = "Cash Book - Edit";
                    lblDocUID.Text = Program.CurrentUser.UserID;

                    FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdSave, cmdSavePrint);
                }

                // The same steps follow for both add and edit. Navigation, search, printing, Add
                // and Edit are hidden or disabled, and Cancel is turned on.
                lblNavigation.Visible = false;
                FormUtil.SetEnableVisible(false,
                    cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast,
                    cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview, cmdAdd, cmdEdit);

                FormUtil.SetEnableVisible(true, cmdCancel);

                // The cached debtor/creditor grid column is cleared whenever the mode changes, in
                // this method and in PrepareRecordReadingMode alike.
                _dgvcDebtorCreditorLedger = null;

                // The date can be edited only by users who hold the date-change privilege; the
                // other header controls are unlocked for everyone.
                dtpDocDate.ReadOnly = !_bolDateChangePrivilegeAvailable;

                rcmbCashBookLedger.ReadOnlyMode = false;
                cmbAgent.Enabled = true;                
                txtRemarks.ReadOnly = false;

                dgvTransaction.RowHeadersVisible = true;
                dgvTransaction.ReadOnly = false;
                dgvTransaction.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                // These three columns stay read-only even though the grid itself becomes editable,
                // so their values can only be set by code.
                colSL.ReadOnly = true;
                colLedger.ReadOnly = true;
                colCostCenter.ReadOnly = true;

                SetControlColorByFormMode(FormMode.AddRecord);
            }
            catch (Exception _eException)
            {
                // Errors are written to the event log and are not shown to the user, so a failure
                // partway through can leave the form only partly prepared.
                StringBuilder _sbMessage = new StringBuilder(_eException.Message);

                if (_eException.InnerException != null)
                {
                    _sbMessage.AppendLine();
                    _sbMessage.AppendLine(_eException.InnerException.Message);
                }

                Program.LogEvent(_sbMessage.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        //function view
        //here view means READ ONLY with no data
        //used to make all the controls dataless and readonly
        private void PrepareRecordReadingMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lblNavigation.Visible = true;
                FormUtil.SetEnableVisible(true,
                    cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview);

                lblTopInfo.Text = "Cash Book - Read";

                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                FormUtil.SetEnableVisible(false, cmdCancel);

                lblDocIDDisplay.Text = "";

                txtDocNo.Text = "";

                // The date limits are widened to their full range before the value is set, because
                // a DateTimePicker throws if its Value lies outside MinDate and MaxDate.
                dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
                dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                dtpDocDate.ReadOnly = true;

                if (cmbAgent.Items.Count > 0)
                    cmbAgent.SelectedIndex = 0;
                cmbAgent.Enabled = false;

                // These placeholder values describe an empty header; a Text3 of "0" would fail the
                // ledger check in ValidateFormData.
                rcmbCashBookLedger.Text1 = "A/C";
                rcmbCashBookLedger.Text2 = "0.00";
                rcmbCashBookLedger.Text3 = "0";
                rcmbCashBookLedger.ReadOnlyMode = true;
                txtRemarks.Text = "";
                txtRemarks.ReadOnly = true;

                // The grid is emptied, made read-only and given the read-only row colour, which
                // reverses the settings made in PrepareComponentsCurrentMode.
                dgvTransaction.RowHeadersVisible = false;
                dgvTransaction.Rows.Clear();
                dgvTransaction.ReadOnly = true;
                dgvTransaction.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

                lblDocUID.Text = "";

                lblNetReceiveBalance.Text = "0.00";
                lblNetPaymentBalance.Text = "0.00";

                _dgvcDebtorCreditorLedger = null;

                lblUpdatePartyGSTIN.Visible = false;
                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");

                FormUtil.SetEnableVisible(false, cmdSave, cmdSavePrint);

                SetControlColorByFormMode(FormMode.ReadRecord);
            }
            catch (Exception _eException)
            {
                StringBuilder _sbMessage = new StringBuilder(_eException.Message);
                if (_eException.InnerException != null)
                {
                    _sbMessage.AppendLine();
                    _sbMessage.AppendLine(_eException.InnerException.Message);
                }
                Program.LogEvent(_sbMessage.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        // return true if deletion successfull.
        private Boolean DeleteDocument(Int64 iDocNo, String sShowID)
        {
            DBH dbhDocSQL = null;
            SqlConnection conn;
            SqlCommand cmdDocData;
            SqlTransaction sqlTran = null;

            try
            {
                // A single connection and transaction carry the existence check and every delete
                // below, so the deletes are committed together or not at all.
                dbhDocSQL = new DBH(true);
                conn = dbhDocSQL.GetConnection();
                cmdDocData = conn.CreateCommand();
                sqlTran = conn.BeginTransaction();
                cmdDocData.Connection = conn;
                cmdDocData.Transaction = sqlTran;

                StringBuilder sbSQL = new StringBuilder();

                sbSQL.AppendLine("SELECT iDocNo");
                sbSQL.AppendLine("FROM CashBookDoc");
                sbSQL.AppendFormat("WHERE iDocNo = {0}; \r\n", iDocNo);

                String sSQL = sbSQL.ToString();

                cmdDocData.CommandText = sSQL;

                // If no CashBookDoc row matches, the method returns without committing; the
                // finally block then disposes the DBH.
                if (MyCore.GetLong(cmdDocData.ExecuteScalar()) < 1)
                {
                    Msg.ShowWarning("Cash Book Document Number " + sShowID + " does not exist");
                    return false;
                }

                // Ledger values, party adjustments and row data are deleted through the same
                // command and transaction before the CashBookDoc header row is deleted last.
                DeleteLedgerAccountValues(cmdDocData, iDocNo);
                                
                PartyAdjustment.DeleteWithAdjustmentPartyAdjustable(cmdDocData, iDocNo, DocumentType.CashBook.ToString());
                
                DeleteRowLevelData(cmdDocData, iDocNo);

                sSQL = "DELETE FROM CashBookDoc WHERE iDocNo = " + iDocNo + ";";
                cmdDocData.CommandText = sSQL;
                cmdDocData.ExecuteNonQuery();

                sqlTran.Commit();
                // Setting the transaction to null marks it as finished, so the catch blocks have
                // no open transaction left to roll back.
                sqlTran = null;
                return true;
            }
            catch (SqlException eSQL)
            {
                // A failure during rollback is swallowed, so the original SQL error is still
                // logged with its number and shown to the user in friendly form.
                try
                {
                    if (sqlTran != null)
                        sqlTran.Rollback();
                }
                catch
                {
                }
                sqlTran = null;

                Program.LogEvent(eSQL.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name, eSQL.Number);

                Boolean bReferenceError;
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(eSQL, out bReferenceError));
                return false;
            }
            catch (Exception eException)
            {
                try
                {
                    if (sqlTran != null)
                        sqlTran.Rollback();
                }
                catch
                {
                }
                sqlTran = null;
                // Errors that are not SQL errors show the raw exception message and are logged,
                // after the same rollback attempt.
                Msg.ShowError("Could not perform the requested operation due to following error\n\n" + eException.Message);
                Program.LogEvent("An exception of type " + eException.GetType() + " was encountered while inserting the data.\r\n" + eException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                if (dbhDocSQL != null)
                    dbhDocSQL.Dispose();
            }
        }

        // Gets the record from the database
        // and sets into the GUI.   
        // Has a parameter as Record Navigation
        //       means Next, Previous, Last, First
        //   and Do not show anything in case nothing found
        private void NavigateRecord(RecordNavigation Rec, Boolean bolShowMessageBox)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // The number of the record now shown is the starting point for the Next and
                // Previous queries.
                Int64 iCurrentShowDocID = MyCore.GetLong(this.txtDocNo.Text);
                String sSQL;
                Boolean bIssueMessageBox = false;

                // The first record's position is always 1, so SL is a constant here and not a
                // ROW_NUMBER.
                if (Rec == RecordNavigation.MoveFirst)
                {
                    sSQL = "SELECT TOP 1 *, 1 AS SL, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL FROM DOC_DATA ORDER BY iShowID";
                    bIssueMessageBox = true;
                }
                else if (Rec == RecordNavigation.MoveNext)
                {
                    // ROW_NUMBER is computed over the whole of DOC_DATA before the WHERE filter,
                    // so SL stays the record's absolute position. For example, with ids 3, 5 and 9
                    // and 5 shown, the query returns id 9 with SL 3.
                    sSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                        " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL " +
                        " FROM DOC_DATA) TT WHERE iShowID > " + iCurrentShowDocID + " ORDER BY iShowID";
                }
                else if (Rec == RecordNavigation.MovePrevious)
                {
                    // Descending order with TOP 1 picks the nearest lower id rather than the
                    // lowest one.
                    sSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                        " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL " +
                        " FROM DOC_DATA) TT WHERE iShowID < " + iCurrentShowDocID + " ORDER BY iShowID DESC";
                }
                else if (Rec == RecordNavigation.MoveNextOrLast)
                {
                    // The union holds the next record, if there is one, and the last record;
                    // ascending order with TOP 1 returns the next record when it exists and
                    // otherwise the last one. With 9 shown and 9 the highest id, only id 9 comes
                    // back.
                    sSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                        " FROM ( SELECT * FROM ( SELECT TOP 1 * FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL " +
                        " FROM DOC_DATA) NX WHERE iShowID > " + iCurrentShowDocID + " ORDER BY iShowID ) NX1 " +
                        " UNION " +
                        " SELECT * FROM ( SELECT TOP 1 *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL " +
                        " FROM DOC_DATA ORDER BY iShowID DESC ) LS " +
                        " ) TT ORDER BY iShowID";

                    bIssueMessageBox = true;
                }
                else
                {
                    // This is the fallback for any other navigation value: it returns the highest
                    // iShowID with its position.
                    sSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                        " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL " +
                        " FROM DOC_DATA) TT ORDER BY iShowID DESC";
                    bIssueMessageBox = true;
                }

                // The positional query is attached after the DOC_DATA definition, so it sees only
                // the documents allowed by the current document mode.
                sSQL = GetDocNevigationDataSQL(sSQL);

                SqlCommand cmdDocData = new SqlCommand(sSQL);
                DataTable dtDocData = null;
                using (DBH dbhDocData = new DBH(true))
                {
                    dtDocData = dbhDocData.GetInitedDataTableObject(cmdDocData, true);
                }

                // An empty result from First, NextOrLast or Last means no document matches, so the
                // display is cleared. An empty result from Next or Previous only means an edge was
                // reached, so the shown record stays.
                if (dtDocData == null || dtDocData.Rows.Count == 0)
                {
                    if (bIssueMessageBox)
                    {
                        lblNavigation.Text = "No Record Found";
                        lblDocIDDisplay.Text = "";
                        txtDocNo.Text = "";
                        txtDocNo.Tag = null;
                        FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                    }

                    if (bolShowMessageBox)
                    {
                        if (iCurrentShowDocID > 0)
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        else
                            Msg.ShowWarning("No record found to navigate");
                    }

                    return;
                }

                Int64 iNewShowID = Convert.ToInt64(dtDocData.Rows[0]["iShowID"]);

                // An unchanged id, as when NextOrLast is used on the last record, means there is
                // nothing new to load, so the form is not refilled.
                if (iCurrentShowDocID == iNewShowID)
                {
                    if (bolShowMessageBox)
                    {
                        if (iCurrentShowDocID > 0)
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        else
                            Msg.ShowWarning("No record found to navigate");
                    }

                    return;
                }

                SetReadModeData(dtDocData);

                // The label shows the position and the total within the filtered set, for example
                // "3 of 3".
                lblNavigation.Text = dtDocData.Rows[0]["SL"].ToString() + " of " + dtDocData.Rows[0]["TOTAL"].ToString();
            }
            catch (Exception _eException)
            {
                // The error is shown only when the caller asked for messages, but it is always
                // written to the log.
                if (bolShowMessageBox)
                {
                    Msg.ShowError(_eException.Message);
                }

                StringBuilder _sbMessage = new StringBuilder(_eException.Message);
                if (_eException.InnerException != null)
                {
                    _sbMessage.AppendLine();
                    _sbMessage.AppendLine(_eException.InnerException.Message);
                }
                Program.LogEvent(_sbMessage.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Returns the caller's SELECT preceded by a DOC_DATA common table expression, so the
        /// caller's query must read from DOC_DATA and form the single statement that follows the
        /// CTE.
        /// </summary>
        private String GetDocNevigationDataSQL(String sSelectQuery)
        {
            StringBuilder sbDataSQL = new StringBuilder();

            sbDataSQL.AppendLine("WITH DOC_DATA AS ");
            sbDataSQL.AppendLine("(");

            sbDataSQL.AppendLine("  SELECT CB.iDocNo,");
            sbDataSQL.AppendLine("       CB.iShowID,");
            sbDataSQL.AppendLine("       CB.dteDocDate,");
            sbDataSQL.AppendLine("       CB.iAgentID,");
            sbDataSQL.AppendLine("       CB.iCashBookLedger,");
            sbDataSQL.AppendLine("       GL.vLedgerName,");
            sbDataSQL.AppendLine("       LT.vTypeName,");
            sbDataSQL.AppendLine("       CB.vRemarks,");
            sbDataSQL.AppendLine("       CB.dPaymentTotal,");
            sbDataSQL.AppendLine("       CB.dReceiveTotal,");
            sbDataSQL.AppendLine("       CB.dAdjustableAmount,");
            sbDataSQL.AppendLine("       CB.vGSTInvoiceType,");
            sbDataSQL.AppendLine("       CB.vGSTPoS,");
            sbDataSQL.AppendLine("       CB.bolRegisteredParty,");
            sbDataSQL.AppendLine("       CB.vFilingStatus,");
            sbDataSQL.AppendLine("       CB.vUserID");
            sbDataSQL.AppendLine("  FROM CashBookDoc AS CB");
            // Because both joins are inner joins, a document whose cash book ledger or ledger type
            // has no matching row is left out of navigation, counts and positions.
            sbDataSQL.AppendLine("  INNER JOIN GLedger AS GL ON CB.iCashBookLedger = GL.iLedgerID");
            sbDataSQL.AppendLine("  INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");

            // ReceiptOnly mode keeps only documents with no payment total, and PaymentOnly mode
            // keeps only documents with no receive total; the mixed mode applies no filter.
            if (_docMode == DocumentMode.ReceiptOnly)
            {
                sbDataSQL.AppendLine("WHERE CB.dPaymentTotal = 0");
            }
            else if (_docMode == DocumentMode.PaymentOnly)
            {
                sbDataSQL.AppendLine("WHERE CB.dReceiveTotal = 0");
            }
            
            sbDataSQL.AppendLine(")");
            sbDataSQL.AppendLine(sSelectQuery);

            return sbDataSQL.ToString();
        }        

        #endregion
    }
}
