// Stand-in for Infragistics.Win.UltraWinGrid.UltraGrid (not served by any package registry): a
// control holding a DataGridView that shows the bound rows, with the selected rows and the row and
// cell events that the user controls handle, fired when a user (or the code) edits the rows.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGrid : UltraGridBase
    {
        private int intChangedRow = -1;
        private bool blInRowUpdate;

        public UltraGrid()
        {
            dgvRows.Dock = DockStyle.Fill;
            Controls.Add(dgvRows);
            dgvRows.CellValueChanged += DgvRowsOnCellValueChanged;
            dgvRows.RowValidated += DgvRowsOnRowValidated;
            dgvRows.UserAddedRow += DgvRowsOnUserAddedRow;
            dgvRows.UserDeletedRow += (sender, e) => OnAfterRowsDeleted();
            // No row is selected until the user picks one.
            dgvRows.DataBindingComplete += (sender, e) => { if (e.ListChangedType == ListChangedType.Reset) dgvRows.ClearSelection(); };
        }

        /// <summary>A cell took a new value.</summary>
        public event CellEventHandler AfterCellUpdate;

        /// <summary>A changed row was written to the data source: the user left it, or Update() was called.</summary>
        public event RowEventHandler AfterRowUpdate;

        public event EventHandler AfterRowsDeleted;

        /// <summary>The user started a new row in the add row.</summary>
        public event RowEventHandler AfterRowInsert;

        public Selected Selected
        {
            get { return new Selected(WrapRows(dgvRows.SelectedRows.Cast<DataGridViewRow>())); }
        }

        private void DgvRowsOnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (!blInRowUpdate)
            {
                intChangedRow = e.RowIndex;
            }
            CellEventHandler handler = AfterCellUpdate;
            if (handler != null)
            {
                handler(this, new CellEventArgs(new UltraGridCell(dgvRows.Rows[e.RowIndex].Cells[e.ColumnIndex])));
            }
        }

        private void DgvRowsOnRowValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != intChangedRow || blInRowUpdate)
            {
                return;
            }
            // The grid writes the row to the data source after this event, and a handler may
            // delete the row, so AfterRowUpdate runs once the grid is done.
            if (IsHandleCreated)
            {
                BeginInvoke(new Action<int>(OnAfterRowUpdate), e.RowIndex);
            }
            else
            {
                OnAfterRowUpdate(e.RowIndex);
            }
        }

        private void DgvRowsOnUserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            RowEventHandler handler = AfterRowInsert;
            if (handler != null && dgvRows.CurrentRow != null)
            {
                handler(this, new RowEventArgs(new UltraGridRow(this, dgvRows.CurrentRow)));
            }
        }

        private void OnAfterRowUpdate(int index)
        {
            intChangedRow = -1;
            if (index >= dgvRows.Rows.Count || dgvRows.Rows[index].IsNewRow)
            {
                return;
            }
            UltraGridRow objRow = new UltraGridRow(this, dgvRows.Rows[index]);
            base.CommitRow(objRow);
            RowEventHandler handler = AfterRowUpdate;
            if (handler == null)
            {
                return;
            }
            // Values that the handler writes and commits with Update() do not fire it again.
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
            EventHandler handler = AfterRowsDeleted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal override void CommitRow(UltraGridRow row)
        {
            base.CommitRow(row);
            if (!blInRowUpdate && row.dgvRow.Index == intChangedRow)
            {
                OnAfterRowUpdate(intChangedRow);
            }
        }

        internal override void DeleteRow(UltraGridRow row)
        {
            if (row.dgvRow.Index == intChangedRow)
            {
                intChangedRow = -1;
            }
            base.DeleteRow(row);
            OnAfterRowsDeleted();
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
