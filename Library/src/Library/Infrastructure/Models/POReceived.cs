using System;
using Library.Infrastructure.Interface;

namespace Library.Infrastructure.Models
{
    /// <summary>
    /// Plain data holder for one received purchase-order line, as MapHelper reads it from a grid row.
    /// </summary>
    public class POReceived : IPOReceived
    {
        public Int64 PO_Receive_Item_ID { get; set; }
        public Int64 PO_ID { get; set; }
        public Int64 Product_ID { get; set; }
        public string Product_Number { get; set; }
        public string Vendor_Code { get; set; }
        public Decimal Quantity { get; set; }
        public DateTime Date_Received { get; set; }
        public Boolean Item_Received { get; set; }
        public string POItemsReceived { get; set; }
    }
}
