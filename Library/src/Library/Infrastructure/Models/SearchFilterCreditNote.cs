namespace Library.Infrastructure.Models
{
    /// <summary>
    /// Credit note search (vw_CreditNote_Search); each ticked status is one of the statuses looked for.
    /// </summary>
    public class SearchFilterCreditNote : SearchFilter
    {
        public SearchFilterCreditNote()
        {
            SearchBy = "[Customer_Name]";
        }

        public bool Applied { get; set; }
        public bool Unused { get; set; }
        public bool Voided { get; set; }
    }
}
