/*
 * Deletes one transaction document and its dependent rows inside a single SQL Server transaction,
 * committing only if every step succeeds. The bill row is looked up first; the method then refuses
 * to go on if a purchase or sale already has a return raised against it. Batch, ledger,
 * adjustment, item, row-level, additional-table and (for restobar sales) KOT data are removed
 * through one shared command, so every helper runs in the same transaction. The bill row itself is
 * deleted last, after the rows that reference it. Any failure rolls back, and SQL errors are
 * turned into user-facing messages before being rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using System.Text;

using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;   

namespace WELMERIO.Core.DocTran
{
    public partial class DocDBOperation
    {
        //******************************************************************************
        //	Function:	DeleteDocument
        //	Purpose	:   Deletes the document committing if successful, 
        //              rolling back otherwise 
        //******************************************************************************         
        public static void DeleteDocument(long iDocNo, DocumentType docType,
            bool bolDocumentBatchEnabled, string sUserID  )
        {
            string           sBillTable;
            DBH              dbhManager      = null;
            SqlConnection    cnUpdate;
            SqlCommand       cmdUpdate;
            SqlTransaction   transUpdate     = null;
            object           oResult;           
            string           sSQL;          
            long             iShowDocID;
            StringBuilder    sbCommand       = new StringBuilder();

            // The bill table name comes from the enum name, e.g. DocumentType.Sale gives
            // "SaleBill"; the enum value is concatenated into SQL rather than passed as a
            // parameter.
            sBillTable = docType.ToString() + "Bill";

            try
            {
                // dbhManager supplies the connection and is disposed in the finally block whatever
                // the outcome.
                dbhManager = new DBH(true);

                // Start a new transaction done to have an except facility
                cnUpdate = dbhManager.GetConnection();
                cmdUpdate = cnUpdate.CreateCommand();
                // With a local transaction open, SqlClient requires each command on this
                // connection to carry that transaction, hence the assignment below; every later
                // statement and helper reuses cmdUpdate for this reason.
                transUpdate = cnUpdate.BeginTransaction();
                cmdUpdate.Connection  = cnUpdate;
                cmdUpdate.Transaction = transUpdate;               

                // @iDocNo stays on the command for the existence check, the return check and the
                // batch delete, until the first Parameters.Clear.
                cmdUpdate.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                sSQL  = "SELECT iShowID FROM " + sBillTable + " WHERE iDocNo = @iDocNo";
                cmdUpdate.CommandText = sSQL;
                oResult = cmdUpdate.ExecuteScalar();                            
                // ExecuteScalar gives null when no bill row matches and DBNull.Value when the row
                // exists but iShowID is NULL; both are treated as a missing document.
                if (oResult == DBNull.Value || oResult == null)
                {
                    throw new Exception("The Document does not exist any more");
                }                
                iShowDocID = Convert.ToInt64(oResult); 

                // Returns raised against a purchase or sale
                if (docType == DocumentType.Purchase || docType == DocumentType.Sale)
                {
                    // A purchase is referenced from PurchaseReturnBill.iPDocNo and a sale from
                    // SaleReturnBill.iSDocNo, so the column differs per type.
                    if (docType == DocumentType.Purchase)
                    {
                        sSQL  = "SELECT iShowID FROM PurchaseReturnBill WHERE iPDocNo = @iDocNo";                              
                    }
                    else
                    {
                        sSQL  = "SELECT iShowID FROM SaleReturnBill WHERE iSDocNo = @iDocNo";
                    }
                    cmdUpdate.CommandText = sSQL;
                    oResult = cmdUpdate.ExecuteScalar();                            
                    if (oResult != null && oResult != DBNull.Value)
                    {
                        // The return's show ID is zero-padded to six digits for the message, e.g.
                        // 42 becomes "000042"; the exception is caught below, so the transaction
                        // is rolled back before the caller sees it.
                        sSQL  = Convert.ToInt64(oResult).ToString("000000");
                        throw new Exception( "Return Document with the ID " + sSQL +
                            " exists against this document" );                       
                    }
                } 
                           
                if (bolDocumentBatchEnabled == true)
                {
                    // Batch rows are matched on both the document type name and the document
                    // number, since document numbers are only unique within a type.
                    sSQL = "DELETE FROM ItemBatchTransaction WHERE vDocType = @vDocType" +
                        "   AND iDocIDRef = @iDocNo";
                    cmdUpdate.CommandText = sSQL;
                    cmdUpdate.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = docType.ToString();
                    cmdUpdate.ExecuteNonQuery();

                    // Removes batches of value 0 created due to document batch update
                    cmdUpdate.CommandText = "DeleteNoTransactionBatchMaster";
                    cmdUpdate.CommandType = CommandType.StoredProcedure;
                    // The stored procedure takes no arguments, so the leftover @iDocNo and
                    // @vDocType are cleared before calling it.
                    cmdUpdate.Parameters.Clear();
                    cmdUpdate.ExecuteNonQuery();
                    // CommandType must go back to Text, otherwise the SQL strings set by the
                    // helpers and below would be run as stored procedure names.
                    cmdUpdate.CommandType = CommandType.Text;
                }

                // Clears @iDocNo when batching is disabled, so the helpers start from an empty
                // parameter list.
                cmdUpdate.Parameters.Clear();
                DeleteLedgerAccountValues(cmdUpdate, iDocNo, 
                    docType, sUserID);                     

                //Delete the document adjustments
                PartyAdjustment.DeleteWithAdjustmentPartyAdjustable(
                    cmdUpdate, iDocNo, docType.ToString());

                // Deletes account implications
                DeleteItemTransactionValues(cmdUpdate, iDocNo, docType, sUserID);

                // These helpers all receive cmdUpdate, so their work commits or rolls back
                // together with the bill delete.
                DeleteRowLevelData(cmdUpdate, iDocNo, docType);
                sbCommand.Length = 0;
                sbCommand.Append("DELETE FROM ");
                sbCommand.AppendLine(GetTranDocumentAdditionalTableName(docType));
                // The additional table is keyed by iDocID rather than iDocNo, so a new @iDocID
                // parameter with the same value is added.
                sbCommand.AppendLine( "WHERE iDocID = @iDocID" );                
                sSQL = sbCommand.ToString();

                cmdUpdate.Parameters.Clear();
                cmdUpdate.CommandText = sSQL;
                // @iDocID added here is still on the command at the final bill delete when the
                // restobar branch is skipped.
                cmdUpdate.Parameters.Add( "@iDocID" , SqlDbType.BigInt ).Value = iDocNo;
                cmdUpdate.ExecuteNonQuery();  

                //- Restobar Begin               
                if (CachedCompanySetting.Default.IsRestobarModuleEnabled == true &&
                    docType == DocumentType.Sale)
                {
                    sbCommand.Length = 0;
                    // Collects every KOT item attached to this sale, with the item's unit data
                    // needed for unit conversion, ordered by KOT and then line number.
                    sbCommand.AppendLine("SELECT KI.iSL,");
                    sbCommand.AppendLine(" KI.iItemCode,");
                    sbCommand.AppendLine(" KI.dQty,");
                    sbCommand.AppendLine(" KI.iUnitCode,");
                    sbCommand.AppendLine(" I.iPUnitCode,");
                    sbCommand.AppendLine(" I.dUnitConvFactor,");
                    sbCommand.AppendLine(" KOT.iKOTID,");
                    sbCommand.AppendLine(" KOT.dteKOTDate,");
                    sbCommand.AppendLine(" KOT.iKOTDailySL,");
                    sbCommand.AppendLine(" KOT.vTableRef,");
                    sbCommand.AppendLine(" KOT.bolComplementary,");
                    sbCommand.AppendLine(" KOT.iMode,");
                    sbCommand.AppendLine(" KOT.iAgentID");
                    sbCommand.AppendLine("FROM KOTItems AS KI");
                    sbCommand.AppendLine("INNER JOIN Items AS I ON KI.iItemCode = I.iItemCode");
                    sbCommand.AppendLine("INNER JOIN KOT ON KI.iKOTID = KOT.iKOTID");
                    sbCommand.AppendLine("WHERE (KOT.iSaleDocID = @iDocID)");
                    sbCommand.AppendLine("ORDER BY KOT.iKOTID,");
                    sbCommand.AppendLine("KI.iSL");
                    sSQL = sbCommand.ToString();
                    
                    cmdUpdate.Parameters.Clear();
                    cmdUpdate.CommandText = sSQL;
                    cmdUpdate.Parameters.Add("@iDocID", SqlDbType.BigInt).Value = iDocNo;
                    // The same @iDocID value is also left on the command for the bill delete when
                    // no KOT rows are found.
                    DataTable dt = dbhManager.GetInitedDataTableObject(cmdUpdate, true);
                    if (dt.Rows.Count > 0)
                    {
                        cmdUpdate.Parameters.Clear();

                        // Audit copies of the KOT item movements are written to
                        // ItemTransactionDeleted before those rows are removed.
                        if (RestobarSetting.Default.RestobarEnableAudit == true)
                        {
                            sbCommand.Length = 0;
                            sbCommand.AppendLine("INSERT INTO ItemTransactionDeleted (");
                            sbCommand.AppendLine(" iItemCode,");
                            sbCommand.AppendLine(" iLocationID,");
                            sbCommand.AppendLine(" dteTranDate,");
                            sbCommand.AppendLine(" vDescription,");
                            sbCommand.AppendLine(" dQtyPU,");
                            sbCommand.AppendLine(" vDocType,");
                            sbCommand.AppendLine(" iDocIDRef,");
                            sbCommand.AppendLine(" iShowDocID,");
                            sbCommand.AppendLine(" vUserID");
                            sbCommand.AppendLine(" )");
                            sbCommand.AppendLine("VALUES (");
                            sbCommand.AppendLine(" @iItemCode,");
                            sbCommand.AppendLine(" @iLocationID,");
                            sbCommand.AppendLine(" @dteTranDate,");
                            sbCommand.AppendLine(" @vDescription,");
                            sbCommand.AppendLine(" @dQtyPU,");
                            sbCommand.AppendLine(" @vDocType,");
                            sbCommand.AppendLine(" @iDocIDRef,");
                            sbCommand.AppendLine(" @iShowDocID,");
                            sbCommand.AppendLine(" @vUserID");
                            sbCommand.AppendLine(" )");
                            sSQL = sbCommand.ToString();

                            cmdUpdate.CommandText = sSQL;

                            // Parameters are declared once with types and sizes and then only
                            // their values are reset per row, so each ExecuteNonQuery reuses the
                            // same command.
                            cmdUpdate.Parameters.Add("@iItemCode", SqlDbType.BigInt);
                            cmdUpdate.Parameters.Add("@iLocationID", SqlDbType.BigInt);
                            cmdUpdate.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime);
                            cmdUpdate.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);
                            cmdUpdate.Parameters.Add("@dQtyPU", SqlDbType.Float);
                            cmdUpdate.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50);
                            cmdUpdate.Parameters.Add("@iDocIDRef", SqlDbType.BigInt);
                            cmdUpdate.Parameters.Add("@iShowDocID", SqlDbType.BigInt);
                            cmdUpdate.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15);

                            for (int iN = 0; iN < dt.Rows.Count; iN++)
                            {
                                cmdUpdate.Parameters["@iItemCode"].Value = dt.Rows[iN]["iItemCode"];
                                // KOT lines carry no location, so the audit row stores NULL for
                                // it.
                                cmdUpdate.Parameters["@iLocationID"].Value = DBNull.Value;
                                cmdUpdate.Parameters["@dteTranDate"].Value = dt.Rows[iN]["dteKOTDate"];
                                // The description records table, waiter and complementary flag,
                                // e.g. "Table Ref: T4; Waiter ID: 7; Complementary: False".
                                sSQL = string.Format("Table Ref: {0}; Waiter ID: {1}; Complementary: {2}",
                                    dt.Rows[iN]["vTableRef"], dt.Rows[iN]["iAgentID"],
                                    Convert.ToBoolean(dt.Rows[iN]["bolComplementary"]).ToString());
                                cmdUpdate.Parameters["@vDescription"].Value = sSQL;
                                double dQtyInPUnit;
                                // Unit codes are compared as strings; when they match, the
                                // quantity is already in the primary unit.
                                if (dt.Rows[iN]["iUnitCode"].ToString()
                                    == dt.Rows[iN]["iPUnitCode"].ToString())
                                {
                                    dQtyInPUnit = Convert.ToDouble(dt.Rows[iN]["dQty"]);
                                }
                                else
                                {
                                    // Otherwise quantity times conversion factor gives primary
                                    // units, rounded to five decimals, e.g. dQty 3 with factor
                                    // 0.25 gives 0.75.
                                    dQtyInPUnit = Math.Round(Convert.ToDouble(dt.Rows[iN]["dQty"])
                                        * Convert.ToDouble(dt.Rows[iN]["dUnitConvFactor"]), 5);
                                }
                                cmdUpdate.Parameters["@dQtyPU"].Value = dQtyInPUnit;
                                // iMode holds the numeric mode; Enum.Parse turns it into a
                                // RestobarMode value and ToString stores its name, which is the
                                // same form matched by the ItemTransaction delete below.
                                cmdUpdate.Parameters["@vDocType"].Value = Enum.Parse
                                    (typeof(RestobarMode), dt.Rows[iN]["iMode"].ToString()).ToString();
                                cmdUpdate.Parameters["@iDocIDRef"].Value = dt.Rows[iN]["iKOTID"];
                                // The KOT's daily serial is stored as the show ID of the audit
                                // row.
                                cmdUpdate.Parameters["@iShowDocID"].Value = dt.Rows[iN]["iKOTDailySL"];
                                cmdUpdate.Parameters["@vUserID"].Value =
                                    MyCore.GetObjectIf(sUserID != "Administrator", sUserID, DBNull.Value);

                                cmdUpdate.ExecuteNonQuery();
                            }
                        }

                        sbCommand.Length = 0;
                        // KOTItems are deleted before KOT because they are located through the
                        // join to KOT on iSaleDocID.
                        sbCommand.AppendLine("DELETE");
                        sbCommand.AppendLine("FROM KOTItems");
                        sbCommand.AppendLine("FROM KOTItems");
                        sbCommand.AppendLine("INNER JOIN KOT ON KOTItems.iKOTID = KOT.iKOTID");
                        sbCommand.Append("WHERE (KOT.iSaleDocID = @iDocID)");
                        sSQL = sbCommand.ToString();
                        cmdUpdate.Parameters.Clear();
                        // The audit loop left its nine parameters on the command, so they are
                        // cleared and @iDocID is added again for the remaining statements.
                        cmdUpdate.Parameters.Add("@iDocID", SqlDbType.BigInt).Value = iDocNo;
                        cmdUpdate.CommandText = sSQL;

                        cmdUpdate.ExecuteNonQuery();

                        sbCommand.Length = 0;
                        foreach (string sMode in Enum.GetNames(typeof(RestobarMode)))
                        {
                            // Builds a quoted list of every RestobarMode name, e.g. modes A and B
                            // give "N'A',N'B',".
                            sbCommand.AppendFormat("N'{0}',", sMode);
                        }
                        // The trailing comma is cut off, turning "N'A',N'B'," into "N'A',N'B'" for
                        // the IN clause.
                        sSQL = sbCommand.ToString().Substring(0, sbCommand.Length - 1);

                        sbCommand.Length = 0;
                        sbCommand.AppendLine("DELETE");
                        sbCommand.AppendLine("FROM ItemTransaction");
                        sbCommand.Append("WHERE vDocType IN (");
                        sbCommand.Append(sSQL);
                        sbCommand.AppendLine(") ");
                        // Item transactions raised by the KOTs are matched through KOT, so this
                        // must run before the KOT rows are deleted.
                        sbCommand.AppendLine("   AND iDocIDRef IN (");
                        sbCommand.AppendLine("      SELECT KOT.iKOTID");
                        sbCommand.AppendLine("      FROM KOT");
                        sbCommand.AppendLine("      INNER JOIN SaleBill");
                        sbCommand.AppendLine("         ON KOT.iSaleDocID = SaleBill.iDocNo");
                        sbCommand.Append("      WHERE (SaleBill.iDocNo = @iDocID)");
                        sbCommand.AppendLine(")");
                        sSQL = sbCommand.ToString();
                        cmdUpdate.CommandText = sSQL;

                        cmdUpdate.ExecuteNonQuery();

                        //Delete the Restobar Kot               
                        sSQL = "DELETE FROM KOT WHERE iSaleDocID = @iDocID";
                        cmdUpdate.CommandText = sSQL;

                        cmdUpdate.ExecuteNonQuery();
                    }
                //- Restobar End

                }

                // The bill row is removed only after all dependent data above, so references to it
                // are gone first; any remaining one raises a constraint error handled below.
                sSQL = "DELETE FROM " + sBillTable + " WHERE iDocNo = @iDocID";
                cmdUpdate.CommandText = sSQL;
                cmdUpdate.ExecuteNonQuery();

                // If successfull commit
                transUpdate.Commit();
                // Clearing the reference marks the transaction as finished, so no catch block
                // tries to roll back a committed transaction.
                transUpdate = null;

                return; // to the caller

            }
            catch ( SqlException sqlex)
            {
                // Rollback in case something went wrong
                try
                {   
                    // A rollback failure is swallowed so the original SQL error is the one
                    // reported.
                    if ( transUpdate != null ) transUpdate.Rollback();
                }
                catch { }
                transUpdate = null;

                string sMessage;

                // SQL Server error 547 is a constraint conflict, such as another table still
                // referencing the document.
                if ( sqlex.Number == 547 )
                {
                    // The helper is given the error text and the bill table name to produce
                    // readable table names; an empty result means none were found.
                    sMessage = DBH.GetReferenceViolationUserFriendlyTableNames( sqlex.Message ,
                        sBillTable, "" );
                    
                    StringBuilder sbMsg = new StringBuilder(
                        "Cannot delete the Document when it is in use" );
                    // Table names are appended only when the helper found some, e.g. "Cannot
                    // delete the Document when it is in use", a blank line, then "You may check"
                    // plus the names.
                    if ( sMessage.Length > 0 )
                    {
                        sbMsg.AppendLine();
                        sbMsg.AppendLine();
                        sbMsg.Append("You may check " );
                        sbMsg.AppendLine(sMessage );
                    }

                    sMessage = sbMsg.ToString();
                }
                else
                {
                    bool bolIsUserMessage;
                    // For all other SQL errors the helper's translated text is used as the
                    // message.
                    sMessage = DBH.GetUserFriendlySQLError( sqlex , out bolIsUserMessage );
                }
                
                
                // The original SqlException is kept as the inner exception; an exception thrown
                // from this catch is not caught again by the sibling catch below.
                throw new Exception( sMessage, sqlex);
            }  
            catch ( Exception exc)
            {
                // Rollback in case something went wrong
                try
                {   
                    // Non-SQL failures, including the missing-document and existing-return checks,
                    // are rolled back here before rethrowing.
                    if ( transUpdate != null ) transUpdate.Rollback();
                }
                catch { }
                transUpdate = null;
                
                throw exc; // Throw to the caller
            }
            finally
            {
                // dbhManager may still be null if its constructor threw, hence the check.
                if ( dbhManager != null )
                {
                    dbhManager.Dispose();
                }
            }

        } 
    }   
}
