/*
 * Lists six tax base names and two cess names as string constants; PRODUCT_VALUE shares its text
 * with DiscountBases.PRODUCT_VALUE, so comparing a stored base string cannot tell the two apart.
 */
namespace WELMERIO.Data.Structure
{
    public struct TaxBases
    {        
        public const string TAXABLE_VALUE = "Taxable Value";
        public const string PRODUCT_VALUE = "Product Value";
        public const string MRP_VALUE = "MRP Value";
        public const string TAXED_VALUE = "Taxed Value";
        public const string LAST_TAX = "Last Tax";
        public const string MRP_WHOLE_QTY = "MRP Whole Qty";
        
        public const string CESS = "Cess";
        public const string CESS_TAXABLE = "Cess Taxable";
    }
}
