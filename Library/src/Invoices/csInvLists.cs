using System.Data;
using System.Windows.Forms;

using Library.Tools;

/*
 *		Additional namespaces
 */
using TaltaTia;


namespace Invoices
{
	/// <summary>
	/// Summary description for csInvLists.
	/// </summary>
	public class csInvLists
	{
        private DataTable dtInvItems;
        private string sErrorReturn = "";
		/// <summary>
		/// Defaults to 0, which is sent to the query if Invoice_ID is never set.
		/// </summary>
		private long  lngInvoice_ID = default(long);

        /// <summary>
        /// 
        ///		SelectInvItems
        ///
        ///		parameters : 
        ///		
        ///		returns :  none
        ///		
        ///		Purpose : retrieves the items of the current invoice
        /// </summary>
        public void SelectInvItems()
        {

            //fill a data table
            string sSQL = "sp_InvoiceItems_Select_List_By_Invoice_ID " + lngInvoice_ID.ToString();

            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = sSQL;
            cData.FillDataTableVistaDB();


            // Only an empty ErrorReturn counts as success; any text is copied to ErrorReturn for
            // the caller.
            if (cData.ErrorReturn == "")
            {
                //found match
                dtInvItems = cData.DataOut;
            }
            else
            {
                //error
                sErrorReturn = cData.ErrorReturn;
            }

            // Drops the reference only; the table already handed to dtInvItems stays usable.
            cData = null;

        }//end SelectInvItems

        #region Properties

        public DataTable InvItems
        {
            get { return dtInvItems; }
        }

        /// <summary>
        /// string: holds error messages 
        /// </summary>
        public string ErrorReturn
        {
            get { return sErrorReturn; }
        }
        /// <summary>
        /// long: id of the invoice whose items are selected
        /// </summary>
        public long Invoice_ID
        {
            set { lngInvoice_ID = value; }
        }
        #endregion

	}//end of class csInvLists
}//end of namespace Invoices
