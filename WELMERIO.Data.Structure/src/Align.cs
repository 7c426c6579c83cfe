/*
 * Lists four text alignments with fixed values, Left 0 through Justified 3.
 */
namespace WELMERIO.Data.Structure
{
    public enum Align
    {
        Left = 0,
        Right = 1,
        Center = 2,
        Justified = 3
    }
}
