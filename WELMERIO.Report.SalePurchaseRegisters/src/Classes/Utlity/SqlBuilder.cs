/*
 * Builds T-SQL summary queries over bill and bill-item tables and loads them, with their
 * parameters, into a SqlCommand that the caller supplies and later runs. Each method first clears
 * the command's parameters. It then picks the header table, the line table and the ledger join
 * columns from the main report type, and turns whichever selection controls the hoster holds into
 * extra filter text. Next it writes an inner query of one branch, or three when returns are
 * included, each tagged 'A', 'B' or 'C' and grouped by the name that @Group selects. An outer
 * query re-aggregates these rows. Finally @Group, @FROM and @UPTO are set; nothing here opens a
 * connection or executes the command.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes.Utlity
{
    /// <summary>
    /// Holds only static query builders and no state, so calls share nothing except the SqlCommand
    /// a caller passes in.
    /// </summary>
    class SqlBuilder
    {
        #region Static Methods

        //Group as Either Item,PG or SG for Minimum Summary
        public static void GetMinimumSummaryQuery(eMainReportType eMainReportType, eReportType eRType, DateTime from, DateTime upto, bool includeReturn, SqlCommand sqlCmd, SelectionHoster hoster)
        {

            #region Initialisation

            // These defaults are the sale tables and sale ledger columns, so SR and any main
            // report type not tested below build the query over SaleBill and SaleItems.
            // vSaleCrLedger is spliced into the join of the 'A' branch. vSaleDrLedger is spliced
            // into the later branches. Both are spliced as raw SQL text, so they must stay column
            // expressions on the BILIT alias.
            String vSaleBill = "SaleBill";
            String vSaleBillItem = "SaleItems";
            String vSaleWhereCondition = "";
            String vSaleCrLedger = " BILIT.iSaleCRLedgerID ";
            String vSaleDrLedger = " BILIT.iSaleReturnDRLedgerID ";
        

            StringBuilder sBuilder = new StringBuilder();

            // Clearing first leaves the command holding only the three parameters this method
            // adds. Without it, parameters left from an earlier use of the same command would stay
            // attached.
            sqlCmd.Parameters.Clear();

            #region step 1 initialize

            // The parameter shares its name with its enum type; C# still resolves
            // eMainReportType.SR to the enum member, so this compares the argument against SR.
            if (eMainReportType == eMainReportType.SR)
            {
                vSaleBill = "SaleBill";
                vSaleBillItem = "SaleItems";

                vSaleCrLedger = " BILIT.iSaleCRLedgerID ";
                vSaleDrLedger = " BILIT.iSaleReturnDRLedgerID ";           
            }
            else if (eMainReportType == eMainReportType.PS)
            {
                // For purchases the same query shape runs over PurchaseBill and PurchaseItems. The
                // 'A' branch matches SGL through iPurchaseDrLedgerID, and the return branches
                // match it through iPurchaseCrLedgerID.
                vSaleBill = "PurchaseBill";
                vSaleBillItem = "PurchaseItems";

                vSaleCrLedger = " BILIT.iPurchaseDrLedgerID ";
                vSaleDrLedger = " BILIT.iPurchaseCrLedgerID ";        
            }
            else if (eMainReportType == eMainReportType.PR)
            {
                vSaleBill = "PurchaseReturnBill";
                vSaleBillItem = "PurchaseItems";             
                
                vSaleDrLedger = " BILIT.iPurchaseCrLedgerID ";
            }
            else if (eMainReportType == eMainReportType.TR)
            {

                // For TR the header and line tables become SaleReturnBill and SaleReturnItems. The
                // return branches match SGL through iSaleDrLedgerID, while the 'A' branch keeps
                // the default credit column.
                vSaleBill = "SaleReturnBill";
                vSaleBillItem = "SaleReturnItems";
                vSaleDrLedger = " BILIT.iSaleDrLedgerID ";
               
            }
            #endregion

            #region Item,PG or SG
            
            // A filter is added only when the hoster holds a control with that name, so a screen
            // without item, product-group or sub-group pickers gets no extra filter. With none of
            // the three present the text stays empty and only the quantity and date conditions
            // apply.
            if (hoster.GetUserCtrlFromName("itemChk") != null)
            {
                //from item
                vSaleWhereCondition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "itemChk", "IT.iItemCode");

            }
            if (hoster.GetUserCtrlFromName("groupChk") != null)
            {
                //from pgroup
                vSaleWhereCondition = vSaleWhereCondition + " " + UserSelectionSupport.GetSimpleSelectionCondition(hoster, "groupChk", "IT.iPGroupCode");

            }
            if (hoster.GetUserCtrlFromName("categoryChk") != null)
            {
                //from sgroup
                vSaleWhereCondition = vSaleWhereCondition + " " + UserSelectionSupport.GetSimpleSelectionCondition(hoster, "categoryChk", "IT.iSGroupCode");

            }
            #endregion
            #endregion

            #region step 5 sale bill

            /*query for getting bill*/
            sBuilder.AppendLine("SELECT     ");
            // The outer query re-sums the rows of the inner branches. Because it groups by GROUP1
            // and vBillType, the 'A', 'B' and 'C' rows of one name stay separate rows; they are
            // not netted into one.
            sBuilder.AppendLine("    GROUP1, ");
            sBuilder.AppendLine("    SUM(dMainQtyPU) AS dQty,  ");
            // The rate is average value per unit, rounded to whole units. For example, an 'A'
            // group with quantities 4 and 6 and values 250 and 380 gives 630 / 10 = 63.
            sBuilder.AppendLine("    ROUND(SUM(dProductValue) /  SUM(dMainQtyPU),0) AS dRate ,  ");
            sBuilder.AppendLine("    SUM(dProductValue) AS dProductValue, ");
            sBuilder.AppendLine("    SUM(dDiscountTotal) AS dDiscountTotal,  ");
            sBuilder.AppendLine("    SUM(dTaxTotal) AS dTaxTotal ,  ");
            sBuilder.AppendLine("    SUM(dTaxableValue) AS dTaxableValue, ");
            sBuilder.AppendLine("    SUM(dNetTotal) AS  dNetTotal, ");
            sBuilder.AppendLine("    vBillType ");
            sBuilder.AppendLine("    FROM ( ");
            sBuilder.AppendLine("SELECT ");
            // @Group decides which name column becomes GROUP1: IT gives the item name, PG the
            // product-group name and SG the sub-group name. The same CASE is repeated in GROUP BY
            // because SQL Server cannot group by a column alias.
            sBuilder.AppendLine("           CASE  @Group  ");
            sBuilder.AppendLine("                 WHEN 'IT' THEN IT.vItemFullName ");
            sBuilder.AppendLine("                 WHEN 'PG' THEN PG.vPGroupName ");
            sBuilder.AppendLine("                 WHEN 'SG' THEN SG.vSGroupName ");
            sBuilder.AppendLine("                 END AS GROUP1, ");
            // The literal tag marks this branch's rows as ordinary lines so the outer query keeps
            // them apart from the 'B' and 'C' rows.
            sBuilder.AppendLine("           'A' AS vBillType,  ");
            sBuilder.AppendLine("           SUM(BILIT.dMainQtyPU) AS dMainQtyPU,  ");
            sBuilder.AppendLine("           SUM(BILIT.dProductValue) AS dProductValue, ");
            sBuilder.AppendLine("           SUM(BILIT.dDiscountTotal) AS dDiscountTotal,  ");
            sBuilder.AppendLine("           SUM(BILIT.dTaxTotal) AS dTaxTotal,  ");
            sBuilder.AppendLine("           SUM(BILIT.dTaxableValue) AS dTaxableValue, ");
            sBuilder.AppendLine("           SUM(BILIT.dNetTotal) AS dNetTotal ");
            // The table names are concatenated into the statement; they cannot be parameters,
            // since SQL parameters carry only values.
            sBuilder.AppendLine(" FROM     " + vSaleBill + "    AS BIL INNER JOIN ");
            sBuilder.AppendLine("                      " + vSaleBillItem + "  AS BILIT ON BIL.iDocNo = BILIT.iDocNo INNER JOIN ");
            // The unit, agent and location tables add no selected column. The inner joins still
            // act as filters, though: a line whose item, sub-group, product group, unit or SGL
            // ledger row has no match drops out of every total. The two outer joins keep lines
            // that have no agent or location.
            sBuilder.AppendLine("                      Items AS IT ON BILIT.iItemCode = IT.iItemCode INNER JOIN ");
            sBuilder.AppendLine("                      SGroup AS SG ON IT.iSGroupCode = SG.iSGroupCode INNER JOIN ");
            sBuilder.AppendLine("                      PGroup AS PG ON IT.iPGroupCode = PG.iPGroupCode INNER JOIN ");
            sBuilder.AppendLine("                      Units AS PU ON IT.iPUnitCode = PU.iUnitCode INNER JOIN ");
            sBuilder.AppendLine("                      Units AS SU ON IT.iSUnitCode = SU.iUnitCode INNER JOIN ");
            sBuilder.AppendLine("                      GLedger AS SGL ON  " + vSaleCrLedger + "= SGL.iLedgerID LEFT OUTER JOIN  ");
            sBuilder.AppendLine("                      GLedger AS AGL ON BILIT.iAgentID = AGL.iLedgerID LEFT OUTER JOIN Location AS LOC ");
            sBuilder.AppendLine("                      ON LOC.iLocationID = BILIT.iLocationID ");
            // Only lines with zero or positive quantity enter the 'A' branch. BETWEEN includes
            // both ends and compares the time part as well, so a document whose dteDocDate is
            // later in the day than upto's time is excluded.
            sBuilder.AppendLine("                      WHERE (BILIT.dMainQtyPU >=0) AND ( BIL.dteDocDate BETWEEN @FROM AND @UPTO )  ");
            sBuilder.AppendLine( vSaleWhereCondition);
            // Grouping on the same CASE collapses each chosen name to one row per branch. For
            // example, with @Group 'PG' all lines of items in one product group sum into a single
            // 'A' row.
            sBuilder.AppendLine("                      GROUP BY   CASE  @Group  ");
            sBuilder.AppendLine("                                 WHEN 'IT' THEN IT.vItemFullName ");
            sBuilder.AppendLine("                                 WHEN 'PG' THEN PG.vPGroupName ");
            sBuilder.AppendLine("                                 WHEN 'SG' THEN SG.vSGroupName END ");

            // With includeReturn set, two more branches join through UNION ALL. UNION ALL keeps
            // every row, so a 'B' row and a 'C' row with the same name and totals both survive
            // into the outer query.
            if (includeReturn) //PS includes Returns as PR,//sale  SR,
            {
                sBuilder.AppendLine(" UNION ALL     ");
                sBuilder.AppendLine("SELECT     ");
                sBuilder.AppendLine("           CASE  @Group  ");
                sBuilder.AppendLine("                 WHEN 'IT' THEN IT.vItemFullName ");
                sBuilder.AppendLine("                 WHEN 'PG' THEN PG.vPGroupName ");
                sBuilder.AppendLine("                 WHEN 'SG' THEN SG.vSGroupName ");
                sBuilder.AppendLine("                 END AS GROUP1, ");
                // The 'B' branch reads the same header and line tables as 'A' but only lines with
                // a negative quantity. With includeReturn, each line of those tables therefore
                // falls into exactly one of 'A' or 'B'. Its quantities and values are summed with
                // their signs as stored.
                sBuilder.AppendLine("           'B' AS vBillType,  ");
                sBuilder.AppendLine("           SUM(BILIT.dMainQtyPU) AS dMainQtyPU,  ");
                sBuilder.AppendLine("           SUM(BILIT.dProductValue) AS dProductValue, ");
                sBuilder.AppendLine("           SUM(BILIT.dDiscountTotal) AS dDiscountTotal,  ");
                sBuilder.AppendLine("           SUM(BILIT.dTaxTotal) AS dTaxTotal,  ");
                sBuilder.AppendLine("           SUM(BILIT.dTaxableValue) AS dTaxableValue, ");
                sBuilder.AppendLine("           SUM(BILIT.dNetTotal) AS dNetTotal ");
                sBuilder.AppendLine(" FROM     " + vSaleBill + "    AS BIL INNER JOIN ");
                sBuilder.AppendLine("                      " + vSaleBillItem + "  AS BILIT ON BIL.iDocNo = BILIT.iDocNo INNER JOIN ");
                sBuilder.AppendLine("                      Items AS IT ON BILIT.iItemCode = IT.iItemCode INNER JOIN ");
                sBuilder.AppendLine("                      SGroup AS SG ON IT.iSGroupCode = SG.iSGroupCode INNER JOIN ");
                sBuilder.AppendLine("                      PGroup AS PG ON IT.iPGroupCode = PG.iPGroupCode INNER JOIN ");
                sBuilder.AppendLine("                      Units AS PU ON IT.iPUnitCode = PU.iUnitCode INNER JOIN ");
                sBuilder.AppendLine("                      Units AS SU ON IT.iSUnitCode = SU.iUnitCode INNER JOIN ");
                // Here SGL is matched through the debit-side ledger column chosen above rather
                // than the credit column used by 'A'. A line without a matching ledger row for
                // that column drops out of this branch.
                sBuilder.AppendLine("                      GLedger AS SGL ON " + vSaleDrLedger + " = SGL.iLedgerID LEFT OUTER JOIN  ");
                sBuilder.AppendLine("                      GLedger AS AGL ON BILIT.iAgentID = AGL.iLedgerID LEFT OUTER JOIN Location AS LOC ");
                sBuilder.AppendLine("                      ON LOC.iLocationID = BILIT.iLocationID ");
                sBuilder.AppendLine("                      WHERE (BILIT.dMainQtyPU < 0)  AND ( BIL.dteDocDate BETWEEN @FROM AND @UPTO )");
                sBuilder.AppendLine(vSaleWhereCondition);
                sBuilder.AppendLine("                      GROUP BY   CASE  @Group  ");
                sBuilder.AppendLine("                                 WHEN 'IT' THEN IT.vItemFullName ");
                sBuilder.AppendLine("                                 WHEN 'PG' THEN PG.vPGroupName ");
                sBuilder.AppendLine("                                 WHEN 'SG' THEN SG.vSGroupName END ");

                sBuilder.AppendLine(" UNION ALL ");
                sBuilder.AppendLine(" SELECT     ");
                sBuilder.AppendLine("           CASE  @Group  ");
                sBuilder.AppendLine("                 WHEN 'IT' THEN IT.vItemFullName ");
                sBuilder.AppendLine("                 WHEN 'PG' THEN PG.vPGroupName ");
                sBuilder.AppendLine("                 WHEN 'SG' THEN SG.vSGroupName ");
                sBuilder.AppendLine("                 END AS GROUP1, ");
                sBuilder.AppendLine("           'C' AS vBillType,  ");
                // The 'C' branch negates only the quantity sum; the value columns keep their
                // stored sign. For example, return lines of 2 and 3 units worth 500 in total
                // become a 'C' row of -5 units and 500 value, which gives a rate of -100.
                sBuilder.AppendLine("           SUM(BILIT.dMainQtyPU) * -1 AS dMainQtyPU,  ");
                sBuilder.AppendLine("           SUM(BILIT.dProductValue)  AS dProductValue, ");
                sBuilder.AppendLine("           SUM(BILIT.dDiscountTotal) AS dDiscountTotal,  ");
                sBuilder.AppendLine("           SUM(BILIT.dTaxTotal)  AS dTaxTotal,  ");
                sBuilder.AppendLine("           SUM(BILIT.dTaxableValue)  AS dTaxableValue, ");
                sBuilder.AppendLine("           SUM(BILIT.dNetTotal) AS dNetTotal ");
                // These table names are fixed, not taken from the variables set above. The 'C'
                // branch therefore reads SaleReturnBill and SaleReturnItems whatever the main
                // report type is, though its SGL join still uses the chosen debit column.
                sBuilder.AppendLine(" FROM         SaleReturnBill AS BIL INNER JOIN ");
                sBuilder.AppendLine("                      SaleReturnItems AS BILIT ON BIL.iDocNo = BILIT.iDocNo INNER JOIN ");
                sBuilder.AppendLine("                      Items AS IT ON BILIT.iItemCode = IT.iItemCode INNER JOIN ");
                sBuilder.AppendLine("                      SGroup AS SG ON IT.iSGroupCode = SG.iSGroupCode INNER JOIN ");
                sBuilder.AppendLine("                      PGroup AS PG ON IT.iPGroupCode = PG.iPGroupCode INNER JOIN ");
                sBuilder.AppendLine("                      Units AS PU ON IT.iPUnitCode = PU.iUnitCode INNER JOIN ");
                sBuilder.AppendLine("                      Units AS SU ON IT.iSUnitCode = SU.iUnitCode INNER JOIN ");
                sBuilder.AppendLine("                      GLedger AS SGL ON " + vSaleDrLedger + " = SGL.iLedgerID LEFT OUTER JOIN  ");
                sBuilder.AppendLine("                      GLedger AS AGL ON BILIT.iAgentID = AGL.iLedgerID LEFT OUTER JOIN Location AS LOC ");
                sBuilder.AppendLine("                      ON LOC.iLocationID = BILIT.iLocationID ");
                // The 'C' branch takes return lines with zero or positive quantity over the same
                // date range, and the same hoster filter is appended.
                sBuilder.AppendLine("                      WHERE (BILIT.dMainQtyPU >=0) AND ( BIL.dteDocDate BETWEEN @FROM AND @UPTO ) ");
                sBuilder.AppendLine(vSaleWhereCondition);
                sBuilder.AppendLine("                      GROUP BY   CASE  @Group  ");
                sBuilder.AppendLine("                                 WHEN 'IT' THEN IT.vItemFullName ");
                sBuilder.AppendLine("                                 WHEN 'PG' THEN PG.vPGroupName ");
                sBuilder.AppendLine("                                 WHEN 'SG' THEN SG.vSGroupName END ");
            }                

            // The alias is required because SQL Server rejects a derived table in FROM without
            // one. The closing bracket ends the union that began after "FROM (".
            sBuilder.AppendLine("  ) AS BAL ");
            sBuilder.AppendLine(" GROUP  BY  GROUP1,vBillType ");

            sBuilder.ToString();


            // The parameter is created holding "IT", so any report type other than Item, SG or PG
            // groups by item name. The branches below only overwrite the value of the existing
            // parameter.
            sqlCmd.Parameters.Add("@Group", SqlDbType.NVarChar).Value = "IT";
            if (eRType == eReportType.Item)
            {
                sqlCmd.Parameters["@Group"].Value = "IT";
            }
            else if (eRType == eReportType.SG)
            {
                sqlCmd.Parameters["@Group"].Value = "SG";

            }
            else if (eRType == eReportType.PG)
            {
                sqlCmd.Parameters["@Group"].Value = "PG";
            }
           
              // Only this string is used as the statement. The @-names in it must match the three
              // parameters added on this command.
              sqlCmd.CommandText = sBuilder.ToString();

              // Both dates are passed as DateTime parameters, not written into the text, so their
              // format cannot change the statement. Because parameters bind by name, they may be
              // added after CommandText is set.
              sqlCmd.Parameters.Add("@FROM", SqlDbType.DateTime).Value = from;
              sqlCmd.Parameters.Add("@UPTO", SqlDbType.DateTime).Value = upto;
            
            #endregion

        }

        //Group as Either Item,PG or SG for Minimum Summary
        public static void GetMinimumSummaryQueryWithItemDetails(eMainReportType eMainReportType, eReportType eRType, DateTime from, DateTime upto, bool includeReturn, SqlCommand sqlCmd, SelectionHoster hoster)
        {

            #region Initialisation

            // This method uses the same defaults, table choice and filter steps as the minimum
            // summary, but adds the item name as a second grouping level under GROUP1.
            String vSaleBill = "SaleBill";
            String vSaleBillItem = "SaleItems";
            String vSaleWhereCondition = "";
            String vSaleCrLedger = " BILIT.iSaleCRLedgerID ";
            String vSaleDrLedger = " BILIT.iSaleReturnDRLedgerID ";


            StringBuilder sBuilder = new StringBuilder();

            // This clears any earlier parameters so the three added at the end are the only ones
            // on the command.
            sqlCmd.Parameters.Clear();
            
            #region step 1 initialize

            // The same mapping applies: SR, and any type not tested, uses the sale tables. PS, PR
            // and TR swap in the tables and ledger columns shown in their branches.
            if (eMainReportType == eMainReportType.SR)
            {
                vSaleBill = "SaleBill";
                vSaleBillItem = "SaleItems";

                vSaleCrLedger = " BILIT.iSaleCRLedgerID ";
                vSaleDrLedger = " BILIT.iSaleReturnDRLedgerID ";
            }
            else if (eMainReportType == eMainReportType.PS)
            {
                vSaleBill = "PurchaseBill";
                vSaleBillItem = "PurchaseItems";

                vSaleCrLedger = " BILIT.iPurchaseDrLedgerID ";
                vSaleDrLedger = " BILIT.iPurchaseCrLedgerID ";
            }
            else if (eMainReportType == eMainReportType.PR)
            {
                vSaleBill = "PurchaseReturnBill";
                vSaleBillItem = "PurchaseItems";

                vSaleDrLedger = " BILIT.iPurchaseCrLedgerID ";
            }
            else if (eMainReportType == eMainReportType.TR)
            {

                vSaleBill = "SaleReturnBill";
                vSaleBillItem = "SaleReturnItems";
                vSaleDrLedger = " BILIT.iSaleDrLedgerID ";

            }
            #endregion

            #region Item,PG or SG

            // Each selection control found on the hoster adds its condition on the item,
            // product-group or sub-group code. The text is appended to every branch's WHERE, so
            // all branches see the same filter.
            if (hoster.GetUserCtrlFromName("itemChk") != null)
            {
                //from item
                vSaleWhereCondition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "itemChk", "IT.iItemCode");

            }
            if (hoster.GetUserCtrlFromName("groupChk") != null)
            {
                //from pgroup
                vSaleWhereCondition = vSaleWhereCondition + " " + UserSelectionSupport.GetSimpleSelectionCondition(hoster, "groupChk", "IT.iPGroupCode");

            }
            if (hoster.GetUserCtrlFromName("categoryChk") != null)
            {
                //from sgroup
                vSaleWhereCondition = vSaleWhereCondition + " " + UserSelectionSupport.GetSimpleSelectionCondition(hoster, "categoryChk", "IT.iSGroupCode");

            }
            #endregion
            #endregion

            #region step 5 sale bill

            /*query for getting bill*/
            sBuilder.AppendLine("SELECT     ");
            sBuilder.AppendLine("    GROUP1, ");
            // The outer query carries the item name beside GROUP1. With @Group 'IT' the two
            // columns hold the same text; with PG or SG each group splits into one row per item.
            sBuilder.AppendLine("    vItemFullName, ");
            sBuilder.AppendLine("    SUM(dMainQtyPU) AS dQty,  ");
            // The rate is computed per group, item and bill type. For example, a product group
            // "Tools" holding a Hammer (3 units, value 300) and a Saw (2 units, value 500) yields
            // rows with rates 100 and 250 rather than one combined rate of 160.
            sBuilder.AppendLine("    ROUND(SUM(dProductValue) /  SUM(dMainQtyPU),0) AS dRate ,  ");
            sBuilder.AppendLine("    SUM(dProductValue) AS dProductValue, ");
            sBuilder.AppendLine("    SUM(dDiscountTotal) AS dDiscountTotal,  ");
            sBuilder.AppendLine("    SUM(dTaxTotal) AS dTaxTotal ,  ");
            sBuilder.AppendLine("    SUM(dTaxableValue) AS dTaxableValue, ");
            sBuilder.AppendLine("    SUM(dNetTotal) AS  dNetTotal, ");
            sBuilder.AppendLine("    vBillType ");
            sBuilder.AppendLine("    FROM ( ");
            sBuilder.AppendLine("SELECT ");
            sBuilder.AppendLine("           CASE  @Group  ");
            sBuilder.AppendLine("                 WHEN 'IT' THEN IT.vItemFullName ");
            sBuilder.AppendLine("                 WHEN 'PG' THEN PG.vPGroupName ");
            sBuilder.AppendLine("                 WHEN 'SG' THEN SG.vSGroupName ");
            sBuilder.AppendLine("                 END AS GROUP1, ");
            // The item name is taken unqualified. Among the aliases that select columns, only
            // Items (IT) supplies vItemFullName, and the inner GROUP BY must also list it.
            sBuilder.AppendLine("           vItemFullName, ");
            sBuilder.AppendLine("           'A' AS vBillType,  ");
            sBuilder.AppendLine("           SUM(BILIT.dMainQtyPU) AS dMainQtyPU,  ");
            sBuilder.AppendLine("           SUM(BILIT.dProductValue) AS dProductValue, ");
            sBuilder.AppendLine("           SUM(BILIT.dDiscountTotal) AS dDiscountTotal,  ");
            sBuilder.AppendLine("           SUM(BILIT.dTaxTotal) AS dTaxTotal,  ");
            sBuilder.AppendLine("           SUM(BILIT.dTaxableValue) AS dTaxableValue, ");
            sBuilder.AppendLine("           SUM(BILIT.dNetTotal) AS dNetTotal ");
            sBuilder.AppendLine(" FROM     " + vSaleBill + "    AS BIL INNER JOIN ");
            sBuilder.AppendLine("                      " + vSaleBillItem + "  AS BILIT ON BIL.iDocNo = BILIT.iDocNo INNER JOIN ");
            sBuilder.AppendLine("                      Items AS IT ON BILIT.iItemCode = IT.iItemCode INNER JOIN ");
            sBuilder.AppendLine("                      SGroup AS SG ON IT.iSGroupCode = SG.iSGroupCode INNER JOIN ");
            sBuilder.AppendLine("                      PGroup AS PG ON IT.iPGroupCode = PG.iPGroupCode INNER JOIN ");
            sBuilder.AppendLine("                      Units AS PU ON IT.iPUnitCode = PU.iUnitCode INNER JOIN ");
            sBuilder.AppendLine("                      Units AS SU ON IT.iSUnitCode = SU.iUnitCode INNER JOIN ");
            sBuilder.AppendLine("                      GLedger AS SGL ON  " + vSaleCrLedger + "= SGL.iLedgerID LEFT OUTER JOIN  ");
            sBuilder.AppendLine("                      GLedger AS AGL ON BILIT.iAgentID = AGL.iLedgerID LEFT OUTER JOIN Location AS LOC ");
            sBuilder.AppendLine("                      ON LOC.iLocationID = BILIT.iLocationID ");
            // The 'A' branch again takes non-negative lines from the chosen tables within the
            // inclusive date range, with the hoster filter appended below.
            sBuilder.AppendLine("                      WHERE (BILIT.dMainQtyPU >=0) AND ( BIL.dteDocDate BETWEEN @FROM AND @UPTO )  ");
            sBuilder.AppendLine(vSaleWhereCondition);
            sBuilder.AppendLine("                      GROUP BY   CASE  @Group  ");
            sBuilder.AppendLine("                                 WHEN 'IT' THEN IT.vItemFullName ");
            sBuilder.AppendLine("                                 WHEN 'PG' THEN PG.vPGroupName ");
            sBuilder.AppendLine("                                 WHEN 'SG' THEN SG.vSGroupName END ");
            // Grouping by the item name as well as the CASE expression gives one inner row per
            // name-and-item pair instead of one per name.
            sBuilder.AppendLine("                      ,vItemFullName");

            // Return branches join only when includeReturn is true. Without them every output row
            // carries vBillType 'A'.
            if (includeReturn) //PS includes Returns as PR,//sale  SR,
            {
                sBuilder.AppendLine(" UNION ALL     ");
                sBuilder.AppendLine("SELECT     ");
                sBuilder.AppendLine("           CASE  @Group  ");
                sBuilder.AppendLine("                 WHEN 'IT' THEN IT.vItemFullName ");
                sBuilder.AppendLine("                 WHEN 'PG' THEN PG.vPGroupName ");
                sBuilder.AppendLine("                 WHEN 'SG' THEN SG.vSGroupName ");
                sBuilder.AppendLine("                 END AS GROUP1, ");
                sBuilder.AppendLine("           vItemFullName, ");
                sBuilder.AppendLine("           'B' AS vBillType,  ");
                sBuilder.AppendLine("           SUM(BILIT.dMainQtyPU) AS dMainQtyPU,  ");
                sBuilder.AppendLine("           SUM(BILIT.dProductValue) AS dProductValue, ");
                sBuilder.AppendLine("           SUM(BILIT.dDiscountTotal) AS dDiscountTotal,  ");
                sBuilder.AppendLine("           SUM(BILIT.dTaxTotal) AS dTaxTotal,  ");
                sBuilder.AppendLine("           SUM(BILIT.dTaxableValue) AS dTaxableValue, ");
                sBuilder.AppendLine("           SUM(BILIT.dNetTotal) AS dNetTotal ");
                sBuilder.AppendLine(" FROM     " + vSaleBill + "    AS BIL INNER JOIN ");
                sBuilder.AppendLine("                      " + vSaleBillItem + "  AS BILIT ON BIL.iDocNo = BILIT.iDocNo INNER JOIN ");
                sBuilder.AppendLine("                      Items AS IT ON BILIT.iItemCode = IT.iItemCode INNER JOIN ");
                sBuilder.AppendLine("                      SGroup AS SG ON IT.iSGroupCode = SG.iSGroupCode INNER JOIN ");
                sBuilder.AppendLine("                      PGroup AS PG ON IT.iPGroupCode = PG.iPGroupCode INNER JOIN ");
                sBuilder.AppendLine("                      Units AS PU ON IT.iPUnitCode = PU.iUnitCode INNER JOIN ");
                sBuilder.AppendLine("                      Units AS SU ON IT.iSUnitCode = SU.iUnitCode INNER JOIN ");
                // In this method the negative-quantity branch matches SGL through the credit-side
                // column chosen above, the same one the 'A' branch uses.
                sBuilder.AppendLine("                      GLedger AS SGL ON " + vSaleCrLedger + " = SGL.iLedgerID LEFT OUTER JOIN  ");
                sBuilder.AppendLine("                      GLedger AS AGL ON BILIT.iAgentID = AGL.iLedgerID LEFT OUTER JOIN Location AS LOC ");
                sBuilder.AppendLine("                      ON LOC.iLocationID = BILIT.iLocationID ");
                sBuilder.AppendLine("                      WHERE (BILIT.dMainQtyPU < 0)  AND ( BIL.dteDocDate BETWEEN @FROM AND @UPTO )");
                sBuilder.AppendLine(vSaleWhereCondition);
                sBuilder.AppendLine("                      GROUP BY   CASE  @Group  ");
                sBuilder.AppendLine("                                 WHEN 'IT' THEN IT.vItemFullName ");
                sBuilder.AppendLine("                                 WHEN 'PG' THEN PG.vPGroupName ");
                sBuilder.AppendLine("                                 WHEN 'SG' THEN SG.vSGroupName END ");
                sBuilder.AppendLine("                      ,vItemFullName");
                sBuilder.AppendLine(" UNION ALL ");
                sBuilder.AppendLine(" SELECT     ");
                sBuilder.AppendLine("           CASE  @Group  ");
                sBuilder.AppendLine("                 WHEN 'IT' THEN IT.vItemFullName ");
                sBuilder.AppendLine("                 WHEN 'PG' THEN PG.vPGroupName ");
                sBuilder.AppendLine("                 WHEN 'SG' THEN SG.vSGroupName ");
                sBuilder.AppendLine("                 END AS GROUP1, ");
                sBuilder.AppendLine("           vItemFullName, ");
                sBuilder.AppendLine("           'C' AS vBillType,  ");
                // As in the summary query, only the quantity of sale-return lines is negated. For
                // example, return lines of 1 and 4 units give -5 for that item.
                sBuilder.AppendLine("           SUM(BILIT.dMainQtyPU) * -1 AS dMainQtyPU,  ");
                sBuilder.AppendLine("           SUM(BILIT.dProductValue)  AS dProductValue, ");
                sBuilder.AppendLine("           SUM(BILIT.dDiscountTotal) AS dDiscountTotal,  ");
                sBuilder.AppendLine("           SUM(BILIT.dTaxTotal)  AS dTaxTotal,  ");
                sBuilder.AppendLine("           SUM(BILIT.dTaxableValue)  AS dTaxableValue, ");
                sBuilder.AppendLine("           SUM(BILIT.dNetTotal) AS dNetTotal ");
                // The tables stay fixed as the sale-return pair, independent of the main report
                // type chosen earlier.
                sBuilder.AppendLine(" FROM         SaleReturnBill AS BIL INNER JOIN ");
                sBuilder.AppendLine("                      SaleReturnItems AS BILIT ON BIL.iDocNo = BILIT.iDocNo INNER JOIN ");
                sBuilder.AppendLine("                      Items AS IT ON BILIT.iItemCode = IT.iItemCode INNER JOIN ");
                sBuilder.AppendLine("                      SGroup AS SG ON IT.iSGroupCode = SG.iSGroupCode INNER JOIN ");
                sBuilder.AppendLine("                      PGroup AS PG ON IT.iPGroupCode = PG.iPGroupCode INNER JOIN ");
                sBuilder.AppendLine("                      Units AS PU ON IT.iPUnitCode = PU.iUnitCode INNER JOIN ");
                sBuilder.AppendLine("                      Units AS SU ON IT.iSUnitCode = SU.iUnitCode INNER JOIN ");
                // This join uses the debit-side column, so the 'C' rows depend on the return lines
                // carrying a ledger id that exists in GLedger.
                sBuilder.AppendLine("                      GLedger AS SGL ON " + vSaleDrLedger + " = SGL.iLedgerID LEFT OUTER JOIN  ");
                sBuilder.AppendLine("                      GLedger AS AGL ON BILIT.iAgentID = AGL.iLedgerID LEFT OUTER JOIN Location AS LOC ");
                sBuilder.AppendLine("                      ON LOC.iLocationID = BILIT.iLocationID ");
                sBuilder.AppendLine("                      WHERE (BILIT.dMainQtyPU >=0) AND ( BIL.dteDocDate BETWEEN @FROM AND @UPTO ) ");
                sBuilder.AppendLine(vSaleWhereCondition);
                sBuilder.AppendLine("                      GROUP BY   CASE  @Group  ");
                sBuilder.AppendLine("                                 WHEN 'IT' THEN IT.vItemFullName ");
                sBuilder.AppendLine("                                 WHEN 'PG' THEN PG.vPGroupName ");
                sBuilder.AppendLine("                                 WHEN 'SG' THEN SG.vSGroupName END ");
                sBuilder.AppendLine("                      ,vItemFullName");
            }

            sBuilder.AppendLine("  ) AS BAL ");
            // The outer grouping must list every non-aggregated column of the outer SELECT;
            // leaving out vItemFullName here would make SQL Server reject the statement.
            sBuilder.AppendLine(" GROUP  BY  GROUP1,vBillType,vItemFullName ");

            sBuilder.ToString();


            // This starts at "IT" and is replaced only for the Item, SG and PG report types. The
            // CASE expressions read this value to choose the grouping name.
            sqlCmd.Parameters.Add("@Group", SqlDbType.NVarChar).Value = "IT";
            if (eRType == eReportType.Item)
            {
                sqlCmd.Parameters["@Group"].Value = "IT";
            }
            else if (eRType == eReportType.SG)
            {
                sqlCmd.Parameters["@Group"].Value = "SG";

            }
            else if (eRType == eReportType.PG)
            {
                sqlCmd.Parameters["@Group"].Value = "PG";
            }
           
              // This assigns the built text as the command's statement, after which the date
              // parameters are attached.
              sqlCmd.CommandText = sBuilder.ToString();

              // The inclusive BETWEEN in every branch compares against these two values.
              sqlCmd.Parameters.Add("@FROM", SqlDbType.DateTime).Value = from;
              sqlCmd.Parameters.Add("@UPTO", SqlDbType.DateTime).Value = upto;
            
            #endregion

        }
        //Group as Either Item,PG or SG for Minimum Detailed
        private static void GetDeatilsQueryWithItemDetails(eMainReportType eMainReportType , eReportType eRType , DateTime from, DateTime upto, bool includeReturn, SqlCommand sqlCmd, SelectionHoster hoster)
        {

            #region Initialisation

            // This private method builds, from the same inputs, the same statement text as
            // GetMinimumSummaryQueryWithItemDetails apart from whitespace, and loads it and the
            // same three parameters into the command.
            String vSaleBill = "SaleBill";
            String vSaleBillItem = "SaleItems";
            String vSaleWhereCondition = "";
            String vSaleCrLedger = " BILIT.iSaleCRLedgerID ";
            String vSaleDrLedger = " BILIT.iSaleReturnDRLedgerID ";
           

            StringBuilder sBuilder = new StringBuilder();

            // This clears any earlier parameters so the command ends up with only @Group, @FROM
            // and @UPTO.
            sqlCmd.Parameters.Clear();

            #region step 1 initialize

            // The main report type picks the header and line tables and the two ledger columns in
            // the same way as in the other two methods.
            if (eMainReportType == eMainReportType.SR)
            {
                vSaleBill = "SaleBill";
                vSaleBillItem = "SaleItems";

                vSaleCrLedger = " BILIT.iSaleCRLedgerID ";
                vSaleDrLedger = " BILIT.iSaleReturnDRLedgerID ";
               
            }
            else if (eMainReportType == eMainReportType.PS)
            {
                vSaleBill = "PurchaseBill";
                vSaleBillItem = "PurchaseItems";

                vSaleCrLedger = " BILIT.iPurchaseDrLedgerID ";
                vSaleDrLedger = " BILIT.iPurchaseCrLedgerID ";               
            }
            else if (eMainReportType == eMainReportType.PR)
            {
                vSaleBill = "PurchaseReturnBill";
                vSaleBillItem = "PurchaseItems";
               
                vSaleDrLedger = " BILIT.iPurchaseCrLedgerID ";                
            }
            else if (eMainReportType == eMainReportType.TR)
            {

                vSaleBill = "SaleReturnBill";
                vSaleBillItem = "SaleReturnItems";
                vSaleDrLedger = " BILIT.iSaleDrLedgerID ";
              
            }
            #endregion

            #region Item,PG or SG

            // The filter text is built once and appended unchanged to each branch below, so
            // changing it affects the 'A', 'B' and 'C' rows alike.
            if (hoster.GetUserCtrlFromName("itemChk") != null)
            {
                //from item
                vSaleWhereCondition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "itemChk", "IT.iItemCode");

            }
            if (hoster.GetUserCtrlFromName("groupChk") != null)
            {
                //from pgroup
                vSaleWhereCondition = vSaleWhereCondition + " " + UserSelectionSupport.GetSimpleSelectionCondition(hoster, "groupChk", "IT.iPGroupCode");

            }
            if (hoster.GetUserCtrlFromName("categoryChk") != null)
            {
                //from sgroup
                vSaleWhereCondition = vSaleWhereCondition + " " + UserSelectionSupport.GetSimpleSelectionCondition(hoster, "categoryChk", "IT.iSGroupCode");

            }
            #endregion
            #endregion

            #region step 5 sale bill

            /*query for getting bill*/
            sBuilder.AppendLine("SELECT     ");
            sBuilder.AppendLine("    GROUP1, ");
            sBuilder.AppendLine("    vItemFullName, ");
            sBuilder.AppendLine("    SUM(dMainQtyPU) AS dQty,  ");
            // The rate is again total value over total quantity per group, item and bill type,
            // rounded to zero decimals. For example, 1000 over 3 units gives 333.
            sBuilder.AppendLine("    ROUND(SUM(dProductValue) /  SUM(dMainQtyPU),0) AS dRate ,  ");
            sBuilder.AppendLine("    SUM(dProductValue) AS dProductValue, ");
            sBuilder.AppendLine("    SUM(dDiscountTotal) AS dDiscountTotal,  ");
            sBuilder.AppendLine("    SUM(dTaxTotal) AS dTaxTotal ,  ");
            sBuilder.AppendLine("    SUM(dTaxableValue) AS dTaxableValue, ");
            sBuilder.AppendLine("    SUM(dNetTotal) AS  dNetTotal, ");
            sBuilder.AppendLine("    vBillType ");
            sBuilder.AppendLine("    FROM ( ");
            sBuilder.AppendLine(" SELECT ");
            sBuilder.AppendLine("           CASE  @Group  ");
            sBuilder.AppendLine("                 WHEN 'IT' THEN IT.vItemFullName ");
            sBuilder.AppendLine("                 WHEN 'PG' THEN PG.vPGroupName ");
            sBuilder.AppendLine("                 WHEN 'SG' THEN SG.vSGroupName ");
            sBuilder.AppendLine("                 END AS GROUP1, ");
            // The item name sits beside GROUP1 so the outer query can report item rows inside each
            // chosen group.
            sBuilder.AppendLine("           vItemFullName, ");
            sBuilder.AppendLine("           'A' AS vBillType,  ");
            sBuilder.AppendLine("           SUM(BILIT.dMainQtyPU) AS dMainQtyPU,  ");
            sBuilder.AppendLine("           SUM(BILIT.dProductValue) AS dProductValue, ");
            sBuilder.AppendLine("           SUM(BILIT.dDiscountTotal) AS dDiscountTotal,  ");
            sBuilder.AppendLine("           SUM(BILIT.dTaxTotal) AS dTaxTotal,  ");
            sBuilder.AppendLine("           SUM(BILIT.dTaxableValue) AS dTaxableValue, ");
            sBuilder.AppendLine("           SUM(BILIT.dNetTotal) AS dNetTotal ");
            sBuilder.AppendLine(" FROM     " + vSaleBill + "    AS BIL INNER JOIN ");
            sBuilder.AppendLine("                      " + vSaleBillItem + "  AS BILIT ON BIL.iDocNo = BILIT.iDocNo INNER JOIN ");
            sBuilder.AppendLine("                      Items AS IT ON BILIT.iItemCode = IT.iItemCode INNER JOIN ");
            sBuilder.AppendLine("                      SGroup AS SG ON IT.iSGroupCode = SG.iSGroupCode INNER JOIN ");
            sBuilder.AppendLine("                      PGroup AS PG ON IT.iPGroupCode = PG.iPGroupCode INNER JOIN ");
            sBuilder.AppendLine("                      Units AS PU ON IT.iPUnitCode = PU.iUnitCode INNER JOIN ");
            sBuilder.AppendLine("                      Units AS SU ON IT.iSUnitCode = SU.iUnitCode INNER JOIN ");
            sBuilder.AppendLine("                      GLedger AS SGL ON  " + vSaleCrLedger + "= SGL.iLedgerID LEFT OUTER JOIN  ");
            sBuilder.AppendLine("                      GLedger AS AGL ON BILIT.iAgentID = AGL.iLedgerID LEFT OUTER JOIN Location AS LOC ");
            sBuilder.AppendLine("                      ON LOC.iLocationID = BILIT.iLocationID ");
            // Non-negative lines only; negative lines are left to the 'B' branch when returns are
            // included.
            sBuilder.AppendLine("                      WHERE (BILIT.dMainQtyPU >=0) AND ( BIL.dteDocDate BETWEEN @FROM AND @UPTO )  ");
            sBuilder.AppendLine(vSaleWhereCondition);
            sBuilder.AppendLine("                      GROUP BY   CASE  @Group  ");
            sBuilder.AppendLine("                                 WHEN 'IT' THEN IT.vItemFullName ");
            sBuilder.AppendLine("                                 WHEN 'PG' THEN PG.vPGroupName ");
            sBuilder.AppendLine("                                 WHEN 'SG' THEN SG.vSGroupName END ");
            sBuilder.AppendLine("                      ,vItemFullName");

            // Both return branches below are added together or not at all; there is no option to
            // add just one of them.
            if (includeReturn) //PS includes Returns as PR,//sale  SR,
            {
                sBuilder.AppendLine(" UNION ALL     ");
                sBuilder.AppendLine("SELECT     ");
                sBuilder.AppendLine("           CASE  @Group  ");
                sBuilder.AppendLine("                 WHEN 'IT' THEN IT.vItemFullName ");
                sBuilder.AppendLine("                 WHEN 'PG' THEN PG.vPGroupName ");
                sBuilder.AppendLine("                 WHEN 'SG' THEN SG.vSGroupName ");
                sBuilder.AppendLine("                 END AS GROUP1, ");
                sBuilder.AppendLine("           vItemFullName, ");
                sBuilder.AppendLine("           'B' AS vBillType,  ");
                sBuilder.AppendLine("           SUM(BILIT.dMainQtyPU) AS dMainQtyPU,  ");
                sBuilder.AppendLine("           SUM(BILIT.dProductValue) AS dProductValue, ");
                sBuilder.AppendLine("           SUM(BILIT.dDiscountTotal) AS dDiscountTotal,  ");
                sBuilder.AppendLine("           SUM(BILIT.dTaxTotal) AS dTaxTotal,  ");
                sBuilder.AppendLine("           SUM(BILIT.dTaxableValue) AS dTaxableValue, ");
                sBuilder.AppendLine("           SUM(BILIT.dNetTotal) AS dNetTotal ");
                sBuilder.AppendLine(" FROM     " + vSaleBill + "    AS BIL INNER JOIN ");
                sBuilder.AppendLine("                      " + vSaleBillItem + "  AS BILIT ON BIL.iDocNo = BILIT.iDocNo INNER JOIN ");
                sBuilder.AppendLine("                      Items AS IT ON BILIT.iItemCode = IT.iItemCode INNER JOIN ");
                sBuilder.AppendLine("                      SGroup AS SG ON IT.iSGroupCode = SG.iSGroupCode INNER JOIN ");
                sBuilder.AppendLine("                      PGroup AS PG ON IT.iPGroupCode = PG.iPGroupCode INNER JOIN ");
                sBuilder.AppendLine("                      Units AS PU ON IT.iPUnitCode = PU.iUnitCode INNER JOIN ");
                sBuilder.AppendLine("                      Units AS SU ON IT.iSUnitCode = SU.iUnitCode INNER JOIN ");
                sBuilder.AppendLine("                      GLedger AS SGL ON " + vSaleCrLedger + " = SGL.iLedgerID LEFT OUTER JOIN  ");
                sBuilder.AppendLine("                      GLedger AS AGL ON BILIT.iAgentID = AGL.iLedgerID LEFT OUTER JOIN Location AS LOC ");
                sBuilder.AppendLine("                      ON LOC.iLocationID = BILIT.iLocationID ");
                // Negative-quantity lines of the chosen tables form the 'B' rows, summed with
                // their stored signs.
                sBuilder.AppendLine("                      WHERE (BILIT.dMainQtyPU < 0)  AND ( BIL.dteDocDate BETWEEN @FROM AND @UPTO )");
                sBuilder.AppendLine(vSaleWhereCondition);
                sBuilder.AppendLine("                      GROUP BY   CASE  @Group  ");
                sBuilder.AppendLine("                                 WHEN 'IT' THEN IT.vItemFullName ");
                sBuilder.AppendLine("                                 WHEN 'PG' THEN PG.vPGroupName ");
                sBuilder.AppendLine("                                 WHEN 'SG' THEN SG.vSGroupName END ");
                sBuilder.AppendLine("                      ,vItemFullName");

                sBuilder.AppendLine(" UNION ALL ");
                sBuilder.AppendLine(" SELECT     ");
                sBuilder.AppendLine("           CASE  @Group  ");
                sBuilder.AppendLine("                 WHEN 'IT' THEN IT.vItemFullName ");
                sBuilder.AppendLine("                 WHEN 'PG' THEN PG.vPGroupName ");
                sBuilder.AppendLine("                 WHEN 'SG' THEN SG.vSGroupName ");
                sBuilder.AppendLine("                 END AS GROUP1, ");
                sBuilder.AppendLine("           vItemFullName, ");
                sBuilder.AppendLine("           'C' AS vBillType,  ");
                // The quantity sign is flipped here while value, discount, tax and net totals are
                // summed as stored.
                sBuilder.AppendLine("           SUM(BILIT.dMainQtyPU) * -1 AS dMainQtyPU,  ");
                sBuilder.AppendLine("           SUM(BILIT.dProductValue)  AS dProductValue, ");
                sBuilder.AppendLine("           SUM(BILIT.dDiscountTotal) AS dDiscountTotal,  ");
                sBuilder.AppendLine("           SUM(BILIT.dTaxTotal)  AS dTaxTotal,  ");
                sBuilder.AppendLine("           SUM(BILIT.dTaxableValue)  AS dTaxableValue, ");
                sBuilder.AppendLine("           SUM(BILIT.dNetTotal) AS dNetTotal ");
                // The 'C' rows always come from the sale-return tables.
                sBuilder.AppendLine(" FROM         SaleReturnBill AS BIL INNER JOIN ");
                sBuilder.AppendLine("                      SaleReturnItems AS BILIT ON BIL.iDocNo = BILIT.iDocNo INNER JOIN ");
                sBuilder.AppendLine("                      Items AS IT ON BILIT.iItemCode = IT.iItemCode INNER JOIN ");
                sBuilder.AppendLine("                      SGroup AS SG ON IT.iSGroupCode = SG.iSGroupCode INNER JOIN ");
                sBuilder.AppendLine("                      PGroup AS PG ON IT.iPGroupCode = PG.iPGroupCode INNER JOIN ");
                sBuilder.AppendLine("                      Units AS PU ON IT.iPUnitCode = PU.iUnitCode INNER JOIN ");
                sBuilder.AppendLine("                      Units AS SU ON IT.iSUnitCode = SU.iUnitCode INNER JOIN ");
                sBuilder.AppendLine("                      GLedger AS SGL ON " + vSaleDrLedger + " = SGL.iLedgerID LEFT OUTER JOIN  ");
                sBuilder.AppendLine("                      GLedger AS AGL ON BILIT.iAgentID = AGL.iLedgerID LEFT OUTER JOIN Location AS LOC ");
                sBuilder.AppendLine("                      ON LOC.iLocationID = BILIT.iLocationID ");
                sBuilder.AppendLine("                      WHERE (BILIT.dMainQtyPU >=0) AND ( BIL.dteDocDate BETWEEN @FROM AND @UPTO ) ");
                sBuilder.AppendLine(vSaleWhereCondition);
                sBuilder.AppendLine("                      GROUP BY   CASE  @Group  ");
                sBuilder.AppendLine("                                 WHEN 'IT' THEN IT.vItemFullName ");
                sBuilder.AppendLine("                                 WHEN 'PG' THEN PG.vPGroupName ");
                sBuilder.AppendLine("                                 WHEN 'SG' THEN SG.vSGroupName END ");
                sBuilder.AppendLine("                      ,vItemFullName");
            }

            // The alias closes the derived table, and the outer grouping keeps one row per name,
            // bill type and item.
            sBuilder.AppendLine("  ) AS BAL ");
            sBuilder.AppendLine(" GROUP  BY  GROUP1,vBillType,vItemFullName ");

            sBuilder.ToString();


            // Report types other than Item, SG and PG fall back to grouping by item name through
            // this default.
            sqlCmd.Parameters.Add("@Group", SqlDbType.NVarChar).Value = "IT";
            if (eRType == eReportType.Item)
            {
                sqlCmd.Parameters["@Group"].Value = "IT";
            }
            else if (eRType == eReportType.SG)
            {
                sqlCmd.Parameters["@Group"].Value = "SG";

            }
            else if (eRType == eReportType.PG)
            {
                sqlCmd.Parameters["@Group"].Value = "PG";
            }
           
              // This sets the assembled text as the command's statement; the @-names in it must
              // match the parameters on the command.
              sqlCmd.CommandText = sBuilder.ToString();

              // These date parameters complete the set the statement needs; the command is left
              // ready for the caller to execute.
              sqlCmd.Parameters.Add("@FROM", SqlDbType.DateTime).Value = from;
              sqlCmd.Parameters.Add("@UPTO", SqlDbType.DateTime).Value = upto;
            
            #endregion

        }
        #endregion
    }
}
