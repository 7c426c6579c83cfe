/*
 * Defines fixed zero-based column positions, 0 through 7, each named for one column of a grid on
 * this form.
 */
using System.Windows.Forms;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms
{
    public partial class ProductionConsumptionDoc : FormExtended
    { 
        /// <summary>
        /// These are static readonly fields rather than const, so callers read the values at run
        /// time instead of having them copied in at compile time.
        /// </summary>
        private static class PDC
        {
            public static readonly int SL = 0;
            public static readonly int BarcodeSearch = 1;
            public static readonly int Product = 2;
            public static readonly int QuantityValue = 3;
            public static readonly int Unit = 4;
            public static readonly int Rate = 5;
            public static readonly int Amount = 6;
            public static readonly int Description = 7;
        }
    }
}
