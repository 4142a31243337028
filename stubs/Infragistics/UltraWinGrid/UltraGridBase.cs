// Stand-in for what UltraGrid and UltraCombo share in Infragistics.Win.UltraWinGrid (not served by
// any package registry): DataSource binding, the InitializeLayout event, DisplayLayout, rows and
// cells. The rows are held and shown by a System.Windows.Forms.DataGridView bound to the same data
// source (a DataTable), so cell values read and written here are those of the table's rows.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public abstract class UltraGridBase : Control, ISupportInitialize
    {
        protected readonly DataGridView dgvRows = new DataGridView();
        private readonly UltraGridLayout objLayout = new UltraGridLayout();
        private object objDataSource;
        private int intInitDepth;
        private bool blBindPending;

        protected UltraGridBase()
        {
            // Its own binding context lets the grid bind before it is placed on a form.
            dgvRows.BindingContext = new BindingContext();
            dgvRows.AutoGenerateColumns = false;
            // A value missing from a column's value list is shown blank instead of raising a dialog.
            dgvRows.DataError += (sender, e) => e.ThrowException = false;
        }

        /// <summary>Fires each time a data source is bound, after the columns are made.</summary>
        public event InitializeLayoutEventHandler InitializeLayout;

        public UltraGridLayout DisplayLayout
        {
            get { return objLayout; }
        }

        public object DataSource
        {
            get { return objDataSource; }
            set
            {
                objDataSource = value;
                blBindPending = true;
                if (intInitDepth == 0)
                {
                    Bind();
                }
            }
        }

        public ReadOnlyCollection<UltraGridRow> Rows
        {
            get { return WrapRows(dgvRows.Rows.Cast<DataGridViewRow>()); }
        }

        /// <summary>Binding waits until the matching EndInit.</summary>
        public void BeginInit()
        {
            intInitDepth++;
        }

        public void EndInit()
        {
            if (intInitDepth > 0 && --intInitDepth == 0 && blBindPending)
            {
                Bind();
            }
        }

        private void Bind()
        {
            blBindPending = false;
            UltraGridBand objBand = objLayout.Bands[0];
            dgvRows.DataSource = null;
            dgvRows.Columns.Clear();
            objBand.lstColumns.Clear();
            if (objDataSource == null)
            {
                OnBound();
                return;
            }

            // The columns are made here, one per field of the data source, so that the grid keeps
            // them (and what the layout sets on them) when it binds again on showing.
            foreach (PropertyDescriptor pdField in dgvRows.BindingContext[objDataSource].GetItemProperties())
            {
                DataGridViewColumn dgvColumn = pdField.PropertyType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                dgvColumn.Name = pdField.Name;
                dgvColumn.DataPropertyName = pdField.Name;
                dgvRows.Columns.Add(dgvColumn);
                objBand.lstColumns.Add(new UltraGridColumn(pdField.Name, dgvColumn.Width));
            }
            dgvRows.DataSource = objDataSource;

            InitializeLayoutEventHandler handler = InitializeLayout;
            if (handler != null)
            {
                handler(this, new InitializeLayoutEventArgs(objLayout));
            }
            ApplyLayout();
            OnBound();
        }

        /// <summary>Shows what the layout says: the band's columns, and the Override's behaviour settings.</summary>
        protected virtual void ApplyLayout()
        {
            UltraGridOverride objOverride = objLayout.Override;
            UltraGridBand objBand = objLayout.Bands[0];
            bool blFit = objLayout.AutoFitStyle == AutoFitStyle.ResizeAllColumns;
            dgvRows.ColumnHeadersVisible = objBand.ColHeadersVisible;
            dgvRows.RowHeadersVisible = objOverride.RowSelectors != DefaultableBoolean.False;
            dgvRows.AllowUserToAddRows = objOverride.AllowAddNew == AllowAddNew.Yes || objOverride.AllowAddNew == AllowAddNew.FixedAddRowOnTop;
            dgvRows.AllowUserToDeleteRows = objOverride.AllowDelete != DefaultableBoolean.False;
            dgvRows.ReadOnly = objOverride.AllowUpdate == DefaultableBoolean.False;
            dgvRows.SelectionMode = objOverride.CellClickAction == CellClickAction.RowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
            dgvRows.MultiSelect = objOverride.SelectTypeRow != SelectType.Single;
            dgvRows.AutoSizeColumnsMode = blFit ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;

            for (int i = 0; i < objBand.Columns.Count; i++)
            {
                UltraGridColumn objColumn = objBand.Columns[i];
                DataGridViewColumn dgvColumn = dgvRows.Columns[i];
                if (objColumn.ValueList != null && !(dgvColumn is DataGridViewComboBoxColumn))
                {
                    // A column with a value list picks its values from the list.
                    dgvColumn = new DataGridViewComboBoxColumn
                    {
                        CellTemplate = new ValueListCell(),
                        Tag = objColumn.ValueList,
                        DataPropertyName = dgvColumn.DataPropertyName,
                        Name = dgvColumn.Name,
                        DataSource = objColumn.ValueList.DataSource,
                        DisplayMember = objColumn.ValueList.DisplayMember,
                        ValueMember = objColumn.ValueList.ValueMember
                    };
                    dgvRows.Columns.RemoveAt(i);
                    dgvRows.Columns.Insert(i, dgvColumn);
                }
                dgvColumn.HeaderText = objColumn.Key;
                dgvColumn.Visible = !objColumn.Hidden;
                if (blFit)
                {
                    dgvColumn.FillWeight = Math.Max(1, objColumn.Width);
                }
                else
                {
                    dgvColumn.Width = objColumn.Width;
                }
                if (objColumn.CellActivation == Activation.Disabled)
                {
                    dgvColumn.ReadOnly = true;
                }
                dgvColumn.DefaultCellStyle.Format = objColumn.Style == ColumnStyle.Currency ? "c" : "";
            }
        }

        /// <summary>Called after each binding, also to no data source.</summary>
        protected virtual void OnBound()
        {
        }

        internal ReadOnlyCollection<UltraGridRow> WrapRows(IEnumerable<DataGridViewRow> rows)
        {
            // The empty "add new" row at the end is no data row.
            return new ReadOnlyCollection<UltraGridRow>(rows.Where(r => !r.IsNewRow).OrderBy(r => r.Index).Select(r => new UltraGridRow(this, r)).ToList());
        }

        /// <summary>Writes the row's pending values into the data source.</summary>
        internal void CommitRow(UltraGridRow row)
        {
            dgvRows.EndEdit();
            DataRowView drvRow = row.dgvRow.DataBoundItem as DataRowView;
            if (drvRow != null)
            {
                drvRow.EndEdit();
            }
        }

        internal void DeleteRow(UltraGridRow row)
        {
            DataRowView drvRow = row.dgvRow.DataBoundItem as DataRowView;
            if (drvRow != null)
            {
                drvRow.Delete();
            }
            else
            {
                dgvRows.Rows.Remove(row.dgvRow);
            }
        }
    }

    /// <summary>A cell of a value-list column: shows the list's text for its value, and takes the value of the text picked.</summary>
    internal class ValueListCell : DataGridViewComboBoxCell
    {
        private IValueList ValueList
        {
            get { return (IValueList)OwningColumn.Tag; }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return ValueList.GetText(value);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            return ValueList.GetValue(Convert.ToString(formattedValue));
        }
    }

    public class UltraGridRow
    {
        private readonly UltraGridBase objGrid;
        internal readonly DataGridViewRow dgvRow;

        internal UltraGridRow(UltraGridBase grid, DataGridViewRow row)
        {
            objGrid = grid;
            dgvRow = row;
        }

        /// <summary>In the order of the data source's columns.</summary>
        public ReadOnlyCollection<UltraGridCell> Cells
        {
            get { return new ReadOnlyCollection<UltraGridCell>(dgvRow.Cells.Cast<DataGridViewCell>().Select(c => new UltraGridCell(c)).ToList()); }
        }

        public void Update()
        {
            objGrid.CommitRow(this);
        }

        /// <summary>Removes the row from the data source; the callers pass false, so no prompt is shown.</summary>
        public void Delete(bool displayPrompt)
        {
            objGrid.DeleteRow(this);
        }
    }

    public class UltraGridCell
    {
        private readonly DataGridViewCell dgvCell;

        internal UltraGridCell(DataGridViewCell cell)
        {
            dgvCell = cell;
        }

        public object Value
        {
            get { return dgvCell.Value; }
            set { dgvCell.Value = value; }
        }

        /// <summary>The text shown in the cell (formatted, or the value list's display text).</summary>
        public string Text
        {
            get { return Convert.ToString(dgvCell.FormattedValue); }
        }
    }
}
