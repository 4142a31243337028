using System;
using TaltaTia;
using System.Windows.Forms;
using System.Data;
using Library.Tools;


namespace ProductCategories
{
    /// <summary>
    /// Holds one product category's fields and the last result table. Each method opens its own
    /// csData using the csGlobal.Conn connection string. Failures show only through ErrorReturn,
    /// which is set on failure and never cleared here.
    /// </summary>
    public class csProductCategories
    {
        #region Declarations

        private DataTable dtProductCategories = null;
        private string sErrorReturn = "";
        private long lngCategory_ID = 0;
        private string strCategory_Name = "";
        #endregion


        #region Public Access

        public DataTable ProductCategories
        {
            get { return dtProductCategories; }
            set { dtProductCategories = value; }
        }

        public string ErrorReturn
        {
            get { return sErrorReturn; }
            set { sErrorReturn = value; }
        }

        public long Category_ID
        {
            get { return lngCategory_ID; }
            set { lngCategory_ID = value; }
        }

        public string Category_Name
        {
            get { return strCategory_Name; }
            set { strCategory_Name = value; }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Loads the category named by Category_ID. Only the first row is copied into the
        /// properties. A DBNull column turns into "" through ToString, so that property keeps its
        /// previous value.
        /// </summary>
        public void SelectProductCategories()
        {
            // Category_ID is a long, so the command text is plain digits, for example
            // "sp_ProductCategories_Select 7".
            string strSQL = "sp_ProductCategories_Select " + Category_ID;

            csGlobal clsGl = new csGlobal();
            csData clsData = new csData();
            DataRow dtRow = null;


            clsData.ConnVistaDB = clsGl.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.FillDataTableVistaDB();

            if (clsData.ErrorReturn == "")
            {
                dtProductCategories = clsData.DataOut;

                if (dtProductCategories.Rows.Count > 0)
                {
                    dtRow = dtProductCategories.Rows[0];
                    if (dtRow["Category_ID"].ToString() != "")
                    { Category_ID = Convert.ToInt64(dtRow["Category_ID"].ToString()); }
                    if (dtRow["Category_Name"].ToString() != "")
                    { Category_Name = dtRow["Category_Name"].ToString(); }
                }
            }
            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
            clsGl = null;
        }

       
        /// <summary>
        /// Looks up an ID by exact name. Single quotes are doubled, so Men's Wear is sent as
        /// 'Men''s Wear'. A null name is searched as an empty string.
        /// </summary>
        public void GetCategoryID()
        {
            string strSQL = "Select Top 1 Category_ID From tblProductCategories Where Category_Name = '" + (Category_Name ?? "").Replace("'", "''") + "'";

            csGlobal clsGl = new csGlobal();
            csData clsData = new csData();

            clsData.ConnVistaDB = clsGl.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.FillDataTableVistaDB();

            // Reset before the result is read, so no match, a NULL ID or a failed query all leave
            // Category_ID at 0.
            Category_ID = 0;
            if (clsData.ErrorReturn == "")
            {
                // The one-column lookup replaces whatever table an earlier select left in
                // ProductCategories.
                dtProductCategories = clsData.DataOut;

                if (dtProductCategories.Rows.Count > 0)
                {
                    DataRow dtRow = dtProductCategories.Rows[0];
                    if (dtRow["Category_ID"].ToString() != "")
                    { Category_ID = Convert.ToInt64(dtRow["Category_ID"].ToString()); }
                   
                }
            }
            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
            clsGl = null;
        }
      

        public void SelectProductCategoriesAll()
        {
            string strSQL = "sp_ProductCategories_Select_All";

            csGlobal clsGl = new csGlobal();
            csData clsData = new csData();


            clsData.ConnVistaDB = clsGl.Conn.ToString();
            clsData.SQL = strSQL;
            clsData.FillDataTableVistaDB();

            if (clsData.ErrorReturn == "")
            {
                dtProductCategories = clsData.DataOut;
            }

            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
            clsGl = null;
        }

        public void UpdateProductCategories()
        {
            csGlobal clsGl = new csGlobal();
            csData clsData = new csData();


            clsData.ConnVistaDB = clsGl.Conn.ToString();

            clsData.SetCommandUpdate("sp_ProductCategories_Update");
            // Convert.ToInt32 throws OverflowException for an ID above Int32.MaxValue, before the
            // command runs.
            clsData.SetParameterInt("@Category_ID", Convert.ToInt32(lngCategory_ID));
            clsData.SetParameterVarChar("@Category_Name", strCategory_Name);
            clsData.ExecuteUpdateSQL();

            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
            clsGl = null;
        }

        public void InsertProductCategories()
        {
            csGlobal clsGl = new csGlobal();
            csData clsData = new csData();


            clsData.ConnVistaDB = clsGl.Conn.ToString();

            clsData.SetCommandInsert("sp_ProductCategories_Insert");
            clsData.SetParameterInt("@Category_ID", Convert.ToInt32(lngCategory_ID));
            clsData.SetParameterVarChar("@Category_Name", strCategory_Name);
            clsData.ExecuteInsertSQL();

            // Assigned before ErrorReturn is checked, so Category_ID changes even when the insert
            // reports an error.
            Category_ID = clsData.InsertID;

            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
            clsGl = null;
        }

        public void DeleteProductCategories()
        {
            csGlobal clsGl = new csGlobal();
            csData clsData = new csData();


            clsData.ConnVistaDB = clsGl.Conn.ToString();

            clsData.SetCommandUpdate("sp_ProductCategories_Delete");
            clsData.SetParameterInt("@Category_ID", Convert.ToInt32(lngCategory_ID));
            clsData.ExecuteUpdateSQL();

            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }

            clsData = null;
            clsGl = null;
        }


   
        #endregion

    }
}
