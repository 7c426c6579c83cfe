/*
 * Builds and runs a SQL Server query that totals purchase return bills per ledger for a tax
 * annexure. It returns one row per ledger and form type, with the ledger's contact and tax-number
 * details plus the bill count and the sums of product value, discount, tax and net balance.
 * initialize rebuilds the shared _query builder with the select list, joins and GROUP BY.
 * AddDateFromUptoCondition and AddPartyCondition then append WHERE clauses to that same builder,
 * so they must run after it. GetBillRegisterItemsData runs that sequence, builds the SQL text and
 * passes it with the DBH to the base class, which returns TaxAnnexureDTO objects.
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
    class PurchaseReturnTaxAnnexureSQL : FastQueryBase
    {
        public DateTime? From { get; set; }
        public DateTime? Upto { get; set; }
        /// <summary>
        /// Defaults to false, so ledgers typed Cash or Bank are left out of the report unless a
        /// caller sets IncludeCashBankParty to true.
        /// </summary>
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
        protected SelectQueryBuilder _query = new SelectQueryBuilder();
        public PurchaseReturnTaxAnnexureSQL()
        {
        }
        protected void AddDateFromUptoCondition()
        {
            // A date filter is added only when both From and Upto are set; if either is null, no
            // date condition is added at all. Both bounds are inclusive and are passed as
            // yyyy/MM/dd text.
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
                MainQuery.AddWhere(new WhereClause("LT.vTypeName", Comparison.NotIn, new SqlLiteral("'Cash','Bank'")), ClauseAttachType.And);
            }
        } //End of Function AddPartyCondition
        public void initialize()//Method definition to initialize the query for fetching Purchase Return Tax Annexure Data
        {
            _query = null;
            _query = new SelectQueryBuilder();
            StringBuilder append = new StringBuilder();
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
            // The bill table is left-joined, so a ledger with no matching bill still gives one
            // row. For that row, COUNT of the null iShowID is 0 and the SUMs are NULL.
            append.AppendLine(" 	 COUNT(PB.iShowID) AS iBillCount ");
            append.AppendLine(" 	 SUM(PB.dTotalProductValue) AS  dTotalProductValue");
            append.AppendLine(" 	 SUM(PB.dDiscountTotal) AS  dDiscountTotal");
            append.AppendLine(" 	 SUM(PB.dTaxTotal) AS dTaxTotal ");
            append.AppendLine(" 	 SUM(PB.dNetBalance) AS dNetBalance ");
            // AppendLine ends each line with a newline. Splitting on both \r and \n and dropping
            // empty entries therefore gives one column expression per appended line, 16 here, each
            // still carrying its spaces and tabs.
            string[] sql = append.ToString().Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            MainQuery.SelectColumns(sql);
            _query.SelectFromTable(" GLedger AS GL ");
            _query.AddJoin(JoinType.Inner, "LedgerType", "LT", "iLedgerTypeID", Comparison.Equals, "GL", "iLedgerTypeID");
            _query.AddJoin(JoinType.Inner, "Province", "iProvinceID", Comparison.Equals, "GL", "iProvinceID");
            _query.AddJoin(JoinType.LeftOuter, "PurchaseReturnBill", "PB", "iDrLedgerID", Comparison.Equals, "GL", "iLedgerID");
            
            #region GroupByColumn

            // Clearing the same StringBuilder lets it be reused for the GROUP BY list. That list
            // must repeat the 11 non-aggregate select expressions without their aliases, so a
            // select column added or changed above must be changed here too, or SQL Server rejects
            // the query.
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
