/*
 * Writes the detail records of a transaction document through the one SqlCommand each caller
 * passes in. AddRowLevelData inserts the product lines, runs batch handling when enabled, then
 * writes per-line discounts and taxes, document-level discount/tax lines and term lines.
 * DeleteRowLevelData removes the same kinds of child rows by document number. AddItemTransactions
 * sums stockable quantities per product and location into signed ItemTransaction rows, and
 * UpdateProductLevelPurchaseRateFromDoc copies a document's purchase rates back onto Items. Each
 * method clears the command's parameters and replaces its CommandText before its own statements,
 * so calls can follow one another on the same command; RollbackProductBatchTranChanges changes
 * only in-memory batch rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;
using System.Text;

namespace WELMERIO.Core.DocTran
{
    public partial class DocDBOperation
    {
        public const string TAX_INCLUSIVE = "Tax Inclusive";
        public const string TAX_EXCLUSIVE = "Tax Exclusive";
        /// <summary>
        /// Sets Items.dPurchaseRate for every item that appears in document iDocID; the inner join
        /// leaves all other items untouched. The subquery turns each line's rate into a rate per
        /// the item's iPUnitCode unit: it is kept as is when the line's unit is that unit, and
        /// divided by dUnitConvFactor otherwise. MAX picks the highest such rate when an item
        /// appears on several lines. The outer CASE then stores that rate, or multiplies it back by
        /// dUnitConvFactor when bolPurDefaultUnitPrimary is not 1. Example: with a factor of 12, a
        /// line rate of 120 in the other unit gives 10, which is stored as ROUND(10*12,2) = 120.
        /// </summary>
        private static void UpdateProductLevelPurchaseRateFromDoc(SqlCommand sqlTranEnabledCmd, long iDocID)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("UPDATE Items");
            sb.AppendLine("    SET dPurchaseRate = ");
            sb.AppendLine("    CASE");
            sb.AppendLine("\t   WHEN bolPurDefaultUnitPrimary = 1");
            sb.AppendLine("\t   THEN R.dRatePU");
            sb.AppendLine("\t   ELSE ROUND(R.dRatePU * dUnitConvFactor, 2)");
            sb.AppendLine("    END");
            sb.AppendLine("FROM Items");
            sb.AppendLine("     INNER JOIN");
            sb.AppendLine("(");
            sb.AppendLine("    SELECT P.iItemCode,");
            sb.AppendLine("    MAX(CASE");
            sb.AppendLine("        WHEN P.iUnitCode = I.iPUnitCode");
            sb.AppendLine("        THEN P.dRate");
            sb.AppendLine("        ELSE P.dRate / I.dUnitConvFactor");
            sb.AppendLine("        END) AS dRatePU");
            sb.AppendLine("    FROM PurchaseItems AS P");
            sb.AppendLine("    INNER JOIN Items AS I ON P.iItemCode = I.iItemCode");
            // The document id is a long, so formatting it into the text can only add digits and a
            // sign; the statement has no parameters of its own.
            sb.AppendFormat("    WHERE(P.iDocNo = {0}) \r\n", iDocID);
            sb.AppendLine("    GROUP BY P.iItemCode");
            sb.AppendLine(") AS R ON Items.iItemCode = R.iItemCode;");

            sqlTranEnabledCmd.CommandText = sb.ToString();
            // Parameters left over from an earlier statement on this shared command are dropped,
            // so none are sent along with this UPDATE.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.ExecuteNonQuery();
        }
        private static void AddRowLevelData(SqlCommand sqlTranEnabledCmd, TranDocData ndsp)
        {
            string sCmd;
            StringBuilder sb = new StringBuilder();

            sb.Length = 0;
            sb.AppendFormat("INSERT INTO {0} (\r\n", ndsp.DocItemsTableName);
            sb.AppendLine("   iDocNo,");
            sb.AppendLine("   iSL,");
            sb.AppendLine("   iItemCode,");
            sb.AppendLine("   dMRP,");
            sb.AppendLine("   dMainQty,");
            sb.AppendLine("   iUnitCode,");
            sb.AppendLine("   dAdjQty,");
            sb.AppendLine("   iUnitCodeAdj,");
            sb.AppendLine("   dMainQtyPU,");
            sb.AppendLine("   dRate,");
            sb.AppendLine("   dProductValue,");
            sb.AppendLine("   dDiscountTotal,");
            sb.AppendLine("   dTaxableValue,");
            sb.AppendLine("   dTaxTotal,");
            sb.AppendLine("   dNetTotal,");
            sb.AppendLine("   vDescription,");
            sb.AppendLine("   iAgentID,");
            sb.AppendLine("   iLocationID,");
            // The ledger column name differs by document type, but its value is always bound to
            // @iTranLedgerID. No comma follows it, because the optional barcode column supplies
            // its own leading comma.
            sb.AppendFormat("   {0}", ndsp.DocItemsTableLedgerFieldName);
            // Only Purchase documents have an iBarcodeQty column. This line, the matching VALUES
            // line, the parameter declaration and the per-row assignment must all test the same
            // condition, or the INSERT will reference an undeclared parameter.
            sb.AppendLine((ndsp.docType == DocumentType.Purchase) ? ",\r\n   iBarcodeQty" : "");
            sb.AppendLine("   )");
            sb.AppendLine("VALUES (");
            sb.AppendLine("   @iDocNo,");
            sb.AppendLine("   @iSL,");
            sb.AppendLine("   @iItemCode,");
            sb.AppendLine("   @dMRP,");
            sb.AppendLine("   @dMainQty,");
            sb.AppendLine("   @iUnitCode,");
            sb.AppendLine("   @dAdjQty,");
            sb.AppendLine("   @iUnitCodeAdj,");
            sb.AppendLine("   @dMainQtyPU,");
            sb.AppendLine("   @dRate,");
            sb.AppendLine("   @dProductValue,");
            sb.AppendLine("   @dDiscountTotal,");
            sb.AppendLine("   @dTaxableValue,");
            sb.AppendLine("   @dTaxTotal,");
            sb.AppendLine("   @dNetTotal,");
            sb.AppendLine("   @vDescription,");
            sb.AppendLine("   @iAgentID,");
            sb.AppendLine("   @iLocationID,");
            sb.Append("   @iTranLedgerID");
            sb.AppendLine((ndsp.docType == DocumentType.Purchase) ? ",\r\n   @iBarcodeQty" : "");
            sb.AppendLine("   )");

            sCmd = sb.ToString();

            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sCmd;
            // The document number is the same for every line, so it gets its value here; the
            // parameters declared without a value are filled in per row.
            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = ndsp.iActualDocID;
            sqlTranEnabledCmd.Parameters.Add("@iSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@dMRP", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dMainQty", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@iUnitCode", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@dMainQtyPU", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dAdjQty", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@iUnitCodeAdj", SqlDbType.BigInt);
            if (ndsp.docType == DocumentType.Purchase)
            {
                sqlTranEnabledCmd.Parameters.Add("@iBarcodeQty", SqlDbType.Int);
            }
            sqlTranEnabledCmd.Parameters.Add("@dRate", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dProductValue", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dDiscountTotal", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dTaxableValue", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dTaxTotal", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dNetTotal", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);
            sqlTranEnabledCmd.Parameters.Add("@iAgentID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@iLocationID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@iTranLedgerID", SqlDbType.BigInt);

            foreach (ProductGridRowData row in ndsp.lstProductGridData)
            {
                sqlTranEnabledCmd.Parameters["@iSL"].Value = row.iSL;
                sqlTranEnabledCmd.Parameters["@iItemCode"].Value = row.iProductID;
                sqlTranEnabledCmd.Parameters["@dMRP"].Value = row.dMRP;
                sqlTranEnabledCmd.Parameters["@dMainQty"].Value = row.dMainQuantityValue;
                sqlTranEnabledCmd.Parameters["@iUnitCode"].Value = row.iMainUnitID;
                // Stores the line quantity in the base unit, rounded to 3 decimals. Example: 2.5
                // in a unit with a factor of 12 gives 30.
                sqlTranEnabledCmd.Parameters["@dMainQtyPU"].Value = Math.Round (row.dMainQuantityValue * row.dMainUnitConvFactor, 3);
                sqlTranEnabledCmd.Parameters["@dAdjQty"].Value = row.dAdjustmentValue;
                sqlTranEnabledCmd.Parameters["@iUnitCodeAdj"].Value = row.iAdjustmentUnitID;
                if (ndsp.docType == DocumentType.Purchase)
                {
                    sqlTranEnabledCmd.Parameters["@iBarcodeQty"].Value = row.iBarcodeQuantity;
                }
                sqlTranEnabledCmd.Parameters["@dRate"].Value = row.dRate;
                sqlTranEnabledCmd.Parameters["@dProductValue"].Value = row.dProductValue;
                sqlTranEnabledCmd.Parameters["@dDiscountTotal"].Value = row.dDiscount;
                sqlTranEnabledCmd.Parameters["@dTaxableValue"].Value = row.dTaxable;
                sqlTranEnabledCmd.Parameters["@dTaxTotal"].Value = row.dTax;
                sqlTranEnabledCmd.Parameters["@dNetTotal"].Value = row.dNet;
                sqlTranEnabledCmd.Parameters["@vDescription"].Value = row.sDescription;
                // An agent or location id of 0 is sent as DBNull.Value, so the column holds NULL
                // rather than 0.
                sqlTranEnabledCmd.Parameters["@iAgentID"].Value = MyCore.GetObjectIf(row.iAgentID == 0, DBNull.Value, row.iAgentID);
                sqlTranEnabledCmd.Parameters["@iLocationID"].Value = MyCore.GetObjectIf(row.iLocationID == 0, DBNull.Value, row.iLocationID);
                sqlTranEnabledCmd.Parameters["@iTranLedgerID"].Value = row.iLedgerID;

                sqlTranEnabledCmd.ExecuteNonQuery();
            }
            // Batch rows are handled only after all product lines of the document have been
            // inserted. Only lines that are batchable and carry a ProductBatchTransaction take
            // part.
            if (ndsp.bolBatchEnabledDoc)
            {
                foreach (ProductGridRowData row in ndsp.lstProductGridData)
                {
                    if (row.bolBatchableProduct && row.pbt != null)
                    {
                        AddProductBatchWithTransaction(sqlTranEnabledCmd,
                                                            ndsp.docType, ndsp.iActualDocID, ndsp.iShowDocID, ndsp.dteDocDate,
                                                            ndsp.StockIncreaseDecreaseFactor,
                                                            row,
                                                            ndsp.iMasterTxtCount, ndsp.iMasterNumCount, ndsp.iTranTxtCount, ndsp.iTranNumCount);
                    }
                }
                // The stored procedure is called with no arguments, so the INSERT parameters left
                // on the command are cleared first.
                sqlTranEnabledCmd.Parameters.Clear();
                sqlTranEnabledCmd.CommandText = "DeleteNoTransactionBatchMaster";
                sqlTranEnabledCmd.CommandType = CommandType.StoredProcedure;
                sqlTranEnabledCmd.ExecuteNonQuery();
                // CommandType is set back to Text because every later statement on this command is
                // plain SQL; if left as StoredProcedure, the next INSERT text would be sent as a
                // procedure name.
                sqlTranEnabledCmd.CommandType = CommandType.Text;
            }

            // Per-line discounts are linked to their product line by iItemSL (the line's iSL), and
            // numbered within that line by their own iSL.
            sb.Length = 0;
            sb.Append("INSERT INTO ");
            sb.AppendLine(ndsp.DocDiscountTableName);
            sb.AppendLine("(");
            sb.AppendLine("   iDocNo,");
            sb.AppendLine("   iItemSL,");
            sb.AppendLine("   iSL,");
            sb.AppendLine("   dPercent,");
            sb.AppendLine("   dAmount,");
            sb.AppendLine("   iLedgerID,");
            sb.AppendLine("   vBasedOn");
            sb.AppendLine("   )");
            sb.AppendLine("VALUES (");
            sb.AppendLine("   @iDocNo,");
            sb.AppendLine("   @iItemSL,");
            sb.AppendLine("   @iSL,");
            sb.AppendLine("   @dPercent,");
            sb.AppendLine("   @dAmount,");
            sb.AppendLine("   @iLedgerID,");
            sb.AppendLine("   @vBasedOn");
            sb.AppendLine("   )");

            sCmd = sb.ToString();

            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sCmd;
            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = ndsp.iActualDocID;
            sqlTranEnabledCmd.Parameters.Add("@iSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@iItemSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@dPercent", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@vBasedOn", SqlDbType.NVarChar, 20);

            double dRowSignFactor;
            LIDataCollection lidcDiscount;
            foreach (ProductGridRowData row in ndsp.lstProductGridData)
            {
                lidcDiscount = row.lidcDicount;

                if (lidcDiscount == null)
                {
                    // A row without a discount list has no discount rows to write; the later
                    // product rows are still handled.
                    continue;
                }

                // For exchange rows discount entry must be considered
                // negetively...
                dRowSignFactor = row.bolExchangeRow ? (-1) : 1;

                foreach (LIDataRow lirow in lidcDiscount.LIDataList)
                {
                    sqlTranEnabledCmd.Parameters["@iItemSL"].Value = row.iSL;
                    sqlTranEnabledCmd.Parameters["@iSL"].Value = lirow.SL;
                    sqlTranEnabledCmd.Parameters["@dPercent"].Value = lirow.Percent;
                    // The amount is rounded to 2 decimals before the sign is applied. Example:
                    // 15.456 on an exchange row is stored as -15.46.
                    sqlTranEnabledCmd.Parameters["@dAmount"].Value = Math.Round(lirow.Amount, 2) * dRowSignFactor;
                    // Here only a ledger id of exactly 0 becomes NULL, while the tax block below
                    // also maps negative ids to NULL.
                    sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = MyCore.GetObjectIf(
                                                                            (lirow.LedgerID == 0),
                                                                            DBNull.Value,
                                                                            lirow.LedgerID);
                    sqlTranEnabledCmd.Parameters["@vBasedOn"].Value = lirow.CalcBase;
                    sqlTranEnabledCmd.ExecuteNonQuery();
                }
            }

            // Tax entries use the same line and sequence keys as discounts, plus a tax type and
            // the document's inclusive-tax flag.
            sb.Length = 0;
            sb.Append("INSERT INTO ");
            sb.AppendLine(ndsp.DocTaxTableName);
            sb.AppendLine("(");
            sb.AppendLine("   iDocNo,");
            sb.AppendLine("   iItemSL,");
            sb.AppendLine("   iSL,");
            sb.AppendLine("   dPercent,");
            sb.AppendLine("   dAmount,");
            sb.AppendLine("   iTaxTypeID,");
            sb.AppendLine("   iLedgerID,");
            sb.AppendLine("   vBasedOn,");
            sb.AppendLine("   bolInclusiveTax");
            sb.AppendLine("   )");
            sb.AppendLine("VALUES (");
            sb.AppendLine("   @iDocNo,");
            sb.AppendLine("   @iItemSL,");
            sb.AppendLine("   @iSL,");
            sb.AppendLine("   @dPercent,");
            sb.AppendLine("   @dAmount,");
            sb.AppendLine("   @iTaxTypeID,");
            sb.AppendLine("   @iLedgerID,");
            sb.AppendLine("   @vBasedOn,");
            sb.AppendLine("   @bolInclusiveTax");
            sb.AppendLine("   )");

            sCmd = sb.ToString();

            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sCmd;
            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = ndsp.iActualDocID;
            sqlTranEnabledCmd.Parameters.Add("@iItemSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@iSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@dPercent", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@iTaxTypeID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@vBasedOn", SqlDbType.NVarChar, 20);
            sqlTranEnabledCmd.Parameters.Add("@bolInclusiveTax", SqlDbType.Bit);

            LIDataCollection lidcTax;
            foreach (ProductGridRowData row in ndsp.lstProductGridData)
            {
                lidcTax = row.lidcTax;

                if (lidcTax == null)
                {
                    // As with discounts, a row without a tax list is skipped and later rows still
                    // write their tax entries.
                    continue;
                }

                // For exchange rows tax entry must be considered
                // negetively...
                dRowSignFactor = row.bolExchangeRow ? (-1) : 1;

                foreach (LIDataRow lirow in lidcTax.LIDataList)
                {
                    sqlTranEnabledCmd.Parameters["@iItemSL"].Value = row.iSL;
                    sqlTranEnabledCmd.Parameters["@iSL"].Value = lirow.SL;
                    sqlTranEnabledCmd.Parameters["@dPercent"].Value = lirow.Percent;
                    sqlTranEnabledCmd.Parameters["@dAmount"].Value = Math.Round(lirow.Amount, 2) * dRowSignFactor;
                    // A tax type or ledger id of 0 or below is stored as NULL.
                    sqlTranEnabledCmd.Parameters["@iTaxTypeID"].Value = MyCore.GetObjectIf(
                                                                            lirow.TypeID <= 0,
                                                                            DBNull.Value,
                                                                            lirow.TypeID);
                    sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = MyCore.GetObjectIf(
                                                                            lirow.LedgerID <= 0,
                                                                            DBNull.Value,
                                                                            lirow.LedgerID);
                    sqlTranEnabledCmd.Parameters["@vBasedOn"].Value = lirow.CalcBase;
                    // The inclusive flag comes from the document, not the tax entry, so every tax
                    // row of one document gets the same value.
                    sqlTranEnabledCmd.Parameters["@bolInclusiveTax"].Value = ndsp.bolInclusiveTaxDocument;
                    sqlTranEnabledCmd.ExecuteNonQuery();
                }
            }

            // Document-level discount/tax lines are written only when the list has entries. Unlike
            // the per-line entries, their amounts are stored as given, with no rounding and no
            // exchange sign, and the direction is kept separately in cPlusMinus.
            if (ndsp.lstDiscTaxGridData.Count > 0)
            {
                sb.Length = 0;
                sb.Append("INSERT INTO ");
                sb.AppendLine(ndsp.DocDiscTaxTableName);
                sb.AppendLine("(");
                sb.AppendLine("   iDocNo,");
                sb.AppendLine("   iSL,");
                sb.AppendLine("   dPercent,");
                sb.AppendLine("   cPlusMinus,");
                sb.AppendLine("   dAmount,");
                sb.AppendLine("   iLedgerID,");
                sb.AppendLine("   vDescription");
                sb.AppendLine("   )");
                sb.AppendLine("VALUES (");
                sb.AppendLine("   @iDocNo,");
                sb.AppendLine("   @iSL,");
                sb.AppendLine("   @dPercent,");
                sb.AppendLine("   @cPlusMinus,");
                sb.AppendLine("   @dAmount,");
                sb.AppendLine("   @iLedgerID,");
                sb.AppendLine("   @vDescription");
                sb.AppendLine("   )");

                sCmd = sb.ToString();

                sqlTranEnabledCmd.Parameters.Clear();
                sqlTranEnabledCmd.CommandText = sCmd;
                sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = ndsp.iActualDocID;
                sqlTranEnabledCmd.Parameters.Add("@iSL", SqlDbType.Int);
                sqlTranEnabledCmd.Parameters.Add("@dPercent", SqlDbType.Float);
                sqlTranEnabledCmd.Parameters.Add("@cPlusMinus", SqlDbType.Char, 1);
                sqlTranEnabledCmd.Parameters.Add("@dAmount", SqlDbType.Float);
                sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
                sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);

                foreach (DiscTaxGridData row in ndsp.lstDiscTaxGridData)
                {
                    sqlTranEnabledCmd.Parameters["@iSL"].Value = row.SL;
                    sqlTranEnabledCmd.Parameters["@dPercent"].Value = row.Percent;
                    sqlTranEnabledCmd.Parameters["@cPlusMinus"].Value = row.PlusMinus;
                    sqlTranEnabledCmd.Parameters["@dAmount"].Value = row.Amount;
                    // As with tax entries, a ledger id of 0 or below is stored as NULL.
                    sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = MyCore.GetObjectIf(
                                                                            (row.LedgerID <= 0),
                                                                            DBNull.Value,
                                                                            row.LedgerID);
                    sqlTranEnabledCmd.Parameters["@vDescription"].Value = row.Description;
                    sqlTranEnabledCmd.ExecuteNonQuery();
                }
            }

            // Term lines are written only when the list has entries. Their ledger id is passed
            // straight through, so a 0 is stored as 0, not NULL.
            if (ndsp.lstTermGridData.Count > 0)
            {
                sb.Length = 0;
                sb.Append("INSERT INTO ");
                sb.AppendLine(ndsp.DocTermTableName);
                sb.AppendLine("(");
                sb.AppendLine("   iDocNo,");
                sb.AppendLine("   iSL,");
                sb.AppendLine("   dPercent,");
                sb.AppendLine("   dAmount,");
                sb.AppendLine("   iLedgerID,");
                sb.AppendLine("   vDescription");
                sb.AppendLine("   )");
                sb.AppendLine("VALUES (");
                sb.AppendLine("   @iDocNo,");
                sb.AppendLine("   @iSL,");
                sb.AppendLine("   @dPercent,");
                sb.AppendLine("   @dAmount,");
                sb.AppendLine("   @iLedgerID,");
                sb.AppendLine("   @vDescription");
                sb.AppendLine("   )");

                sCmd = sb.ToString();

                sqlTranEnabledCmd.Parameters.Clear();
                sqlTranEnabledCmd.CommandText = sCmd;
                sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = ndsp.iActualDocID;
                sqlTranEnabledCmd.Parameters.Add("@iSL", SqlDbType.Int);
                sqlTranEnabledCmd.Parameters.Add("@dPercent", SqlDbType.Float);
                sqlTranEnabledCmd.Parameters.Add("@dAmount", SqlDbType.Float);
                sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
                sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);

                foreach (TermGridData row in ndsp.lstTermGridData)
                {
                    sqlTranEnabledCmd.Parameters["@iSL"].Value = row.SL;
                    sqlTranEnabledCmd.Parameters["@dPercent"].Value = row.Percent;
                    sqlTranEnabledCmd.Parameters["@dAmount"].Value = row.Amount;
                    sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = row.LedgerID;
                    sqlTranEnabledCmd.Parameters["@vDescription"].Value = row.Description;
                    sqlTranEnabledCmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Returns true when the reference starts with "PO" or "SO", and false for null or empty
        /// text. The check is case-sensitive, so "po12" returns false.
        /// </summary>
        private static bool IsOrderRowID(string sReference)
        {
            if (String.IsNullOrEmpty(sReference))
            {
                return false;
            }
            return (sReference.StartsWith("PO") || (sReference.StartsWith("SO")));
        }
        /// <summary>
        /// Same test as IsOrderRowID, but for the "PC" and "SC" prefixes.
        /// </summary>
        private static bool IsChallanRowID(string sReference)
        {
            if (String.IsNullOrEmpty(sReference))
            {
                return false;
            }
            return (sReference.StartsWith("PC") || (sReference.StartsWith("SC")));
        }
        /// <summary>
        /// Writes the field id/value pairs of a document's additional data into the table chosen
        /// for the document type. When bolAddElseUpdate is false, all existing rows for the
        /// document are deleted first and the whole list is then re-inserted. A null or empty list
        /// returns before any SQL runs, so on update the stored values are left as they are.
        /// </summary>
        private static void AddUpdateAdditionalDocumentData(
                                                    SqlCommand sqlTranEnabledCmd, List<MyItem> lstAdditionalData,
                                                    DocumentType docType, long iActualDocID, bool bolAddElseUpdate)
        {
            // This 'if' block should not happen. Left for safety reasons
            if (lstAdditionalData == null || lstAdditionalData.Count == 0)
            {
                return;
            }

            string sTableName = GetTranDocumentAdditionalTableName(docType);

            sqlTranEnabledCmd.Parameters.Clear();
            // @iDocID is declared once and used by both the DELETE and the INSERT, which is why
            // the parameters are not cleared between the two statements.
            sqlTranEnabledCmd.Parameters.Add("@iDocID", SqlDbType.BigInt).Value = iActualDocID;

            // For Adding operation delete-insert may cause identification column
            // issues (decimal field issues), So adding follows pure insertion
            // operation.
            StringBuilder sb = new StringBuilder();

            if (!bolAddElseUpdate)
            {
                sb.Length = 0;
                sb.Append("DELETE FROM ");
                sb.AppendLine(sTableName);
                sb.AppendLine("WHERE iDocID = @iDocID");

                sqlTranEnabledCmd.CommandText = sb.ToString();
                sqlTranEnabledCmd.ExecuteNonQuery();
            }

            sb.Length = 0;
            sb.AppendFormat("INSERT INTO {0} (\r\n", sTableName);
            sb.AppendLine("   iDocID,");
            sb.AppendLine("   iFieldID,");
            sb.AppendLine("   vFieldValue");
            sb.AppendLine("   )");
            sb.AppendLine("VALUES (");
            sb.AppendLine("   @iDocID,");
            sb.AppendLine("   @iFieldID,");
            sb.AppendLine("   @vFieldValue");
            sb.AppendLine("   )");

            // sTableName is reused to hold the INSERT text; the table name has already been copied
            // into it.
            sTableName = sb.ToString();
            sqlTranEnabledCmd.CommandText = sTableName;

            sqlTranEnabledCmd.Parameters.Add("@iFieldID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@vFieldValue", SqlDbType.NVarChar, 255);

            // Each item becomes one row, with MyLong as the field id and MyString as the value;
            // @iDocID stays the same for every row.
            foreach (MyItem item in lstAdditionalData)
            {
                sqlTranEnabledCmd.Parameters["@iFieldID"].Value = item.MyLong;
                sqlTranEnabledCmd.Parameters["@vFieldValue"].Value = item.MyString;
                sqlTranEnabledCmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Writes one ItemTransaction row per distinct product and location among the stockable
        /// lines. The quantity is the sum of the main and adjustment quantities in the base unit,
        /// signed by the direction of stock flow. All rows share the date, document, reference and
        /// user values bound once before the loop.
        /// </summary>
        private static void AddItemTransactions(SqlCommand sqlTranEnabledCmd, TranDocData ndsp, string sFormattedDocNo, string sRefNo)
        {
            // Collect stat indiividually location-wise...
            string sKey;
            double dOrgQtyPU, dAdjQtyPU;
            Dictionary<string, double> dicLocationStat = new Dictionary<string, double>();
            foreach (ProductGridRowData row in ndsp.lstProductGridData)
            {
                if (row.bolStockableProduct) // Ensure the process for stockable product only
                {
                    // Both quantities are converted to the base unit before summing. Example: 2
                    // units with a factor of 12, plus an adjustment of 3 with a factor of 1, gives
                    // 24 + 3 = 27.
                    dOrgQtyPU = row.dMainQuantityValue * row.dMainUnitConvFactor;
                    dAdjQtyPU = row.dAdjustmentValue * row.dAdjustmentUnitConvFactor;

                    // The key joins the product and location ids with '¶'. Two lines for the same
                    // product at the same location are merged into one total, while the same
                    // product at two locations yields two rows.
                    sKey = row.iProductID.ToString() + "¶" + row.iLocationID.ToString();
                    if (dicLocationStat.ContainsKey(sKey))
                    {
                        dicLocationStat[sKey] += dOrgQtyPU + dAdjQtyPU;
                    }
                    else
                    {
                        dicLocationStat.Add(sKey, dOrgQtyPU + dAdjQtyPU);
                    }
                }
            }

            // If no line is stockable, nothing is written and the command is left as it was.
            if (dicLocationStat.Count == 0)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("INSERT INTO ItemTransaction");
            sb.AppendLine("(");
            sb.AppendLine(" iItemCode,");
            sb.AppendLine(" iLocationID,");
            sb.AppendLine(" dteTranDate,");
            sb.AppendLine(" vDescription,");
            sb.AppendLine(" dQtyPU,");
            sb.AppendLine(" vDocType,");
            sb.AppendLine(" iDocIDRef,");
            sb.AppendLine(" iShowDocID,");
            sb.AppendLine(" vDocNo,");
            sb.AppendLine(" vRefNo,");
            sb.AppendLine(" vUserID");
            sb.AppendLine(")");
            sb.AppendLine("VALUES");
            sb.AppendLine("(");
            sb.AppendLine(" @iItemCode,");
            sb.AppendLine(" @iLocationID,");
            sb.AppendLine(" @dteTranDate,");
            sb.AppendLine(" @vDescription,");
            sb.AppendLine(" @dQtyPU,");
            sb.AppendLine(" @vDocType,");
            sb.AppendLine(" @iDocIDRef,");
            sb.AppendLine(" @iShowDocID,");
            sb.AppendLine(" @vDocNo,");
            sb.AppendLine(" @vRefNo,");
            sb.AppendLine(" @vUserID");
            sb.AppendLine(");");

            sKey = sb.ToString();
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sKey;

            // The transaction date is derived from the document date and is shared by every row
            // written below.
            sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime (ndsp.dteDocDate);
            sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 50).Value = "";
            sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = ndsp.docType.ToString();
            sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = ndsp.iActualDocID;
            sqlTranEnabledCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = ndsp.iShowDocID;
            sqlTranEnabledCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sFormattedDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
            // A user id of "Administrator" is stored as NULL; any other user id is stored as is.
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(ndsp.UserID != "Administrator", ndsp.UserID, DBNull.Value);

            sqlTranEnabledCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@iLocationID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@dQtyPU", SqlDbType.Float);

            // Purchases and sale returns add to stock; sales and purchase returns take from it.
            int iStockFlowFactor = 1; // + for non-sales types...
            
            // for sales types stock will reduce...
            if (ndsp.docType == DocumentType.Sale || ndsp.docType == DocumentType.PurchaseReturn)
            {
                iStockFlowFactor = -1;
            }

            char[] chSplit = new char[] { '¶' };
            string[] seperator;
            foreach (string key in dicLocationStat.Keys)
            {
                // The array will have exactly *TWO* elements for sure...
                // ProductID and LocationID
                seperator = key.Split(chSplit, StringSplitOptions.RemoveEmptyEntries);

                // A location of "0" (no location) is stored as NULL, matching how AddRowLevelData
                // stores a zero location.
                sqlTranEnabledCmd.Parameters["@iLocationID"].Value = MyCore.GetObjectIf(seperator[1] == "0", DBNull.Value, seperator[1]);
                sqlTranEnabledCmd.Parameters["@iItemCode"].Value = seperator[0];
                // Sale and PurchaseReturn entries are stored as negative quantities so that summing
                // ItemTransaction gives the stock on hand; e.g. a sale of 27 is stored as -27.
                sqlTranEnabledCmd.Parameters["@dQtyPU"].Value = Math.Round(dicLocationStat[key] * iStockFlowFactor, 5);
                sqlTranEnabledCmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Walks every product line's batch rows and sets BatchID back to 0 on each row flagged
        /// IsUncommitedSavedBatchRow. The in-memory rows then no longer carry the ids they were
        /// given. Only objects are changed; no SQL is run. Lines without a ProductBatchTransaction
        /// are skipped.
        /// </summary>
        private static void RollbackProductBatchTranChanges(List<ProductGridRowData> lstProductGridData)
        {
            ProductBatchTransaction pbt;
            BatchRow br;
            List<BatchRow> lstBatchRow;
            int i;
            foreach (ProductGridRowData row in lstProductGridData)
            {
                pbt = row.pbt;
                if (pbt != null)
                {
                    lstBatchRow = pbt.BatchRows;
                    for (i = 0; i < lstBatchRow.Count; i++)
                    {
                        br = lstBatchRow[i];
                        if (br.IsUncommitedSavedBatchRow)
                        {
                            br.BatchID = 0;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Deletes a document's discount, tax, discount/tax, term and item rows, in that order.
        /// Table names are built from the enum name plus a fixed suffix, while AddRowLevelData
        /// takes its table names from TranDocData properties. The document number is a long
        /// formatted into the text, and the command's current parameters are not cleared here.
        /// </summary>
        private static void DeleteRowLevelData(SqlCommand sqlTranEnabledCmd, long iDocNo, DocumentType docType)
        {
            string sCmd = "DELETE FROM " + docType.ToString() + "Discounts WHERE iDocNo = " + iDocNo.ToString();
            sqlTranEnabledCmd.CommandText = sCmd;
            sqlTranEnabledCmd.ExecuteNonQuery();

            sCmd = "DELETE FROM " + docType.ToString() + "Taxes WHERE iDocNo = " + iDocNo.ToString();
            sqlTranEnabledCmd.CommandText = sCmd;
            sqlTranEnabledCmd.ExecuteNonQuery();

            sCmd = "DELETE FROM " + docType.ToString() + "DiscountTax WHERE iDocNo = " + iDocNo.ToString();
            sqlTranEnabledCmd.CommandText = sCmd;
            sqlTranEnabledCmd.ExecuteNonQuery();

            sCmd = "DELETE FROM " + docType.ToString() + "Terms WHERE iDocNo = " + iDocNo.ToString();
            sqlTranEnabledCmd.CommandText = sCmd;
            sqlTranEnabledCmd.ExecuteNonQuery();

            sCmd = "DELETE FROM " + docType.ToString() + "Items WHERE iDocNo = " + iDocNo.ToString();
            sqlTranEnabledCmd.CommandText = sCmd;
            sqlTranEnabledCmd.ExecuteNonQuery();
        }
    }
}
