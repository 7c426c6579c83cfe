/*
 * Saves, rewrites and deletes journal vouchers, each stored as a header row in JournalVoucherDoc,
 * one JournalVoucherRows record per entry and one LedgerTransaction record per entry tagged with
 * the JournalVoucher type and the header's identity. Every statement runs through the single
 * SqlCommand passed in, so all of them share its connection and any transaction set on it. Save
 * and update first check that every row is marked Dr or Cr and that the debit and credit totals
 * match, and throw before writing anything otherwise. Update and delete locate existing records by
 * the header identity that save returns through iDocID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using WELMERIO.Core.RUtil;
using System.Text;
using WELMERIO.Data.Structure;

namespace WELMERIO.Core.DocTran
{
    public partial class DocDBOperation
    {
        #region JOURNAL VOUCHER
        /// <summary>
        /// Creates a new voucher and returns the header identity in iDocID and its display number
        /// in iShowDocID. The steps run in a fixed order: validate, reserve the next display
        /// number, insert the header to get its identity, then insert voucher rows and ledger
        /// entries that both point at that identity. Nothing already written is undone here if a
        /// later step throws; rolling back is left to whoever owns the command's transaction.
        /// </summary>
        public static void SaveNewJournalVoucherTran(SqlCommand sqlTranEnabledCmd,
                                                    DateTime dteDocDate,
                                                    string sDocLevelRemark,
                                                    List<JournalVoucherRow> lstJournalVoucherRows,
                                                    string sUserID,
                                                    out long iDocID,
                                                    out long iShowDocID,
                                                    string sGSTInvoiceType,
                                                    string sGSTPoS,
                                                    bool bolGSTRegisteredParty)
        {
            // The out values are set to 0 at the start, so a caller that catches an exception from
            // any later step still sees 0 in both.
            iDocID = 0;
            iShowDocID = 0;
            /* Validate Data First */
            double dTotalDrAmount = 0.0;
            double dTotalCrAmount = 0.0;
            // The reference number is not an input, so this same fixed value goes into the header
            // and into every ledger entry.
            string sRefNo = string.Empty;

            int iTotalRows = lstJournalVoucherRows.Count;

            // Only an empty list is rejected here; a list with rows still has to pass the Dr/Cr
            // and balance checks below.
            if (iTotalRows == 0)
            {
                throw new Exception("Document must have atleast two rows");
            }
            // Each row's DrCr must equal "Dr" or "Cr" exactly (ordinal, case-sensitive); any other
            // value, null included, aborts the save. For example, rows Dr 100, Cr 60 and Cr 40
            // give a debit total of 100 and a credit total of 100.
            foreach (JournalVoucherRow row in lstJournalVoucherRows)
            {
                if (row.DrCr == "Dr")
                {
                    dTotalDrAmount += row.Amount;
                }
                else if (row.DrCr == "Cr")
                {
                    dTotalCrAmount += row.Amount;
                }
                else
                {
                    throw new Exception("Row Dr Cr string " + row.DrCr + " is not supported");
                }
            }
            // The totals are compared after conversion to decimal, which drops floating-point
            // noise from the sums. For example, Dr 100 + 50 against Cr 150 passes, and any real
            // difference rejects the whole voucher before anything is written.
            if ((decimal)dTotalDrAmount != (decimal)dTotalCrAmount)
            {
                throw new Exception("Document Debit total is not same as Credit total\r\nDr = " + dTotalDrAmount.ToString() + "  | Cr = " + dTotalCrAmount.ToString());
            }
            // Once the check has passed the two totals are equal, so the debit total serves as the
            // stored document total.
            double dDocTotal = dTotalDrAmount;
            /* Time to Generate Document Numbers & Store Data */
            dteDocDate = RUtility.GetUpdatedCurrentTime(dteDocDate);
            // A user ID of "Administrator" is written as NULL in vUserID of the header and of
            // every ledger entry; any other ID is written as given.
            object objUserID = MyCore.GetObjectIf(sUserID != "Administrator", sUserID, DBNull.Value);
            // Parameters left on the shared command by an earlier use are removed so the scalar
            // query below runs with none attached.
            sqlTranEnabledCmd.Parameters.Clear();
            // The next display number is MAX(iShowID)+1, or 1 when the table is empty. UPDLOCK
            // with HOLDLOCK keeps the read range locked until the surrounding transaction ends, so
            // a concurrent save on another connection waits here instead of reading the same
            // maximum and producing the same number.
            string sCommand = "SELECT ISNULL(MAX(iShowID), 0)+1 AS iNextPossibleID FROM JournalVoucherDoc WITH (UPDLOCK, HOLDLOCK);";
            sqlTranEnabledCmd.CommandText = sCommand;
            long iNextPossibleID = 0;
            object objNextPossibleID = sqlTranEnabledCmd.ExecuteScalar();
            // A DBNull result leaves the number at 0, which the check below turns into an
            // exception.
            if (objNextPossibleID != DBNull.Value)
            {
                iNextPossibleID = Convert.ToInt64(objNextPossibleID);
            }
            if (iNextPossibleID <= 0)
            {
                throw new Exception("Could not generate next Document number for Journal Voucher");
            }
            // The series prefix is empty, so the full document number is the serial padded to six
            // digits: 42 gives "000042", while 1234567 keeps all seven digits.
            string sSeries = string.Empty;
            long iNextSeriesSL = iNextPossibleID;
            string sFullDocNo = string.Format("{0}{1:000000}", sSeries, iNextSeriesSL);
            /* Insert Data into Documents*/
            StringBuilder s = new StringBuilder();

            s.AppendLine("INSERT INTO JournalVoucherDoc ");
            s.AppendLine("(   ");
            s.AppendLine(" vDocSeries,");
            s.AppendLine(" iSeriesSL,");
            s.AppendLine(" vDocNo,");
            s.AppendLine(" vRefNo,");
            s.AppendLine(" iShowID, ");
            s.AppendLine(" dteDocDate, ");
            s.AppendLine(" vRemarks, ");
            s.AppendLine(" dDocTotal, ");
            s.AppendLine(" vGSTInvoiceType,");
            s.AppendLine(" vGSTPoS,");
            s.AppendLine(" bolRegisteredParty,");
            s.AppendLine(" vUserID ");
            s.AppendLine(")    ");
            s.AppendLine("VALUES ");
            s.AppendLine("(   ");
            s.AppendLine(" @vDocSeries,");
            s.AppendLine(" @iSeriesSL,");
            s.AppendLine(" @vDocNo,");
            s.AppendLine(" @vRefNo,");
            s.AppendLine(" @iShowID, ");
            s.AppendLine(" @dteDocDate, ");
            s.AppendLine(" @vRemarks, ");
            s.AppendLine(" @dDocTotal, ");
            s.AppendLine(" @vGSTInvoiceType,");
            s.AppendLine(" @vGSTPoS,");
            s.AppendLine(" @bolRegisteredParty,");
            s.AppendLine(" @vUserID");
            // The header insert and SELECT SCOPE_IDENTITY() go as one batch, so the single
            // ExecuteScalar returns the identity created by this insert in this scope, not one
            // created by another session.
            s.AppendLine(");SELECT SCOPE_IDENTITY();");

            sCommand = s.ToString();
            sqlTranEnabledCmd.CommandText = sCommand;
            // iSeriesSL and iShowID both receive the reserved number, and vDocNo its padded form.
            sqlTranEnabledCmd.Parameters.Add("@vDocSeries", SqlDbType.NVarChar, 10).Value = sSeries;
            sqlTranEnabledCmd.Parameters.Add("@iSeriesSL", SqlDbType.BigInt).Value = iNextSeriesSL;
            sqlTranEnabledCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sFullDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
            sqlTranEnabledCmd.Parameters.Add("@iShowID", SqlDbType.BigInt).Value = iNextPossibleID;
            sqlTranEnabledCmd.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = dteDocDate;
            sqlTranEnabledCmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = sDocLevelRemark;
            sqlTranEnabledCmd.Parameters.Add("@dDocTotal", SqlDbType.Float).Value = dDocTotal;
            // A null or empty GST invoice type or place of supply is stored as NULL rather than as
            // an empty string.
            sqlTranEnabledCmd.Parameters.Add("@vGSTInvoiceType", SqlDbType.NVarChar, 10).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(sGSTInvoiceType), DBNull.Value, sGSTInvoiceType);
            sqlTranEnabledCmd.Parameters.Add("@vGSTPoS", SqlDbType.NVarChar, 20).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(sGSTPoS), DBNull.Value, sGSTPoS);
            sqlTranEnabledCmd.Parameters.Add("@bolRegisteredParty", SqlDbType.Bit).Value = bolGSTRegisteredParty;
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = objUserID;
            long iLastInsertedDocNo = 0;
            // The returned identity is stored in objNextPossibleID; a DBNull or non-positive value
            // aborts the save before any voucher row is written.
            objNextPossibleID = sqlTranEnabledCmd.ExecuteScalar();
            if (objNextPossibleID != DBNull.Value)
            {
                iLastInsertedDocNo = Convert.ToInt64(objNextPossibleID);
            }
            if (iLastInsertedDocNo <= 0)
            {
                throw new Exception("Could not find last inserted Document number for Journal Voucher");
            }
            /*Insert Rows and Add Query in Ledger Transaction*/
            s.Length = 0;
            // Voucher rows reference the header through its identity (iDocNo), not through the
            // display number.
            s.AppendLine("INSERT INTO JournalVoucherRows ");
            s.AppendLine("(   ");
            s.AppendLine("   iDocNo, ");
            s.AppendLine("   iSL, ");
            s.AppendLine("   vDrCr, ");
            s.AppendLine("   iLedgerID, ");
            s.AppendLine("   dAmount, ");
            s.AppendLine("   vDescription, ");
            s.AppendLine("   iCostCenterID ");
            s.AppendLine(")    ");
            s.AppendLine("VALUES ");
            s.AppendLine("(   ");
            s.AppendLine("   @iDocNo, ");
            s.AppendLine("   @iSL, ");
            s.AppendLine("   @vDrCr, ");
            s.AppendLine("   @iLedgerID, ");
            s.AppendLine("   @dAmount, ");
            s.AppendLine("   @vDescription, ");
            s.AppendLine("   @iCostCenterID ");
            s.AppendLine(")");
            sCommand = s.ToString();
            // Parameters are declared once, with the document identity fixed; the loop only
            // replaces the per-row values before each ExecuteNonQuery.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sCommand;
            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iLastInsertedDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@vDrCr", SqlDbType.NVarChar, 10);
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@dAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);
            sqlTranEnabledCmd.Parameters.Add("@iCostCenterID", SqlDbType.BigInt);
            // Serial numbers start at 1 and follow list order, so the first row gets iSL 1 and the
            // third gets iSL 3.
            int iCurrSlNo = 0;
            foreach (JournalVoucherRow row in lstJournalVoucherRows)
            {
                iCurrSlNo++;
                sqlTranEnabledCmd.Parameters["@iSL"].Value = iCurrSlNo;
                sqlTranEnabledCmd.Parameters["@vDrCr"].Value = row.DrCr;
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = row.LedgerID;
                sqlTranEnabledCmd.Parameters["@dAmount"].Value = row.Amount;
                sqlTranEnabledCmd.Parameters["@vDescription"].Value = row.Description;
                // A cost centre ID of 0 or less means no cost centre and is stored as NULL.
                sqlTranEnabledCmd.Parameters["@iCostCenterID"].Value = MyCore.GetObjectIf(row.CostCenterID > 0, row.CostCenterID, DBNull.Value);

                sqlTranEnabledCmd.ExecuteNonQuery();
            }

            //#Ledger Transaction
            s.Length = 0;
            // Each voucher row also becomes one ledger entry carrying the JournalVoucher type name
            // and the header identity in iDocIDRef; update and delete find these entries by
            // exactly that pair.
            s.AppendLine("INSERT INTO LedgerTransaction");
            s.AppendLine("(");
            s.AppendLine("   iLedgerID, ");
            s.AppendLine("   dteTranDate, ");
            s.AppendLine("   vTranDescription, ");
            s.AppendLine("   dTranAmount, ");
            s.AppendLine("   vDrCr, ");
            s.AppendLine("   vDocType, ");
            s.AppendLine("   iDocIDRef, ");
            s.AppendLine("   iShowDocID, ");
            s.AppendLine("   vDocNo, ");
            s.AppendLine("   vRefNo, ");
            s.AppendLine("   vUserID, ");
            s.AppendLine("   iOppLedgerID, ");
            s.AppendLine("   iCostCenterID ");
            s.AppendLine(")");
            s.AppendLine("VALUES");
            s.AppendLine("(");
            s.AppendLine("   @iLedgerID, ");
            s.AppendLine("   @dteTranDate, ");
            s.AppendLine("   @vTranDescription, ");
            s.AppendLine("   @dTranAmount, ");
            s.AppendLine("   @vDrCr, ");
            s.AppendLine("   @vDocType, ");
            s.AppendLine("   @iDocIDRef, ");
            s.AppendLine("   @iShowDocID, ");
            s.AppendLine("   @vDocNo, ");
            s.AppendLine("   @vRefNo, ");
            s.AppendLine("   @vUserID, ");
            s.AppendLine("   @iOppLedgerID, ");
            s.AppendLine("   @iCostCenterID ");
            s.AppendLine(")");

            sCommand = s.ToString();
            // Cleared so only the ledger parameters below are on the command; the row insert used
            // some of the same names, such as @vDrCr, with different sizes.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sCommand;
            // Values shared by every entry (date, type, identity, display number, document number,
            // reference and user) are set once; the rest are filled per row in the loop.
            sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = dteDocDate;
            sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.JournalVoucher.ToString();
            sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iLastInsertedDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = iNextPossibleID;
            sqlTranEnabledCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sFullDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = objUserID;
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@vTranDescription", SqlDbType.NVarChar, 255);
            sqlTranEnabledCmd.Parameters.Add("@dTranAmount", SqlDbType.Float);
            // Sized 3 here, which fits the only accepted values, Dr and Cr.
            sqlTranEnabledCmd.Parameters.Add("@vDrCr", SqlDbType.NVarChar, 3);
            sqlTranEnabledCmd.Parameters.Add("@iCostCenterID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@iOppLedgerID", SqlDbType.BigInt);
            iCurrSlNo = 0;
            foreach (JournalVoucherRow row in lstJournalVoucherRows)
            {
                iCurrSlNo++;
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = row.LedgerID;
                sqlTranEnabledCmd.Parameters["@vTranDescription"].Value = row.Description;
                sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = row.Amount;
                sqlTranEnabledCmd.Parameters["@vDrCr"].Value = row.DrCr;
                sqlTranEnabledCmd.Parameters["@iCostCenterID"].Value = MyCore.GetObjectIf(row.CostCenterID > 0, row.CostCenterID, DBNull.Value);
                object objOppLedgerID = DBNull.Value;
                // The opposite ledger is recorded only for a two-row voucher: row 1 gets row 2's
                // ledger and row 2 gets row 1's, so Dr Cash / Cr Sales gives Cash the opposite
                // Sales and Sales the opposite Cash. With one row or three or more there is no
                // single counterpart and the column is NULL.
                if (iTotalRows == 2)
                {
                    if (iCurrSlNo == 1)
                    {
                        objOppLedgerID = lstJournalVoucherRows[1].LedgerID;
                    }
                    else
                    {
                        objOppLedgerID = lstJournalVoucherRows[0].LedgerID;
                    }
                }
                sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = objOppLedgerID;

                sqlTranEnabledCmd.ExecuteNonQuery();
            }
            //Ledger Transaction

            sqlTranEnabledCmd.Parameters.Clear();
            // The out values are assigned only after every insert has succeeded.
            iDocID = iLastInsertedDocNo;
            iShowDocID = iNextPossibleID;
        }
        /// <summary>
        /// Rewrites an existing voucher in place: the header keeps its identity and display number,
        /// while its rows and ledger entries are deleted and inserted again from the given list.
        /// iDocID must be the header identity and iShowDocID the display number that save returned,
        /// as neither is read back from the database here.
        /// </summary>
        public static void UpdateExistingJournalVoucherTran(SqlCommand sqlTranEnabledCmd,
                                                            DateTime dteDocDate,
                                                            string sDocLevelRemark,
                                                            List<JournalVoucherRow> lstJournalVoucherRows,
                                                            string sUserID,
                                                            long iDocID, 
                                                            long iShowDocID,
                                                            string sGSTInvoiceType,
                                                            string sGSTPoS,
                                                            bool bolGSTRegisteredParty)
        {
            // The document number is rebuilt with the same six-digit padding save uses with its
            // empty series, so 42 gives "000042"; it goes only into the new ledger entries, as the
            // header's vDocNo is not updated.
            string sFullDocNo = iShowDocID.ToString("000000");
            string sRefNo = string.Empty;
            /* Validate Data First */
            double dTotalDrAmount = 0.0;
            double dTotalCrAmount = 0.0;

            int iTotalRows = lstJournalVoucherRows.Count;

            if (iTotalRows == 0)
            {
                throw new Exception("Document must have atleast two rows");
            }
            // Validation matches save's: rows must be Dr or Cr and the totals must balance, and a
            // failure throws before any statement runs.
            foreach (JournalVoucherRow row in lstJournalVoucherRows)
            {
                if (row.DrCr == "Dr")
                {
                    dTotalDrAmount += row.Amount;
                }
                else if (row.DrCr == "Cr")
                {
                    dTotalCrAmount += row.Amount;
                }
                else
                {
                    throw new Exception("Row Dr Cr string " + row.DrCr + " is not supported");
                }
            }
            if ((decimal)dTotalDrAmount != (decimal)dTotalCrAmount)
            {
                throw new Exception("Document Debit total is not same as Credit total\r\nDr = " + dTotalDrAmount.ToString() + "  | Cr = " + dTotalCrAmount.ToString());
            }
            double dDocTotal = dTotalDrAmount;
            /* Time to Generate Document Numbers & Store Data */
            dteDocDate = RUtility.GetUpdatedCurrentTime(dteDocDate);
            // As in save, Administrator is stored as NULL; the header's vUserID is overwritten
            // with the user making this change.
            object objUserID = MyCore.GetObjectIf(sUserID != "Administrator", sUserID, DBNull.Value);
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = "";

            /*Update Data into Documents*/
            StringBuilder s = new StringBuilder();

            // Only the date, remarks, total, GST fields and user change; the series, serial,
            // document number and display number stay as first saved.
            s.AppendLine("UPDATE JournalVoucherDoc");
            s.AppendLine("  SET");
            s.AppendLine("      dteDocDate = @dteDocDate,");            
            s.AppendLine("      vRemarks = @vRemarks,");
            s.AppendLine("      dDocTotal = @dDocTotal,");
            s.AppendLine("      vGSTInvoiceType = @vGSTInvoiceType,");
            s.AppendLine("      vGSTPoS = @vGSTPoS,");
            s.AppendLine("      bolRegisteredParty= @bolRegisteredParty,");
            s.AppendLine("      vUserID = @vUserID");
            s.AppendLine("WHERE iDocNo = @iDocNo;");

            string sCommand = s.ToString();
            sqlTranEnabledCmd.CommandText = sCommand;            
            sqlTranEnabledCmd.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = dteDocDate;            
            sqlTranEnabledCmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = sDocLevelRemark;
            sqlTranEnabledCmd.Parameters.Add("@dDocTotal", SqlDbType.Float).Value = dDocTotal;
            sqlTranEnabledCmd.Parameters.Add("@vGSTInvoiceType", SqlDbType.NVarChar, 10).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(sGSTInvoiceType), DBNull.Value, sGSTInvoiceType);
            sqlTranEnabledCmd.Parameters.Add("@vGSTPoS", SqlDbType.NVarChar, 20).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(sGSTPoS), DBNull.Value, sGSTPoS);
            sqlTranEnabledCmd.Parameters.Add("@bolRegisteredParty", SqlDbType.Bit).Value = bolGSTRegisteredParty;
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = objUserID;
            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocID;

            sqlTranEnabledCmd.ExecuteNonQuery();
                        
          //Delete Earlier Ledger Records

            s.Length = 0;
            // Old ledger entries are removed by the same type-and-identity pair that save wrote,
            // and old rows below by the header identity, so the inserts that follow replace them
            // instead of adding duplicates.
            s.AppendLine("DELETE FROM LedgerTransaction");
            s.AppendLine("WHERE vDocType = @vDocType");
            s.AppendLine("  AND iDocIDRef = @iDocIDRef;");

            sCommand = s.ToString();
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sCommand;
            sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.JournalVoucher.ToString();
            sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocID;
            sqlTranEnabledCmd.ExecuteNonQuery();            

            //Delete Earlier Records
            s.Length = 0;
            s.AppendLine("DELETE FROM JournalVoucherRows");
            s.AppendLine("WHERE iDocNo = @iDocNo;");
            sCommand = s.ToString();
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sCommand;
            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocID;
            sqlTranEnabledCmd.ExecuteNonQuery();

            //Insert New Records
            s.Length = 0;
            // These row and ledger inserts match save's, except that they use the passed-in iDocID
            // and iShowDocID and the rebuilt document number.
            s.AppendLine("INSERT INTO JournalVoucherRows ");
            s.AppendLine("(   ");
            s.AppendLine("   iDocNo, ");
            s.AppendLine("   iSL, ");
            s.AppendLine("   vDrCr, ");
            s.AppendLine("   iLedgerID, ");
            s.AppendLine("   dAmount, ");
            s.AppendLine("   vDescription, ");
            s.AppendLine("   iCostCenterID ");
            s.AppendLine(")    ");
            s.AppendLine("VALUES ");
            s.AppendLine("(   ");
            s.AppendLine("   @iDocNo, ");
            s.AppendLine("   @iSL, ");
            s.AppendLine("   @vDrCr, ");
            s.AppendLine("   @iLedgerID, ");
            s.AppendLine("   @dAmount, ");
            s.AppendLine("   @vDescription, ");
            s.AppendLine("   @iCostCenterID ");
            s.AppendLine(")");
            sCommand = s.ToString();
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sCommand;
            // Row serial numbers restart at 1, so a voucher whose row count changed is renumbered
            // from the new list order.
            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocID;
            sqlTranEnabledCmd.Parameters.Add("@iSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@vDrCr", SqlDbType.NVarChar, 10);
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@dAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);
            sqlTranEnabledCmd.Parameters.Add("@iCostCenterID", SqlDbType.BigInt);
            int iCurrSlNo = 0;
            foreach (JournalVoucherRow row in lstJournalVoucherRows)
            {
                iCurrSlNo++;
                sqlTranEnabledCmd.Parameters["@iSL"].Value = iCurrSlNo;
                sqlTranEnabledCmd.Parameters["@vDrCr"].Value = row.DrCr;
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = row.LedgerID;
                sqlTranEnabledCmd.Parameters["@dAmount"].Value = row.Amount;
                sqlTranEnabledCmd.Parameters["@vDescription"].Value = row.Description;
                sqlTranEnabledCmd.Parameters["@iCostCenterID"].Value = MyCore.GetObjectIf(row.CostCenterID > 0, row.CostCenterID, DBNull.Value);

                sqlTranEnabledCmd.ExecuteNonQuery();
            }

            //Insert New Ledger Records
            s.Length = 0;
            s.AppendLine("INSERT INTO LedgerTransaction");
            s.AppendLine("(");
            s.AppendLine("   iLedgerID, ");
            s.AppendLine("   dteTranDate, ");
            s.AppendLine("   vTranDescription, ");
            s.AppendLine("   dTranAmount, ");
            s.AppendLine("   vDrCr, ");
            s.AppendLine("   vDocType, ");
            s.AppendLine("   iDocIDRef, ");
            s.AppendLine("   iShowDocID, ");
            s.AppendLine("   vDocNo, ");
            s.AppendLine("   vRefNo, ");
            s.AppendLine("   vUserID, ");
            s.AppendLine("   iOppLedgerID, ");
            s.AppendLine("   iCostCenterID ");
            s.AppendLine(")");
            s.AppendLine("VALUES");
            s.AppendLine("(");
            s.AppendLine("   @iLedgerID, ");
            s.AppendLine("   @dteTranDate, ");
            s.AppendLine("   @vTranDescription, ");
            s.AppendLine("   @dTranAmount, ");
            s.AppendLine("   @vDrCr, ");
            s.AppendLine("   @vDocType, ");
            s.AppendLine("   @iDocIDRef, ");
            s.AppendLine("   @iShowDocID, ");
            s.AppendLine("   @vDocNo, ");
            s.AppendLine("   @vRefNo, ");
            s.AppendLine("   @vUserID, ");
            s.AppendLine("   @iOppLedgerID, ");
            s.AppendLine("   @iCostCenterID ");
            s.AppendLine(")");

            sCommand = s.ToString();
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sCommand;
            // The ledger date is the newly adjusted document date, so every re-inserted entry
            // carries the updated date rather than the original one.
            sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = dteDocDate;
            sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.JournalVoucher.ToString();
            sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocID;
            sqlTranEnabledCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = iShowDocID;
            sqlTranEnabledCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sFullDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = objUserID;
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@vTranDescription", SqlDbType.NVarChar, 255);
            sqlTranEnabledCmd.Parameters.Add("@dTranAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@vDrCr", SqlDbType.NVarChar, 3);
            sqlTranEnabledCmd.Parameters.Add("@iCostCenterID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@iOppLedgerID", SqlDbType.BigInt);
            iCurrSlNo = 0;
            // Opposite-ledger handling follows save: filled only when the new list has exactly two
            // rows.
            foreach (JournalVoucherRow row in lstJournalVoucherRows)
            {
                iCurrSlNo++;
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = row.LedgerID;
                sqlTranEnabledCmd.Parameters["@vTranDescription"].Value = row.Description;
                sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = row.Amount;
                sqlTranEnabledCmd.Parameters["@vDrCr"].Value = row.DrCr;
                sqlTranEnabledCmd.Parameters["@iCostCenterID"].Value = MyCore.GetObjectIf(row.CostCenterID > 0, row.CostCenterID, DBNull.Value);
                object objOppLedgerID = DBNull.Value;
                if (iTotalRows == 2)
                {
                    if (iCurrSlNo == 1)
                    {
                        objOppLedgerID = lstJournalVoucherRows[1].LedgerID;
                    }
                    else
                    {
                        objOppLedgerID = lstJournalVoucherRows[0].LedgerID;
                    }
                }
                sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = objOppLedgerID;

                sqlTranEnabledCmd.ExecuteNonQuery();
            }
            //Ledger Transaction

            sqlTranEnabledCmd.Parameters.Clear();
        }
        /// <summary>
        /// Removes a voucher completely, in the order ledger entries, voucher rows, then header,
        /// all matched by the header identity. An identity with no records simply deletes nothing.
        /// </summary>
        public static void DeleteExistingJournalVoucherTran(SqlCommand sqlTranEnabledCmd,
                                                            long iDocID)
        {
            sqlTranEnabledCmd.Parameters.Clear();

            // Ledger entries are matched by document type as well as identity, the same pair save
            // writes, so entries with this number under another type stay.
            string sCommand = "DELETE FROM LedgerTransaction WHERE iDocIDRef = @iDocIDRef AND vDocType = @vDocType;";
            sqlTranEnabledCmd.CommandText = sCommand;
            sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocID;
            sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.JournalVoucher.ToString();
            sqlTranEnabledCmd.ExecuteNonQuery();

            sCommand = "DELETE FROM JournalVoucherRows WHERE iDocNo = @iDocNo;";
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sCommand;
            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocID;
            sqlTranEnabledCmd.ExecuteNonQuery();
            
            // The @iDocNo parameter added for the row delete is still on the command, because the
            // parameters are not cleared between these two statements; clearing them here would
            // leave the header delete without its value.
            sCommand = "DELETE FROM JournalVoucherDoc WHERE iDocNo = @iDocNo;";
            sqlTranEnabledCmd.CommandText = sCommand;
            sqlTranEnabledCmd.ExecuteNonQuery();

            // Cleared so the shared command carries no parameters into its next use.
            sqlTranEnabledCmd.Parameters.Clear();
        }
        #endregion

    }
}
