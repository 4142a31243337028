/*
 * Billing and shipping address contract implemented by ICreditNote. The billing and shipping
 * groups each declare the same seven string fields, name through country, and Ship_Address_Same
 * sits between them.
 */
namespace Library.Infrastructure.Interface
{
    public interface IBillAndShipInfo
    {
        string Bill_Name { get; set; }

        string Bill_Street1 { get; set; }

        string Bill_Street2 { get; set; }

        string Bill_City { get; set; }

        string Bill_State { get; set; }

        string Bill_Zip { get; set; }

        string Bill_Country { get; set; }

        /// <summary>
        /// Only a flag; nothing in this contract copies the billing values into the shipping
        /// fields.
        /// </summary>
        bool Ship_Address_Same { get; set; }

        string Ship_Name { get; set; }

        string Ship_Street1 { get; set; }

        string Ship_Street2 { get; set; }

        string Ship_City { get; set; }

        string Ship_State { get; set; }

        string Ship_Zip { get; set; }

        string Ship_Country { get; set; }
    }
}
