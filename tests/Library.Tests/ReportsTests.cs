/*
 * Tests the report classes, which write their rows as XML into the data folder, plus the export,
 * PayPal import and recent-files list. The main report test seeds customers, products, invoices
 * with lines, payments and credit notes inside and outside January, including a void invoice and a
 * void payment. Each report is then run for January and its XML is read back to check rows and
 * totals. A second test shows a failing report keeping its error and leaving the old XML in place.
 * A third round-trips a tab-separated export through the PayPal import and updates the
 * recent-files list, restoring that file afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Customers;
using ExportData;
using InvoiceItems;
using InvoicePayments;
using Invoices;
using Library.Infrastructure.Interface;
using Library.Infrastructure.Models;
using Library.Services;
using Library.Tools.Helpers;
using PayPal;
using Products;
using RecentFiles;
using Reporting;
using Xunit;

namespace Library.Tests
{
    public class ReportsTests
    {
        /// <summary>
        /// Customer_Number is "C" followed by the customer ID, and the new Invoice_ID is returned
        /// so lines and payments can be attached.
        /// </summary>
        private static long AddInvoice(long lngCustomer, string sName, string sNumber, string sStatus, DateTime dtDate, decimal decTotal, decimal decBalance)
        {
            var inv = new csInvoice { Customer_ID = lngCustomer, Customer_Name = sName, Customer_Number = "C" + lngCustomer, Invoice_Number = sNumber,
                                      Status = sStatus, Invoice_Date = dtDate, Total = decTotal, BalanceDue = decBalance };
            inv.InsertInvoices();
            Assert.Equal("", inv.ErrorReturn);
            return inv.Invoice_ID;
        }

        /// <summary>
        /// A Product_ID of 0 leaves a line unlinked to a product row. The saw lines use that and
        /// are told apart by Product_Number alone.
        /// </summary>
        private static void AddItem(long lngInvoice, long lngProduct, string sNumber, decimal decQty, decimal decPrice, decimal decCost)
        {
            var item = new csInvoiceItem { Invoice_ID = lngInvoice, Product_ID = lngProduct, Product_Number = sNumber, Product_Name = "Name " + sNumber,
                                           Quantity = decQty, Price = decPrice, Cost = decCost };
            item.Insert();
            Assert.Equal("", item.ErrorReturn);
        }

        private static void AddPayment(long lngInvoice, long lngCustomer, decimal decAmount, DateTime dtDate, bool blVoid = false)
        {
            var pay = new csInvoicePayments { Invoice_ID = lngInvoice, Customer_ID = lngCustomer, Payment_Amount = decAmount, DateCreated = dtDate,
                                              Void = blVoid, Payment_Type = "Check" };
            pay.InsertPayments();
            Assert.Equal("", pay.ErrorReturn);
        }

        /// <summary>
        /// DataTable.ReadXml cannot infer a schema, so this only works because the files it reads
        /// carry their own schema.
        /// </summary>
        private static DataTable Xml(string sFile)
        {
            var dt = new DataTable();
            dt.ReadXml(PathHelper.GetXmlFromData(sFile));
            return dt;
        }

        private static string[] Col(DataTable dt, string sColumn)
        {
            return dt.Rows.Cast<DataRow>().Select(r => r[sColumn].ToString()).ToArray();
        }

        private static decimal Sum(DataTable dt, string sColumn)
        {
            return dt.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r[sColumn]));
        }

        [Fact]
        public void J32_ReportsWriteTheRowsAndTotalsOfTheDateRangeAsXml()
        {
            var sDb = TestDb.Create();
            Directory.CreateDirectory(PathHelper.EvraTixData);
            // The invoices below use customer 1 and 2 by ID, which in the fresh database follow
            // this insertion order.
            foreach (var s in new[] { "Bolt", "Acme" })
            {
                var cust = new csCustomers { Customer_Number = "N" + s, Customer_Name = s };
                cust.InsertCustomers();
                Assert.Equal("", cust.ErrorReturn);
            }
            // Hammer stock starts at 200. The product list later shows 95, which is 200 less the
            // 2, 3 and 100 hammers on invoice lines, the void invoice's included.
            var hammer = new csProducts { Product_Number = "H1", Product_Name = "Hammer", Stock = 200, Price = 10m, Status = "Active" };
            hammer.InsertProducts();
            new csProducts { Product_Number = "S1", Product_Name = "Saw", Stock = 20, Price = 30m, Status = "Active" }.InsertProducts();

            // January, its last minute included; a void invoice and February's are left out.
            var lngA = AddInvoice(2, "Acme", "1001", "Pending", new DateTime(2024, 1, 10), 50m, 20m);
            var lngB = AddInvoice(1, "Bolt", "1002", "Paid", new DateTime(2024, 1, 31, 23, 59, 0), 30m, 0.50m);
            var lngVoid = AddInvoice(2, "Acme", "1003", "Void", new DateTime(2024, 1, 12), 1000m, 0m);
            var lngFeb = AddInvoice(1, "Bolt", "1004", "Paid", new DateTime(2024, 2, 1), 150m, 0m);
            AddItem(lngA, hammer.Product_ID, "H1", 2, 10m, 8m);
            AddItem(lngA, 0, "S1", 1, 30m, 12m);
            AddItem(lngB, hammer.Product_ID, "H1", 3, 10m, 7.75m);
            AddItem(lngVoid, hammer.Product_ID, "H1", 100, 10m, 8m);
            AddItem(lngFeb, 0, "S1", 5, 30m, 12m);
            AddPayment(lngA, 2, 30m, new DateTime(2024, 1, 15));
            AddPayment(lngB, 1, 30m, new DateTime(2024, 1, 20));
            // This voided 99 payment does not show in the report's Payments, which are 30 and
            // 29.50.
            AddPayment(lngB, 1, 99m, new DateTime(2024, 1, 21), true);
            AddPayment(lngFeb, 1, 150m, new DateTime(2024, 2, 5));
            foreach (var n in new[] { 20, 3 })
            {
                // The credit notes fall on the 20th of January and the 3rd of February, so only
                // CN20 lies in the range.
                var note = new CreditNote { CreditNote_Number = "CN" + n, Customer_Name = "Acme", CreditNote_Date = new DateTime(2024, n == 20 ? 1 : 2, n),
                                            Total = 15m, BalanceDue = 15m, Status = "Unused" };
                // The credit note is written through a row converted from the model, using the
                // database path returned by TestDb.Create.
                new TaltaTia.csData().AddRecordDDA(sDb, DataRowHelper.ConvertToDataTable<ICreditNote>(note).Rows[0]);
            }
            // The range ends at 23:59 on the last day, so the second invoice, timed at that
            // minute, is included.
            DateTime dtFrom = new DateTime(2024, 1, 1), dtTo = new DateTime(2024, 1, 31, 23, 59, 0);

            var service = new InvoiceService(true);
            service.GetInvoiceDetailsForPrint(dtFrom, dtTo, false);
            var details = Xml("Invoice_Summary.xml");
            Assert.Equal(new[] { "1001", "1002" }, Col(details, "Invoice_Number"));
            Assert.Equal(80m, Sum(details, "Total"));
            // A whole amount in the first row keeps the cents of the next.
            Assert.Equal(new[] { 30m, 29.50m }, Col(details, "Payments").Select(decimal.Parse));
            var profit = service.GetInvoiceDetailsForPrint(dtFrom, dtTo, true);
            Assert.Equal(2, profit.ReportOut.Rows.Count);
            // For 1001, profit is 2 × (10 − 8) + (30 − 12) = 4 + 18 = 22. For 1002, it is 3 × (10
            // − 7.75) = 6.75.
            Assert.Equal(new[] { 22m, 6.75m }, Col(Xml("Invoice_Summary.xml"), "Profit").Select(decimal.Parse));
            Assert.Equal(2, service.GetInvoiceSummaryForPrint().ReportOut.Rows.Count);
            Assert.Equal(2, Xml("Invoice_Summary.xml").Rows.Count);

            var payments = new csPaymentsReceived { FromDate = dtFrom, ToDate = dtTo };
            payments.PaymentsReceived();
            Assert.Equal("", payments.ErrorReturn);
            // One row per non-void January payment comes back, with the invoice number and
            // customer name joined in.
            Assert.Equal(new[] { "1001", "1002" }, Col(Xml("Payments_Received.xml"), "Invoice_Number"));
            Assert.Equal(new[] { "Acme", "Bolt" }, Col(Xml("Payments_Received.xml"), "Customer_Name"));

            // The product sales reports drop their first row, the totals row, from the XML.
            var sales = new csProductSales { FromDate = dtFrom, ToDate = dtTo };
            sales.ProductSales();
            Assert.Equal(DataRowState.Deleted, sales.ReportOut.Rows[0].RowState);
            var dtSales = Xml("Product_Sales.xml");
            Assert.Equal(new[] { "H1", "S1" }, Col(dtSales, "Product_Number"));
            // H1 sells 2 + 3 = 5 and S1 sells 1. H1's profit is 2 × 2 + 3 × 2.25 = 10.75, and S1's
            // is 30 − 12 = 18.
            Assert.Equal(new[] { 5m, 1m }, dtSales.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["Quantity"])));
            Assert.Equal(new[] { 10.75m, 18m }, dtSales.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["Profit"])));
            new csProductSalesAlt { FromDate = dtFrom, ToDate = dtTo }.ProductSalesAlt();
            // The alternative report has one row per invoice line, so 1001 appears twice, once for
            // each product.
            Assert.Equal(new[] { "1001", "1002", "1001" }, Col(Xml("Product_Sales_Alt.xml"), "Invoice_Number"));
            new csProductSalesByCustomer { FromDate = dtFrom, ToDate = dtTo }.ProductSalesByCustomer();
            var byCustomer = Xml("Product_Sales_By_Customer.xml");
            Assert.Equal(new[] { "Acme H1", "Acme S1", "Bolt H1" }, byCustomer.Rows.Cast<DataRow>().Select(r => r["Customer_Name"] + " " + r["Product_Number"]));
            // Sales per customer and product add up to 20 + 30 + 30 = 80, the same as the invoice
            // total.
            Assert.Equal(80m, Sum(byCustomer, "Sales"));

            var notes = new CreditNotesReport { FromDate = dtFrom, ToDate = dtTo };
            notes.ReportDetails();
            Assert.Equal("", notes.ErrorReturn);
            Assert.Equal(new[] { "CN20" }, Col(Xml("Credit_Notes.xml"), "CreditNote_Number"));

            new csProductList().ProductList();
            Assert.Equal(new[] { "Hammer", "Saw" }, Col(Xml("Product_List.xml"), "Product_Name"));
            Assert.Equal("95", Col(Xml("Product_List.xml"), "Stock")[0]);
            var customers = new csCustomersList();
            customers.CustomerList();
            Assert.Equal(new[] { "Acme", "Bolt" }, Col(Xml("Customer_List.xml"), "Customer_Name"));
            customers.CustomersBalance();
            // Only one customer row is expected, and its balance of 20 is the first invoice's
            // balance due.
            Assert.Equal(new[] { "20" }, Col(Xml("Customer_List.xml"), "Cust_Balance").Select(b => decimal.Parse(b).ToString("0")));

            // The item search's default operator Like '%<value>%' takes the search text.
            var items = new csInvItemSearch { SearchBy = "Product_Name", SearchText = "H1", Records = "All" };
            items.SearchInvItem();
            Assert.Equal("", items.ErrorReturn);
            // The three hammer lines are named "Name H1", the void invoice's line included. The
            // February line is a saw.
            Assert.Equal(3, items.InvItemResults.Rows.Count);
        }

        [Fact]
        public void J32_AReportThatFailsKeepsItsErrorAndLeavesTheXmlAsItWas()
        {
            TestDb.Create();
            Directory.CreateDirectory(PathHelper.EvraTixData);
            // The file is seeded with "old" and the payments table dropped, so the report must
            // fail before it writes anything.
            File.WriteAllText(PathHelper.GetXmlFromData("Payments_Received.xml"), "old");
            TaltaTia.csData.ExecuteSql(Library.Tools.csGlobal.ConnectionString, "DROP TABLE tblPayments");
            var payments = new csPaymentsReceived();
            payments.PaymentsReceived();
            Assert.NotEqual("", payments.ErrorReturn);
            Assert.Equal("old", File.ReadAllText(PathHelper.GetXmlFromData("Payments_Received.xml")));
        }

        [Fact]
        public void J33_TableExportedAndReadBackByThePayPalImport_RecentFilesListed()
        {
            var sDir = TestDb.NewDir();
            var dt = new DataTable("T");
            foreach (var c in new[] { "Date", "Name", "Gross", "Status", "Type" }) dt.Columns.Add(c);
            dt.Rows.Add("1/2/2024", "Ann \"A\"", "10.00", "Completed", "Payment Received");
            dt.Rows.Add("1/3/2024", "Bob", "-5.00", "Completed", "Refund");
            dt.Rows.Add("1/4/2024", "Cy", "7.50", "Completed", "eBay Payment Received");
            var sFile = Path.Combine(sDir, "paypal.txt");
            // The header row is written unquoted. Each value is quoted, with embedded quotes
            // doubled, as the second line's expected text shows.
            new csExport().WriteFile(dt, sFile);
            var lines = File.ReadAllLines(sFile);
            Assert.Equal("Date\tName\tGross\tStatus\tType", lines[0]);
            Assert.Equal("\"1/2/2024\"\t\"Ann \"\"A\"\"\"\t\"10.00\"\t\"Completed\"\t\"Payment Received\"", lines[1]);

            var import = new csPayPalImport { FileLocation = sFile };
            var paypal = import.PayPal;
            // The refund row is not imported and the quotes are gone from the name. The "Payment
            // Received" and "eBay Payment Received" rows both come through.
            Assert.Equal(new[] { "Ann A", "Cy" }, Col(paypal, "Name"));
            Assert.Equal("", paypal.Rows[0]["FoundCustomer"].ToString());
            Assert.Equal("", import.ErrorReturn);
            // For a missing file, reading ErrorReturn is enough to see the error, without touching
            // the PayPal table.
            Assert.NotEqual("", new csPayPalImport { FileLocation = Path.Combine(sDir, "none.txt") }.ErrorReturn);

            var sRecent = Path.Combine(TestDb.AppDataDir, "RecentFiles.txt");
            // The recent-files list lives outside the test folder, so its content is saved here
            // and put back, or the file removed, in the finally block.
            var sOld = File.Exists(sRecent) ? File.ReadAllText(sRecent) : null;
            try
            {
                File.Delete(sRecent);
                var recent = new csRecentFiles();
                foreach (var f in new[] { "a.vdb4", "b.vdb4", "a.vdb4" })
                {
                    recent.FileName = Path.Combine(sDir, f);
                    recent.UpdateRecentFile();
                }
                recent.SelectRecentFilesAll();
                // Adding the same file a second time keeps a single entry for it, so three updates
                // leave two files.
                Assert.Equal(new[] { "a.vdb4", "b.vdb4" }, Col(recent.DataOut, "File").Select(Path.GetFileName));
                // Last Access is parsed back from text and must lie within five minutes of now,
                // which allows for a slow test run.
                Assert.True(DateTime.Now - DateTime.Parse(recent.DataOut.Rows[0]["Last Access"].ToString()) < TimeSpan.FromMinutes(5));
            }
            finally
            {
                if (sOld != null) File.WriteAllText(sRecent, sOld); else File.Delete(sRecent);
            }
        }
    }
}
