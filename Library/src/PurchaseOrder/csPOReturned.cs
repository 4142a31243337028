using System;
using TaltaTia;
using System.Windows.Forms;
using System.Data;
using Library.Tools;


namespace PurchaseOrder
{
    /// <summary>
    /// Holds one returned purchase-order item line. Each method opens its own csData. Errors show
    /// only through ErrorReturn, which these methods set but never reset.
    /// </summary>
    public class csPOReturned
    {
        #region Declarations
        private DataTable dtDataOut = null;
        private string sErrorReturn = "";
        private long lngPO_Return_Item_ID = 0;
        private long lngPO_ID = 0;
        private long lngProduct_ID = 0;
        private string strProduct_Number = "";
        private string strVendor_Code = "";
        private decimal decQuantity = 0;
        private decimal decDiscount = 0;
        private decimal decUnit_Price = 0;
        private decimal decSubTotal = 0;
        private bool blDiscPercent = false;
        #endregion


        #region Public Access

        public DataTable DataOut
        {
            get { return dtDataOut; }
            set { dtDataOut = value; }
        }

        public string ErrorReturn
        {
            get { return sErrorReturn; }
            set { sErrorReturn = value; }
        }

        public long PO_Return_Item_ID
        {
            get { return lngPO_Return_Item_ID; }
            set { lngPO_Return_Item_ID = value; }
        }

        public long PO_ID
        {
            get { return lngPO_ID; }
            set { lngPO_ID = value; }
        }

        public long Product_ID
        {
            get { return lngProduct_ID; }
            set { lngProduct_ID = value; }
        }

        public string Product_Number
        {
            get { return strProduct_Number; }
            set { strProduct_Number = value; }
        }

        public string Vendor_Code
        {
            get { return strVendor_Code; }
            set { strVendor_Code = value; }
        }

        public decimal Quantity
        {
            get { return decQuantity; }
            set { decQuantity = value; }
        }

        public decimal Discount
        {
            get { return decDiscount; }
            set { decDiscount = value; }
        }

        public decimal Unit_Price
        {
            get { return decUnit_Price; }
            set { decUnit_Price = value; }
        }

        /// <summary>
        /// Stored as given. Nothing in this class derives it from Quantity, Unit_Price, Discount or
        /// DiscPercent.
        /// </summary>
        public decimal SubTotal
        {
            get { return decSubTotal; }
            set { decSubTotal = value; }
        }

        public bool DiscPercent
        {
            get { return blDiscPercent; }
            set { blDiscPercent = value; }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Loads one returned item by PO_Return_Item_ID. Only the first row is read. A DBNull
        /// column prints as "" and leaves that property unchanged.
        /// </summary>
        public void SelectPOItemsReturned()
        {
            string strSQL = "sp_POItemsReturned_Select " + lngPO_Return_Item_ID;

            csGlobal clsGl = new csGlobal();
            csData clsData = new csData();
            DataRow dtRow = null;


            clsData.ConnVistaDB = clsGl.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.FillDataTableVistaDB();

            if (clsData.ErrorReturn == "")
            {
                dtDataOut = clsData.DataOut;

                if (dtDataOut.Rows.Count > 0)
                {
                    dtRow = dtDataOut.Rows[0];

                    if (dtRow["PO_Return_Item_ID"].ToString() != "")
                    { PO_Return_Item_ID = Convert.ToInt64(dtRow["PO_Return_Item_ID"].ToString()); }
                    if (dtRow["PO_ID"].ToString() != "")
                    { PO_ID = Convert.ToInt64(dtRow["PO_ID"].ToString()); }
                    if (dtRow["Product_ID"].ToString() != "")
                    { Product_ID = Convert.ToInt64(dtRow["Product_ID"].ToString()); }
                    if (dtRow["Product_Number"].ToString() != "")
                    { Product_Number = dtRow["Product_Number"].ToString(); }
                    if (dtRow["Vendor_Code"].ToString() != "")
                    { Vendor_Code = dtRow["Vendor_Code"].ToString(); }
                    // Decimals round-trip through ToString and Convert.ToDecimal under the same
                    // current culture, so the value comes back unchanged.
                    if (dtRow["Quantity"].ToString() != "")
                    { Quantity = Convert.ToDecimal(dtRow["Quantity"].ToString()); }
                    if (dtRow["Discount"].ToString() != "")
                    { Discount = Convert.ToDecimal(dtRow["Discount"].ToString()); }
                    if (dtRow["Unit_Price"].ToString() != "")
                    { Unit_Price = Convert.ToDecimal(dtRow["Unit_Price"].ToString()); }
                    if (dtRow["SubTotal"].ToString() != "")
                    { SubTotal = Convert.ToDecimal(dtRow["SubTotal"].ToString()); }
                    // Convert.ToBoolean(string) accepts only "True" or "False", in any case. A bit
                    // column prints as one of these, but text such as "1" throws FormatException.
                    if (dtRow["DiscPercent"].ToString() != "")
                    { DiscPercent = Convert.ToBoolean(dtRow["DiscPercent"].ToString()); }
                }
            }
            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
        }

        /// <summary>
        /// DataOut receives every returned item, but only the first row is copied into the
        /// properties. An empty result leaves the properties as they were.
        /// </summary>
        public void SelectPOItemsReturnedAll()
        {
            string strSQL = "sp_POItemsReturned_Select_All";

            csGlobal clsGl = new csGlobal();
            csData clsData = new csData();
            DataRow dtRow = null;


            clsData.ConnVistaDB = clsGl.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.FillDataTableVistaDB();

            if (clsData.ErrorReturn == "")
            {
                dtDataOut = clsData.DataOut;

                if (dtDataOut.Rows.Count > 0)
                {
                    dtRow = dtDataOut.Rows[0];

                    if (dtRow["PO_Return_Item_ID"].ToString() != "")
                    { PO_Return_Item_ID = Convert.ToInt64(dtRow["PO_Return_Item_ID"].ToString()); }
                    if (dtRow["PO_ID"].ToString() != "")
                    { PO_ID = Convert.ToInt64(dtRow["PO_ID"].ToString()); }
                    if (dtRow["Product_ID"].ToString() != "")
                    { Product_ID = Convert.ToInt64(dtRow["Product_ID"].ToString()); }
                    if (dtRow["Product_Number"].ToString() != "")
                    { Product_Number = dtRow["Product_Number"].ToString(); }
                    if (dtRow["Vendor_Code"].ToString() != "")
                    { Vendor_Code = dtRow["Vendor_Code"].ToString(); }
                    if (dtRow["Quantity"].ToString() != "")
                    { Quantity = Convert.ToDecimal(dtRow["Quantity"].ToString()); }
                    if (dtRow["Discount"].ToString() != "")
                    { Discount = Convert.ToDecimal(dtRow["Discount"].ToString()); }
                    if (dtRow["Unit_Price"].ToString() != "")
                    { Unit_Price = Convert.ToDecimal(dtRow["Unit_Price"].ToString()); }
                    if (dtRow["SubTotal"].ToString() != "")
                    { SubTotal = Convert.ToDecimal(dtRow["SubTotal"].ToString()); }
                    if (dtRow["DiscPercent"].ToString() != "")
                    { DiscPercent = Convert.ToBoolean(dtRow["DiscPercent"].ToString()); }
                }

            }

            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
        }

        /// <summary>
        /// Lists the returned items for PO_ID into DataOut. The properties are not touched, so
        /// callers read the rows from the table.
        /// </summary>
        public void SelectPOItemsReturnedAllPO()
        {
            string strSQL = "sp_POItemsReturned_Select_All_PO " + lngPO_ID;

            csGlobal clsGl = new csGlobal();
            csData clsData = new csData();


            clsData.ConnVistaDB = clsGl.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.FillDataTableVistaDB();

            if (clsData.ErrorReturn == "")
            {
                dtDataOut = clsData.DataOut;
            }

            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
        }

        /// <summary>
        /// Sends every property. The three Convert.ToInt32 calls throw OverflowException for values
        /// above Int32.MaxValue, before the update runs.
        /// </summary>
        public void UpdatePOItemsReturned()
        {
            csGlobal clsGl = new csGlobal();
            csData clsData = new csData();


            clsData.ConnVistaDB = clsGl.Conn.ToString();

            clsData.SetCommandUpdate("sp_POItemsReturned_Update");
            clsData.SetParameterInt("@PO_Return_Item_ID", Convert.ToInt32(lngPO_Return_Item_ID));
            clsData.SetParameterInt("@PO_ID", Convert.ToInt32(lngPO_ID));
            clsData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
            clsData.SetParameterVarChar("@Product_Number", strProduct_Number);
            clsData.SetParameterVarChar("@Vendor_Code", strVendor_Code);
            clsData.SetParameterDecimal("@Quantity", Convert.ToDecimal(decQuantity));
            clsData.SetParameterDecimal("@Discount", Convert.ToDecimal(decDiscount));
            clsData.SetParameterDecimal("@Unit_Price", Convert.ToDecimal(decUnit_Price));
            clsData.SetParameterDecimal("@SubTotal", Convert.ToDecimal(decSubTotal));
            clsData.SetParameterBit("@DiscPercent", Convert.ToBoolean(blDiscPercent));
            clsData.ExecuteUpdateSQL();

            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
        }

        /// <summary>
        /// The current PO_Return_Item_ID is passed in as well. The ID that takes effect is the one
        /// read back from InsertID afterwards.
        /// </summary>
        public void InsertPOItemsReturned()
        {
            csGlobal clsGl = new csGlobal();
            csData clsData = new csData();


            clsData.ConnVistaDB = clsGl.Conn.ToString();

            clsData.SetCommandInsert("sp_POItemsReturned_Insert");
            clsData.SetParameterInt("@PO_Return_Item_ID", Convert.ToInt32(lngPO_Return_Item_ID));
            clsData.SetParameterInt("@PO_ID", Convert.ToInt32(lngPO_ID));
            clsData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
            clsData.SetParameterVarChar("@Product_Number", strProduct_Number);
            clsData.SetParameterVarChar("@Vendor_Code", strVendor_Code);
            clsData.SetParameterDecimal("@Quantity", Convert.ToDecimal(decQuantity));
            clsData.SetParameterDecimal("@Discount", Convert.ToDecimal(decDiscount));
            clsData.SetParameterDecimal("@Unit_Price", Convert.ToDecimal(decUnit_Price));
            clsData.SetParameterDecimal("@SubTotal", Convert.ToDecimal(decSubTotal));
            clsData.SetParameterBit("@DiscPercent", Convert.ToBoolean(blDiscPercent));
            clsData.ExecuteInsertSQL();

            // Written before the error check, so the field changes even when the insert fails.
            lngPO_Return_Item_ID = clsData.InsertID;

            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
        }
        #endregion
    }
}
