/*
 * Fields shared by IProduct and IProductItem: product identity, name, number, SKU, description,
 * price, cost and two tax flags.
 */
using System;

namespace Library.Infrastructure.Interface
{
    /// <summary>
    /// Summary description for ProductAndProductItemBase
    /// </summary>
    public interface IProductAndProductItemBase
    {
        Int64 Product_ID { get; set; }
        string Product_Name { get; set; }
        string Product_Number { get; set; }
        string SKU { get; set; }
        string Description { get; set; }
        decimal Price { get; set; }
        decimal Cost { get; set; }
        Boolean Taxable { get; set; }
        /// <summary>
        /// Independent of Taxable, so an item can carry either flag, both or neither.
        /// </summary>
        Boolean Taxable2 { get; set; }
    }
}
