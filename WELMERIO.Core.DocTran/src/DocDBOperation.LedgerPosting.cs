/*
 * Posts purchase, sale and return documents to LedgerTransaction as balanced debit and credit
 * rows, and removes a document's ledger or item rows, first copying them to the matching Deleted
 * table when auditing is on for that document type. The posting and deleting methods share the
 * caller's transaction-enabled SqlCommand. Each clears that command's parameters before use, sets
 * its own CommandText and runs one or more statements through it. The public helpers are
 * independent lookups: they map a tax flag string to an indicator, find the next show number of a
 * table, and map a document type to its template data table.
 */
namespace WELMERIO.Core.DocTran
{
    using WELMERIO.Core.RUtil;
    using WELMERIO.Core.SettingProvider;
    using WELMERIO.Data.Structure;
    using WELMERIO.JsEvaluator;
    using WELMERIO.Shared.SQLClient;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;

    public partial class DocDBOperation
    {
        /// <summary>
        /// Sorts each ledger amount of the document onto the debit or credit side by document type
        /// and checks that both sides agree to within one unit. It absorbs any smaller gap into the
        /// round-off ledger, then inserts one LedgerTransaction row per main, discount, tax and
        /// term ledger, followed by the party row or rows.
        /// </summary>
        private static void InsertLedgerTransactionPurcSaleWithReturnDocs(SqlCommand sqlTranEnabledCmd, TranDocData ndsp, string sFormattedDocNo, string sRefNo)
        {
            bool hasPartyLedgerDistribution;
            bool bolPartyLedgerOnDr;
            bool bolMainLedgersOnDr;
            bool bolTaxLedgersOnDr;
            bool bolTermLedgersOnDr;
            bool bolDiscountLedgersOnDr;
            object oPartyLedgerIDIfPossible;
            // A null or empty distribution posts one party row for the whole net amount. With
            // exactly one distribution entry the party ledger is still known, so it stays the
            // opposite ledger. With two or more it is replaced by DBNull.Value, because no single
            // party ledger sits opposite the other rows.
            if ((ndsp.lstPartyLedgerDistribution == null) || (ndsp.lstPartyLedgerDistribution.Count == 0))
            {
                hasPartyLedgerDistribution = false;
                oPartyLedgerIDIfPossible = ndsp.iPartyLedgerID;
            }
            else if (ndsp.lstPartyLedgerDistribution.Count == 1)
            {
                hasPartyLedgerDistribution = true;
                oPartyLedgerIDIfPossible = ndsp.iPartyLedgerID;
            }
            else
            {
                hasPartyLedgerDistribution = true;
                oPartyLedgerIDIfPossible = DBNull.Value;
            }
            // Every row uses this single parameterised statement; only the parameter values change
            // between executions.
            string sQuer = " INSERT INTO LedgerTransaction\r\n             ( \r\n              iLedgerID, \r\n              dteTranDate, \r\n              vTranDescription, \r\n              dTranAmount, \r\n              vDrCr, \r\n              vDocType,\r\n              iDocIDRef, \r\n              iShowDocID, \r\n              vDocNo, \r\n              vRefNo,\r\n              vUserID,\r\n              iOppLedgerID     ) \r\n                 VALUES \r\n            ( \r\n                 @iLedgerID, \r\n                 @dteTranDate, \r\n                 @vTranDescription, \r\n                 @dTranAmount, \r\n                 @vDrCr, \r\n                 @vDocType,\r\n                 @iDocIDRef, \r\n                 @iShowDocID, \r\n                 @vDocNo,\r\n                 @vRefNo,\r\n                 @vUserID,\r\n                 @iOppLedgerID )";
            Dictionary<long, double> LedgersToPost = null;
            Dictionary<string, double> DiscountLedgersToPost = null;
            Dictionary<long, double> TaxLedgersToPost = null;
            Dictionary<long, double> TermLedgersToPost = null;
            // Purchase and SaleReturn debit the main, tax and term ledgers and credit the party;
            // Sale and PurchaseReturn reverse every side. Discount ledgers always sit on the side
            // opposite the main ledgers.
            if ((ndsp.docType == DocumentType.Purchase) || (ndsp.docType == DocumentType.SaleReturn))
            {
                bolMainLedgersOnDr = true;
                bolTaxLedgersOnDr = true;
                bolTermLedgersOnDr = true;
                bolDiscountLedgersOnDr = false;
                bolPartyLedgerOnDr = false;
            }
            else if ((ndsp.docType == DocumentType.Sale) || (ndsp.docType == DocumentType.PurchaseReturn))
            {
                bolMainLedgersOnDr = false;
                bolTaxLedgersOnDr = false;
                bolTermLedgersOnDr = false;
                bolDiscountLedgersOnDr = true;
                bolPartyLedgerOnDr = true;
            }
            else
            {
                // Any other document type stops here, before anything is written.
                throw new Exception("Document type is not supported");
            }
            // Fills the four maps from the document. Main, tax and term maps are keyed by ledger
            // ID; discount keys are strings that carry a ledger ID and an opposite ledger ID.
            InitLedgerBalancesToPost(out LedgersToPost, out DiscountLedgersToPost, out TaxLedgersToPost, out TermLedgersToPost, ndsp);
            // The two side totals are compared only to validate the entry; they are never written
            // to the database.
            double qDebit = 0.0;
            double qCredit = 0.0;
            if (bolMainLedgersOnDr)
            {
                qDebit += LedgersToPost.Values.Sum();
            }
            else
            {
                qCredit += LedgersToPost.Values.Sum();
            }
            if (bolTaxLedgersOnDr)
            {
                qDebit += TaxLedgersToPost.Values.Sum();
            }
            else
            {
                qCredit += TaxLedgersToPost.Values.Sum();
            }
            if (bolTermLedgersOnDr)
            {
                qDebit += TermLedgersToPost.Values.Sum();
            }
            else
            {
                qCredit += TermLedgersToPost.Values.Sum();
            }
            if (bolDiscountLedgersOnDr)
            {
                qDebit += DiscountLedgersToPost.Values.Sum();
            }
            else
            {
                qCredit = DiscountLedgersToPost.Values.Sum();
            }
            if (bolPartyLedgerOnDr)
            {
                qDebit += ndsp.dTotalNetAmount;
            }
            else
            {
                qCredit += ndsp.dTotalNetAmount;
            }
            // Each side is rounded to two decimals before subtracting, so float noise does not
            // count as a gap. For example, debit 1000.004 and credit 999.70 give 1000.00 - 999.70
            // = 0.30.
            double qDiff = Math.Round(Math.Round(qDebit, 2) - Math.Round(qCredit, 2), 2);
            // A gap of one unit or more, positive or negative, is treated as a data error rather
            // than rounding, and nothing is posted.
            if (Math.Abs(qDiff) >= 1.0)
            {
                throw new Exception("Debit and Credit total is not same\r\n\r\nPlease review the bill details");
            }
            if (qDiff != 0.0)
            {
                // A smaller nonzero gap needs a configured round-off ledger (ID above zero) that
                // is already among the term ledgers; otherwise the document is rejected.
                long rndLdgID = CachedCompanySetting.Default.RoundOffLedgerID;
                if ((rndLdgID > 0L) && TermLedgersToPost.Keys.Contains<long>(rndLdgID))
                {
                    if (bolTermLedgersOnDr)
                    {
                        // On the debit side, subtracting the gap shrinks the debit total: with a
                        // gap of 0.30, debit 1000.00 becomes 999.70 and matches the credit. If the
                        // adjusted amount turns negative, the term loop below posts it on the
                        // other side.
                        TermLedgersToPost[rndLdgID] -= qDiff;
                    }
                    else
                    {
                        // On the credit side, a positive gap (debit larger) is added to the
                        // credits instead, which closes the same difference.
                        TermLedgersToPost[rndLdgID] += qDiff;
                    }
                }
                else
                {
                    throw new Exception("Debit and Credit total is not same\r\n\r\nPlease review the bill details");
                }
            }
            // Shared values are bound once here. The four parameters added with no value are
            // overwritten before each ExecuteNonQuery in the loops below.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sQuer;
            sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(ndsp.dteDocDate);
            sqlTranEnabledCmd.Parameters.Add("@vTranDescription", SqlDbType.NVarChar, 0xff).Value = ndsp.sDocRemarks;
            sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = ndsp.docType.ToString();
            sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = ndsp.iActualDocID;
            sqlTranEnabledCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = ndsp.iShowDocID;
            sqlTranEnabledCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 0x10).Value = sFormattedDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
            // The user ID is passed through MyCore.GetObjectIf, which is given DBNull.Value as the
            // alternative for the "Administrator" user.
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(ndsp.UserID != "Administrator", ndsp.UserID, DBNull.Value);
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@dTranAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@vDrCr", SqlDbType.NVarChar, 3);
            sqlTranEnabledCmd.Parameters.Add("@iOppLedgerID", SqlDbType.BigInt);
            foreach (long iLId in LedgersToPost.Keys)
            {
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = iLId;
                double dVal = LedgersToPost[iLId];
                // A negative amount is posted at its absolute value on the opposite side. For
                // example, -50 on a Purchase main ledger becomes a 50 "Cr" row instead of a "Dr"
                // row. The same rule is repeated in every loop below.
                if (dVal >= 0.0)
                {
                    sqlTranEnabledCmd.Parameters["@vDrCr"].Value = bolMainLedgersOnDr ? "Dr" : "Cr";
                }
                else
                {
                    dVal = Math.Abs(dVal);
                    sqlTranEnabledCmd.Parameters["@vDrCr"].Value = bolMainLedgersOnDr ? "Cr" : "Dr";
                }
                sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = dVal;
                sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = oPartyLedgerIDIfPossible;
                sqlTranEnabledCmd.ExecuteNonQuery();
            }
            // A discount key holds two '#'-separated parts. Split with a limit of 2 keeps anything
            // after the first '#' in the second part.
            char[] cTokenSeparator = new char[] { '#' };
            foreach (string sCode in DiscountLedgersToPost.Keys)
            {
                string[] itemSchemeLedgers = sCode.Split(cTokenSeparator, 2);
                // The first part is the ledger posted to. The second part becomes this row's
                // opposite ledger in place of the party ledger.
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = itemSchemeLedgers[0];
                double dVal = DiscountLedgersToPost[sCode];
                if (dVal >= 0.0)
                {
                    sqlTranEnabledCmd.Parameters["@vDrCr"].Value = bolDiscountLedgersOnDr ? "Dr" : "Cr";
                }
                else
                {
                    dVal = Math.Abs(dVal);
                    sqlTranEnabledCmd.Parameters["@vDrCr"].Value = bolDiscountLedgersOnDr ? "Cr" : "Dr";
                }
                sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = dVal;
                sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = itemSchemeLedgers[1];
                sqlTranEnabledCmd.ExecuteNonQuery();
            }
            foreach (long iLId in TaxLedgersToPost.Keys)
            {
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = iLId;
                double dVal = TaxLedgersToPost[iLId];
                if (dVal >= 0.0)
                {
                    sqlTranEnabledCmd.Parameters["@vDrCr"].Value = bolTaxLedgersOnDr ? "Dr" : "Cr";
                }
                else
                {
                    dVal = Math.Abs(dVal);
                    sqlTranEnabledCmd.Parameters["@vDrCr"].Value = bolTaxLedgersOnDr ? "Cr" : "Dr";
                }
                sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = dVal;
                // Tax rows, like main and term rows, carry the party ledger, or DBNull.Value when
                // it is split across several ledgers, as their opposite ledger.
                sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = oPartyLedgerIDIfPossible;
                sqlTranEnabledCmd.ExecuteNonQuery();
            }
            // Term rows use the amounts after any round-off adjustment made above.
            foreach (long iLId in TermLedgersToPost.Keys)
            {
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = iLId;
                double dVal = TermLedgersToPost[iLId];
                if (dVal >= 0.0)
                {
                    sqlTranEnabledCmd.Parameters["@vDrCr"].Value = bolTermLedgersOnDr ? "Dr" : "Cr";
                }
                else
                {
                    dVal = Math.Abs(dVal);
                    sqlTranEnabledCmd.Parameters["@vDrCr"].Value = bolTermLedgersOnDr ? "Cr" : "Dr";
                }
                sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = dVal;
                sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = oPartyLedgerIDIfPossible;
                sqlTranEnabledCmd.ExecuteNonQuery();
            }
            // The party rows' opposite ledger is the document's main ledger when that ledger was
            // posted. Otherwise it is the first key the dictionary enumerates.
            if (LedgersToPost.Keys.Contains<long>(ndsp.iDocMainLedgerID))
            {
                sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = ndsp.iDocMainLedgerID;
            }
            else
            {
                System.Collections.IEnumerator enumLedgerIDs = LedgersToPost.Keys.GetEnumerator();
                enumLedgerIDs.MoveNext();
                sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = enumLedgerIDs.Current;
            }
            // This @iOppLedgerID value, along with date, document and user values, carries over
            // unchanged into every party row.
            if (hasPartyLedgerDistribution)
            {
                foreach (PartyTenderLedgerData partyLedger in ndsp.lstPartyLedgerDistribution)
                {
                    sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = partyLedger.LedgerID;
                    double dVal = partyLedger.Amount;
                    if (dVal >= 0.0)
                    {
                        sqlTranEnabledCmd.Parameters["@vDrCr"].Value = bolPartyLedgerOnDr ? "Dr" : "Cr";
                    }
                    else
                    {
                        dVal = Math.Abs(dVal);
                        sqlTranEnabledCmd.Parameters["@vDrCr"].Value = bolPartyLedgerOnDr ? "Cr" : "Dr";
                    }
                    sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = dVal;
                    // Each distribution entry supplies its own description, replacing the document
                    // remarks for this row and every later one.
                    sqlTranEnabledCmd.Parameters["@vTranDescription"].Value = partyLedger.Description;
                    sqlTranEnabledCmd.ExecuteNonQuery();
                }
            }
            else
            {
                // Without a distribution, a single party row carries the full net amount and keeps
                // the document remarks as its description.
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = ndsp.iPartyLedgerID;
                double dVal = ndsp.dTotalNetAmount;
                if (dVal >= 0.0)
                {
                    sqlTranEnabledCmd.Parameters["@vDrCr"].Value = bolPartyLedgerOnDr ? "Dr" : "Cr";
                }
                else
                {
                    dVal = Math.Abs(dVal);
                    sqlTranEnabledCmd.Parameters["@vDrCr"].Value = bolPartyLedgerOnDr ? "Cr" : "Dr";
                }
                sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = dVal;
                sqlTranEnabledCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes every LedgerTransaction row matching a document ID and type. When the company
        /// setting enables auditing for that type, the rows are first copied to
        /// LedgerTransactionDeleted.
        /// </summary>
        private static void DeleteLedgerAccountValues(SqlCommand sqlCmdTranEnabled, long iDocNo, DocumentType docType, string sUserID)
        {
            // Only the six types tested below can turn on auditing. Any other document type
            // deletes without keeping a copy.
            bool isAuditEnabled = false;
            if (docType == DocumentType.CashBook)
            {
                isAuditEnabled = CachedCompanySetting.Default.CashBookAuditEnabled;
            }
            else if (docType == DocumentType.JournalVoucher)
            {
                isAuditEnabled = CachedCompanySetting.Default.JournalVoucherAuditEnabled;
            }
            else if (docType == DocumentType.Purchase)
            {
                isAuditEnabled = CachedCompanySetting.Default.PurchaseDocAuditEnabled;
            }
            else if (docType == DocumentType.PurchaseReturn)
            {
                isAuditEnabled = CachedCompanySetting.Default.PurchaseReturnDocAuditEnabled;
            }
            else if (docType == DocumentType.Sale)
            {
                isAuditEnabled = CachedCompanySetting.Default.SaleDocAuditEnabled;
            }
            else if (docType == DocumentType.SaleReturn)
            {
                isAuditEnabled = CachedCompanySetting.Default.SaleReturnDocAuditEnabled;
            }
            // Clearing first drops parameters left on the shared command by earlier statements.
            // Both the copy and the delete statements then use these two.
            sqlCmdTranEnabled.Parameters.Clear();
            sqlCmdTranEnabled.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocNo;
            sqlCmdTranEnabled.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = docType.ToString();
            // The copy must run before the delete, because it selects the very rows that the
            // delete removes.
            if (isAuditEnabled)
            {
                StringBuilder sBStrInsAudit = new StringBuilder();
                sBStrInsAudit.AppendLine("INSERT INTO LedgerTransactionDeleted (");
                sBStrInsAudit.AppendLine(" iLedgerID,");
                sBStrInsAudit.AppendLine(" dteTranDate,");
                sBStrInsAudit.AppendLine(" vTranDescription,");
                sBStrInsAudit.AppendLine(" dTranAmount,");
                sBStrInsAudit.AppendLine(" vDrCr,");
                sBStrInsAudit.AppendLine(" vDocType,");
                sBStrInsAudit.AppendLine(" iDocIDRef,");
                sBStrInsAudit.AppendLine(" iShowDocID,");
                sBStrInsAudit.AppendLine(" iOppLedgerID,");
                sBStrInsAudit.AppendLine(" vUserID,");
                sBStrInsAudit.AppendLine(" iCostCenterID");
                sBStrInsAudit.AppendLine(" )");
                sBStrInsAudit.AppendLine("SELECT iLedgerID,");
                sBStrInsAudit.AppendLine(" dteTranDate,");
                sBStrInsAudit.AppendLine(" vTranDescription,");
                sBStrInsAudit.AppendLine(" dTranAmount,");
                sBStrInsAudit.AppendLine(" vDrCr,");
                sBStrInsAudit.AppendLine(" vDocType,");
                sBStrInsAudit.AppendLine(" iDocIDRef,");
                sBStrInsAudit.AppendLine(" iShowDocID,");
                sBStrInsAudit.AppendLine(" iOppLedgerID,");
                sBStrInsAudit.AppendLine(" @vUserID,");//Instead of account data entry's user ID, put current user ID
                sBStrInsAudit.AppendLine(" iCostCenterID");
                sBStrInsAudit.AppendLine("FROM LedgerTransaction");
                sBStrInsAudit.AppendLine("WHERE iDocIDRef = @iDocIDRef");
                sBStrInsAudit.AppendLine("  AND vDocType  = @vDocType");
                sqlCmdTranEnabled.CommandText = sBStrInsAudit.ToString();
                // @vUserID is bound only for the copy statement; the delete below does not use it.
                sqlCmdTranEnabled.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(sUserID != "Administrator", sUserID, DBNull.Value);
                sqlCmdTranEnabled.ExecuteNonQuery();
            }
            sqlCmdTranEnabled.CommandText = "DELETE FROM LedgerTransaction WHERE iDocIDRef = @iDocIDRef AND vDocType = @vDocType";
            sqlCmdTranEnabled.ExecuteNonQuery();
            // Parameters are cleared again so the next statement on this command starts from an
            // empty set.
            sqlCmdTranEnabled.Parameters.Clear();
        }

        /// <summary>
        /// A null or empty value counts as tax-exclusive.
        /// </summary>
        public static string GetTaxInclusiveExclusiveIndicatorString(string sInclusiveExclusiveState)
        {
            if (string.IsNullOrEmpty(sInclusiveExclusiveState))
            {
                return TAX_EXCLUSIVE;
            }
            // Convert.ToBoolean accepts only "True" or "False", ignoring case and surrounding
            // whitespace. Any other text throws a FormatException to the caller.
            if (Convert.ToBoolean(sInclusiveExclusiveState))
            {
                return TAX_INCLUSIVE;
            }
            return TAX_EXCLUSIVE;
        }

        /// <summary>
        /// Returns one more than the highest iShowID in the named table, or 0 whenever no number
        /// can be found.
        /// </summary>
        public static long GetNextPossibleShowDocNo(DBH dbh, string sTableName)
        {
            try
            {
                // The table name is joined directly into the SQL text, so only letters, digits,
                // '_', '.', '[' and ']' are allowed. Any other character makes the method return 0
                // without querying.
                if (string.IsNullOrEmpty(sTableName) || !sTableName.All(ch => char.IsLetterOrDigit(ch) || ch == '_' || ch == '.' || ch == '[' || ch == ']'))
                {
                    return 0L;
                }
                // ISNULL turns an empty table into 0 + 1 = 1. A table whose highest iShowID is 41
                // yields 42.
                object objVal = new SqlCommand("SELECT ISNULL(MAX(iShowID), 0)+1 AS iNextPossibleID FROM " + sTableName, dbh.GetConnection()).ExecuteScalar();
                if ((objVal != null) && (objVal != DBNull.Value))
                {
                    return Convert.ToInt64(objVal);
                }
                return 0L;
            }
            catch
            {
                // Any failure, such as a missing table or column, also returns 0. Callers
                // therefore cannot tell an error apart from a rejected name.
                return 0L;
            }
        }

        /// <summary>
        /// Maps each of the six order, purchase and sale document types, including returns, to its
        /// template data table. Any other type throws ArgumentException.
        /// </summary>
        public static string GetTranDocumentAdditionalTableName(DocumentType docType)
        {
            string sTableName;
            if (docType == DocumentType.Purchase)
            {
                sTableName = "PurchaseTemplateData";
            }
            else if (docType == DocumentType.PurchaseReturn)
            {
                sTableName = "PurchaseReturnTemplateData";
            }
            else if (docType == DocumentType.Sale)
            {
                sTableName = "SaleTemplateData";
            }
            else if (docType == DocumentType.SaleReturn)
            {
                sTableName = "SaleReturnTemplateData";
            }
            else if (docType == DocumentType.PurchaseOrder)
            {
                sTableName = "PurchaseOrderTemplateData";
            }
            else if (docType == DocumentType.SaleOrder)
            {
                sTableName = "SaleOrderTemplateData";
            }
            else
            {
                throw new ArgumentException("Invalid document type in the context");
            }
            return sTableName;
        }

        /// <summary>
        /// Works like DeleteLedgerAccountValues, but for ItemTransaction rows and their
        /// ItemTransactionDeleted audit copy. The same per-type settings decide whether the copy is
        /// made.
        /// </summary>
        public static void DeleteItemTransactionValues(SqlCommand sqlCmdTranEnabled, long iDocNo, DocumentType docType, string sUserID)
        {
            bool isAuditEnabled = false;
            if (docType == DocumentType.CashBook)
            {
                isAuditEnabled = CachedCompanySetting.Default.CashBookAuditEnabled;
            }
            else if (docType == DocumentType.JournalVoucher)
            {
                isAuditEnabled = CachedCompanySetting.Default.JournalVoucherAuditEnabled;
            }
            else if (docType == DocumentType.Purchase)
            {
                isAuditEnabled = CachedCompanySetting.Default.PurchaseDocAuditEnabled;
            }
            else if (docType == DocumentType.PurchaseReturn)
            {
                isAuditEnabled = CachedCompanySetting.Default.PurchaseReturnDocAuditEnabled;
            }
            else if (docType == DocumentType.Sale)
            {
                isAuditEnabled = CachedCompanySetting.Default.SaleDocAuditEnabled;
            }
            else if (docType == DocumentType.SaleReturn)
            {
                isAuditEnabled = CachedCompanySetting.Default.SaleReturnDocAuditEnabled;
            }
            sqlCmdTranEnabled.Parameters.Clear();
            sqlCmdTranEnabled.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocNo;
            sqlCmdTranEnabled.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = docType.ToString();
            // As in the ledger version, the audit copy runs before the delete so the rows still
            // exist when they are selected.
            if (isAuditEnabled)
            {
                StringBuilder sBStrInsAudit = new StringBuilder();
                sBStrInsAudit.AppendLine("INSERT INTO ItemTransactionDeleted (");
                sBStrInsAudit.AppendLine(" iItemCode,");
                sBStrInsAudit.AppendLine(" iLocationID,");
                sBStrInsAudit.AppendLine(" dteTranDate,");
                sBStrInsAudit.AppendLine(" vDescription,");
                sBStrInsAudit.AppendLine(" dQtyPU,");
                sBStrInsAudit.AppendLine(" vDocType,");
                sBStrInsAudit.AppendLine(" iDocIDRef,");
                sBStrInsAudit.AppendLine(" iShowDocID,");
                sBStrInsAudit.AppendLine(" vUserID");
                sBStrInsAudit.AppendLine(" )");
                sBStrInsAudit.AppendLine("SELECT iItemCode,");
                sBStrInsAudit.AppendLine(" iLocationID,");
                sBStrInsAudit.AppendLine(" dteTranDate,");
                sBStrInsAudit.AppendLine(" vDescription,");
                sBStrInsAudit.AppendLine(" dQtyPU,");
                sBStrInsAudit.AppendLine(" vDocType,");
                sBStrInsAudit.AppendLine(" iDocIDRef,");
                sBStrInsAudit.AppendLine(" iShowDocID,");
                // The copy records the user performing the delete, not the user who entered the
                // item rows.
                sBStrInsAudit.AppendLine(" @vUserID");//Instead of account data entry's user ID, put current user ID
                sBStrInsAudit.AppendLine("FROM ItemTransaction");
                sBStrInsAudit.AppendLine("WHERE iDocIDRef = @iDocIDRef");
                sBStrInsAudit.AppendLine("  AND vDocType  = @vDocType");
                sqlCmdTranEnabled.CommandText = sBStrInsAudit.ToString();
                sqlCmdTranEnabled.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(sUserID != "Administrator", sUserID, DBNull.Value);
                sqlCmdTranEnabled.ExecuteNonQuery();
            }
            sqlCmdTranEnabled.CommandText = "DELETE FROM ItemTransaction WHERE iDocIDRef = @iDocIDRef AND vDocType = @vDocType";
            sqlCmdTranEnabled.ExecuteNonQuery();
            // Leaves the shared command with no parameters for whatever statement runs next.
            sqlCmdTranEnabled.Parameters.Clear();
        }
    }
}
