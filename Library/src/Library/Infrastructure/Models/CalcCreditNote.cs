/*
 * Holds a credit note's totals as plain settable properties for ICalcCreditNote. Unlike
 * csCalcInvoice it computes nothing, so setting CreditNote_ID starts no calculation.
 */
using Library.Infrastructure.Interface;

namespace Library.Infrastructure.Models
{
    /// <summary>
    /// Totals of a credit note as CreditNoteService.CalculateTotals works them out.
    /// </summary>
    public class CalcCreditNote : ICalcCreditNote
    {
        public long CreditNote_ID { get; set; }
        public decimal Payments { get; set; }
        public decimal BalanceDue { get; set; }
        public decimal Shipping { get; set; }
        public decimal SubTotal { get; set; }
        public double Tax_Rate { get; set; }
        public double Tax_Rate2 { get; set; }
        public decimal Tax { get; set; }
        public decimal Tax2 { get; set; }
        public decimal Total { get; set; }
    }
}
