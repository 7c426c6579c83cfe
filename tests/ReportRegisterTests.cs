/*
 * Runs report services, Crystal report creators and parameter setters the way their report windows
 * do, loading each by assembly and type name through reflection. A test first builds a
 * SelectionHoster, either from a service for a main and sub report type or from inline control
 * XML. It then sets that screen's controls as a user would and asks for one of three results: a
 * layout from a creator, parameter values from a setter, or a filled ReportClass from a worker.
 * Database tests first make a fresh database and insert a few rows, so each expected figure below
 * can be traced back to those inserts. Results are read back through Param, Tables and ReportRows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls.Forms;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using Xunit;

namespace WELMERIO.Tests
{
    /// <summary>
    /// The report parts (batch registers, sale/purchase registers, stock, tax register, tax reports): each part's
    /// report service or parameter setter, as its report window runs it, checking the layout, parameters or rows it makes.
    /// </summary>
    public class ReportRegisterTests
    {
        /// <summary>
        /// CompanyInformation is created with FormatterServices.GetUninitializedObject, so none of
        /// its constructors run and every field starts at its default null, zero or false. Only the
        /// company name, version text and default location name are set afterwards. Each call
        /// returns a new object, so a report that changes the settings it is given cannot affect
        /// another test.
        /// </summary>
        private static CompanyInformation Company()
        {
            var settings = (CompanyInformation)FormatterServices.GetUninitializedObject(typeof(CompanyInformation));
            settings.CompanyName = "Test Traders";
            settings.WELMERIOVersion = "WELMERIO 16";
            // The location daily-balance test drops rows whose Location equals this name before
            // comparing. Changing it here changes which rows that test keeps.
            settings.DefaultLocationName = "Main Store";
            return settings;
        }

        /// <summary>
        /// Puts the caller's control elements after two fixed date controls, From 01/04/2024 and
        /// Upto 30/04/2024, inside one Selection element. Every screen built here therefore covers
        /// April 2024. The fragment is concatenated as it is, with no escaping, so it must itself
        /// be well-formed control XML.
        /// </summary>
        private static SelectionHoster Screen(string controls)
        {
            var hoster = new SelectionHoster();
            hoster.CreateUserCtrlFromXmlDefination("<Selection ShowInfoPanel=\"No\"><Controls>"
                + "<DateCtrl Name=\"From\" Text=\"From\" Value=\"01/04/2024\"/><DateCtrl Name=\"Upto\" Text=\"Upto\" Value=\"30/04/2024\"/>"
                + controls + "</Controls></Selection>");
            return hoster;
        }

        /// <summary>
        /// Resolves the type with throwOnError set, so a misspelt assembly or type name throws
        /// instead of yielding null. The Public and NonPublic binding flags let CreateInstance
        /// choose a non-public constructor as well. The constructor is picked by matching the
        /// runtime types of args, so passing false, an enum or a CompanyInformation selects
        /// different overloads. An empty args array selects the parameterless constructor, as for
        /// the register and transfer query objects below.
        /// </summary>
        private static object Make(string assembly, string type, params object[] args)
        {
            Type t = Assembly.Load(assembly).GetType(type, true);
            return System.Activator.CreateInstance(t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
        }

        /// <summary>
        /// Loads the type as Make does but uses the nonPublic overload, so a parameterless
        /// constructor of any access level runs. The cast throws InvalidCastException if the type
        /// does not implement IReportService.
        /// </summary>
        private static IReportService Service(string assembly, string type)
        {
            return (IReportService)System.Activator.CreateInstance(Assembly.Load(assembly).GetType(type, true), true);
        }

        /// <summary>
        /// Returns the value last stored in the named parameter field by a setter or worker.
        /// Assert.Equal compares it by type and value, so bool parameters are checked against true
        /// or false and text parameters against strings.
        /// </summary>
        private static object Param(ReportDocument report, string name)
        {
            return report.ParameterFields[name].Value;
        }

        /// <summary>
        /// Screens obtained from a service get their dates here; screens built by Screen already
        /// carry the same April range in their XML. Several database tests rely on this range and
        /// expect rows dated outside 1 to 30 April 2024 to be left out.
        /// </summary>
        private static void SetDates(SelectionHoster hoster)
        {
            ((ExDateCtrl)hoster.GetUserCtrlFromName("From")).DateValue = new DateTime(2024, 4, 1);
            ((ExDateCtrl)hoster.GetUserCtrlFromName("Upto")).DateValue = new DateTime(2024, 4, 30);
        }

        /// <summary>Unticks a pick-list box and picks the given IDs in its list, as the user does.</summary>
        private static void Pick(SelectionHoster hoster, string name, params object[] ids)
        {
            // Gives the box a PickedList as its selection logic, which reports no rows and returns
            // no SQL, so picking runs no database query.
            var chk = (ExCheckBox)hoster.GetUserCtrlFromName(name);
            chk.SelectionLogic = new PickedList();
            // Keeps the pick window from opening while the test runs.
            chk.ShowSelectionGui = false;
            // Turns off the box's all-items state. In the batch expiry test the boxes left as the
            // XML gave them produce an empty ItemCondition, while boxes unticked here produce an
            // IN list.
            chk.SelectedValue = "UnChecked";
            // Runs before the loop because the loop writes into SelectionGui.SelectionTable. Each
            // id becomes a one-value row. For example, Pick(hoster, "ProductChk", 4, 8) adds rows
            // 4 and 8, which the expiry setter later emits as IT.iItemCode IN (0,4,8).
            chk.InitiateSelectionGui();
            foreach (object id in ids)
                chk.SelectionGui.SelectionTable.Rows.Add(id);
        }

        /// <summary>
        /// The date-wise batch register's layout depends on two choices: Show (DSummary) and
        /// Summary (SummaryTotal). The service is constructed with false and supplies the screen.
        /// Every check then builds a new CrystalReportCreator over that same screen, so each check
        /// reads the control values as they stand at that moment.
        /// </summary>
        [Fact]
        public void BatchRegisterDateWiseScreenPicksTheLayoutForDetailOrSummary()
        {
            var service = (IReportService)Make("WELMERIO.Report.SalePurchaseBatchRegisters", "WELMERIO.Report.SalePurchaseBatchRegisters.Services.ReportService", false);
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.SaleBill, eReportType.DateWise);
            // layout is a lambda rather than a value. The creator is constructed on each call,
            // which is what lets the Value changes between the asserts take effect. Only the type
            // name of the created report object is compared.
            Func<string> layout = () => ((ICrystalReportObject)Make("WELMERIO.Report.SalePurchaseBatchRegisters",
                "WELMERIO.Report.SalePurchaseBatchRegisters.Services.CrystalReportCreator", eMainReportType.SaleBill, eReportType.DateWise, hoster))
                .CreateCrystalReport().GetType().Name;
            var show = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            var total = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal");

            // Summary with total "c" gives the layout without the document number.
            show.Value = "s";
            total.Value = "c";
            Assert.Equal("BatchRegister_Date_String_Summary", layout());
            // With the total switched to "d", the summary layout gains the document number.
            total.Value = "d";
            Assert.Equal("BatchRegister_Date_DOCNo_String_Summary", layout());
            // SummaryTotal is still "d" from the step above, so this checks the detail layout with
            // that total only.
            show.Value = "d";
            Assert.Equal("BatchRegister_Date_DOCNo_String_Deatils", layout());
        }

        /// <summary>
        /// The sale batch register's screen has the include-returns box, while neither return
        /// register's screen has it. All three registers are asked for the same main and sub report
        /// type, so any difference must come from the service each register holds.
        /// </summary>
        [Fact]
        public void BatchReturnRegistersLeaveOutTheIncludeReturnsChoice()
        {
            Func<string, bool> hasIncludeReturns = name =>
            {
                // Each register class is built through its parameterless constructor.
                object register = Make("WELMERIO.Report.SalePurchaseBatchRegisters", "WELMERIO.Report.SalePurchaseBatchRegisters.Services." + name);
                // RptService is read as a non-public instance property. If a register lacked it,
                // GetProperty would return null and the GetValue call would throw
                // NullReferenceException instead of failing an assertion.
                var service = (IReportService)register.GetType().GetProperty("RptService", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(register);
                // The check relies on GetUserCtrlFromName returning null for a control name the
                // screen does not have.
                return service.GetSelectionHoster(eMainReportType.SaleBill, eReportType.DateWise).GetUserCtrlFromName("IncReturnChk") != null;
            };

            Assert.True(hasIncludeReturns("RenbeVoBatchSaleRegister"));
            Assert.False(hasIncludeReturns("RenbeVoBatchSaleReturnRegister"));
            Assert.False(hasIncludeReturns("RenbeVoBatchPurchaseReturnRegister"));
        }

        /// <summary>
        /// Runs the date-wise, tax-type-wise sale register setter twice on one report and screen.
        /// With Show "s" and daily totals "d", it groups by D then TAT and sets SuppDailyTotal
        /// false and SuppMonthTot true, so only the monthly total is hidden. Switching the total to
        /// "m" flips both flags.
        /// </summary>
        [Fact]
        public void SaleRegisterByTaxTypeGroupsByDateAndTaxTypeWithDailyOrMonthlyTotals()
        {
            // The screen holds only the controls this setter is given here, plus the From and Upto
            // dates added by Screen.
            SelectionHoster hoster = Screen(
                "<ExMultipleChoiceBox Name=\"DSummary\" Text=\"Show\" Value=\"s\"><Choice Value=\"d\" Text=\"Detail\"/><Choice Value=\"s\" Text=\"Summary\"/></ExMultipleChoiceBox>"
                + "<ExMultipleChoiceBox Name=\"SummaryTotal\" Text=\"Summary\" Value=\"d\"><Choice Value=\"d\" Text=\"Daily\"/><Choice Value=\"m\" Text=\"Monthly\"/></ExMultipleChoiceBox>"
                + "<ExCheck Name=\"ShowItemDetail\" Text=\"Show item detail\" Value=\"UnChecked\"/>");
            // The setter is built from the SALE main type and a company; no database handle is
            // passed, so setting parameters must not need one.
            var setter = (ICrystalReportParam)Make("WELMERIO.Report.SalePurchaseRegisters",
                "WELMERIO.Report.SalePurchaseRegisters.Classes.DateWiseTaxTypeWiseParamSetter", eMainReportType.SALE, Company());
            // An empty ReportClass is passed in; the asserts read only the parameter fields the
            // setter fills.
            var report = new ReportClass();

            setter.SetParametters(report, new ReportPresenter { ReportHeading = "Sale Register" }, hoster);

            Assert.Equal("D", Param(report, "Group1"));
            Assert.Equal("TAT", Param(report, "Group2"));
            Assert.Equal(false, Param(report, "SuppDailyTotal"));
            Assert.Equal(true, Param(report, "SuppMonthTot"));

            ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal")).Value = "m";
            setter.SetParametters(report, new ReportPresenter { ReportHeading = "Sale Register" }, hoster);
            Assert.Equal(true, Param(report, "SuppDailyTotal"));
            Assert.Equal(false, Param(report, "SuppMonthTot"));
        }

        /// <summary>
        /// Maps each stock menu button's report type to the layout its CrystalReportCreator builds.
        /// A worker is also built for each type with a null database handle, which shows that
        /// building a worker does not open a connection. Only whether that worker is non-null is
        /// checked.
        /// </summary>
        [Fact]
        public void StockMenuButtonsOpenTheirScreenAndLayout()
        {
            IReportService service = Service("WELMERIO.Report.StockReports", "WELMERIO.Report.StockReports.Services.ReportService");
            Func<eReportType, string> layout = type =>
            {
                // A new screen is built per type, because each type has its own set of controls
                // and the creator reads them.
                SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.Stock, type);
                Assert.NotNull(service.GetReportWorkerObj(eMainReportType.Stock, type, Company(), null, hoster));
                return ((ICrystalReportObject)Make("WELMERIO.Report.StockReports", "WELMERIO.Report.StockReports.Services.CrystalReportCreator",
                    eMainReportType.Stock, type, hoster)).CreateCrystalReport().GetType().Name;
            };

            // The report types the stock ledger, batch and expiry menus' buttons open, and the group-category ledger screen.
            Assert.Equal("StockLedgerSummaryReport", layout(eReportType.Product));
            // The location-wise product type gets a layout of its own, separate from the product
            // ledger's.
            Assert.Equal("LOC_StockSummaryReportProductSU", layout(eReportType.locRwise));
            Assert.Equal("StockBatchSummaryLocationWiseNEW", layout(eReportType.GRStockBatch));
            Assert.Equal("StockBatchExpSummaryReport", layout(eReportType.StockBatchExpiryOne));
            // PG reuses the product ledger layout, StockLedgerSummaryReport, so the two types
            // differ in their screens and queries rather than in their layout.
            Assert.Equal("StockLedgerSummaryReport", layout(eReportType.PG));

            // The valuation, batch valuation and average-rate menus' buttons (the batch MRP one of both windows last).
            foreach (eReportType type in new[] { eReportType.ValuationOne, eReportType.ValuationPG, eReportType.ValuationPC, eReportType.ValuationBarcode,
                eReportType.LocValuationOne, eReportType.LocValuationPG, eReportType.LocValuationPC })
                Assert.Equal("StockValuationNEW", layout(type));
            // Every type in this list expects the single StockWithBatchValuation layout, location
            // forms and transfer-batch parameters included. A new batch valuation button is only
            // checked if its type is added to this array.
            foreach (eReportType type in new[] { eReportType.StockBatchValuationOne, eReportType.StockBatchValuationPG, eReportType.StockBatchValuationPC,
                eReportType.StockBatchValuationBarcode, eReportType.LocStockBatchValuationOne, eReportType.LocStockBatchValuationPG,
                eReportType.LocStockBatchValuationPC, eReportType.Stock_ValuationWithBatchParam, eReportType.Stock_ValuationWithTransferBatchParam })
                Assert.Equal("StockWithBatchValuation", layout(type));
            // The seven average-rate types, covering product, groups, barcode and their location
            // forms, all expect StockValuation_WithBill.
            foreach (eReportType type in new[] { eReportType.AVGRateProduct, eReportType.AVGRatePG, eReportType.AVGRatePC, eReportType.AVGRateBarcode,
                eReportType.AVGRateLocProduct, eReportType.AVGRateLPG, eReportType.AVGRateLPC })
                Assert.Equal("StockValuation_WithBill", layout(type));
        }

        /// <summary>
        /// Product-wise stock ledger with daily balances ticked. The item has no opening stock and
        /// no movement before 13 April, so the row at From opens, moves and closes at 0.
        /// </summary>
        [Fact]
        public void StockLedgerDailyBalancesOpenAProductWithNoStockBeforeFromAtZero()
        {
            const string db = "WELMERIO_StockDaily";
            // The company schema is set up under this database name by SchemaTests.CreateCompany,
            // using the script of the first template listed for 16, before the handle opens it.
            // Each database test uses its own name, so no test reads another's rows.
            SchemaTests.CreateCompany(db, WELMERIO.SQL.Script.CompanyTemplate.GetScript(WELMERIO.SQL.Script.CompanyTemplate.GetTemplateList(16)[0], 16));
            using (var dbh = new DBH(true, db))
            {
                // Each insert's bool result is asserted with the statement itself as the message,
                // so a statement that does not fit the template schema names itself in the
                // failure.
                foreach (string sql in new[]
                {
                    "INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Widget', N'WID', 1, 1, 1, 1, 1, 1, 1, 1, 1)",
                    // A purchase of 10 and a sale of 4 on 13 April, saved with their time; no opening stock.
                    "INSERT INTO ItemTransaction (iItemCode, dteTranDate, vDocType, iDocIDRef, iShowDocID, dQtyPU) SELECT iItemCode, '2024-04-13 10:15', N'Purchase', 1, 1, 10 FROM Items",
                    "INSERT INTO ItemTransaction (iItemCode, dteTranDate, vDocType, iDocIDRef, iShowDocID, dQtyPU) SELECT iItemCode, '2024-04-13 11:40', N'Sale', 1, 1, -4 FROM Items",
                })
                {
                    Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
                }
                IReportService service = Service("WELMERIO.Report.StockReports", "WELMERIO.Report.StockReports.Services.ReportService");
                // The Product type's screen carries the ShowDaliyBalChk box ticked below.
                SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.Stock, eReportType.Product);
                SetDates(hoster);
                ((ExCheckBox)hoster.GetUserCtrlFromName("ShowDaliyBalChk")).SelectedValue = "Checked";

                // With dbh passed, the worker runs its queries on this database.
                // CreateCrystalObjFromParam returns the filled report, whose first data table
                // holds one row per day. On 13 April the day opens at 0, takes 10 in and -4 out,
                // and closes at 0 + 10 − 4 = 6. The two saves at 10:15 and 11:40 fall into a
                // single row, and outward quantities stay negative in NegTran.
                ReportClass report = service.GetReportWorkerObj(eMainReportType.Stock, eReportType.Product, Company(), dbh, hoster)
                    .CreateCrystalObjFromParam(new ReportPresenter { ReportHeading = "Product Wise Stock" }, hoster);

                // The opening row at From, then the day: opening, inward, outward, balance.
                Assert.Equal(new[] { "01/04/2024 0 0 0 0", "13/04/2024 0 10 -4 6" }, Tables(report)[0].Rows.Cast<System.Data.DataRow>()
                    .Select(r => r["TextTranDate"] + " " + r["Opening"] + " " + r["PosTran"] + " " + r["NegTran"] + " " + r["Balance"]).ToArray());
            }
        }

        /// <summary>
        /// Location-wise product stock with daily balances ticked. The expected rows show that each
        /// location's balance runs separately from the others.
        /// </summary>
        [Fact]
        public void StockLedgerDailyBalancesByLocationRunEachLocationsBalanceOnItsOwn()
        {
            const string db = "WELMERIO_StockDailyLoc";
            // Same template company as the product ledger test, under its own database name.
            SchemaTests.CreateCompany(db, WELMERIO.SQL.Script.CompanyTemplate.GetScript(WELMERIO.SQL.Script.CompanyTemplate.GetTemplateList(16)[0], 16));
            using (var dbh = new DBH(true, db))
            {
                foreach (string sql in new[]
                {
                    "INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Widget', N'WID', 1, 1, 1, 1, 1, 1, 1, 1, 1)",
                    "INSERT INTO Location (vLocationName) VALUES (N'North')",
                    "INSERT INTO Location (vLocationName) VALUES (N'South')",
                    // 10 in at North, 3 in at South, then 4 out at North.
                    "INSERT INTO ItemTransaction (iItemCode, iLocationID, dteTranDate, vDocType, iDocIDRef, iShowDocID, dQtyPU) SELECT iItemCode, (SELECT iLocationID FROM Location WHERE vLocationName = N'North'), '2024-04-05', N'Purchase', 1, 1, 10 FROM Items",
                    "INSERT INTO ItemTransaction (iItemCode, iLocationID, dteTranDate, vDocType, iDocIDRef, iShowDocID, dQtyPU) SELECT iItemCode, (SELECT iLocationID FROM Location WHERE vLocationName = N'South'), '2024-04-06', N'Purchase', 2, 2, 3 FROM Items",
                    "INSERT INTO ItemTransaction (iItemCode, iLocationID, dteTranDate, vDocType, iDocIDRef, iShowDocID, dQtyPU) SELECT iItemCode, (SELECT iLocationID FROM Location WHERE vLocationName = N'North'), '2024-04-10', N'Sale', 1, 1, -4 FROM Items",
                })
                {
                    Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
                }
                IReportService service = Service("WELMERIO.Report.StockReports", "WELMERIO.Report.StockReports.Services.ReportService");
                // Stock_LocationProduct is the location-wise type whose screen carries the daily
                // balance box.
                SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.Stock, eReportType.Stock_LocationProduct);
                SetDates(hoster);
                ((ExCheckBox)hoster.GetUserCtrlFromName("ShowDaliyBalChk")).SelectedValue = "Checked";

                // In the expected rows, North's 10 April row opens at 10, its balance after 5
                // April, and closes at 10 − 4 = 6. South's only row shows 3 as its opening and
                // balance. Had the balance carried over from North, that row would open at 10 and
                // close at 13. Rows for the company's default location name are dropped before
                // comparing.
                ReportClass report = service.GetReportWorkerObj(eMainReportType.Stock, eReportType.Stock_LocationProduct, Company(), dbh, hoster)
                    .CreateCrystalObjFromParam(new ReportPresenter { ReportHeading = "Location Wise Stock" }, hoster);

                // Each location's days: date, opening, inward, outward, balance (a location's first row shows its
                // balance as its opening).
                string[] rows = Tables(report)[0].Rows.Cast<System.Data.DataRow>().Where(r => r["Location"].ToString() != "Main Store")
                    .Select(r => r["Location"] + " " + r["TextTranDate"] + " " + r["Opening"] + " " + r["PosTran"] + " " + r["NegTran"] + " " + r["Balance"]).ToArray();
                // No OrderBy is applied, so row order is part of the check: both North days come
                // before South's 6 April row, which means rows are grouped by location before
                // date.
                Assert.Equal(new[] { "North 05/04/2024 10 10 0 10", "North 10/04/2024 10 0 -4 6", "South 06/04/2024 3 3 0 3" }, rows);
            }
        }

        /// <summary>
        /// Batch stock for an item whose iPUnitCode is 5, whose iSUnitCode is 1 and whose
        /// dUnitConvFactor is 10, with batch quantities stored in dTotalQtyPU.
        /// </summary>
        [Fact]
        public void BatchStockReportShowsTheTickedUnitAndSuppressesZeroBatches()
        {
            const string db = "WELMERIO_StockBatchUnit";
            SchemaTests.CreateCompany(db, WELMERIO.SQL.Script.CompanyTemplate.GetScript(WELMERIO.SQL.Script.CompanyTemplate.GetTemplateList(16)[0], 16));
            using (var dbh = new DBH(true, db))
            {
                foreach (string sql in new[]
                {
                    // Boxes of 10 pieces; batch B-1 keeps the 3 boxes it was opened with, batch B-2 is sold out.
                    "INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolBatchEnabled, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Widget', N'WID', 1, 1, 1, 5, 1, 10, 1, 1, 1, 1)",
                    "INSERT INTO ItemsBatch (iItemCode, vBatchName) SELECT iItemCode, N'B-1' FROM Items",
                    "INSERT INTO ItemsBatch (iItemCode, vBatchName) SELECT iItemCode, N'B-2' FROM Items",
                    "INSERT INTO ItemBatchTransaction (iItemCode, iBatchID, iLocationID, dteTranDate, vDocType, iDocIDRef, iShowDocID, dTotalQtyPU) SELECT iItemCode, iBatchID, 1, '2024-04-05', N'ProductBatchOpen', 1, 1, 3 FROM ItemsBatch WHERE vBatchName = N'B-1'",
                    "INSERT INTO ItemBatchTransaction (iItemCode, iBatchID, iLocationID, dteTranDate, vDocType, iDocIDRef, iShowDocID, dTotalQtyPU) SELECT iItemCode, iBatchID, 1, '2024-04-05', N'ProductBatchOpen', 1, 1, 2 FROM ItemsBatch WHERE vBatchName = N'B-2'",
                    "INSERT INTO ItemBatchTransaction (iItemCode, iBatchID, iLocationID, dteTranDate, vDocType, iDocIDRef, iShowDocID, dTotalQtyPU) SELECT iItemCode, iBatchID, 1, '2024-04-09', N'Sale', 1, 1, -2 FROM ItemsBatch WHERE vBatchName = N'B-2'",
                })
                {
                    Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
                }
                IReportService service = Service("WELMERIO.Report.StockReports", "WELMERIO.Report.StockReports.Services.ReportService");
                // Stock_ProductBatchWise is the batch type whose screen has the unit, batch field
                // and suppress-zero boxes.
                SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.Stock, eReportType.Stock_ProductBatchWise);
                SetDates(hoster);
                // run rebuilds the worker from the screen on each call, so ticks set before the
                // second call are read. It returns the report's first data table.
                Func<System.Data.DataTable> run = () => Tables(service.GetReportWorkerObj(eMainReportType.Stock, eReportType.Stock_ProductBatchWise, Company(), dbh, hoster)
                    .CreateCrystalObjFromParam(new ReportPresenter { ReportHeading = "Batch Stock" }, hoster))[0];

                // "Primary unit" is ticked as the screen opens: the batches are shown in boxes.
                Assert.Equal(new[] { "B-1 Box", "B-2 Box" }, run().Rows.Cast<System.Data.DataRow>().Select(r => r["vBatchName"] + " " + r["vReportUnit"]).OrderBy(s => s).ToArray());

                // With the batch fields shown, "Suppress zero balances" leaves the sold-out batch out.
                ((ExCheckBox)hoster.GetUserCtrlFromName("IFBChk")).SelectedValue = "Checked";
                ((ExCheckBox)hoster.GetUserCtrlFromName("SuppressZero")).SelectedValue = "Checked";
                // B-2 opened with 2 and sold 2 on 9 April, a balance of 0, so with both boxes
                // ticked it drops out while B-1 with 3 stays. The first run lists both batches in
                // the primary unit; its rows are sorted because their order is not what is checked
                // there.
                Assert.Equal(new[] { "B-1" }, run().Rows.Cast<System.Data.DataRow>().Select(r => r["vBatchName"].ToString()).ToArray());
            }
        }

        /// <summary>
        /// Batch valuation as on 30 April and batch detail over April, run on opening rows saved
        /// with no date, no document reference and no shown ID.
        /// </summary>
        [Fact]
        public void BatchValuationAndDetailReportLeaveOutSoldOutBatchesAndUntouchedBatches()
        {
            const string db = "WELMERIO_StockBatchValue";
            SchemaTests.CreateCompany(db, WELMERIO.SQL.Script.CompanyTemplate.GetScript(WELMERIO.SQL.Script.CompanyTemplate.GetTemplateList(16)[0], 16));
            using (var dbh = new DBH(true, db))
            {
                foreach (string sql in new[]
                {
                    // Opened as Product Opening by Batch saves it (no date): B-1 with 3, B-2 with 2; the sale of 9 April
                    // sells B-2 out, the sale of 12 April takes 1 from B-1 and none from B-2.
                    "INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolBatchEnabled, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Widget', N'WID', 1, 1, 1, 1, 1, 1, 1, 1, 1, 1)",
                    "INSERT INTO ItemsBatch (iItemCode, vBatchName, dSalRatePU) SELECT iItemCode, N'B-1', 5 FROM Items",
                    "INSERT INTO ItemsBatch (iItemCode, vBatchName, dSalRatePU) SELECT iItemCode, N'B-2', 5 FROM Items",
                    "INSERT INTO ItemBatchTransaction (iItemCode, iBatchID, iLocationID, vDocType, dTotalQtyPU) SELECT iItemCode, iBatchID, 1, N'ProductBatchOpen', 3 FROM ItemsBatch WHERE vBatchName = N'B-1'",
                    "INSERT INTO ItemBatchTransaction (iItemCode, iBatchID, iLocationID, vDocType, dTotalQtyPU) SELECT iItemCode, iBatchID, 1, N'ProductBatchOpen', 2 FROM ItemsBatch WHERE vBatchName = N'B-2'",
                    "INSERT INTO ItemBatchTransaction (iItemCode, iBatchID, iLocationID, dteTranDate, vDocType, iDocIDRef, iShowDocID, dTotalQtyPU) SELECT iItemCode, iBatchID, 1, '2024-04-09', N'Sale', 1, 1, -2 FROM ItemsBatch WHERE vBatchName = N'B-2'",
                    "INSERT INTO ItemBatchTransaction (iItemCode, iBatchID, iLocationID, dteTranDate, vDocType, iDocIDRef, iShowDocID, dTotalQtyPU) SELECT iItemCode, iBatchID, 1, '2024-04-12', N'Sale', 2, 2, CASE vBatchName WHEN N'B-1' THEN -1 ELSE 0 END FROM ItemsBatch",
                })
                {
                    Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
                }
                // One service serves both screens below.
                IReportService service = Service("WELMERIO.Report.StockReports", "WELMERIO.Report.StockReports.Services.ReportService");

                // The batch valuation at sale rate as on 30 April values only the batch still in stock.
                SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.Stock, eReportType.StockBatchValuationOne);
                ((ExDateCtrl)hoster.GetUserCtrlFromName("AsOn")).DateValue = new DateTime(2024, 4, 30);
                ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("ValMethod")).Value = "s";
                // "s" asks for valuation at the sale rate. B-1 holds 3 − 1 = 2, valued at its
                // dSalRatePU of 5 for 10. B-2 holds 2 − 2 + 0 = 0 and is expected to be absent.
                // The undated opening rows must count as stock before 30 April for these balances
                // to hold.
                Assert.Equal(new[] { "B-1 2 10" }, Tables(service.GetReportWorkerObj(eMainReportType.Stock, eReportType.StockBatchValuationOne, Company(), dbh, hoster)
                    .CreateCrystalObjFromParam(new ReportPresenter { ReportHeading = "Batch Valuation" }, hoster))[0].Rows.Cast<System.Data.DataRow>()
                    .Select(r => r["BatchName"] + " " + r["BalanceQty"] + " " + r["BalanceValue"]).ToArray());

                // The batch stock in detail lists each batch's documents: the sale of 12 April did not touch B-2.
                hoster = service.GetSelectionHoster(eMainReportType.Stock, eReportType.Stock_ProductBatchWise);
                // A new screen for the detail type; its DSummary set to "d" asks for one row per
                // document.
                SetDates(hoster);
                ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary")).Value = "d";
                // Each batch is expected to show its opening and one sale. The opening rows were
                // saved without iShowDocID and show 0. B-2's sale is document 1 of 9 April; its 12
                // April row of quantity 0 yields no line, so B-1's sale is document 2. The sort
                // removes row order from the check.
                Assert.Equal(new[] { "B-1 ProductBatchOpen 0", "B-1 Sale 2", "B-2 ProductBatchOpen 0", "B-2 Sale 1" }, Tables(service.GetReportWorkerObj(eMainReportType.Stock, eReportType.Stock_ProductBatchWise, Company(), dbh, hoster)
                    .CreateCrystalObjFromParam(new ReportPresenter { ReportHeading = "Batch Stock" }, hoster))[0].Rows.Cast<System.Data.DataRow>()
                    .Select(r => r["vBatchName"] + " " + r["vDocType"] + " " + r["iShowDocID"]).OrderBy(x => x).ToArray());
            }
        }

        /// <summary>
        /// Location valuation where one item appears at the location only on a sale line of
        /// quantity 0.
        /// </summary>
        [Fact]
        public void LocationStockValuationLeavesOutAnItemThatOnlyHadALineOfNoQuantityThere()
        {
            const string db = "WELMERIO_StockValueLoc";
            SchemaTests.CreateCompany(db, WELMERIO.SQL.Script.CompanyTemplate.GetScript(WELMERIO.SQL.Script.CompanyTemplate.GetTemplateList(16)[0], 16));
            using (var dbh = new DBH(true, db))
            {
                foreach (string sql in new[]
                {
                    // 5 Widgets bought at North on 3 April; a sale there on 9 April has 1 Widget and a Gadget line of quantity 0.
                    "INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Widget', N'WID', 1, 1, 1, 1, 1, 1, 1, 1, 1), (N'Gadget', N'GAD', 2, 1, 1, 1, 1, 1, 1, 1, 1)",
                    "INSERT INTO Location (vLocationName) VALUES (N'North')",
                    "INSERT INTO ItemTransaction (iItemCode, iLocationID, dteTranDate, vDocType, iDocIDRef, iShowDocID, dQtyPU) SELECT iItemCode, (SELECT iLocationID FROM Location), '2024-04-03', N'Purchase', 1, 1, 5 FROM Items WHERE vItemShortName = N'WID'",
                    "INSERT INTO ItemTransaction (iItemCode, iLocationID, dteTranDate, vDocType, iDocIDRef, iShowDocID, dQtyPU) SELECT iItemCode, (SELECT iLocationID FROM Location), '2024-04-09', N'Sale', 1, 1, iItemUserGivenCode - 2 FROM Items",
                })
                {
                    // The sale quantity iItemUserGivenCode − 2 gives −1 for the Widget (code 1)
                    // and 0 for the Gadget (code 2). Both items are taken from one SELECT, which
                    // puts both lines on sale document 1.
                    Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
                }
                IReportService service = Service("WELMERIO.Report.StockReports", "WELMERIO.Report.StockReports.Services.ReportService");
                SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.Stock, eReportType.LocValuationOne);
                ((ExDateCtrl)hoster.GetUserCtrlFromName("AsOn")).DateValue = new DateTime(2024, 4, 30);
                ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("ValMethod")).Value = "s";
                // At North the Widget holds 5 − 1 = 4 and is the only row expected; the Gadget's 0
                // line must not produce a row. Rows for other locations are filtered out before
                // comparing.
                Assert.Equal(new[] { "North Widget 4" }, Tables(service.GetReportWorkerObj(eMainReportType.Stock, eReportType.LocValuationOne, Company(), dbh, hoster)
                    .CreateCrystalObjFromParam(new ReportPresenter { ReportHeading = "Valuation" }, hoster))[0].Rows.Cast<System.Data.DataRow>()
                    .Where(r => r["Location"].ToString() == "North").Select(r => r["Location"] + " " + r["ItemFullName"] + " " + r["BalanceQty"]).ToArray());
            }
        }

        /// <summary>
        /// Reads a stock adjustment's batch rows straight from its query class, built with false,
        /// whose GetTransactionBillItemsData is called through reflection.
        /// </summary>
        [Fact]
        public void StockBatchAdjustmentLinesCarryOnlyTheirOwnBatches()
        {
            const string db = "WELMERIO_StockBatchAdjust";
            SchemaTests.CreateCompany(db, WELMERIO.SQL.Script.CompanyTemplate.GetScript(WELMERIO.SQL.Script.CompanyTemplate.GetTemplateList(16)[0], 16));
            using (var dbh = new DBH(true, db))
            {
                // The cross join of the one document with both items makes one line per item, with
                // iSL set to the item's code and the quantity 4 − code: 3 Widgets and 2 Gadgets.
                // The batch rows join each item to its own batch and tie back to the line through
                // iDocRowSL.
                foreach (string sql in new[]
                {
                    // One production entry: line 1 makes 3 Widgets in batch W-1, line 2 makes 2 Gadgets in batch G-1.
                    "INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolBatchEnabled, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Widget', N'WID', 1, 1, 1, 1, 1, 1, 1, 1, 1, 1), (N'Gadget', N'GAD', 2, 1, 1, 1, 1, 1, 1, 1, 1, 1)",
                    "INSERT INTO ItemsBatch (iItemCode, vBatchName) SELECT iItemCode, CASE vItemShortName WHEN N'WID' THEN N'W-1' ELSE N'G-1' END FROM Items",
                    "INSERT INTO StockAdjustmentDoc (dteDocDate, vRemarks) VALUES ('2024-04-10', N'')",
                    "INSERT INTO StockAdjustmentItems (iDocNo, iSL, iItemCode, cAddLess, dQty, iUnitCode, vDescription, dNetQtyPU, dRate, dAmount) SELECT D.iDocNo, I.iItemUserGivenCode, I.iItemCode, N'+', 4 - I.iItemUserGivenCode, 1, N'', 4 - I.iItemUserGivenCode, 10, 10 * (4 - I.iItemUserGivenCode) FROM StockAdjustmentDoc AS D, Items AS I",
                    "INSERT INTO ItemBatchTransaction (iItemCode, iBatchID, iDocIDRef, iDocRowSL, dteTranDate, vDocType, dTotalQtyPU) SELECT I.iItemCode, B.iBatchID, D.iDocNo, I.iItemUserGivenCode, D.dteDocDate, N'StockAdjustment', 4 - I.iItemUserGivenCode FROM StockAdjustmentDoc AS D, Items AS I INNER JOIN ItemsBatch AS B ON B.iItemCode = I.iItemCode",
                })
                {
                    Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
                }
                // The query type is loaded and built by name, so a renamed type or constructor
                // fails here with a type or missing-method error.
                object query = Make("WELMERIO.Report.DBHelper.Classes", "WELMERIO.Report.DBHelper.Classes.StockAdjustment.StockBatchAdjustmentTranSQL", false);
                // get reads a public property by name; a name the row type lacks makes GetProperty
                // return null and the call throw.
                Func<object, string, object> get = (o, name) => o.GetType().GetProperty(name).GetValue(o, null);
                Assert.Equal(new[] { "1 W-1 3", "2 G-1 2" }, ((System.Collections.IEnumerable)query.GetType().GetMethod("GetTransactionBillItemsData").Invoke(query, new object[] { dbh }))
                    .Cast<object>().Select(r => get(r, "iSL") + " " + get(r, "vBatchName") + " " + get(r, "dBatchTotalQtyPU")).OrderBy(x => x).ToArray());
            }
        }

        /// <summary>
        /// Reads a transfer's batch rows through the transfer query class's
        /// GetTransactionBillItemData, called by reflection.
        /// </summary>
        [Fact]
        public void StockBatchTransferLinesCarryOnlyTheirOwnBatchAsItCameIn()
        {
            const string db = "WELMERIO_StockBatchTransfer";
            SchemaTests.CreateCompany(db, WELMERIO.SQL.Script.CompanyTemplate.GetScript(WELMERIO.SQL.Script.CompanyTemplate.GetTemplateList(16)[0], 16));
            using (var dbh = new DBH(true, db))
            {
                // Line quantity is 4 − code and rate is 3 + 2 × code, so the Widget moves 3 at 5
                // for 15 and the Gadget moves 2 at 7 for 14. The cross join with Location writes
                // each batch row twice: negated at North, the source, and positive at South.
                foreach (string sql in new[]
                {
                    // One transfer North -> South: line 1 takes 3 Widgets (15), line 2 takes 2 Gadgets (14), each from its
                    // item's batch B-1; the save writes each line's batch out of North and into South.
                    "INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolBatchEnabled, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Widget', N'WID', 1, 1, 1, 1, 1, 1, 1, 1, 1, 1), (N'Gadget', N'GAD', 2, 1, 1, 1, 1, 1, 1, 1, 1, 1)",
                    "INSERT INTO Location (vLocationName) VALUES (N'North'), (N'South')",
                    "INSERT INTO ItemsBatch (iItemCode, vBatchName) SELECT iItemCode, N'B-1' FROM Items",
                    "INSERT INTO InterStockTransferDoc (dteDocDate, iSourceLocationID, iDestinationLocationID, vRemarks) SELECT '2024-04-10', (SELECT iLocationID FROM Location WHERE vLocationName = N'North'), (SELECT iLocationID FROM Location WHERE vLocationName = N'South'), N''",
                    "INSERT INTO InterStockTransferItems (iDocNo, iSL, iItemCode, dQty, iUnitCode, vDescription, dNetQtyPU, dRate, dAmount) SELECT D.iDocNo, I.iItemUserGivenCode, I.iItemCode, 4 - I.iItemUserGivenCode, 1, N'', 4 - I.iItemUserGivenCode, 3 + 2 * I.iItemUserGivenCode, (4 - I.iItemUserGivenCode) * (3 + 2 * I.iItemUserGivenCode) FROM InterStockTransferDoc AS D, Items AS I",
                    "INSERT INTO ItemBatchTransaction (iItemCode, iBatchID, iLocationID, iDocIDRef, iShowDocID, iDocRowSL, dteTranDate, vDocType, dTotalQtyPU, dAmount) SELECT T.iItemCode, B.iBatchID, L.iLocationID, D.iDocNo, D.iDocNo, T.iSL, D.dteDocDate, N'InterStockTransfer', CASE WHEN L.iLocationID = D.iSourceLocationID THEN -T.dNetQtyPU ELSE T.dNetQtyPU END, T.dAmount FROM InterStockTransferDoc AS D INNER JOIN InterStockTransferItems AS T ON T.iDocNo = D.iDocNo INNER JOIN ItemsBatch AS B ON B.iItemCode = T.iItemCode, Location AS L",
                })
                {
                    Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
                }
                object query = Make("WELMERIO.Report.DBHelper.Classes", "WELMERIO.Report.DBHelper.Classes.StockTransferData.StockBatchTransferSQL");
                Func<object, string, object> get = (o, name) => o.GetType().GetProperty(name).GetValue(o, null);
                // Only the incoming side is expected, one row per line with positive quantity and
                // the line's amount: "1 B-1 3 15" and "2 B-1 2 14". The outgoing North rows must
                // not be listed.
                Assert.Equal(new[] { "1 B-1 3 15", "2 B-1 2 14" }, ((System.Collections.IEnumerable)query.GetType().GetMethod("GetTransactionBillItemData").Invoke(query, new object[] { dbh }))
                    .Cast<object>().Select(r => get(r, "iSL") + " " + get(r, "vBatchName") + " " + get(r, "dBatchTotalQtyPU") + " " + get(r, "dBatchAmount")).OrderBy(x => x).ToArray());
            }
        }

        /// <summary>
        /// Average-rate batch valuation at South after one transfer line split over two batches.
        /// </summary>
        [Fact]
        public void LocationBatchAverageRateTakesEachBatchsOwnAmountOfATransferLine()
        {
            const string db = "WELMERIO_StockBatchTransferRate";
            SchemaTests.CreateCompany(db, WELMERIO.SQL.Script.CompanyTemplate.GetScript(WELMERIO.SQL.Script.CompanyTemplate.GetTemplateList(16)[0], 16));
            using (var dbh = new DBH(true, db))
            {
                // Each view adds dTaxableTotal, the sum of the bill's item taxable values, to
                // every bill column.
                foreach (string sql in new[]
                {
                    // The bill views the registers make in the open company (DayRegisterBase) are made here in the test's own.
                    "CREATE VIEW PurchaseBill_VW AS SELECT PB.*, (SELECT SUM(dTaxableValue) FROM PurchaseItems AS PIT WHERE PIT.iDocNo = PB.iDocNo) AS dTaxableTotal FROM PurchaseBill AS PB",
                    "CREATE VIEW SaleBill_VW AS SELECT SB.*, (SELECT SUM(dTaxableValue) FROM SaleItems AS SIT WHERE SIT.iDocNo = SB.iDocNo) AS dTaxableTotal FROM SaleBill AS SB",
                    // Widgets at 5 opened in batches B-1 and B-2: 10 each at North, 1 each at South. One transfer line sends
                    // 5 of them (25) North -> South: 3 from B-1 (15) and 2 from B-2 (10).
                    "INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, dOpeningRate, bolStockable, bolBatchEnabled, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Widget', N'WID', 1, 1, 1, 1, 1, 1, 5, 1, 1, 1, 1)",
                    "INSERT INTO Location (vLocationName) VALUES (N'North'), (N'South')",
                    "INSERT INTO ItemsBatch (iItemCode, vBatchName) SELECT iItemCode, N'B-1' FROM Items UNION ALL SELECT iItemCode, N'B-2' FROM Items",
                    "INSERT INTO ItemBatchTransaction (iItemCode, iBatchID, iLocationID, vDocType, dTotalQtyPU) SELECT B.iItemCode, B.iBatchID, L.iLocationID, N'ProductBatchOpen', CASE L.vLocationName WHEN N'North' THEN 10 ELSE 1 END FROM ItemsBatch AS B, Location AS L",
                    "INSERT INTO InterStockTransferDoc (dteDocDate, iSourceLocationID, iDestinationLocationID, vRemarks) SELECT '2024-04-10', (SELECT iLocationID FROM Location WHERE vLocationName = N'North'), (SELECT iLocationID FROM Location WHERE vLocationName = N'South'), N''",
                    "INSERT INTO InterStockTransferItems (iDocNo, iSL, iItemCode, dQty, iUnitCode, vDescription, dNetQtyPU, dRate, dAmount) SELECT D.iDocNo, 1, I.iItemCode, 5, 1, N'', 5, 5, 25 FROM InterStockTransferDoc AS D, Items AS I",
                    "INSERT INTO ItemBatchTransaction (iItemCode, iBatchID, iLocationID, iDocIDRef, iShowDocID, iDocRowSL, dteTranDate, vDocType, dTotalQtyPU, dAmount) SELECT B.iItemCode, B.iBatchID, L.iLocationID, D.iDocNo, D.iDocNo, 1, D.dteDocDate, N'InterStockTransfer', CASE WHEN B.vBatchName = N'B-1' THEN 3 ELSE 2 END * CASE WHEN L.iLocationID = D.iSourceLocationID THEN -1 ELSE 1 END, CASE WHEN B.vBatchName = N'B-1' THEN 15 ELSE 10 END FROM InterStockTransferDoc AS D, ItemsBatch AS B, Location AS L",
                })
                {
                    // At South both batches open at 1 at the item's opening rate 5, since the
                    // opening rows carry no amount. B-1 then receives 3 for 15, giving (5 + 15) /
                    // 4 = 5. B-2 receives 2 for 10, giving (5 + 10) / 3 = 5. Taking the line's 25
                    // for each batch would give 7.5 and 10.
                    Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
                }
                IReportService service = Service("WELMERIO.Report.StockReports", "WELMERIO.Report.StockReports.Services.ReportService");
                SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.Stock, eReportType.LocStockBatchValuationOne);
                ((ExDateCtrl)hoster.GetUserCtrlFromName("AsOn")).DateValue = new DateTime(2024, 4, 30);
                ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("ValMethod")).Value = "a";

                // At South both batches keep the average rate 5: each batch brings in its own amount, not the line's.
                Assert.Equal(new[] { "B-1 5", "B-2 5" }, Tables(service.GetReportWorkerObj(eMainReportType.Stock, eReportType.LocStockBatchValuationOne, Company(), dbh, hoster)
                    .CreateCrystalObjFromParam(new ReportPresenter { ReportHeading = "Batch Valuation" }, hoster))[0].Rows.Cast<System.Data.DataRow>()
                    .Where(r => r["Location"].ToString() == "South").Select(r => r["BatchName"] + " " + r["Rate"]).OrderBy(x => x).ToArray());
            }
        }

        /// <summary>
        /// First-in-first-out valuation limited to one location. Stock moved away from that
        /// location must leave its balance.
        /// </summary>
        [Fact]
        public void FifoLocationValuationOfOneLocationTakesOutWhatItTransferredAway()
        {
            const string db = "WELMERIO_StockFifoTransfer";
            SchemaTests.CreateCompany(db, WELMERIO.SQL.Script.CompanyTemplate.GetScript(WELMERIO.SQL.Script.CompanyTemplate.GetTemplateList(16)[0], 16));
            using (var dbh = new DBH(true, db))
            {
                // Opening stock goes into ItemOpening, while the transfer is written to
                // ItemTransaction as −4 at North and +4 at South.
                foreach (string sql in new[]
                {
                    // The bill views the registers make in the open company (DayRegisterBase) are made here in the test's own.
                    "CREATE VIEW PurchaseBill_VW AS SELECT PB.*, (SELECT SUM(dTaxableValue) FROM PurchaseItems AS PIT WHERE PIT.iDocNo = PB.iDocNo) AS dTaxableTotal FROM PurchaseBill AS PB",
                    "CREATE VIEW SaleBill_VW AS SELECT SB.*, (SELECT SUM(dTaxableValue) FROM SaleItems AS SIT WHERE SIT.iDocNo = SB.iDocNo) AS dTaxableTotal FROM SaleBill AS SB",
                    // 10 Widgets opened at North at 5; 4 of them transferred North -> South on 10 April.
                    "INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, dOpeningRate, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Widget', N'WID', 1, 1, 1, 1, 1, 1, 5, 1, 1, 1)",
                    "INSERT INTO Location (vLocationName) VALUES (N'North'), (N'South')",
                    "INSERT INTO ItemOpening (iItemCode, iLocationID, dQtyPU) SELECT iItemCode, (SELECT iLocationID FROM Location WHERE vLocationName = N'North'), 10 FROM Items",
                    "INSERT INTO InterStockTransferDoc (dteDocDate, iSourceLocationID, iDestinationLocationID, vRemarks) SELECT '2024-04-10', (SELECT iLocationID FROM Location WHERE vLocationName = N'North'), (SELECT iLocationID FROM Location WHERE vLocationName = N'South'), N''",
                    "INSERT INTO InterStockTransferItems (iDocNo, iSL, iItemCode, dQty, iUnitCode, vDescription, dNetQtyPU, dRate, dAmount) SELECT D.iDocNo, 1, I.iItemCode, 4, 1, N'', 4, 5, 20 FROM InterStockTransferDoc AS D, Items AS I",
                    "INSERT INTO ItemTransaction (iItemCode, iLocationID, dteTranDate, vDocType, iDocIDRef, iShowDocID, dQtyPU) SELECT I.iItemCode, L.iLocationID, '2024-04-10', N'InterStockTransfer', 1, 1, CASE L.vLocationName WHEN N'North' THEN -4 ELSE 4 END FROM Items AS I, Location AS L",
                })
                {
                    Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
                }
                IReportService service = Service("WELMERIO.Report.StockReports", "WELMERIO.Report.StockReports.Services.ReportService");
                SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.Stock, eReportType.LocValuationOne);
                ((ExDateCtrl)hoster.GetUserCtrlFromName("AsOn")).DateValue = new DateTime(2024, 4, 30);
                ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("ValMethod")).Value = "f";
                // North's ID is read back because Location assigns it on insert. Pick then limits
                // LocationChk to that one ID. The expected row is 10 opened − 4 sent = 6 at 5 =
                // 30. The assert applies no location filter, so the pick alone must keep South's 4
                // out.
                Pick(hoster, "LocationChk", dbh.GetInitedDataTableObject("SELECT iLocationID FROM Location WHERE vLocationName = N'North'").Rows[0][0]);

                // North alone, first in first out: the 6 left of the 10 opened at 5.
                Assert.Equal(new[] { "North Widget 6 30" }, Tables(service.GetReportWorkerObj(eMainReportType.Stock, eReportType.LocValuationOne, Company(), dbh, hoster)
                    .CreateCrystalObjFromParam(new ReportPresenter { ReportHeading = "Valuation" }, hoster))[0].Rows.Cast<System.Data.DataRow>()
                    .Select(r => r["Location"] + " " + r["ItemFullName"] + " " + r["BalanceQty"] + " " + r["BalanceValue"]).ToArray());
            }
        }

        /// <summary>
        /// GST sale register by document, date and product category, where one bill has the same
        /// item at the same rate on two lines.
        /// </summary>
        [Fact]
        public void GSTItemRegisterShowsTheUnitRateOfAnItemBilledOnTwoLines()
        {
            const string db = "WELMERIO_GSTItemRate";
            SchemaTests.CreateCompany(db, WELMERIO.SQL.Script.CompanyTemplate.GetScript(WELMERIO.SQL.Script.CompanyTemplate.GetTemplateList(16)[0], 16));
            using (var dbh = new DBH(true, db))
            {
                foreach (string sql in new[]
                {
                    // A cash bill of 5 April with the Widget at 50 on two lines: 2 and 1 pieces.
                    "INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Widget', N'WID', 1, 1, 1, 1, 1, 1, 1, 1, 1)",
                    "INSERT INTO SaleBill (iShowID, dteDocDate, iDRLedgerID, iCRLedgerID, dTotalProductValue, dNetBalance) VALUES (1, '2024-04-05', 2, 5, 150, 150)",
                    "INSERT INTO SaleItems (iDocNo, iSL, iItemCode, iUnitCode, dMainQty, dRate, dProductValue, dTaxableValue, dNetTotal) SELECT iDocNo, 1, (SELECT iItemCode FROM Items), 1, 2, 50, 100, 100, 100 FROM SaleBill",
                    "INSERT INTO SaleItems (iDocNo, iSL, iItemCode, iUnitCode, dMainQty, dRate, dProductValue, dTaxableValue, dNetTotal) SELECT iDocNo, 2, (SELECT iItemCode FROM Items), 1, 1, 50, 50, 50, 50 FROM SaleBill",
                })
                {
                    Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
                }
                // The register is constructed directly from a GSTSaleBill carrying From and Upto
                // plus the handle, with no screen or service involved.
                var register = new WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo.Date_ProductCategoryRegisterWithGST(
                    new WELMERIO.Report.DBHelper.Classes.GSTSaleBill { From = new DateTime(2024, 4, 1), Upto = new DateTime(2024, 4, 30) }, dbh);
                // Assert.Single requires the two lines to come back merged into one row: 2 + 1 = 3
                // pieces, a rate of 50, and 100 + 50 = 150 as the third value compared.
                var row = Assert.Single(register.DetailsWithItems());
                Assert.Equal(new[] { 3.0, 50.0, 150.0 }, new[] { row.Qty, row.Rate, row.Welmerio });
            }
        }

        /// <summary>
        /// Batch expiry setter run before and after picking. The four pick boxes have no Value in
        /// the XML, and with them ItemCondition comes out empty.
        /// </summary>
        [Fact]
        public void BatchExpiryReportFiltersByThePickedProductsCategoriesGroupsAndBatches()
        {
            SelectionHoster hoster = Screen("<ExCheck Name=\"unitChk\" Text=\"Primary unit\" Value=\"Checked\"/>"
                + "<ExCheck Name=\"ProductChk\" Text=\"All products\"/><ExCheck Name=\"CategoryChk\" Text=\"All categories\"/>"
                + "<ExCheck Name=\"GroupChk\" Text=\"All groups\"/><ExCheck Name=\"ProductBatchChk\" Text=\"All batches\"/>");
            // The setter is built with null, a company and false, and no database handle.
            var setter = (ICrystalReportParam)Make("WELMERIO.Report.StockReports",
                "WELMERIO.Report.StockReports.Classes.Batch.StockProductBatchExpiry", null, Company(), false);
            var report = new ReportClass();

            // With nothing picked, ItemCondition is empty. Date1 is the day after Upto, so 30
            // April gives 2024/05/01. The ticked unitChk gives UTYPE PU.
            setter.SetParametters(report, new ReportPresenter { ReportHeading = "Batch Expiry" }, hoster);
            Assert.Equal("", Param(report, "ItemCondition"));
            Assert.Equal("2024/05/01", Param(report, "Date1"));
            Assert.Equal("PU", Param(report, "UTYPE"));

            // Products 4 and 8, category 2, group 6 and batch B-01 are picked; the second
            // SetParametters call reuses the report and overwrites the first call's values.
            Pick(hoster, "ProductChk", 4, 8);
            Pick(hoster, "CategoryChk", 2);
            Pick(hoster, "GroupChk", 6);
            Pick(hoster, "ProductBatchChk", "B-01");
            setter.SetParametters(report, new ReportPresenter { ReportHeading = "Batch Expiry" }, hoster);
            // Products filter IT.iItemCode, categories IT.iSGroupCode and groups IT.iPGroupCode,
            // each list starting with 0 before the picks. Batches filter vBatchName, quoted, with
            // '<' first. Every part begins with AND.
            Assert.Equal(" AND IT.iItemCode IN (0,4,8) AND IT.iSGroupCode IN (0,2) AND IT.iPGroupCode IN (0,6) AND vBatchName IN ('<','B-01')",
                Param(report, "ItemCondition"));
            // The heading object txtFromToDate shows only Upto, as dd/MM/yyyy.
            Assert.Equal(" AS ON 30/04/2024", ((TextObject)report.ReportDefinition.ReportObjects["txtFromToDate"]).Text);
        }

        /// <summary>
        /// Sale tax summary from the tax reports service, built without a database, which points
        /// one summary layout at the sale bill tables through parameters.
        /// </summary>
        [Fact]
        public void SaleTaxSummaryScreenRunsTheSummaryOnTheSaleBillTables()
        {
            IReportService service = Service("WELMERIO.Report.TaxReports", "WELMERIO.Report.TaxReports.Services.ReportService");
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.TaxReports, eReportType.SaleTax);
            SetDates(hoster);
            ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary")).Value = "d";

            // A null handle is enough here because only parameters and the layout type are
            // checked, not rows.
            IReportWorker worker = service.GetReportWorkerObj(eMainReportType.TaxReports, eReportType.SaleTax, Company(), null, hoster);
            ReportClass report = worker.CreateCrystalObjFromParam(new ReportPresenter { ReportHeading = "Sale Tax Summary" }, hoster);

            Assert.Equal("TaxSummary", report.GetType().Name);
            Assert.Equal("SaleBill", Param(report, "BILL_TABLE_NAME"));
            Assert.Equal("SaleItems", Param(report, "BILL_ITEMS_TABLE_NAME"));
            // The date range runs from From to the day after Upto, so 30 April ends the range at
            // 2024/05/01.
            Assert.Equal("'2024/04/01' AND '2024/05/01'", Param(report, "dateCondition"));
            // DSummary "d" sets showBillDetails true.
            Assert.Equal(true, Param(report, "showBillDetails"));
            // FromToDate shows both dates as dd/MM/yyyy, joined by To.
            Assert.Equal("01/04/2024 To 30/04/2024", Param(report, "FromToDate"));
        }

        /// <summary>
        /// Tax register by date, built on a bare database with hand-made tables rather than the
        /// template schema.
        /// </summary>
        [Fact]
        public void TaxRegisterDateWiseSumsTaxableValueAndTaxADayAndLedger()
        {
            const string db = "WELMERIO_ReportRegister";
            // The connection goes to master because a database cannot be dropped by the connection
            // using it. Dropping then recreating makes every run start empty.
            var sqlcsb = DBH.GetSettingConStringBuilder();
            sqlcsb.InitialCatalog = "master";
            using (var dbh = new DBH("setup", sqlcsb, true))
            {
                dbh.ExecuteNonQuery("IF DB_ID('" + db + "') IS NOT NULL DROP DATABASE " + db, true);
                dbh.ExecuteNonQuery("CREATE DATABASE " + db, true);
            }
            using (var dbh = new DBH(true, db))
            {
                // The tables hold just the columns filled below.
                foreach (string sql in new[]
                {
                    "CREATE TABLE SaleBill (iDocNo int PRIMARY KEY, iShowID int, dteDocDate datetime, bolInclusiveTax bit, dTotalProductValue float, dDiscountTotal float, dTaxTotal float, dTermTotal float)",
                    "CREATE TABLE SaleItems (iDocNo int, iSL int, dTaxableValue float)",
                    "CREATE TABLE SaleTaxes (iDocNo int, iItemSL int, iTaxTypeID int, iLedgerID int, dAmount float)",
                    "CREATE TABLE TaxTypes (iTaxTypeID int PRIMARY KEY, vTaxType nvarchar(50))",
                    "CREATE TABLE GLedger (iLedgerID int PRIMARY KEY, vLedgerName nvarchar(50))",
                    "INSERT INTO TaxTypes VALUES (1, N'VAT')",
                    "INSERT INTO GLedger VALUES (11, N'VAT 5%')",
                    // Two taxed bills on 5 April (one late in the day), an untaxed one on 6 April, one after April.
                    "INSERT INTO SaleBill VALUES (1, 101, '2024-04-05 10:00', 0, 100, 0, 5, 0), (2, 102, '2024-04-05 19:30', 0, 40, 0, 2, 1), (3, 103, '2024-04-06', 1, 70, 0, 0, 0), (4, 104, '2024-05-02', 0, 500, 0, 25, 0)",
                    "INSERT INTO SaleItems VALUES (1, 1, 100), (2, 1, 40), (3, 1, 70), (4, 1, 500)",
                    "INSERT INTO SaleTaxes VALUES (1, 1, 1, 11, 5), (2, 1, 1, 11, 2), (4, 1, 1, 11, 25)",
                })
                {
                    dbh.ExecuteNonQuery(sql, true);
                }

                SelectionHoster hoster = Screen("<ExCheck Name=\"taxLedger\" Text=\"All tax ledgers\" Value=\"Checked\"/>"
                    + "<ExCheck Name=\"includeReturn\" Text=\"Include returns\" Value=\"UnChecked\"/>");
                // The handler receives the handle and reads its rows while SetParametters runs;
                // the rows land in the report's first data table.
                var setter = (ICrystalReportParam)Make("WELMERIO.Report.TaxRegister", "WELMERIO.Report.TaxRegister.Classes.TaxRegisterDateReportHandler",
                    eMainReportType.SaleReport, eReportType.PurchaseTaxRegisterDatewise, Company(), dbh);
                var report = new ReportClass();

                // For 5 April: A is 100 + 40 = 140, B is 5 + 2 = 7, C is 140 + 7 + 1 = 148 with no
                // discounts, and D is bill 102's term of 1. The first and last shown IDs are 101
                // and 102, and the 19:30 bill still counts on 5 April. Bill 103 of 6 April has no
                // tax rows and appears under "0% Tax" with tax 0 and C 70. Bill 104 of 2 May is
                // outside the range.
                setter.SetParametters(report, new ReportPresenter { ReportHeading = "Sale Tax Register" }, hoster);

                // A: taxable value, B: tax, C: bill totals, D: bill terms, each a day and tax ledger, with the day's first and last bill.
                Assert.Equal(new[]
                {
                    "2024-04-05 A VAT 5% 140 101-102",
                    "2024-04-05 B VAT 5% 7 101-102",
                    "2024-04-05 C ~ 148 101-102",
                    "2024-04-05 D ~ 1 101-102",
                    "2024-04-06 A 0% Tax 70 103-103",
                    "2024-04-06 B 0% Tax 0 103-103",
                    "2024-04-06 C ~ 70 103-103",
                    "2024-04-06 D ~ 0 103-103",
                }, ReportRows(report));
            }
        }

        /// <summary>
        /// Date/Party button of the sale and sale return registers, run on one bare database with a
        /// bill and a return in April and a bill in May.
        /// </summary>
        [Fact]
        public void SaleAndSaleReturnRegistersDatePartyButtonListTheBillsOfTheDates()
        {
            const string db = "WELMERIO_SaleRegister";
            var sqlcsb = DBH.GetSettingConStringBuilder();
            sqlcsb.InitialCatalog = "master";
            // As in the tax register test, the database is dropped and recreated through master.
            using (var dbh = new DBH("setup", sqlcsb, true))
            {
                dbh.ExecuteNonQuery("IF DB_ID('" + db + "') IS NOT NULL DROP DATABASE " + db, true);
                dbh.ExecuteNonQuery("CREATE DATABASE " + db, true);
            }
            using (var dbh = new DBH(true, db))
            {
                // One column list serves both bill views, which are made here as plain tables
                // under the view names.
                const string bill = " (iDocNo int PRIMARY KEY, iShowID int, dteDocDate datetime, vRefNo nvarchar(20), iCRLedgerID int, iDRLedgerID int, vRemarks nvarchar(50),"
                    + " dTotalProductValue float, dDiscountTotal float, dTaxableTotal float, dTaxTotal float, dTermTotal float, dNetBalance float,"
                    + " vUserID nvarchar(20), bolInclusiveTax bit, dteDueDate datetime, vFormType nvarchar(10))";
                foreach (string sql in new[]
                {
                    "CREATE TABLE SaleBill_VW" + bill,
                    "CREATE TABLE SaleReturnBill_VW" + bill,
                    "CREATE TABLE Users (vUserID nvarchar(20), vUserName nvarchar(50))",
                    "CREATE TABLE GLedger (iLedgerID int PRIMARY KEY, vLedgerName nvarchar(50), iLedgerTypeID int, iPartyPGroupID int, iPartySGroupID int)",
                    "CREATE TABLE LedgerType (iLedgerTypeID int PRIMARY KEY, vTypeName nvarchar(50), vLedgerNature nvarchar(10))",
                    "CREATE TABLE PartyPGroup (iPartyPGroupID int PRIMARY KEY, vPartyPGroupName nvarchar(50))",
                    "CREATE TABLE PartySGroup (iPartySGroupID int PRIMARY KEY, vPartySGroupName nvarchar(50))",
                    "INSERT INTO GLedger VALUES (10, N'Sales', 0, 0, 0), (11, N'Ravi Stores', 0, 0, 0)",
                    // A bill and a return in April, a bill in May; a sale bill credits Sales, a return debits it.
                    "INSERT INTO SaleBill_VW VALUES (1, 101, '2024-04-05 10:00', N'', 10, 11, N'', 100, 0, 100, 5, 0, 105, N'ADMIN', 0, NULL, N''),"
                        + " (2, 102, '2024-05-02', N'', 10, 11, N'', 40, 0, 40, 2, 0, 42, N'ADMIN', 0, NULL, N'')",
                    "INSERT INTO SaleReturnBill_VW VALUES (1, 501, '2024-04-08', N'', 11, 10, N'', 20, 0, 20, 1, 0, 21, N'ADMIN', 0, NULL, N'')",
                })
                {
                    dbh.ExecuteNonQuery(sql, true);
                }

                // Each register window: its main report type, and the Date/Party button's report type.
                Func<eMainReportType, bool, string[]> rows = (main, isReturn) =>
                {
                    // The service's constructor takes a bool, false for the sale register and true
                    // for the return register. The screen and worker then take the main report
                    // type.
                    var service = (IReportService)Make("WELMERIO.Report.SalePurchaseRegisters", "WELMERIO.Report.SalePurchaseRegisters.Services.ReportService", isReturn);
                    SelectionHoster hoster = service.GetSelectionHoster(main, eReportType.DocDate_Party);
                    SetDates(hoster);
                    ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary")).Value = "d";
                    // The worker runs its query on this database, and the first data table holds
                    // one row per bill in the range.
                    ReportClass report = service.GetReportWorkerObj(main, eReportType.DocDate_Party, Company(), dbh, hoster)
                        .CreateCrystalObjFromParam(new ReportPresenter { ReportHeading = "Date Wise Party Wise" }, hoster);
                    // Net is converted to double so 105 prints as 105 whatever the column type.
                    return Tables(report)[0].Rows.Cast<System.Data.DataRow>()
                        .Select(r => ((DateTime)r["DocDate"]).ToString("yyyy-MM-dd") + " " + r["Group1"] + " " + r["BillType"] + " " + r["DOC"] + " " + Convert.ToDouble(r["Net"])).ToArray();
                };

                // Only bill 101 of 5 April is expected; bill 102 of 2 May falls outside the range.
                // Group1 shows ledger 11's name, which is the debit side of a sale bill.
                Assert.Equal(new[] { "2024-04-05 Ravi Stores SB 101 105" }, rows(eMainReportType.SALE, false));
                // The return credits ledger 11 and debits ledger 10, yet Group1 still names ledger
                // 11, so the party stays the non-sales side. It is marked SBR with net 21.
                Assert.Equal(new[] { "2024-04-08 Ravi Stores SBR 501 21" }, rows(eMainReportType.SaleReturn, true));
            }
        }

        /// <summary>
        /// Reads the report's non-public Tables property through reflection, the data tables a
        /// worker or handler filled; tests use index 0. If the property were absent, GetProperty
        /// would return null and GetValue would throw NullReferenceException.
        /// </summary>
        private static IList<System.Data.DataTable> Tables(ReportDocument report)
        {
            return (IList<System.Data.DataTable>)typeof(ReportDocument).GetProperty("Tables", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(report, null);
        }

        /// <summary>
        /// Builds one text per tax register row: date, vTypeAMT, vTaxLedger, amount and the
        /// first-last show IDs. The ordinal sort orders rows by date then type letter, so the
        /// table's own row order does not affect the comparison.
        /// </summary>
        private static string[] ReportRows(ReportDocument report)
        {
            return Tables(report)[0].Rows.Cast<System.Data.DataRow>()
                .Select(r => ((DateTime)r["dteDocDate"]).ToString("yyyy-MM-dd") + " " + r["vTypeAMT"] + " " + r["vTaxLedger"] + " " + Convert.ToDouble(r["dAmount"])
                    + " " + r["iSBNO"] + "-" + r["iMBNO"])
                .OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// Selection logic that holds no data and issues no SQL; Pick uses it so rows can be added
        /// to a pick list directly.
        /// </summary>
        private class PickedList : SelectionBase
        {
            /// <summary>
            /// No handle is kept, since nothing is queried.
            /// </summary>
            public override void SetDBH(DBH dbh) { }
            public override System.Xml.XmlDocument GetColumnInfo()
            {
                var xDoc = new System.Xml.XmlDocument();
                // Declares a visible TEXT column Name and a hidden TEXT column ID marked
                // UserSelection.
                xDoc.LoadXml("<Columns><Column Type=\"TEXT\">Name</Column><Column Type=\"TEXT\" UserSelection=\"true\" Visibility=\"false\">ID</Column></Columns>");
                return xDoc;
            }
            /// <summary>
            /// Reports an empty list: zero rows, −1 for any ID lookup, a null cell for any
            /// position, and null for both SQL texts.
            /// </summary>
            public override int TotalRowCount() { return 0; }
            public override int RowNumberBasedOnID(int ID) { return -1; }
            public override object GetCellValue(int rowIndex, int colIndex) { return null; }
            protected override string GetBaseSQL() { return null; }
            protected override string GetTotalRowCountSQL() { return null; }
            /// <summary>
            /// The cache calls do nothing because there is no data to cache.
            /// </summary>
            public override void ResetCacheData() { }
            public override void CreateCache() { }
        }
    }
}
