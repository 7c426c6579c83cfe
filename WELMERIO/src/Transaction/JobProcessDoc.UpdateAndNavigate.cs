/*
 * Saves, deletes and browses job order process documents on a Windows Forms document screen. A
 * save first runs ValidateFormData. In one SQL transaction it then deletes the document's item
 * lines and stock values, updates the header from the form controls, writes one item row for each
 * grid line, and posts grouped stock rows through InsertItemTransactionValues on the same command.
 * A delete checks that the document exists, removes its lines and stock values, clears the job
 * order's link and removes the header, all in one transaction. The two Prepare methods switch the
 * controls between editing and read-only browsing, and NavigateRecord loads a neighbouring
 * document from a view into the read-only screen.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Data;

using WELMERIO.Controls.Extended;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms.Transaction
{
    public partial class JobProcessDoc : FormExtended
    {
        #region InsertUpdate Routine

        /// <summary>
        /// Returns true only after the commit. It returns false when validation fails or when an
        /// exception was caught and the transaction rolled back. The lines are saved by deleting
        /// and rewriting them: every stored line and stock value for iDocNo is removed and rebuilt
        /// from the grid, so a line removed in the grid disappears from the database.
        /// </summary>
        private Boolean UpdateOrderProcessDocument(long iDocNo)
        {
            // Validation runs before any connection work and may delete an empty last grid row, so
            // the loops below see the cleaned grid.
            if (!ValidateFormData())
                return false;

            SqlConnection conSQL = null;
            SqlCommand cmdSQL = null;
            SqlTransaction tranSQL = null;

            try
            {
                conSQL = _dbh.GetConnection();
                cmdSQL = conSQL.CreateCommand();
                tranSQL = conSQL.BeginTransaction();

                // Each statement on this connection must carry the pending transaction, because
                // SqlClient refuses to run a command without it while a local transaction is open.
                cmdSQL.Connection = conSQL;
                cmdSQL.Transaction = tranSQL;

                // The old lines go first, so the inserts below don't meet rows of the same
                // document that are already stored.
                String strCommand = "DELETE FROM JobOrderProcessItems WHERE iDocNo = " + iDocNo.ToString() + ";";
                cmdSQL.CommandText = strCommand;
                cmdSQL.ExecuteNonQuery();

                // The same command is passed in, so the removal of stock values falls inside this
                // transaction. Parameters.Clear runs before each later statement, so nothing this
                // call leaves on the command reaches the UPDATE.
                DocDBOperation.DeleteItemTransactionValues(cmdSQL, iDocNo, DocumentType.OrderProcess, Program.CurrentUser.UserID);

                MyItem txtLocation = (MyItem)cmbLocation.SelectedItem;
                Object objLocationID;
                // A location whose MyLong is zero or below is stored as NULL, not as 0.
                if (txtLocation.MyLong > 0)
                    objLocationID = txtLocation.MyLong;
                else
                    objLocationID = System.DBNull.Value;

                String strEmpCode = rcmbEmployee.Text2.Trim();
                Object objEmpID;
                // The first character of the code is dropped and the rest is parsed as the ID, so
                // "E00042" gives 42. "E00000" or a blank code stores NULL. If the remainder is not
                // a number, FormatException goes to the general handler, which rolls back.
                if (strEmpCode == "E00000" || strEmpCode.Length == 0)
                    objEmpID = System.DBNull.Value;
                else
                    objEmpID = Convert.ToInt32(strEmpCode.Substring(1));

                strCommand = "UPDATE JobOrderProcess SET dteDocDate = @dteDocDate, iLocationID = @iLocationID, iEmpID = @iEmpID, vRemarks = @vRemarks WHERE iDocNo = @iDocNo;";
                cmdSQL.CommandText = strCommand;
                cmdSQL.Parameters.Clear();

                // SmallDateTime keeps only minute precision, so any seconds in the computed time
                // are rounded away by the server.
                cmdSQL.Parameters.Add("@dteDocDate", System.Data.SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                cmdSQL.Parameters.Add("@iLocationID", System.Data.SqlDbType.BigInt).Value = objLocationID;
                cmdSQL.Parameters.Add("@iJODocNo", System.Data.SqlDbType.BigInt).Value = rcmbOrderNo.Text3;
                cmdSQL.Parameters.Add("@iEmpID", System.Data.SqlDbType.BigInt).Value = objEmpID;
                cmdSQL.Parameters.Add("@vRemarks", System.Data.SqlDbType.NVarChar, 255).Value = txtRemarks.Text;
                cmdSQL.Parameters.Add("@iDocNo", System.Data.SqlDbType.BigInt).Value = iDocNo;
                cmdSQL.ExecuteNonQuery();

                strCommand = "INSERT INTO JobOrderProcessItems(iDocNo, iSL, iItemCode, dQty, iUnitCode, vDescription, dNetQtyPU) VALUES (@iDocNo, @iSL, @iItemCode, @dQty, @iUnitCode, @vDescription, @dNetQtyPU)";
                cmdSQL.Parameters.Clear();
                cmdSQL.CommandText = strCommand;

                // Parameters are created once with their types. Only their values are refilled for
                // each grid line, and the same INSERT runs once per line.
                cmdSQL.Parameters.Add("@iDocNo", System.Data.SqlDbType.BigInt).Value = iDocNo;
                cmdSQL.Parameters.Add("@iSL", System.Data.SqlDbType.BigInt);
                cmdSQL.Parameters.Add("@iItemCode", System.Data.SqlDbType.BigInt);
                cmdSQL.Parameters.Add("@dQty", System.Data.SqlDbType.Float);
                cmdSQL.Parameters.Add("@iUnitCode", System.Data.SqlDbType.BigInt);
                cmdSQL.Parameters.Add("@vDescription", System.Data.SqlDbType.NVarChar, 256);
                cmdSQL.Parameters.Add("@dNetQtyPU", System.Data.SqlDbType.Float);

                double dblConvF;
                double dblNetQtyPU;
                // NewRowIndex is the empty placeholder row at the bottom of the grid, so the loop
                // covers every entered line and stops before the placeholder.
                for (int i = 0; i < dgvProducts.NewRowIndex; i++)
                {
                    // SL, quantity and description are taken as displayed strings and converted by
                    // SqlClient to the declared parameter types.
                    cmdSQL.Parameters["@iSL"].Value = dgvProducts.Rows[i].Cells[PDC.SL].FormattedValue;
                    cmdSQL.Parameters["@iItemCode"].Value = ((MyItem)dgvProducts.Rows[i].Cells[PDC.Product].Value).MyLong;
                    cmdSQL.Parameters["@dQty"].Value = dgvProducts.Rows[i].Cells[PDC.Qty].FormattedValue;
                    cmdSQL.Parameters["@iUnitCode"].Value = ((MyItem)dgvProducts.Rows[i].Cells[PDC.Unit].Value).MyLong;
                    cmdSQL.Parameters["@vDescription"].Value = dgvProducts.Rows[i].Cells[PDC.Description].FormattedValue;

                    dblConvF = ((MyItem)dgvProducts.Rows[i].Cells[PDC.Unit].Value).GetDicDoubleValue("ConvF");
                    // The net quantity is the quantity times the unit's ConvF, rounded to two
                    // decimals. For example, 4 in a unit with ConvF 12 stores 48; with ConvF 1 it
                    // equals the quantity.
                    dblNetQtyPU = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Qty].FormattedValue) * dblConvF, 2);
                    cmdSQL.Parameters["@dNetQtyPU"].Value = dblNetQtyPU;

                    cmdSQL.ExecuteNonQuery();
                }

                // Stock rows are written after all item lines on the same command, so a failure
                // there also rolls back the lines written above.
                InsertItemTransactionValues(cmdSQL, iDocNo);

                tranSQL.Commit();
                // A null transaction marks the work as finished; the catch blocks check this
                // before trying a rollback.
                tranSQL = null;

                return true;
            }
            catch (SqlException exSQL)
            {
                // A failure of the rollback itself, for example on a broken connection, is
                // swallowed so that the original SQL error is the one logged and shown.
                try { if (tranSQL != null)tranSQL.Rollback(); }
                catch { }
                tranSQL = null;

                Program.LogEvent(exSQL.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, exSQL.Number);
                Boolean bolReconnectionRequired;
                // The friendly message is shown, and the out flag says whether the connection
                // holder must be replaced; if so, the next operation works on a new DBH.
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(exSQL, out bolReconnectionRequired));
                if (bolReconnectionRequired)
                {
                    _dbh.Dispose();
                    _dbh = new DBH("Order Process Re-connection");
                }
                return false;
            }
            catch (Exception exAll)
            {
                try { if (tranSQL != null)tranSQL.Rollback(); }
                catch { }
                tranSQL = null;

                // Non-SQL failures, such as an invalid cast of a grid cell value or a failed
                // number conversion, are shown and logged, and control falls through to the final
                // return false.
                Msg.ShowError("Could not perform the requested operation due to following error\n\n" + exAll.Message);
                Program.LogEvent("An exception of type " + exAll.GetType() + " was encountered while inserting the data." + "\r\n" + exAll.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }

            return false;
        }

        /// <summary>
        /// Writes one ItemTransaction row for each distinct item and location pair among the
        /// stockable lines, with the summed net quantity made negative. The caller's command must
        /// already hold the open connection and transaction. This method replaces the command's
        /// text and parameters. If no line is stockable, nothing is written.
        /// </summary>
        private void InsertItemTransactionValues(SqlCommand sqlCmd, long iDocNo)
        {
            String strKey;

            long lngItemID;
            long lngLocationID;
            double dblNetQtyPU;
            double dblConvF;

            MyItem myItemObj;
            Object objLocationID;

            // Each key joins the item ID and location ID with ¶: item 15 at location 3 gives
            // "15¶3". Two lines of item 15 with net 10 and 2.5 make one entry of 12.5.
            Dictionary<String, Double> dictItemLocationQtyPU = new Dictionary<String, Double>();

            for (int i = 0; i < this.dgvProducts.NewRowIndex; i++)
            {
                myItemObj = (MyItem)this.dgvProducts.Rows[i].Cells[PDC.Product].Value;
                if (myItemObj.GetDicBoolValue("Stockable"))
                {
                    lngItemID = myItemObj.MyLong;
                    // The location comes from the single header selection, so every key of one
                    // document carries the same location and the grouping works out per item.
                    lngLocationID = ((MyItem)this.cmbLocation.SelectedItem).MyLong;
                    dblConvF = ((MyItem)this.dgvProducts.Rows[i].Cells[PDC.Unit].Value).GetDicDoubleValue("ConvF");
                    // The net quantity is computed the same way as in UpdateOrderProcessDocument,
                    // so each stock row matches the sum of the dNetQtyPU values for that item.
                    dblNetQtyPU = Math.Round(Convert.ToDouble(this.dgvProducts.Rows[i].Cells[PDC.Qty].FormattedValue) * dblConvF, 2);
                    strKey = lngItemID.ToString() + "¶" + lngLocationID.ToString();
                    if (dictItemLocationQtyPU.ContainsKey(strKey))
                        dictItemLocationQtyPU[strKey] += dblNetQtyPU;
                    else
                        dictItemLocationQtyPU.Add(strKey, dblNetQtyPU);
                }
            }

            // Returning here leaves the command's last text and parameters untouched and runs
            // nothing.
            if (dictItemLocationQtyPU.Count == 0)
                return;

            // The statement is built once before the loop; the line breaks from AppendLine are
            // plain whitespace to SQL.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("INSERT INTO ItemTransaction ");
            sb.AppendLine("(   ");
            sb.AppendLine("   iItemCode, ");
            sb.AppendLine("   iLocationID, ");
            sb.AppendLine("   dteTranDate, ");
            sb.AppendLine("   vDescription, ");
            sb.AppendLine("   dQtyPU, ");
            sb.AppendLine("   vDocType, ");
            sb.AppendLine("   iDocIDRef, ");
            sb.AppendLine("   iShowDocID ");
            sb.AppendLine(")    ");
            sb.AppendLine("VALUES ");
            sb.AppendLine("(   ");
            sb.AppendLine("   @iItemCode, ");
            sb.AppendLine("   @iLocationID, ");
            sb.AppendLine("   @dteTranDate, ");
            sb.AppendLine("   @vDescription, ");
            sb.AppendLine("   @dQtyPU, ");
            sb.AppendLine("   @vDocType, ");
            sb.AppendLine("   @iDocIDRef, ");
            sb.AppendLine("   @iShowDocID ");
            sb.AppendLine(");");

            String strCommand = sb.ToString();
            sqlCmd.CommandText = strCommand;

            foreach (String strItemLocationKey in dictItemLocationQtyPU.Keys)
            {
                // The split gives the item ID at index 0 and the location ID at index 1, both as
                // strings that SqlClient converts to BigInt.
                String[] strKeyParts = strItemLocationKey.Split(new char[] { '¶' }, StringSplitOptions.RemoveEmptyEntries);

                // Location "0" is stored as NULL, matching the header's treatment of an unset
                // location.
                if (strKeyParts[1] == "0")
                    objLocationID = System.DBNull.Value;
                else
                    objLocationID = strKeyParts[1];

                // Parameters are cleared and added again on each pass, so every row gets a full
                // fresh set.
                sqlCmd.Parameters.Clear();
                sqlCmd.Parameters.Add("@iItemCode", System.Data.SqlDbType.BigInt).Value = strKeyParts[0];
                sqlCmd.Parameters.Add("@iLocationID", System.Data.SqlDbType.BigInt).Value = objLocationID;
                sqlCmd.Parameters.Add("@dteTranDate", System.Data.SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                sqlCmd.Parameters.Add("@vDescription", System.Data.SqlDbType.NVarChar, 50).Value = "";
                // The grouped total is stored with its sign flipped: 12.5 becomes -12.5.
                sqlCmd.Parameters.Add("@dQtyPU", System.Data.SqlDbType.Float).Value = dictItemLocationQtyPU[strItemLocationKey] * -1;
                sqlCmd.Parameters.Add("@vDocType", System.Data.SqlDbType.NVarChar, 50).Value = DocumentType.OrderProcess.ToString();
                // Both reference columns receive the same document number.
                sqlCmd.Parameters.Add("@iDocIDRef", System.Data.SqlDbType.BigInt).Value = iDocNo;
                sqlCmd.Parameters.Add("@iShowDocID", System.Data.SqlDbType.BigInt).Value = iDocNo;

                sqlCmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Deletes document iDocNo and clears job order iOrderNo's iJPDocNo, in a fixed order:
        /// existence check, lines, stock values, order link, then the header. It returns false
        /// after a warning when the document is missing, and also on any caught error after a
        /// rollback.
        /// </summary>
        private Boolean DeleteOrderProcessDocument(long iDocNo, long iOrderNo)
        {
            SqlConnection conSQL = null;
            SqlCommand cmdSQL = null;
            SqlTransaction tranSQL = null;
            try
            {
                conSQL = _dbh.GetConnection();
                cmdSQL = conSQL.CreateCommand();
                tranSQL = conSQL.BeginTransaction();

                cmdSQL.Connection = conSQL;
                cmdSQL.Transaction = tranSQL;

                String strCommand = "SELECT * FROM JobOrderProcess WHERE iDocNo = " + iDocNo.ToString() + ";";
                cmdSQL.CommandText = strCommand;
                SqlDataReader sqlReader = cmdSQL.ExecuteReader();
                // Nothing has been changed yet, so the transaction is rolled back before exiting,
                // leaving the connection free for the next command.
                if (!sqlReader.HasRows)
                {
                    // The format puts a literal P before a five-digit, zero-padded number, so 42
                    // shows as P00042.
                    Msg.ShowWarning("Job Process Document Number " + String.Format("{0:'P'00000}", iDocNo) + " does not exist");
                    sqlReader.Close();
                    tranSQL.Rollback();
                    return false;
                }
                // The reader must be closed before the next statement, because without MARS a
                // SqlClient connection allows only one open reader.
                sqlReader.Close();

                strCommand = "DELETE FROM JobOrderProcessItems WHERE iDocNo = " + iDocNo.ToString() + ";";
                cmdSQL.CommandText = strCommand;
                cmdSQL.ExecuteNonQuery();

                DocDBOperation.DeleteItemTransactionValues(cmdSQL, iDocNo, DocumentType.OrderProcess, Program.CurrentUser.UserID);

                // iOrderNo comes from the caller and is not checked against the document. This
                // statement only clears the link on that order.
                strCommand = String.Format("UPDATE JobOrder SET iJPDocNo = NULL WHERE iDocNo = {0};", iOrderNo);
                cmdSQL.CommandText = strCommand;
                cmdSQL.ExecuteNonQuery();

                // The header row is removed last, after every row that refers to this document
                // number.
                strCommand = "DELETE FROM JobOrderProcess WHERE iDocNo = " + iDocNo.ToString() + ";";
                cmdSQL.CommandText = strCommand;
                cmdSQL.ExecuteNonQuery();

                tranSQL.Commit();
                tranSQL = null;

                return true;
            }
            catch (SqlException exSQL)
            {
                try { if (tranSQL != null)tranSQL.Rollback(); }
                catch { }
                tranSQL = null;

                Program.LogEvent(exSQL.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, exSQL.Number);
                Boolean bolReconnectionRequired;
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(exSQL, out bolReconnectionRequired));
                if (bolReconnectionRequired)
                {
                    _dbh.Dispose();
                    _dbh = new DBH("Order Process Re-connection");
                }
                return false;
            }
            catch (Exception exAll)
            {
                try { if (tranSQL != null)tranSQL.Rollback(); }
                catch { }
                tranSQL = null;

                Msg.ShowError("Could not perform the requested operation due to following error\n\n" + exAll.Message);
                Program.LogEvent("An exception of type " + exAll.GetType() + " was encountered while inserting the data." + "\r\n" + exAll.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                // Unlike the save path, this handler returns inside the catch block.
                return false;
            }
        }

        #endregion

        #region Generic methods

        /// <summary>
        /// Stops at the first failing check, shows a warning and focuses the control at fault. The
        /// checks run in order: document number, locked period, order reference, order items,
        /// product lines, then each line's product and quantity. It may also delete an empty last
        /// product row.
        /// </summary>
        private Boolean ValidateFormData()
        {
            int iRowIndex = 0;
            // "AUTO" means no number is assigned yet; any other text requires the Tag to hold a
            // long.
            if (txtDocNo.Text != "AUTO")
            {
                if (!MyCore.IsLong(txtDocNo.Tag))
                {
                    Msg.ShowWarning("Invalid document number");
                    txtDocNo.Select();
                    return false;
                }
            }

            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled)
            {
                if (CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
                {
                    Msg.ShowWarning("Transaction date in Locked Period" + "\r\n\r\n" + "Document cannot be saved without a valid date");
                    dtpDocDate.Select();
                    return false;
                }
            }

            // Text3 holds the chosen order number as text. The "0" set on reset, or any
            // non-integer, fails here, so a new document cannot pass until an order is picked.
            if (!int.TryParse(rcmbOrderNo.Text3, out iRowIndex) || iRowIndex == 0)
            {
                Msg.ShowWarning("Invalid or no order reference selected");
                rcmbOrderNo.ShowSelectionPopup();
                return false;
            }

            int iDGVOrderCount = dgvOrderItems.RowCount;
            if (iDGVOrderCount == 0)
            {
                Msg.ShowWarning("No valid Product entry found in the order item list");
                return false;
            }

            // The minus one leaves out the placeholder row, so a grid holding only the placeholder
            // counts zero.
            int iDGVProductCount = dgvProducts.RowCount - 1;
            if (iDGVProductCount == 0)
            {
                Msg.ShowWarning("No valid Product entry found in the process item list");
                dgvProducts.Focus();
                return false;
            }

            // A last line with neither a product nor a quantity (zero or cleared) is treated as an
            // abandoned entry. It is deleted instead of failing validation, but only if another
            // line remains.
            iRowIndex = iDGVProductCount - 1;
            // The two checks are nested. A last row with no product but a quantity is kept, and it
            // then fails in the loop below with the product warning.
            if (dgvProducts[PDC.Product, iRowIndex].Value == null)
                if (MyCore.GetDouble(dgvProducts[PDC.Qty, iRowIndex].FormattedValue) == 0)
                {
                    iDGVProductCount--;

                    if (iDGVProductCount == 0)
                    {
                        Msg.ShowWarning("No valid Product entry found in the process item list");
                        dgvProducts.Focus();
                        return false;
                    }

                    // DeleteCurrentProductRow works on the current cell, so the last line is made
                    // current first.
                    dgvProducts.CurrentCell = dgvProducts[PDC.SL, iRowIndex];
                    DeleteCurrentProductRow(false);
                }

            for (int i = 0; i < iDGVProductCount; i++)
            {
                if (!(dgvProducts.Rows[i].Cells[PDC.Product].Value is MyItem))
                {
                    Msg.ShowWarning("Invalid or no Product selected");
                    dgvProducts.Focus();
                    dgvProducts.Rows[i].Cells[PDC.Product].Selected = true;
                    return false;
                }

                double dblVal = 0;
                // The raw cell value is trimmed and parsed: "2.5" passes, while "0", "-2", an
                // empty cell or non-numeric text fails.
                if (!double.TryParse(MyCore.Trim(dgvProducts.Rows[i].Cells[PDC.Qty].Value), out dblVal) || dblVal <= 0)
                {
                    Msg.ShowWarning("Product quantity must be positive number greater than zero");
                    dgvProducts.Focus();
                    dgvProducts.Rows[i].Cells[PDC.Qty].Selected = true;
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Sets the controls for adding or editing and hands read mode to PrepareRecordReadingMode.
        /// Add mode resets every field to its placeholder. Edit mode keeps the loaded values but
        /// locks the order reference. Both then unlock the inputs. Errors are logged but not shown,
        /// and the cursor is restored in finally.
        /// </summary>
        private void PrepareComponentsCurrentMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (_fmCurrentFormMode == FormMode.ReadRecord)
                {
                    PrepareRecordReadingMode();
                    // Returning inside try still runs the finally block, so the wait cursor is
                    // reset.
                    return;
                }

                if (_fmCurrentFormMode == FormMode.AddRecord)
                {
                    lblNavigation.Text = "Add Record";
                    lblTopInfo.Text = "Job Process Doc - New";
                    FormUtil.SetEnableVisible(false, cmdDelete);
                    cmbLocation.SelectedIndex = 0;
                    rcmbOrderNo.Enabled = true;
                    rcmbOrderNo.Text1 = "J00000";
                    rcmbOrderNo.Text2 = "N/A";
                    // "0" is the value ValidateFormData rejects as "no order selected".
                    rcmbOrderNo.Text3 = "0";
                    if (rcmbOrderNo.DataGridsObject.Rows.Count > 0)
                        rcmbOrderNo.DataGridsObject.Rows[0].Cells[0].Selected = true;
                    rcmbEmployee.Text1 = "N/A";
                    // "E00000" is the placeholder that the save maps to a NULL employee.
                    rcmbEmployee.Text2 = "E00000";
                    if (rcmbEmployee.DataGridsObject.Rows.Count > 0)
                        rcmbEmployee.DataGridsObject.Rows[0].Cells[0].Selected = true;
                    txtRemarks.Text = "";
                    dgvOrderItems.Rows.Clear();
                    dgvProducts.Rows.Clear();
                    lblDocUID.Text = Program.CurrentUser.UserID;

                    FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
                }
                else
                {
                    lblNavigation.Text = "Edit Record";
                    lblTopInfo.Text = "Job Process Doc - Edit";
                    lblDocUID.Text = Program.CurrentUser.UserID;
                    // The order reference cannot be changed while an existing document is being
                    // edited.
                    rcmbOrderNo.Enabled = false;

                    FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdSave, cmdSavePrint);
                }

                lblNavigation.Visible = false;

                FormUtil.SetEnableVisible(false, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview, cmdAdd, cmdEdit);
                FormUtil.SetEnableVisible(true, cmdCancel);

                // The date can only be typed in when the user holds the date change privilege.
                this.dtpDocDate.ReadOnly = !_bolDateChangePrivilegeAvailable;
                this.cmbLocation.Enabled = true;
                rcmbOrderNo.ReadOnlyMode = false;
                rcmbEmployee.ReadOnlyMode = false;
                this.txtRemarks.ReadOnly = false;
                this.dgvProducts.RowHeadersVisible = true;
                this.dgvProducts.ReadOnly = false;
                this.dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                // The grid is editable, but the serial number and product columns stay read-only;
                // only the other columns accept typing.
                this.colSL.ReadOnly = true;
                this.colProduct.ReadOnly = true;
                this.lblDocProcessed.Visible = false;
                SetControlColorByFormMode(FormMode.AddRecord);
            }
            catch (Exception exAll)
            {
                StringBuilder sbMsg = new StringBuilder(exAll.Message);
                if (exAll.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(exAll.InnerException.Message);
                }

                Program.LogEvent(sbMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Clears every field to empty defaults, locks the inputs and shows the navigation buttons
        /// allowed by privilege. PrepareComponentsCurrentMode calls it directly for read mode.
        /// </summary>
        private void PrepareRecordReadingMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                lblNavigation.Visible = true;

                FormUtil.SetEnableVisible(true, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview);
                lblTopInfo.Text = "Job Process Doc - Read";
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                FormUtil.SetEnableVisible(false, cmdCancel);

                this.txtDocNo.Text = "";
                // A Tag of 0 means no document is loaded; NavigateRecord reads it as the current
                // number.
                this.txtDocNo.Tag = 0;
                // The range is widened before Value is set, because DateTimePicker throws when a
                // value falls outside a narrower MinDate or MaxDate left from before.
                this.dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
                this.dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
                this.dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                this.dtpDocDate.ReadOnly = true;

                cmbLocation.SelectedIndex = -1;
                this.cmbLocation.Enabled = false;

                rcmbOrderNo.Enabled = true;
                rcmbOrderNo.Text1 = "J00000";
                rcmbOrderNo.Text2 = "N/A";
                rcmbOrderNo.Text3 = "0";
                rcmbOrderNo.ReadOnlyMode = true;

                rcmbEmployee.Text1 = "N/A";
                rcmbEmployee.Text2 = "E00000";
                rcmbEmployee.ReadOnlyMode = true;

                txtRemarks.Text = "";
                txtRemarks.ReadOnly = true;

                dgvOrderItems.Rows.Clear();
                dgvOrderItems.ReadOnly = true;
                dgvOrderItems.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

                dgvProducts.RowHeadersVisible = false;
                dgvProducts.Rows.Clear();
                dgvProducts.ReadOnly = true;
                dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

                this.lblDocUID.Text = "";
                this.lblDocProcessed.Visible = false;

                FormUtil.SetEnableVisible(false, cmdSave, cmdSavePrint);
                SetControlColorByFormMode(FormMode.ReadRecord);
            }
            catch (Exception exAll)
            {
                StringBuilder sbMsg = new StringBuilder(exAll.Message);
                if (exAll.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(exAll.InnerException.Message);
                }

                Program.LogEvent(sbMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        /// <summary>
        /// Loads one document from VW_OrderProcessDoc relative to the number in txtDocNo.Tag, in
        /// iDocNo order. It shows the document through SetReadModeData and sets the label to
        /// "position of total" from the SL and TOTAL columns. Errors are always logged and shown
        /// only when bolShowMessageBox is set.
        /// </summary>
        private void NavigateRecord(RecordNavigation Rec, Boolean bolShowMessageBox)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Convert.ToInt64 turns a null Tag into 0, so after "No Record Found" the next
                // move starts from before the first document.
                Int64 lngCurrentDocNo = Convert.ToInt64(txtDocNo.Tag);
                String strCommand;
                Boolean bolIncorrectNavigation = false;

                if (Rec == RecordNavigation.MoveFirst)
                {
                    // The first row is always position 1, so SL is a constant here.
                    strCommand = "SELECT TOP 1 *, 1 AS SL, (SELECT COUNT(*) FROM VW_OrderProcessDoc) AS TOTAL FROM VW_OrderProcessDoc ORDER BY iDocNo";
                    // The flag marks moves where an empty result means the view holds no documents
                    // at all; the form is then cleared. For next and previous, an empty result
                    // only means the end was reached, and the shown document stays.
                    bolIncorrectNavigation = true;
                }
                else if (Rec == RecordNavigation.MoveNext)
                {
                    // Row numbers are computed over the whole view before the WHERE filter, so SL
                    // is the position among all documents. With documents 5, 8 and 12 and current
                    // 8, this returns 12 with SL 3 and TOTAL 3.
                    strCommand = "SELECT TOP 1 *, (SELECT COUNT(*) FROM VW_OrderProcessDoc) AS TOTAL " +
                                 " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM VW_OrderProcessDoc) TT WHERE iDocNo > " + lngCurrentDocNo.ToString() + " ORDER BY iDocNo";
                }
                else if (Rec == RecordNavigation.MovePrevious)
                {
                    // The descending order picks the nearest lower number: from 8 it returns 5
                    // with SL 1.
                    strCommand = "SELECT TOP 1 *, (SELECT COUNT(*) FROM VW_OrderProcessDoc) AS TOTAL " +
                                 " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM VW_OrderProcessDoc) TT WHERE iDocNo < " + lngCurrentDocNo.ToString() + " ORDER BY iDocNo DESC";
                }
                else if (Rec == RecordNavigation.MoveNextOrLast)
                {
                    // Combines the next document and the last one, then keeps the lower number:
                    // the next if one exists, otherwise the last. From 8 this gives 12. From 12 it
                    // also gives 12, which the check below treats as no move.
                    strCommand = "SELECT TOP 1 *, (SELECT COUNT(*) FROM VW_OrderProcessDoc) AS TOTAL " +
                               " FROM ( " +
                               "       SELECT * FROM ( SELECT TOP 1 * FROM ( " + //UNION OPERATION STARTS
                               "       SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM VW_OrderProcessDoc) NX " +
                               "       WHERE iDocNo > " + lngCurrentDocNo.ToString() + " ORDER BY iDocNo ) NX1" +
                               "       UNION " +
                               "       SELECT * FROM ( SELECT TOP 1 *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM VW_OrderProcessDoc ORDER BY iDocNo DESC ) LS" +
                               "       ) TT ORDER BY iDocNo"; //UNION OPERATION ENDS
                    bolIncorrectNavigation = true;
                }
                else
                {
                    strCommand = "SELECT TOP 1 *, (SELECT COUNT(*) FROM VW_OrderProcessDoc) AS TOTAL " +
                                 " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM VW_OrderProcessDoc) TT ORDER BY iDocNo DESC";
                    bolIncorrectNavigation = true;
                }

                // A null or empty table is handled the same way below.
                DataTable dtbData = _dbh.GetInitedDataTableObject(strCommand, true);
                if (dtbData == null || dtbData.Rows.Count == 0)
                {
                    if (bolIncorrectNavigation)
                    {
                        this.lblNavigation.Text = "No Record Found";
                        this.txtDocNo.Text = "";
                        this.txtDocNo.Tag = null;
                        FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                    }

                    if (bolShowMessageBox)
                    {
                        if (lngCurrentDocNo > 0)
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        else
                            Msg.ShowWarning("No record found to navigate");
                    }

                    return;
                }

                Int64 lngNewDocNo = Convert.ToInt64(dtbData.Rows[0]["iDocNo"]);
                // The query found the document already on screen, so nothing is reloaded and only
                // the message is shown.
                if (lngCurrentDocNo == lngNewDocNo)
                {
                    if (bolShowMessageBox)
                    {
                        if (lngCurrentDocNo > 0)
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        else
                            Msg.ShowWarning("No record found to navigate");
                    }

                    return;
                }

                SetReadModeData(dtbData);
                this.lblNavigation.Text = dtbData.Rows[0]["SL"].ToString() + " of " + dtbData.Rows[0]["TOTAL"].ToString();
            }
            catch (Exception exAll)
            {
                // The message appears only when requested, but the error is always logged.
                if (bolShowMessageBox)
                    Msg.ShowError(exAll.Message);

                StringBuilder sbMsg = new StringBuilder(exAll.Message);
                if (exAll.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(exAll.InnerException.Message);
                }

                Program.LogEvent(sbMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Enables or disables the whole document; the loader stays as it is, so a message it shows
        /// stays readable.
        /// </summary>
        private void EnableDisableDocument(bool bolEnable)
        {
            // Only top-level controls are switched; in Windows Forms, child controls follow their
            // parent's Enabled state.
            foreach (Control ctl in Controls)
            {
                if (ctl != ldrProgress)
                    ctl.Enabled = bolEnable;
            }
        }
        /// <summary>
        /// Gives the product list's virtual grid the cache's row count; its rows are asked for
        /// again from the cache, without reloading it meanwhile.
        /// </summary>
        private void SetVirtualProductGridRow(int iRowCount)
        {
            // The flag stays raised for both the clear and the new count and is lowered right
            // after, so later row requests reload normally.
            _bolDoNotReloadProductCacheValue = true;
            rcmbProducts.DataGridsObject.Rows.Clear();
            rcmbProducts.DataGridsObject.RowCount = iRowCount;
            _bolDoNotReloadProductCacheValue = false;
        }
    }

}
