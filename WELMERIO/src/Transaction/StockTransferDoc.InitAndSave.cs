/*
 * Loads, edits and saves inter-stock transfer documents for the StockTransferDoc form. In edit
 * mode, batch transactions and product group names are attached to the grid rows, and
 * InitLocations fills the source and destination combos with the same list. Grid helpers keep the
 * SL numbers and the quantity total in step as rows are inserted or removed. SaveNewDocument and
 * SaveExistingDocument each open their own connection and SQL transaction, validate, write the
 * InterStockTransferDoc header, write one InterStockTransferItems row per filled grid row, then
 * write batch data and item transaction values, and commit at the end. On failure they roll back
 * the transaction and clear any batch IDs assigned meanwhile in the ProductBatchTransaction
 * objects tagged on quantity cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Text;
using System.Reflection;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.License;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;
using GSXI = WELMERIO.Shared.Assets.Images;
using WELMERIO.Controls.Custom;

namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Handles creating and modification of Stock Transfer Documents
    /// </summary>
    public partial class StockTransferDoc : FormExtended
    {
        #region Methods

        #region Form Initialize

        /// <summary>
        /// Initialize controls on edit mode
        /// </summary>
        /// <returns>True if successful</returns>
        private bool InitControlDataOnEditDoc()
        {
            // Documents without batches need no preparation, so they return true at once. Any
            // exception is shown, logged and leaves the whole grid read-only, and the method then
            // returns false.
            try
            {
                // only for batch initialized documents
                if (!this._bolDocumentBatchEnabled)
                    return true;

                // keep grid enabled
                this.dgvProducts.ReadOnly = false;

                MyItem objItem;
                // The source location chosen on the form; its MyLong is the location used for
                // every batch lookup below, so a location must already be selected before this
                // runs.
                MyItem objLocationItem = this.cmbSourceLocation.SelectedItem as MyItem;                
                DataGridViewCell objCell, objUnitCell;
                MyItem objUnit;
                int iSL;
                ProductBatchTransaction objProductBatchTran;

                #region Sql & fill transaction details
                // Lists each distinct item on the saved document with its PGroup and SGroup names,
                // ordered by item code; the loop uses it to set each row item's Group and Category
                // values.
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendLine("SELECT DISTINCT DI.iItemCode,");
                sbSQL.AppendLine("   PGroup.vPGroupName,");
                sbSQL.AppendLine("   SGroup.vSGroupName");
                sbSQL.AppendLine("FROM InterStockTransferItems AS DI");
                sbSQL.AppendLine("INNER JOIN Items");
                sbSQL.AppendLine("   ON DI.iItemCode = Items.iItemCode");
                sbSQL.AppendLine("INNER JOIN PGroup");
                sbSQL.AppendLine("   ON Items.iPGroupCode = PGroup.iPGroupCode");
                sbSQL.AppendLine("INNER JOIN SGroup");
                sbSQL.AppendLine("   ON Items.iSGroupCode = SGroup.iSGroupCode");
                // txtDocNo.Tag holds the numeric iDocNo used as the database key here and in the
                // batch lookup, while txtDocNo.Text holds the formatted document number.
                sbSQL.AppendFormat("WHERE (DI.iDocNo = {0})\r\n", this.txtDocNo.Tag);
                sbSQL.AppendLine("ORDER BY DI.iItemCode");

                DataTable dtbl = this._dbh.GetInitedDataTableObject(sbSQL.ToString(), true);
                #endregion

                // Every non-new row gets its item's group names; only rows whose item has
                // Batchable set also get a batch transaction tagged on the quantity cell and
                // locked cells.
                foreach (DataGridViewRow dgvRow in this.dgvProducts.Rows)
                {
                    // skip NEW row
                    if (dgvRow.IsNewRow)
                        continue;

                    // Each non-new row must hold a MyItem in its Product cell; a null here throws
                    // on the next line and the catch marks the grid read-only.
                    objItem = dgvRow.Cells[PDC.Product].Value as MyItem;
                    if (objItem.GetDicBoolValue("Batchable"))
                    {
                        objCell = dgvRow.Cells[PDC.QuantityValue];
                        objUnitCell = dgvRow.Cells[PDC.Unit];
                        objUnit = objUnitCell.Value as MyItem;
                        // SL is read from the displayed text, so it is the row's current 1-based
                        // serial as set by SetDGVProductDefaultCellValue or ResetSLNoColumeValue.
                        iSL = Convert.ToInt32(dgvRow.Cells[PDC.SL].FormattedValue);

                        // batch level
                        objProductBatchTran = DocumentMethods.GetProductBatchTransaction(this._dbh,
                                            Convert.ToInt64(this.txtDocNo.Tag), DocumentType.InterStockTransfer, objItem.MyLong,
                                            objItem.MyString, objLocationItem.MyLong, this._bolBatchLevelRate, this._bolBatchLevelMRP, iSL,
                                            objCell, Convert.ToDouble(objCell.FormattedValue),
                                            0, 0, 0, (objUnit.GetDicDoubleValue("ConvF") <= 1),
                                           -1, this._iMasterTxtCount, this._iMasterNumCount, this._iTranTxtCount, this._iTranNumCount);

                        // The product totals are rebuilt from the batch rows returned for this
                        // document, item, location and SL; with no batch rows the totals are left
                        // as GetProductBatchTransaction set them.
                        int iBatchCount = objProductBatchTran.BatchRows.Count;
                        if (iBatchCount > 0)
                        {
                            // Example: batch amounts 120.456 and 79.5 sum to 199.956, stored as
                            // ProductValueTotal 199.96; with QuantityTotal 4 the rate uses the
                            // unrounded sum, 199.956 / 4 = 49.989, stored as 49.99.
                            double dblTotalValue = 0;
                            foreach (BatchRow objBatchTranRow in objProductBatchTran.BatchRows)
                            {
                                dblTotalValue += objBatchTranRow.Amount;
                            }

                            objProductBatchTran.ProductValueTotal = Math.Round(dblTotalValue, 2);
                            // A zero total quantity would divide by zero, so in that case
                            // AverageRate keeps its earlier value.
                            if (objProductBatchTran.QuantityTotal != 0)
                                objProductBatchTran.AverageRate = Math.Round(dblTotalValue / objProductBatchTran.QuantityTotal, 2);
                        }

                        // indicate stock entries is made valid
                        this.cmbSourceLocation.Tag = true; // valid
                        // The quantity cell's Tag carries the batch transaction;
                        // RollbackProductBatchTranChanges reads the Tag of this same column to
                        // clear batch IDs after a failed save.
                        objCell.Tag = objProductBatchTran;

                        //disabled editing the cell
                        objCell.Style.BackColor = this._theme.GridCellColorReadOnly;
                        // Quantity and unit are locked so the cell values stay in line with the
                        // batch transaction just built from them.
                        objCell.ReadOnly = true;
                        // disable Unit cell
                        objUnitCell.Style.BackColor = this._theme.GridCellColorReadOnly;
                        objUnitCell.ReadOnly = true;

                        // When rates are kept per batch (the same flag passed to
                        // GetProductBatchTransaction), the rate and value cells are locked as
                        // well.
                        if (this._bolBatchLevelRate)
                        {
                            DataGridViewCell objRateCell = dgvRow.Cells[PDC.Rate];
                            objRateCell.Style.BackColor = this._theme.GridCellColorReadOnly;
                            objRateCell.ReadOnly = true;

                            DataGridViewCell objValueCell = dgvRow.Cells[PDC.ProductValue];
                            objValueCell.Style.BackColor = this._theme.GridCellColorReadOnly;
                            objValueCell.ReadOnly = true;
                        }
                    }

                    // The filter on the item code picks this item's row from the query result. An
                    // item with no matching row (count 0) keeps whatever Group and Category values
                    // it had.
                    DataView dv = new DataView(dtbl, "iItemCode=" + objItem.MyLong.ToString(), "iItemCode", DataViewRowState.CurrentRows);
                    if (dv.Count > 0)
                    {
                        objItem.SetDictionaryValue("Group", dv[0]["vPGroupName"]);
                        objItem.SetDictionaryValue("Category", dv[0]["vSGroupName"]);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // show message & log the error
                Msg.ShowError("Could not initialize edit mode data!\r\n\r\n" + ex.Message);
                // The log text is the exception message plus, on its own line, the inner
                // exception's message when there is one.
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);


                //control only for editing
                this.dgvProducts.ReadOnly = true;

                return false;
            }
        }


        /// <summary>
        /// Initialize Locations
        /// </summary>
        /// <returns>True if successful</returns>
        private bool InitLocations()
        {
            // Both combos get the same entries in the same order: first the default store, then
            // every Location row sorted by name. The wait cursor is restored in finally whether or
            // not loading succeeds.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // clear previous locations
                this.cmbSourceLocation.Items.Clear();                
                this.cmbDestinationLocation.Items.Clear();

                #region Sql & fill data
                string sSQL = "SELECT l.iLocationID, l.vLocationName FROM Location l ORDER BY l.vLocationName ASC;";
                DataTable dtbl = this._dbh.GetInitedDataTableObject(sSQL, true);
                #endregion
                
                // The default store has ID 0; the save methods store only IDs above 0, so choosing
                // this entry saves a NULL location ID.
                MyItem objItem = new MyItem(CachedCompanySetting.Default.DefaultStoreLocationName, 0);
                this.cmbSourceLocation.Items.Add(objItem);
                // One MyItem instance is shared by both combos, so the source and destination can
                // select the same object.
                this.cmbDestinationLocation.Items.Add(objItem);

                for (int i = 0; i < dtbl.Rows.Count; i++)
                {
                    // Each location's ID becomes the item's MyLong, which the save methods write
                    // as iSourceLocationID or iDestinationLocationID.
                    objItem = new MyItem(Convert.ToString(dtbl.Rows[i]["vLocationName"]), Convert.ToInt64(dtbl.Rows[i]["iLocationID"]));
                    this.cmbSourceLocation.Items.Add(objItem);
                    this.cmbDestinationLocation.Items.Add(objItem);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Display error & log it
                Msg.ShowError(ex.Message);
                StringBuilder sbErrorString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrorString.AppendLine();
                    sbErrorString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErrorString.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region Data Grid View Events & Methods

        /// <summary>
        /// Sets the default values for current row grid cells
        /// </summary>
        /// <param name="iRowIndex">Row to have default cell values</param>
        private void SetDGVProductDefaultCellValue(int iRowIndex)
        {
            this.dgvProducts.Rows[iRowIndex].Cells[PDC.SL].Value = (iRowIndex + 1);
            this.dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue].Value = "0.00";
        }


        /// <summary>
        /// Deletes the current row ( if its not new row)
        /// </summary>
        /// <param name="bolShowWarning">
        ///     Indicates to show 'are you sure' message before deleting the row
        /// </param>
        private void DeleteCurrentProductRow(bool bolShowWarning)
        {
            // Confirm details deletion
            if (bolShowWarning)
            {
                // Only Yes goes on; No, Cancel or closing the box leaves the row as it is, and No
                // is the default button.
                DialogResult drYesNo = Msg.AskQuestion("Are you sure to delete the selected entry?",
                                                 MessageBoxButtons.YesNoCancel,
                                                 MessageBoxDefaultButton.Button2);
                if (drYesNo != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
            }


            // clear values in cells of current row
            if (this.dgvProducts.CurrentRow.IsNewRow)
            {
                // The grid's new row cannot be removed, so its product is cleared and its unit
                // list emptied instead, which leaves it blank for fresh entry.
                this.dgvProducts.CurrentRow.Cells[PDC.Product].Value = null;
                ((DataGridViewComboBoxCell)this.dgvProducts.CurrentRow.Cells[PDC.Unit]).Items.Clear();                
            }
            else // delete row from grid
            {
                // After a removal the SL numbers are renumbered 1..n. When the total is shown it
                // is re-summed and rounded to three decimals, so quantities 1.5 and 2.25 show
                // 3.75.
                this.dgvProducts.Rows.Remove(this.dgvProducts.CurrentRow);

                // reset SL numbers
                DGVUtil.ResetSLNoColumeValue(this.dgvProducts, PDC.SL);

                if (this._bolShowQtyTotal)
                    this.lblQtyTotal.Text = Math.Round(DGVUtil.GetDGVColumnSum(this.dgvProducts, PDC.QuantityValue), 3).ToString();
            }

        }


        /// <summary>
        /// Inserts a new Stock Entry row just before the current
        /// order entry row with confirmation of user action
        /// </summary>
        private void InsertRowBeforeCurrentStockEntry()
        {
            // The question is asked only when the confirmation box is ticked; otherwise the row is
            // inserted at once.
            if (this.chkConfirmation.Checked)
            {
                if (Msg.AskQuestion("Are you sure to insert a row before current row?")
                    != DialogResult.Yes) return;
            }

            // Inserting one empty row at the current index pushes the current row down, so every
            // SL after it would be off by one until the column is reset.
            this.dgvProducts.Rows.Insert(this.dgvProducts.CurrentRow.Index, 1);

            // reset the SL column
            DGVUtil.ResetSLNoColumeValue(this.dgvProducts, PDC.SL);
        }
        #endregion

        #region Save Methods
        /// <summary>
        /// Saves a new Stock Transfer Document
        /// </summary>
        /// <returns>New document number, or -1 on failure</returns>
        private long SaveNewDocument()
        {
            // validate form for data errors & warnings etc.. before using the transaction
            if (!this.ValidateFormData())
                return -1;

            {
                // This save uses its own DBH and transaction, not this._dbh, so every write below
                // is committed or rolled back together. A non-null sqlTran means a rollback is
                // still due, which the catch blocks rely on.
                DBH objDBH = null;
                SqlConnection objConn;
                SqlCommand objCommand;
                SqlTransaction sqlTran = null;                
                string sSQL;

                StringBuilder sbSQL = new StringBuilder();
                try
                {                   
                    objDBH = new DBH(true);
                    objConn = objDBH.GetConnection();
                    objCommand = objConn.CreateCommand();
                    // The one command is bound to the transaction and reused for every statement
                    // below, with its parameters cleared between statements.
                    sqlTran = objConn.BeginTransaction();
                    objCommand.Connection = objConn;
                    objCommand.Transaction = sqlTran;


                    // Get current Source Location ID
                    MyItem objSourceLocation = (MyItem)this.cmbSourceLocation.SelectedItem;
                    MyItem objDestinationLocation = (MyItem)this.cmbDestinationLocation.SelectedItem;

                    #region Insert data into InterStockTransferDoc
                    // The series is the trimmed txtDocSeries text only when series are enabled in
                    // company settings; otherwise it is empty, so all documents then share one
                    // serial sequence.
                    long iDocSeriesSerial;
                    // series for this document
                    string sDocSeries = CachedCompanySetting.Default.InterStockTransferEnableSeries ? this.txtDocSeries.Text.Trim() : string.Empty;

                    sbSQL.Length = 0; // reset the stringbuilder

                    // The next serial is the series' highest iSeriesSL plus 1, or 1 when the
                    // series has no documents yet. UPDLOCK with HOLDLOCK keeps the rows read
                    // locked until the transaction ends, so a concurrent save in the same series
                    // waits rather than reading the same maximum.
                    sbSQL.AppendLine("SELECT ISNULL(MAX(iSeriesSL), 0) + 1 AS iNextSeriesSL");
                    sbSQL.AppendLine("FROM InterStockTransferDoc WITH (UPDLOCK, HOLDLOCK)");
                    sbSQL.AppendLine("WHERE vDocSeries = @vDocSeries;");
                    sSQL = sbSQL.ToString();
                    objCommand.CommandText = sSQL;
                    objCommand.Parameters.Add("@vDocSeries", SqlDbType.NVarChar, 10).Value = sDocSeries;

                    iDocSeriesSerial = MyCore.GetLong(objCommand.ExecuteScalar());
                    if (iDocSeriesSerial < 1)
                        throw new Exception("Failed to generate next series serial");

                    // The number is the series followed by the serial padded to six digits: series
                    // "ST" with serial 42 gives ST000042, and a serial above 999999 is written in
                    // full.
                    string sNewDocNumber = string.Format("{0}{1:000000}", sDocSeries,
                                                          iDocSeriesSerial);


                    sbSQL.Length = 0; // reset the stringbuilder
                    sbSQL.AppendLine("INSERT INTO InterStockTransferDoc");
                    sbSQL.AppendLine("(");
                    sbSQL.AppendLine(" vDocSeries,");
                    sbSQL.AppendLine(" iSeriesSL,");
                    sbSQL.AppendLine(" vDocNo,");
                    sbSQL.AppendLine(" dteDocDate,");
                    sbSQL.AppendLine(" vRefNo,");
                    sbSQL.AppendLine(" iSourceLocationID,");
                    sbSQL.AppendLine(" iDestinationLocationID,");
                    sbSQL.AppendLine(" vRemarks,");
                    sbSQL.AppendLine(" dDocTotal,");
                    sbSQL.AppendLine(" vUserID ");
                    sbSQL.AppendLine(")");
                    sbSQL.AppendLine("VALUES");
                    sbSQL.AppendLine("(");
                    sbSQL.AppendLine(" @vDocSeries,");
                    sbSQL.AppendLine(" @iSeriesSL,");
                    sbSQL.AppendLine(" @vDocNo,");
                    sbSQL.AppendLine(" @dteDocDate,");
                    sbSQL.AppendLine(" @vRefNo,");
                    sbSQL.AppendLine(" @iSourceLocationID,");
                    sbSQL.AppendLine(" @iDestinationLocationID,");
                    sbSQL.AppendLine(" @vRemarks,");
                    sbSQL.AppendLine(" @dDocTotal,");
                    sbSQL.AppendLine(" @vUserID");
                    // The batch ends with SELECT SCOPE_IDENTITY(), so ExecuteScalar returns the
                    // identity generated by this insert, which becomes iDocNo for the detail rows.
                    sbSQL.AppendLine(");SELECT SCOPE_IDENTITY();");
                    sSQL = sbSQL.ToString();
                    objCommand.CommandText = sSQL;

                    // clear prev sql parameters list
                    objCommand.Parameters.Clear();

                    objCommand.Parameters.Add("@vDocSeries", SqlDbType.NVarChar, 10).Value = sDocSeries;
                    objCommand.Parameters.Add("@iSeriesSL", SqlDbType.BigInt).Value = iDocSeriesSerial;
                    objCommand.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sNewDocNumber;
                    objCommand.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                    objCommand.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = this.txtRefNo.Text;
                    // A location ID of 0, the default store added by InitLocations, is stored as
                    // NULL; any positive ID is stored as is.
                    objCommand.Parameters.Add("@iSourceLocationID", SqlDbType.BigInt).Value = MyCore.GetObjectIf(objSourceLocation.MyLong > 0, objSourceLocation.MyLong, DBNull.Value);
                    objCommand.Parameters.Add("@iDestinationLocationID", SqlDbType.BigInt).Value = MyCore.GetObjectIf(objDestinationLocation.MyLong > 0, objDestinationLocation.MyLong, DBNull.Value);
                    objCommand.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = this.txtRemarks.Text;
                    objCommand.Parameters.Add("@dDocTotal", SqlDbType.Float).Value = this.lblNetBalanceAmount.Text;
                    // The Administrator user is saved with a NULL vUserID; any other user's ID is
                    // stored as is.
                    objCommand.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID == "Administrator", DBNull.Value, Program.CurrentUser.UserID);
                    #endregion

                    // execute first command and get the new document number
                    long iDocNo = MyCore.GetLong(objCommand.ExecuteScalar());
                    if (iDocNo < 1) throw new Exception("Could not find last inserted Document number");



                    #region modify command for Insert details view
                    // One insert statement is reused for every grid row. @iDocNo is fixed once,
                    // while the other parameters are declared with their types and filled per row.
                    sbSQL.Length = 0; // reset the stringbuilder
                    sbSQL.AppendLine("INSERT INTO InterStockTransferItems");
                    sbSQL.AppendLine("(iDocNo, iSL, iItemCode, dQty, iUnitCode, vDescription, dNetQtyPU, dRate, dAmount)");
                    sbSQL.AppendLine("VALUES");
                    sbSQL.AppendLine("(@iDocNo, @iSL, @iItemCode, @dQty, @iUnitCode, @vDescription, @dNetQtyPU, @dRate, @dAmount)");
                    sSQL = sbSQL.ToString();
                    objCommand.Parameters.Clear();
                    objCommand.CommandText = sSQL;
                    objCommand.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                    objCommand.Parameters.Add("@iSL", SqlDbType.BigInt);
                    objCommand.Parameters.Add("@iItemCode", SqlDbType.BigInt);
                    objCommand.Parameters.Add("@dQty", SqlDbType.Float);
                    objCommand.Parameters.Add("@iUnitCode", SqlDbType.BigInt);
                    objCommand.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);
                    objCommand.Parameters.Add("@dNetQtyPU", SqlDbType.Float);
                    objCommand.Parameters.Add("@dRate", SqlDbType.Float);
                    objCommand.Parameters.Add("@dAmount", SqlDbType.Float);

                    // The loop stops before the last row, which is the grid's trailing new row, so
                    // that empty entry is never saved.
                    double dblQty = 0;
                    // Execute command for each row in data view
                    for (int iRow = 0; iRow < this.dgvProducts.Rows.Count - 1; iRow++)
                    {
                        objCommand.Parameters["@iSL"].Value = this.dgvProducts.Rows[iRow].Cells[PDC.SL].FormattedValue;
                        // Each saved row must have a MyItem in both its Product and Unit cells; a
                        // missing one throws and rolls back the whole document.
                        objCommand.Parameters["@iItemCode"].Value = ((MyItem)this.dgvProducts.Rows[iRow].Cells[PDC.Product].Value).MyLong;
                        dblQty = Convert.ToDouble(this.dgvProducts.Rows[iRow].Cells[PDC.QuantityValue].FormattedValue);
                        objCommand.Parameters["@dQty"].Value = dblQty;
                        objCommand.Parameters["@iUnitCode"].Value = ((MyItem)this.dgvProducts.Rows[iRow].Cells[PDC.Unit].Value).MyLong;
                        objCommand.Parameters["@vDescription"].Value = this.dgvProducts.Rows[iRow].Cells[PDC.Description].FormattedValue;
                        MyItem objUnit = (((DataGridViewComboBoxCell)this.dgvProducts[PDC.Unit, iRow]).Value as MyItem);
                        // Net quantity is the quantity times the unit's ConvF, so 3 of a unit with
                        // ConvF 12 stores dNetQtyPU 36.
                        objCommand.Parameters["@dNetQtyPU"].Value = dblQty * objUnit.GetDicDoubleValue("ConvF");
                        objCommand.Parameters["@dRate"].Value = this.dgvProducts.Rows[iRow].Cells[PDC.Rate].FormattedValue;
                        objCommand.Parameters["@dAmount"].Value = this.dgvProducts.Rows[iRow].Cells[PDC.ProductValue].FormattedValue;

                        objCommand.ExecuteNonQuery();
                    }

                    ////************************************Save Batch Data ************************************//

                    if (this._bolDocumentBatchEnabled)
                    {
                        // Batch rows are written through the same command and transaction, after
                        // every item row of the document exists.
                        AddUpdateBatchData(objCommand, iDocNo, objSourceLocation, objDestinationLocation);
                    }

                    ////************************************Save Batch Data ************************************//
                    #endregion

                    InsertItemTransactionValues(objCommand, iDocNo, sNewDocNumber, txtRefNo.Text);

                    // InsertItemTransactionValues runs before the commit, so the item transaction
                    // values share the document's outcome. sqlTran is cleared once committed, in
                    // line with the rule that a non-null sqlTran still needs rolling back.
                    sqlTran.Commit(); sqlTran = null;

                    return iDocNo;
                }
                catch (SqlException sqlex)
                {
                    // SQL errors become a message through DBH.GetUserFriendlySQLError. The
                    // rollback is tried first, and its own failure is ignored so the message is
                    // still shown.
                    bool bolUserFriendly;
                    string sMessage = WELMERIO.Shared.SQLClient.DBH.GetUserFriendlySQLError(sqlex, out bolUserFriendly);
                    try
                    {
                        if (sqlTran != null)
                            sqlTran.Rollback();
                    }
                    catch { }
                    //reset the object
                    sqlTran = null;

                    // Rolling back the database does not undo batch IDs already set on the
                    // in-memory batch rows, so they are cleared here. If that fails, the message
                    // tells the user to cancel the document.
                    try
                    {
                        if (this._bolDocumentBatchEnabled)
                            this.RollbackProductBatchTranChanges();
                    }
                    catch (Exception ex) { sMessage = sMessage + "\r\n\r\nBatch transaction structure cannot be rolled back\r\nYou must cancel the current document\r\n" + ex.Message; }

                    Msg.ShowError(sMessage);
                    // The full SQL exception text, not just the friendly message, goes to the
                    // event log.
                    Program.LogEvent(sqlex.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                    return -1;
                }
                catch (Exception ex)
                {
                    //undo batch changes of product control
                    try
                    {
                        // For non-SQL errors, batch IDs are cleared first and then the transaction
                        // is rolled back. Both steps ignore their own failures, and only the
                        // message is shown.
                        if (this._bolDocumentBatchEnabled)
                            this.RollbackProductBatchTranChanges();
                    }
                    catch { }
                    //undo transaction if any
                    try
                    {
                        if (sqlTran != null)
                            sqlTran.Rollback();
                    }
                    catch { }

                    Msg.ShowError(ex.Message);
                    return -1;
                }
                finally
                {
                    //Close Connection
                    if (objDBH != null)
                        objDBH.Dispose();
                }
            }
        }


        /// <summary>
        /// Saves edited StockTransfer document
        /// </summary>
        /// <param name="iDocNo">Document number to modify</param>
        /// <returns>True if successful</returns>
        private bool SaveExistingDocument(long iDocNo)
        {
            // validate form for data errors & warnings etc.. before using the transaction
            if (!this.ValidateFormData())
                return false;

            {
                DBH objDBH = null;
                SqlConnection objConn;
                SqlCommand objCommand;
                SqlTransaction sqlTran = null;
                string sSQL;

                StringBuilder sbSQL = new StringBuilder();
                try
                {
                    // This follows the same one-transaction pattern as SaveNewDocument. Old item
                    // transaction values and detail rows are deleted and rewritten from the grid,
                    // and the header is updated, so afterwards the document holds only the grid's
                    // current rows.
                    objDBH = new DBH(true);
                    objConn = objDBH.GetConnection();
                    objCommand = objConn.CreateCommand();
                    sqlTran = objConn.BeginTransaction();
                    objCommand.Connection = objConn;
                    objCommand.Transaction = sqlTran;

                    #region Remove oderdetil items
                    // remove old item rows

                    DeleteItemTransactionValues(objCommand, iDocNo);
                    // Item transaction values are deleted first, then every
                    // InterStockTransferItems row of the document, so the inserts below start from
                    // an empty detail set.
                    sSQL = "DELETE FROM InterStockTransferItems WHERE iDocNo = " + iDocNo.ToString();
                    objCommand.CommandText = sSQL;
                    objCommand.Parameters.Clear();
                    objCommand.ExecuteNonQuery();
                    #endregion


                    MyItem objSourceLocation, objDestLocation;
                    // The existing formatted number is taken from txtDocNo.Text instead of being
                    // generated; it is passed on to InsertItemTransactionValues.
                    string sDocNo = this.txtDocNo.Text;
                    // Get Source Location ID
                    objSourceLocation = (MyItem)this.cmbSourceLocation.SelectedItem;
                    objDestLocation = (MyItem)this.cmbDestinationLocation.SelectedItem;
                    // Update document header
                    sbSQL.Length = 0; // reset the stringbuilder
                    sbSQL.AppendLine("UPDATE InterStockTransferDoc ");
                    sbSQL.AppendLine("SET dteDocDate = @dteDocDate, ");
                    sbSQL.AppendLine("    vRefNo = @vRefNo,");
                    sbSQL.AppendLine("    iSourceLocationID = @iSourceLocationID, ");
                    sbSQL.AppendLine("    iDestinationLocationID = @iDestinationLocationID, ");
                    sbSQL.AppendLine("    vRemarks = @vRemarks,");
                    sbSQL.AppendLine("    dDocTotal = @dDocTotal,");
                    sbSQL.AppendLine("    vUserID = @vUserID");
                    sbSQL.AppendLine("WHERE iDocNo = @iDocNo;");
                    sSQL = sbSQL.ToString();
                    objCommand.CommandText = sSQL;
                    objCommand.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(this.dtpDocDate.Value);
                    objCommand.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = this.txtRefNo.Text.Trim();
                    objCommand.Parameters.Add("@iSourceLocationID", SqlDbType.BigInt).Value = MyCore.GetObjectIf(objSourceLocation.MyLong > 0, objSourceLocation.MyLong, DBNull.Value);
                    objCommand.Parameters.Add("@iDestinationLocationID", SqlDbType.BigInt).Value = MyCore.GetObjectIf(objDestLocation.MyLong > 0, objDestLocation.MyLong, DBNull.Value);
                    objCommand.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = this.txtRemarks.Text;
                    objCommand.Parameters.Add("@dDocTotal", SqlDbType.Float).Value = this.lblNetBalanceAmount.Text;
                    objCommand.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID == "Administrator", DBNull.Value, Program.CurrentUser.UserID);
                    objCommand.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                    // The update changes the date, reference, locations, remarks, total and user;
                    // the series, serial and document number stay as first saved.
                    objCommand.ExecuteNonQuery();

                    #region modify command for Insert details view
                    // The detail insert matches SaveNewDocument's, with the same per-row values,
                    // the same ConvF net quantity and the same bound that skips the new row.
                    sbSQL.Length = 0; // reset the stringbuilder
                    sbSQL.AppendLine("INSERT INTO InterStockTransferItems");
                    sbSQL.AppendLine("       (iDocNo, iSL, iItemCode, dQty, ");
                    sbSQL.AppendLine("        iUnitCode, vDescription,dNetQtyPU, dRate, dAmount");
                    sbSQL.AppendLine("       )");
                    sbSQL.AppendLine("VALUES (@iDocNo, @iSL, @iItemCode,  @dQty, ");
                    sbSQL.AppendLine("        @iUnitCode, @vDescription,@dNetQtyPU, @dRate, @dAmount");
                    sbSQL.AppendLine("       )");
                    sSQL = sbSQL.ToString();

                    // clear prev SQL paramenters
                    objCommand.Parameters.Clear();

                    objCommand.CommandText = sSQL;
                    objCommand.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                    objCommand.Parameters.Add("@iSL", SqlDbType.BigInt);
                    objCommand.Parameters.Add("@iItemCode", SqlDbType.BigInt);
                    objCommand.Parameters.Add("@dQty", SqlDbType.Float);
                    objCommand.Parameters.Add("@iUnitCode", SqlDbType.BigInt);
                    objCommand.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);
                    objCommand.Parameters.Add("@dNetQtyPU", SqlDbType.Float);
                    objCommand.Parameters.Add("@dRate", SqlDbType.Float);
                    objCommand.Parameters.Add("@dAmount", SqlDbType.Float);

                    double dblQty = 0;
                    // Execute command for each row in data view
                    for (int iRow = 0; iRow < this.dgvProducts.Rows.Count - 1; iRow++)
                    {
                        objCommand.Parameters["@iSL"].Value = this.dgvProducts.Rows[iRow].Cells[PDC.SL].FormattedValue;
                        objCommand.Parameters["@iItemCode"].Value = ((MyItem)this.dgvProducts.Rows[iRow].Cells[PDC.Product].Value).MyLong;
                        dblQty = Convert.ToDouble(this.dgvProducts.Rows[iRow].Cells[PDC.QuantityValue].FormattedValue);
                        objCommand.Parameters["@dQty"].Value = dblQty;
                        objCommand.Parameters["@iUnitCode"].Value = ((MyItem)this.dgvProducts.Rows[iRow].Cells[PDC.Unit].Value).MyLong;
                        objCommand.Parameters["@vDescription"].Value = this.dgvProducts.Rows[iRow].Cells[PDC.Description].FormattedValue;
                        MyItem objUnit = (((DataGridViewComboBoxCell)this.dgvProducts[PDC.Unit, iRow]).Value as MyItem);
                        objCommand.Parameters["@dNetQtyPU"].Value = dblQty * objUnit.GetDicDoubleValue("ConvF");
                        objCommand.Parameters["@dRate"].Value = this.dgvProducts.Rows[iRow].Cells[PDC.Rate].FormattedValue;
                        objCommand.Parameters["@dAmount"].Value = this.dgvProducts.Rows[iRow].Cells[PDC.ProductValue].FormattedValue;
                        objCommand.ExecuteNonQuery();
                    }
                    #endregion


                    // Every ItemBatchTransaction row with this document type and iDocNo is deleted
                    // before the batch data is written again. This runs even when batches are
                    // disabled, which clears any batch rows saved earlier.
                    sbSQL.Length = 0;
                    sbSQL.AppendLine("DELETE FROM ItemBatchTransaction");
                    // vDocType is matched against the name of the DocumentType.InterStockTransfer
                    // enum value.
                    sbSQL.AppendFormat("WHERE vDocType = N'{0}' \r\n", DocumentType.InterStockTransfer.ToString());
                    sbSQL.AppendFormat("  AND iDocIDRef = {0}; \r\n", iDocNo);
                    sSQL = sbSQL.ToString();
                    objCommand.Parameters.Clear();
                    objCommand.CommandText = sSQL;
                    objCommand.ExecuteNonQuery();

                    if (this._bolDocumentBatchEnabled)
                    {
                        AddUpdateBatchData(objCommand, iDocNo, objSourceLocation, objDestLocation);
                    }

                    // Item transaction values are rebuilt with the existing document number, after
                    // the earlier delete removed the old ones.
                    InsertItemTransactionValues(objCommand, iDocNo, sDocNo, txtRefNo.Text);

                    sqlTran.Commit(); sqlTran = null;

                    return true;
                }
                catch (SqlException sqlex)
                {
                    // The error handling matches SaveNewDocument: a friendly message, rollback,
                    // batch ID reset and log for SQL errors, and message only for other errors.
                    bool bolUserFriendly;
                    string sMessage = WELMERIO.Shared.SQLClient.DBH.GetUserFriendlySQLError(sqlex, out bolUserFriendly);
                    try
                    {
                        if (sqlTran != null)
                            sqlTran.Rollback();
                    }
                    catch { }
                    sqlTran = null;

                    try
                    {
                        if (this._bolDocumentBatchEnabled)
                            this.RollbackProductBatchTranChanges();
                    }
                    catch (Exception ex) { sMessage = sMessage + "\r\n\r\nBatch transaction structure cannot be rolled back\r\nYou must cancel the current document\r\n" + ex.Message; }

                    Msg.ShowError(sMessage);
                    Program.LogEvent(sqlex.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                    return false;
                }
                catch (Exception ex)
                {
                    //undo batch changes of product control
                    try
                    {
                        if (this._bolDocumentBatchEnabled)
                            this.RollbackProductBatchTranChanges();
                    }
                    catch { }
                    //undo transaction if any
                    try
                    {
                        if (sqlTran != null)
                            sqlTran.Rollback();
                    }
                    catch { }

                    Msg.ShowError(ex.Message);
                    return false;
                }
                finally
                {
                    // The DBH's connection is closed on every path, whether the save committed or
                    // failed.
                    if (objDBH != null)
                        objDBH.CloseConnection();
                }
            }
        }

        /// <summary>
        /// rolls back the current batch transaction changes
        /// from the supplied grid ojbect
        /// </summary>
        private void RollbackProductBatchTranChanges()
        {
            // Walks every row before the new row. If the grid has no new row, NewRowIndex is -1
            // and no row is visited. Rows whose quantity cell carries no ProductBatchTransaction
            // are skipped.
            for (int i = 0; i < this.dgvProducts.NewRowIndex; i++)
            {
                ProductBatchTransaction objProductBatchTran = this.dgvProducts[PDC.QuantityValue, i].Tag as ProductBatchTransaction;
                if (objProductBatchTran == null)
                    continue;

                List<BatchRow> objBatchTranRows = objProductBatchTran.BatchRows;
                BatchRow br;
                for (int j = 0; j < objBatchTranRows.Count; j++)
                {
                    br = objBatchTranRows[j];
                    
                    // Only batch rows flagged as saved but uncommitted are touched. Setting
                    // BatchID back to 0 drops the ID given during the failed save, while rows from
                    // earlier committed saves keep theirs.
                    if (!br.IsUncommitedSavedBatchRow)
                        continue;

                    //roll back id added in this process
                    br.BatchID = 0;
                }
            }
        }


        #endregion

        #endregion
        /// <summary>
        /// Enables or disables the whole document; the loader stays as it is, so a message it shows
        /// stays readable.
        /// </summary>
        private void EnableDisableDocument(bool bolEnable)
        {
            // Only the form's top-level controls are toggled; nested controls follow the Enabled
            // state of their parent.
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
            // A null collection, blank remarks and remarks already in the list are skipped, so
            // each distinct trimmed remark is added only once.
            if (_acscRemarks != null && sRemarks.Length > 0 && !_acscRemarks.Contains(sRemarks))
                _acscRemarks.Add(sRemarks);
        }
        /// <summary>
        /// Gives the product list's virtual grid the cache's row count; its rows are asked for
        /// again from the cache, without reloading it meanwhile.
        /// </summary>
        private void SetVirtualProductGridRow(int iRowCount)
        {
            // The flag is raised while rows are cleared and the count set, so handlers that check
            // it skip reloading the cache while the grid asks for rows. It is lowered again
            // afterwards.
            _bolDoNotReloadProductCacheValue = true;
            rcmbProducts.DataGridsObject.Rows.Clear();
            // Setting RowCount makes the virtual grid ask for values for that many rows, so a
            // cache of 250 records gives 250 grid rows.
            rcmbProducts.DataGridsObject.RowCount = iRowCount;
            _bolDoNotReloadProductCacheValue = false;
        }

        /// <summary>
        /// Reloads the product cache's first page and selects the list's first product.
        /// </summary>
        private void ReloadFirstPageProductCache()
        {
            // The cache is reloaded before the grid is resized, because the row count comes from
            // TotalRecordExists after the reload. The first cell is selected only when there is at
            // least one record, since cell [0,0] does not exist on an empty grid.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                _productCache.ReloadCache();
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                if (_productCache.TotalRecordExists > 0)
                {
                    rcmbProducts.DataGridsObject[0, 0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // Only an inner exception's message is logged; an exception without one is shown
                // to the user but not logged.
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError,
                                                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                  System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
            finally
            {
                // The default cursor is restored whether the reload succeeded or failed.
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
