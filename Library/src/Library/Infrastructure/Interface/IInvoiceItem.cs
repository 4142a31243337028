/*
 * Invoice line item: product item fields plus an invoice link, line order, memo flag, employee and
 * bin location.
 */
namespace Library.Infrastructure.Interface
{
    public interface IInvoiceItem : IProductItem
    {
        long Invoice_ID { get; set; }

        long Item_Order { get; set; }

        bool Memo_Item { get; set; }

        long EmployeeID { get; set; }

        string Bin_Location { get; set; }
    }
}
