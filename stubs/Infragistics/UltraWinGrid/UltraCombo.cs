// Stand-in for Infragistics.Win.UltraWinGrid.UltraCombo (not served by any package registry): a
// text box with a drop-down button that opens the bound rows in a DataGridView; picking a row sets
// SelectedRow, Value (the ValueMember cell) and Text (the DisplayMember cell). It is also the value
// list of a grid column.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraCombo : UltraGridBase, IValueList
    {
        private readonly TextBox txtText = new TextBox();
        private readonly Button cmdDropDown = new Button();
        private readonly ToolStripDropDown tsdDropDown = new ToolStripDropDown();
        private readonly ToolStripControlHost tschRows;
        private UltraComboStyle eDropDownStyle;
        private object objValue;
        // An index, as the DataGridView makes its rows anew when it binds again on showing.
        private int intSelectedRow = -1;
        private bool blSelecting;

        public UltraCombo()
        {
            txtText.Dock = DockStyle.Fill;
            txtText.BackColor = SystemColors.Window;
            cmdDropDown.Dock = DockStyle.Right;
            cmdDropDown.Width = 18;
            cmdDropDown.TabStop = false;
            cmdDropDown.Text = "\u25BC";
            cmdDropDown.Font = new Font(FontFamily.GenericSansSerif, 6F);
            Controls.Add(txtText);
            Controls.Add(cmdDropDown);
            tschRows = new ToolStripControlHost(dgvRows) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty };
            tsdDropDown.Padding = Padding.Empty;
            tsdDropDown.Items.Add(tschRows);

            cmdDropDown.Click += (sender, e) => ShowDropDown();
            txtText.Click += (sender, e) => { if (eDropDownStyle == UltraComboStyle.DropDownList) ShowDropDown(); };
            txtText.TextChanged += TxtTextOnTextChanged;
            dgvRows.CellClick += DgvRowsOnCellClick;
        }

        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public Size PreferredDropDownSize { get; set; }

        /// <summary>DropDownList: the text can only be picked from the rows, not typed.</summary>
        public UltraComboStyle DropDownStyle
        {
            get { return eDropDownStyle; }
            set
            {
                eDropDownStyle = value;
                txtText.ReadOnly = value == UltraComboStyle.DropDownList;
            }
        }

        /// <summary>The row picked, or null when the value or text matches no row.</summary>
        public UltraGridRow SelectedRow
        {
            get { return intSelectedRow < 0 ? null : new UltraGridRow(this, dgvRows.Rows[intSelectedRow]); }
        }

        /// <summary>Setting it picks the row whose ValueMember cell holds it.</summary>
        public object Value
        {
            get { return objValue; }
            set
            {
                int intRow = FindRow(ValueMember, value);
                SelectRow(intRow);
                if (intRow < 0)
                {
                    objValue = value;
                }
            }
        }

        public override string Text
        {
            get { return txtText.Text; }
            set { txtText.Text = value; }
        }

        string IValueList.GetText(object value)
        {
            int intRow = FindRow(ValueMember, value);
            return Convert.ToString(intRow < 0 ? value : CellValue(intRow, DisplayMember));
        }

        object IValueList.GetValue(string text)
        {
            int intRow = FindRow(DisplayMember, text);
            return intRow < 0 ? text : CellValue(intRow, ValueMember);
        }

        protected override void ApplyLayout()
        {
            base.ApplyLayout();
            // The drop-down only picks rows.
            dgvRows.RowHeadersVisible = DisplayLayout.Override.RowSelectors == DefaultableBoolean.True;
            dgvRows.ReadOnly = true;
            dgvRows.AllowUserToAddRows = false;
            dgvRows.AllowUserToDeleteRows = false;
        }

        protected override void OnBound()
        {
            // The value is looked up again in the new rows.
            Value = objValue;
        }

        protected override void Dispose(bool disposing)
        {
            // The drop-down is no child control, so it is not disposed with the others.
            if (disposing)
            {
                tsdDropDown.Dispose();
            }
            base.Dispose(disposing);
        }

        private void TxtTextOnTextChanged(object sender, EventArgs e)
        {
            if (!blSelecting)
            {
                // Text set or typed picks the row that shows it; in a DropDown combo other text is
                // the value itself.
                intSelectedRow = FindRow(DisplayMember, txtText.Text);
                objValue = intSelectedRow >= 0 ? CellValue(intSelectedRow, ValueMember) : (eDropDownStyle == UltraComboStyle.DropDownList ? null : txtText.Text);
            }
            OnTextChanged(e);
        }

        private void DgvRowsOnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                SelectRow(e.RowIndex);
                tsdDropDown.Close();
            }
        }

        private void ShowDropDown()
        {
            int intHeight = PreferredDropDownSize.Height > 0 ? PreferredDropDownSize.Height
                : Math.Min(200, dgvRows.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + (dgvRows.ColumnHeadersVisible ? dgvRows.ColumnHeadersHeight : 0) + 3);
            tschRows.Size = new Size(Math.Max(Width, PreferredDropDownSize.Width), intHeight);
            tsdDropDown.Show(this, new Point(0, Height));
            // The host leaves the grid where it was; it belongs at the top of the drop-down.
            dgvRows.Location = Point.Empty;
            dgvRows.ClearSelection();
            if (intSelectedRow >= 0)
            {
                dgvRows.Rows[intSelectedRow].Selected = true;
            }
        }

        private void SelectRow(int intRow)
        {
            blSelecting = true;
            intSelectedRow = intRow;
            objValue = intRow < 0 ? null : CellValue(intRow, ValueMember);
            txtText.Text = intRow < 0 ? "" : Convert.ToString(CellValue(intRow, DisplayMember));
            blSelecting = false;
        }

        /// <summary>The index of the first row whose member cell shows the value, or -1.</summary>
        private int FindRow(string member, object value)
        {
            string sValue = Convert.ToString(value);
            for (int i = 0; sValue != "" && dgvRows.Columns.Count > 0 && i < dgvRows.Rows.Count; i++)
            {
                if (!dgvRows.Rows[i].IsNewRow && Convert.ToString(CellValue(i, member)) == sValue)
                {
                    return i;
                }
            }
            return -1;
        }

        private object CellValue(int intRow, string member)
        {
            // With no member named, the first column is used.
            DataGridViewCellCollection dgvCells = dgvRows.Rows[intRow].Cells;
            return string.IsNullOrEmpty(member) ? dgvCells[0].Value : dgvCells[member].Value;
        }
    }
}
