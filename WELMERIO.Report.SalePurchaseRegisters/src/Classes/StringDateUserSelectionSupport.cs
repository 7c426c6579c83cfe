/*
 * Builds SQL filter fragments for a sale and purchase register query from the report's selection
 * controls. Each method looks up a named ExCheckBox on the SelectionHoster. If its SelectedValue
 * is "Checked", the method adds no filter. Otherwise it turns the first column of the control's
 * selection table into an IN list and returns it with a leading " AND ", ready to be appended to a
 * WHERE clause. The fragments use the aliases IT, GL and AGL, so the caller's query must define
 * those aliases.
 */
using System;
using System.Data;
using System.Windows.Forms;

using WELMERIO.Report.ReportCtrls;


namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    internal static class StringDateUserSelectionSupport
    {
        public static string GetProductCategoryCondition(SelectionHoster hoster)
        {
            ExCheckBox productCategoryChk = (ExCheckBox)hoster.GetUserCtrlFromName("productCategoryChk");

            // An exact match on "Checked" returns an empty string, so the caller's query stays
            // unfiltered on this column; any other value falls through to the IN list.
            if (productCategoryChk.SelectedValue == "Checked")
            {
                return "";
            }


            // The list is seeded with 0 so the IN clause is never empty. With no rows it yields
            // "IN (0)", and rows 5 and 7 yield "IN (0,5,7)".
            string codes = "0";

            foreach (DataRow row in productCategoryChk.SelectionGui.SelectionTable.Rows)
            {
                // Each value is concatenated as text straight into the SQL, so the selection
                // table's first column must hold numeric codes.
                codes += "," + row[0];
            }

            codes = " AND  IT.iSGroupCode IN (" + codes + ")";

            return codes;
        }

        public static string GetPartyGroupCondition(SelectionHoster hoster)
        {
            ExCheckBox partyGroupChk = (ExCheckBox)hoster.GetUserCtrlFromName("partyGroupChk");

            if (partyGroupChk.SelectedValue == "Checked")
            {
                return "";
            }

            string codes = "0";

            foreach (DataRow row in partyGroupChk.SelectionGui.SelectionTable.Rows)
            {
                codes += "," + row[0];
            }


            // The test runs on the joined text, so a selected entry of -1 adds an IS NULL
            // alternative that also keeps rows with no party group. For example, rows -1 and 4
            // give "(GL.iPartyPGroupID IS NULL OR GL.iPartyPGroupID IN (0,-1,4))".
            if (codes.Contains("-1"))
            {
                codes = " AND  (GL.iPartyPGroupID IS NULL OR GL.iPartyPGroupID IN (" + codes + ") ) ";
            }
            else
            {
                codes = " AND  GL.iPartyPGroupID IN (" + codes + ")";

            }

            return codes;
        }

        public static string GetPartyCategoryCondition(SelectionHoster hoster)
        {
            ExCheckBox partyCategoryChk = (ExCheckBox)hoster.GetUserCtrlFromName("partyCategoryChk");

            if (partyCategoryChk.SelectedValue == "Checked")
            {
                return "";
            }

            string codes = "0";

            foreach (DataRow row in partyCategoryChk.SelectionGui.SelectionTable.Rows)
            {
                codes += "," + row[0];
            }

            // Same -1 rule as the party group filter, applied to the party category column.
            if (codes.Contains("-1"))
            {
                codes = " AND  (GL.iPartySGroupID IS NULL OR GL.iPartySGroupID IN (" + codes + ") ) ";
            }
            else
            {
                codes = " AND  GL.iPartySGroupID IN (" + codes + ")";

            }


            return codes;
        }

        public static string GetProductGroupCondition(SelectionHoster hoster)
        {
            ExCheckBox productGroupChk = (ExCheckBox)hoster.GetUserCtrlFromName("productGroupChk");

            if (productGroupChk.SelectedValue == "Checked")
            {
                return "";
            }

            string codes = "0";

            foreach (DataRow row in productGroupChk.SelectionGui.SelectionTable.Rows)
            {
                codes += "," + row[0];
            }

            codes = " AND  IT.iPGroupCode IN (" + codes + ")";

            return codes;
        }

        public static string GetPartyCondition(SelectionHoster hoster)
        {

            ExCheckBox partyChk = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");

            ExCheckBox incCashBankPartyChk = (ExCheckBox)hoster.GetUserCtrlFromName("incCashBankPartyChk");

            string codes = "";




            // The party list and the cash/bank exclusion below are built independently. When
            // partyChk is "Checked", the result can be just the exclusion clause.
            if (partyChk.SelectedValue == "Checked")
            {
                codes = "";
            }
            else
            {
                codes = "0";

                foreach (DataRow row in partyChk.SelectionGui.SelectionTable.Rows)
                {
                    codes += "," + row[0];
                }

                codes = " AND GL.iLedgerID IN (" + codes + ")";
            }



            // Only the exact value "UnChecked" appends the subquery that drops ledgers whose type
            // is named Cash or Bank; any other value leaves those ledgers in.
            if (incCashBankPartyChk.SelectedValue == "UnChecked")
            {
                codes = codes + " AND  GL.iLedgerTypeID NOT IN (Select iLedgerTypeID FROM LedgerType WHERE vTypeName IN (N'Cash',N'Bank') ) ";
            }

            return codes;

        }

        public static string GetAgentCondition(SelectionHoster hoster)
        {
            ExCheckBox agentChk = (ExCheckBox)hoster.GetUserCtrlFromName("agentChk");

            if (agentChk.SelectedValue == "Checked")
            {
                return "";
            }


            string codes = "0";

            foreach (DataRow row in agentChk.SelectionGui.SelectionTable.Rows)
            {
                codes += "," + row[0];
            }

            // A selected -1 lets rows with no agent ledger (AGL.iLedgerID IS NULL) pass alongside
            // the listed agents.
            if (codes.Contains("-1"))
            {
                codes = " AND ( AGL.iLedgerID IS NULL OR  AGL.iLedgerID IN (" + codes + ") ) ";
            }
            else
            {
                codes = " AND AGL.iLedgerID IN (" + codes + ")";
            }

            return codes;
        }

        public static string GetProductCondition(SelectionHoster hoster)
        {
            ExCheckBox productChk = (ExCheckBox)hoster.GetUserCtrlFromName("productChk");

            if (productChk.SelectedValue == "Checked")
            {
                return "";
            }


            string codes = "0";

            foreach (DataRow row in productChk.SelectionGui.SelectionTable.Rows)
            {
                codes += "," + row[0];
            }

            // Unlike the party and agent filters, the product filters have no -1 or NULL branch,
            // so only the listed item codes match.
            codes = " AND IT.iItemCode IN (" + codes + ")";

            return codes;
        }
       
    }
}
