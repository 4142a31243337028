/*
 * Holds one quote's data as plain settable properties: identifiers, dates, customer contact
 * details, money totals, tax rates, template and print flags, and separate billing and shipping
 * address fields. It has no logic, so nothing here computes totals, checks dates or copies the
 * billing address to shipping; any such rule lives in the code that fills or reads these values.
 */
using System;
using Library.Infrastructure.Interface;

namespace Library.Infrastructure.Models
{
    /// <summary>
    /// One object serves five interfaces at once, so code written against any of them reads and
    /// writes the same property values on the same instance.
    /// </summary>
    public class QuoteItem : IQuoteItem, ISharedCustomerInfo, IBillAndShipInfo, ICalcTotals, IHasTemplate
    {
        public long Quote_ID { get; set; }
        public double Customer_ID { get; set; }
        public long Inhvoice_ID { get; set; }
        public string Quote_Number { get; set; }
        public DateTime Date_Created { get; set; }
        public DateTime Date_Updated { get; set; }
        public string Customer_Number { get; set; }
        public string Status { get; set; }
        public string Customer_Email { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Phone { get; set; }
        public string Quote_Notes { get; set; }
        /// <summary>
        /// Amounts are decimal while the tax rates below are double, so code that combines them
        /// must convert one type to the other.
        /// </summary>
        public decimal SubTotal { get; set; }
        public decimal Shipping { get; set; }
        public decimal Tax { get; set; }
        public decimal Tax2 { get; set; }
        public decimal BalanceDue { get; set; }
        public decimal Total { get; set; }
        public string PO { get; set; }
        public long EmployeeID { get; set; }
        public string Terms { get; set; }
        public DateTime Quote_Date { get; set; }
        public DateTime Pay_By { get; set; }
        /// <summary>
        /// These two can hold null; the other DateTime properties cannot and are DateTime.MinValue
        /// when never set.
        /// </summary>
        public DateTime? Emailed_On { get; set; }
        public DateTime? Printed_On { get; set; }
        public double Tax_Rate { get; set; }
        public double Tax_Rate2 { get; set; }
        public string Template { get; set; }
        public bool Print_Due_Date { get; set; }
        public bool No_Batch_Print { get; set; }
        public bool Recur_Autopay { get; set; }
        public DateTime Valid_Until { get; set; }
        public double Ship_Option { get; set; }
        public string Ship_Other { get; set; }
        public string BillTo_Text { get; set; }
        public string ShipTo_Text { get; set; }
        public string Bill_State_Other { get; set; }
        public string Ship_State_Other { get; set; }
        public string Bill_Name { get; set; }
        public string Bill_Street1 { get; set; }
        public string Bill_Street2 { get; set; }
        public string Bill_City { get; set; }
        public string Bill_State { get; set; }
        public string Bill_Zip { get; set; }
        public string Bill_Country { get; set; }
        /// <summary>
        /// Only a stored flag: the Ship_ fields below are kept separately and are not filled from
        /// the Bill_ fields here.
        /// </summary>
        public bool Ship_Address_Same { get; set; }
        public string Ship_Name { get; set; }
        public string Ship_Street1 { get; set; }
        public string Ship_Street2 { get; set; }
        public string Ship_City { get; set; }
        public string Ship_State { get; set; }
        public string Ship_Zip { get; set; }
        public string Ship_Country { get; set; }
    }
}
