/*
 * Builds a stock movement summary per product group and category, optionally broken down by item,
 * as a data source for a report. GetProcessedData runs two SQL queries on VW_StockTranLocation
 * over one connection. The first sums quantities dated before Fromdate, or undated, as opening
 * stock. The second splits quantities between Fromdate and UptoDate into inward (zero or positive)
 * and outward (negative) totals. ProcessData merges both result sets into
 * GroupCategoryStockBreakCrystalReport rows, regroups them by key and computes a balance;
 * Fromdate, UptoDate and the optional code arrays must be set before GetProcessedData is called,
 * because the query text and parameters are built from them at that point.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using SQLDb = WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.StockReports.Classes
{
    /// <summary>
    /// Inherits GetInitializedObject from FastQueryBase, which runs each query here and yields
    /// typed rows; an instance is configured through its properties and then read through
    /// GetProcessedData.
    /// </summary>
    class GroupCategoryBreakDown : WELMERIO.Report.DBHelper.Classes.FastQueryBase
    {
        public DateTime Fromdate { get; set; }
        public DateTime UptoDate { get; set; }
        public int[] SelectedProductGroup { get; set; }
        public int[] SelectedProductCategory { get; set; }

        /// <summary>
        /// Database handle from the caller; each run of the queries takes one connection from it
        /// and uses it for both queries.
        /// </summary>
        private SQLDb.DBH _dbh;
        /// <summary>
        /// Starts true and the constructor only ever sets it to true, so ProcessData copies item
        /// code and name into every intermediate row in both modes.
        /// </summary>
        private bool isShowOnlyBreakDown = true;
        /// <summary>
        /// False gives group and category totals, true gives one row per item within them; this
        /// flag picks both the SQL text and the grouping key in ProcessData.
        /// </summary>
        private bool isBreakDownWithItems = true;
        /// <summary>
        /// When true, rows whose computed balance is exactly zero are dropped from the result.
        /// </summary>
        private bool _suppressZeroBalance = false;

        public GroupCategoryBreakDown(WELMERIO.Shared.SQLClient.DBH dbh, bool breakDrownWithItems, bool suppressZeroBalance)
        {
            isBreakDownWithItems = breakDrownWithItems;
            _suppressZeroBalance = suppressZeroBalance;
            if (breakDrownWithItems == false)
            {
                isShowOnlyBreakDown = true;
            }
            _dbh = dbh;
        }
        /// <summary>
        /// Chooses the query pair by isBreakDownWithItems, runs the opening query and then the
        /// movement query on the same connection, and hands both result sets to ProcessData. The
        /// two branches differ only in adding iItemCode and vItemFullName to the select list and
        /// the GROUP BY.
        /// </summary>
        private List<GroupCategoryStockBreakCrystalReport> CareateGroupThenCategory()
        {
            IEnumerable<GroupCategoryStockBreak> openingData, reportData;
            SqlConnection conn;

            StringBuilder stb = new StringBuilder();
            string sqlStr;

            if (!this.isBreakDownWithItems)
            {
                stb.AppendLine(" SELECT  ");
                stb.AppendLine("        iPGroupCode, ");
                stb.AppendLine("        iSGroupCode,    ");
                stb.AppendLine("        vPGroupName, ");
                stb.AppendLine("        vSGroupName,    ");
                stb.AppendLine("        SUM(ISNULL(dQtyPU,0)) AS dQtyPU ");
                // Rows with no transaction date count as opening stock, so undated stock lands in
                // the opening figure whatever range is chosen.
                stb.AppendLine(" FROM    VW_StockTranLocation AS STL WHERE (dteTranDate IS NULL OR dteTranDate < @FROMDATE ) ");
                // InterStockTransfer documents are excluded here as in the movement query, so both
                // sides of the balance draw on the same set of documents.
                stb.AppendLine("        AND (vDocType IS NULL OR vDocType NOT IN ('InterStockTransfer'))   ");
                // Each condition is an empty string when nothing is selected, which leaves that
                // filter off and covers all groups or categories.
                stb.AppendLine(GroupCondition());
                stb.AppendLine(CategoryCondition());
                stb.AppendLine(" GROUP BY vPGroupName,vSGroupName,iPGroupCode,iSGroupCode ");

                sqlStr = stb.ToString();

                conn = _dbh.GetConnection();
                // This query uses only @FROMDATE, so only that value is supplied.
                openingData = GetInitializedObject<GroupCategoryStockBreak>(conn, new { FROMDATE = Fromdate }, sqlStr.ToString());
                // Empties the builder so it can be reused for the movement query; the opening text
                // is already held in sqlStr.
                stb.Length = 0;

                stb.AppendLine("SELECT ");
                stb.AppendLine("        iPGroupCode, ");
                stb.AppendLine("        iSGroupCode,  ");
                stb.AppendLine("        vPGroupName, ");
                stb.AppendLine("        vSGroupName, ");
                stb.AppendLine("        SUM( ");
                stb.AppendLine("           CASE ");
                // A quantity of zero falls in the inward sum, while negative quantities go to
                // outward and keep their sign, so dOutwardQtyPU is zero or negative. For
                // quantities 5, -2 and -1 this gives inward 5 and outward -3.
                stb.AppendLine("           WHEN ISNULL(dQtyPU,0) >= 0 THEN ");
                stb.AppendLine("           ISNULL(dQtyPU,0) ");
                stb.AppendLine("           ELSE ");
                stb.AppendLine("           0 ");
                stb.AppendLine("           END) AS dInwardQtyPU, ");
                stb.AppendLine("           SUM ");
                stb.AppendLine("           (  ");
                stb.AppendLine("           CASE ");
                stb.AppendLine("           WHEN ISNULL(dQtyPU,0) < 0 THEN ");
                stb.AppendLine("                ISNULL(dQtyPU,0) ");
                stb.AppendLine("           ELSE ");
                stb.AppendLine("           0 ");
                stb.AppendLine("           END) AS dOutwardQtyPU ");
                // BETWEEN includes both ends; opening stops before Fromdate, so a transaction dated
                // exactly Fromdate is counted only in movement.
                stb.AppendLine(" FROM    VW_StockTranLocation AS STL WHERE (dteTranDate IS NOT NULL AND dteTranDate BETWEEN @FROMDATE AND @UPTODATE) ");
                // The NULL check keeps rows without a document type in movement, as in opening.
                stb.AppendLine("   AND  (vDocType IS NULL OR vDocType NOT IN ('InterStockTransfer'))    ");
                stb.AppendLine(GroupCondition());
                stb.AppendLine(CategoryCondition());
                stb.AppendLine(" GROUP BY  ");
                stb.AppendLine("        iPGroupCode, ");
                stb.AppendLine("        iSGroupCode,   ");
                stb.AppendLine("        vPGroupName, ");
                stb.AppendLine("        vSGroupName ");
                // Supplies both ends of the range for the BETWEEN filter above.
                reportData = GetInitializedObject<GroupCategoryStockBreak>(conn, new { FROMDATE = Fromdate, UPTODATE = UptoDate }, stb.ToString());
                return ProcessData(openingData, reportData);
            }
            else
            {
                // Item mode runs the same two queries, but each row is per item, so opening and
                // movement are summed per item within its group and category.
                stb.AppendLine(" SELECT  ");
                stb.AppendLine("        iPGroupCode, ");
                stb.AppendLine("        iSGroupCode,    ");
                stb.AppendLine("        vPGroupName, ");
                stb.AppendLine("        vSGroupName,    ");
                stb.AppendLine("        iItemCode,    ");
                stb.AppendLine("        vItemFullName,    ");
                stb.AppendLine("        SUM(ISNULL(dQtyPU,0)) AS dQtyPU ");
                stb.AppendLine(" FROM    VW_StockTranLocation AS STL WHERE (dteTranDate IS NULL OR dteTranDate < @FROMDATE ) ");
                stb.AppendLine("        AND (vDocType IS NULL OR vDocType NOT IN ('InterStockTransfer'))   ");
                stb.AppendLine(GroupCondition());
                stb.AppendLine(CategoryCondition());
                stb.AppendLine(" GROUP BY vPGroupName,vSGroupName,iPGroupCode,iSGroupCode,iItemCode,vItemFullName ");

                sqlStr = stb.ToString();

                conn = _dbh.GetConnection();
                openingData = GetInitializedObject<GroupCategoryStockBreak>(conn, new { FROMDATE = this.Fromdate }, sqlStr.ToString());
                stb.Length = 0;

                stb.AppendLine("SELECT ");
                stb.AppendLine("        iPGroupCode, ");
                stb.AppendLine("        iSGroupCode,  ");
                stb.AppendLine("        vPGroupName, ");
                stb.AppendLine("        vSGroupName, ");
                stb.AppendLine("        iItemCode,    ");
                stb.AppendLine("        vItemFullName,    ");
                stb.AppendLine("        SUM( ");
                stb.AppendLine("           CASE ");
                stb.AppendLine("           WHEN ISNULL(dQtyPU,0) >= 0 THEN ");
                stb.AppendLine("           ISNULL(dQtyPU,0) ");
                stb.AppendLine("           ELSE ");
                stb.AppendLine("           0 ");
                stb.AppendLine("           END) AS dInwardQtyPU, ");
                stb.AppendLine("           SUM ");
                stb.AppendLine("           (  ");
                stb.AppendLine("           CASE ");
                stb.AppendLine("           WHEN ISNULL(dQtyPU,0) < 0 THEN ");
                stb.AppendLine("                ISNULL(dQtyPU,0) ");
                stb.AppendLine("           ELSE ");
                stb.AppendLine("           0 ");
                stb.AppendLine("           END) AS dOutwardQtyPU ");
                stb.AppendLine(" FROM    VW_StockTranLocation AS STL WHERE (dteTranDate IS NOT NULL AND dteTranDate BETWEEN @FROMDATE AND @UPTODATE) ");
                stb.AppendLine("   AND  (vDocType IS NULL OR vDocType NOT IN ('InterStockTransfer'))    ");
                stb.AppendLine(GroupCondition());
                stb.AppendLine(CategoryCondition());
                stb.AppendLine(" GROUP BY  ");
                stb.AppendLine("        iPGroupCode, ");
                stb.AppendLine("        iSGroupCode,   ");
                stb.AppendLine("        vPGroupName, ");
                stb.AppendLine("        vSGroupName, ");
                stb.AppendLine("        iItemCode, ");
                stb.AppendLine("        vItemFullName ");
                reportData = GetInitializedObject<GroupCategoryStockBreak>(conn, new { FROMDATE = Fromdate, UPTODATE = UptoDate }, stb.ToString());

                return ProcessData(openingData, reportData);
            }
        }
        /// <summary>
        /// Row shape shared by both queries: opening rows carry dQtyPU, and movement rows carry
        /// dInwardQtyPU and dOutwardQtyPU. The item fields are only selected in the item branch.
        /// </summary>
        private class GroupCategoryStockBreak
        {
            public int iPGroupCode { get; set; }
            public int iSGroupCode { get; set; }
            public string vPGroupName { get; set; }
            public string vSGroupName { get; set; }
            public double dQtyPU { get; set; }
            public double dInwardQtyPU { get; set; }
            public double dOutwardQtyPU { get; set; }
            public int iItemCode { get; set; }
            public string vItemFullName { get; set; }
        }

        /// <summary>
        /// Turns each opening row and each movement row into its own output row, then groups them
        /// by key so that opening and movement for the same key merge into one row. A key seen only
        /// in movement gets opening 0, and one seen only in opening gets inward and outward 0,
        /// because unset doubles are zero.
        /// </summary>
        private List<GroupCategoryStockBreakCrystalReport> ProcessData(IEnumerable<GroupCategoryStockBreak> openingData, IEnumerable<GroupCategoryStockBreak> transactionData)
        {
            List<GroupCategoryStockBreakCrystalReport> consolidatedData = new List<GroupCategoryStockBreakCrystalReport>();
            foreach (var data in openingData)
            {
                GroupCategoryStockBreakCrystalReport crdata = new GroupCategoryStockBreakCrystalReport();
                crdata.iPGroupCode = data.iPGroupCode;
                crdata.iSGroupCode = data.iSGroupCode;
                crdata.sPGroupName = data.vPGroupName;
                crdata.sSGroupName = data.vSGroupName;
                crdata.dOpening = data.dQtyPU;
                // This flag is true on every path, so the item fields are copied even in
                // group-only mode, where the grouping below does not use them.
                if (isShowOnlyBreakDown)
                {
                    crdata.iItemCode = data.iItemCode;
                    crdata.sItemFullName = data.vItemFullName;
                }
                consolidatedData.Add(crdata);
            }
            foreach (var data in transactionData)
            {
                GroupCategoryStockBreakCrystalReport crdata = new GroupCategoryStockBreakCrystalReport();
                crdata.iPGroupCode = data.iPGroupCode;
                crdata.iSGroupCode = data.iSGroupCode;
                crdata.sPGroupName = data.vPGroupName;
                crdata.sSGroupName = data.vSGroupName;
                crdata.dInward = data.dInwardQtyPU;
                crdata.dOutward = data.dOutwardQtyPU;
                if (isShowOnlyBreakDown)
                {
                    crdata.iItemCode = data.iItemCode;
                    crdata.sItemFullName = data.vItemFullName;
                }
                consolidatedData.Add(crdata);
            }

            IEnumerable<GroupCategoryStockBreakCrystalReport> finalData;
            // Group-only mode: the key has no item fields, so items of the same group and category
            // are summed together.
            if (!this.isBreakDownWithItems)
            {
                // dBalance is opening plus inward minus the absolute outward total; outward sums
                // are zero or negative, so opening 10, inward 5 and outward -3 give 10 + 5 - 3 =
                // 12. The key stores the codes and names under the labels Grp, Cat, GrpName and
                // CatName, and each is mapped back to the field it came from.
                finalData = from it in consolidatedData
                            group it by new { Grp = it.iSGroupCode, Cat = it.iPGroupCode, GrpName = it.sPGroupName, CatName = it.sSGroupName } into groupData
                            select new GroupCategoryStockBreakCrystalReport()
                            {
                                iPGroupCode = groupData.Key.Cat,
                                iSGroupCode = groupData.Key.Grp,
                                sPGroupName = groupData.Key.GrpName,
                                sSGroupName = groupData.Key.CatName,
                                dOpening = groupData.Sum(it => it.dOpening),
                                dInward = groupData.Sum(it => it.dInward),
                                dOutward = groupData.Sum(it => it.dOutward),
                                dBalance = groupData.Sum(it => it.dOpening) + groupData.Sum(it => it.dInward) - Math.Abs(groupData.Sum(it => it.dOutward))
                            };
                // Keeps every row when _suppressZeroBalance is false; otherwise keeps only rows
                // whose balance is not exactly 0.
                finalData = finalData.Where(it => ((it.dBalance != 0 && _suppressZeroBalance) || !_suppressZeroBalance));
            }
            else
            {
                // Item mode adds item code and name to the key, so each item within a group and
                // category yields its own row.
                finalData = from it in consolidatedData
                            group it by new { Grp = it.iSGroupCode, Cat = it.iPGroupCode, GrpName = it.sPGroupName, CatName = it.sSGroupName, ItemID = it.iItemCode, ItemDesc = it.sItemFullName } into groupData
                            select new GroupCategoryStockBreakCrystalReport()
                            {
                                iPGroupCode = groupData.Key.Cat,
                                iSGroupCode = groupData.Key.Grp,
                                sPGroupName = groupData.Key.GrpName,
                                sSGroupName = groupData.Key.CatName,
                                iItemCode = groupData.Key.ItemID,
                                sItemFullName = groupData.Key.ItemDesc,
                                dOpening = groupData.Sum(it => it.dOpening),
                                dInward = groupData.Sum(it => it.dInward),
                                dOutward = groupData.Sum(it => it.dOutward),
                                dBalance = groupData.Sum(it => it.dOpening) + groupData.Sum(it => it.dInward) - Math.Abs(groupData.Sum(it => it.dOutward))
                            };
                finalData = finalData.Where(it => ((it.dBalance != 0 && _suppressZeroBalance) || !_suppressZeroBalance));
            }

            // The grouping and filter above are deferred queries; ToList runs them here and
            // returns a new list.
            return finalData.ToList();
        }
        /// <summary>
        /// Each call builds and runs both queries again from the current property values.
        /// </summary>
        public List<GroupCategoryStockBreakCrystalReport> GetProcessedData()
        {
            return CareateGroupThenCategory();
        }

        /// <summary>
        /// Builds an SQL filter on iPGroupCode from SelectedProductGroup; a null or empty array
        /// gives an empty string.
        /// </summary>
        private string GroupCondition()
        {
            if (SelectedProductGroup == null ||
                SelectedProductGroup.Count() < 1)
            {
                return "";
            }

            // The leading 0 lets each code be appended after a comma with no special case: {3, 7}
            // gives " AND iPGroupCode IN (0,3,7)". It also lets through rows whose code is 0.
            string condition = "0";
            foreach (var item in SelectedProductGroup)
            {
                condition += "," + item.ToString();
            }
            return " AND iPGroupCode IN (" + condition + ")";
        }
        /// <summary>
        /// Same pattern as GroupCondition, applied to iSGroupCode from SelectedProductCategory.
        /// </summary>
        private string CategoryCondition()
        {
            if (SelectedProductCategory == null ||
                SelectedProductCategory.Count() < 1)
            {
                return "";
            }

            string condition = "0";
            foreach (var item in SelectedProductCategory)
            {
                condition += "," + item.ToString();
            }
            return " AND iSGroupCode IN (" + condition + ")";
        }
    }
    /// <summary>
    /// Output row handed to the report; in group-only mode the item fields stay at 0 and null,
    /// because that grouping never sets them.
    /// </summary>
    public class GroupCategoryStockBreakCrystalReport
    {
        public int iPGroupCode { get; set; }
        public int iSGroupCode { get; set; }
        public string sPGroupName { get; set; }
        public string sSGroupName { get; set; }

        public int iItemCode { get; set; }
        public string sItemFullName { get; set; }

        public double dOpening { get; set; }
        public double dInward { get; set; }
        /// <summary>
        /// Holds the summed outward quantity as the query returns it, zero or negative; only
        /// dBalance uses its absolute value.
        /// </summary>
        public double dOutward { get; set; }
        public double dBalance { get; set; }
    }

}
