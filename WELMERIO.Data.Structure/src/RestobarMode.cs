/*
 * Restaurant is 1 and Bar is 2; no member has value 0.
 */
namespace WELMERIO.Data.Structure
{
    public enum RestobarMode
    {
        Restaurant = 1,
        Bar = 2
    }
}
