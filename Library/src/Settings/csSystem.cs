/*
 * Supplies fixed choice lists for pricing level, cost or retail, and mark up or down, each built
 * in memory. It also runs one stored-procedure query that returns system counts into DataOut. Each
 * list getter rebuilds its table on every read, so every read returns a new table instance and a
 * table given to the setter is replaced at the next read.
 */
using System.Data;
using Library.Tools;

namespace Settings
{
    public class csSystem
    {
        private string sErrorReturn = "";
        private DataTable dtDataOut;
        private DataTable dtCostRetail;
        private DataTable dtMarkUpDown;
        private DataTable dtPricingLevel;

        public DataTable PricingLevel
        {
            get
            {
                // Rebuilds before returning, so changes made to a table returned earlier do not
                // carry into this one.
                this.FillPricingLevel();
                return dtPricingLevel;
            }
            set
            {
                dtPricingLevel = value;
            }
        }

        public DataTable CostRetail
        {
            get
            {
                this.FillCostRetail();
                return dtCostRetail;
            }
            set
            {
                dtCostRetail = value;
            }
        }

        public DataTable MarkUpDown
        {
            get
            {
                this.FillMarkUpDown();
                return dtMarkUpDown;
            }
            set
            {
                dtMarkUpDown = value;
            }
        }

        public DataTable DataOut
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

        public string ErrorReturn
        {
            get
            {
                return sErrorReturn;
            }
            set
            {
                sErrorReturn = value;
            }
        }


        /// <summary>
        /// Fills DataOut from a stored procedure with no arguments; on failure DataOut keeps its
        /// earlier value and ErrorReturn takes the message.
        /// </summary>
        public void SelectSystemCounts()
        {
            string sSQL = "sp_System_Count_Cust_Prods";
            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData cData = new TaltaTia.csData();
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = sSQL;
            cData.FillDataTableVistaDB();
            if (cData.ErrorReturn == "")
            {
                this.dtDataOut = cData.DataOut;
            }
            else
            {
                ErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }

        /// <summary>
        /// One column named MarkUpDown with the string rows "Mark Up" and "Mark Down".
        /// </summary>
        private void FillMarkUpDown()
        {

                dtMarkUpDown = new DataTable();
                dtMarkUpDown.Columns.Add("MarkUpDown");
                dtMarkUpDown.Rows.Add(new object[] { "Mark Up" });
                dtMarkUpDown.Rows.Add(new object[] { "Mark Down" });

        }

        private void FillCostRetail()
        {
                dtCostRetail = new DataTable();
                dtCostRetail.Columns.Add("CostRetail");
                dtCostRetail.Rows.Add(new object[] { "Cost" });
                dtCostRetail.Rows.Add(new object[] { "Retail" });

        }

        /// <summary>
        /// Four rows, A through D, in that order; A is also the level the customer import fills in
        /// when none is set.
        /// </summary>
        private void FillPricingLevel()
        {

                dtPricingLevel = new DataTable();
                dtPricingLevel.Columns.Add("PricingLevel");
                dtPricingLevel.Rows.Add(new object[] { "A" });
                dtPricingLevel.Rows.Add(new object[] { "B" });
                dtPricingLevel.Rows.Add(new object[] { "C" });
                dtPricingLevel.Rows.Add(new object[] { "D" });
        }

    }
}
