/*
 * Exercises the invoice layer against a test database that each test rebuilds with TestDb.Create.
 * Rows are seeded through four private helpers, each of which inserts an invoice, item, payment or
 * product and fails the test at once if ErrorReturn is not empty. The checks then read rows back
 * through InvoiceService or the record classes' own Select and Search methods. They cover invoice
 * saving and deleting, searches, stock movement caused by items, payments, totals with two taxes,
 * paying by invoice, and the print table with its XML file.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Customers;
using InvoiceItems;
using InvoicePayments;
using Invoices;
using Library.Infrastructure.Enums;
using Library.Services;
using Library.Tools;
using Library.Tools.Helpers;
using Products;
using Settings;
using Xunit;

namespace Library.Tests
{
    public class InvoicesTests
    {
        /// <summary>
        /// Every invoice gets a fixed Total of 10 and BalanceDue of 4, and Ship_Zip is built from
        /// the number, so a reload can be checked field by field; number "1001" gives zip "Z-1001".
        /// </summary>
        private static csInvoice AddInvoice(long lngCustomer, string sName, string sNumber, string sStatus)
        {
            var inv = new csInvoice { Customer_ID = lngCustomer, Customer_Name = sName, Invoice_Number = sNumber, Status = sStatus,
                                      Ship_Zip = "Z-" + sNumber, Customer_Phone = "555", Total = 10m, BalanceDue = 4m };
            inv.InsertInvoices();
            Assert.Equal("", inv.ErrorReturn);
            return inv;
        }

        /// <summary>
        /// Name and SKU are built from the price, so a price of 5m gives "P5" and "S5", and later
        /// asserts can tell lines apart by name; tests pass Product_ID 0 where stock is not being
        /// checked.
        /// </summary>
        private static csInvoiceItem AddItem(long lngInvoice, long lngProduct, decimal decQty, decimal decPrice, bool blTax = false, bool blTax2 = false)
        {
            var item = new csInvoiceItem { Invoice_ID = lngInvoice, Product_ID = lngProduct, Product_Name = "P" + decPrice, SKU = "S" + decPrice,
                                           Quantity = decQty, Price = decPrice, Taxable = blTax, Taxable2 = blTax2, Bin_Location = "B1" };
            item.Insert();
            Assert.Equal("", item.ErrorReturn);
            return item;
        }

        private static csInvoicePayments AddPayment(long lngInvoice, long lngCustomer, decimal decAmount)
        {
            var pay = new csInvoicePayments { Invoice_ID = lngInvoice, Customer_ID = lngCustomer, Payment_Amount = decAmount, Payment_Type = "Check" };
            pay.InsertPayments();
            Assert.Equal("", pay.ErrorReturn);
            return pay;
        }

        /// <summary>
        /// Returns the new id; the product number is "N" plus the starting stock, so stock 10 gives
        /// "N10".
        /// </summary>
        private static long AddProduct(long lngStock, bool blService = false)
        {
            var prod = new csProducts { Product_Number = "N" + lngStock, Product_Name = "Widget", Stock = lngStock, Service = blService, Status = "Active" };
            prod.InsertProducts();
            Assert.Equal("", prod.ErrorReturn);
            return prod.Product_ID;
        }

        [Fact]
        public void J11_InvoiceIsAddedLoadedUpdatedAndDeleted_BulkTemplateAndTerms_PaidWithoutPayments()
        {
            TestDb.Create();
            var inv = AddInvoice(3, "Acme", "1001", "Pending");
            // Of the two paid invoices only 1003 gets a payment, which is what the payments-repair
            // query further down tells apart.
            var paid = AddInvoice(3, "Acme", "1002", "Paid");
            var paidWithPayment = AddInvoice(3, "Acme", "1003", "Paid");
            AddPayment(paidWithPayment.Invoice_ID, 3, 10m);
            Assert.True(inv.Invoice_ID > 0);

            var service = new InvoiceService(true);
            var loaded = service.GetInvoice(inv.Invoice_ID);
            Assert.Equal("1001", loaded.Invoice_Number);
            Assert.Equal("Z-1001", loaded.Ship_Zip);
            Assert.Equal("555", loaded.Customer_Phone);
            Assert.Equal(3d, loaded.Customer_ID);
            Assert.Null(loaded.Emailed_On);

            // Changes a number, a string and a date, so the reload proves each kind of field is
            // written back.
            loaded.Customer_ID = 4;
            loaded.Status = "Void";
            loaded.Printed_On = DateTime.Today;
            loaded.UpdateInvoices();
            Assert.Equal("", loaded.ErrorReturn);
            var reloaded = service.GetInvoice(inv.Invoice_ID);
            Assert.Equal("Void", reloaded.Status);
            Assert.Equal(4d, reloaded.Customer_ID);
            Assert.Equal(DateTime.Today, reloaded.Printed_On);

            // One-record search: the highest invoice number, mapped onto csInvoice.
            var some = service.GetSomeInvoice();
            Assert.Equal(paidWithPayment.Invoice_ID, some.Invoice_ID);
            Assert.Equal("Paid", some.Status);

            // Each call runs on an otherwise empty csInvoice and applies to every invoice, which
            // is why the template shows on 1002 and the terms on 1001.
            new csInvoice { Template = "Blue" }.UpdateInvoicesTemplates();
            new csInvoice { Terms = "Net 30" }.UpdateInvoicesTerms();
            Assert.Equal("Blue", service.GetInvoice(paid.Invoice_ID).Template);
            Assert.Equal("Net 30", service.GetInvoice(inv.Invoice_ID).Terms);

            // Lists paid invoices that have no payment: 1003 is excluded by its payment, and 1001
            // is Void by this point.
            var repair = new csInvoice();
            repair.SelectInvoices_ForPaymentsUpdate();
            Assert.Equal(new[] { "1002" }, repair.DataOutAll.Rows.Cast<DataRow>().Select(r => r["Invoice_Number"].ToString()));

            // After deleting, GetInvoice does not return null; it returns an invoice whose number
            // is empty.
            reloaded.DeleteInvoices();
            Assert.Equal("", reloaded.ErrorReturn);
            Assert.Equal("", service.GetInvoice(inv.Invoice_ID).Invoice_Number);
        }

        [Fact]
        public void J12_InvoicesAreSearchedByCustomerAndStatus_ItemsAreSearchedAndListed()
        {
            TestDb.Create();
            AddInvoice(1, "Acme", "1", "Paid");
            AddInvoice(1, "Acme", "2", "Pending");
            AddInvoice(1, "Acme", "3", "Void");
            AddInvoice(2, "Bolt", "4", "Pending");

            // "acm" matches "Acme" despite the case difference, and the two flags keep only Paid
            // and Pending, so the Void invoice 3 and Bolt's invoice 4 drop out.
            var search = new csInvoiceSearch { SearchText = "acm", Paid = true, Pending = true };
            search.SearchInvoice();
            Assert.Equal("", search.ErrorReturn);
            // Both ticked statuses, and still only Acme's invoices.
            Assert.Equal(new[] { "2", "1" }, search.InvoiceResults.Rows.Cast<DataRow>().Select(r => r["Invoice #"].ToString()));

            // With a SearchBy column, <value> in the operator takes SearchText, so this filters on
            // Customer_ID = 2.
            var bolt = new csInvoiceSearch { SearchBy = "Customer_ID", SearchOperator = " = <value>", SearchText = "2", Records = "All" };
            bolt.SearchInvoice();
            Assert.Equal("Bolt", bolt.InvoiceResults.Rows.Cast<DataRow>().Single()["Customer Name"].ToString());

            // Item a (2 x 5) is moved to Item_Order 2, so it lists after the 1 x 3 line, and the
            // invoice 8 line is filtered out by the "=" search on 7; the line totals are therefore
            // 3, then 10.
            var a = AddItem(7, 0, 2, 5m);
            a.Item_Order = 2;
            a.Update();
            AddItem(7, 0, 1, 3m);
            AddItem(8, 0, 1, 9m);
            var items = new csInvItemSearch { SearchOperator = "=", SearchText = "7" };
            items.SearchInvItem();
            Assert.Equal("", items.ErrorReturn);
            Assert.Equal(new[] { 3m, 10m }, items.InvItemResults.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["Line Total"])));

            // The item list for the same invoice keeps that order, so P3 comes before P5.
            var list = new csInvLists { Invoice_ID = 7 };
            list.SelectInvItems();
            Assert.Equal("", list.ErrorReturn);
            Assert.Equal(new[] { "P3", "P5" }, list.InvItems.Rows.Cast<DataRow>().Select(r => r["Item Name"].ToString()));
        }

        [Fact]
        public void J13_ItemsMoveTheProductStock_AndDeletingPutsItBack()
        {
            TestDb.Create();
            // Stock starts at 10, and a 3-unit line takes it to 7, so the item's quantity is
            // subtracted on insert.
            var lngProduct = AddProduct(10);
            var lngService = AddProduct(50, true);
            var item = AddItem(1, lngProduct, 3, 2m);
            Assert.True(item.Item_ID > 0);
            Assert.Equal(7, TestDb.Stock(lngProduct));
            // Saving the same object again, unchanged, leaves the stock as it is.
            item.Update();
            Assert.Equal(7, TestDb.Stock(lngProduct));

            // A fresh object loaded by id and raised from 3 to 5 moves stock by the difference
            // only (7 - 2 = 5), and a second save with no change keeps it at 5.
            var loaded = new csInvoiceItem { Item_ID = item.Item_ID };
            loaded.Select();
            Assert.Equal(3m, loaded.Quantity);
            Assert.Equal("B1", loaded.Bin_Location);
            loaded.Quantity = 5;
            loaded.Update();
            Assert.Equal("", loaded.ErrorReturn);
            Assert.Equal(5, TestDb.Stock(lngProduct));
            loaded.Update();
            Assert.Equal(5, TestDb.Stock(lngProduct));

            // Deleting needs only Item_ID and returns all 5 units, bringing stock back to 10; a
            // later Select of that id leaves Product_ID at 0.
            new csInvoiceItem { Item_ID = item.Item_ID }.Delete();
            Assert.Equal(10, TestDb.Stock(lngProduct));
            var gone = new csInvoiceItem { Item_ID = item.Item_ID };
            gone.Select();
            Assert.Equal(0, gone.Product_ID);

            // A product flagged as a service keeps its stock of 50 when sold.
            AddItem(1, lngService, 4, 1m);
            Assert.Equal(50, TestDb.Stock(lngService));
        }

        [Fact]
        public void J14_PaymentsAreAddedListedByInvoiceAndCustomerAndDeleted()
        {
            TestDb.Create();
            // Customer 9 has two payments on invoice 1 and one on invoice 2; customer 8's payment
            // is there to be left out.
            var p1 = AddPayment(1, 9, 10m);
            AddPayment(1, 9, 15m);
            AddPayment(2, 9, 20m);
            AddPayment(3, 8, 99m);
            Assert.True(p1.Payment_ID > 0);

            var loaded = new csInvoicePayments { Payment_ID = p1.Payment_ID };
            loaded.SelectPayment();
            Assert.Equal(10m, loaded.Payment_Amount);
            Assert.Equal("Check", loaded.Payment_Type);
            loaded.Payment_Amount = 12m;
            loaded.UpdatePayments();
            Assert.Equal("", loaded.ErrorReturn);

            var byInvoice = new csInvoicePayments { Invoice_ID = 1 };
            // The list for invoice 1 reads 12, then 15, so the update above changed p1's row
            // rather than adding a new row.
            byInvoice.SelectAllPayment();
            Assert.Equal(new[] { 12m, 15m }, byInvoice.Payments.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["Payment_Amount"])));
            byInvoice.SelectAllPaymentsList();
            Assert.Equal(2, byInvoice.Payments.Rows.Count);
            var byCustomer = new csInvoicePayments { Customer_ID = 9 };
            // SelectAllPaymentsListCustomer returns an object whose ErrorReturn is checked, and it
            // fills Payments with all three of customer 9's payments across both invoices.
            Assert.Equal("", byCustomer.SelectAllPaymentsListCustomer().ErrorReturn);
            Assert.Equal(3, byCustomer.Payments.Rows.Count);

            // Deleting through p1 removes the edited row, leaving only the 15 payment on invoice
            // 1.
            p1.DeletePayments();
            byInvoice.SelectAllPayment();
            Assert.Equal(15m, Convert.ToDecimal(byInvoice.Payments.Rows.Cast<DataRow>().Single()["Payment_Amount"]));
        }

        [Fact]
        public void J15_TotalsWithTwoTaxesShippingAndAPayment_PayByInvoicePaysAPendingInvoiceOnly()
        {
            TestDb.Create();
            // Tax_shipping is turned on so that shipping counts toward the first tax.
            var settings = new csSettings();
            settings.SelectSettings();
            settings.Tax_shipping = true;
            settings.UpdateSettings();
            var cust = new csCustomers { Customer_Name = "Acme", Bill_Name = "Acme Billing", Ship_Address_Same = true, CC_Number = "4111", Default_Payment_Type = "Visa" };
            cust.InsertCustomers();
            var inv = AddInvoice(cust.Customer_ID, "Acme", "1", "Pending");
            // Lines are 2 x 50 taxed at the first rate, 1 x 50 taxed at the second, and 1 x 20
            // untaxed, followed by a payment of 30.
            AddItem(inv.Invoice_ID, 0, 2, 50m, blTax: true);
            AddItem(inv.Invoice_ID, 0, 1, 50m, blTax2: true);
            AddItem(inv.Invoice_ID, 0, 1, 20m);
            AddPayment(inv.Invoice_ID, cust.Customer_ID, 30m);

            var service = new InvoiceService(true);
            // With 10 shipping, SubTotal is 100 + 50 + 20 = 170, Tax is 8% of (100 + 10) = 8.80,
            // Tax2 is 5% of 50 = 2.50, Total is 170 + 10 + 8.80 + 2.50 = 191.30, and BalanceDue is
            // 191.30 - 30 = 161.30.
            var calc = service.CalcInvoice(inv.Invoice_ID, 10m, 8, 5, false);
            Assert.Equal(170m, calc.SubTotal);
            Assert.Equal(8.80m, calc.Tax);      // 8% of the taxable items and the shipping
            Assert.Equal(2.50m, calc.Tax2);     // 5% of the Tax2 items
            Assert.Equal(191.30m, calc.Total);
            Assert.Equal(161.30m, calc.BalanceDue);
            // With the exempt flag set, both taxes are zero, so the balance is 170 + 10 - 30 =
            // 150.
            var exempt = service.CalcInvoice(inv.Invoice_ID, 10m, 8, 5, true);
            Assert.Equal(0m, exempt.Tax + exempt.Tax2);
            Assert.Equal(150m, exempt.BalanceDue);

            // Shipping, rates and the calculated balance are stored on the invoice before paying,
            // so the payment of 161.30 and the saved Total of 191.30 match the calculation.
            inv.Shipping = 10m;
            inv.Tax_Rate = 8;
            inv.Tax_Rate2 = 5;
            inv.BalanceDue = calc.BalanceDue;
            inv.UpdateInvoices();
            // The payment takes its card name from the customer's Bill_Name and its type from
            // Default_Payment_Type, and it leaves the invoice Paid with nothing due.
            var payment = service.PayByInvoice(inv.Invoice_ID);
            Assert.Equal(161.30m, payment.Payment_Amount);
            Assert.Equal("Acme Billing", payment.CC_Name);
            Assert.Equal("Visa", payment.Payment_Type);
            var paid = service.GetInvoice(inv.Invoice_ID);
            Assert.Equal("Paid", paid.Status);
            Assert.Equal(0m, paid.BalanceDue);
            Assert.Equal(191.30m, paid.Total);

            // The invoice is no longer Pending, so a second call returns null instead of paying
            // again.
            Assert.Null(service.PayByInvoice(inv.Invoice_ID));
        }

        [Fact]
        public void J16_PrintDataXmlHoldsTheInvoiceItsItemsAndItsCustomFields()
        {
            TestDb.Create();
            // GetInvoiceForPrint writes InvoiceReport.xml into this folder, so the folder must
            // exist first.
            Directory.CreateDirectory(PathHelper.EvraTixData);
            var inv = AddInvoice(5, "Acme", "77", "Pending");
            AddItem(inv.Invoice_ID, 0, 1, 4m);
            AddItem(inv.Invoice_ID, 0, 2, 6m);
            var settings = new SettingsService(true);
            // Adds an invoice custom field named "Job" and sets its value for this invoice only.
            var iField = settings.AddCustomField("Job", true, CustomFieldType.Invoice);
            settings.UpdateCustomFieldValue(iField, (int)inv.Invoice_ID, "J-42");

            // ReportOut holds one row per item, and each row carries the invoice fields and the
            // custom field value; the second row's total is 2 x 6 = 12.
            var print = new InvoiceService(true).GetInvoiceForPrint(inv.Invoice_ID);
            Assert.Equal(2, print.ReportOut.Rows.Count);
            var row = print.ReportOut.Rows[1];
            Assert.Equal("Z-77", row["Ship_Zi"].ToString());
            Assert.Equal(12m, Convert.ToDecimal(row["Line_Total"]));
            Assert.Equal("J-42", row["Invoice_CustomField1_Value"].ToString());

            // The XML file holds the same two rows and includes the custom field's name, not only
            // its value.
            var xml = new DataSet();
            xml.ReadXml(Path.Combine(PathHelper.EvraTixData, "InvoiceReport.xml"));
            var saved = xml.Tables[0];
            Assert.Equal(2, saved.Rows.Count);
            Assert.Equal("Job", saved.Rows[0]["Invoice_CustomField1_Name"].ToString());
            Assert.Equal("77", saved.Rows[0]["Invoice_Number"].ToString());
        }
    }
}
