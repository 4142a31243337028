/*
 * Runs the product search again on every change of the text. Each keystroke builds a new
 * csProductSearch limited to active products and binds its result straight to the read-only grid.
 */
using System;
using System.Windows.Forms;

namespace Products
{
    /// <summary>
    /// Product search: the products whose name holds the text typed are listed below it.
    /// </summary>
    public class ucProductSearch : UserControl
    {
        private TextBox txtSearch;
        private DataGridView dgProducts;

        public ucProductSearch()
        {
            txtSearch = new TextBox { Name = "txtSearch", Dock = DockStyle.Top };
            dgProducts = new DataGridView { Name = "dgProducts", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
                                            SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
            txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
            // The grid is added before the text box so the Top-docked text box is laid out first,
            // and the Fill-docked grid takes only the space below it.
            Controls.Add(dgProducts);
            Controls.Add(txtSearch);
            Size = new System.Drawing.Size(450, 200);
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            csProductSearch cl_Products = new csProductSearch();
            cl_Products.Active = true;
            cl_Products.SearchText = txtSearch.Text;
            cl_Products.SearchProducts();
            // When the search gives no table, the grid keeps showing the earlier result.
            if (cl_Products.PoductSearch != null)
            {
                dgProducts.DataSource = cl_Products.PoductSearch;
            }
        }
    }
}
