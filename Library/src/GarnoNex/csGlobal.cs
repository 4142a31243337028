/*
 * Resolves which database file the application uses and makes dated copies of it. A pointer text
 * file under the common application data folder may hold a "Data Source = <path>" string.
 * GetLocData accepts that string only when the named file exists and its path mentions vdb4 or
 * vdb3; otherwise ConnectionString and Conn fall back to the default file in the same folder.
 * SetLocation writes the pointer file, so later reads of ConnectionString, Conn and
 * GetDatabaseFilePath follow it, and BackupDatabase copies whichever file they resolve to.
 */
using System;
using System.Web;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Data;

namespace GarnoNex
{
    public class csGlobal
    {
        

        /// <summary>
        /// Used under the common application data folder whenever the pointer file is missing,
        /// unreadable or rejected.
        /// </summary>
        private static string sDefaultDatabaseFileName = "PCInvXE.vdb4";

        #region Database / Data source Props

        private DataTable dtLocations = new DataTable("Locations");

        /// <summary>
        /// Static form of Conn: returns the pointer file's stored string as is, or the default path
        /// prefixed with "Data Source = ".
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                string strDataLocation = GetLocData() ;
                if (!string.IsNullOrEmpty(strDataLocation))
                {
                    return strDataLocation;
                }
                return string.Format("Data Source = {0}\\EvraTix\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), sDefaultDatabaseFileName);
            }
        }

        string sConn = "";
        public string Conn
        {
            get
            {
                // The pointer file is read again on every get, so a SetLocation call takes effect
                // at once; sConn only holds the last result.
                GetConn() ;
                return sConn ;
            }
        }

        public string DefaultDatabaseDirectory
        {
            get
            {
                return string.Format("{0}\\EvraTix\\", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            }
        }

        void GetConn()
        {
            string sDataLocation = GetLocData();

            // IsNullOrEmpty covers both the empty result of a missing or rejected pointer file and
            // the null returned when reading it threw.
            if (string.IsNullOrEmpty(sDataLocation))
                sConn = "Data Source = " + DefaultDatabaseDirectory + sDefaultDatabaseFileName;
            else
                sConn = sDataLocation;
        }

        /// <summary>
        /// Check if value can be converted to doublen
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsNumeric(object value)
        {
            try
            {
                // NumberStyles.Any also accepts currency symbols, thousands separators,
                // parentheses and exponents, so "(1,234.5)" counts as numeric. Only
                // FormatException is caught, so a null value throws from ToString.
                System.Double.Parse( value.ToString(), System.Globalization.NumberStyles.Any);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Check if value can be converted Boolean
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsBool(object value)
        {
            try
            {
                // Boolean.Parse accepts only "True" or "False" in any letter case, with
                // surrounding whitespace, so "1" or "yes" gives false.
                Boolean.Parse(value.ToString());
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

        /// <summary>
        /// Set the location of the data.  Saves the information to DataLocations.txt
        /// </summary>
        /// <param name="sLoc"></param>
        public void SetLocation(string sLoc)
        {
            string sDataLoc = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            sDataLoc += "\\EvraTix\\DataLocations.txt";

            // A bare path such as C:\data\inv.vdb4 is stored as "Data Source = C:\data\inv.vdb4",
            // which is the exact prefix GetLocData and GetDatabaseFilePath strip.
            if( !sLoc.Contains("Data Source = ") )
                sLoc = "Data Source = " + sLoc ;

            // Either branch overwrites the pointer file with one line, and the folder must already
            // exist or StreamWriter throws. The path is not checked here; GetLocData validates it
            // on read.
            if(File.Exists(sDataLoc))
            {
                File.Delete(sDataLoc);
                StreamWriter sw = new StreamWriter(sDataLoc, false);
                sw.WriteLine(sLoc);
                sw.Close();
            }
            else
            {
                StreamWriter sw = new StreamWriter(sDataLoc, false);
                sw.WriteLine(sLoc);
                sw.Close();
            }
        }

        private static string GetLocData()
        {
            string retString = "";

            string sDataLoc = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            sDataLoc += "\\EvraTix\\DataLocations.txt";
            try
            {
                if (File.Exists(sDataLoc))
                {
                    using (StreamReader sr = new StreamReader(sDataLoc))
                    {
                        // Read the data source
                        string sLocation = sr.ReadToEnd().Trim();
                        // Only the exact "Data Source = " spelling is removed, so any other
                        // spacing leaves a string that File.Exists rejects, and the default
                        // database is used.
                        string sFile = sLocation.Replace("Data Source = ", "");

                        // validate the db file, as well as make sure it is vdb4 or vdb3.
                        if (File.Exists(sFile))
                        {
                            // The extension test is a substring match anywhere in the path. A
                            // rejected file leaves retString empty.
                            if (sFile.Contains("vdb4"))
                            {
                                retString = sLocation;
                            }
                            if (sFile.Contains("vdb3"))
                            {
                                retString = sLocation;
                            }
                        }
                        sr.Close();
                    }

                }
            }
            catch (Exception)
            {
                // Null rather than empty marks a read failure, and both callers treat it the same
                // as having no pointer file.
                return null;
            }

            return retString;
        }

        #endregion

        public string GetDatabaseFilePath()
        {
            // For example, "Data Source = C:\data\inv.vdb4" becomes C:\data\inv.vdb4.
            return this.Conn.Trim().Replace("Data Source = ", "");
        }

        public string BackupDatabase(string sDir = "")
        {
            if (String.IsNullOrEmpty(sDir))
                sDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "EvraTix Backups");

            // CreateDirectory does nothing if the folder already exists, so repeated backups into
            // one folder work.
            Directory.CreateDirectory(sDir);

            string databaseFile = GetDatabaseFilePath();
            // Example: "PCInvXE.vdb4" backed up on 3 March 2024 becomes
            // "PCInvXE_(3-3-2024_<filetime>).vdb4"; a .vdb3 database keeps .vdb3. The UTC file
            // time keeps names distinct within a day, since File.Copy throws if the target exists.
            string backupFile = Path.Combine(sDir, String.Format("{0}_({1}-{2}-{3}_{4}){5}"
                                                                 ,Path.GetFileNameWithoutExtension(databaseFile)
                                                                 ,DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Year
                                                                 ,DateTime.Now.ToFileTimeUtc(), Path.GetExtension(databaseFile)));
            // Copy throws if the resolved database file does not exist.
            File.Copy(databaseFile, backupFile);

            return backupFile;
        }
    }
}
