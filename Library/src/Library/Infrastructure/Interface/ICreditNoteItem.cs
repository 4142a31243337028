/*
 * Credit note line item: a product item linked by CreditNote_ID and mapped to CreditNoteItem.
 */
using Library.Attributes;

namespace Library.Infrastructure.Interface
{
    [Table(Name="CreditNoteItem")]
    public interface ICreditNoteItem : IProductItem
    {
        long CreditNote_ID { get; set; }
    }

}
