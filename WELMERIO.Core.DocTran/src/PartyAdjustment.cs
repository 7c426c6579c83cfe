/*
 * Reads and writes the party adjustment tables through a SqlCommand the caller supplies, so that
 * one command, and any transaction it carries, can be shared across a run of calls. Each method
 * sets its own CommandText and clears the parameters before adding its own, so calls can follow
 * one another in any order. InsertPartyAdjustableRecord opens a PartyAdjustable record whose
 * unadjusted amount equals its party amount. AdjustPartyAdjustable logs a PartyAdjustment row and
 * lowers the unadjusted amount of both the Dr and Cr records. The delete methods look up an
 * iPartyTranID and pass it to the DeleteWithAdjustmentPartyAdjustable stored procedure, and the
 * read methods report unadjusted amounts and counts of open opposite-side records.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using WELMERIO.Data.Structure;
using WELMERIO.Core.RUtil;

namespace WELMERIO.Core.DocTran
{
	public static class PartyAdjustment
	{
		/// <summary>
		///		Updates the excess and original amount of a adustable record
		/// </summary>
		/// <param name="sqlTranEnabledCmd"></param>
		/// <param name="iPartyTranID"></param>
		/// <param name="dPartyAmount"></param>
		/// <param name="dUnAdjAmount"></param>
		/// <param name="sRefNo"></param>
		public static void UpdatePartyAdjustable(SqlCommand sqlTranEnabledCmd, long iPartyTranID, double dPartyAmount, double dUnAdjAmount, string sRefNo)
		{
			// Overwrites both amounts and the reference with the values passed. The unadjusted
			// amount is not worked out again from PartyAdjustment rows, so the caller must pass a
			// value that agrees with the adjustments already recorded.
			StringBuilder sbSQLUpdate = new StringBuilder();
			sbSQLUpdate.AppendLine("UPDATE PartyAdjustable");
			sbSQLUpdate.AppendLine("SET");
			sbSQLUpdate.AppendLine("   dPartyAmount = @dPartyAmount,");
			sbSQLUpdate.AppendLine("   dUnAdjAmount = @dUnAdjAmount,");
			sbSQLUpdate.AppendLine("   vRefNo = @vRefNo");
			sbSQLUpdate.AppendLine("WHERE iPartyTranID = @iPartyTranID;");
			string sCommandText = sbSQLUpdate.ToString();
			sqlTranEnabledCmd.CommandText = sCommandText;
			// Parameters left over from an earlier call on the shared command must be removed, or
			// the names added below would collide with them.
			sqlTranEnabledCmd.Parameters.Clear();
			sqlTranEnabledCmd.Parameters.Add("@dPartyAmount", System.Data.SqlDbType.Float).Value = dPartyAmount;
			sqlTranEnabledCmd.Parameters.Add("@dUnAdjAmount", System.Data.SqlDbType.Float).Value = dUnAdjAmount;
			sqlTranEnabledCmd.Parameters.Add("@vRefNo", System.Data.SqlDbType.NVarChar, 50).Value = sRefNo;
			sqlTranEnabledCmd.Parameters.Add("@iPartyTranID", System.Data.SqlDbType.BigInt).Value = iPartyTranID;
			sqlTranEnabledCmd.ExecuteNonQuery();
		}

		/// <summary>
		///		Execute this SP
		/// </summary>
		/// <param name="sqlTranEnabledCmd"></param>
		/// <param name="iDocSrcID"></param>
		public static void DeleteWithAdjustmentPartyAdjustable(SqlCommand sqlTranEnabledCmd, long iDocSrcID, string sDocType)
		{
			// The enum name is compared as text because vDocType is stored as
			// DocumentType.ToString(). Ledger opening records are found by ledger rather than by
			// document, so they go through DeleteWithAdjustmentOpeningLedgerPartyAdjustable.
			if(sDocType == DocumentType.LedgerOpening.ToString()) {
				throw new Exception("Ledger Opening adjustable entry cannot be deleted using this method");
			}
			//Get the PartyTranID from adjustable tran for this doc, so that it could be deleted
			StringBuilder sqlPartyTranIDSQL = new StringBuilder();
			sqlPartyTranIDSQL.AppendLine("SELECT iPartyTranID");
			sqlPartyTranIDSQL.AppendLine("FROM PartyAdjustable");
			sqlPartyTranIDSQL.AppendLine("WHERE (iDocSrcID = @iDocSrcID)");
			sqlPartyTranIDSQL.AppendLine("  AND (vDocType = @vDocType);");
			string sGetPartyTranIDSQL = sqlPartyTranIDSQL.ToString();
			sqlTranEnabledCmd.CommandText = sGetPartyTranIDSQL;
			sqlTranEnabledCmd.Parameters.Clear();
			sqlTranEnabledCmd.Parameters.Add("@iDocSrcID", System.Data.SqlDbType.BigInt).Value = iDocSrcID;
			sqlTranEnabledCmd.Parameters.Add("@vDocType", System.Data.SqlDbType.NVarChar, 50).Value = sDocType;
			// ExecuteScalar returns the first column of the first row, so if several records
			// match, only the first one's ID is used.
			long iPartyTranID = MyCore.GetLong(sqlTranEnabledCmd.ExecuteScalar());
			// No matching record, or an ID below 1, means there is nothing to delete and the
			// stored procedure is not run.
			if(iPartyTranID < 1) {
				return;
			}
			sqlTranEnabledCmd.CommandText = "DeleteWithAdjustmentPartyAdjustable";
			sqlTranEnabledCmd.Parameters.Clear();
			sqlTranEnabledCmd.Parameters.Add("@iPartyTranID", System.Data.SqlDbType.BigInt).Value = iPartyTranID;
			// CommandType is switched to StoredProcedure so that CommandText is read as a
			// procedure name rather than as SQL.
			sqlTranEnabledCmd.CommandType = System.Data.CommandType.StoredProcedure;
			sqlTranEnabledCmd.ExecuteNonQuery();
			// Later methods on this shared command set only CommandText. Without this reset, their
			// SQL text would be sent as a procedure name.
			sqlTranEnabledCmd.CommandType = System.Data.CommandType.Text;
		}

		/// <summary>
		///		Execute this SP
		/// </summary>
		/// <param name="sqlTranEnabledCmd"></param>
		/// <param name="iPartyLedgerID"></param>
		public static void DeleteWithAdjustmentOpeningLedgerPartyAdjustable(SqlCommand sqlTranEnabledCmd, long iPartyLedgerID)
		{
			//Get the PartyTranID from adjustable tran for this doc, so that it could be deleted
			StringBuilder sqlPartyTranIDSQL = new StringBuilder();
			sqlPartyTranIDSQL.AppendLine("SELECT iPartyTranID");
			sqlPartyTranIDSQL.AppendLine("FROM PartyAdjustable");
			sqlPartyTranIDSQL.AppendLine("WHERE (iPartyLedgerID = @iPartyLedgerID)");
			sqlPartyTranIDSQL.AppendLine("  AND (vDocType = @vDocType);");
			string sGetPartyTranIDSQL = sqlPartyTranIDSQL.ToString();
			sqlTranEnabledCmd.CommandText = sGetPartyTranIDSQL;
			sqlTranEnabledCmd.Parameters.Clear();
			sqlTranEnabledCmd.Parameters.Add("@iPartyLedgerID", System.Data.SqlDbType.BigInt).Value = iPartyLedgerID;
			// The document type is fixed to LedgerOpening, so only the ledger's opening record is
			// matched, never its ordinary document records.
			sqlTranEnabledCmd.Parameters.Add("@vDocType", System.Data.SqlDbType.NVarChar, 50).Value = DocumentType.LedgerOpening.ToString();
			// As in the document-based delete, only the first matching row's ID is used, and a
			// result below 1 ends the method.
			long iPartyTranID = MyCore.GetLong(sqlTranEnabledCmd.ExecuteScalar());
			if(iPartyTranID < 1) {
				return;
			}
			sqlTranEnabledCmd.CommandText = "DeleteWithAdjustmentPartyAdjustable";
			sqlTranEnabledCmd.Parameters.Clear();
			sqlTranEnabledCmd.Parameters.Add("@iPartyTranID", System.Data.SqlDbType.BigInt).Value = iPartyTranID;
			sqlTranEnabledCmd.CommandType = System.Data.CommandType.StoredProcedure;
			sqlTranEnabledCmd.ExecuteNonQuery();
			sqlTranEnabledCmd.CommandType = System.Data.CommandType.Text;
		}

		/// <summary>
		///		Records a new entry in the Adjustable database table for Party adjustment system
		/// </summary>
		/// <param name="sqlTranEnabledCmd"></param>
		/// <param name="iPartyLedgerID"></param>
		/// <param name="docType"></param>
		/// <param name="iDocSrcID"></param>
		/// <param name="dteDocDate"></param>
		/// <param name="dteDueDate"></param>
		/// <param name="iShowDocID"></param>
		/// <param name="vRefNo"></param>
		/// <param name="sTranDrCr"></param>
		/// <param name="dPartyAmount"></param>
		public static long InsertPartyAdjustableRecord(SqlCommand sqlTranEnabledCmd, long iPartyLedgerID, DocumentType docType, long iDocSrcID,
			DateTime dteDocDate, DateTime dteDueDate, long iShowDocID, string vRefNo, string sTranDrCr, double dPartyAmount)
		{
			// Both the INSERT and a SELECT of the new identity are sent as one batch, so the
			// caller gets back the new iPartyTranID.
			StringBuilder sbSQL = new StringBuilder();
			sbSQL.AppendLine("INSERT INTO PartyAdjustable");
			sbSQL.AppendLine("(");
			sbSQL.AppendLine(" iPartyLedgerID,");
			sbSQL.AppendLine(" vDocType,");
			sbSQL.AppendLine(" iDocSrcID,");
			sbSQL.AppendLine(" dteDocDate,");
			sbSQL.AppendLine(" dteDueDate,");
			sbSQL.AppendLine(" iShowDocID,");
			sbSQL.AppendLine(" vRefNo,");
			sbSQL.AppendLine(" vTranDrCr,");
			sbSQL.AppendLine(" dPartyAmount,");
			sbSQL.AppendLine(" dUnAdjAmount,");
			sbSQL.AppendLine(" bolOpeningDoc");
			sbSQL.AppendLine(")");
			sbSQL.AppendLine("VALUES");
			sbSQL.AppendLine("(");
			sbSQL.AppendLine(" @iPartyLedgerID,");
			sbSQL.AppendLine(" @vDocType,");
			sbSQL.AppendLine(" @iDocSrcID,");
			sbSQL.AppendLine(" @dteDocDate,");
			sbSQL.AppendLine(" @dteDueDate,");
			sbSQL.AppendLine(" @iShowDocID,");
			sbSQL.AppendLine(" @vRefNo,");
			sbSQL.AppendLine(" @vTranDrCr,");
			sbSQL.AppendLine(" @dPartyAmount,");
			sbSQL.AppendLine(" @dUnAdjAmount,");
			sbSQL.AppendLine(" @bolOpeningDoc");
			// SCOPE_IDENTITY in the same batch returns the identity created by this INSERT. It
			// comes back as a numeric value, which is why Convert.ToInt64 is used on return.
			sbSQL.AppendLine(");SELECT SCOPE_IDENTITY();");
			string sCommandText = sbSQL.ToString();
			sqlTranEnabledCmd.CommandText = sCommandText;
			//Step 2: Pass the parameters for primary selection action
			sqlTranEnabledCmd.Parameters.Clear();
			sqlTranEnabledCmd.Parameters.Add("@iPartyLedgerID", System.Data.SqlDbType.BigInt).Value = iPartyLedgerID;
			sqlTranEnabledCmd.Parameters.Add("@vDocType", System.Data.SqlDbType.NVarChar, 50).Value = docType.ToString();
			sqlTranEnabledCmd.Parameters.Add("@iDocSrcID", System.Data.SqlDbType.BigInt).Value = iDocSrcID;
			sqlTranEnabledCmd.Parameters.Add("@dteDocDate", System.Data.SqlDbType.Date).Value = dteDocDate;
			sqlTranEnabledCmd.Parameters.Add("@dteDueDate", System.Data.SqlDbType.Date).Value = dteDueDate;
			sqlTranEnabledCmd.Parameters.Add("@iShowDocID", System.Data.SqlDbType.BigInt).Value = iShowDocID;
			sqlTranEnabledCmd.Parameters.Add("@vRefNo", System.Data.SqlDbType.NVarChar, 50).Value = vRefNo;
			sqlTranEnabledCmd.Parameters.Add("@vTranDrCr", System.Data.SqlDbType.NVarChar, 2).Value = sTranDrCr;
			sqlTranEnabledCmd.Parameters.Add("@dPartyAmount", System.Data.SqlDbType.Float).Value = dPartyAmount;
			// A new record has nothing adjusted against it yet, so its unadjusted amount starts
			// equal to dPartyAmount. AdjustPartyAdjustable then lowers it.
			sqlTranEnabledCmd.Parameters.Add("@dUnAdjAmount", System.Data.SqlDbType.Float).Value = dPartyAmount;
			// bolOpeningDoc is 1 only for LedgerOpening records and 0 for every other document
			// type.
			sqlTranEnabledCmd.Parameters.Add("@bolOpeningDoc", System.Data.SqlDbType.Bit).Value = ((docType == DocumentType.LedgerOpening)
				? 1 : 0);
			return Convert.ToInt64(sqlTranEnabledCmd.ExecuteScalar());
		}

		/// <summary>
		///		Perform the adjustment action in the tables
		/// </summary>
		/// <param name="iPartyTranIDDr"></param>
		/// <param name="iPartyTranIDCr"></param>
		/// <param name="bolAutoPost"></param>
		public static void AdjustPartyAdjustable(SqlCommand sqlTranEnabledCmd, long iPartyTranIDDr, long iPartyTranIDCr,
			DateTime dteAdjustmentDate, double dAdjustmentAmount, string sRemarks, bool bolAutoPost, string sUserID)
		{
			//Step 1: Insert adjustment entry in database
			StringBuilder sbInsertSQL = new StringBuilder();
			// The adjustment row links one Dr record and one Cr record by their iPartyTranIDs. It
			// stores the amount once, and the two updates below apply it to both sides.
			sbInsertSQL.AppendLine("INSERT INTO PartyAdjustment");
			sbInsertSQL.AppendLine("(");
			sbInsertSQL.AppendLine(" dAdjAmount,");
			sbInsertSQL.AppendLine(" iPartyTranIDDr,");
			sbInsertSQL.AppendLine(" iPartyTranIDCr,");
			sbInsertSQL.AppendLine(" dteAdjustment,");
			sbInsertSQL.AppendLine(" bolAutoPost,");
			sbInsertSQL.AppendLine(" vRemarks,");
			sbInsertSQL.AppendLine(" vUserID");
			sbInsertSQL.AppendLine(")");
			sbInsertSQL.AppendLine("VALUES");
			sbInsertSQL.AppendLine("(");
			sbInsertSQL.AppendLine(" @dAdjAmount,");
			sbInsertSQL.AppendLine(" @iPartyTranIDDr,");
			sbInsertSQL.AppendLine(" @iPartyTranIDCr,");
			sbInsertSQL.AppendLine(" @dteAdjustment,");
			sbInsertSQL.AppendLine(" @bolAutoPost,");
			sbInsertSQL.AppendLine(" @vRemarks,");
			sbInsertSQL.AppendLine(" @vUserID");
			sbInsertSQL.AppendLine(");");
			string sCommandText = sbInsertSQL.ToString();
			sqlTranEnabledCmd.CommandText = sCommandText;
			sqlTranEnabledCmd.Parameters.Clear();
			sqlTranEnabledCmd.Parameters.Add("@dAdjAmount", System.Data.SqlDbType.Float).Value = dAdjustmentAmount;
			sqlTranEnabledCmd.Parameters.Add("@iPartyTranIDDr", System.Data.SqlDbType.BigInt).Value = iPartyTranIDDr;
			sqlTranEnabledCmd.Parameters.Add("@iPartyTranIDCr", System.Data.SqlDbType.BigInt).Value = iPartyTranIDCr;
			sqlTranEnabledCmd.Parameters.Add("@dteAdjustment", System.Data.SqlDbType.Date).Value = dteAdjustmentDate;
			sqlTranEnabledCmd.Parameters.Add("@bolAutoPost", System.Data.SqlDbType.Bit).Value = bolAutoPost;
			sqlTranEnabledCmd.Parameters.Add("@vRemarks", System.Data.SqlDbType.NVarChar, 255).Value = sRemarks;
			// The user ID "Administrator" is stored as NULL, and any other ID is stored as given
			// in a column declared as nvarchar(15).
			sqlTranEnabledCmd.Parameters.Add("@vUserID", System.Data.SqlDbType.NVarChar, 15).Value = ((sUserID == "Administrator")
				? System.DBNull.Value : (object)sUserID);
			sqlTranEnabledCmd.ExecuteNonQuery();
			//Step 2: Update unadjust amount of Dr document party ledger
			sbInsertSQL.Length = 0;
			// The text builder is reused: its length was reset to zero just above, so this UPDATE
			// replaces the INSERT text.
			sbInsertSQL.AppendLine("UPDATE PartyAdjustable");
			sbInsertSQL.AppendLine("  SET");
			// The unadjusted amount is lowered by the adjustment but never goes below zero. For
			// example, 100 minus 40 leaves 60, while 100 minus 150 gives 0.0 instead of -50.
			sbInsertSQL.AppendLine("      dUnAdjAmount = CASE");
			sbInsertSQL.AppendLine("                         WHEN dUnAdjAmount - @dAdjAmount < 0.0");
			sbInsertSQL.AppendLine("                         THEN 0.0");
			sbInsertSQL.AppendLine("                         ELSE dUnAdjAmount - @dAdjAmount");
			sbInsertSQL.AppendLine("                     END");
			sbInsertSQL.AppendLine("WHERE iPartyTranID = @iPartyTranID;");
			sCommandText = sbInsertSQL.ToString();
			sqlTranEnabledCmd.CommandText = sCommandText;
			sqlTranEnabledCmd.Parameters.Clear();
			// The parameters are created once and reused for both updates. Only @iPartyTranID
			// changes between the Dr run and the Cr run.
			sqlTranEnabledCmd.Parameters.Add("@dAdjAmount", System.Data.SqlDbType.Float);
			sqlTranEnabledCmd.Parameters.Add("@iPartyTranID", System.Data.SqlDbType.BigInt);
			sqlTranEnabledCmd.Parameters["@dAdjAmount"].Value = dAdjustmentAmount;
			sqlTranEnabledCmd.Parameters["@iPartyTranID"].Value = iPartyTranIDDr;
			sqlTranEnabledCmd.ExecuteNonQuery();
			//Step 3: Update unadjust amount of Cr document party ledger
			sqlTranEnabledCmd.Parameters["@dAdjAmount"].Value = dAdjustmentAmount;
			// The same UPDATE runs again with the Cr record's ID, so both sides are lowered by the
			// same amount, each clamped at zero on its own.
			sqlTranEnabledCmd.Parameters["@iPartyTranID"].Value = iPartyTranIDCr;
			sqlTranEnabledCmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Looks up one record by its iPartyTranID and turns the scalar result into a double with
		/// MyCore.GetDouble.
		/// </summary>
		public static double GetUnadjustedAmount(SqlCommand sqlCmd, long iPartyAdjustableTranID)
		{
			StringBuilder sbTable = new StringBuilder();
			sbTable.AppendLine("SELECT dUnAdjAmount");
			sbTable.AppendLine("FROM PartyAdjustable");
			sbTable.Append("WHERE iPartyTranID = @iPartyTranID; \r\n");
			string sTableSQL = sbTable.ToString();
			sqlCmd.CommandText = sTableSQL;
			sqlCmd.Parameters.Clear();
			sqlCmd.Parameters.Add("@iPartyTranID", System.Data.SqlDbType.BigInt).Value = iPartyAdjustableTranID;
			return MyCore.GetDouble(sqlCmd.ExecuteScalar());
		}

		/// <summary>
		/// Finds a record by document ID and type, and returns its unadjusted amount along with its
		/// iPartyTranID through the out parameter. If no row matches, it returns 0.0 and sets
		/// iPartyTranID to 0.
		/// </summary>
		public static double GetUnadjustedAmount(SqlCommand sqlCmd, long iDocID, DocumentType docType, out long iPartyTranID)
		{
			double dUnAdjAmount = 0.0;
			iPartyTranID = 0;
			StringBuilder sbTable = new StringBuilder();
			sbTable.AppendLine("SELECT dUnAdjAmount, iPartyTranID");
			sbTable.AppendLine("FROM PartyAdjustable");
			sbTable.Append("WHERE iDocSrcID = @iDocSrcID \r\n");
			sbTable.Append("  AND vDocType = @vDocType; \r\n");
			string sTableSQL = sbTable.ToString();
			sqlCmd.CommandText = sTableSQL;
			sqlCmd.Parameters.Clear();
			sqlCmd.Parameters.Add("@iDocSrcID", System.Data.SqlDbType.BigInt).Value = iDocID;
			sqlCmd.Parameters.Add("@vDocType", System.Data.SqlDbType.NVarChar, 50).Value = docType.ToString();
			// A reader is used instead of ExecuteScalar because two columns are needed. Only the
			// first row is read.
			SqlDataReader dataRead = sqlCmd.ExecuteReader();
			if(dataRead.Read()) {
				dUnAdjAmount = MyCore.GetDouble(dataRead[0]);
				iPartyTranID = MyCore.GetLong(dataRead[1]);
			}
			// The reader must be closed before the shared command or its connection can run
			// another statement, since SqlConnection allows only one open reader at a time unless
			// multiple active result sets are enabled.
			dataRead.Close();
			return dUnAdjAmount;
		}

		/// <summary>
		/// Counts the records of the same party ledger that sit on the opposite side and still have
		/// an amount left to adjust, meaning the documents this record could be adjusted against.
		/// </summary>
		public static int GetAdjustableDocumentCount(long iPartyAdjustableTranID, SqlCommand sqlCmd)
		{
			StringBuilder addDocSQL = new StringBuilder();
			addDocSQL.AppendLine("SELECT ");
			addDocSQL.AppendLine(" ISNULL(");
			addDocSQL.AppendLine(" (");
			addDocSQL.AppendLine("   SELECT COUNT(*)");
			addDocSQL.AppendLine("   FROM PartyAdjustable");
			// This correlated subquery counts rows in the same table under the alias PA, taking
			// the party ledger from the record being looked up.
			addDocSQL.AppendLine("   WHERE iPartyLedgerID = PA.iPartyLedgerID");
			addDocSQL.AppendLine("     AND vTranDrCr = ");
			addDocSQL.AppendLine("         CASE");
			// The opposite side is chosen by flipping the record's own side. For example, a 'Dr'
			// record counts 'Cr' records, and any value other than 'Dr' counts 'Dr' records.
			addDocSQL.AppendLine("           WHEN PA.vTranDrCr = N'Dr'");
			addDocSQL.AppendLine("           THEN N'Cr'");
			addDocSQL.AppendLine("           ELSE N'Dr'");
			addDocSQL.AppendLine("         END");
			// Fully adjusted records are left out. AdjustPartyAdjustable clamps unadjusted amounts
			// to exactly 0.0, so they drop out of this count.
			addDocSQL.AppendLine("     AND dUnAdjAmount <> 0");
			addDocSQL.AppendLine("  ), 0) AS iAdjustableDocCount");
			addDocSQL.AppendLine("FROM PartyAdjustable AS PA");
			addDocSQL.Append("WHERE PA.iPartyTranID = @iPartyTranID; \r\n");
			string sAddDocSQL = addDocSQL.ToString();
			sqlCmd.CommandText = sAddDocSQL;
			sqlCmd.Parameters.Clear();
			sqlCmd.Parameters.Add("@iPartyTranID", System.Data.SqlDbType.BigInt).Value = iPartyAdjustableTranID;
			// The count comes back as the single scalar of the outer query and is turned into an
			// int with MyCore.GetInt.
			return MyCore.GetInt(sqlCmd.ExecuteScalar());
		}
	}
}
