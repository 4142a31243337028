using System;
using Library.Tools;
using Library.Search;
using TaltaTia;
using System.Data;

namespace PurchaseOrder
{
    /// <summary>
    /// Builds and runs a free-form purchase-order search. The result lands in DataOut, and failures
    /// go to the inherited error field.
    /// </summary>
    public class csPOSearch : SearchDataBase
    {
        #region Declarations

        private DataTable dtDataOut = null;

        /// <summary>
        /// Kept as text because it is spliced straight after "Select Top". "All" is replaced when
        /// the query is built.
        /// </summary>
        private string sRecords = "25";
        private string sSearchBy = "PO_Number";
        private string sSearchOperator = " Like '%<value>%'";
        private string sSearchText = "";
        #endregion

        #region Public Assess

        public string Records
        {
            set { sRecords = value; }
        }

        public string SearchBy
        {
            set { sSearchBy = value; }
        }

        public string SearchOperator
        {
            set { sSearchOperator = value; }
        }

        public string SearchText
        {
            set { sSearchText = value; }
        }

        public DataTable DataOut
        {
            get { return dtDataOut; }
        }

        #endregion

        #region Private Properties

        private string ReturnPOSearch
        {
            get
            {
                // "All" is rewritten to a very large Top through the Records setter. The field
                // keeps that value for any later search on this instance.
                if (sRecords == "All")
                {
                    Records = "1000000000";
                }

                string strSQL = "";

                strSQL = strSQL + "Select Top " + sRecords;
                strSQL = strSQL + " PO_ID ";
                strSQL = strSQL + ", PO_Number as [PO Number] ";
                strSQL = strSQL + ", PO_Date as [Order Date] ";
                strSQL = strSQL + ", PO_Status as [Status] ";
                strSQL = strSQL + ", Vendor_Name as [Vendor] ";
                strSQL = strSQL + ", PO_Pay_By as [Date Due] ";
                strSQL = strSQL + ", PO_Total as [Total] ";
                // Amount paid so far, for example total 500 and balance 120 gives 380.
                strSQL = strSQL + ", [PO_Total] - [PO_BalanceDue] as [Payments] ";
                strSQL = strSQL + ", PO_BalanceDue as [Balance] ";
                // Ordered minus received quantity. With no received rows the second Sum is NULL,
                // so Remaining is NULL rather than the ordered total.
                strSQL = strSQL + ", (Select Sum(Quantity) From tblPOItemsOrdered Where PO_ID = tblPO.PO_ID) - (Select Sum(Quantity) From tblPOItemsReceived Where PO_ID = tblPO.PO_ID) as Remaining ";
                strSQL = strSQL + "From tblPO ";
                // Only SearchText has its quotes doubled. SearchBy must be a column name and
                // SearchOperator a fragment containing "<value>". The defaults with "1002" give
                // "WHERE PO_Number Like '%1002%'".
                strSQL = strSQL + "WHERE " + sSearchBy.ToString() + sSearchOperator.Replace("<value>", (sSearchText ?? "").Replace("'", "''"));
                strSQL = strSQL + " ORDER BY PO_Number Desc";

                return strSQL;
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// On failure DataOut keeps the table from the previous search.
        /// </summary>
        public void SearchPOs()
        {
            csGlobal clsGl = new csGlobal();
            csData clsData = new csData();

            string strSQL = ReturnPOSearch;

            clsData.ConnVistaDB = clsGl.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.FillDataTableVistaDB();

            if (clsData.ErrorReturn == "")
            {
                dtDataOut = clsData.DataOut;
            }
            else
            {
                sErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
        }

        #endregion

    }
}
