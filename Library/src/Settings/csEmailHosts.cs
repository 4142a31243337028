/*
 * Holds one email host record (name, SMTP server and port, keyed by EmailHostsID) along with a
 * table of hosts, and moves them to and from the database through stored procedures.
 * SelectAllEmailHosts fills EmailHosts with every host. SelectEmailHosts loads the host with the
 * set ID into the properties, and UpdateEmailHosts writes the properties back. No method here
 * clears ErrorReturn, so a message stays until the caller resets it.
 */
using System;
using System.Data;
using Library.Tools;

namespace Settings
{
    public class csEmailHosts
    {
        private DataTable dtEmailHosts;
        private long lngEmailHostsID = 0;
        private string strEmailHostsName = "";
        private string strEmailHostsSMTP = "";
        /// <summary>
        /// Stays 0 until a select reads a nonempty port or a caller sets it.
        /// </summary>
        private long lngEmailHostsPort = 0;
        private string sErrorReturn = "";

        public DataTable EmailHosts
        {
            get
            {
                return dtEmailHosts;
            }
            set
            {
                dtEmailHosts = value;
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

        public long EmailHostsID
        {
            get
            {
                return lngEmailHostsID;
            }
            set
            {
                lngEmailHostsID = value;
            }
        }

        public string EmailHostsName
        {
            get
            {
                return strEmailHostsName;
            }
            set
            {
                strEmailHostsName = value;
            }
        }

        public string EmailHostsSMTP
        {
            get
            {
                return strEmailHostsSMTP;
            }
            set
            {
                strEmailHostsSMTP = value;
            }
        }

        public long EmailHostsPort
        {
            get
            {
                return lngEmailHostsPort;
            }
            set
            {
                lngEmailHostsPort = value;
            }
        }

        public void SelectAllEmailHosts()
        {
            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData cData = new TaltaTia.csData();
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = "sp_EmailHosts_Select_All";
            cData.FillDataTableVistaDB();
            // The two checks cover both outcomes: the table is replaced only on success, and the
            // error is copied only on failure.
            if (cData.ErrorReturn == "")
            {
                dtEmailHosts = cData.DataOut;
            }

            if (cData.ErrorReturn != "")
            {
                ErrorReturn = cData.ErrorReturn;
            }
            cData = null;
            
        }

        public void SelectEmailHosts()
        {
            // The ID is appended as text, so ID 3 gives "sp_EmailHosts_Select 3".
            string sSQL = "sp_EmailHosts_Select " + EmailHostsID;
            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData cData = new TaltaTia.csData();
            DataRow dr = null;

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = sSQL;
            cData.FillDataTableVistaDB();
            if (cData.ErrorReturn == "")
            {
                dtEmailHosts = cData.DataOut;
                // With no rows the properties keep whatever they held before.
                if (dtEmailHosts.Rows.Count > 0)
                {
                    dr = dtEmailHosts.Rows[0];
                    // A DBNull or empty column reads as "" and leaves its property unchanged
                    // rather than blanking it.
                    if (dr["EmailHostsName"].ToString() != "")
                    {
                        EmailHostsName = dr["EmailHostsName"].ToString();
                    }
                    if (dr["EmailHostsSMTP"].ToString() != "")
                    {
                        EmailHostsSMTP = dr["EmailHostsSMTP"].ToString();
                    }
                    if (dr["EmailHostsPort"].ToString() != "")
                    {
                        // A port value that is not a whole number throws here, uncaught by this
                        // method.
                        EmailHostsPort = Convert.ToInt64(dr["EmailHostsPort"].ToString());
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
        /// Sends every property, including unchanged ones, so the row takes exactly the values
        /// these fields hold.
        /// </summary>
        public void UpdateEmailHosts()
        {
            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData cData = new TaltaTia.csData();
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SetCommandUpdate("sp_EmailHosts_Update");
            // Convert.ToInt32 throws OverflowException for IDs or ports beyond the Int32 range,
            // before anything reaches the database.
            cData.SetParameterInt("@EmailHostsID",Convert.ToInt32(lngEmailHostsID));
            cData.SetParameterVarChar("@EmailHostsName", strEmailHostsName);
            cData.SetParameterVarChar("@EmailHostsSMTP", strEmailHostsSMTP);
            cData.SetParameterInt("@EmailHostsPort", Convert.ToInt32(lngEmailHostsPort));
            cData.ExecuteUpdateSQL();
            if (cData.ErrorReturn != "")
            {
                ErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }

    }
}
