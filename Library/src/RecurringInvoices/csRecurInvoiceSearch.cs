/*
 * Runs three recurring invoice searches through SearchDataBase.ExecuteSql, each storing its result
 * in its own table. The due and all searches set the inherited error text from every result,
 * clearing it on success. The per-customer search leaves that text alone and returns its
 * DataResult instead.
 */
using System.Data;

using Library.Infrastructure.Enums;
using Library.Infrastructure.Models;
using Library.Tools;
using Library.Search;

namespace RecurringInvoices
{
    public class csRecurInvoiceSearch : SearchDataBase
    {
        private long lngCustomer_ID;

        private DataTable dtRecurSearchDue;
        private DataTable dtRecurSearchAll;
        private DataTable dtRecurSearchAllCustomer;
        /// <summary>
        /// Defaults to 0. It is appended to the per-customer procedure name.
        /// </summary>
        public long Customer_ID { set { lngCustomer_ID = value; } }
        public DataTable RecurDueResults { get { return dtRecurSearchDue; } }
        public DataTable RecurAllResults { get { return dtRecurSearchAll; } }
        public DataTable RecurAllCustomerResults { get { return dtRecurSearchAllCustomer; } }

        public void SearchRecurDue()
        {
            DataResult dr = ExecuteSql("sp_RecurringInvoices_CurrentlyDue");
            // Assigned before the check, so a successful search resets the error to empty.
            sErrorReturn = dr.ErrorReturn;
            if (dr.ErrorReturn == "")
            {
                dtRecurSearchDue = dr.DataOut;
            }
        }

        public void SearchRecurAll()
        {
            DataResult dr = ExecuteSql("sp_RecurringInvoices_AllSearch");
            sErrorReturn = dr.ErrorReturn;
            if (dr.ErrorReturn == "")
            {
                dtRecurSearchAll = dr.DataOut;
            }
        }

        public DataResult SearchRecurAllCustomer()
        {
            DataResult dr = ExecuteSql("sp_RecurringInvoices_AllSearch_Customer " + lngCustomer_ID);
            if (dr.ErrorReturn == "")
            {
                dtRecurSearchAllCustomer = dr.DataOut;
            }
            // The caller reads the error from the returned result, since sErrorReturn is not
            // updated here.
            return dr;
        }
    }
}
