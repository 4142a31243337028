/*
 * Shape of one ordered purchase-order line: ids tying it to an order and a product, plus quantity,
 * pricing and subtotal.
 */
using System;

namespace Library.Infrastructure.Interface
{
    public interface IPOItemOrdered
    {
        Int32 PO_Order_Item_ID { get; set; }
        Int32 PO_ID { get; set; }
        Int32 Product_ID { get; set; }
        string Product_Number { get; set; }
        string Product_Name { get; set; }
        string Vendor_Code { get; set; }
        Decimal Quantity { get; set; }
        Decimal Discount { get; set; }
        Decimal Unit_Price { get; set; }
        /// <summary>
        /// A plain settable value; nothing here derives it from Quantity, Unit_Price or Discount.
        /// </summary>
        Decimal SubTotal { get; set; }
        Boolean DiscPercent { get; set; }

    }
}
