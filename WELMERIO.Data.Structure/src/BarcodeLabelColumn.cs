/*
 * Picks one of three label columns, numbered from Col1 = 0 to Col3 = 2.
 */
namespace WELMERIO.Data.Structure
{
    public enum BarcodeLabelColumn
    {
        Col1 = 0,
        Col2 = 1,
        Col3 = 2
    }
}
