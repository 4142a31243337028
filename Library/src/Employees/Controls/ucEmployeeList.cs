/*
 * Shows every employee returned by csEmployees in an Infragistics grid, with a vertical toolbar
 * beside it for adding, editing, deleting and refreshing. Loading runs at construction and on
 * demand: a fresh csEmployees runs its select-all, and its DataOut becomes the grid's data source.
 * Edit and delete take the employee id from the first cell of the one selected row. Add and edit
 * open frmEmployeeDetails modally and hand it this control through EmpList. Delete asks for
 * confirmation, calls DeleteEmployee on that id and then reloads.
 */
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace Employees.Controls
{
    /// <summary>
    /// Lists all employees in a grid, with a side toolbar for add, edit, delete and refresh.
    /// </summary>
    public class ucEmployeeList : System.Windows.Forms.UserControl
    {
        #region Constructor
        public ucEmployeeList()
            : base()
        {
            InitializeComponent();

            // InitializeComponent must run first so the grid exists before it gets a data source.
            LoadEmployees();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Public, so code outside the control can ask for a fresh query; each call builds a new
        /// csEmployees rather than reusing one.
        /// </summary>
        public void LoadEmployees()
        {
            csEmployees oEmployee = new csEmployees();
            oEmployee.SelectEmployeesAll();
            // When DataOut is null the grid keeps its previous data source, so a failed load
            // leaves the old rows on screen.
            if (oEmployee.DataOut != null)
            {
                // Setting a new data source makes the grid raise InitializeLayout, so the layout
                // rules in ugEmployeeResults_InitializeLayout are applied again on every reload.
                ugEmployeeResults.DataSource = oEmployee.DataOut;
            }
            oEmployee = null;
        }
        #endregion

        #region Events
        /// <summary>
        /// The row-select click action and auto-fit repeat values also set in InitializeComponent,
        /// so a change made in only one of the two places may have no effect.
        /// </summary>
        private void ugEmployeeResults_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // Single row selection means Selected.Rows[0] is the only selected row.
            e.Layout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;

            // ResizeAllColumns stretches or shrinks the visible columns to the grid's width, so
            // the hidden id column takes no space.
            e.Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            // Column 0 holds the employee id; it stays hidden but the edit and delete handlers
            // still read it through Cells[0].
            e.Layout.Bands[0].Columns[0].Hidden = true;
        }

        private void cmdReloadEmployees_Click(object sender, EventArgs e)
        {
            LoadEmployees();
        }

        private void tsbAddEmployee_Click(object sender, System.EventArgs e)
        {
            frmEmployeeDetails frm = new frmEmployeeDetails();
            // No reload follows ShowDialog here, so showing a new employee rests on the dialog
            // using EmpList or on Refresh.
            frm.EmpList = this;
            // ShowDialog blocks until the dialog closes. A form shown modally is not disposed when
            // it closes, which is why Dispose is called here.
            frm.ShowDialog();
            frm.Dispose();
        }

        private void tsbEditEmployee_Click(object sender, EventArgs e)
        {
            // Without this check, Rows[0] would throw when nothing is selected, so the user sees a
            // message instead.
            if (ugEmployeeResults.Selected.Rows.Count != 0)
            {
                frmEmployeeDetails frm = new frmEmployeeDetails();
                // Cells[0] must be the id column; a cell Text that is empty or not a whole number
                // throws here before the dialog opens.
                frm.EmployeeId = Convert.ToInt64(ugEmployeeResults.Selected.Rows[0].Cells[0].Text.ToString());
                // Gives the dialog a reference back to this list.
                frm.EmpList = this;
                frm.ShowDialog();
                frm.Dispose();
            }
            else
            {
                MessageBox.Show("Please select the employee that you would like to edit.", "Edit Employee", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void tsbDeleteEmployee_Click(object sender, EventArgs e)
        {
            // The same selection guard as edit, so Rows[0] below always exists.
            if (ugEmployeeResults.Selected.Rows.Count != 0)
            {
                string sMsg = "Are you sure that you want to PERMANENTLY delete this employee from the system?";
                System.Windows.Forms.DialogResult response = MessageBox.Show(sMsg, "Delete Employee", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation);

                // Any answer other than Yes leaves the employee untouched.
                if (response == DialogResult.Yes)
                {
                    csEmployees oEmployee = new csEmployees();
                    // The id comes from the hidden column 0 of the one selected row.
                    oEmployee.EmployeeId = Convert.ToInt64(ugEmployeeResults.Selected.Rows[0].Cells[0].Text.ToString());
                    // DeleteEmployee works on the EmployeeId assigned on the line above, so the
                    // order of these two steps matters.
                    oEmployee.DeleteEmployee();
                    oEmployee = null;
                    // Reloading drops the deleted employee from the grid.
                    LoadEmployees();
                }

            }
            else
            {
                MessageBox.Show("Please select the employee that you would like to delete.", "Delete Employee", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        /// <summary>
        /// components holds only the non-control parts made by the designer. Child controls are
        /// released by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Docked right at 123 pixels wide inside the 710-pixel control, which leaves 710 − 123 =
        /// 587 pixels for pnVendorMain. That matches the designer location of 587 and the grid
        /// width.
        /// </summary>
        private System.Windows.Forms.Panel pnVendorMenu;
        internal System.Windows.Forms.ToolStrip tsVendors;
        internal System.Windows.Forms.ToolStripButton tsbAddEmployee;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator5;
        internal System.Windows.Forms.ToolStripButton tsbEditEmployee;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator13;
        internal System.Windows.Forms.ToolStripButton tsbDeleteEmployee;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator37;
        internal System.Windows.Forms.ToolStripButton cmdReloadEmployees;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator23;
        private System.Windows.Forms.Panel pnVendorMain;
        /// <summary>
        /// The grid fills pnVendorMain and cannot add or delete rows itself. Adding and deleting go
        /// only through the toolbar handlers.
        /// </summary>
        internal Infragistics.Win.UltraWinGrid.UltraGrid ugEmployeeResults;

        //Required by the Windows Form Designer 
        private void InitializeComponent()
        
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucEmployeeList));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            this.pnVendorMenu = new System.Windows.Forms.Panel();
            this.tsVendors = new System.Windows.Forms.ToolStrip();
            this.tsbAddEmployee = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEditEmployee = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDeleteEmployee = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdReloadEmployees = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.pnVendorMain = new System.Windows.Forms.Panel();
            this.ugEmployeeResults = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pnVendorMenu.SuspendLayout();
            this.tsVendors.SuspendLayout();
            this.pnVendorMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugEmployeeResults)).BeginInit();
            this.SuspendLayout();
            // 
            // pnVendorMenu
            // 
            this.pnVendorMenu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnVendorMenu.Controls.Add(this.tsVendors);
            this.pnVendorMenu.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnVendorMenu.Location = new System.Drawing.Point(587, 0);
            this.pnVendorMenu.Name = "pnVendorMenu";
            this.pnVendorMenu.Size = new System.Drawing.Size(123, 551);
            this.pnVendorMenu.TabIndex = 1;
            // 
            // tsVendors
            // 
            this.tsVendors.BackColor = System.Drawing.Color.Transparent;
            this.tsVendors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsVendors.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsVendors.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.tsVendors.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddEmployee,
            this.ToolStripSeparator5,
            this.tsbEditEmployee,
            this.ToolStripSeparator13,
            this.tsbDeleteEmployee,
            this.ToolStripSeparator37,
            this.cmdReloadEmployees,
            this.ToolStripSeparator23});
            this.tsVendors.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsVendors.Location = new System.Drawing.Point(0, 0);
            this.tsVendors.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tsVendors.Name = "tsVendors";
            this.tsVendors.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsVendors.Size = new System.Drawing.Size(121, 549);
            this.tsVendors.TabIndex = 4;
            this.tsVendors.Text = "ToolStrip1";
            // 
            // tsbAddEmployee
            // 
            this.tsbAddEmployee.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddEmployee.Image")));
            this.tsbAddEmployee.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddEmployee.Name = "tsbAddEmployee";
            this.tsbAddEmployee.Size = new System.Drawing.Size(119, 65);
            this.tsbAddEmployee.Text = "Add Employee";
            this.tsbAddEmployee.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAddEmployee.ToolTipText = "Add Employee";
            this.tsbAddEmployee.Click += new System.EventHandler(this.tsbAddEmployee_Click);
            // 
            // ToolStripSeparator5
            // 
            this.ToolStripSeparator5.Name = "ToolStripSeparator5";
            this.ToolStripSeparator5.Size = new System.Drawing.Size(119, 6);
            // 
            // tsbEditEmployee
            // 
            this.tsbEditEmployee.Image = ((System.Drawing.Image)(resources.GetObject("tsbEditEmployee.Image")));
            this.tsbEditEmployee.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditEmployee.Name = "tsbEditEmployee";
            this.tsbEditEmployee.Size = new System.Drawing.Size(119, 65);
            this.tsbEditEmployee.Text = "Edit Employee";
            this.tsbEditEmployee.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbEditEmployee.ToolTipText = "Edit Employee";
            this.tsbEditEmployee.Click += new System.EventHandler(this.tsbEditEmployee_Click);
            // 
            // ToolStripSeparator13
            // 
            this.ToolStripSeparator13.Name = "ToolStripSeparator13";
            this.ToolStripSeparator13.Size = new System.Drawing.Size(119, 6);
            // 
            // tsbDeleteEmployee
            // 
            this.tsbDeleteEmployee.Image = ((System.Drawing.Image)(resources.GetObject("tsbDeleteEmployee.Image")));
            this.tsbDeleteEmployee.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteEmployee.Name = "tsbDeleteEmployee";
            this.tsbDeleteEmployee.Size = new System.Drawing.Size(119, 65);
            this.tsbDeleteEmployee.Text = "Delete Employee";
            this.tsbDeleteEmployee.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbDeleteEmployee.ToolTipText = "Delete Employee";
            this.tsbDeleteEmployee.Click += new System.EventHandler(this.tsbDeleteEmployee_Click);
            // 
            // ToolStripSeparator37
            // 
            this.ToolStripSeparator37.Name = "ToolStripSeparator37";
            this.ToolStripSeparator37.Size = new System.Drawing.Size(119, 6);
            // 
            // cmdReloadEmployees
            // 
            this.cmdReloadEmployees.Image = ((System.Drawing.Image)(resources.GetObject("cmdReloadEmployees.Image")));
            this.cmdReloadEmployees.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdReloadEmployees.Name = "cmdReloadEmployees";
            this.cmdReloadEmployees.Size = new System.Drawing.Size(119, 65);
            this.cmdReloadEmployees.Text = "Refresh Employee List";
            this.cmdReloadEmployees.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdReloadEmployees.ToolTipText = "Refresh Employee List";
            this.cmdReloadEmployees.Click += new System.EventHandler(this.cmdReloadEmployees_Click);
            // 
            // ToolStripSeparator23
            // 
            this.ToolStripSeparator23.Name = "ToolStripSeparator23";
            this.ToolStripSeparator23.Size = new System.Drawing.Size(119, 6);
            // 
            // pnVendorMain
            // 
            this.pnVendorMain.Controls.Add(this.ugEmployeeResults);
            this.pnVendorMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnVendorMain.Location = new System.Drawing.Point(0, 0);
            this.pnVendorMain.Name = "pnVendorMain";
            this.pnVendorMain.Size = new System.Drawing.Size(587, 551);
            this.pnVendorMain.TabIndex = 3;
            // 
            // ugEmployeeResults
            // 
            this.ugEmployeeResults.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance1.BackColor = System.Drawing.Color.White;
            this.ugEmployeeResults.DisplayLayout.Appearance = appearance1;
            this.ugEmployeeResults.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugEmployeeResults.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugEmployeeResults.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ugEmployeeResults.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugEmployeeResults.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ugEmployeeResults.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugEmployeeResults.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ugEmployeeResults.DisplayLayout.MaxColScrollRegions = 1;
            this.ugEmployeeResults.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugEmployeeResults.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance14.BackColor = System.Drawing.SystemColors.Highlight;
            appearance14.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugEmployeeResults.DisplayLayout.Override.ActiveRowAppearance = appearance14;
            this.ugEmployeeResults.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugEmployeeResults.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugEmployeeResults.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ugEmployeeResults.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugEmployeeResults.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance15.BackColor = System.Drawing.Color.Transparent;
            this.ugEmployeeResults.DisplayLayout.Override.CardAreaAppearance = appearance15;
            appearance16.BorderColor = System.Drawing.Color.Silver;
            appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugEmployeeResults.DisplayLayout.Override.CellAppearance = appearance16;
            this.ugEmployeeResults.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugEmployeeResults.DisplayLayout.Override.CellPadding = 0;
            this.ugEmployeeResults.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance17.BackColor = System.Drawing.SystemColors.Control;
            appearance17.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance17.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance17.BorderColor = System.Drawing.SystemColors.Window;
            this.ugEmployeeResults.DisplayLayout.Override.GroupByRowAppearance = appearance17;
            appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(167)))), ((int)(((byte)(191)))));
            appearance18.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(111)))), ((int)(((byte)(145)))));
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance18.FontData.BoldAsString = "True";
            appearance18.FontData.Name = "Arial";
            appearance18.FontData.SizeInPoints = 10F;
            appearance18.ForeColor = System.Drawing.Color.White;
            appearance18.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ugEmployeeResults.DisplayLayout.Override.HeaderAppearance = appearance18;
            this.ugEmployeeResults.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugEmployeeResults.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.BorderColor = System.Drawing.Color.Silver;
            this.ugEmployeeResults.DisplayLayout.Override.RowAppearance = appearance19;
            appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(167)))), ((int)(((byte)(191)))));
            appearance20.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(111)))), ((int)(((byte)(145)))));
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.ugEmployeeResults.DisplayLayout.Override.RowSelectorAppearance = appearance20;
            this.ugEmployeeResults.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance21.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.ugEmployeeResults.DisplayLayout.Override.SelectedRowAppearance = appearance21;
            this.ugEmployeeResults.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugEmployeeResults.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugEmployeeResults.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.ugEmployeeResults.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugEmployeeResults.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugEmployeeResults.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ugEmployeeResults.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ugEmployeeResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugEmployeeResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugEmployeeResults.Location = new System.Drawing.Point(0, 0);
            this.ugEmployeeResults.Name = "ugEmployeeResults";
            this.ugEmployeeResults.Size = new System.Drawing.Size(587, 551);
            this.ugEmployeeResults.TabIndex = 4;
            this.ugEmployeeResults.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugEmployeeResults_InitializeLayout);
            // 
            // ucEmployeeList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnVendorMain);
            this.Controls.Add(this.pnVendorMenu);
            this.Name = "ucEmployeeList";
            this.Size = new System.Drawing.Size(710, 551);
            this.pnVendorMenu.ResumeLayout(false);
            this.pnVendorMenu.PerformLayout();
            this.tsVendors.ResumeLayout(false);
            this.tsVendors.PerformLayout();
            this.pnVendorMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugEmployeeResults)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
