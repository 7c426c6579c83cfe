/*
 * Builds two select queries over inter-store stock transfers and turns their rows into DTOs. One
 * reads document headers from InterStockTransferDoc. The other reads item rows joined to their
 * document, item and both locations. Each public method calls Initialize, which builds both
 * queries fresh, then AddWhereClasues, then builds and runs only its own query. Date limits apply
 * to both queries; location, item, group and category filters apply only to the items query.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.CodeEngine;
using System.Data.SqlClient;
using WELMERIO.Report.CodeEngine.Enums;


namespace WELMERIO.Report.DBHelper.Classes.StockTransferData
{
    internal class StockTransferSQL : GenericTable
    {
        
        public string UserID { get; set; }
        public int[] DestinationLocationID { get; set; }
        public int[] SourceLocationID { get; set; }
      
        protected override void Initialize()
        {
            // Column expressions are written one per line and later split into an array of column
            // strings.
            var sb =new StringBuilder();
            var sb2=new StringBuilder();
           

            // New builders on every call keep conditions from an earlier call from piling up.
            _tableItemsQuery = new SelectQueryBuilder();
            _tableQuery = new SelectQueryBuilder();

            sb.AppendLine("       iDocNo ");
            sb.AppendLine("       dteDocDate ");
            // ISNULL turns a missing location into -1, the value the location filters below treat
            // as "no location".
            sb.AppendLine("       ISNULL(iSourceLocationID,-1) AS iSourceLocationID ");
            sb.AppendLine("       ISNULL(iDestinationLocationID,-1) AS iDestinationLocationID ");
            sb.AppendLine("       vRemarks ");
            sb.AppendLine("       vUserID ");
            sb.AppendLine("       dDocTotal");
            
            // Splitting on CR and LF with RemoveEmptyEntries makes each appended line one column
            // entry, padding included, such as "       iDocNo ".
            var columns = sb.ToString().Split(new[] {'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);
            _tableQuery.SelectColumns(columns);
            _tableQuery.SelectFromTable("InterStockTransferDoc AS IST ");
           

            sb2.AppendLine("      ISDOC.iDocNo ");
            sb2.AppendLine("      ISNULL(iSourceLocationID,-1) AS iSourceLocationID");
            sb2.AppendLine("      ISNULL(iDestinationLocationID,-1) AS  iDestinationLocationID");
            sb2.AppendLine("      ISNULL(LOS.vLocationName,'') AS vSourceLOC ");
            sb2.AppendLine("      ISNULL(LOD.vLocationName,'') AS vDestinationLOC ");
            sb2.AppendLine("      iSL ");
            sb2.AppendLine("      IT.iItemCode ");
            sb2.AppendLine("      IST.dQty ");
            sb2.AppendLine("      IST.iUnitCode ");
            sb2.AppendLine("      IST.vDescription ");
            sb2.AppendLine("      IST.dNetQtyPU ");
            // Rate per primary unit, rounded to two places; a zero quantity is replaced by 1 to
            // avoid dividing by zero. dAmount 250 over dNetQtyPU 4 gives 62.5, and with dNetQtyPU
            // 0 the rate equals dAmount.
            sb2.AppendLine("      ROUND(IST.dAmount/(CASE WHEN IST.dNetQtyPU = 0 THEN 1 ELSE IST.dNetQtyPU END ),2) AS dRatePU ");
            sb2.AppendLine("      IST.dRate ");
            sb2.AppendLine("      IST.dAmount ");
            sb2.AppendLine("      ISDOC.vRemarks ");
            sb2.AppendLine("      dteDocDate ");
            columns = sb2.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            _tableItemsQuery.SelectColumns(columns);
            _tableItemsQuery.SelectFromTable("InterStockTransferItems AS IST ");
            // Left outer joins keep item rows that lack a document, item or location. The ISNULL
            // columns above then show -1 or an empty name for a missing location.
            _tableItemsQuery.AddJoin(JoinType.LeftOuterJoin, "InterStockTransferDoc", "ISDOC", "iDocNo", Comparison.Equals,
                       "IST", "iDocNo");
            _tableItemsQuery.AddJoin(JoinType.LeftOuterJoin, "Items", "IT", "iItemCode", Comparison.Equals, "IST",
                       "iItemCode");
            // Location is joined twice under the aliases LOS and LOD, once for the source side and
            // once for the destination side.
            _tableItemsQuery.AddJoin(JoinType.LeftOuterJoin, "Location", "LOS", "iLocationID", Comparison.Equals,
                       "ISDOC", "iSourceLocationID");
            _tableItemsQuery.AddJoin(JoinType.LeftOuterJoin, "Location", "LOD", "iLocationID", Comparison.Equals,
                       "ISDOC", "iDestinationLocationID");
        }

        protected override void AddWhereClasues()
        {
            // Both date bounds are inclusive and are passed as text. In a .NET custom format the
            // "/" is replaced by the current culture's date separator. The header query uses alias
            // IST and the items query uses ISDOC, because IST names a different table in each.
            if (From != null && Upto != null)
            {
                // The document query selects from alias IST only, so its conditions name IST.
                _tableQuery.AddWhere("IST.dteDocDate", Comparison.GreaterOrEquals, From.Value.ToString("yyyy/MM/dd"), 1);
                _tableQuery.AddWhere("IST.dteDocDate", Comparison.LessOrEquals, Upto.Value.ToString("yyyy/MM/dd"), 1);
                _tableItemsQuery.AddWhere("ISDOC.dteDocDate", Comparison.GreaterOrEquals, From.Value.ToString("yyyy/MM/dd"), 1);
                _tableItemsQuery.AddWhere("ISDOC.dteDocDate", Comparison.LessOrEquals, Upto.Value.ToString("yyyy/MM/dd"), 1);
            }
            else
            {
                // With only one date given, both queries are limited on that side alone.
                if (Upto != null)
                {
                    _tableQuery.AddWhere("IST.dteDocDate", Comparison.LessOrEquals, Upto.Value.ToString("yyyy/MM/dd"), 1);
                    _tableItemsQuery.AddWhere("ISDOC.dteDocDate", Comparison.LessOrEquals, Upto.Value.ToString("yyyy/MM/dd"), 1);
                }
                if (From != null)
                {
                    _tableQuery.AddWhere("IST.dteDocDate", Comparison.GreaterOrEquals, From.Value.ToString("yyyy/MM/dd"), 1);
                    _tableItemsQuery.AddWhere("ISDOC.dteDocDate", Comparison.GreaterOrEquals, From.Value.ToString("yyyy/MM/dd"), 1);
                }
                
            }

            // With -1 in the selection, a comparison against null is added and joined by OR to the
            // IN list over the same ids, tying -1 to documents with no destination. Without -1
            // only the IN list applies. A null array adds no filter.
            if (DestinationLocationID != null)
            {
                if (DestinationLocationID.Contains(-1))
                { _tableItemsQuery.AddWhere("ISDOC.iDestinationLocationID",Comparison.Equals , null,1).AddClause(LogicOperator.Or,Comparison.In,new SqlLiteral(GetIntToParam(DestinationLocationID))); }
                else
                {
                    _tableItemsQuery.AddWhere("ISDOC.iDestinationLocationID", Comparison.In, new SqlLiteral(GetIntToParam(DestinationLocationID)), 1);
                }
                
               
            }

            // Same rule as the destination filter, applied to the source location column.
            if (SourceLocationID != null)
            {
                if (SourceLocationID.Contains(-1))
                { _tableItemsQuery.AddWhere("ISDOC.iSourceLocationID", Comparison.Equals, null, 1).AddClause(LogicOperator.Or, Comparison.In, new SqlLiteral(GetIntToParam(SourceLocationID))); }
                else
                {
                    _tableItemsQuery.AddWhere("ISDOC.iSourceLocationID", Comparison.In, new SqlLiteral(GetIntToParam(SourceLocationID)), 1);
                }
            }

            // Item, group and category filters go only on the items query; the header query is
            // limited by dates alone.
            if (ItemSelected != null)
            {
             
                _tableItemsQuery.AddWhere("IT.iItemCode ",Comparison.In,new SqlLiteral(GetIntToParam(ItemSelected) ),1);
            }

            if (ItemGroupSelected != null)
            {

                _tableItemsQuery.AddWhere("IT.iPGroupCode", Comparison.In, new SqlLiteral(GetIntToParam(ItemGroupSelected)), 1);
            }

            if (ItemCategorySelected != null)
            {

                _tableItemsQuery.AddWhere("IT.iSGroupCode", Comparison.In, new SqlLiteral(GetIntToParam(ItemCategorySelected)), 1);
            }
        }

        /// <summary>
        /// Both queries are rebuilt and filtered, but only the header query is built and run.
        /// </summary>
        public IEnumerable<StockTransferDocDTO> GetTransactionBillData(DBH dbh)
        {
            Initialize();
            AddWhereClasues();
            var query = _tableQuery.BuildQuery();

            return GetInitializedObject<StockTransferDocDTO>(dbh, query);
        }

        /// <summary>
        /// Both queries are rebuilt and filtered, but only the items query is built and run, giving
        /// one row per transfer item.
        /// </summary>
        public IEnumerable<StockTransferDocItemDTO> GetTransactionBillItemData(DBH dbh)
        {
            Initialize();
            AddWhereClasues();
            var query = _tableItemsQuery.BuildQuery();

            return GetInitializedObject<StockTransferDocItemDTO>(dbh, query);
        }


    }
}
