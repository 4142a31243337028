/*
 * Loads sales and purchase history rows for one product and reads its sales totals into Retail,
 * Cost and Profit. SelectProductSalesHistory fetches the rows and then calls SelectProfitProfit,
 * so one call fills both the rows and the totals. Purchase history goes into the same Products
 * table.
 */
using System;
using System.Data;
using Library.Search;
using Library.Infrastructure.Models;
using TaltaTia;
using Library.Tools;
namespace Products
{
    public class csProductsHistory : SearchDataBase 
    {
        /// <summary>
        /// Holds sales history or purchase history, whichever loaded last.
        /// </summary>
        DataTable dtProducts = null;
        /// <summary>
        /// The totals table from sp_Product_Sales_History_Total.
        /// </summary>
        DataTable dtDataOut = null;

        decimal decRetail = 0;
        decimal decCost = 0;
        decimal decProfit = 0;

        long lngProduct_ID = 0;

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
        public DataTable Dataout
        {
            get
            {
                return dtDataOut;
            }
            set
            {
                dtDataOut = value;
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
        public decimal Retail
        {
            get
            {
                return decRetail;
            }
            set
            {
                decRetail = value;
            }
        }
        public decimal Profit
        {
            get
            {
                return decProfit;
            }
            set
            {
                decProfit = value;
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

        /// <summary>
        /// Loads the sales rows for Product_ID and, only if that succeeds, the totals. A failure
        /// changes nothing and records no message in sErrorReturn.
        /// </summary>
        public void SelectProductSalesHistory()
        {
            string strSQL = "sp_Product_Sales_History " + Product_ID;

            DataResult result = ExecuteSql(strSQL);

            if (result.ErrorReturn == "")
            {
                dtProducts = result.DataOut;

                SelectProfitProfit();
            }
        }

        /// <summary>
        /// Reads the first totals row: Total goes into Retail, and Cost and Profit go into the
        /// properties of the same names. A blank column leaves that total at 0, and no rows leaves
        /// all three at 0. On failure the totals keep their old values.
        /// </summary>
        public void SelectProfitProfit()
        {
            string strSQL = "sp_Product_Sales_History_Total " + Product_ID;

            DataResult result = ExecuteSql(strSQL);
           
            if (result.ErrorReturn == "")
            {
                dtDataOut = result.DataOut;

                // Totals start at zero, so an earlier product's totals are not kept.
                Retail = 0;
                Cost = 0;
                Profit = 0;

                if (dtDataOut.Rows.Count != 0)
                {
                    DataRow dRow = dtDataOut.Rows[0];

                    if (dRow["Total"].ToString() != "")
                    {
                        Retail = Convert.ToDecimal(dRow["Total"].ToString());
                    }

                    if (dRow["Cost"].ToString() != "")
                    {
                        Cost = Convert.ToDecimal(dRow["Cost"].ToString());
                    }

                    if (dRow["Profit"].ToString() != "")
                    {
                        Profit = Convert.ToDecimal(dRow["Profit"].ToString());
                    }
                }
            }
            

           
        }

        /// <summary>
        /// Loads the purchase rows for Product_ID into dtProducts, replacing any sales rows. On
        /// failure the table is unchanged.
        /// </summary>
        public void SelectProductPuchaseHistory()
        {
            string strSQL = "sp_Product_Purchase_History " + Product_ID;

            DataResult result = ExecuteSql(strSQL);

            if (result.ErrorReturn == "")
            {
                dtProducts = result.DataOut;
            }


        }

    }
}
