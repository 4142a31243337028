/*
 * Loads quote lists for one customer or for all customers, and returns each raw result so the
 * caller can read its error text.
 */
using System.Data;
using TaltaTia;
using Library.Tools;
using Library.Search;
using Library.Infrastructure.Models;

namespace Quotes
{
    public class csQuoteCustomer : SearchDataBase
    {
        private DataTable dtCustQuoteOut;
        private DataTable dtCustQuoteDropOut;
        private long lCustomerID = 0;

        public DataTable CustQuoteOut
        {
            get
            {
                return dtCustQuoteOut;
            }
            set
            {
                dtCustQuoteOut = value;
            }
        }
        public DataTable CustQuoteDropOut
        {
            get
            {
                return dtCustQuoteDropOut;
            }
            set
            {
                dtCustQuoteDropOut = value;
            }
        }
        public long CustomerID
        {
            get
            {
                return lCustomerID;
            }
            set
            {
                lCustomerID = value;
            }
        }

        /// <summary>
        /// Runs sp_Customers_Quotes with CustomerID appended, so 17 gives "sp_Customers_Quotes 17".
        /// Only a success replaces CustQuoteOut, and an error stays in the returned result rather
        /// than in sErrorReturn.
        /// </summary>
        public DataResult SelectAllCustomerQuotes()
        {
            string strSQL = "sp_Customers_Quotes " + lCustomerID;

            DataResult result = ExecuteSql(strSQL);

            if (result.ErrorReturn == "")
            {
                dtCustQuoteOut = result.DataOut;
            }

            return result;
        }
        /// <summary>
        /// Loads the quote drop-down list for all customers, so CustomerID is not used. Only a
        /// success replaces CustQuoteDropOut.
        /// </summary>
        public DataResult SelectAllCustomerQuotesDrop()
        {
            string strSQL = "sp_Customers_Select_Quote_Drop_All";

            DataResult result = ExecuteSql(strSQL);

            if (result.ErrorReturn == "")
            {
                dtCustQuoteDropOut = result.DataOut;
            }

            return result;
        }
    }
}
