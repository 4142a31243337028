/*
 * Builds a SQL query over tblInvoices from settings a caller assigns through write-only
 * properties, runs it, and exposes the rows as a DataTable. ReturnInvoiceSearch assembles the text
 * from a row limit, a search column, an operator template with a "<value>" slot for the search
 * text, and an optional status filter from the Paid, Pending and Voided flags. SearchInvoice runs
 * that text and keeps either the result or the error message. Settings persist between calls.
 */
using System;
using TaltaTia;
using Library.Search;
using Library.Tools;
using System.Data;

namespace Invoices
{
    public class csInvoiceSearch : SearchDataBase
    {
        System.Data.DataTable dtInvoiceSearch;
        bool bPaid;
        bool bPending;
        bool bVoided;

        #region "Properties"
        public bool Paid
        {
            set { bPaid = value; }
        }

        public bool Pending
        {
            set { bPending = value; }
        }

        public bool Voided
        {
            set { bVoided = value; }
        }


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

        public System.Data.DataTable InvoiceResults
        {
            get { return dtInvoiceSearch; }
        }


        private string ReturnInvoiceSearch
        {
            get
            {
                // "All" is assigned through the Records setter, so sRecords keeps "1000000000" for
                // later searches too.
                if (sRecords == "All")
                {
                    Records = "1000000000";
                }

                string sSQL = "";

                sSQL = sSQL + "Select Top " + sRecords;
                sSQL += "    Invoice_ID ";
                // Constant column, so every returned row starts unselected.
                sSQL += "    , False as [Selected] ";
                sSQL += "    , Customer_ID ";
                sSQL += "    , Invoice_Date as [Invoice Date] ";
                sSQL += "    , Invoice_Number as [Invoice #] ";
                sSQL += "    , Status ";
                sSQL += "    , Customer_Number as [Customer #] ";
                sSQL += "    , Customer_Name as [Customer Name] ";
                sSQL += "    , Total ";
                // Amount paid so far: a Total of 100 with BalanceDue 40 gives Payments 60.
                sSQL += "    , Total - BalanceDue as [Payments] ";
                sSQL += "    , BalanceDue as [Balance] ";
                sSQL += "    , Pay_By as [Date Due] ";
                sSQL += "    , Emailed_On as [Emailed On] ";
                sSQL += "    , Printed_On as [Printed On] ";
                sSQL += "From tblInvoices ";
                // The operator template must contain "<value>". Single quotes in the text are
                // doubled so it stays inside the literal: O'Neil under the default template
                // becomes Like '%O''Neil%'. A null search text counts as empty, which with the
                // defaults gives Customer_Name Like '%%'.
                sSQL = sSQL + "WHERE " + sSearchBy.ToString() + sSearchOperator.Replace("<value>", (sSearchText ?? "").Replace("'", "''"));

                if (bPaid == true)
                {
                    sSQL += " And (Status = 'Paid'";
                }
                if (bPending == true)
                {
                    // The first flag that is set opens the parenthesis, and later ones join it
                    // with Or, so Paid and Void give " And (Status = 'Paid' Or Status = 'Void'".
                    if (sSQL.Contains("And (Status ="))
                    {
                        sSQL += " Or Status = 'Pending'";
                    }
                    else
                    {
                        sSQL += " And (Status = 'Pending'";
                    }
                }
                if (bVoided == true)
                {
                    if (sSQL.Contains("And (Status ="))
                    {
                        sSQL += " Or Status = 'Void'";
                    }
                    else
                    {
                        sSQL += " And (Status = 'Void'";
                    }
                }

                // Closes the parenthesis only when a status filter was opened. With no flag set
                // there is no status condition.
                sSQL += (sSQL.Contains("And (Status =") ? ")" : "") + " ORDER BY Invoice_Number Desc";

                return sSQL;
            }
        }
        #endregion

        /// <summary>
        /// The defaults return the 25 highest invoice numbers whose Customer_Name contains the
        /// text.
        /// </summary>
        private string sRecords = "25";
        private string sSearchBy = "Customer_Name";
        private string sSearchOperator = " Like '%<value>%'";
        private string sSearchText = "";

        public void SearchInvoice()
        {
            string strSQL = ReturnInvoiceSearch;
            csGlobal Global = new csGlobal();

            csData objData = new csData();
            objData.ConnVistaDB = Global.Conn.ToString();
            objData.SQL = strSQL;
            objData.FillDataTableVistaDB();

            if (objData.ErrorReturn == "")
            {
                dtInvoiceSearch = objData.DataOut;
            }
            else
            {
                // On failure dtInvoiceSearch keeps its previous value, which is null before any
                // successful search.
                sErrorReturn = objData.ErrorReturn;
            }
            objData = null;
        }
    }
}
