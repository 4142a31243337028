// Part of the VistaDB stand-in: runs VistaDB's SQL on SQLite (Mono.Data.Sqlite).
using System;
using System.Data;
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
            var c = new SqliteConnection("Data Source=" + path);
            c.Open();
            return c;
        }

        internal static DataTable Run(VistaDBCommand command)
        {
            throw new NotImplementedException();
        }
    }
}
