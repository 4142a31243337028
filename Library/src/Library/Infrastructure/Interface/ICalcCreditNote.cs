/*
 * Adds a credit note id and a payment amount to the shared totals.
 */
namespace Library.Infrastructure.Interface
{
    public interface ICalcCreditNote : ICalcTotals
    {
        long CreditNote_ID { get; set; }

        decimal Payments { get; set; }
    }
}
