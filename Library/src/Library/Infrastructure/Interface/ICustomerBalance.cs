/*
 * Customer balance amounts split into past-due buckets of 30, 60, 90 and 120, plus credit note and
 * overall balances.
 */
namespace Library.Infrastructure.Interface
{
    public interface ICustomerBalance
    {
        decimal Past_Due_30 { get; set; }

        decimal Past_Due_60 { get; set; }

        decimal Past_Due_90 { get; set; }

        decimal Past_Due_120 { get; set; }

        decimal CreditNote_Balance { get; set; }

        decimal Cust_Balance { get; set; }
    }

}
