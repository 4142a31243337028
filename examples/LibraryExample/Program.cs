/*
 * Makes sure the database file exists, creating it with the embedded PCInvXE.sql schema only when
 * it is missing, and then points csGlobal at it. The connection that csGlobal then holds goes to a
 * csData object. That object inserts a payment type and reads it back by the id the insert
 * returned.
 */
using System;
using System.IO;
using Library.Migration;
using Library.Tools;
using TaltaTia;

namespace LibraryExample
{
    // Creates a database from the schema (at the path given, or the default), makes it the current one
    // and writes and reads a row through csData.
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var global = new csGlobal();
            // A relative path argument is made absolute. The default path is joined by plain
            // concatenation, so DefaultDatabaseDirectory must end with a separator.
            var sDb = args.Length > 0 ? Path.GetFullPath(args[0]) : global.DefaultDatabaseDirectory + "PCInvXE.vdb4";
            if (!File.Exists(sDb))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(sDb));
                // Dispose releases the file handle before the schema script opens the database.
                File.Create(sDb).Dispose();
                csData.ExecuteSql("Data Source = " + sDb, SqlQueryStore.LoadEmbeddedScript("PCInvXE.sql"));
                Console.WriteLine("Created " + sDb);
            }
            global.SetLocation(sDb);

            var data = new csData { ConnVistaDB = global.Conn };
            data.SetCommandInsert("sp_PaymentTypes_Insert");
            data.SetParameterVarChar("@Option_Name", "Cash");
            data.ExecuteInsertSQL();

            // The inserted row's id is appended as the argument, so an InsertID of 5 gives
            // "sp_PaymentTypes_Select 5".
            data.SQL = "sp_PaymentTypes_Select " + data.InsertID;
            data.FillDataTableVistaDB();
            if (data.ErrorReturn != "")
            {
                Console.WriteLine("Error: " + data.ErrorReturn);
                return;
            }
            // Rows[0] assumes that an empty ErrorReturn means the select found the row.
            Console.WriteLine("Payment type {0}: {1}", data.DataOut.Rows[0]["Payment_ID"], data.DataOut.Rows[0]["Option_Name"]);
        }
    }
}
