/*
 * Money fields for a document's totals. The amounts are decimal but the two tax rates are double,
 * so combining them needs an explicit conversion.
 */
namespace Library.Infrastructure.Interface
{
    public interface ICalcTotals
    {
        decimal BalanceDue { get; set; }

        decimal Shipping { get; set; }

        decimal SubTotal { get; set; }

        double Tax_Rate { get; set; }

        double Tax_Rate2 { get; set; }

        decimal Tax { get; set; }

        decimal Tax2 { get; set; }

        decimal Total { get; set; }
    }
}
