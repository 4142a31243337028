/*
 * Loads a tab-separated PayPal export into a DataTable and keeps only rows whose fifth column
 * names a received payment. getUploadedFileData rebuilds the table on each call. The first line
 * becomes the column names, with FoundCustomer and FoundItem appended after them. Each later line
 * fills columns by position after quotes are stripped and values trimmed, and UpdateDataTable then
 * removes the other rows. The file is read when FileLocation is set and again on every read of
 * PayPal. Read errors go to ErrorReturn instead of being thrown.
 */
using System;
using System.IO;
using System.Data;

namespace PayPal
{
    public class csPayPalImport
    {

        private System.Data.DataTable dtPayPal = new DataTable("PayPal");
        private string sFileLocation = "";
        private string sErrorReturn = "";

        #region "Properties"
        public string FileLocation
        {
            get { return sFileLocation; }
            set 
            { 
                sFileLocation = value;
                getUploadedFileData();
            }
        }

        public System.Data.DataTable PayPal
        {
            get
            {
                getUploadedFileData();
                return dtPayPal;
            }
        }

        public string ErrorReturn
        {
            get { return sErrorReturn; }
        }
        #endregion

        /// <summary>
        /// Keeps a row only when column 4 is exactly "Web Accept Payment Received", "eBay Payment
        /// Received" or "Payment Received"; the comparison is case-sensitive.
        /// </summary>
        private void UpdateDataTable()
        {
            int i = 0;
            while (i < dtPayPal.Rows.Count)
            {
                DataRow dr = dtPayPal.Rows[i];

                if (dr[4].ToString() != "Web Accept Payment Received")
                {
                    if (dr[4].ToString() != "eBay Payment Received")
                    {
                        if (dr[4].ToString() != "Payment Received")
                        {
                            // Rows added from the file are new, so Delete removes them at once and
                            // the next row moves into index i; i only advances past a kept row.
                            // Example: Payment Received, Refund, eBay Payment Received keeps index
                            // 0, deletes Refund, then finds the eBay row at index 1 and keeps it.
                            dr.Delete();
                        }
                        else
                        {
                            i++;
                        }
                    }
                    else
                    {
                        i++;
                    }
                }
                else
                {
                    i++;
                }
            }
        }

        private System.Data.DataTable getUploadedFileData()
        {
            char[] sSplitChar = { '\t' };
            string sRecord = "";
            string sFindText = "";
            string[] arFields = null;

            // Each read starts from an empty table, since the PayPal property reads the file again.
            sErrorReturn = "";
            // Reset drops columns as well as rows, so headings from a previous file do not carry
            // over.
            dtPayPal.Reset();
            try
            {
                using (StreamReader sr = new StreamReader(sFileLocation))
                {
                    // Read first line only to get column headings
                    if ((sRecord = sr.ReadLine()) != null)
                    {
                        arFields = sRecord.Split(sSplitChar);

                        // Get column name labels
                        foreach (string sFieldName in arFields)
                        {
                            dtPayPal.Columns.Add(sFieldName.Trim());
                        }
                        dtPayPal.Columns.Add("FoundCustomer");
                        dtPayPal.Columns.Add("FoundItem");
                    }
                    else
                    {
                        //Data provided is not in known format
                        throw new ApplicationException("The data provided is not in a valid format.");
                    }

                    // Cycle through records
                    while ((sRecord = sr.ReadLine()) != null)
                    {
                        DataRow drDataRow = dtPayPal.NewRow();

                        // Break data out by column
                        arFields = sRecord.Split(sSplitChar);
                        int i = 0;
                        foreach (string sField in arFields)
                        {
                            sFindText = sField.Replace("\"", "");
                            // Fields are placed by position. A shorter line leaves later columns
                            // null, and a line with more fields than columns throws.
                            drDataRow[i] = sFindText.Trim();
                            i++;
                        }
                        dtPayPal.Rows.Add(drDataRow);
                    }
                }
            }
            catch (Exception e)
            {
                // A missing file, an empty file, duplicate headings or an overlong line all end
                // reading here; the message is stored and printed, and rows already added stay.
                sErrorReturn = e.Message;
                Console.WriteLine(e.Message);

            }

            // Filtering still runs after an error, over whatever rows were loaded.
            UpdateDataTable();

            return dtPayPal;
        }
    }
}
