/*
 * Column positions for the journal voucher's ledger and cost-center grids, shared across the
 * partial class.
 */
using System;
using System.Windows.Forms;

using Util = WELMERIO.Core.Util;
using DL = WELMERIO.Data.Structure;
using DC = WELMERIO.Core.DocTran;



using WELMERIO.Core.DocTran;
using WELMERIO.Core.Util;

namespace WELMERIO.Forms.Transaction
{
    public partial class JournalVoucher : Core.Util.Forms.FormExtended
    {
        #region DGVLedger_Index

        /// <summary>
        /// Indices run from 0 to 7 in the grid's column order, so reordering or inserting grid
        /// columns means updating every value here.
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
        /// Name is column 0 and the ID is column 1 of the cost-center grid.
        /// </summary>
        private static class DGVCostCenter
        {
            public static readonly int Name = 0;

            public static readonly int ID = 1;
        }

        #endregion
    }
}
