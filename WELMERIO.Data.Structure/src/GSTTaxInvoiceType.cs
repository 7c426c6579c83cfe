/*
 * Holds the two invoice type codes, B2B and B2C, as string constants.
 */
namespace WELMERIO.Data.Structure
{
    public struct GSTTaxInvoiceType
    {        
        public const string B2B = "B2B";
        public const string B2C = "B2C";
    }
}
