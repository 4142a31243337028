/*
 * Fetches credit notes dated within the range set on the base class into the Credit_Notes.xml
 * report file.
 */
using Library.Tools.Helpers;
using TaltaTia;

namespace Reporting
{
	public class CreditNotesReport : RangeReportBase
	{
		public CreditNotesReport() : base("Credit_Notes.xml")
		{
		}

		public void ReportDetails()
		{
			FillReportData("SELECT * FROM [vw_Report_CreditNotes] WHERE [CreditNote_Date]" + RangeDateBetween, XmlPath, false);
		}
	}
}
