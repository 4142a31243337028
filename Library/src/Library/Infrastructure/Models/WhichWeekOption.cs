namespace Library.Infrastructure.Models
{
    /// <summary>
    /// A week of the month offered for the monthly backup; WeekOptionId matches WhichWeekOptionEnum.
    /// </summary>
    public class WhichWeekOption
    {
        public int WeekOptionId { get; set; }
        public string WeekOptionName { get; set; }
    }
}
