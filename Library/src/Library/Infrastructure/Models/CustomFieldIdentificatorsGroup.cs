namespace Library.Infrastructure.Models
{
    /// <summary>
    /// The product, invoice and customer ids a document's custom fields are loaded for.
    /// </summary>
    public class CustomFieldIdentificatorsGroup
    {
        public long Product_ID { get; set; }
        public long Invoice_ID { get; set; }
        public long Customer_ID { get; set; }
    }
}
