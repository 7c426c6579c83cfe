/*
 * Groups four discount base names as string constants; PRODUCT_VALUE has the same text as
 * TaxBases.PRODUCT_VALUE.
 */
namespace WELMERIO.Data.Structure
{
    public struct DiscountBases
    {
        public const string PRODUCT_VALUE = "Product Value";
        public const string DISCOUNTED_VALUE = "Discounted Value";
        public const string LAST_DISCOUNT = "Last Discount";
        public const string PER_QTY_DISCOUNT = "Per Qty Discount";
    }
}
