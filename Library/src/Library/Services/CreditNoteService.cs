/*
 * Serves the credit-note screens: it loads, deletes and searches credit notes and their items,
 * checks and hands out credit note numbers, records payouts, works out totals and writes print
 * data. Most calls either load or save a model object, or run a stored procedure or view through
 * ExecuteSql, and then pass the outcome to PrepareResult, whose null return the callers here treat
 * as failure. Number allocation uses SettingsService and IsNumberOk together. Item edits use
 * ProductService for product data. Totals combine item sums from the database with tax options
 * from the settings. The three helper services are created on first use and kept for the life of
 * this instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using InvoicePayments;
using Library.Infrastructure.Interface;
using Library.Infrastructure.Models;
using Library.Infrastructure.Resources;
using Library.Tools;
using Library.Tools.Helpers;
using Settings;
using Templates;
using CreditNote = Library.Infrastructure.Models.CreditNote;

namespace Library.Services
{
    public class CreditNoteService : ServiceBase
    {
        #region [ Private ]

        /// <summary>
        /// Backing fields for the lazily created services below; each stays null until its matching
        /// property is first read.
        /// </summary>
        private ProductService _productService;
        private SettingsService _settingsService;
        private TemplateService _templateService;

        private ProductService ProductService
        {
            get { return _productService ?? (_productService = new ProductService()); }
        }

        private SettingsService SettingsService
        {
            get { return _settingsService ?? (_settingsService = new SettingsService()); }
        }

        private TemplateService TemplateService
        {
            get { return _templateService ?? (_templateService = new TemplateService()); }
        }

        #endregion
        /// <summary>
        /// Loads the credit note by ID through the model's own Select and returns whatever
        /// PrepareResult gives back for it, so the caller gets null when PrepareResult rejects the
        /// load.
        /// </summary>
        public CreditNote GetCreditNote(int creditNoteId)
        {
            var creditNote = new CreditNote { CreditNote_ID = creditNoteId };
            creditNote.Select();
            return PrepareResult(creditNote);
        }

        /// <summary>
        /// Deletes by ID and reports true when PrepareResult returns the model, false when it
        /// returns null.
        /// </summary>
        public bool Delete(int creditNoteId)
        {
            var creditNote = new CreditNote { CreditNote_ID = creditNoteId };
            creditNote.Delete();
            return (PrepareResult(creditNote) != null);
        }

        /// <summary>
        /// Searches the credit note view with the filter's criteria, highest CreditNote_Number
        /// first. A null filter is replaced by a default one. Returns the result table, or null
        /// when PrepareResult rejects the query.
        /// </summary>
        public DataTable SearchByFilter(SearchFilterCreditNote filter = null)
        {
            if (filter == null)
            {
                filter = new SearchFilterCreditNote();
            }
            var sql = new SqlQueryGenerator(filter, "[vw_CreditNote_Search]")
                 {
                     OrderBy = "[CreditNote_Number]",
                     OrderByDesc = true
                 };
            // The ticked statuses are OR'ed together in one condition on Status.
            if (filter.Applied)
            {
                sql.AddEqualCondition("Status", "Applied");
            }
            if (filter.Unused)
            {
                sql.AddEqualCondition("Status", "Unused");
            }
            if (filter.Voided)
            {
                sql.AddEqualCondition("Status", "Voided");
            }

            var searchResult = ExecuteSql(sql.GetSqlQuery());
            if (PrepareResult(searchResult) != null)
            {
                return searchResult.DataOut;
            }
            return null;
        }

        /// <summary>
        /// Same pattern as the credit note search, but over the item view and ordered by Item_ID
        /// ascending.
        /// </summary>
        public DataTable SearchByFilter(SearchFilterCreditNoteItem filter = null)
        {
            if (filter == null)
            {
                filter = new SearchFilterCreditNoteItem();
            }
            var sql = new SqlQueryGenerator(filter, "[vw_CreditNoteItem_Search]")
                {
                    OrderBy = "[Item_ID]",
                    OrderByDesc = false
                };
            var searchResult = ExecuteSql(sql.GetSqlQuery());
            if (PrepareResult(searchResult) != null)
            {
                return searchResult.DataOut;
            }
            return null;
        }

        /// <summary>
        /// Asks sp_CreditNote_Number_Check whether the number may be used by the credit note with
        /// this id. Single quotes in the number are doubled so the value stays inside its SQL
        /// string literal, and a null number is sent as an empty string. The number counts as
        /// usable only when the first row's Column_1 reads "0"; a failed query or an empty result
        /// gives false.
        /// </summary>
        public bool IsNumberOk(long id, string number)
        {
            //----> Validate Credit Note Number
            var sqlCreditNote = "sp_CreditNote_Number_Check " + id + ", '" + (number ?? string.Empty).Replace("'", "''") + "'";
            var result = ExecuteSql(sqlCreditNote);
            if (PrepareResult(result) == null)
            {
                return false;
            }
            if (result.DataOut.Rows.Count != 0)
            {
                var row = result.DataOut.Rows[0];
                if (row["Column_1"].ToString() == "0")
                {
                    // ok
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds a credit note number not yet taken, starting from the settings' prefix plus
        /// Next_CreditNote_Number. Each rejected candidate is replaced by the prefix plus the value
        /// IncrementCreditNoteNumber returns, and the loop ends only when IsNumberOk accepts a
        /// candidate. Returns null when the settings cannot be loaded.
        /// </summary>
        public string GetNextFreeNumber(long id)
        {
            // Makes the settings service report failures the same way this service does.
            SettingsService.ThrowException = ThrowException;
            var settingsCS = SettingsService.GetSettings();
            if (settingsCS == null)
            {
                return null;
            }

            //Auto Increment Credit Note Number
            var cn = settingsCS.CreditNote_Prefix + settingsCS.Next_CreditNote_Number;
            while (!IsNumberOk(id, cn))
            {
                cn = settingsCS.CreditNote_Prefix + SettingsService.IncrementCreditNoteNumber();
            }
            // Moves the stored counter on once more after a free number has been found, before
            // that number is returned.
            SettingsService.IncrementCreditNoteNumber();

            return cn;
        }

        /// <summary>
        /// Returns the templates in the "CreditNote" category, or null when the template lookup
        /// returns nothing.
        /// </summary>
        public DataTable GetTemplates()
        {
            var allTemplates = TemplateService.GetTemplatesByCategory("CreditNote");
            if (allTemplates == null)
            {
                return null;
            }
            return allTemplates.Templates;
        }


        /// <summary>
        /// Runs the item list procedure for the credit note. The return value of PrepareResult is
        /// not used; the query's DataOut is returned as it is.
        /// </summary>
        public DataTable GetItems(long creditNoteId)
        {
            var result = ExecuteSql("sp_CreditNoteItem_Select_List_By_CreditNote_ID " + creditNoteId);
            PrepareResult(result);
            return result.DataOut;
        }

        /// <summary>
        /// For each item on the credit note, reloads the full item by its Item_ID and calls
        /// RestoreStockLevel on it.
        /// </summary>
        public void DeleteItems(int creditNoteId)
        {
            var itemsList = GetItems(creditNoteId).DataTableToList<CreditNoteItemGrid>();
            foreach (var item in itemsList)
            {
                var temp = new CreditNoteItem { Item_ID = item.Item_ID };
                temp.Select();
                temp.RestoreStockLevel();
            }
        }


        /// <summary>
        /// Runs the payment list procedure for the credit note and returns its DataOut, in the same
        /// way as GetItems.
        /// </summary>
        public DataTable GetPayments(long creditNoteId)
        {
            var result = ExecuteSql("sp_CreditNote_Payments_Select_All_List " + creditNoteId);
            PrepareResult(result);
            return result.DataOut;
        }

        /// <summary>
        /// Calls DeletePayments on one payment object for each payment listed for the credit note,
        /// each object carrying only that Payment_ID.
        /// </summary>
        public void DeletePayments(int creditNoteId)
        {
            var paymentsList = GetPayments(creditNoteId).DataTableToList<PaymentGrid>();
            foreach (var paymentGrid in paymentsList)
            {
                var temp = new csInvoicePayments { Payment_ID = paymentGrid.Payment_ID };
                temp.DeletePayments();
            }
        }

        /// <summary>
        /// Records a payment of type "Credit Note" for the note's customer, for the full BalanceDue
        /// as loaded. Returns false when the note cannot be loaded or when PrepareResult rejects
        /// the insert.
        /// </summary>
        public bool PayOut(int creditNoteId)
        {
            var cn = GetCreditNote(creditNoteId);
            if (cn == null)
            {
                return false;
            }
            var payment = new csInvoicePayments
                {
                    CreditNote_ID = cn.CreditNote_ID,
                    Customer_ID = cn.Customer_ID,
                    Payment_Amount = cn.BalanceDue,
                    Payment_Type = "Credit Note",
                };
            payment.InsertPayments();
            return (PrepareResult(payment) != null);
        }

        /// <summary>
        /// Lists the customer's credit notes with status 'Unused' as drop-down entries. On failure
        /// an empty table is converted instead, so the caller gets an empty list rather than null.
        /// </summary>
        public List<CreditNotePaymentDrop> GetCreditNotesForPayment(int customerId)
        {
            var result = ExecuteSql("sp_CreditNote_Select_Drop_By_Status 'Unused', " + customerId);
            result = PrepareResult(result);
            return (result == null ? new DataTable() : result.DataOut).DataTableToList<CreditNotePaymentDrop>();
        }

        #region [ Credit Note Item ]

        /// <summary>
        /// Loads one credit note item by ID; the result is null when PrepareResult rejects the
        /// load.
        /// </summary>
        public CreditNoteItem GetItem(long itemId)
        {
            var cItem = new CreditNoteItem { Item_ID = itemId };
            cItem.Select();
            return PrepareResult(cItem);
        }

        /// <summary>
        /// Writes the edited values onto the stored item. When the product changes, stock for the
        /// old product is restored, QuantityHold is reset to 0 and Cost comes from the new product.
        /// In that case SKU and Description switch to the new product's values only when they are
        /// blank or still match the old product. For example, with old product number A1, an SKU of
        /// A1 becomes the new number B2, while a typed SKU X is kept. When the product is the same,
        /// only a blank SKU or Description is filled in.
        /// </summary>
        public void UpdateItem(ICreditNoteItem item)
        {
            var cItem = GetItem(item.Item_ID);

            if (cItem.Product_ID != item.Product_ID)
            {
                cItem.RestoreStockLevel();
                cItem.QuantityHold = 0;
                // The old product is read to tell whether SKU and Description were left at its
                // values.
                var product = ProductService.GetProduct(cItem.Product_ID);
                if (cItem.SKU == "" || cItem.SKU == product.Product_Number)
                {
                    cItem.SKU = item.Product_Number;
                }
                if (cItem.Description == "" || cItem.Description == product.Product_Name)
                {
                    cItem.Description = item.Product_Name;
                }
                cItem.Cost = ProductService.GetProduct(item.Product_ID).Cost;
            }
            else
            {
                if (cItem.SKU == "")
                {
                    cItem.SKU = item.Product_Number;
                }
                if (cItem.Description == "")
                {
                    cItem.Description = item.Product_Name;
                }
            }

            // These fields are always overwritten from the edited item, after the product-change
            // handling above has compared and used the old Product_ID.
            cItem.CreditNote_ID = item.CreditNote_ID;
            cItem.Product_ID = item.Product_ID;
            cItem.Product_Number = item.Product_Number;
            cItem.Product_Name = item.Product_Name;
            cItem.Quantity = item.Quantity;
            cItem.Price = item.Price;
            cItem.Taxable = item.Taxable;
            cItem.Taxable2 = item.Taxable2;

            cItem.Update();
        }

        /// <summary>
        /// Creates an item for the credit note with the chosen pricing level and quantity.
        /// AddProductItem copies the product data, picks the price for that level and inserts the
        /// item. The new item is returned without a PrepareResult check.
        /// </summary>
        public ICreditNoteItem AddItem(long creditNoteId, IProduct product, string pricingLevel, decimal quantity)
        {
            //---->Add Credit Note Item
            var cItem = new CreditNoteItem
                            {
                                CreditNote_ID = creditNoteId,
                                Default_Pricing = pricingLevel,
                                Quantity = quantity
                            };
            ProductService.AddProductItem(cItem, product);
            return cItem;
        }

        /// <summary>
        /// Deletes the item by ID and returns it, or null when PrepareResult rejects the delete.
        /// </summary>
        public ICreditNoteItem DeleteItem(int itemId)
        {
            var cItem = new CreditNoteItem
                            {
                                Item_ID = itemId
                            };
            cItem.Delete();
            return PrepareResult(cItem);
        }
        #endregion

        #region [ Calc ]
        /// <summary>
        /// Works out subtotal, taxes, total and balance due for a credit note. Item sums and
        /// payments come from sp_CreditNote_CreditNoteItem_Totals. If that query reports an error
        /// or returns no rows, or a value does not parse, the figure stays 0. Shipping is added to
        /// each tax base when the matching settings flag is on. With Apply_Tax2_Tax1, the second
        /// tax is instead recomputed on the second taxable sum plus the first tax, with no
        /// shipping. Example: items 200, shipping 10 and taxes 11 and 0 give a total of 221; with
        /// 50 paid, BalanceDue is 171.
        /// </summary>
        public CalcCreditNote CalculateTotals(long creditNoteId, decimal shipping, double taxRate = 0, double taxRate2 = 0)
        {
            decimal itemsTotal = 0;
            decimal itemsTotalTax = 0;
            decimal itemsTotalTax2 = 0;
            decimal total = 0;
            decimal balanceDue = 0;
            decimal paymentTotal = 0;

            var data = ExecuteSql("sp_CreditNote_CreditNoteItem_Totals " + creditNoteId);
            if (data.ErrorReturn == string.Empty && data.DataOut.Rows.Count != 0)
            {
                decimal.TryParse(data.DataOut.Rows[0]["ItemsTotal"].ToString(), out itemsTotal);
                decimal.TryParse(data.DataOut.Rows[0]["ItemsTotalTax1"].ToString(), out itemsTotalTax);
                decimal.TryParse(data.DataOut.Rows[0]["ItemsTotalTax2"].ToString(), out itemsTotalTax2);

                decimal.TryParse(data.DataOut.Rows[0]["PaymentTotal"].ToString(), out paymentTotal);
            }

            var csSettings = SettingsService.GetSettings();
            // DecimalHelper.ComputeDiscount is applied to the taxable amount and the rate. With a
            // taxable item sum of 100, Tax_shipping on and shipping 10, the base becomes 110.
            var tax = DecimalHelper.ComputeDiscount(itemsTotalTax + (csSettings.Tax_shipping ? shipping : 0), taxRate);
            var tax2 = DecimalHelper.ComputeDiscount(itemsTotalTax2 + (csSettings.Tax_Shipping_Tax2 ? shipping : 0), taxRate2);
            if (csSettings.Apply_Tax2_Tax1)
            {
                tax2 = DecimalHelper.ComputeDiscount(itemsTotalTax2 + tax, taxRate2);
            }
            // Shipping is part of the total whether or not it was taxed.
            total = itemsTotal + shipping + tax + tax2;

            balanceDue = total - paymentTotal;

            return new CalcCreditNote
                       {
                           SubTotal = itemsTotal,
                           Shipping = shipping,
                           Tax = tax,
                           Tax2 = tax2,
                           BalanceDue = balanceDue,
                           Total = total,
                           Tax_Rate = taxRate,
                           Tax_Rate2 = taxRate2,
                           Payments = paymentTotal
                       };
        }
        #endregion

        #region " Static "
        /// <summary>
        /// Runs the credit note search asking for one record and converts that row to a CreditNote.
        /// </summary>
        public CreditNote GetSomeCreditNote()
        {
            var filter = new SearchFilterCreditNote { Records = "1", SearchBy = "[Customer_Name]", };
            return SearchByFilter(filter).DataTableToSingle<CreditNote>();
        }
        #endregion

        #region " Print "
        /// <summary>
        /// Reads the credit note's rows from the report view. When the query has no error, it saves
        /// them with their schema to CreditNoteReport.xml in PathHelper.EvraTixData, replacing any
        /// earlier file. The result then goes through PrepareResult with an "Error Printing"
        /// caption, an OK button and an error icon.
        /// </summary>
        public DataResult GetCreditNoteForPrint(int creditNoteId)
        {
            var sql = @"SELECT * FROM [vw_Report_CreditNote] " +
                      @"WHERE [CreditNote_ID] = " + creditNoteId;
            var dataResult = ExecuteSql(sql);
            if (dataResult.ErrorReturn == string.Empty)
            {
                dataResult.DataOut.WriteXml(Path.Combine(PathHelper.EvraTixData, "CreditNoteReport.xml"), XmlWriteMode.WriteSchema); //puts data into XML
            }
            return PrepareResult(dataResult, "Error Printing", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion
    }
}
