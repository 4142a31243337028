/*
 * Builds a Top-N vendor lookup query from settable search options, runs it, and exposes either the
 * result table or the error text. Callers set Records, SearchBy, SearchOperator and SearchText,
 * then call SearchVendors. SearchVendors builds the SQL through the private ReturnVendorSearch
 * getter and passes it to a csData instance on the global connection. Results are read back
 * afterwards from DataOut and ErrorReturn.
 */
using System.Data;

using System.Windows.Forms;
using System.Data.SqlClient;

using TaltaTia;

namespace Vendors
{
    public class csVendorSearch
    {
        #region "Class Declarations"

        private string sErrorReturn = "";

        private DataTable dtDataOut;

        private string sRecords = "25";
        private string sSearchBy = "Company_Name";
        /// <summary>
        /// Template appended after the column name; its &lt;value&gt; token is replaced by the
        /// search text, so the default gives a contains match such as Like '%acme%'.
        /// </summary>
        private string sSearchOperator = " Like '%<value>%'";
        private string sSearchText = "";
        #endregion

        #region "Methods"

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

        public string ErrorReturn
        {
            get { return sErrorReturn; }
        }


        private string ReturnVendorSearch
        {
            get
            {
                // Writes through the Records setter, so "All" is replaced in the field itself and
                // later calls see "1000000000".
                if (sRecords == "All")
                {
                    Records = "1000000000";
                }

                long lngRecords;
                // NumberStyles.None accepts digits only, so " 25", "-5" or "abc" fall back to 25.
                if (!long.TryParse(sRecords, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out lngRecords))
                {
                    lngRecords = 25;
                }

                // Strips leading [ and trailing ] and doubles any inner ], so "[Phone]" stays
                // [Phone] and Company]Name becomes [Company]]Name]; null gives [].
                string sColumn = "[" + (sSearchBy ?? "").Trim().TrimStart('[').TrimEnd(']').Replace("]", "]]") + "]";

                string sSQL = "";
                sSQL = sSQL + "Select Top " + lngRecords.ToString(System.Globalization.CultureInfo.InvariantCulture);
                sSQL = sSQL + "    Vendor_ID ";
                sSQL = sSQL + "    , False as [Selected] ";
                sSQL = sSQL + "    , Acct_Number as [Account Number] ";
                sSQL = sSQL + "    , Company_Name as [Company Name] ";
                sSQL = sSQL + "    , Contact_Name as [Contact Name] ";
                sSQL = sSQL + "    , Phone as [Phone] ";
                sSQL = sSQL + "    , Fax as [Fax] ";
                sSQL = sSQL + "    , email as [Email] ";
                sSQL = sSQL + "From tblVendors ";
                // Single quotes in the text are doubled before substitution, so O'Neil gives Like
                // '%O''Neil%'.
                sSQL = sSQL + "WHERE " + sColumn + sSearchOperator.Replace("<value>", (sSearchText ?? "").Replace("'", "''"));
                sSQL = sSQL + " ORDER BY Company_Name";
                
                return sSQL;
            }
        }


        public void SearchVendors()
        {
            string sSQL = ReturnVendorSearch;

            Library.Tools.csGlobal clsGl = new Library.Tools.csGlobal();

            TaltaTia.csData clsData = new TaltaTia.csData();

            clsData.ConnVistaDB = clsGl.Conn.ToString();

            clsData.SQL = sSQL;

            clsData.FillDataTableVistaDB();
            // On failure DataOut keeps whatever table an earlier search left there.
            if (clsData.ErrorReturn == "")
            {
                dtDataOut = clsData.DataOut;
                sErrorReturn = "";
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
