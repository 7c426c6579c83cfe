/*
 * Chooses how ToDateTime treats the time part: keep it, zero it, or set it to now.
 */
namespace WELMERIO.Core.RUtil
{
    public enum TimeUpdate
    {
        NoUpdate,
        UpdateToZero,
        UpdateToCurrent
    }
}
