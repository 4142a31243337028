/*
 * Exercises csGlobal's location handling and the backup program. The first test points csGlobal at
 * a temporary file, checks the connection string, then checks its fallback to the default database
 * once that file is deleted. The second runs the backup program as a child process under mono and
 * judges it only by its console output and the files it leaves behind.
 */
using System;
using System.Diagnostics;
using System.IO;
using Library.Tools;
using Xunit;

namespace Library.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void J1_SetLocationPointsConnAtTheFile_AndAMissingFileFallsBackToTheDefault()
        {
            var sDir = TestDb.NewDir();
            var sDb = Path.Combine(sDir, "Mine.vdb4");
            File.WriteAllText(sDb, "");
            var global = new csGlobal();

            global.SetLocation(sDb);
            Assert.Equal("Data Source = " + sDb, global.Conn);
            Assert.Equal(sDb, global.GetDatabaseFilePath());
            Assert.Equal(global.Conn, csGlobal.ConnectionString);

            File.Delete(sDb);
            // No new SetLocation call comes before this, so deleting the file alone must switch
            // Conn to the default database path.
            Assert.Equal("Data Source = " + global.DefaultDatabaseDirectory + "PCInvXE.vdb4", global.Conn);
            // A value with a group separator counts as numeric, and padded "TRUE" counts as a
            // bool, while "yes" does not.
            Assert.True(global.IsNumeric("1,234.5"));
            Assert.False(global.IsNumeric("abc"));
            Assert.True(global.IsBool(" TRUE "));
            Assert.False(global.IsBool("yes"));
        }

        private static string RunBackup(params string[] args)
        {
            var sExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackupDatabase.exe");
            // Only the first argument is passed on, quoted; any further arguments are dropped.
            var psi = new ProcessStartInfo("mono", "\"" + sExe + "\"" + (args.Length > 0 ? " \"" + args[0] + "\"" : ""))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var p = Process.Start(psi))
            {
                // Output is read to the end before WaitForExit, so the child cannot stall on a
                // full output pipe.
                var sOut = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return sOut;
            }
        }

        [Fact]
        public void J2_BackupDatabaseCopiesTheFileIntoTheFolder_AndReportsAMissingDatabase()
        {
            var sDir = TestDb.NewDir();
            var sDb = Path.Combine(sDir, "Shop.vdb4");
            File.WriteAllText(sDb, "data");
            new csGlobal().SetLocation(sDb);

            var sTarget = Path.Combine(sDir, "backups");
            var sOut = RunBackup(sTarget);
            Assert.Contains("The database backup was saved by path:", sOut);
            var sCopy = Assert.Single(Directory.GetFiles(sTarget));
            Assert.Contains(sCopy, sOut);
            Assert.StartsWith("Shop_(" + DateTime.Now.Month + "-", Path.GetFileName(sCopy));
            Assert.Equal("data", File.ReadAllText(sCopy));

            // With the chosen file gone, the default database is used; without it there is nothing to copy.
            File.Delete(sDb);
            var sDefault = new csGlobal().GetDatabaseFilePath();
            var sAside = sDefault + ".aside";
            // The default database is moved aside so the backup finds no file at all; the finally
            // block moves it back.
            if (File.Exists(sDefault)) File.Move(sDefault, sAside);
            try
            {
                Assert.Contains("FileNotFoundException", RunBackup(sTarget));
            }
            finally
            {
                if (File.Exists(sAside)) File.Move(sAside, sDefault);
            }
        }
    }
}
