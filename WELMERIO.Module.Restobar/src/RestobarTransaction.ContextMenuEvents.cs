/*
 * Holds the keyboard, checkbox and context-menu event handlers of the RestobarTransaction form.
 * Enter keys move focus along the entry and billing fields. Menu items on the table-status,
 * entered-items, KBOT-details and recent-bills grids act on the single selected row: they open
 * dialogs, export, print, edit or cancel a KBOT, or open a sale document. Editing reads the KOT
 * header and its items from the database, fills the entry tab and records the id in
 * _iKBOTIDInEdit. Cancelling deletes the KOT inside one SQL transaction. Deleting an entered item
 * and ticking the complementary box both change the running total in txtWelmerioKBOTAmount, which
 * the edit path also sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using WELMERIO.Core.Util;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;

namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction
    {
        /// <summary>
        /// Strips leading and trailing whitespace from the amount text when focus leaves the box;
        /// no parsing or range check happens here.
        /// </summary>
        private void numAmount_Leave(object sender, EventArgs e)
        {
            numAmount.Text = numAmount.Text.Trim();
        }       

        /// <summary>
        /// Enter jumps to the table reference combo. SuppressKeyPress stops the key from also
        /// reaching the text box itself, so no beep or character is produced. Other keys pass
        /// through unchanged.
        /// </summary>
        private void txtKBOTSL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                cmbTableRef.Focus();
            }
        }

        /// <summary>
        /// Enter moves focus to the product picker so the next item can be entered right after the
        /// serial number.
        /// </summary>
        private void txtSL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                rcmbProducts.Focus();
            }
        }

        /// <summary>
        /// Enter sends focus to whichever save button matches the billing default. If
        /// IsBillingDefaultSaveActionSavePrint returns true, the save-and-print button gets focus;
        /// otherwise the plain save button does. Any other key returns at once and is left
        /// untouched.
        /// </summary>
        private void txtSaleDocShowNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }
            e.SuppressKeyPress = true;
            if (IsBillingDefaultSaveActionSavePrint())
            {
                cmdSavePrintBillGen.Focus();
            }
            else
            {
                cmdSaveBillGen.Focus();
            }
        }

        /// <summary>
        /// Same Enter behaviour as the serial box: Enter goes to the table reference combo and the
        /// key is swallowed.
        /// </summary>
        private void txtKBOTDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                cmbTableRef.Focus();
            }
        }

        /// <summary>
        /// Writes the string "0.00" into the cells, so after this those cells hold text rather than
        /// numbers. Any code that reads them must convert the value.
        /// </summary>
        private void chkComplementaryKBOT_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box zeroes the welmerio total and columns 5 and 6 of every row. Unchecking
            // it does not bring the old values back.
            if (chkComplementaryKBOT.Checked)
            {
                txtWelmerioKBOTAmount.Text = "0.00";
                for (int rowIndex = 0; rowIndex < dgvSelectedKBOTItems.Rows.Count; rowIndex++)
                {
                    dgvSelectedKBOTItems.Rows[rowIndex].Cells[5].Value = "0.00";
                    dgvSelectedKBOTItems.Rows[rowIndex].Cells[6].Value = "0.00";
                }
            }
        }

        /// <summary>
        /// Mirrors txtSaleDocShowNo_KeyDown, so Enter on the paid checkbox lands on the default
        /// save button chosen by the billing setting.
        /// </summary>
        private void chkMarkPaid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }
            e.SuppressKeyPress = true;
            if (IsBillingDefaultSaveActionSavePrint())
            {
                cmdSavePrintBillGen.Focus();
            }
            else
            {
                cmdSaveBillGen.Focus();
            }
        }

        #region Table Status

        /// <summary>
        /// Cancels the menu unless the grid has rows and exactly one row is selected, so every item
        /// in this menu opens with a single-row selection.
        /// </summary>
        private void ctxmnuTableStatus_Opening(object sender, CancelEventArgs e)
        {
            if (dgvTableStatus.RowCount == 0 || dgvTableStatus.SelectedRows.Count != 1)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Passes true to UpdateTableDetails for the selected table.
        /// </summary>
        private void tsmiTSDetails_Click(object sender, EventArgs e)
        {
            UpdateTableDetails(true);
        }

        /// <summary>
        /// Transfer and merge share PerformTableTransferOrMerge. True selects transfer here and
        /// false selects merge below.
        /// </summary>
        private void tsmiTSTableTransfer_Click(object sender, EventArgs e)
        {
            PerformTableTransferOrMerge(true);
        }

        private void tsmiTSTableMerge_Click(object sender, EventArgs e)
        {
            PerformTableTransferOrMerge(false);
        }

        /// <summary>
        /// Builds the transfer dialog the first time it is needed and reuses it afterwards. The
        /// front-desk checks therefore run only until the dialog exists; later clicks go straight
        /// to loading the selected row into it.
        /// </summary>
        private void tsmiTSTableToRoomTransfer_Click(object sender, EventArgs e)
        {
            if (dgvTableStatus.RowCount == 0 || dgvTableStatus.SelectedRows.Count == 0)
            {
                return;
            }
            if (_frmTableToRoomTransfer == null)
            {
                // All three conditions must hold: front desk active, a mapped service place id
                // above zero, and room service allowed. If any fails, the click does nothing and
                // no message is shown.
                if  (!(_Is_FrontDesk_Active && FrontDeskSettings.Default.MappedServicePlaceID > 0 && _restProfileSetting.AllowRoomService))
                {
                    return;
                }
                int index = MyItem.GetIndexOf(cmbServicePlace, FrontDeskSettings.Default.MappedServicePlaceID);
                // A negative index means the mapped room-service place is not among the items of
                // cmbServicePlace, so the dialog cannot be bound to it.
                if (index < 0)
                {
                    Msg.ShowWarning("Room service place is not loaded or available for the current user");
                    return;
                }
                MyItem servicePlaceItem = cmbServicePlace.Items[index] as MyItem;
                // The dialog receives the room-service place's id (MyLong) and display name
                // (MyString) from the combo item.
                _frmTableToRoomTransfer = new TableToRoomTransferDialog(_logHandler, _restobarMode, servicePlaceItem.MyLong, servicePlaceItem.MyString);
            }
            // The table reference is read through FormattedValue, which is the text shown in the
            // cell. The place name uses the raw Value, and the place id is converted to long.
            string tableRef = dgvTableStatus.SelectedRows[0].Cells[colTableStatusTableRef.Index].FormattedValue.ToString();
            string servicePlaceName = dgvTableStatus.SelectedRows[0].Cells[colTableStatusServicePlace.Index].Value.ToString();
            long iServicePlaceID = Convert.ToInt64 (dgvTableStatus.SelectedRows[0].Cells[colTableStatusServicePlaceID.Index].Value);
            _frmTableToRoomTransfer.SetTableToRoomTransferData(tableRef, servicePlaceName, iServicePlaceID);
            // The grid is refreshed only when the dialog returns OK; a cancelled dialog leaves the
            // grid as it was.
            if (_frmTableToRoomTransfer.ShowDialog() == DialogResult.OK)
            {
                RefreshTableStatusGrid(100);
            }
        }

        /// <summary>
        /// Does nothing silently unless exactly one row is selected and the user holds the sale-add
        /// privilege. Any failure is logged with its inner message, while the user sees only the
        /// outer message.
        /// </summary>
        private void tsmiTSEstimatePrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvTableStatus.SelectedRows.Count != 1 || !_bolSaleAddPrivilegeAvailable)
                {
                    return;
                }
                int rowIndex = dgvTableStatus.SelectedRows[0].Index;
                // The service place id and table reference identify the running table whose
                // estimate slip is printed or shown.
                long iServicePlaceID = MyCore.GetLong(dgvTableStatus[colTableStatusServicePlaceID.Index, rowIndex].Value);
                string sTableRef = dgvTableStatus[colTableStatusTableRef.Index, rowIndex].FormattedValue.ToString();
                PrintOrDisplayEstimateSlip(iServicePlaceID, sTableRef);
            }
            catch (Exception ex)
            {
                // Builds the log text from the outer message, followed by the inner exception's
                // message on a new line when one exists.
                StringBuilder sbMegentExceptionMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    // https://msdn.microsoft.com/en-us/library/system.exception.innerexception(v=vs.110).aspx
                    sbMegentExceptionMsg.AppendLine();
                    sbMegentExceptionMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbMegentExceptionMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Switches to the billing tab and loads bill data for the table selected in the status
        /// grid. The same single-selection and privilege gate as the estimate print applies.
        /// </summary>
        private void tsmiTSBillGen_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvTableStatus.SelectedRows.Count != 1 || !_bolSaleAddPrivilegeAvailable)
                {
                    return;
                }
                tabControl.SelectTab(tbpBillGen);
                // Clears the billing table combo first: Tag is set to 0 and nothing is selected.
                // This ensures the loaded data comes only from the text set next.
                cmbTableRefBilling.Tag = 0;
                cmbTableRefBilling.SelectedIndex = -1;
                // Errors from setting the table text or loading bill data are swallowed here. The
                // tab switch and the cleared combo stay as they are, and the outer catch only sees
                // failures from the earlier steps.
                try
                {
                    cmbTableRefBilling.Text = GetSelectedTableRefFromGrid(dgvTableStatus.SelectedRows[0].Index);
                    LoadBillGenerationData();
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                StringBuilder sbMegentExceptionMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    // https://msdn.microsoft.com/en-us/library/system.exception.innerexception(v=vs.110).aspx
                    sbMegentExceptionMsg.AppendLine();
                    sbMegentExceptionMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbMegentExceptionMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError(ex.Message);
            }
        }

        private void tsmiTSColumnVisibility_Click(object sender, EventArgs e)
        {
            // Opens the shared column configuration dialog for the status grid, titled "Table
            // Status".
            ShowColumnConfigDialog(dgvTableStatus, "Table Status");
        }

        private void tsmiTSExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvTableStatus);
        }

        private void tsmiTSRefresh_Click(object sender, EventArgs e)
        {
            // Refreshes with 0, where the post-transfer and cancel paths pass 100.
            RefreshTableStatusGrid(0);
        }
        #endregion

        #region KBOT Entry

        #region Selected KBOT Items
        /// <summary>
        /// The menu always opens, but Delete is enabled only when exactly one entered item is
        /// selected; export stays available.
        /// </summary>
        private void ctxmnuKBOTEntryItems_Opening(object sender, CancelEventArgs e)
        {
            tsmiDeleteKBOTEnteredItem.Enabled = dgvSelectedKBOTItems.SelectedRows.Count == 1;
        }

        private void tsmiDeleteKBOTEnteredItem_Click(object sender, EventArgs e)
        {
            // Aborts when nothing is selected. When the warn box is ticked, it also aborts on any
            // answer other than Yes, including Cancel. With the box unticked, the row is removed
            // without asking.
            if (dgvSelectedKBOTItems.SelectedRows.Count == 0 || (chkWarnKBOTEntry.Checked &&
                Msg.AskQuestion("Are you sure to remove the selected item form " + _sKBOTName + "?",
                MessageBoxButtons.YesNoCancel) != DialogResult.Yes))
            {
                return;
            }
            // Column 6 holds the line amount. The welmerio total is reduced by it, then rounded to
            // two decimals with Math.Round. For
            // example, 125.50 - 40.25 = 85.25, which is shown as 85.25.
            double dWelmerioAmount;
            double.TryParse(txtWelmerioKBOTAmount.Text, out dWelmerioAmount); // Reset welmerio amount before deleting the selected record
            // The line amount is read before the row is removed, because after Remove,
            // SelectedRows[0] would no longer be that row.
            dWelmerioAmount -= Convert.ToDouble(dgvSelectedKBOTItems.SelectedRows[0].Cells[6].Value);
            dgvSelectedKBOTItems.Rows.Remove(dgvSelectedKBOTItems.SelectedRows[0]);
            dWelmerioAmount = Math.Round(dWelmerioAmount, 2);
            txtWelmerioKBOTAmount.Text = string.Format("{0:0.00}", dWelmerioAmount);

            // Re-calculate the S. Nos
            int iRowCount = dgvSelectedKBOTItems.Rows.Count;
            // Serials are rewritten from the last row up to the first, and txtSL gets the next
            // free serial. Example: five rows, the second deleted, four left; cells become 4, 3,
            // 2, 1 from the bottom up and txtSL shows 5. An empty grid resets txtSL to 1.
            if (iRowCount > 0)
            {
                txtSL.Text = (iRowCount + 1).ToString();
                for (; iRowCount > 0; iRowCount--)
                {
                    dgvSelectedKBOTItems.Rows[iRowCount - 1].Cells[0].Value = iRowCount;
                }
            }
            else
            {
                txtSL.Text = "1";
            }
        }

        private void tsmiExportKBOTEnteredItem_Click(object sender, EventArgs e)
        {
            // Exports the entered-items grid through the shared DGVUtil export.
            DGVUtil.ExportGridData(dgvSelectedKBOTItems);
        }
        #endregion

        #region KBOT Details
        /// <summary>
        /// Same rule as the table-status menu: the menu opens only for exactly one selected row in
        /// a non-empty grid.
        /// </summary>
        private void ctxmnuKBOTDetails_Opening(object sender, CancelEventArgs e)
        {
            if (dgvKBOTDetails.RowCount == 0 || dgvKBOTDetails.SelectedRows.Count != 1)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Loads a saved KBOT back into the entry tab for editing. The tab switch comes first.
        /// CanelCurrentKBOTInProgress runs next, because || short-circuits, and it must return true
        /// before the selection is checked. The confirmation defaults to No. The header and items
        /// are then read, and a missing or billed KBOT is rejected. The form is filled and
        /// _iKBOTIDInEdit is set last.
        /// </summary>
        private void tsmiKSEditKBOT_Click(object sender, EventArgs e)
        {
            tabControl.SelectedTab = tbpKBOTEntry;
            if (!CanelCurrentKBOTInProgress() || dgvKBOTDetails.SelectedRows.Count == 0 || (chkWarnKBOTEntry.Checked &&
                Msg.AskQuestion("Are you sure to edit the selected " + _sKBOTName + "?",
                MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes))
            {
                return;
            }
            DBH dbh = null;
            try
            {
                dbh = new DBH("Edit EBOT", true);

                // 1. Init kot data
                long iKOTID = Convert.ToInt64(dgvKBOTDetails.SelectedRows[0].Cells[colKBOTDetailsID.Index].Value);
                StringBuilder sbCommandText = new StringBuilder();
                SqlCommand cmdInitKOTData = new SqlCommand();
                // One SqlCommand and its single @iKOTID parameter serve both queries; only
                // CommandText is swapped between them.
                cmdInitKOTData.Parameters.Add("@iKOTID", SqlDbType.BigInt).Value = iKOTID;
                sbCommandText.Length = 0;
                sbCommandText.AppendLine("SELECT K.iKOTID,");
                sbCommandText.AppendLine(" K.dteKOTDate,");
                sbCommandText.AppendLine(" K.iKOTDailySL,");
                sbCommandText.AppendLine(" K.vTableRef,");
                sbCommandText.AppendLine(" K.iAgentID,");
                sbCommandText.AppendLine(" W.vContactName AS vWaiterName,");
                sbCommandText.AppendLine(" K.bolComplementary,");
                sbCommandText.AppendLine(" K.iSaleDocID,");
                sbCommandText.AppendLine(" K.iServicePlaceID");
                sbCommandText.AppendLine("FROM KOT AS K");
                // A left join keeps a KOT that has no matching ledger row, in which case
                // vWaiterName comes back as DBNull.
                sbCommandText.AppendLine("LEFT OUTER JOIN GLedger AS W");
                sbCommandText.AppendLine(" ON K.iAgentID = W.iLedgerID");
                sbCommandText.AppendLine("WHERE (K.iKOTID = @iKOTID)");
                string sCommandText = sbCommandText.ToString();
                cmdInitKOTData.CommandText = sCommandText;
                DataTable dtInitKOTData = dbh.GetInitedDataTableObject(cmdInitKOTData, true);
                if (dtInitKOTData.Rows.Count == 0)
                {
                    throw new Exception("The " + _sKBOTName + " is no more exist");
                }
                // A DBNull iSaleDocID turns into an empty string, so any non-empty text means a
                // sale document is linked. The exception is caught below and shown to the user.
                if (dtInitKOTData.Rows[0]["iSaleDocID"].ToString().Length > 0)
                {
                    throw new Exception("The " + _sKBOTName + " is already billed it cannot be edited");
                }
                sbCommandText.Length = 0;
                // 2. Init kot entries
                sbCommandText.AppendLine("SELECT KI.iSL,");
                sbCommandText.AppendLine("   KI.iItemCode,");
                sbCommandText.AppendLine("   I.vItemFullName,");
                sbCommandText.AppendLine("   I.iFormulaType,");
                sbCommandText.AppendLine("   I.bolFormulaEnabled,");
                sbCommandText.AppendLine("   I.bolStockable,");
                sbCommandText.AppendLine("   KI.dQty,");
                sbCommandText.AppendLine("   KI.iUnitCode,");
                sbCommandText.AppendLine("   U.vUnitName,");
                // dUnitConvF is 1 when the line uses the item's primary unit; otherwise it is the
                // item's conversion factor.
                sbCommandText.AppendLine("   CASE ");
                sbCommandText.AppendLine("      WHEN (KI.iUnitCode = I.iPUnitCode)");
                sbCommandText.AppendLine("         THEN 1");
                sbCommandText.AppendLine("      ELSE I.dUnitConvFactor");
                sbCommandText.AppendLine("      END AS dUnitConvF,");
                sbCommandText.AppendLine("   KI.dRate,");
                // The line amount is computed in SQL, for example 2 × 45.50 = 91.00, rather than
                // read from a stored column.
                sbCommandText.AppendLine("   KI.dRate * KI.dQty AS dAmount");
                sbCommandText.AppendLine("FROM KOTItems AS KI");
                // Inner joins drop any KOT line whose item or unit row no longer exists, so such
                // lines do not reach the form.
                sbCommandText.AppendLine("INNER JOIN Items AS I");
                sbCommandText.AppendLine("   ON KI.iItemCode = I.iItemCode");
                sbCommandText.AppendLine("INNER JOIN Units AS U");
                sbCommandText.AppendLine("   ON KI.iUnitCode = U.iUnitCode");
                sbCommandText.AppendLine("WHERE (KI.iKOTID = @iKOTID)");
                sbCommandText.AppendLine("ORDER BY KI.iSL");
                sCommandText = sbCommandText.ToString();
                cmdInitKOTData.CommandText = sCommandText;
                DataTable dtInitKOTEntries = dbh.GetInitedDataTableObject(cmdInitKOTData, true);

                string sTableRef = dtInitKOTData.Rows[0]["vTableRef"].ToString();
                long iServicePlaceID = Convert.ToInt64(dtInitKOTData.Rows[0]["iServicePlaceID"]);
                // A waiter id below 1 is treated below as "no waiter".
                long iWaiterID = MyCore.GetLong(dtInitKOTData.Rows[0]["iAgentID"]);
                // Forst attempt to init room guest details
                string sGuestDetailsDisplayText = string.Empty;
                object oGuestDetailsTag = null;
                long iInitedRoomNo;
                // This may throw when the place is the front-desk place but no checked-in guest
                // matches. Because it runs before any control is changed, a failure leaves the
                // form as it was.
                bool bHostelRunningTable = InitGuestDetails(dbh, sTableRef, iServicePlaceID, out sGuestDetailsDisplayText,
                    out oGuestDetailsTag, out iInitedRoomNo);

                dtpKBOTDate.Value = RUtility.GetValidDate(dtInitKOTData.Rows[0]["dteKOTDate"].ToString());
                txtKBOTSL.Text = dtInitKOTData.Rows[0]["iKOTDailySL"].ToString();
                // The table combo is locked so the table of the KBOT being edited cannot be
                // changed.
                cmbTableRef.Enabled = false;
                if (bHostelRunningTable)
                {
                    cmbTableRef.Text = iInitedRoomNo.ToString(); // Should be set, aftr it is guest room
                    cmbTableRef.ForeColor = SystemColors.WindowText;
                }
                else
                {
                    // When the stored reference is not in the list, it is still shown as text but
                    // coloured red to mark it as unmatched.
                    int findIndex = cmbTableRef.FindStringExact(sTableRef);
                    if (findIndex >= 0)
                    {
                        cmbTableRef.SelectedIndex = findIndex;
                        cmbTableRef.ForeColor = SystemColors.WindowText;
                        // If the selected item renders as empty text, the stored reference is put
                        // back so the box is not blank.
                        if (cmbTableRef.Text.Length == 0)
                        {
                            cmbTableRef.Text = sTableRef;
                        }
                    }
                    else
                    {
                        cmbTableRef.SelectedIndex = -1;
                        cmbTableRef.Text = sTableRef;
                        cmbTableRef.ForeColor = Color.Red;
                    }
                }

                cmbServicePlace.SelectedIndex = MyItem.GetIndexOf(cmbServicePlace, iServicePlaceID);
                cmbServicePlace.Enabled = false;
                MyItem mItemServicePlace = (cmbServicePlace.SelectedItem as MyItem);
                // A null selection means the stored place id is not among the combo items. A
                // placeholder item carrying that id is added and selected so the id stays
                // available.
                if (mItemServicePlace == null)
                {
                    // Orphan kot (Service Place has been deleted)
                    mItemServicePlace = new MyItem("UNKNOWN", iServicePlaceID);
                    cmbServicePlace.SelectedIndex = cmbServicePlace.Items.Add(mItemServicePlace);
                }

                // Init Waiter Details
                if (iWaiterID < 1)
                {
                    rcmbWaiter.Text1 = "";
                    rcmbWaiter.Text2 = "Not Applicable";
                    rcmbWaiter.Text3 = "0";
                }
                else
                {
                    rcmbWaiter.Text1 = "";
                    rcmbWaiter.Text2 = dtInitKOTData.Rows[0]["vWaiterName"].ToString();
                    rcmbWaiter.Text3 = iWaiterID.ToString();
                }
                // Setting Checked raises chkComplementaryKBOT_CheckedChanged only when the value
                // actually changes. Rows added below keep the stored amounts, since they are added
                // afterwards.
                chkComplementaryKBOT.Checked = Convert.ToBoolean(dtInitKOTData.Rows[0]["bolComplementary"]);

                if (bHostelRunningTable)
                {
                    lblRoomGuestIdentityValue.Text = sGuestDetailsDisplayText;
                    lblRoomGuestIdentityValue.ForeColor = System.Drawing.Color.Green;
                    lblRoomGuestIdentityValue.Tag = oGuestDetailsTag;
                }
                else
                {
                    lblRoomGuestIdentityValue.Text = "Running Table...";
                    lblRoomGuestIdentityValue.ForeColor = SystemColors.ControlText;
                    lblRoomGuestIdentityValue.Tag = null;
                }

                // Load kot entries
                double dWelmerioTotal = 0;
                // Serials are renumbered from 1 in query order, which is sorted by the stored iSL.
                // Stored serials 1, 3, 4 therefore show as 1, 2, 3.
                for (int iRow = 0; iRow < dtInitKOTEntries.Rows.Count; iRow++)
                {
                    int iSL = iRow + 1;
                    string sItemName = dtInitKOTEntries.Rows[iRow]["vItemFullName"].ToString();
                    long iItemCode = Convert.ToInt64(dtInitKOTEntries.Rows[iRow]["iItemCode"]);
                    int iFormulaType = Convert.ToInt32(dtInitKOTEntries.Rows[iRow]["iFormulaType"]);
                    bool bFormulaEnabled = Convert.ToBoolean(dtInitKOTEntries.Rows[iRow]["bolFormulaEnabled"]);
                    double dQty = Convert.ToDouble(dtInitKOTEntries.Rows[iRow]["dQty"]);
                    long iUnitCode = Convert.ToInt64(dtInitKOTEntries.Rows[iRow]["iUnitCode"]);
                    string sUnitName = dtInitKOTEntries.Rows[iRow]["vUnitName"].ToString();
                    double dUnitConversion = Convert.ToDouble(dtInitKOTEntries.Rows[iRow]["dUnitConvF"]);
                    MyItem miItemUnit = GetProductUnit(iUnitCode, sUnitName, dUnitConversion);
                    double dRate = Convert.ToDouble(dtInitKOTEntries.Rows[iRow]["dRate"]);
                    double dAmount = Convert.ToDouble(dtInitKOTEntries.Rows[iRow]["dAmount"]);
                    bool bStockable = Convert.ToBoolean(dtInitKOTEntries.Rows[iRow]["bolStockable"]);
                    // Add entry
                    AddNewKBOTItemRow(iSL, sItemName, iItemCode, iFormulaType, bFormulaEnabled, dQty,
                        miItemUnit, dRate, dAmount, bStockable);
                    // The running total sums the SQL-computed amounts. Lines of 91.00 and 30.00
                    // give 121.00, written below as "121.00".
                    dWelmerioTotal += dAmount;
                }
                txtWelmerioKBOTAmount.Text = dWelmerioTotal.ToString("0.00"); // Used to compare (Validations)

                // Set only after every step succeeded, so a failed load never marks a KBOT as
                // being edited.
                _iKBOTIDInEdit = iKOTID;
                rcmbProducts.TextBox1.Select();
                return;
            }
            catch (SqlException sqlEx)
            {
                // A user-friendly message replaces the raw SQL error. When reconnection is
                // required, the connection is closed and reopened, and the message notes if
                // reopening failed. The raw message is what gets logged.
                bool bReConnectRQD;
                string sMsg = DBH.GetUserFriendlySQLError(sqlEx, out bReConnectRQD);
                if (bReConnectRQD)
                {
                    dbh.CloseConnection();
                    if (dbh.GetConnection() == null)
                    {
                        sMsg += "\r\nRe-connection to database also failed";
                    }
                }
                _logHandler.LogEvent(sqlEx.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError(sMsg);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMegentExceptionMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    // https://msdn.microsoft.com/en-us/library/system.exception.innerexception(v=vs.110).aspx
                    sbMegentExceptionMsg.AppendLine();
                    sbMegentExceptionMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbMegentExceptionMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs on every path, including the early return after a successful load, so the
                // connection opened for the edit is always closed.
                if (dbh != null)
                {
                    dbh.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Returns true only when the front desk is active, the service place is the mapped
        /// front-desk place, and the table reference parses into a reservation number and room
        /// number. In every other case it returns false with the "Running Table..." defaults. A
        /// front-desk reference whose guest is not checked in throws instead of returning false.
        /// </summary>
        private bool InitGuestDetails(DBH dbh, string sTableRef, long iServicePlaceID, out string sGuestDetailsDisplayText,
            out object oGuestDetailsTag, out long iRoomNo)
        {
            sGuestDetailsDisplayText = "Running Table...";
            oGuestDetailsTag = null;
            iRoomNo = 0;
            if (!(_Is_FrontDesk_Active && FrontDeskSettings.Default.MappedServicePlaceID == iServicePlaceID))
            {
                return false; // bHostelRunningTable already false
            }
            string sReservationNo;
            if (!FrontDeskShared.ParseTableRefForFrontDeskSupport(sTableRef, out sReservationNo, out iRoomNo))
            {
                return false;
            }
            // A null database name becomes empty, and each ] is doubled so the name stays inside
            // its [ ] brackets in the query.
            string sFrontDeskDatabaseName = (CachedCompanySetting.Default.FrontDeskDatabaseName ?? string.Empty).Replace("]", "]]");
            StringBuilder sbCommandText = new StringBuilder();
            sbCommandText.AppendLine("SELECT GM.vGRCNo,");
            // The guest name is built from salutation, first name and last name, with the trims
            // removing spaces left around blank parts.
            sbCommandText.AppendLine("       RTRIM(LTRIM(GM.vSalutation+N' '+GM.vFirstName)+N' '+GM.vLastName) AS vGuest");
            sbCommandText.AppendFormat("FROM [{0}].dbo.BookCheckInOut AS BCIO \r\n", sFrontDeskDatabaseName);
            sbCommandText.AppendFormat("     INNER JOIN [{0}].dbo.Reservation AS RV ON BCIO.vReservationNo = RV.vReservationNo \r\n",
                sFrontDeskDatabaseName);
            sbCommandText.AppendFormat("     INNER JOIN [{0}].dbo.GuestMaster AS GM ON RV.iGuestID = GM.iGuestID \r\n",
                sFrontDeskDatabaseName);
            sbCommandText.AppendLine("WHERE BCIO.iRoomNo = @iRoomNo"); // Do not compare with string
            sbCommandText.AppendLine("  AND BCIO.vReservationNo = @vReservationNo");
            // Only rows without a check-out time count, so a guest who has left no longer matches
            // the room.
            sbCommandText.AppendLine("  AND BCIO.dteCheckOut IS NULL"); // Not a checked-out guest
            SqlCommand cmdInitGuest = new SqlCommand(sbCommandText.ToString());
            cmdInitGuest.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;
            cmdInitGuest.Parameters.Add("@iRoomNo", SqlDbType.BigInt).Value = iRoomNo;
            DataTable dtGuests = dbh.GetInitedDataTableObject(cmdInitGuest, true);
            // The same StringBuilder is reused to compose the error text once the query has run.
            if (dtGuests.Rows.Count == 0)
            {
                sbCommandText.Length = 0;
                sbCommandText.Append("No checked-in guest found for the ");
                sbCommandText.Append("Room No. ");
                sbCommandText.Append(iRoomNo.ToString());
                sbCommandText.Append(" with the Reservation No. ");
                sbCommandText.Append(sReservationNo);
                throw new Exception(sbCommandText.ToString());
            }
            // Builds the label text in the fixed order guest | Registration No. | GRC No. | Room
            // No., using the first matching row.
            sGuestDetailsDisplayText = String.Format("{0} | Registration No. {1} | GRC No. {2} | Room No. {3}",
                dtGuests.Rows[0]["vGuest"], sReservationNo, dtGuests.Rows[0]["vGRCNo"], iRoomNo);
            // The tag holds the table reference rebuilt from the room number and reservation
            // number.
            oGuestDetailsTag = FrontDeskShared.GetTableRefForFrontDeskSupport(iRoomNo, sReservationNo);
            return true;
        }

        /// <summary>
        /// Deletes the selected KBOT after a confirmation that defaults to No. Dependent rows are
        /// removed first, then the KOT row, all inside one transaction. On any error the
        /// transaction is rolled back and the user sees the message.
        /// </summary>
        private void tsmiKSCancelKBOT_Click(object sender, EventArgs e)
        {
            if (dgvKBOTDetails.SelectedRows.Count == 0 || Msg.AskQuestion("Are you sure to cancel the selected " + _sKBOTName + "?",
                MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            long iKOTID = Convert.ToInt64(dgvKBOTDetails.SelectedRows[0].Cells[colKBOTDetailsID.Index].Value);
            DBH dbh = null;
            SqlConnection localSQLConn;
            SqlCommand localSQLCmd;
            SqlTransaction sqlLocalSQLTran = null;
            try
            {
                /* KOTItems deleted by SQL Server: Cascade Action */

                // 1. Reset forgein links
                dbh = new DBH("Cancel KBOT", true);
                localSQLConn = dbh.GetConnection();
                localSQLCmd = localSQLConn.CreateCommand();
                // The transaction is begun on the connection from dbh, and the command is bound to
                // both so every statement below runs inside it.
                sqlLocalSQLTran = localSQLConn.BeginTransaction();
                localSQLCmd.Connection = localSQLConn;
                localSQLCmd.Transaction = sqlLocalSQLTran;

                // 2. Delete rows matching the kotid from the non-master tables
                DeleteKBOTNonMasterRecords(dbh, iKOTID, localSQLCmd, "Delete Default"); // non-master first

                // 3. Delete the master kot records
                localSQLCmd.Parameters.Clear();
                localSQLCmd.Parameters.Add("@iKOTID", SqlDbType.BigInt).Value = iKOTID;
                // following delete command cascading deletes all the kotitem rows pointed by the given iKotID
                string sCommandText = "DELETE FROM KOT WHERE iKOTID = @iKOTID";
                localSQLCmd.CommandText = sCommandText;
                localSQLCmd.ExecuteNonQuery();

                sqlLocalSQLTran.Commit();
                // Nulling the transaction after Commit stops the catch blocks from trying to roll
                // back a committed transaction.
                sqlLocalSQLTran = null;

                // The details grid is emptied because the deleted KBOT row would otherwise stay
                // visible.
                dgvKBOTDetails.DataSource = null;
                RefreshTableStatusGrid(100); // might be automatically refreshed
            }
            catch (SqlException sqlEx)
            {
                bool bReConnectRQD;
                string sMsg = DBH.GetUserFriendlySQLError(sqlEx, out bReConnectRQD);
                // Rollback failures are ignored so that the original SQL error is still reported
                // and logged.
                try // Roll-back the transaction
                {
                    if (sqlLocalSQLTran != null)
                    {
                        sqlLocalSQLTran.Rollback();
                    }
                }
                catch
                {

                }
                sqlLocalSQLTran = null;
                if (bReConnectRQD)
                {
                    dbh.CloseConnection();
                    if (dbh.GetConnection() == null)
                    {
                        sMsg += "\r\nRe-connection to database also failed";
                    }
                }
                _logHandler.LogEvent(sqlEx.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError(sMsg);
            }
            catch (Exception ex)
            {
                // Same rollback as for SQL errors, used when a non-SQL exception interrupts the
                // transaction.
                try // Roll-back the transaction
                {
                    if (sqlLocalSQLTran != null)
                    {
                        sqlLocalSQLTran.Rollback();
                    }
                }
                catch
                {

                }
                sqlLocalSQLTran = null;
                Msg.ShowError(ex.Message);
                StringBuilder sbMegentExceptionMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    // https://msdn.microsoft.com/en-us/library/system.exception.innerexception(v=vs.110).aspx
                    sbMegentExceptionMsg.AppendLine();
                    sbMegentExceptionMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbMegentExceptionMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                if (dbh != null)
                {
                    dbh.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Prints or displays the selected KBOT. The yes/no question is asked only when
        /// PromptSlipSelection is off; with it on, the call proceeds straight to
        /// PrintOrDisplayKBOT.
        /// </summary>
        private void tsmiKSPrintKBOT_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvKBOTDetails.SelectedRows.Count == 0)
                {
                    return;
                }
                if (!RestobarSetting.Default.PromptSlipSelection && Msg.AskQuestion("Are you sure to Print the selected " + _sKBOTName + "?",
                    MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                {
                    return;
                }
                int iKOTID = Convert.ToInt32(dgvKBOTDetails.SelectedRows[0].Cells[colKBOTDetailsID.Index].Value);
                PrintOrDisplayKBOT(iKOTID);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMegentExceptionMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    // https://msdn.microsoft.com/en-us/library/system.exception.innerexception(v=vs.110).aspx
                    sbMegentExceptionMsg.AppendLine();
                    sbMegentExceptionMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbMegentExceptionMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void tsmiKExportKBOT_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvKBOTDetails);
        }

        private void tsmiKSColumnVisibility_Click(object sender, EventArgs e)
        {
            // The dialog title is the configurable KBOT name followed by " Details".
            ShowColumnConfigDialog(dgvKBOTDetails, _sKBOTName + " Details");
        }
        #endregion

        #endregion

        #region Recent Sale Bills

        /// <summary>
        /// Like the other grid menus, this one opens only for a single selected row.
        /// </summary>
        private void ctxmnuRecentSaleBills_Opening(object sender, CancelEventArgs e)
        {
            if (dgvRecentSaleBills.RowCount == 0 || dgvRecentSaleBills.SelectedRows.Count != 1)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Raises the document-load request for the selected sale document. After the handlers
        /// return, the recent-bills list is reloaded in the background only if three things hold:
        /// it is enabled (_iLastBillDisplayCount above zero), the worker is idle, and a handler set
        /// DocMayEdited.
        /// </summary>
        private void tsmiRSBShowSaleDoc_Click(object sender, EventArgs e)
        {
            if (dgvRecentSaleBills.SelectedRows.Count == 0)
            {
                return;
            }
            try
            {
                long iSaleDocID = Convert.ToInt64(dgvRecentSaleBills[colRecentBillID.Index, dgvRecentSaleBills.
                    SelectedRows[0].Index].Value);
                DocumentLoadRequestedEventArgs reqEventArgs = new DocumentLoadRequestedEventArgs(DocumentType.Sale,
                    iSaleDocID);
                OnDocumentLoadRequested(reqEventArgs);
                // The IsBusy check matters because RunWorkerAsync throws InvalidOperationException
                // when the worker is already running.
                if (_iLastBillDisplayCount > 0 && !bgwRecentBills.IsBusy
                    && reqEventArgs.DocMayEdited)
                {
                    _paramRecentBills.ThreadSleepMillSec = 200; /* imagine that ir editoing has been done so try to reload changed data with
                    a delay sothat documednt load can locate alreadu created database connection */
                    bgwRecentBills.RunWorkerAsync(); // Reload last bills if editing is in possibhle
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMegentExceptionMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    // https://msdn.microsoft.com/en-us/library/system.exception.innerexception(v=vs.110).aspx
                    sbMegentExceptionMsg.AppendLine();
                    sbMegentExceptionMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbMegentExceptionMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Requires exactly one selected bill and a Yes answer; No and Cancel both abort before any
        /// printing.
        /// </summary>
        private void tsmiRSBPrintSaleBill_Click(object sender, EventArgs e)
        {
            if (dgvRecentSaleBills.SelectedRows.Count != 1 || Msg.AskQuestion("Are you sure to Print the selected Sale Bill?",
                MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                long iSaleDocID = Convert.ToInt64(dgvRecentSaleBills[colRecentBillID.Index, dgvRecentSaleBills.SelectedRows[0].Index].Value);
                PrintOrDisplayBill(iSaleDocID);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMegentExceptionMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    // https://msdn.microsoft.com/en-us/library/system.exception.innerexception(v=vs.110).aspx
                    sbMegentExceptionMsg.AppendLine();
                    sbMegentExceptionMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbMegentExceptionMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion
    }
}
