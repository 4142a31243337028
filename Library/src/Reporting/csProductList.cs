/*
 * Runs the product list procedure without arguments and writes its result to Product_List.xml.
 */
using Library.Tools.Helpers;
using TaltaTia;

namespace Reporting
{
    public class csProductList : ReportBase
    {
        public csProductList()
            : base("Product_List.xml")
        { }

        public void ProductList()
        {
            FillReportData("sp_Report_Products_List", XmlPath, false);
        }

    }
}
