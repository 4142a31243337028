/*
 * Scopes custom fields by entity: All is 0, Customer 1, Product 2, Invoice 3.
 */
namespace Library.Infrastructure.Enums
{
    public enum CustomFieldType
    {
        All,
        Customer,
        Product,
        Invoice
    }
}
