/*
 * Computes trip fares after discounts: one percentage method checks its inputs and returns either
 * a message or the new price, and two flat-amount methods just subtract.
 */
using Android.App;
using Android.Content;
using System;

namespace Validation.Droid
{
    public class DiscountCalculation
    {
        readonly Activity _contentPage;
        readonly Context _content;
        public DiscountCalculation(Context _content,Activity _contentPage)
        {
            this._content = _content;
            this._contentPage = _contentPage;
        }
        /// <summary>
        /// Returns a string for rejected input and a boxed double otherwise, so callers must check
        /// the type; a zero fare is also rejected. Fare 250 at 15 % gives a discount of 37.5 and
        /// 212.5.
        /// </summary>
        public object GetDiscount(double TripFare, double DiscountValue)
        {
            try
            {
                if (TripFare <= 0)
                    return "A price can't be negative!";

                if (DiscountValue < 0)
                    return "A discount can't be negative!";


                if (DiscountValue > 100)
                    return "A discount can't exceed 100%";

                // Only the discount is rounded, to two places with banker's rounding.
                double Discount = Math.Round(TripFare * (DiscountValue / 100), 2, MidpointRounding.ToEven);
                double NewPrice = TripFare - Discount;
                return NewPrice;
            }
            catch (System.Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// No checks: a value above the fare gives a negative result.
        /// </summary>
        public double GetMainFare(double TripFare, double Value)
        {
            double NewPrice = TripFare - Value;
            return NewPrice;
        }
        public static object GetChildDiscountMinor(double TripFare, double ChildDiscount)
        {
            try
            {
                double NewPrice = TripFare - ChildDiscount;
                return NewPrice;
            }
            catch (System.Exception ex)
            {
                return null;
            }
        }
    }
}
