/*
 * Tests recurring invoices and their items against a freshly created database. Helpers insert
 * headers and items and assert each insert reported no error. One test adds two recurring
 * invoices, one not yet due and one overdue. It then checks load, item update, line totals, the
 * due and per-customer searches, deletion of a header together with its items, and the error text
 * when the database file is not a database.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using RecurringInvoiceItems;
using RecurringInvoices;
using Library.Tools;
using Xunit;

namespace Library.Tests
{
    public class RecurringInvoicesTests
    {
        /// <summary>
        /// Ship_Zip is built from the invoice number, so "R-1" gives "Z-R-1", which the load check
        /// reads back.
        /// </summary>
        private static csRecurringInvoices AddRecurring(double dblCustomer, string sNumber, DateTime dtNext)
        {
            var rec = new csRecurringInvoices { Customer_ID = dblCustomer, Customer_Name = "Acme", Invoice_Number = sNumber, Recur_Type = "Monthly",
                                                Next_Invoice = dtNext, Ship_Zip = "Z-" + sNumber, Recur_Days = 30, Total = 25m, EmployeeID = 2 };
            rec.InsertRecurringInvoices();
            Assert.Equal("", rec.ErrorReturn);
            return rec;
        }

        private static csRecurringInvoiceItems AddItem(long lngRec, decimal decQty, decimal decPrice, long lngOrder)
        {
            // The product name is built from the price, so each helper-made item is
            // distinguishable. All items are taxable and sit in bin "B1", which the details
            // listing checks.
            var item = new csRecurringInvoiceItems { Rec_Invoice_ID = lngRec, Product_Name = "P" + decPrice, Quantity = decQty, Price = decPrice,
                                                     Taxable = true, Item_Order = lngOrder, Bin_Location = "B1" };
            item.InsertRecurringInvoiceItems();
            Assert.Equal("", item.ErrorReturn);
            return item;
        }

        private static int[] Ids(DataTable dt)
        {
            return dt.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Rec_Invoice_ID"])).ToArray();
        }

        [Fact]
        public void J17_RecurringInvoiceWithItemsIsAddedLoadedUpdatedListedFoundWhenDueAndDeletedWithItsItems()
        {
            TestDb.Create();
            // The first next date lies one day ahead and the other three days back, so at first
            // only the second invoice is due.
            var rec = AddRecurring(7, "R-1", DateTime.Today.AddDays(1));
            var other = AddRecurring(8, "R-2", DateTime.Today.AddDays(-3));
            Assert.True(rec.Rec_Invoice_ID > 0);
            // The first item is 2 at 5 with order 2, and the second 1.5 at 4 with order 1. The
            // third belongs to the other invoice and must never show in the first's lists.
            var first = AddItem(rec.Rec_Invoice_ID, 2, 5m, 2);
            AddItem(rec.Rec_Invoice_ID, 1.5m, 4m, 1);
            AddItem(other.Rec_Invoice_ID, 1, 9m, 1);
            Assert.True(first.Item_ID > 0);

            var loaded = new csRecurringInvoices { Rec_Invoice_ID = rec.Rec_Invoice_ID };
            loaded.SelectRecurringInvoices();
            Assert.Equal("", loaded.ErrorReturn);
            Assert.Equal("R-1", loaded.Invoice_Number);
            Assert.Equal("Z-R-1", loaded.Ship_Zip);
            Assert.Equal(7d, loaded.Customer_ID);
            Assert.Equal(30d, loaded.Recur_Days);
            Assert.Equal(DateTime.Today.AddDays(1), loaded.Next_Invoice);

            var item = new csRecurringInvoiceItems { Item_ID = first.Item_ID };
            item.SelectRecurringInvoiceItems();
            Assert.Equal(rec.Rec_Invoice_ID, item.Rec_Invoice_ID);
            Assert.Equal(2m, item.Quantity);
            Assert.True(item.Taxable);
            item.Price = 6m;
            item.UpdateRecurringInvoiceItems();
            Assert.Equal("", item.ErrorReturn);

            var list = new csRecurringInvItemsList { Rec_Invoice_ID = rec.Rec_Invoice_ID };
            list.SelectRecInvItems();
            Assert.Equal("", list.ErrorReturn);
            // The lines come by Item_Order: 1.5 × 4 = 6 first, then 2 × 6 = 12 after the price
            // update.
            Assert.Equal(new[] { 6m, 12m }, list.RecInvItems.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["Line Total"])));
            // SelectRecInvItemsDetails replaces RecInvItems with rows that carry Bin_Location.
            list.SelectRecInvItemsDetails();
            Assert.Equal(new[] { "B1", "B1" }, list.RecInvItems.Rows.Cast<DataRow>().Select(r => r["Bin_Location"].ToString()));

            // Only the one whose next date has come is due; R-1 becomes due once its next date is today.
            var search = new csRecurInvoiceSearch();
            search.SearchRecurDue();
            Assert.Equal(new[] { (int)other.Rec_Invoice_ID }, Ids(search.RecurDueResults));
            // Setting the next date to today makes it due, so a date equal to today counts as due.
            // The expected order keeps the overdue one first.
            loaded.Next_Invoice = DateTime.Today;
            loaded.UpdateRecurringInvoices();
            Assert.Equal("", loaded.ErrorReturn);
            search.SearchRecurDue();
            Assert.Equal(new[] { (int)other.Rec_Invoice_ID, (int)rec.Rec_Invoice_ID }, Ids(search.RecurDueResults));
            search.SearchRecurAll();
            Assert.Equal(2, search.RecurAllResults.Rows.Count);
            // Customer 7 owns only R-1, so the per-customer search returns a single row with its
            // number under "Invoice #".
            search.Customer_ID = 7;
            Assert.Equal("", search.SearchRecurAllCustomer().ErrorReturn);
            Assert.Equal("R-1", search.RecurAllCustomerResults.Rows.Cast<DataRow>().Single()["Invoice #"].ToString());

            // Deleting the first item leaves only the order-1 item in that invoice's list.
            first.DeleteRecurringInvoiceItems();
            list.SelectRecInvItems();
            Assert.Equal(1, list.RecInvItems.Rows.Count);

            // Deleting the recurring invoice takes its items with it and leaves the other's.
            loaded.DeleteRecurringInvoices();
            Assert.Equal("", loaded.ErrorReturn);
            var gone = new csRecurringInvoices { Rec_Invoice_ID = rec.Rec_Invoice_ID };
            gone.SelectRecurringInvoices();
            Assert.Equal(0, gone.RecurringInvoices.Rows.Count);
            list.SelectRecInvItems();
            Assert.Equal(0, list.RecInvItems.Rows.Count);
            var otherList = new csRecurringInvItemsList { Rec_Invoice_ID = other.Rec_Invoice_ID };
            otherList.SelectRecInvItems();
            Assert.Equal(1, otherList.RecInvItems.Rows.Count);

            // A failed insert (the file is not a database) reports the error without the connection string.
            var sBad = Path.Combine(TestDb.NewDir(), "PCInvXE.vdb4");
            File.WriteAllText(sBad, "data");
            // SetLocation repoints the connection the classes use, so the following insert opens a
            // file that only contains text.
            new csGlobal().SetLocation(sBad);
            var failed = new csRecurringInvoices { Customer_ID = 7, Invoice_Number = "R-3" };
            failed.InsertRecurringInvoices();
            Assert.Contains("not a database", failed.ErrorReturn);
            // "Data Source" is a connection-string keyword. Its absence shows the error text
            // carries the database's message and not the connection details.
            Assert.DoesNotContain("Data Source", failed.ErrorReturn);
        }
    }
}
