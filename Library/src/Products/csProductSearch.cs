/*
 * Builds and runs a product lookup query from settings a caller writes through set-only
 * properties, and loads a short product list for a drop-down. A caller sets the search fields,
 * then calls SearchProducts. SearchProducts turns those fields into one SQL string through
 * ReturnProductSearch, runs it with the inherited ExecuteSql and keeps the rows for PoductSearch
 * to return. ProductDrop fills the same table, so whichever of the two succeeded last decides what
 * PoductSearch holds.
 */
using System;
using System.Data;
using Library.Infrastructure.Models;
using Library.Search;
using Library.Tools;
using TaltaTia;
using Settings;

namespace Products
{
    public class csProductSearch : SearchDataBase
    {
        /// <summary>
        /// Holds the rows of the last successful SearchProducts or ProductDrop; a failed call
        /// leaves the earlier rows in place.
        /// </summary>
        DataTable dtProductSearch = null;

        bool bIsRSDirector = false;

        bool bBarCode = false;
        bool bActive = false;
        bool bService = false;
        bool bProduct = false;

        /// <summary>
        /// Row limit as text: "All" or any number is accepted, and anything that does not parse as
        /// a long falls back to 25 when the query is built.
        /// </summary>
        string sRecords = "25";
        string sSearchBy = "Product_Name";
        /// <summary>
        /// Template appended after the search column, where the &lt;value&gt; token is replaced by
        /// the search text with its single quotes doubled. With the defaults and SearchText
        /// "O'Neil" the filter reads Product_Name Like '%O''Neil%'.
        /// </summary>
        string sSearchOperator = " Like '%<value>%'";
        string sSearchText = "";
        /// <summary>
        /// Written after ORDER BY exactly as given, so it must name columns of the joined tables.
        /// </summary>
        string sSearchOrderBy = "Product_Name";
              
        public bool IsRSDirector
        {
            set
            {
                bIsRSDirector = value;
            }
        }
        public bool BarCode
        {
            set
            {
                bBarCode = value;
            }
        }
        public bool Active
        {
            set
            {
                bActive = value;
            }
        }
        public bool Service
        {
            set
            {
                bService = value;
            }
        }
        public bool Product
        {
            set
            {
                bProduct = value;
            }
        }
        public string Records
        {
            set
            {
                sRecords = value;
            }
        }
        public string SearchBy
        {
            set
            {
                sSearchBy = value;
            }
        }
        public string SearchOperator
        {
            set
            {
                sSearchOperator = value;
            }
        }
        public string SearchText
        {
            set
            {
                sSearchText = value;
            }
        }
        public string SearchOrderBy
        {
            set
            {
                sSearchOrderBy = value;
            }
        }
        public DataTable PoductSearch
        {
            get
            {
                return (dtProductSearch);
            }
        }

        /// <summary>
        /// Assembles the full query text from the fields. Setting Records to "All" rewrites the
        /// stored limit to 1000000000 through the property, so that value stays for later searches
        /// too.
        /// </summary>
        private string ReturnProductSearch
        {
            get
            {
                if (sRecords == "All")
                {
                    Records = "1000000000";
                }

                string strSQL = "";
                // Doubling single quotes keeps the text inside the quoted literal of the operator
                // template, and null is treated as empty.
                string strSearchText = (sSearchText ?? "").Replace("'", "''");

                long lngRecords;
                // Example: "50" gives Top 50 and "abc" gives Top 25.
                string strRecords = long.TryParse(sRecords, out lngRecords) ? lngRecords.ToString() : "25";

                // Both branches build the same query and differ only in the column headings:
                // Product Number and Product Name here, Part Number and Part Name below.
                if (!bIsRSDirector)
                {
                    strSQL += "Select Top " + strRecords;
                    strSQL += "    Product_ID ";
                    // Every returned row gets a Selected column that starts false.
                    strSQL += "    , False as [Selected] ";
                    strSQL += "    , Product_Number as [Product Number] ";
                    strSQL += "    , SKU ";
                    strSQL += "    , Product_Name as [Product Name] ";
                    strSQL += "    , Description ";
                    strSQL += "    , Category_Name as [Category] ";
                    strSQL += "    , Stock ";
                    strSQL += "    , Price as [Normal Price]";
                    strSQL += "    , PriceB ";
                    strSQL += "    , PriceC ";
                    strSQL += "    , PriceD ";
                    strSQL += "    , Bin_Location as [Location] ";
                    strSQL += "From tblProducts ";
                    strSQL += "Left Outer Join tblProductCategories On tblProductCategories.Category_ID = tblProducts.Category_ID ";
                    // The search column and operator are inserted without quoting, so together
                    // they must form valid SQL once <value> is replaced.
                    strSQL += "WHERE " + sSearchBy.ToString() + sSearchOperator.Replace("<value>", strSearchText);
                }
                else
                {
                    strSQL += "Select Top " + strRecords;
                    strSQL += "    Product_ID ";
                    strSQL += "    , False as [Selected] ";
                    strSQL += "    , Product_Number as [Part Number] ";
                    strSQL += "    , SKU ";
                    strSQL += "    , Product_Name as [Part Name] ";
                    strSQL += "    , Description ";
                    strSQL += "    , Category_Name as [Category] ";
                    strSQL += "    , Stock ";
                    strSQL += "    , Price as [Normal Price]";
                    strSQL += "    , PriceB ";
                    strSQL += "    , PriceC ";
                    strSQL += "    , PriceD ";
                    strSQL += "    , Bin_Location as [Location] ";
                    strSQL += "From tblProducts ";
                    strSQL += "Left Outer Join tblProductCategories On tblProductCategories.Category_ID = tblProducts.Category_ID ";
                    strSQL += "WHERE " + sSearchBy.ToString() + sSearchOperator.Replace("<value>", strSearchText);
                }

                // With BarCode set, the status and service filters are skipped and rows of any
                // status or type match.
                if (!bBarCode)
                {
                    if (bActive)
                    {
                        strSQL += " And Status = 'Active'";
                    }
                    else
                    {
                        strSQL += " And Status = 'InActive'";
                    }

                    // Service and Product both true add no service filter, so both kinds are
                    // returned. Service alone keeps only services, and Service false keeps only
                    // non-service rows whatever Product is.
                    if (bService && !bProduct)
                    {
                        strSQL += " And Service = True ";
                    }

                    if (!bService)
                    {
                        strSQL += " And Service = False";
                    }
                }

                strSQL += " ORDER BY " + sSearchOrderBy;

                return (strSQL);
            }
        }

        /// <summary>
        /// Runs the built query. On success the rows replace dtProductSearch; on failure only the
        /// inherited sErrorReturn receives the message.
        /// </summary>
        public void SearchProducts()
        {
            DataResult result = ExecuteSql(ReturnProductSearch);

            if (result.ErrorReturn == "")
            {
                dtProductSearch = result.DataOut;
            }
            else
            {
                sErrorReturn = result.ErrorReturn;
            }
        }

        /// <summary>
        /// Reads the settings on every call and returns null when the product combo is disabled, so
        /// callers must check for null before reading ErrorReturn. Otherwise the result is returned
        /// whether or not it failed, and only a success updates dtProductSearch.
        /// </summary>
        public DataResult ProductDrop()
        {
            Settings.csSettings cSettings = new Settings.csSettings();
            cSettings.SelectSettings();

            if (cSettings.Disable_Product_Combo)
            {
                return null;
            }

            string strSQL = "sp_Products_Select_DropDown ";
            DataResult result = ExecuteSql(strSQL);

            if (result.ErrorReturn == "")
            {
                dtProductSearch = result.DataOut;
            }

            return result;
        }
        
    }
}
