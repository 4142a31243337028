// Stands in for the VistaDB 4 ADO.NET provider (VistaDB.Provider): the connection, command, data adapter and
// parameter members that TaltaTia/csData.cs and DataClasses.Old.cs call, handing the work to SQLite (Engine.cs).
using System;
using System.Collections.Generic;
using System.Data;

namespace VistaDB
{
    public enum VistaDBType { Int }

    public enum VistaDBDatabaseOpenMode { ExclusiveReadWrite, NonexclusiveReadWrite }
}

namespace VistaDB.Provider
{
    public class VistaDBConnectionStringBuilder
    {
        public string DataSource { get; set; }
        public string ConnectionString { get { return "Data Source = " + DataSource; } }
    }

    public class VistaDBConnection : IDisposable
    {
        internal Mono.Data.Sqlite.SqliteConnection Sqlite;

        public VistaDBConnection() { }
        public VistaDBConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString { get; set; }

        internal string FilePath { get { return Engine.PathOf(ConnectionString); } }

        public void Open()
        {
            if (Sqlite != null) return;
            Sqlite = Engine.Open(FilePath);
        }

        public void Close()
        {
            if (Sqlite == null) return;
            Sqlite.Dispose();
            Sqlite = null;
        }

        public void Dispose() { Close(); }
    }

    public class VistaDBParameter
    {
        public string ParameterName { get; set; }
        public SqlDbType DbType { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public object Value { get; set; }
    }

    public class VistaDBParameterCollection : List<VistaDBParameter>
    {
        public VistaDBParameter Add(string name, SqlDbType type)
        {
            var p = new VistaDBParameter { ParameterName = name, DbType = type };
            Add(p);
            return p;
        }

        public VistaDBParameter Add(string name, VistaDBType type)
        {
            return Add(name, SqlDbType.Int);
        }

        public VistaDBParameter this[string name]
        {
            get { return Find(p => string.Equals(p.ParameterName, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class VistaDBCommand : IDisposable
    {
        public VistaDBCommand(string sql, VistaDBConnection connection)
        {
            CommandText = sql;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; } = CommandType.Text;
        public VistaDBConnection Connection { get; set; }
        public VistaDBParameterCollection Parameters { get; } = new VistaDBParameterCollection();

        public int ExecuteNonQuery()
        {
            Engine.Run(this, null);
            // Always returns 0, unlike a DbCommand, whose ExecuteNonQuery reports the number of
            // rows affected.
            return 0;
        }

        public void Dispose() { }
    }

    public class VistaDBDataAdapter : IDisposable
    {
        public VistaDBDataAdapter() { }
        public VistaDBDataAdapter(VistaDBCommand command) { SelectCommand = command; }
        public VistaDBDataAdapter(string sql, VistaDBConnection connection) { SelectCommand = new VistaDBCommand(sql, connection); }

        public VistaDBCommand SelectCommand { get; set; }

        public int Fill(DataTable table)
        {
            Engine.Run(SelectCommand, table);
            table.AcceptChanges(); // filled rows are Unchanged, as after a DbDataAdapter's Fill
            return table.Rows.Count;
        }

        public int Fill(DataSet dataSet)
        {
            var table = new DataTable("Table");
            Fill(table);
            // Every call adds a new table named Table, so a second Fill of the same DataSet throws
            // on the duplicate name. DbDataAdapter instead refills the Table it already holds.
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }

        public void Dispose() { }
    }
}
