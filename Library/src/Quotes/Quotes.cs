/*
 * Holds one quote in memory and moves it to and from the database through stored procedures. It
 * also builds the SQL text for a filtered list of quotes. csQuotes loads itself from Quote_ID in
 * SelectQuotes, is edited through its properties, and is saved with InsertQuotes or UpdateQuotes
 * or removed with DeleteQuote. Each of these calls creates its own csData with the global
 * connection string. Errors reported by csData are copied into ErrorReturn rather than returned,
 * so callers check it after each call. csQuoteSearch collects search settings through write-only
 * properties, turns them into one SELECT in ReturnQuoteSearch, and runs it in SearchQuote.
 */
using System;
using System.Data;
using System.Windows.Forms;

using TaltaTia;
using Library.Tools;
using Library.Tools.Helpers;
using Library.Search;
using Library.Infrastructure.Models;
using Library.Infrastructure.Interface;

namespace Quotes
{
    /// <summary>
    /// One quote record, with a private field and a public property for every column. The same
    /// fields serve as the source for the Insert and Update parameter lists and as the target when
    /// SelectQuotes loads a row.
    /// </summary>
    public class csQuotes : IQuoteItem, ISharedCustomerInfo, IBillAndShipInfo, ICalcTotals, IPrintable, IHasTemplate
    {
        
        //******DataTable for storing data going to controls******
        private DataTable dtDataOut;
        public DataTable Quotes { get { return dtDataOut; } set { dtDataOut = value; } }
        //******String for passing error back to calling forms******
        private string sErrorReturn = "";
        public string ErrorReturn { get { return sErrorReturn; } set { sErrorReturn = value; } }

        //******Private storage variables******
        private long lngQuote_ID;
        /// <summary>
        /// Customer key is held as a double and sent to the procedures as a double parameter,
        /// unlike the other ids, which are long.
        /// </summary>
        private double dblCustomer_ID;
        private long lngInhvoice_ID;
        /// <summary>
        /// Date defaults are taken from DateTime.Today when the object is constructed, so a new
        /// quote carries the creation day until overwritten.
        /// </summary>
        private DateTime dtDate_Created = DateTime.Today;
        private string strQuote_Number = "";
        private DateTime dtDate_Updated = DateTime.Today;
        /// <summary>
        /// New quotes start as "Active". The search filters below test for 'Posted', 'Pending' and
        /// 'Void' instead.
        /// </summary>
        private string strStatus = "Active";
        private string strQuote_Notes = "";
        private decimal decSubTotal;
        private decimal decShipping;
        private decimal decTax;
        private decimal decTax2;
        private decimal decBalanceDue;
        private decimal decTotal;
        private string strPO = "";
        private double dblShip_Option;
        private long lngEmployeeID;
        private string strTerms = "";
        private DateTime dtQuote_Date = DateTime.Today;
        private DateTime dtPay_By = DateTime.Today;
        /// <summary>
        /// Nullable, so a quote that was never emailed keeps no date. It is passed to the
        /// procedures without conversion.
        /// </summary>
        private DateTime? dtEmailed_On;
        private string strShip_Other = "";
        /// <summary>
        /// Nullable for the same reason as Emailed_On and likewise passed through unconverted.
        /// </summary>
        private DateTime? dtPrinted_On;
        private double dblTax_Rate;
        private double dblTax_Rate2;
        /// <summary>
        /// Template name used when a quote has never been given one.
        /// </summary>
        private string strTemplate = "Professional 1";
        private bool blPrint_Due_Date;
        private string strBillTo_Text = "";
        private bool blNo_Batch_Print;
        private string strShipTo_Text = "";
        private bool blRecur_Autopay;
        private string strBill_Name = "";
        /// <summary>
        /// Used by GetDueDate as the quote's due date.
        /// </summary>
        private DateTime dtValid_Until = DateTime.Today;
        private string strCustomer_Name = "";
        private string strCustomer_Number = "";
        private string strCustomer_Email = "";
        private string strCustomer_Phone = "";
        private string strBill_Street1 = "";
        private string strBill_City = "";
        private string strBill_Street2 = "";
        private string strBill_State = "";
        private string strBill_State_Other = "";
        private string strBill_Country = "";
        private string strBill_Zip = "";
        private bool blShip_Address_Same;
        private string strShip_Name = "";
        private string strShip_Street1 = "";
        private string strShip_City = "";
        private string strShip_Street2 = "";
        private string strShip_State = "";
        private string strShip_State_Other = "";
        private string strShip_Country = "";
        private string strShip_Zip = "";
        
        //******Public storage variables for Quotesable sp******
        public long Quote_ID { get { return lngQuote_ID; } set { lngQuote_ID = value; } }
        /// <summary>
        /// Exposed as a double to match the field. The insert and update parameters keep that type.
        /// </summary>
        public double Customer_ID { get { return dblCustomer_ID; } set { dblCustomer_ID = value; } }       

        /// <summary>
        /// Spelled Inhvoice in the field, the property and the procedure parameter alike. Renaming
        /// one without the others would break the parameter match.
        /// </summary>
        public long Inhvoice_ID { get { return lngInhvoice_ID; } set { lngInhvoice_ID = value; } }
        public DateTime Date_Created { get { return dtDate_Created; } set { dtDate_Created = value; } }
        public string Quote_Number { get { return strQuote_Number; } set { strQuote_Number = value; } }
        public DateTime Date_Updated { get { return dtDate_Updated; } set { dtDate_Updated = value; } }
        public string Status { get { return strStatus; } set { strStatus = value; } }        
        public string Quote_Notes { get { return strQuote_Notes; } set { strQuote_Notes = value; } }
        public decimal SubTotal { get { return decSubTotal; } set { decSubTotal = value; } }
        public decimal Shipping { get { return decShipping; } set { decShipping = value; } }
        public decimal Tax { get { return decTax; } set { decTax = value; } }
        public decimal Tax2 { get { return decTax2; } set { decTax2 = value; } }
        public decimal BalanceDue { get { return decBalanceDue; } set { decBalanceDue = value; } }
        public decimal Total { get { return decTotal; } set { decTotal = value; } }
        public string PO { get { return strPO; } set { strPO = value; } }
        public double Ship_Option { get { return dblShip_Option; } set { dblShip_Option = value; } }
        public long EmployeeID { get { return lngEmployeeID; } set { lngEmployeeID = value; } }
        public string Terms { get { return strTerms; } set { strTerms = value; } }
        public DateTime Quote_Date { get { return dtQuote_Date; } set { dtQuote_Date = value; } }
        public DateTime Pay_By { get { return dtPay_By; } set { dtPay_By = value; } }
        public DateTime? Emailed_On { get { return dtEmailed_On; } set { dtEmailed_On = value; } }
        public string Ship_Other { get { return strShip_Other; } set { strShip_Other = value; } }
        public DateTime? Printed_On { get { return dtPrinted_On; } set { dtPrinted_On = value; } }
        public double Tax_Rate { get { return dblTax_Rate; } set { dblTax_Rate = value; } }
                public double Tax_Rate2 { get { return dblTax_Rate2; } set { dblTax_Rate2 = value; } }
        public string Template { get { return strTemplate; } set { strTemplate = value; } }
        public bool Print_Due_Date { get { return blPrint_Due_Date;} set { blPrint_Due_Date = value; } }
        public string BillTo_Text { get { return strBillTo_Text; } set { strBillTo_Text = value; } }
        public bool No_Batch_Print { get { return blNo_Batch_Print; } set { blNo_Batch_Print = value; } }
        public string ShipTo_Text { get { return strShipTo_Text; } set { strShipTo_Text = value; } }
        public bool Recur_Autopay { get { return blRecur_Autopay; } set { blRecur_Autopay = value; } }
        public string Bill_Name { get { return strBill_Name; } set { strBill_Name = value; } }
        public DateTime Valid_Until { get { return dtValid_Until; } set { dtValid_Until = value; } }

        //******SharedCustomers Variables******
        public string Customer_Name { get { return strCustomer_Name; } set { strCustomer_Name = value; } }
        public string Customer_Number { get { return strCustomer_Number; } set { strCustomer_Number = value; } }
        public string Customer_Email { get { return strCustomer_Email; } set { strCustomer_Email = value; } }
        public string Customer_Phone { get { return strCustomer_Phone; } set { strCustomer_Phone = value; } }

        //******SharedBillInfo Variables******
        public string Bill_Street1 { get { return strBill_Street1; } set { strBill_Street1 = value; } }
        public string Bill_City { get { return strBill_City; } set { strBill_City = value; } }
        public string Bill_Street2 { get { return strBill_Street2; } set { strBill_Street2 = value; } }
        public string Bill_State { get { return strBill_State; } set { strBill_State = value; } }
        public string Bill_State_Other { get { return strBill_State_Other; } set { strBill_State_Other = value; } }
        public string Bill_Country { get { return strBill_Country; } set { strBill_Country = value; } }
        public string Bill_Zip { get { return strBill_Zip; } set { strBill_Zip = value; } }
        /// <summary>
        /// Saved as a bit parameter. The Ship_ fields are still sent separately whatever this flag
        /// holds.
        /// </summary>
        public bool Ship_Address_Same { get { return blShip_Address_Same; } set { blShip_Address_Same = value; } }
        public string Ship_Name { get { return strShip_Name; } set { strShip_Name = value; } }
        public string Ship_Street1 { get { return strShip_Street1; } set { strShip_Street1 = value; } }
        public string Ship_City { get { return strShip_City; } set { strShip_City = value; } }
        public string Ship_Street2 { get { return strShip_Street2; } set { strShip_Street2 = value; } }
        public string Ship_State { get { return strShip_State; } set { strShip_State = value; } }
        public string Ship_State_Other { get { return strShip_State_Other; } set { strShip_State_Other = value; } }
        public string Ship_Country { get { return strShip_Country; } set { strShip_Country = value; } }
        public string Ship_Zip { get { return strShip_Zip; } set { strShip_Zip = value; } }
                
        //******Class is used to Select Quotes from database******
        public void SelectQuotes()
        {
            //******Build SQL String******
            string sSql = "sp_Quotes_Select " + this.Quote_ID;
                        
            //******Call Method******
            csData d = new csData();
            // Uses the static connection string on csGlobal. The recurring invoice item list
            // instead reads an instance Conn.
            d.ConnVistaDB = csGlobal.ConnectionString;
            d.SQL = sSql;
            // Fills d.DataOut or sets d.ErrorReturn. The branch below chooses between them by
            // checking for an empty string.
            d.FillDataTableVistaDB();

            //******Check for Error******
            if (d.ErrorReturn != "")
            {
                // On failure the table and all fields keep their previous values.
                this.ErrorReturn = d.ErrorReturn;
            }
            else
            {
                // Kept before mapping so the Quotes property exposes the same table the fields
                // were read from.
                dtDataOut = d.DataOut;

                // Converts the table into a single QuoteItem. When that yields null, for example
                // on an empty result, the copy is skipped and every field keeps its prior value.
                QuoteItem quote = DataRowHelper.DataTableToSingle<QuoteItem>(dtDataOut);
                if (quote != null)
                    MapHelper.CopyQuoteItem(quote, this);
            }
        }

        //******Class is used to Update Quotes******
        public void UpdateQuotes()
        {
            //******Call Method******
            csData d = new csData();
            // Each call opens its own csData, so no command or parameter state carries over
            // between operations.
            d.ConnVistaDB = csGlobal.ConnectionString;
            d.SetCommandUpdate("sp_Quotes_Update");
            // Convert.ToInt32 throws OverflowException if the long id is outside the int range,
            // before any database call is made.
            d.SetParameterInt("@Quote_ID",Convert.ToInt32(lngQuote_ID));
            d.SetParameterDouble("@Customer_ID", Convert.ToDouble(dblCustomer_ID));
            d.SetParameterInt("@Inhvoice_ID", Convert.ToInt32(lngInhvoice_ID));
            d.SetParameterDateTime("@Date_Created", Convert.ToDateTime(dtDate_Created));
            d.SetParameterVarChar("@Quote_Number", strQuote_Number);
            d.SetParameterDateTime("@Date_Updated", Convert.ToDateTime(dtDate_Updated));
            // Customer and address values are sent as plain strings. Their empty-string defaults
            // mean a quote built from scratch saves blanks rather than nulls.
            d.SetParameterVarChar("@Customer_Number", strCustomer_Number);
            d.SetParameterVarChar("@Status", strStatus);
            d.SetParameterVarChar("@Customer_Email", strCustomer_Email);
            d.SetParameterVarChar("@Customer_Name", strCustomer_Name);
            d.SetParameterVarChar("@Customer_Phone", strCustomer_Phone);
            d.SetParameterVarChar("@Bill_Street1", strBill_Street1);
            d.SetParameterVarChar("@Bill_City", strBill_City);
            d.SetParameterVarChar("@Bill_Street2", strBill_Street2);
            d.SetParameterVarChar("@Bill_State", strBill_State);
            d.SetParameterVarChar("@Bill_State_Other", strBill_State_Other);
            d.SetParameterVarChar("@Bill_Country", strBill_Country);
            d.SetParameterVarChar("@Bill_Zip", strBill_Zip);
            d.SetParameterVarChar("@Ship_Name", strShip_Name);
            d.SetParameterVarChar("@Ship_Street1", strShip_Street1);
            d.SetParameterVarChar("@Ship_City", strShip_City);
            d.SetParameterVarChar("@Ship_Street2", strShip_Street2);
            d.SetParameterVarChar("@Ship_State", strShip_State);
            d.SetParameterVarChar("@Ship_State_Other", strShip_State_Other);
            d.SetParameterVarChar("@Ship_Country", strShip_Country);
            d.SetParameterVarChar("@Ship_Zip", strShip_Zip);
            d.SetParameterVarChar("@Quote_Notes", strQuote_Notes);
            // Totals are stored exactly as held in the fields. Nothing here recalculates SubTotal,
            // Tax or Total before saving.
            d.SetParameterDecimal("@SubTotal", Convert.ToDecimal(decSubTotal));
            d.SetParameterDecimal("@Shipping", Convert.ToDecimal(decShipping));
            d.SetParameterDecimal("@Tax", Convert.ToDecimal(decTax));
            d.SetParameterDecimal("@Tax2", Convert.ToDecimal(decTax2));
            d.SetParameterDecimal("@BalanceDue", Convert.ToDecimal(decBalanceDue));
            d.SetParameterDecimal("@Total", Convert.ToDecimal(decTotal));
            d.SetParameterVarChar("@PO", strPO);
            d.SetParameterDouble("@Ship_Option", Convert.ToDouble(dblShip_Option));
            // Same int narrowing as Quote_ID. An employee id above int range throws here.
            d.SetParameterInt("@EmployeeID", Convert.ToInt32(lngEmployeeID));
            d.SetParameterVarChar("@Terms", strTerms);
            d.SetParameterDateTime("@Quote_Date", Convert.ToDateTime(dtQuote_Date));
            d.SetParameterDateTime("@Pay_By", Convert.ToDateTime(dtPay_By));
            // The nullable date goes in as is, so a null Emailed_On reaches SetParameterDateTime
            // unchanged. All other dates pass through Convert.ToDateTime first.
            d.SetParameterDateTime("@Emailed_On", dtEmailed_On);
            d.SetParameterVarChar("@Ship_Other", strShip_Other);
            d.SetParameterDateTime("@Printed_On", dtPrinted_On);
            // Booleans use SetParameterBit. Convert.ToBoolean leaves the value unchanged because
            // the fields are already bool.
            d.SetParameterBit("@Ship_Address_Same", Convert.ToBoolean(blShip_Address_Same));
            d.SetParameterDouble("@Tax_Rate", Convert.ToDouble(dblTax_Rate));
            d.SetParameterDouble("@Tax_Rate2", Convert.ToDouble(dblTax_Rate2));
            d.SetParameterVarChar("@Template", strTemplate);
            d.SetParameterBit("@Print_Due_Date", Convert.ToBoolean(blPrint_Due_Date));
            d.SetParameterVarChar("@BillTo_Text", strBillTo_Text);
            d.SetParameterBit("@No_Batch_Print", Convert.ToBoolean(blNo_Batch_Print));
            d.SetParameterVarChar("@ShipTo_Text", strShipTo_Text);
            d.SetParameterVarChar("@Bill_Name", strBill_Name);
            d.SetParameterBit("@Recur_Autopay", Convert.ToBoolean(blRecur_Autopay));
            d.SetParameterDateTime("@Valid_Until", Convert.ToDateTime(dtValid_Until));
            // Runs the update. Success leaves ErrorReturn untouched, so callers comparing it to ""
            // must clear it themselves between calls.
            d.ExecuteUpdateSQL();

            //******Check for Error******
            if (d.ErrorReturn != "")
            {
                this.ErrorReturn = d.ErrorReturn;
            }
        }

        //******Class is used to Insert Quotes******
        public void InsertQuotes()
        {
            //******Call Method******
            csData d = new csData();
            d.ConnVistaDB = csGlobal.ConnectionString;
            d.SetCommandInsert("sp_Quotes_Insert");
            d.SetParameterDouble("@Customer_ID", Convert.ToDouble(dblCustomer_ID));
            // Order and names mirror UpdateQuotes. A column added to one procedure needs the
            // matching line in both methods.
            d.SetParameterInt("@Inhvoice_ID", Convert.ToInt32(lngInhvoice_ID));
            d.SetParameterDateTime("@Date_Created", Convert.ToDateTime(dtDate_Created));
            d.SetParameterVarChar("@Quote_Number", strQuote_Number);
            d.SetParameterDateTime("@Date_Updated", Convert.ToDateTime(dtDate_Updated));
            d.SetParameterVarChar("@Customer_Number", strCustomer_Number);
            d.SetParameterVarChar("@Status", strStatus);
            d.SetParameterVarChar("@Customer_Email", strCustomer_Email);
            d.SetParameterVarChar("@Customer_Name", strCustomer_Name);
            d.SetParameterVarChar("@Customer_Phone", strCustomer_Phone);
            d.SetParameterVarChar("@Bill_Street1", strBill_Street1);
            d.SetParameterVarChar("@Bill_City", strBill_City);
            d.SetParameterVarChar("@Bill_Street2", strBill_Street2);
            d.SetParameterVarChar("@Bill_State", strBill_State);
            d.SetParameterVarChar("@Bill_State_Other", strBill_State_Other);
            d.SetParameterVarChar("@Bill_Country", strBill_Country);
            d.SetParameterVarChar("@Bill_Zip", strBill_Zip);
            d.SetParameterVarChar("@Ship_Name", strShip_Name);
            d.SetParameterVarChar("@Ship_Street1", strShip_Street1);
            d.SetParameterVarChar("@Ship_City", strShip_City);
            d.SetParameterVarChar("@Ship_Street2", strShip_Street2);
            d.SetParameterVarChar("@Ship_State", strShip_State);
            d.SetParameterVarChar("@Ship_State_Other", strShip_State_Other);
            d.SetParameterVarChar("@Ship_Country", strShip_Country);
            d.SetParameterVarChar("@Ship_Zip", strShip_Zip);
            d.SetParameterVarChar("@Quote_Notes", strQuote_Notes);
            d.SetParameterDecimal("@SubTotal", Convert.ToDecimal(decSubTotal));
            d.SetParameterDecimal("@Shipping", Convert.ToDecimal(decShipping));
            d.SetParameterDecimal("@Tax", Convert.ToDecimal(decTax));
            d.SetParameterDecimal("@Tax2", Convert.ToDecimal(decTax2));
            d.SetParameterDecimal("@BalanceDue", Convert.ToDecimal(decBalanceDue));
            d.SetParameterDecimal("@Total", Convert.ToDecimal(decTotal));
            d.SetParameterVarChar("@PO", strPO);
            d.SetParameterDouble("@Ship_Option", Convert.ToDouble(dblShip_Option));
            d.SetParameterInt("@EmployeeID", Convert.ToInt32(lngEmployeeID));
            d.SetParameterVarChar("@Terms", strTerms);
            d.SetParameterDateTime("@Quote_Date", Convert.ToDateTime(dtQuote_Date));
            d.SetParameterDateTime("@Pay_By", Convert.ToDateTime(dtPay_By));
            d.SetParameterDateTime("@Emailed_On", dtEmailed_On);
            d.SetParameterVarChar("@Ship_Other", strShip_Other);
            d.SetParameterDateTime("@Printed_On", dtPrinted_On);
            d.SetParameterBit("@Ship_Address_Same", Convert.ToBoolean(blShip_Address_Same));
            d.SetParameterDouble("@Tax_Rate", Convert.ToDouble(dblTax_Rate));
            d.SetParameterDouble("@Tax_Rate2", Convert.ToDouble(dblTax_Rate2));
            d.SetParameterVarChar("@Template", strTemplate);
            d.SetParameterBit("@Print_Due_Date", Convert.ToBoolean(blPrint_Due_Date));
            d.SetParameterVarChar("@BillTo_Text", strBillTo_Text);
            d.SetParameterBit("@No_Batch_Print", Convert.ToBoolean(blNo_Batch_Print));
            d.SetParameterVarChar("@ShipTo_Text", strShipTo_Text);
            d.SetParameterVarChar("@Bill_Name", strBill_Name);
            d.SetParameterBit("@Recur_Autopay", Convert.ToBoolean(blRecur_Autopay));
            d.SetParameterDateTime("@Valid_Until", Convert.ToDateTime(dtValid_Until));
            // Executes the insert and makes the new row's id available as d.InsertID.
            d.ExecuteInsertSQL();
            // Quote_ID is assigned from InsertID before the error check, so it is overwritten even
            // when ErrorReturn ends up set.
            this.Quote_ID = d.InsertID;
            
            //******Check for Error******
            if (d.ErrorReturn != "")
            {
                this.ErrorReturn = d.ErrorReturn;
            }
        }

        /// <summary>
        /// Removes the quote with the current Quote_ID. It uses the update command path because
        /// sp_Quote_Delete returns no rows.
        /// </summary>
        public void DeleteQuote()
        {
            csData d = new csData();
            d.ConnVistaDB = csGlobal.ConnectionString;
            d.SetCommandUpdate("sp_Quote_Delete");
            // The id is narrowed to int here as in UpdateQuotes.
            d.SetParameterInt("@Quote_ID", Convert.ToInt32(lngQuote_ID));
            d.ExecuteUpdateSQL();

            if (d.ErrorReturn != "")
            {
                this.ErrorReturn = d.ErrorReturn;
            }
        }

        /// <summary>
        /// Supplies the quote number to shared code that treats quotes and invoices alike through
        /// the implemented interfaces.
        /// </summary>
        public string GetNumber()
        {
            return Quote_Number;
        }

        /// <summary>
        /// Valid_Until formatted with the current culture's short date pattern. A quote has no
        /// separate due date, so its expiry date fills that role.
        /// </summary>
        public string GetDueDate()
        {
            return Valid_Until.ToShortDateString();
        }

        /// <summary>
        /// Interface entry point that saves with UpdateQuotes. It never inserts, so a quote must
        /// already have a Quote_ID.
        /// </summary>
        public void Update()
        {
            UpdateQuotes();
        }
    }
    /// <summary>
    /// Builds and runs the quote list query. Its filter, row count and status settings are set
    /// beforehand through write-only properties.
    /// </summary>
    public class csQuoteSearch : SearchDataBase
    {
        
        //******Storage Variables******
        private DataTable dtQuoteSearch;

        //******Status Boolean to change formatting of Summary******
        private bool bIsDrariVan;
        /// <summary>
        /// Each status flag adds one allowed Status value. The flags combine with OR inside a
        /// single bracketed group.
        /// </summary>
        private bool bPaid;
        private bool bPending;
        private bool bVoided;
        public bool IsDrariVan { set { bIsDrariVan = value; } }
        public bool Paid { set { bPaid = value; } }
        public bool Pending { set { bPending = value; } }
        public bool Voided { set { bVoided = value; } }

        //******Search VAriables******
        private string sRecords = "25";
        /// <summary>
        /// Column name inserted as is after WHERE.
        /// </summary>
        private string sSearchBy = "Customer_Name";
        /// <summary>
        /// Template in which &lt;value&gt; is replaced by the search text. The default makes a
        /// contains match on the column in sSearchBy.
        /// </summary>
        private string sSearchOperator = " Like '%<value>%'";
        private string sSearchText = "";
        public string Records { set { sRecords = value; } }
        public string SearchBy { set { sSearchBy = value; } }
        public string SearchOperator { set { sSearchOperator = value; } }
        public string SearchText { set { sSearchText = value; } }

        //******Properties to return data to calling code
        public DataTable QuoteResults { get { return dtQuoteSearch; } }       

        //******Method to return proper SQL******
        string ReturnQuoteSearch
        {
            // Builds the full statement from the current settings each time it is read.
            get
            {                
                // "All" cannot follow TOP, so it is replaced by a large row count.
                if (sRecords == "All")
                {
                    // Goes through the Records setter, so sRecords itself keeps the number after
                    // this read.
                    Records = "1000000000";
                }

                string sSQL = "";               
                
                // TOP is followed directly by the count. With the default "25" the query starts
                // "Select Top 25 Quote_ID".
                sSQL += ("Select Top " + sRecords);                
                sSQL += ("    Quote_ID ");                
                sSQL += ("    , Customer_ID ");                
                // Adds a constant false column named Selected to every row.
                sSQL += ("    , False as [Selected] ");                
                sSQL += ("    , Quote_Date as [Quote Date] ");                
                sSQL += ("    , Quote_Number as [Quote #] ");                
                sSQL += ("    , Status ");                
                sSQL += ("    , Customer_Number as [Customer #] ");                
                sSQL += ("    , Customer_Name as [Customer Name] ");                
                sSQL += ("    , Total ");                
                // Pay_By is labelled as the expiry date in the results, while csQuotes.GetDueDate
                // uses Valid_Until.
                sSQL += ("    , Pay_By as [Date Expires] ");                
                sSQL += ("    , Emailed_On as [Emailed On] ");                
                sSQL += ("    , Printed_On as [Printed On] ");
                sSQL += ("From tblQuotes ");
                // Single quotes in the search text are doubled before substitution. For example,
                // O'Neil with the default operator gives "Customer_Name Like '%O''Neil%'". A null
                // search text is treated as empty.
                sSQL += ("WHERE " + sSearchBy.ToString() + sSearchOperator.Replace("<value>", (sSearchText ?? "").Replace("'", "''")));
                // Each status flag adds one value to the status filter. The first flag set opens
                // "And (Status = 'X'", and later ones append " Or Status = 'Y'".
                if (bPaid) { sSQL += (" And (Status = 'Posted'"); }
                // Checks whether the status group was already opened by an earlier flag, so it
                // appends with Or instead of opening a second group.
                if (bPending) { if (sSQL.Contains("And (Status =")) { sSQL += (" Or Status = 'Pending'"); } else { sSQL += (" And (Status = 'Pending'"); } } 
                if (bVoided) { if (sSQL.Contains("And (Status =")) { sSQL += (" Or Status = 'Void'"); }else { sSQL += (" And (Status = 'Void'"); } }
                // Closes the group only if one was opened. Paid plus Voided gives " And (Status =
                // 'Posted' Or Status = 'Void')", and no flags means no status filter at all.
                if (sSQL.Contains("And (Status =")) { sSQL += ")"; }
                // Newest quote numbers first. The ordering is on the text of Quote_Number.
                sSQL += (" ORDER BY Quote_Number Desc");
                // Only bracketed aliases change: [Quote Date] and [Quote #] become [Estimate Date]
                // and [Estimate #]. Quote_ID and Quote_Number have no bracket and stay as they
                // are.
                if (bIsDrariVan) { sSQL = sSQL.Replace("[Quote", "[Estimate"); }

                return sSQL;
            }
        }

        //******Method to return the search results as DataTable or ErrorReturn to property******
        public void SearchQuote()
        {
            // ExecuteSql comes from SearchDataBase and returns the table or an error text in a
            // DataResult.
            DataResult dr = ExecuteSql(ReturnQuoteSearch);
            if (dr.ErrorReturn == "")
            {
                // On success the previous error text is left in place and only the table is
                // replaced.
                dtQuoteSearch = dr.DataOut;
            }
            else
            {
                // On failure QuoteResults keeps the table from the last successful search.
                this.sErrorReturn = dr.ErrorReturn;
            }
        }
    }
}
