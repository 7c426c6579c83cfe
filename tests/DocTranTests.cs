/*
 * Saves documents through DocDBOperation into a company database built once for the class, then
 * queries its tables directly. DocTranFixture creates the company from the first template, points
 * DBH's setting database at it, loads both setting caches, and adds one party and two stockable
 * items, the second batch-enabled. xUnit shares one fixture across all tests of DocTranTests, so
 * rows saved by one test stay for the next. Scalar and Exec open a DBH of their own for each
 * statement, and SaveBill builds a one-row purchase-side document that the stock and batch tests
 * reuse.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.SQL.Script;
using Xunit;

namespace WELMERIO.Tests
{
    /// <summary>A company made as CreateCompanyDialog makes it, with one supplier/customer and a plain and a batch product.</summary>
    public sealed class DocTranFixture : IDisposable
    {
        /// <summary>
        /// Name of the company database the fixture builds and every helper connects to.
        /// </summary>
        public const string DbName = "WELMERIO_DocTran";
        /// <summary>
        /// Identity values of the party, the plain item and the batch item, read back by name after
        /// the inserts.
        /// </summary>
        public readonly long lParty, lItem, lBatchItem;

        public DocTranFixture()
        {
            SchemaTests.CreateCompany(DbName, CompanyTemplate.GetScript(CompanyTemplate.GetTemplateList(16)[0], 16));
            // Set before the settings are loaded, so InitSettings runs with this company's
            // database name; Dispose sets it back to null.
            DBH.OverwrittenSettingDBName = DbName;
            RawCompanySetting.Setting.InitSettings();
            CachedCompanySetting.Default.InitSettings();
            DocTranTests.Exec("INSERT INTO GLedger (vLedgerName, iLedgerTypeID, dOpening, dBalance, bolSuspend, bolIsAgent, bolCostCenterEnabled) VALUES (N'Trader A', 4, 0, 0, 0, 0, 0)");
            // The two items differ only in their names, their codes and bolBatchEnabled.
            DocTranTests.Exec("INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Widget', N'WID', 1, 1, 1, 1, 1, 1, 1, 1, 1)");
            DocTranTests.Exec("INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolBatchEnabled, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Pills', N'PIL', 2, 1, 1, 1, 1, 1, 1, 1, 1, 1)");
            // The names are unique in the new company, so each identity is found by its name.
            lParty = DocTranTests.Scalar("SELECT iLedgerID FROM GLedger WHERE vLedgerName = N'Trader A'");
            lItem = DocTranTests.Scalar("SELECT iItemCode FROM Items WHERE vItemShortName = N'WID'");
            lBatchItem = DocTranTests.Scalar("SELECT iItemCode FROM Items WHERE vItemShortName = N'PIL'");
        }

        public void Dispose()
        {
            // The static database override and raw settings are cleared so later classes don't
            // connect to this company.
            DBH.OverwrittenSettingDBName = null;
            RawCompanySetting.ClearSetting();
        }
    }

    /// <summary>Documents saved through DocDBOperation (WELMERIO.Core.DocTran) on the SQL Server stand-in, as the document forms save them.</summary>
    public class DocTranTests : IClassFixture<DocTranFixture>
    {
        readonly DocTranFixture fx;
        /// <summary>
        /// xUnit passes the one shared fixture to each test instance.
        /// </summary>
        public DocTranTests(DocTranFixture fx) { this.fx = fx; }

        /// <summary>
        /// Each call opens and disposes its own DBH, apart from any connection a test holds open;
        /// the queries cast counts and sums to bigint for Convert.ToInt64.
        /// </summary>
        internal static long Scalar(string sql) { using (DBH dbh = new DBH(true, DocTranFixture.DbName)) return Convert.ToInt64(dbh.ExecuteScalarObject(new SqlCommand(sql))); }
        internal static void Exec(string sql) { using (DBH dbh = new DBH(true, DocTranFixture.DbName)) dbh.ExecuteNonQuery(sql, true); }

        /// <summary>A purchase-side bill of one row (ledger 4, Purchase) as the purchase forms fill TranDocData.</summary>
        bool SaveBill(DocumentType dt, long lItem, double dQty, ProductBatchTransaction pbt)
        {
            using (DBH dbh = new DBH(true, DocTranFixture.DbName))
            {
                // One row, serial 1, for the given item; a non-null batch transaction makes it a
                // batch row.
                var row = new ProductGridRowData(1, 0, lItem, pbt, 1, 1, 1, 1, 1);
                row.bolStockableProduct = true; row.bolBatchableProduct = pbt != null; row.iLedgerID = 4;
                // At a rate of 5 the product, taxable and net values are all qty x 5, e.g. 10 x 5
                // = 50, so with no discounts or taxes the header totals match the row.
                row.dMainQuantityValue = dQty; row.dRate = 5; row.dProductValue = row.dTaxable = row.dNet = dQty * 5;
                // Empty discount and tax collections carry the same value and quantity as the row.
                row.lidcDicount = new LIDataCollection(new List<LIDataRow>(), 0, dQty * 5, dQty);
                row.lidcTax = new LIDataCollection(new List<LIDataRow>(), 0, dQty * 5, dQty);
                // A document dated 5 June 2024 in AddRecord mode for the fixture's party; its
                // batch flag again follows whether pbt was given.
                var doc = new TranDocData(dbh, 0, 0, 4, fx.lParty, dt, FormMode.AddRecord, new DateTime(2024, 6, 5), new DateTime(2024, 6, 30), "", "",
                    "", DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value,
                    dQty * 5, 0, 0, 0, dQty * 5, false, pbt != null, 0, 0, 0, 0, true, false,
                    new List<ProductGridRowData> { row }, new List<DiscTaxGridData>(), new List<TermGridData>(), new List<MyItem>(), "Administrator", "", "", false, false);
                // Returns the save's own result, which each caller asserts true.
                return DocDBOperation.SaveNewTransactionDocument(doc);
            }
        }

        [Fact]
        public void ASaleOrderIsSavedReadBackAndDeleted()
        {
            using (DBH dbh = new DBH(true, DocTranFixture.DbName))
            {
                // An empty sOrderRowID marks a new row; the save gives it an ID, which the edit
                // test reads back.
                var row = new PurcSaleOrderProductGridRowData { sOrderRowID = "", iSL = 1, iProductID = fx.lItem, iMainUnitID = 1, dMainQuantityValue = 3,
                                                                dMainUnitConvFactor = 1, dItemUnitConvFactor = 1, dRate = 5, dProductValue = 15, sDescription = "first" };
                var doc = new PurchaseSaleOrderTranDocData(dbh, DocumentType.SaleOrder, FormMode.AddRecord, 0, 0, "", new DateTime(2024, 6, 7), fx.lParty, 0,
                    new DateTime(2024, 6, 20), "", "Administrator", false, 15, false, false, new List<PurcSaleOrderProductGridRowData> { row }, new List<MyItem>(), "", "", false);
                // The save fills doc.iActualDocID, which every query below keys on.
                Assert.True(DocDBOperation.SaveNewPurcSaleOrderTranDocument(doc));

                Assert.Equal(fx.lParty, Scalar("SELECT iPartyID FROM SaleOrder WHERE iDocNo = " + doc.iActualDocID));
                // 3 units at a conversion factor of 1 are stored as dMainQtyPU 3.
                Assert.Equal(3, Scalar("SELECT CAST(dMainQtyPU AS bigint) FROM SaleOrderItems WHERE iDocNo = " + doc.iActualDocID));

                // After the delete no SaleOrder header is left for that document number.
                DocDBOperation.DeletePurcSaleOrderTranDocument(doc.iActualDocID, DocumentType.SaleOrder, dbh);
                Assert.Equal(0, Scalar("SELECT COUNT(*) FROM SaleOrder WHERE iDocNo = " + doc.iActualDocID));
            }
        }

        [Fact]
        public void ARowDeletedFromASavedSaleOrderIsRemovedOnUpdate()
        {
            using (DBH dbh = new DBH(true, DocTranFixture.DbName))
            {
                var rows = new List<PurcSaleOrderProductGridRowData>();
                for (int i = 1; i <= 2; i++)
                    rows.Add(new PurcSaleOrderProductGridRowData { sOrderRowID = "", iSL = i, iProductID = fx.lItem, iMainUnitID = 1, dMainQuantityValue = i,
                                                                   dMainUnitConvFactor = 1, dItemUnitConvFactor = 1, dRate = 5, dProductValue = 5 * i, sDescription = "row " + i });
                // Product values 5 and 10 give the estimate of 15 passed on save.
                var doc = new PurchaseSaleOrderTranDocData(dbh, DocumentType.SaleOrder, FormMode.AddRecord, 0, 0, "", new DateTime(2024, 6, 7), fx.lParty, 0,
                    new DateTime(2024, 6, 20), "", "Administrator", false, 15, false, false, rows, new List<MyItem>(), "", "", false);
                Assert.True(DocDBOperation.SaveNewPurcSaleOrderTranDocument(doc));
                Assert.Equal(2, Scalar("SELECT COUNT(*) FROM SaleOrderItems WHERE iDocNo = " + doc.iActualDocID));

                // The second row is taken out of the order and the order is saved again.
                string sKept, sDeleted;
                // A second connection reads the row IDs the save assigned: row 1's is kept, row
                // 2's is the one to delete.
                using (DBH dbhRead = new DBH(true, DocTranFixture.DbName))
                {
                    sKept = dbhRead.ExecuteScalarObject(new SqlCommand("SELECT vOrderRowID FROM SaleOrderItems WHERE iSL = 1 AND iDocNo = " + doc.iActualDocID)).ToString();
                    sDeleted = dbhRead.ExecuteScalarObject(new SqlCommand("SELECT vOrderRowID FROM SaleOrderItems WHERE iSL = 2 AND iDocNo = " + doc.iActualDocID)).ToString();
                }
                rows[0].sOrderRowID = sKept;
                // The edit passes only the kept row with its ID set, and the estimate drops to its
                // 5.
                var docEdit = new PurchaseSaleOrderTranDocData(dbh, DocumentType.SaleOrder, FormMode.UpdateRecord, doc.iActualDocID, doc.iShowDocID, "", new DateTime(2024, 6, 7), fx.lParty, 0,
                    new DateTime(2024, 6, 20), "", "Administrator", false, 5, false, false, new List<PurcSaleOrderProductGridRowData> { rows[0] }, new List<MyItem>(), "", "", false);
                // The removed row is named by its ID in the second argument.
                Assert.True(DocDBOperation.UpdatePurcSaleOrderTranDocument(docEdit, new List<string> { sDeleted }));

                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM SaleOrderItems WHERE iDocNo = " + doc.iActualDocID));
                // The kept row's ID survives the update, so that row was updated in place and not
                // replaced.
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM SaleOrderItems WHERE vOrderRowID = '" + sKept + "'"));
            }
        }

        [Fact]
        public void AJournalVoucherWithFractionalAmountsThatBalanceIsSaved()
        {
            using (DBH dbh = new DBH(true, DocTranFixture.DbName))
            {
                // This save takes a command inside a caller's transaction, so the test opens it,
                // binds the command and commits it itself.
                SqlConnection conn = dbh.GetConnection();
                SqlTransaction tran = conn.BeginTransaction();
                SqlCommand cmd = conn.CreateCommand();
                cmd.Transaction = tran;
                long iDocID, iShowDocID;
                // 0.1 + 0.2 against 0.3
                DocDBOperation.SaveNewJournalVoucherTran(cmd, new DateTime(2024, 6, 8), "", new List<JournalVoucherRow>
                {
                    new JournalVoucherRow(fx.lParty, "Dr", 0.1, 0, ""),
                    new JournalVoucherRow(fx.lParty, "Dr", 0.2, 0, ""),
                    new JournalVoucherRow(4, "Cr", 0.3, 0, ""),
                }, "Administrator", out iDocID, out iShowDocID, "", "", false);
                // In double arithmetic 0.1 + 0.2 is 0.30000000000000004, not 0.3, so the save has
                // to allow for that to accept the voucher; the commit makes the rows visible to
                // Scalar's own connection.
                tran.Commit();

                Assert.True(iDocID > 0);
                // One row for each debit and credit line: three.
                Assert.Equal(3, Scalar("SELECT COUNT(*) FROM JournalVoucherRows WHERE iDocNo = " + iDocID));
            }
        }

        [Fact]
        public void AutoGSTPutsTheCessLineBeforeTheGSTLine()
        {
            // A product whose HSN code carries an 18% GST rule and a 12% cess rule.
            Exec("INSERT INTO HSNMaster (vHSNCode) VALUES (N'2402'); INSERT INTO GSTTaxRule (vHSNCode, dTaxPercent, vBasedOn, dteRuleStart, dteRuleEnd, dRatePUStart, dRatePUEnd)"
                + " VALUES (N'2402', 18, N'Taxable Value', '2017-07-01', '9999-12-31', -1, 999999999), (N'2402', 12, N'Cess', '2017-07-01', '9999-12-31', -1, 999999999)");
            Exec("INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary, vHSNCode) VALUES (N'Cigars', N'CIG', 3, 1, 1, 1, 1, 1, 1, 1, 1, N'2402')");
            long lCessItem = Scalar("SELECT iItemCode FROM Items WHERE vItemShortName = N'CIG'");
            using (DBH dbh = new DBH(true, DocTranFixture.DbName))
            {
                var liDC = new LIDataCollection(new List<LIDataRow>(), 0, 100, 1);
                // The collection starts empty with value 100 and quantity 1; InitAutoGSTTax fills
                // it from the item's HSN rules for the party and date.
                DocDBOperation.InitAutoGSTTax(liDC, lCessItem, fx.lParty, new DateTime(2024, 6, 8), false, 100, PartyType.CashBank, dbh);

                // The cess line comes first, then the 18% rule split into two 9% lines, all
                // numbered 1 to 3.
                Assert.Equal(new[] { "Cess", "Taxable Value", "Taxable Value" }, liDC.LIDataList.ConvertAll(r => r.CalcBase));
                Assert.Equal(new[] { 1, 2, 3 }, liDC.LIDataList.ConvertAll(r => r.SL));
                Assert.Equal(new[] { 12.0, 9.0, 9.0 }, liDC.LIDataList.ConvertAll(r => r.Percent));
            }
        }

        [Fact]
        public void APurchaseReturnTakesItsQuantityOutOfStock()
        {
            Assert.True(SaveBill(DocumentType.Purchase, fx.lItem, 10, null));
            Assert.True(SaveBill(DocumentType.PurchaseReturn, fx.lItem, 4, null));
            // 10 bought and 4 returned sum to 6, so the return's rows carry -4: a purchase return
            // takes stock out.
            Assert.Equal(6, Scalar("SELECT CAST(SUM(dQtyPU) AS bigint) FROM ItemTransaction WHERE iItemCode = " + fx.lItem));
        }

        [Fact]
        public void AnUndatedBatchIsFoundAgainByTheNextBill()
        {
            // AddNewBatchMasterRecord matches ISNULL(dteDate, '') = ISNULL(@dteDate, ''): the second bill reuses the batch
            for (int i = 0; i < 2; i++)
            {
                // A new batch transaction each pass, with the same batch name B1 and no date.
                var pbt = new ProductBatchTransaction(null, fx.lBatchItem, "Pills", 0);
                pbt.BatchRows.Add(new BatchRow(0, 0, 1, "B1", "", "", 5, 0, 0, 5, 8, 25, 9, new string[0], new double[0], new string[0], new double[0]));
                Assert.True(SaveBill(DocumentType.Purchase, fx.lBatchItem, 5, pbt));
            }
            // The second bill finds the first bill's batch, so one ItemsBatch row holds both
            // bills' 5 units, 10 in all.
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM ItemsBatch WHERE iItemCode = " + fx.lBatchItem));
            Assert.Equal(10, Scalar("SELECT CAST(SUM(dQtyPU) AS bigint) FROM ItemTransaction WHERE iItemCode = " + fx.lBatchItem));
        }

        [Fact]
        public void AFullDateBatchIsFoundAgainByTheNextBill()
        {
            // With full batch dates the batch is stored on its date alone, so a bill saved at another minute finds it
            Exec("INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolBatchEnabled, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Drops', N'DRP', 4, 1, 1, 1, 1, 1, 1, 1, 1, 1)");
            // A fresh batch-enabled item, so the count below sees only this test's batches.
            long lDatedItem = Scalar("SELECT iItemCode FROM Items WHERE vItemShortName = N'DRP'");
            // Full dates in place of month and year; the cache is reloaded so the save sees the
            // change.
            RawCompanySetting.Setting.SetSetting("BATCH_DATE_FORMAT_MM_YY", "False");
            CachedCompanySetting.Default.InitSettings();
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    var pbt = new ProductBatchTransaction(null, lDatedItem, "Drops", 0);
                    // Batch D1 dated 10 March 2025, the same in both bills.
                    pbt.BatchRows.Add(new BatchRow(0, 0, 1, "D1", "", new DateTime(2025, 3, 10), 5, 0, 0, 5, 8, 25, 9, new string[0], new double[0], new string[0], new double[0]));
                    Assert.True(SaveBill(DocumentType.Purchase, lDatedItem, 5, pbt));
                }
                // One row whose dteDate equals the plain date, with no time part.
                Assert.Equal(1, Scalar("SELECT COUNT(*) FROM ItemsBatch WHERE dteDate = '2025-03-10' AND iItemCode = " + lDatedItem));
            }
            finally
            {
                // Both setting objects are shared with every other test of the class, so the
                // setting goes back to True and the cache is reloaded even when an assertion
                // failed.
                RawCompanySetting.Setting.SetSetting("BATCH_DATE_FORMAT_MM_YY", "True");
                CachedCompanySetting.Default.InitSettings();
            }
        }
    }
}
