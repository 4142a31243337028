namespace Library.Infrastructure.Enums
{
    /// <summary>
    /// Stored in the database, so existing numbers must not be renumbered.
    /// </summary>
    public enum ProductItemTypeEnum // used to identify what type of item it is in the database
    {
        Invoice = 0,
        CreditNote = 1,
        Quote = 2
    }
}
