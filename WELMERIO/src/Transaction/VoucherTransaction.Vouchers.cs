/*
 * Declares column-index constants for three grids, a three-value mode enum and a parameterless
 * void delegate type, all nested in this form class.
 */
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Report.Crystal.FrontDesk;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace WELMERIO.Forms.Transaction
{
    public partial class CashBookDocument : FormExtended
    {
        #region Structures
        /// <summary>
        /// Column positions for a four-column ledger grid; each value must match that grid's real
        /// column order, or reads land on the wrong cell.
        /// </summary>
        private static class DGVDocLevelLedger
        {
            public static readonly int Ledger = 0;
            public static readonly int Type = 1;
            public static readonly int Balance = 2;
            public static readonly int ID = 3;
        }

        /// <summary>
        /// Column positions for a ledger grid that adds cost center, GSTIN, province and country
        /// columns, which pushes ID to index 7.
        /// </summary>
        private static class DGVLedger
        {
            public static readonly int Ledger = 0;
            public static readonly int Type = 1;
            public static readonly int Balance = 2;
            public static readonly int CostCenter = 3;
            public static readonly int GSTIN = 4;
            public static readonly int ProvinceID = 5;
            public static readonly int CountryID = 6;
            public static readonly int ID = 7;
        }

        /// <summary>
        /// Column positions for a two-column cost-center grid.
        /// </summary>
        private static class DGVCostCenter
        {
            public static readonly int Name = 0;
            public static readonly int ID = 1;
        }

        public enum DocumentMode
        {
            ReceiptOnly,
            PaymentOnly,
            Mixed
        }
        #endregion

        private delegate void SetGridDataCallback();
    }
}
