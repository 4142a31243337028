/*
 * Gets one purchase order as a sample: SearchSomePO asks for a one-record search, and GetSomePO
 * converts its first row to a csPO or returns null when the search fails.
 */
using PurchaseOrder;
using Library.Tools.Helpers;

namespace Library.Services
{
    public class POService : ServiceBase
    {
        private csPOSearch SearchSomePO()
        {
            var po = new csPOSearch
                       {
                           Records = "1"
                       };
            po.SearchPOs();

            return PrepareResult(po);
        }
        public csPO GetSomePO()
        {
            var search = SearchSomePO();
            if (search == null)
            {
                return null;
            }
            return search.DataOut.DataTableToSingle<csPO>();
        }
    }
}
