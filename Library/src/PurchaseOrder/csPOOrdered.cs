/*
 * Maps one purchase-order line item between its properties and the tblPOItemsOrdered data. Each
 * method builds its own csData command against the connection string taken from csGlobal.
 * SelectPOItemsOrdered loads one row into the properties, and the two list selects leave their
 * rows in DataOut. InsertPOItemsOrdered and UpdatePOItemsOrdered send every property through
 * stored procedures, and DeletePOItemOrdered removes the items of one PO that are missing from the
 * comma list in POItemsOrdered. Failures are not thrown: the data layer's error text is copied
 * into the inherited sErrorReturn, and nothing in this class clears it, so one instance reused
 * across calls keeps showing the last failure until the caller resets it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Library.Tools;
using TaltaTia;

namespace PurchaseOrder
{
    /// <summary>
    /// The base SearchDataBase supplies ExecuteSql and the sErrorReturn field that every method
    /// below writes on failure.
    /// </summary>
    public class csPOOrdered : Library.Search.SearchDataBase, Library.Infrastructure.Interface.IPOItemOrdered
    {
        /// <summary>
        /// Holds the table from the last successful select; a failed select leaves the previous
        /// table in place.
        /// </summary>
        private DataTable dtDataOut;
        private int iPO_Order_Item_ID;
        private int iPO_ID;
        private int iProduct_ID;
        private string strProduct_Number = "";
        private string strProduct_Name = "";
        private string strVendor_Code = "";
        private decimal decQuantity;
        private decimal decDiscount;
        private decimal decUnit_Price;
        private decimal decSubTotal;
        private bool blDiscPercent;
        /// <summary>
        /// Comma-separated IDs of the items to keep, read only by DeletePOItemOrdered; each piece
        /// must parse as an integer after trimming, as in "12, 15,20".
        /// </summary>
        private string strPOItemsOrdered = "";

        public DataTable DataOut
        {
            get { return this.dtDataOut; }
            set { this.dtDataOut = value; }
        }
        public int PO_Order_Item_ID
        {
            get { return this.iPO_Order_Item_ID; }
            set { this.iPO_Order_Item_ID = value; }
        }
        public int PO_ID
        {
            get { return this.iPO_ID; }
            set { this.iPO_ID = value; }
        }
        public int Product_ID
        {
            get { return this.iProduct_ID; }
            set { this.iProduct_ID = value; }
        }
        public string Product_Number
        {
            get { return this.strProduct_Number; }
            set { this.strProduct_Number = value; }
        }
        public string Product_Name
        {
            get { return this.strProduct_Name; }
            set { this.strProduct_Name = value; }
        }
        public string Vendor_Code
        {
            get { return this.strVendor_Code; }
            set { this.strVendor_Code = value; }
        }
        public decimal Quantity
        {
            get { return this.decQuantity; }
            set { this.decQuantity = value; }
        }
        public decimal Discount
        {
            get { return this.decDiscount; }
            set { this.decDiscount = value; }
        }
        public decimal Unit_Price
        {
            get { return this.decUnit_Price; }
            set { this.decUnit_Price = value; }
        }
        public decimal SubTotal
        {
            get { return this.decSubTotal; }
            set { this.decSubTotal = value; }
        }
        public bool DiscPercent
        {
            get { return this.blDiscPercent; }
            set { this.blDiscPercent = value; }
        }
        public string POItemsOrdered
        {
            get { return this.strPOItemsOrdered; }
            set { this.strPOItemsOrdered = value; }
        }

        //###########################################################
        //Methods - Select
        //###########################################################
        public void SelectPOItemsOrdered()
        {
            // The ID is appended as argument text, so PO_Order_Item_ID 42 gives the command
            // "sp_POItemsOrdered_Select 42".
            string sql = "sp_POItemsOrdered_Select " + this.PO_Order_Item_ID;
            csGlobal global = new csGlobal();
            csData data = new csData();
            DataRow dr = null;

            data.ConnVistaDB = global.Conn.ToString();
            data.SQL = sql;
            data.FillDataTableVistaDB();
            if (data.ErrorReturn == "")
            {
                dtDataOut = data.DataOut;
                // With no matching row the properties keep their current values, so a caller can
                // tell a miss only from DataOut.Rows.Count being zero.
                if (dtDataOut.Rows.Count != 0)
                {
                    dr = dtDataOut.Rows[0];
                    // Only the first row is read. A null column becomes "" through ToString, so
                    // null and empty columns leave the matching property at its previous value
                    // rather than resetting it.
                    if (dr["PO_Order_Item_ID"].ToString() != "") { PO_Order_Item_ID = Convert.ToInt32(dr["PO_Order_Item_ID"].ToString()); }
                    if (dr["PO_ID"].ToString() != "") { PO_ID = Convert.ToInt32(dr["PO_ID"].ToString()); }
                    if (dr["Product_ID"].ToString() != "") { Product_ID = Convert.ToInt32(dr["Product_ID"].ToString()); }
                    if (dr["Product_Number"].ToString() != "") { Product_Number = dr["Product_Number"].ToString(); }
                    if (dr["Product_Name"].ToString() != "") { Product_Name = dr["Product_Name"].ToString(); }
                    if (dr["Vendor_Code"].ToString() != "") { Vendor_Code = dr["Vendor_Code"].ToString(); }
                    if (dr["Quantity"].ToString() != "") { Quantity = Convert.ToDecimal(dr["Quantity"].ToString()); }
                    if (dr["Discount"].ToString() != "") { Discount = Convert.ToDecimal(dr["Discount"].ToString()); }
                    if (dr["Unit_Price"].ToString() != "") { Unit_Price = Convert.ToDecimal(dr["Unit_Price"].ToString()); }
                    if (dr["SubTotal"].ToString() != "") { SubTotal = Convert.ToDecimal(dr["SubTotal"].ToString()); }
                    // Convert.ToBoolean on text accepts "True" or "False" in any case; text such
                    // as "1" throws FormatException.
                    if (dr["DiscPercent"].ToString() != "") { DiscPercent = Convert.ToBoolean(dr["DiscPercent"].ToString()); }
                }
            }
            else
            {
                // On failure DataOut and the properties stay as they were.
                this.sErrorReturn = data.ErrorReturn;
            }

            data = null;
        }
        public void SelectPOItemsOrderedAll()
        {
            // Returns every row without a filter into DataOut; no property is filled from it.
            string sql = "sp_POItemsOrdered_Select_All";

            csGlobal global = new csGlobal();
            csData data = new csData();

            data.ConnVistaDB = global.Conn.ToString();
            data.SQL = sql;
            data.FillDataTableVistaDB();
            if (data.ErrorReturn == "")
            {
                this.dtDataOut = data.DataOut;
            }
            else
            {
                this.sErrorReturn = data.ErrorReturn;
            }

            data = null;
        }
        public Library.Infrastructure.Models.DataResult SelectPOItemsOrderedAllPO()
        {
            string sql = "sp_POItemsOrdered_Select_All_PO " + this.PO_ID;
            // Goes through the base ExecuteSql instead of csData and returns its DataResult, so
            // callers read any error from response.ErrorReturn; sErrorReturn is not set here, and
            // DataOut changes only on success.
            Library.Infrastructure.Models.DataResult response = this.ExecuteSql(sql);
            if (response.ErrorReturn == "")
            {
                this.dtDataOut = response.DataOut;
            }
            return response;
        }

        //###########################################################
        //Methods - Update
        //###########################################################
        public void UpdatePOItemsOrdered()
        {
            csGlobal global = new csGlobal();
            csData data = new csData();

            data.ConnVistaDB = global.Conn.ToString();
            // Every property is sent, so one never loaded or set is written as 0, "" or false;
            // call SelectPOItemsOrdered first when only some fields should change.
            data.SetCommandUpdate("sp_POItemsOrdered_Update");
            data.SetParameterInt("@PO_Order_Item_ID", Convert.ToInt32(this.iPO_Order_Item_ID));
            data.SetParameterInt("@PO_ID", Convert.ToInt32(this.iPO_ID));
            data.SetParameterInt("@Product_ID", Convert.ToInt32(this.iProduct_ID));
            data.SetParameterVarChar("@Product_Number", this.strProduct_Number);
            data.SetParameterVarChar("@Product_Name", this.strProduct_Name);
            data.SetParameterVarChar("@Vendor_Code", this.strVendor_Code);
            data.SetParameterDecimal("@Quantity", Convert.ToDecimal(this.decQuantity));
            data.SetParameterDecimal("@Discount", Convert.ToDecimal(this.decDiscount));
            data.SetParameterDecimal("@Unit_Price", Convert.ToDecimal(this.decUnit_Price));
            data.SetParameterDecimal("@SubTotal", Convert.ToDecimal(this.decSubTotal));
            data.SetParameterBit("@DiscPercent", Convert.ToBoolean(this.blDiscPercent));
            data.ExecuteUpdateSQL();
            if (data.ErrorReturn != "")
            {
                this.sErrorReturn = data.ErrorReturn;
            }

            data = null;
        }
        public void InsertPOItemsOrdered()
        {
            csGlobal global = new csGlobal();
            csData data = new csData();

            data.ConnVistaDB = global.Conn.ToString();
            data.SetCommandInsert("sp_POItemsOrdered_Insert");
            // The current ID is passed on insert as well; the value read from InsertID below
            // replaces it.
            data.SetParameterInt("@PO_Order_Item_ID", Convert.ToInt32(this.iPO_Order_Item_ID));
            data.SetParameterInt("@PO_ID", Convert.ToInt32(this.iPO_ID));
            data.SetParameterInt("@Product_ID", Convert.ToInt32(this.iProduct_ID));
            data.SetParameterVarChar("@Product_Number", this.strProduct_Number);
            data.SetParameterVarChar("@Product_Name", this.strProduct_Name);
            data.SetParameterVarChar("@Vendor_Code", this.strVendor_Code);
            data.SetParameterDecimal("@Quantity", Convert.ToDecimal(this.decQuantity));
            data.SetParameterDecimal("@Discount", Convert.ToDecimal(this.decDiscount));
            data.SetParameterDecimal("@Unit_Price", Convert.ToDecimal(this.decUnit_Price));
            data.SetParameterDecimal("@SubTotal", Convert.ToDecimal(this.decSubTotal));
            data.SetParameterBit("@DiscPercent", Convert.ToBoolean(this.blDiscPercent));
            data.ExecuteInsertSQL();
            // InsertID is copied before ErrorReturn is checked, so after a failed insert
            // PO_Order_Item_ID holds whatever InsertID returns at that point.
            this.iPO_Order_Item_ID = data.InsertID;
            if (data.ErrorReturn != "")
            {
                this.sErrorReturn = data.ErrorReturn;
            }

            data = null;
        }
        public void DeletePOItemOrdered()
        {
            // Every trimmed piece must be an integer before the list is placed into the statement
            // text. A null or empty list splits into one empty piece, fails the check and deletes
            // nothing.
            foreach (string id in (this.strPOItemsOrdered ?? "").Split(','))
            {
                long value;
                if (!long.TryParse(id.Trim(), out value))
                {
                    this.sErrorReturn = "Invalid item list";
                    return;
                }
            }
            // The list is the set to keep: with "12,15" and PO_ID 7 every item of PO 7 except 12
            // and 15 is deleted, and items of other POs are untouched.
            string sql = "Delete From tblPOItemsOrdered Where [PO_Order_Item_ID] Not In (" + this.strPOItemsOrdered + ") and PO_ID = " + this.iPO_ID;
            csGlobal global = new csGlobal();
            csData data = new csData();

            data.ConnVistaDB = global.Conn.ToString();
            data.SQL = sql;
            // The statement text runs through UpdateDataVistaDB; success leaves sErrorReturn as it
            // was.
            data.UpdateDataVistaDB();
            if (data.ErrorReturn != "")
            {
                this.sErrorReturn = data.ErrorReturn;
            }
        }
    }
}
