using System.Collections.Generic;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms
{
    /// <summary>
    /// The purchase or sale rate master for one product: its rates (start date, amount, rate on
    /// first unit) in PurchaseRateMaster or SaleRateMaster, one row a party, party group, party
    /// category or service place.
    /// </summary>
    public class RateMaster : KeyedMasterForm
    {
        public enum Mode { Product_Party, Product_PartyGroup, Product_PartyCategory, Product_ServicePlace }

        public enum Operation { Purchase, Sale }

        /// <summary>
        /// The columns that tell one rate from another besides the product, with their captions
        /// and lists, in the order of the modes.
        /// </summary>
        internal static readonly string[] RateKeyColumns = { "iPartyLedgerID", "iPartyPGroupID", "iPartySGroupID", "iServicePlaceID" };
        internal static readonly string[] RateKeyCaptions = { "Party", "Party Group", "Party Category", "Service Place" };
        internal static readonly string[] RateKeySQL = { PartySQL, PartyGroupSQL, PartyCategorySQL, ServicePlaceSQL };

        public RateMaster(Mode mode, Operation operation)
            : base(operation.ToString() + " Rate Master [" + mode.ToString().Replace('_', ' ') + "]", operation.ToString() + "RateMaster",
                  new[] { new MasterColumn("Product", "iItemCode", ProductSQL) },
                  GetRateColumns(RateKeyCaptions[(int)mode], RateKeyColumns[(int)mode], RateKeySQL[(int)mode]),
                  GetOtherKeys((int)mode), RateKeyColumns[(int)mode])
        {
        }

        internal static MasterColumn[] GetRateColumns(string sKeyCaption, string sKeyColumn, string sKeySQL)
        {
            return new MasterColumn[]
            {
                new MasterColumn(sKeyCaption, sKeyColumn, sKeySQL),
                new MasterColumn("Start Date", "dteStartDate"),
                new MasterColumn("Rate", "dAmount"),
                new MasterColumn("Rate On First Unit", "bolRateOnFirstUnit")
            };
        }

        /// <summary>
        /// The rate key columns other than the one at iIndex (-1: all), left NULL.
        /// </summary>
        internal static string[] GetOtherKeys(int iIndex)
        {
            List<string> lstOthers = new List<string>(RateKeyColumns);
            if (iIndex >= 0) lstOthers.RemoveAt(iIndex);
            return lstOthers.ToArray();
        }
    }
}
