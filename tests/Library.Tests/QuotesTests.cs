/*
 * Tests the quote, quote-item and template classes against a freshly created database. The first
 * test takes one quote through insert, load, update, status-filtered searches, the service's print
 * path with its XML file, deletion, and failure after a table is dropped. The second works on
 * quote items: field round-trip, ordering, line totals, searches, the profit figures and error
 * reporting. The third looks templates up by name and category and lists them by category. Each
 * test starts from TestDb.Create(), and the expected IDs and orders assume that empty database.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Library.Services;
using Library.Tools;
using Library.Tools.Helpers;
using QuoteItems;
using Quotes;
using TaltaTia;
using Xunit;

namespace Library.Tests
{
    public class QuotesTests
    {
        /// <summary>
        /// Each added quote gets customer 3 and a total of 10. Only the number, customer name and
        /// status vary, which is what the searches filter on.
        /// </summary>
        private static csQuotes AddQuote(string number, string customer, string status)
        {
            var q = new csQuotes { Quote_Number = number, Customer_Name = customer, Status = status, Customer_ID = 3, Total = 10m };
            q.InsertQuotes();
            Assert.Equal("", q.ErrorReturn);
            return q;
        }

        /// <summary>
        /// Runs the search and returns the "Quote #" column in result order, so callers can check
        /// both membership and ordering.
        /// </summary>
        private static string[] Numbers(csQuoteSearch search)
        {
            search.SearchQuote();
            Assert.Equal("", search.ErrorReturn);
            return search.QuoteResults.Rows.Cast<DataRow>().Select(r => r["Quote #"].ToString()).ToArray();
        }

        [Fact]
        public void J28_AQuoteIsAddedLoadedUpdatedSearchedPrintedAndDeleted()
        {
            TestDb.Create();
            // Inhvoice_ID is used as it stands. The rest of the fields give the round-trip check
            // text, decimal, double, date and flag values to compare.
            var q = new csQuotes
            {
                Quote_Number = "Q-1", Customer_ID = 3, Customer_Name = "Ann", Status = "Pending", Inhvoice_ID = 9, Bill_City = "Oslo",
                Ship_Zip = "0150", Total = 120.5m, Tax_Rate = 7.5, Valid_Until = new DateTime(2030, 5, 1), Print_Due_Date = true
            };
            q.InsertQuotes();
            Assert.Equal("", q.ErrorReturn);
            Assert.NotEqual(0, q.Quote_ID);

            // Template is blanked before loading. The reload is expected to report "Professional
            // 1" although the insert set no template.
            var back = new csQuotes { Quote_ID = q.Quote_ID, Template = "" };
            back.SelectQuotes();
            Assert.Equal("", back.ErrorReturn);
            // The expected types matter for boxed comparison: Customer_ID comes back as the double
            // 3.0 and Inhvoice_ID as the long 9.
            Assert.Equal(new object[] { "Q-1", 3.0, "Ann", "Pending", 9L, "Oslo", "0150", 120.5m, 7.5, "Professional 1", true },
                new object[] { back.Quote_Number, back.Customer_ID, back.Customer_Name, back.Status, back.Inhvoice_ID, back.Bill_City,
                    back.Ship_Zip, back.Total, back.Tax_Rate, back.Template, back.Print_Due_Date });
            // The expected value uses ToShortDateString, so the check holds under whichever
            // culture the test runs in.
            Assert.Equal(new DateTime(2030, 5, 1).ToShortDateString(), back.GetDueDate());
            Assert.Null(back.Printed_On);

            // Setting Printed_On to today, a midnight value, requires the stored date to
            // round-trip exactly. Update() is the method that persists these changes.
            back.Printed_On = DateTime.Today;
            back.Customer_Name = "Ann Lee";
            back.Update();
            var again = new csQuotes { Quote_ID = q.Quote_ID };
            again.SelectQuotes();
            Assert.Equal("Ann Lee", again.Customer_Name);
            Assert.Equal(DateTime.Today, again.Printed_On);

            AddQuote("Q-2", "Ann Lee", "Posted");
            AddQuote("Q-3", "Bob", "Pending");
            AddQuote("Q-4", "Ann Lee", "Void");
            // The text matches the customer names containing it, and the matches come newest
            // first. The fourth customer's quote is left out.
            Assert.Equal(new[] { "Q-4", "Q-2", "Q-1" }, Numbers(new csQuoteSearch { SearchText = "Ann" }));
            // A status filter keeps the search text: Bob's pending quote stays out.
            Assert.Equal(new[] { "Q-2", "Q-1" }, Numbers(new csQuoteSearch { SearchText = "Ann", Paid = true, Pending = true }));
            // With only Voided set, the void quote is the sole match for the same text.
            Assert.Equal(new[] { "Q-4" }, Numbers(new csQuoteSearch { SearchText = "Ann", Voided = true }));
            // With IsDrariVan set, the results use an "Estimate #" column instead of "Quote #".
            var estimates = new csQuoteSearch { SearchBy = "Quote_Number", SearchText = "Q-3", IsDrariVan = true, Records = "All" };
            estimates.SearchQuote();
            Assert.Equal("Q-3", Assert.Single(estimates.QuoteResults.Rows.Cast<DataRow>())["Estimate #"]);

            var svc = new QuoteService { ThrowException = true };
            // With ThrowException on, the service is expected to hand back a void quote, not the
            // first one.
            var some = svc.GetSomeQuote();
            Assert.Equal("Void", some.Status);
            Assert.NotEqual(q.Quote_ID, some.Quote_ID);
            Directory.CreateDirectory(PathHelper.EvraTixData);
            var xml = Path.Combine(PathHelper.EvraTixData, "QuoteReport.xml");
            // The old XML is deleted first, so reading it afterwards proves GetQuoteForPrint wrote
            // a new one.
            File.Delete(xml);
            // One item is added so the print join yields a single row that carries both quote and
            // item fields.
            var item = new csQuoteItems { Quote_ID = q.Quote_ID, Product_Name = "Bolt", Quantity = 2, Price = 3m };
            item.InsertQuoteItems();
            var print = svc.GetQuoteForPrint(q.Quote_ID);
            var row = Assert.Single(print.ReportOut.Rows.Cast<DataRow>());
            Assert.Equal(new object[] { "Q-1", "Bolt" }, new[] { row["Quote_Number"], row["Product_Name"] });
            var fromXml = new DataTable();
            fromXml.ReadXml(xml);
            // The XML holds the updated customer name, so the print reads the current database
            // row.
            Assert.Equal("Ann Lee", fromXml.Rows[0]["Customer_Name"]);

            // Deleting the quote leaves no quote row and no item rows for its ID, so items go with
            // the quote.
            again.DeleteQuote();
            Assert.Equal("", again.ErrorReturn);
            var gone = new csQuotes { Quote_ID = q.Quote_ID };
            gone.SelectQuotes();
            Assert.Equal(0, gone.Quotes.Rows.Count);
            var items = new csQuoteItems { Quote_ID = q.Quote_ID };
            items.SelectQuoteItemsAll();
            Assert.Equal(0, items.QuoteItems.Rows.Count);

            csData.ExecuteSql(csGlobal.ConnectionString, "DROP TABLE tblQuoteItems");
            // Assert.Throws matches the exact type, so the print path must throw System.Exception
            // itself and not a subclass.
            Assert.Throws<Exception>(() => svc.GetQuoteForPrint(2));
        }

        [Fact]
        public void J29_QuoteItemsAreAddedUpdatedListedSearchedAndDeleted_WithTheQuoteProfit()
        {
            TestDb.Create();
            // Two items go on quote 5 and one on quote 6. The bolt gets Item_Order 2 and the nut
            // 1, so ordering by Item_Order reverses their insertion order.
            var bolt = new csQuoteItems
            {
                Quote_ID = 5, Product_ID = 11, Product_Name = "Bolt", SKU = "B-1", Description = "Steel bolt", Quantity = 4, Price = 2.5m,
                Cost = 1m, Taxable = true, Item_Order = 2, Bin_Location = "A1", EmployeeID = 7, Default_Pricing = "B"
            };
            bolt.InsertQuoteItems();
            Assert.Equal("", bolt.ErrorReturn);
            var nut = new csQuoteItems { Quote_ID = 5, Product_Name = "Nut's", Quantity = 10, Price = 0.5m, Cost = 0.2m, Item_Order = 1 };
            nut.InsertQuoteItems();
            new csQuoteItems { Quote_ID = 6, Product_Name = "Other", Quantity = 1, Price = 99m }.InsertQuoteItems();

            var back = new csQuoteItems { Item_ID = bolt.Item_ID };
            back.SelectQuoteItems();
            // Taxable2 was never set and reads back false. The IDs and order come back as longs,
            // which the boxed comparison requires.
            Assert.Equal(new object[] { 5L, 11L, "Bolt", "B-1", "Steel bolt", 4m, 2.5m, 1m, true, false, 2L, "A1", 7L, "B" },
                new object[] { back.Quote_ID, back.Product_ID, back.Product_Name, back.SKU, back.Description, back.Quantity, back.Price,
                    back.Cost, back.Taxable, back.Taxable2, back.Item_Order, back.Bin_Location, back.EmployeeID, back.Default_Pricing });
            back.Quantity = 6;
            back.UpdateQuoteItems();
            Assert.Equal("", back.ErrorReturn);

            var all = new csQuoteItems { Quote_ID = 5 };
            all.SelectQuoteItemsAll();
            // Listing by quote returns the nut, with Item_Order 1, before the bolt, and leaves out
            // quote 6's item.
            Assert.Equal(new[] { "Nut's", "Bolt" }, all.QuoteItems.Rows.Cast<DataRow>().Select(r => r["Product_Name"].ToString()));
            var list = new csQuoteItemsList { Quote_ID = 5 };
            list.SelectQuoteItems();
            // Row 1 is the bolt after its update: 6 × 2.5 = 15.
            Assert.Equal(15m, Convert.ToDecimal(list.QuoteItems.Rows[1]["Line Total"]));

            // The apostrophe in the item name must not stop the search from finding exactly that
            // one item.
            var search = new csQuoteItemSearch { SearchBy = "Product_Name", SearchText = "Nut's" };
            search.SearchQuoteItem();
            Assert.Equal("", search.ErrorReturn);
            Assert.Equal(nut.Item_ID, Convert.ToInt64(Assert.Single(search.QuoteItemResults.Rows.Cast<DataRow>())["Item_ID"]));
            // With SearchBy unset, "=" and text "5" are expected to find quote 5's two items and
            // not quote 6's.
            var byQuote = new csQuoteItemSearch { SearchOperator = "=", SearchText = "5", Records = "All" };
            byQuote.SearchQuoteItem();
            Assert.Equal(2, byQuote.QuoteItemResults.Rows.Count);

            var profit = new csQuoteProfit { Quote_ID = 5 };
            profit.SelectInvoiceProfit();
            // Retail is 6 × 2.5 + 10 × 0.5 = 20, and Cost is 6 × 1 + 10 × 0.2 = 8. Profit is their
            // difference, 12.
            Assert.Equal(new[] { 20m, 8m, 12m }, new[] { profit.Retail, profit.Cost, profit.Profit });

            back.DeleteQuoteItems();
            all.SelectQuoteItemsAll();
            Assert.Equal(nut.Item_ID, Convert.ToInt64(Assert.Single(all.QuoteItems.Rows.Cast<DataRow>())["Item_ID"]));

            // Once the table is gone, SelectQuoteItems reports the failure through ErrorReturn
            // instead of throwing.
            csData.ExecuteSql(csGlobal.ConnectionString, "DROP TABLE tblQuoteItems");
            var failed = new csQuoteItems { Item_ID = nut.Item_ID };
            failed.SelectQuoteItems();
            Assert.NotEqual("", failed.ErrorReturn);
        }

        [Fact]
        public void J31_TemplatesAreFoundByNameAndCategory_ListedByCategory_AndAMissingOneIsReported()
        {
            TestDb.Create();
            // "Professional 1" exists in two categories, so only the category can tell them apart.
            // The doubled quote in the SQL stores a name containing an apostrophe.
            csData.ExecuteSql(csGlobal.ConnectionString,
                "INSERT INTO tblTemplates (Template_Name, Template_File_Name, Template_File_Type, Template_Category) VALUES " +
                "('Professional 1', 'Quote Professional 1.repx', 'repx', 'Quote'), ('Professional 1', 'Invoice Professional 1.repx', 'repx', 'Invoice'), " +
                "('Ann''s', 'Anns.repx', 'repx', 'Quote'), ('Classic', 'Classic.repx', 'repx', 'Invoice')");
            var svc = new TemplateService(true);

            var quote = svc.GetTemplateByNameAndCategory("Professional 1", "Quote");
            Assert.Equal("Quote Professional 1.repx", quote.Template_File_Name);
            Assert.NotEqual(0, quote.Template_ID);
            Assert.Equal("Anns.repx", svc.GetTemplateByNameAndCategory("Ann's", "Quote").Template_File_Name);
            Assert.True(svc.IsTemplateExisted("Classic", "Invoice"));
            Assert.False(svc.IsTemplateExisted("Classic", "Quote"));
            // A template that is not found comes back as an object with Template_ID 0, not as
            // null.
            Assert.Equal(0, svc.GetTemplateByNameAndCategory("Missing", "Quote").Template_ID);

            var invoices = svc.GetTemplatesByCategory("Invoice");
            // The category listing is sorted by name, so "Classic" comes before "Professional 1".
            Assert.Equal(new[] { "Classic", "Professional 1" }, invoices.Templates.Rows.Cast<DataRow>().Select(r => r["Template_Name"].ToString()));

            csData.ExecuteSql(csGlobal.ConnectionString, "DROP TABLE tblTemplates");
            // After the table is dropped, listing must throw System.Exception exactly, as
            // Assert.Throws requires.
            Assert.Throws<Exception>(() => svc.GetTemplatesByCategory("Invoice"));
        }
    }
}
