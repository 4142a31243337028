using Library.Search;
using Library.Infrastructure.Models;

namespace Customers
{
    /// <summary>
    /// Lists the first Records customers by name, with every column of the customer row, in
    /// DataOut.
    /// </summary>
    public class csCustomerSearch : SearchDataBase
    {
        private string sRecords = "25";

        public string Records
        {
            set { sRecords = value; }
        }

        public void SearchBuyers()
        {
            DataResult dr = ExecuteSql("sp_Customers_Search " + sRecords);
            if (dr.ErrorReturn == "")
            {
                DataOut = dr.DataOut;
            }
            else
            {
                sErrorReturn = dr.ErrorReturn;
            }
        }
    }
}
