/*
 * Drop-down grid combo whose constructor applies one fixed look and behaviour to its display
 * layout inside a single BeginInit/EndInit batch. Every appearance target gets its own new
 * Appearance object, so later changes to one target, such as the cell look, leave the others
 * alone. The combo ends up pick-only: DropDownStyle is DropDownList, so users choose a row rather
 * than type free text.
 */
namespace Library.Components
{
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;

    /// <summary>
    /// A lightweight UltraCombo.
    /// </summary>
    public sealed class StyledUltraComboItems : UltraCombo
    {
        /// <summary>Initializes a new instance of the <see cref="StyledUltraComboItems"/> class.</summary>
        public StyledUltraComboItems()
            : base()
        {
            // BeginInit starts batched initialization, so the many property sets below take effect
            // together at EndInit instead of one by one.
            this.BeginInit();
            {
                // The braces only group the settings visually; each appearance variable is used
                // right after it is made.
                Appearance appearance1 = new Appearance();
                appearance1.BackColor = System.Drawing.SystemColors.Window;
                appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
                this.DisplayLayout.Appearance = appearance1;
                this.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
                this.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
                Appearance appearance2 = new Appearance();
                appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
                appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
                appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                appearance2.BorderColor = System.Drawing.SystemColors.Window;
                // The group-by box styles matter only in the OutlookGroupBy view, which is set at
                // the end.
                this.DisplayLayout.GroupByBox.Appearance = appearance2;
                Appearance appearance3 = new Appearance();
                appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
                this.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
                this.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
                Appearance appearance4 = new Appearance();
                appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
                appearance4.BackColor2 = System.Drawing.SystemColors.Control;
                appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
                appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
                this.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
                // Limiting both to one stops the user from splitting the drop-down list into extra
                // column or row scroll panes.
                this.DisplayLayout.MaxColScrollRegions = 1;
                this.DisplayLayout.MaxRowScrollRegions = 1;
                Appearance appearance5 = new Appearance();
                appearance5.BackColor = System.Drawing.SystemColors.Window;
                appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
                this.DisplayLayout.Override.ActiveCellAppearance = appearance5;
                Appearance appearance6 = new Appearance();
                appearance6.BackColor = System.Drawing.SystemColors.Highlight;
                appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
                this.DisplayLayout.Override.ActiveRowAppearance = appearance6;
                // Dotted cell and row borders, together with the silver cell border colour below,
                // give light grid lines.
                this.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
                this.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
                Appearance appearance7 = new Appearance();
                appearance7.BackColor = System.Drawing.SystemColors.Window;
                this.DisplayLayout.Override.CardAreaAppearance = appearance7;
                Appearance appearance8 = new Appearance();
                appearance8.BorderColor = System.Drawing.Color.Silver;
                // Text too long for a cell is cut and ends with an ellipsis.
                appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
                this.DisplayLayout.Override.CellAppearance = appearance8;
                // Clicking a cell enters edit mode and selects its whole text.
                this.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
                this.DisplayLayout.Override.CellPadding = 0;
                Appearance appearance9 = new Appearance();
                appearance9.BackColor = System.Drawing.SystemColors.Control;
                appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
                appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
                appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
                appearance9.BorderColor = System.Drawing.SystemColors.Window;
                this.DisplayLayout.Override.GroupByRowAppearance = appearance9;
                Appearance appearance10 = new Appearance();
                appearance10.TextHAlignAsString = "Left";
                this.DisplayLayout.Override.HeaderAppearance = appearance10;
                // Clicking headers sorts the list, and more than one column can take part in the
                // sort.
                this.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
                this.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
                Appearance appearance11 = new Appearance();
                appearance11.BackColor = System.Drawing.SystemColors.Window;
                appearance11.BorderColor = System.Drawing.Color.Silver;
                this.DisplayLayout.Override.RowAppearance = appearance11;
                // Hiding row selectors removes the extra column at the left of each row.
                this.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
                Appearance appearance12 = new Appearance();
                appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
                this.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
                // ScrollToFill stops scrolling once the last row reaches the bottom, so no blank
                // space shows under it; Immediate scrolling moves rows while the thumb is dragged.
                this.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
                this.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
                this.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
                // DropDownList makes the text portion non-editable; the value can only come from a
                // row in the list.
                this.DropDownStyle = UltraComboStyle.DropDownList;
            }
            // EndInit closes the batch started by BeginInit; every BeginInit needs this matching
            // call.
            this.EndInit();
        }
    }
}
