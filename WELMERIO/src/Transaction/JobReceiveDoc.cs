/*
 * Saves and deletes job receive documents held in the JobOrder header table, its JobOrderItems
 * lines and matching ItemTransaction stock rows, checks the form's input before a save, and sets
 * up the form's controls for adding or editing. UpdateOrderReceiveDocument calls ValidateFormData
 * and confirms the document still exists and has no iJPDocNo. It then, in one SQL transaction,
 * deletes the old lines and stock rows, updates the header, and calls InsertJobOrderItems and
 * InsertItemTransactionValuesJobOrderDoc on the same command. Those helpers read the committed
 * rows of dgvProducts and convert each quantity to base units with the unit's ConvF factor.
 * DeleteJobOrderRecord removes the same three sets of rows under the same guards. Both paths share
 * _dbh and replace it when a SQL error calls for reconnection.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;

namespace WELMERIO.Forms.Transaction
{
    public partial class JobReceiveDoc : FormExtended
    {
        // Fields the other parts of this form use; declared as in the other document forms.
        private DBH _dbh;
        private ProductCacheWithLocationBalance _productCache;
        private AutoCompleteStringCollection _acscRemarks;
        /// <summary>
        /// The add, edit, delete and date-change flags decide which buttons
        /// PrepareComponentsCurrentMode shows and whether the document date can be changed.
        /// </summary>
        private bool _bolAddPrivilegeAvailable;
        private bool _bolDateChangePrivilegeAvailable;
        private bool _bolDeletePrivilegeAvailable;
        private bool _bolDoNotReloadProductCacheValue;
        private bool _bolEditPrivilegeAvailable;
        private bool _bolShowProductBalance;
        private bool _bolSingleDocMode;
        private DocSearchFilter _docSearchFilterDocDate;
        private DocSearchFilter _docSearchFilterDocNo;
        private DocSearchFilter _docSearchFilterDocParty;
        /// <summary>
        /// PrepareComponentsCurrentMode branches on this value: ReadRecord is passed to
        /// PrepareRecordReadingMode, AddRecord clears the form, and any other value is treated as
        /// editing.
        /// </summary>
        private FormMode _fmCurrentFormMode;
        private DocumentSearch _frmDocSearch;
        private NumberSelectionDialog _frmPrintCopy;
        private long _iSingleModeDocID;
        private string _sqlProductCacheFilter;
        /// <summary>
        /// Supplies GridDefaultRowColor, the back colour both grids get when they become editable.
        /// </summary>
        private IDocumentTheme _theme;

        #region Save/Update
        /// <summary>
        /// Inserts one JobOrderItems row per committed product grid row under the given document
        /// number, on the caller's command and transaction.
        /// </summary>
        private void InsertJobOrderItems(SqlCommand sqlCmd, long iDocNo)
        {

            double dNetQty, dConvF;

            string sql = "INSERT INTO JobOrderItems(" +
                        "iDocNo, " +
                        "iSL, " +
                        "iItemCode, " +
                        "dQty, " +
                        "iUnitCode, " +
                        "dRate, " +
                        "dAmount, " +
                        "vDescription," +
                        "dNetQtyPU" +
                        ") VALUES (" +
                        "@iDocNo," +
                        "@iSL," +
                        "@iItemCode," +
                        "@dQty," +
                        "@iUnitCode," +
                        "@dRate," +
                        "@dAmount," +
                        "@vDescription," +
                        "@dNetQtyPU" +
                        ");";

            // In UpdateOrderReceiveDocument this command arrives still carrying the header
            // UPDATE's parameters, so they are cleared before this insert's own parameters are
            // added.
            sqlCmd.Parameters.Clear();
            sqlCmd.CommandText = sql;
            sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
            // The remaining parameters are declared once without values and refilled for each row
            // in the loop.
            sqlCmd.Parameters.Add("@iSL", SqlDbType.BigInt);
            sqlCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt);
            sqlCmd.Parameters.Add("@dQty", SqlDbType.Float);
            sqlCmd.Parameters.Add("@iUnitCode", SqlDbType.BigInt);
            sqlCmd.Parameters.Add("@dRate", SqlDbType.Float);
            sqlCmd.Parameters.Add("@dAmount", SqlDbType.Float);
            sqlCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);
            sqlCmd.Parameters.Add("@dNetQtyPU", SqlDbType.Float);

            // NewRowIndex is the index of the grid's blank new-entry row, so the loop covers only
            // committed rows; with rows 0 and 1 filled it is 2 and the loop runs twice. It is -1
            // when the grid does not allow adding rows, and then nothing is inserted.
            for (int i = 0; i < dgvProducts.NewRowIndex; i++)
            {
                sqlCmd.Parameters["@iDocNo"].Value =
                    iDocNo;
                sqlCmd.Parameters["@iSL"].Value =
                    dgvProducts.Rows[i].Cells[PDC.SL].FormattedValue;
                // Product and Unit cells hold MyItem objects whose MyLong is the code written;
                // ValidateFormData rejects rows whose Product cell is not a MyItem before a save
                // gets here.
                sqlCmd.Parameters["@iItemCode"].Value =
                    ((MyItem)dgvProducts.Rows[i].Cells[PDC.Product].Value).MyLong;
                sqlCmd.Parameters["@dQty"].Value =
                    dgvProducts.Rows[i].Cells[PDC.Qty].FormattedValue;
                sqlCmd.Parameters["@iUnitCode"].Value =
                    ((MyItem)dgvProducts.Rows[i].Cells[PDC.Unit].Value).MyLong;
                sqlCmd.Parameters["@dRate"].Value =
                    dgvProducts.Rows[i].Cells[PDC.Rate].FormattedValue;
                sqlCmd.Parameters["@dAmount"].Value =
                    dgvProducts.Rows[i].Cells[PDC.Amount].FormattedValue;
                sqlCmd.Parameters["@vDescription"].Value =
                    dgvProducts.Rows[i].Cells[PDC.Description].FormattedValue;

                // dNetQtyPU is the quantity in base units: quantity times the unit's ConvF,
                // rounded to two decimals. For example, 3 boxes with ConvF 12 gives 36, and 3 with
                // ConvF 0.333 gives 0.999, rounded to 1.
                dConvF = ((MyItem)dgvProducts.Rows[i].Cells[PDC.Unit].Value).GetDicDoubleValue("ConvF");
                dNetQty = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Qty].FormattedValue) * dConvF, 2);
                sqlCmd.Parameters["@dNetQtyPU"].Value = dNetQty;

                // One INSERT per row, all inside the caller's transaction.
                sqlCmd.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Writes positive stock rows for a receive: one ItemTransaction row per item and location
        /// pair, with quantities summed across grid rows.
        /// </summary>
        private void InsertItemTransactionValuesJobOrderDoc(SqlCommand sqlCmd, long iDocNo, DateTime dteDocDate)
        {

            // With this company setting off, no stock rows are written, and the caller still
            // commits the header and lines.
            if (CachedCompanySetting.Default.IncreaseProductInOrderReceive == false)
            {
                return;
            }

            // Joins the item code and location id into one dictionary key, which is split on this
            // character again below. Neither id's number string can contain it.
            const char vbsTwo = '¶';
            string strKey;
            double dConvF, dNetQty;
            object objLocationID;
            long iItemCode, iLocationID;

            MyItem myProductItem;

            // Sums net quantity per item and location, so a product repeated on several grid rows
            // yields one stock row.
            Dictionary<string, double> dicProductWiseQty = new Dictionary<string, double>();

            for (int i = 0; i < dgvProducts.NewRowIndex; i++)
            {
                myProductItem = (MyItem)dgvProducts.Rows[i].Cells[PDC.Product].Value;
                // Rows for products whose Stockable value is false add nothing to stock.
                if (myProductItem.GetDicBoolValue("Stockable") == false)
                {
                    continue;
                }

                iItemCode = myProductItem.MyLong;
                // The location comes from the form's single selected location, so every key for
                // this document carries the same location id.
                iLocationID = ((MyItem)cmbLocation.SelectedItem).MyLong;

                dConvF = ((MyItem)dgvProducts.Rows[i].Cells[PDC.Unit].Value).GetDicDoubleValue("ConvF");
                dNetQty = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Qty].FormattedValue) * dConvF, 2);

                // For example, item 15 at location 3 gives key "15¶3". Two rows of that item, 2
                // boxes with ConvF 12 and 6 pieces with ConvF 1, accumulate 24 + 6 = 30.
                strKey = iItemCode.ToString() + vbsTwo + iLocationID.ToString();
                if (dicProductWiseQty.ContainsKey(strKey))
                {
                    dicProductWiseQty[strKey] += dNetQty;
                }
                else
                {
                    dicProductWiseQty.Add(strKey, dNetQty);
                }
            }

            // With no stockable rows, no statement is prepared or run.
            if (dicProductWiseQty.Count == 0)
            {
                return;
            }

            StringBuilder sbSQLQuery = new StringBuilder();

            sbSQLQuery.AppendLine("INSERT INTO ItemTransaction ");
            sbSQLQuery.AppendLine("(   ");
            sbSQLQuery.AppendLine("   iItemCode, ");
            sbSQLQuery.AppendLine("   iLocationID, ");
            sbSQLQuery.AppendLine("   dteTranDate, ");
            sbSQLQuery.AppendLine("   vDescription, ");
            sbSQLQuery.AppendLine("   dQtyPU, ");
            sbSQLQuery.AppendLine("   vDocType, ");
            sbSQLQuery.AppendLine("   iDocIDRef, ");
            sbSQLQuery.AppendLine("   iShowDocID ");
            sbSQLQuery.AppendLine(")    ");
            sbSQLQuery.AppendLine("VALUES ");
            sbSQLQuery.AppendLine("(   ");
            sbSQLQuery.AppendLine("   @iItemCode, ");
            sbSQLQuery.AppendLine("   @iLocationID, ");
            sbSQLQuery.AppendLine("   @dteTranDate, ");
            sbSQLQuery.AppendLine("   @vDescription, ");
            sbSQLQuery.AppendLine("   @dQtyPU, ");
            sbSQLQuery.AppendLine("   @vDocType, ");
            sbSQLQuery.AppendLine("   @iDocIDRef, ");
            sbSQLQuery.AppendLine("   @iShowDocID ");
            sbSQLQuery.AppendLine(")");

            string sql = sbSQLQuery.ToString();
            sqlCmd.Parameters.Clear();
            sqlCmd.CommandText = sql;

            sqlCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt);
            sqlCmd.Parameters.Add("@iLocationID", SqlDbType.BigInt);
            // Date, description, document type and both document ids are the same for the whole
            // document, so they are set once; only item, location and quantity change per key.
            sqlCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dteDocDate);
            sqlCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 50).Value = "Job item received";
            sqlCmd.Parameters.Add("@dQtyPU", SqlDbType.Float);
            // The rows are tagged OrderReceive with this document number.
            // UpdateOrderReceiveDocument and DeleteJobOrderRecord pass the same pair to
            // DocDBOperation.DeleteItemTransactionValues before rewriting or removing the rows.
            sqlCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.OrderReceive.ToString();
            sqlCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocNo;
            sqlCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = iDocNo;

            string[] arrsKeys;
            foreach (string strKK in dicProductWiseQty.Keys)
            {
                arrsKeys = strKK.Split(new char[] { vbsTwo }, StringSplitOptions.RemoveEmptyEntries);
                // A location id of 0 is stored as NULL rather than as location 0.
                if (arrsKeys[1] == "0")
                {
                    objLocationID = Convert.DBNull;
                }
                else
                {
                    objLocationID = arrsKeys[1];
                }

                // The item code and location are passed as the split strings, and the BigInt
                // parameters convert them.
                sqlCmd.Parameters["@iItemCode"].Value = arrsKeys[0];
                sqlCmd.Parameters["@iLocationID"].Value = objLocationID;
                // The summed quantity is written as a positive amount.
                sqlCmd.Parameters["@dQtyPU"].Value = dicProductWiseQty[strKK];

                sqlCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes stock rows for a job process document, grouped like
        /// InsertItemTransactionValuesJobOrderDoc but with negated quantities. The rows are tagged
        /// OrderProcess with iJPDocNo, and no company setting is checked first.
        /// </summary>
        private void InsertItemTransactionValuesJobProcessDoc(SqlCommand sqlCmd, long iJPDocNo)
        {
            const char vbsTwo = '¶';
            string strKey;
            double dConvF, dNetQty;
            object objLocationID;
            long iItemCode, iLocationID;

            MyItem myProductItem;

            Dictionary<string, double> dicProductWiseQty = new Dictionary<string, double>();

            // Uses the same per item and location grouping as the receive version, over committed
            // rows and stockable products only.
            for (int i = 0; i < dgvProducts.NewRowIndex; i++)
            {
                myProductItem = (MyItem)dgvProducts.Rows[i].Cells[PDC.Product].Value;
                if (myProductItem.GetDicBoolValue("Stockable") == false)
                {
                    continue;
                }

                iItemCode = myProductItem.MyLong;
                iLocationID = ((MyItem)cmbLocation.SelectedItem).MyLong;

                dConvF = ((MyItem)dgvProducts.Rows[i].Cells[PDC.Unit].Value).GetDicDoubleValue("ConvF");
                dNetQty = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Qty].FormattedValue) * dConvF, 2);

                strKey = iItemCode.ToString() + vbsTwo + iLocationID.ToString();
                if (dicProductWiseQty.ContainsKey(strKey))
                {
                    dicProductWiseQty[strKey] += dNetQty;
                }
                else
                {
                    dicProductWiseQty.Add(strKey, dNetQty);
                }
            }

            if (dicProductWiseQty.Count == 0)
            {
                return;
            }

            StringBuilder sbSQLQuery = new StringBuilder();
            sbSQLQuery.AppendLine("INSERT INTO ItemTransaction ");
            sbSQLQuery.AppendLine("(   ");
            sbSQLQuery.AppendLine("   iItemCode, ");
            sbSQLQuery.AppendLine("   iLocationID, ");
            sbSQLQuery.AppendLine("   dteTranDate, ");
            sbSQLQuery.AppendLine("   vDescription, ");
            sbSQLQuery.AppendLine("   dQtyPU, ");
            sbSQLQuery.AppendLine("   vDocType, ");
            sbSQLQuery.AppendLine("   iDocIDRef, ");
            sbSQLQuery.AppendLine("   iShowDocID ");
            sbSQLQuery.AppendLine(")    ");
            sbSQLQuery.AppendLine("VALUES ");
            sbSQLQuery.AppendLine("(   ");
            sbSQLQuery.AppendLine("   @iItemCode, ");
            sbSQLQuery.AppendLine("   @iLocationID, ");
            sbSQLQuery.AppendLine("   @dteTranDate, ");
            sbSQLQuery.AppendLine("   @vDescription, ");
            sbSQLQuery.AppendLine("   @dQtyPU, ");
            sbSQLQuery.AppendLine("   @vDocType, ");
            sbSQLQuery.AppendLine("   @iDocIDRef, ");
            sbSQLQuery.AppendLine("   @iShowDocID ");
            sbSQLQuery.AppendLine(");");

            string sql = sbSQLQuery.ToString();
            // Parameters are not cleared here; they are cleared and added again for each key
            // inside the loop.
            sqlCmd.CommandText = sql;

            string[] arrsKeys;
            foreach (string strKK in dicProductWiseQty.Keys)
            {
                arrsKeys = strKK.Split(new char[] { vbsTwo }, StringSplitOptions.RemoveEmptyEntries);
                if (arrsKeys[1] == "0")
                {
                    objLocationID = Convert.DBNull;
                }
                else
                {
                    objLocationID = arrsKeys[1];
                }

                sqlCmd.Parameters.Clear();
                sqlCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = arrsKeys[0];
                sqlCmd.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = objLocationID;
                // The transaction date comes from the form's document date picker rather than from
                // an argument.
                sqlCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                sqlCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 50).Value = "";
                // The sum is negated, so a summed 30 is written as -30, the opposite sign of the
                // receive rows built from the same grid.
                sqlCmd.Parameters.Add("@dQtyPU", SqlDbType.Float).Value = dicProductWiseQty[strKK] * -1;
                sqlCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.OrderProcess.ToString();
                sqlCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iJPDocNo;
                sqlCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = iJPDocNo;

                sqlCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns true only when the whole update commits. A validation failure, a missing or
        /// already processed document, or any exception returns false.
        /// </summary>
        private bool UpdateOrderReceiveDocument(long iDocNo)
        {
            if (ValidateFormData() == false)
            {
                return false;
            }

            SqlConnection sqlConn;
            SqlCommand sqlCmd;
            SqlTransaction sqlTran = null;
            try
            {
                string sql = "SELECT iJPDocNo FROM JobOrder WHERE iDocNo = {0};";
                sql = string.Format(sql, iDocNo);
                DataTable dt = _dbh.GetInitedDataTableObject(sql);
                // A null DataTable ends the method with false and no message from this code.
                if (dt == null)
                {
                    return false;
                }
                if (dt.Rows.Count == 0)
                {
                    Msg.ShowWarning("The document No. " + txtDocNo.Text + " does not exist, it may be deleted by other user or instance");
                    return false;
                }
                // A NULL iJPDocNo reads back as DBNull, whose string is empty. Any other value
                // means a job process document already refers to this receive, so editing stops.
                if (dt.Rows[0].ItemArray[0].ToString().Length > 0)
                {
                    Msg.ShowWarning("This document is already process by other user or instance, it cannot be edited");
                    return false;
                }

                sqlConn = _dbh.GetConnection();
                sqlCmd = sqlConn.CreateCommand();
                // Every step from here to Commit runs in one transaction on the same command, so a
                // failure at any step also rolls back the earlier deletes.
                sqlTran = sqlConn.BeginTransaction();
                sqlCmd.Connection = sqlConn;
                sqlCmd.Transaction = sqlTran;

                // Old lines and their OrderReceive stock rows are deleted, then rewritten from the
                // grid rather than updated row by row.
                sql = "DELETE FROM JobOrderItems WHERE iDocNo = " + iDocNo.ToString() + ";";
                sqlCmd.CommandText = sql;
                sqlCmd.ExecuteNonQuery();

                DocDBOperation.DeleteItemTransactionValues(sqlCmd, iDocNo, DocumentType.OrderReceive, Program.CurrentUser.UserID);

                object objLocationID = Convert.DBNull;
                // Index 0 of the location combo is saved as a NULL location.
                if (cmbLocation.SelectedIndex > 0)
                {
                    objLocationID = ((MyItem)cmbLocation.SelectedItem).MyLong;
                }

                sql = @"UPDATE JobOrder SET 
                             dteDocDate = @dteDocDate , 
                             dteDeliveryDate = @dteDeliveryDate, 
                             iLocationID = @iLocationID, 
                             iPartyID = @iPartyID, 
                             vReference = @vReference, 
                             vRemarks = @vRemarks, 
                             dAmount = @dAmount 
                             WHERE iDocNo = @iDocNo;";

                sqlCmd.CommandText = sql;
                sqlCmd.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                sqlCmd.Parameters.Add("@dteDeliveryDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedZeroTime(dtpDeliveryDate.Value);
                sqlCmd.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = objLocationID;
                // Text3 holds the party id; ValidateFormData has already rejected "0".
                sqlCmd.Parameters.Add("@iPartyID", SqlDbType.BigInt).Value = rcmbParty.Text3;
                sqlCmd.Parameters.Add("@vReference", SqlDbType.NVarChar, 255).Value = txtReference.Text;
                sqlCmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = txtRemarks.Text;
                // The amount is taken from the net balance label's text, and the Float parameter
                // converts it.
                sqlCmd.Parameters.Add("@dAmount", SqlDbType.Float).Value = lblNetBalanceAmount.Text;
                sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;

                sqlCmd.ExecuteNonQuery();

                // Both helpers clear and replace this command's parameters, so they run only after
                // the UPDATE has executed.
                InsertJobOrderItems(sqlCmd, iDocNo);

                InsertItemTransactionValuesJobOrderDoc(sqlCmd, iDocNo, dtpDocDate.Value);

                sqlTran.Commit();
                // Nulling the transaction after commit keeps the catch blocks from trying to roll
                // it back.
                sqlTran = null;

                return true;
            }
            catch (SqlException Ex)
            {
                // Rollback failures are swallowed so the original error is still logged and
                // reported.
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch (Exception)
                {
                }
                sqlTran = null;

                Program.LogEvent(Ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name, Ex.Number);

                bool bReInit;
                // GetUserFriendlySQLError supplies the message and reports through bReInit whether
                // the connection must be rebuilt. In that case _dbh is disposed and replaced
                // before the next operation.
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(Ex, out bReInit));
                if (bReInit == true)
                {
                    _dbh.Dispose();
                    _dbh = new DBH("Order Receive Re-connection");
                }
                return false;
            }
            catch (Exception Ex)
            {
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch (Exception)
                {
                }
                sqlTran = null;

                // Non-SQL exceptions show their raw message to the user and are logged with their
                // type.
                Msg.ShowError("Could not perform the requested operation due to following error\n\n" + Ex.Message);
                Program.LogEvent("An exception of type " + Ex.GetType() + " was encountered while inserting the data.\r\n" +
                                       Ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Deletes a receive document, its lines and its OrderReceive stock rows in one
        /// transaction. It refuses when the header is gone or already has an iJPDocNo, and returns
        /// true only on commit.
        /// </summary>
        private bool DeleteJobOrderRecord(long iDocNo)
        {
            SqlConnection sqlConn;
            SqlTransaction sqlTran = null;

            try
            {
                string sql = "SELECT * FROM JobOrder WHERE iDocNo = {0};";
                sql = string.Format(sql, iDocNo);
                if (_dbh.IsTupleExist(sql) == false)
                {
                    // The format prints a literal J and five zero-padded digits, so document 42
                    // shows as J00042.
                    Msg.ShowWarning("The Job Receive Document Number " + string.Format("{0:'J'00000}", iDocNo) + " does not exist, it may be deleted by other user or instance");
                    return false;
                }
                // A second query checks for a linked job process document before any delete
                // starts.
                sql = "SELECT * FROM JobOrder WHERE iDocNo = {0} AND iJPDocNo IS NOT NULL;";
                sql = string.Format(sql, iDocNo);
                if (_dbh.IsTupleExist(sql) == true)
                {
                    Msg.ShowWarning("This document is already process by other user or instance, it cannot be deleted");
                    return false;
                }

                sqlConn = _dbh.GetConnection();

                SqlCommand sqlCmd = sqlConn.CreateCommand();
                sqlTran = sqlConn.BeginTransaction();
                sqlCmd.Connection = sqlConn;
                sqlCmd.Transaction = sqlTran;

                // Child rows go first: lines, then stock rows, then the header.
                sql = "DELETE FROM JobOrderItems WHERE iDocNo = " + iDocNo.ToString() + ";";
                sqlCmd.CommandText = sql;
                sqlCmd.ExecuteNonQuery();

                DocDBOperation.DeleteItemTransactionValues(sqlCmd, iDocNo, DocumentType.OrderReceive, Program.CurrentUser.UserID);

                sql = "DELETE FROM JobOrder WHERE iDocNo = " + iDocNo.ToString() + ";";
                sqlCmd.CommandText = sql;
                sqlCmd.ExecuteNonQuery();

                sqlTran.Commit();
                sqlTran = null;

                return true;
            }
            catch (SqlException Ex)
            {
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch (Exception)
                {
                }
                sqlTran = null;

                Program.LogEvent(Ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name, Ex.Number);

                bool bReInit;
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(Ex, out bReInit));
                if (bReInit == true)
                {
                    _dbh.Dispose();
                    _dbh = new DBH("Order Receive Re-connection");
                }
                return false;
            }
            catch (Exception Ex)
            {
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch (Exception)
                {
                }
                sqlTran = null;

                Msg.ShowError("Could not perform the requested operation due to following error\n\n" + Ex.Message);
                Program.LogEvent("An exception of type " + Ex.GetType() + " was encountered while inserting the data.\r\n" +
                                       Ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Checks the header, the product grid and the payment grid, stopping at the first problem
        /// with a warning and focusing the offending control. It returns true when everything
        /// passes, and it may delete a trailing empty product row along the way.
        /// </summary>
        private bool ValidateFormData()
        {
            //Validate single things
            if (txtDocNo.Text != "AUTO" && MyCore.IsLong(txtDocNo.Tag) == false)
            {
                // Reached when the text is not AUTO and the text box's Tag does not hold a long.
                Msg.ShowWarning("Invalid document number");
                txtDocNo.Select();
                return false;
            }

            // With period locking on, a document dated inside the locked period cannot be saved.
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled == true)
            {
                if (CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value) == true)
                {
                    Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nDocument cannot be saved without a valid date");
                    dtpDocDate.Select();
                    return false;
                }
            }

            // Text3 "0" is the no-party state that PrepareComponentsCurrentMode sets for a new
            // document.
            if (rcmbParty.Text3.Equals("0"))
            {
                Msg.ShowWarning("Party must be selected");
                rcmbParty.ShowSelectionPopup();
                return false;
            }


            int i;
            //Validate product table
            int iRowCount = dgvProducts.RowCount - 1;
            // iRowCount excludes the grid's new-entry row, so a grid holding only that row counts
            // 0.
            if (iRowCount == 0)
            {
                Msg.ShowWarning("No valid Product entry found");
                dgvProducts.Focus();
                return false;
            }

            // The last committed row counts as empty when it has no product and zero quantity and
            // amount. It is then removed, so a grid with rows 0 and 1, where row 1 is empty, is
            // validated as one row.
            i = iRowCount - 1;
            if (dgvProducts[PDC.Product, i].Value == null &&
                Convert.ToDouble(dgvProducts[PDC.Qty, i].FormattedValue) == 0 &&
                Convert.ToDouble(dgvProducts[PDC.Amount, i].FormattedValue) == 0)
            {
                //Last is empty row, delete it
                iRowCount--;
                if (iRowCount == 0)
                {
                    Msg.ShowWarning("No valid Product entry found");
                    dgvProducts.Focus();
                    return false;
                }
                else
                {
                    // The current cell is placed on the empty row just before
                    // DeleteCurrentProductRow(false) is called.
                    dgvProducts.CurrentCell = dgvProducts[PDC.SL, i];
                    DeleteCurrentProductRow(false);
                }
            }

            //Check missing fields, if so highlight it
            double dTempAmount;

            i = 0;
            while (i < iRowCount)
            {

                // The save helpers cast the Product cell to MyItem, so every counted row must hold
                // one.
                if (!(dgvProducts.Rows[i].Cells[PDC.Product].Value is MyItem))
                {
                    Msg.ShowWarning("Invalid or no Product selected");

                    dgvProducts.Focus();
                    dgvProducts.Rows[i].Cells[PDC.Product].Selected = true;
                    return false;
                }

                dTempAmount = 0;
                // Quantity is parsed from the raw cell value after trimming. Text that does not
                // parse fails, and so do zero and negative numbers.
                if (double.TryParse(MyCore.Trim(dgvProducts.Rows[i].Cells[PDC.Qty].Value), out dTempAmount) == false || dTempAmount <= 0)
                {
                    Msg.ShowWarning("Product quantity must be positive number greater than zero");

                    dgvProducts.Focus();
                    dgvProducts.Rows[i].Cells[PDC.Qty].Selected = true;
                    return false;
                }
                i++;
            }

            //Validate Transaction table
            iRowCount = dgvCashBookReceive.RowCount - 1;
            // Every committed payment row needs an amount above zero.
            for (i = 0; i < iRowCount; i++)
            {
                dTempAmount = Convert.ToDouble(dgvCashBookReceive.Rows[i].Cells[colCBRAmount.Index].FormattedValue);

                if (dTempAmount <= 0)
                {
                    Msg.ShowWarning("Transaction amount cannot be zero or negative");
                    dgvCashBookReceive.Select();
                    dgvCashBookReceive.Rows[i].Cells[colCBRAmount.Index].Selected = true;
                    return false;
                }

                string strChequeDt = MyCore.Trim(dgvCashBookReceive.Rows[i].Cells[colCBRChequeDate.Index].FormattedValue);
                DateTime dteChequeDate;
                // The cheque date may be blank, but if given it must parse as a date.
                if (strChequeDt.Length > 0 && DateTime.TryParse(strChequeDt, out dteChequeDate) == false)
                {
                    Msg.ShowWarning("Cheque date must be valid or empty");
                    dgvCashBookReceive.Select();
                    dgvCashBookReceive.Rows[i].Cells[colCBRChequeDate.Index].Selected = true;
                    return false;
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Sets up labels, buttons and editability for the current form mode. Read mode is passed
        /// to PrepareRecordReadingMode, while add and edit share the common steps after the branch.
        /// Exceptions are logged but not shown, and the cursor is reset in finally.
        /// </summary>
        private void PrepareComponentsCurrentMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (_fmCurrentFormMode == FormMode.ReadRecord)
                {
                    PrepareRecordReadingMode();
                    // Returning here still runs the finally block, so the wait cursor is cleared.
                    return;
                }
                else if (_fmCurrentFormMode == FormMode.AddRecord)
                {
                    lblNavigation.Text = "Add Record";
                    lblTopInfo.Text = "Job Receive Doc - New";

                    FormUtil.SetEnableVisible(false, cmdDelete);
                    // Add mode resets the header fields and both grids. Text3 "0" marks no party,
                    // which ValidateFormData rejects until one is chosen.
                    cmbLocation.SelectedIndex = 0;
                    rcmbParty.Text1 = "";
                    rcmbParty.Text2 = "";
                    rcmbParty.Text3 = "0";
                    txtReference.Text = "";
                    txtRemarks.Text = "";
                    dgvProducts.Rows.Clear();

                    lblDocUID.Text = Program.CurrentUser.UserID;

                    //For payment transactions
                    dgvCashBookReceive.Rows.Clear();

                    // Save buttons appear only if the user may add.
                    FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);

                    splitBase.Panel2Collapsed = false;

                    lblNetAdvance.Visible = true;
                    lblNetAdvanceAmount.Visible = true;
                }
                else
                {
                    lblNavigation.Text = "Edit Record";
                    lblTopInfo.Text = "Job Receive Doc - Edit";

                    lblDocUID.Text = Program.CurrentUser.UserID;
                    FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdSave, cmdSavePrint);

                    // Editing collapses the payment panel and hides the advance labels; adding
                    // shows them.
                    splitBase.Panel2Collapsed = true;

                    lblNetAdvance.Visible = false;
                    lblNetAdvanceAmount.Visible = false;

                }

                // In both add and edit, navigation, search, print, add and edit buttons are
                // hidden, leaving Cancel always available.
                lblNavigation.Visible = false;
                FormUtil.SetEnableVisible(false, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview, cmdAdd, cmdEdit);

                FormUtil.SetEnableVisible(true, cmdCancel);

                //Control enable/disable and colors
                dtpDocDate.ReadOnly = !_bolDateChangePrivilegeAvailable;
                // The document date stays read-only without the date-change privilege, while the
                // other header fields become editable.
                dtpDeliveryDate.ReadOnly = false;
                cmbLocation.Enabled = true;

                rcmbParty.ReadOnlyMode = false;
                txtReference.BackColor = SystemColors.Window;
                txtReference.ReadOnly = false;
                txtRemarks.ReadOnly = false;

                dgvProducts.RowHeadersVisible = true;
                dgvProducts.ReadOnly = false;
                dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;

                lblDocProcessed.Visible = false;

                // SL and Product cells stay read-only even though the grid itself is editable.
                colSL.ReadOnly = true;
                colProduct.ReadOnly = true;

                dgvCashBookReceive.RowHeadersVisible = true;
                dgvCashBookReceive.ReadOnly = false;
                dgvCashBookReceive.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;

                colCBRSL.ReadOnly = true;

                // The advance total is reset to zero on every add or edit.
                lblNetAdvanceAmount.Text = "0.00";

                // Controls are coloured as for AddRecord in both add and edit mode.
                SetControlColorByFormMode(FormMode.AddRecord);
            }
            catch (Exception Ex)
            {
                // The inner exception's message is appended when present, then the whole text is
                // logged.
                StringBuilder sbMsg = new StringBuilder(Ex.Message);
                if (Ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(Ex.InnerException.Message);
                }

                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

    }
}
