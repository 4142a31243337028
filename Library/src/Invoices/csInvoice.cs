/*
 * Keeps one invoice row in memory and moves it to and from the database through csData, mostly by
 * calling stored procedures. A caller sets Invoice_ID and calls SelectInvoices to load the columns
 * into the private fields. It then changes properties and calls InsertInvoices or UpdateInvoices,
 * which send the fields back as named parameters; DeleteInvoices needs only Invoice_ID. Each
 * database method builds a fresh csGlobal for the connection string and a fresh csData for the
 * call, and records csData's error text in the shared error string on failure, so callers check
 * that string after each call. SelectInvoices_ForPaymentsUpdate fills DataOutAll with a whole
 * table instead of loading fields.
 */
using System;
using TaltaTia;
using Library.Tools;
using System.Data;
using Library.Infrastructure.Interface;
using Library.Search;

namespace Invoices
{
    /// <summary>
    /// Holds one invoice's columns as fields behind pass-through properties and adds select,
    /// insert, update and delete calls. GetNumber, GetDueDate and Update only delegate to
    /// Invoice_Number, Pay_By and UpdateInvoices.
    /// </summary>
    public class csInvoice : SearchDataBase, IBillAndShipInfo, Library.Infrastructure.Interface.IPrintable,
        IHasTemplate
    {
        /// <summary>
        /// Holds the table returned by SelectInvoices_ForPaymentsUpdate. SelectInvoices never
        /// touches it, and a failed query leaves its previous value in place.
        /// </summary>
        private DataTable dtDataOutAll;

        /// <summary>
        /// Row key for the invoice: SelectInvoices and DeleteInvoices read it, and InsertInvoices
        /// overwrites it with cData.InsertID. It is a long, but every parameter call narrows it
        /// with Convert.ToInt32, which throws OverflowException for values outside the Int32 range.
        /// </summary>
        long lngInvoice_ID;
        double dblCustomer_ID;
        /// <summary>
        /// Date fields start at DateTime.Today when the object is built, so an invoice inserted
        /// without setting them is stored with today's date.
        /// </summary>
        DateTime dtDate_Created = DateTime.Today;
        /// <summary>
        /// String fields start as empty strings, so the VarChar parameters receive "" rather than
        /// null unless a caller assigns null through a property.
        /// </summary>
        string strInvoice_Number = "";
        DateTime dtDate_Updated = DateTime.Today;
        string strCustomer_Number = "";
        string strStatus = "";
        string strCustomer_Email = "";
        string strCustomer_Name = "";
        string strCustomer_Phone = "";
        string strBill_Street1 = "";
        string strBill_City = "";
        string strBill_Street2 = "";
        string strBill_State = "";
        string strBill_State_Other = "";
        string strBill_Country = "";
        string strBill_Zip = "";
        string strShip_Name = "";
        string strShip_Street1 = "";
        string strShip_City = "";
        string strShip_Street2 = "";
        string strShip_State = "";
        string strShip_State_Other = "";
        string strShip_Country = "";
        string strShip_Zip = "";
        string strInvoice_Notes = "";
        /// <summary>
        /// No amount is computed in this class: SubTotal, Shipping, Tax, Tax2, BalanceDue and Total
        /// are stored and sent exactly as assigned, so keeping them consistent with each other is
        /// left to callers. They are read with Convert.ToDecimal and sent with SetParameterDecimal,
        /// so they stay decimal end to end.
        /// </summary>
        decimal decSubTotal;
        decimal decShipping;
        decimal decTax;
        decimal decTax2;
        decimal decBalanceDue;
        decimal decTotal;
        double dblRecur_Master;
        DateTime dtNext_Invoice = DateTime.Today;
        string strRecur_Type = "";
        bool blPast_Due;
        bool blRecur_Error;
        string strPO = "";
        double dblShip_Option;
        long lngEmployeeID;
        string strTerms = "";
        DateTime dtInvoice_Date = DateTime.Today;
        DateTime dtPay_By = DateTime.Today;
        /// <summary>
        /// Emailed_On and Printed_On are the only nullable fields and start null. They are also the
        /// only dates passed to SetParameterDateTime without Convert.ToDateTime, so a null is
        /// handed to csData as it is.
        /// </summary>
        DateTime? dtEmailed_On;
        string strShip_Other = "";
        DateTime? dtPrinted_On;
        bool blShip_Address_Same;
        double dblTax_Rate;
        double dblTax_Rate2;
        DateTime dtLast_Invoice = DateTime.Today;
        string strTemplate = "";
        bool blPrint_Due_Date;
        double dblRecur_Days;
        string strBillTo_Text = "";
        bool blNo_Batch_Print;
        string strShipTo_Text = "";
        string strBill_Name = "";
        bool blRecur_Autopay;

        /// <summary>
        /// The Bill_ and Ship_ address properties are plain field wrappers with no trimming or
        /// validation; whatever is assigned is what insert and update send.
        /// </summary>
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
        /// Only stored and sent; setting it to true does not copy the Bill_ fields into the Ship_
        /// fields anywhere in this class.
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
        /// Stays null until SelectInvoices_ForPaymentsUpdate succeeds or a caller assigns a table.
        /// </summary>
        public DataTable DataOutAll
        {
            get { return dtDataOutAll; }
            set { dtDataOutAll = value; }
        }       

        /// <summary>
        /// Set this before SelectInvoices, UpdateInvoices or DeleteInvoices, since each of them
        /// identifies the row by this value alone.
        /// </summary>
        public long Invoice_ID
        {
            set { lngInvoice_ID = value; }
            get { return lngInvoice_ID; }
        }
        
        /// <summary>
        /// Customer_ID is a double and goes out twice on an update: once in the full parameter list
        /// and again in UpdateInvoicesCustomerID.
        /// </summary>
        public double Customer_ID
        {
            set { dblCustomer_ID = value; }
            get { return dblCustomer_ID; }
        }
        
        public DateTime Date_Created
        {
            set { dtDate_Created = value; }
            get { return dtDate_Created; }
        }

        public string Invoice_Number
        {
            set { strInvoice_Number = value; }
            get { return strInvoice_Number; }
        }
        
        public DateTime Date_Updated
        {
            set { dtDate_Updated = value; }
            get { return dtDate_Updated; }
        }

        public string Customer_Number
        {
            set { strCustomer_Number = value; }
            get { return strCustomer_Number; }
        }
        
        public string Status
        {
            set { strStatus = value; }
            get { return strStatus; }
        }

        public string Customer_Email
        {
            set { strCustomer_Email = value; }
            get { return strCustomer_Email; }
        }

        public string Customer_Name
        {
            set { strCustomer_Name = value; }
            get { return strCustomer_Name; }
        }
        
        public string Customer_Phone
        {
            set { strCustomer_Phone = value; }
            get { return strCustomer_Phone; }
        }
        
        public string Invoice_Notes
        {
            set { strInvoice_Notes = value; }
            get { return strInvoice_Notes; }
        }
        
        public decimal SubTotal
        {
            set { decSubTotal = value; }
            get { return decSubTotal; }
        }

        public decimal Shipping
        {
            set { decShipping = value; }
            get { return decShipping; }
        }
        
        public decimal Tax
        {
            set { decTax = value; }
            get { return decTax; }
        }

        public decimal Tax2
        {
            set { decTax2 = value; }
            get { return decTax2; }
        }

        public decimal BalanceDue
        {
            set { decBalanceDue = value; }
            get { return decBalanceDue; }
        }
        
        public decimal Total
        {
            set { decTotal = value; }
            get { return decTotal; }
        }
        
        public double Recur_Master
        {
            set { dblRecur_Master = value; }
            get { return dblRecur_Master; }
        }
        
        public DateTime Next_Invoice
        {
            set { dtNext_Invoice = value; }
            get { return dtNext_Invoice; }
        }

        public string Recur_Type
        {
            set { strRecur_Type = value; }
            get { return strRecur_Type; }
        }

        public bool Past_Due
        {
            set { blPast_Due = value; }
            get { return blPast_Due; }
        }

        public bool Recur_Error
        {
            set { blRecur_Error = value; }
            get { return blRecur_Error; }
        }
        
        public string PO
        {
            set { strPO = value; }
            get { return strPO; }
        }
        
        public double Ship_Option
        {
            set { dblShip_Option = value; }
            get { return dblShip_Option; }
        }
        
        public long EmployeeID
        {
            set { lngEmployeeID = value; }
            get { return lngEmployeeID; }
        }

        public string Terms
        {
            set { strTerms = value; }
            get { return strTerms; }
        }

        public DateTime Invoice_Date
        {
            set { dtInvoice_Date = value; }
            get { return dtInvoice_Date; }
        }
        
        public DateTime Pay_By
        {
            set { dtPay_By = value; }
            get { return dtPay_By; }
        }
        
        public DateTime? Emailed_On
        {
            set { dtEmailed_On = value; }
            get { return dtEmailed_On; }
        }
        
        public string Ship_Other
        {
            set { strShip_Other = value; }
            get { return strShip_Other; }
        }
        
        public DateTime? Printed_On
        {
            set { dtPrinted_On = value; }
            get { return dtPrinted_On; }
        }

        public double Tax_Rate
        {
            set { dblTax_Rate = value; }
            get { return dblTax_Rate; }
        }
        
        public double Tax_Rate2
        {
            set { dblTax_Rate2 = value; }
            get { return dblTax_Rate2; }
        }
        
        public DateTime Last_Invoice
        {
            set { dtLast_Invoice = value; }
            get { return dtLast_Invoice; }
        }
        
        public string Template
        {
            set { strTemplate = value; }
            get { return strTemplate; }
        }

        public bool Print_Due_Date
        {
            set { blPrint_Due_Date = value; }
            get { return blPrint_Due_Date; }
        }
        
        public double Recur_Days
        {
            set { dblRecur_Days = value; }
            get { return dblRecur_Days; }
        }
        
        public string BillTo_Text
        {
            set { strBillTo_Text = value; }
            get { return strBillTo_Text; }
        }

        public bool No_Batch_Print
        {
            set { blNo_Batch_Print = value; }
            get { return blNo_Batch_Print; }
        }
        
        public string ShipTo_Text
        {
            set { strShipTo_Text = value; }
            get { return strShipTo_Text; }
        }

        public bool Recur_Autopay
        {
            set { blRecur_Autopay = value; }
            get { return blRecur_Autopay; }
        }
        
        /// <summary>
        /// Loads the invoice whose id is Invoice_ID and copies the first returned row into the
        /// fields. If no row comes back, the fields keep their values and the error string stays
        /// empty. An unknown id therefore looks like success when judged by the error string alone.
        /// </summary>
        public void SelectInvoices()
        {
            // The id is appended as text to the procedure name. long.ToString() gives plain
            // digits, so Invoice_ID 42 produces the command "sp_Invoices_Select 42".
            string strSQL = "sp_Invoices_Select " + Invoice_ID.ToString();
            // Cleared first so that a message from an earlier call does not survive a successful
            // load.
            sErrorReturn = "";

            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            DataRow dtRow = null;

            // Each method takes the connection string from a new csGlobal and uses its own csData,
            // so this object keeps no connection or data instance between calls.
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = strSQL;
            // The outcome is read afterwards from cData.ErrorReturn and cData.DataOut; an empty
            // ErrorReturn is the success test used below.
            cData.FillDataTableVistaDB();

            if (cData.ErrorReturn == "")
            {
                DataTable dt = cData.DataOut;

                // Guards the Rows[0] access below; with zero rows nothing is assigned and no error
                // is recorded.
                if (dt.Rows.Count != 0)
                {
                    dtRow = dt.Rows[0];

                    // Each column is copied only when its ToString() is non-empty.
                    // DBNull.Value.ToString() returns "", so a NULL column leaves the field at its
                    // default or at whatever an earlier load or caller set. For example, if
                    // Bill_City was "North" from a previous load and is now NULL, it stays
                    // "North". Every column named in this block must be present in the result,
                    // because DataRow's string indexer throws ArgumentException for a column the
                    // table lacks.
                    if (dtRow["Invoice_ID"].ToString() != "")
                    {
                        // Numbers and dates are rendered with ToString and parsed back with
                        // Convert, both using the current culture. A value such as 42 becomes "42"
                        // and then 42L again.
                        Invoice_ID = Convert.ToInt64(dtRow["Invoice_ID"].ToString());
                    }
                
                    if (dtRow["Customer_ID"].ToString() != "")
                    {
                        Customer_ID = Convert.ToDouble(dtRow["Customer_ID"].ToString());
                    }
                
                    if (dtRow["Date_Created"].ToString() != "")
                    {
                        Date_Created = Convert.ToDateTime(dtRow["Date_Created"].ToString());
                    }
                
                    // Text columns are assigned straight from ToString(). A column holding an
                    // empty string is treated like NULL and leaves the field as it was.
                    if (dtRow["Invoice_Number"].ToString() != "")
                    {
                        Invoice_Number = dtRow["Invoice_Number"].ToString();
                    }
                
                    if (dtRow["Date_Updated"].ToString() != "")
                    {
                        Date_Updated = Convert.ToDateTime(dtRow["Date_Updated"].ToString());
                    }
                
                    if (dtRow["Customer_Number"].ToString() != "")
                    {
                        Customer_Number = dtRow["Customer_Number"].ToString();
                    }
                
                    if (dtRow["Status"].ToString() != "")
                    {
                        Status = dtRow["Status"].ToString();
                    }
                
                    if (dtRow["Customer_Email"].ToString() != "")
                    {
                        Customer_Email = dtRow["Customer_Email"].ToString();
                    }
                
                    if (dtRow["Customer_Name"].ToString() != "")
                    {
                        Customer_Name = dtRow["Customer_Name"].ToString();
                    }
                
                    if (dtRow["Customer_Phone"].ToString() != "")
                    {
                        Customer_Phone = dtRow["Customer_Phone"].ToString();
                    }
                
                    if (dtRow["Bill_Street1"].ToString() != "")
                    {
                        Bill_Street1 = dtRow["Bill_Street1"].ToString();
                    }
                
                    if (dtRow["Bill_City"].ToString() != "")
                    {
                        Bill_City = dtRow["Bill_City"].ToString();
                    }
                
                    if (dtRow["Bill_Street2"].ToString() != "")
                    {
                        Bill_Street2 = dtRow["Bill_Street2"].ToString();
                    }
                
                    if (dtRow["Bill_State"].ToString() != "")
                    {
                        Bill_State = dtRow["Bill_State"].ToString();
                    }
                
                    if (dtRow["Bill_State_Other"].ToString() != "")
                    {
                        Bill_State_Other = dtRow["Bill_State_Other"].ToString();
                    }
                
                    if (dtRow["Bill_Country"].ToString() != "")
                    {
                        Bill_Country = dtRow["Bill_Country"].ToString();
                    }
                
                    if (dtRow["Bill_Zip"].ToString() != "")
                    {
                        Bill_Zip = dtRow["Bill_Zip"].ToString();
                    }
                
                    if (dtRow["Ship_Name"].ToString() != "")
                    {
                        Ship_Name = dtRow["Ship_Name"].ToString();
                    }
                
                    if (dtRow["Ship_Street1"].ToString() != "")
                    {
                        Ship_Street1 = dtRow["Ship_Street1"].ToString();
                    }
                
                    if (dtRow["Ship_City"].ToString() != "")
                    {
                        Ship_City = dtRow["Ship_City"].ToString();
                    }
                
                    if (dtRow["Ship_Street2"].ToString() != "")
                    {
                        Ship_Street2 = dtRow["Ship_Street2"].ToString();
                    }
                
                    if (dtRow["Ship_State"].ToString() != "")
                    {
                        Ship_State = dtRow["Ship_State"].ToString();
                    }
                
                    if (dtRow["Ship_State_Other"].ToString() != "")
                    {
                        Ship_State_Other = dtRow["Ship_State_Other"].ToString();
                    }
                
                    if (dtRow["Ship_Country"].ToString() != "")
                    {
                        Ship_Country = dtRow["Ship_Country"].ToString();
                    }
                
                    // The column read here is named Ship_Zi while the property is Ship_Zip; insert
                    // and update send this field as @Ship_Zi.
                    if (dtRow["Ship_Zi"].ToString() != "")
                    {
                        Ship_Zip = dtRow["Ship_Zi"].ToString();
                    }
                
                    if (dtRow["Invoice_Notes"].ToString() != "")
                    {
                        Invoice_Notes = dtRow["Invoice_Notes"].ToString();
                    }
                
                    // Decimal columns round-trip through text, so a stored 12.50 comes back
                    // through "12.50" as 12.50m under the current culture's decimal separator.
                    if (dtRow["SubTotal"].ToString() != "")
                    {
                        SubTotal = Convert.ToDecimal(dtRow["SubTotal"].ToString());
                    }
                
                    if (dtRow["Shipping"].ToString() != "")
                    {
                        Shipping = Convert.ToDecimal(dtRow["Shipping"].ToString());
                    }
                
                    if (dtRow["Tax"].ToString() != "")
                    {
                        Tax = Convert.ToDecimal(dtRow["Tax"].ToString());
                    }
                
                    if (dtRow["Tax2"].ToString() != "")
                    {
                        Tax2 = Convert.ToDecimal(dtRow["Tax2"].ToString());
                    }
                
                    if (dtRow["BalanceDue"].ToString() != "")
                    {
                        BalanceDue = Convert.ToDecimal(dtRow["BalanceDue"].ToString());
                    }
                
                    if (dtRow["Total"].ToString() != "")
                    {
                        Total = Convert.ToDecimal(dtRow["Total"].ToString());
                    }
                
                    if (dtRow["Recur_Master"].ToString() != "")
                    {
                        Recur_Master = Convert.ToDouble(dtRow["Recur_Master"].ToString());
                    }
                
                    if (dtRow["Next_Invoice"].ToString() != "")
                    {
                        Next_Invoice = Convert.ToDateTime(dtRow["Next_Invoice"].ToString());
                    }
                
                    if (dtRow["Recur_Type"].ToString() != "")
                    {
                        Recur_Type = dtRow["Recur_Type"].ToString();
                    }
                
                    // Convert.ToBoolean(string) accepts only "True" or "False" in any letter case,
                    // which is what a boolean column's ToString gives. Text such as "1" would
                    // throw FormatException.
                    if (dtRow["Past_Due"].ToString() != "")
                    {
                        Past_Due = Convert.ToBoolean(dtRow["Past_Due"].ToString());
                    }
                
                    if (dtRow["Recur_Error"].ToString() != "")
                    {
                        Recur_Error = Convert.ToBoolean(dtRow["Recur_Error"].ToString());
                    }
                
                    if (dtRow["PO"].ToString() != "")
                    {
                        PO = dtRow["PO"].ToString();
                    }
                
                    if (dtRow["Ship_Option"].ToString() != "")
                    {
                        Ship_Option = Convert.ToDouble(dtRow["Ship_Option"].ToString());
                    }
                
                    // Parsed with Convert.ToInt32 and widened into the long property, so a value
                    // beyond the Int32 range throws OverflowException here.
                    if (dtRow["EmployeeID"].ToString() != "")
                    {
                        EmployeeID = Convert.ToInt32(dtRow["EmployeeID"].ToString());
                    }
                
                    if (dtRow["Terms"].ToString() != "")
                    {
                        Terms = dtRow["Terms"].ToString();
                    }
                
                    if (dtRow["Invoice_Date"].ToString() != "")
                    {
                        Invoice_Date = Convert.ToDateTime(dtRow["Invoice_Date"].ToString());
                    }
                
                    if (dtRow["Pay_By"].ToString() != "")
                    {
                        Pay_By = Convert.ToDateTime(dtRow["Pay_By"].ToString());
                    }
                
                    // Emailed_On and Printed_On become non-null only when their columns are
                    // non-blank. A blank column leaves them null or at their earlier value.
                    if (dtRow["Emailed_On"].ToString() != "")
                    {
                        Emailed_On = Convert.ToDateTime(dtRow["Emailed_On"].ToString());
                    }
                
                    if (dtRow["Ship_Other"].ToString() != "")
                    {
                        Ship_Other = dtRow["Ship_Other"].ToString();
                    }
                
                    if (dtRow["Printed_On"].ToString() != "")
                    {
                        Printed_On = Convert.ToDateTime(dtRow["Printed_On"].ToString());
                    }
                
                    if (dtRow["Ship_Address_Same"].ToString() != "")
                    {
                        Ship_Address_Same = Convert.ToBoolean(dtRow["Ship_Address_Same"].ToString());
                    }
                
                    if (dtRow["Tax_Rate"].ToString() != "")
                    {
                        Tax_Rate = Convert.ToDouble(dtRow["Tax_Rate"].ToString());
                    }
                
                    if (dtRow["Tax_Rate2"].ToString() != "")
                    {
                        Tax_Rate2 = Convert.ToDouble(dtRow["Tax_Rate2"].ToString());
                    }
                
                    if (dtRow["Last_Invoice"].ToString() != "")
                    {
                        Last_Invoice = Convert.ToDateTime(dtRow["Last_Invoice"].ToString());
                    }
                
                    if (dtRow["Template"].ToString() != "")
                    {
                        Template = dtRow["Template"].ToString();
                    }
                
                    if (dtRow["Print_Due_Date"].ToString() != "")
                    {
                        Print_Due_Date = Convert.ToBoolean(dtRow["Print_Due_Date"].ToString());
                    }
                
                    if (dtRow["Recur_Days"].ToString() != "")
                    {
                        Recur_Days = Convert.ToDouble(dtRow["Recur_Days"].ToString());
                    }
                
                    if (dtRow["BillTo_Text"].ToString() != "")
                    {
                        BillTo_Text = dtRow["BillTo_Text"].ToString();
                    }
                
                    if (dtRow["No_Batch_Print"].ToString() != "")
                    {
                        No_Batch_Print = Convert.ToBoolean(dtRow["No_Batch_Print"].ToString());
                    }
                
                    if (dtRow["ShipTo_Text"].ToString() != "")
                    {
                        ShipTo_Text = dtRow["ShipTo_Text"].ToString();
                    }
                
                    if (dtRow["Bill_Name"].ToString() != "")
                    {
                        Bill_Name = dtRow["Bill_Name"].ToString();
                    }
                
                    if (dtRow["Recur_Autopay"].ToString() != "")
                    {
                        Recur_Autopay = Convert.ToBoolean(dtRow["Recur_Autopay"].ToString());
                    }   
                }
            }
            else
            {
                // On a data-layer failure only the error text is recorded; none of the fields
                // change.
                sErrorReturn = cData.ErrorReturn;
            }

            cData = null;
        }

        /// <summary>
        /// Sends every field to sp_Invoices_Update and then runs UpdateInvoicesCustomerID for the
        /// same id. The follow-up runs even when the main update failed, and it does not clear the
        /// error string. The message left afterwards is the follow-up's if it failed, and otherwise
        /// the main update's.
        /// </summary>
        public void UpdateInvoices()
        {
            sErrorReturn = "";
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            // The procedure is named first, then parameters are added, then ExecuteUpdateSQL runs;
            // every method in this class follows that order.
            cData.SetCommandUpdate("sp_Invoices_Update");

            // The parameter names mirror the column names, and the same list appears in
            // InsertInvoices. A new column needs a field, a property, a read in SelectInvoices and
            // a parameter in both methods.
            cData.SetParameterInt("@Invoice_ID", Convert.ToInt32(lngInvoice_ID));
            cData.SetParameterDouble("@Customer_ID", Convert.ToDouble(dblCustomer_ID));
            cData.SetParameterDateTime("@Date_Created", Convert.ToDateTime(dtDate_Created));
            cData.SetParameterVarChar("@Invoice_Number", strInvoice_Number);
            // @Date_Updated is always today's date, not the Date_Updated field. The field itself
            // is not changed, so the object still shows the old value until it is reloaded.
            cData.SetParameterDateTime("@Date_Updated", DateTime.Today);
            cData.SetParameterVarChar("@Customer_Number", strCustomer_Number);
            cData.SetParameterVarChar("@Status", strStatus);
            cData.SetParameterVarChar("@Customer_Email", strCustomer_Email);
            cData.SetParameterVarChar("@Customer_Name", strCustomer_Name);
            cData.SetParameterVarChar("@Customer_Phone", strCustomer_Phone);
            cData.SetParameterVarChar("@Bill_Street1", strBill_Street1);
            cData.SetParameterVarChar("@Bill_City", strBill_City);
            cData.SetParameterVarChar("@Bill_Street2", strBill_Street2);
            cData.SetParameterVarChar("@Bill_State", strBill_State);
            cData.SetParameterVarChar("@Bill_State_Other", strBill_State_Other);
            cData.SetParameterVarChar("@Bill_Country", strBill_Country);
            cData.SetParameterVarChar("@Bill_Zip", strBill_Zip);
            cData.SetParameterVarChar("@Ship_Name", strShip_Name);
            cData.SetParameterVarChar("@Ship_Street1", strShip_Street1);
            cData.SetParameterVarChar("@Ship_City", strShip_City);
            cData.SetParameterVarChar("@Ship_Street2", strShip_Street2);
            cData.SetParameterVarChar("@Ship_State", strShip_State);
            cData.SetParameterVarChar("@Ship_State_Other", strShip_State_Other);
            cData.SetParameterVarChar("@Ship_Country", strShip_Country);
            // Sends Ship_Zip under the same Ship_Zi name that SelectInvoices reads.
            cData.SetParameterVarChar("@Ship_Zi", strShip_Zip);
            cData.SetParameterVarChar("@Invoice_Notes", strInvoice_Notes);
            cData.SetParameterDecimal("@SubTotal", Convert.ToDecimal(decSubTotal));
            cData.SetParameterDecimal("@Shipping", Convert.ToDecimal(decShipping));
            cData.SetParameterDecimal("@Tax", Convert.ToDecimal(decTax));
            cData.SetParameterDecimal("@Tax2", Convert.ToDecimal(decTax2));
            cData.SetParameterDecimal("@BalanceDue", Convert.ToDecimal(decBalanceDue));
            cData.SetParameterDecimal("@Total", Convert.ToDecimal(decTotal));
            cData.SetParameterDouble("@Recur_Master", Convert.ToDouble(dblRecur_Master));
            cData.SetParameterDateTime("@Next_Invoice", Convert.ToDateTime(dtNext_Invoice));
            cData.SetParameterVarChar("@Recur_Type", strRecur_Type);
            cData.SetParameterBit("@Past_Due", Convert.ToBoolean(blPast_Due));
            cData.SetParameterBit("@Recur_Error", Convert.ToBoolean(blRecur_Error));
            cData.SetParameterVarChar("@PO", strPO);
            cData.SetParameterDouble("@Ship_Option", Convert.ToDouble(dblShip_Option));
            // EmployeeID is narrowed to Int32 like Invoice_ID, with the same OverflowException for
            // out-of-range values.
            cData.SetParameterInt("@EmployeeID", Convert.ToInt32(lngEmployeeID));
            cData.SetParameterVarChar("@Terms", strTerms);
            cData.SetParameterDateTime("@Invoice_Date", Convert.ToDateTime(dtInvoice_Date));
            cData.SetParameterDateTime("@Pay_By", Convert.ToDateTime(dtPay_By));
            // The nullable dates are passed directly, so a never-emailed or never-printed invoice
            // sends null here.
            cData.SetParameterDateTime("@Emailed_On", dtEmailed_On);
            cData.SetParameterVarChar("@Ship_Other", strShip_Other);
            cData.SetParameterDateTime("@Printed_On", dtPrinted_On);
            cData.SetParameterBit("@Ship_Address_Same", Convert.ToBoolean(blShip_Address_Same));
            cData.SetParameterDouble("@Tax_Rate", Convert.ToDouble(dblTax_Rate));
            cData.SetParameterDouble("@Tax_Rate2", Convert.ToDouble(dblTax_Rate2));
            cData.SetParameterDateTime("@Last_Invoice", Convert.ToDateTime(dtLast_Invoice));
            cData.SetParameterVarChar("@Template", strTemplate);
            cData.SetParameterBit("@Print_Due_Date", Convert.ToBoolean(blPrint_Due_Date));
            cData.SetParameterDouble("@Recur_Days", Convert.ToDouble(dblRecur_Days));
            cData.SetParameterVarChar("@BillTo_Text", strBillTo_Text);
            cData.SetParameterBit("@No_Batch_Print", Convert.ToBoolean(blNo_Batch_Print));
            cData.SetParameterVarChar("@ShipTo_Text", strShipTo_Text);
            cData.SetParameterVarChar("@Bill_Name", strBill_Name);
            cData.SetParameterBit("@Recur_Autopay", Convert.ToBoolean(blRecur_Autopay));

            // Any failure comes back as text in cData.ErrorReturn and is copied just below.
            cData.ExecuteUpdateSQL();
            
            if (cData.ErrorReturn != "")
            {
                sErrorReturn = cData.ErrorReturn;
            }

            cData = null;

            // Runs whether or not the main update succeeded.
            UpdateInvoicesCustomerID();
        }

        /// <summary>
        /// Removes the row identified by Invoice_ID through sp_Invoice_Delete. The object's fields,
        /// Invoice_ID included, are left unchanged after the call.
        /// </summary>
        public void DeleteInvoices()
        {
            sErrorReturn = "";
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SetCommandUpdate("sp_Invoice_Delete");
            cData.SetParameterInt("@Invoice_ID", Convert.ToInt32(lngInvoice_ID));
            cData.ExecuteUpdateSQL();
            
            if (cData.ErrorReturn != "")
            {
                sErrorReturn = cData.ErrorReturn;
            }

            cData = null;

        }

        /// <summary>
        /// Sends only Invoice_ID and Customer_ID to a separate procedure and is called only from
        /// the end of UpdateInvoices. It never clears the error string, so it can overwrite an
        /// earlier message but cannot erase one.
        /// </summary>
        private void UpdateInvoicesCustomerID()
        {
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SetCommandUpdate("sp_Invoices_Update_Customer_ID");

            cData.SetParameterInt("@Invoice_ID", Convert.ToInt32(lngInvoice_ID));
            cData.SetParameterDouble("@Customer_ID", Convert.ToDouble(dblCustomer_ID));

            cData.ExecuteUpdateSQL();                                        
            
            if (cData.ErrorReturn != "")
            {
                sErrorReturn = cData.ErrorReturn;
            }

            cData = null;                          
        }
        
        public void InsertInvoices()
        {
            sErrorReturn = "";
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SetCommandInsert("sp_Invoices_Insert");

            // The current Invoice_ID is still sent; on a freshly built object it is 0.
            cData.SetParameterInt("@Invoice_ID", Convert.ToInt32(lngInvoice_ID));
            cData.SetParameterDouble("@Customer_ID", Convert.ToDouble(dblCustomer_ID));
            cData.SetParameterDateTime("@Date_Created", Convert.ToDateTime(dtDate_Created));
            cData.SetParameterVarChar("@Invoice_Number", strInvoice_Number);
            cData.SetParameterDateTime("@Date_Updated", Convert.ToDateTime(dtDate_Updated));
            cData.SetParameterVarChar("@Customer_Number", strCustomer_Number);
            cData.SetParameterVarChar("@Status", strStatus);
            cData.SetParameterVarChar("@Customer_Email", strCustomer_Email);
            cData.SetParameterVarChar("@Customer_Name", strCustomer_Name);
            cData.SetParameterVarChar("@Customer_Phone", strCustomer_Phone);
            cData.SetParameterVarChar("@Bill_Street1", strBill_Street1);
            cData.SetParameterVarChar("@Bill_City", strBill_City);
            cData.SetParameterVarChar("@Bill_Street2", strBill_Street2);
            cData.SetParameterVarChar("@Bill_State", strBill_State);
            cData.SetParameterVarChar("@Bill_State_Other", strBill_State_Other);
            cData.SetParameterVarChar("@Bill_Country", strBill_Country);
            cData.SetParameterVarChar("@Bill_Zip", strBill_Zip);
            cData.SetParameterVarChar("@Ship_Name", strShip_Name);
            cData.SetParameterVarChar("@Ship_Street1", strShip_Street1);
            cData.SetParameterVarChar("@Ship_City", strShip_City);
            cData.SetParameterVarChar("@Ship_Street2", strShip_Street2);
            cData.SetParameterVarChar("@Ship_State", strShip_State);
            cData.SetParameterVarChar("@Ship_State_Other", strShip_State_Other);
            cData.SetParameterVarChar("@Ship_Country", strShip_Country);
            cData.SetParameterVarChar("@Ship_Zi", strShip_Zip);
            cData.SetParameterVarChar("@Invoice_Notes", strInvoice_Notes);
            cData.SetParameterDecimal("@SubTotal", Convert.ToDecimal(decSubTotal));
            cData.SetParameterDecimal("@Shipping", Convert.ToDecimal(decShipping));
            cData.SetParameterDecimal("@Tax", Convert.ToDecimal(decTax));
            cData.SetParameterDecimal("@Tax2", Convert.ToDecimal(decTax2));
            cData.SetParameterDecimal("@BalanceDue", Convert.ToDecimal(decBalanceDue));
            cData.SetParameterDecimal("@Total", Convert.ToDecimal(decTotal));
            cData.SetParameterDouble("@Recur_Master", Convert.ToDouble(dblRecur_Master));
            cData.SetParameterDateTime("@Next_Invoice", Convert.ToDateTime(dtNext_Invoice));
            cData.SetParameterVarChar("@Recur_Type", strRecur_Type);
            cData.SetParameterBit("@Past_Due", Convert.ToBoolean(blPast_Due));
            cData.SetParameterBit("@Recur_Error", Convert.ToBoolean(blRecur_Error));
            cData.SetParameterVarChar("@PO", strPO);
            cData.SetParameterDouble("@Ship_Option", Convert.ToDouble(dblShip_Option));
            cData.SetParameterInt("@EmployeeID", Convert.ToInt32(lngEmployeeID));
            cData.SetParameterVarChar("@Terms", strTerms);
            cData.SetParameterDateTime("@Invoice_Date", Convert.ToDateTime(dtInvoice_Date));
            cData.SetParameterDateTime("@Pay_By", Convert.ToDateTime(dtPay_By));
            cData.SetParameterDateTime("@Emailed_On", dtEmailed_On);
            cData.SetParameterVarChar("@Ship_Other", strShip_Other);
            cData.SetParameterDateTime("@Printed_On", dtPrinted_On);
            cData.SetParameterBit("@Ship_Address_Same", Convert.ToBoolean(blShip_Address_Same));
            // Tax_Rate is passed without Convert but carries the same double value as the other
            // rates.
            cData.SetParameterDouble("@Tax_Rate", dblTax_Rate);
            cData.SetParameterDouble("@Tax_Rate2", Convert.ToDouble(dblTax_Rate2));
            cData.SetParameterDateTime("@Last_Invoice", Convert.ToDateTime(dtLast_Invoice));
            cData.SetParameterVarChar("@Template", strTemplate);
            cData.SetParameterBit("@Print_Due_Date", Convert.ToBoolean(blPrint_Due_Date));
            cData.SetParameterDouble("@Recur_Days", Convert.ToDouble(dblRecur_Days));
            cData.SetParameterVarChar("@BillTo_Text", strBillTo_Text);
            cData.SetParameterBit("@No_Batch_Print", Convert.ToBoolean(blNo_Batch_Print));
            cData.SetParameterVarChar("@ShipTo_Text", strShipTo_Text);
            cData.SetParameterVarChar("@Bill_Name", strBill_Name);
            cData.SetParameterBit("@Recur_Autopay", Convert.ToBoolean(blRecur_Autopay));

            // ExecuteInsertSQL is the insert counterpart of ExecuteUpdateSQL; the new key is read
            // from cData.InsertID right after it.
            cData.ExecuteInsertSQL();
            // Assigned unconditionally, so after a failed insert Invoice_ID holds whatever
            // InsertID reports rather than the id sent.
            Invoice_ID = cData.InsertID;
            
            if (cData.ErrorReturn != "")
            {
                sErrorReturn = cData.ErrorReturn;
            }

            cData = null;
        }

        public void UpdateInvoicesTemplates()
        {
            sErrorReturn = "";
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SetCommandUpdate("sp_Invoices_Update_Template");

            cData.SetParameterVarChar("@Template", strTemplate);

            cData.ExecuteUpdateSQL();

            if (cData.ErrorReturn != "")
            {
                sErrorReturn = cData.ErrorReturn;
            }

            cData = null;
        }

        public void UpdateInvoicesTerms()
        {
            sErrorReturn = "";
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SetCommandUpdate("sp_Invoices_Update_Terms");

            cData.SetParameterVarChar("@Terms", strTerms);

            cData.ExecuteUpdateSQL();

            if (cData.ErrorReturn != "")
            {
                sErrorReturn = cData.ErrorReturn;
            }

            cData = null;                          
        }
        
        /// <summary>
        /// Runs inline SQL rather than a procedure and stores the whole result in DataOutAll
        /// instead of in fields. The query selects every tblInvoices row whose Status equals 'Paid'
        /// and whose Invoice_ID appears in no tblPayments row.
        /// </summary>
        public void SelectInvoices_ForPaymentsUpdate()
        {
            string strSQL;            
            sErrorReturn = "";
            // 'Paid' is compared as a literal, so invoices stored under any other status text are
            // excluded.
            strSQL = "select * from tblInvoices where Status = 'Paid' and Invoice_ID Not In (Select Invoice_ID From tblPayments)";

            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = strSQL;

            cData.FillDataTableVistaDB();

            if (cData.ErrorReturn == "")
            {
                // The fields of this object are not touched; callers read the rows from
                // DataOutAll.
                dtDataOutAll = cData.DataOut;
            }
            else
            {
                sErrorReturn = cData.ErrorReturn;
            }

            cData = null;
        }

        /// <summary>
        /// Returns Invoice_Number as stored: "" on a new object, or the text last loaded or
        /// assigned.
        /// </summary>
        public string GetNumber()
        {
            return Invoice_Number;
        }

        /// <summary>
        /// Formats Pay_By with the current culture's short date pattern, for example month/day/year
        /// under en-US and day/month/year under en-GB. Pay_By is never null and defaults to the day
        /// the object was built.
        /// </summary>
        public string GetDueDate()
        {
            return Pay_By.ToShortDateString();
        }

        /// <summary>
        /// A plain alias for UpdateInvoices, so it also runs the follow-up customer-id update and
        /// leaves the same error string behind.
        /// </summary>
        public void Update()
        {
            UpdateInvoices();
        }
    }
}
