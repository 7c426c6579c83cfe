/*
 * Runs the report parts end to end through their own services, loaded by assembly and type name
 * with reflection. Each test takes a selection screen from a part's IReportService, sets dates and
 * choices the way a user would, and lets the part's worker build a Crystal Reports ReportClass;
 * the test then checks its type, its parameter fields, or the rows it was given. Company supplies
 * the settings each worker gets, Pick turns a check box into a list of chosen IDs through
 * PickedList, and Table reads the report's data. Tests that read data either build their own parts
 * database with CompanyDatabase or rebuild the shared sales database through
 * ReportDatabaseFixture.
 */
using System;
using System.Data.SqlClient;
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
    /// The report parts (cash/bank registers, GST, ledger, master, miscellaneous registers, reconciliation): each report's parameter setter (the class its report window runs) on a
    /// selection screen built from its definition, checking the parameters and conditions handed to the report.
    /// </summary>
    public class ReportPartsTests
    {
        private static CompanyInformation Company()
        {
            // GetUninitializedObject creates the settings object without running any constructor.
            // Only the company name, the version text and the default location name are set, and
            // the tests check those where they reach a report.
            var settings = (CompanyInformation)FormatterServices.GetUninitializedObject(typeof(CompanyInformation));
            settings.CompanyName = "Test Traders";
            settings.WELMERIOVersion = "WELMERIO 16";
            settings.DefaultLocationName = "Main Store";
            return settings;
        }

        private static SelectionHoster Screen(string controls)
        {
            // A screen with From and Upto dates for 1 to 30 April (read day first), followed by
            // the given control XML, with the info panel switched off.
            var hoster = new SelectionHoster();
            hoster.CreateUserCtrlFromXmlDefination("<Selection ShowInfoPanel=\"No\"><Controls>"
                + "<DateCtrl Name=\"From\" Text=\"From\" Value=\"01/04/2024\"/><DateCtrl Name=\"Upto\" Text=\"Upto\" Value=\"30/04/2024\"/>"
                + controls + "</Controls></Selection>");
            return hoster;
        }

        /// <summary>A parameter setter of a part, built as its report service builds it.</summary>
        private static ICrystalReportParam Setter(string assembly, string type, params object[] args)
        {
            // GetType with true throws when the type is missing, so the test fails at once. The
            // binding flags let a non-public constructor match args.
            Type t = Assembly.Load(assembly).GetType(type, true);
            return (ICrystalReportParam)System.Activator.CreateInstance(t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
        }

        private static object Param(ReportDocument report, string name)
        {
            // Reads the value a setter put into a named parameter field. A parameter that was
            // never set reads as null, as the cash/bank test shows.
            return report.ParameterFields[name].Value;
        }

        /// <summary>A part's report service, as its report window creates it (it registers the part's screens).</summary>
        private static IReportService Service(string assembly, string type)
        {
            // The true argument allows a non-public parameterless constructor.
            return (IReportService)System.Activator.CreateInstance(Assembly.Load(assembly).GetType(type, true), true);
        }

        /// <summary>The report a part's service makes for the screen it built, as the report window's Show button does.</summary>
        private static ReportClass Run(IReportService service, eMainReportType main, eReportType type, SelectionHoster hoster, string heading, DBH dbh = null)
        {
            // The worker is picked by main and report type and gets the company settings, the
            // connection (null in tests that check only parameters) and the screen. The report is
            // then built from the screen's choices under the given heading.
            IReportWorker worker = service.GetReportWorkerObj(main, type, Company(), dbh, hoster);
            return worker.CreateCrystalObjFromParam(new ReportPresenter { ReportHeading = heading }, hoster);
        }

        /// <summary>
        /// Sets the first named date to 1 April and the last to 30 April. With only one name, both
        /// lines set the same control, which ends at 30 April.
        /// </summary>
        private static void SetDates(SelectionHoster hoster, params string[] names)
        {
            ((ExDateCtrl)hoster.GetUserCtrlFromName(names[0])).DateValue = new DateTime(2024, 4, 1);
            ((ExDateCtrl)hoster.GetUserCtrlFromName(names[names.Length - 1])).DateValue = new DateTime(2024, 4, 30);
        }

        /// <summary>A fresh database on the SQL Server stand-in, with the tables a test creates.</summary>
        private static DBH CompanyDatabase()
        {
            // Same rebuild as the sales fixture: connect to master, drop any earlier copy, then
            // create the database empty.
            SqlConnectionStringBuilder sqlcsb = DBH.GetSettingConStringBuilder();
            sqlcsb.InitialCatalog = "master";
            using (DBH dbh = new DBH("setup", sqlcsb, true))
            {
                dbh.ExecuteNonQuery("IF DB_ID('WELMERIO_ReportParts') IS NOT NULL DROP DATABASE WELMERIO_ReportParts", true);
                dbh.ExecuteNonQuery("CREATE DATABASE WELMERIO_ReportParts", true);
            }
            // The returned connection is open on the new database, and the caller disposes it.
            return new DBH(true, "WELMERIO_ReportParts");
        }

        /// <summary>Unticks a pick-list box and picks the given IDs in its list, as the user does.</summary>
        private static void Pick(SelectionHoster hoster, string name, params object[] ids)
        {
            var chk = (ExCheckBox)hoster.GetUserCtrlFromName(name);
            // PickedList replaces the box's list. The GUI is built without being shown, and each
            // ID becomes a row of the selection table, which the box then reports as picked.
            chk.SelectionLogic = new PickedList();
            chk.ShowSelectionGui = false;
            chk.SelectedValue = "UnChecked";
            chk.InitiateSelectionGui();
            foreach (object id in ids)
                chk.SelectionGui.SelectionTable.Rows.Add(id);
        }

        /// <summary>A pick list with no rows of its own: the test puts the picked IDs in its selection table.</summary>
        private class PickedList : SelectionBase
        {
            /// <summary>
            /// Ignores the connection, so a pick-list box works with no database.
            /// </summary>
            public override void SetDBH(DBH dbh) { }
            public override System.Xml.XmlDocument GetColumnInfo()
            {
                var xDoc = new System.Xml.XmlDocument();
                // A shown Name column and a hidden ID column marked UserSelection; the IDs a test
                // adds land in that column.
                xDoc.LoadXml("<Columns><Column Type=\"TEXT\">Name</Column><Column Type=\"TEXT\" UserSelection=\"true\" Visibility=\"false\">ID</Column></Columns>");
                return xDoc;
            }
            /// <summary>
            /// Every count, lookup, SQL and cache member returns nothing, so the picks come only
            /// from the selection table.
            /// </summary>
            public override int TotalRowCount() { return 0; }
            public override int RowNumberBasedOnID(int ID) { return -1; }
            public override object GetCellValue(int rowIndex, int colIndex) { return null; }
            protected override string GetBaseSQL() { return null; }
            protected override string GetTotalRowCountSQL() { return null; }
            public override void ResetCacheData() { }
            public override void CreateCache() { }
        }

        private static System.Data.DataTable Table(ReportDocument report)
        {
            // ReportDocument keeps the data tables handed to it in a non-public Tables property.
            // Reflection reads that property, and the first table is the report's data.
            return ((System.Collections.Generic.IList<System.Data.DataTable>)typeof(ReportDocument)
                .GetProperty("Tables", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(report, null))[0];
        }

        private static IReportService Miscellaneous()
        {
            // The miscellaneous registers service, shared by the next seven tests.
            return Service("WELMERIO.Report.MiscellaneousRegisters", "WELMERIO.Report.MiscellaneousRegisters.Services.ReportService");
        }

        [Fact]
        public void InterStockTransferRegisterTakesTransfersFromTheSourceToTheDestination()
        {
            IReportService service = Miscellaneous();
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.MiscellaneousRegisters, eReportType.InterStockTransferRegister);
            SetDates(hoster, "From", "Upto");
            // Both location boxes are unticked with one pick each, so the condition carries an IN
            // list for the source and another for the destination.
            Pick(hoster, "sourceLocChk", 2);
            Pick(hoster, "desLocChk", 3);

            ReportClass report = Run(service, eMainReportType.MiscellaneousRegisters, eReportType.InterStockTransferRegister, hoster, "Inter-stock Transfer Register");

            Assert.Equal("InterStockTransferRegisterReport", report.GetType().Name);
            Assert.Equal(" AND ISDoc.iSourceLocationID IN (2) AND ISDoc.iDestinationLocationID IN (3)", Param(report, "LocationCondition"));
            // Date2 is the day after Upto, so the report runs up to 1 May and includes transfers
            // made late on 30 April.
            Assert.Equal("2024/05/01", Param(report, "Date2"));
        }

        [Fact]
        public void StoreIssueRegisterJoinsTheChosenFilters()
        {
            IReportService service = Miscellaneous();
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.MiscellaneousRegisters, eReportType.IssueRegister);
            SetDates(hoster, "From", "Upto");
            // Only the cost center box gets a pick.
            Pick(hoster, "costCenterChk", 4);

            ReportClass report = Run(service, eMainReportType.MiscellaneousRegisters, eReportType.IssueRegister, hoster, "Store Issue Register");

            Assert.Equal("StoreIssueRegisterReport", report.GetType().Name);
            // The where condition filters on cost center and carries no item filter.
            Assert.Contains("IVR.iCostCenterID", (string)Param(report, "WhereCondition"));
            Assert.DoesNotContain("IT.iItemCode", (string)Param(report, "WhereCondition"));
            // DateUpto is likewise one day after Upto.
            Assert.Equal("2024/05/01", Param(report, "DateUpto"));
        }

        [Fact]
        public void ProductionRegisterHidesTheConsumption()
        {
            IReportService service = Miscellaneous();
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.MiscellaneousRegisters, eReportType.ProductionConsumptionDateWiseForm);
            SetDates(hoster, "From", "Upto");

            ReportClass report = Run(service, eMainReportType.MiscellaneousRegisters, eReportType.ProductionConsumptionDateWiseForm, hoster, "Production Register");

            Assert.Equal("ProductionConsumptionDateWiseReport", report.GetType().Name);
            // The production register uses the production/consumption layout with ShowConsumption
            // false. The default location name comes from the company settings.
            Assert.Equal(false, Param(report, "ShowConsumption"));
            Assert.Equal("Main Store", Param(report, "DefaultLocationName"));
        }

        [Fact]
        public void ConsumptionRegisterShowsTheConsumptionOfTheChosenBatches()
        {
            IReportService service = Miscellaneous();
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.MiscellaneousRegisters, eReportType.ProductConsumptionBatchDateWise);
            SetDates(hoster, "From", "Upto");
            Pick(hoster, "productBatchChk", 7);

            ReportClass report = Run(service, eMainReportType.MiscellaneousRegisters, eReportType.ProductConsumptionBatchDateWise, hoster, "Consumption Register");

            Assert.Equal("ProductionConsumptionBatchDateWiseReport", report.GetType().Name);
            // The batch form shows consumption, and its batch sub-table condition filters on the
            // picked batch.
            Assert.Equal(true, Param(report, "ShowConsumption"));
            Assert.Contains("IB.iBatchID", (string)Param(report, "SubTableBatchCondition"));
        }

        [Fact]
        public void CollectionRegisterScreenRunsTheReceiptsOnlyLayout()
        {
            IReportService service = Miscellaneous();
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.MiscellaneousRegisters, eReportType.CollectionRegister);
            SetDates(hoster, "From", "Upto");

            ReportClass report = Run(service, eMainReportType.MiscellaneousRegisters, eReportType.CollectionRegister, hoster, "Collection Register");

            Assert.Equal("CollectionRegisterReport", report.GetType().Name);
            // The collection register screen, as the service builds it, gives the receipts-only
            // condition: the listed document types, with debit entries only.
            Assert.Equal(" AND vDocType IN ('Sale','JournalVoucher','CashBook') AND  vDrCr = 'Dr' ", Param(report, "WhereCondition"));
        }

        [Fact]
        public void JournalRegisterTakesTheWholeUptoDay()
        {
            IReportService service = Miscellaneous();
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.MiscellaneousRegisters, eReportType.JournalVoucher);
            SetDates(hoster, "From", "Upto");

            ReportClass report = Run(service, eMainReportType.MiscellaneousRegisters, eReportType.JournalVoucher, hoster, "Journal Voucher Report");

            Assert.Equal("JournalVoucherRegisterReport", report.GetType().Name);
            // Date1 is From and Date2 the day after Upto, both written as year/month/day text.
            Assert.Equal("2024/04/01", Param(report, "Date1"));
            Assert.Equal("2024/05/01", Param(report, "Date2"));
        }

        [Fact]
        public void JobRegisterTakesTheChosenProducts()
        {
            IReportService service = Miscellaneous();
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.MiscellaneousRegisters, eReportType.OrderProcessRegister);
            SetDates(hoster, "From", "Upto");
            Pick(hoster, "productChk", 5);

            ReportClass report = Run(service, eMainReportType.MiscellaneousRegisters, eReportType.OrderProcessRegister, hoster, "Job Register");

            Assert.Equal("OrderProcessRegisterReport", report.GetType().Name);
            // The picked product goes into the item condition; Date2 again runs to the day after
            // Upto.
            Assert.Contains("IT.iItemCode", (string)Param(report, "ItemCondition"));
            Assert.Equal("2024/05/01", Param(report, "Date2"));
        }

        [Fact]
        public void SaleTaxReconciliationFindsSaleLinesWithARateButNoTaxToTheEndOfTheUptoDay()
        {
            using (DBH dbh = CompanyDatabase())
            {
                // Bill 201's 9% line carries 90 tax and is not reported.
                ReportClass report = RunSaleTaxReconciliation(dbh,
                    "INSERT INTO Items VALUES (5, '8471')",
                    "INSERT INTO GSTTaxRule VALUES ('8471', '2024-01-01', 18)",
                    // 202 is saved with its time on the Upto day
                    "INSERT INTO SaleBill VALUES (1, 201, '2024-04-02'), (2, 202, '2024-04-30 18:30')",
                    "INSERT INTO SaleItems VALUES (1, 1, 5, 1000), (2, 1, 5, 500)",
                    "INSERT INTO SaleTaxes VALUES (1, 1, 10, 1, 9, 90, 'Taxable Value'), (2, 1, 10, 1, 9, 0, 'Taxable Value')");

                // Only bill 202 is reported: its 9% line has no tax amount, and although it was
                // saved at 18:30 on 30 April it still falls inside the range.
                Assert.Equal("TaxReconciliationRpt", report.GetType().Name);
                var row = Assert.Single(Table(report).Rows.Cast<System.Data.DataRow>());
                // The description gives the item serial as two digits, 01.
                Assert.Equal("202: SL NO 01 TaxPercentage is Present but Tax is 0", row["iShowDocID"] + ":" + row["sDescription"]);
            }
        }

        /// <summary>The sale, tax and GST rule tables the tax reconciliation reads, with the rows given; then the report is run.</summary>
        private ReportClass RunSaleTaxReconciliation(DBH dbh, params string[] rows)
        {
            // Creates the tables every sale reconciliation test needs, with one tax ledger and one
            // tax type, then runs the caller's rows afterwards so their inserts find the tables.
            foreach (string sql in new[]
            {
                "CREATE TABLE SaleBill (iDocNo int PRIMARY KEY, iShowID int, dteDocDate datetime)",
                "CREATE TABLE SaleItems (iDocNo int, iSL int, iItemCode int, dTaxableValue float)",
                "CREATE TABLE SaleTaxes (iDocNo int, iItemSL int, iLedgerID int, iTaxTypeID int, dPercent float, dAmount float, vBasedOn varchar(50))",
                "CREATE TABLE GLedger (iLedgerID int PRIMARY KEY, vLedgerName varchar(100))",
                "CREATE TABLE TaxTypes (iTaxTypeID int PRIMARY KEY, vTaxType varchar(50))",
                "CREATE TABLE Items (iItemCode int PRIMARY KEY, vHSNCode varchar(20))",
                "CREATE TABLE GSTTaxRule (vHSNCode varchar(20), dteRuleStart datetime, dTaxPercent float)",
                "INSERT INTO GLedger VALUES (10, 'CGST Output')",
                "INSERT INTO TaxTypes VALUES (1, 'CGST')",
            }.Concat(rows))
            {
                // Each statement has to succeed, and the SQL itself is the failure message.
                Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
            }
            IReportService service = Service("WELMERIO.Report.Reconciliation", "WELMERIO.Report.Reconciliation.Service.ReportService");
            // The sale reconciliation screen for lines that have a tax percentage but no tax
            // amount.
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.POST_REP_SALES, eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXPERCENTAGEZERO);
            SetDates(hoster, "From", "Upto");
            // The connection is passed so the worker reads the tables just created.
            return Run(service, eMainReportType.POST_REP_SALES, eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXPERCENTAGEZERO, hoster, "Sale Reconciliation Report", dbh);
        }

        [Fact]
        public void GstSaleRegisterDocNoSummaryGetsTheSaleBillsAndTheDailyLayoutFlags()
        {
            // Constructing the fixture rebuilds the shared sales database, because this class does
            // not get it from xUnit.
            new ReportDatabaseFixture();
            using (DBH dbh = new DBH(true, ReportDatabaseFixture.DbName))
            {
                IReportService service = Service("WELMERIO.Report.GSTReports", "WELMERIO.Report.GSTReports.Services.ReportService");
                SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.SaleBill, eReportType.GSTRateDocNo);
                // Summary choice s is set just below.
                SetDates(hoster, "From", "Upto");
                ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary")).Value = "s";

                // Summary s gives the date-wise bill layout with Group1ValType D-SD and
                // SUPPGROUP1HEAD true.
                ReportClass report = Run(service, eMainReportType.SaleBill, eReportType.GSTRateDocNo, hoster, "Sale Bill GST Register", dbh);

                Assert.Equal("TAX_Date_String_GST_Bill", report.GetType().Name);
                Assert.Equal("D-SD", Param(report, "Group1ValType"));
                Assert.Equal(true, Param(report, "SUPPGROUP1HEAD"));
                // One row per day, 5 and 30 April, with nets 118 and 236. Bill 103 of 2 May is
                // outside the range.
                Assert.Equal(new[] { "2024-04-05 118", "2024-04-30 236" }, Table(report).Rows.Cast<System.Data.DataRow>()
                    .Select(r => ((DateTime)r["DocDate"]).ToString("yyyy-MM-dd") + " " + Convert.ToDouble(r["Net"])).OrderBy(x => x).ToArray());
            }
        }

        [Fact]
        public void GstExchangeRegisterDateWiseHsnTakesTheExchangedLinesOnly()
        {
            // Rebuilds the shared database again, so an earlier test's changes cannot reach this
            // one.
            new ReportDatabaseFixture();
            using (DBH dbh = new DBH(true, ReportDatabaseFixture.DbName))
            {
                // The extra line is removed in finally, so the shared database is left as the
                // fixture made it even when an assert fails.
                try
                {
                    // bill 101 also takes back one soap bar in exchange
                    Assert.True(dbh.ExecuteNonQuery("INSERT INTO SaleItems VALUES (1, 3, 1, 1, -1, 10, -10, 0, -10, -10)", true));
                    // The exchange line is quantity -1 at 10, so its product value, taxable value
                    // and net are all -10.
                    IReportService service = Service("WELMERIO.Report.GSTReports", "WELMERIO.Report.GSTReports.Services.ReportService");
                    SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.SaleBill, eReportType.GSTExchangeDateHSNRegister);
                    SetDates(hoster, "From", "Upto");
                    ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary")).Value = "s";

                    ReportClass report = Run(service, eMainReportType.SaleBill, eReportType.GSTExchangeDateHSNRegister, hoster, "Sale Bill HSN Register", dbh);

                    // Only the exchange line is reported, dated 5 April, under the soap's HSN code
                    // 3401, with net -10. Bill 101's ordinary sale lines are left out.
                    var row = Assert.Single(Table(report).Rows.Cast<System.Data.DataRow>());
                    Assert.Equal("2024-04-05 3401 -10", ((DateTime)row["DocDate"]).ToString("yyyy-MM-dd") + " " + row["Group1"] + " " + Convert.ToDouble(row["Net"]));
                }
                finally
                {
                    // Removes only negative-quantity rows, which in this database means the
                    // exchange line alone.
                    dbh.ExecuteNonQuery("DELETE FROM SaleItems WHERE dMainQty < 0", true);
                }
            }
        }

        [Fact]
        public void CollectionRegisterTakesReceiptsOnlyAndTheWholeUptoDay()
        {
            // The screen is built directly rather than through the service, with every user and
            // receipts only both ticked.
            SelectionHoster hoster = Screen("<ExCheck Name=\"userChk\" Text=\"All users\" Value=\"Checked\"/>"
                + "<ExCheck Name=\"showOnlyReceive\" Text=\"Receipts only\" Value=\"Checked\"/>");
            // The setter gets the report type and the company settings as constructor arguments.
            ICrystalReportParam setter = Setter("WELMERIO.Report.MiscellaneousRegisters",
                "WELMERIO.Report.MiscellaneousRegisters.Classes.CollectionRegisterParamSetter", eReportType.DebtorCollection, Company());
            // A bare ReportClass is enough to receive the parameter values.
            var report = new ReportClass();

            setter.SetParametters(report, new ReportPresenter { ReportHeading = "Collection Register" }, hoster);

            // With every user ticked, the user condition is empty.
            Assert.Equal("", Param(report, "UserCondition"));
            Assert.Equal(" AND vDocType IN ('Sale','JournalVoucher','CashBook') AND  vDrCr = 'Dr' ", Param(report, "WhereCondition"));
            Assert.Equal(new DateTime(2024, 4, 1), Param(report, "FromDate"));
            // UptoDate is the day after Upto, as a DateTime. FromToDate shows both dates day
            // first, and the report name is the heading in capitals.
            Assert.Equal(new DateTime(2024, 5, 1), Param(report, "UptoDate"));
            Assert.Equal("01/04/2024 TO 30/04/2024", Param(report, "FromToDate"));
            Assert.Equal("COLLECTION REGISTER", Param(report, "ReportName"));
            // The application text object shows the company's version text.
            Assert.Equal("WELMERIO 16", ((TextObject)report.ReportDefinition.ReportObjects["txtApplication"]).Text);

            ((ExCheckBox)hoster.GetUserCtrlFromName("showOnlyReceive")).SelectedValue = "UnChecked";
            // Running the setter again on the same report replaces the values. Without receipts
            // only, SaleReturn joins the document types and the Dr filter is dropped.
            setter.SetParametters(report, new ReportPresenter { ReportHeading = "Collection Register" }, hoster);
            Assert.Equal(" AND vDocType IN ('Sale','JournalVoucher','CashBook','SaleReturn')", Param(report, "WhereCondition"));
        }
        [Fact]
        public void CashBankRegisterWithAgentMakesTheAgentLayoutWithTheAgentFilterAndRemarks()
        {
            // Assembly and namespace names are used exactly as the part spells them.
            IReportService service = Service("WELMERIO.Report.CaskBankRegisters", "WELMERIO.Report.CaskBankRegisters.Services.ReportService");
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.CashBankRegisters, eReportType.CashBankRegisterAgent);
            SetDates(hoster, "From", "Upto");
            ((ExCheckBox)hoster.GetUserCtrlFromName("showRemarks")).SelectedValue = "Checked";

            // With remarks ticked, the agent layout is built with ShowRemarks true.
            ReportClass report = Run(service, eMainReportType.CashBankRegisters, eReportType.CashBankRegisterAgent, hoster, "Cash/Bank Register with Agent");

            Assert.Equal("CashBookSummaryWithAgent", report.GetType().Name);
            // OPDate1 is From, for the opening balance; Date2 is the day after Upto.
            Assert.Equal("2024/04/01", Param(report, "OPDate1"));
            Assert.Equal("2024/05/01", Param(report, "Date2"));
            Assert.Equal(true, Param(report, "ShowRemarks"));
            // Nothing is filtered, so the where condition is empty and the cash ledger ID reads 0.
            Assert.Equal("", Param(report, "wherecondition"));
            Assert.Equal("0", Param(report, "CashLedgerID"));
            // FromToDate shows From with a two-digit year and Upto with a four-digit one.
            Assert.Equal("01/04/24 TO 30/04/2024", Param(report, "FromToDate"));
        }

        [Fact]
        public void CashBankRegisterTakesTheBalanceLayoutOnlyWithDocumentNumbers()
        {
            IReportService service = Service("WELMERIO.Report.CaskBankRegisters", "WELMERIO.Report.CaskBankRegisters.Services.ReportService");
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.CashBankRegisters, eReportType.CashBank);
            SetDates(hoster, "From", "Upto");

            // Without document numbers, the summary layout is used and ShowRemarks is never set,
            // so it reads null.
            ReportClass report = Run(service, eMainReportType.CashBankRegisters, eReportType.CashBank, hoster, "Cash/Bank Register");
            Assert.Equal("CashBookSummary", report.GetType().Name);
            Assert.Null(Param(report, "ShowRemarks"));

            ((ExCheckBox)hoster.GetUserCtrlFromName("withdocno")).SelectedValue = "Checked";
            // Ticking withdocno switches to the layout with balance, which sets ShowRemarks to
            // false.
            report = Run(service, eMainReportType.CashBankRegisters, eReportType.CashBank, hoster, "Cash/Bank Register");
            Assert.Equal("CashBookSummaryWithBalance", report.GetType().Name);
            Assert.Equal(false, Param(report, "ShowRemarks"));
        }

        [Fact]
        public void GstHsnReportFiltersTheAssignedRulesByWhatTheTaxIsBasedOn()
        {
            IReportService service = Service("WELMERIO.Report.GSTReports", "WELMERIO.Report.GSTReports.Services.ReportService");
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.SaleBill, eReportType.GSTHSN);
            SetDates(hoster, "From", "Upto");
            ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("hsnReportType")).Value = "s";
            ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("hsnTaxBasedOn")).Value = "p";

            // Report type s gives the HSN-with-rate layout over assigned rules, and tax based on p
            // adds a filter on rules based on Product Value.
            ReportClass report = Run(service, eMainReportType.SaleBill, eReportType.GSTHSN, hoster, "GST HSN Report");

            Assert.Equal("HSNWithRate", report.GetType().Name);
            Assert.Equal("ASSIGNED", Param(report, "REPORTTYPE"));
            Assert.Equal(" AND TaxRule.vBasedOn='Product Value' ", Param(report, "WHERECONDITION"));

            ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("hsnReportType")).Value = "u";
            // Type u reports unassigned codes, and the based-on filter disappears.
            report = Run(service, eMainReportType.SaleBill, eReportType.GSTHSN, hoster, "GST HSN Report");
            Assert.Equal("UNASSIGNED", Param(report, "REPORTTYPE"));
            Assert.Equal("", Param(report, "WHERECONDITION"));
        }

        [Fact]
        public void TaxReconciliationFindsDocumentsWithAnotherLedgerOrRate()
        {
            using (DBH dbh = CompanyDatabase())
            {
                // Purchase tables for the reconciliation. All four documents tax item 5 under
                // CGST, each on a different ledger, rate or date.
                foreach (string sql in new[]
                {
                    "CREATE TABLE PurchaseBill (iDocNo int PRIMARY KEY, iShowID int, dteDocDate datetime)",
                    "CREATE TABLE PurchaseItems (iDocNo int, iSL int, iItemCode int, dTaxableValue float)",
                    "CREATE TABLE PurchaseTaxes (iDocNo int, iItemSL int, iLedgerID int, iTaxTypeID int, dPercent float, dAmount float, vBasedOn varchar(50))",
                    "CREATE TABLE GLedger (iLedgerID int PRIMARY KEY, vLedgerName varchar(100))",
                    "CREATE TABLE TaxTypes (iTaxTypeID int PRIMARY KEY, vTaxType varchar(50))",
                    "CREATE TABLE Items (iItemCode int PRIMARY KEY, vHSNCode varchar(20))",
                    "CREATE TABLE GSTTaxRule (vHSNCode varchar(20), dteRuleStart datetime, dTaxPercent float)",
                    "INSERT INTO GLedger VALUES (10, 'CGST Input'), (11, 'SGST Input')",
                    "INSERT INTO TaxTypes VALUES (1, 'CGST')",
                    "INSERT INTO Items VALUES (5, '8471')",
                    "INSERT INTO PurchaseBill VALUES (1, 101, '2024-04-02'), (2, 102, '2024-04-03'), (3, 103, '2024-04-04'), (4, 104, '2024-05-20')",
                    "INSERT INTO PurchaseItems VALUES (1, 1, 5, 1000), (2, 1, 5, 500), (3, 1, 5, 200), (4, 1, 5, 100)",
                    // 1 is right; 2 has the rate on another ledger; 3 has the ledger at another rate; 4 is after the period
                    "INSERT INTO PurchaseTaxes VALUES (1, 1, 10, 1, 9, 90, 'Taxable Value'), (2, 1, 11, 1, 9, 45, 'Taxable Value'), "
                        + "(3, 1, 10, 1, 6, 12, 'Taxable Value'), (4, 1, 11, 1, 9, 9, 'Taxable Value')",
                })
                {
                    // Each statement has to succeed, and the SQL itself is the failure message.
                    Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
                }

                // TaxReconciliation is used directly through reflection, with no screen. It is
                // built with the connection and report types, then given the period, the expected
                // ledger 10 and the expected rate 9.
                Type type = Assembly.Load("WELMERIO.Report.Reconciliation").GetType("WELMERIO.Report.Reconciliation.Classes.TaxReconciliation", true);
                object reconciliation = System.Activator.CreateInstance(type, dbh, eMainReportType.POST_REP_PURCHASE,
                    eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXLEDGERTAXPEERSENTVSDOCUMENTLEDGERANDPERSENT);
                type.GetProperty("FromDate").SetValue(reconciliation, new DateTime(2024, 4, 1));
                type.GetProperty("UptoDate").SetValue(reconciliation, new DateTime(2024, 4, 30));
                type.GetProperty("TaxLedgerID").SetValue(reconciliation, 10);
                type.GetProperty("TaxPercentage").SetValue(reconciliation, 9.0);

                // Process returns the mismatch rows, and each one becomes its show ID and
                // description text.
                var rows = ((System.Collections.IEnumerable)type.GetMethod("Process").Invoke(reconciliation, null)).Cast<object>()
                    .Select(r => r.GetType().GetProperty("iShowDocID").GetValue(r) + ": " + r.GetType().GetProperty("sDescription").GetValue(r)).ToList();

                // 101 matches and is not listed; 104 falls after April. For 102 the description
                // names the expected ledger, then the document's; for 103, the expected rate, then
                // the document's.
                Assert.Equal(new[] { "102: CGST Input  Mismatched With Doc Ledger SGST Input", "103: 9% Mismatched With Doc 6%" }, rows);
            }
        }

        [Fact]
        public void SaleTaxReconciliationTakesTheGstRuleInForceOnTheBillDate()
        {
            using (DBH dbh = CompanyDatabase())
            {
                // The rule in force for item 5 on 10 April is the 0% one, because the 5% rule
                // starts in 2025. So item 5's 0% line is not reported, nor item 6's, which has no
                // rule, but item 7's 9% line with no tax is.
                ReportClass report = RunSaleTaxReconciliation(dbh,
                    // 5 is exempt until a rate starts next year, 6 has no rule, 7 has a rate
                    "INSERT INTO Items VALUES (5, '0401'), (6, '9999'), (7, '8471')",
                    "INSERT INTO GSTTaxRule VALUES ('0401', '2024-01-01', 0), ('0401', '2025-01-01', 5), ('8471', '2024-01-01', 18)",
                    "INSERT INTO SaleBill VALUES (1, 301, '2024-04-10'), (2, 302, '2024-04-11'), (3, 303, '2024-04-12')",
                    "INSERT INTO SaleItems VALUES (1, 1, 5, 100), (2, 1, 6, 100), (3, 1, 7, 100)",
                    "INSERT INTO SaleTaxes VALUES (1, 1, 10, 1, 0, 0, 'Taxable Value'), (2, 1, 10, 1, 0, 0, 'Taxable Value'), (3, 1, 10, 1, 9, 0, 'Taxable Value')");

                var row = Assert.Single(Table(report).Rows.Cast<System.Data.DataRow>());
                Assert.Equal("303: SL NO 01 TaxPercentage is Present but Tax is 0", row["iShowDocID"] + ":" + row["sDescription"]);
            }
        }

        [Fact]
        public void PartyProductCategoryDiscountAndTaxMastersListThePartyRulesOfAProductCategory()
        {
            using (DBH dbh = CompanyDatabase())
            {
                // Each master holds four rules: parties 20 and 21 with product category 3, party
                // 20 with product 5, and party category 7 with product category 3.
                foreach (string sql in new[]
                {
                    "CREATE TABLE SaleDiscountMaster (iPartyLedgerID int, iPartySGroupID int, iItemCode int, iSGroupCode int, iDiscountLedgerID int, dteStartDate datetime, dPercent float, dAmount float, vBasedOn varchar(50))",
                    "CREATE TABLE SaleTaxMaster (iPartyLedgerID int, iPartySGroupID int, iItemCode int, iSGroupCode int, iTaxLedgerID int, iTaxTypeID int, dPercent float, vBasedOn varchar(50))",
                    "CREATE TABLE GLedger (iLedgerID int PRIMARY KEY, vLedgerName varchar(100), vContactName varchar(100))",
                    "CREATE TABLE PartySGroup (iPartySGroupID int PRIMARY KEY, vPartySGroupName varchar(100))",
                    "CREATE TABLE TaxTypes (iTaxTypeID int PRIMARY KEY, vTaxType varchar(50))",
                    "CREATE TABLE Items (iItemCode int PRIMARY KEY, vItemFullName varchar(100))",
                    "CREATE TABLE SGroup (iSGroupCode int PRIMARY KEY, vSGroupName varchar(100))",
                    "INSERT INTO GLedger VALUES (10, 'Output GST', 'Output GST'), (20, 'Ajay Stores', 'Ajay Stores'), (21, 'Bina Traders', 'Bina Traders')",
                    "INSERT INTO PartySGroup VALUES (7, 'Retail')",
                    "INSERT INTO TaxTypes VALUES (1, 'GST')",
                    "INSERT INTO Items VALUES (5, 'Pen')",
                    "INSERT INTO SGroup VALUES (3, 'Stationery')",
                    // as the masters' Party + Product Category screens save them: two parties with a product category;
                    // then a party with a product, a party category with a product category
                    "INSERT INTO SaleDiscountMaster VALUES (20, NULL, NULL, 3, NULL, '2024-04-01', 5, 0, 'Taxable Value'), (21, NULL, NULL, 3, NULL, '2024-04-01', 2, 0, 'Taxable Value'), "
                        + "(20, NULL, 5, NULL, NULL, '2024-04-01', 9, 0, 'Taxable Value'), (NULL, 7, NULL, 3, NULL, '2024-04-01', 4, 0, 'Taxable Value')",
                    "INSERT INTO SaleTaxMaster VALUES (20, NULL, NULL, 3, 10, 1, 5, 'Taxable Value'), (21, NULL, NULL, 3, 10, 1, 12, 'Taxable Value'), "
                        + "(20, NULL, 5, NULL, 10, 1, 18, 'Taxable Value'), (NULL, 7, NULL, 3, 10, 1, 28, 'Taxable Value')",
                })
                {
                    // Each statement has to succeed, and the SQL itself is the failure message.
                    Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
                }
                IReportService service = Service("WELMERIO.Report.MasterReports", "WELMERIO.Report.MasterReports.Service.ReportService");
                // The discount master and the tax master take the same screen and choices, so one
                // loop checks both.
                foreach (var type in new[] { eReportType.PartyProductCategoryDiscountMaster, eReportType.PartyProductCategoryMaster })
                {
                    SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.MasterReport, type);
                    ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("docType")).Value = "s";
                    // Sale documents, with party 20 picked.
                    Pick(hoster, "partyChk", 20);

                    ReportClass report = Run(service, eMainReportType.MasterReport, type, hoster, "Party Product Category", dbh);

                    // Only party 20's product-category rule remains; the product rule, the
                    // party-category rule and party 21 are left out. Group1 is the party, Group2
                    // the category, and the value is 5 in both masters, read from Percentage for
                    // the tax master and from PercentAmount for the discount master.
                    var row = Assert.Single(Table(report).Rows.Cast<System.Data.DataRow>());
                    Assert.Equal("Ajay Stores Stationery 5", row["Group1"] + " " + row["Group2"] + " " + Convert.ToDouble(row[type == eReportType.PartyProductCategoryMaster ? "Percentage" : "PercentAmount"]));
                }
            }
        }

        [Fact]
        public void DebtorAgeingAnalysisAgesFromTheAsOnDateAndStopsAtItsEnd()
        {
            using (DBH dbh = CompanyDatabase())
            {
                foreach (string sql in new[]
                {
                    "CREATE TABLE PartyAdjustable (iPartyTranID int PRIMARY KEY, iPartyLedgerID int, iDocSrcID int, vRefNo nvarchar(50), vTranDrCr nvarchar(2), dteDocDate datetime, dteDueDate datetime,"
                        + " vDocType nvarchar(50), dPartyAmount float, iShowDocID int, bolOpeningDoc bit)",
                    "CREATE TABLE PartyAdjustment (iPartyTranIDDr int, iPartyTranIDCr int, dAdjAmount float)",
                    "CREATE TABLE GLedger (iLedgerID int PRIMARY KEY, vLedgerName nvarchar(50), vContactName nvarchar(50), iPartyPGroupID int, iPartySGroupID int, iLedgerTypeID int)",
                    "CREATE TABLE PartyPGroup (iPartyPGroupID int PRIMARY KEY, vPartyPGroupName nvarchar(50))",
                    "CREATE TABLE PartySGroup (iPartySGroupID int PRIMARY KEY, vPartySGroupName nvarchar(50))",
                    "CREATE TABLE LedgerType (iLedgerTypeID int PRIMARY KEY, vTypeName nvarchar(50))",
                    "INSERT INTO LedgerType VALUES (1, N'Debtor')",
                    "INSERT INTO GLedger VALUES (20, N'Ravi Stores', N'Ravi Stores', NULL, NULL, 1)",
                    // saved with their time of day: one on the as-on day, one 30 days before it, one the next day
                    "INSERT INTO PartyAdjustable VALUES (1, 20, 1, N'', N'Dr', '2024-04-30 10:15', NULL, N'Sale', 100, 401, 0),"
                        + " (2, 20, 2, N'', N'Dr', '2024-03-31 11:00', NULL, N'Sale', 200, 402, 0),"
                        + " (3, 20, 3, N'', N'Dr', '2024-05-01 00:00', NULL, N'Sale', 300, 403, 0)",
                })
                {
                    // Each statement has to succeed, and the SQL itself is the failure message.
                    Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
                }
                IReportService service = Service("WELMERIO.Report.LedgerReports", "WELMERIO.Report.LedgerReports.Services.ReportService");
                // The ageing screen uses a single as-on date instead of From and Upto.
                SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.Ledger, eReportType.DebitorOutstandingAgeingAnalysis);
                ((ExDateCtrl)hoster.GetUserCtrlFromName("asOn")).DateValue = new DateTime(2024, 4, 30);

                // The connection is passed so the worker reads the party tables just created.
                ReportClass report = Run(service, eMainReportType.Ledger, eReportType.DebitorOutstandingAgeingAnalysis, hoster, "Debtor Ageing Analysis", dbh);

                // the 0 - 30 column holds both; the bill of the next day is not yet outstanding
                Assert.Equal(new[] { "401 100 0", "402 200 0" }, Table(report).Rows.Cast<System.Data.DataRow>()
                    .Select(r => r["docno"] + " " + Convert.ToDouble(r["#1"]) + " " + Convert.ToDouble(r["#2"])).OrderBy(x => x).ToArray());
            }
        }

        [Fact]
        public void PartyTaxMasterListsTheRulesSetForAPartyAlone()
        {
            using (DBH dbh = CompanyDatabase())
            {
                // Tax rules: party 20 alone at 5%, party 20 with product 5 at 12%, a rule with no
                // party at 18%, and party 21 alone at 3% with no tax ledger.
                foreach (string sql in new[]
                {
                    "CREATE TABLE SaleTaxMaster (iPartyLedgerID int, iPartySGroupID int, iItemCode int, iSGroupCode int, iTaxLedgerID int, iTaxTypeID int, dPercent float, vBasedOn varchar(50))",
                    "CREATE TABLE GLedger (iLedgerID int PRIMARY KEY, vLedgerName varchar(100), vContactName varchar(100))",
                    "CREATE TABLE PartySGroup (iPartySGroupID int PRIMARY KEY, vPartySGroupName varchar(100))",
                    "CREATE TABLE TaxTypes (iTaxTypeID int PRIMARY KEY, vTaxType varchar(50))",
                    "CREATE TABLE Items (iItemCode int PRIMARY KEY, vItemFullName varchar(100))",
                    "CREATE TABLE SGroup (iSGroupCode int PRIMARY KEY, vSGroupName varchar(100))",
                    "INSERT INTO GLedger VALUES (10, 'Output GST', 'Output GST'), (20, 'Ajay Stores', 'Ajay Stores'), (21, 'Bina Traders', 'Bina Traders')",
                    "INSERT INTO TaxTypes VALUES (1, 'GST')",
                    "INSERT INTO Items VALUES (5, 'Pen')",
                    // a party alone, a party with a product, the general rule, another party alone
                    "INSERT INTO SaleTaxMaster VALUES (20, NULL, NULL, NULL, 10, 1, 5, 'Taxable Value'), (20, NULL, 5, NULL, 10, 1, 12, 'Taxable Value'), "
                        + "(NULL, NULL, NULL, NULL, 10, 1, 18, 'Taxable Value'), (21, NULL, NULL, NULL, NULL, 1, 3, 'Taxable Value')",
                })
                {
                    // Each statement has to succeed, and the SQL itself is the failure message.
                    Assert.True(dbh.ExecuteNonQuery(sql, true), sql);
                }
                IReportService service = Service("WELMERIO.Report.MasterReports", "WELMERIO.Report.MasterReports.Service.ReportService");
                SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.MasterReport, eReportType.PartyTaxMaster);
                ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("docType")).Value = "s";

                ReportClass report = Run(service, eMainReportType.MasterReport, eReportType.PartyTaxMaster, hoster, "Tax Party", dbh);

                // The report is exported as text to a temporary file. The lines after the one
                // starting with Group1 are data rows, and each row's first three tab-separated
                // fields are joined with |.
                Assert.Equal("TaxMasterReport", report.GetType().Name);
                string file = System.IO.Path.GetTempFileName();
                report.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.Text, file);
                var rows = System.IO.File.ReadAllLines(file).SkipWhile(l => !l.StartsWith("Group1")).Skip(1)
                    .Select(l => string.Join("|", l.Split('\t').Take(3))).OrderBy(l => l).ToList();
                // The temporary file is deleted once its lines have been read.
                System.IO.File.Delete(file);
                // Only the two party-alone rules come out, each with an empty middle field; party
                // 21 is listed even without a tax ledger. The party-with-product rule and the rule
                // with no party are left out.
                Assert.Equal(new[] { "Ajay Stores||5", "Bina Traders||3" }, rows);
            }
        }

        [Fact]
        public void CostCenterWiseLedgerSummarySuppressesZeroBalances()
        {
            IReportService service = Service("WELMERIO.Report.LedgerReports", "WELMERIO.Report.LedgerReports.Services.ReportService");
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.Ledger, eReportType.CostCenterWiseLedger);
            SetDates(hoster, "From", "Upto");
            ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary")).Value = "s";
            ((ExCheckBox)hoster.GetUserCtrlFromName("SupZero")).SelectedValue = "Checked";

            // Summary layout with zero suppression ticked: the suppress condition requires a
            // nonzero GL.dBalance. Nothing else is picked, so both where conditions are empty.
            ReportClass report = Run(service, eMainReportType.Ledger, eReportType.CostCenterWiseLedger, hoster, "Cost Center Wise Ledger");

            Assert.Equal("CostCenterWiseLedgerSummary", report.GetType().Name);
            Assert.Equal("AND GL.dBalance <> 0", Param(report, "SuppressCondition"));
            Assert.Equal("", Param(report, "WhereCondition"));
            Assert.Equal("", Param(report, "CostCenterWhereCondition"));
            Assert.Equal("COST CENTER WISE LEDGER", Param(report, "ReportName"));
        }

        [Fact]
        public void DebtorLedgerTakesTheDebtorsOnly()
        {
            IReportService service = Service("WELMERIO.Report.LedgerReports", "WELMERIO.Report.LedgerReports.Services.ReportService");
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.Ledger, eReportType.DebtorLdger);
            SetDates(hoster, "From", "Upto");

            ReportClass report = Run(service, eMainReportType.Ledger, eReportType.DebtorLdger, hoster, "Debtor Ledger");

            // The debtor ledger is limited to ledger type Debtor, and DateUpto is the day after
            // Upto.
            Assert.Equal(" AND vTypeName=N'Debtor' ", Param(report, "WhereCondition"));
            Assert.Equal("2024/05/01", Param(report, "DateUpto"));
        }

        [Fact]
        public void PartyMasterDetailsListsOnlySuspendedPartiesWhenAsked()
        {
            IReportService service = Service("WELMERIO.Report.MasterReports", "WELMERIO.Report.MasterReports.Service.ReportService");
            SelectionHoster hoster = service.GetSelectionHoster(eMainReportType.MasterReport, eReportType.PartyMaster);
            ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("rptFormat")).Value = "d";
            ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("rdOnlyLedger")).Value = "y";

            // Format d gives the details layout, and rdOnlyLedger y sets Suspended to 1.
            // ContactName % and the company name from the settings are passed as well.
            ReportClass report = Run(service, eMainReportType.MasterReport, eReportType.PartyMaster, hoster, "Party Master");

            Assert.Equal("PartyMasterDetailsReport", report.GetType().Name);
            Assert.Equal("1", Param(report, "Suspended"));
            Assert.Equal("%", Param(report, "ContactName"));
            Assert.Equal("Test Traders", Param(report, "CompanyName"));
        }
    }
}
