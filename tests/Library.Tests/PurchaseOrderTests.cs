/*
 * Exercises the purchase-order classes against a freshly created test database. Small helpers
 * insert a PO, an ordered line or a received line, and fail the test as soon as ErrorReturn is not
 * empty. Search and Column reduce a result table to one column of strings so the tests can compare
 * it. The first test takes one PO through insert, load, update, listing, search, XML printing and
 * deletion. The second covers the ordered, received, returned and unstocked item kinds, payments
 * and the grid-row mappers. Each test calls TestDb.Create() first, and its asserted IDs and row
 * orders depend on that empty database and on the calls running in the written order.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using Invoices;
using Library.Infrastructure.Enums;
using Library.Services;
using Library.Tools.Helpers;
using PurchaseOrder;
using Xunit;

namespace Library.Tests
{
    public class PurchaseOrderTests
    {
        /// <summary>
        /// The balance due is set to a quarter of the total, so a total of 100 gives 25. The load
        /// check and the search's Payments figure of 75 (100 less 25) rely on that. The inserted
        /// object is returned so callers can read its PO_ID.
        /// </summary>
        private static csPO AddPO(string sNumber, string sVendor, decimal decTotal, long lngInvoice = 0)
        {
            var po = new csPO { PO_Number = sNumber, Vendor_Name = sVendor, PO_Status = "Open", PO_Total = decTotal, PO_BalanceDue = decTotal / 4,
                                Invoice_ID = lngInvoice, Ship_Option = 2, PO_Tax_Rate = 7.5, Ship_Address_Same = true, PO_Date = new DateTime(2024, 3, 5) };
            po.InsertPO();
            Assert.Equal("", po.ErrorReturn);
            return po;
        }

        /// <summary>
        /// SubTotal is quantity times the fixed 2.5 unit price, so 4 units give 10. Product number
        /// and vendor code come from the product ID, so product 12 gives "P-12" and "V-12", which
        /// the mapper check later reads back.
        /// </summary>
        private static csPOOrdered AddOrdered(int iPO, int iProduct, decimal decQty)
        {
            var item = new csPOOrdered { PO_ID = iPO, Product_ID = iProduct, Product_Number = "P-" + iProduct, Product_Name = "Widget",
                                         Vendor_Code = "V-" + iProduct, Quantity = decQty, Unit_Price = 2.5m, SubTotal = decQty * 2.5m };
            item.InsertPOItemsOrdered();
            Assert.Equal("", item.ErrorReturn);
            return item;
        }

        /// <summary>
        /// Every received line gets the same receive date and Item_Received = true. Its Quantity is
        /// what the search's Remaining figure subtracts from the ordered total.
        /// </summary>
        private static csPOReceived AddReceived(int iPO, int iProduct, decimal decQty)
        {
            var item = new csPOReceived { PO_ID = iPO, Product_ID = iProduct, Product_Number = "P-" + iProduct, Vendor_Code = "V-" + iProduct,
                                          Quantity = decQty, Date_Received = new DateTime(2024, 3, 9), Item_Received = true };
            item.InsertPOItemsReceived();
            Assert.Equal("", item.ErrorReturn);
            return item;
        }

        /// <summary>
        /// Every value goes through ToString, so numbers and IDs compare as strings and a DBNull
        /// becomes an empty string.
        /// </summary>
        private static string[] Column(DataTable table, string sColumn)
        {
            return table.Rows.Cast<DataRow>().Select(r => r[sColumn].ToString()).ToArray();
        }

        /// <summary>
        /// SearchOperator is a template whose &lt;value&gt; placeholder takes SearchText. The
        /// results carry a "PO Number" column, with a space, unlike the PO_Number column of
        /// SelectPOAll.
        /// </summary>
        private static string[] Search(string sBy, string sOperator, string sText)
        {
            var search = new csPOSearch { SearchBy = sBy, SearchOperator = sOperator, SearchText = sText };
            search.SearchPOs();
            Assert.Equal("", search.ErrorReturn);
            return Column(search.DataOut, "PO Number");
        }

        [Fact]
        public void J26_APOIsAddedLoadedUpdatedSearchedPrintedToXmlAndDeleted()
        {
            // CreatePrintData writes POPrint.xml into PathHelper.EvraTixData, so that folder must
            // exist before printing.
            TestDb.Create();
            Directory.CreateDirectory(PathHelper.EvraTixData);
            // PO-1 links to this invoice through Invoice_ID. The print XML's Customer_ID of 8 can
            // only come from that link, since the PO itself holds no customer.
            var inv = new csInvoice { Customer_ID = 8, Invoice_Number = "INV-1", Status = "Pending" };
            inv.InsertInvoices();
            Assert.Equal("", inv.ErrorReturn);
            var po = AddPO("PO-1", "Acme", 100m, inv.Invoice_ID);
            var po2 = AddPO("PO-2", "Bolt's", 40m);

            var loaded = new csPO { PO_ID = po.PO_ID };
            loaded.SelectPO();
            // Assert.Equal on object arrays compares the boxed values with their types.
            // Ship_Option must come back as the double 2.0, and an int 2 would not match.
            Assert.Equal(new object[] { "PO-1", "Acme", 100m, 25m, inv.Invoice_ID, 2.0, 7.5, true, new DateTime(2024, 3, 5) },
                new object[] { loaded.PO_Number, loaded.Vendor_Name, loaded.PO_Total, loaded.PO_BalanceDue, loaded.Invoice_ID, loaded.Ship_Option,
                    loaded.PO_Tax_Rate, loaded.Ship_Address_Same, loaded.PO_Date });
            // Only two fields change. Reloading into a new object at 78 proves the update reached
            // the database and was not only kept in memory.
            loaded.PO_Status = "Closed";
            loaded.Bill_Name = "Stores";
            loaded.UpdatePO();
            Assert.Equal("", loaded.ErrorReturn);
            var reloaded = new csPO { PO_ID = po.PO_ID };
            reloaded.SelectPO();
            Assert.Equal("Closed", reloaded.PO_Status);
            Assert.Equal("Stores", reloaded.Bill_Name);
            var all = new csPO();
            all.SelectPOAll();
            // SelectPOAll lists both POs in the order they were inserted.
            Assert.Equal(new[] { "PO-1", "PO-2" }, Column(all.DataOut, "PO_Number"));

            // The search ran "Select Top 25PO_ID" before the space was mended; Remaining is ordered less received.
            AddOrdered(po.PO_ID, 12, 5);
            // Product 12 is ordered twice, 5 + 3 = 8, and 2 are received, so PO-1's Remaining is 8
            // − 2 = 6. The repeated product also sets up the two-line print check.
            AddOrdered(po.PO_ID, 12, 3);
            AddReceived(po.PO_ID, 12, 2);
            // Both numbers contain "PO-". The expected order puts the later PO first.
            Assert.Equal(new[] { "PO-2", "PO-1" }, Search("PO_Number", " Like '%<value>%'", "PO-"));
            // The search text contains an apostrophe inside the quoted template, and exactly the
            // one PO must still be found.
            Assert.Equal(new[] { "PO-2" }, Search("Vendor_Name", " = '<value>'", "Bolt's"));
            // With only SearchText and Records = "All" set, row 0 must be PO-1, carrying Remaining
            // 6 and Payments 75.
            var search = new csPOSearch { Records = "All", SearchText = "PO-1" };
            search.SearchPOs();
            Assert.Equal(6m, Convert.ToDecimal(search.DataOut.Rows[0]["Remaining"]));
            Assert.Equal(75m, Convert.ToDecimal(search.DataOut.Rows[0]["Payments"]));
            // With ThrowException on, the service is expected to return the second PO, not the one
            // linked to the invoice.
            Assert.Equal(po2.PO_ID, new POService { ThrowException = true }.GetSomePO().PO_ID);

            // Product 12 is on two lines: the print failed on the second before the ContainsKey guard.
            var settings = new SettingsService(true);
            // The new product custom field is given the value "Red" for product 12 only. Both
            // print rows carry it because both ordered lines are product 12.
            settings.UpdateCustomFieldValue(settings.AddCustomField("Colour", true, CustomFieldType.Product), 12, "Red");
            var print = new csPO { PO_ID = po.PO_ID };
            print.CreatePrintData();
            Assert.Equal("", print.ErrorReturn);
            var xml = new DataSet();
            // A DataSet is used here because it can infer the XML's layout. Its first table holds
            // one row per ordered line.
            xml.ReadXml(Path.Combine(PathHelper.EvraTixData, "POPrint.xml"));
            var saved = xml.Tables[0];
            Assert.Equal(new[] { "Red", "Red" }, Column(saved, "Product_CustomField1_Value"));
            Assert.Equal(new[] { "8", "8" }, Column(saved, "Customer_ID"));
            // Quantities are reparsed and formatted with "0", so "5" and "5.00" both compare as
            // "5". The order 5, 3 matches the order in which the lines were added.
            Assert.Equal(new[] { "5", "3" }, Column(saved, "Quantity").Select(s => decimal.Parse(s).ToString("0")).ToArray());
            Assert.Equal("PO-1", saved.Rows[0]["PO_Number"].ToString());

            // After the PO is deleted, a search with empty text finds only PO-2, and listing the
            // deleted PO's ordered lines returns no rows, so its items go with it.
            po.DeletePO();
            Assert.Equal("", po.ErrorReturn);
            Assert.Equal(new[] { "PO-2" }, Search("PO_Number", " Like '%<value>%'", ""));
            var items = new csPOOrdered { PO_ID = po.PO_ID };
            items.SelectPOItemsOrderedAllPO();
            Assert.Empty(items.DataOut.Rows);
        }

        [Fact]
        public void J27_POItemsOfEachKindAndPaymentsAreAddedUpdatedListedAndDeleted()
        {
            TestDb.Create();
            // Three ordered lines are added: two on this PO and one on PO_ID + 1, which has no PO
            // row. That outside line shows whether lists and deletes stay within one PO.
            var po = AddPO("PO-7", "Acme", 50m);
            var keep = AddOrdered(po.PO_ID, 12, 4);
            var drop = AddOrdered(po.PO_ID, 13, 1);
            AddOrdered(po.PO_ID + 1, 14, 1);
            // The reloaded SubTotal is still 4 × 2.5 = 10, so the update stores the 10 percent
            // discount without recalculating the subtotal.
            keep.Discount = 10m;
            keep.DiscPercent = true;
            keep.UpdatePOItemsOrdered();
            var one = new csPOOrdered { PO_Order_Item_ID = keep.PO_Order_Item_ID };
            one.SelectPOItemsOrdered();
            Assert.Equal(new object[] { po.PO_ID, 12, "P-12", "Widget", 4m, 10m, 10m, true },
                new object[] { one.PO_ID, one.Product_ID, one.Product_Number, one.Product_Name, one.Quantity, one.Discount, one.SubTotal, one.DiscPercent });

            // The grid-row readers take the columns of the list-by-PO results in their order.
            var list = new csPOOrdered { PO_ID = po.PO_ID };
            Assert.Equal("", list.SelectPOItemsOrderedAllPO().ErrorReturn);
            // Binding DataOut to an UltraGrid yields UltraGridRow objects, which the MapHelper
            // readers take. Row 0 is the kept line and row 1 the dropped one, in insertion order.
            var grid = new UltraGrid { DataSource = list.DataOut };
            var mapped = MapHelper.MapRowToPOItemOrdered(grid.Rows[0]);
            Assert.Equal(new object[] { keep.PO_Order_Item_ID, po.PO_ID, "Widget", "V-12", 10m, true },
                new object[] { mapped.PO_Order_Item_ID, mapped.PO_ID, mapped.Product_Name, mapped.Vendor_Code, mapped.Discount, mapped.DiscPercent });
            Assert.Equal(drop.PO_Order_Item_ID, MapHelper.MapRowToPOItemOrdered(grid.Rows[1]).PO_Order_Item_ID);

            // Ordered items are deleted by keep-list, only within the PO; a list that is not numbers deletes nothing.
            list.POItemsOrdered = "x";
            list.DeletePOItemOrdered();
            Assert.Equal("Invalid item list", list.ErrorReturn);
            // The keep-list holds only the kept line's ID. Product 13 is removed, while the kept
            // line and the other PO's product 14 survive, so the all-PO listing shows 12 and 14.
            var kept = new csPOOrdered { PO_ID = po.PO_ID, POItemsOrdered = keep.PO_Order_Item_ID.ToString() };
            kept.DeletePOItemOrdered();
            Assert.Equal("", kept.ErrorReturn);
            kept.SelectPOItemsOrderedAll();
            Assert.Equal("", kept.ErrorReturn);
            Assert.Equal(new[] { "12", "14" }, Column(kept.DataOut, "Product_ID"));

            // The first received line is inserted with 3 and updated to 4. The mapper must return
            // that 4, and a Product_ID typed as long, hence 12L.
            var rec = AddReceived(po.PO_ID, 12, 3);
            AddReceived(po.PO_ID, 13, 1);
            rec.Quantity = 4;
            rec.UpdatePOItemsReceived();
            var recList = new csPOReceived { PO_ID = po.PO_ID };
            recList.SelectPOItemsReceivedAllPO();
            grid.DataSource = recList.DataOut;
            var mappedRec = MapHelper.MapRowToPOReceived(grid.Rows[0]);
            Assert.Equal(new object[] { rec.PO_Receive_Item_ID, 12L, 4m, new DateTime(2024, 3, 9), true },
                new object[] { mappedRec.PO_Receive_Item_ID, mappedRec.Product_ID, mappedRec.Quantity, mappedRec.Date_Received, mappedRec.Item_Received });
            // After the delete, a lookup by its ID returns no rows, and the full received listing
            // keeps only product 13.
            rec.DeletePOItemReceived();
            var recOne = new csPOReceived { PO_Receive_Item_ID = rec.PO_Receive_Item_ID };
            recOne.SelectPOItemsReceived();
            Assert.Empty(recOne.DataOut.Rows);
            recList.SelectPOItemsReceivedAll();
            Assert.Equal(new[] { "13" }, Column(recList.DataOut, "Product_ID"));

            var ret = new csPOReturned { PO_ID = po.PO_ID, Product_ID = 12, Product_Number = "P-12", Quantity = 1, Unit_Price = 2.5m, SubTotal = 2.5m };
            ret.InsertPOItemsReturned();
            ret.Quantity = 2;
            ret.SubTotal = 5m;
            ret.UpdatePOItemsReturned();
            var retOne = new csPOReturned { PO_Return_Item_ID = ret.PO_Return_Item_ID };
            retOne.SelectPOItemsReturned();
            // PO_ID reads back as a long on returned items, so the expected value is cast to match
            // the boxed type.
            Assert.Equal(new object[] { "", (long)po.PO_ID, 2m, 5m }, new object[] { retOne.ErrorReturn, retOne.PO_ID, retOne.Quantity, retOne.SubTotal });
            retOne.SelectPOItemsReturnedAllPO();
            Assert.Single(retOne.DataOut.Rows);

            // The line is inserted without Item_Unstocked and updated to true. The reload proves
            // the flag and the unstock date both persisted.
            var uns = new csPOUnstocked { PO_ID = po.PO_ID, Product_ID = 13, Product_Number = "P-13", Quantity = 1, Date_Unstocked = new DateTime(2024, 4, 1) };
            uns.InsertPOItemsUnstock();
            uns.Item_Unstocked = true;
            uns.UpdatePOItemsUnstock();
            var unsOne = new csPOUnstocked { PO_Unstock_Item_ID = uns.PO_Unstock_Item_ID };
            unsOne.SelectPOItemsUnstock();
            Assert.Equal(new object[] { "", 13L, true, new DateTime(2024, 4, 1) },
                new object[] { unsOne.ErrorReturn, unsOne.Product_ID, unsOne.Item_Unstocked, unsOne.Date_Unstocked });
            unsOne.SelectPOItemsUnstockAllPO();
            Assert.Single(unsOne.DataOut.Rows);

            // Two payments are added. The check is voided, reloaded and then deleted, so the PO's
            // payment list ends with only the cash payment.
            var pay = new csPOPayments { PO_ID = po.PO_ID, Payment_Type = "Check", Payment_Amount = 20m, Check_Number = "101", DateCreated = new DateTime(2024, 3, 10) };
            pay.InsertPOPayments();
            new csPOPayments { PO_ID = po.PO_ID, Payment_Type = "Cash", Payment_Amount = 5m }.InsertPOPayments();
            pay.Void = true;
            pay.UpdatePOPayments();
            var payOne = new csPOPayments { PO_Payment_ID = pay.PO_Payment_ID };
            payOne.SelectPOPayments();
            Assert.Equal(new object[] { "", "101", 20m, true, new DateTime(2024, 3, 10) },
                new object[] { payOne.ErrorReturn, payOne.Check_Number, payOne.Payment_Amount, payOne.Void, payOne.DateCreated });
            pay.DeletePOPayment();
            var payList = new csPOPayments { PO_ID = po.PO_ID };
            Assert.Equal("", payList.SelectPOPaymentsAllPO().ErrorReturn);
            Assert.Equal(new[] { "Cash" }, Column(payList.DataOut, "Payment_Type"));

            // A card payment is stored, on insert and on update, with only the card number's last four digits and no security code.
            var card = new csPOPayments { PO_ID = po.PO_ID, Payment_Type = "Visa", Payment_Amount = 30m, CC_Number = "4111111111111111", CC_CVV2 = "123" };
            card.InsertPOPayments();
            var cardOne = new csPOPayments { PO_Payment_ID = card.PO_Payment_ID };
            cardOne.SelectPOPayments();
            // The 16-digit number comes back as twelve asterisks plus its last four digits, and
            // the security code as an empty string.
            Assert.Equal(new[] { "************1111", "" }, new[] { cardOne.CC_Number, cardOne.CC_CVV2 });
            // The card object still holds the full number and code in memory, so this update
            // checks that saving them again does not restore them.
            card.UpdatePOPayments();
            cardOne.SelectPOPayments();
            Assert.Equal(new[] { "************1111", "" }, new[] { cardOne.CC_Number, cardOne.CC_CVV2 });
        }
    }
}
