using Library.Infrastructure.Interface;
using Library.Search;

namespace Library.Infrastructure.Models
{
    /// <summary>
    /// A document line made from a product; each kind of line stores itself in its own table.
    /// </summary>
    public abstract class ProductItem : SearchDataBase, IProductItem
    {
        public long Item_ID { get; set; }
        public long Product_ID { get; set; }
        public string Product_Name { get; set; } = "";
        public string Product_Number { get; set; } = "";
        public string SKU { get; set; } = "";
        public string Description { get; set; } = "";
        public decimal Price { get; set; }
        public decimal Cost { get; set; }
        public bool Taxable { get; set; }
        public bool Taxable2 { get; set; }
        public decimal Quantity { get; set; }
        /// <summary>
        /// The quantity stored when the line was loaded, so a change of quantity moves only the
        /// difference in stock.
        /// </summary>
        public decimal QuantityHold { get; set; }
        public string Default_Pricing { get; set; } = "";

        public abstract void Select();

        public abstract void Insert();

        public abstract void Update();

        public abstract void Delete();
    }
}
