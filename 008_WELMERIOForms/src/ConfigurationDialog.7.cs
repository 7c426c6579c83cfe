using System;
using System.Drawing;
using System.Windows.Forms;

using WELMERIO.Core.License;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms
{
    public partial class ConfigurationDialog : FormExtended
    {
        #region Enums
        private enum CustomizableDocumentFieldLabel
        {
            Agent,
            Location,
            PartyTag
        }

        private enum CustomizableProductFieldLabel
        {
            Product,
            Alias,
            Code,
            Type,
            Size,
            Note
        }
        #endregion
        #region Local Classes
        private static class ProductShowFieldIndexProvider
        {
            public static Int32 ProductShowAliasField;
            public static Int32 ProductShowCodeField;
            public static Int32 ProductShowTypeField;
            public static Int32 ProductShowSizeField;
            public static Int32 ProductShowBarcodeField;
            public static Int32 ProductShowNoteField;
            public static Int32 ProductShowPurcRateField;
            public static Int32 ProductShowPurcQtyField;
            public static Int32 ProductShowPurcCashDiscField;
            public static Int32 ProductShowSaleRateField;
            public static Int32 ProductShowMRPField;
            public static Int32 ProductShowSaleQtyField;
            public static Int32 ProductShowSaleCashDiscField;
            public static Int32 ProductShowTaxMasterField;
        }

        private static class ProductSkipFieldIndexProvider
        {
            public static Int32 ProductSkipNameField;
            public static Int32 ProductSkipAliasField;
            public static Int32 ProductSkipCodeField;
            public static Int32 ProductSkipGroupField;
            public static Int32 ProductSkipCategoryField;
            public static Int32 ProductSkipTypeField;
            public static Int32 ProductSkipUnit1Field;
            public static Int32 ProductSkipUnit2Field;
            public static Int32 ProductSkipSizeField;
            public static Int32 ProductSkipBarcodeField;
            public static Int32 ProductSkipNoteField;
            public static Int32 ProductSkipPurcRateField;
            public static Int32 ProductSkipPurcUnitField;
            public static Int32 ProductSkipPurcQtyField;
            public static Int32 ProductSkipPurcCashDiscField;
            public static Int32 ProductSkipSaleRateField;
            public static Int32 ProductSkipMRPField;
            public static Int32 ProductSkipSaleUnitField;
            public static Int32 ProductSkipSaleQtyField;
            public static Int32 ProductSkipSaleCashDiscField;
        }
        #endregion
    }
}
