/*
 * Holds one employee record in private fields behind get/set properties and moves it to and from a
 * VistaDB database through stored procedures run by TaltaTia.csData. SelectEmployees builds a call
 * from EmployeeId, fills DataOut and copies the first row's non-empty columns into the properties,
 * while the other two selects only fill DataOut. UpdateEmployees and InsertEmployees send every
 * field as a named parameter, DeleteEmployee sends only EmployeeId, and InsertEmployees writes the
 * new id back into EmployeeId. Each method makes its own csGlobal and csData, takes the connection
 * string from csGlobal.Conn, and reports failure by copying csData's ErrorReturn text instead of
 * throwing. None of these methods clears ErrorReturn on success, so an earlier error text stays
 * until a caller resets it.
 */
using System;

using System.Data;
using TaltaTia;
using System.Web;
using System.Windows;
using System.Windows.Forms;



namespace Employees
{
	/// <summary>
	/// Employees class file.
	/// </summary>
	public class csEmployees
	{
        #region Local Variables

        #region Local Variables

        private Library.Tools.csGlobal cConn = new Library.Tools.csGlobal();
        /// <summary>
        /// Each data method below declares its own local cData, which hides this field inside that
        /// method.
        /// </summary>
        private TaltaTia.csData cData = new TaltaTia.csData();

        /// <summary>
        /// Holds the table from the last successful select; a failed select leaves whatever table
        /// was here before.
        /// </summary>
        System.Data.DataTable dtDataOut;
        /// <summary>
        /// An empty string means no error; every method compares the data layer's ErrorReturn
        /// against "" to decide success.
        /// </summary>
        private string sErrorReturn = "";
        /// <summary>
        /// Key used by SelectEmployees, UpdateEmployees and DeleteEmployee, and overwritten with
        /// the new id by InsertEmployees. It is stored as a long but sent through Convert.ToInt32,
        /// which throws OverflowException for values above Int32.MaxValue.
        /// </summary>
        private long lngEmployeeId = 0;
        private long lngPayTypeID = 0;
        private string strSupervisor = "";
        private string strSearchKey = "";
        private string strFirstname = "";
        private string strMiddlename = "";
        private string strLastname = "";
        private string strJrSr = "";
        private string strAddr1 = "";
        private string strAddr2 = "";
        private string strCity = "";
        private string strState = "";
        private string strcountry = "";
        private string strZip = "";
        private string strSSNNo = "";
        private string strHomePhone = "";
        private string strFaxPhone = "";
        private string strEmailAddr = "";
        private bool blSexMale = false;
        /// <summary>
        /// These five dates start as the day the object was built, so a date never set or loaded is
        /// sent as that day by update and insert.
        /// </summary>
        private DateTime dtBirthDate = DateTime.Today;
        private DateTime dtHireDate = DateTime.Today;
        private DateTime dtTerminationDate = DateTime.Today;
        private DateTime dtLastReview = DateTime.Today;
        private DateTime dtNextReview = DateTime.Today;
        private string strEmergNotify = "";
        private decimal decPay = 0;
        private string strCurrentStatus = "";
        private string strComments = "";
        private bool blActive = false;
        private string strUserID = "";
        private decimal decCommissionRate = 0;
        private string strSalesLicense = "";
        private string strSecLevel = "";
        private string strEmpUserName = "";
        private string strEmpPassword = "";
        private string strTitle = "";

        #endregion Local Variables

        #endregion Local Variables

        #region Public DataTables

		/// <summary>Returns SQL dataTable as the DataOut property.</summary>
		public DataTable DataOut
		{
			// Filled by the select methods; a caller may also replace it, and the next successful
			// select overwrites it.
			set{dtDataOut = value;}
			get{return dtDataOut;}
		}
		#endregion Public DataTables

        #region Public Data Access

        #region ErrorReturn
		/// <summary>
		/// Only written on failure by the data methods here, never reset by them.
		/// </summary>
		public string ErrorReturn 
		{
			set{sErrorReturn = value;}
			get{return sErrorReturn;}
		}
		#endregion ErrorReturn

		#region EmployeeId
		/// <summary>
		/// Set this before SelectEmployees, UpdateEmployees or DeleteEmployee, since each reads the
		/// backing field directly.
		/// </summary>
		public long EmployeeId 
		{
			set{lngEmployeeId = value;}
			get{return lngEmployeeId;}
		}
		#endregion EmployeeId

		#region PayTypeID
		public long PayTypeID 
		{
			set{lngPayTypeID = value;}
			get{return lngPayTypeID;}
		}
		#endregion PayTypeID

		#region Supervisor
		public string Supervisor 
		{
			set{strSupervisor = value;}
			get{return strSupervisor;}
		}
		#endregion Supervisor

		#region SearchKey
		public string SearchKey 
		{
			set{strSearchKey = value;}
			get{return strSearchKey;}
		}
		#endregion SearchKey

		#region Firstname
		public string Firstname 
		{
			set{strFirstname = value;}
			get{return strFirstname;}
		}
		#endregion Firstname

		#region Middlename
		public string Middlename 
		{
			set{strMiddlename = value;}
			get{return strMiddlename;}
		}
		#endregion Middlename

		#region Lastname
		public string Lastname 
		{
			set{strLastname = value;}
			get{return strLastname;}
		}
		#endregion Lastname

		#region JrSr
		public string JrSr 
		{
			set{strJrSr = value;}
			get{return strJrSr;}
		}
		#endregion JrSr

		#region Addr1
		public string Addr1 
		{
			set{strAddr1 = value;}
			get{return strAddr1;}
		}
		#endregion Addr1

		#region Addr2
		public string Addr2 
		{
			set{strAddr2 = value;}
			get{return strAddr2;}
		}
		#endregion Addr2

		#region City
		public string City 
		{
			set{strCity = value;}
			get{return strCity;}
		}
		#endregion City

		#region State
		public string State 
		{
			set{strState = value;}
			get{return strState;}
		}
		#endregion State

		#region country
		public string country 
		{
			set{strcountry = value;}
			get{return strcountry;}
		}
		#endregion country

		#region Zip
		public string Zip 
		{
			set{strZip = value;}
			get{return strZip;}
		}
		#endregion Zip

		#region SSNNo
		public string SSNNo 
		{
			set{strSSNNo = value;}
			get{return strSSNNo;}
		}
		#endregion SSNNo

		#region HomePhone
		public string HomePhone 
		{
			set{strHomePhone = value;}
			get{return strHomePhone;}
		}
		#endregion HomePhone

		#region FaxPhone
		public string FaxPhone 
		{
			set{strFaxPhone = value;}
			get{return strFaxPhone;}
		}
		#endregion FaxPhone

		#region EmailAddr
		public string EmailAddr 
		{
			set{strEmailAddr = value;}
			get{return strEmailAddr;}
		}
		#endregion EmailAddr

		#region SexMale
		public bool SexMale 
		{
			set{blSexMale = value;}
			get{return blSexMale;}
		}
		#endregion SexMale

		#region BirthDate
		public DateTime BirthDate 
		{
			set{dtBirthDate = value;}
			get{return dtBirthDate;}
		}
		#endregion BirthDate

		#region HireDate
		public DateTime HireDate 
		{
			set{dtHireDate = value;}
			get{return dtHireDate;}
		}
		#endregion HireDate

		#region TerminationDate
		public DateTime TerminationDate 
		{
			set{dtTerminationDate = value;}
			get{return dtTerminationDate;}
		}
		#endregion TerminationDate

		#region LastReview
		public DateTime LastReview 
		{
			set{dtLastReview = value;}
			get{return dtLastReview;}
		}
		#endregion LastReview

		#region NextReview
		public DateTime NextReview 
		{
			set{dtNextReview = value;}
			get{return dtNextReview;}
		}
		#endregion NextReview

		#region EmergNotify
		public string EmergNotify 
		{
			set{strEmergNotify = value;}
			get{return strEmergNotify;}
		}
		#endregion EmergNotify

		#region Pay
		public decimal Pay 
		{
			set{decPay = value;}
			get{return decPay;}
		}
		#endregion Pay

		#region CurrentStatus
		public string CurrentStatus 
		{
			set{strCurrentStatus = value;}
			get{return strCurrentStatus;}
		}
		#endregion CurrentStatus

		#region Comments
		public string Comments 
		{
			set{strComments = value;}
			get{return strComments;}
		}
		#endregion Comments

		#region Active
		public bool Active 
		{
			set{blActive = value;}
			get{return blActive;}
		}
		#endregion Active

		#region UserID
		public string UserID 
		{
			set{strUserID = value;}
			get{return strUserID;}
		}
		#endregion UserID

		#region CommissionRate
		public decimal CommissionRate 
		{
			set{decCommissionRate = value;}
			get{return decCommissionRate;}
		}
		#endregion CommissionRate

		#region SalesLicense
		public string SalesLicense 
		{
			set{strSalesLicense = value;}
			get{return strSalesLicense;}
		}
		#endregion SalesLicense

		#region SecLevel
		public string SecLevel 
		{
			set{strSecLevel = value;}
			get{return strSecLevel;}
		}
		#endregion SecLevel

		#region EmpUserName
		public string EmpUserName 
		{
			set{strEmpUserName = value;}
			get{return strEmpUserName;}
		}
		#endregion EmpUserName

		#region EmpPassword
		public string EmpPassword 
		{
			set{strEmpPassword = value;}
			get{return strEmpPassword;}
		}
		#endregion EmpPassword

		#region Title
		public string Title 
		{
			set{strTitle = value;}
			get{return strTitle;}
		}
		#endregion Title

        #endregion Data Access

        #region Select Statements

        #region SelectEmployees
        /// <summary>
        /// Loads one employee into the properties: runs the select procedure with the current
        /// EmployeeId, keeps the full result in DataOut, and copies columns from its first row.
        /// Properties whose column is empty keep their previous values.
        /// </summary>
        public void SelectEmployees()
		{

			DataRow row;

			// The procedure name and id are joined into one command text; for example EmployeeId
			// 42 gives "sp_Employees_Select 42". Because the id is a long, the appended part holds
			// only digits and possibly a minus sign.
			string strSQL = "sp_Employees_Select ";
            strSQL = strSQL + lngEmployeeId;


            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();

            TaltaTia.csData cData = new TaltaTia.csData();

            // The connection string must be set before FillDataTableVistaDB runs; it comes from a
            // fresh csGlobal each call.
            cData.ConnVistaDB = cGlobal.Conn.ToString();

			cData.SQL = strSQL;

			// Runs the command text; the result lands in cData.DataOut and any failure text in
			// cData.ErrorReturn.
			cData.FillDataTableVistaDB();

			// On failure DataOut and the properties are left untouched and only ErrorReturn
			// changes.
			if (cData.ErrorReturn == "")
			{
				dtDataOut = cData.DataOut;

				// With zero rows no property changes, so values from an earlier load or assignment
				// remain in place.
				if (dtDataOut.Rows.Count != 0)
				{
					// Only the first row is read; any further rows stay in DataOut only.
					row = dtDataOut.Rows[0];

					// Each column is tested through ToString(), and DBNull.Value.ToString() yields
					// an empty string, so a null column is skipped and its property keeps its
					// current value. A missing column name would throw from the row indexer.
					if (row["EmployeeId"].ToString() != "")
					EmployeeId = System.Convert.ToInt64(row["EmployeeId"].ToString());

					if (row["PayTypeID"].ToString() != "")
					PayTypeID = System.Convert.ToInt64(row["PayTypeID"].ToString());

					if (row["Supervisor"].ToString() != "")
					Supervisor = row["Supervisor"].ToString();

					if (row["SearchKey"].ToString() != "")
					SearchKey = row["SearchKey"].ToString();

					if (row["Firstname"].ToString() != "")
					Firstname = row["Firstname"].ToString();

					if (row["Middlename"].ToString() != "")
					Middlename = row["Middlename"].ToString();

					if (row["Lastname"].ToString() != "")
					Lastname = row["Lastname"].ToString();

					if (row["JrSr"].ToString() != "")
					JrSr = row["JrSr"].ToString();

					if (row["Addr1"].ToString() != "")
					Addr1 = row["Addr1"].ToString();

					if (row["Addr2"].ToString() != "")
					Addr2 = row["Addr2"].ToString();

					if (row["City"].ToString() != "")
					City = row["City"].ToString();

					if (row["State"].ToString() != "")
					State = row["State"].ToString();

					if (row["country"].ToString() != "")
					country = row["country"].ToString();

					if (row["Zip"].ToString() != "")
					Zip = row["Zip"].ToString();

					if (row["SSNNo"].ToString() != "")
					SSNNo = row["SSNNo"].ToString();

					if (row["HomePhone"].ToString() != "")
					HomePhone = row["HomePhone"].ToString();

					if (row["FaxPhone"].ToString() != "")
					FaxPhone = row["FaxPhone"].ToString();

					if (row["EmailAddr"].ToString() != "")
					EmailAddr = row["EmailAddr"].ToString();

					// The bit column's text is "True" or "False", which Convert.ToBoolean accepts
					// without regard to case; any other text throws FormatException.
					if (row["SexMale"].ToString() != "")
					SexMale = System.Convert.ToBoolean(row["SexMale"].ToString());

					// Dates are round-tripped through text, so parsing uses the current culture's
					// format, the same one ToString produced them with.
					if (row["BirthDate"].ToString() != "")
					BirthDate = System.Convert.ToDateTime(row["BirthDate"].ToString());

					if (row["HireDate"].ToString() != "")
					HireDate = System.Convert.ToDateTime(row["HireDate"].ToString());

					if (row["TerminationDate"].ToString() != "")
					TerminationDate = System.Convert.ToDateTime(row["TerminationDate"].ToString());

					if (row["LastReview"].ToString() != "")
					LastReview = System.Convert.ToDateTime(row["LastReview"].ToString());

					if (row["NextReview"].ToString() != "")
					NextReview = System.Convert.ToDateTime(row["NextReview"].ToString());

					if (row["EmergNotify"].ToString() != "")
					EmergNotify = row["EmergNotify"].ToString();

					// Pay goes through text too and is parsed with the current culture's decimal
					// separator.
					if (row["Pay"].ToString() != "")
					Pay = System.Convert.ToDecimal(row["Pay"].ToString());

					if (row["CurrentStatus"].ToString() != "")
					CurrentStatus = row["CurrentStatus"].ToString();

					if (row["Comments"].ToString() != "")
					Comments = row["Comments"].ToString();

					// Same True/False conversion as SexMale; a null Active column leaves the
					// property at its default of false for a new object.
					if (row["Active"].ToString() != "")
					Active = System.Convert.ToBoolean(row["Active"].ToString());

					if (row["UserID"].ToString() != "")
					UserID = row["UserID"].ToString();

					if (row["CommissionRate"].ToString() != "")
					CommissionRate = System.Convert.ToDecimal(row["CommissionRate"].ToString());

					if (row["SalesLicense"].ToString() != "")
					SalesLicense = row["SalesLicense"].ToString();

					if (row["SecLevel"].ToString() != "")
					SecLevel = row["SecLevel"].ToString();

					if (row["EmpUserName"].ToString() != "")
					EmpUserName = row["EmpUserName"].ToString();

					if (row["EmpPassword"].ToString() != "")
					EmpPassword = row["EmpPassword"].ToString();

					if (row["Title"].ToString() != "")
					Title = row["Title"].ToString();

				}
			}
			else
				ErrorReturn = cData.ErrorReturn;

			// Only clears the local reference; the DataOut table it produced is still held by
			// dtDataOut.
			cData = null;
		}
		#endregion SelectEmployees
        
		#region SelectEmployeesAll
		/// <summary>
		/// Fills DataOut with whatever the all-employees procedure returns, without touching any
		/// single-employee property. The procedure is called with no arguments.
		/// </summary>
		public void SelectEmployeesAll()
		{
            string strSQL = "sp_Employees_Select_All";

            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();

            TaltaTia.csData cData = new TaltaTia.csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();

			cData.SQL = strSQL;

			cData.FillDataTableVistaDB();

			// As in SelectEmployees, a failure leaves the previous DataOut in place.
			if (cData.ErrorReturn == "")
			{
				dtDataOut = cData.DataOut;
			}
			else
				ErrorReturn = cData.ErrorReturn;

			cData = null;
		}
        #endregion SelectEmployeesAll

		#region SelectEmployeesDrop
		/// <summary>
		/// Same pattern as SelectEmployeesAll with a different procedure, again filling only
		/// DataOut.
		/// </summary>
		public void SelectEmployeesDrop()
		{
			string strSQL = "sp_Employees_Select_Drop";

            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();

            TaltaTia.csData cData = new TaltaTia.csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            
			cData.SQL = strSQL;

			cData.FillDataTableVistaDB();

			if (cData.ErrorReturn == "")
			{
				dtDataOut = cData.DataOut;
			}
			else
				ErrorReturn = cData.ErrorReturn;

			cData = null;
		}
		#endregion SelectEmployeesDrop
		#endregion Select Statements

		#region Update/Insert Statements


        #region Update Sstatements

        #region UpdateEmployees
		/// <summary>
		/// Writes every field back through the update procedure, keyed by EmployeeId. A field never
		/// loaded or set goes out as its default: empty string, zero, false or the construction
		/// day, so load with SelectEmployees first when only some fields are meant to change.
		/// </summary>
		public void UpdateEmployees()
		{
		    Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();

            TaltaTia.csData cData = new TaltaTia.csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();


			// The command must be chosen before parameters are added, since each SetParameter call
			// attaches to the command set here.
			cData.SetCommandUpdate("sp_Employees_Update");

			// PayTypeID also narrows from long to int and throws OverflowException outside the
			// Int32 range.
			cData.SetParameterInt("@EmployeeId",System.Convert.ToInt32(lngEmployeeId));

			cData.SetParameterInt("@PayTypeID",System.Convert.ToInt32(lngPayTypeID));

			cData.SetParameterVarChar("@Supervisor",strSupervisor);

			cData.SetParameterVarChar("@SearchKey",strSearchKey);

			cData.SetParameterVarChar("@Firstname",strFirstname);

			cData.SetParameterVarChar("@Middlename",strMiddlename);

			cData.SetParameterVarChar("@Lastname",strLastname);

			cData.SetParameterVarChar("@JrSr",strJrSr);

			cData.SetParameterVarChar("@Addr1",strAddr1);

			cData.SetParameterVarChar("@Addr2",strAddr2);

			cData.SetParameterVarChar("@City",strCity);

			cData.SetParameterVarChar("@State",strState);

			cData.SetParameterVarChar("@country",strcountry);

			cData.SetParameterVarChar("@Zip",strZip);

			cData.SetParameterVarChar("@SSNNo",strSSNNo);

			cData.SetParameterVarChar("@HomePhone",strHomePhone);

			cData.SetParameterVarChar("@FaxPhone",strFaxPhone);

			cData.SetParameterVarChar("@EmailAddr",strEmailAddr);

			// The bool, DateTime and decimal fields are already of the target type, so these
			// Convert calls return the value unchanged.
			cData.SetParameterBit("@SexMale",System.Convert.ToBoolean(blSexMale));

			cData.SetParameterDateTime("@BirthDate",System.Convert.ToDateTime(dtBirthDate));

			cData.SetParameterDateTime("@HireDate",System.Convert.ToDateTime(dtHireDate));

			cData.SetParameterDateTime("@TerminationDate",System.Convert.ToDateTime(dtTerminationDate));

			cData.SetParameterDateTime("@LastReview",System.Convert.ToDateTime(dtLastReview));

			cData.SetParameterDateTime("@NextReview",System.Convert.ToDateTime(dtNextReview));

			cData.SetParameterVarChar("@EmergNotify",strEmergNotify);

			cData.SetParameterDecimal("@Pay",System.Convert.ToDecimal(decPay));

			cData.SetParameterVarChar("@CurrentStatus",strCurrentStatus);

			cData.SetParameterVarChar("@Comments",strComments);

			cData.SetParameterBit("@Active",System.Convert.ToBoolean(blActive));

			cData.SetParameterVarChar("@UserID",strUserID);

			cData.SetParameterDecimal("@CommissionRate",System.Convert.ToDecimal(decCommissionRate));

			cData.SetParameterVarChar("@SalesLicense",strSalesLicense);

			cData.SetParameterVarChar("@SecLevel",strSecLevel);

			cData.SetParameterVarChar("@EmpUserName",strEmpUserName);

			cData.SetParameterVarChar("@EmpPassword",strEmpPassword);

			cData.SetParameterVarChar("@Title",strTitle);

			// Errors are not thrown; ErrorReturn is copied only when the data layer reports a
			// non-empty text.
			cData.ExecuteUpdateSQL();

			if (cData.ErrorReturn != "")
					ErrorReturn = cData.ErrorReturn;

            cData = null;
        }
        #endregion UpdateEmployees

        #endregion Update Sstatements

        #region Insert/Delete/Ect Statements

        #region InsertEmployees
		/// <summary>
		/// Adds a new employee with the same parameter set as UpdateEmployees, including
		/// EmployeeId, and then stores the id reported by the data layer back into EmployeeId.
		/// </summary>
		public void InsertEmployees()
		{
            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();

            TaltaTia.csData cData = new TaltaTia.csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();


		// Uses the insert command path, which is what makes cData.InsertID available after
		// execution.
		cData.SetCommandInsert("sp_Employees_Insert");

			cData.SetParameterInt("@EmployeeId",System.Convert.ToInt32(lngEmployeeId));

			cData.SetParameterInt("@PayTypeID",System.Convert.ToInt32(lngPayTypeID));

			cData.SetParameterVarChar("@Supervisor",strSupervisor);

			cData.SetParameterVarChar("@SearchKey",strSearchKey);

			cData.SetParameterVarChar("@Firstname",strFirstname);

			cData.SetParameterVarChar("@Middlename",strMiddlename);

			cData.SetParameterVarChar("@Lastname",strLastname);

			cData.SetParameterVarChar("@JrSr",strJrSr);

			cData.SetParameterVarChar("@Addr1",strAddr1);

			cData.SetParameterVarChar("@Addr2",strAddr2);

			cData.SetParameterVarChar("@City",strCity);

			cData.SetParameterVarChar("@State",strState);

			cData.SetParameterVarChar("@country",strcountry);

			cData.SetParameterVarChar("@Zip",strZip);

			cData.SetParameterVarChar("@SSNNo",strSSNNo);

			cData.SetParameterVarChar("@HomePhone",strHomePhone);

			cData.SetParameterVarChar("@FaxPhone",strFaxPhone);

			cData.SetParameterVarChar("@EmailAddr",strEmailAddr);

			cData.SetParameterBit("@SexMale",System.Convert.ToBoolean(blSexMale));

			cData.SetParameterDateTime("@BirthDate",System.Convert.ToDateTime(dtBirthDate));

			cData.SetParameterDateTime("@HireDate",System.Convert.ToDateTime(dtHireDate));

			cData.SetParameterDateTime("@TerminationDate",System.Convert.ToDateTime(dtTerminationDate));

			cData.SetParameterDateTime("@LastReview",System.Convert.ToDateTime(dtLastReview));

			cData.SetParameterDateTime("@NextReview",System.Convert.ToDateTime(dtNextReview));

			cData.SetParameterVarChar("@EmergNotify",strEmergNotify);

			cData.SetParameterDecimal("@Pay",System.Convert.ToDecimal(decPay));

			cData.SetParameterVarChar("@CurrentStatus",strCurrentStatus);

			cData.SetParameterVarChar("@Comments",strComments);

			cData.SetParameterBit("@Active",System.Convert.ToBoolean(blActive));

			cData.SetParameterVarChar("@UserID",strUserID);

			cData.SetParameterDecimal("@CommissionRate",System.Convert.ToDecimal(decCommissionRate));

			cData.SetParameterVarChar("@SalesLicense",strSalesLicense);

			cData.SetParameterVarChar("@SecLevel",strSecLevel);

			cData.SetParameterVarChar("@EmpUserName",strEmpUserName);

			cData.SetParameterVarChar("@EmpPassword",strEmpPassword);

			cData.SetParameterVarChar("@Title",strTitle);


			// Execution must come before reading InsertID, which is only filled by this call.
			cData.ExecuteInsertSQL();

			// EmployeeId is assigned before the error check, so after a failed insert it holds
			// whatever InsertID reports for that failure rather than the old key.
			EmployeeId = cData.InsertID;

			if (cData.ErrorReturn != "")
					ErrorReturn = cData.ErrorReturn;

			cData = null;
		}
        #endregion InsertEmployees

		#region DeleteEmployee
		/// <summary>
		/// Removes the employee whose key is in EmployeeId; only that one parameter is sent.
		/// </summary>
		public void DeleteEmployee()
		{
            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();

            TaltaTia.csData cData = new TaltaTia.csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();

			// The delete procedure runs through the update command path, so execution below uses
			// ExecuteUpdateSQL rather than the insert path.
			cData.SetCommandUpdate("sp_Employees_Delete");

			cData.SetParameterInt("@EmployeeId",System.Convert.ToInt32(lngEmployeeId));

			cData.ExecuteUpdateSQL();

			// A failed delete only sets ErrorReturn; the properties still hold the employee's
			// values and are not cleared either way.
			if (cData.ErrorReturn != "")
					ErrorReturn = cData.ErrorReturn;

			cData = null;
		}
		#endregion DeleteEmployee

        #endregion Insert/Delete/Ect Statements
        #endregion Update/Insert Statements


	}
}
