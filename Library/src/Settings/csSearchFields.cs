using System;
using System.Data;
using TaltaTia;
using Library.Tools;

namespace Settings
{
    /// <summary>
    /// Reads saved search field settings
    /// </summary>
    public class csSearchFields
    {
        string sErrorReturn = "";
        string strSearchTable = "";
        string strSearchField = "";
        string strDisplayAs = "";
        private DataTable dtSearchFields;
        private long lngSearchSetID;
        /// <summary>
        /// Search settings returned by the last query
        /// </summary>
        public DataTable SearchFields { get { return dtSearchFields; } set { dtSearchFields = value; } }
        /// <summary>
        /// Standard Error Return
        /// </summary>
        public string ErrorReturn { get { return sErrorReturn; } set { sErrorReturn = value; } }
        /// <summary>
        /// SearchSetID of record selected
        /// </summary>
        public long SearchSetID { get { return lngSearchSetID; } set { lngSearchSetID = value; } }
        /// <summary>
        /// SearchTable of record selected
        /// </summary>
        public string SearchTable { get { return strSearchTable; } set { strSearchTable = value; } }
        /// <summary>
        /// SearchField of record selected
        /// </summary>
        public string SearchField { get { return strSearchField; } set { strSearchField = value; } }
        /// <summary>
        /// DisplayAs of record selected
        /// </summary>
        public string DisplayAs { get { return strDisplayAs; } set { strDisplayAs = value; } }
        /// <summary>
        /// Selects all search settings for the search table
        /// </summary>
        public void SelectSearchSettingsAll()
        {
            // SearchTable must not be null here, because ToString on it throws.
            string sSQL = "sp_SearchSettings_Select_All " + QuoteLiteral(SearchTable.ToString());
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = sSQL;
            cData.FillDataTableVistaDB();
            // An empty ErrorReturn means success. A failure leaves SearchFields holding the
            // previous result.
            if (cData.ErrorReturn == "")
            {
                dtSearchFields = cData.DataOut;
            }
            else
            {
                // ErrorReturn is only ever set, never cleared, so an earlier error still shows
                // after a later call succeeds.
                ErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }
        /// <summary>
        /// Gets setting when supplied with a field name. A setting must have been saved previously for this to work.
        /// </summary>
        public void SelectSearchSettingsField()
        {
            // Both values are quoted, so the procedure receives the table and the display name as
            // two string arguments. It matches on the display name, not on the field name.
            string sSQL = "sp_SearchSettings_Select_Settings_Field " + QuoteLiteral(SearchTable) + ", " + QuoteLiteral(DisplayAs);
            csGlobal cGlobal = new csGlobal();
            csData cData = new csData();
            DataRow drSearch = null;
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = sSQL;
            cData.FillDataTableVistaDB();
            if (cData.ErrorReturn == "")
            {
                dtSearchFields = cData.DataOut;
                // With no matching row, SearchFields holds the empty table and the other
                // properties keep their previous values.
                if (dtSearchFields.Rows.Count != 0)
                {
                    drSearch = dtSearchFields.Rows[0];
                    // A column that is empty or DBNull gives an empty string here, so that column
                    // leaves the property it maps to unchanged. A row can therefore mix new values
                    // with ones left from an earlier call.
                    if (drSearch["SearchSetID"].ToString() != "")
                    {
                        SearchSetID = Convert.ToInt64(drSearch["SearchSetID"].ToString());
                    }
                    if (drSearch["SearchTable"].ToString() != "")
                    {
                        SearchTable = drSearch["SearchTable"].ToString();
                    }
                    if (drSearch["SearchField"].ToString() != "")
                    {
                        SearchField = drSearch["SearchField"].ToString();
                    }
                    if (drSearch["DisplayAs"].ToString() != "")
                    {
                        DisplayAs = drSearch["DisplayAs"].ToString();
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
        /// Formats a value as a SQL string literal
        /// </summary>
        private static string QuoteLiteral(string sValue)
        {
            // Doubling each single quote keeps a value such as O'Brien inside one literal, giving
            // 'O''Brien'. A null value becomes the empty literal ''.
            return "'" + (sValue ?? "").Replace("'", "''") + "'";
        }
    }
}
