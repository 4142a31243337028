/*
 * Wraps the search panel's checkboxes and combos in output objects and forwards button clicks to
 * caller-supplied delegates. Callers assign OnSearchClick and OnResetClick, fill the combos
 * through SearchFields, SearchTypes and Results, and read the chosen state back. When a combo lays
 * out its grid, SetVisibleColumns hides columns according to that combo's output settings.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Library.UserControls.Models;

namespace Library.UserControls
{
    public partial class ucSearchPanel : UserControl
    {
        /// <summary>
        /// Public delegate fields; if left null, clicking the button does nothing.
        /// </summary>
        public Action<Object> OnSearchClick;
        public Action<Object> OnResetClick;

        public ucSearchPanel()
        {
            InitializeComponent();

            // Built after InitializeComponent so each wrapper gets an already-created control.
            SearchByPaid    = new CheckboxOutput(chkPaid);
            SearchByPending = new CheckboxOutput(chkPending);
            SearchByVoided  = new CheckboxOutput(chkVoid);
            SearchFields    = new UltraComboOutput(cboSearchField);
            SearchTypes     = new UltraComboOutput(cboSearchType);
            Results         = new UltraComboOutput(cboResults);
        }

        public String PanelTitle
        {
            get { return ugbSearch.Text; }
            set { ugbSearch.Text = value; }
        }

        public String         SearchText     { get { return txtSearchText.Text;   } set { txtSearchText.Text = value; } }
        public CheckboxOutput SearchByPaid   { get; private set; }
        public CheckboxOutput SearchByPending { get; private set; }
        public CheckboxOutput SearchByVoided   { get; private set; }
        public UltraComboOutput SearchFields     { get; private set; }
        public UltraComboOutput SearchTypes      { get; private set; }
        public UltraComboOutput Results          { get; private set; }

        /// <summary>
        /// Passes the clicked button as the argument and drops the event args.
        /// </summary>
        private void CmdSearchOnClick(Object sender, EventArgs eventArgs)
        {
            // Copying to a local means a handler cleared between the null check and the call
            // cannot cause a null invocation.
            var handler = OnSearchClick;
            if (handler != null)
                handler(sender);
        }

        private void CmdResetOnClick(Object sender, EventArgs eventArgs)
        {
            var handler = OnResetClick;
            if (handler != null)
                handler(sender);
        }

        private void CboSearchTypeOnInitializeLayout(Object sender, InitializeLayoutEventArgs e)
        {
            // Remove column headers so we just show our data
            e.Layout.Bands[0].ColHeadersVisible = false;
            SetVisibleColumns(e, SearchTypes);
        }

        private void CboSearchFieldOnInitializeLayout(Object sender, InitializeLayoutEventArgs e)
        {
            // Remove column headers so we just show our data
            e.Layout.Bands[0].ColHeadersVisible = false;
            SetVisibleColumns(e, SearchFields);
        }

        private void CboResultsOnInitializeLayout(Object sender, InitializeLayoutEventArgs e)
        {
            // Remove column headers so we just show our data
            e.Layout.Bands[0].ColHeadersVisible = false;
            SetVisibleColumns(e, Results);
        }

        /// <summary>
        /// Works in two passes over the first band. With DisplayMember set, only the column whose
        /// key matches stays visible. A non-empty VisibleColumns then overrides that by position:
        /// with four columns and {0, 2}, columns 0 and 2 show and 1 and 3 hide, whatever
        /// DisplayMember says.
        /// </summary>
        private static void SetVisibleColumns(InitializeLayoutEventArgs e, UltraComboOutput output)
        {
            if (!String.IsNullOrEmpty(output.DisplayMember))
                foreach (UltraGridColumn column in e.Layout.Bands[0].Columns)
                    column.Hidden = (column.Key != output.DisplayMember);

            // Null or empty VisibleColumns keeps the DisplayMember result.
            if (output.VisibleColumns == null || output.VisibleColumns.Length <= 0)
                return;

            for (Int32 i = 0; i < e.Layout.Bands[0].Columns.Count; i++)
            {
                UltraGridColumn column = e.Layout.Bands[0].Columns[i];
                column.Hidden = true;

                // Indices matching no column position are ignored.
                foreach (Int32 index in output.VisibleColumns)
                {
                    if (index != i)
                        continue;

                    column.Hidden = false;
                    break;
                }
            }
        }
    }
}
