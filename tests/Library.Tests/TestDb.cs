using System;
using System.IO;
using Library.Migration;
using Library.Tools;
using TaltaTia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Library.Tests
{
    // The default database folder and the locations file live under CommonApplicationData.
    public static class TestDb
    {
        public static string AppDataDir
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "EvraTix"); }
        }

        public static string LocationsFile
        {
            get { return Path.Combine(AppDataDir, "DataLocations.txt"); }
        }

        public static string NewDir()
        {
            var sDir = Path.Combine(Path.GetTempPath(), "evratix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            Directory.CreateDirectory(AppDataDir);
            return sDir;
        }

        // A new (empty) database file given the schema script, made the current database with SetLocation.
        public static string Create()
        {
            var sDb = Path.Combine(NewDir(), "PCInvXE.vdb4");
            File.Create(sDb).Dispose();
            csData.ExecuteSql("Data Source = " + sDb, SqlQueryStore.LoadEmbeddedScript("PCInvXE.sql"));
            new csGlobal().SetLocation(sDb);
            return sDb;
        }

        // The stock a product holds now, as the stock-keeping data classes leave it.
        public static long Stock(long lngProduct)
        {
            var prod = new Products.csProducts { Product_ID = lngProduct };
            prod.SelectProducts();
            return prod.Stock;
        }
    }
}
