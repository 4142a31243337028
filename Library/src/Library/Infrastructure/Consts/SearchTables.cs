/*
 * Maps each entity kind to a database table name; most carry a tbl prefix, but purchase orders use
 * tblPO.
 */
namespace Library.Infrastructure.Consts
{
    public static class SearchTables
    {
        public const string Customer = "tblCustomers";
        public const string Product = "tblProducts";
        public const string Invoice = "tblInvoices";
        public const string Quote = "tblQuotes";
        public const string Vendor = "tblVendors";
        public const string PurchaseOrder = "tblPO";
        /// <summary>
        /// Has no prefix and matches the Table attribute name on ICreditNote.
        /// </summary>
        public const string CreditNote = "CreditNote";
    }
}
