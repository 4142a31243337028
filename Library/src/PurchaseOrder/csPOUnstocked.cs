using System;
using TaltaTia;
using System.Windows.Forms;
using System.Data;
using Library.Tools;


namespace PurchaseOrder
{
    /// <summary>
    /// Holds one unstocked purchase-order item line. Each method opens its own csData. Errors show
    /// only through ErrorReturn, which is never reset here.
    /// </summary>
    public class csPOUnstocked
    {
        #region Declarations
        private DataTable dtDataOut = null;
        private string sErrorReturn = "";
        private long lngPO_Unstock_Item_ID = 0;
        private long lngPO_ID = 0;
        private long lngProduct_ID = 0;
        private string strProduct_Number = "";
        private decimal decQuantity = 0;
        /// <summary>
        /// Captured once when the instance is created, as the local date at midnight. An instance
        /// kept past midnight keeps the earlier date unless this is set.
        /// </summary>
        private DateTime dtDate_Unstocked = System.DateTime.Today;
        private bool blItem_Unstocked = false;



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

        public long PO_Unstock_Item_ID
        {
            get { return lngPO_Unstock_Item_ID; }
            set { lngPO_Unstock_Item_ID = value; }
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

        public decimal Quantity
        {
            get { return decQuantity; }
            set { decQuantity = value; }
        }

        public DateTime Date_Unstocked
        {
            get { return dtDate_Unstocked; }
            set { dtDate_Unstocked = value; }
        }

        public bool Item_Unstocked
        {
            get { return blItem_Unstocked; }
            set { blItem_Unstocked = value; }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Loads one unstocked item by PO_Unstock_Item_ID from the first row. A DBNull column
        /// leaves its property unchanged.
        /// </summary>
        public void SelectPOItemsUnstock()
        {
            string strSQL = "sp_POItemsUnstock_Select " + lngPO_Unstock_Item_ID;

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

                    if (dtRow["PO_Unstock_Item_ID"].ToString() != "")
                    { PO_Unstock_Item_ID = Convert.ToInt64(dtRow["PO_Unstock_Item_ID"].ToString()); }
                    if (dtRow["PO_ID"].ToString() != "")
                    { PO_ID = Convert.ToInt64(dtRow["PO_ID"].ToString()); }
                    if (dtRow["Product_ID"].ToString() != "")
                    { Product_ID = Convert.ToInt64(dtRow["Product_ID"].ToString()); }
                    if (dtRow["Product_Number"].ToString() != "")
                    { Product_Number = dtRow["Product_Number"].ToString(); }
                    if (dtRow["Quantity"].ToString() != "")
                    { Quantity = Convert.ToDecimal(dtRow["Quantity"].ToString()); }
                    // The date round-trips through ToString and Convert.ToDateTime under the
                    // current culture. The default format drops fractions of a second.
                    if (dtRow["Date_Unstocked"].ToString() != "")
                    { Date_Unstocked = Convert.ToDateTime(dtRow["Date_Unstocked"].ToString()); }
                    // Only "True" or "False" parse. Numeric text such as "1" throws
                    // FormatException.
                    if (dtRow["Item_Unstocked"].ToString() != "")
                    { Item_Unstocked = Convert.ToBoolean(dtRow["Item_Unstocked"].ToString()); }


                }
            }

            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
        }

        /// <summary>
        /// Fills DataOut only. The properties are left as they were.
        /// </summary>
        public void SelectPOItemsUnstockAll()
        {
            string strSQL = "sp_POItemsUnstock_Select_All";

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
        /// Lists the unstocked items for PO_ID into DataOut without touching the properties.
        /// </summary>
        public void SelectPOItemsUnstockAllPO()
        {
            string strSQL = "sp_POItemsUnstock_Select_All_PO " + lngPO_ID;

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
        /// The ID conversions throw OverflowException above Int32.MaxValue before anything is sent.
        /// </summary>
        public void UpdatePOItemsUnstock()
        {
            csGlobal clsGl = new csGlobal();
            csData clsData = new csData();


            clsData.ConnVistaDB = clsGl.Conn.ToString();

            clsData.SetCommandUpdate("sp_POItemsUnstock_Update");
            clsData.SetParameterInt("@PO_Unstock_Item_ID", Convert.ToInt32(lngPO_Unstock_Item_ID));
            clsData.SetParameterInt("@PO_ID", Convert.ToInt32(lngPO_ID));
            clsData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
            clsData.SetParameterVarChar("@Product_Number", strProduct_Number);
            clsData.SetParameterDecimal("@Quantity", Convert.ToDecimal(decQuantity));
            clsData.SetParameterDateTime("@Date_Unstocked", Convert.ToDateTime(dtDate_Unstocked));
            clsData.SetParameterBit("@Item_Unstocked", Convert.ToBoolean(blItem_Unstocked));
            clsData.ExecuteUpdateSQL();

            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
        }

        public void InsertPOItemsUnstock()
        {
            csGlobal clsGl = new csGlobal();
            csData clsData = new csData();


            clsData.ConnVistaDB = clsGl.Conn.ToString();

            clsData.SetCommandInsert("sp_POItemsUnstock_Insert");
            clsData.SetParameterInt("@PO_Unstock_Item_ID", Convert.ToInt32(lngPO_Unstock_Item_ID));
            clsData.SetParameterInt("@PO_ID", Convert.ToInt32(lngPO_ID));
            clsData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
            clsData.SetParameterVarChar("@Product_Number", strProduct_Number);
            clsData.SetParameterDecimal("@Quantity", Convert.ToDecimal(decQuantity));
            clsData.SetParameterDateTime("@Date_Unstocked", Convert.ToDateTime(dtDate_Unstocked));
            clsData.SetParameterBit("@Item_Unstocked", Convert.ToBoolean(blItem_Unstocked));
            clsData.ExecuteInsertSQL();

            // Assigned before ErrorReturn is checked, so the ID changes even when the insert
            // fails.
            lngPO_Unstock_Item_ID = clsData.InsertID;

            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
        }


        #endregion
    }
}
