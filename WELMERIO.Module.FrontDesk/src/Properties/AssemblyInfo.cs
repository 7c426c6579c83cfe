using System.Runtime.CompilerServices;

// The tests reach the module's internal rent rules (DailyRoomRentDetails).
[assembly: InternalsVisibleTo("WELMERIO.Tests")]
