/*
 * Saves a production/consumption document to SQL Server and supports the form's location list and
 * grid row editing. Production rows are written as stock additions ('+') and consumption rows as
 * deductions ('-'), all into StockAdjustmentDoc and StockAdjustmentItems, sharing one running
 * serial number per document. SaveNewDocument and SaveExistingDocument each do all of their writes
 * on one connection and one transaction, reusing a single SqlCommand. Batch data and item
 * transactions are written through that same command before the commit. If a save fails, the
 * transaction is rolled back. RollbackProductBatchTranChanges then resets the in-memory batch rows
 * kept in the grid cell tags, because a database rollback leaves those objects unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Controls.Extended;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms
{
    public partial class ProductionConsumptionDoc : FormExtended
    {
        #region [ Private ]

        /// <summary>
        /// Fills cmbLocation with a default entry followed by every Location row, and returns true
        /// on success. On any exception it shows the error, logs it together with any inner
        /// exception message, and returns false, leaving whatever items were added before the
        /// failure.
        /// </summary>
        private bool InitLoationsFromDB()
        {
            SqlDataReader sdrReader = null;

            try
            {
                cmbLocation.Items.Clear();
                // Locations are sorted by name in SQL, so the combo shows them alphabetically
                // after the default entry.
                SqlCommand sqlCommand = new SqlCommand("SELECT l.iLocationID, l.vLocationName FROM Location l ORDER BY l.vLocationName ASC;", this._dbh.GetConnection());
                sdrReader = sqlCommand.ExecuteReader();

                // The default entry is always first and carries ID 0; the save methods treat an ID
                // of 0 or less as "no location" and store NULL.
                MyItem obDefItem = new MyItem(CachedCompanySetting.Default.DefaultStoreLocationName, 0);
                cmbLocation.Items.Add(obDefItem);

                while (sdrReader.Read())
                {
                    // Column 0 is read with GetInt64, so iLocationID must be a bigint column.
                    // Names are trimmed to drop padding in the displayed text.
                    obDefItem = new MyItem(sdrReader.GetString(1).Trim(), sdrReader.GetInt64(0));
                    cmbLocation.Items.Add(obDefItem);
                }

                return true;
            }
            catch (Exception exp)
            {
                // The user sees only the outer message, while the log receives the outer message
                // plus the inner exception message on a second line.
                Msg.ShowError(exp.Message);
                StringBuilder sbMessage = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
            finally
            {
                // Closing the reader is wrapped separately so that a failure while closing cannot
                // replace the method's return value or skip the cursor reset.
                try
                {
                    if (sdrReader != null)
                        sdrReader.Close();
                }
                catch
                {
                }

                // The cursor is reset on both the success and the failure path.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Seeds a freshly added row: the serial is the row index plus one (index 0 shows 1), and
        /// quantity, rate and amount start as the text "0.00".
        /// </summary>
        private void SetGridDefaultCellValue(int iRowIndex, RDataGridView dgvDataGrid)
        {
            dgvDataGrid.Rows[iRowIndex].Cells[PDC.SL].Value = iRowIndex + 1;
            dgvDataGrid.Rows[iRowIndex].Cells[PDC.QuantityValue].Value = "0.00";
            dgvDataGrid.Rows[iRowIndex].Cells[PDC.Rate].Value = "0.00";
            dgvDataGrid.Rows[iRowIndex].Cells[PDC.Amount].Value = "0.00";
        }

        /// <summary>
        /// Removes the current row of either grid, or blanks it if it is the grid's new-row
        /// placeholder. For a real row it then renumbers the serial column and refreshes the
        /// matching grid's quantity and amount totals.
        /// </summary>
        private void DeleteCurrentProductionConsumptionRow(bool bolShowWarning, RDataGridView dgvDataGrid)
        {
            // Any answer other than Yes, including Cancel, leaves the row untouched.
            if (bolShowWarning && Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            // The new-row placeholder cannot be removed from a DataGridView, so its product is
            // cleared and the unit combo's choices are emptied instead.
            if (dgvDataGrid.CurrentRow.IsNewRow)
            {
                dgvDataGrid.CurrentRow.Cells[PDC.Product].Value = null;
                ((DataGridViewComboBoxCell)dgvDataGrid.CurrentRow.Cells[PDC.Unit]).Items.Clear();
            }
            else
            {
                // After removal the serial numbers would have a gap, so they are renumbered from
                // 1.
                dgvDataGrid.Rows.Remove(dgvDataGrid.CurrentRow);
                DGVUtil.ResetSLNoColumeValue(dgvDataGrid, PDC.SL);
                if (dgvDataGrid == dgvProduction)
                {
                    // Quantity totals are rounded to 3 decimals (12.3456 shows as 12.346) and
                    // amount totals to 2 with a fixed format (99.5 shows as 99.50).
                    lblProdNetQtyValue.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProduction, PDC.QuantityValue), 3).ToString();
                    lblProdNetAmountValue.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProduction, PDC.Amount), 2).ToString("0.00");
                }
                else if (dgvDataGrid == dgvConsumption)
                {
                    lblConNetQtyValue.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvConsumption, PDC.QuantityValue), 3).ToString();
                    lblConNetAmountValue.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvConsumption, PDC.Amount), 2).ToString("0.00");
                }
            }
        }

        /// <summary>
        /// Inserts one blank row above the current row. When chkConfirmation is unchecked it does
        /// this without asking.
        /// </summary>
        private void InsertRowBeforeCurrentEntry(DataGridView dgvDataGrid)
        {
            if (!this.chkConfirmation.Checked || Msg.AskQuestion("Are you sure to insert a row before current row?") == DialogResult.Yes)
            {
                // Rows.Insert at the current index pushes the current row down by one. The serial
                // column is then renumbered so it stays 1..n in display order.
                dgvDataGrid.Rows.Insert(dgvDataGrid.CurrentRow.Index, 1);
                DGVUtil.ResetSLNoColumeValue(dgvDataGrid, PDC.SL);
            }
        }

        /// <summary>
        /// Creates a new document and returns its identity value from StockAdjustmentDoc, or -1 if
        /// validation fails or any error occurs. The order is: reserve the next series serial,
        /// insert the header, insert production and then consumption detail rows, add batch data
        /// when enabled, add item transactions, then commit.
        /// </summary>
        private long SaveNewDocument()
        {
            // Validation happens before a connection or transaction is touched, so an invalid form
            // causes no database work.
            if (!this.ValidateFormData())
                return -1;

            SqlConnection scnConn;
            SqlCommand scmCommand;
            SqlTransaction sqlTran = null;
            StringBuilder sbCommandText = new StringBuilder();
            string strCommandText;

            try
            {
                string strDocSeries;
                long lNewSeriesSL;
                long lNewDocNo = 0;

                scnConn = this._dbh.GetConnection();
                scmCommand = scnConn.CreateCommand();
                // Every statement below runs inside this transaction, so a failure at any step
                // discards the header and all detail rows together.
                sqlTran = scnConn.BeginTransaction();

                scmCommand.Connection = scnConn;
                scmCommand.Transaction = sqlTran;

                strDocSeries = string.Empty;

                sbCommandText.Length = 0;
                // The next serial is the highest existing serial in the series plus one, or 1 when
                // the series has no documents yet.
                sbCommandText.AppendLine("SELECT ISNULL(MAX(iSeriesSL), 0) + 1 AS iNextSeriesSL");
                // UPDLOCK with HOLDLOCK keeps a lock on the read range until the transaction ends,
                // so two concurrent saves in the same series cannot both pick the same next
                // serial.
                sbCommandText.AppendLine("FROM StockAdjustmentDoc WITH (UPDLOCK, HOLDLOCK)");
                sbCommandText.AppendLine("WHERE vDocSeries = @vDocSeries;");

                strCommandText = sbCommandText.ToString();
                scmCommand.CommandText = strCommandText;
                scmCommand.Parameters.Add("@vDocSeries", SqlDbType.NVarChar, 10).Value = strDocSeries;

                // A result below 1 means the scalar could not be read as a valid serial, so the
                // save aborts through the general catch.
                lNewSeriesSL = MyCore.GetLong(scmCommand.ExecuteScalar());
                if (lNewSeriesSL < 1)
                    throw new Exception("Failed to generate next series serial");

                string strNewDocNo;
                // The document number is the series text followed by the serial padded to six
                // digits; serial 42 gives "000042" after the series.
                strNewDocNo = string.Format("{0}{1:000000}", strDocSeries, lNewSeriesSL);

                object oLocationID = DBNull.Value;
                // The selected location's ID 0 (the default entry) or any non-positive ID is
                // stored as NULL instead of a location reference.
                long lLocID = ((MyItem)cmbLocation.SelectedItem).MyLong;
                if (lLocID > 0)
                    oLocationID = lLocID;

                sbCommandText.Length = 0;
                sbCommandText.AppendLine("INSERT INTO StockAdjustmentDoc");
                sbCommandText.AppendLine("(dteDocDate,");
                sbCommandText.AppendLine(" vDocSeries,");
                sbCommandText.AppendLine(" iSeriesSL,");
                sbCommandText.AppendLine(" vDocNo,");
                sbCommandText.AppendLine(" vRefNo,");
                sbCommandText.AppendLine(" iLocationID,");
                sbCommandText.AppendLine(" vRemarks,");
                sbCommandText.AppendLine(" vUserID");
                sbCommandText.AppendLine(")");
                sbCommandText.AppendLine("VALUES");
                sbCommandText.AppendLine("(@dteDocDate,");
                sbCommandText.AppendLine(" @vDocSeries,");
                sbCommandText.AppendLine(" @iSeriesSL,");
                sbCommandText.AppendLine(" @vDocNo,");
                sbCommandText.AppendLine(" @vRefNo,");
                sbCommandText.AppendLine(" @iLocationID,");
                sbCommandText.AppendLine(" @vRemarks,");
                sbCommandText.AppendLine(" @vUserID");
                sbCommandText.AppendLine(");");
                // SCOPE_IDENTITY returns the identity generated by this INSERT in the same scope,
                // and ExecuteScalar hands it back as the new document ID.
                sbCommandText.AppendLine("SELECT SCOPE_IDENTITY();");

                strCommandText = sbCommandText.ToString();
                scmCommand.CommandText = strCommandText;
                // The command object is reused, so the previous query's parameter must be cleared
                // before the header's full parameter set is added.
                scmCommand.Parameters.Clear();
                scmCommand.Parameters.Add("@vDocSeries", SqlDbType.NVarChar, 10).Value = strDocSeries;
                scmCommand.Parameters.Add("@iSeriesSL", SqlDbType.BigInt).Value = lNewSeriesSL;
                scmCommand.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = strNewDocNo;
                scmCommand.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = string.Empty;
                // The chosen date is passed through RUtility.GetUpdatedCurrentTime before being
                // stored as SmallDateTime.
                scmCommand.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(this.dtpDocDate.Value);
                scmCommand.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = oLocationID;
                scmCommand.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = this.txtRemarks.Text;
                // MyCore.GetObjectIf picks between the current user ID and DBNull based on whether
                // the user is Administrator.
                scmCommand.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID != "Administrator", Program.CurrentUser.UserID, DBNull.Value);

                // The identity comes back as a decimal scalar and is converted to long with
                // MyCore.GetLong.
                lNewDocNo = MyCore.GetLong(scmCommand.ExecuteScalar());

                // A missing identity aborts the save before any detail rows are written.
                if (lNewDocNo < 1)
                    throw new Exception("Could not find last inserted Document number");

                //insert detail rows
                sbCommandText.Length = 0;
                sbCommandText.AppendLine("INSERT INTO StockAdjustmentItems");
                sbCommandText.AppendLine(" (iDocNo, iSL, iItemCode, cAddLess, dQty, iUnitCode, vDescription, dNetQtyPU, dRate, dAmount) ");
                sbCommandText.AppendLine("VALUES ");
                sbCommandText.AppendLine("(@iDocNo, @iSL, @iItemCode, @cAddLess, @dQty, @iUnitCode, @vDescription, @dNetQtyPU, @dRate, @dAmount)");

                strCommandText = sbCommandText.ToString();
                scmCommand.Parameters.Clear();
                scmCommand.CommandText = strCommandText;
                // Detail parameters are declared once with their types. Each loop iteration only
                // sets their values and executes the same statement again.
                scmCommand.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = lNewDocNo;
                scmCommand.Parameters.Add("@iSL", SqlDbType.BigInt);
                scmCommand.Parameters.Add("@iItemCode", SqlDbType.BigInt);
                scmCommand.Parameters.Add("@cAddLess", SqlDbType.Char, 1);
                scmCommand.Parameters.Add("@dQty", SqlDbType.Float);
                scmCommand.Parameters.Add("@iUnitCode", SqlDbType.BigInt);
                scmCommand.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);
                scmCommand.Parameters.Add("@dNetQtyPU", SqlDbType.Float);
                scmCommand.Parameters.Add("@dRate", SqlDbType.Float);
                scmCommand.Parameters.Add("@dAmount", SqlDbType.Float);

                // One counter spans both grids. With 3 production rows and 2 consumption rows,
                // serials 1-3 are '+' and 4-5 are '-'.
                int iCurSerialNo = 0;

                //insert production rows
                for (int iRowIndex = 0; iRowIndex < this.dgvProduction.NewRowIndex; iRowIndex++)
                {
                    // The loop stops at NewRowIndex, so the grid's empty new-row placeholder is
                    // never saved.
                    iCurSerialNo++;
                    scmCommand.Parameters["@iSL"].Value = iCurSerialNo;
                    scmCommand.Parameters["@iItemCode"].Value = ((MyItem)this.dgvProduction.Rows[iRowIndex].Cells[PDC.Product].Value).MyLong;
                    // '+' marks this row as stock added by production.
                    scmCommand.Parameters["@cAddLess"].Value = "+";
                    scmCommand.Parameters["@dQty"].Value = this.dgvProduction.Rows[iRowIndex].Cells[PDC.QuantityValue].FormattedValue;
                    MyItem obUnit = (MyItem)this.dgvProduction.Rows[iRowIndex].Cells[PDC.Unit].Value;
                    scmCommand.Parameters["@iUnitCode"].Value = obUnit.MyLong;
                    scmCommand.Parameters["@vDescription"].Value = this.dgvProduction.Rows[iRowIndex].Cells[PDC.Description].FormattedValue;

                    // The net quantity is expressed in the base unit. With a conversion factor of
                    // 12, a quantity of 2.5 gives 30. Other factors are rounded to 3 decimals,
                    // while a factor of 1 passes the cell text unchanged.
                    double dConvF = obUnit.GetDicDoubleValue("ConvF");
                    if (dConvF == 1)
                        scmCommand.Parameters["@dNetQtyPU"].Value = this.dgvProduction.Rows[iRowIndex].Cells[PDC.QuantityValue].FormattedValue;
                    else
                        scmCommand.Parameters["@dNetQtyPU"].Value = Math.Round(Convert.ToDouble(this.dgvProduction.Rows[iRowIndex].Cells[PDC.QuantityValue].FormattedValue) * dConvF, 3);

                    scmCommand.Parameters["@dRate"].Value = this.dgvProduction.Rows[iRowIndex].Cells[PDC.Rate].FormattedValue;
                    scmCommand.Parameters["@dAmount"].Value = this.dgvProduction.Rows[iRowIndex].Cells[PDC.Amount].FormattedValue;

                    // Each execution inserts one detail row, reusing the parameter objects set
                    // above.
                    scmCommand.ExecuteNonQuery();
                }

                //insert consumption rows
                for (int iRowIndex = 0; iRowIndex < this.dgvConsumption.NewRowIndex; iRowIndex++)
                {
                    // Consumption rows continue the serial after the last production row.
                    iCurSerialNo++;
                    scmCommand.Parameters["@iSL"].Value = iCurSerialNo;
                    scmCommand.Parameters["@iItemCode"].Value = ((MyItem)this.dgvConsumption.Rows[iRowIndex].Cells[PDC.Product].Value).MyLong;
                    // '-' marks this row as stock deducted by consumption.
                    scmCommand.Parameters["@cAddLess"].Value = "-";
                    scmCommand.Parameters["@dQty"].Value = this.dgvConsumption.Rows[iRowIndex].Cells[PDC.QuantityValue].FormattedValue;
                    MyItem obUnit = (MyItem)this.dgvConsumption.Rows[iRowIndex].Cells[PDC.Unit].Value;
                    scmCommand.Parameters["@iUnitCode"].Value = obUnit.MyLong;
                    scmCommand.Parameters["@vDescription"].Value = this.dgvConsumption.Rows[iRowIndex].Cells[PDC.Description].FormattedValue;
                    // Uses the same unit conversion as the production loop. For example, 4 with a
                    // factor of 0.5 gives 2.
                    double dConvF = obUnit.GetDicDoubleValue("ConvF");
                    if (dConvF == 1)
                        scmCommand.Parameters["@dNetQtyPU"].Value = this.dgvConsumption.Rows[iRowIndex].Cells[PDC.QuantityValue].FormattedValue;
                    else
                        scmCommand.Parameters["@dNetQtyPU"].Value = Math.Round(Convert.ToDouble(this.dgvConsumption.Rows[iRowIndex].Cells[PDC.QuantityValue].FormattedValue) * dConvF, 3);
                    scmCommand.Parameters["@dRate"].Value = this.dgvConsumption.Rows[iRowIndex].Cells[PDC.Rate].FormattedValue;
                    scmCommand.Parameters["@dAmount"].Value = this.dgvConsumption.Rows[iRowIndex].Cells[PDC.Amount].FormattedValue;

                    scmCommand.ExecuteNonQuery();
                }

                //batch code
                if (_bolDocumentBatchEnabled)
                    AddUpdateBatchData(scmCommand, lNewDocNo);

                //item transaction code
                InsertItemTransactionValues(scmCommand, lNewDocNo, strNewDocNo, string.Empty);

                // Batch data and item transactions are committed together with the header and
                // detail rows.
                sqlTran.Commit();
                // Clearing the reference tells the catch blocks there is no open transaction left
                // to roll back.
                sqlTran = null;
                return lNewDocNo;
            }
            catch (SqlException sqlError)
            {
                bool bolTimeOutError;

                // Converts the SqlException into a message for the user and reports whether it was
                // a timeout.
                string strErrMsg = DBH.GetUserFriendlySQLError(sqlError, out bolTimeOutError);

                // A rollback failure is swallowed so that the user still sees the original error.
                try { if (sqlTran != null) sqlTran.Rollback(); }
                catch { }
                sqlTran = null;

                try
                {
                    // The database rollback leaves the BatchRow objects held in the grid tags
                    // unchanged, so they are reset here. If that reset fails, the user is told to
                    // cancel the document.
                    if (_bolDocumentBatchEnabled)
                        RollbackProductBatchTranChanges();
                }
                catch (Exception exp)
                {
                    strErrMsg += "\r\n\r\nBatch transaction structure cannot be rolled back" +
                        "\r\nYou must cancel the current document\r\n" + exp.Message;
                }

                // After a timeout the database handler is disposed and asked for a connection
                // again. A null result adds a note that reconnection failed.
                if (bolTimeOutError)
                {
                    _dbh.Dispose();
                    if (_dbh.GetConnection() == null)
                        strErrMsg += "\r\nRe-connection to database also failed";
                }

                Msg.ShowError(strErrMsg);
                // The full exception text, including the stack, goes to the log, while the user
                // sees only the friendly message.
                Program.LogEvent(sqlError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                return -1;
            }
            catch (Exception exp)
            {
                // Non-SQL errors, such as the explicit "serial" or "identity" exceptions, reset
                // the batch rows and roll back. Both steps swallow their own failures, and the
                // error is shown without being logged.
                try
                {
                    if (_bolDocumentBatchEnabled)
                        RollbackProductBatchTranChanges();
                }
                catch
                {
                }

                try { if (sqlTran != null) sqlTran.Rollback(); }
                catch { }


                Msg.ShowError(exp.Message);
                return -1;
            }
        }

        /// <summary>
        /// Rewrites an existing document in one transaction and returns true on success or false on
        /// validation or save failure. Old item transactions and detail rows are deleted, the
        /// header is updated, all grid rows are inserted again with fresh serials, and batch and
        /// item-transaction data are rebuilt before the commit.
        /// </summary>
        private bool SaveExistingDocument(long iDocNo)
        {
            if (!this.ValidateFormData())
                return false;

            SqlConnection scnConn;
            SqlCommand scmCommand;
            SqlTransaction sqlTran = null;
            StringBuilder sbCommandText = new StringBuilder();
            string strCommandText;

            try
            {
                scnConn = this._dbh.GetConnection();
                scmCommand = scnConn.CreateCommand();
                sqlTran = scnConn.BeginTransaction();

                scmCommand.Connection = scnConn;
                scmCommand.Transaction = sqlTran;

                // Old item transactions are removed first so the rebuilt set at the end does not
                // sit alongside the previous one.
                DeleteItemTransactionValues(scmCommand, iDocNo);

                // All existing detail rows are deleted, so the grids fully replace the stored
                // lines instead of being merged with them.
                strCommandText = "DELETE FROM StockAdjustmentItems WHERE iDocNo = @iDocNo";
                scmCommand.CommandText = strCommandText;
                scmCommand.Parameters.Clear();
                scmCommand.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                scmCommand.ExecuteNonQuery();
                scmCommand.Parameters.Clear();

                // The existing document number is taken from the form and reused for the item
                // transactions. The series and serial are not changed.
                string strDocNo = this.txtDocNo.Text;

                object oLocationID = DBNull.Value;
                long lLocID = ((MyItem)cmbLocation.SelectedItem).MyLong;
                if (lLocID > 0)
                    oLocationID = lLocID;

                sbCommandText.Length = 0;
                // Only the date, location, remarks and user are updated; the document number,
                // series and serial keep their stored values.
                sbCommandText.AppendLine("UPDATE StockAdjustmentDoc ");
                sbCommandText.AppendLine("SET dteDocDate = @dteDocDate, ");
                sbCommandText.AppendLine("    iLocationID = @iLocationID, ");
                sbCommandText.AppendLine("    vRemarks = @vRemarks, ");
                sbCommandText.AppendLine("    vUserID = @vUserID ");
                sbCommandText.AppendLine("WHERE iDocNo = @iDocNo;");

                strCommandText = sbCommandText.ToString();
                scmCommand.CommandText = strCommandText;
                scmCommand.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(this.dtpDocDate.Value);
                scmCommand.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = oLocationID;
                scmCommand.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = this.txtRemarks.Text;
                scmCommand.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                scmCommand.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID != "Administrator", Program.CurrentUser.UserID, DBNull.Value);
                scmCommand.ExecuteNonQuery();

                //insert/update details
                sbCommandText.Length = 0;
                sbCommandText.AppendLine("INSERT INTO StockAdjustmentItems");
                sbCommandText.AppendLine("       (iDocNo, iSL, iItemCode, ");
                sbCommandText.AppendLine("        cAddLess, dQty, iUnitCode, ");
                sbCommandText.AppendLine("        vDescription, dNetQtyPU, dRate, dAmount");
                sbCommandText.AppendLine("       )");

                sbCommandText.AppendLine("VALUES (@iDocNo, @iSL, @iItemCode, ");
                sbCommandText.AppendLine("        @cAddLess, @dQty, @iUnitCode, ");
                sbCommandText.AppendLine("        @vDescription, @dNetQtyPU, @dRate, @dAmount");
                sbCommandText.AppendLine("       )");

                strCommandText = sbCommandText.ToString();
                scmCommand.Parameters.Clear();
                scmCommand.CommandText = strCommandText;
                scmCommand.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                scmCommand.Parameters.Add("@iSL", SqlDbType.BigInt);
                scmCommand.Parameters.Add("@iItemCode", SqlDbType.BigInt);
                scmCommand.Parameters.Add("@cAddLess", SqlDbType.Char, 1);
                scmCommand.Parameters.Add("@dQty", SqlDbType.Float);
                scmCommand.Parameters.Add("@iUnitCode", SqlDbType.BigInt);
                scmCommand.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);
                scmCommand.Parameters.Add("@dNetQtyPU", SqlDbType.Float);
                scmCommand.Parameters.Add("@dRate", SqlDbType.Float);
                scmCommand.Parameters.Add("@dAmount", SqlDbType.Float);

                // Serials restart at 1, so a line's serial after an edit reflects its current grid
                // position, not its earlier one.
                int iCurSerialNo = 0;
                //insert production rows
                for (int iRowIndex = 0; iRowIndex < this.dgvProduction.NewRowIndex; iRowIndex++)
                {
                    iCurSerialNo++;
                    scmCommand.Parameters["@iSL"].Value = iCurSerialNo;
                    scmCommand.Parameters["@iItemCode"].Value = ((MyItem)this.dgvProduction.Rows[iRowIndex].Cells[PDC.Product].Value).MyLong;
                    scmCommand.Parameters["@cAddLess"].Value = "+";
                    scmCommand.Parameters["@dQty"].Value = this.dgvProduction.Rows[iRowIndex].Cells[PDC.QuantityValue].FormattedValue;
                    MyItem obUnit = (MyItem)this.dgvProduction.Rows[iRowIndex].Cells[PDC.Unit].Value;
                    scmCommand.Parameters["@iUnitCode"].Value = obUnit.MyLong;
                    scmCommand.Parameters["@vDescription"].Value = this.dgvProduction.Rows[iRowIndex].Cells[PDC.Description].FormattedValue;
                    double dConvF = obUnit.GetDicDoubleValue("ConvF");
                    if (dConvF == 1)
                        scmCommand.Parameters["@dNetQtyPU"].Value = this.dgvProduction.Rows[iRowIndex].Cells[PDC.QuantityValue].FormattedValue;
                    else
                        scmCommand.Parameters["@dNetQtyPU"].Value = Math.Round(Convert.ToDouble(this.dgvProduction.Rows[iRowIndex].Cells[PDC.QuantityValue].FormattedValue) * dConvF, 3);
                    scmCommand.Parameters["@dRate"].Value = this.dgvProduction.Rows[iRowIndex].Cells[PDC.Rate].FormattedValue;
                    scmCommand.Parameters["@dAmount"].Value = this.dgvProduction.Rows[iRowIndex].Cells[PDC.Amount].FormattedValue;

                    scmCommand.ExecuteNonQuery();
                }

                //insert consumption rows
                for (int iRowIndex = 0; iRowIndex < this.dgvConsumption.NewRowIndex; iRowIndex++)
                {
                    iCurSerialNo++;
                    scmCommand.Parameters["@iSL"].Value = iCurSerialNo;
                    scmCommand.Parameters["@iItemCode"].Value = ((MyItem)this.dgvConsumption.Rows[iRowIndex].Cells[PDC.Product].Value).MyLong;
                    scmCommand.Parameters["@cAddLess"].Value = "-";
                    scmCommand.Parameters["@dQty"].Value = this.dgvConsumption.Rows[iRowIndex].Cells[PDC.QuantityValue].FormattedValue;
                    MyItem obUnit = (MyItem)this.dgvConsumption.Rows[iRowIndex].Cells[PDC.Unit].Value;
                    scmCommand.Parameters["@iUnitCode"].Value = obUnit.MyLong;
                    scmCommand.Parameters["@vDescription"].Value = this.dgvConsumption.Rows[iRowIndex].Cells[PDC.Description].FormattedValue;
                    double dConvF = obUnit.GetDicDoubleValue("ConvF");
                    if (dConvF == 1)
                        scmCommand.Parameters["@dNetQtyPU"].Value = this.dgvConsumption.Rows[iRowIndex].Cells[PDC.QuantityValue].FormattedValue;
                    else
                        scmCommand.Parameters["@dNetQtyPU"].Value = Math.Round(Convert.ToDouble(this.dgvConsumption.Rows[iRowIndex].Cells[PDC.QuantityValue].FormattedValue) * dConvF, 3);
                    scmCommand.Parameters["@dRate"].Value = this.dgvConsumption.Rows[iRowIndex].Cells[PDC.Rate].FormattedValue;
                    scmCommand.Parameters["@dAmount"].Value = this.dgvConsumption.Rows[iRowIndex].Cells[PDC.Amount].FormattedValue;

                    scmCommand.ExecuteNonQuery();
                }


                //delete batch code and save again
                sbCommandText.Length = 0;
                // Stored batch transactions for this document are deleted whether or not batching
                // is enabled, then rebuilt only when it is.
                sbCommandText.AppendLine("DELETE FROM ItemBatchTransaction");
                sbCommandText.AppendLine("WHERE vDocType = @vDocType ");
                sbCommandText.AppendLine("  AND iDocIDRef = @iDocIDRef; ");

                strCommandText = sbCommandText.ToString();
                scmCommand.Parameters.Clear();
                scmCommand.CommandText = strCommandText;
                // The document type is matched by the StockAdjustment enum name as text.
                scmCommand.Parameters.Add("@vDocType", SqlDbType.NVarChar).Value = DocumentType.StockAdjustment.ToString();
                scmCommand.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocNo;
                scmCommand.ExecuteNonQuery();
                scmCommand.Parameters.Clear();

                if (_bolDocumentBatchEnabled)
                    AddUpdateBatchData(scmCommand, iDocNo);

                //item transaction code
                InsertItemTransactionValues(scmCommand, iDocNo, strDocNo, string.Empty);

                // The delete-and-reinsert sequence becomes visible only at this point. Before the
                // commit, a failure rolls the document back to its previous state.
                sqlTran.Commit();
                sqlTran = null;

                return true;
            }
            catch (SqlException sqlError)
            {
                bool bolTimeOutError;

                string strErrMsg = DBH.GetUserFriendlySQLError(sqlError, out bolTimeOutError);

                // Rollback errors are ignored so that the original SQL error reaches the user.
                try { if (sqlTran != null) sqlTran.Rollback(); }
                catch { }
                sqlTran = null;

                try
                {
                    // The database rollback leaves the in-memory batch rows changed, so they are
                    // reset here. A failure adds a warning to cancel the document.
                    if (_bolDocumentBatchEnabled)
                        RollbackProductBatchTranChanges();
                }
                catch (Exception exp)
                {
                    strErrMsg += "\r\n\r\nBatch transaction structure cannot be rolled back" +
                        "\r\nYou must cancel the current document\r\n" + exp.Message;
                }

                // On a timeout the handler is disposed and asked for a connection again, and a
                // null result is reported.
                if (bolTimeOutError)
                {
                    _dbh.Dispose();
                    if (_dbh.GetConnection() == null)
                        strErrMsg += "\r\nRe-connection to database also failed";
                }

                Msg.ShowError(strErrMsg);
                Program.LogEvent(sqlError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
            catch (Exception exp)
            {
                // For non-SQL errors, batch rows are reset and the transaction is rolled back,
                // each step ignoring its own failure.
                try
                {
                    if (_bolDocumentBatchEnabled)
                        RollbackProductBatchTranChanges();
                }
                catch
                {
                }

                try { if (sqlTran != null) sqlTran.Rollback(); }
                catch { }
                Msg.ShowError(exp.Message);
                return false;
            }
        }

        /// <summary>
        /// Resets the batch IDs of in-memory batch rows that were saved but not yet committed, in
        /// both grids, so a later save does not treat them as already stored.
        /// </summary>
        private void RollbackProductBatchTranChanges()
        {
            //for all saved (uncommitted) batchrows rollback batchid to 0
            for (int iRowIndex = 0; iRowIndex < this.dgvProduction.NewRowIndex; iRowIndex++)
            {
                // Batch details live in the Tag of each row's quantity cell. With the 'as' cast, a
                // tag of any other type yields null and the row is skipped.
                ProductBatchTransaction pbTran = this.dgvProduction[PDC.QuantityValue, iRowIndex].Tag as ProductBatchTransaction;

                if (pbTran != null)
                {
                    List<BatchRow> lstBatchRows = pbTran.BatchRows;
                    for (int iBRIndex = 0; iBRIndex < lstBatchRows.Count; iBRIndex++)
                    {
                        BatchRow br = lstBatchRows[iBRIndex];
                        // Only rows flagged as saved but uncommitted are reset to 0. Other batch
                        // rows keep their IDs.
                        if (br.IsUncommitedSavedBatchRow)
                            br.BatchID = 0;
                    }
                }
            }

            // The same reset is applied to the consumption grid, stopping before its new-row
            // placeholder.
            for (int iRowIndex = 0; iRowIndex < this.dgvConsumption.NewRowIndex; iRowIndex++)
            {
                ProductBatchTransaction pbTran = this.dgvConsumption[PDC.QuantityValue, iRowIndex].Tag as ProductBatchTransaction;

                if (pbTran != null)
                {
                    List<BatchRow> lstBatchRows = pbTran.BatchRows;
                    for (int iBRIndex = 0; iBRIndex < lstBatchRows.Count; iBRIndex++)
                    {
                        BatchRow br = lstBatchRows[iBRIndex];
                        if (br.IsUncommitedSavedBatchRow)
                            br.BatchID = 0;
                    }
                }
            }
        }

        #endregion
    }
}
