/*
 * Holds one product record in properties and moves it to and from the database, and also runs
 * export, id lookup and barcode report queries. SelectProducts fills the properties from the row
 * of Product_ID, UpdateProducts and InsertProducts send all of them as parameters, and
 * DeleteProducts needs only Product_ID. These methods share the cConn and cData fields: each
 * creates them when missing and sets both to null when done, so every call starts with a new
 * csData. Queries that return tables put them in dtProducts, which the Products property exposes,
 * and errors go to the inherited sErrorReturn.
 */
using System;
using System.Linq;
using System.Data;
using Library.Infrastructure.Interface;
using Library.Infrastructure.Models;
using Library.Tools;
using Library.Tools.Helpers;
using Library.Search;
using TaltaTia;
using Settings;

namespace Products
{
    public class csProducts : SearchDataBase, IProduct
    {
        /// <summary>
        /// Created with the object and cleared at the end of each data method, so the first call
        /// uses these and later calls build new ones. SelectInvoiceProductsBarcodeReport uses the
        /// inherited ExecuteSql and does not touch them.
        /// </summary>
        csGlobal cConn = new csGlobal();
        csData cData = new csData();

        /// <summary>
        /// Shared result table: the single product row, the export list, the id lookup or the
        /// barcode rows, whichever query succeeded last.
        /// </summary>
        DataTable dtProducts = null;

        long lngProduct_ID = 0;
        long lngCategory_ID = 0;
        /// <summary>
        /// New records start with status "Active".
        /// </summary>
        string strStatus = "Active";
        string strProduct_Number = "";
        string strProduct_Name = "";
        string strSKU = "";
        string strDescription = "";
        long lngStock = 0;
        long lngLow_Limit = 0;
        decimal decPrice = 0;
        decimal decCost = 0;
        decimal decShipping = 0;
        bool blTaxable = false;
        bool blTaxable2 = false;
        bool blService = false;
        string strPrivate_Notes = "";
        string strBin_Location = "";
        decimal decPriceB = 0;
        decimal decPriceC = 0;
        decimal decPriceD = 0;
        /// <summary>
        /// Stays null until it is set or loaded from a row that has an image.
        /// </summary>
        byte[] bProduct_Image;


        public DataTable Products
        {
            get
            {
                return dtProducts;
            }
            set
            {
                dtProducts = value;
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
        public long Category_ID
        {
            get
            {
                return lngCategory_ID;
            }
            set
            {
                lngCategory_ID = value;
            }
        }
        public string Status
        {
            get
            {
                return strStatus;
            }
            set
            {
                strStatus = value;
            }
        }
        public string Product_Number
        {
            get
            {
                return strProduct_Number;
            }
            set
            {
                strProduct_Number = value;
            }
        }
        public string Product_Name
        {
            get
            {
                return strProduct_Name;
            }
            set
            {
                strProduct_Name = value;
            }
        }
        public string SKU
        {
            get
            {
                return strSKU;
            }
            set
            {
                strSKU = value;
            }
        }
        public string Description
        {
            get
            {
                return strDescription;
            }
            set
            {
                strDescription = value;
            }
        }
        public long Stock
        {
            get
            {
                return lngStock;
            }
            set
            {
                lngStock = value;
            }
        }
        public long Low_Limit
        {
            get
            {
                return lngLow_Limit;
            }
            set
            {
                lngLow_Limit = value;
            }
        }
        public decimal Price
        {
            get
            {
                return decPrice;
            }
            set
            {
                decPrice = value;
            }
        }
        public decimal PriceB
        {
            get
            {
                return decPriceB;
            }
            set
            {
                decPriceB = value;
            }
        }
        public decimal PriceC
        {
            get
            {
                return decPriceC;
            }
            set
            {
                decPriceC = value;
            }
        }
        public decimal PriceD
        {
            get
            {
                return decPriceD;
            }
            set
            {
                decPriceD = value;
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
        public decimal Shipping
        {
            get
            {
                return decShipping;
            }
            set
            {
                decShipping = value;
            }
        }
        public bool Taxable
        {
            get
            {
                return blTaxable;
            }
            set
            {
                blTaxable = value;
            }
        }
        public bool Taxable2
        {
            get
            {
                return blTaxable2;
            }
            set
            {
                blTaxable2 = value;
            }
        }
        public bool Service
        {
            get
            {
                return blService;
            }
            set
            {
                blService = value;
            }
        }
        public string Private_Notes
        {
            get
            {
                return strPrivate_Notes;
            }
            set
            {
                strPrivate_Notes = value;
            }
        }
        public string Bin_Location
        {
            get
            {
                return strBin_Location;
            }
            set
            {
                strBin_Location = value;
            }
        }
        public byte[] Product_Image
        {
            get
            {
                return (bProduct_Image);
            }
            set
            {
                bProduct_Image = value;
            }
        }

        /// <summary>
        /// Loads the product whose id is Product_ID into the properties, reading only the first
        /// row. A blank column skips its property, so the field keeps whatever value it held
        /// before. For example, loading product 8 after product 5 can leave product 5's notes if
        /// product 8 has none. Product_ID itself is not read back from the row.
        /// </summary>
        public void SelectProducts()
        {
            // Product_ID 42 runs "sp_Products_Select 42".
            string strSQL = "sp_Products_Select " + Product_ID;

            DataRow dRow = null;

            // Both fields are null after any earlier data call, so they are made again here.
            if (cData == null)
            {
                cConn = new csGlobal();
                cData = new csData();
            }

            cData.ConnVistaDB = cConn.Conn.ToString();
            cData.SQL = strSQL;

            cData.FillDataTableVistaDB();

            if (cData.ErrorReturn == "")
            {
                dtProducts = cData.DataOut;

                if (dtProducts.Rows.Count != 0)
                {
                    dRow = dtProducts.Rows[0];

                    if (dRow["Category_ID"].ToString() != "")
                    {
                        Category_ID = Convert.ToInt64(dRow["Category_ID"].ToString());
                    }

                    if (dRow["Status"].ToString() != "")
                    {
                        Status = dRow["Status"].ToString();
                    }

                    if (dRow["Product_Number"].ToString() != "")
                    {
                        Product_Number = dRow["Product_Number"].ToString();
                    }

                    if (dRow["Product_Name"].ToString() != "")
                    {
                        Product_Name = dRow["Product_Name"].ToString();
                    }

                    if (dRow["SKU"].ToString() != "")
                    {
                        SKU = dRow["SKU"].ToString();
                    }

                    if (dRow["Description"].ToString() != "")
                    {
                        Description = dRow["Description"].ToString();
                    }

                    if (dRow["Stock"].ToString() != "")
                    {
                        Stock = Convert.ToInt64(dRow["Stock"].ToString());
                    }

                    if (dRow["Low_Limit"].ToString() != "")
                    {
                        Low_Limit = Convert.ToInt64(dRow["Low_Limit"].ToString());
                    }

                    if (dRow["Price"].ToString() != "")
                    {
                        Price = Convert.ToDecimal(dRow["Price"].ToString());
                    }

                    if (dRow["Cost"].ToString() != "")
                    {
                        Cost = Convert.ToDecimal(dRow["Cost"].ToString());
                    }

                    if (dRow["Shipping"].ToString() != "")
                    {
                        Shipping = Convert.ToDecimal(dRow["Shipping"].ToString());
                    }

                    // Convert.ToBoolean on the text accepts "True" or "False" in any case, which
                    // is what a boolean column's ToString gives.
                    if (dRow["Taxable"].ToString() != "")
                    {
                        Taxable = Convert.ToBoolean(dRow["Taxable"].ToString());
                    }

                    if (dRow["Taxable2"].ToString() != "")
                    {
                        Taxable2 = Convert.ToBoolean(dRow["Taxable2"].ToString());
                    }

                    if (dRow["Service"].ToString() != "")
                    {
                        Service = Convert.ToBoolean(dRow["Service"].ToString());
                    }

                    if (dRow["Private_Notes"].ToString() != "")
                    {
                        Private_Notes = dRow["Private_Notes"].ToString();
                    }

                    if (dRow["Bin_Location"].ToString() != "")
                    {
                        Bin_Location = dRow["Bin_Location"].ToString();
                    }

                    if (dRow["PriceB"].ToString() != "")
                    {
                        PriceB = Convert.ToDecimal(dRow["PriceB"].ToString());
                    }

                    if (dRow["PriceC"].ToString() != "")
                    {
                        PriceC = Convert.ToDecimal(dRow["PriceC"].ToString());
                    }

                    if (dRow["PriceD"].ToString() != "")
                    {
                        PriceD = Convert.ToDecimal(dRow["PriceD"].ToString());
                    }

                    // A null image reads as an empty string and is skipped. Any other value is
                    // cast straight to a byte array, so the column must hold binary data.
                    if (dRow["Product_Image"].ToString() != "")
                    {
                        Product_Image = (byte[])(dRow["Product_Image"]);
                    }
                }
            }
            else
            {
                sErrorReturn = cData.ErrorReturn;
            }

            // Dropping the helpers means the next call builds a new csData, so no command or
            // parameters carry over.
            cData = null;
            cConn = null;
        }

        /// <summary>
        /// Writes every property to sp_Products_Update, keyed by Product_ID. The ids, Stock and
        /// Low_Limit pass through Convert.ToInt32, which throws OverflowException above
        /// Int32.MaxValue before anything is sent.
        /// </summary>
        public void UpdateProducts()
        {
            if (cData == null)
            {
                cConn = new csGlobal();
                cData = new csData();
            }          
            
            cData.ConnVistaDB = cConn.Conn.ToString();

            cData.SetCommandUpdate("sp_Products_Update");

            cData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
            cData.SetParameterInt("@Category_ID", Convert.ToInt32(lngCategory_ID));
            cData.SetParameterVarChar("@Status", strStatus);
            cData.SetParameterVarChar("@Product_Number", strProduct_Number);
            cData.SetParameterVarChar("@Product_Name", strProduct_Name);
            cData.SetParameterVarChar("@SKU", strSKU);
            cData.SetParameterVarChar("@Description", strDescription);
            cData.SetParameterInt("@Stock", Convert.ToInt32(lngStock));
            cData.SetParameterInt("@Low_Limit", Convert.ToInt32(lngLow_Limit));
            cData.SetParameterDecimal("@Price", Convert.ToDecimal(decPrice));
            cData.SetParameterDecimal("@PriceB", Convert.ToDecimal(decPriceB));
            cData.SetParameterDecimal("@PriceC", Convert.ToDecimal(decPriceC));
            cData.SetParameterDecimal("@PriceD", Convert.ToDecimal(decPriceD));
            cData.SetParameterDecimal("@Cost", Convert.ToDecimal(decCost));
            cData.SetParameterDecimal("@Shipping", Convert.ToDecimal(decShipping));
            cData.SetParameterBit("@Taxable", Convert.ToBoolean(blTaxable));
            cData.SetParameterBit("@Taxable2", Convert.ToBoolean(blTaxable2));
            cData.SetParameterBit("@Service", Convert.ToBoolean(blService));
            cData.SetParameterVarChar("@Private_Notes", strPrivate_Notes);
            cData.SetParameterVarChar("@Bin_Location", strBin_Location);
            cData.SetParameterImage("@Product_Image", ref bProduct_Image);    
       
            cData.ExecuteUpdateSQL();

            if (cData.ErrorReturn != "")
            {
                sErrorReturn = cData.ErrorReturn;
            }

            cData = null;
            cConn = null;
        }

        /// <summary>
        /// Inserts a product from the current properties, then sets Product_ID to the key the
        /// insert returns, before ErrorReturn is checked. Unlike the other methods, it re-creates
        /// cData and cConn separately, each only when that one is null.
        /// </summary>
        public void InsertProducts()
        {

            if (cData == null)
            {
                cData = new csData();
            }
            if (cConn == null)
            {
                cConn = new csGlobal();
            }
            
            cData.ConnVistaDB = cConn.Conn.ToString();

            cData.SetCommandInsert("sp_Products_Insert");

            cData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
            cData.SetParameterInt("@Category_ID", Convert.ToInt32(lngCategory_ID));
            cData.SetParameterVarChar("@Status", strStatus);
            cData.SetParameterVarChar("@Product_Number", strProduct_Number);
            cData.SetParameterVarChar("@Product_Name", strProduct_Name);
            cData.SetParameterVarChar("@SKU", strSKU);
            cData.SetParameterVarChar("@Description", strDescription);
            cData.SetParameterInt("@Stock", Convert.ToInt32(lngStock));
            cData.SetParameterInt("@Low_Limit", Convert.ToInt32(lngLow_Limit));
            cData.SetParameterDecimal("@Price", Convert.ToDecimal(decPrice));
            cData.SetParameterDecimal("@PriceB", Convert.ToDecimal(decPriceB));
            cData.SetParameterDecimal("@PriceC", Convert.ToDecimal(decPriceC));
            cData.SetParameterDecimal("@PriceD", Convert.ToDecimal(decPriceD));
            cData.SetParameterDecimal("@Cost", Convert.ToDecimal(decCost));
            cData.SetParameterDecimal("@Shipping", Convert.ToDecimal(decShipping));
            cData.SetParameterBit("@Taxable", Convert.ToBoolean(blTaxable));
            cData.SetParameterBit("@Taxable2", Convert.ToBoolean(blTaxable2));
            cData.SetParameterBit("@Service", Convert.ToBoolean(blService));
            cData.SetParameterVarChar("@Private_Notes", strPrivate_Notes);
            cData.SetParameterVarChar("@Bin_Location", strBin_Location);
            cData.SetParameterImage("@Product_Image", ref bProduct_Image);    
       
            cData.ExecuteInsertSQL();

            Product_ID = cData.InsertID;

            if (cData.ErrorReturn != "")
            {
                sErrorReturn = cData.ErrorReturn;
            }

            cData = null;
            cConn = null;

        }

        /// <summary>
        /// Removes the product whose id is Product_ID by running sp_Products_Delete through the
        /// update command path; no other property is read.
        /// </summary>
        public void DeleteProducts()
        {
            if (cData == null)
            {
                cConn = new csGlobal();
                cData = new csData();
            }    
        
            cData.ConnVistaDB = cConn.Conn.ToString();

            cData.SetCommandUpdate("sp_Products_Delete");

            cData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
           
            cData.ExecuteUpdateSQL();

            if (cData.ErrorReturn != "")
            {
                sErrorReturn = cData.ErrorReturn;
            }

            cData = null;
            cConn = null;
        }

        /// <summary>
        /// Loads all products with their category names for export, sorted by name. The inner join
        /// leaves out any product whose Category_ID matches no category, unlike the left join in
        /// the search query.
        /// </summary>
        public void SelectProductsExport()
        {
            string strSQL = @"Select
                Product_Number as ProductNumber
                , Product_Name as ProductName
                , SKU as SKU
                , Description as Description
                , tblProductCategories.Category_Name as Category
                , Stock as Stock
                , Low_Limit as LowLimit
                , Price as Price
                , Cost as Cost
                , Taxable as Taxable
                , Taxable2 as Taxable2
                , Service as Service
                , Bin_Location as BinLocation
                , PriceB
                , PriceC
                , PriceD
                , Product_Image
                From tblProducts
                Join tblProductCategories 
                On tblProductCategories.Category_ID = tblProducts.Category_ID
                Order By Product_Name";

            if (cData == null)
            {
                cConn = new csGlobal();
                cData = new csData();
            }

            cData.ConnVistaDB = cConn.Conn.ToString();
            cData.SQL = strSQL;

            cData.FillDataTableVistaDB();

            if (cData.ErrorReturn == "")
            {
                // Replaces whatever dtProducts held, including a row loaded by SelectProducts.
                dtProducts = cData.DataOut;
          
            }
            else
            {
                sErrorReturn = cData.ErrorReturn;
            }

            cData = null;
            cConn = null;
        }

        /// <summary>
        /// Finds the id of the product whose number is Product_Number and stores it in Product_ID.
        /// No match sets Product_ID to 0, and when several products share the number, Top 1 returns
        /// only one of them.
        /// </summary>
        public void GetProductID()
        {
            // Quotes are doubled so the number stays one literal: "A'1" becomes 'A''1'. A null
            // number is searched as empty.
            string strSQL = "Select Top 1 Product_ID From tblProducts " +
                "Where Product_Number = '" + (Product_Number ?? "").Replace("'", "''") + "'";

            DataRow dRow = null;

            if (cData == null)
            {
                cConn = new csGlobal();
                cData = new csData();
            }

            cData.ConnVistaDB = cConn.Conn.ToString();
            cData.SQL = strSQL;

            cData.FillDataTableVistaDB();

            if (cData.ErrorReturn == "")
            {
                dtProducts = cData.DataOut;

                if (dtProducts.Rows.Count != 0)
                {
                    dRow = dtProducts.Rows[0];

                    // A match with a blank id leaves Product_ID at its previous value.
                    if (dRow["Product_ID"].ToString() != "")
                    {
                        Product_ID = Convert.ToInt64(dRow["Product_ID"].ToString());
                    }
                }
                else
                {
                    Product_ID = 0;
                }
            }
            else
            {
                sErrorReturn = cData.ErrorReturn;
            }

            cData = null;
            cConn = null;
        }
        
        /// <summary>
        /// Loads the name, price and SKU for the given ids and writes them with schema to
        /// ProductsBarcodeReport.xml in PathHelper.EvraTixData, replacing any earlier file. The ids
        /// array must not be null, since Array.ConvertAll throws ArgumentNullException for it.
        /// </summary>
        public void SelectInvoiceProductsBarcodeReport(params string[] ids)
        {
            // Each id becomes a long or 0. Example: "5", "x", "9" gives WHERE Product_ID = 5 OR
            // Product_ID = 0 OR Product_ID = 9.
            string[] safeIds = Array.ConvertAll(ids, id => { long value; return long.TryParse(id, out value) ? value.ToString() : "0"; });
            string strSQL = String.Format("SELECT Product_Name, Price, SKU FROM tblProducts WHERE Product_ID = {0}", string.Join(" OR Product_ID = ", safeIds));
            DataResult result = ExecuteSql(strSQL);
			
			if(result.ErrorReturn == string.Empty)
			{
				dtProducts = result.DataOut;

				// The table is wrapped in a new DataSet, and the DataSet's WriteXml writes it
				// together with its schema.
				DataSet ds = new DataSet() { Tables = { dtProducts } };
				ds.WriteXml(System.IO.Path.Combine(PathHelper.EvraTixData, "ProductsBarcodeReport.xml"), XmlWriteMode.WriteSchema);
			}
			else
			{
				// A failure writes no file and leaves dtProducts as it was.
				sErrorReturn = result.ErrorReturn;
			}

        }

        /// <summary>
        /// Runs the barcode report for the single product in Product_ID.
        /// </summary>
        public void SelectInvoiceProductsBarcodeReport()
        {
            SelectInvoiceProductsBarcodeReport(new[]{ Product_ID.ToString() });
        }
    }
}
