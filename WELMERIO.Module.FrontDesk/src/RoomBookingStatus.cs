namespace WELMERIO.Module.FrontDesk
{
    /// <summary>
    /// Status of a room row of a reservation; the name is the text the grids show and the SQL
    /// writes out.
    /// </summary>
    internal enum RoomBookingStatus
    {
        Booking,
        Booked,
        CheckedIn,
        CheckedOut,
        Expired,
        Deleted
    }
}
