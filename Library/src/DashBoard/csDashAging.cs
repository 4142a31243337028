/*
 * Fetches the dashboard aging table by running one stored procedure with no arguments; on success
 * ReportOut holds the returned table, otherwise ErrorReturn holds the helper's message and
 * ReportOut keeps its earlier value.
 */
using System.Data;
using Library.Tools;

namespace DashBoard
{
    public class csDashAging
    {
        private long lngInvoice_ID = 0;
        private DataTable dtReportOut;
        private string sErrorReturn = "";

        public long Invoice_ID
        {
            get
            {
                return lngInvoice_ID;
            }
            set
            {
                lngInvoice_ID = value;
            }
        }

        public DataTable ReportOut
        {
            get
            {
                return dtReportOut;
            }
            set
            {
                dtReportOut = value;
            }
        }

        public string ErrorReturn
        {
            get
            {
                return sErrorReturn;
            }
            set
            {
                sErrorReturn = value;
            }
        }

        public void DashAgingReport()
        {
            
            string sSQL = "sp_Customers_Get_30_60_90_ALL";
            // Cleared first so a message from an earlier call does not remain after a successful
            // one.
            this.ErrorReturn = "";

            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData cData = new TaltaTia.csData();
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = sSQL;
            cData.FillDataTableVistaDB();
            // An empty ErrorReturn from the data helper is the success signal; DataOut is read
            // only then.
            if (cData.ErrorReturn == "")
            {
                this.dtReportOut = cData.DataOut;
            }
            else
            {
                this.ErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }
    }
}
