/*
 * Turns the user's choices in ExCheckBox selection controls into SQL fragments for report queries.
 * Each method looks up a control on the SelectionHoster by name and, when the box counts as "all",
 * returns an empty string so that no filter is added. Otherwise it joins the first column of every
 * row in the control's selection table into an IN list. Numeric lists are seeded with 0 and string
 * lists with '<', so the list is never empty. Most fragments begin with " AND " so they can be
 * appended to an existing WHERE clause.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace WELMERIO.Report.ReportCtrls.Classes
{
    public static class UserSelectionSupport
    {
        #region persistant support interface methods

        /// <summary>
        /// Builds a ledger filter in which sPreFix is placed directly before iLedgerID and
        /// iLedgerTypeID. For example, prefix 'L.', an unchecked party box and rows 5 and 9 give "
        /// AND L.iLedgerID IN (0,5,9)".
        /// </summary>
        public static string GetPartyCondition(SelectionHoster hoster, string uCtrlName,string uCtrlCashBankParty, string sPreFix)
        {
            ExCheckBox party = (ExCheckBox)hoster.GetUserCtrlFromName(uCtrlName);
            ExCheckBox excludeCashBankLgrType = (ExCheckBox)hoster.GetUserCtrlFromName(uCtrlCashBankParty);
            
            string sValue = "";

            if (party.SelectedValue == "Checked")
            {
                sValue = "";
            }
            else
            {
                sValue = "0";
                if (party.SelectionGui != null)
                {
                    foreach (DataRow drow in party.SelectionGui.SelectionTable.Rows)
                    {
                        sValue += "," + drow[0];
                    }
                }

                sValue = " AND " + sPreFix + "iLedgerID IN (" + sValue + ")";

            }

            // The cash/bank control may be null. When it is 'UnChecked', ledgers whose type name
            // is Cash or Bank are excluded, and this exclusion is appended even when the party
            // filter is empty.
            if (excludeCashBankLgrType != null && excludeCashBankLgrType.SelectedValue == "UnChecked")
            {
                sValue = sValue + " AND  " + sPreFix + "iLedgerTypeID NOT IN (Select iLedgerTypeID FROM LedgerType WHERE vTypeName IN (N'Cash',N'Bank') ) ";
            }    

            return sValue;

        }

        public static string GetSimpleStringSelectionCondition(SelectionHoster hoster, string uCtrlName, string sPreFix)
        {
            ExCheckBox party = (ExCheckBox)hoster.GetUserCtrlFromName( uCtrlName);

            string sValue = "";

            // Filtering is skipped only when the box is 'Checked' and has no explicit selection; a
            // 'Checked' box that has selected values still filters.
            if (!party.IsValueSelected && party.SelectedValue== "Checked")
            {
                sValue = "";
            }
            else
            {
                // The '<' seed keeps the IN list valid when nothing is selected, and replaceQuotes
                // doubles single quotes. For example, rows O'Neil and Ray give IN
                // ('<','O''Neil','Ray').
                sValue = "'<'";
                if (party.SelectionGui != null)
                {
                    foreach (DataRow drow in party.SelectionGui.SelectionTable.Rows)
                    {
                        sValue += ",'" + replaceQuotes(drow[0].ToString()) + "'";
                    }
                }

                // Here sPreFix is the whole column expression, not just a prefix.
                sValue = " AND " + sPreFix + " IN (" + sValue + ")";
            }

            return sValue;
        }

        public static string GetSimpleSelectionCondition(SelectionHoster hoster, string uCtrlName, string sPreFix)
        {
            ExCheckBox party = (ExCheckBox)hoster.GetUserCtrlFromName(uCtrlName);

            string sValue = "";

            if (!party.IsValueSelected && party.SelectedValue == "Checked")
            {
                sValue = "";
            }
            else
            {
                // The leading 0 keeps IN valid when nothing is selected. Row values are inserted
                // unquoted, so they must be numeric ids.
                sValue = "0";
                if (party.SelectionGui != null)
                {
                    foreach (DataRow drow in party.SelectionGui.SelectionTable.Rows)
                    {
                        sValue += "," + drow[0];
                    }
                }

                sValue = " AND " + sPreFix + " IN (" + sValue + ")";
            }

            return sValue;
        }

        /// <summary>
        /// Returns the first non-zero id in the selection, or "0" when the box is 'Checked' or
        /// nothing is selected. For example, "0,7,3" splits into [0,7,3] and returns "7".
        /// </summary>
        public static string GetSimpleSelectionConditionFirstId(SelectionHoster hoster, string uCtrlName)
        {
            string sValue = GetSimpleSelectionConditionOnlyIds(hoster, uCtrlName);
            if (sValue == string.Empty)
                return "0";

            string[] ArrVal = sValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            if (ArrVal.Count() > 1)
            {   
                foreach (string sId in ArrVal)
                {
                    if (sId != "0")
                    {
                        return sId;
                    }
                }
                // Reached only when every id in the list is 0, for example a selected row whose
                // value is itself 0.
                return ArrVal[0];
            }
            else
            {
                return "0";
            }

        }

        /// <summary>
        /// Works like GetSimpleSelectionCondition, but a row with value -1 also lets NULLs through.
        /// For example, rows -1 and 4 give " AND ( col  IS NULL OR col IN (0,-1,4) ) ". Only the
        /// 'Checked' state skips the filter.
        /// </summary>
        public static string GetSimpleSelectionConditionFirstIdIsNull(SelectionHoster hoster, string uCtrlName, string sPreFix)
        {
            ExCheckBox party = (ExCheckBox)hoster.GetUserCtrlFromName( uCtrlName);

            string sValue = "";

            if (party.SelectedValue == "Checked")
            {
                sValue = "";
            }
            else
            {
                sValue = "0";
                bool isNullSelected = false ;
                if (party.SelectionGui != null)
                {
                    foreach (DataRow drow in party.SelectionGui.SelectionTable.Rows)
                    {
                        if (drow[0].ToString() == "-1")
                        {
                            isNullSelected = true;
                        }
                        sValue += "," + drow[0];
                    }
                }

                if (isNullSelected)
                {
                    sValue = " AND ( " + sPreFix + "  IS NULL OR " + sPreFix + " IN (" + sValue + ") ) ";
                }
                else if (sValue.Length > 0 && isNullSelected == false)
                {
                    sValue = " AND " + sPreFix + " IN (" + sValue + ")";
                }
                else  // sValue.Length <=0
                {
                    sValue = " AND " + sPreFix + " IN (" + sValue + ")";
                }

            }
            return sValue;
        }

        /// <summary>
        /// String form of the NULL-aware filter. A row equal to "-1", or to "admin" ignoring case
        /// and surrounding spaces, also lets NULL values of the column through.
        /// </summary>
        public static string GetSimpleStringSelectionConditionFirstIdIsNullUser(SelectionHoster hoster, string uCtrlName, string sPreFix)
        {
            ExCheckBox party = (ExCheckBox)hoster.GetUserCtrlFromName(uCtrlName);

            string sValue = "";

            if (party.SelectedValue == "Checked")
            {
                sValue = "";
            }
            else
            {
                sValue = "'<'";
                bool isNullSelected = false;
                if (party.SelectionGui != null)
                {
                    foreach (DataRow drow in party.SelectionGui.SelectionTable.Rows)
                    {
                        if (drow[0].ToString().ToLower().Trim() == "admin" || drow[0].ToString() == "-1")
                        {
                            isNullSelected = true;
                        }
                        sValue += ",'" + replaceQuotes(drow[0].ToString()) + "'";
                    }
                }

                if (isNullSelected)
                {
                    sValue = " AND ( " + sPreFix + "  IS NULL OR " + sPreFix + " IN (" + sValue + ") ) ";
                }
                else if (sValue.Length > 0 && isNullSelected == false)
                {
                    sValue = " AND " + sPreFix + " IN (" + sValue + ")";
                }
                else  // sValue.Length <=0
                {
                    sValue = " AND " + sPreFix + " IN (" + sValue + ")";
                }

            }
            return sValue;
        }

        /// <summary>
        /// Returns the bare id list, such as "0,5,9", with no AND and no column. It returns an
        /// empty string when the box is 'Checked' or when the selection adds nothing to the seed.
        /// </summary>
        public static string GetSimpleSelectionConditionOnlyIds(SelectionHoster hoster, string uCtrlName)
        {
            ExCheckBox party = (ExCheckBox)hoster.GetUserCtrlFromName( uCtrlName);

            string sValue = "";

            if (party.SelectedValue == "Checked")
            {
                sValue = "";
            }
            else
            {
                sValue = "0";
                if (party.SelectionGui != null)
                {
                    foreach (DataRow drow in party.SelectionGui.SelectionTable.Rows)
                    {
                        sValue += "," + drow[0];
                    }
                }
                // A length of 1 means only the seed "0" is present.
                if (sValue.Length == 1)
                {
                    return sValue ="";
                }
            }

            return sValue;
        }

        #endregion

        /// <summary>
        /// Doubles single quotes so the value can sit inside a SQL string literal.
        /// </summary>
        private static string replaceQuotes(string value)
        {
            return value.Replace("'", "''");
        }
    }//end of class
}
