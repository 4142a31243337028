namespace Library.Infrastructure.Models
{
    /// <summary>
    /// A row of sp_CreditNoteItem_Select_List_By_CreditNote_ID.
    /// </summary>
    public class CreditNoteItemGrid
    {
        public long Item_ID { get; set; }
    }

    /// <summary>
    /// A row of sp_CreditNote_Payments_Select_All_List.
    /// </summary>
    public class PaymentGrid
    {
        public long Payment_ID { get; set; }
    }

    /// <summary>
    /// A credit note offered in the payment drop-down (sp_CreditNote_Select_Drop_By_Status).
    /// </summary>
    public class CreditNotePaymentDrop
    {
        public int CreditNote_ID { get; set; }
        public string CreditNote_Number { get; set; }
        public decimal BalanceDue { get; set; }
    }
}
