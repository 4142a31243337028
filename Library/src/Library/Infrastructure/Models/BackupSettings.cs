namespace Library.Infrastructure.Models
{
    /// <summary>
    /// The stored backup schedule; FrequencyId matches FrequencyOptionEnum and WeekOptionId
    /// WhichWeekOptionEnum.
    /// </summary>
    public class BackupSettings
    {
        public int BackupSettingsId { get; set; }
        public string Location { get; set; }
        public int FrequencyId { get; set; }
        public int WeekOptionId { get; set; }
        public string Day { get; set; }
        public string Hour { get; set; }
        public string Minute { get; set; }
        public string TimeFormat { get; set; }
    }
}
