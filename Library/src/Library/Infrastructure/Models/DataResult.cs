using System.Data;
using Library.Infrastructure.Interface;

namespace Library.Infrastructure.Models
{
    /// <summary>
    /// Result of an SQL text query: the filled table, or the error text ("" on success).
    /// </summary>
    public class DataResult : ISearchDataBase
    {
        private string sErrorReturn = "";
        private DataTable dtDataOut;

        public string ErrorReturn
        {
            get { return sErrorReturn; }
            set { sErrorReturn = value; }
        }

        public DataTable DataOut
        {
            get { return dtDataOut; }
            set { dtDataOut = value; }
        }
    }
}
