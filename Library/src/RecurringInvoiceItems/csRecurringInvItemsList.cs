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
            csData d = new csData();
            d.ConnVistaDB = cGlobal.Conn.ToString();
            d.SQL = sSql;
            d.FillDataTableVistaDB();

            //******Check for Error******
            if (d.ErrorReturn == "")
            {
                dtRecInvItems = d.DataOut;
            }
            else
            {
                this.sErrorReturn = d.ErrorReturn;
            }

            //******Clear Connection******
            d = null;

        }

        public void SelectRecInvItemsDetails()
        {
            //******Build SQL String******
            string sSql = "sp_RecurringInvoiceItems_Select_All_Rec_Invoice_ID " + lngRecInvoice_ID.ToString();

            //******Call Method******
            csGlobal cGlobal = new csGlobal();
            csData d = new csData();
            d.ConnVistaDB = cGlobal.Conn.ToString();
            d.SQL = sSql;
            d.FillDataTableVistaDB();

            //******Check for Error******
            if (d.ErrorReturn == "")
            {
                dtRecInvItems = d.DataOut;
            }
            else
            {
                this.sErrorReturn = d.ErrorReturn;
            }

            //******Clear Connection******
            d = null;
        }
    }
}
