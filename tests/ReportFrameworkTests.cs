/*
 * Checks the report framework against a SQL Server sales database that ReportDatabaseFixture drops
 * and rebuilds; xUnit creates that fixture once for ReportFrameworkTests, so every database test
 * reads the same rows. The query builder tests need no database: they flatten the SQL from
 * SelectQueryBuilder with OneLine and compare it with one expected statement. The selection screen
 * tests build SelectionHoster controls from XML definitions and give a check box FixedSelection,
 * an empty pick list whose selection table the test fills itself. The remaining tests run the
 * product group list, the GST bill register and its day and month summaries over three bills, two
 * of which fall in April.
 */
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using Xunit;

namespace WELMERIO.Tests
{
    /// <summary>
    /// A small company database on the SQL Server named in DBLibSettings.xml (the stand-in that .ci/run starts): product
    /// groups and three sale bills with their GST lines.
    /// </summary>
    public sealed class ReportDatabaseFixture
    {
        /// <summary>
        /// Database name shared with ReportPartsTests, which rebuild this same database by
        /// constructing the fixture themselves.
        /// </summary>
        public const string DbName = "WELMERIO_ReportTests";

        /// <summary>
        /// Builds the database from scratch on every construction: first on master, to drop any
        /// earlier copy and create it empty, then on the new database, to create the tables and
        /// insert their rows in array order.
        /// </summary>
        public ReportDatabaseFixture()
        {
            // The catalog is switched to master because the target database may not exist yet, and
            // SQL Server cannot drop a database while the connection is using it.
            var sqlcsb = WELMERIO.Shared.SQLClient.DBH.GetSettingConStringBuilder();
            sqlcsb.InitialCatalog = "master";
            using (var dbh = new WELMERIO.Shared.SQLClient.DBH("setup", sqlcsb, true))
            {
                // DB_ID returns NULL when the database is absent, so the DROP runs only for a
                // leftover copy; the name is concatenated straight into the SQL, which works
                // because DbName is a constant with no spaces or quotes.
                dbh.ExecuteNonQuery("IF DB_ID('" + DbName + "') IS NOT NULL DROP DATABASE " + DbName, true);
                dbh.ExecuteNonQuery("CREATE DATABASE " + DbName, true);
            }
            // Second connection, opened on the new database, for the tables and rows.
            using (var dbh = new WELMERIO.Shared.SQLClient.DBH(true, DbName))
            {
                // Group codes go in out of name order (7, 3, 5, 9), so the list test can tell name
                // order from code order. Bill 101 is 100 plus 18 tax, or 118: 9% CGST and 9% SGST
                // on lines of 60 and 40 give 5.4 + 3.6 = 9 each. Bill 102 is 200 plus 36 IGST at
                // 18%, or 236. Bill 103 is 50 plus 9, or 59.
                foreach (string sql in new[]
                {
                    "CREATE TABLE PGroup (iPGroupCode int NOT NULL PRIMARY KEY, vPGroupName nvarchar(100) NOT NULL)",
                    "INSERT INTO PGroup (iPGroupCode, vPGroupName) VALUES (7, N'Soaps'), (3, N'Biscuits'), (5, N'Oils'), (9, N'Spices')",
                    "CREATE TABLE LedgerType (iLedgerTypeID int PRIMARY KEY, vTypeName nvarchar(50))",
                    "CREATE TABLE GLedger (iLedgerID int PRIMARY KEY, vLedgerName nvarchar(50), iLedgerTypeID int, vGSTNo nvarchar(20) NULL, iProvinceID int NULL)",
                    "CREATE TABLE Province (iProvinceID int PRIMARY KEY, vProvinceName nvarchar(50))",
                    "CREATE TABLE SaleBill (iDocNo int PRIMARY KEY, iShowID int, vRefNo nvarchar(20), dteDocDate datetime, iDRLedgerID int, dTotalProductValue float, dDiscountTotal float, dTaxTotal float, dTermTotal float, dNetBalance float)",
                    "CREATE TABLE SaleItems (iDocNo int, iSL int, iItemCode int, iUnitCode int, dMainQty float, dRate float, dProductValue float, dDiscountTotal float, dTaxableValue float, dNetTotal float)",
                    "CREATE TABLE Items (iItemCode int PRIMARY KEY, vItemFullName nvarchar(50), vHSNCode nvarchar(10), iPGroupCode int, iSGroupCode int)",
                    "CREATE TABLE SGroup (iSGroupCode int PRIMARY KEY, vSGroupName nvarchar(50))",
                    "CREATE TABLE Units (iUnitCode int PRIMARY KEY, vUnitName nvarchar(10))",
                    "CREATE TABLE TaxTypes (iTaxTypeID int PRIMARY KEY, vTaxType nvarchar(50))",
                    "CREATE TABLE SaleTaxes (iDocNo int, iItemSL int, iTaxTypeID int, dAmount float, dPercent float)",
                    "INSERT INTO LedgerType VALUES (2, N'Cash'), (4, N'Debtor')",
                    "INSERT INTO GLedger VALUES (1, N'Cash', 2, NULL, NULL), (2, N'Acme Stores', 4, N'27ABCDE1234F1Z5', 1)",
                    "INSERT INTO Province VALUES (1, N'Maharashtra')",
                    "INSERT INTO Items VALUES (1, N'Soap Bar', N'3401', 7, 1), (2, N'Sunflower Oil', N'1512', 5, 1)",
                    "INSERT INTO SGroup VALUES (1, N'General')",
                    "INSERT INTO Units VALUES (1, N'Pcs')",
                    "INSERT INTO TaxTypes VALUES (1, N'CGST Output'), (2, N'SGST Output'), (3, N'IGST Output')",
                    // Bill 101: registered party, in-state (CGST + SGST), soap and oil; 102: cash, other state (IGST), oil,
                    // late on 30 April; 103: soap, after April.
                    "INSERT INTO SaleBill VALUES (1, 101, N'', '2024-04-05', 2, 100, 0, 18, 0, 118), (2, 102, N'', '2024-04-30 18:30', 1, 200, 0, 36, 0, 236), (3, 103, N'', '2024-05-02', 2, 50, 0, 9, 0, 59)",
                    "INSERT INTO SaleItems VALUES (1, 1, 1, 1, 6, 10, 60, 0, 60, 70.8), (1, 2, 2, 1, 2, 20, 40, 0, 40, 47.2), (2, 1, 2, 1, 10, 20, 200, 0, 200, 236), (3, 1, 1, 1, 5, 10, 50, 0, 50, 59)",
                    "INSERT INTO SaleTaxes VALUES (1, 1, 1, 5.4, 9), (1, 1, 2, 5.4, 9), (1, 2, 1, 3.6, 9), (1, 2, 2, 3.6, 9), (2, 1, 3, 36, 18), (3, 1, 1, 4.5, 9), (3, 1, 2, 4.5, 9)",
                })
                {
                    // Statements run one at a time in array order, so each INSERT finds its table
                    // already created.
                    dbh.ExecuteNonQuery(sql, true);
                }
            }
        }
    }

    /// <summary>
    /// None of the tests take the fixture as a constructor argument; the tests that need data open
    /// their own DBH on ReportDatabaseFixture.DbName.
    /// </summary>
    public class ReportFrameworkTests : IClassFixture<ReportDatabaseFixture>
    {
        /// <summary>
        /// April 2024 register settings. Bill 102, saved at 18:30 on 30 April, still comes back, so
        /// Upto covers that whole day, while bill 103 of 2 May is left out. Each call returns a new
        /// object, so one test's filter never reaches another's.
        /// </summary>
        private static WELMERIO.Report.DBHelper.Classes.GSTSaleBill AprilSales()
        {
            return new WELMERIO.Report.DBHelper.Classes.GSTSaleBill { From = new System.DateTime(2024, 4, 1), Upto = new System.DateTime(2024, 4, 30) };
        }

        /// <summary>
        /// Turns every run of whitespace, line breaks included, into one space and trims the ends,
        /// so the builder's multi-line output can be compared with a one-line string.
        /// </summary>
        private static string OneLine(string sql)
        {
            return Regex.Replace(sql, @"\s+", " ").Trim();
        }

        [Fact]
        public void QueryBuilderBuildsTheRegisterQueryFromJoinsSelectionsAndDateRange()
        {
            // The builder keeps columns, table, joins, conditions, grouping and having apart, and
            // BuildQuery joins them in SQL clause order.
            var query = new SelectQueryBuilder();
            query.SelectColumns("BILL.iDocNo", "SUM(BILIT.dNetTotal) AS dNetTotal");
            query.SelectFromTable("SaleBill AS BILL");
            // Arguments: joined table, its alias, its column, comparison, then the other side's
            // alias and column. The output puts the joined side first, as in BILIT.iDocNo =
            // BILL.iDocNo.
            query.AddJoin(JoinType.InnerJoin, "SaleItems", "BILIT", "iDocNo", Comparison.Equals, "BILL", "iDocNo");
            // As the expected text shows, JoinType.LeftInnerJoin is written as LEFT OUTER JOIN and
            // Comparison.Equal as =.
            query.AddJoin(JoinType.LeftInnerJoin, "Users", "Us", "vUserID", Comparison.Equal, "BILL", "vUserID");
            // With no alias argument, no AS is written and the table name itself qualifies the
            // column, as in Province.iProvinceID.
            query.AddJoin(JoinType.Inner, "Province", "iProvinceID", Comparison.Equals, "GL", "iProvinceID");
            // String values are quoted exactly as given, so the date text is not reformatted. All
            // four conditions below sit on one level, so each gets its own parentheses, they are
            // joined by AND, and the WHERE has no outer grouping.
            query.AddWhere("BILL.dteDocDate", Comparison.GreaterOrEquals, "2024/04/01", 1);
            query.AddWhere("BILL.dteDocDate", Comparison.Leq, "2024/04/30", ClauseAttachType.And);
            // An SqlLiteral goes inside IN ( ) as it stands, spaces included. The trailing space
            // in the field name does not reach the output.
            query.AddWhere("IT.iItemCode ", Comparison.In, new SqlLiteral(" 0,5,7 "), true);
            query.AddWhere(new WhereClause("LT.vTypeName", Comparison.NotIn, new SqlLiteral("'Cash','Bank'")), 1);
            query.GroupBy("BILL.iDocNo");
            // HAVING uses the same parenthesised condition form as WHERE, and the number 0 is
            // written without quotes.
            query.AddHaving("SUM(BILIT.dNetTotal)", Comparison.Greater, 0);

            Assert.Equal(
                "SELECT BILL.iDocNo, SUM(BILIT.dNetTotal) AS dNetTotal FROM SaleBill AS BILL"
                + " INNER JOIN SaleItems AS BILIT ON BILIT.iDocNo = BILL.iDocNo"
                + " LEFT OUTER JOIN Users AS Us ON Us.vUserID = BILL.vUserID"
                + " INNER JOIN Province ON Province.iProvinceID = GL.iProvinceID"
                + " WHERE (BILL.dteDocDate >= '2024/04/01') AND (BILL.dteDocDate <= '2024/04/30')"
                + " AND (IT.iItemCode IN ( 0,5,7 )) AND (LT.vTypeName NOT IN ('Cash','Bank'))"
                + " GROUP BY BILL.iDocNo HAVING (SUM(BILIT.dNetTotal) > 0)",
                OneLine(query.BuildQuery()));
        }

        [Fact]
        public void NullConditionsAndFurtherClausesOnOneFieldStayTogether()
        {
            // Opening stock: on or before the start date, or undated; location -1 also takes rows without a location.
            var query = new SelectQueryBuilder();
            query.SelectFromTable("VW_StockTranLocation AS VST");
            // AddWhere returns the clause, so AddClause can add an OR alternative on the same
            // field inside the same parentheses. Lessdatediv is written as <=, and a null value
            // with Equals becomes IS NULL.
            query.AddWhere("dteTranDate", Comparison.Lessdatediv, "04/01/2024").AddClause(LogicOperator.Or, Comparison.Equals, null);
            // The location group follows the same pattern: IS NULL first, then the IN list. It is
            // joined to the date group with AND.
            query.AddWhere("iLocationID", Comparison.Equals, null, 1).AddClause(LogicOperator.Or, Comparison.In, new SqlLiteral(" 0,-1,3 "));
            // An apostrophe inside a string value is doubled, so the text stays a single SQL
            // literal.
            query.AddWhere("vName", Comparison.NotEquals, "O'Brien");

            Assert.Equal(
                "SELECT * FROM VW_StockTranLocation AS VST WHERE (dteTranDate <= '04/01/2024' OR dteTranDate IS NULL)"
                + " AND (iLocationID IS NULL OR iLocationID IN ( 0,-1,3 )) AND (vName <> 'O''Brien')",
                OneLine(query.BuildQuery()));
        }

        [Fact]
        public void ConditionLevelsAreJoinedWithOrAndASubQueryListIsNotWrappedTwice()
        {
            var query = new SelectQueryBuilder();
            query.SelectFromTable("GLedger AS GL");
            // A literal that already starts with a parenthesis is written after NOT IN without a
            // second pair around it.
            query.AddWhere("LT.iLedgerTypeID", Comparison.NotIn, new SqlLiteral(" ( Select iLedgerTypeID FROM LedgerType ) "), 1);
            // true is written as 1. Conditions on level 1 are joined by AND and wrapped in one
            // pair of parentheses; level 2 forms its own group, and the groups are joined by OR.
            query.AddWhere("GL.bolActive", Comparison.Equals, true, 1);
            query.AddWhere("GL.iLedgerID", Comparison.Equals, 7, 2);

            Assert.Equal(
                "SELECT * FROM GLedger AS GL WHERE ((LT.iLedgerTypeID NOT IN ( Select iLedgerTypeID FROM LedgerType )) AND (GL.bolActive = 1))"
                + " OR ((GL.iLedgerID = 7))",
                OneLine(query.BuildQuery()));
            // Equals turns a null value into IS NULL, but GreaterThan with null makes the clause
            // throw ArgumentException when it is rendered.
            Assert.Throws<System.ArgumentException>(() => new WhereClause("dQtyPU", Comparison.GreaterThan, null).ToString());
        }

        [Fact]
        public void StockBalanceSplitsTheDateRangeIntoOpeningInwardAndOutward()
        {
            // The two constructor flags are passed as they stand. Location -1 in the selection
            // also makes the location condition take rows whose iLocationID is NULL.
            var stock = new WELMERIO.Report.DBHelper.Classes.Stock.StockBalWithOutZeroBalance(false, true)
            {
                From = new System.DateTime(2024, 4, 1),
                Upto = new System.DateTime(2024, 4, 30),
                SelectedLocation = new[] { -1, 2 },
            };
            // Splitting on UNION ALL gives the opening, inward and outward parts in that order.
            // The closing HAVING lands in the last piece because it comes after the last union
            // member.
            string[] parts = Regex.Split(OneLine(stock.CreateQueryString()), "UNION ALL");

            Assert.Equal(3, parts.Length);
            // Opening quantity takes everything dated on or before From, written month first, plus
            // undated rows. The location list gets a 0 ahead of the chosen -1 and 2.
            Assert.Contains("SUM(dQtyPU) AS dOpeningQty", parts[0]);
            Assert.Contains("WHERE (dteTranDate <= '04/01/2024' OR dteTranDate IS NULL) AND (iLocationID IS NULL OR iLocationID IN ( 0,-1,2 ))", parts[0]);
            // Inward takes rows after From up to Upto with a positive quantity. Opening uses <=
            // and inward uses > on the same date text, so no row is counted in both.
            Assert.Contains("WHERE (dteTranDate > '04/01/2024') AND (dteTranDate <= '04/30/2024') AND (dQtyPU > 0) AND (iLocationID IS NULL", parts[1]);
            Assert.Contains("ABS(SUM(dQtyPU)) AS dOutwardQty", parts[2]);
            // Outward takes negative quantities and reports their sum as a positive number through
            // ABS.
            Assert.Contains("(dQtyPU < 0)", parts[2]);
            // Each sum is rounded to three decimals before opening + inward - outward is tested,
            // and only items whose balance is not negative are kept.
            Assert.EndsWith("HAVING (ROUND(SUM(dOpeningQty),3) + ROUND(SUM(dInwardQty),3) - ROUND(SUM(dOutwardQty),3) >= 0)", parts[2]);

            // With OnlyOpeningBalance set, the query is the opening part alone.
            stock.OnlyOpeningBalance = true;
            Assert.DoesNotContain("UNION ALL", stock.CreateQueryString());
        }
    
        [Fact]
        public void SelectionScreenTurnsTheChoicesIntoReportConditions()
        {
            var hoster = new SelectionHoster();
            // Controls are created by element name, and a Value attribute sets a control's
            // starting state. An ExCheck with no Value starts ticked, which is why the party box
            // returns null below.
            hoster.CreateUserCtrlFromXmlDefination(
                "<Selection><Controls>"
                + "<DateCtrl Name=\"From\" Text=\"From\" Value=\"01/04/2024\"/>"
                + "<ExCheck Name=\"partyChk\" Text=\"All parties\"/>"
                + "<ExCheck Name=\"CashBankChk\" Text=\"Include cash and bank\" Value=\"UnChecked\"/>"
                + "<ExMultipleChoiceBox Name=\"DSummary\" Text=\"Show\" Value=\"m\"><Choice Value=\"d\" Text=\"Daily\"/><Choice Value=\"m\" Text=\"Monthly\"/></ExMultipleChoiceBox>"
                + "</Controls></Selection>");
            var party = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");
            // FixedSelection gives the box a pick list with no database behind it. Its hidden ID
            // column is the one whose values become the picks.
            party.SelectionLogic = new FixedSelection();

            // The date text is read day first, so 01/04/2024 is 1 April.
            Assert.Equal(new System.DateTime(2024, 4, 1), ((ExDateCtrl)hoster.GetUserCtrlFromName("From")).DateValue);
            Assert.Equal("m", ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary")).Value);
            // Ticked: every party, so no condition and no list; cash and bank parties are left out.
            Assert.Null(party.exCheckBoxParametters());
            // With CashBankChk unticked, a NOT IN sub-query on ledger types named Cash or Bank is
            // added, using the given alias prefix. With every party ticked, that sub-query is the
            // whole condition.
            Assert.Equal(" AND  GL.iLedgerTypeID NOT IN (Select iLedgerTypeID FROM LedgerType WHERE vTypeName IN (N'Cash',N'Bank') ) ",
                UserSelectionSupport.GetPartyCondition(hoster, "partyChk", "CashBankChk", "GL."));

            // Unticked with parties picked in its list: only those.
            party.ShowSelectionGui = false;
            party.SelectedValue = "UnChecked";
            // With ShowSelectionGui false, InitiateSelectionGui builds the list without showing
            // it, so the test can add rows to its selection table directly.
            party.InitiateSelectionGui();
            party.SelectionGui.SelectionTable.Rows.Add("5");
            party.SelectionGui.SelectionTable.Rows.Add("9");
            // The picked IDs come back as integers, in the order they were added.
            Assert.Equal(new[] { 5, 9 }, party.exCheckBoxParametters());
            // The condition puts a 0 ahead of the picks, so 5 and 9 give IN (0,5,9).
            Assert.StartsWith(" AND GL.iLedgerID IN (0,5,9)", UserSelectionSupport.GetPartyCondition(hoster, "partyChk", "CashBankChk", "GL."));
        }

        [Fact]
        public void SelectionScreenWithAnXmlDeclarationBuildsItsControlsAndTextRules()
        {
            var hoster = new SelectionHoster();
            // The leading XML declaration is accepted. The Rule sets its Target control to its
            // Value when its Condition holds: DSummary becomes d once daysExText reads 0.
            hoster.CreateUserCtrlFromXmlDefination(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<Selection ShowInfoPanel=\"No\"><Controls>"
                + "<ExTextBox Name=\"daysExText\" Text=\"Days\" Value=\"30\"/>"
                + "<ExMultipleChoiceBox Name=\"DSummary\" Text=\"Show\" Value=\"s\"><Choice Value=\"d\" Text=\"Detail\"/><Choice Value=\"s\" Text=\"Summary\"/></ExMultipleChoiceBox>"
                + "</Controls><Rules><Rule Target=\"DSummary\" Action=\"Value\" Value=\"d\"><Condition Source=\"daysExText\" Value=\"0\"/></Rule></Rules></Selection>");

            Assert.Equal("30", ((ExTextBox)hoster.GetUserCtrlFromName("daysExText")).Value);
            // Typing 0 days asks for the detail.
            ((ExTextBox)hoster.GetUserCtrlFromName("daysExText")).Value = "0";
            Assert.Equal("d", ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary")).Value);
        }

        [Fact]
        public void SelectionListPagesAndSearchesTheMasterByName()
        {
            using (var dbh = new WELMERIO.Shared.SQLClient.DBH(true, ReportDatabaseFixture.DbName))
            {
                var groups = new WELMERIO.Report.ReportingBase.Classes.SelectionHandler.ProductGroupSelection();
                // SetDBH has to come first, because CreateCache reads the groups through that
                // connection.
                groups.SetDBH(dbh);
                groups.CreateCache();

                // Rows are numbered by name: Biscuits, Oils, Soaps, Spices; the ID is the group code.
                Assert.Equal("Oils", groups.GetCellValue(1, 0));
                Assert.Equal(5, System.Convert.ToInt32(groups.GetCellValue(1, 1)));
                // RowNumberBasedOnID returns 3 for code 7, Soaps, which is third by name. Its
                // numbers therefore start at 1, unlike GetCellValue's row index.
                Assert.Equal(3, groups.RowNumberBasedOnID(7));
                // Search returns a table of the matching groups in name order; for S these are
                // Soaps, then Spices.
                DataTable found = groups.Search("S");
                Assert.Equal(new[] { "Soaps", "Spices" }, new[] { found.Rows[0][0], found.Rows[1][0] });
            }
        }

        [Fact]
        public void GSTRegisterTakesTheDateRangeAndPartyChoices()
        {
            using (var dbh = new WELMERIO.Shared.SQLClient.DBH(true, ReportDatabaseFixture.DbName))
            {
                // docs runs a register and returns its bill show IDs sorted, so the filter checks
                // do not depend on row order.
                System.Func<WELMERIO.Report.DBHelper.Classes.GSTRegisterBase, int[]> docs = bill =>
                    bill.GetGSTBillRegisteredData(dbh).Select(b => b.iShowID).OrderBy(i => i).ToArray();

                var rows = AprilSales().GetGSTBillRegisteredData(dbh).OrderBy(b => b.iShowID).ToList();
                Assert.Equal(new[] { 101, 102 }, rows.Select(b => b.iShowID).ToArray());
                // Bill 101 has CGST 5.4 + 3.6 = 9, SGST the same, and no IGST. Rounding to six
                // places removes the rest left by summing float columns.
                Assert.Equal(new[] { 9.0, 9.0, 0.0 }, new[] { rows[0].dCGSTAmount, rows[0].dSGSTAmount, rows[0].dIGSTAmount }.Select(d => System.Math.Round(d, 6)));
                Assert.Equal(36.0, rows[1].dIGSTAmount);
                // Bill 102, saved at 18:30, comes back dated midnight of 30 April, so the register
                // returns the date without its time.
                Assert.Equal(new System.DateTime(2024, 4, 30), rows[1].dteDocDate);

                // Each filter runs on its own fresh settings. Registered parties keep bill 101,
                // whose party has a GST number; the cash filter keeps 102, on ledger 1 of type
                // Cash; own state keeps 101, taxed with CGST and SGST; SelectedParty 1 keeps 102.
                var registered = AprilSales();
                registered.GSTRegisteredPartyOnly = true;
                Assert.Equal(new[] { 101 }, docs(registered));
                var cash = AprilSales();
                cash.IsCashBillOnly = true;
                Assert.Equal(new[] { 102 }, docs(cash));
                var ownState = AprilSales();
                ownState.GSTPOsOwnStateOnly = true;
                Assert.Equal(new[] { 101 }, docs(ownState));
                var party = AprilSales();
                party.SelectedParty = new[] { 1 };
                Assert.Equal(new[] { 102 }, docs(party));

                // Soaps only: the bills with a soap line, and of them only the soap lines.
                var soaps = AprilSales();
                // ProductGroupSel takes group codes. Code 7, Soaps, appears on bill 101 but not on
                // 102.
                soaps.ProductGroupSel = new[] { 7 };
                Assert.Equal(new[] { 101 }, docs(soaps));
                // The item-detail register returns one row per bill line. With the group filter,
                // only bill 101's soap line is left.
                var line = Assert.Single(soaps.GetGSTBillRegisteredDataWithItemDetails(dbh));
                Assert.Equal("Soap Bar", line.vItemFullName);
                // The soap line is 6 at 10, so taxable value is 60, CGST and SGST are 5.4 each at
                // 9%, and dGSTRate is the two rates added, 18.
                Assert.Equal(new[] { 60.0, 5.4, 5.4, 18.0 }, new[] { line.dTaxableValue, line.dCGSTAmount, line.dSGSTAmount, line.dGSTRate }.Select(d => System.Math.Round(d, 6)));
            }
        }

        [Fact]
        public void GSTDayRegisterGroupsTheBillsByDayOrMonth()
        {
            using (var dbh = new WELMERIO.Shared.SQLClient.DBH(true, ReportDatabaseFixture.DbName))
            {
                // The day register is built from the April settings and the open connection.
                var register = new WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo.Date_DocNoRegisterWithGST(AprilSales(), dbh);

                // One daily row per bill date: net 118 on 5 April and 236 on 30 April, since each
                // of those days has one bill.
                var days = register.DailySummary().OrderBy(r => r.DocDate).ToList();
                Assert.Equal(new[] { new System.DateTime(2024, 4, 5), new System.DateTime(2024, 4, 30) }, days.Select(r => r.DocDate).ToArray());
                Assert.Equal(new[] { 118.0, 236.0 }, days.Select(r => r.Net).ToArray());

                // The month row is dated the first of the month and adds both bills: taxable 100 +
                // 200 = 300, tax 18 + 36 = 54, CGST 9, SGST 9, IGST 36, net 118 + 236 = 354.
                var month = Assert.Single(register.MonthlySummary());
                Assert.Equal(new System.DateTime(2024, 4, 1), month.DocDate);
                Assert.Equal(new[] { 300.0, 54.0, 9.0, 9.0, 36.0, 354.0 }, new[] { month.Taxable, month.Tax, month.CGST, month.SGST, month.IGST, month.Net });
            }
        }

        /// <summary>
        /// A selection list with an ID column and no rows, in place of a database list.
        /// </summary>
        private class FixedSelection : WELMERIO.Report.ReportingBase.Classes.SelectionBase
        {
            /// <summary>
            /// Ignores the connection, so the check box can use this list with no database.
            /// </summary>
            public override void SetDBH(WELMERIO.Shared.SQLClient.DBH dbh) { }
            public override XmlDocument GetColumnInfo()
            {
                var xDoc = new XmlDocument();
                // A shown Party column and a hidden ID column marked UserSelection, whose values
                // the check box reports as picked.
                xDoc.LoadXml("<Columns><Column Type=\"TEXT\">Party</Column><Column Type=\"TEXT\" UserSelection=\"true\" Visibility=\"false\">ID</Column></Columns>");
                return xDoc;
            }
            /// <summary>
            /// Every row and cache member here reports an empty list, so all picks come from rows
            /// the test adds to the selection table.
            /// </summary>
            public override int TotalRowCount() { return 0; }
            public override int RowNumberBasedOnID(int ID) { return -1; }
            public override object GetCellValue(int rowIndex, int colIndex) { return null; }
            protected override string GetBaseSQL() { return null; }
            protected override string GetTotalRowCountSQL() { return null; }
            public override void ResetCacheData() { }
            public override void CreateCache() { }
        }
    }
}
