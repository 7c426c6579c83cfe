/*
 * Saves, edits and deletes purchase and sale order documents, reads summed batch quantities for an
 * order row, and writes batch rows for one product line. Each write method gets a connection from
 * the supplied DBH, begins a transaction and runs every statement through one SqlCommand enlisted
 * in it. That command is also handed to the row-level and additional-data helpers, so their writes
 * commit or roll back with the header. On failure the transaction is rolled back and the error is
 * rethrown. SQL errors become user-friendly messages, and the connection is closed and reopened
 * when the error helper asks for it. The insert must read the new header's identity before the
 * helpers run, and the delete removes child rows before the header.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
namespace WELMERIO.Core.DocTran
{
    /// <summary>
    /// class that has wrappers methods defined to insert/update/delete documents(Orders/SlipsPayReceiptContra etc) data in database
    /// </summary>
    public partial class DocDBOperation
    {
        /// <summary>
        /// this static method inserts supplied data to proper table in database (it is In DataBaseLayer)
        /// Data is calculated and formatted outside of this function - this function simply takes input from PurchaseSaleOrderTranDocData class
        /// and builds parameterized SQLQuery and adds parameters to SQLCommand
        /// </summary>
        public static bool SaveNewPurcSaleOrderTranDocument(PurchaseSaleOrderTranDocData ndsp)
        {
            // Only sale and purchase orders are accepted; any other type throws before a
            // connection is opened.
            if (ndsp.docType != DocumentType.SaleOrder && ndsp.docType != DocumentType.PurchaseOrder)
            {
               throw new Exception("Document type not supported");
            }

            SqlConnection conn;
            // tran starts as null so the catch blocks can tell whether a transaction was begun
            // before attempting a rollback.
            SqlTransaction tran = null;
            long newID;
            string sqlText;
            object ret;
            StringBuilder st = new StringBuilder();
            try
            {
                //get a new connection
                conn = ndsp.dbh.GetConnection();
                SqlCommand cmd = conn.CreateCommand();
                tran = conn.BeginTransaction();
                cmd.Connection = conn;
                // The command is enlisted in the transaction because SqlClient refuses to execute
                // a command on a connection with a pending local transaction unless the command's
                // Transaction is set.
                cmd.Transaction = tran;

                //Set headerdata into command and execute...
                sqlText = "SELECT ISNULL(MAX(iShowID), 0)+1 AS iNextPossibleID FROM " + ndsp.DocTableName + " WITH (UPDLOCK, HOLDLOCK);";
                // UPDLOCK with HOLDLOCK keeps the scanned range locked until this transaction
                // ends, so two concurrent saves cannot read the same MAX; an empty table yields
                // 0+1 = 1, and a MAX of 41 yields 42.
                cmd.CommandText = sqlText;
                newID = 0;
                ret = cmd.ExecuteScalar();
                // A null result leaves newID at 0, and the check below turns that into an
                // exception.
                if (ret != DBNull.Value)
                    newID = Convert.ToInt64(ret);
                if (newID <= 0)
                    throw new Exception("Could not generate next serial number");
                // The new display number is stored on ndsp because the INSERT parameters and the
                // row-level helpers read it from there.
                ndsp.iShowDocID = newID;

                //Create DocNo from DocSeries and serial number
                string DocSeries = string.Empty;
                long iSeriesSL = ndsp.iShowDocID;
                // With an empty series the number is just the serial padded to six digits, so 42
                // becomes "000042"; values above 999999 print in full, e.g. 1234567 stays
                // "1234567".
                string DocNo = string.Format("{0}{1:000000}", DocSeries, iSeriesSL);

                // The SELECT above used no parameters; clearing here starts the INSERT with an
                // empty parameter list on the reused command.
                cmd.Parameters.Clear();

                st.Length = 0;
                st.AppendFormat("INSERT INTO {0} \r\n", ndsp.DocTableName);
                st.AppendLine("(");
                st.AppendLine(" vDocSeries,");
                st.AppendLine(" iSeriesSL,");
                st.AppendLine(" vDocNo,");
                st.AppendLine(" iShowID,");
                st.AppendLine(" vRefNo,");
                st.AppendLine(" dteDocDate,");
                st.AppendLine(" iPartyID,");
                st.AppendLine(" iAgentID,");
                st.AppendLine(" dteDelivery,");
                st.AppendLine(" vRemarks,");
                st.AppendLine(" vUserID,");
                st.AppendLine(" vGSTInvoiceType,");
                st.AppendLine(" vGSTPoS,");
                st.AppendLine(" bolRegisteredParty,");
                st.AppendLine(" bolDocClosed,");
                st.AppendLine(" dEstimate");
                st.AppendLine(")");
                st.AppendLine("VALUES");
                st.AppendLine("(");
                st.AppendLine(" @vDocSeries,");
                st.AppendLine(" @iSeriesSL,");
                st.AppendLine(" @vDocNo,");
                st.AppendLine(" @iShowID,");
                st.AppendLine(" @vRefNo,");
                st.AppendLine(" @dteDocDate,");
                st.AppendLine(" @iPartyID,");
                st.AppendLine(" @iAgentID,");
                st.AppendLine(" @dteDelivery,");
                st.AppendLine(" @vRemarks,");
                st.AppendLine(" @vUserID,");
                st.AppendLine(" @vGSTInvoiceType,");
                st.AppendLine(" @vGSTPoS,");
                st.AppendLine(" @bolRegisteredParty,");
                st.AppendLine(" @bolDocClosed,");
                st.AppendLine(" @dEstimate");
                st.AppendLine(");");
                // SCOPE_IDENTITY returns the identity created by this INSERT in the same batch, so
                // one ExecuteScalar both inserts and returns the new key. The value comes back as
                // a decimal, hence Convert.ToInt64 below.
                st.AppendLine("SELECT SCOPE_IDENTITY();");
                sqlText = st.ToString();
                cmd.CommandText = sqlText;

                //now add data as parameters
                cmd.Parameters.Add("@vDocSeries", SqlDbType.NVarChar, 10).Value = DocSeries;
                cmd.Parameters.Add("@iSeriesSL", SqlDbType.BigInt).Value = iSeriesSL;
                cmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = DocNo;
                cmd.Parameters.Add("@iShowID", SqlDbType.BigInt).Value = ndsp.iShowDocID;
                cmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = ndsp.sRefNo;
                cmd.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtil.RUtility.GetUpdatedCurrentTime(ndsp.dteDocDate);
                cmd.Parameters.Add("@iPartyID", SqlDbType.BigInt).Value = ndsp.iPartyLedgerID;
                // Agent IDs below 1 are written as NULL, so 0 or -1 means no agent.
                cmd.Parameters.Add("@iAgentID", SqlDbType.BigInt).Value = RUtil.MyCore.GetObjectIf(ndsp.iAgentLedgerID < 1, DBNull.Value, ndsp.iAgentLedgerID);
                cmd.Parameters.Add("@dteDelivery", SqlDbType.Date).Value = ndsp.dteDelivery;
                cmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = ndsp.sDocRemarks;
                // The user name "Administrator" is stored as NULL; any other name is stored as
                // given.
                cmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = RUtil.MyCore.GetObjectIf(ndsp.UserID != "Administrator", ndsp.UserID, DBNull.Value);
                // Null or empty GST type and place-of-supply strings are stored as NULL rather
                // than as empty text.
                cmd.Parameters.Add("@vGSTInvoiceType", SqlDbType.NVarChar, 10).Value = RUtil.MyCore.GetObjectIf(string.IsNullOrEmpty(ndsp.GSTInvoiceType), DBNull.Value, ndsp.GSTInvoiceType);
                cmd.Parameters.Add("@vGSTPoS", SqlDbType.NVarChar, 20).Value = RUtil.MyCore.GetObjectIf(string.IsNullOrEmpty(ndsp.GSTPoS), DBNull.Value, ndsp.GSTPoS);
                cmd.Parameters.Add("@bolRegisteredParty", SqlDbType.Bit).Value = ndsp.GSTRegisteredParty;
                cmd.Parameters.Add("@bolDocClosed", SqlDbType.Bit).Value = ndsp.bolDocMarkedClosed;
                cmd.Parameters.Add("@dEstimate", SqlDbType.Float).Value = ndsp.dDocEstimateAmount;

                newID = 0;
                ret = cmd.ExecuteScalar();
                if (ret != DBNull.Value)
                    newID = Convert.ToInt64(ret);
                if (newID <= 0)
                    throw new Exception("Could not find last inserted Document number");
                // iActualDocID is the database key; the row-level and additional-data helpers use
                // it to link their rows to this header.
                ndsp.iActualDocID = newID;

                // The header must already exist before these calls, and both use the same
                // transaction-bound command. The true flag tells the additional-data helper that
                // the document is new; the update path passes false.
                AddUpdatePurcSaleOrderRowLevelData(cmd, ndsp);
                AddUpdateAdditionalDocumentData(cmd, ndsp.lstAdditionalData, ndsp.docType, ndsp.iActualDocID, true);

                //all fine if on or off row level stuff failed.. commit
                tran.Commit();
                // Setting tran to null after commit keeps the catch blocks from rolling back a
                // committed transaction.
                tran = null;

                return true;
            }
            catch (SqlException e)
            {
                bool bCloseConnection;
                // The helper returns a readable message and reports through bCloseConnection
                // whether the connection should be dropped.
                string s = DBH.GetUserFriendlySQLError(e, out bCloseConnection);
                try
                {
                    // A failed rollback, for example on a broken connection, is swallowed so the
                    // original error is the one that reaches the caller.
                    if (tran != null)
                        tran.Rollback();
                }
                catch { }
                tran = null;
                if (bCloseConnection)
                {
                    // The connection is closed and reopened at once; if reopening returns null,
                    // the message says so. The original SqlException is kept as the inner
                    // exception.
                    ndsp.dbh.CloseConnection();
                    if (ndsp.dbh.GetConnection() == null)
                        s += "\r\nRe-connection to database also failed";
                }
                throw new Exception(s, e);
            }
            catch (Exception e)
            {
                try
                {
                    if (tran != null)
                        tran.Rollback();
                }
                catch { }
                tran = null;
                throw e;
            }
        }
        /// <summary>
        /// Updates a Transaction Document in databse
        /// </summary>
        public static bool UpdatePurcSaleOrderTranDocument(PurchaseSaleOrderTranDocData ndsp, List<string> lstRowIDListMarkDeleted)
        {
            // The same type check as the insert path; unsupported types throw before any database
            // work.
            if (ndsp.docType != DocumentType.SaleOrder && ndsp.docType != DocumentType.PurchaseOrder)
            {
                throw new Exception("Document type not supported");
            }

            SqlConnection conn;
            SqlCommand cmd;
            SqlTransaction tran = null;
            StringBuilder st = new StringBuilder();

            try
            {
                //get a new connection
                conn = ndsp.dbh.GetConnection();
                cmd = conn.CreateCommand();
                tran = conn.BeginTransaction();
                cmd.Connection = conn;
                cmd.Transaction = tran;

                cmd.Parameters.Clear();

                st.Length = 0;
                st.AppendFormat("UPDATE {0} \r\n", ndsp.DocTableName);
                st.AppendLine("  SET");
                st.AppendLine("      iShowID = @iShowID,");
                st.AppendLine("      vRefNo = @vRefNo,");
                st.AppendLine("      dteDocDate = @dteDocDate,");
                st.AppendLine("      iPartyID = @iPartyID,");
                st.AppendLine("      iAgentID = @iAgentID,");
                st.AppendLine("      dteDelivery = @dteDelivery,");
                st.AppendLine("      vRemarks = @vRemarks,");
                st.AppendLine("      vUserID = @vUserID,");
                st.AppendLine("      vGSTInvoiceType = @vGSTInvoiceType, ");
                st.AppendLine("      vGSTPoS = @vGSTPoS, ");
                st.AppendLine("      bolRegisteredParty = @bolRegisteredParty, ");
                // NULL in iEditCount counts as 0, so the first edit stores 1. dteLastEdit takes
                // the server clock, not the client's.
                st.AppendLine("      iEditCount = ISNULL(iEditCount, 0) + 1, ");
                st.AppendLine("      dteLastEdit = GETDATE(), ");
                st.AppendLine("      bolDocClosed = @bolDocClosed,");
                st.AppendLine("      dEstimate = @dEstimate");
                // The affected row count is not read, so an iActualDocID that matches no header
                // changes nothing here and the method goes on to the row-level step.
                st.AppendLine("WHERE iDocNo = @iDocNo;");

                string sqlText = st.ToString();
                cmd.CommandText = sqlText;

                // iShowID is written from ndsp without generating a new number. vDocSeries,
                // iSeriesSL and vDocNo are not in the SET list, so they keep the values written at
                // insert time.
                cmd.Parameters.Add("@iShowID", SqlDbType.BigInt).Value = ndsp.iShowDocID;
                cmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = ndsp.sRefNo;
                cmd.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtil.RUtility.GetUpdatedCurrentTime(ndsp.dteDocDate);
                cmd.Parameters.Add("@iPartyID", SqlDbType.BigInt).Value = ndsp.iPartyLedgerID;
                cmd.Parameters.Add("@iAgentID", SqlDbType.BigInt).Value = RUtil.MyCore.GetObjectIf(ndsp.iAgentLedgerID < 1, DBNull.Value, ndsp.iAgentLedgerID);
                cmd.Parameters.Add("@dteDelivery", SqlDbType.Date).Value = ndsp.dteDelivery;
                cmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = ndsp.sDocRemarks;
                cmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = RUtil.MyCore.GetObjectIf(ndsp.UserID != "Administrator", ndsp.UserID, DBNull.Value);
                cmd.Parameters.Add("@vGSTInvoiceType", SqlDbType.NVarChar, 10).Value = RUtil.MyCore.GetObjectIf(string.IsNullOrEmpty(ndsp.GSTInvoiceType), DBNull.Value, ndsp.GSTInvoiceType);
                cmd.Parameters.Add("@vGSTPoS", SqlDbType.NVarChar, 20).Value = RUtil.MyCore.GetObjectIf(string.IsNullOrEmpty(ndsp.GSTPoS), DBNull.Value, ndsp.GSTPoS);
                cmd.Parameters.Add("@bolRegisteredParty", SqlDbType.Bit).Value = ndsp.GSTRegisteredParty;
                cmd.Parameters.Add("@bolDocClosed", SqlDbType.Bit).Value = ndsp.bolDocMarkedClosed;
                cmd.Parameters.Add("@dEstimate", SqlDbType.Float).Value = ndsp.dDocEstimateAmount;
                cmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = ndsp.iActualDocID;

                cmd.ExecuteNonQuery();

                // Row-level data is written before the deletions below, within the same
                // transaction.
                AddUpdatePurcSaleOrderRowLevelData(cmd, ndsp);

                // The list must not be null because Count is read. An empty list skips the DELETE;
                // otherwise the method builds one parameter per row ID.
                if (lstRowIDListMarkDeleted.Count > 0)
                {
                    // Clearing drops the header parameters from the UPDATE, so only the row-ID
                    // parameters remain for the DELETE.
                    cmd.Parameters.Clear();
                    st.Length = 0;
                    st.AppendLine("DELETE FROM " + ndsp.DocItemsTableName);
                    st.Append("WHERE vOrderRowID IN (@vOrderRowID0");
                    cmd.Parameters.AddWithValue("@vOrderRowID0", lstRowIDListMarkDeleted[0]);
                    for (int i = 1; i < lstRowIDListMarkDeleted.Count; i++)
                    {
                        st.AppendFormat(", @vOrderRowID{0}", i);
                        cmd.Parameters.AddWithValue("@vOrderRowID" + i, lstRowIDListMarkDeleted[i]);
                    }
                    // For three IDs the clause reads "WHERE vOrderRowID IN (@vOrderRowID0,
                    // @vOrderRowID1, @vOrderRowID2)", with each value passed as its own parameter.
                    st.AppendLine(")");
                    sqlText = st.ToString();
                    cmd.CommandText = sqlText;

                    cmd.ExecuteNonQuery();
                }
                // False marks this as an edit of an existing document for the additional-data
                // helper.
                AddUpdateAdditionalDocumentData (cmd, ndsp.lstAdditionalData, ndsp.docType, ndsp.iActualDocID, false);

                //all fine if on or off row level stuff failed.. commit
                tran.Commit();
                tran = null;

                return true;
            }
            catch (SqlException e)
            {
                bool bCloseConnection;
                string s = DBH.GetUserFriendlySQLError(e, out bCloseConnection);
                try
                {
                    if (tran != null)
                        tran.Rollback();
                }
                catch { }
                tran = null;
                if (bCloseConnection)
                {
                    ndsp.dbh.CloseConnection();
                    if (ndsp.dbh.GetConnection() == null)
                        s += "\r\nRe-connection to database also failed";
                }
                throw new Exception(s, e);
            }
            catch (Exception e)
            {
                try
                {
                    if (tran != null)
                        tran.Rollback();
                }
                catch { }
                tran = null;
                throw e;
            }
        }
        /// <summary>
        /// Deletes an already stored Transaction document and also all additional data form other tables in database
        /// </summary>
        public static void DeletePurcSaleOrderTranDocument(long iDocNo, DocumentType docType, DBH dbh)
        {
            string sDocType;
            // Each order type gives the table prefix, so PurchaseOrder uses PurchaseOrder,
            // PurchaseOrderItems and PurchaseOrderBatch.
            if (docType == DocumentType.PurchaseOrder)
            {
                sDocType = "Purchase";
            }
            else if (docType == DocumentType.SaleOrder)
            {
                sDocType = "Sale";
            }
            else
            {
                throw new Exception("Document type not supported");
            }

            SqlConnection conn;
            SqlCommand cmd;
            SqlTransaction tran = null;
            try
            {
                StringBuilder st = new StringBuilder();
                //get a new connection
                conn = dbh.GetConnection();
                cmd = conn.CreateCommand();
                tran = conn.BeginTransaction();
                cmd.Connection = conn;
                cmd.Transaction = tran;
                // The parameter is added once and never cleared, so every statement below reuses
                // the same @iDocNo.
                cmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;

                //check if the document is a valid document
                string sqlText;
                sqlText = "SELECT iShowID FROM " + sDocType + "Order WHERE iDocNo = @iDocNo";
                cmd.CommandText = sqlText;
                // ExecuteScalar returns null when no header row matches. A NULL iShowID comes back
                // as DBNull, whose ToString is empty, so both cases count as a missing document.
                object retVal = cmd.ExecuteScalar();
                if (retVal == null || retVal.ToString().Length == 0)
                {
                    throw new Exception("The Document does not exist any more");
                }

                //delete Batch Records
                st.Length = 0;
                // Batch rows are deleted first because they are found through the item rows'
                // vOrderRowID. Deleting items first would empty the subquery and leave the batch
                // rows behind.
                st.AppendFormat("DELETE FROM {0}OrderBatch \r\n", sDocType);
                st.AppendLine("WHERE vOrderRowID IN ");
                st.AppendLine("(");
                st.AppendLine("	SELECT vOrderRowID ");
                st.AppendFormat("	FROM {0}OrderItems \r\n", sDocType);
                st.AppendLine("	WHERE iDocNo = @iDocNo");
                st.AppendLine(")");
                sqlText = st.ToString();
                cmd.CommandText = sqlText;
                cmd.ExecuteNonQuery();

                //Delete Row Level Records
                sqlText = string.Format ("DELETE FROM {0}OrderItems WHERE iDocNo = @iDocNo", sDocType);
                cmd.CommandText = sqlText;
                cmd.ExecuteNonQuery();

                //delete additional data
                st.Length = 0;
                st.Append("DELETE FROM ");
                // The additional-data table name comes from the document type; its rows link to
                // the header through iDocID.
                st.AppendLine(GetTranDocumentAdditionalTableName (docType));
                st.AppendLine ("WHERE iDocID = @iDocNo");
                sqlText = st.ToString();
                cmd.CommandText = sqlText;
                cmd.ExecuteNonQuery();

                //delete master row last...
                sqlText = string.Format("DELETE FROM {0}Order WHERE iDocNo = @iDocNo", sDocType);
                // If other tables still reference this order, this DELETE fails with a constraint
                // error, and the whole transaction, including the child deletes above, is rolled
                // back.
                cmd.CommandText = sqlText;
                cmd.ExecuteNonQuery();

                //all fine if successfull commit as commit
                tran.Commit();
                tran = null;
            }
            catch (SqlException e)
            {
                try
                {
                    if (tran != null)
                        tran.Rollback();
                }
                catch { }
                tran = null;
                string s;
                // 547 is SQL Server's constraint-conflict error number. The message lists the
                // referencing tables when the helper can name them, after a blank line and "You
                // may check".
                if (e.Number == 547)
                {
                    s = DBH.GetReferenceViolationUserFriendlyTableNames(e.Message, docType.ToString(), "");
                    StringBuilder sti = new StringBuilder("Cannot delete the Document when it is in use");
                    if (s.Length > 0)
                    {
                        sti.AppendLine();
                        sti.AppendLine();
                        sti.Append("You may check ");
                        sti.AppendLine(s);
                    }
                    s = sti.ToString();
                }
                else
                {
                    // Every other SQL error goes through the general helper, which may also ask
                    // for the connection to be closed and reopened.
                    bool bCloseConnection;
                    s = DBH.GetUserFriendlySQLError(e, out bCloseConnection);
                    if (bCloseConnection)
                    {
                        dbh.CloseConnection();
                        if (dbh.GetConnection() == null)
                            s += "\r\nRe-connection to database also failed";
                    }
                }
                throw new Exception(s, e);
            }
            catch (Exception e)
            {
                try
                {
                    if (tran != null)
                        tran.Rollback();
                }
                catch { }
                tran = null;
                throw e;
            }
        }
        /// <summary>
        /// fetchs the collection of Product batch data that matches given parameters
        /// </summary>
        public static Dictionary<string, double> GetProductBatchOrder(DBH dbh, DocumentType docType, string sOrderRowID)
        {
            //Get Booking for Transaction
            Dictionary<string, double> res = new Dictionary<string, double>();
            StringBuilder sql = new StringBuilder();
            sql.AppendLine("SELECT vBatchName,");
            sql.AppendLine("       SUM(dQuantity) AS dQty");
            // The table name is the enum name plus "Batch", so PurchaseOrder reads
            // PurchaseOrderBatch, the same table the delete path clears.
            sql.AppendFormat ("FROM {0}Batch\r\n", docType.ToString());
            sql.AppendLine("WHERE vOrderRowID = @vOrderRowID");
            // Grouping sums the quantities per batch name, so rows A=2, A=3 and B=1 return {A: 5,
            // B: 1}. Each group gives a distinct key, so Add below does not meet duplicates.
            sql.AppendLine("GROUP BY vBatchName");
            sql.AppendLine("ORDER BY vBatchName");
            var cmd = new SqlCommand(sql.ToString());
            cmd.Parameters.Add("@vOrderRowID", SqlDbType.NVarChar, 20).Value = sOrderRowID;
            var dt = dbh.GetInitedDataTableObject(cmd, true);
            int len = dt.Rows.Count;
            for (int i = 0; i < len; ++i)
            {
                // Column 0 is the batch name and column 1 the summed quantity; results arrive in
                // batch-name order.
                res.Add(dt.Rows[i][0].ToString(), Convert.ToDouble(dt.Rows[i][1]));
            }
            return res;
        }
        /// <summary>
        /// This function will add new rows to batch Tables accordingly
        /// BATCH MASTER will be updated if required with new Item-Batch links
        /// </summary>
        public static void AddProductBatchWithTransaction(SqlCommand sqlTranEnabledCmd,
	        DocumentType docType, long iDocNo, long iShowDocNo,
            DateTime dteDocDate, int iStockIncreaseDecreaseFactor,
	        ProductGridRowData pgd, int iMasterTxtCount, int iMasterNumCount, int iTranTxtCount, int iTranNumCount)
        {
            // A product line with no batch rows returns at once, so nothing is written to the
            // batch master or the batch transaction table.
            int numBatches = pgd.pbt.BatchRows.Count;
            if (numBatches == 0)
                return;
            BatchRow row;
            // A main-unit conversion factor of 1 or less counts as equal units; the flag is passed
            // to the batch master insert.
            bool bIsConvUnitEqual = pgd.dMainUnitConvFactor <= 1;

            // A location ID of 0 is stored as NULL.
            object oLocationID = RUtil.MyCore.GetObjectIf(pgd.iLocationID == 0, DBNull.Value, pgd.iLocationID);

            //update the batch master if any required and iBatch ID update is required for each row
            for (int i = 0; i < numBatches; i++)
            {
                row = pgd.pbt.BatchRows[i];
                // A batch master record is created only for rows that have no BatchID and a
                // non-zero quantity. The new ID is written back to the row so the transaction
                // insert below can reference it, and the row is flagged as saved inside a
                // transaction that is still open. Zero-quantity rows without an ID keep BatchID 0.
                if (row.BatchID == 0 && row.TranQuantityTotal != 0)
                {
                    row.BatchID = AddNewBatchMasterRecord(sqlTranEnabledCmd, row, bIsConvUnitEqual,
                        pgd.iProductID, pgd.dItemUnitConvFactor, iMasterTxtCount, iMasterNumCount);
                    row.IsUncommitedSavedBatchRow = true;
                }
            }

            //now insert rows into transaction database for each row and each batch
            double dModifyFactor = pgd.bolExchangeRow ? -1 : 1;
            // This runs after the master loop so every new BatchID is already set. Exchange rows
            // pass a modify factor of -1 and all other rows pass 1, together with the caller's
            // stock factor. The caller's command is used for both steps, so both share its
            // connection and any transaction on it.
            AddItemBatchTransaction(sqlTranEnabledCmd, pgd.pbt, docType, iDocNo, iShowDocNo,
                oLocationID, pgd.iSL, dteDocDate,
                pgd.iMainUnitID, pgd.iAdjustmentUnitID,
                pgd.dMainUnitConvFactor, pgd.dAdjustmentUnitConvFactor,
                pgd.dItemUnitConvFactor, iStockIncreaseDecreaseFactor, iTranTxtCount, iTranNumCount, dModifyFactor);
        }
    }
}
