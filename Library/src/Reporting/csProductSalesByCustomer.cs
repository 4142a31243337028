/*
 * Writes date-range product sales per customer to Product_Sales_By_Customer.xml, leaving out the
 * first result row.
 */
namespace Reporting
{
    public class csProductSalesByCustomer : RangeReportBase
    {
        public csProductSalesByCustomer()
            : base("Product_Sales_By_Customer.xml")
        { }

	    public void ProductSalesByCustomer()
	    {
            FillReportData("sp_Reports_Product_Sales_By_Customer" + RangeDate, XmlPath, true);
	    }
    }
}
