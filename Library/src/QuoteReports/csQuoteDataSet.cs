/*
 * Fetches the print data of one quote and saves it as an XML file that includes its schema.
 */
using System.Data;
using Library.Tools;
using Library.Search;
using Library.Infrastructure.Models;

namespace QuoteReports
{
    public class csQuoteDataSet : SearchDataBase
    {
        long lngQuote_ID = 0;

        DataTable dtReportOut;

        public long Quote_ID
        {
            get
            {
                return lngQuote_ID;
            }
            set
            {
                lngQuote_ID = value;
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
      
        /// <summary>
        /// Runs sp_Quote_Select_Print for Quote_ID. On success it keeps the table and overwrites
        /// QuoteReport.xml in PathHelper.EvraTixData; on failure it stores the message in
        /// sErrorReturn and writes no file.
        /// </summary>
        public void SelectQuoteReport()
        {
            string strSQL = "sp_Quote_Select_Print " + Quote_ID;

            DataResult result = ExecuteSql(strSQL);

            if (result.ErrorReturn == "")
            {
                dtReportOut = result.DataOut;

                dtReportOut.WriteXml(System.IO.Path.Combine(Library.Tools.Helpers.PathHelper.EvraTixData, "QuoteReport.xml"), XmlWriteMode.WriteSchema);
            }
            else
            {
                sErrorReturn = result.ErrorReturn;
            }
        }
    }
}
