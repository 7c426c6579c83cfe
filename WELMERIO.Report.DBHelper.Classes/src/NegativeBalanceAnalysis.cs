/*
 * Holds one row of a negative-balance analysis: row and document identifiers, two text columns, a
 * date kept both as DateTime and as text, and opening, negative, positive and running balance
 * amounts as doubles.
 */
using System;

namespace WELMERIO.Report.DBHelper.Classes
{
    public class NegativeBalanceAnalysis
    {
        public int RowNumber { get; set; }
        public int DocID { get; set; }
        public int ShowID { get; set; }
        public int ColumnID { get; set; }
        public string Column1Text { get; set; }
        public string Column2Text { get; set; }
        public string Group1 { get; set; }
        public DateTime Date { get; set; }
        public string TextTranDate { get; set; }
        public string NextPositiveDate { get; set; }
        public double Opening { get; set; }
        public double NegTran { get; set; }
        public double PosTran { get; set; }
        public double TranBalance { get; set; }
        public double Balance { get; set; }
        public string LedgerType { get; set; }
        public string DocType { get; set; }

        /// <summary>
        /// Only LedgerType and Group1 start as empty strings; the other string properties stay null
        /// until set.
        /// </summary>
        public NegativeBalanceAnalysis()
        {
            LedgerType = "";
            Group1 = "";
        }
    }
}
