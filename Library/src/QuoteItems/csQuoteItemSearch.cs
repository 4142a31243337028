/*
 * Builds a filtered SELECT over tblQuoteItems from four write-only settings, runs it, and exposes
 * either the rows or the error text. Callers set Records, SearchBy, SearchOperator and SearchText,
 * then call SearchQuoteItem. SearchQuoteItem reads ReturnQuoteItemSearch to get the SQL, then
 * fills QuoteItemResults on success or ErrorReturn on failure.
 */
using System.Data;

namespace QuoteItems
{
    public class csQuoteItemSearch
    {
        private string sErrorReturn = "";
        private string sRecords = "25";
        private string sSearchBy = "Quote_ID";
        /// <summary>
        /// The &lt;value&gt; token marks where the search text goes; with this default, the text
        /// abc becomes " Like '%abc%'".
        /// </summary>
        private string sSearchOperator = " Like '%<value>%'";
        private string sSearchText = "";
        #region Variables
        private DataTable dtQuoteItemSearch;
        #endregion


        public string Records
        {
            set
            {
                sRecords = value;
            }
        }
        public string SearchBy
        {
            set
            {
                sSearchBy = value;
            }
        }
        public string SearchOperator
        {
            set
            {
                sSearchOperator = value;
            }
        }
        public string SearchText
        {
            set
            {
                sSearchText = value;
            }
        }

        public DataTable QuoteItemResults
        {
            get
            {
                return dtQuoteItemSearch;
            }
        }
        public string ErrorReturn
        {
            get
            {
                return sErrorReturn;
            }
        }
        /// <summary>
        /// This getter has a side effect: "All" is rewritten to "1000000000" through the Records
        /// setter, so sRecords keeps that number for later calls.
        /// </summary>
        public string ReturnQuoteItemSearch
        {
            get
            {
                if (sRecords == "All")
                {
                    Records = "1000000000";
                }
                string pstrSQL = "";
                pstrSQL = pstrSQL + "Select  Top " + sRecords;
                pstrSQL = pstrSQL + "    Item_ID ";
                pstrSQL = pstrSQL + "    , SKU ";
                pstrSQL = pstrSQL + "    , Product_Name as [Item Name] ";
                pstrSQL = pstrSQL + "    , Description as [Item Description] ";
                pstrSQL = pstrSQL + "    , Quantity as [QTY] ";
                pstrSQL = pstrSQL + "    , Price ";
                pstrSQL = pstrSQL + "    , Price * Quantity as [Line Total] ";
                pstrSQL = pstrSQL + " From tblQuoteItems ";
                // If the operator holds <value>, the text replaces it with single quotes doubled,
                // so SearchBy "SKU" and text O'Neil give "WHERE SKU  Like '%O''Neil%'". Otherwise
                // operator and text are joined with a space, so "=" and "5" give "WHERE Quote_ID =
                // 5".
                pstrSQL = pstrSQL + "WHERE " + sSearchBy.ToString() + " " + (sSearchOperator.Contains("<value>") ? sSearchOperator.Replace("<value>", sSearchText.Replace("'", "''")) : sSearchOperator.ToString() + " " + sSearchText.ToString());
                pstrSQL = pstrSQL + " Order By Item_Order ";
                return pstrSQL.ToString();
            }
        }
        public void SearchQuoteItem()
        {
            string pstrSQL = ReturnQuoteItemSearch;
            Library.Tools.csGlobal globals = new Library.Tools.csGlobal();

            TaltaTia.csData data = new TaltaTia.csData();
            data.ConnVistaDB = globals.Conn.ToString();
            data.SQL = pstrSQL;
            data.FillDataTableVistaDB();
            // On failure the previous result table stays in place; sErrorReturn is only written
            // here, so a later successful call leaves an earlier error text in it.
            if (data.ErrorReturn == "")
            {
                dtQuoteItemSearch = data.DataOut;
            }
            else
            {
                sErrorReturn = data.ErrorReturn;
            }
            data = null;
        }

    }
}
