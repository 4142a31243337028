/*
 * Shows one vendor's product lines in an editable grid and keeps the stored lines in step with
 * each edit. Setting Vendor_ID loads the product catalogue into ucItemsList and the vendor's lines
 * into ugVendorProducts, then rebuilds the search control in pnDropDown. When a grid row is
 * committed, its product is looked up in ucItemsList, and the row is then inserted as a new line
 * or updated through csVendorProducts. After rows are deleted, the line numbers still in the grid
 * are passed with Vendor_ID to DeleteProductsVendors. The layout handler and both grid handlers
 * use fixed column positions, so they must match the column order of ProductsVendor.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Products;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Vendors.Controls
{
    /// <summary>
    /// Lists, adds, edits and removes the products supplied by the vendor in Vendor_ID.
    /// </summary>
    public class ucVendorProducts : System.Windows.Forms.UserControl
    {
        //Member variables
        private long lngVendor_ID;

        //Designer members
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Docked at the bottom and hidden at design time, and it holds ucItemsList, pnDropDown and
        /// ultraDropDownButton1, so none of them are shown while it stays hidden.
        /// </summary>
        private System.Windows.Forms.Panel pnDetails;
        private System.Windows.Forms.Panel pnProducts;
        /// <summary>
        /// Internal rather than private, so other code in the same assembly can reach the grid.
        /// </summary>
        internal Infragistics.Win.UltraWinGrid.UltraGrid ugVendorProducts;
        private Infragistics.Win.Misc.UltraDropDownButton ultraDropDownButton1;
        private Infragistics.Win.UltraWinEditors.UltraControlContainerEditor ultraControlContainerEditor1;
        private System.Windows.Forms.Panel pnDropDown;
        /// <summary>
        /// Bound in LoadProducts, it shows the Item field and returns Product_ID. It is also the
        /// ValueList of grid column 2 and the lookup used when a grid row is committed.
        /// </summary>
        internal Infragistics.Win.UltraWinGrid.UltraCombo ucItemsList;

        //Properties
        public long Vendor_ID
        {
            // Setting the vendor rebinds both the catalogue list and the grid.
            set { lngVendor_ID = value; LoadProducts(); }
            get { return lngVendor_ID; }
        }


        //object
        private UserControl ucProducts = new Products.ucProductSearch();         //User controls for products. 

        //Default
        public ucVendorProducts()
        {
            //Required for Designer support
            InitializeComponent();
        }

        //User Defined Methods
        private void LoadProducts()
        {
            // The catalogue is not returned by the call: ProductDrop runs first and the result is
            // then read from PoductSearch.
            Products.csProductSearch cl_Products = new Products.csProductSearch();
            cl_Products.ProductDrop();

            // When the search returns null, the list keeps its previous data source.
            if (cl_Products.PoductSearch != null)
            {
                this.ucItemsList.DataSource = cl_Products.PoductSearch;
            }

            // Vendor_ID must be set before SelectProductsVendor, since ProductsVendor and
            // ErrorReturn are read only after that call.
            Vendors.csVendorProducts cl_VendorProducts = new Vendors.csVendorProducts();
            cl_VendorProducts.Vendor_ID = this.lngVendor_ID;
            cl_VendorProducts.SelectProductsVendor();
            if (cl_VendorProducts.ProductsVendor != null)
            {
                // Binding a new source raises InitializeLayout on the grid, so
                // ugProducts_InitializeLayout reapplies the column settings on every load.
                this.ugVendorProducts.DataSource = cl_VendorProducts.ProductsVendor;

            }

            // Load errors are shown after binding, and the grid keeps its old rows if none came
            // back.
            if (cl_VendorProducts.ErrorReturn != "")
            {
                MessageBox.Show(cl_VendorProducts.ErrorReturn);
            }

            // The search control of an earlier load is disposed, which takes it out of the panel.
            while (pnDropDown.Controls.Count > 0)
            {
                // Each Dispose takes the control out of Controls, so index 0 is always the next
                // one and the count reaches zero. Without that removal the loop would not end.
                pnDropDown.Controls[0].Dispose();
            }
            // The new instance replaces the field, so ucProducts always refers to the control now
            // in the panel.
            ucProducts = new Products.ucProductSearch();
            pnDropDown.Controls.Add(ucProducts);
            // The drop-down panel is sized to the search control.
            pnDropDown.Width = ucProducts.Width;
            pnDropDown.Height = ucProducts.Height;
        }

        //Event Methods
        private void ugProducts_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Indexes follow the column order of ProductsVendor. Columns 0 and 1 are hidden, and
            // column 2 picks from ucItemsList. Columns 3, 5 and 6 are read-only, which leaves the
            // cost in column 4 as the only editable value.
            e.Layout.Bands[0].Columns[0].Hidden = true;
            e.Layout.Bands[0].Columns[1].Hidden = true;
            e.Layout.Bands[0].Columns[2].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
            // With ucItemsList as the value list, the cell stores the Product_ID and displays the
            // matching Item text.
            e.Layout.Bands[0].Columns[2].ValueList = this.ucItemsList;
            e.Layout.Bands[0].Columns[4].Style = ColumnStyle.Currency;
            e.Layout.Bands[0].Columns[5].Style = ColumnStyle.Currency;
            e.Layout.Bands[0].Columns[6].Style = ColumnStyle.Currency;
            e.Layout.Bands[0].Columns[3].CellActivation = Activation.Disabled;
            e.Layout.Bands[0].Columns[5].CellActivation = Activation.Disabled;
            e.Layout.Bands[0].Columns[6].CellActivation = Activation.Disabled;
        }

        private void ug_Products_AfterRowInserted(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
        {
        }

        /// <summary>
        /// Builds a comma-separated list of column 0 from the rows still in the grid after
        /// deletion, not from the deleted rows. For example, remaining line numbers 4, 7 and 9 give
        /// "4, 7, 9".
        /// </summary>
        private void ug_Products_AfterRowsDeleted(object sender, EventArgs e)
        {
            // A new csVendorProducts object is used for each deletion and is not shared with the
            // other handlers.
            Vendors.csVendorProducts cl_VendorProducts = new Vendors.csVendorProducts();

            string strLine = "";
            int i = 0;

            for (i = 0; i < this.ugVendorProducts.Rows.Count; i++)
            {
                // The separator goes before every item except the first, so the list has no
                // trailing comma.
                if (i >= 1)
                {
                    strLine += ", ";
                }
                // The displayed text of column 0 is used, not its underlying value.
                strLine += this.ugVendorProducts.Rows[i].Cells[0].Text.ToString();
            }
            if (strLine == "")
            {
                // An empty grid sends "0", so the list passed on is never empty.
                strLine = "0";
            }
            // VendorItems and Vendor_ID are both set before DeleteProductsVendors is called.
            cl_VendorProducts.VendorItems = strLine;
            cl_VendorProducts.Vendor_ID = this.lngVendor_ID;
            cl_VendorProducts.DeleteProductsVendors();

            cl_VendorProducts = null;
        }
        private void ug_Products_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
        }

        /// <summary>
        /// Column 1 holds the saved product id. Column 2 is the drop-down bound to ucItemsList,
        /// whose value member is Product_ID. Setting ucItemsList.Value selects the matching
        /// catalogue row, and SelectedRow stays null when the product is not in the catalogue.
        /// </summary>
        private void ug_Products_AfterRowUpdated(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
        {
            //Work the cell value
            this.ucItemsList.Value = e.Row.Cells[2].Value;

            if (this.ucItemsList.SelectedRow != null)
            {
                // An empty column 0 means the row has no line number yet. It is saved as a new
                // line, with the catalogue cost copied into cost, last cost and average cost.
                if (e.Row.Cells[0].Value.ToString() == "")
                {
                    Products.csProducts cl_Products = new Products.csProducts();
                    // Column 0 of the selected catalogue row is used as the product id here and
                    // below. It is the same value that grid column 1 is compared with.
                    cl_Products.Product_ID = Convert.ToInt32(this.ucItemsList.SelectedRow.Cells[0].Value);
                    // SelectProducts runs before Product_Name and Cost are read, so the row is
                    // filled from the loaded product.
                    cl_Products.SelectProducts();

                    // Column 0 holds 0 until the insert returns the line number. On an error the
                    // exception below leaves it at 0.
                    e.Row.Cells[0].Value = 0;
                    e.Row.Cells[1].Value = Convert.ToInt32(this.ucItemsList.SelectedRow.Cells[0].Value);
                    e.Row.Cells[3].Value = cl_Products.Product_Name;
                    e.Row.Cells[4].Value = cl_Products.Cost;
                    e.Row.Cells[5].Value = cl_Products.Cost;
                    e.Row.Cells[6].Value = cl_Products.Cost;

                    // Last cost and average cost start equal to the catalogue cost on a new line.
                    Vendors.csVendorProducts cl_Vendors = new Vendors.csVendorProducts();
                    cl_Vendors.Vendor_ID = this.lngVendor_ID;
                    cl_Vendors.Product_ID = Convert.ToInt32(this.ucItemsList.SelectedRow.Cells[0].Value);
                    cl_Vendors.Cost = cl_Products.Cost;
                    cl_Vendors.Last_Cost = cl_Products.Cost;
                    cl_Vendors.Ave_Cost = cl_Products.Cost;
                    cl_Vendors.InsertProductVendors();

                    if (cl_Vendors.ErrorReturn == "")
                    {
                        // The LineNo read after the insert becomes the row's key. Later edits of
                        // this row take the update path instead of inserting again.
                        e.Row.Cells[0].Value = cl_Vendors.LineNo;
                    }
                    else
                    {
                        // Save errors surface as an ArgumentException thrown out of the grid
                        // event.
                        throw new ArgumentException(cl_Vendors.ErrorReturn.ToString());
                    }
                }
                else if (e.Row.Cells[1].Value.ToString() == this.ucItemsList.SelectedRow.Cells[0].Value.ToString())
                {
                    // This branch handles a row whose product did not change: the existing line,
                    // found by the number in column 0, is updated with the cost edited in column
                    // 4.
                    Vendors.csVendorProducts cl_Vendors = new Vendors.csVendorProducts();
                    cl_Vendors.LineNo = Convert.ToInt32(e.Row.Cells[0].Value);
                    // The load by LineNo runs first, so the vendor, product and cost set below are
                    // the values the update sends.
                    cl_Vendors.SelectProductVendors();
                    cl_Vendors.Vendor_ID = this.lngVendor_ID;
                    cl_Vendors.Product_ID = Convert.ToInt32(this.ucItemsList.SelectedRow.Cells[0].Value);
                    // Only the cost comes from the grid. Last and average cost keep whatever
                    // SelectProductVendors loaded.
                    cl_Vendors.Cost = Convert.ToDecimal(e.Row.Cells[4].Value);
                    cl_Vendors.UpdateProductVendors();
                    if (cl_Vendors.ErrorReturn != "")
                    {
                        // Update errors are raised the same way as insert errors.
                        throw new ArgumentException(cl_Vendors.ErrorReturn.ToString());
                    }
                }
                else
                {
                    Products.csProducts cl_Products = new Products.csProducts();
                    cl_Products.Product_ID = Convert.ToInt32(this.ucItemsList.SelectedRow.Cells[0].Value);
                    cl_Products.SelectProducts();

                    e.Row.Cells[0].Value = 0;
                    e.Row.Cells[1].Value = Convert.ToInt32(this.ucItemsList.SelectedRow.Cells[0].Value);
                    e.Row.Cells[3].Value = cl_Products.Product_Name;
                    e.Row.Cells[4].Value = cl_Products.Cost;
                    e.Row.Cells[5].Value = cl_Products.Cost;
                    e.Row.Cells[6].Value = cl_Products.Cost;

                    Vendors.csVendorProducts cl_Vendors = new Vendors.csVendorProducts();
                    cl_Vendors.Vendor_ID = this.lngVendor_ID;
                    cl_Vendors.Product_ID = Convert.ToInt32(this.ucItemsList.SelectedRow.Cells[0].Value);
                    cl_Vendors.Cost = cl_Products.Cost;
                    cl_Vendors.Last_Cost = cl_Products.Cost;
                    cl_Vendors.Ave_Cost = cl_Products.Cost;
                    cl_Vendors.InsertProductVendors();

                    if (cl_Vendors.ErrorReturn == "")
                    {
                        e.Row.Cells[0].Value = cl_Vendors.LineNo;
                    }
                    else
                    {
                        throw new ArgumentException(cl_Vendors.ErrorReturn.ToString());
                    }

                    cl_Products = null;
                    cl_Vendors = null;
                }



                // Commits the cell values written above to the data source.
                e.Row.Update();
            }

            else
            {
                // This is reached when the chosen value matches no catalogue row, so nothing is
                // saved for it.
                MessageBox.Show("In order to add an item it must first be in the database.");
                // Passing false removes the row without the grid's delete prompt.
                e.Row.Delete(false);
            }


        }

        private void ultraCombo1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
        }
        private void button1_Click(object sender, EventArgs e)
        {
            ucProducts = new Products.ucProductSearch();
            ucProducts.Show();
        }

        private void ultraDropDownButton1_Click(object sender, EventArgs e)
        {
            // Each click flips pnDropDown between shown and hidden. The panel's size was set to
            // the search control in LoadProducts.
            if (pnDropDown.Visible)
            {
                pnDropDown.Visible = false;
            }
            else
            {
                pnDropDown.Visible = true;
            }
        }

        private void ucItemsList_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Only one catalogue row can be selected, and a click selects the whole row instead of
            // editing a cell.
            e.Layout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;

            e.Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            // Headers are hidden, so the list shows only values.
            e.Layout.Bands[0].ColHeadersVisible = false;
            // Column 0 is hidden and the rest are resized to fit. Only the product columns show in
            // the list.
            e.Layout.Bands[0].Columns[0].Hidden = true;
            e.Layout.Bands[0].Columns[1].Width = 100;
            e.Layout.Bands[0].Columns[2].Width = 350;
        }

        //Designer support
        protected override void Dispose(bool disposing)
        {
            // components holds ultraControlContainerEditor1, which InitializeComponent created
            // with it, so that editor is disposed here along with the container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up two areas: pnProducts fills the control with the grid, and pnDetails is docked
        /// below it and hidden. It also wires the grid and list events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            this.pnDetails = new System.Windows.Forms.Panel();
            this.ucItemsList = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.pnDropDown = new System.Windows.Forms.Panel();
            this.ultraDropDownButton1 = new Infragistics.Win.Misc.UltraDropDownButton();
            this.pnProducts = new System.Windows.Forms.Panel();
            this.ugVendorProducts = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraControlContainerEditor1 = new Infragistics.Win.UltraWinEditors.UltraControlContainerEditor(this.components);
            this.pnDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucItemsList)).BeginInit();
            this.pnProducts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugVendorProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraControlContainerEditor1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnDetails
            // 
            this.pnDetails.Controls.Add(this.ucItemsList);
            this.pnDetails.Controls.Add(this.pnDropDown);
            this.pnDetails.Controls.Add(this.ultraDropDownButton1);
            this.pnDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnDetails.Location = new System.Drawing.Point(0, 405);
            this.pnDetails.Name = "pnDetails";
            this.pnDetails.Size = new System.Drawing.Size(751, 132);
            this.pnDetails.TabIndex = 0;
            this.pnDetails.Visible = false;
            // 
            // ucItemsList
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ucItemsList.DisplayLayout.Appearance = appearance1;
            this.ucItemsList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ucItemsList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ucItemsList.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucItemsList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ucItemsList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucItemsList.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ucItemsList.DisplayLayout.MaxColScrollRegions = 1;
            this.ucItemsList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucItemsList.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ucItemsList.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ucItemsList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucItemsList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ucItemsList.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ucItemsList.DisplayLayout.Override.CellAppearance = appearance8;
            this.ucItemsList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucItemsList.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ucItemsList.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ucItemsList.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ucItemsList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucItemsList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ucItemsList.DisplayLayout.Override.RowAppearance = appearance11;
            this.ucItemsList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ucItemsList.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ucItemsList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucItemsList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucItemsList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucItemsList.DisplayMember = "Item";
            this.ucItemsList.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.ucItemsList.Location = new System.Drawing.Point(299, 55);
            this.ucItemsList.Name = "ucItemsList";
            this.ucItemsList.PreferredDropDownSize = new System.Drawing.Size(450, 0);
            this.ucItemsList.Size = new System.Drawing.Size(329, 22);
            this.ucItemsList.TabIndex = 136;
            this.ucItemsList.ValueMember = "Product_ID";
            this.ucItemsList.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ucItemsList_InitializeLayout);
            // 
            // pnDropDown
            // 
            this.pnDropDown.Location = new System.Drawing.Point(3, 35);
            this.pnDropDown.Name = "pnDropDown";
            this.pnDropDown.Size = new System.Drawing.Size(200, 93);
            this.pnDropDown.TabIndex = 6;
            this.pnDropDown.Visible = false;
            // 
            // ultraDropDownButton1
            // 
            this.ultraDropDownButton1.Location = new System.Drawing.Point(3, 3);
            this.ultraDropDownButton1.Name = "ultraDropDownButton1";
            this.ultraDropDownButton1.Size = new System.Drawing.Size(144, 28);
            this.ultraDropDownButton1.TabIndex = 5;
            this.ultraDropDownButton1.Text = "ultraDropDownButton1";
            this.ultraDropDownButton1.Click += new System.EventHandler(this.ultraDropDownButton1_Click);
            // 
            // pnProducts
            // 
            this.pnProducts.Controls.Add(this.ugVendorProducts);
            this.pnProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnProducts.Location = new System.Drawing.Point(0, 0);
            this.pnProducts.Name = "pnProducts";
            this.pnProducts.Size = new System.Drawing.Size(751, 405);
            this.pnProducts.TabIndex = 1;
            // 
            // ugVendorProducts
            // 
            this.ugVendorProducts.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance13.BackColor = System.Drawing.Color.White;
            this.ugVendorProducts.DisplayLayout.Appearance = appearance13;
            this.ugVendorProducts.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugVendorProducts.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugVendorProducts.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugVendorProducts.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.ugVendorProducts.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugVendorProducts.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.ugVendorProducts.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugVendorProducts.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.ugVendorProducts.DisplayLayout.MaxColScrollRegions = 1;
            this.ugVendorProducts.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugVendorProducts.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugVendorProducts.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.ugVendorProducts.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            this.ugVendorProducts.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.ugVendorProducts.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.ugVendorProducts.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ugVendorProducts.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugVendorProducts.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.Color.Transparent;
            this.ugVendorProducts.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugVendorProducts.DisplayLayout.Override.CellAppearance = appearance20;
            this.ugVendorProducts.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            this.ugVendorProducts.DisplayLayout.Override.CellPadding = 0;
            this.ugVendorProducts.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.ugVendorProducts.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(167)))), ((int)(((byte)(191)))));
            appearance22.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(111)))), ((int)(((byte)(145)))));
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance22.FontData.BoldAsString = "True";
            appearance22.FontData.Name = "Arial";
            appearance22.FontData.SizeInPoints = 10F;
            appearance22.ForeColor = System.Drawing.Color.White;
            appearance22.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.ugVendorProducts.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.ugVendorProducts.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugVendorProducts.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.ugVendorProducts.DisplayLayout.Override.RowAppearance = appearance23;
            appearance24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(167)))), ((int)(((byte)(191)))));
            appearance24.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(111)))), ((int)(((byte)(145)))));
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ugVendorProducts.DisplayLayout.Override.RowSelectorAppearance = appearance24;
            this.ugVendorProducts.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            appearance25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance25.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ugVendorProducts.DisplayLayout.Override.SelectedRowAppearance = appearance25;
            this.ugVendorProducts.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugVendorProducts.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance26.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugVendorProducts.DisplayLayout.Override.TemplateAddRowAppearance = appearance26;
            this.ugVendorProducts.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugVendorProducts.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugVendorProducts.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ugVendorProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugVendorProducts.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugVendorProducts.Location = new System.Drawing.Point(0, 0);
            this.ugVendorProducts.Name = "ugVendorProducts";
            this.ugVendorProducts.Size = new System.Drawing.Size(751, 405);
            this.ugVendorProducts.TabIndex = 5;
            this.ugVendorProducts.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ug_Products_AfterCellUpdate);
            this.ugVendorProducts.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ug_Products_AfterRowUpdated);
            this.ugVendorProducts.AfterRowsDeleted += new System.EventHandler(this.ug_Products_AfterRowsDeleted);
            this.ugVendorProducts.AfterRowInsert += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ug_Products_AfterRowInserted);
            this.ugVendorProducts.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugProducts_InitializeLayout);
            // 
            // ultraControlContainerEditor1
            // 
            this.ultraControlContainerEditor1.ContainingControl = this;
            this.ultraControlContainerEditor1.Name = "ultraControlContainerEditor1";
            // 
            // ucVendorProducts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pnProducts);
            this.Controls.Add(this.pnDetails);
            this.Name = "ucVendorProducts";
            this.Size = new System.Drawing.Size(751, 537);
            this.pnDetails.ResumeLayout(false);
            this.pnDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucItemsList)).EndInit();
            this.pnProducts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugVendorProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraControlContainerEditor1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
