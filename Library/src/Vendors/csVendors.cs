/*
 * Holds one vendor record in memory and moves it to and from the database through stored
 * procedures run by csData on the shared connection string. SelectVendors loads a row by Vendor_ID
 * and copies it onto this instance. UpdateVendors and InsertVendors send every field as a
 * parameter, and InsertVendors stores the new key back in Vendor_ID. VendorPOHistory fills the
 * purchase-order table that CalculateCurrentBalance sums, so the history must be loaded before the
 * balance can be computed. Each operation reports failure only through ErrorReturn.
 */
using System.Data;

using System.Windows.Forms;
using System.Data.SqlClient;

using System;
using Library.Infrastructure.Interface;
using Library.Infrastructure.Models;
namespace Vendors
{
    public class csVendors : IVendor
    {
        #region "Class Declarations"

        /// <summary>
        /// Last result of SelectVendors; null until that call succeeds.
        /// </summary>
        private DataTable dtVendors = null;
        /// <summary>
        /// Purchase-order rows from VendorPOHistory; CalculateCurrentBalance returns null while
        /// this is null.
        /// </summary>
        private DataTable dtVendorPO = null;
        /// <summary>
        /// Only written on failure, and none of the methods clears it, so an earlier error stays
        /// until a caller resets it through the setter.
        /// </summary>
        private string sErrorReturn = "";


        /// <summary>
        /// Key for select, update, insert and delete; every call that sends it as a parameter goes
        /// through Convert.ToInt32, which throws OverflowException above int.MaxValue.
        /// </summary>
        private long lngVendor_ID;
        /// <summary>
        /// Defaults below are what an unset field sends on insert or update, for example Terms "On
        /// Receipt" and today's date for the three date fields.
        /// </summary>
        private string strTerms = "On Receipt";
        private string strAcct_Number = "";
        private string strCompany_Name = "";
        private string strFirst_Name = "";
        private string strLast_Name = "";
        private string strAddress = "";
        private string strCity = "";
        private string strState = "";
        private string strZip = "";
        private string strCountry = "";
        private string strPhone = "";
        private string strFax = "";
        private string stremail = "";
        private string strwebsite = "";
        private string strContact_Name = "";
        private DateTime dtDate_Started = DateTime.Today;
        private string strFedTaxNo = "";
        private string strStateTaxNo = "";
        private DateTime dtLastCrg = DateTime.Today;
        private decimal decAmtLastCrg;
        private DateTime dtLastPayment = DateTime.Today;
        private decimal decAmtLastPayment;
        private decimal decCreditLimit;
        private string strComments = "";
        private string strUserID = "";
        #endregion

        #region "Methods"

        public DataTable Vendors
        {
            get { return (dtVendors); }

            set { dtVendors = value; }
        }

        public DataTable VendorPO
        {
            get { return dtVendorPO; }
            set { dtVendorPO = value; }
        }

        public string ErrorReturn
        {
            get { return (sErrorReturn); }

            set { sErrorReturn = value; }
        }

        public long Vendor_ID
        {
            get { return (lngVendor_ID); }

            set { lngVendor_ID = value; }
        }

        public string Terms
        {
            get { return (strTerms); }

            set { strTerms = value; }
        }

        public string Acct_Number
        {
            get { return (strAcct_Number); }

            set { strAcct_Number = value; }
        }

        public string Company_Name
        {
            get { return (strCompany_Name); }

            set { strCompany_Name = value; }
        }

        public string First_Name
        {
            get { return (strFirst_Name); }

            set { strFirst_Name = value; }
        }

        public string Last_Name
        {
            get { return (strLast_Name); }

            set { strLast_Name = value; }
        }

        public string Address
        {
            get { return (strAddress); }

            set { strAddress = value; }
        }

        public string City
        {
            get { return (strCity); }

            set { strCity = value; }
        }

        public string State
        {
            get { return (strState); }

            set { strState = value; }
        }

        public string Zip
        {
            get { return (strZip); }

            set { strZip = value; }
        }

        public string Country
        {
            get { return (strCountry); }

            set { strCountry = value; }
        }

        public string Phone
        {
            get { return (strPhone); }

            set { strPhone = value; }
        }

        public string Fax
        {
            get { return (strFax); }

            set { strFax = value; }
        }

        public string email
        {
            get { return (stremail); }

            set { stremail = value; }
        }

        public string website
        {
            get { return (strwebsite); }

            set { strwebsite = value; }
        }

        public string Contact_Name
        {
            get { return (strContact_Name); }

            set { strContact_Name = value; }
        }

        public DateTime Date_Started
        {
            get { return (dtDate_Started); }

            set { dtDate_Started = value; }
        }

        public string FedTaxNo
        {
            get { return (strFedTaxNo); }

            set { strFedTaxNo = value; }
        }

        public string StateTaxNo
        {
            get { return (strStateTaxNo); }

            set { strStateTaxNo = value; }
        }

        public DateTime LastCrg
        {
            get { return (dtLastCrg); }

            set { dtLastCrg = value; }
        }

        public decimal AmtLastCrg
        {
            get { return (decAmtLastCrg); }

            set { decAmtLastCrg = value; }
        }

        public DateTime LastPayment
        {
            get { return (dtLastPayment); }

            set { dtLastPayment = value; }
        }

        public decimal AmtLastPayment
        {
            get { return (decAmtLastPayment); }

            set { decAmtLastPayment = value; }
        }

        public decimal CreditLimit
        {
            get { return (decCreditLimit); }

            set { decCreditLimit = value; }
        }

        public string Comments
        {
            get { return (strComments); }

            set { strComments = value; }
        }

        public string UserID
        {
            get { return (strUserID); }

            set { strUserID = value; }
        }

        /// <summary>
        /// Auto-property with no backing field, and it is not among the parameters sent by
        /// UpdateVendors or InsertVendors.
        /// </summary>
        public decimal CurrentBalance { get; set; }
        #endregion
        /// <summary>
        /// Runs sp_Vendors_Select for the current Vendor_ID, keeps the raw table in Vendors, and
        /// copies the row's values onto this object's properties.
        /// </summary>
        public void SelectVendors()
        {
            TaltaTia.csData clsData = new TaltaTia.csData();

            clsData.ConnVistaDB = Library.Tools.csGlobal.ConnectionString;

            // The id is appended as text to the procedure call, so Vendor_ID 42 gives
            // "sp_Vendors_Select 42".
            clsData.SQL = ("sp_Vendors_Select " + Vendor_ID);

            clsData.FillDataTableVistaDB();
            if (clsData.ErrorReturn == "")
            {
                dtVendors = clsData.DataOut;
                // If the helper yields no Vendor, the table is still kept in Vendors but the
                // properties keep their previous values.
                Vendor objVendor = Library.Tools.Helpers.DataRowHelper.DataTableToSingle<Vendor>(dtVendors);
                if (objVendor != null)
                    Library.Tools.Helpers.MapHelper.CopyVendor(objVendor, this);

            }
            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }
        }

        /// <summary>
        /// Sends every stored field to sp_Vendors_Update, keyed by Vendor_ID, so a row should be
        /// loaded or filled in first or its columns are overwritten with the defaults.
        /// </summary>
        public void UpdateVendors()
        {
            TaltaTia.csData clsData = new TaltaTia.csData();

            clsData.ConnVistaDB = Library.Tools.csGlobal.ConnectionString;

            clsData.SetCommandUpdate("sp_Vendors_Update");

            clsData.SetParameterInt("@Vendor_ID", System.Convert.ToInt32(lngVendor_ID));
            clsData.SetParameterVarChar("@Terms", strTerms);
            clsData.SetParameterVarChar("@Acct_Number", strAcct_Number);
            clsData.SetParameterVarChar("@Company_Name", strCompany_Name);
            clsData.SetParameterVarChar("@First_Name", strFirst_Name);
            clsData.SetParameterVarChar("@Last_Name", strLast_Name);
            clsData.SetParameterVarChar("@Address", strAddress);
            clsData.SetParameterVarChar("@City", strCity);
            clsData.SetParameterVarChar("@State", strState);
            clsData.SetParameterVarChar("@Zip", strZip);
            clsData.SetParameterVarChar("@Country", strCountry);
            clsData.SetParameterVarChar("@Phone", strPhone);
            clsData.SetParameterVarChar("@Fax", strFax);
            clsData.SetParameterVarChar("@email", stremail);
            clsData.SetParameterVarChar("@website", strwebsite);
            clsData.SetParameterVarChar("@Contact_Name", strContact_Name);
            // The fields are already DateTime and decimal, so these Convert calls return the same
            // values.
            clsData.SetParameterDateTime("@Date_Started", System.Convert.ToDateTime(dtDate_Started));
            clsData.SetParameterVarChar("@FedTaxNo", strFedTaxNo);
            clsData.SetParameterVarChar("@StateTaxNo", strStateTaxNo);
            clsData.SetParameterDateTime("@LastCrg", System.Convert.ToDateTime(dtLastCrg));
            clsData.SetParameterDecimal("@AmtLastCrg", System.Convert.ToDecimal(decAmtLastCrg));
            clsData.SetParameterDateTime("@LastPayment", System.Convert.ToDateTime(dtLastPayment));
            clsData.SetParameterDecimal("@AmtLastPayment", System.Convert.ToDecimal(decAmtLastPayment));
            clsData.SetParameterDecimal("@CreditLimit", System.Convert.ToDecimal(decCreditLimit));
            clsData.SetParameterVarChar("@Comments", strComments);
            clsData.SetParameterVarChar("@UserID", strUserID);

            // No result is read back; success is inferred only from an empty ErrorReturn on
            // csData.
            clsData.ExecuteUpdateSQL();

            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }
        }

        /// <summary>
        /// Sends the same parameter set as UpdateVendors to sp_Vendors_Insert, including the
        /// current Vendor_ID, then takes the key reported by csData.
        /// </summary>
        public void InsertVendors()
        {
            TaltaTia.csData clsData = new TaltaTia.csData();

            clsData.ConnVistaDB = Library.Tools.csGlobal.ConnectionString;

            clsData.SetCommandInsert("sp_Vendors_Insert");

            clsData.SetParameterInt("@Vendor_ID", System.Convert.ToInt32(lngVendor_ID));
            clsData.SetParameterVarChar("@Terms", strTerms);
            clsData.SetParameterVarChar("@Acct_Number", strAcct_Number);
            clsData.SetParameterVarChar("@Company_Name", strCompany_Name);
            clsData.SetParameterVarChar("@First_Name", strFirst_Name);
            clsData.SetParameterVarChar("@Last_Name", strLast_Name);
            clsData.SetParameterVarChar("@Address", strAddress);
            clsData.SetParameterVarChar("@City", strCity);
            clsData.SetParameterVarChar("@State", strState);
            clsData.SetParameterVarChar("@Zip", strZip);
            clsData.SetParameterVarChar("@Country", strCountry);
            clsData.SetParameterVarChar("@Phone", strPhone);
            clsData.SetParameterVarChar("@Fax", strFax);
            clsData.SetParameterVarChar("@email", stremail);
            clsData.SetParameterVarChar("@website", strwebsite);
            clsData.SetParameterVarChar("@Contact_Name", strContact_Name);
            clsData.SetParameterDateTime("@Date_Started", System.Convert.ToDateTime(dtDate_Started));
            clsData.SetParameterVarChar("@FedTaxNo", strFedTaxNo);
            clsData.SetParameterVarChar("@StateTaxNo", strStateTaxNo);
            clsData.SetParameterDateTime("@LastCrg", System.Convert.ToDateTime(dtLastCrg));
            clsData.SetParameterDecimal("@AmtLastCrg", System.Convert.ToDecimal(decAmtLastCrg));
            clsData.SetParameterDateTime("@LastPayment", System.Convert.ToDateTime(dtLastPayment));
            clsData.SetParameterDecimal("@AmtLastPayment", System.Convert.ToDecimal(decAmtLastPayment));
            clsData.SetParameterDecimal("@CreditLimit", System.Convert.ToDecimal(decCreditLimit));
            clsData.SetParameterVarChar("@Comments", strComments);
            clsData.SetParameterVarChar("@UserID", strUserID);


            clsData.ExecuteInsertSQL();
            // Assigned before the error check, so Vendor_ID is overwritten with InsertID even when
            // the insert reports an error.
            Vendor_ID = clsData.InsertID;
            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }
        }

        /// <summary>
        /// Removes the vendor named by Vendor_ID through sp_Vendors_Delete; only the key is sent,
        /// and the in-memory fields are left as they were.
        /// </summary>
        public void DeleteVendors()
        {

            TaltaTia.csData clsData = new TaltaTia.csData();

            clsData.ConnVistaDB = Library.Tools.csGlobal.ConnectionString;

            // Delete runs through the update command path, since it returns no rows and needs no
            // insert key.
            clsData.SetCommandUpdate("sp_Vendors_Delete");

            clsData.SetParameterInt("@Vendor_ID", System.Convert.ToInt32(lngVendor_ID));

            clsData.ExecuteUpdateSQL();

            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }
        }


        /// <summary>
        /// Loads the purchase-order history for the current Vendor_ID into VendorPO, which
        /// CalculateCurrentBalance depends on.
        /// </summary>
        public void VendorPOHistory()
        {
            TaltaTia.csData clsData = new TaltaTia.csData();

            clsData.ConnVistaDB = Library.Tools.csGlobal.ConnectionString;

            clsData.SQL = ("sp_Vendor_PO_History " + Vendor_ID);

            clsData.FillDataTableVistaDB();
            // Unlike the other methods, this also treats a null ErrorReturn from csData as
            // success.
            if (string.IsNullOrEmpty(clsData.ErrorReturn))
            {
                dtVendorPO = clsData.DataOut;
            }
            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }
        }

        /// <summary>
        /// Sums the Balance column over every row in VendorPO; for example, rows with 100.00 and
        /// -25.50 give 74.50, and an empty table gives 0.
        /// </summary>
        public decimal? CalculateCurrentBalance()
        {
            // Null here means the history has not been loaded, as distinct from a loaded history
            // that totals 0.
            if (dtVendorPO == null)
                return null;

            try
            {
                decimal bal = 0;
                foreach (DataRow row in dtVendorPO.Rows)
                {
                    // How a missing or null Balance is converted depends on TryGetValue; anything
                    // that throws ends the loop and turns the whole result into null.
                    bal += Library.Tools.Helpers.DataRowHelper.TryGetValue<decimal>(row, "Balance");
                }

                return bal;
            }
            catch (Exception)
            {

            }

            // Reached only when the loop throws, so callers cannot tell that case apart from a
            // missing history.
            return null;
        }
    }
}
