/*
 * Loads the line items of one recurring invoice into a DataTable using one of two list procedures.
 * Both methods take the id from Rec_Invoice_ID and write to the same table, so whichever ran last
 * sets RecInvItems. Errors are passed back through ErrorReturn, which is set only on failure and
 * never cleared.
 */
using System;
using System.Data;

using TaltaTia;
using Library.Tools;

namespace RecurringInvoiceItems
{
    public class csRecurringInvItemsList
    {
        private DataTable dtRecInvItems;
        private string sErrorReturn = "";
        /// <summary>
        /// Defaults to 0 until Rec_Invoice_ID is set. Both select methods append it to the
        /// procedure name.
        /// </summary>
        private long lngRecInvoice_ID;

        public DataTable RecInvItems { get { return dtRecInvItems; } }
        public string ErrorReturn { get { return sErrorReturn; } }
        public long Rec_Invoice_ID { set { lngRecInvoice_ID = value; } }

        public void SelectRecInvItems()
        {
            //******Build SQL String******
            string sSql = "sp_RecurringInvoiceItems_Select_List_By_Invoice_ID " + lngRecInvoice_ID.ToString();
            
            //******Call Method******
            csGlobal cGlobal = new csGlobal();            
            csData cData = new csData();
            // Reads the connection from a new csGlobal instance's Conn rather than the static
            // ConnectionString.
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = sSql;
            cData.FillDataTableVistaDB();

            //******Check for Error******
            if (cData.ErrorReturn == "")
            {
                // A failed call leaves RecInvItems holding any earlier result.
                dtRecInvItems = cData.DataOut;
            }
            else
            {
                this.sErrorReturn = cData.ErrorReturn;
            }

            //******Clear Connection******
            cData = null;

        }

        /// <summary>
        /// Same flow as SelectRecInvItems with a different procedure. It overwrites the same
        /// RecInvItems table.
        /// </summary>
        public void SelectRecInvItemsDetails()
        {
            //******Build SQL String******
            string sSql = "sp_RecurringInvoiceItems_Select_All_Rec_Invoice_ID " + lngRecInvoice_ID.ToString();

            //******Call Method******
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = sSql;
            cData.FillDataTableVistaDB();

            //******Check for Error******
            if (cData.ErrorReturn == "")
            {
                dtRecInvItems = cData.DataOut;
            }
            else
            {
                this.sErrorReturn = cData.ErrorReturn;
            }

            //******Clear Connection******
            cData = null;
        }
    }
}
