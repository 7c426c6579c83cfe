/*
 * Builds and runs the query behind the tax rules master report. SetParametters gets the SQL text
 * from ShowTaxMasterReport, fills a DataTable through the stored DBH connection, binds the table
 * to the Crystal report and then calls the base class. ShowTaxMasterReport picks one of eight
 * query shapes from the sub-report type. Each shape joins the tax master with the ledger, customer
 * category, tax type, item and item category tables, filters the chosen scope by the panel's
 * checkbox selections, and requires every other scope column to be NULL. The docType choice then
 * puts the sale or purchase table name into the FROM clause.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.Classes
{
    /// <summary>
    /// Builds the data source for the sales or purchase tax rules report. Each sub-report type
    /// selects only the rules scoped to one combination of customer, customer category, product and
    /// product category.
    /// </summary>
    class TaxMasterParam : MasterReportParamSetterBase
    {
        /// <summary>
        /// Kept only so that SetParametters can open a connection for the query. No other member
        /// reads it.
        /// </summary>
        private DBH _dbh; 

        /// <summary>
        /// The main report type is fixed to the tax masters report, so only the sub-report type
        /// differs between instances. ShowTaxMasterReport branches on the inherited _subReportType,
        /// not on a field of this class.
        /// </summary>
        public TaxMasterParam(WELMERIO.Report.ReportingBase.Classes.eReportType reportType, ICompanySettings settings, DBH dbh)
            : base(WELMERIO.Report.ReportingBase.Classes.eMainReportType.Report_Masters_TaxMasters, reportType, settings)
        {
            // Stored as given. A null DBH would surface only later, when SetParametters calls
            // GetConnection.
            _dbh = dbh;
        }

        /// <summary>
        /// Fills the report from a query built from the user's selections, then lets the base class
        /// set the shared parameters.
        /// </summary>
        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport
                                             , WELMERIO.Report.ReportCtrls.ExCtrls.ReportPresenter reportPresenter
                                             , SelectionHoster hoster)
        {
            // The query text is complete only after ShowTaxMasterReport has put the tax master
            // table name into its {0} placeholder.
            SqlDataAdapter da = new SqlDataAdapter(new SqlCommand(this.ShowTaxMasterReport(hoster), _dbh.GetConnection()));
            // The table's columns take their names from the SELECT aliases, so the layout binding
            // depends on the aliases, not on the database column names.
            DataTable dt = new DataTable();
            // SqlDataAdapter.Fill opens the connection if it is closed and closes it again
            // afterwards. No rows gives an empty table, and the report still renders.
            da.Fill(dt);
            // The data source must be set before the base call so that the report has its rows
            // when the parameters are applied.
            crReport.SetDataSource(dt);

            // Runs after SetDataSource, so the base class works on a report that already holds the
            // tax rows.
            base.SetParametters(crReport, reportPresenter, hoster);
        }

        /// <summary>
        /// Returns a SELECT whose columns are always Group1, Group2, Percentage, Base, TaxType and
        /// TaxLedger, because the report layout binds to these names. Group2 is NULL in layouts
        /// that have only one grouping level.
        /// </summary>
        private string ShowTaxMasterReport(SelectionHoster hoster)
        {           

            // The query keeps a {0} placeholder for the table name until the end of the method.
            // Any other literal brace added to the text would make string.Format fail.
            string strQuery = "";
            // Customer and product rules: the rule names both a customer and a product.
            if (_subReportType == eReportType.PartyProductMaster)
            {
                // A rule with no tax account still prints a row, because the CASE shows 'Not
                // Applicable' in place of the missing account name.
                strQuery = strQuery+ "SELECT  PL.vContactName AS Group1,   IT.vItemFullName AS Group2,  PTM.dPercent AS Percentage,  PTM.vBasedOn AS Base,  TT.vTaxType AS TaxType,"+ 
                                  "  CASE" +
                                  "  WHEN" +
                                  "  TL.vLedgerName IS NULL THEN 'Not Applicable'" +
                                  "  ELSE" +
                                  "  TL.vLedgerName END AS TaxLedger" +
                                  "  FROM       {0} AS PTM LEFT OUTER JOIN" +
                                  "  GLedger AS TL ON PTM.iTaxLedgerID = TL.iLedgerID LEFT OUTER JOIN" +
                                  "  PartySGroup AS PSG ON PTM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN" +
                                  "  TaxTypes AS TT ON PTM.iTaxTypeID = TT.iTaxTypeID LEFT OUTER JOIN" +
                                  "  Items AS IT ON PTM.iItemCode = IT.iItemCode LEFT OUTER JOIN  SGroup AS ISG ON PTM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN"+
                                  "  GLedger AS PL ON PTM.iPartyLedgerID = PL.iLedgerID ";

                // The first condition added after this text has no leading AND, and every later
                // condition starts with AND. Adding a new first condition must keep that pattern.
                string Where = " WHERE ";

                // The customer and product ids come from two separate pickers, and an empty string
                // from either means nothing was picked there.
                string partyLedgers = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "partyChk");
                // Read from productChk. The ids are compared with PTM.iItemCode, so they must be
                // item codes.
                string productLedgers = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "productChk");

                // An empty selection means every customer, but only rules that actually name one.
                if (partyLedgers.Length == 0)
                {
                    // IS NOT NULL here means every rule tied to any customer, rather than every
                    // rule in the table.
                    Where = Where + "  PTM.iPartyLedgerID IS NOT NULL ";
                }
                else
                {
                    // The selection helper returns a comma-separated list of ids that goes
                    // straight into IN. For example, "3,7" gives IN (3,7).
                    Where = Where + "  PTM.iPartyLedgerID IN (" + partyLedgers + ") ";
                }
                // The product filter is always joined with AND to the customer filter. Picking
                // customers 3,7 and product 12 keeps only rules for customer 3 or 7 and item 12.
                if (productLedgers.Length == 0)
                {
                    // With no products picked, any rule that names an item qualifies.
                    Where = Where + " AND PTM.iItemCode IS NOT NULL ";
                }
                else
                {
                    // No trailing space follows the closing bracket here. The next appended text
                    // starts with a space, so the SQL still parses.
                    Where = Where + " AND PTM.iItemCode IN (" + productLedgers + ")";
                }

                // Rules that also carry a customer category or product category are left out, so
                // each rule appears only under the grouping that matches its exact scope.
                strQuery = strQuery + Where + " AND PSG.iPartySGroupID IS NULL AND ISG.iSGroupCode IS NULL ";
            }
            else if (_subReportType == eReportType.PartyTaxMaster)
            {
                // Group2 is NULL because this layout groups only by customer.
                strQuery = strQuery + "SELECT  PL.vContactName AS Group1,   NULL AS Group2,  PTM.dPercent AS Percentage,  PTM.vBasedOn AS Base,  TT.vTaxType AS TaxType,"+ 
                                  "  CASE" +
                                  "  WHEN" +
                                  "  TL.vLedgerName IS NULL THEN 'Not Applicable'" +
                                  "  ELSE" +
                                  "  TL.vLedgerName END AS TaxLedger" +
                                  "  FROM      {0} AS PTM LEFT OUTER JOIN" +
                                  "  GLedger AS TL ON PTM.iTaxLedgerID = TL.iLedgerID LEFT OUTER JOIN" +
                                  "  PartySGroup AS PSG ON PTM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN" +
                                  "  TaxTypes AS TT ON PTM.iTaxTypeID = TT.iTaxTypeID LEFT OUTER JOIN" +
                                  "  Items AS IT ON PTM.iItemCode = IT.iItemCode LEFT OUTER JOIN  SGroup AS ISG ON PTM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN"+
                                  "  GLedger AS PL ON PTM.iPartyLedgerID = PL.iLedgerID ";

                // The WHERE text is built the same way as in the customer and product branch, with
                // the first condition unprefixed.
                string Where = " WHERE ";

                // Only the customer picker is read. A product selection on the panel has no effect
                // on this list.
                string partyLedgers = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "partyChk");
                // An empty selection lists every customer-only rule.
                if (partyLedgers.Length == 0)
                {
                    // The first condition has no AND, because it directly follows WHERE.
                    Where = Where + "  PTM.iPartyLedgerID IS NOT NULL ";
                }
                else
                {
                    // For example, customers 4,9 give IN (4,9).
                    Where = Where + "  PTM.iPartyLedgerID IN (" + partyLedgers + ") ";
                }
                

                // The added iItemCode IS NULL condition is what keeps customer-and-product rules
                // out of this list.
                strQuery = strQuery + Where + " AND PSG.iPartySGroupID IS NULL AND ISG.iSGroupCode IS NULL AND  PTM.iItemCode IS NULL ";
            }
            else if (_subReportType == eReportType.PartyCategoryProductMaster)
            {
                // Group1 is the customer category name and Group2 the item name, so the report
                // groups items under each customer category.
                strQuery = strQuery + "SELECT  PSG.vPartySGroupName AS Group1,   IT.vItemFullName AS Group2,  PTM.dPercent AS Percentage,  PTM.vBasedOn AS Base,  TT.vTaxType AS TaxType,"+ 
                                  "  CASE" +
                                  "  WHEN" +
                                  "  TL.vLedgerName IS NULL THEN 'Not Applicable'" +
                                  "  ELSE" +
                                  "  TL.vLedgerName END AS TaxLedger" +
                                  "  FROM       {0} AS PTM LEFT OUTER JOIN" +
                                  "  GLedger AS TL ON PTM.iTaxLedgerID = TL.iLedgerID LEFT OUTER JOIN" +
                                  "  PartySGroup AS PSG ON PTM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN" +
                                  "  TaxTypes AS TT ON PTM.iTaxTypeID = TT.iTaxTypeID LEFT OUTER JOIN" +
                                  "  Items AS IT ON PTM.iItemCode = IT.iItemCode LEFT OUTER JOIN" +
                                  "  SGroup AS ISG ON PTM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN"+
                                  "  GLedger AS PL ON PTM.iPartyLedgerID = PL.iLedgerID ";

                // This WHERE is built in the same order: the category condition first, then the
                // product condition with AND.
                string Where = " WHERE ";

                // The category ids are compared with PSG.iPartySGroupID. That column comes from
                // the LEFT JOIN on PTM.iPartySGroupID, so a matching rule carries the same id.
                string partyCategories = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "partyCategoryChk");
                // Item codes from productChk go against PTM.iItemCode, as in the customer and
                // product branch.
                string productLedgers = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "productChk");

                // An empty category selection lists rules for every customer category.
                if (partyCategories.Length == 0)
                {
                    // The condition tests the joined PartySGroup row, not PTM itself. A rule whose
                    // category id has no PartySGroup row has a NULL PSG and is therefore left out.
                    Where = Where + " PSG.iPartySGroupID IS NOT NULL ";
                }
                else
                {
                    // For example, categories 2,5 give IN (2,5).
                    Where = Where + "  PSG.iPartySGroupID IN (" + partyCategories + ") ";
                }
                // The product condition is appended with AND, so it narrows the category
                // condition.
                if (productLedgers.Length == 0)
                {
                    // With no products picked, any rule that names an item qualifies.
                    Where = Where + " AND PTM.iItemCode IS NOT NULL ";
                }
                else
                {
                    // Item codes go straight into IN without a closing space, just as in the first
                    // branch.
                    Where = Where + " AND PTM.iItemCode IN (" + productLedgers + ")";
                }
                // A rule for a single customer is excluded even when that customer belongs to one
                // of the selected categories.
                strQuery = strQuery + Where + " AND  PTM.iPartyLedgerID IS NULL AND ISG.iSGroupCode IS NULL ";
            }
            else if (_subReportType == eReportType.PartyProductCategoryMaster)
            {
                // Group1 is the customer name and Group2 the item category name.
                strQuery = strQuery + "SELECT  PL.vContactName AS Group1,   ISG.vSGroupName AS Group2,  PTM.dPercent AS Percentage,  PTM.vBasedOn AS Base,  TT.vTaxType AS TaxType,"+ 
                                  "  CASE" +
                                  "  WHEN" +
                                  "  TL.vLedgerName IS NULL THEN 'Not Applicable'" +
                                  "  ELSE" +
                                  "  TL.vLedgerName END AS TaxLedger" +
                                  "  FROM       {0} AS PTM LEFT OUTER JOIN" +
                                  "  GLedger AS TL ON PTM.iTaxLedgerID = TL.iLedgerID LEFT OUTER JOIN" +
                                  "  PartySGroup AS PSG ON PTM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN" +
                                  "  TaxTypes AS TT ON PTM.iTaxTypeID = TT.iTaxTypeID LEFT OUTER JOIN" +
                                  "  Items AS IT ON PTM.iItemCode = IT.iItemCode LEFT OUTER JOIN" +
                                  "  SGroup AS ISG ON PTM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN" +
                                  "  GLedger AS PL ON PTM.iPartyLedgerID = PL.iLedgerID ";

                // The WHERE again starts with the customer condition, and the item category
                // condition follows with AND.
                string Where = " WHERE ";

                // The ids come from the partyChk picker and are compared with PTM.iPartyLedgerID,
                // so they are customer ledger ids.
                string partyCategories = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "partyChk");
                // The ids from productCategoryChk are compared with ISG.iSGroupCode.
                string productCategories = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "productCategoryChk");

                // An empty selection lists rules for every customer.
                if (partyCategories.Length == 0)
                {
                    // Only rules that name a customer pass.
                    Where = Where + "  PTM.iPartyLedgerID IS NOT NULL ";
                }
                else
                {
                    // The selected customer ids go straight into IN.
                    Where = Where + "  PTM.iPartyLedgerID IN (" + partyCategories + ") ";
                }
                // This condition tests the joined SGroup row. A rule whose item category code has
                // no SGroup row is excluded.
                if (productCategories.Length == 0)
                {
                    // With no item categories picked, any rule with an existing item category
                    // qualifies.
                    Where = Where + " AND ISG.iSGroupCode   IS NOT NULL ";
                }
                else
                {
                    // For example, item categories 1,6 give AND ISG.iSGroupCode IN (1,6).
                    Where = Where + " AND ISG.iSGroupCode IN (" + productCategories + ")";
                }
                // Rules that also name a customer category or a single item are excluded, so each
                // rule is counted under one scope only.
                strQuery = strQuery + Where + " AND PSG.iPartySGroupID IS NULL AND PTM.iItemCode IS NULL ";
            }
            else if (_subReportType == eReportType.PartyCategoryTaxMaster)
            {
                // Group1 is the customer category name. Group2 is NULL because this layout has
                // only one level.
                strQuery = strQuery + "SELECT  PSG.vPartySGroupName AS Group1,   NULL AS Group2,  PTM.dPercent AS Percentage,  PTM.vBasedOn AS Base,  TT.vTaxType AS TaxType,"+
                                  "  CASE" +
                                  "  WHEN" +
                                  "  TL.vLedgerName IS NULL THEN 'Not Applicable'" +
                                  "  ELSE" +
                                  "  TL.vLedgerName END AS TaxLedger" +
                                  "  FROM       {0} AS PTM LEFT OUTER JOIN" +
                                  "  GLedger AS TL ON PTM.iTaxLedgerID = TL.iLedgerID LEFT OUTER JOIN" +
                                  "  PartySGroup AS PSG ON PTM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN" +
                                  "  TaxTypes AS TT ON PTM.iTaxTypeID = TT.iTaxTypeID LEFT OUTER JOIN" +
                                  "  Items AS IT ON PTM.iItemCode = IT.iItemCode LEFT OUTER JOIN" +
                                  "  SGroup AS ISG ON PTM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN"+
                                  "  GLedger AS PL ON PTM.iPartyLedgerID = PL.iLedgerID ";

                // Only one condition precedes the fixed exclusions in this branch.
                string Where = " WHERE ";

                // Only the customer category picker is read here.
                string partyCategories = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "partyCategoryChk");

                // An empty selection lists the rules of every customer category.
                if (partyCategories.Length == 0)
                {
                    // The test is on the joined PSG row, so a category id with no PartySGroup row
                    // is left out.
                    Where = Where + " PSG.iPartySGroupID IS NOT NULL ";
                }
                else
                {
                    // The selected category ids go straight into IN.
                    Where = Where + "  PSG.iPartySGroupID IN (" + partyCategories + ") ";
                }

                // Requiring the customer, item and item category columns to be NULL keeps only
                // rules scoped to a customer category alone.
                strQuery = strQuery + Where + " AND  PTM.iPartyLedgerID IS NULL AND PTM.iItemCode IS NULL AND ISG.iSGroupCode  IS NULL ";
            }
            else if (_subReportType == eReportType.ProductTaxMaster)
            {
                // Group1 is the item name, which gives a one-level list by product.
                strQuery = strQuery + "SELECT  IT.vItemFullName AS Group1,   NULL AS Group2,  PTM.dPercent AS Percentage,  PTM.vBasedOn AS Base,  TT.vTaxType AS TaxType,"+ 
                                  "  CASE" +
                                  "  WHEN" +
                                  "  TL.vLedgerName IS NULL THEN 'Not Applicable'" +
                                  "  ELSE" +
                                  "  TL.vLedgerName END AS TaxLedger" +
                                  "  FROM       {0} AS PTM LEFT OUTER JOIN" +
                                  "  GLedger AS TL ON PTM.iTaxLedgerID = TL.iLedgerID LEFT OUTER JOIN" +
                                  "  PartySGroup AS PSG ON PTM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN" +
                                  "  TaxTypes AS TT ON PTM.iTaxTypeID = TT.iTaxTypeID LEFT OUTER JOIN" +
                                  "  Items AS IT ON PTM.iItemCode = IT.iItemCode LEFT OUTER JOIN" +
                                  "  SGroup AS ISG ON PTM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN" +
                                  "  GLedger AS PL ON PTM.iPartyLedgerID = PL.iLedgerID ";

                // The product condition is the only selectable one in this branch.
                string Where = " WHERE ";

                // Item codes from productChk are compared with PTM.iItemCode.
                string productLedgers = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "productChk");

                // An empty selection lists every product-only rule.
                if (productLedgers.Length == 0)
                {
                    // Only rules that name an item pass.
                    Where = Where + "  PTM.iItemCode IS NOT NULL ";
                }
                else
                {
                    // For example, items 10,11 give IN (10,11).
                    Where = Where + "  PTM.iItemCode IN (" + productLedgers + ")";
                }
                // Rules that also name a customer, customer category or item category are
                // excluded.
                strQuery = strQuery + Where + " AND PSG.iPartySGroupID IS NULL AND ISG.iSGroupCode IS NULL AND  PTM.iPartyLedgerID IS NULL ";
            }
            else if (_subReportType == eReportType.ProductCategoryTaxMaster)
            {
                // Group1 is the item category name. Group2 is NULL because this layout has one
                // level.
                strQuery = strQuery + "SELECT  ISG.vSGroupName  AS Group1,   NULL AS Group2,  PTM.dPercent AS Percentage,  PTM.vBasedOn AS Base,  TT.vTaxType AS TaxType,"+ 
                                  "  CASE" +
                                  "  WHEN" +
                                  "  TL.vLedgerName IS NULL THEN 'Not Applicable'" +
                                  "  ELSE" +
                                  "  TL.vLedgerName END AS TaxLedger" +
                                  "  FROM       {0} AS PTM LEFT OUTER JOIN" +
                                  "  GLedger AS TL ON PTM.iTaxLedgerID = TL.iLedgerID LEFT OUTER JOIN" +
                                  "  PartySGroup AS PSG ON PTM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN" +
                                  "  TaxTypes AS TT ON PTM.iTaxTypeID = TT.iTaxTypeID LEFT OUTER JOIN" +
                                  "  Items AS IT ON PTM.iItemCode = IT.iItemCode LEFT OUTER JOIN" +
                                  "  SGroup AS ISG ON PTM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN" +
                                  "  GLedger AS PL ON PTM.iPartyLedgerID = PL.iLedgerID ";

                // The item category condition is the only selectable one in this branch.
                string Where = " WHERE ";

                // The ids from productCategoryChk are compared with ISG.iSGroupCode.
                string productCategories = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "productCategoryChk");

                // An empty selection lists the rules of every item category.
                if (productCategories.Length == 0)
                {
                    // The test is on the joined SGroup row, so a code with no SGroup row is
                    // dropped.
                    Where = Where + " ISG.iSGroupCode IS NOT NULL ";
                }
                else
                {
                    // The selected item category ids go straight into IN.
                    Where = Where + "  ISG.iSGroupCode IN (" + productCategories + ") ";
                }

                // Customer, customer category and item must all be NULL, which keeps only item
                // category rules.
                strQuery = strQuery + Where + " AND PSG.iPartySGroupID IS NULL AND  PTM.iPartyLedgerID IS NULL AND  PTM.iItemCode IS NULL ";
            }
            else
            {
                // Any other sub-report type reads no pickers. It lists general rules with none of
                // the four scope columns set, and both group columns are NULL. The whole text is
                // assigned here rather than appended, and it carries its own WHERE.
                strQuery = "SELECT  NULL  AS Group1,   NULL AS Group2,  PTM.dPercent AS Percentage,  PTM.vBasedOn AS Base,  TT.vTaxType AS TaxType,"+ 
                                 "  CASE" +
                                 "  WHEN" +
                                 "  TL.vLedgerName IS NULL THEN 'Not Applicable'" +
                                 "  ELSE" +
                                 "  TL.vLedgerName END AS TaxLedger" +
                                 "  FROM       {0} AS PTM LEFT OUTER JOIN" +
                                  "  GLedger AS TL ON PTM.iTaxLedgerID = TL.iLedgerID LEFT OUTER JOIN" +
                                  "  PartySGroup AS PSG ON PTM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN" +
                                  "  TaxTypes AS TT ON PTM.iTaxTypeID = TT.iTaxTypeID LEFT OUTER JOIN" +
                                  "  Items AS IT ON PTM.iItemCode = IT.iItemCode LEFT OUTER JOIN" +
                                  "  SGroup AS ISG ON PTM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN" +
                                  "  GLedger AS PL ON PTM.iPartyLedgerID = PL.iLedgerID" +
                                  "  WHERE" +
                                  "  PSG.iPartySGroupID IS NULL AND  PTM.iPartyLedgerID IS NULL AND  PTM.iItemCode IS NULL AND  ISG.iSGroupCode IS NULL";
            }

            // The comparison ignores case. Only "s" selects sale tax rules, and every other value,
            // including an empty one, selects purchase tax rules.
            string docType = ((WELMERIO.Report.ReportCtrls.ExMultipleChoiceBox)hoster.GetUserCtrlFromName("docType")).Value;
            // ToLower makes "S" match as well. The GetUserCtrlFromName result is cast to
            // ExMultipleChoiceBox, so the cast throws if docType is a different control.
            if (docType.ToLower() == "s")
            {
                // The table name replaces {0} in the FROM clause. For example, "FROM {0} AS PTM"
                // becomes "FROM SaleTaxMaster AS PTM".
                strQuery = string.Format(strQuery, "SaleTaxMaster");
            }
            else 
            {
                // Purchase is the fallback for every docType other than "s", whatever the letter
                // case.
                strQuery = string.Format(strQuery, "PurchaseTaxMaster");
            }
            // The returned text contains no placeholder, so SetParametters can run it as it is.
            return strQuery;

        }

    }
}
