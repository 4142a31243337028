using System;
using InvoiceItems;
using Library.Infrastructure.Interface;
using Library.Tools;
using Library.Tools.Helpers;
using TaltaTia;

namespace Library.Infrastructure.Models
{
    /// <summary>
    /// One line of a credit note (table CreditNoteItem); like an invoice line it holds its
    /// quantity out of the product's stock.
    /// </summary>
    public class CreditNoteItem : ProductItem, ICreditNoteItem
    {
        public long CreditNote_ID { get; set; }

        public override void Select()
        {
            var result = ExecuteSql("sp_CreditNoteItem_Select " + Item_ID);
            if (result.ErrorReturn != "")
            {
                sErrorReturn = result.ErrorReturn;
                return;
            }
            MapHelper.CopyCreditNoteItem(result.DataOut.DataTableToSingle<CreditNoteItem>(), this);
            QuantityHold = Quantity;
        }

        public override void Insert()
        {
            var clsData = new csData { ConnVistaDB = csGlobal.ConnectionString };
            clsData.SetCommandInsert("sp_CreditNoteItem_Insert");
            clsData.AddParamsFromData(DataRowHelper.ConvertToDataTable<ICreditNoteItem>(this).Rows[0]);
            clsData.ExecuteInsertSQL();
            Item_ID = clsData.InsertID;

            UpdateStockLevel();

            sErrorReturn = clsData.ErrorReturn;
        }

        public override void Update()
        {
            var clsData = new csData { ConnVistaDB = csGlobal.ConnectionString };
            clsData.SetCommandUpdate("sp_CreditNoteItem_Update");
            clsData.AddParamsFromData(DataRowHelper.ConvertToDataTable<ICreditNoteItem>(this).Rows[0]);
            clsData.ExecuteUpdateSQL();

            UpdateStockLevel();

            sErrorReturn = clsData.ErrorReturn;
        }

        public override void Delete()
        {
            Select();
            Quantity = 0;

            UpdateStockLevel();

            var clsData = new csData { ConnVistaDB = csGlobal.ConnectionString };
            clsData.SetCommandUpdate("sp_CreditNoteItem_Delete");
            clsData.AddParamsFromData(DataRowHelper.ConvertToDataTable<ICreditNoteItem>(this).Rows[0], true);
            clsData.ExecuteUpdateSQL();

            sErrorReturn += clsData.ErrorReturn;
        }

        /// <summary>
        ///     Adjusts the product stock by the change in quantity, as an invoice line does
        /// </summary>
        private void UpdateStockLevel()
        {
            new csInvoiceItem { Product_ID = Product_ID, Quantity = Quantity, QuantityHold = QuantityHold }.UpdateStockLevel();
            QuantityHold = Quantity;
        }

        /// <summary>
        ///     Gives the held quantity back to the product's stock, as an invoice line does
        /// </summary>
        public void RestoreStockLevel()
        {
            new csInvoiceItem { Product_ID = Product_ID, QuantityHold = QuantityHold }.RestoreStockLevel();
        }
    }
}
