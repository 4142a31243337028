/*
 * Holds one shipping option (Ship_ID and Option_Name) plus a result table, and runs the stored
 * procedures that select one or all options and insert, update or delete one. Select results go to
 * DataOut, and the single select also copies the first row into the properties. Errors go to
 * ErrorReturn, which no method here clears.
 */
using System;
using System.Data;
using Library.Tools;

namespace Settings
{
    public class csShipping
    {
        private string sErrorReturn = "";
        private DataTable dtDataOut;
        private long lngShip_ID = 0;
        private string strOption_Name = "";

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

        public long Ship_ID
        {
            get
            {
                return lngShip_ID;
            }
            set
            {
                lngShip_ID = value;
            }
        }

        public string Option_Name
        {
            get
            {
                return strOption_Name;
            }
            set
            {
                strOption_Name = value;
            }
        }

        public void SelectShipOptions()
        {
            // Ship_ID is appended as text, so ID 7 gives "sp_ShipOptions_Select 7".
            string sSQL = "sp_ShipOptions_Select " + lngShip_ID;
            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData cData = new TaltaTia.csData();
            DataRow dr = null;

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = sSQL;
            cData.FillDataTableVistaDB();
            if (cData.ErrorReturn == "")
            {
                dtDataOut = cData.DataOut;
                // With no rows, both properties keep their earlier values; empty or DBNull columns
                // are skipped the same way.
                if (dtDataOut.Rows.Count > 0)
                {
                    dr = dtDataOut.Rows[0];
                    if (dr["Ship_ID"].ToString() != "")
                    {
                        this.Ship_ID = Convert.ToInt64(dr["Ship_ID"].ToString());
                    }
                    if (dr["Option_Name"].ToString() != "")
                    {
                        this.Option_Name = dr["Option_Name"].ToString();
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
        /// Replaces DataOut with every option and leaves Ship_ID and Option_Name untouched.
        /// </summary>
        public void SelectShipOptionsAll()
        {
            string sSQL = "sp_ShipOptions_Select_All";
                        
            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData cData = new TaltaTia.csData();

            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = sSQL;
            cData.FillDataTableVistaDB();
            if (cData.ErrorReturn == "")
            {
                dtDataOut = cData.DataOut;
            }
            else
            {
                ErrorReturn = cData.ErrorReturn;
            }
            cData = null;

        }

        /// <summary>
        /// Writes both properties for the option with the current Ship_ID, so Option_Name must be
        /// set or selected first or the row takes whatever it holds, "" by default.
        /// </summary>
        public void UpdateShipOptions()
        {
            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData cData = new TaltaTia.csData();
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SetCommandUpdate("sp_ShipOptions_Update");
            // Convert.ToInt32 throws OverflowException when Ship_ID exceeds the Int32 range,
            // before the command runs.
            cData.SetParameterInt("@Ship_ID", Convert.ToInt32(this.lngShip_ID));
            cData.SetParameterVarChar("@Option_Name", strOption_Name);
            cData.ExecuteUpdateSQL();
            if (cData.ErrorReturn != "")
            {
                ErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }

        public void InsertShipOptions()
        {
            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData cData = new TaltaTia.csData();
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            // The caller supplies Ship_ID; this method passes it as given and reads no ID back.
            cData.SetCommandInsert("sp_ShipOptions_Insert");
            cData.SetParameterInt("@Ship_ID", Convert.ToInt32(this.lngShip_ID));
            cData.SetParameterVarChar("@Option_Name", strOption_Name);
            cData.ExecuteInsertSQL();
            if (cData.ErrorReturn != "")
            {
                ErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }

        public void DeleteShipOptions()
        {
            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData cData = new TaltaTia.csData();
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            // The delete runs through the same update command path, passing only the ID.
            cData.SetCommandUpdate("sp_ShipOptions_Delete");
            cData.SetParameterInt("@Ship_ID", Convert.ToInt32(this.lngShip_ID));
            cData.ExecuteUpdateSQL();
            if (cData.ErrorReturn != "")
            {
                ErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }

    }
}
