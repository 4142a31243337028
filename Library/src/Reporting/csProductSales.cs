/*
 * Writes date-range product sales to Product_Sales.xml; true makes the base drop the first result
 * row from the file.
 */
namespace Reporting
{
    public class csProductSales : RangeReportBase
    {
        public csProductSales()
            : base("Product_Sales.xml")
        { }

	    public void ProductSales()
	    {
	        FillReportData("sp_Reports_Product_Sales" + RangeDate, XmlPath, true);
	    }
    }
}
