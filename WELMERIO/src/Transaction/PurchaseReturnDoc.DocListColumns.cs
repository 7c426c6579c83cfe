/*
 * Names seven integer positions, zero through six, as constants on the purchase return form so
 * other code can use names instead of bare numbers.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using WELMERIO.Core.Util;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Windows.Native;
using WELMERIO.Core.Util.Forms;
using WELMERIO.CReports.Stock;
using WELMERIO.CReports.FinalAccount;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseReturnDoc : FormExtended
    {
        /// <summary>
        /// The values run 0 to 6 without gaps, so inserting one mid-list shifts every later number.
        /// </summary>
        private struct PDocCol
        {
            public const int ShowID = 0;
            public const int DocDate = 1;
            public const int PartyName = 2;
            public const int Amount = 3;
            public const int DocRef = 4;
            public const int RefDate = 5;
            public const int ID = 6;
        }
    }
}
