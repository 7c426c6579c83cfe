/*
 * Holds fixed zero-based column positions for three column layouts of the job receive form, each
 * in a private nested static class, so the rest of the partial class can refer to a column by name
 * instead of by a bare number.
 */
using System;
using System.Windows.Forms;
using WELMERIO.Core.Util.Forms;
using System.Data;
using WELMERIO.Core;
using WELMERIO.Core.Util;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Core.RUtil;
using System.Reflection.Emit;
using DataTable = System.Data.DataTable;

namespace WELMERIO.Forms.Transaction
{
    public partial class JobReceiveDoc : FormExtended
    {
        /// <summary>
        /// Runs from 0 to 7 in order, so inserting or moving a column means renumbering the fields
        /// after it.
        /// </summary>
        private static class PDC
        {
            public static readonly int SL = 0;
            public static readonly int BarcodeSearch = 1;
            public static readonly int Product = 2;
            public static readonly int Qty = 3;
            public static readonly int Unit = 4;
            public static readonly int Rate = 5;
            public static readonly int Amount = 6;
            public static readonly int Description = 7;
        }

        /// <summary>
        /// Five positions, with ID last at 4.
        /// </summary>
        private static class DGVPARTYLList
        {
            public static readonly int PartyName = 0;
            public static readonly int Ledger = 1;
            public static readonly int Type = 2;
            public static readonly int City = 3;
            public static readonly int ID = 4;
        }

        /// <summary>
        /// ID is at 3 here but at 4 in DGVPARTYLList, so use the class that matches the grid.
        /// </summary>
        private static class DGVLedger
        {
            public static readonly int Ledger = 0;
            public static readonly int Type = 1;
            public static readonly int Balance = 2;
            public static readonly int ID = 3;
        }
    }
}
