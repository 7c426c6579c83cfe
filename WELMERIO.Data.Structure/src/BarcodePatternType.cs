/*
 * Three barcode patterns: random number, sequential number and random alphanumeric, valued 0 to 2.
 */
namespace WELMERIO.Data.Structure
{
    public enum BarcodePatternType
    {
        RandNumber,
        SequencialNumber,
        RandAlphaNumeric
    }
}
