/*
 * A user control that lists payment types in a grid, with Add, Edit and Delete buttons on a
 * vertical toolbar. The constructor fills the grid from csPaymentTypes. Add and Edit open a
 * frmPaymentTypes dialog and pass this control to it through the PaymentTypes property. Delete
 * removes the selected record and then reloads the grid. The first grid column holds the record
 * identifier; it is hidden from view, but its text is read back to choose which record to edit or
 * delete.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Library.Tools;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Settings.Forms;

namespace Settings.Controls
{
	public class ucPaymentTypes : UserControl
	{
		private IContainer components;
		private Panel pnMenu;
		internal ToolStrip tsVendors;
		internal ToolStripButton tsbAddSupplier;
		internal ToolStripSeparator ToolStripSeparator5;
		internal ToolStripButton tsbEditSupplier;
		internal ToolStripSeparator ToolStripSeparator13;
		internal ToolStripButton tsbDeleteSupplier;
		private Panel pnGrid;
		private UltraGroupBox ultraGroupBox1;
		internal UltraGrid ugPaymentTypes;

		public ucPaymentTypes()
		{
			InitializeComponent();
			LoadPaymentTypes();
		}

		public void LoadPaymentTypes()
		{
			csPaymentTypes oPaymentTypes = new csPaymentTypes();
			oPaymentTypes.SelectPaymentTypesAll();
			// When DataOut is null the DataSource is left alone, so a failed reload keeps showing
			// the previous rows.
			if ((oPaymentTypes.DataOut != null)) {
				ugPaymentTypes.DataSource = oPaymentTypes.DataOut;
			}
			oPaymentTypes = null;
		}

		private void ugPaymentTypes_InitializeLayout_1(System.Object sender, InitializeLayoutEventArgs e)
		{
			// Single-row selection plus RowSelect clicks means Selected.Rows[0] is the one row
			// that Edit and Delete act on.
			e.Layout.Override.SelectTypeRow = SelectType.Single;
			e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
			e.Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
			// The identifier column is hidden here but stays bound, so the handlers can still read
			// its cell text.
			e.Layout.Bands[0].Columns[0].Hidden = true;
			e.Layout.Bands[0].ColHeadersVisible = false;
		}

		private void tsbAddSupplier_Click(System.Object sender, System.EventArgs e)
		{
			frmPaymentTypes frmNewPaymentType = new frmPaymentTypes();
			frmNewPaymentType.PaymentTypes = this;
			frmNewPaymentType.ShowDialog();
		}

		private void tsbEditSupplier_Click(System.Object sender, System.EventArgs e)
		{
			if ((ugPaymentTypes.Selected.Rows.Count != 0)) {
				frmPaymentTypes frmEditPaymentType = new frmPaymentTypes();
				// Convert.ToInt64 throws FormatException if the cell text is not a whole number.
				frmEditPaymentType.Payment_ID = Convert.ToInt64(ugPaymentTypes.Selected.Rows[0].Cells[0].Text.ToString());
				frmEditPaymentType.PaymentTypes = this;
				frmEditPaymentType.ShowDialog();
			} else {
				MessageBox.Show("Please select the payment type that you would like to edit.", "Edit Payment Types", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void tsbDeleteSupplier_Click(System.Object sender, System.EventArgs e)
		{
			if ((ugPaymentTypes.Selected.Rows.Count != 0)) {
				string strMessage = "Are you sure that you want to PERMANENTLY delete this payment type from the system?";
				DialogResult DR = MessageBox.Show(strMessage, "Delete Payment Term", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if ((DR == DialogResult.Yes)) {
					csPaymentTypes oPaymentTypes = new csPaymentTypes();
					oPaymentTypes.Payment_ID = Convert.ToInt64(ugPaymentTypes.Selected.Rows[0].Cells[0].Text.ToString());
					oPaymentTypes.DeletePaymentTypes();
					oPaymentTypes = null;
					// Reloading drops the deleted row, so it cannot be selected or acted on again.
					LoadPaymentTypes();
				}
			} else {
				MessageBox.Show("Please select the payment type that you would like to delete.", "Delete Payment Type", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ucPaymentTypes));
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
			this.pnMenu = new Panel();
			this.tsVendors = new ToolStrip();
			this.tsbAddSupplier = new ToolStripButton();
			this.ToolStripSeparator5 = new ToolStripSeparator();
			this.tsbEditSupplier = new ToolStripButton();
			this.ToolStripSeparator13 = new ToolStripSeparator();
			this.tsbDeleteSupplier = new ToolStripButton();
			this.pnGrid = new Panel();
			this.ultraGroupBox1 = new UltraGroupBox();
			this.ugPaymentTypes = new UltraGrid();
			this.pnMenu.SuspendLayout();
			this.tsVendors.SuspendLayout();
			this.pnGrid.SuspendLayout();
			((ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((ISupportInitialize)(this.ugPaymentTypes)).BeginInit();
			this.SuspendLayout();
			//
			// pnMenu
			//
			this.pnMenu.Controls.Add(this.tsVendors);
			this.pnMenu.Dock = DockStyle.Right;
			this.pnMenu.Location = new Point(280, 0);
			this.pnMenu.Name = "pnMenu";
			this.pnMenu.Size = new Size(86, 235);
			this.pnMenu.TabIndex = 1;
			//
			// tsVendors
			//
			this.tsVendors.BackColor = Color.Transparent;
			this.tsVendors.Dock = DockStyle.Fill;
			this.tsVendors.GripStyle = ToolStripGripStyle.Hidden;
			this.tsVendors.ImageScalingSize = new Size(48, 48);
			this.tsVendors.Items.AddRange(new ToolStripItem[] {
				this.tsbAddSupplier,
				this.ToolStripSeparator5,
				this.tsbEditSupplier,
				this.ToolStripSeparator13,
				this.tsbDeleteSupplier});
			this.tsVendors.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.tsVendors.Location = new Point(0, 0);
			this.tsVendors.Margin = new Padding(5, 0, 5, 0);
			this.tsVendors.Name = "tsVendors";
			this.tsVendors.RenderMode = ToolStripRenderMode.System;
			this.tsVendors.Size = new Size(86, 235);
			this.tsVendors.TabIndex = 5;
			this.tsVendors.Text = "ToolStrip1";
			//
			// tsbAddSupplier
			//
			this.tsbAddSupplier.Image = ((Image)(resources.GetObject("tsbAddSupplier.Image")));
			this.tsbAddSupplier.ImageTransparentColor = Color.Magenta;
			this.tsbAddSupplier.Name = "tsbAddSupplier";
			this.tsbAddSupplier.Size = new Size(84, 65);
			this.tsbAddSupplier.Text = "Add";
			this.tsbAddSupplier.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tsbAddSupplier.ToolTipText = "Add";
			this.tsbAddSupplier.Click += new EventHandler(this.tsbAddSupplier_Click);
			//
			// ToolStripSeparator5
			//
			this.ToolStripSeparator5.Name = "ToolStripSeparator5";
			this.ToolStripSeparator5.Size = new Size(84, 6);
			//
			// tsbEditSupplier
			//
			this.tsbEditSupplier.Image = ((Image)(resources.GetObject("tsbEditSupplier.Image")));
			this.tsbEditSupplier.ImageTransparentColor = Color.Magenta;
			this.tsbEditSupplier.Name = "tsbEditSupplier";
			this.tsbEditSupplier.Size = new Size(84, 65);
			this.tsbEditSupplier.Text = "Edit";
			this.tsbEditSupplier.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tsbEditSupplier.ToolTipText = "Edit";
			this.tsbEditSupplier.Click += new EventHandler(this.tsbEditSupplier_Click);
			//
			// ToolStripSeparator13
			//
			this.ToolStripSeparator13.Name = "ToolStripSeparator13";
			this.ToolStripSeparator13.Size = new Size(84, 6);
			//
			// tsbDeleteSupplier
			//
			this.tsbDeleteSupplier.Image = ((Image)(resources.GetObject("tsbDeleteSupplier.Image")));
			this.tsbDeleteSupplier.ImageTransparentColor = Color.Magenta;
			this.tsbDeleteSupplier.Name = "tsbDeleteSupplier";
			this.tsbDeleteSupplier.Size = new Size(84, 65);
			this.tsbDeleteSupplier.Text = "Delete";
			this.tsbDeleteSupplier.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tsbDeleteSupplier.ToolTipText = "Delete";
			this.tsbDeleteSupplier.Click += new EventHandler(this.tsbDeleteSupplier_Click);
			//
			// pnGrid
			//
			this.pnGrid.Controls.Add(this.ultraGroupBox1);
			this.pnGrid.Dock = DockStyle.Fill;
			this.pnGrid.Location = new Point(0, 0);
			this.pnGrid.Name = "pnGrid";
			this.pnGrid.Padding = new Padding(5);
			this.pnGrid.Size = new Size(280, 235);
			this.pnGrid.TabIndex = 2;
			//
			// ultraGroupBox1
			//
			appearance1.FontData.BoldAsString = "True";
			this.ultraGroupBox1.Appearance = appearance1;
			this.ultraGroupBox1.Controls.Add(this.ugPaymentTypes);
			this.ultraGroupBox1.Dock = DockStyle.Fill;
			this.ultraGroupBox1.Location = new Point(5, 5);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new Size(270, 225);
			this.ultraGroupBox1.TabIndex = 0;
			this.ultraGroupBox1.Text = "Payment Types";
			//
			// ugPaymentTypes
			//
			this.ugPaymentTypes.Cursor = Cursors.Hand;
			appearance2.BackColor = Color.White;
			this.ugPaymentTypes.DisplayLayout.Appearance = appearance2;
			this.ugPaymentTypes.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
			this.ugPaymentTypes.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
			this.ugPaymentTypes.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
			appearance3.BackColor = SystemColors.ActiveBorder;
			appearance3.BackColor2 = SystemColors.ControlDark;
			appearance3.BackGradientStyle = GradientStyle.Vertical;
			appearance3.BorderColor = SystemColors.Window;
			this.ugPaymentTypes.DisplayLayout.GroupByBox.Appearance = appearance3;
			appearance4.ForeColor = SystemColors.GrayText;
			this.ugPaymentTypes.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
			this.ugPaymentTypes.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
			appearance5.BackColor = SystemColors.ControlLightLight;
			appearance5.BackColor2 = SystemColors.Control;
			appearance5.BackGradientStyle = GradientStyle.Horizontal;
			appearance5.ForeColor = SystemColors.GrayText;
			this.ugPaymentTypes.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
			this.ugPaymentTypes.DisplayLayout.MaxColScrollRegions = 1;
			this.ugPaymentTypes.DisplayLayout.MaxRowScrollRegions = 1;
			appearance6.BackColor = SystemColors.Window;
			appearance6.ForeColor = SystemColors.ControlText;
			this.ugPaymentTypes.DisplayLayout.Override.ActiveCellAppearance = appearance6;
			appearance7.BackColor = SystemColors.Highlight;
			appearance7.ForeColor = SystemColors.HighlightText;
			this.ugPaymentTypes.DisplayLayout.Override.ActiveRowAppearance = appearance7;
			this.ugPaymentTypes.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
			this.ugPaymentTypes.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
			this.ugPaymentTypes.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
			this.ugPaymentTypes.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
			this.ugPaymentTypes.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
			appearance8.BackColor = Color.Transparent;
			this.ugPaymentTypes.DisplayLayout.Override.CardAreaAppearance = appearance8;
			appearance9.BorderColor = Color.Silver;
			appearance9.TextTrimming = TextTrimming.EllipsisCharacter;
			this.ugPaymentTypes.DisplayLayout.Override.CellAppearance = appearance9;
			this.ugPaymentTypes.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
			this.ugPaymentTypes.DisplayLayout.Override.CellPadding = 0;
			this.ugPaymentTypes.DisplayLayout.Override.ColumnAutoSizeMode = ColumnAutoSizeMode.AllRowsInBand;
			appearance10.BackColor = SystemColors.Control;
			appearance10.BackColor2 = SystemColors.ControlDark;
			appearance10.BackGradientAlignment = GradientAlignment.Element;
			appearance10.BackGradientStyle = GradientStyle.Horizontal;
			appearance10.BorderColor = SystemColors.Window;
			this.ugPaymentTypes.DisplayLayout.Override.GroupByRowAppearance = appearance10;
			appearance11.BackColor = Color.FromArgb(168, 167, 191);
			appearance11.BackColor2 = Color.FromArgb(112, 111, 145);
			appearance11.BackGradientStyle = GradientStyle.Vertical;
			appearance11.FontData.BoldAsString = "True";
			appearance11.FontData.Name = "Arial";
			appearance11.FontData.SizeInPoints = 10F;
			appearance11.ForeColor = Color.White;
			appearance11.ThemedElementAlpha = Alpha.Transparent;
			this.ugPaymentTypes.DisplayLayout.Override.HeaderAppearance = appearance11;
			this.ugPaymentTypes.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
			this.ugPaymentTypes.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
			appearance12.BackColor = SystemColors.Window;
			appearance12.BorderColor = Color.Silver;
			this.ugPaymentTypes.DisplayLayout.Override.RowAppearance = appearance12;
			appearance13.BackColor = Color.FromArgb(168, 167, 191);
			appearance13.BackColor2 = Color.FromArgb(112, 111, 145);
			appearance13.BackGradientStyle = GradientStyle.Vertical;
			this.ugPaymentTypes.DisplayLayout.Override.RowSelectorAppearance = appearance13;
			this.ugPaymentTypes.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			appearance14.BackColor = Color.FromArgb(251, 230, 148);
			appearance14.BackColor2 = Color.FromArgb(238, 149, 21);
			appearance14.BackGradientStyle = GradientStyle.Vertical;
			this.ugPaymentTypes.DisplayLayout.Override.SelectedRowAppearance = appearance14;
			this.ugPaymentTypes.DisplayLayout.Override.SelectTypeCell = SelectType.None;
			this.ugPaymentTypes.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			appearance15.BackColor = SystemColors.ControlLight;
			this.ugPaymentTypes.DisplayLayout.Override.TemplateAddRowAppearance = appearance15;
			this.ugPaymentTypes.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
			this.ugPaymentTypes.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
			this.ugPaymentTypes.DisplayLayout.TabNavigation = TabNavigation.NextControl;
			this.ugPaymentTypes.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
			this.ugPaymentTypes.Dock = DockStyle.Fill;
			this.ugPaymentTypes.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ugPaymentTypes.Location = new Point(3, 16);
			this.ugPaymentTypes.Name = "ugPaymentTypes";
			this.ugPaymentTypes.Size = new Size(264, 206);
			this.ugPaymentTypes.TabIndex = 5;
			this.ugPaymentTypes.InitializeLayout += new InitializeLayoutEventHandler(this.ugPaymentTypes_InitializeLayout_1);
			//
			// ucPaymentTypes
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pnGrid);
			this.Controls.Add(this.pnMenu);
			this.Name = "ucPaymentTypes";
			this.Size = new Size(366, 235);
			this.pnMenu.ResumeLayout(false);
			this.pnMenu.PerformLayout();
			this.tsVendors.ResumeLayout(false);
			this.tsVendors.PerformLayout();
			this.pnGrid.ResumeLayout(false);
			((ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((ISupportInitialize)(this.ugPaymentTypes)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
