/*
 * Holds the DebitNoteVoucher form's fixed zero-based column positions, 0 through 3, as static
 * readonly ints in a nested class.
 */
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms.Transaction
{
    public partial class DebitNoteVoucher : FormExtended
    {
        private static class DGVLedger
        {
            public static readonly int Ledger = 0;
            public static readonly int Type = 1;
            public static readonly int Balance = 2;
            public static readonly int ID = 3;
        }
    }
}
