/*
 * Full product record that adds category, stock levels, price tiers, shipping, notes, bin location
 * and an image to the shared product fields.
 */
using System;

namespace Library.Infrastructure.Interface
{
    /// <summary>
    /// Summary description for Product
    /// </summary>
    public interface IProduct : IProductAndProductItemBase
    {
        Int64 Category_ID { get; set; }
        String Status { get; set; }
        Int64 Stock { get; set; }
        Int64 Low_Limit { get; set; }
        /// <summary>
        /// PriceB, PriceC and PriceD sit beside the base Price inherited from
        /// IProductAndProductItemBase.
        /// </summary>
        Decimal PriceB { get; set; }
        Decimal PriceC { get; set; }
        Decimal PriceD { get; set; }
        Decimal Shipping { get; set; }
        Boolean Service { get; set; }
        String Private_Notes { get; set; }
        String Bin_Location { get; set; }
        Byte[] Product_Image { get; set; }
    }
}
