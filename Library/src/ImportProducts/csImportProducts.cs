/*
 * Reads a comma- or tab-delimited product file into a DataTable, taking column names from the
 * header row, and offers checks that map those names to product fields. Names are compared after
 * lower-casing and removing spaces, so "Low Limit" and "lowlimit" match. Each product goes through
 * SetProduct, SetField for each column, FinalizeProductCategory and then FinalizeProduct. The
 * category step must come first because it copies the category ID onto the product being saved.
 */
using System;
using System.Data;
using Products;
using ProductCategories;
using System.Windows.Forms;

namespace ImportProducts
{
    public class csImportProducts
    {

        csProducts cProd = new csProducts();
        csProductCategories cProdCategory = new csProductCategories();
        csProductSearch cProdSearch = new csProductSearch();

        /// <summary>
        /// Only the exact value "Comma" selects a comma; the default and any other value mean tab.
        /// </summary>
        private string sSeparator = "\t";
        private DataTable dtProducts = new DataTable("Products");

        private string sFileLocation = "";

        /// <summary>
        /// Must be set before FileLocation, since setting FileLocation parses the file at once with
        /// whatever separator is then in place.
        /// </summary>
        public string FieldsSeparatedBy
        {
            set
            {
                this.sSeparator = value;
            }
        }

        public string FileLocation
        {
            set
            {
                this.sFileLocation = value;
                getUploadedFileData();
            }
            get
            {
                return this.sFileLocation;
            }
        }

        public DataTable Products
        {
            get {
                return this.dtProducts;
            }
        }

        private DataTable getUploadedFileData()
        {
            dtProducts.Reset();
            // TextFieldParser treats quoted fields as one value by default, so a delimiter inside
            // quotes does not split a field.
            using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(sFileLocation))
            {
                if (sSeparator == "Comma")
                {
                    parser.SetDelimiters(new string[] { "," });
                }
                else
                {
                    parser.SetDelimiters(new string[] { "\t" });
                }
                // The flag is cleared before the columns are added, so if the header fails
                // partway, the columns added so far stay and the next line is read as data.
                bool isHeaderRow = true;
                while (!parser.EndOfData)
                {
                    // A malformed line, or one with more fields than there are columns, throws
                    // here; it is reported and skipped and reading goes on. A shorter line leaves
                    // its last columns empty.
                    try
                    {
                        //Process row
                        string[] fields = parser.ReadFields();
                        if (isHeaderRow)
                        {
                            isHeaderRow = false;
                            foreach (string field in fields)
                            {
                                dtProducts.Columns.Add(field);
                            }
                        }
                        else
                        {
                            dtProducts.Rows.Add(fields);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error invalid line: " + ex.Message + ". Skipping");
                        // Line is invalid. Skip it.
                    }
                }
            }
            
            return dtProducts;
        }

        /// <summary>
        /// Sets the ID to 0 so FinalizeProduct inserts unless a productnumber field finds an
        /// existing product. The category object is not reset here, so without a category column
        /// the previous row's category is used again.
        /// </summary>
        public void SetProduct()
        {
            cProd.Product_ID = 0;
            cProd.SKU = "";
            cProd.Product_Name = "";
            cProd.Product_Number = "";
            cProd.Description = "";
            cProd.Category_ID = 0;
            cProd.Stock = 0;
            cProd.Low_Limit = 0;
            cProd.Price = 0;
            cProd.Cost = 0;
            cProd.Taxable = false;
            cProd.Taxable2 = false;
            cProd.Service = false;
            cProd.Bin_Location = "";
            cProd.PriceB = 0;
            cProd.PriceC = 0;
            cProd.PriceD = 0;

        }

        /// <summary>
        /// Updates when Product_ID is nonzero and inserts when it is 0, as SetProduct leaves it.
        /// </summary>
        public void FinalizeProduct()
        {
            if (cProd.Product_ID != 0)
            {
                cProd.UpdateProducts();
            }
            else
            {
                cProd.InsertProducts();
            }
        }

        /// <summary>
        /// A Category_ID of 0 after the name lookup creates a new category from Category_Name;
        /// whatever Category_ID holds afterward is copied onto the product.
        /// </summary>
        public void FinalizeProductCategory()
        {
            if (cProdCategory.Category_ID == 0)
            {
                cProdCategory.InsertProductCategories();
            }
            cProd.Category_ID = cProdCategory.Category_ID;
        }

        /// <summary>
        /// Text columns and unknown names always pass. Number columns use the Visual Basic numeric
        /// test, so "12.50" passes. Flag columns need Boolean.TryParse, so "true" passes but "yes"
        /// or "1" does not.
        /// </summary>
        public bool isValidValue(string sField, string sData)
        {
            switch (stripField(sField))
            {
                case "sku":
                case "productname":
                case "productnumber":
                case "description":
                case "binlocation":
                case "category":
                    return true;
                case "stock":
                case "lowlimit":
                case "price":
                case "cost":
                case "priceb":
                case "pricec":
                case "priced":
                    return Microsoft.VisualBasic.Information.IsNumeric(sData);
                case "taxable":
                case "taxable2":
                case "service":
                    bool checker;
                    return Boolean.TryParse(sData, out checker);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Returns true for stock, lowlimit, the price and cost columns, taxable and taxable2;
        /// every other name, service included, returns false.
        /// </summary>
        public bool isNumericColumn(string sField)
        {
            switch (stripField(sField))
            {
                case "stock":
                case "lowlimit":
                case "price":
                case "cost":
                case "taxable":
                case "taxable2":
                case "priceb":
                case "pricec":
                case "priced":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only spaces are removed before matching, so "Product Image" fails while "product_image"
        /// passes. SetField has no case for product_image, so its values fall to the skipped
        /// default there.
        /// </summary>
        public bool isValidColumn(string sField)
        {
            switch (stripField(sField))
            {
                case "sku":
                case "productname":
                case "productnumber":
                case "description":
                case "category":
                case "stock":
                case "lowlimit":
                case "price":
                case "cost":
                case "taxable":
                case "taxable2":
                case "service":
                case "binlocation":
                case "priceb":
                case "pricec":
                case "priced":
                case "product_image":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Defaults are strings in the form SetField converts: "0" for numbers, "False" for flags
        /// and "Default" for category. Unknown names get an empty string.
        /// </summary>
        public string getDefaultValue(string sField)
        {
            switch (stripField(sField))
            {
                case "sku":
                case "productname":
                case "productnumber":
                case "description":
                case "binlocation":
                    return "";
                case "category":
                    return "Default";
                case "stock":
                case "lowlimit":
                case "price":
                case "cost":
                case "priceb":
                case "pricec":
                case "priced":
                    return "0";
                case "taxable":
                case "taxable2":
                case "service":
                    return "False";
                default:
                    return "";
            }

        }

        /// <summary>
        /// "Bin Location" becomes "binlocation"; underscores and tabs are kept.
        /// </summary>
        private string stripField(string sField)
        {
            sField = sField.ToLower().Replace(" ", "");
            return sField;
        }

        /// <summary>
        /// An unknown column is skipped, so that field keeps the value set by SetProduct; a
        /// conversion or lookup error is thrown to the caller, before the row can be saved.
        /// </summary>
        public void SetField(string sField, string sData)
        {
            try
            {
                switch (stripField(sField))
                {
                    case "sku":
                        cProd.SKU = sData;
                        break;
                    case "productname":
                        cProd.Product_Name = sData;
                        break;
                    case "productnumber":
                        cProd.Product_Number = sData;
                        cProd.GetProductID();
                        if (cProd.ErrorReturn != "")
                        {
                            throw new InvalidOperationException(cProd.ErrorReturn);
                        }
                        break;
                    case "description":
                        cProd.Description = sData;
                        break;
                    case "category":
                        cProdCategory.Category_Name = sData;
                        // Only the lookup runs here; FinalizeProductCategory later inserts the
                        // category when Category_ID is still 0.
                        cProdCategory.GetCategoryID();
                        if (cProdCategory.ErrorReturn != "")
                        {
                            throw new InvalidOperationException(cProdCategory.ErrorReturn);
                        }
                        break;
                    case "stock":
                        // Convert.ToInt64 rejects "" and "12.5" with FormatException, which is not
                        // an ApplicationException and so reaches the caller.
                        cProd.Stock = Convert.ToInt64(sData);
                        break;
                    case "lowlimit":
                        cProd.Low_Limit = Convert.ToInt64(sData);
                        break;
                    case "price":
                        // Convert.ToDecimal uses the current culture, so "1,5" reads as 1.5 under
                        // a comma-decimal culture.
                        cProd.Price = Convert.ToDecimal(sData);
                        break;
                    case "cost":
                        cProd.Cost = Convert.ToDecimal(sData);
                        break;
                    case "taxable":
                        // Convert.ToBoolean accepts only "True" or "False", in any case; "1"
                        // throws.
                        cProd.Taxable = Convert.ToBoolean(sData);
                        break;
                    case "taxable2":
                        cProd.Taxable2 = Convert.ToBoolean(sData);
                        break;
                    case "service":
                        cProd.Service = Convert.ToBoolean(sData);
                        break;
                    case "binlocation":
                        cProd.Bin_Location = sData;
                        break;
                    case "priceb":
                        cProd.PriceB = Convert.ToDecimal(sData);
                        break;
                    case "pricec":
                        cProd.PriceC = Convert.ToDecimal(sData);
                        break;
                    case "priced":
                        cProd.PriceD = Convert.ToDecimal(sData);
                        break;
                    default:
                        // Thrown only to be caught just below; it is the one exception type that
                        // catch takes.
                        throw new ApplicationException("Column name not found: " + sField);
                }
            }

            catch (ApplicationException)
            {
                //Skip field
            }
        }

    }


}
