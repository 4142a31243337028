/*
 * A dialog collects an item number, description, quantity, price, cost and two tax flags, then
 * hands them to frmProductItem to build a product item. The constructor stores the item type and
 * id, then fills in the defaults, reading the tax defaults from settings. On OK, number and
 * description are required and an empty quantity becomes 1. The values go to frmProductItem with
 * pricing level "A", then MoveItemToObject runs. Item_ID and Product_ID are copied back for the
 * caller to read after the form closes.
 */
namespace Products
{
    using System;
    using System.Windows.Forms;

    public class frmProductItemQuick : DevExpress.XtraEditors.XtraForm
    {
        private readonly long _id;
        private readonly Library.Infrastructure.Enums.ProductItemTypeEnum _productItemType;
        private System.ComponentModel.IContainer components;
        internal Label lblContactFirstName;
        internal Label Label40;
        internal Label label3;
        internal Label label5;
        internal Label label6;
        private Infragistics.Win.Misc.UltraButton cmdOK;
        private Infragistics.Win.Misc.UltraButton cmdCancel;
        public TextBox txtProductNumber;
        public TextBox txtProductDescription;
        public TextBox txtQuantity;
        public Infragistics.Win.UltraWinEditors.UltraCurrencyEditor txtProductCost;
        public Infragistics.Win.UltraWinEditors.UltraCurrencyEditor txtProductPrice;
        public CheckBox chkProductTaxable2;
        public CheckBox chkProductTaxable1;

        /// <summary>
        /// InitializeComponent must run before SetDefaults, because SetDefaults writes into the
        /// controls it creates. The id defaults to 0 and is passed unchanged to frmProductItem.
        /// </summary>
        public frmProductItemQuick(Library.Infrastructure.Enums.ProductItemTypeEnum itemType, long id = 0)
        {
            this.InitializeComponent();
            this._productItemType = itemType;
            this._id = id;
            this.SetDefaults();
        }

        /// <summary>
        /// The tax boxes are only ever set to true here, so a false setting leaves them at their
        /// unchecked starting state.
        /// </summary>
        private void SetDefaults()
        {
            this.txtProductCost.Text = "0";
            this.txtProductDescription.Text = "";
            this.txtProductNumber.Text = "";
            this.txtProductPrice.Text = "1";
            Settings.csSettings settings = new Settings.csSettings();
            settings.SelectSettings();
            if (settings.Product_Tax_1_Default)
            {
                this.chkProductTaxable1.Checked = true;
            }
            if (settings.Product_Tax_2_Default)
            {
                this.chkProductTaxable2.Checked = true;
            }
            this.txtQuantity.Text = "1";
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Only an exactly empty string fails this check; text made of spaces passes.
            if ((this.txtProductNumber.Text == "") || (this.txtProductDescription.Text == ""))
            {
                MessageBox.Show("Please enter the item number and description");
            }
            else
            {
                // Quantity is passed on as text, so only empty text is replaced; any other text
                // goes through as typed.
                if (this.txtQuantity.Text == "")
                {
                    this.txtQuantity.Text = "1";
                }
                frmProductItem item = new frmProductItem(this._productItemType, this._id);
                // The item number and the description are each passed twice: as number and SKU,
                // and as name and description.
                item.SetUpItem(this.txtQuantity.Text, this.txtProductPrice.Value, this.txtProductCost.Value, this.txtProductNumber.Text, this.txtProductNumber.Text, this.txtProductDescription.Text, this.txtProductDescription.Text, this.chkProductTaxable1.Checked, this.chkProductTaxable2.Checked, true);
                item.PricingLevel = "A";
                item.MoveItemToObject();
                // These IDs are set only on this path; after Cancel or a failed check they stay 0.
                this.Item_ID = item.Item_ID;
                this.Product_ID = item.Product_ID;
                base.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProductItemQuick));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.lblContactFirstName = new Label();
            this.txtProductNumber = new TextBox();
            this.Label40 = new Label();
            this.txtProductDescription = new TextBox();
            this.txtQuantity = new TextBox();
            this.label3 = new Label();
            this.txtProductCost = new Infragistics.Win.UltraWinEditors.UltraCurrencyEditor();
            this.txtProductPrice = new Infragistics.Win.UltraWinEditors.UltraCurrencyEditor();
            this.chkProductTaxable2 = new CheckBox();
            this.chkProductTaxable1 = new CheckBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.cmdOK = new Infragistics.Win.Misc.UltraButton();
            this.cmdCancel = new Infragistics.Win.Misc.UltraButton();
            this.txtProductCost.BeginInit();
            this.txtProductPrice.BeginInit();
            base.SuspendLayout();
            this.lblContactFirstName.BackColor = System.Drawing.Color.Transparent;
            this.lblContactFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblContactFirstName.ForeColor = System.Drawing.Color.Black;
            this.lblContactFirstName.Location = new System.Drawing.Point(12, 12);
            this.lblContactFirstName.Name = "lblContactFirstName";
            this.lblContactFirstName.Size = new System.Drawing.Size(0x98, 0x10);
            this.lblContactFirstName.TabIndex = 0x98;
            this.lblContactFirstName.Text = "Item Number";
            this.txtProductNumber.BackColor = System.Drawing.Color.White;
            this.txtProductNumber.BorderStyle = BorderStyle.FixedSingle;
            this.txtProductNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtProductNumber.Location = new System.Drawing.Point(12, 0x1c);
            this.txtProductNumber.Name = "txtProductNumber";
            this.txtProductNumber.Size = new System.Drawing.Size(0x176, 0x17);
            this.txtProductNumber.TabIndex = 0;
            this.Label40.BackColor = System.Drawing.Color.Transparent;
            this.Label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.Label40.ForeColor = System.Drawing.Color.Black;
            this.Label40.Location = new System.Drawing.Point(12, 0x38);
            this.Label40.Name = "Label40";
            this.Label40.Size = new System.Drawing.Size(0xc0, 0x10);
            this.Label40.TabIndex = 0x9b;
            this.Label40.Text = "Item Description";
            this.txtProductDescription.BackColor = System.Drawing.Color.White;
            this.txtProductDescription.BorderStyle = BorderStyle.FixedSingle;
            this.txtProductDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtProductDescription.Location = new System.Drawing.Point(12, 0x48);
            this.txtProductDescription.Multiline = true;
            this.txtProductDescription.Name = "txtProductDescription";
            this.txtProductDescription.Size = new System.Drawing.Size(0x176, 0x53);
            this.txtProductDescription.TabIndex = 1;
            this.txtQuantity.BackColor = System.Drawing.Color.White;
            this.txtQuantity.BorderStyle = BorderStyle.FixedSingle;
            this.txtQuantity.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtQuantity.Location = new System.Drawing.Point(0x1dd, 0x1c);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Size = new System.Drawing.Size(0x6f, 0x17);
            this.txtQuantity.TabIndex = 2;
            this.txtQuantity.TextAlign = HorizontalAlignment.Right;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(0x18e, 0x20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x45, 0x10);
            this.label3.TabIndex = 0xaf;
            this.label3.Text = "Quantity";
            this.txtProductCost.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtProductCost.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.txtProductCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtProductCost.Location = new System.Drawing.Point(0x1dd, 0x52);
            this.txtProductCost.Margin = new Padding(0);
            this.txtProductCost.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.txtProductCost.Name = "txtProductCost";
            this.txtProductCost.PromptChar = ' ';
            this.txtProductCost.Size = new System.Drawing.Size(0x6f, 0x16);
            this.txtProductCost.TabIndex = 4;
            this.txtProductPrice.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtProductPrice.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.txtProductPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtProductPrice.Location = new System.Drawing.Point(0x1dd, 0x38);
            this.txtProductPrice.Margin = new Padding(0);
            this.txtProductPrice.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.txtProductPrice.Name = "txtProductPrice";
            this.txtProductPrice.PromptChar = ' ';
            this.txtProductPrice.Size = new System.Drawing.Size(0x6f, 0x16);
            this.txtProductPrice.TabIndex = 3;
            this.chkProductTaxable2.AutoSize = true;
            this.chkProductTaxable2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.chkProductTaxable2.Location = new System.Drawing.Point(0x191, 0x8a);
            this.chkProductTaxable2.Name = "chkProductTaxable2";
            this.chkProductTaxable2.Size = new System.Drawing.Size(0x73, 0x11);
            this.chkProductTaxable2.TabIndex = 6;
            this.chkProductTaxable2.Text = "Taxable - Tax 2";
            this.chkProductTaxable2.UseVisualStyleBackColor = true;
            this.chkProductTaxable1.AutoSize = true;
            this.chkProductTaxable1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.chkProductTaxable1.Location = new System.Drawing.Point(0x191, 0x73);
            this.chkProductTaxable1.Name = "chkProductTaxable1";
            this.chkProductTaxable1.Size = new System.Drawing.Size(0x73, 0x11);
            this.chkProductTaxable1.TabIndex = 5;
            this.chkProductTaxable1.Text = "Taxable - Tax 1";
            this.chkProductTaxable1.UseVisualStyleBackColor = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(0x18d, 0x55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0x45, 0x10);
            this.label5.TabIndex = 0xae;
            this.label5.Text = "Item Cost";
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(0x18e, 0x3d);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0x45, 0x10);
            this.label6.TabIndex = 0xad;
            this.label6.Text = "Item Price";
            appearance.Image = resources.GetObject("appearance1.Image");
            this.cmdOK.Appearance = appearance;
            this.cmdOK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cmdOK.ImageSize = new System.Drawing.Size(0x20, 0x20);
            this.cmdOK.Location = new System.Drawing.Point(0x25a, 0x1c);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(0x6f, 0x29);
            this.cmdOK.TabIndex = 7;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            appearance2.Image = resources.GetObject("appearance2.Image");
            this.cmdCancel.Appearance = appearance2;
            this.cmdCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cmdCancel.ImageSize = new System.Drawing.Size(0x20, 0x20);
            this.cmdCancel.Location = new System.Drawing.Point(0x25a, 0x72);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(0x6f, 0x29);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            base.Appearance.BackColor = System.Drawing.Color.Silver;
            base.Appearance.Options.UseBackColor = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x2cf, 0xaf);
            base.ControlBox = false;
            base.Controls.Add(this.cmdCancel);
            base.Controls.Add(this.cmdOK);
            base.Controls.Add(this.txtQuantity);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.txtProductCost);
            base.Controls.Add(this.txtProductPrice);
            base.Controls.Add(this.chkProductTaxable2);
            base.Controls.Add(this.chkProductTaxable1);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.Label40);
            base.Controls.Add(this.txtProductDescription);
            base.Controls.Add(this.lblContactFirstName);
            base.Controls.Add(this.txtProductNumber);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "frmProductItemQuick";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.txtProductCost.EndInit();
            this.txtProductPrice.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Write-only: it fills the number and moves focus to the description so it can be typed
        /// next.
        /// </summary>
        public string Item_Number
        {
            set
            {
                this.txtProductNumber.Text = value;
                this.txtProductDescription.Select();
            }
        }

        public long Item_ID { get; set; }

        public long Product_ID { get; set; }
    }
}
