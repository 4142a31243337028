/*
 * Holds one product-vendor link (line number, product, vendor and three costs) in properties and
 * moves it to and from the database. Each operation builds a new csGlobal and TaltaTia.csData and
 * points the data object at clsGbl.Conn. It then runs a stored procedure or SQL text and either
 * keeps the result or copies the data object's ErrorReturn into this object's ErrorReturn. Callers
 * set the key properties (LineNo, Product_ID, Vendor_ID, VendorItems) before calling the matching
 * method, then read the scalar properties or one of the three DataTable properties. The class
 * itself never resets ErrorReturn to empty, so an error text stays set across later calls until a
 * caller clears it.
 */
using System;
using System.Data;
using Library.Tools;

namespace Vendors
{
    public class csVendorProducts
    {
        private string sErrorReturn = "";
        /// <summary>
        /// Result of the two single-record selects; only its first row is copied into the scalar
        /// properties.
        /// </summary>
        private DataTable dtProductVendor;
        /// <summary>
        /// All rows for lngVendor_ID, filled by SelectProductsVendor.
        /// </summary>
        private DataTable dtProductsVendor;
        /// <summary>
        /// All rows for lngProduct_ID, filled by SelectVendorsProducts.
        /// </summary>
        private DataTable dtVendorsProduct;
        private long lngLineNo;
        private long lngProduct_ID;
        private long lngVendor_ID;
        private decimal decCost;
        private decimal decLast_Cost;
        private decimal decAve_Cost;
        /// <summary>
        /// Comma-separated LineNo values that the two delete methods keep; checked by
        /// VendorItemsAreValid before it is put into SQL text.
        /// </summary>
        private string strVendorItems = "";
        public DataTable ProductsVendor
        {
            get { return dtProductsVendor; }
            set { dtProductsVendor = value; }
        }
        public DataTable VendorsProduct
        {
            get { return dtVendorsProduct; }
            set { dtVendorsProduct = value; }
        }
        public DataTable ProductVendor
        {
            get { return dtProductVendor; }
            set { dtProductVendor = value; }
        }
        public string ErrorReturn
        {
            get { return sErrorReturn; }
            set { sErrorReturn = value; }
        }
        public long LineNo
        {
            get { return lngLineNo; }
            set { lngLineNo = value; }
        }
        public long Product_ID
        {
            get { return lngProduct_ID; }
            set { lngProduct_ID = value; }
        }
        public long Vendor_ID
        {
            get { return lngVendor_ID; }
            set { lngVendor_ID = value; }
        }
        public decimal Cost
        {
            get { return decCost; }
            set { decCost = value; }
        }
        public decimal Last_Cost
        {
            get { return decLast_Cost; }
            set { decLast_Cost = value; }
        }
        public decimal Ave_Cost
        {
            get { return decAve_Cost; }
            set { decAve_Cost = value; }
        }
        public string VendorItems
        {
            get { return strVendorItems; }
            set { strVendorItems = value; }
        }
        /// <summary>
        /// Looks up one record by lngLineNo, appended as text to the procedure call. For example,
        /// LineNo 42 gives "sp_ProductVendors_Select 42". On success the table is kept and its
        /// first row is copied into the properties; any further rows are ignored.
        /// </summary>
        public void SelectProductVendors()
        {
            string strSQL = "sp_ProductVendors_Select " + lngLineNo;
            csGlobal clsGbl = new csGlobal();
            TaltaTia.csData clsData = new TaltaTia.csData();
            DataRow rowProductVendor = null;
            clsData.ConnVistaDB = clsGbl.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.FillDataTableVistaDB();
            if (clsData.ErrorReturn == "")
            {
                dtProductVendor = clsData.DataOut;
                // With no rows, every property keeps its earlier value, so only Rows.Count tells a
                // miss from a hit.
                if (dtProductVendor.Rows.Count != 0)
                {
                    rowProductVendor = dtProductVendor.Rows[0];
                    // A NULL column turns into "" through DBNull.ToString(), so that property
                    // keeps its prior value rather than being reset. For example, a NULL Cost
                    // leaves Cost as it was.
                    if (rowProductVendor["LineNo"].ToString() != "")
                    {
                        LineNo = Convert.ToInt64(rowProductVendor["LineNo"].ToString());
                    }
                    if (rowProductVendor["Product_ID"].ToString() != "")
                    {
                        Product_ID = Convert.ToInt64(rowProductVendor["Product_ID"].ToString());
                    }
                    if (rowProductVendor["Vendor_ID"].ToString() != "")
                    {
                        Vendor_ID = Convert.ToInt64(rowProductVendor["Vendor_ID"].ToString());
                    }
                    if (rowProductVendor["Cost"].ToString() != "")
                    {
                        Cost = Convert.ToDecimal(rowProductVendor["Cost"].ToString());
                    }
                    if (rowProductVendor["Last_Cost"].ToString() != "")
                    {
                        Last_Cost = Convert.ToDecimal(rowProductVendor["Last_Cost"].ToString());
                    }
                    if (rowProductVendor["Ave_Cost"].ToString() != "")
                    {
                        Ave_Cost = Convert.ToDecimal(rowProductVendor["Ave_Cost"].ToString());
                    }
                }
            }
            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }
            clsData = null;
        }
        /// <summary>
        /// Same row copying as SelectProductVendors, but keyed by product and vendor. For example,
        /// Product_ID 12 and Vendor_ID 5 build "sp_ProductVendors_Select_By_Vendor_and_Product 12,
        /// 5". The row's own Product_ID and Vendor_ID then overwrite the ones used as keys.
        /// </summary>
        public void SelectProductVendorsAndProduct()
        {
            string strSQL = "sp_ProductVendors_Select_By_Vendor_and_Product " + lngProduct_ID + ", " + lngVendor_ID;
            csGlobal clsGbl = new csGlobal();
            TaltaTia.csData clsData = new TaltaTia.csData();
            DataRow rowProductVendor = null;

            clsData.ConnVistaDB = clsGbl.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.FillDataTableVistaDB();
            if (clsData.ErrorReturn == "")
            {
                dtProductVendor = clsData.DataOut;
                if (dtProductVendor.Rows.Count != 0)
                {
                    rowProductVendor = dtProductVendor.Rows[0];
                    if (rowProductVendor["LineNo"].ToString() != "")
                    {
                        LineNo = Convert.ToInt64(rowProductVendor["LineNo"].ToString());
                    }
                    if (rowProductVendor["Product_ID"].ToString() != "")
                    {
                        Product_ID = Convert.ToInt64(rowProductVendor["Product_ID"].ToString());
                    }
                    if (rowProductVendor["Vendor_ID"].ToString() != "")
                    {
                        Vendor_ID = Convert.ToInt64(rowProductVendor["Vendor_ID"].ToString());
                    }
                    if (rowProductVendor["Cost"].ToString() != "")
                    {
                        Cost = Convert.ToDecimal(rowProductVendor["Cost"].ToString());
                    }
                    if (rowProductVendor["Last_Cost"].ToString() != "")
                    {
                        Last_Cost = Convert.ToDecimal(rowProductVendor["Last_Cost"].ToString());
                    }
                    if (rowProductVendor["Ave_Cost"].ToString() != "")
                    {
                        Ave_Cost = Convert.ToDecimal(rowProductVendor["Ave_Cost"].ToString());
                    }
                }
            }
            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }
            clsData = null;
        }
        /// <summary>
        /// Sends all six current field values as named parameters to sp_ProductVendors_Update. The
        /// three long keys are narrowed with Convert.ToInt32, which throws OverflowException for
        /// values outside the Int32 range, such as 3000000000.
        /// </summary>
        public void UpdateProductVendors()
        {
            csGlobal clsGbl = new csGlobal();
            TaltaTia.csData clsData = new TaltaTia.csData();

            clsData.ConnVistaDB = clsGbl.Conn.ToString();
            clsData.SetCommandUpdate("sp_ProductVendors_Update");

            clsData.SetParameterInt("@LineNo", Convert.ToInt32(lngLineNo));
            clsData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
            clsData.SetParameterInt("@Vendor_ID", Convert.ToInt32(lngVendor_ID));
            clsData.SetParameterDecimal("@Cost", Convert.ToDecimal(decCost));
            clsData.SetParameterDecimal("@Last_Cost", Convert.ToDecimal(decLast_Cost));
            clsData.SetParameterDecimal("@Ave_Cost", Convert.ToDecimal(decAve_Cost));

            // Only a non-empty ErrorReturn from the data object is copied back; success leaves
            // this object's ErrorReturn untouched.
            clsData.ExecuteUpdateSQL();

            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }
            clsData = null;
        }
        /// <summary>
        /// Passes the same six parameters as the update, including the current LineNo, to
        /// sp_ProductVendors_Insert. Afterwards LineNo is replaced by the data object's InsertID.
        /// </summary>
        public void InsertProductVendors()
        {
            csGlobal clsGbl = new csGlobal();
            TaltaTia.csData clsData = new TaltaTia.csData();

            clsData.ConnVistaDB = clsGbl.Conn.ToString();
            clsData.SetCommandInsert("sp_ProductVendors_Insert");

            clsData.SetParameterInt("@LineNo", Convert.ToInt32(lngLineNo));
            clsData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
            clsData.SetParameterInt("@Vendor_ID", Convert.ToInt32(lngVendor_ID));
            clsData.SetParameterDecimal("@Cost", Convert.ToDecimal(decCost));
            clsData.SetParameterDecimal("@Last_Cost", Convert.ToDecimal(decLast_Cost));
            clsData.SetParameterDecimal("@Ave_Cost", Convert.ToDecimal(decAve_Cost));

            clsData.ExecuteInsertSQL();
            // This assignment runs before the error check, so LineNo takes InsertID whether or not
            // the insert reported an error.
            LineNo = clsData.InsertID;

            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }
            clsData = null;
        }
        /// <summary>
        /// Loads every row for lngVendor_ID into ProductsVendor. The scalar properties are not
        /// touched.
        /// </summary>
        public void SelectProductsVendor()
        {
            string strSQL = "sp_Vendor_Products_Select_All " + lngVendor_ID;
            csGlobal clsGbl = new csGlobal();
            TaltaTia.csData clsData = new TaltaTia.csData();

            clsData.ConnVistaDB = clsGbl.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.FillDataTableVistaDB();
            if (clsData.ErrorReturn == "")
            {
                dtProductsVendor = clsData.DataOut;
            }
            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }
            clsData = null;
        }
        /// <summary>
        /// Loads every row for lngProduct_ID into VendorsProduct. The scalar properties are not
        /// touched.
        /// </summary>
        public void SelectVendorsProducts()
        {
            string strSQL = "sp_Products_Vendors_Select " + lngProduct_ID;
            csGlobal clsGbl = new csGlobal();
            TaltaTia.csData clsData = new TaltaTia.csData();

            clsData.ConnVistaDB = clsGbl.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.FillDataTableVistaDB();
            if (clsData.ErrorReturn == "")
            {
                dtVendorsProduct = clsData.DataOut;
            }
            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }
            clsData = null;
        }
        /// <summary>
        /// Returns true only when strVendorItems is non-empty and every comma-separated piece,
        /// after trimming, parses as a long. For example, "3, 7,12" passes, while "3,,7", "3,7,"
        /// and "3;7" fail because an empty piece or a non-numeric piece does not parse.
        /// </summary>
        private bool VendorItemsAreValid()
        {
            if (string.IsNullOrEmpty(strVendorItems))
            {
                return false;
            }
            foreach (string strItem in strVendorItems.Split(','))
            {
                long lngItem;
                if (!long.TryParse(strItem.Trim(), out lngItem))
                {
                    return false;
                }
            }
            return true;
        }
        public void DeleteVendorsProduct()
        {
            // Rejecting the list first means only comma-separated integers reach the IN clause
            // below. An empty or bad list sets the message and deletes nothing.
            if (!VendorItemsAreValid())
            {
                ErrorReturn = "Invalid vendor items list.";
                return;
            }
            csGlobal clsGbl = new csGlobal();
            TaltaTia.csData clsData = new TaltaTia.csData();

            string strSQL = "Delete From tblProductVendors Where [LineNo] Not In (" + strVendorItems + ") and Product_ID = " + lngProduct_ID;
            clsData.ConnVistaDB = clsGbl.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.UpdateDataVistaDB();
            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }
        }

        /// <summary>
        /// Mirror of DeleteVendorsProduct, but scoped by vendor. It keeps only the listed LineNo
        /// rows for lngVendor_ID and deletes the vendor's other rows, whatever their product.
        /// </summary>
        public void DeleteProductsVendors()
        {
            if (!VendorItemsAreValid())
            {
                ErrorReturn = "Invalid vendor items list.";
                return;
            }
            csGlobal clsGbl = new csGlobal();
            TaltaTia.csData clsData = new TaltaTia.csData();

            string strSQL = "Delete From tblProductVendors Where [LineNo] Not In (" + strVendorItems + ") and Vendor_ID = " + lngVendor_ID;
            clsData.ConnVistaDB = clsGbl.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.UpdateDataVistaDB();
            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }
        } 

    }
}
