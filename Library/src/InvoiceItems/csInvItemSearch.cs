/*
 * Builds a TOP-limited SELECT over invoice item rows from settable search fields, runs it, and
 * keeps either the result table or the error text. A caller sets Records, SearchBy, SearchOperator
 * and SearchText, then calls SearchInvItem. SearchInvItem reads ReturnInvItemSearch for the query
 * and hands it to csData with the connection string from csGlobal. It then stores DataOut in
 * InvItemResults or the message in ErrorReturn. The four inputs are write-only and only shape the
 * query text.
 */
namespace InvoiceItems
{
    #region

    using System;
    using System.Data;
    using TaltaTia;
    using Library.Tools;

    #endregion

    /// <summary>
    ///     Invoice item search layer
    /// </summary>
    public class csInvItemSearch
    {
        /// Private members
        #region Fields

        private string sErrorReturn = "";
        /// <summary>
        /// Row limit kept as text and placed right after TOP; the value All is swapped for a large
        /// number when the query is built.
        /// </summary>
        private string sRecords = "25";
        private string sSearchBy = "Invoice_ID";
        /// <summary>
        /// Operator template for the WHERE clause: a &lt;value&gt; placeholder is replaced by the
        /// search text, so the defaults give Invoice_ID  Like '%12%' for SearchText 12.
        /// </summary>
        private string sSearchOperator = " Like '%<value>%'";
        private string sSearchText = "";

        private DataTable dtInvItemSearch;

        #endregion

        /// Object Instance Members
        #region Properties

        /// <summary>
        ///     sets the records
        /// </summary>
        public string Records
        {
            set { sRecords = value; }
        }
        /// <summary>
        ///     sets the search by
        /// </summary>
        public string SearchBy
        {
            set { sSearchBy = value; }
        }
        /// <summary>
        ///     sets the search operator
        /// </summary>
        public string SearchOperator
        {
            set { sSearchOperator = value; }
        }
        /// <summary>
        ///     sets the search text
        /// </summary>
        public string SearchText
        {
            set { sSearchText = value; }
        }
        /// <summary>
        ///     gets the invoice item results
        /// </summary>
        public DataTable InvItemResults
        {
            get { return dtInvItemSearch; }
        }
        /// <summary>
        ///     gets the error message
        /// </summary>
        public string ErrorReturn
        {
            get { return sErrorReturn; }
        }
        /// <summary>
        ///     Returns the SQL search
        /// </summary>
        public string ReturnInvItemSearch
        {
            get
            {
                // Goes through the Records setter, so sRecords keeps the large number for every
                // later read of this property.
                if (sRecords == "All")
                    Records = "1000000000";
                string strSQL = "";
                strSQL = strSQL + "Select  Top " + sRecords;
                strSQL = strSQL + "    Item_ID ";
                strSQL = strSQL + "    , SKU ";
                strSQL = strSQL + "    , Product_Name as [Item Name] ";
                strSQL = strSQL + "    , Description as [Item Description] ";
                strSQL = strSQL + "    , Quantity as [QTY] ";
                strSQL = strSQL + "    , Price ";
                strSQL = strSQL + "    , Price * Quantity as [Line Total] ";
                strSQL = strSQL + " From tblInvoiceItems ";
                // With a placeholder, single quotes in the text are doubled (O'Neil becomes
                // O''Neil) before substitution; without one, the operator and text are joined by a
                // space as given, e.g. operator = and text 5 give Invoice_ID = 5.
                strSQL = strSQL + "WHERE " + sSearchBy.ToString() + " " + (sSearchOperator.Contains("<value>") ? sSearchOperator.Replace("<value>", sSearchText.Replace("'", "''")) : sSearchOperator.ToString() + " " + sSearchText.ToString());
                strSQL = strSQL + " Order By Item_Order ";
                return strSQL;
            }
        }

        #endregion

        /// Other Members
        #region SearchInvItem

        /// <summary>
        ///     Searches invoice items
        /// </summary>
        public void SearchInvItem()
        {
            string strSQL = ReturnInvItemSearch;
            // Cleared before the query so ErrorReturn reflects only this run.
            sErrorReturn = "";
            Library.Tools.csGlobal clsGlobal = new Library.Tools.csGlobal();
            csData clsData = new csData();
            clsData.ConnVistaDB = clsGlobal.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.FillDataTableVistaDB();

            // On failure the previous result table is left in InvItemResults.
            if ("" == clsData.ErrorReturn)
                this.dtInvItemSearch = clsData.DataOut;
            else
                sErrorReturn = clsData.ErrorReturn;
            clsData = null;
        } // end Function
        #endregion
    }
}
