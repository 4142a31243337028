namespace Library.Infrastructure.Models
{
    /// <summary>
    /// Credit note item search (vw_CreditNoteItem_Search).
    /// </summary>
    public class SearchFilterCreditNoteItem : SearchFilter
    {
        public SearchFilterCreditNoteItem()
        {
            SearchBy = "[Product_Name]";
        }
    }
}
