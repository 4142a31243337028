using System.Data;
using Library.Search;
using Library.Tools;
using Library.Tools.Helpers;
using TaltaTia;

namespace Reporting
{
	public abstract class ReportBase: SearchDataBase
	{
		protected string XmlFileName = "";
        private DataTable dtReportOut;

		protected ReportBase(string xmlFileName)
		{
			XmlFileName = xmlFileName;
		}

		public DataTable ReportOut
		{
			get { return dtReportOut; }
			set { dtReportOut = value; }
		}

		public string Sql { get; set; }
		public string Connection { get; set; }

		protected string XmlPath
		{
			get { return PathHelper.GetXmlFromData(XmlFileName); }
		}

		/// <summary>
		/// Runs the query and writes the rows with their schema to the XML file. On error only
		/// sErrorReturn is set and the XML file is left as it was.
		/// </summary>
		protected void FillReportData(string sql, string xmlpath, bool deleteFirstRow = false)
		{
			Sql = sql;
			sErrorReturn = "";
			Connection = csGlobal.ConnectionString;

			var p = new csData {ConnVistaDB = csGlobal.ConnectionString, SQL = sql};
			p.FillDataTableVistaDB();
			if (p.ErrorReturn == "")
			{
				dtReportOut = p.DataOut;
				if (deleteFirstRow && dtReportOut.Rows.Count > 0)
				{
					// Delete only marks the row as deleted: ReportOut keeps it in that state,
					// and WriteXml (not a DiffGram) leaves it out of the file.
					dtReportOut.Rows[0].Delete();
				}
				
				dtReportOut.WriteXml(xmlpath, XmlWriteMode.WriteSchema);
			}
			else
			{
				sErrorReturn = p.ErrorReturn;
			}
		}
	}
}
