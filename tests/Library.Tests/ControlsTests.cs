/*
 * Checks two parts of the Library UI layer against in-memory tables. The first part is the search
 * panel's three combos, which column each one shows, and its button callbacks. The second is
 * MapHelper copying a grid row into the purchase-order item models. Table builds plain DataTables
 * that a test hands to a control as its DataSource. ShownColumns reads back the keys of the
 * columns a combo leaves visible. Controls inside the panel are found by their Name, so the test
 * reaches the inner combos and buttons without knowing how the panel lays them out.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Library.Infrastructure.Interface;
using Library.Infrastructure.Models;
using Library.Tools.Helpers;
using Library.UserControls;
using Xunit;

namespace Library.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Columns are added without a type, so every column is a string column. Each row must list
        /// its values in column order.
        /// </summary>
        private static DataTable Table(string[] columns, params object[][] rows)
        {
            var table = new DataTable();
            foreach (var sColumn in columns)
                table.Columns.Add(sColumn);
            foreach (var row in rows)
                table.Rows.Add(row);
            return table;
        }

        private static string[] ShownColumns(UltraCombo combo)
        {
            // Only band 0 is read, and the keys come back in column order; a combo whose columns
            // are all hidden gives an empty array.
            return combo.DisplayLayout.Bands[0].Columns.Where(c => !c.Hidden).Select(c => c.Key).ToArray();
        }

        [Fact]
        public void J42_SearchPanelCombosShowTheirData_VisibleColumnsHidesTheRest_AndTheButtonsCallBack()
        {
            using (var form = new Form())
            {
                var panel = new ucSearchPanel { PanelTitle = "Find Invoices" };
                form.Controls.Add(panel);
                form.Show();
                // The search covers the panel's whole control tree. Single fails the test if the
                // name is missing or used twice.
                Func<string, Control> find = name => panel.Controls.Find(name, true).Single();

                // DisplayMember and ValueMember are set before DataSource. The assert below
                // expects only Field_Name to stay visible, so Field_ID and Table_Name must be
                // hidden.
                panel.SearchFields.DisplayMember = "Field_Name";
                panel.SearchFields.ValueMember = "Field_ID";
                panel.SearchFields.DataSource = Table(new[] { "Field_ID", "Field_Name", "Table_Name" },
                    new object[] { "1", "Invoice Number", "tblInvoices" }, new object[] { "2", "Customer Name", "tblInvoices" });
                var cboFields = (UltraCombo)find("cboSearchField");
                Assert.Equal(2, cboFields.Rows.Count);
                Assert.Equal("Customer Name", cboFields.Rows[1].Cells[1].Value);
                Assert.Equal(new[] { "Field_Name" }, ShownColumns(cboFields));
                // Value and Text are mapped through the rows. The value "2" gives the row's
                // Field_Name "Customer Name", and the text "Invoice Number" gives Field_ID "1"
                // (strings, since the table's columns are strings).
                panel.SearchFields.Value = "2";
                Assert.Equal("Customer Name", panel.SearchFields.Text);
                panel.SearchFields.Text = "Invoice Number";
                Assert.Equal("1", panel.SearchFields.Value);

                // VisibleColumns wins over DisplayMember; an index past the last column shows nothing.
                panel.Results.DisplayMember = "Records";
                // Of the three columns, indexes 0 and 2 pick Records and Sort. Label, at index 1,
                // stays hidden even though DisplayMember names Records.
                panel.Results.VisibleColumns = new[] { 0, 2 };
                panel.Results.DataSource = Table(new[] { "Records", "Label", "Sort" }, new object[] { "50", "Fifty", "1" });
                Assert.Equal(new[] { "Records", "Sort" }, ShownColumns((UltraCombo)find("cboResults")));
                // Index 5 is past both columns of this table, so the combo must show no column at
                // all.
                panel.SearchTypes.VisibleColumns = new[] { 5 };
                panel.SearchTypes.DataSource = Table(new[] { "Type", "Operator" }, new object[] { "Contains", " LIKE '%<value>%'" });
                Assert.Empty(ShownColumns((UltraCombo)find("cboSearchType")));

                var clicked = new System.Collections.Generic.List<string>();
                // Each callback gets the clicked button as its sender. The list keeps the order of
                // the calls, so the assert also checks that each button calls only its own
                // callback.
                panel.OnSearchClick = sender => clicked.Add("search:" + ((Control)sender).Name);
                panel.OnResetClick = sender => clicked.Add("reset:" + ((Control)sender).Name);
                ((Button)find("cmdSearch")).PerformClick();
                ((Button)find("cmdReset")).PerformClick();
                Assert.Equal(new[] { "search:cmdSearch", "reset:cmdReset" }, clicked);

                // With the reset callback cleared, a click must neither call anything nor throw,
                // so the count stays at 2.
                panel.OnResetClick = null;
                ((Button)find("cmdReset")).PerformClick();
                Assert.Equal(2, clicked.Count);
                Assert.Equal("Find Invoices", panel.PanelTitle);
            }
        }

        [Fact]
        public void J43_MapHelperTurnsAGridRowIntoThePOItemModels()
        {
            // Each column gets its own type (int, string, decimal, bool), so every model property
            // can be compared with the exact boxed value it was given.
            var ordered = new DataTable();
            foreach (var sColumn in new[] { "PO_Order_Item_ID", "PO_ID", "Product_ID" })
                ordered.Columns.Add(sColumn, typeof(int));
            foreach (var sColumn in new[] { "Product_Number", "Product_Name", "Vendor_Code" })
                ordered.Columns.Add(sColumn);
            foreach (var sColumn in new[] { "Quantity", "Discount", "Unit_Price", "SubTotal" })
                ordered.Columns.Add(sColumn, typeof(decimal));
            ordered.Columns.Add("DiscPercent", typeof(bool));
            ordered.Rows.Add(7, 3, 12, "P-100", "Widget", "V-9", 4m, 10m, 2.5m, 9m, true);
            var grid = new UltraGrid { DataSource = ordered };

            // The result must be the concrete POItemOrdered, with all eleven values copied
            // unchanged from the row.
            IPOItemOrdered item = MapHelper.MapRowToPOItemOrdered(grid.Rows[0]);
            Assert.IsType<POItemOrdered>(item);
            Assert.Equal(new object[] { 7, 3, 12, "P-100", "Widget", "V-9", 4m, 10m, 2.5m, 9m, true },
                new object[] { item.PO_Order_Item_ID, item.PO_ID, item.Product_ID, item.Product_Number, item.Product_Name, item.Vendor_Code,
                    item.Quantity, item.Discount, item.Unit_Price, item.SubTotal, item.DiscPercent });

            // This table holds only strings, so CopyRowToPOReceived has to convert them. The ids
            // "21", "3" and "12" become 21L, 3L and 12L, "2.5" becomes 2.5m, "2024-03-05" becomes
            // a DateTime and "True" becomes true.
            var received = Table(new[] { "PO_Receive_Item_ID", "PO_ID", "Product_ID", "Product_Number", "Vendor_Code", "Quantity", "Date_Received", "Item_Received" },
                new object[] { "21", "3", "12", "P-100", "V-9", "2.5", "2024-03-05", "True" });
            grid.DataSource = received;
            // The row's "P-100" replaces Product_Number "old". POItemsReceived has no column in
            // the row and must keep "21,22".
            var target = new POReceived { Product_Number = "old", POItemsReceived = "21,22" };
            MapHelper.CopyRowToPOReceived(grid.Rows[0], target);
            Assert.Equal(new object[] { 21L, 3L, 12L, "P-100", "V-9", 2.5m, new DateTime(2024, 3, 5), true, "21,22" },
                new object[] { target.PO_Receive_Item_ID, target.PO_ID, target.Product_ID, target.Product_Number, target.Vendor_Code,
                    target.Quantity, target.Date_Received, target.Item_Received, target.POItemsReceived });
        }
    }
}
