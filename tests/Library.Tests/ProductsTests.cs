/*
 * Exercises products, categories, vendors, vendor-product links and CSV import against a database
 * that each test rebuilds with TestDb.Create. Rows are seeded through the record classes' own
 * Insert methods, using helpers that fail the test on a non-empty ErrorReturn. Invoices and
 * purchase orders are seeded instead by raw SQL through the Sql helper. Each test then reloads,
 * searches or lists through the classes under test and compares the results, including sort order,
 * history totals, and how deletes and lookups handle unmatched or apostrophe-bearing values.
 */
using System;
using System.IO;
using System.Linq;
using ImportProducts;
using Library.Tools;
using Library.Tools.Helpers;
using ProductCategories;
using Products;
using Vendors;
using Xunit;

namespace Library.Tests
{
    public class ProductsTests
    {
        /// <summary>
        /// Runs raw SQL on csGlobal.ConnectionString to seed invoice and purchase-order rows that
        /// no class here inserts.
        /// </summary>
        private static void Sql(string sql)
        {
            TaltaTia.csData.ExecuteSql(csGlobal.ConnectionString, sql);
        }

        /// <summary>
        /// Category defaults to 0 and status to "Active", so a product shows in active searches
        /// unless a test passes another status.
        /// </summary>
        private static csProducts AddProduct(string number, string name, string sku, decimal price, decimal cost, long categoryId = 0, string status = "Active")
        {
            var product = new csProducts { Product_Number = number, Product_Name = name, SKU = sku, Price = price, Cost = cost, Category_ID = categoryId, Status = status };
            product.InsertProducts();
            Assert.Equal("", product.ErrorReturn);
            return product;
        }

        private static long AddCategory(string name)
        {
            var category = new csProductCategories { Category_Name = name };
            category.InsertProductCategories();
            Assert.Equal("", category.ErrorReturn);
            return category.Category_ID;
        }

        /// <summary>
        /// Every vendor gets the same phone and start date plus an account number of "A-" followed
        /// by the company, which J23 reads back.
        /// </summary>
        private static csVendors AddVendor(string company)
        {
            var vendor = new csVendors { Company_Name = company, Acct_Number = "A-" + company, Phone = "555-0100", Date_Started = new DateTime(2020, 3, 4) };
            vendor.InsertVendors();
            Assert.Equal("", vendor.ErrorReturn);
            return vendor;
        }

        [Fact]
        public void J18_ProductIsAddedLoadedUpdatedFoundExportedLabelledAndDeleted()
        {
            TestDb.Create();
            long lngCategory = AddCategory("Tools");
            // Sets nearly every field, including a three-byte image, so the reload below checks
            // each column's round trip; Taxable2 is left at its default of false.
            var added = new csProducts
            {
                Category_ID = lngCategory, Product_Number = "P-100", Product_Name = "Hammer", SKU = "SKU-100", Description = "Claw hammer",
                Stock = 7, Low_Limit = 2, Price = 12.5m, PriceB = 11m, Cost = 6.25m, Shipping = 1.5m, Taxable = true, Service = false,
                Private_Notes = "note", Bin_Location = "B1", Product_Image = new byte[] { 1, 2, 3 }
            };
            added.InsertProducts();
            Assert.Equal("", added.ErrorReturn);
            Assert.True(added.Product_ID > 0);

            var loaded = new csProducts { Product_ID = added.Product_ID };
            loaded.SelectProducts();
            Assert.Equal(new object[] { "Hammer", "SKU-100", "Claw hammer", 7L, 2L, 12.5m, 11m, 6.25m, 1.5m, true, false, "B1", lngCategory },
                new object[] { loaded.Product_Name, loaded.SKU, loaded.Description, loaded.Stock, loaded.Low_Limit, loaded.Price, loaded.PriceB, loaded.Cost, loaded.Shipping, loaded.Taxable, loaded.Taxable2, loaded.Bin_Location, loaded.Category_ID });
            Assert.Equal(new byte[] { 1, 2, 3 }, loaded.Product_Image);

            loaded.Price = 14m;
            loaded.Stock = 3;
            loaded.UpdateProducts();
            var reloaded = new csProducts { Product_ID = added.Product_ID };
            reloaded.SelectProducts();
            Assert.Equal(14m, reloaded.Price);
            Assert.Equal(3L, reloaded.Stock);

            // GetProductID looks up by Product_Number, and an unmatched number, here one holding
            // an apostrophe, sets Product_ID to 0.
            var byNumber = new csProducts { Product_Number = "P-100" };
            byNumber.GetProductID();
            Assert.Equal(added.Product_ID, byNumber.Product_ID);
            byNumber.Product_Number = "nope'";
            byNumber.GetProductID();
            Assert.Equal(0L, byNumber.Product_ID);

            // The export sorts by product name, so Anvil precedes Hammer, and it shows each
            // product's category by name.
            var anvil = AddProduct("P-200", "Anvil", "SKU-200", 99m, 50m, lngCategory);
            var export = new csProducts();
            export.SelectProductsExport();
            Assert.Equal("", export.ErrorReturn);
            Assert.Equal(new[] { "Anvil", "Hammer" }, export.Products.Rows.Cast<System.Data.DataRow>().Select(r => r["ProductName"].ToString()));
            Assert.Equal("Tools", export.Products.Rows[1]["Category"].ToString());

            // SelectInvoiceProductsBarcodeReport fills Products and writes
            // ProductsBarcodeReport.xml into this folder, so the folder must exist first.
            Directory.CreateDirectory(PathHelper.EvraTixData);
            var label = new csProducts { Product_ID = added.Product_ID };
            label.SelectInvoiceProductsBarcodeReport();
            Assert.Equal("", label.ErrorReturn);
            Assert.Equal("SKU-100", label.Products.Rows[0]["SKU"].ToString());
            Assert.Contains("Hammer", File.ReadAllText(Path.Combine(PathHelper.EvraTixData, "ProductsBarcodeReport.xml")));

            // After the delete, selecting the id returns an empty Products table.
            reloaded.DeleteProducts();
            var gone = new csProducts { Product_ID = added.Product_ID };
            gone.SelectProducts();
            Assert.Equal(0, gone.Products.Rows.Count);

            // The newest product, sold once, is deleted: the next one added gets a new id and no history.
            Sql("INSERT INTO tblInvoices (Invoice_ID, Invoice_Number, Invoice_Date, Customer_Name, Status) VALUES (1, 'INV-1', '2024-01-02', 'Ann', 'Paid')");
            // The sale is added by SQL before the delete, so the history check below has a row it
            // must not pick up.
            Sql("INSERT INTO tblInvoiceItems (Invoice_ID, Product_ID, Quantity, Price, Cost) VALUES (1, " + anvil.Product_ID + ", 1, 99, 50)");
            anvil.DeleteProducts();
            var next = AddProduct("P-300", "Vice", "SKU-300", 30m, 15m);
            Assert.True(next.Product_ID > anvil.Product_ID);
            var history = new csProductsHistory { Product_ID = next.Product_ID };
            history.SelectProductSalesHistory();
            Assert.Empty(history.Products.Rows);
        }

        [Fact]
        public void J19_SearchByNameAndSku_DropDown_AndSalesAndPurchaseHistory()
        {
            TestDb.Create();
            var widget = AddProduct("W-1", "Blue Widget", "SKU-W1", 10m, 4m);
            AddProduct("W-2", "Red Widget", "SKU-W2", 20m, 8m);
            AddProduct("W-3", "Old Widget", "SKU-W3", 5m, 1m, 0, "InActive");

            // The search looks for active products by name, as the search control asks.
            var byName = new csProductSearch { Active = true, SearchText = "Widget" };
            byName.SearchProducts();
            Assert.Equal("", byName.ErrorReturn);
            // Old Widget is InActive and left out, and the two matches list by name, Blue before
            // Red.
            Assert.Equal(new[] { "Blue Widget", "Red Widget" }, byName.PoductSearch.Rows.Cast<System.Data.DataRow>().Select(r => r["Product Name"].ToString()));

            // With a SearchBy column, <value> in the operator takes SearchText inside quotes to
            // give an exact SKU match; column 0 of the result row is the product id.
            var bySku = new csProductSearch { BarCode = true, SearchBy = "SKU", SearchOperator = " = '<value>'", SearchText = "SKU-W1" };
            bySku.SearchProducts();
            Assert.Equal(widget.Product_ID, Convert.ToInt64(Assert.Single(bySku.PoductSearch.Rows.Cast<System.Data.DataRow>())[0]));

            // An unknown column is reported through ErrorReturn and the call does not throw.
            var badColumn = new csProductSearch { SearchBy = "NoSuchColumn" };
            badColumn.SearchProducts();
            Assert.NotEqual("", badColumn.ErrorReturn);

            // The drop-down list includes the inactive product, so all three appear, with W-1
            // first in the Item column.
            var drop = new csProductSearch();
            var dropResult = drop.ProductDrop();
            Assert.Equal("", dropResult.ErrorReturn);
            Assert.Equal(3, drop.PoductSearch.Rows.Count);
            Assert.Equal("W-1", drop.PoductSearch.Rows[0]["Item"].ToString());

            // Widget sells 2 x 10 on INV-1 and 3 x 9 on INV-2 at a cost of 4; the product 999 line
            // belongs to another product and is left out.
            Sql("INSERT INTO tblInvoices (Invoice_ID, Invoice_Number, Invoice_Date, Customer_Name, Status) VALUES (1, 'INV-1', '2024-01-02', 'Ann', 'Paid'), (2, 'INV-2', '2024-02-03', 'Bob', 'Pending')");
            Sql("INSERT INTO tblInvoiceItems (Invoice_ID, Product_ID, Quantity, Price, Cost) VALUES (1, " + widget.Product_ID + ", 2, 10, 4), (2, " + widget.Product_ID + ", 3, 9, 4), (2, 999, 5, 1, 1)");
            Sql("INSERT INTO tblPO (PO_ID, Vendor_ID, PO_Number, PO_Date, Vendor_Name) VALUES (7, 1, 'PO-7', '2024-01-01', 'Acme')");
            Sql("INSERT INTO tblPOItemsOrdered (PO_ID, Product_ID, Quantity, Unit_Price, SubTotal) VALUES (7, " + widget.Product_ID + ", 10, 4, 40)");

            // Retail is 2 x 10 + 3 x 9 = 47, Cost is (2 + 3) x 4 = 20, and Profit is 47 - 20 = 27;
            // INV-2, dated later, lists first.
            var history = new csProductsHistory { Product_ID = widget.Product_ID };
            history.SelectProductSalesHistory();
            Assert.Equal(new[] { "INV-2", "INV-1" }, history.Products.Rows.Cast<System.Data.DataRow>().Select(r => r["Invoice_Number"].ToString()));
            Assert.Equal(new[] { 47m, 20m, 27m }, new[] { history.Retail, history.Cost, history.Profit });

            // Reuses the same object, whose Products table now holds the product's purchase-order
            // lines, here the single line from PO-7.
            history.SelectProductPuchaseHistory();
            Assert.Equal("PO-7", Assert.Single(history.Products.Rows.Cast<System.Data.DataRow>())["PO_Number"].ToString());
        }

        [Fact]
        public void J20_CategoriesAreAddedFoundByNameListedUpdatedAndDeleted()
        {
            TestDb.Create();
            long lngTools = AddCategory("Tools");
            AddCategory("Paint");

            // An unmatched name holding an apostrophe gives Category_ID 0.
            var find = new csProductCategories { Category_Name = "Tools" };
            find.GetCategoryID();
            Assert.Equal(lngTools, find.Category_ID);
            find.Category_Name = "Garden's";
            find.GetCategoryID();
            Assert.Equal(0L, find.Category_ID);

            var all = new csProductCategories();
            all.SelectProductCategoriesAll();
            // Categories list by name, Paint before Tools.
            Assert.Equal(new[] { "Paint", "Tools" }, all.ProductCategories.Rows.Cast<System.Data.DataRow>().Select(r => r["Category_Name"].ToString()));

            // UpdateProductCategories needs only the id and the new name.
            var edit = new csProductCategories { Category_ID = lngTools, Category_Name = "Hand Tools" };
            edit.UpdateProductCategories();
            var loaded = new csProductCategories { Category_ID = lngTools };
            loaded.SelectProductCategories();
            Assert.Equal("Hand Tools", loaded.Category_Name);

            // Deleting the loaded category leaves Paint alone in the full list.
            loaded.DeleteProductCategories();
            all.SelectProductCategoriesAll();
            Assert.Equal("Paint", Assert.Single(all.ProductCategories.Rows.Cast<System.Data.DataRow>())["Category_Name"].ToString());
        }

        [Fact]
        public void J21_VendorCostIsAddedUpdatedListedBothWaysAndDeleted()
        {
            TestDb.Create();
            var hammer = AddProduct("P-1", "Hammer", "S1", 10m, 5m);
            var saw = AddProduct("P-2", "Saw", "S2", 20m, 9m);
            var acme = AddVendor("Acme");
            var bolt = AddVendor("Bolt Co");

            // Links hammer and saw to Acme and hammer to Bolt Co, three rows in all, each with its
            // own LineNo.
            var link = new csVendorProducts { Product_ID = hammer.Product_ID, Vendor_ID = acme.Vendor_ID, Cost = 4.5m, Last_Cost = 4.5m, Ave_Cost = 4.5m };
            link.InsertProductVendors();
            Assert.Equal("", link.ErrorReturn);
            new csVendorProducts { Product_ID = saw.Product_ID, Vendor_ID = acme.Vendor_ID, Cost = 8m }.InsertProductVendors();
            new csVendorProducts { Product_ID = hammer.Product_ID, Vendor_ID = bolt.Vendor_ID, Cost = 4m }.InsertProductVendors();

            // Finding a link by product and vendor yields the same LineNo the insert produced.
            var found = new csVendorProducts { Product_ID = hammer.Product_ID, Vendor_ID = acme.Vendor_ID };
            found.SelectProductVendorsAndProduct();
            Assert.Equal(link.LineNo, found.LineNo);
            found.Cost = 5m;
            found.Last_Cost = 4.5m;
            found.UpdateProductVendors();
            var reloaded = new csVendorProducts { LineNo = link.LineNo };
            reloaded.SelectProductVendors();
            Assert.Equal(5m, reloaded.Cost);
            Assert.Equal(acme.Vendor_ID, reloaded.Vendor_ID);

            // In the per-vendor rows, the product name is in column 3 and the cost in column 4;
            // Hammer shows the updated cost of 5.
            var ofVendor = new csVendorProducts { Vendor_ID = acme.Vendor_ID };
            ofVendor.SelectProductsVendor();
            Assert.Equal(new[] { "Hammer", "Saw" }, ofVendor.ProductsVendor.Rows.Cast<System.Data.DataRow>().Select(r => r[3].ToString()));
            Assert.Equal(5m, Convert.ToDecimal(ofVendor.ProductsVendor.Rows[0][4]));

            var ofProduct = new csVendorProducts { Product_ID = hammer.Product_ID };
            ofProduct.SelectVendorsProducts();
            Assert.Equal(new[] { "Acme", "Bolt Co" }, ofProduct.VendorsProduct.Rows.Cast<System.Data.DataRow>().Select(r => r["Vendor"].ToString()));
            // csProductVendors reads the same link row by LineNo, and its SelectVendorsDrop lists
            // the product's vendors.
            var twin = new csProductVendors { LineNo = link.LineNo };
            twin.SelectProductVendors();
            Assert.Equal(5m, twin.Cost);
            twin.SelectVendorsDrop();
            Assert.Equal(new[] { "Acme", "Bolt Co" }, twin.VendorsProduct.Rows.Cast<System.Data.DataRow>().Select(r => r["Vendor"].ToString()));

            // Acme keeps only the hammer; the link of another vendor stays.
            var keep = new csVendorProducts { Vendor_ID = acme.Vendor_ID, VendorItems = link.LineNo.ToString() };
            // VendorItems holds the LineNo values to keep, so Acme's saw link is removed while
            // Bolt Co's hammer link is untouched.
            keep.DeleteProductsVendors();
            Assert.Equal("", keep.ErrorReturn);
            ofVendor.SelectProductsVendor();
            Assert.Equal(1, ofVendor.ProductsVendor.Rows.Count);
            ofProduct.SelectVendorsProducts();
            Assert.Equal(2, ofProduct.VendorsProduct.Rows.Count);

            // An empty VendorItems list is refused with this error message, and nothing is
            // deleted.
            var emptyList = new csVendorProducts { Product_ID = hammer.Product_ID, VendorItems = "" };
            emptyList.DeleteVendorsProduct();
            Assert.Equal("Invalid vendor items list.", emptyList.ErrorReturn);
            // No link has LineNo 0, so keeping only "0" removes every vendor link of the hammer.
            var byProduct = new csVendorProducts { Product_ID = hammer.Product_ID, VendorItems = "0" };
            byProduct.DeleteVendorsProduct();
            ofProduct.SelectVendorsProducts();
            Assert.Equal(0, ofProduct.VendorsProduct.Rows.Count);
        }

        [Fact]
        public void J22_CsvImportAddsNewProductsAndUpdatesAnExistingOneWithItsCategory()
        {
            TestDb.Create();
            var existing = AddProduct("P-1", "Hammer", "S1", 10m, 5m);
            // The header names become column names, and the quoted "Saw, hand" keeps its comma
            // inside one field.
            string sFile = Path.Combine(TestDb.NewDir(), "products.csv");
            File.WriteAllText(sFile, "Product Number,Product Name,SKU,Category,Price,Stock,Taxable\n" +
                "P-1,Big Hammer,S1,Tools,12.5,4,True\n" +
                "P-2,\"Saw, hand\",S2,Tools,20,1,False\n");

            // Products holds the two data rows as soon as FileLocation is set, and the header row
            // is not counted among them.
            var import = new csImportProducts { FieldsSeparatedBy = "Comma", FileLocation = sFile };
            Assert.Equal(2, import.Products.Rows.Count);
            // For each row the calls run in this order: SetProduct, then SetField for each column,
            // then FinalizeProductCategory, then FinalizeProduct.
            foreach (System.Data.DataRow row in import.Products.Rows)
            {
                import.SetProduct();
                foreach (System.Data.DataColumn column in import.Products.Columns)
                {
                    import.SetField(column.ColumnName, row[column].ToString());
                }
                import.FinalizeProductCategory();
                import.FinalizeProduct();
            }
            // A decimal stock passes the numeric check but is not silently saved as zero.
            Assert.True(import.isValidValue("Stock", "4.5"));
            Assert.Throws<FormatException>(() => import.SetField("Stock", "4.5"));

            // P-1 already existed, so its row is updated with the name, price, stock and taxable
            // flag from the file instead of a second product being added.
            var updated = new csProducts { Product_ID = existing.Product_ID };
            updated.SelectProducts();
            Assert.Equal(new object[] { "Big Hammer", 12.5m, 4L, true }, new object[] { updated.Product_Name, updated.Price, updated.Stock, updated.Taxable });

            // P-2 is new, and since both rows name Tools, they share one category that is created
            // only once.
            var saw = new csProducts { Product_Number = "P-2" };
            saw.GetProductID();
            saw.SelectProducts();
            Assert.Equal("Saw, hand", saw.Product_Name);
            Assert.Equal(updated.Category_ID, saw.Category_ID);

            var categories = new csProductCategories();
            categories.SelectProductCategoriesAll();
            var tools = Assert.Single(categories.ProductCategories.Rows.Cast<System.Data.DataRow>());
            Assert.Equal("Tools", tools["Category_Name"].ToString());
            Assert.Equal(saw.Category_ID, Convert.ToInt64(tools["Category_ID"]));
        }

        [Fact]
        public void J23_VendorIsAddedLoadedUpdatedSearchedAndHasABalanceFromItsPOs()
        {
            TestDb.Create();
            // Three vendors, two of whose names begin with Acme, are added for the search below.
            var acme = AddVendor("Acme");
            AddVendor("Acme Parts");
            AddVendor("Bolt Co");

            var loaded = new csVendors { Vendor_ID = acme.Vendor_ID };
            loaded.SelectVendors();
            Assert.Equal("", loaded.ErrorReturn);
            // Terms comes back as "On Receipt" even though AddVendor never sets it.
            Assert.Equal(new object[] { "Acme", "A-Acme", "555-0100", "On Receipt", new DateTime(2020, 3, 4) },
                new object[] { loaded.Company_Name, loaded.Acct_Number, loaded.Phone, loaded.Terms, loaded.Date_Started });

            loaded.email = "buy@acme.test";
            loaded.CreditLimit = 500m;
            loaded.UpdateVendors();
            var reloaded = new csVendors { Vendor_ID = acme.Vendor_ID };
            reloaded.SelectVendors();
            Assert.Equal("buy@acme.test", reloaded.email);
            Assert.Equal(500m, reloaded.CreditLimit);

            var search = new csVendorSearch { SearchText = "Acme" };
            search.SearchVendors();
            Assert.Equal("", search.ErrorReturn);
            Assert.Equal(new[] { "Acme", "Acme Parts" }, search.DataOut.Rows.Cast<System.Data.DataRow>().Select(r => r["Company Name"].ToString()));

            // Acme has two POs with balances of 60 and 15.5; the vendor 99 PO belongs to another
            // vendor.
            Sql("INSERT INTO tblPO (Vendor_ID, PO_Number, PO_Date, PO_Total, PO_BalanceDue) VALUES (" + acme.Vendor_ID + ", 'PO-1', '2024-01-01', 100, 60), (" + acme.Vendor_ID + ", 'PO-2', '2024-02-01', 50, 15.5), (99, 'PO-3', '2024-02-01', 70, 70)");
            // Before VendorPOHistory loads VendorPO the balance is null; after it loads, the
            // balance is 60 + 15.5 = 75.5.
            Assert.Null(reloaded.CalculateCurrentBalance());
            reloaded.VendorPOHistory();
            Assert.Equal(2, reloaded.VendorPO.Rows.Count);
            Assert.Equal(75.5m, reloaded.CalculateCurrentBalance());

            // After the delete, the same Acme search finds only Acme Parts.
            reloaded.DeleteVendors();
            search.SearchVendors();
            Assert.Equal("Acme Parts", Assert.Single(search.DataOut.Rows.Cast<System.Data.DataRow>())["Company Name"].ToString());
        }
    }
}
