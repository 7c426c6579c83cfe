using System;
using WELMERIO.Module.FrontDesk;
using Xunit;

namespace WELMERIO.Tests
{
    public class FrontDeskTests
    {
        // ---- FrontDesk: the day by day room rent a bill line is made of (GST off) ----

        [Fact]
        public void RoomRentIsSpreadOverTheStayWithExtraPersonsOnTheirDaysOnlyAndDiscountPerDay()
        {
            var rent = new DailyRoomRentDetails();
            // 3 days at 1000, one extra adult at 300 for the first 2 days, 100 discount.
            rent.PopulateData(new DateTime(2026, 5, 1, 14, 0, 0), 1000M, 3, 1, 2, 300M, 0, 0, 0M, 100M, DateTime.Today, null);

            Assert.Equal(3, rent.RowCount);
            Assert.Equal(new DateTime(2026, 5, 3, 14, 0, 0), rent.GetDateValue(2));
            Assert.Equal(new[] { 300.0, 300.0, 0.0 }, new[] { rent.GetExtraPersonTariff(0), rent.GetExtraPersonTariff(1), rent.GetExtraPersonTariff(2) });
            Assert.Equal(33.33, rent.GetDiscountValue(0));
            Assert.Equal(966.67, rent.GetNetValue(2));
            // The discount is rounded per day, so the stay comes to 3500.01, not 3000 + 600 - 100.
            Assert.Equal(3500.01M, rent.GetDailyTotal());
        }

        [Fact]
        public void NoDaysGiveAnEmptyBreakupAndZeroTotal()
        {
            var rent = new DailyRoomRentDetails();
            rent.PopulateData(DateTime.Today, 1000M, 0, 0, 0, 0M, 0, 0, 0M, 0M, DateTime.Today, null);
            Assert.Equal(0, rent.RowCount);
            Assert.Equal(0M, rent.GetDailyTotal());
        }
    }
}
