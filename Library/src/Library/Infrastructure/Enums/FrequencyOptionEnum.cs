namespace Library.Infrastructure.Enums
{
    /// <summary>
    /// Values start at 1, so a zero value matches no member.
    /// </summary>
    public enum FrequencyOptionEnum //= 1 for disable radio option, 2 for daily options, 3 for weekly and 4 for monthly
    {
        Disable = 1,
        Daily,
        Weekly,
        Monthly
    }
}
