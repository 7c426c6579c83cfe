using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.Dapper;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// The rows of a GST register (sale, purchase, their returns, sale exchanges): the bill query
    /// and the item query of the register, filtered by the report's choices. The choices go in as
    /// parameters; a flag left false and a selection left null do not filter.
    /// </summary>
    public abstract class GSTRegisterBase : GenericReportBase
    {
        /// <summary>
        /// Only parties with a GST number.
        /// </summary>
        public bool GSTRegisteredPartyOnly { get; set; }

        /// <summary>
        /// Only bills of cash (and bank) parties.
        /// </summary>
        public bool IsCashBillOnly { get; set; }

        /// <summary>
        /// Only supplies within the own state, i.e. bills without IGST.
        /// </summary>
        public bool GSTPOsOwnStateOnly { get; set; }

        protected abstract string BillQuery();

        protected abstract string BillItemQuery();

        /// <summary>
        /// The table of the register's item lines.
        /// </summary>
        protected abstract string ItemTable { get; }

        /// <summary>
        /// A further condition on the item lines (alias BILIT) that belong to the register.
        /// </summary>
        protected virtual string ItemLineCondition
        {
            get { return null; }
        }

        public IEnumerable<GSTBillRegisterDTO> GetGSTBillRegisteredData(DBH dbh)
        {
            var builder = new SqlBuilder();
            AddCommonConditions(builder);
            AddItemConditions(builder, false);
            if (GSTPOsOwnStateOnly)
            {
                builder.Where("ISNULL(outt.IGST, 0) = 0");
            }
            var template = builder.AddTemplate(BillQuery());
            return GetInitializedObject<GSTBillRegisterDTO>(dbh.GetConnection(), template.Parameters, template.RawSql);
        }

        public IEnumerable<GSTBillRegisterDTO> GetGSTBillRegisteredDataWithItemDetails(DBH dbh)
        {
            var builder = new SqlBuilder();
            AddCommonConditions(builder);
            AddItemConditions(builder, true);
            if (GSTPOsOwnStateOnly)
            {
                builder.Where("ISNULL(IGST.dIGST, 0) = 0");
            }
            var template = builder.AddTemplate(BillItemQuery());
            return GetInitializedObject<GSTBillRegisterDTO>(dbh.GetConnection(), template.Parameters, template.RawSql);
        }

        private void AddCommonConditions(SqlBuilder builder)
        {
            if (From.HasValue)
            {
                builder.Where("BILL.dteDocDate >= @GSTFrom", new { GSTFrom = From.Value.Date });
            }
            if (Upto.HasValue)
            {
                // The whole last day counts, whatever the time of the bill.
                builder.Where("BILL.dteDocDate < @GSTUptoNext", new { GSTUptoNext = Upto.Value.Date.AddDays(1) });
            }
            if (SelectedParty != null)
            {
                builder.Where("Party.iLedgerID IN @GSTParty", new { GSTParty = SelectedParty });
            }
            if (GSTRegisteredPartyOnly)
            {
                builder.Where("ISNULL(Party.vGSTNo, '') <> ''");
            }
            if (IsCashBillOnly)
            {
                builder.Where("PLT.iLedgerTypeID IN (1, 2)");
            }
        }

        private void AddItemConditions(SqlBuilder builder, bool itemLevel)
        {
            var conditions = new List<string>();
            if (ItemsSelected != null)
            {
                conditions.Add("BILIT.iItemCode IN @GSTItems");
            }
            if (ProductGroupSel != null)
            {
                conditions.Add("IT.iPGroupCode IN @GSTGroups");
            }
            if (ProductCategorySel != null)
            {
                conditions.Add("IT.iSGroupCode IN @GSTCategories");
            }
            if (ItemLineCondition != null)
            {
                conditions.Add(ItemLineCondition);
            }
            if (conditions.Count == 0)
            {
                return;
            }
            var parameters = new { GSTItems = ItemsSelected, GSTGroups = ProductGroupSel, GSTCategories = ProductCategorySel };
            if (itemLevel)
            {
                builder.Where(string.Join(" AND ", conditions), parameters);
            }
            else
            {
                // A bill counts when one of its item lines does.
                builder.Where("BILL.iDocNo IN (SELECT BILIT.iDocNo FROM " + ItemTable + " AS BILIT INNER JOIN Items AS IT ON IT.iItemCode = BILIT.iItemCode WHERE "
                    + string.Join(" AND ", conditions) + ")", parameters);
            }
        }
    }

    public class GSTSaleBill : GSTRegisterBase
    {
        protected override string BillQuery() { return QueryStrings.GSTSaleBillQueryString(); }
        protected override string BillItemQuery() { return QueryStrings.GSTSaleBillwithItemDetailsQueryString(); }
        protected override string ItemTable { get { return "SaleItems"; } }
    }

    /// <summary>
    /// Sale bills with goods taken back in exchange: their item lines of negative quantity.
    /// </summary>
    public class GSTSaleExchange : GSTSaleBill
    {
        protected override string ItemLineCondition { get { return "BILIT.dMainQty < 0"; } }
    }

    public class GSTPurchaseBill : GSTRegisterBase
    {
        protected override string BillQuery() { return QueryStrings.GSTPurchaseBillQueryString(); }
        protected override string BillItemQuery() { return QueryStrings.GSTPurchaseBillwithItemDetailsQueryString(); }
        protected override string ItemTable { get { return "PurchaseItems"; } }
    }

    public class GSTSaleReturnBill : GSTRegisterBase
    {
        protected override string BillQuery() { return QueryStrings.GSTSaleReturnBillQueryString(); }
        protected override string BillItemQuery() { return QueryStrings.GSTSaleReturnBillwithItemDetailsQueryString(); }
        protected override string ItemTable { get { return "SaleReturnItems"; } }
    }

    public class GSTPurchaseReturnBill : GSTRegisterBase
    {
        protected override string BillQuery() { return QueryStrings.GSTPurchaseReturnBillQueryString(); }
        protected override string BillItemQuery() { return QueryStrings.GSTPurchaseReturnBillwithItemDetailsQueryString(); }
        protected override string ItemTable { get { return "PurchaseReturnItems"; } }
    }
}
