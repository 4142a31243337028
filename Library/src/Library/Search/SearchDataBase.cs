using System;
using System.Data;
using Library.Infrastructure.Interface;
using Library.Infrastructure.Models;
using Library.Tools;

namespace Library.Search
{
    /// <summary>
    /// Base of the data classes that run SQL text through ExecuteSql and report errors in ErrorReturn.
    /// </summary>
    public class SearchDataBase : ISearchDataBase
    {
        protected string sErrorReturn = "";
        private DataTable dtDataOut;

        public string ErrorReturn
        {
            get { return sErrorReturn; }
        }

        public DataTable DataOut
        {
            get { return dtDataOut; }
            set { dtDataOut = value; }
        }

        /// <summary>
        /// Runs an SQL statement or an "sp_Name args" call on the current database.
        /// </summary>
        protected DataResult ExecuteSql(string sql)
        {
            TaltaTia.csData dbData = new TaltaTia.csData();

            dbData.ConnVistaDB = csGlobal.ConnectionString;
            dbData.SQL = sql;
            dbData.FillDataTableVistaDB();

            if (dbData.ErrorReturn != "")
            {
                dbData.ErrorReturn += " " + sql + Environment.NewLine;
            }

            return new DataResult { ErrorReturn = dbData.ErrorReturn, DataOut = dbData.DataOut };
        }
    }
}
