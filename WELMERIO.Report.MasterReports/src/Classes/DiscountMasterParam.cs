/*
 * Builds and runs the SQL for the discount master report, then gives the rows to the Crystal
 * report as its data source before the shared master parameters are set. SetParametters calls
 * ShowDiscountMasterReport, which picks one of eight query shapes from the _subReportType stored
 * by the base constructor. Each shape lists one kind of discount row, told apart by which of the
 * party ledger, party category, item and item category keys are set or empty. The table name is
 * left as a {0} placeholder and filled in last from the docType choice, so sale and purchase
 * discounts share the same query text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.MasterReports.Classes
{
    class DiscountMasterParam : MasterReportParamSetterBase
    {
        /// <summary>
        /// Supplies the connection used to fill the report's data table; it is kept from the
        /// constructor and read only in SetParametters.
        /// </summary>
        private DBH _dbh;
        /// <summary>
        /// reportType is passed to the base as the sub report type, and that value alone decides
        /// which branch of ShowDiscountMasterReport runs; any value not matched there falls through
        /// to the overall-discount query.
        /// </summary>
        public DiscountMasterParam(eReportType reportType, ICompanySettings settings, DBH dbh)
            : base(eMainReportType.MasterReport, reportType, settings)
        {
            _dbh = dbh;
        }
        /// <summary>
        /// This setter supplies the report's rows itself: the query text is built from the user's
        /// selections, run into a fresh DataTable and set as the data source. Only after that does
        /// the base add CompanyName, ReportName and the application text.
        /// </summary>
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            SqlCommand sCommand = new SqlCommand(ShowDiscountMasterReport(hoster), _dbh.GetConnection());
            SqlDataAdapter sAd = new SqlDataAdapter(sCommand);
            DataTable dt = new DataTable();
            // SqlDataAdapter.Fill opens the connection if it is closed and returns it to that
            // state afterwards, so the command needs no explicit Open.
            sAd.Fill(dt);
            crReport.SetDataSource(dt);
            base.SetParametters(crReport, reportPresenter, hoster);
        }
        /// <summary>
        /// Returns complete SELECT text for the current sub report type. Every branch joins the
        /// discount table to SGroup (ISG), Items (IT), PartySGroup (PSG) and GLedger twice (DL for
        /// the discount ledger, P for the party) with LEFT OUTER JOINs, so a row stays even when a
        /// key has no match. The WHERE clause then keeps one kind of row by testing which keys are
        /// set. All branches return Group1, Group2, StartDate, PercentAmount, Amount, Ledger and
        /// Base, and from the third branch on iDiscountLedgerID is selected too.
        /// </summary>
        string ShowDiscountMasterReport(SelectionHoster hoster)
        {
            string strCommand = "";

            // Party and product: rows tied to one party ledger and one item, grouped by party name
            // and then item name.
            if (_subReportType == eReportType.PartyProductDiscountMaster)
            {
                // StartDate is turned into text with style 103 (dd/mm/yyyy). Ledger falls back to
                // 'Cash Discount' when the discount ledger is empty or has no GLedger row. {0}
                // must stay the only brace pair in this text, because string.Format later treats
                // any brace pair as a placeholder.
                strCommand = "SELECT P.vContactName AS Group1, IT.vItemFullName AS Group2, "
                    + " CONVERT( nvarchar , MDM.dteStartDate, 103 ) AS StartDate, MDM.dPercent AS PercentAmount, MDM.dAmount AS Amount,"
                    + " CASE WHEN DL.vLedgerName IS NULL THEN 'Cash Discount' ELSE DL.vLedgerName END AS Ledger, "
                    + " MDM.vBasedOn  AS Base "
                    + " FROM         {0} AS MDM LEFT OUTER JOIN SGroup AS ISG ON MDM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN "
                    + "                        Items AS IT ON MDM.iItemCode = IT.iItemCode LEFT OUTER JOIN "
                    + "                        GLedger AS DL ON MDM.iDiscountLedgerID = DL.iLedgerID LEFT OUTER JOIN PartySGroup AS PSG ON MDM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN "
                    + "                      GLedger AS P ON MDM.iPartyLedgerID = P.iLedgerID ";

                // The WHERE text is built in pieces: the first condition has no leading AND and
                // every later one does, so the order of the appends must be kept.
                string strWhereCondition = " WHERE ";
                // An empty selection string counts as nothing picked; otherwise the string is put
                // straight inside IN ( ), so it must be a list of ids.
                string partyCondt = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "partyChk");
                string productCondt = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "productChk");

                // With no parties picked, the filter still requires a party ledger; for example, a
                // row with only an item code set is left out.
                if (partyCondt.Length == 0)
                    strWhereCondition += "  MDM.iPartyLedgerID IS NOT NULL ";
                else
                    strWhereCondition += "  MDM.iPartyLedgerID IN (" + partyCondt + ") ";

                if (productCondt.Length == 0)
                    strWhereCondition += " AND MDM.iItemCode IS NOT NULL ";
                else
                    strWhereCondition += " AND MDM.iItemCode IN (" + productCondt + ")";

                // Rows that also have a matching party category or item category row in PSG or ISG
                // belong to other report types and are excluded here.
                strCommand += strWhereCondition + " AND PSG.iPartySGroupID IS NULL AND ISG.iSGroupCode IS NULL "; 
            }
            else if (_subReportType == eReportType.PartyDiscountMaster)
            {
                // Party only: Group2 is NULL, and the item code must be empty, so
                // party-and-product rows do not appear a second time.
                strCommand = "SELECT P.vContactName AS Group1, NULL AS Group2 ,"
                    + " CONVERT( nvarchar , MDM.dteStartDate, 103 ) AS StartDate, MDM.dPercent AS PercentAmount, MDM.dAmount AS Amount, "
                    + " CASE WHEN DL.vLedgerName IS NULL THEN 'Cash Discount' ELSE DL.vLedgerName END AS Ledger, "
                    + " MDM.vBasedOn AS Base "
                    + " FROM         {0} AS MDM LEFT OUTER JOIN SGroup AS ISG ON MDM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN "
                    + "                        Items AS IT ON MDM.iItemCode = IT.iItemCode LEFT OUTER JOIN "
                    + "                        GLedger AS DL ON MDM.iDiscountLedgerID = DL.iLedgerID LEFT OUTER JOIN PartySGroup AS PSG ON MDM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN "
                    + "                      GLedger AS P ON MDM.iPartyLedgerID = P.iLedgerID ";

                string strWhereCondition = " WHERE ";
                string partyCondt = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "partyChk");

                if (partyCondt.Length == 0)
                    strWhereCondition += "  MDM.iPartyLedgerID IS NOT NULL ";
                else
                    strWhereCondition += "  MDM.iPartyLedgerID IN (" + partyCondt + ") ";
                strCommand += strWhereCondition + " AND PSG.iPartySGroupID IS NULL AND ISG.iSGroupCode IS NULL AND  MDM.iItemCode IS NULL ";
            }
            else if (_subReportType == eReportType.PartyCategoryProductDiscountMaster)
            {
                // Party category and product: Group1 is the party category name and Group2 the
                // item name. The SELECT lists Group2 first, but the aliases match the other
                // branches.
                strCommand = "SELECT IT.vItemFullName AS Group2, PSG.vPartySGroupName AS Group1, "
                    + " CONVERT( nvarchar , MDM.dteStartDate, 103 ) AS StartDate, MDM.dPercent AS PercentAmount, MDM.dAmount AS Amount, MDM.iDiscountLedgerID, "
                    + " CASE WHEN DL.vLedgerName IS NULL THEN 'Cash Discount' ELSE DL.vLedgerName END AS Ledger, "
                    + " MDM.vBasedOn AS Base "
                    + " FROM         {0} AS MDM LEFT OUTER JOIN "
                    + "                                   SGroup AS ISG ON MDM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN "
                    + "                                   Items AS IT ON MDM.iItemCode = IT.iItemCode LEFT OUTER JOIN "
                    + "                                   GLedger AS DL ON MDM.iDiscountLedgerID = DL.iLedgerID LEFT OUTER JOIN "
                    + "                                   PartySGroup AS PSG ON MDM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN "
                    + "                                 GLedger AS P ON MDM.iPartyLedgerID = P.iLedgerID ";

                string strWhereCondition = " WHERE ";
                // partyCategoryChk ids are compared with PSG.iPartySGroupID, the joined party
                // category key, and not with a party ledger.
                string partyCondt = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "partyCategoryChk");
                string productCondt = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "productChk");

                // The test is on PSG rather than MDM, so a discount whose party category id has no
                // PartySGroup row is dropped even when nothing is picked.
                if (partyCondt.Length == 0)
                    strWhereCondition += " PSG.iPartySGroupID IS NOT NULL ";
                else
                    strWhereCondition += "  PSG.iPartySGroupID IN (" + partyCondt + ") ";

                if (productCondt.Length == 0)
                    strWhereCondition += " AND MDM.iItemCode IS NOT NULL ";
                else
                    strWhereCondition += " AND MDM.iItemCode IN (" + productCondt + ")";

                // The party ledger must be empty and no item category row may match; this keeps
                // these rows apart from the party-and-product and party-and-category results.
                strCommand += strWhereCondition +  " AND  MDM.iPartyLedgerID IS NULL AND ISG.iSGroupCode IS NULL ";
            }
            else if (_subReportType == eReportType.PartyProductCategoryDiscountMaster)
            {
                // Party and product category: grouped by party name, then by the item category
                // name from ISG.
                strCommand = "SELECT P.vContactName AS Group1, ISG.vSGroupName AS Group2, "
                    + " CONVERT( nvarchar , MDM.dteStartDate, 103 ) AS StartDate, MDM.dPercent AS PercentAmount, MDM.dAmount AS Amount, MDM.iDiscountLedgerID, "
                    + " CASE WHEN DL.vLedgerName IS NULL THEN 'Cash Discount' ELSE DL.vLedgerName END AS Ledger, "
                    + " MDM.vBasedOn AS Base "
                    + " FROM         {0} AS MDM LEFT OUTER JOIN SGroup AS ISG ON MDM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN "
                    + "                        Items AS IT ON MDM.iItemCode = IT.iItemCode LEFT OUTER JOIN "
                    + "                        GLedger AS DL ON MDM.iDiscountLedgerID = DL.iLedgerID LEFT OUTER JOIN PartySGroup AS PSG ON MDM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN "
                    + "                      GLedger AS P ON MDM.iPartyLedgerID = P.iLedgerID ";

                string strWhereCondition = " WHERE ";

                // The partyChk ids are party ledger ids, so they are matched against
                // MDM.iPartyLedgerID.
                string partyCondt = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "partyChk");
                // productCategoryChk holds item category ids and is matched to ISG.iSGroupCode,
                // not to the item code.
                string productCondt = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "productCategoryChk");

                if (partyCondt.Length == 0)
                    strWhereCondition += "  MDM.iPartyLedgerID IS NOT NULL ";
                else
                    strWhereCondition += "  MDM.iPartyLedgerID IN (" + partyCondt + ") ";

                if (productCondt.Length == 0)
                    strWhereCondition += " AND ISG.iSGroupCode   IS NOT NULL ";
                else
                    strWhereCondition += " AND ISG.iSGroupCode IN (" + productCondt + ")";

                // The item code must be empty, so single-item discounts for the same party are
                // left to the party-and-product query.
                strCommand += strWhereCondition + " AND PSG.iPartySGroupID IS NULL AND MDM.iItemCode IS NULL ";
            }
            else if (_subReportType == eReportType.PartyCategoryDiscountMaster)
            {
                // Party category only: requires a matching PartySGroup row and leaves out rows
                // that have a party ledger, an item or an item category.
                strCommand = "SELECT PSG.vPartySGroupName AS Group1, NULL AS Group2, "
                    + " CONVERT( nvarchar , MDM.dteStartDate, 103 ) AS StartDate, MDM.dPercent AS PercentAmount, MDM.dAmount AS Amount, MDM.iDiscountLedgerID, "
                    + " CASE WHEN DL.vLedgerName IS NULL THEN 'Cash Discount' ELSE DL.vLedgerName END AS Ledger, "
                    + " MDM.vBasedOn AS Base "
                    + " FROM         {0} AS MDM LEFT OUTER JOIN SGroup AS ISG ON MDM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN "
                    + "                        Items AS IT ON MDM.iItemCode = IT.iItemCode LEFT OUTER JOIN "
                    + "                        GLedger AS DL ON MDM.iDiscountLedgerID = DL.iLedgerID LEFT OUTER JOIN PartySGroup AS PSG ON MDM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN "
                    + "                      GLedger AS P ON MDM.iPartyLedgerID = P.iLedgerID ";

                string strWhereCondition = " WHERE ";

                string partyCondt = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "partyCategoryChk");
                
                if (partyCondt.Length == 0)
                    strWhereCondition += " PSG.iPartySGroupID IS NOT NULL ";
                else
                    strWhereCondition += "  PSG.iPartySGroupID IN (" + partyCondt + ") ";
                strCommand += strWhereCondition + " AND  MDM.iPartyLedgerID IS NULL AND MDM.iItemCode IS NULL AND ISG.iSGroupCode  IS NULL ";
            }
            else if (_subReportType == eReportType.ProductDiscountMaster)
            {
                // Product only: item rows with no party, party category or item category attached,
                // grouped by item name.
                strCommand = "SELECT IT.vItemFullName AS Group1, NULL AS Group2, "
                    + " CONVERT( nvarchar , MDM.dteStartDate, 103 ) AS StartDate, MDM.dPercent AS PercentAmount, MDM.dAmount AS Amount, MDM.iDiscountLedgerID, "
                    + " CASE WHEN DL.vLedgerName IS NULL THEN 'Cash Discount' ELSE DL.vLedgerName END AS Ledger, "
                    + " MDM.vBasedOn AS Base "
                    + " FROM         {0} AS MDM LEFT OUTER JOIN SGroup AS ISG ON MDM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN "
                    + "                        Items AS IT ON MDM.iItemCode = IT.iItemCode LEFT OUTER JOIN "
                    + "                        GLedger AS DL ON MDM.iDiscountLedgerID = DL.iLedgerID LEFT OUTER JOIN PartySGroup AS PSG ON MDM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN "
                    + "                      GLedger AS P ON MDM.iPartyLedgerID = P.iLedgerID ";

                string strWhereCondition = " WHERE ";

                string productCondt = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "productChk");

                if (productCondt.Length == 0)
                    strWhereCondition += "  MDM.iItemCode IS NOT NULL ";
                else
                    strWhereCondition += "  MDM.iItemCode IN (" + productCondt + ")";
                strCommand += strWhereCondition + " AND PSG.iPartySGroupID IS NULL AND ISG.iSGroupCode IS NULL AND  MDM.iPartyLedgerID IS NULL ";
            }
            else if (_subReportType == eReportType.ProductCategoryDiscountMaster)
            {
                // Product category only: grouped by item category name. As in the party category
                // branches, the filter is on the joined ISG row.
                strCommand = "SELECT ISG.vSGroupName AS Group1, NULL AS Group2, "
                    + " CONVERT( nvarchar , MDM.dteStartDate, 103 ) AS StartDate, MDM.dPercent AS PercentAmount, MDM.dAmount AS Amount, MDM.iDiscountLedgerID, "
                    + " CASE WHEN DL.vLedgerName IS NULL THEN 'Cash Discount' ELSE DL.vLedgerName END AS Ledger, "
                    + " MDM.vBasedOn AS Base "
                    + " FROM         {0} AS MDM LEFT OUTER JOIN SGroup AS ISG ON MDM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN "
                    + "                        Items AS IT ON MDM.iItemCode = IT.iItemCode LEFT OUTER JOIN "
                    + "                        GLedger AS DL ON MDM.iDiscountLedgerID = DL.iLedgerID LEFT OUTER JOIN PartySGroup AS PSG ON MDM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN "
                    + "                      GLedger AS P ON MDM.iPartyLedgerID = P.iLedgerID ";

                string strWhereCondition = " WHERE ";
               
                string productCondt = UserSelectionSupport.GetSimpleSelectionConditionOnlyIds(hoster, "productCategoryChk");
              
                if (productCondt.Length == 0)
                    strWhereCondition += " ISG.iSGroupCode IS NOT NULL ";
                else
                    strWhereCondition += "  ISG.iSGroupCode IN (" + productCondt + ") ";

                strCommand += strWhereCondition + " AND PSG.iPartySGroupID IS NULL AND  MDM.iPartyLedgerID IS NULL AND  MDM.iItemCode IS NULL ";
            }
            else
            {
                // Any other sub report type lists overall discounts, meaning rows where none of
                // the four keys is set or matched. Both group columns are NULL, and no user
                // selection is read.
                strCommand = "SELECT NULL AS Group1, NULL AS Group2, "
                    + " CONVERT( nvarchar , MDM.dteStartDate, 103 ) AS StartDate, MDM.dPercent AS PercentAmount, MDM.dAmount AS Amount, MDM.iDiscountLedgerID, "
                    + " CASE WHEN DL.vLedgerName IS NULL THEN 'Cash Discount' ELSE DL.vLedgerName END AS Ledger, "
                    + " MDM.vBasedOn AS Base "
                    + " FROM         {0} AS MDM LEFT OUTER JOIN SGroup AS ISG ON MDM.iSGroupCode = ISG.iSGroupCode LEFT OUTER JOIN "
                    + "                        Items AS IT ON MDM.iItemCode = IT.iItemCode LEFT OUTER JOIN "
                    + "                        GLedger AS DL ON MDM.iDiscountLedgerID = DL.iLedgerID LEFT OUTER JOIN PartySGroup AS PSG ON MDM.iPartySGroupID = PSG.iPartySGroupID LEFT OUTER JOIN "
                    + "                      GLedger AS P ON MDM.iPartyLedgerID = P.iLedgerID " +
                    " WHERE  PSG.iPartySGroupID IS NULL AND  MDM.iPartyLedgerID IS NULL AND  MDM.iItemCode IS NULL AND  ISG.iSGroupCode IS NULL";
            }

            // The table name is chosen last, for every branch. A docType value of 's' in either
            // case picks SaleDiscountMaster, and any other value picks PurchaseDiscountMaster. The
            // cast requires the hoster's docType control to be an ExMultipleChoiceBox.
            if (((ExMultipleChoiceBox)hoster.GetUserCtrlFromName("docType")).Value.ToLower() == "s")
            {
                strCommand = string.Format(strCommand, "SaleDiscountMaster");

            }

            else
            {
                strCommand = string.Format(strCommand, "PurchaseDiscountMaster");
            }

            return strCommand;

        }

    }
}
