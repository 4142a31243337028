using System;
using Library.Infrastructure.Interface;

namespace Library.Infrastructure.Models
{
    /// <summary>
    /// Plain data holder for one ordered purchase-order line, as MapHelper reads it from a grid row.
    /// </summary>
    public class POItemOrdered : IPOItemOrdered
    {
        public Int32 PO_Order_Item_ID { get; set; }
        public Int32 PO_ID { get; set; }
        public Int32 Product_ID { get; set; }
        public string Product_Number { get; set; }
        public string Product_Name { get; set; }
        public string Vendor_Code { get; set; }
        public Decimal Quantity { get; set; }
        public Decimal Discount { get; set; }
        public Decimal Unit_Price { get; set; }
        public Decimal SubTotal { get; set; }
        public Boolean DiscPercent { get; set; }
    }
}
