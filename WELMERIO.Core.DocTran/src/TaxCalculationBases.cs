/*
 * Supplies a list of tax base names: four GST bases when the flag is true, otherwise six VAT
 * bases. Each call returns the shared static array itself.
 */
namespace WELMERIO.Core.DocTran
{
    public static class TaxCalculationBases
    {
        static readonly string[] _sArrVATTaxBases = new string[] { "Taxable Value", "Product Value", "MRP Value", "Taxed Value", "Last Tax", "MRP Whole Qty" };
        static readonly string[] _sArrGSTTaxBases = new string[] { "Taxable Value", "Product Value", "Cess", "Cess Taxable" };

        public static string[] GetBases(bool bolGSTElseVAT)
        {
            if (bolGSTElseVAT)
                return _sArrGSTTaxBases;
            return _sArrVATTaxBases;
        }
    }
}
