using System;
using System.Data;
using System.Linq;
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
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static string[] Column(UltraGrid grid, int index)
        {
            return grid.Rows.Select(r => r.Cells[index].Text).ToArray();
        }

        private static void Select(UltraGrid grid, int row)
        {
            DataGridView dgv = grid.Controls.OfType<DataGridView>().Single();
            dgv.ClearSelection();
            dgv.Rows[row].Selected = true;
        }

        // Clicks a toolbar button whose handler opens a modal dialog (a message box or an edit form),
        // and lets answer deal with the dialog once it shows. A further dialog (an error message) is
        // cancelled, so that a failure ends the test instead of waiting for a user.
        private static void ClickWithDialog(Control owner, string button, Action<Form> answer)
        {
            var timer = new Timer { Interval = 50 };
            bool blAnswered = false;
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                if (blAnswered)
                {
                    dialog.DialogResult = DialogResult.Cancel;
                    return;
                }
                blAnswered = true;
                answer(dialog);
            };
            timer.Start();
            Find<ToolStrip>(owner, "tsVendors").Items[button].PerformClick();
            timer.Dispose();
        }

        [Fact]
        public void J40_EmployeeIsAddedLoadedUpdatedListedAndDeleted()
        {
            TestDb.Create();
            var emp = new csEmployees { Firstname = "Ann", Lastname = "Lee", country = "NZ", Pay = 12.5m, Active = true,
                                        HireDate = new DateTime(2020, 3, 1), CommissionRate = 0.05m, SexMale = false };
            emp.InsertEmployees();
            Assert.Equal("", emp.ErrorReturn);
            new csEmployees { Firstname = "Bob", Lastname = "Able" }.InsertEmployees();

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
            Assert.Equal(emp.EmployeeId, Convert.ToInt64(all.DataOut.Rows[1][0]));
            Assert.Equal("Manager", all.DataOut.Rows[1]["Title"]);
            // The drop-down holds only active employees.
            all.SelectEmployeesDrop();
            Assert.Equal(new[] { "Ann Lee" }, all.DataOut.Rows.Cast<DataRow>().Select(r => r["Employee"].ToString()));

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

            using (var form = new Form { Size = new System.Drawing.Size(500, 400) })
            {
                var payments = new ucPaymentTypes { Dock = DockStyle.Left };
                var employees = new ucEmployeeList { Dock = DockStyle.Fill };
                form.Controls.Add(employees);
                form.Controls.Add(payments);
                form.Show();
                var ugPayments = Find<UltraGrid>(payments, "ugPaymentTypes");
                var ugEmployees = Find<UltraGrid>(employees, "ugEmployeeResults");
                Assert.Equal(new[] { "Card", "Cash", "Cheque" }, Column(ugPayments, 1));
                Assert.Equal(new[] { "Able", "Lee" }, Column(ugEmployees, 2));

                // Answering No keeps the row; Yes deletes the selected one.
                Select(ugPayments, 1);
                ClickWithDialog(payments, "tsbDeleteSupplier", d => d.DialogResult = DialogResult.No);
                Assert.Equal(3, ugPayments.Rows.Count);
                ClickWithDialog(payments, "tsbDeleteSupplier", d => d.DialogResult = DialogResult.Yes);
                Assert.Equal(new[] { "Card", "Cheque" }, Column(ugPayments, 1));

                // The dialog opens on the selected row, saves the edit and reloads the list.
                string sShown = null;
                Select(ugPayments, 1);
                ClickWithDialog(payments, "tsbEditSupplier", d =>
                {
                    sShown = Find<TextBox>(d, "txtOption_Name").Text;
                    Find<TextBox>(d, "txtOption_Name").Text = "Bank Cheque";
                    Find<Button>(d, "cmdSave").PerformClick();
                });
                ClickWithDialog(payments, "tsbAddSupplier", d =>
                {
                    Find<TextBox>(d, "txtOption_Name").Text = "Voucher";
                    Find<Button>(d, "cmdSave").PerformClick();
                });
                Assert.Equal("Cheque", sShown);
                Assert.Equal(new[] { "Bank Cheque", "Card", "Voucher" }, Column(ugPayments, 1));

                Select(ugEmployees, 1);
                ClickWithDialog(employees, "tsbEditEmployee", d =>
                {
                    sShown = Find<TextBox>(d, "txtFirstname").Text;
                    Find<TextBox>(d, "txtTitle").Text = "Manager";
                    Find<Button>(d, "cmdSave").PerformClick();
                });
                Assert.Equal("Ann", sShown);
                Assert.Equal(new[] { "", "Manager" }, Column(ugEmployees, 3));
                ClickWithDialog(employees, "tsbAddEmployee", d =>
                {
                    Find<TextBox>(d, "txtLastname").Text = "Cole";
                    Find<Button>(d, "cmdSave").PerformClick();
                });
                Select(ugEmployees, 0);
                ClickWithDialog(employees, "tsbDeleteEmployee", d => d.DialogResult = DialogResult.Yes);
                Assert.Equal(new[] { "Cole", "Lee" }, Column(ugEmployees, 2));
            }
        }
    }
}
