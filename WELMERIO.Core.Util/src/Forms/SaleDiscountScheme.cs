/*
 * Sets up KeyedMasterForm for the SaleDiscountScheme table. Each Mode picks which of five key
 * columns are chosen at the top; the other key columns must stay NULL in that mode's rows. The
 * grid holds date, quantity and rate ranges, percent, amount, a Based On text list and the
 * discount ledger. No row key is passed, so a grid row is saved as soon as any of its cells holds
 * a value.
 */
using System.Collections.Generic;
using WELMERIO.Core.DocTran;

namespace WELMERIO.Core.Util.Forms
{
    /// <summary>
    /// The sale discount scheme master: discount rules in SaleDiscountScheme by date, quantity and
    /// rate range, for one of eleven layouts (the tiers DocDBOperation.InitSaleDiscountScheme reads).
    /// </summary>
    public class SaleDiscountScheme : KeyedMasterForm
    {
        /// <summary>
        /// Overall uses no key: its rows have all five key columns NULL, and with no combos the
        /// grid is always enabled.
        /// </summary>
        public enum Mode { Party_Product, Party, PartyCategory_Product, Party_ProductGroup, Party_ProductCategory, PartyCategory, Product, ProductGroupCategory, ProductGroup, ProductCategory, Overall }

        /// <summary>
        /// The five key columns with their lookups; GetKeys walks these keys to split a mode's keys
        /// into chosen and NULL ones.
        /// </summary>
        private static readonly Dictionary<string, string> _dicKeySQL = new Dictionary<string, string>()
        {
            { "iPartyLedgerID", PartySQL }, { "iPartySGroupID", PartyCategorySQL }, { "iItemCode", ProductSQL },
            { "iPGroupCode", ProductGroupSQL }, { "iSGroupCode", ProductCategorySQL }
        };
        private static readonly Dictionary<string, string> _dicKeyCaption = new Dictionary<string, string>()
        {
            { "iPartyLedgerID", "Party" }, { "iPartySGroupID", "Party Category" }, { "iItemCode", "Product" },
            { "iPGroupCode", "Product Group" }, { "iSGroupCode", "Product Category" }
        };

        /// <summary>
        /// GetKeys runs twice: the used keys become the top combos and the rest become the NULL
        /// columns. For Party the top shows Party, while iPartySGroupID, iItemCode, iPGroupCode and
        /// iSGroupCode must be NULL.
        /// </summary>
        public SaleDiscountScheme(Mode mode)
            : base("Sale Discount Scheme [" + mode.ToString().Replace('_', ' ') + "]", "SaleDiscountScheme",
                  GetKeys(mode, true), new MasterColumn[]
                  {
                      new MasterColumn("Start Date", "dteStartDate"), new MasterColumn("End Date", "dteEndDate"),
                      new MasterColumn("Qty From", "dQtyPUStart"), new MasterColumn("Qty To", "dQtyPUEnd"),
                      new MasterColumn("Rate From", "dRatePUStart"), new MasterColumn("Rate To", "dRatePUEnd"),
                      new MasterColumn("Percent", "dPercent"), new MasterColumn("Amount", "dAmount"),
                      new MasterColumn("Based On", "vBasedOn", null, DiscountCalculationBases.GetBases),
                      new MasterColumn("Discount Ledger", "iDiscountLedgerID", "SELECT vLedgerName AS Name, iLedgerID AS ID FROM VW_DiscountAllowedLedger ORDER BY 1")
                  },
                  System.Array.ConvertAll(GetKeys(mode, false), k => k.DBColumn), null)
        {
        }

        /// <summary>
        /// The key columns the layout uses (bolUsed) or leaves NULL.
        /// </summary>
        private static MasterColumn[] GetKeys(Mode mode, bool bolUsed)
        {
            string[] sarrUsed;
            switch (mode)
            {
                case Mode.Party_Product: sarrUsed = new[] { "iPartyLedgerID", "iItemCode" }; break;
                case Mode.Party: sarrUsed = new[] { "iPartyLedgerID" }; break;
                case Mode.PartyCategory_Product: sarrUsed = new[] { "iPartySGroupID", "iItemCode" }; break;
                case Mode.Party_ProductGroup: sarrUsed = new[] { "iPartyLedgerID", "iPGroupCode" }; break;
                case Mode.Party_ProductCategory: sarrUsed = new[] { "iPartyLedgerID", "iSGroupCode" }; break;
                case Mode.PartyCategory: sarrUsed = new[] { "iPartySGroupID" }; break;
                case Mode.Product: sarrUsed = new[] { "iItemCode" }; break;
                case Mode.ProductGroupCategory: sarrUsed = new[] { "iPGroupCode", "iSGroupCode" }; break;
                case Mode.ProductGroup: sarrUsed = new[] { "iPGroupCode" }; break;
                case Mode.ProductCategory: sarrUsed = new[] { "iSGroupCode" }; break;
                // Overall, and any other value, falls through to no used keys.
                default: sarrUsed = new string[0]; break;
            }
            List<MasterColumn> lstKeys = new List<MasterColumn>();
            foreach (string sKey in _dicKeySQL.Keys)
            {
                // A key is listed when whether it is used matches bolUsed, so the two calls split
                // the five keys with no overlap and no gap.
                if ((System.Array.IndexOf(sarrUsed, sKey) >= 0) == bolUsed)
                    lstKeys.Add(new MasterColumn(_dicKeyCaption[sKey], sKey, _dicKeySQL[sKey]));
            }
            return lstKeys.ToArray();
        }
    }
}
