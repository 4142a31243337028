/*
 * Works out where the application's database file lives, builds a "Data Source = ..." connection
 * string for it, and offers parsing helpers and a backup copy. SetLocation writes the chosen
 * location to DataLocations.txt in the EvraTix folder under common application data, and
 * GetLocData reads it back. A stored location is accepted only if it names an existing file whose
 * path contains vdb4 or vdb3. Otherwise both ConnectionString and Conn fall back to PCInvXE.vdb4
 * in that same EvraTix folder. BackupDatabase copies whichever file Conn resolves to.
 */
using System;
using System.Data;
using System.IO;

namespace Library.Tools
{
    public class csGlobal
    {
        private DataTable dtLocations = new DataTable("Locations");
        private string sConn = "";
        /// <summary>
        /// Each read calls GetConn, which reads the locations file again, so a SetLocation call is
        /// seen on the next read.
        /// </summary>
        public string Conn
        {
             get
             {
                 GetConn();
                 return sConn;
             }
        }

        public static string ConnectionString
        {
            get
            {
                var sLocData = GetLocData();
                if (!String.IsNullOrEmpty(sLocData))
                {
                    return sLocData;
                }
                else
                {
                    // Builds the same default path as GetConn does, but in a static property, so
                    // callers need no instance.
                    return String.Format("Data Source = {0}\\EvraTix\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
                        sDefaultDatabaseFileName);
                }
            }
        }

        public string DefaultDatabaseDirectory
        {
            get
            {
                return String.Format("{0}\\EvraTix\\",
                    System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
            }
        }

        private void GetConn()
        {
            string sLocData = GetLocData();
            if (String.IsNullOrEmpty(sLocData))
            {
                sConn = "Data Source = " + DefaultDatabaseDirectory + sDefaultDatabaseFileName;
            }
            else
            {
                sConn = sLocData;
            }
        }

        /// <summary>
        /// NumberStyles.Any with the current culture accepts currency symbols, group separators,
        /// exponents and parentheses, so "(1,000)" returns true.
        /// </summary>
        public bool IsNumeric(object value)
        {
            try
            {
                double.Parse(value.ToString(), System.Globalization.NumberStyles.Any);
                return true;
            }
            catch(FormatException){
                return false;
            }
        }

        /// <summary>
        /// bool.Parse accepts only "true" or "false", in any case and with surrounding white space,
        /// so "1" or "yes" returns false.
        /// </summary>
        public bool IsBool(object value)
        {
            try
            {
                bool.Parse(value.ToString());
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private void SetupLocationTable()
        {
            dtLocations.Columns.Add("DataLocation");
            dtLocations.Columns.Add("Active");
        }

        public void SetLocation(string sLoc)
        {
            string sPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            sPath = sPath + "\\EvraTix\\DataLocations.txt";

            // The prefix is added only when it is missing, so a bare path and a full connection
            // string are stored in the same form.
            if(!sLoc.Contains("Data Source = "))
            {
            	sLoc = "Data Source = " + sLoc;
            }

        	StreamWriter Sw;
            // Both branches overwrite the file with the single new line, so only one location is
            // ever kept.
            if (File.Exists(sPath))
            {
                File.Delete(sPath);
                Sw = new StreamWriter(sPath, false);
                Sw.WriteLine(sLoc);
                Sw.Close();
            }
            else
            {
                Sw = new StreamWriter(sPath, false);
                Sw.WriteLine(sLoc);
                Sw.Close();
            }
        }

        private static string GetLocData()
        {
            string sReturnLoc = "";
            string sLocationsPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            sLocationsPath = sLocationsPath + "\\EvraTix\\DataLocations.txt";
            
            try
            {
                if (File.Exists(sLocationsPath))
                {
                    using (StreamReader objReader = new StreamReader(sLocationsPath))
                    {
                        string sStoredLoc = objReader.ReadToEnd();

                        // Strips the prefix and trims the trailing newline so File.Exists gets a
                        // bare path, e.g. "Data Source = C:\db\Inv.vdb4" plus newline becomes
                        // "C:\db\Inv.vdb4".
                        string sPath = sStoredLoc.Replace("Data Source = ", "").Trim();
                        if (File.Exists(sPath))
                        {
							// The stored text is returned only when the path contains vdb4 or
							// vdb3; any other existing file leaves the result empty, which sends
							// callers to the default.
							if(sPath.Contains("vdb4"))
							{
								sReturnLoc = sStoredLoc;
							}
							if(sPath.Contains("vdb3"))
							{
								sReturnLoc = sStoredLoc;
							}
                        }
                        objReader.Close();
                    }
                }
            }
            catch (Exception)
            {
            	// A read failure returns null, which the IsNullOrEmpty checks in callers treat the
            	// same as an empty result.
            	return null;
            }

            // WriteLine in SetLocation appends Environment.NewLine to the stored line, so it is removed here.
            return sReturnLoc.Replace(Environment.NewLine, "");
        }


        public string GetDatabaseFilePath()
        {
            // Removes the prefix that GetConn or SetLocation added, leaving the file path that
            // BackupDatabase copies.
            return Conn.Trim().Replace("Data Source = ", "");
        }

        public string BackupDatabase(string sDir = "")
        {
            // copies the current database the backup folder
            // renames file by appending date-time
            // function returns the path of wherever it places it
            // can pass in the backup folder you want to
            if (String.IsNullOrEmpty(sDir))
            {
                // Personal is the current user's documents folder.
                sDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "EvraTix Backups");
            }
            if (!Directory.Exists(sDir))
            {
                Directory.CreateDirectory(sDir);
            }
            var sDatabasePath = GetDatabaseFilePath();
            var sFileName = Path.GetFileNameWithoutExtension(sDatabasePath);
            // The name takes the form name_(M-D-YYYY_filetime) with the database's own extension,
            // .vdb4 or .vdb3. The UTC file-time ticks keep backups made on the same day apart,
            // since File.Copy throws if the target already exists.
            var sBackupPath = Path.Combine(sDir, String.Format("{0}_({1}-{2}-{3}_{4}){5}", sFileName,
                DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Year, DateTime.Now.ToFileTimeUtc(), Path.GetExtension(sDatabasePath)));
            // Throws if the resolved database file does not exist.
            File.Copy(sDatabasePath, sBackupPath);
            return sBackupPath;
        }
        private static string sDefaultDatabaseFileName = "PCInvXE.vdb4";

    }
}
