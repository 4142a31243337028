/*
 * Backs up the database through csGlobal, optionally using the first command-line argument as the
 * path, then prints the returned backup file path or any exception.
 */
using System;
using Library.Tools;

namespace EvraTix.DbBackuper {
    class Program {
        static void Main(string[] args) {
            try {
                // With no arguments, null is passed on unchanged to BackupDatabase.
                string path = (args.Length > 0) ? args[0] : null;
                string backupfile = (new csGlobal()).BackupDatabase(path);
                Console.WriteLine("The database backup was saved by path:\n{0}", backupfile);
            } catch (Exception ex) {
                Console.WriteLine(ex);
            }
        }
    }
}
