/*
 * Validates a stock issue voucher before it is saved, switches the form's controls between read,
 * add and edit modes, deletes a voucher together with its dependent rows, and moves between saved
 * vouchers. ValidateFormData checks the header fields and then walks the product grid row by row,
 * stopping at the first failure. PrepareComponentsCurrentMode branches on _fmCurrentFormMode and
 * hands read mode to PrepareRecordReadingMode, which blanks and locks every field.
 * DeleteIssueVoucherDoc runs the static delete helpers on one transactional command.
 * NavigateRecord builds a query for the chosen direction and passes the row it finds to
 * SetReadModeData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using RUtil = WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;
using WELMERIO.SQL.Script;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction {
  public partial class StockIssueVoucher : FormExtended {

    #region Database related
    /// <summary>
    /// Removes only the item transaction rows whose iDocIDRef is this document and whose vDocType
    /// is the IssueVoucher name, so rows of other document types with the same ID stay. It runs on
    /// the caller's command and joins whatever transaction that command carries; any error goes
    /// back to the caller.
    /// </summary>
    private static void DeleteItemTransactionValues(SqlCommand sqlTranEnabledCmd, long iDocNo) {
      string sSQL = string.Format(
          "DELETE FROM ItemTransaction WHERE iDocIDRef = {0} AND vDocType = N'{1}';", iDocNo,
          DocumentType.IssueVoucher.ToString());
      sqlTranEnabledCmd.CommandText = sSQL;
      sqlTranEnabledCmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Deletes the voucher's grid rows on the caller's command, so it commits or rolls back with
    /// the rest of DeleteIssueVoucherDoc.
    /// </summary>
    private static void DeleteRowLevelData(SqlCommand sqlCmd, long iDocNo) {
      string sSQL = "DELETE FROM IssueVoucherRows WHERE iDocNo = " + iDocNo + ";";
      sqlCmd.CommandText = sSQL;
      sqlCmd.ExecuteNonQuery();
    }
    #endregion

    /// <summary>
    /// Returns true only when every check passes. Each failure shows a warning, moves focus to the
    /// control or cell at fault and returns false at once. Side effects: a trailing empty row may
    /// be deleted, and cost centres are cleared on rows whose ledger does not allow them.
    /// </summary>
    private bool ValidateFormData() {

      #region Pre-assign objects and validate column processing
      int iRowIndex;
      // The grid's last row is left out of the entry count. For example, 4 grid rows give entry
      // rows 0 to 2.
      int iLastEntryRowIndex = dgvProducts.RowCount - 1;
      double dValue = 0, dTotalQuantity = 0, dTotalAmount = 0;
      bool bAllowZeroOrNegativeValues = CachedCompanySetting.Default.IssueVoucherAllowZeroOrNegativeValues;
      // Passed to CheckBalanceNegativeOnSave once all other checks pass.
      long fDocNo = RUtil.MyCore.GetLong(txtDocNo.Text);
      #endregion

      #region Check for Locked Period
      // The locked-period check comes first, so a date in a locked period stops the save before
      // anything else is checked.
      if(
          CachedCompanySetting.Default.IsTransactionPeriodLockEnabled
          && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value)
        ) {
        Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nDocument cannot be saved without a valid date");
        dtpDocDate.Select();
        return false;
      }
      #endregion

      #region Main validations
      long lDocLedgerID = 0;
      // Text3 holds the ledger ID, which add mode copies from column 3 of the ledger list. The
      // fallback "0" fails this check.
      if(long.TryParse(rcmbDocumentLedger.Text3, out lDocLedgerID) == false || lDocLedgerID <= 0) {
        Msg.ShowWarning("Document Ledger must be selected");
        rcmbDocumentLedger.Select();
        return false;
      }

      iLastEntryRowIndex = dgvProducts.RowCount - 1;
      if(iLastEntryRowIndex == 0) {
        Msg.ShowWarning("No valid Stock Issue entry found");
        tabControl.SelectTab(tbpTranDetails);
        dgvProducts.Select();
        return false;
      }

      #region Check for last row being empty
      // The last entry row counts as empty only when it has no product and both quantity and
      // amount show zero. For example, with RowCount 3, row 1 is checked; if it is empty, the
      // entry count drops to 1 and row 1 is deleted.
      iRowIndex = iLastEntryRowIndex - 1;
      if(
          dgvProducts[PDC.Product, iRowIndex].Value == null
          && Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRowIndex].FormattedValue) == 0
          && Convert.ToDouble(dgvProducts[PDC.Amount, iRowIndex].FormattedValue) == 0
          ) {
        iLastEntryRowIndex--;
        if(iLastEntryRowIndex == 0) {
          Msg.ShowWarning("No valid Stock Issue entry found");
          tabControl.SelectTab(tbpTranDetails);
          dgvProducts.Select();
          return false;
        }

        // The row is made current first, because DeleteCurrentProductRow is called without a row
        // index.
        dgvProducts.CurrentCell = dgvProducts[PDC.SL, iRowIndex];
        DeleteCurrentProductRow(false);
      }
      #endregion

      // Checks each remaining row for product, ledger, quantity and then amount, and stops at the
      // first row that fails.
      for(iRowIndex = 0; iRowIndex < iLastEntryRowIndex; iRowIndex++) {
        if(dgvProducts.Rows[iRowIndex].Cells[PDC.Product].Value is MyItem == false) {

          Msg.ShowWarning("Invalid or no Product selected");
          tabControl.SelectTab(tbpTranDetails);
          dgvProducts.Select();
          dgvProducts.Rows[iRowIndex].Cells[PDC.Product].Selected = true;
          return false;
        }

        // Kept for the cost centre check at the end of this row.
        MyItem ledgerItem = dgvProducts.Rows[iRowIndex].Cells[PDC.Ledger].Value as MyItem;
        if(ledgerItem == null) {

          Msg.ShowWarning("Invalid or no Ledger selected");
          tabControl.SelectTab(tbpTranDetails);
          dgvProducts.Select();
          dgvProducts.Rows[iRowIndex].Cells[PDC.Ledger].Selected = true;
          return false;
        }

        #region Sum QuantityValue Value
        dValue = Convert.ToDouble(dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue].Value);
        if(bAllowZeroOrNegativeValues == false && dValue <= 0) {
          Msg.ShowWarning("Quantity value cannot be zero or negative");
          tabControl.SelectTab(tbpTranDetails);
          dgvProducts.Select();
          dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue].Selected = true;
          return false;
        }

        // Totals are added up even when zero or negative values are allowed.
        dTotalQuantity += dValue;
        #endregion

        #region Sum Value
        dValue = Convert.ToDouble(dgvProducts.Rows[iRowIndex].Cells[PDC.Amount].Value);
        if(bAllowZeroOrNegativeValues == false && dValue <= 0) {
          Msg.ShowWarning("Transaction amount cannot be zero or negative");
          tabControl.SelectTab(tbpTranDetails);
          dgvProducts.Select();
          dgvProducts.Rows[iRowIndex].Cells[PDC.Amount].Selected = true;
          return false;
        }

        dTotalAmount += dValue;
        #endregion

        #region Reset Cost Center if not enabled
        // A cost centre is cleared when its ledger's CostCenterEnabled flag is false, so
        // validation changes the grid even if a later check fails.
        if(dgvProducts.Rows[iRowIndex].Cells[PDC.CostCenter].Value is MyItem
            && ledgerItem.GetDicBoolValue("CostCenterEnabled") == false) {
          dgvProducts.Rows[iRowIndex].Cells[PDC.CostCenter].Value = null;// Clear Center Value
        }
        #endregion
      }

      if(bAllowZeroOrNegativeValues == false && dTotalQuantity == 0) {
        Msg.ShowWarning("Quantity total cannot be zero");
        tabControl.SelectTab(tbpTranDetails);
        dgvProducts.Select();
        dgvProducts.Rows[iLastEntryRowIndex - 1].Cells[PDC.QuantityValue].Selected = true;
        return false;
      }

      if(bAllowZeroOrNegativeValues == false && dTotalAmount == 0) {
        Msg.ShowWarning("Transaction total cannot be zero");
        tabControl.SelectTab(tbpTranDetails);
        dgvProducts.Select();
        dgvProducts.Rows[iLastEntryRowIndex - 1].Cells[PDC.Amount].Selected = true;
        return false;
      }
      #endregion

      // The balance check runs last, only after the whole grid has passed.
      if(CheckBalanceNegativeOnSave(fDocNo) == false) {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Sets up the controls for _fmCurrentFormMode. Read mode is handed off and returns early. Add
    /// mode resets the fields, while edit mode keeps the loaded record's values and changes only
    /// the labels and buttons. Both share the setup that follows. Errors are only logged, and the
    /// finally block always restores the cursor.
    /// </summary>
    private void PrepareComponentsCurrentMode() {
      try {
        Cursor.Current = Cursors.WaitCursor;

        if(_fmCurrentFormMode == FormMode.ReadRecord) {
          PrepareRecordReadingMode();
          return;
        }
        //------------------- Case 1 : Add mode ---------------------
        else if(_fmCurrentFormMode == FormMode.AddRecord) {
          lblNavigation.Text = "Add Record";
          lblTopInfo.Text = "Stock Issue Voucher - New";
          // Placeholder shown until the document is saved.
          txtDocNo.Text = "AUTO";
          FormUtil.SetEnableVisible(false, cmdDelete);

          txtRemarks.Text = "";
          cmbLocation.SelectedIndex = 0;
          chkIssueReturn.Checked = false;

          DataGridView dgvLedgerListTemp = rcmbDocumentLedger.DataGridsObject;
          // Chooses the default ledger. It uses the last used ID, or the ID in column 3 of the
          // first list row if none has been used yet, and then searches column 3 for an exact
          // match. For example, if _iLastUsedDocLedgerID is 0 and row 0 column 3 shows 15, row 0
          // is found and its columns 0, 2 and 3 fill Text1, Text2 and Text3.
          if(_iLastUsedDocLedgerID < 1 && dgvLedgerListTemp.Rows.Count>0) {
            _iLastUsedDocLedgerID = RUtil.MyCore.GetLong(dgvLedgerListTemp.Rows[0].Cells[3].FormattedValue);
          }
          int iRowIndex = RUtil.DGVUtil.DataGridViewSearch(dgvLedgerListTemp, _iLastUsedDocLedgerID.ToString(), 3,
              SearchMatchType.CompleteMatch);
          if(iRowIndex >= 0) {
            rcmbDocumentLedger.Text1 = dgvLedgerListTemp.Rows[iRowIndex].Cells[0].FormattedValue.ToString();
            rcmbDocumentLedger.Text2 = dgvLedgerListTemp.Rows[iRowIndex].Cells[2].FormattedValue.ToString();
            rcmbDocumentLedger.Text3 = dgvLedgerListTemp.Rows[iRowIndex].Cells[3].FormattedValue.ToString();

            //Select the row of Cash ledger after we set to false in dgvRowEnter event methods
            dgvLedgerListTemp.Rows[iRowIndex].Cells[0].Selected = true;
          } else {
            // When no ledger is found, these placeholders are used. Their ID of 0 makes
            // ValidateFormData reject the save until a ledger is picked.
            rcmbDocumentLedger.Text1 = "A/C";
            rcmbDocumentLedger.Text2 = "0.00";
            rcmbDocumentLedger.Text3 = "0";
          }

          dgvProducts.Rows.Clear();
          lblDocUID.Text = Program.CurrentUser.UserID;
          lblQtyTotal.Text = "0.00";
          lblAmountTotal.Text = "0.00";

          // Save buttons appear only for users with the add privilege.
          FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
        }
        //------------------- Case 2 : Edit mode ---------------------
        else {
          // Field values from the record being read are left as they are; only the labels and
          // buttons change here.
          lblNavigation.Text = "Edit Record";
          lblTopInfo.Text = "Stock Issue Voucher - Edit";
          lblDocUID.Text = Program.CurrentUser.UserID;
          FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
          FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdSave, cmdSavePrint);
        }

        // Find Document from List Remains Common (Disabled) in both modes Edit and Add
        lblNavigation.Visible = false;
        // Navigation, find, print, add and edit are hidden while a record is being entered, which
        // leaves Cancel, plus Save where the user has the privilege.
        FormUtil.SetEnableVisible(false, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast,
            cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview, 
            cmdAdd, cmdEdit);
        FormUtil.SetEnableVisible(true, cmdCancel);
        // The date can be changed only with the date change privilege.
        dtpDocDate.ReadOnly = !_bolDateChangePrivilegeAvailable;
        cmbLocation.Enabled = true;
        chkIssueReturn.Enabled = true;
        rcmbDocumentLedger.ReadOnlyMode = false;
        txtRemarks.ReadOnly = false;
        dgvProducts.RowHeadersVisible = true;
        dgvProducts.ReadOnly = false;
        dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;

        //Common Code to Edit/Add Mode
        colSL.ReadOnly = true;
        // The SL, ledger and cost centre columns stay read-only even though the rest of the grid
        // becomes editable.
        colLedger.ReadOnly = true;
        colCostCenter.ReadOnly = true;

        // The add-mode colour scheme is used in both add and edit mode.
        SetControlColorByFormMode(FormMode.AddRecord);
        return;
      } catch(Exception ex) {
        // The inner exception message is added to the log. No message box is shown, so a failure
        // here appears only in the log.
        StringBuilder sbMessage = new StringBuilder(ex.Message);
        if(ex.InnerException != null) {
          sbMessage.AppendLine();
          sbMessage.AppendLine(ex.InnerException.Message);
        }
        Program.LogEvent(sbMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
      } finally {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// Blanks and locks every field and shows the read-only buttons allowed by the user's
    /// privileges. NavigateRecord later fills the fields through SetReadModeData.
    /// </summary>
    private void PrepareRecordReadingMode() {
      try {
        Cursor.Current = Cursors.WaitCursor;

        lblNavigation.Visible = true;
        FormUtil.SetEnableVisible(true, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast,
            cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview);
        lblTopInfo.Text = "Stock Issue Voucher - Read";

        FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
        FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
        FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
        FormUtil.SetEnableVisible(false, cmdCancel);

        txtDocNo.Text = "";
        // The min and max dates are widened before Value is set, because DateTimePicker throws if
        // Value falls outside its current range.
        dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
        dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
        dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
        dtpDocDate.ReadOnly = true;
        
        // An index of -1 clears the location selection.
        cmbLocation.SelectedIndex = -1;
        cmbLocation.Enabled = false;
        chkIssueReturn.Checked = false;
        chkIssueReturn.Enabled = false;
        
        txtRemarks.Text = "";
        txtRemarks.ReadOnly = true;

        rcmbDocumentLedger.Text1 = "A/C";
        rcmbDocumentLedger.Text2 = "0.00";
        rcmbDocumentLedger.Text3 = "0";
        rcmbDocumentLedger.ReadOnlyMode = true;

        dgvProducts.RowHeadersVisible = false;
        dgvProducts.Rows.Clear();
        dgvProducts.ReadOnly = true;
        dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

        lblQtyTotal.Text = "0.00";
        lblAmountTotal.Text = "0.00";
        lblDocUID.Text = "";
        FormUtil.SetEnableVisible(false, cmdSave, cmdSavePrint);

        SetControlColorByFormMode(FormMode.ReadRecord);
        return;
      } catch(Exception ex) {
        StringBuilder sbMessage = new StringBuilder(ex.Message);
        if(ex.InnerException != null) {
          sbMessage.AppendLine();
          sbMessage.AppendLine(ex.InnerException.Message);
        }
        Program.LogEvent(sbMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
      } finally {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// Inside one transaction, checks that the voucher exists, then deletes the ledger entries,
    /// item transactions, grid rows and finally the header. Returns true only after the commit.
    /// sShowID is used only in the not-found message.
    /// </summary>
    private bool DeleteIssueVoucherDoc(long iDocNo, string sShowID) {
      SqlConnection sqlCon1;
      SqlCommand sqlCmd1;
      SqlTransaction sqlTran = null;
      try {
        sqlCon1 = _dbh.GetConnection();
        sqlCmd1 = sqlCon1.CreateCommand();
        sqlTran = sqlCon1.BeginTransaction();
        //Must assign both transaction object and connection
        //to Command object for a pending local transaction
        sqlCmd1.Connection = sqlCon1;
        sqlCmd1.Transaction = sqlTran;

        //------ MAIN TABLE ------
        string sSQL = "SELECT * FROM IssueVoucherDoc WHERE iDocNo = " + iDocNo + ";";
        sqlCmd1.CommandText = sSQL;
        // The reader is used only to test whether the header row exists.
        SqlDataReader dr = sqlCmd1.ExecuteReader();
        if(dr.HasRows == false) {
          Msg.ShowWarning("Stock Issue Voucher Number " + sShowID + " does not exist");
          dr.Close();
          // Nothing has been changed yet; the rollback just ends the open transaction.
          sqlTran.Rollback();
          return false;
        }
        // The reader must be closed before the same connection can run the delete commands.
        dr.Close();
        // Child rows are deleted before the header row.
        DeleteLedgerAccountValues(sqlCmd1, iDocNo);
        DeleteItemTransactionValues(sqlCmd1, iDocNo);
        DeleteRowLevelData(sqlCmd1, iDocNo);
        sSQL = "DELETE FROM IssueVoucherDoc WHERE iDocNo = " + iDocNo + ";";
        sqlCmd1.CommandText = sSQL;
        sqlCmd1.ExecuteNonQuery();

        sqlTran.Commit();
        // Cleared after the commit so the catch blocks, which roll back only a non-null
        // transaction, leave a committed transaction alone.
        sqlTran = null;
        return true;
      } catch(SqlException sqlE) {
        // Rollback errors are swallowed so that the original SQL error is the one logged and
        // shown.
        try {
          if(sqlTran != null) {
            sqlTran.Rollback();
          }
        } catch { }
        sqlTran = null;

        Program.LogEvent(sqlE.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
            MethodBase.GetCurrentMethod().DeclaringType.Name, sqlE.Number);
        bool bIsConnectionIssue;
        // Converts the SqlException into a user message and a flag. When the flag reports a
        // connection problem, the DBH is disposed and replaced, so later calls use a new one.
        Msg.ShowWarning(DBH.GetUserFriendlySQLError(sqlE, out bIsConnectionIssue));
        if(bIsConnectionIssue) {
          _dbh.Dispose();
          _dbh = new DBH("Stock Issue Voucher Re-connection");
        }
        return false;
      } catch(Exception ex) {
        try {
          if(sqlTran != null) {
            sqlTran.Rollback();
          }
        } catch { }
        sqlTran = null;

        Msg.ShowError("Could not perform the requested operation due to following error\n\n" + ex.Message);
        Program.LogEvent("An exception of type " + ex.GetType() + " was encountered while inserting the data." +
            Environment.NewLine + ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
            MethodBase.GetCurrentMethod().DeclaringType.Name);
        return false;
      }
    }

    /// <summary>
    /// Loads the first, previous, next, next-or-last or last voucher, ordered by iShowID, into the
    /// form and sets the "n of total" label. Errors and empty results show a message only when
    /// bolShowMessageBox is true.
    /// </summary>
    private void NavigateRecord(RecordNavigation Rec, bool bolShowMessageBox) {
      try {
        Cursor.Current = Cursors.WaitCursor;

        long iCurrentDocNo, iNavigationDocNo;
        // If parsing fails, the number stays 0. A blank box or "AUTO" therefore makes MoveNext
        // find the first voucher with iShowID above 0.
        long.TryParse(txtDocNo.Text, out iCurrentDocNo);
        string sSQL;
        // Set for the directions that do not depend on the current document. When those return
        // nothing, the view is empty, so the form's document number is cleared.
        bool bolCheckDocNoFirst = false;
        //--SQLServer----
        if(Rec == RecordNavigation.MoveFirst) {
          // The first row's position is always 1, so SL is a literal. TOTAL counts every voucher
          // in the view.
          sSQL = "SELECT TOP 1 *, 1 AS SL, (SELECT COUNT(*) FROM VW_IssueVoucher) AS TOTAL FROM VW_IssueVoucher ORDER BY iShowID";
          bolCheckDocNoFirst = true;
        } else if(Rec == RecordNavigation.MoveNext) {
          // ROW_NUMBER is computed over the whole view before the WHERE clause filters it, so SL
          // stays the row's position in the full list. For example, with IDs 3, 7 and 9 and
          // current 7, the result is 9 with SL 3.
          sSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM VW_IssueVoucher) AS TOTAL " +
              " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM VW_IssueVoucher) TT" +
              " WHERE iShowID > " + iCurrentDocNo + " ORDER BY iShowID";
        } else if(Rec == RecordNavigation.MovePrevious) {
          sSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM VW_IssueVoucher) AS TOTAL " +
              " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM VW_IssueVoucher) TT" +
              " WHERE iShowID < " + iCurrentDocNo + " ORDER BY iShowID DESC";
        } else if(Rec == RecordNavigation.MoveNextOrLast) {
          // Unions the next voucher, if there is one, with the last voucher and takes the lower
          // ID. Either way the result is the next voucher, or the last one when there is no next.
          // With IDs 3, 7 and 9: current 3 gives 7; current 7 gives 9, because UNION merges the
          // two copies of 9; current 9 gives 9 again.
          sSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM VW_IssueVoucher) AS TOTAL " +
              " FROM ( SELECT * FROM ( SELECT TOP 1 * FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL" +
              " FROM VW_IssueVoucher) NX WHERE iShowID > " + iCurrentDocNo + " ORDER BY iShowID ) NX1 UNION " +
              "SELECT * FROM ( SELECT TOP 1 *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM VW_IssueVoucher" +
              " ORDER BY iShowID DESC ) LS ) TT ORDER BY iShowID";
          bolCheckDocNoFirst = true;
        } else {
          sSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM VW_IssueVoucher) AS TOTAL " +
              " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM VW_IssueVoucher) TT" +
              " ORDER BY iShowID DESC";
          bolCheckDocNoFirst = true;
        }

        DataTable dt = _dbh.GetInitedDataTableObject(sSQL, true);
        if(dt == null || dt.Rows.Count == 0) {
          if(bolCheckDocNoFirst) {
            lblNavigation.Text = "No Record Found";
            txtDocNo.Text = "";
            txtDocNo.Tag = null;
            FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
          }
          if(bolShowMessageBox) {
            if(iCurrentDocNo > 0) {
              Msg.ShowWarning("No more record found to navigate in the current direction");
            } else {
              Msg.ShowWarning("No record found to navigate");
            }
          }
          return;
        }

        // When the row found is the document already shown (for example, next-or-last while on the
        // last voucher), nothing is reloaded.
        iNavigationDocNo = Convert.ToInt64(dt.Rows[0]["iShowID"]);
        if(iCurrentDocNo == iNavigationDocNo) {
          if(bolShowMessageBox) {
            if(iCurrentDocNo > 0) {
              Msg.ShowWarning("No more record found to navigate in the current direction");
            } else {
              Msg.ShowWarning("No record found to navigate");
            }
          }
          return;
        }

        SetReadModeData(dt);

        // Shows the position, such as "2 of 3".
        lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
        return;
      } catch(Exception ex) {
        // The error box appears only when messages were requested; the error is always logged.
        if(bolShowMessageBox) {
          Msg.ShowError(ex.Message);
        }
        StringBuilder sbMessage = new StringBuilder(ex.Message);
        if(ex.InnerException != null) {
          sbMessage.AppendLine();
          sbMessage.AppendLine(ex.InnerException.Message);
        }
        Program.LogEvent(sbMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
      } finally {
        Cursor.Current = Cursors.Default;
      }
    }
  }
}
