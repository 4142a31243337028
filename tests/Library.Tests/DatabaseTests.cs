/*
 * Tests the csData data layer, and csDataOld beside it, against fresh test databases. The tests
 * cover schema creation, inserts and updates through stored procedures, text queries, DDA inserts
 * and failed statements. They also check reads from a clean copy of the database and the turning
 * of a .vdb3 file into a packed .vdb4 one. The Data helper builds a csData on the global
 * connection string and runs the query at once when one is given, so the caller reads DataOut or
 * ErrorReturn straight away.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Library.Migration;
using Library.Tools;
using TaltaTia;
using Xunit;

namespace Library.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// Called with no SQL, the helper only makes the object, ready for a command to be set up
        /// on it.
        /// </summary>
        private static csData Data(string sql = null)
        {
            var data = new csData { ConnVistaDB = csGlobal.ConnectionString, SQL = sql };
            if (sql != null) data.FillDataTableVistaDB();
            return data;
        }

        [Fact]
        public void J3_ANewFileGetsTheSchema()
        {
            var sDb = TestDb.Create();
            Assert.True(File.Exists(sDb));
            // Create returns the path of the new database file, and csGlobal must resolve that
            // same path.
            Assert.Equal(sDb, new csGlobal().GetDatabaseFilePath());

            var script = SqlQueryStore.LoadEmbeddedScript("PCInvXE.sql");
            // Multiline makes ^ match at the start of each line, so every table and view the
            // schema script creates is collected by name.
            var names = Regex.Matches(script, @"^CREATE (?:TABLE|VIEW) (\w+)", RegexOptions.Multiline).Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.NotEmpty(names);
            foreach (var name in names)
            {
                // A select from every collected name must run without error, which shows the
                // script was applied to the new file.
                Assert.Equal("", Data("SELECT * FROM " + name).ErrorReturn);
            }
        }

        [Fact]
        public void J4_CsDataSelectsInsertsAndUpdates_ThroughProceduresTextAndDDA()
        {
            var sDb = TestDb.Create();

            var ins = Data();
            ins.SetCommandInsert("sp_PaymentTypes_Insert");
            ins.SetParameterVarChar("@Option_Name", "Cash");
            // A parameter that the procedure does not declare still leaves ErrorReturn empty after
            // the insert.
            ins.SetParameterVarChar("@Not_Declared", "ignored");
            ins.ExecuteInsertSQL();
            Assert.Equal("", ins.ErrorReturn);
            // InsertID holds the new row's ID, which the update and the DDA insert below build on.
            var id = ins.InsertID;
            Assert.True(id > 0);

            var upd = Data();
            upd.SetCommandUpdate("sp_PaymentTypes_Update");
            upd.SetParameterInt("@Payment_ID", id);
            // The apostrophe is passed as a parameter value and comes back unchanged when the row
            // is read.
            upd.SetParameterVarChar("@Option_Name", "Cash's");
            upd.ExecuteUpdateSQL();
            Assert.Equal("", upd.ErrorReturn);

            // The procedure name followed by the ID is run as a text command.
            var one = Data("sp_PaymentTypes_Select " + id);
            Assert.Equal("Cash's", one.DataOut.Rows.Cast<DataRow>().Single()["Option_Name"]);
            Assert.Equal("Product_Number", Data("sp_SearchSettings_Select_Settings_Field 'tblProducts', 'Product Number'").DataOut.Rows[0]["SearchField"]);

            var table = new DataTable("tblPaymentTypes");
            table.Columns.Add("Payment_ID", typeof(int)).AutoIncrement = true;
            table.Columns.Add("Option_Name", typeof(string));
            // Payment_ID is left null in the auto-increment column, so AddRecordDDA gives the row
            // the next ID, one past the earlier insert.
            var row = table.Rows.Add(null, "Card");
            var ddaId = Data().AddRecordDDA(sDb, row);
            Assert.Equal(id + 1, ddaId);

            // This query uses TOP, ISNULL and GETDATE, and it must run without error.
            var top = Data("Select Top 1 Payment_ID, ISNULL(Option_Name, '') As Name, GETDATE() As Now From tblPaymentTypes Order By Payment_ID Desc");
            Assert.Equal("", top.ErrorReturn);
            Assert.Equal("Card", top.DataOut.Rows.Cast<DataRow>().Single()["Name"]);
            Assert.Equal(ddaId, Convert.ToInt32(top.DataOut.Rows[0]["Payment_ID"]));

            var bad = Data("Select * From tblNoSuchTable");
            Assert.Contains("tblNoSuchTable", bad.ErrorReturn);
            // After a failed query ErrorReturn names the missing table, and DataOut is null.
            Assert.Null(bad.DataOut);

            // A failed statement leaves no connection open: the same instance then writes to the database it names now.
            // The clean file is read from the folder of the database, on every call.
            var sDb2 = TestDb.Create();
            var iCheques = 0;
            // The same steps run on both classes through dynamic, so the one block checks both.
            foreach (dynamic data in new object[] { new csData(), new csDataOld() })
            {
                // The first two fail by inserting a Payment_ID already in use; the last two call a
                // procedure that does not exist.
                foreach (Action<dynamic> fail in new Action<dynamic>[] { d => d.UpdateDataVistaDB(), d => d.InsertDataVistaDB(),
                    d => { d.SetCommandInsert("sp_No_Such_Procedure"); d.ExecuteInsertSQL(); },
                    d => { d.SetCommandUpdate("sp_No_Such_Procedure"); d.ExecuteUpdateSQL(); } })
                {
                    data.ConnVistaDB = "Data Source = " + sDb;
                    data.SQL = "Insert Into tblPaymentTypes (Payment_ID) Values (" + id + ")";
                    fail(data);
                    // The insert on the second database counts as a success only if the failure
                    // just before it left the object usable.
                    data.ConnVistaDB = "Data Source = " + sDb2;
                    data.SQL = "Insert Into tblPaymentTypes (Option_Name) Values ('Cheque')";
                    data.UpdateDataVistaDB();
                    iCheques++;
                }
                // The copy must be made after the inserts, since FillDataTableVistaDBClean reads
                // this copy rather than sDb2; each class reads its own copy.
                File.Copy(sDb2, Path.Combine(Path.GetDirectoryName(sDb2), data is csData ? "PCInvXEClean.vdb4" : "ElviRenClean.vdb4"));
                data.SQL = "Select * From tblPaymentTypes Where Option_Name = 'Cheque'";
                // ErrorReturn is cleared so the assertion below covers only the two clean reads.
                data.ErrorReturn = "";
                data.FillDataTableVistaDBClean();
                data.FillDataTableVistaDBClean();
                Assert.Equal("", data.ErrorReturn);
                // The count adds up across both classes on the same database: 4 after csData and 8
                // after csDataOld.
                Assert.Equal(iCheques, data.DataOut.Rows.Count);
            }
        }

        [Fact]
        public void J5_AVdb3FileBecomesVdb4AndIsPacked()
        {
            var sDb = TestDb.Create();
            // 2000 rows of 400 hex characters are written and then deleted, which leaves the file
            // large with little data for packing to remove; GO on its own line splits the two
            // statements.
            csData.ExecuteSql("Data Source = " + sDb, "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 2000) "
                + "INSERT INTO tblPaymentTypes (Option_Name) SELECT hex(randomblob(200)) FROM n\nGO\nDELETE FROM tblPaymentTypes");
            var lngFull = new FileInfo(sDb).Length;
            var sVdb3 = Path.ChangeExtension(sDb, ".vdb3");
            File.Move(sDb, sVdb3);
            // A file is put at the .vdb4 path beforehand, so the conversion has one to move aside.
            File.WriteAllText(sDb, "old");
            new csGlobal().SetLocation(sVdb3);

            var data = new csData { ConnVistaDB = new csGlobal().Conn };
            // The conversion points ConnVistaDB at the .vdb4 path, removes the .vdb3 file, keeps
            // the earlier .vdb4 file as "cleanarchive", and packs the database.
            data.VerifyFileName3to4();

            Assert.Equal("Data Source = " + sDb, data.ConnVistaDB);
            Assert.False(File.Exists(sVdb3));
            Assert.Equal("old", File.ReadAllText(sDb + "cleanarchive"));
            // The packed file must be under a quarter of the original size, while the .bak keeps
            // the original, unpacked size.
            Assert.True(new FileInfo(sDb).Length < lngFull / 4);
            Assert.Equal(lngFull, new FileInfo(sDb + ".bak").Length);
            data.SQL = "sp_PaymentTypes_Select_All";
            data.FillDataTableVistaDB();
            Assert.Equal("", data.ErrorReturn);
            // The converted file still opens, and its table is empty after the delete.
            Assert.Empty(data.DataOut.Rows);
        }
    }
}
