/*
 * Reads and writes VistaDB database files in two styles: static helpers that build a connection
 * per call, and an instance whose fields hold the connection string, SQL text, a command and the
 * last results. The instance methods share oConn, oComm and cmd, creating them when null and often
 * nulling them after a successful run. For stored procedures the calls must come in order:
 * SetCommandInsert or SetCommandUpdate, then SetParameter* or AddParamsFromData, then
 * ExecuteInsertSQL or ExecuteUpdateSQL. Instance errors are caught into ErrorReturn and rethrown
 * only when ThrowException is true. AddRecordDDA skips SQL and writes a row straight into a table
 * through the DDA engine.
 */
using System;
using System.Data;
using VistaDB;
using VistaDB.Provider;
using System.IO;
using VistaDB.DDA;
using Library.Infrastructure.Models;

namespace TaltaTia {

	public class csData {

		public string SQLPass {
            get {return sSQLPass;}
            set {sSQLPass = value;}
		}

        public string ErrorReturn {
            get {return sErrorReturn;}
            set {sErrorReturn = value;}
		}

		/// <summary>
		/// Holds either a folder prefix such as "Data Source = C:\Data\" or a full connection
		/// string; most instance methods append DatabaseName in place when the text lacks ".vdb4",
		/// so the field changes after the first call.
		/// </summary>
		public string ConnVistaDB {
            get {return sConnVistaDB;}
            set {sConnVistaDB = value;}
		}

        public string DatabaseName {
            get { return sDataBaseName; }
            set { sDataBaseName = value; }
        }

		public DataTable DataOut {
            get {return dtDataOut;}
            set {dtDataOut = value;}
		}

		public DataSet DataSetOut {
            get {return dsDataOut;}
            set {dsDataOut = value;}
		}

        public string SQL {
            get { return sSQL; }
            set { sSQL = value; }
		}

		public bool ThrowException {
            get {return bThrowException;}
            set {bThrowException = value;}
		}

		/// <summary>
		/// Only ExecuteInsertSQL sets this, from the stored procedure's RETURN_VALUE parameter;
		/// until then it is 0.
		/// </summary>
		public int InsertID {
            get {return iInsertID;}
		}

        private string sSQLPass = "";
        private string sErrorReturn = "";
        /// <summary>
        /// Appended to ConnVistaDB whenever that string does not already contain ".vdb4".
        /// </summary>
        private string sDataBaseName = "PCInvXE.vdb4";
        /// <summary>
        /// Read only by FillDataTableVistaDBClean, from the same folder as the main file.
        /// </summary>
        private string sDataBaseNameClean = "PCInvXEClean.vdb4";
        /// <summary>
        /// Ends in a backslash, so a file name can be appended directly to form a full data source.
        /// </summary>
        private string sConnVistaDB = @"Data Source = C:\BackInfo\Dealership Director USE ME\Bin\Data\";
        /// <summary>
        /// Older-format file name that VerifyFileName3to4 looks for when ConnVistaDB names only a
        /// folder.
        /// </summary>
        private string sConnVistaDB3 = "PCInvXE.vdb3";

        private string sSQL;
		private bool bThrowException;

        DataTable dtDataOut;
        DataSet dsDataOut;

        /// <summary>
        /// oConn and oComm start as fresh objects, are set to null after successful use, and are
        /// recreated by the null checks at the top of the instance methods.
        /// </summary>
        VistaDBConnection oConn = new VistaDBConnection();
        VistaDBDataAdapter oComm = new VistaDBDataAdapter();

        /// <summary>
        /// Built by SetCommandInsert or SetCommandUpdate and used by the SetParameter* methods,
        /// AddParamsFromData and the Execute* methods; calling those first hits a null cmd, and the
        /// NullReferenceException lands in ErrorReturn.
        /// </summary>
        VistaDBCommand cmd;
        int iInsertID;

        /// <summary>
        /// Adds the default file name when ".vdb4" is missing, then strips the exact "Data Source =
        /// " prefix so the builder receives a bare path. Example: "Data Source = C:\Data\" becomes
        /// "C:\Data\PCInvXE.vdb4". Because this method is static, it uses the literal name and
        /// ignores any instance DatabaseName.
        /// </summary>
        private static string GetConnectionStr(string connection)
        {
            if (!connection.Contains(".vdb4")) {
                connection += "PCInvXE.vdb4";
            }

            var sPath = connection.Trim().Replace("Data Source = ", "");
            var connectionBuilder = new VistaDBConnectionStringBuilder {DataSource = sPath};

            return connectionBuilder.ConnectionString;
        }

        /// <summary>
        /// Never throws. On success the DataResult carries the filled table; on failure it carries
        /// the message, connection and SQL, each followed by a newline. If GetConnectionStr itself
        /// fails (for example on a null string), the message shows the unresolved connection text.
        /// </summary>
        public static DataResult FillDataTable(string connectionStr, string sql)
        {
            try {
                var dt = new DataTable("FillDate");

                connectionStr = GetConnectionStr(connectionStr);

                // The adapter opens the closed connection for Fill and closes it again; the using
                // blocks dispose everything even when Fill throws.
                using (var oConn = new VistaDBConnection(connectionStr)) {
                    using (var comm = new VistaDBCommand(sql, oConn)) {
                        using (var dapa = new VistaDBDataAdapter(comm)) {
                            dapa.Fill(dt);
                        }
                    }
                }

                return new DataResult {DataOut = dt};
            }
            catch(Exception exc) {
                return new DataResult {ErrorReturn = String.Format("Error: {0}. {1}Connection: {2}. {3}Sql: {4}. {5}", exc.Message, Environment.NewLine, connectionStr, Environment.NewLine, sql, Environment.NewLine)};
            }
        }

        /// <summary>
        /// Unlike the instance methods, this has no try, so any failure propagates to the caller;
        /// the connection is still disposed by the using block.
        /// </summary>
        public static void ExecuteSql(string connectionStr, string sql)
        {
            connectionStr = GetConnectionStr(connectionStr);

            using(var oConn = new VistaDBConnection(connectionStr)) {
                using(var comm = new VistaDBCommand(sql, oConn)) {
                    comm.Connection.Open();
                    comm.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Moves an old ".vdb3" file to the ".vdb4" name and points ConnVistaDB at it. The method
        /// returns at once if ".vdb4" is already present. With ".vdb3" in the string, the extension
        /// is swapped in place. Otherwise the string is taken as a folder: "Data Source = C:\Data\"
        /// gives C:\Data\PCInvXE.vdb3 as the source and C:\Data\PCInvXE.vdb4 as the target. When
        /// the source file is missing, a folder string just gets DatabaseName appended and a
        /// ".vdb3" string is left unchanged.
        /// </summary>
        public void VerifyFileName3to4() {

            string sConnexionVistaDB3 = "";                                                                                               
            string sConnexionVistaDB4 = "";                                                                                              
            string sFrom = "";
            string sTo = "";
            string sToArchive = "";


            if (sConnVistaDB.Contains(".vdb4")) {
                return;
            }

            if (sConnVistaDB.Contains(".vdb3")) {
                // have to create a full connection
                sConnexionVistaDB3 = sConnVistaDB;
                sConnexionVistaDB4 = sConnVistaDB.Replace(".vdb3", ".vdb4");

                sFrom += sConnexionVistaDB3.Replace("Data Source = ", "");
                sTo += sConnexionVistaDB4.Replace("Data Source = ", "");

                // An existing target is copied to a ".vdb4cleanarchive" name and deleted first, so
                // the old file can take its place. File.Copy does not overwrite, so an archive
                // left from an earlier run makes it throw, and nothing in this method catches
                // that.
                if (File.Exists(sFrom)) {
                    if (File.Exists(sTo)) {
                        sToArchive = sTo.Replace(".vdb4", ".vdb4cleanarchive");
                        File.Copy(sTo, sToArchive);
                        File.Delete(sTo);
                    }
                    // The field stays empty if the copy, delete or pack throws, because it is
                    // restored only on the last line of this block.
                    sConnVistaDB = "";
                    File.Copy(sFrom, sTo);
                    File.Delete(sFrom);

                    PackDatabase(sTo);

                    sConnVistaDB = sConnexionVistaDB4;
                }
            } else {

                sConnexionVistaDB3 = sConnVistaDB + sConnVistaDB3;
                sConnexionVistaDB4 = sConnVistaDB + sDataBaseName;

                sFrom += sConnexionVistaDB3.Replace("Data Source = ", "");
                sTo += sConnexionVistaDB4.Replace("Data Source = ", "");

                // Same move sequence as the ".vdb3" branch, but with paths built from the folder
                // and the two default file names.
                if (File.Exists(sFrom)) {

                    if (File.Exists(sTo)) {
                        sToArchive = sTo.Replace(".vdb4", ".vdb4cleanarchive");
                        File.Copy(sTo, sToArchive);
                        File.Delete(sTo);
                    }
                    sConnVistaDB = "";
                    File.Copy(sFrom, sTo);
                    File.Delete(sFrom);

                    PackDatabase(sTo);

                    sConnVistaDB = sConnexionVistaDB4;

                } else {
                    sConnVistaDB += sDataBaseName;
                }
            }
        }

        /// <summary>
        /// Packs the file at its full path through the DDA engine. Failures surface as exceptions,
        /// so the result is true whenever the method returns normally.
        /// </summary>
        public static bool PackDatabase(string databaseName)
        {
            string path = Path.GetFullPath(databaseName);

            VistaDBEngine engine = VistaDBEngine.Connections;

            using(IVistaDBDDA ddaEngine = engine.OpenDDA())
            {
                ddaEngine.PackDatabase(path, null, true, null);
            }

            return true;
        }

        /// <summary>
        /// Runs SQL as a query against the main file and leaves the rows in DataOut. On failure
        /// DataOut keeps its previous value and oConn and oComm are not reset.
        /// </summary>
        public void FillDataTableVistaDB() {
			try {
                var dt = new DataTable("FillDate");

                if (oConn == null) {
                    oConn = new VistaDBConnection();
                }
                if (oComm == null) {
                    oComm = new VistaDBDataAdapter();
                }

                // Appending here makes the change permanent, so the next call finds ".vdb4" and
                // does not append the name again.
                if (!sConnVistaDB.Contains(".vdb4")) {
                    sConnVistaDB += sDataBaseName;
                }

                oConn.ConnectionString = sConnVistaDB;
                oComm.SelectCommand = new VistaDBCommand(sSQL, oConn);
                oComm.Fill(dt);

                dtDataOut = dt;

                // Nulling both fields makes the next call build new ones through the null checks
                // at the top.
                oConn.Close();
                oConn = null;
                oComm = null;
            }
            catch(Exception exc) {
                sErrorReturn = exc.Message;
                exc = null;
                if (bThrowException) {
                    throw;
                }
            }
        }

        /// <summary>
        /// Like FillDataTableVistaDB, but it reads the clean file. For example, "Data Source =
        /// C:\Data\PCInvXE.vdb4" is turned into "Data Source = C:\Data\PCInvXEClean.vdb4". With no
        /// slash in the string, LastIndexOfAny gives -1, the Substring length is 0, and only the
        /// bare clean file name is used.
        /// </summary>
        public void FillDataTableVistaDBClean() {
            try {
                if (oConn == null) {
                    oConn = new VistaDBConnection();
                }
                if (oComm == null) {
                    oComm = new VistaDBDataAdapter();
                }

                var dt = new DataTable("FillDate");

                // The clean file is read from the folder that sConnVistaDB names (or ends in); the
                // field itself is left as it is.
                oConn.ConnectionString = sConnVistaDB.Substring(0, sConnVistaDB.LastIndexOfAny(new char[] {'\\', '/'}) + 1) + sDataBaseNameClean;
                oComm.SelectCommand = new VistaDBCommand(sSQL, oConn);
                oComm.Fill(dt);

                dtDataOut = dt;

                oConn.Close();
                oConn = null;
                oComm = null;
            }
            catch(Exception exc) {
                sErrorReturn = exc.Message;
                exc = null;
                if (bThrowException) {
                    throw;
                }
            }
        }

        /// <summary>
        /// Fills a new DataSet into DataSetOut; the adapter gives the first result table its
        /// default name, not "FillDate".
        /// </summary>
        public void FillDataSetVistaDB() {
            try {
                if (oConn == null) {
                    oConn = new VistaDBConnection();
                }

                if (oComm == null) {
                    oComm = new VistaDBDataAdapter();
                }

                DataSet ds = new DataSet("FillDate");

                if (!sConnVistaDB.Contains(".vdb4")) {
                    sConnVistaDB += sDataBaseName;
                }

                oConn.ConnectionString = sConnVistaDB;
                oComm.SelectCommand = new VistaDBCommand(sSQL, oConn);
                oComm.Fill(ds);

                dsDataOut = ds;

                oConn.Close();
                oConn = null;
                oComm = null;
            } 
            catch(Exception exc) {
                sErrorReturn = exc.Message;
                exc = null;
                if (bThrowException) {
                    throw;
                }
            }
        }

        /// <summary>
        /// Runs SQL as a non-query on its own command and does not touch oComm. Success nulls
        /// oConn; failure closes it but keeps the object.
        /// </summary>
        public void UpdateDataVistaDB() {
            try {
                if (oConn == null) {
                    oConn = new VistaDBConnection();
                }

                if (!sConnVistaDB.Contains(".vdb4")) {
                    sConnVistaDB += sDataBaseName;
                }

                oConn.ConnectionString = sConnVistaDB;

                var comm = new VistaDBCommand("", oConn);

                sSQL.Replace("''", "NULL");
                comm.Connection.Open();
                comm.CommandText = sSQL;
                comm.ExecuteNonQuery();
                comm.Connection.Close();
                comm = null;

                oConn.Close();
                oConn = null;
			} 
			catch(Exception exc) {
                sErrorReturn = exc.Message;
                exc = null;
                if (oConn != null) {
                    oConn.Close();
                }
                if (bThrowException) {
                    throw;
                }
			}
		}

		/// <summary>
		/// Opens the connection and leaves it open for ExecuteInsertSQL. It also registers an Int
		/// RETURN_VALUE parameter that ExecuteInsertSQL reads into InsertID, so parameters added
		/// later come after that one.
		/// </summary>
		public void SetCommandInsert(string sProcedure){
			try {
				if(oConn == null) {
                    oConn = new VistaDBConnection();
				}

				if(oComm == null) {
                    oComm = new VistaDBDataAdapter();
				}

				if(!sConnVistaDB.Contains(".vdb4")) {
                    sConnVistaDB += sDataBaseName;
				}

                oConn.ConnectionString = sConnVistaDB;

				cmd = new VistaDBCommand(sProcedure,oConn);

                cmd.Connection.Open();
				cmd.CommandType = CommandType.StoredProcedure;

                VistaDBParameter rv = cmd.Parameters.Add("RETURN_VALUE", VistaDBType.Int);
                rv.Direction = ParameterDirection.ReturnValue;
			} 
			catch(Exception exc){
                sErrorReturn = exc.Message;
                exc = null;
                if (bThrowException) {
                    throw;
                }
			}
		}

		/// <summary>
		/// Same as SetCommandInsert but without a return-value parameter; pair it with
		/// ExecuteUpdateSQL, which closes the connection opened here.
		/// </summary>
		public void SetCommandUpdate(string sProcedure){
			try {
				if(oConn == null) {
                    oConn = new VistaDBConnection();
				}

				if(oComm == null) {
                    oComm = new VistaDBDataAdapter();
				}

				if(!sConnVistaDB.Contains(".vdb4")) {
                    sConnVistaDB += sDataBaseName;
				}

                oConn.ConnectionString = sConnVistaDB;

				cmd = new VistaDBCommand(sProcedure,oConn);

                cmd.Connection.Open();
				cmd.CommandType = CommandType.StoredProcedure;
			} 
			catch(Exception exc) {
                sErrorReturn = exc.Message;
                exc = null;
                if (bThrowException) {
                    throw;
                }
			}
		}

		/// <summary>
		/// Each SetParameter* method adds one named parameter to cmd with the given SqlDbType and
		/// value; names are passed as given, with no prefix added.
		/// </summary>
		public void SetParameterVarChar(string sParameter, string oValue) {
			try {
                cmd.Parameters.Add(sParameter, SqlDbType.VarChar).Value = oValue;
			}
			catch(Exception exc) {
                sErrorReturn = exc.Message;
                exc = null;
                if (bThrowException) {
                    throw;
                }
			}
		}

		public void SetParameterInt(string sParameter, int oValue) {
			try {
                cmd.Parameters.Add(sParameter, SqlDbType.Int).Value = oValue;
			}
			catch(Exception exc) {
                sErrorReturn = exc.Message;
                exc = null;
                if (bThrowException) {
                    throw;
                }
			}
		}

		public void SetParameterLong (string sParameter, long oValue) {
			try {
                cmd.Parameters.Add(sParameter, SqlDbType.BigInt).Value = oValue;
			}
			catch(Exception exc) {
                sErrorReturn = exc.Message;
                exc = null;
                if (bThrowException) {
                    throw;
                }
			}
		}

		public void SetParameterDouble(string sParameter, double oValue) {
			try {
                cmd.Parameters.Add(sParameter, SqlDbType.Float).Value = oValue;
			}
			catch(Exception exc) {
                sErrorReturn = exc.Message;
                exc = null;
                if (bThrowException) {
                    throw;
                }
			}
		}

		public void SetParameterDecimal(string sParameter, decimal oValue) {
			try {
                cmd.Parameters.Add(sParameter, SqlDbType.Decimal).Value = oValue;
			}
			catch(Exception exc) {
                sErrorReturn = exc.Message;
                exc = null;
                if (bThrowException) {
                    throw;
                }
			}
		}

        /// <summary>
        /// A null DateTime? boxes to a null reference, not DBNull.Value, before it is assigned to
        /// Value.
        /// </summary>
        public void SetParameterDateTime(string sParameter, DateTime? oValue) {
			try {
                cmd.Parameters.Add(sParameter, SqlDbType.DateTime).Value = oValue;
			}
			catch(Exception exc){
                sErrorReturn = exc.Message;
                exc = null;
                if (bThrowException) {
                    throw;
                }
			}
		}

		public void SetParameterBit(string sParameter, Boolean oValue) {
			try {
                cmd.Parameters.Add(sParameter, SqlDbType.Bit).Value = oValue;
			}
			catch(Exception exc) {
                sErrorReturn = exc.Message;
                exc = null;
                if (bThrowException) {
                    throw;
                }
			}
		}

		public void SetParameterImage(string sParameter, ref Byte[] oValue) {
			try {
                cmd.Parameters.Add(sParameter, SqlDbType.Image).Value = oValue;
			}
			catch(Exception exc) {
                sErrorReturn = exc.Message;
                exc = null;
                if (bThrowException) {
                    throw;
                }
			}
		}

        /// <summary>
        /// A missing or null RETURN_VALUE makes the (int) unbox throw, and the connection is then
        /// closed in the catch. This method appends to ErrorReturn, so messages pile up until the
        /// caller clears it.
        /// </summary>
        public void ExecuteInsertSQL() {
            try {
                cmd.ExecuteNonQuery();
                iInsertID = (int) cmd.Parameters["RETURN_VALUE"].Value;

                cmd.Connection.Close();

                oConn = null;
                cmd = null;
            } 
            catch(Exception exc) {
                sErrorReturn += exc.Message;
                exc = null;
                if (oConn != null) {
                    oConn.Close();
                }
                if (bThrowException) {
                    throw;
                }
            }
        }

        /// <summary>
        /// Runs the prepared procedure, closes the connection SetCommandUpdate opened, and drops
        /// cmd, so the next procedure needs a new SetCommand call.
        /// </summary>
        public void ExecuteUpdateSQL() {
            try {
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                oConn = null;
                cmd = null;
            }
            catch(Exception exc) {
                sErrorReturn = exc.Message;
                exc = null;
                if (oConn != null) {
                    oConn.Close();
                }
                if (bThrowException) {
                    throw;
                }
            }
        }

        public void InsertDataVistaDB() {
            try {
                if (oConn == null) {
                    oConn = new VistaDBConnection();
                }

                if (!sConnVistaDB.Contains(".vdb4")) {
                    sConnVistaDB += sDataBaseName;
                }

                oConn.ConnectionString = sConnVistaDB;

                VistaDBCommand comm = new VistaDBCommand("", oConn);
                var dt = new DataTable("FillDate");

                sSQL.Replace("''", "NULL");

                comm.Connection.Open();
                comm.CommandText = sSQL;
                comm.ExecuteNonQuery();

                var oComm = new VistaDBDataAdapter("SELECT @@IDENTITY", oConn);

                oComm.Fill(dt);

                dtDataOut = dt;

                comm.Connection.Close();
            }
            catch(Exception exc) {
                sErrorReturn = exc.Message;
                exc = null;
                if (oConn != null) {
                    oConn.Close();
                }
                if (bThrowException) {
                    throw;
                }
            }
        }

        /// <summary>
        /// Turns each column of dro into a parameter on cmd, choosing the SqlDbType from the
        /// column's CLR type name. For most types a DBNull value adds no parameter at all; DateTime
        /// and String columns are always added, with DBNull passed through. An unknown type throws
        /// inside the per-column try, so its message is appended and the loop goes on unless
        /// ThrowException is set.
        /// </summary>
        public void AddParamsFromData(DataRow dro, bool addOnlyKeyParam = false) { 
			foreach (DataColumn dc in dro.Table.Columns) {
                // With addOnlyKeyParam true, only AutoIncrement columns get parameters.
                if (addOnlyKeyParam && !dc.AutoIncrement) {
                    continue;
                }

				string columnName = dc.ColumnName;
				string dataType = dc.DataType.Name;
				int ordinal = dc.Table.Columns.IndexOf(columnName);
				object newValue = dro.ItemArray[ordinal];

				try {
					switch (dataType.ToLower()) {
						case "binary":
							if (newValue != System.DBNull.Value) {
								cmd.Parameters.Add(columnName, SqlDbType.Image).Value = (byte[])newValue;
							}
							break;
						case "boolean":
							if (newValue != System.DBNull.Value) {
								cmd.Parameters.Add(columnName, SqlDbType.Bit).Value = (bool)newValue;
							}
							break;
						case "byte":                            
			                    if (newValue != System.DBNull.Value) {
								cmd.Parameters.Add(columnName, SqlDbType.TinyInt).Value = (byte)newValue;
			                    }
			                    break;
		                case "datetime":
			                    // A DBNull value is kept as DBNull, so this parameter is present
			                    // even when the row has no value.
			                    cmd.Parameters.Add(columnName, SqlDbType.DateTime).Value = (newValue == System.DBNull.Value) ? newValue : (DateTime)newValue;
							break;
						case "decimal":                            
			                    if (newValue != System.DBNull.Value) {
								cmd.Parameters.Add(columnName, SqlDbType.Decimal).Value = (decimal)newValue;
			                    }
			                    break;
		                case "double":
							if (newValue != System.DBNull.Value) {
								cmd.Parameters.Add(columnName, SqlDbType.Float).Value = (double)newValue;
                            }
                            break;
						case "guid":
							if (newValue != System.DBNull.Value) {
								cmd.Parameters.Add(columnName, SqlDbType.UniqueIdentifier).Value = (Guid)newValue;
							}
							break;
						case "int16":
							if (newValue != System.DBNull.Value) {
								cmd.Parameters.Add(columnName, SqlDbType.SmallInt).Value = (short)newValue;
							}
							break;
						case "int64":
							if (newValue != System.DBNull.Value) {
								cmd.Parameters.Add(columnName, SqlDbType.BigInt).Value = (long)newValue;
							}
							break;
						case "single":
							if (newValue != System.DBNull.Value) {
								cmd.Parameters.Add(columnName, SqlDbType.Real).Value = (float)newValue;
							}
							break;
						case "int32":                            
			                    if (newValue != System.DBNull.Value) {
								cmd.Parameters.Add(columnName, SqlDbType.Int).Value = (int)newValue;
			                    }
			                    break;
		                case "string":
							cmd.Parameters.Add(columnName, SqlDbType.VarChar).Value = newValue;
							break;
						default:
							throw new Exception(string.Format("Needs data type '{0}' added to its switch statement.", dataType.ToLower()));
					}
				} catch (Exception exc) {
					sErrorReturn += exc.Message;
					if (bThrowException) {
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Opens the file through DDA, read-write and shared unless exclusive is set, and opens the
		/// table named after dro.Table.TableName. It starts an insert, puts each non-null column,
		/// posts, and returns column 0 of the new record as the id. On a caught failure it returns
		/// 0 and appends the message to ErrorReturn.
		/// </summary>
		public int AddRecordDDA(string dbPath, DataRow dro, bool exclusive = false, bool update = false) {
			int newAutoIncrementId = 0;
			VistaDBDatabaseOpenMode openMode = exclusive ? VistaDBDatabaseOpenMode.ExclusiveReadWrite : VistaDBDatabaseOpenMode.NonexclusiveReadWrite;
			string tableName = dro.Table.TableName;

			try {
				using (IVistaDBDDA ddaEngine = VistaDBEngine.Connections.OpenDDA())
				using (IVistaDBDatabase db = ddaEngine.OpenDatabase(dbPath, openMode, null)) {
				using (IVistaDBTable vistaTable = db.OpenTable(tableName, exclusive, false)) {
					vistaTable.Insert();
					foreach (DataColumn dc in dro.Table.Columns) {
                        string columnName = dc.ColumnName;
                        string dataType = dc.DataType.Name;
						int ordinal = dc.Table.Columns.IndexOf(columnName);
						object newValue = dro.ItemArray[ordinal];
						switch (dataType.ToLower()) {
							case "binary":
								if (newValue != DBNull.Value) {
									vistaTable.PutBinary(columnName, (byte[])newValue);
								}
								break;
							case "boolean":
								if (newValue != DBNull.Value) {
									vistaTable.PutBoolean(columnName, (bool)newValue);
								}
								break;
							case "byte":
								if (newValue != DBNull.Value) {
									vistaTable.PutByte(columnName, (byte)newValue);
								}
								break;
							case "datetime":
								if (newValue != DBNull.Value) {
									vistaTable.PutDateTime(columnName, (DateTime)newValue);
								}
								break;
							case "decimal":
								if (newValue != DBNull.Value) {
									vistaTable.PutDecimal(columnName, (decimal)newValue);
								}
								break;
							case "double":
								if (newValue != DBNull.Value) {
									vistaTable.PutDouble(columnName, (double)newValue);
								}
								break;
							case "guid":
								if (newValue != DBNull.Value) {
									vistaTable.PutGuid(columnName, (Guid)newValue);
								}
								break;
							case "int16":
								// Int16 and Int64 AutoIncrement columns are never written, so the
								// engine assigns them.
								if (!dc.AutoIncrement && newValue != DBNull.Value) {
									vistaTable.PutInt16(columnName, (short)newValue);
								}
								break;
							case "int64":
								if (!dc.AutoIncrement && newValue != DBNull.Value) {
									vistaTable.PutInt64(columnName, (long)newValue);
								}
								break;
							case "single":
								if (newValue != DBNull.Value) {
									vistaTable.PutSingle(columnName, (float)newValue);
								}
								break;
							case "int32":
								// An Int32 AutoIncrement column is written only when update is
								// true; otherwise the engine generates it. The record is still
								// added with Insert either way.
								if (!dc.AutoIncrement || update) {
									if (newValue != DBNull.Value) {
										vistaTable.PutInt32(columnName, (int)newValue);
									}
								}
								break;
							case "string":
								if (newValue != DBNull.Value) {
									vistaTable.PutString(columnName, (string)newValue);
								}
								break;
							default:
								throw new Exception(string.Format("AddRecordDDA needs data type '{0}' added to its switch statement.", dataType.ToLower()));
						}
					}
					vistaTable.Post();
					// The value of the first column after Post is taken as the new id, so that
					// column must hold an Int32; any other type makes the cast throw.
					newAutoIncrementId = (int)vistaTable.Get(0).Value;
					vistaTable.Close();
				}
				}
			} catch (Exception exc) {
				sErrorReturn += exc.Message;
				if (bThrowException) {
					throw;
				}
			}

			return newAutoIncrementId;
		}

	}
}
