/*
 * Maps one payment against a purchase order between its properties and the tblPOPayments data,
 * following the same pattern as the line-item class. Each call builds a csData command against the
 * connection string from csGlobal and reports failure by copying the error text into the inherited
 * sErrorReturn. SelectPOPayments loads one payment into the properties, and the two list selects
 * leave their rows in DataOut. InsertPOPayments and UpdatePOPayments write every property through
 * stored procedures. On both writes the card number passes through MaskedCC_Number and the
 * security-code column is sent empty, so what CC_Number and CC_CVV2 hold in memory need not match
 * what reaches the table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Library.Tools;
using TaltaTia;

namespace PurchaseOrder
{
    /// <summary>
    /// Unlike csPOOrdered, this class implements no interface and keeps its IDs as long, while both
    /// writes pass them to int parameters.
    /// </summary>
    public class csPOPayments : Library.Search.SearchDataBase
    {
        /// <summary>
        /// Holds the table from the last successful select; on failure the previous table stays.
        /// </summary>
        private DataTable dtDataOut;
        private long lngPO_Payment_ID;
        private long lngPO_ID;
        /// <summary>
        /// DateTime.Today is midnight of the local date, so a payment written without setting
        /// DateCreated is stamped with the day the object was built.
        /// </summary>
        private DateTime dtDateCreated = DateTime.Today;
        private string strPayment_Type = "";
        private decimal decPayment_Amount;
        private string strCheck_Number = "";
        private string strCC_Name = "";
        private string strCC_Street1 = "";
        private string strCC_Street2 = "";
        private string strCC_City = "";
        private string strCC_State = "";
        private string strCC_Zip = "";
        private string strCC_Country = "";
        private string strCC_Auth_ID = "";
        /// <summary>
        /// Holds the number exactly as the caller set it; only the masked form is written, and
        /// after SelectPOPayments it holds whatever form the column has.
        /// </summary>
        private string strCC_Number = "";
        private string strCC_Exp_Month = "";
        private string strCC_Exp_Year = "";
        /// <summary>
        /// Kept only in memory by the writes, which send "" for this column; a select still copies
        /// back whatever the column holds.
        /// </summary>
        private string strCC_CVV2 = "";
        private string strNotes = "";
        /// <summary>
        /// Sent as a bit parameter and read back through Convert.ToBoolean on the column text.
        /// </summary>
        private bool blVoid;
        private string strTransaction_Log = "";
        private decimal decPayment_Applied;

        //###########################################################
        //Properties
        //###########################################################
        public DataTable DataOut
        {
            get { return this.dtDataOut; }
            set { this.dtDataOut = value; }
        }
        public long PO_Payment_ID
        {
            get { return this.lngPO_Payment_ID; }
            set { this.lngPO_Payment_ID = value; }
        }
        public long PO_ID
        {
            get { return this.lngPO_ID; }
            set { this.lngPO_ID = value; }
        }
        public DateTime DateCreated
        {
            get { return this.dtDateCreated; }
            set { this.dtDateCreated = value; }
        }
        public string Payment_Type
        {
            get { return this.strPayment_Type; }
            set { this.strPayment_Type = value; }
        }
        public decimal Payment_Amount
        {
            get { return this.decPayment_Amount; }
            set { this.decPayment_Amount = value; }
        }
        public string Check_Number
        {
            get { return this.strCheck_Number; }
            set { this.strCheck_Number = value; }
        }
        public string CC_Name
        {
            get { return this.strCC_Name; }
            set { this.strCC_Name = value; }
        }
        public string CC_Street1
        {
            get { return this.strCC_Street1; }
            set { this.strCC_Street1 = value; }
        }
        public string CC_Street2
        {
            get { return this.strCC_Street2; }
            set { this.strCC_Street2 = value; }
        }
        public string CC_City
        {
            get { return this.strCC_City; }
            set { this.strCC_City = value; }
        }
        public string CC_State
        {
            get { return this.strCC_State; }
            set { this.strCC_State = value; }
        }
        public string CC_Zip
        {
            get { return this.strCC_Zip; }
            set { this.strCC_Zip = value; }
        }
        public string CC_Country
        {
            get { return this.strCC_Country; }
            set { this.strCC_Country = value; }
        }
        public string CC_Auth_ID
        {
            get { return this.strCC_Auth_ID; }
            set { this.strCC_Auth_ID = value; }
        }
        public string CC_Number
        {
            get { return this.strCC_Number; }
            set { this.strCC_Number = value; }
        }
        public string CC_Exp_Month
        {
            get { return this.strCC_Exp_Month; }
            set { this.strCC_Exp_Month = value; }
        }
        public string CC_Exp_Year
        {
            get { return this.strCC_Exp_Year; }
            set { this.strCC_Exp_Year = value; }
        }
        public string CC_CVV2
        {
            get { return this.strCC_CVV2; }
            set { this.strCC_CVV2 = value; }
        }
        public string Notes
        {
            get { return this.strNotes; }
            set { this.strNotes = value; }
        }
        public bool Void
        {
            get { return this.blVoid; }
            set { this.blVoid = value; }
        }
        public string Transaction_Log
        {
            get { return this.strTransaction_Log; }
            set { this.strTransaction_Log = value; }
        }
        public decimal Payment_Applied
        {
            get { return this.decPayment_Applied; }
            set { this.decPayment_Applied = value; }
        }

        //###########################################################
        //Methods - Select
        //###########################################################
        public void SelectPOPayments()
        {
            // The long ID is appended as text, so PO_Payment_ID 9 gives "sp_POPayments_Select 9".
            string sql = "sp_POPayments_Select " + this.lngPO_Payment_ID;
            csGlobal global = new csGlobal();
            csData data = new csData();
            DataRow dr = null;

            data.ConnVistaDB = global.Conn.ToString();
            data.SQL = sql;
            data.FillDataTableVistaDB();
            if (data.ErrorReturn == "")
            {
                dtDataOut = data.DataOut;
                // A missing row leaves every property as it was, while DataOut holds the empty
                // table.
                if (dtDataOut.Rows.Count != 0)
                {
                    dr = dtDataOut.Rows[0];
                    // Null and empty columns are skipped and keep the property's previous value;
                    // DateCreated, for instance, stays at today when its column is null. Only the
                    // first row is read.
                    if (dr["PO_Payment_ID"].ToString() != "") { PO_Payment_ID = Convert.ToInt64(dr["PO_Payment_ID"].ToString()); }
                    if (dr["PO_ID"].ToString() != "") { PO_ID = Convert.ToInt64(dr["PO_ID"].ToString()); }
                    // The date is parsed back from its text under the current culture; the default
                    // text form carries whole seconds, so any fraction of a second is dropped.
                    if (dr["DateCreated"].ToString() != "") { DateCreated = Convert.ToDateTime(dr["DateCreated"].ToString()); }
                    if (dr["Payment_Type"].ToString() != "") { Payment_Type = dr["Payment_Type"].ToString(); }
                    if (dr["Payment_Amount"].ToString() != "") { Payment_Amount = Convert.ToDecimal(dr["Payment_Amount"].ToString()); }
                    if (dr["Check_Number"].ToString() != "") { Check_Number = dr["Check_Number"].ToString(); }
                    if (dr["CC_Name"].ToString() != "") { CC_Name = dr["CC_Name"].ToString(); }
                    if (dr["CC_Street1"].ToString() != "") { CC_Street1 = dr["CC_Street1"].ToString(); }
                    if (dr["CC_Street2"].ToString() != "") { CC_Street2 = dr["CC_Street2"].ToString(); }
                    if (dr["CC_City"].ToString() != "") { CC_City = dr["CC_City"].ToString(); }
                    if (dr["CC_State"].ToString() != "") { CC_State = dr["CC_State"].ToString(); }
                    if (dr["CC_Zip"].ToString() != "") { CC_Zip = dr["CC_Zip"].ToString(); }
                    if (dr["CC_Country"].ToString() != "") { CC_Country = dr["CC_Country"].ToString(); }
                    if (dr["CC_Auth_ID"].ToString() != "") { CC_Auth_ID = dr["CC_Auth_ID"].ToString(); }
                    // Card number, expiry and CVV2 are copied like the other columns; the number
                    // comes back masked as it was stored, and the security code is not stored.
                    if (dr["CC_Number"].ToString() != "") { CC_Number = dr["CC_Number"].ToString(); }
                    if (dr["CC_Exp_Month"].ToString() != "") { CC_Exp_Month = dr["CC_Exp_Month"].ToString(); }
                    if (dr["CC_Exp_Year"].ToString() != "") { CC_Exp_Year = dr["CC_Exp_Year"].ToString(); }
                    if (dr["CC_CVV2"].ToString() != "") { CC_CVV2 = dr["CC_CVV2"].ToString(); }
                    if (dr["Notes"].ToString() != "") { Notes = dr["Notes"].ToString(); }
                    // Convert.ToBoolean accepts only "True" or "False" text in any case; other
                    // text throws FormatException.
                    if (dr["Void"].ToString() != "") { Void = Convert.ToBoolean(dr["Void"].ToString()); }
                    if (dr["Transaction_Log"].ToString() != "") { Transaction_Log = dr["Transaction_Log"].ToString(); }
                    if (dr["Payment_Applied"].ToString() != "") { Payment_Applied = Convert.ToDecimal(dr["Payment_Applied"].ToString()); }
                }
            }
            else
            {
                // On failure the properties and DataOut stay as they were.
                this.sErrorReturn = data.ErrorReturn;
            }

            data = null;
        }
        public void SelectPOPaymentsAll()
        {
            // Reads every payment without a filter into DataOut; the properties are not filled.
            string sql = "sp_POPayments_Select_All";

            csGlobal global = new csGlobal();
            csData data = new csData();

            data.ConnVistaDB = global.Conn.ToString();
            data.SQL = sql;
            data.FillDataTableVistaDB();
            if (data.ErrorReturn == "")
            {
                this.dtDataOut = data.DataOut;
            }
            else
            {
                this.sErrorReturn = data.ErrorReturn;
            }

            data = null;
        }
        public Library.Infrastructure.Models.DataResult SelectPOPaymentsAllPO()
        {
            // PO_ID 7 gives "sp_POPayments_Select_All_List 7". Errors come back in the returned
            // DataResult instead of sErrorReturn, and DataOut changes only on success.
            string sql = "sp_POPayments_Select_All_List " + this.PO_ID;
            Library.Infrastructure.Models.DataResult response = this.ExecuteSql(sql);
            if (response.ErrorReturn == "")
            {
                this.dtDataOut = response.DataOut;
            }
            return response;
        }

        //###########################################################
        //Methods - Update
        //###########################################################
        public void UpdatePOPayments()
        {
            csGlobal global = new csGlobal();
            csData data = new csData();

            data.ConnVistaDB = global.Conn.ToString();
            // Every property is written, so an unset one goes out as 0, "", false or today's date;
            // load the payment first when changing only a few fields.
            data.SetCommandUpdate("sp_POPayments_Update");
            // Both long IDs go to int parameters through Convert.ToInt32, which throws
            // OverflowException for a value outside the int range.
            data.SetParameterInt("@PO_Payment_ID", Convert.ToInt32(this.lngPO_Payment_ID));
            data.SetParameterInt("@PO_ID", Convert.ToInt32(this.lngPO_ID));
            data.SetParameterDateTime("@DateCreated", Convert.ToDateTime(this.dtDateCreated));
            data.SetParameterVarChar("@Payment_Type", this.strPayment_Type);
            data.SetParameterDecimal("@Payment_Amount", Convert.ToDecimal(this.decPayment_Amount));
            data.SetParameterVarChar("@Check_Number", this.strCheck_Number);
            data.SetParameterVarChar("@CC_Name", this.strCC_Name);
            data.SetParameterVarChar("@CC_Street1", this.strCC_Street1);
            data.SetParameterVarChar("@CC_Street2", this.strCC_Street2);
            data.SetParameterVarChar("@CC_City", this.strCC_City);
            data.SetParameterVarChar("@CC_State", this.strCC_State);
            data.SetParameterVarChar("@CC_Zip", this.strCC_Zip);
            data.SetParameterVarChar("@CC_Country", this.strCC_Country);
            data.SetParameterVarChar("@CC_Auth_ID", this.strCC_Auth_ID);
            // Card data is passed in the order the update procedure declares it. Only the last
            // four digits of the card number are stored, and the security code is not stored.
            data.SetParameterVarChar("@CC_Number", this.MaskedCC_Number());
            // Expiry month and year are passed as the strings the caller set, with no check of
            // format or range.
            data.SetParameterVarChar("@CC_Exp_Month", this.strCC_Exp_Month);
            data.SetParameterVarChar("@CC_Exp_Year", this.strCC_Exp_Year);
            data.SetParameterVarChar("@CC_CVV2", "");
            data.SetParameterVarChar("@Notes", this.strNotes);
            data.SetParameterBit("@Void", Convert.ToBoolean(this.blVoid));
            // The log text is written whole, replacing whatever the column held.
            data.SetParameterVarChar("@Transaction_Log", this.strTransaction_Log);
            data.SetParameterDecimal("@Payment_Applied", Convert.ToDecimal(this.decPayment_Applied));
            data.ExecuteUpdateSQL();
            if (data.ErrorReturn != "")
            {
                this.sErrorReturn = data.ErrorReturn;
            }

            data = null;
        }
        public void InsertPOPayments()
        {
            csGlobal global = new csGlobal();
            csData data = new csData();

            data.ConnVistaDB = global.Conn.ToString();
            data.SetCommandInsert("sp_POPayments_Insert");
            // The current ID is sent here too; the value read from InsertID replaces it after the
            // insert.
            data.SetParameterInt("@PO_Payment_ID", Convert.ToInt32(this.lngPO_Payment_ID));
            data.SetParameterInt("@PO_ID", Convert.ToInt32(this.lngPO_ID));
            data.SetParameterDateTime("@DateCreated", Convert.ToDateTime(this.dtDateCreated));
            data.SetParameterVarChar("@Payment_Type", this.strPayment_Type);
            data.SetParameterDecimal("@Payment_Amount", Convert.ToDecimal(this.decPayment_Amount));
            data.SetParameterVarChar("@Check_Number", this.strCheck_Number);
            data.SetParameterVarChar("@CC_Name", this.strCC_Name);
            data.SetParameterVarChar("@CC_Street1", this.strCC_Street1);
            data.SetParameterVarChar("@CC_Street2", this.strCC_Street2);
            data.SetParameterVarChar("@CC_City", this.strCC_City);
            data.SetParameterVarChar("@CC_State", this.strCC_State);
            data.SetParameterVarChar("@CC_Zip", this.strCC_Zip);
            data.SetParameterVarChar("@CC_Country", this.strCC_Country);
            data.SetParameterVarChar("@CC_Auth_ID", this.strCC_Auth_ID);
            // As on update: the card number masked to its last four digits, no security code.
            data.SetParameterVarChar("@CC_Number", this.MaskedCC_Number());
            data.SetParameterVarChar("@CC_Exp_Month", this.strCC_Exp_Month);
            data.SetParameterVarChar("@CC_Exp_Year", this.strCC_Exp_Year);
            data.SetParameterVarChar("@CC_CVV2", "");
            data.SetParameterVarChar("@Notes", this.strNotes);
            data.SetParameterBit("@Void", Convert.ToBoolean(this.blVoid));
            data.SetParameterVarChar("@Transaction_Log", this.strTransaction_Log);
            data.SetParameterDecimal("@Payment_Applied", Convert.ToDecimal(this.decPayment_Applied));
            data.ExecuteInsertSQL();
            // InsertID is copied before ErrorReturn is checked, so a failed insert still
            // overwrites PO_Payment_ID with whatever InsertID returns then.
            this.lngPO_Payment_ID = data.InsertID;
            if (data.ErrorReturn != "")
            {
                this.sErrorReturn = data.ErrorReturn;
            }

            data = null;
        }
        /// <summary>
        /// The card number as it is stored: every character but the last four replaced by '*'.
        /// A number already masked comes out the same.
        /// </summary>
        private string MaskedCC_Number()
        {
            // Null is returned as null, and a value of four characters or fewer comes back
            // unchanged, since nothing precedes the last four.
            if (this.strCC_Number == null || this.strCC_Number.Length <= 4)
            {
                return this.strCC_Number;
            }
            // A 16-character "1234567890123456" becomes twelve '*' followed by "3456". An already
            // masked "********3456" keeps its eight stars and the same ending. Spaces or dashes
            // count as characters and are starred like digits.
            return new string('*', this.strCC_Number.Length - 4) + this.strCC_Number.Substring(this.strCC_Number.Length - 4);
        }
        public void DeletePOPayment()
        {
            // Deletes only rows whose ID equals lngPO_Payment_ID, formatted as digits; with the
            // default ID 0 the statement still runs and matches only a row with ID 0.
            string sql = "Delete From tblPOPayments Where [PO_Payment_ID] = " + this.lngPO_Payment_ID;
            csGlobal global = new csGlobal();
            csData data = new csData();

            data.ConnVistaDB = global.Conn.ToString();
            data.SQL = sql;
            // As with the item delete, success leaves sErrorReturn as it was and reports no count
            // of rows removed.
            data.UpdateDataVistaDB();
            if (data.ErrorReturn != "")
            {
                this.sErrorReturn = data.ErrorReturn;
            }
        }
    }
}
