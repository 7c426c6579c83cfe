/*
 * Moves open KOT rows from one table reference to another by building parameterised SQL UPDATEs
 * and running them through the DBH the caller passes in. Each operation only touches rows that
 * match the source ref, the mode's integer value and a service place, and whose iSaleDocID is
 * still NULL. Merge and table-to-room build two commands that go to ExecuteNonQueriesInTransaction
 * together: first the rename, then a refresh of dServiceChargePercent from ServicePlace. Transfer
 * instead checks the destination for open rows first and refuses if it finds any. Exceptions are
 * passed to Msg and the methods return false, so callers only get a bool.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.Restobar
{
    /// <summary>
    /// Restaurant Utility Methods
    /// </summary>
    internal static class RestobarUtil
    {
        /// <summary>
        /// Method to handle table merge operation
        /// </summary>
        /// <param name="_restobarMode">Restobar Mode</param>
        /// <param name="sSourceTableRef">Source Table Ref</param>
        /// <param name="sDestTableRef">Destination Table Ref</param>
        /// <returns>Table Mergers sucess/failure</returns>
        public static bool PerformTableMerge(DBH dbh, RestobarMode _restobarMode, string sSourceTableRef, string sDestTableRef, long iServicePlaceID)
        {
            // A merge does not check the destination first: the source's open rows take the
            // destination ref and join any rows already open there.
            try
            {
                StringBuilder sbQry = new StringBuilder();
                // First command: rename the source's open rows. Rows that already have an
                // iSaleDocID keep their ref.
                sbQry.AppendLine("UPDATE KOT");
                sbQry.AppendLine("SET vTableRef = @vTableRefDst");
                sbQry.AppendLine("WHERE (vTableRef = @vTableRefSrc)");
                sbQry.AppendLine("  AND (iMode = @iMode)");
                sbQry.AppendLine("  AND (iServicePlaceID = @iServicePlaceID)");
                sbQry.AppendLine("  AND (iSaleDocID IS NULL)");
                SqlCommand cmdUpdateKOT = new SqlCommand(sbQry.ToString());
                // Table refs are bound as NVarChar(30) and the mode as its underlying int,
                // matching the types the WHERE clause compares against.
                cmdUpdateKOT.Parameters.Add("@vTableRefDst", System.Data.SqlDbType.NVarChar, 30).Value = sDestTableRef;
                cmdUpdateKOT.Parameters.Add("@vTableRefSrc", System.Data.SqlDbType.NVarChar, 30).Value = sSourceTableRef;
                cmdUpdateKOT.Parameters.Add("@iMode", System.Data.SqlDbType.Int).Value = (int)_restobarMode;
                cmdUpdateKOT.Parameters.Add("@iServicePlaceID", System.Data.SqlDbType.BigInt).Value = iServicePlaceID;

                // Setting Length to zero reuses the builder. The first command already holds its
                // own string from ToString, so clearing the builder does not change that command.
                sbQry.Length = 0;
                sbQry.AppendLine("UPDATE KOT");
                // Second command: ISNULL turns a missing ServicePlace row or a NULL dCharge into
                // 0.0. For example, a place with dCharge 10 writes 10, while an iServicePlaceID
                // with no ServicePlace row writes 0.0.
                sbQry.AppendLine("SET dServiceChargePercent = ISNULL(");
                sbQry.AppendLine("(");
                sbQry.AppendLine("\tSELECT dCharge");
                sbQry.AppendLine("\tFROM ServicePlace");
                sbQry.AppendLine("\tWHERE iID = @iServicePlaceID");
                sbQry.AppendLine("), 0.0)");
                // This statement matches on the destination ref alone. The rows renamed by the
                // first command are included because that command runs before this one.
                sbQry.AppendLine("WHERE vTableRef = @vTableRef;");
                SqlCommand cmdUpdateSvcChargeAmount = new SqlCommand(sbQry.ToString());
                cmdUpdateSvcChargeAmount.Parameters.Add("@vTableRef", System.Data.SqlDbType.NVarChar, 30).Value = sDestTableRef;
                cmdUpdateSvcChargeAmount.Parameters.Add("@iServicePlaceID", System.Data.SqlDbType.BigInt).Value = iServicePlaceID;

                // The order matters: the rename must run first so that the moved rows already
                // carry the destination ref when the second WHERE is evaluated. The helper's bool
                // becomes the method's result.
                SqlCommand[] cmds = new SqlCommand[] { cmdUpdateKOT, cmdUpdateSvcChargeAmount };
                return dbh.ExecuteNonQueriesInTransaction(cmds, true);
            }
            catch (Exception ex)
            {
                // An exception from building or executing either command is shown via
                // Msg.ShowError and reported as false.
                Msg.ShowError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Method to handle Table Transfer Operation
        /// </summary>
        /// <param name="_restobarMode">Restobar Mode</param>
        /// <param name="sSourceTableRef">Source Table Ref</param>
        /// <param name="sDestTableRef">Destination Table Ref</param>
        /// <returns>Table transger success/failure</returns>
        public static bool PerformTableTransfer(DBH dbh, RestobarMode _restobarMode, string sSourceTableRef, string sDestTableRef, long iServicePlaceID)
        {
            // check if given table to which table needs to be transfered has any existing running transaction
            StringBuilder sb = new StringBuilder();
            // Destination check: an open row at the destination ref, in the same mode and service
            // place, means the table is occupied.
            sb.AppendLine("SELECT * FROM KOT");
            sb.AppendLine("WHERE (vTableRef = @vTableRefDst)");
            sb.AppendLine("  AND (iMode = @iMode)");
            sb.AppendLine("  AND (iServicePlaceID = @iServicePlaceID)");
            sb.AppendLine("  AND (iSaleDocID IS NULL)"); // Sale is not yet generated for a given transaction
            string sQry = sb.ToString();

            SqlCommand cmdDestTblChk = new SqlCommand(sQry);
            cmdDestTblChk.Parameters.Add("@vTableRefDst", System.Data.SqlDbType.NVarChar, 30).Value = sDestTableRef;
            cmdDestTblChk.Parameters.Add("@iMode", System.Data.SqlDbType.Int).Value = (int)_restobarMode;
            cmdDestTblChk.Parameters.Add("@iServicePlaceID", System.Data.SqlDbType.BigInt).Value = iServicePlaceID;
            try
            {
                // For example, moving T1 to T5 while T5 has an open row in the same mode and place
                // shows a warning and returns false before any update runs. If T5 has only rows
                // with an iSaleDocID, or no rows at all, the move goes ahead.
                if (dbh.IsTupleExist(cmdDestTblChk))
                {
                    // The builder is reused again, this time for the warning text shown to the
                    // user.
                    sb.Length = 0;
                    sb.AppendLine("Table transfer cannot be performed as ");
                    sb.AppendLine("the destination Table Ref. specified is already being served");
                    sb.AppendLine();
                    sb.AppendLine("Please verify if bill is generated for the table or you may consider Table Merge operation");
                    Msg.ShowWarning(sb.ToString());
                    return false;
                }

                // This uses the same filter as the merge's rename. A transfer does not refresh the
                // service charge, so a single statement is enough.
                sb.Length = 0;
                sb.AppendLine("UPDATE KOT");
                sb.AppendLine("SET vTableRef = @vTableRefDst");
                sb.AppendLine("WHERE (vTableRef = @vTableRefSrc)");
                sb.AppendLine("  AND (iMode = @iMode)");
                sb.AppendLine("  AND (iServicePlaceID = @iServicePlaceID)");
                sb.AppendLine("  AND (iSaleDocID IS NULL)"); // Sale is not yet generated for a given transaction
                sQry = sb.ToString();

                // The check command is reused: @vTableRefDst, @iMode and @iServicePlaceID are
                // already bound to the same values the UPDATE needs, so only @vTableRefSrc is
                // added.
                cmdDestTblChk.CommandText = sQry;
                cmdDestTblChk.Parameters.Add("@vTableRefSrc", System.Data.SqlDbType.NVarChar, 30).Value = sSourceTableRef;
                // The result is whatever ExecuteNonQuery reports. A source with no open rows is
                // not handled separately here.
                return dbh.ExecuteNonQuery(cmdDestTblChk, true);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Method to handle Table to Room Transfer / Merge
        /// </summary>
        /// <param name="restobarMode">Restobar Mode</param>
        /// <param name="sSourceTableRef">Source Table Ref</param>
        /// <param name="sTableRefForFrontDeskSupport">Destination Table Ref</param>
        /// <param name="iSrcServicePlaceID">Source Service Place</param>
        /// <param name="iRoomServicePlaceID">Room Service Place</param>
        /// <returns>Success/Failure in operation</returns>
        public static bool PerformTableToRoomTransferOrMerge(DBH dbh, RestobarMode restobarMode, string sSourceTableRef, string sTableRefForFrontDeskSupport, long iSrcServicePlaceID, long iRoomServicePlaceID)
        {
            // Unlike the merge, both the ref and the service place are rewritten, so the moved
            // rows leave the source place for the room's place.
            try
            {
                StringBuilder sbQry = new StringBuilder();
                sbQry.AppendLine("UPDATE KOT");
                // iSrcServicePlaceID selects which rows move and iRoomServicePlaceID is written
                // onto them. After this statement the rows no longer match the source place.
                sbQry.AppendLine("SET vTableRef = @sTableRefForFrontDeskSupport,");
                sbQry.AppendLine("    iServicePlaceID = @iRoomServicePlaceID");
                sbQry.AppendLine("WHERE (vTableRef = @vTableRefSrc)");
                sbQry.AppendLine("  AND (iMode = @iMode)");
                sbQry.AppendLine("  AND (iServicePlaceID = @iSrcServicePlaceID)");
                sbQry.AppendLine("  AND (iSaleDocID IS NULL)");
                SqlCommand cmdUpdateKOT = new SqlCommand(sbQry.ToString());
                cmdUpdateKOT.Parameters.Add("@sTableRefForFrontDeskSupport", System.Data.SqlDbType.NVarChar, 30).Value = sTableRefForFrontDeskSupport;
                cmdUpdateKOT.Parameters.Add("@vTableRefSrc", System.Data.SqlDbType.NVarChar, 30).Value = sSourceTableRef;
                cmdUpdateKOT.Parameters.Add("@iMode", System.Data.SqlDbType.Int).Value = (int)restobarMode;
                cmdUpdateKOT.Parameters.Add("@iSrcServicePlaceID", System.Data.SqlDbType.BigInt).Value = iSrcServicePlaceID;
                cmdUpdateKOT.Parameters.Add("@iRoomServicePlaceID", System.Data.SqlDbType.BigInt).Value = iRoomServicePlaceID;

                sbQry.Length = 0;
                sbQry.AppendLine("UPDATE KOT");
                // The charge is read from the room's service place, not the source place, so moved
                // rows take the room's dCharge, or 0.0 if that place has no row.
                sbQry.AppendLine("SET dServiceChargePercent = ISNULL(");
                sbQry.AppendLine("(");
                sbQry.AppendLine("\tSELECT dCharge");
                sbQry.AppendLine("\tFROM ServicePlace");
                sbQry.AppendLine("\tWHERE iID = @iRoomServicePlaceID");
                sbQry.AppendLine("), 0.0)");
                // This statement matches on the front-desk ref alone, which the first command has
                // already written onto the moved rows.
                sbQry.AppendLine("WHERE vTableRef = @sTableRefForFrontDeskSupport;");
                SqlCommand cmdUpdateSvcChargeAmount = new SqlCommand(sbQry.ToString());
                cmdUpdateSvcChargeAmount.Parameters.Add("@sTableRefForFrontDeskSupport", System.Data.SqlDbType.NVarChar, 30).Value = sTableRefForFrontDeskSupport;
                cmdUpdateSvcChargeAmount.Parameters.Add("@iRoomServicePlaceID", System.Data.SqlDbType.BigInt).Value = iRoomServicePlaceID;

                // This follows the same rename-then-charge order as the merge, with both commands
                // sent in one transaction call.
                SqlCommand[] cmds = new SqlCommand[] { cmdUpdateKOT, cmdUpdateSvcChargeAmount };
                return dbh.ExecuteNonQueriesInTransaction(cmds, true);
            }
            catch (Exception ex)
            {
                // Failures are reported the same way as in the other two methods: the message goes
                // to Msg.ShowError and false is returned.
                Msg.ShowError(ex.Message);
                return false;
            }
        }
    }
}
