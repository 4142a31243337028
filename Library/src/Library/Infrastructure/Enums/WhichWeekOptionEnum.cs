/*
 * Week ordinals numbered from 1, so a default value of 0 matches no member.
 */
namespace Library.Infrastructure.Enums
{
    public enum WhichWeekOptionEnum
    {
        First = 1,
        Second,
        Third
    }
}
