/*
 * Maps one recurring-invoice record between a VistaDB table and a flat object, with select,
 * update, insert and delete each going through a named stored procedure. Each of the four data
 * methods creates a new csData helper and copies in the connection string from csGlobal. It then
 * sets up one command, runs it and lets the helper go. Rec_Invoice_ID is the shared key: select,
 * update and delete read it, and insert overwrites it with the id the helper reports. Select
 * copies the first result row into the fields through the properties, while update and insert send
 * every field back as a parameter. Errors the helper reports surface only as text in ErrorReturn.
 */
namespace RecurringInvoices
{
    /// <summary>
    /// Holds one record as private fields behind plain get/set properties that do no checking, so
    /// whatever a caller assigns is exactly what update or insert sends.
    /// </summary>
    public class csRecurringInvoices : Library.Infrastructure.Interface.IBillAndShipInfo
    {
        // Properties

        private System.Data.DataTable dtDataOut = null;

        /// <summary>
        /// Key of the record, 0 until a caller sets it or an insert fills it. It is held as long
        /// but sent as Int32 by update, insert and delete, where Convert.ToInt32 throws
        /// OverflowException for values above 2,147,483,647.
        /// </summary>
        private long lngRec_Invoice_ID = 0;
        private double dblCustomer_ID = 0;
        /// <summary>
        /// Every DateTime field starts at DateTime.Today, which is local midnight on the day the
        /// object is built. A date that the caller never sets and the select never fills is
        /// therefore saved as that day rather than left empty.
        /// </summary>
        private System.DateTime dtDate_Created = System.DateTime.Today;
        private string strInvoice_Number = "";
        private System.DateTime dtDate_Updated = System.DateTime.Today;
        private string strCustomer_Number = "";
        private string strStatus = "";
        private string strCustomer_Email = "";
        private string strCustomer_Name = "";
        private string strInvoice_Notes = "";
        /// <summary>
        /// Money amounts are decimal. Nothing in this class derives one amount from another, so
        /// Total, BalanceDue and the tax amounts are only as consistent as the values the caller or
        /// the select put in.
        /// </summary>
        private decimal decSubTotal = 0;
        private decimal decShipping = 0;
        private decimal decTax = 0;
        private decimal decTax2 = 0;
        private decimal decBalanceDue = 0;
        private decimal decTotal = 0;
        private double dblRecur_Master = 0;
        private System.DateTime dtNext_Invoice = System.DateTime.Today;
        private string strRecur_Type = "";
        /// <summary>
        /// Flags default to false and are sent with SetParameterBit. The select parses them with
        /// Convert.ToBoolean on the column's text, which accepts True or False in any letter case
        /// and throws FormatException for other text such as 1.
        /// </summary>
        private bool blPast_Due = false;
        private bool blRecur_Error = false;
        private string strPO = "";
        private double dblShip_Option = 0;
        private long lngEmployeeID = 0;
        private string strTerms = "";
        private System.DateTime dtInvoice_Date = System.DateTime.Today;
        private System.DateTime dtPay_By = System.DateTime.Today;
        private System.DateTime dtEmailed_On = System.DateTime.Today;
        private string strShip_Other = "";
        private System.DateTime dtPrinted_On = System.DateTime.Today;
        private bool blShip_Address_Same = false;
        private double dblTax_Rate = 0;
        private double dblTax_Rate2 = 0;
        private System.DateTime dtLast_Invoice = System.DateTime.Today;
        private string strTemplate = "";
        private bool blPrint_Due_Date = false;
        private double dblRecur_Days = 0;
        private string strBillTo_Text = "";
        private bool blNo_Batch_Print = false;
        private string strShipTo_Text = "";
        private bool blRecur_Autopay = false;

        /// <summary>
        /// Billing address parts; each starts empty, and the select overwrites one only when its
        /// column's text is non-empty.
        /// </summary>
        private string strBill_Name = "";
        private string strBill_Street1 = "";
        private string strBill_City = "";
        private string strBill_Street2 = "";
        private string strBill_State = "";
        private string strBill_State_Other = "";
        private string strBill_Country = "";
        private string strBill_Zip = "";

        /// <summary>
        /// Shipping address parts, stored independently of the billing ones; no method here copies
        /// one set into the other.
        /// </summary>
        private string strShip_Name = "";
        private string strShip_Street1 = "";
        private string strShip_City = "";
        private string strShip_Street2 = "";
        private string strShip_State = "";
        private string strShip_State_Other = "";
        private string strShip_Country = "";
        private string strShip_Zip = "";

        /// <summary>
        /// Written only when the helper reports an error and never reset by the methods here. After
        /// a failed call, the message therefore stays through later successful calls until the
        /// caller sets ErrorReturn back to empty.
        /// </summary>
        private string sErrorReturn = "";

        // Public Interface

        public string Bill_Name
        {
            get { return strBill_Name; }
            set { strBill_Name = value; }
        }
        public string Bill_Street1
        {
            get { return strBill_Street1; }
            set { strBill_Street1 = value; }
        }
        public string Bill_City
        {
            get { return strBill_City; }
            set { strBill_City = value; }
        }
        public string Bill_Street2
        {
            get { return strBill_Street2; }
            set { strBill_Street2 = value; }
        }
        public string Bill_State
        {
            get { return strBill_State; }
            set { strBill_State = value; }
        }
        public string Bill_State_Other
        {
            get { return strBill_State_Other; }
            set { strBill_State_Other = value; }
        }
        public string Bill_Country
        {
            get { return strBill_Country; }
            set { strBill_Country = value; }
        }
        public string Bill_Zip
        {
            get { return strBill_Zip; }
            set { strBill_Zip = value; }
        }

        /// <summary>
        /// Only stored and passed through to the procedures; setting it true does not copy the
        /// Bill_ values into the Ship_ values anywhere in this class.
        /// </summary>
        public bool Ship_Address_Same
        {
            get { return blShip_Address_Same; }
            set { blShip_Address_Same = value; }
        }

        public string Ship_Name
        {
            get { return strShip_Name; }
            set { strShip_Name = value; }
        }
        public string Ship_Street1
        {
            get { return strShip_Street1; }
            set { strShip_Street1 = value; }
        }
        public string Ship_City
        {
            get { return strShip_City; }
            set { strShip_City = value; }
        }
        public string Ship_Street2
        {
            get { return strShip_Street2; }
            set { strShip_Street2 = value; }
        }
        public string Ship_State
        {
            get { return strShip_State; }
            set { strShip_State = value; }
        }
        public string Ship_State_Other
        {
            get { return strShip_State_Other; }
            set { strShip_State_Other = value; }
        }
        public string Ship_Country
        {
            get { return strShip_Country; }
            set { strShip_Country = value; }
        }
        public string Ship_Zip
        {
            get { return strShip_Zip; }
            set { strShip_Zip = value; }
        }

        /// <summary>
        /// Exposes the table from the last select that returned without error. Assigning it
        /// replaces dtDataOut but leaves the properties alone, since only SelectRecurringInvoices
        /// copies row values into them.
        /// </summary>
        public System.Data.DataTable RecurringInvoices
        {
            get { return dtDataOut; }

            set { dtDataOut = value; }
        }
        /// <summary>
        /// Empty text means no error has been recorded since construction or since the caller last
        /// cleared it. Check it after each select, update, insert or delete.
        /// </summary>
        public string ErrorReturn
        {
            get { return sErrorReturn; }

            set { sErrorReturn = value; }
        }
        /// <summary>
        /// Set this before calling select, update or delete. After an insert it holds the id read
        /// from the helper.
        /// </summary>
        public long Rec_Invoice_ID
        {
            get { return lngRec_Invoice_ID; }

            set { lngRec_Invoice_ID = value; }
        }
        public double Customer_ID
        {
            get { return dblCustomer_ID; }

            set { dblCustomer_ID = value; }
        }
        public System.DateTime Date_Created
        {
            get { return dtDate_Created; }

            set { dtDate_Created = value; }
        }
        public string Invoice_Number
        {
            get { return strInvoice_Number; }

            set { strInvoice_Number = value; }
        }
        public System.DateTime Date_Updated
        {
            get { return dtDate_Updated; }

            set { dtDate_Updated = value; }
        }
        public string Customer_Number
        {
            get { return strCustomer_Number; }

            set { strCustomer_Number = value; }
        }
        public string Status
        {
            get { return strStatus; }

            set { strStatus = value; }
        }
        public string Customer_Email
        {
            get { return strCustomer_Email; }

            set { strCustomer_Email = value; }
        }
        public string Customer_Name
        {
            get { return strCustomer_Name; }

            set { strCustomer_Name = value; }
        }
        public string Invoice_Notes
        {
            get { return strInvoice_Notes; }

            set { strInvoice_Notes = value; }
        }

        public decimal SubTotal
        {
            get { return decSubTotal; }

            set { decSubTotal = value; }
        }
        public decimal Shipping
        {
            get { return decShipping; }

            set { decShipping = value; }
        }
        public decimal Tax
        {
            get { return decTax; }

            set { decTax = value; }
        }
        public decimal Tax2
        {
            get { return decTax2; }

            set { decTax2 = value; }
        }
        public decimal BalanceDue
        {
            get { return decBalanceDue; }

            set { decBalanceDue = value; }
        }
        public decimal Total
        {
            get { return decTotal; }

            set { decTotal = value; }
        }
        public double Recur_Master
        {
            get { return dblRecur_Master; }

            set { dblRecur_Master = value; }
        }
        public System.DateTime Next_Invoice
        {
            get { return dtNext_Invoice; }

            set { dtNext_Invoice = value; }
        }
        public string Recur_Type
        {
            get { return strRecur_Type; }

            set { strRecur_Type = value; }
        }
        public bool Past_Due
        {
            get { return blPast_Due; }

            set { blPast_Due = value; }
        }
        public bool Recur_Error
        {
            get { return blRecur_Error; }

            set { blRecur_Error = value; }
        }
        public string PO
        {
            get { return strPO; }

            set { strPO = value; }
        }
        public double Ship_Option
        {
            get { return dblShip_Option; }

            set { dblShip_Option = value; }
        }
        public long EmployeeID
        {
            get { return lngEmployeeID; }

            set { lngEmployeeID = value; }
        }
        public string Terms
        {
            get { return strTerms; }

            set { strTerms = value; }
        }
        public System.DateTime Invoice_Date
        {
            get { return dtInvoice_Date; }

            set { dtInvoice_Date = value; }
        }
        public System.DateTime Pay_By
        {
            get { return dtPay_By; }

            set { dtPay_By = value; }
        }
        public System.DateTime Emailed_On
        {
            get { return dtEmailed_On; }

            set { dtEmailed_On = value; }
        }
        public string Ship_Other
        {
            get { return strShip_Other; }

            set { strShip_Other = value; }
        }
        public System.DateTime Printed_On
        {
            get { return dtPrinted_On; }

            set { dtPrinted_On = value; }
        }
        public double Tax_Rate
        {
            get { return dblTax_Rate; }

            set { dblTax_Rate = value; }
        }
        public double Tax_Rate2
        {
            get { return dblTax_Rate2; }

            set { dblTax_Rate2 = value; }
        }
        public System.DateTime Last_Invoice
        {
            get { return dtLast_Invoice; }

            set { dtLast_Invoice = value; }
        }
        public string Template
        {
            get { return strTemplate; }

            set { strTemplate = value; }
        }
        public bool Print_Due_Date
        {
            get { return blPrint_Due_Date; }

            set { blPrint_Due_Date = value; }
        }
        public double Recur_Days
        {
            get { return dblRecur_Days; }

            set { dblRecur_Days = value; }
        }
        public string BillTo_Text
        {
            get { return strBillTo_Text; }

            set { strBillTo_Text = value; }
        }
        public bool No_Batch_Print
        {
            get { return blNo_Batch_Print; }

            set { blNo_Batch_Print = value; }
        }

        public string ShipTo_Text
        {
            get { return strShipTo_Text; }

            set { strShipTo_Text = value; }
        }

        public bool Recur_Autopay
        {
            get { return blRecur_Autopay; }

            set { blRecur_Autopay = value; }
        }


        /// <summary>
        /// Loads the record keyed by Rec_Invoice_ID and copies row 0 of the result into the
        /// properties. If no row comes back, the fields keep their current values and no error is
        /// recorded, so a caller can tell a miss from a hit only through
        /// RecurringInvoices.Rows.Count. On a helper error, dtDataOut keeps what it held before and
        /// only ErrorReturn changes.
        /// </summary>
        public void SelectRecurringInvoices()
        {
            // select record in VistaDB database

            string strSQL = "sp_RecurringInvoices_Select " + Rec_Invoice_ID;


            // access database, set parameter values
            Library.Tools.csGlobal Global = new Library.Tools.csGlobal();
            TaltaTia.csData c = new TaltaTia.csData();

            System.Data.DataRow row = null;
            // The connection string comes from csGlobal on every call, so each method picks up
            // whatever connection csGlobal supplies at that moment.
            c.ConnVistaDB = Global.Conn.ToString();
            // The key is placed into the command text as its number, with no parameter. For
            // example, Rec_Invoice_ID 42 gives sp_RecurringInvoices_Select 42, and the default 0
            // gives sp_RecurringInvoices_Select 0.
            c.SQL = strSQL;

            // fill datatable with any returned values
            c.FillDataTableVistaDB();

            // check if there's an error

            if (c.ErrorReturn == "")
            {
                // The table is kept even when it has no rows, so after a miss RecurringInvoices
                // returns an empty table rather than null.
                dtDataOut = c.DataOut;

                // Only the first row feeds the properties; any further rows stay in dtDataOut
                // untouched.
                if (dtDataOut.Rows.Count > 0)
                {
                    // Each column is copied only when its text is non-empty, and DBNull.ToString()
                    // gives empty text. A NULL column therefore leaves its field at the default or
                    // at a value from an earlier select on this object. For example, after
                    // selecting record 5 and then record 6, if 6 has a NULL Invoice_Number the
                    // object still shows record 5's number. DataRow throws ArgumentException if a
                    // named column is missing from the result.
                    row = dtDataOut.Rows[0];

                    // populate properties
                    if (row["Customer_ID"].ToString() != "") { Customer_ID = System.Convert.ToDouble(row["Customer_ID"].ToString()); }
                    // Dates make a round trip through text, formatted by ToString and parsed back
                    // by Convert.ToDateTime, both in the current culture.
                    if (row["Date_Created"].ToString() != "") { Date_Created = System.Convert.ToDateTime(row["Date_Created"].ToString()); }
                    if (row["Invoice_Number"].ToString() != "") { Invoice_Number = row["Invoice_Number"].ToString(); }
                    if (row["Date_Updated"].ToString() != "") { Date_Updated = System.Convert.ToDateTime(row["Date_Updated"].ToString()); }
                    if (row["Customer_Number"].ToString() != "") { Customer_Number = row["Customer_Number"].ToString(); }
                    if (row["Status"].ToString() != "") { Status = row["Status"].ToString(); }
                    if (row["Customer_Email"].ToString() != "") { Customer_Email = row["Customer_Email"].ToString(); }
                    if (row["Customer_Name"].ToString() != "") { Customer_Name = row["Customer_Name"].ToString(); }
                    if (row["Bill_Street1"].ToString() != "") { Bill_Street1 = row["Bill_Street1"].ToString(); }
                    if (row["Bill_City"].ToString() != "") { Bill_City = row["Bill_City"].ToString(); }
                    if (row["Bill_Street2"].ToString() != "") { Bill_Street2 = row["Bill_Street2"].ToString(); }
                    if (row["Bill_State"].ToString() != "") { Bill_State = row["Bill_State"].ToString(); }
                    if (row["Bill_State_Other"].ToString() != "") { Bill_State_Other = row["Bill_State_Other"].ToString(); }
                    if (row["Bill_Country"].ToString() != "") { Bill_Country = row["Bill_Country"].ToString(); }
                    if (row["Bill_Zip"].ToString() != "") { Bill_Zip = row["Bill_Zip"].ToString(); }
                    if (row["Ship_Name"].ToString() != "") { Ship_Name = row["Ship_Name"].ToString(); }
                    if (row["Ship_Street1"].ToString() != "") { Ship_Street1 = row["Ship_Street1"].ToString(); }
                    if (row["Ship_City"].ToString() != "") { Ship_City = row["Ship_City"].ToString(); }
                    if (row["Ship_Street2"].ToString() != "") { Ship_Street2 = row["Ship_Street2"].ToString(); }
                    if (row["Ship_State"].ToString() != "") { Ship_State = row["Ship_State"].ToString(); }
                    if (row["Ship_State_Other"].ToString() != "") { Ship_State_Other = row["Ship_State_Other"].ToString(); }
                    if (row["Ship_Country"].ToString() != "") { Ship_Country = row["Ship_Country"].ToString(); }
                    // Ship_Zip is read from the column Ship_Zi, the same name update and insert
                    // use for their parameter, so renaming it means changing all three places.
                    if (row["Ship_Zi"].ToString() != "") { Ship_Zip = row["Ship_Zi"].ToString(); }
                    if (row["Invoice_Notes"].ToString() != "") { Invoice_Notes = row["Invoice_Notes"].ToString(); }
                    // Money columns are parsed from their text with Convert.ToDecimal under the
                    // current culture, so a value is read back exactly as it is written out as
                    // text.
                    if (row["SubTotal"].ToString() != "") { SubTotal = System.Convert.ToDecimal(row["SubTotal"].ToString()); }
                    if (row["Shipping"].ToString() != "") { Shipping = System.Convert.ToDecimal(row["Shipping"].ToString()); }
                    if (row["Tax"].ToString() != "") { Tax = System.Convert.ToDecimal(row["Tax"].ToString()); }
                    if (row["Tax2"].ToString() != "") { Tax2 = System.Convert.ToDecimal(row["Tax2"].ToString()); }
                    if (row["BalanceDue"].ToString() != "") { BalanceDue = System.Convert.ToDecimal(row["BalanceDue"].ToString()); }
                    if (row["Total"].ToString() != "") { Total = System.Convert.ToDecimal(row["Total"].ToString()); }
                    if (row["Recur_Master"].ToString() != "") { Recur_Master = System.Convert.ToDouble(row["Recur_Master"].ToString()); }
                    if (row["Next_Invoice"].ToString() != "") { Next_Invoice = System.Convert.ToDateTime(row["Next_Invoice"].ToString()); }
                    if (row["Recur_Type"].ToString() != "") { Recur_Type = row["Recur_Type"].ToString(); }
                    if (row["Past_Due"].ToString() != "") { Past_Due = System.Convert.ToBoolean(row["Past_Due"].ToString()); }
                    if (row["Recur_Error"].ToString() != "") { Recur_Error = System.Convert.ToBoolean(row["Recur_Error"].ToString()); }
                    if (row["PO"].ToString() != "") { PO = row["PO"].ToString(); }
                    if (row["Ship_Option"].ToString() != "") { Ship_Option = System.Convert.ToDouble(row["Ship_Option"].ToString()); }
                    // EmployeeID is parsed as Int32 and then widened to long, so stored text
                    // beyond the Int32 range throws OverflowException here.
                    if (row["EmployeeID"].ToString() != "") { EmployeeID = System.Convert.ToInt32(row["EmployeeID"].ToString()); }
                    if (row["Terms"].ToString() != "") { Terms = row["Terms"].ToString(); }
                    if (row["Invoice_Date"].ToString() != "") { Invoice_Date = System.Convert.ToDateTime(row["Invoice_Date"].ToString()); }
                    if (row["Pay_By"].ToString() != "") { Pay_By = System.Convert.ToDateTime(row["Pay_By"].ToString()); }
                    if (row["Emailed_On"].ToString() != "") { Emailed_On = System.Convert.ToDateTime(row["Emailed_On"].ToString()); }
                    if (row["Ship_Other"].ToString() != "") { Ship_Other = row["Ship_Other"].ToString(); }
                    if (row["Printed_On"].ToString() != "") { Printed_On = System.Convert.ToDateTime(row["Printed_On"].ToString()); }
                    if (row["Ship_Address_Same"].ToString() != "") { Ship_Address_Same = System.Convert.ToBoolean(row["Ship_Address_Same"].ToString()); }
                    if (row["Tax_Rate"].ToString() != "") { Tax_Rate = System.Convert.ToDouble(row["Tax_Rate"].ToString()); }
                    if (row["Tax_Rate2"].ToString() != "") { Tax_Rate2 = System.Convert.ToDouble(row["Tax_Rate2"].ToString()); }
                    if (row["Last_Invoice"].ToString() != "") { Last_Invoice = System.Convert.ToDateTime(row["Last_Invoice"].ToString()); }
                    if (row["Template"].ToString() != "") { Template = row["Template"].ToString(); }
                    if (row["Print_Due_Date"].ToString() != "") { Print_Due_Date = System.Convert.ToBoolean(row["Print_Due_Date"].ToString()); }
                    if (row["Recur_Days"].ToString() != "") { Recur_Days = System.Convert.ToDouble(row["Recur_Days"].ToString()); }
                    if (row["BillTo_Text"].ToString() != "") { BillTo_Text = row["BillTo_Text"].ToString(); }
                    if (row["No_Batch_Print"].ToString() != "") { No_Batch_Print = System.Convert.ToBoolean(row["No_Batch_Print"].ToString()); }
                    if (row["ShipTo_Text"].ToString() != "") { ShipTo_Text = row["ShipTo_Text"].ToString(); }
                    if (row["Bill_Name"].ToString() != "") { Bill_Name = row["Bill_Name"].ToString(); }
                    // A conversion exception from any of these lines leaves the earlier properties
                    // already set and the later ones unchanged, with nothing written to
                    // ErrorReturn.
                    if (row["Recur_Autopay"].ToString() != "") { Recur_Autopay = System.Convert.ToBoolean(row["Recur_Autopay"].ToString()); }



                }
            }
            else
            {
                // On error, this replaces any earlier message, and dtDataOut keeps whatever it
                // held before the call.
                ErrorReturn = c.ErrorReturn;
            }

            c = null;

        }

        /// <summary>
        /// Writes every field back to the record keyed by Rec_Invoice_ID, one typed parameter per
        /// column. Because all fields are sent, an object filled without a prior select overwrites
        /// stored values with defaults, such as today's date for each DateTime, empty text and
        /// zeros. No row count is checked, so a key that matches no record leaves ErrorReturn as it
        /// was unless the helper itself reports an error.
        /// </summary>
        public void UpdateRecurringInvoices()
        {
            // update record in VistaDB database.

            // access database, set parameter values
            Library.Tools.csGlobal Global = new Library.Tools.csGlobal();
            TaltaTia.csData c = new TaltaTia.csData();

            c.ConnVistaDB = Global.Conn.ToString();

            // The parameter names below must match the procedure's own names. They follow the same
            // column set the select reads, so adding a column means changing the select, this
            // method and the insert.
            c.SetCommandUpdate("sp_RecurringInvoices_Update");

            // The long key is narrowed to Int32 here, and values above 2,147,483,647 throw
            // OverflowException before anything is sent.
            c.SetParameterInt("@Rec_Invoice_ID", System.Convert.ToInt32(lngRec_Invoice_ID));
            // Convert calls on values that already have the target type return them unchanged, so
            // no rounding or change of kind happens in these lines.
            c.SetParameterDouble("@Customer_ID", System.Convert.ToDouble(dblCustomer_ID));
            c.SetParameterDateTime("@Date_Created", System.Convert.ToDateTime(dtDate_Created));
            c.SetParameterVarChar("@Invoice_Number", strInvoice_Number);
            c.SetParameterDateTime("@Date_Updated", System.Convert.ToDateTime(dtDate_Updated));
            c.SetParameterVarChar("@Customer_Number", strCustomer_Number);
            c.SetParameterVarChar("@Status", strStatus);
            c.SetParameterVarChar("@Customer_Email", strCustomer_Email);
            c.SetParameterVarChar("@Customer_Name", strCustomer_Name);
            c.SetParameterVarChar("@Bill_Street1", strBill_Street1);
            c.SetParameterVarChar("@Bill_City", strBill_City);
            c.SetParameterVarChar("@Bill_Street2", strBill_Street2);
            c.SetParameterVarChar("@Bill_State", strBill_State);
            c.SetParameterVarChar("@Bill_State_Other", strBill_State_Other);
            c.SetParameterVarChar("@Bill_Country", strBill_Country);
            c.SetParameterVarChar("@Bill_Zip", strBill_Zip);
            c.SetParameterVarChar("@Ship_Name", strShip_Name);
            c.SetParameterVarChar("@Ship_Street1", strShip_Street1);
            c.SetParameterVarChar("@Ship_City", strShip_City);
            c.SetParameterVarChar("@Ship_Street2", strShip_Street2);
            c.SetParameterVarChar("@Ship_State", strShip_State);
            c.SetParameterVarChar("@Ship_State_Other", strShip_State_Other);
            c.SetParameterVarChar("@Ship_Country", strShip_Country);
            // Ship_Zip goes out under @Ship_Zi, matching the column name the select reads.
            c.SetParameterVarChar("@Ship_Zi", strShip_Zip);
            c.SetParameterVarChar("@Invoice_Notes", strInvoice_Notes);
            c.SetParameterDecimal("@SubTotal", System.Convert.ToDecimal(decSubTotal));
            c.SetParameterDecimal("@Shipping", System.Convert.ToDecimal(decShipping));
            c.SetParameterDecimal("@Tax", System.Convert.ToDecimal(decTax));
            c.SetParameterDecimal("@Tax2", System.Convert.ToDecimal(decTax2));
            c.SetParameterDecimal("@BalanceDue", System.Convert.ToDecimal(decBalanceDue));
            c.SetParameterDecimal("@Total", System.Convert.ToDecimal(decTotal));
            c.SetParameterDouble("@Recur_Master", System.Convert.ToDouble(dblRecur_Master));
            c.SetParameterDateTime("@Next_Invoice", System.Convert.ToDateTime(dtNext_Invoice));
            c.SetParameterVarChar("@Recur_Type", strRecur_Type);
            // Flags are sent as bit parameters straight from the bool fields.
            c.SetParameterBit("@Past_Due", System.Convert.ToBoolean(blPast_Due));
            c.SetParameterBit("@Recur_Error", System.Convert.ToBoolean(blRecur_Error));
            c.SetParameterVarChar("@PO", strPO);
            c.SetParameterDouble("@Ship_Option", System.Convert.ToDouble(dblShip_Option));
            // EmployeeID is narrowed from long to Int32 in the same way as the key, with the same
            // OverflowException above the Int32 range.
            c.SetParameterInt("@EmployeeID", System.Convert.ToInt32(lngEmployeeID));
            c.SetParameterVarChar("@Terms", strTerms);
            c.SetParameterDateTime("@Invoice_Date", System.Convert.ToDateTime(dtInvoice_Date));
            c.SetParameterDateTime("@Pay_By", System.Convert.ToDateTime(dtPay_By));
            c.SetParameterDateTime("@Emailed_On", System.Convert.ToDateTime(dtEmailed_On));
            c.SetParameterVarChar("@Ship_Other", strShip_Other);
            c.SetParameterDateTime("@Printed_On", System.Convert.ToDateTime(dtPrinted_On));
            c.SetParameterBit("@Ship_Address_Same", System.Convert.ToBoolean(blShip_Address_Same));
            c.SetParameterDouble("@Tax_Rate", System.Convert.ToDouble(dblTax_Rate));
            c.SetParameterDouble("@Tax_Rate2", System.Convert.ToDouble(dblTax_Rate2));
            c.SetParameterDateTime("@Last_Invoice", System.Convert.ToDateTime(dtLast_Invoice));
            c.SetParameterVarChar("@Template", strTemplate);
            c.SetParameterBit("@Print_Due_Date", System.Convert.ToBoolean(blPrint_Due_Date));
            c.SetParameterDouble("@Recur_Days", System.Convert.ToDouble(dblRecur_Days));
            c.SetParameterVarChar("@BillTo_Text", strBillTo_Text);
            c.SetParameterBit("@No_Batch_Print", System.Convert.ToBoolean(blNo_Batch_Print));
            c.SetParameterVarChar("@ShipTo_Text", strShipTo_Text);
            c.SetParameterVarChar("@Bill_Name", strBill_Name);
            c.SetParameterBit("@Recur_Autopay", System.Convert.ToBoolean(blRecur_Autopay));



            // Runs the command only after all parameters are set; the check that follows is the
            // only feedback the caller gets.
            c.ExecuteUpdateSQL();

            // ErrorReturn is written only on failure, so a message from an earlier call stays
            // visible after a successful update.
            if (c.ErrorReturn != "")
            {
                ErrorReturn = c.ErrorReturn;
            }

            c = null;
        }

        public void InsertRecurringInvoices()
        {
            // insert record in VistaDB database

            // access database, set parameter values
            Library.Tools.csGlobal Global = new Library.Tools.csGlobal();
            TaltaTia.csData c = new TaltaTia.csData();

            c.ConnVistaDB = Global.Conn.ToString();

            c.SetCommandInsert("sp_RecurringInvoices_Insert");

            // Sent before the new id is known; once the insert has run, the field is replaced by
            // InsertID.
            c.SetParameterInt("@Rec_Invoice_ID", System.Convert.ToInt32(lngRec_Invoice_ID));
            c.SetParameterDouble("@Customer_ID", System.Convert.ToDouble(dblCustomer_ID));
            c.SetParameterDateTime("@Date_Created", System.Convert.ToDateTime(dtDate_Created));
            c.SetParameterVarChar("@Invoice_Number", strInvoice_Number);
            c.SetParameterDateTime("@Date_Updated", System.Convert.ToDateTime(dtDate_Updated));
            c.SetParameterVarChar("@Customer_Number", strCustomer_Number);
            c.SetParameterVarChar("@Status", strStatus);
            c.SetParameterVarChar("@Customer_Email", strCustomer_Email);
            c.SetParameterVarChar("@Customer_Name", strCustomer_Name);
            c.SetParameterVarChar("@Bill_Street1", strBill_Street1);
            c.SetParameterVarChar("@Bill_City", strBill_City);
            c.SetParameterVarChar("@Bill_Street2", strBill_Street2);
            c.SetParameterVarChar("@Bill_State", strBill_State);
            c.SetParameterVarChar("@Bill_State_Other", strBill_State_Other);
            c.SetParameterVarChar("@Bill_Country", strBill_Country);
            c.SetParameterVarChar("@Bill_Zip", strBill_Zip);
            c.SetParameterVarChar("@Ship_Name", strShip_Name);
            c.SetParameterVarChar("@Ship_Street1", strShip_Street1);
            c.SetParameterVarChar("@Ship_City", strShip_City);
            c.SetParameterVarChar("@Ship_Street2", strShip_Street2);
            c.SetParameterVarChar("@Ship_State", strShip_State);
            c.SetParameterVarChar("@Ship_State_Other", strShip_State_Other);
            c.SetParameterVarChar("@Ship_Country", strShip_Country);
            c.SetParameterVarChar("@Ship_Zi", strShip_Zip);
            c.SetParameterVarChar("@Invoice_Notes", strInvoice_Notes);
            c.SetParameterDecimal("@SubTotal", System.Convert.ToDecimal(decSubTotal));
            c.SetParameterDecimal("@Shipping", System.Convert.ToDecimal(decShipping));
            c.SetParameterDecimal("@Tax", System.Convert.ToDecimal(decTax));
            c.SetParameterDecimal("@Tax2", System.Convert.ToDecimal(decTax2));
            c.SetParameterDecimal("@BalanceDue", System.Convert.ToDecimal(decBalanceDue));
            c.SetParameterDecimal("@Total", System.Convert.ToDecimal(decTotal));
            c.SetParameterDouble("@Recur_Master", System.Convert.ToDouble(dblRecur_Master));
            c.SetParameterDateTime("@Next_Invoice", System.Convert.ToDateTime(dtNext_Invoice));
            c.SetParameterVarChar("@Recur_Type", strRecur_Type);
            c.SetParameterBit("@Past_Due", System.Convert.ToBoolean(blPast_Due));
            c.SetParameterBit("@Recur_Error", System.Convert.ToBoolean(blRecur_Error));
            c.SetParameterVarChar("@PO", strPO);
            c.SetParameterDouble("@Ship_Option", System.Convert.ToDouble(dblShip_Option));
            c.SetParameterInt("@EmployeeID", System.Convert.ToInt32(lngEmployeeID));
            c.SetParameterVarChar("@Terms", strTerms);
            c.SetParameterDateTime("@Invoice_Date", System.Convert.ToDateTime(dtInvoice_Date));
            c.SetParameterDateTime("@Pay_By", System.Convert.ToDateTime(dtPay_By));
            c.SetParameterDateTime("@Emailed_On", System.Convert.ToDateTime(dtEmailed_On));
            c.SetParameterVarChar("@Ship_Other", strShip_Other);
            c.SetParameterDateTime("@Printed_On", System.Convert.ToDateTime(dtPrinted_On));
            c.SetParameterBit("@Ship_Address_Same", System.Convert.ToBoolean(blShip_Address_Same));
            c.SetParameterDouble("@Tax_Rate", System.Convert.ToDouble(dblTax_Rate));
            c.SetParameterDouble("@Tax_Rate2", System.Convert.ToDouble(dblTax_Rate2));
            c.SetParameterDateTime("@Last_Invoice", System.Convert.ToDateTime(dtLast_Invoice));
            c.SetParameterVarChar("@Template", strTemplate);
            c.SetParameterBit("@Print_Due_Date", System.Convert.ToBoolean(blPrint_Due_Date));
            c.SetParameterDouble("@Recur_Days", System.Convert.ToDouble(dblRecur_Days));
            c.SetParameterVarChar("@BillTo_Text", strBillTo_Text);
            c.SetParameterBit("@No_Batch_Print", System.Convert.ToBoolean(blNo_Batch_Print));
            c.SetParameterVarChar("@ShipTo_Text", strShipTo_Text);
            c.SetParameterVarChar("@Bill_Name", strBill_Name);
            c.SetParameterBit("@Recur_Autopay", System.Convert.ToBoolean(blRecur_Autopay));

            // InsertID is read right after the insert and before the error check, so
            // Rec_Invoice_ID takes whatever the helper holds even when ErrorReturn is set. Check
            // ErrorReturn before relying on the new key.
            c.ExecuteInsertSQL();

            // get the value that was just inserted
            Rec_Invoice_ID = c.InsertID;

            // As in the update, a failure only sets ErrorReturn; the fields keep the values that
            // were sent.
            if (c.ErrorReturn != "")
            {
                ErrorReturn = c.ErrorReturn;
            }

            c = null;


        }

        /// <summary>
        /// Removes the record keyed by Rec_Invoice_ID, sending only that key. It is set up and run
        /// with SetCommandUpdate and ExecuteUpdateSQL, the same calls the update uses. The object's
        /// fields, including Rec_Invoice_ID and dtDataOut, are left as they were after the delete.
        /// </summary>
        public void DeleteRecurringInvoices()
        {
            // delete record in VistaDB database

            Library.Tools.csGlobal Global = new Library.Tools.csGlobal();
            TaltaTia.csData c = new TaltaTia.csData();

            c.ConnVistaDB = Global.Conn.ToString();

            c.SetCommandUpdate("sp_RecurringInvoice_Delete");
            // The key is narrowed to Int32 as in update and insert, so values above 2,147,483,647
            // throw OverflowException before the command runs.
            c.SetParameterInt("@Rec_Invoice_ID", System.Convert.ToInt32(lngRec_Invoice_ID));

            c.ExecuteUpdateSQL();

            // Only a helper-reported failure changes ErrorReturn; a key that matches no record is
            // not flagged here.
            if (c.ErrorReturn != "")
            {
                ErrorReturn = c.ErrorReturn;
            }

            c = null;
        }

    }
}
