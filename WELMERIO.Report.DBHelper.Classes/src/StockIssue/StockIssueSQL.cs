/*
 * Holds row types for stock issue documents and items, and a query class that reads issue voucher
 * rows. StockIssueSQL writes the SELECT text into sb with Dapper SqlBuilder placeholders and
 * collects parameterised conditions on _builder. It then merges both through a template whose
 * RawSql and Parameters go to GetInitializedObject. GetTransactionBillItemData runs the steps in a
 * fixed order: Initialize resets both the text and the builder, AddWhereClasues adds conditions,
 * and only then is the template made.
 */
using System;
using System.Collections.Generic;
using WELMERIO.Shared.SQLClient;
using System.Text;
using System.Linq;
using WELMERIO.Report.ReportingBase.Classes;
using SqlBuilder = WELMERIO.Report.Dapper.SqlBuilder;
using Template = WELMERIO.Report.Dapper.SqlBuilder.Template;

namespace WELMERIO.Report.DBHelper.Classes.StockIssue
{
    /// <summary>
    /// Header values of one stock issue document; the two location ids are nullable so a document
    /// may lack either side.
    /// </summary>
    public class StockIssueDocDTO
    {
        public int iDocNo { get; set; }
        public DateTime dteDocDate { get; set; }
        public int? iSourceLocationID { get; set; }
        public int? iDestinationLocationID { get; set; }
        public string vRemarks { get; set; }
        public string vUserID { get; set; }
        public double dDocTotal { get; set; }
    }

    public class StockIssueDocItemDTO
    {
        /// <summary>
        /// iLocationID starts at -1 rather than 0, the same value the stock transfer queries give a
        /// missing location through ISNULL(...,-1).
        /// </summary>
        public StockIssueDocItemDTO()
        {
            iLocationID = -1;
        }

        public int iDocNo { get; set; }
        public int iShowID { get; set; }
        public int iItemCode { get; set; }
        public string vItemFullName { get; set; }
        public int iUnitCode { get; set; }
        public string vPUnitName { get; set; }

        public string vSUnitName { get; set; }

        public DateTime dteDocDate { get; set; }
        public int iLocationID { get; set; }
        public string vLocationName { get; set; }
        public bool bolIssueReturn { get; set; }
        public double dQty { get; set; }
        public double dRate { get; set; }
        public double dQtyPU { get; set; }
        public double dRatePU { get; set; }
        public double dAmount { get; set; }
    }

    internal class StockIssueSQL : GenericTable
    {
        /// <summary>
        /// SQL text of the item query; Initialize clears it, because otherwise a second call would
        /// append a second SELECT to the first.
        /// </summary>
        private StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Where clauses are collected on this builder; Initialize replaces it before each query.
        /// </summary>
        protected SqlBuilder _builder = new SqlBuilder();
        /// <summary>
        /// Set in GetTransactionBillItemData from the text in sb plus the conditions on _builder.
        /// </summary>
        protected SqlBuilder.Template _sqlTemplate; 

        public string UserID { get; set; }
        public int[] DestinationLocationID { get; set; }
        public int[] SourceLocationID { get; set; }

        protected override void Initialize()
        {
            // Clearing the length reuses the builder and empties any earlier query text.
            sb.Length = 0;
            _builder = new SqlBuilder();
            sb.AppendLine("SELECT ");
            sb.AppendLine("  IVD.iDocNo");
            sb.AppendLine("	,IVD.iShowID");
            sb.AppendLine("	,IT.iItemCode");
            sb.AppendLine("	,IT.vItemFullName");
            sb.AppendLine("	,PU.iUnitCode");
            sb.AppendLine("	,PU.vUnitName AS vPUnitName");
            sb.AppendLine("	,SU.vUnitName AS vSUnitName");
            sb.AppendLine("	,IVD.dteDocDate");
            sb.AppendLine("	,Location.iLocationID");
            sb.AppendLine("	,Location.vLocationName");
            sb.AppendLine("	,IVD.bolIssueReturn");
            sb.AppendLine("	,IVR.dQty");
            sb.AppendLine("	,IVR.dRate");
            sb.AppendLine("	,IVR.dQtyPU");
            sb.AppendLine("	,IVR.dRatePU");
            sb.AppendLine("	,IVR.dAmount");
            sb.AppendLine("FROM IssueVoucherDoc AS IVD");
            // The INNER JOINs drop a row whose document has no voucher rows or whose item or
            // either unit is missing. The LEFT OUTER JOIN on Location keeps documents without a
            // matching location, and those rows get NULL location columns.
            sb.AppendLine("INNER JOIN IssueVoucherRows AS IVR ON IVD.iDocNo = IVR.iDocNo");
            sb.AppendLine("LEFT OUTER JOIN Location ON IVD.iLocationID = Location.iLocationID");
            sb.AppendLine("INNER JOIN Items AS IT ON IT.iItemCode = IVR.iItemCode");
            sb.AppendLine("INNER JOIN Units AS PU ON IT.iPUnitCode = PU.iUnitCode");
            sb.AppendLine("INNER JOIN Units AS SU ON IT.iSUnitCode = SU.iUnitCode");
            sb.AppendLine(" /**where**/ ");
            sb.AppendLine(" /**groupby**/ ");
            sb.AppendLine(" /**orderby**/ ");
        }

        protected override void AddWhereClasues()
        {
            // The date filter applies only when both ends are given; with one end alone no date
            // condition is added. The bracket opens in the first call and closes in the second, so
            // the AND joining them stays inside it. From is inclusive and Upto exclusive, so From
            // at midnight of one day and Upto at midnight of the next keep just that day.
            if (From.HasValue && Upto.HasValue)
            {
                _builder.Where("( IVD.dteDocDate >= @dteDocDate1", new { dteDocDate1 = From.Value })
                        .Where("IVD.dteDocDate < @dteDocDate2 )", new { dteDocDate2= Upto.Value});
            }

            // The array is passed as one parameter, which Dapper expands into a list for IN. A
            // null selection adds no item filter.
            if (ItemSelected != null)
             {
                _builder.Where("( IT.iItemCode IN @iItemCode )", new {iItemCode = ItemSelected});
            }

            // Filters on the item's primary group code; a null selection leaves groups unfiltered.
            if (ItemGroupSelected != null)
            {
                _builder.Where("( IT.iPGroupCode IN @iPGroupCode )", new {iPGroupCode = ItemGroupSelected});
            }

            // Filters on the item's secondary group code; a null selection leaves categories
            // unfiltered.
            if (ItemCategorySelected != null)
            {
                _builder.Where("( IT.iSGroupCode IN @iSGroupCode )", new {iSGroupCode = ItemCategorySelected });
            }
        }

        /// <summary>
        /// Rebuilds the query on every call, so filters changed between calls take effect. It
        /// returns one StockIssueDocItemDTO per joined voucher row over the connection from dbh.
        /// </summary>
        public IEnumerable<StockIssueDocItemDTO> GetTransactionBillItemData(DBH dbh)
        {
            Initialize();
            AddWhereClasues();
            var query = sb.ToString();

            // The template pairs the finished text with the builder's conditions; its RawSql
            // carries the substituted placeholders and its Parameters carry the dates and code
            // arrays.
            _sqlTemplate = _builder.AddTemplate(query);
            return GetInitializedObject<StockIssueDocItemDTO>(dbh.GetConnection(), _sqlTemplate.Parameters, _sqlTemplate.RawSql);
        }
    }
}
