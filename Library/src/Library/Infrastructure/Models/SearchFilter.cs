namespace Library.Infrastructure.Models
{
    /// <summary>
    /// What a search looks for: SearchOperator holds "&lt;value&gt;", which is replaced by
    /// SearchText; Records is a row count or "All".
    /// </summary>
    public class SearchFilter
    {
        public string Records { get; set; } = "25";
        public string SearchBy { get; set; }
        public string SearchOperator { get; set; } = " Like '%<value>%'";
        public string SearchText { get; set; } = "";
    }
}
