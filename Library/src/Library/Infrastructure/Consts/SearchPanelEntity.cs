/*
 * String constants naming the invoice, quote and credit note entities; the credit note value
 * contains a space.
 */
namespace Library.Infrastructure.Consts
{
    public static class SearchPanelEntity
    {
        public const string Invoice = "Invoice";
        public const string Quote = "Quote";
        public const string CreditNote = "Credit Note";
    }
}
