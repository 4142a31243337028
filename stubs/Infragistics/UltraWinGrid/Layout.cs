// Stand-in for the layout part of Infragistics.Win.UltraWinGrid (not served by any package
// registry): DisplayLayout / InitializeLayoutEventArgs.Layout with its Override, band and columns,
// the row and cell event types, and the grid enums. UltraGridBase.ApplyLayout turns the band, the
// columns and the behaviour settings into what the DataGridView shows; appearances only hold values.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridLayout
    {
        private readonly UltraGridOverride objOverride = new UltraGridOverride();
        private readonly GroupByBox objGroupByBox = new GroupByBox();
        private readonly EmptyRowSettings objEmptyRowSettings = new EmptyRowSettings();
        /// <summary>
        /// There is always exactly one band, made with the layout. In Infragistics the bands follow
        /// the bound data's hierarchy, with one band for each level of child rows.
        /// </summary>
        private readonly ReadOnlyCollection<UltraGridBand> colBands = new ReadOnlyCollection<UltraGridBand>(new[] { new UltraGridBand() });

        public Appearance Appearance { get; set; }
        public AutoFitStyle AutoFitStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public TabNavigation TabNavigation { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }

        public UltraGridOverride Override { get { return objOverride; } }
        public GroupByBox GroupByBox { get { return objGroupByBox; } }
        public EmptyRowSettings EmptyRowSettings { get { return objEmptyRowSettings; } }

        /// <summary>One band: the grids show a single flat table.</summary>
        public ReadOnlyCollection<UltraGridBand> Bands { get { return colBands; } }
    }

    public class UltraGridOverride
    {
        public AllowAddNew AllowAddNew { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public int CellPadding { get; set; }
        public Appearance ActiveCellAppearance { get; set; }
        public Appearance ActiveRowAppearance { get; set; }
        public Appearance CardAreaAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public Appearance GroupByRowAppearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance RowAppearance { get; set; }
        public Appearance RowSelectorAppearance { get; set; }
        public Appearance SelectedRowAppearance { get; set; }
        public Appearance TemplateAddRowAppearance { get; set; }
    }

    public class GroupByBox
    {
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public Appearance PromptAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
    }

    public class EmptyRowSettings
    {
        public bool ShowEmptyRows { get; set; }
    }

    public class UltraGridBand
    {
        internal readonly List<UltraGridColumn> lstColumns = new List<UltraGridColumn>();

        public UltraGridBand()
        {
            ColHeadersVisible = true;
            Columns = new ColumnsCollection(lstColumns);
        }

        public bool ColHeadersVisible { get; set; }
        public ColumnsCollection Columns { get; private set; }
    }

    /// <summary>The band's columns, one per column of the data source, by index or by key.</summary>
    public class ColumnsCollection : ReadOnlyCollection<UltraGridColumn>
    {
        internal ColumnsCollection(IList<UltraGridColumn> list) : base(list)
        {
        }

        public UltraGridColumn this[string key]
        {
            get { return this.First(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class UltraGridColumn : KeyedSubObjectBase
    {
        internal UltraGridColumn(string key, int width)
        {
            Key = key;
            Width = width;
        }

        public bool Hidden { get; set; }
        public int Width { get; set; }
        public ColumnStyle Style { get; set; }
        public IValueList ValueList { get; set; }
        public Activation CellActivation { get; set; }
    }

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout)
        {
            Layout = layout;
        }

        public UltraGridLayout Layout { get; private set; }
    }

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(UltraGridRow row)
        {
            Row = row;
        }

        public UltraGridRow Row { get; private set; }
    }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell)
        {
            Cell = cell;
        }

        public UltraGridCell Cell { get; private set; }
    }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void RowEventHandler(object sender, RowEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public enum AllowAddNew { Default, No, Yes, FixedAddRowOnTop }
    public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect }
    public enum SelectType { Default, None, Single }
    public enum Activation { AllowEdit, Disabled }
    public enum ColumnStyle { Default, DropDown, Currency }
    public enum AutoFitStyle { None, ResizeAllColumns }
    public enum ColumnAutoSizeMode { Default, AllRowsInBand }
    public enum HeaderClickAction { Default, SortMulti }
    public enum ScrollBounds { Default, ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Default, Immediate }
    public enum TabNavigation { Default, NextControl }
    public enum ViewStyle { Default, SingleBand }
    public enum ViewStyleBand { Default, OutlookGroupBy }
    public enum UltraComboStyle { DropDown, DropDownList }
}
