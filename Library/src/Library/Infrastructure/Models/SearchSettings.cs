namespace Library.Infrastructure.Models
{
    /// <summary>
    /// One saved search field of a search table.
    /// </summary>
    public class SearchSettings
    {
        public long SearchSetID { get; set; }
        public string SearchTable { get; set; }
        public string SearchField { get; set; }
        public string DisplayAs { get; set; }
    }
}
