/*
 * Product line item keyed by Item_ID that also exposes search results and the shared product
 * fields.
 */
using System;
using Library.Attributes;

namespace Library.Infrastructure.Interface
{
    /// <summary>
    /// Summary description for Product_Item
    /// </summary>
    public interface IProductItem : IDbEntity, ISearchDataBase, IProductAndProductItemBase
    {
        /// <summary>
        /// The key is Item_ID, not the inherited Product_ID.
        /// </summary>
        [Key]
        Int64 Item_ID { get; set; }

        Decimal Quantity { get; set; }

        [Library.Attributes.DbIgnore()]
        Decimal QuantityHold { get; set; }

        string Default_Pricing { get; set; }
    }
}
