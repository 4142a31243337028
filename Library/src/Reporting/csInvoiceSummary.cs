/*
 * Fills Invoice_Summary.xml from invoice stored procedures called with the base class's date
 * range.
 */
using Library.Tools.Helpers;
using TaltaTia;

namespace Reporting
{
    public class csInvoiceSummary : RangeReportBase
    {
        

        public csInvoiceSummary()
            : base("Invoice_Summary.xml")
        { }

        public void InvoiceSummary()
        {
            RunReport("sp_Reports_Invoice_Details");
        }

        public void InvoiceProfit()
        {
            RunReport("sp_Reports_Invoice_Profit");
        }

        /// <summary>
        /// Appends the two quoted dates, giving e.g. sp_Reports_Invoice_Profit '&lt;from&gt;',
        /// '&lt;to&gt;'.
        /// </summary>
        private void RunReport(string spReportName)
        {
            FillReportData(spReportName + RangeDate, XmlPath, false);
        }

        /// <summary>
        /// Ignores the date range and keeps only two rows, written to the same output file.
        /// </summary>
        public void GetSomeInvoicesSummary()
        {
            string sql = "SELECT TOP 2 * FROM [vw_Reports_Invoice_Details]";
            FillReportData(sql, XmlPath, false);
        }
    }
}
