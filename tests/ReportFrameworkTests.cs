using System.Data;
using System.Text.RegularExpressions;
using System.Xml;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using Xunit;

namespace WELMERIO.Tests
{
    public class ReportFrameworkTests
    {
        private static string OneLine(string sql)
        {
            return Regex.Replace(sql, @"\s+", " ").Trim();
        }

        [Fact]
        public void QueryBuilderBuildsTheRegisterQueryFromJoinsSelectionsAndDateRange()
        {
            var query = new SelectQueryBuilder();
            query.SelectColumns("BILL.iDocNo", "SUM(BILIT.dNetTotal) AS dNetTotal");
            query.SelectFromTable("SaleBill AS BILL");
            query.AddJoin(JoinType.InnerJoin, "SaleItems", "BILIT", "iDocNo", Comparison.Equals, "BILL", "iDocNo");
            query.AddJoin(JoinType.LeftInnerJoin, "Users", "Us", "vUserID", Comparison.Equal, "BILL", "vUserID");
            query.AddJoin(JoinType.Inner, "Province", "iProvinceID", Comparison.Equals, "GL", "iProvinceID");
            query.AddWhere("BILL.dteDocDate", Comparison.GreaterOrEquals, "2024/04/01", 1);
            query.AddWhere("BILL.dteDocDate", Comparison.Leq, "2024/04/30", ClauseAttachType.And);
            query.AddWhere("IT.iItemCode ", Comparison.In, new SqlLiteral(" 0,5,7 "), true);
            query.AddWhere(new WhereClause("LT.vTypeName", Comparison.NotIn, new SqlLiteral("'Cash','Bank'")), 1);
            query.GroupBy("BILL.iDocNo");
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
            query.AddWhere("dteTranDate", Comparison.Lessdatediv, "04/01/2024").AddClause(LogicOperator.Or, Comparison.Equals, null);
            query.AddWhere("iLocationID", Comparison.Equals, null, 1).AddClause(LogicOperator.Or, Comparison.In, new SqlLiteral(" 0,-1,3 "));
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
            query.AddWhere("LT.iLedgerTypeID", Comparison.NotIn, new SqlLiteral(" ( Select iLedgerTypeID FROM LedgerType ) "), 1);
            query.AddWhere("GL.bolActive", Comparison.Equals, true, 1);
            query.AddWhere("GL.iLedgerID", Comparison.Equals, 7, 2);

            Assert.Equal(
                "SELECT * FROM GLedger AS GL WHERE ((LT.iLedgerTypeID NOT IN ( Select iLedgerTypeID FROM LedgerType )) AND (GL.bolActive = 1))"
                + " OR ((GL.iLedgerID = 7))",
                OneLine(query.BuildQuery()));
            Assert.Throws<System.ArgumentException>(() => new WhereClause("dQtyPU", Comparison.GreaterThan, null).ToString());
        }

        [Fact]
        public void StockBalanceSplitsTheDateRangeIntoOpeningInwardAndOutward()
        {
            var stock = new WELMERIO.Report.DBHelper.Classes.Stock.StockBalWithOutZeroBalance(false, true)
            {
                From = new System.DateTime(2024, 4, 1),
                Upto = new System.DateTime(2024, 4, 30),
                SelectedLocation = new[] { -1, 2 },
            };
            string[] parts = Regex.Split(OneLine(stock.CreateQueryString()), "UNION ALL");

            Assert.Equal(3, parts.Length);
            Assert.Contains("SUM(dQtyPU) AS dOpeningQty", parts[0]);
            Assert.Contains("WHERE (dteTranDate <= '04/01/2024' OR dteTranDate IS NULL) AND (iLocationID IS NULL OR iLocationID IN ( 0,-1,2 ))", parts[0]);
            Assert.Contains("WHERE (dteTranDate > '04/01/2024') AND (dteTranDate <= '04/30/2024') AND (dQtyPU > 0) AND (iLocationID IS NULL", parts[1]);
            Assert.Contains("ABS(SUM(dQtyPU)) AS dOutwardQty", parts[2]);
            Assert.Contains("(dQtyPU <= 0)", parts[2]);
            Assert.EndsWith("HAVING (ROUND(SUM(dOpeningQty),3) + ROUND(SUM(dInwardQty),3) - ROUND(SUM(dOutwardQty),3) >= 0)", parts[2]);

            stock.OnlyOpeningBalance = true;
            Assert.DoesNotContain("UNION ALL", stock.CreateQueryString());
        }
    
        [Fact]
        public void SelectionScreenTurnsTheChoicesIntoReportConditions()
        {
            var hoster = new SelectionHoster();
            hoster.CreateUserCtrlFromXmlDefination(
                "<Selection><Controls>"
                + "<DateCtrl Name=\"From\" Text=\"From\" Value=\"01/04/2024\"/>"
                + "<ExCheck Name=\"partyChk\" Text=\"All parties\"/>"
                + "<ExCheck Name=\"CashBankChk\" Text=\"Include cash and bank\" Value=\"UnChecked\"/>"
                + "<ExMultipleChoiceBox Name=\"DSummary\" Text=\"Show\" Value=\"m\"><Choice Value=\"d\" Text=\"Daily\"/><Choice Value=\"m\" Text=\"Monthly\"/></ExMultipleChoiceBox>"
                + "</Controls></Selection>");
            var party = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");
            party.SelectionLogic = new FixedSelection();

            Assert.Equal(new System.DateTime(2024, 4, 1), ((ExDateCtrl)hoster.GetUserCtrlFromName("From")).DateValue);
            Assert.Equal("m", ((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary")).Value);
            // Ticked: every party, so no condition and no list; cash and bank parties are left out.
            Assert.Null(party.exCheckBoxParametters());
            Assert.Equal(" AND  GL.iLedgerTypeID NOT IN (Select iLedgerTypeID FROM LedgerType WHERE vTypeName IN (N'Cash',N'Bank') ) ",
                UserSelectionSupport.GetPartyCondition(hoster, "partyChk", "CashBankChk", "GL."));

            // Unticked with parties picked in its list: only those.
            party.ShowSelectionGui = false;
            party.SelectedValue = "UnChecked";
            party.InitiateSelectionGui();
            party.SelectionGui.SelectionTable.Rows.Add("5");
            party.SelectionGui.SelectionTable.Rows.Add("9");
            Assert.Equal(new[] { 5, 9 }, party.exCheckBoxParametters());
            Assert.StartsWith(" AND GL.iLedgerID IN (0,5,9)", UserSelectionSupport.GetPartyCondition(hoster, "partyChk", "CashBankChk", "GL."));
        }

        /// <summary>
        /// A selection list with an ID column and no rows, in place of a database list.
        /// </summary>
        private class FixedSelection : WELMERIO.Report.ReportingBase.Classes.SelectionBase
        {
            public override void SetDBH(WELMERIO.Shared.SQLClient.DBH dbh) { }
            public override XmlDocument GetColumnInfo()
            {
                var xDoc = new XmlDocument();
                xDoc.LoadXml("<Columns><Column Type=\"TEXT\">Party</Column><Column Type=\"TEXT\" UserSelection=\"true\" Visibility=\"false\">ID</Column></Columns>");
                return xDoc;
            }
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
