/*
 * Gives names to SQL error numbers 146 and 147 for duplicate index and column names.
 */
namespace Library.Infrastructure.Enums
{
    public enum SqlErrorCode
    {
        DuplicateIndexName = 146,
        DuplicateColumnName = 147
    }
}
