/*
 * Exercises the employee, payment type, vendor product and quick line item screens against a
 * freshly built test database. The tests drive the WinForms controls directly: controls are found
 * by name, grid columns are read as displayed cell text, and rows are selected through the
 * DataGridView that each UltraGrid holds. Toolbar clicks that open modal dialogs run under
 * WithDialog, whose timer answers the dialog from inside its message loop. Data-layer objects seed
 * rows before a screen is shown and read back afterwards what the screen saved.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Employees;
using Employees.Controls;
using Infragistics.Win.UltraWinGrid;
using InvoiceItems;
using Library.Infrastructure.Enums;
using Library.Tools;
using Products;
using QuoteItems;
using Settings;
using Settings.Controls;
using Vendors;
using Vendors.Controls;
using Xunit;

namespace Library.Tests
{
    public class ScreensTests
    {
        /// <summary>
        /// Searches the whole control tree below parent. Single throws when the name matches no
        /// control or more than one, so a renamed or duplicated control fails the test here instead
        /// of later.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Returns the text shown in one column, by cell index, for every grid row in row order.
        /// Assertions therefore compare what the user sees, including the order the control sorted
        /// to.
        /// </summary>
        private static string[] Column(UltraGrid grid, int index)
        {
            return grid.Rows.Select(r => r.Cells[index].Text).ToArray();
        }

        /// <summary>
        /// Selects through the DataGridView inside the UltraGrid. Clearing the selection first
        /// leaves exactly one row selected for the edit and delete buttons to act on.
        /// </summary>
        private static void Select(UltraGrid grid, int row)
        {
            DataGridView dgv = grid.Controls.OfType<DataGridView>().Single();
            dgv.ClearSelection();
            dgv.Rows[row].Selected = true;
        }

        // Clicks a toolbar button whose handler opens a modal dialog (a message box or an edit form),
        // and lets answer deal with the dialog once it shows.
        private static void ClickWithDialog(Control owner, string button, Action<Form> answer)
        {
            // Every screen used here is expected to hold a toolbar named tsVendors. The click runs
            // inside WithDialog because PerformClick does not return until the modal dialog it
            // opens has closed.
            WithDialog(() => Find<ToolStrip>(owner, "tsVendors").Items[button].PerformClick(), answer);
        }

        // Runs act, which opens a modal dialog that answer deals with. A further dialog (an error
        // message) is cancelled, so that a failure ends the test instead of waiting for a user.
        private static void WithDialog(Action act, Action<Form> answer)
        {
            // The timer starts before act because act blocks in the dialog's modal loop. The 50 ms
            // ticks still fire from that loop, which is the only way answer gets to run.
            var timer = new Timer { Interval = 50 };
            bool blAnswered = false;
            timer.Tick += (sender, e) =>
            {
                // The newest modal form is taken as the dialog. Before a dialog appears, or
                // between dialogs, no form is modal and the tick does nothing.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                // After the first answer, any modal form is cancelled. This includes the first
                // dialog if it is still open on a later tick.
                if (blAnswered)
                {
                    dialog.DialogResult = DialogResult.Cancel;
                    return;
                }
                blAnswered = true;
                answer(dialog);
            };
            timer.Start();
            act();
            // act returns only once the modal loop has ended. Disposing then stops the ticks, so a
            // dialog opened after this point would get no answer.
            timer.Dispose();
        }

        [Fact]
        public void J40_EmployeeIsAddedLoadedUpdatedListedAndDeleted()
        {
            // Each test rebuilds the database, so ids, sort order and row counts start from a
            // known state.
            TestDb.Create();
            var emp = new csEmployees { Firstname = "Ann", Lastname = "Lee", country = "NZ", Pay = 12.5m, Active = true,
                                        HireDate = new DateTime(2020, 3, 1), CommissionRate = 0.05m, SexMale = false };
            emp.InsertEmployees();
            Assert.Equal("", emp.ErrorReturn);
            // The second employee has an earlier last name and Active left unset. This checks both
            // the sort order of the full list and the active-only drop-down.
            new csEmployees { Firstname = "Bob", Lastname = "Able" }.InsertEmployees();

            // Only the id is set, so the asserted field values must come from SelectEmployees
            // reading the stored row.
            var loaded = new csEmployees { EmployeeId = emp.EmployeeId };
            loaded.SelectEmployees();
            Assert.Equal(new object[] { "Ann", "Lee", "NZ", 12.5m, true, new DateTime(2020, 3, 1), 0.05m },
                         new object[] { loaded.Firstname, loaded.Lastname, loaded.country, loaded.Pay, loaded.Active, loaded.HireDate, loaded.CommissionRate });

            loaded.Title = "Manager";
            loaded.UpdateEmployees();
            var all = new csEmployees();
            all.SelectEmployeesAll();
            // The list is sorted by last name; its first column is the id the list control reads.
            Assert.Equal(new[] { "Able", "Lee" }, all.DataOut.Rows.Cast<DataRow>().Select(r => r["Last Name"].ToString()));
            // The first employee sorts second by last name, so row 1 holds it. Its id in column 0
            // must equal the id InsertEmployees assigned.
            Assert.Equal(emp.EmployeeId, Convert.ToInt64(all.DataOut.Rows[1][0]));
            Assert.Equal("Manager", all.DataOut.Rows[1]["Title"]);
            // The drop-down holds only active employees.
            all.SelectEmployeesDrop();
            Assert.Equal(new[] { "Ann Lee" }, all.DataOut.Rows.Cast<DataRow>().Select(r => r["Employee"].ToString()));

            // The delete uses the loaded object's id; afterwards only the second employee remains
            // in the list.
            loaded.DeleteEmployee();
            all.SelectEmployeesAll();
            Assert.Equal(new[] { "Able" }, all.DataOut.Rows.Cast<DataRow>().Select(r => r["Last Name"].ToString()));
        }

        [Fact]
        public void J39_J41_ListControlsShowTheRows_DeleteTheSelectedOne_AndTheirDialogsSaveEdits()
        {
            TestDb.Create();
            foreach (var sName in new[] { "Cash", "Cheque", "Card" })
                new csPaymentTypes { Option_Name = sName }.InsertPaymentTypes();
            new csEmployees { Firstname = "Ann", Lastname = "Lee" }.InsertEmployees();
            new csEmployees { Firstname = "Bob", Lastname = "Able" }.InsertEmployees();

            // Both list controls sit on one shown form so their grids bind and draw. The payment
            // list docks left and the employee list fills the rest.
            using (var form = new Form { Size = new System.Drawing.Size(500, 400) })
            {
                var payments = new ucPaymentTypes { Dock = DockStyle.Left };
                var employees = new ucEmployeeList { Dock = DockStyle.Fill };
                form.Controls.Add(employees);
                form.Controls.Add(payments);
                form.Show();
                var ugPayments = Find<UltraGrid>(payments, "ugPaymentTypes");
                var ugEmployees = Find<UltraGrid>(employees, "ugEmployeeResults");
                // Payment types come back sorted by name in column 1, not in the order they were
                // inserted.
                Assert.Equal(new[] { "Card", "Cash", "Cheque" }, Column(ugPayments, 1));
                // Column 2 of the employee grid is the last name.
                Assert.Equal(new[] { "Able", "Lee" }, Column(ugEmployees, 2));

                // With no row picked, Edit asks for one.
                string sShown = null;
                ClickWithDialog(payments, "tsbEditSupplier", d => { sShown = d.Text; d.DialogResult = DialogResult.OK; });
                // The message box title shows which prompt appeared; OK closes it without opening
                // an editor.
                Assert.Equal("Edit Payment Types", sShown);

                // Answering No keeps the row; Yes deletes the selected one.
                Select(ugPayments, 1);
                ClickWithDialog(payments, "tsbDeleteSupplier", d => d.DialogResult = DialogResult.No);
                Assert.Equal(3, ugPayments.Rows.Count);
                ClickWithDialog(payments, "tsbDeleteSupplier", d => d.DialogResult = DialogResult.Yes);
                // Cash, the row selected at index 1, is the one removed.
                Assert.Equal(new[] { "Card", "Cheque" }, Column(ugPayments, 1));

                // The dialog opens on the selected row, saves the edit and reloads the list.
                Select(ugPayments, 1);
                ClickWithDialog(payments, "tsbEditSupplier", d =>
                {
                    // The text box is read before it is changed, to prove the dialog opened on
                    // Cheque, which is row 1 after the delete.
                    sShown = Find<TextBox>(d, "txtOption_Name").Text;
                    Find<TextBox>(d, "txtOption_Name").Text = "Bank Cheque";
                    Find<Button>(d, "cmdSave").PerformClick();
                });
                // After the rename and the add, the reloaded list is sorted by name again: Bank
                // Cheque, Card, Voucher.
                ClickWithDialog(payments, "tsbAddSupplier", d =>
                {
                    Find<TextBox>(d, "txtOption_Name").Text = "Voucher";
                    Find<Button>(d, "cmdSave").PerformClick();
                });
                Assert.Equal("Cheque", sShown);
                Assert.Equal(new[] { "Bank Cheque", "Card", "Voucher" }, Column(ugPayments, 1));

                // Row 1 is the employee whose last name sorts second.
                Select(ugEmployees, 1);
                ClickWithDialog(employees, "tsbEditEmployee", d =>
                {
                    sShown = Find<TextBox>(d, "txtFirstname").Text;
                    Find<TextBox>(d, "txtTitle").Text = "Manager";
                    Find<Button>(d, "cmdSave").PerformClick();
                });
                Assert.Equal("Ann", sShown);
                // Column 3 is the title: empty on the untouched row and set on the edited one.
                Assert.Equal(new[] { "", "Manager" }, Column(ugEmployees, 3));
                ClickWithDialog(employees, "tsbAddEmployee", d =>
                {
                    Find<TextBox>(d, "txtLastname").Text = "Cole";
                    Find<Button>(d, "cmdSave").PerformClick();
                });
                // Nor is a row picked after the list reloads.
                ClickWithDialog(employees, "tsbEditEmployee", d => { sShown = d.Text; d.DialogResult = DialogResult.OK; });
                Assert.Equal("Edit Employee", sShown);
                // After the add, row 0 is the new employee, because Cole sorts ahead of the edited
                // employee's last name.
                Select(ugEmployees, 0);
                ClickWithDialog(employees, "tsbDeleteEmployee", d => d.DialogResult = DialogResult.Yes);
                Assert.Equal(new[] { "Cole", "Lee" }, Column(ugEmployees, 2));
            }
        }

        /// <summary>
        /// Each product starts with stock 10, which the quick dialog test counts down from. The id
        /// returned is the one InsertProducts set on the object.
        /// </summary>
        private static long AddProduct(string number, string name, decimal cost)
        {
            var product = new csProducts { Product_Number = number, Product_Name = name, Cost = cost, Stock = 10, Status = "Active" };
            product.InsertProducts();
            return product.Product_ID;
        }

        /// <summary>
        /// Reads a vendor's stored lines straight from the data layer, apart from the grid, so
        /// saves made through the grid can be checked.
        /// </summary>
        private static DataTable VendorLines(long vendorId)
        {
            var lines = new csVendorProducts { Vendor_ID = vendorId };
            lines.SelectProductsVendor();
            return lines.ProductsVendor;
        }

        // Types text into a cell through the grid's editing control and leaves the row.
        private static void Edit(DataGridView dgv, int row, int column, string text)
        {
            dgv.CurrentCell = dgv.Rows[row].Cells[column];
            dgv.BeginEdit(true);
            dgv.EditingControl.Text = text;
            dgv.EndEdit();
            // Moving to the next row commits the edited row, and that commit is what makes the
            // grid save it. Rows[row + 1] must therefore exist.
            dgv.CurrentCell = dgv.Rows[row + 1].Cells[column];
            // Lets the handlers queued by the edit and the row change run before the test reads
            // anything back.
            Application.DoEvents();
        }

        private static void AddLine(DataTable table, long product)
        {
            // Only Item is set on the new row. EndEdit commits it to the table, so the control's
            // handlers see it as an added row.
            DataRowView drvLine = table.DefaultView.AddNew();
            drvLine["Item"] = product;
            drvLine.EndEdit();
            Application.DoEvents();
        }

        [Fact]
        public void J24_VendorProductsGridListsTheVendorsProducts_AndSavesEditsAddsAndDeletes()
        {
            TestDb.Create();
            long lngNail = AddProduct("N1", "Nail", 0.1m), lngSaw = AddProduct("S1", "Saw", 12m), lngTape = AddProduct("T1", "Tape", 2m);
            var vendor = new csVendors { Company_Name = "Acme" };
            vendor.InsertVendors();
            new csVendorProducts { Vendor_ID = vendor.Vendor_ID, Product_ID = lngNail, Cost = 0.08m }.InsertProductVendors();
            // This line belongs to vendor id 99 and must stay out of this vendor's grid and be
            // left alone by its edits; the last assertion checks it.
            new csVendorProducts { Vendor_ID = 99, Product_ID = lngSaw, Cost = 11m }.InsertProductVendors();

            using (var form = new Form())
            {
                var control = new ucVendorProducts { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                // The grid is read only after Vendor_ID is set on the shown control.
                control.Vendor_ID = vendor.Vendor_ID;
                var grid = Find<UltraGrid>(control, "ugVendorProducts");
                // Column 3 is the product name and column 2 the product number.
                Assert.Equal(new[] { "Nail" }, Column(grid, 3));
                Assert.Equal("N1", grid.Rows[0].Cells[2].Text);

                // A new line is added through the grid's binding, as the grid writes it (typing into the add
                // row of Mono's DataGridView fails), and a cost is typed into the grid.
                var table = (DataTable)grid.DataSource;
                AddLine(table, lngSaw);
                var dgv = grid.Controls.OfType<DataGridView>().Single();
                // Column 4 is the cost. The edit to row 0 is committed by moving to row 1, the
                // line just added.
                Edit(dgv, 0, 4, "0.09");
                // Both the added line, at its catalogue cost of 12, and the edited cost of 0.09
                // are found in the database.
                Assert.Equal(new object[] { "Nail", 0.09m, "Saw", 12m },
                             VendorLines(vendor.Vendor_ID).Rows.Cast<DataRow>().SelectMany(r => new[] { r["Product_Name"], r["Cost"] }));
                Assert.Equal(new[] { "Nail", "Saw" }, Column(grid, 3));

                // A product that is not in the catalogue is refused and its row removed.
                bool blTold = false;
                // Item 999 matches no product, so a message is expected; answering it records that
                // it appeared.
                WithDialog(() => AddLine(table, 999), d => { blTold = true; d.DialogResult = DialogResult.OK; });
                // Lets the removal of the refused row finish before the rows are counted.
                Application.DoEvents();
                Assert.True(blTold);
                Assert.Equal(2, grid.Rows.Count);

                // Another product is picked for the first line, and the last line is deleted with the Delete key.
                Edit(dgv, 0, 2, "T1");
                Select(grid, 1);
                // ProcessDataGridViewKey is not public, so reflection calls it with a Delete key
                // event, as the grid would when handling the key.
                typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dgv, new object[] { new KeyEventArgs(Keys.Delete) });
                Application.DoEvents();
                // Setting Vendor_ID again reloads the grid, so the next assertion sees stored rows
                // rather than the edited view.
                control.Vendor_ID = vendor.Vendor_ID;
                Assert.Equal(new[] { "Tape" }, Column(grid, 3));
                Assert.Equal(new[] { "Tape" }, VendorLines(vendor.Vendor_ID).Rows.Cast<DataRow>().Select(r => r["Product_Name"]));
                // The other vendor's line survives every edit made here.
                Assert.Equal(1, VendorLines(99).Rows.Count);
            }
        }

        /// <summary>
        /// Fills the dialog's fields with a fixed price of 15.50 and cost of 6, then shows it and
        /// clicks OK. The dialog is returned so the caller can read the ids it set and dispose it.
        /// </summary>
        private static frmProductItemQuick Quick(ProductItemTypeEnum type, long id, string number, string quantity, bool tax1)
        {
            var dialog = new frmProductItemQuick(type, id) { Item_Number = number };
            dialog.txtProductDescription.Text = "Fitting " + number;
            dialog.txtQuantity.Text = quantity;
            dialog.txtProductPrice.Text = "15.50";
            dialog.txtProductCost.Text = "6";
            dialog.chkProductTaxable1.Checked = tax1;
            dialog.Show();
            Find<Button>(dialog, "cmdOK").PerformClick();
            return dialog;
        }

        [Fact]
        public void J25_QuickDialogMakesALineItemFromTheValuesEntered_WithBothTaxFlagsAsTicked()
        {
            TestDb.Create();
            long lngSaw = AddProduct("S1", "Saw", 12m);
            // The settings tick the tax 2 box of a new dialog.
            TaltaTia.csData.ExecuteSql(csGlobal.ConnectionString, "UPDATE tblSettings SET Product_Tax_2_Default = 1");

            // A catalogue number links the line to its product, whose stock follows the quantity.
            using (var dialog = Quick(ProductItemTypeEnum.Invoice, 7, "S1", "2", false))
            {
                var item = new csInvoiceItem { Item_ID = dialog.Item_ID };
                item.Select();
                // Invoice id 7 comes from the constructor. The number fills both Product_Number
                // and SKU, and the description fills both Product_Name and Description. Taxable
                // follows the unticked box, Taxable2 is true from the setting, and Default_Pricing
                // is A.
                Assert.Equal(new object[] { 7L, lngSaw, "S1", "S1", "Fitting S1", "Fitting S1", 2m, 15.5m, 6m, false, true, "A" },
                             new object[] { item.Invoice_ID, item.Product_ID, item.Product_Number, item.SKU, item.Product_Name, item.Description,
                                            item.Quantity, item.Price, item.Cost, item.Taxable, item.Taxable2, item.Default_Pricing });
                Assert.Equal(lngSaw, dialog.Product_ID);
                var saw = new csProducts { Product_ID = lngSaw };
                saw.SelectProducts();
                // Stock started at 10 and the line's quantity of 2 was taken off, leaving 8.
                Assert.Equal(8, saw.Stock);
            }

            // An ad-hoc number has no product; a blank quantity is one.
            using (var dialog = Quick(ProductItemTypeEnum.Quote, 3, "X9", "", true))
            {
                var item = new csQuoteItems { Item_ID = dialog.Item_ID };
                item.SelectQuoteItems();
                // X9 matches no product, so Product_ID stays 0. Taxable2 is true again, from the
                // setting.
                Assert.Equal(new object[] { 3L, 0L, "X9", 1m, true, true }, new object[] { item.Quote_ID, item.Product_ID, item.Product_Number, item.Quantity, item.Taxable, item.Taxable2 });
                Assert.Equal(0, dialog.Product_ID);
            }
        }
    }
}
