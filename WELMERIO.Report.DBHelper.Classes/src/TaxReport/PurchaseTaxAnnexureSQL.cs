/*
 * Builds and runs a SQL Server query that totals purchase bills per ledger for a tax annexure.
 * Each row covers one ledger and form type, combining the ledger's name, address, phone, email,
 * province and tax numbers with the count of bills and the sums of product value, discount, tax
 * and net balance. initialize creates a fresh _query builder holding columns, joins and grouping.
 * The two Add methods then attach WHERE clauses to it. GetBillRegisterItemsData calls these in
 * that order, turns the builder into SQL and asks the base class to run it against the DBH and
 * return TaxAnnexureDTO objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using WELMERIO.Shared.SQLClient;
namespace WELMERIO.Report.DBHelper.Classes.TaxReport
{
    class PurchaseTaxAnnexureSQL : FastQueryBase
    {
        public DateTime? From { get; set; }
        public DateTime? Upto { get; set; }
        bool includeCashParty = false;
        public bool IncludeCashBankParty
        {
            get { return includeCashParty; }
            set { includeCashParty = value; }

        }
        public SelectQueryBuilder MainQuery // SelectQueryBuilder is from codeengine, it generates the query
        {
            get { return _query; }
        }
        /// <summary>
        /// initialize replaces this builder on every call. A reference taken earlier from MainQuery
        /// then keeps pointing at the old, discarded query.
        /// </summary>
        protected SelectQueryBuilder _query = new SelectQueryBuilder();
        public PurchaseTaxAnnexureSQL()
        {
        }
        protected void AddDateFromUptoCondition()
        {
            if (this.From != null)
            {
                if (this.Upto != null)
                {
                    MainQuery.AddWhere("PB.dteDocDate", Comparison.GreaterThanOrEquals, this.From.Value.ToString("yyyy/MM/dd"), ClauseAttachType.And);
                    MainQuery.AddWhere("PB.dteDocDate", Comparison.LessThanOrEquals, this.Upto.Value.ToString("yyyy/MM/dd"), ClauseAttachType.And);
                }
            }
        } //End of Function AddDateFromUptoCondition

        protected void AddPartyCondition()
        {
            if (!this.IncludeCashBankParty)
            {
                // The exclusion is decided by the joined LedgerType row: a ledger whose type name
                // is Cash or Bank produces no row.
                MainQuery.AddWhere(new WhereClause("LT.vTypeName", Comparison.NotIn, new SqlLiteral("'Cash','Bank'")), ClauseAttachType.And);
            }
        } //End of Function AddPartyCondition
        public void initialize()//Method definition to initialize the query for fetching Purchase Tax Annexure Data
        {
            // Starting from a new builder makes the method repeatable. Columns, joins and
            // conditions from an earlier run do not pile up.
            _query = null;
            _query = new SelectQueryBuilder();
            StringBuilder append = new StringBuilder();
            // Every text column is wrapped in ISNULL, so a missing value reaches the DTO as an
            // empty string instead of NULL.
            append.AppendLine("      ISNULL(GL.vLedgerName,'') AS vLedgerName  ");
            append.AppendLine("      ISNULL(GL.vContactName,'') AS vContactName ");
            append.AppendLine(" 	 ISNULL(GL.vAddress,'') AS vAddress ");
            append.AppendLine(" 	 ISNULL(GL.vCity,'') AS vCity ");
            append.AppendLine(" 	 ISNULL(GL.vPhone,'') AS vPhone  ");
            append.AppendLine(" 	 ISNULL(GL.vEmail,'') AS  vEmail ");
            append.AppendLine(" 	 ISNULL(vProvinceName,'') AS vProvinceName ");
            append.AppendLine(" 	 ISNULL(GL.vTIN,'') AS vTIN ");
            append.AppendLine(" 	 iSNULL(GL.vCST,'') AS vCST  ");
            append.AppendLine(" 	 ISNULL(GL.vPAN,'') AS  vPAN ");
            append.AppendLine(" 	 ISNULL(PB.vFormType,'') AS vFormType ");
            append.AppendLine(" 	 COUNT(PB.iShowID) AS iBillCount ");
            append.AppendLine(" 	 SUM(PB.dTotalProductValue) AS  dTotalProductValue");
            append.AppendLine(" 	 SUM(PB.dDiscountTotal) AS  dDiscountTotal");
            append.AppendLine(" 	 SUM(PB.dTaxTotal) AS dTaxTotal ");
            append.AppendLine(" 	 SUM(PB.dNetBalance) AS dNetBalance ");
            string[] sql = append.ToString().Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            MainQuery.SelectColumns(sql);
            _query.SelectFromTable(" GLedger AS GL ");
            _query.AddJoin(JoinType.Inner, "LedgerType", "LT", "iLedgerTypeID", Comparison.Equals, "GL", "iLedgerTypeID");
            _query.AddJoin(JoinType.Inner, "Province", "iProvinceID", Comparison.Equals, "GL", "iProvinceID");
            // Purchase bills are matched to the ledger through their credit ledger id. The left
            // join keeps ledgers that have no bills.
            _query.AddJoin(JoinType.LeftOuter, "PurchaseBill", "PB", "iCrLedgerID", Comparison.Equals, "GL", "iLedgerID");
            
            #region GroupByColumn

            // The GROUP BY list reuses the cleared StringBuilder and must list the same 11
            // non-aggregate expressions as the select list. Any change to one has to be made in
            // the other as well.
            append.Length = 0;
            append.AppendLine("      ISNULL(GL.vLedgerName,'') ");
                    append.AppendLine("      ISNULL(GL.vContactName,'') ");
                    append.AppendLine(" 	 ISNULL(GL.vAddress,'') ");
                    append.AppendLine(" 	 ISNULL(GL.vCity,'') ");
                    append.AppendLine(" 	 ISNULL(GL.vPhone,'') ");
                    append.AppendLine(" 	 ISNULL(GL.vEmail,'') ");
                    append.AppendLine(" 	 ISNULL(vProvinceName,'') ");
                    append.AppendLine(" 	 ISNULL(GL.vTIN,'') ");
                    append.AppendLine(" 	 iSNULL(GL.vCST,'') ");
                    append.AppendLine(" 	 ISNULL(GL.vPAN,'') ");
                    append.AppendLine(" 	 ISNULL(PB.vFormType,'') ");

           sql = append.ToString().Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            _query.GroupBy(sql);
            #endregion
        }
        public List<TaxAnnexureDTO> GetBillRegisterItemsData(DBH dbh)
        {
            // The order matters: initialize replaces the builder, so conditions added before it
            // would be lost.
            this.initialize();
            this.AddDateFromUptoCondition();
            this.AddPartyCondition();
            // Form our queries
            string sql = MainQuery.BuildQuery();
            // Retrieve the data
           return base.GetInitializedObject<TaxAnnexureDTO>(dbh, sql).ToList();
        }
    }
}
