/*
 * Wraps access to a VistaDB database file: it builds the connection string from a folder plus a
 * file name, migrates an older .vdb3 file to .vdb4 and packs it, runs queries into DataOut or
 * DataSetOut, runs plain SQL, and drives stored procedures. The instance is stateful: SQL,
 * connection string, shared connection, pending command and error text live in fields between
 * calls. Stored procedures need a fixed order: SetCommandInsert or SetCommandUpdate, then any
 * SetParameter calls, then ExecuteInsertSQL or ExecuteUpdateSQL. Errors are caught and written to
 * ErrorReturn, and are rethrown only when ThrowException is true.
 */
namespace TaltaTia
{
    using System;
    using System.Data;
    using VistaDB;
    using VistaDB.DDA;
    using VistaDB.Provider;
    using System.Data.Common;
    using System.IO;

    public class csDataOld
    {
        private string sSQLPass = "";
        /// <summary>
        /// Last error message; methods overwrite it on failure (ExecuteInsertSQL appends) and none
        /// clears it on success, so callers must reset it before a call to tell new failures from
        /// old.
        /// </summary>
        private string sErrorReturn = "";
        /// <summary>
        /// Appended to a folder-only connection string to name the working file; the .vdb4 tests in
        /// the data methods expect it to end in that extension.
        /// </summary>
        private string sDataBaseName = "ElviRen.vdb4";
        /// <summary>
        /// File read by FillDataTableVistaDBClean from the same folder as the working database.
        /// </summary>
        private string sDataBaseNameClean = "ElviRenClean.vdb4";
        /// <summary>
        /// Starts as a folder with the "Data Source = " prefix and no file name; the methods below
        /// append sDataBaseName on first use and keep the longer string, so the field changes
        /// across calls.
        /// </summary>
        private string sConnVistaDB = @"Data Source = C:\BackInfo\Dealership Director USE ME\Bin\Data\";
        private string sConnVistaDB3 = "ElviRen.vdb3";

        /// <summary>
        /// Shared connection and adapter; several methods set them to null after a successful run
        /// and recreate them on the next call, while failures leave the old objects in place.
        /// </summary>
        private VistaDBConnection oConn = new VistaDBConnection();
        private VistaDBDataAdapter oComm = new VistaDBDataAdapter();

        private string sSQL;
        /// <summary>
        /// Defaults to false, so the catch blocks that test it record the message and return
        /// normally.
        /// </summary>
        private bool bThrowException;
        private System.Data.DataTable dtDataOut;
        private System.Data.DataSet dsDataOut;        
        /// <summary>
        /// Pending stored-procedure command built by SetCommandInsert or SetCommandUpdate, filled
        /// by the SetParameter methods, then run and cleared by ExecuteInsertSQL or
        /// ExecuteUpdateSQL.
        /// </summary>
        private VistaDB.Provider.VistaDBCommand cmd;
        /// <summary>
        /// Return value of the last successful ExecuteInsertSQL; no other method sets it.
        /// </summary>
        private int iInsertID = 0;

        public int InsertID
        {
            get { return iInsertID; }
        }

        /// <summary>
        /// Holds SQL Password.
        /// </summary>
        public string SQLPass
        {
            get
            {
                return sSQLPass;
            }
            set
            {
                sSQLPass = value;
            }

        }

        /// <summary>
        /// Holds Error Message.
        /// </summary>
        public string ErrorReturn
        {
            get
            {
                return sErrorReturn;
            }
            set
            {
                sErrorReturn = value;
            }
        }
     
        /// <summary>
        /// Holds VistaDB ConnectionString.
        /// </summary>
        public string ConnVistaDB
        {
            get
            {
                return sConnVistaDB;
            }
            set
            {
                sConnVistaDB = value;
            }
        }

        /// <summary>
        /// Holds Database Name.
        /// </summary>
        public string DatabaseName
        {
            get
            {
                return sDataBaseName;
            }
            set
            {
                sDataBaseName = value;
            }
        }

        /// <summary>
        /// Holds data returned from the query.
        /// </summary>
        public System.Data.DataTable DataOut
        {
            get
            {
                // Last table filled by FillDataTableVistaDB, FillDataTableVistaDBClean or
                // InsertDataVistaDB; a failed fill leaves the previous table here.
                return dtDataOut;

            }
            set
            {
                dtDataOut = value;

            }
        }

        /// <summary>
        /// Holds data returned from the query.
        /// </summary>
        public System.Data.DataSet DataSetOut
        {
            get
            {
                return dsDataOut;

            }
            set
            {
                dsDataOut = value;

            }
        }

        /// <summary>
        /// Holds string .SQL to be used.
        /// </summary>
        public string SQL
        {
            get
            {
                return sSQL;
            }
            set
            {
                sSQL = value;
            }
        }

        /// <summary>
        /// Throw or not throw exception.
        /// </summary>
        public bool ThrowException
        {
            get
            {
                return bThrowException;
            }
            set
            {
                bThrowException = value;
            }
        }

        /// <summary>
        /// Moves an older .vdb3 database to the .vdb4 name and packs it, or completes the
        /// connection string when there is nothing to move. The text of sConnVistaDB picks the
        /// case: a .vdb4 name leaves everything as is, a .vdb3 name is migrated in place, and a
        /// bare folder is checked for the .vdb3 file name. Run before the data methods, it settles
        /// which file they open.
        /// </summary>
        public void VerifyFileName3to4()
        {
            string vdb3 = "";
            string vdb4 = "";
            string oVdb3 = "";
            string oVdb4 = "";
            string oVdb4Archive = "";

            // Already pointing at a .vdb4 file: nothing to migrate.
            if (sConnVistaDB.Contains(".vdb4"))
            {
                return;
            }
            else if (sConnVistaDB.Contains(".vdb3"))
            {
                vdb3 = sConnVistaDB;
                // Example: "Data Source = X\a.vdb3" gives "Data Source = X\a.vdb4", and stripping
                // the prefix below gives the file paths X\a.vdb3 and X\a.vdb4; the prefix must
                // match exactly, spaces included, or File.Exists returns false and nothing moves.
                vdb4 = sConnVistaDB.Replace(".vdb3", ".vdb4");

                oVdb3 += vdb3.Replace("Data Source = ", "");
                oVdb4 += vdb4.Replace("Data Source = ", "");

                if (File.Exists(oVdb3))
                {
                    // An existing .vdb4 file is copied aside under a .vdb4cleanarchive name and
                    // deleted so the copy below can take its place; File.Copy without overwrite
                    // throws if that archive already exists.
                    if (File.Exists(oVdb4))
                    {
                        oVdb4Archive = oVdb4.Replace(".vdb4", ".vdb4cleanarchive");
                        File.Copy(oVdb4, oVdb4Archive);
                        File.Delete(oVdb4);
                    }

                    // The field is blanked during the move and set to the new name only after the
                    // pack succeeds; any exception from the file calls or the pack escapes this
                    // method and leaves it empty.
                    sConnVistaDB = "";
                    File.Copy(oVdb3, oVdb4);
                    File.Delete(oVdb3);
                    PackDatabase(oVdb4);
                    sConnVistaDB = vdb4;
                }

                
                // If the .vdb3 file is missing, the field keeps its .vdb3 name.
                return;
            }
            else
            {
                // Folder-only case: the .vdb3 name and the configured .vdb4 name are each appended
                // to the folder to build both paths.
                vdb3 = sConnVistaDB + sConnVistaDB3;
                vdb4 = sConnVistaDB + sDataBaseName;

                oVdb3 += vdb3.Replace("Data Source = ", "");
                oVdb4 += vdb4.Replace("Data Source = ", "");

                if (File.Exists(oVdb3))
                {
                    if (File.Exists(oVdb4))
                    {
                        oVdb4Archive = oVdb4.Replace(".vdb4", ".vdb4cleanarchive");
                        File.Copy(oVdb4, oVdb4Archive);
                        File.Delete(oVdb4);
                    }

                    sConnVistaDB = "";
                    File.Copy(oVdb3, oVdb4);
                    File.Delete(oVdb3);
                    PackDatabase(oVdb4);
                    sConnVistaDB = vdb4;
                }
                else
                {
                    // Nothing to migrate: complete the connection string with the working file
                    // name, as the data methods would.
                    sConnVistaDB += sDataBaseName;
                }
            }
        }

        /// <summary>
        /// Using the DDA compacts the database by reclaiming any unused pages.  The
        /// resulting database should be smaller with less fragmentation.
        /// </summary>
        /// <param name="databaseName">The path and file name of the database to perform the action against.</param>
        /// <returns>True on success.</returns>
        public static bool PackDatabase
        ( string databaseName )
        {
            VistaDB.DDA.VistaDBEngine MyConnectionManager = null;
            IVistaDBDDA MyDDA = null;
            string FullDatabaseName = string.Empty;

            try
            {
                // Get the full path to the database name
                FullDatabaseName = System.IO.Path.GetFullPath(databaseName);

                // Obtain a connection manager
                MyConnectionManager = VistaDB.DDA.VistaDBEngine.Connections;

                // Obtain a DDA instance, Note, there is no need to set the connection string with correct connection properties, the DatabaseName will do for this function
                MyDDA = MyConnectionManager.OpenDDA();

                //It is best to know if the operation succeeded or not, we use True to overwrite the original database, that means, the operation must abort if the new compacted database can not be created
                MyDDA.PackDatabase(FullDatabaseName, null, true, null);
                // Success is reported only as true; failures surface as exceptions rethrown below,
                // never as false.
                return true;
            }
            catch
            {
                throw;
            }
            finally
            {
                // The DDA object is disposed whether packing succeeded or threw.
                if (MyDDA != null)
                {
                    MyDDA.Dispose();
                }
                MyConnectionManager = null;
            }
        }

        /// <summary>
        /// Fills data table.
        /// </summary>
        public void FillDataTableVistaDB()
        {
            try
            {
                // Appends the file name once; afterwards the string contains .vdb4 and is used as
                // is, so the default folder becomes that folder plus ElviRen.vdb4.
                if (!sConnVistaDB.Contains(".vdb4"))
                {
                    sConnVistaDB += sDataBaseName;
                }
                // A local connection shadows the shared oConn field, which this method leaves
                // untouched; the using blocks close and dispose it even on error.
                using (VistaDBConnection oConn = new VistaDBConnection(sConnVistaDB))
                {
                    oConn.Open();
                    DataTable dtDataOut = new DataTable("FillDate");

                    using (VistaDBCommand oCmd = new VistaDBCommand(sSQL, oConn))
                    {
                        using (VistaDBDataAdapter oDa = new VistaDBDataAdapter(oCmd))
                        {
                            oDa.Fill(dtDataOut);
                            this.dtDataOut = dtDataOut;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                // With ThrowException off, callers learn of failure only through ErrorReturn, and
                // DataOut still holds the previous result.
                if (bThrowException == true) throw;
            }
        }

        public void FillDataTableVistaDBClean()
        {
            try
            {
                if (oConn == null)
                {
                    oConn = new VistaDBConnection();
                }
                if (oComm == null)
                {
                    oComm = new VistaDBDataAdapter();
                }
                DataTable dtDataOut = new DataTable("FillDate");
                // The clean file is read from the folder that sConnVistaDB names (or ends in); the
                // field itself is left as it is.
                oConn.ConnectionString = sConnVistaDB.Substring(0, sConnVistaDB.LastIndexOfAny(new char[] { '\\', '/' }) + 1) + sDataBaseNameClean;
                oComm.SelectCommand = new VistaDBCommand(sSQL, oConn);
                oComm.Fill(dtDataOut);
                this.dtDataOut = dtDataOut;
                oConn.Close();
                // Clearing both fields makes the next call build fresh objects; on failure they
                // keep their state, including this connection string.
                oConn = null;
                oComm = null;
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (bThrowException == true) throw;
            }
        }

        /// <summary>
        /// Fills data set.
        /// </summary>
        public void FillDataSetVistaDB()
        {
            try
            {
                if (oConn == null)
                {
                    oConn = new VistaDBConnection();
                }
                if (oComm == null)
                {
                    oComm = new VistaDBDataAdapter();
                }
                // Same flow as FillDataTableVistaDBClean, but against the working database and
                // filling a DataSet into DataSetOut instead of a table.
                DataSet dsDataOut = new DataSet("FillDate");
                if (!sConnVistaDB.Contains(".vdb4"))
                {
                    sConnVistaDB += sDataBaseName;
                }
                oConn.ConnectionString = sConnVistaDB;
                oComm.SelectCommand = new VistaDBCommand(sSQL, oConn);
                oComm.Fill(dsDataOut);
                this.dsDataOut = dsDataOut;
                oConn.Close();
                oConn = null;
                oComm = null;
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (bThrowException == true) throw;
            }
        }

        /// <summary>
        /// Executes the SQL statement.
        /// </summary>
        public void UpdateDataVistaDB()
        {
            try
            {
                if (oConn == null)
                {
                    oConn = new VistaDBConnection();
                }
                if (!sConnVistaDB.Contains(".vdb4"))
                {
                    sConnVistaDB += sDataBaseName;
                }
                oConn.ConnectionString = sConnVistaDB;
                // The command starts empty and gets sSQL after the connection is opened;
                // ExecuteNonQuery runs it and the affected row count is discarded.
                VistaDBCommand oCmd = new VistaDBCommand("", oConn);

                sSQL.Replace("''", "NULL");
                oCmd.Connection.Open();
                oCmd.CommandText = sSQL;

                oCmd.ExecuteNonQuery();
                oCmd.Connection.Close();
                oCmd = null;

                oConn.Close();
                // Only a successful run clears oConn; the catch closes it but keeps the object for
                // the next call.
                oConn = null;
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (oConn != null) oConn.Close();
                if (bThrowException == true) throw;
            }
        }

        /// <summary>
        /// Opens connection and Sets Stored Procedure.
        /// </summary>
        public void SetCommandInsert(string sProcedure)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = new VistaDBConnection();
                }
                if (oComm == null)
                {
                    oComm = new VistaDBDataAdapter();
                }
                if (!sConnVistaDB.Contains(".vdb4"))
                {
                    sConnVistaDB += sDataBaseName;
                }
                oConn.ConnectionString = sConnVistaDB;
                // The command is stored in cmd with its connection left open; the caller must add
                // parameters through the SetParameter methods and then call ExecuteInsertSQL,
                // which closes it.
                cmd = new VistaDBCommand(sProcedure, oConn);
                cmd.Connection.Open();
                cmd.CommandType = CommandType.StoredProcedure;
                // The procedure's return value lands in this parameter, and ExecuteInsertSQL reads
                // it by the name RETURN_VALUE into InsertID.
                VistaDBParameter myParm = cmd.Parameters.Add("RETURN_VALUE", VistaDBType.Int);
                myParm.Direction = ParameterDirection.ReturnValue;

            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (bThrowException == true) throw;
            }
        }

        /// <summary>
        /// Opens connection and Sets Stored Procedure.
        /// </summary>
        public void SetCommandUpdate(string sProcedure)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = new VistaDBConnection();
                }
                if (oComm == null)
                {
                    oComm = new VistaDBDataAdapter();
                }
                if (!sConnVistaDB.Contains(".vdb4"))
                {
                    sConnVistaDB += sDataBaseName;
                }
                oConn.ConnectionString = sConnVistaDB;
                // Same setup as SetCommandInsert, without a return-value parameter; pair it with
                // ExecuteUpdateSQL.
                cmd = new VistaDBCommand(sProcedure, oConn);
                cmd.Connection.Open();
                cmd.CommandType = CommandType.StoredProcedure;

            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (bThrowException == true) throw;
            }
        }

        /// <summary>
        /// Sets parameter. 
        /// varchar
        /// </summary>
        public void SetParameterVarChar(string sParameter, string oValue)
        {
            try
            {
                // cmd must come from SetCommandInsert or SetCommandUpdate; otherwise it is null
                // and the resulting exception goes through the catch like any other error.
                cmd.Parameters.Add(sParameter, System.Data.SqlDbType.VarChar).Value = oValue;
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (bThrowException == true) throw;
            }
        }

        /// <summary>
        /// Sets parameter. 
        /// int
        /// </summary>
        public void SetParameterInt(string sParameter, int oValue)
        {
            try
            {
                cmd.Parameters.Add(sParameter, System.Data.SqlDbType.Int).Value = oValue;
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (bThrowException == true) throw;
            }
        }

        /// <summary>
        /// Sets parameter. 
        /// long
        /// </summary>
        public void SetParameterLong(string sParameter, long oValue)
        {
            try
            {
                cmd.Parameters.Add(sParameter, System.Data.SqlDbType.BigInt).Value = oValue;
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (bThrowException == true) throw;
            }
        }

        /// <summary>
        /// Sets parameter. 
        /// double
        /// </summary>
        public void SetParameterDouble(string sParameter, double oValue)
        {
            try
            {
                cmd.Parameters.Add(sParameter, System.Data.SqlDbType.Float).Value = oValue;
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (bThrowException == true) throw;
            }
        }

        /// <summary>
        /// Sets parameter. 
        /// Decimal
        /// </summary>
        public void SetParameterDecimal(string sParameter, decimal oValue)
        {
            try
            {
                cmd.Parameters.Add(sParameter, System.Data.SqlDbType.Decimal).Value = oValue;
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (bThrowException == true) throw;
            }
        }

        /// <summary>
        /// Sets parameter. 
        /// datetime
        /// </summary>
        public void SetParameterDateTime(string sParameter, System.DateTime oValue)
        {
            try
            {
                cmd.Parameters.Add(sParameter, System.Data.SqlDbType.DateTime).Value = oValue;
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (bThrowException == true) throw;
            }
        }

        /// <summary>
        /// Sets parameter. 
        /// bit
        /// </summary>
        public void SetParameterBit(string sParameter, bool oValue)
        {
            try
            {
                cmd.Parameters.Add(sParameter, System.Data.SqlDbType.Bit).Value = oValue;
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (bThrowException == true) throw;
            }
        }

        /// <summary>
        /// Sets parameter. 
        /// image
        /// </summary>
        public void SetParameterImage(string sParameter, ref byte[] oValue)
        {
            try
            {
                // The array itself is assigned as the value; the ref modifier does not change what
                // is sent.
                cmd.Parameters.Add(sParameter, System.Data.SqlDbType.Image).Value = oValue;
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (bThrowException == true) throw;
            }
        }

        /// <summary>
        /// Executes and cleans up Insert Stored Procedure.
        /// </summary>
        public void ExecuteInsertSQL()
        {
            try
            {
                // The connection is closed whether or not the call succeeds; oConn and cmd are
                // cleared only on success.
                cmd.ExecuteNonQuery();
                // The cast needs the return value to be a boxed int; null, DBNull or another type
                // throws into the catch and leaves InsertID unchanged.
                iInsertID = (int)cmd.Parameters["RETURN_VALUE"].Value;
                cmd.Connection.Close();
                oConn = null;
                cmd = null;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this one appends to ErrorReturn, so messages from
                // repeated failures run together.
                sErrorReturn += ex.Message;
                ex = null;
                if (oConn != null) oConn.Close();
                if (bThrowException == true) throw;
            }
        }

        /// <summary>
        /// Executes and cleans up Update Stored Procedure.
        /// </summary>
        public void ExecuteUpdateSQL()
        {
            try
            {
                // Runs the command prepared by SetCommandUpdate; a second call without a new
                // SetCommandUpdate finds cmd null and fails into the catch.
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                oConn = null;
                cmd = null;
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (oConn != null) oConn.Close();
                if (bThrowException == true) throw;
            }
        }

        
        public void InsertDataVistaDB()
        {
            try
            {
                if (oConn == null)
                {
                    oConn = new VistaDBConnection();
                }
                if (!sConnVistaDB.Contains(".vdb4"))
                {
                    sConnVistaDB += sDataBaseName;
                }
                oConn.ConnectionString = sConnVistaDB;
                VistaDBCommand oCmd = new VistaDBCommand("", oConn);
                DataTable dtDataOut = new DataTable("FillDate");

                sSQL.Replace("''", "NULL");


                oCmd.Connection.Open();
                oCmd.CommandText = sSQL;
                oCmd.ExecuteNonQuery();

                // The adapter runs on oConn while it is still open, the same connection that ran
                // the insert.
                VistaDBDataAdapter oComm = new VistaDBDataAdapter("SELECT @@IDENTITY", oConn);
                oComm.Fill(dtDataOut);
                this.dtDataOut = dtDataOut;

                // Unlike UpdateDataVistaDB, this method does not clear the oConn field, so the
                // next call reuses this connection object.
                oCmd.Connection.Close();
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
                ex = null;
                if (oConn != null) oConn.Close();
                if (bThrowException == true) throw;
            }
        }

    }
}
