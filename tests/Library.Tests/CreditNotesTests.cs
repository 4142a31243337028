/*
 * Tests the credit note and product services against a fresh test database that TestDb.Create
 * builds for each test. AddNote and AddProduct insert the rows each test needs and fail the test
 * at once if the insert reports an error. The first test follows product stock as credit note
 * lines are added, changed and deleted, and then checks the totals once tax on shipping is
 * switched on. The other tests cover note numbering, search, pay-out, printing and deletion, the
 * resource strings, and the product service's lookups, category change and discount lines.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using InvoiceItems;
using InvoicePayments;
using Library.Infrastructure.Enums;
using Library.Infrastructure.Interface;
using Library.Infrastructure.Models;
using Library.Services;
using Library.Tools.Helpers;
using ProductCategories;
using Products;
using Settings;
using Xunit;
using CreditNote = Library.Infrastructure.Models.CreditNote;

namespace Library.Tests
{
    public class CreditNotesTests
    {
        // Credit notes have no insert of their own: a row goes in through the data layer's DDA insert.
        private static int AddNote(string sDb, string sNumber, int iCustomer, string sName, string sStatus, decimal decBalance = 0)
        {
            // The balance goes into both Total and BalanceDue, so the note added with 50 is the
            // one that PayOut later pays out as a single payment of 50.
            var note = new CreditNote { CreditNote_Number = sNumber, Customer_ID = iCustomer, Customer_Name = sName, Status = sStatus,
                                        CreditNote_Date = new DateTime(2024, 5, 6), Total = decBalance, BalanceDue = decBalance };
            // The note is turned into a DataTable typed by ICreditNote, and its only row goes to
            // AddRecordDDA with the database file path; the call returns the new row's ID.
            var data = new TaltaTia.csData();
            int iId = data.AddRecordDDA(sDb, DataRowHelper.ConvertToDataTable<ICreditNote>(note).Rows[0]);
            // An empty ErrorReturn means the insert worked; asserting it here stops the test where
            // the insert failed rather than at a later lookup.
            Assert.Equal("", data.ErrorReturn);
            return iId;
        }

        /// <summary>
        /// The SKU is always "SKU-" plus the number, which lets the lookup tests find a product by
        /// SKU; Price is the A price and PriceB the price a line gets when it is added with pricing
        /// "B".
        /// </summary>
        private static long AddProduct(string sNumber, string sName, long lngStock, decimal decPrice, decimal decPriceB, decimal decCost, bool blTax, bool blTax2)
        {
            var prod = new csProducts { Product_Number = sNumber, Product_Name = sName, SKU = "SKU-" + sNumber, Stock = lngStock, Price = decPrice,
                                        PriceB = decPriceB, Cost = decCost, Taxable = blTax, Taxable2 = blTax2, Status = "Active" };
            prod.InsertProducts();
            Assert.Equal("", prod.ErrorReturn);
            // Product_ID is filled in by InsertProducts, so it is read only after the insert.
            return prod.Product_ID;
        }

        /// <summary>
        /// Stock is traced through every step: the hammer starts at 10 and the saw at 10, and each
        /// line add, change or delete is expected to move it by the line's quantity.
        /// </summary>
        [Fact]
        public void J30_ItemsFromProductsMoveStock_ProductChangeRestoresIt_TotalsAddTaxAndShipping()
        {
            var sDb = TestDb.Create();
            var settings = new csSettings();
            // The settings are loaded before Tax_shipping is changed, so UpdateSettings writes
            // back the other stored values as they were.
            settings.SelectSettings();
            settings.Tax_shipping = true;
            settings.UpdateSettings();
            int iNote = AddNote(sDb, "CN1", 5, "Acme", "Unused");
            // The hammer has only the second tax (Taxable2) and the saw only the first, so the
            // totals can show which items each tax rate was applied to.
            long lngHammer = AddProduct("H1", "Hammer", 10, 20m, 15m, 8m, false, true);
            long lngSaw = AddProduct("S1", "Saw", 10, 30m, 25m, 12m, true, false);
            var svc = new CreditNoteService { ThrowException = true };
            var products = new ProductService { ThrowException = true };

            // With pricing "B" the line takes PriceB, 15 rather than 20, and the quantity of 2
            // takes the hammer's stock from 10 to 8.
            var line = svc.AddItem(iNote, products.GetProduct(lngHammer), "B", 2);
            Assert.Equal(15m, line.Price);
            Assert.Equal(8, TestDb.Stock(lngHammer));
            ((CreditNoteItem)line).Update();
            // Saving the unchanged line again through its own Update leaves the stock at 8; the
            // two were not taken a second time.
            Assert.Equal(8, TestDb.Stock(lngHammer));

            // The line is changed to the saw: the hammer gets its two back and the saw gives three.
            var edit = svc.GetItem(line.Item_ID);
            // UpdateItem is given the whole edited item, so the product fields, price and tax
            // flags are all changed by hand to match the saw.
            edit.Product_ID = lngSaw;
            edit.Product_Number = "S1";
            edit.Product_Name = "Saw";
            edit.Quantity = 3;
            edit.Price = 30m;
            edit.Taxable = true;
            edit.Taxable2 = false;
            // Changing the product gives back the old quantity and takes the new one: the hammer
            // goes 8 + 2 = 10 and the saw 10 - 3 = 7.
            svc.UpdateItem(edit);
            Assert.Equal(10, TestDb.Stock(lngHammer));
            Assert.Equal(7, TestDb.Stock(lngSaw));
            var stored = svc.GetItem(line.Item_ID);
            // Cost and Description are not set on the edit; the stored line takes the saw's cost
            // of 12 and its name, and QuantityHold follows the new quantity of 3.
            Assert.Equal(12m, stored.Cost);
            Assert.Equal("Saw", stored.Description);
            Assert.Equal(3m, stored.QuantityHold);

            // With pricing "A" this line takes the full price of 20, and its quantity of 1 takes
            // the hammer's stock from 10 to 9.
            var hammerLine = svc.AddItem(iNote, products.GetProduct(lngHammer), "A", 1);
            Assert.Equal(9, TestDb.Stock(lngHammer));
            // The payment is tied to the note through CreditNote_ID, and CalculateTotals subtracts
            // it as Payments.
            new csInvoicePayments { CreditNote_ID = iNote, Customer_ID = 5, Payment_Amount = 31m, Payment_Type = "Credit Note" }.InsertPayments();

            // Items 90 + 20; tax 10% of the taxable 90 and the shipping 10; tax2 5% of 20; less 31 paid.
            var calc = svc.CalculateTotals(iNote, 10m, 10, 5);
            // Total 131 = 110 items + 10 shipping + 10 tax + 1 tax2, and BalanceDue 131 - 31 =
            // 100; the arguments after the note ID give the shipping of 10, the tax rate of 10 and
            // the tax2 rate of 5.
            Assert.Equal(new[] { 110m, 10m, 1m, 131m, 31m, 100m }, new[] { calc.SubTotal, calc.Tax, calc.Tax2, calc.Total, calc.Payments, calc.BalanceDue });

            // Both product names contain "a", and the rows come back in the order the two lines
            // were added here.
            Assert.Equal(new[] { "Saw", "Hammer" }, svc.SearchByFilter(new SearchFilterCreditNoteItem { SearchText = "a" }).Rows.Cast<DataRow>().Select(r => r["Product_Name"].ToString()));
            // GetItems gives a DataTable, and DataTableToList maps it onto grid rows in the same
            // order.
            Assert.Equal(new[] { line.Item_ID, hammerLine.Item_ID }, svc.GetItems(iNote).DataTableToList<CreditNoteItemGrid>().Select(g => g.Item_ID));

            // Deleting the hammer line gives back its one, 9 + 1 = 10; DeleteItems then clears the
            // note's remaining lines and gives back the saw's three, 7 + 3 = 10.
            svc.DeleteItem((int)hammerLine.Item_ID);
            Assert.Equal(10, TestDb.Stock(lngHammer));
            svc.DeleteItems(iNote);
            Assert.Equal(10, TestDb.Stock(lngSaw));
        }

        /// <summary>
        /// The three notes are CN1 for customer 5 with a balance of 50, CN2 for customer 5 marked
        /// Applied, and CN3 for customer 6 marked Unused.
        /// </summary>
        [Fact]
        public void J30_NumbersAreCheckedAndHandedOut_SearchByCustomerAndStatus_PayOutPrintAndDelete()
        {
            var sDb = TestDb.Create();
            int iFirst = AddNote(sDb, "CN1", 5, "Acme", "Unused", 50m);
            AddNote(sDb, "CN2", 5, "Acme", "Applied");
            AddNote(sDb, "CN3", 6, "Bolt", "Unused");
            var svc = new CreditNoteService { ThrowException = true };

            // A first argument of 0 checks a new note, so CN1 is taken; checked for CN1's own ID,
            // the number counts as free.
            Assert.False(svc.IsNumberOk(0, "CN1"));
            Assert.True(svc.IsNumberOk(iFirst, "CN1"));
            // A number containing a single quote is reported as free and does not make the check
            // fail.
            Assert.True(svc.IsNumberOk(0, "O'Brien"));
            // CN1 to CN3 are in use, so CN4 is handed out, and handing it out moves the stored
            // counter on to 5.
            Assert.Equal("CN4", svc.GetNextFreeNumber(0));
            Assert.Equal(5, new SettingsService(true).GetSettings().Next_CreditNote_Number);

            // Two ticked statuses still keep to the searched customer.
            var found = svc.SearchByFilter(new SearchFilterCreditNote { SearchText = "acm", Applied = true, Unused = true });
            // The text matches only customer 5's name, so CN3 is left out even though its status
            // Unused is ticked.
            Assert.Equal(new[] { "CN2", "CN1" }, found.Rows.Cast<DataRow>().Select(r => r["CreditNote_Number"].ToString()));
            Assert.Equal("Bolt", svc.GetSomeCreditNote().Customer_Name);

            // PayOut records one payment of the note's whole balance of 50, with Payment_Where set
            // to "Credit Note".
            Assert.True(svc.PayOut(iFirst));
            var payment = svc.GetPayments(iFirst).Rows.Cast<DataRow>().Single();
            Assert.Equal(50m, payment["Payment_Amount"]);
            Assert.Equal("Credit Note", payment["Payment_Where"]);
            // For customer 5 only CN1 is listed: CN2 is Applied and CN3 belongs to customer 6.
            Assert.Equal(new[] { "CN1" }, svc.GetCreditNotesForPayment(5).Select(d => d.CreditNote_Number));
            svc.DeletePayments(iFirst);
            Assert.Equal(0, svc.GetPayments(iFirst).Rows.Count);

            var note = svc.GetCreditNote(iFirst);
            note.Printed_On = DateTime.Today;
            // Printed_On is written through the model's own Update, and the following load checks
            // that the value was stored.
            note.Update();
            Assert.Equal("", note.ErrorReturn);
            Assert.Equal(DateTime.Today, svc.GetCreditNote(iFirst).Printed_On);

            // GetCreditNoteForPrint writes CreditNoteReport.xml into this folder, so the folder
            // must exist before the call.
            Directory.CreateDirectory(PathHelper.EvraTixData);
            Assert.Equal("CN1", svc.GetCreditNoteForPrint(iFirst).DataOut.Rows[0]["CreditNote_Number"]);
            Assert.Contains("<CreditNote_Number>CN1<", File.ReadAllText(Path.Combine(PathHelper.EvraTixData, "CreditNoteReport.xml")));

            Assert.True(svc.Delete(iFirst));
            // Once the note is deleted, GetCreditNote still returns an object, but with no number.
            Assert.Null(svc.GetCreditNote(iFirst).CreditNote_Number);
        }

        [Fact]
        public void J31_CreditNoteAndBatchProductStringsAreReadFromTheEmbeddedResources()
        {
            // Every static string property on the resource class is read by reflection; each of
            // the 44 must give a non-empty value, which shows each name was found among the
            // resources.
            var strings = typeof(Library.Infrastructure.Resources.CreditNote).GetProperties().Where(p => p.PropertyType == typeof(string)).ToList();
            Assert.Equal(44, strings.Count);
            Assert.All(strings, p => Assert.False(string.IsNullOrEmpty((string)p.GetValue(null))));
            Assert.Equal("Balance Due", Library.Infrastructure.Resources.CreditNote.AllGrid_Headers_BalanceDue);
        }

        [Fact]
        public void J18_J20_J25_ProductServiceFindsChangesAndDeletesProducts_AndAddsDiscountLines()
        {
            // The category and the brush are inserted before the service is made, and the service
            // reads them back through its lookups.
            TestDb.Create();
            var category = new csProductCategories { Category_Name = "Paint" };
            category.InsertProductCategories();
            long lngBrush = AddProduct("B1", "Brush", 5, 4m, 3m, 1m, true, false);
            var svc = new ProductService { ThrowException = true };

            Assert.Equal("Brush", svc.GetProduct(lngBrush).Product_Name);
            // The string overload looks up by SKU, and a SKU that no product has gives null.
            Assert.Equal("B1", svc.GetProduct("SKU-B1").Product_Number);
            Assert.Null(svc.GetProduct("SKU-none"));
            svc.UpdateProductCategory(lngBrush, category.Category_ID);
            // The returned product is cast to csProducts to read Category_ID.
            Assert.Equal(category.Category_ID, ((csProducts)svc.GetProduct(lngBrush)).Category_ID);
            Assert.Equal(new[] { "Delete Product", "Update Product Category", "Print Product Barcode" },
                         svc.GetProductBatchOptions().Rows.Cast<DataRow>().Select(r => r["Option"].ToString()));

            // A discount line has quantity 1, no product and a negative price, whatever sign it is given.
            var invoiceLine = svc.AddDiscount(ProductItemTypeEnum.Invoice, 7, "Loyalty", "Discount", 5m, true, false);
            var invoiceItem = new csInvoiceItem { Item_ID = invoiceLine.Item_ID };
            invoiceItem.Select();
            // The invoice discount of 5 is stored as -5 with quantity 1 and Product_ID 0, on
            // invoice 7, using the first text argument as its description.
            Assert.Equal(new object[] { 7L, 0L, 1m, -5m, "Loyalty" }, new object[] { invoiceItem.Invoice_ID, invoiceItem.Product_ID, invoiceItem.Quantity, invoiceItem.Price, invoiceItem.Description });
            // A price given as -3 stays -3, and the last flag sets Taxable2.
            var noteLine = svc.AddDiscount(ProductItemTypeEnum.CreditNote, 9, "Return", "Discount", -3m, false, true);
            var noteItem = new CreditNoteItem { Item_ID = noteLine.Item_ID };
            noteItem.Select();
            Assert.Equal(new object[] { 9L, 1m, -3m, true }, new object[] { noteItem.CreditNote_ID, noteItem.Quantity, noteItem.Price, noteItem.Taxable2 });
            // For a quote, AddDiscount adds no line and returns null.
            Assert.Null(svc.AddDiscount(ProductItemTypeEnum.Quote, 9, "x", "x", 1m, false, false));
            // Discount lines have no product, so the brush's stock stays at 5.
            Assert.Equal(5, TestDb.Stock(lngBrush));

            svc.DeleteProduct(lngBrush);
            // After the delete, the SKU lookup gives 0 rather than the old ID.
            Assert.Equal(0, svc.GetProductIdBySku("SKU-B1"));
        }
    }
}
