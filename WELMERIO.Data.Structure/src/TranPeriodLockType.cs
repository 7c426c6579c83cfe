/*
 * Two ways to lock a transaction period: by Date or by Day.
 */
namespace WELMERIO.Data.Structure
{
    public enum TranPeriodLockType
    {
        Date,
        Day
    }
}
