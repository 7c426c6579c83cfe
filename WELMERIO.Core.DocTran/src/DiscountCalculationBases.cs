/*
 * Holds four discount base names in a static read-only array and hands out that same array
 * instance through a property.
 */
namespace WELMERIO.Core.DocTran
{
    public static class DiscountCalculationBases
    {
        static readonly string[] _sArrDiscountBases = new string[] { "Product Value", "Discounted Value", "Last Discount", "Per Qty Discount" };

        public static string[] GetBases { get { return _sArrDiscountBases; } }
    }
}
