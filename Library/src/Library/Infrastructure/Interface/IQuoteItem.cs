/*
 * Quote record mapped by its Table attribute to tblQuotes and keyed by Quote_ID. It combines the
 * customer, billing and shipping, totals and template contracts with quote dates, terms, notes,
 * print and payment flags, and shipping choices.
 */
using System;
using Library.Attributes;

namespace Library.Infrastructure.Interface
{
    /// <summary>
    /// Summary description for Quote_Item
    /// </summary>
    [Table(Name = "tblQuotes")]
    public interface IQuoteItem : ISharedCustomerInfo, IBillAndShipInfo, ICalcTotals, IHasTemplate
    {
        [Key]
        Int64 Quote_ID { get; set; }
        /// <summary>
        /// Customer_ID is a double while the other ids are Int64, so an Int64 converts into it
        /// implicitly but the reverse needs a cast.
        /// </summary>
        double Customer_ID { get; set; }
        Int64 Inhvoice_ID { get; set; }
        string Quote_Number { get; set; }
        DateTime Date_Created { get; set; }
        DateTime Date_Updated { get; set; }        
        string Status { get; set; }
        string Quote_Notes { get; set; }
        string PO { get; set; }
        Int64 EmployeeID { get; set; }
        string Terms { get; set; }
        DateTime Quote_Date { get; set; }
        DateTime Pay_By { get; set; }
        Boolean Print_Due_Date { get; set; }
        Boolean No_Batch_Print { get; set; }
        Boolean Recur_Autopay { get; set; }
        DateTime Valid_Until { get; set; }
        /// <summary>
        /// Also a double, not an integer type.
        /// </summary>
        double Ship_Option { get; set; }
        string Ship_Other { get; set; }
        string BillTo_Text { get; set; }
        string ShipTo_Text { get; set; }        
        string Bill_State_Other { get; set; }
        string Ship_State_Other { get; set; }
    }
}
