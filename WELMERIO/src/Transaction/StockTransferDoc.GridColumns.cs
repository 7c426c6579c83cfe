/*
 * Names the eight indexes 0 through 7 for use inside StockTransferDoc, one per field such as
 * product, rate and description.
 */
using System.Windows.Forms;

namespace WELMERIO.Forms.Transaction
{
    public partial class StockTransferDoc : WELMERIO.Core.Util.Forms.FormExtended
    {
        /// <summary>
        /// Private and nested, so only StockTransferDoc code can read these values.
        /// </summary>
        private static class PDC
        {
            public static readonly int SL = 0;
            public static readonly int BarcodeSearch = 1;
            public static readonly int Product = 2;
            public static readonly int QuantityValue = 3;
            public static readonly int Unit = 4;
            public static readonly int Rate = 5;
            public static readonly int ProductValue = 6;
            public static readonly int Description = 7;
        }
    }
}
