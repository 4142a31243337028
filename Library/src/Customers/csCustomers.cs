/*
 * Keeps one customer record in private fields behind plain properties and moves it to and from the
 * database through stored procedures, each run on a fresh csData that takes its connection text
 * from a new csGlobal. SelectCustomers fills every field from the row of Customer_ID.
 * InsertCustomers and UpdateCustomers share SetCustomerParameters, so both send the same parameter
 * list. GetCustomerID turns Customer_Number into Customer_ID, so it must run before any call keyed
 * on Customer_ID when only the number is known. Balances travel separately: SelectCustomer30_60_90
 * computes them into the fields and UpdateCustomers30_60_90 stores them, so those two are called
 * in that order to save fresh figures.
 */
using System;
using System.Data;
using TaltaTia;
using Library.Tools;
using Library.Infrastructure.Interface;
using Library.Search;

namespace Customers
{
    /// <summary>
    /// One customer row held as fields, with the commands that load, insert and update it, find its
    /// id from the customer number, and refresh its 30/60/90 balances. Errors are left in
    /// sErrorReturn and never thrown.
    /// </summary>
    public class csCustomers : SearchDataBase, IBillAndShipInfo
    {
        /// <summary>
        /// Key of the record; every load, update and balance call works on the row it names. It is
        /// held as a long but sent as an int parameter by SetCustomerParameters and
        /// UpdateCustomers30_60_90.
        /// </summary>
        long lngCustomer_ID;
        /// <summary>
        /// Customer_Number is the input GetCustomerID looks up. Like the other strings it starts as
        /// an empty string, not null, so a new object sends empty text unless a property is set to
        /// null.
        /// </summary>
        string strCustomer_Number = "";
        string strCustomer_Name = "";
        string strBill_Name = "";
        string strBill_Street1 = "";
        string strBill_Street2 = "";
        string strBill_City = "";
        string strBill_State = "";
        string strBill_Zip = "";
        string strBill_Country = "";
        /// <summary>
        /// Bit flags are read with Convert.ToBoolean on load and sent with SetParameterBit on save.
        /// </summary>
        bool blShip_Address_Same;
        string strShip_Name = "";
        string strShip_Street1 = "";
        string strShip_Street2 = "";
        string strShip_City = "";
        string strShip_State = "";
        string strShip_Zip = "";
        string strShip_Country = "";
        /// <summary>
        /// Card fields, including month and year, are plain strings that are read and sent as they
        /// are, with no formatting or checking in this class.
        /// </summary>
        string strCC_Name = "";
        string strCC_Number = "";
        string strCC_Exp_Month = "";
        string strCC_Exp_Year = "";
        string strCC_CVV2 = "";
        string strContact_Name = "";
        string strContact_Phone1 = "";
        string strContact_Phone2 = "";
        string strContact_Fax = "";
        string strContact_Email = "";
        string strContact_Title = "";
        string strCustomer_Notes = "";
        string strDefault_Pricing = "";
        string strDefault_Payment_Type = "";
        bool blTax_Exempt;
        /// <summary>
        /// Aging buckets and total balance. SetCustomerParameters does not send them.
        /// SelectCustomers or SelectCustomer30_60_90 fills them.
        /// </summary>
        decimal decPast_Due_30;
        decimal decPast_Due_60;
        decimal decPast_Due_90;
        decimal decCust_Balance;

        #region "Properties"
        /// <summary>
        /// The properties pass values straight to the fields with no checks. A null set through a
        /// string property is handed to SetParameterVarChar as null.
        /// </summary>
        public long Customer_ID { get { return lngCustomer_ID; } set { lngCustomer_ID = value; } }
        public string Customer_Number { get { return strCustomer_Number; } set { strCustomer_Number = value; } }
        public string Customer_Name { get { return strCustomer_Name; } set { strCustomer_Name = value; } }
        public string Bill_Name { get { return strBill_Name; } set { strBill_Name = value; } }
        public string Bill_Street1 { get { return strBill_Street1; } set { strBill_Street1 = value; } }
        public string Bill_Street2 { get { return strBill_Street2; } set { strBill_Street2 = value; } }
        public string Bill_City { get { return strBill_City; } set { strBill_City = value; } }
        public string Bill_State { get { return strBill_State; } set { strBill_State = value; } }
        public string Bill_Zip { get { return strBill_Zip; } set { strBill_Zip = value; } }
        public string Bill_Country { get { return strBill_Country; } set { strBill_Country = value; } }
        public bool Ship_Address_Same { get { return blShip_Address_Same; } set { blShip_Address_Same = value; } }
        public string Ship_Name { get { return strShip_Name; } set { strShip_Name = value; } }
        public string Ship_Street1 { get { return strShip_Street1; } set { strShip_Street1 = value; } }
        public string Ship_Street2 { get { return strShip_Street2; } set { strShip_Street2 = value; } }
        public string Ship_City { get { return strShip_City; } set { strShip_City = value; } }
        public string Ship_State { get { return strShip_State; } set { strShip_State = value; } }
        public string Ship_Zip { get { return strShip_Zip; } set { strShip_Zip = value; } }
        public string Ship_Country { get { return strShip_Country; } set { strShip_Country = value; } }
        public string CC_Name { get { return strCC_Name; } set { strCC_Name = value; } }
        public string CC_Number { get { return strCC_Number; } set { strCC_Number = value; } }
        public string CC_Exp_Month { get { return strCC_Exp_Month; } set { strCC_Exp_Month = value; } }
        public string CC_Exp_Year { get { return strCC_Exp_Year; } set { strCC_Exp_Year = value; } }
        public string CC_CVV2 { get { return strCC_CVV2; } set { strCC_CVV2 = value; } }
        public string Contact_Name { get { return strContact_Name; } set { strContact_Name = value; } }
        public string Contact_Phone1 { get { return strContact_Phone1; } set { strContact_Phone1 = value; } }
        public string Contact_Phone2 { get { return strContact_Phone2; } set { strContact_Phone2 = value; } }
        public string Contact_Fax { get { return strContact_Fax; } set { strContact_Fax = value; } }
        public string Contact_Email { get { return strContact_Email; } set { strContact_Email = value; } }
        public string Contact_Title { get { return strContact_Title; } set { strContact_Title = value; } }
        public string Customer_Notes { get { return strCustomer_Notes; } set { strCustomer_Notes = value; } }
        public string Default_Pricing { get { return strDefault_Pricing; } set { strDefault_Pricing = value; } }
        public string Default_Payment_Type { get { return strDefault_Payment_Type; } set { strDefault_Payment_Type = value; } }
        public bool Tax_Exempt { get { return blTax_Exempt; } set { blTax_Exempt = value; } }
        public decimal Past_Due_30 { get { return decPast_Due_30; } set { decPast_Due_30 = value; } }
        public decimal Past_Due_60 { get { return decPast_Due_60; } set { decPast_Due_60 = value; } }
        public decimal Past_Due_90 { get { return decPast_Due_90; } set { decPast_Due_90 = value; } }
        public decimal Cust_Balance { get { return decCust_Balance; } set { decCust_Balance = value; } }
        #endregion

        /// <summary>
        /// Loads the row for the current Customer_ID into the fields. If no row matches, nothing
        /// changes.
        /// </summary>
        public void SelectCustomers()
        {
            // Each call builds its own csGlobal and csData, so no connection or command state
            // carries over between calls; only the fields and the base class members persist.
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            // The id is appended to the command text as a number; for example, Customer_ID 42
            // gives "sp_Customers_Select 42".
            cData.SQL = "sp_Customers_Select " + Customer_ID.ToString();
            cData.FillDataTableVistaDB();

            // Success is judged only by an empty ErrorReturn. sErrorReturn is not cleared on
            // success, so an error from an earlier call on this object stays visible.
            if (cData.ErrorReturn == "")
            {
                // DataOut is exposed even when it holds no row, so callers can test Rows.Count
                // themselves.
                DataOut = cData.DataOut;
                if (DataOut.Rows.Count != 0)
                {
                    // Only the first row is read; any further rows are ignored.
                    DataRow dtRow = DataOut.Rows[0];
                    Customer_ID = Convert.ToInt64(dtRow["Customer_ID"]);
                    // ToString turns a database null into an empty string, so text columns never
                    // leave null in the fields.
                    Customer_Number = dtRow["Customer_Number"].ToString();
                    Customer_Name = dtRow["Customer_Name"].ToString();
                    Bill_Name = dtRow["Bill_Name"].ToString();
                    Bill_Street1 = dtRow["Bill_Street1"].ToString();
                    Bill_Street2 = dtRow["Bill_Street2"].ToString();
                    Bill_City = dtRow["Bill_City"].ToString();
                    Bill_State = dtRow["Bill_State"].ToString();
                    Bill_Zip = dtRow["Bill_Zip"].ToString();
                    Bill_Country = dtRow["Bill_Country"].ToString();
                    // Convert.ToBoolean and Convert.ToDecimal throw InvalidCastException on a
                    // database null. A null in these columns therefore stops the load partway,
                    // with the earlier fields already overwritten.
                    Ship_Address_Same = Convert.ToBoolean(dtRow["Ship_Address_Same"]);
                    Ship_Name = dtRow["Ship_Name"].ToString();
                    Ship_Street1 = dtRow["Ship_Street1"].ToString();
                    Ship_Street2 = dtRow["Ship_Street2"].ToString();
                    Ship_City = dtRow["Ship_City"].ToString();
                    Ship_State = dtRow["Ship_State"].ToString();
                    Ship_Zip = dtRow["Ship_Zip"].ToString();
                    Ship_Country = dtRow["Ship_Country"].ToString();
                    CC_Name = dtRow["CC_Name"].ToString();
                    CC_Number = dtRow["CC_Number"].ToString();
                    CC_Exp_Month = dtRow["CC_Exp_Month"].ToString();
                    CC_Exp_Year = dtRow["CC_Exp_Year"].ToString();
                    CC_CVV2 = dtRow["CC_CVV2"].ToString();
                    Contact_Name = dtRow["Contact_Name"].ToString();
                    Contact_Phone1 = dtRow["Contact_Phone1"].ToString();
                    Contact_Phone2 = dtRow["Contact_Phone2"].ToString();
                    Contact_Fax = dtRow["Contact_Fax"].ToString();
                    Contact_Email = dtRow["Contact_Email"].ToString();
                    Contact_Title = dtRow["Contact_Title"].ToString();
                    Customer_Notes = dtRow["Customer_Notes"].ToString();
                    Default_Pricing = dtRow["Default_Pricing"].ToString();
                    Default_Payment_Type = dtRow["Default_Payment_Type"].ToString();
                    Tax_Exempt = Convert.ToBoolean(dtRow["Tax_Exempt"]);
                    Past_Due_30 = Convert.ToDecimal(dtRow["Past_Due_30"]);
                    Past_Due_60 = Convert.ToDecimal(dtRow["Past_Due_60"]);
                    Past_Due_90 = Convert.ToDecimal(dtRow["Past_Due_90"]);
                    Cust_Balance = Convert.ToDecimal(dtRow["Cust_Balance"]);
                }
            }
            else
            {
                // On failure DataOut keeps whatever it held before, and only the message is
                // stored.
                sErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }

        /// <summary>
        /// Inserts the current field values; Customer_ID then holds the id the insert returns.
        /// </summary>
        public void InsertCustomers()
        {
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            // SetCommandInsert pairs with ExecuteInsertSQL, the same pair GetCustomerID uses to
            // read InsertID.
            cData.SetCommandInsert("sp_Customers_Insert");
            // @Customer_ID is sent on insert as well and carries the current value, which is 0 on
            // a fresh object.
            SetCustomerParameters(cData);
            cData.ExecuteInsertSQL();
            // Customer_ID is overwritten with InsertID before the error check, so after a failed
            // insert it holds whatever InsertID reports rather than its earlier value.
            Customer_ID = cData.InsertID;

            if (cData.ErrorReturn != "")
            {
                sErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }

        /// <summary>
        /// Writes the fields back to the row of Customer_ID. The balances are written only by
        /// UpdateCustomers30_60_90.
        /// </summary>
        public void UpdateCustomers()
        {
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            // Update sends the same parameter set as insert, and @Customer_ID picks the row.
            // Customer_ID must therefore be loaded or set first.
            cData.SetCommandUpdate("sp_Customers_Update");
            SetCustomerParameters(cData);
            cData.ExecuteUpdateSQL();

            if (cData.ErrorReturn != "")
            {
                sErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }

        /// <summary>
        /// Adds 33 parameters in a fixed order shared by insert and update. A field added to the
        /// class reaches the database only if it is added here too.
        /// </summary>
        private void SetCustomerParameters(csData cData)
        {
            // Convert.ToInt32 throws OverflowException for ids outside the int range, so an id
            // above 2,147,483,647 cannot be saved.
            cData.SetParameterInt("@Customer_ID", Convert.ToInt32(lngCustomer_ID));
            cData.SetParameterVarChar("@Customer_Number", strCustomer_Number);
            cData.SetParameterVarChar("@Customer_Name", strCustomer_Name);
            cData.SetParameterVarChar("@Bill_Name", strBill_Name);
            cData.SetParameterVarChar("@Bill_Street1", strBill_Street1);
            cData.SetParameterVarChar("@Bill_Street2", strBill_Street2);
            cData.SetParameterVarChar("@Bill_City", strBill_City);
            cData.SetParameterVarChar("@Bill_State", strBill_State);
            cData.SetParameterVarChar("@Bill_Zip", strBill_Zip);
            cData.SetParameterVarChar("@Bill_Country", strBill_Country);
            cData.SetParameterBit("@Ship_Address_Same", blShip_Address_Same);
            cData.SetParameterVarChar("@Ship_Name", strShip_Name);
            cData.SetParameterVarChar("@Ship_Street1", strShip_Street1);
            cData.SetParameterVarChar("@Ship_Street2", strShip_Street2);
            cData.SetParameterVarChar("@Ship_City", strShip_City);
            cData.SetParameterVarChar("@Ship_State", strShip_State);
            cData.SetParameterVarChar("@Ship_Zip", strShip_Zip);
            cData.SetParameterVarChar("@Ship_Country", strShip_Country);
            cData.SetParameterVarChar("@CC_Name", strCC_Name);
            cData.SetParameterVarChar("@CC_Number", strCC_Number);
            cData.SetParameterVarChar("@CC_Exp_Month", strCC_Exp_Month);
            cData.SetParameterVarChar("@CC_Exp_Year", strCC_Exp_Year);
            cData.SetParameterVarChar("@CC_CVV2", strCC_CVV2);
            cData.SetParameterVarChar("@Contact_Name", strContact_Name);
            cData.SetParameterVarChar("@Contact_Phone1", strContact_Phone1);
            cData.SetParameterVarChar("@Contact_Phone2", strContact_Phone2);
            cData.SetParameterVarChar("@Contact_Fax", strContact_Fax);
            cData.SetParameterVarChar("@Contact_Email", strContact_Email);
            cData.SetParameterVarChar("@Contact_Title", strContact_Title);
            cData.SetParameterVarChar("@Customer_Notes", strCustomer_Notes);
            cData.SetParameterVarChar("@Default_Pricing", strDefault_Pricing);
            cData.SetParameterVarChar("@Default_Payment_Type", strDefault_Payment_Type);
            cData.SetParameterBit("@Tax_Exempt", blTax_Exempt);
        }

        /// <summary>
        /// Sets Customer_ID to the id of the customer with Customer_Number, or 0 when there is none.
        /// The procedure gives the id back as its return value.
        /// </summary>
        public void GetCustomerID()
        {
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            // The lookup runs through the insert command path because that path exposes the
            // procedure's return value as InsertID.
            cData.SetCommandInsert("sp_Customers_Get_Customer_ID");
            cData.SetParameterVarChar("@Customer_Number", strCustomer_Number);
            cData.ExecuteInsertSQL();

            if (cData.ErrorReturn == "")
            {
                // Customer_ID is replaced only on success. On failure it keeps its previous value,
                // unlike after InsertCustomers.
                Customer_ID = cData.InsertID;
            }
            else
            {
                sErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }

        /// <summary>
        /// Computes the balances of Customer_ID from its open invoices (not Paid, not Void) by age
        /// since the invoice date: 30 to 59 days, 60 to 89, 90 and more, and the whole balance.
        /// </summary>
        public void SelectCustomer30_60_90()
        {
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = "sp_Customers_Get_30_60_90 " + Customer_ID.ToString();
            cData.FillDataTableVistaDB();

            if (cData.ErrorReturn == "")
            {
                // The result is read from cData.DataOut and is not copied to this object's
                // DataOut, so a DataOut left by an earlier SelectCustomers stays in place.
                if (cData.DataOut.Rows.Count != 0)
                {
                    DataRow dtRow = cData.DataOut.Rows[0];
                    // Only the four balance fields change. With no row returned they keep their
                    // earlier values.
                    Past_Due_30 = Convert.ToDecimal(dtRow["Past_Due_30"]);
                    Past_Due_60 = Convert.ToDecimal(dtRow["Past_Due_60"]);
                    Past_Due_90 = Convert.ToDecimal(dtRow["Past_Due_90"]);
                    Cust_Balance = Convert.ToDecimal(dtRow["Cust_Balance"]);
                }
            }
            else
            {
                sErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }

        /// <summary>
        /// Stores the balances held in the fields on the row of Customer_ID.
        /// </summary>
        public void UpdateCustomers30_60_90()
        {
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SetCommandUpdate("sp_Customers_Update_30_60_90");
            // The same int conversion as in SetCustomerParameters applies here, so an id beyond
            // the int range throws here too.
            cData.SetParameterInt("@Customer_ID", Convert.ToInt32(lngCustomer_ID));
            cData.SetParameterDecimal("@Past_Due_30", decPast_Due_30);
            cData.SetParameterDecimal("@Past_Due_60", decPast_Due_60);
            cData.SetParameterDecimal("@Past_Due_90", decPast_Due_90);
            // The field values are stored as they are. Call SelectCustomer30_60_90 first, or set
            // the four properties, or the stored balances will be the defaults of 0 or older
            // figures.
            cData.SetParameterDecimal("@Cust_Balance", decCust_Balance);
            cData.ExecuteUpdateSQL();

            // As in the other methods, only a failure touches sErrorReturn.
            if (cData.ErrorReturn != "")
            {
                sErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }
    }
}
