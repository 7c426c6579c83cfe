/*
 * Drives the read side and command buttons of the credit note voucher form. It steps through saved
 * documents, loads one into the header controls and the transaction grid, and switches between
 * add, edit and read modes. Navigation builds a one-row query over a common table of credit note
 * headers joined to their party ledger, keyed on the show ID currently in txtDocNo, and hands the
 * row to SetReadModeData, which also pulls the line rows. The internal document number is kept in
 * txtDocNo.Tag and is what print, delete, edit checks and cancel read back. The grid cell-enter
 * handler overlays ledger and HSN pickers on the current cell and opens the tax dialog, whose data
 * lives in each tax cell's Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using System.Text;
using System.Drawing;

using WELMERIO.Data.Structure;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;

using ClosedXML.Excel;
using Microsoft.Win32;
using WELMERIO.Shared.SQLClient;
using WELMERIO.SQL.Script;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Core.SettingProvider;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace WELMERIO.Forms.Transaction
{
    public partial class CreditNoteVoucher : WELMERIO.Core.Util.Forms.FormExtended
    {
        #region Private Methods
        /// <summary>
        /// Loads the neighbouring document in direction Rec, relative to the show ID in txtDocNo,
        /// and shows its position as "n of total". When bolShowMessageBox is false, empty results,
        /// edges and errors pass silently apart from the error log.
        /// </summary>
        private void NavigateRecord(WELMERIO.Data.Structure.RecordNavigation Rec, bool bolShowMessageBox)
        {
            string strDocNavigationSQL;
            long lngIDToCompare, lngTotal;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // If the text is empty or not a number, the comparison ID becomes 0. MoveNext then
                // lands on the lowest show ID above 0, and MovePrevious finds nothing.
                long.TryParse(txtDocNo.Text, out lngIDToCompare);

                // Set only for directions whose empty result can only mean that no documents exist
                // at all. An empty Next or Previous just means the current record is already at
                // that edge, so the shown record is left alone.
                bool isTotalCountSelect = false;
                switch (Rec)
                {
                    case WELMERIO.Data.Structure.RecordNavigation.MoveFirst:
                        // The first row is by definition position 1, so SL is a literal here
                        // instead of a ROW_NUMBER.
                        strDocNavigationSQL = "SELECT TOP 1 *, 1 AS SL, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL FROM DOC_DATA ORDER BY iShowID";
                        isTotalCountSelect = true;
                        break;
                    case WELMERIO.Data.Structure.RecordNavigation.MoveNext:
                        // SL is ranked over the whole set before the WHERE filter, so it stays the
                        // absolute position; with show IDs 3, 5, 9 and 5 current, this returns 9
                        // with SL 3.
                        strDocNavigationSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL "
                                                + " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT WHERE iShowID > " + lngIDToCompare.ToString() + " ORDER BY iShowID";
                        break;
                    case WELMERIO.Data.Structure.RecordNavigation.MovePrevious:
                        // Sorting descending before TOP 1 picks the closest lower show ID, not the
                        // lowest one.
                        strDocNavigationSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL "
                                                + " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT WHERE iShowID < " + lngIDToCompare.ToString() + " ORDER BY iShowID DESC";
                        break;
                    case WELMERIO.Data.Structure.RecordNavigation.MoveNextOrLast:
                        // Unions the next record after the current ID with the last record and
                        // keeps the lower of the two, so it yields the next record when one exists
                        // and otherwise the last. With show IDs 3, 5, 9 remaining after 7 was
                        // deleted and 7 still in txtDocNo, it returns 9; after deleting 9 from 3,
                        // 5, 9 it returns 5.
                        strDocNavigationSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL "
                                                + " FROM ( SELECT * FROM ( SELECT TOP 1 * FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) NX WHERE iShowID > " + lngIDToCompare.ToString() + " ORDER BY iShowID ) NX1"
                                                + " UNION SELECT * FROM ( SELECT TOP 1 *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA ORDER BY iShowID DESC ) LS ) TT ORDER BY iShowID";
                        isTotalCountSelect = true;
                        break;
                    // Reached by MoveLast and any other value; it returns the highest show ID with
                    // its rank, which equals the total.
                    default:
                        strDocNavigationSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL "
                                                + " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT ORDER BY iShowID DESC";
                        isTotalCountSelect = true;
                        break;
                }

                // Prefixes the DOC_DATA common table expression, which every query above selects
                // from.
                strDocNavigationSQL = GetDocNevigationDataSQL(strDocNavigationSQL);

                SqlCommand cmd = new SqlCommand(strDocNavigationSQL);
                cmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = lngIDToCompare;

                DataTable dtDocLevelNavigationData = null;

                using (DBH dbOps = new DBH(true))
                    dtDocLevelNavigationData = dbOps.GetInitedDataTableObject(cmd, true);

                // A null table and a table with zero rows are treated alike.
                if (dtDocLevelNavigationData == null || dtDocLevelNavigationData.Rows.Count == 0)
                {
                    // Clears the display and hides edit and delete only when the table itself is
                    // empty, leaving no document to act on.
                    if (isTotalCountSelect)
                    {
                        lblNavigation.Text = "No Record Found";
                        lblDocIDDisplay.Text = "";
                        txtDocNo.Text = "";
                        txtDocNo.Tag = null;

                        FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                    }

                    if (bolShowMessageBox)
                        Msg.ShowWarning("No record found to navigate");

                    return;
                }
                else
                    lngTotal = Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iShowID"]);

                // Equal IDs mean the query returned the record already on screen, for example
                // MoveFirst while the first record is shown, or MoveNextOrLast while the last is
                // shown, so nothing is reloaded. A current ID of 0 means nothing was loaded, hence
                // the different wording.
                if (lngIDToCompare == lngTotal)
                {
                    if (bolShowMessageBox)
                    {
                        if (lngIDToCompare > 0)
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        else
                            Msg.ShowWarning("No record found to navigate");
                    }

                    return;
                }

                SetReadModeData(dtDocLevelNavigationData);

                // SL and TOTAL both come from DOC_DATA, so a document at show ID 5 among 3, 5, 9
                // reads "2 of 3".
                lblNavigation.Text = dtDocLevelNavigationData.Rows[0]["SL"].ToString() + " of " + dtDocLevelNavigationData.Rows[0]["TOTAL"].ToString();

            }
            catch (Exception ex)
            {
                // Errors are shown only when messages are requested, but they are always logged,
                // with the inner exception's message on its own line when there is one.
                if (bolShowMessageBox)
                    Msg.ShowError(ex.Message);

                StringBuilder sbErrorMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbErrorMessage.AppendLine();
                    sbErrorMessage.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbErrorMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs on every exit, including the early returns above, so the wait cursor never
                // stays on.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Wraps sSelectQuery in a WITH clause that defines DOC_DATA as the credit note headers
        /// with their party ledger name. Because of the inner join, a header whose party ledger has
        /// no GLedger row is left out of navigation and of the counts.
        /// </summary>
        private string GetDocNevigationDataSQL(string sSelectQuery)
        {
            StringBuilder sbSQLQuery = new StringBuilder();
            sbSQLQuery.AppendLine("WITH DOC_DATA AS ");
            sbSQLQuery.AppendLine("(");
            sbSQLQuery.AppendLine("SELECT DL.iDocNo,");
            sbSQLQuery.AppendLine("       DL.iShowID,");
            sbSQLQuery.AppendLine("       DL.dteDocDate,");
            sbSQLQuery.AppendLine("       DL.vRefNo,");
            sbSQLQuery.AppendLine("       DL.dteRefDate,");
            sbSQLQuery.AppendLine("       DL.iAgentID,");
            sbSQLQuery.AppendLine("       DL.vGSTInvoiceType,");
            sbSQLQuery.AppendLine("       DL.vGSTPoS,");
            sbSQLQuery.AppendLine("       DL.bolRegisteredParty,");
            sbSQLQuery.AppendLine("       DL.iPartyLedgerID,");
            sbSQLQuery.AppendLine("       GL.vLedgerName,");
            sbSQLQuery.AppendLine("       DL.iRefInvoiceType,");
            sbSQLQuery.AppendLine("       DL.vRefDocNo,");
            sbSQLQuery.AppendLine("       DL.dteRefDocDate,");
            sbSQLQuery.AppendLine("       DL.iReasonCode,");
            sbSQLQuery.AppendLine("       DL.vRemarks,");
            sbSQLQuery.AppendLine("       DL.vUserID,");
            sbSQLQuery.AppendLine("       DL.dTaxTotal,");
            sbSQLQuery.AppendLine("       DL.dDocTotal");
            sbSQLQuery.AppendLine("FROM CreditNoteDoc AS DL");
            sbSQLQuery.AppendLine("INNER JOIN GLedger AS GL ON ");
            sbSQLQuery.AppendLine("DL.iPartyLedgerID = GL.iLedgerID");
            sbSQLQuery.AppendLine(")");
            sbSQLQuery.AppendLine(sSelectQuery);

            return sbSQLQuery.ToString();
        }

        /// <summary>
        /// Fills the read-only view from the first row of a navigation result, then loads that
        /// document's line rows into the grid. It expects the column names produced by
        /// GetDocNevigationDataSQL.
        /// </summary>
        private void SetReadModeData(DataTable dtDocLevelNavigationData)
        {
            string strTemp;
            int i;

            long lngDocNo = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iDocNo"]);

            // Tag keeps the internal document number that print, edit, delete and cancel read
            // back; the text box shows only the show ID.
            txtDocNo.Tag = lngDocNo;
            lblDocIDDisplay.Text = "ID: " + lngDocNo;

            // A document dated inside a locked transaction period can't be edited or deleted,
            // whatever the user's privileges. Outside a locked period, each button follows its own
            // privilege flag.
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString())))
            {
                lblTranPeriodLockMsg.Visible = true;
                FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
            }
            else
            {
                lblTranPeriodLockMsg.Visible = false;
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
            }

            DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, dtDocLevelNavigationData.Rows[0]["vGSTInvoiceType"].ToString());
            DocumentMethods.SetGSTPoSText(lblPointOfSupply, dtDocLevelNavigationData.Rows[0]["vGSTPoS"].ToString());

            // The show ID is padded to six digits, so 42 displays as 000042; long.TryParse in
            // NavigateRecord reads the padded text back as 42.
            txtDocNo.Text = String.Format("{0:000000}", Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iShowID"]));
            dtpDocDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString());
            txtRefNo.Text = dtDocLevelNavigationData.Rows[0]["vRefNo"].ToString();
            dtpRefDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteRefDate"].ToString());

            long lngAgentID = MyCore.GetInt(dtDocLevelNavigationData.Rows[0]["iAgentID"]);
            // The agent is selected only when it is present in the combo; otherwise the previous
            // selection stays.
            i = MyItem.GetIndexOf(cmbAgent, lngAgentID);

            if (cmbAgent.Items.Count > 0 && i >= 0)
                cmbAgent.SelectedIndex = i;

            strTemp = dtDocLevelNavigationData.Rows[0]["iPartyLedgerID"].ToString().Trim();
            // Text3 carries the ledger ID and Text1 its name; Text2 is blanked so nothing is left
            // over from a previous document.
            rcmbPartyLedger.Text3 = strTemp;
            strTemp = dtDocLevelNavigationData.Rows[0]["vLedgerName"].ToString().Trim();
            rcmbPartyLedger.Text1 = strTemp;
            rcmbPartyLedger.Text2 = "";

            // The stored invoice reference type is used directly as the list index, so the combo
            // items must be in code order starting at 0.
            cmbInvoiceRefType.SelectedIndex = MyCore.GetInt(dtDocLevelNavigationData.Rows[0]["iRefInvoiceType"]);

            vcmbOriginalInvoiceRef.Text = dtDocLevelNavigationData.Rows[0]["vRefDocNo"].ToString();
            dtpOriginalInvoiceRefDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteRefDocDate"].ToString());
            // Reason codes start at 1 while list indexes start at 0, so code 1 selects the first
            // item.
            cmbReason.SelectedIndex = MyCore.GetInt(dtDocLevelNavigationData.Rows[0]["iReasonCode"]) - 1;

            txtRemarks.Text = dtDocLevelNavigationData.Rows[0]["vRemarks"].ToString();
            lblTaxTotalAmount.Text = String.Format("{0:0.00}", Convert.ToDouble(dtDocLevelNavigationData.Rows[0]["dTaxTotal"]));
            lblNetTotalAmount.Text = String.Format("{0:0.00}", Convert.ToDouble(dtDocLevelNavigationData.Rows[0]["dDocTotal"]));
            strTemp = dtDocLevelNavigationData.Rows[0]["vUserID"].ToString().Trim();
            // A blank user ID is displayed as Administrator.
            lblDocUID.Text = (strTemp.Length > 0) ? strTemp : "Administrator";

            // Clear Details Table
            dgvTransaction.Rows.Clear();

            // Set Item Data
            StringBuilder sbSQLQuery = new StringBuilder();
            sbSQLQuery.AppendLine("SELECT RW.iSL,");
            sbSQLQuery.AppendLine("       RW.iLedgerID,");
            sbSQLQuery.AppendLine("       GL.vLedgerName,");
            sbSQLQuery.AppendLine("       RW.vHSNCode,");
            sbSQLQuery.AppendLine("       RW.dAmount,");
            sbSQLQuery.AppendLine("       RW.dTaxTotal,");
            sbSQLQuery.AppendLine("       RW.dNetTotal,");
            sbSQLQuery.AppendLine("       RW.vDescription");
            sbSQLQuery.AppendLine("FROM CreditNoteRows AS RW");
            sbSQLQuery.AppendLine("INNER JOIN GLedger AS GL ON ");
            sbSQLQuery.AppendLine("RW.iLedgerID = GL.iLedgerID");
            // Lines come from CreditNoteRows for this internal document number, joined to GLedger
            // for names and ordered by serial so the grid keeps the saved order. Lines whose
            // ledger has no GLedger row are not returned.
            sbSQLQuery.AppendFormat("WHERE RW.iDocNo = {0} \r\n", lngDocNo);
            sbSQLQuery.AppendLine("ORDER BY RW.iSL;");

            strTemp = sbSQLQuery.ToString();

            DataTable dt = null;

            using (DBH dbOps = new DBH(true))
                dt = dbOps.GetInitedDataTableObject(strTemp, true);

            // Adds all rows in one call and then fills them by index, so grid row i matches result
            // row i.
            if (dt.Rows.Count > 0)
            {
                // First Add rows in data grid view
                dgvTransaction.Rows.Add(dt.Rows.Count);

                for (i = 0; i < dt.Rows.Count; i++)
                {
                    dgvTransaction.Rows[i].Cells[colSL.Index].Value = dt.Rows[i]["iSL"];

                    long lngLedgerID = Convert.ToInt64(dt.Rows[i]["iLedgerID"]);
                    strTemp = dt.Rows[i]["vLedgerName"].ToString();
                    // The ledger cell holds a MyItem pairing the name with the ID, which the
                    // cell-enter handler reads back to preselect the ledger picker.
                    MyItem mi = new MyItem(strTemp, lngLedgerID);

                    dgvTransaction.Rows[i].Cells[colLedger.Index].Value = mi;
                    dgvTransaction.Rows[i].Cells[colHSN.Index].Value = dt.Rows[i]["vHSNCode"];
                    dgvTransaction.Rows[i].Cells[colAmount.Index].Value = dt.Rows[i]["dAmount"];
                    dgvTransaction.Rows[i].Cells[colTax.Index].Value = dt.Rows[i]["dTaxTotal"];
                    dgvTransaction.Rows[i].Cells[colNet.Index].Value = dt.Rows[i]["dNetTotal"];
                    dgvTransaction.Rows[i].Cells[colDescription.Index].Value = dt.Rows[i]["vDescription"];
                }
            }

            // Set Last Row Cells Default Value
            SetDGVRowDefaultCellValue(dgvTransaction.Rows.Count - 1);
        }

        /// <summary>
        /// Resets the serial, amount, tax and net cells of the row at iRowIndex, numbering serials
        /// from 1 for index 0.
        /// </summary>
        private void SetDGVRowDefaultCellValue(int iRowIndex)
        {
            dgvTransaction.Rows[iRowIndex].Cells[colSL.Index].Value = (iRowIndex + 1);
            dgvTransaction.Rows[iRowIndex].Cells[colAmount.Index].Value = "0.00";
            dgvTransaction.Rows[iRowIndex].Cells[colTax.Index].Value = "0.00";
            // Each row's tax cell carries an empty LIDataCollection in its Tag. The tax dialog in
            // dgvTransaction_CellEnter reads and updates it, so a row without one gives that
            // handler a null collection.
            dgvTransaction.Rows[iRowIndex].Cells[colTax.Index].Tag = new LIDataCollection(new List<LIDataRow>(), 0, 0, 0, 0, 0);
            dgvTransaction.Rows[iRowIndex].Cells[colNet.Index].Value = "0.00";
        }
        #endregion

        #region Event Methods
        #region (Common Buttons)
        /// <summary>
        /// The four navigation buttons pass the confirmation check box as the message flag, so with
        /// it cleared, edges and empty results are silent.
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
            // MoveLast has no case of its own in NavigateRecord and is served by its default
            // branch.
            NavigateRecord(RecordNavigation.MoveLast, chkConfirmation.Checked);
        }

        private void cmdFindTran_Click(object sender, EventArgs e)
        {
            try
            {
                // The search dialog is created once and reused, so its filters and the result
                // handler are attached only the first time.
                if (_frmDocSearch == null)
                {
                    _frmDocSearch = new DocumentSearch("ID", _theme, new DocSearchFilter[] { _docSearchFilterShowDocNo, _docSearchFilterDocDate, _docSearchFilterDocRemarks, _docSearchFilterDocAmountAboveOrEqual });
                    _frmDocSearch.DocSearchEventHandler += DocSearch_DocSearchEventHandler;
                }

                // Places the dialog just below the find button, in screen coordinates.
                Point pt = new Point();
                pt = cmdFindTran.PointToScreen(pt);
                pt.Y = pt.Y + cmdFindTran.Size.Height;
                _frmDocSearch.Location = pt;

                if (_frmDocSearch.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    long lngDocID = _frmDocSearch.SelectedDocID;

                    // Only positive IDs are loaded; cancelling or selecting nothing leaves the
                    // current document on screen.
                    if (lngDocID > 0)
                        LoadDocumentByDocumentID(lngDocID, true);
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sbErrorMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbErrorMessage.AppendLine();
                    sbErrorMessage.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbErrorMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void cmdVoucherPrintPreview_Click(object sender, EventArgs e)
        {
            // Uses the internal number kept in txtDocNo.Tag, so preview works only after a
            // document has been loaded; values below 1 stop here with a warning.
            long lngDocNo = MyCore.GetLong(txtDocNo.Tag);

            if (lngDocNo < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }

            PrintOrDisplayVoucher(lngDocNo, true);
        }

        private void cmdReprintVoucher_Click(object sender, EventArgs e)
        {
            // Same check as preview, then calls PrintOrDisplayVoucher with preview off.
            long lngDocNo = MyCore.GetLong(txtDocNo.Tag);

            if (lngDocNo < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }

            PrintOrDisplayVoucher(lngDocNo, false);
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // When the form's data can't be set up for adding, the document controls are disabled
            // instead of entering add mode.
            if (InitComponetFromDBIfRequired(FormMode.AddRecord))
            {
                _fmCurrentFormMode = FormMode.AddRecord;
                PrepareComponentsCurrentMode();

                // The document date is limited to the current financial year and defaulted to a
                // valid date within it; both reference dates start equal to it.
                dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

                dtpRefDate.Value = dtpDocDate.Value;
                dtpOriginalInvoiceRefDate.Value = dtpDocDate.Value;

                // The lock is tested against the current time, not the picker's value. Users
                // without the date change privilege are sent back to read mode on the last record;
                // users with it only get a warning, and only when confirmations are on.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
                {
                    lblTranPeriodLockMsg.Visible = true;
                    if (!_bolDateChangePrivilegeAvailable)
                    {
                        Msg.ShowWarning("Transaction Period Locked\r\n\r\nNew document cannot be added");
                        _fmCurrentFormMode = FormMode.ReadRecord;
                        PrepareRecordReadingMode();
                        NavigateRecord(RecordNavigation.MoveLast, false);
                    }
                    else if (chkConfirmation.Checked)
                        Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nNew document cannot be saved without a valid date");
                }
                else
                    lblTranPeriodLockMsg.Visible = false;

                // Focus starts on the date when it may be changed, otherwise on the party ledger
                // entry.
                if (_bolDateChangePrivilegeAvailable)
                    dtpDocDate.Select();
                else
                    rcmbPartyLedger.TextBox1.Select();
            }
            else
                EnableDisableDocument(false);
        }

        private void cmdAddOption_Click(object sender, EventArgs e)
        {
            // Adds the location of each parent up to the form, turning the button's bottom-left
            // corner into form client coordinates. It then converts these to screen coordinates so
            // the menu drops below the button.
            Point point = cmdAddOption.Location;
            point.Offset(0, cmdAddOption.Height);
            for (Control parent = cmdAddOption.Parent; parent != null && parent != this; parent = parent.Parent)
                point.Offset(parent.Location);

            Point screenPoint = PointToScreen(point);
            ctxmnuAddOptions.Show(screenPoint);
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // With GST enabled, documents dated before July 2017 can't be edited.
            if (CachedCompanySetting.Default.IsGSTEnabled && dtpDocDate.Value < new DateTime(2017, 07, 01))
            {
                Msg.ShowWarning("Document created before 01 July 2017 cannot be edited when GST enabled.");
                return;
            }

            // Convert.ToInt64 turns a null Tag into 0. Both checks return before any mode change,
            // so a refusal leaves the form in read mode.
            if (!DocumentMethods.CheckPartyAdjustmentOnDocumentEditOrDelete(Convert.ToInt64(txtDocNo.Tag), DocumentType.CreditNote.ToString(), true))
                return;

            if (InitComponetFromDBIfRequired(FormMode.UpdateRecord))
            {
                _fmCurrentFormMode = FormMode.UpdateRecord;
                PrepareComponentsCurrentMode();
                // Unlike add mode, the loaded date is kept and only its allowed range is reset to
                // the financial year.
                dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();

                if (_bolDateChangePrivilegeAvailable)
                    dtpDocDate.Select();
                else
                    rcmbPartyLedger.TextBox1.Select();
            }
            else
                EnableDisableDocument(false);
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // The show ID text is kept for the confirmation, the success message and repositioning
            // after the delete.
            long lngDocNo = MyCore.GetLong(txtDocNo.Tag);
            string strShowID = txtDocNo.Text;

            if (lngDocNo < 1)
                return;

            // Only an explicit Yes continues; No and Cancel both abort, and No is the default
            // button.
            if (Msg.AskQuestion("Are you sure to delete the Document No. " + strShowID + "?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            if (!DocumentMethods.CheckPartyAdjustmentOnDocumentEditOrDelete(lngDocNo, DocumentType.CreditNote.ToString(), false))
                return;

            if (DeleteDocument(lngDocNo, strShowID))
            {
                if (chkConfirmation.Checked)
                    Msg.ShowInfo("The Credit Note Voucher No. " + strShowID + " is deleted");

                // A form opened for a single document closes with OK once it is deleted; otherwise
                // it stays open on a neighbouring record.
                if (_bolSingleDocMode)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                }
                else
                {
                    // Ledger balances shown in the list change after a delete, so the list is
                    // reloaded unless balances are hidden.
                    if (_lbdmLedgerBalance != WELMERIO.Data.Structure.LedgerBalanceDisplayMode.NoDisplay)
                        InitLedgerList();

                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareComponentsCurrentMode();

                    // Putting the deleted show ID back into txtDocNo makes MoveNextOrLast land on
                    // the next higher document or, if the deleted one was last, on the new last
                    // one.
                    txtDocNo.Text = strShowID;
                    NavigateRecord(RecordNavigation.MoveNextOrLast, false);
                    tabControl.SelectTab(tbpTranDetails);
                    cmdAdd.Focus();
                }
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The question is asked only when confirmations are on.
            if (chkConfirmation.Checked && Msg.AskQuestion("Are you sure to cancel current operation?") != DialogResult.Yes)
                return;

            if (_bolSingleDocMode)
            {
                Close();
                return;
            }

            txtDocNo.Select();

            // Cancelling an add shows the last document, and cancelling an edit reloads the edited
            // document from the database, discarding unsaved changes. In any other mode only the
            // focus moves.
            if (_fmCurrentFormMode == FormMode.AddRecord)
            {
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();
                NavigateRecord(RecordNavigation.MoveLast, false);
                cmdAdd.Focus();
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord)
            {
                long lngDocNo = Convert.ToInt64(txtDocNo.Tag);

                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();
                LoadDocumentByDocumentID(lngDocNo, true);
                cmdAdd.Focus();
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // The two save buttons differ only in the flag passed to SaveDocument.
            SaveDocument(false);
        }

        private void cmdSavePrint_Click(object sender, EventArgs e)
        {
            SaveDocument(true);
        }
        #endregion

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the remarks box jumps to the second column of the first line in the details
            // grid; suppressing the key stops it from also reaching the text box.
            if (e.KeyCode == Keys.Enter)
            {
                tabControl.SelectTab(tbpTranDetails);

                dgvTransaction.Select();
                dgvTransaction.Rows[0].Cells[1].Selected = true;

                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Moves the ledger and HSN pickers and the tax dialog onto the grid's current cell. The
        /// pickers are hidden whenever another column is entered, even in read mode, because this
        /// happens before the read-mode check returns.
        /// </summary>
        private void dgvTransaction_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int iColIndex = e.ColumnIndex;
                int iRowIndex = e.RowIndex;

                if (rcmbLedger.Visible && iColIndex != colLedger.Index)
                {
                    rcmbLedger.SelectionFormObject.Visible = false;
                    rcmbLedger.Visible = false;
                }

                if (vcmbHSNCode.Visible && iColIndex != colHSN.Index)
                {
                    vcmbHSNCode.HideSelectionPopup();
                    vcmbHSNCode.Visible = false;
                }

                // In read mode, or when the cell changed without the grid having focus, no picker
                // or dialog opens.
                if ((_fmCurrentFormMode == FormMode.ReadRecord) || (!dgvTransaction.Focused))
                    return;
                else
                {
                    if (iColIndex == colLedger.Index)
                    {
                        // The picker is sized and placed over the cell's display rectangle, so it
                        // looks like an in-place editor.
                        rcmbLedger.Height = dgvTransaction.CurrentRow.Height;
                        rcmbLedger.Width = dgvTransaction.Columns[colLedger.Index].Width;
                        rcmbLedger.Location = dgvTransaction.GetCellDisplayRectangle(colLedger.Index, iRowIndex, false).Location;
                        rcmbLedger.Visible = true;

                        MyItem mi = dgvTransaction.CurrentCell.Value as MyItem;

                        // Preselects the ledger stored in the cell; an empty cell selects ID "0".
                        if (mi != null)
                        {
                            rcmbLedger.Text1 = mi.MyString;
                            DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, mi.MyLong.ToString(), DGVLedger.ID);
                        }
                        else
                        {
                            rcmbLedger.Text1 = "";
                            DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, "0", DGVLedger.ID);
                        }

                        rcmbLedger.ShowSelectionPopup();
                    }
                    else if (iColIndex == colHSN.Index)
                    {
                        vcmbHSNCode.Height = dgvTransaction.CurrentRow.Height;
                        vcmbHSNCode.Width = dgvTransaction.Columns[iColIndex].Width;
                        vcmbHSNCode.Location = dgvTransaction.GetCellDisplayRectangle(iColIndex, iRowIndex, false).Location;
                        vcmbHSNCode.Visible = true;

                        string strItemHSN = dgvTransaction[iColIndex, iRowIndex].FormattedValue.ToString();

                        if (strItemHSN.Length > 0)
                        {
                            vcmbHSNCode.TextBoxText = strItemHSN;
                            // Single quotes are doubled for the filter expression, so O'K becomes
                            // O''K.
                            vcmbHSNCode.RefreshGridData(string.Format("[HSN/SAC-Code] = '{0}'", strItemHSN.Replace("'", "''")), strItemHSN);
                        }
                        else
                        {
                            vcmbHSNCode.TextBoxText = "";
                            vcmbHSNCode.FocusFirstRow();
                        }

                        vcmbHSNCode.ShowSelectionPopup();
                    }
                    else if (iColIndex == colTax.Index)
                    {
                        // The amount is read from the cell's formatted value, and the GST, CGST
                        // and SGST bases all equal that line amount.
                        double dLineAmount = Convert.ToDouble(dgvTransaction[colAmount.Index, iRowIndex].FormattedValue);
                        double dLIGSTAmount = dLineAmount, dLICGSTAmount = dLineAmount, dLISGSTAmount = dLineAmount;

                        LIDataCollection IDC = dgvTransaction[colTax.Index, iRowIndex].Tag as LIDataCollection;
                        Point pt = DGVUtil.GetFormLocationRelativeToDataGridViewCell(_frmTaxDialog, dgvTransaction[colTax.Index, iRowIndex]);

                        _frmTaxDialog.SetDialogData(dLineAmount, dLIGSTAmount, dLICGSTAmount, dLISGSTAmount, chkConfirmation.Checked, false, IDC, pt, true);

                        // Only on OK is the row's collection updated and its tax and net cells
                        // rewritten. With an amount of 100.00 and tax of 18.00, the net becomes
                        // 118.00, rounded to two decimals.
                        if (_frmTaxDialog.ShowDialog() == DialogResult.OK)
                        {
                            DocDBOperation.UpdateLITaxData(IDC, dLineAmount, dLIGSTAmount, dLICGSTAmount, dLISGSTAmount, false);

                            dgvTransaction[colTax.Index, iRowIndex].Value = IDC.TotalAmount;
                            dgvTransaction[colNet.Index, iRowIndex].Value = Math.Round(dLineAmount + IDC.TotalAmount, 2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors in this handler are logged only, never shown.
                StringBuilder sbErrorMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbErrorMessage.AppendLine();
                    sbErrorMessage.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbErrorMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void DGV_MyItemComboIssueResolve_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Hands validation to a static helper on MyItem, passing the sender and event
            // unchanged.
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }
        #endregion
        /// <summary>
        /// Resolves the copy count and passes the document to the shared voucher printer with this
        /// form's template and document type.
        /// </summary>
        private void PrintOrDisplayVoucher(long iActualDoc, bool bolPreviewOnly = false)
        {
            int iCopyCount;

            // When prompting is enabled, the copy count is asked for, prefilled with the configured
            // count. Cancelling it aborts printing entirely.
            if (CachedCompanySetting.Default.CreditNoteVoucherPromptPrintCopy)
            {
                if (_frmPrintCopy == null)
                {
                    // Created on first use and kept, so the same dialog is reused on later prints.
                    _frmPrintCopy = new Core.Util.Forms.NumberSelectionDialog();
                }

                // Each time, the dialog is prefilled with the configured copy count rather than
                // the last value entered.
                _frmPrintCopy.ResultValue = CachedCompanySetting.Default.CreditNoteVoucherPrintCopy;
                if (_frmPrintCopy.ShowDialog(this) == DialogResult.OK)
                {
                    iCopyCount = Convert.ToInt32(_frmPrintCopy.ResultValue);
                }
                else
                    return;
            }
            else
                iCopyCount = CachedCompanySetting.Default.CreditNoteVoucherPrintCopy;

            // Preview passes false as the last argument, while printing omits it and so takes that
            // method's default.
            if (bolPreviewOnly)
                DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iCopyCount, CachedCompanySetting.Default.CreditNoteVoucherTemplateFile, DocumentType.CreditNote, false);
            else
                DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iCopyCount, CachedCompanySetting.Default.CreditNoteVoucherTemplateFile, DocumentType.CreditNote);
        }
    }
}
