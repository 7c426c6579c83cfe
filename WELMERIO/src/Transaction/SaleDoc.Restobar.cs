using System;
using System.Data;
using System.Data.SqlClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc
    {
        /// <summary>
        /// A bill made from restobar orders (KOT rows linked by iSaleDocID) is not edited here,
        /// since its lines belong to those orders. Returns false, after a warning, for such a bill.
        /// </summary>
        private bool RestobarSaleDocEditCheck(Int64 lDocNo)
        {
            if (!CachedCompanySetting.Default.IsRestobarModuleEnabled)
            {
                return true;
            }

            using (DBH dbh = new DBH(true))
            using (SqlCommand cmd = new SqlCommand("SELECT iKOTID FROM KOT WHERE (iSaleDocID = @iDocID)"))
            {
                cmd.Parameters.Add("@iDocID", SqlDbType.BigInt).Value = lDocNo;
                if (dbh.IsTupleExist(cmd))
                {
                    Msg.ShowWarning("This bill was made from restobar orders and cannot be edited here");
                    return false;
                }
            }
            return true;
        }
    }
}
