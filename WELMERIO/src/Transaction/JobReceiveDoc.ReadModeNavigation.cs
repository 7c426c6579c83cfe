/*
 * Shows job receive documents one at a time in read mode, saves and prints them, and keeps the
 * product grid consistent while it is edited. PrepareRecordReadingMode empties and locks the
 * controls and sets txtDocNo.Tag to 0. NavigateRecord then asks VW_OrderReceiveDoc for one record
 * relative to the number in that Tag and passes the row to SetReadModeData, which fills the header
 * and loads the item lines. SaveUpdateDocument saves or updates the document, prints it if asked,
 * and returns the form to a fresh or read state. The grid event handlers read _fmCurrentFormMode,
 * so they do nothing while a record is only being shown.
 */
using System;
using System.Text;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.SettingProvider;
using System.Data.SqlClient;

namespace WELMERIO.Forms.Transaction
{
    public partial class JobReceiveDoc : FormExtended
    {
        #region Form UI changes (Prepare, Navigate, SetDataView)

        private void PrepareRecordReadingMode()
        {
            try
            {
                // The wait cursor is reset in finally, so it is cleared even when a reset step
                // throws.
                Cursor.Current = Cursors.WaitCursor;
                this.lblNavigation.Visible = true;
                // Read mode shows the navigation, find and voucher buttons. Add, Edit and Delete
                // are shown below only when the user holds the matching privilege.
                FormUtil.SetEnableVisible(true, this.cmdGoFirst, this.cmdGoPrev, this.cmdGoNext, this.cmdGoLast, this.cmdFindTran, this.cmdReprintVoucher, this.cmdVoucherPrintPreview);
                this.lblTopInfo.Text = "Job Receive Doc - Read";
                FormUtil.SetEnableVisible(this._bolAddPrivilegeAvailable, this.cmdAdd);
                FormUtil.SetEnableVisible(this._bolEditPrivilegeAvailable, this.cmdEdit);
                FormUtil.SetEnableVisible(this._bolDeletePrivilegeAvailable, this.cmdDelete);
                FormUtil.SetEnableVisible(false, this.cmdCancel);
                this.txtDocNo.Text = "";
                // A Tag of 0 means no document is loaded. NavigateRecord reads it as the current
                // number, so the first move starts from 0 and chooses the "No record found"
                // wording.
                this.txtDocNo.Tag = 0;
                // The date range is widened before Value is set, because a DateTimePicker throws
                // when given a value outside its MinDate and MaxDate.
                this.dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
                this.dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
                this.dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                this.dtpDocDate.ReadOnly = true;
                this.dtpDeliveryDate.MinDate = DateTimePicker.MinimumDateTime;
                this.dtpDeliveryDate.MaxDate = DateTimePicker.MaximumDateTime;
                // The delivery date starts as a copy of the document date's text, so both pickers
                // show the same day until a record is loaded.
                this.dtpDeliveryDate.Text = this.dtpDocDate.Text;
                this.dtpDeliveryDate.ReadOnly = true;
                // The first location is picked when the list has entries. Otherwise SelectedIndex
                // is set to -1, which leaves nothing selected.
                if (this.cmbLocation.Items.Count > 0)
                {
                    this.cmbLocation.SelectedIndex = 0;
                }
                else
                {
                    this.cmbLocation.SelectedIndex = -1;
                }
                this.cmbLocation.Enabled = false;
                this.rcmbParty.Text1 = "";
                this.rcmbParty.Text2 = "";
                // Text3 carries the party id as text. It is "0" rather than empty when no party is
                // set, and SetReadModeData keeps the same rule.
                this.rcmbParty.Text3 = "0";
                this.rcmbParty.ReadOnlyMode = true;
                this.txtReference.Text = "";
                this.txtReference.BackColor = SystemColors.Control;
                this.txtReference.ReadOnly = true;
                this.txtRemarks.Text = "";
                this.txtRemarks.ReadOnly = true;
                this.dgvProducts.RowHeadersVisible = false;
                this.dgvProducts.Rows.Clear();
                this.dgvProducts.ReadOnly = true;
                this.dgvProducts.DefaultCellStyle.BackColor = this._theme.GridDefaultRowColorReadOnly;
                this.dgvCashBookReceive.RowHeadersVisible = false;
                this.dgvCashBookReceive.Rows.Clear();
                this.dgvCashBookReceive.ReadOnly = true;
                this.dgvCashBookReceive.DefaultCellStyle.BackColor = this._theme.GridDefaultRowColorReadOnly;
                this.lblDocUID.Text = "";
                this.lblDocProcessed.Visible = false;
                FormUtil.SetEnableVisible(false, this.cmdSave, this.cmdSavePrint);
                // Collapsing Panel2 of splitBase hides that part of the layout while a record is
                // being read.
                this.splitBase.Panel2Collapsed = true;
                this.lblNetAdvance.Visible = false;
                this.lblNetAdvanceAmount.Visible = false;
                this.lblNetAdvanceAmount.Text = "0.00";
                // The mode colours are set last, after every control has been put into its
                // read-only state.
                this.SetControlColorByFormMode(FormMode.ReadRecord);
            }
            catch (Exception err)
            {
                // The error is only logged here, with the inner exception's message added after a
                // line break. No message box is shown.
                StringBuilder strB = new StringBuilder(err.Message);
                if (err.InnerException != null)
                {
                    strB.AppendLine();
                    strB.AppendLine(err.InnerException.Message);
                }
                Program.LogEvent(strB.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads one document next to the current one. Rec picks the direction, and
        /// bolShowMessageBox decides whether warnings and errors reach the user. Each query returns
        /// at most one row with two extra columns: SL, its 1-based position by iDocNo, and TOTAL,
        /// the row count of the view.
        /// </summary>
        private void NavigateRecord(RecordNavigation Rec, bool bolShowMessageBox)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // When the Tag is null, Convert.ToInt64 gives 0. Next then starts from the lowest
                // document, and the messages below use the "No record found" wording.
                Int64 lngDocNo = Convert.ToInt64(this.txtDocNo.Tag);
                string strSQL;
                // bolClearControl is set only for moves whose empty result means the view has no
                // rows at all. An empty Next or Previous means the edge was reached, so the shown
                // record stays.
                bool bolClearControl = false;
                if (Rec == RecordNavigation.MoveFirst)
                {
                    // The first row always has position 1, so SL is a constant here and ROW_NUMBER
                    // is not needed.
                    strSQL = "SELECT TOP 1 *, 1 AS SL, (SELECT COUNT(*) FROM VW_OrderReceiveDoc) AS TOTAL FROM VW_OrderReceiveDoc ORDER BY iDocNo";
                    bolClearControl = true;
                }
                else if (Rec == RecordNavigation.MoveNext)
                {
                    // ROW_NUMBER is computed in the inner query over the whole view, before the
                    // WHERE filter. This keeps SL as the position in the full list, not within the
                    // filtered rows.
                    strSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM VW_OrderReceiveDoc) AS TOTAL " +
                        " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM VW_OrderReceiveDoc) TT" +
                        " WHERE iDocNo > " + lngDocNo.ToString() + " ORDER BY iDocNo";
                }
                else if (Rec == RecordNavigation.MovePrevious)
                {
                    // Sorting descending with TOP 1 takes the nearest lower number. For example,
                    // with documents 3, 7 and 9 and current 9, it returns 7 with SL 2 of 3.
                    strSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM VW_OrderReceiveDoc) AS TOTAL " +
                        " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM VW_OrderReceiveDoc) TT" +
                        " WHERE iDocNo < " + lngDocNo.ToString() + " ORDER BY iDocNo DESC";
                }
                else if (Rec == RecordNavigation.MoveNextOrLast)
                {
                    // The next higher document is combined with the last document, and the lowest
                    // of the two is taken. So the next one is used when it exists, otherwise the
                    // last. With 3 and 7 left and current 9 gone, the next part is empty and 7 is
                    // loaded.
                    strSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM VW_OrderReceiveDoc) AS TOTAL " +
                        " FROM ( SELECT * FROM ( SELECT TOP 1 * FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM VW_OrderReceiveDoc) NX" +
                        " WHERE iDocNo > " + lngDocNo.ToString() + " ORDER BY iDocNo ) NX1 UNION SELECT * FROM ( SELECT TOP 1 *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL" +
                        " FROM VW_OrderReceiveDoc ORDER BY iDocNo DESC ) LS ) TT ORDER BY iDocNo";
                    bolClearControl = true;
                }
                else
                {
                    // Any other value of Rec is treated as moving to the last document: the
                    // highest iDocNo.
                    strSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM VW_OrderReceiveDoc) AS TOTAL " +
                        " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM VW_OrderReceiveDoc) TT" +
                        " ORDER BY iDocNo DESC";
                    bolClearControl = true;
                }

                // The document number is an Int64 formatted into the SQL text, so only digits and
                // a possible minus sign can enter the query.
                DataTable dtDocLevelNavigationData = this._dbh.GetInitedDataTableObject(strSQL, true);

                if (dtDocLevelNavigationData == null || dtDocLevelNavigationData.Rows.Count == 0)
                {
                    if (bolClearControl)
                    {
                        this.lblNavigation.Text = "No Record Found";
                        this.txtDocNo.Text = "";
                        // With no record at all, the Tag becomes null. The next Convert.ToInt64
                        // reads that as 0, and Edit and Delete are hidden.
                        this.txtDocNo.Tag = null;
                        FormUtil.SetEnableVisible(false, this.cmdEdit, this.cmdDelete);
                    }

                    if (bolShowMessageBox)
                    {
                        // A positive current number means a record was shown, so the message says
                        // the move hit the edge. With 0 it says nothing exists.
                        if (lngDocNo > 0)
                        {
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        }
                        else
                        {
                            Msg.ShowWarning("No record found to navigate");
                        }
                    }

                    return;
                }

                Int64 lngDocNoFound = Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iDocNo"]);
                // Getting back the document already shown means the move found nothing new.
                // NextOrLast on the last record is one case. Only the warning follows, and the
                // form is not reloaded.
                if (lngDocNo == lngDocNoFound)
                {
                    if (bolShowMessageBox)
                    {
                        if (lngDocNo > 0)
                        {
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        }
                        else
                        {
                            Msg.ShowWarning("No record found to navigate");
                        }
                    }
                }
                else
                {
                    this.SetReadModeData(dtDocLevelNavigationData);
                    // The label shows the position as "SL of TOTAL", for example "2 of 3".
                    this.lblNavigation.Text = dtDocLevelNavigationData.Rows[0]["SL"].ToString() + " of " + dtDocLevelNavigationData.Rows[0]["TOTAL"].ToString();
                }
            }
            catch (Exception err)
            {
                // Errors reach the user only when bolShowMessageBox is set. They are always logged
                // with the inner message added.
                if (bolShowMessageBox)
                {
                    Msg.ShowError(err.Message);
                }

                StringBuilder strB = new StringBuilder(err.Message);
                if (err.InnerException != null)
                {
                    strB.AppendLine();
                    strB.AppendLine(err.InnerException.Message);
                }
                Program.LogEvent(strB.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the header from the first row of a navigation result and reloads the item lines
        /// from JobOrderItems. It also decides whether Edit and Delete are offered, based on the
        /// lock period and whether the document has been processed.
        /// </summary>
        private void SetReadModeData(DataTable dtDocLevelNavigationData)
        {
            String strVal;

            Int64 lngDocNo = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iDocNo"]);

            // The quoted 'J' in the custom format is copied as text before a five-digit
            // zero-padded number, so 42 shows as "J00042".
            this.txtDocNo.Text = string.Format("{0:'J'00000}", Convert.ToInt64(lngDocNo));

            // The raw number goes into the Tag. NavigateRecord and SaveUpdateDocument read it from
            // there as the current document.
            this.txtDocNo.Tag = lngDocNo;

            this.dtpDocDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString());
            // A date inside the locked period only matters when the period lock is enabled. The
            // result is used both for the warning label and for hiding Edit and Delete below.
            bool bolNoTransactionInLockPeriod = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(this.dtpDocDate.Value);
            this.lblTranPeriodLockMsg.Visible = bolNoTransactionInLockPeriod;

            this.dtpDeliveryDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDeliveryDate"].ToString());

            strVal = dtDocLevelNavigationData.Rows[0]["vLocationName"].ToString();
            // An empty location name selects the first entry. Otherwise the combo is matched by
            // its text.
            if (strVal.Length == 0)
            {
                this.cmbLocation.SelectedIndex = 0;
            }
            else
            {
                this.cmbLocation.Text = strVal;
            }

            strVal = dtDocLevelNavigationData.Rows[0]["vContactName"].ToString();
            this.rcmbParty.Text1 = strVal;

            strVal = dtDocLevelNavigationData.Rows[0]["vPartyType"].ToString();
            this.rcmbParty.Text2 = strVal;

            strVal = dtDocLevelNavigationData.Rows[0]["iPartyID"].ToString();
            // A blank party id, for example from a null value, is stored as "0", the same way
            // PrepareRecordReadingMode sets it.
            if (strVal.Length == 0)
            {
                strVal = "0";
            }
            this.rcmbParty.Text3 = strVal;

            this.txtReference.Text = dtDocLevelNavigationData.Rows[0]["vReference"].ToString();

            this.txtRemarks.Text = dtDocLevelNavigationData.Rows[0]["vRemarks"].ToString();

            double dNetAmount = Convert.ToDouble(dtDocLevelNavigationData.Rows[0]["dAmount"]);
            // In read mode the total comes from the stored dAmount. dgvProducts_CellValueChanged,
            // which sums the grid, returns early in this mode.
            this.lblNetBalanceAmount.Text = string.Format("{0:0.00}", dNetAmount);

            strVal = MyCore.Trim(dtDocLevelNavigationData.Rows[0]["iJPDocNo"]);
            // A non-empty iJPDocNo means a job process document already uses this one. Edit and
            // Delete are then hidden whatever the privileges or lock state, and the tooltip shows
            // that number in a 'P' format, for example 15 as "P00015".
            if (strVal.Length > 0)
            {
                this.tooltipForm.SetToolTip(this.lblDocProcessed, "This document is already finalized with Job Process Document No. " + string.Format("{0:'P'00000}", Convert.ToInt64(strVal)) + ", it cannot be edited or deleted");
                this.lblDocProcessed.Visible = true;
                FormUtil.SetEnableVisible(false, this.cmdEdit, this.cmdDelete);
            }
            else
            {
                this.lblDocProcessed.Visible = false;
                // Edit and Delete need both the privilege and a date outside the locked period.
                FormUtil.SetEnableVisible(this._bolEditPrivilegeAvailable && !bolNoTransactionInLockPeriod, this.cmdEdit);
                FormUtil.SetEnableVisible(this._bolDeletePrivilegeAvailable && !bolNoTransactionInLockPeriod, this.cmdDelete);
            }

            strVal = dtDocLevelNavigationData.Rows[0]["vUserID"].ToString().Trim();
            this.lblDocUID.Text = strVal;

            this.dgvProducts.Rows.Clear();

            // Each line joins Items for the barcode, name, both units and the conversion factor.
            // Units is joined three times: once for the unit saved on the line and once each for
            // the item's primary and secondary unit.
            StringBuilder strBuildSql = new StringBuilder();

            strBuildSql.AppendLine("SELECT JI.iSL,");
            strBuildSql.AppendLine("   JI.iItemCode,");
            strBuildSql.AppendLine("   I.vBarcode,");
            strBuildSql.AppendLine("   I.vItemFullName,");
            strBuildSql.AppendLine("   I.iPUnitCode,");
            strBuildSql.AppendLine("   U1.vUnitName AS vPUnitName,");
            strBuildSql.AppendLine("   I.iSUnitCode,");
            strBuildSql.AppendLine("   U2.vUnitName AS vSUnitName,");
            strBuildSql.AppendLine("   I.dUnitConvFactor,");
            strBuildSql.AppendLine("   JI.dQty,");
            strBuildSql.AppendLine("   UT.vUnitName,");
            strBuildSql.AppendLine("   JI.iUnitCode,");
            strBuildSql.AppendLine("   JI.dRate,");
            strBuildSql.AppendLine("   JI.dAmount,");
            strBuildSql.AppendLine("   I.bolStockable,");
            strBuildSql.AppendLine("   JI.vDescription");
            strBuildSql.AppendLine("FROM JobOrderItems AS JI");
            strBuildSql.AppendLine("INNER JOIN Units AS UT");
            strBuildSql.AppendLine("   ON JI.iUnitCode = UT.iUnitCode");
            strBuildSql.AppendLine("INNER JOIN Items AS I");
            strBuildSql.AppendLine("   ON JI.iItemCode = I.iItemCode");
            strBuildSql.AppendLine("INNER JOIN Units AS U1");
            strBuildSql.AppendLine("   ON I.iPUnitCode = U1.iUnitCode");
            strBuildSql.AppendLine("INNER JOIN Units AS U2");
            strBuildSql.AppendLine("   ON I.iSUnitCode = U2.iUnitCode");
            strBuildSql.AppendLine("WHERE (JI.iDocNo = @iDocNo)");
            strBuildSql.AppendLine("ORDER BY JI.iSL");

            strVal = strBuildSql.ToString();

            SqlCommand sqlComm = new SqlCommand(strVal);
            // The document number is passed as a BigInt parameter, matching the Int64 held in the
            // Tag.
            sqlComm.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = lngDocNo;

            DataTable dtblProductDetails = this._dbh.GetInitedDataTableObject(sqlComm, true);
            if (dtblProductDetails.Rows.Count > 0)
            {
                // All rows are added at once and then filled by index. In read mode
                // dgvProducts_RowsAdded returns early, so no defaults are applied to these rows.
                this.dgvProducts.Rows.Add(dtblProductDetails.Rows.Count);
                for (int i = 0; i < dtblProductDetails.Rows.Count; i++)
                {
                    String strUnit = "", strUnitOrg = "";
                    this.dgvProducts.Rows[i].Cells[PDC.SL].Value = dtblProductDetails.Rows[i]["iSL"];
                    this.dgvProducts.Rows[i].Cells[PDC.BarcodeSearch].Value = dtblProductDetails.Rows[i]["vBarcode"];
                    long lngItemCode = Convert.ToInt64(dtblProductDetails.Rows[i]["iItemCode"]);
                    strVal = dtblProductDetails.Rows[i]["vItemFullName"].ToString();
                    // The product cell holds a MyItem built from the name and item code, with the
                    // item's Stockable flag in its dictionary.
                    MyItem strItem = new MyItem(strVal, lngItemCode);
                    strItem.SetDictionaryValue("Stockable", dtblProductDetails.Rows[i]["bolStockable"]);
                    this.dgvProducts.Rows[i].Cells[PDC.Product].Value = strItem;
                    this.dgvProducts.Rows[i].Cells[PDC.Qty].Value = dtblProductDetails.Rows[i]["dQty"];
                    DataGridViewComboBoxCell cmboUnit = (DataGridViewComboBoxCell)this.dgvProducts[PDC.Unit, i];
                    strUnit = dtblProductDetails.Rows[i]["vPUnitName"].ToString();
                    lngItemCode = Convert.ToInt64(dtblProductDetails.Rows[i]["iPUnitCode"]);
                    // The primary unit always goes first in the list, with ConvF 1. lngItemCode is
                    // reused here to hold unit codes.
                    strItem = new MyItem(strUnit, lngItemCode);
                    strItem.SetDictionaryValue("ConvF", 1);
                    cmboUnit.Items.Add(strItem);
                    lngItemCode = Convert.ToInt64(dtblProductDetails.Rows[i]["iSUnitCode"]);
                    // strItem now holds the primary unit, so the secondary unit is added only when
                    // its code differs. Its ConvF is the item's dUnitConvFactor, and
                    // dgvProducts_CellEndEdit reads it when the unit changes.
                    if (strItem.MyLong != lngItemCode)
                    {
                        strUnitOrg = dtblProductDetails.Rows[i]["vSUnitName"].ToString();
                        strItem = new MyItem(strUnitOrg, lngItemCode);
                        strItem.SetDictionaryValue("ConvF", dtblProductDetails.Rows[i]["dUnitConvFactor"]);
                        cmboUnit.Items.Add(strItem);
                    }
                    strVal = dtblProductDetails.Rows[i]["vUnitName"].ToString();
                    // The unit saved on the line is matched by name: the primary name picks
                    // Items[0] and the secondary name picks Items[1].
                    if (strVal.Equals(strUnit))
                    {
                        cmboUnit.Value = cmboUnit.Items[0];
                    }
                    else if (strVal.Equals(strUnitOrg))
                    {
                        cmboUnit.Value = cmboUnit.Items[1];
                    }
                    else
                    {
                        // When neither name matches, the unit cell is left without a value and a
                        // warning is logged. The rest of the line is still filled.
                        Program.LogEvent("Could not found the user selected unit for the job order items\r\n\r\nIf this warning occurs then the program should be updated to not to store unit codes for job order items rather it could store whether primary or secondary unit is selected, although this could also cause problem if primary and secondary unit is changed to same type.", REventType.iTWarning, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                    }
                    this.dgvProducts.Rows[i].Cells[PDC.Rate].Value = dtblProductDetails.Rows[i]["dRate"];
                    this.dgvProducts.Rows[i].Cells[PDC.Amount].Value = dtblProductDetails.Rows[i]["dAmount"];

                    this.dgvProducts.Rows[i].Cells[PDC.Description].Value = dtblProductDetails.Rows[i]["vDescription"];
                }
            }
            // Defaults are applied once, to the index of the last grid row, because they were
            // skipped while the rows were being added.
            this.SetDGVProductDefaultCellValue(this.dgvProducts.Rows.Count - 1);
            dtblProductDetails.Dispose();
        }

        #endregion

        #region Voucher Print Methods (PrintOrDisplayVoucher, SaveUpdateDocument)

        /// <summary>
        /// Prints or previews the voucher for iDocNo as an order receipt. The number of copies
        /// comes from the company setting, or from a dialog when the setting says to ask.
        /// </summary>
        private void PrintOrDisplayVoucher(Int64 iDocNo, bool bolPreviewOnly = false)
        {
            int iPrintCopy;
            if (CachedCompanySetting.Default.OrderReceiptPromptPrintCopy)
            {
                // The dialog is created on first use and then reused. It is filled with the
                // default copy count each time it opens.
                if (this._frmPrintCopy == null)
                {
                    this._frmPrintCopy = new NumberSelectionDialog();
                }
                this._frmPrintCopy.ResultValue = CachedCompanySetting.Default.OrderReceiptPrintCopy;
                if (this._frmPrintCopy.ShowDialog(this) == DialogResult.OK)
                {
                    iPrintCopy = Convert.ToInt32(this._frmPrintCopy.ResultValue);
                }
                else
                {
                    // Cancelling the copy dialog skips both printing and preview.
                    return;
                }
            }
            else
            {
                iPrintCopy = CachedCompanySetting.Default.OrderReceiptPrintCopy;
            }

            if (bolPreviewOnly)
            {
                // The preview path passes an explicit false as the last argument. The print path
                // below leaves that argument at the callee's default.
                DocumentMethods.PrintOrDisplayVoucher(iDocNo, iPrintCopy, CachedCompanySetting.Default.OrderReceiptTemplateFile, DocumentType.OrderReceive, false);
            }
            else
            {
                DocumentMethods.PrintOrDisplayVoucher(iDocNo, iPrintCopy, CachedCompanySetting.Default.OrderReceiptTemplateFile, DocumentType.OrderReceive);
            }
        }

        /// <summary>
        /// Saves a new document or updates the loaded one, depending on _fmCurrentFormMode. It
        /// returns with nothing else done when the save fails. In any other mode nothing happens.
        /// </summary>
        private void SaveUpdateDocument(bool bolPrint)
        {
            Int64 iDocNo;
            if (_fmCurrentFormMode == FormMode.AddRecord)
            {
                // A result below 1 means the new document was not saved. Printing, the message and
                // the form reset all depend on a real number.
                iDocNo = SaveOrderReceiveDocument();
                if (iDocNo < 1)
                {
                    return;
                }
                if (bolPrint)
                {
                    // Printing happens before the form is reset, while iDocNo still refers to the
                    // document just saved.
                    this.PrintOrDisplayVoucher(iDocNo);
                }
                // UpdateAutoCompleteSources runs before the form is prepared again, so it reads
                // the remarks just saved.
                this.UpdateAutoCompleteSources();
                this.PrepareComponentsCurrentMode();
                this.txtDocNo.Text = "AUTO";
                if (this.chkConfirmation.Checked)
                {
                    // The message uses the same 'J' format as the document number box, for example
                    // 42 as "J00042".
                    Msg.ShowInfo("The Job Receive Document No. " + string.Format("{0:'J'00000}", iDocNo) + " is saved");
                }
                // In single-document mode the form closes with OK after the save. Otherwise it
                // stays open for the next entry.
                if (this._bolSingleDocMode)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    this.tabControl.SelectedTab = this.tbpTranDetails;
                    // Focus goes to the document date only for users allowed to change it.
                    // Everyone else starts at the delivery date.
                    if (this._bolDateChangePrivilegeAvailable)
                    {
                        this.dtpDocDate.Select();
                    }
                    else
                    {
                        this.dtpDeliveryDate.Select();
                    }
                    if (this._bolShowProductBalance)
                    {
                        this.ReloadFirstPageProductCache();
                    }
                }
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord)
            {
                // For an update, the document number comes from the Tag that SetReadModeData set,
                // not from the formatted text.
                iDocNo = Convert.ToInt64(this.txtDocNo.Tag);
                if (!UpdateOrderReceiveDocument(iDocNo))
                {
                    return;
                }
                if (bolPrint)
                {
                    this.PrintOrDisplayVoucher(iDocNo);
                }
                if (this.chkConfirmation.Checked)
                {
                    // txtDocNo.Text already carries the 'J' format here, so it is used as it is.
                    Msg.ShowInfo("The Job Receive Document No. " + this.txtDocNo.Text + " is updated");
                }
                if (this._bolSingleDocMode)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    this.UpdateAutoCompleteSources();
                    if (this._bolShowProductBalance)
                    {
                        this.ReloadFirstPageProductCache();
                    }
                    // The mode is set to ReadRecord before the components are prepared and the
                    // document is reloaded, so the form shows the saved values in read mode.
                    this._fmCurrentFormMode = FormMode.ReadRecord;
                    this.PrepareComponentsCurrentMode();
                    this.LoadDocumentByDocumentID(iDocNo, true);
                    this.tabControl.SelectedTab = this.tbpTranDetails;
                    this.cmdAdd.Focus();
                }
            }
        }

        #endregion

        #region Form controls event procedures

        /// <summary>
        /// Hides the product picker when any other column is entered. In edit modes, entering the
        /// product column places the picker over the cell and selects the current product in its
        /// list.
        /// </summary>
        private void dgvProducts_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int iRow = e.RowIndex, iCol = e.ColumnIndex;

                if (rcmbProducts.Visible && iCol != PDC.Product)
                {
                    this.rcmbProducts.SelectionFormObject.Visible = false;
                    this.rcmbProducts.Visible = false;
                }

                // Nothing else happens in read mode, or when the grid does not have focus, for
                // example when the current cell is changed by code.
                if (this._fmCurrentFormMode == FormMode.ReadRecord || dgvProducts.Focused == false)
                {
                    return;
                }

                DataGridViewCell currentCell = dgvProducts[iCol, iRow];

                if (iCol == PDC.Product)
                {
                    MyItem strItem;
                    DataGridView dgvInvisibleRecords = this.rcmbProducts.DataGridsObject;
                    // The product cache is filtered by location. It is refiltered and reloaded
                    // only when the selected location differs from the one it holds, and then the
                    // virtual list's row count is reset.
                    if (this._bolShowProductBalance && this.cmbLocation.SelectedItem is MyItem)
                    {
                        MyItem itmSelected = (MyItem)this.cmbLocation.SelectedItem;
                        if (itmSelected.MyLong != this._productCache.ZeroBasedLocationID)
                        {
                            this._productCache.UpdateFilterOnLocationChange(itmSelected.MyLong);
                            this._productCache.ReloadCache();
                            this.SetVirtualProductGridRow(this._productCache.TotalRecordExists);
                        }
                    }

                    rcmbProducts.Height = this.dgvProducts.CurrentRow.Height;
                    rcmbProducts.Width = this.dgvProducts.Columns[iCol].Width;
                    // The picker is placed over the cell with the same row height and column
                    // width, so it covers the cell.
                    rcmbProducts.Location = this.dgvProducts.GetCellDisplayRectangle(iCol, iRow, false).Location;
                    rcmbProducts.Visible = true;

                    strItem = currentCell.Value as MyItem;
                    if (strItem != null)
                    {
                        this.rcmbProducts.Text1 = strItem.MyString;
                        // GetRowSL gives the cache row for this product id, or a negative value
                        // when it is not there. In that case the first row is selected.
                        int iTarget = this._productCache.GetRowSL("PID", strItem.MyLong.ToString());
                        if (iTarget >= 0)
                        {
                            // When the cache row is inside the loaded rows, it is selected only if
                            // the cell in column 5 of that row holds the same item code. Otherwise
                            // the first row is selected.
                            if (iTarget < dgvInvisibleRecords.RowCount)
                            {
                                if (dgvInvisibleRecords[5, iTarget].Value.ToString() == strItem.MyLong.ToString())
                                {
                                    dgvInvisibleRecords[0, iTarget].Selected = true;
                                }
                                else
                                {
                                    dgvInvisibleRecords[0, 0].Selected = true;
                                }
                            }
                            else
                            {
                                // When the position is beyond the rows loaded, the cache is
                                // reloaded and the row count reset before the same check is made.
                                this._productCache.ReloadCache();
                                this.SetVirtualProductGridRow(this._productCache.TotalRecordExists);
                                if (dgvInvisibleRecords[5, iTarget].Value.ToString() == strItem.MyLong.ToString())
                                {
                                    dgvInvisibleRecords[0, iTarget].Selected = true;
                                }
                                else
                                {
                                    dgvInvisibleRecords[0, 0].Selected = true;
                                }
                            }
                        }
                        else
                        {
                            dgvInvisibleRecords[0, 0].Selected = true;
                        }
                    }
                    else
                    {
                        this.rcmbProducts.Text1 = "";
                        dgvInvisibleRecords[0, 0].Selected = true;
                    }

                    // The popup opens only for the product column, after the row to select has
                    // been chosen.
                    this.rcmbProducts.ShowSelectionPopup();
                }
            }
            catch (Exception err)
            {
                // Exceptions here are only logged, so a failure while entering a cell does not
                // interrupt the user.
                StringBuilder strB = new StringBuilder(err.Message);
                if (err.InnerException != null)
                {
                    strB.AppendLine();
                    strB.AppendLine(err.InnerException.Message);
                }
                Program.LogEvent(strB.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void dgvProducts_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // In read mode no defaults are applied to added rows. SetReadModeData applies them
            // itself after filling the grid.
            if (this._fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }

            this.SetDGVProductDefaultCellValue(e.RowIndex);
        }

        /// <summary>
        /// Before the unit cell is edited, the ConvF of the old unit is kept in the cell's Tag.
        /// dgvProducts_CellEndEdit needs it to convert the rate.
        /// </summary>
        private void dgvProducts_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == PDC.Unit)
            {
                MyItem cmboItem = dgvProducts[PDC.Unit, e.RowIndex].Value as MyItem;
                if (cmboItem != null)
                {
                    dgvProducts[PDC.Unit, e.RowIndex].Tag = cmboItem.GetDicDoubleValue("ConvF");
                }
            }
        }

        /// <summary>
        /// Keeps quantity, rate and amount consistent after an edit. Which of them is recalculated
        /// depends on the column that was edited.
        /// </summary>
        private void dgvProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int iRow = e.RowIndex;
            double dQty = 0, dRate = 0, dAmount = 0;

            // Editing the amount recalculates the rate, rounded to two places. For example, an
            // amount of 100 for a quantity of 3 gives 33.33. A quantity of 0 gives a rate of 0.
            if (e.ColumnIndex == PDC.Amount)
            {
                dQty = Convert.ToDouble(this.dgvProducts[PDC.Qty, iRow].FormattedValue);
                dAmount = Convert.ToDouble(this.dgvProducts[PDC.Amount, iRow].FormattedValue);
                if (dQty != 0)
                {
                    dRate = Math.Round(dAmount / dQty, 2);
                }
                this.dgvProducts[PDC.Rate, iRow].Value = dRate;
            }
            else if (e.ColumnIndex == PDC.Qty || e.ColumnIndex == PDC.Rate)
            {
                dRate = Convert.ToDouble(this.dgvProducts[PDC.Rate, iRow].FormattedValue);
                dQty = Convert.ToDouble(this.dgvProducts[PDC.Qty, iRow].FormattedValue);
                // Editing the quantity or the rate recalculates the amount. For example, 2.5 × 40
                // gives 100.00.
                dAmount = Math.Round(dQty * dRate, 2);
                this.dgvProducts[PDC.Amount, iRow].Value = dAmount;
            }
            else if (e.ColumnIndex == PDC.Unit)
            {
                // The factor of the old unit is taken from the Tag and the Tag is cleared, so a
                // later edit starts without it. A factor of 0 or a missing one leaves the values
                // unchanged.
                double dConvertFactor = MyCore.GetDouble(this.dgvProducts[PDC.Unit, iRow].Tag);
                dgvProducts[PDC.Unit, iRow].Tag = null;
                MyItem currentItem = this.dgvProducts[PDC.Unit, iRow].Value as MyItem;
                if (dConvertFactor > 0 && currentItem != null)
                {
                    double dValue = currentItem.GetDicDoubleValue("ConvF");
                    // Moving from the primary unit (factor 1) to a larger unit multiplies the
                    // rate. For example, a rate of 5 with a factor of 12 gives 60, and a quantity
                    // of 2 then gives an amount of 120. The quantity itself is not converted.
                    if (dConvertFactor == 1 && dValue > 1)
                    {
                        dRate = Convert.ToDouble(this.dgvProducts[PDC.Rate, iRow].Value) * dValue;
                        dAmount = Convert.ToDouble(this.dgvProducts[PDC.Qty, iRow].FormattedValue);
                        this.dgvProducts[PDC.Rate, iRow].Value = dRate;
                        dAmount = Math.Round(dAmount * dRate, 2);
                        this.dgvProducts[PDC.Amount, iRow].Value = dAmount;
                    }
                    else if (dConvertFactor > 1 && dValue == 1)
                    {
                        // Moving back to the primary unit divides the rate by the old factor: 60 /
                        // 12 gives 5. Any other pair of factors leaves the rate and amount as they
                        // are.
                        dRate = Convert.ToDouble(this.dgvProducts[PDC.Rate, iRow].Value) / dConvertFactor;
                        dAmount = Convert.ToDouble(this.dgvProducts[PDC.Qty, iRow].FormattedValue);
                        this.dgvProducts[PDC.Rate, iRow].Value = dRate;
                        dAmount = Math.Round(dAmount * dRate, 2);
                        this.dgvProducts[PDC.Amount, iRow].Value = dAmount;
                    }
                }
            }
        }

        private void dgvProducts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changes are ignored in read mode, on the header row and on the new row, so only real
            // item lines affect the total.
            if (this._fmCurrentFormMode == FormMode.ReadRecord || e.RowIndex < 0 || e.RowIndex == this.dgvProducts.NewRowIndex)
            {
                return;
            }

            if (e.ColumnIndex == PDC.Amount)
            {
                // The total is the sum of the whole Amount column, recalculated on every amount
                // change rather than adjusted by the difference.
                double dNetAmount = DGVUtil.GetDGVColumnSum(this.dgvProducts, PDC.Amount);
                this.lblNetBalanceAmount.Text = string.Format("{0:0.00}", dNetAmount);
            }
        }

        #endregion

        /// <summary>
        /// Enables or disables the whole document; the loader stays as it is, so a message it shows
        /// stays readable.
        /// </summary>
        private void EnableDisableDocument(bool bolEnable)
        {
            // Only the form's top-level controls are changed. The controls inside each one are
            // shown enabled or disabled along with it.
            foreach (Control ctl in Controls)
            {
                if (ctl != ldrProgress)
                    ctl.Enabled = bolEnable;
            }
        }
        /// <summary>
        /// After a save, offers the document's remarks among the remarks the box completes from.
        /// </summary>
        private void UpdateAutoCompleteSources()
        {
            string sRemarks = txtRemarks.Text.Trim();
            // The remark is not added when it is empty, already in the list, or when there is no
            // list.
            if (_acscRemarks != null && sRemarks.Length > 0 && !_acscRemarks.Contains(sRemarks))
                _acscRemarks.Add(sRemarks);
        }
        /// <summary>
        /// Gives the product list's virtual grid the cache's row count; its rows are asked for
        /// again from the cache, without reloading it meanwhile.
        /// </summary>
        private void SetVirtualProductGridRow(int iRowCount)
        {
            // The flag is set only while the rows are cleared and the row count is set, and it is
            // turned back off once they are done.
            _bolDoNotReloadProductCacheValue = true;
            rcmbProducts.DataGridsObject.Rows.Clear();
            rcmbProducts.DataGridsObject.RowCount = iRowCount;
            _bolDoNotReloadProductCacheValue = false;
        }
    }
}
