/*
 * Invoice counterpart of ICalcCreditNote: shared totals plus an invoice id and payments.
 */
namespace Library.Infrastructure.Interface
{
    public interface ICalcInvoice : ICalcTotals
    {
        long Invoice_ID { get; set; }

        decimal Payments { get; set; }
    }
}
