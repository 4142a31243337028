/*
 * Holds the controls that define one custom field: a selected checkbox, a name text box, and a
 * text box carrying its id.
 */
using System.Windows.Forms;

namespace Library.Tools
{
	public class GroupForSetCustomField
	{
		#region Ctors

		public GroupForSetCustomField()
		{
		}

		public GroupForSetCustomField(CheckBox selected, TextBox name, TextBox id)
		{
			SelectedFieldControl = selected;
			DisplayNameFieldControl = name;
			IdFieldControl = id;
		}

		#endregion

		public TextBox DisplayNameFieldControl { get; set; }
		public TextBox IdFieldControl { get; set; }
		public CheckBox SelectedFieldControl { get; set; }
	}
}
