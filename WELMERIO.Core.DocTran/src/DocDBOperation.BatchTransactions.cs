/*
 * Turns a transaction document's in-memory rows into per-ledger totals and into database rows for
 * item batches and purchase/sale order lines. InitLedgerBalancesToPost sums product, discount, tax
 * and term amounts per ledger, and InitDiscountMasterIfAvailable copies discount rows from a table
 * into a discount collection. AddNewBatchMasterRecord finds or creates an ItemsBatch master row
 * and returns its ID, while AddItemBatchTransaction records movements only for batch rows that
 * already carry a nonzero BatchID. Each of the three database methods clears and reuses the
 * parameters and command text of the SqlCommand passed in. All their statements therefore share
 * that command's connection and transaction, and whatever the command held before is lost.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Linq;

using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;

namespace WELMERIO.Core.DocTran
{
    public partial class DocDBOperation
    {
        /// <summary>
        /// Builds four running-total maps from the document's product, discount/tax and term grids,
        /// adding amounts whenever a ledger key repeats. Main and tax maps are keyed by ledger ID.
        /// Discount entries are keyed by a "discountLedger#productLedger" string, so the same
        /// discount ledger stays separate per product ledger. The out parameters are always
        /// replaced with new dictionaries, even when every grid is empty.
        /// </summary>
        private static void InitLedgerBalancesToPost(out Dictionary<long, double> dicMainLedgers,
            out Dictionary<string, double> dicDiscountLedgers, out Dictionary<long, double> dicTaxLedgers,
            out Dictionary<long, double> dicTermLedgers, TranDocData ndsp)
        {
            dicMainLedgers = new Dictionary<long, double>();
            dicDiscountLedgers = new Dictionary<string, double>();
            dicTaxLedgers = new Dictionary<long, double>();
            dicTermLedgers = new Dictionary<long, double>();

            string sMergedDisLedgerIDs;
            double dExchRowFactor, dProdValue, dTotRowDisc;
            LIDataCollection lidcDisc;
            long iLedgerID;

            foreach (ProductGridRowData pgrd in ndsp.lstProductGridData)
            {
                lidcDisc = pgrd.lidcDicount;
                dTotRowDisc = 0;
                // Exchange rows flip the sign of every discount amount on that row. The row's
                // product value itself is used as stored.
                dExchRowFactor = (pgrd.bolExchangeRow ? -1 : 1);

                if (lidcDisc != null)
                {
                    foreach (LIDataRow ldr in lidcDisc.LIDataList)
                    {
                        iLedgerID = ldr.LedgerID;
                        // Example: a discount on ledger 12 applied to a row posted to product
                        // ledger 5 is accumulated under the key "12#5".
                        sMergedDisLedgerIDs = iLedgerID.ToString() + "#" + pgrd.iLedgerID.ToString();
                        // Discounts with no ledger (ID 0) get no entry of their own. They are
                        // summed into dTotRowDisc and taken off this row's product value instead.
                        if (ldr.LedgerID == 0)
                            dTotRowDisc += ldr.Amount * dExchRowFactor;
                        else if (dicDiscountLedgers.ContainsKey(sMergedDisLedgerIDs))
                            dicDiscountLedgers[sMergedDisLedgerIDs] += ldr.Amount * dExchRowFactor;
                        else
                            dicDiscountLedgers.Add(sMergedDisLedgerIDs, ldr.Amount * dExchRowFactor);
                    }
                }

                // Example: product value 100 with an unledgered discount of 10 gives 90 on a
                // normal row. On an exchange row dTotRowDisc is -10, which gives 110. Rounding to
                // 2 places happens before any tax is taken off.
                dProdValue = Math.Round(pgrd.dProductValue - dTotRowDisc, 2);
                // In tax-inclusive documents the row value already contains its tax, so the tax is
                // removed here. That amount is posted instead through the tax ledgers gathered
                // below.
                if (ndsp.bolInclusiveTaxDocument)
                    dProdValue -= pgrd.dTax;
                if (dicMainLedgers.ContainsKey(pgrd.iLedgerID))
                    dicMainLedgers[pgrd.iLedgerID] = dicMainLedgers[pgrd.iLedgerID] + dProdValue;
                else
                    dicMainLedgers.Add(pgrd.iLedgerID, dProdValue);
            }

            foreach (DiscTaxGridData dtgd in ndsp.lstDiscTaxGridData)
            {
                // Only lines with a real ledger and a '+' sign are collected as tax ledgers. Lines
                // with other signs or ledger 0 are ignored here.
                if (dtgd.LedgerID > 0 && dtgd.PlusMinus == '+')
                {
                    if (dicTaxLedgers.ContainsKey(dtgd.LedgerID))
                        dicTaxLedgers[dtgd.LedgerID] = dicTaxLedgers[dtgd.LedgerID] + dtgd.Amount;
                    else
                        dicTaxLedgers.Add(dtgd.LedgerID, dtgd.Amount);
                }
            }

            // Terms are summed with no filter, so a term with ledger ID 0 still gets an entry
            // under key 0.
            foreach (TermGridData tgd in ndsp.lstTermGridData)
            {
                if (dicTermLedgers.ContainsKey(tgd.LedgerID))
                    dicTermLedgers[tgd.LedgerID] = dicTermLedgers[tgd.LedgerID] + tgd.Amount;
                else
                    dicTermLedgers.Add(tgd.LedgerID, tgd.Amount);
            }
        }





        /// <summary>
        /// return the batch id found or newly inserted
        /// </summary>
        private static long AddNewBatchMasterRecord(SqlCommand sqlTranEnabledCmd, BatchRow batchRow,
            bool bolBatchInPrimaryUnit, long iItemCode, double dItemUnitConvFactor, int iMasterTxtCount, int iMasterNumCount)
        {
            // The shared command is cleared because the text and number parameters are added
            // inside the loops below while the SQL text is still being built. CommandText is
            // assigned only after the whole batch string is complete.
            sqlTranEnabledCmd.Parameters.Clear();

            string sqlInsert;

            StringBuilder sbl = new StringBuilder();
            // If the subquery finds no row, SET leaves the variable NULL, which selects the insert
            // branch further down. The match is by item, batch name, date and every configured
            // master text and number column.
            sbl.AppendLine("SET @iFoundBatchID = (");
            sbl.AppendLine("      SELECT TOP 1 iBatchID");
            sbl.AppendLine("      FROM ItemsBatch");
            sbl.AppendLine("      WHERE iItemCode = @iItemCode");
            sbl.AppendLine("         AND vBatchName = @vBatchName");
            // ISNULL on both sides lets a batch with no date match a request with no date. A plain
            // "=" comparison is never true when either side is NULL.
            sbl.AppendLine("         AND ISNULL(dteDate, '') = ISNULL(@dteDate, '')");

            // AdditionalMasterTexts and AdditionalMasterNums must hold at least iMasterTxtCount
            // and iMasterNumCount entries. Element i-1 feeds parameter @vText{i} / @dNum{i}.
            for (int i = 1; i <= iMasterTxtCount; i++)
            {
                sbl.AppendFormat("         AND vText{0} = @vText{0}\r\n", i);
                sqlTranEnabledCmd.Parameters.Add("@vText" + i.ToString(), SqlDbType.NVarChar, 255).Value = batchRow.AdditionalMasterTexts[i - 1];
            }

            for (int i = 1; i <= iMasterNumCount; i++)
            {
                sbl.AppendFormat("         AND dNum{0} = @dNum{0}\r\n", i);
                sqlTranEnabledCmd.Parameters.Add("@dNum" + i.ToString(), SqlDbType.Float).Value = batchRow.AdditionalMasterNums[i - 1];
            }

            sbl.AppendLine("      )");
            sbl.AppendLine("");
            // The batch returns one result set with one column either way. It is named FoundBatch
            // for an existing row and NewBatch for an inserted one, and the code after Fill relies
            // on this name to tell the two cases apart.
            sbl.AppendLine("IF @iFoundBatchID IS NOT NULL");
            sbl.AppendLine("   SELECT @iFoundBatchID AS FoundBatch");
            sbl.AppendLine("ELSE");
            sbl.AppendLine("BEGIN");
            sbl.AppendLine("   INSERT INTO ItemsBatch (");
            sbl.AppendLine("      iItemCode,");
            sbl.AppendLine("      vBatchName,");
            sbl.AppendLine("      vBarcode,");
            sbl.AppendLine("      dteDate,");
            sbl.AppendLine("      dPurRatePU,");
            sbl.AppendLine("      dPurRateSU,");
            sbl.AppendLine("      dSalRatePU,");
            sbl.AppendLine("      dSalRateSU,");
            sbl.Append("      dMRP");

            for (int i = 1; i <= iMasterTxtCount; i++)
            {
                sbl.AppendFormat(",\r\n      vText{0}", i);
            }

            for (int i = 1; i <= iMasterNumCount; i++)
            {
                sbl.AppendFormat(",\r\n      dNum{0}", i);
            }

            sbl.AppendLine("\r\n      )");
            sbl.AppendLine("   VALUES (");
            sbl.AppendLine("      @iItemCode,");
            sbl.AppendLine("      @vBatchName,");
            sbl.AppendLine("      @vBarcode,");
            sbl.AppendLine("      @dteDate,");
            sbl.AppendLine("      @dPurRatePU,");
            sbl.AppendLine("      @dPurRateSU,");
            sbl.AppendLine("      @dSalRatePU,");
            sbl.AppendLine("      @dSalRateSU,");
            sbl.Append("      @dMRP");

            for (int i = 1; i <= iMasterTxtCount; i++)
            {
                sbl.AppendFormat(",\r\n      @vText{0}", i);
            }

            for (int i = 1; i <= iMasterNumCount; i++)
            {
                sbl.AppendFormat(",\r\n      @dNum{0}", i);
            }

            sbl.AppendLine("\r\n      );");
            sbl.AppendLine("");
            sbl.AppendLine("   SELECT SCOPE_IDENTITY() AS NewBatch");
            sbl.AppendLine("END");
            sqlInsert = sbl.ToString();


            sqlTranEnabledCmd.CommandText = sqlInsert;
            // The value 0 is only an initial value. The SQL's SET statement overwrites
            // @iFoundBatchID before it is read.
            sqlTranEnabledCmd.Parameters.Add("@iFoundBatchID", SqlDbType.BigInt).Value = 0;
            sqlTranEnabledCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iItemCode;
            sqlTranEnabledCmd.Parameters.Add("@vBatchName", SqlDbType.NVarChar, 100).Value = batchRow.BatchName;

            // An 8-digit random barcode fills vBarcode at insert time. When a new row is created,
            // it is replaced below by a barcode built from the new batch ID.
            string sBarcode = RUtility.GetRandomNumberString(8);
            sqlTranEnabledCmd.Parameters.Add("@vBarcode", SqlDbType.NVarChar, 30).Value = sBarcode;

            // The company setting decides whether BatchDate is parsed as a month/year value or as
            // a full date with the time set to zero. Either helper may yield DBNull for the
            // column.
            if (CachedCompanySetting.Default.BatchDateFormatMMYY)
                sqlTranEnabledCmd.Parameters.Add("@dteDate", SqlDbType.SmallDateTime).Value = RUtility.GetDBNullOrDateFromMMYYDate(batchRow.BatchDate);
            else
                sqlTranEnabledCmd.Parameters.Add("@dteDate", SqlDbType.SmallDateTime).Value = RUtility.GetDBNullOrDateTime(batchRow.BatchDate, TimeUpdate.UpdateToZero);

            // The given rates are in the primary unit when bolBatchInPrimaryUnit is true.
            // Otherwise they are in the secondary unit, and the other unit's rate is derived from
            // them. Example: with conversion factor 12, a primary purchase rate of 10 stores 120
            // as the secondary rate. A secondary rate of 120 stores 10 as the primary rate.
            // Derived values are rounded to 2 places.
            if (bolBatchInPrimaryUnit)
            {
                sqlTranEnabledCmd.Parameters.Add("@dPurRatePU", SqlDbType.Float).Value = batchRow.PurchaseRate;
                sqlTranEnabledCmd.Parameters.Add("@dPurRateSU", SqlDbType.Float).Value = Math.Round(batchRow.PurchaseRate * dItemUnitConvFactor, 2);
                sqlTranEnabledCmd.Parameters.Add("@dSalRatePU", SqlDbType.Float).Value = batchRow.SaleRate;
                sqlTranEnabledCmd.Parameters.Add("@dSalRateSU", SqlDbType.Float).Value = Math.Round(batchRow.SaleRate * dItemUnitConvFactor, 2);
            }
            else
            {
                sqlTranEnabledCmd.Parameters.Add("@dPurRatePU", SqlDbType.Float).Value = Math.Round(batchRow.PurchaseRate / dItemUnitConvFactor, 2);
                sqlTranEnabledCmd.Parameters.Add("@dPurRateSU", SqlDbType.Float).Value = batchRow.PurchaseRate;
                sqlTranEnabledCmd.Parameters.Add("@dSalRatePU", SqlDbType.Float).Value = Math.Round(batchRow.SaleRate / dItemUnitConvFactor, 2);
                sqlTranEnabledCmd.Parameters.Add("@dSalRateSU", SqlDbType.Float).Value = batchRow.SaleRate;
            }

            sqlTranEnabledCmd.Parameters.Add("@dMRP", SqlDbType.Float).Value = batchRow.MRP;


            long iNewlyAddedBatchID = 0;

            bool alreadyExisted = false;

            // SqlDataAdapter.Fill runs the command and loads whichever single-row result set the
            // IF/ELSE branch produced.
            DataTable tbl = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(sqlTranEnabledCmd);
            da.Fill(tbl);

            if (tbl.Rows.Count > 0)
            {
                iNewlyAddedBatchID = Convert.ToInt64(tbl.Rows[0][0]);
                // A DataColumn's Caption defaults to its column name. A column named NewBatch
                // therefore marks a freshly inserted row, and FoundBatch marks an existing one.
                alreadyExisted = (tbl.Columns[0].Caption == "NewBatch") ? false : true;
            }

            // An empty result, or an ID of zero or less, stops the whole operation with an
            // exception instead of returning an unusable batch ID.
            if (iNewlyAddedBatchID <= 0)
                throw new Exception("Could not find last inserted Batch ID");

            // Only a newly inserted batch gets its barcode rewritten. An existing batch keeps its
            // current barcode. The parameters are cleared again because the update needs only two
            // of them.
            if (!alreadyExisted)
            {
                string sRandomBarcode = DocTranUtil.GetRandomBarcode(CachedCompanySetting.Default.MinimumBarcodeLength,
                    CachedCompanySetting.Default.BarcodePatternType, iNewlyAddedBatchID);
                sqlTranEnabledCmd.Parameters.Clear();
                sqlTranEnabledCmd.CommandText =
                    "UPDATE ItemsBatch SET vBarcode = @vBarcode WHERE iBatchID = @iBatchID";
                sqlTranEnabledCmd.Parameters.Add("@vBarcode", SqlDbType.NVarChar).Value = sRandomBarcode;
                sqlTranEnabledCmd.Parameters.Add("@iBatchID", SqlDbType.BigInt).Value = iNewlyAddedBatchID;
                sqlTranEnabledCmd.ExecuteNonQuery();
            }
            return iNewlyAddedBatchID;
        }

        private static void AddItemBatchTransaction(SqlCommand sqlTranEnabledCmd, ProductBatchTransaction pbt,
            DocumentType docType, long iDocNo, long iShowDocNo,
            object oLocationID, int iRowSL, DateTime dteDocDate, long iMainUnitID, long iAdjUnitID,
            double dConvFacMain, double dConvFacAdj, double dblItemUnitConvFactor, int iStockIncreaseDecreaseFactor,
            int iTranTxtCount, int iTranNumCount, double dExchangeFactor)
        {
            bool bolPurchaseRateSpecified;
            // Purchase, production, stock transfer and stock adjustment documents carry their batch
            // rate in PurchaseRate and sales type documents in SaleRate; any other document type is
            // refused before anything is written.
            switch (docType)
            {
                case DocumentType.Purchase:
                case DocumentType.PurchaseReturn:
                case DocumentType.OrderReceive:
                case DocumentType.OrderProcess:
                case DocumentType.InterStockTransfer:
                case DocumentType.StockAdjustment:
                    bolPurchaseRateSpecified = true;
                    break;
                case DocumentType.Sale:
                case DocumentType.SaleReturn:
                    bolPurchaseRateSpecified = false;
                    break;
                default:
                    throw new Exception("Document type " + docType.ToString() + " is not supported in item batch transaction");
            }

            string sqlInsert;
            int iBatchRowCount;

            // The shared command is cleared and given a fresh INSERT. Callers must not expect
            // earlier parameters to survive this call.
            sqlTranEnabledCmd.Parameters.Clear();

            StringBuilder sbl = new StringBuilder();
            sbl.AppendLine("INSERT INTO ItemBatchTransaction ");
            sbl.AppendLine("( ");
            sbl.AppendLine("   iSL, ");
            sbl.AppendLine("   iBatchID, ");
            sbl.AppendLine("   iDocRowSL, ");
            sbl.AppendLine("   dteTranDate, ");
            sbl.AppendLine("   dMainQty, ");
            sbl.AppendLine("   iMainUnitCode, ");
            sbl.AppendLine("   dAdjQty, ");
            sbl.AppendLine("   iAdjUnitCode, ");
            sbl.AppendLine("   dTotalQtyPU, ");
            sbl.AppendLine("   dThirdQty, ");
            sbl.AppendLine("   dRatePU, ");
            sbl.AppendLine("   dRateSU, ");
            sbl.AppendLine("   dAmount, ");
            sbl.AppendLine("   vDocType, ");
            sbl.AppendLine("   iDocIDRef, ");
            sbl.AppendLine("   iShowDocID, ");
            sbl.Append("   iLocationID");

            // Extra transaction text and number columns are appended in pairs with their @vText{i}
            // / @dNum{i} placeholders. Their counts must match the columns that exist in
            // ItemBatchTransaction.
            for (int i = 1; i <= iTranTxtCount; i++)
            {
                sbl.AppendFormat(",\r\n   vText{0}", i);
            }
            for (int i = 1; i <= iTranNumCount; i++)
            {
                sbl.AppendFormat(",\r\n   dNum{0}", i);
            }

            sbl.AppendLine("\r\n) ");
            sbl.AppendLine("VALUES ");
            sbl.AppendLine("(  ");
            sbl.AppendLine("   @iSL, ");
            sbl.AppendLine("   @iBatchID, ");
            sbl.AppendLine("   @iDocRowSL, ");
            sbl.AppendLine("   @dteTranDate, ");
            sbl.AppendLine("   @dMainQty, ");
            sbl.AppendLine("   @iMainUnitCode, ");
            sbl.AppendLine("   @dAdjQty, ");
            sbl.AppendLine("   @iAdjUnitCode, ");
            sbl.AppendLine("   @dTotalQtyPU, ");
            sbl.AppendLine("   @dThirdQty, ");
            sbl.AppendLine("   @dRatePU, ");
            sbl.AppendLine("   @dRateSU, ");
            sbl.AppendLine("   @dAmount, ");
            sbl.AppendLine("   @vDocType, ");
            sbl.AppendLine("   @iDocIDRef, ");
            sbl.AppendLine("   @iShowDocID, ");
            sbl.Append("   @iLocationID");

            for (int i = 1; i <= iTranTxtCount; i++)
            {
                sbl.AppendFormat(",\r\n   @vText{0}", i);
            }
            for (int i = 1; i <= iTranNumCount; i++)
            {
                sbl.AppendFormat(",\r\n   @dNum{0}", i);
            }

            sbl.AppendLine("\r\n) ");

            sqlInsert = sbl.ToString();

            sqlTranEnabledCmd.CommandText = sqlInsert;
            iBatchRowCount = pbt.BatchRows.Count;

            // These parameters are declared once without values and are filled in for each batch
            // row inside the loop. The parameters that follow get values that stay the same for
            // the whole document.
            sqlTranEnabledCmd.Parameters.Add("@iSL", System.Data.SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@iBatchID", System.Data.SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@dMainQty", System.Data.SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dAdjQty", System.Data.SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dTotalQtyPU", System.Data.SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dThirdQty", System.Data.SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dRatePU", System.Data.SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dRateSU", System.Data.SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dAmount", System.Data.SqlDbType.Float);

            // Row number, date, units, document type and number, and location are the same for
            // every batch row written by this call. The date comes from the document date through
            // RUtility.GetUpdatedCurrentTime.
            sqlTranEnabledCmd.Parameters.Add("@iDocRowSL", System.Data.SqlDbType.Int).Value = iRowSL;
            sqlTranEnabledCmd.Parameters.Add("@dteTranDate", System.Data.SqlDbType.SmallDateTime).Value =
                RUtility.GetUpdatedCurrentTime(dteDocDate);
            sqlTranEnabledCmd.Parameters.Add("@iMainUnitCode", System.Data.SqlDbType.BigInt).Value = iMainUnitID;
            sqlTranEnabledCmd.Parameters.Add("@iAdjUnitCode", System.Data.SqlDbType.BigInt).Value = iAdjUnitID;
            sqlTranEnabledCmd.Parameters.Add("@vDocType", System.Data.SqlDbType.NVarChar, 50).Value = docType.ToString();
            sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", System.Data.SqlDbType.BigInt).Value = iDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iShowDocID", System.Data.SqlDbType.BigInt).Value = iShowDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iLocationID", System.Data.SqlDbType.BigInt).Value = oLocationID;

            for (int i = 1; i <= iTranTxtCount; i++)
            {
                sqlTranEnabledCmd.Parameters.Add(string.Format("@vText{0}", i), System.Data.SqlDbType.NVarChar, 255);
            }

            for (int i = 1; i <= iTranNumCount; i++)
            {
                sqlTranEnabledCmd.Parameters.Add(string.Format("@dNum{0}", i), System.Data.SqlDbType.Float);
            }

            BatchRow batchRow;
            double dTotalQty;

            for (int i = 0; i < iBatchRowCount; i++)
            {
                batchRow = pbt.BatchRows[i];
                // Batch rows without a batch ID or with zero quantity are skipped, so they leave
                // no transaction row. Their SL values are still left out of the sequence written.
                if (batchRow.BatchID == 0 || batchRow.TranQuantityTotal == 0) {
                    continue;
                }
                sqlTranEnabledCmd.Parameters["@iSL"].Value = batchRow.SL;
                sqlTranEnabledCmd.Parameters["@iBatchID"].Value = batchRow.BatchID;
                // The main and adjustment quantities take only the exchange sign. The total and
                // third quantities below also take the stock increase/decrease factor.
                sqlTranEnabledCmd.Parameters["@dMainQty"].Value = batchRow.TranQuantityTotal * dExchangeFactor;
                sqlTranEnabledCmd.Parameters["@dAdjQty"].Value = batchRow.AdjQuantity * dExchangeFactor;
                // Adds up the total quantity in primary units. Example: main quantity 2 at
                // conversion 12 plus adjustment 3 at conversion 1, with stock factor -1 and
                // exchange factor 1, gives (24 + 3) × -1 = -27.
                dTotalQty = (batchRow.TranQuantityTotal * dConvFacMain + batchRow.AdjQuantity * dConvFacAdj) * iStockIncreaseDecreaseFactor * dExchangeFactor;
                sqlTranEnabledCmd.Parameters["@dTotalQtyPU"].Value = dTotalQty;
                sqlTranEnabledCmd.Parameters["@dThirdQty"].Value = batchRow.ThirdQuantity * iStockIncreaseDecreaseFactor * dExchangeFactor;

                // The outer else below pairs with bolPurchaseRateSpecified and the inner ones with
                // dConvFacMain, so any added braces must keep this pairing. A main conversion
                // factor of 1 means the rate is per primary unit. Otherwise it is per secondary
                // unit. Example: factor 12 and a rate of 120 store 10 per primary unit.
                if (bolPurchaseRateSpecified)
                    if (dConvFacMain == 1)
                    {
                        sqlTranEnabledCmd.Parameters["@dRatePU"].Value = batchRow.PurchaseRate;
                        sqlTranEnabledCmd.Parameters["@dRateSU"].Value = Math.Round(batchRow.PurchaseRate * dblItemUnitConvFactor, 2);
                    }
                    else
                    {
                        sqlTranEnabledCmd.Parameters["@dRatePU"].Value = Math.Round(batchRow.PurchaseRate / dblItemUnitConvFactor, 2);
                        sqlTranEnabledCmd.Parameters["@dRateSU"].Value = batchRow.PurchaseRate;
                    }
                else
                    if (dConvFacMain == 1)
                    {
                        sqlTranEnabledCmd.Parameters["@dRatePU"].Value = batchRow.SaleRate;
                        sqlTranEnabledCmd.Parameters["@dRateSU"].Value = Math.Round(batchRow.SaleRate * dblItemUnitConvFactor, 2);
                    }
                    else
                    {
                        sqlTranEnabledCmd.Parameters["@dRatePU"].Value = Math.Round(batchRow.SaleRate / dblItemUnitConvFactor, 2);
                        sqlTranEnabledCmd.Parameters["@dRateSU"].Value = batchRow.SaleRate;
                    }

                // The amount takes the exchange sign but not the stock factor, matching dMainQty
                // rather than dTotalQtyPU.
                sqlTranEnabledCmd.Parameters["@dAmount"].Value = batchRow.Amount * dExchangeFactor;

                // Each batch row must carry at least iTranTxtCount texts and iTranNumCount
                // numbers, because element j-1 fills @vText{j} / @dNum{j}.
                for (int j = 1; j <= iTranTxtCount; j++)
                {
                    sqlTranEnabledCmd.Parameters["@vText" + j.ToString()].Value = batchRow.AdditionalTranTexts[j - 1];
                }
                for (int j = 1; j <= iTranNumCount; j++)
                {
                    sqlTranEnabledCmd.Parameters["@dNum" + j.ToString()].Value = batchRow.AdditionalTranNums[j - 1];
                }

                // One INSERT runs per qualifying batch row, reusing the same command text and
                // parameter objects with the new values.
                sqlTranEnabledCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Copies the non-zero discount rows of dtDiscountData into liDC and sets its plan name. It
        /// returns false, leaving liDC untouched, only when the table is null or has no rows. The
        /// columns dPercent, dAmount, iDiscountLedgerID and vBasedOn must exist, and a DBNull value
        /// in them makes the Convert calls throw.
        /// </summary>
        private static bool InitDiscountMasterIfAvailable(DataTable dtDiscountData, LIDataCollection liDC, string sPlanName)
        {
            if (dtDiscountData == null || dtDiscountData.Rows.Count == 0)
                return false;

            double dPerc, dAmt;
            for (int i = 0; i < dtDiscountData.Rows.Count; i++)
            {
                dPerc = Convert.ToDouble(dtDiscountData.Rows[i]["dPercent"]);
                dAmt = Convert.ToDouble(dtDiscountData.Rows[i]["dAmount"]);
                // A row is dropped only when its percent and its amount are both zero.
                if (!(dPerc == 0 && dAmt == 0))
                {
                    // The serial number is the row's position in the table, so skipped rows leave
                    // gaps. Example: rows (0, 0) and (5, 0) produce one entry with serial 2.
                    // vBasedOn is trimmed before it is stored.
                    LIDataRow ldrCopy = new LIDataRow(i + 1, dPerc, dAmt,
                        Convert.ToInt64(dtDiscountData.Rows[i]["iDiscountLedgerID"]),
                        dtDiscountData.Rows[i]["vBasedOn"].ToString().Trim());
                    liDC.LIDataList.Add(ldrCopy);
                }
            }
            // The plan name is set, and true is returned, even when every row was zero and nothing
            // was added.
            liDC.PlanName = sPlanName;
            return true;
        }

        /// <summary>
        /// Saves the order's item rows into the table named by DocItemsTableName and their batch
        /// quantities into DocTableName + "Batch". Items with no row ID are inserted with a newly
        /// generated one. Items that have one are updated in place. When an existing document is
        /// updated, all of its batch rows are deleted first and then rewritten from the current
        /// grid.
        /// </summary>
        private static void AddUpdatePurcSaleOrderRowLevelData(SqlCommand sqlTranEnabledCmd, PurchaseSaleOrderTranDocData ndsp)
        {
            StringBuilder sbuilder = new StringBuilder();
            // The table name is formatted into the SQL text because it differs per document type.
            // Column values go through parameters. New rows start with dMainQtyPUUsed at 0.
            sbuilder.AppendFormat("INSERT INTO {0} (\r\n", ndsp.DocItemsTableName);
            sbuilder.AppendLine("   vOrderRowID,");
            sbuilder.AppendLine("   iDocNo,");
            sbuilder.AppendLine("   iSL,");
            sbuilder.AppendLine("   iItemCode,");
            sbuilder.AppendLine("   dMainQty,");
            sbuilder.AppendLine("   iUnitCode,");
            sbuilder.AppendLine("   dMainQtyPU,");
            sbuilder.AppendLine("   dRate,");
            sbuilder.AppendLine("   dProductValue,");
            sbuilder.AppendLine("   vDescription,");
            sbuilder.AppendLine("   dMainQtyPUUsed");
            sbuilder.AppendLine("   )");
            sbuilder.AppendLine("VALUES (");
            sbuilder.AppendLine("   @vOrderRowID,");
            sbuilder.AppendLine("   @iDocNo,");
            sbuilder.AppendLine("   @iSL,");
            sbuilder.AppendLine("   @iItemCode,");
            sbuilder.AppendLine("   @dMainQty,");
            sbuilder.AppendLine("   @iUnitCode,");
            sbuilder.AppendLine("   @dMainQtyPU,");
            sbuilder.AppendLine("   @dRate,");
            sbuilder.AppendLine("   @dProductValue,");
            sbuilder.AppendLine("   @vDescription,");
            sbuilder.AppendLine("   0");
            sbuilder.AppendLine("   )");

            string sInsert = sbuilder.ToString();

            // Setting Length to 0 empties the same StringBuilder so it can build the next
            // statement.
            sbuilder.Length = 0;
            sbuilder.AppendFormat("UPDATE {0}\r\n", ndsp.DocItemsTableName);
            sbuilder.AppendLine("SET iSL = @iSL,");
            sbuilder.AppendLine("   dMainQty = @dMainQty,");
            sbuilder.AppendLine("   dMainQtyPU = @dMainQtyPU,");
            sbuilder.AppendLine("   dRate = @dRate,");
            sbuilder.AppendLine("   dProductValue = @dProductValue,");
            sbuilder.AppendLine("   vDescription = @vDescription");
            sbuilder.AppendLine("WHERE vOrderRowID = @vOrderRowID");

            string sUpdate = sbuilder.ToString();

            sbuilder.Length = 0;
            sbuilder.AppendFormat("INSERT INTO {0}Batch (\r\n", ndsp.DocTableName);
            sbuilder.AppendLine("   vOrderRowID,");
            sbuilder.AppendLine("   vBatchName,");
            sbuilder.AppendLine("   dQuantity");
            sbuilder.AppendLine("   )");
            sbuilder.AppendLine("VALUES (");
            sbuilder.AppendLine("   @vOrderRowID,");
            sbuilder.AppendLine("   @vBatchName,");
            sbuilder.AppendLine("   @dBatchQuantity");
            sbuilder.AppendLine("   )");

            string sInsertBatch = sbuilder.ToString();

            sqlTranEnabledCmd.Parameters.Clear();
            // @iDocNo is added once and serves both the batch DELETE subquery and every item
            // INSERT.
            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = ndsp.iActualDocID;
            string sSql;

            // Only an update of an already saved document clears old batch rows. The clearing
            // happens before any item is written, so the batch inserts below replace them rather
            // than add to them.
            if (ndsp.iActualDocID > 0 && ndsp.fmFormMode == FormMode.UpdateRecord)
            {
                sbuilder.Length = 0;
                sbuilder.AppendFormat("DELETE FROM {0}Batch \r\n", ndsp.DocTableName);
                sbuilder.AppendLine("WHERE vOrderRowID IN ");
                sbuilder.AppendLine("(");
                sbuilder.AppendLine("	SELECT vOrderRowID ");
                sbuilder.AppendFormat("	FROM {0} \r\n", ndsp.DocItemsTableName);
                sbuilder.AppendLine("	WHERE iDocNo = @iDocNo");
                sbuilder.AppendLine(")");

                sSql = sbuilder.ToString();
                sqlTranEnabledCmd.CommandText = sSql;
                sqlTranEnabledCmd.ExecuteNonQuery();
            }

            sqlTranEnabledCmd.Parameters.Add("@vOrderRowID", SqlDbType.NVarChar, 20);
            sqlTranEnabledCmd.Parameters.Add("@iSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@dMainQty", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@iUnitCode", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@dMainQtyPU", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dRate", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dProductValue", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);

            // The batch parameters start as DBNull. They are given values only before the batch
            // INSERT runs.
            sqlTranEnabledCmd.Parameters.Add("@vBatchName", SqlDbType.NVarChar, 100).Value = DBNull.Value;
            sqlTranEnabledCmd.Parameters.Add("@dBatchQuantity", SqlDbType.Float).Value = DBNull.Value;

            // The first character of DocTableName becomes the prefix letter of each generated
            // order row ID.
            char cDocType = Convert.ToChar(ndsp.DocTableName.Substring(0, 1));

            string sOrderRowID;
            foreach (PurcSaleOrderProductGridRowData sord in ndsp.lstProductGridData)
            {
                sqlTranEnabledCmd.Parameters["@iSL"].Value = sord.iSL;
                sqlTranEnabledCmd.Parameters["@iItemCode"].Value = sord.iProductID;
                sqlTranEnabledCmd.Parameters["@dMainQty"].Value = sord.dMainQuantityValue;
                sqlTranEnabledCmd.Parameters["@iUnitCode"].Value = sord.iMainUnitID;
                sqlTranEnabledCmd.Parameters["@dMainQtyPU"].Value =
                    Math.Round(sord.dMainQuantityValue * sord.dMainUnitConvFactor, 3);
                sqlTranEnabledCmd.Parameters["@dRate"].Value = sord.dRate;
                sqlTranEnabledCmd.Parameters["@dProductValue"].Value = sord.dProductValue;
                sqlTranEnabledCmd.Parameters["@vDescription"].Value = sord.sDescription;

                // An empty row ID marks a grid row that is not yet in the database.
                if (sord.sOrderRowID.Length == 0)
                {
                    sqlTranEnabledCmd.CommandText = sInsert;
                    // maximum column length is 20 varchar
                    sOrderRowID = string.Format("{0}O{1}-{2}-{3}-", cDocType, ndsp.iShowDocID,
                        ndsp.iActualDocID, sord.iSL);

                    // Random digits pad the ID to exactly 20 characters. Example: prefix letter
                    // 'P', shown number 15, document 230 and SL 3 give "PO15-230-3-" (11
                    // characters) followed by 9 random digits.
                    sOrderRowID += RUtility.GetRandomNumberString(20 - sOrderRowID.Length);
                    sqlTranEnabledCmd.Parameters["@vOrderRowID"].Value = sOrderRowID;

                    sqlTranEnabledCmd.ExecuteNonQuery();

                    // Batch quantities are stored only for batch-enabled documents and batchable
                    // products that have a batch map. Each key is a batch name and its value is
                    // the quantity.
                    if (ndsp.bolBatchEnabledDoc && sord.bolBatchableProduct && sord.pbt != null)
                        foreach (string sItembatchname in sord.pbt.Keys)
                        {
                            sqlTranEnabledCmd.CommandText = sInsertBatch;
                            sqlTranEnabledCmd.Parameters["@vBatchName"].Value = sItembatchname;
                            sqlTranEnabledCmd.Parameters["@dBatchQuantity"].Value = sord.pbt[sItembatchname];
                            sqlTranEnabledCmd.ExecuteNonQuery();
                        }
                }
                else
                {
                    // The UPDATE changes SL, quantities, rate, value and description by row ID. It
                    // leaves the item code, unit code and dMainQtyPUUsed as stored.
                    sqlTranEnabledCmd.CommandText = sUpdate;
                    sOrderRowID = sord.sOrderRowID;
                    sqlTranEnabledCmd.Parameters["@vOrderRowID"].Value = sOrderRowID;

                    sqlTranEnabledCmd.ExecuteNonQuery();

                    // These batch rows are inserted again because the DELETE above removed every
                    // batch row of this document's items.
                    if (ndsp.bolBatchEnabledDoc && sord.bolBatchableProduct && sord.pbt != null)
                        foreach (string sItembatchname in sord.pbt.Keys)
                        {
                            sqlTranEnabledCmd.CommandText = sInsertBatch;
                            sqlTranEnabledCmd.Parameters["@vBatchName"].Value = sItembatchname;
                            sqlTranEnabledCmd.Parameters["@dBatchQuantity"].Value = sord.pbt[sItembatchname];
                            sqlTranEnabledCmd.ExecuteNonQuery();
                        }
                }
            }
        }
    }
}
