/*
 * Builds and runs a query that sums sale-return bills per party ledger and form type for a tax
 * annexure. Each row returns the bill count and totals of product value, discount, tax and net
 * balance, along with the ledger's contact and registration fields. GetBillRegisterItemsData
 * drives the process: initialize replaces _query and sets its columns, joins and grouping. The
 * date and party conditions are then added to that same builder, and the built SQL is mapped to
 * TaxAnnexureDTO rows. The conditions must come after initialize, because it discards the builder
 * they would otherwise have been added to.
 */
using WELMERIO.Report.CodeEngine.Enums;
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.ReportingBase.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes.TaxReport
{
    class SaleReturnTaxAnnexureSQL:FastQueryBase
    {
        protected SelectQueryBuilder _query = new SelectQueryBuilder();

        /// <summary>
        /// Defaults to false, so Cash and Bank ledger types are left out unless a caller sets
        /// IncludeCashBankParty.
        /// </summary>
        private Boolean includeCashParty = false;

        public DateTime? From { get; set; }
        public DateTime? Upto { get; set; }
        public SelectQueryBuilder MainQuery
        {
            get { return _query; }
        }

        public Boolean IncludeCashBankParty
        {
            set { includeCashParty = value; }
            get { return includeCashParty; }
        }

        public SaleReturnTaxAnnexureSQL() : base() { }

        protected void AddDateFromUptoCondition()
        {
            // The range applies only when both ends are set; with only From or only Upto, no date
            // condition is added at all.
            if (From != null)
            {
                if (Upto != null)
                {
                    // Dates are passed as yyyy/MM/dd text, with no time of day.
                    MainQuery.AddWhere("SB.dteDocDate", Comparison.Geq, From.Value.ToString("yyyy/MM/dd"), 1);
                    MainQuery.AddWhere("SB.dteDocDate", Comparison.Leq, Upto.Value.ToString("yyyy/MM/dd"), 1);
                }
            }
        }

        protected void AddPartyCondition()
        {
            if (!IncludeCashBankParty)
            {
                // The two quoted type names go into the NOT IN list as a SqlLiteral, exactly as
                // written.
                MainQuery.AddWhere(new WhereClause("LT.vTypeName", Comparison.NotIn, new SqlLiteral("'Cash','Bank'")), 1);
            }
        }

        public void initialize()
        {
            // A fresh builder drops the columns, joins, grouping and conditions of any earlier
            // run.
            _query = null;
            _query = new SelectQueryBuilder();

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("      ISNULL(GL.vLedgerName,'') AS vLedgerName  ");
            sb.AppendLine("      ISNULL(GL.vContactName,'') AS vContactName ");
            sb.AppendLine(" 	 ISNULL(GL.vAddress,'') AS vAddress ");
            sb.AppendLine(" 	 ISNULL(GL.vCity,'') AS vCity ");
            sb.AppendLine(" 	 ISNULL(GL.vPhone,'') AS vPhone  ");
            sb.AppendLine(" 	 ISNULL(GL.vEmail,'') AS  vEmail ");
            sb.AppendLine(" 	 ISNULL(vProvinceName,'') AS vProvinceName ");
            sb.AppendLine(" 	 ISNULL(GL.vTIN,'') AS vTIN ");
            sb.AppendLine(" 	 iSNULL(GL.vCST,'') AS vCST  ");
            sb.AppendLine(" 	 ISNULL(GL.vPAN,'') AS  vPAN ");
            sb.AppendLine(" 	 ISNULL(SB.vFormType,'') AS vFormType ");

            sb.AppendLine(" 	 COUNT(SB.iShowID) AS iBillCount ");
            sb.AppendLine(" 	 SUM(SB.dTotalProductValue) AS  dTotalProductValue");
            sb.AppendLine(" 	 SUM(SB.dDiscountTotal) AS  dDiscountTotal");
            sb.AppendLine(" 	 SUM(SB.dTaxTotal) AS dTaxTotal ");
            sb.AppendLine(" 	 SUM(SB.dNetBalance) AS dNetBalance ");
            // Same split as the select list: one column entry per AppendLine.
            string[] selectColumnsArr = sb.ToString().Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            MainQuery.SelectColumns(selectColumnsArr);

            _query.SelectFromTable(" GLedger AS GL ");
            _query.AddJoin(JoinType.INNER, "LedgerType", "LT", "iLedgerTypeID",Comparison.Equals, "GL", "iLedgerTypeID");
            _query.AddJoin(JoinType.INNER, "Province", "iProvinceID", Comparison.Equals, "GL", "iProvinceID");
            // The RIGHT join keeps every return bill even when no ledger matches; the ledger
            // fields then come out as empty strings through ISNULL.
            _query.AddJoin(JoinType.RIGHT, "SaleReturnBill", "SB","iCrLedgerID",Comparison.Equals,"GL","iLedgerID");

            sb.Length = 0;
            // The grouping repeats each non-aggregate select expression without its alias, so any
            // new plain column in the select list needs a matching entry here.
            sb.AppendLine("      ISNULL(GL.vLedgerName,'') ");
            sb.AppendLine("      ISNULL(GL.vContactName,'') ");
            sb.AppendLine(" 	 ISNULL(GL.vAddress,'') ");
            sb.AppendLine(" 	 ISNULL(GL.vCity,'') ");
            sb.AppendLine(" 	 ISNULL(GL.vPhone,'') ");
            sb.AppendLine(" 	 ISNULL(GL.vEmail,'') ");
            sb.AppendLine(" 	 ISNULL(vProvinceName,'') ");
            sb.AppendLine(" 	 ISNULL(GL.vTIN,'') ");
            sb.AppendLine(" 	 iSNULL(GL.vCST,'') ");
            sb.AppendLine(" 	 ISNULL(GL.vPAN,'') ");
            sb.AppendLine(" 	 isnull(SB.vFormType,'') ");
            selectColumnsArr = sb.ToString().Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);

            _query.GroupBy(selectColumnsArr);
        }
        /// <summary>
        /// initialize runs before the conditions on every call, so repeated calls do not pile up
        /// where clauses.
        /// </summary>
        public List<TaxAnnexureDTO> GetBillRegisterItemsData(DBH dbh) {
            
            initialize();
            this.AddDateFromUptoCondition();
            this.AddPartyCondition();

            string mySql = MainQuery.BuildQuery();
            return GetInitializedObject<TaxAnnexureDTO>(dbh, mySql).ToList();
        }

    }
}
