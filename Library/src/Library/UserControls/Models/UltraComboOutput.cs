/*
 * Wraps an UltraCombo so callers can get and set its text, selected value, data source and display
 * and value member names without touching the control. Each property reads from or writes to the
 * combo passed in. VisibleColumns is the only property that is stored here instead.
 */
using Infragistics.Win.UltraWinGrid;

namespace Library.UserControls.Models
{
    public class UltraComboOutput
    {
        private readonly UltraCombo _combo;

        public UltraComboOutput(UltraCombo combo)
        {
            _combo = combo;
        }

        public string Text
        {
            get { return _combo.Text;  }
            set { _combo.Text = value; }
        }

        public object Value
        {
            get { return _combo.Value; }
            // Value corresponds to the ValueMember column of the chosen row, while Text shows the
            // DisplayMember column.
            set { _combo.Value = value; }
        }
        public object DataSource
        {
            get { return _combo.DataSource; }
            set { _combo.DataSource = value; }
        }
        public string DisplayMember
        {
            get { return _combo.DisplayMember; }
            set { _combo.DisplayMember = value; }
        }
        public string ValueMember
        {
            get { return _combo.ValueMember; }
            set { _combo.ValueMember = value; }
        }
        public int[] VisibleColumns { get; set; }
    }
}
