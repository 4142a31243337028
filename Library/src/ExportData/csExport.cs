using System;
using System.Data;
using System.Windows.Forms;

namespace ExportData
{
    /// <summary>
    /// Writes tables as tab-separated text.
    /// </summary>
    public class csExport
    {
        /// <summary>
        /// Writes the datatable to the location path, with the filename given.
        /// </summary>
        /// <param name="dt">Datatable to use for file data</param>
        /// <param name="filePath">Filelocation to create</param>
        public void WriteFile(DataTable dt, string filePath)
        {
            // A table with no columns makes Columns[0] below throw.
            int iCol = 0;
            // Passing false overwrites any existing file at filePath.
            System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(filePath, false);
            try
            {
                int iColCount = dt.Columns.Count;

                //Write the columns
                for (iCol = 0; iCol < (iColCount - 1); iCol++)
                {
                    // Header names are written without quotes, while data cells are quoted.
                    streamWriter.Write(dt.Columns[iCol].ColumnName + '\t');
                }
                // After the loop iCol equals the last index, so the final column is written without a
                // trailing tab.
                streamWriter.Write(dt.Columns[iCol].ColumnName);

                streamWriter.WriteLine();

                //Write the rows
                object[] array;
                foreach (DataRow dr in dt.Rows)
                {
                    array = dr.ItemArray;
                    for (iCol = 0; iCol < (array.Length - 1); iCol++)
                    {
                        // Each cell is quoted with inner quotes doubled, so a value a"b is written as
                        // "a""b".
                        streamWriter.Write("\"" + array[iCol].ToString().Replace("\"", "\"\"") + "\"\t");
                    }
                    streamWriter.Write("\"" + array[iCol].ToString().Replace("\"", "\"\"") + "\"");
                    streamWriter.WriteLine();
                }
            }
            finally
            {
                // The writer is closed, and what it holds written out, even when writing throws.
                streamWriter.Close();
            }
        }
    }
}
