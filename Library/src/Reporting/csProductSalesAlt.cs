/*
 * Same as the product sales report but from the alternate procedure into Product_Sales_Alt.xml,
 * also dropping the first row.
 */
namespace Reporting
{
    public class csProductSalesAlt : RangeReportBase
    {
        public csProductSalesAlt()
            : base("Product_Sales_Alt.xml")
        { }

	    public void ProductSalesAlt()
        {
            FillReportData("sp_Reports_Product_Sales_Alt" + RangeDate, XmlPath, true);
        }
    }
}
