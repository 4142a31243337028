/*
 * Represents one invoice line item as fields and loads, inserts, updates or deletes it through
 * stored procedures, keeping the linked product's stock in step with the saved quantity. Select,
 * Insert, Update and Delete forward to the matching InvoiceItems methods. The write methods pass
 * their parameters to csData with the connection string from csGlobal. Only when no error comes
 * back do they call UpdateStockLevel, which takes Quantity minus QuantityHold off the product's
 * Stock and then sets QuantityHold to Quantity. Because QuantityHold is filled when a row is
 * loaded, loading before editing and saving makes the stock change match the edit; failures go to
 * sErrorReturn.
 */
namespace InvoiceItems
{
    #region

    using System;
    using System.Data;
    using Library.Infrastructure.Interface;
    using Library.Search;
    using TaltaTia;
    using Products;
    using Library.Tools;

    #endregion



    /// <summary>
    ///     Invoice item data layer
    /// </summary>
    public class csInvoiceItem : SearchDataBase, IInvoiceItem
    {
        /// Private members
        #region Fields

        private long lngItem_ID;
        private long lngInvoice_ID;
        private long lngProduct_ID;
        private string strProduct_Number = "";
        private string strProduct_Name = "";
        private string strSKU = "";
        private string strDescription = "";
        private decimal decQuantity;
        /// <summary>
        /// Quantity already reflected in product stock: set from the loaded row and reset after
        /// each stock adjustment, e.g. loaded 5 and edited to 8 means the next save takes 3 from
        /// stock.
        /// </summary>
        private decimal decQuantityHold;
        private decimal decPrice;
        private decimal decCost;
        private bool blTaxable;
        private bool blTaxable2;
        private long lngItem_Order;
        private bool blMemo_Item;
        private string strBin_Location = "";
        private long lngEmployeeID;
        private string strDefault_Pricing = "";

        #endregion

        /// Object Instance Members
        #region Properties

        /// <summary>
        ///     gets/sets the Item_ID
        /// </summary>
        public long Item_ID
        {
            get { return lngItem_ID; }
            set { lngItem_ID = value; }
        }
        /// <summary>
        ///     gets/sets the Invoice_ID
        /// </summary>
        public long Invoice_ID
        {
            get { return lngInvoice_ID; }
            set { lngInvoice_ID = value; }
        }
        /// <summary>
        ///     gets/sets the Product_ID
        /// </summary>
        public long Product_ID
        {
            get { return lngProduct_ID; }
            set { lngProduct_ID = value; }
        }
        /// <summary>
        ///     gets/sets the Product_Number
        /// </summary>
        public string Product_Number
        {
            get { return this.strProduct_Number; }
            set { this.strProduct_Number = value; }
        }
        /// <summary>
        ///     gets/sets the Product_Name
        /// </summary>
        public string Product_Name
        {
            get { return this.strProduct_Name; }
            set { this.strProduct_Name = value; }
        }
        /// <summary>
        ///     gets/sets the SKU
        /// </summary>
        public string SKU
        {
            get { return this.strSKU; }
            set { this.strSKU = value; }
        }
        /// <summary>
        ///     gets/sets the Description
        /// </summary>
        public string Description
        {
            get { return this.strDescription; }
            set { this.strDescription = value; }
        }
        /// <summary>
        ///     gets/sets the Quantity
        /// </summary>
        public decimal Quantity
        {
            get { return decQuantity; }
            set { decQuantity = value; }
        }
        public decimal QuantityHold
        {
            get { return decQuantityHold; }
            set { decQuantityHold = value; }
        }
        /// <summary>
        ///     gets/sets the Price
        /// </summary>
        public decimal Price
        {
            get { return decPrice; }
            set { decPrice = value; }
        }
        /// <summary>
        ///     gets/sets the Cost
        /// </summary>
        public decimal Cost
        {
            get { return decCost; }
            set { decCost = value; }
        }
        /// <summary>
        ///     gets/sets the Taxable
        /// </summary>
        public bool Taxable
        {
            get { return blTaxable; }
            set { blTaxable = value; }
        }

        public bool Taxable2
        {
            get { return blTaxable2; }
            set { blTaxable2 = value; }
        }

        /// <summary>
        ///     gets/sets the Item_Order
        /// </summary>
        public long Item_Order
        {
            get { return lngItem_Order; }
            set { lngItem_Order = value; }
        }
        /// <summary>
        ///     gets/sets the Memo_Item
        /// </summary>
        public bool Memo_Item
        {
            get { return blMemo_Item; }
            set { blMemo_Item = value; }
        }

        public string Bin_Location
        {
            get { return this.strBin_Location; }
            set { this.strBin_Location = value; }
        }

        public long EmployeeID
        {
            get { return lngEmployeeID; }
            set { lngEmployeeID = value; }
        }

        public string Default_Pricing
        {
            get { return this.strDefault_Pricing; }
            set { this.strDefault_Pricing = value; }
        }

        #endregion

        /// Other Members
        #region IObjData Members

        public void Select()
        {
            SelectInvoiceItems();
        }

        public void Insert()
        {
            InsertInvoiceItems();
        }

        public void Update()
        {
            UpdateInvoiceItems();
        }

        public void Delete()
        {
            DeleteInvoiceItems();
        }

        #endregion

        #region SelectInvoiceItems

        /// <summary>
        ///     Selects a record
        /// </summary>
        public void SelectInvoiceItems()
        {
            // Item_ID must be set first; it is appended to the procedure name as text.
            string strSQL = "sp_InvoiceItems_Select " + lngItem_ID;
            Library.Tools.csGlobal clsGlobal = new Library.Tools.csGlobal();
            csData clsData = new csData();
            DataRow drow = null;
            clsData.ConnVistaDB = clsGlobal.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.FillDataTableVistaDB();

            // A failed query leaves every field unchanged and puts the message in sErrorReturn.
            if ("" == clsData.ErrorReturn)
            {
                DataTable dt = clsData.DataOut;

                // With no matching row every field keeps its current value and no error is
                // recorded.
                if (0 != dt.Rows.Count)
                {
                    drow = dt.Rows[0];
                    // Each column is copied only when its text is non-empty, so a DBNull value,
                    // which prints as empty, leaves the field as it was instead of failing in
                    // Convert.
                    if ("" != drow["Item_ID"].ToString()) Item_ID = Convert.ToInt64(drow["Item_ID"].ToString());
                    if ("" != drow["Invoice_ID"].ToString()) Invoice_ID = Convert.ToInt64(drow["Invoice_ID"].ToString());
                    if ("" != drow["Product_ID"].ToString()) Product_ID = Convert.ToInt64(drow["Product_ID"].ToString());
                    if ("" != drow["Product_Number"].ToString()) Product_Number = drow["Product_Number"].ToString();
                    if ("" != drow["Product_Name"].ToString()) Product_Name = drow["Product_Name"].ToString();
                    if ("" != drow["SKU"].ToString()) SKU = drow["SKU"].ToString();
                    if ("" != drow["Description"].ToString()) Description = drow["Description"].ToString();
                    if ("" != drow["Quantity"].ToString())
                    {
                        // Both take the stored quantity so a later save measures its stock change
                        // from what the database holds.
                        Quantity = Convert.ToDecimal(drow["Quantity"].ToString());
                        QuantityHold = Convert.ToDecimal(drow["Quantity"].ToString());
                    }
                    if ("" != drow["Price"].ToString()) Price = Convert.ToDecimal(drow["Price"].ToString());
                    if ("" != drow["Cost"].ToString()) Cost = Convert.ToDecimal(drow["Cost"].ToString());
                    if ("" != drow["Taxable"].ToString()) Taxable = Convert.ToBoolean(drow["Taxable"].ToString());
                    if ("" != drow["Taxable2"].ToString()) Taxable2 = Convert.ToBoolean(drow["Taxable2"].ToString());
                    if ("" != drow["Item_Order"].ToString()) Item_Order = Convert.ToInt64(drow["Item_Order"].ToString());
                    if ("" != drow["Memo_Item"].ToString()) Memo_Item = Convert.ToBoolean(drow["Memo_Item"].ToString());
                    if ("" != drow["Bin_Location"].ToString()) Bin_Location = drow["Bin_Location"].ToString();
                    if ("" != drow["EmployeeID"].ToString()) EmployeeID = Convert.ToInt64(drow["EmployeeID"].ToString());
                    if ("" != drow["Default_Pricing"].ToString()) Default_Pricing = drow["Default_Pricing"].ToString();
                } // end if
            } // end if
            else
                sErrorReturn = clsData.ErrorReturn;
            clsData = null;
        } // end Function

        #endregion

        #region UpdateInvoiceItems

        /// <summary>
        ///     Updates a record
        /// </summary>
        public void UpdateInvoiceItems()
        {
            csGlobal clsGlobal = new csGlobal();
            csData clsData = new csData();
            clsData.ConnVistaDB = clsGlobal.Conn.ToString();
            // Every field is sent as a parameter, so each must hold its intended value before the
            // call.
            clsData.SetCommandUpdate("sp_InvoiceItems_Update");
            // Long fields are narrowed with Convert.ToInt32, which throws OverflowException for
            // values outside the Int32 range.
            clsData.SetParameterInt("@Item_ID", Convert.ToInt32(lngItem_ID));
            clsData.SetParameterInt("@Invoice_ID", Convert.ToInt32(lngInvoice_ID));
            clsData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
            clsData.SetParameterVarChar("@Product_Number", strProduct_Number);
            clsData.SetParameterVarChar("@Product_Name", strProduct_Name);
            clsData.SetParameterVarChar("@SKU", strSKU);
            clsData.SetParameterVarChar("@Description", strDescription);
            clsData.SetParameterDecimal("@Quantity", Convert.ToDecimal(decQuantity));
            clsData.SetParameterDecimal("@Price", Convert.ToDecimal(decPrice));
            clsData.SetParameterDecimal("@Cost", Convert.ToDecimal(decCost));
            clsData.SetParameterBit("@Taxable", Convert.ToBoolean(blTaxable));
            clsData.SetParameterBit("@Taxable2", Convert.ToBoolean(blTaxable2));
            clsData.SetParameterInt("@Item_Order", Convert.ToInt32(lngItem_Order));
            clsData.SetParameterBit("@Memo_Item", Convert.ToBoolean(blMemo_Item));
            clsData.SetParameterVarChar("@Bin_Location", strBin_Location);
            clsData.SetParameterInt("@EmployeeID", Convert.ToInt32(lngEmployeeID));
            clsData.SetParameterVarChar("@Default_Pricing", strDefault_Pricing);
            // The outcome is read from clsData.ErrorReturn below, not from a return value.
            clsData.ExecuteUpdateSQL();

            // Stock moves only after the row was written without error.
            if ("" == clsData.ErrorReturn)
                UpdateStockLevel();
            else
                sErrorReturn = clsData.ErrorReturn;
            clsData = null;
        } // end Function

        #endregion

        #region DeleteInvoiceItems

        /// <summary>
        ///     Deletes a record
        /// </summary>
        public void DeleteInvoiceItems()
        {
            // Reloading sets QuantityHold to the stored quantity; with Quantity then 0,
            // UpdateStockLevel works out 0 minus that, e.g. a stored 4 gives -4 and stock rises by
            // 4.
            SelectInvoiceItems();
            Quantity = 0;

            csGlobal clsGlobal = new csGlobal();
            csData clsData = new csData();
            clsData.ConnVistaDB = clsGlobal.Conn.ToString();
            clsData.SetCommandUpdate("sp_InvoiceItems_Delete");
            clsData.SetParameterInt("@Item_ID", Convert.ToInt32(lngItem_ID));
            // Only the key is sent; the other loaded fields matter only for the stock adjustment
            // that follows.
            clsData.ExecuteUpdateSQL();

            // If the delete fails, stock is not touched but Quantity stays 0 on this object.
            if ("" == clsData.ErrorReturn)
                UpdateStockLevel();
            else
                sErrorReturn = clsData.ErrorReturn;
            clsData = null;
        } // end Function

        #endregion

        #region InsertInvoiceItems

        /// <summary>
        ///     Inserts a record
        /// </summary>
        public void InsertInvoiceItems()
        {
            csGlobal clsGlobal = new csGlobal();
            csData clsData = new csData();
            clsData.ConnVistaDB = clsGlobal.Conn.ToString();
            clsData.SetCommandInsert("sp_InvoiceItems_Insert");
            clsData.SetParameterInt("@Item_ID", Convert.ToInt32(lngItem_ID));
            clsData.SetParameterInt("@Invoice_ID", Convert.ToInt32(lngInvoice_ID));
            clsData.SetParameterInt("@Product_ID", Convert.ToInt32(lngProduct_ID));
            clsData.SetParameterVarChar("@Product_Number", strProduct_Number);
            clsData.SetParameterVarChar("@Product_Name", strProduct_Name);
            clsData.SetParameterVarChar("@SKU", strSKU);
            clsData.SetParameterVarChar("@Description", strDescription);
            clsData.SetParameterDecimal("@Quantity", Convert.ToDecimal(decQuantity));
            clsData.SetParameterDecimal("@Price", Convert.ToDecimal(decPrice));
            clsData.SetParameterDecimal("@Cost", Convert.ToDecimal(decCost));
            clsData.SetParameterBit("@Taxable", Convert.ToBoolean(blTaxable));
            clsData.SetParameterBit("@Taxable2", Convert.ToBoolean(blTaxable2));
            clsData.SetParameterInt("@Item_Order", Convert.ToInt32(lngItem_Order));
            clsData.SetParameterBit("@Memo_Item", Convert.ToBoolean(blMemo_Item));
            clsData.SetParameterVarChar("@Bin_Location", strBin_Location);
            clsData.SetParameterInt("@EmployeeID", Convert.ToInt32(lngEmployeeID));
            clsData.SetParameterVarChar("@Default_Pricing", strDefault_Pricing);
            clsData.ExecuteInsertSQL();

            if ("" == clsData.ErrorReturn)
            {
                // The new key from the insert replaces Item_ID so later updates and deletes target
                // the new row.
                this.lngItem_ID = clsData.InsertID;

                // On a newly created object QuantityHold is 0, so the whole Quantity is taken from
                // stock, e.g. inserting 3 lowers stock by 3.
                UpdateStockLevel();
            }
            else
                sErrorReturn = clsData.ErrorReturn;
            clsData = null;
        } // end Function

        #endregion

        /// <summary>
        ///     Adjusts the product stock by the change in quantity
        /// </summary>
        internal void UpdateStockLevel()
        {
            // An item with Product_ID 0 has no product to adjust; QuantityHold is still synced at
            // the end.
            if (Product_ID != 0)
            {
                // Positive when the quantity grew, so stock goes down; negative when it shrank, so
                // stock goes up.
                var quantityChange = Quantity - QuantityHold;

                csProducts objcsProducts = new csProducts();
                objcsProducts.Product_ID = Product_ID;
                // Loads the product so Stock and Service reflect the current row before the change
                // is applied.
                objcsProducts.SelectProducts();
                if (!objcsProducts.Service) // Skip Quantity Tracking if Service.
                {
                    // Convert.ToInt32 rounds a fractional change to the nearest whole number with
                    // ties to even, so 2.5 becomes 2 and 3.5 becomes 4.
                    objcsProducts.Stock = objcsProducts.Stock - Convert.ToInt32(quantityChange);
                    objcsProducts.UpdateProducts();
                }

                objcsProducts = null;
            }
            QuantityHold = Quantity; // The stock now holds the saved quantity.
        }

        /// <summary>
        /// Adds QuantityHold back to product stock without touching the item row, Quantity or
        /// QuantityHold, so each call adds the amount again; service products and Product_ID 0 are
        /// skipped.
        /// </summary>
        public void RestoreStockLevel()
        {
            if (Product_ID != 0)
            {
                var holdQTY = QuantityHold;

                csProducts objcsProducts = new csProducts();
                objcsProducts.Product_ID = Product_ID;
                objcsProducts.SelectProducts();
                if (!objcsProducts.Service) // Skip Quantity Tracking if Service.
                {
                    // The held quantity is rounded to a whole number by Convert.ToInt32 before
                    // being added, as in UpdateStockLevel.
                    objcsProducts.Stock = objcsProducts.Stock + Convert.ToInt32(holdQTY);
                    objcsProducts.UpdateProducts();
                }

                objcsProducts = null;
            }
        }
    } // Class
} // Namespace
