// Stands in for VistaDB 4's direct data access layer (VistaDB.DDA): PackDatabase and the table insert
// (OpenDatabase, OpenTable, Insert, Put*, Post, Get) that csData.PackDatabase and csData.AddRecordDDA call, over SQLite.
using System;
using System.Collections.Generic;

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
            public void PackDatabase(string fileName, string encryptionPhrase, bool backup, object callback)
            {
                throw new NotImplementedException();
            }

            public IVistaDBDatabase OpenDatabase(string fileName, VistaDBDatabaseOpenMode mode, string encryptionPhrase)
            {
                throw new NotImplementedException();
            }

            public void Dispose() { }
        }
    }
}
