/*
 * Holds one recurring invoice line item as a set of properties and moves it to and from a VistaDB
 * database through stored procedures. Each of the four database methods creates its own
 * Library.Tools.csGlobal to get the connection string and its own TaltaTia.csData to run the call,
 * so no connection object is kept between calls. Select reads the row keyed by Item_ID into the
 * properties and into RecInvoiceItem; Insert and Update send all seventeen properties as
 * parameters; Delete sends only Item_ID. Errors reported by the data object are copied into
 * ErrorReturn rather than returned, so callers check that property after each call.
 */
using Infragistics.Win.UltraWinGrid;
using Microsoft.VisualBasic;
using System;
using System.Data;


namespace RecurringInvoiceItems
{
    public class csRecurringInvoiceItems
    {
        /// <summary>
        /// Table from the last Select whose data call reported no error; it stays null until then,
        /// and a failed Select leaves the previous table in place.
        /// </summary>
        private DataTable dtRecInvoiceItem;

        /// <summary>
        /// Starts empty and is only ever set, never cleared, by the methods here, so one failure's
        /// message is still there after later successful calls unless the caller resets it.
        /// </summary>
        private string sErrorReturn = "";

        public DataTable RecInvoiceItem
        {
            get { return dtRecInvoiceItem; }
            set { dtRecInvoiceItem = value; }
        }

        public string ErrorReturn
        {
            get { return sErrorReturn; }
            set { sErrorReturn = value; }
        }

        /// <summary>
        /// Key of the item: Select, Update and Delete read it as input, while Insert overwrites it
        /// with the id reported after the insert.
        /// </summary>
        private long lngItem_ID;

        public long Item_ID
        {
            get { return lngItem_ID; }
            set { lngItem_ID = value; }
        }

        private long lngRec_Invoice_ID;

        public long Rec_Invoice_ID
        {
            get { return lngRec_Invoice_ID; }
            set { lngRec_Invoice_ID = value; }
        }

        private long lngProduct_ID;

        public long Product_ID
        {
            get { return lngProduct_ID; }
            set { lngProduct_ID = value; }
        }


        private string strProduct_Number = "";

        public string Product_Number
        {
            get { return strProduct_Number; }
            set { strProduct_Number = value; }
        }

        private string strProduct_Name = "";

        public string Product_Name
        {
            get { return strProduct_Name; }
            set { strProduct_Name = value; }
        }

        private string strSKU = "";

        public string SKU
        {
            get { return strSKU; }
            set { strSKU = value; }
        }

        private string strDescription = "";

        public string Description
        {
            get { return strDescription; }
            set { strDescription = value; }
        }

        private decimal decQuantity;

        public decimal Quantity
        {
            get { return decQuantity; }
            set { decQuantity = value; }
        }

        private decimal decPrice;

        public decimal Price
        {
            get { return decPrice; }
            set { decPrice = value; }
        }

        private decimal decCost;

        public decimal Cost
        {
            get { return decCost; }
            set { decCost = value; }
        }

        private bool blTaxable;

        public bool Taxable
        {
            get { return blTaxable; }
            set { blTaxable = value; }
        }

        private bool blTaxable2;

        public bool Taxable2
        {
            get { return blTaxable2; }
            set { blTaxable2 = value; }
        }

        private long lngItem_Order;

        public long Item_Order
        {
            get { return lngItem_Order; }
            set { lngItem_Order = value; }
        }

        private bool blMemo_Item;

        public bool Memo_Item
        {
            get { return blMemo_Item; }
            set { blMemo_Item = value; }
        }

        private string strBin_Location = "";

        public string Bin_Location
        {
            get { return strBin_Location; }
            set { strBin_Location = value; }
        }

        private long lngEmployeeID;

        public long EmployeeID
        {
            get { return lngEmployeeID; }
            set { lngEmployeeID = value; }
        }

        private string strDefault_Pricing = "";

        public string Default_Pricing
        {
            get { return strDefault_Pricing; }
            set { strDefault_Pricing = value; }
        }

        /// <summary>
        /// Loads one item by the current Item_ID, copying the first returned row into the
        /// properties and keeping the whole result in RecInvoiceItem.
        /// </summary>
        public void SelectRecurringInvoiceItems()
        {
            string strSQL;
            DataRow objDataRow = null;

            // A new global object is created per call only to read its connection string; the same
            // pattern repeats in every method below.
            Library.Tools.csGlobal objGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData objData = new TaltaTia.csData();
            objData.ConnVistaDB = objGlobal.Conn.ToString();
            // Item_ID is a long, so the concatenation yields only digits, for example Item_ID 42
            // gives "sp_RecurringInvoiceItems_Select 42".
            strSQL = "sp_RecurringInvoiceItems_Select " + Item_ID;
            objData.SQL = strSQL;
            objData.FillDataTableVistaDB();
            // An empty ErrorReturn from the data object is the only success signal checked here.
            if (objData.ErrorReturn == "")
            {
                dtRecInvoiceItem = objData.DataOut;
                // With zero rows the table is still stored but every property keeps its earlier
                // value, so a missing item is not reported as an error.
                if (dtRecInvoiceItem.Rows.Count > 0)
                {
                    // Only the first row is read; any further rows stay reachable only through
                    // RecInvoiceItem.
                    objDataRow = dtRecInvoiceItem.Rows[0];
                    // Each column is tested through its text, and a database null converts to an
                    // empty string, so null columns are skipped and the property keeps whatever
                    // value it held before the call.
                    if (objDataRow["Item_ID"].ToString() != "") Item_ID = Convert.ToInt64(objDataRow["Item_ID"].ToString());
                    if (objDataRow["Rec_Invoice_ID"].ToString() != "") Rec_Invoice_ID = Convert.ToInt64(objDataRow["Rec_Invoice_ID"].ToString());
                    if (objDataRow["Product_ID"].ToString() != "") Product_ID = Convert.ToInt64(objDataRow["Product_ID"].ToString());
                    if (objDataRow["Product_Number"].ToString() != "") Product_Number = objDataRow["Product_Number"].ToString();
                    if (objDataRow["Product_Name"].ToString() != "") Product_Name = objDataRow["Product_Name"].ToString();
                    if (objDataRow["SKU"].ToString() != "") SKU = objDataRow["SKU"].ToString();
                    if (objDataRow["Description"].ToString() != "") Description = objDataRow["Description"].ToString();
                    if (objDataRow["Quantity"].ToString() != "") Quantity = Convert.ToDecimal(objDataRow["Quantity"].ToString());
                    if (objDataRow["Price"].ToString() != "") Price = Convert.ToDecimal(objDataRow["Price"].ToString());
                    if (objDataRow["Cost"].ToString() != "") Cost = Convert.ToDecimal(objDataRow["Cost"].ToString());
                    // Convert.ToBoolean on a string accepts only "True" or "False" in any letter
                    // case, so any other text in these flag columns throws a FormatException.
                    if (objDataRow["Taxable"].ToString() != "") Taxable = Convert.ToBoolean(objDataRow["Taxable"].ToString());
                    if (objDataRow["Taxable2"].ToString() != "") Taxable2 = Convert.ToBoolean(objDataRow["Taxable2"].ToString());
                    if (objDataRow["Item_Order"].ToString() != "") Item_Order = Convert.ToInt64(objDataRow["Item_Order"].ToString());
                    if (objDataRow["Memo_Item"].ToString() != "") Memo_Item = Convert.ToBoolean(objDataRow["Memo_Item"].ToString());
                    if (objDataRow["Bin_Location"].ToString() != "") Bin_Location = objDataRow["Bin_Location"].ToString();
                    if (objDataRow["EmployeeID"].ToString() != "") EmployeeID = Convert.ToInt64(objDataRow["EmployeeID"].ToString());
                    if (objDataRow["Default_Pricing"].ToString() != "") Default_Pricing = objDataRow["Default_Pricing"].ToString();

                }
            }
            else
            {
                // On failure the properties and the stored table are left untouched and only the
                // message is kept.
                ErrorReturn = objData.ErrorReturn;
            }
            objData = null;
        }
        /// <summary>
        /// Writes every property back to the item whose key is Item_ID; nothing is reloaded
        /// afterwards, so the properties are assumed to match the stored row.
        /// </summary>
        public void UpdateRecurringInvoiceItems()
        {
            Library.Tools.csGlobal objGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData objData = new TaltaTia.csData();
            objData.ConnVistaDB = objGlobal.Conn.ToString();
            objData.SetCommandUpdate("sp_RecurringInvoiceItems_Update");
            // The long fields are narrowed with Convert.ToInt32, which throws an OverflowException
            // for values outside the Int32 range, for example 3000000000, before any database call
            // runs.
            objData.SetParameterInt("@Item_ID", Convert.ToInt32(lngItem_ID));
            objData.SetParameterInt("@Rec_Invoice_ID", Convert.ToInt32(lngRec_Invoice_ID));
            objData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
            objData.SetParameterVarChar("@Product_Number", strProduct_Number);
            objData.SetParameterVarChar("@Product_Name", strProduct_Name);
            objData.SetParameterVarChar("@SKU", strSKU);
            objData.SetParameterVarChar("@Description", strDescription);
            objData.SetParameterDecimal("@Quantity", Convert.ToDecimal(decQuantity));
            objData.SetParameterDecimal("@Price", Convert.ToDecimal(decPrice));
            objData.SetParameterDecimal("@Cost", Convert.ToDecimal(decCost));
            // The fields are already bool and decimal, so these conversions pass the values
            // through unchanged.
            objData.SetParameterBit("@Taxable", Convert.ToBoolean(blTaxable));
            objData.SetParameterBit("@Taxable2", Convert.ToBoolean(blTaxable2));
            objData.SetParameterInt("@Item_Order", Convert.ToInt32(lngItem_Order));
            objData.SetParameterBit("@Memo_Item", Convert.ToBoolean(blMemo_Item));
            objData.SetParameterVarChar("@Bin_Location", strBin_Location);
            objData.SetParameterInt("@EmployeeID", Convert.ToInt32(lngEmployeeID));
            objData.SetParameterVarChar("@Default_Pricing", strDefault_Pricing);
            objData.ExecuteUpdateSQL();
            if (objData.ErrorReturn != "") ErrorReturn = objData.ErrorReturn;
            objData = null;
        }
        /// <summary>
        /// Creates a new item from the current properties and afterwards sets Item_ID from the data
        /// object, so a later Update or Delete on this instance targets the new row.
        /// </summary>
        public void InsertRecurringInvoiceItems()
        {
            Library.Tools.csGlobal objGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData objData = new TaltaTia.csData();
            objData.ConnVistaDB = objGlobal.Conn.ToString();
            objData.SetCommandInsert("sp_RecurringInvoiceItems_Insert");
            // Item_ID is passed even for a new item, and its value goes through the same Int32
            // narrowing as the other long fields.
            objData.SetParameterInt("@Item_ID", Convert.ToInt32(lngItem_ID));
            objData.SetParameterInt("@Rec_Invoice_ID", Convert.ToInt32(lngRec_Invoice_ID));
            objData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
            objData.SetParameterVarChar("@Product_Number", strProduct_Number);
            objData.SetParameterVarChar("@Product_Name", strProduct_Name);
            objData.SetParameterVarChar("@SKU", strSKU);
            objData.SetParameterVarChar("@Description", strDescription);
            objData.SetParameterDecimal("@Quantity", Convert.ToDecimal(decQuantity));
            objData.SetParameterDecimal("@Price", Convert.ToDecimal(decPrice));
            objData.SetParameterDecimal("@Cost", Convert.ToDecimal(decCost));
            objData.SetParameterBit("@Taxable", Convert.ToBoolean(blTaxable));
            objData.SetParameterBit("@Taxable2", Convert.ToBoolean(blTaxable2));
            objData.SetParameterInt("@Item_Order", Convert.ToInt32(lngItem_Order));
            objData.SetParameterBit("@Memo_Item", Convert.ToBoolean(blMemo_Item));
            objData.SetParameterVarChar("@Bin_Location", strBin_Location);
            objData.SetParameterInt("@EmployeeID", Convert.ToInt32(lngEmployeeID));
            objData.SetParameterVarChar("@Default_Pricing", strDefault_Pricing);
            objData.ExecuteInsertSQL();
            // This assignment runs before the error check, so Item_ID takes whatever InsertID
            // holds even when the insert reported an error.
            lngItem_ID = objData.InsertID;
            if (objData.ErrorReturn != "") ErrorReturn = objData.ErrorReturn;
            objData = null;
        }
        /// <summary>
        /// Removes the item whose key is Item_ID; the properties and RecInvoiceItem are left as
        /// they were, so the instance still describes the deleted row.
        /// </summary>
        public void DeleteRecurringInvoiceItems()
        {
            Library.Tools.csGlobal objGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData objData = new TaltaTia.csData();
            objData.ConnVistaDB = objGlobal.Conn.ToString();
            // The delete procedure is issued through the update command setup and runs through
            // ExecuteUpdateSQL, with Item_ID as its only parameter.
            objData.SetCommandUpdate("sp_RecurringInvoiceItems_Delete");
            objData.SetParameterInt("@Item_ID", Convert.ToInt32(lngItem_ID));
            objData.ExecuteUpdateSQL();
            if (objData.ErrorReturn != "") ErrorReturn = objData.ErrorReturn;
            objData = null;
        }
    }
}
