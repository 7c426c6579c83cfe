/*
 * Builds bill-level and item-level day register queries for sale, sale return, purchase and
 * purchase return bills, and runs them into BillDTO and BillItemDTO rows. Each constructor first
 * recreates four database views; each view adds a dTaxableTotal column to its bill table, summed
 * from that bill's item rows. The overridden condition methods then add filters from the user's
 * selections to MainQuery (one row per bill) or SubQuery (one row per bill item), and the two Get
 * methods build SQL from one of these queries. Some filters go to both queries, while product,
 * agent, location, tax type, batch and quantity filters narrow only SubQuery.
 */
using WELMERIO.Report.DBHelper.Classes.DayRegister;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using System.Data.SqlClient;
using Dapper;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// Report type is held in _eMainReportType. It chooses the tax and batch tables used by the tax
    /// type and batch filters, and any report type other than the four bill types adds no condition
    /// there.
    /// </summary>
    public class DayRegisterBase : DayRegisterReportBase
    {
        /// <summary>
        /// For each of the four bill tables, this runs three statements in turn: drop the view by
        /// its bare name, drop it by its dbo name, then create it under dbo. Each statement sits in
        /// its own try with an empty catch, so a failed drop or create does not stop the later
        /// statements or the other views. The outer catch also swallows a failure to get a
        /// connection, so construction never fails here. It runs on every construction.
        /// </summary>
        private static void InitializeBillViews()
        {
            StringBuilder sb = new StringBuilder();
            SqlConnection cnObj = null;
            try
            {
                using (DBH _dbh = new DBH())
                {
                    cnObj = _dbh.GetConnection();
                    // One command on one connection serves all twelve statements, and only
                    // CommandText changes. Setting sb.Length to 0 before each statement empties
                    // the shared StringBuilder, so no SQL text carries over from the previous
                    // statement.
                    SqlCommand cmd = new SqlCommand("", cnObj);
                    string cmdText = "";

                    #region  ALTER VIEW SaleBill_VW

                    // The existence test matches sys.views by name only and ignores the schema.
                    // This first DROP resolves the bare name against the connection's default
                    // schema, and the next one drops the dbo view.
                    try
                    {
                        sb.Length = 0;
                        sb.AppendLine("IF exists(select 1 from sys.views where name='SaleBill_VW' and type='v')");
                        sb.AppendLine("DROP VIEW  [SaleBill_VW];");
                        cmdText = sb.ToString();
                        cmd.CommandText = cmdText;
                        cmd.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        sb.Length = 0;
                        sb.AppendLine("IF exists(select 1 from sys.views where name='SaleBill_VW' and type='v')");
                        sb.AppendLine("DROP VIEW  dbo.[SaleBill_VW];");
                        cmdText = sb.ToString();
                        cmd.CommandText = cmdText;
                        cmd.ExecuteNonQuery();
                    }
                    catch { }
                    // CREATE VIEW runs as its own ExecuteNonQuery because SQL Server requires it
                    // to be the only statement in its batch. dTaxableTotal is a correlated SUM of
                    // SaleItems.dTaxableValue over rows with the same iDocNo. For example, items
                    // of 100 and 50.5 give 150.5. A bill with no items gets NULL, because SUM over
                    // no rows is NULL.
                    try
                    {
                        sb.Length = 0;
                        sb.AppendLine("CREATE VIEW  dbo.[SaleBill_VW]");
                        sb.AppendLine("AS");
                        sb.AppendLine("SELECT   SB.*,");
                        sb.AppendLine("         (SELECT SUM(dTaxableValue) FROM SaleItems AS SIT WHERE SIT.iDocNo=SB.iDocNo) AS dTaxableTotal ");
                        sb.AppendLine("         FROM  SaleBill AS SB;");
                        cmdText = sb.ToString();
                        cmd.CommandText = cmdText;
                        cmd.ExecuteNonQuery();
                    }
                    catch { }

                    #endregion

                    #region  dbo.SaleReturnBill_VW

                    // Same drop, drop, create sequence for the sale return view, with the total
                    // summed from SaleReturnItems.
                    try
                    {
                        sb.Length = 0;
                        sb.AppendLine("IF exists(select 1 from sys.views where name='SaleReturnBill_VW' and type='v')");
                        sb.AppendLine("DROP VIEW [SaleReturnBill_VW];");
                        cmdText = sb.ToString();
                        cmd.CommandText = cmdText;
                        cmd.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        sb.Length = 0;
                        sb.AppendLine("IF exists(select 1 from sys.views where name='SaleReturnBill_VW' and type='v')");
                        sb.AppendLine("DROP VIEW  dbo.[SaleReturnBill_VW];");
                        cmdText = sb.ToString();
                        cmd.CommandText = cmdText;
                        cmd.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        sb.Length = 0;
                        sb.AppendLine("CREATE VIEW  dbo.[SaleReturnBill_VW]");
                        sb.AppendLine("AS");
                        sb.AppendLine("SELECT   SB.*,");
                        sb.AppendLine("         (SELECT SUM(dTaxableValue) FROM SaleReturnItems AS SIT WHERE SIT.iDocNo=SB.iDocNo) AS dTaxableTotal  ");
                        sb.AppendLine("          FROM  SaleReturnBill AS SB;");
                        cmdText = sb.ToString();
                        cmd.CommandText = cmdText;
                        cmd.ExecuteNonQuery();
                    }
                    catch { }
                    #endregion

                    #region  dbo.[PurchaseBill_VW]


                    // Same sequence for the purchase view, with the total summed from
                    // PurchaseItems.
                    try
                    {
                        sb.Length = 0;
                        sb.AppendLine("IF exists(select 1 from sys.views where name='PurchaseBill_VW' and type='v')");
                        sb.AppendLine("DROP VIEW [PurchaseBill_VW];");
                        cmdText = sb.ToString();
                        cmd.CommandText = cmdText;
                        cmd.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        sb.Length = 0;
                        sb.AppendLine("IF exists(select 1 from sys.views where name='PurchaseBill_VW' and type='v')");
                        sb.AppendLine("DROP VIEW  dbo.[PurchaseBill_VW];");
                        cmdText = sb.ToString();
                        cmd.CommandText = cmdText;
                        cmd.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        sb.Length = 0;
                        sb.AppendLine("CREATE VIEW   dbo.[PurchaseBill_VW]");
                        sb.AppendLine("AS");
                        sb.AppendLine("SELECT   SB.*,");
                        sb.AppendLine("         (SELECT SUM(dTaxableValue) FROM PurchaseItems AS SIT WHERE SIT.iDocNo=SB.iDocNo) AS dTaxableTotal  ");
                        sb.AppendLine("          FROM  PurchaseBill AS SB;");
                        cmdText = sb.ToString();
                        cmd.CommandText = cmdText;
                        cmd.ExecuteNonQuery();
                    }
                    catch { }

                    #endregion

                    #region dbo.[PurchaseReturnBill_VW]

                    // Same sequence for the purchase return view, with the total summed from
                    // PurchaseReturnItems.
                    try
                    {
                        sb.Length = 0;
                        sb.AppendLine("IF exists(select 1 from sys.views where name='PurchaseReturnBill_VW' and type='v')");
                        sb.AppendLine("DROP VIEW [PurchaseReturnBill_VW];");
                        cmdText = sb.ToString();
                        cmd.CommandText = cmdText;
                        cmd.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        sb.Length = 0;
                        sb.AppendLine("IF exists(select 1 from sys.views where name='PurchaseReturnBill_VW' and type='v')");
                        sb.AppendLine("DROP VIEW  dbo.[PurchaseReturnBill_VW];");
                        cmdText = sb.ToString();
                        cmd.CommandText = cmdText;
                        cmd.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        sb.Length = 0;
                        sb.AppendLine("CREATE VIEW   dbo.[PurchaseReturnBill_VW]");
                        sb.AppendLine("AS");
                        sb.AppendLine("SELECT   SB.*,");
                        sb.AppendLine("         (SELECT SUM(dTaxableValue) FROM PurchaseReturnItems AS SIT WHERE SIT.iDocNo=SB.iDocNo) AS dTaxableTotal   ");
                        sb.AppendLine("          FROM  PurchaseReturnBill AS SB;");
                        cmdText = sb.ToString();
                        cmd.CommandText = cmdText;
                        cmd.ExecuteNonQuery();
                    }
                    catch { }

                    #endregion
                }

            }
            catch { }

        }

        /// <summary>
        /// The report type must be set at construction, because the tax type and batch conditions
        /// branch on it when the queries are built later.
        /// </summary>
        public DayRegisterBase(eMainReportType eMainReport) :
            base()
        {
            this._eMainReportType = eMainReport;
            InitializeBillViews();
        }

        /// <summary>
        /// Same as the first constructor, but it also stores forBatch in _forBatch.
        /// </summary>
        public DayRegisterBase(eMainReportType eMainReport, bool forBatch) :
            base()
        {
            this._eMainReportType = eMainReport;
            this._forBatch = forBatch;
            InitializeBillViews();
        }


        /// <summary>
        /// Even when built from another report object, this constructor recreates the views.
        /// </summary>
        public DayRegisterBase(DayRegisterReportBase rhs) :
            base(rhs)
        {
            InitializeBillViews();
        }

        #region Common Condtion Methods

        /// <summary>
        /// Dates are sent as yyyy/MM/dd strings and both bounds are inclusive. A date condition is
        /// added for whichever of From and Upto has a value.
        /// </summary>
        protected override void AddDateFromUptoCondition()
        {
            // With both bounds set, the range is inclusive at both ends. With only one bound set,
            // a single comparison is added. With neither set, no date condition is added. The
            // zero-padded yyyy/MM/dd text keeps string order the same as date order. Every
            // condition is added to MainQuery and to SubQuery alike, so the bill list and the item
            // list cover the same period.
            if (this.From.HasValue && this.Upto.HasValue)
            {
                this.MainQuery.AddWhere("BILL.dteDocDate", Comparison.GreaterOrEquals, this.From.Value.ToString("yyyy/MM/dd"), 1);
                this.MainQuery.AddWhere("BILL.dteDocDate", Comparison.LessOrEquals, this.Upto.Value.ToString("yyyy/MM/dd"), 1);

                this.SubQuery.AddWhere("BILL.dteDocDate", Comparison.GreaterOrEquals, this.From.Value.ToString("yyyy/MM/dd"), 1);
                this.SubQuery.AddWhere("BILL.dteDocDate", Comparison.LessOrEquals, this.Upto.Value.ToString("yyyy/MM/dd"), 1);
            }
            else if (!this.From.HasValue && this.Upto.HasValue)
            {
                this.MainQuery.AddWhere("BILL.dteDocDate", Comparison.LessOrEquals, this.Upto.Value.ToString("yyyy/MM/dd"), 1);
                this.SubQuery.AddWhere("BILL.dteDocDate", Comparison.LessOrEquals, this.Upto.Value.ToString("yyyy/MM/dd"), 1);
            }
            else if (this.From.HasValue && !this.Upto.HasValue)
            {
                this.MainQuery.AddWhere("BILL.dteDocDate", Comparison.GreaterOrEquals, this.From.Value.ToString("yyyy/MM/dd"), 1);
                this.SubQuery.AddWhere("BILL.dteDocDate", Comparison.GreaterOrEquals, this.From.Value.ToString("yyyy/MM/dd"), 1);
            }
        }

        /// <summary>
        /// A null IsCashBillOnly adds no filter. True keeps ledger types 1 and 2. False keeps every
        /// other ledger type. The same condition goes to both queries.
        /// </summary>
        protected override void AddCashOrCreditBillOnly()
        {
            if (this.IsCashBillOnly.HasValue)
            {
                if (this.IsCashBillOnly.Value == true)
                {
                    this.MainQuery.AddWhere(" LT.iLedgerTypeID", Comparison.In, new SqlLiteral("1,2"), 1);
                    this.SubQuery.AddWhere(" LT.iLedgerTypeID", Comparison.In, new SqlLiteral("1,2"), 1);
                }
                else
                {
                    this.MainQuery.AddWhere(" LT.iLedgerTypeID", Comparison.NotIn, new SqlLiteral("1,2"), 1);
                    this.SubQuery.AddWhere(" LT.iLedgerTypeID", Comparison.NotIn, new SqlLiteral("1,2"), 1);
                }
            }
        }

        /// <summary>
        /// Only true adds a filter. False and null both leave all ledger types in.
        /// </summary>
        protected override void AddExcludeCashBankCondition()
        {
            if (this.ExcludeCashBankParty.HasValue)
            {
                if (this.ExcludeCashBankParty.Value == true)
                {
                    // The excluded IDs come from a subquery on LedgerType rather than fixed
                    // numbers, matching rows whose vTypeName is Cash or Bank.
                    this.MainQuery.AddWhere("LT.iLedgerTypeID", Comparison.NotIn, new SqlLiteral(@" ( Select iLedgerTypeID FROM LedgerType WHERE vTypeName IN (N'Cash',N'Bank') ) "), 1);
                    this.SubQuery.AddWhere("LT.iLedgerTypeID", Comparison.NotIn, new SqlLiteral(@" ( Select iLedgerTypeID FROM LedgerType WHERE vTypeName IN (N'Cash',N'Bank') ) "), 1);
                }
            }
        }

        /// <summary>
        /// A null SelectedParty adds no filter. Otherwise the IDs, turned into list text by
        /// GetIntToParam, limit both queries by PA.iLedgerID.
        /// </summary>
        protected override void AddPartySelectedCondition()//Sale
        {
            if (this.SelectedParty != null)
            {
                this.MainQuery.AddWhere(" PA.iLedgerID ", Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedParty)), 1);
                this.SubQuery.AddWhere(" PA.iLedgerID ", Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedParty)), 1);
            }
        }

        protected override void AddPartyGroupSelectedCondition()//Sale
        {
            if (this.SelectedPartyGroup != null)
            {
                // A -1 in the selection means rows without a party group are also wanted. The null
                // comparison is joined by OR to the IN list. For example, a selection of -1 and 5
                // keeps bills with no group as well as bills in group 5. Without -1, only the IN
                // list is applied.
                if (this.SelectedPartyGroup.Contains(-1))
                {
                    WhereClause wc = this.MainQuery.AddWhere("PPG.iPartyPGroupID", Comparison.Equals, null, 1);
                    wc.AddClause(LogicOperator.Or, Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedPartyGroup)));

                    wc = this.SubQuery.AddWhere("PPG.iPartyPGroupID ", Comparison.Equals, null, 1);
                    wc.AddClause(LogicOperator.Or, Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedPartyGroup)));
                }
                else
                {
                    this.MainQuery.AddWhere(" PPG.iPartyPGroupID ", Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedPartyGroup)), 1);
                    this.SubQuery.AddWhere(" PPG.iPartyPGroupID ", Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedPartyGroup)), 1);
                }
            }
        }

        /// <summary>
        /// Works like the party group filter, but on PSG.iPartySGroupID, with -1 again adding the
        /// rows that have no category.
        /// </summary>
        protected override void AddPartyCategorySelectedCondition()//Sale
        {
            if (this.SelectedPartyCategory != null)
            {
                if (this.SelectedPartyCategory.Contains(-1))
                {
                    WhereClause wc = this.MainQuery.AddWhere("PSG.iPartySGroupID", Comparison.Equals, null, 1);
                    wc.AddClause(LogicOperator.Or, Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedPartyCategory)));

                    wc = this.SubQuery.AddWhere("PSG.iPartySGroupID ", Comparison.Equals, null, 1);
                    wc.AddClause(LogicOperator.Or, Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedPartyCategory)));
                }
                else
                {
                    this.MainQuery.AddWhere(" PSG.iPartySGroupID ", Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedPartyCategory)), 1);
                    this.SubQuery.AddWhere(" PSG.iPartySGroupID ", Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedPartyCategory)), 1);
                }
            }
        }

        /// <summary>
        /// Only SubQuery is filtered, so choosing agents narrows the item rows but not the bill
        /// list from MainQuery.
        /// </summary>
        protected override void AddAgentCondition()
        {
            if (this.SelectedItemLvlAgent != null)
            {
                this.SubQuery.AddWhere(" AG.iLedgerID ", Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedItemLvlAgent)), 1);
            }
        }

        /// <summary>
        /// Like the other product filters, this one touches only SubQuery. The bill list therefore
        /// still shows every bill, even those with no matching items.
        /// </summary>
        protected override void AddProductCategoryCondition()//Item 
        {
            if (SelectedProductCategory != null)
            {
                this.SubQuery.AddWhere(" IT.iSGroupCode ", Comparison.In, new SqlLiteral(this.GetIntToParam(SelectedProductCategory)), 1);
            }
        }

        /// <summary>
        /// A null selection adds no filter. Otherwise item rows are limited by IT.iPGroupCode.
        /// </summary>
        protected override void AddProductGroupCondition()//Item 
        {
            if (this.SelectedProductGroup != null)
            {
                this.SubQuery.AddWhere(" IT.iPGroupCode ", Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedProductGroup)), 1);
            }
        }

        /// <summary>
        /// A null selection adds no filter. Otherwise item rows are limited by IT.iItemCode.
        /// </summary>
        protected override void AddProductCondition()//Item 
        {
            if (this.SelectedItem != null)
            {
                this.SubQuery.AddWhere(" IT.iItemCode ", Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedItem)), 1);
            }
        }

        /// <summary>
        /// Unlike the other item-level selections, ledger IDs filter both queries on BL.iLedgerID.
        /// </summary>
        protected override void AddLedgerCondition()
        {
            if (this.SelectedItemLvlLedger != null)
            {
                this.MainQuery.AddWhere(" BL.iLedgerID ", Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedItemLvlLedger)), 1);
                this.SubQuery.AddWhere(" BL.iLedgerID ", Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedItemLvlLedger)), 1);
            }
        }

        /// <summary>
        /// Only MainQuery is filtered by user. ISNULL maps a missing user to 'Admin', so choosing
        /// Admin also returns bills that have no user row. The values go through GetStringToParam
        /// because user IDs are text.
        /// </summary>
        public override void AddUserSelectedCondition()
        {
            if (this.SelectedUser != null)
            {
                this.MainQuery.AddWhere(" ISNULL(US.vUserID,'Admin') ", Comparison.In, new SqlLiteral(this.GetStringToParam(this.SelectedUser)), 1);

            }
        }

        /// <summary>
        /// Location filters only SubQuery. As with party groups, a -1 in the selection adds rows
        /// with no location, through a null comparison joined by OR to the IN list.
        /// </summary>
        public override void AddLocationCondition()
        {
            if (this.SelectedItemLvlLocation != null)
            {
                if (this.SelectedItemLvlLocation.Contains(-1))
                {
                    WhereClause wc = this.SubQuery.AddWhere("LO.iLocationID", Comparison.Equals, null, 1);
                    wc.AddClause(LogicOperator.Or, Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedItemLvlLocation)));
                }
                else
                {
                    this.SubQuery.AddWhere("LO.iLocationID", Comparison.In, new SqlLiteral(this.GetIntToParam(this.SelectedItemLvlLocation)), 1);
                }
            }
        }

        /// <summary>
        /// Two IN conditions are added on the tax table for the report type. The first keeps items
        /// whose bill has any tax row of a chosen type. The second keeps only items whose iSL
        /// appears as iItemSL in such a row of the same bill. A bill with one taxed item therefore
        /// returns only that item.
        /// </summary>
        public override void AddTaxTypeCondition()
        {
            if (this.SelectedTaxType != null)
            {
                if (this._eMainReportType == eMainReportType.Sale)
                {
                    this.SubQuery.AddWhere(" BILLITEMS.iDocNo ", Comparison.In, new SqlLiteral("SELECT iDocNo FROM SaleTaxes AS TY WHERE TY.iTaxTypeID IN (" + this.GetIntToParam(this.SelectedTaxType) + ")"), 1);
                    this.SubQuery.AddWhere(" BILLITEMS.iSL ", Comparison.In, new SqlLiteral("SELECT iItemSL FROM SaleTaxes AS TY WHERE TY.iTaxTypeID IN (" + this.GetIntToParam(this.SelectedTaxType) + ")  AND BILLITEMS.iDocNo=TY.iDocNo "), 1);
                }

                else if (this._eMainReportType == eMainReportType.SaleReturn)
                {
                    this.SubQuery.AddWhere(" BILLITEMS.iDocNo ", Comparison.In, new SqlLiteral("SELECT iDocNo FROM SaleReturnTaxes AS TY WHERE TY.iTaxTypeID IN (" + this.GetIntToParam(this.SelectedTaxType) + ")"), 1);
                    this.SubQuery.AddWhere(" BILLITEMS.iSL ", Comparison.In, new SqlLiteral("SELECT iItemSL FROM SaleReturnTaxes AS TY WHERE TY.iTaxTypeID IN (" + this.GetIntToParam(this.SelectedTaxType) + ") AND BILLITEMS.iDocNo=TY.iDocNo  "), 1);
                }
                else if (this._eMainReportType == eMainReportType.Purchase)
                {
                    this.SubQuery.AddWhere(" BILLITEMS.iDocNo ", Comparison.In, new SqlLiteral("SELECT iDocNo FROM PurchaseTaxes AS TY WHERE TY.iTaxTypeID IN (" + this.GetIntToParam(this.SelectedTaxType) + ")"), 1);
                    this.SubQuery.AddWhere(" BILLITEMS.iSL ", Comparison.In, new SqlLiteral("SELECT iItemSL FROM PurchaseTaxes AS TY WHERE TY.iTaxTypeID IN (" + this.GetIntToParam(this.SelectedTaxType) + ") AND BILLITEMS.iDocNo=TY.iDocNo "), 1);
                }
                else if (this._eMainReportType == eMainReportType.PurchaseReturn)
                {
                    this.SubQuery.AddWhere(" BILLITEMS.iDocNo ", Comparison.In, new SqlLiteral("SELECT iDocNo FROM PurchaseReturnTaxes AS TY WHERE TY.iTaxTypeID IN (" + this.GetIntToParam(this.SelectedTaxType) + ")"), 1);
                    this.SubQuery.AddWhere(" BILLITEMS.iSL ", Comparison.In, new SqlLiteral("SELECT iItemSL FROM PurchaseReturnTaxes AS TY WHERE TY.iTaxTypeID IN (" + this.GetIntToParam(this.SelectedTaxType) + ") AND BILLITEMS.iDocNo=TY.iDocNo  "), 1);
                }
            }

        }

        /// <summary>
        /// The batch document type is always restricted to the report's own type, even when no
        /// batch is selected. Batch names are added only for a non-null, non-empty selection, so an
        /// empty selection matches all batches.
        /// </summary>
        public override void AddItemBatchCondition()
        {
            if (this._eMainReportType == eMainReportType.Sale)
            {
                this.SubQuery.AddWhere("IBT.vDocType", Comparison.In, new SqlLiteral("(N'Sale')"), 1);
            }
            else if (this._eMainReportType == eMainReportType.Purchase)
            {
                this.SubQuery.AddWhere("IBT.vDocType", Comparison.In, new SqlLiteral("(N'Purchase')"), 1);
            }
            else if (this._eMainReportType == eMainReportType.SaleReturn)
            {
                this.SubQuery.AddWhere("IBT.vDocType", Comparison.In, new SqlLiteral("(N'SaleReturn')"), 1);
            }
            else if (this._eMainReportType == eMainReportType.PurchaseReturn)
            {
                this.SubQuery.AddWhere("IBT.vDocType", Comparison.In, new SqlLiteral("(N'PurchaseReturn')"), 1);
            }

            if (this.SelectedProductBatch != null && this.SelectedProductBatch.Count() > 0)
            {
                this.SubQuery.AddWhere("IB.vBatchName ", Comparison.In, new SqlLiteral(this.GetStringToParam(this.SelectedProductBatch)), 1);
            }
        }

        /// <summary>
        /// With exchanges not included, only items with dMainQty of at least zero remain, so
        /// negative quantity rows are dropped. OnlyExchangeItems keeps only negative rows. If both
        /// apply, the two conditions together match no row.
        /// </summary>
        public override void AddOtherCondition()
        {
            if (!this.IncludeItemExchange)
            {
                this.SubQuery.AddWhere("BILLITEMS.dMainQty", Comparison.GreaterOrEquals, 0, 1);
            }

            if (this.OnlyExchangeItems)
            {
                this.SubQuery.AddWhere("BILLITEMS.dMainQty", Comparison.LessThan, 0, 1);//Nagative                 
            }
        }

        #endregion

        /// <summary>
        /// The order matters. initialize comes first, then the user's conditions, then BuildQuery,
        /// because the SQL text holds only the conditions added before BuildQuery is called. This
        /// returns one BillDTO per bill from MainQuery.
        /// </summary>
        public IEnumerable<BillDTO> GetBillRegisterData(DBH dbh)
        {
            this.initialize();

            this.AddUserSelectedConditions();
            string str = this.MainQuery.BuildQuery();
            return this.GetInitializedObject<BillDTO>(dbh, str);
        }

        /// <summary>
        /// Follows the same order as GetBillRegisterData, but builds SubQuery, so item-level
        /// filters apply here. ToList turns the mapped BillItemDTO rows into a list before
        /// returning.
        /// </summary>
        public List<BillItemDTO> GetBillRegisterItemsData(DBH dbh)
        {
            this.initialize();

            this.AddUserSelectedConditions();
            string str = this.SubQuery.BuildQuery();
            return this.GetInitializedObject<BillItemDTO>(dbh, str).ToList();
        }
    }
}
