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
        private DataRowView drvNewRow;
        private bool blInRowUpdate;

        public UltraGrid()
        {
            dgvRows.Dock = DockStyle.Fill;
            Controls.Add(dgvRows);
            dgvRows.CellValueChanged += DgvRowsOnCellValueChanged;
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

        /// <summary>No row is selected until the user picks one (Mono's DataGridView selects its current row when it binds and when it is shown).</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            dgvRows.ClearSelection();
        }

        protected override void OnBound()
        {
            dgvRows.ClearSelection();
            if (cmBound != null)
            {
                ((IBindingList)cmBound.List).ListChanged -= ListOnListChanged;
                ((DataView)cmBound.List).Table.RowDeleting -= TableOnRowDeleting;
            }
            cmBound = DataSource == null ? null : (CurrencyManager)dgvRows.BindingContext[DataSource];
            if (cmBound != null && cmBound.List is DataView)
            {
                ((IBindingList)cmBound.List).ListChanged += ListOnListChanged;
                ((DataView)cmBound.List).Table.RowDeleting += TableOnRowDeleting;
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

        /// <summary>
        /// Mono's DataGridView moves its current cell off a removed row to the row after it; from the
        /// last row that is the add row, where it starts a new row amid the deletion and is left
        /// broken. So a current cell on the last row (or the add row) is let go first; the selection stays.
        /// </summary>
        private void TableOnRowDeleting(object sender, DataRowChangeEventArgs e)
        {
            if (dgvRows.NewRowIndex > 0 && dgvRows.CurrentCellAddress.Y >= dgvRows.NewRowIndex - 1)
            {
                DataGridViewRow[] arrSelected = dgvRows.SelectedRows.Cast<DataGridViewRow>().ToArray();
                dgvRows.CurrentCell = null;
                Array.ForEach(arrSelected, r => r.Selected = true);
            }
        }

        private void ListOnListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // A row that the grid adds for the user is new until it is written. Mono's DataView
                    // reports a new row written as added again, no longer new; written blank (as Mono's
                    // DataGridView does on entering the add row), its values come later as a change.
                    DataRowView drvRow = ((IList)sender)[e.NewIndex] as DataRowView;
                    drvNewRow = drvRow != null && drvRow.IsNew ? drvRow : null;
                    if (drvNewRow != null)
                    {
                        Raise(OnAfterRowInsert, e.NewIndex);
                    }
                    else if (drvRow != null && drvRow.Row.ItemArray.Any(v => v != DBNull.Value))
                    {
                        // Mono's DataGridView adds an empty row with it; reading the list again drops it.
                        Raise(index => { cmBound.Refresh(); OnAfterRowUpdate(index); }, e.NewIndex);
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
                    // A new row given up before it was written was never a row of the data source; one
                    // still new is not the row deleted, even at the same index.
                    if (drvNewRow != null && !drvNewRow.IsNew)
                    {
                        drvNewRow = null;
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
