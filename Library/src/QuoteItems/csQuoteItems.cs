/*
 * Holds one quote item's columns as properties and moves them to and from the database through
 * stored procedures run by TaltaTia.csData. SelectQuoteItems reads one item by Item_ID and copies
 * its first row into the properties. SelectQuoteItemsAll loads every row for Quote_ID into the
 * QuoteItems table without touching the properties. UpdateQuoteItems, InsertQuoteItems and
 * DeleteQuoteItems send the current field values as named parameters, and InsertQuoteItems writes
 * the new key back to Item_ID. Each call creates its own csData with the connection string from
 * csGlobal.Conn, and errors it reports are copied into ErrorReturn.
 */
using System;
using System.Data;

namespace QuoteItems
{
    public class csQuoteItems
    {
        /// <summary>
        /// Empty means no error; a method only overwrites it when csData reports one, so it stays
        /// set across later successful calls unless a caller clears it.
        /// </summary>
        private string sErrorReturn = "";
        #region Private Variables
        /// <summary>
        /// Shared by SelectQuoteItems and SelectQuoteItemsAll; whichever ran last decides what
        /// QuoteItems returns.
        /// </summary>
        private DataTable dtDataOut;
        /// <summary>
        /// Key of the item: input to select, update and delete, and output of insert.
        /// </summary>
        private long      lngItem_ID;
        /// <summary>
        /// Parent quote key; read by SelectQuoteItemsAll and sent on insert and update.
        /// </summary>
        private long      lngQuote_ID;
        private long      lngProduct_ID;
        private string    strProduct_Number = "";
        private string    strProduct_Name = "";
        private string    strSKU = "";
        private string    strDescription = "";
        /// <summary>
        /// Quantity, price and cost stay decimal from the row to the parameters and are sent with
        /// SetParameterDecimal.
        /// </summary>
        private decimal   decQuantity;
        private decimal   decPrice;
        private decimal   decCost;
        private bool      blTaxable;
        private bool      blTaxable2;
        private long      lngItem_Order;
        private bool      blMemo_Item;
        private string    strBin_Location = "";
        private long      lngEmployeeID;
        private string    strDefault_Pricing = "";
        #endregion

        #region Public Variables
        /// <summary>
        /// Settable so a caller can hand in a table; SelectQuoteItems and SelectQuoteItemsAll
        /// replace it with their query result.
        /// </summary>
        public DataTable QuoteItems
        {
            set
            {
                dtDataOut = value;
            }
            get
            {
                return dtDataOut;
            }
        }
        /// <summary>
        /// Settable, so a caller can reset it to "" before the next call, since the methods never
        /// clear it themselves.
        /// </summary>
        public string ErrorReturn
        {
            set
            {
                sErrorReturn = value;
            }
            get
            {
                return sErrorReturn;
            }
        }
        public long Item_ID
        {
            set
            {
                lngItem_ID = value;
            }
            get
            {
                return lngItem_ID;
            }
        }
        public long Quote_ID
        {
            set
            {
                lngQuote_ID = value;
            }
            get
            {
                return lngQuote_ID;
            }
        }
        public long Product_ID
        {
            set
            {
                lngProduct_ID = value;
            }
            get
            {
                return lngProduct_ID;
            }
        }
        public string Product_Number
        {
            set
            {
                strProduct_Number = value;
            }
            get
            {
                return strProduct_Number;
            }
        }
        public string Product_Name
        {
            set
            {
                strProduct_Name = value;
            }
            get
            {
                return strProduct_Name;
            }
        }
        public string SKU
        {
            set
            {
                strSKU = value;
            }
            get
            {
                return strSKU;
            }
        }
        public string Description
        {
            set
            {
                strDescription = value;
            }
            get
            {
                return strDescription;
            }
        }
        public decimal Quantity
        {
            set
            {
                decQuantity = value;
            }
            get
            {
                return decQuantity;
            }
        }
        public decimal Price
        {
            set
            {
                decPrice = value;
            }
            get
            {
                return decPrice;
            }
        }
        public decimal Cost
        {
            set
            {
                decCost = value;
            }
            get
            {
                return decCost;
            }
        }
        public bool Taxable
        {
            set
            {
                blTaxable = value;
            }
            get
            {
                return blTaxable;
            }
        }
        public bool Taxable2
        {
            set
            {
                blTaxable2 = value;
            }
            get
            {
                return blTaxable2;
            }
        }
        public long Item_Order
        {
            set
            {
                lngItem_Order = value;
            }
            get
            {
                return lngItem_Order;
            }
        }
        public bool Memo_Item
        {
            set
            {
                blMemo_Item = value;
            }
            get
            {
                return blMemo_Item;
            }
        }
        public string Bin_Location
        {
            set
            {
                strBin_Location = value;
            }
            get
            {
                return strBin_Location;
            }
        }
        public long EmployeeID
        {
            set
            {
                lngEmployeeID = value;
            }
            get
            {
                return lngEmployeeID;
            }
        }
        public string Default_Pricing
        {
            set
            {
                strDefault_Pricing = value;
            }
            get
            {
                return strDefault_Pricing;
            }
        }
        #endregion

        /// <summary>
        /// Looks up one item by Item_ID; the procedure name and the number are joined into a single
        /// command string, so Item_ID 17 gives "sp_QuoteItems_Select 17".
        /// </summary>
        public void SelectQuoteItems()
        {
            string        pstrSQL   = "sp_QuoteItems_Select " + Item_ID.ToString();
            Library.Tools.csGlobal  globals = new Library.Tools.csGlobal();
            DataRow       dr        = null;
            TaltaTia.csData data      = new TaltaTia.csData();

            data.ConnVistaDB = globals.Conn.ToString();
            data.SQL = pstrSQL;
            data.FillDataTableVistaDB();
            if (data.ErrorReturn == "")
            {
                dtDataOut = data.DataOut;
                // With no rows nothing is copied and no error is recorded, so the properties keep
                // their earlier values.
                if (dtDataOut.Rows.Count > 0)
                {
                    dr = dtDataOut.Rows[0];
                    // A null column reads as "" through ToString, so each field is copied only
                    // when it has a value. A null keeps whatever the property already held, which
                    // matters when one instance is reused for several items.
                    if (dr["Item_ID"].ToString() != "")
                    {
                        // Numeric columns go through their string form and back, so
                        // Convert.ToInt64 and Convert.ToDecimal parse them with the current
                        // culture.
                        Item_ID = Convert.ToInt64(dr["Item_ID"].ToString());
                    }
                    if (dr["Quote_ID"].ToString() != "")
                    {
                        Quote_ID = Convert.ToInt64(dr["Quote_ID"].ToString());
                    }
                    if (dr["Product_ID"].ToString() != "")
                    {
                        Product_ID = Convert.ToInt64(dr["Product_ID"].ToString());
                    }
                    if (dr["Product_Number"].ToString() != "")
                    {
                        Product_Number = dr["Product_Number"].ToString();
                    }
                    if (dr["Product_Name"].ToString() != "")
                    {
                        Product_Name = dr["Product_Name"].ToString();
                    }
                    if (dr["SKU"].ToString() != "")
                    {
                        SKU = dr["SKU"].ToString();
                    }
                    if (dr["Description"].ToString() != "")
                    {
                        Description = dr["Description"].ToString();
                    }
                    if (dr["Quantity"].ToString() != "")
                    {
                        Quantity = Convert.ToDecimal(dr["Quantity"].ToString());
                    }
                    if (dr["Price"].ToString() != "")
                    {
                        Price = Convert.ToDecimal(dr["Price"].ToString());
                    }
                    if (dr["Cost"].ToString() != "")
                    {
                        Cost = Convert.ToDecimal(dr["Cost"].ToString());
                    }
                    // Convert.ToBoolean on a string accepts only "True" or "False" in any letter
                    // case, so these columns must read back as a bool or one of those words.
                    if (dr["Taxable"].ToString() != "")
                    {
                        Taxable = Convert.ToBoolean(dr["Taxable"].ToString());
                    }
                    if (dr["Taxable2"].ToString() != "")
                    {
                        Taxable2 = Convert.ToBoolean(dr["Taxable2"].ToString());
                    }
                    if (dr["Item_Order"].ToString() != "")
                    {
                        Item_Order = Convert.ToInt64(dr["Item_Order"].ToString());
                    }
                    if (dr["Memo_Item"].ToString() != "")
                    {
                        Memo_Item = Convert.ToBoolean(dr["Memo_Item"].ToString());
                    }
                    if (dr["Bin_Location"].ToString() != "")
                    {
                        Bin_Location = dr["Bin_Location"].ToString();
                    }
                    if (dr["EmployeeID"].ToString() != "")
                    {
                        EmployeeID = Convert.ToInt64(dr["EmployeeID"].ToString());
                    }
                    if (dr["Default_Pricing"].ToString() != "")
                    {
                        Default_Pricing = dr["Default_Pricing"].ToString();
                    }
                }
            }
            else
            {
                // Only the error text is recorded; dtDataOut and the properties keep their
                // previous values.
                ErrorReturn = data.ErrorReturn;
            }
            data = null;
        }

        /// <summary>
        /// Loads all items of the quote named by Quote_ID, e.g. "sp_QuoteItems_Select_All 8"; only
        /// dtDataOut changes, and the single-item properties are left as they are.
        /// </summary>
        public void SelectQuoteItemsAll()
        {
            string              pstrSQL    = "sp_QuoteItems_Select_All " + Quote_ID.ToString();
            Library.Tools.csGlobal  globals    = new Library.Tools.csGlobal();
            TaltaTia.csData       data       = new TaltaTia.csData();

            data.ConnVistaDB = globals.Conn.ToString();
            data.SQL = pstrSQL;
            data.FillDataTableVistaDB();
            if (data.ErrorReturn == "")
            {
                dtDataOut = data.DataOut;
            }
            else
            {
                ErrorReturn = data.ErrorReturn;
            }
            data = null;
        }

        /// <summary>
        /// Writes every field of the item identified by Item_ID from the current values, so a
        /// property that was never loaded or set is written with its default of 0, "" or false.
        /// </summary>
        public void UpdateQuoteItems()
        {
            Library.Tools.csGlobal globals = new Library.Tools.csGlobal();
            TaltaTia.csData     data    = new TaltaTia.csData();

            data.ConnVistaDB = globals.Conn.ToString();
            data.SetCommandUpdate("sp_QuoteItems_Update");
            // The key and order fields are held as long but sent as Int, so Convert.ToInt32 throws
            // OverflowException for any value outside the Int32 range before ExecuteUpdateSQL is
            // reached.
            data.SetParameterInt("@Item_ID",          Convert.ToInt32(lngItem_ID			   ));
            data.SetParameterInt("@Quote_ID",         Convert.ToInt32(lngQuote_ID			   ));
            data.SetParameterInt("@Product_ID",       Convert.ToInt32(lngProduct_ID		   ));
            data.SetParameterVarChar("@Product_Number",       strProduct_Number	   );
            data.SetParameterVarChar("@Product_Name",         strProduct_Name		   );
            data.SetParameterVarChar("@SKU",                  strSKU				       );
            data.SetParameterVarChar("@Description",          strDescription		   );
            // Convert.ToDecimal and Convert.ToBoolean here receive values already of that type and
            // return them unchanged.
            data.SetParameterDecimal("@Quantity",     Convert.ToDecimal(decQuantity		   ));
            data.SetParameterDecimal("@Price",        Convert.ToDecimal(decPrice			   ));
            data.SetParameterDecimal("@Cost",         Convert.ToDecimal(decCost 			   ));
            data.SetParameterBit("@Taxable",          Convert.ToBoolean(blTaxable	 		   ));
            data.SetParameterBit("@Taxable2",         Convert.ToBoolean(blTaxable2 		   ));
            data.SetParameterInt("@Item_Order",       Convert.ToInt32(lngItem_Order		   ));
            data.SetParameterBit("@Memo_Item",        Convert.ToBoolean(blMemo_Item		   ));
            data.SetParameterVarChar("@Bin_Location",         strBin_Location		   );
            data.SetParameterInt("@EmployeeID",       Convert.ToInt32(lngEmployeeID		   ));
            data.SetParameterVarChar("@Default_Pricing",      strDefault_Pricing	   );
            // Only a non-empty error text is copied; an empty one leaves ErrorReturn as it was.
            data.ExecuteUpdateSQL();
            if (data.ErrorReturn != "")
            {
                ErrorReturn = data.ErrorReturn;
            }
            data = null;
        }

        /// <summary>
        /// Adds a new item under Quote_ID; Item_ID is not sent, because the new key comes back from
        /// the insert.
        /// </summary>
        public void InsertQuoteItems()
        {
            Library.Tools.csGlobal globals = new Library.Tools.csGlobal();
            TaltaTia.csData     data    = new TaltaTia.csData();

            data.ConnVistaDB = globals.Conn.ToString();
            data.SetCommandInsert("sp_QuoteItems_Insert");
            data.SetParameterInt("@Quote_ID",         Convert.ToInt32(lngQuote_ID				));
            data.SetParameterInt("@Product_ID",       Convert.ToInt32(lngProduct_ID				));
            data.SetParameterVarChar("@Product_Number",       strProduct_Number		);
            data.SetParameterVarChar("@Product_Name",         strProduct_Name			);
            data.SetParameterVarChar("@SKU",                  strSKU					);
            data.SetParameterVarChar("@Description",          strDescription			);
            data.SetParameterDecimal("@Quantity",     Convert.ToDecimal(decQuantity				));
            data.SetParameterDecimal("@Price",        Convert.ToDecimal(decPrice				));
            data.SetParameterDecimal("@Cost",         Convert.ToDecimal(decCost					));
            data.SetParameterBit("@Taxable",          Convert.ToBoolean(blTaxable				));
            data.SetParameterBit("@Taxable2",         Convert.ToBoolean(blTaxable2				));
            // Item_Order is narrowed to Int32 like the keys, with the same overflow rule.
            data.SetParameterInt("@Item_Order",       Convert.ToInt32(lngItem_Order				));
            data.SetParameterBit("@Memo_Item",        Convert.ToBoolean(blMemo_Item				));
            data.SetParameterVarChar("@Bin_Location",         strBin_Location			);
            data.SetParameterInt("@EmployeeID",       Convert.ToInt32(lngEmployeeID				));
            data.SetParameterVarChar("@Default_Pricing",      strDefault_Pricing		);
            data.ExecuteInsertSQL();
            // This runs before the error check, so Item_ID is replaced by whatever InsertID holds
            // even when the insert reported an error.
            Item_ID = data.InsertID;
            if (data.ErrorReturn != "")
            {
                ErrorReturn = data.ErrorReturn;
            }
            data = null;
        }

        /// <summary>
        /// Removes the item identified by Item_ID; that one parameter is all the delete procedure
        /// receives.
        /// </summary>
        public void DeleteQuoteItems()
        {
            Library.Tools.csGlobal globals = new Library.Tools.csGlobal();
            TaltaTia.csData     data    = new TaltaTia.csData();

            data.ConnVistaDB = globals.Conn.ToString();
            // The delete procedure runs through the same command path as UpdateQuoteItems,
            // SetCommandUpdate followed by ExecuteUpdateSQL.
            data.SetCommandUpdate("sp_QuoteItems_Delete");
            data.SetParameterInt("@Item_ID", Convert.ToInt32(lngItem_ID));
            data.ExecuteUpdateSQL();
            if (data.ErrorReturn != "")
            {
                ErrorReturn = data.ErrorReturn;
            }
            data = null;
        }
    }
}
