/*
 * Keeps a most-recent-first list of file paths in a text file under the common application data
 * folder, one line per file holding an access time, a tab and the path. UpdateRecentFile moves
 * FileName to the top with the current time, and SelectRecentFilesAll loads the list into DataOut
 * as a two-column table; both read the file through getRecentFiles.
 */
using System;
using System.Data;
using System.IO;

namespace RecentFiles
{
    public class csRecentFiles
    {
        private string sErrorReturn = "";
        private string sRecentFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                                          @"\EvraTix\RecentFiles.txt";

        private string strFilename = "";
        private DataTable dtDataOut;

        public DataTable DataOut
        {
            get { return dtDataOut; }
            set { dtDataOut = value; }
        }


        public string FileName
        {
            get { return strFilename; }
            set { strFilename = value; }
        }

        /// <summary>
        /// Trims before splitting on CRLF or LF so trailing newlines add no empty entries; an empty
        /// file still yields one empty string, which the callers skip. A missing file yields an
        /// empty array.
        /// </summary>
        private string[] getRecentFiles()
        {
            if (File.Exists(sRecentFilesPath))
            {
                var f = new StreamReader(sRecentFilesPath);
                string sContents = f.ReadToEnd().Trim();
                f.Close();
                return sContents.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            }
            return new string[0];
        }

        public void SelectRecentFilesAll()
        {
            var dt = new DataTable();
            dt.Columns.Add("Last Access");
            dt.Columns.Add("File");

            string[] arrLines = getRecentFiles();

            try
            {
                foreach (string arrLine in arrLines)
                {
                    DataRow dr = dt.NewRow();
                    if (arrLine != "")
                    {
                        // A line without a tab makes arrPart[1] throw; the catch then deletes the
                        // whole file, and DataOut keeps the rows read before that line.
                        string[] arrPart = arrLine.Split(new[] { "\t" }, StringSplitOptions.None);
                        dr["Last Access"] = arrPart[0];
                        dr["File"] = arrPart[1];
                        dt.Rows.Add(dr);
                    }

                }

            }
            catch
            {
                File.Delete(sRecentFilesPath);
            }


            dtDataOut = dt;
        }

        public void UpdateRecentFile()
        {
            string[] arrLines = getRecentFiles();

            if (File.Exists(sRecentFilesPath))
            {
                File.Delete(sRecentFilesPath);
            }
            // The new entry is written first, so the latest access heads the file.
            var f = new StreamWriter(sRecentFilesPath, false);

            DateTime dTime = DateTime.Now;
            f.WriteLine(dTime.ToString() + "\t" + strFilename);


            try
            {
                foreach (string arrLine in arrLines)
                {

                    if (arrLine != "")
                    {
                        string[] arrPart = arrLine.Split(new[] { "\t" }, StringSplitOptions.None);
                        string sFilenameTemp = arrPart[1];
                        // Older lines for the same path are dropped, so each path appears once.
                        if (sFilenameTemp != strFilename)
                        {
                            f.WriteLine(arrLine);
                        }
                    }

                }
                f.Close();


            }
            catch
            {
                f.Close();
                File.Delete(sRecentFilesPath);
            }
        }
    }
}
