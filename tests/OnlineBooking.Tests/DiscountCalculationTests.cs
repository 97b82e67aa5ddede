using Validation.Droid;
using Xunit;

namespace OnlineBooking.Tests
{
    // Booking a trip: the coupon discount the trip summary applies to the fare.
    public class DiscountCalculationTests
    {
        [Fact]
        public void CouponPercentIsTakenOffTheFareAndBadValuesAreRefused()
        {
            var calc = new DiscountCalculation(null, null);

            Assert.Equal(22.95, (double)calc.GetDiscount(25.50, 10), 2);
            Assert.Equal("A price can't be negative!", calc.GetDiscount(0, 10));
            Assert.Equal("A discount can't be negative!", calc.GetDiscount(100, -1));
            Assert.Equal("A discount can't exceed 100%", calc.GetDiscount(100, 101));
        }
    }
}
