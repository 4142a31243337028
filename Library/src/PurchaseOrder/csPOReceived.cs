/*
 * Reads, lists, writes and removes purchase-order received-item records, using the object's own
 * properties both as the parameters it sends and as the target of a single-row read. The single
 * select copies the first row of a stored-procedure result into the properties, while the list
 * methods keep the whole result in DataOut. Update and insert send every stored field except
 * POItemsReceived as a typed parameter, and delete builds its statement from the ID. Each method
 * creates its own data helper and takes the connection from the global settings. Failures are
 * copied into sErrorReturn, which these methods set only on error and never reset, so an error
 * from an earlier call stays visible after a later call succeeds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Library.Tools;
using TaltaTia;

namespace PurchaseOrder
{
    /// <summary>
    /// Data access for one received item on a purchase order, with the same select, update, insert
    /// and delete pattern and the last error kept in sErrorReturn.
    /// </summary>
    public class csPOReceived : Library.Search.SearchDataBase, Library.Infrastructure.Interface.IPOReceived
    {
        /// <summary>
        /// The last table read. The single select, the all-items list and the per-PO list each
        /// replace it only when no error is reported.
        /// </summary>
        private DataTable dtDataOut;
        /// <summary>
        /// Key for select, update and delete; insert overwrites it with the helper's InsertID.
        /// </summary>
        private long lngPO_Receive_Item_ID;
        private long lngPO_ID;
        private long lngProduct_ID;
        private string strProduct_Number = "";
        private string strVendor_Code = "";
        private decimal decQuantity;
        /// <summary>
        /// New receipts default to today's date with no time part.
        /// </summary>
        private DateTime dtDate_Received = DateTime.Today;
        /// <summary>
        /// Sent as a bit on update and insert, and read back through Convert.ToBoolean.
        /// </summary>
        private bool blItem_Received;
        /// <summary>
        /// Holds a comma-separated ID list like the ordered-items class, but no method in this
        /// class reads it.
        /// </summary>
        private string strPOItemsReceived = "";

        public DataTable DataOut
        {
            get { return this.dtDataOut; }
            set { this.dtDataOut = value; }
        }
        public long PO_Receive_Item_ID
        {
            get { return this.lngPO_Receive_Item_ID; }
            set { this.lngPO_Receive_Item_ID = value; }
        }
        public long PO_ID
        {
            get { return this.lngPO_ID; }
            set { this.lngPO_ID = value; }
        }
        public long Product_ID
        {
            get { return this.lngProduct_ID; }
            set { this.lngProduct_ID = value; }
        }
        public string Product_Number
        {
            get { return this.strProduct_Number; }
            set { this.strProduct_Number = value; }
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
        public DateTime Date_Received
        {
            get { return this.dtDate_Received; }
            set { this.dtDate_Received = value; }
        }
        public bool Item_Received
        {
            get { return this.blItem_Received; }
            set { this.blItem_Received = value; }
        }
        public string POItemsReceived
        {
            get { return this.strPOItemsReceived; }
            set { this.strPOItemsReceived = value; }
        }
        //###########################################################
        //Methods - Select
        //###########################################################
        public void SelectPOItemsReceived()
        {
            // The receive-item ID is appended as text; 0 sends a lookup for ID 0.
            string sql = "sp_POItemsReceived_Select " + this.lngPO_Receive_Item_ID;
            csGlobal global = new csGlobal();
            csData data = new csData();
            // Stays null when the lookup returns no rows.
            DataRow dr = null;

            data.ConnVistaDB = global.Conn.ToString();
            data.SQL = sql;
            // An ErrorReturn of "" after this call is the only success test used here.
            data.FillDataTableVistaDB();
            if (data.ErrorReturn == "")
            {
                // The table is kept even when it is empty, so DataOut always reflects the latest
                // successful lookup.
                dtDataOut = data.DataOut;
                // An empty result leaves earlier property values in place.
                if (dtDataOut.Rows.Count != 0)
                {
                    dr = dtDataOut.Rows[0];
                    // Each column is copied only when its text is non-empty, and a database null
                    // reads as "" through ToString. For example, if Vendor_Code is null in the row
                    // and the property already holds "ABC", it keeps "ABC".
                    if (dr["PO_Receive_Item_ID"].ToString() != "") { PO_Receive_Item_ID = Convert.ToInt64(dr["PO_Receive_Item_ID"].ToString()); }
                    if (dr["PO_ID"].ToString() != "") { PO_ID = Convert.ToInt64(dr["PO_ID"].ToString()); }
                    if (dr["Product_ID"].ToString() != "") { Product_ID = Convert.ToInt64(dr["Product_ID"].ToString()); }
                    if (dr["Product_Number"].ToString() != "") { Product_Number = dr["Product_Number"].ToString(); }
                    if (dr["Vendor_Code"].ToString() != "") { Vendor_Code = dr["Vendor_Code"].ToString(); }
                    // Convert.ToDecimal parses with the current culture too, so the decimal
                    // separator in the stored text must match that culture.
                    if (dr["Quantity"].ToString() != "") { Quantity = Convert.ToDecimal(dr["Quantity"].ToString()); }
                    // Parsed with the current culture, so the stored text must match it.
                    if (dr["Date_Received"].ToString() != "") { Date_Received = Convert.ToDateTime(dr["Date_Received"].ToString()); }
                    // Must read back as "True" or "False" for Convert.ToBoolean.
                    if (dr["Item_Received"].ToString() != "") { Item_Received = Convert.ToBoolean(dr["Item_Received"].ToString()); }
                }
            }
            else
            {
                this.sErrorReturn = data.ErrorReturn;
            }

            // Only drops this local reference; the table already handed to DataOut is unaffected.
            data = null;
        }
        public void SelectPOItemsReceivedAll()
        {
            // Takes no parameter and returns received items from every purchase order.
            string sql = "sp_POItemsReceived_Select_All";

            csGlobal global = new csGlobal();
            csData data = new csData();

            data.ConnVistaDB = global.Conn.ToString();
            data.SQL = sql;
            data.FillDataTableVistaDB();
            if (data.ErrorReturn == "")
            {
                // On failure the previous DataOut table is left in place.
                this.dtDataOut = data.DataOut;
            }
            else
            {
                this.sErrorReturn = data.ErrorReturn;
            }

            data = null;
        }
        public Library.Infrastructure.Models.DataResult SelectPOItemsReceivedAllPO()
        {
            // Lists received items of one PO; DataOut changes only on success.
            string sql = "sp_POItemsReceived_Select_All_PO " + this.PO_ID;
            // ExecuteSql comes from the base class, and its result carries both the table and the
            // error text. Unlike the other methods, this one does not copy the error into
            // sErrorReturn, so callers must check response.ErrorReturn.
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
        public void UpdatePOItemsReceived()
        {
            csGlobal global = new csGlobal();
            csData data = new csData();

            data.ConnVistaDB = global.Conn.ToString();
            // The procedure is named first, and the parameters are then added to it by name.
            data.SetCommandUpdate("sp_POItemsReceived_Update");
            // Long IDs are narrowed to 32-bit; Convert.ToInt32 throws OverflowException above
            // 2,147,483,647.
            data.SetParameterInt("@PO_Receive_Item_ID", Convert.ToInt32(this.lngPO_Receive_Item_ID));
            data.SetParameterInt("@PO_ID", Convert.ToInt32(this.lngPO_ID));
            data.SetParameterInt("@Product_ID", Convert.ToInt32(this.lngProduct_ID));
            data.SetParameterVarChar("@Product_Number", this.strProduct_Number);
            data.SetParameterVarChar("@Vendor_Code", this.strVendor_Code);
            // Quantity is a decimal, so fractional amounts such as 2.5 pass through unchanged.
            data.SetParameterDecimal("@Quantity", Convert.ToDecimal(this.decQuantity));
            // Goes out with any time part the value holds; the default set at construction has
            // none.
            data.SetParameterDateTime("@Date_Received", Convert.ToDateTime(this.dtDate_Received));
            data.SetParameterBit("@Item_Received", Convert.ToBoolean(this.blItem_Received));
            // Nothing is read back after the update, so every property, including the ID, keeps
            // the value it was sent with.
            data.ExecuteUpdateSQL();
            if (data.ErrorReturn != "")
            {
                this.sErrorReturn = data.ErrorReturn;
            }

            data = null;
        }
        public void InsertPOItemsReceived()
        {
            csGlobal global = new csGlobal();
            csData data = new csData();

            data.ConnVistaDB = global.Conn.ToString();
            // The current PO_Receive_Item_ID is still sent as a parameter; on a newly constructed
            // object it is 0.
            data.SetCommandInsert("sp_POItemsReceived_Insert");
            // The same narrowing applies on insert, before the command runs.
            data.SetParameterInt("@PO_Receive_Item_ID", Convert.ToInt32(this.lngPO_Receive_Item_ID));
            data.SetParameterInt("@PO_ID", Convert.ToInt32(this.lngPO_ID));
            data.SetParameterInt("@Product_ID", Convert.ToInt32(this.lngProduct_ID));
            data.SetParameterVarChar("@Product_Number", this.strProduct_Number);
            data.SetParameterVarChar("@Vendor_Code", this.strVendor_Code);
            data.SetParameterDecimal("@Quantity", Convert.ToDecimal(this.decQuantity));
            data.SetParameterDateTime("@Date_Received", Convert.ToDateTime(this.dtDate_Received));
            data.SetParameterBit("@Item_Received", Convert.ToBoolean(this.blItem_Received));
            // After this call the helper's InsertID replaces the object's ID whether or not the
            // insert succeeded.
            data.ExecuteInsertSQL();
            // Set from InsertID before the error check, so a failed insert can still change the
            // ID.
            this.lngPO_Receive_Item_ID = data.InsertID;
            if (data.ErrorReturn != "")
            {
                this.sErrorReturn = data.ErrorReturn;
            }

            data = null;
        }
        public void DeletePOItemReceived()
        {
            // Deletes a single received item by its ID, regardless of which PO it belongs to.
            string sql = "Delete From tblPOItemsReceived Where [PO_Receive_Item_ID] = " + this.lngPO_Receive_Item_ID;
            csGlobal global = new csGlobal();
            csData data = new csData();

            data.ConnVistaDB = global.Conn.ToString();
            data.SQL = sql;
            // No affected-row count is read here, so this method cannot tell a missing ID from one
            // it removed.
            data.UpdateDataVistaDB();
            if (data.ErrorReturn != "")
            {
                this.sErrorReturn = data.ErrorReturn;
            }
        }
    }
}
