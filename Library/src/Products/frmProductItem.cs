using System;
using System.Windows.Forms;
using Library.Infrastructure.Enums;
using Library.Infrastructure.Interface;
using Library.Infrastructure.Models;

namespace Products
{
    /// <summary>
    /// Builds one line item of the invoice, credit note or quote whose id it is given, and saves it.
    /// </summary>
    public class frmProductItem : Form
    {
        private readonly ProductItemTypeEnum eItemType;
        private readonly long lngId;
        private decimal decQuantity;
        private decimal decPrice;
        private decimal decCost;
        private string strProduct_Number = "";
        private string strSKU = "";
        private string strProduct_Name = "";
        private string strDescription = "";
        private bool blTaxable;
        private bool blTaxable2;
        private bool blFindProduct;

        public frmProductItem(ProductItemTypeEnum itemType, long id)
        {
            eItemType = itemType;
            lngId = id;
        }

        /// <summary>The price level the item is sold at (A to D), stored as its Default_Pricing.</summary>
        public string PricingLevel { get; set; } = "";

        public long Item_ID { get; private set; }

        public long Product_ID { get; private set; }

        /// <summary>
        /// Takes the item's values. With findProduct the item is linked to the catalogue product of
        /// that number, if there is one, so its stock follows the item; otherwise it has no product.
        /// </summary>
        public void SetUpItem(string quantity, decimal price, decimal cost, string productNumber, string sku, string productName,
                              string description, bool taxable, bool taxable2, bool findProduct)
        {
            decQuantity = Convert.ToDecimal(quantity);
            decPrice = price;
            decCost = cost;
            strProduct_Number = productNumber;
            strSKU = sku;
            strProduct_Name = productName;
            strDescription = description;
            blTaxable = taxable;
            blTaxable2 = taxable2;
            blFindProduct = findProduct;
        }

        /// <summary>Saves the item as a new line of the document.</summary>
        public void MoveItemToObject()
        {
            if (blFindProduct)
            {
                csProducts cl_Products = new csProducts();
                cl_Products.Product_Number = strProduct_Number;
                cl_Products.GetProductID();
                Product_ID = cl_Products.Product_ID;
            }

            if (eItemType == ProductItemTypeEnum.Quote)
            {
                QuoteItems.csQuoteItems cl_Quote = new QuoteItems.csQuoteItems();
                cl_Quote.Quote_ID = lngId;
                cl_Quote.Product_ID = Product_ID;
                cl_Quote.Product_Number = strProduct_Number;
                cl_Quote.SKU = strSKU;
                cl_Quote.Product_Name = strProduct_Name;
                cl_Quote.Description = strDescription;
                cl_Quote.Quantity = decQuantity;
                cl_Quote.Price = decPrice;
                cl_Quote.Cost = decCost;
                cl_Quote.Taxable = blTaxable;
                cl_Quote.Taxable2 = blTaxable2;
                cl_Quote.Default_Pricing = PricingLevel;
                cl_Quote.InsertQuoteItems();
                Item_ID = cl_Quote.Item_ID;
                return;
            }

            IProductItem item;
            if (eItemType == ProductItemTypeEnum.Invoice)
            {
                item = new InvoiceItems.csInvoiceItem { Invoice_ID = lngId };
            }
            else
            {
                item = new CreditNoteItem { CreditNote_ID = lngId };
            }
            item.Default_Pricing = PricingLevel;
            item.Product_ID = Product_ID;
            item.Product_Number = strProduct_Number;
            item.SKU = strSKU;
            item.Product_Name = strProduct_Name;
            item.Description = strDescription;
            item.Quantity = decQuantity;
            item.Price = decPrice;
            item.Cost = decCost;
            item.Taxable = blTaxable;
            item.Taxable2 = blTaxable2;
            item.Insert();
            Item_ID = item.Item_ID;
        }
    }
}
