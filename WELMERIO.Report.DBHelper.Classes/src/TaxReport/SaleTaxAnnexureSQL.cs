/*
 * Builds and runs a SQL Server query that sums sale bills per customer ledger for a tax annexure.
 * It produces one row per ledger and form type, holding the ledger's contact and tax-number fields
 * with the number of bills and totals of product value, discount, tax and net balance. initialize
 * resets _query and fills in the select list, joins and GROUP BY. AddDateFromUptoCondition and
 * AddPartyCondition then add WHERE clauses to that builder, which is why they run afterwards.
 * GetBillRegisterItemsData drives the sequence, builds the SQL string and lets the base class
 * execute it through the DBH and return TaxAnnexureDTO objects.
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
    class SaleTaxAnnexureSQL : FastQueryBase
    {
        public DateTime? From { get; set; }
        public DateTime? Upto { get; set; }

        public SelectQueryBuilder MainQuery // SelectQueryBuilder is from codeengine, it generates the query
        {
            get { return _query; }
        }
        /// <summary>
        /// Left at false, ledgers of type Cash or Bank are excluded by AddPartyCondition.
        /// </summary>
        bool includeCashParty = false;
        public bool IncludeCashBankParty
        {
            get { return includeCashParty; }
            set { includeCashParty = value; }

        }
        protected SelectQueryBuilder _query = new SelectQueryBuilder();
        public SaleTaxAnnexureSQL()
        {
        }
        protected void AddDateFromUptoCondition()
        {
            if (this.From != null)
            {
                if (this.Upto != null)
                {
                    // Both clauses are added together and only when From and Upto are both set. A
                    // single bound gives no date filter. The range is inclusive at both ends, with
                    // dates sent as yyyy/MM/dd text.
                    MainQuery.AddWhere("SB.dteDocDate", Comparison.GreaterThanOrEquals, this.From.Value.ToString("yyyy/MM/dd"), ClauseAttachType.And);
                    MainQuery.AddWhere("SB.dteDocDate", Comparison.LessThanOrEquals, this.Upto.Value.ToString("yyyy/MM/dd"), ClauseAttachType.And);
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
        public void initialize()//Method definition to initialize the query for fetching Sale Tax Annexure Data
        {
            _query = null;
            _query = new SelectQueryBuilder();
            StringBuilder append = new StringBuilder();
            // The text columns pass through ISNULL, so NULL values come out as empty strings.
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
            append.AppendLine(" 	 ISNULL(SB.vFormType,'') AS vFormType ");
            // COUNT skips null iShowID values, so a ledger without sale bills reports 0 bills. Its
            // SUM columns come back NULL.
            append.AppendLine(" 	 COUNT(SB.iShowID) AS iBillCount ");
            append.AppendLine(" 	 SUM(SB.dTotalProductValue) AS  dTotalProductValue");
            append.AppendLine(" 	 SUM(SB.dDiscountTotal) AS  dDiscountTotal");
            append.AppendLine(" 	 SUM(SB.dTaxTotal) AS dTaxTotal ");
            append.AppendLine(" 	 SUM(SB.dNetBalance) AS dNetBalance ");
            string[] sql = append.ToString().Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            MainQuery.SelectColumns(sql);
            _query.SelectFromTable(" GLedger AS GL ");
            _query.AddJoin(JoinType.Inner, "LedgerType", "LT", "iLedgerTypeID", Comparison.Equals, "GL", "iLedgerTypeID");
            _query.AddJoin(JoinType.Inner, "Province", "iProvinceID", Comparison.Equals, "GL", "iProvinceID");
            // Sale bills are matched to the ledger through their debit ledger id.
            _query.AddJoin(JoinType.LeftOuter, "SaleBill", "SB", "iDrLedgerID", Comparison.Equals, "GL", "iLedgerID");
            
            #region GroupByColumn

            // The GROUP BY entries must match the 11 non-aggregate select expressions. The split
            // below yields exactly one entry per AppendLine, because empty pieces between \r and
            // \n are dropped.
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
                        append.AppendLine(" 	 isnull(SB.vFormType,'') ");

           sql = append.ToString().Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            _query.GroupBy(sql);
            #endregion
        }
        public List<TaxAnnexureDTO> GetBillRegisterItemsData(DBH dbh)
        {
            // initialize must come first, because it swaps in a new builder that the following
            // conditions are added to.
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
