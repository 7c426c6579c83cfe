/*
 * Helpers that read an ExCheckBox selection into typed values and show standard message boxes. The
 * readers treat a null control, a 'Checked' box or a box with no explicit selection as "no filter"
 * and return -1 or null. Otherwise they read the first column of the control's selection table.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WELMERIO.Report.ReportCtrls.Classes
{
    public class UtlityFunctions
    {
        /// <summary>
        /// Reads only the first selected row. A value that does not parse as an int gives 0,
        /// because TryParse overwrites custId.
        /// </summary>
        public static int exCheckBoxOnlyOneSelection(ExCheckBox exCheck)
        {
            if (exCheck == null || exCheck.SelectedValue == "Checked" || !exCheck.IsValueSelected)
            {
                return -1;
            }

            int custId = -1;
            int.TryParse(exCheck.SelectionGui.SelectionTable.Rows[0][0].ToString(), out custId);

            return custId;
        }

        public static int[] exCheckBoxParametters(ExCheckBox exCheck)
        {
            List<int> intList = new List<int>();

            if (exCheck == null || exCheck.SelectedValue == "Checked" || !exCheck.IsValueSelected)
            {
                return null;
            }

            foreach (DataRow drow in exCheck.SelectionGui.SelectionTable.Rows)
            {
                // Convert.ToInt32 throws if a row value is not numeric.
                intList.Add(Convert.ToInt32(drow[0]));
            }

            return intList.ToArray();
        }

        public static string[] exCheckBoxStringParametters(ExCheckBox exCheck)
        {
            List<string> StringList = new List<string>();

            if (exCheck == null || exCheck.SelectedValue == "Checked" || !exCheck.IsValueSelected)
            {
                return null;
            }

            foreach (DataRow drow in exCheck.SelectionGui.SelectionTable.Rows)
            {
                // Each value comes back already quoted, with inner quotes doubled, ready to drop
                // into a SQL IN list.
                StringList.Add("'" + drow[0].ToString().Replace("'", "''") + "'");
            }

            return StringList.ToArray();
        }

        public static void ShowInformationMessage(string msg)
        {
            MessageBox.Show( msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        public static void ShowErrorMessage(string msg)
        {
            MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }//end of class
}
