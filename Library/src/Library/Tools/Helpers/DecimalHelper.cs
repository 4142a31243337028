/*
 * Rounds amounts to two decimal places and computes percentage discounts. Every discount overload
 * ends in the decimal ComputeDiscount, which rounds the discount amount with ToCurrency.
 */
using System;

namespace Library.Tools.Helpers
{
	public static class DecimalHelper
	{
		public static decimal ToCurrency(object originalPrice)
		{
			decimal price = Convert.ToDecimal(originalPrice);
			return ToCurrency(price);
		}

		public static decimal ToCurrency(decimal originalPrice)
		{
			// Midpoints round to the even digit, so 2.345 becomes 2.34 and 2.355 becomes 2.36.
			return Math.Round(originalPrice, 2, MidpointRounding.ToEven);
		}

		public static decimal ComputeDiscount(decimal originalPrice, object percentDiscount)
		{
            // Convert.ToDecimal throws on values it cannot convert. This overload and the string
            // one leave allowNegative true, so no range checks run.
            return ComputeDiscount(originalPrice, Convert.ToDecimal(percentDiscount));
		}

		public static decimal ComputeDiscount(decimal originalPrice, string percentDiscount)
		{
			return ComputeDiscount(originalPrice, Convert.ToDecimal(percentDiscount));
		}

        public static decimal ComputeDiscount(decimal originalPrice, decimal percentDiscount, bool allowNegative = true)
        {
            // Range checks run only when negatives are disallowed; by default any price or
            // percentage, including over 100, passes.
            if (!allowNegative)
            {
                if (originalPrice < 0)
                {
                    throw new ArgumentOutOfRangeException("originalPrice", "A price can't be negative!");
                }
                if (percentDiscount < 0)
                {
                    throw new ArgumentOutOfRangeException("percentDiscount", "A discount can't be negative!");
                }
                if (percentDiscount > 100)
                {
                    throw new ArgumentOutOfRangeException("percentDiscount", "A discount can't exceed 100%");
                }
            }

            // For example, 19.99 at 15 percent gives 2.9985, which rounds to 3.00.
            return ToCurrency(originalPrice * (percentDiscount / 100M));
        }

		public static decimal ComputeDiscountedPrice(decimal originalPrice, decimal percentDiscount, bool allowNegative = true)
		{
			decimal discount = ComputeDiscount(originalPrice, percentDiscount, allowNegative);
			// Only the discount is rounded, not the result: 19.99 - 3.00 = 16.99.
			decimal discountedPrice = originalPrice - discount;
			return discountedPrice;
		}
	}
}
