/*
 * Credit note record contract that combines customer, address, totals, printing and template
 * members. It adds its own number, dates, notes, status and shipping option, and its key is
 * CreditNote_ID.
 */
using System;
using Library.Attributes;

namespace Library.Infrastructure.Interface
{
    /// <summary>
    /// Maps to the CreditNote table, the same name held by SearchTables.CreditNote.
    /// </summary>
    [Table(Name = "CreditNote")]
    public interface ICreditNote : ISharedCustomerInfo, IBillAndShipInfo, ICalcTotals, IPrintable, IHasTemplate
    {
        [Key]
        int CreditNote_ID { get; set; }

        string CreditNote_Number { get; set; }

        DateTime CreditNote_Date { get; set; }

        string CreditNote_Notes { get; set; }

        DateTime Date_Created { get; set; }

        DateTime Date_Updated { get; set; }

        int Customer_ID { get; set; }

        int EmployeeID { get; set; }

        string Status { get; set; }

        double Ship_Option { get; set; }

        string Ship_Other { get; set; }
    }
}
