/*
 * Handles products and the lines built from them on invoices and credit notes. It loads, searches,
 * updates and deletes products, and resolves products by SKU. It copies product data and the price
 * for a pricing level onto a line before inserting it, and adds discount lines with a price that
 * is never positive. Lookups pass through PrepareResult, and callers treat a null or an ID of 0 as
 * not found. AddProductItem is the route CreditNoteService uses to create credit note items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Library.Infrastructure.Enums;
using Library.Infrastructure.Interface;
using Library.Infrastructure.Models;
using Library.Infrastructure.Resources;
using Library.Tools.Helpers;
using Products;

namespace Library.Services
{
    public class ProductService : ServiceBase
    {
        /// <summary>
        /// Builds a one-column table named ProductBatch that lists the three batch actions from the
        /// BatchProduct resources.
        /// </summary>
        public DataTable GetProductBatchOptions()
        {
            return new DataTable("ProductBatch")
                       {
                           Columns = {"Option"},
                           Rows =
                               {
                                   new object[] {BatchProduct.Option_DeleteProduct},
                                   new object[] {BatchProduct.Option_UpdateProductCategory},
                                   new object[] {BatchProduct.Option_PrintProductBarcode}
                               }
                       };
        }

        /// <summary>
        /// The product is loaded first, so the update starts from its stored values with only
        /// Category_ID changed.
        /// </summary>
        public void UpdateProductCategory(long productId, long categoryId)
        {
            var product = new csProducts { Product_ID = productId };
            product.SelectProducts();
            product.Category_ID = categoryId;
            product.UpdateProducts();
        }

        public void DeleteProduct(long productId)
        {
            var product = new csProducts { Product_ID = productId };
            product.DeleteProducts();
        }

        /// <summary>
        /// Loads barcode report data for all the given product IDs in one call.
        /// </summary>
        public csProducts GetProductBarcodeData(List<string> ids)
        {
            var product = new csProducts();
            product.SelectInvoiceProductsBarcodeReport(ids.ToArray());
            return PrepareResult(product);
        }

        private csProductSearch SearchSomeProduct()
        {
            var product = new csProductSearch
            {
                Records = "1",
                BarCode = true
            };
            product.SearchProducts();

            return PrepareResult(product);
        }

        /// <summary>
        /// Returns the first row of a one-record product search with BarCode set, or null when the
        /// search fails.
        /// </summary>
        public csProducts GetSomeProduct()
        {
            var search = SearchSomeProduct();
            if (search == null)
            {
                return null;
            }
            return search.PoductSearch.DataTableToSingle<csProducts>();
        }


        //Search product by SKU to see if it already exist
        public csProductSearch SearchProductsBySku(string sku)
        {
            // Searches for an equality match on the SKU column, using the operator's value
            // template with the SKU as the search text.
            var product = new csProductSearch
            {
                BarCode = true,
                SearchBy = "SKU",
                SearchOperator = " = '<value>'",
                SearchText = sku
            };
            product.SearchProducts();
            return PrepareResult(product);
        }

        /// <summary>
        /// Returns the ID in the first column of the first matching row, or 0 when the search fails
        /// or finds nothing.
        /// </summary>
        public long GetProductIdBySku(string sku)
        {
            var product = SearchProductsBySku(sku);
            if (product == null || product.PoductSearch.Rows.Count == 0)
            {
                return 0;
            }
            return long.Parse(product.PoductSearch.Rows[0][0].ToString());
        }

        public IProduct GetProduct(long id)
        {
            var product = new csProducts();
            product.Product_ID = id;
            product.SelectProducts();
            return PrepareResult(product);
        }

        /// <summary>
        /// Resolves the SKU to an ID first; an ID of 0 means no match and gives null.
        /// </summary>
        public IProduct GetProduct(String sku)
        {
            var productId = GetProductIdBySku(sku);
            if (productId == 0)
            {
                return null;
            }
            return GetProduct(productId);
        }

        /// <summary>
        /// Copies the shared product fields onto the line, then sets Price from the column for its
        /// pricing level: A uses Price, B uses PriceB, C uses PriceC and D uses PriceD. Any other
        /// level leaves Price as it was after the copy.
        /// </summary>
        public void CopyProductToProductItem(ProductItem productItem, IProduct product)
        {
            MapHelper.CopyProductAndProductItemBase(product, productItem);
            switch (productItem.Default_Pricing)
            {
                case "A":
                    productItem.Price = product.Price;
                    break;
                case "B":
                    productItem.Price = product.PriceB;
                    break;
                case "C":
                    productItem.Price = product.PriceC;
                    break;
                case "D":
                    productItem.Price = product.PriceD;
                    break;
            }
        }

        /// <summary>
        /// Fills the line from the product and inserts it. The line's Default_Pricing must be set
        /// beforehand, since it picks the price.
        /// </summary>
        public void AddProductItem(ProductItem productItem, IProduct product)
        {
            CopyProductToProductItem(productItem, product);
            productItem.Insert();
        }
        
        /// <summary>
        /// Turns the line into a discount with no product, quantity 1, zero cost, and an empty
        /// number and SKU. A positive price is negated, so 15 becomes -15, while -15 and 0 stay as
        /// they are. The line is then inserted.
        /// </summary>
        private void AddProductDiscount(IProductItem product)
        {
            product.Product_ID = 0;
            product.Quantity = 1;
            product.Cost = 0;
            product.Product_Number = "";
            product.SKU = "";
            if (product.Price > 0)
            {
                product.Price = product.Price * -1;
            }
            product.Insert();
        }

        /// <summary>
        /// Creates and inserts a discount line on an invoice or a credit note, chosen by itemType,
        /// with the given text, price and tax flags. Returns null when id is 0 or the type is
        /// neither of those; otherwise returns the line after PrepareResult.
        /// </summary>
        public IProductItem AddDiscount(ProductItemTypeEnum itemType, long id, string description, string productName,
                                        decimal price, bool taxable, bool taxable2)
        {
            if (id == 0)
            {
                return null;
            }
            IProductItem result;
            switch (itemType)
            {
                case ProductItemTypeEnum.Invoice:
                    result = new InvoiceItems.csInvoiceItem
                             {
                                Invoice_ID = id,
                             };
                    break;
                case ProductItemTypeEnum.CreditNote:
                    result = new CreditNoteItem
                             {
                                CreditNote_ID = id,
                             };
                    break;
                default:
                    return null;
            }
            result.Description = description;
            result.Product_Name = productName;
            result.Price = price;
            result.Taxable = taxable;
            result.Taxable2 = taxable2;
            AddProductDiscount(result);
            return PrepareResult(result);
        }
    }
}
