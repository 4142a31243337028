using System.Data;
using System.Windows.Forms;

using Library.Tools;

/*
 *		Additional namespaces
 */
using Library.Search;
using TaltaTia;


namespace Invoices
{
	/// <summary>
	/// Summary description for csInvCustomers.
	/// </summary>
	public class csInvCustomers : SearchDataBase
	{
       
        private System.Data.DataTable dtCustInvOut;
        private System.Data.DataTable dtCustInvDropOut;
        private long lCustomerID;

        public System.Data.DataTable CustInvOut
        {
            set { dtCustInvOut = value; }
            get { return dtCustInvOut; }
        }

        public System.Data.DataTable CustInvDropOut
        {
            set { dtCustInvDropOut = value; }
            get { return dtCustInvDropOut; }
        }

        public long CustomerID
        {
            set { lCustomerID = value; }
            get { return lCustomerID; }
        }

        /// <summary>
        /// 
        ///		SelectAllCustomerInvoices
        ///		
        ///     parameters:     none
        ///     
        ///     returns      :  Library.Infrastructure.Models.DataResult
        ///     
        ///     Purpose      :  Select all invoice associated with a customer
        ///      
        /// </summary> 
        public Library.Infrastructure.Models.DataResult SelectAllCustomerInvoices()
        {

            // The customer ID is appended to the command text, so CustomerID must be set before
            // calling; the default of 0 is sent as is.
            Library.Infrastructure.Models.DataResult dr = this.ExecuteSql(
               "sp_Customers_Invoices " + lCustomerID);
            // On error the previous table is kept, so CustInvOut may hold results from an earlier
            // call; check the returned ErrorReturn.
            if (dr.ErrorReturn == "")
            {
                dtCustInvOut = dr.DataOut;
            }
           
            return dr;


        }

        /// <summary>
        /// 
        ///		SelectAllCustomerInvoicesDrop
        ///		
        ///     parameters:     none
        ///     
        ///     returns      :  Library.Infrastructure.Models.DataResult
        ///     
        ///     Purpose      :  Select all invoice associated with a customer
        ///                     for drop down lists
        ///      
        /// </summary> 
        public Library.Infrastructure.Models.DataResult SelectAllCustomerInvoicesDrop()
        {

            // Takes no customer filter, so the drop-down list does not depend on CustomerID.
            Library.Infrastructure.Models.DataResult dr = this.ExecuteSql(
               "sp_Customers_Select_Invoice_Drop_All " );
            // A failed call leaves CustInvDropOut unchanged, null if it never succeeded.
            if (dr.ErrorReturn == "")
            {
                dtCustInvDropOut = dr.DataOut;
            }

            return dr;


        }

	}//end of class csInvCustomers
}
