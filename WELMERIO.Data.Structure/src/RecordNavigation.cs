/*
 * Five record moves, MoveFirst through MoveNextOrLast, with fixed values 0 to 4.
 */
namespace WELMERIO.Data.Structure
{
    public enum RecordNavigation
    {
        MoveFirst = 0,
        MoveNext =1,
        MovePrevious =2,
        MoveLast=3,
        MoveNextOrLast=4
    }
}
