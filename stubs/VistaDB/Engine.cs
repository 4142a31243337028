// Part of the VistaDB stand-in: runs the SQL that VistaDB 4 was given on SQLite (Mono.Data.Sqlite).
// - The database file must exist (an empty file is an empty database), as VistaDB will not open a missing one.
// - A script is split into batches at lines holding only GO; batches holding only comments are skipped.
// - A batch "CREATE PROCEDURE name @a TYPE, @b TYPE AS body" is stored in the database file (table vdb_Procedures).
//   The body is SQLite SQL with ';' between statements; a last "RETURN <expr>" gives the return value, and the
//   result of its last SELECT is what an adapter fills.
// - A procedure runs by name (CommandType.StoredProcedure: parameters matched by name, undeclared ones ignored,
//   missing ones NULL) or from text "sp_Name 5, 'x'" (arguments by position).
// - T-SQL that SQLite lacks is translated: SELECT TOP n, ISNULL, @@IDENTITY, GETDATE(), and date literals
//   'MM/dd/yyyy HH:mm:ss' (the reports' ranges, also as procedure arguments) become the stored form 'yyyy-MM-dd HH:mm:ss'.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using VistaDB.Provider;

namespace VistaDB
{
    internal static class Engine
    {
        internal static string PathOf(string connectionString)
        {
            var s = connectionString ?? "";
            var i = s.IndexOf('=');
            return (i >= 0 ? s.Substring(i + 1) : s).Trim().Replace('\\', '/');
        }

        internal static SqliteConnection Open(string path)
        {
            path = path.Replace('\\', '/');
            if (!File.Exists(path)) throw new FileNotFoundException("Database file not found: " + path, path);
            var c = new SqliteConnection("Data Source=" + path);
            c.Open();
            return c;
        }

        /// <summary>Runs the command; fills target (when given) with the last result set.</summary>
        internal static void Run(VistaDBCommand command, DataTable target)
        {
            var own = command.Connection.Sqlite == null;
            if (own) command.Connection.Open();
            try
            {
                var db = command.Connection.Sqlite;
                if (command.CommandType == CommandType.StoredProcedure)
                {
                    var args = command.Parameters.Where(p => p.Direction != ParameterDirection.ReturnValue)
                        .ToDictionary(p => p.ParameterName.TrimStart('@'), p => p.Value, StringComparer.OrdinalIgnoreCase);
                    var rv = command.Parameters.Find(p => p.Direction == ParameterDirection.ReturnValue);
                    var ret = RunProcedure(db, command.CommandText.Trim(), args, null, target);
                    if (rv != null) rv.Value = ret == null || ret == DBNull.Value ? (object)DBNull.Value : Convert.ToInt32(ret);
                    return;
                }
                foreach (var text in Regex.Split(command.CommandText ?? "", @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    var batch = Regex.Replace(text, @"^\s*(--[^\n]*(\n|$)\s*)*", "");
                    if (batch.Length == 0) continue;
                    var create = Regex.Match(batch, @"^\s*CREATE\s+PROC(?:EDURE)?\s+\[?(\w+)\]?(.*?)\bAS\b(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    if (create.Success)
                    {
                        Query(db, "CREATE TABLE IF NOT EXISTS vdb_Procedures (Name TEXT PRIMARY KEY COLLATE NOCASE, Params TEXT, Body TEXT)", null, null);
                        Query(db, "INSERT OR REPLACE INTO vdb_Procedures VALUES (@n, @p, @b)",
                            new Dictionary<string, object> { { "@n", create.Groups[1].Value }, { "@p", create.Groups[2].Value }, { "@b", create.Groups[3].Value } }, null);
                        continue;
                    }
                    var call = Regex.Match(batch, @"^\s*(?:EXEC(?:UTE)?\s+)?(\w+)(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    if (call.Success && FindProcedure(db, call.Groups[1].Value) != null)
                        RunProcedure(db, call.Groups[1].Value, null, SplitArgs(UsDates(call.Groups[2].Value)), target);
                    else
                        Query(db, Translate(batch), null, target);
                }
            }
            finally
            {
                if (own) command.Connection.Close();
            }
        }

        private static string[] FindProcedure(SqliteConnection db, string name)
        {
            var t = new DataTable();
            Query(db, "SELECT Params, Body FROM vdb_Procedures WHERE Name = @n",
                new Dictionary<string, object> { { "@n", name } }, t, true);
            return t.Rows.Count == 0 ? null : new[] { (string)t.Rows[0][0], (string)t.Rows[0][1] };
        }

        /// <summary>Runs a stored procedure with arguments by name or by position; returns its RETURN value.</summary>
        private static object RunProcedure(SqliteConnection db, string name, Dictionary<string, object> byName, List<object> byPosition, DataTable target)
        {
            var proc = FindProcedure(db, name);
            if (proc == null) throw new Exception("Stored procedure '" + name + "' not found.");
            var declared = Regex.Matches(proc[0], @"@(\w+)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            var values = new Dictionary<string, object>();
            for (var i = 0; i < declared.Count; i++)
            {
                object v = null;
                if (byName != null) byName.TryGetValue(declared[i], out v);
                else if (i < byPosition.Count) v = byPosition[i];
                values["@" + declared[i]] = v;
            }
            var body = Regex.Replace(proc[1].Trim(), @"^BEGIN\b(.*)\bEND\s*;?$", "$1", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            var ret = Regex.Matches(body, @"(^|;|\n)\s*RETURN\s+(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline).Cast<Match>().LastOrDefault();
            if (ret != null) body = body.Substring(0, ret.Index);
            if (body.Trim().Length > 0) Query(db, Translate(body), values, target);
            if (ret == null) return 0;
            var t = new DataTable();
            Query(db, "SELECT " + Translate(ret.Groups[2].Value), values, t);
            return t.Rows[0][0];
        }

        /// <summary>The positional arguments of "sp_Name 5, 'x'": quoted strings, numbers, NULL, True/False.</summary>
        private static List<object> SplitArgs(string text)
        {
            var list = new List<object>();
            foreach (Match m in Regex.Matches(text, @"\s*('(?:[^']|'')*'|[^,]*?)\s*(,|$)"))
            {
                var a = m.Groups[1].Value;
                if (m.Index >= text.Length && m.Length == 0) break;
                if (a.StartsWith("'")) list.Add(a.Substring(1, a.Length - 2).Replace("''", "'"));
                else if (long.TryParse(a, NumberStyles.Integer, CultureInfo.InvariantCulture, out var l)) list.Add(l);
                else if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out var d)) list.Add(d);
                else if (bool.TryParse(a, out var b)) list.Add(b);
                else list.Add(a.Equals("NULL", StringComparison.OrdinalIgnoreCase) || a.Length == 0 ? null : a);
            }
            return list;
        }

        /// <summary>Date literals 'MM/dd/yyyy HH:mm:ss' (en-US, as VistaDB reads them) in the stored text form.</summary>
        private static string UsDates(string sql)
        {
            return Regex.Replace(sql, @"'(\d\d)/(\d\d)/(\d{4}) (\d\d:\d\d:\d\d)'", "'$3-$1-$2 $4'");
        }

        /// <summary>Turns the T-SQL the code uses into SQLite SQL.</summary>
        internal static string Translate(string sql)
        {
            sql = UsDates(sql);
            sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            Match top;
            while ((top = Regex.Match(sql, @"\bSELECT\s+TOP\s+\(?(\d+)\)?\s", RegexOptions.IgnoreCase)).Success)
            {
                var end = sql.IndexOf(';', top.Index);
                if (end < 0) end = sql.TrimEnd().Length;
                sql = sql.Substring(0, top.Index) + "SELECT " + sql.Substring(top.Index + top.Length, end - top.Index - top.Length)
                    + " LIMIT " + top.Groups[1].Value + sql.Substring(end);
            }
            return sql;
        }

        /// <summary>Value as SQLite stores it: bool as 0/1, dates as text, decimal as a number.</summary>
        internal static object ToSqlite(object v)
        {
            if (v == null) return DBNull.Value;
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (v is decimal || v is float) return Convert.ToDouble(v);
            if (v is Guid) return v.ToString();
            return v;
        }

        /// <summary>Runs SQL (one or more statements); target gets the last result set, typed by the declared column types.</summary>
        internal static void Query(SqliteConnection db, string sql, Dictionary<string, object> parameters, DataTable target, bool ignoreErrors = false)
        {
            using (var cmd = db.CreateCommand())
            {
                cmd.CommandText = sql;
                if (parameters != null)
                    foreach (var p in parameters) cmd.Parameters.Add(new SqliteParameter(p.Key, ToSqlite(p.Value)));
                SqliteDataReader r;
                try { r = cmd.ExecuteReader(); }
                catch (SqliteException) { if (ignoreErrors) return; throw; }
                using (r)
                {
                    do
                    {
                        if (r.FieldCount == 0 || target == null) continue;
                        var rows = new List<object[]>();
                        while (r.Read())
                        {
                            var row = new object[r.FieldCount];
                            for (var i = 0; i < row.Length; i++)
                            {
                                try { row[i] = r.GetValue(i); } catch (FormatException) { row[i] = DBNull.Value; }
                            }
                            rows.Add(row);
                        }
                        target.Clear();
                        target.Columns.Clear();
                        for (var i = 0; i < r.FieldCount; i++)
                        {
                            // A column with no declared type (an expression) takes a type that holds all of its values:
                            // SQLite hands back whole amounts as Int64 and the others as Double.
                            var types = rows.Select(x => x[i]).Where(x => x != DBNull.Value).Select(x => x.GetType()).Distinct().ToList();
                            var type = r.GetDataTypeName(i) != "" ? r.GetFieldType(i) : types.Count == 0 ? typeof(string)
                                : types.Count == 1 ? types[0] : types.Contains(typeof(string)) ? typeof(string) : typeof(double);
                            var colName = r.GetName(i);
                            for (var n = 1; target.Columns.Contains(colName); n++) colName = r.GetName(i) + n;
                            target.Columns.Add(colName, type);
                        }
                        foreach (var row in rows)
                        {
                            for (var i = 0; i < row.Length; i++)
                                if (row[i] != DBNull.Value && row[i].GetType() != target.Columns[i].DataType)
                                    row[i] = Convert.ChangeType(row[i], target.Columns[i].DataType, CultureInfo.InvariantCulture);
                            target.Rows.Add(row);
                        }
                    } while (r.NextResult());
                }
            }
        }
    }
}
