/*
 * Shape of one received purchase-order item, with 64-bit ids, quantity, receipt date and a
 * received flag.
 */
using System;

namespace Library.Infrastructure.Interface
{
    public interface IPOReceived
    {
        Int64 PO_Receive_Item_ID { get; set; }
        /// <summary>
        /// The ids are Int64 here but Int32 in IPOItemOrdered, so copying them into that interface
        /// needs an explicit cast.
        /// </summary>
        Int64 PO_ID { get; set; }
        Int64 Product_ID { get; set; }
        string Product_Number { get; set; }
        string Vendor_Code { get; set; }
        Decimal Quantity { get; set; }
        DateTime Date_Received { get; set; }
        Boolean Item_Received { get; set; }
        string POItemsReceived { get; set; }
    }
}
