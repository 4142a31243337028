// Stand-in for Infragistics.Win.UltraWinGrid.UltraGrid (not served by any package registry): a
// control holding a DataGridView that shows the bound rows, with the selected rows and the row and
// cell events that the user controls handle. The row events follow the data source: a row written
// to it (the user left an edited or new row, or Update() was called), a new row started, rows deleted.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGrid : UltraGridBase
    {
        private CurrencyManager cmBound;
        private int intPendingNewRow = -1;
        private bool blInRowUpdate;

        public UltraGrid()
        {
            dgvRows.Dock = DockStyle.Fill;
            Controls.Add(dgvRows);
            dgvRows.CellValueChanged += DgvRowsOnCellValueChanged;
            // No row is selected until the user picks one.
            dgvRows.DataBindingComplete += (sender, e) => { if (e.ListChangedType == ListChangedType.Reset) dgvRows.ClearSelection(); };
        }

        /// <summary>A cell took a new value.</summary>
        public event CellEventHandler AfterCellUpdate;

        /// <summary>A row's changes were written to the data source.</summary>
        public event RowEventHandler AfterRowUpdate;

        public event EventHandler AfterRowsDeleted;

        /// <summary>A new row was started in the add row.</summary>
        public event RowEventHandler AfterRowInsert;

        public Selected Selected
        {
            get { return new Selected(WrapRows(dgvRows.SelectedRows.Cast<DataGridViewRow>())); }
        }

        protected override void OnBound()
        {
            if (cmBound != null)
            {
                ((IBindingList)cmBound.List).ListChanged -= ListOnListChanged;
            }
            cmBound = DataSource == null ? null : (CurrencyManager)dgvRows.BindingContext[DataSource];
            if (cmBound != null && cmBound.List is IBindingList)
            {
                ((IBindingList)cmBound.List).ListChanged += ListOnListChanged;
            }
            else
            {
                cmBound = null;
            }
        }

        private void DgvRowsOnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            CellEventHandler handler = AfterCellUpdate;
            if (handler != null && e.RowIndex >= 0)
            {
                handler(this, new CellEventArgs(new UltraGridCell(dgvRows.Rows[e.RowIndex].Cells[e.ColumnIndex])));
            }
        }

        private void ListOnListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // A row that the grid adds for the user is new until it is written; once
                    // written, its values come as a change.
                    DataRowView drvRow = ((IList)sender)[e.NewIndex] as DataRowView;
                    intPendingNewRow = drvRow != null && drvRow.IsNew ? e.NewIndex : -1;
                    if (intPendingNewRow >= 0)
                    {
                        Raise(OnAfterRowInsert, e.NewIndex);
                    }
                    break;
                case ListChangedType.ItemChanged:
                    // What an AfterRowUpdate handler writes and commits does not fire it again.
                    if (!blInRowUpdate)
                    {
                        Raise(OnAfterRowUpdate, e.NewIndex);
                    }
                    break;
                case ListChangedType.ItemDeleted:
                    // A new row given up before it was written was never a row of the data source.
                    if (e.NewIndex == intPendingNewRow)
                    {
                        intPendingNewRow = -1;
                    }
                    else
                    {
                        Raise(index => OnAfterRowsDeleted(), e.NewIndex);
                    }
                    break;
            }
        }

        /// <summary>Once shown, the handlers run after the DataGridView has caught up with the change.</summary>
        private void Raise(Action<int> action, int index)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(action, index);
            }
            else
            {
                action(index);
            }
        }

        private UltraGridRow RowAt(int index)
        {
            return index >= 0 && index < dgvRows.Rows.Count && !dgvRows.Rows[index].IsNewRow ? new UltraGridRow(this, dgvRows.Rows[index]) : null;
        }

        private void OnAfterRowInsert(int index)
        {
            RowEventHandler handler = AfterRowInsert;
            UltraGridRow objRow = RowAt(index);
            if (handler != null && objRow != null)
            {
                handler(this, new RowEventArgs(objRow));
            }
        }

        private void OnAfterRowUpdate(int index)
        {
            RowEventHandler handler = AfterRowUpdate;
            UltraGridRow objRow = RowAt(index);
            if (handler == null || objRow == null)
            {
                return;
            }
            blInRowUpdate = true;
            try
            {
                handler(this, new RowEventArgs(objRow));
            }
            finally
            {
                blInRowUpdate = false;
            }
        }

        private void OnAfterRowsDeleted()
        {
            // Mono's DataGridView can keep a deleted row on show; reading the list again drops it.
            cmBound.Refresh();
            EventHandler handler = AfterRowsDeleted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>What the user has selected in the grid.</summary>
    public class Selected
    {
        internal Selected(ReadOnlyCollection<UltraGridRow> rows)
        {
            Rows = rows;
        }

        public ReadOnlyCollection<UltraGridRow> Rows { get; private set; }
    }
}
