/*
 * Fetches profit totals for one quote. SelectInvoiceProfit runs sp_QuoteItems_Profit with
 * Quote_ID, keeps the whole table in Dataout, and copies Retail, Cost and Profit from the first
 * row into decimal properties. The three totals are taken from the procedure as they are; nothing
 * is calculated here. Errors from csData go to ErrorReturn.
 */
using System;
using System.Data;

namespace QuoteItems
{
    public class csQuoteProfit
    {
        private string sErrorReturn = "";

        #region Variable Section
        /// <summary>
        /// Replaced by each successful call; the setter lets a caller supply a table directly.
        /// </summary>
        DataTable dtDataOut;
        private long lngQuote_ID;
        /// <summary>
        /// Defaults to 0 and stays 0 when the row has null totals or no row comes back.
        /// </summary>
        private decimal decRetail;
        private decimal decCost;
        private decimal decProfit;
        #endregion

        public DataTable Dataout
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
        public decimal Retail
        {
            set
            {
                decRetail = value;
            }
            get
            {
                return decRetail;
            }
        }
        public decimal Profit
        {
            set
            {
                decProfit = value;
            }
            get
            {
                return decProfit;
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

        public void SelectInvoiceProfit()
        {
            // lngQuote_ID is turned into text by string concatenation, so Quote_ID 42 gives
            // "sp_QuoteItems_Profit 42".
            string pstrSQL = "sp_QuoteItems_Profit " + lngQuote_ID;
            DataRow dr = null;
            Library.Tools.csGlobal globals = new Library.Tools.csGlobal();
            TaltaTia.csData data = new TaltaTia.csData();

            data.ConnVistaDB = globals.Conn.ToString();
            data.SQL = pstrSQL;
            data.FillDataTableVistaDB();
            if (data.ErrorReturn == "")
            {
                dtDataOut = data.DataOut;
                // An empty result leaves Retail, Cost and Profit at their previous values without
                // recording an error.
                if (dtDataOut.Rows.Count > 0)
                {
                    dr = dtDataOut.Rows[0];
                    // Null columns read as "" and are skipped; a value such as "125.50" is parsed
                    // with the current culture into 125.50.
                    if (dr["Retail"].ToString() != "")
                    {
                        Retail = Convert.ToDecimal(dr["Retail"].ToString());
                    }
                    if (dr["Cost"].ToString() != "")
                    {
                        Cost = Convert.ToDecimal(dr["Cost"].ToString());
                    }
                    if (dr["Profit"].ToString() != "")
                    {
                        Profit = Convert.ToDecimal(dr["Profit"].ToString());
                    }
                }
            }
            else
            {
                // The totals and Dataout keep their prior values when the query fails.
                ErrorReturn = data.ErrorReturn;
            }
            data = null;
        }
    }
}
