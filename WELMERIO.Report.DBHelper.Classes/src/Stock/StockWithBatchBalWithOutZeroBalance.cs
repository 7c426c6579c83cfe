/*
 * Produces batch-level stock balance queries. StockWithBatchBalWithOutZeroBalance sums opening,
 * inward and outward quantities per item and batch over a set of sub-tables and filters on the
 * resulting balance. Its Initialize fills TableColumns and Tables before calling the compound
 * base, and its AddGroupClasues offers a ref hook that subclasses use to extend the GROUP BY.
 * StockWithBatchTransactionSQL is a single-table query over VW_BatchTranLoc joined to Items, with
 * location, item, group, category and batch filters. StockWithBatchWithTransactItem adds
 * per-document detail columns, party and reference lookups, and its own HAVING rules to the
 * balance query.
 */
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using System;
using System.Linq;
using System.Text;

namespace WELMERIO.Report.DBHelper.Classes.Stock
{
    public class StockWithBatchBalWithOutZeroBalance : WELMERIO.Report.DBHelper.Classes.Service.CompoundTable
    {
        /// <summary>
        /// _withCostPrice and _allowNegtiveStock are set only by the four-argument constructor, and
        /// _withDetails only by the three-argument one. Each of these flags stays false otherwise.
        /// </summary>
        protected Boolean _withCostPrice;
        protected Boolean _withLocation;
        protected Boolean _pidBatchUnique;
        protected Boolean _allowNegtiveStock;
        protected Boolean _withDetails;
        public Boolean OnlyOpeningBalance { get; set; }
        public Boolean ExcludeNegativeOpening { get; internal set; }
        /// <summary>
        /// This is declared with new, so it hides the base member of the same name. Code that holds
        /// the object as the base type reads the base value, not this one.
        /// </summary>
        public new Boolean SuppressZeroBalance { get; set; }
        
        /// <summary>
        /// This overload leaves cost price and negative stock off, so AddHavingClasues keeps only
        /// balances above zero.
        /// </summary>
        public StockWithBatchBalWithOutZeroBalance(Boolean withLocationgroup, Boolean pidBatchNameUnique, Boolean withDetails)
            : base()
        {
            _withLocation = withLocationgroup;
            _pidBatchUnique = pidBatchNameUnique;
            _withDetails = withDetails;
            // TableColumns starts empty because Initialize appends to it. A subclass can therefore
            // put its own columns first and then call base Initialize.
            TableColumns = new string[0];
            OnlyOpeningBalance = false;
        }
        public StockWithBatchBalWithOutZeroBalance(Boolean withCostPrice, Boolean withLocationgroup, Boolean pidBatchNameUnique, Boolean allowNegStock)
            : base()
        {
            _withCostPrice = withCostPrice;
            _withLocation = withLocationgroup;
            _pidBatchUnique = pidBatchNameUnique;
            _allowNegtiveStock = allowNegStock;
            TableColumns = new string[0];
            OnlyOpeningBalance = false;

        }
        protected override void  Initialize()
        {
            StringBuilder t = new StringBuilder();

               // Added for StockReport & StockValueReport without Location & with LocationWise -Start
            if (_withLocation) 
            {
                t.AppendLine("	 ISNULL(vLocationName,N'') AS vLocationName");
                t.AppendLine("	 ISNULL(iLocationID,-1) AS iLocationID ");
            }
            // Added for StockReport & StockValueReport without Location & with LocationWise -End

            t.AppendLine("  iItemCode ");
            t.AppendLine("	 vItemFullName ");
            t.AppendLine("	 vBatchName ");
            // When _pidBatchUnique is false, iBatchID is both selected and grouped, so batches are
            // told apart by ID as well as by name. Otherwise, rows that share a vBatchName merge.
            if (!_pidBatchUnique)
                t.AppendLine("	 iBatchID ");
            t.AppendLine("	 vPGroupName ");
            t.AppendLine("	 vSGroupName ");
            t.AppendLine("	 vPUnitName	 ");
            t.AppendLine("	 vSUnitName	 ");
            t.AppendLine("	 dItemRate ");
            t.AppendLine("	 dItemMRP ");
            t.AppendLine("	 dOpeningRate ");
            t.AppendLine("	 dPurchaseRate	");

            // Added for BarCode -Start
            t.AppendLine("	 vBarcode	");
            // Added for BarCode -End

            //Additional Fields for PurchaseRate,SaleRate,MRPRate in PerUnit and SecondaryUnit  -Start
            t.AppendLine("      dPurRatePU");
            t.AppendLine("\t\t dPurRateSU");
            t.AppendLine("\t\t dSalRatePU");
            t.AppendLine("\t\t dSalRateSU");
            t.AppendLine("\t\t dMRP");
            //Additional Fields for PurchaseRate,SaleRate,MRPRate in PerUnit and SecondaryUnit  -E

            if (_withCostPrice)
                t.AppendLine("	 dCostRatePU");


            // The quantity sums are the only aggregated columns, so every other column here must
            // also appear in AddGroupClasues.
            t.AppendLine(" SUM(dOpeningQty) AS dOpeningQty");
            t.AppendLine(" SUM(dInwardQty) AS dInwardQty");
            t.AppendLine(" SUM(dOutwardQty) AS dOutwardQty");
            // Added for StockInput StockReport - 11-11-2012
                t.AppendLine(" SUM(dOpeningQty) + SUM(dInwardQty)  - SUM(dOutwardQty) AS dBalanceQty");

            t.AppendLine(" SUM(dOpeningThirdQty) AS dOpeningThirdQty");
            t.AppendLine(" SUM(dThirdInwardQty) AS dThirdInwardQty");
            t.AppendLine(" SUM(dThirdOutwardQty) AS dThirdOutwardQty");

            // The split cuts only at line breaks, so the leading tabs and spaces stay inside each
            // column text.
            string[] tableColumns = t.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            // Concat keeps any columns a subclass added before calling this method in front of
            // these.
            TableColumns = TableColumns.Concat(tableColumns).ToArray();

            
            // The three sub-tables are built with the same location, cost price and detail flags
            // as this query.
            StockBatchInwardSQL stockInwards = new StockBatchInwardSQL(_withLocation, _withCostPrice, _withDetails);
            StockBatchOutwardSQL stockOutwards = new StockBatchOutwardSQL(_withLocation, _withCostPrice, _withDetails);
            StockBatchOpeningSQL stockOpenings = new StockBatchOpeningSQL(_withLocation, _withCostPrice, _withDetails); 

            
            // This query's selection parameters are copied into each sub-table before the
            // sub-tables are placed in Tables.
            this.CopySelectionParamettersTo(stockInwards);
            this.CopySelectionParamettersTo(stockOutwards);
            this.CopySelectionParamettersTo(stockOpenings);

            // Without OnlyOpeningBalance, Tables holds the opening, inward and outward sub-tables
            // in that order. With it set, Tables holds only the opening sub-table.
            if (!OnlyOpeningBalance)
                Tables = new GenericTable[] { stockOpenings, stockInwards, stockOutwards };
            else if (OnlyOpeningBalance)
                Tables = new GenericTable[] { stockOpenings };
            // This runs last, after TableColumns and Tables have both been filled.
            base.Initialize();
        }

        protected override void AddGroupClasues()
        {
            //groupby colmns from table 
            StringBuilder t = new StringBuilder();

            // Added for StockReport & StockValueReport without Location & with LocationWise -Start
            if (_withLocation) 
            {
                // These are the same ISNULL expressions that Initialize selects, so each selected
                // location column has a matching GROUP BY entry.
                t.AppendLine("	 ISNULL(vLocationName,N'') ");
                t.AppendLine("	 ISNULL(iLocationID,-1)");
            }
            // Added for StockReport & StockValueReport without Location & with LocationWise -End

            t.AppendLine("  iItemCode ");
            t.AppendLine("	 vItemFullName ");
            t.AppendLine("	 vPGroupName ");
            t.AppendLine("	 vSGroupName ");
            t.AppendLine("	 vPUnitName	 ");
            t.AppendLine("	 vSUnitName	 ");
            t.AppendLine("	 dItemRate ");
            t.AppendLine("	 dItemMRP ");
            t.AppendLine("	 dOpeningRate ");
            t.AppendLine("	 dPurchaseRate	");

            // Added for BarCode -Start
            t.AppendLine("	 vBarcode	");
            // Added for BarCode -End
            
            t.AppendLine("	 vBatchName ");
            t.AppendLine("  dPurRatePU");
            t.AppendLine("  dPurRateSU");
            t.AppendLine("	 dSalRatePU");
            t.AppendLine("	 dSalRateSU");
            t.AppendLine("	 dMRP");
            
            // Kept in step with Initialize, so iBatchID is grouped exactly when it is selected.
            if (!_pidBatchUnique)
                t.AppendLine("	 iBatchID ");

            if (_withCostPrice)
                t.AppendLine("	 dCostRatePU");

            string[] tableColumns = t.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);


            // This hook lets a subclass extend the list before GroupBy is applied.
            // StockWithBatchWithTransactItem uses it to append its document columns.
            AddGroupClasues(ref tableColumns);
            _tableQuery.GroupBy(tableColumns);
        }

        protected override void AddWhereClasues()
        {
            base.AddWhereClasues();
        }

        protected override void AddHavingClasues()
        {
            // When negative stock is not allowed, keeps rows whose balance is above 0. Otherwise
            // keeps any non-zero balance, so 0 drops and -2 stays.
            if(!_allowNegtiveStock)
         
                  // Added for StockReport & StockValueReport without Location & with LocationWise - 11-11-2012
                  _tableQuery.AddHaving("( SUM(dOpeningQty) + SUM(dInwardQty) )  - SUM(dOutwardQty)  ", Comparison.GreaterThan, 0); 
            else
                 // Added for StockReport & StockValueReport without Location & with LocationWise - 11-11-2012
                 _tableQuery.AddHaving("( SUM(dOpeningQty) + SUM(dInwardQty) )  - SUM(dOutwardQty)", Comparison.NotEquals, 0, 1);
        }
    }

    /// <summary>
    /// Single-table batch query that reads VW_BatchTranLoc as VST, left-joined to Items, and always
    /// selects both the batch name and the batch ID.
    /// </summary>
    class StockWithBatchTransactionSQL : GenericTable
    {
        protected Boolean _withLocationGroup;
        protected Boolean _withCostPrice;
        protected Boolean _withDetails;

        public StockWithBatchTransactionSQL(Boolean withLocationgroup, Boolean withCostPrice, Boolean withDetails)
            : base()
        {
            _withCostPrice = withCostPrice;
            _withLocationGroup = withLocationgroup;
            _withDetails = withDetails;
        }



        protected override void initialize(AdditinalFields fields)
        {
            StringBuilder t = new StringBuilder();
            // A fresh builder is created on each call, so columns from an earlier call are not
            // carried over.
            _tableQuery = null;
            _tableQuery = new SelectQueryBuilder();

            // Added for StockReport & StockValueReport without Location & with LocationWise -Start
            if (_withLocationGroup) 
            {
                t.AppendLine("	 ISNULL(vLocationName,N'') AS vLocationName");
                t.AppendLine("	 ISNULL(iLocationID,-1) AS iLocationID ");
            }
            // Added for StockReport & StockValueReport without Location & with LocationWise -End

            t.AppendLine("  IT.iItemCode ");
            t.AppendLine("	 IT.vItemFullName ");
            t.AppendLine("	 vBatchName ");
            t.AppendLine("	 iBatchID ");
            t.AppendLine("	 vPGroupName ");
            t.AppendLine("	 vSGroupName ");
            t.AppendLine("	 vPUnitName	 ");
            t.AppendLine("	 vSUnitName	 ");
            t.AppendLine("	 IT.dItemRate ");
            t.AppendLine("	 IT.dItemMRP ");
            t.AppendLine("	 IT.dOpeningRate ");
            t.AppendLine("	 IT.dPurchaseRate ");
            // Added for BarCode -Start
            t.AppendLine("	 IT.vBarcode ");
            // Added for BarCode -End
            //Additional Fields for PurchaseRate,SaleRate,MRPRate in PerUnit and SecondaryUnit -Start
            t.AppendLine("	 VST.dPurRatePU ");
            t.AppendLine("	 VST.dPurRateSU ");
            t.AppendLine("	 VST.dSalRatePU ");
            t.AppendLine("	 VST.dSalRateSU ");
            t.AppendLine("	 VST.dMRP");
            //Additional Fields for PurchaseRate,SaleRate,MRPRate in PerUnit and SecondaryUnit -End

            if (_withCostPrice)
                t.AppendLine("	 IT.dCostRatePU");

            if (fields != null)
            {
                String[] retObj = fields();
                if (retObj.Count() > 0)
                {
                    foreach (String item in retObj)
                        t.AppendLine(item);
                }
            } 
            string[] tableColumns = t.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            _tableQuery.SelectColumns(tableColumns);
        }

        protected override void AddJoinClasues()
        {
            _tableQuery.SelectFromTable("VW_BatchTranLoc AS VST ");
            
            _tableQuery.AddJoin(JoinType.LeftOuterJoin, "Items", "IT", "iItemCode", Comparison.Equals, "VST", "iItemCode");
        }

        protected override void AddWhereClasues()
        {
            if (SelectedLocation != null)
            {
                // -1 is the ISNULL placeholder for a missing location, so selecting it also
                // matches rows whose iLocationID is null.
                if (SelectedLocation.Contains(-1))
                    _tableQuery.AddWhere("iLocationID", Comparison.Equals, null, 1).AddClause(LogicOperator.Or, Comparison.In, new SqlLiteral(GetIntToParam(SelectedLocation)));
                else
                    _tableQuery.AddWhere("iLocationID", Comparison.In, new SqlLiteral(GetIntToParam(SelectedLocation)), 1);
            }

            if (ItemSelected != null)
                _tableQuery.AddWhere("IT.iItemCode", Comparison.In, new SqlLiteral(GetIntToParam(ItemSelected)), 1);

            if (ItemGroupSelected != null)
                _tableQuery.AddWhere("IT.iPGroupCode", Comparison.In, new SqlLiteral(GetIntToParam(ItemGroupSelected)), 1);

            if (ItemCategorySelected != null)
                _tableQuery.AddWhere("IT.iSGroupCode", Comparison.In, new SqlLiteral(GetIntToParam(ItemCategorySelected)), 1);

            // Batch names are text, so they go through GetStringToParam instead of GetIntToParam.
            if (ItemBatchSelected != null)
                _tableQuery.AddWhere("vBatchName", Comparison.In, new SqlLiteral(GetStringToParam(ItemBatchSelected)), 1);

            // Added for StockReport & StockValueReport without Location & with LocationWise - 11-11-2012 -Start
            if (!_withLocationGroup)
            {
                 _tableQuery.AddWhere("vDocType",Comparison.NotIn ,"InterStockTransfer" ,1);
            }
            // Added for StockReport & StockValueReport without Location & with LocationWise  - 11-11-2012 -End

        }

        protected override void AddGroupClasues()
        {
            //groupby colmns from table 
            StringBuilder t = new StringBuilder();
            t.AppendLine("IT.iItemCode,IT.vItemFullName");
            t.AppendLine("vPGroupName,vSUnitName,vSGroupName");

            // Added for StockReport & StockValueReport without Location & with LocationWise -Start
            if (_withLocationGroup) 
            {
                t.AppendLine("vLocationName,iLocationID");
            }
            // Added for StockReport & StockValueReport without Location & with LocationWise -End

            t.AppendLine("  vPUnitName,IT.dItemRate");
            t.AppendLine("  IT.dItemMRP,IT.dOpeningRate");
            t.AppendLine("  IT.dPurchaseRate");
            t.AppendLine("  IT.vBarcode");
            t.AppendLine("  vBatchName ");
            t.AppendLine("  iBatchID ");
            t.AppendLine("	 VST.dPurRatePU ");
            t.AppendLine("	 VST.dPurRateSU ");
            t.AppendLine("	 VST.dSalRatePU ");
            t.AppendLine("	 VST.dSalRateSU ");
            t.AppendLine("	 VST.dMRP ");

            if (_withCostPrice)
                t.AppendLine("	 IT.dCostRatePU");

            // This cuts at commas as well as line breaks, so "IT.iItemCode,IT.vItemFullName"
            // becomes two columns. Each entry keeps its leading spaces.
            string[] tableColumns = t.ToString().Split(new char[] { '\r', '\n', ',' }, StringSplitOptions.RemoveEmptyEntries);
            // With details on, the document ID, reference, transaction day, type and dTotalQtyPU
            // are added, so rows from different documents are not merged.
            if (_withDetails)
            {
                t.Length = 0;
                t.AppendLine("     iShowDocID,");
                t.AppendLine("     iDocIDRef,");
                // DATEADD(D, 0, DATEDIFF(D, 0, x)) drops the time of day. A transaction at 14:30
                // therefore groups with the others of the same date at 00:00.
                t.AppendLine("     DATEADD(D, 0, DATEDIFF(D, 0, dteTranDate)) ,");//date
                t.AppendLine("	    vDocType,                  ");
                t.AppendLine("     dTotalQtyPU, ");
                // Without Trim, the space and line break after the last comma would survive
                // RemoveEmptyEntries and become a blank column.
                tableColumns = tableColumns.Concat(t.ToString().Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
            }

            // This is the same hook as in the balance query, so a subclass can append more columns
            // before GroupBy.
            AddGroupClasues(ref tableColumns);
            _tableQuery.GroupBy(tableColumns);
        }
        protected override void AddGroupClasues(AdditinalFields fields)
        {
            if (fields != null)
            {
                //groupby colmns from table 
                StringBuilder t = new StringBuilder();

                String[] retObj = fields();
                if (retObj.Count() > 0)
                {
                    foreach (String item in retObj)
                        t.AppendLine(item);
                }

                // Unlike initialize, this split also cuts at commas, so one returned string can
                // add several GROUP BY columns.
                string[] tableColumns = t.ToString().Split(new char[] { '\r', '\n', ',' }, StringSplitOptions.RemoveEmptyEntries);

                _tableQuery.GroupBy(tableColumns);
            }
        }

        protected override void AddHavingClasues()
        {
            base.AddHavingClasues();
        }

    }


    class StockWithBatchWithTransactItem : StockWithBatchBalWithOutZeroBalance
    {
        /// <summary>
        /// TableColumns is reset so that Initialize starts from an empty list before it puts the
        /// detail columns first.
        /// </summary>
        public StockWithBatchWithTransactItem(Boolean withLocationgroup, Boolean pidBatchNameUnique, Boolean withdetails)
            : base(withLocationgroup, pidBatchNameUnique, withdetails)
        {
            TableColumns = new String[0];
        }
        protected override void Initialize()
        {
            // Detail columns go into TableColumns before base.Initialize runs, and the base then
            // appends the balance columns after them.
            if (_withDetails)
            {

                StringBuilder t = new StringBuilder();
                t.Length = 0;
                t.AppendLine("     iShowDocID,");
                t.AppendLine("     iDocIDRef,");
                t.AppendLine("     DATEADD(D, 0, DATEDIFF(D, 0, dteTranDate))  AS dteTranDate,");//date
                t.AppendLine("\t    vDocType,   ");
                t.AppendLine("     SUM(dDocInwardQty) AS dDocInwardQty, ");
                t.AppendLine("     SUM(dDocOutwardQty) AS  dDocOutwardQty, ");
                
                // Added doc Party For Statement-Start
                t.AppendLine("                 CASE WHEN  vDocType = 'Sale' THEN");
                // OUTERFINAL.iDocIDRef ties this subquery to the current row, so the enclosing
                // query must carry the alias OUTERFINAL.
                t.AppendLine("                       (SELECT TOP 1 vOppLedgerName FROM  VW_LedgerTransaction AS TPA WHERE TPA.iDocIDRef = OUTERFINAL.iDocIDRef AND TPA.vDocType = 'Sale' ");
                t.AppendLine("                              AND TPA.vDrCr='Cr' AND vLedgerNature='Sales' )");

                t.AppendLine("                      WHEN  vDocType = 'Purchase' THEN");
                t.AppendLine("                       (SELECT TOP 1 vOppLedgerName FROM  VW_LedgerTransaction AS TPA WHERE TPA.iDocIDRef = OUTERFINAL.iDocIDRef AND TPA.vDocType = 'Purchase' ");
                t.AppendLine("                              AND TPA.vDrCr='Dr' AND vLedgerNature='Purchases' )    ");

                t.AppendLine("                      WHEN  vDocType = 'SaleReturn' THEN");
                t.AppendLine("                        (SELECT TOP 1 vOppLedgerName FROM  VW_LedgerTransaction AS TPA WHERE TPA.iDocIDRef = OUTERFINAL.iDocIDRef AND TPA.vDocType = 'SaleReturn' ");
                t.AppendLine("                              AND TPA.vDrCr='Dr' AND vLedgerNature='Sales' )                                          ");

                t.AppendLine("                      WHEN vDocType = 'PurchaseReturn' THEN");
                t.AppendLine("                        (SELECT TOP 1 vOppLedgerName FROM  VW_LedgerTransaction AS TPA WHERE TPA.iDocIDRef = OUTERFINAL.iDocIDRef AND TPA.vDocType = 'PurchaseReturn' ");
                t.AppendLine("                              AND TPA.vDrCr='Cr' AND vLedgerNature='Purchases' )                                           ");
                t.AppendLine("                      ELSE '' END AS vDocParty,   ");
                // Added doc Party For Statement-End


                // Added DocRefNo -Start
                t.AppendLine("                      CASE WHEN  vDocType = 'Sale' THEN  ");
                t.AppendLine("                                    ( SELECT vRefNo from salebill AS SB where SB.iDocNo =  iDocIDRef )");
                t.AppendLine("                           WHEN  vDocType = 'Purchase' THEN");
                t.AppendLine("                                     ( SELECT vRefNo from purchasebill AS PB where PB.iDocNo =  iDocIDRef )  ");
                t.AppendLine("                           ELSE '' END AS vDocRef,");
                // Added DocRefNo -End


                string[] tableColumns = t.ToString().Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // The split above cuts only at commas, so each multi-line CASE expression stays a
                // single column.
                TableColumns = TableColumns.Concat(tableColumns).ToArray();
            }
            base.Initialize();
        }
        protected override void AddGroupClasues(ref string[] T)
        {
            // The document ID, reference, day and type selected in Initialize are appended, so
            // each document and day forms its own group.
            if (_withDetails)
            {
                //groupby colmns from table 
                StringBuilder t = new StringBuilder();
                t.AppendLine("     iShowDocID,");
                t.AppendLine("     iDocIDRef,");
                t.AppendLine("     DATEADD(D, 0, DATEDIFF(D, 0, dteTranDate)),");//date
                t.AppendLine("	    vDocType,                  ");

                string[] tableColumns = t.ToString().Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                T = T.Concat(tableColumns).ToArray();
            }
           
        }
        /// <summary>
        /// base.AddHavingClasues is not called, so this replaces the base positive or non-zero
        /// balance filter. With neither flag set, no HAVING is added.
        /// </summary>
        protected override void AddHavingClasues()
        {
            // This drops rows whose opening, inward and outward sums add to zero, such as 0 + 0 +
            // 0. A row with only 3 outward gives 3 and stays.
            if (SuppressNullTransactionItems)
                _tableQuery.AddHaving("( SUM(dOpeningQty) + SUM(dInwardQty) )  + SUM(dOutwardQty)", Comparison.NotEquals, 0, 1);
            // ABS applies to the outward sum, so opening 10 and inward 5 with outward 15 or -15
            // both give 0, and the row is dropped.
            if (SuppressZeroBalance)
                _tableQuery.AddHaving("( SUM(dOpeningQty) + SUM(dInwardQty) )  -  ABS(SUM(dOutwardQty))", Comparison.NotEquals, 0, 1);
        }

    }

}
