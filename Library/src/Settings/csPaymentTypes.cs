/*
 * Reads and writes payment-type records through stored procedures, with each call creating a fresh
 * csData bound to the csGlobal connection string. Payment_ID and Option_Name hold one record.
 * SelectPaymentTypes fills them from the first returned row, while UpdatePaymentTypes,
 * InsertPaymentTypes and DeletePaymentTypes read them, so assign them first. SelectPaymentTypesAll
 * fills DataOut and SelectPaymentTypesAllDrop fills PaymentTypes. Errors that csData reports are
 * copied to ErrorReturn.
 */
using System;
using Library.Search;
using TaltaTia;
using System.Data;
using Library.Tools;

namespace Settings
{
    public class csPaymentTypes
    {
        private System.Data.DataTable dtDataOut;
        private System.Data.DataTable dtPaymentTypes;
        private long lngPayment_ID;

        #region "Properties"
        public System.Data.DataTable DataOut
        {
            get
            {
                return dtDataOut;
            }
            set
            {
                dtDataOut = value;
            }
        }

        public System.Data.DataTable PaymentTypes
        {
            get
            {
                return dtPaymentTypes;
            }
            set
            {
                dtPaymentTypes = value;
            }
        }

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

        public long Payment_ID
        {
            get
            {
                return lngPayment_ID;
            }
            set
            {
                lngPayment_ID = value;
            }
        }

        public string Option_Name
        {
            get
            {
                return strOption_Name;
            }
            set
            {
                strOption_Name = value;
            }
        }
        #endregion

        /// <summary>
        /// Set only when a call fails and not reset by any method here, so a stale message survives
        /// a later successful call unless the caller clears it.
        /// </summary>
        string sErrorReturn = "";
        string strOption_Name = "";

        public void SelectPaymentTypes()
        {
            // The id becomes part of the command text: Payment_ID 3 gives "sp_PaymentTypes_Select
            // 3".
            string strSQL = "sp_PaymentTypes_Select " + lngPayment_ID;
            csGlobal Global = new csGlobal();

            csData objData = new csData();
            DataRow drDataRow = null;
            objData.ConnVistaDB = Global.Conn.ToString();
            objData.SQL = strSQL;
            objData.FillDataTableVistaDB();

            if (objData.ErrorReturn == "")
            {
                // The single-record result overwrites DataOut, the same table
                // SelectPaymentTypesAll fills.
                dtDataOut = objData.DataOut;
                // No rows means Payment_ID and Option_Name keep their earlier values.
                if (dtDataOut.Rows.Count != 0)
                {
                    drDataRow = dtDataOut.Rows[0];

                    // A null column gives "" from ToString, so null or empty values do not
                    // overwrite the fields. Convert.ToInt64 throws if the text is not a number.
                    if (drDataRow["Payment_ID"].ToString() != "")
                    {
                        Payment_ID = Convert.ToInt64(drDataRow["Payment_ID"].ToString());
                    }
                    if (drDataRow["Option_Name"].ToString() != "")
                    {
                        Option_Name = drDataRow["Option_Name"].ToString();
                    }
                }
            }
            else
            {
                this.ErrorReturn = objData.ErrorReturn;
            }
            objData = null;
        }

        public void SelectPaymentTypesAll()
        {
            string strSQL = "sp_PaymentTypes_Select_All";
            csGlobal Global = new csGlobal();

            csData objData = new csData();
            objData.ConnVistaDB = Global.Conn.ToString();
            objData.SQL = strSQL;
            objData.FillDataTableVistaDB();

            if (objData.ErrorReturn == "")
            {
                // DataOut is shared with SelectPaymentTypes; the later call wins.
                dtDataOut = objData.DataOut;
            }
            else
            {
                this.ErrorReturn = objData.ErrorReturn;
            }
            objData = null;
        }

        public void SelectPaymentTypesAllDrop()
        {
            string strSQL = "sp_PaymentTypes_Select_All_Drop";
            csGlobal Global = new csGlobal();

            csData objData = new csData();
            objData.ConnVistaDB = Global.Conn.ToString();
            objData.SQL = strSQL;
            objData.FillDataTableVistaDB();

            if (objData.ErrorReturn == "")
            {
                // The drop-down list is stored in PaymentTypes, separate from DataOut, so
                // single-record selects leave it intact.
                dtPaymentTypes = objData.DataOut;
            }
            else
            {
                this.ErrorReturn = objData.ErrorReturn;
            }
            objData = null;
        }

        public void UpdatePaymentTypes()
        {
            csGlobal Global = new csGlobal();

            csData objData = new csData();
            objData.ConnVistaDB = Global.Conn.ToString();
            objData.SetCommandUpdate("sp_PaymentTypes_Update");
            // Convert.ToInt32 throws OverflowException for a Payment_ID outside the Int32 range,
            // so no command runs.
            objData.SetParameterInt("@Payment_ID", Convert.ToInt32(lngPayment_ID));
            objData.SetParameterVarChar("@Option_Name", strOption_Name);
            objData.ExecuteUpdateSQL();

            if (objData.ErrorReturn != "")
            {
                this.ErrorReturn = objData.ErrorReturn;
            }

            objData = null;
        }
        public void InsertPaymentTypes()
        {
            csGlobal Global = new csGlobal();

            csData objData = new csData();
            objData.ConnVistaDB = Global.Conn.ToString();
            objData.SetCommandInsert("sp_PaymentTypes_Insert");
            // The insert passes the caller's Payment_ID together with the name.
            objData.SetParameterInt("@Payment_ID", Convert.ToInt32(lngPayment_ID));
            objData.SetParameterVarChar("@Option_Name", strOption_Name);
            objData.ExecuteInsertSQL();

            if (objData.ErrorReturn != "")
            {
                this.ErrorReturn = objData.ErrorReturn;
            }

            objData = null;
        }
        public void DeletePaymentTypes()
        {
            csGlobal Global = new csGlobal();

            csData objData = new csData();
            objData.ConnVistaDB = Global.Conn.ToString();
            // Delete goes through the insert command path with only @Payment_ID; Option_Name is
            // not sent.
            objData.SetCommandInsert("sp_PaymentTypes_Delete");
            objData.SetParameterInt("@Payment_ID", Convert.ToInt32(lngPayment_ID));
            objData.ExecuteInsertSQL();

            if (objData.ErrorReturn != "")
            {
                this.ErrorReturn = objData.ErrorReturn;
            }

            objData = null;
        }


    }
}
