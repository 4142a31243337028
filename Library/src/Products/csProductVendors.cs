/*
 * Reads and writes the rows that link a product to a vendor with its cost figures, and loads
 * vendor lists. The scalar properties act as one record: SelectProductVendors fills them from the
 * row chosen by LineNo, and UpdateProductVendors and InsertProductVendors send them back as
 * parameters. Every method opens its own csGlobal and csData, takes the connection text from
 * csGlobal.Conn and copies any error text into ErrorReturn. DeleteVendorsProduct removes the links
 * of Product_ID that VendorItems does not list.
 */
using System;
using System.Data;
using TaltaTia;
using Library.Tools;
using Library.Infrastructure.Models;

namespace Products
{
    public class csProductVendors
    {
        /// <summary>
        /// Rows of the last successful SelectProductVendors call.
        /// </summary>
        DataTable dtProductVendor = null;
        /// <summary>
        /// Filled by SelectVendorsProducts with the vendor links of Product_ID.
        /// </summary>
        DataTable dtProductsVendor = null;
        /// <summary>
        /// Filled by SelectVendorsDrop with every vendor, ordered by company name.
        /// </summary>
        DataTable dtVendorsProduct = null;

        /// <summary>
        /// Set on failure and never cleared by these methods, so an earlier message stays until a
        /// caller assigns a new value.
        /// </summary>
        string sErrorReturn = "";

        long lngLineNo = 0;
        long lngProduct_ID = 0;
        long lngVendor_ID = 0;
        decimal decCost = 0;
        decimal decLast_Cost = 0;
        decimal decAve_Cost = 0;
        /// <summary>
        /// Comma-separated LineNo values that DeleteVendorsProduct keeps for the product.
        /// </summary>
        string strVendorItems = "";

        public DataTable ProductsVendor
        {
            get
            {
                return dtProductsVendor;
            }
            set
            {
                dtProductsVendor = value;
            }
        }
        public DataTable VendorsProduct
        {
            get
            {
                return dtVendorsProduct;
            }
            set
            {
                dtVendorsProduct = value;
            }
        }
        public DataTable ProductVendor
        {
            get
            {
                return dtProductVendor;
            }
            set
            {
                dtProductVendor = value;
            }
        }
        public string ErrorReturn
        {
            get
            {
                return (sErrorReturn);
            }
            set
            {
                sErrorReturn = value;
            }
        }
        public long LineNo
        {
            get
            {
                return lngLineNo;
            }
            set
            {
                lngLineNo = value;
            }
        }
        public long Product_ID
        {
            get
            {
                return lngProduct_ID;
            }
            set
            {
                lngProduct_ID = value;
            }
        }
        public long Vendor_ID
        {
            get
            {
                return lngVendor_ID;
            }
            set
            {
                lngVendor_ID = value;
            }
        }
        public decimal Cost
        {
            get
            {
                return decCost;
            }
            set
            {
                decCost = value;
            }
        }
        public decimal Last_Cost
        {
            get
            {
                return decLast_Cost;
            }
            set
            {
                decLast_Cost = value;
            }
        }
        public decimal Ave_Cost
        {
            get
            {
                return decAve_Cost;
            }
            set
            {
                decAve_Cost = value;
            }
        }
        public string VendorItems
        {
            get
            {
                return strVendorItems;
            }
            set
            {
                strVendorItems = value;
            }
        }

        /// <summary>
        /// Loads the link whose LineNo is lngLineNo into the properties. Only the first row is
        /// read, and a blank column leaves its property at the value it already had. When no row
        /// comes back, every property stays unchanged.
        /// </summary>
        public void SelectProductVendors()
        {
            // The number is appended straight after the procedure name; LineNo 12 gives
            // "sp_ProductVendors_Select 12".
            string strSQL = "sp_ProductVendors_Select " + lngLineNo;

            csGlobal cConn = new csGlobal();
            csData cData = new csData();

            DataRow dRow = null;

            cData.ConnVistaDB = cConn.Conn.ToString();
            cData.SQL = strSQL;

            cData.FillDataTableVistaDB();

            if (cData.ErrorReturn == "")
            {
                dtProductVendor = cData.DataOut;

                if (dtProductVendor.Rows.Count != 0)
                {
                    dRow = dtProductVendor.Rows[0];

                    if (dRow["LineNo"].ToString() != "")
                    {
                        LineNo = Convert.ToInt64(dRow["LineNo"].ToString());
                    }

                    if (dRow["Product_ID"].ToString() != "")
                    {
                        Product_ID = Convert.ToInt64(dRow["Product_ID"].ToString());
                    }

                    if (dRow["Vendor_ID"].ToString() != "")
                    {
                        Vendor_ID = Convert.ToInt64(dRow["Vendor_ID"].ToString());
                    }

                    if (dRow["Cost"].ToString() != "")
                    {
                        Cost = Convert.ToDecimal(dRow["Cost"].ToString());
                    }

                    if (dRow["Last_Cost"].ToString() != "")
                    {
                        Last_Cost = Convert.ToDecimal(dRow["Last_Cost"].ToString());
                    }

                    if (dRow["Ave_Cost"].ToString() != "")
                    {
                        Ave_Cost = Convert.ToDecimal(dRow["Ave_Cost"].ToString());
                    }
                }
            }
            else
            {
                ErrorReturn = cData.ErrorReturn;
            }

            cData = null;
        }

        /// <summary>
        /// Sends the current property values to sp_ProductVendors_Update. The long ids go through
        /// Convert.ToInt32, which throws OverflowException for any value above Int32.MaxValue
        /// before anything is sent.
        /// </summary>
        public void UpdateProductVendors()
        {
            csGlobal cConn = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cConn.Conn.ToString();

            cData.SetCommandUpdate("sp_ProductVendors_Update");

            cData.SetParameterInt("@LineNo", Convert.ToInt32(lngLineNo));
            cData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
            cData.SetParameterInt("@Vendor_ID", Convert.ToInt32(lngVendor_ID));
            cData.SetParameterDecimal("@Cost", Convert.ToDecimal(decCost));
            cData.SetParameterDecimal("@Last_Cost", Convert.ToDecimal(decLast_Cost));
            cData.SetParameterDecimal("@Ave_Cost", Convert.ToDecimal(decAve_Cost));

            cData.ExecuteUpdateSQL();

            if (cData.ErrorReturn != "")
            {
                ErrorReturn = cData.ErrorReturn;
            }

            cData = null;
        }

        /// <summary>
        /// Inserts a link from the current values, then reads the new key into LineNo. LineNo takes
        /// cData.InsertID before ErrorReturn is checked, so it is replaced whatever the outcome.
        /// </summary>
        public void InsertProductVendors()
        {
            csGlobal cConn = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cConn.Conn.ToString();

            cData.SetCommandInsert("sp_ProductVendors_Insert");

            cData.SetParameterInt("@LineNo", Convert.ToInt32(lngLineNo));
            cData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
            cData.SetParameterInt("@Vendor_ID", Convert.ToInt32(lngVendor_ID));
            cData.SetParameterDecimal("@Cost", Convert.ToDecimal(decCost));
            cData.SetParameterDecimal("@Last_Cost", Convert.ToDecimal(decLast_Cost));
            cData.SetParameterDecimal("@Ave_Cost", Convert.ToDecimal(decAve_Cost));

            cData.ExecuteInsertSQL();

            LineNo = cData.InsertID;

            if (cData.ErrorReturn != "")
            {
                ErrorReturn = cData.ErrorReturn;
            }

            cData = null;
        }      

        /// <summary>
        /// Loads every vendor link for lngProduct_ID into ProductsVendor. On failure the earlier
        /// table stays and only ErrorReturn changes.
        /// </summary>
        public void SelectVendorsProducts()
        {
            string strSQL = "sp_Products_Vendors_Select " + lngProduct_ID;

            csGlobal cConn = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cConn.Conn.ToString();
            cData.SQL = strSQL;

            cData.FillDataTableVistaDB();

            if (cData.ErrorReturn == "")
            {
                dtProductsVendor = cData.DataOut;

            }
            else
            {
                ErrorReturn = cData.ErrorReturn;
            }

            cData = null;
        }

        /// <summary>
        /// Loads Vendor_ID, Company_Name shown as Vendor, and Phone for all vendors into
        /// VendorsProduct.
        /// </summary>
        public void SelectVendorsDrop()
        {
            string strSQL = "Select tblVendors.Vendor_ID, Company_Name as [Vendor], " +
            "Phone " +
            "From tblVendors " +
            "Order By Company_Name";

            csGlobal cConn = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cConn.Conn.ToString();
            cData.SQL = strSQL;

            cData.FillDataTableVistaDB();

            if (cData.ErrorReturn == "")
            {
                dtVendorsProduct = cData.DataOut;

            }
            else
            {
                ErrorReturn = cData.ErrorReturn;
            }

            cData = null;
        }

        /// <summary>
        /// Deletes every link of Product_ID whose LineNo is not in VendorItems, so VendorItems must
        /// list all the links to keep.
        /// </summary>
        public void DeleteVendorsProduct()
        {
            // Each entry is parsed as a long, entries that fail become 0 and empty entries are
            // dropped. Example: "3, 7,x" gives 3, 7 and 0, since TryParse allows surrounding
            // spaces.
            string[] lineNos = Array.ConvertAll((strVendorItems ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries),
                item => { long value; return long.TryParse(item, out value) ? value.ToString() : "0"; });

            // An empty or null VendorItems gives Not In (0), which removes every link of the
            // product except one with LineNo 0.
            string strSQL = "Delete From tblProductVendors " +
                "Where [LineNo] Not In (" + (lineNos.Length == 0 ? "0" : string.Join(",", lineNos)) + ") " +
                "and Product_ID = " + lngProduct_ID;

            csGlobal cConn = new csGlobal();
            csData cData = new csData();

            cData.ConnVistaDB = cConn.Conn.ToString();
            cData.SQL = strSQL;

            cData.UpdateDataVistaDB();

            if (cData.ErrorReturn != "")
            {
                ErrorReturn = cData.ErrorReturn;
            }
        }
    }
}
