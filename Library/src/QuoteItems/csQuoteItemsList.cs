/*
 * Loads the item list of one quote into a DataTable by running
 * sp_QuoteItems_Select_List_By_Quote_ID with Quote_ID, keeping either the rows or the error text.
 * Quote_ID is write-only and must be set before SelectQuoteItems; if left unset, it is 0.
 */
using System.Data;

namespace QuoteItems
{
    public class csQuoteItemsList
    {
        private string sErrorReturn = "";
        #region Variables
        private DataTable dtQuoteItems;
        private long lngQuote_ID;
       
        #endregion
        public DataTable QuoteItems
        {
            get
            {
                return dtQuoteItems;
            }
        }
        public string ErrorReturn
        {
            get
            {
                return sErrorReturn;
            }
        }

        public long Quote_ID
        {
            set
            {
                lngQuote_ID = value;
            }
        }



        public void SelectQuoteItems()
        {
            // The id is appended as plain text, so Quote_ID 8 gives
            // "sp_QuoteItems_Select_List_By_Quote_ID 8".
            string pstrSQL = "sp_QuoteItems_Select_List_By_Quote_ID " + lngQuote_ID.ToString();
            Library.Tools.csGlobal globals = new Library.Tools.csGlobal();

            TaltaTia.csData data = new TaltaTia.csData();
            data.ConnVistaDB = globals.Conn.ToString();
            data.SQL = pstrSQL;
            data.FillDataTableVistaDB();
            // On failure dtQuoteItems keeps its earlier value, which is null if no call has
            // succeeded.
            if (data.ErrorReturn == "")
            {
                dtQuoteItems = data.DataOut;
            }
            else
            {
                sErrorReturn = data.ErrorReturn;
            }
            data = null;
        }

    }
}
