/*
 * Builds a SELECT TOP query from a search filter and a table, then appends equality conditions and
 * an optional ORDER BY. Equal conditions on the same field are ORed inside one parenthesised
 * group, and different fields are ANDed. GetSqlQuery closes the last group, so call it once, after
 * all conditions.
 */
using Library.Infrastructure.Models;

namespace Library.Tools
{
    public class SqlQueryGenerator
    {
        private string _sql;
        private string _close = "";
        public string OrderBy { get; set; }
        public bool OrderByDesc { get; set; }
        public SqlQueryGenerator(SearchFilter filter, string from)
        {
            if(filter.Records == "All")
            {
                // This changes the caller's filter object, not a copy, replacing "All" with a very
                // large row count.
                filter.Records = "1000000000";
            }
            // The operator's "<value>" placeholder receives the search text with each single quote
            // doubled.
            _sql = string.Format("SELECT TOP {0} * FROM {1} WHERE {2}", filter.Records, from, filter.SearchBy + filter.SearchOperator.Replace("<value>", EscapeLiteral(filter.SearchText)));
        }

        private static string EscapeLiteral(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        private void AddObjectEqualCondition(string field, object value)
        {
            // Trace: A=1, A=2, then B=3 yields " And (A = 1 Or A = 2) And (B = 3", and GetSqlQuery
            // adds the final ")". The first group has no ")" before it because _close starts
            // empty.
            if (_sql.Contains("And (" + field + " ="))
            {
                _sql += " Or " + field + " = " + value;
            }
            else
            {
                _sql += _close + " And (" + field + " = " + value;
                _close = ")";
            }
        }

        public void AddEqualCondition(string field, string value)
        {
            AddObjectEqualCondition(field, "'" + EscapeLiteral(value) + "'");
        }

        public void AddEqualCondition(string field, int value)
        {
            AddObjectEqualCondition(field, value);
        }

        public void AddEqualCondition(string field, bool value)
        {
            // Booleans are written as 1 or 0.
            AddObjectEqualCondition(field, value ? 1: 0);
        }

        public string GetSqlQuery()
        {
            _sql += _close;
            if(!string.IsNullOrEmpty(OrderBy))
            {
                _sql += string.Format(" ORDER BY {0} {1}", OrderBy, OrderByDesc ? "Desc" : "");
            }
            return _sql;
        }
    }
}
