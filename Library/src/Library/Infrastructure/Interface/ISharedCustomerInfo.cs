/*
 * Adds customer name, number, email and phone on top of the billing and shipping fields of
 * IBillAndShipInfo.
 */
namespace Library.Infrastructure.Interface
{
    public interface  ISharedCustomerInfo : IBillAndShipInfo
    {
        string Customer_Name { get; set; }
        string Customer_Number { get; set; }
        string Customer_Email { get; set; }
        string Customer_Phone { get; set; }
    }
}
