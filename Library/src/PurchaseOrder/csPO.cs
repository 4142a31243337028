/*
 * Holds one purchase order as a set of properties and moves it to and from the database through
 * stored procedures run by csData. SelectPO reads the row for PO_ID into the properties. InsertPO
 * and UpdatePO send every property as a parameter, while DeletePO sends only PO_ID, so PO_ID has
 * to be set before a select, update, delete or print. SelectPOAll and SelectPO leave their raw
 * result in DataOut. CreatePrintData instead fills ReportOut, merges in custom-field data for the
 * products, invoices and customers linked to the order, and writes the table to an XML file for
 * printing. Database errors reported through csData's ErrorReturn are copied into sErrorReturn
 * rather than thrown, so callers check sErrorReturn after each call.
 */
using System;
using System.Collections.Generic;

using Library.Tools;
using Library.Infrastructure.Enums;
using Library.Infrastructure.Models;
using Library.Services;
using Library.Tools.Helpers;
using TaltaTia;
using Library.Search;
using System.Data;

// PURCHASE ORDER DECLARATIONS AND PROCEDURES
// Contains the properties and methods for the purchase order entity

namespace PurchaseOrder
{
    /// <summary>
    /// sErrorReturn is used by every method but is not declared in this class, so it is inherited
    /// from SearchDataBase. Every database method builds its own csGlobal and csData objects, so
    /// the object holds no connection between calls; only the property values and the two tables
    /// carry over from one call to the next.
    /// </summary>
    public class csPO : SearchDataBase
    {
        /// <summary>
        /// Holds the raw result table of the last SelectPO or SelectPOAll call whose query reported
        /// no error. When a query fails, the field keeps the table it held before.
        /// </summary>
        private DataTable dtDataOut;
        /// <summary>
        /// The setter lets a caller replace the table, but SelectPO and SelectPOAll reassign it
        /// after each successful query.
        /// </summary>
        public DataTable DataOut
        {
            get { return dtDataOut; }
            set { dtDataOut = value; }
        }

        /// <summary>
        /// Holds the print dataset built by CreatePrintData. LoadAndJoinCustomFieldsDataToReportOut
        /// reaches it both through this field and through the ReportOut property, and both return
        /// the same table.
        /// </summary>
        private DataTable dtReportOut;
        public DataTable ReportOut
        {
            get { return dtReportOut; }
            set { dtReportOut = value; }
        }

        /// <summary>
        /// This is the key of the order. SelectPO, UpdatePO, DeletePO, CreatePrintData and the
        /// custom-field lookup all read it, and InsertPO replaces it with the InsertID that csData
        /// reports after the insert.
        /// </summary>
        private int iPO_ID;
        public int PO_ID
        {
            get { return iPO_ID; }
            set { iPO_ID = value; }
        }

        /// <summary>
        /// The id is held as a long but narrowed with Convert.ToInt32 when InsertPO or UpdatePO
        /// binds it. That call throws OverflowException for any value outside the Int32 range, such
        /// as 3000000000, before any command is sent.
        /// </summary>
        private long lngVendor_ID;
        public long Vendor_ID
        {
            get { return lngVendor_ID; }
            set { lngVendor_ID = value; }
        }

        /// <summary>
        /// Like Vendor_ID, this is narrowed to Int32 when saved.
        /// </summary>
        private long lngInvoice_ID;
        public long Invoice_ID
        {
            get { return lngInvoice_ID; }
            set { lngInvoice_ID = value; }
        }

        /// <summary>
        /// Like Vendor_ID, this is narrowed to Int32 when saved.
        /// </summary>
        private long lngEmployeeID;
        public long EmployeeID
        {
            get { return lngEmployeeID; }
            set { lngEmployeeID = value; }
        }

        /// <summary>
        /// String fields start as empty strings. A fresh object therefore sends empty text, not
        /// null, for any value the caller leaves unset.
        /// </summary>
        private string strPO_Number = "";
        public string PO_Number
        {
            get { return strPO_Number; }
            set { strPO_Number = value; }
        }

        private string strInvoice_Number = "";
        public string Invoice_Number
        {
            get { return strInvoice_Number; }
            set { strInvoice_Number = value; }
        }

        /// <summary>
        /// Date fields default to DateTime.Today at construction, which is midnight of that day.
        /// SelectPO replaces a date only when its column is non-empty.
        /// </summary>
        private DateTime dtPO_Date_Created = System.DateTime.Today;
        public DateTime PO_Date_Created
        {
            get { return dtPO_Date_Created; }
            set { dtPO_Date_Created = value; }
        }

        /// <summary>
        /// Nothing in this class moves this date forward on save. UpdatePO sends whatever value the
        /// caller or SelectPO left here.
        /// </summary>
        private DateTime dtPO_Date_Updated = System.DateTime.Today;
        public DateTime PO_Date_Updated
        {
            get { return dtPO_Date_Updated; }
            set { dtPO_Date_Updated = value; }
        }

        private string strPO_Status = "";
        public string PO_Status
        {
            get { return strPO_Status; }
            set { strPO_Status = value; }
        }

        private string strVendor_Email = "";
        public string Vendor_Email
        {
            get { return strVendor_Email; }
            set { strVendor_Email = value; }
        }

        private string strVendor_Name = "";
        public string Vendor_Name
        {
            get { return strVendor_Name; }
            set { strVendor_Name = value; }
        }

        private string strVendor_Phone = "";
        public string Vendor_Phone
        {
            get { return strVendor_Phone; }
            set { strVendor_Phone = value; }
        }

        private string strBill_Street1 = "";
        public string Bill_Street1
        {
            get { return strBill_Street1; }
            set { strBill_Street1 = value; }
        }

        private string strBill_City = "";
        public string Bill_City
        {
            get { return strBill_City; }
            set { strBill_City = value; }
        }

        private string strBill_Street2 = "";
        public string Bill_Street2
        {
            get { return strBill_Street2; }
            set { strBill_Street2 = value; }
        }

        private string strBill_State = "";
        public string Bill_State
        {
            get { return strBill_State; }
            set { strBill_State = value; }
        }

        private string strBill_State_Other = "";
        public string Bill_State_Other
        {
            get { return strBill_State_Other; }
            set { strBill_State_Other = value; }
        }

        private string strBill_Country = "";
        public string Bill_Country
        {
            get { return strBill_Country; }
            set { strBill_Country = value; }
        }

        private string strBill_Zip = "";
        public string Bill_Zip
        {
            get { return strBill_Zip; }
            set { strBill_Zip = value; }
        }

        private string strShip_Name = "";
        public string Ship_Name
        {
            get { return strShip_Name; }
            set { strShip_Name = value; }
        }

        private string strShip_Street1 = "";
        public string Ship_Street1
        {
            get { return strShip_Street1; }
            set { strShip_Street1 = value; }
        }

        private string strShip_City = "";
        public string Ship_City
        {
            get { return strShip_City; }
            set { strShip_City = value; }
        }

        private string strShip_Street2 = "";
        public string Ship_Street2
        {
            get { return strShip_Street2; }
            set { strShip_Street2 = value; }
        }

        private string strShip_State = "";
        public string Ship_State
        {
            get { return strShip_State; }
            set { strShip_State = value; }
        }

        private string strShip_State_Other = "";
        public string Ship_State_Other
        {
            get { return strShip_State_Other; }
            set { strShip_State_Other = value; }
        }

        private string strShip_Country = "";
        public string Ship_Country
        {
            get { return strShip_Country; }
            set { strShip_Country = value; }
        }

        private string strShip_Zip = "";
        public string Ship_Zip
        {
            get { return strShip_Zip; }
            set { strShip_Zip = value; }
        }

        private string strPO_Notes = "";
        public string PO_Notes
        {
            get { return strPO_Notes; }
            set { strPO_Notes = value; }
        }

        /// <summary>
        /// Money amounts are decimals and are passed through exactly as given. Nothing in this
        /// class computes SubTotal, Tax, Tax2, Total or BalanceDue from one another, so callers
        /// must keep them consistent themselves.
        /// </summary>
        private decimal decPO_SubTotal;
        public decimal PO_SubTotal
        {
            get { return decPO_SubTotal; }
            set { decPO_SubTotal = value; }
        }

        private decimal decPO_Shipping;
        public decimal PO_Shipping
        {
            get { return decPO_Shipping; }
            set { decPO_Shipping = value; }
        }

        private decimal decPO_Tax;
        public decimal PO_Tax
        {
            get { return decPO_Tax; }
            set { decPO_Tax = value; }
        }

        private decimal decPO_Tax2;
        public decimal PO_Tax2
        {
            get { return decPO_Tax2; }
            set { decPO_Tax2 = value; }
        }

        private decimal decPO_BalanceDue;
        public decimal PO_BalanceDue
        {
            get { return decPO_BalanceDue; }
            set { decPO_BalanceDue = value; }
        }

        private decimal decPO_Total;
        public decimal PO_Total
        {
            get { return decPO_Total; }
            set { decPO_Total = value; }
        }

        /// <summary>
        /// This value is held as a double and bound with SetParameterDouble, unlike the decimal
        /// money fields.
        /// </summary>
        private double dblShip_Option;
        public double Ship_Option
        {
            get { return dblShip_Option; }
            set { dblShip_Option = value; }
        }

        private string strTerms = "";
        public string Terms
        {
            get { return strTerms; }
            set { strTerms = value; }
        }

        private DateTime dtPO_Date = System.DateTime.Today;
        public DateTime PO_Date
        {
            get { return dtPO_Date; }
            set { dtPO_Date = value; }
        }

        private DateTime dtPO_Pay_By = System.DateTime.Today;
        public DateTime PO_Pay_By
        {
            get { return dtPO_Pay_By; }
            set { dtPO_Pay_By = value; }
        }

        private string strShip_Other = "";
        public string Ship_Other
        {
            get { return strShip_Other; }
            set { strShip_Other = value; }
        }

        /// <summary>
        /// Like the other dates, this starts as today's date, so a new order sends today here even
        /// if it was never printed.
        /// </summary>
        private DateTime dtPO_Printed_On = System.DateTime.Today;
        public DateTime PO_Printed_On
        {
            get { return dtPO_Printed_On; }
            set { dtPO_Printed_On = value; }
        }

        /// <summary>
        /// SelectPO fills this with Convert.ToBoolean on the column's text. That conversion accepts
        /// only True or False, in any letter case.
        /// </summary>
        private bool blShip_Address_Same;
        public bool Ship_Address_Same
        {
            get { return blShip_Address_Same; }
            set { blShip_Address_Same = value; }
        }

        /// <summary>
        /// Tax rates are doubles while the tax amounts are decimals. No rate is applied to an
        /// amount anywhere in this class.
        /// </summary>
        private double dblPO_Tax_Rate;
        public double PO_Tax_Rate
        {
            get { return dblPO_Tax_Rate; }
            set { dblPO_Tax_Rate = value; }
        }

        private double dblPO_Tax_Rate2;
        public double PO_Tax_Rate2
        {
            get { return dblPO_Tax_Rate2; }
            set { dblPO_Tax_Rate2 = value; }
        }

        private string strTemplate = "";
        public string Template
        {
            get { return strTemplate; }
            set { strTemplate = value; }
        }

        private string strBillTo_Text = "";
        public string BillTo_Text
        {
            get { return strBillTo_Text; }
            set { strBillTo_Text = value; }
        }

        private string strShipTo_Text = "";
        public string ShipTo_Text
        {
            get { return strShipTo_Text; }
            set { strShipTo_Text = value; }
        }

        private string strBill_Name = "";
        public string Bill_Name
        {
            get { return strBill_Name; }
            set { strBill_Name = value; }
        }

        /// <summary>
        /// PURCHASE ORDERS
        /// Select Statement:  SELECT PURCHASE ORDER
        /// </summary>
        public void SelectPO()
        {
            // The id is appended to the procedure name as text, so PO_ID 42 gives the command text
            // sp_PO_Select 42.
            string strSQL = "sp_PO_Select "
                + PO_ID;

            // A new csGlobal supplies the connection string on every call. No connection is kept
            // on this object between calls.
            csGlobal oGlobal = new csGlobal();
            csData oDataAccessObject = new csData();
            DataRow oRow = null;

            oDataAccessObject.ConnVistaDB = oGlobal.Conn.ToString();
            oDataAccessObject.SQL = strSQL;
            oDataAccessObject.FillDataTableVistaDB();

            // An empty ErrorReturn is the success signal. On failure, both the properties and
            // DataOut keep their previous values.
            if (oDataAccessObject.ErrorReturn == "")
            {
                dtDataOut = oDataAccessObject.DataOut;
                // When no row matches, DataOut gets an empty table but every property stays as it
                // was. A select for a missing id therefore reports no error and leaves earlier or
                // default values in place.
                if (dtDataOut.Rows.Count > 0)
                {
                    // Only the first row is copied into the properties. Any further rows remain
                    // visible only through DataOut.
                    oRow = dtDataOut.Rows[0];

                    // A database null turns into an empty string through ToString. Each non-empty
                    // test therefore skips null columns and leaves that property unchanged rather
                    // than resetting it. For example, if Bill_Street2 is null in the row, it keeps
                    // whatever value an earlier select or the caller gave it.
                    if (oRow["PO_ID"].ToString() != "")
                        PO_ID = Convert.ToInt32(oRow["PO_ID"].ToString());
                    if (oRow["Vendor_ID"].ToString() != "")
                        Vendor_ID = Convert.ToInt64(oRow["Vendor_ID"].ToString());
                    if (oRow["Invoice_ID"].ToString() != "")
                        Invoice_ID = Convert.ToInt64(oRow["Invoice_ID"].ToString());
                    if (oRow["EmployeeID"].ToString() != "")
                        EmployeeID = Convert.ToInt64(oRow["EmployeeID"].ToString());
                    if (oRow["PO_Number"].ToString() != "")
                        PO_Number = oRow["PO_Number"].ToString();
                    if (oRow["Invoice_Number"].ToString() != "")
                        Invoice_Number = oRow["Invoice_Number"].ToString();
                    // Dates are turned into text and parsed back. Both ToString and
                    // Convert.ToDateTime use the current culture, so the round trip stays
                    // consistent within one process.
                    if (oRow["PO_Date_Created"].ToString() != "")
                        PO_Date_Created = Convert.ToDateTime(oRow["PO_Date_Created"].ToString());
                    if (oRow["PO_Date_Updated"].ToString() != "")
                        PO_Date_Updated = Convert.ToDateTime(oRow["PO_Date_Updated"].ToString());
                    if (oRow["PO_Status"].ToString() != "")
                        PO_Status = oRow["PO_Status"].ToString();
                    if (oRow["Vendor_Email"].ToString() != "")
                        Vendor_Email = oRow["Vendor_Email"].ToString();
                    if (oRow["Vendor_Name"].ToString() != "")
                        Vendor_Name = oRow["Vendor_Name"].ToString();
                    if (oRow["Vendor_Phone"].ToString() != "")
                        Vendor_Phone = oRow["Vendor_Phone"].ToString();
                    if (oRow["Bill_Street1"].ToString() != "")
                        Bill_Street1 = oRow["Bill_Street1"].ToString();
                    if (oRow["Bill_City"].ToString() != "")
                        Bill_City = oRow["Bill_City"].ToString();
                    if (oRow["Bill_Street2"].ToString() != "")
                        Bill_Street2 = oRow["Bill_Street2"].ToString();
                    if (oRow["Bill_State"].ToString() != "")
                        Bill_State = oRow["Bill_State"].ToString();
                    if (oRow["Bill_State_Other"].ToString() != "")
                        Bill_State_Other = oRow["Bill_State_Other"].ToString();
                    if (oRow["Bill_Country"].ToString() != "")
                        Bill_Country = oRow["Bill_Country"].ToString();
                    if (oRow["Bill_Zip"].ToString() != "")
                        Bill_Zip = oRow["Bill_Zip"].ToString();
                    if (oRow["Ship_Name"].ToString() != "")
                        Ship_Name = oRow["Ship_Name"].ToString();
                    if (oRow["Ship_Street1"].ToString() != "")
                        Ship_Street1 = oRow["Ship_Street1"].ToString();
                    if (oRow["Ship_City"].ToString() != "")
                        Ship_City = oRow["Ship_City"].ToString();
                    if (oRow["Ship_Street2"].ToString() != "")
                        Ship_Street2 = oRow["Ship_Street2"].ToString();
                    if (oRow["Ship_State"].ToString() != "")
                        Ship_State = oRow["Ship_State"].ToString();
                    if (oRow["Ship_State_Other"].ToString() != "")
                        Ship_State_Other = oRow["Ship_State_Other"].ToString();
                    if (oRow["Ship_Country"].ToString() != "")
                        Ship_Country = oRow["Ship_Country"].ToString();
                    if (oRow["Ship_Zip"].ToString() != "")
                        Ship_Zip = oRow["Ship_Zip"].ToString();
                    if (oRow["PO_Notes"].ToString() != "")
                        PO_Notes = oRow["PO_Notes"].ToString();
                    // Amounts also go through culture-formatted text before Convert turns them
                    // back into decimal or double. The decimal point therefore follows the current
                    // culture on both sides of the round trip.
                    if (oRow["PO_SubTotal"].ToString() != "")
                        PO_SubTotal = Convert.ToDecimal(oRow["PO_SubTotal"].ToString());
                    if (oRow["PO_Shipping"].ToString() != "")
                        PO_Shipping = Convert.ToDecimal(oRow["PO_Shipping"].ToString());
                    if (oRow["PO_Tax"].ToString() != "")
                        PO_Tax = Convert.ToDecimal(oRow["PO_Tax"].ToString());
                    if (oRow["PO_Tax2"].ToString() != "")
                        PO_Tax2 = Convert.ToDecimal(oRow["PO_Tax2"].ToString());
                    if (oRow["PO_BalanceDue"].ToString() != "")
                        PO_BalanceDue = Convert.ToDecimal(oRow["PO_BalanceDue"].ToString());
                    if (oRow["PO_Total"].ToString() != "")
                        PO_Total = Convert.ToDecimal(oRow["PO_Total"].ToString());
                    // Ship_Option is read as a double, matching the type UpdatePO and InsertPO
                    // send for it.
                    if (oRow["Ship_Option"].ToString() != "")
                        Ship_Option = Convert.ToDouble(oRow["Ship_Option"].ToString());
                    if (oRow["Terms"].ToString() != "")
                        Terms = oRow["Terms"].ToString();
                    if (oRow["PO_Date"].ToString() != "")
                        PO_Date = Convert.ToDateTime(oRow["PO_Date"].ToString());
                    if (oRow["PO_Pay_By"].ToString() != "")
                        PO_Pay_By = Convert.ToDateTime(oRow["PO_Pay_By"].ToString());
                    if (oRow["Ship_Other"].ToString() != "")
                        Ship_Other = oRow["Ship_Other"].ToString();
                    if (oRow["PO_Printed_On"].ToString() != "")
                        PO_Printed_On = Convert.ToDateTime(oRow["PO_Printed_On"].ToString());
                    if (oRow["Ship_Address_Same"].ToString() != "")
                        Ship_Address_Same = Convert.ToBoolean(oRow["Ship_Address_Same"].ToString());
                    if (oRow["PO_Tax_Rate"].ToString() != "")
                        PO_Tax_Rate = Convert.ToDouble(oRow["PO_Tax_Rate"].ToString());
                    if (oRow["PO_Tax_Rate2"].ToString() != "")
                        PO_Tax_Rate2 = Convert.ToDouble(oRow["PO_Tax_Rate2"].ToString());
                    if (oRow["Template"].ToString() != "")
                        Template = oRow["Template"].ToString();
                    if (oRow["BillTo_Text"].ToString() != "")
                        BillTo_Text = oRow["BillTo_Text"].ToString();
                    if (oRow["ShipTo_Text"].ToString() != "")
                        ShipTo_Text = oRow["ShipTo_Text"].ToString();
                    if (oRow["Bill_Name"].ToString() != "")
                        Bill_Name = oRow["Bill_Name"].ToString();

                }
            }
            else
                sErrorReturn = oDataAccessObject.ErrorReturn;

            // Clearing the local reference is the only release of csData done in this method.
            oDataAccessObject = null;

        }
        
        
        /// <summary>
        /// Selects all purchase orders
        /// </summary>
        public void SelectPOAll()
        {
            // The procedure takes no parameters and, unlike SelectPO, copies nothing into the
            // properties. Callers read the rows from DataOut.
            string strSQL = "sp_PO_Select_All"; 

            csGlobal oGlobal = new csGlobal();
            csData oDataAccessObject = new csData();
            oDataAccessObject.ConnVistaDB = oGlobal.Conn.ToString();
            oDataAccessObject.SQL = strSQL;

            oDataAccessObject.FillDataTableVistaDB();

            // On error, DataOut keeps whatever table it held before, so callers must check
            // sErrorReturn instead of relying on an empty table.
            if (oDataAccessObject.ErrorReturn == "")
                dtDataOut = oDataAccessObject.DataOut;
            else
                sErrorReturn = oDataAccessObject.ErrorReturn;

            oDataAccessObject = null;
        }

        
        /// <summary>
        /// PURCHASE ORDER
        /// The Update Procedure modifies an existing PurchaseOrder in the database
        /// 
        /// Required Keys:
        ///   PO_ID
        /// </summary>
        public void UpdatePO()
        {
            csGlobal oGlobal = new csGlobal();
            csData oDataAccessObject = new csData();
            oDataAccessObject.ConnVistaDB = oGlobal.Conn.ToString();
            // SetCommandUpdate names the stored procedure first, and ExecuteUpdateSQL runs it only
            // after the parameters are added. Every SetParameter call must therefore stay between
            // these two steps.
            oDataAccessObject.SetCommandUpdate("sp_PO_Update");

            // Every property is sent, not only the ones that changed. Any field never set on this
            // object goes out as its default: an empty string, zero or today's date. Calling
            // SelectPO first fills the parameters with the stored values instead.
            oDataAccessObject.SetParameterInt("@PO_ID", Convert.ToInt32(iPO_ID));
            // If a long id is outside the Int32 range, Convert.ToInt32 throws here. No parameters
            // after it are added and the command never runs.
            oDataAccessObject.SetParameterInt("@Vendor_ID", Convert.ToInt32(lngVendor_ID));
            oDataAccessObject.SetParameterInt("@Invoice_ID", Convert.ToInt32(lngInvoice_ID));
            oDataAccessObject.SetParameterInt("@EmployeeID", Convert.ToInt32(lngEmployeeID));
            oDataAccessObject.SetParameterVarChar("@PO_Number", strPO_Number);
            oDataAccessObject.SetParameterVarChar("@Invoice_Number", strInvoice_Number);
            // Convert.ToDateTime on a DateTime returns the same value, so the dates are sent
            // exactly as held.
            oDataAccessObject.SetParameterDateTime("@PO_Date_Created", Convert.ToDateTime(dtPO_Date_Created));
            oDataAccessObject.SetParameterDateTime("@PO_Date_Updated", Convert.ToDateTime(dtPO_Date_Updated));
            oDataAccessObject.SetParameterVarChar("@PO_Status", strPO_Status);
            oDataAccessObject.SetParameterVarChar("@Vendor_Email", strVendor_Email);
            oDataAccessObject.SetParameterVarChar("@Vendor_Name", strVendor_Name);
            oDataAccessObject.SetParameterVarChar("@Vendor_Phone", strVendor_Phone);
            oDataAccessObject.SetParameterVarChar("@Bill_Street1", strBill_Street1);
            oDataAccessObject.SetParameterVarChar("@Bill_City", strBill_City);
            oDataAccessObject.SetParameterVarChar("@Bill_Street2", strBill_Street2);
            oDataAccessObject.SetParameterVarChar("@Bill_State", strBill_State);
            oDataAccessObject.SetParameterVarChar("@Bill_State_Other", strBill_State_Other);
            oDataAccessObject.SetParameterVarChar("@Bill_Country", strBill_Country);
            oDataAccessObject.SetParameterVarChar("@Bill_Zip", strBill_Zip);
            oDataAccessObject.SetParameterVarChar("@Ship_Name", strShip_Name);
            oDataAccessObject.SetParameterVarChar("@Ship_Street1", strShip_Street1);
            oDataAccessObject.SetParameterVarChar("@Ship_City", strShip_City);
            oDataAccessObject.SetParameterVarChar("@Ship_Street2", strShip_Street2);
            oDataAccessObject.SetParameterVarChar("@Ship_State", strShip_State);
            oDataAccessObject.SetParameterVarChar("@Ship_State_Other", strShip_State_Other);
            oDataAccessObject.SetParameterVarChar("@Ship_Country", strShip_Country);
            oDataAccessObject.SetParameterVarChar("@Ship_Zip", strShip_Zip);
            oDataAccessObject.SetParameterVarChar("@PO_Notes", strPO_Notes);
            // Decimal amounts are sent with their full precision. Any rounding to the column's
            // scale is left to the database side.
            oDataAccessObject.SetParameterDecimal("@PO_SubTotal", Convert.ToDecimal(decPO_SubTotal));
            oDataAccessObject.SetParameterDecimal("@PO_Shipping", Convert.ToDecimal(decPO_Shipping));
            oDataAccessObject.SetParameterDecimal("@PO_Tax", Convert.ToDecimal(decPO_Tax));
            oDataAccessObject.SetParameterDecimal("@PO_Tax2", Convert.ToDecimal(decPO_Tax2));
            oDataAccessObject.SetParameterDecimal("@PO_BalanceDue", Convert.ToDecimal(decPO_BalanceDue));
            oDataAccessObject.SetParameterDecimal("@PO_Total", Convert.ToDecimal(decPO_Total));
            oDataAccessObject.SetParameterDouble("@Ship_Option", Convert.ToDouble(dblShip_Option));
            oDataAccessObject.SetParameterVarChar("@Terms", strTerms);
            oDataAccessObject.SetParameterDateTime("@PO_Date", Convert.ToDateTime(dtPO_Date));
            oDataAccessObject.SetParameterDateTime("@PO_Pay_By", Convert.ToDateTime(dtPO_Pay_By));
            oDataAccessObject.SetParameterVarChar("@Ship_Other", strShip_Other);
            oDataAccessObject.SetParameterDateTime("@PO_Printed_On", Convert.ToDateTime(dtPO_Printed_On));
            // The boolean is sent as a bit parameter.
            oDataAccessObject.SetParameterBit("@Ship_Address_Same", Convert.ToBoolean(blShip_Address_Same));
            oDataAccessObject.SetParameterDouble("@PO_Tax_Rate", Convert.ToDouble(dblPO_Tax_Rate));
            oDataAccessObject.SetParameterDouble("@PO_Tax_Rate2", Convert.ToDouble(dblPO_Tax_Rate2));
            oDataAccessObject.SetParameterVarChar("@Template", strTemplate);
            oDataAccessObject.SetParameterVarChar("@BillTo_Text", strBillTo_Text);
            oDataAccessObject.SetParameterVarChar("@ShipTo_Text", strShipTo_Text);
            oDataAccessObject.SetParameterVarChar("@Bill_Name", strBill_Name);
            oDataAccessObject.ExecuteUpdateSQL();

            // A successful call leaves sErrorReturn untouched. Only a non-empty ErrorReturn is
            // copied into it.
            if (oDataAccessObject.ErrorReturn != "")
                sErrorReturn = oDataAccessObject.ErrorReturn;

            oDataAccessObject = null;
        }
        
        
        /// <summary>
        /// PURCHASE ORDER
        /// Delete Statement:  DELETE Purchase Order
        /// 
        /// Required Keys:
        ///   PO_ID
        /// </summary>
        public void DeletePO()
        {
            csGlobal oGlobal = new csGlobal();
            csData oDataAccessObject = new csData();
            oDataAccessObject.ConnVistaDB = oGlobal.Conn.ToString();
            // Delete uses the same update command path as UpdatePO, with PO_ID as its only
            // parameter.
            oDataAccessObject.SetCommandUpdate("sp_PO_Delete");

            // PO_ID must be set before this call. Otherwise its default of zero is sent as the
            // key.
            oDataAccessObject.SetParameterInt("@PO_ID", Convert.ToInt32(iPO_ID));
            //   Execute Command
            oDataAccessObject.ExecuteUpdateSQL();

            // Errors are reported the same way as in UpdatePO, through sErrorReturn.
            if (oDataAccessObject.ErrorReturn != "")
                sErrorReturn = oDataAccessObject.ErrorReturn;

            oDataAccessObject = null;
        }
     
        
        /// <summary>
        /// PURCHASE ORDER
        /// Insert Statement: ADD PurchaseOrder
        /// </summary>
        public void InsertPO()
        {
            csGlobal oGlobal = new csGlobal();
            csData oDataAccessObject = new csData();
            oDataAccessObject.ConnVistaDB = oGlobal.Conn.ToString();
            // The insert is built exactly like UpdatePO, with the same parameters in the same
            // order, but it runs through the insert command path.
            oDataAccessObject.SetCommandInsert("sp_PO_Insert");

            // The current PO_ID is bound along with the other fields, which is zero on a new
            // object.
            oDataAccessObject.SetParameterInt("@PO_ID", Convert.ToInt32(iPO_ID));
            oDataAccessObject.SetParameterInt("@Vendor_ID", Convert.ToInt32(lngVendor_ID));
            oDataAccessObject.SetParameterInt("@Invoice_ID", Convert.ToInt32(lngInvoice_ID));
            oDataAccessObject.SetParameterInt("@EmployeeID", Convert.ToInt32(lngEmployeeID));

            oDataAccessObject.SetParameterVarChar("@PO_Number", strPO_Number);
            oDataAccessObject.SetParameterVarChar("@Invoice_Number", strInvoice_Number);
            oDataAccessObject.SetParameterDateTime("@PO_Date_Created", Convert.ToDateTime(dtPO_Date_Created));
            oDataAccessObject.SetParameterDateTime("@PO_Date_Updated", Convert.ToDateTime(dtPO_Date_Updated));
            oDataAccessObject.SetParameterVarChar("@PO_Status", strPO_Status);
            oDataAccessObject.SetParameterVarChar("@Vendor_Email", strVendor_Email);
            oDataAccessObject.SetParameterVarChar("@Vendor_Name", strVendor_Name);
            oDataAccessObject.SetParameterVarChar("@Vendor_Phone", strVendor_Phone);
            oDataAccessObject.SetParameterVarChar("@Bill_Street1", strBill_Street1);
            oDataAccessObject.SetParameterVarChar("@Bill_City", strBill_City);
            oDataAccessObject.SetParameterVarChar("@Bill_Street2", strBill_Street2);
            oDataAccessObject.SetParameterVarChar("@Bill_State", strBill_State);
            oDataAccessObject.SetParameterVarChar("@Bill_State_Other", strBill_State_Other);
            oDataAccessObject.SetParameterVarChar("@Bill_Country", strBill_Country);
            oDataAccessObject.SetParameterVarChar("@Bill_Zip", strBill_Zip);
            oDataAccessObject.SetParameterVarChar("@Ship_Name", strShip_Name);
            oDataAccessObject.SetParameterVarChar("@Ship_Street1", strShip_Street1);
            oDataAccessObject.SetParameterVarChar("@Ship_City", strShip_City);
            oDataAccessObject.SetParameterVarChar("@Ship_Street2", strShip_Street2);
            oDataAccessObject.SetParameterVarChar("@Ship_State", strShip_State);
            oDataAccessObject.SetParameterVarChar("@Ship_State_Other", strShip_State_Other);
            oDataAccessObject.SetParameterVarChar("@Ship_Country", strShip_Country);
            oDataAccessObject.SetParameterVarChar("@Ship_Zip", strShip_Zip);
            oDataAccessObject.SetParameterVarChar("@PO_Notes", strPO_Notes);
            oDataAccessObject.SetParameterDecimal("@PO_SubTotal", Convert.ToDecimal(decPO_SubTotal));
            oDataAccessObject.SetParameterDecimal("@PO_Shipping", Convert.ToDecimal(decPO_Shipping));
            oDataAccessObject.SetParameterDecimal("@PO_Tax", Convert.ToDecimal(decPO_Tax));
            oDataAccessObject.SetParameterDecimal("@PO_Tax2", Convert.ToDecimal(decPO_Tax2));
            oDataAccessObject.SetParameterDecimal("@PO_BalanceDue", Convert.ToDecimal(decPO_BalanceDue));
            oDataAccessObject.SetParameterDecimal("@PO_Total", Convert.ToDecimal(decPO_Total));
            oDataAccessObject.SetParameterDouble("@Ship_Option", Convert.ToDouble(dblShip_Option));
            oDataAccessObject.SetParameterVarChar("@Terms", strTerms);
            oDataAccessObject.SetParameterDateTime("@PO_Date", Convert.ToDateTime(dtPO_Date));
            oDataAccessObject.SetParameterDateTime("@PO_Pay_By", Convert.ToDateTime(dtPO_Pay_By));
            oDataAccessObject.SetParameterVarChar("@Ship_Other", strShip_Other);
            oDataAccessObject.SetParameterDateTime("@PO_Printed_On", Convert.ToDateTime(dtPO_Printed_On));
            oDataAccessObject.SetParameterBit("@Ship_Address_Same", Convert.ToBoolean(blShip_Address_Same));
            oDataAccessObject.SetParameterDouble("@PO_Tax_Rate", Convert.ToDouble(dblPO_Tax_Rate));
            oDataAccessObject.SetParameterDouble("@PO_Tax_Rate2", Convert.ToDouble(dblPO_Tax_Rate2));
            oDataAccessObject.SetParameterVarChar("@Template", strTemplate);
            oDataAccessObject.SetParameterVarChar("@BillTo_Text", strBillTo_Text);
            oDataAccessObject.SetParameterVarChar("@ShipTo_Text", strShipTo_Text);
            oDataAccessObject.SetParameterVarChar("@Bill_Name", strBill_Name);
            oDataAccessObject.ExecuteInsertSQL();

            //   Retrieve last inserted ID
            iPO_ID = oDataAccessObject.InsertID;

            // By this point PO_ID has already been replaced with InsertID. It therefore changes
            // even when the insert reports an error.
            if (oDataAccessObject.ErrorReturn != "")
                sErrorReturn = oDataAccessObject.ErrorReturn;

            oDataAccessObject = null;

        }

        /// <summary>
        /// Create the data that is needed to print the PO
        /// </summary>
        public void CreatePrintData()
        {
            // This string collects the full path of the XML file to write.
            string strData = "";
            // As in SelectPO, the id is appended as text, giving for example sp_PO_Select_Print
            // 42.
            string strSQL = "sp_PO_Select_Print "
                 + PO_ID;

            //   Database Access and Query
            csGlobal oGlobal = new csGlobal();
            csData oDataAccessObject = new csData();
            oDataAccessObject.ConnVistaDB = oGlobal.Conn.ToString();
            oDataAccessObject.SQL = strSQL;
            oDataAccessObject.FillDataTableVistaDB();

            if (oDataAccessObject.ErrorReturn == "")
            {
                // The print rows go to ReportOut, not DataOut. A DataOut loaded earlier by
                // SelectPO is left as it was.
                dtReportOut = oDataAccessObject.DataOut;

                // Any exception while merging custom fields becomes the message in sErrorReturn.
                // The method then returns before writing, so no XML file is produced for that
                // call.
                try
                {
                    LoadAndJoinCustomFieldsDataToReportOut();
                }
                catch (Exception e)
                {
                    sErrorReturn = e.Message;
                    return;
                }

                // The path is the machine-wide common application data folder followed by a fixed
                // subfolder and file name. Every order printed on the machine therefore goes
                // through this one file.
                strData +=
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // The EvraTix\Data folder must already exist; WriteXml does not create
                // directories.
                strData += "\\EvraTix\\Data\\POPrint.xml";
                // WriteSchema stores the column definitions along with the rows. A reader that
                // rebuilds the table from this file gets the merged custom-field columns with
                // their types.
                dtReportOut.WriteXml(strData, XmlWriteMode.WriteSchema);
            }
            else
                sErrorReturn = oDataAccessObject.ErrorReturn;

            oDataAccessObject = null;
        }

        /// <summary>
        /// Gathers custom-field tables for the products, invoices and customers linked to this
        /// purchase order, then merges them into the report rows by matching id columns. It reports
        /// no errors itself; exceptions reach CreatePrintData, which records them.
        /// </summary>
        private void LoadAndJoinCustomFieldsDataToReportOut()
        {
            var settingsService = new SettingsService(false);

            // Each dictionary maps an id to its custom-field table. It acts both as the record of
            // ids already requested during the loop and as the lookup that JoinRows uses
            // afterwards.
            Dictionary<long, DataTable> dictionaryOfProductsCustomFields = new Dictionary<long, DataTable>();
            Dictionary<long, DataTable> dictionaryOfInvoicesCustomFields = new Dictionary<long, DataTable>();
            Dictionary<long, DataTable> dictionaryOfCustomersCustomFields = new Dictionary<long, DataTable>();

            // The groups are fetched for this PO_ID with the Product type. Each group carries the
            // Product_ID, Invoice_ID and Customer_ID used below.
            List<CustomFieldIdentificatorsGroup> customFieldIdentificatorsGroup =
                settingsService.GetCustomFieldIdentificatorsGroups(CustomFieldType.Product, PO_ID);

            // Loading happens entirely before any joining, so the report rows are not touched
            // until every needed table is gathered.
            foreach (var customFields in customFieldIdentificatorsGroup)
            {
                // A product that appears on several lines is loaded only once.
                if (!dictionaryOfProductsCustomFields.ContainsKey(customFields.Product_ID))
                    settingsService.LoadAndStoreCustomFields(dictionaryOfProductsCustomFields, CustomFieldType.Product, customFields.Product_ID);

                // An Invoice_ID of zero is treated as no invoice, and the customer is skipped as
                // well, because customers are only considered inside this branch. Example: the
                // groups (product 5, invoice 0), (product 5, invoice 9, customer 3) and (product
                // 7, invoice 9, customer 3) request products 5 and 7, invoice 9 and customer 3,
                // once each as long as each load stores its id as a key.
                if (customFields.Invoice_ID != 0)
                {
                    // An invoice shared by several groups is requested only while its id is not
                    // yet a key.
                    if (!dictionaryOfInvoicesCustomFields.ContainsKey(customFields.Invoice_ID))
                        settingsService.LoadAndStoreCustomFields(dictionaryOfInvoicesCustomFields, CustomFieldType.Invoice, customFields.Invoice_ID);

                    // A zero Customer_ID is skipped just like a zero Invoice_ID, and a customer
                    // already present as a key is not requested again.
                    if (customFields.Customer_ID != 0 && !dictionaryOfCustomersCustomFields.ContainsKey(customFields.Customer_ID))
                        settingsService.LoadAndStoreCustomFields(dictionaryOfCustomersCustomFields, CustomFieldType.Customer, customFields.Customer_ID);
                }
            }

            // ReportOut is first joined with an empty custom-field table for invoices, then
            // customers, then products. The JoinRows calls below then fill those rows from the
            // three dictionaries.
            DataRowHelper.JoinRow(ReportOut, settingsService.GenerateEmptyCustomFieldsTableInline(CustomFieldType.Invoice));
            DataRowHelper.JoinRow(ReportOut, settingsService.GenerateEmptyCustomFieldsTableInline(CustomFieldType.Customer));
            DataRowHelper.JoinRow(ReportOut, settingsService.GenerateEmptyCustomFieldsTableInline(CustomFieldType.Product));

            //Merging all related custom fields into the single record or creating an empty records
            DataRowHelper.JoinRows(dtReportOut, dictionaryOfProductsCustomFields, "Product_ID");
            // The column names passed to JoinRows are the report columns compared with the
            // dictionary keys. Renaming Product_ID, Invoice_ID or Customer_ID in the print
            // procedure's result needs the matching change in these three calls.
            DataRowHelper.JoinRows(dtReportOut, dictionaryOfInvoicesCustomFields, "Invoice_ID");
            DataRowHelper.JoinRows(dtReportOut, dictionaryOfCustomersCustomFields, "Customer_ID");
        }
    }
}
