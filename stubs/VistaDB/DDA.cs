// Stands in for VistaDB 4's direct data access layer (VistaDB.DDA): PackDatabase and the table insert
// (OpenDatabase, OpenTable, Insert, Put*, Post, Get) that csData.PackDatabase and csData.AddRecordDDA call, over SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace VistaDB.DDA
{
    public interface IVistaDBValue
    {
        object Value { get; }
    }

    public interface IVistaDBTable : IDisposable
    {
        void Insert();
        void PutBinary(string column, byte[] value);
        void PutBoolean(string column, bool value);
        void PutByte(string column, byte value);
        void PutDateTime(string column, DateTime value);
        void PutDecimal(string column, decimal value);
        void PutDouble(string column, double value);
        void PutGuid(string column, Guid value);
        void PutInt16(string column, short value);
        void PutInt64(string column, long value);
        void PutSingle(string column, float value);
        void PutInt32(string column, int value);
        void PutString(string column, string value);
        void Post();
        IVistaDBValue Get(int index);
        void Close();
    }

    public interface IVistaDBDatabase : IDisposable
    {
        IVistaDBTable OpenTable(string name, bool exclusive, bool readOnly);
    }

    public interface IVistaDBDDA : IDisposable
    {
        void PackDatabase(string fileName, string encryptionPhrase, bool backup, object callback);
        IVistaDBDatabase OpenDatabase(string fileName, VistaDBDatabaseOpenMode mode, string encryptionPhrase);
    }

    public class VistaDBEngine
    {
        public static VistaDBEngine Connections { get; } = new VistaDBEngine();

        public IVistaDBDDA OpenDDA() { return new Dda(); }

        private class Dda : IVistaDBDDA
        {
            /// <summary>Packs the file (SQLite VACUUM); with backup a copy of the file is kept as name.bak first.</summary>
            public void PackDatabase(string fileName, string encryptionPhrase, bool backup, object callback)
            {
                var path = fileName.Replace('\\', '/');
                if (!File.Exists(path)) throw new FileNotFoundException("Database not found.", path);
                if (backup) File.Copy(path, path + ".bak", true);
                using (var db = Engine.Open(path)) Engine.Query(db, "VACUUM", null, null);
            }

            public IVistaDBDatabase OpenDatabase(string fileName, VistaDBDatabaseOpenMode mode, string encryptionPhrase)
            {
                // The mode and encryptionPhrase are ignored here and no file is opened or checked.
                // A missing file only fails when OpenTable calls Engine.Open, unlike VistaDB,
                // where OpenDatabase opens the database itself.
                return new Database { Path = fileName };
            }

            public void Dispose() { }
        }

        private class Database : IVistaDBDatabase
        {
            public string Path;

            public IVistaDBTable OpenTable(string name, bool exclusive, bool readOnly)
            {
                // Each table opens its own SQLite connection, which its Close or Dispose releases.
                // Disposing the Database closes nothing.
                return new Table { Db = Engine.Open(Path), Name = name };
            }

            public void Dispose() { }
        }

        private class TableValue : IVistaDBValue
        {
            public object Value { get; set; }
        }

        /// <summary>Insert starts a row, Put* fill it, Post writes it; Get reads a column of the posted row.</summary>
        private class Table : IVistaDBTable
        {
            public SqliteConnection Db;
            public string Name;
            private Dictionary<string, object> row = new Dictionary<string, object>();
            private long lngRowId;

            public void Insert() { row.Clear(); }
            public void PutBinary(string column, byte[] value) { row[column] = value; }
            public void PutBoolean(string column, bool value) { row[column] = value; }
            public void PutByte(string column, byte value) { row[column] = (long)value; }
            public void PutDateTime(string column, DateTime value) { row[column] = value; }
            public void PutDecimal(string column, decimal value) { row[column] = value; }
            public void PutDouble(string column, double value) { row[column] = value; }
            public void PutGuid(string column, Guid value) { row[column] = value; }
            public void PutInt16(string column, short value) { row[column] = (long)value; }
            public void PutInt64(string column, long value) { row[column] = value; }
            public void PutSingle(string column, float value) { row[column] = value; }
            public void PutInt32(string column, int value) { row[column] = (long)value; }
            public void PutString(string column, string value) { row[column] = value; }

            public void Post()
            {
                var cols = row.Keys.ToList();
                var sql = cols.Count == 0 ? "INSERT INTO [" + Name + "] DEFAULT VALUES"
                    : "INSERT INTO [" + Name + "] ([" + string.Join("], [", cols) + "]) VALUES (" + string.Join(", ", cols.Select((c, i) => "@p" + i)) + ")";
                Engine.Query(Db, sql, cols.Select((c, i) => new { c, i }).ToDictionary(x => "@p" + x.i, x => row[x.c]), null);
                var t = new DataTable();
                Engine.Query(Db, "SELECT last_insert_rowid()", null, t);
                lngRowId = (long)t.Rows[0][0];
            }

            /// <summary>Integer columns come back as Int32, VistaDB's Int.</summary>
            public IVistaDBValue Get(int index)
            {
                var t = new DataTable();
                Engine.Query(Db, "SELECT * FROM [" + Name + "] WHERE rowid = @id", new Dictionary<string, object> { { "@id", lngRowId } }, t);
                var v = t.Rows[0][index];
                return new TableValue { Value = v is long ? Convert.ToInt32(v) : v };
            }

            public void Close() { Db.Dispose(); }

            public void Dispose() { Db.Dispose(); }
        }
    }
}
