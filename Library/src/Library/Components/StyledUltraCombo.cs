/*
 * Wraps a grid-style drop-down combo with one fixed look and behaviour, all set in the
 * constructor. The user picks exactly one whole row from a list. They cannot type free text, add
 * rows, edit rows or delete rows. Headers, row selectors and the selected row each get their own
 * gradient appearance.
 */
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Library.Components
{
    public sealed class StyledUltraCombo : UltraCombo
    {
        public StyledUltraCombo()
        {
            // BeginInit and EndInit bracket every property change so the control applies them as
            // one batch instead of relaying out after each assignment.
            BeginInit();
            BorderStyle = UIElementBorderStyle.Solid;
            Cursor = System.Windows.Forms.Cursors.Hand;
            Appearance appearance2 = new Appearance();
            appearance2.BackColor = Color.White;
            DisplayLayout.Appearance = appearance2;
            DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            // These three settings make the dropped-down grid read-only, so it only serves as a
            // picker.
            DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            Appearance appearance3 = new Appearance();
            appearance3.BackColor = Color.Transparent;
            DisplayLayout.Override.CardAreaAppearance = appearance3;
            // Clicking any cell selects its row. Together with the selection settings further down
            // (cells and columns none, rows single), at most one row is ever highlighted.
            DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            DisplayLayout.Override.ColumnAutoSizeMode = ColumnAutoSizeMode.AllRowsInBand;
            Appearance appearance4 = new Appearance();
            // The header draws a vertical gradient between these two colours. The row selector
            // further down uses the same pair, so the two blend together.
            appearance4.BackColor = Color.FromArgb(168, 167, 191);
            appearance4.BackColor2 = Color.FromArgb(112, 111, 145);
            appearance4.BackGradientStyle = GradientStyle.Vertical;
            appearance4.FontData.BoldAsString = "True";
            appearance4.FontData.Name = "Arial";
            appearance4.FontData.SizeInPoints = 10F;
            appearance4.ForeColor = Color.White;
            appearance4.ThemedElementAlpha = Alpha.Opaque;
            DisplayLayout.Override.HeaderAppearance = appearance4;
            // Clicking a header sorts by that column, and multi-column sorting is allowed.
            DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            Appearance appearance5 = new Appearance();
            appearance5.BackColor = Color.FromArgb(168, 167, 191);
            appearance5.BackColor2 = Color.FromArgb(112, 111, 145);
            appearance5.BackGradientStyle = GradientStyle.Vertical;
            DisplayLayout.Override.RowSelectorAppearance = appearance5;
            Appearance appearance6 = new Appearance();
            appearance6.BackColor = Color.FromArgb(251, 230, 148);
            appearance6.BackColor2 = Color.FromArgb(238, 149, 21);
            appearance6.BackGradientStyle = GradientStyle.Vertical;
            DisplayLayout.Override.SelectedRowAppearance = appearance6;
            DisplayLayout.Override.SelectTypeCell = SelectType.None;
            DisplayLayout.Override.SelectTypeCol = SelectType.None;
            DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
            DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            DisplayLayout.TabNavigation = TabNavigation.NextControl;
            DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            DisplayStyle = EmbeddableElementDisplayStyle.OfficeXP;
            // DropDownList means the text can only come from a list row, never from typing.
            DropDownStyle = UltraComboStyle.DropDownList;
            // The edit portion uses this font, while headers use the bold Arial set above.
            Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            EndInit();
        }
    }
}
