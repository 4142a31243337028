/*
 * Grid subclass whose constructor sets a fixed look and editing rules inside one BeginInit/EndInit
 * batch. It shows a single band, lets users select one whole row at a time, sorts on header clicks
 * and shows a hand cursor over the control. Headers and row selectors share the same vertical
 * two-colour gradient, and selected rows get their own gradient.
 */
namespace Library.Components
{
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;

    /// <summary>
    /// A lightweight UltraGrid.
    /// </summary>
    public sealed class StyledUltraGrid : UltraGrid
    {
        /// <summary>Initializes a new instance of the <see cref="StyledUltraGrid"/> class.</summary>
        public StyledUltraGrid()
            : base()
        {
            this.BeginInit();
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            Appearance appearance1 = new Appearance();
            appearance1.BackColor = System.Drawing.Color.White;
            this.DisplayLayout.Appearance = appearance1;
            // New rows may be added, while deleting rows and updating existing values are switched
            // off.
            this.DisplayLayout.Override.AllowAddNew = AllowAddNew.Yes;
            this.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            this.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            Appearance appearance2 = new Appearance();
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.DisplayLayout.Override.CardAreaAppearance = appearance2;
            this.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            // Auto-sizing a column measures every row in the band, not only the visible ones, so
            // widths fit all data at the cost of more work on large sets.
            this.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            Appearance appearance3 = new Appearance();
            appearance3.BackColor = System.Drawing.Color.FromArgb(168, 167, 191);
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(112, 111, 145);
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            // The header carries its own bold 10-point font, so it does not follow the control
            // font set at the end.
            appearance3.FontData.BoldAsString = "True";
            appearance3.FontData.Name = "Arial";
            appearance3.FontData.SizeInPoints = 10F;
            appearance3.ForeColor = System.Drawing.Color.White;
            appearance3.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.DisplayLayout.Override.HeaderAppearance = appearance3;
            this.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            Appearance appearance4 = new Appearance();
            appearance4.BackColor = System.Drawing.Color.FromArgb(168, 167, 191);
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(112, 111, 145);
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.DisplayLayout.Override.RowSelectorAppearance = appearance4;
            Appearance appearance5 = new Appearance();
            appearance5.BackColor = System.Drawing.Color.FromArgb(251, 230, 148);
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(238, 149, 21);
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.DisplayLayout.Override.SelectedRowAppearance = appearance5;
            // Cells and columns cannot be selected; only a single row at a time can, which keeps
            // SelectedRows to at most one entry.
            this.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            // Tab moves focus to the next control on the form instead of stepping through cells.
            this.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            // SingleBand shows only the top band, so child rows of related tables are not
            // displayed.
            this.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EndInit();
        }
    }
}
