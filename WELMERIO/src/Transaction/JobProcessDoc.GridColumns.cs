/*
 * Holds two fixed sets of grid column positions, so other members of this form can refer to cells
 * by name instead of by bare numbers.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util;
using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;
using WELMERIO.Data.Structure;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Shared.Assets;

namespace WELMERIO.Forms.Transaction
{
    public partial class JobProcessDoc : FormExtended
    {
        /// <summary>
        /// Six consecutive positions from 0 to 5; BarcodeSearch takes index 1, so Product, Qty,
        /// Unit and Description each sit one place further right than in OPC.
        /// </summary>
        private static class PDC
        {
            public static readonly int SL = 0;
            public static readonly int BarcodeSearch = 1;
            public static readonly int Product = 2;
            public static readonly int Qty = 3;
            public static readonly int Unit = 4;
            public static readonly int Description = 5;
        }
        /// <summary>
        /// Keeps PDC's order without the barcode column and adds Select last, at index 5.
        /// </summary>
        private static class OPC
        {
            public static readonly int SL = 0;
            public static readonly int Product = 1;
            public static readonly int Qty = 2;
            public static readonly int Unit = 3;
            public static readonly int Description = 4;
            public static readonly int Select = 5;
        }
    }
}
