/*
 * Loads quotes for two uses: a sample quote taken from a one-record search, and the report data
 * set for printing a quote. Both are checked through PrepareResult.
 */
using QuoteReports;
using Quotes;
using Library.Tools.Helpers;

namespace Library.Services
{
    public class QuoteService : ServiceBase
    {
        private csQuoteSearch SearchSomeQuote()
        {
            var quote = new csQuoteSearch
                       {
                           Records = "1"
                       };
            quote.SearchQuote();

            return PrepareResult(quote);
        }
        /// <summary>
        /// Converts the first search result row to a csQuotes, or returns null when the search
        /// fails.
        /// </summary>
        public csQuotes GetSomeQuote()
        {
            var search = SearchSomeQuote();
            if (search == null)
            {
                return null;
            }
            return search.QuoteResults.DataTableToSingle<csQuotes>();
        }

        /// <summary>
        /// Loads the report data for the quote. PrepareResult is given an "Error Printing" caption,
        /// an OK button and an error icon for a failure.
        /// </summary>
        public csQuoteDataSet GetQuoteForPrint(long quoteId)
        {
            var qSet = new csQuoteDataSet
                       {
                           Quote_ID = quoteId
                       };
            qSet.SelectQuoteReport();
            return PrepareResult(qSet, "Error Printing", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

    }
}
