/*
 * Wraps customer lookups: one customer by ID, a sample customer from a one-record buyer search, a
 * customer statement, and the customer drop-down list. Each passes its model or query result
 * through PrepareResult.
 */
using Customers;
using Library.Infrastructure.Models;
using Library.Tools.Helpers;

namespace Library.Services
{
    public class CustomerService : ServiceBase
    {
        #region [ Main Methods ]

        /// <summary>
        /// Stores the flag on the base class, where it applies to every later call on this
        /// instance.
        /// </summary>
        public CustomerService(bool throwException = false)
        {
            ThrowException = throwException;
        }

        public csCustomers GetCustomer(long customerId)
        {
            var cust = new csCustomers
                       {
                           Customer_ID = customerId
                       };
            cust.SelectCustomers();
            return PrepareResult(cust);
        }

        private csCustomerSearch SearchSomeCustomer()
        {
            var cust = new csCustomerSearch
                       {
                           Records = "1"
                       };
            cust.SearchBuyers();
            return PrepareResult(cust);
        }

        /// <summary>
        /// Returns the first row of the one-record buyer search as a customer, or null when the
        /// search fails.
        /// </summary>
        public csCustomers GetSomeCustomer()
        {
            var search = SearchSomeCustomer();
            if (search == null)
            {
                return null;
            }
            return search.DataOut.DataTableToSingle<csCustomers>();
        }

        /// <summary>
        /// The all flag picks SelectCustomerStatementAll instead of SelectCustomerStatement; either
        /// way, the loaded statement goes through PrepareResult.
        /// </summary>
        public csCustomerStatement GetCustomerStatement(long customerId, bool all = false)
        {
            var cust = new csCustomerStatement
                       {
                           Customer_ID = customerId
                       };

            if (!all)
                cust.SelectCustomerStatement();
            else
                cust.SelectCustomerStatementAll();

            return PrepareResult(cust);
        }

        #endregion


        #region " OTHERS "

        public DataResult GetAllCustomersDrop()
        {
            var result = ExecuteSql("sp_Customers_Select_Invoice_Drop_All");
            return PrepareResult(result);
        }

        #endregion
    }
}
