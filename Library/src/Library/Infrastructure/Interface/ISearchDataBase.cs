/*
 * Lets an implementer expose search results as a DataTable along with a read-only error text.
 */
using System.Data;
using Library.Attributes;

namespace Library.Infrastructure.Interface
{
    [Library.Attributes.DbIgnore()]
    public interface ISearchDataBase
    {
        string ErrorReturn { get; }
        DataTable DataOut { get; set; }
    }
}
