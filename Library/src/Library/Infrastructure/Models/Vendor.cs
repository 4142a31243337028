/*
 * Carries one vendor row as plain read-write properties behind IVendor, with no checks or logic of
 * its own. Strings start as null and numbers as zero until a caller sets them.
 */
using System;
using Library.Infrastructure.Interface;

namespace Library.Infrastructure.Models
{
    /// <summary>
    /// Plain data holder for one vendor row (tblVendors), filled by name from sp_Vendors_Select.
    /// </summary>
    public class Vendor : IVendor
    {
        public Int64 Vendor_ID { get; set; }
        public string Terms { get; set; }
        public string Acct_Number { get; set; }
        public string Company_Name { get; set; }
        public string First_Name { get; set; }
        public string Last_Name { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string email { get; set; }
        public string website { get; set; }
        public string Contact_Name { get; set; }
        /// <summary>
        /// Date_Started, LastCrg and LastPayment are non-nullable DateTime, so they start at
        /// DateTime.MinValue and cannot hold null for a vendor without such a date.
        /// </summary>
        public DateTime Date_Started { get; set; }
        public string FedTaxNo { get; set; }
        public string StateTaxNo { get; set; }
        public DateTime LastCrg { get; set; }
        /// <summary>
        /// The amounts and CreditLimit are decimal and default to 0.
        /// </summary>
        public decimal AmtLastCrg { get; set; }
        public DateTime LastPayment { get; set; }
        public decimal AmtLastPayment { get; set; }
        public decimal CreditLimit { get; set; }
        public string Comments { get; set; }
        public string UserID { get; set; }
    }
}
