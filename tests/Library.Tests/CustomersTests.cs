/*
 * Tests customer records, the invoice lists and drop-down lists built from them, the tab-separated
 * customer import, statements, and the dashboard aging report, each against a fresh database.
 * AddCustomer inserts through csCustomers and returns the same object, so its Customer_ID can be
 * used afterwards. AddInvoice writes tblInvoices rows directly with SQL and dates each invoice a
 * chosen number of days before today. That chosen age is what the statement and aging tests sort
 * into past-due columns, and the totals and balances passed in give the payments those reports
 * derive.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Customers;
using DashBoard;
using ImportCustomers;
using Invoices;
using Library.Services;
using Library.Tools;
using Quotes;
using Settings;
using Xunit;

namespace Library.Tests
{
    public class CustomersTests
    {
        /// <summary>
        /// Every customer added here gets Bill_City "Springfield" and Default_Pricing "B", which
        /// the load and import tests compare against.
        /// </summary>
        private static csCustomers AddCustomer(string sNumber, string sName)
        {
            var cust = new csCustomers { Customer_Number = sNumber, Customer_Name = sName, Bill_City = "Springfield", Default_Pricing = "B" };
            cust.InsertCustomers();
            Assert.Equal("", cust.ErrorReturn);
            return cust;
        }

        // Invoices are written straight into the table: the invoice classes are another area's.
        private static void AddInvoice(long lngCustomer, string sNumber, string sStatus, decimal decTotal, decimal decBalance, int iDaysOld)
        {
            // date('now', 'localtime', '-N days') sets Invoice_Date N days back from today and
            // Pay_By to today; for example, 40 days old is what places an invoice in Past_Due_30
            // in the statement test.
            TaltaTia.csData.ExecuteSql(csGlobal.ConnectionString,
                string.Format("INSERT INTO tblInvoices (Customer_ID, Invoice_Number, Status, Total, BalanceDue, Invoice_Date, Pay_By) " +
                              "VALUES ({0}, '{1}', '{2}', {3}, {4}, date('now', 'localtime', '-{5} days'), date('now', 'localtime'))",
                              lngCustomer, sNumber, sStatus, decTotal, decBalance, iDaysOld));
        }

        /// <summary>
        /// The two customers are C7 and C8; C8's name sorts first, which the GetSomeCustomer check
        /// relies on.
        /// </summary>
        [Fact]
        public void J6_CustomerIsAddedFoundByNumberUpdatedLoadedAndSearched()
        {
            TestDb.Create();
            var cust = AddCustomer("C7", "Zed Ltd");
            AddCustomer("C8", "Acme");
            Assert.True(cust.Customer_ID > 0);

            var found = new csCustomers { Customer_Number = "C7" };
            // GetCustomerID finds the record by Customer_Number and fills in Customer_ID; for an
            // unknown number the ID stays 0.
            found.GetCustomerID();
            Assert.Equal(cust.Customer_ID, found.Customer_ID);
            var missing = new csCustomers { Customer_Number = "NONE" };
            missing.GetCustomerID();
            Assert.Equal(0, missing.Customer_ID);

            cust.Customer_Name = "Zed Limited";
            cust.Tax_Exempt = true;
            // ErrorReturn is checked after the update, so the values loaded afterwards come from a
            // save that worked.
            cust.UpdateCustomers();
            Assert.Equal("", cust.ErrorReturn);

            var service = new CustomerService(true);
            // Loading by ID must bring back the updated name and Tax_Exempt together with the
            // fields AddCustomer set.
            var loaded = service.GetCustomer(cust.Customer_ID);
            Assert.Equal("Zed Limited", loaded.Customer_Name);
            Assert.Equal("C7", loaded.Customer_Number);
            Assert.Equal("Springfield", loaded.Bill_City);
            Assert.Equal("B", loaded.Default_Pricing);
            Assert.True(loaded.Tax_Exempt);

            // A one-record search gives the first customer by name, mapped onto csCustomers.
            var first = service.GetSomeCustomer();
            Assert.Equal("Acme", first.Customer_Name);
            Assert.Equal("C8", first.Customer_Number);
            var search = new csCustomerSearch();
            // SearchBuyers fills DataOut with every customer, two here.
            search.SearchBuyers();
            Assert.Equal(2, search.DataOut.Rows.Count);
        }

        /// <summary>
        /// The two customers are C1 and C2; C1 has a pending and a paid invoice, and C2 has one
        /// pending invoice.
        /// </summary>
        [Fact]
        public void J7_CustomerInvoicesAndTheDropDownLists()
        {
            TestDb.Create();
            var cust = AddCustomer("C1", "Bob");
            var other = AddCustomer("C2", "Al");
            AddInvoice(cust.Customer_ID, "INV1", "Pending", 100m, 40m, 5);
            AddInvoice(cust.Customer_ID, "INV2", "Paid", 50m, 0m, 5);
            AddInvoice(other.Customer_ID, "INV3", "Pending", 10m, 10m, 5);

            // The invoice list is for C1 only; it lists INV2 before INV1, and INV3 belongs to C2.
            var inv = new csInvCustomers { CustomerID = cust.Customer_ID };
            Assert.Equal("", inv.SelectAllCustomerInvoices().ErrorReturn);
            Assert.Equal(new[] { "INV2", "INV1" }, inv.CustInvOut.Rows.Cast<DataRow>().Select(r => r["Invoice #"].ToString()));
            // Payments is worked out as Total minus BalanceDue: for INV1 that is 100 - 40 = 60.
            Assert.Equal(60m, Convert.ToDecimal(inv.CustInvOut.Rows[1]["Payments"]));

            Assert.Equal("", inv.SelectAllCustomerInvoicesDrop().ErrorReturn);
            // The first drop-down row is C2, whose name comes before C1's.
            Assert.Equal("Al", inv.CustInvDropOut.Rows[0]["Customer_Name"].ToString());
            Assert.Equal(2, new CustomerService(true).GetAllCustomersDrop().DataOut.Rows.Count);
            var quotes = new csQuoteCustomer();
            quotes.SelectAllCustomerQuotesDrop();
            // The quote drop-down lists both customers, even though neither has a quote.
            Assert.Equal(2, quotes.CustQuoteDropOut.Rows.Count);
        }

        /// <summary>
        /// The file's second line updates C5, the third adds a new customer, the fourth has one
        /// column too many, and the fifth comes after that bad line.
        /// </summary>
        [Fact]
        public void J8_ImportInsertsNewCustomersUpdatesExistingOnesAndStopsAtABadLine()
        {
            TestDb.Create();
            var existing = AddCustomer("C5", "Old Name");
            var settings = new csSettings();
            settings.SelectSettings();
            // The customer counter is read before the import, so the number the new customer
            // should get can be worked out.
            var lngNext = settings.Next_Customer_Number;

            var sFile = Path.Combine(TestDb.NewDir(), "customers.txt");
            File.WriteAllLines(sFile, new[]
            {
                "CustomerNumber\tCustomerName\tContactEmail",
                "C5\tNew Name\tnew@example.com",
                "X1\tFresh Co\tfresh@example.com",
                "X2\tToo\tmany\tcolumns",
                "X3\tNever Read\t"
            });
            var console = new StringWriter();
            var oldOut = Console.Out;
            // Console output is redirected so the import's message can be compared; the finally
            // block puts the old writer back even if the import throws.
            Console.SetOut(console);
            var import = new csImportCustomers();
            // Setting FileLocation reads the file straight away, so the redirection only needs to
            // wrap this one assignment.
            try { import.FileLocation = sFile; }
            finally { Console.SetOut(oldOut); }

            // The line with an extra column is reported on the console and in ErrorReturn, and ends the import.
            Assert.Equal("Cannot find column 3.", console.ToString().Trim());
            Assert.Equal("Cannot find column 3.", import.ErrorReturn);
            // Only the two lines before the bad one reach the Customers table; the line after it
            // is never read.
            Assert.Equal(2, import.Customers.Rows.Count);

            // Each row is replayed as SetCustomer, then one SetField for each column name and
            // value, then FinalizeCustomer, which saves it.
            foreach (DataRow row in import.Customers.Rows)
            {
                import.SetCustomer();
                foreach (DataColumn col in import.Customers.Columns)
                {
                    import.SetField(col.ColumnName, row[col].ToString());
                }
                import.FinalizeCustomer();
            }

            var updated = new CustomerService(true).GetCustomer(existing.Customer_ID);
            // C5 is found by its number, so its existing record takes the new name and email and
            // no new customer is made.
            Assert.Equal("New Name", updated.Customer_Name);
            Assert.Equal("new@example.com", updated.Contact_Email);

            // A customer not found by number gets the next number from the settings.
            var added = new csCustomers { Customer_Number = "C" + lngNext };
            added.GetCustomerID();
            added.SelectCustomers();
            Assert.Equal("Fresh Co", added.Customer_Name);
            // The imported customer has Default_Pricing "A", unlike the "B" that AddCustomer sets.
            Assert.Equal("A", added.Default_Pricing);
            settings.SelectSettings();
            // Only one customer was new, so the counter moves on by exactly one.
            Assert.Equal(lngNext + 1, settings.Next_Customer_Number);
        }

        /// <summary>
        /// C1 has a pending invoice 40 days old with 39.50 still due, a paid invoice and a void
        /// one; C2's invoice must never appear in C1's reports.
        /// </summary>
        [Fact]
        public void J9_StatementHoldsOpenInvoicesAndHistoryHoldsAllButVoid()
        {
            TestDb.Create();
            // The statement calls write their XML files into this folder, so it is created first.
            Directory.CreateDirectory(Library.Tools.Helpers.PathHelper.EvraTixData);
            var cust = AddCustomer("C1", "Bob");
            var other = AddCustomer("C2", "Al");
            AddInvoice(cust.Customer_ID, "INV1", "Pending", 100m, 39.50m, 40);
            AddInvoice(cust.Customer_ID, "INV2", "Paid", 50m, 0m, 5);
            AddInvoice(cust.Customer_ID, "INV3", "Void", 70m, 70m, 5);
            AddInvoice(other.Customer_ID, "INV4", "Pending", 10m, 10m, 5);
            // In the fresh tables the two custom fields get IDs 1 and 2, so "North" is stored
            // against the customer and "Red" against INV1, and the statement shows each as its
            // first custom field value.
            TaltaTia.csData.ExecuteSql(csGlobal.ConnectionString,
                "INSERT INTO tblCustomFields (CustomFieldTypeId, FieldDisplayName, IsSelected) VALUES (1, 'Region', 1), (3, 'Colour', 1);" +
                "INSERT INTO tblCustomFieldValues (CustomFieldId, EntityId, FieldValue) VALUES (1, " + cust.Customer_ID + ", 'North')," +
                " (2, (SELECT Invoice_ID FROM tblInvoices WHERE Invoice_Number = 'INV1'), 'Red')");

            var service = new CustomerService(true);
            var statement = service.GetCustomerStatement(cust.Customer_ID);
            // Only INV1 is open: INV2 is paid, INV3 is void and INV4 is C2's.
            var line = Assert.Single(statement.ReportOut.Rows.Cast<DataRow>());
            Assert.Equal("INV1", line["Invoice_Number"]);
            Assert.Equal("North", line["Customer_CustomField1_Value"]);
            Assert.Equal("Red", line["Invoice_CustomField1_Value"]);
            // The statement is also written to CustomerStatement.xml, which holds the open invoice
            // and not the paid one.
            var sXml = File.ReadAllText(Library.Tools.Helpers.PathHelper.GetXmlFromData("CustomerStatement.xml"));
            Assert.Contains("INV1", sXml);
            Assert.DoesNotContain("INV2", sXml);

            // With the second argument true, the history includes the paid INV2 but still leaves
            // out the void INV3.
            var history = service.GetCustomerStatement(cust.Customer_ID, true);
            Assert.Equal(new[] { "INV1", "INV2" }, history.ReportOut.Rows.Cast<DataRow>().Select(r => r["Invoice_Number"].ToString()).OrderBy(s => s));
            // INV2's whole payments come first and INV1 keeps its cents.
            Assert.Equal(60.50m, Convert.ToDecimal(history.ReportOut.Rows[1]["Payments"]));
            var xml = new DataTable();
            // CustomerStatementAll.xml holds the same two rows, in the order 50 then 60.50.
            xml.ReadXml(Library.Tools.Helpers.PathHelper.GetXmlFromData("CustomerStatementAll.xml"));
            Assert.Equal(new[] { 50m, 60.50m }, xml.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["Payments"])));

            // The statement stored the customer's balances first.
            var loaded = service.GetCustomer(cust.Customer_ID);
            // Cust_Balance counts only INV1's 39.50, not the 70 still on the void INV3, and
            // because INV1 is 40 days old the same amount is in Past_Due_30.
            Assert.Equal(39.50m, loaded.Cust_Balance);
            Assert.Equal(39.50m, loaded.Past_Due_30);
            Assert.Equal(39.50m, Convert.ToDecimal(history.ReportOut.Rows[0]["Cust_Balance"]));
        }

        /// <summary>
        /// The invoices are 10, 45, 75 and 120 days old and owe 1, 2, 4 and 8, so each age column
        /// should hold exactly one of them.
        /// </summary>
        [Fact]
        public void J10_DashboardAgingPutsOpenInvoicesInBucketsByAge()
        {
            TestDb.Create();
            var cust = AddCustomer("C1", "Bob");
            AddCustomer("C2", "No Invoices");
            AddInvoice(cust.Customer_ID, "I1", "Pending", 1m, 1m, 10);
            AddInvoice(cust.Customer_ID, "I2", "Pending", 2m, 2m, 45);
            AddInvoice(cust.Customer_ID, "I3", "Pending", 4m, 4m, 75);
            AddInvoice(cust.Customer_ID, "I4", "Pending", 8m, 8m, 120);
            AddInvoice(cust.Customer_ID, "I5", "Paid", 16m, 0m, 120);
            AddInvoice(cust.Customer_ID, "I6", "Void", 32m, 32m, 120);

            var aging = new csDashAging();
            aging.DashAgingReport();
            Assert.Equal("", aging.ErrorReturn);
            // The customer with no invoices gets no row, so the report has one row.
            var row = Assert.Single(aging.ReportOut.Rows.Cast<DataRow>());
            Assert.Equal("Bob", row["Customer_Name"].ToString());
            // Cust_Balance 15 = 1 + 2 + 4 + 8; the paid invoice owes nothing and the void one's 32
            // is left out.
            Assert.Equal(new[] { 1m, 2m, 4m, 8m, 15m },
                new[] { "Current", "Past_Due_30", "Past_Due_60", "Past_Due_90", "Cust_Balance" }.Select(c => Convert.ToDecimal(row[c])));
        }
    }
}
