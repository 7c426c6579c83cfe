using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms
{
    /// <summary>
    /// The purchase or sale rate master for one party, party group, party category or service place
    /// (or for all, Product mode): one row a product, in PurchaseRateMaster or SaleRateMaster.
    /// </summary>
    public class RateMasterMultipleProductwise : KeyedMasterForm
    {
        public enum Mode { Party_Product, PartyGroup_Product, PartyCategory_Product, ServicePlace_Product, Product }

        public RateMasterMultipleProductwise(Mode mode, RateMaster.Operation operation)
            : base(operation.ToString() + " Rate Master [" + mode.ToString().Replace('_', ' ') + "]", operation.ToString() + "RateMaster",
                  mode == Mode.Product ? new MasterColumn[0]
                      : new[] { new MasterColumn(RateMaster.RateKeyCaptions[(int)mode], RateMaster.RateKeyColumns[(int)mode], RateMaster.RateKeySQL[(int)mode]) },
                  RateMaster.GetRateColumns("Product", "iItemCode", ProductSQL),
                  RateMaster.GetOtherKeys(mode == Mode.Product ? -1 : (int)mode), "iItemCode")
        {
        }
    }
}
