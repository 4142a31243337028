/*
 * Reads and writes payment-term records through stored procedures, each call creating its own
 * csData with the connection string from csGlobal. Terms_ID and Option_Name hold the current
 * record. SelectPaymentTerms loads them, and UpdatePaymentTerms, InsertPaymentTerms and
 * DeletePaymentTerms send them, so set them before calling those. The two list queries fill
 * separate tables, DataOut and PaymentTerms. Errors reported by csData are copied into
 * ErrorReturn.
 */
using System;
using Library.Search;
using TaltaTia;
using System.Data;
using Library.Tools;

namespace Settings
{
    public class csPaymentTerms
    {
        private System.Data.DataTable dtDataOut;
        private System.Data.DataTable dtPaymentTerms;
        private long lngTerms_ID;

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

        public System.Data.DataTable PaymentTerms
        {
            get
            {
                return dtPaymentTerms;
            }
            set
            {
                dtPaymentTerms = value;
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

        public long Terms_ID
        {
            get
            {
                return lngTerms_ID;
            }
            set
            {
                lngTerms_ID = value;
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
        /// Only written on failure and never cleared by these methods, so a message from an earlier
        /// call remains until the caller resets it through the setter.
        /// </summary>
        string sErrorReturn = "";
        string strOption_Name = "";


        public void SelectPaymentTerms()
        {
            // The id is appended to the command text: Terms_ID 7 gives "sp_PaymentTerms_Select 7".
            string strSQL = "sp_PaymentTerms_Select " + lngTerms_ID;
            csGlobal Global = new csGlobal();

            csData objData = new csData();
            DataRow drDataRow = null;
            objData.ConnVistaDB = Global.Conn.ToString();
            objData.SQL = strSQL;
            objData.FillDataTableVistaDB();

            if (objData.ErrorReturn == "")
            {
                // The single-record result also lands in DataOut, replacing any list loaded by
                // SelectPaymentTermsAll.
                dtDataOut = objData.DataOut;
                // An empty result leaves Terms_ID and Option_Name as they were.
                if (dtDataOut.Rows.Count != 0)
                {
                    drDataRow = dtDataOut.Rows[0];

                    // A null column reads as "" through ToString, so a null or empty value keeps
                    // the previous field value. Convert.ToInt64 throws on non-numeric text.
                    if (drDataRow["Terms_ID"].ToString() != "")
                    {
                        Terms_ID = Convert.ToInt64(drDataRow["Terms_ID"].ToString());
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

        public void SelectPaymentTermsAll()
        {
            string strSQL = "sp_PaymentTerms_Select_All";
            csGlobal Global = new csGlobal();

            csData objData = new csData();
            objData.ConnVistaDB = Global.Conn.ToString();
            objData.SQL = strSQL;
            objData.FillDataTableVistaDB();

            if (objData.ErrorReturn == "")
            {
                // Shares DataOut with SelectPaymentTerms, so whichever runs last owns its
                // contents.
                dtDataOut = objData.DataOut;
            }
            else
            {
                this.ErrorReturn = objData.ErrorReturn;
            }
            objData = null;
        }

        public void SelectPaymentTermsAllDrop()
        {
            string strSQL = "sp_PaymentTerms_Select_All_Drop";
            csGlobal Global = new csGlobal();

            csData objData = new csData();
            objData.ConnVistaDB = Global.Conn.ToString();
            objData.SQL = strSQL;
            objData.FillDataTableVistaDB();

            if (objData.ErrorReturn == "")
            {
                // The drop-down list goes to PaymentTerms, apart from DataOut, so a single-record
                // select does not replace it.
                dtPaymentTerms = objData.DataOut;
            }
            else
            {
                this.ErrorReturn = objData.ErrorReturn;
            }
            objData = null;
        }

        public void UpdatePaymentTerms()
        {
            csGlobal Global = new csGlobal();

            csData objData = new csData();
            objData.ConnVistaDB = Global.Conn.ToString();
            objData.SetCommandUpdate("sp_PaymentTerms_Update");
            // Convert.ToInt32 throws OverflowException when Terms_ID is outside the Int32 range,
            // before any command runs.
            objData.SetParameterInt("@Terms_ID", Convert.ToInt32(lngTerms_ID));
            objData.SetParameterVarChar("@Option_Name", strOption_Name);
            objData.ExecuteUpdateSQL();

            if (objData.ErrorReturn != "")
            {
                this.ErrorReturn = objData.ErrorReturn;
            }

            objData = null;
        }
        public void InsertPaymentTerms()
        {
            csGlobal Global = new csGlobal();

            csData objData = new csData();
            objData.ConnVistaDB = Global.Conn.ToString();
            objData.SetCommandInsert("sp_PaymentTerms_Insert");
            // The insert sends the caller's Terms_ID along with the name, just as the update does.
            objData.SetParameterInt("@Terms_ID", Convert.ToInt32(lngTerms_ID));
            objData.SetParameterVarChar("@Option_Name", strOption_Name);
            objData.ExecuteInsertSQL();

            if (objData.ErrorReturn != "")
            {
                this.ErrorReturn = objData.ErrorReturn;
            }

            objData = null;
        }
        public void DeletePaymentTerms()
        {
            csGlobal Global = new csGlobal();

            csData objData = new csData();
            objData.ConnVistaDB = Global.Conn.ToString();
            // Delete runs through the update command path with only the id; Option_Name is not
            // sent.
            objData.SetCommandUpdate("sp_PaymentTerms_Delete");
            objData.SetParameterInt("@Terms_ID", Convert.ToInt32(lngTerms_ID));
            objData.ExecuteUpdateSQL();

            if (objData.ErrorReturn != "")
            {
                this.ErrorReturn = objData.ErrorReturn;
            }

            objData = null;
        }


    }
}
