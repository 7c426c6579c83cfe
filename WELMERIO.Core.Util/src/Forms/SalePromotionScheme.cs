using System.Collections.Generic;

namespace WELMERIO.Core.Util.Forms
{
    /// <summary>
    /// The sale promotion scheme master: "buy so many, get so many free" rules in SalePromotionScheme
    /// for a product, a product group and category, a product group or a product category (the
    /// order the POS bill looks them up in).
    /// </summary>
    public class SalePromotionScheme : KeyedMasterForm
    {
        public enum Mode { Product, ProductGroupCategory, ProductGroup, ProductCategory }

        private static readonly string[] _sarrKeys = { "iItemCode", "iPGroupCode", "iSGroupCode" };

        public SalePromotionScheme(Mode mode)
            : base("Sale Promotion Scheme [" + mode.ToString() + "]", "SalePromotionScheme", GetKeys(mode, true),
                  new MasterColumn[] { new MasterColumn("Buy Qty", "iQtyPUBuy"), new MasterColumn("Free Qty", "iQtyPUFree") },
                  System.Array.ConvertAll(GetKeys(mode, false), k => k.DBColumn), null)
        {
        }

        /// <summary>
        /// The key columns the mode uses (bolUsed) or leaves NULL.
        /// </summary>
        private static MasterColumn[] GetKeys(Mode mode, bool bolUsed)
        {
            string[] sarrUsed;
            switch (mode)
            {
                case Mode.Product: sarrUsed = new[] { "iItemCode" }; break;
                case Mode.ProductGroupCategory: sarrUsed = new[] { "iPGroupCode", "iSGroupCode" }; break;
                case Mode.ProductGroup: sarrUsed = new[] { "iPGroupCode" }; break;
                default: sarrUsed = new[] { "iSGroupCode" }; break;
            }
            List<MasterColumn> lstKeys = new List<MasterColumn>();
            foreach (string sKey in _sarrKeys)
            {
                if ((System.Array.IndexOf(sarrUsed, sKey) >= 0) == bolUsed)
                {
                    lstKeys.Add(sKey == "iItemCode" ? new MasterColumn("Product", sKey, ProductSQL)
                        : sKey == "iPGroupCode" ? new MasterColumn("Product Group", sKey, ProductGroupSQL)
                        : new MasterColumn("Product Category", sKey, ProductCategorySQL));
                }
            }
            return lstKeys.ToArray();
        }
    }
}
