/*
 * Configures a keyed master over PurchaseTaxMaster or SaleTaxMaster for one of eight layouts.
 * GetKeys picks which of four party and product columns form the key and passes the rest as
 * columns left NULL. The key columns are followed by four value columns: tax type, tax ledger,
 * percent and calculation base.
 */
using System.Collections.Generic;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms
{
    /// <summary>
    /// The purchase or sale tax master: the taxes (type, ledger, percent, base) kept in
    /// PurchaseTaxMaster or SaleTaxMaster for one of eight layouts.
    /// </summary>
    public class TaxMaster : KeyedMasterForm
    {
        public enum Mode { Party_Product, Party, PartyCategory_Product, Party_ProductCategory, PartyCategory, Product, ProductCategory, Overall }

        public enum Operation { Purchase, Sale }

        /// <summary>
        /// The three arrays are parallel by index: 0 party, 1 party category, 2 product, 3 product
        /// category.
        /// </summary>
        private static readonly string[] _sarrKeyColumns = { "iPartyLedgerID", "iPartySGroupID", "iItemCode", "iSGroupCode" };
        private static readonly string[] _sarrKeyCaptions = { "Party", "Party Category", "Product", "Product Category" };
        private static readonly string[] _sarrKeySQL = { PartySQL, PartyCategorySQL, ProductSQL, ProductCategorySQL };

        /// <summary>
        /// For Mode.Party_Product and Operation.Sale, the title is "Sale Tax Master [Party
        /// Product]", the table is SaleTaxMaster, and ledgers come from VW_SaleTaxLedger.
        /// </summary>
        public TaxMaster(Mode mode, Operation operation)
            : base(operation.ToString() + " Tax Master [" + mode.ToString().Replace('_', ' ') + "]", operation.ToString() + "TaxMaster",
                  GetKeys(mode, true), new MasterColumn[]
                  {
                      new MasterColumn("Tax Type", "iTaxTypeID", "SELECT vTaxType AS Name, iTaxTypeID AS ID FROM TaxTypes ORDER BY 1"),
                      new MasterColumn("Tax Ledger", "iTaxLedgerID", "SELECT vLedgerName AS Name, iLedgerID AS ID FROM VW_" + operation.ToString() + "TaxLedger ORDER BY 1"),
                      new MasterColumn("Percent", "dPercent"),
                      new MasterColumn("Based On", "vBasedOn", null, TaxCalculationBases.GetBases(CachedCompanySetting.Default.IsGSTEnabled))
                  },
                  System.Array.ConvertAll(GetKeys(mode, false), k => k.DBColumn), null)
        {
        }

        /// <summary>
        /// The key columns the layout uses (bolUsed) or leaves NULL.
        /// </summary>
        private static MasterColumn[] GetKeys(Mode mode, bool bolUsed)
        {
            int[] iarrUsed;
            switch (mode)
            {
                case Mode.Party_Product: iarrUsed = new[] { 0, 2 }; break;
                case Mode.Party: iarrUsed = new[] { 0 }; break;
                case Mode.PartyCategory_Product: iarrUsed = new[] { 1, 2 }; break;
                case Mode.Party_ProductCategory: iarrUsed = new[] { 0, 3 }; break;
                case Mode.PartyCategory: iarrUsed = new[] { 1 }; break;
                case Mode.Product: iarrUsed = new[] { 2 }; break;
                case Mode.ProductCategory: iarrUsed = new[] { 3 }; break;
                // Overall uses no key, so all four columns go to the NULL list.
                default: iarrUsed = new int[0]; break;
            }
            List<MasterColumn> lstKeys = new List<MasterColumn>();
            for (int i = 0; i < _sarrKeyColumns.Length; i++)
            {
                // Each index lands in exactly one of the two calls. Party_ProductCategory {0,3}
                // gives Party and Product Category as keys, and Party Category and Product as NULL
                // columns, in array order.
                if ((System.Array.IndexOf(iarrUsed, i) >= 0) == bolUsed)
                    lstKeys.Add(new MasterColumn(_sarrKeyCaptions[i], _sarrKeyColumns[i], _sarrKeySQL[i]));
            }
            return lstKeys.ToArray();
        }
    }
}
