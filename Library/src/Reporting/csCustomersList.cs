/*
 * Runs one of two customer stored procedures without arguments; both write to Customer_List.xml,
 * so each call replaces the previous output.
 */
using Library.Tools.Helpers;
using TaltaTia;

namespace Reporting
{
    public class csCustomersList : ReportBase
    {
       
        public csCustomersList()
            : base("Customer_List.xml")
        { }

        public void CustomerList()
        {
            FillReportData("sp_Reports_Customers_All", XmlPath, false);
        }

        public void CustomersBalance()
        {
            FillReportData("sp_Reports_Customers_Balance", XmlPath, false);
        }

    }
}
