/*
 * Writes payments received within the date range to Payments_Received.xml by calling a stored
 * procedure with the two dates as arguments.
 */
using Library.Tools.Helpers;
using TaltaTia;

namespace Reporting
{
    public class csPaymentsReceived : RangeReportBase
    {
        public csPaymentsReceived()
            : base("Payments_Received.xml")
        {
        }

	    public void PaymentsReceived()
        {
            FillReportData("sp_Reports_Payments_Received" + RangeDate, XmlPath, false);
        }
    }
}
