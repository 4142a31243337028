/*
 * Vendor record holding company, contact and address details, tax numbers, credit limit, comments
 * and a user id, plus the dates and amounts of the last charge and the last payment.
 */
using System;

namespace Library.Infrastructure.Interface
{
    /// <summary>
    /// Summary description for Vendor
    /// </summary>
    public interface IVendor
    {
        Int64 Vendor_ID { get;  set; }
        string Terms { get; set; }
        string Acct_Number { get; set; }
        string Company_Name { get; set; }
        string First_Name { get; set; }
        string Last_Name { get; set; }
        string Address { get; set; }
        string City { get; set; }
        string State { get; set; }
        string Zip { get; set; }
        string Country { get; set; }
        string Phone { get; set; }
        string Fax { get; set; }
        string email { get; set; }
        string website { get; set; }
        string Contact_Name { get; set; }
        DateTime Date_Started { get; set; }
        string FedTaxNo { get; set; }
        string StateTaxNo { get; set; }
        /// <summary>
        /// Paired with AmtLastCrg as a date and an amount, just as LastPayment pairs with
        /// AmtLastPayment.
        /// </summary>
        DateTime LastCrg { get; set; }
        decimal AmtLastCrg { get; set; }
        DateTime LastPayment { get; set; }
        decimal AmtLastPayment { get; set; }
        /// <summary>
        /// Decimal, like the amount fields, so it compares with them without conversion.
        /// </summary>
        decimal CreditLimit { get; set; }
        string Comments { get; set; }
        string UserID { get; set; }
    }
}
