/*
 * Reads the one settings row through sp_Settings_Select into private fields, and writes every
 * field back through sp_Settings_Update with typed parameters. Database errors are not thrown;
 * they are reported in ErrorReturn, which both methods only ever set and never clear. The usual
 * order is SelectSettings, then changes to some properties, then UpdateSettings. Because the
 * update sends all fields, updating a fresh instance would store empty strings, zeros and false
 * over the saved settings.
 */
using System;
using System.Data;
using TaltaTia;
using Library.Tools;
using Library.Infrastructure.Interface;

namespace Settings
{
    /// <summary>
    /// The one settings record: numbering, tax and product defaults, company and email settings.
    /// </summary>
    public class csSettings : ISearchDataBase
    {
        /// <summary>
        /// Starts as "" and is set only on failure, so an instance reused after an error keeps
        /// reporting it even when later calls succeed.
        /// </summary>
        string sErrorReturn = "";
        private DataTable dtDataOut;
        string strCompany_Name = "";
        string strCustomer_Prefix = "";
        /// <summary>
        /// The next-number fields are only loaded and saved here; nothing in this class increments
        /// them.
        /// </summary>
        long lngNext_Customer_Number;
        string strCreditNote_Prefix = "";
        long lngNext_CreditNote_Number;
        bool blTax_shipping;
        bool blTax_Shipping_Tax2;
        bool blApply_Tax2_Tax1;
        bool blProduct_Tax_1_Default;
        bool blProduct_Tax_2_Default;
        bool blDisable_Product_Combo;
        /// <summary>
        /// Email_Custom_Server is read and written like the other flags; this class does not use it
        /// to choose between the server fields below.
        /// </summary>
        bool blEmail_Custom_Server;
        string strInvoice_Email_Server = "";
        int iInvoice_Email_Port;
        string strEmail_Username = "";
        string strEmail_Password = "";
        bool blSMTP_SSL;
        bool blEmail_CC_Myself;
        string strInvoice_Email_From = "";
        string strInvoice_Email_Subject = "";
        string strInvoice_Email_Body = "";
        string strQuote_Email_Subject = "";
        string strQuote_Email_Body = "";

        #region "Properties"
        /// <summary>
        /// DataOut keeps the whole table from the last successful SelectSettings, including any
        /// rows after the first, which the properties ignore.
        /// </summary>
        public DataTable DataOut { get { return dtDataOut; } set { dtDataOut = value; } }
        public string ErrorReturn { get { return sErrorReturn; } set { sErrorReturn = value; } }
        public string Company_Name { get { return strCompany_Name; } set { strCompany_Name = value; } }
        public string Customer_Prefix { get { return strCustomer_Prefix; } set { strCustomer_Prefix = value; } }
        public long Next_Customer_Number { get { return lngNext_Customer_Number; } set { lngNext_Customer_Number = value; } }
        public string CreditNote_Prefix { get { return strCreditNote_Prefix; } set { strCreditNote_Prefix = value; } }
        public long Next_CreditNote_Number { get { return lngNext_CreditNote_Number; } set { lngNext_CreditNote_Number = value; } }
        public bool Tax_shipping { get { return blTax_shipping; } set { blTax_shipping = value; } }
        public bool Tax_Shipping_Tax2 { get { return blTax_Shipping_Tax2; } set { blTax_Shipping_Tax2 = value; } }
        public bool Apply_Tax2_Tax1 { get { return blApply_Tax2_Tax1; } set { blApply_Tax2_Tax1 = value; } }
        public bool Product_Tax_1_Default { get { return blProduct_Tax_1_Default; } set { blProduct_Tax_1_Default = value; } }
        public bool Product_Tax_2_Default { get { return blProduct_Tax_2_Default; } set { blProduct_Tax_2_Default = value; } }
        public bool Disable_Product_Combo { get { return blDisable_Product_Combo; } set { blDisable_Product_Combo = value; } }
        public bool Email_Custom_Server { get { return blEmail_Custom_Server; } set { blEmail_Custom_Server = value; } }
        public string Invoice_Email_Server { get { return strInvoice_Email_Server; } set { strInvoice_Email_Server = value; } }
        public int Invoice_Email_Port { get { return iInvoice_Email_Port; } set { iInvoice_Email_Port = value; } }
        public string Email_Username { get { return strEmail_Username; } set { strEmail_Username = value; } }
        public string Email_Password { get { return strEmail_Password; } set { strEmail_Password = value; } }
        public bool SMTP_SSL { get { return blSMTP_SSL; } set { blSMTP_SSL = value; } }
        public bool Email_CC_Myself { get { return blEmail_CC_Myself; } set { blEmail_CC_Myself = value; } }
        public string Invoice_Email_From { get { return strInvoice_Email_From; } set { strInvoice_Email_From = value; } }
        public string Invoice_Email_Subject { get { return strInvoice_Email_Subject; } set { strInvoice_Email_Subject = value; } }
        public string Invoice_Email_Body { get { return strInvoice_Email_Body; } set { strInvoice_Email_Body = value; } }
        public string Quote_Email_Subject { get { return strQuote_Email_Subject; } set { strQuote_Email_Subject = value; } }
        public string Quote_Email_Body { get { return strQuote_Email_Body; } set { strQuote_Email_Body = value; } }
        #endregion

        /// <summary>
        /// Reads the settings row into the properties.
        /// </summary>
        public void SelectSettings()
        {
            // The connection comes from a new csGlobal's Conn rather than being passed in.
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();
            DataRow dr = null;
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            // The procedure is called by name with no arguments. FillDataTableVistaDB runs it and
            // leaves the rows in DataOut or the message in ErrorReturn.
            cData.SQL = "sp_Settings_Select";
            cData.FillDataTableVistaDB();
            if (cData.ErrorReturn == "")
            {
                dtDataOut = cData.DataOut;
                // With an empty table every property keeps its current value and no error is set,
                // so callers can tell a missing row only by DataOut.Rows.Count being 0.
                if (dtDataOut.Rows.Count != 0)
                {
                    // Only the first row is read.
                    dr = dtDataOut.Rows[0];
                    Company_Name = dr["Company_Name"].ToString();
                    Customer_Prefix = dr["Customer_Prefix"].ToString();
                    // Text columns go through ToString, which turns DBNull into "".
                    // Convert.ToInt64, ToInt32 and ToBoolean throw InvalidCastException on DBNull,
                    // so a null numeric or flag column makes this method throw instead of filling
                    // ErrorReturn, and the properties read so far stay changed.
                    Next_Customer_Number = Convert.ToInt64(dr["Next_Customer_Number"]);
                    CreditNote_Prefix = dr["CreditNote_Prefix"].ToString();
                    Next_CreditNote_Number = Convert.ToInt64(dr["Next_CreditNote_Number"]);
                    // Convert.ToBoolean accepts a stored bool as it is and maps a numeric value to
                    // true when it is non-zero, for example 1 to true and 0 to false.
                    Tax_shipping = Convert.ToBoolean(dr["Tax_shipping"]);
                    Tax_Shipping_Tax2 = Convert.ToBoolean(dr["Tax_Shipping_Tax2"]);
                    Apply_Tax2_Tax1 = Convert.ToBoolean(dr["Apply_Tax2_Tax1"]);
                    Product_Tax_1_Default = Convert.ToBoolean(dr["Product_Tax_1_Default"]);
                    Product_Tax_2_Default = Convert.ToBoolean(dr["Product_Tax_2_Default"]);
                    Disable_Product_Combo = Convert.ToBoolean(dr["Disable_Product_Combo"]);
                    Email_Custom_Server = Convert.ToBoolean(dr["Email_Custom_Server"]);
                    Invoice_Email_Server = dr["Invoice_Email_Server"].ToString();
                    // The port is an int, so a stored value above 2147483647 would make
                    // Convert.ToInt32 throw OverflowException.
                    Invoice_Email_Port = Convert.ToInt32(dr["Invoice_Email_Port"]);
                    Email_Username = dr["Email_Username"].ToString();
                    Email_Password = dr["Email_Password"].ToString();
                    SMTP_SSL = Convert.ToBoolean(dr["SMTP_SSL"]);
                    Email_CC_Myself = Convert.ToBoolean(dr["Email_CC_Myself"]);
                    Invoice_Email_From = dr["Invoice_Email_From"].ToString();
                    Invoice_Email_Subject = dr["Invoice_Email_Subject"].ToString();
                    Invoice_Email_Body = dr["Invoice_Email_Body"].ToString();
                    Quote_Email_Subject = dr["Quote_Email_Subject"].ToString();
                    Quote_Email_Body = dr["Quote_Email_Body"].ToString();
                }
            }
            else
            {
                // On failure dtDataOut keeps its earlier table and no property changes.
                ErrorReturn = cData.ErrorReturn;
            }
            // Setting cData to null only drops this local reference.
            cData = null;
        }

        /// <summary>
        /// Writes the properties back to the settings row.
        /// </summary>
        public void UpdateSettings()
        {
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();
            // Every parameter is read from the backing fields, which hold the same values as the
            // properties.
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SetCommandUpdate("sp_Settings_Update");
            cData.SetParameterVarChar("@Company_Name", strCompany_Name);
            cData.SetParameterVarChar("@Customer_Prefix", strCustomer_Prefix);
            // Each value is sent with the type of its column: the next numbers as Long, the port
            // as Int, the flags as Bit and the text as VarChar.
            cData.SetParameterLong("@Next_Customer_Number", lngNext_Customer_Number);
            cData.SetParameterVarChar("@CreditNote_Prefix", strCreditNote_Prefix);
            cData.SetParameterLong("@Next_CreditNote_Number", lngNext_CreditNote_Number);
            cData.SetParameterBit("@Tax_shipping", blTax_shipping);
            cData.SetParameterBit("@Tax_Shipping_Tax2", blTax_Shipping_Tax2);
            cData.SetParameterBit("@Apply_Tax2_Tax1", blApply_Tax2_Tax1);
            cData.SetParameterBit("@Product_Tax_1_Default", blProduct_Tax_1_Default);
            cData.SetParameterBit("@Product_Tax_2_Default", blProduct_Tax_2_Default);
            cData.SetParameterBit("@Disable_Product_Combo", blDisable_Product_Combo);
            cData.SetParameterBit("@Email_Custom_Server", blEmail_Custom_Server);
            cData.SetParameterVarChar("@Invoice_Email_Server", strInvoice_Email_Server);
            cData.SetParameterInt("@Invoice_Email_Port", iInvoice_Email_Port);
            cData.SetParameterVarChar("@Email_Username", strEmail_Username);
            // The password is sent exactly as it is held in the property, with no change here.
            cData.SetParameterVarChar("@Email_Password", strEmail_Password);
            cData.SetParameterBit("@SMTP_SSL", blSMTP_SSL);
            cData.SetParameterBit("@Email_CC_Myself", blEmail_CC_Myself);
            cData.SetParameterVarChar("@Invoice_Email_From", strInvoice_Email_From);
            cData.SetParameterVarChar("@Invoice_Email_Subject", strInvoice_Email_Subject);
            cData.SetParameterVarChar("@Invoice_Email_Body", strInvoice_Email_Body);
            cData.SetParameterVarChar("@Quote_Email_Subject", strQuote_Email_Subject);
            cData.SetParameterVarChar("@Quote_Email_Body", strQuote_Email_Body);
            // Success is judged here only by cData.ErrorReturn being "".
            cData.ExecuteUpdateSQL();
            if (cData.ErrorReturn != "")
            {
                // After a failed update the properties still hold the values that were meant to be
                // saved, so calling UpdateSettings again retries them.
                ErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }
    }
}
